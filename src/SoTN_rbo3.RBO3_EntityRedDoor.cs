/*
 * Runs one update of a step-driven entity whose address arrives in A0, then redraws a linked chain
 * of 0x34-byte records tied to it and writes four halfwords into a table reached through a global
 * base. The halfword at 0x2C is the step, and it selects a handler through a word table at
 * 0x80190F3C. Step 0 sets the entity up and builds the chain. Steps 1 to 5 check the player side
 * and distance and write the globals at 0x80072EF4 and 0x80072EFC. Steps 2 and 5 move the angle at
 * 0x84 by 0x20 per call between 0xC00 and an open limit, and step 5 sends the entity back to step
 * 1. Bit 0x100 of the halfword at 0x30 switches nearly every choice: the sign of the offset at
 * 0x86, which open limit is used, and which record sides move. Apart from the destroy path in step
 * 0, the early exit in step 3 and unknown jump targets, every path ends in a shared tail that
 * recomputes record coordinates and shades from 0x84.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;
public static partial class SoTN_rbo3 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO3_EntityRedDoor(CpuContext c, IMemory m) {
        // The cast requires m to be a PSMemory; any other IMemory implementation makes this line
        // throw InvalidCastException.
        PSMemory mem = (PSMemory)m;
        // addiu $sp, $sp, -0x40
        c.SP = unchecked(c.SP + (uint)(0xFFFFFFC0));
        // sw $s1, 0x1c($sp)
        mem.WriteU32(unchecked(c.SP + (uint)(0x1C)), c.S1);
        // move $s1, $a0
        c.S1 = c.A0;
        // sw $ra, 0x3c($sp)
        mem.WriteU32(unchecked(c.SP + (uint)(0x3C)), c.RA);
        // sw $fp, 0x38($sp)
        mem.WriteU32(unchecked(c.SP + (uint)(0x38)), c.FP);
        // sw $s7, 0x34($sp)
        mem.WriteU32(unchecked(c.SP + (uint)(0x34)), c.S7);
        // sw $s6, 0x30($sp)
        mem.WriteU32(unchecked(c.SP + (uint)(0x30)), c.S6);
        // sw $s5, 0x2c($sp)
        mem.WriteU32(unchecked(c.SP + (uint)(0x2C)), c.S5);
        // sw $s4, 0x28($sp)
        mem.WriteU32(unchecked(c.SP + (uint)(0x28)), c.S4);
        // sw $s3, 0x24($sp)
        mem.WriteU32(unchecked(c.SP + (uint)(0x24)), c.S3);
        // sw $s2, 0x20($sp)
        mem.WriteU32(unchecked(c.SP + (uint)(0x20)), c.S2);
        // sw $s0, 0x18($sp)
        mem.WriteU32(unchecked(c.SP + (uint)(0x18)), c.S0);
        // lhu $v1, 0x2c($s1)
        c.V1 = mem.ReadU16(unchecked(c.S1 + (uint)(0x2C)));
        // sltiu $v0, $v1, 0x6
        c.V0 = (uint)((c.V1 < unchecked((uint)((int)6))) ? 1 : 0);
        // A step of 6 or more skips every handler and falls straight to the tail, with V1 still
        // holding the step for the step-1 test there.
        if (c.V0 == 0) {
            // sll $v0, $v1, 2
            c.V0 = (uint)unchecked(c.V1 << (int)(2));
        } else {
            // sll $v0, $v1, 2
            c.V0 = (uint)unchecked(c.V1 << (int)(2));
            // The handler is the word at 0x80190F3C + step*4; step 3, for example, reads
            // 0x80190F48.
            c.At = 0x80190000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0xF3Cu);
            uint target = c.V0;
            // The six known table entries map to the labelled steps below. Any other word is
            // handed to Dispatcher.Call, and this method then returns at once.
            switch (target) {
                case 0x801959D4u: goto Step0;
                case 0x80195D20u: goto Step1;
                case 0x80195EACu: goto Step2;
                case 0x80195F5Cu: goto Step3;
                case 0x80195FA8u: goto Step4;
                case 0x80195FF0u: goto Step5;
                default: Dispatcher.Call(c, m, c.V0); return;
            }

        Step0:;
            // Step 0 passes 0x80180468 in A0 to InitializeEntity_rbo3, with S1 still holding the
            // entity.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x468u;
            c.RA = 0x801959E4u;
            InitializeEntity_rbo3(c, m);
            // Sets 0x54 to 7 and 0x56 to 1. Later, 0x56 picks which half of a 16-byte row the
            // closing loops copy: nonzero takes halfwords 0 to 3.
            c.V0 = 7u;
            mem.WriteU16(c.S1 + 0x54u, (ushort)c.V0);
            c.V0 = 1u;
            mem.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
            c.V0 = 0x80070000u;
            // 0x24 gets the halfword at 0x800733FC minus 0x20, the same value each record's 0x26
            // receives below.
            c.V0 = mem.ReadU16(c.V0 + 0x33FCu);
            c.V1 = mem.ReadU16(c.S1 + 0x30u);
            mem.WriteU16(c.S1 + 0x14u, (ushort)0);
            c.V0 = c.V0 - 0x20u;
            mem.WriteU16(c.S1 + 0x24u, (ushort)c.V0);
            // 0x6 grows by 0x1F. The record loop later takes its two edge values from this updated
            // 0x6, as 0x6-0x1F and 0x6+0x1F.
            c.V0 = mem.ReadU16(c.S1 + 0x6u);
            c.V1 = c.V1 & 0x100u;
            c.V0 = c.V0 + 0x1Fu;
            // Bit 0x100 of 0x30 picks the offset kept at 0x86: 4 when the bit is clear, 0xFFFC (-4
            // as a halfword) when it is set.
            if (c.V1 == 0) {
                mem.WriteU16(c.S1 + 0x6u, (ushort)c.V0);
            } else {
                mem.WriteU16(c.S1 + 0x6u, (ushort)c.V0);
                c.V0 = 0xFFFFFFFCu;
                goto StoreDoorOffset;
            }
            c.V0 = 4u;
        StoreDoorOffset:;
            mem.WriteU16(c.S1 + 0x86u, (ushort)c.V0);
            // 0x2 is shifted by the 0x86 offset. The tail subtracts 0x86 from 0x2 again on every
            // call before using it.
            c.V0 = mem.ReadU16(c.S1 + 0x2u);
            c.V1 = mem.ReadU16(c.S1 + 0x86u);
            c.A0 = 4u;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S1 + 0x2u, (ushort)c.V0);
            // Calls the function pointer stored at 0x8003C7B8 with A0 = 4 and A1 = 3. Its V0 is
            // sign-extended from 16 bits and kept at 0x64 as the chain index.
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3848u);
            c.A1 = 3u;
            c.RA = 0x80195A58u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // A result of -1 (0xFFFF in the low halfword) is still stored at 0x64, then the entity
            // goes to DestroyEntity_rbo3 and the method exits without running the tail.
            c.V1 = 0xFFFFFFFFu;
            if (c.V0 != c.V1) {
                mem.WriteU32(c.S1 + 0x64u, c.V0);
            } else {
                mem.WriteU32(c.S1 + 0x64u, c.V0);
                c.A0 = c.S1;
                c.RA = 0x80195A74u;
                DestroyEntity_rbo3(c, m);
                goto Return;
            }
            // T0 walks a source table at 0x80180B3C, 8 bytes per record, while S2 counts records
            // from 0.
            c.T0 = 0x80180000u;
            c.T0 = c.T0 + 0xB3Cu;
            c.S2 = 0u;
            c.V1 = mem.ReadU32(c.S1 + 0x64u);
            c.A0 = mem.ReadU16(c.S1 + 0x6u);
            // The chain head is 0x80086FEC + index*0x34, built as ((index*3)*4 + index)*4. For
            // index 2 that is 0x80086FEC + 0x68 = 0x80087054.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.S0 = c.V0 + c.V1;
            // A3 and A2 become 0x6-0x1F and 0x6+0x1F. That is the value before the +0x1F above,
            // and that value plus 0x3E.
            c.A3 = c.A0 - 0x1Fu;
            // Bit 0x800000 is set in the word at 0x34 whether or not the chain head is zero.
            c.V0 = mem.ReadU32(c.S1 + 0x34u);
            c.V1 = 0x800000u;
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0) {
                mem.WriteU32(c.S1 + 0x34u, c.V0);
            } else {
                mem.WriteU32(c.S1 + 0x34u, c.V0);
                c.A2 = c.A0 + 0x1Fu;
                c.A1 = 0x7Fu;
                // A0 points at byte 7 of the current 8-byte source entry, so A0-6 through A0 reach
                // bytes 1 to 7 while T0 reaches byte 0.
                c.A0 = c.T0 + 0x7u;
                while (true) {
                    // Interrupts.Poll runs once per pass of every loop over the chain or the
                    // table.
                    Interrupts.Poll(c, m);
                    // The eight source bytes go to record bytes 0xC, 0x18, 0x24, 0x30, 0xD, 0x19,
                    // 0x25 and 0x31, in that order.
                    c.V0 = mem.ReadU8(c.T0);
                    mem.WriteU8(c.S0 + 0xCu, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 0x6u);
                    mem.WriteU8(c.S0 + 0x18u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 0x5u);
                    mem.WriteU8(c.S0 + 0x24u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 0x4u);
                    mem.WriteU8(c.S0 + 0x30u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 0x3u);
                    mem.WriteU8(c.S0 + 0xDu, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 0x2u);
                    mem.WriteU8(c.S0 + 0x19u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 0x1u);
                    mem.WriteU8(c.S0 + 0x25u, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.A0);
                    // Each record gets fixed values 0x1F at 0x1A and 0x198 at 0xE. Further down,
                    // 0x32 is set to 6, which clears any bit 0x8 left from an earlier run.
                    c.V0 = 0x1Fu;
                    mem.WriteU16(c.S0 + 0x1Au, (ushort)c.V0);
                    c.V0 = 0x198u;
                    mem.WriteU16(c.S0 + 0xEu, (ushort)c.V0);
                    mem.WriteU8(c.S0 + 0x31u, (byte)c.V1);
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU16(c.V0 + 0x33FCu);
                    // 0xA and 0x16 take the low edge A3, while 0x22 and 0x2E take the high edge
                    // A2. Both branches below store the same values, plus 0x26 from the global
                    // halfword minus 0x20.
                    mem.WriteU16(c.S0 + 0x16u, (ushort)c.A3);
                    mem.WriteU16(c.S0 + 0xAu, (ushort)c.A3);
                    mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.A2);
                    mem.WriteU16(c.S0 + 0x22u, (ushort)c.A2);
                    c.V0 = c.V0 - 0x20u;
                    if (c.S2 != 0) {
                        mem.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
                    } else {
                        mem.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 0x16u, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 0xAu, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.A2);
                        mem.WriteU16(c.S0 + 0x22u, (ushort)c.A2);
                    }
                    c.V0 = 6u;
                    mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                    c.V0 = 2u;
                    // All twelve shade bytes (0x4-0x6, 0x10-0x12, 0x1C-0x1E, 0x28-0x2A) start at
                    // 0x7F; the tail overwrites them per angle.
                    mem.WriteU8(c.S0 + 0x5u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 0x6u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 0x4u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 0x11u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 0x12u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 0x10u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 0x1Du, (byte)c.A1);
                    mem.WriteU8(c.S0 + 0x1Eu, (byte)c.A1);
                    mem.WriteU8(c.S0 + 0x1Cu, (byte)c.A1);
                    mem.WriteU8(c.S0 + 0x29u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 0x2Au, (byte)c.A1);
                    // With entity bit 0x100 clear, record 2 gets bit 0x8 in 0x32; with it set,
                    // record 1 does. The tail skips any record carrying bit 0x8, so with the bit
                    // clear only records 0, 1 and any beyond 2 are updated.
                    if (c.S2 != c.V0) {
                        mem.WriteU8(c.S0 + 0x28u, (byte)c.A1);
                    } else {
                        mem.WriteU8(c.S0 + 0x28u, (byte)c.A1);
                        c.V0 = mem.ReadU16(c.S1 + 0x30u);
                        c.V0 = c.V0 & 0x100u;
                        if (c.V0 != 0) {
                            c.V0 = 1u;
                            goto CheckSecondPanel;
                        }
                        c.V0 = 1u;
                        c.V0 = mem.ReadU16(c.S0 + 0x32u);
                        c.V0 = c.V0 | 0x8u;
                        mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                    }
                    c.V0 = 1u;
                CheckSecondPanel:;
                    if (c.S2 != c.V0) {
                        c.A0 = c.A0 + 0x8u;
                    } else {
                        c.A0 = c.A0 + 0x8u;
                        c.V0 = mem.ReadU16(c.S1 + 0x30u);
                        c.V0 = c.V0 & 0x100u;
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU16(c.S0 + 0x32u);
                            c.V0 = c.V0 | 0x8u;
                            mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                        }
                    }
                    // The next record's address is the first word of the current one, and zero
                    // ends the chain. T0 and A0 move on by 8, so each record reads its own source
                    // entry.
                    c.S2 = c.S2 + 1u;
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0) {
                        break;
                    }
                    c.T0 = c.T0 + 0x8u;
                }
                c.T0 = c.T0 + 0x8u;
            }
            // If EntityIsNearPlayer_rbo3 returns 0, 0x84 gets 0xC00 and the first three records
            // are marked. Otherwise the entity jumps directly to step 4, with 0x84 already at its
            // open limit.
            c.A0 = c.S1;
            c.RA = 0x80195C24u;
            EntityIsNearPlayer_rbo3(c, m);
            if (c.V0 == 0) {
                c.V0 = 0xC00u;
            } else {
                c.V0 = 0xC00u;
                c.V0 = mem.ReadU16(c.S1 + 0x30u);
                c.V0 = c.V0 & 0x100u;
                if (c.V0 != 0) {
                    c.A0 = 0x642u;
                } else {
                    c.A0 = 0x642u;
                    c.A1 = 0x60u;
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                    c.A2 = 0xFFFFFFFAu;
                    c.RA = 0x80195C58u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x30u);
                    c.V1 = 0x1000u;
                    c.V0 = c.V0 & 0x100u;
                    if (c.V0 == 0) {
                        mem.WriteU16(c.S1 + 0x84u, (ushort)c.V1);
                        goto SetOpenStep;
                    }
                    mem.WriteU16(c.S1 + 0x84u, (ushort)c.V1);
                    c.A0 = 0x642u;
                }
                c.A1 = 0x60u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                c.A2 = 6u;
                c.RA = 0x80195C88u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x800u;
                mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
            // Sets the step to 4 and clears 0x56, then stores 0, 0 and 0x18 in the words at
            // 0x800733E4, 0x80072EF4 and 0x80072EFC.
            SetOpenStep:;
                c.V0 = 4u;
                mem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
                c.V0 = 0x18u;
                mem.WriteU16(c.S1 + 0x56u, (ushort)0);
                c.At = 0x80070000u;
                mem.WriteU32(c.At + 0x33E4u, 0u);
                c.At = 0x80070000u;
                mem.WriteU32(c.At + 0x2EF4u, 0u);
                c.At = 0x80070000u;
                mem.WriteU32(c.At + 0x2EFCu, c.V0);
                goto UpdateDoor;
            }
            // On the not-near path, bit 0x8 is set on records 0, 1 and 2. The loop stops after
            // three records or at the chain end, whichever comes first.
            c.V1 = mem.ReadU32(c.S1 + 0x64u);
            mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.S0 = c.V0 + c.V1;
            if (c.S0 == 0) {
                c.S2 = 0u;
                goto UpdateDoor;
            }
            c.S2 = 0u;
            c.V1 = 3u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 0x32u);
                c.S2 = c.S2 + 1u;
                c.V0 = c.V0 | 0x8u;
                if (c.S2 == c.V1) {
                    mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                    goto UpdateDoor;
                }
                mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                c.S0 = mem.ReadU32(c.S0);
            } while (c.S0 != 0);
            goto UpdateDoor;

        Step1:;
            // Step 1 does nothing while the halfword at 0x800733EC equals the value returned by
            // GetSideToPlayer_rbo3.
            c.S0 = 0x80070000u;
            c.S0 = mem.ReadU16(c.S0 + 0x33ECu);
            c.RA = 0x80195D30u;
            GetSideToPlayer_rbo3(c, m);
            if (c.S0 == c.V0) {
                c.V0 = 0x19u;
                goto UpdateDoor;
            }
            // Otherwise it goes on only when the halfword at 0x80073404 is 1, or is 0x19 while the
            // word at 0x8003C9A0 is nonzero. Any other value leaves the entity in step 1.
            c.V0 = 0x19u;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16(c.V1 + 0x3404u);
            if (c.V1 != c.V0) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3660u);
                if (c.V0 != 0) {
                    c.V0 = 1u;
                    goto CheckNearPlayer;
                }
                c.V0 = 1u;
            }
            if (c.V1 != c.V0) {
                goto UpdateDoor;
            }
        CheckNearPlayer:;
            // If the player is not near, the entity stays in step 1 for this call.
            c.A0 = c.S1;
            c.RA = 0x80195D70u;
            EntityIsNearPlayer_rbo3(c, m);
            if (c.V0 == 0) {
                goto UpdateDoor;
            }
            // Calls the same pointer at 0x8003C858 with 0x642 and 0x60, passing -6 when bit 0x100
            // is clear and +6 when it is set.
            c.V0 = mem.ReadU16(c.S1 + 0x30u);
            c.V0 = c.V0 & 0x100u;
            if (c.V0 != 0) {
                c.A0 = 0x642u;
            } else {
                c.A0 = 0x642u;
                c.A1 = 0x60u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                c.A2 = 0xFFFFFFFAu;
                c.RA = 0x80195DA4u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x30u);
                c.V0 = c.V0 & 0x100u;
                if (c.V0 == 0) {
                    c.A0 = 0x642u;
                    goto AfterOpenSound;
                }
                c.A0 = 0x642u;
            }
            c.A1 = 0x60u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
            c.A2 = 6u;
            c.RA = 0x80195DD0u;
            Dispatcher.Call(c, m, c.V0);
        AfterOpenSound:;
            // Clears bit 0x8 on record 0 always, on record 1 only with bit 0x100 clear, and on
            // record 2 only with it set. With the bit clear, records 0 and 1 are then updated
            // while record 2 stays marked.
            c.V0 = mem.ReadU32(c.S1 + 0x64u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FECu;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0) {
                c.S2 = 0u;
            } else {
                c.S2 = 0u;
                c.A0 = 1u;
                c.V1 = 2u;
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.S2 == c.A0) {
                        c.V0 = mem.ReadU16(c.S1 + 0x30u);
                        c.V0 = c.V0 & 0x100u;
                        if (c.V0 == 0) {
                            c.V0 = mem.ReadU16(c.S0 + 0x32u);
                            c.V0 = c.V0 & 0xFFF7u;
                            mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == c.V1) {
                        c.V0 = mem.ReadU16(c.S1 + 0x30u);
                        c.V0 = c.V0 & 0x100u;
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU16(c.S0 + 0x32u);
                            c.V0 = c.V0 & 0xFFF7u;
                            mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == 0) {
                        c.V0 = mem.ReadU16(c.S0 + 0x32u);
                        c.V0 = c.V0 & 0xFFF7u;
                        mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                    }
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0) {
                        break;
                    }
                    c.S2 = c.S2 + 1u;
                }
                c.S2 = c.S2 + 1u;
            }
            // Clears 0x56, stores 0 at 0x80072EF4 and 2 at 0x80072EFC, and advances the step from
            // 1 to 2.
            c.V0 = 2u;
            mem.WriteU16(c.S1 + 0x56u, (ushort)0);
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EF4u, 0u);
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EFCu, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
            c.V0 = c.V0 + 1u;
            goto StoreStep;

        Step2:;
            // Step 2 moves 0x84 by 0x20 per call toward its open limit: 0x1000 with bit 0x100
            // clear, 0x800 with it set. From 0xC00 that takes 0x400/0x20 = 32 calls, after which
            // the step becomes 3.
            c.V0 = 0x18u;
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EF4u, 0u);
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EFCu, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x30u);
            c.V0 = c.V0 & 0x100u;
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16(c.S1 + 0x84u);
                c.V0 = c.V0 + 0x20u;
                mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
                // The limit test uses the sign-extended halfword, so 0x84 is compared as a signed
                // 16-bit value and clamped to exactly 0x1000.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 0x1000 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 0x1000u;
                } else {
                    c.V0 = 0x1000u;
                    mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84u);
                c.V0 = 0x1000u;
                if (c.V1 != c.V0) {
                    goto UpdateDoor;
                }
                c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
                c.V0 = c.V0 + 1u;
                goto StoreStep;
            }
            // With bit 0x100 set, 0x84 counts down instead and is clamped at 0x800 before the step
            // advances.
            c.V0 = mem.ReadU16(c.S1 + 0x84u);
            c.V0 = c.V0 - 0x20u;
            mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x801 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 0x800u;
            } else {
                c.V0 = 0x800u;
                mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
            }
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84u);
            c.V0 = 0x800u;
            if (c.V1 != c.V0) {
                goto UpdateDoor;
            }
            c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
            c.V0 = c.V0 + 1u;
            goto StoreStep;

        Step3:;
            // Step 3 returns at once while the signed word at 0x80072EFC is 4 or more, skipping
            // the tail's redraw and table writes.
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 + 0x2EFCu);
            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                goto Return;
            }
            // Otherwise it stores 0x2000 (bit 0x100 set) or 0x8000 (clear) at 0x80072EF4 and 3 at
            // 0x80072EFC; this handler leaves the step unchanged.
            c.V0 = mem.ReadU16(c.S1 + 0x30u);
            c.V0 = c.V0 & 0x100u;
            if (c.V0 != 0) {
                c.V0 = 0x2000u;
            } else {
                c.V0 = 0x2000u;
                c.V0 = 0x8000u;
            }
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EF4u, c.V0);
            c.V0 = 3u;
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EFCu, c.V0);
            goto UpdateDoor;

        Step4:;
            // Step 4 stores the opposite pair (0x8000 with the bit set, 0x2000 clear) and 4 at
            // 0x80072EFC. It advances to step 5 once EntityIsNearPlayer_rbo3 returns 0.
            c.V0 = mem.ReadU16(c.S1 + 0x30u);
            c.V0 = c.V0 & 0x100u;
            if (c.V0 != 0) {
                c.V0 = 0x8000u;
            } else {
                c.V0 = 0x8000u;
                c.V0 = 0x2000u;
            }
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EF4u, c.V0);
            c.V0 = 4u;
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EFCu, c.V0);
            c.A0 = c.S1;
            c.RA = 0x80195FDCu;
            EntityIsNearPlayer_rbo3(c, m);
            if (c.V0 != 0) {
                goto UpdateDoor;
            }
            c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
            c.V0 = c.V0 + 1u;
            goto StoreStep;

        Step5:;
            // Step 5 clears 0x80072EF4, stores 4 at 0x80072EFC, and moves 0x84 by 0x20 back toward
            // 0xC00 from whichever side it is on, clamping at 0xC00.
            c.V0 = 4u;
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EF4u, 0u);
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EFCu, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x30u);
            c.V0 = c.V0 & 0x100u;
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16(c.S1 + 0x84u);
                c.V0 = c.V0 - 0x20u;
                mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
                // With the bit clear it counts down from 0x1000, and with it set it counts up from
                // 0x800; either way it takes 32 calls to reach 0xC00.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 0xC01 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 0xC00u;
                    goto CheckClosed;
                }
                c.V0 = 0xC00u;
            } else {
                c.V0 = mem.ReadU16(c.S1 + 0x84u);
                c.V0 = c.V0 + 0x20u;
                mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 0xC00 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 0xC00u;
                    goto CheckClosed;
                }
                c.V0 = 0xC00u;
            }
            mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
        CheckClosed:;
            // Until 0x84 equals 0xC00 the step is unchanged. On reaching it, bit 0x8 is set on
            // every record in the chain, the pointer at 0x8003C858 is called with 0x64F and -6 or
            // +6, 0x56 becomes 1 and the step returns to 1.
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84u);
            c.V0 = 0xC00u;
            if (c.V1 != c.V0) {
                goto UpdateDoor;
            }
            c.V0 = mem.ReadU32(c.S1 + 0x64u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FECu;
            c.S0 = c.V1 + c.V0;
            if (c.S0 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 0x32u);
                    c.V0 = c.V0 | 0x8u;
                    mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            c.V0 = mem.ReadU16(c.S1 + 0x30u);
            c.V0 = c.V0 & 0x100u;
            if (c.V0 != 0) {
                c.A0 = 0x64Fu;
            } else {
                c.A0 = 0x64Fu;
                c.A1 = 0x60u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                c.A2 = 0xFFFFFFFAu;
                c.RA = 0x801960F8u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x30u);
                c.V0 = c.V0 & 0x100u;
                if (c.V0 == 0) {
                    c.A0 = 0x64Fu;
                    goto AfterCloseSound;
                }
                c.A0 = 0x64Fu;
            }
            c.A1 = 0x60u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
            c.A2 = 6u;
            c.RA = 0x80196124u;
            Dispatcher.Call(c, m, c.V0);
        AfterCloseSound:;
            // V0 = 1 serves both as the value for 0x56 and as the new step stored at StoreStep.
            c.V0 = 1u;
            mem.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
        // Handlers that change the step land here with the new step in V0.
        StoreStep:;
            mem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
        UpdateDoor:;
            // The tail starts here, with V1 carrying the current step.
            c.V1 = mem.ReadU16(c.S1 + 0x2Cu);
        }
        // Unless the step is 1, the pointers at 0x8003C820 and 0x8003C824 are called, with (1,
        // 0x20) and (1, 1) respectively.
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.A0 = 1u;
        } else {
            c.A0 = 1u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x37E0u);
            c.A1 = 0x20u;
            c.RA = 0x8019617Cu;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x37DCu);
            c.A1 = 1u;
            c.RA = 0x80196194u;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 = 0x2 - 0x86, then plus 1 with bit 0x100 clear or minus 1 with it set. Because step 0
        // added 0x86 to 0x2, this strips that offset back out.
        c.A0 = mem.ReadU16(c.S1 + 0x2u);
        c.V1 = mem.ReadU16(c.S1 + 0x86u);
        c.V0 = mem.ReadU16(c.S1 + 0x30u);
        c.V0 = c.V0 & 0x100u;
        if (c.V0 == 0) {
            c.A0 = c.A0 - c.V1;
        } else {
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 1u;
            goto AfterEdgeX;
        }
        c.S4 = c.A0 + 1u;
    AfterEdgeX:;
        // The chain head is rebuilt from 0x64 for the redraw, with the same index*0x34 arithmetic
        // as step 0.
        c.V0 = mem.ReadU32(c.S1 + 0x64u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 0x6FECu;
        c.S0 = c.V1 + c.V0;
        c.V1 = mem.ReadU16(c.S1 + 0x84u);
        if (c.S0 == 0) {
            c.S2 = 0u;
        } else {
            // S3 is the signed angle from 0x84. The flag S3 <= 0xE00 is stored at SP+0x10 and read
            // back after the rcos and rsin calls, because T1 is used across them.
            c.S2 = 0u;
            c.V0 = c.V1 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.T1 = (uint)((int)c.S3 < 0xE01 ? 1 : 0);
            mem.WriteU32(c.SP + 0x10u, c.T1);
            // FP = (angle & 0x3FF) >> 4, a value from 0 to 0x3F. S6 copies FP and S5 = FP + 0x3F.
            // For angle 0xE00, FP = 0x200 >> 4 = 0x20; for angle 0xC00 it is 0.
            c.V0 = c.V1 & 0x3FFu;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = c.FP + 0x3Fu;
            while (true) {
                Interrupts.Poll(c, m);
                // Records with bit 0x8 set in 0x32 are skipped, but they still advance the count
                // in S2.
                c.V0 = mem.ReadU16(c.S0 + 0x32u);
                c.V0 = c.V0 & 0x8u;
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S1 + 0x30u);
                    c.V0 = c.V0 & 0x100u;
                    if (c.V0 == 0) {
                        // Bit clear, record 0: S7 = S4 + 2*(rcos(angle) >> 8) goes to 0x8 and
                        // 0x20. Then 0x14 and 0x2C get 0x8 minus (3*(rsin(angle) >> 4)) >> 7, or
                        // 0x8 + 1 when the angle is 0xF81 or more.
                        if (c.S2 != 0) {
                            c.V0 = 0x1000u;
                        } else {
                            c.V0 = 0x1000u;
                            c.A0 = c.S3;
                            c.RA = 0x80196220u;
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            mem.WriteU16(c.S0 + 0x20u, (ushort)c.S7);
                            mem.WriteU16(c.S0 + 0x8u, (ushort)c.S7);
                            c.RA = 0x80196240u;
                            SoTN_main.rsin(c, m);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = mem.ReadU16(c.S0 + 0x8u);
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                            c.V0 = (uint)((int)c.S3 < 0xF81 ? 1 : 0);
                            if (c.V0 == 0) {
                                c.V0 = mem.ReadU16(c.S0 + 0x8u);
                                c.V0 = c.V0 + 1u;
                                mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                            }
                            // The byte pairs 0xC/0x24 and 0x18/0x30 become 0xB1 and 0xB7 when the
                            // angle is at most 0xE00, and 0xB2 and 0xB6 otherwise.
                            c.T1 = mem.ReadU32(c.SP + 0x10u);
                            if (c.T1 != 0) {
                                c.V0 = 0xB2u;
                            } else {
                                c.V0 = 0xB2u;
                                mem.WriteU8(c.S0 + 0x24u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 0xCu, (byte)c.V0);
                                c.V0 = 0xB6u;
                                goto StoreBottomUv;
                            }
                            c.V0 = 0xB1u;
                            mem.WriteU8(c.S0 + 0x24u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0xCu, (byte)c.V0);
                            c.V0 = 0xB7u;
                        StoreBottomUv:;
                            mem.WriteU8(c.S0 + 0x30u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x18u, (byte)c.V0);
                            // The right-side shades get 0x3F when the angle is exactly 0x1000, and
                            // 0x7F - FP otherwise; angle 0xE00 gives 0x7F - 0x20 = 0x5F.
                            c.V0 = 0x1000u;
                            if (c.S3 != c.V0) {
                                c.V0 = 0x7Fu;
                                goto FadeRight;
                            }
                            c.V0 = 0x7Fu;
                            c.V0 = 0x3Fu;
                            goto ShadeRight;
                        }
                        // Bit clear, later records: 0x8 and 0x20 take S4, and 0x14 and 0x2C take
                        // S7 from record 0's work in this pass. The left shades are 0x3F at angle
                        // 0x1000, and FP otherwise.
                        mem.WriteU16(c.S0 + 0x20u, (ushort)c.S4);
                        mem.WriteU16(c.S0 + 0x8u, (ushort)c.S4);
                        mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.S7);
                        if (c.S3 != c.V0) {
                            mem.WriteU16(c.S0 + 0x14u, (ushort)c.S7);
                        } else {
                            mem.WriteU16(c.S0 + 0x14u, (ushort)c.S7);
                            c.V0 = 0x3Fu;
                            goto ShadeLeft;
                        }
                        mem.WriteU8(c.S0 + 0x5u, (byte)c.S6);
                        mem.WriteU8(c.S0 + 0x6u, (byte)c.S6);
                        mem.WriteU8(c.S0 + 0x4u, (byte)c.S6);
                        mem.WriteU8(c.S0 + 0x1Du, (byte)c.S6);
                        mem.WriteU8(c.S0 + 0x1Eu, (byte)c.S6);
                        mem.WriteU8(c.S0 + 0x1Cu, (byte)c.S6);
                        goto NextPrim;
                    }
                    // Bit set, later records: these go to FlatRightPanel with S7 - 1 as their
                    // edge.
                    if (c.S2 != 0) {
                        c.V0 = c.S7 - 1u;
                        goto FlatRightPanel;
                    }
                    // Bit set, record 0: S7 = S4 + 2*(rcos >> 8) goes to 0x14 and 0x2C. Then 0x8
                    // and 0x20 get 0x14 plus (3*(rsin >> 4)) >> 7, or 0x14 - 1 when the angle is
                    // below 0x880.
                    c.V0 = c.S7 - 1u;
                    c.A0 = c.S3;
                    c.RA = 0x80196314u;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.S7);
                    mem.WriteU16(c.S0 + 0x14u, (ushort)c.S7);
                    c.RA = 0x80196334u;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = mem.ReadU16(c.S0 + 0x14u);
                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S0 + 0x20u, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                    c.V0 = (uint)((int)c.S3 < 0x880 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
                    } else {
                        c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
                        c.V0 = mem.ReadU16(c.S0 + 0x14u);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S0 + 0x20u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
                    }
                    // Below 0xA00 the byte pairs take 0xB2 and 0xB6, and above 0xA00 they take
                    // 0xB1 and 0xB7; at exactly 0xA00 neither pair is written.
                    if (c.V0 == 0) {
                        c.V0 = 0xB2u;
                    } else {
                        c.V0 = 0xB2u;
                        mem.WriteU8(c.S0 + 0x24u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0xCu, (byte)c.V0);
                        c.V0 = 0xB6u;
                        mem.WriteU8(c.S0 + 0x30u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x18u, (byte)c.V0);
                    }
                    c.V0 = (uint)((int)c.S3 < 0xA01 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 0x800u;
                    } else {
                        c.V0 = 0x800u;
                        c.V0 = 0xB1u;
                        mem.WriteU8(c.S0 + 0x24u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0xCu, (byte)c.V0);
                        c.V0 = 0xB7u;
                        mem.WriteU8(c.S0 + 0x30u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x18u, (byte)c.V0);
                        c.V0 = 0x800u;
                    }
                    // The left shades are 0x7F at angle 0x800, and S5 = FP + 0x3F otherwise; angle
                    // 0x900 gives FP = 0x10 and a shade of 0x4F.
                    if (c.S3 != c.V0) {
                        c.V0 = 0x7Fu;
                        goto ShadeLeftFaded;
                    }
                    c.V0 = 0x7Fu;
                ShadeLeft:;
                    mem.WriteU8(c.S0 + 0x5u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x6u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x4u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x1Du, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x1Eu, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x1Cu, (byte)c.V0);
                    goto NextPrim;
                ShadeLeftFaded:;
                    mem.WriteU8(c.S0 + 0x5u, (byte)c.S5);
                    mem.WriteU8(c.S0 + 0x6u, (byte)c.S5);
                    mem.WriteU8(c.S0 + 0x4u, (byte)c.S5);
                    mem.WriteU8(c.S0 + 0x1Du, (byte)c.S5);
                    mem.WriteU8(c.S0 + 0x1Eu, (byte)c.S5);
                    mem.WriteU8(c.S0 + 0x1Cu, (byte)c.S5);
                    goto NextPrim;
                // 0x8 and 0x20 take S7 - 1, and 0x14 and 0x2C take S4. The right shades are 0x3F
                // at angle 0x800, and 0x3F - FP otherwise; angle 0x900 gives 0x2F.
                FlatRightPanel:;
                    mem.WriteU16(c.S0 + 0x20u, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                    c.V0 = 0x800u;
                    mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.S4);
                    if (c.S3 != c.V0) {
                        mem.WriteU16(c.S0 + 0x14u, (ushort)c.S4);
                    } else {
                        mem.WriteU16(c.S0 + 0x14u, (ushort)c.S4);
                        c.V0 = 0x3Fu;
                        goto ShadeRight;
                    }
                    c.V0 = 0x3Fu;
                FadeRight:;
                    c.V0 = c.V0 - c.FP;
                ShadeRight:;
                    mem.WriteU8(c.S0 + 0x11u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x12u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x10u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x29u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x2Au, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x28u, (byte)c.V0);
                }
            // The chain is followed through each record's first word. S2 counts records, so only
            // the first record in the chain takes the index-0 branches.
            NextPrim:;
                c.S0 = mem.ReadU32(c.S0);
                if (c.S0 == 0) {
                    break;
                }
                c.S2 = c.S2 + 1u;
            }
            c.S2 = c.S2 + 1u;
        }
        // A nonzero 0x56 selects halfwords 0 to 3 of the 16-byte row at 0x801804E0 + (byte at
        // 0x30)*16; zero selects halfwords 4 to 7, at offset +8.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x56u);
        c.A0 = mem.ReadU8(c.S1 + 0x30u);
        if (c.V0 == 0) {
            c.S2 = 0u;
        } else {
            c.S2 = 0u;
            // A3 points at 0x8007308E. Its halfwords at +0 and +4 offset the two coordinates, and
            // its word at +0x16 multiplies the row.
            c.A3 = 0x80070000u;
            c.A3 = c.A3 + 0x308Eu;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 0x4E0u;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xFFFFFFE8u;
            // Each of four passes writes one halfword to base + 2*(col + row*width*16). Here base
            // is the word at 0x80073084, col = (s16)(0x2 + [A3]) >> 4, row = (s16)(0x6 + A1 +
            // [A3+4]) >> 4, and width is the word at A3+0x16.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 0x6u);
                c.V1 = mem.ReadU16(c.A3 + 0x4u);
                // A1 runs -0x18, -8, 8, 0x18. With 0x6 = 0x80 and [A3+4] = 0, the rows come out as
                // 0x68>>4 = 6, then 7, 8 and 9.
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = mem.ReadU32(c.A3 + 0x16u);
                c.V0 = (uint)((int)c.V0 >> 20);
                // The signed product is 64-bit, but only its low 32 bits in LO feed the address;
                // HI is stored and not read in this method.
                long product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = mem.ReadU16(c.A2);
                c.A2 = c.A2 + 2u;
                c.S2 = c.S2 + 1u;
                c.S4 = mem.ReadU16(c.S1 + 0x2u);
                c.V1 = mem.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 + 0x3084u);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = c.A1 + 0x10u;
            }
            c.A1 = c.A1 + 0x10u;
            goto Return;
        }
        // This is the same four-pass write as above, but it copies halfwords 4 to 7 of the row
        // because 0x56 is zero.
        c.A3 = 0x80070000u;
        c.A3 = c.A3 + 0x308Eu;
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 0x4E0u;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 0xFFFFFFE8u;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S1 + 0x6u);
            c.V1 = mem.ReadU16(c.A3 + 0x4u);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = mem.ReadU32(c.A3 + 0x16u);
            c.V0 = (uint)((int)c.V0 >> 20);
            long product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = mem.ReadU16(c.A2 + 0x8u);
            c.A2 = c.A2 + 2u;
            c.S2 = c.S2 + 1u;
            c.S4 = mem.ReadU16(c.S1 + 0x2u);
            c.V1 = mem.ReadU16(c.A3);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 + 0x3084u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.A1 = c.A1 + 0x10u;
        }
        c.A1 = c.A1 + 0x10u;
    // Restores RA, FP and S7 through S0 from the frame and releases the 0x40 bytes. The destroy
    // path in step 0 and the early exit in step 3 also end here.
    Return:;
        c.RA = mem.ReadU32(c.SP + 0x3Cu);
        c.FP = mem.ReadU32(c.SP + 0x38u);
        c.S7 = mem.ReadU32(c.SP + 0x34u);
        c.S6 = mem.ReadU32(c.SP + 0x30u);
        c.S5 = mem.ReadU32(c.SP + 0x2Cu);
        c.S4 = mem.ReadU32(c.SP + 0x28u);
        c.S3 = mem.ReadU32(c.SP + 0x24u);
        c.S2 = mem.ReadU32(c.SP + 0x20u);
        c.S1 = mem.ReadU32(c.SP + 0x1Cu);
        c.S0 = mem.ReadU32(c.SP + 0x18u);
        c.SP = c.SP + 0x40u;
    }
}
