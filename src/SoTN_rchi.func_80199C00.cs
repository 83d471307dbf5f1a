/*
 * Runs one update step of a state machine for the object whose address arrives in A0. The 16-bit
 * step value at offset 44 selects a 32-bit word from a 17-entry table, and the switch maps each
 * known word to a label that does that step's work. Each branch then leaves through one of the
 * shared exits, which restore registers and the stack pointer. Several branches copy rows of
 * halfwords to addresses built from a pointer read at a fixed location, spawn child objects
 * through RCHI_AllocEntity, and change the step field themselves, so the next call resumes at the
 * new step. Helper calls take arguments in A0–A3 with RA set first, and every loop calls
 * Interrupts.Poll on each pass.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rchi
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_80199C00(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException if m is any other IMemory implementation, so
            // callers must pass a PSMemory.
            PSMemory a = (PSMemory)m;
            // Reserves 48 bytes of emulated stack and saves S0–S3 and RA at offsets 24 to 40, the
            // layout the exit at L7 reads back.
            c.SP = c.SP - 48u;
            a.WriteU32(c.SP + 28U, c.S1);
            // S1 keeps the object address for the rest of the call, because A0 is reused as an
            // argument register for every helper.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 40U, c.RA);
            a.WriteU32(c.SP + 36U, c.S3);
            a.WriteU32(c.SP + 32U, c.S2);
            a.WriteU32(c.SP + 24U, c.S0);
            // The step is read as an unsigned halfword, so a value that would be negative as a
            // short is large here and fails the range check below.
            c.V1 = a.ReadU16(c.S1 + 44U);
            // Only steps 0 to 16 have table entries; anything larger skips the table.
            c.V0 = (uint)(c.V1 < 17 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The entry address is a fixed base plus 4 times the step, then minus 28912 in the
                // read; for step 3 the word comes from base − 28912 + 12.
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 28912U);
                // Each case matches the loaded word against a known target. An unknown word is
                // passed to Dispatcher.Call, and the method returns straight after it without
                // going through the restore at L7.
                switch (c.V0) {
                    case 2149162056U:
                        goto L0;
                    case 2149162216U:
                        goto L1;
                    case 2149162244U:
                        goto L2;
                    case 2149162388U:
                        goto L4;
                    case 2149162904U:
                        goto L6;
                    case 2149163048U:
                        goto L7;
                    case 2149163852U:
                        goto L8;
                    case 2149164508U:
                        goto L9;
                    case 2149164976U:
                        goto L10;
                    case 2149165008U:
                        goto L11;
                    case 2149165144U:
                        goto L12;
                    case 2149165204U:
                        goto L14;
                    case 2149165236U:
                        goto L16;
                    case 2149165444U:
                        goto L17;
                    case 2149165496U:
                        goto L18;
                    case 2149165600U:
                        goto L19;
                    case 2149165720U:
                        goto L21;
                    case 2149165896U:
                        goto L22;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Steps of 17 or more do no work and go directly to the register restore.
            goto L7;
            L0:;
            // Step handler: RCHI_InitializeEntity runs with A0 at a fixed base plus 1608, and then
            // the halfword at offset 86 is set to 1.
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 1608U;
            c.RA = 2149162072U;
            RCHI_InitializeEntity(c, m);
            c.V0 = 1u;
            a.WriteU16(c.S1 + 86U, (ushort)c.V0);
            // A byte flag at a fixed address picks the source data: when it is nonzero, the read
            // pointer A2 starts 24 bytes (12 halfwords) later.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU8(c.V0 - 16828U);
            c.A2 = 2149056512u;
            c.A2 = c.A2 + 2028U;
            if (c.V0 == 0) {
                c.T0 = 914u;
            } else {
                c.T0 = 914u;
                c.A2 = c.A2 + 24U;
            }
            // Writes 3 rows of 4 halfwords to the address in the word at T2 plus 2*T0 minus 32 per
            // column, with T0 dropping by 1 per row. For example, row 0 column 2 goes to that
            // pointer + 1828 − 64. A2 advances 2 bytes per write, so 12 source halfwords are used.
            c.A3 = 0u;
            c.T2 = 2147942400u;
            c.T2 = c.T2 + 12420U;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0u;
                c.T1 = c.T0 << 1;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.A1 << 5;
                    c.A1 = c.A1 + 1u;
                    c.V0 = a.ReadU32(c.T2);
                    c.V1 = a.ReadU16(c.A2);
                    c.V0 = c.T1 + c.V0;
                    c.V0 = c.V0 - c.A0;
                    a.WriteU16(c.V0, (ushort)c.V1);
                    c.V0 = (uint)(c.A1 < 4 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A2 = c.A2 + 2u;
                }
                c.A2 = c.A2 + 2u;
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)(c.A3 < 3 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.T0 = c.T0 - 1u;
            }
            c.T0 = c.T0 - 1u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU8(c.V0 - 16828U);
            // If the flag is still clear, the step is left unchanged, so this setup repeats on the
            // next call. If the flag is set, offset 86 goes back to 0 and the step jumps to 16.
            if (c.V0 == 0) {
                c.V0 = 16u;
                goto L7;
            }
            c.V0 = 16u;
            a.WriteU16(c.S1 + 86U, (ushort)0u);
            a.WriteU16(c.S1 + 44U, (ushort)c.V0);
            goto L7;
            // This step waits on the same flag byte. It advances the step through L3 only once the
            // flag is nonzero and otherwise returns with nothing changed.
            L1:;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU8(c.V0 - 16828U);
            if (c.V0 != 0) {
                goto L3;
            }
            goto L7;
            L2:;
            // Calls the function pointer stored at a fixed word with A0 = 1 and A1 = 16, then
            // sign-extends the low 16 bits of the result.
            c.A0 = 1u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408U);
            c.A1 = 16u;
            c.RA = 2149162268u;
                        Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // A result of −1 sends the object to DestroyEntity_rchi at L5 instead of continuing.
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L5;
            }
            // The shifts and adds compute index × 52 (2x, 3x, 12x, 13x, 52x). Index 2 gives a
            // record 104 bytes past the fixed table base + 28652.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652U;
            c.S0 = c.V0 + c.V1;
            // Stores the index at offset 100 and the record address at offset 124, and ORs bit
            // 0x800000 into the 32-bit flags at offset 52, in both branches.
            c.V0 = a.ReadU32(c.S1 + 52U);
            c.V1 = 8388608u;
            a.WriteU32(c.S1 + 100U, c.A0);
            a.WriteU32(c.S1 + 124U, c.S0);
            c.V0 = c.V0 | c.V1;
            // Records form a linked list whose first word is the next pointer. The walk writes 8
            // into halfword 50 of each record until it reaches a null link, and it does not run at
            // all when the record address is 0.
            if (c.S0 == 0) {
                a.WriteU32(c.S1 + 52U, c.V0);
            } else {
                a.WriteU32(c.S1 + 52U, c.V0);
                c.V0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.S0 + 50U, (ushort)c.V0);
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // Shared exit for steps that advance: step + 1, stored back as a halfword.
            L3:;
            c.V0 = a.ReadU16(c.S1 + 44U);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 44U, (ushort)c.V0);
            goto L7;
            L4:;
            // The counter at offset 128 rises by 1 each call. Odd values add 1 to the halfword at
            // offset 6 and even values subtract 1, so that field alternates between two values.
            c.V0 = a.ReadU32(c.S1 + 128U);
            c.V0 = c.V0 + 1u;
            a.WriteU32(c.S1 + 128U, c.V0);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1 + 6U);
                c.V0 = c.V0 + 1u;
            } else {
                c.V0 = a.ReadU16(c.S1 + 6U);
                c.V0 = c.V0 - 1u;
            }
            a.WriteU16(c.S1 + 6U, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S1 + 128U);
            c.V0 = c.V0 & 7u;
            // Whenever the counter's low 3 bits are 0, which is every 8th call, the function
            // pointer at a fixed word is called with A0 = 1604.
            if (c.V0 == 0) {
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14372U);
                c.A0 = 1604u;
                c.RA = 2149162484u;
                                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = 2149162492u;
            func_8019E3C0(c, m);
            c.V1 = a.ReadU32(c.S1 + 8U);
            // Field 8 decreases by 512 per call only while it is at least −16383 as a signed
            // value. For example, −16000 becomes −16512 and then stays there.
            c.V0 = (uint)((int)c.V1 < -16383 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.V1 - 512u;
            } else {
                c.V0 = c.V1 - 512u;
                a.WriteU32(c.S1 + 8U, c.V0);
            }
            c.A0 = a.ReadU32(c.S1 + 124U);
            c.RA = 2149162528u;
            // RCHI_FindFirstUnkPrim gets the list head from offset 124. A nonzero result is marked
            // by setting its byte 43 to 1, and its position is then set.
            RCHI_FindFirstUnkPrim(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                a.WriteU8(c.S0 + 43U, (byte)c.V0);
                c.RA = 2149162548u;
                Random_rchi(c, m);
                // New x = signed field 2 + (random & 63) − 24, but if that reaches 257 the offset
                // is −40 instead. For example, x 250 with random 40 gives 266, so 250 + 40 − 40 =
                // 250 is used.
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 2U);
                c.V0 = c.V0 & 63u;
                c.V1 = c.V1 + c.V0;
                c.S2 = c.V1 - 24u;
                c.V0 = (uint)((int)c.S2 < 257 ? 1 : 0);
                if (c.V0 == 0) {
                    c.S2 = c.V1 - 40u;
                }
                // The record's offset 10 receives the object's signed field 6 minus 32.
                c.V0 = (uint)((short)(a.ReadU16(c.S1 + 6U)));
                a.WriteU16(c.S0 + 8U, (ushort)c.S2);
                c.S3 = c.V0 - 32u;
                a.WriteU16(c.S0 + 10U, (ushort)c.S3);
            }
            // Walks the list again and calls a fixed dispatcher target with A0 = the record for
            // every record whose byte 43 is nonzero.
            c.S0 = a.ReadU32(c.S1 + 124U);
            if (c.S0 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU8(c.S0 + 43U);
                    if (c.V0 != 0) {
                        c.A0 = c.S0;
                        c.RA = 2149162636u;
                        Dispatcher.Call(c, m, 2149161520u);
                    }
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // RCHI_AllocEntity is given a start address in A0 and A1 = A0 + 6016. S2 and S3 hold
            // the object's x + 24 and y + 32 for the child.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152U;
            c.A1 = c.A0 + 6016U;
            c.V0 = (uint)((short)(a.ReadU16(c.S1 + 2U)));
            c.V1 = (uint)((short)(a.ReadU16(c.S1 + 6U)));
            c.S2 = c.V0 + 24u;
            c.S3 = c.V1 + 32u;
            c.RA = 2149162684u;
            RCHI_AllocEntity(c, m);
            c.S0 = c.V0;
            // A0 = 21 is set on both paths, but it is only used when allocation succeeded, as the
            // kind passed to RCHI_CreateEntityFromCurrentEntity.
            if (c.S0 == 0) {
                c.A0 = 21u;
            } else {
                c.A0 = 21u;
                c.A1 = c.S0;
                c.RA = 2149162704u;
                RCHI_CreateEntityFromCurrentEntity(c, m);
                c.RA = 2149162712u;
                Random_rchi(c, m);
                // The child gets x = object x + 24 + (random & 31), y = object y + 32, halfword 48
                // = random & 3, and halfword 36 = 160.
                c.V0 = c.V0 & 31u;
                c.V0 = c.S2 + c.V0;
                a.WriteU16(c.S0 + 2U, (ushort)c.V0);
                a.WriteU16(c.S0 + 6U, (ushort)c.S3);
                c.RA = 2149162732u;
                Random_rchi(c, m);
                c.V0 = c.V0 & 3u;
                a.WriteU16(c.S0 + 48U, (ushort)c.V0);
                c.V0 = 160u;
                a.WriteU16(c.S0 + 36U, (ushort)c.V0);
            }
            // Row count = (24 − x) >> 4 as a signed value, capped at 3. For example, x = 0 gives
            // 1, x = −60 gives 84 >> 4 = 5 and is capped to 3, and x = 30 gives −1, so no rows are
            // written.
            c.V0 = (uint)((short)(a.ReadU16(c.S1 + 2U)));
            c.V1 = 24u;
            c.T1 = c.V1 - c.V0;
            c.T1 = (uint)((int)c.T1 >> 4);
            c.V0 = (uint)((int)c.T1 < 4 ? 1 : 0);
            if (c.V0 != 0) {
                c.T0 = 914u;
            } else {
                c.T0 = 914u;
                c.T1 = 3u;
            }
            c.A2 = 2149056512u;
            c.A2 = c.A2 + 2052U;
            // This is the same 4-halfword row copy as the setup step, starting at column 914 with
            // source data at a fixed base + 2052, run for the computed row count.
            if ((int)c.T1 <= 0) {
                c.A3 = 0u;
            } else {
                c.A3 = 0u;
                c.T3 = 2147942400u;
                c.T3 = c.T3 + 12420U;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A1 = 0u;
                    c.T2 = c.T0 << 1;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.A0 = c.A1 << 5;
                        c.A1 = c.A1 + 1u;
                        c.V0 = a.ReadU32(c.T3);
                        c.V1 = a.ReadU16(c.A2);
                        c.V0 = c.T2 + c.V0;
                        c.V0 = c.V0 - c.A0;
                        a.WriteU16(c.V0, (ushort)c.V1);
                        c.V0 = (uint)(c.A1 < 4 ? 1 : 0);
                        if (c.V0 == 0) {
                            break;
                        }
                        c.A2 = c.A2 + 2u;
                    }
                    c.A2 = c.A2 + 2u;
                    c.A3 = c.A3 + 1u;
                    c.V0 = (uint)((int)c.A3 < (int)c.T1 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.T0 = c.T0 - 1u;
                }
                c.T0 = c.T0 - 1u;
            }
            // When the signed x drops below −40 the object destroys itself; otherwise the call
            // ends at L7.
            c.V0 = (uint)((short)(a.ReadU16(c.S1 + 2U)));
            c.V0 = (uint)((int)c.V0 < -40 ? 1 : 0);
            if (c.V0 == 0) {
                goto L7;
            }
            L5:;
            c.A0 = c.S1;
            c.RA = 2149162896u;
            DestroyEntity_rchi(c, m);
            goto L7;
            L6:;
            // Bit 128 of a halfword at a fixed address is edge-detected using the latch at offset
            // 48. The first call that sees the bit set adds 1 to offset 86 and sets the latch, and
            // later calls while the bit stays set return early. The latch is cleared once the bit
            // is clear.
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 29848U);
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1 + 48U);
                if (c.V0 != 0) {
                    goto L7;
                }
                c.V0 = a.ReadU16(c.S1 + 86U);
                c.V1 = a.ReadU16(c.S1 + 48U);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 | 1u;
                a.WriteU16(c.S1 + 86U, (ushort)c.V0);
                a.WriteU16(c.S1 + 48U, (ushort)c.V1);
            } else {
                a.WriteU16(c.S1 + 48U, (ushort)0u);
            }
            // Bit 32 works the same way with the latch at offset 46, except that it subtracts 1
            // from offset 86. This check is reached only when the first bit did not cause an early
            // return.
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 29848U);
            c.V0 = c.V0 & 32u;
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1 + 46U);
                if (c.V0 == 0) {
                    c.V0 = a.ReadU16(c.S1 + 86U);
                    c.V1 = a.ReadU16(c.S1 + 46U);
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 | 1u;
                    a.WriteU16(c.S1 + 86U, (ushort)c.V0);
                    a.WriteU16(c.S1 + 46U, (ushort)c.V1);
                }
            } else {
                a.WriteU16(c.S1 + 46U, (ushort)0u);
            }
            L7:;
            // Restores the registers saved in the prologue, in the same 48-byte layout, and
            // releases the frame.
            c.RA = a.ReadU32(c.SP + 40U);
            c.S3 = a.ReadU32(c.SP + 36U);
            c.S2 = a.ReadU32(c.SP + 32U);
            c.S1 = a.ReadU32(c.SP + 28U);
            c.S0 = a.ReadU32(c.SP + 24U);
            c.SP = c.SP + 48u;
            return;
            L8:;
            // From this handler on, the object fields are addressed through S2 instead of S1.
            // RCHI_InitializeEntity runs with a fixed base + 1596, and then fields 62, 60, 86 and
            // bytes 70 and 71 are set, and bit 0x400000 is ORed into the flags at offset 52.
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 1596U;
            c.RA = 2149163868u;
            RCHI_InitializeEntity(c, m);
            c.V0 = 32u;
            a.WriteU16(c.S2 + 62U, (ushort)c.V0);
            c.V0 = 24u;
            a.WriteU8(c.S2 + 70U, (byte)c.V0);
            c.V0 = 32u;
            a.WriteU8(c.S2 + 71U, (byte)c.V0);
            c.V0 = 2u;
            a.WriteU16(c.S2 + 60U, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S2 + 52U);
            c.V1 = 4194304u;
            a.WriteU16(c.S2 + 86U, (ushort)0u);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S2 + 52U, c.V0);
            // This reads the byte at the address just after the flag used by the first step's
            // setup. When it is nonzero, the source data starts 24 bytes later.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU8(c.V0 - 16827U);
            c.S0 = 2149056512u;
            c.S0 = c.S0 + 2076U;
            if (c.V0 == 0) {
                c.A2 = 159u;
            } else {
                c.A2 = 159u;
                c.S0 = c.S0 + 24U;
            }
            // Copies 3 rows of 4 halfwords starting at column 159, using the same address rule as
            // the other row copies.
            c.S4 = 0u;
            c.T0 = 2147942400u;
            c.T0 = c.T0 + 12420U;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0u;
                c.A3 = c.A2 << 1;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.A1 << 5;
                    c.A1 = c.A1 + 1u;
                    c.V0 = a.ReadU32(c.T0);
                    c.V1 = a.ReadU16(c.S0);
                    c.V0 = c.A3 + c.V0;
                    c.V0 = c.V0 - c.A0;
                    a.WriteU16(c.V0, (ushort)c.V1);
                    c.V0 = (uint)(c.A1 < 4 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S0 + 2u;
                }
                c.S0 = c.S0 + 2u;
                c.S4 = c.S4 + 1u;
                c.V0 = (uint)(c.S4 < 3 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A2 = c.A2 - 1u;
            }
            c.A2 = c.A2 - 1u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU8(c.V0 - 16827U);
            // If that second flag is set, the object is destroyed at L13 without building any
            // records.
            if (c.V0 != 0) {
                c.A0 = 4u;
                goto L13;
            }
            c.A0 = 4u;
            c.V0 = 2147745792u;
            // Calls the function pointer at a fixed word with A0 = 4 and A1 = 2. A result of −1
            // (after 16-bit sign extension) destroys the object; otherwise the record address is
            // the table base + 52 × index.
            c.V0 = a.ReadU32(c.V0 - 14408U);
            c.A1 = 2u;
            c.RA = 2149164064u;
                        Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L13;
            }
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652U;
            c.T4 = c.V0 + c.V1;
            c.S0 = 2149056512u;
            c.S0 = c.S0 + 2124U;
            c.S1 = c.S2 + 188U;
            c.S4 = 0u;
            c.S3 = c.S2 + 218U;
            c.V1 = 8388608u;
            c.T3 = 15u;
            // Builds corner values from the object position: x + 23, x − 9, x − 25, y + 30 and y −
            // 34. Each value is written to a pair of offsets in the record (for example 8 and 32,
            // 20 and 44), together with fixed bytes and halfwords.
            c.A2 = (uint)((short)(a.ReadU16(c.S2 + 2U)));
            c.A1 = 132u;
            a.WriteU32(c.S2 + 100U, c.A0);
            c.A0 = (uint)((short)(a.ReadU16(c.S2 + 6U)));
            c.V0 = a.ReadU32(c.S2 + 52U);
            c.T2 = 106u;
            a.WriteU32(c.S2 + 124U, c.T4);
            c.T1 = c.A2 + 23u;
            c.A3 = c.A2 - 9u;
            c.T0 = c.A0 + 30u;
            c.A0 = c.A0 - 34u;
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S2 + 52U, c.V0);
            c.V0 = 7u;
            a.WriteU16(c.T4 + 14U, (ushort)c.V0);
            c.V0 = 148u;
            a.WriteU8(c.T4 + 36U, (byte)c.V0);
            a.WriteU8(c.T4 + 12U, (byte)c.V0);
            c.V0 = 180u;
            c.V1 = 196u;
            a.WriteU16(c.T4 + 32U, (ushort)c.T1);
            a.WriteU16(c.T4 + 8U, (ushort)c.T1);
            c.T1 = 2u;
            c.A2 = c.A2 - 25u;
            a.WriteU16(c.T4 + 26U, (ushort)c.T3);
            a.WriteU8(c.T4 + 48U, (byte)c.V0);
            a.WriteU8(c.T4 + 24U, (byte)c.V0);
            a.WriteU8(c.T4 + 25U, (byte)c.A1);
            a.WriteU8(c.T4 + 13U, (byte)c.A1);
            a.WriteU8(c.T4 + 49U, (byte)c.V1);
            a.WriteU8(c.T4 + 37U, (byte)c.V1);
            a.WriteU16(c.T4 + 44U, (ushort)c.A3);
            a.WriteU16(c.T4 + 20U, (ushort)c.A3);
            a.WriteU16(c.T4 + 22U, (ushort)c.T0);
            a.WriteU16(c.T4 + 10U, (ushort)c.T0);
            a.WriteU16(c.T4 + 46U, (ushort)c.A0);
            a.WriteU16(c.T4 + 34U, (ushort)c.A0);
            a.WriteU16(c.T4 + 38U, (ushort)c.T2);
            a.WriteU16(c.T4 + 50U, (ushort)c.T1);
            // The second record is found through the first record's link word. It gets the same y
            // values, but with its x pair shifted left by 32 compared with the first record.
            c.T4 = a.ReadU32(c.T4);
            c.V0 = 8u;
            a.WriteU16(c.T4 + 14U, (ushort)c.V0);
            c.V0 = 188u;
            a.WriteU8(c.T4 + 36U, (byte)c.V0);
            a.WriteU8(c.T4 + 12U, (byte)c.V0);
            c.V0 = 204u;
            a.WriteU16(c.T4 + 26U, (ushort)c.T3);
            a.WriteU8(c.T4 + 48U, (byte)c.V0);
            a.WriteU8(c.T4 + 24U, (byte)c.V0);
            a.WriteU8(c.T4 + 25U, (byte)c.A1);
            a.WriteU8(c.T4 + 13U, (byte)c.A1);
            a.WriteU8(c.T4 + 49U, (byte)c.V1);
            a.WriteU8(c.T4 + 37U, (byte)c.V1);
            a.WriteU16(c.T4 + 32U, (ushort)c.A3);
            a.WriteU16(c.T4 + 8U, (ushort)c.A3);
            a.WriteU16(c.T4 + 44U, (ushort)c.A2);
            a.WriteU16(c.T4 + 20U, (ushort)c.A2);
            a.WriteU16(c.T4 + 22U, (ushort)c.T0);
            a.WriteU16(c.T4 + 10U, (ushort)c.T0);
            a.WriteU16(c.T4 + 46U, (ushort)c.A0);
            a.WriteU16(c.T4 + 34U, (ushort)c.A0);
            a.WriteU16(c.T4 + 38U, (ushort)c.T2);
            a.WriteU16(c.T4 + 50U, (ushort)c.T1);
            // Processes 15 slots of 188 bytes each, the first starting 188 bytes after the object.
            // For each slot it destroys it, calls a fixed target with A0 = 33, A1 = the object and
            // A2 = the slot, and then applies 4 table halfwords.
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S1;
                c.RA = 2149164400u;
                DestroyEntity_rchi(c, m);
                c.A0 = 33u;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 2149164416u;
                                Dispatcher.Call(c, m, 2149176032u);
                c.V0 = a.ReadU16(c.S0);
                c.S0 = c.S0 + 2u;
                c.S4 = c.S4 + 1u;
                c.S1 = c.S1 + 188u;
                // S3 runs 30 bytes ahead of the slot just processed. The four table values
                // therefore set the slot's offset 48, subtract from its offsets 2 and 6, and set
                // its offset 30, using 60 table halfwords over the whole loop.
                a.WriteU16(c.S3 + 18U, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S3 - 28U);
                c.V1 = a.ReadU16(c.S0);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S3 - 28U, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S3 - 24U);
                c.V1 = a.ReadU16(c.S0);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S3 - 24U, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0);
                c.S0 = c.S0 + 2u;
                a.WriteU16(c.S3 + 0U, (ushort)c.V0);
                c.V0 = (uint)(c.S4 < 15 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S3 = c.S3 + 188u;
            }
            c.S3 = c.S3 + 188u;
            goto L16;
            L9:;
            // This step does nothing until bit 0x100 of the flags at offset 52 is set. The mask
            // 0xFFFFFEFF then clears that bit, so the work below runs once per time the bit is
            // set.
            c.V0 = a.ReadU32(c.S2 + 52U);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0) {
                goto L16;
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372U);
            c.S0 = 2149056512u;
            c.S0 = c.S0 + 2076U;
            c.A0 = 1604u;
            c.RA = 2149164552u;
                        Dispatcher.Call(c, m, c.V0);
            c.A1 = 0u;
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 12420U;
            c.V1 = 32u;
            // The counter n at offset 132 rises by 1. Byte 70 gains 248, which wraps to −8 as a
            // byte, and the halfword at offset 16 drops by 8.
            c.V0 = a.ReadU16(c.S2 + 132U);
            c.A0 = 4294967039u;
            a.WriteU16(c.S2 + 62U, (ushort)c.V1);
            c.V1 = a.ReadU8(c.S2 + 70U);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 132U, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S2 + 52U);
            c.V1 = c.V1 + 248u;
            a.WriteU8(c.S2 + 70U, (byte)c.V1);
            c.V0 = c.V0 & c.A0;
            a.WriteU32(c.S2 + 52U, c.V0);
            // Copies one row of 4 halfwords from the fixed base + 2076 + 2 × (24 − 4n) to column
            // 156 + n. For n = 1 the source is base + 2116 and the column is 157.
            c.V0 = a.ReadU16(c.S2 + 16U);
            c.A0 = (uint)((short)(a.ReadU16(c.S2 + 132U)));
            c.V0 = c.V0 - 8u;
            c.V1 = c.A0 << 2;
            a.WriteU16(c.S2 + 16U, (ushort)c.V0);
            c.V0 = 24u;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 1;
            c.S0 = c.V0 + c.S0;
            c.A2 = c.A0 + 156u;
            c.A2 = c.A2 << 1;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.A1 << 5;
                c.A1 = c.A1 + 1u;
                c.V0 = a.ReadU32(c.A3);
                c.V1 = a.ReadU16(c.S0);
                c.V0 = c.A2 + c.V0;
                c.V0 = c.V0 - c.A0;
                a.WriteU16(c.V0, (ushort)c.V1);
                c.V0 = (uint)(c.A1 < 4 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S0 = c.S0 + 2u;
            }
            c.S0 = c.S0 + 2u;
            // The shifts compute 940 × (n − 1), which equals 5 slots of 188 bytes. The loop then
            // adds 1 to the step halfword (offset 44) of the 5 slots in group n that follow the
            // object.
            c.V1 = (uint)((short)(a.ReadU16(c.S2 + 132U)));
            c.S4 = 0u;
            c.V1 = c.V1 - 1u;
            c.V0 = c.V1 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.S1 = c.S2 + c.V0;
            c.A0 = c.S1 + 232u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.A0);
                c.S4 = c.S4 + 1u;
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A0, (ushort)c.V0);
                c.V0 = (uint)(c.S4 < 5 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.A0 + 188u;
            }
            c.A0 = c.A0 + 188u;
            c.S5 = 2148007936u;
            c.S5 = c.S5 - 10152U;
            c.A0 = c.S5;
            c.A1 = c.S5 + 6016U;
            c.V0 = (uint)((short)(a.ReadU16(c.S2 + 2U)));
            c.V1 = (uint)((short)(a.ReadU16(c.S2 + 132U)));
            c.S3 = (uint)((short)(a.ReadU16(c.S2 + 6U)));
            // The child x is object x − 32 + 12n. A first child is made with kind 2, y + 16 and
            // halfword 48 = 49171 if allocation succeeds.
            c.S0 = c.V0 - 32u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.S0 + c.V0;
            c.RA = 2149164824u;
            RCHI_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0) {
                c.S4 = 0u;
            } else {
                c.S4 = 0u;
                c.A0 = 2u;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 2149164852u;
                                Dispatcher.Call(c, m, 2149176032u);
                c.V0 = c.S3 + 16u;
                a.WriteU16(c.S1 + 6U, (ushort)c.V0);
                c.V0 = 49171u;
                a.WriteU16(c.S1 + 2U, (ushort)c.S0);
                a.WriteU16(c.S1 + 48U, (ushort)c.V0);
            }
            c.A0 = c.S5;
            // Makes three allocation attempts, counted even when allocation fails. Each child gets
            // kind 6, the same x, y = object y + 32 − 8 × (random & 3), and halfword 48 = 49168;
            // random 3 gives y + 8.
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = c.S5 + 6016U;
                c.RA = 2149164884u;
                RCHI_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0) {
                    c.S4 = c.S4 + 1u;
                } else {
                    c.S4 = c.S4 + 1u;
                    c.A0 = 6u;
                    c.A1 = c.S2;
                    c.A2 = c.S1;
                    c.RA = 2149164912u;
                                        Dispatcher.Call(c, m, 2149176032u);
                    a.WriteU16(c.S1 + 2U, (ushort)c.S0);
                    c.RA = 2149164920u;
                    Random_rchi(c, m);
                    c.V0 = c.V0 & 3u;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 - 32u;
                    c.V0 = c.S3 - c.V0;
                    a.WriteU16(c.S1 + 6U, (ushort)c.V0);
                    c.V0 = 49168u;
                    a.WriteU16(c.S1 + 48U, (ushort)c.V0);
                }
                c.V0 = (uint)(c.S4 < 3 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.S5;
            }
            c.A0 = c.S5;
            // The object's step advances by the counter n, and the new value is stored at L15.
            c.V0 = a.ReadU16(c.S2 + 44U);
            c.V1 = a.ReadU16(c.S2 + 132U);
            c.V0 = c.V0 + c.V1;
            goto L15;
            L10:;
            // Follows the record at offset 124 to the next one and sets that one's halfword 50 to
            // 8. It also starts the timer at offset 148 at 20 and sets the step to 8.
            c.T4 = a.ReadU32(c.S2 + 124U);
            c.V1 = 8u;
            c.T4 = a.ReadU32(c.T4);
            c.V0 = 20u;
            a.WriteU16(c.T4 + 50U, (ushort)c.V1);
            a.WriteU16(c.S2 + 148U, (ushort)c.V0);
            a.WriteU16(c.S2 + 44U, (ushort)c.V1);
            goto L16;
            L11:;
            // Narrows the first record by moving byte 48 down 16 and halfword 44 up 16, mirrored
            // into offsets 24 and 20. Allocation here uses a different start address with the same
            // 6016-byte span.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 22184U;
            c.T4 = a.ReadU32(c.S2 + 124U);
            c.A1 = c.A0 + 6016U;
            c.V0 = a.ReadU8(c.T4 + 48U);
            c.V1 = a.ReadU16(c.T4 + 44U);
            c.V0 = c.V0 - 16u;
            c.V1 = c.V1 + 16u;
            a.WriteU8(c.T4 + 48U, (byte)c.V0);
            a.WriteU8(c.T4 + 24U, (byte)c.V0);
            a.WriteU16(c.T4 + 44U, (ushort)c.V1);
            a.WriteU16(c.T4 + 20U, (ushort)c.V1);
            c.RA = 2149165060u;
            RCHI_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0) {
                c.A0 = 12u;
            } else {
                c.A0 = 12u;
                c.A1 = c.S1;
                c.RA = 2149165080u;
                RCHI_CreateEntityFromCurrentEntity(c, m);
                // A successful kind 12 child is placed at x = 224 and y = 120, each minus a
                // halfword read from a fixed address, and gets halfword 48 = 3. The timer and step
                // are set whether or not allocation worked.
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 12430U);
                c.V0 = 224u;
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S1 + 2U, (ushort)c.V0);
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 12434U);
                c.V0 = 3u;
                a.WriteU16(c.S1 + 48U, (ushort)c.V0);
                c.V0 = 120u;
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S1 + 6U, (ushort)c.V0);
            }
            c.V0 = 20u;
            a.WriteU16(c.S2 + 148U, (ushort)c.V0);
            c.V0 = 8u;
            goto L15;
            L12:;
            c.T4 = a.ReadU32(c.S2 + 124U);
            c.V0 = 8u;
            a.WriteU16(c.T4 + 50U, (ushort)c.V0);
            a.WriteU16(c.S2 + 60U, (ushort)0u);
            // Sets the flag byte that the setup handler at L8 checks to 1, so that handler
            // destroys any later object at once. It then calls the function pointer at a fixed
            // word with A0 = 89 and falls through to destroy this object.
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 14228U);
            c.V0 = 1u;
            c.At = 2147745792u;
            a.WriteU8(c.At - 16827U, (byte)c.V0);
            c.A0 = 89u;
            c.RA = 2149165188u;
                        Dispatcher.Call(c, m, c.V1);
            L13:;
            c.A0 = c.S2;
            c.RA = 2149165196u;
            DestroyEntity_rchi(c, m);
            goto L16;
            L14:;
            // The timer at offset 148 is decremented, and only its low 16 bits are tested.
            // Starting from 20, the step becomes 1 on the 20th call; starting from 0, it wraps to
            // 65535.
            c.V0 = a.ReadU16(c.S2 + 148U);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S2 + 148U, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.V0 = 1u;
                goto L16;
            }
            c.V0 = 1u;
            L15:;
            a.WriteU16(c.S2 + 44U, (ushort)c.V0);
            L16:;
            // Restores RA and S0–S5 from the stack at offsets 16 to 40 and releases 48 bytes.
            c.RA = a.ReadU32(c.SP + 40U);
            c.S5 = a.ReadU32(c.SP + 36U);
            c.S4 = a.ReadU32(c.SP + 32U);
            c.S3 = a.ReadU32(c.SP + 28U);
            c.S2 = a.ReadU32(c.SP + 24U);
            c.S1 = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 48u;
            return;
            L17:;
            // Fields 128 and 132 become 96, and field 136 becomes 32 + (SoTN_main.rand & 63), a
            // value from 32 to 95. This happens before the object is initialized with a fixed base
            // + 1668, after which offset 86 is set to 31.
            c.V0 = 96u;
            a.WriteU32(c.S1 + 128U, c.V0);
            a.WriteU32(c.S1 + 132U, c.V0);
            c.RA = 2149165460u;
            SoTN_main.rand(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1668U;
            c.V0 = c.V0 & 63u;
            c.V0 = c.V0 + 32u;
            a.WriteU32(c.S1 + 136U, c.V0);
            c.RA = 2149165484u;
            RCHI_InitializeEntity(c, m);
            c.V0 = 31u;
            a.WriteU16(c.S1 + 86U, (ushort)c.V0);
            goto L23;
            L18:;
            c.RA = 2149165504u;
            // The step advances only when three conditions hold: the 16-bit distance from
            // RCHI_GetDistanceToPlayerX is below field 132, the 16-bit result of func_8019E348 is
            // below field 128, and bit 2 of RCHI_GetSideToPlayer is clear. Both comparisons are
            // signed.
            RCHI_GetDistanceToPlayerX(c, m);
            c.S0 = c.V0;
            c.RA = 2149165512u;
            func_8019E348(c, m);
            c.V1 = c.V0;
            c.S0 = c.S0 << 16;
            c.V0 = a.ReadU32(c.S1 + 132U);
            c.S0 = (uint)((int)c.S0 >> 16);
            c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
            if (c.S0 == 0) {
                c.V0 = c.V1 << 16;
                goto L23;
            }
            c.V0 = c.V1 << 16;
            c.V1 = a.ReadU32(c.S1 + 128U);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                goto L23;
            }
            c.RA = 2149165568u;
            RCHI_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 2u;
            if (c.V0 != 0) {
                goto L23;
            }
            c.V0 = a.ReadU16(c.S1 + 44U);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 44U, (ushort)c.V0);
            goto L23;
            L19:;
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 2272U;
            c.A1 = c.S1;
            c.RA = 2149165616u;
            RCHI_AnimateEntity(c, m);
            // A nonzero return from RCHI_AnimateEntity keeps this step waiting, so the code below
            // runs only on a call where the helper returns 0.
            if (c.V0 != 0) {
                goto L23;
            }
            c.RA = 2149165632u;
            // Offset 20 is set to the inverse of bit 0 of the side result. The x speed at offset 8
            // becomes +16384 when offset 20 is nonzero and −16384 otherwise, and offset 12 gets
            // 73728 in both cases.
            RCHI_GetSideToPlayer(c, m);
            c.V1 = 65536u;
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(c.S1 + 20U, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 20U);
            c.V1 = c.V1 | 8192u;
            if (c.V0 == 0) {
                a.WriteU32(c.S1 + 12U, c.V1);
            } else {
                a.WriteU32(c.S1 + 12U, c.V1);
                c.V0 = 16384u;
                goto L20;
            }
            c.V0 = 4294950912u;
            L20:;
            a.WriteU32(c.S1 + 8U, c.V0);
            c.RA = 2149165684u;
            Random_rchi(c, m);
            // Offset 80 becomes 3 × (random & 3), so 0, 3, 6 or 9, and offset 82 is reset to 0
            // before the step advances.
            c.V0 = c.V0 & 3u;
            c.V1 = c.V0 << 1;
            c.A0 = a.ReadU16(c.S1 + 44U);
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.S1 + 80U, (ushort)c.V1);
            a.WriteU16(c.S1 + 82U, (ushort)0u);
            c.A0 = c.A0 + 1u;
            a.WriteU16(c.S1 + 44U, (ushort)c.A0);
            goto L23;
            L21:;
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 2244U;
            c.A1 = c.S1;
            c.RA = 2149165736u;
            RCHI_AnimateEntity(c, m);
            c.S0 = 0u;
            c.RA = 2149165744u;
            func_8019E3C0(c, m);
            // Queries a function pointer with A0 = x, A1 = y + 32, A2 = a 4-byte output slot at SP
            // + 16 and A3 = 0. If the output has bit 1 or bit 8 set, field 12 is cleared.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A1 = (uint)((short)(a.ReadU16(c.S1 + 6U)));
            c.A0 = (uint)((short)(a.ReadU16(c.S1 + 2U)));
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404U);
            c.A1 = c.A1 + 32u;
            c.RA = 2149165780u;
                        Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16U);
            c.V0 = c.V0 & 9u;
            if (c.V0 != 0) {
                a.WriteU32(c.S1 + 12U, 0u);
                c.S0 = 1u;
            }
            c.RA = 2149165816u;
            // S0 records whether either exit condition held: the query hit, or the func_8019E348
            // result being below field 136 (signed).
            func_8019E348(c, m);
            c.V1 = a.ReadU32(c.S1 + 136U);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) {
                c.S0 = 1u;
            }
            if (c.S0 == 0) {
                goto L23;
            }
            // When an exit condition held, the x speed becomes +98304 if offset 20 is nonzero and
            // −98304 otherwise (0xFFFE0000 | 0x8000). Field 124 is set to 2048 and the step to 4.
            c.V0 = a.ReadU16(c.S1 + 20U);
            if (c.V0 != 0) {
                c.V0 = 65536u;
            } else {
                c.V0 = 65536u;
                c.V0 = 4294836224u;
            }
            c.V0 = c.V0 | 32768u;
            a.WriteU32(c.S1 + 8U, c.V0);
            c.V0 = 2048u;
            a.WriteU32(c.S1 + 124U, c.V0);
            c.V0 = 4u;
            a.WriteU16(c.S1 + 44U, (ushort)c.V0);
            goto L23;
            L22:;
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 2244U;
            c.A1 = c.S1;
            c.RA = 2149165912u;
            RCHI_AnimateEntity(c, m);
            c.RA = 2149165920u;
            func_8019E3C0(c, m);
            // Adding 65536 and comparing unsigned with 131072 tests whether field 12 lies outside
            // −65536 to 65536. When it does, the step in field 124 is negated; for example, 67584
            // flips a step of 2048 to −2048.
            c.V0 = a.ReadU32(c.S1 + 12U);
            c.V1 = 65536u;
            c.V0 = c.V0 + c.V1;
            c.V1 = 131072u;
            c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
            if (c.V1 != 0) {
                c.V0 = a.ReadU32(c.S1 + 124U);
                c.V0 = 0u - c.V0;
                a.WriteU32(c.S1 + 124U, c.V0);
            }
            c.V0 = a.ReadU32(c.S1 + 12U);
            c.V1 = a.ReadU32(c.S1 + 124U);
            c.A1 = (uint)((short)(a.ReadU16(c.S1 + 6U)));
            c.A0 = (uint)((short)(a.ReadU16(c.S1 + 2U)));
            // Field 12 is advanced by field 124. Only a positive result triggers the query at y +
            // 4, which clears field 12 when the output has bit 1 or bit 8 set.
            c.V0 = c.V0 + c.V1;
            if ((int)c.V0 <= 0) {
                a.WriteU32(c.S1 + 12U, c.V0);
            } else {
                a.WriteU32(c.S1 + 12U, c.V0);
                c.A1 = c.A1 + 4u;
                c.A2 = c.SP + 16u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404U);
                c.A3 = 0u;
                c.RA = 2149166020u;
                                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16U);
                c.V0 = c.V0 & 9u;
                if (c.V0 != 0) {
                    a.WriteU32(c.S1 + 12U, 0u);
                }
            }
            L23:;
            // Restores RA, S1 and S0 from offsets 64, 60 and 56 and adds 72 to SP.
            c.RA = a.ReadU32(c.SP + 64U);
            c.S1 = a.ReadU32(c.SP + 60U);
            c.S0 = a.ReadU32(c.SP + 56U);
            c.SP = c.SP + 72u;
        }
    }
}
