/*
 * Per-frame behaviour routines for entity records held in PSMemory, run against the values in a
 * CpuContext: each method takes a record address in A0, reads and writes its fields at fixed byte
 * offsets, and calls other routines either directly through SoTN_main or by address through
 * Dispatcher.Call after setting RA to the resume address. Methods that keep values across calls
 * first lower SP and store S-values and RA there, reloading them before they return. The longer
 * routines are step machines: the halfword at +44 indexes a jump table read from memory, steps
 * advance +44 when their countdowns end, and finished records are handed to the routine at
 * 0x8017ACC0. A global selector word at 0x80180000 - 0x53FC switches slot offsets, palette slots
 * and constants between two sets throughout. Several routines share the 52-byte records at
 * 0x80086FEC + index * 52, each linked to the next by its first word.
 */
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
namespace Recompiled;

public static class SoTN_w0_010
{

//; void DestroyEntity_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void DestroyEntity_w0_010(CpuContext c, IMemory m)
{
    // Takes the record address in A0. When bit 0x800000 of the word at +52 is set, it first passes
    // the word at +100 to the routine whose address is stored at 0x80040000 - 0x384C. It then
    // clears the record by writing 47 zero words, so bytes +0 through +187 end up zero whatever
    // they held before.
    PSMemory rdram = (PSMemory)m;
    // Reserves 24 bytes below SP; S0 and RA are stored at SP+16 and SP+20 so the Dispatcher.Call
    // below can change them, and both are reloaded before SP is raised again at the end.
    c.SP -= 24;
    rdram.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    rdram.WriteU32(c.SP + 20, c.RA);
    // Only this one bit of the +52 word is tested; when it is clear the extra call is skipped and
    // clearing starts at once.
    c.V0 = rdram.ReadU32(c.S0 + 52);
    c.V1 = 0x800000;
    c.V0 &= c.V1;
    if (c.V0 != 0)
    {
        c.V0 = 0x80040000;
        c.V0 = rdram.ReadU32(c.V0 - 0x384C);
        // The value held at +100 is passed in A0, and RA is set to the address the called routine
        // resumes at, the same pattern every call in this class follows.
        c.A0 = rdram.ReadU32(c.S0 + 100);
        c.RA = 0x8017ACF8;
        Dispatcher.Call(c, m, c.V0);
    }
    // A0 becomes the write cursor and V1 counts writes against the limit 0x2F in A1: V1 goes 1, 2,
    // … and the loop breaks when V1 reaches 47, right after the 47th word is written, so 47 * 4 =
    // 188 bytes are cleared.
    c.A0 = c.S0;
    c.A1 = 0x2F;
    c.V1 = 0;
    do
    {
        // Interrupts.Poll runs on every pass so pending interrupt work can proceed during the
        // loop; every loop in this class does the same.
        Interrupts.Poll(c, m);
        rdram.WriteU32(c.A0 + 0, 0);
        c.V1 += 1;
        // The compare is signed; with V1 counting up from 0 and A1 at 47 it behaves like an
        // unsigned one.
        c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
        if (c.V0 == 0)
        {
            break;
        }
        c.A0 += 4;
    } while (true);
    // This last step moves A0 one word past the last cleared word; nothing later in the method
    // reads it.
    c.A0 += 4;
    c.RA = rdram.ReadU32(c.SP + 20);
    c.S0 = rdram.ReadU32(c.SP + 16);
    c.SP += 24;
}

//; void LoadWeaponPalette_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void LoadWeaponPalette_w0_010(CpuContext c, IMemory m)
{
    // Copies a 0x180-halfword block, chosen by A0 from a table of source addresses, into one of
    // two 768-byte slots of a buffer at 0x80070000 - 0x1234, then passes that buffer and a
    // four-halfword block built on the stack to SoTN_main.LoadImage. If the table entry is zero
    // nothing is copied and LoadImage is not called.
    PSMemory rdram = (PSMemory)m;
    c.SP -= 32;
    // V1 receives the selector word at 0x80180000 - 0x53FC, which decides the destination slot
    // below.
    c.V1 = 0x80180000;
    c.V1 = rdram.ReadU32(c.V1 - 0x53FC);
    // A0 is scaled by 4 to index a table of 32-bit source addresses at 0x80180000 - 0x5404; for
    // example A0 = 3 reads the word at 0x80180000 - 0x5404 + 12.
    c.A0 = c.A0 << 2;
    rdram.WriteU32(c.SP + 24, c.RA);
    c.At = 0x80180000;
    c.At = c.At + c.A0;
    c.A1 = rdram.ReadU32(c.At - 0x5404);
    // The slot offset is selector * 768: V1 << 1 plus V1 gives 3 * selector and << 8 multiplies by
    // 256, so selector 0 gives offset 0 and selector 1 gives 0x300.
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 8;
    c.V1 = 0x80070000;
    c.V1 = c.V1 - 0x1234;
    // A zero source address means there is no block for this index; the slot address is still
    // formed but nothing is written and the method returns.
    if (c.A1 == 0)
    {
        c.V1 = c.V0 + c.V1;
    }
    else
    {
        c.V1 = c.V0 + c.V1;
        c.A0 = 0;
        // A0 now counts halfwords: one 16-bit value is copied per pass and the loop stops after
        // the 0x180th, so 768 bytes land in the chosen slot.
        do
        {
            Interrupts.Poll(c, m);
            // A1 and V1 each advance by 2 per pass, so source and slot are walked in step with
            // each other.
            c.V0 = rdram.ReadU16(c.A1 + 0);
            c.A1 += 2;
            c.A0 += 1;
            rdram.WriteU16(c.V1 + 0, (ushort)(c.V0));
            c.V0 = (uint)((int)c.A0 < 0x00000180 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.V1 += 2;
        } while (true);
        c.V1 += 2;
        // The block at SP+16 holds the halfwords 0, 0xF1, 0x100 and 3 in that order, and its
        // address is passed in A0.
        c.V0 = 0x00000100;
        rdram.WriteU16(c.SP + 20, (ushort)(c.V0));
        c.V0 = 0x00000003;
        rdram.WriteU16(c.SP + 22, (ushort)(c.V0));
        c.V0 = 0x000000F1;
        c.A0 = c.SP + 16;
        // A1 is the start of the whole buffer rather than the slot just written, so the address
        // passed is the same for either selector.
        c.A1 = 0x80070000;
        c.A1 = c.A1 - 0x1234;
        rdram.WriteU16(c.SP + 16, 0x0000);
        rdram.WriteU16(c.SP + 18, (ushort)(c.V0));
        c.RA = 0x8017ADB4;
        SoTN_main.LoadImage(c, m);
    }
    // RA is reloaded from SP+24 and the 32-byte area released on both paths.
    c.RA = rdram.ReadU32(c.SP + 24);
    c.SP += 32;
    return;
}

//; void SetSpriteBank1_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SetSpriteBank1_w0_010(CpuContext c, IMemory m)
{
    // Stores A0 into a word of the record whose address is held at 0x80040000 - 0x3878: at +64
    // when the selector word at 0x80180000 - 0x53FC is zero, at +72 otherwise.
    PSMemory rdram = (PSMemory)m;
    c.V1 = 0x80040000;
    // V1 is the base address read from memory; A0 itself is stored there, not a value loaded from
    // it.
    c.V1 = rdram.ReadU32(c.V1 - 0x3878);
    c.V0 = 0x80180000;
    c.V0 = rdram.ReadU32(c.V0 - 0x53FC);
    // Any nonzero selector, not only 1, takes the +72 slot (64 + 8).
    if (c.V0 == 0)
    {
        c.V1 = c.V1 + 64;
    }
    else
    {
        c.V1 = c.V1 + 64;
        c.V1 = c.V1 + 8;
    }
    rdram.WriteU32(c.V1 + 0, c.A0);
    return;
}

//; void SetSpriteBank2_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SetSpriteBank2_w0_010(CpuContext c, IMemory m)
{
    // Same pattern as SetSpriteBank1_w0_010 one word further on: selector zero writes A0 to +68,
    // any other selector writes +76 (68 + 8), so each selector has its own pair of slots.
    PSMemory rdram = (PSMemory)m;
    c.V1 = 0x80040000;
    c.V1 = rdram.ReadU32(c.V1 - 0x3878);
    c.V0 = 0x80180000;
    c.V0 = rdram.ReadU32(c.V0 - 0x53FC);
    if (c.V0 == 0)
    {
        c.V1 = c.V1 + 68;
    }
    else
    {
        c.V1 = c.V1 + 68;
        c.V1 = c.V1 + 8;
    }
    rdram.WriteU32(c.V1 + 0, c.A0);
    return;
}

//; void SetWeaponAnimation_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SetWeaponAnimation_w0_010(CpuContext c, IMemory m)
{
    // Writes the low byte of A0 to +172 of the record whose address is held at 0x80070000 - 0x3C48
    // and zeroes its halfwords at +80 and +82. The step machines below treat a negative +82 as
    // their signal to advance or end, so clearing it restarts that wait.
    PSMemory rdram = (PSMemory)m;
    c.V0 = 0x80070000;
    c.V0 = rdram.ReadU32(c.V0 - 0x3C48);
    // Only the low 8 bits of A0 are kept, so 0x10A stores 0x0A.
    rdram.WriteU8(c.V0 + 172, (byte)(c.A0));
    c.V0 = 0x80070000;
    c.V0 = rdram.ReadU32(c.V0 - 0x3C48);
    rdram.WriteU16(c.V0 + 82, 0x0000);
    rdram.WriteU16(c.V0 + 80, 0x0000);
    return;
}

//; void DecelerateX_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void DecelerateX_w0_010(CpuContext c, IMemory m)
{
    // Moves the signed word at +8 of the record addressed by 0x80070000 - 0x3C48 toward zero by
    // A0, stopping at zero instead of crossing it. With A0 = 0x1000, -0x3000 becomes -0x2000,
    // 0x2800 becomes 0x1800, and 0x800 would become -0x800 so 0 is stored instead.
    PSMemory rdram = (PSMemory)m;
    c.V1 = 0x80070000;
    c.V1 = rdram.ReadU32(c.V1 - 0x3C48);
    c.V0 = rdram.ReadU32(c.V1 + 8);
    if ((int)c.V0 < 0)
    {
        // For a negative value the step is added; a sum above zero means it passed zero.
        c.V0 = c.A0 + c.V0;
        if ((int)c.V0 <= 0)
        {
            rdram.WriteU32(c.V1 + 8, c.V0);
        }
        else
        {
            // The crossed value is stored and then replaced by 0, so the field ends at zero.
            rdram.WriteU32(c.V1 + 8, c.V0);
            rdram.WriteU32(c.V1 + 8, 0);
        }
    }
    else
    {
        // Zero and positive values take this path; a value of exactly zero gives 0 - A0, negative
        // for positive A0, so zero is stored again.
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0)
        {
            rdram.WriteU32(c.V1 + 8, c.V0);
        }
        else
        {
            rdram.WriteU32(c.V1 + 8, c.V0);
            rdram.WriteU32(c.V1 + 8, 0);
        }
    }
    return;
}

//; void DecelerateY_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void DecelerateY_w0_010(CpuContext c, IMemory m)
{
    // Same clamp-toward-zero step as DecelerateX_w0_010 applied to the word at +12 of the same
    // record; for example with A0 = 0x2800, -0x1000 would become 0x1800, so 0 is stored.
    PSMemory rdram = (PSMemory)m;
    c.V1 = 0x80070000;
    c.V1 = rdram.ReadU32(c.V1 - 0x3C48);
    c.V0 = rdram.ReadU32(c.V1 + 12);
    if ((int)c.V0 < 0)
    {
        // Negative values gain A0 and are pinned at 0 if the sum turns positive; zero or positive
        // values lose A0 and are pinned at 0 if the result turns negative.
        c.V0 = c.A0 + c.V0;
        if ((int)c.V0 <= 0)
        {
            rdram.WriteU32(c.V1 + 12, c.V0);
        }
        else
        {
            rdram.WriteU32(c.V1 + 12, c.V0);
            rdram.WriteU32(c.V1 + 12, 0);
        }
    }
    else
    {
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0)
        {
            rdram.WriteU32(c.V1 + 12, c.V0);
        }
        else
        {
            rdram.WriteU32(c.V1 + 12, c.V0);
            rdram.WriteU32(c.V1 + 12, 0);
        }
    }
    return;
}

//; void SetSpeedX_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SetSpeedX_w0_010(CpuContext c, IMemory m)
{
    // Stores A0 in the word at +8 of the record addressed by 0x80070000 - 0x3C48, negated when the
    // halfword at +20 equals 1. For example A0 = 0x20000 with +20 = 1 stores 0xFFFE0000.
    PSMemory rdram = (PSMemory)m;
    c.A1 = 0x80070000;
    c.A1 = rdram.ReadU32(c.A1 - 0x3C48);
    // +20 is read as an unsigned halfword, so only the exact value 1 flips the sign; 0, 2 or
    // 0xFFFF keep it.
    c.V1 = rdram.ReadU16(c.A1 + 20);
    c.V0 = 1;
    if (c.V1 == c.V0)
    {
        c.A0 = 0x00000000 - c.A0;
    }
    rdram.WriteU32(c.A1 + 8, c.A0);
    return;
}

//; void DestroyEntityWeapon_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void DestroyEntityWeapon_w0_010(CpuContext c, IMemory m)
{
    // Acts on the argument in A0: 0 passes the record at 0x80073F98 to the routine at 0x8017ACC0
    // unconditionally; 1 does so only when the halfword flag at 0x80072F68 is nonzero and then
    // clears the flag; any other value only builds and drops the 24-byte stack frame.
    PSMemory rdram = (PSMemory)m;
    c.SP -= 24;
    rdram.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    if (c.S0 != 0)
    {
        rdram.WriteU32(c.SP + 20, c.RA);
    }
    else
    {
        rdram.WriteU32(c.SP + 20, c.RA);
        c.A0 = 0x80070000;
        c.A0 = c.A0 + 0x3F98;
        c.RA = 0x8017AF18;
        Dispatcher.Call(c, m, 0x8017ACC0);
    }
    // The flag at 0x80072F68 is set to 1 by the 0x8017B36C block of EntityWeaponAttack_w0_010 and
    // cleared by its 0x8017B4A0 and 0x8017B4C0 blocks.
    c.V0 = 1;
    if (c.S0 == c.V0)
    {
        c.S0 = 0x80070000;
        c.S0 = c.S0 + 0x2F68;
        c.V0 = rdram.ReadU16(c.S0 + 0);
        if (c.V0 != 0)
        {
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 0x3F98;
            c.RA = 0x8017AF4C;
            Dispatcher.Call(c, m, 0x8017ACC0);
            // Clearing after the call means a second call with 1 does not pass the record again
            // until the flag is raised anew.
            rdram.WriteU16(c.S0 + 0, 0x0000);
        }
    }
    c.RA = rdram.ReadU32(c.SP + 20);
    c.S0 = rdram.ReadU32(c.SP + 16);
    c.SP += 24;
    return;
}

//; void SetWeaponProperties_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SetWeaponProperties_w0_010(CpuContext c, IMemory m)
{
    // Fills a stack buffer through the routine whose address is at 0x80040000 - 0x3830, passing
    // the selector word, the buffer address SP+16 and the signed halfword at +174 of the record in
    // A0, then copies chosen fields into the record according to the mode in A1.
    PSMemory rdram = (PSMemory)m;
    c.SP -= 88;
    // S0 keeps the record and S1 the mode across the call, so both are saved first in the 88-byte
    // frame; the bytes from SP+16 up to the saved S0 at SP+72 serve as the call's output area.
    rdram.WriteU32(c.SP + 72, c.S0);
    c.S0 = c.A0;
    c.A0 = 0x80180000;
    c.A0 = rdram.ReadU32(c.A0 - 0x53FC);
    c.V0 = 0x80040000;
    c.V0 = rdram.ReadU32(c.V0 - 0x3830);
    rdram.WriteU32(c.SP + 76, c.S1);
    c.S1 = c.A1;
    rdram.WriteU32(c.SP + 80, c.RA);
    // The +174 halfword is sign-extended before the call, so 0xFFFF arrives as -1.
    c.A2 = (uint)(short)rdram.ReadU16(c.S0 + 174);
    c.A1 = c.SP + 16;
    c.RA = 0x8017AF98;
    Dispatcher.Call(c, m, c.V0);
    // The mode is compared signed: negatives copy nothing, 0 and 1 copy the full set, 2 copies one
    // field, and 3 or more copy nothing.
    if ((int)c.S1 < 0)
    {
        c.V0 = (uint)((int)c.S1 < 0x00000002 ? 1 : 0);
    }
    else
    {
        c.V0 = (uint)((int)c.S1 < 0x00000002 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 2;
            // Buffer offsets 8, 12, 40, 26 (a byte), 38, 42 and 48 from SP+16 go to record offsets
            // +64, +66, +60, +73, +88, +106 and +50 respectively.
            c.V0 = rdram.ReadU16(c.SP + 24);
            rdram.WriteU16(c.S0 + 64, (ushort)(c.V0));
            c.V0 = rdram.ReadU16(c.SP + 28);
            rdram.WriteU16(c.S0 + 66, (ushort)(c.V0));
            c.V0 = rdram.ReadU16(c.SP + 56);
            rdram.WriteU16(c.S0 + 60, (ushort)(c.V0));
            c.V0 = rdram.ReadU8(c.SP + 42);
            rdram.WriteU8(c.S0 + 73, (byte)(c.V0));
            c.V0 = rdram.ReadU16(c.SP + 54);
            rdram.WriteU16(c.S0 + 88, (ushort)(c.V0));
            c.V0 = rdram.ReadU16(c.SP + 58);
            rdram.WriteU16(c.S0 + 106, (ushort)(c.V0));
            c.V0 = rdram.ReadU16(c.SP + 64);
            rdram.WriteU16(c.S0 + 50, (ushort)(c.V0));
            // After the full copy the record itself is passed in A0 to the routine stored at
            // 0x80040000 - 0x37FC.
            c.V0 = 0x80040000;
            c.V0 = rdram.ReadU32(c.V0 - 0x37FC);
            c.A0 = c.S0;
            c.RA = 0x8017B020;
            Dispatcher.Call(c, m, c.V0);
        }
        else
        {
            c.V0 = 2;
            // Mode 2 refreshes only +64 from buffer offset 8.
            if (c.S1 == c.V0)
            {
                c.V0 = rdram.ReadU16(c.SP + 24);
                rdram.WriteU16(c.S0 + 64, (ushort)(c.V0));
            }
        }
    }
    // Whatever the mode, if +60 holds 4 at this point +64 is forced to 255, overriding a copied
    // value; with mode 2 or a negative mode +60 keeps its earlier contents, so the override
    // depends on what the record already held.
    c.V1 = rdram.ReadU16(c.S0 + 60);
    c.V0 = 4;
    if (c.V1 != c.V0)
    {
        c.V0 = 255;
    }
    else
    {
        c.V0 = 255;
        rdram.WriteU16(c.S0 + 64, (ushort)(c.V0));
    }
    c.RA = rdram.ReadU32(c.SP + 80);
    c.S1 = rdram.ReadU32(c.SP + 76);
    c.S0 = rdram.ReadU32(c.SP + 72);
    c.SP += 88;
    return;
}

//; void DebugShowWaitInfo_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void DebugShowWaitInfo_w0_010(CpuContext c, IMemory m)
{
    // Draws one frame: the pointer word at 0x80070000 - 0x3C84 is replaced by the word it points
    // to, FntPrint is called with the caller's A0, a second line is printed on some calls, then
    // DrawSync, VSync, PutDrawEnv, PutDispEnv and FntFlush run in that order.
    PSMemory rdram = (PSMemory)m;
    c.V0 = 0x80070000;
    c.V0 = rdram.ReadU32(c.V0 - 0x3C84);
    c.SP -= 24;
    rdram.WriteU32(c.SP + 16, c.RA);
    // Loading the first word of the current record and storing it back into the global moves the
    // pointer along a chain linked through each record's first word, so each call works on the
    // next record.
    c.V0 = rdram.ReadU32(c.V0 + 0);
    c.At = 0x80070000;
    rdram.WriteU32(c.At - 0x3C84, c.V0);
    c.RA = 0x8017B084;
    SoTN_main.FntPrint(c, m);
    c.V0 = 0x80180000;
    // The counter at 0x80180000 - 0x33E4 rises by one per call and the test uses its value before
    // the increment: counts 4 to 7, 12 to 15 and so on print the text at 0x80180000 - 0x53F8, so
    // it shows on four calls out of every eight.
    c.V0 = rdram.ReadU32(c.V0 - 0x33E4);
    c.V1 = c.V0 + 1;
    c.V0 = c.V0 & 0x04;
    c.At = 0x80180000;
    rdram.WriteU32(c.At - 0x33E4, c.V1);
    if (c.V0 != 0)
    {
        c.A0 = 0x80180000;
        c.A0 = c.A0 - 0x53F8;
        c.RA = 0x8017B0B8;
        SoTN_main.FntPrint(c, m);
    }
    // DrawSync and VSync both get 0 in A0 and run before the newly selected record's parts at +4
    // and +96 are handed to PutDrawEnv and PutDispEnv.
    c.A0 = 0;
    c.RA = 0x8017B0C0;
    SoTN_main.DrawSync(c, m);
    c.A0 = 0;
    c.RA = 0x8017B0C8;
    SoTN_main.VSync(c, m);
    // The pointer is read again from memory after the calls; it is the value advanced at the start
    // of this call.
    c.A0 = 0x80070000;
    c.A0 = rdram.ReadU32(c.A0 - 0x3C84);
    c.A0 = c.A0 + 4;
    c.RA = 0x8017B0D8;
    SoTN_main.PutDrawEnv(c, m);
    c.A0 = 0x80070000;
    c.A0 = rdram.ReadU32(c.A0 - 0x3C84);
    c.A0 = c.A0 + 96;
    c.RA = 0x8017B0E8;
    SoTN_main.PutDispEnv(c, m);
    // FntFlush receives 0xFFFFFFFF (-1) after both environments are set, so the text queued by the
    // FntPrint calls is handled last.
    c.A0 = 0xFFFFFFFF;
    c.RA = 0x8017B0F0;
    SoTN_main.FntFlush(c, m);
    c.RA = rdram.ReadU32(c.SP + 16);
    c.SP += 24;
    return;
}

//; void DebugInputWait_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void DebugInputWait_w0_010(CpuContext c, IMemory m)
{
    // Keeps calling the routine at 0x8017B060 with the caller's A0, kept in S0, while
    // SoTN_main.PadRead(0) leaves a nonzero value in V0, then keeps calling it while PadRead
    // leaves zero. It returns on the first nonzero reading after a zero one, so a nonzero value on
    // entry must drop to zero before the method can finish.
    PSMemory rdram = (PSMemory)m;
    c.SP -= 24;
    rdram.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    rdram.WriteU32(c.SP + 20, c.RA);
    do
    {
        Interrupts.Poll(c, m);
        c.A0 = 0;
        c.RA = 0x8017B118;
        SoTN_main.PadRead(c, m);
        if (c.V0 == 0)
        {
            break;
        }
        // A0 was set to 0 for PadRead, so the saved argument is put back before each call to the
        // drawing routine.
        c.A0 = c.S0;
        c.RA = 0x8017B128;
        Dispatcher.Call(c, m, 0x8017B060);
    } while (true);
    do
    {
        Interrupts.Poll(c, m);
        c.A0 = 0;
        c.RA = 0x8017B138;
        SoTN_main.PadRead(c, m);
        if (c.V0 != 0)
        {
            break;
        }
        c.A0 = c.S0;
        c.RA = 0x8017B148;
        Dispatcher.Call(c, m, 0x8017B060);
    } while (true);
    c.RA = rdram.ReadU32(c.SP + 20);
    c.S0 = rdram.ReadU32(c.SP + 16);
    c.SP += 24;
}

//; void EntityWeaponAttack_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityWeaponAttack_w0_010(CpuContext c, IMemory m)
{
    // Per-frame step machine for the record in A0, kept in S0. It first forces or redirects the
    // step in +44 from bits of global words, keeps the record on the position stored at 0x800733D8
    // outside step 4, makes one-time calls in steps 1 and 2, runs the block picked by +44 from the
    // jump table at 0x80180000 - 0x53F0, and finally copies display values from 0x800733F1,
    // 0x800733F4 and 0x800733FA.
    PSMemory rdram = (PSMemory)m;
    c.SP -= 32;
    rdram.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    rdram.WriteU32(c.SP + 20, c.S1);
    // S1 and S2 start at 0 on every call; they only feed the frame numbers stored at +172.
    c.S1 = 0;
    rdram.WriteU32(c.SP + 24, c.S2);
    c.S2 = 0;
    c.V0 = 0x80180000;
    // Selector zero tests bit 0x80 of the word at 0x80072EE8; any other selector tests bit 0x20.
    c.V0 = rdram.ReadU32(c.V0 - 0x53FC);
    c.V1 = 0x00000080;
    if (c.V0 == 0)
    {
        rdram.WriteU32(c.SP + 28, c.RA);
    }
    else
    {
        rdram.WriteU32(c.SP + 28, c.RA);
        c.V1 = 0x00000020;
    }
    c.V0 = 0x80070000;
    c.V0 = rdram.ReadU32(c.V0 + 0x2EE8);
    c.V0 = c.V1 & c.V0;
    // When the tested bit is clear and the step is below 3, +80 and +82 are zeroed and +44 jumps
    // to 3; steps 3 and up are left alone. A0 holds 4, the step compared against below.
    if (c.V0 != 0)
    {
        c.A0 = 4;
    }
    else
    {
        c.A0 = 4;
        c.V0 = rdram.ReadU16(c.S0 + 44);
        c.V0 = (uint)(c.V0 < 0x3 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 3;
        }
        else
        {
            c.V0 = 3;
            rdram.WriteU16(c.S0 + 82, 0x0000);
            rdram.WriteU16(c.S0 + 80, 0x0000);
            rdram.WriteU16(c.S0 + 44, (ushort)(c.V0));
        }
    }
    // Outside step 4 the words at 0x800733D8 and 0x800733DC are copied to +0 and +4 and the
    // halfword at 0x800733EC to +20, so the record tracks that source on every call.
    c.V0 = rdram.ReadU16(c.S0 + 44);
    if (c.V0 == c.A0)
    {
        c.V1 = 0x00010000;
    }
    else
    {
        c.V1 = 0x00010000;
        c.V0 = 0x80070000;
        c.V0 = rdram.ReadU32(c.V0 + 0x33D8);
        rdram.WriteU32(c.S0 + 0, c.V0);
        c.V0 = 0x80070000;
        c.V0 = rdram.ReadU32(c.V0 + 0x33DC);
        rdram.WriteU32(c.S0 + 4, c.V0);
        c.V0 = 0x80070000;
        c.V0 = rdram.ReadU16(c.V0 + 0x33EC);
        rdram.WriteU16(c.S0 + 20, (ushort)(c.V0));
    }
    c.V0 = 0x80070000;
    // Bit 0x10000 of the word at 0x80072F2C moves a record not already in step 4 into step 4 and
    // sets it moving: +36 becomes the halfword at 0x800733FC plus 2, +8 the word at 0x800733E0
    // (doubled when bit 0 of the word at 0x80072F20 is clear), +12 a negative start value, +124 a
    // countdown of 0x80, +52 0x08000000 and +86 0x3E.
    c.V0 = rdram.ReadU32(c.V0 + 0x2F2C);
    c.V0 = c.V0 & c.V1;
    if (c.V0 != 0)
    {
        c.V0 = rdram.ReadU16(c.S0 + 44);
        if (c.V0 == c.A0)
        {
            c.V1 = 4;
        }
        else
        {
            c.V1 = 4;
            c.V0 = 0x80070000;
            c.V0 = rdram.ReadU16(c.V0 + 0x33FC);
            rdram.WriteU16(c.S0 + 44, (ushort)(c.V1));
            c.V0 = c.V0 + 2;
            rdram.WriteU16(c.S0 + 36, (ushort)(c.V0));
            c.V0 = 0x80070000;
            c.V0 = rdram.ReadU32(c.V0 + 0x2F20);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = 0x80070000;
                c.V0 = rdram.ReadU32(c.V0 + 0x33E0);
                rdram.WriteU32(c.S0 + 8, c.V0);
            }
            else
            {
                c.V0 = 0x80070000;
                c.V0 = rdram.ReadU32(c.V0 + 0x33E0);
                c.V0 = c.V0 << 1;
                rdram.WriteU32(c.S0 + 8, c.V0);
            }
            // 0xFFFC0000 | 0x8000 = 0xFFFC8000, which read as signed is -0x38000.
            c.V0 = 0xFFFC0000;
            c.V0 = c.V0 | 0x8000;
            rdram.WriteU32(c.S0 + 12, c.V0);
            c.V0 = 0x80;
            rdram.WriteU16(c.S0 + 124, (ushort)(c.V0));
            c.V0 = 0x08000000;
            rdram.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 0x0000003E;
            rdram.WriteU16(c.S0 + 86, (ushort)(c.V0));
        }
    }
    // S2 becomes 1 only when the halfword at 0x80073404 is 2 and the one at 0x80073406 is not; it
    // is added to the frame numbers written to +172 below, so 10 becomes 11.
    c.V1 = 0x80070000;
    c.V1 = rdram.ReadU16(c.V1 + 0x3404);
    c.V0 = 2;
    if (c.V1 == c.V0)
    {
        c.V0 = 0x80070000;
        c.V0 = rdram.ReadU16(c.V0 + 0x3406);
        if (c.V0 != c.V1)
        {
            c.S2 = c.S2 + 1;
        }
    }
    // Subtracting 1 and comparing unsigned below 2 selects steps 1 and 2 only: step 0 wraps to
    // 0xFFFFFFFF and fails.
    c.V0 = rdram.ReadU16(c.S0 + 44);
    c.V0 = c.V0 - 1;
    c.V0 = (uint)(c.V0 < 0x00000002 ? 1 : 0);
    if (c.V0 != 0)
    {
        // The byte at +72 works as a one-shot flag: when set, the routine at 0x80040000 - 0x380C
        // gets the record, A1 = ((selector + 1) << 12) | 0x38 (0x1038 for selector 0, 0x2038 for
        // 1) and A2 = 0, the routine at 0x80040000 - 0x37E0 gets 0 and 0x60, and the flag is
        // cleared so this runs once.
        c.V0 = rdram.ReadU8(c.S0 + 72);
        if (c.V0 == 0)
        {
            c.A0 = c.S0;
        }
        else
        {
            c.A0 = c.S0;
            c.A2 = 0;
            c.A1 = 0x80180000;
            c.A1 = rdram.ReadU32(c.A1 - 0x53FC);
            c.V0 = 0x80040000;
            c.V0 = rdram.ReadU32(c.V0 - 0x380C);
            c.A1 = c.A1 + 1;
            c.A1 = c.A1 << 12;
            c.A1 = c.A1 | 0x38;
            c.RA = 0x8017B324;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0;
            c.V0 = 0x80040000;
            c.V0 = rdram.ReadU32(c.V0 - 0x37E0);
            c.A1 = 0x00000060;
            c.RA = 0x8017B33C;
            Dispatcher.Call(c, m, c.V0);
            rdram.WriteU8(c.S0 + 72, 0x00);
        }
    }
    c.V1 = rdram.ReadU16(c.S0 + 44);
    // Steps 0 to 4 index the jump table (step * 4 bytes); step 5 and above skip every block and go
    // to the shared tail with V1 still holding the step.
    c.V0 = (uint)(c.V1 < 0x5 ? 1 : 0);
    if (c.V0 == 0)
    {
        c.V0 = c.V1 << 2;
    }
    else
    {
        c.V0 = c.V1 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = rdram.ReadU32(c.At - 0x53F0);
        // The table entry is matched against the five block addresses below; any other address is
        // called through Dispatcher.Call and the method returns right after that call.
        uint jumpTarget = c.V0;
        if(jumpTarget <= 0x8017B400) {
            if(jumpTarget == 0x8017B36C) {
                goto label_0;
            }
            if(jumpTarget == 0x8017B400) {
                goto label_2;
            }
        } else {
            if(jumpTarget == 0x8017B424) {
                goto label_3;
            }
            if(jumpTarget == 0x8017B4A0) {
                goto label_14;
            }
            if(jumpTarget == 0x8017B4C0) {
                goto label_15;
            }
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        // Block at 0x8017B36C: stores the address 0x80180000 - 0x5FC0 through
        // SetSpriteBank1_w0_010, sets +84, +22 and +90 to one of two constant sets by selector,
        // sets +52 to 0x60000 and +36 to the halfword at 0x800733FC minus 2, raises the flag at
        // 0x80072F68, advances +44 and falls straight into the next block in the same call.
        label_0:
        c.A0 = 0x80180000;
        c.A0 = c.A0 - 0x5FC0;
        c.RA = 0x8017B37C;
        SetSpriteBank1_w0_010(c, m);
        c.V0 = 0x80180000;
        c.V0 = rdram.ReadU32(c.V0 - 0x53FC);
        if (c.V0 == 0)
        {
            c.V0 = 0xFFFF8010;
            rdram.WriteU16(c.S0 + 84, (ushort)(c.V0));
            c.V0 = 0x110;
            rdram.WriteU16(c.S0 + 22, (ushort)(c.V0));
            c.V0 = 100;
        }
        else
        {
            c.V0 = 0xFFFF8012;
            rdram.WriteU16(c.S0 + 84, (ushort)(c.V0));
            c.V0 = 0x128;
            rdram.WriteU16(c.S0 + 22, (ushort)(c.V0));
            c.V0 = 0x66;
        }
        rdram.WriteU16(c.S0 + 90, (ushort)(c.V0));
        // A0 must hold the record when SetWeaponProperties_w0_010 is called, since that routine
        // takes its target from A0, with mode 0 in A1 for the full copy.
        c.A0 = c.S0;
        c.V0 = 0x60000;
        rdram.WriteU32(c.S0 + 52, c.V0);
        c.V0 = 0x80070000;
        c.V0 = rdram.ReadU16(c.V0 + 0x33FC);
        c.V0 = c.V0 - 2;
        rdram.WriteU16(c.S0 + 36, (ushort)(c.V0));
        c.V0 = 1;
        c.At = 0x80070000;
        rdram.WriteU16(c.At + 0x2F68, (ushort)(c.V0));
        c.A1 = 0;
        c.RA = 0x8017B3F0;
        SetWeaponProperties_w0_010(c, m);
        c.V0 = rdram.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        rdram.WriteU16(c.S0 + 44, (ushort)(c.V0));
        // Block at 0x8017B400: writes frame 10 + S2 to byte +172 on each call and advances +44
        // once the signed halfword at +82 goes negative.
        label_2:
        c.V1 = (uint)(short)rdram.ReadU16(c.S0 + 82);
        c.V0 = c.S2 + 10;
        if ((int)c.V1 >= 0)
        {
            rdram.WriteU8(c.S0 + 172, (byte)(c.V0));
        }
        else
        {
            rdram.WriteU8(c.S0 + 172, (byte)(c.V0));
            c.V0 = rdram.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            rdram.WriteU16(c.S0 + 44, (ushort)(c.V0));
        }
        goto label_17;
        // Block at 0x8017B424: the byte at 0x80073484 minus 7 picks one of 20 entries from the
        // table at 0x80180000 - 0x53D8; values below 7 wrap to a large unsigned number and, like
        // values of 27 and up, fall into the block at 0x8017B488.
        label_3:
        c.V0 = 0x80070000;
        c.V0 = rdram.ReadU8(c.V0 + 0x3484);
        c.V1 = c.V0 - 7;
        c.V0 = (uint)(c.V1 < 0x00000014 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = rdram.ReadU32(c.At - 0x53D8);
            jumpTarget = c.V0;
            if(jumpTarget <= 0x8017B464) {
                if(jumpTarget <= 0x8017B45C) {
                    if(jumpTarget == 0x8017B458) {
                        goto label_4;
                    }
                    if(jumpTarget == 0x8017B45C) {
                        goto label_5;
                    }
                } else {
                    if(jumpTarget == 0x8017B460) {
                        goto label_6;
                    }
                    if(jumpTarget == 0x8017B464) {
                        goto label_7;
                    }
                }
            } else if(jumpTarget <= 0x8017B46C) {
                if(jumpTarget == 0x8017B468) {
                    goto label_8;
                }
                if(jumpTarget == 0x8017B46C) {
                    goto label_9;
                }
            } else {
                if(jumpTarget == 0x8017B470) {
                    goto label_10;
                }
                if(jumpTarget == 0x8017B474) {
                    goto label_11;
                }
                if(jumpTarget == 0x8017B488) {
                    goto label_12;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // Targets 0x8017B458 to 0x8017B474 form a fall-through ladder: each label passed adds
            // 1 to S1 and the last adds 2 and copies the halfword at 0x80073428 to +80, so
            // entering at 0x8017B458 gives S1 = 9 and entering at 0x8017B474 gives 2. S2 is not
            // added on this path.
            label_4:
            c.S1 = c.S1 + 1;
            label_5:
            c.S1 = c.S1 + 1;
            label_6:
            c.S1 = c.S1 + 1;
            label_7:
            c.S1 = c.S1 + 1;
            label_8:
            c.S1 = c.S1 + 1;
            label_9:
            c.S1 = c.S1 + 1;
            label_10:
            c.S1 = c.S1 + 1;
            label_11:
            c.V0 = 0x80070000;
            c.V0 = rdram.ReadU16(c.V0 + 0x3428);
            c.S1 = c.S1 + 2;
            rdram.WriteU16(c.S0 + 80, (ushort)(c.V0));
            goto label_13;
        }
        // Block at 0x8017B488 and out-of-range values: +80 becomes 0 and the frame number is just
        // S2, since S1 is still 0 here.
        label_12:
        rdram.WriteU16(c.S0 + 80, 0x0000);
        c.S1 = c.S1 + c.S2;
        // Both paths store the frame number in +172 and set +82 to 2; this block never advances
        // +44.
        label_13:
        c.V0 = 2;
        rdram.WriteU8(c.S0 + 172, (byte)(c.S1));
        rdram.WriteU16(c.S0 + 82, (ushort)(c.V0));
        goto label_17;
        // Block at 0x8017B4A0: clears the flag at 0x80072F68 and writes frame 12 + S2; once +82 is
        // negative it ends the record through the routine at 0x8017ACC0 instead of advancing.
        label_14:
        c.At = 0x80070000;
        rdram.WriteU16(c.At + 0x2F68, 0x0000);
        c.V1 = (uint)(short)rdram.ReadU16(c.S0 + 82);
        c.V0 = c.S2 + 12;
        if ((int)c.V1 >= 0)
        {
            rdram.WriteU8(c.S0 + 172, (byte)(c.V0));
            goto label_17;
        }
        rdram.WriteU8(c.S0 + 172, (byte)(c.V0));
        goto label_16;
        // Block at 0x8017B4C0: clears +60 and the flag at 0x80072F68, sets bit 0x04 of byte +25,
        // then moves the record: +4 gains the old +12, +12 gains 10240, +0 gains +8 and +30 gains
        // 128. From -0x38000, +12 reaches zero or more on the 23rd call, since 22 * 10240 still
        // leaves it 4096 short.
        label_15:
        rdram.WriteU16(c.S0 + 60, 0x0000);
        c.At = 0x80070000;
        rdram.WriteU16(c.At + 0x2F68, 0x0000);
        c.V0 = rdram.ReadU8(c.S0 + 25);
        c.V1 = rdram.ReadU32(c.S0 + 4);
        c.A0 = rdram.ReadU32(c.S0 + 12);
        c.V0 = c.V0 | 0x04;
        rdram.WriteU8(c.S0 + 25, (byte)(c.V0));
        c.V0 = rdram.ReadU32(c.S0 + 0);
        c.V1 = c.V1 + c.A0;
        rdram.WriteU32(c.S0 + 4, c.V1);
        c.V1 = rdram.ReadU32(c.S0 + 12);
        c.A0 = rdram.ReadU32(c.S0 + 8);
        c.V1 = c.V1 + 10240;
        rdram.WriteU32(c.S0 + 12, c.V1);
        c.V1 = rdram.ReadU16(c.S0 + 30);
        c.V0 = c.V0 + c.A0;
        rdram.WriteU32(c.S0 + 0, c.V0);
        // +124 is decremented twice per call. The first result dropping below 16, on the 57th call
        // from 0x80, sets bit 0x80 of byte +25; the second result reaching zero, on the 64th call,
        // ends the record at label_16.
        c.V0 = rdram.ReadU16(c.S0 + 124);
        c.V1 = c.V1 + 128;
        c.V0 = c.V0 - 1;
        rdram.WriteU16(c.S0 + 124, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
        if (c.V0 == 0)
        {
            rdram.WriteU16(c.S0 + 30, (ushort)(c.V1));
        }
        else
        {
            rdram.WriteU16(c.S0 + 30, (ushort)(c.V1));
            c.V0 = rdram.ReadU8(c.S0 + 25);
            c.V0 = c.V0 | 0x80;
            rdram.WriteU8(c.S0 + 25, (byte)(c.V0));
        }
        c.V0 = rdram.ReadU16(c.S0 + 124);
        c.V0 = c.V0 - 1;
        rdram.WriteU16(c.S0 + 124, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            goto label_17;
        }
        // label_16 ends the record and jumps past the tail, so a finished record gets no further
        // field writes on this call.
        label_16:
        c.A0 = c.S0;
        c.RA = 0x8017B560;
        Dispatcher.Call(c, m, 0x8017ACC0);
        goto label_18;
        // label_17 reloads the step for the tail test.
        label_17:
        c.V1 = rdram.ReadU16(c.S0 + 44);
    }
    // Outside step 4 the routine at 0x80040000 - 0x37E8 is called with the addresses 0x80180000 -
    // 0x54E0 and 0x80180000 - 0x5498.
    c.V0 = 0x00000004;
    if (c.V1 != c.V0)
    {
        c.A0 = 0x80180000;
        c.A0 = c.A0 - 0x54E0;
        c.V0 = 0x80040000;
        c.V0 = rdram.ReadU32(c.V0 - 0x37E8);
        c.A1 = 0x80180000;
        c.A1 = c.A1 - 0x5498;
        c.RA = 0x8017B598;
        Dispatcher.Call(c, m, c.V0);
    }
    // Byte +25 and halfwords +28 and +34 are refreshed from 0x800733F1, 0x800733F4 and 0x800733FA
    // on every call that reaches here, replacing the bits the 0x8017B4C0 block set in +25.
    c.V0 = 0x80070000;
    c.V0 = rdram.ReadU8(c.V0 + 0x33F1);
    rdram.WriteU8(c.S0 + 25, (byte)(c.V0));
    c.V0 = 0x80070000;
    c.V0 = rdram.ReadU16(c.V0 + 0x33F4);
    rdram.WriteU16(c.S0 + 28, (ushort)(c.V0));
    c.V0 = 0x80070000;
    c.V0 = rdram.ReadU16(c.V0 + 0x33FA);
    rdram.WriteU16(c.S0 + 34, (ushort)(c.V0));
    label_18:
    c.RA = rdram.ReadU32(c.SP + 28);
    c.S2 = rdram.ReadU32(c.SP + 24);
    c.S1 = rdram.ReadU32(c.SP + 20);
    c.S0 = rdram.ReadU32(c.SP + 16);
    c.SP += 32;
    return;
}

//; void func_ptr_80170004_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_ptr_80170004_w0_010(CpuContext c, IMemory m)
{
    // Runs a record tied to the record whose address is in its word at +140: it ends itself
    // through the routine at 0x8017ACC0 when that record's halfword +38 is zero or its signed +174
    // is not 7. Otherwise it prints two values with FntPrint, copies the halfwords at 0x800733DA
    // and 0x800733DE to +2 and +6, and either sets itself up in step 0 or waits for +82 to turn
    // negative and then ends itself.
    PSMemory rdram = (PSMemory)m;
    c.SP -= 24;
    rdram.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    rdram.WriteU32(c.SP + 20, c.RA);
    c.V1 = rdram.ReadU32(c.S0 + 140);
    // +38 of the linked record is read unsigned; any nonzero value keeps this record alive.
    c.V0 = rdram.ReadU16(c.V1 + 38);
    if (c.V0 == 0)
    {
        c.V0 = 7;
    }
    else
    {
        c.V0 = 7;
        c.V1 = (uint)(short)rdram.ReadU16(c.V1 + 174);
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
        }
        else
        {
            c.A0 = c.S0;
            // FntPrint gets the string at 0x80180000 - 0x5388 with the sign-extended +84, then the
            // string at 0x80180000 - 0x5378 with the +140 address.
            c.A1 = (uint)(short)rdram.ReadU16(c.S0 + 84);
            c.A0 = 0x80180000;
            c.A0 = c.A0 - 0x5388;
            c.RA = 0x8017B630;
            SoTN_main.FntPrint(c, m);
            c.A1 = rdram.ReadU32(c.S0 + 140);
            c.A0 = 0x80180000;
            c.A0 = c.A0 - 0x5378;
            c.RA = 0x8017B644;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80070000;
            c.V0 = rdram.ReadU16(c.V0 + 0x33DA);
            c.V1 = rdram.ReadU16(c.S0 + 44);
            rdram.WriteU16(c.S0 + 2, (ushort)(c.V0));
            c.V0 = 0x80070000;
            c.V0 = rdram.ReadU16(c.V0 + 0x33DE);
            if (c.V1 != 0)
            {
                rdram.WriteU16(c.S0 + 6, (ushort)(c.V0));
            }
            else
            {
                // Step 0 copies +84 and +90 from the linked record, sets +36 to its +36 plus 4,
                // +22 to 0x8194, +52 to 0x160000 and +76 to the address 0x80180000 - 0x5460, calls
                // the routine at 0x80040000 - 0x3824 with 0x664, and advances +44 before
                // returning.
                rdram.WriteU16(c.S0 + 6, (ushort)(c.V0));
                c.V0 = rdram.ReadU32(c.S0 + 140);
                c.A0 = rdram.ReadU32(c.S0 + 140);
                c.V1 = rdram.ReadU16(c.V0 + 84);
                c.V0 = 0x8194;
                rdram.WriteU16(c.S0 + 22, (ushort)(c.V0));
                rdram.WriteU16(c.S0 + 84, (ushort)(c.V1));
                c.V0 = rdram.ReadU16(c.A0 + 36);
                c.V1 = rdram.ReadU32(c.S0 + 140);
                c.V0 = c.V0 + 4;
                rdram.WriteU16(c.S0 + 36, (ushort)(c.V0));
                c.V1 = rdram.ReadU16(c.V1 + 90);
                c.V0 = 0x160000;
                rdram.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 0x80180000;
                c.V0 = c.V0 - 0x5460;
                rdram.WriteU32(c.S0 + 76, c.V0);
                rdram.WriteU16(c.S0 + 90, (ushort)(c.V1));
                c.V0 = 0x80040000;
                c.V0 = rdram.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x664;
                c.RA = 0x8017B6BC;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = rdram.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                rdram.WriteU16(c.S0 + 44, (ushort)(c.V0));
                goto label_0;
            }
            // In any later step the record stays while the signed halfword +82 is zero or positive
            // and ends on the first call it is negative.
            c.V0 = (uint)(short)rdram.ReadU16(c.S0 + 82);
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.S0;
                goto label_0;
            }
            c.A0 = c.S0;
        }
    }
    c.RA = 0x8017B6E8;
    Dispatcher.Call(c, m, 0x8017ACC0);
    label_0:
    c.RA = rdram.ReadU32(c.SP + 20);
    c.S0 = rdram.ReadU32(c.SP + 16);
    c.SP += 24;
    return;
}

//; void func_ptr_80170008_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_ptr_80170008_w0_010(CpuContext c, IMemory m)
{
}

//; void func_ptr_8017000C_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_ptr_8017000C_w0_010(CpuContext c, IMemory m)
{
}

//; void func_ptr_80170010_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_ptr_80170010_w0_010(CpuContext c, IMemory m)
{
}

//; void func_ptr_80170014_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_ptr_80170014_w0_010(CpuContext c, IMemory m)
{
}

//; void GetWeaponId_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void GetWeaponId_w0_010(CpuContext c, IMemory m)
{
    // Leaves the constant 0xA in V0 and changes nothing else.
    c.V0 = 0xA;
}

//; void EntityWeaponShieldSpell_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityWeaponShieldSpell_w0_010(CpuContext c, IMemory m)
{
    // Step machine for the record in A0, kept in S2, that draws a square and a ring of 16 segments
    // using the 52-byte record at 0x80086FEC + (+100) * 52 and those linked after it. Steps 0 to 9
    // run blocks picked from the table at 0x80180000 - 0x5368; each either ends in the drawing
    // code at label_15 or advances +44, and the last ends the record. +130 sets the square's
    // half-width, +132 and +134 scale the ring's cosine and sine offsets, and +144 scales the
    // per-corner byte values.
    PSMemory rdram = (PSMemory)m;
    // S0–S7, FP and RA are all used as working values below, so all are saved in a 56-byte frame
    // and reloaded at label_16.
    c.SP -= 56;
    rdram.WriteU32(c.SP + 24, c.S2);
    c.S2 = c.A0;
    rdram.WriteU32(c.SP + 52, c.RA);
    rdram.WriteU32(c.SP + 48, c.FP);
    rdram.WriteU32(c.SP + 44, c.S7);
    rdram.WriteU32(c.SP + 40, c.S6);
    rdram.WriteU32(c.SP + 36, c.S5);
    rdram.WriteU32(c.SP + 32, c.S4);
    rdram.WriteU32(c.SP + 28, c.S3);
    rdram.WriteU32(c.SP + 20, c.S1);
    rdram.WriteU32(c.SP + 16, c.S0);
    c.V1 = rdram.ReadU16(c.S2 + 44);
    // A step of 10 or more skips every block and only draws. FP starts at 0 and only the
    // 0x8017BE98 block sets it.
    c.V0 = (uint)(c.V1 < 0x0000000A ? 1 : 0);
    if (c.V0 == 0)
    {
        c.FP = 0;
    }
    else
    {
        c.FP = 0;
        c.V0 = c.V1 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = rdram.ReadU32(c.At - 0x5368);
        // Block addresses are matched as in the other step machines; an unknown entry is called
        // through Dispatcher.Call and the method returns right after it.
        uint jumpTarget = c.V0;
        if(jumpTarget <= 0x8017BCE8) {
            if(jumpTarget <= 0x8017BB54) {
                if(jumpTarget == 0x8017B784) {
                    goto label_0;
                }
                if(jumpTarget == 0x8017BB54) {
                    goto label_2;
                }
            } else {
                if(jumpTarget == 0x8017BBE8) {
                    goto label_3;
                }
                if(jumpTarget == 0x8017BC10) {
                    goto label_4;
                }
                if(jumpTarget == 0x8017BCE8) {
                    goto label_6;
                }
            }
        } else if(jumpTarget <= 0x8017BE44) {
            if(jumpTarget == 0x8017BDBC) {
                goto label_7;
            }
            if(jumpTarget == 0x8017BE44) {
                goto label_8;
            }
        } else {
            if(jumpTarget == 0x8017BE70) {
                goto label_9;
            }
            if(jumpTarget == 0x8017BE98) {
                goto label_10;
            }
            if(jumpTarget == 0x8017BF10) {
                goto label_13;
            }
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        // Block at 0x8017B784 (setup): asks the routine at 0x80040000 - 0x3848 for an index with
        // A0 = 4 and A1 = 0x21; the result goes to +100 and -1 ends the record at once.
        label_0:
        c.A0 = 4;
        c.V0 = 0x80040000;
        c.V0 = rdram.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x21;
        c.RA = 0x8017B79C;
        Dispatcher.Call(c, m, c.V0);
        // Only the low 16 bits of the result are kept, sign-extended, so 0xFFFF and 0xFFFFFFFF
        // both count as -1.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFF;
        if (c.V0 == c.V1)
        {
            rdram.WriteU32(c.S2 + 100, c.V0);
            goto label_14;
        }
        rdram.WriteU32(c.S2 + 100, c.V0);
        c.A0 = 0x80180000;
        c.A0 = c.A0 - 0x5FC0;
        c.RA = 0x8017B7C0;
        // Stores the address 0x80180000 - 0x5FC0 through SetSpriteBank1_w0_010, then picks one of
        // two constant sets by selector; selector 0 puts 0x80 in byte +124 and 0 in +125, any
        // other selector swaps them, and both bytes are used as offsets for the record bytes
        // below.
        SetSpriteBank1_w0_010(c, m);
        c.V0 = 0x80180000;
        c.V0 = rdram.ReadU32(c.V0 - 0x53FC);
        if (c.V0 == 0)
        {
            c.V0 = 0xFFFF8010;
            rdram.WriteU16(c.S2 + 84, (ushort)(c.V0));
            c.V0 = 0x110;
            rdram.WriteU16(c.S2 + 22, (ushort)(c.V0));
            c.V0 = 0x111;
            rdram.WriteU16(c.S2 + 136, (ushort)(c.V0));
            c.V0 = 100;
            rdram.WriteU16(c.S2 + 90, (ushort)(c.V0));
            c.V0 = 0x80;
            rdram.WriteU8(c.S2 + 124, (byte)(c.V0));
            rdram.WriteU8(c.S2 + 125, 0x00);
        }
        else
        {
            c.V0 = 0xFFFF8012;
            rdram.WriteU16(c.S2 + 84, (ushort)(c.V0));
            c.V0 = 0x128;
            rdram.WriteU16(c.S2 + 22, (ushort)(c.V0));
            c.V0 = 0x129;
            rdram.WriteU16(c.S2 + 136, (ushort)(c.V0));
            c.V0 = 0x66;
            rdram.WriteU16(c.S2 + 90, (ushort)(c.V0));
            c.V0 = 0x80;
            rdram.WriteU8(c.S2 + 124, 0x00);
            rdram.WriteU8(c.S2 + 125, (byte)(c.V0));
        }
        // +52 becomes 0x04810000, +6 is lowered by 8, +36 becomes the halfword at 0x800733FC minus
        // 2, and +20 is copied from 0x800733EC, which decides the sign S3 below.
        c.S5 = 0;
        c.V0 = 0x04810000;
        c.A0 = 0x80080000;
        c.A0 = c.A0 + 0x6FEC;
        c.S7 = 0xC0;
        rdram.WriteU32(c.S2 + 52, c.V0);
        c.V0 = rdram.ReadU16(c.S2 + 6);
        c.V1 = rdram.ReadU32(c.S2 + 100);
        c.V0 = c.V0 - 8;
        rdram.WriteU16(c.S2 + 6, (ushort)(c.V0));
        // (V1 << 1) + V1 = 3 * V1, << 2 = 12 * V1, + V1 = 13 * V1, << 2 = 52 * V1: the index
        // becomes a byte offset into the 52-byte records, so index 2 gives 0x80086FEC + 104. The
        // same sequence recurs below wherever +100 is used.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80070000;
        c.V1 = rdram.ReadU16(c.V1 + 0x33FC);
        c.S1 = c.V0 + c.A0;
        c.V1 = c.V1 - 2;
        rdram.WriteU16(c.S2 + 36, (ushort)(c.V1));
        c.V1 = 0x80070000;
        c.V1 = rdram.ReadU16(c.V1 + 0x33EC);
        c.V0 = 0x3E;
        rdram.WriteU16(c.S2 + 86, (ushort)(c.V0));
        c.V0 = 3;
        rdram.WriteU8(c.S2 + 25, (byte)(c.V0));
        c.V0 = 0x19F;
        rdram.WriteU16(c.S2 + 28, 0x0000);
        rdram.WriteU16(c.S2 + 26, 0x0000);
        rdram.WriteU16(c.S2 + 20, (ushort)(c.V1));
        // The head record receives fixed halfwords at +14, +26, +50 and +38 (+36 minus 4), byte
        // pairs at +12/+13, +24/+25, +36/+37 and +48/+49 built from 0x80, 0xCF and +124, and 0x80
        // in all twelve bytes at +4–6, +16–18, +28–30 and +40–42.
        rdram.WriteU16(c.S1 + 14, (ushort)(c.V0));
        c.V0 = 0x19;
        c.V1 = 0x80;
        rdram.WriteU16(c.S1 + 26, (ushort)(c.V0));
        c.V0 = 0xCF;
        rdram.WriteU8(c.S1 + 36, (byte)(c.V1));
        rdram.WriteU8(c.S1 + 12, (byte)(c.V1));
        rdram.WriteU8(c.S1 + 48, (byte)(c.V0));
        rdram.WriteU8(c.S1 + 24, (byte)(c.V0));
        c.V0 = rdram.ReadU8(c.S2 + 124);
        c.S4 = 0x80;
        rdram.WriteU8(c.S1 + 25, (byte)(c.V0));
        rdram.WriteU8(c.S1 + 13, (byte)(c.V0));
        c.V0 = rdram.ReadU8(c.S2 + 124);
        c.S6 = 0x100;
        c.V0 = c.V0 + 0x4F;
        rdram.WriteU8(c.S1 + 49, (byte)(c.V0));
        rdram.WriteU8(c.S1 + 37, (byte)(c.V0));
        rdram.WriteU16(c.S2 + 130, 0x0000);
        rdram.WriteU8(c.S1 + 42, (byte)(c.V1));
        rdram.WriteU8(c.S1 + 41, (byte)(c.V1));
        rdram.WriteU8(c.S1 + 40, (byte)(c.V1));
        rdram.WriteU8(c.S1 + 30, (byte)(c.V1));
        rdram.WriteU8(c.S1 + 29, (byte)(c.V1));
        rdram.WriteU8(c.S1 + 28, (byte)(c.V1));
        rdram.WriteU8(c.S1 + 18, (byte)(c.V1));
        rdram.WriteU8(c.S1 + 17, (byte)(c.V1));
        rdram.WriteU8(c.S1 + 16, (byte)(c.V1));
        rdram.WriteU8(c.S1 + 6, (byte)(c.V1));
        rdram.WriteU8(c.S1 + 5, (byte)(c.V1));
        rdram.WriteU8(c.S1 + 4, (byte)(c.V1));
        c.V0 = rdram.ReadU16(c.S2 + 36);
        c.V1 = 0x75;
        rdram.WriteU16(c.S1 + 50, (ushort)(c.V1));
        c.V0 = c.V0 - 4;
        rdram.WriteU16(c.S1 + 38, (ushort)(c.V0));
        // S1 moves to the first linked record; +132 starts at 2, +134 and +146 at 0.
        c.S1 = rdram.ReadU32(c.S1 + 0);
        c.V0 = 2;
        rdram.WriteU16(c.S2 + 134, 0x0000);
        rdram.WriteU16(c.S2 + 132, (ushort)(c.V0));
        rdram.WriteU16(c.S2 + 146, 0x0000);
        // Setup of 16 segments, two records each: the current record gets values from rcos and
        // rsin of S6 = (S5 + 1) * 0x100 and S0 = S5 * 0x100, is duplicated into the following
        // record, and the duplicate is altered before S1 moves two records on. The 16 steps of
        // 0x100 span 0 to 0x1000, and 32 records are used.
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = rdram.ReadU16(c.S2 + 136);
            c.V1 = 0x19;
            rdram.WriteU16(c.S1 + 26, (ushort)(c.V1));
            rdram.WriteU16(c.S1 + 14, (ushort)(c.V0));
            c.V0 = rdram.ReadU16(c.S2 + 20);
            // S3 is 1 when +20 is zero and -1 otherwise; it negates the cosine-based bytes at +24
            // and +48.
            if (c.V0 == 0)
            {
                c.S3 = 1;
            }
            else
            {
                c.S3 = 1;
                c.S3 = 0xFFFFFFFF;
            }
            rdram.WriteU8(c.S1 + 12, (byte)(c.S7));
            c.V0 = rdram.ReadU8(c.S2 + 125);
            c.A0 = c.S6;
            c.V0 = c.V0 + 0x40;
            rdram.WriteU8(c.S1 + 13, (byte)(c.V0));
            c.RA = 0x8017B984;
            SoTN_main.rcos(c, m);
            // Each rcos or rsin result r is scaled as ((r >> 4) * 62) >> 8: (V0 << 5) - V0 is 31 *
            // V0 and << 1 makes 62 * V0. For r = 0x1000 that is 256 * 62 >> 8 = 62, and with S3 =
            // 1 minus 0x40 gives -2, stored as byte 0xFE.
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.V0 << 5;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 1;
            c.V1 = (uint)((int)c.V1 >> 8);
            // The 64-bit signed product is split into HI and LO; only the low 32 bits in LO are
            // used afterwards.
            long product1 = (long)(int)c.V1 * (long)(int)c.S3;
            c.LO = (uint)product1;
            c.HI = (uint)(product1 >> 32);
            c.A0 = c.S6;
            c.V0 = c.LO;
            c.V0 = c.V0 - 0x40;
            rdram.WriteU8(c.S1 + 24, (byte)(c.V0));
            c.RA = 0x8017B9B0;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.V0 << 5;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 1;
            c.V1 = (uint)((int)c.V1 >> 8);
            c.V1 = c.V1 - 0x40;
            c.A0 = rdram.ReadU8(c.S2 + 125);
            c.S0 = c.S5 << 8;
            rdram.WriteU8(c.S1 + 36, (byte)(c.S7));
            c.A0 = c.A0 - c.V1;
            rdram.WriteU8(c.S1 + 25, (byte)(c.A0));
            c.V0 = rdram.ReadU8(c.S2 + 125);
            c.A0 = c.S0;
            c.V0 = c.V0 + 0x40;
            rdram.WriteU8(c.S1 + 37, (byte)(c.V0));
            c.RA = 0x8017B9F0;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.V0 << 5;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 1;
            c.V1 = (uint)((int)c.V1 >> 8);
            long product2 = (long)(int)c.V1 * (long)(int)c.S3;
            c.LO = (uint)product2;
            c.HI = (uint)(product2 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = c.V0 - 0x40;
            rdram.WriteU8(c.S1 + 48, (byte)(c.V0));
            c.RA = 0x8017BA1C;
            SoTN_main.rsin(c, m);
            c.V1 = c.S1;
            c.A3 = c.V1;
            c.A0 = rdram.ReadU8(c.S2 + 125);
            c.V1 = 0x1B8;
            rdram.WriteU16(c.S1 + 38, (ushort)(c.V1));
            c.V1 = 8;
            c.V0 = (uint)((int)c.V0 >> 4);
            rdram.WriteU16(c.S1 + 50, (ushort)(c.V1));
            c.V1 = c.V0 << 5;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 1;
            c.V1 = (uint)((int)c.V1 >> 8);
            c.V1 = c.V1 - 0x40;
            rdram.WriteU8(c.S1 + 42, (byte)(c.S4));
            rdram.WriteU8(c.S1 + 41, (byte)(c.S4));
            rdram.WriteU8(c.S1 + 40, (byte)(c.S4));
            rdram.WriteU8(c.S1 + 30, (byte)(c.S4));
            rdram.WriteU8(c.S1 + 29, (byte)(c.S4));
            rdram.WriteU8(c.S1 + 28, (byte)(c.S4));
            rdram.WriteU8(c.S1 + 18, (byte)(c.S4));
            rdram.WriteU8(c.S1 + 17, (byte)(c.S4));
            rdram.WriteU8(c.S1 + 16, (byte)(c.S4));
            rdram.WriteU8(c.S1 + 6, (byte)(c.S4));
            rdram.WriteU8(c.S1 + 5, (byte)(c.S4));
            rdram.WriteU8(c.S1 + 4, (byte)(c.S4));
            c.A0 = c.A0 - c.V1;
            rdram.WriteU8(c.S1 + 49, (byte)(c.A0));
            // Copy of 52 bytes: A3 walks the current record and A2 the next, three 16-byte blocks
            // until A3 reaches start + 48, then the word at +48; the next record's own link word,
            // saved in T0 beforehand, is written back so the chain stays intact.
            c.S1 = rdram.ReadU32(c.S1 + 0);
            c.T1 = c.A3 + 48;
            c.A2 = c.S1;
            c.T0 = rdram.ReadU32(c.S1 + 0);
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = rdram.ReadU32(c.A3 + 0);
                c.V1 = rdram.ReadU32(c.A3 + 4);
                c.A0 = rdram.ReadU32(c.A3 + 8);
                c.A1 = rdram.ReadU32(c.A3 + 12);
                rdram.WriteU32(c.A2 + 0, c.V0);
                rdram.WriteU32(c.A2 + 4, c.V1);
                rdram.WriteU32(c.A2 + 8, c.A0);
                rdram.WriteU32(c.A2 + 12, c.A1);
                c.A3 = c.A3 + 16;
                if (c.A3 == c.T1)
                    break;
                c.A2 = c.A2 + 16;
            } while (true);
            c.A2 = c.A2 + 16;
            c.V0 = rdram.ReadU32(c.A3 + 0);
            rdram.WriteU32(c.A2 + 0, c.V0);
            c.S5 = c.S5 + 1;
            // The duplicate keeps the copied fields except +14 = 0x15F, +38 = 0x1BA and +50 |=
            // 0x35; S1 then follows its link to the next free record.
            c.V1 = rdram.ReadU16(c.S1 + 50);
            c.V0 = 0x15F;
            rdram.WriteU16(c.S1 + 14, (ushort)(c.V0));
            c.V0 = 0x1BA;
            rdram.WriteU16(c.S1 + 38, (ushort)(c.V0));
            c.V0 = (uint)((int)c.S5 < 0x00000010 ? 1 : 0);
            rdram.WriteU32(c.S1 + 0, c.T0);
            c.V1 = c.V1 | 0x35;
            rdram.WriteU16(c.S1 + 50, (ushort)(c.V1));
            c.S1 = rdram.ReadU32(c.S1 + 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.S6 = c.S6 + 0x100;
        } while (true);
        // After setup +138 = 0xC0 and +144 = 0x100; the routines at 0x8017AEF4 (A0 = 1) and
        // 0x8017AECC (A0 = 0xFFFE0000) are called, +12 is zeroed, the routine at 0x80040000 -
        // 0x3824 gets 0x641 and +44 advances.
        c.S6 = c.S6 + 0x100;
        c.A0 = 1;
        c.V0 = 0xC0;
        rdram.WriteU16(c.S2 + 138, (ushort)(c.V0));
        c.V0 = 0x100;
        rdram.WriteU16(c.S2 + 144, (ushort)(c.V0));
        c.RA = 0x8017BB1C;
        Dispatcher.Call(c, m, 0x8017AEF4);
        c.A0 = 0xFFFE0000;
        c.RA = 0x8017BB24;
        Dispatcher.Call(c, m, 0x8017AECC);
        rdram.WriteU32(c.S2 + 12, 0x00000000);
        c.V0 = 0x80040000;
        c.V0 = rdram.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x00000641;
        c.RA = 0x8017BB3C;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 1;
        c.At = 0x80090000;
        // The word at 0x80097420 is set to 1 here and cleared again by the 0x8017BDBC block.
        rdram.WriteU32(c.At + 0x7420, c.V0);
        c.V0 = rdram.ReadU16(c.S2 + 44);
        c.V0 = c.V0 + 1;
        goto label_12;
        // Block at 0x8017BB54: calls DecelerateX_w0_010 with 0x1000 (it acts on the record
        // addressed at 0x80070000 - 0x3C48), lowers +12 by 10240, adds +8 to +0 and +12 to +4, and
        // grows +26 and +28 by 12.
        label_2:
        c.A0 = 0x00001000;
        c.RA = 0x8017BB5C;
        DecelerateX_w0_010(c, m);
        c.V0 = rdram.ReadU32(c.S2 + 12);
        c.V1 = rdram.ReadU16(c.S2 + 26);
        c.A0 = rdram.ReadU32(c.S2 + 8);
        c.V0 = c.V0 - 10240;
        rdram.WriteU32(c.S2 + 12, c.V0);
        c.V0 = rdram.ReadU32(c.S2 + 0);
        c.V1 = c.V1 + 12;
        rdram.WriteU16(c.S2 + 26, (ushort)(c.V1));
        c.A1 = (uint)(short)rdram.ReadU16(c.S2 + 26);
        rdram.WriteU16(c.S2 + 28, (ushort)(c.V1));
        c.V1 = rdram.ReadU32(c.S2 + 4);
        c.V0 = c.V0 + c.A0;
        rdram.WriteU32(c.S2 + 0, c.V0);
        // +130 = (+26 * 40) >> 8, with 255 added to negatives so the shift rounds toward zero: 5 *
        // A1 then << 3 gives 40 * A1. For +26 = 120, 4800 >> 8 = 18.
        c.V0 = c.A1 << 2;
        c.V0 = c.V0 + c.A1;
        c.A0 = rdram.ReadU32(c.S2 + 12);
        c.A1 = c.V0 << 3;
        c.V1 = c.V1 + c.A0;
        if ((int)c.A1 >= 0)
        {
            rdram.WriteU32(c.S2 + 4, c.V1);
        }
        else
        {
            rdram.WriteU32(c.S2 + 4, c.V1);
            c.A1 = c.A1 + 255;
        }
        c.V0 = (uint)(short)rdram.ReadU16(c.S2 + 26);
        c.V1 = (uint)((int)c.A1 >> 8);
        // +26 grows by 12 from 0, so on the 22nd call it is 264 and the clamp sets +26 and +28 to
        // 0x100 and +130 to 0x28 (0x100 * 40 >> 8 = 40), starts the +128 countdown at 8 and
        // advances.
        c.V0 = (uint)((int)c.V0 < 0x00000100 ? 1 : 0);
        if (c.V0 != 0)
        {
            rdram.WriteU16(c.S2 + 130, (ushort)(c.V1));
            goto label_15;
        }
        rdram.WriteU16(c.S2 + 130, (ushort)(c.V1));
        c.V0 = 0x28;
        rdram.WriteU16(c.S2 + 130, (ushort)(c.V0));
        c.V0 = 0x100;
        rdram.WriteU16(c.S2 + 26, (ushort)(c.V0));
        rdram.WriteU16(c.S2 + 28, (ushort)(c.V0));
        c.V0 = rdram.ReadU16(c.S2 + 44);
        c.V1 = 8;
        rdram.WriteU16(c.S2 + 128, (ushort)(c.V1));
        goto label_11;
        // Block at 0x8017BBE8: counts +128 down; at zero it restarts it at 0x10 and advances, so
        // this step lasts 8 calls.
        label_3:
        c.V0 = rdram.ReadU16(c.S2 + 128);
        c.V0 = c.V0 - 1;
        rdram.WriteU16(c.S2 + 128, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            c.V1 = 0x10;
            goto label_15;
        }
        c.V1 = 0x10;
        c.V0 = rdram.ReadU16(c.S2 + 44);
        rdram.WriteU16(c.S2 + 128, (ushort)(c.V1));
        goto label_11;
        // Block at 0x8017BC10: alternates the head's +38 between +36 minus 2 (odd +128) and 0x1BC
        // (even), shrinks +26 by 16 with a floor of 0 and copies it to +28. When the 16-call
        // countdown ends, bit 0x08 of +50 is cleared on the 32 records after the head, +86 becomes
        // 0, the routine at 0x80040000 - 0x3824 gets 0x66A and +44 advances.
        label_4:
        c.V1 = rdram.ReadU32(c.S2 + 100);
        c.A0 = 0x80080000;
        c.A0 = c.A0 + 0x6FEC;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = rdram.ReadU16(c.S2 + 128);
        c.V1 = c.V1 & 1;
        if (c.V1 != 0)
        {
            c.S1 = c.V0 + c.A0;
            c.V0 = rdram.ReadU16(c.S2 + 36);
            c.V0 = c.V0 - 2;
        }
        else
        {
            c.S1 = c.V0 + c.A0;
            c.V0 = 0x1BC;
        }
        rdram.WriteU16(c.S1 + 38, (ushort)(c.V0));
        c.V0 = rdram.ReadU16(c.S2 + 26);
        c.V0 = c.V0 - 16;
        rdram.WriteU16(c.S2 + 26, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        // The shift by 16 makes the test use the halfword's sign, so a fall from 10 to -6 is
        // caught and pinned at 0.
        if ((int)c.V0 <= 0)
        {
            rdram.WriteU16(c.S2 + 26, 0x0000);
        }
        c.V0 = rdram.ReadU16(c.S2 + 128);
        c.V1 = rdram.ReadU16(c.S2 + 26);
        c.V0 = c.V0 - 1;
        rdram.WriteU16(c.S2 + 128, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            rdram.WriteU16(c.S2 + 28, (ushort)(c.V1));
            goto label_15;
        }
        rdram.WriteU16(c.S2 + 28, (ushort)(c.V1));
        c.S5 = 0;
        rdram.WriteU16(c.S2 + 86, 0x0000);
        c.S1 = rdram.ReadU32(c.S1 + 0);
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = rdram.ReadU16(c.S1 + 50);
            c.S5 = c.S5 + 1;
            c.V0 = c.V0 & 0xFFF7;
            rdram.WriteU16(c.S1 + 50, (ushort)(c.V0));
            c.V0 = (uint)((int)c.S5 < 0x00000020 ? 1 : 0);
            c.S1 = rdram.ReadU32(c.S1 + 0);
        } while (c.V0 != 0);
        c.V0 = 0x80040000;
        c.V0 = rdram.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x66A;
        c.RA = 0x8017BCDC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = rdram.ReadU16(c.S2 + 44);
        c.V0 = c.V0 + 1;
        goto label_12;
        // Block at 0x8017BCE8: grows +130 by 8 and fades the head's byte +42 while it is 9 or
        // more, copying it into the other eleven bytes; +132 and +134 each grow by 2, and when
        // +132 reaches 0x3E (the 30th call from 2) it is pinned, bit 0x08 of the head's +50 is set
        // and +44 advances.
        label_6:
        c.V1 = rdram.ReadU32(c.S2 + 100);
        c.A0 = 0x80080000;
        c.A0 = c.A0 + 0x6FEC;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = rdram.ReadU16(c.S2 + 130);
        c.S1 = c.V0 + c.A0;
        c.V1 = c.V1 + 8;
        rdram.WriteU16(c.S2 + 130, (ushort)(c.V1));
        c.V0 = rdram.ReadU8(c.S1 + 42);
        c.V0 = (uint)(c.V0 < 0x00000009 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = rdram.ReadU8(c.S1 + 42);
            // Adding 0xFC and keeping the low byte subtracts 4, so 0x80 reaches 8 after 30 calls
            // and then stops changing.
            c.V0 = c.V0 + 0xFC;
            rdram.WriteU8(c.S1 + 42, (byte)(c.V0));
        }
        c.V0 = rdram.ReadU8(c.S1 + 42);
        rdram.WriteU8(c.S1 + 41, (byte)(c.V0));
        rdram.WriteU8(c.S1 + 40, (byte)(c.V0));
        rdram.WriteU8(c.S1 + 30, (byte)(c.V0));
        rdram.WriteU8(c.S1 + 29, (byte)(c.V0));
        rdram.WriteU8(c.S1 + 28, (byte)(c.V0));
        rdram.WriteU8(c.S1 + 18, (byte)(c.V0));
        rdram.WriteU8(c.S1 + 17, (byte)(c.V0));
        rdram.WriteU8(c.S1 + 16, (byte)(c.V0));
        rdram.WriteU8(c.S1 + 6, (byte)(c.V0));
        rdram.WriteU8(c.S1 + 5, (byte)(c.V0));
        rdram.WriteU8(c.S1 + 4, (byte)(c.V0));
        c.V0 = rdram.ReadU16(c.S2 + 132);
        c.V0 = c.V0 + 2;
        rdram.WriteU16(c.S2 + 132, (ushort)(c.V0));
        c.V0 = rdram.ReadU16(c.S2 + 134);
        c.V1 = (uint)(short)rdram.ReadU16(c.S2 + 132);
        c.V0 = c.V0 + 2;
        c.V1 = (uint)((int)c.V1 < 0x0000003E ? 1 : 0);
        if (c.V1 != 0)
        {
            rdram.WriteU16(c.S2 + 134, (ushort)(c.V0));
            goto label_15;
        }
        rdram.WriteU16(c.S2 + 134, (ushort)(c.V0));
        c.V0 = 0x3E;
        rdram.WriteU16(c.S2 + 132, (ushort)(c.V0));
        c.V0 = rdram.ReadU16(c.S1 + 50);
        c.V0 = c.V0 | 0x08;
        rdram.WriteU16(c.S1 + 50, (ushort)(c.V0));
        c.V0 = rdram.ReadU16(c.S2 + 44);
        c.V0 = c.V0 + 1;
        goto label_12;
        // Block at 0x8017BDBC: lowers +134 by 2, so the 60 built above lasts 30 calls; then pins
        // it at 0, calls the routine at 0x80040000 - 0x380C twice with A2 = 0 and A1 = ((selector
        // + 1) << 14) | 0x58, then that plus 0x10000 (0x4058 and 0x14058 for selector 0), clears
        // the word at 0x80097420 and advances.
        label_7:
        c.V0 = rdram.ReadU16(c.S2 + 134);
        c.V0 = c.V0 - 2;
        rdram.WriteU16(c.S2 + 134, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if ((int)c.V0 > 0)
        {
            c.A0 = c.S2;
            goto label_15;
        }
        c.A0 = c.S2;
        c.A2 = 0;
        c.A1 = 0x80180000;
        c.A1 = rdram.ReadU32(c.A1 - 0x53FC);
        c.S0 = 0x80040000;
        c.S0 = c.S0 - 0x380C;
        rdram.WriteU16(c.S2 + 134, 0x0000);
        c.V0 = rdram.ReadU32(c.S0 + 0);
        c.A1 = c.A1 + 1;
        c.A1 = c.A1 << 14;
        c.A1 = c.A1 | 0x58;
        c.RA = 0x8017BE04;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = 0x00010000;
        c.V1 = c.V1 | 0x58;
        c.A0 = c.S2;
        c.A2 = 0;
        c.A1 = 0x80180000;
        c.A1 = rdram.ReadU32(c.A1 - 0x53FC);
        c.V0 = rdram.ReadU32(c.S0 + 0);
        c.A1 = c.A1 + 1;
        c.A1 = c.A1 << 14;
        c.A1 = c.A1 + c.V1;
        c.RA = 0x8017BE30;
        Dispatcher.Call(c, m, c.V0);
        c.At = 0x80090000;
        rdram.WriteU32(c.At + 0x7420, 0);
        c.V0 = rdram.ReadU16(c.S2 + 44);
        c.V0 = c.V0 + 1;
        goto label_12;
        // Block at 0x8017BE44: lowers +144 by 8 from 0x100, so 32 calls, then pins it at 0, starts
        // +128 at 0x40 and advances.
        label_8:
        c.V0 = rdram.ReadU16(c.S2 + 144);
        c.V0 = c.V0 - 8;
        rdram.WriteU16(c.S2 + 144, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if ((int)c.V0 > 0)
        {
            c.V1 = 0x40;
            goto label_15;
        }
        c.V1 = 0x40;
        c.V0 = rdram.ReadU16(c.S2 + 44);
        rdram.WriteU16(c.S2 + 144, 0x0000);
        rdram.WriteU16(c.S2 + 128, (ushort)(c.V1));
        goto label_11;
        // Block at 0x8017BE70: waits 0x40 = 64 calls on +128, then advances.
        label_9:
        c.V0 = rdram.ReadU16(c.S2 + 128);
        c.V0 = c.V0 - 1;
        rdram.WriteU16(c.S2 + 128, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            goto label_15;
        }
        c.V0 = rdram.ReadU16(c.S2 + 44);
        c.V0 = c.V0 + 1;
        goto label_12;
        // Block at 0x8017BE98: raises +144 by 12 up to 0x120 (289 or more is pinned) and +134 by 3
        // up to 0x36. From 0, +134 reaches 54 on the 18th call, when +144 is 216; that call gives
        // 0x636 to the routine at 0x80040000 - 0x3824, sets FP and advances.
        label_10:
        c.V0 = rdram.ReadU16(c.S2 + 144);
        c.V0 = c.V0 + 12;
        rdram.WriteU16(c.S2 + 144, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 289 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 0x120;
        }
        else
        {
            c.V0 = 0x120;
            rdram.WriteU16(c.S2 + 144, (ushort)(c.V0));
        }
        c.V0 = rdram.ReadU16(c.S2 + 134);
        c.V0 = c.V0 + 3;
        rdram.WriteU16(c.S2 + 134, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 54 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 0x36;
            goto label_15;
        }
        c.V0 = 0x36;
        rdram.WriteU16(c.S2 + 134, (ushort)(c.V0));
        c.V0 = 0x80040000;
        c.V0 = rdram.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x636;
        c.RA = 0x8017BEFC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = rdram.ReadU16(c.S2 + 44);
        c.FP = 1;
        // label_11 adds 1 to a step read just before; paths jumping to label_12 arrive with the
        // step already incremented.
        label_11:
        c.V0 = c.V0 + 1;
        label_12:
        rdram.WriteU16(c.S2 + 44, (ushort)(c.V0));
        goto label_15;
        // Block at 0x8017BF10: lowers +144 by 8 and keeps drawing while the signed result is zero
        // or more; from 0x120 = 288 that is 36 calls, and the 37th goes negative and ends the
        // record.
        label_13:
        c.V0 = rdram.ReadU16(c.S2 + 144);
        c.V0 = c.V0 - 8;
        rdram.WriteU16(c.S2 + 144, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            goto label_15;
        }
        // label_14 ends the record through the routine at 0x8017ACC0 and skips the drawing code.
        label_14:
        c.A0 = c.S2;
        c.RA = 0x8017BF34;
        Dispatcher.Call(c, m, 0x8017ACC0);
        goto label_16;
    }
    // Drawing for calls that reach label_15: S6 and S4 take the halfwords +2 and +6 as the centre
    // and S1 the head record.
    label_15:
    c.V1 = rdram.ReadU32(c.S2 + 100);
    c.S6 = rdram.ReadU16(c.S2 + 2);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80080000;
    c.V1 = c.V1 + 0x6FEC;
    c.S1 = c.V0 + c.V1;
    c.V0 = rdram.ReadU8(c.S1 + 42);
    c.S4 = rdram.ReadU16(c.S2 + 6);
    c.V0 = (uint)(c.V0 < 0x00000009 ? 1 : 0);
    // When the head's byte +42 is 9 or more, bit 0x08 of its +50 follows bit 0 of the word at
    // 0x80040000 - 0x3668: set when odd, cleared when even.
    if (c.V0 == 0)
    {
        c.V0 = 0x80040000;
        c.V0 = rdram.ReadU32(c.V0 - 0x3668);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
        {
            c.V0 = rdram.ReadU16(c.S1 + 50);
            c.V0 = c.V0 | 0x08;
        }
        else
        {
            c.V0 = rdram.ReadU16(c.S1 + 50);
            c.V0 = c.V0 & 0xFFF7;
        }
        rdram.WriteU16(c.S1 + 50, (ushort)(c.V0));
    }
    // The head's four points become a square of half-width h = +130 about the centre: (+8,+10) =
    // (x - h, y - h), (+20,+22) = (x + h - 1, y - h), (+32,+34) = (x - h, y + h - 1), (+44,+46) =
    // (x + h - 1, y + h - 1). For h = 0x28 and x = 100 the x range is 60 to 139.
    c.V0 = rdram.ReadU16(c.S2 + 130);
    c.V0 = c.S6 - c.V0;
    rdram.WriteU16(c.S1 + 32, (ushort)(c.V0));
    rdram.WriteU16(c.S1 + 8, (ushort)(c.V0));
    c.V0 = rdram.ReadU16(c.S2 + 130);
    c.V0 = c.S6 + c.V0;
    c.V0 = c.V0 - 1;
    rdram.WriteU16(c.S1 + 44, (ushort)(c.V0));
    rdram.WriteU16(c.S1 + 20, (ushort)(c.V0));
    c.V0 = rdram.ReadU16(c.S2 + 130);
    c.S5 = 0;
    c.V0 = c.S4 - c.V0;
    rdram.WriteU16(c.S1 + 22, (ushort)(c.V0));
    rdram.WriteU16(c.S1 + 10, (ushort)(c.V0));
    c.V0 = rdram.ReadU16(c.S2 + 130);
    // S7 points at sixteen halfwords at 0x80180000 - 0x5444, one per segment, whose sines set the
    // duplicate's byte values below.
    c.S7 = 0x80180000;
    c.S7 = c.S7 - 0x5444;
    c.V0 = c.S4 + c.V0;
    c.V0 = c.V0 - 1;
    rdram.WriteU16(c.S1 + 46, (ushort)(c.V0));
    rdram.WriteU16(c.S1 + 34, (ushort)(c.V0));
    c.S1 = rdram.ReadU32(c.S1 + 0);
    c.S0 = c.S5 + 1;
    // Ring of 16 segments: each angle is a multiple of 0x100 plus the signed +146. Angle (S5 + 1)
    // * 0x100 gives +8/+10 with radius +134 and +20/+22 with radius +132; angle S5 * 0x100 gives
    // +32/+34 with +134 and +44/+46 with +132. x = centre + ((rcos >> 4) * radius) >> 8, y =
    // centre minus the same term from rsin.
    do
    {
        Interrupts.Poll(c, m);
        c.A0 = (uint)(short)rdram.ReadU16(c.S2 + 146);
        c.S0 = c.S0 << 8;
        c.A0 = c.S0 + c.A0;
        c.RA = 0x8017C020;
        SoTN_main.rcos(c, m);
        c.V1 = (uint)(short)rdram.ReadU16(c.S2 + 134);
        c.V0 = (uint)((int)c.V0 >> 4);
        long product3 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product3;
        c.HI = (uint)(product3 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S6 + c.V0;
        rdram.WriteU16(c.S1 + 8, (ushort)(c.V0));
        c.A0 = (uint)(short)rdram.ReadU16(c.S2 + 146);
        c.A0 = c.S0 + c.A0;
        c.RA = 0x8017C048;
        SoTN_main.rsin(c, m);
        c.V1 = (uint)(short)rdram.ReadU16(c.S2 + 134);
        c.V0 = (uint)((int)c.V0 >> 4);
        long product4 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product4;
        c.HI = (uint)(product4 >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S4 - c.V0;
        rdram.WriteU16(c.S1 + 10, (ushort)(c.V0));
        c.RA = 0x8017C06C;
        SoTN_main.rcos(c, m);
        c.V1 = (uint)(short)rdram.ReadU16(c.S2 + 132);
        c.V0 = (uint)((int)c.V0 >> 4);
        long product5 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product5;
        c.HI = (uint)(product5 >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S6 + c.V0;
        rdram.WriteU16(c.S1 + 20, (ushort)(c.V0));
        c.RA = 0x8017C090;
        SoTN_main.rsin(c, m);
        c.V1 = (uint)(short)rdram.ReadU16(c.S2 + 132);
        c.V0 = (uint)((int)c.V0 >> 4);
        long product6 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product6;
        c.HI = (uint)(product6 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S4 - c.V0;
        rdram.WriteU16(c.S1 + 22, (ushort)(c.V0));
        c.A0 = (uint)(short)rdram.ReadU16(c.S2 + 146);
        c.S0 = c.S5 << 8;
        c.A0 = c.S0 + c.A0;
        c.RA = 0x8017C0BC;
        SoTN_main.rcos(c, m);
        c.V1 = (uint)(short)rdram.ReadU16(c.S2 + 134);
        c.V0 = (uint)((int)c.V0 >> 4);
        long product7 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product7;
        c.HI = (uint)(product7 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S6 + c.V0;
        rdram.WriteU16(c.S1 + 32, (ushort)(c.V0));
        c.A0 = (uint)(short)rdram.ReadU16(c.S2 + 146);
        c.A0 = c.S0 + c.A0;
        c.RA = 0x8017C0E4;
        SoTN_main.rsin(c, m);
        c.V1 = (uint)(short)rdram.ReadU16(c.S2 + 134);
        c.V0 = (uint)((int)c.V0 >> 4);
        long product8 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product8;
        c.HI = (uint)(product8 >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S4 - c.V0;
        rdram.WriteU16(c.S1 + 34, (ushort)(c.V0));
        c.RA = 0x8017C108;
        SoTN_main.rcos(c, m);
        c.V1 = (uint)(short)rdram.ReadU16(c.S2 + 132);
        c.V0 = (uint)((int)c.V0 >> 4);
        long product9 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product9;
        c.HI = (uint)(product9 >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S6 + c.V0;
        rdram.WriteU16(c.S1 + 44, (ushort)(c.V0));
        c.RA = 0x8017C12C;
        SoTN_main.rsin(c, m);
        c.V1 = (uint)(short)rdram.ReadU16(c.S2 + 132);
        c.V0 = (uint)((int)c.V0 >> 4);
        long product10 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product10;
        c.HI = (uint)(product10 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S4 - c.V0;
        // With FP set by the 0x8017BE98 block, bit 0x08 of +50 is set on the first record of each
        // segment.
        if (c.FP == 0)
        {
            rdram.WriteU16(c.S1 + 46, (ushort)(c.V0));
        }
        else
        {
            rdram.WriteU16(c.S1 + 46, (ushort)(c.V0));
            c.V0 = rdram.ReadU16(c.S1 + 50);
            c.V0 = c.V0 | 0x08;
            rdram.WriteU16(c.S1 + 50, (ushort)(c.V0));
        }
        // The segment just filled is duplicated into the next record with its link preserved, as
        // in setup, and S1 moves to the duplicate.
        c.V1 = c.S1;
        c.A3 = c.V1;
        c.S1 = rdram.ReadU32(c.S1 + 0);
        c.T1 = c.A3 + 48;
        c.A2 = c.S1;
        c.T0 = rdram.ReadU32(c.S1 + 0);
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = rdram.ReadU32(c.A3 + 0);
            c.V1 = rdram.ReadU32(c.A3 + 4);
            c.A0 = rdram.ReadU32(c.A3 + 8);
            c.A1 = rdram.ReadU32(c.A3 + 12);
            rdram.WriteU32(c.A2 + 0, c.V0);
            rdram.WriteU32(c.A2 + 4, c.V1);
            rdram.WriteU32(c.A2 + 8, c.A0);
            rdram.WriteU32(c.A2 + 12, c.A1);
            c.A3 = c.A3 + 16;
            if (c.A3 == c.T1)
                break;
            c.A2 = c.A2 + 16;
        } while (true);
        c.A2 = c.A2 + 16;
        c.V0 = rdram.ReadU32(c.A3 + 0);
        rdram.WriteU32(c.A2 + 0, c.V0);
        c.V0 = c.S5 << 1;
        c.S3 = c.V0 + c.S7;
        rdram.WriteU32(c.S1 + 0, c.T0);
        // The duplicate's byte values come from the angle table: entry S5 gives bytes +40/+41 and
        // entry (S5 + 1) mod 16 gives +16/+17, each ((rsin(entry) + 0x1000) >> 6) * +144 >> 8. A
        // sine of 0x1000 with +144 = 0x100 gives 0x2000 >> 6 = 0x80, then 0x80 * 0x100 >> 8 =
        // 0x80.
        c.V0 = rdram.ReadU16(c.S3);
        rdram.WriteU8(c.S1 + 42, 0x00);
        rdram.WriteU8(c.S1 + 30, 0x00);
        rdram.WriteU8(c.S1 + 29, 0x00);
        rdram.WriteU8(c.S1 + 28, 0x00);
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017C1D8;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 + 0x1000;
        c.V1 = (uint)(short)rdram.ReadU16(c.S2 + 144);
        c.V0 = (uint)((int)c.V0 >> 6);
        long product11 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product11;
        c.HI = (uint)(product11 >> 32);
        c.V0 = c.LO;
        // 255 is added to a negative product before the shift, which itself is unsigned on the
        // 32-bit value.
        if ((int)c.V0 >= 0)
        {
            c.S0 = c.S5 + 1;
        }
        else
        {
            c.S0 = c.S5 + 1;
            c.V0 = c.V0 + 255;
        }
        c.V0 = c.V0 >> 8;
        c.V1 = c.S0;
        rdram.WriteU8(c.S1 + 40, (byte)(c.V0));
        if ((int)c.S0 >= 0)
        {
            rdram.WriteU8(c.S1 + 41, (byte)(c.V0));
        }
        else
        {
            rdram.WriteU8(c.S1 + 41, (byte)(c.V0));
            c.V1 = c.S5 + 16;
        }
        // Subtracting (S0 >> 4) << 4 from S0 leaves S0 mod 16, so segment 15 reads entry 0 (16 -
        // 16 = 0); the S5 + 16 bias applies only when S0 is negative.
        c.V0 = (uint)((int)c.V1 >> 4);
        c.V0 = c.V0 << 4;
        c.V0 = c.S0 - c.V0;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.S7;
        c.V0 = rdram.ReadU16(c.V0);
        rdram.WriteU8(c.S1 + 18, 0x00);
        rdram.WriteU8(c.S1 + 6, 0x00);
        rdram.WriteU8(c.S1 + 5, 0x00);
        rdram.WriteU8(c.S1 + 4, 0x00);
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017C244;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 + 0x1000;
        c.V1 = (uint)(short)rdram.ReadU16(c.S2 + 144);
        c.V0 = (uint)((int)c.V0 >> 6);
        long product12 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product12;
        c.HI = (uint)(product12 >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            c.S5 = c.S0;
        }
        else
        {
            c.S5 = c.S0;
            c.V0 = c.V0 + 255;
        }
        c.V0 = c.V0 >> 8;
        rdram.WriteU8(c.S1 + 16, (byte)(c.V0));
        rdram.WriteU8(c.S1 + 17, (byte)(c.V0));
        // Each entry used for segment S5 grows by +138 (0xC0 after setup), so the byte pattern
        // shifts on every call.
        c.V0 = rdram.ReadU16(c.S3);
        c.V1 = rdram.ReadU16(c.S2 + 138);
        c.V0 = c.V0 + c.V1;
        rdram.WriteU16(c.S3, (ushort)(c.V0));
        // +50 on the duplicate is set to exactly 0x35, so any 0x08 bit copied from the first
        // record is not kept there.
        c.V0 = 0x15F;
        rdram.WriteU16(c.S1 + 14, (ushort)(c.V0));
        c.V0 = 0x1BA;
        rdram.WriteU16(c.S1 + 38, (ushort)(c.V0));
        c.V0 = 0x35;
        rdram.WriteU16(c.S1 + 50, (ushort)(c.V0));
        c.V0 = (uint)((int)c.S5 < 0x00000010 ? 1 : 0);
        c.S1 = rdram.ReadU32(c.S1 + 0);
        if (c.V0 == 0)
        {
            break;
        }
        c.S0 = c.S5 + 1;
    } while (true);
    c.S0 = c.S5 + 1;
    label_16:
    c.RA = rdram.ReadU32(c.SP + 52);
    c.FP = rdram.ReadU32(c.SP + 48);
    c.S7 = rdram.ReadU32(c.SP + 44);
    c.S6 = rdram.ReadU32(c.SP + 40);
    c.S5 = rdram.ReadU32(c.SP + 36);
    c.S4 = rdram.ReadU32(c.SP + 32);
    c.S3 = rdram.ReadU32(c.SP + 28);
    c.S2 = rdram.ReadU32(c.SP + 24);
    c.S1 = rdram.ReadU32(c.SP + 20);
    c.S0 = rdram.ReadU32(c.SP + 16);
    c.SP += 56;
}

//; void func_ptr_80170024_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_ptr_80170024_w0_010(CpuContext c, IMemory m)
{
    // Runs a record tied to the record at its +140: it ends itself when that record's +38 is zero,
    // sets itself up in step 0 and moves along an arc in step 1. Every call that does not end the
    // record redraws the head record as a rotated four-point shape and the 16 records after it as
    // interpolated slices of it.
    PSMemory rdram = (PSMemory)m;
    c.SP -= 112;
    rdram.WriteU32(c.SP + 92, c.S5);
    c.S5 = c.A0;
    rdram.WriteU32(c.SP + 108, c.RA);
    rdram.WriteU32(c.SP + 104, c.FP);
    rdram.WriteU32(c.SP + 100, c.S7);
    rdram.WriteU32(c.SP + 96, c.S6);
    rdram.WriteU32(c.SP + 88, c.S4);
    rdram.WriteU32(c.SP + 84, c.S3);
    rdram.WriteU32(c.SP + 80, c.S2);
    rdram.WriteU32(c.SP + 76, c.S1);
    rdram.WriteU32(c.SP + 72, c.S0);
    c.V0 = rdram.ReadU16(c.S5 + 48);
    c.A1 = rdram.ReadU32(c.S5 + 140);
    // S0 is bits 8 to 14 of the halfword at +48, so 0x0312 gives 3; it offsets +136 and its parity
    // helps choose the arc direction below.
    c.V0 = c.V0 & 0x00007F00;
    c.V1 = c.V0 >> 8;
    c.V0 = rdram.ReadU16(c.A1 + 38);
    if (c.V0 != 0)
    {
        c.S0 = c.V1;
    }
    else
    {
        c.S0 = c.V1;
        c.RA = 0x8017C338;
        Dispatcher.Call(c, m, 0x8017ACC0);
        goto label_3;
    }
    c.A0 = rdram.ReadU16(c.S5 + 44);
    if (c.A0 == 0)
    {
        // Step 0 copies +20 from the linked record, sets +136 to the linked +136 plus S0 + 1,
        // copies byte +125, and gets an index for +100 from the routine at 0x80040000 - 0x3848
        // with A0 = 4 and A1 = 0x12.
        c.V0 = 1;
        c.V0 = rdram.ReadU16(c.A1 + 20);
        rdram.WriteU16(c.S5 + 20, (ushort)(c.V0));
        c.V0 = rdram.ReadU32(c.S5 + 140);
        c.V1 = c.V1 + 1;
        c.V0 = rdram.ReadU16(c.V0 + 136);
        c.A0 = rdram.ReadU32(c.S5 + 140);
        c.V0 = c.V0 + c.V1;
        rdram.WriteU16(c.S5 + 136, (ushort)(c.V0));
        c.V0 = rdram.ReadU8(c.A0 + 125);
        c.A1 = 0x12;
        rdram.WriteU8(c.S5 + 125, (byte)(c.V0));
        c.V0 = 0x80040000;
        c.V0 = rdram.ReadU32(c.V0 - 0x3848);
        c.A0 = 4;
        c.RA = 0x8017C3A4;
        Dispatcher.Call(c, m, c.V0);
        // The result is sign-extended from 16 bits, so 0xFFFF counts as -1 and ends the record
        // after it is stored.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFF;
        if (c.V0 != c.V1)
        {
            rdram.WriteU32(c.S5 + 100, c.V0);
        }
        else
        {
            rdram.WriteU32(c.S5 + 100, c.V0);
            c.A0 = c.S5;
            c.RA = 0x8017C3C0;
            Dispatcher.Call(c, m, 0x8017ACC0);
            goto label_3;
        }
        // The record at 0x80086FEC + index * 52 keeps the centre: its +16 and +20 words take this
        // record's +0 and +4, +8 and +10 take +2 and +6, and +24 holds a step of 0x24000, or
        // 0xFFFDC000 (-0x24000) when +20 is nonzero.
        c.V1 = rdram.ReadU32(c.S5 + 100);
        c.V0 = 0x04800000;
        rdram.WriteU32(c.S5 + 52, c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.S1 = c.V0 + c.V1;
        c.V0 = 8;
        rdram.WriteU16(c.S1 + 50, (ushort)(c.V0));
        rdram.WriteU16(c.S1 + 38, 0x0000);
        c.V0 = rdram.ReadU32(c.S5 + 4);
        rdram.WriteU32(c.S1 + 20, c.V0);
        c.V0 = rdram.ReadU32(c.S5 + 0);
        rdram.WriteU32(c.S1 + 16, c.V0);
        c.V0 = rdram.ReadU16(c.S5 + 2);
        c.V1 = 0x00020000;
        rdram.WriteU16(c.S1 + 8, (ushort)(c.V0));
        c.V0 = rdram.ReadU16(c.S5 + 6);
        c.V1 = c.V1 | 0x00004000;
        rdram.WriteU32(c.S1 + 24, c.V1);
        rdram.WriteU16(c.S1 + 10, (ushort)(c.V0));
        c.V0 = rdram.ReadU16(c.S5 + 20);
        if (c.V0 == 0)
        {
            c.S6 = 0;
        }
        else
        {
            c.S6 = 0;
            c.V0 = 0xFFFD0000;
            c.V0 = c.V0 | 0xC000;
            rdram.WriteU32(c.S1 + 24, c.V0);
        }
        // The first linked record gets fixed values, 0 and 0x7F at the +12/+36 and +24/+48 bytes
        // and +125-based bytes; the loop then copies it into 16 following records, each copy made
        // from the one before and given bytes S6 * 8 and S6 * 8 + 7 (0 and 7 first, 120 and 127
        // last).
        c.S4 = rdram.ReadU32(c.S1 + 0);
        c.V0 = rdram.ReadU16(c.S5 + 136);
        c.T3 = 0x15F;
        rdram.WriteU16(c.S4 + 14, (ushort)(c.V0));
        c.V0 = 0x19;
        rdram.WriteU16(c.S4 + 26, (ushort)(c.V0));
        c.V0 = 0x7F;
        rdram.WriteU8(c.S4 + 36, 0x00);
        rdram.WriteU8(c.S4 + 12, 0x00);
        rdram.WriteU8(c.S4 + 48, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 24, (byte)(c.V0));
        c.V0 = rdram.ReadU8(c.S5 + 125);
        c.T2 = 0x1BE;
        c.V0 = c.V0 + 0x30;
        rdram.WriteU8(c.S4 + 25, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 13, (byte)(c.V0));
        c.V1 = rdram.ReadU8(c.S5 + 125);
        c.V0 = 0x80;
        rdram.WriteU8(c.S4 + 42, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 41, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 40, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 30, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 29, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 28, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 18, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 17, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 16, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 6, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 5, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 4, (byte)(c.V0));
        c.V0 = 0x1BC;
        rdram.WriteU16(c.S4 + 38, (ushort)(c.V0));
        rdram.WriteU16(c.S4 + 50, 0x0000);
        c.V1 = c.V1 + 0x4F;
        rdram.WriteU8(c.S4 + 49, (byte)(c.V1));
        rdram.WriteU8(c.S4 + 37, (byte)(c.V1));
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = c.S4;
            c.A3 = c.V0;
            c.S4 = rdram.ReadU32(c.S4 + 0);
            c.T0 = c.A3 + 48;
            c.A2 = c.S4;
            c.T1 = rdram.ReadU32(c.S4 + 0);
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = rdram.ReadU32(c.A3 + 0);
                c.V1 = rdram.ReadU32(c.A3 + 4);
                c.A0 = rdram.ReadU32(c.A3 + 8);
                c.A1 = rdram.ReadU32(c.A3 + 12);
                rdram.WriteU32(c.A2 + 0, c.V0);
                rdram.WriteU32(c.A2 + 4, c.V1);
                rdram.WriteU32(c.A2 + 8, c.A0);
                rdram.WriteU32(c.A2 + 12, c.A1);
                c.A3 = c.A3 + 16;
                if (c.A3 == c.T0)
                    break;
                c.A2 = c.A2 + 16;
            } while (true);
            c.A2 = c.A2 + 16;
            c.V0 = rdram.ReadU32(c.A3 + 0);
            rdram.WriteU32(c.A2 + 0, c.V0);
            // Each copy also gets +14 = 0x15F, +38 = 0x1BE and the copied +50 ORed with 0x35; the
            // last write of +50 happens after the loop exits.
            c.A1 = c.S6 << 3;
            c.V1 = c.S6 + 1;
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 - 1;
            c.A0 = rdram.ReadU16(c.S4 + 50);
            c.S6 = c.V1;
            rdram.WriteU8(c.S4 + 48, (byte)(c.V0));
            rdram.WriteU8(c.S4 + 24, (byte)(c.V0));
            c.V0 = (uint)((int)c.S6 < 0x00000010 ? 1 : 0);
            rdram.WriteU32(c.S4 + 0, c.T1);
            rdram.WriteU8(c.S4 + 36, (byte)(c.A1));
            rdram.WriteU8(c.S4 + 12, (byte)(c.A1));
            rdram.WriteU16(c.S4 + 14, (ushort)(c.T3));
            rdram.WriteU16(c.S4 + 38, (ushort)(c.T2));
            c.A0 = c.A0 | 0x35;
            if (c.V0 == 0)
            {
                break;
            }
            rdram.WriteU16(c.S4 + 50, (ushort)(c.A0));
        } while (true);
        rdram.WriteU16(c.S4 + 50, (ushort)(c.A0));
        c.V0 = 0x80;
        rdram.WriteU16(c.S5 + 138, (ushort)(c.V0));
        // (S0 xor +20) & 1 picks the arc: odd gives +158 = 0x100, +156 = 0 and +30 = 0x600; even
        // gives +158 = -0x100, +156 = 0x800 and +30 = 0x200. +144 becomes 0x100 either way.
        c.V0 = rdram.ReadU16(c.S5 + 20);
        c.V1 = 0x100;
        c.V0 = c.S0 ^ c.V0;
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
        {
            rdram.WriteU16(c.S5 + 144, (ushort)(c.V1));
            c.V0 = 0x600;
            rdram.WriteU16(c.S5 + 158, (ushort)(c.V1));
            rdram.WriteU16(c.S5 + 156, 0x0000);
        }
        else
        {
            rdram.WriteU16(c.S5 + 144, (ushort)(c.V1));
            c.V0 = 0xFFFFFF00;
            rdram.WriteU16(c.S5 + 158, (ushort)(c.V0));
            c.V0 = 0x800;
            rdram.WriteU16(c.S5 + 156, (ushort)(c.V0));
            c.V0 = 0x200;
        }
        rdram.WriteU16(c.S5 + 30, (ushort)(c.V0));
        // +174 is copied from the linked record before SetWeaponProperties_w0_010 reads it in mode
        // 0.
        c.V0 = rdram.ReadU32(c.S5 + 140);
        c.A0 = c.S5;
        c.V0 = rdram.ReadU16(c.V0 + 174);
        c.A1 = 0;
        rdram.WriteU16(c.S5 + 174, (ushort)(c.V0));
        c.RA = 0x8017C5D4;
        SetWeaponProperties_w0_010(c, m);
        // Bytes +70 and +71 become 0x10, +160 starts a 0x20-call delay, the routine at 0x80040000
        // - 0x3824 gets 0x69D and +44 advances; func_8017C5D4_w0_010 repeats this tail and the
        // drawing.
        c.V0 = 0x10;
        rdram.WriteU8(c.S5 + 70, (byte)(c.V0));
        rdram.WriteU8(c.S5 + 71, (byte)(c.V0));
        c.V0 = 0x20;
        rdram.WriteU16(c.S5 + 160, (ushort)(c.V0));
        c.V0 = 0x80040000;
        c.V0 = rdram.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x69D;
        c.RA = 0x8017C5FC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = rdram.ReadU16(c.S5 + 44);
        c.V0 = c.V0 + 1;
        rdram.WriteU16(c.S5 + 44, (ushort)(c.V0));
    }
    else
    {
        c.V0 = 1;
        if (c.A0 == c.V0)
        {
            // Step 1: +144 falls by 8 per call with a floor of 0, so 0x100 lasts 32 calls.
            c.V0 = rdram.ReadU16(c.S5 + 144);
            c.V0 = c.V0 - 8;
            rdram.WriteU16(c.S5 + 144, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if ((int)c.V0 < 0)
            {
                rdram.WriteU16(c.S5 + 144, 0x0000);
            }
            // While +160 counts down nothing moves; on the call it reaches 0, bit 0x08000000 of
            // +52 is set and bit 0x04000000 cleared (0xFBFF0000 | 0xFFFF = 0xFBFFFFFF).
            c.V0 = (uint)(short)rdram.ReadU16(c.S5 + 160);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                rdram.WriteU16(c.S5 + 160, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.V0 = 0xFBFF0000;
                }
                else
                {
                    c.V0 = 0xFBFF0000;
                    c.V0 = c.V0 | 0xFFFF;
                    c.V1 = rdram.ReadU32(c.S5 + 52);
                    c.A0 = 0x08000000;
                    c.V1 = c.V1 | c.A0;
                    c.V1 = c.V1 & c.V0;
                    rdram.WriteU32(c.S5 + 52, c.V1);
                }
                goto label_2;
            }
            // After the delay, signed +154 grows by 24 per call while below 0x280, so it can stop
            // at up to 0x280 + 23; +156 gains +158.
            c.V0 = (uint)(short)rdram.ReadU16(c.S5 + 154);
            c.V1 = c.V0;
            c.V0 = (uint)((int)c.V0 < 0x00000280 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 + 24;
            }
            else
            {
                c.V0 = c.V1 + 24;
                rdram.WriteU16(c.S5 + 154, (ushort)(c.V0));
            }
            // +30 gains (+158 * 7) / 4, with 3 added to negatives so the division rounds toward
            // zero: 0x100 gives 0x1C0 and -0x100 gives -0x1C0.
            c.V1 = (uint)(short)rdram.ReadU16(c.S5 + 158);
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 - c.V1;
            if ((int)c.V0 >= 0)
            {
                c.A0 = (uint)((int)c.V0 >> 2);
            }
            else
            {
                c.A0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.V0 + 3;
                c.A0 = (uint)((int)c.V0 >> 2);
            }
            c.S2 = (uint)(short)rdram.ReadU16(c.S5 + 156);
            c.V1 = rdram.ReadU16(c.S5 + 30);
            c.V0 = rdram.ReadU16(c.S5 + 158);
            c.V1 = c.V1 + c.A0;
            c.V0 = c.V0 + c.S2;
            rdram.WriteU16(c.S5 + 156, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The routine at 0x80040000 - 0x3824 gets 0x689 when bit 0x1000 of +156 changes in
            // this step and bit 0x100 of +48 is set; with a step of 0x100 that happens every 16
            // calls.
            c.V0 = c.S2 ^ c.V0;
            c.V0 = c.V0 & 0x1000;
            if (c.V0 == 0)
            {
                rdram.WriteU16(c.S5 + 30, (ushort)(c.V1));
            }
            else
            {
                rdram.WriteU16(c.S5 + 30, (ushort)(c.V1));
                c.V0 = rdram.ReadU16(c.S5 + 48);
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0)
                {
                    c.V0 = 0x80040000;
                    c.V0 = rdram.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x689;
                    c.RA = 0x8017C704;
                    Dispatcher.Call(c, m, c.V0);
                }
            }
            // The centre record advances: its halfwords +8 and +10 go to +18 and +22, the word at
            // +24 is added to the word at +16, then +18 and +22 are read back into +8 and +10; +18
            // lies inside the +16 word, so the value read back reflects the addition.
            c.V1 = rdram.ReadU32(c.S5 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S1 = c.V0 + c.V1;
            c.V0 = rdram.ReadU16(c.S1 + 8);
            c.A0 = rdram.ReadU16(c.S1 + 10);
            c.V1 = rdram.ReadU32(c.S1 + 24);
            rdram.WriteU16(c.S1 + 18, (ushort)(c.V0));
            c.V0 = rdram.ReadU32(c.S1 + 16);
            rdram.WriteU16(c.S1 + 22, (ushort)(c.A0));
            c.V0 = c.V0 + c.V1;
            rdram.WriteU32(c.S1 + 16, c.V0);
            c.V0 = rdram.ReadU16(c.S1 + 22);
            c.V1 = rdram.ReadU16(c.S1 + 18);
            rdram.WriteU16(c.S1 + 10, (ushort)(c.V0));
            rdram.WriteU16(c.S1 + 8, (ushort)(c.V1));
        }
    }
    // Drawing for every call that does not end the record: +0 and +4 become the centre words +16
    // and +20 plus rcos(+156) * +154 and -rsin(+156) * +154, and +152 counts calls.
    label_2:
    c.V1 = rdram.ReadU32(c.S5 + 100);
    c.S0 = (uint)(short)rdram.ReadU16(c.S5 + 156);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80080000;
    c.V1 = c.V1 + 0x6FEC;
    c.S1 = c.V0 + c.V1;
    c.A0 = c.S0;
    c.RA = 0x8017C78C;
    SoTN_main.rcos(c, m);
    c.V1 = (uint)(short)rdram.ReadU16(c.S5 + 154);
    long product1 = (long)(int)c.V0 * (long)(int)c.V1;
    c.LO = (uint)product1;
    c.HI = (uint)(product1 >> 32);
    c.S2 = c.LO;
    c.A0 = c.S0;
    c.RA = 0x8017C7A4;
    SoTN_main.rsin(c, m);
    // The sine is negated, so +4 receives -rsin * +154 while +0 receives +rcos * +154.
    c.V0 = 0x00000000 - c.V0;
    c.V1 = (uint)(short)rdram.ReadU16(c.S5 + 154);
    c.A1 = rdram.ReadU16(c.S5 + 152);
    // Four corners around (+2, +6) use angle +30 plus 0x787, 0x79, 0x879 and 0xF87, each
    // sign-extended to 16 bits and scaled as ((r >> 4) * 66) >> 8: (V0 << 5) + V0 is 33 * V0 and
    // << 1 makes 66. For r = 0x1000 the offset is 66.
    c.S0 = rdram.ReadU16(c.S5 + 30);
    long product2 = (long)(int)c.V0 * (long)(int)c.V1;
    c.LO = (uint)product2;
    c.HI = (uint)(product2 >> 32);
    c.A1 = c.A1 + 1;
    c.S0 = c.S0 + 0x787;
    c.S0 = c.S0 << 16;
    c.V0 = rdram.ReadU32(c.S1 + 16);
    c.S0 = (uint)((int)c.S0 >> 16);
    c.V0 = c.S2 + c.V0;
    rdram.WriteU32(c.S5 + 0, c.V0);
    c.V1 = rdram.ReadU32(c.S1 + 20);
    c.S2 = rdram.ReadU16(c.S5 + 2);
    rdram.WriteU16(c.S5 + 152, (ushort)(c.A1));
    c.V0 = c.LO;
    c.V0 = c.V0 + c.V1;
    rdram.WriteU32(c.S5 + 4, c.V0);
    c.S4 = rdram.ReadU32(c.S1 + 0);
    c.S3 = rdram.ReadU16(c.S5 + 6);
    c.A0 = c.S0;
    c.RA = 0x8017C7FC;
    SoTN_main.rcos(c, m);
    c.V0 = (uint)((int)c.V0 >> 4);
    c.V1 = c.V0 << 5;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 1;
    c.V1 = (uint)((int)c.V1 >> 8);
    c.V1 = c.S2 + c.V1;
    c.A0 = c.S0;
    // Corner values kept for the loop: SP+16/SP+32 are x and y of the +0x787 corner, S1 and SP+40
    // of +0x79, SP+24 and FP of +0x879, S2 and S3 of +0xF87; they are also written to the head at
    // +8/+10, +20/+22, +32/+34 and +44/+46.
    rdram.WriteU16(c.SP + 16, (ushort)(c.V1));
    rdram.WriteU16(c.S4 + 8, (ushort)(c.V1));
    c.RA = 0x8017C824;
    SoTN_main.rsin(c, m);
    c.V0 = (uint)((int)c.V0 >> 4);
    c.V1 = c.V0 << 5;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 1;
    c.V1 = (uint)((int)c.V1 >> 8);
    c.V1 = c.S3 - c.V1;
    rdram.WriteU16(c.SP + 32, (ushort)(c.V1));
    rdram.WriteU16(c.S4 + 10, (ushort)(c.V1));
    c.S0 = rdram.ReadU16(c.S5 + 30);
    c.S0 = c.S0 + 0x79;
    c.S0 = c.S0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 0x8017C860;
    SoTN_main.rcos(c, m);
    c.A0 = c.S0;
    c.V0 = (uint)((int)c.V0 >> 4);
    c.S1 = c.V0 << 5;
    c.S1 = c.S1 + c.V0;
    c.S1 = c.S1 << 1;
    c.S1 = (uint)((int)c.S1 >> 8);
    c.S1 = c.S2 + c.S1;
    rdram.WriteU16(c.S4 + 20, (ushort)(c.S1));
    c.RA = 0x8017C884;
    SoTN_main.rsin(c, m);
    c.V0 = (uint)((int)c.V0 >> 4);
    c.V1 = c.V0 << 5;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 1;
    c.V1 = (uint)((int)c.V1 >> 8);
    c.V1 = c.S3 - c.V1;
    rdram.WriteU16(c.SP + 40, (ushort)(c.V1));
    rdram.WriteU16(c.S4 + 22, (ushort)(c.V1));
    c.S0 = rdram.ReadU16(c.S5 + 30);
    c.S6 = 0;
    c.S0 = c.S0 + 0x879;
    c.S0 = c.S0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 0x8017C8C0;
    SoTN_main.rcos(c, m);
    c.V0 = (uint)((int)c.V0 >> 4);
    c.V1 = c.V0 << 5;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 1;
    c.V1 = (uint)((int)c.V1 >> 8);
    c.V1 = c.S2 + c.V1;
    c.A0 = c.S0;
    rdram.WriteU16(c.SP + 24, (ushort)(c.V1));
    rdram.WriteU16(c.S4 + 32, (ushort)(c.V1));
    c.RA = 0x8017C8E8;
    SoTN_main.rsin(c, m);
    c.V0 = (uint)((int)c.V0 >> 4);
    c.V1 = c.V0 << 5;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 1;
    c.V1 = (uint)((int)c.V1 >> 8);
    c.FP = c.S3 - c.V1;
    rdram.WriteU16(c.S4 + 34, (ushort)(c.FP));
    c.S0 = rdram.ReadU16(c.S5 + 30);
    c.S7 = 0x80180000;
    c.S7 = c.S7 - 0x5424;
    c.S0 = c.S0 + 0xF87;
    c.S0 = c.S0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 0x8017C924;
    SoTN_main.rcos(c, m);
    c.A0 = c.S0;
    c.V0 = (uint)((int)c.V0 >> 4);
    c.V1 = c.V0 << 5;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 1;
    c.V1 = (uint)((int)c.V1 >> 8);
    c.S2 = c.S2 + c.V1;
    rdram.WriteU16(c.S4 + 44, (ushort)(c.S2));
    c.RA = 0x8017C948;
    SoTN_main.rsin(c, m);
    c.V0 = (uint)((int)c.V0 >> 4);
    c.V1 = c.V0 << 5;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 1;
    c.V1 = (uint)((int)c.V1 >> 8);
    c.S3 = c.S3 - c.V1;
    // S1 and S2 are sign-extended so the differences below are signed 16-bit values.
    c.S1 = c.S1 << 16;
    c.S1 = (uint)((int)c.S1 >> 16);
    c.S2 = c.S2 << 16;
    c.S2 = (uint)((int)c.S2 >> 16);
    rdram.WriteU16(c.S4 + 46, (ushort)(c.S3));
    c.S4 = rdram.ReadU32(c.S4 + 0);
    // 16 slices: slice n (S6) gets the points n/16 and (n + 1)/16 along each edge, e.g. +8 = x0 +
    // (x1 - x0) * n / 16 and +20 = x0 + (x1 - x0) * (n + 1) / 16, with 15 added to negative
    // products so division rounds toward zero. With x0 = 100, x1 = 132 and n = 3 that gives 106
    // and 108.
    do
    {
        Interrupts.Poll(c, m);
        c.T4 = rdram.ReadU16(c.SP + 16);
        c.V0 = c.T4 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = c.S1 - c.V0;
        long product3 = (long)(int)c.V1 * (long)(int)c.S6;
        c.LO = (uint)product3;
        c.HI = (uint)(product3 >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            c.S0 = c.S6 + 1;
        }
        else
        {
            c.S0 = c.S6 + 1;
            c.V0 = c.V0 + 15;
        }
        long product4 = (long)(int)c.V1 * (long)(int)c.S0;
        c.LO = (uint)product4;
        c.HI = (uint)(product4 >> 32);
        c.T4 = rdram.ReadU16(c.SP + 16);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.T4 + c.V0;
        c.V1 = c.LO;
        if ((int)c.V1 >= 0)
        {
            rdram.WriteU16(c.S4 + 8, (ushort)(c.V0));
        }
        else
        {
            rdram.WriteU16(c.S4 + 8, (ushort)(c.V0));
            c.V1 = c.V1 + 15;
        }
        c.T4 = rdram.ReadU16(c.SP + 24);
        c.V0 = c.T4 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.A0 = c.S2 - c.V0;
        long product5 = (long)(int)c.A0 * (long)(int)c.S6;
        c.LO = (uint)product5;
        c.HI = (uint)(product5 >> 32);
        c.T4 = rdram.ReadU16(c.SP + 16);
        c.V0 = (uint)((int)c.V1 >> 4);
        c.V0 = c.T4 + c.V0;
        rdram.WriteU16(c.S4 + 20, (ushort)(c.V0));
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            long product6 = (long)(int)c.A0 * (long)(int)c.S0;
            c.LO = (uint)product6;
            c.HI = (uint)(product6 >> 32);
        }
        else
        {
            long product7 = (long)(int)c.A0 * (long)(int)c.S0;
            c.LO = (uint)product7;
            c.HI = (uint)(product7 >> 32);
            c.V0 = c.V0 + 15;
        }
        c.T4 = rdram.ReadU16(c.SP + 24);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.T4 + c.V0;
        c.A0 = c.LO;
        if ((int)c.A0 >= 0)
        {
            rdram.WriteU16(c.S4 + 32, (ushort)(c.V0));
        }
        else
        {
            rdram.WriteU16(c.S4 + 32, (ushort)(c.V0));
            c.A0 = c.A0 + 15;
        }
        c.T4 = rdram.ReadU16(c.SP + 40);
        c.V0 = c.T4 << 16;
        c.T4 = rdram.ReadU16(c.SP + 32);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = c.T4 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V0 - c.V1;
        long product8 = (long)(int)c.V1 * (long)(int)c.S6;
        c.LO = (uint)product8;
        c.HI = (uint)(product8 >> 32);
        c.T4 = rdram.ReadU16(c.SP + 24);
        c.V0 = (uint)((int)c.A0 >> 4);
        c.V0 = c.T4 + c.V0;
        rdram.WriteU16(c.S4 + 44, (ushort)(c.V0));
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            long product9 = (long)(int)c.V1 * (long)(int)c.S0;
            c.LO = (uint)product9;
            c.HI = (uint)(product9 >> 32);
        }
        else
        {
            long product10 = (long)(int)c.V1 * (long)(int)c.S0;
            c.LO = (uint)product10;
            c.HI = (uint)(product10 >> 32);
            c.V0 = c.V0 + 15;
        }
        c.T4 = rdram.ReadU16(c.SP + 32);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.T4 + c.V0;
        c.A0 = c.LO;
        if ((int)c.A0 >= 0)
        {
            rdram.WriteU16(c.S4 + 10, (ushort)(c.V0));
        }
        else
        {
            rdram.WriteU16(c.S4 + 10, (ushort)(c.V0));
            c.A0 = c.A0 + 15;
        }
        c.V0 = c.S3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = c.FP << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V0 - c.V1;
        long product11 = (long)(int)c.V1 * (long)(int)c.S6;
        c.LO = (uint)product11;
        c.HI = (uint)(product11 >> 32);
        c.T4 = rdram.ReadU16(c.SP + 32);
        c.V0 = (uint)((int)c.A0 >> 4);
        c.V0 = c.T4 + c.V0;
        rdram.WriteU16(c.S4 + 22, (ushort)(c.V0));
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            long product12 = (long)(int)c.V1 * (long)(int)c.S0;
            c.LO = (uint)product12;
            c.HI = (uint)(product12 >> 32);
        }
        else
        {
            long product13 = (long)(int)c.V1 * (long)(int)c.S0;
            c.LO = (uint)product13;
            c.HI = (uint)(product13 >> 32);
            c.V0 = c.V0 + 15;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.FP + c.V0;
        rdram.WriteU16(c.S4 + 34, (ushort)(c.V0));
        c.V0 = c.LO;
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 15;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.FP + c.V0;
        rdram.WriteU16(c.S4 + 46, (ushort)(c.V0));
        // Byte values per slice come from the table at 0x80180000 - 0x5424: entry n gives bytes
        // +4–6 and +28–30, entry (n + 1) mod 16 gives +16–18 and +40–42, each ((rsin + 0x1000) >>
        // 6) * +144 >> 8.
        c.A0 = (uint)(short)rdram.ReadU16(c.S7);
        c.RA = 0x8017CAEC;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 + 0x1000;
        c.V1 = (uint)(short)rdram.ReadU16(c.S5 + 144);
        c.V0 = (uint)((int)c.V0 >> 6);
        long product14 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product14;
        c.HI = (uint)(product14 >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            c.V1 = c.S0;
        }
        else
        {
            c.V1 = c.S0;
            c.V0 = c.V0 + 255;
        }
        // The shift is unsigned on the 32-bit value, after 255 has been added to negative
        // products.
        c.V0 = c.V0 >> 8;
        rdram.WriteU8(c.S4 + 30, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 29, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 28, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 6, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 5, (byte)(c.V0));
        if ((int)c.S0 >= 0)
        {
            rdram.WriteU8(c.S4 + 4, (byte)(c.V0));
        }
        else
        {
            rdram.WriteU8(c.S4 + 4, (byte)(c.V0));
            c.V1 = c.S6 + 16;
        }
        // The same mod-16 step as in the shield routine makes slice 15 read entry 0.
        c.V0 = (uint)((int)c.V1 >> 4);
        c.V0 = c.V0 << 4;
        c.V0 = c.S0 - c.V0;
        c.V0 = c.V0 << 1;
        c.T4 = 0x80180000;
        c.T4 = c.T4 - 0x5424;
        c.V0 = c.V0 + c.T4;
        c.A0 = (uint)(short)rdram.ReadU16(c.V0);
        c.RA = 0x8017CB58;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 + 0x1000;
        c.V1 = (uint)(short)rdram.ReadU16(c.S5 + 144);
        c.V0 = (uint)((int)c.V0 >> 6);
        long product15 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product15;
        c.HI = (uint)(product15 >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            c.S6 = c.S6 + 1;
        }
        else
        {
            c.S6 = c.S6 + 1;
            c.V0 = c.V0 + 255;
        }
        c.V0 = c.V0 >> 8;
        rdram.WriteU8(c.S4 + 42, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 41, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 40, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 18, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 17, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 16, (byte)(c.V0));
        c.V0 = rdram.ReadU16(c.S7);
        c.V1 = rdram.ReadU16(c.S5 + 138);
        c.V0 = c.V0 + c.V1;
        rdram.WriteU16(c.S7, (ushort)(c.V0));
        // Entry n grows by +138 (0x80 after setup); S6 counts slices and S4 follows the link to
        // the next slice record.
        c.V0 = (uint)((int)c.S6 < 0x00000010 ? 1 : 0);
        c.S4 = rdram.ReadU32(c.S4 + 0);
        if (c.V0 == 0)
        {
            break;
        }
        c.S7 = c.S7 + 2;
    } while (true);
    c.S7 = c.S7 + 2;
    label_3:
    c.RA = rdram.ReadU32(c.SP + 108);
    c.FP = rdram.ReadU32(c.SP + 104);
    c.S7 = rdram.ReadU32(c.SP + 100);
    c.S6 = rdram.ReadU32(c.SP + 96);
    c.S5 = rdram.ReadU32(c.SP + 92);
    c.S4 = rdram.ReadU32(c.SP + 88);
    c.S3 = rdram.ReadU32(c.SP + 84);
    c.S2 = rdram.ReadU32(c.SP + 80);
    c.S1 = rdram.ReadU32(c.SP + 76);
    c.S0 = rdram.ReadU32(c.SP + 72);
    c.SP += 112;
    return;
}

//; void func_8017C5D4_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8017C5D4_w0_010(CpuContext c, IMemory m)
{
    // Resumes the step-0 tail of func_ptr_80170024_w0_010 after its SetWeaponProperties_w0_010
    // call, whose return address is 0x8017C5D4, then runs the same drawing. It builds no frame: it
    // takes the record from S5, reloads S0–S7, FP and RA from SP+72 to SP+108 and raises SP by
    // 112, so it only works when entered with that 112-byte frame in place.
    PSMemory rdram = (PSMemory)m;
    c.V0 = 0x10;
    rdram.WriteU8(c.S5 + 70, (byte)(c.V0));
    rdram.WriteU8(c.S5 + 71, (byte)(c.V0));
    c.V0 = 0x20;
    rdram.WriteU16(c.S5 + 160, (ushort)(c.V0));
    c.V0 = 0x80040000;
    c.V0 = rdram.ReadU32(c.V0 - 0x3824);
    c.A0 = 0x69D;
    c.RA = 0x8017C5FC;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = rdram.ReadU16(c.S5 + 44);
    c.V0 = c.V0 + 1;
    rdram.WriteU16(c.S5 + 44, (ushort)(c.V0));
    // From here to the slice loop the steps match the drawing code of func_ptr_80170024_w0_010:
    // position from the +100 record, orbit by +156 and +154, four corners from +30.
    c.V1 = rdram.ReadU32(c.S5 + 100);
    c.S0 = (uint)(short)rdram.ReadU16(c.S5 + 156);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80080000;
    c.V1 = c.V1 + 0x6FEC;
    c.S1 = c.V0 + c.V1;
    c.A0 = c.S0;
    c.RA = 0x8017C78C;
    SoTN_main.rcos(c, m);
    c.V1 = (uint)(short)rdram.ReadU16(c.S5 + 154);
    long product1 = (long)(int)c.V0 * (long)(int)c.V1;
    c.LO = (uint)product1;
    c.HI = (uint)(product1 >> 32);
    c.S2 = c.LO;
    c.A0 = c.S0;
    c.RA = 0x8017C7A4;
    SoTN_main.rsin(c, m);
    c.V0 = 0x00000000 - c.V0;
    c.V1 = (uint)(short)rdram.ReadU16(c.S5 + 154);
    c.A1 = rdram.ReadU16(c.S5 + 152);
    c.S0 = rdram.ReadU16(c.S5 + 30);
    long product2 = (long)(int)c.V0 * (long)(int)c.V1;
    c.LO = (uint)product2;
    c.HI = (uint)(product2 >> 32);
    c.A1 = c.A1 + 1;
    c.S0 = c.S0 + 0x787;
    c.S0 = c.S0 << 16;
    c.V0 = rdram.ReadU32(c.S1 + 16);
    c.S0 = (uint)((int)c.S0 >> 16);
    c.V0 = c.S2 + c.V0;
    rdram.WriteU32(c.S5 + 0, c.V0);
    c.V1 = rdram.ReadU32(c.S1 + 20);
    c.S2 = rdram.ReadU16(c.S5 + 2);
    rdram.WriteU16(c.S5 + 152, (ushort)(c.A1));
    c.V0 = c.LO;
    c.V0 = c.V0 + c.V1;
    rdram.WriteU32(c.S5 + 4, c.V0);
    c.S4 = rdram.ReadU32(c.S1 + 0);
    c.S3 = rdram.ReadU16(c.S5 + 6);
    c.A0 = c.S0;
    c.RA = 0x8017C7FC;
    SoTN_main.rcos(c, m);
    c.V0 = (uint)((int)c.V0 >> 4);
    c.V1 = c.V0 << 5;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 1;
    c.V1 = (uint)((int)c.V1 >> 8);
    c.V1 = c.S2 + c.V1;
    c.A0 = c.S0;
    rdram.WriteU16(c.SP + 16, (ushort)(c.V1));
    rdram.WriteU16(c.S4 + 8, (ushort)(c.V1));
    c.RA = 0x8017C824;
    SoTN_main.rsin(c, m);
    c.V0 = (uint)((int)c.V0 >> 4);
    c.V1 = c.V0 << 5;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 1;
    c.V1 = (uint)((int)c.V1 >> 8);
    c.V1 = c.S3 - c.V1;
    rdram.WriteU16(c.SP + 32, (ushort)(c.V1));
    rdram.WriteU16(c.S4 + 10, (ushort)(c.V1));
    c.S0 = rdram.ReadU16(c.S5 + 30);
    c.S0 = c.S0 + 0x79;
    c.S0 = c.S0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 0x8017C860;
    SoTN_main.rcos(c, m);
    c.A0 = c.S0;
    c.V0 = (uint)((int)c.V0 >> 4);
    c.S1 = c.V0 << 5;
    c.S1 = c.S1 + c.V0;
    c.S1 = c.S1 << 1;
    c.S1 = (uint)((int)c.S1 >> 8);
    c.S1 = c.S2 + c.S1;
    rdram.WriteU16(c.S4 + 20, (ushort)(c.S1));
    c.RA = 0x8017C884;
    SoTN_main.rsin(c, m);
    c.V0 = (uint)((int)c.V0 >> 4);
    c.V1 = c.V0 << 5;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 1;
    c.V1 = (uint)((int)c.V1 >> 8);
    c.V1 = c.S3 - c.V1;
    rdram.WriteU16(c.SP + 40, (ushort)(c.V1));
    rdram.WriteU16(c.S4 + 22, (ushort)(c.V1));
    c.S0 = rdram.ReadU16(c.S5 + 30);
    c.S6 = 0;
    c.S0 = c.S0 + 0x879;
    c.S0 = c.S0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 0x8017C8C0;
    SoTN_main.rcos(c, m);
    c.V0 = (uint)((int)c.V0 >> 4);
    c.V1 = c.V0 << 5;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 1;
    c.V1 = (uint)((int)c.V1 >> 8);
    c.V1 = c.S2 + c.V1;
    c.A0 = c.S0;
    rdram.WriteU16(c.SP + 24, (ushort)(c.V1));
    rdram.WriteU16(c.S4 + 32, (ushort)(c.V1));
    c.RA = 0x8017C8E8;
    SoTN_main.rsin(c, m);
    c.V0 = (uint)((int)c.V0 >> 4);
    c.V1 = c.V0 << 5;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 1;
    c.V1 = (uint)((int)c.V1 >> 8);
    c.FP = c.S3 - c.V1;
    rdram.WriteU16(c.S4 + 34, (ushort)(c.FP));
    c.S0 = rdram.ReadU16(c.S5 + 30);
    c.S7 = 0x80180000;
    c.S7 = c.S7 - 0x5424;
    c.S0 = c.S0 + 0xF87;
    c.S0 = c.S0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 0x8017C924;
    SoTN_main.rcos(c, m);
    c.A0 = c.S0;
    c.V0 = (uint)((int)c.V0 >> 4);
    c.V1 = c.V0 << 5;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 1;
    c.V1 = (uint)((int)c.V1 >> 8);
    c.S2 = c.S2 + c.V1;
    rdram.WriteU16(c.S4 + 44, (ushort)(c.S2));
    c.RA = 0x8017C948;
    SoTN_main.rsin(c, m);
    c.V0 = (uint)((int)c.V0 >> 4);
    c.V1 = c.V0 << 5;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 1;
    c.V1 = (uint)((int)c.V1 >> 8);
    c.S3 = c.S3 - c.V1;
    c.S1 = c.S1 << 16;
    c.S1 = (uint)((int)c.S1 >> 16);
    c.S2 = c.S2 << 16;
    c.S2 = (uint)((int)c.S2 >> 16);
    rdram.WriteU16(c.S4 + 46, (ushort)(c.S3));
    c.S4 = rdram.ReadU32(c.S4 + 0);
    // Same 16-slice interpolation and angle-table byte values as in func_ptr_80170024_w0_010,
    // rounding negatives toward zero with +15 and +255.
    do
    {
        Interrupts.Poll(c, m);
        c.T4 = rdram.ReadU16(c.SP + 16);
        c.V0 = c.T4 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = c.S1 - c.V0;
        long product3 = (long)(int)c.V1 * (long)(int)c.S6;
        c.LO = (uint)product3;
        c.HI = (uint)(product3 >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            c.S0 = c.S6 + 1;
        }
        else
        {
            c.S0 = c.S6 + 1;
            c.V0 = c.V0 + 15;
        }
        long product4 = (long)(int)c.V1 * (long)(int)c.S0;
        c.LO = (uint)product4;
        c.HI = (uint)(product4 >> 32);
        c.T4 = rdram.ReadU16(c.SP + 16);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.T4 + c.V0;
        c.V1 = c.LO;
        if ((int)c.V1 >= 0)
        {
            rdram.WriteU16(c.S4 + 8, (ushort)(c.V0));
        }
        else
        {
            rdram.WriteU16(c.S4 + 8, (ushort)(c.V0));
            c.V1 = c.V1 + 15;
        }
        c.T4 = rdram.ReadU16(c.SP + 24);
        c.V0 = c.T4 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.A0 = c.S2 - c.V0;
        long product5 = (long)(int)c.A0 * (long)(int)c.S6;
        c.LO = (uint)product5;
        c.HI = (uint)(product5 >> 32);
        c.T4 = rdram.ReadU16(c.SP + 16);
        c.V0 = (uint)((int)c.V1 >> 4);
        c.V0 = c.T4 + c.V0;
        rdram.WriteU16(c.S4 + 20, (ushort)(c.V0));
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            long product6 = (long)(int)c.A0 * (long)(int)c.S0;
            c.LO = (uint)product6;
            c.HI = (uint)(product6 >> 32);
        }
        else
        {
            long product7 = (long)(int)c.A0 * (long)(int)c.S0;
            c.LO = (uint)product7;
            c.HI = (uint)(product7 >> 32);
            c.V0 = c.V0 + 15;
        }
        c.T4 = rdram.ReadU16(c.SP + 24);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.T4 + c.V0;
        c.A0 = c.LO;
        if ((int)c.A0 >= 0)
        {
            rdram.WriteU16(c.S4 + 32, (ushort)(c.V0));
        }
        else
        {
            rdram.WriteU16(c.S4 + 32, (ushort)(c.V0));
            c.A0 = c.A0 + 15;
        }
        c.T4 = rdram.ReadU16(c.SP + 40);
        c.V0 = c.T4 << 16;
        c.T4 = rdram.ReadU16(c.SP + 32);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = c.T4 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V0 - c.V1;
        long product8 = (long)(int)c.V1 * (long)(int)c.S6;
        c.LO = (uint)product8;
        c.HI = (uint)(product8 >> 32);
        c.T4 = rdram.ReadU16(c.SP + 24);
        c.V0 = (uint)((int)c.A0 >> 4);
        c.V0 = c.T4 + c.V0;
        rdram.WriteU16(c.S4 + 44, (ushort)(c.V0));
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            long product9 = (long)(int)c.V1 * (long)(int)c.S0;
            c.LO = (uint)product9;
            c.HI = (uint)(product9 >> 32);
        }
        else
        {
            long product10 = (long)(int)c.V1 * (long)(int)c.S0;
            c.LO = (uint)product10;
            c.HI = (uint)(product10 >> 32);
            c.V0 = c.V0 + 15;
        }
        c.T4 = rdram.ReadU16(c.SP + 32);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.T4 + c.V0;
        c.A0 = c.LO;
        if ((int)c.A0 >= 0)
        {
            rdram.WriteU16(c.S4 + 10, (ushort)(c.V0));
        }
        else
        {
            rdram.WriteU16(c.S4 + 10, (ushort)(c.V0));
            c.A0 = c.A0 + 15;
        }
        c.V0 = c.S3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = c.FP << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V0 - c.V1;
        long product11 = (long)(int)c.V1 * (long)(int)c.S6;
        c.LO = (uint)product11;
        c.HI = (uint)(product11 >> 32);
        c.T4 = rdram.ReadU16(c.SP + 32);
        c.V0 = (uint)((int)c.A0 >> 4);
        c.V0 = c.T4 + c.V0;
        rdram.WriteU16(c.S4 + 22, (ushort)(c.V0));
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            long product12 = (long)(int)c.V1 * (long)(int)c.S0;
            c.LO = (uint)product12;
            c.HI = (uint)(product12 >> 32);
        }
        else
        {
            long product13 = (long)(int)c.V1 * (long)(int)c.S0;
            c.LO = (uint)product13;
            c.HI = (uint)(product13 >> 32);
            c.V0 = c.V0 + 15;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.FP + c.V0;
        rdram.WriteU16(c.S4 + 34, (ushort)(c.V0));
        c.V0 = c.LO;
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 15;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.FP + c.V0;
        rdram.WriteU16(c.S4 + 46, (ushort)(c.V0));
        c.A0 = (uint)(short)rdram.ReadU16(c.S7);
        c.RA = 0x8017CAEC;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 + 0x1000;
        c.V1 = (uint)(short)rdram.ReadU16(c.S5 + 144);
        c.V0 = (uint)((int)c.V0 >> 6);
        long product14 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product14;
        c.HI = (uint)(product14 >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            c.V1 = c.S0;
        }
        else
        {
            c.V1 = c.S0;
            c.V0 = c.V0 + 255;
        }
        c.V0 = c.V0 >> 8;
        rdram.WriteU8(c.S4 + 30, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 29, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 28, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 6, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 5, (byte)(c.V0));
        if ((int)c.S0 >= 0)
        {
            rdram.WriteU8(c.S4 + 4, (byte)(c.V0));
        }
        else
        {
            rdram.WriteU8(c.S4 + 4, (byte)(c.V0));
            c.V1 = c.S6 + 16;
        }
        c.V0 = (uint)((int)c.V1 >> 4);
        c.V0 = c.V0 << 4;
        c.V0 = c.S0 - c.V0;
        c.V0 = c.V0 << 1;
        c.T4 = 0x80180000;
        c.T4 = c.T4 - 0x5424;
        c.V0 = c.V0 + c.T4;
        c.A0 = (uint)(short)rdram.ReadU16(c.V0);
        c.RA = 0x8017CB58;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 + 0x1000;
        c.V1 = (uint)(short)rdram.ReadU16(c.S5 + 144);
        c.V0 = (uint)((int)c.V0 >> 6);
        long product15 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product15;
        c.HI = (uint)(product15 >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            c.S6 = c.S6 + 1;
        }
        else
        {
            c.S6 = c.S6 + 1;
            c.V0 = c.V0 + 255;
        }
        c.V0 = c.V0 >> 8;
        rdram.WriteU8(c.S4 + 42, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 41, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 40, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 18, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 17, (byte)(c.V0));
        rdram.WriteU8(c.S4 + 16, (byte)(c.V0));
        c.V0 = rdram.ReadU16(c.S7);
        c.V1 = rdram.ReadU16(c.S5 + 138);
        c.V0 = c.V0 + c.V1;
        rdram.WriteU16(c.S7, (ushort)(c.V0));
        c.V0 = (uint)((int)c.S6 < 0x00000010 ? 1 : 0);
        c.S4 = rdram.ReadU32(c.S4 + 0);
        if (c.V0 == 0)
        {
            break;
        }
        c.S7 = c.S7 + 2;
    } while (true);
    c.S7 = c.S7 + 2;
    // The reloads read the frame the caller built, and SP rises by 112 to match it.
    c.RA = rdram.ReadU32(c.SP + 108);
    c.FP = rdram.ReadU32(c.SP + 104);
    c.S7 = rdram.ReadU32(c.SP + 100);
    c.S6 = rdram.ReadU32(c.SP + 96);
    c.S5 = rdram.ReadU32(c.SP + 92);
    c.S4 = rdram.ReadU32(c.SP + 88);
    c.S3 = rdram.ReadU32(c.SP + 84);
    c.S2 = rdram.ReadU32(c.SP + 80);
    c.S1 = rdram.ReadU32(c.SP + 76);
    c.S0 = rdram.ReadU32(c.SP + 72);
    c.SP += 112;
    return;
}

//; void func_ptr_80170028_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_ptr_80170028_w0_010(CpuContext c, IMemory m)
{
}

//; void WeaponUnused2C_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void WeaponUnused2C_w0_010(CpuContext c, IMemory m)
{
}

//; void WeaponUnused30_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void WeaponUnused30_w0_010(CpuContext c, IMemory m)
{
}

//; void WeaponUnused34_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void WeaponUnused34_w0_010(CpuContext c, IMemory m)
{
}

//; void WeaponUnused38_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void WeaponUnused38_w0_010(CpuContext c, IMemory m)
{
}

//; void WeaponUnused3C_w0_010(CpuContext, IMemory)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void WeaponUnused3C_w0_010(CpuContext c, IMemory m)
{
}

}
