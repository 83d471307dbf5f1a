/*
 * Runs one call's worth of a cutscene entity as a state machine over the registers in CpuContext
 * and the memory in PSMemory. The entity address arrives in A0. Its 16-bit step at offset 44 picks
 * a handler through an 8-entry table of code addresses. One handler starts the script through
 * SetCutsceneScript_sel. Others reshape linked display nodes over several calls, counting down the
 * halfword at base-15516 (base meaning 2149318656 in these comments) and then setting the step.
 * One interprets a script byte stream through the pointer at base-15532, looping over control
 * opcodes and returning after one character, wait or blocking opcode. Every path ending at Exit
 * restores the saved registers and pops the 72-byte stack frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_sel
{
    /// <summary>
    /// Each call does one step's work and returns, so an effect that spans many calls advances once
    /// per call and keeps all its progress in memory, not in locals.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SEL_EntityCutscene_Impl(CpuContext c, IMemory m)
    {
        // The cast assumes m is a PSMemory; any other IMemory implementation throws
        // InvalidCastException here.
        PSMemory mem = (PSMemory)m;
        // Opens a 72-byte stack frame. S0–S5 and RA are saved at SP+40..64, SP+32..39 is the
        // 8-byte rectangle buffer S5 points to for MoveImage, and SP+16..24 carry the extra
        // LoadTPage arguments.
        c.SP -= 0x48;
        mem.WriteU32(c.SP + 0x30, c.S2);
        // S2 keeps the entity address for the whole call; every step read and write goes through
        // it.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 0x40, c.RA);
        mem.WriteU32(c.SP + 0x3C, c.S5);
        c.S5 = c.SP + 0x20;
        mem.WriteU32(c.SP + 0x38, c.S4);
        mem.WriteU32(c.SP + 0x34, c.S3);
        mem.WriteU32(c.SP + 0x2C, c.S1);
        mem.WriteU32(c.SP + 0x28, c.S0);
        // The step halfword at entity+44 is zero-extended, so only 0–7 pass the test. Any value
        // from 8 up skips the table and goes straight to Exit with no work done.
        c.V1 = mem.ReadU16(c.S2 + 44);
        c.V0 = (uint)((int) c.V1 < 0x8 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The entry address is 2149187584 + 31988 + step*4; e.g. step 3 reads the word 12
            // bytes past the table start.
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 31988);
            // The word read is matched against known handler addresses by a binary search. Each
            // constant written in hex matches the label it jumps to; e.g. 2149280328 is
            // 0x801B6A48.
            uint target = c.V0;
            if (target <= 2149281684u)
            {
                if (target <= 2149280832u)
                {
                    if (target <= 2149280556u)
                    {
                        if (target <= 2149280436u)
                        {
                            if (target == 2149280328u)
                            {
                                goto L_801B6A48;
                            }

                            if (target == 2149280436u)
                            {
                                goto L_801B6AB4;
                            }
                        }
                        else
                        {
                            if (target == 2149280456u)
                            {
                                goto L_801B6AC8;
                            }

                            if (target == 2149280556u)
                            {
                                goto L_801B6B2C;
                            }
                        }
                    }
                    else if (target <= 2149280740u)
                    {
                        if (target == 2149280568u)
                        {
                            goto L_801B6B38;
                        }

                        if (target == 2149280740u)
                        {
                            goto L_801B6BE4;
                        }
                    }
                    else
                    {
                        if (target == 2149280784u)
                        {
                            goto L_801B6C10;
                        }

                        if (target == 2149280832u)
                        {
                            goto L_801B6C40;
                        }
                    }
                }
                else if (target <= 2149281476u)
                {
                    if (target <= 2149281208u)
                    {
                        if (target == 2149280896u)
                        {
                            goto L_801B6C80;
                        }

                        if (target == 2149281208u)
                        {
                            goto L_801B6DB8;
                        }
                    }
                    else
                    {
                        if (target == 2149281328u)
                        {
                            goto L_801B6E30;
                        }

                        if (target == 2149281476u)
                        {
                            goto L_801B6EC4;
                        }
                    }
                }
                else if (target <= 2149281556u)
                {
                    if (target == 2149281516u)
                    {
                        goto L_801B6EEC;
                    }

                    if (target == 2149281556u)
                    {
                        goto L_801B6F14;
                    }
                }
                else
                {
                    if (target == 2149281612u)
                    {
                        goto L_801B6F4C;
                    }

                    if (target == 2149281684u)
                    {
                        goto L_801B6F94;
                    }
                }
            }
            else if (target <= 2149282376u)
            {
                if (target <= 2149282056u)
                {
                    if (target <= 2149281884u)
                    {
                        if (target == 2149281776u)
                        {
                            goto L_801B6FF0;
                        }

                        if (target == 2149281884u)
                        {
                            goto L_801B705C;
                        }
                    }
                    else
                    {
                        if (target == 2149281980u)
                        {
                            goto L_801B70BC;
                        }

                        if (target == 2149282056u)
                        {
                            goto L_801B7108;
                        }
                    }
                }
                else if (target <= 2149282124u)
                {
                    if (target == 2149282108u)
                    {
                        goto L_801B713C;
                    }

                    if (target == 2149282124u)
                    {
                        goto L_801B714C;
                    }
                }
                else
                {
                    if (target == 2149282316u)
                    {
                        goto L_801B720C;
                    }

                    if (target == 2149282376u)
                    {
                        goto L_801B7248;
                    }
                }
            }
            else if (target <= 2149282792u)
            {
                if (target <= 2149282468u)
                {
                    if (target == 2149282408u)
                    {
                        goto L_801B7268;
                    }

                    if (target == 2149282468u)
                    {
                        goto L_801B72A4;
                    }
                }
                else
                {
                    if (target == 2149282736u)
                    {
                        goto L_801B73B0;
                    }

                    if (target == 2149282792u)
                    {
                        goto L_801B73E8;
                    }
                }
            }
            else if (target <= 2149283148u)
            {
                if (target == 2149282988u)
                {
                    goto L_801B74AC;
                }

                if (target == 2149283148u)
                {
                    goto L_801B754C;
                }
            }
            else
            {
                if (target == 2149283304u)
                {
                    goto L_801B75E8;
                }

                if (target == 2149283520u)
                {
                    goto L_801B76C0;
                }

                // This table value leads straight to Exit, so a step holding it does nothing.
                if (target == 2149283528u)
                {
                    goto Exit;
                }
            }

            // A table value that matches no handler is passed to Dispatcher.Call, which runs the
            // code at that address, and this method returns right after.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Starts the script. SetCutsceneScript_sel gets A0 = 2149122048 - 19708. A zero low byte
        // in its V0 result leaves the step unchanged, so the same attempt is made again on the
        // next call.
        L_801B6A48:
            c.A0 = 2149122048u;
            c.A0 = c.A0 - 19708u;
            c.RA = 2149280344u;
            SetCutsceneScript_sel(c, m);
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0u)
            {
                c.A0 = 8388608u;
                goto Exit;
            }

            // On success, 8388608 | 8192 = 8396800 is ORed into the entity's word at +52.
            c.A0 = 8388608u;
            c.A0 = c.A0 | 8192u;
            c.V0 = mem.ReadU32(c.S2 + 52);
            c.V1 = 1u;
            // Clears the bit-flag word at base-15384, the word at 2149384192+27392 and the skip
            // word at base-15536, and sets the word at 2147745792-14588 to 1. L_801B76C0 later
            // writes that word back to 0.
            c.At = 2149318656u;
            mem.WriteU32(c.At - 15384u, 0u);
            c.At = 2149384192u;
            mem.WriteU32(c.At + 27392, 0u);
            c.At = 2149318656u;
            mem.WriteU32(c.At - 15536u, 0u);
            c.At = 2147745792u;
            mem.WriteU32(c.At - 14588u, c.V1);
            c.V0 = c.V0 | c.A0;
            mem.WriteU32(c.S2 + 52, c.V0);
            // Advances the step by one and copies the word at base-15476 into entity+100.
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V1 = 2149318656u;
            c.V1 = mem.ReadU32(c.V1 - 15476u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 44, (ushort) c.V0);
            mem.WriteU32(c.S2 + 100, c.V1);
            goto Exit;
        L_801B6AB4:
            c.S4 = 2149318656u;
            c.S4 = c.S4 - 15510u;
            c.S0 = c.S4 - 22u;
            c.S1 = c.S4 - 12u;
            c.S3 = c.S4 - 18u;
        // Top of the interpreter loop; each opcode that does not end the call jumps back here.
        // With the skip word clear, a nonzero wait counter is only decremented and the call
        // returns, so script reading resumes once the counter reaches zero.
        L_801B6AC8:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.S4);
            if (c.V0 != 0u)
            {
                c.V0 = 2149318656u;
                c.V0 = mem.ReadU32(c.V0 - 15536u);
                if (c.V0 == 0u)
                {
                    goto DecrementWait;
                }
            }

            // Fetches the opcode byte and advances the pointer by one. V1 keeps the opcode's own
            // address, which the glyph path reuses.
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S0, c.V0);
            c.A1 = mem.ReadU8(c.V1);
            c.A0 = c.A1 & 65535u;
            // Bytes 0–24 are opcodes dispatched through a second table at 2149187584 + 32020 +
            // op*4; e.g. opcode 5 reads the entry 20 bytes in. Bytes 25 and above are characters
            // handled at DrawGlyph.
            c.V0 = (uint)(c.A0 < 25u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.A0 << 2;
                goto DrawGlyph;
            }

            c.V0 = c.A0 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 32020);
            target = c.V0;
            // Same binary search as the step table. An entry equal to the loop head makes that
            // opcode a no-op, and one equal to Exit ends the call.
            if (target <= 2149281556u)
            {
                if (target <= 2149280832u)
                {
                    if (target <= 2149280568u)
                    {
                        if (target == 2149280456u)
                        {
                            goto L_801B6AC8;
                        }

                        if (target == 2149280556u)
                        {
                            goto L_801B6B2C;
                        }

                        if (target == 2149280568u)
                        {
                            goto L_801B6B38;
                        }
                    }
                    else
                    {
                        if (target == 2149280740u)
                        {
                            goto L_801B6BE4;
                        }

                        if (target == 2149280784u)
                        {
                            goto L_801B6C10;
                        }

                        if (target == 2149280832u)
                        {
                            goto L_801B6C40;
                        }
                    }
                }
                else if (target <= 2149281328u)
                {
                    if (target == 2149280896u)
                    {
                        goto L_801B6C80;
                    }

                    if (target == 2149281208u)
                    {
                        goto L_801B6DB8;
                    }

                    if (target == 2149281328u)
                    {
                        goto L_801B6E30;
                    }
                }
                else
                {
                    if (target == 2149281476u)
                    {
                        goto L_801B6EC4;
                    }

                    if (target == 2149281516u)
                    {
                        goto L_801B6EEC;
                    }

                    if (target == 2149281556u)
                    {
                        goto L_801B6F14;
                    }
                }
            }
            else if (target <= 2149282056u)
            {
                if (target <= 2149281776u)
                {
                    if (target == 2149281612u)
                    {
                        goto L_801B6F4C;
                    }

                    if (target == 2149281684u)
                    {
                        goto L_801B6F94;
                    }

                    if (target == 2149281776u)
                    {
                        goto L_801B6FF0;
                    }
                }
                else
                {
                    if (target == 2149281884u)
                    {
                        goto L_801B705C;
                    }

                    if (target == 2149281980u)
                    {
                        goto L_801B70BC;
                    }

                    if (target == 2149282056u)
                    {
                        goto L_801B7108;
                    }
                }
            }
            else if (target <= 2149282316u)
            {
                if (target == 2149282108u)
                {
                    goto L_801B713C;
                }

                if (target == 2149282124u)
                {
                    goto L_801B714C;
                }

                if (target == 2149282316u)
                {
                    goto L_801B720C;
                }
            }
            else if (target <= 2149282408u)
            {
                if (target == 2149282376u)
                {
                    goto L_801B7248;
                }

                if (target == 2149282408u)
                {
                    goto L_801B7268;
                }
            }
            else
            {
                if (target == 2149282468u)
                {
                    goto L_801B72A4;
                }

                if (target == 2149283528u)
                {
                    goto Exit;
                }
            }

            // As with the step table, an unmatched entry is run through Dispatcher.Call and the
            // method returns.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Sets the step to 7 and ends the call; reachable from both tables.
        L_801B6B2C:
            c.V0 = 7u;
            mem.WriteU16(c.S2 + 44, (ushort) c.V0);
            goto Exit;
        // Line break; a no-op while the skip word is set. The x cursor is reset from S1+2. When
        // bit 0 of the flags at S1+8 is clear, the halfword at S1-4 also grows by 12.
        L_801B6B38:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 - 15536u);
            if (c.V0 != 0u)
            {
                goto L_801B6AC8;
            }

            c.V0 = mem.ReadU16(c.S1 + 8);
            c.V1 = mem.ReadU16(c.S1 + 2);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                mem.WriteU16(c.S1, (ushort) c.V1);
            }
            else
            {
                mem.WriteU16(c.S1, (ushort) c.V1);
                c.V0 = mem.ReadU16(c.S1 - 4u);
                c.V0 = c.V0 + 12u;
                mem.WriteU16(c.S1 - 4u, (ushort) c.V0);
            }

            // The row counter at S1+4 (base-15518) cycles through 0–4: row 4 plus 1 is 5, which
            // fails the < 5 test and is reset to 0.
            c.V0 = mem.ReadU16(c.S1 + 4);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 4, (ushort) c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int) c.V0 >> 16);
            c.V0 = (uint)((int) c.V0 < 5 ? 1 : 0);
            if (c.V0 == 0u)
            {
                mem.WriteU16(c.S1 + 4, (ushort) 0);
            }

            // RA is set to the return address before each call, mirroring a linked call for code
            // that reads it.
            c.RA = 2149280672u;
            CutsceneUnk4_sel(c, m);
            // While bit 0 of S1+8 is clear and the new row is below 4, the break only continues
            // the script. From row 4 on, bit 0 is stored. Once bit 0 is set, the countdown at S1+6
            // (base-15516) and entity+46 are zeroed and the step advances.
            c.V1 = mem.ReadU16(c.S1 + 8);
            c.V0 = c.V1 & 1u;
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(short) mem.ReadU16(c.S1 + 4);
                c.V0 = (uint)((int) c.V0 < 4 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = c.V1 | 1u;
                    goto L_801B6AC8;
                }

                c.V0 = c.V1 | 1u;
                mem.WriteU16(c.S1 + 8, (ushort) c.V0);
            }

            mem.WriteU16(c.S1 + 6, (ushort) 0);
            c.V0 = mem.ReadU16(c.S2 + 44);
            mem.WriteU16(c.S2 + 46, (ushort) 0);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 44, (ushort) c.V0);
            goto Exit;
        // Reads the next script byte through the pointer at base-15532, which is the same pointer
        // S0 addresses. Stores it in base-15509, the wait reload byte at S4+1, and continues the
        // loop.
        L_801B6BE4:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 - 15532u);
            c.V1 = c.V0 + 1u;
            c.At = 2149318656u;
            mem.WriteU32(c.At - 15532u, c.V1);
            c.V0 = mem.ReadU8(c.V0);
            c.At = 2149318656u;
            mem.WriteU8(c.At - 15509u, (byte) c.V0);
            goto L_801B6AC8;
        // Loads the next script byte straight into the wait counter at S4. With the skip word
        // clear the call ends, so the wait starts counting on the next call; while skipping, the
        // loop continues.
        L_801B6C10:
            c.V1 = mem.ReadU32(c.S4 - 22u);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S4 - 22u, c.V0);
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = 2149318656u;
            c.V1 = mem.ReadU32(c.V1 - 15536u);
            if (c.V1 != 0u)
            {
                mem.WriteU8(c.S4, (byte) c.V0);
                goto L_801B6AC8;
            }

            mem.WriteU8(c.S4, (byte) c.V0);
            goto Exit;
        // Hides a chain of nodes. Starting at the node stored at base-15508, it writes 8 to the
        // halfword at +50 and follows the next pointer at offset 0. This repeats for five nodes:
        // S1 runs 1 to 5, and the < 5 test fails on the fifth write. While skipping, the opcode is
        // a no-op.
        L_801B6C40:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 - 15536u);
            if (c.V0 != 0u)
            {
                c.V1 = 8u;
                goto L_801B6AC8;
            }

            c.V1 = 8u;
            c.S0 = 2149318656u;
            c.S0 = mem.ReadU32(c.S0 - 15508u);
            c.S1 = 0u;
            c.S1 = c.S1 + 1u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)((int) c.S1 < 5 ? 1 : 0);
                mem.WriteU16(c.S0 + 50, (ushort) c.V1);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0u)
                {
                    break;
                }

                c.S1 = c.S1 + 1u;
            }

            c.S1 = c.S1 + 1u;
            goto Exit;
        // Two-byte operand: the first byte is an actor index kept in S1. The second uses bit 0 to
        // pick a table entry and bit 7 to swap the horizontal pair. Skipping steps over both
        // bytes.
        L_801B6C80:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 - 15536u);
            if (c.V0 != 0u)
            {
                goto SkipTwoBytes;
            }

            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S0, c.V0);
            c.S1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S0, c.V0);
            c.T2 = mem.ReadU8(c.V1 + 1u);
            // S0 becomes the node stored at base-15532+44, that is base-15488, the node the later
            // steps reshape.
            c.S0 = mem.ReadU32(c.S0 + 44);
            // Bytes at 2149056512+2084 and +2088, indexed by bit 0, give two base values A and B.
            // The halfword table at +2092, indexed by actor*2, fills +14, and +26 is set to 144.
            c.V0 = c.T2 & 1u;
            c.V1 = c.S1 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU8(c.At + 2084);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadU8(c.At + 2088);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU16(c.At + 2092);
            c.V0 = 144u;
            mem.WriteU16(c.S0 + 26, (ushort) c.V0);
            // With bit 7 clear, +12 and +36 get A while +24 and +48 get A+47; with it set the pair
            // is swapped. E.g. A = 16 gives 16 and 63, or 63 and 16 when swapped.
            c.V0 = c.T2 & 128u;
            if (c.V0 == 0u)
            {
                mem.WriteU16(c.S0 + 14, (ushort) c.V1);
            }
            else
            {
                mem.WriteU16(c.S0 + 14, (ushort) c.V1);
                c.V1 = c.A0;
                c.V0 = c.V1 + 47u;
                goto ApplyPortraitFlip;
            }

            c.V0 = c.A0;
            c.V1 = c.V0 + 47u;
        ApplyPortraitFlip:
            mem.WriteU8(c.S0 + 36, (byte) c.V0);
            mem.WriteU8(c.S0 + 12, (byte) c.V0);
            mem.WriteU8(c.S0 + 48, (byte) c.V1);
            mem.WriteU8(c.S0 + 24, (byte) c.V1);
            // B goes to +13 and +25, and B+72 goes to +37 and +49.
            c.V0 = c.A1;
            c.V1 = c.V0 + 72u;
            mem.WriteU8(c.S0 + 25, (byte) c.V0);
            mem.WriteU8(c.S0 + 13, (byte) c.V0);
            mem.WriteU8(c.S0 + 49, (byte) c.V1);
            mem.WriteU8(c.S0 + 37, (byte) c.V1);
            // All four positions, 12 bytes apart, take x = halfword at S3 minus 30 and y =
            // halfword at S3+4 plus 36. E.g. 100 and 20 give 70 and 56.
            c.V0 = mem.ReadU16(c.S3);
            c.V0 = c.V0 - 30u;
            mem.WriteU16(c.S0 + 44, (ushort) c.V0);
            mem.WriteU16(c.S0 + 32, (ushort) c.V0);
            mem.WriteU16(c.S0 + 20, (ushort) c.V0);
            mem.WriteU16(c.S0 + 8, (ushort) c.V0);
            c.V0 = mem.ReadU16(c.S3 + 4);
            c.V0 = c.V0 + 36u;
            mem.WriteU16(c.S0 + 46, (ushort) c.V0);
            mem.WriteU16(c.S0 + 34, (ushort) c.V0);
            mem.WriteU16(c.S0 + 22, (ushort) c.V0);
            mem.WriteU16(c.S0 + 10, (ushort) c.V0);
            // The actor's entry in the halfword table at 2149056512+2104 goes to S3+16.
            c.V0 = c.S1 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 2104);
            mem.WriteU16(c.S3 + 16, (ushort) c.V0);
            c.RA = 2149281156u;
            CutsceneUnk1_sel(c, m);
            c.RA = 2149281164u;
            CutsceneUnk4_sel(c, m);
            // DrawCutsceneActorName_sel gets the actor index in A0 and the entity in A1, after +38
            // is set to 510 and +50 to 0.
            c.A0 = c.S1 & 65535u;
            c.A1 = c.S2;
            c.V0 = 510u;
            mem.WriteU16(c.S0 + 38, (ushort) c.V0);
            mem.WriteU16(c.S0 + 50, (ushort) 0);
            c.RA = 2149281188u;
            DrawCutsceneActorName_sel(c, m);
            // Sets the countdown at base-15516 to 6 and the step directly to 3, whatever it was
            // before.
            c.V0 = 6u;
            mem.WriteU16(c.S3 + 12, (ushort) c.V0);
            c.V0 = 3u;
            mem.WriteU16(c.S2 + 44, (ushort) c.V0);
            goto Exit;
        // Does the same five-node hide as L_801B6C40. It then calls the function whose address is
        // stored at 2147745792-14412, with the word at base-15480 in A0. Afterwards it writes
        // 0xFFFFFFFF to that word, sets the countdown to 6 and the step to 4.
        L_801B6DB8:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 - 15536u);
            if (c.V0 != 0u)
            {
                c.V1 = 8u;
                goto L_801B6AC8;
            }

            c.V1 = 8u;
            c.S0 = 2149318656u;
            c.S0 = mem.ReadU32(c.S0 - 15508u);
            c.S1 = 0u;
            c.S1 = c.S1 + 1u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)((int) c.S1 < 5 ? 1 : 0);
                mem.WriteU16(c.S0 + 50, (ushort) c.V1);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0u)
                {
                    break;
                }

                c.S1 = c.S1 + 1u;
            }

            c.S1 = c.S1 + 1u;
            c.S0 = 2149318656u;
            c.S0 = c.S0 - 15480u;
            c.A0 = mem.ReadU32(c.S0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14412u);
            c.RA = 2149281296u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = uint.MaxValue;
            mem.WriteU32(c.S0, c.V0);
            c.V0 = 6u;
            c.At = 2149318656u;
            mem.WriteU16(c.At - 15516u, (ushort) c.V0);
            c.V0 = 4u;
            mem.WriteU16(c.S2 + 44, (ushort) c.V0);
            goto Exit;
        // Two-byte operand stored as the position pair at S3 and S3+4. The second byte also
        // becomes the y halfwords of the node after base-15488's node, whose +50 gets 17. The node
        // after that gets y-1, +50 = 81 and byte +12 cleared. Then the countdown is set to 24, the
        // step to 5, and entity+46 is zeroed.
        L_801B6E30:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 - 15536u);
            if (c.V0 != 0u)
            {
                goto SkipTwoBytes;
            }

            c.V1 = mem.ReadU32(c.S3 - 4u);
            c.S0 = mem.ReadU32(c.S3 + 40);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S3 - 4u, c.V0);
            c.A0 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S3 - 4u, c.V0);
            mem.WriteU16(c.S3, (ushort) c.A0);
            c.V0 = mem.ReadU8(c.V1 + 1u);
            mem.WriteU16(c.S3 + 4, (ushort) c.V0);
            c.S0 = mem.ReadU32(c.S0);
            mem.WriteU16(c.S0 + 46, (ushort) c.V0);
            mem.WriteU16(c.S0 + 34, (ushort) c.V0);
            mem.WriteU16(c.S0 + 22, (ushort) c.V0);
            mem.WriteU16(c.S0 + 10, (ushort) c.V0);
            c.V0 = 17u;
            mem.WriteU16(c.S0 + 50, (ushort) c.V0);
            c.V0 = mem.ReadU16(c.S3 + 4);
            c.S0 = mem.ReadU32(c.S0);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S0 + 10, (ushort) c.V0);
            c.V0 = 81u;
            mem.WriteU16(c.S0 + 50, (ushort) c.V0);
            c.V0 = 24u;
            mem.WriteU8(c.S0 + 12, (byte) 0);
            mem.WriteU16(c.S3 + 12, (ushort) c.V0);
            c.V0 = 5u;
            mem.WriteU16(c.S2 + 44, (ushort) c.V0);
            mem.WriteU16(c.S2 + 46, (ushort) 0);
            goto Exit;
        // Sets the countdown to 24 and the step to 6; a no-op while skipping.
        L_801B6EC4:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 - 15536u);
            if (c.V0 != 0u)
            {
                c.V0 = 24u;
                goto L_801B6AC8;
            }

            c.V0 = 24u;
            c.At = 2149318656u;
            mem.WriteU16(c.At - 15516u, (ushort) c.V0);
            c.V0 = 6u;
            mem.WriteU16(c.S2 + 44, (ushort) c.V0);
            goto Exit;
        // With the skip word clear this runs L_801B720C's two-byte call. With it set, it falls
        // into SkipTwoBytes.
        L_801B6EEC:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 - 15536u);
            if (c.V0 == 0u)
            {
                goto L_801B720C;
            }

        // Steps the script pointer over a two-byte operand and resumes the loop.
        SkipTwoBytes:
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = c.V0 + 2u;
            mem.WriteU32(c.S0, c.V0);
            goto L_801B6AC8;
        // Blocking opcode: calls the function stored at 2147745792-14344. A zero result moves the
        // pointer back onto this opcode and ends the call, so it is retried on each later call
        // until the result is nonzero.
        L_801B6F14:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 - 15536u);
            if (c.V0 != 0u)
            {
                goto L_801B6AC8;
            }

            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14344u);
            c.RA = 2149281596u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0u)
            {
                goto L_801B6AC8;
            }

            goto RewindScript;
        // Uses the same function as L_801B6F14 but the opposite test: the opcode repeats while the
        // result equals 1 and continues on any other value.
        L_801B6F4C:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 - 15536u);
            if (c.V0 != 0u)
            {
                goto L_801B6AC8;
            }

            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14344u);
            c.RA = 2149281652u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 1u;
            if (c.V0 != c.V1)
            {
                goto L_801B6AC8;
            }

        // Backs the pointer up by one, onto the opcode just read, and ends the call.
        RewindScript:
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = c.V0 - 1u;
            mem.WriteU32(c.S0, c.V0);
            goto Exit;
        // Four operand bytes are folded 4 bits apart as ((b0<<4|b1)<<4|b2)<<4|b3, so bytes 1,2,3,4
        // give 0x1234; bytes above 15 overlap their neighbours. The result goes to
        // SetCutsceneEnd_sel in A0, and the loop continues.
        L_801B6F94:
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S0, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S0, c.V0);
            c.A1 = mem.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 3u;
            mem.WriteU32(c.S0, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 2u);
            c.V0 = c.V1 + 4u;
            mem.WriteU32(c.S0, c.V0);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A1;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.A0 = mem.ReadU8(c.V1 + 3u);
            c.T1 = c.T1 << 4;
            c.A0 = c.T1 | c.A0;
            c.RA = 2149281768u;
            SetCutsceneEnd_sel(c, m);
            goto L_801B6AC8;
        // Indexed jump. The folded four-byte value plus 1048576 addresses an index byte. A1 is the
        // address just past the operand, and the entry at A1 + index*4 is read as a four-byte
        // target. E.g. index 2 reads the entry 8 bytes after the operand.
        L_801B6FF0:
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S0, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S0, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 3u;
            mem.WriteU32(c.S0, c.V0);
            c.V0 = mem.ReadU8(c.V1 + 2u);
            c.A1 = c.V1 + 4u;
            mem.WriteU32(c.S0, c.A1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = mem.ReadU8(c.V1 + 3u);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.At = 1048576u;
            c.At = c.T1 + c.At;
            c.V1 = mem.ReadU8(c.At);
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.A1;
            goto ReadScriptAddress;
        // Plain jump: the next four bytes, read from the current pointer, are the target.
        L_801B705C:
            c.V1 = mem.ReadU32(c.S0);
        // Reads three bytes through V1 and the fourth through the pointer at base-15532, which by
        // then points at that fourth byte. The folded value plus 1048576 becomes the new script
        // pointer.
        ReadScriptAddress:
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S0, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S0, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 3u;
            mem.WriteU32(c.S0, c.V0);
            c.V0 = mem.ReadU8(c.V1 + 2u);
            c.V1 = 2149318656u;
            c.V1 = mem.ReadU32(c.V1 - 15532u);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = mem.ReadU8(c.V1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = 1048576u;
            c.V0 = c.T1 + c.V0;
            mem.WriteU32(c.S0, c.V0);
            goto L_801B6AC8;
        // Waits for a flag. The operand byte, using its low 5 bits, names a bit in the word at
        // base-15384. If the bit is clear, RewindConditionPointer steps back onto the opcode and
        // the call ends. If it is set, the bit is cleared, the operand skipped and the loop
        // continues.
        L_801B70BC:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 - 15532u);
            c.A0 = 2149318656u;
            c.A0 = mem.ReadU32(c.A0 - 15384u);
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = c.A0 >> ((int) c.V1 & 31);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                goto RewindConditionPointer;
            }

            c.V0 = 1u;
            c.V0 = c.V0 << ((int) c.V1 & 31);
            c.V0 = ~(0u | c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V0 & c.A0;
            c.At = 2149318656u;
            mem.WriteU32(c.At - 15384u, c.V0);
            c.V1 = c.V1 + 1u;
            mem.WriteU32(c.S0, c.V1);
            goto L_801B6AC8;
        // Sets one bit in the word at base-15384; e.g. operand 3 ORs in 8. Operand 35 does the
        // same, because the shift uses only the low 5 bits.
        L_801B7108:
            c.V1 = mem.ReadU32(c.S0);
            c.A0 = 2149318656u;
            c.A0 = mem.ReadU32(c.A0 - 15384u);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S0, c.V0);
            c.V1 = mem.ReadU8(c.V1);
            c.V0 = 1u;
            c.V0 = c.V0 << ((int) c.V1 & 31);
            c.V0 = c.V0 | c.A0;
            c.At = 2149318656u;
            mem.WriteU32(c.At - 15384u, c.V0);
            goto L_801B6AC8;
        // Zeroes the halfword at base-15472 and continues.
        L_801B713C:
            c.At = 2149318656u;
            mem.WriteU16(c.At - 15472u, (ushort) 0);
            goto L_801B6AC8;
        // Five-byte operand, all skipped while the skip word is set. Otherwise four bytes fold to
        // an address plus 1048576 in A0, and the fifth indexes the halfword table at
        // 2149056512+2100 for A3. With A1 = 1 and A2 = 0, the values 256, 48 and 72 go in stack
        // slots SP+16, +20 and +24 before SoTN_main.LoadTPage.
        L_801B714C:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 - 15536u);
            if (c.V0 == 0u)
            {
                c.A1 = 1u;
            }
            else
            {
                c.A1 = 1u;
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = c.V0 + 5u;
                mem.WriteU32(c.S0, c.V0);
                goto L_801B6AC8;
            }

            c.V1 = mem.ReadU32(c.S0);
            c.A2 = 0u;
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S0, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S0, c.V0);
            c.T0 = mem.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 3u;
            mem.WriteU32(c.S0, c.V0);
            c.A3 = mem.ReadU8(c.V1 + 2u);
            c.V0 = c.V1 + 4u;
            mem.WriteU32(c.S0, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 3u);
            c.V0 = c.V1 + 5u;
            mem.WriteU32(c.S0, c.V0);
            c.T2 = mem.ReadU8(c.V1 + 4u);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.T0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A3;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.A0 = 1048576u;
            c.A0 = c.T1 + c.A0;
            c.V0 = c.T2 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A3 = mem.ReadU16(c.At + 2100);
            c.V0 = 256u;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = 48u;
            mem.WriteU32(c.SP + 20, c.V0);
            c.V0 = 72u;
            mem.WriteU32(c.SP + 24, c.V0);
            c.RA = 2149282308u;
            SoTN_main.LoadTPage(c, m);
            goto L_801B6AC8;
        // Two bytes fold to (b0<<4)|b1, passed in A0 to the function stored at 2147745792-14372;
        // e.g. 2 and 5 give 37.
        L_801B720C:
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S0, c.V0);
            c.A1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S0, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 1u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A1 = c.A1 << 4;
            c.A0 = c.A0 | c.A1;
            c.RA = 2149282368u;
            Dispatcher.Call(c, m, c.V0);
            goto L_801B6AC8;
        // Clears the bit-flag word, the skip word and the word at 2149384192+27392, then
        // continues.
        L_801B7248:
            c.At = 2149318656u;
            mem.WriteU32(c.At - 15384u, 0u);
            c.At = 2149318656u;
            mem.WriteU32(c.At - 15536u, 0u);
            c.At = 2149384192u;
            mem.WriteU32(c.At + 27392, 0u);
            goto L_801B6AC8;
        // Clears one bit in the word at base-15384, with the same low-5-bit rule as L_801B7108.
        L_801B7268:
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S0, c.V0);
            c.V1 = mem.ReadU8(c.V1);
            c.V0 = 1u;
            c.V0 = c.V0 << ((int) c.V1 & 31);
            c.V1 = 2149318656u;
            c.V1 = mem.ReadU32(c.V1 - 15384u);
            c.V0 = ~(0u | c.V0);
            c.V0 = c.V0 & c.V1;
            c.At = 2149318656u;
            mem.WriteU32(c.At - 15384u, c.V0);
            goto L_801B6AC8;
        // Waits for a flag like L_801B70BC but leaves the bit set. While the bit is clear, the
        // pointer steps back onto the opcode and the call ends.
        L_801B72A4:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 - 15532u);
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 - 15384u);
            c.V0 = c.V0 >> ((int) c.V1 & 31);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                goto RewindConditionPointer;
            }

            c.V0 = mem.ReadU32(c.S0);
            c.V0 = c.V0 + 1u;
            mem.WriteU32(c.S0, c.V0);
            goto L_801B6AC8;
        // Any byte from 25 up is a character. While skipping, the pointer is set two past the
        // character and the loop continues. Otherwise S0+22 and S0+23 are S4 and S4+1, so the wait
        // counter reloads. A space (32) only moves the x cursor by 2 and ends the call.
        DrawGlyph:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 - 15536u);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 + 2u;
            }
            else
            {
                c.V0 = c.V1 + 2u;
                mem.WriteU32(c.S0, c.V0);
                goto L_801B6AC8;
            }

            c.V0 = mem.ReadU8(c.S0 + 23);
            mem.WriteU8(c.S0 + 22, (byte) c.V0);
            c.V0 = 32u;
            if (c.A0 != c.V0)
            {
                c.A0 = c.S5;
            }
            else
            {
                c.A0 = c.S5;
                c.V1 = 2149318656u;
                c.V1 = c.V1 - 15522u;
                c.V0 = mem.ReadU16(c.V1);
                c.V0 = c.V0 + 2u;
                mem.WriteU16(c.V1, (ushort) c.V0);
                goto Exit;
            }

            // Builds the source rectangle in the stack buffer at S5: x = (c & 15)*2 + 896, y = (c
            // & 240)/2 + 240, width 2, height 8. E.g. 65 gives x 898 and y 272.
            c.V0 = c.A1 & 15u;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + 896u;
            mem.WriteU16(c.A0, (ushort) c.V0);
            c.V0 = c.A1 & 240u;
            c.V0 = c.V0 >> 1;
            c.V0 = c.V0 + 240u;
            mem.WriteU16(c.A0 + 2, (ushort) c.V0);
            c.V0 = 2u;
            mem.WriteU16(c.A0 + 4, (ushort) c.V0);
            c.V0 = 8u;
            mem.WriteU16(c.A0 + 6, (ushort) c.V0);
            // Destination: A1 = the x cursor at base-15522, and A2 = the row at base-15518 times
            // 12 plus 384, cut to a signed 16-bit value; row 2 gives 408. After MoveImage the
            // cursor moves 2 right and the call ends, one character per call.
            c.V0 = 2149318656u;
            c.V0 = (uint)(short) mem.ReadU16(c.V0 - 15518u);
            c.A1 = 2149318656u;
            c.A1 = (uint)(short) mem.ReadU16(c.A1 - 15522u);
            c.A2 = c.V0 << 1;
            c.A2 = c.A2 + c.V0;
            c.A2 = c.A2 << 2;
            c.A2 = c.A2 + 384u;
            c.A2 = c.A2 << 16;
            c.A2 = (uint)((int) c.A2 >> 16);
            c.RA = 2149282704u;
            SoTN_main.MoveImage(c, m);
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU16(c.V0 - 15522u);
            c.V0 = c.V0 + 2u;
            c.At = 2149318656u;
            mem.WriteU16(c.At - 15522u, (ushort) c.V0);
            goto Exit;
        // Calls ScaleCutsceneAvatar_sel with A0 = 2 and the entity in A1. While the countdown at
        // base-15516 is still 6 or more, the step drops by one, so the handler before it in the
        // table runs next.
        L_801B73B0:
            c.A0 = 2u;
            c.A1 = c.S2;
            c.RA = 2149282748u;
            ScaleCutsceneAvatar_sel(c, m);
            c.V0 = 2149318656u;
            c.V0 = (uint)(short) mem.ReadU16(c.V0 - 15516u);
            c.V0 = (uint)((int) c.V0 < 6 ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto Exit;
            }

            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S2 + 44, (ushort) c.V0);
            goto Exit;
        // Grows the node at base-15488 on each call. The halfwords at +32 and +8 move by -4, +44
        // and +20 by +4, +22 and +10 by -6, and +46 and +34 by +6. The countdown is decremented
        // and only its low 16 bits are tested; at zero the step becomes 1.
        L_801B73E8:
            c.S0 = 2149318656u;
            c.S0 = mem.ReadU32(c.S0 - 15488u);
            c.V0 = mem.ReadU16(c.S0 + 32);
            c.A0 = mem.ReadU16(c.S0 + 44);
            c.V1 = mem.ReadU16(c.S0 + 22);
            c.A1 = mem.ReadU16(c.S0 + 46);
            c.V0 = c.V0 - 4u;
            c.A0 = c.A0 + 4u;
            c.V1 = c.V1 - 6u;
            c.A1 = c.A1 + 6u;
            mem.WriteU16(c.S0 + 32, (ushort) c.V0);
            mem.WriteU16(c.S0 + 8, (ushort) c.V0);
            mem.WriteU16(c.S0 + 44, (ushort) c.A0);
            mem.WriteU16(c.S0 + 20, (ushort) c.A0);
            mem.WriteU16(c.S0 + 22, (ushort) c.V1);
            mem.WriteU16(c.S0 + 10, (ushort) c.V1);
            mem.WriteU16(c.S0 + 46, (ushort) c.A1);
            mem.WriteU16(c.S0 + 34, (ushort) c.A1);
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU16(c.V0 - 15516u);
            c.V0 = c.V0 - 1u;
            c.At = 2149318656u;
            mem.WriteU16(c.At - 15516u, (ushort) c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                c.V0 = 1u;
                goto Exit;
            }

            c.V0 = 1u;
            mem.WriteU16(c.S2 + 44, (ushort) c.V0);
            // The node address is the word v at base-15480 times 52, plus 2148007936+28652; the
            // shifts give ((v*3)*4+v)*4, so v = 2 adds 104. That node and each node after it in
            // the chain get 0 at +50.
            c.V1 = 2149318656u;
            c.V1 = mem.ReadU32(c.V1 - 15480u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            // A computed address of zero ends the call without walking the chain.
            if (c.S0 == 0u)
            {
                goto Exit;
            }

            mem.WriteU16(c.S0 + 50, (ushort) 0);
            // The walk stops at the first next pointer equal to 0.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S0 = mem.ReadU32(c.S0);
                if (c.S0 == 0u)
                {
                    goto Exit;
                }

                mem.WriteU16(c.S0 + 50, (ushort) 0);
            }

        // Shrinks the same node, mirroring L_801B73E8's signs, and sets the step to 1 when the
        // countdown's low 16 bits reach zero.
        L_801B74AC:
            c.S0 = 2149318656u;
            c.S0 = mem.ReadU32(c.S0 - 15488u);
            c.V0 = mem.ReadU16(c.S0 + 32);
            c.A0 = mem.ReadU16(c.S0 + 44);
            c.V1 = mem.ReadU16(c.S0 + 22);
            c.A1 = mem.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 4u;
            c.A0 = c.A0 - 4u;
            c.V1 = c.V1 + 6u;
            c.A1 = c.A1 - 6u;
            mem.WriteU16(c.S0 + 32, (ushort) c.V0);
            mem.WriteU16(c.S0 + 8, (ushort) c.V0);
            mem.WriteU16(c.S0 + 44, (ushort) c.A0);
            mem.WriteU16(c.S0 + 20, (ushort) c.A0);
            mem.WriteU16(c.S0 + 22, (ushort) c.V1);
            mem.WriteU16(c.S0 + 10, (ushort) c.V1);
            mem.WriteU16(c.S0 + 46, (ushort) c.A1);
            mem.WriteU16(c.S0 + 34, (ushort) c.A1);
            // Once the edge at +20 is no longer below the x at base-15528 minus 2, +20 and +44 are
            // set to that x minus 3. E.g. x 100 and edge 99 give 97.
            c.V1 = 2149318656u;
            c.V1 = (uint)(short) mem.ReadU16(c.V1 - 15528u);
            c.V0 = (uint)(short) mem.ReadU16(c.S0 + 20);
            c.A0 = c.V1;
            c.V1 = c.V1 - 2u;
            c.V0 = (uint)((int) c.V0 < (int) c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = c.A0 - 3u;
            }
            else
            {
                c.V0 = c.A0 - 3u;
                mem.WriteU16(c.S0 + 44, (ushort) c.V0);
                mem.WriteU16(c.S0 + 20, (ushort) c.V0);
            }

            c.V0 = 2149318656u;
            c.V0 = mem.ReadU16(c.V0 - 15516u);
            c.V0 = c.V0 - 1u;
            c.At = 2149318656u;
            mem.WriteU16(c.At - 15516u, (ushort) c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                c.V0 = 1u;
                goto Exit;
            }

            c.V0 = 1u;
            mem.WriteU16(c.S2 + 44, (ushort) c.V0);
            goto Exit;
        // Sets the word at 2149384192+27392 to 1 and decrements the countdown. While the count is
        // 12 or more, byte +12 of the node two links after base-15488's node grows by 20, or by 21
        // on odd counts; e.g. 30 becomes 51 at count 13.
        L_801B754C:
            c.S0 = 2149318656u;
            c.S0 = mem.ReadU32(c.S0 - 15488u);
            c.V0 = 1u;
            c.At = 2149384192u;
            mem.WriteU32(c.At + 27392, c.V0);
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU16(c.V0 - 15516u);
            c.S0 = mem.ReadU32(c.S0);
            c.V0 = c.V0 - 1u;
            c.At = 2149318656u;
            mem.WriteU16(c.At - 15516u, (ushort) c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int) c.V0 >> 16);
            c.V0 = (uint)((int) c.V1 < 12 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.S0 = mem.ReadU32(c.S0);
                c.V1 = mem.ReadU8(c.S0 + 12);
                c.V0 = c.V1 + 20u;
                mem.WriteU8(c.S0 + 12, (byte) c.V0);
                c.V0 = 2149318656u;
                c.V0 = mem.ReadU16(c.V0 - 15516u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 + 21u;
                    goto Exit;
                }

                c.V0 = c.V1 + 21u;
                mem.WriteU8(c.S0 + 12, (byte) c.V0);
                goto Exit;
            }

            // Below 12, the count reaching zero sets the step to 1. In either case, the first
            // linked node's +46 and +34 grow by 6 on this call.
            if (c.V1 != 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                mem.WriteU16(c.S2 + 44, (ushort) c.V0);
            }

            c.V0 = mem.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 6u;
            mem.WriteU16(c.S0 + 46, (ushort) c.V0);
            mem.WriteU16(c.S0 + 34, (ushort) c.V0);
            goto Exit;
        // Counterpart of L_801B754C without the 2149384192+27392 write. Adding 236 wraps to minus
        // 20 in a byte, or minus 21 on odd counts. Below 12, the halfwords at +46 and +34 shrink
        // by 6 until the count reaches zero.
        L_801B75E8:
            c.S0 = 2149318656u;
            c.S0 = mem.ReadU32(c.S0 - 15488u);
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU16(c.V0 - 15516u);
            c.S0 = mem.ReadU32(c.S0);
            c.V0 = c.V0 - 1u;
            c.At = 2149318656u;
            mem.WriteU16(c.At - 15516u, (ushort) c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int) c.V0 >> 16);
            c.V0 = (uint)((int) c.V1 < 12 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.S0 = mem.ReadU32(c.S0);
                c.V1 = mem.ReadU8(c.S0 + 12);
                c.V0 = c.V1 + 236u;
                mem.WriteU8(c.S0 + 12, (byte) c.V0);
                c.V0 = 2149318656u;
                c.V0 = mem.ReadU16(c.V0 - 15516u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 - 21u;
                    goto Exit;
                }

                c.V0 = c.V1 - 21u;
                mem.WriteU8(c.S0 + 12, (byte) c.V0);
                goto Exit;
            }

            // At count zero, the step becomes 1 and this node's +50 gets 8. On every call below
            // 12, the node after it also gets 8 at +50.
            if (c.V1 != 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                mem.WriteU16(c.S2 + 44, (ushort) c.V0);
                c.V0 = 8u;
                mem.WriteU16(c.S0 + 50, (ushort) c.V0);
                goto HideNextPrim;
            }

            c.V0 = mem.ReadU16(c.S0 + 46);
            c.V0 = c.V0 - 6u;
            mem.WriteU16(c.S0 + 46, (ushort) c.V0);
            mem.WriteU16(c.S0 + 34, (ushort) c.V0);
        HideNextPrim:
            c.S0 = mem.ReadU32(c.S0);
            c.V0 = 8u;
            mem.WriteU16(c.S0 + 50, (ushort) c.V0);
            goto Exit;
        // Counts the wait down by one and ends the call, so the script pauses for as many calls as
        // the counter held.
        DecrementWait:
            c.V0 = mem.ReadU8(c.S4);
            c.V0 = c.V0 - 1u;
            mem.WriteU8(c.S4, (byte) c.V0);
            goto Exit;
        // Moves the script pointer at base-15532 back by one, onto the flag-wait opcode, so it is
        // tested again on the next call.
        RewindConditionPointer:
            c.V1 = 2149318656u;
            c.V1 = c.V1 - 15532u;
            c.V0 = mem.ReadU32(c.V1);
            c.V0 = c.V0 - 1u;
            mem.WriteU32(c.V1, c.V0);
            goto Exit;
        // Writes 0 back to the word at 2147745792-14588, which the script-start step set to 1,
        // then falls into Exit.
        L_801B76C0:
            c.At = 2147745792u;
            mem.WriteU32(c.At - 14588u, 0u);
        }

    // Restores RA and S0–S5 from the slots saved on entry and releases the same 72 bytes, so
    // callers see their registers unchanged.
    Exit:
        c.RA = mem.ReadU32(c.SP + 64);
        c.S5 = mem.ReadU32(c.SP + 60);
        c.S4 = mem.ReadU32(c.SP + 56);
        c.S3 = mem.ReadU32(c.SP + 52);
        c.S2 = mem.ReadU32(c.SP + 48);
        c.S1 = mem.ReadU32(c.SP + 44);
        c.S0 = mem.ReadU32(c.SP + 40);
        c.SP = c.SP + 72;
    }
}
