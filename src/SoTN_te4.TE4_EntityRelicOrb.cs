/*
 * Runs one frame of an entity whose record address arrives in A0, driven by a step number kept as
 * a halfword at offset 0x2c. Steps below 10 select a code address from a table, and each known
 * address maps to one switch case; an unknown address is passed to Dispatcher.Call and the method
 * returns straight after it. The cases share entity fields such as the node index at 0x64, the
 * frame timer at 0x7c and the count at 0x7e, and they edit linked lists of 52-byte records reached
 * through the table at 0x80086A9C. After the switch, the flags decide whether the step is stored
 * or the entity is destroyed. A common tail then redraws the first records for steps 0 and 1,
 * spawns sparkle records and ages every record after the third link.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te4
{
    /// <summary>
    /// Expects A0 to hold the entity record address; it is moved into S1, so every S1 offset below
    /// is a field of that record, and results are left in memory and CpuContext registers rather
    /// than returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE4_EntityRelicOrb(CpuContext c, IMemory m)
    {
        // A direct cast, so passing any other IMemory implementation throws InvalidCastException
        // here.
        PSMemory mem = (PSMemory)m;

        // Reserves a 0x48-byte frame; S1 is saved before it is overwritten with A0, so this pair
        // must stay in this order.
        c.SP -= 0x48;
        mem.WriteU32(c.SP + 0x2c, c.S1);
        c.S1 = c.A0;

        // The remaining callee-saved registers and RA go into the frame; the epilogue reloads the
        // same slots, so offsets here and there must match.
        mem.WriteU32(c.SP + 0x44, c.RA);
        mem.WriteU32(c.SP + 0x40, c.S6);
        mem.WriteU32(c.SP + 0x3c, c.S5);
        mem.WriteU32(c.SP + 0x38, c.S4);
        mem.WriteU32(c.SP + 0x34, c.S3);
        mem.WriteU32(c.SP + 0x30, c.S2);
        mem.WriteU32(c.SP + 0x28, c.S0);

        // S5 keeps the low 15 bits of the halfword at 0x30; it later indexes a table of 12-byte
        // entries and is passed to the step-3 style calls, so the top bit never reaches those
        // lookups.
        c.V0 = mem.ReadU16(c.S1 + 0x30);
        c.V1 = mem.ReadU16(c.S1 + 0x2c);
        c.S5 = c.V0 & 0x00007fff;
        // For steps 1 to 4, a nonzero byte at 0x48 forces the step to 5 and rereads it, so the
        // rest of the frame dispatches on step 5.
        if (c.V1 != 0 && c.V1 < 5)
        {
            c.V0 = mem.ReadU8(c.S1 + 0x48);
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S1 + 0x2c, 5);
                c.V1 = mem.ReadU16(c.S1 + 0x2c);
            }
        }
        // Steps of 10 or more skip the table lookup and the switch entirely and fall through to
        // the common tail.
        c.V0 = c.V1 < 10 ? 1u : 0;

        bool runTail = true;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            // The table holds one 4-byte code address per step; step 3, for example, reads the
            // word 12 bytes past the table start.
            c.V0 = c.V1 << 2;
            c.At = 0x800A0000;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At - 0x2384);

            // These flags let the cases share the timer, step-store and destroy logic that runs
            // after the switch, in that order.
            bool advanceTimer = false;
            bool advanceStep = false;
            bool writeStep = false;
            bool destroy = false;
            switch (c.V0)
            {
                case 0x801C54C8:
                {
                    // Bit 0 of the byte at 0x80097410 plus the 15-bit value from 0x30 decides
                    // whether this entity is destroyed before any setup is done.
                    c.V0 = c.S5 & 0xffff;
                    c.At = 0x80090000;
                    c.At += c.V0;
                    c.V0 = mem.ReadU8(c.At + 0x7410);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        destroy = true;
                        break;
                    }
                    // TE4_InitializeEntity receives the fixed address 0x801808A8 in A0; S0 is
                    // cleared first because the scan below uses it as its counter.
                    c.A0 = 0x80180000;
                    c.A0 += 0x8a8;
                    c.S0 = 0;
                    c.RA = 0x801C54F8;
                    TE4_InitializeEntity(c, m);
                    c.V1 = 0x801E0000;
                    c.V1 -= 0x6aa0;
                    c.V0 = c.S0 << 16;

                    // Scans up to 32 halfwords at 0x801D9560 for the first zero; on a zero it
                    // breaks without incrementing, so S0 is the index of that free entry, and if
                    // none is free S0 ends at 32.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // Shifting the index left 16 and then arithmetic right 15 yields the index
                        // times two, the byte offset of a halfword entry.
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.V0 = c.V0 + c.V1;
                        c.V0 = mem.ReadU16(c.V0);
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S0 + 1;
                            break;
                        }
                        c.V0 = c.S0 + 1;
                        c.S0 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (int)c.V0 < 32 ? 1u : 0;
                        if (c.V0 == 0)
                            break;
                        c.V0 = c.S0 << 16;
                    }
                    c.V0 = c.S0 << 16;
                    // S3 is the sign-extended slot index; a value of 32 means the scan found no
                    // free entry and the call below is skipped.
                    c.S3 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.S3 < 32 ? 1u : 0;
                    c.A0 = 4;

                    bool slotFound = false;
                    if (c.V0 != 0)
                    {
                        // Calls the function pointer stored at 0x80040000 - 0x394c with A0 = 4 and
                        // A1 = 7; its result is sign-extended to 16 bits, and -1 counts as
                        // failure.
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x394c);
                        c.A1 = 7;
                        c.RA = 0x801C555C;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.S2 = (uint)((int)c.V0 >> 16);
                        c.V0 = uint.MaxValue;
                        slotFound = c.S2 != c.V0;
                        c.V1 = 0x800000;
                    }
                    // With no free slot or a -1 result, the step is reset to 0 and both the
                    // destroy path and the common tail are skipped, so this step is retried next
                    // frame.
                    if (!slotFound)
                    {
                        mem.WriteU16(c.S1 + 0x2c, 0);
                        runTail = false;
                        break;
                    }

                    // The returned index goes to 0x64, where every later step reads it to find
                    // this entity's records, and the slot index goes to 0x8c; bit 0x800000 is set
                    // in the flags at 0x34.
                    c.V0 = mem.ReadU32(c.S1 + 0x34);
                    mem.WriteU32(c.S1 + 0x64, c.S2);
                    mem.WriteU16(c.S1 + 0x8c, (ushort)c.S0);
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S1 + 0x34, c.V0);
                    // S5 * 3 * 4 gives a 12-byte table entry; its halfwords at 8 and 0xa become A0
                    // and A1, with the slot index as A2, for the pointer at 0x80040000 - 0x38d8.
                    c.V0 = c.S5 << 1;
                    c.V0 = c.V0 + c.S5;
                    c.V1 = 0x80040000;
                    c.V1 = mem.ReadU32(c.V1 - 0x38b4);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.A0 = mem.ReadU16(c.V0 + 8);
                    c.A1 = mem.ReadU16(c.V0 + 0xa);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x38d8);
                    c.A2 = c.S3;
                    c.RA = 0x801C55C0;
                    Dispatcher.Call(c, m, c.V0);

                    // Computes S2 * 52 as ((S2 * 3) << 2 + S2) << 2; for index 3 that is 156, so
                    // A2 is 0x80086A9C + 0x9c, and this address itself is treated as the first
                    // record.
                    c.V0 = c.S2 << 1;
                    c.V0 = c.V0 + c.S2;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S2;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6a9c;
                    c.A2 = c.V0 + c.V1;
                    c.A3 = 0;
                    // Walks the list through the link word at offset 0 of each record until a zero
                    // link, configuring each record it passes.
                    if (c.A2 != 0)
                    {
                        // The slot index is packed into byte values: for S0 = 10, S0 & 7 = 2 gives
                        // T0 = 0x21 and A1 = 0x2f, S0 & 0x18 = 8 gives A0 = 0x91 and V1 = 0x9f,
                        // and T1 = 0x1da.
                        c.T3 = 8;
                        c.T2 = 0x1a;
                        c.T1 = c.S0 + 0x1d0;
                        c.V1 = c.S0;
                        c.V0 = c.V1 & 7;
                        c.V0 = c.V0 << 4;
                        c.T0 = c.V0 | 1;
                        c.A1 = c.V0 | 0xf;
                        c.V1 = c.V1 & 0x18;
                        c.V1 = c.V1 << 1;
                        c.A0 = c.V1 | 0x81;
                        c.V1 = c.V1 | 0x8f;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = 6;
                            // Only the first record gets the packed values and 6 at 0x32; every
                            // later record only gets 8 at 0x32, the value the tail treats as
                            // unused.
                            if (c.A3 == 0)
                            {
                                mem.WriteU16(c.A2 + 0x1a, (ushort)c.T2);
                                mem.WriteU16(c.A2 + 0xe, (ushort)c.T1);
                                mem.WriteU8(c.A2 + 0x24, (byte)c.T0);
                                mem.WriteU8(c.A2 + 0xc, (byte)c.T0);
                                mem.WriteU8(c.A2 + 0x30, (byte)c.A1);
                                mem.WriteU8(c.A2 + 0x18, (byte)c.A1);
                                mem.WriteU8(c.A2 + 0x19, (byte)c.A0);
                                mem.WriteU8(c.A2 + 0xd, (byte)c.A0);
                                mem.WriteU8(c.A2 + 0x31, (byte)c.V1);
                                mem.WriteU8(c.A2 + 0x25, (byte)c.V1);
                                mem.WriteU16(c.A2 + 0x32, (ushort)c.V0);
                            }
                            else
                            {
                                mem.WriteU16(c.A2 + 0x32, (ushort)c.T3);
                            }
                            c.V0 = 0x7e;
                            mem.WriteU16(c.A2 + 0x26, (ushort)c.V0);
                            c.A2 = mem.ReadU32(c.A2);
                            if (c.A2 == 0)
                                break;
                            c.A3 = c.A3 + 1;
                        }
                        // This increment and the counter's final value are not read again in this
                        // case.
                        c.A3 = c.A3 + 1;
                    }
                    // Seeds the motion fields used by the next case: 0x8000 at 0x4, 0x4000 at 0xc,
                    // a 0x40-frame countdown at 0x90 and a step of -0x200 at 0x94; the step number
                    // itself is not changed here.
                    c.V0 = 0xffff8000;
                    mem.WriteU16(c.S1 + 4, (ushort)c.V0);
                    c.V0 = 0x4000;
                    mem.WriteU32(c.S1 + 0xc, c.V0);
                    c.V0 = 0x40;
                    mem.WriteU16(c.S1 + 0x90, (ushort)c.V0);
                    c.V0 = 0xfffffe00;
                    mem.WriteU32(c.S1 + 0x94, c.V0);
                    break;
                }

                // Adds the signed step at 0x94 to 0xc each frame and counts 0x90 down; at zero the
                // countdown restarts at 0x40 and the step is negated, so starting from 0x4000 the
                // value reaches 0x4000 - 64 * 0x200 = -0x4000 and then climbs back.
                case 0x801C5690:
                    c.V0 = mem.ReadU32(c.S1 + 0xc);
                    c.V1 = mem.ReadU16(c.S1 + 0x90);
                    c.A0 = mem.ReadU32(c.S1 + 0x94);
                    c.V1 = c.V1 - 1;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S1 + 0x90, (ushort)c.V1);
                    c.V1 = c.V1 & 0xffff;
                    mem.WriteU32(c.S1 + 0xc, c.V0);
                    if (c.V1 == 0)
                    {
                        c.V0 = mem.ReadU32(c.S1 + 0x94);
                        c.V1 = 0x40;
                        mem.WriteU16(c.S1 + 0x90, (ushort)c.V1);
                        c.V0 = 0u - c.V0;
                        mem.WriteU32(c.S1 + 0x94, c.V0);
                    }
                    // func_801C2B70 is called with the registers as left here; this case never
                    // changes the step, so the entity stays in it until other code changes the
                    // field at 0x2c.
                    c.RA = 0x801C56D0;
                    func_801C2B70(c, m);
                    // Writes 0x10 into this entity's entry of the 32-slot table at 0x801D9560,
                    // using the signed slot index kept at 0x8c.
                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x8c);
                    c.V1 = 0x10;
                    c.V0 = c.V0 << 1;
                    c.At = 0x801E0000;
                    c.At += c.V0;
                    mem.WriteU16(c.At - 0x6aa0, (ushort)c.V1);
                    break;

                case 0x801C56F0:
                    // Calls the pointer at 0x80040000 - 0x38bc with the 15-bit value from 0x30 in
                    // A0 and 0x2000 in A1, then sets bit 0x10000 in the flags at 0x34.
                    c.A0 = c.S5;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x38bc);
                    c.A1 = 0x2000;
                    c.RA = 0x801C5708;
                    Dispatcher.Call(c, m, c.V0);

                    // Builds four halfwords at SP + 0x20 (0, 0x100, 0x40, 0x10) inside the
                    // reserved frame and passes their address in A0 with zero in A1 to A3 to
                    // ClearImage.
                    c.A0 = c.SP + 0x20;
                    c.A1 = 0;
                    c.A2 = 0;
                    c.A3 = 0;
                    c.V0 = mem.ReadU32(c.S1 + 0x34);
                    c.V1 = 0x10000;
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S1 + 0x34, c.V0);
                    c.V0 = 0x100;
                    mem.WriteU16(c.SP + 0x22, (ushort)c.V0);
                    c.V0 = 0x40;
                    mem.WriteU16(c.SP + 0x24, (ushort)c.V0);
                    c.V0 = 0x10;
                    mem.WriteU16(c.SP + 0x20, 0);
                    mem.WriteU16(c.SP + 0x26, (ushort)c.V0);
                    c.RA = 0x801C5748;
                    SoTN_main.ClearImage(c, m);

                    // Sets up exactly three records starting at the table entry itself: the first
                    // gets fixed values and 8 at 0x32, the next two get the 0x80/0xa7 coordinates,
                    // cleared colour bytes and 0x11 at 0x32.
                    c.A3 = 0;
                    c.T0 = 0x10;
                    c.A0 = 0x80;
                    c.V1 = mem.ReadU32(c.S1 + 0x64);
                    c.A1 = 0xa7;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6a9c;
                    c.A2 = c.V0 + c.V1;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = 3;
                        if (c.A3 == 0)
                        {
                            c.V0 = 6;
                            mem.WriteU8(c.A2 + 7, (byte)c.V0);
                            c.V0 = 0xa0;
                            mem.WriteU16(c.A2 + 0xa, (ushort)c.V0);
                            c.V0 = 0xf0;
                            mem.WriteU8(c.A2 + 0x18, (byte)c.V0);
                            c.V0 = 0x1a1;
                            mem.WriteU16(c.A2 + 0xe, (ushort)c.V0);
                            c.V0 = 0x1fe;
                            mem.WriteU16(c.A2 + 0x26, (ushort)c.V0);
                            c.V0 = 8;
                            mem.WriteU16(c.A2 + 0x1a, (ushort)c.T0);
                            mem.WriteU16(c.A2 + 8, (ushort)c.T0);
                            mem.WriteU8(c.A2 + 0xc, 0);
                            mem.WriteU8(c.A2 + 0xd, 0);
                            mem.WriteU8(c.A2 + 0x19, (byte)c.T0);
                        }
                        else
                        {
                            mem.WriteU8(c.A2 + 7, (byte)c.V0);
                            c.V0 = 1;
                            mem.WriteU16(c.A2 + 0x2c, (ushort)c.A0);
                            mem.WriteU16(c.A2 + 0x20, (ushort)c.A0);
                            mem.WriteU16(c.A2 + 0x14, (ushort)c.A0);
                            mem.WriteU16(c.A2 + 8, (ushort)c.A0);
                            mem.WriteU16(c.A2 + 0x2e, (ushort)c.A1);
                            mem.WriteU16(c.A2 + 0x22, (ushort)c.A1);
                            mem.WriteU16(c.A2 + 0x16, (ushort)c.A1);
                            mem.WriteU16(c.A2 + 0xa, (ushort)c.A1);
                            mem.WriteU8(c.A2 + 0x28, 0);
                            mem.WriteU8(c.A2 + 0x1c, 0);
                            mem.WriteU8(c.A2 + 0x10, 0);
                            mem.WriteU8(c.A2 + 4, 0);
                            mem.WriteU8(c.A2 + 0x29, 0);
                            mem.WriteU8(c.A2 + 0x1d, 0);
                            mem.WriteU8(c.A2 + 0x11, 0);
                            mem.WriteU8(c.A2 + 5, 0);
                            mem.WriteU8(c.A2 + 0x2a, 0);
                            mem.WriteU8(c.A2 + 0x1e, 0);
                            mem.WriteU8(c.A2 + 0x12, 0);
                            mem.WriteU8(c.A2 + 6, 0);
                            // The second record sets the third byte of each 12-byte-spaced group
                            // to 0x80, and the third record sets the second byte, so the two
                            // differ only in that choice.
                            if (c.A3 != c.V0)
                            {
                                mem.WriteU8(c.A2 + 0x29, (byte)c.A0);
                                mem.WriteU8(c.A2 + 0x1d, (byte)c.A0);
                                mem.WriteU8(c.A2 + 0x11, (byte)c.A0);
                                mem.WriteU8(c.A2 + 5, (byte)c.A0);
                            }
                            else
                            {
                                mem.WriteU8(c.A2 + 0x2a, (byte)c.A0);
                                mem.WriteU8(c.A2 + 0x1e, (byte)c.A0);
                                mem.WriteU8(c.A2 + 0x12, (byte)c.A0);
                                mem.WriteU8(c.A2 + 6, (byte)c.A0);
                            }
                            c.V0 = 0x1fd;
                            mem.WriteU16(c.A2 + 0x26, (ushort)c.V0);
                            c.V0 = 0x11;
                        }
                        // V0 holds 8 for the first record and 0x11 for the others at this point,
                        // chosen inside the branches above.
                        mem.WriteU16(c.A2 + 0x32, (ushort)c.V0);
                        c.A2 = mem.ReadU32(c.A2);
                        c.A3 = c.A3 + 1;
                        c.V0 = (int)c.A3 < 3 ? 1u : 0;
                    } while (c.V0 != 0);

                    // Stores the next step directly through writeStep, so unlike advanceStep the
                    // timer at 0x7c is not cleared here.
                    c.V0 = mem.ReadU16(c.S1 + 0x2c);
                    c.V0 = c.V0 + 1;
                    writeStep = true;
                    break;

                case 0x801C5878:
                    // S2 counts resolved codes, S3 is the running A3 argument to LoadTPage, S4
                    // marks that the second byte stream has started, and S6 is the buffer at
                    // 0x801D8E80.
                    c.S2 = 0;
                    c.S4 = 0;
                    c.S3 = 0;
                    c.S6 = 0x801E0000;
                    c.S6 = c.S6 - 0x7180;
                    c.V0 = c.S5 << 1;
                    c.V0 = c.V0 + c.S5;
                    c.V1 = 0x80040000;
                    c.V1 = mem.ReadU32(c.V1 - 0x38b4);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    // The first byte stream comes from offset 0 of this entity's 12-byte table
                    // entry.
                    c.S0 = mem.ReadU32(c.V0);

                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V1 = mem.ReadU8(c.S0);
                        c.S0 = c.S0 + 1;
                        // A zero first byte ends a stream without consuming a second byte; the
                        // first zero switches to the stream whose address is stored at 0x80181650,
                        // and the second zero leaves the loop.
                        if (c.V1 == 0)
                        {
                            if (c.S4 != 0)
                            {
                                c.S4 = 1;
                                break;
                            }
                            c.S4 = 1;
                            c.S0 = 0x80180000;
                            c.S0 = mem.ReadU32(c.S0 + 0x1650);
                            continue;
                        }
                        // Two bytes form one big-endian code, so bytes 0x12 then 0x34 give 0x1234,
                        // which is passed with A1 = 1 to the pointer at 0x80040000 - 0x3904.
                        c.V0 = mem.ReadU8(c.S0);
                        c.S0 = c.S0 + 1;
                        c.A1 = 1;
                        c.V1 = c.V1 << 8;
                        c.V1 = c.V0 | c.V1;
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x3904);
                        c.A0 = c.V1 & 0xffff;
                        c.RA = 0x801C58FC;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = c.V0;
                        c.V1 = c.S2 & 0xffff;
                        // A zero result skips the code without counting it; otherwise 96 bytes are
                        // copied to the buffer at 0x801D8E80 + S2 * 96, so the third resolved code
                        // lands 192 bytes in.
                        if (c.A0 != 0)
                        {
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 5;
                            c.V1 = c.V0 + c.S6;
                            c.A3 = 0;
                            // Copies exactly 48 halfwords from the returned address.
                            do
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU16(c.A0);
                                c.A0 = c.A0 + 2;
                                c.A3 = c.A3 + 1;
                                mem.WriteU16(c.V1, (ushort)c.V0);
                                c.V0 = (int)c.A3 < 48 ? 1u : 0;
                                c.V1 = c.V1 + 2;
                            } while (c.V0 != 0);
                            c.V0 = c.S2 & 0xffff;
                            c.A0 = c.V0 << 1;
                            c.A0 = c.A0 + c.V0;
                            c.A0 = c.A0 << 5;
                            c.A0 = c.A0 + c.S6;
                            // Under the MIPS calling convention the words at SP + 0x10, 0x14 and
                            // 0x18 are the fifth to seventh arguments, so LoadTPage gets the
                            // buffer, 0, 0, S3, 0x100, 0xc and 0x10.
                            c.A1 = 0;
                            c.A2 = 0;
                            c.A3 = c.S3 & 0xffff;
                            c.V0 = 0x100;
                            mem.WriteU32(c.SP + 0x10, c.V0);
                            c.V0 = 0xc;
                            mem.WriteU32(c.SP + 0x14, c.V0);
                            c.V0 = 0x10;
                            mem.WriteU32(c.SP + 0x18, c.V0);
                            c.RA = 0x801C5974;
                            SoTN_main.LoadTPage(c, m);
                            // S3 grows by 3 per resolved code, so the third call receives A3 = 6.
                            c.S3 = c.S3 + 3;
                            c.S2 = c.S2 + 1;
                        }
                    }
                    // The resolved count is saved at 0x7e for the final step; advanceStep then
                    // clears the timer and stores step + 1 from the V0 read here.
                    c.V0 = mem.ReadU16(c.S1 + 0x2c);
                    mem.WriteU16(c.S1 + 0x7e, (ushort)c.S2);
                    advanceStep = true;
                    break;

                case 0x801C598C:
                    // Starts at the record linked from the table entry, not the entry itself, and
                    // widens two records each frame.
                    c.V1 = mem.ReadU32(c.S1 + 0x64);
                    c.A3 = 0;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 0x80080000;
                    c.At += c.V0;
                    c.A2 = mem.ReadU32(c.At + 0x6a9c);
                    do
                    {
                        Interrupts.Poll(c, m);
                        // The first record moves 0x16 up by 4 and 0x2e down by 2 and spreads
                        // 0x20/0x2c by 3 each way; the second moves 0x16 by 2 and 0x2e by 4 and
                        // spreads 0x8/0x14 by 3; both copy 0x16 to 0xa and 0x2e to 0x22.
                        if (c.A3 == 0)
                        {
                            c.A0 = mem.ReadU16(c.A2 + 0x16);
                            c.A1 = mem.ReadU16(c.A2 + 0x2e);
                            c.V0 = mem.ReadU16(c.A2 + 0x20);
                            c.V1 = mem.ReadU16(c.A2 + 0x2c);
                            c.A0 = c.A0 - 4;
                            c.A1 = c.A1 + 2;
                            c.V0 = c.V0 - 3;
                            c.V1 = c.V1 + 3;
                            mem.WriteU16(c.A2 + 0x20, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 0x2c, (ushort)c.V1);
                        }
                        else
                        {
                            c.A0 = mem.ReadU16(c.A2 + 0x16);
                            c.A1 = mem.ReadU16(c.A2 + 0x2e);
                            c.V0 = mem.ReadU16(c.A2 + 8);
                            c.V1 = mem.ReadU16(c.A2 + 0x14);
                            c.A0 = c.A0 - 2;
                            c.A1 = c.A1 + 4;
                            c.V0 = c.V0 - 3;
                            c.V1 = c.V1 + 3;
                            mem.WriteU16(c.A2 + 8, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 0x14, (ushort)c.V1);
                        }
                        mem.WriteU16(c.A2 + 0x16, (ushort)c.A0);
                        mem.WriteU16(c.A2 + 0xa, (ushort)c.A0);
                        mem.WriteU16(c.A2 + 0x2e, (ushort)c.A1);
                        mem.WriteU16(c.A2 + 0x22, (ushort)c.A1);
                        c.A2 = mem.ReadU32(c.A2);
                        c.A3 = c.A3 + 1;
                        c.V0 = (int)c.A3 < 2 ? 1u : 0;
                    } while (c.V0 != 0);
                    // The timer moves this step on after 8 frames, so each spread field changes by
                    // 3 * 8 = 24 in total.
                    advanceTimer = true;
                    break;

                case 0x801C5A3C:
                {
                    // Uses the timer t at 0x7c: V1 = (t + 1) * 12 and A0 = t * 120, computed by
                    // shifts.
                    c.A3 = 0;
                    c.A2 = 0x92490000;
                    c.A1 = mem.ReadU16(c.S1 + 0x7c);
                    c.A2 = c.A2 | 0x2493;
                    c.V0 = c.A1 + 1;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.A0 = c.A1 << 4;
                    c.A0 = c.A0 - c.A1;
                    c.A0 = c.A0 << 3;
                    // The high word of the product with 0x92492493, plus A0, shifted right 2 and
                    // corrected by the sign bit, is a signed division by 7; for t = 3, A0 = 360
                    // gives 51.
                    long product = (long)(int)c.A0 * (int)c.A2;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = 0x80;
                    // T1 = 0x80 - V1 and T0 = 0x80 + V1, so t = 3 gives 80 and 176.
                    c.T1 = c.V0 - c.V1;
                    c.T0 = c.V1 + 0x80;
                    c.V1 = mem.ReadU32(c.S1 + 0x64);
                    c.A1 = c.A1 << 1;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 0x80080000;
                    c.At += c.V0;
                    c.A2 = mem.ReadU32(c.At + 0x6a9c);
                    c.V0 = c.HI;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.A0 = (uint)((int)c.A0 >> 31);
                    c.A0 = c.V0 - c.A0;
                    // Updates three records from the linked one; the first takes one layout and
                    // the other two take the mirrored layout, with 0x68 + A0 and 0x98 - A0 as the
                    // inner pair, e.g. 155 and 101 for t = 3.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = c.A0 + 0x68;
                        if (c.A3 == 0)
                        {
                            mem.WriteU16(c.A2 + 0x20, (ushort)c.V0);
                            c.V0 = 0x98;
                            c.V0 = c.V0 - c.A0;
                            mem.WriteU16(c.A2 + 0x14, (ushort)c.T1);
                            mem.WriteU16(c.A2 + 8, (ushort)c.T0);
                            mem.WriteU16(c.A2 + 0x2c, (ushort)c.V0);
                            // The halfword tables at 0x80181654, 0x80181664, 0x80181674 and
                            // 0x80181684 are 16 bytes apart, so indexing by t * 2 with t in 0 to 7
                            // stays within eight entries each; 0xa7 is added to every value read.
                            c.At = 0x80180000;
                            c.At += c.A1;
                            c.V0 = mem.ReadU16(c.At + 0x1664);
                            c.V0 = c.V0 + 0xa7;
                            mem.WriteU16(c.A2 + 0x16, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 0xa, (ushort)c.V0);
                            c.V0 = mem.ReadU8(c.A2 + 0x2a);
                            c.At = 0x80180000;
                            c.At += c.A1;
                            c.V1 = mem.ReadU16(c.At + 0x1654);
                            // Each frame lowers one colour byte by 0x10 and copies it to a second
                            // offset; the byte wraps modulo 256 if it goes below zero.
                            c.V0 = c.V0 - 0x10;
                            c.V1 = c.V1 + 0xa7;
                            mem.WriteU8(c.A2 + 0x2a, (byte)c.V0);
                            mem.WriteU8(c.A2 + 0x1e, (byte)c.V0);
                        }
                        else
                        {
                            mem.WriteU16(c.A2 + 8, (ushort)c.V0);
                            c.V0 = 0x98;
                            c.V0 = c.V0 - c.A0;
                            mem.WriteU16(c.A2 + 0x14, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 0x2c, (ushort)c.T1);
                            mem.WriteU16(c.A2 + 0x20, (ushort)c.T0);
                            c.At = 0x80180000;
                            c.At += c.A1;
                            c.V0 = mem.ReadU16(c.At + 0x1674);
                            c.V0 = c.V0 + 0xa7;
                            mem.WriteU16(c.A2 + 0x16, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 0xa, (ushort)c.V0);
                            c.V0 = mem.ReadU8(c.A2 + 0x11);
                            c.At = 0x80180000;
                            c.At += c.A1;
                            c.V1 = mem.ReadU16(c.At + 0x1684);
                            c.V0 = c.V0 - 0x10;
                            c.V1 = c.V1 + 0xa7;
                            mem.WriteU8(c.A2 + 0x11, (byte)c.V0);
                            mem.WriteU8(c.A2 + 5, (byte)c.V0);
                        }
                        mem.WriteU16(c.A2 + 0x2e, (ushort)c.V1);
                        mem.WriteU16(c.A2 + 0x22, (ushort)c.V1);
                        c.A2 = mem.ReadU32(c.A2);
                        c.A3 = c.A3 + 1;
                        c.V0 = (int)c.A3 < 3 ? 1u : 0;
                    } while (c.V0 != 0);
                    advanceTimer = true;
                    break;
                }

                case 0x801C5BB4:
                    // Positions the table entry record from the resolved count at 0x7e: 0x80 - 6 *
                    // count, so a count of 4 writes 0x68 at offset 8, and 0x32 is cleared.
                    c.V1 = mem.ReadU32(c.S1 + 0x64);
                    c.A0 = mem.ReadU16(c.S1 + 0x7e);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6a9c;
                    c.A2 = c.V0 + c.V1;
                    c.V1 = c.A0 << 1;
                    c.V1 = c.V1 + c.A0;
                    c.V1 = c.V1 << 1;
                    c.V0 = 0x80;
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.A2 + 8, (ushort)c.V0);
                    mem.WriteU16(c.A2 + 0x32, 0);
                    // The timer was cleared when the previous step advanced, so the entity is
                    // destroyed on the 97th frame in this step, when the incremented timer reaches
                    // 97.
                    c.V0 = mem.ReadU16(c.S1 + 0x7c);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S1 + 0x7c, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x7c);
                    c.V0 = c.V0 < 97 ? 1u : 0;
                    if (c.V0 == 0)
                        destroy = true;
                    break;

                // Does nothing, so only the common tail runs for this step.
                case 0x801C5C2C:
                    break;

                default:
                    // An address the switch does not know is called through the dispatcher and the
                    // method returns right after it, skipping the flag handling and the common
                    // tail.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }

            // Adds one to the timer each frame; only on the frame it reaches exactly 8 does the
            // step advance, with V0 reloaded from 0x2c so advanceStep has the current step.
            if (advanceTimer)
            {
                c.V0 = mem.ReadU16(c.S1 + 0x7c);
                c.V1 = 0x0008;
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 0x7c, (ushort)c.V0);
                c.V0 = c.V0 & 0xffff;
                if (c.V0 == c.V1)
                {
                    c.V0 = mem.ReadU16(c.S1 + 0x2c);
                    advanceStep = true;
                }
            }
            // Relies on V0 holding the current step when this flag is set; it clears the timer so
            // the next step starts counting from 0.
            if (advanceStep)
            {
                mem.WriteU16(c.S1 + 0x7c, 0);
                c.V0 = c.V0 + 1;
                writeStep = true;
            }
            if (writeStep)
                mem.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
            // Destruction runs after any step store and suppresses the common tail, so a destroyed
            // entity's records are not touched again in this frame.
            if (destroy)
            {
                c.A0 = c.S1;
                c.RA = 0x801C5C24;
                TE4_DestroyEntity(c, m);
                runTail = false;
            }
        }

        if (runTail)
        {
            // Only steps 0 and 1 rebuild the table entry record as a 14-unit box around the
            // halfwords at 0x2 and 0x6, e.g. 0x2 = 100 gives 93 at 0x8/0x20 and 107 at 0x14/0x2c.
            c.V0 = mem.ReadU16(c.S1 + 0x2c);
            c.V0 = c.V0 < 2 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V1 = mem.ReadU32(c.S1 + 0x64);
                c.A0 = 0x80080000;
                c.A0 = c.A0 + 0x6a9c;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = mem.ReadU16(c.S1 + 0x2);
                c.A2 = c.V0 + c.A0;
                c.V0 = c.V1 - 7;
                c.V1 = c.V1 + 7;
                mem.WriteU16(c.A2 + 0x20, (ushort)c.V0);
                mem.WriteU16(c.A2 + 8, (ushort)c.V0);
                mem.WriteU16(c.A2 + 0x2c, (ushort)c.V1);
                mem.WriteU16(c.A2 + 0x14, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S1 + 0x6);
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32(c.V1 - 0x37ac);
                c.A0 = c.V0 - 7;
                c.V0 = c.V0 + 7;
                c.V1 = c.V1 & 2;
                mem.WriteU16(c.A2 + 0x16, (ushort)c.A0);
                mem.WriteU16(c.A2 + 0xa, (ushort)c.A0);
                mem.WriteU16(c.A2 + 0x2e, (ushort)c.V0);
                mem.WriteU16(c.A2 + 0x22, (ushort)c.V0);
                // Bit 1 of the word at 0x80040000 - 0x37ac selects 0xff instead of 0x80 for all
                // twelve colour bytes of that record.
                if (c.V1 == 0)
                    c.V0 = 0x80;
                else
                    c.V0 = 0xff;

                mem.WriteU8(c.A2 + 0x2a, (byte)c.V0);
                mem.WriteU8(c.A2 + 0x1e, (byte)c.V0);
                mem.WriteU8(c.A2 + 0x12, (byte)c.V0);
                mem.WriteU8(c.A2 + 0x6, (byte)c.V0);
                mem.WriteU8(c.A2 + 0x29, (byte)c.V0);
                mem.WriteU8(c.A2 + 0x1d, (byte)c.V0);
                mem.WriteU8(c.A2 + 0x11, (byte)c.V0);
                mem.WriteU8(c.A2 + 0x5, (byte)c.V0);
                mem.WriteU8(c.A2 + 0x28, (byte)c.V0);
                mem.WriteU8(c.A2 + 0x1c, (byte)c.V0);
                mem.WriteU8(c.A2 + 0x10, (byte)c.V0);
                mem.WriteU8(c.A2 + 0x4, (byte)c.V0);
                // Follows the link word three times, moving A2 from the table entry to the fourth
                // record in the list.
                c.A3 = 2;
                do
                {
                    Interrupts.Poll(c, m);
                    c.A2 = mem.ReadU32(c.A2);
                    c.A3 = c.A3 - 1;
                } while ((int)c.A3 >= 0);

                // A nonzero countdown at 0x80 only decrements; at zero a sparkle spawns and the
                // countdown restarts at 4, so a spawn happens every fifth frame.
                c.V0 = mem.ReadU16(c.S1 + 0x80);
                c.A3 = 0;
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(c.S1 + 0x80);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                }
                else
                {
                    // Searches at most four records from the fourth one for the first with 8 at
                    // 0x32 and reinitialises only that one; if none matches nothing spawns, but
                    // the countdown and 0x82 still change.
                    c.V1 = 8;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.A2 + 0x32);
                        if (c.V0 == c.V1)
                        {
                            c.A3 = c.A3 + 1;
                            Interrupts.Poll(c, m);
                            c.V0 = 0x1a;
                            mem.WriteU16(c.A2 + 0x1a, (ushort)c.V0);
                            c.V0 = 0x1b1;
                            mem.WriteU16(c.A2 + 0xe, (ushort)c.V0);
                            c.V0 = 0x10;
                            mem.WriteU8(c.A2 + 0x30, (byte)c.V0);
                            mem.WriteU8(c.A2 + 0x18, (byte)c.V0);
                            c.V0 = 0x50;
                            mem.WriteU8(c.A2 + 0x19, (byte)c.V0);
                            mem.WriteU8(c.A2 + 0xd, (byte)c.V0);
                            c.V0 = 0x60;
                            mem.WriteU8(c.A2 + 0x24, 0);
                            mem.WriteU8(c.A2 + 0xc, 0);
                            mem.WriteU8(c.A2 + 0x31, (byte)c.V0);
                            mem.WriteU8(c.A2 + 0x25, (byte)c.V0);
                            // The low three bits of the counter at 0x82 pick one of eight halfword
                            // offsets from the tables at 0x80181694 and 0x801816a4, which are
                            // added to the halfwords at 0x2 and 0x6 to place a 12-unit box.
                            c.V1 = mem.ReadU16(c.S1 + 0x82);
                            c.S0 = mem.ReadU16(c.S1 + 0x2);
                            c.V1 = c.V1 & 7;
                            c.V1 = c.V1 << 1;
                            c.At = 0x80180000;
                            c.At += c.V1;
                            c.V0 = mem.ReadU16(c.At + 0x1694);
                            c.V0 = c.S0 + c.V0;
                            c.A0 = c.V0 - 6;
                            c.V0 = c.V0 + 6;
                            mem.WriteU16(c.A2 + 0x20, (ushort)c.A0);
                            mem.WriteU16(c.A2 + 8, (ushort)c.A0);
                            mem.WriteU16(c.A2 + 0x2c, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 0x14, (ushort)c.V0);
                            c.S0 = mem.ReadU16(c.S1 + 0x6);
                            c.At = 0x80180000;
                            c.At += c.V1;
                            c.V1 = mem.ReadU16(c.At + 0x16a4);
                            c.V0 = 0x80;
                            mem.WriteU8(c.A2 + 0x28, (byte)c.V0);
                            mem.WriteU8(c.A2 + 0x1c, (byte)c.V0);
                            mem.WriteU8(c.A2 + 0x10, (byte)c.V0);
                            mem.WriteU8(c.A2 + 0x4, (byte)c.V0);
                            mem.WriteU8(c.A2 + 0x29, (byte)c.V0);
                            mem.WriteU8(c.A2 + 0x1d, (byte)c.V0);
                            mem.WriteU8(c.A2 + 0x11, (byte)c.V0);
                            mem.WriteU8(c.A2 + 0x5, (byte)c.V0);
                            mem.WriteU8(c.A2 + 0x2a, (byte)c.V0);
                            mem.WriteU8(c.A2 + 0x1e, (byte)c.V0);
                            c.V1 = c.S0 + c.V1;
                            c.A0 = c.V1 - 6;
                            c.V1 = c.V1 + 6;
                            mem.WriteU16(c.A2 + 0x16, (ushort)c.A0);
                            mem.WriteU16(c.A2 + 0xa, (ushort)c.A0);
                            mem.WriteU16(c.A2 + 0x2e, (ushort)c.V1);
                            mem.WriteU16(c.A2 + 0x22, (ushort)c.V1);
                            mem.WriteU8(c.A2 + 0x12, (byte)c.V0);
                            mem.WriteU8(c.A2 + 0x6, (byte)c.V0);
                            c.V0 = 0x7f;
                            mem.WriteU16(c.A2 + 0x26, (ushort)c.V0);
                            // The new sparkle starts with age 0 at byte 0x13 and 0x37 at 0x32, so
                            // the ageing loop below picks it up.
                            c.V0 = 0x37;
                            mem.WriteU8(c.A2 + 0x13, 0);
                            mem.WriteU16(c.A2 + 0x32, (ushort)c.V0);
                            break;
                        }
                        c.A3 = c.A3 + 1;
                        c.A2 = mem.ReadU32(c.A2);
                        c.V0 = (int)c.A3 < 4 ? 1u : 0u;
                    } while (c.V0 != 0);

                    // Bumping 0x82 cycles the table index through 0 to 7, so consecutive spawns
                    // use different offsets.
                    c.V0 = mem.ReadU16(c.S1 + 0x82);
                    c.V1 = 4;
                    mem.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S1 + 0x82, (ushort)c.V0);
                }
            }

            // Walks again to the fourth record; every record from there until a zero link is aged
            // once per frame.
            c.V0 = mem.ReadU32(c.S1 + 0x64);
            c.A3 = 2;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6a9c;
            c.A2 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 - 1;
            } while ((int)c.A3 >= 0);

            c.A3 = 0x8;
            if (c.A2 != 0)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    // Records with 8 at 0x32 are skipped but still followed to the next link.
                    c.V0 = mem.ReadU16(c.A2 + 0x32);
                    if (c.V0 != c.A3)
                    {
                        c.V0 = mem.ReadU8(c.A2 + 0x13);
                        c.V0 = c.V0 & 3;
                        // On three of every four frames the 0x16/0x2e pair moves up by one while
                        // 0xa/0x22 keep the old values; on the fourth, 0x2e/0x22 move up by 2 and
                        // the 0x20/0x2c pair narrows by one each side.
                        if (c.V0 != 0)
                        {
                            c.V1 = mem.ReadU16(c.A2 + 0x16);
                            c.A0 = mem.ReadU16(c.A2 + 0x2e);
                            c.V0 = c.V1 - 1;
                            mem.WriteU16(c.A2 + 0x16, (ushort)c.V0);
                            c.V0 = c.A0 - 1;
                            mem.WriteU16(c.A2 + 0xa, (ushort)c.V1);
                            mem.WriteU16(c.A2 + 0x2e, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 0x22, (ushort)c.A0);
                        }
                        else
                        {
                            c.V0 = mem.ReadU16(c.A2 + 0x2e);
                            c.V1 = mem.ReadU16(c.A2 + 0x20);
                            c.A0 = mem.ReadU16(c.A2 + 0x2c);
                            c.V0 = c.V0 - 2;
                            mem.WriteU16(c.A2 + 0x2e, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 0x22, (ushort)c.V0);
                            c.V0 = c.V1 + 1;
                            mem.WriteU16(c.A2 + 0x20, (ushort)c.V0);
                            c.V0 = c.A0 - 1;
                            mem.WriteU16(c.A2 + 0x8, (ushort)c.V1);
                            mem.WriteU16(c.A2 + 0x2c, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 0x14, (ushort)c.A0);
                        }

                        // Each frame subtracts 6 from the three colour bytes in all four groups
                        // and increments the age at 0x13; from 0x80, after 17 frames the colour is
                        // 128 - 102 = 26.
                        c.V1 = mem.ReadU8(c.A2 + 0x28);
                        c.A0 = mem.ReadU8(c.A2 + 0x29);
                        c.V0 = mem.ReadU8(c.A2 + 0x13);
                        c.V1 = c.V1 - 6;
                        c.V0 = c.V0 + 1;
                        mem.WriteU8(c.A2 + 0x13, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A2 + 0x2a);
                        c.A1 = mem.ReadU8(c.A2 + 0x13);
                        c.A0 = c.A0 - 6;
                        mem.WriteU8(c.A2 + 0x28, (byte)c.V1);
                        mem.WriteU8(c.A2 + 0x1c, (byte)c.V1);
                        mem.WriteU8(c.A2 + 0x10, (byte)c.V1);
                        mem.WriteU8(c.A2 + 0x4, (byte)c.V1);
                        mem.WriteU8(c.A2 + 0x29, (byte)c.A0);
                        mem.WriteU8(c.A2 + 0x1d, (byte)c.A0);
                        mem.WriteU8(c.A2 + 0x11, (byte)c.A0);
                        mem.WriteU8(c.A2 + 0x5, (byte)c.A0);
                        c.V0 = c.V0 - 6;
                        // When the incremented age reaches 17, 0x32 is set to 8 so the record is
                        // skipped here and can be reused by the spawner.
                        c.A1 = c.A1 < 17 ? 1u : 0u;
                        mem.WriteU8(c.A2 + 0x2a, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x1e, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x12, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x6, (byte)c.V0);
                        if (c.A1 == 0)
                            mem.WriteU16(c.A2 + 0x32, (ushort)c.A3);
                    }
                    c.A2 = mem.ReadU32(c.A2);
                } while (c.A2 != 0);
            }
        }

        // Reloads every register saved in the prologue from the same offsets and releases the
        // 0x48-byte frame.
        c.RA = mem.ReadU32(c.SP + 0x44);
        c.S6 = mem.ReadU32(c.SP + 0x40);
        c.S5 = mem.ReadU32(c.SP + 0x3c);
        c.S4 = mem.ReadU32(c.SP + 0x38);
        c.S3 = mem.ReadU32(c.SP + 0x34);
        c.S2 = mem.ReadU32(c.SP + 0x30);
        c.S1 = mem.ReadU32(c.SP + 0x2c);
        c.S0 = mem.ReadU32(c.SP + 0x28);
        c.SP += 0x48;
    }
}
