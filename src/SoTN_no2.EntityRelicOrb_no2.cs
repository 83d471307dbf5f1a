/*
 * Runs one update of an entity whose address arrives in A0, acting on the emulated registers in c
 * and the memory in m. The step halfword at offset 44 picks a handler from a table of code
 * addresses. The orb steps reserve a slot and a chain of 52-byte drawing records, make the entity
 * oscillate and move, and on collection render a name into an off-screen buffer, reshape and
 * scroll a banner, then destroy the entity. A second set of steps works on the entity held in S0:
 * it builds a text box from a byte stream, draws its text, grows it open over eight calls and
 * removes it after a countdown. Sparkle code keeps spawning small quads from free records in the
 * same chain and fades each one out over 17 updates. State carried between calls lives in entity
 * fields, the record chain (linked through each record's first word) and a shared slot array, and
 * later steps read fields that earlier steps wrote.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;


namespace Recompiled
{
    public static partial class SoTN_no2
    {
        /// <summary>
        /// Takes the entity address in c.A0 and keeps it in S1 on the orb paths. The text-box paths
        /// use the entity address in S0. Every exit except the unknown-handler dispatch restores
        /// saved registers and drops the 80-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityRelicOrb_no2(CpuContext c, IMemory m)
        {
            // Memory is used through PSMemory, so m must be that type or the cast throws.
            var ram = (PSMemory)m;
            // Opens an 80-byte frame whose slots 48..72 hold S0 to S5 and RA. Offsets 16..40 are
            // scratch: three stack arguments, a rectangle and a text cursor.
            c.SP = unchecked(c.SP - 80u);
            ram.WriteU32(unchecked(c.SP + 52u), c.S1);
            // S1 stays the entity pointer for the whole orb path. Every field offset below is
            // relative to it.
            c.S1 = c.A0;
            ram.WriteU32(unchecked(c.SP + 72u), c.RA);
            ram.WriteU32(unchecked(c.SP + 68u), c.S5);
            ram.WriteU32(unchecked(c.SP + 64u), c.S4);
            ram.WriteU32(unchecked(c.SP + 60u), c.S3);
            ram.WriteU32(unchecked(c.SP + 56u), c.S2);
            ram.WriteU32(unchecked(c.SP + 48u), c.S0);
            // The halfword at +48 keeps its low 15 bits in S4 as an index into several tables. The
            // halfword at +44 is the step counter.
            c.V0 = ram.ReadU16(unchecked(c.S1 + 48u));
            c.V1 = ram.ReadU16(unchecked(c.S1 + 44u));
            // Step 0 goes straight to dispatch. Other steps need the range checks below.
            if (c.V1 == 0u) {
                c.S4 = unchecked(c.V0 & 32767u);
            } else {
                c.S4 = unchecked(c.V0 & 32767u);
                c.V0 = unchecked((uint)(c.V1 < 5u ? 1 : 0));
                // Steps 5 to 9 skip the override and go directly to the under-10 test at
                // CheckStep.
                if (c.V0 == 0u) {
                    c.V0 = unchecked((uint)(c.V1 < 10u ? 1 : 0));
                    goto L_no2_CheckStep;
                }
                c.V0 = unchecked((uint)(c.V1 < 10u ? 1 : 0));
                // For steps 1 to 4, a nonzero byte at +72 forces the step to 5. The step is then
                // reloaded so dispatch uses the new value.
                c.V0 = ram.ReadU8(unchecked(c.S1 + 72u));
                if (c.V0 == 0u) {
                    c.V0 = 5u;
                } else {
                    c.V0 = 5u;
                    ram.WriteU16(unchecked(c.S1 + 44u), unchecked((ushort)c.V0));
                    c.V1 = ram.ReadU16(unchecked(c.S1 + 44u));
                }
            }
            // Only steps 0..9 have table entries. Any step of 10 or more skips dispatch and runs
            // only the animation tail.
            c.V0 = unchecked((uint)(c.V1 < 10u ? 1 : 0));
        L_no2_CheckStep:
            if (c.V0 == 0u) {
                c.V0 = unchecked(c.V1 << 2);
                goto L_no2_Animate;
            }
            // Each table entry is 4 bytes, so step 3 reads the word 12 bytes past the table start.
            c.V0 = unchecked(c.V1 << 2);
            c.At = unchecked(2149253120u);
            c.At = unchecked(c.At + c.V0);
            c.V0 = ram.ReadU32(unchecked(c.At + 12172u));
            // The loaded code address is compared against the handler addresses known here. Each
            // match jumps to the matching block, and a nested range test cuts down the number of
            // comparisons.
            uint EntityRelicOrb_no2_switch_jump_tbl_value_00 = unchecked(c.V0);
            if (EntityRelicOrb_no2_switch_jump_tbl_value_00 <= 2149314020u) {
                if (EntityRelicOrb_no2_switch_jump_tbl_value_00 <= 2149313196u) {
                    if (EntityRelicOrb_no2_switch_jump_tbl_value_00 == 2149312636u) {
                        goto L_no2_Spawn;
                    }
                    if (EntityRelicOrb_no2_switch_jump_tbl_value_00 == 2149313100u) {
                        goto L_no2_Float;
                    }
                    if (EntityRelicOrb_no2_switch_jump_tbl_value_00 == 2149313196u) {
                        goto L_no2_Collected;
                    }
                    goto L_no2_Dispatch;
                } else {
                    if (EntityRelicOrb_no2_switch_jump_tbl_value_00 == 2149313644u) {
                        goto L_no2_RenderName;
                    }
                    if (EntityRelicOrb_no2_switch_jump_tbl_value_00 == 2149313844u) {
                        goto L_no2_Shrink;
                    }
                    if (EntityRelicOrb_no2_switch_jump_tbl_value_00 == 2149314020u) {
                        goto L_no2_Expand;
                    }
                    goto L_no2_Dispatch;
                }
            } else if (EntityRelicOrb_no2_switch_jump_tbl_value_00 <= 2149315640u) {
                if (EntityRelicOrb_no2_switch_jump_tbl_value_00 == 2149314396u) {
                    goto L_no2_Scroll;
                }
                if (EntityRelicOrb_no2_switch_jump_tbl_value_00 == 2149314748u) {
                    goto L_no2_Animate;
                }
                if (EntityRelicOrb_no2_switch_jump_tbl_value_00 == 2149315640u) {
                    goto L_no2_TextInit;
                }
                goto L_no2_Dispatch;
            } else if (EntityRelicOrb_no2_switch_jump_tbl_value_00 <= 2149316344u) {
                if (EntityRelicOrb_no2_switch_jump_tbl_value_00 == 2149315868u) {
                    goto L_no2_TextPrims;
                }
                if (EntityRelicOrb_no2_switch_jump_tbl_value_00 == 2149316344u) {
                    goto L_no2_TextRender;
                }
                goto L_no2_Dispatch;
            } else {
                if (EntityRelicOrb_no2_switch_jump_tbl_value_00 == 2149316560u) {
                    goto L_no2_TextOpen;
                }
                if (EntityRelicOrb_no2_switch_jump_tbl_value_00 == 2149316820u) {
                    goto L_no2_TextClose;
                }
                goto L_no2_Dispatch;
            }
        // A table entry with no local block is called through the dispatcher, and the method
        // returns without its own epilogue.
        L_no2_Dispatch:
            Dispatcher.Call(c, m, c.V0);
            return;
        // Spawn: the byte at the S4-th position of a byte table has bit 0 tested. If it is set,
        // the entity is destroyed at once.
        L_no2_Spawn:
            c.V0 = unchecked(c.S4 & 65535u);
            c.At = unchecked(2148073472u);
            c.At = unchecked(c.At + c.V0);
            c.V0 = ram.ReadU8(unchecked(c.At + 31076u));
            c.V0 = unchecked(c.V0 & 1u);
            if (c.V0 != 0u) goto L_no2_Destroy;
            c.A0 = unchecked(2149056512u);
            c.A0 = unchecked(c.A0 + 2092u);
            // S0 becomes the slot index for the scan that follows InitializeEntity_no2.
            c.S0 = 0u;
            c.RA = unchecked(2149312684u);
            InitializeEntity_no2(c, m);
            // S5 points to an array of halfword slots. A zero entry is free, and the scan stops at
            // the first one below index 31.
            c.S5 = unchecked(2149384192u);
            c.S5 = unchecked(c.S5 - 644u);
            c.V0 = unchecked(c.S0 << 16);
            while (true) {
                Interrupts.Poll(c, m);
                // Shifting left 16 and then arithmetically right 15 gives the slot index times
                // two, sign-extended to 16 bits, as the byte offset into the slot array.
                c.V0 = unchecked((uint)((int)c.V0 >> 15));
                c.V0 = unchecked(c.V0 + c.S5);
                c.V0 = ram.ReadU16(c.V0);
                if (c.V0 == 0u) {
                    c.V0 = unchecked(c.S0 + 1u);
                    goto L_no2_SlotFound;
                }
                c.V0 = unchecked(c.S0 + 1u);
                c.S0 = c.V0;
                c.V0 = unchecked(c.V0 << 16);
                c.V0 = unchecked((uint)((int)c.V0 >> 16));
                // After each non-free entry the index is bumped. Reaching 31 ends the scan with no
                // free slot, and S0 is left at 31.
                c.V0 = unchecked((uint)((int)c.V0 < 31 ? 1 : 0));
                if (c.V0 == 0u) {
                    break;
                }
                c.V0 = unchecked(c.S0 << 16);
            }
            c.V0 = unchecked(c.S0 << 16);
        L_no2_SlotFound:
            c.V0 = unchecked(c.S0 << 16);
            // S3 holds the signed slot index. At 31 or more, no slot was free, and the step is
            // reset to 0 so the next call tries again.
            c.S3 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = unchecked((uint)((int)c.S3 < 31 ? 1 : 0));
            if (c.V0 == 0u) {
                c.A0 = 4u;
            } else {
                c.A0 = 4u;
                // Calls a routine, read through a pointer, with 4 in A0 and 7 in A1. Its 16-bit
                // result is the index of the first drawing record, and -1 means failure.
                c.V0 = unchecked(2147745792u);
                c.V0 = ram.ReadU32(unchecked(c.V0 - 14408u));
                c.A1 = 7u;
                c.RA = unchecked(2149312784u);
                Dispatcher.Call(c, m, c.V0);
                c.V0 = unchecked(c.V0 << 16);
                c.S2 = unchecked((uint)((int)c.V0 >> 16));
                c.V0 = unchecked(uint.MaxValue);
                // On failure the step returns to 0 and the entity retries on a later update. The
                // slot is not yet marked.
                if (c.S2 != c.V0) {
                    c.V1 = unchecked(8388608u);
                    goto L_no2_SetupPrims;
                }
                c.V1 = unchecked(8388608u);
            }
            ram.WriteU16(unchecked(c.S1 + 44u), 0);
            goto L_no2_Return;
        L_no2_SetupPrims:
            c.V0 = ram.ReadU32(unchecked(c.S1 + 52u));
            ram.WriteU32(unchecked(c.S1 + 100u), c.S2);
            ram.WriteU16(unchecked(c.S1 + 140u), unchecked((ushort)c.S0));
            c.V0 = unchecked(c.V0 | c.V1);
            ram.WriteU32(unchecked(c.S1 + 52u), c.V0);
            // Marks the chosen slot busy by writing 16 into the slot array. The Float step keeps
            // writing 16 there on every update.
            c.V0 = unchecked(c.S3 << 1);
            c.V0 = unchecked(c.V0 + c.S5);
            c.V1 = 16u;
            ram.WriteU16(c.V0, unchecked((ushort)c.V1));
            c.V1 = unchecked(2147745792u);
            // Entries in this table are 16 bytes each, indexed by S4. The halfwords at +8 and +10
            // of the entry are passed with the slot index in A2 to a routine read through a
            // pointer.
            c.V1 = ram.ReadU32(unchecked(c.V1 - 14256u));
            c.V0 = unchecked(c.S4 << 4);
            c.V0 = unchecked(c.V0 + c.V1);
            c.A0 = ram.ReadU16(unchecked(c.V0 + 8u));
            c.A1 = ram.ReadU16(unchecked(c.V0 + 10u));
            c.V0 = unchecked(2147745792u);
            c.V0 = ram.ReadU32(unchecked(c.V0 - 14292u));
            c.A2 = c.S3;
            c.RA = unchecked(2149312892u);
            Dispatcher.Call(c, m, c.V0);
            // S2*52 is built as ((S2*3)*4 + S2)*4. For example, index 5 gives 15, 60, 65 and then
            // 260 bytes into the record array.
            c.V0 = unchecked(c.S2 << 1);
            c.V0 = unchecked(c.V0 + c.S2);
            c.V0 = unchecked(c.V0 << 2);
            c.V0 = unchecked(c.V0 + c.S2);
            c.V0 = unchecked(c.V0 << 2);
            c.V1 = unchecked(2148007936u);
            c.V1 = unchecked(c.V1 + 28652u);
            c.A2 = unchecked(c.V0 + c.V1);
            if (c.A2 == 0u) {
                c.A3 = 0u;
            } else {
                c.A3 = 0u;
                // The slot index picks a 16-unit cell in a grid. The low 3 bits choose the column
                // and bits 3 and 4 the row. Slot 10 gives column 2 (0x20) and row 1 (16), so the
                // byte pairs become 33/47 and 145/159.
                c.T3 = 8u;
                c.T2 = 26u;
                c.T1 = unchecked(c.S0 + 464u);
                c.V1 = c.S0;
                c.V0 = unchecked(c.V1 & 7u);
                c.V0 = unchecked(c.V0 << 4);
                c.T0 = unchecked(c.V0 | 1u);
                c.A1 = unchecked(c.V0 | 15u);
                c.V1 = unchecked(c.V1 & 24u);
                c.V1 = unchecked(c.V1 << 1);
                c.A0 = unchecked(c.V1 | 129u);
                c.V1 = unchecked(c.V1 | 143u);
                while (true) {
                    Interrupts.Poll(c, m);
                    // Only the first record in the chain gets these cell values, the +14 value
                    // (slot plus 464) and the value 6 at +50. Every later record gets 8 at +50,
                    // which the sparkle code treats as free.
                    if (c.A3 == 0u) {
                        c.V0 = 6u;
                    } else {
                        c.V0 = 6u;
                        ram.WriteU16(unchecked(c.A2 + 50u), unchecked((ushort)c.T3));
                        goto L_no2_PrimTail;
                    }
                    ram.WriteU16(unchecked(c.A2 + 26u), unchecked((ushort)c.T2));
                    ram.WriteU16(unchecked(c.A2 + 14u), unchecked((ushort)c.T1));
                    ram.WriteU8(unchecked(c.A2 + 36u), unchecked((byte)c.T0));
                    ram.WriteU8(unchecked(c.A2 + 12u), unchecked((byte)c.T0));
                    ram.WriteU8(unchecked(c.A2 + 48u), unchecked((byte)c.A1));
                    ram.WriteU8(unchecked(c.A2 + 24u), unchecked((byte)c.A1));
                    ram.WriteU8(unchecked(c.A2 + 25u), unchecked((byte)c.A0));
                    ram.WriteU8(unchecked(c.A2 + 13u), unchecked((byte)c.A0));
                    ram.WriteU8(unchecked(c.A2 + 49u), unchecked((byte)c.V1));
                    ram.WriteU8(unchecked(c.A2 + 37u), unchecked((byte)c.V1));
                    ram.WriteU16(unchecked(c.A2 + 50u), unchecked((ushort)c.V0));
                L_no2_PrimTail:
                    c.V0 = 126u;
                    // Every record in the chain, the first included, gets 126 at +38.
                    ram.WriteU16(unchecked(c.A2 + 38u), unchecked((ushort)c.V0));
                    // The first word of each record links to the next one. A zero link ends the
                    // chain.
                    c.A2 = ram.ReadU32(c.A2);
                    if (c.A2 == 0u) {
                        break;
                    }
                    c.A3 = unchecked(c.A3 + 1u);
                }
                c.A3 = unchecked(c.A3 + 1u);
            }
            // Seeds the entity: 0x8000 at +4, 16384 at +12, a 64-call period counter at +144, and
            // -512 as the per-call change at +148 used by Float.
            c.V0 = unchecked(4294934528u);
            ram.WriteU16(unchecked(c.S1 + 4u), unchecked((ushort)c.V0));
            c.V0 = 16384u;
            ram.WriteU32(unchecked(c.S1 + 12u), c.V0);
            c.V0 = 64u;
            ram.WriteU16(unchecked(c.S1 + 144u), unchecked((ushort)c.V0));
            c.V0 = unchecked(4294966784u);
            ram.WriteU32(unchecked(c.S1 + 148u), c.V0);
            goto L_no2_Animate;
        // Float: adds the signed value at +148 into +12 each call and counts +144 down. When the
        // count hits zero it reloads 64 and negates +148, so +12 moves 64 calls one way and then
        // 64 calls back.
        L_no2_Float:
            c.V0 = ram.ReadU32(unchecked(c.S1 + 12u));
            c.V1 = ram.ReadU16(unchecked(c.S1 + 144u));
            c.A0 = ram.ReadU32(unchecked(c.S1 + 148u));
            c.V1 = unchecked(c.V1 - 1u);
            c.V0 = unchecked(c.V0 + c.A0);
            ram.WriteU16(unchecked(c.S1 + 144u), unchecked((ushort)c.V1));
            c.V1 = unchecked(c.V1 & 65535u);
            // Both branches store the new +12 first. Only the zero-count branch also reloads the
            // counter and flips the sign.
            if (c.V1 != 0u) {
                ram.WriteU32(unchecked(c.S1 + 12u), c.V0);
            } else {
                ram.WriteU32(unchecked(c.S1 + 12u), c.V0);
                c.V0 = ram.ReadU32(unchecked(c.S1 + 148u));
                c.V1 = 64u;
                ram.WriteU16(unchecked(c.S1 + 144u), unchecked((ushort)c.V1));
                c.V0 = unchecked(0u - c.V0);
                ram.WriteU32(unchecked(c.S1 + 148u), c.V0);
            }
            c.RA = unchecked(2149313164u);
            // MoveEntity_no2 runs after +12 is updated, so the new value takes effect this same
            // call.
            MoveEntity_no2(c, m);
            // Re-marks this entity's slot, stored at +140, as busy with 16 on every Float call.
            c.V0 = unchecked((uint)(short)ram.ReadU16(unchecked(c.S1 + 140u)));
            c.V1 = 16u;
            c.V0 = unchecked(c.V0 << 1);
            c.At = unchecked(2149384192u);
            c.At = unchecked(c.At + c.V0);
            ram.WriteU16(unchecked(c.At - 644u), unchecked((ushort)c.V1));
            goto L_no2_Animate;
        // Collected: passes the index and 8192 to a routine read through a pointer, then clears
        // the banner area and sets up three records.
        L_no2_Collected:
            c.S0 = unchecked(c.S4 & 65535u);
            c.A0 = c.S0;
            c.V0 = unchecked(2147745792u);
            c.V0 = ram.ReadU32(unchecked(c.V0 - 14264u));
            c.A1 = 8192u;
            c.RA = unchecked(2149313224u);
            Dispatcher.Call(c, m, c.V0);
            c.V0 = unchecked((uint)(c.S0 < 22u ? 1 : 0));
            // Every path from here reaches ClearText with A0 pointing at the rectangle built at
            // SP+32 and A1 set to 0.
            if (c.V0 != 0u) {
                c.A0 = unchecked(c.SP + 32u);
            } else {
                c.A0 = unchecked(c.SP + 32u);
                c.V0 = unchecked((uint)(c.S0 < 20u ? 1 : 0));
                if (c.V0 == 0u) {
                    c.A1 = 0u;
                    goto L_no2_ClearText;
                }
                c.A1 = 0u;
                c.At = unchecked(2148073472u);
                c.At = unchecked(c.At + c.S0);
                c.V0 = ram.ReadU8(unchecked(c.At + 31076u));
                c.V0 = unchecked(c.V0 ^ 2u);
                c.At = unchecked(2148073472u);
                c.At = unchecked(c.At + c.S0);
                ram.WriteU8(unchecked(c.At + 31076u), unchecked((byte)c.V0));
            }
            c.A1 = 0u;
        L_no2_ClearText:
            c.A2 = 0u;
            c.A3 = 0u;
            // Sets bit 16 of the flags at +52, then builds a rectangle at SP+32 with 0, 256, 64
            // and 16 in its four halfwords for ClearImage. A1 to A3 are zero.
            c.V0 = ram.ReadU32(unchecked(c.S1 + 52u));
            c.V1 = unchecked(65536u);
            c.V0 = unchecked(c.V0 | c.V1);
            ram.WriteU32(unchecked(c.S1 + 52u), c.V0);
            c.V0 = 256u;
            ram.WriteU16(unchecked(c.SP + 34u), unchecked((ushort)c.V0));
            c.V0 = 64u;
            ram.WriteU16(unchecked(c.SP + 36u), unchecked((ushort)c.V0));
            c.V0 = 16u;
            ram.WriteU16(unchecked(c.SP + 32u), 0);
            ram.WriteU16(unchecked(c.SP + 38u), unchecked((ushort)c.V0));
            c.RA = unchecked(2149313340u);
            SoTN_main.ClearImage(c, m);
            c.A3 = 0u;
            c.T0 = 16u;
            c.A0 = 128u;
            // Walks exactly three records from the one at index +100, counting with A3. This loop
            // has no zero-link check.
            c.V1 = ram.ReadU32(unchecked(c.S1 + 100u));
            c.A1 = 167u;
            c.V0 = unchecked(c.V1 << 1);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.V0 << 2);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.V0 << 2);
            c.V1 = unchecked(2148007936u);
            c.V1 = unchecked(c.V1 + 28652u);
            c.A2 = unchecked(c.V0 + c.V1);
            do {
                Interrupts.Poll(c, m);
                // Record 0 gets fixed values: 6 at +7, 160 at +10, 417 at +14, 510 at +38 and 8 at
                // +50. Its byte pairs at +12/+13 and +24/+25 become 0/0 and 240/16.
                if (c.A3 != 0u) {
                    c.V0 = 3u;
                } else {
                    c.V0 = 3u;
                    c.V0 = 6u;
                    ram.WriteU8(unchecked(c.A2 + 7u), unchecked((byte)c.V0));
                    c.V0 = 160u;
                    ram.WriteU16(unchecked(c.A2 + 10u), unchecked((ushort)c.V0));
                    c.V0 = 240u;
                    ram.WriteU8(unchecked(c.A2 + 24u), unchecked((byte)c.V0));
                    c.V0 = 417u;
                    ram.WriteU16(unchecked(c.A2 + 14u), unchecked((ushort)c.V0));
                    c.V0 = 510u;
                    ram.WriteU16(unchecked(c.A2 + 38u), unchecked((ushort)c.V0));
                    c.V0 = 8u;
                    ram.WriteU16(unchecked(c.A2 + 26u), unchecked((ushort)c.T0));
                    ram.WriteU16(unchecked(c.A2 + 8u), unchecked((ushort)c.T0));
                    ram.WriteU8(unchecked(c.A2 + 12u), 0);
                    ram.WriteU8(unchecked(c.A2 + 13u), 0);
                    ram.WriteU8(unchecked(c.A2 + 25u), unchecked((byte)c.T0));
                    goto L_no2_PrimNext;
                }
                // Records 1 and 2 get 3 at +7, and their four vertex groups, spaced 12 bytes
                // apart, all start at 128,167 with the color bytes cleared. They differ only in
                // which color channel is set to 128.
                ram.WriteU8(unchecked(c.A2 + 7u), unchecked((byte)c.V0));
                c.V0 = 1u;
                ram.WriteU16(unchecked(c.A2 + 44u), unchecked((ushort)c.A0));
                ram.WriteU16(unchecked(c.A2 + 32u), unchecked((ushort)c.A0));
                ram.WriteU16(unchecked(c.A2 + 20u), unchecked((ushort)c.A0));
                ram.WriteU16(unchecked(c.A2 + 8u), unchecked((ushort)c.A0));
                ram.WriteU16(unchecked(c.A2 + 46u), unchecked((ushort)c.A1));
                ram.WriteU16(unchecked(c.A2 + 34u), unchecked((ushort)c.A1));
                ram.WriteU16(unchecked(c.A2 + 22u), unchecked((ushort)c.A1));
                ram.WriteU16(unchecked(c.A2 + 10u), unchecked((ushort)c.A1));
                ram.WriteU8(unchecked(c.A2 + 40u), 0);
                ram.WriteU8(unchecked(c.A2 + 28u), 0);
                ram.WriteU8(unchecked(c.A2 + 16u), 0);
                ram.WriteU8(unchecked(c.A2 + 4u), 0);
                ram.WriteU8(unchecked(c.A2 + 41u), 0);
                ram.WriteU8(unchecked(c.A2 + 29u), 0);
                ram.WriteU8(unchecked(c.A2 + 17u), 0);
                ram.WriteU8(unchecked(c.A2 + 5u), 0);
                ram.WriteU8(unchecked(c.A2 + 42u), 0);
                ram.WriteU8(unchecked(c.A2 + 30u), 0);
                ram.WriteU8(unchecked(c.A2 + 18u), 0);
                // Record 1 gets 128 in the third color byte of each vertex group. Record 2 gets
                // 128 in the second.
                if (c.A3 != c.V0) {
                    ram.WriteU8(unchecked(c.A2 + 6u), 0);
                } else {
                    ram.WriteU8(unchecked(c.A2 + 6u), 0);
                    ram.WriteU8(unchecked(c.A2 + 42u), unchecked((byte)c.A0));
                    ram.WriteU8(unchecked(c.A2 + 30u), unchecked((byte)c.A0));
                    ram.WriteU8(unchecked(c.A2 + 18u), unchecked((byte)c.A0));
                    ram.WriteU8(unchecked(c.A2 + 6u), unchecked((byte)c.A0));
                    goto L_no2_GradientDone;
                }
                ram.WriteU8(unchecked(c.A2 + 41u), unchecked((byte)c.A0));
                ram.WriteU8(unchecked(c.A2 + 29u), unchecked((byte)c.A0));
                ram.WriteU8(unchecked(c.A2 + 17u), unchecked((byte)c.A0));
                ram.WriteU8(unchecked(c.A2 + 5u), unchecked((byte)c.A0));
            L_no2_GradientDone:
                c.V0 = 509u;
                ram.WriteU16(unchecked(c.A2 + 38u), unchecked((ushort)c.V0));
                c.V0 = 17u;
            L_no2_PrimNext:
                ram.WriteU16(unchecked(c.A2 + 50u), unchecked((ushort)c.V0));
                c.A2 = ram.ReadU32(c.A2);
                c.A3 = unchecked(c.A3 + 1u);
                c.V0 = unchecked((uint)((int)c.A3 < 3 ? 1 : 0));
            } while (c.V0 != 0u);
            // Collected finishes by advancing the step by one.
            c.V0 = ram.ReadU16(unchecked(c.S1 + 44u));
            c.V0 = unchecked(c.V0 + 1u);
            goto L_no2_StoreStep;
        // RenderName: clears a 3072-byte buffer, draws two strings into it with BlitChar_no2, and
        // uploads it with LoadTPage.
        L_no2_RenderName:
            c.S0 = 0u;
            c.S3 = unchecked(2148007936u);
            c.S3 = unchecked(c.S3 - 4124u);
            c.V0 = c.S3;
            c.A0 = unchecked(2149056512u);
            c.A0 = ram.ReadU32(unchecked(c.A0 + 6428u));
            // The counter runs from 3071 down past zero, so exactly 3072 bytes are zeroed. That is
            // 16 rows of 192 bytes, and 192 is the row stride passed to BlitChar_no2.
            c.A3 = 3071u;
            // SP+40 is the pen position that BlitChar_no2 advances. It is zeroed once and shared
            // by both strings, so the second string continues where the first ended.
            ram.WriteU16(unchecked(c.SP + 40u), 0);
            while (true) {
                Interrupts.Poll(c, m);
                ram.WriteU8(c.V0, 0);
                c.A3 = unchecked(c.A3 - 1u);
                if ((int)c.A3 < 0) {
                    break;
                }
                c.V0 = unchecked(c.V0 + 1u);
            }
            c.V0 = unchecked(c.V0 + 1u);
            ram.WriteU16(unchecked(c.SP + 40u), 0);
            // S2 is the byte offset of this entity's entry in the 16-byte table. Its first word
            // supplies the second string.
            c.S2 = unchecked(c.S4 << 4);
            while (true) {
                Interrupts.Poll(c, m);
                // A zero byte ends a string. S0 marks whether the second string has been started,
                // so the second terminator ends the loop.
                c.V0 = ram.ReadU8(c.A0);
                if (c.V0 != 0u) {
                    c.A1 = unchecked(c.SP + 40u);
                } else {
                    c.A1 = unchecked(c.SP + 40u);
                    if (c.S0 != 0u) {
                        c.S0 = 1u;
                        break;
                    }
                    c.S0 = 1u;
                    // Switches A0 to the string pointer held in the table entry for index S4 and
                    // keeps drawing.
                    c.V0 = unchecked(2147745792u);
                    c.V0 = ram.ReadU32(unchecked(c.V0 - 14256u));
                    c.V0 = unchecked(c.S2 + c.V0);
                    c.A0 = ram.ReadU32(c.V0);
                    continue;
                }
                // BlitChar_no2 gets the text pointer, the pen address, the buffer and the 192-byte
                // stride. It returns the next text pointer in V0.
                c.A2 = c.S3;
                c.A3 = 192u;
                c.RA = unchecked(2149313764u);
                BlitChar_no2(c, m);
                c.A0 = c.V0;
            }
            // Uploads the buffer with A1 to A3 set to zero. The three stack words hold 256, 384
            // and 16.
            c.A0 = c.S3;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = 256u;
            ram.WriteU32(unchecked(c.SP + 16u), c.V0);
            c.V0 = 384u;
            ram.WriteU32(unchecked(c.SP + 20u), c.V0);
            c.V0 = 16u;
            ram.WriteU32(unchecked(c.SP + 24u), c.V0);
            c.RA = unchecked(2149313816u);
            SoTN_main.LoadTPage(c, m);
            // Resets +124 to 0 for the following timed steps, saves the final pen position at +126
            // for Scroll, and advances the step.
            c.V0 = ram.ReadU16(unchecked(c.S1 + 44u));
            ram.WriteU16(unchecked(c.S1 + 124u), 0);
            c.V1 = ram.ReadU16(unchecked(c.SP + 40u));
            c.V0 = unchecked(c.V0 + 1u);
            ram.WriteU16(unchecked(c.S1 + 126u), unchecked((ushort)c.V1));
            ram.WriteU16(unchecked(c.S1 + 44u), unchecked((ushort)c.V0));
            goto L_no2_Animate;
        // Shrink: starts at the record linked from the one at index +100, so the first record is
        // skipped, and adjusts two records.
        L_no2_Shrink:
            c.V1 = ram.ReadU32(unchecked(c.S1 + 100u));
            c.A3 = 0u;
            c.V0 = unchecked(c.V1 << 1);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.V0 << 2);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.V0 << 2);
            c.At = unchecked(2148007936u);
            c.At = unchecked(c.At + c.V0);
            c.A2 = ram.ReadU32(unchecked(c.At + 28652u));
            do {
                Interrupts.Poll(c, m);
                // The first record handled moves +22 by -4, +46 by +2, +32 by -3 and +44 by +3.
                // The second moves +22 by -2, +46 by +4, +8 by -3 and +20 by +3.
                if (c.A3 == 0u) {
                    c.A0 = ram.ReadU16(unchecked(c.A2 + 22u));
                    c.A1 = ram.ReadU16(unchecked(c.A2 + 46u));
                    c.V0 = ram.ReadU16(unchecked(c.A2 + 32u));
                    c.V1 = ram.ReadU16(unchecked(c.A2 + 44u));
                    c.A0 = unchecked(c.A0 - 4u);
                    c.A1 = unchecked(c.A1 + 2u);
                    c.V0 = unchecked(c.V0 - 3u);
                    c.V1 = unchecked(c.V1 + 3u);
                    ram.WriteU16(unchecked(c.A2 + 32u), unchecked((ushort)c.V0));
                    ram.WriteU16(unchecked(c.A2 + 44u), unchecked((ushort)c.V1));
                } else {
                    c.A0 = ram.ReadU16(unchecked(c.A2 + 22u));
                    c.A1 = ram.ReadU16(unchecked(c.A2 + 46u));
                    c.V0 = ram.ReadU16(unchecked(c.A2 + 8u));
                    c.V1 = ram.ReadU16(unchecked(c.A2 + 20u));
                    c.A0 = unchecked(c.A0 - 2u);
                    c.A1 = unchecked(c.A1 + 4u);
                    c.V0 = unchecked(c.V0 - 3u);
                    c.V1 = unchecked(c.V1 + 3u);
                    ram.WriteU16(unchecked(c.A2 + 8u), unchecked((ushort)c.V0));
                    ram.WriteU16(unchecked(c.A2 + 20u), unchecked((ushort)c.V1));
                }
                // The new +22 and +46 values are copied into +10 and +34, so two vertex groups
                // share each value.
                ram.WriteU16(unchecked(c.A2 + 22u), unchecked((ushort)c.A0));
                ram.WriteU16(unchecked(c.A2 + 10u), unchecked((ushort)c.A0));
                ram.WriteU16(unchecked(c.A2 + 46u), unchecked((ushort)c.A1));
                ram.WriteU16(unchecked(c.A2 + 34u), unchecked((ushort)c.A1));
                c.A2 = ram.ReadU32(c.A2);
                c.A3 = unchecked(c.A3 + 1u);
                c.V0 = unchecked((uint)((int)c.A3 < 2 ? 1 : 0));
            } while (c.V0 != 0u);
            goto L_no2_AdvanceTimer;
        // Expand: uses the timer t at +124 (0..7) to pick values from four tables of eight
        // halfwords and from linear ramps, then sets three records after the first.
        L_no2_Expand:
            c.A3 = 0u;
            // A0 becomes t*120 divided by 7, rounded toward zero, by multiplying with this
            // constant and correcting the high word. For t = 3, 360 gives a high word of -155,
            // then (205 >> 2) = 51.
            c.A2 = unchecked(2454257664u);
            c.A1 = ram.ReadU16(unchecked(c.S1 + 124u));
            c.A2 = unchecked(c.A2 | 9363u);
            c.V0 = unchecked(c.A1 + 1u);
            c.V1 = unchecked(c.V0 << 1);
            c.V1 = unchecked(c.V1 + c.V0);
            c.V1 = unchecked(c.V1 << 2);
            c.A0 = unchecked(c.A1 << 4);
            c.A0 = unchecked(c.A0 - c.A1);
            c.A0 = unchecked(c.A0 << 3);
            long expandProduct = (long)(int)c.A0 * (long)(int)c.A2;
            c.LO = unchecked((uint)expandProduct);
            c.HI = unchecked((uint)(expandProduct >> 32));
            c.V0 = 128u;
            // With u = (t+1)*12, T1 is 128-u and T0 is 128+u. At t = 7 these are 32 and 224, the
            // same as A0+104 and 152-A0 when A0 = 120.
            c.T1 = unchecked(c.V0 - c.V1);
            c.T0 = unchecked(c.V1 + 128u);
            c.V1 = ram.ReadU32(unchecked(c.S1 + 100u));
            // A1 becomes t*2, the byte offset of entry t in each halfword table. The tables start
            // 16 bytes apart.
            c.A1 = unchecked(c.A1 << 1);
            c.V0 = unchecked(c.V1 << 1);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.V0 << 2);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.V0 << 2);
            c.At = unchecked(2148007936u);
            c.At = unchecked(c.At + c.V0);
            c.A2 = ram.ReadU32(unchecked(c.At + 28652u));
            c.V0 = c.HI;
            c.V0 = unchecked(c.V0 + c.A0);
            c.V0 = unchecked((uint)((int)c.V0 >> 2));
            c.A0 = unchecked((uint)((int)c.A0 >> 31));
            c.A0 = unchecked(c.V0 - c.A0);
            do {
                Interrupts.Poll(c, m);
                // The first record gets the A0 ramp at +32/+44 and the T values at +20/+8. Later
                // records get the ramp at +8/+20 and the T values at +44/+32. Each adds 167 to its
                // table values and lowers one color byte pair by 16.
                if (c.A3 != 0u) {
                    c.V0 = unchecked(c.A0 + 104u);
                } else {
                    c.V0 = unchecked(c.A0 + 104u);
                    ram.WriteU16(unchecked(c.A2 + 32u), unchecked((ushort)c.V0));
                    c.V0 = 152u;
                    c.V0 = unchecked(c.V0 - c.A0);
                    ram.WriteU16(unchecked(c.A2 + 20u), unchecked((ushort)c.T1));
                    ram.WriteU16(unchecked(c.A2 + 8u), unchecked((ushort)c.T0));
                    ram.WriteU16(unchecked(c.A2 + 44u), unchecked((ushort)c.V0));
                    c.At = unchecked(2149056512u);
                    c.At = unchecked(c.At + c.A1);
                    c.V0 = ram.ReadU16(unchecked(c.At + 6448u));
                    c.V0 = unchecked(c.V0 + 167u);
                    ram.WriteU16(unchecked(c.A2 + 22u), unchecked((ushort)c.V0));
                    ram.WriteU16(unchecked(c.A2 + 10u), unchecked((ushort)c.V0));
                    c.V0 = ram.ReadU8(unchecked(c.A2 + 42u));
                    c.At = unchecked(2149056512u);
                    c.At = unchecked(c.At + c.A1);
                    c.V1 = ram.ReadU16(unchecked(c.At + 6432u));
                    c.V0 = unchecked(c.V0 - 16u);
                    c.V1 = unchecked(c.V1 + 167u);
                    ram.WriteU8(unchecked(c.A2 + 42u), unchecked((byte)c.V0));
                    ram.WriteU8(unchecked(c.A2 + 30u), unchecked((byte)c.V0));
                    goto L_no2_ExpandNext;
                }
                ram.WriteU16(unchecked(c.A2 + 8u), unchecked((ushort)c.V0));
                c.V0 = 152u;
                c.V0 = unchecked(c.V0 - c.A0);
                ram.WriteU16(unchecked(c.A2 + 20u), unchecked((ushort)c.V0));
                ram.WriteU16(unchecked(c.A2 + 44u), unchecked((ushort)c.T1));
                ram.WriteU16(unchecked(c.A2 + 32u), unchecked((ushort)c.T0));
                c.At = unchecked(2149056512u);
                c.At = unchecked(c.At + c.A1);
                c.V0 = ram.ReadU16(unchecked(c.At + 6464u));
                c.V0 = unchecked(c.V0 + 167u);
                ram.WriteU16(unchecked(c.A2 + 22u), unchecked((ushort)c.V0));
                ram.WriteU16(unchecked(c.A2 + 10u), unchecked((ushort)c.V0));
                c.V0 = ram.ReadU8(unchecked(c.A2 + 17u));
                c.At = unchecked(2149056512u);
                c.At = unchecked(c.At + c.A1);
                c.V1 = ram.ReadU16(unchecked(c.At + 6480u));
                c.V0 = unchecked(c.V0 - 16u);
                c.V1 = unchecked(c.V1 + 167u);
                ram.WriteU8(unchecked(c.A2 + 17u), unchecked((byte)c.V0));
                ram.WriteU8(unchecked(c.A2 + 5u), unchecked((byte)c.V0));
            L_no2_ExpandNext:
                ram.WriteU16(unchecked(c.A2 + 46u), unchecked((ushort)c.V1));
                ram.WriteU16(unchecked(c.A2 + 34u), unchecked((ushort)c.V1));
                c.A2 = ram.ReadU32(c.A2);
                c.A3 = unchecked(c.A3 + 1u);
                c.V0 = unchecked((uint)((int)c.A3 < 3 ? 1 : 0));
            } while (c.V0 != 0u);
        // Bumps the timer at +124. When it reaches 8, the timer resets to 0 and the step advances,
        // so Shrink and Expand each last eight calls.
        L_no2_AdvanceTimer:
            c.V0 = ram.ReadU16(unchecked(c.S1 + 124u));
            c.V1 = 8u;
            c.V0 = unchecked(c.V0 + 1u);
            ram.WriteU16(unchecked(c.S1 + 124u), unchecked((ushort)c.V0));
            c.V0 = unchecked(c.V0 & 65535u);
            if (c.V0 != c.V1) {
                goto L_no2_Animate;
            }
            c.V0 = ram.ReadU16(unchecked(c.S1 + 44u));
            ram.WriteU16(unchecked(c.S1 + 124u), 0);
            c.V0 = unchecked(c.V0 + 1u);
        // Common store of the new step value for the orb paths.
        L_no2_StoreStep:
            ram.WriteU16(unchecked(c.S1 + 44u), unchecked((ushort)c.V0));
            goto L_no2_Animate;
        // Scroll: clears +50 of the record at index +100 and sets its +8 to 128 minus the pen
        // width saved at +126.
        L_no2_Scroll:
            c.V1 = ram.ReadU32(unchecked(c.S1 + 100u));
            c.V0 = unchecked(c.V1 << 1);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.V0 << 2);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.V0 << 2);
            c.V1 = unchecked(2148007936u);
            c.V1 = unchecked(c.V1 + 28652u);
            c.A2 = unchecked(c.V0 + c.V1);
            c.V1 = ram.ReadU16(unchecked(c.S1 + 126u));
            c.V0 = 128u;
            ram.WriteU16(unchecked(c.A2 + 50u), 0);
            c.V0 = unchecked(c.V0 - c.V1);
            ram.WriteU16(unchecked(c.A2 + 8u), unchecked((ushort)c.V0));
            // Counts calls in +124. Because the previous step reset it to 0, the 97th call of this
            // step reaches 97 and falls into Destroy.
            c.V0 = ram.ReadU16(unchecked(c.S1 + 124u));
            c.V0 = unchecked(c.V0 + 1u);
            ram.WriteU16(unchecked(c.S1 + 124u), unchecked((ushort)c.V0));
            c.V0 = ram.ReadU16(unchecked(c.S1 + 124u));
            c.V0 = unchecked((uint)(c.V0 < 97u ? 1 : 0));
            if (c.V0 != 0u) {
                goto L_no2_Animate;
            }
        // Removes the entity through DestroyEntity_no2 and returns through the normal epilogue.
        L_no2_Destroy:
            c.A0 = c.S1;
            c.RA = unchecked(2149314500u);
            DestroyEntity_no2(c, m);
            goto L_no2_Return;
        // Sparkle: entered with A2 at a free record (+50 equal to 8) and turns it into a 12-by-12
        // quad around the entity.
        L_no2_Sparkle:
            Interrupts.Poll(c, m);
            c.V0 = 26u;
            ram.WriteU16(unchecked(c.A2 + 26u), unchecked((ushort)c.V0));
            c.V0 = 433u;
            ram.WriteU16(unchecked(c.A2 + 14u), unchecked((ushort)c.V0));
            c.V0 = 16u;
            ram.WriteU8(unchecked(c.A2 + 48u), unchecked((byte)c.V0));
            ram.WriteU8(unchecked(c.A2 + 24u), unchecked((byte)c.V0));
            c.V0 = 80u;
            ram.WriteU8(unchecked(c.A2 + 25u), unchecked((byte)c.V0));
            ram.WriteU8(unchecked(c.A2 + 13u), unchecked((byte)c.V0));
            c.V0 = 96u;
            ram.WriteU8(unchecked(c.A2 + 36u), 0);
            ram.WriteU8(unchecked(c.A2 + 12u), 0);
            ram.WriteU8(unchecked(c.A2 + 49u), unchecked((byte)c.V0));
            ram.WriteU8(unchecked(c.A2 + 37u), unchecked((byte)c.V0));
            // The counter at +130, masked to 0..7, picks entries from two halfword tables. For
            // example, a counter of 11 uses entry 3 of each.
            c.V1 = ram.ReadU16(unchecked(c.S1 + 130u));
            c.S0 = ram.ReadU16(unchecked(c.S1 + 2u));
            c.V1 = unchecked(c.V1 & 7u);
            c.V1 = unchecked(c.V1 << 1);
            c.At = unchecked(2149056512u);
            c.At = unchecked(c.At + c.V1);
            c.V0 = ram.ReadU16(unchecked(c.At + 6496u));
            c.V0 = unchecked(c.S0 + c.V0);
            // The horizontal center is entity +2 plus the first table's entry, and the vertical
            // center is entity +6 plus the second. Corners sit 6 either side.
            c.A0 = unchecked(c.V0 - 6u);
            c.V0 = unchecked(c.V0 + 6u);
            ram.WriteU16(unchecked(c.A2 + 32u), unchecked((ushort)c.A0));
            ram.WriteU16(unchecked(c.A2 + 8u), unchecked((ushort)c.A0));
            ram.WriteU16(unchecked(c.A2 + 44u), unchecked((ushort)c.V0));
            ram.WriteU16(unchecked(c.A2 + 20u), unchecked((ushort)c.V0));
            c.S0 = ram.ReadU16(unchecked(c.S1 + 6u));
            c.At = unchecked(2149056512u);
            c.At = unchecked(c.At + c.V1);
            c.V1 = ram.ReadU16(unchecked(c.At + 6512u));
            c.V0 = 128u;
            ram.WriteU8(unchecked(c.A2 + 40u), unchecked((byte)c.V0));
            ram.WriteU8(unchecked(c.A2 + 28u), unchecked((byte)c.V0));
            ram.WriteU8(unchecked(c.A2 + 16u), unchecked((byte)c.V0));
            ram.WriteU8(unchecked(c.A2 + 4u), unchecked((byte)c.V0));
            ram.WriteU8(unchecked(c.A2 + 41u), unchecked((byte)c.V0));
            ram.WriteU8(unchecked(c.A2 + 29u), unchecked((byte)c.V0));
            ram.WriteU8(unchecked(c.A2 + 17u), unchecked((byte)c.V0));
            ram.WriteU8(unchecked(c.A2 + 5u), unchecked((byte)c.V0));
            ram.WriteU8(unchecked(c.A2 + 42u), unchecked((byte)c.V0));
            ram.WriteU8(unchecked(c.A2 + 30u), unchecked((byte)c.V0));
            c.V1 = unchecked(c.S0 + c.V1);
            c.A0 = unchecked(c.V1 - 6u);
            c.V1 = unchecked(c.V1 + 6u);
            ram.WriteU16(unchecked(c.A2 + 22u), unchecked((ushort)c.A0));
            ram.WriteU16(unchecked(c.A2 + 10u), unchecked((ushort)c.A0));
            ram.WriteU16(unchecked(c.A2 + 46u), unchecked((ushort)c.V1));
            ram.WriteU16(unchecked(c.A2 + 34u), unchecked((ushort)c.V1));
            ram.WriteU8(unchecked(c.A2 + 18u), unchecked((byte)c.V0));
            ram.WriteU8(unchecked(c.A2 + 6u), unchecked((byte)c.V0));
            // Sets +38 to 127, resets the age byte at +19 to 0, and sets +50 to 55. Any value
            // other than 8 marks the record active for UpdateSparkles.
            c.V0 = 127u;
            ram.WriteU16(unchecked(c.A2 + 38u), unchecked((ushort)c.V0));
            c.V0 = 55u;
            ram.WriteU8(unchecked(c.A2 + 19u), 0);
            ram.WriteU16(unchecked(c.A2 + 50u), unchecked((ushort)c.V0));
            goto L_no2_SparkleDone;
        // Animate: steps 0 and 1 also call a fixed routine with the entity and a halfword read
        // from memory, and may spawn a sparkle. Later steps only update sparkles.
        L_no2_Animate:
            c.V0 = ram.ReadU16(unchecked(c.S1 + 44u));
            c.V0 = unchecked((uint)(c.V0 < 2u ? 1 : 0));
            if (c.V0 == 0u) {
                goto L_no2_UpdateSparkles;
            }
            c.A1 = unchecked(2147745792u);
            c.A1 = ram.ReadU16(unchecked(c.A1 - 13928u));
            c.A0 = c.S1;
            c.RA = unchecked(2149314784u);
            Dispatcher.Call(c, m, 2149310140u);
            c.V0 = ram.ReadU32(unchecked(c.S1 + 100u));
            c.A3 = 2u;
            c.V1 = unchecked(c.V0 << 1);
            c.V1 = unchecked(c.V1 + c.V0);
            c.V1 = unchecked(c.V1 << 2);
            c.V1 = unchecked(c.V1 + c.V0);
            c.V1 = unchecked(c.V1 << 2);
            c.V0 = unchecked(2148007936u);
            c.V0 = unchecked(c.V0 + 28652u);
            c.A2 = unchecked(c.V1 + c.V0);
            // Follows the link three times, so sparkle records are the fourth record of the chain
            // and every record after it.
            do {
                Interrupts.Poll(c, m);
                c.A2 = ram.ReadU32(c.A2);
                c.A3 = unchecked(c.A3 - 1u);
            } while ((int)c.A3 >= 0);
            // A nonzero countdown at +128 just ticks down. When it is zero, up to four records are
            // searched for a free one.
            c.V0 = ram.ReadU16(unchecked(c.S1 + 128u));
            if (c.V0 != 0u) {
                c.A3 = 0u;
                goto L_no2_SparkleWait;
            }
            c.A3 = 0u;
            c.V1 = 8u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU16(unchecked(c.A2 + 50u));
                // A record whose +50 is 8 is free and gets reused as a new sparkle.
                if (c.V0 == c.V1) {
                    c.A3 = unchecked(c.A3 + 1u);
                    goto L_no2_Sparkle;
                }
                c.A3 = unchecked(c.A3 + 1u);
                c.A2 = ram.ReadU32(c.A2);
                c.V0 = unchecked((uint)((int)c.A3 < 4 ? 1 : 0));
            } while (c.V0 != 0u);
        // Whether or not a record was free, the countdown restarts at 4 and the table counter at
        // +130 advances. This gives one spawn attempt every fifth call.
        L_no2_SparkleDone:
            c.V0 = ram.ReadU16(unchecked(c.S1 + 130u));
            c.V1 = 4u;
            ram.WriteU16(unchecked(c.S1 + 128u), unchecked((ushort)c.V1));
            c.V0 = unchecked(c.V0 + 1u);
            ram.WriteU16(unchecked(c.S1 + 130u), unchecked((ushort)c.V0));
            goto L_no2_UpdateSparkles;
        L_no2_SparkleWait:
            c.V0 = ram.ReadU16(unchecked(c.S1 + 128u));
            c.V0 = unchecked(c.V0 - 1u);
            ram.WriteU16(unchecked(c.S1 + 128u), unchecked((ushort)c.V0));
        // UpdateSparkles: walks the same chain from the fourth record until a zero link, aging
        // every active record.
        L_no2_UpdateSparkles:
            c.V0 = ram.ReadU32(unchecked(c.S1 + 100u));
            c.A3 = 2u;
            c.V1 = unchecked(c.V0 << 1);
            c.V1 = unchecked(c.V1 + c.V0);
            c.V1 = unchecked(c.V1 << 2);
            c.V1 = unchecked(c.V1 + c.V0);
            c.V1 = unchecked(c.V1 << 2);
            c.V0 = unchecked(2148007936u);
            c.V0 = unchecked(c.V0 + 28652u);
            c.A2 = unchecked(c.V1 + c.V0);
            do {
                Interrupts.Poll(c, m);
                c.A2 = ram.ReadU32(c.A2);
                c.A3 = unchecked(c.A3 - 1u);
            } while ((int)c.A3 >= 0);
            // A zero fourth link means there are no sparkle records to update.
            if (c.A2 == 0u) {
                c.A3 = 8u;
            } else {
                c.A3 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = ram.ReadU16(unchecked(c.A2 + 50u));
                    if (c.V0 != c.A3) {
                        c.V0 = ram.ReadU8(unchecked(c.A2 + 19u));
                        c.V0 = unchecked(c.V0 & 3u);
                        // When the age's low two bits are nonzero, the +22 and +46 values each
                        // drop by 1, and +10 and +34 keep the old values. On every fourth age the
                        // quad narrows instead: +32 up 1, +44 down 1, +46 down 2.
                        if (c.V0 != 0u) {
                            c.V1 = ram.ReadU16(unchecked(c.A2 + 22u));
                            c.A0 = ram.ReadU16(unchecked(c.A2 + 46u));
                            c.V0 = unchecked(c.V1 - 1u);
                            ram.WriteU16(unchecked(c.A2 + 22u), unchecked((ushort)c.V0));
                            c.V0 = unchecked(c.A0 - 1u);
                            ram.WriteU16(unchecked(c.A2 + 10u), unchecked((ushort)c.V1));
                            ram.WriteU16(unchecked(c.A2 + 46u), unchecked((ushort)c.V0));
                            ram.WriteU16(unchecked(c.A2 + 34u), unchecked((ushort)c.A0));
                        } else {
                            c.V0 = ram.ReadU16(unchecked(c.A2 + 46u));
                            c.V1 = ram.ReadU16(unchecked(c.A2 + 32u));
                            c.A0 = ram.ReadU16(unchecked(c.A2 + 44u));
                            c.V0 = unchecked(c.V0 - 2u);
                            ram.WriteU16(unchecked(c.A2 + 46u), unchecked((ushort)c.V0));
                            ram.WriteU16(unchecked(c.A2 + 34u), unchecked((ushort)c.V0));
                            c.V0 = unchecked(c.V1 + 1u);
                            ram.WriteU16(unchecked(c.A2 + 32u), unchecked((ushort)c.V0));
                            c.V0 = unchecked(c.A0 - 1u);
                            ram.WriteU16(unchecked(c.A2 + 8u), unchecked((ushort)c.V1));
                            ram.WriteU16(unchecked(c.A2 + 44u), unchecked((ushort)c.V0));
                            ram.WriteU16(unchecked(c.A2 + 20u), unchecked((ushort)c.A0));
                        }
                        // Lowers all three color bytes of every vertex group by 6 and bumps the
                        // age. Starting from 128, the 17th update leaves 26.
                        c.V1 = ram.ReadU8(unchecked(c.A2 + 40u));
                        c.A0 = ram.ReadU8(unchecked(c.A2 + 41u));
                        c.V0 = ram.ReadU8(unchecked(c.A2 + 19u));
                        c.V1 = unchecked(c.V1 - 6u);
                        c.V0 = unchecked(c.V0 + 1u);
                        ram.WriteU8(unchecked(c.A2 + 19u), unchecked((byte)c.V0));
                        c.V0 = ram.ReadU8(unchecked(c.A2 + 42u));
                        c.A1 = ram.ReadU8(unchecked(c.A2 + 19u));
                        c.A0 = unchecked(c.A0 - 6u);
                        ram.WriteU8(unchecked(c.A2 + 40u), unchecked((byte)c.V1));
                        ram.WriteU8(unchecked(c.A2 + 28u), unchecked((byte)c.V1));
                        ram.WriteU8(unchecked(c.A2 + 16u), unchecked((byte)c.V1));
                        ram.WriteU8(unchecked(c.A2 + 4u), unchecked((byte)c.V1));
                        ram.WriteU8(unchecked(c.A2 + 41u), unchecked((byte)c.A0));
                        ram.WriteU8(unchecked(c.A2 + 29u), unchecked((byte)c.A0));
                        ram.WriteU8(unchecked(c.A2 + 17u), unchecked((byte)c.A0));
                        ram.WriteU8(unchecked(c.A2 + 5u), unchecked((byte)c.A0));
                        c.V0 = unchecked(c.V0 - 6u);
                        // Once the age reaches 17, +50 goes back to 8, freeing the record for the
                        // next sparkle.
                        c.A1 = unchecked((uint)(c.A1 < 17u ? 1 : 0));
                        ram.WriteU8(unchecked(c.A2 + 42u), unchecked((byte)c.V0));
                        ram.WriteU8(unchecked(c.A2 + 30u), unchecked((byte)c.V0));
                        ram.WriteU8(unchecked(c.A2 + 18u), unchecked((byte)c.V0));
                        if (c.A1 != 0u) {
                            ram.WriteU8(unchecked(c.A2 + 6u), unchecked((byte)c.V0));
                        } else {
                            ram.WriteU8(unchecked(c.A2 + 6u), unchecked((byte)c.V0));
                            ram.WriteU16(unchecked(c.A2 + 50u), unchecked((ushort)c.A3));
                        }
                    }
                    c.A2 = ram.ReadU32(c.A2);
                } while (c.A2 != 0u);
            }
        // Normal epilogue: reloads RA and S0 to S5 from their frame slots and releases the 80
        // bytes.
        L_no2_Return:
            c.RA = ram.ReadU32(unchecked(c.SP + 72u));
            c.S5 = ram.ReadU32(unchecked(c.SP + 68u));
            c.S4 = ram.ReadU32(unchecked(c.SP + 64u));
            c.S3 = ram.ReadU32(unchecked(c.SP + 60u));
            c.S2 = ram.ReadU32(unchecked(c.SP + 56u));
            c.S1 = ram.ReadU32(unchecked(c.SP + 52u));
            c.S0 = ram.ReadU32(unchecked(c.SP + 48u));
            c.SP = unchecked(c.SP + 80u);
            // Return from EntityRelicOrb_no2
            return;
        // TextInit: initializes the entity in S0, sets bit 16 and flips bit 27 of its flags, and
        // defaults the duration at +48 to 96 when it is zero.
        L_no2_TextInit:
            c.A0 = unchecked(2149056512u);
            c.A0 = unchecked(c.A0 + 2092u);
            c.RA = unchecked(2149315656u);
            InitializeEntity_no2(c, m);
            c.V1 = unchecked(65536u);
            c.V0 = ram.ReadU32(unchecked(c.S0 + 52u));
            c.A0 = ram.ReadU16(unchecked(c.S0 + 48u));
            c.V0 = unchecked(c.V0 | c.V1);
            c.V1 = unchecked(134217728u);
            c.V0 = unchecked(c.V0 ^ c.V1);
            if (c.A0 != 0u) {
                ram.WriteU32(unchecked(c.S0 + 52u), c.V0);
            } else {
                ram.WriteU32(unchecked(c.S0 + 52u), c.V0);
                c.V0 = 96u;
                ram.WriteU16(unchecked(c.S0 + 48u), unchecked((ushort)c.V0));
            }
            // Requests records with 4 and 3 in A0 and A1. A result of -1 resets the step to 0 and
            // returns, so a later call retries.
            c.A0 = 4u;
            c.V0 = unchecked(2147745792u);
            c.V0 = ram.ReadU32(unchecked(c.V0 - 14408u));
            c.A1 = 3u;
            c.RA = unchecked(2149315720u);
            Dispatcher.Call(c, m, c.V0);
            c.V0 = unchecked(c.V0 << 16);
            c.A0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = unchecked(uint.MaxValue);
            if (c.A0 != c.V0) {
                c.V0 = unchecked(c.A0 << 1);
            } else {
                c.V0 = unchecked(c.A0 << 1);
                ram.WriteU16(unchecked(c.S0 + 44u), 0);
                goto L_no2_TextReturn;
            }
            c.V0 = unchecked(c.V0 + c.A0);
            c.V0 = unchecked(c.V0 << 2);
            c.V0 = unchecked(c.V0 + c.A0);
            c.V0 = unchecked(c.V0 << 2);
            c.V1 = unchecked(2148007936u);
            c.V1 = unchecked(c.V1 + 28652u);
            c.A1 = unchecked(c.V0 + c.V1);
            // Stores the record index at +100, sets flag bit 23, and marks every record in the
            // chain free with 8 at +50.
            c.V0 = ram.ReadU32(unchecked(c.S0 + 52u));
            c.V1 = unchecked(8388608u);
            ram.WriteU32(unchecked(c.S0 + 100u), c.A0);
            c.V0 = unchecked(c.V0 | c.V1);
            if (c.A1 == 0u) {
                ram.WriteU32(unchecked(c.S0 + 52u), c.V0);
            } else {
                ram.WriteU32(unchecked(c.S0 + 52u), c.V0);
                c.V0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    ram.WriteU16(unchecked(c.A1 + 50u), unchecked((ushort)c.V0));
                    c.A1 = ram.ReadU32(c.A1);
                } while (c.A1 != 0u);
            }
            // The word at +124 points into a byte stream. Its first two bytes give the width at
            // +128 and the height at +130, and the pointer is advanced past them to the text.
            c.A0 = ram.ReadU32(unchecked(c.S0 + 124u));
            c.V0 = ram.ReadU8(c.A0);
            ram.WriteU16(unchecked(c.S0 + 128u), unchecked((ushort)c.V0));
            c.V0 = ram.ReadU32(unchecked(c.S0 + 124u));
            c.V1 = ram.ReadU8(unchecked(c.A0 + 1u));
            c.V0 = unchecked(c.V0 + 2u);
            ram.WriteU32(unchecked(c.S0 + 124u), c.V0);
            ram.WriteU16(unchecked(c.S0 + 130u), unchecked((ushort)c.V1));
            goto L_no2_TextReturn;
        // TextPrims: clears a rectangle with 0, 384, 64 and the height at SP+32, then lays out the
        // records around the entity position held at +2/+6.
        L_no2_TextPrims:
            c.A0 = unchecked(c.SP + 32u);
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            ram.WriteU16(unchecked(c.SP + 34u), unchecked((ushort)c.V0));
            c.V0 = 64u;
            ram.WriteU16(unchecked(c.SP + 32u), 0);
            ram.WriteU16(unchecked(c.SP + 36u), unchecked((ushort)c.V0));
            c.V0 = ram.ReadU16(unchecked(c.S0 + 130u));
            c.A3 = 0u;
            ram.WriteU16(unchecked(c.SP + 38u), unchecked((ushort)c.V0));
            c.RA = unchecked(2149315916u);
            SoTN_main.ClearImage(c, m);
            c.V1 = ram.ReadU32(unchecked(c.S0 + 100u));
            c.V0 = unchecked(c.V1 << 1);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.V0 << 2);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.V0 << 2);
            c.V1 = unchecked(2148007936u);
            c.V1 = unchecked(c.V1 + 28652u);
            c.A1 = unchecked(c.V0 + c.V1);
            if (c.A1 == 0u) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                c.A0 = 128u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // The first record, index 0, is centered on the entity: it starts half the
                    // width and half the height back, with the width and height bytes at +24/+25.
                    // It gets 8 at +50.
                    if (c.A2 != 0u) {
                        c.V0 = 3u;
                    } else {
                        c.V0 = 3u;
                        c.V0 = 6u;
                        ram.WriteU8(unchecked(c.A1 + 7u), unchecked((byte)c.V0));
                        c.V0 = 16u;
                        ram.WriteU16(unchecked(c.A1 + 26u), unchecked((ushort)c.V0));
                        c.V0 = ram.ReadU16(unchecked(c.S0 + 128u));
                        c.V1 = ram.ReadU16(unchecked(c.S0 + 2u));
                        c.V0 = unchecked(c.V0 >> 1);
                        c.V1 = unchecked(c.V1 - c.V0);
                        ram.WriteU16(unchecked(c.A1 + 8u), unchecked((ushort)c.V1));
                        c.V0 = ram.ReadU16(unchecked(c.S0 + 130u));
                        c.V1 = ram.ReadU16(unchecked(c.S0 + 6u));
                        ram.WriteU8(unchecked(c.A1 + 12u), 0);
                        ram.WriteU8(unchecked(c.A1 + 13u), unchecked((byte)c.A0));
                        c.V0 = unchecked(c.V0 >> 1);
                        c.V1 = unchecked(c.V1 - c.V0);
                        ram.WriteU16(unchecked(c.A1 + 10u), unchecked((ushort)c.V1));
                        c.V0 = ram.ReadU8(unchecked(c.S0 + 128u));
                        ram.WriteU8(unchecked(c.A1 + 24u), unchecked((byte)c.V0));
                        c.V1 = ram.ReadU8(unchecked(c.S0 + 130u));
                        c.V0 = 417u;
                        ram.WriteU16(unchecked(c.A1 + 14u), unchecked((ushort)c.V0));
                        c.V0 = 509u;
                        ram.WriteU16(unchecked(c.A1 + 38u), unchecked((ushort)c.V0));
                        c.V0 = 8u;
                        ram.WriteU16(unchecked(c.A1 + 50u), unchecked((ushort)c.V0));
                        ram.WriteU8(unchecked(c.A1 + 25u), unchecked((byte)c.V1));
                        goto L_no2_TextPrimNext;
                    }
                    // Each later record spans the width plus 4 on each side. The record with index
                    // 1 collapses all four vertex groups onto the top edge, the entity's y minus
                    // half the height minus 4. Later records collapse onto the bottom edge.
                    ram.WriteU8(unchecked(c.A1 + 7u), unchecked((byte)c.V0));
                    c.V1 = ram.ReadU16(unchecked(c.S0 + 128u));
                    c.V0 = ram.ReadU16(unchecked(c.S0 + 2u));
                    c.V1 = unchecked(c.V1 >> 1);
                    c.V0 = unchecked(c.V0 - c.V1);
                    c.V0 = unchecked(c.V0 - 4u);
                    ram.WriteU16(unchecked(c.A1 + 32u), unchecked((ushort)c.V0));
                    ram.WriteU16(unchecked(c.A1 + 8u), unchecked((ushort)c.V0));
                    c.V1 = ram.ReadU16(unchecked(c.S0 + 128u));
                    c.V0 = ram.ReadU16(unchecked(c.S0 + 2u));
                    ram.WriteU8(unchecked(c.A1 + 40u), 0);
                    ram.WriteU8(unchecked(c.A1 + 28u), 0);
                    ram.WriteU8(unchecked(c.A1 + 16u), 0);
                    ram.WriteU8(unchecked(c.A1 + 4u), 0);
                    ram.WriteU8(unchecked(c.A1 + 41u), 0);
                    ram.WriteU8(unchecked(c.A1 + 29u), 0);
                    ram.WriteU8(unchecked(c.A1 + 17u), 0);
                    ram.WriteU8(unchecked(c.A1 + 5u), 0);
                    ram.WriteU8(unchecked(c.A1 + 42u), 0);
                    ram.WriteU8(unchecked(c.A1 + 30u), 0);
                    ram.WriteU8(unchecked(c.A1 + 18u), 0);
                    ram.WriteU8(unchecked(c.A1 + 6u), 0);
                    c.V1 = unchecked(c.V1 >> 1);
                    c.V0 = unchecked(c.V0 + c.V1);
                    c.V0 = unchecked(c.V0 + 4u);
                    ram.WriteU16(unchecked(c.A1 + 44u), unchecked((ushort)c.V0));
                    ram.WriteU16(unchecked(c.A1 + 20u), unchecked((ushort)c.V0));
                    c.V0 = 1u;
                    if (c.A2 == c.V0) {
                        c.V1 = ram.ReadU16(unchecked(c.S0 + 130u));
                        c.V0 = ram.ReadU16(unchecked(c.S0 + 6u));
                        ram.WriteU8(unchecked(c.A1 + 42u), unchecked((byte)c.A0));
                        ram.WriteU8(unchecked(c.A1 + 30u), unchecked((byte)c.A0));
                        ram.WriteU8(unchecked(c.A1 + 18u), unchecked((byte)c.A0));
                        ram.WriteU8(unchecked(c.A1 + 6u), unchecked((byte)c.A0));
                        c.V1 = unchecked(c.V1 >> 1);
                        c.V0 = unchecked(c.V0 - c.V1);
                        c.V0 = unchecked(c.V0 - 4u);
                    } else {
                        c.V1 = ram.ReadU16(unchecked(c.S0 + 130u));
                        c.V0 = ram.ReadU16(unchecked(c.S0 + 6u));
                        ram.WriteU8(unchecked(c.A1 + 41u), unchecked((byte)c.A0));
                        ram.WriteU8(unchecked(c.A1 + 29u), unchecked((byte)c.A0));
                        ram.WriteU8(unchecked(c.A1 + 17u), unchecked((byte)c.A0));
                        ram.WriteU8(unchecked(c.A1 + 5u), unchecked((byte)c.A0));
                        c.V1 = unchecked(c.V1 >> 1);
                        c.V0 = unchecked(c.V0 + c.V1);
                        c.V0 = unchecked(c.V0 + 4u);
                    }
                    ram.WriteU16(unchecked(c.A1 + 46u), unchecked((ushort)c.V0));
                    ram.WriteU16(unchecked(c.A1 + 34u), unchecked((ushort)c.V0));
                    ram.WriteU16(unchecked(c.A1 + 22u), unchecked((ushort)c.V0));
                    ram.WriteU16(unchecked(c.A1 + 10u), unchecked((ushort)c.V0));
                    // Later records get 508 at +38 and 17 at +50, and the step then advances.
                    c.V0 = 508u;
                    ram.WriteU16(unchecked(c.A1 + 38u), unchecked((ushort)c.V0));
                    c.V0 = 17u;
                    ram.WriteU16(unchecked(c.A1 + 50u), unchecked((ushort)c.V0));
                L_no2_TextPrimNext:
                    c.A1 = ram.ReadU32(c.A1);
                    if (c.A1 == 0u) {
                        break;
                    }
                    c.A2 = unchecked(c.A2 + 1u);
                }
                c.A2 = unchecked(c.A2 + 1u);
            }
            c.V0 = ram.ReadU16(unchecked(c.S0 + 44u));
            c.V0 = unchecked(c.V0 + 1u);
            goto L_no2_TextStoreStep;
        // TextRender: zeroes (width/2)*height bytes of the buffer. A width of 64 and height 32
        // gives 1024 bytes. Then it draws the text stream with a stride of width/2.
        L_no2_TextRender:
            c.V0 = ram.ReadU16(unchecked(c.S0 + 128u));
            c.V1 = ram.ReadU16(unchecked(c.S0 + 130u));
            c.V0 = unchecked(c.V0 >> 1);
            long clearSize = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = unchecked((uint)clearSize);
            c.HI = unchecked((uint)(clearSize >> 32));
            c.S2 = unchecked(2148007936u);
            c.S2 = unchecked(c.S2 - 4124u);
            c.S1 = c.S2;
            c.A0 = ram.ReadU32(unchecked(c.S0 + 124u));
            c.A2 = 0u;
            c.V0 = c.LO;
            // A product of zero or less skips the clearing loop. The loop recomputes the product
            // each pass from +128 and +130.
            if ((int)c.V0 <= 0) {
                ram.WriteU16(unchecked(c.SP + 40u), 0);
            } else {
                ram.WriteU16(unchecked(c.SP + 40u), 0);
                while (true) {
                    Interrupts.Poll(c, m);
                    ram.WriteU8(c.S1, 0);
                    c.V0 = ram.ReadU16(unchecked(c.S0 + 128u));
                    c.V1 = ram.ReadU16(unchecked(c.S0 + 130u));
                    c.V0 = unchecked(c.V0 >> 1);
                    long clearSizeLoop = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = unchecked((uint)clearSizeLoop);
                    c.HI = unchecked((uint)(clearSizeLoop >> 32));
                    c.A2 = unchecked(c.A2 + 1u);
                    c.V0 = c.LO;
                    c.V0 = unchecked((uint)((int)c.A2 < (int)c.V0 ? 1 : 0));
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S1 = unchecked(c.S1 + 1u);
                }
                c.S1 = unchecked(c.S1 + 1u);
                c.S1 = c.S2;
            }
            c.S3 = 1u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU8(c.A0);
                if (c.V0 == 0u) {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                // A byte of 1 is a line break. It resets the pen and moves to width*8 bytes into
                // the buffer, which is 16 rows at the width/2 stride. Every break goes to that
                // same offset.
                if (c.V0 != c.S3) {
                    c.A1 = unchecked(c.SP + 40u);
                } else {
                    c.A1 = unchecked(c.SP + 40u);
                    c.V0 = ram.ReadU16(unchecked(c.S0 + 128u));
                    c.A0 = unchecked(c.A0 + 1u);
                    ram.WriteU16(unchecked(c.SP + 40u), 0);
                    c.V0 = unchecked(c.V0 << 3);
                    c.S1 = unchecked(c.S2 + c.V0);
                    continue;
                }
                // Other bytes are drawn with BlitChar_no2, which returns the next stream position.
                // A zero byte ends the text.
                c.A3 = ram.ReadU16(unchecked(c.S0 + 128u));
                c.A2 = c.S1;
                c.A3 = unchecked(c.A3 >> 1);
                c.RA = unchecked(2149316504u);
                BlitChar_no2(c, m);
                c.A0 = c.V0;
            }
            // Uploads the buffer with 384, the width and the height as stack arguments, then
            // advances the step.
            c.A0 = c.S2;
            c.V0 = 384u;
            ram.WriteU32(unchecked(c.SP + 16u), c.V0);
            c.V0 = ram.ReadU16(unchecked(c.S0 + 128u));
            c.A2 = 0u;
            ram.WriteU32(unchecked(c.SP + 20u), c.V0);
            c.V0 = ram.ReadU16(unchecked(c.S0 + 130u));
            c.A3 = 0u;
            ram.WriteU32(unchecked(c.SP + 24u), c.V0);
            c.RA = unchecked(2149316552u);
            SoTN_main.LoadTPage(c, m);
            goto L_no2_TextNextStep;
        // TextOpen: bumps the timer t at +134 and moves the two records after the first apart by
        // ((height+8)*t)/8, while dimming one color pair by 16.
        L_no2_TextOpen:
            c.V0 = ram.ReadU16(unchecked(c.S0 + 134u));
            c.V1 = ram.ReadU32(unchecked(c.S0 + 100u));
            c.V0 = unchecked(c.V0 + 1u);
            ram.WriteU16(unchecked(c.S0 + 134u), unchecked((ushort)c.V0));
            c.V0 = unchecked(c.V1 << 1);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.V0 << 2);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.V0 << 2);
            c.At = unchecked(2148007936u);
            c.At = unchecked(c.At + c.V0);
            c.A1 = ram.ReadU32(unchecked(c.At + 28652u));
            if (c.A1 == 0u) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // The first of these records grows down from its top edge. For a height of 16
                    // at t = 4 the offset is 12. The next grows up from its bottom edge. At t = 8
                    // each spans the full height+8.
                    if (c.A2 == 0u) {
                        c.V0 = ram.ReadU16(unchecked(c.S0 + 130u));
                        c.V1 = ram.ReadU16(unchecked(c.S0 + 134u));
                        c.V0 = unchecked(c.V0 + 8u);
                        long growLower = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = unchecked((uint)growLower);
                        c.HI = unchecked((uint)(growLower >> 32));
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = unchecked(c.V0 + 7u);
                        }
                        c.V0 = unchecked((uint)((int)c.V0 >> 3));
                        c.V1 = ram.ReadU16(unchecked(c.A1 + 10u));
                        c.A0 = ram.ReadU8(unchecked(c.A1 + 18u));
                        c.V1 = unchecked(c.V1 + c.V0);
                        c.A0 = unchecked(c.A0 - 16u);
                        ram.WriteU16(unchecked(c.A1 + 46u), unchecked((ushort)c.V1));
                        ram.WriteU16(unchecked(c.A1 + 34u), unchecked((ushort)c.V1));
                        ram.WriteU8(unchecked(c.A1 + 18u), unchecked((byte)c.A0));
                        ram.WriteU8(unchecked(c.A1 + 6u), unchecked((byte)c.A0));
                    } else {
                        c.V0 = ram.ReadU16(unchecked(c.S0 + 130u));
                        c.V1 = ram.ReadU16(unchecked(c.S0 + 134u));
                        c.V0 = unchecked(c.V0 + 8u);
                        long growUpper = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = unchecked((uint)growUpper);
                        c.HI = unchecked((uint)(growUpper >> 32));
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = unchecked(c.V0 + 7u);
                        }
                        c.V0 = unchecked((uint)((int)c.V0 >> 3));
                        c.V1 = ram.ReadU16(unchecked(c.A1 + 34u));
                        c.A0 = ram.ReadU8(unchecked(c.A1 + 41u));
                        c.V1 = unchecked(c.V1 - c.V0);
                        c.A0 = unchecked(c.A0 - 16u);
                        ram.WriteU16(unchecked(c.A1 + 22u), unchecked((ushort)c.V1));
                        ram.WriteU16(unchecked(c.A1 + 10u), unchecked((ushort)c.V1));
                        ram.WriteU8(unchecked(c.A1 + 41u), unchecked((byte)c.A0));
                        ram.WriteU8(unchecked(c.A1 + 29u), unchecked((byte)c.A0));
                    }
                    c.A1 = ram.ReadU32(c.A1);
                    if (c.A1 == 0u) {
                        break;
                    }
                    c.A2 = unchecked(c.A2 + 1u);
                }
                c.A2 = unchecked(c.A2 + 1u);
            }
            // After the eighth call the timer is reset and the step advances. Earlier calls return
            // through the text epilogue.
            c.V1 = ram.ReadU16(unchecked(c.S0 + 134u));
            c.V0 = 8u;
            if (c.V1 != c.V0) {
                goto L_no2_TextReturn;
            }
        L_no2_TextNextStep:
            c.V0 = ram.ReadU16(unchecked(c.S0 + 44u));
            ram.WriteU16(unchecked(c.S0 + 134u), 0);
            c.V0 = unchecked(c.V0 + 1u);
        L_no2_TextStoreStep:
            ram.WriteU16(unchecked(c.S0 + 44u), unchecked((ushort)c.V0));
            goto L_no2_TextReturn;
        // TextClose: clears +50 of the record at index +100, then counts calls in +134.
        L_no2_TextClose:
            c.V1 = ram.ReadU32(unchecked(c.S0 + 100u));
            c.V0 = unchecked(c.V1 << 1);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.V0 << 2);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.V0 << 2);
            c.At = unchecked(2148007936u);
            c.At = unchecked(c.At + c.V0);
            ram.WriteU16(unchecked(c.At + 28702u), 0);
            c.V0 = ram.ReadU16(unchecked(c.S0 + 134u));
            c.V0 = unchecked(c.V0 + 1u);
            ram.WriteU16(unchecked(c.S0 + 134u), unchecked((ushort)c.V0));
            c.V1 = ram.ReadU16(unchecked(c.S0 + 134u));
            c.V0 = ram.ReadU16(unchecked(c.S0 + 48u));
            c.V0 = unchecked((uint)(c.V0 < c.V1 ? 1 : 0));
            // The entity is destroyed once the count passes the duration at +48. With the default
            // 96, that happens on the 97th call.
            if (c.V0 != 0u) {
                c.A0 = c.S0;
                c.RA = unchecked(2149316908u);
                DestroyEntity_no2(c, m);
            }
        // Text-box epilogue: reloads RA and the saved registers from the frame slots and releases
        // the 80-byte frame.
        L_no2_TextReturn:
            c.RA = ram.ReadU32(unchecked(c.SP + 72u));
            c.S3 = ram.ReadU32(unchecked(c.SP + 68u));
            c.S2 = ram.ReadU32(unchecked(c.SP + 64u));
            c.S1 = ram.ReadU32(unchecked(c.SP + 60u));
            c.S0 = ram.ReadU32(unchecked(c.SP + 56u));
            c.SP = unchecked(c.SP + 80u);
            // Return from EntityRelicOrb_no2
            return;
        }
    }
}
