/*
 * Streams entities into a room from two lists of 10-byte layout entries. The first list is walked
 * by a cursor word at 0x801C1688 and keyed by the halfword at entry offset 0; the second by a
 * cursor at 0x801C168C and keyed by the halfword at offset 2. InitRoomEntities_nz1_Impl picks both
 * lists for a room index, positions them and fills the first window. UpdateRoomPosition_nz1_Impl
 * then calls one forward or backward creator per list, chosen by the sign of the words at
 * 0x800978C8 and 0x800978CC. The creators skip entries flagged in the bitmap at 0x80097428, and
 * the bytes at 0x801C1690 and 0x801C1694 record each cursor's last direction so that a reversal
 * re-seeks first.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_nz1
{
    /// <summary>
    /// Decides whether the layout entry addressed by A0 spawns. Its signed key at offset 0 must lie
    /// in an inclusive window built from the halfword at 0x8007308E (ref), running from ref-64
    /// (clamped to 0) to ref+320. The top three bits of the halfword at offset 4 then choose the
    /// case. Class 0 spawns only when the 188-byte slot picked by byte 6 has a zero halfword at
    /// +38. Class 0xA000 spawns unconditionally, and every other class does nothing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_nz1_Impl(CpuContext c, IMemory m){
        var mem = (PSMemory)m;
        // Reserves a 24-byte frame; only its slot at +16 is used, to hold RA across the call
        // below.
        c.SP -= 24;
        c.V1 = 0x8007_0000;
        // ReadU16 leaves ref zero-extended; the window math only uses its low 16 bits, and the
        // sign is recovered through the shift-by-16 tests that follow.
        c.V1 = mem.ReadU16(c.V1 + 12430); // lh $v1, 0x308e($v1)
        // The entry pointer moves to A1 because A0 is reused for the lower bound and later for the
        // slot address handed to CreateEntityFromLayout_nz1.
        c.A1 = c.A0;
        mem.WriteU32(c.SP + 16, c.RA); // sw $ra, 0x10($sp)
        c.V0 = c.V1 - 64;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        // Lower-bound clamp: a negative 16-bit ref-64 becomes 0. Example: ref 30 gives -34, so the
        // window is 0..350, while ref 100 gives 36..420.
        if((int)c.V0 >= 0){
            c.A2 = c.V1 + 320;
        } else {
            c.A2 = c.V1 + 320;
            c.A0 = 0;
        }
        // The key is sign-extended, so keys of 0x8000 or more, including 0xFFFE and 0xFFFF,
        // compare as negative and always fall below the lower bound, which is never negative.
        c.V1 = (uint)(short)mem.ReadU16(c.A1); // lh $v1, 0x0($a1)
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        // A key below the lower bound creates nothing, and control drops to the epilogue.
        if(c.V0 != 0) {
            c.V0 = c.A2 << 16;
        } else {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            // The upper test is hi < key, so a key exactly equal to ref+320 still qualifies.
            if(c.V0 == 0) {
                c.V0 = mem.ReadU16(c.A1 + 4); // lhu $v0, 0x4($a1)
                // Only bits 13-15 of the halfword at offset 4 take part in this decision.
                c.V1 = c.V0 & 0xE000;
                c.V0 = 0x8000;
                // Class 0x8000: the comparison result is discarded and nothing is created.
                if(c.V1 == c.V0){
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                } else {
                    // Both values are small and positive. The test is true for 0xA000, 0xC000 and
                    // 0xE000, and false for 0, 0x2000, 0x4000 and 0x6000.
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if(c.V0 == 0) {
                        // Any nonzero class below 0x8000 is skipped.
                        if(c.V1 != 0) {
                            goto L_2;
                        }
                    } else {
                        c.V0 = 0xA000;
                        // 0xC000 and 0xE000 are skipped; only 0xA000 reaches L_0, which builds the
                        // slot address without reading the slot.
                        if(c.V1 != c.V0) {
                            goto L_2;
                        }
                        goto L_0;
                    }
                    // Byte 6 indexes 188-byte records at 0x800762D8; the shifts compute
                    // ((3v<<4)-v)<<2 = 188v. Example: v=3 gives 564, so A0 = 0x8007650C.
                    c.V1 = mem.ReadU8(c.A1 + 6); // lbu $v1, 0x6($a1)
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x8007_0000;
                    c.V1 = c.V1 + 25304;
                    c.A0 = c.V0 + c.V1;
                    c.V0 = mem.ReadU16(c.A0 + 38); // lhu $v0, 0x26($a0)
                    // For class 0, a nonzero halfword at slot+38 blocks creation.
                    if(c.V0 != 0) {
                        goto L_2;
                    }
                    goto L_1;
                    L_0:
                    c.V0 = mem.ReadU8(c.A1 + 6); // lbu $v0, 0x6($a1)
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 << 2;
                    c.V0 = 0x8007_0000;
                    c.V0 = c.V0 + 25304;
                    c.A0 = c.A0 + c.V0;
                    // Both creating paths arrive here with A0 = slot address and A1 = entry
                    // address, the two inputs CreateEntityFromLayout_nz1 receives.
                    L_1:
                    c.RA = 0x801A_E5B4;
                    CreateEntityFromLayout_nz1(c, m);
                }
            }
        }
        // Every path, whether or not it created an entity, exits through this RA restore and frame
        // release.
        L_2:
        c.RA = mem.ReadU32(c.SP + 16); // lw $ra, 0x10($sp)
        c.SP += 24;
    }
    
    /// <summary>
    /// Advances the cursor at 0x801C1688 in 10-byte steps until it rests on the first entry whose
    /// key, read unsigned, is at least the signed 16-bit threshold in A0. 0xFFFE entries are always
    /// stepped over. 0xFFFF reads as 65535, which is never below a 16-bit threshold, so it always
    /// stops the walk.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheRight_nz1(CpuContext c, IMemory m){
        var mem = (PSMemory)m;
        c.A1 = 0xFFFE;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = 0x801C_0000;
            // The cursor is re-read from memory each pass because each step writes it back there;
            // nothing is returned in registers.
            c.V1 = mem.ReadU32(c.V1 + 5768); // lw $v1, 0x1688($v1)
            c.V0 = mem.ReadU16(c.V1); // lhu $v0, 0x0($v1)
            if(c.V0 == c.A1) {
                // For an 0xFFFE key the comparison result is unused, and the walk steps past the
                // entry.
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                if(c.V0 == 0) {
                    break;
                }
            }
            c.V0 = c.V1 + 10;
            c.At = 0x801C_0000;
            mem.WriteU32(c.At + 5768, c.V0); // sw $v0, 0x1688($at)
        }
    }
    
    /// <summary>
    /// Backward seek on the cursor at 0x801C1688: it steps back 10 bytes until the key is no
    /// greater than the signed threshold in A0, or equals 0xFFFE, and skips 0xFFFF entries.
    /// Example: threshold 100 with keys 300, 150, 90 going backward stops on 90.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheLeft_nz1(CpuContext c, IMemory m){
        var mem = (PSMemory)m;
        c.A3 = 0xFFFF;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 0xFFFE;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x801C_0000;
            c.A1 = mem.ReadU32(c.A1 + 5768); // lw $a1, 0x1688($a1)
            c.V1 = mem.ReadU16(c.A1); // lhu $v1, 0x0($a1)
            if(c.V1 == c.A3) {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                // Stops at key <= threshold, or at 0xFFFE, which therefore bounds any backward
                // walk.
                if(c.V0 == 0 || c.V1 == c.A2) {
                    break;
                }
            }
            c.V0 = c.A1 - 10;
            c.At = 0x801C_0000;
            mem.WriteU32(c.At + 5768, c.V0); // sw $v0, 0x1688($at)
        }
    }
    
    /// <summary>
    /// Walks the cursor at 0x801C1688 forward and offers each entry to
    /// CreateEntityWhenInVerticalRange_nz1 while its key is no greater than the signed limit in A0.
    /// It stops at a larger key or at 0xFFFF and leaves the cursor on that entry. When the byte at
    /// 0x801C1690 is nonzero, meaning the last move was backward, it first re-seeks forward and
    /// clears the byte.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheRight_nz1(CpuContext c, IMemory m){
        var mem = (PSMemory)m;
        c.V0 = 0x801C_0000;
        c.V0 = mem.ReadU8(c.V0 + 5776); // lbu $v0, 0x1690($v0)
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, c.S0); // sw $s0, 0x10($sp)
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA); // sw $ra, 0x18($sp)
        if(c.V0 == 0) {
            mem.WriteU32(c.SP + 20, c.S1); // sw $s1, 0x14($sp)
        } else {
            mem.WriteU32(c.SP + 20, c.S1); // sw $s1, 0x14($sp)
            // The re-seek threshold is the limit minus the halfword at 0x800978C8, truncated to 16
            // bits. Example: limit 520 and halfword 4 give 516.
            c.A0 = 0x8009_0000;
            c.A0 = mem.ReadU16(c.A0 + 30984); // lhu $a0, 0x78c8($a0)
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A_E6A4;
            FindFirstEntityToTheRight_nz1(c, m);
            c.At = 0x801C_0000;
            // Clearing the byte marks this cursor as last moved forward, so later forward calls
            // skip the re-seek.
            mem.WriteU8(c.At + 5776, (byte)0); // sb $zero, 0x1690($at)
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        // S1 holds the base of the 32-bit bitmap words; this function's incoming S0 and S1 were
        // saved in the frame and are reloaded on exit.
        c.S1 = 0x8009_0000;
        c.S1 = c.S1 + 29736;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x801C_0000;
            c.A1 = mem.ReadU32(c.A1 + 5768); // lw $a1, 0x1688($a1)
            c.V1 = mem.ReadU16(c.A1); // lhu $v1, 0x0($a1)
            c.V0 = 0xFFFF;
            // 0xFFFF ends the forward walk with the cursor left on it.
            if(c.V1 == c.V0) {
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                break;
            }
            // The key is read unsigned and compared signed against the limit; a larger key ends
            // the walk and leaves the cursor ready for the next call.
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            if(c.V0 != 0) {
                break;
            }
            c.V0 = mem.ReadU16(c.A1 + 6); // lhu $v0, 0x6($a1)
            c.V0 = c.V0 >> 8;
            // The high byte of the halfword at offset 6, minus 1 modulo 256, is the bitmap index.
            // An id of 0 becomes 255 and bypasses the bitmap, so such entries are always offered.
            // Example: id 40 gives index 39, which is word 1 (base+4), bit 7.
            c.A0 = c.V0 + 255;
            c.V1 = c.A0 & 255;
            c.V0 = 255;
            if(c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31;
                c.V0 = 1;
                c.V1 = mem.ReadU32(c.V1); // lw $v1, 0x0($v1)
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                // A set bit skips creation, but the cursor still advances past the entry.
                if(c.V0 != 0) {
                    goto L_4;
                }
            }
            c.A0 = c.A1;
            c.RA = 0x801A_E72C;
            CreateEntityWhenInVerticalRange_nz1(c, m);
            L_4:
            c.V0 = 0x801C_0000;
            // The step is taken from the value currently stored at 0x801C1688, not from A1.
            c.V0 = mem.ReadU32(c.V0 + 5768); // lw $v0, 0x1688($v0)
            c.V0 = c.V0 + 10;
            c.At = 0x801C_0000;
            mem.WriteU32(c.At + 5768, c.V0); // sw $v0, 0x1688($at)
        }
        c.RA = mem.ReadU32(c.SP + 24); // lw $ra, 0x18($sp)
        c.S1 = mem.ReadU32(c.SP + 20); // lw $s1, 0x14($sp)
        c.S0 = mem.ReadU32(c.SP + 16); // lw $s0, 0x10($sp)
        c.SP += 32;
    }
    
    /// <summary>
    /// Backward creator for the first list. A negative 16-bit limit is clamped to 0, and when the
    /// byte at 0x801C1690 is zero it re-seeks with FindFirstEntityToTheLeft_nz1 and sets the byte
    /// to 1. It then offers each entry with key &gt;= limit, moving backward, and stops at a
    /// smaller key or at 0xFFFE. The bitmap filter matches CreateEntitiesToTheRight_nz1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheLeft_nz1(CpuContext c, IMemory m){
        var mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, c.S0); // sw $s0, 0x10($sp)
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        mem.WriteU32(c.SP + 24, c.RA); // sw $ra, 0x18($sp)
        // Example: a limit of -20 becomes 0. Unsigned keys are never below 0, so the walk then
        // runs back to the 0xFFFE stop.
        if((int)c.A0 >= 0) {
            mem.WriteU32(c.SP + 20, c.S1); // sw $s1, 0x14($sp)
        } else {
            mem.WriteU32(c.SP + 20, c.S1); // sw $s1, 0x14($sp)
            c.S0 = 0;
        }
        c.V0 = 0x801C_0000;
        c.V0 = mem.ReadU8(c.V0 + 5776); // lbu $v0, 0x1690($v0)
        // A zero byte means the last move was forward, or InitRoomEntities_nz1_Impl cleared it, so
        // the cursor is re-seeked backward before creating.
        if(c.V0 != 0) {
            c.V0 = c.S0 << 16;
        } else {
            c.V0 = c.S0 << 16;
            c.A0 = 0x8009_0000;
            c.A0 = mem.ReadU16(c.A0 + 30984); // lhu $a0, 0x78c8($a0)
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A_E7B4;
            FindFirstEntityToTheLeft_nz1(c, m);
            c.V0 = 1;
            c.At = 0x801C_0000;
            // Setting the byte to 1 marks this cursor as last moved backward;
            // CreateEntitiesToTheRight_nz1 re-seeks when it sees this.
            mem.WriteU8(c.At + 5776, (byte)c.V0); // sb $v0, 0x1690($at)
            c.V0 = c.S0 << 16;
        }
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 0x8009_0000;
        c.S1 = c.S1 + 29736;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x801C_0000;
            c.A1 = mem.ReadU32(c.A1 + 5768); // lw $a1, 0x1688($a1)
            c.V1 = mem.ReadU16(c.A1); // lhu $v1, 0x0($a1)
            c.V0 = 0xFFFE;
            // 0xFFFE ends the backward walk.
            if(c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                break;
            }
            // A key below the limit stops the walk, and the cursor stays on that entry.
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            if(c.V0 != 0) {
                break;
            }
            c.V0 = mem.ReadU16(c.A1 + 6); // lhu $v0, 0x6($a1)
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255;
            c.V1 = c.A0 & 255;
            c.V0 = 255;
            if(c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31;
                c.V0 = 1;
                c.V1 = mem.ReadU32(c.V1); // lw $v1, 0x0($v1)
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if(c.V0 != 0) {
                    goto L_6;
                }
            }
            c.A0 = c.A1;
            c.RA = 0x801A_E840;
            CreateEntityWhenInVerticalRange_nz1(c, m);
            L_6:
            c.V0 = 0x801C_0000;
            c.V0 = mem.ReadU32(c.V0 + 5768); // lw $v0, 0x1688($v0)
            // Steps back one 10-byte entry.
            c.V0 = c.V0 - 10;
            c.At = 0x801C_0000;
            mem.WriteU32(c.At + 5768, c.V0); // sw $v0, 0x1688($at)
        }
        c.RA = mem.ReadU32(c.SP + 24); // lw $ra, 0x18($sp)
        c.S1 = mem.ReadU32(c.SP + 20); // lw $s1, 0x14($sp)
        c.S0 = mem.ReadU32(c.SP + 16); // lw $s0, 0x10($sp)
        c.SP += 32;
    }
    
    /// <summary>
    /// Same forward seek as FindFirstEntityToTheRight_nz1, but on the cursor at 0x801C168C with the
    /// key at entry offset 2.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void FindFirstEntityAbove_nz1(CpuContext c, IMemory m){
        var mem = (PSMemory)m;
        c.A1 = 0xFFFE;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = 0x801C_0000;
            c.V1 = mem.ReadU32(c.V1 + 5772); // lw $v1, 0x168c($v1)
            c.V0 = mem.ReadU16(c.V1 + 2); // lhu $v0, 0x2($v1)
            if(c.V0 == c.A1) {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                if(c.V0 == 0) {
                    break;
                }
            }
            c.V0 = c.V1 + 10;
            c.At = 0x801C_0000;
            mem.WriteU32(c.At + 5772, c.V0); // sw $v0, 0x168c($at)
        }
    }
    
    /// <summary>
    /// Same backward seek as FindFirstEntityToTheLeft_nz1, but on the cursor at 0x801C168C with the
    /// key at offset 2.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void FindFirstEntityBelow_nz1(CpuContext c, IMemory m){
        var mem = (PSMemory)m;
        c.A3 = 0xFFFF;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 0xFFFE;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x801C_0000;
            c.A1 = mem.ReadU32(c.A1 + 5772); // lw $a1, 0x168c($a1)
            c.V1 = mem.ReadU16(c.A1 + 2); // lhu $v1, 0x2($a1)
            if(c.V1 == c.A3) {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                if(c.V0 == 0 || c.V1 == c.A2) {
                    break;
                }
            }
            c.V0 = c.A1 - 10;
            c.At = 0x801C_0000;
            mem.WriteU32(c.At + 5772, c.V0); // sw $v0, 0x168c($at)
        }
    }
    
    /// <summary>
    /// Forward creator for the second list. It follows CreateEntitiesToTheRight_nz1 step for step,
    /// with these differences: the key at offset 2, the direction byte at 0x801C1694, and the
    /// halfword at 0x800978CC for re-seeks. Eligible entries go to
    /// CreateEntityWhenInHorizontalRange_nz1. It shares the same bitmap at 0x80097428.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntitiesAbove_nz1(CpuContext c, IMemory m){
        var mem = (PSMemory)m;
        c.V0 = 0x801C_0000;
        c.V0 = mem.ReadU8(c.V0 + 5780); // lbu $v0, 0x1694($v0)
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, c.S0); // sw $s0, 0x10($sp)
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA); // sw $ra, 0x18($sp)
        if(c.V0 == 0) {
            mem.WriteU32(c.SP + 20, c.S1); // sw $s1, 0x14($sp)
        } else {
            mem.WriteU32(c.SP + 20, c.S1); // sw $s1, 0x14($sp)
            c.A0 = 0x8009_0000;
            // The re-seek threshold for this list subtracts the halfword at 0x800978CC, the
            // address whose word UpdateRoomPosition_nz1_Impl tests for this list.
            c.A0 = mem.ReadU16(c.A0 + 30988); // lhu $a0, 0x78cc($a0)
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A_E958;
            FindFirstEntityAbove_nz1(c, m);
            c.At = 0x801C_0000;
            mem.WriteU8(c.At + 5780, (byte)0); // sb $zero, 0x1694($at)
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 0x8009_0000;
        c.S1 = c.S1 + 29736;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x801C_0000;
            c.A1 = mem.ReadU32(c.A1 + 5772); // lw $a1, 0x168c($a1)
            c.V1 = mem.ReadU16(c.A1 + 2); // lhu $v1, 0x2($a1)
            c.V0 = 0xFFFF;
            if(c.V1 == c.V0) {
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                break;
            }
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            if(c.V0 != 0) {
                break;
            }
            // The bitmap index still comes from the high byte of the halfword at offset 6, exactly
            // as for the first list.
            c.V0 = mem.ReadU16(c.A1 + 6); // lhu $v0, 0x6($a1)
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255;
            c.V1 = c.A0 & 255;
            c.V0 = 255;
            if(c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31;
                c.V0 = 1;
                c.V1 = mem.ReadU32(c.V1); // lw $v1, 0x0($v1)
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if(c.V0 != 0) {
                    goto L_4;
                }
            }
            c.A0 = c.A1;
            c.RA = 0x801A_E9E0;
            CreateEntityWhenInHorizontalRange_nz1(c, m);
            L_4:
            c.V0 = 0x801C_0000;
            c.V0 = mem.ReadU32(c.V0 + 5772); // lw $v0, 0x168c($v0)
            c.V0 = c.V0 + 10;
            c.At = 0x801C_0000;
            mem.WriteU32(c.At + 5772, c.V0); // sw $v0, 0x168c($at)
        }
        c.RA = mem.ReadU32(c.SP + 24); // lw $ra, 0x18($sp)
        c.S1 = mem.ReadU32(c.SP + 20); // lw $s1, 0x14($sp)
        c.S0 = mem.ReadU32(c.SP + 16); // lw $s0, 0x10($sp)
        c.SP += 32;
    }
    
    /// <summary>
    /// Backward creator for the second list, matching CreateEntitiesToTheLeft_nz1 but using the key
    /// at offset 2, the byte at 0x801C1694 and the halfword at 0x800978CC.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntitiesBelow_nz1(CpuContext c, IMemory m){
        var mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, c.S0); // sw $s0, 0x10($sp)
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        mem.WriteU32(c.SP + 24, c.RA); // sw $ra, 0x18($sp)
        // A negative 16-bit limit is clamped to 0, as in CreateEntitiesToTheLeft_nz1.
        if((int)c.A0 >= 0) {
            mem.WriteU32(c.SP + 20, c.S1); // sw $s1, 0x14($sp)
        } else {
            mem.WriteU32(c.SP + 20, c.S1); // sw $s1, 0x14($sp)
            c.S0 = 0;
        }
        c.V0 = 0x801C_0000;
        c.V0 = mem.ReadU8(c.V0 + 5780); // lbu $v0, 0x1694($v0)
        if(c.V0 != 0) {
            c.V0 = c.S0 << 16;
        } else {
            c.V0 = c.S0 << 16;
            c.A0 = 0x8009_0000;
            c.A0 = mem.ReadU16(c.A0 + 30988); // lhu $a0, 0x78cc($a0)
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A_EA68;
            FindFirstEntityBelow_nz1(c, m);
            c.V0 = 1;
            c.At = 0x801C_0000;
            // Marks the second cursor as last moved backward, so CreateEntitiesAbove_nz1 re-seeks
            // on its next call.
            mem.WriteU8(c.At + 5780, (byte)c.V0); // sb $v0, 0x1694($at)
            c.V0 = c.S0 << 16;
        }
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 0x8009_0000;
        c.S1 = c.S1 + 29736;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x801C_0000;
            c.A1 = mem.ReadU32(c.A1 + 5772); // lw $a1, 0x168c($a1)
            c.V1 = mem.ReadU16(c.A1 + 2); // lhu $v1, 0x2($a1)
            c.V0 = 0xFFFE;
            if(c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                break;
            }
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            if(c.V0 != 0) {
                break;
            }
            c.V0 = mem.ReadU16(c.A1 + 6); // lhu $v0, 0x6($a1)
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255;
            c.V1 = c.A0 & 255;
            c.V0 = 255;
            if(c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31;
                c.V0 = 1;
                c.V1 = mem.ReadU32(c.V1); // lw $v1, 0x0($v1)
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if(c.V0 != 0) {
                    goto L_6;
                }
            }
            c.A0 = c.A1;
            c.RA = 0x801A_EAF4;
            CreateEntityWhenInHorizontalRange_nz1(c, m);
            L_6:
            c.V0 = 0x801C_0000;
            c.V0 = mem.ReadU32(c.V0 + 5772); // lw $v0, 0x168c($v0)
            c.V0 = c.V0 - 10;
            c.At = 0x801C_0000;
            mem.WriteU32(c.At + 5772, c.V0); // sw $v0, 0x168c($at)
        }
        c.RA = mem.ReadU32(c.SP + 24); // lw $ra, 0x18($sp)
        c.S1 = mem.ReadU32(c.SP + 20); // lw $s1, 0x14($sp)
        c.S0 = mem.ReadU32(c.SP + 16); // lw $s0, 0x10($sp)
        c.SP += 32;
    }
    
    /// <summary>
    /// Runs the room setup first and then WidescreenPatch.PostInitRoomEntities with the same
    /// context, so the post step sees the cursors and direction bytes as the setup left them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_nz1(CpuContext c, IMemory m) {
        InitRoomEntities_nz1_Impl(c, m);
        WidescreenPatch.PostInitRoomEntities(c, m);
    }

    /// <summary>
    /// Sets both cursors from 4-byte pointer tables indexed by the room number in A0: 0x80180820
    /// for the offset-0 list and 0x801808F4 for the offset-2 list. Unless the first halfword is
    /// 0xFFFE, that start is a set of weighted 6-byte records. A value from the routine at
    /// 0x801AC6E0 picks one record, and both cursors are replaced by pointers tied to the chosen
    /// index. Finally it fills the first window of the offset-0 list and only positions the
    /// offset-2 list.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_nz1_Impl(CpuContext c, IMemory m){
        var mem = (PSMemory)m;
        c.SP -= 32;
        // Room index times 4, used as the offset into both pointer tables.
        c.A0 = c.A0 << 2;
        mem.WriteU32(c.SP + 24, c.RA); // sw $ra, 0x18($sp)
        mem.WriteU32(c.SP + 20, c.S1); // sw $s1, 0x14($sp)
        mem.WriteU32(c.SP + 16, c.S0); // sw $s0, 0x10($sp)
        c.At = 0x8018_0000;
        c.At = c.At + c.A0;
        c.A1 = mem.ReadU32(c.At + 2080); // lw $a1, 0x820($at)
        c.At = 0x8018_0000;
        c.At = c.At + c.A0;
        c.V0 = mem.ReadU32(c.At + 2292); // lw $v0, 0x8f4($at)
        c.S1 = 0x8007_0000;
        c.S1 = c.S1 + 12420;
        c.At = 0x801C_0000;
        mem.WriteU32(c.At + 5768, c.A1); // sw $a1, 0x1688($at)
        c.At = 0x801C_0000;
        mem.WriteU32(c.At + 5772, c.V0); // sw $v0, 0x168c($at)
        c.V1 = mem.ReadU16(c.A1); // lhu $v1, 0x0($a1)
        c.V0 = 0xFFFE;
        // 0xFFFE at the start means the table pointers are used as the cursors unchanged.
        if(c.V1 == c.V0) {
            c.V0 = c.A1 + 2;
        } else {
            c.V0 = c.A1 + 2;
            c.At = 0x801C_0000;
            // Skips the 2-byte header so the cursor points at the first 6-byte record.
            mem.WriteU32(c.At + 5768, c.V0); // sw $v0, 0x1688($at)
            c.RA = 0x801A_EB90;
            // The low byte of the returned value is the budget that the record weights consume
            // below.
            Dispatcher.Call(c, m, 0x801A_C6E0);
            c.A0 = c.V0 & 255;
            c.A1 = 0;
            // Subtracts each record's first halfword from A0 until the 16-bit result goes
            // negative, with A1 counting the records passed. Example: value 5 with weights 3 then
            // 4 gives 2, then -2, so record 1 is chosen.
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = 0x801C_0000;
                c.V1 = mem.ReadU32(c.V1 + 5768); // lw $v1, 0x1688($v1)
                c.V0 = c.V1 + 2;
                c.At = 0x801C_0000;
                mem.WriteU32(c.At + 5768, c.V0); // sw $v0, 0x1688($at)
                c.V0 = mem.ReadU16(c.V1); // lhu $v0, 0x0($v1)
                c.V0 = c.A0 - c.V0;
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                // When the result goes negative, the record still addressed by V1 is the chosen
                // one.
                if((int)c.V0 < 0) {
                    c.V0 = c.V1 + 6;
                    break;
                }
                c.V0 = c.V1 + 6;
                c.At = 0x801C_0000;
                mem.WriteU32(c.At + 5768, c.V0); // sw $v0, 0x1688($at)
                c.A1 = c.A1 + 1;
            }
            // Builds a pointer from two zero-extended halfwords, high at +4 and low at +2, and
            // stores it as the new offset-0 cursor.
            c.V0 = mem.ReadU16(c.V1 + 4); // lhu $v0, 0x4($v1)
            c.V1 = mem.ReadU16(c.V1 + 2); // lh $v1, 0x2($v1)
            c.V0 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.At = 0x801C_0000;
            mem.WriteU32(c.At + 5768, c.V0); // sw $v0, 0x1688($at)
            // Sign-extended index times 4, plus a 4-byte lead-in: record 1 reads its pointer from
            // base+8.
            c.V0 = c.A1 << 16;
            c.V0 = (uint)((int)c.V0 >> 14);
            c.V1 = 0x801C_0000;
            c.V1 = mem.ReadU32(c.V1 + 5772); // lw $v1, 0x168c($v1)
            c.V0 = c.V0 + 4;
            c.V0 = c.V0 + c.V1;
            // The halfwords at +2 (high) and +0 (low) form the offset-2 cursor, overwriting the
            // intermediate address just stored.
            c.V1 = mem.ReadU16(c.V0 + 2); // lh $v1, 0x2($v0)
            c.At = 0x801C_0000;
            mem.WriteU32(c.At + 5772, c.V0); // sw $v0, 0x168c($at)
            c.V0 = mem.ReadU16(c.V0); // lh $v0, 0x0($v0)
            c.V1 = c.V1 << 16;
            c.V1 = c.V1 + c.V0;
            c.At = 0x801C_0000;
            mem.WriteU32(c.At + 5772, c.V1); // sw $v1, 0x168c($at)
        }
        // Reads the same reference halfword at 0x8007308E as
        // CreateEntityWhenInHorizontalRange_nz1_Impl, with the same -64 clamp to 0 and +320 window
        // end.
        c.A0 = mem.ReadU16(c.S1 + 10); // lhu $a0, 0xa($s1)
        c.V0 = c.A0 - 64;
        c.A1 = c.V0;
        c.V0 = c.V0 << 16;
        if((int)c.V0 >= 0){
            c.S0 = c.A0 + 320;
        } else {
            c.S0 = c.A0 + 320;
            c.A1 = 0;
        }
        c.A0 = c.A1 << 16;
        c.At = 0x801C_0000;
        // Both direction bytes start at 0, so the first forward creator call skips its re-seek,
        // while the first backward call performs one.
        mem.WriteU8(c.At + 5776, (byte)0); // sb $zero, 0x1690($at)
        c.At = 0x801C_0000;
        mem.WriteU8(c.At + 5780, (byte)0); // sb $zero, 0x1694($at)
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801A_EC68;
        // Seeks to the first key at or past the lower edge, then creates every entry up to
        // ref+320.
        FindFirstEntityToTheRight_nz1(c, m);
        c.A0 = c.S0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801A_EC74;
        CreateEntitiesToTheRight_nz1(c, m);
        // The second list is only positioned, at the first offset-2 key at or past the halfword at
        // 0x80073092 plus 288; nothing on it is created here.
        c.A0 = mem.ReadU16(c.S1 + 14); // lhu $a0, 0xe($s1)
        c.A0 = c.A0 + 288;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801A_EC8C;
        FindFirstEntityAbove_nz1(c, m);
        c.RA = mem.ReadU32(c.SP + 24); // lw $ra, 0x18($sp)
        c.S1 = mem.ReadU32(c.SP + 20); // lw $s1, 0x14($sp)
        c.S0 = mem.ReadU32(c.SP + 16); // lw $s0, 0x10($sp)
        c.SP += 32;
    }
    
    /// <summary>
    /// WidescreenPatch.UpdateRoomPositionWide runs first; when PreHook.Run returns false,
    /// UpdateRoomPosition_nz1_Impl is not called at all.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_nz1(CpuContext c, IMemory m){
        if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
        UpdateRoomPosition_nz1_Impl(c, m);
    }

    /// <summary>
    /// Handles each list independently. A nonzero word at 0x800978C8 triggers one creator on the
    /// offset-0 list, and a nonzero word at 0x800978CC one on the offset-2 list. A zero word leaves
    /// its list untouched; positive words pick the forward creators and negative words the backward
    /// ones.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_nz1_Impl(CpuContext c, IMemory m){
        var mem = (PSMemory)m;
        c.V0 = 0x8009_0000;
        c.V0 = mem.ReadU32(c.V0 + 30984); // lw $v0, 0x78c8($v0)
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0); // sw $s0, 0x10($sp)
        c.S0 = 0x8007_0000;
        c.S0 = c.S0 + 12420;
        if(c.V0 == 0) {
            mem.WriteU32(c.SP + 20, c.RA); // sw $ra, 0x14($sp)
        } else {
            mem.WriteU32(c.SP + 20, c.RA); // sw $ra, 0x14($sp)
            c.A0 = 0x8007_0000;
            c.A0 = mem.ReadU16(c.A0 + 12430); // lh $a0, 0x308e($a0)
            // Positive: forward creator with limit ref+320. Negative: backward creator with
            // ref-64, which CreateEntitiesToTheLeft_nz1 clamps to 0. Example: ref 200 gives 520 or
            // 136.
            if((int)c.V0 > 0) {
                c.A0 = c.A0 + 320;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801A_ECE4;
                CreateEntitiesToTheRight_nz1(c, m);
            } else {
                c.A0 = c.A0 - 64;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801A_ECFC;
                CreateEntitiesToTheLeft_nz1(c, m);
            }
        }
        c.V0 = 0x8009_0000;
        c.V0 = mem.ReadU32(c.V0 + 30988); // lw $v0, 0x78cc($v0)
        if(c.V0 != 0) {
            // The second list uses the halfword at 0x80073092, adding 288 for the forward call or
            // subtracting 64 for the backward call.
            c.A0 = mem.ReadU16(c.S0 + 14); // lhu $a0, 0xe($s0)
            if((int)c.V0 > 0) {
                c.A0 = c.A0 + 288;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801A_ED2C;
                CreateEntitiesAbove_nz1(c, m);
            } else {
                c.A0 = c.A0 - 64;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801A_ED44;
                CreateEntitiesBelow_nz1(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 20); // lw $ra, 0x14($sp)
        c.S0 = mem.ReadU32(c.SP + 16); // lw $s0, 0x10($sp)
        c.SP += 24;
    }
}
