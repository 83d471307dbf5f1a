/*
 * Runs one frame of the entity whose address is in A0, using an emulated CPU context and memory:
 * saved registers go to a 0x50-byte stack frame, and the halfword at entity+0x2C selects a handler
 * through a ten-entry address table. Handlers allocate a chain of 52-byte records at 0x80086FEC
 * linked by their first word (start index at entity+0x64), set them up, fill a 0xC00-byte buffer
 * through RBO6_BlitChar for LoadTPage, animate the records and destroy the entity. Handlers that
 * break reach a shared tail that spawns and ages records from the fourth on. All returns but the
 * default case go through RestoreFrame or RestoreAltFrame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo6
{
    /// <summary>
    /// Takes its argument in context.A0 (the entity address) and returns nothing; all results are
    /// stores into emulated memory and changes to the shared register context, which callers see
    /// after the method returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AB5A0_rbo6_Impl(CpuContext context, IMemory rdram)
    {
        // The typed reads and writes below come from PSMemory, so the cast throws
        // InvalidCastException if rdram is any other IMemory implementation.
        PSMemory mem = (PSMemory)(rdram);
        // Frame layout used throughout: saved registers sit at SP+0x30..0x48, SP+0x20..0x28 hold a
        // four-halfword rectangle and a halfword counter passed by address, and SP+0x10..0x18
        // carry the fifth and later arguments for LoadTPage.
        context.SP = context.SP - 0x50;
        // S1 is stored before it is overwritten with the entity address; reversing these two lines
        // would lose the caller's S1 value.
        mem.WriteU32(context.SP + 0x34, context.S1);
        context.S1 = context.A0;
        // RA and S0-S5 are saved so RestoreFrame can put back every callee-saved register this
        // method changes.
        mem.WriteU32(context.SP + 0x48, context.RA);
        mem.WriteU32(context.SP + 0x44, context.S5);
        mem.WriteU32(context.SP + 0x40, context.S4);
        mem.WriteU32(context.SP + 0x3C, context.S3);
        mem.WriteU32(context.SP + 0x38, context.S2);
        mem.WriteU32(context.SP + 0x30, context.S0);
        // Halfword +0x30 is the entity's parameter word and +0x2C its state index; V1 keeps the
        // state for the table lookup below.
        context.V0 = mem.ReadU16(context.S1 + 0x30);
        context.V1 = mem.ReadU16(context.S1 + 0x2C);
        // Both branches mask the parameter to its low 15 bits into S4; only the nonzero-state
        // branch also checks the override below.
        if (context.V1 == 0)
        {
            context.S4 = context.V0 & 0x7FFF;
        }
        else
        {
            context.S4 = context.V0 & 0x7FFF;
            // For states 1 to 4 a nonzero byte at +0x48 forces the state to 5 and V1 is reloaded
            // so the lookup uses the forced value. State 0 and states 5 and up are never
            // overridden.
            context.V0 = (uint)(context.V1 < 5 ? 1 : 0);
            if (context.V0 != 0)
            {
                context.V0 = mem.ReadU8(context.S1 + 0x48);
                if (context.V0 == 0)
                {
                    context.V0 = 5;
                }
                else
                {
                    context.V0 = 5;
                    mem.WriteU16(context.S1 + 0x2C, (ushort)context.V0);
                    context.V1 = mem.ReadU16(context.S1 + 0x2C);
                }
            }
        }
        // Only state values 0 to 9 have table entries; a state of 10 or more skips every handler
        // and goes straight to the shared tail.
        context.V0 = (uint)(context.V1 < 0xA ? 1 : 0);
        if (context.V0 == 0)
        {
            context.V0 = context.V1 << 2;
        }
        else
        {
            context.V0 = context.V1 << 2;
            // The table address is 0x801A0000 - 0x2FC4 + 4*state = 0x8019D03C + 4*state; for state
            // 3 the word is read from 0x8019D048.
            context.At = 0x801A0000;
            context.At = context.At + context.V0;
            context.V0 = mem.ReadU32(context.At - 0x2FC4);
            // The fetched word is a code address, and each case below matches one such address
            // rather than the state number itself.
            switch (context.V0)
            {
                // Setup handler: checks a per-parameter flag, finds a free slot, allocates records
                // and gives them their first layout and the starting motion values.
                case 0x801AB624:
                    // The byte table at 0x80097964 is indexed by the low 16 bits of S4; when its
                    // bit 0 is set the entity is destroyed at once and nothing else is set up.
                    context.V0 = context.S4 & 0xFFFF;
                    context.At = 0x80090000;
                    context.At = context.At + context.V0;
                    context.V0 = mem.ReadU8(context.At + 0x7964);
                    context.V0 = context.V0 & 0x1;
                    if (context.V0 != 0)
                    {
                        context.A0 = context.S1;
                        // RA is loaded with the return address the callee would see in emulated
                        // code; the C# call itself still returns to the next line.
                        context.RA = 0x801ABD6C;
                        DestroyEntity_rbo6(context, rdram);
                        RestoreFrame();
                        return;
                    }
                    // RBO6_InitializeEntity receives the data address 0x801804D4 in A0 and works
                    // on the entity through the shared context.
                    context.A0 = 0x80180000;
                    context.A0 = context.A0 + 0x4D4;
                    context.S0 = 0;
                    context.RA = 0x801AB654;
                    RBO6_InitializeEntity(context, rdram);
                    // S5 points at a table of 31 halfwords at 0x801B4004; a zero entry is a free
                    // slot, and a slot in use holds 0x10.
                    context.S5 = 0x801B0000;
                    context.S5 = context.S5 + 0x4004;
                    // Shifting left by 16 and then arithmetically right by 15 gives the slot
                    // number sign-extended from 16 bits and doubled, i.e. its byte offset: slot 5
                    // gives 0x50000 >> 15 = 10.
                    context.V0 = context.S0 << 16;
                    while (true)
                    {
                        Interrupts.Poll(context, rdram);
                        context.V0 = (uint)((int)context.V0 >> 15);
                        context.V0 = context.V0 + context.S5;
                        context.V0 = mem.ReadU16(context.V0);
                        // The first zero entry ends the search with S0 as its index.
                        if (context.V0 == 0)
                        {
                            context.V0 = context.S0 + 1;
                            break;
                        }
                        // S0 itself is incremented without masking; only the copy used for the
                        // compare is sign-extended from 16 bits.
                        context.V0 = context.S0 + 1;
                        context.S0 = context.V0;
                        context.V0 = context.V0 << 16;
                        context.V0 = (uint)((int)context.V0 >> 16);
                        // The search stops after slot 30, leaving S0 = 31 when no entry is free.
                        context.V0 = (uint)((int)context.V0 < 0x1F ? 1 : 0);
                        if (context.V0 == 0)
                        {
                            break;
                        }
                        context.V0 = context.S0 << 16;
                    }
                    context.V0 = context.S0 << 16;
                    // S3 is the sign-extended slot index; a value of 31 or more means no free slot
                    // was found.
                    context.S3 = (uint)((int)context.V0 >> 16);
                    context.V0 = (uint)((int)context.S3 < 0x1F ? 1 : 0);
                    // Stays false both when no slot was found and when the allocation call fails,
                    // so one failure path handles both cases.
                    bool primAllocated = false;
                    if (context.V0 == 0)
                    {
                        context.A0 = 4;
                    }
                    else
                    {
                        context.A0 = 4;
                        // The allocator is called through the function pointer stored at
                        // 0x8003C7B8, with 4 in A0 and 7 in A1.
                        context.V0 = 0x80040000;
                        context.V0 = mem.ReadU32(context.V0 - 0x3848);
                        context.A1 = 7;
                        context.RA = 0x801AB6B8;
                        Dispatcher.Call(context, rdram, context.V0);
                        context.V0 = context.V0 << 16;
                        // The result is sign-extended from 16 bits, so a returned 0xFFFF becomes
                        // 0xFFFFFFFF and counts as failure.
                        context.S2 = (uint)((int)context.V0 >> 16);
                        context.V0 = 0xFFFFFFFF;
                        primAllocated = context.S2 != context.V0;
                        // V1 holds the 0x800000 bit that is ORed into the entity flags at +0x34
                        // once allocation succeeds.
                        context.V1 = 0x800000;
                    }
                    if (!primAllocated)
                    {
                        // On failure the state is set to 0 and the method returns; the slot-table
                        // entry is left untouched since it is written only after success.
                        mem.WriteU16(context.S1 + 0x2C, 0);
                        RestoreFrame();
                        return;
                    }
                    context.V0 = mem.ReadU32(context.S1 + 0x34);
                    // +0x64 keeps the first record's index for every later handler and the shared
                    // tail, and +0x8C keeps the slot so it can be marked again each frame.
                    mem.WriteU32(context.S1 + 0x64, context.S2);
                    mem.WriteU16(context.S1 + 0x8C, (ushort)context.S0);
                    context.V0 = context.V0 | context.V1;
                    mem.WriteU32(context.S1 + 0x34, context.V0);
                    // The chosen slot entry is set to 0x10 so later searches skip it.
                    context.V0 = context.S3 << 1;
                    context.V0 = context.V0 + context.S5;
                    context.V1 = 0x10;
                    mem.WriteU16(context.V0, (ushort)context.V1);
                    // 0x8003C850 holds the address of a table of 16-byte entries indexed by the
                    // parameter; this entry's halfwords at +8 and +0xA go to A0 and A1, with the
                    // slot in A2, for the call through the pointer at 0x8003C82C.
                    context.V1 = 0x80040000;
                    context.V1 = mem.ReadU32(context.V1 - 0x37B0);
                    context.V0 = context.S4 << 4;
                    context.V0 = context.V0 + context.V1;
                    context.A0 = mem.ReadU16(context.V0 + 0x8);
                    context.A1 = mem.ReadU16(context.V0 + 0xA);
                    context.V0 = 0x80040000;
                    context.V0 = mem.ReadU32(context.V0 - 0x37D4);
                    context.A2 = context.S3;
                    context.RA = 0x801AB724;
                    Dispatcher.Call(context, rdram, context.V0);
                    // Computes index*52 through shifts and adds (3x, 12x, 13x, 52x). For index 3
                    // the record is at 0x80086FEC + 156 = 0x80087088.
                    context.V0 = context.S2 << 1;
                    context.V0 = context.V0 + context.S2;
                    context.V0 = context.V0 << 2;
                    context.V0 = context.V0 + context.S2;
                    context.V0 = context.V0 << 2;
                    context.V1 = 0x80080000;
                    context.V1 = context.V1 + 0x6FEC;
                    context.A2 = context.V0 + context.V1;
                    // With the base at 0x80086FEC this sum is zero only if the address arithmetic
                    // wraps, so the setup loop runs for any ordinary index.
                    if (context.A2 == 0)
                    {
                        context.A3 = 0;
                    }
                    else
                    {
                        context.A3 = 0;
                        context.T3 = 8;
                        context.T2 = 0x1A;
                        // Values come from the slot number S0. For slot 10: S0&7 = 2 gives T0 =
                        // 0x21 and A1 = 0x2F; S0&0x18 = 8 doubled to 0x10 gives A0 = 0x91 and V1 =
                        // 0x9F; T1 = 0x1DA.
                        context.T1 = context.S0 + 0x1D0;
                        context.V1 = context.S0;
                        context.V0 = context.V1 & 7;
                        context.V0 = context.V0 << 4;
                        context.T0 = context.V0 | 1;
                        context.A1 = context.V0 | 0xF;
                        context.V1 = context.V1 & 0x18;
                        context.V1 = context.V1 << 1;
                        context.A0 = context.V1 | 0x81;
                        context.V1 = context.V1 | 0x8F;
                        while (true)
                        {
                            Interrupts.Poll(context, rdram);
                            // Only the first record receives the slot-derived bytes and halfwords,
                            // and its +0x32 becomes 6.
                            if (context.A3 == 0)
                            {
                                context.V0 = 6;
                                mem.WriteU16(context.A2 + 0x1A, (ushort)context.T2);
                                mem.WriteU16(context.A2 + 0xE, (ushort)context.T1);
                                mem.WriteU8(context.A2 + 0x24, (byte)context.T0);
                                mem.WriteU8(context.A2 + 0xC, (byte)context.T0);
                                mem.WriteU8(context.A2 + 0x30, (byte)context.A1);
                                mem.WriteU8(context.A2 + 0x18, (byte)context.A1);
                                mem.WriteU8(context.A2 + 0x19, (byte)context.A0);
                                mem.WriteU8(context.A2 + 0xD, (byte)context.A0);
                                mem.WriteU8(context.A2 + 0x31, (byte)context.V1);
                                mem.WriteU8(context.A2 + 0x25, (byte)context.V1);
                                mem.WriteU16(context.A2 + 0x32, (ushort)context.V0);
                            }
                            else
                            {
                                context.V0 = 6;
                                // Every later record gets 8 at +0x32; the shared tail skips
                                // records holding 8 and picks them when spawning new ones.
                                mem.WriteU16(context.A2 + 0x32, (ushort)context.T3);
                            }
                            context.V0 = 0x7E;
                            // All records get 0x7E at +0x26, and the loop follows each record's
                            // first word until it reads zero.
                            mem.WriteU16(context.A2 + 0x26, (ushort)context.V0);
                            context.A2 = mem.ReadU32(context.A2);
                            if (context.A2 == 0)
                            {
                                break;
                            }
                            context.A3 = context.A3 + 1;
                        }
                        context.A3 = context.A3 + 1;
                    }
                    context.V0 = 0xFFFF8000;
                    // Starting motion: halfword +0x04 = 0x8000, word +0x0C = 0x4000, countdown
                    // +0x90 = 0x40 and step +0x94 = -0x200; the next handler consumes these
                    // values.
                    mem.WriteU16(context.S1 + 0x04, (ushort)context.V0);
                    context.V0 = 0x4000;
                    mem.WriteU32(context.S1 + 0xC, context.V0);
                    context.V0 = 0x40;
                    mem.WriteU16(context.S1 + 0x90, (ushort)context.V0);
                    context.V0 = 0xFFFFFE00;
                    mem.WriteU32(context.S1 + 0x94, context.V0);
                    break;
                // Oscillation handler: adds the step to +0x0C each frame and reverses the step
                // whenever the 0x40-frame countdown runs out.
                case 0x801AB7F4:
                    context.V0 = mem.ReadU32(context.S1 + 0xC);
                    context.V1 = mem.ReadU16(context.S1 + 0x90);
                    context.A0 = mem.ReadU32(context.S1 + 0x94);
                    // Over one 64-frame run the value moves by 64 * 0x200 = 0x8000; starting at
                    // 0x4000 with step -0x200 it reaches -0x4000, then the step becomes +0x200.
                    context.V1 = context.V1 - 1;
                    context.V0 = context.V0 + context.A0;
                    mem.WriteU16(context.S1 + 0x90, (ushort)context.V1);
                    // The countdown is compared in 16 bits, so the reload to 0x40 happens exactly
                    // when the stored halfword reaches zero.
                    context.V1 = context.V1 & 0xFFFF;
                    if (context.V1 != 0)
                    {
                        mem.WriteU32(context.S1 + 0xC, context.V0);
                    }
                    else
                    {
                        mem.WriteU32(context.S1 + 0xC, context.V0);
                        context.V0 = mem.ReadU32(context.S1 + 0x94);
                        context.V1 = 0x40;
                        mem.WriteU16(context.S1 + 0x90, (ushort)context.V1);
                        context.V0 = 0u - context.V0;
                        mem.WriteU32(context.S1 + 0x94, context.V0);
                    }
                    context.RA = 0x801AB834;
                    // func_801A8C88 runs after the motion update, so it sees this frame's values
                    // at +0x0C and +0x94.
                    func_801A8C88(context, rdram);
                    // The slot entry is written as 0x10 again each frame using the index saved at
                    // +0x8C, sign-extended from 16 bits, in the same table at 0x801B4004.
                    context.V0 = (uint)((short)mem.ReadU16(context.S1 + 0x8C));
                    context.V1 = 0x10;
                    context.V0 = context.V0 << 1;
                    context.At = 0x801B0000;
                    context.At = context.At + context.V0;
                    mem.WriteU16(context.At + 0x4004, (ushort)context.V1);
                    break;
                case 0x801AB854:
                    // S0 is the parameter's low 16 bits; it goes to the routine whose address is
                    // stored at 0x8003C848, with 0x2000 in A1.
                    context.S0 = context.S4 & 0xFFFF;
                    context.A0 = context.S0;
                    context.V0 = 0x80040000;
                    context.V0 = mem.ReadU32(context.V0 - 0x37B8);
                    context.A1 = 0x2000;
                    context.RA = 0x801AB870;
                    Dispatcher.Call(context, rdram, context.V0);
                    context.V0 = (uint)(context.S0 < 0x16 ? 1 : 0);
                    if (context.V0 != 0)
                    {
                        context.A0 = context.SP + 0x20;
                    }
                    else
                    {
                        context.A0 = context.SP + 0x20;
                        context.V0 = (uint)(context.S0 < 0x14 ? 1 : 0);
                        if (context.V0 != 0)
                        {
                            // Flips bit 1 of the same per-parameter flag byte that the setup
                            // handler tests for bit 0.
                            context.At = 0x80090000;
                            context.At = context.At + context.S0;
                            context.V0 = mem.ReadU8(context.At + 0x7964);
                            context.V0 = context.V0 ^ 2;
                            context.At = 0x80090000;
                            context.At = context.At + context.S0;
                            mem.WriteU8(context.At + 0x7964, (byte)context.V0);
                        }
                    }
                    context.A1 = 0;
                    context.A2 = 0;
                    context.A3 = 0;
                    // Sets bit 0x10000 in the entity flags before the records are laid out again.
                    context.V0 = mem.ReadU32(context.S1 + 0x34);
                    context.V1 = 0x10000;
                    context.V0 = context.V0 | context.V1;
                    mem.WriteU32(context.S1 + 0x34, context.V0);
                    // Builds a rectangle at SP+0x20 as four halfwords (0, 0x100, 0x40, 0x10) and
                    // passes its address in A0 with zeros in A1-A3 to SoTN_main.ClearImage.
                    context.V0 = 0x100;
                    mem.WriteU16(context.SP + 0x22, (ushort)context.V0);
                    context.V0 = 0x40;
                    mem.WriteU16(context.SP + 0x24, (ushort)context.V0);
                    context.V0 = 0x10;
                    mem.WriteU16(context.SP + 0x20, 0);
                    mem.WriteU16(context.SP + 0x26, (ushort)context.V0);
                    context.RA = 0x801AB8E4;
                    SoTN_main.ClearImage(context, rdram);
                    // Loop constants: A0 = 0x80 and A1 = 0xA7 go into the later records' corner
                    // halfwords, and T0 = 0x10 into the first record.
                    context.A3 = 0;
                    context.T0 = 0x10;
                    context.A0 = 0x80;
                    context.V1 = mem.ReadU32(context.S1 + 0x64);
                    context.A1 = 0xA7;
                    context.V0 = context.V1 << 1;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V1 = 0x80080000;
                    context.V1 = context.V1 + 0x6FEC;
                    // A2 starts at the entity's first record; this do-while covers exactly three
                    // records and does not check for a zero link.
                    context.A2 = context.V0 + context.V1;
                    do
                    {
                        Interrupts.Poll(context, rdram);
                        if (context.A3 == 0)
                        {
                            context.V0 = 6;
                            mem.WriteU8(context.A2 + 0x7, (byte)context.V0);
                            context.V0 = 0xA0;
                            mem.WriteU16(context.A2 + 0xA, (ushort)context.V0);
                            context.V0 = 0xF0;
                            mem.WriteU8(context.A2 + 0x18, (byte)context.V0);
                            context.V0 = 0x1A1;
                            mem.WriteU16(context.A2 + 0xE, (ushort)context.V0);
                            context.V0 = 0x1FE;
                            mem.WriteU16(context.A2 + 0x26, (ushort)context.V0);
                            context.V0 = 0x8;
                            mem.WriteU16(context.A2 + 0x1A, (ushort)context.T0);
                            mem.WriteU16(context.A2 + 0x8, (ushort)context.T0);
                            mem.WriteU8(context.A2 + 0xC, 0);
                            mem.WriteU8(context.A2 + 0xD, 0);
                            mem.WriteU8(context.A2 + 0x19, (byte)context.T0);
                        }
                        else
                        {
                            // Records two and three get type byte 3, all four corner halfword
                            // pairs set to (0x80, 0xA7) and every colour byte cleared, giving a
                            // zero-size shape whose corners later handlers pull apart.
                            context.V0 = 3;
                            mem.WriteU8(context.A2 + 0x7, (byte)context.V0);
                            context.V0 = 1;
                            mem.WriteU16(context.A2 + 0x2C, (ushort)context.A0);
                            mem.WriteU16(context.A2 + 0x20, (ushort)context.A0);
                            mem.WriteU16(context.A2 + 0x14, (ushort)context.A0);
                            mem.WriteU16(context.A2 + 0x8, (ushort)context.A0);
                            mem.WriteU16(context.A2 + 0x2E, (ushort)context.A1);
                            mem.WriteU16(context.A2 + 0x22, (ushort)context.A1);
                            mem.WriteU16(context.A2 + 0x16, (ushort)context.A1);
                            mem.WriteU16(context.A2 + 0xA, (ushort)context.A1);
                            mem.WriteU8(context.A2 + 0x28, 0);
                            mem.WriteU8(context.A2 + 0x1C, 0);
                            mem.WriteU8(context.A2 + 0x10, 0);
                            mem.WriteU8(context.A2 + 0x4, 0);
                            mem.WriteU8(context.A2 + 0x29, 0);
                            mem.WriteU8(context.A2 + 0x1D, 0);
                            mem.WriteU8(context.A2 + 0x11, 0);
                            mem.WriteU8(context.A2 + 0x5, 0);
                            mem.WriteU8(context.A2 + 0x2A, 0);
                            mem.WriteU8(context.A2 + 0x1E, 0);
                            mem.WriteU8(context.A2 + 0x12, 0);
                            // Record three (index 2) gets 0x80 in the +0x05 group of colour bytes;
                            // record two (index 1) gets it in the +0x06 group. The groups are the
                            // four bytes spaced 12 apart.
                            if (context.A3 != context.V0)
                            {
                                mem.WriteU8(context.A2 + 0x6, 0);
                                mem.WriteU8(context.A2 + 0x29, (byte)context.A0);
                                mem.WriteU8(context.A2 + 0x1D, (byte)context.A0);
                                mem.WriteU8(context.A2 + 0x11, (byte)context.A0);
                                mem.WriteU8(context.A2 + 0x5, (byte)context.A0);
                            }
                            else
                            {
                                mem.WriteU8(context.A2 + 0x6, 0);
                                mem.WriteU8(context.A2 + 0x2A, (byte)context.A0);
                                mem.WriteU8(context.A2 + 0x1E, (byte)context.A0);
                                mem.WriteU8(context.A2 + 0x12, (byte)context.A0);
                                mem.WriteU8(context.A2 + 0x6, (byte)context.A0);
                            }
                            // Both later records get 0x1FD at +0x26 and 0x11 at +0x32; the +0x32
                            // value comes through V0 to the shared store after the branch.
                            context.V0 = 0x1FD;
                            mem.WriteU16(context.A2 + 0x26, (ushort)context.V0);
                            context.V0 = 0x11;
                        }
                        mem.WriteU16(context.A2 + 0x32, (ushort)context.V0);
                        context.A2 = mem.ReadU32(context.A2);
                        context.A3 = context.A3 + 1;
                        context.V0 = (uint)((int)context.A3 < 3 ? 1 : 0);
                    } while (context.V0 != 0);
                    // Moves the entity to the next state so this layout is done only once.
                    context.V0 = mem.ReadU16(context.S1 + 0x2C);
                    context.V0 = context.V0 + 1;
                    mem.WriteU16(context.S1 + 0x2C, (ushort)context.V0);
                    break;
                // Text handler: clears a buffer, feeds two zero-terminated byte strings through
                // RBO6_BlitChar and uploads the result with LoadTPage.
                case 0x801ABA14:
                    context.S0 = 0;
                    // S3 is the buffer at 0x8007EFE4; A3 counts down from 0xBFF and the loop stops
                    // once it goes negative, so exactly 0xC00 bytes are zeroed.
                    context.S3 = 0x80080000;
                    context.S3 = context.S3 - 0x101C;
                    context.V0 = context.S3;
                    context.A0 = 0x80180000;
                    // The first string's address is read from the word at 0x80181238.
                    context.A0 = mem.ReadU32(context.A0 + 0x1238);
                    context.A3 = 0xBFF;
                    mem.WriteU16(context.SP + 0x28, 0);
                    while (true)
                    {
                        Interrupts.Poll(context, rdram);
                        mem.WriteU8(context.V0, 0);
                        context.A3 = context.A3 - 1;
                        if ((int)context.A3 < 0)
                        {
                            break;
                        }
                        context.V0 = context.V0 + 1;
                    }
                    context.V0 = context.V0 + 1;
                    // The halfword at SP+0x28 is passed by address to each RBO6_BlitChar call,
                    // which updates it; its final value is stored at +0x7E below.
                    mem.WriteU16(context.SP + 0x28, 0);
                    // S2 = parameter * 16, the offset of this entity's entry in the 16-byte table
                    // whose address is at 0x8003C850.
                    context.S2 = context.S4 << 4;
                    while (true)
                    {
                        Interrupts.Poll(context, rdram);
                        context.V0 = mem.ReadU8(context.A0);
                        // A nonzero byte is drawn; the zero that ends the first string switches to
                        // the second, and the zero that ends the second ends the loop, with S0
                        // marking which string is current.
                        if (context.V0 != 0)
                        {
                            context.A1 = context.SP + 0x28;
                        }
                        else
                        {
                            context.A1 = context.SP + 0x28;
                            if (context.S0 != 0)
                            {
                                context.S0 = 1;
                                break;
                            }
                            context.S0 = 1;
                            context.V0 = 0x80040000;
                            context.V0 = mem.ReadU32(context.V0 - 0x37B0);
                            context.V0 = context.S2 + context.V0;
                            // The second string's address is the first word of the parameter's
                            // 16-byte entry.
                            context.A0 = mem.ReadU32(context.V0);
                            continue;
                        }
                        context.A2 = context.S3;
                        context.A3 = 0xC0;
                        context.RA = 0x801ABA8C;
                        // RBO6_BlitChar takes the string position, the counter address, the buffer
                        // and 0xC0, and its V0 result becomes the next read position.
                        RBO6_BlitChar(context, rdram);
                        context.A0 = context.V0;
                    }
                    // LoadTPage gets the buffer in A0, zeros in A1-A3 and 0x100, 0x180, 0x10 as
                    // its fifth to seventh arguments at SP+0x10..0x18.
                    context.A0 = context.S3;
                    context.A1 = 0;
                    context.A2 = 0;
                    context.A3 = 0;
                    context.V0 = 0x100;
                    mem.WriteU32(context.SP + 0x10, context.V0);
                    context.V0 = 0x180;
                    mem.WriteU32(context.SP + 0x14, context.V0);
                    context.V0 = 0x10;
                    mem.WriteU32(context.SP + 0x18, context.V0);
                    context.RA = 0x801ABAC0;
                    SoTN_main.LoadTPage(context, rdram);
                    context.V0 = mem.ReadU16(context.S1 + 0x2C);
                    // +0x7C is reset for use as a frame counter by the next handlers, and +0x7E
                    // keeps the counter value from SP+0x28.
                    mem.WriteU16(context.S1 + 0x7C, 0);
                    context.V1 = mem.ReadU16(context.SP + 0x28);
                    context.V0 = context.V0 + 1;
                    mem.WriteU16(context.S1 + 0x7E, (ushort)context.V1);
                    mem.WriteU16(context.S1 + 0x2C, (ushort)context.V0);
                    break;
                // Spread handler: moves corner halfwords of the second and third records outward
                // for eight frames.
                case 0x801ABADC:
                    context.V1 = mem.ReadU32(context.S1 + 0x64);
                    context.A3 = 0;
                    context.V0 = context.V1 << 1;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.At = 0x80080000;
                    context.At = context.At + context.V0;
                    // This reads the first record's link word, so A2 starts at the second record
                    // and the two passes touch records two and three only.
                    context.A2 = mem.ReadU32(context.At + 0x6FEC);
                    do
                    {
                        Interrupts.Poll(context, rdram);
                        if (context.A3 == 0)
                        {
                            context.A0 = mem.ReadU16(context.A2 + 0x16);
                            context.A1 = mem.ReadU16(context.A2 + 0x2E);
                            context.V0 = mem.ReadU16(context.A2 + 0x20);
                            context.V1 = mem.ReadU16(context.A2 + 0x2C);
                            context.A0 = context.A0 - 4;
                            context.A1 = context.A1 + 2;
                            context.V0 = context.V0 - 3;
                            context.V1 = context.V1 + 3;
                            mem.WriteU16(context.A2 + 0x20, (ushort)context.V0);
                            mem.WriteU16(context.A2 + 0x2C, (ushort)context.V1);
                        }
                        else
                        {
                            // In record three the moves are -2 at +0x16, +4 at +0x2E, and -3/+3 at
                            // +0x08/+0x14.
                            context.A0 = mem.ReadU16(context.A2 + 0x16);
                            context.A1 = mem.ReadU16(context.A2 + 0x2E);
                            context.V0 = mem.ReadU16(context.A2 + 0x8);
                            context.V1 = mem.ReadU16(context.A2 + 0x14);
                            context.A0 = context.A0 - 2;
                            context.A1 = context.A1 + 4;
                            context.V0 = context.V0 - 3;
                            context.V1 = context.V1 + 3;
                            mem.WriteU16(context.A2 + 0x8, (ushort)context.V0);
                            mem.WriteU16(context.A2 + 0x14, (ushort)context.V1);
                        }
                        // Each new +0x16 value is copied to +0x0A and each +0x2E value to +0x22,
                        // keeping the paired corners equal.
                        mem.WriteU16(context.A2 + 0x16, (ushort)context.A0);
                        mem.WriteU16(context.A2 + 0xA, (ushort)context.A0);
                        mem.WriteU16(context.A2 + 0x2E, (ushort)context.A1);
                        mem.WriteU16(context.A2 + 0x22, (ushort)context.A1);
                        context.A2 = mem.ReadU32(context.A2);
                        context.A3 = context.A3 + 1;
                        context.V0 = (uint)((int)context.A3 < 2 ? 1 : 0);
                    } while (context.V0 != 0);
                    // Ends the handler after eight calls through the shared +0x7C counter.
                    AdvanceFadeStep();
                    break;
                // Reshape handler: sets corner positions of records two to four from the +0x7C
                // frame counter and four halfword tables, and lowers one colour byte group by 0x10
                // per frame.
                case 0x801ABB8C:
                    context.A3 = 0;
                    context.A2 = 0x924A0000;
                    context.A1 = mem.ReadU16(context.S1 + 0x7C);
                    context.A2 = context.A2 | 0x2493;
                    // With counter c: V1 = 12*(c+1), A0 = 120*c, and the halfword-table offset is
                    // 2*c. The four tables at 0x8018123C/124C/125C/126C are 16 bytes apart, enough
                    // for counter values 0 to 7.
                    context.V0 = context.A1 + 1;
                    context.V1 = context.V0 << 1;
                    context.V1 = context.V1 + context.V0;
                    context.V1 = context.V1 << 2;
                    context.A0 = context.A1 << 4;
                    context.A0 = context.A0 - context.A1;
                    context.A0 = context.A0 << 3;
                    // The signed 64-bit product is split into LO and HI the way the emulated
                    // multiply leaves it; only HI is used below.
                    long scaleProduct = (long)(int)context.A0 * (long)(int)context.A2;
                    context.LO = (uint)scaleProduct;
                    context.HI = (uint)(scaleProduct >> 32);
                    context.V0 = 0x80;
                    context.T1 = context.V0 - context.V1;
                    context.T0 = context.V1 + 0x80;
                    context.V1 = mem.ReadU32(context.S1 + 0x64);
                    context.A1 = context.A1 << 1;
                    context.V0 = context.V1 << 1;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.At = 0x80080000;
                    context.At = context.At + context.V0;
                    context.A2 = mem.ReadU32(context.At + 0x6FEC);
                    // A0 = (HI + 120c) >> 2 minus the sign bit. For c = 2: 240 times the signed
                    // constant gives HI = -103, -103 + 240 = 137, 137 >> 2 = 34; T1 = 0x80 - 36 =
                    // 0x5C and T0 = 0xA4.
                    context.V0 = context.HI;
                    context.V0 = context.V0 + context.A0;
                    context.V0 = (uint)((int)context.V0 >> 2);
                    context.A0 = (uint)((int)context.A0 >> 31);
                    context.A0 = context.V0 - context.A0;
                    // A2 again starts at the second record; this loop covers three records without
                    // checking for a zero link.
                    do
                    {
                        Interrupts.Poll(context, rdram);
                        if (context.A3 == 0)
                        {
                            // The second record gets first halfwords (T0, T1, 0x68 + A0, 0x98 -
                            // A0) at +0x08, +0x14, +0x20, +0x2C, second halfwords from the tables
                            // at 0x8018124C and 0x8018123C plus 0xA7, and 0x10 taken off the +0x2A
                            // colour byte.
                            context.V0 = context.A0 + 0x68;
                            mem.WriteU16(context.A2 + 0x20, (ushort)context.V0);
                            context.V0 = 0x98;
                            context.V0 = context.V0 - context.A0;
                            mem.WriteU16(context.A2 + 0x14, (ushort)context.T1);
                            mem.WriteU16(context.A2 + 0x8, (ushort)context.T0);
                            mem.WriteU16(context.A2 + 0x2C, (ushort)context.V0);
                            context.At = 0x80180000;
                            context.At = context.At + context.A1;
                            context.V0 = mem.ReadU16(context.At + 0x124C);
                            context.V0 = context.V0 + 0xA7;
                            mem.WriteU16(context.A2 + 0x16, (ushort)context.V0);
                            mem.WriteU16(context.A2 + 0xA, (ushort)context.V0);
                            context.V0 = mem.ReadU8(context.A2 + 0x2A);
                            context.At = 0x80180000;
                            context.At = context.At + context.A1;
                            context.V1 = mem.ReadU16(context.At + 0x123C);
                            context.V0 = context.V0 - 0x10;
                            context.V1 = context.V1 + 0xA7;
                            mem.WriteU8(context.A2 + 0x2A, (byte)context.V0);
                            mem.WriteU8(context.A2 + 0x1E, (byte)context.V0);
                        }
                        else
                        {
                            // Later records mirror that layout: 0x68 + A0 and 0x98 - A0 go to
                            // +0x08 and +0x14 and T1, T0 to +0x2C and +0x20, with the tables at
                            // 0x8018125C and 0x8018126C and the +0x11 colour byte.
                            context.V0 = context.A0 + 0x68;
                            mem.WriteU16(context.A2 + 0x8, (ushort)context.V0);
                            context.V0 = 0x98;
                            context.V0 = context.V0 - context.A0;
                            mem.WriteU16(context.A2 + 0x14, (ushort)context.V0);
                            mem.WriteU16(context.A2 + 0x2C, (ushort)context.T1);
                            mem.WriteU16(context.A2 + 0x20, (ushort)context.T0);
                            context.At = 0x80180000;
                            context.At = context.At + context.A1;
                            context.V0 = mem.ReadU16(context.At + 0x125C);
                            context.V0 = context.V0 + 0xA7;
                            mem.WriteU16(context.A2 + 0x16, (ushort)context.V0);
                            mem.WriteU16(context.A2 + 0xA, (ushort)context.V0);
                            context.V0 = mem.ReadU8(context.A2 + 0x11);
                            context.At = 0x80180000;
                            context.At = context.At + context.A1;
                            context.V1 = mem.ReadU16(context.At + 0x126C);
                            context.V0 = context.V0 - 0x10;
                            context.V1 = context.V1 + 0xA7;
                            mem.WriteU8(context.A2 + 0x11, (byte)context.V0);
                            mem.WriteU8(context.A2 + 0x5, (byte)context.V0);
                        }
                        // V1 holds the second table's value plus 0xA7 from whichever branch ran,
                        // and it goes to both +0x2E and +0x22.
                        mem.WriteU16(context.A2 + 0x2E, (ushort)context.V1);
                        mem.WriteU16(context.A2 + 0x22, (ushort)context.V1);
                        context.A2 = mem.ReadU32(context.A2);
                        context.A3 = context.A3 + 1;
                        context.V0 = (uint)((int)context.A3 < 3 ? 1 : 0);
                    } while (context.V0 != 0);
                    // Shares the eight-frame counter with the spread handler, so this handler also
                    // lasts eight frames before the state advances.
                    AdvanceFadeStep();
                    break;
                // Hold handler: positions the first record from the text width, counts frames in
                // +0x7C and destroys the entity when the count reaches 0x61.
                case 0x801ABD04:
                    context.V1 = mem.ReadU32(context.S1 + 0x64);
                    context.V0 = context.V1 << 1;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V1 = 0x80080000;
                    context.V1 = context.V1 + 0x6FEC;
                    context.A2 = context.V0 + context.V1;
                    context.V1 = mem.ReadU16(context.S1 + 0x7E);
                    context.V0 = 0x80;
                    // Writing 0 to the first record's +0x32 changes it from the 6 given at setup.
                    mem.WriteU16(context.A2 + 0x32, 0);
                    // The first record's +0x08 becomes 0x80 minus the counter value stored at
                    // +0x7E; a value of 0x30 gives 0x50.
                    context.V0 = context.V0 - context.V1;
                    mem.WriteU16(context.A2 + 0x8, (ushort)context.V0);
                    context.V0 = mem.ReadU16(context.S1 + 0x7C);
                    context.V0 = context.V0 + 1;
                    mem.WriteU16(context.S1 + 0x7C, (ushort)context.V0);
                    // +0x7C is 0 on entry from the reshape handler, so frames where the count
                    // reaches 1 to 0x60 return through the shared tail, and the frame where it
                    // reaches 0x61 destroys the entity.
                    context.V0 = mem.ReadU16(context.S1 + 0x7C);
                    context.V0 = (uint)(context.V0 < 0x61 ? 1 : 0);
                    if (context.V0 != 0)
                    {
                        break;
                    }
                    context.A0 = context.S1;
                    context.RA = 0x801ABD6C;
                    DestroyEntity_rbo6(context, rdram);
                    RestoreFrame();
                    return;
                // This case does nothing itself and goes straight to the shared tail.
                case 0x801ABE64:
                    break;
                // Setup for a framed text box: these cases work on the entity whose address is in
                // S0 and return through RestoreAltFrame.
                case 0x801AC1D4:
                    context.A0 = 0x80180000;
                    context.A0 = context.A0 + 0x4D4;
                    context.RA = 0x801AC1E4;
                    RBO6_InitializeEntity(context, rdram);
                    context.V1 = 0x10000;
                    context.V0 = mem.ReadU32(context.S0 + 0x34);
                    context.A0 = mem.ReadU16(context.S0 + 0x30);
                    // Sets bit 0x10000 and flips bit 0x8000000 of the flags in one value, then
                    // stores it in either branch.
                    context.V0 = context.V0 | context.V1;
                    context.V1 = 0x8000000;
                    context.V0 = context.V0 ^ context.V1;
                    if (context.A0 != 0)
                    {
                        mem.WriteU32(context.S0 + 0x34, context.V0);
                    }
                    else
                    {
                        // A zero parameter at +0x30 is replaced with 0x60; the last handler in
                        // this group compares its frame counter against it.
                        mem.WriteU32(context.S0 + 0x34, context.V0);
                        context.V0 = 0x60;
                        mem.WriteU16(context.S0 + 0x30, (ushort)context.V0);
                    }
                    // Calls the allocator through the pointer at 0x8003C7B8 with 4 and 3; a
                    // sign-extended result of -1 sets the state to 0 and returns.
                    context.A0 = 4;
                    context.V0 = 0x80040000;
                    context.V0 = mem.ReadU32(context.V0 - 0x3848);
                    context.A1 = 3;
                    context.RA = 0x801AC224;
                    Dispatcher.Call(context, rdram, context.V0);
                    context.V0 = context.V0 << 16;
                    context.A0 = (uint)((int)context.V0 >> 16);
                    context.V0 = 0xFFFFFFFF;
                    if (context.A0 == context.V0)
                    {
                        context.V0 = context.A0 << 1;
                        mem.WriteU16(context.S0 + 0x2C, 0);
                        RestoreAltFrame();
                        return;
                    }
                    // Same 52-byte stride and 0x80086FEC base as the other handlers: the record
                    // address is base + index*52.
                    context.V0 = context.A0 << 1;
                    context.V0 = context.V0 + context.A0;
                    context.V0 = context.V0 << 2;
                    context.V0 = context.V0 + context.A0;
                    context.V0 = context.V0 << 2;
                    context.V1 = 0x80080000;
                    context.V1 = context.V1 + 0x6FEC;
                    context.A1 = context.V0 + context.V1;
                    context.V0 = mem.ReadU32(context.S0 + 0x34);
                    context.V1 = 0x800000;
                    mem.WriteU32(context.S0 + 0x64, context.A0);
                    context.V0 = context.V0 | context.V1;
                    if (context.A1 == 0)
                    {
                        mem.WriteU32(context.S0 + 0x34, context.V0);
                    }
                    else
                    {
                        mem.WriteU32(context.S0 + 0x34, context.V0);
                        context.V0 = 8;
                        // Every record in the chain starts with 8 at +0x32.
                        do
                        {
                            Interrupts.Poll(context, rdram);
                            mem.WriteU16(context.A1 + 0x32, (ushort)context.V0);
                            context.A1 = mem.ReadU32(context.A1);
                        } while (context.A1 != 0);
                    }
                    // +0x7C points at a byte string: its first two bytes become the width at +0x80
                    // and height at +0x82, and +0x7C moves past them to the text that follows.
                    context.A0 = mem.ReadU32(context.S0 + 0x7C);
                    context.V0 = mem.ReadU8(context.A0);
                    mem.WriteU16(context.S0 + 0x80, (ushort)context.V0);
                    context.V0 = mem.ReadU32(context.S0 + 0x7C);
                    context.V1 = mem.ReadU8(context.A0 + 1);
                    context.V0 = context.V0 + 2;
                    mem.WriteU32(context.S0 + 0x7C, context.V0);
                    mem.WriteU16(context.S0 + 0x82, (ushort)context.V1);
                    RestoreAltFrame();
                    return;
                // Lays out the box: clears a 0x40-wide area at row 0x180 whose height is the
                // halfword at +0x82, then positions the first record around the entity's halfwords
                // at +0x02 and +0x06 and the later ones as a border four units outside it.
                case 0x801AC2B8:
                    context.A0 = context.SP + 0x20;
                    context.A1 = 0;
                    context.A2 = 0;
                    context.V0 = 0x180;
                    mem.WriteU16(context.SP + 0x22, (ushort)context.V0);
                    context.V0 = 0x40;
                    mem.WriteU16(context.SP + 0x20, 0);
                    mem.WriteU16(context.SP + 0x24, (ushort)context.V0);
                    context.V0 = mem.ReadU16(context.S0 + 0x82);
                    context.A3 = 0;
                    mem.WriteU16(context.SP + 0x26, (ushort)context.V0);
                    context.RA = 0x801AC2E8;
                    SoTN_main.ClearImage(context, rdram);
                    context.V1 = mem.ReadU32(context.S0 + 0x64);
                    context.V0 = context.V1 << 1;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V1 = 0x80080000;
                    context.V1 = context.V1 + 0x6FEC;
                    context.A1 = context.V0 + context.V1;
                    if (context.A1 == 0)
                    {
                        context.A2 = 0;
                    }
                    else
                    {
                        context.A2 = 0;
                        context.A0 = 0x80;
                        while (true)
                        {
                            Interrupts.Poll(context, rdram);
                            if (context.A2 == 0)
                            {
                                context.V0 = 6;
                                mem.WriteU8(context.A1 + 0x7, (byte)context.V0);
                                context.V0 = 0x10;
                                mem.WriteU16(context.A1 + 0x1A, (ushort)context.V0);
                                context.V0 = mem.ReadU16(context.S0 + 0x80);
                                context.V1 = mem.ReadU16(context.S0 + 0x2);
                                context.V0 = context.V0 >> 1;
                                context.V1 = context.V1 - context.V0;
                                mem.WriteU16(context.A1 + 0x8, (ushort)context.V1);
                                context.V0 = mem.ReadU16(context.S0 + 0x82);
                                context.V1 = mem.ReadU16(context.S0 + 0x6);
                                mem.WriteU8(context.A1 + 0xC, 0);
                                mem.WriteU8(context.A1 + 0xD, (byte)context.A0);
                                context.V0 = context.V0 >> 1;
                                context.V1 = context.V1 - context.V0;
                                mem.WriteU16(context.A1 + 0xA, (ushort)context.V1);
                                context.V0 = mem.ReadU8(context.S0 + 0x80);
                                mem.WriteU8(context.A1 + 0x18, (byte)context.V0);
                                context.V1 = mem.ReadU8(context.S0 + 0x82);
                                context.V0 = 0x1A1;
                                mem.WriteU16(context.A1 + 0xE, (ushort)context.V0);
                                context.V0 = 0x1FD;
                                mem.WriteU16(context.A1 + 0x26, (ushort)context.V0);
                                context.V0 = 8;
                                mem.WriteU16(context.A1 + 0x32, (ushort)context.V0);
                                mem.WriteU8(context.A1 + 0x19, (byte)context.V1);
                            }
                            else
                            {
                                // Later records get 0x80 in the +0x06 group for index 1 and in the
                                // +0x05 group otherwise; their first halfwords span (+0x02 - w/2 -
                                // 4) to (+0x02 + w/2 + 4), e.g. 92 to 164 for the values above.
                                context.V0 = 3;
                                mem.WriteU8(context.A1 + 0x7, (byte)context.V0);
                                context.V1 = mem.ReadU16(context.S0 + 0x80);
                                context.V0 = mem.ReadU16(context.S0 + 0x2);
                                context.V1 = context.V1 >> 1;
                                context.V0 = context.V0 - context.V1;
                                context.V0 = context.V0 - 4;
                                mem.WriteU16(context.A1 + 0x20, (ushort)context.V0);
                                mem.WriteU16(context.A1 + 0x8, (ushort)context.V0);
                                context.V1 = mem.ReadU16(context.S0 + 0x80);
                                context.V0 = mem.ReadU16(context.S0 + 0x2);
                                mem.WriteU8(context.A1 + 0x28, 0);
                                mem.WriteU8(context.A1 + 0x1C, 0);
                                mem.WriteU8(context.A1 + 0x10, 0);
                                mem.WriteU8(context.A1 + 0x4, 0);
                                mem.WriteU8(context.A1 + 0x29, 0);
                                mem.WriteU8(context.A1 + 0x1D, 0);
                                mem.WriteU8(context.A1 + 0x11, 0);
                                mem.WriteU8(context.A1 + 0x5, 0);
                                mem.WriteU8(context.A1 + 0x2A, 0);
                                mem.WriteU8(context.A1 + 0x1E, 0);
                                mem.WriteU8(context.A1 + 0x12, 0);
                                mem.WriteU8(context.A1 + 0x6, 0);
                                context.V1 = context.V1 >> 1;
                                context.V0 = context.V0 + context.V1;
                                context.V0 = context.V0 + 4;
                                mem.WriteU16(context.A1 + 0x2C, (ushort)context.V0);
                                mem.WriteU16(context.A1 + 0x14, (ushort)context.V0);
                                context.V0 = 1;
                                // Index 1 puts +0x06 - h/2 - 4 into all four second halfwords and
                                // index 2 or more puts +0x06 + h/2 + 4, so they form flat top and
                                // bottom edges.
                                if (context.A2 == context.V0)
                                {
                                    context.V1 = mem.ReadU16(context.S0 + 0x82);
                                    context.V0 = mem.ReadU16(context.S0 + 0x6);
                                    mem.WriteU8(context.A1 + 0x2A, (byte)context.A0);
                                    mem.WriteU8(context.A1 + 0x1E, (byte)context.A0);
                                    mem.WriteU8(context.A1 + 0x12, (byte)context.A0);
                                    mem.WriteU8(context.A1 + 0x6, (byte)context.A0);
                                    context.V1 = context.V1 >> 1;
                                    context.V0 = context.V0 - context.V1;
                                    context.V0 = context.V0 - 4;
                                }
                                else
                                {
                                    context.V1 = mem.ReadU16(context.S0 + 0x82);
                                    context.V0 = mem.ReadU16(context.S0 + 0x6);
                                    mem.WriteU8(context.A1 + 0x29, (byte)context.A0);
                                    mem.WriteU8(context.A1 + 0x1D, (byte)context.A0);
                                    mem.WriteU8(context.A1 + 0x11, (byte)context.A0);
                                    mem.WriteU8(context.A1 + 0x5, (byte)context.A0);
                                    context.V1 = context.V1 >> 1;
                                    context.V0 = context.V0 + context.V1;
                                    context.V0 = context.V0 + 4;
                                }
                                mem.WriteU16(context.A1 + 0x2E, (ushort)context.V0);
                                mem.WriteU16(context.A1 + 0x22, (ushort)context.V0);
                                mem.WriteU16(context.A1 + 0x16, (ushort)context.V0);
                                mem.WriteU16(context.A1 + 0xA, (ushort)context.V0);
                                context.V0 = 0x1FC;
                                mem.WriteU16(context.A1 + 0x26, (ushort)context.V0);
                                context.V0 = 0x11;
                                mem.WriteU16(context.A1 + 0x32, (ushort)context.V0);
                            }
                            context.A1 = mem.ReadU32(context.A1);
                            if (context.A1 == 0)
                            {
                                break;
                            }
                            context.A2 = context.A2 + 1;
                        }
                        context.A2 = context.A2 + 1;
                    }
                    // Advances the state after one layout pass.
                    context.V0 = mem.ReadU16(context.S0 + 0x2C);
                    context.V0 = context.V0 + 1;
                    mem.WriteU16(context.S0 + 0x2C, (ushort)context.V0);
                    RestoreAltFrame();
                    return;
                // Draws the box text: clears (width/2)*height bytes of the buffer at 0x8007EFE4,
                // draws the text from +0x7C, then uploads it with LoadTPage.
                case 0x801AC494:
                    context.V0 = mem.ReadU16(context.S0 + 0x80);
                    context.V1 = mem.ReadU16(context.S0 + 0x82);
                    context.V0 = context.V0 >> 1;
                    // For width 64 and height 16 the clear covers 32 * 16 = 512 bytes; a product
                    // of zero or less skips the clear loop.
                    long areaProduct = (long)(int)context.V0 * (long)(int)context.V1;
                    context.LO = (uint)areaProduct;
                    context.HI = (uint)(areaProduct >> 32);
                    context.S2 = 0x80080000;
                    context.S2 = context.S2 - 0x101C;
                    context.S1 = context.S2;
                    context.A0 = mem.ReadU32(context.S0 + 0x7C);
                    context.A2 = 0;
                    context.V0 = context.LO;
                    if ((int)context.V0 <= 0)
                    {
                        mem.WriteU16(context.SP + 0x28, 0);
                    }
                    else
                    {
                        mem.WriteU16(context.SP + 0x28, 0);
                        while (true)
                        {
                            Interrupts.Poll(context, rdram);
                            mem.WriteU8(context.S1, 0);
                            context.V0 = mem.ReadU16(context.S0 + 0x80);
                            context.V1 = mem.ReadU16(context.S0 + 0x82);
                            context.V0 = context.V0 >> 1;
                            // The product is recomputed from +0x80 and +0x82 on every pass rather
                            // than kept from before the loop.
                            long clearProduct = (long)(int)context.V0 * (long)(int)context.V1;
                            context.LO = (uint)clearProduct;
                            context.HI = (uint)(clearProduct >> 32);
                            context.A2 = context.A2 + 1;
                            context.V0 = context.LO;
                            context.V0 = (uint)((int)context.A2 < (int)context.V0 ? 1 : 0);
                            if (context.V0 == 0)
                            {
                                break;
                            }
                            context.S1 = context.S1 + 1;
                        }
                        context.S1 = context.S1 + 1;
                        context.S1 = context.S2;
                    }
                    // S3 = 1 is the line-break code: byte 0 ends the text, byte 1 restarts the
                    // counter at SP+0x28 and moves the write position to buffer + width*8, and
                    // other bytes are drawn.
                    context.S3 = 1;
                    while (true)
                    {
                        Interrupts.Poll(context, rdram);
                        context.V0 = mem.ReadU8(context.A0);
                        if (context.V0 == 0)
                        {
                            context.A1 = 0;
                            break;
                        }
                        context.A1 = 0;
                        if (context.V0 != context.S3)
                        {
                            context.A1 = context.SP + 0x28;
                        }
                        else
                        {
                            context.A1 = context.SP + 0x28;
                            context.V0 = mem.ReadU16(context.S0 + 0x80);
                            context.A0 = context.A0 + 1;
                            mem.WriteU16(context.SP + 0x28, 0);
                            context.V0 = context.V0 << 3;
                            // The new position is always measured from the buffer start, so a
                            // second line break returns to the same offset.
                            context.S1 = context.S2 + context.V0;
                            continue;
                        }
                        context.A3 = mem.ReadU16(context.S0 + 0x80);
                        context.A2 = context.S1;
                        context.A3 = context.A3 >> 1;
                        context.RA = 0x801AC534;
                        // A3 carries half the width; V0 returns the next read position.
                        RBO6_BlitChar(context, rdram);
                        context.A0 = context.V0;
                    }
                    // LoadTPage gets the buffer in A0, zeros in A1-A3 (A1 was zeroed when the text
                    // ended), and 0x180, width and height as stack arguments.
                    context.A0 = context.S2;
                    context.V0 = 0x180;
                    mem.WriteU32(context.SP + 0x10, context.V0);
                    context.V0 = mem.ReadU16(context.S0 + 0x80);
                    context.A2 = 0;
                    mem.WriteU32(context.SP + 0x14, context.V0);
                    context.V0 = mem.ReadU16(context.S0 + 0x82);
                    context.A3 = 0;
                    mem.WriteU32(context.SP + 0x18, context.V0);
                    context.RA = 0x801AC564;
                    SoTN_main.LoadTPage(context, rdram);
                    context.V0 = mem.ReadU16(context.S0 + 0x2C);
                    // +0x86 starts at 0 as the frame counter for the next two handlers.
                    mem.WriteU16(context.S0 + 0x86, 0);
                    context.V0 = context.V0 + 1;
                    mem.WriteU16(context.S0 + 0x2C, (ushort)context.V0);
                    RestoreAltFrame();
                    return;
                // Grow handler: for eight frames stretches the first record's corners apart and
                // lowers one colour byte group by 0x10 per frame.
                case 0x801AC56C:
                    context.V0 = mem.ReadU16(context.S0 + 0x86);
                    context.V1 = mem.ReadU32(context.S0 + 0x64);
                    context.V0 = context.V0 + 1;
                    mem.WriteU16(context.S0 + 0x86, (ushort)context.V0);
                    context.V0 = context.V1 << 1;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.At = 0x80080000;
                    context.At = context.At + context.V0;
                    context.A1 = mem.ReadU32(context.At + 0x6FEC);
                    if (context.A1 == 0)
                    {
                        context.A2 = 0;
                    }
                    else
                    {
                        context.A2 = 0;
                        while (true)
                        {
                            Interrupts.Poll(context, rdram);
                            if (context.A2 == 0)
                            {
                                // The offset is ((height + 8) * counter) / 8. For height 16 at
                                // counter 4: 24 * 4 = 96 and 96 >> 3 = 12 below +0x0A; adding 7
                                // first makes a negative product round toward zero like signed
                                // division.
                                context.V0 = mem.ReadU16(context.S0 + 0x82);
                                context.V1 = mem.ReadU16(context.S0 + 0x86);
                                context.V0 = context.V0 + 8;
                                long growProduct = (long)(int)context.V0 * (long)(int)context.V1;
                                context.LO = (uint)growProduct;
                                context.HI = (uint)(growProduct >> 32);
                                context.V0 = context.LO;
                                if ((int)context.V0 < 0)
                                {
                                    context.V0 = context.V0 + 7;
                                }
                                context.V0 = (uint)((int)context.V0 >> 3);
                                context.V1 = mem.ReadU16(context.A1 + 0xA);
                                context.A0 = mem.ReadU8(context.A1 + 0x12);
                                context.V1 = context.V1 + context.V0;
                                context.A0 = context.A0 - 0x10;
                                mem.WriteU16(context.A1 + 0x2E, (ushort)context.V1);
                                mem.WriteU16(context.A1 + 0x22, (ushort)context.V1);
                                mem.WriteU8(context.A1 + 0x12, (byte)context.A0);
                                mem.WriteU8(context.A1 + 0x6, (byte)context.A0);
                            }
                            else
                            {
                                // Later records move their +0x16/+0x0A halfwords up by the same
                                // offset, measured from +0x22, and lower the +0x29 colour group.
                                context.V0 = mem.ReadU16(context.S0 + 0x82);
                                context.V1 = mem.ReadU16(context.S0 + 0x86);
                                context.V0 = context.V0 + 8;
                                long shrinkProduct = (long)(int)context.V0 * (long)(int)context.V1;
                                context.LO = (uint)shrinkProduct;
                                context.HI = (uint)(shrinkProduct >> 32);
                                context.V0 = context.LO;
                                if ((int)context.V0 < 0)
                                {
                                    context.V0 = context.V0 + 7;
                                }
                                context.V0 = (uint)((int)context.V0 >> 3);
                                context.V1 = mem.ReadU16(context.A1 + 0x22);
                                context.A0 = mem.ReadU8(context.A1 + 0x29);
                                context.V1 = context.V1 - context.V0;
                                context.A0 = context.A0 - 0x10;
                                mem.WriteU16(context.A1 + 0x16, (ushort)context.V1);
                                mem.WriteU16(context.A1 + 0xA, (ushort)context.V1);
                                mem.WriteU8(context.A1 + 0x29, (byte)context.A0);
                                mem.WriteU8(context.A1 + 0x1D, (byte)context.A0);
                            }
                            context.A1 = mem.ReadU32(context.A1);
                            if (context.A1 == 0)
                            {
                                break;
                            }
                            context.A2 = context.A2 + 1;
                        }
                        context.A2 = context.A2 + 1;
                    }
                    context.V1 = mem.ReadU16(context.S0 + 0x86);
                    context.V0 = 8;
                    // After the eighth frame the counter is reset and the state advances.
                    if (context.V1 == context.V0)
                    {
                        context.V0 = mem.ReadU16(context.S0 + 0x2C);
                        mem.WriteU16(context.S0 + 0x86, 0);
                        context.V0 = context.V0 + 1;
                        mem.WriteU16(context.S0 + 0x2C, (ushort)context.V0);
                    }
                    RestoreAltFrame();
                    return;
                // Closing handler: counts frames in +0x86 and destroys the entity once the count
                // passes the parameter halfword at +0x30.
                case 0x801AC670:
                    context.V1 = mem.ReadU32(context.S0 + 0x64);
                    context.V0 = context.V1 << 1;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.At = 0x80080000;
                    context.At = context.At + context.V0;
                    // 0x80080000 + 0x701E is 0x80086FEC + 0x32, so this zeroes the first record's
                    // +0x32 halfword.
                    mem.WriteU16(context.At + 0x701E, 0);
                    context.V0 = mem.ReadU16(context.S0 + 0x86);
                    context.V0 = context.V0 + 1;
                    mem.WriteU16(context.S0 + 0x86, (ushort)context.V0);
                    context.V1 = mem.ReadU16(context.S0 + 0x86);
                    context.V0 = mem.ReadU16(context.S0 + 0x30);
                    // The test is strict: with +0x30 = 0x60 the entity is destroyed on the frame
                    // the counter reaches 0x61.
                    context.V0 = (uint)(context.V0 < context.V1 ? 1 : 0);
                    if (context.V0 != 0)
                    {
                        context.A0 = context.S0;
                        context.RA = 0x801AC6C8;
                        DestroyEntity_rbo6(context, rdram);
                    }
                    RestoreAltFrame();
                    return;
                // Any other table word is handed to Dispatcher.Call as a target address, and the
                // method returns straight after that call.
                default:
                    // Trigger a function call from the jump table
                    Dispatcher.Call(context, rdram, context.V0);
                    return;
            }
        }

        // Spawning runs only while the state is 0 or 1; the aging pass below runs for every state
        // that reaches this point.
        context.V0 = mem.ReadU16(context.S1 + 0x2C);
        context.V0 = (uint)(context.V0 < 2 ? 1 : 0);
        if (context.V0 != 0)
        {
            context.A1 = 0x80040000;
            // RBO6_BlinkItem gets the entity in A0 and the halfword at 0x8003C998 in A1.
            context.A1 = mem.ReadU16(context.A1 - 0x3668);
            context.A0 = context.S1;
            context.RA = 0x801ABE88;
            RBO6_BlinkItem(context, rdram);
            context.V0 = mem.ReadU32(context.S1 + 0x64);
            context.A3 = 2;
            context.V1 = context.V0 << 1;
            context.V1 = context.V1 + context.V0;
            context.V1 = context.V1 << 2;
            context.V1 = context.V1 + context.V0;
            context.V1 = context.V1 << 2;
            context.V0 = 0x80080000;
            context.V0 = context.V0 + 0x6FEC;
            context.A2 = context.V1 + context.V0;
            // Three link hops from the first record, so A2 ends at the fourth record of the chain.
            do
            {
                Interrupts.Poll(context, rdram);
                context.A2 = mem.ReadU32(context.A2);
                context.A3 = context.A3 - 1;
            } while ((int)context.A3 >= 0);
            context.V0 = mem.ReadU16(context.S1 + 0x80);
            // +0x80 is a delay in frames; while it is nonzero it is only counted down and nothing
            // is spawned.
            if (context.V0 != 0)
            {
                context.A3 = 0;
                context.V0 = mem.ReadU16(context.S1 + 0x80);
                context.V0 = context.V0 - 1;
                mem.WriteU16(context.S1 + 0x80, (ushort)context.V0);
            }
            else
            {
                context.A3 = 0;
                context.V1 = 8;
                // Checks up to four records from the fourth onward and uses the first whose +0x32
                // is 8.
                do
                {
                    Interrupts.Poll(context, rdram);
                    context.V0 = mem.ReadU16(context.A2 + 0x32);
                    if (context.V0 == context.V1)
                    {
                        context.A3 = context.A3 + 1;
                        Interrupts.Poll(context, rdram);
                        // The chosen record gets fixed bytes at +0x0C/+0x0D, +0x18/+0x19,
                        // +0x24/+0x25, +0x30/+0x31 and halfwords at +0x0E and +0x1A.
                        context.V0 = 0x1A;
                        mem.WriteU16(context.A2 + 0x1A, (ushort)context.V0);
                        context.V0 = 0x1B1;
                        mem.WriteU16(context.A2 + 0xE, (ushort)context.V0);
                        context.V0 = 0x10;
                        mem.WriteU8(context.A2 + 0x30, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x18, (byte)context.V0);
                        context.V0 = 0x50;
                        mem.WriteU8(context.A2 + 0x19, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0xD, (byte)context.V0);
                        context.V0 = 0x60;
                        mem.WriteU8(context.A2 + 0x24, 0);
                        mem.WriteU8(context.A2 + 0xC, 0);
                        mem.WriteU8(context.A2 + 0x31, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x25, (byte)context.V0);
                        context.V1 = mem.ReadU16(context.S1 + 0x82);
                        context.S0 = mem.ReadU16(context.S1 + 0x02);
                        // The low three bits of +0x82 index eight-halfword tables at 0x8018127C
                        // and 0x8018128C, giving offsets from the entity's halfwords at +0x02 and
                        // +0x06.
                        context.V1 = context.V1 & 7;
                        context.V1 = context.V1 << 1;
                        context.At = 0x80180000;
                        context.At = context.At + context.V1;
                        context.V0 = mem.ReadU16(context.At + 0x127C);
                        context.V0 = context.S0 + context.V0;
                        // The record becomes a 12-unit square centred on that point: for +0x02 =
                        // 100 and a table value of 3, the first halfwords are 97 and 109.
                        context.A0 = context.V0 - 6;
                        context.V0 = context.V0 + 6;
                        mem.WriteU16(context.A2 + 0x20, (ushort)context.A0);
                        mem.WriteU16(context.A2 + 0x8, (ushort)context.A0);
                        mem.WriteU16(context.A2 + 0x2C, (ushort)context.V0);
                        mem.WriteU16(context.A2 + 0x14, (ushort)context.V0);
                        context.S0 = mem.ReadU16(context.S1 + 0x6);
                        context.At = 0x80180000;
                        context.At = context.At + context.V1;
                        context.V1 = mem.ReadU16(context.At + 0x128C);
                        context.V0 = 0x80;
                        // All twelve colour bytes start at 0x80, and the tail's aging pass lowers
                        // them from there.
                        mem.WriteU8(context.A2 + 0x28, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x1C, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x10, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x4, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x29, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x1D, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x11, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x5, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x2A, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x1E, (byte)context.V0);
                        context.V1 = context.S0 + context.V1;
                        context.A0 = context.V1 - 6;
                        context.V1 = context.V1 + 6;
                        mem.WriteU16(context.A2 + 0x16, (ushort)context.A0);
                        mem.WriteU16(context.A2 + 0xA, (ushort)context.A0);
                        mem.WriteU16(context.A2 + 0x2E, (ushort)context.V1);
                        mem.WriteU16(context.A2 + 0x22, (ushort)context.V1);
                        mem.WriteU8(context.A2 + 0x12, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x6, (byte)context.V0);
                        context.V0 = 0x7F;
                        mem.WriteU16(context.A2 + 0x26, (ushort)context.V0);
                        context.V0 = 0x37;
                        // +0x13 is the age counter, starting at 0, and +0x32 = 0x37 marks the
                        // record as in use.
                        mem.WriteU8(context.A2 + 0x13, 0);
                        mem.WriteU16(context.A2 + 0x32, (ushort)context.V0);
                        break;
                    }
                    context.A3 = context.A3 + 1;
                    context.A2 = mem.ReadU32(context.A2);
                    context.V0 = (uint)((int)context.A3 < 4 ? 1 : 0);
                } while (context.V0 != 0);
                // The delay is reloaded to 4 and the table index moved on whether or not an idle
                // record was found.
                context.V0 = mem.ReadU16(context.S1 + 0x82);
                context.V1 = 4;
                mem.WriteU16(context.S1 + 0x80, (ushort)context.V1);
                context.V0 = context.V0 + 1;
                mem.WriteU16(context.S1 + 0x82, (ushort)context.V0);
            }
        }
        // Walks the same three hops again so the aging pass starts at the fourth record.
        context.V0 = mem.ReadU32(context.S1 + 0x64);
        context.A3 = 2;
        context.V1 = context.V0 << 1;
        context.V1 = context.V1 + context.V0;
        context.V1 = context.V1 << 2;
        context.V1 = context.V1 + context.V0;
        context.V1 = context.V1 << 2;
        context.V0 = 0x80080000;
        context.V0 = context.V0 + 0x6FEC;
        context.A2 = context.V1 + context.V0;
        do
        {
            Interrupts.Poll(context, rdram);
            context.A2 = mem.ReadU32(context.A2);
            context.A3 = context.A3 - 1;
        } while ((int)context.A3 >= 0);
        if (context.A2 == 0)
        {
            context.A3 = 8;
        }
        else
        {
            context.A3 = 8;
            do
            {
                Interrupts.Poll(context, rdram);
                context.V0 = mem.ReadU16(context.A2 + 0x32);
                // Records with 8 at +0x32 are skipped; every other record in the chain is aged
                // once per frame.
                if (context.V0 != context.A3)
                {
                    context.V0 = mem.ReadU8(context.A2 + 0x13);
                    // When the low two bits of the age are nonzero the lower corners move by one
                    // unit; when they are zero the upper edge moves up by 2 and the sides move
                    // inward by one.
                    context.V0 = context.V0 & 3;
                    if (context.V0 != 0)
                    {
                        context.V1 = mem.ReadU16(context.A2 + 0x16);
                        context.A0 = mem.ReadU16(context.A2 + 0x2E);
                        context.V0 = context.V1 - 1;
                        mem.WriteU16(context.A2 + 0x16, (ushort)context.V0);
                        context.V0 = context.A0 - 1;
                        // Each moved corner's old value is copied into its partner, so one corner
                        // of each pair trails one frame behind.
                        mem.WriteU16(context.A2 + 0xA, (ushort)context.V1);
                        mem.WriteU16(context.A2 + 0x2E, (ushort)context.V0);
                        mem.WriteU16(context.A2 + 0x22, (ushort)context.A0);
                    }
                    else
                    {
                        context.V0 = mem.ReadU16(context.A2 + 0x2E);
                        context.V1 = mem.ReadU16(context.A2 + 0x20);
                        context.A0 = mem.ReadU16(context.A2 + 0x2C);
                        context.V0 = context.V0 - 2;
                        mem.WriteU16(context.A2 + 0x2E, (ushort)context.V0);
                        mem.WriteU16(context.A2 + 0x22, (ushort)context.V0);
                        context.V0 = context.V1 + 1;
                        mem.WriteU16(context.A2 + 0x20, (ushort)context.V0);
                        context.V0 = context.A0 - 1;
                        mem.WriteU16(context.A2 + 0x8, (ushort)context.V1);
                        mem.WriteU16(context.A2 + 0x2C, (ushort)context.V0);
                        mem.WriteU16(context.A2 + 0x14, (ushort)context.A0);
                    }
                    context.V1 = mem.ReadU8(context.A2 + 0x28);
                    context.A0 = mem.ReadU8(context.A2 + 0x29);
                    context.V0 = mem.ReadU8(context.A2 + 0x13);
                    // Each frame lowers all three colour groups by 6 and increments the age at
                    // +0x13.
                    context.V1 = context.V1 - 6;
                    context.V0 = context.V0 + 1;
                    mem.WriteU8(context.A2 + 0x13, (byte)context.V0);
                    context.V0 = mem.ReadU8(context.A2 + 0x2A);
                    context.A1 = mem.ReadU8(context.A2 + 0x13);
                    context.A0 = context.A0 - 6;
                    mem.WriteU8(context.A2 + 0x28, (byte)context.V1);
                    mem.WriteU8(context.A2 + 0x1C, (byte)context.V1);
                    mem.WriteU8(context.A2 + 0x10, (byte)context.V1);
                    mem.WriteU8(context.A2 + 0x4, (byte)context.V1);
                    mem.WriteU8(context.A2 + 0x29, (byte)context.A0);
                    mem.WriteU8(context.A2 + 0x1D, (byte)context.A0);
                    mem.WriteU8(context.A2 + 0x11, (byte)context.A0);
                    mem.WriteU8(context.A2 + 0x5, (byte)context.A0);
                    context.V0 = context.V0 - 6;
                    // A record is returned to 8 at +0x32 when its new age reaches 17 or more;
                    // starting from 0x80 its colour bytes are then 128 - 17*6 = 26.
                    context.A1 = (uint)(context.A1 < 0x11 ? 1 : 0);
                    mem.WriteU8(context.A2 + 0x2A, (byte)context.V0);
                    mem.WriteU8(context.A2 + 0x1E, (byte)context.V0);
                    mem.WriteU8(context.A2 + 0x12, (byte)context.V0);
                    if (context.A1 != 0)
                    {
                        mem.WriteU8(context.A2 + 0x6, (byte)context.V0);
                    }
                    else
                    {
                        mem.WriteU8(context.A2 + 0x6, (byte)context.V0);
                        mem.WriteU16(context.A2 + 0x32, (ushort)context.A3);
                    }
                }
                // Ends at the first zero link word, so the pass runs to the end of the chain.
                context.A2 = mem.ReadU32(context.A2);
            } while (context.A2 != 0);
        }
        RestoreFrame();

        // Shared counter for the spread and reshape handlers: increments +0x7C and, on the eighth
        // call, resets it and advances the state at +0x2C.
        void AdvanceFadeStep()
        {
            context.V0 = mem.ReadU16(context.S1 + 0x7C);
            context.V1 = 8;
            context.V0 = context.V0 + 1;
            mem.WriteU16(context.S1 + 0x7C, (ushort)context.V0);
            // Compares in 16 bits so the test matches the halfword actually stored.
            context.V0 = context.V0 & 0xFFFF;
            if (context.V0 == context.V1)
            {
                context.V0 = mem.ReadU16(context.S1 + 0x2C);
                mem.WriteU16(context.S1 + 0x7C, 0);
                context.V0 = context.V0 + 1;
                mem.WriteU16(context.S1 + 0x2C, (ushort)context.V0);
            }
        }

        // Reverses the prologue: reloads RA and S0-S5 from the same slots, then releases the
        // 0x50-byte frame; it must run once before each return that uses it.
        void RestoreFrame()
        {
            context.RA = mem.ReadU32(context.SP + 0x48);
            context.S5 = mem.ReadU32(context.SP + 0x44);
            context.S4 = mem.ReadU32(context.SP + 0x40);
            context.S3 = mem.ReadU32(context.SP + 0x3C);
            context.S2 = mem.ReadU32(context.SP + 0x38);
            context.S1 = mem.ReadU32(context.SP + 0x34);
            context.S0 = mem.ReadU32(context.SP + 0x30);
            context.SP = context.SP + 0x50;
        }

        // Reloads RA from +0x48 and S3, S2, S1, S0 from +0x44 down to +0x38, then releases the
        // 0x50-byte frame; S4, S5 and the slot at +0x30 are not read here.
        void RestoreAltFrame()
        {
            context.RA = mem.ReadU32(context.SP + 0x48);
            context.S3 = mem.ReadU32(context.SP + 0x44);
            context.S2 = mem.ReadU32(context.SP + 0x40);
            context.S1 = mem.ReadU32(context.SP + 0x3C);
            context.S0 = mem.ReadU32(context.SP + 0x38);
            context.SP = context.SP + 0x50;
        }
    }
}
