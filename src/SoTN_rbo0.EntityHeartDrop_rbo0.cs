/*
 * Implements four routines that each take a CpuContext holding MIPS-style registers and a memory
 * object, and reserve a stack frame on SP for the registers they save. Other routines are reached
 * either directly or through Dispatcher.Call with a code address held in a register, and RA is
 * loaded with a fixed address before most of these calls. Three routines get a record pointer in
 * A0 and treat its halfword at offset 44 (0x2C) as a step number, so repeated calls move through
 * an initialization step and then the later steps. CheckColliderOffsets_rbo0 is separate: it
 * probes a list of offsets through a function pointer and returns a bitmask in V0. Each loop calls
 * Interrupts.Poll once per iteration.
 */
namespace Recompiled
{
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_rbo0
    {
        /// <summary>
        /// Runs the record at A0 according to its step field at 44. Unless the record is destroyed,
        /// it finishes by calling the handler address stored at offset 184, with the record in A0.
        /// Offset 180 keeps a copy of the original parameter from offset 48, so later steps can
        /// reach the same bit in the bit array at 0x8003BEEC.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityHeartDrop_rbo0(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The 24-byte frame saves only RA, at SP+16, which is reloaded at L1 before the frame
            // is released.
            c.SP -= 24u;
            c.A2 = c.A0;
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = a.ReadU16(c.A2 + 44u);
            if (c.V0 != 0u)
            {
                // For a nonzero step, V0 becomes 1 for steps 1 to 4 and 0 from step 5 on; the test
                // at the next branch below reads this value.
                c.V0 = (c.V0 < 5u) ? 1u : 0u;
            }
            else
            {
                c.V0 = (c.V0 < 5u) ? 1u : 0u;
                // Step zero stores the parameter at 180 before offset 48 is overwritten near the
                // end of this block.
                c.V0 = a.ReadU16(c.A2 + 48u);
                c.V1 = c.V0;
                c.A0 = c.V1 & 0xFFFFu;
                // The parameter selects one bit of the array. For example, parameter 19 reads byte
                // 19>>3 = 2 at 0x8003BEEC and tests bit 19&7 = 3.
                c.V0 = c.A0 >> 3;
                a.WriteU16(c.A2 + 180u, (ushort)(c.V1));
                c.At = 0x80040000;
                c.At += c.V0;
                c.V0 = a.ReadU8(c.At - 0x4114u);
                c.V1 &= 7u;
                c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 0x1F));
                c.V0 &= 1u;
                // A clear bit leads on to choosing a handler, while a set bit destroys the record
                // and skips the dispatch.
                if (c.V0 == 0u)
                {
                    c.V0 = c.A0 << 1;
                    goto L2;
                }
                c.V0 = c.A0 << 1;
                c.A0 = c.A2;
                c.RA = 0x801A0C74u;
                DestroyEntity_rbo0(c, m);
                goto L1;
L2:
                c.At = 0x80180000;
                c.At += c.V0;
                c.V1 = a.ReadU16(c.At + 0x698u);
                // An entry below 0x80 selects handler 0x8019EE9C and keeps its value. Any other
                // entry selects 0x8019F8B0 and has 0x80 subtracted, so entry 0x85 yields handler
                // 0x8019F8B0 and value 5.
                c.V0 = (c.V1 < 0x80u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 0x801A0000;
                    c.V0 -= 0x1164u;
                    a.WriteU32(c.A2 + 184u, c.V0);
                }
                else
                {
                    c.V0 = 0x801A0000;
                    c.V0 -= 0x750u;
                    a.WriteU32(c.A2 + 184u, c.V0);
                    c.V1 -= 0x80u;
                }
                // Offset 48 becomes 0x8000 plus the remaining value, so entry 0x85 leaves 0x8005
                // there.
                c.V0 = 0x8000u;
                c.V0 += c.V1;
                a.WriteU16(c.A2 + 48u, (ushort)(c.V0));
                goto L0;
            }
            // V1 reloads the saved parameter, and V0 still holds the step-below-5 test.
            c.V1 = a.ReadU16(c.A2 + 180u);
            if (c.V0 != 0u)
            {
                // Only for steps 1 to 4 with a nonzero byte at 72, the bit for the saved parameter
                // is set and the step is forced to 5. After that, later calls skip this block and
                // only dispatch.
                c.V0 = a.ReadU8(c.A2 + 72u);
                if (c.V0 == 0u)
                {
                    c.A1 = c.V1 >> 3;
                }
                else
                {
                    c.A1 = c.V1 >> 3;
                    c.A0 = c.V1 & 7u;
                    c.V0 = 1u;
                    c.At = 0x80040000;
                    c.At += c.A1;
                    c.V1 = a.ReadU8(c.At - 0x4114u);
                    c.V0 = c.V0 << ((int)c.A0 & 0x1F);
                    c.V1 |= c.V0;
                    c.V0 = 5u;
                    c.At = 0x80040000;
                    c.At += c.A1;
                    a.WriteU8((c.At - 0x4114u), (byte)(c.V1));
                    a.WriteU16(c.A2 + 44u, (ushort)(c.V0));
                }
            }
L0:
            c.V0 = a.ReadU32(c.A2 + 184u);
            c.A0 = c.A2;
            c.RA = 0x801A0D24u;
            Dispatcher.Call(c, m, c.V0);
L1:
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }
        /// <summary>
        /// Uses step 0 to 4 as an index into the word table at 0x80193790 to pick one of five
        /// blocks; step 5 or above does nothing. Offset 0x64 holds an index that selects a 52-byte
        /// record at 0x80086FEC + 52*index, and the blocks write into a chain of nodes linked
        /// through each node's first word. Offsets 0x80 and 0x82 hold a width and a height taken
        /// from the text header in step 0.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_rbo0(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // In the 80-byte frame, SP+16 to SP+24 carry the stack arguments for LoadTPage, SP+32
            // to SP+38 the RECT for ClearImage, SP+40 the text cursor, and SP+56 to SP+72 the
            // saved registers.
            c.SP -= 80u;
            a.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 72u, c.RA);
            a.WriteU32(c.SP + 68u, c.S3);
            a.WriteU32(c.SP + 64u, c.S2);
            a.WriteU32(c.SP + 60u, c.S1);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = (c.V1 < 5u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x80190000;
                c.At += c.V0;
                // The word read from the table is compared with the five known block addresses;
                // any other value is called through Dispatcher and returns directly from here.
                c.V0 = a.ReadU32(c.At + 0x3790u);
                switch (c.V0)
                {
                    case 0x801A0D7Cu:
                        goto L0;
                    case 0x801A0E60u:
                        goto L1;
                    case 0x801A103Cu:
                        goto L3;
                    case 0x801A1114u:
                        goto L4;
                    case 0x801A1218u:
                        goto L7;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
L0:
                c.A0 = 0x80180000;
                c.A0 += 0x434u;
                c.RA = 0x801A0D8Cu;
                InitializeEntity_rbo0(c, m);
                c.V1 = 0x10000u;
                // The flags word at 0x34 gets bit 16 set and bit 27 flipped.
                c.V0 = a.ReadU32(c.S0 + 0x34u);
                c.A0 = a.ReadU16(c.S0 + 0x30u);
                c.V0 |= c.V1;
                c.V1 = 0x8000000u;
                c.V0 ^= c.V1;
                // A zero halfword at 0x30 is replaced with 0x60, which step 4 later uses as its
                // limit.
                if (c.A0 != 0u)
                {
                    a.WriteU32(c.S0 + 0x34u, c.V0);
                }
                else
                {
                    a.WriteU32(c.S0 + 0x34u, c.V0);
                    c.V0 = 0x60u;
                    a.WriteU16(c.S0 + 0x30u, (ushort)(c.V0));
                }
                c.A0 = 4u;
                c.V0 = 0x80040000;
                // Calls the function pointer stored at 0x8003C7B8 with A0 = 4 and A1 = 3, then
                // sign-extends the low 16 bits of the result. A result of -1 writes step 0, so
                // step 0 runs again on the next call.
                c.V0 = a.ReadU32(c.V0 - 0x3848u);
                c.A1 = 3u;
                c.RA = 0x801A0DCCu;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    a.WriteU16(c.S0 + 44u, (ushort)(0u));
                    goto L8;
                }
                // Multiplies the index by 52 using shifts: (3i)*4 = 12i, plus i gives 13i, times 4
                // gives 52i. For example, index 2 gives 0x80086FEC + 104 = 0x80087054.
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V1 = 0x80080000;
                c.V1 += 0x6FECu;
                c.A1 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S0 + 0x34u);
                c.V1 = 0x800000u;
                // The index is kept at 0x64 so that steps 1, 3 and 4 can recompute the same record
                // address.
                a.WriteU32(c.S0 + 100u, c.A0);
                c.V0 |= c.V1;
                if (c.A1 == 0u)
                {
                    a.WriteU32(c.S0 + 0x34u, c.V0);
                }
                else
                {
                    a.WriteU32(c.S0 + 0x34u, c.V0);
                    c.V0 = 8u;
                    // Starting from the record itself, writes 8 to the halfword at 0x32 of each
                    // node, following the first-word links until a link is zero.
                    do
                    {
                        Interrupts.Poll(c, m);
                        a.WriteU16((c.A1 + 0x32u), (ushort)(c.V0));
                        c.A1 = a.ReadU32(c.A1 + 0x0u);
                    } while (c.A1 != 0u);
                }
                // Copies the first two bytes of the text at pointer 0x7C into 0x80 and 0x82, then
                // moves the pointer past them, so step 2 starts reading at the third byte.
                c.A0 = a.ReadU32(c.S0 + 0x7Cu);
                c.V0 = a.ReadU8(c.A0 + 0x0u);
                a.WriteU16(c.S0 + 128u, (ushort)(c.V0));
                c.V0 = a.ReadU32(c.S0 + 0x7Cu);
                c.V1 = a.ReadU8(c.A0 + 0x1u);
                c.V0 += 2u;
                a.WriteU32(c.S0 + 124u, c.V0);
                a.WriteU16(c.S0 + 130u, (ushort)(c.V1));
                goto L8;
L1:
                c.A0 = c.SP + 32u;
                c.A1 = 0u;
                c.A2 = 0u;
                c.V0 = 0x180u;
                a.WriteU16(c.SP + 34u, (ushort)(c.V0));
                c.V0 = 64u;
                a.WriteU16(c.SP + 32u, (ushort)(0u));
                a.WriteU16(c.SP + 36u, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.S0 + 0x82u);
                c.A3 = 0u;
                a.WriteU16(c.SP + 38u, (ushort)(c.V0));
                c.RA = 0x801A0E90u;
                SoTN_main.ClearImage(c, m);
                c.V1 = a.ReadU32(c.S0 + 0x64u);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V1 = 0x80080000;
                c.V1 += 0x6FECu;
                c.A1 = c.V0 + c.V1;
                if (c.A1 == 0u)
                {
                    c.A2 = 0u;
                }
                else
                {
                    c.A2 = 0u;
                    c.A0 = 0x80u;
                    // A2 counts the nodes: node 0, node 1 and all later nodes each get different
                    // values.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        if (c.A2 != 0u)
                        {
                            c.V0 = 3u;
                        }
                        else
                        {
                            // Node 0 gets a rectangle centred on the record's position at offsets
                            // 2 and 6, placed at x - width/2 and y - height/2. The low bytes of
                            // the width and height go to bytes 0x18 and 0x19.
                            c.V0 = 3u;
                            c.V0 = 6u;
                            a.WriteU8((c.A1 + 0x7u), (byte)(c.V0));
                            c.V0 = 16u;
                            a.WriteU16(c.A1 + 0x1Au, (ushort)(c.V0));
                            c.V0 = a.ReadU16(c.S0 + 0x80u);
                            c.V1 = a.ReadU16(c.S0 + 0x2u);
                            c.V0 >>= 1;
                            c.V1 -= c.V0;
                            a.WriteU16(c.A1 + 0x8u, (ushort)(c.V1));
                            c.V0 = a.ReadU16(c.S0 + 0x82u);
                            c.V1 = a.ReadU16(c.S0 + 0x6u);
                            a.WriteU8((c.A1 + 0xCu), (byte)(0u));
                            a.WriteU8((c.A1 + 0xDu), (byte)(c.A0));
                            c.V0 >>= 1;
                            c.V1 -= c.V0;
                            a.WriteU16(c.A1 + 0xAu, (ushort)(c.V1));
                            c.V0 = a.ReadU8(c.S0 + 0x80u);
                            a.WriteU8((c.A1 + 0x18u), (byte)(c.V0));
                            c.V1 = a.ReadU8(c.S0 + 0x82u);
                            c.V0 = 0x1A1u;
                            a.WriteU16(c.A1 + 0xEu, (ushort)(c.V0));
                            c.V0 = 0x1FDu;
                            a.WriteU16(c.A1 + 0x26u, (ushort)(c.V0));
                            c.V0 = 8u;
                            a.WriteU16(c.A1 + 0x32u, (ushort)(c.V0));
                            a.WriteU8((c.A1 + 0x19u), (byte)(c.V1));
                            goto L2;
                        }
                        // Later nodes get an outline 4 units wider on each side. The left x (at
                        // 0x8 and 0x20) is x - width/2 - 4 and the right x (at 0x14 and 0x2C) is x
                        // + width/2 + 4, so x 128 with width 64 gives 92 and 164.
                        a.WriteU8((c.A1 + 0x7u), (byte)(c.V0));
                        c.V1 = a.ReadU16(c.S0 + 0x80u);
                        c.V0 = a.ReadU16(c.S0 + 0x2u);
                        c.V1 >>= 1;
                        c.V0 -= c.V1;
                        c.V0 -= 4u;
                        a.WriteU16(c.A1 + 0x20u, (ushort)(c.V0));
                        a.WriteU16(c.A1 + 0x8u, (ushort)(c.V0));
                        c.V1 = a.ReadU16(c.S0 + 0x80u);
                        c.V0 = a.ReadU16(c.S0 + 0x2u);
                        // All twelve bytes at 4-6, 0x10-0x12, 0x1C-0x1E and 0x28-0x2A are cleared
                        // first, and then one byte of each group is set to 0x80 in the branch
                        // below.
                        a.WriteU8((c.A1 + 0x28u), (byte)(0u));
                        a.WriteU8((c.A1 + 0x1Cu), (byte)(0u));
                        a.WriteU8((c.A1 + 0x10u), (byte)(0u));
                        a.WriteU8((c.A1 + 0x4u), (byte)(0u));
                        a.WriteU8((c.A1 + 0x29u), (byte)(0u));
                        a.WriteU8((c.A1 + 0x1Du), (byte)(0u));
                        a.WriteU8((c.A1 + 0x11u), (byte)(0u));
                        a.WriteU8((c.A1 + 0x5u), (byte)(0u));
                        a.WriteU8((c.A1 + 0x2Au), (byte)(0u));
                        a.WriteU8((c.A1 + 0x1Eu), (byte)(0u));
                        a.WriteU8((c.A1 + 0x12u), (byte)(0u));
                        a.WriteU8((c.A1 + 0x6u), (byte)(0u));
                        c.V1 >>= 1;
                        c.V0 += c.V1;
                        c.V0 += 4u;
                        a.WriteU16(c.A1 + 0x2Cu, (ushort)(c.V0));
                        a.WriteU16(c.A1 + 0x14u, (ushort)(c.V0));
                        c.V0 = 1u;
                        // Node 1 sets the third byte of each group and uses the top edge minus 4
                        // as its y. Every later node sets the second byte and uses the bottom edge
                        // plus 4.
                        if (c.A2 == c.V0)
                        {
                            c.V1 = a.ReadU16(c.S0 + 0x82u);
                            c.V0 = a.ReadU16(c.S0 + 0x6u);
                            a.WriteU8((c.A1 + 0x2Au), (byte)(c.A0));
                            a.WriteU8((c.A1 + 0x1Eu), (byte)(c.A0));
                            a.WriteU8((c.A1 + 0x12u), (byte)(c.A0));
                            a.WriteU8((c.A1 + 0x6u), (byte)(c.A0));
                            c.V1 >>= 1;
                            c.V0 -= c.V1;
                            c.V0 -= 4u;
                        }
                        else
                        {
                            c.V1 = a.ReadU16(c.S0 + 0x82u);
                            c.V0 = a.ReadU16(c.S0 + 0x6u);
                            a.WriteU8((c.A1 + 0x29u), (byte)(c.A0));
                            a.WriteU8((c.A1 + 0x1Du), (byte)(c.A0));
                            a.WriteU8((c.A1 + 0x11u), (byte)(c.A0));
                            a.WriteU8((c.A1 + 0x5u), (byte)(c.A0));
                            c.V1 >>= 1;
                            c.V0 += c.V1;
                            c.V0 += 4u;
                        }
                        // The same y value goes into all four y slots, so each of these nodes
                        // spans one horizontal line.
                        a.WriteU16(c.A1 + 0x2Eu, (ushort)(c.V0));
                        a.WriteU16(c.A1 + 0x22u, (ushort)(c.V0));
                        a.WriteU16(c.A1 + 0x16u, (ushort)(c.V0));
                        a.WriteU16(c.A1 + 0xAu, (ushort)(c.V0));
                        c.V0 = 0x1FCu;
                        a.WriteU16(c.A1 + 0x26u, (ushort)(c.V0));
                        c.V0 = 0x11u;
                        a.WriteU16(c.A1 + 0x32u, (ushort)(c.V0));
L2:
                        c.A1 = a.ReadU32(c.A1 + 0x0u);
                        if (c.A1 == 0u)
                        {
                            break;
                        }
                        c.A2 += 1u;
                    }
                    c.A2 += 1u;
                }
                // Advances the step by one through L6.
                c.V0 = a.ReadU16(c.S0 + 0x2Cu);
                c.V0 += 1u;
                goto L6;
L3:
                c.V0 = a.ReadU16(c.S0 + 0x80u);
                c.V1 = a.ReadU16(c.S0 + 0x82u);
                c.V0 >>= 1;
                var time3 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)(time3 >> 0);
                c.HI = (uint)(time3 >> 32);
                c.S2 = 0x80080000;
                c.S2 -= 0x101Cu;
                c.S1 = c.S2;
                c.A0 = a.ReadU32(c.S0 + 0x7Cu);
                c.A2 = 0u;
                c.V0 = c.LO;
                // If the product is zero or negative, clearing is skipped, but the cursor at SP+40
                // is still reset.
                if ((int)c.V0 <= 0)
                {
                    a.WriteU16(c.SP + 40u, (ushort)(0u));
                }
                else
                {
                    a.WriteU16(c.SP + 40u, (ushort)(0u));
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        a.WriteU8(c.S1 + 0x0u, (byte)(0u));
                        c.V0 = a.ReadU16(c.S0 + 0x80u);
                        c.V1 = a.ReadU16(c.S0 + 0x82u);
                        c.V0 >>= 1;
                        var time4 = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)(time4 >> 0);
                        c.HI = (uint)(time4 >> 32);
                        c.A2 += 1u;
                        c.V0 = c.LO;
                        c.V0 = ((int)c.A2 < (int)c.V0) ? 1u: 0u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.S1 += 1u;
                    }
                    c.S1 += 1u;
                    c.S1 = c.S2;
                }
                // S3 holds the value 1, which is compared with each text byte.
                c.S3 = 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // A text byte of 0 ends the text. A byte of 1 moves S1 to the buffer start
                    // plus width*8 and resets the cursor, and any other byte goes to BlitChar.
                    c.V0 = a.ReadU8(c.A0 + 0x0u);
                    if (c.V0 == 0u)
                    {
                        c.A1 = 0u;
                        break;
                    }
                    c.A1 = 0u;
                    if (c.V0 != c.S3)
                    {
                        c.A1 = c.SP + 40u;
                    }
                    else
                    {
                        c.A1 = c.SP + 40u;
                        c.V0 = a.ReadU16(c.S0 + 0x80u);
                        c.A0 = c.A0 + 1u;
                        a.WriteU16(c.SP + 40u, (ushort)(0u));
                        c.V0 = c.V0 << 3;
                        c.S1 = c.S2 + c.V0;
                        continue;
                    }
                    // BlitChar receives the text pointer in A0, the cursor address in A1, the
                    // current row start in A2 and width/2 as the row stride in A3. Its V0 becomes
                    // the next text pointer.
                    c.A3 = a.ReadU16(c.S0 + 0x80u);
                    c.A2 = c.S1;
                    c.A3 = c.A3 >> 1;
                    c.RA = 0x801A0F7Cu;
                    BlitChar_rbo0(c, m);
                    c.A0 = c.V0;
                }
                // LoadTPage receives the buffer in A0, with A1 zero from the end-of-text exit and
                // A2 and A3 zero. Its stack arguments are 0x180, the width and the height, so y
                // 0x180 matches the area cleared in step 1.
                c.A0 = c.S2;
                c.V0 = 0x180u;
                a.WriteU32(c.SP + 16u, c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x80u);
                c.A2 = 0u;
                a.WriteU32(c.SP + 20u, c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x82u);
                c.A3 = 0u;
                a.WriteU32(c.SP + 24u, c.V0);
                c.RA = 0x801A0FACu;
                SoTN_main.LoadTPage(c, m);
                goto L5;
L4:
                c.V0 = a.ReadU16(c.S0 + 0x86u);
                c.V1 = a.ReadU32(c.S0 + 0x64u);
                c.V0 += 1u;
                a.WriteU16(c.S0 + 134u, (ushort)(c.V0));
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.At = 0x80080000;
                c.At += c.V0;
                c.A1 = a.ReadU32(c.At + 0x6FECu);
                if (c.A1 == 0u)
                {
                    c.A2 = 0u;
                }
                else
                {
                    c.A2 = 0u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        if (c.A2 == 0u)
                        {
                            // The offset is ((height+8)*counter)/8, with the +7 making negative
                            // products round toward zero. For example, height 16 and counter 3
                            // give 72/8 = 9.
                            c.V0 = a.ReadU16(c.S0 + 0x82u);
                            c.V1 = a.ReadU16(c.S0 + 0x86u);
                            c.V0 += 8u;
                            var time5 = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)(time5 >> 0);
                            c.HI = (uint)(time5 >> 32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.V0 + 7u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 3);
                            c.V1 = a.ReadU16(c.A1 + 0xAu);
                            c.A0 = a.ReadU8(c.A1 + 0x12u);
                            // The first node's y at 0x22 and 0x2E becomes its y at 0xA plus the
                            // offset, and bytes 0x12 and 6 take byte 0x12 minus 0x10.
                            c.V1 += c.V0;
                            c.A0 -= 0x10u;
                            a.WriteU16(c.A1 + 0x2Eu, (ushort)(c.V1));
                            a.WriteU16(c.A1 + 0x22u, (ushort)(c.V1));
                            a.WriteU8((c.A1 + 0x12u), (byte)(c.A0));
                            a.WriteU8((c.A1 + 0x6u), (byte)(c.A0));
                        }
                        else
                        {
                            c.V0 = a.ReadU16(c.S0 + 0x82u);
                            c.V1 = a.ReadU16(c.S0 + 0x86u);
                            c.V0 += 8u;
                            var time6 = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)(time6 >> 0);
                            c.HI = (uint)(time6 >> 32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.V0 + 7u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 3);
                            // Other nodes get y at 0xA and 0x16 equal to y at 0x22 minus the
                            // offset. Bytes 0x29 and 0x1D take byte 0x29 minus 0x10, which wraps
                            // within a byte.
                            c.V1 = a.ReadU16(c.A1 + 0x22u);
                            c.A0 = a.ReadU8(c.A1 + 0x29u);
                            c.V1 = c.V1 - c.V0;
                            c.A0 -= 0x10u;
                            a.WriteU16(c.A1 + 0x16u, (ushort)(c.V1));
                            a.WriteU16(c.A1 + 0xAu, (ushort)(c.V1));
                            a.WriteU8((c.A1 + 0x29u), (byte)(c.A0));
                            a.WriteU8((c.A1 + 0x1Du), (byte)(c.A0));
                        }
                        c.A1 = a.ReadU32(c.A1 + 0x0u);
                        if (c.A1 == 0u)
                        {
                            break;
                        }
                        c.A2 += 1u;
                    }
                    c.A2 += 1u;
                }
                // Step 3 ends on the call where the counter reaches 8.
                c.V1 = a.ReadU16(c.S0 + 0x86u);
                c.V0 = 8u;
                if (c.V1 != c.V0)
                {
                    goto L8;
                }
L5:
                c.V0 = a.ReadU16(c.S0 + 0x2Cu);
                a.WriteU16(c.S0 + 134u, (ushort)(0u));
                c.V0 += 1u;
L6:
                a.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                goto L8;
L7:
                c.V1 = a.ReadU32(c.S0 + 0x64u);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.At = 0x80080000;
                c.At += c.V0;
                a.WriteU16(c.At + 0x701Eu, (ushort)(0u));
                c.V0 = a.ReadU16(c.S0 + 134u);
                c.V0 += 1u;
                a.WriteU16(c.S0 + 134u, (ushort)(c.V0));
                c.V1 = a.ReadU16(c.S0 + 134u);
                c.V0 = a.ReadU16(c.S0 + 0x30u);
                c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801A1230u;
                    DestroyEntity_rbo0(c, m);
                }
            }
L8:
            c.RA = a.ReadU32(c.SP + 72u);
            c.S3 = a.ReadU32(c.SP + 68u);
            c.S2 = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP += 80u;
        }
        /// <summary>
        /// A0 points to a list of halfword (dx, dy) pairs that ends with the halfword 0x00FF, and
        /// the low byte of A1 picks the sign of dx. For each pair, it calls the function at
        /// 0x8003C7BC with a point offset from the structure addressed by the word at 0x8006C3B8
        /// and an output buffer at SP+16. V0 returns bit 0 of each result packed into a mask, with
        /// the first pair in the highest bit.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckColliderOffsets_rbo0(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 88u;
            a.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 76u, c.S1);
            c.S1 = 0u;
            a.WriteU32(c.SP + 80u, c.S2);
            c.S2 = c.A1;
            // V0 holds the terminator 0xFF for the test at L2, and it is set again after each call
            // because the callee may change it.
            c.V0 = 0xFF;
            a.WriteU32(c.SP + 84u, c.RA);
            goto L2;
L0:
            Interrupts.Poll(c, m);
            // If the low byte of A1 is zero, x is the base x at offset 2 minus dx; otherwise it is
            // the base x plus dx. A0 holds dx as read at L2.
            if (c.V0 == 0u)
            {
                c.S1 = c.S1 << 1;
            }
            else
            {
                c.S1 = c.S1 << 1;
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 - 0x3C48u);
                c.V0 = a.ReadU16(c.V0 + 2u);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 + c.A0;
                goto L1;
            }
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 - 0x3C48u);
            c.V1 = a.ReadU16(c.S0 + 0x0u);
            c.V0 = a.ReadU16(c.V0 + 2u);
            c.S0 += 2u;
            c.V0 -= c.V1;
L1:
            c.A0 = c.V0;
            // x is cut to a signed 16-bit value before the call.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 - 0x3C48u);
            c.A2 = c.SP + 16u;
            c.A1 = a.ReadU16(c.V0 + 6u);
            c.V0 = a.ReadU16(c.S0 + 0x0u);
            c.A3 = 0u;
            // y is the base y at offset 6 plus dy, also cut to a signed 16-bit value.
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x3844u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801A12F4u;
            Dispatcher.Call(c, m, c.V0);
            // Only bit 0 of the first output word is used.
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {

                c.S0 = c.S0 + 2u;
            }
            else
            {

                c.S0 = c.S0 + 2u;
                // S1 was shifted left before the call, so results 1, 0, 1 build 0b101 = 5. With
                // more than eight pairs, the earliest bits are lost through the final & 0xFF.
                c.S1 = c.S1 | 1u;
            }
            c.V0 = 0xFF;
L2:
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x0u);
            c.A0 = a.ReadU16(c.S0 + 0x0u);
            if (c.V1 != c.V0)
            {

                c.V0 = c.S2 & 0xFFu;
                goto L0;
            }

            c.V0 = c.S2 & 0xFFu;
            c.V0 = c.S1 & 0xFFu;
            c.RA = a.ReadU32(c.SP + 84u);
            c.S2 = a.ReadU32(c.SP + 80u);
            c.S1 = a.ReadU32(c.SP + 76u);
            c.S0 = a.ReadU32(c.SP + 72u);
            c.SP += 88u;
            return;
        }
        /// <summary>
        /// Step 0 initializes the record and saves the halfword at 0x26 of the record pointed to by
        /// 0x80 into 0x8C, then runs the same body as step 1; any other step returns at once. Each
        /// call of the body copies that record's position and may spawn a child record.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityUnkId13_rbo0(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            c.V1 = a.ReadU16(c.S0 + 0x2Cu);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 0x80180000;
            c.A0 += 0x464u;
            c.RA = 0x801A1384u;
            InitializeEntity_rbo0(c, m);
            c.V0 = a.ReadU32(c.S0 + 0x80u);
            c.V0 = a.ReadU16(c.V0 + 0x26u);
            a.WriteU16(c.S0 + 140u, (ushort)(c.V0));
L0:
            c.V0 = a.ReadU8(c.S0 + 0x7Cu);
            c.V1 = c.V0 + 1u;
            c.V0 = (c.V0 < 5u) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                a.WriteU8((c.S0 + 0x7Cu), (byte)(c.V1));
            }
            else
            {
                a.WriteU8((c.S0 + 0x7Cu), (byte)(c.V1));
                c.A0 = 0x80080000;
                c.A0 -= 0x27A8u;
                // AllocEntity receives 0x8007D858 and that address plus 0x1780.
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x801A13C0u;
                AllocEntity_rbo0(c, m);
                c.S1 = c.V0;
                // A zero result creates no child, but the counter is still reset.
                if (c.S1 == 0u)
                {
                    c.A0 = 0x2u;
                }
                else
                {
                    c.A0 = 0x2u;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 0x801A13D8u;
                    // CreateEntityFromEntity is called with A0 = 2, this record and the child. The
                    // child then gets 2 at 0x26, handler 0x8019F710 at 0x28, and this record's
                    // halfword at 0x30.
                    CreateEntityFromEntity_rbo0(c, m);
                    c.V0 = 0x2u;
                    a.WriteU16(c.S1 + 0x26u, (ushort)(c.V0));
                    c.V0 = 0x801A0000;
                    c.V0 -= 0x8F0u;
                    a.WriteU32(c.S1 + 0x28u, c.V0);
                    c.V0 = a.ReadU16(c.S0 + 0x30u);
                    a.WriteU16(c.S1 + 0x30u, (ushort)(c.V0));
                }
                a.WriteU8((c.S0 + 0x7Cu), (byte)(0u));
            }
            // Copies the position halfwords at 2 and 6 from the pointed record on every call.
            c.V0 = a.ReadU32(c.S0 + 0x80u);
            c.V1 = a.ReadU32(c.S0 + 0x80u);
            c.V0 = a.ReadU16(c.V0 + 0x2u);
            a.WriteU16(c.S0 + 0x2u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.V1 + 0x6u);
            c.V1 = a.ReadU32(c.S0 + 0x80u);
            a.WriteU16(c.S0 + 0x6u, (ushort)(c.V0));
            c.V1 = a.ReadU16(c.V1 + 0x26u);
            // If the pointed record's halfword at 0x26 no longer equals the value saved at 0x8C,
            // this record is destroyed.
            c.V0 = a.ReadU16(c.S0 + 0x8Cu);
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 0x801A1438u;
                DestroyEntity_rbo0(c, m);
            }
L1:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP += 32u;
        }
    }
}
