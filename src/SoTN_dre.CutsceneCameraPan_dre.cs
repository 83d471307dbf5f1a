/*
 * Runs a per-entity sequence driven by a step counter, and moves a stored value one unit per call
 * toward a target. CutsceneCameraPan_dre nudges the word at 0x8009740C toward the 16-bit target in
 * A0. EntityCSMoveAlucard gets the entity pointer in A0, prints its step with FntPrint, may force
 * step 8, then chooses a handler from a table of addresses indexed by step. Handlers advance the
 * step, call SetStep_dre, or finish by destroying the entity, with two of them calling the pan
 * helper with targets 0x20 and 0x80. State is shared through fixed addresses, and flag bits at
 * 0x801A3F84 gate several transitions.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dre
{
    /// <summary>
    /// Uses A0, A1, V0 and V1 as scratch without saving them. On return V0 holds the stored value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneCameraPan_dre(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        
        // A1 keeps 0x8009740C for both the halfword read and the final word write.
        c.A1 = 0x80090000;
        c.A1 = c.A1 + 0x740C;
        c.V0 = memory.ReadU16(c.A1);
        // The difference between target and stored halfword is cut to 16 bits and sign-extended,
        // so wraparound stays in 16-bit range. For example, target 0x20 with stored 0x1D gives 3.
        c.V0 = c.A0 - c.V0;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        // A difference of 2 or more increments the full 32-bit word, so 0x1D becomes 0x1E.
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if(c.V0 == 0) {
            c.V0 = memory.ReadU32(c.A1);
            c.V0 = c.V0 + 1;
        } else {
            // A difference of -2 or less decrements the word.
            c.V0 = (uint)((int)c.V1 < -1 ? 1 : 0);
            if(c.V0 != 0) {
                c.V0 = memory.ReadU32(c.A1);
                c.V0 = c.V0 - 1;
            } else {
                // A difference of -1, 0 or 1 stores the sign-extended target directly. So 0x1F
                // with target 0x20 lands exactly on 0x20 and then stays there on later calls.
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
            }
        }
        memory.WriteU32(c.A1, c.V0);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityCSMoveAlucard(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        
        // Reserves a 0x20-byte frame and saves S0–S2 and RA. RA must be saved because every call
        // below overwrites it, and all four are restored in the epilogue.
        c.SP = c.SP - 0x20;
        memory.WriteU32(c.SP + 0x10, c.S0);
        // S0 holds the entity pointer for the whole function, and its halfword at +0x2C is the
        // step.
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x1C, c.RA);
        memory.WriteU32(c.SP + 0x18, c.S2);
        memory.WriteU32(c.SP + 0x14, c.S1);
        // FntPrint receives the format at 0x801918C0 in A0 and the current step in A1.
        c.A1 = memory.ReadU16(c.S0 + 0x2C);
        c.A0 = 0x80190000;
        c.A0 = c.A0 + 0x18C0;
        c.RA = 0x80196264;
        SoTN_main.FntPrint(c, m);
        // S1 and S2 are fixed base addresses that handlers read and write through offsets +0xA,
        // +0x2 and +0x56.
        c.S1 = 0x80070000;
        c.S1 = c.S1 + 0x3084;
        c.V0 = 0x801A0000;
        c.V0 = memory.ReadU32(c.V0 + 0x3ED4);
        c.S2 = 0x80070000;
        c.S2 = c.S2 + 0x33D8;
        // If the word at 0x801A3ED4 is nonzero and the step is below 8, SetStep_dre jumps straight
        // to step 8 before dispatch.
        if(c.V0 != 0) {
            c.V0 = memory.ReadU16(c.S0 + 0x2C);
            c.V0 = (uint)(c.V0 < 8 ? 1 : 0);
            if(c.V0 != 0) {
                c.A0 = 8;
                c.RA = 0x801962A0;
                SetStep_dre(c, m);
            }
        }
        // Steps 9 and above run no handler and go straight to the epilogue.
        c.V1 = memory.ReadU16(c.S0 + 0x2C);
        c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
        if(c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // The handler address is the word at 0x801918D0 + step*4, so step 2 reads 0x801918D8.
            // Every handler matched below writes 1 to 0x80072EFC.
            c.At = 0x80190000;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32(c.At + 0x18D0);
            switch(c.V0) {
                case 0x801962CC:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x47C;
                    c.RA = 0x801962DC;
                    InitializeEntity_dre(c, m);
                    c.V1 = 0x80090000;
                    // The word at 0x80097914 is read before the stores, and it picks the starting
                    // value of the timer at entity+0x7C.
                    c.V1 = memory.ReadU32(c.V1 + 0x7914);
                    c.V0 = 0x1;
                    c.At = 0x80040000;
                    memory.WriteU32(c.At - 0x3748, 0x0);
                    c.At = 0x80090000;
                    memory.WriteU32(c.At + 0x7400, c.V0);
                    c.At = 0x80070000;
                    memory.WriteU32(c.At + 0x2EF4, 0x0);
                    c.At = 0x80070000;
                    memory.WriteU32(c.At + 0x2EFC, c.V0);
                    // The timer starts at 0x80 when that word is zero, otherwise at 0x40.
                    if(c.V1 == 0) {
                        c.V0 = 0x80;
                    } else {
                        c.V0 = 0x40;
                    }
                    memory.WriteU16(c.S0 + 0x7C, (ushort)(c.V0 & 0xFFFF));
                    break;
                case 0x80196324:
                    // A0 stays at 0x80072EF4 for the whole handler. It is cleared first so it
                    // stays zero unless a branch below writes it.
                    c.A0 = 0x80070000;
                    c.A0 = c.A0 + 0x2EF4;
                    memory.WriteU32(c.A0, 0x0);
                    c.V0 = memory.ReadU16(c.S0 + 0x7C);
                    // The timer counts down and stops at zero without wrapping.
                    if(c.V0 != 0) {
                        c.V0 = c.V0 - 0x1;
                        memory.WriteU16(c.S0 + 0x7C, (ushort)(c.V0 & 0xFFFF));
                    }
                    c.V1 = 0x80070000;
                    c.V1 = memory.ReadU32(c.V1 + 0x2F2C);
                    // This path needs any of the low three bits of the word at 0x80072F2C plus bit
                    // 0 of 0x8003C998. The lowest set bit picks the value: bit 0 gives 8, bit 1
                    // gives 4, bit 2 gives 2, so 0x6 writes 4.
                    c.V0 = c.V1 & 0x7;
                    if(c.V0 != 0) {
                        c.V0 = 0x80040000;
                        c.V0 = memory.ReadU32(c.V0 - 0x3668);
                        c.V0 = c.V0 & 0x1;
                        if(c.V0 != 0) {
                            if((c.V1 & 0x1) != 0) {
                                c.V0 = 0x8;
                            } else if((c.V1 & 0x2) != 0) {
                                c.V0 = 0x4;
                            } else if((c.V1 & 0x4) != 0) {
                                c.V0 = 0x2;
                            } else {
                                c.V0 = 0x0;
                            }
                            if(c.V0 != 0) {
                                memory.WriteU32(c.A0, c.V0);
                            }
                        }
                    } else {
                        // With none of those bits set and the timer at zero, the step advances and
                        // 0x2000 is written. While the timer runs, nothing else changes.
                        c.V0 = memory.ReadU16(c.S0 + 0x7C);
                        if(c.V0 == 0) {
                            c.V0 = memory.ReadU16(c.S0 + 0x2C);
                            c.V0 = c.V0 + 0x1;
                            memory.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = 0x2000;
                            memory.WriteU32(c.A0, c.V0);
                        }
                    }
                    c.V0 = 0x1;
                    c.At = 0x80070000;
                    memory.WriteU32(c.At + 0x2EFC, c.V0);
                    break;
                case 0x801963D8:
                    // Sums the halfwords at S2+2 and S1+0xA and keeps the sum in A0 for the second
                    // check. 0x2000 is written on every call until the clamp below clears it.
                    c.V0 = memory.ReadU16(c.S2 + 0x2);
                    c.A0 = memory.ReadU16(c.S1 + 0xA);
                    c.V1 = 0x2000;
                    c.At = 0x80070000;
                    memory.WriteU32(c.At + 0x2EF4, c.V1);
                    c.V0 = c.V0 + c.A0;
                    c.A0 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // A sum of 257 or more, read as signed 16-bit, sets bit 0 of 0x801A3F84, and
                    // only if it is clear.
                    c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                    if(c.V0 == 0) {
                        c.V1 = 0x801A0000;
                        c.V1 = memory.ReadU32(c.V1 + 0x3F84);
                        c.V0 = c.V1 & 0x1;
                        if(c.V0 == 0) {
                            c.V0 = c.V1 | 0x1;
                            c.At = 0x801A0000;
                            memory.WriteU32(c.At + 0x3F84, c.V0);
                        }
                    }
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // At 289 or more, S2+2 is rewritten so the sum equals 0x120 exactly,
                    // 0x80072EF4 is cleared and the step advances. Example: S2+2 = 0x100 and
                    // S1+0xA = 0x25 sum to 0x125 (293), so S2+2 becomes 0xFB.
                    c.V0 = (uint)((int)c.V0 < 289 ? 1 : 0);
                    c.V1 = 0x120;
                    if(c.V0 == 0) {
                        c.At = 0x80070000;
                        memory.WriteU32(c.At + 0x2EF4, 0x0);
                        c.V0 = memory.ReadU16(c.S1 + 0xA);
                        c.V1 = c.V1 - c.V0;
                        memory.WriteU16(c.S2 + 0x2, (ushort)(c.V1 & 0xFFFF));
                        c.V0 = memory.ReadU16(c.S0 + 0x2C);
                        c.V0 = c.V0 + 0x1;
                        memory.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                    }
                    c.V0 = 0x1;
                    c.At = 0x80070000;
                    memory.WriteU32(c.At + 0x2EFC, c.V0);
                    break;
                case 0x80196470:
                    // Holds 0x80072EF4 at zero while the value at 0x8009740C moves toward 0x20.
                    // The step advances once bit 1 of 0x801A3F84 is set, whether or not the target
                    // has been reached.
                    c.V0 = 0x1;
                    c.At = 0x80070000;
                    memory.WriteU32(c.At + 0x2EF4, 0x0);
                    c.At = 0x80070000;
                    memory.WriteU32(c.At + 0x2EFC, c.V0);
                    c.A0 = 0x20;
                    c.RA = 0x8019648C;
                    CutsceneCameraPan_dre(c, m);
                    c.V0 = 0x801A0000;
                    c.V0 = memory.ReadU32(c.V0 + 0x3F84);
                    c.V0 = c.V0 & 0x2;
                    if(c.V0 != 0) {
                        c.V0 = memory.ReadU16(c.S0 + 0x2C);
                        c.V0 = c.V0 + 0x1;
                        memory.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                    }
                    break;
                case 0x801964B8:
                    // Same scheme as the earlier handler, but the second threshold is 353 and the
                    // clamp is 0x160.
                    c.V0 = memory.ReadU16(c.S2 + 0x2);
                    c.A0 = memory.ReadU16(c.S1 + 0xA);
                    c.V1 = 0x2000;
                    c.At = 0x80070000;
                    memory.WriteU32(c.At + 0x2EF4, c.V1);
                    c.V0 = c.V0 + c.A0;
                    c.A0 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                    if(c.V0 == 0) {
                        c.V1 = 0x801A0000;
                        c.V1 = memory.ReadU32(c.V1 + 0x3F84);
                        c.V0 = c.V1 & 0x1;
                        if(c.V0 == 0) {
                            c.V0 = c.V1 | 0x1;
                            c.At = 0x801A0000;
                            memory.WriteU32(c.At + 0x3F84, c.V0);
                        }
                    }
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 353 ? 1 : 0);
                    c.V1 = 0x160;
                    if(c.V0 == 0) {
                        c.At = 0x80070000;
                        memory.WriteU32(c.At + 0x2EF4, 0x0);
                        c.V0 = memory.ReadU16(c.S1 + 0xA);
                        c.V1 = c.V1 - c.V0;
                        memory.WriteU16(c.S2 + 0x2, (ushort)(c.V1 & 0xFFFF));
                        c.V0 = memory.ReadU16(c.S0 + 0x2C);
                        // A0 is reset to 0x160 so the value written below matches the clamped sum.
                        c.A0 = 0x160;
                        c.V0 = c.V0 + 0x1;
                        memory.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                    }
                    // Writes the sign-extended sum minus 0x100 to 0x8009740C, the word the pan
                    // helper moves. A sum of 0x150 stores 0x50, and a clamped sum stores 0x60.
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 - 0x100;
                    c.At = 0x80090000;
                    memory.WriteU32(c.At + 0x740C, c.V0);
                    c.V0 = 0x1;
                    c.At = 0x80070000;
                    memory.WriteU32(c.At + 0x2EFC, c.V0);
                    break;
                case 0x80196564:
                    c.V0 = 0x801A0000;
                    c.V0 = memory.ReadU32(c.V0 + 0x3F84);
                    c.V1 = 0x1;
                    c.At = 0x80070000;
                    memory.WriteU32(c.At + 0x2EFC, c.V1);
                    // Bit 3 of 0x801A3F84 sends the entity to step 6.
                    c.V0 = c.V0 & 0x8;
                    if(c.V0 != 0) {
                        c.A0 = 0x6;
                        c.RA = 0x8019658C;
                        SetStep_dre(c, m);
                    }
                    break;
                case 0x80196594:
                    c.V0 = 0x1;
                    c.At = 0x80070000;
                    memory.WriteU32(c.At + 0x2EFC, c.V0);
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x944;
                    c.A1 = c.S0;
                    c.RA = 0x801965B0;
                    // Calls AnimateEntity_dre with data at 0x80180944 and the entity in A1. A zero
                    // result moves to step 7; otherwise the entity's halfword at +0x56 is copied
                    // to S2+0x56 on each call.
                    AnimateEntity_dre(c, m);
                    if(c.V0 == 0) {
                        c.A0 = 0x7;
                        c.RA = 0x801965C0;
                        SetStep_dre(c, m);
                    } else {
                        c.V0 = memory.ReadU16(c.S0 + 0x56);
                        memory.WriteU16(c.S2 + 0x56, (ushort)(c.V0 & 0xFFFF));
                    }
                    break;
                case 0x801965D4:
                    c.V0 = 0x801A0000;
                    c.V0 = memory.ReadU32(c.V0 + 0x3F84);
                    c.V1 = 0x1;
                    c.At = 0x80070000;
                    memory.WriteU32(c.At + 0x2EFC, c.V1);
                    // Bit 0x200 of 0x801A3F84 sends the entity to step 8.
                    c.V0 = c.V0 & 0x200;
                    if(c.V0 != 0) {
                        c.A0 = 0x8;
                        c.RA = 0x801965FC;
                        SetStep_dre(c, m);
                    }
                    break;
                case 0x80196604:
                    // Pans toward 0x80. The entity is destroyed only when the full word at
                    // 0x8009740C equals 0x80, which the helper reaches by snapping.
                    c.A0 = 0x80;
                    c.RA = 0x8019660C;
                    CutsceneCameraPan_dre(c, m);
                    c.V1 = 0x80090000;
                    c.V1 = memory.ReadU32(c.V1 + 0x740C);
                    c.V0 = 0x80;
                    if(c.V1 != c.V0) {
                        c.V0 = 0x1;
                    } else {
                        c.V0 = 0x1;
                        c.V1 = 0x80090000;
                        c.V1 = memory.ReadU32(c.V1 + 0x7400);
                        c.At = 0x80040000;
                        // Writes 1 to 0x8003C8B8, which the initialization handler cleared, and
                        // clears 0x80097400, which that handler set to 1.
                        memory.WriteU32(c.At - 0x3748, c.V0);
                        if(c.V1 != 0) {
                            c.At = 0x80090000;
                            memory.WriteU32(c.At + 0x7400, 0x0);
                        }
                        c.A0 = c.S0;
                        c.RA = 0x80196648;
                        DestroyEntity_dre(c, m);
                        c.V0 = 0x1;
                    }
                    c.At = 0x80070000;
                    // Both outcomes clear 0x80072EF4 and set 0x80072EFC to 1, since V0 is 1 in
                    // each branch.
                    memory.WriteU32(c.At + 0x2EF4, 0x0);
                    c.At = 0x80070000;
                    memory.WriteU32(c.At + 0x2EFC, c.V0);
                    break;
                default:
                    // A table entry not matched above goes to Dispatcher.Call with that address,
                    // and the function returns right after without running the epilogue.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        // Restores the saved registers and releases the frame, undoing the prologue.
        c.RA = memory.ReadU32(c.SP + 0x1C);
        c.S2 = memory.ReadU32(c.SP + 0x18);
        c.S1 = memory.ReadU32(c.SP + 0x14);
        c.S0 = memory.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
    }
}
