/*
 * Advances an entity's multi-step sequence by one call, with the step held in the halfword at
 * entity+0x2C, using the register context c and guest memory. When the step is nonzero, a
 * pre-dispatch block may first call the helpers at 0x8019DE80 and 0x8019DBA4, depending on global
 * flags. Steps below 8 jump through a word table at 0x8019A0A4. One of these steps runs a
 * byte-code loop: it reads bytes through the cursor word at 0x801AD2E0, dispatches bytes below
 * 0x19 through the table that follows at 0x8019A0C4, and draws or spaces a 2x8 image block for any
 * other byte. Steps and opcodes share globals between 0x801AD2E0 and 0x801AD390, among them a bit
 * mask, a wait byte, a countdown halfword and a pointer to a node chain; most paths end the call
 * early so that work resumes from saved state on the next call. The paths from l53 onward use S0
 * as the entity and leave through their own epilogue at l73.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rcen {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8019E064_Impl(CpuContext c, IMemory m) {
        // Every read and write below goes through this PSMemory; if m is some other non-null type,
        // the cast throws InvalidCastException.
        PSMemory mem = (PSMemory)m;
        // Frame layout: callee-saved registers sit at 0x30..0x44, the MoveImage rectangle at
        // 0x20..0x27, and the extra LoadTPage arguments at 0x10..0x18.
        c.SP -= 0x48;                           // addiu    $sp, $sp, -0x48
        mem.WriteU32(c.SP + 0x38, c.S2);        // sw       $s2, 0x38($sp)
        // S2 keeps the entity pointer for the whole call, which frees A0 to carry arguments to the
        // calls below.
        c.S2 = c.A0;                            // or       $s2, $a0, $zero
        mem.WriteU32(c.SP + 0x44, c.RA);        // sw       $ra, 0x44($sp)
        mem.WriteU32(c.SP + 0x40, c.S4);        // sw       $s4, 0x40($sp)
        mem.WriteU32(c.SP + 0x3C, c.S3);        // sw       $s3, 0x3C($sp)
        mem.WriteU32(c.SP + 0x34, c.S1);        // sw       $s1, 0x34($sp)
        mem.WriteU32(c.SP + 0x30, c.S0);        // sw       $s0, 0x30($sp)
        // The pre-dispatch block runs only for a nonzero step; step 0 goes straight to the table.
        c.V0 = mem.ReadU16(c.S2 + 0x2C);        // lhu      $v0, 0x2C($s2)
        if (c.V0 != 0) {
            // The helper at 0x8019DE80 is called only when 0x801AD390 is nonzero, 0x801AD2DC is
            // zero, and then either the word at 0x8003BDE0 is nonzero or the chosen bit of the
            // word at 0x8003CB04 is set.
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2C70);
            if (c.V0 != 0) {
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 - 0x2D24);
                if (c.V0 == 0) {
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x4220);
                    if (c.V0 == 0) {
                        // The tested bit is 0x80000 when entity+0x30 is zero and 0x100000
                        // otherwise. l46 ORs that same bit into 0x8003CB04 just before the entity
                        // is destroyed.
                        c.V0 = mem.ReadU16(c.S2 + 0x30);
                        if (c.V0 == 0) {
                            c.V1 = 0x100000;
                        } else {
                            c.V1 = 0x100000;
                            c.V0 = 0x80040000;
                            c.V0 = mem.ReadU32(c.V0 - 0x34FC);
                            c.V0 = c.V0 & c.V1;
                            goto l0;
                        }
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x34FC);
                        c.V1 = 0x80000;
                        c.V0 = c.V0 & c.V1;
                        l0:
                        if (c.V0 == 0) {
                            // Bit clear: the helper call is skipped, but the second check at l1
                            // still runs.
                            c.A0 = c.S2;
                            goto l1;
                        }
                        c.A0 = c.S2;
                    }
                    // A0 still holds the entity here; it has not changed since entry.
                    c.RA = 0x8019E110;
                    Dispatcher.Call(c, m, 0x8019DE80);
                }
            }
            // The step is read again because the helper may have changed it. 0x8019DBA4 is called
            // only while the step is nonzero and the halfword at 0x801AD31C is nonzero; script
            // opcode l28 clears that halfword.
            l1:
            c.V0 = mem.ReadU16(c.S2 + 0x2C);
            if (c.V0 != 0) {
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU16(c.V0 - 0x2CE4);
                if (c.V0 != 0) {
                    c.RA = 0x8019E13C;
                    Dispatcher.Call(c, m, 0x8019DBA4);
                }
            }
        }
        // A step of 8 or more skips the table and reaches the epilogue at l52 without doing
        // anything. For a smaller step the entry address is step*4 into the table, so step 3 reads
        // 0x8019A0B0.
        c.V1 = mem.ReadU16(c.S2 + 0x2C);
        c.V0 = c.V1 < 8 ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // The table base 0x801A0000 - 0x5F5C is 0x8019A0A4. Its eight 4-byte entries end
            // exactly where the opcode table at 0x8019A0C4 begins.
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 0x5F5C);
            // Each table word is a code address mapped to a label here. A word without a matching
            // label is passed to Dispatcher.Call, and the method returns right after that call.
            switch (c.V0) {
                case 0x8019E168: goto l2;
                case 0x8019E22C: goto l4;
                case 0x8019E240: goto l5;
                case 0x8019E2A4: goto l6;
                case 0x8019E2B0: goto l7;
                case 0x8019E35C: goto l9;
                case 0x8019E388: goto l10;
                case 0x8019E3B8: goto l11;
                case 0x8019E3F8: goto l12;
                case 0x8019E530: goto l14;
                case 0x8019E5A8: goto l15;
                case 0x8019E63C: goto l16;
                case 0x8019E664: goto l17;
                case 0x8019E68C: goto l19;
                case 0x8019E6C4: goto l20;
                case 0x8019E70C: goto l22;
                case 0x8019E768: goto l23;
                case 0x8019E7D4: goto l24;
                case 0x8019E834: goto l26;
                case 0x8019E880: goto l27;
                case 0x8019E8B4: goto l28;
                case 0x8019E8C4: goto l29;
                case 0x8019E984: goto l30;
                case 0x8019E9C0: goto l31;
                case 0x8019E9E0: goto l32;
                case 0x8019EA1C: goto l33;
                case 0x8019EB20: goto l35;
                case 0x8019EB54: goto l36;
                case 0x8019EC18: goto l37;
                case 0x8019ECB0: goto l38;
                case 0x8019EF90: goto l44;
                case 0x8019F038: goto l46;
                case 0x8019F0B4: goto l52;
                case 0x8019F1CC: goto l53;
                case 0x8019F22C: goto l54;
                case 0x8019F318: goto l57;
                case 0x8019F3C0: goto l60;
                case 0x8019F474: goto l64;
                case 0x8019F4FC: goto l65;
                case 0x8019F540: goto l66;
                case 0x8019F584: goto l70;
                case 0x8019F5A8: goto l71;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // Picks the argument for RCEN_SetCutsceneScript from entity+0x30: 0x801818D5 when it
            // is zero, 0x801817AC otherwise.
            l2:
            c.V0 = mem.ReadU16(c.S2 + 0x30);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x18D5;
            if (c.V0 != 0) {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x17AC;
            }
            c.RA = 0x8019E18C;
            RCEN_SetCutsceneScript(c, m);
            // Only the low byte of the result counts. Zero ends the call with the step unchanged,
            // so this entry runs again on the next call.
            c.S0 = c.V0 & 0xFF;
            if (c.S0 == 0) {
                c.V1 = 0x800000;
                goto l52;
            }
            // On success, bits 0x802000 are ORed into entity+0x34, and the bit mask 0x801AD38C and
            // the words 0x801AD390 and 0x801AD2DC are cleared. The word at 0x801AD318 is copied to
            // entity+0x64.
            c.V1 = 0x800000;
            c.V0 = mem.ReadU32(c.S2 + 0x34);
            c.V1 = c.V1 | 0x2000;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 0x34, c.V0);
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2CE8);
            c.At = 0x801B0000;
            mem.WriteU32(c.At - 0x2C74, 0u);
            c.At = 0x801B0000;
            mem.WriteU32(c.At - 0x2C70, 0u);
            c.At = 0x801B0000;
            mem.WriteU32(c.At - 0x2D24, 0u);
            mem.WriteU32(c.S2 + 0x64, c.V0);
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU8(c.V1 - 0x4134);
            c.V0 = 1;
            c.At = 0x80040000;
            // 0x8003C704 is set to 1 here; l46 clears it before the entity is destroyed.
            mem.WriteU32(c.At - 0x38FC, c.V0);
            // 0x801AD2DC and 0x801AD390 are both set to 1 when any one of three values is nonzero:
            // the byte at 0x8003BECC, the word at 0x8003C9A0 or the word at 0x80097914. If all
            // three are zero, both words stay cleared from above.
            if (c.V1 == 0) {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3660);
                if (c.V0 != 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU32(c.V0 + 0x7914);
                    if (c.V0 == 0) {
                        c.V0 = 1;
                        goto l3;
                    }
                    c.V0 = 1;
                }
            }
            c.At = 0x801B0000;
            mem.WriteU32(c.At - 0x2D24, c.V0);
            c.At = 0x801B0000;
            mem.WriteU32(c.At - 0x2C70, c.V0);
            // Advances the step by one through the shared store at l8.
            l3:
            c.V0 = mem.ReadU16(c.S2 + 0x2C);
            c.V0 = c.V0 + 1;
            goto l8;
            // Sets up the loop's base pointers. S4 = 0x801AD2F6 is the wait byte that l10 loads
            // and l47 counts down. S1 = 0x801AD2E0 is the cursor word, which is also reached as S4
            // - 0x16, S3 - 4 and 0x801B0000 - 0x2D20. S0 = 0x801AD2EA and S3 = 0x801AD2E4 are the
            // other bases.
            l4:
            c.S4 = 0x801B0000;
            c.S4 = c.S4 - 0x2D0A;
            c.S1 = c.S4 - 0x16;
            c.S0 = c.S4 - 0xC;
            c.S3 = c.S4 - 0x12;
            // Each pass polls interrupts, because one call can run many opcodes. While the wait
            // byte is nonzero and 0x801AD2DC is zero, the call only decrements that byte at l47
            // and returns. When 0x801AD2DC is nonzero, the wait is ignored.
            l5:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.S4);
            if (c.V0 != 0) {
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 - 0x2D24);
                if (c.V0 == 0) {
                    goto l47;
                }
            }
            // The cursor is advanced past the opcode before dispatch. This is why l21 and l48 step
            // it back by one: doing so makes the same opcode run again on the next call.
            c.V0 = mem.ReadU32(c.S1);
            c.V1 = c.V0 + 1;
            mem.WriteU32(c.S1, c.V1);
            c.A2 = mem.ReadU8(c.V0);
            c.V1 = c.A2 & 0xFFFF;
            // Bytes 0x19 and above are not opcodes; they go to l34 with the byte in A2 and V1.
            // Smaller bytes index the table at 0x801A0000 - 0x5F3C = 0x8019A0C4, so opcode 3 reads
            // the word at 0x8019A0D0.
            c.V0 = c.V1 < 0x19 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto l34;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 0x5F3C);
            switch (c.V0) {
                case 0x8019E240: goto l5;
                case 0x8019E2A4: goto l6;
                case 0x8019E2B0: goto l7;
                case 0x8019E35C: goto l9;
                case 0x8019E388: goto l10;
                case 0x8019E3B8: goto l11;
                case 0x8019E3F8: goto l12;
                case 0x8019E530: goto l14;
                case 0x8019E5A8: goto l15;
                case 0x8019E63C: goto l16;
                case 0x8019E664: goto l17;
                case 0x8019E68C: goto l19;
                case 0x8019E6C4: goto l20;
                case 0x8019E70C: goto l22;
                case 0x8019E768: goto l23;
                case 0x8019E7D4: goto l24;
                case 0x8019E834: goto l26;
                case 0x8019E880: goto l27;
                case 0x8019E8B4: goto l28;
                case 0x8019E8C4: goto l29;
                case 0x8019E984: goto l30;
                case 0x8019E9C0: goto l31;
                case 0x8019E9E0: goto l32;
                case 0x8019EA1C: goto l33;
                case 0x8019F0B4: goto l52;
                case 0x8019F1CC: goto l53;
                case 0x8019F22C: goto l54;
                case 0x8019F318: goto l57;
                case 0x8019F3C0: goto l60;
                case 0x8019F474: goto l64;
                case 0x8019F4FC: goto l65;
                case 0x8019F540: goto l66;
                case 0x8019F584: goto l70;
                case 0x8019F5A8: goto l71;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // Sets the step to 7 and ends the call.
            l6:
            c.V0 = 7;
            mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            goto l52;
            // Does nothing while 0x801AD2DC is nonzero. Otherwise it resets the x halfword at S0,
            // the one l34 advances per block, from S0+2. It moves the halfword at S0-4 down by 12
            // only while bit 0 of S0+8 is clear.
            l7:
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2D24);
            if (c.V0 != 0) {
                goto l5;
            }
            c.V0 = mem.ReadU16(c.S0 + 0x8);
            c.V1 = mem.ReadU16(c.S0 + 0x2);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                mem.WriteU16(c.S0, (ushort)c.V1);
            } else {
                mem.WriteU16(c.S0, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S0 - 0x4);
                c.V0 = c.V0 + 0xC;
                mem.WriteU16(c.S0 - 0x4, (ushort)c.V0);
            }
            // The row counter at S0+4, which is 0x801AD2EE and the row l34 draws into, wraps from
            // 5 back to 0 using a signed compare: 4 becomes 5 and is then reset to 0.
            c.V0 = mem.ReadU16(c.S0 + 0x4);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 0x4, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 5 ? 1u : 0u;
            if (c.V0 == 0) {
                mem.WriteU16(c.S0 + 0x4, 0);
            }
            c.RA = 0x8019E318;
            RCEN_CutsceneUnk4(c, m);
            // While bit 0 of S0+8 is clear and the row is below 4, the loop goes on to the next
            // opcode. Otherwise bit 0 is set, and the call ends: S0+6 (the same halfword as the
            // countdown 0x801AD2F0) and entity+0x2E are cleared, and the step advances.
            c.V1 = mem.ReadU16(c.S0 + 0x8);
            c.V0 = c.V1 & 1;
            if (c.V0 == 0) {
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x4);
                c.V0 = (int)c.V0 < 4 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = c.V1 | 1;
                    goto l5;
                }
                c.V0 = c.V1 | 1;
                mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
            }
            mem.WriteU16(c.S0 + 0x6, 0);            // sh       $zero, 0x6($s0)
            c.V0 = mem.ReadU16(c.S2 + 0x2C);        // lhu      $v0, 0x2C($s2)
            mem.WriteU16(c.S2 + 0x2E, 0);           // sh       $zero, 0x2E($s2)
            c.V0 = c.V0 + 1;
            // Shared store of V0 as the new step, followed by the return through l52.
            l8:
            mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            goto l52;
            // Stores a one-byte operand at 0x801AD2F7 (S4+1). l34 copies this byte into the wait
            // byte after each block, so it sets the delay between blocks.
            l9:
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2D20);
            // The operand is read through the word at 0x801AD2E0 itself, which is the same cursor
            // that S1 points to.
            c.V1 = c.V0 + 1;
            c.At = 0x801B0000;
            mem.WriteU32(c.At - 0x2D20, c.V1);
            c.V0 = mem.ReadU8(c.V0);
            c.At = 0x801B0000;
            mem.WriteU8(c.At - 0x2D09, (byte)c.V0);
            goto l5;
            // Loads the wait byte at S4 from the operand. With 0x801AD2DC zero the call ends, so
            // the wait starts counting on the next call; otherwise the loop continues.
            l10:
            c.V1 = mem.ReadU32(c.S4 - 0x16);
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S4 - 0x16, c.V0);
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = 0x801B0000;
            c.V1 = mem.ReadU32(c.V1 - 0x2D24);
            if (c.V1 != 0) {
                mem.WriteU8(c.S4, (byte)c.V0);
                goto l5;
            }
            mem.WriteU8(c.S4, (byte)c.V0);
            goto l52;
            // Writes 8 to +0x32 of five nodes, starting at the one whose address is in 0x801AD2F8.
            // S0 runs from 1 to 5, and the write comes before the S0 < 5 test, so the fifth node
            // is written too. The list must have at least five linked nodes.
            l11:
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2D24);
            if (c.V0 != 0) {
                c.V1 = 8;
                goto l5;
            }
            c.V1 = 8;
            c.S1 = 0x801B0000;
            c.S1 = mem.ReadU32(c.S1 - 0x2D08);
            c.S0 = 0;
            c.S0 = c.S0 + 1;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (int)c.S0 < 5 ? 1u : 0u;
                mem.WriteU16(c.S1 + 0x32, (ushort)c.V1);
                c.S1 = mem.ReadU32(c.S1);
                if (c.V0 == 0) {
                    break;
                }
                c.S0 = c.S0 + 1;
            }
            c.S0 = c.S0 + 1;
            goto l52;
            // In skip mode (0x801AD2DC nonzero), l18 steps over the two operand bytes. Otherwise
            // the first operand (S0) indexes halfword tables at 0x80180954 and 0x8018095C, and bit
            // 0 of the second operand (T2) picks bytes from 0x8018094C and 0x80180950.
            l12:
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2D24);
            if (c.V0 != 0) {
                goto l18;
            }
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S1, c.V0);
            c.S0 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2;
            mem.WriteU32(c.S1, c.V0);
            c.T2 = mem.ReadU8(c.V1 + 1);
            // S1 becomes the node held in 0x801AD30C (cursor address + 0x2C). l36, l37, l41 and
            // l44 work on the same node. It gets 0x90 at +0x1A and the halfword from
            // 0x80180954[S0] at +0xE.
            c.S1 = mem.ReadU32(c.S1 + 0x2C);
            c.V0 = c.T2 & 1;
            c.V1 = c.S0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU8(c.At + 0x94C);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadU8(c.At + 0x950);
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU16(c.At + 0x954);
            c.V0 = 0x90;
            mem.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
            // Bit 7 of the second operand swaps the two values written below. Clear gives A0 at
            // +0xC/+0x24 and A0+47 at +0x18/+0x30; set gives the reverse. For example, A0 = 0x10
            // gives 0x10 and 0x3F, or 0x3F and 0x10 with bit 7 set.
            c.V0 = c.T2 & 0x80;
            if (c.V0 == 0) {
                mem.WriteU16(c.S1 + 0xE, (ushort)c.V1);
            } else {
                mem.WriteU16(c.S1 + 0xE, (ushort)c.V1);
                c.V1 = c.A0;
                c.V0 = c.V1 + 47;
                goto l13;
            }
            c.V0 = c.A0;
            c.V1 = c.V0 + 47;
            l13:
            mem.WriteU8(c.S1 + 0x24, (byte)c.V0);
            mem.WriteU8(c.S1 + 0xC, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x30, (byte)c.V1);
            mem.WriteU8(c.S1 + 0x18, (byte)c.V1);
            // The matching bytes get A1 at +0xD/+0x19 and A1+72 at +0x25/+0x31.
            c.V0 = c.A1;
            c.V1 = c.V0 + 72;
            mem.WriteU8(c.S1 + 0x19, (byte)c.V0);
            mem.WriteU8(c.S1 + 0xD, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x31, (byte)c.V1);
            mem.WriteU8(c.S1 + 0x25, (byte)c.V1);
            // All four x halfwords (+0x8, +0x14, +0x20, +0x2C) get *S3 - 30, and all four y
            // halfwords get *(S3+4) + 36, so the node starts with zero size. l36 adds 8 to its
            // width and 12 to its height per call, so six calls give a 48 by 72 span.
            c.V0 = mem.ReadU16(c.S3);
            c.V0 = c.V0 - 30;
            mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x20, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x8, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 0x4);
            c.V0 = c.V0 + 36;
            mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x22, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0xA, (ushort)c.V0);
            c.V0 = c.S0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 0x95C);
            mem.WriteU16(c.S3 + 0x10, (ushort)c.V0);
            c.RA = 0x8019E4FC;
            RCEN_CutsceneUnk1(c, m);
            c.RA = 0x8019E504;
            RCEN_CutsceneUnk4(c, m);
            // RCEN_DrawCutsceneActorName receives the first operand, zero-extended, in A0 and the
            // entity in A1.
            c.A0 = c.S0 & 0xFFFF;
            c.A1 = c.S2;
            c.V0 = 0x1FE;
            mem.WriteU16(c.S1 + 0x26, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x32, 0);
            c.RA = 0x8019E51C;
            RCEN_DrawCutsceneActorName(c, m);
            // S3+0xC is the countdown halfword 0x801AD2F0 that l36 runs on. Setting it to 6
            // together with step 3 ends the call.
            c.V0 = 6;
            mem.WriteU16(c.S3 + 0xC, (ushort)c.V0);
            c.V0 = 3;
            mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            goto l52;
            // Does the same five-node write as l11. It then passes the word at 0x801AD314 to the
            // function pointer at 0x8003C7B4, replaces that word with -1, sets the countdown
            // 0x801AD2F0 to 6 and the step to 4.
            l14:
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2D24);
            if (c.V0 != 0) {
                c.V1 = 8;
                goto l5;
            }
            c.V1 = 8;
            c.S1 = 0x801B0000;
            c.S1 = mem.ReadU32(c.S1 - 0x2D08);
            c.S0 = 0;
            c.S0 = c.S0 + 1;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (int)c.S0 < 5 ? 1u : 0u;
                mem.WriteU16(c.S1 + 0x32, (ushort)c.V1);
                c.S1 = mem.ReadU32(c.S1);
                if (c.V0 == 0) {
                    break;
                }
                c.S0 = c.S0 + 1;
            }
            c.S0 = c.S0 + 1;
            c.S0 = 0x801B0000;
            c.S0 = c.S0 - 0x2CEC;
            c.A0 = mem.ReadU32(c.S0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x384C);
            c.RA = 0x8019E588;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0xFFFFFFFF;
            mem.WriteU32(c.S0, c.V0);
            c.V0 = 6;
            c.At = 0x801B0000;
            mem.WriteU16(c.At - 0x2D10, (ushort)c.V0);
            c.V0 = 4;
            mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            goto l52;
            // Reads two operand bytes through S3-4 (the same cursor) into the halfwords at S3 and
            // S3+4. These are the base x and y that l12 offsets by -30 and +36, and the base y
            // that l39 adds to each node.
            l15:
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2D24);
            if (c.V0 != 0) {
                goto l18;
            }
            c.V1 = mem.ReadU32(c.S3 - 0x4);
            c.S1 = mem.ReadU32(c.S3 + 0x28);
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S3 - 0x4, c.V0);
            c.A0 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2;
            mem.WriteU32(c.S3 - 0x4, c.V0);
            mem.WriteU16(c.S3, (ushort)c.A0);
            c.V0 = mem.ReadU8(c.V1 + 0x1);
            mem.WriteU16(c.S3 + 0x4, (ushort)c.V0);
            // S1 is now the node linked from the one in 0x801AD30C. It gets the new y at
            // +0xA/+0x16 and y+72 at +0x22/+0x2E. The node after it gets y-1 at +0xA and 246 in
            // the byte at +0xC, which l44 then lowers.
            c.S1 = mem.ReadU32(c.S1);
            mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0xA, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 0x4);
            c.V0 = c.V0 + 72;
            mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x22, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 0x4);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S1 + 0xA, (ushort)c.V0);
            c.V0 = 246;
            mem.WriteU8(c.S1 + 0xC, (byte)c.V0);
            // Sets the countdown 0x801AD2F0 to 24 (l44 counts it down), sets step 5, clears
            // entity+0x2E and ends the call.
            c.V0 = 24;
            mem.WriteU16(c.S3 + 0xC, (ushort)c.V0);
            c.V0 = 5;
            mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            mem.WriteU16(c.S2 + 0x2E, 0);
            goto l52;
            // Outside skip mode, sets the countdown 0x801AD2F0 to 24 and the step to 6, then ends
            // the call.
            l16:
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2D24);
            if (c.V0 != 0) {
                c.V0 = 0x18;
                goto l5;
            }
            c.V0 = 0x18;
            c.At = 0x801B0000;
            mem.WriteU16(c.At - 0x2D10, (ushort)c.V0);
            c.V0 = 0x6;
            mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            goto l52;
            // Outside skip mode this goes to l30 and behaves exactly like it. In skip mode, l18
            // moves the cursor over the two operand bytes and continues.
            l17:
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2D24);
            if (c.V0 == 0) {
                goto l30;
            }
            l18:
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = c.V0 + 2;
            mem.WriteU32(c.S1, c.V0);
            goto l5;
            // Calls the function pointer at 0x8003C7F8. A nonzero result continues the loop; a
            // zero result goes to l21, so the opcode is retried every call until the result is
            // nonzero.
            l19:
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2D24);
            if (c.V0 != 0) {
                goto l5;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3808);
            c.RA = 0x8019E6B4;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) {
                goto l5;
            }
            goto l21;
            // Same as l19, except that it keeps retrying until the call returns exactly 1.
            l20:
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2D24);
            if (c.V0 != 0) {
                goto l5;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3808);
            c.RA = 0x8019E6EC;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x1;
            if (c.V0 != c.V1) {
                goto l5;
            }
            // Steps the cursor back onto the opcode byte and ends the call.
            l21:
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = c.V0 - 1;
            mem.WriteU32(c.S1, c.V0);
            goto l52;
            // Reads four bytes as hex digits of one value, highest digit first, so bytes 1, 2, 3,
            // 4 give 0x1234. A byte above 15 overlaps the next digit through the OR. The value
            // goes to func_8019DB78 in A0.
            l22:
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2;
            mem.WriteU32(c.S1, c.V0);
            c.A1 = mem.ReadU8(c.V1 + 0x1);
            c.V0 = c.V1 + 3;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 0x2);
            c.V0 = c.V1 + 4;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A1;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.A0 = mem.ReadU8(c.V1 + 0x3);
            c.T1 = c.T1 << 4;
            c.A0 = c.T1 | c.A0;
            c.RA = 0x8019E760;
            func_8019DB78(c, m);
            goto l5;
            // Builds a four-digit value T1 the same way, then reads the byte at guest address
            // 0x100000 + T1. That byte selects a 4-byte entry in a table that starts at A1, right
            // after the operands: a byte of 2 selects A1 + 8. l25 then handles that entry as a
            // jump.
            l23:
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 0x1);
            c.V0 = c.V1 + 3;
            mem.WriteU32(c.S1, c.V0);
            c.V0 = mem.ReadU8(c.V1 + 0x2);
            c.A1 = c.V1 + 4;
            mem.WriteU32(c.S1, c.A1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = mem.ReadU8(c.V1 + 0x3);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.At = 0x100000;
            c.At = c.T1 + c.At;
            c.V1 = mem.ReadU8(c.At);
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.A1;
            goto l25;
            // Jump: reads a four-digit target T1 from the cursor, or from the entry chosen by l23,
            // and sets the cursor to 0x100000 + T1.
            l24:
            c.V1 = mem.ReadU32(c.S1);
            l25:
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 0x1);
            c.V0 = c.V1 + 3;
            mem.WriteU32(c.S1, c.V0);
            c.V0 = mem.ReadU8(c.V1 + 0x2);
            // The fourth digit is read through 0x801AD2E0, which was just stored as the entry
            // pointer plus 3. S1 and 0x801B0000 - 0x2D20 are the same word.
            c.V1 = 0x801B0000;
            c.V1 = mem.ReadU32(c.V1 - 0x2D20);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = mem.ReadU8(c.V1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = 0x100000;
            c.V0 = c.T1 + c.V0;
            mem.WriteU32(c.S1, c.V0);
            goto l5;
            // Waits for and consumes a bit of the mask at 0x801AD38C, indexed by the operand
            // masked to 0..31 and read without advancing. If the bit is clear, l48 backs the
            // cursor onto the opcode and ends the call. If it is set, the bit is cleared and the
            // operand is skipped; operand 3 with mask 0x0C leaves 0x04.
            l26:
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2D20);
            c.A0 = 0x801B0000;
            c.A0 = mem.ReadU32(c.A0 - 0x2C74);
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = c.A0 >> ((int)c.V1 & 0x1f);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.V0 = 0x1;
                goto l48;
            }
            c.V0 = 0x1;
            c.V0 = c.V0 << ((int)c.V1 & 0x1f);
            c.V0 = ~(0u | c.V0);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V0 & c.A0;
            c.At = 0x801B0000;
            mem.WriteU32(c.At - 0x2C74, c.V0);
            c.V1 = c.V1 + 1;
            mem.WriteU32(c.S1, c.V1);
            goto l5;
            // Sets bit (operand & 31) in the mask 0x801AD38C. l32 clears such a bit, and l33 waits
            // for one without clearing it.
            l27:
            c.V1 = mem.ReadU32(c.S1);
            c.A0 = 0x801B0000;
            c.A0 = mem.ReadU32(c.A0 - 0x2C74);
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S1, c.V0);
            c.V1 = mem.ReadU8(c.V1);
            c.V0 = 0x1;
            c.V0 = c.V0 << ((int)c.V1 & 0x1f);
            c.V0 = c.V0 | c.A0;
            c.At = 0x801B0000;
            mem.WriteU32(c.At - 0x2C74, c.V0);
            goto l5;
            // Clearing the halfword at 0x801AD31C stops the pre-dispatch call to 0x8019DBA4 on
            // later calls.
            l28:
            c.At = 0x801B0000;
            mem.WriteU16(c.At - 0x2CE4, 0);
            goto l5;
            // In skip mode, steps over five operand bytes. Otherwise the first four form T1,
            // giving A0 = 0x100000 + T1, and the fifth indexes the halfword table at 0x80180958
            // for A3. SoTN_main.LoadTPage is then called with A1 = 1, A2 = 0 and stack words
            // 0x100, 0x30 and 0x48.
            l29:
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2D24);
            if (c.V0 == 0) {
                c.A1 = 1;
            } else {
                c.A1 = 1;
                c.V0 = mem.ReadU32(c.S1);
                c.V0 = c.V0 + 5;
                mem.WriteU32(c.S1, c.V0);
                goto l5;
            }
            c.V1 = mem.ReadU32(c.S1);
            c.A2 = 0;
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2;
            mem.WriteU32(c.S1, c.V0);
            c.T0 = mem.ReadU8(c.V1 + 0x1);
            c.V0 = c.V1 + 3;
            mem.WriteU32(c.S1, c.V0);
            c.A3 = mem.ReadU8(c.V1 + 0x2);
            c.V0 = c.V1 + 4;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 0x3);
            c.V0 = c.V1 + 5;
            mem.WriteU32(c.S1, c.V0);
            c.T2 = mem.ReadU8(c.V1 + 0x4);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.T0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A3;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.A0 = 0x100000;
            c.A0 = c.T1 + c.A0;
            c.V0 = c.T2 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A3 = mem.ReadU16(c.At + 0x958);
            c.V0 = 0x100;
            mem.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = 0x30;
            mem.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = 0x48;
            mem.WriteU32(c.SP + 0x18, c.V0);
            c.RA = 0x8019E97C;
            SoTN_main.LoadTPage(c, m);
            goto l5;
            // Packs two operand bytes as (first << 4) | second, so 0x12 and 0x05 give 0x125. The
            // result goes to the function pointer at 0x8003C7DC, which l65 also calls, with 0x60D.
            l30:
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S1, c.V0);
            c.A2 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 0x1);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A1 = c.A2 << 4;
            c.A0 = c.A0 | c.A1;
            c.RA = 0x8019E9B8;
            Dispatcher.Call(c, m, c.V0);
            goto l5;
            // Clears the bit mask, 0x801AD2DC and 0x801AD390. This ends skip mode and stops the
            // pre-dispatch call to 0x8019DE80.
            l31:
            c.At = 0x801B0000;
            mem.WriteU32(c.At - 0x2C74, 0u);
            c.At = 0x801B0000;
            mem.WriteU32(c.At - 0x2D24, 0u);
            c.At = 0x801B0000;
            mem.WriteU32(c.At - 0x2C70, 0u);
            goto l5;
            // Clears bit (operand & 31) of the mask 0x801AD38C and continues.
            l32:
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S1, c.V0);
            c.V1 = mem.ReadU8(c.V1);
            c.V0 = 0x1;
            c.V0 = c.V0 << ((int)c.V1 & 0x1f);
            c.V1 = 0x801B0000;
            c.V1 = mem.ReadU32(c.V1 - 0x2C74);
            c.V0 = ~(0u | c.V0);
            c.V0 = c.V0 & c.V1;
            c.At = 0x801B0000;
            mem.WriteU32(c.At - 0x2C74, c.V0);
            goto l5;
            // Like l26, but a bit that is found set is left set.
            l33:
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2D20);
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2C74);
            c.V0 = c.V0 >> ((int)c.V1 & 0x1f);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                goto l48;
            }
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = c.V0 + 1;
            mem.WriteU32(c.S1, c.V0);
            goto l5;
            // Bytes from 0x19 up draw one block, or space for 0x20, unless skip mode is on. First
            // the wait byte at S4 is reloaded from 0x801AD2F7; S1+0x16 and S1+0x17 are those two
            // bytes.
            l34:
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2D24);
            if (c.V0 != 0) {
                goto l5;
            }
            c.V0 = mem.ReadU8(c.S1 + 0x17);
            mem.WriteU8(c.S1 + 0x16, (byte)c.V0);
            // Byte 0x20 only advances the x halfword at 0x801AD2EA by 2 and ends the call.
            c.V0 = 0x20;
            if (c.V1 != c.V0) {
                c.A0 = c.SP + 0x20;
            } else {
                c.A0 = c.SP + 0x20;
                c.V1 = 0x801B0000;
                c.V1 = c.V1 - 0x2D16;
                c.V0 = mem.ReadU16(c.V1);
                c.V0 = c.V0 + 2;
                mem.WriteU16(c.V1, (ushort)c.V0);
                goto l52;
            }
            // The source rectangle at SP+0x20 comes from the byte: x = low nibble * 2 + 896, y =
            // (high nibble bits >> 1) + 240, width 2, height 8. For example, 0x41 gives x 898 and
            // y 272.
            c.V0 = c.A2 & 15;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + 896;
            mem.WriteU16(c.SP + 0x20, (ushort)c.V0);
            c.V0 = c.A2 & 240;
            c.V0 = c.V0 >> 1;
            c.A1 = 0x801B0000;
            c.A1 = (uint)(short)mem.ReadU16(c.A1 - 0x2D16);
            c.V1 = 0x801B0000;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 - 0x2D12);
            c.V0 = c.V0 + 240;
            mem.WriteU16(c.SP + 0x22, (ushort)c.V0);
            c.V0 = 2;
            mem.WriteU16(c.SP + 0x24, (ushort)c.V0);
            c.V0 = 8;
            mem.WriteU16(c.SP + 0x26, (ushort)c.V0);
            // The target y is row * 12 + 384 (row from 0x801AD2EE), computed as ((row*3) << 2) and
            // sign-extended, so row 2 gives 408. The target x is 0x801AD2EA, which is then
            // advanced by 2 so the next block lands beside this one.
            c.A2 = c.V1 << 1;
            c.A2 = c.A2 + c.V1;
            c.A2 = c.A2 << 2;
            c.A2 = c.A2 + 384;
            c.A2 = c.A2 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x8019EB00;
            SoTN_main.MoveImage(c, m);
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU16(c.V0 - 0x2D16);
            c.V0 = c.V0 + 2;
            c.At = 0x801B0000;
            mem.WriteU16(c.At - 0x2D16, (ushort)c.V0);
            goto l52;
            // Calls RCEN_ScaleCutsceneAvatar with 2, then steps back by one only while the
            // countdown 0x801AD2F0 is at least 6 (signed).
            l35:
            c.A0 = 0x2;
            c.RA = 0x8019EB28;
            RCEN_ScaleCutsceneAvatar(c, m);
            c.V0 = 0x801B0000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 - 0x2D10);
            c.V0 = (int)c.V0 < 6 ? 1u : 0u;
            if (c.V0 != 0) {
                goto l52;
            }
            c.V0 = mem.ReadU16(c.S2 + 0x2C);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            goto l52;
            // Grows the node in 0x801AD30C by 4 on each side in x and 6 in y, and decrements
            // 0x801AD2F0. Only the low 16 bits of the countdown are tested; when they reach zero,
            // the step becomes 1.
            l36:
            c.S1 = 0x801B0000;
            c.S1 = mem.ReadU32(c.S1 - 0x2CF4);
            c.V0 = mem.ReadU16(c.S1 + 0x20);
            c.A0 = mem.ReadU16(c.S1 + 0x2C);
            c.V1 = mem.ReadU16(c.S1 + 0x16);
            c.A1 = mem.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 - 4;
            c.A0 = c.A0 + 4;
            c.V1 = c.V1 - 6;
            c.A1 = c.A1 + 6;
            mem.WriteU16(c.S1 + 0x20, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x8, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x2C, (ushort)c.A0);
            mem.WriteU16(c.S1 + 0x14, (ushort)c.A0);
            mem.WriteU16(c.S1 + 0x16, (ushort)c.V1);
            mem.WriteU16(c.S1 + 0xA, (ushort)c.V1);
            mem.WriteU16(c.S1 + 0x2E, (ushort)c.A1);
            mem.WriteU16(c.S1 + 0x22, (ushort)c.A1);
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU16(c.V0 - 0x2D10);
            c.V0 = c.V0 - 1;
            c.At = 0x801B0000;
            mem.WriteU16(c.At - 0x2D10, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.V0 = 0x1;
                goto l52;
            }
            c.V0 = 0x1;
            mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            // Node address = 0x80086FEC + index * 0x34, with the index taken from 0x801AD314. The
            // shifts compute index*3, *12, *13 and then *52, so index 2 gives 0x80087054.
            c.V1 = 0x801B0000;
            c.V1 = mem.ReadU32(c.V1 - 0x2CEC);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S1 = c.V0 + c.V1;
            if (c.S1 == 0) {
                goto l52;
            }
            mem.WriteU16(c.S1 + 0x32, 0);
            // Clears +0x32 on each node along the chain until a next pointer is zero.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S1 = mem.ReadU32(c.S1);
                if (c.S1 == 0) {
                    goto l52;
                }
                mem.WriteU16(c.S1 + 0x32, 0);
            }
            // The reverse of l36: shrinks the node by 4 in x and 6 in y per call. If the x at
            // +0x14 is at least base - 2, where base is the signed halfword at 0x801AD2E4, then
            // +0x14 and +0x2C are set to base - 3. Base 100 with x 98 gives 97.
            l37:
            c.S1 = 0x801B0000;
            c.S1 = mem.ReadU32(c.S1 - 0x2CF4);
            c.V0 = mem.ReadU16(c.S1 + 0x20);
            c.A0 = mem.ReadU16(c.S1 + 0x2C);
            c.V1 = mem.ReadU16(c.S1 + 0x16);
            c.A1 = mem.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 4;
            c.A0 = c.A0 - 4;
            c.V1 = c.V1 + 6;
            c.A1 = c.A1 - 6;
            mem.WriteU16(c.S1 + 0x20, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x8, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x2C, (ushort)c.A0);
            mem.WriteU16(c.S1 + 0x14, (ushort)c.A0);
            mem.WriteU16(c.S1 + 0x16, (ushort)c.V1);
            mem.WriteU16(c.S1 + 0xA, (ushort)c.V1);
            mem.WriteU16(c.S1 + 0x2E, (ushort)c.A1);
            mem.WriteU16(c.S1 + 0x22, (ushort)c.A1);
            c.V1 = 0x801B0000;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 - 0x2D1C);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x14);
            c.A0 = c.V1;
            c.V1 = c.V1 - 2;
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.A0 - 3;
                mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                mem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            }
            // Decrements 0x801AD2F0 and finishes at l43: a nonzero low half ends the call, and
            // zero sets step 1.
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU16(c.V0 - 0x2D10);
            c.V0 = c.V0 - 1;
            c.At = 0x801B0000;
            mem.WriteU16(c.At - 0x2D10, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            goto l43;
            // Runs a sub-step held in entity+0x2E: 0 sets up a chain (l39), 1 moves it, and 2
            // adjusts bytes (l41). Any other value ends the call.
            l38:
            c.V1 = mem.ReadU16(c.S2 + 0x2E);
            c.A2 = 0x1;
            if (c.V1 == c.A2) {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A0 = 2;
                        goto l39;
                    }
                    c.A0 = 2;
                    goto l52;
                }
                c.V0 = 0x2;
                if (c.V1 != c.V0) {
                    goto l52;
                }
                goto l41;
                l39:
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                c.At = 0x801B0000;
                mem.WriteU32(c.At - 0x2C70, c.A2);
                c.A1 = 0x48;
                c.RA = 0x8019ED04;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.V1 == c.V0) {
                    c.V0 = c.V1 << 1;
                    goto l51;
                }
                c.V0 = c.V1 << 1;
                c.A2 = 0x801B0000;
                c.A2 = c.A2 - 0x2CF0;
                mem.WriteU32(c.A2, c.V1);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S1 = c.V0 + c.V1;
                if (c.S1 == 0) {
                    c.A0 = 0;
                    goto l40;
                }
                // Initialises every node n in the chain. Bytes +0x4 and +0x10 get 0x7F, and +0x5,
                // +0x6, +0x11 and +0x12 get 0. x +0x8/+0x14 gets 0xF7; y +0xA/+0x16 gets n plus
                // the base y at 0x801AD2E8. +0x2C gets 0xF70, whose value >> 4 is that 0xF7. +0x20
                // comes from the table at 0x80180964, +0x26 gets 0x1FE and +0x32 gets 0.
                c.A0 = 0;
                c.A1 = 0x7F;
                c.V1 = 0xF7;
                c.T1 = c.A2 - 40;
                c.T0 = 0x1FE;
                c.A3 = 0x80180000;
                c.A3 = c.A3 + 0x964;
                c.A2 = 0xF70;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    mem.WriteU8(c.S1 + 0x10, (byte)c.A1);
                    mem.WriteU8(c.S1 + 0x4, (byte)c.A1);
                    mem.WriteU8(c.S1 + 0x11, 0);
                    mem.WriteU8(c.S1 + 0x5, 0);
                    mem.WriteU8(c.S1 + 0x12, 0);
                    mem.WriteU8(c.S1 + 0x6, 0);
                    mem.WriteU16(c.S1 + 0x14, (ushort)c.V1);
                    mem.WriteU16(c.S1 + 0x8, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.T1);
                    mem.WriteU16(c.S1 + 0x26, (ushort)c.T0);
                    mem.WriteU16(c.S1 + 0x32, 0);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 0xA, (ushort)c.V0);
                    c.V0 = c.A0 << 16;
                    // (n << 16) >> 15 is the sign-extended node number times 2, one halfword per
                    // node.
                    c.V0 = (uint)((int)c.V0 >> 15);
                    c.V0 = c.V0 + c.A3;
                    c.V0 = mem.ReadU16(c.V0);
                    mem.WriteU16(c.S1 + 0x2C, (ushort)c.A2);
                    mem.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                    c.S1 = mem.ReadU32(c.S1);
                    if (c.S1 == 0) {
                        break;
                    }
                    c.A0 = c.A0 + 1;
                }
                c.A0 = c.A0 + 1;
                goto l40;
            }
            // Sub-step 1: for each node, +0x2C -= +0x20, then +0x20 grows by 2, so the steps get
            // larger every call. x (+0x8) = +0x2C / 16; below 5 it is clamped to 4, otherwise A0 =
            // 1 marks the node as still moving. 0xF70 minus 0x30 is 3904, which gives x 244.
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2CF0);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S1 = c.V1 + c.V0;
            if (c.S1 == 0) {
                c.A0 = 0;
            } else {
                c.A0 = 0;
                c.A1 = 4;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 0x2C);
                    c.V1 = mem.ReadU16(c.S1 + 0x20);
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x20);
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x2C);
                    c.V0 = c.V0 + 2;
                    if ((int)c.V1 >= 0) {
                        mem.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                    } else {
                        mem.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                        // Adding 15 before the arithmetic shift makes the division by 16 round
                        // toward zero: -20 gives -1 rather than -2.
                        c.V1 = c.V1 + 15;
                    }
                    c.V0 = (uint)((int)c.V1 >> 4);
                    mem.WriteU16(c.S1 + 0x8, (ushort)c.V0);
                    c.V0 = (int)c.V0 < 5 ? 1u : 0u;
                    if (c.V0 != 0) {
                        mem.WriteU16(c.S1 + 0x8, (ushort)c.A1);
                    } else {
                        c.A0 = 1;
                    }
                    c.S1 = mem.ReadU32(c.S1);
                } while (c.S1 != 0);
            }
            // While any node is still moving, the call ends here. Once all nodes are at 4, the
            // index in 0x801AD310 is passed to the pointer at 0x8003C7B4 and set to -1. The two
            // nodes after the one in 0x801AD30C get +0x32 = 0x11 and 0x51.
            c.V0 = c.A0 << 16;
            if (c.V0 != 0) {
                goto l52;
            }
            c.S0 = 0x801B0000;
            c.S0 = c.S0 - 0x2CF0;
            c.A0 = mem.ReadU32(c.S0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x384C);
            c.RA = 0x8019EE8C;
            Dispatcher.Call(c, m, c.V0);
            c.S1 = 0x801B0000;
            c.S1 = mem.ReadU32(c.S1 - 0x2CF4);
            c.V0 = 0xFFFFFFFF;
            mem.WriteU32(c.S0, c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 0x11;
            mem.WriteU16(c.S1 + 0x32, (ushort)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 0x51;
            mem.WriteU16(c.S1 + 0x32, (ushort)c.V0);
            // Advances the sub-step at entity+0x2E and ends the call.
            l40:
            c.V0 = mem.ReadU16(c.S2 + 0x2E);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
            goto l52;
            // Sub-step 2 works on the node linked from the one in 0x801AD30C. Its bytes
            // +0x4/+0x10/+0x1C/+0x28 drop by 16 per call and are zeroed once +0x4 is below 16. Its
            // bytes +0x6/+0x12 rise by 8 and are set to 0x7F once +0x6 reaches 0x7F. A0 records
            // whether anything changed this call.
            l41:
            c.S1 = 0x801B0000;
            c.S1 = mem.ReadU32(c.S1 - 0x2CF4);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU8(c.S1 + 0x4);
            c.V0 = c.V0 < 16 ? 1u : 0u;
            if (c.V0 == 0) {
                c.A0 = 0;
            } else {
                c.A0 = 0;
                mem.WriteU8(c.S1 + 0x28, 0);
                mem.WriteU8(c.S1 + 0x1C, 0);
                mem.WriteU8(c.S1 + 0x10, 0);
                mem.WriteU8(c.S1 + 0x4, 0);
                goto l42;
            }
            c.V0 = mem.ReadU8(c.S1 + 0x28);
            c.A0 = 1;
            c.V0 = c.V0 - 0x10;
            mem.WriteU8(c.S1 + 0x28, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x1C, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x10, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x4, (byte)c.V0);
            l42:
            c.V0 = mem.ReadU8(c.S1 + 0x6);
            c.V0 = c.V0 < 0x7F ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 0x7F;
            } else {
                c.V0 = 0x7F;
                c.V0 = mem.ReadU8(c.S1 + 0x12);
                c.A0 = 1;
                c.V0 = c.V0 + 8;
            }
            mem.WriteU8(c.S1 + 0x12, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x6, (byte)c.V0);
            // On the next node, bytes +0x4, +0x5 and +0x6 become 0x10 once its +0x4 is below 16;
            // otherwise they become its +0x6 minus 15. If nothing changed (A0 still 0), the step
            // returns to 1 through l43.
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU8(c.S1 + 0x4);
            c.V0 = c.V0 < 16 ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 0x10;
            } else {
                c.V0 = 0x10;
                c.V0 = mem.ReadU8(c.S1 + 0x6);
                c.A0 = 1;
                c.V0 = c.V0 - 0xF;
            }
            mem.WriteU8(c.S1 + 0x6, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x5, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x4, (byte)c.V0);
            c.V0 = c.A0 << 16;
            l43:
            if (c.V0 != 0) {
                c.V0 = 0x1;
                goto l52;
            }
            c.V0 = 0x1;
            mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            goto l52;
            // Counts 0x801AD2F0 down from the 24 set by l15. While the count after decrementing is
            // 12 or more, the byte at +0xC of the second node drops by 20 on even counts and by 21
            // on odd ones. The 246 from l15 becomes 225 at count 23 and 205 at count 22.
            l44:
            c.S1 = 0x801B0000;
            c.S1 = mem.ReadU32(c.S1 - 0x2CF4);
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU16(c.V0 - 0x2D10);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = c.V0 - 1;
            c.At = 0x801B0000;
            mem.WriteU16(c.At - 0x2D10, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < 12 ? 1u : 0u;
            if (c.V0 == 0) {
                c.S1 = mem.ReadU32(c.S1);
                c.V1 = mem.ReadU8(c.S1 + 0xC);
                c.V0 = c.V1 + 236;
                mem.WriteU8(c.S1 + 0xC, (byte)c.V0);
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU16(c.V0 - 0x2D10);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = c.V1 - 21;
                    goto l52;
                }
                c.V0 = c.V1 - 21;
                mem.WriteU8(c.S1 + 0xC, (byte)c.V0);
                goto l52;
            }
            // Below 12, each call moves the first node's y at +0x22/+0x2E up by 6. At zero, the
            // step becomes 1 and that node's +0x32 becomes 8 instead. In both cases the following
            // node gets +0x32 = 8.
            if (c.V1 != 0) {
                c.V0 = 0x1;
            } else {
                c.V0 = 0x1;
                mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                c.V0 = 0x8;
                mem.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                goto l45;
            }
            c.V0 = mem.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 - 6;
            mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x22, (ushort)c.V0);
            l45:
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 0x8;
            mem.WriteU16(c.S1 + 0x32, (ushort)c.V0);
            goto l52;
            // Picks bit 0x100000 when entity+0x30 is nonzero and 0x80000 otherwise. It ORs that
            // bit into 0x8003CB04, the word the pre-dispatch block tests, clears 0x8003C704, and
            // destroys the entity.
            l46:
            c.V0 = mem.ReadU16(c.S2 + 0x30);
            if (c.V0 == 0) {
                goto l49;
            }
            c.V0 = 0x80040000;
            c.V0 = c.V0 - 0x34FC;
            c.V1 = mem.ReadU32(c.V0);
            c.A0 = 0x100000;
            goto l50;
            // Decrements the wait byte at S4 and ends the call.
            l47:
            c.V0 = mem.ReadU8(c.S4);
            c.V0 = c.V0 - 1;
            mem.WriteU8(c.S4, (byte)c.V0);
            goto l52;
            // Moves the cursor back onto the opcode and ends the call, so the failed wait is tried
            // again on the next call.
            l48:
            c.V1 = 0x801B0000;
            c.V1 = c.V1 - 0x2D20;
            c.V0 = mem.ReadU32(c.V1);
            c.V0 = c.V0 - 1;
            mem.WriteU32(c.V1, c.V0);
            goto l52;
            l49:
            c.V0 = 0x80040000;
            c.V0 = c.V0 - 0x34FC;
            c.V1 = mem.ReadU32(c.V0);
            c.A0 = 0x80000;
            l50:
            c.V1 = c.V1 | c.A0;
            mem.WriteU32(c.V0, c.V1);
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x38FC, 0u);
            // Destroys the entity passed in. This is reached from l46, and from l39 when its call
            // returns -1.
            l51:
            c.A0 = c.S2;                            // or       $a0, $s2, $zero
            c.RA = 0x8019F0B4;
            DestroyEntity_rcen(c, m);
        }
        // Common exit for everything above: restores the six saved registers and releases the
        // 0x48-byte frame.
        l52:
        c.RA = mem.ReadU32(c.SP + 0x44);        // lw       $ra, 0x44($sp)
        c.S4 = mem.ReadU32(c.SP + 0x40);        // lw       $s4, 0x40($sp)
        c.S3 = mem.ReadU32(c.SP + 0x3C);        // lw       $s3, 0x3C($sp)
        c.S2 = mem.ReadU32(c.SP + 0x38);        // lw       $s2, 0x38($sp)
        c.S1 = mem.ReadU32(c.SP + 0x34);        // lw       $s1, 0x34($sp)
        c.S0 = mem.ReadU32(c.SP + 0x30);        // lw       $s0, 0x30($sp)
        c.SP = c.SP + 72;                       // addiu    $sp, $sp, 0x48
        return;
        // From here on, S0 is the entity (its step is at S0+0x2C), and S1 and S2 keep whatever
        // they hold on arrival. l53 calls 0x801A4594 with 0x80180528, calls func_8019F0D8 with 0,
        // sets fields of the S0 entity, and calls the pointer at 0x8003C840 with A0 = 0x1B and A1
        // = 2.
        l53:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x528;
        c.RA = 0x8019F1DC;
        Dispatcher.Call(c, m, 0x801A4594);
        c.A0 = 0;
        c.RA = 0x8019F1E4;
        func_8019F0D8(c, m);
        c.A0 = 0x1B;
        // 0xFFFF8001 is stored as a halfword, so +0x54 receives 0x8001.
        c.V0 = 0xFFFF8001;
        mem.WriteU16(c.S0 + 0x54, (ushort)c.V0);
        c.V0 = 0x9;
        mem.WriteU16(c.S0 + 0x56, (ushort)c.V0);
        c.V0 = 0x80;
        mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
        c.V0 = 0x4;
        mem.WriteU8(c.S0 + 0x19, (byte)c.V0);
        c.V0 = 0x800;
        mem.WriteU16(c.S0 + 0x1E, (ushort)c.V0);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x37C0);
        c.A1 = 0x2;
        c.RA = 0x8019F224;
        Dispatcher.Call(c, m, c.V0);
        goto l73;
        // Does nothing unless RCEN_GetDistanceToPlayerX returns a signed value below 0x20 and the
        // signed halfword S2+6 minus S0+6 is below 0x70.
        l54:
        c.RA = 0x8019F234;
        RCEN_GetDistanceToPlayerX(c, m);
        c.V0 = (int)c.V0 < 0x20 ? 1u : 0u;
        if (c.V0 == 0) {
            goto l73;
        }
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x6);
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x6);
        c.V0 = c.V0 - c.V1;
        c.V0 = (int)c.V0 < 0x70 ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = 0x1;
            goto l73;
        }
        // Sets 0x80097400 to 1 and clears 0x8003C8B8; l71 undoes both. It then sets 0x80072EF4
        // from the signed low 16 bits of S1: above 0x180 gives 0x8000, below 0x180 gives 0x2000,
        // and exactly 0x180 gives 0. For example, 0x1A0 gives 0x8000.
        c.V0 = 0x1;
        c.At = 0x80090000;
        mem.WriteU32(c.At + 0x7400, c.V0);
        c.V0 = c.S1 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V1 < 0x181 ? 1u : 0u;
        c.At = 0x80040000;
        mem.WriteU32(c.At - 0x3748, 0u);
        if (c.V0 != 0) {
            c.V0 = (int)c.V1 < 0x180 ? 1u : 0u;
        } else {
            c.V0 = (int)c.V1 < 0x180 ? 1u : 0u;
            c.V0 = 0x8000;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, c.V0);
            goto l55;
        }
        if (c.V0 == 0) {
            c.V0 = 0x2000;
        } else {
            c.V0 = 0x2000;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, c.V0);
            goto l55;
        }
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x2EF4, 0u);
        // Bits of 0x80072F2C override that value in priority order: bit 0 gives 8, else bit 1
        // gives 4, else bit 2 gives 2. With none of these bits set, the value from S1 stays.
        l55:
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 + 0x2F2C);
        c.V0 = c.V1 & 1;
        if (c.V0 != 0) {
            c.V0 = 0x8;
        } else {
            c.V0 = 0x8;
            c.V0 = c.V1 & 2;
            if (c.V0 != 0) {
                c.V0 = 0x4;
            } else {
                c.V0 = 0x4;
                c.V0 = c.V1 & 4;
                if (c.V0 == 0) {
                    c.V0 = 0x2;
                    goto l56;
                }
                c.V0 = 0x2;
            }
        }
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x2EF4, c.V0);
        // Sets 0x80072EFC to 1, clears the byte at 0x80073510, sets 0x800730CC to 0x200 and
        // advances the S0 step.
        l56:
        c.V0 = 0x1;
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x2EFC, c.V0);
        c.V0 = 0x200;
        c.At = 0x80070000;
        mem.WriteU8(c.At + 0x3510, 0);
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x30CC, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 0x2C);
        c.V0 = c.V0 + 1;
        goto l72;
        // First clears 0x80072EF4. If any of bits 0..2 of 0x80072F2C is set, the value is
        // rewritten with 8, 4 or 2 by the l55 priority, but only when bit 0 of 0x8003C998 is set,
        // and the step stays. Otherwise S1 chooses 0x8000, 0x2000 or 0 as in l54, and the step
        // advances.
        l57:
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 + 0x2F2C);
        c.A0 = 0x80070000;
        c.A0 = c.A0 + 0x2EF4;
        c.V0 = c.V1 & 7;
        if (c.V0 == 0) {
            mem.WriteU32(c.A0, 0u);
        } else {
            mem.WriteU32(c.A0, 0u);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3668);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.V0 = c.V1 & 1;
                goto l62;
            }
            c.V0 = c.V1 & 1;
            if (c.V0 == 0) {
                c.V0 = 0x8;
            } else {
                c.V0 = 0x8;
                mem.WriteU32(c.A0, c.V0);
                goto l62;
            }
            c.V0 = c.V1 & 2;
            if (c.V0 == 0) {
                c.V0 = 0x4;
            } else {
                c.V0 = 0x4;
                mem.WriteU32(c.A0, c.V0);
                goto l62;
            }
            c.V0 = c.V1 & 4;
            if (c.V0 == 0) {
                c.V0 = 0x2;
                goto l62;
            }
            c.V0 = 0x2;
            mem.WriteU32(c.A0, c.V0);
            goto l62;
        }
        c.V0 = c.S1 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V1 < 0x181 ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = (int)c.V1 < 0x180 ? 1u : 0u;
        } else {
            c.V0 = (int)c.V1 < 0x180 ? 1u : 0u;
            c.V0 = 0x8000;
            goto l58;
        }
        if (c.V0 == 0) {
            c.V0 = 0x2000;
            goto l59;
        }
        c.V0 = 0x2000;
        l58:
        mem.WriteU32(c.A0, c.V0);
        l59:
        c.V0 = mem.ReadU16(c.S0 + 0x2C);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        goto l62;
        // While 0x80072EF4 is 0x8000, it is cleared once S1 (low 16 bits, signed) is at most
        // 0x180; while it is 0x2000, it is cleared once S1 is at least 0x180. Once it is zero,
        // S2+2 is set to 0x180 minus the halfword at 0x8007308E, the step advances, and 0x800730C0
        // and 0x800730C8 get 0x100 and 0x200.
        l60:
        c.A0 = 0x80070000;
        c.A0 = c.A0 + 0x2EF4;
        c.V1 = mem.ReadU32(c.A0);
        c.V0 = 0x8000;
        if (c.V1 != c.V0) {
            c.V0 = 0x2000;
        } else {
            c.V0 = 0x2000;
            c.V0 = c.S1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 0x181 ? 1u : 0u;
            if (c.V0 == 0) {
                goto l61;
            }
            mem.WriteU32(c.A0, 0u);
            goto l61;
        }
        if (c.V1 != c.V0) {
            c.V0 = c.S1 << 16;
        } else {
            c.V0 = c.S1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 0x180 ? 1u : 0u;
            if (c.V0 == 0) {
                mem.WriteU32(c.A0, 0u);
            }
        }
        l61:
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 0x2EF4);
        if (c.V0 != 0) {
            c.V0 = 0x1;
            goto l63;
        }
        c.V0 = 0x1;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 0x308E);
        c.V0 = 0x180;
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.S2 + 0x2, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 0x2C);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        c.V0 = 0x100;
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x30C0, c.V0);
        c.V0 = 0x200;
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x30C8, c.V0);
        l62:
        c.V0 = 0x1;
        l63:
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x2EFC, c.V0);
        goto l73;
        // Clears 0x80072EF4, sets 0x80072EFC to 1, and sets S2+2 to 0x180 minus 0x8007308E. It
        // goes further only when bit 0 of 0x80072F20 is set. Then 0x80072EF4 becomes 0x2000 if
        // S2+0x14 is nonzero, func_8019F0D8 is called with 1, 0x800730C4 gets 0x100, bit 0 of the
        // mask 0x801AD38C is set for script waits, and the step advances.
        l64:
        c.A1 = 0x80070000;
        c.A1 = c.A1 + 0x2EF4;
        c.V0 = 0x1;
        mem.WriteU32(c.A1, 0u);
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x2EFC, c.V0);
        c.V0 = 0x180;
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU16(c.A0 + 0x308E);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 + 0x2F20);
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 & 1;
        if (c.V1 == 0) {
            mem.WriteU16(c.S2 + 0x2, (ushort)c.V0);
            goto l73;
        }
        mem.WriteU16(c.S2 + 0x2, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x14);
        if (c.V0 == 0) {
            c.V0 = 0x2000;
        } else {
            c.V0 = 0x2000;
            mem.WriteU32(c.A1, c.V0);
        }
        c.A0 = 0x1;
        c.RA = 0x8019F4CC;
        func_8019F0D8(c, m);
        c.V0 = 0x100;
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x30C4, c.V0);
        c.V1 = mem.ReadU16(c.S0 + 0x2C);
        c.V0 = 0x801B0000;
        c.V0 = mem.ReadU32(c.V0 - 0x2C74);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 | 1;
        c.At = 0x801B0000;
        mem.WriteU32(c.At - 0x2C74, c.V0);
        mem.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
        goto l73;
        // Compares the signed low 16 bits of A0, as it arrives, with 0x108. Below that, it adds 1
        // to S0+6 and keeps the step. Otherwise it calls the pointer at 0x8003C7DC with 0x60D and
        // advances the step. In both cases 0x80072EF4 is cleared and 0x80072EFC is set to 1.
        l65:
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 0x108 ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = mem.ReadU16(c.S0 + 0x6);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            goto l68;
        }
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x60D;
        c.RA = 0x8019F538;
        Dispatcher.Call(c, m, c.V0);
        goto l67;
        // Advances the step only once bit 1 of the mask 0x801AD38C is set, which script opcode l27
        // can do. Every call still clears 0x80072EF4 and sets 0x80072EFC to 1.
        l66:
        c.V0 = 0x801B0000;
        c.V0 = mem.ReadU32(c.V0 - 0x2C74);
        c.V0 = c.V0 & 2;
        if (c.V0 == 0) {
            c.V0 = 0x1;
            goto l69;
        }
        c.V0 = 0x1;
        l67:
        c.V0 = mem.ReadU16(c.S0 + 0x2C);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        l68:
        c.V0 = 0x1;
        l69:
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x2EF4, 0u);
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x2EFC, c.V0);
        goto l73;
        // Advances the step only once bit 2 of the mask 0x801AD38C is set; until then it ends the
        // call with nothing changed.
        l70:
        c.V0 = 0x801B0000;
        c.V0 = mem.ReadU32(c.V0 - 0x2C74);
        c.V0 = c.V0 & 4;
        if (c.V0 == 0) {
            goto l73;
        }
        c.V0 = mem.ReadU16(c.S0 + 0x2C);
        c.V0 = c.V0 + 1;
        goto l72;
        // Undoes the settings from l54 and l56: 0x80097400 goes back to 0, the byte at 0x80073510
        // to 1 and 0x8003C8B8 to 1. The step then advances.
        l71:
        c.V0 = 0x1;
        c.At = 0x80090000;
        mem.WriteU32(c.At + 0x7400, 0u);
        c.At = 0x80070000;
        mem.WriteU8(c.At + 0x3510, (byte)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 0x2C);
        c.V1 = 0x1;
        c.At = 0x80040000;
        mem.WriteU32(c.At - 0x3748, c.V1);
        c.V0 = c.V0 + 1;
        // Stores V0 as the S0 entity's new step.
        l72:
        mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        // Exit for the paths from l53: restores RA, S2, S1 and S0 from SP+0x1C down to SP+0x10,
        // then releases 0x20 bytes of stack.
        l73:
        c.RA = mem.ReadU32(c.SP + 0x1C);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
    }
}
