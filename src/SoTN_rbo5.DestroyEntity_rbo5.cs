/*
 * Manages fixed-size entity records and steps their animation, position and collision, working
 * directly on CpuContext registers and PSMemory, with arguments in A0–A3 and results in V0.
 * Records are 0xBC bytes (47 words), and a table of 255 of them starts at 0x800733D8. Most
 * movement and collision methods act on the record whose address is stored at 0x8006C3B8: its
 * words +0/+4 are the position, words +8/+0xC are the amounts MoveEntity adds to them, and
 * halfwords +2/+6 are the values compared and probed. Methods that call out save RA and the S
 * registers they use in a frame below SP, and restore them before returning. Indirect calls go
 * through Dispatcher.Call, either to fixed addresses or to function pointers read from 0x8003C7B4
 * and 0x8003C7BC.
 */
using System.Collections.Concurrent;
using System.Numerics;
using System.Runtime.CompilerServices;
using Microsoft.Win32.SafeHandles;
using ZalriVel;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using StbImageSharp;
using System.Text.Json;
using System.Formats.Tar;
using System.IO.Compression;

namespace Recompiled;
public unsafe static partial class SoTN_rbo5
{
    /// <summary>
    /// Clears the 0xBC-byte record whose address is in A0, first calling a handler if the record's
    /// flags ask for it. A0 ends pointing at start + 0xBC, so callers must reload it for the next
    /// record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_rbo5(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x18; // -24
        // S0 is saved because it carries the record address across the indirect call, which may
        // overwrite A0.
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x14, c.RA);
        // Bit 0x800000 of the flags word at +0x34 decides whether the pointer at 0x8003C7B4 is
        // called, with the word at +0x64 as its argument, before the record is wiped. When the bit
        // is clear, the record is zeroed with no call.
        c.V0 = mem.ReadU32(c.S0 + 0x34); // 52
        c.V1 = 0x800000;
        c.V0 = c.V0 & (uint)c.V1;
        if (c.V0 != 0) {
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x384C); // -14412
            c.A0 = mem.ReadU32((uint)(c.S0 + 0x64)); // 100
            c.RA = 0x801B8D40;
            Dispatcher.Call(c, m, c.V0);
        }
        c.A0 = c.S0;
        // 0x2F is 47, and each zero is written before the counter is compared, so exactly 47 words
        // (0xBC bytes) are cleared. That covers the whole record, including the +0x34 and +0x64
        // words read above.
        c.A1 = 0x2F;
        c.V1 = 0;
        do {
            Interrupts.Poll(c, m); // interrupt loop
            // swl       $zero, 0x0($a0)
            // swr       $zero, 0x3($a0)
            mem.WriteU32(c.A0 + 0, (uint)0);
            // addiu     $v1, $v1, 0x1
            c.V1 = c.V1 + 1;
            // slt       $v0, $v1, $a1
            c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
            // When the compare fails, the last write has already gone to start + 0xB8. The extra
            // A0 += 4 after the loop then leaves A0 at start + 0xBC.
            if (c.V0 != 0) {
                // addiu     $a0, $a0, 0x4
                c.A0 = c.A0 + 4;
                continue;
            }
            break;
        } while (true);
        // addiu     $a0, $a0, 0x4
        c.A0 = c.A0 + 4;
        // lw        $ra, 0x14($sp)
        c.RA = mem.ReadU32(c.SP + 0x14);
        // lw        $s0, 0x10($sp)
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18; // 24
        return;
    }

    

    /// <summary>
    /// Clears every record from index A0 through the end of the 255-record table at 0x800733D8,
    /// making one DestroyEntity call per record. For example, index 250 clears 5 records and index
    /// 0 clears all 255.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntitiesFromIndex_rbo5(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x20; // 32
        // sll       $a0, $a0, 16
        c.A0 = c.A0 << 16;
        // sra       $a0, $a0, 16
        c.A0 = (uint)((int)c.A0 >> 16);
        // A0 was narrowed to a signed 16-bit index. These steps compute index * 0xBC as ((3i << 4)
        // - i) << 2 = 188i; for example, index 2 gives 376, so the record is at 0x80073550.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80070000;
        c.V1 = c.V1 + 0x33D8; // 13272
        // sw        $s0, 0x10($sp)
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = (uint)c.V0 + c.V1;
        // The end address 0x8007EF1C lies exactly 255 * 0xBC = 0xBB44 bytes past the base. An
        // index of 255 or more therefore fails the first compare and clears nothing.
        c.V1 = 0x80080000;
        c.V1 = c.V1 - 0x10E4; // -4324
        c.V0 = ((uint)c.S0 < (uint)c.V1) ? 1u : 0u;
        // sw        $ra, 0x18($sp)
        mem.WriteU32(c.SP + 0x18, c.RA);
        // Both branches store S1 so the epilogue can restore it either way. S1 gets the end
        // address only when at least one record will be cleared.
        if (c.V0 == 0) {
            // sw        $s1, 0x14($sp)
            mem.WriteU32(c.SP + 0x14, c.S1);
        } else {
            // sw        $s1, 0x14($sp)
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.V1;
            do {
                Interrupts.Poll(c, m); // interrupt loop
                // A0 is reloaded from S0 on each pass because DestroyEntity leaves A0 past the
                // record. DestroyEntity restores S0 before returning, so the cursor survives the
                // call.
                c.A0 = c.S0;
                c.RA = 0x801B8DC8;
                DestroyEntity_rbo5(c, m);
                // addiu     $s0, $s0, 0xBC
                c.S0 = c.S0 + 0xBC;
                // sltu      $v0, $s0, $s1
                c.V0 = ((uint)c.S0 < (uint)c.S1) ? 1u : 0u;
            } while (c.V0 != 0);
        }
        // lw        $ra, 0x18($sp)
        c.RA = mem.ReadU32(c.SP + 0x18);
        // lw        $s1, 0x14($sp)
        c.S1 = mem.ReadU32(c.SP + 0x14);
        // lw        $s0, 0x10($sp)
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20; // 32
        return;
    }

    

    /// <summary>
    /// Sets one bit in the word bitmap at 0x80097428, choosing the bit from the halfword at +0x32
    /// of the record in A0, which is treated as a 1-based id.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PreventEntityFromRespawning_rbo5(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // lhu       $a0, 0x32($a0)
        c.A0 = mem.ReadU16(c.A0 + 0x32); // 50
        // An id of 0 writes nothing. The decrement on this path changes only A0.
        if (c.A0 == 0) {
            // addiu     $a0, $a0, -0x1
            c.A0 = c.A0 + 0xFFFFFFFF;
            return;
        }
        // Id n maps to bit (n-1) & 31 of word (n-1) >> 5. For example, id 40 gives 39, which is
        // word 1 at 0x8009742C, mask 0x80; id 1 is word 0, bit 0.
        c.A0 = c.A0 + 0xFFFFFFFF;
        // srl       $v1, $a0, 5
        c.V1 = c.A0 >> 5;
        // andi      $v1, $v1, 0xFFFF
        c.V1 = c.V1 & 0xFFFF;
        c.V0 = 0x80090000;
        c.V0 = c.V0 + 0x7428; // 29736
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        // andi      $a0, $a0, 0x1F
        c.A0 = c.A0 & 0x1F;
        c.V0 = 0x1;
        // Read-modify-write with OR keeps the bits already set, so marking the same id twice
        // leaves the word unchanged.
        c.A1 = mem.ReadU32(c.V1);
        c.V0 = c.V0 << ((int)c.A0 & 31);
        c.V0 = c.V0 | c.A1;
        mem.WriteU32(c.V1, c.V0);
        return;
    }

    

    /// <summary>
    /// Steps a script of (duration, value) byte pairs at A0 for the entity in A1. Halfword +0x50
    /// holds the index of the next pair, +0x52 counts down the current duration, and +0x56 receives
    /// the current value. It returns V0 = 1 while a pair is counting, 0x81 when a new pair starts,
    /// and 0 on a wrap or at a 0xFF end marker.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AnimateEntity_rbo5(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // A3 becomes 0x80 only when a new pair is loaded, and the common tail ORs it with 1 to
        // form the 0x81 result. The tail also decrements +0x52 and copies the byte at A2-1 into
        // +0x56.
        c.A3 = 0;
        // lhu       $v0, 0x50($a1)
        c.V0 = mem.ReadU16(c.A1 + 0x50); // 80
        // lh        $v1, 0x52($a1)
        c.V1 = (uint)(short)mem.ReadU16(c.A1 + 0x52); // 82
        // sll       $v0, $v0, 1
        c.V0 = c.V0 << 1;
        // andi      $v0, $v0, 0xFFFF
        c.V0 = c.V0 & 0xFFFF;
        // A2 = A0 + index*2 points at the next pair. A2-1 is therefore the value byte of the pair
        // before it, which is the one currently counting.
        if (c.V1 != 0) {
            // addu      $a2, $a0, $v0
            c.A2 = c.A0 + c.V0;
        } else {
            // addu      $a2, $a0, $v0
            c.A2 = c.A0 + c.V0;
            // lbu       $v1, 0x0($a2)
            c.V1 = mem.ReadU8(c.A2);
            // A zero duration byte ends the script. The first pair is loaded (index 1, counter set
            // to its duration, +0x56 set to its value) and 0 is returned without the tail's
            // decrement, so that call uses no tick. Example {3,10, 2,11, 0}: a call at index 0
            // returns 0x81 with counter 2, the next two return 1, and the fourth loads {2,11}.
            if (c.V1 == 0) {
                c.V0 = 0xFF;
                c.A2 = c.A0;
                // sh        $zero, 0x50($a1)
                mem.WriteU16(c.A1 + 0x50, (ushort)0); // 80
                // sh        $zero, 0x52($a1)
                mem.WriteU16(c.A1 + 0x52, (ushort)0); // 82
                // lbu       $v1, 0x0($a2)
                c.V1 = mem.ReadU8(c.A2);
                c.V0 = 0;
                // sh        $v1, 0x52($a1)
                mem.WriteU16(c.A1 + 0x52, (ushort)c.V1); // 82
                // lhu       $v1, 0x50($a1)
                c.V1 = mem.ReadU16(c.A1 + 0x50); // 80
                // lbu       $a0, 0x1($a2)
                c.A0 = mem.ReadU8(c.A2 + 1);
                // addiu     $v1, $v1, 0x1
                c.V1 = c.V1 + 1;
                // sh        $v1, 0x50($a1)
                mem.WriteU16(c.A1 + 0x50, (ushort)c.V1); // 80
                // sh        $a0, 0x56($a1)
                mem.WriteU16(c.A1 + 0x56, (ushort)c.A0); // 86
                return;
            }
            c.V0 = 0xFF;
            c.A3 = 0x80;
            // At 0xFF nothing is written and 0 is returned on every call, so +0x56 keeps the last
            // value until +0x50 is changed.
            if (c.V1 == c.V0) {
                c.V0 = 0;
                return;
            }
            // Loads the next pair: counter = duration, index + 1, +0x56 = value. A2 moves two
            // bytes on, so the tail's A2-1 read fetches the same value byte.
            c.V0 = mem.ReadU8(c.A2);
            c.A2 = c.A2 + 1;
            mem.WriteU16(c.A1 + 0x52, (ushort)c.V0); // 82
            c.V1 = mem.ReadU8(c.A2);
            c.V0 = mem.ReadU16(c.A1 + 0x50); // 80
            c.A2 = c.A2 + 1;
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A1 + 0x50, (ushort)c.V0); // 80
            mem.WriteU16(c.A1 + 0x56, (ushort)c.V1); // 86
        }
        // lhu       $v1, 0x52($a1)
        c.V1 = mem.ReadU16(c.A1 + 0x52); // 82
        // ori       $v0, $a3, 0x1
        c.V0 = c.A3 | 0x1;
        // addiu     $v1, $v1, -0x1
        c.V1 = c.V1 + 0xFFFFFFFF;
        // sh        $v1, 0x52($a1)
        mem.WriteU16(c.A1 + 0x52, (ushort)c.V1); // 82
        // andi      $v0, $v0, 0xFF
        c.V0 = c.V0 & 0xFF;
        // lbu       $v1, -0x1($a2)
        c.V1 = mem.ReadU8(c.A2 + 0xFFFFFFFF);
        // sh        $v1, 0x56($a1)
        mem.WriteU16(c.A1 + 0x56, (ushort)c.V1); // 86
        return;
    }

    

    /// <summary>
    /// Does the same pair stepping as AnimateEntity, with the same 1/0x81/0 results. The difference
    /// is that every duration loaded has the byte at +0xBB added to it. That byte is redrawn from
    /// Random_rbo5 each time the script wraps, scaled by the low byte of A2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkAnimFunc_rbo5(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x20; // 32
        // sw        $s0, 0x10($sp)
        mem.WriteU32(c.SP + 0x10, c.S0);
        // The entity, pair pointer and scale are kept in S0, S1 and S2 across the Random_rbo5 call
        // made on a wrap.
        c.S0 = c.A1;
        // sw        $ra, 0x1C($sp)
        mem.WriteU32(c.SP + 0x1C, c.RA);
        // sw        $s2, 0x18($sp)
        mem.WriteU32(c.SP + 0x18, c.S2);
        // sw        $s1, 0x14($sp)
        mem.WriteU32(c.SP + 0x14, c.S1);
        // lhu       $v0, 0x50($s0)
        c.V0 = mem.ReadU16(c.S0 + 0x50); // 80
        // A1 plays the role A3 has in AnimateEntity: it becomes 0x80 when a pair is loaded, which
        // makes the result 0x81.
        c.A1 = 0;
        // sll       $v0, $v0, 1
        c.V0 = c.V0 << 1;
        // andi      $v0, $v0, 0xFFFF
        c.V0 = c.V0 & 0xFFFF;
        c.S1 = c.A0 + c.V0;
        // lh        $v0, 0x52($s0)
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x52); // 82
        if (c.V0 != 0) {
            c.S2 = c.A2;
        } else {
            c.S2 = c.A2;
            // lbu       $v1, 0x0($s1)
            c.V1 = mem.ReadU8(c.S1);
            // On the zero terminator the extra is ((A2 & 0xFF) * V0) >> 8, where V0 is what
            // Random_rbo5 returns. For example, A2 = 0x40 and V0 = 0x80 give 0x2000 >> 8 = 0x20,
            // stored at +0xBB as a byte. The first pair then counts its duration plus that extra,
            // the index becomes 1, and V0 = 0 is returned.
            if (c.V1 == 0) {
                c.V0 = 0xFF;
                c.S1 = c.A0;
                // sh        $zero, 0x50($s0)
                mem.WriteU16(c.S0 + 0x50, (ushort)0); // 80
                // sh        $zero, 0x52($s0)
                mem.WriteU16(c.S0 + 0x52, (ushort)0); // 82
                c.RA = 0x801B8F90;
                Random_rbo5(c, m);
                // andi      $v1, $s2, 0xFF
                c.V1 = (uint)(byte)c.S2;
                // The product is signed 64-bit and sets HI and LO as mult does. Only LO is used,
                // shifted arithmetically, then cut to a byte when stored.
                long result = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)result;
                c.HI = (uint)(result >> 32);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                // sb        $v0, 0xBB($s0)
                mem.WriteU8(c.S0 + 0xBB, (byte)c.V0);
                // lbu       $v1, 0x0($s1)
                c.V1 = mem.ReadU8(c.S1);
                // lbu       $a0, 0xBB($s0)
                c.A0 = mem.ReadU8(c.S0 + 0xBB);
                c.V0 = 0;
                c.V1 = c.V1 + c.A0;
                // sh        $v1, 0x52($s0)
                mem.WriteU16(c.S0 + 0x52, (ushort)c.V1); // 82
                // lhu       $v1, 0x50($s0)
                c.V1 = mem.ReadU16(c.S0 + 0x50); // 80
                // lbu       $a0, 0x1($s1)
                c.A0 = mem.ReadU8(c.S1 + 1);
                // addiu     $v1, $v1, 0x1
                c.V1 = c.V1 + 1;
                // sh        $v1, 0x50($s0)
                mem.WriteU16(c.S0 + 0x50, (ushort)c.V1); // 80
                // sh        $a0, 0x56($s0)
                mem.WriteU16(c.S0 + 0x56, (ushort)c.A0); // 86
                goto L801954F8;
            }
            c.V0 = 0xFF;
            c.A1 = 0x80;
            if (c.V1 == c.V0) {
                c.V0 = 0;
                goto L801954F8;
            }
            c.V0 = mem.ReadU8(c.S1);
            c.S1 = c.S1 + 1;
            // Ordinary loads also add the +0xBB byte, so until the first wrap they use whatever
            // that byte already holds.
            c.V1 = mem.ReadU8(c.S0 + 0xBB);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S0 + 0x52, (ushort)c.V0); // 82
            c.V1 = mem.ReadU8(c.S1);
            c.V0 = mem.ReadU16(c.S0 + 0x50); // 80
            c.S1 = c.S1 + 1;
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 0x50, (ushort)c.V0); // 80
            mem.WriteU16(c.S0 + 0x56, (ushort)c.V1); // 86
        }
        // lhu       $v1, 0x52($s0)
        c.V1 = mem.ReadU16(c.S0 + 0x52); // 82
        // ori       $v0, $a1, 0x1
        c.V0 = c.A1 | 0x1;
        // addiu     $v1, $v1, -0x1
        c.V1 = c.V1 + 0xFFFFFFFF;
        // sh        $v1, 0x52($s0)
        mem.WriteU16(c.S0 + 0x52, (ushort)c.V1); // 82
        // andi      $v0, $v0, 0xFF
        c.V0 = c.V0 & 0xFF;
        // lbu       $v1, -0x1($s1)
        c.V1 = mem.ReadU8(c.S1 + 0xFFFFFFFF);
        // sh        $v1, 0x56($s0)
        mem.WriteU16(c.S0 + 0x56, (ushort)c.V1); // 86
        // Both early exits jump here to skip the tail's decrement.
        L801954F8:
        // lw        $ra, 0x1C($sp)
        c.RA = mem.ReadU32(c.SP + 0x1C);
        // lw        $s2, 0x18($sp)
        c.S2 = mem.ReadU32(c.SP + 0x18);
        // lw        $s1, 0x14($sp)
        c.S1 = mem.ReadU32(c.SP + 0x14);
        // lw        $s0, 0x10($sp)
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20; // 32
        return;
    }

    

    /// <summary>
    /// Returns in V0 the absolute difference between halfword +2 of the record at 0x8006C3B8 and
    /// halfword +2 of the first table record (0x800733DA), sign-extended from 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetDistanceToPlayerX_rbo5(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48); // -15432
        c.V1 = mem.ReadU16(c.V0 + 0x2); // 2
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 0x33DA); // 13274
        c.V1 = c.V1 - c.V0;
        // Only the low 16 bits of the difference decide its sign. For example, 100 - 130 =
        // 0xFFFFFFE2 has bit 15 set, so it is negated to 30.
        c.V0 = c.V1 << 16;
        if ((int)c.V0 >= 0) {
            c.A0 = c.V1;
        } else {
            c.A0 = c.V1;
            c.A0 = 0 - c.V1;
        }
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        return;
    }

    

    /// <summary>
    /// Computes the same distance on the +6 halfwords (0x800733DE for the table record). Here both
    /// values are sign-extended first and the full 32-bit difference is made positive; for example,
    /// 40 and -20 give 60.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetDistanceToPlayerY_rbo5(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48); // -15432
        c.V1 = (uint)(short)mem.ReadU16(c.V0 + 0x6); // 6
        c.V0 = 0x80070000;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DE); // 13278
        c.V0 = c.V1 - c.V0;
        if ((int)c.V0 < 0) {
            c.V0 = 0 - c.V0;
        }
        return;
    }

    

    /// <summary>
    /// Returns 0–3 in V0 from signed compares. Bit 0 is set when the table record's +2 value is
    /// less than that of the record at 0x8006C3B8, and bit 1 when its +6 value is less. For
    /// example, the pointed record at (100, 50) and the table record at (80, 60) give bit 0 only,
    /// which is 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetSideToPlayer_rbo5(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48); // -15432
        c.V0 = 0x80070000;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DA); // 13274
        c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x2); // 2
        c.A1 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x6); // 6
        c.V0 = 0x80070000;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DE); // 13278
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 == 0) {
            c.A0 = c.A1;
        } else {
            c.A0 = c.A1;
            c.A0 = c.A1 | 0x2;
        }
        c.V0 = c.A0;
        return;
    }

    

    /// <summary>
    /// Adds word +8 to word +0 and word +0xC to word +4 of the record at 0x8006C3B8, using wrapping
    /// 32-bit adds; there is no return value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MoveEntity_rbo5(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48); // -15432
        c.V1 = mem.ReadU32(c.V0);
        c.A1 = mem.ReadU32((uint)(c.V0 + 8));
        c.A0 = mem.ReadU32((uint)(c.V0 + 4));
        c.A2 = mem.ReadU32((uint)(c.V0 + 0xC)); // 12
        c.V1 = c.V1 + c.A1;
        c.A0 = c.A0 + c.A2;
        mem.WriteU32(c.V0 + 0x0, c.V1);
        mem.WriteU32(c.V0 + 0x4, c.A0);
        return;
    }

    

    /// <summary>
    /// Adds 0x4000 to word +0xC of the record at 0x8006C3B8 unless it is already above 0x5FFFF
    /// (signed compare). For example, 0x5C000 becomes 0x60000 and then stays there. The largest
    /// value reachable this way is 0x63FFF, and negative values always get the addition.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FallEntity_rbo5(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48); // -15432
        c.V0 = 0x50000;
        c.V1 = mem.ReadU32((uint)(c.A0 + 0xC)); // 12
        c.V0 = c.V0 | 0xFFFF;
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        // On this path V0 still receives the sum, but memory is left unchanged.
        if (c.V0 != 0) {
            c.V0 = c.V1 + 0x4000;
            return;
        }
        c.V0 = c.V1 + 0x4000;
        mem.WriteU32(c.A0 + 0xC, c.V0);
        return;
    }

    

    /// <summary>
    /// A0 points at four (dx, dy) halfword pairs, taken as cumulative steps from halfwords +2/+6 of
    /// the record at 0x8006C3B8. Each point is probed through the pointer at 0x8003C7BC. Returns 1
    /// after zeroing words +8/+0xC, moving +6 and clearing bit 0x10000000 of +0x34; returns 4 after
    /// only clearing that bit; otherwise sets the bit and returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc3_rbo5(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x88; // -136
        // sw        $s2, 0x68($sp)
        mem.WriteU32(c.SP + 0x68, c.S2);
        c.S2 = c.A0;
        // sw        $ra, 0x80($sp)
        mem.WriteU32(c.SP + 0x80, c.RA);
        // sw        $s7, 0x7C($sp)
        mem.WriteU32(c.SP + 0x7C, c.S7);
        // sw        $s6, 0x78($sp)
        mem.WriteU32(c.SP + 0x78, c.S6);
        // sw        $s5, 0x74($sp)
        mem.WriteU32(c.SP + 0x74, c.S5);
        // sw        $s4, 0x70($sp)
        mem.WriteU32(c.SP + 0x70, c.S4);
        // sw        $s3, 0x6C($sp)
        mem.WriteU32(c.SP + 0x6C, c.S3);
        // sw        $s1, 0x64($sp)
        mem.WriteU32(c.SP + 0x64, c.S1);
        // sw        $s0, 0x60($sp)
        mem.WriteU32(c.SP + 0x60, c.S0);
        // Code at 0x801B90BC and 0x801B90EC runs before any probing, so the words read below are
        // the values left by those calls.
        c.RA = 0x801B9148;
        Dispatcher.Call(c, m, 0x801B90BC);
        c.RA = 0x801B9150;
        Dispatcher.Call(c, m, 0x801B90EC);
        c.A1 = 0x80070000;
        c.A1 = mem.ReadU32(c.A1 - 0x3C48); // -15432
        c.V0 = mem.ReadU32((uint)(c.A1 + 0xC)); // 12
        // A negative +0xC word skips all probing and goes straight to setting bit 0x10000000.
        if ((int)c.V0 >= 0) {
            c.S3 = 0;
            c.S7 = 0x80040000;
            c.S7 = c.S7 - 0x3844; // -14404
            // S6 = 0xEFFFFFFF is the mask that clears bit 0x10000000 of the +0x34 word.
            c.S6 = 0xEFFF0000;
            c.S6 = c.S6 | 0xFFFF;
            c.S4 = mem.ReadU16(c.A1 + 0x2); // 2
            c.S5 = mem.ReadU16(c.A1 + 0x6); // 6
            // S3 counts points 0..3, and S4/S5 accumulate the offsets. For example, base (100, 50)
            // with pairs (0,0) and (4,8) probes (100,50) and then (104,58).
            do {
                Interrupts.Poll(c, m); // interrupt loop
                c.V1 = mem.ReadU16(c.S2);
                c.S2 = c.S2 + 0x2;
                // Each probe gets x in A0, y in A1, a result buffer at SP+0x10 in A2, and 0 in A3.
                // The buffer's first word holds the flags tested below, and the halfword at
                // SP+0x28 holds the correction later added to +6.
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.V0 = mem.ReadU16(c.S2);
                c.V1 = c.S4 + c.V1;
                c.S4 = c.V1;
                c.V0 = c.S5 + c.V0;
                c.S5 = c.V0;
                c.V1 = c.V1 << 16;
                c.S1 = (uint)((int)c.V1 >> 16);
                c.A0 = c.S1;
                c.V0 = c.V0 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.V0 = mem.ReadU32(c.S7);
                c.A1 = c.S0;
                c.RA = 0x801B91D0;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = mem.ReadU32(c.SP + 0x10);
                c.V0 = c.A0 & 0x8000;
                // With flag 0x8000 and only on the second point (S3 == 1), bit 0 leads to a probe
                // at y - 8. If that probe's bit 0 is clear, +6 moves by 4 plus the correction and
                // 1 is returned.
                if (c.V0 == 0) {
                    c.S2 = c.S2 + 0x2;
                } else {
                    c.S2 = c.S2 + 0x2;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 0x1;
                    if (c.V0 != c.V1) {
                        c.V0 = c.A0 & 0x5;
                        goto L4;
                    } else {
                        c.V0 = c.A0 & 0x5;
                    }
                    c.V0 = c.A0 & 0x1;
                    if (c.V0 == 0) {
                        c.V0 = c.S3 + 0x1;
                        goto L5;
                    } else {
                        c.V0 = c.S3 + 0x1;
                    }
                    c.A0 = c.S1;
                    c.A1 = c.S0 - 0x8;
                    // This probe writes a separate buffer at SP+0x38, so the first buffer's
                    // correction at SP+0x28 is what gets added.
                    c.A2 = c.SP + 0x38;
                    c.V0 = mem.ReadU32(c.S7);
                    c.A3 = 0;
                    c.RA = 0x801B9220;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 0x38);
                    c.V0 = c.V0 & 0x1;
                    if (c.V0 != 0) {
                        c.V0 = c.S3 + 0x1;
                        goto L5;
                    } else {
                        c.V0 = c.S3 + 0x1;
                    }
                    c.A1 = 0x80070000;
                    c.A1 = mem.ReadU32(c.A1 - 0x3C48); // -15432
                    c.A2 = (ushort)mem.ReadU16(c.SP + 0x28); // 40
                    c.A0 = mem.ReadU16(c.A1 + 0x6); // 6
                    c.V1 = mem.ReadU32((uint)(c.A1 + 0x34)); // 52
                    c.V0 = 0x1;
                    mem.WriteU32(c.A1 + 0x8, 0);
                    mem.WriteU32((uint)(c.A1 + 0xC), 0); // 12
                    c.A0 = c.A0 + 0x4;
                    c.A0 = c.A0 + c.A2;
                    c.V1 = c.V1 & c.S6;
                    mem.WriteU16(c.A1 + 0x6, (ushort)c.A0); // 6
                    mem.WriteU32((uint)(c.A1 + 0x34), c.V1); // 52
                    goto L7;
                }
                c.V0 = c.A0 & 0x5;
                // Without 0x8000, or on any other point, mask 5 must be nonzero and the second
                // point is skipped. Bit 2 then returns 4 at once; otherwise a y - 8 probe that is
                // clear of bit 0 moves +6 by the correction alone and returns 1.
                L4: 
                if (c.V0 == 0) {
                    c.V0 = c.S3 + 0x1;
                    goto L5;
                } else {
                    c.V0 = c.S3 + 0x1;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 0x1;
                    if (c.V0 == c.V1) {
                        c.V0 = c.S3 + 0x1;
                        goto L5;
                    } else {
                        c.V0 = c.S3 + 0x1;
                        c.V0 = c.A0 & 0x4;
                        if (c.V0 == 0) {
                            // V0 is set to 4 on both sides, so the bit-2 branch can return it
                            // directly.
                            c.V0 = 0x4;
                        } else {
                            c.V0 = 0x4;
                            c.A0 = 0x80070000;
                            c.A0 = mem.ReadU32(c.A0 - 0x3C48); // -15432
                            c.V1 = mem.ReadU32((uint)(c.A0 + 0x34)); // 52
                            c.V1 = c.V1 & c.S6;
                            mem.WriteU32((uint)(c.A0 + 0x34), c.V1); // 52
                            goto L7;
                        }
                        c.A0 = c.S4 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A1 = c.S5 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.A1 = c.A1 - 0x8;
                        c.A2 = c.SP + 0x38;
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x3844); // -14404
                        c.A3 = 0;
                        c.RA = 0x801B92E4;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 0x38);
                        c.V0 = c.V0 & 0x1;
                        if (c.V0 != 0) {
                            c.V0 = c.S3 + 0x1;
                            goto L5;
                        } else {
                            c.V0 = c.S3 + 0x1;
                        }
                        c.A1 = 0x80070000;
                        c.A1 = mem.ReadU32(c.A1 - 0x3C48); // -15432
                        c.A2 = (ushort)mem.ReadU16(c.SP + 0x28); // 40
                        c.V1 = mem.ReadU16(c.A1 + 0x6); // 6
                        c.A0 = mem.ReadU32((uint)(c.A1 + 0x34)); // 52
                        c.V0 = 0x1;
                        mem.WriteU32(c.A1 + 0x8, 0);
                        mem.WriteU32((uint)(c.A1 + 0xC), 0); // 12
                        c.V1 = c.V1 + c.A2;
                        c.A0 = c.A0 & c.S6;
                        mem.WriteU16(c.A1 + 0x6, (ushort)c.V1); // 6
                        mem.WriteU32((uint)(c.A1 + 0x34), c.A0); // 52
                        goto L7;
                    }
                }
                // S3 advances here, and the loop stops after the fourth point.
                L5: 
                c.S3 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 0x4) ? 1u : 0u;
            } while (c.V0 != 0);
        }
        // Reached only when no point returned early: bit 0x10000000 of +0x34 is set and V0 = 0.
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48); // -15432
        c.V0 = 0;
        c.A0 = mem.ReadU32((uint)(c.V1 + 0x34)); // 52
        c.A1 = 0x10000000;
        c.A0 = c.A0 | c.A1;
        mem.WriteU32((uint)(c.V1 + 0x34), c.A0); // 52
        L7: 
        // lw        $ra, 0x80($sp)
        c.RA = mem.ReadU32(c.SP + 0x80);
        // lw        $s7, 0x7C($sp)
        c.S7 = mem.ReadU32(c.SP + 0x7C);
        // lw        $s6, 0x78($sp)
        c.S6 = mem.ReadU32(c.SP + 0x78);
        // lw        $s5, 0x74($sp)
        c.S5 = mem.ReadU32(c.SP + 0x74);
        // lw        $s4, 0x70($sp)
        c.S4 = mem.ReadU32(c.SP + 0x70);
        // lw        $s3, 0x6C($sp)
        c.S3 = mem.ReadU32(c.SP + 0x6C);
        // lw        $s2, 0x68($sp)
        c.S2 = mem.ReadU32(c.SP + 0x68);
        // lw        $s1, 0x64($sp)
        c.S1 = mem.ReadU32(c.SP + 0x64);
        // lw        $s0, 0x60($sp)
        c.S0 = mem.ReadU32(c.SP + 0x60);
        c.SP = c.SP + 0x88; // 136
        return;
    }

    

    /// <summary>
    /// Adds word +8 to word +0 and 3 to halfword +6 of the record at 0x8006C3B8, then probes base +
    /// (dx, dy) from the first pair at A0; if bit 0 is clear it returns 0. Otherwise +6 gets the
    /// correction from SP+0x28. A nonzero step word then triggers side probes that return 1 or
    /// 0x61, or 0xFF or 0x80 after the horizontal move is undone.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc2_rbo5(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x48; // -72
        // sw        $s0, 0x38($sp)
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.S0 = c.A0;
        c.A2 = c.SP + 0x10;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48); // -15432
        c.A3 = 0;
        // sw        $ra, 0x44($sp)
        mem.WriteU32(c.SP + 0x44, c.RA);
        // sw        $s2, 0x40($sp)
        mem.WriteU32(c.SP + 0x40, c.S2);
        // sw        $s1, 0x3C($sp)
        mem.WriteU32(c.SP + 0x3C, c.S1);
        c.V0 = mem.ReadU32(c.V1);
        c.A0 = mem.ReadU32((uint)(c.V1 + 0x8));
        c.T0 = mem.ReadU16((uint)(c.V1 + 0x6)); // 6
        c.V0 = c.V0 + c.A0;
        // T0 is the +6 value after the +3. With dy added it is saved in S2 as the base y for the
        // side probes.
        c.T0 = c.T0 + 0x3;
        mem.WriteU32(c.V1, c.V0);
        mem.WriteU16(c.V1 + 0x6, (ushort)c.T0); // 6
        c.V1 = mem.ReadU16(c.V1 + 0x2); // 2
        c.V0 = (ushort)mem.ReadU16(c.S0);
        c.S0 = c.S0 + 0x2;
        // S1 is x + dx, using halfword +2 read after word +0 was updated, so the probe sees the
        // moved position.
        c.S1 = c.V1 + c.V0;
        c.A0 = c.S1 << 16;
        c.V0 = mem.ReadU16(c.S0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.T0 = c.T0 + c.V0;
        c.A1 = c.T0 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3844); // -14404
        c.S2 = c.T0;
        c.RA = 0x801B9410;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 0x1;
        if (c.V0 != 0) {
            c.S0 = c.S0 + 0x2;
        } else {
            c.S0 = c.S0 + 0x2;
            c.V0 = 0;
            goto L11;
        }
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48); // -15432
        c.A0 = (ushort)mem.ReadU16(c.SP + 0x28); // 40
        c.V1 = mem.ReadU16(c.V0 + 0x6); // 6
        c.A1 = mem.ReadU32((uint)(c.V0 + 0x8));
        c.V1 = c.V1 + c.A0;
        // A zero step word returns 1 right after the correction, with no side probe.
        if (c.A1 == 0) {
            mem.WriteU16(c.V0 + 0x6, (ushort)c.V1); // 6
        } else {
            mem.WriteU16(c.V0 + 0x6, (ushort)c.V1); // 6
            // The third offset is subtracted from x for a negative step and added otherwise. For
            // example, x = 100 and offset 6 give 94 for a negative step and 106 for a positive
            // one.
            if ((int)c.A1 < 0) {
                c.V0 = mem.ReadU16(c.S0);
                c.S0 = c.S0 + 0x2;
                c.V0 = c.S1 - c.V0;
            } else {
                c.V0 = mem.ReadU16(c.S0);
                c.S0 = c.S0 + 0x2;
                c.V0 = c.V0 + c.S1;
            }
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.A0 = c.S1;
            c.A2 = c.SP + 0x10;
            c.V0 = (ushort)mem.ReadU16(c.S0);
            c.A3 = 0;
            // The side probes use S2 plus the fourth offset, built from the y before the
            // correction: the first is at that y - 7, the second at that y + 8.
            c.S0 = c.S2 + c.V0;
            c.A1 = c.S0 - 0x7;
            c.S2 = 0x80040000;
            c.S2 = c.S2 - 0x3844; // -14404
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S2);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801B94AC;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V1 & 0x1;
            // When the y - 7 probe has bit 0 set, flags & 0x8002 equal to exactly 2 undoes the
            // move and returns 0xFF. Any other combination returns 0x61 and keeps the move.
            if (c.V0 == 0) {
                c.V1 = c.V1 & 0x8002;
            } else {
                c.V1 = c.V1 & 0x8002;
                c.V0 = 0x2;
                if (c.V1 != c.V0) {
                    c.V0 = 0x61;
                    goto L11;
                } else {
                    c.V0 = 0x61;
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 - 0x3C48); // -15432
                    c.A0 = mem.ReadU32(c.V1);
                    c.A1 = mem.ReadU32((uint)(c.V1 + 0x8));
                    c.V0 = 0xFF;
                    goto L13;
                }
            }
            c.A0 = c.S1;
            c.A1 = c.S0 + 0x8;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.SP + 0x10;
            c.V0 = mem.ReadU32(c.S2);
            c.A3 = 0;
            c.RA = 0x801B950C;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V1 & 0x1;
            // When the y - 7 probe misses, the y + 8 probe decides. Bit 0 set returns 1, or 0x61
            // if 0x8000 is also set; bit 0 clear undoes the move and returns 0x80.
            if (c.V0 == 0) {
                c.V1 = c.V1 & 0x8000;
            } else {
                c.V1 = c.V1 & 0x8000;
                if (c.V1 == 0) {
                    c.V0 = 0x1;
                    goto L11;
                } else {
                    c.V0 = 0x1;
                    c.V0 = 0x61;
                    goto L11;
                }
            }
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48); // -15432
            c.A0 = mem.ReadU32(c.V1);
            c.A1 = mem.ReadU32((uint)(c.V1 + 0x8));
            c.V0 = 0x80;
            // Zeroes word +8 and subtracts the old step from word +0. This reverses the add made
            // at entry as long as neither word changed in between.
            L13:
            mem.WriteU32(c.V1 + 0x8, 0);
            c.A0 = c.A0 - c.A1;
            mem.WriteU32(c.V1, c.A0);
            goto L11;
        }
        // Bit 0 set on the first probe with a zero step word ends here with V0 = 1.
        c.V0 = 0x1;
        L11:
        // lw        $ra, 0x44($sp)
        c.RA = mem.ReadU32(c.SP + 0x44);
        // lw        $s2, 0x40($sp)
        c.S2 = mem.ReadU32(c.SP + 0x40);
        // lw        $s1, 0x3C($sp)
        c.S1 = mem.ReadU32(c.SP + 0x3C);
        // lw        $s0, 0x38($sp)
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x48; // 72
        return;
    }
}
