/*
 * Runs one frame of update for the entity whose base address arrives in A0 and stays in S1,
 * reading and writing its fields as byte offsets from that base. A state index at +44, and for
 * some states a sub-step at +46, are looked up in tables of 32-bit values held in memory, and each
 * value is matched to a labelled block. Many blocks run the same chain: pick one of two tables by
 * the byte at +132, run helpers on that table, position the parts with polarPlacePartsList_np3,
 * and then act on the part slot the table names. Part slots sit 188 bytes apart from the base, and
 * in spawning states they are filled from zero-terminated record tables. Most paths end at a
 * shared tail that copies the entity's +20 into every listed part, stores +176 and +180 in two
 * globals, and restores the saved registers; the blocks from L36 onward work on the entity held in
 * S2 and release a 32-byte frame instead.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_np3
    {
        /// <summary>
        /// NoInlining keeps this method a separate call target. Callers and callees share state
        /// only through the CpuContext registers and the memory object, so nothing is passed as a
        /// C# argument or returned as a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGurkha_np3(CpuContext c, IMemory m)
        {
            // The cast needs m to be a PSMemory. Any other IMemory implementation makes the cast
            // throw InvalidCastException before any register is touched.
            var ram = (PSMemory)m;
            // Reserves 136 bytes of stack. RA and S0–S4 are saved in the top 24 bytes, and SP+16
            // and SP+40 are used later as scratch that func_801CE04C_np3 and the +9 step read.
            c.SP = c.SP - 136;
            ram.WriteU32(c.SP + 116, c.S1);
            // S1 is saved before it is overwritten, so the caller's value can be restored at L35.
            // From here on S1 is the entity base, and slot k of its part block is at S1 + 188*k.
            c.S1 = c.A0;
            ram.WriteU32(c.SP + 132, c.RA);
            ram.WriteU32(c.SP + 128, c.S4);
            ram.WriteU32(c.SP + 124, c.S3);
            ram.WriteU32(c.SP + 120, c.S2);
            ram.WriteU32(c.SP + 112, c.S0);
            // On odd values of the state index, the byte at +72 is tested. If either of its low
            // two bits is set, func_801CE1E8_np3 is called with 12 before the state dispatch runs.
            c.V0 = ram.ReadU16(c.S1 + 44);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0L)
            {
                c.V0 = ram.ReadU8(c.S1 + 72);
                c.V0 = c.V0 & 3;
                if (c.V0 != 0L)
                {
                    c.A0 = 12;
                    c.RA = 2149382556u;
                    func_801CE1E8_np3(c, m);
                }
            }
            // Tests bit 8 (value 256) of the word at +52. While the state index is below 24, it
            // plays sound 1858 and calls func_801CE1E8_np3 with 24, and this happens before the
            // dispatch reads the index.
            c.V0 = ram.ReadU32(c.S1 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0L)
            {
                c.V0 = ram.ReadU16(c.S1 + 44);
                c.V0 = (uint)(c.V0 < 24L ? 1 : 0);
                if (c.V0 != 0L)
                {
                    c.A0 = 1858;
                    c.RA = 2149382604u;
                    PlaySfxPositional_np3(c, m);
                    c.A0 = 24;
                    c.RA = 2149382612u;
                    func_801CE1E8_np3(c, m);
                }
            }
            // Only state indices 0–24 go through the table. Any index of 25 or more falls straight
            // to L32, so only the part sync and the global stores run for that frame.
            c.V1 = ram.ReadU16(c.S1 + 44);
            c.V0 = (uint)(c.V1 < 25L ? 1 : 0);
            if (c.V0 == 0L) {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // Each table entry is 4 bytes, so the entry for a state is read from the base plus
                // index*4 plus 8952. For example, state 3 reads the word 12 bytes past the first
                // entry.
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = ram.ReadU32(c.At + 8952);
                // The value read from the table selects one of the labelled blocks below. A value
                // not in this list is passed to Dispatcher.Call as a target, and the method then
                // returns straight away without running any of the code after the switch.
                switch (c.V0)
                {
                    case 2149382656u: goto L0;
                    case 2149382700u: goto L1;
                    case 2149382764u: goto L2;
                    case 2149383012u: goto L3;
                    case 2149383040u: goto L4;
                    case 2149383268u: goto L5;
                    case 2149383552u: goto L6;
                    case 2149384108u: goto L11;
                    case 2149384400u: goto L13;
                    case 2149385344u: goto L26;
                    case 2149385472u: goto L27;
                    case 2149385644u: goto L30;
                    case 2149385892u: goto L32;
                    default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                }
            // InitializeEntity_np3 receives a fixed base plus 2980 in A0. Afterwards, +86 is set
            // to 3, both bytes at +70 and +71 are set to 6, and the value at +48 is copied to +20.
            // Control then falls into L1 in the same frame.
            L0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2980;
                c.RA = 2149382672u;
                InitializeEntity_np3(c, m);
                c.V1 = ram.ReadU16(c.S1 + 48);
                c.V0 = 3u;
                ram.WriteU16(c.S1 + 86, (ushort)c.V0);
                c.V0 = 6u;
                ram.WriteU8(c.S1 + 70, (byte)c.V0);
                ram.WriteU8(c.S1 + 71, (byte)c.V0);
                ram.WriteU16(c.S1 + 20, (ushort)c.V1);
            // UnkCollisionFunc3_np3 is called with its own constant in A0, and only bit 0 of its
            // V0 result is used. While that bit is clear the state stays unchanged and the frame
            // ends at L32.
            L1:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 12020;
                c.RA = 2149382716u;
                UnkCollisionFunc3_np3(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0L) goto L32;
                c.RA = 2149382736u;
                // The low bit of the GetSideToPlayer_np3 result is inverted and stored at +20; for
                // example, a result of 1 stores 0. The state index then advances by one, so the
                // next frame enters L2.
                GetSideToPlayer_np3(c, m);
                c.V0 = c.V0 & 1;
                c.V1 = ram.ReadU16(c.S1 + 44);
                c.V0 = c.V0 ^ 1;
                ram.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V1 = c.V1 + 1;
                ram.WriteU16(c.S1 + 44, (ushort)c.V1);
                goto L32;
            // Walks a table of 10-byte records that starts at a fixed base plus 12036 and ends at
            // a record whose first halfword is zero. S4 points at the current record and S2 at
            // that record's last halfword (offset 8), so S2-6, S2-4 and S2-2 read record offsets
            // 2, 4 and 6.
            L2:
                c.S4 = 2149056512u;
                c.S4 = c.S4 + 12036;
                c.V0 = (uint)(short)ram.ReadU16(c.S4);
                c.V1 = ram.ReadU16(c.S4);
                // If the first record is already the terminator, no parts are created. S3 keeps
                // the entity base, so the entity's +96 link ends up pointing at itself.
                if (c.V0 == 0L)
                {
                    c.S3 = c.S1;
                }
                else
                {
                    c.S3 = c.S1;
                    c.S2 = c.S4 + 8;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        // The multiply is done with shifts: (i*3*16 - i)*4 = 188*i. For example,
                        // part index 5 gives an offset of 940, which is the slot address stored
                        // later at slot 15's +160.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.S0 = c.S1 + c.V0;
                        c.A0 = 86;
                        c.A1 = c.S0;
                        c.RA = 2149382836u;
                        // Creates an object of kind 86 in the slot at S0. The record's halfword at
                        // offset 4 goes to the slot's +158. The slot address for the index at
                        // offset 2 goes to +160. The halfword at offset 6 plus 256 goes to +48.
                        CreateEntityFromCurrentEntity_np3(c, m);
                        c.V0 = ram.ReadU16(c.S2 - 4);
                        ram.WriteU16(c.S0 + 158, (ushort)c.V0);
                        c.V1 = (uint)(short)ram.ReadU16(c.S2 - 6);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.S1 + c.V0;
                        ram.WriteU32(c.S0 + 160, c.V0);
                        c.V0 = ram.ReadU16(c.S2 - 2);
                        c.V0 = c.V0 + 256;
                        ram.WriteU16(c.S0 + 48, (ushort)c.V0);
                        c.V0 = ram.ReadU16(c.S1 + 36);
                        c.V1 = ram.ReadU16(c.S2);
                        c.S4 = c.S4 + 10;
                        // Each new part's +96 points to the previously handled entity, which is
                        // the entity base for the first part. This builds a backward chain whose
                        // head is stored in the entity's own +96 after the loop. Every part's +92
                        // points back to the entity base.
                        ram.WriteU32(c.S0 + 96, c.S3);
                        c.S3 = c.S0;
                        ram.WriteU32(c.S3 + 92, c.S1);
                        // A part's +36 is the entity's +36 plus the record's halfword at offset 8,
                        // which is read through S2 before S2 moves on to the next record.
                        c.V0 = c.V0 + c.V1;
                        ram.WriteU16(c.S3 + 36, (ushort)c.V0);
                        c.V0 = (uint)(short)ram.ReadU16(c.S4);
                        c.V1 = ram.ReadU16(c.S4);
                        if (c.V0 == 0L) break;
                        c.S2 = c.S2 + 10;
                    }
                    c.S2 = c.S2 + 10;
                }
                // After the chain is built, the entity's +96 holds the last part and its +92 is
                // cleared. An object of kind 89 is then created in slot 15 (15*188 = 2820).
                c.A0 = 89;
                c.A1 = c.S1 + 2820;
                ram.WriteU32(c.S1 + 96, c.S3);
                ram.WriteU32(c.S1 + 92, 0u);
                c.RA = 2149382968u;
                CreateEntityFromCurrentEntity_np3(c, m);
                c.V1 = ram.ReadU16(c.S1 + 44);
                // Slot 15 is set up through its fields. Its +160 gets the slot 5 address, its +48
                // gets 20, its +158 gets 0, and its +36 gets the entity's +36 plus 3. The state
                // index then advances and control falls into L3.
                c.V0 = c.S1 + 940;
                ram.WriteU32(c.S1 + 2980, c.V0);
                c.V0 = 20u;
                ram.WriteU16(c.S1 + 2868, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.S1 + 36);
                ram.WriteU16(c.S1 + 2978, (ushort)0);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + 3;
                ram.WriteU16(c.S1 + 2856, (ushort)c.V0);
                ram.WriteU16(c.S1 + 44, (ushort)c.V1);
            // Writes 3 to the byte at +142 and calls the routine at a fixed dispatch address.
            // func_801CE1E8_np3 is then called with 11, and the frame finishes through L32.
            L3:
                c.V0 = 3u;
                ram.WriteU8(c.S1 + 142, (byte)c.V0);
                c.RA = 2149383024u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149376552u);
                c.A0 = 11u;
                c.RA = 2149383032u;
                func_801CE1E8_np3(c, m); goto L32;
            // The byte at +132 chooses which of two fixed tables S2 points at. A value of exactly
            // 1 picks the table at offset 12332, and any other value picks the one at 12356. The
            // same chosen table is passed to every helper in the chain below.
            L4:
                c.S2 = 2149056512u;
                c.S2 = c.S2 + 12356;
                c.V1 = ram.ReadU8(c.S1 + 132);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.S2 = 2149056512u;
                    c.S2 = c.S2 + 12332;
                }
                c.A0 = c.S2;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 12536;
                c.A2 = 0u;
                c.RA = 2149383092u;
                // func_801CDF1C_np3 gets the chosen table, a second constant and 0.
                // func_801CDE10_np3 and func_801CE2CC_np3 then get the chosen table, and
                // func_801CF778_np3 follows. Finally, the part list at offset 12188 is placed.
                func_801CDF1C_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149383100u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149383108u;
                func_801CE2CC_np3(c, m);
                c.RA = 2149383116u;
                func_801CF778_np3(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 12188;
                c.RA = 2149383132u;
                polarPlacePartsList_np3(c, m);
                // While +176 is 0 or 1, the frame ends here. Only a value of 2 or more moves on to
                // the slot check below.
                c.V0 = ram.ReadU16(c.S1 + 176);
                c.V0 = (uint)(c.V0 < 2L ? 1 : 0);
                if (c.V0 != 0L) {
                    c.V0 = 9u;
                    goto L32;
                }
                c.V0 = 9u;
                // Stores 9 at SP+40. It is read back as a halfword and added to the slot's +6, so
                // the step size can be changed in this one place.
                ram.WriteU32(c.SP + 40, c.V0);
                // The chosen table's halfword at offset 6 is a part index, and S0 becomes that
                // part's slot (base + 188*index). func_801CE04C_np3 gets the slot in A0 and the
                // stack scratch at SP+16 in A1.
                c.V1 = (uint)(short)ram.ReadU16(c.S2 + 6);
                c.A1 = c.SP + 16;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S1 + c.V0;
                c.A0 = c.S0;
                c.RA = 2149383196u;
                func_801CE04C_np3(c, m);
                c.V0 = ram.ReadU16(c.S0 + 136);
                // When the slot's +136 is zero, nothing more happens this frame. When it is
                // nonzero, the slot's +6 grows by 9 and the byte at +132 flips between 0 and 1, so
                // the next frame uses the other table.
                if (c.V0 == 0L) goto L32;
                c.V0 = ram.ReadU16(c.S0 + 6);
                c.V1 = ram.ReadU16(c.SP + 40);
                c.V0 = c.V0 + c.V1;
                ram.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = ram.ReadU8(c.S1 + 132);
                c.V0 = c.V0 ^ 1;
                ram.WriteU8(c.S1 + 132, (byte)c.V0);
                c.RA = 2149383252u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149376552u);
                c.A0 = c.S0;
                c.RA = 2149383260u;
                func_801CF7A0_np3(c, m); goto L32;
            // On the first pass of this state (+46 equal to 0), it sets +176 to 1 and moves +46 to
            // 1, so this setup is done only once. The table choice and helper chain match L4,
            // except that the parts are placed before func_801CF778_np3 runs.
            L5:
                c.V0 = ram.ReadU16(c.S1 + 46);
                if (c.V0 != 0L)
                {
                    c.V1 = 1u;
                }
                else
                {
                    c.V1 = 1u;
                    c.V0 = ram.ReadU16(c.S1 + 46);
                    ram.WriteU16(c.S1 + 176, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    ram.WriteU16(c.S1 + 46, (ushort)c.V0);
                }
                c.S2 = 2149056512u;
                c.S2 = c.S2 + 12356;
                c.V1 = ram.ReadU8(c.S1 + 132);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.S2 = 2149056512u;
                    c.S2 = c.S2 + 12332;
                }
                c.A0 = c.S2;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 12592;
                c.A2 = 0u;
                c.RA = 2149383352u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149383360u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149383368u;
                func_801CE2CC_np3(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 12188;
                c.RA = 2149383384u;
                polarPlacePartsList_np3(c, m);
                c.RA = 2149383392u;
                func_801CF778_np3(c, m);
                c.V0 = ram.ReadU16(c.S1 + 176);
                c.V0 = (uint)(c.V0 < 2L ? 1 : 0);
                if (c.V0 != 0L) {
                    c.V0 = 9u;
                    goto L32;
                }
                c.V0 = 9u;
                ram.WriteU32(c.SP + 40, c.V0);
                c.V1 = (uint)(short)ram.ReadU16(c.S2 + 6);
                c.A1 = c.SP + 16;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S1 + c.V0;
                c.A0 = c.S0;
                c.RA = 2149383456u;
                func_801CE04C_np3(c, m);
                c.V0 = ram.ReadU16(c.S0 + 136);
                if (c.V0 == 0L) goto L32;
                c.V0 = ram.ReadU16(c.S0 + 6);
                c.V1 = ram.ReadU16(c.SP + 40);
                c.V0 = c.V0 + c.V1;
                ram.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = ram.ReadU8(c.S1 + 132);
                c.V0 = c.V0 ^ 1;
                ram.WriteU8(c.S1 + 132, (byte)c.V0);
                c.RA = 2149383512u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149376552u);
                // func_801CE120_np3 is called with the slot and the inverted low value of +20. A
                // zero result finishes through L29 with func_801CF7A0_np3 on the entity; any other
                // result calls func_801CE1E8_np3 with 5.
                c.A1 = ram.ReadU16(c.S1 + 20);
                c.A0 = c.S0;
                c.A1 = c.A1 ^ 1;
                c.RA = 2149383528u;
                func_801CE120_np3(c, m);
                if (c.V0 == 0L) goto L29;
                c.A0 = 5u;
                c.RA = 2149383544u;
                func_801CE1E8_np3(c, m); goto L32;
            // Sub-step +46 drives this state: 0 and 1 run two different helper chains, 2 enters
            // L8, and 3 enters L9. Any other value only re-places the parts at L10.
            L6:
                c.S2 = 2149056512u;
                c.S2 = c.S2 + 12356;
                c.A1 = ram.ReadU8(c.S1 + 132);
                c.A0 = 1u;
                if (c.A1 == c.A0)
                {
                    c.S2 = 2149056512u;
                    c.S2 = c.S2 + 12332;
                }
                c.V1 = ram.ReadU16(c.S1 + 46);
                // Sub-step 1 jumps to the block after this if/else, where the 12792 chain runs
                // with the first table pair. Sub-step 0 falls through to the code below, which
                // switches to the second table pair (12248/12220) and runs the 12440 chain.
                if (c.V1 == c.A0)
                {
                    c.V0 = (uint)(c.V1 < 2L ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(c.V1 < 2L ? 1 : 0);
                    if (c.V0 != 0L) {
                        if (c.V1 != 0L) goto L10;
                    }
                    else
                    {
                        c.V0 = 2u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 3u; goto L8;
                        }
                        c.V0 = 3u;
                        if (c.V1 != c.V0) goto L10; goto L9;
                    }
                    c.S2 = 2149056512u;
                    c.S2 = c.S2 + 12248;
                    if (c.A1 == c.A0)
                    {
                        c.S2 = 2149056512u;
                        c.S2 = c.S2 + 12220;
                    }
                    c.A0 = c.S2;
                    c.A1 = 2149056512u;
                    c.A1 = c.A1 + 12440;
                    c.A2 = 0u;
                    c.RA = 2149383696u;
                    func_801CDF1C_np3(c, m);
                    c.A0 = c.S2;
                    c.RA = 2149383704u;
                    func_801CDE10_np3(c, m);
                    c.A0 = c.S2;
                    c.RA = 2149383712u;
                    func_801CE2CC_np3(c, m);
                    // In sub-step 0, the check order is +176 first and then +180 (through L7). The
                    // sub-step advances only when both are zero.
                    c.V0 = ram.ReadU16(c.S1 + 176);
                    if (c.V0 != 0L) goto L10;
                    c.V0 = ram.ReadU16(c.S1 + 180);
                    goto L7;
                }
                c.A0 = c.S2;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 12792;
                c.A2 = 0u;
                c.RA = 2149383760u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149383768u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149383776u;
                func_801CE2CC_np3(c, m);
                c.RA = 2149383784u;
                func_801CF778_np3(c, m);
                // In sub-step 1, the order is reversed: +180 is checked first, then +176 through
                // L7. Again, both must be zero before +46 is incremented.
                c.V0 = ram.ReadU16(c.S1 + 180);
                if (c.V0 != 0L) goto L10;
                c.V0 = ram.ReadU16(c.S1 + 176);
            L7:
                if (c.V0 != 0L) goto L10;
                c.V0 = ram.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.S1 + 46, (ushort)c.V0);
                goto L10;
            // Sets the word at +8 to 163840 when +20 is nonzero and to -163840 (the OR of -196608
            // and 32768) when it is zero. The word at +12 is set to -65536. The sub-step then
            // advances to 3, and control falls into L9 in the same frame.
            L8:
                c.V0 = ram.ReadU16(c.S1 + 20);
                if (c.V0 != 0L)
                {
                    c.V0 = 131072u;
                }
                else
                {
                    c.V0 = 131072u;
                    c.V0 = 4294770688u;
                }
                c.V0 = c.V0 | 32768u;
                ram.WriteU32(c.S1 + 8, c.V0);
                c.V0 = 4294901760u;
                ram.WriteU32(c.S1 + 12, c.V0);
                c.RA = 2149383876u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149376552u);
                c.V0 = ram.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.S1 + 46, (ushort)c.V0);
            // After MoveEntity_np3, the word at +12 grows by 5632 on each pass. Starting from
            // -65536, it stays negative for 11 passes (11*5632 = 61952) and becomes positive on
            // the 12th.
            L9:
                c.RA = 2149383900u;
                MoveEntity_np3(c, m);
                c.A0 = c.S2;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 12824;
                c.V0 = ram.ReadU32(c.S1 + 12);
                c.A2 = 0u;
                c.V0 = c.V0 + 5632;
                ram.WriteU32(c.S1 + 12, c.V0);
                c.RA = 2149383932u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149383940u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149383948u;
                // This chain calls func_801CE3FC_np3 where the other chains call
                // func_801CE2CC_np3, then calls func_801CF778_np3.
                func_801CE3FC_np3(c, m);
                c.RA = 2149383956u;
                func_801CF778_np3(c, m);
                c.A1 = c.SP + 16;
                c.V1 = (uint)(short)ram.ReadU16(c.S2 + 6);
                c.V0 = 9u;
                ram.WriteU32(c.SP + 40, c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S1 + c.V0;
                c.A0 = c.S0;
                c.RA = 2149384004u;
                func_801CE04C_np3(c, m);
                c.V0 = ram.ReadU16(c.S0 + 136);
                // When the slot's +136 is nonzero, it plays sound 1608 and steps the slot's +6 by
                // 9. It also flips +132, calls the dispatch routine, and sets the sub-step back to
                // 1 before calling func_801CF7A0_np3 on the slot.
                if (c.V0 != 0L)
                {
                    c.A0 = 1608u;
                    c.RA = 2149384028u;
                    PlaySfxPositional_np3(c, m);
                    c.V0 = ram.ReadU16(c.S0 + 6);
                    c.V1 = ram.ReadU16(c.SP + 40);
                    c.V0 = c.V0 + c.V1;
                    ram.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.V0 = ram.ReadU8(c.S1 + 132);
                    c.V0 = c.V0 ^ 1;
                    ram.WriteU8(c.S1 + 132, (byte)c.V0);
                    c.RA = 2149384068u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149376552u);
                    c.A0 = c.S0;
                    c.V0 = 1u;
                    ram.WriteU16(c.S1 + 46, (ushort)c.V0);
                    c.RA = 2149384084u;
                    func_801CF7A0_np3(c, m);
                }
            // The part list at offset 12188 is placed on every exit from this state. It is the
            // same list that L32 then walks to copy +20 into each part.
            L10:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 12188;
                c.RA = 2149384100u;
                polarPlacePartsList_np3(c, m); goto L32;
            // This state always uses the second table pair (12248/12220), chosen by the +132 byte
            // in the same way. Sub-step 0 runs the 12932 chain, sub-step 1 runs L12, and any other
            // value ends the frame.
            L11:
                c.S2 = 2149056512u;
                c.S2 = c.S2 + 12248;
                c.V0 = ram.ReadU8(c.S1 + 132);
                c.V1 = 1u;
                if (c.V0 == c.V1)
                {
                    c.S2 = 2149056512u;
                    c.S2 = c.S2 + 12220;
                }
                c.V0 = ram.ReadU16(c.S1 + 46);
                if (c.V0 == 0L)
                {
                    c.A0 = c.S2;
                }
                else
                {
                    c.A0 = c.S2;
                    if (c.V0 != c.V1) goto L32; goto L12;
                }
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 12932;
                c.A2 = 0u;
                c.RA = 2149384188u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149384196u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149384204u;
                func_801CE2CC_np3(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 12188;
                c.RA = 2149384220u;
                polarPlacePartsList_np3(c, m);
                c.V0 = ram.ReadU16(c.S1 + 176);
                if (c.V0 != 0L) goto L32;
                c.V0 = ram.ReadU16(c.S1 + 180);
                if (c.V0 != 0L) goto L32;
                c.V0 = ram.ReadU16(c.S1 + 46);
                // Once +176 and +180 are both zero, +128 is cleared before the sub-step is
                // incremented to 1. This way, L12 starts counting its angle from 0.
                ram.WriteU16(c.S1 + 128, (ushort)0);
                goto L24;
            // Adds 128 to +128 and passes the sign-extended result to SoTN_main.rcos. Twice the
            // returned value is then added to the word at +4. Starting from 0, the low 11 bits
            // return to zero after 16 passes (16*128 = 2048), and that ends the swing.
            L12:
                c.V0 = ram.ReadU16(c.S1 + 128);
                c.V0 = c.V0 + 128;
                c.A0 = c.V0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                ram.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.RA = 2149384292u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S1 + 1692;
                c.A1 = c.S1 + 1880;
                c.V1 = ram.ReadU32(c.S1 + 4);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                ram.WriteU32(c.S1 + 4, c.V0);
                c.RA = 2149384320u;
                // func_801CDAC8_np3 runs on slots 9 and 10 (offsets 1692 and 1880). Then each
                // slot's +164 is copied to its +156, and the byte at slot 10's +168 is set to 1.
                func_801CDAC8_np3(c, m);
                c.A0 = c.S1 + 2256;
                c.A1 = c.S1 + 2444;
                c.V0 = ram.ReadU16(c.S1 + 1856);
                c.V1 = ram.ReadU16(c.S1 + 2044);
                c.S0 = 1u;
                ram.WriteU8(c.S1 + 2048, (byte)c.S0);
                ram.WriteU16(c.S1 + 1848, (ushort)c.V0);
                ram.WriteU16(c.S1 + 2036, (ushort)c.V1);
                c.RA = 2149384356u;
                // The same pairing is done for slots 12 and 13 (offsets 2256 and 2444). Their +164
                // values are copied to +156, and slot 13's +168 byte is set to 1.
                func_801CDAC8_np3(c, m);
                c.V0 = ram.ReadU16(c.S1 + 2420);
                c.V1 = ram.ReadU16(c.S1 + 2608);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 12188;
                ram.WriteU8(c.S1 + 2612, (byte)c.S0);
                ram.WriteU16(c.S1 + 2412, (ushort)c.V0);
                ram.WriteU16(c.S1 + 2600, (ushort)c.V1);
                c.RA = 2149384388u;
                polarPlacePartsList_np3(c, m);
                // While +128 & 2047 is nonzero, the frame ends at L32. When it is zero, L29 calls
                // func_801CF7A0_np3 on the entity.
                c.V0 = ram.ReadU16(c.S1 + 128);
                c.V0 = c.V0 & 2047;
                goto L28;
            L13:
                c.S2 = 2149056512u;
                c.S2 = c.S2 + 12248;
                c.V1 = ram.ReadU8(c.S1 + 132);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.S2 = 2149056512u;
                    c.S2 = c.S2 + 12220;
                }
                // Sub-steps 0–7 index a second table of 32-bit values, read at offset 9056 past
                // the base plus sub-step*4. Any sub-step of 8 or more ends the frame without a
                // dispatch.
                c.V1 = ram.ReadU16(c.S1 + 46);
                c.V0 = (uint)(c.V1 < 8L ? 1 : 0);
                if (c.V0 == 0L) {
                    c.V0 = c.V1 << 2;
                    goto L32;
                }
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = ram.ReadU32(c.At + 9056);
                // As with the first table, a value that matches no case here goes to
                // Dispatcher.Call, and the method returns right after that call.
                switch (c.V0)
                {
                    case 2149384476u: goto L14;
                    case 2149384616u: goto L15;
                    case 2149384744u: goto L17;
                    case 2149384768u: goto L18;
                    case 2149384880u: goto L19;
                    case 2149384900u: goto L20;
                    case 2149385120u: goto L21;
                    case 2149385156u: goto L25;
                    case 2149386100u: goto L36;
                    case 2149386144u: goto L37;
                    case 2149386232u: goto L38;
                    case 2149386272u: goto L39;
                    case 2149386460u: goto L41;
                    case 2149386724u: goto L43;
                    case 2149387796u: goto L44;
                    case 2149387836u: goto L45;
                    case 2149387900u: goto L46;
                    case 2149388192u: goto L47;
                    default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                }
            // Sub-step 0 runs the 13152 chain and waits for +176 and +180 to both be zero. It then
            // plays sound 1856, sets the counter at +128 to 16 and clears slot 15's +166 (+2986).
            L14:
                c.A0 = c.S2;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 13152;
                c.A2 = 0u;
                c.RA = 2149384496u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149384504u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149384512u;
                func_801CE2CC_np3(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 12188;
                c.RA = 2149384528u;
                polarPlacePartsList_np3(c, m);
                c.V0 = ram.ReadU16(c.S1 + 176);
                if (c.V0 != 0L) goto L32;
                c.V0 = ram.ReadU16(c.S1 + 180);
                if (c.V0 != 0L) goto L32;
                c.A0 = 1856u;
                c.RA = 2149384568u;
                PlaySfxPositional_np3(c, m);
                c.V1 = ram.ReadU8(c.S1 + 140);
                c.V0 = 16u;
                ram.WriteU16(c.S1 + 128, (ushort)c.V0);
                ram.WriteU16(c.S1 + 2986, (ushort)0);
                // The byte at +140 chooses the next sub-step: 1 when it is nonzero, and 2 when it
                // is zero. A zero value therefore skips the slot 15 swing.
                if (c.V1 == 0L)
                {
                    ram.WriteU16(c.S1 + 128, (ushort)c.V0);
                }
                else
                {
                    ram.WriteU16(c.S1 + 128, (ushort)c.V0);
                    c.V0 = 1u;
                    ram.WriteU16(c.S1 + 46, (ushort)c.V0); goto L32;
                }
                c.V0 = 2u;
                ram.WriteU16(c.S1 + 46, (ushort)c.V0);
                goto L32;
            // +2976 and +2986 are slot 15's +156 and +166. While +156 is below -2047, +166 grows
            // by 16; otherwise it drops by 16.
            L15:
                c.V0 = (uint)(short)ram.ReadU16(c.S1 + 2976);
                c.V0 = (uint)((int)c.V0 < -2047 ? 1 : 0);
                if (c.V0 != 0L)
                {
                    c.S0 = c.S1 + 2820;
                }
                else
                {
                    c.S0 = c.S1 + 2820;
                    c.V0 = ram.ReadU16(c.S1 + 2986);
                    c.V0 = c.V0 - 16;
                    goto L16;
                }
                c.V0 = ram.ReadU16(c.S1 + 2986);
                c.V0 = c.V0 + 16;
            L16:
                ram.WriteU16(c.S1 + 2986, (ushort)c.V0);
                // If slot 15's +166 is -32 or above, it is overwritten with -32. A value already
                // below -32 is kept, so from here on +166 is at most -32.
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 166);
                c.V0 = (uint)((int)c.V0 < -31 ? 1 : 0);
                if (c.V0 != 0L)
                {
                    c.V0 = 4294967264u;
                }
                else
                {
                    c.V0 = 4294967264u;
                    ram.WriteU16(c.S0 + 166, (ushort)c.V0);
                }
                c.V0 = ram.ReadU16(c.S0 + 156);
                c.V1 = ram.ReadU16(c.S0 + 166);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 12188;
                // Slot 15's +156 moves by its +166 on each pass, and the parts are placed again.
                // Once +156 is below -4352, it is set to -256 and the sub-step advances. Until
                // then the frame ends at L32.
                c.V0 = c.V0 + c.V1;
                ram.WriteU16(c.S0 + 156, (ushort)c.V0);
                c.RA = 2149384716u;
                polarPlacePartsList_np3(c, m);
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 156);
                c.V0 = (uint)((int)c.V0 < -4352 ? 1 : 0);
                if (c.V0 == 0L)
                {
                    c.V0 = 4294967040u;
                    goto L32;
                }
                c.V0 = 4294967040u;
                ram.WriteU16(c.S0 + 156, (ushort)c.V0); goto L23;
            // Counts +128 down from the 16 set in sub-step 0. Only the low 16 bits are tested,
            // through the shift, so the sub-step advances on the pass where the counter reaches 0.
            L17:
                c.V0 = ram.ReadU16(c.S1 + 128);
                c.V0 = c.V0 - 1;
                ram.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16; goto L22;
            // After the 13176 chain, and once +176 and +180 are both zero, the word at +8 is set
            // to 262144 when +20 is nonzero and to -262144 when it is zero. The sub-step then
            // advances.
            L18:
                c.A0 = c.S2;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 13176;
                c.A2 = 0u;
                c.RA = 2149384788u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149384796u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149384804u;
                func_801CE2CC_np3(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 12188;
                c.RA = 2149384820u;
                polarPlacePartsList_np3(c, m);
                c.V0 = ram.ReadU16(c.S1 + 176);
                if (c.V0 != 0L) goto L32;
                c.V0 = ram.ReadU16(c.S1 + 180);
                if (c.V0 != 0L) goto L32;
                c.V0 = ram.ReadU16(c.S1 + 20);
                if (c.V0 != 0L)
                {
                    c.V0 = 262144u;
                }
                else
                {
                    c.V0 = 262144u;
                    c.V0 = 4294705152u;
                }
                ram.WriteU32(c.S1 + 8, c.V0);
                goto L23;
            // Copies the byte at +140 into slot 15's +140 (+2960) and advances to sub-step 5. It
            // then falls into L20 in the same frame.
            L19:
                c.V0 = ram.ReadU16(c.S1 + 46);
                c.V1 = ram.ReadU8(c.S1 + 140);
                c.V0 = c.V0 + 1;
                ram.WriteU8(c.S1 + 2960, (byte)c.V1);
                ram.WriteU16(c.S1 + 46, (ushort)c.V0);
            L20:
                c.V0 = ram.ReadU8(c.S1 + 140);
                // While +140 is set, the other table pair (12304/12276) is used and slot 15's +168
                // byte is set to 1. Otherwise S2 keeps the second-pair table chosen in L13.
                if (c.V0 != 0L)
                {
                    c.S2 = 2149056512u;
                    c.S2 = c.S2 + 12304;
                    c.V1 = ram.ReadU8(c.S1 + 132);
                    c.V0 = 1u;
                    if (c.V1 == c.V0)
                    {
                        c.S2 = 2149056512u;
                        c.S2 = c.S2 + 12276;
                    }
                    c.V0 = 1u;
                    ram.WriteU8(c.S1 + 2988, (byte)c.V0);
                }
                // The table's halfword at offset 2 names a part, and the word at +8 is added to
                // that part's first word.
                c.V1 = (uint)(short)ram.ReadU16(c.S2 + 2);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S1 + c.V0;
                c.V0 = ram.ReadU32(c.S0);
                c.V1 = ram.ReadU32(c.S1 + 8);
                c.V0 = c.V0 + c.V1;
                ram.WriteU32(c.S0, c.V0);
                // The word at +8 then shrinks by one eighth, rounded toward zero. The bias of 7 is
                // added first for negative values. For example, 262144 becomes 229376 and -9
                // becomes -8, because -9+7 = -2 and -2 >> 3 = -1.
                c.V1 = ram.ReadU32(c.S1 + 8);
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 7;
                }
                c.A0 = c.S2;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 13216;
                c.A2 = 0u;
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.V1 - c.V0;
                ram.WriteU32(c.S1 + 8, c.V0);
                c.RA = 2149385060u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149385068u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149385076u;
                func_801CE2CC_np3(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 12188;
                c.RA = 2149385092u;
                polarPlacePartsList_np3(c, m);
                c.V0 = ram.ReadU16(c.S1 + 176);
                if (c.V0 != 0L) goto L32;
                c.V0 = ram.ReadU16(c.S1 + 180);
                goto L22;
            // Sub-step 6 waits until slot 15's +140 byte (+2960) is zero, then advances. L22 is
            // shared: any nonzero V0 there ends the frame.
            L21:
                c.V0 = ram.ReadU8(c.S1 + 2960);
            L22:
                if (c.V0 != 0L) goto L32;
            // L23 reloads the sub-step, and L24 increments whatever value V0 holds. L11 enters at
            // L24 with the sub-step already loaded.
            L23:
                c.V0 = ram.ReadU16(c.S1 + 46);
            L24:
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.S1 + 46, (ushort)c.V0);
                goto L32;
            // While +140 is set, the table pair 12304/12276 is chosen. When +140 is clear, S2
            // keeps the table chosen in L13.
            L25:
                c.V0 = ram.ReadU8(c.S1 + 140);
                if (c.V0 == 0L)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.S2 = 2149056512u;
                    c.S2 = c.S2 + 12304;
                    c.V1 = ram.ReadU8(c.S1 + 132);
                    if (c.V1 == c.V0)
                    {
                        c.S2 = 2149056512u;
                        c.S2 = c.S2 + 12276;
                    }
                }
                c.A0 = c.S2;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 12440;
                c.A2 = 0u;
                c.RA = 2149385224u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149385232u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149385240u;
                func_801CE2CC_np3(c, m);
                // Slot 15's +156 moves by its +166, and +166 then shrinks by one sixteenth,
                // rounded toward zero (15 is added for negative values). For example, -32 becomes
                // -30.
                c.V0 = ram.ReadU16(c.S1 + 2976);
                c.V1 = ram.ReadU16(c.S1 + 2986);
                c.A1 = (uint)(short)ram.ReadU16(c.S1 + 2986);
                c.V0 = c.V0 + c.V1;
                c.V1 = c.A1;
                if ((int)c.A1 >= 0)
                {
                    ram.WriteU16(c.S1 + 2976, (ushort)c.V0);
                }
                else
                {
                    ram.WriteU16(c.S1 + 2976, (ushort)c.V0);
                    c.A1 = c.A1 + 15;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 12188;
                c.V0 = (uint)((int)c.A1 >> 4);
                c.V0 = c.V1 - c.V0;
                ram.WriteU16(c.S1 + 2986, (ushort)c.V0);
                c.RA = 2149385296u;
                polarPlacePartsList_np3(c, m);
                c.V0 = ram.ReadU16(c.S1 + 176);
                if (c.V0 != 0L) goto L32;
                c.V0 = ram.ReadU16(c.S1 + 180);
                if (c.V0 != 0L) goto L32;
                // Once +176 and +180 are both zero, SetStep_np3 is called with 5. The sub-step
                // dispatch is not used again until something sets the state index back.
                c.A0 = 5u;
                c.RA = 2149385336u;
                SetStep_np3(c, m); goto L32;
            // Runs the 12888 chain with the first table pair. Only when +180 is zero does it flip
            // +20 and call func_801CF7A0_np3 on the entity. The A0 set in the nonzero branch has
            // no later use.
            L26:
                c.S2 = 2149056512u;
                c.S2 = c.S2 + 12356;
                c.V1 = ram.ReadU8(c.S1 + 132);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.S2 = 2149056512u;
                    c.S2 = c.S2 + 12332;
                }
                c.A0 = c.S2;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 12888;
                c.A2 = 0u;
                c.RA = 2149385396u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149385404u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149385412u;
                func_801CE2CC_np3(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 12188;
                c.RA = 2149385428u;
                polarPlacePartsList_np3(c, m);
                c.V0 = ram.ReadU16(c.S1 + 180);
                if (c.V0 != 0L)
                {
                    c.A0 = c.S1; goto L32;
                }
                c.A0 = c.S1;
                c.V0 = ram.ReadU16(c.S1 + 20);
                c.V0 = c.V0 ^ 1;
                ram.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.RA = 2149385464u;
                func_801CF7A0_np3(c, m); goto L32;
            // On the first pass it plays sound 1857 once and moves +46 to 1. It then runs the
            // 13260 chain every frame until +176 and +180 are both zero, and L29 calls
            // func_801CF7A0_np3.
            L27:
                c.V0 = ram.ReadU16(c.S1 + 46);
                if (c.V0 == 0L)
                {
                    c.A0 = 1857u;
                    c.RA = 2149385496u;
                    PlaySfxPositional_np3(c, m);
                    c.V0 = ram.ReadU16(c.S1 + 46);
                    c.V0 = c.V0 + 1;
                    ram.WriteU16(c.S1 + 46, (ushort)c.V0);
                }
                c.S2 = 2149056512u;
                c.S2 = c.S2 + 12248;
                c.V1 = ram.ReadU8(c.S1 + 132);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.S2 = 2149056512u;
                    c.S2 = c.S2 + 12220;
                }
                c.A0 = c.S2;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 13260;
                c.A2 = 0u;
                c.RA = 2149385564u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149385572u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S2;
                c.RA = 2149385580u;
                func_801CE2CC_np3(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 12188;
                c.RA = 2149385596u;
                polarPlacePartsList_np3(c, m);
                c.V0 = ram.ReadU16(c.S1 + 176);
                if (c.V0 != 0L) goto L32;
                c.V0 = ram.ReadU16(c.S1 + 180);
            L28:
                if (c.V0 != 0L) goto L32;
            L29:
                c.A0 = c.S1;
                c.RA = 2149385636u;
                func_801CF7A0_np3(c, m); goto L32;
            // Sub-step 0 prepares the fall, and sub-step 1 continues it at L31. Any other sub-step
            // ends the frame at L32.
            L30:
                c.V1 = ram.ReadU16(c.S1 + 46);
                if (c.V1 == 0L)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    if (c.V1 != c.V0) goto L32; goto L31;
                }
                // Walks the zero-terminated list of signed halfword part indices at offset 12188.
                // Each listed part gets state 24 at +44, and its +46 and +60 are cleared. A list
                // whose first entry is zero changes no part.
                c.S2 = 2149056512u;
                c.S2 = c.S2 + 12188;
                c.V0 = (uint)(short)ram.ReadU16(c.S2);
                c.V1 = ram.ReadU16(c.S2);
                if (c.V0 == 0L)
                {
                    c.A0 = 24u;
                }
                else
                {
                    c.A0 = 24u;
                    c.V0 = c.V1 << 16;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 4;
                        c.V1 = c.V1 - c.V0;
                        c.V1 = c.V1 << 2;
                        c.S0 = c.S1 + c.V1;
                        c.S2 = c.S2 + 2;
                        ram.WriteU16(c.S0 + 44, (ushort)c.A0);
                        ram.WriteU16(c.S0 + 46, (ushort)0);
                        ram.WriteU16(c.S0 + 60, (ushort)0);
                        c.V0 = (uint)(short)ram.ReadU16(c.S2);
                        c.V1 = ram.ReadU16(c.S2);
                        if (c.V0 == 0L) break;
                        c.V0 = c.V1 << 16;
                    }
                    c.V0 = c.V1 << 16;
                }
                c.A0 = ram.ReadU16(c.S1 + 46);
                // The entity's own +12 is set to -131072, +60 is cleared, and the top bit of the
                // word at +52 is set. The sub-step then moves to 1 so that the next frame goes
                // straight to L31.
                c.V0 = 4294836224u;
                ram.WriteU32(c.S1 + 12, c.V0);
                c.V0 = ram.ReadU32(c.S1 + 52);
                c.V1 = 2147483648u;
                ram.WriteU16(c.S1 + 60, (ushort)0);
                c.A0 = c.A0 + 1;
                c.V0 = c.V0 | c.V1;
                ram.WriteU32(c.S1 + 52, c.V0);
                ram.WriteU16(c.S1 + 46, (ushort)c.A0);
            // After MoveEntity_np3, the word at +12 grows by 12288 on each pass. Sound is
            // considered only when the global word read here has its low three bits clear, which
            // is one value in eight. This path returns through L35 and skips the part sync at L32.
            L31:
                c.RA = 2149385812u;
                MoveEntity_np3(c, m);
                c.V0 = ram.ReadU32(c.S1 + 12);
                c.V1 = 2147745792u;
                c.V1 = ram.ReadU32(c.V1 - 13928);
                c.V0 = c.V0 + 12288;
                c.V1 = c.V1 & 7;
                if (c.V1 != 0L)
                {
                    ram.WriteU32(c.S1 + 12, c.V0); goto L35;
                }
                ram.WriteU32(c.S1 + 12, c.V0);
                c.RA = 2149385848u;
                // The low bit of the V0 from the dispatch routine chooses sound 1627 when it is
                // set and 1623 when it is clear.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172u);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0L)
                {
                    c.A0 = 1627u;
                    c.RA = 2149385868u;
                    PlaySfxPositional_np3(c, m); goto L35;
                }
                c.A0 = 1623u;
                c.RA = 2149385884u;
                PlaySfxPositional_np3(c, m); goto L35;
            }
        // The shared tail walks the same part list as L30. Each listed part gets the entity's +20
        // value, and its +168 byte is cleared.
        L32:
            c.S2 = 2149056512u;
            c.S2 = c.S2 + 12188;
            goto L34;
        L33:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.S1 + c.V0;
            c.V0 = ram.ReadU16(c.S1 + 20);
            c.S2 = c.S2 + 2;
            ram.WriteU8(c.S0 + 168, (byte)0);
            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
        L34:
            c.V0 = (uint)(short)ram.ReadU16(c.S2);
            c.V1 = ram.ReadU16(c.S2);
            if (c.V0 != 0L) goto L33;
            // Stores +176 and +180, zero-extended to 32 bits, in two fixed global words. This runs
            // on every path that reaches L32, including states 25 and above.
            c.V0 = ram.ReadU16(c.S1 + 176);
            c.At = 2147942400u;
            ram.WriteU32(c.At - 15480, c.V0);
            c.V0 = ram.ReadU16(c.S1 + 180);
            c.At = 2147942400u;
            ram.WriteU32(c.At - 15472, c.V0);
        // Restores RA and S0–S4 from the offsets written at entry and releases the 136-byte frame.
        // S1 gets back the caller's value and no longer holds the entity base.
        L35:
            c.RA = ram.ReadU32(c.SP + 132);
            c.S4 = ram.ReadU32(c.SP + 128);
            c.S3 = ram.ReadU32(c.SP + 124);
            c.S2 = ram.ReadU32(c.SP + 120);
            c.S1 = ram.ReadU32(c.SP + 116);
            c.S0 = ram.ReadU32(c.SP + 112);
            c.SP = c.SP + 136;
            return;
        // This block and those up to L43 use S2 as the entity base. InitializeEntity_np3 receives
        // a fixed base plus 2992, both bytes at +70 and +71 are set to 8, and bit 2 of the byte at
        // +25 is set.
        L36:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2992;
            c.RA = 2149386116u;
            InitializeEntity_np3(c, m);
            c.V0 = ram.ReadU8(c.S2 + 25);
            c.V1 = 8u;
            ram.WriteU8(c.S2 + 70, (byte)c.V1);
            ram.WriteU8(c.S2 + 71, (byte)c.V1);
            c.V0 = c.V0 | 4;
            ram.WriteU8(c.S2 + 25, (byte)c.V0); goto L43;
        // Copies +156 into +30 and uses it as an angle. +16 gets the rsin result shifted right by
        // 8. +18 gets minus the rcos result times 16, shifted right by 12. When the byte at +140
        // is nonzero, +44 advances.
        L37:
            c.V0 = ram.ReadU16(c.S2 + 156);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            ram.WriteU16(c.S2 + 30, (ushort)c.V0);
            c.RA = 2149386172u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 >> 8;
            ram.WriteU16(c.S2 + 16, (ushort)c.V0);
            c.RA = 2149386188u;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 4;
            c.V0 = 0u - c.V0;
            c.V1 = ram.ReadU8(c.S2 + 140);
            c.V0 = (uint)((int)c.V0 >> 12);
            if (c.V1 == 0L)
            {
                ram.WriteU16(c.S2 + 18, (ushort)c.V0); goto L43;
            }
            ram.WriteU16(c.S2 + 18, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S2 + 44);
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S2 + 44, (ushort)c.V0); goto L43;
        // Sets the word at +8 to 524288 when +20 is nonzero and to -524288 when it is zero. It
        // then advances +44 and falls into L39.
        L38:
            c.V0 = ram.ReadU16(c.S2 + 20);
            if (c.V0 != 0L)
            {
                c.V0 = 524288u;
            }
            else
            {
                c.V0 = 524288u;
                c.V0 = 4294443008u;
            }
            ram.WriteU32(c.S2 + 8, c.V0);
            c.V0 = ram.ReadU16(c.S2 + 44);
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S2 + 44, (ushort)c.V0);
        // On each pass, the angle at +30 drops by 256 and is copied to +156, and +166 is set to
        // -192. +16 and +18 are recomputed from rsin and rcos in the same way as in L37.
        L39:
            c.RA = 2149386280u;
            MoveEntity_np3(c, m);
            c.V1 = ram.ReadU16(c.S2 + 30);
            c.V1 = c.V1 - 256;
            ram.WriteU16(c.S2 + 30, (ushort)c.V1);
            c.S0 = (uint)(short)ram.ReadU16(c.S2 + 30);
            c.V0 = 4294967104u;
            ram.WriteU16(c.S2 + 166, (ushort)c.V0);
            ram.WriteU16(c.S2 + 156, (ushort)c.V1);
            c.A0 = c.S0;
            c.RA = 2149386320u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 >> 8;
            ram.WriteU16(c.S2 + 16, (ushort)c.V0);
            c.RA = 2149386336u;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 4;
            c.V0 = 0u - c.V0;
            c.V1 = ram.ReadU16(c.S2 + 20);
            c.V0 = (uint)((int)c.V0 >> 12);
            // The word at +8 moves 16384 toward the opposite side: down when +20 is nonzero, up
            // when it is zero. Starting at ±524288, it takes 64 passes to reach the other extreme.
            if (c.V1 == 0L)
            {
                ram.WriteU16(c.S2 + 18, (ushort)c.V0);
            }
            else
            {
                ram.WriteU16(c.S2 + 18, (ushort)c.V0);
                c.V0 = ram.ReadU32(c.S2 + 8);
                c.V0 = c.V0 - 16384;
                goto L40;
            }
            c.V0 = ram.ReadU32(c.S2 + 8);
            c.V0 = c.V0 + 16384;
        // Sound 1573 plays only when the global word's low four bits are zero, which is one value
        // in sixteen.
        L40:
            ram.WriteU32(c.S2 + 8, c.V0);
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 15;
            if (c.V0 == 0L)
            {
                c.A0 = 1573u;
                c.RA = 2149386420u;
                PlaySfxPositional_np3(c, m);
            }
            // When the absolute value of +8 equals 524288 again, the +140 byte is cleared and +44
            // goes back to 1. Values passed over between steps of 16384 do not count, because only
            // exact equality is tested.
            c.V0 = ram.ReadU32(c.S2 + 8);
            c.V1 = 524288u;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            if (c.V0 != c.V1)
            {
                c.V0 = 1u; goto L43;
            }
            c.V0 = 1u;
            ram.WriteU8(c.S2 + 140, (byte)0);
            ram.WriteU16(c.S2 + 44, (ushort)c.V0); goto L43;
        // Sub-step 0 sets up a launch, and sub-step 1 continues it at L42. Other sub-steps return
        // through L43 with no change.
        L41:
            c.V1 = ram.ReadU16(c.S2 + 46);
            if (c.V1 == 0L)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0) goto L43; goto L42;
            }
            c.RA = 2149386500u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172u);
            // S1 becomes a magnitude from 16 to 47, taken from the low five bits of the first
            // dispatch result. The second result, times 6 plus 2304 and sign-extended to 16 bits,
            // gives the angle in S0.
            c.S1 = c.V0 & 31;
            c.S1 = c.S1 + 16;
            c.RA = 2149386512u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172u);
            c.S0 = c.V0 << 1;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 1;
            c.S0 = c.S0 + 2304;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149386544u;
            SoTN_main.rcos(c, m);
            { long e = (long)(int)c.S1 * (long)(int)c.V0; c.LO = (uint)e; c.HI = (uint)(e >> 32); }
            // The signed 64-bit product of the magnitude and the rcos result is split into LO and
            // HI, and only LO is used. It is halved toward zero by adding its sign bit before the
            // arithmetic shift; for example, -5 gives -2.
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU32(c.S2 + 8, c.V0);
            c.RA = 2149386576u;
            SoTN_main.rsin(c, m);
            { long e = (long)(int)c.S1 * (long)(int)c.V0; c.LO = (uint)e; c.HI = (uint)(e >> 32); }
            // The word at +12 gets the low 32 bits of the magnitude times the rsin result, without
            // halving.
            c.V0 = c.LO;
            ram.WriteU32(c.S2 + 12, c.V0);
            c.RA = 2149386592u;
            // +128 becomes a countdown from 32 to 63, taken from a third dispatch result. +60 is
            // cleared, the top bit of +52 is set, and the sub-step moves to 1.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172u);
            c.V0 = c.V0 & 31;
            c.A0 = ram.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 32;
            ram.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = ram.ReadU32(c.S2 + 52);
            c.V1 = 2147483648u;
            ram.WriteU16(c.S2 + 60, (ushort)0);
            c.A0 = c.A0 + 1;
            c.V0 = c.V0 | c.V1;
            ram.WriteU32(c.S2 + 52, c.V0);
            ram.WriteU16(c.S2 + 46, (ushort)c.A0); goto L43;
        // Each pass adds 8192 to +12 and adds +166 to the angle at +30 after MoveEntity_np3. It
        // also counts +128 down by one.
        L42:
            c.RA = 2149386648u;
            MoveEntity_np3(c, m);
            c.V0 = ram.ReadU32(c.S2 + 12);
            c.V1 = ram.ReadU16(c.S2 + 30);
            c.A0 = ram.ReadU16(c.S2 + 166);
            c.V0 = c.V0 + 8192;
            ram.WriteU32(c.S2 + 12, c.V0);
            c.V0 = ram.ReadU16(c.S2 + 128);
            c.V1 = c.V1 + c.A0;
            ram.WriteU16(c.S2 + 30, (ushort)c.V1);
            c.V0 = c.V0 - 1;
            ram.WriteU16(c.S2 + 128, (ushort)c.V0);
            // When the low 16 bits of the counter reach zero, +44 and +48 are cleared and the +25
            // byte is reset. +40 is also set to a fixed value.
            c.V0 = c.V0 << 16;
            if (c.V0 == 0L)
            {
                c.V0 = 2149318656u;
                c.V0 = c.V0 - 6296;
                ram.WriteU16(c.S2 + 44, (ushort)0);
                ram.WriteU32(c.S2 + 40, c.V0);
                ram.WriteU16(c.S2 + 48, (ushort)0);
                ram.WriteU8(c.S2 + 25, (byte)0);
            }
        // Restores RA and S0–S2 from a 32-byte frame at SP+16..28, then releases it.
        L43:
            c.RA = ram.ReadU32(c.SP + 28);
            c.S2 = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        // Works on the entity in S2. InitializeEntity_np3 receives a fixed base plus 3004. Then
        // +86 is cleared, the bytes at +70 and +71 are set to 6, and +48 is copied to +20. Control
        // falls into L45.
        L44:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3004;
            c.RA = 2149387812u;
            InitializeEntity_np3(c, m);
            c.V1 = ram.ReadU16(c.S2 + 48);
            c.V0 = 6u;
            ram.WriteU16(c.S2 + 86, (ushort)0);
            ram.WriteU8(c.S2 + 70, (byte)c.V0);
            ram.WriteU8(c.S2 + 71, (byte)c.V0);
            ram.WriteU16(c.S2 + 20, (ushort)c.V1);
        // Same check as L1, with a different constant. On a hit, +20 gets the inverted side bit
        // and +44 advances. Both outcomes continue in func_801D1B2C and then return.
        L45:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 13284;
            c.RA = 2149387852u;
            UnkCollisionFunc3_np3(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0L)
            {
                func_801D1B2C(c, m); return;
            }
            c.RA = 2149387872u;
            GetSideToPlayer_np3(c, m);
            c.V0 = c.V0 & 1;
            c.V1 = ram.ReadU16(c.S2 + 44);
            c.V0 = c.V0 ^ 1;
            ram.WriteU16(c.S2 + 20, (ushort)c.V0);
            c.V1 = c.V1 + 1;
            ram.WriteU16(c.S2 + 44, (ushort)c.V1);
            func_801D1B2C(c, m); return;
        // Builds the part chain in the same way as L2. The differences are the record table at
        // offset 13300, S2 as the base, S1 as the record cursor, and 512 instead of 256 added to
        // each part's +48.
        L46:
            c.S4 = 2149056512u;
            c.S4 = c.S4 + 13300;
            c.V0 = (uint)(short)ram.ReadU16(c.S4);
            c.V1 = ram.ReadU16(c.S4);
            if (c.V0 == 0L)
            {
                c.S3 = c.S2;
            }
            else
            {
                c.S3 = c.S2;
                c.S1 = c.S4 + 8;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.S0 = c.S2 + c.V0;
                    c.A0 = 86;
                    c.A1 = c.S0;
                    c.RA = 2149387972u;
                    CreateEntityFromCurrentEntity_np3(c, m);
                    c.V0 = ram.ReadU16(c.S1 - 4);
                    ram.WriteU16(c.S0 + 158, (ushort)c.V0);
                    c.V1 = (uint)(short)ram.ReadU16(c.S1 - 6);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.S2 + c.V0;
                    ram.WriteU32(c.S0 + 160, c.V0);
                    c.V0 = ram.ReadU16(c.S1 - 2);
                    c.V0 = c.V0 + 512;
                    ram.WriteU16(c.S0 + 48, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.S2 + 36);
                    c.V1 = ram.ReadU16(c.S1);
                    c.S4 = c.S4 + 10;
                    ram.WriteU32(c.S0 + 96, c.S3);
                    c.S3 = c.S0;
                    ram.WriteU32(c.S3 + 92, c.S2);
                    c.V0 = c.V0 + c.V1;
                    ram.WriteU16(c.S3 + 36, (ushort)c.V0);
                    c.V0 = (uint)(short)ram.ReadU16(c.S4);
                    c.V1 = ram.ReadU16(c.S4);
                    if (c.V0 == 0L) break;
                    c.S1 = c.S1 + 10;
                }
                c.S1 = c.S1 + 10;
            }
            // Creates kind 91 in slot 15 and slot 16 (offset 3008). Each gets 12 at +158 and 19 at
            // +48. Slot 15 links to slot 5 and uses +36 plus 3; slot 16 links to slot 8 (offset
            // 1504) and uses +36 minus 4.
            c.A0 = 91;
            c.A1 = c.S2 + 2820;
            ram.WriteU32(c.S2 + 96, c.S3);
            ram.WriteU32(c.S2 + 92, 0u);
            c.RA = 2149388104u;
            CreateEntityFromCurrentEntity_np3(c, m);
            c.A0 = 91;
            c.A1 = c.S2 + 3008;
            c.S1 = 12;
            c.V0 = c.S2 + 940;
            ram.WriteU32(c.S2 + 2980, c.V0);
            c.V0 = ram.ReadU16(c.S2 + 36);
            c.S0 = 19;
            ram.WriteU16(c.S2 + 2978, (ushort)c.S1);
            ram.WriteU16(c.S2 + 2868, (ushort)c.S0);
            c.V0 = c.V0 + 3;
            ram.WriteU16(c.S2 + 2856, (ushort)c.V0);
            c.RA = 2149388152u;
            CreateEntityFromCurrentEntity_np3(c, m);
            c.V1 = ram.ReadU16(c.S2 + 44);
            c.V0 = c.S2 + 1504;
            ram.WriteU32(c.S2 + 3168, c.V0);
            c.V0 = ram.ReadU16(c.S2 + 36);
            ram.WriteU16(c.S2 + 3166, (ushort)c.S1);
            ram.WriteU16(c.S2 + 3056, (ushort)c.S0);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 - 4;
            ram.WriteU16(c.S2 + 3044, (ushort)c.V0);
            ram.WriteU16(c.S2 + 44, (ushort)c.V1);
        // Calls the dispatch routine, then func_801CE1E8_np3 with 5. It then runs a chain on the
        // table pair 13616/13640 chosen by +132, using func_801D0A00_np3 and a second dispatch
        // routine, and places the part list at offset 13460.
        L47:
            c.RA = 2149388200u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149376552u);
            c.A0 = 5u;
            c.RA = 2149388208u;
            func_801CE1E8_np3(c, m);
            c.S1 = 2149056512u;
            c.S1 = c.S1 + 13640;
            c.V1 = ram.ReadU8(c.S2 + 132);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.S1 = 2149056512u;
                c.S1 = c.S1 + 13616;
            }
            c.A0 = c.S1;
            c.A1 = 2149056512u;
            c.A1 = c.A1 + 13824;
            c.A2 = 0u;
            c.RA = 2149388260u;
            func_801CDF1C_np3(c, m);
            c.A0 = c.S1;
            c.RA = 2149388268u;
            func_801CDE10_np3(c, m);
            c.A0 = c.S1;
            c.RA = 2149388276u;
            func_801D0A00_np3(c, m);
            c.RA = 2149388284u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149387072u);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 13460;
            c.RA = 2149388300u;
            polarPlacePartsList_np3(c, m);
            // Uses the same threshold and slot lookup as L4. Each early exit continues in
            // func_801D1B2C and returns.
            c.V0 = ram.ReadU16(c.S2 + 176);
            c.V0 = (uint)(c.V0 < 2L ? 1 : 0);
            if (c.V0 != 0L) {
                c.V0 = 9u;
                func_801D1B2C(c, m); return;
            }
            c.V0 = 9u;
            ram.WriteU32(c.SP + 40, c.V0);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 6);
            c.A1 = c.SP + 16;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.S2 + c.V0;
            c.A0 = c.S0;
            c.RA = 2149388364u;
            func_801CE04C_np3(c, m);
            c.V0 = ram.ReadU16(c.S0 + 136);
            if (c.V0 == 0L) {
                func_801D1B2C(c, m); return;
            }
            c.V0 = ram.ReadU16(c.S0 + 6);
            c.V1 = ram.ReadU16(c.SP + 40);
            c.V0 = c.V0 + c.V1;
            ram.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V0 = ram.ReadU8(c.S2 + 132);
            c.V0 = c.V0 ^ 1;
            ram.WriteU8(c.S2 + 132, (byte)c.V0);
            c.RA = 2149388420u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149376552u);
            // The entity's +136 stores the result of func_801CE120_np3, which is called with the
            // uninverted +20. func_801D0B78_np3 then decides the next step: a zero result
            // continues in func_801D1B2C, and any other result continues in func_801D1878.
            c.A1 = ram.ReadU16(c.S2 + 20);
            c.A0 = c.S0;
            c.RA = 2149388432u;
            func_801CE120_np3(c, m);
            c.A0 = c.S0;
            ram.WriteU16(c.S2 + 136, (ushort)c.V0);
            c.RA = 2149388444u;
            func_801D0B78_np3(c, m);
            if (c.V0 == 0L) {
                func_801D1B2C(c, m); return;
            }
            func_801D1878(c, m);
        }
    }
}
