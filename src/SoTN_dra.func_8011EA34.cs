/*
 * Walks a chain of linked nodes and runs per-call updates for two kinds of entity, all through the
 * register context c and the memory m. The walk starts at an entry of a table whose slot is picked
 * by the word at S4+0x64. Each node either leaves through a 14-entry jump table or is skipped
 * along its link word. When the chain ends, func_8011EA34 or func_8011EB88 unwinds a 0x70-byte
 * stack frame, so these paths need a caller that built that frame. func_8011EDA8_dra and
 * DRA_RicEntityHitByDark each run a two-step state kept in halfword +0x2C: step 0 sets fields from
 * rand-derived offsets around global values, and step 1 moves the entity on each call until a
 * negative signed +0x52 destroys it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra
{
    /// <summary>
    /// Exit path once a node's link word is zero, so S2 still points at that last node. Its byte
    /// +0xC and halfwords +0x8/+0xA are zeroed, and halfword +0x32 loses bit 3 through the mask
    /// 0xFFF7 (0x000C becomes 0x0004). func_8011ED6C then pops the shared 0x70-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8011EA34(CpuContext c, IMemory m)
{
    var ram = (PSMemory)m;
    // 0x8011EA34: lhu      $v0, 0x32($s2)
    c.V0 = ram.ReadU16(c.S2 + 0x00000032);
    // 0x8011EA38: sb       $zero, 0xC($s2)
    ram.WriteU8(c.S2 + 0x0000000C, (byte)0);
    // 0x8011EA3C: sh       $zero, 0x8($s2)
    ram.WriteU16(c.S2 + 0x00000008, (ushort)0);
    // 0x8011EA40: sh       $zero, 0xA($s2)
    ram.WriteU16(c.S2 + 0x0000000A, (ushort)0);
    // 0x8011EA44: andi     $v0, $v0, 0xFFF7
    c.V0 = c.V0 & 0x0000FFF7;
    // 0x8011EA48: sh       $v0, 0x32($s2)
    ram.WriteU16(c.S2 + 0x00000032, (ushort)c.V0);
    // 0x8011EA4C: b        L_8011ED6C
    func_8011ED6C(c, m);
}

/// <summary>
/// Starts the node walk at a table entry picked by the word at S4+0x64, polling interrupts on each
/// pass of the loop.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8011EA70(CpuContext c, IMemory m)
{
    var ram = (PSMemory)m;
    c.V0 = ram.ReadU32(c.S4 + 0x00000064);
    // 0x8011EA78: sll      $v1, $v0,  1
    c.V1 = c.V0 << 1;
    // 0x8011EA7C: addu     $v1, $v1, $v0
    c.V1 = c.V1 + c.V0;
    // 0x8011EA80: sll      $v1, $v1,  2
    c.V1 = c.V1 << 2;
    // 0x8011EA84: addu     $v1, $v1, $v0
    c.V1 = c.V1 + c.V0;
    // 0x8011EA88: sll      $v1, $v1,  2
    c.V1 = c.V1 << 2;
    // The shifts and adds above build 52 times the index (2v, 3v, 12v, 13v, 52v). With index 2, S2
    // becomes 0x80086FEC + 104 = 0x80087054.
    c.V0 = 0x80080000;
    c.V0 = c.V0 + 0x00006FEC;
    // 0x8011EA94: addu     $s2, $v1, $v0
    c.S2 = c.V1 + c.V0;

    while (true)
    {
        // Interrupts
        Interrupts.Poll(c, m);
        // 0x8011EA98: lw       $v0, 0x0($s2)
        c.V0 = ram.ReadU32(c.S2 + 0x00000000);
        // A zero link word at +0 ends the walk, and func_8011EA34 both clears fields in the
        // current node and unwinds the frame.
        if (c.V0 == 0)
        {
            func_8011EA34(c, m);
            return;
        }
        // 0x8011EA9C: lhu      $v0, 0x8($s2)
        c.V0 = ram.ReadU16(c.S2 + 0x00000008);
        // 0x8011EAA0: lhu      $v1, 0xA($s2)
        c.V1 = ram.ReadU16(c.S2 + 0x0000000A);
        // 0x8011EAA4: sh       $v0, 0x12($s2)
        ram.WriteU16(c.S2 + 0x00000012, (ushort)c.V0);
        // 0x8011EAA8: sh       $v1, 0x16($s2)
        ram.WriteU16(c.S2 + 0x00000016, (ushort)c.V1);
        // 0x8011EAAC: lh       $v1, 0xA($s5)
        c.V1 = (uint)(short)ram.ReadU16(c.S5 + 0x0000000A);
        // 0x8011EAB0: sltiu    $v0, $v1, 0xE
        c.V0 = (uint)(c.V1 < 14 ? 1 : 0);
        // The comparison is unsigned, so a negative selector from S5+0xA (sign-extended) fails
        // like any value of 14 or more; only 0..13 dispatch. The node's +0x8/+0xA have already
        // been copied into +0x12/+0x16 at this point.
        if (c.V0 != 0)
        {
            c.V0 = c.V1 << 2;
            c.At = unchecked(0x800E0000 + c.V0);
            // Reads a word from the table at 0x800E1D4C at selector*4, so selector 3 reads
            // 0x800E1D58. The walk does not continue here after the dispatched target runs.
            c.V0 = ram.ReadU32(c.At + 0x00001D4C);

            Dispatcher.Call(c, m, c.V0); // rjmp
            return;
        }
        c.V0 = c.V1 << 2;
        // For an out-of-range selector, +0x8/+0xA are restored from the copies just taken, so the
        // node is left as it was, and S2 follows the link word.
        c.V0 = ram.ReadU16(c.S2 + 0x00000012);
        c.V1 = ram.ReadU16(c.S2 + 0x00000016);
        ram.WriteU16(c.S2 + 0x00000008, (ushort)c.V0);
        ram.WriteU16(c.S2 + 0x0000000A, (ushort)c.V1);
        c.S2 = ram.ReadU32(c.S2 + 0x00000000);
    }
}

/// <summary>
/// Handles one node exactly like the loop body of func_8011EA70 but without the interrupt poll. It
/// is re-entered from func_8011ED50, so each skipped node adds one nested call rather than a loop
/// pass.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8011EA98(CpuContext c, IMemory m)
{
    var ram = (PSMemory)m;
    // 0x8011EA98: lw       $v0, 0x0($s2)
    c.V0 = ram.ReadU32(c.S2 + 0x00000000);
    if (c.V0 == 0)
    {
        func_8011EA34(c, m);
        return;
    }
    // 0x8011EA9C: lhu      $v0, 0x8($s2)
    c.V0 = ram.ReadU16(c.S2 + 0x00000008);
    // 0x8011EAA0: lhu      $v1, 0xA($s2)
    c.V1 = ram.ReadU16(c.S2 + 0x0000000A);
    // 0x8011EAA4: sh       $v0, 0x12($s2)
    ram.WriteU16(c.S2 + 0x00000012, (ushort)c.V0);
    // 0x8011EAA8: sh       $v1, 0x16($s2)
    ram.WriteU16(c.S2 + 0x00000016, (ushort)c.V1);
    // 0x8011EAAC: lh       $v1, 0xA($s5)
    c.V1 = (uint)(short)ram.ReadU16(c.S5 + 0x0000000A);
    c.V0 = (uint)(c.V1 < 14 ? 1 : 0);
    if (c.V0 == 0)
    {
        c.V0 = c.V1 << 2;
        func_8011ED50(c, m);
        return;
    }
    c.V0 = c.V1 << 2;
    c.At = unchecked(0x800E0000 + c.V0);
    c.V0 = ram.ReadU32(c.At + 0x00001D4C);

    Dispatcher.Call(c, m, c.V0); // rjmp
}

/// <summary>
/// Destroys the entity in S4, then restores the same ten saved registers from the 0x70-byte frame
/// as func_8011ED6C and pops the frame.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8011EB88(CpuContext c, IMemory m)
{
    var ram = (PSMemory)m;
    // 0x8011EB88: move     $a0, $s4
    c.A0 = c.S4;
    // 0x8011EB8C: jal      DestroyEntity
    c.RA = 0x8011EB90;
    DestroyEntity_dra(c, m);
    c.RA = ram.ReadU32(c.SP + 0x0000006C);
    c.FP = ram.ReadU32(c.SP + 0x00000068);
    c.S7 = ram.ReadU32(c.SP + 0x00000064);
    c.S6 = ram.ReadU32(c.SP + 0x00000060);
    c.S5 = ram.ReadU32(c.SP + 0x0000005C);
    c.S4 = ram.ReadU32(c.SP + 0x00000058);
    c.S3 = ram.ReadU32(c.SP + 0x00000054);
    c.S2 = ram.ReadU32(c.SP + 0x00000050);
    c.S1 = ram.ReadU32(c.SP + 0x0000004C);
    c.S0 = ram.ReadU32(c.SP + 0x00000048);
    c.SP = c.SP + 0x00000070;
}

/// <summary>
/// Skip step for a selector of 14 or more: copies +0x12/+0x16 back into +0x8/+0xA, follows the link
/// word, and continues at func_8011EA98 with the next node.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8011ED50(CpuContext c, IMemory m)
{
    var ram = (PSMemory)m;
    // 0x8011ED54: lhu      $v0, 0x12($s2)
    c.V0 = ram.ReadU16(c.S2 + 0x00000012);
    // 0x8011ED58: lhu      $v1, 0x16($s2)
    c.V1 = ram.ReadU16(c.S2 + 0x00000016);
    // 0x8011ED5C: sh       $v0, 0x8($s2)
    ram.WriteU16(c.S2 + 0x00000008, (ushort)c.V0);
    // 0x8011ED60: sh       $v1, 0xA($s2)
    ram.WriteU16(c.S2 + 0x0000000A, (ushort)c.V1);
    // 0x8011ED64: lw       $s2, 0x0($s2)
    c.S2 = ram.ReadU32(c.S2 + 0x00000000);
    func_8011EA98(c, m);
}

/// <summary>
/// Common epilogue for the 0x70-byte frame, with RA at +0x6C, FP at +0x68 and S7 down to S0 at
/// +0x64 through +0x48. SP is raised only after every load, because each load is addressed from the
/// old SP.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8011ED6C(CpuContext c, IMemory m)
{
    var ram = (PSMemory)m;
    // 0x8011ED6C: lw       $ra, 0x6C($sp)
    c.RA = ram.ReadU32(c.SP + 0x0000006C);
    // 0x8011ED70: lw       $fp, 0x68($sp)
    c.FP = ram.ReadU32(c.SP + 0x00000068);
    // 0x8011ED74: lw       $s7, 0x64($sp)
    c.S7 = ram.ReadU32(c.SP + 0x00000064);
    // 0x8011ED78: lw       $s6, 0x60($sp)
    c.S6 = ram.ReadU32(c.SP + 0x00000060);
    // 0x8011ED7C: lw       $s5, 0x5C($sp)
    c.S5 = ram.ReadU32(c.SP + 0x0000005C);
    // 0x8011ED80: lw       $s4, 0x58($sp)
    c.S4 = ram.ReadU32(c.SP + 0x00000058);
    // 0x8011ED84: lw       $s3, 0x54($sp)
    c.S3 = ram.ReadU32(c.SP + 0x00000054);
    // 0x8011ED88: lw       $s2, 0x50($sp)
    c.S2 = ram.ReadU32(c.SP + 0x00000050);
    // 0x8011ED8C: lw       $s1, 0x4C($sp)
    c.S1 = ram.ReadU32(c.SP + 0x0000004C);
    // 0x8011ED90: lw       $s0, 0x48($sp)
    c.S0 = ram.ReadU32(c.SP + 0x00000048);
    // 0x8011ED94: jr       $ra
    // 0x8011ED98: addiu    $sp, $sp, 0x70
    c.SP = c.SP + 0x00000070;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8011EDA0(CpuContext c, IMemory m)
{
}

/// <summary>
/// Per-call update for the entity passed in A0, which is kept in S0 while S0, S1 and RA are saved
/// in a 0x20-byte frame. The high byte of halfword +0x30 gives a kind, held in S1, and its low bits
/// choose variants. Halfword +0x2C is a step: 0 runs setup, 1 runs the update, and any other value
/// changes nothing.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8011EDA8_dra(CpuContext c, IMemory m)
{
    var ram = (PSMemory)m;
    // 0x8011EDA8: addiu    $sp, $sp, -0x20
    c.SP = c.SP - 0x00000020;
    // 0x8011EDAC: sw       $s0, 0x10($sp)
    ram.WriteU32(c.SP + 0x00000010, c.S0);
    // 0x8011EDB0: move     $s0, $a0
    c.S0 = c.A0;
    // 0x8011EDB4: sw       $ra, 0x18($sp)
    ram.WriteU32(c.SP + 0x00000018, c.RA);
    // 0x8011EDB8: sw       $s1, 0x14($sp)
    ram.WriteU32(c.SP + 0x00000014, c.S1);
    // 0x8011EDBC: lhu      $v0, 0x30($s0)
    c.V0 = ram.ReadU16(c.S0 + 0x00000030);
    // 0x8011EDC0: lhu      $a2, 0x2C($s0)
    c.A2 = ram.ReadU16(c.S0 + 0x0000002C);
    // 0x8011EDC4: lhu      $a3, 0x30($s0)
    c.A3 = ram.ReadU16(c.S0 + 0x00000030);
    // 0x8011EDC8: srl      $v0, $v0,  8
    c.V0 = c.V0 >> 8;
    c.S1 = c.V0;
    if (c.A2 == 0)
    {
        c.V1 = c.V0;
        c.V0 = 0x000000C0;
        // Kind 1 gets 0xC0 in +0x1A/+0x1C and the pointer 0x800ADC10 in +0x4C. V1 still holds the
        // kind afterwards, so kind 1 does not enter the next block.
        if (c.V1 == 1)
        {
            ram.WriteU16(c.S0 + 0x0000001A, (ushort)c.V0);
            ram.WriteU16(c.S0 + 0x0000001C, (ushort)c.V0);
            c.V0 = 0x00000003;
            ram.WriteU8(c.S0 + 0x00000019, (byte)c.V0);
            c.V0 = 0x00000002;
            ram.WriteU16(c.S0 + 0x00000054, (ushort)c.V0);
            c.V0 = 0x800B0000;
            c.V0 = unchecked(c.V0 - 0x000023F0);
            ram.WriteU32(c.S0 + 0x0000004C, c.V0);
        }
        c.V0 = 0x00000002;
        // Kinds 0 and 2 branch on the low two bits of +0x30. When those bits are zero, the entity
        // gets +0x54=5, the pointer 0x800AD57C and +0x16=0x8170. Otherwise it gets the pointer
        // 0x800ADBD4 with 0x120 in +0x1A/+0x1C. Kinds above 2 receive none of these fields.
        if (c.V1 == 0 || c.V1 == c.V0)
        {
            c.V0 = c.A3 & 0x00000003;
            if (c.V0 == 0)
            {
                c.V0 = 0x00000005;
                ram.WriteU16(c.S0 + 0x00000054, (ushort)c.V0);
                c.V0 = 0x800B0000;
                c.V0 = unchecked(c.V0 - 0x00002A84);
                ram.WriteU32(c.S0 + 0x0000004C, c.V0);
                c.V0 = 0x00008170;
                ram.WriteU16(c.S0 + 0x00000016, (ushort)c.V0);
            }
            else
            {
                c.V0 = 0x800B0000;
                c.V0 = unchecked(c.V0 - 0x0000242C);
                ram.WriteU32(c.S0 + 0x0000004C, c.V0);
                c.V0 = 0x00000120;
                ram.WriteU16(c.S0 + 0x0000001A, (ushort)c.V0);
                ram.WriteU16(c.S0 + 0x0000001C, (ushort)c.V0);
                c.V0 = 0x00000003;
                ram.WriteU8(c.S0 + 0x00000019, (byte)c.V0);
                c.V0 = 0x00000002;
                ram.WriteU16(c.S0 + 0x00000054, (ushort)c.V0);
            }
        }
        c.V0 = 0x08120000;
        ram.WriteU32(c.S0 + 0x00000034, c.V0);

        c.RA = 0x8011EE88;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 0x00000003;
        // When rand's low two bits are nonzero (three of their four values), +0x24 gets the
        // halfword at 0x800733FC plus 2; when they are zero it gets that halfword minus 2.
        if (c.V0 != 0)
        {
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU16(c.V0 + 0x000033FC);
            c.V0 = unchecked(c.V0 + 2);
        }
        else
        {
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU16(c.V0 + 0x000033FC);
            c.V0 = unchecked(c.V0 - 2);
        }
        ram.WriteU16(c.S0 + 0x00000024, (ushort)c.V0);
        c.V1 = c.S1;
        c.V0 = 0x00000002;
        if (c.V1 == c.V0)
        {
            c.RA = 0x8011EED0;
            SoTN_main.rand(c, m);
            c.V1 = 0x2E8BA2E9;
            // For kind 2, the multiply by 0x2E8BA2E9, the shift of HI by 3 and the sign correction
            // give the quotient by 44. The shifts then build 44q (2q, 3q, 12q, 11q, 44q), so V0
            // ends as rand modulo 44. +0x02 lands from 22 below to 21 above the halfword at
            // 0x800733DA; rand 100 gives remainder 12 and an offset of -10.
            long prod7 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)prod7;
            c.HI = (uint)(prod7 >> 32);
            c.V1 = unchecked((uint)((int)c.V0 >> 31));
            c.A0 = c.HI;
            c.A0 = unchecked((uint)((int)c.A0 >> 3));
            c.A0 = unchecked(c.A0 - c.V1);
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 2;
            c.V1 = unchecked(c.V1 - c.A0);
            c.V1 = c.V1 << 2;
            c.A0 = 0x80070000;
            c.A0 = ram.ReadU16(c.A0 + 0x000033DA);
            c.V0 = unchecked(c.V0 - c.V1);
            c.A0 = c.A0 + c.V0;
            c.A0 = unchecked(c.A0 - 0x00000016);
            ram.WriteU16(c.S0 + 0x00000002, (ushort)c.A0);
        }
        else
        {
            c.RA = 0x8011EF24;
            SoTN_main.rand(c, m);
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU16(c.V1 + 0x000033DA);
            // Other kinds use rand & 15 minus 8, which gives an offset from -8 to +7.
            c.V0 = c.V0 & 0x0000000F;
            c.V1 = c.V1 + c.V0;
            c.V1 = unchecked(c.V1 - 0x00000008);
            ram.WriteU16(c.S0 + 0x00000002, (ushort)c.V1);
        }
        c.RA = 0x8011EF44;
        SoTN_main.rand(c, m);
        c.A0 = 0xFFFF8000;
        c.V1 = 0x80070000;
        c.V1 = ram.ReadU16(c.V1 + 0x000033DE);
        c.A1 = 0x80070000;
        c.A1 = ram.ReadU16(c.A1 + 0x000033EA);
        // +0x06 becomes the sum of the halfwords at 0x800733DE and 0x800733EA plus (rand & 31)
        // minus 16, which is -16..+15 around that sum. +0x0C gets 0xFFFF8000, which is -0x8000 as
        // a signed value.
        c.V0 = c.V0 & 0x0000001F;
        ram.WriteU32(c.S0 + 0x0000000C, c.A0);
        c.V1 = c.V1 + c.A1;
        c.V1 = c.V1 + c.V0;
        c.V0 = ram.ReadU16(c.S0 + 0x0000002C);
        c.V1 = unchecked(c.V1 - 0x00000010);
        ram.WriteU16(c.S0 + 0x00000006, (ushort)c.V1);
        c.V1 = 0x80070000;
        c.V1 = ram.ReadU32(c.V1 + 0x000033E0);
        c.V0 = unchecked(c.V0 + 0x00000001);
        // The word at 0x800733E0 is shifted right arithmetically, so its sign survives: -400
        // becomes -100 in +0x08. Incrementing +0x2C moves the entity to step 1 for the next call.
        c.V1 = unchecked((uint)((int)c.V1 >> 2));
        ram.WriteU16(c.S0 + 0x0000002C, (ushort)c.V0);
        ram.WriteU32(c.S0 + 0x00000008, c.V1);
    }
    else
    {
        c.V0 = 0x00000001;
        // In step 1, +0x1A/+0x1C shrink by 4 on each call, and the words +0x08 and +0x0C are added
        // into +0x00 and +0x04, so the values set in step 0 act as per-call deltas.
        if (c.A2 == c.V0)
        {
            c.V0 = ram.ReadU16(c.S0 + 0x0000001A);
            c.V1 = ram.ReadU16(c.S0 + 0x0000001C);
            c.A0 = ram.ReadU32(c.S0 + 0x0000000C);
            c.A1 = ram.ReadU32(c.S0 + 0x00000008);
            c.V1 = unchecked(c.V1 - 0x00000004);
            ram.WriteU16(c.S0 + 0x0000001C, (ushort)c.V1);
            c.V1 = ram.ReadU32(c.S0 + 0x00000000);
            c.V0 = unchecked(c.V0 - 0x00000004);
            ram.WriteU16(c.S0 + 0x0000001A, (ushort)c.V0);
            c.V0 = ram.ReadU32(c.S0 + 0x00000004);
            c.V1 = c.V1 + c.A1;
            ram.WriteU32(c.S0 + 0x00000000, c.V1);
            c.V1 = ram.ReadU16(c.S0 + 0x00000050);
            c.V0 = c.V0 + c.A0;
            ram.WriteU32(c.S0 + 0x00000004, c.V0);
            c.V0 = 0x00000008;
            // When +0x50 is 8 and +0x4C holds a pointer other than 0x800AD57C, byte +0x18 becomes
            // 0x10. If bit 0 of +0x30 is also clear and signed +0x52 equals A2, which holds the
            // step value 1 here, a factory is created from this entity with A1 0x40004 and A2 0.
            if (c.V1 == c.V0)
            {
                c.V1 = ram.ReadU32(c.S0 + 0x0000004C);
                c.V0 = 0x800B0000;
                c.V0 = unchecked(c.V0 - 0x00002A84);
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x00000010;
                }
                else
                {
                    c.V0 = 0x00000010;
                    ram.WriteU8(c.S0 + 0x00000018, (byte)c.V0);
                    c.V0 = c.A3 & 0x00000001;
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)(short)ram.ReadU16(c.S0 + 0x00000052);
                        c.A0 = c.S0;
                        if (c.V0 == c.A2)
                        {
                            c.A1 = 0x00040000;
                            c.A1 = c.A1 | 0x00000004;
                            c.A2 = 0x00000000;
                            c.RA = 0x8011F01C;
                            CreateEntFactoryFromEntity_dra(c, m);
                        }
                    }
                }
            }
            c.V1 = ram.ReadU16(c.S0 + 0x00000050);
            c.V0 = 0x00000010;
            // When +0x50 is 0x10, only the 0x800AD57C pointer sets byte +0x18 to 0x10, which is
            // the opposite pointer test from the block above.
            if (c.V1 == c.V0)
            {
                c.V1 = ram.ReadU32(c.S0 + 0x0000004C);
                c.V0 = 0x800B0000;
                c.V0 = unchecked(c.V0 - 0x00002A84);
                if (c.V1 != c.V0)
                {
                    c.V0 = 0x00000010;
                }
                else
                {
                    c.V0 = 0x00000010;
                    ram.WriteU8(c.S0 + 0x00000018, (byte)c.V0);
                }
            }
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 0x00000052);
            // A negative signed +0x52 destroys the entity, but only after this call's movement has
            // already been applied.
            if ((int)c.V0 < 0)
            {
                c.A0 = c.S0;
                c.RA = 0x8011F05C;
                DestroyEntity_dra(c, m);
            }
        }
    }
    // S0, S1 and RA are restored from the 0x20 frame on every path, including after DestroyEntity.
    c.RA = ram.ReadU32(c.SP + 0x00000018);
    c.S1 = ram.ReadU32(c.SP + 0x00000014);
    c.S0 = ram.ReadU32(c.SP + 0x00000010);
    c.SP = c.SP + 0x00000020;
}

/// <summary>
/// Two-step handler for the entity in A0, keeping S0 and RA in a 0x18-byte frame and keyed by
/// halfword +0x2C as in func_8011EDA8_dra.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void DRA_RicEntityHitByDark(CpuContext c, IMemory m)
{
    var ram = (PSMemory)m;
    c.SP = c.SP - 0x00000018;
    ram.WriteU32(c.SP + 0x00000010, c.S0);
    c.S0 = c.A0;
    ram.WriteU32(c.SP + 0x00000014, c.RA);
    c.V1 = ram.ReadU16(c.S0 + 0x0000002C);
    if (c.V1 == 0)
    {
        c.V0 = 0x08120000;
        ram.WriteU32(c.S0 + 0x00000034, c.V0);
        c.V0 = 0x00000079;
        ram.WriteU16(c.S0 + 0x0000005A, (ushort)c.V0);
        c.V0 = 0x0000000E;
        ram.WriteU16(c.S0 + 0x00000054, (ushort)c.V0);
        c.V1 = 0x80070000;
        c.V1 = ram.ReadU16(c.V1 + 0x000033FC);
        c.V0 = 0x0000819F;
        ram.WriteU16(c.S0 + 0x00000016, (ushort)c.V0);
        c.V0 = 0x80140000;
        // The word at 0x8013808C is a counter that outlives the call. Its parity sets byte +0x18
        // to 0x10 when even or 0x70 when odd, and it is incremented below, so the next setup sees
        // the other parity unless something else changes it. +0x24 gets the halfword at 0x800733FC
        // plus 2 in both branches.
        c.V0 = ram.ReadU32(c.V0 - 0x00007F74);
        c.V1 = unchecked(c.V1 + 0x00000002);
        c.V0 = c.V0 & 0x00000001;
        if (c.V0 == 0)
        {
            ram.WriteU16(c.S0 + 0x00000024, (ushort)c.V1);
            c.V0 = 0x00000010;
        }
        else
        {
            ram.WriteU16(c.S0 + 0x00000024, (ushort)c.V1);
            c.V0 = 0x00000070;
        }
        ram.WriteU8(c.S0 + 0x00000018, (byte)c.V0);
        c.V0 = 0x00000040;
        ram.WriteU16(c.S0 + 0x0000001C, (ushort)c.V0);
        ram.WriteU16(c.S0 + 0x0000001A, (ushort)c.V0);
        c.V0 = 0x80140000;
        c.V0 = ram.ReadU32(c.V0 - 0x00007F74);
        c.V1 = 0x800B0000;
        c.V1 = unchecked(c.V1 - 0x000023BC);
        ram.WriteU32(c.S0 + 0x0000004C, c.V1);
        c.V0 = unchecked(c.V0 + 0x00000001);
        c.At = 0x80140000;
        ram.WriteU32(c.At - 0x00007F74, c.V0);
        c.V0 = 0x000000FF;
        ram.WriteU8(c.S0 + 0x0000006C, (byte)c.V0);
        c.V0 = 0x00000033;
        ram.WriteU8(c.S0 + 0x00000019, (byte)c.V0);

        c.RA = 0x8011F134;
        SoTN_main.rand(c, m);
        c.V1 = 0xEA0EA0EB;
        // Multiplying by 0xEA0EA0EB, adding V0 back to HI and shifting by 5 divides rand by 35,
        // and the shifts build 35q (8q, 9q, 36q, 35q). +0x06 therefore moves by rand modulo 35
        // minus 15, between -15 and +19.
        long prod27 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)prod27;
        c.HI = (uint)(prod27 >> 32);
        c.A1 = ram.ReadU16(c.S0 + 0x00000006);
        c.V1 = unchecked((uint)((int)c.V0 >> 31));
        c.A1 = unchecked(c.A1 - 0x0000000F);
        c.A0 = c.HI;
        c.A0 = c.A0 + c.V0;
        c.A0 = unchecked((uint)((int)c.A0 >> 5));
        c.A0 = unchecked(c.A0 - c.V1);
        c.V1 = c.A0 << 3;
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 << 2;
        c.V1 = unchecked(c.V1 - c.A0);
        c.V0 = unchecked(c.V0 - c.V1);
        c.A1 = c.A1 + c.V0;
        ram.WriteU16(c.S0 + 0x00000006, (ushort)c.A1);

        c.RA = 0x8011F17C;
        SoTN_main.rand(c, m);
        c.V1 = 0x66666667;
        // The 0x66666667 multiply followed by a shift of 3 divides by 20, and the shifts build 20q
        // (4q, 5q, 20q). +0x02 therefore moves by rand modulo 20 minus 10; rand 47 gives quotient
        // 2, remainder 7 and an offset of -3.
        long prod36 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)prod36;
        c.HI = (uint)(prod36 >> 32);
        c.A1 = ram.ReadU16(c.S0 + 0x00000002);
        c.V1 = unchecked((uint)((int)c.V0 >> 31));
        c.A1 = unchecked(c.A1 - 0x0000000A);
        c.A0 = c.HI;
        c.A0 = unchecked((uint)((int)c.A0 >> 3));
        c.A0 = unchecked(c.A0 - c.V1);
        c.V1 = c.A0 << 2;
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 << 2;
        c.V0 = unchecked(c.V0 - c.V1);
        c.A1 = c.A1 + c.V0;
        ram.WriteU16(c.S0 + 0x00000002, (ushort)c.A1);

        c.RA = 0x8011F1BC;
        SoTN_main.rand(c, m);
        // +0x0C becomes -0x6000 minus (rand & 0x3FFF), a value from -0x6000 down to -0x9FFF. Step
        // 1 adds it to +0x04 on each call.
        c.V0 = c.V0 & 0x00003FFF;
        c.V1 = 0xFFFFA000;
        c.A0 = ram.ReadU16(c.S0 + 0x0000002C);
        c.V1 = unchecked(c.V1 - c.V0);
        ram.WriteU32(c.S0 + 0x0000000C, c.V1);
        c.A0 = unchecked(c.A0 + 0x00000001);
        ram.WriteU16(c.S0 + 0x0000002C, (ushort)c.A0);
    }
    else
    {
        c.V0 = 0x00000001;
        if (c.V1 == c.V0)
        {
            c.V0 = ram.ReadU8(c.S0 + 0x0000006C);
            // Byte +0x6C starts at 0xFF and drops by 8 only while it is 17 or more, since adding
            // 0xF8 wraps within the byte. It runs 255, 247, ... 23, 15 and then stays at 15.
            c.V0 = (uint)(c.V0 < 17 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = ram.ReadU8(c.S0 + 0x0000006C);
                c.V0 = c.V0 + 0x000000F8;
                ram.WriteU8(c.S0 + 0x0000006C, (byte)c.V0);
            }
            // On each call +0x04 advances by +0x0C and +0x1A/+0x1C grow by 8, and a negative
            // signed +0x52 then destroys the entity.
            c.V0 = ram.ReadU32(c.S0 + 0x00000004);
            c.A0 = ram.ReadU32(c.S0 + 0x0000000C);
            c.V1 = ram.ReadU16(c.S0 + 0x0000001A);
            c.V0 = c.V0 + c.A0;
            ram.WriteU32(c.S0 + 0x00000004, c.V0);
            c.V0 = ram.ReadU16(c.S0 + 0x0000001C);
            c.V1 = c.V1 + 0x00000008;
            ram.WriteU16(c.S0 + 0x0000001A, (ushort)c.V1);
            c.V1 = (uint)(short)ram.ReadU16(c.S0 + 0x00000052);
            c.V0 = c.V0 + 0x00000008;
            ram.WriteU16(c.S0 + 0x0000001C, (ushort)c.V0);
            if ((int)c.V1 < 0)
            {
                c.A0 = c.S0;
                c.RA = 0x8011F238;
                DestroyEntity_dra(c, m);
            }
        }
    }
    c.RA = ram.ReadU32(c.SP + 0x00000014);
    c.S0 = ram.ReadU32(c.SP + 0x00000010);
    c.SP = c.SP + 0x00000018;
}
}
