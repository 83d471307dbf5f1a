/*
 * Three routines work on an entity record whose address arrives in A0, branching on the halfword
 * step at offset 44 and saving and restoring the registers they use in a frame on the emulated
 * stack. func_801ACD1C_bo2 sets the record up from its parameter halfword at offset 48 on the
 * first call; on later calls it adds the word at offset 12 to the word at offset 4 and calls a
 * routine with an argument picked from a table by those parameters. BO2_EntityEquipItemDrop is a
 * step machine. It claims one of 32 halfword slots in a global table, fills a 52-byte record in a
 * global array for the item, probes for collision above and below the item and counts down a byte
 * timer at offset 128. At the end it calls routines with data from the item's table record. From
 * step 2 on it counts down the halfword at offset 124 and passes it to BO2_BlinkItem, which
 * rewrites the corners and shade bytes of the same 52-byte record, chosen by the index at offset
 * 100.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo2 {
        /// <summary>
        /// The record arrives in A0 and is kept in S0 for the whole call, because S0 is saved and
        /// restored around the 24-byte frame while A0 is reused as an argument register.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801ACD1C_bo2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            // A zero step means first use, so the record is initialized; any other step runs the
            // per-call update in the else branch.
            c.V0 = mem.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1232u;
                // RA is given a fixed return address before each call, so callees that save or
                // read RA see a consistent value.
                c.RA = 2149240140u;
                BO2_InitializeEntity(c, m);
                c.V0 = 2u;
                mem.WriteU16(c.S0 + 84u, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 48u);
                c.V1 = 48u;
                mem.WriteU16(c.S0 + 80u, (ushort)(0));
                mem.WriteU16(c.S0 + 82u, (ushort)(0));
                // Bits 4 to 7 of the parameters pick the layout. With parameters 0x1234, 0x34 &
                // 0xF0 = 0x30 is nonzero, so the else branch runs.
                c.V0 = c.V0 & 240u;
                if (c.V0 == 0u) {
                mem.WriteU8(c.S0 + 24u, (byte)(c.V1));
                } else {
                // The byte at offset 24 ends as 16 on this branch, because the 48 written first is
                // overwritten; offset 22 also gets 33173.
                mem.WriteU8(c.S0 + 24u, (byte)(c.V1));
                c.V0 = 33173u;
                mem.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                c.V0 = 16u;
                mem.WriteU8(c.S0 + 24u, (byte)(c.V0));
                }
                c.V0 = mem.ReadU16(c.S0 + 48u);
                // A nonzero high byte of the parameters is stored at offset 36 as a small number:
                // 0x1234 stores 0x12. When the high byte is zero, offset 36 is left untouched.
                c.V0 = c.V0 & 65280u;
                if (c.V0 == 0u) {
                c.V0 = c.V0 >> 8;
                } else {
                c.V0 = c.V0 >> 8;
                mem.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                }
                // From here on the parameters hold only their low nibble, so both tables indexed
                // by offset 48 see values 0 to 15. Parameters 0x1234 become 4.
                c.V0 = mem.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 & 15u;
                mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 48u);
                // The index is scaled by 4 for 32-bit entries: index 4 reads the word 16 bytes
                // past base+5368 and stores it as the increment at offset 12.
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 5368u);
                mem.WriteU32(c.S0 + 12u, (uint)(c.V0));
            } else {
            // On later steps the word at offset 4 advances by the word at offset 12, wrapping
            // modulo 2^32 as unsigned addition does.
            c.V0 = mem.ReadU32(c.S0 + 4u);
            c.A0 = mem.ReadU32(c.S0 + 12u);
            c.V1 = mem.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 << 2;
            mem.WriteU32(c.S0 + 4u, (uint)(c.V0));
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            // A second table, also indexed by the low nibble, supplies A0 for the call at the
            // fixed address, with the record passed in A1.
            c.A0 = mem.ReadU32(c.At + 5540u);
            c.A1 = c.S0;
            c.RA = 2149240308u;
            Dispatcher.Call(c, m, 2149231544u);
            // Only a zero result from that call leads to the second fixed routine, which gets the
            // record in A0.
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 2149240324u;
                Dispatcher.Call(c, m, 2149231240u);
            }
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// A0 is the entity and A1 a counter of which only bit 1 matters. The method needs no frame
        /// because it calls nothing and uses only caller-saved registers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_BlinkItem(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.A2 = mem.ReadU16(c.A0 + 2u);
            c.V1 = mem.ReadU32(c.A0 + 100u);
            c.A3 = c.A2 - 7u;
            c.A2 = c.A2 + 7u;
            // Shifts and adds build index*52 without a multiply: 2v, 3v, 12v, 13v, then 52v. Index
            // 3 gives byte offset 156 into the array of 52-byte records.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.T0 = c.V0 + c.V1;
            // The four corners are written as X/Y halfword pairs at 8/10, 20/22, 32/34 and 44/46,
            // forming a 14-unit square around the entity. With X=100 and Y=50 the corners span 93
            // to 107 and 43 to 57.
            mem.WriteU16(c.T0 + 32u, (ushort)(c.A3));
            mem.WriteU16(c.T0 + 8u, (ushort)(c.A3));
            mem.WriteU16(c.T0 + 44u, (ushort)(c.A2));
            mem.WriteU16(c.T0 + 20u, (ushort)(c.A2));
            c.V0 = mem.ReadU16(c.A0 + 6u);
            c.A1 = c.A1 & 2u;
            c.V1 = c.V0 - 7u;
            c.V0 = c.V0 + 7u;
            mem.WriteU16(c.T0 + 22u, (ushort)(c.V1));
            mem.WriteU16(c.T0 + 10u, (ushort)(c.V1));
            mem.WriteU16(c.T0 + 46u, (ushort)(c.V0));
            // Bit 1 of the counter chooses the shade, 255 if set and 128 if clear, so a counter
            // that drops by one per call switches shade every two calls.
            if (c.A1 == 0u) {
            mem.WriteU16(c.T0 + 34u, (ushort)(c.V0));
            } else {
            mem.WriteU16(c.T0 + 34u, (ushort)(c.V0));
            c.V0 = 255u;
            goto L0;
            }
            c.V0 = 128u;
            L0: ;
            // The same shade goes into twelve bytes, three per corner at offsets 4 to 6, 16 to 18,
            // 28 to 30 and 40 to 42.
            mem.WriteU8(c.T0 + 42u, (byte)(c.V0));
            mem.WriteU8(c.T0 + 30u, (byte)(c.V0));
            mem.WriteU8(c.T0 + 18u, (byte)(c.V0));
            mem.WriteU8(c.T0 + 6u, (byte)(c.V0));
            mem.WriteU8(c.T0 + 41u, (byte)(c.V0));
            mem.WriteU8(c.T0 + 29u, (byte)(c.V0));
            mem.WriteU8(c.T0 + 17u, (byte)(c.V0));
            mem.WriteU8(c.T0 + 5u, (byte)(c.V0));
            mem.WriteU8(c.T0 + 40u, (byte)(c.V0));
            mem.WriteU8(c.T0 + 28u, (byte)(c.V0));
            mem.WriteU8(c.T0 + 16u, (byte)(c.V0));
            mem.WriteU8(c.T0 + 4u, (byte)(c.V0));
        }

        /// <summary>
        /// The 96-byte frame saves S0 to S5 and RA. Bytes from SP+16 serve as the result buffer for
        /// the collision-probe calls, whose flag word sits at SP+16.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_EntityEquipItemDrop(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 96u;
            mem.WriteU32(c.SP + 64u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 88u, c.RA);
            mem.WriteU32(c.SP + 84u, c.S5);
            mem.WriteU32(c.SP + 80u, c.S4);
            mem.WriteU32(c.SP + 76u, c.S3);
            mem.WriteU32(c.SP + 72u, c.S2);
            mem.WriteU32(c.SP + 68u, c.S1);
            c.V1 = mem.ReadU16(c.S0 + 48u);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            // The unsigned subtraction turns the 2..4 range test into one compare: steps 0 and 1
            // wrap to huge values and fail it, and step 5 gives 3, which also fails.
            c.V0 = c.V0 - 2u;
            c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
            if (c.V0 == 0u) {
            // S2 holds the item number with bit 15 cleared. Bit 15 itself is tested later straight
            // from offset 48.
            c.S2 = c.V1 & 32767u;
            } else {
            c.S2 = c.V1 & 32767u;
            // On steps 2 to 4, a nonzero byte at offset 72 moves the record to step 5.
            c.V0 = mem.ReadU8(c.S0 + 72u);
            if (c.V0 == 0u) {
            c.V0 = 5u;
            } else {
            c.V0 = 5u;
            mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            }
            }
            c.V1 = mem.ReadU16(c.S0 + 44u);
            // Steps 6 and up skip the step table and go straight to the blink handling.
            c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
            if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            } else {
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 8416u);
            uint b = c.V0;
            // The table entry is matched against six known targets. Any other value is called
            // through the dispatcher, and the method returns right after that call.
            if (b <= 2149241276u) {
                if (b == 2149240636u) {
                    goto caseD_0;
                }
                if (b == 2149240724u) {
                    goto caseD_1;
                }
                if (b == 2149241276u) {
                    goto caseD_5;
                }
            } else {
                if (b == 2149241504u) {
                    goto caseD_7;
                }
                if (b == 2149241612u) {
                    goto caseD_10;
                }
                if (b == 2149241724u) {
                    goto caseD_11;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            caseD_0:
            c.V0 = 2147745792u;
            // A global word selects between two setups for step 0.
            c.V0 = mem.ReadU32(c.V0 - 13920u);
            if (c.V0 == 0u) {
            c.A0 = 0u;
            } else {
            c.A0 = 0u;
            c.V0 = 2149253120u;
            c.V0 = c.V0 - 15192u;
            // When that word is nonzero, the record gets offset 40 set, its parameters cleared and
            // offset 38 set to 3, and then the two calls run. The method exits without reaching
            // the blink handling.
            mem.WriteU32(c.S0 + 40u, (uint)(c.V0));
            c.V0 = 3u;
            mem.WriteU16(c.S0 + 48u, (ushort)(0));
            mem.WriteU16(c.S0 + 38u, (ushort)(c.V0));
            c.RA = 2149240684u;
            func_801AB6C8(c, m);
            c.A0 = c.S0;
            c.RA = 2149240692u;
            BO2_EntityPrizeDrop(c, m);
            goto L15;
            }
            // When the word is zero, the record is initialized with a different constant and the
            // blink counter is cleared, so no blinking starts yet.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1220u;
            c.RA = 2149240716u;
            BO2_InitializeEntity(c, m);
            mem.WriteU16(c.S0 + 124u, (ushort)(0));
            goto L14;
            caseD_1:
            c.A2 = c.SP + 16u;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.A3 = 0u;
            c.RA = 2149240756u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0u) {
            c.S1 = 0u;
            goto L13;
            }
            c.S1 = 0u;
            // The scan looks for the first zero halfword among 32 entries of a global table,
            // polling interrupts on each pass.
            c.S5 = 2149253120u;
            c.S5 = c.S5 + 26868u;
            c.V0 = c.S1 << 16;
            for (; ; ){
            Interrupts.Poll(c, m);
            // The index is shifted left 16 and then arithmetically right 15, giving twice the
            // sign-extended 16-bit index: slot 5 reads 10 bytes in.
            c.V0 = (uint)((int)(c.V0) >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = mem.ReadU16(c.V0);
            if (c.V0 == 0u) {
            c.V0 = c.S1 + 1u;
            goto L2;
            }
            c.V0 = c.S1 + 1u;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            // The scan stops after slot 31. S1 then reads 32, which counts as no free slot.
            c.V0 = (uint)((int)(c.V0) < 32 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = c.S1 << 16;
            }
            c.V0 = c.S1 << 16;
            L2: ;
            c.V0 = c.S1 << 16;
            c.S4 = (uint)((int)(c.V0) >> 16);
            c.V0 = (uint)((int)(c.S4) < 32 ? 1 : 0);
            if (c.V0 != 0u) {
            // A nonzero halfword at offset 148 sets one bit in a global byte array, bit (n-1)&7 of
            // byte (n-1)>>3. For n=10 this gives 9, so 0x02 is ORed into byte 1.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 148u);
            if (c.V0 == 0u) {
            c.A0 = c.V0;
            } else {
            c.A0 = c.V0;
            c.A0 = c.A0 - 1u;
            c.A1 = c.A0 << 16;
            c.A1 = (uint)((int)(c.A1) >> 19);
            c.A0 = c.A0 & 7u;
            c.V0 = 1u;
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            c.V1 = mem.ReadU8(c.At - 16484u);
            c.V0 = c.V0 << ((int)(c.A0) & 31);
            c.V1 = c.V1 | c.V0;
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            mem.WriteU8(c.At - 16484u, (byte)(c.V1));
            }
            c.A0 = 4u;
            c.V0 = 2147745792u;
            // The call through the global pointer returns a record index. A result of -1 after
            // sign extension counts as failure.
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149240948u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = (uint)((int)(c.V0) >> 16);
            c.V0 = 4294967295u;
            if (c.S3 != c.V0) {
            c.V1 = 8388608u;
            goto L3;
            }
            c.V1 = 8388608u;
            }
            // This is reached when no slot was free or the index was -1: the fixed routine is
            // called with the record and the method exits without blinking.
            c.A0 = c.S0;
            c.RA = 2149240976u;
            Dispatcher.Call(c, m, 2149231240u);
            goto L15;
            L3: ;
            // The record keeps the 52-byte record index at offset 100 and gets bit 23 set in the
            // word at offset 52.
            c.V0 = mem.ReadU32(c.S0 + 52u);
            mem.WriteU32(c.S0 + 100u, (uint)(c.S3));
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 52u, (uint)(c.V0));
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 480u;
            // Writing 480 makes the slot nonzero, so later scans skip it. The slot number is kept
            // at offset 140.
            mem.WriteU16(c.V0, (ushort)(c.V1));
            c.V1 = c.S2 & 65535u;
            // Item numbers below 169 use the first global table, with 52-byte entries and
            // halfwords at 44 and 46. Higher numbers subtract 169 and use the second, with 32-byte
            // entries and halfwords at 24 and 26.
            c.V0 = (uint)(c.V1 < 169u ? 1 : 0);
            if (c.V0 == 0u) {
            mem.WriteU16(c.S0 + 140u, (ushort)(c.S1));
            } else {
            mem.WriteU16(c.S0 + 140u, (ushort)(c.S1));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14288u);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 44u);
            c.A1 = mem.ReadU16(c.V0 + 46u);
            goto L4;
            }
            c.S2 = c.S2 - 169u;
            c.V0 = c.S2 & 65535u;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14284u);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 24u);
            c.A1 = mem.ReadU16(c.V0 + 26u);
            L4: ;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14292u);
            // Those two halfwords go in A0 and A1, with the slot index in A2.
            c.A2 = c.S4;
            c.RA = 2149241132u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V1 = c.S1;
            // The slot sets byte pairs on a grid of 8 columns by 4 rows, each cell 16 wide. Slot
            // 10 gives 33 and 47 for the column, 145 and 159 for the row, written at 12/13, 24/25,
            // 36/37 and 48/49.
            c.A0 = c.V1 & 7u;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1u;
            c.A0 = c.A0 | 15u;
            c.V1 = c.V1 & 24u;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 129u;
            c.V1 = c.V1 | 143u;
            c.V0 = 26u;
            mem.WriteU16(c.A3 + 26u, (ushort)(c.V0));
            // The halfword at 14 gets 464 plus the slot. Offsets 26, 38 and 50 get 26, 128 and 6.
            c.V0 = c.S1 + 464u;
            mem.WriteU8(c.A3 + 49u, (byte)(c.V1));
            mem.WriteU8(c.A3 + 37u, (byte)(c.V1));
            c.V1 = 128u;
            mem.WriteU16(c.A3 + 14u, (ushort)(c.V0));
            c.V0 = 6u;
            mem.WriteU8(c.A3 + 36u, (byte)(c.A1));
            mem.WriteU8(c.A3 + 12u, (byte)(c.A1));
            mem.WriteU8(c.A3 + 48u, (byte)(c.A0));
            mem.WriteU8(c.A3 + 24u, (byte)(c.A0));
            mem.WriteU8(c.A3 + 25u, (byte)(c.A2));
            mem.WriteU8(c.A3 + 13u, (byte)(c.A2));
            mem.WriteU16(c.A3 + 38u, (ushort)(c.V1));
            mem.WriteU16(c.A3 + 50u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 44u);
            // The blink counter starts at 128, and the step then advances by one at L8.
            mem.WriteU16(c.S0 + 124u, (ushort)(c.V1));
            goto L8;
            caseD_5:
            c.V0 = mem.ReadU32(c.S0 + 12u);
            if ((int)c.V0 >= 0) {
            c.A2 = c.SP + 16u;
            } else {
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 - 7u;
            c.RA = 2149241324u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 != 0u) {
            mem.WriteU32(c.S0 + 12u, (uint)(0));
            }
            }
            c.RA = 2149241356u;
            func_801AAE3C(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            // The downward probe at Y+7 decides whether the item has landed.
            c.A1 = c.A1 + 7u;
            c.RA = 2149241392u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 != 0u) {
            c.V0 = mem.ReadU32(c.S0 + 12u);
            // A landing needs both a hit and a positive word at offset 12. A hit with zero or
            // negative there still takes the falling path.
            if ((int)c.V0 <= 0) {
            c.V0 = 240u;
            } else {
            c.V0 = 240u;
            mem.WriteU32(c.S0 + 8u, (uint)(0));
            mem.WriteU32(c.S0 + 12u, (uint)(0));
            // On landing, Y is corrected by the halfword at SP+40, 24 bytes into the probe buffer.
            // The timer byte is set to 240 and the step advances.
            c.A0 = mem.ReadU16(c.SP + 40u);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            mem.WriteU8(c.S0 + 128u, (byte)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 44u, (ushort)(c.V1));
            goto L6;
            }
            }
            // Any case other than a landing takes the fall routine. The field-collision call at L6
            // runs on both paths.
            c.RA = 2149241480u;
            BO2_FallEntity(c, m);
            L6: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 5356u;
            c.A1 = 2u;
            c.RA = 2149241496u;
            BO2_CheckFieldCollision(c, m);
            goto L14;
            caseD_7:
            c.A0 = 1u;
            c.RA = 2149241512u;
            BO2_PrizeDropFall2(c, m);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            // With parameter bit 15 set, the timer is not touched and the slot's table entry is
            // set to 16 instead.
            c.V0 = c.V0 & 32768u;
            if (c.V0 != 0u) {
            c.V1 = 16u;
            goto L9;
            }
            c.V1 = 16u;
            c.V0 = mem.ReadU8(c.S0 + 128u);
            // The timer byte counts down once per call. Starting from 240, the step advances on
            // the 240th call, and the timer is reloaded with 80.
            c.V0 = c.V0 - 1u;
            mem.WriteU8(c.S0 + 128u, (byte)(c.V0));
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u) {
            c.V1 = 80u;
            goto L14;
            }
            c.V1 = 80u;
            c.V0 = mem.ReadU16(c.S0 + 44u);
            mem.WriteU8(c.S0 + 128u, (byte)(c.V1));
            L8: ;
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            goto L14;
            L9: ;
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 140u);
            c.V0 = c.V0 << 1;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At + 26868u, (ushort)(c.V1));
            goto L14;
            caseD_10:
            c.A0 = 1u;
            c.RA = 2149241620u;
            BO2_PrizeDropFall2(c, m);
            c.V0 = mem.ReadU8(c.S0 + 128u);
            // Adding 255 and keeping the low byte is a decrement: 5 becomes 260, stored as 4.
            // Reaching zero ends the item through L13.
            c.A0 = c.V0 + 255u;
            c.V0 = c.A0;
            mem.WriteU8(c.S0 + 128u, (byte)(c.V0));
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0u) {
            goto L13;
            }
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            // Bit 1 of the untruncated sum matches bit 1 of the stored byte, because the extra 256
            // only touches bit 8. Set gives 8 at offset 50, clear gives 2.
            c.V0 = c.A0 & 2u;
            if (c.V0 == 0u) {
            c.V0 = 8u;
            } else {
            c.V0 = 8u;
            mem.WriteU16(c.A3 + 50u, (ushort)(c.V0));
            goto L14;
            }
            c.V0 = 2u;
            mem.WriteU16(c.A3 + 50u, (ushort)(c.V0));
            goto L14;
            caseD_11:
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29712u;
            c.V0 = mem.ReadU32(c.S1);
            if (c.V0 != 0u) {
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU32(c.A0 + 29716u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14412u);
            c.RA = 2149241776u;
            Dispatcher.Call(c, m, c.V0);
            mem.WriteU32(c.S1, (uint)(0));
            }
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1660u;
            c.RA = 2149241800u;
            Dispatcher.Call(c, m, c.V0);
            // The item number selects its table record as in the earlier step. A1 is 0 for the
            // first table and 2 for the second.
            c.A0 = c.S2 & 65535u;
            c.V0 = (uint)(c.A0 < 169u ? 1 : 0);
            if (c.V0 == 0u) {
            c.V0 = c.A0 << 1;
            } else {
            c.V0 = c.A0 << 1;
            c.A1 = 0u;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14288u);
            c.V0 = c.V0 << 2;
            goto L12;
            }
            c.S2 = c.S2 - 169u;
            c.A0 = c.S2 & 65535u;
            c.A1 = 2u;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14284u);
            c.V0 = c.A0 << 5;
            L12: ;
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14260u);
            // The first word of the record is kept in S1 for the BO2_BottomCornerText call that
            // follows.
            c.S1 = mem.ReadU32(c.V0);
            c.RA = 2149241896u;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1u;
            c.RA = 2149241908u;
            BO2_BottomCornerText(c, m);
            L13: ;
            // The fixed routine runs with the record as argument. Control then falls into the
            // blink handling.
            c.A0 = c.S0;
            c.RA = 2149241916u;
            Dispatcher.Call(c, m, 2149231240u);
            }
            L14: ;
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            if (c.V0 == 0u) {
            c.V0 = mem.ReadU16(c.S0 + 124u);
            // The counter stops at zero. From 128 the shade alternates every two calls; after it
            // reaches 0, bit 1 stays clear and the shade stays at 128.
            if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S0 + 124u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S0 + 124u, (ushort)(c.V0));
            }
            c.A1 = mem.ReadU16(c.S0 + 124u);
            c.A0 = c.S0;
            c.RA = 2149241980u;
            BO2_BlinkItem(c, m);
            }
            L15: ;
            // The callee-saved registers and RA come back from the same frame slots used at entry,
            // and the frame is released.
            c.RA = mem.ReadU32(c.SP + 88u);
            c.S5 = mem.ReadU32(c.SP + 84u);
            c.S4 = mem.ReadU32(c.SP + 80u);
            c.S3 = mem.ReadU32(c.SP + 76u);
            c.S2 = mem.ReadU32(c.SP + 72u);
            c.S1 = mem.ReadU32(c.SP + 68u);
            c.S0 = mem.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
        }
    }
}
