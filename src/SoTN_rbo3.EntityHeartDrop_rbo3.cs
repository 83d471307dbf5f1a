/*
 * Update routines for entity records in emulated memory, each given the record address in A0
 * through a CpuContext and working on its fields at fixed byte offsets. The routines open a frame
 * on the emulated stack, save RA and any S registers they use, and restore them at their common
 * exit. In the three entity routines the halfword at offset 44 acts as a step counter that picks
 * the block to run, and DestroyEntity_rbo3 ends the entity when a block finishes it. Indirect
 * calls go through Dispatcher.Call with a code address, and loops call Interrupts.Poll once per
 * pass. CheckColliderOffsets_rbo3 is a helper that returns a bit mask in V0 and does not change an
 * entity.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rbo3
    {
        /// <summary>
        /// At step 0 it takes an id from offset 48 and keeps a copy at 180. It destroys itself if
        /// that id's bit is already set in a global flag byte array (byte id&gt;&gt;3, bit
        /// id&amp;7). Otherwise it looks up a table halfword for the id and chooses one of two
        /// handler addresses, which it stores at 184. At steps 1 to 4, when byte 72 is nonzero, it
        /// sets the id's bit and moves to step 5. Every path that does not destroy the entity ends
        /// by calling the handler at 184 with the entity in A0.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityHeartDrop_rbo3(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // RA is saved at SP+16 because the calls below overwrite it.
            c.SP = c.SP - 24U;
            c.A2 = c.A0;
            mem.WriteU32(c.SP + 16U, c.RA);
            // A zero step means the entity has not been set up yet, and the else branch handles
            // that case.
            c.V0 = mem.ReadU16(c.A2 + 44U);
            if(c.V0 != 0U)
            {
                c.V0 = (c.V0 < 5U) ? 1U : 0U;
                c.V1 = mem.ReadU16(c.A2 + 180U);
                if(c.V0 != 0U)
                {
                    c.V0 = mem.ReadU8(c.A2 + 72U);
                    // Byte index into the flag array, with the bit taken from the low three bits;
                    // id 19 gives byte 2, bit 3.
                    c.A1 = c.V1 >> 3;
                    if(c.V0 != 0U)
                    {
                        c.A0 = c.V1 & 7U;
                        c.V0 = 1U;
                        // This is the same array, at base -16660, that the step-0 branch tests, so
                        // once a bit is set here a later entity with the same id destroys itself
                        // at once.
                        c.At = 2147745792U;
                        c.At = c.At + c.A1;
                        c.V1 = mem.ReadU8(c.At - 16660U);
                        c.V0 = c.V0 << (int)(c.A0 & 31);
                        c.V1 = c.V1 | c.V0;
                        c.V0 = 5U;
                        c.At = 2147745792U;
                        c.At = c.At + c.A1;
                        mem.WriteU8(c.At - 16660U, (byte)c.V1);
                        // Step 5 keeps this block from running again, because it runs only while
                        // the step is below 5.
                        mem.WriteU16(c.A2 + 44U, (ushort)c.V0);
                    }
                }
            }
            else
            {
                c.V0 = (c.V0 < 5U) ? 1U : 0U;
                c.V0 = mem.ReadU16(c.A2 + 48U);
                c.V1 = c.V0;
                c.A0 = c.V1 & 65535U;
                c.V0 = c.A0 >> 3;
                // The raw id goes to 180 before 48 is overwritten below, so later steps still have
                // it.
                mem.WriteU16(c.A2 + 180U, (ushort)c.V1);
                c.At = 2147745792U;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU8(c.At - 16660U);
                c.V1 = c.V1 & 7U;
                // The byte is zero-extended, so the signed shift acts as a plain shift, and the
                // mask keeps only bit (id & 7).
                c.V0 = (uint)((long)(int)c.V0 >> (int)(c.V1 & 31));
                c.V0 = c.V0 & 1U;
                c.V0 = c.V0 == 0U ? 0U : 1U;
                if(c.V0 != 0U)
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.A2;
                    // When the bit is already set, the entity is destroyed and the jump to L1
                    // skips the handler call.
                    c.RA = 2149162408U;
                    DestroyEntity_rbo3(c, m);
                    goto L1;
                }
                // Table entries are halfwords, so the id is doubled; id 19 reads the halfword at
                // table base + 38.
                c.V0 = c.A0 << 1;
                c.At = 2149056512U;
                c.At = c.At + c.V0;
                c.V1 = mem.ReadU16(c.At + 1520U);
                // Values below 128 keep the first handler and the value unchanged. Values of 128
                // or more select the second handler and subtract 128, so 130 becomes 2.
                c.V0 = (c.V1 < 128U) ? 1U : 0U;
                if(c.V0 != 0U)
                {
                    c.V0 = 2149122048U;
                    c.V0 = c.V0 + 32720U;
                    mem.WriteU32(c.A2 + 184U, c.V0);
                }
                else
                {
                    c.V0 = 2149187584U;
                    c.V0 = c.V0 - 30236U;
                    mem.WriteU32(c.A2 + 184U, c.V0);
                    c.V1 = c.V1 - 128U;
                }
                // Adds 0x8000 and truncates to 16 bits, so a value of 2 is stored at 48 as 32770,
                // replacing the id read earlier.
                c.V0 = 32768U;
                c.V0 = c.V1 + c.V0;
                mem.WriteU16(c.A2 + 48U, (ushort)c.V0);
            }
            // Reached on every path that did not destroy the entity, including steps 1 to 4 with
            // byte 72 zero and steps 5 and above, so the stored handler runs on each such call.
            c.V0 = mem.ReadU32(c.A2 + 184U);
            c.A0 = c.A2;
            c.RA = 2149162584U;
            Dispatcher.Call(c, m, (uint)((uint)c.V0));
            // Target of the destroy path, which only restores RA and releases the frame.
            L1:
            c.RA = mem.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24U;
        }

        /// <summary>
        /// For steps below 5 it reads a code address from a table indexed by step and jumps to one
        /// of five blocks that match it. The blocks are: setup, which reads a size pair through the
        /// pointer at 124; node-chain layout; filling a shared buffer through BlitChar_rbo3 and
        /// loading it; an 8-call update driven by the counter at 134; and a countdown that destroys
        /// the entity once 134 exceeds 48. A step of 5 or more does nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_rbo3(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The 80-byte frame holds S0–S3 and RA at 56–72, extra LoadTPage arguments at
            // SP+16..+24, a four-halfword block for ClearImage at SP+32, and a counter passed to
            // BlitChar_rbo3 at SP+40.
            c.SP = c.SP - 80U;
            mem.WriteU32(c.SP + 56U, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 72U, c.RA);
            mem.WriteU32(c.SP + 68U, c.S3);
            mem.WriteU32(c.SP + 64U, c.S2);
            mem.WriteU32(c.SP + 60U, c.S1);
            c.V1 = mem.ReadU16(c.S0 + 44U);
            // A step of 5 or above skips straight to the exit.
            c.V0 = (c.V1 < 5U) ? 1U : 0U;
            if(c.V0 == 0U)
            {
                c.V0 = c.V1 << 2;
                goto L8;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149122048U;
            c.At = c.At + c.V0;
            // Entries are four bytes, so step 3 reads the entry at table base + 12.
            c.V0 = mem.ReadU32(c.At + 4116U);
            if(c.V0 == 2149162672U) goto L0;
            if(c.V0 == 2149162900U) goto L1;
            if(c.V0 == 2149163376U) goto L3;
            if(c.V0 == 2149163592U) goto L4;
            if(c.V0 == 2149163852U) goto L7;
            // An entry that matches none of the five blocks is called through the dispatcher, and
            // the method returns right after.
            Dispatcher.Call(c, m, (uint)c.V0);
            return;
            // InitializeEntity_rbo3 gets the address built in A0. Then, in the word at 52, bit 16
            // is set and bit 27 is toggled.
            L0:
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 1056U;
            c.RA = 2149162688U;
            InitializeEntity_rbo3(c, m);
            c.V1 = 65536U;
            c.V0 = mem.ReadU32(c.S0 + 52U);
            c.A0 = mem.ReadU16(c.S0 + 48U);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728U;
            c.V0 = c.V0 ^ c.V1;
            mem.WriteU32(c.S0 + 52U, c.V0);
            // A zero at 48 defaults to 96, and the final block compares its counter against this
            // value.
            if(c.A0 == 0U)
            {
                c.V0 = 96U;
                mem.WriteU16(c.S0 + 48U, (ushort)c.V0);
            }
            // Calls the function whose address is in a global word, with A0=4 and A1=3, and takes
            // the result as a signed 16-bit slot index.
            c.A0 = 4U;
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 14408U);
            c.A1 = 3U;
            c.RA = 2149162752U;
            Dispatcher.Call(c, m, (uint)((uint)c.V0));
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295U;
            // -1 means no slot, so the step goes back to 0 and setup is retried on the next call.
            if(c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                mem.WriteU16(c.S0 + 44U, (ushort)0);
                goto L8;
            }
            // The shifts and adds compute index*52: (2i+i)<<2 = 12i, +i = 13i, <<2 = 52i. Index 2
            // gives byte offset 104 into the slot array.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652U;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S0 + 52U);
            c.V1 = 8388608U;
            // The slot index is kept at 100 so the later blocks can rebuild the same address.
            mem.WriteU32(c.S0 + 100U, c.A0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 52U, c.V0);
            if(c.A1 != 0U)
            {
                c.V0 = 8U;
                // Walks the chain starting at the slot itself and writes 8 at offset 50 of each
                // node. Word 0 of a node holds the next address, and zero ends the walk.
                do {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.A1 + 50U, (ushort)c.V0);
                c.A1 = mem.ReadU32(c.A1);
                } while(c.A1 != 0U);
            }
            // Two bytes through the pointer at 124 become the width (stored at 128) and the height
            // (at 130). The pointer then advances by 2, so the bytes after them are what the
            // BlitChar_rbo3 block reads.
            c.A0 = mem.ReadU32(c.S0 + 124U);
            c.V0 = mem.ReadU8(c.A0);
            mem.WriteU16(c.S0 + 128U, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 124U);
            c.V1 = mem.ReadU8(c.A0 + 1U);
            c.V0 = c.V0 + 2U;
            mem.WriteU32(c.S0 + 124U, c.V0);
            mem.WriteU16(c.S0 + 130U, (ushort)c.V1);
            goto L8;
            // The block at SP+32 holds halfwords 0, 384, 64 and the height from 130, and it is
            // passed to ClearImage with A1–A3 zero.
            L1:
            c.A0 = c.SP + 32U;
            c.A1 = 0U;
            c.A2 = 0U;
            c.V0 = 384U;
            mem.WriteU16(c.SP + 34U, (ushort)c.V0);
            c.V0 = 64U;
            mem.WriteU16(c.SP + 32U, (ushort)0);
            mem.WriteU16(c.SP + 36U, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 130U);
            c.A3 = 0U;
            mem.WriteU16(c.SP + 38U, (ushort)c.V0);
            c.RA = 2149162948U;
            SoTN_main.ClearImage(c, m);
            c.V1 = mem.ReadU32(c.S0 + 100U);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652U;
            c.A1 = c.V0 + c.V1;
            // A2 numbers the nodes from 0, and the first node gets a different layout from the
            // rest.
            c.A2 = 0U;
            if(c.A1 != 0U)
            {
                c.A0 = 128U;
                while(true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = 3U;
                    // For the first node, byte 7 is 6. Halfwords 8 and 10 are entity halfwords 2
                    // and 6 minus half the width and height, so field 2 = 128 with width 64 gives
                    // 96. Bytes 24 and 25 copy width and height, and 14, 38 and 50 get 417, 509
                    // and 8.
                    if(c.A2 == 0U)
                    {
                        c.V0 = 6U;
                        mem.WriteU8(c.A1 + 7U, (byte)c.V0);
                        c.V0 = 16U;
                        mem.WriteU16(c.A1 + 26U, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 128U);
                        c.V1 = mem.ReadU16(c.S0 + 2U);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 8U, (ushort)c.V1);
                        c.V0 = mem.ReadU16(c.S0 + 130U);
                        c.V1 = mem.ReadU16(c.S0 + 6U);
                        mem.WriteU8(c.A1 + 12U, (byte)0);
                        mem.WriteU8(c.A1 + 13U, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 10U, (ushort)c.V1);
                        c.V0 = mem.ReadU8(c.S0 + 128U);
                        mem.WriteU8(c.A1 + 24U, (byte)c.V0);
                        c.V1 = mem.ReadU8(c.S0 + 130U);
                        c.V0 = 417U;
                        mem.WriteU16(c.A1 + 14U, (ushort)c.V0);
                        c.V0 = 509U;
                        mem.WriteU16(c.A1 + 38U, (ushort)c.V0);
                        c.V0 = 8U;
                        mem.WriteU16(c.A1 + 50U, (ushort)c.V0);
                        mem.WriteU8(c.A1 + 25U, (byte)c.V1);
                    }
                    else
                    {
                        // For the other nodes, byte 7 is 3. Halfwords 8 and 32 get field 2 minus
                        // half the width minus 4, and 20 and 44 get field 2 plus half the width
                        // plus 4; field 2 = 160 with width 64 gives 124 and 196. The twelve bytes
                        // at 4–6, 16–18, 28–30 and 40–42 are cleared before one column is set to
                        // 128 below.
                        mem.WriteU8(c.A1 + 7U, (byte)c.V0);
                        c.V1 = mem.ReadU16(c.S0 + 128U);
                        c.V0 = mem.ReadU16(c.S0 + 2U);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4U;
                        mem.WriteU16(c.A1 + 32U, (ushort)c.V0);
                        mem.WriteU16(c.A1 + 8U, (ushort)c.V0);
                        c.V1 = mem.ReadU16(c.S0 + 128U);
                        c.V0 = mem.ReadU16(c.S0 + 2U);
                        mem.WriteU8(c.A1 + 40U, (byte)0);
                        mem.WriteU8(c.A1 + 28U, (byte)0);
                        mem.WriteU8(c.A1 + 16U, (byte)0);
                        mem.WriteU8(c.A1 + 4U, (byte)0);
                        mem.WriteU8(c.A1 + 41U, (byte)0);
                        mem.WriteU8(c.A1 + 29U, (byte)0);
                        mem.WriteU8(c.A1 + 17U, (byte)0);
                        mem.WriteU8(c.A1 + 5U, (byte)0);
                        mem.WriteU8(c.A1 + 42U, (byte)0);
                        mem.WriteU8(c.A1 + 30U, (byte)0);
                        mem.WriteU8(c.A1 + 18U, (byte)0);
                        mem.WriteU8(c.A1 + 6U, (byte)0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4U;
                        mem.WriteU16(c.A1 + 44U, (ushort)c.V0);
                        mem.WriteU16(c.A1 + 20U, (ushort)c.V0);
                        c.V0 = 1U;
                        // Node 1 uses field 6 minus half the height minus 4 and sets bytes 6, 18,
                        // 30 and 42 to 128. Every later node uses field 6 plus half the height
                        // plus 4 and sets bytes 5, 17, 29 and 41. The chosen value goes to all
                        // four halfwords 10, 22, 34 and 46.
                        if(c.A2 == c.V0)
                        {
                            c.V1 = mem.ReadU16(c.S0 + 130U);
                            c.V0 = mem.ReadU16(c.S0 + 6U);
                            mem.WriteU8(c.A1 + 42U, (byte)c.A0);
                            mem.WriteU8(c.A1 + 30U, (byte)c.A0);
                            mem.WriteU8(c.A1 + 18U, (byte)c.A0);
                            mem.WriteU8(c.A1 + 6U, (byte)c.A0);
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 - 4U;
                        }
                        else
                        {
                            c.V1 = mem.ReadU16(c.S0 + 130U);
                            c.V0 = mem.ReadU16(c.S0 + 6U);
                            mem.WriteU8(c.A1 + 41U, (byte)c.A0);
                            mem.WriteU8(c.A1 + 29U, (byte)c.A0);
                            mem.WriteU8(c.A1 + 17U, (byte)c.A0);
                            mem.WriteU8(c.A1 + 5U, (byte)c.A0);
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 + 4U;
                        }
                        mem.WriteU16(c.A1 + 46U, (ushort)c.V0);
                        mem.WriteU16(c.A1 + 34U, (ushort)c.V0);
                        mem.WriteU16(c.A1 + 22U, (ushort)c.V0);
                        mem.WriteU16(c.A1 + 10U, (ushort)c.V0);
                        // Every node after the first gets 508 at 38 and 17 at 50.
                        c.V0 = 508U;
                        mem.WriteU16(c.A1 + 38U, (ushort)c.V0);
                        c.V0 = 17U;
                        mem.WriteU16(c.A1 + 50U, (ushort)c.V0);
                    }
                    c.A1 = mem.ReadU32(c.A1);
                    if(c.A1 == 0U) break;
                    c.A2 = c.A2 + 1U;
                }
                c.A2 = c.A2 + 1U;
            }
            // Advances the step by one through the shared store at L6.
            c.V0 = mem.ReadU16(c.S0 + 44U);
            c.V0 = c.V0 + 1U;
            goto L6;
            // A buffer of (width/2)*height bytes at a fixed global address is zeroed first; width
            // 64 with height 16 clears 512 bytes. The product is recomputed on each pass from 128
            // and 130.
            L3:
            c.V0 = mem.ReadU16(c.S0 + 128U);
            c.V1 = mem.ReadU16(c.S0 + 130U);
            c.V0 = c.V0 >> 1;
            long result_1 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint) result_1;
            c.HI = (uint) (result_1 >> 32);
            c.S2 = 2148007936U;
            c.S2 = c.S2 - 4124U;
            c.S1 = c.S2;
            c.A0 = mem.ReadU32(c.S0 + 124U);
            c.A2 = 0U;
            c.V0 = c.LO;
            mem.WriteU16(c.SP + 40U, (ushort)0);
            // A zero or negative product skips the clearing loop.
            if((int)c.V0 > 0)
            {
                while(true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU8(c.S1, (byte)0);
                    c.V0 = mem.ReadU16(c.S0 + 128U);
                    c.V1 = mem.ReadU16(c.S0 + 130U);
                    c.V0 = c.V0 >> 1;
                    long result_2 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint) result_2;
                    c.HI = (uint) (result_2 >> 32);
                    c.A2 = c.A2 + 1U;
                    c.V0 = c.LO;
                    c.V0 = ((int)c.A2 < (int)c.V0) ? 1U : 0U;
                    if(c.V0 == 0U) break;
                    c.S1 = c.S1 + 1U;
                }
                c.S1 = c.S1 + 1U;
                c.S1 = c.S2;
            }
            // Reads the bytes that follow the size pair. A 0 ends the loop. A 1 moves the row
            // start to buffer + width*8 (512 for width 64) and resets the counter at SP+40. Any
            // other byte hands the current pointer to BlitChar_rbo3, with the row start in A2 and
            // width/2 in A3, and the V0 it returns is the pointer to continue from.
            c.S3 = 1U;
            while(true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0);
                c.A1 = 0U;
                if(c.V0 == 0U) break;
                c.A1 = c.SP + 40U;
                if(c.V0 == c.S3)
                {
                    c.V0 = mem.ReadU16(c.S0 + 128U);
                    c.A0 = c.A0 + 1U;
                    mem.WriteU16(c.SP + 40U, (ushort)0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = mem.ReadU16(c.S0 + 128U);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 2149163536U;
                BlitChar_rbo3(c, m);
                c.A0 = c.V0;
            }
            // LoadTPage gets the buffer in A0 and zero in A1–A3; A1 was zeroed just before the 0
            // byte ended the loop. It also gets 384, the width and the height as stack arguments
            // at SP+16, +20 and +24. Then L5 resets counter 134 and advances the step.
            c.A0 = c.S2;
            c.V0 = 384U;
            mem.WriteU32(c.SP + 16U, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 128U);
            c.A2 = 0U;
            mem.WriteU32(c.SP + 20U, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 130U);
            c.A3 = 0U;
            mem.WriteU32(c.SP + 24U, c.V0);
            c.RA = 2149163584U;
            SoTN_main.LoadTPage(c, m);
            goto L5;
            // Counter 134 rises by one on each call of this block. After the call on which it
            // reaches 8, L5 clears it and advances the step.
            L4:
            c.V0 = mem.ReadU16(c.S0 + 134U);
            c.V1 = mem.ReadU32(c.S0 + 100U);
            c.V0 = c.V0 + 1U;
            mem.WriteU16(c.S0 + 134U, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            // Here the slot's first word is loaded, so the walk starts at the node it points to
            // rather than at the slot itself.
            c.At = 2148007936U;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadU32(c.At + 28652U);
            c.A2 = 0U;
            if(c.A1 != 0U)
            {
                while(true)
                {
                    Interrupts.Poll(c, m);
                    if(c.A2 == 0U)
                    {
                        // delta = (height+8)*counter/8, rounded toward zero because 7 is added to
                        // a negative product before the shift; height 16 at counter 3 gives 24*3/8
                        // = 9. The first node takes halfword 10 plus delta into 34 and 46 and
                        // lowers bytes 18 and 6 by 16.
                        c.V0 = mem.ReadU16(c.S0 + 130U);
                        c.V1 = mem.ReadU16(c.S0 + 134U);
                        c.V0 = c.V0 + 8U;
                        long result_3 = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint) result_3;
                        c.HI = (uint) (result_3 >> 32);
                        c.V0 = c.LO;
                        if((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7U;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 10U);
                        c.A0 = mem.ReadU8(c.A1 + 18U);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16U;
                        mem.WriteU16(c.A1 + 46U, (ushort)c.V1);
                        mem.WriteU16(c.A1 + 34U, (ushort)c.V1);
                        mem.WriteU8(c.A1 + 18U, (byte)c.A0);
                        mem.WriteU8(c.A1 + 6U, (byte)c.A0);
                    }
                    else
                    {
                        // The other nodes take halfword 34 minus delta into 22 and 10 and lower
                        // bytes 41 and 29 by 16. These bytes fall by 16 on each call, so a byte
                        // that starts at 128 reaches 0 after 8 calls.
                        c.V0 = mem.ReadU16(c.S0 + 130U);
                        c.V1 = mem.ReadU16(c.S0 + 134U);
                        c.V0 = c.V0 + 8U;
                        long result_4 = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint) result_4;
                        c.HI = (uint) (result_4 >> 32);
                        c.V0 = c.LO;
                        if((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7U;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 34U);
                        c.A0 = mem.ReadU8(c.A1 + 41U);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16U;
                        mem.WriteU16(c.A1 + 22U, (ushort)c.V1);
                        mem.WriteU16(c.A1 + 10U, (ushort)c.V1);
                        mem.WriteU8(c.A1 + 41U, (byte)c.A0);
                        mem.WriteU8(c.A1 + 29U, (byte)c.A0);
                    }
                    c.A1 = mem.ReadU32(c.A1);
                    if(c.A1 == 0U) break;
                    c.A2 = c.A2 + 1U;
                }
                c.A2 = c.A2 + 1U;
            }
            c.V1 = mem.ReadU16(c.S0 + 134U);
            c.V0 = 8U;
            // Below 8 the block exits; at 8 it falls into L5.
            if(c.V1 != c.V0) goto L8;
            // Shared tail that clears counter 134 and advances the step. L6 is also reached from
            // the node layout block, with step+1 already in V0.
            L5:
            c.V0 = mem.ReadU16(c.S0 + 44U);
            mem.WriteU16(c.S0 + 134U, (ushort)0);
            c.V0 = c.V0 + 1U;
            L6:
            mem.WriteU16(c.S0 + 44U, (ushort)c.V0);
            goto L8;
            // Zeroes halfword 50 of the slot (52*index + 50 past the array base). It then counts
            // calls in 134 and destroys the entity once the counter exceeds the value at 48; with
            // the default of 96, that happens on the 97th call.
            L7:
            c.V1 = mem.ReadU32(c.S0 + 100U);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936U;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At + 28702U, (ushort)0);
            c.V0 = mem.ReadU16(c.S0 + 134U);
            c.V0 = c.V0 + 1U;
            mem.WriteU16(c.S0 + 134U, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S0 + 134U);
            c.V0 = mem.ReadU16(c.S0 + 48U);
            c.V0 = (c.V0 < c.V1) ? 1U : 0U;
            if(c.V0 == 0U) goto L8;
            c.A0 = c.S0;
            c.RA = 2149163940U;
            DestroyEntity_rbo3(c, m);
            // Common exit that restores S0–S3 and RA.
            L8:
            c.RA = mem.ReadU32(c.SP + 72U);
            c.S3 = mem.ReadU32(c.SP + 68U);
            c.S2 = mem.ReadU32(c.SP + 64U);
            c.S1 = mem.ReadU32(c.SP + 60U);
            c.S0 = mem.ReadU32(c.SP + 56U);
            c.SP = c.SP + 80U;
        }

        /// <summary>
        /// Walks pairs of signed halfword offsets at A0 until a first halfword of 255. For each
        /// pair it builds a point from the halfwords at 2 and 6 of the record that a global word
        /// points to. The point goes to a function whose address is held in another global, with A2
        /// pointing to a result block at SP+16, and bit 0 of the first result word is shifted into
        /// S1. V0 returns the low 8 bits, so the last pair lands in bit 0 and only the last eight
        /// pairs count.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckColliderOffsets_rbo3(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 88U;
            mem.WriteU32(c.SP + 72U, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 76U, c.S1);
            // S1 starts at 0 and is shifted left before each new bit is added.
            c.S1 = 0U;
            mem.WriteU32(c.SP + 80U, c.S2);
            c.S2 = c.A1;
            c.V0 = 255U;
            mem.WriteU32(c.SP + 84U, c.RA);
            goto L2;
            L0:
            c.V0 = c.S2 & 255U;
            Interrupts.Poll(c, m);
            if(c.V0 == 0U) goto L0_branch;
            c.S1 = c.S1 << 1;
            c.V0 = 2147942400U;
            c.V0 = mem.ReadU32(c.V0 - 15432U);
            c.V0 = mem.ReadU16(c.V0 + 2U);
            // S0 moves to the pair's second halfword before the shared code reads it.
            c.S0 = c.S0 + 2U;
            c.V0 = c.V0 + c.A0;
            goto L0_trap;
            L0_branch:
            c.S1 = c.S1 << 1;
            c.V0 = 2147942400U;
            c.V0 = mem.ReadU32(c.V0 - 15432U);
            c.V1 = mem.ReadU16(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 2U);
            c.S0 = c.S0 + 2U;
            c.V0 = c.V0 - c.V1;
            L0_trap:
            c.A0 = c.V0;
            // Both coordinates are truncated to signed 16 bits before the call.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 2147942400U;
            c.V0 = mem.ReadU32(c.V0 - 15432U);
            c.A2 = c.SP + 16U;
            // y is the record's halfword 6 plus the pair's second halfword.
            c.A1 = mem.ReadU16(c.V0 + 6U);
            c.V0 = mem.ReadU16(c.S0);
            c.A3 = 0U;
            c.A1 = c.A1 + c.V0;
            c.A1 = (uint)(c.A1 << 16);
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 14404U);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149164136U;
            Dispatcher.Call(c, m, (uint)((uint)c.V0));
            c.V0 = mem.ReadU32(c.SP + 16U);
            c.V0 = c.V0 & 1U;
            // S0 steps past the second halfword on both paths, landing on the next pair.
            if(c.V0 == 0U) goto L0_branch_2;
            c.S0 = c.S0 + 2U;
            c.S1 = c.S1 | 1U;
            goto L0_branch_2_trap;
            L0_branch_2:
            c.S0 = c.S0 + 2U;
            L0_branch_2_trap:
            c.V0 = 255U;
            L2:
            c.V1 = (uint)(short)(mem.ReadU16(c.S0));
            c.A0 = mem.ReadU16(c.S0);
            if(c.V1 != c.V0) goto L0;
            c.V0 = c.S2 & 255U;
            c.V0 = c.S1 & 255U;
            c.RA = mem.ReadU32(c.SP + 84U);
            c.S2 = mem.ReadU32(c.SP + 80U);
            c.S1 = mem.ReadU32(c.SP + 76U);
            c.S0 = mem.ReadU32(c.SP + 72U);
            c.SP = c.SP + 88U;
        }

        /// <summary>
        /// The record whose address is at 128 drives this entity. Step 0 runs
        /// InitializeEntity_rbo3, saves that record's halfword 38 at 140 and then continues as step
        /// 1. Step 1 runs a spawn timer and copies that record's position. Any other step exits at
        /// once.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityUnkId13_rbo3(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32U;
            mem.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24U, c.RA);
            mem.WriteU32(c.SP + 20U, c.S1);
            c.V1 = mem.ReadU16(c.S0 + 44U);
            c.V0 = 1U;
            if(c.V1 == 0U)
            {
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 1104U;
                c.RA = 2149164280U;
                InitializeEntity_rbo3(c, m);
                c.V0 = mem.ReadU32(c.S0 + 128U);
                c.V0 = mem.ReadU16(c.V0 + 38U);
                mem.WriteU16(c.S0 + 140U, (ushort)c.V0);
            }
            else if(c.V1 != c.V0) goto L1;
            // Byte 124 is a timer. Values 0–4 are incremented, and at 5 or more a new entity is
            // requested and the timer goes back to 0, so from 0 a spawn happens on every sixth
            // call.
            c.V0 = mem.ReadU8(c.S0 + 124U);
            c.V1 = c.V0 + 1U;
            c.V0 = (c.V0 < 5U) ? 1U : 0U;
            if(c.V0 != 0U)
            {
                mem.WriteU8(c.S0 + 124U, (byte)c.V1);
            }
            else
            {
                mem.WriteU8(c.S0 + 124U, (byte)c.V1);
                c.A0 = 2148007936U;
                c.A0 = c.A0 - 10152U;
                c.A1 = c.A0 + 6016U;
                c.RA = 2149164340U;
                // AllocEntity_rbo3 gets A0 and A0 + 6016. A zero V0 skips creating the new entity,
                // but the timer still resets.
                AllocEntity_rbo3(c, m);
                c.S1 = c.V0;
                c.A0 = 2U;
                if(c.S1 != 0U)
                {
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 2149164364U;
                    // CreateEntityFromEntity_rbo3 gets A0=2, this entity in A1 and the new one in
                    // A2. The new entity then gets 2 at 38, a fixed code address at 40, and this
                    // entity's halfword 48.
                    CreateEntityFromEntity_rbo3(c, m);
                    c.V0 = 2U;
                    mem.WriteU16(c.S1 + 38U, (ushort)c.V0);
                    c.V0 = 2149187584U;
                    c.V0 = c.V0 - 30652U;
                    mem.WriteU32(c.S1 + 40U, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 48U);
                    mem.WriteU16(c.S1 + 48U, (ushort)c.V0);
                }
                mem.WriteU8(c.S0 + 124U, (byte)0);
            }
            // Halfwords 2 and 6 are copied from the record at 128 on every call. The entity
            // destroys itself when that record's halfword 38 no longer matches the value saved at
            // 140.
            c.V0 = mem.ReadU32(c.S0 + 128U);
            c.V1 = mem.ReadU32(c.S0 + 128U);
            c.V0 = mem.ReadU16(c.V0 + 2U);
            mem.WriteU16(c.S0 + 2U, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.V1 + 6U);
            c.V1 = mem.ReadU32(c.S0 + 128U);
            mem.WriteU16(c.S0 + 6U, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.V1 + 38U);
            c.V0 = mem.ReadU16(c.S0 + 140U);
            if(c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 2149164460U;
                DestroyEntity_rbo3(c, m);
            }
            L1:
            c.RA = mem.ReadU32(c.SP + 24U);
            c.S1 = mem.ReadU32(c.SP + 20U);
            c.S0 = mem.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32U;
        }

    }
}
