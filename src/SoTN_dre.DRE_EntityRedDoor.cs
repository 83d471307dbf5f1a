/*
 * Updates one entity per call, driven by a step value stored in the entity, then rewrites a chain
 * of 52-byte records and four grid halfwords from that entity's fields. DRE_EntityRedDoor takes
 * the entity address in A0, keeps it in S1, and reads and writes its state through PSMemory at
 * fixed offsets: +0x2C for the step, +0x30 for parameters, +0x84 for the value later fed to rcos
 * and rsin. Each step handler may advance the step, call InitializeEntity_dre,
 * EntityIsNearPlayer_dre, GetSideToPlayer_dre or DestroyEntity_dre, call routines whose addresses
 * sit in global words, and update shared globals. Afterwards the drawing part positions and tints
 * every record not flagged with bit 0x8, and two local helpers each fill a fixed group of six
 * record bytes with one value.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dre
{
    /// <summary>
    /// Runs one update of the entity whose address arrives in A0. Registers live in CpuContext and
    /// the stack frame lives in emulated memory, so every value the caller expects back must be
    /// saved and restored through mem. A step of 0 to 5 selects a handler through a table of
    /// four-byte targets. Every step, including 6 and above, then reaches the drawing and grid
    /// code, unless a handler sets skipDraw. A target the switch does not know is passed to
    /// Dispatcher.Call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DRE_EntityRedDoor(CpuContext c, IMemory m)
    {
        // The cast requires the caller to pass a PSMemory instance; any other IMemory throws here
        // before any register is touched.
        PSMemory mem = (PSMemory)m;
        // Opens a 64-byte frame. S1 is saved before it is overwritten with the entity pointer, and
        // RA, FP and S0 to S7 are saved because the code below reuses them. The epilogue reloads
        // every slot and pops the frame. SP+16 is left free as scratch for the drawing loop.
        c.SP -= 64u;
        mem.WriteU32(c.SP + 28u, c.S1);
        // S1 keeps the entity address for the rest of the method. The calls below receive it again
        // in A0 when they need it.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 60u, c.RA);
        mem.WriteU32(c.SP + 56u, c.FP);
        mem.WriteU32(c.SP + 52u, c.S7);
        mem.WriteU32(c.SP + 48u, c.S6);
        mem.WriteU32(c.SP + 44u, c.S5);
        mem.WriteU32(c.SP + 40u, c.S4);
        mem.WriteU32(c.SP + 36u, c.S3);
        mem.WriteU32(c.SP + 32u, c.S2);
        mem.WriteU32(c.SP + 24u, c.S0);
        // Step halfword. V1 keeps this value when the step is 6 or more, and the drawing part
        // compares it with 1.
        c.V1 = mem.ReadU16(c.S1 + 44u);
        c.V0 = c.V1 < 6u ? 1u : 0u;
        bool skipDraw = false;
        // Steps of 6 or above run no handler and go straight to drawing with V1 still holding the
        // step. The shift here has no later reader.
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            // Each table entry is four bytes, so step 3 reads the word 12 bytes past the table
            // start. The loaded word is a code address, which the switch below matches against the
            // handler entry points.
            c.V0 = c.V1 << 2;
            c.At = 0x80190000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x193Cu);
            uint jtbl = c.V0;
            bool setStep = false;
            // setStep tells the code after the switch to store V0 as the new step. skipDraw
            // suppresses both the step store and all drawing.
            switch (jtbl)
            {
                // Setup handler. It initialises the entity, acquires a record chain, lays out the
                // records, and then either waits for the player with the chain partly flagged or
                // plays an opening sequence and jumps straight to step 4.
                case 0x801997CCu:
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0x4ACu;
                    c.RA = 0x801997DCu;
                    // A0 points to a data block that InitializeEntity_dre reads. The fields
                    // written afterwards overwrite whatever that routine set at the same offsets.
                    InitializeEntity_dre(c, m);
                    c.V0 = 7u;
                    // +0x54 becomes 7 and +0x56 becomes 1. The grid code at the end uses +0x56 to
                    // pick a table offset, so 1 selects offset 0 until a later handler clears it.
                    mem.WriteU16(c.S1 + 0x54u, (ushort)c.V0);
                    c.V0 = 1u;
                    mem.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
                    c.V0 = 0x80070000u;
                    // Reads the global halfword, subtracts 0x20 and stores the result at +0x24.
                    // The record loop writes the same derived value into each record at +0x26.
                    c.V0 = mem.ReadU16(c.V0 + 0x33FCu);
                    c.V1 = mem.ReadU16(c.S1 + 0x30u);
                    mem.WriteU16(c.S1 + 0x14u, (ushort)0);
                    c.V0 = c.V0 - 0x20u;
                    mem.WriteU16(c.S1 + 0x24u, (ushort)c.V0);
                    // Moves +0x6 down by 0x1F. Bit 0x100 of the parameter halfword at +0x30 then
                    // sets the direction: 4 when the bit is clear, 0xFFFFFFFC when it is set,
                    // stored at +0x86 as a halfword.
                    c.V0 = mem.ReadU16(c.S1 + 0x6u);
                    c.V1 = c.V1 & 0x100u;
                    c.V0 = c.V0 + 0x1Fu;
                    if (c.V1 == 0)
                    {
                        mem.WriteU16(c.S1 + 0x6u, (ushort)c.V0);
                        c.V0 = 4u;
                    }
                    else
                    {
                        mem.WriteU16(c.S1 + 0x6u, (ushort)c.V0);
                        c.V0 = 0xFFFFFFFCu;
                    }
                    mem.WriteU16(c.S1 + 0x86u, (ushort)c.V0);
                    // Adds the +0x86 offset to +0x2. Because only 16 bits are stored, 0xFFFC acts
                    // as -4. For example, 0x100 + 0xFFFC = 0x100FC, which truncates to 0xFC.
                    c.V0 = mem.ReadU16(c.S1 + 0x2u);
                    c.V1 = mem.ReadU16(c.S1 + 0x86u);
                    c.A0 = 4u;
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S1 + 0x2u, (ushort)c.V0);
                    c.V0 = 0x80040000u;
                    // Calls through the routine address held in a global word, with A0 = 4 and A1
                    // = 3. The low 16 bits of the result, sign-extended, are kept at +0x64 as a
                    // chain index. A result of 0xFFFF becomes -1 and means no chain was obtained.
                    c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                    c.A1 = 3u;
                    c.RA = 0x80199850u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 0xFFFFFFFFu;
                    mem.WriteU32(c.S1 + 0x64u, c.V0);
                    if (c.V0 == c.V1)
                    {
                        c.A0 = c.S1;
                        c.RA = 0x8019986Cu;
                        // With no chain there is nothing to draw, so the entity is destroyed and
                        // skipDraw skips the step store, drawing and grid writes. The frame is
                        // still restored at the end.
                        DestroyEntity_dre(c, m);
                        skipDraw = true;
                        break;
                    }
                    c.T0 = 0x80180000u;
                    c.T0 = c.T0 + 0xD68u;
                    c.S2 = 0u;
                    // Turns the index at +0x64 into a record address by multiplying by 52 through
                    // shifts and adds: 2v, 3v, 12v, 13v, 52v. Index 3 gives 156 (0x9C) bytes past
                    // the array base. The same computation is repeated wherever the chain is
                    // walked.
                    c.V1 = mem.ReadU32(c.S1 + 0x64u);
                    c.A0 = mem.ReadU16(c.S1 + 0x6u);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 = c.V1 + 0x6FECu;
                    c.S0 = c.V0 + c.V1;
                    c.A3 = c.A0 - 0x1Fu;
                    c.V0 = mem.ReadU32(c.S1 + 0x34u);
                    c.V1 = 0x800000u;
                    c.V0 = c.V0 | c.V1;
                    // Sets bit 0x800000 in the entity word at +0x34 before filling the chain.
                    mem.WriteU32(c.S1 + 0x34u, c.V0);
                    // Walks the chain. The word at offset 0 of each record is the address of the
                    // next record, and 0 ends the walk. S2 counts records from 0.
                    if (c.S0 != 0)
                    {
                        // A3 and A2 are the adjusted +0x6 minus and plus 0x1F, the same for every
                        // record. For example, +0x6 = 0x90 gives A3 = 0x71 and A2 = 0xAF. A1 is
                        // the byte 0x7F written into twelve bytes of every record.
                        c.A2 = c.A0 + 0x1Fu;
                        c.A1 = 0x7Fu;
                        // The source table holds eight bytes per record. T0 addresses byte 0 of
                        // the current entry, A0 addresses byte 7, and both advance by 8 per
                        // record, so record n reads entry n.
                        c.A0 = c.T0 + 7u;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            // Copies the eight entry bytes into record bytes 0xC, 0x18, 0x24,
                            // 0x30, 0xD, 0x19, 0x25 and 0x31, in that order.
                            c.V0 = mem.ReadU8(c.T0);
                            mem.WriteU8(c.S0 + 0xCu, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.A0 - 6u);
                            mem.WriteU8(c.S0 + 0x18u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.A0 - 5u);
                            mem.WriteU8(c.S0 + 0x24u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.A0 - 4u);
                            mem.WriteU8(c.S0 + 0x30u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.A0 - 3u);
                            mem.WriteU8(c.S0 + 0xDu, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.A0 - 2u);
                            mem.WriteU8(c.S0 + 0x19u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.A0 - 1u);
                            mem.WriteU8(c.S0 + 0x25u, (byte)c.V0);
                            c.V1 = mem.ReadU8(c.A0);
                            c.V0 = 0x1Fu;
                            // Fixed halfwords 0x1F at +0x1A and 0x198 at +0xE go into every
                            // record.
                            mem.WriteU16(c.S0 + 0x1Au, (ushort)c.V0);
                            c.V0 = 0x198u;
                            mem.WriteU16(c.S0 + 0xEu, (ushort)c.V0);
                            mem.WriteU8(c.S0 + 0x31u, (byte)c.V1);
                            c.V0 = 0x80070000u;
                            c.V0 = mem.ReadU16(c.V0 + 0x33FCu);
                            // The A3 value goes to +0x16 and +0xA, A2 to +0x2E and +0x22, and the
                            // derived global value to +0x26. The first record gets the same stores
                            // a second time in the else branch.
                            mem.WriteU16(c.S0 + 0x16u, (ushort)c.A3);
                            mem.WriteU16(c.S0 + 0xAu, (ushort)c.A3);
                            mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.A2);
                            mem.WriteU16(c.S0 + 0x22u, (ushort)c.A2);
                            c.V0 = c.V0 - 0x20u;
                            if (c.S2 != 0)
                            {
                                mem.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
                            }
                            else
                            {
                                mem.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 0x16u, (ushort)c.A3);
                                mem.WriteU16(c.S0 + 0xAu, (ushort)c.A3);
                                mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.A2);
                                mem.WriteU16(c.S0 + 0x22u, (ushort)c.A2);
                            }
                            // Writes 6 into the flag halfword at +0x32, clearing bit 0x8. The
                            // drawing loop processes only records with bit 0x8 clear.
                            c.V0 = 6u;
                            mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                            c.V0 = 2u;
                            // Same twelve bytes that SetEvenVertexColor and SetOddVertexColor fill
                            // together, all set to 0x7F here.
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
                            mem.WriteU8(c.S0 + 0x28u, (byte)c.A1);
                            // With bit 0x100 clear, record 2 gets bit 0x8. With it set, record 1
                            // gets it instead. So exactly one of these two records is flagged,
                            // provided the chain is long enough.
                            if (c.S2 == c.V0)
                            {
                                c.V0 = mem.ReadU16(c.S1 + 0x30u);
                                c.V0 = c.V0 & 0x100u;
                                if (c.V0 == 0)
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 0x32u);
                                    c.V0 = c.V0 | 0x8u;
                                    mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                                }
                            }
                            c.V0 = 1u;
                            c.A0 = c.A0 + 8u;
                            if (c.S2 == c.V0)
                            {
                                c.V0 = mem.ReadU16(c.S1 + 0x30u);
                                c.V0 = c.V0 & 0x100u;
                                if (c.V0 != 0)
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 0x32u);
                                    c.V0 = c.V0 | 0x8u;
                                    mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                                }
                            }
                            c.S2 = c.S2 + 1u;
                            // Follows the next pointer. The T0 adjustment after the loop has no
                            // later reader.
                            c.S0 = mem.ReadU32(c.S0);
                            if (c.S0 == 0)
                            {
                                break;
                            }
                            c.T0 = c.T0 + 8u;
                        }
                        c.T0 = c.T0 + 8u;
                    }
                    // Not near the player: +0x84 becomes 0xC00 and bit 0x8 is set on the first
                    // three records. The step is left unchanged, so this handler runs again on the
                    // next call.
                    c.A0 = c.S1;
                    c.RA = 0x80199A1Cu;
                    EntityIsNearPlayer_dre(c, m);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0xC00u;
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
                        c.S2 = 0u;
                        if (c.S0 != 0)
                        {
                            c.V1 = 3u;
                            // Stops after the third record even if the chain is longer, or earlier
                            // if the chain ends first.
                            do
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU16(c.S0 + 0x32u);
                                c.S2 = c.S2 + 1u;
                                c.V0 = c.V0 | 0x8u;
                                mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                                if (c.S2 == c.V1)
                                {
                                    break;
                                }
                                c.S0 = mem.ReadU32(c.S0);
                            } while (c.S0 != 0);
                        }
                        break;
                    }
                    // Near the player: one routine, called through a global address with A0 =
                    // 0x642 and A1 = 0x60, runs with A2 = -6 when bit 0x100 is clear or 6 when it
                    // is set. V0 is re-read after the first call, so it is 0 and the second call
                    // is skipped. When the bit is set, the first call never runs and V0 is already
                    // nonzero.
                    c.V0 = mem.ReadU16(c.S1 + 0x30u);
                    c.V0 = c.V0 & 0x100u;
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x642u;
                        c.A1 = 0x60u;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                        c.A2 = 0xFFFFFFFAu;
                        c.RA = 0x80199A50u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 0x30u);
                        c.V1 = 0x1000u;
                        c.V0 = c.V0 & 0x100u;
                        // The value at +0x84 starts at 0x1000 for the bit-clear direction. The
                        // bit-set branch below starts it at 0x800 instead.
                        mem.WriteU16(c.S1 + 0x84u, (ushort)c.V1);
                    }
                    if (c.V0 != 0)
                    {
                        c.A0 = 0x642u;
                        c.A1 = 0x60u;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                        c.A2 = 6u;
                        c.RA = 0x80199A80u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = 0x800u;
                        mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
                    }
                    // Stores step 4 directly rather than through setStep. The read after the
                    // switch then gives V1 = 4. Clearing +0x56 makes the grid code use table
                    // offset 8. Three globals are reset, with 0x18 written to the one at 0x2EFC.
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
                    break;

                // Waiting handler. Nothing changes while GetSideToPlayer_dre returns the same
                // value as the global halfword read first. The 0x19 loaded into V0 is not used,
                // because setStep stays false.
                case 0x80199B18u:
                    c.S0 = 0x80070000u;
                    c.S0 = mem.ReadU16(c.S0 + 0x33ECu);
                    c.RA = 0x80199B28u;
                    GetSideToPlayer_dre(c, m);
                    if (c.S0 == c.V0)
                    {
                        c.V0 = 0x19u;
                        break;
                    }
                    c.V0 = 0x19u;
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU16(c.V1 + 0x3404u);
                    bool canOpen;
                    // Opening is allowed when the global halfword is exactly 1, or when it is 0x19
                    // and a global word is nonzero. For example, 1 passes, 5 fails, and 0x19 with
                    // a zero word fails.
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 1u;
                        canOpen = c.V1 == c.V0;
                    }
                    else
                    {
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3660u);
                        canOpen = c.V0 != 0;
                        c.V0 = 1u;
                    }
                    if (!canOpen)
                    {
                        break;
                    }
                    // The entity must also be near the player. Otherwise the step stays as it is
                    // and this check repeats on the next call.
                    c.A0 = c.S1;
                    c.RA = 0x80199B68u;
                    EntityIsNearPlayer_dre(c, m);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = mem.ReadU16(c.S1 + 0x30u);
                    c.V0 = c.V0 & 0x100u;
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x642u;
                        c.A1 = 0x60u;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                        c.A2 = 0xFFFFFFFAu;
                        c.RA = 0x80199B9Cu;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 0x30u);
                        c.V0 = c.V0 & 0x100u;
                    }
                    // Same one-of-two call pattern as in setup, with A0 = 0x642 and A2 of -6 or 6
                    // by direction.
                    c.A0 = 0x642u;
                    if (c.V0 != 0)
                    {
                        c.A1 = 0x60u;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                        c.A2 = 6u;
                        c.RA = 0x80199BC8u;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    // Clears bit 0x8 (mask 0xFFF7) on record 0 always, and on record 1 when bit
                    // 0x100 is clear or record 2 when it is set. This undoes the record flagged
                    // during setup. For example, with the bit clear, records 0 and 1 are cleared
                    // and record 2 is left as it was.
                    c.V0 = mem.ReadU32(c.S1 + 0x64u);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 0x80080000u;
                    c.V0 = c.V0 + 0x6FECu;
                    c.S0 = c.V1 + c.V0;
                    c.S2 = 0u;
                    if (c.S0 != 0)
                    {
                        c.A0 = 1u;
                        c.V1 = 2u;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            if (c.S2 == c.A0)
                            {
                                c.V0 = mem.ReadU16(c.S1 + 0x30u);
                                c.V0 = c.V0 & 0x100u;
                                if (c.V0 == 0)
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 0x32u);
                                    c.V0 = c.V0 & 0xFFF7u;
                                    mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                                }
                            }
                            if (c.S2 == c.V1)
                            {
                                c.V0 = mem.ReadU16(c.S1 + 0x30u);
                                c.V0 = c.V0 & 0x100u;
                                if (c.V0 != 0)
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 0x32u);
                                    c.V0 = c.V0 & 0xFFF7u;
                                    mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                                }
                            }
                            if (c.S2 == 0)
                            {
                                c.V0 = mem.ReadU16(c.S0 + 0x32u);
                                c.V0 = c.V0 & 0xFFF7u;
                                mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                            }
                            c.S0 = mem.ReadU32(c.S0);
                            if (c.S0 == 0)
                            {
                                break;
                            }
                            c.S2 = c.S2 + 1u;
                        }
                        c.S2 = c.S2 + 1u;
                    }
                    // Clears +0x56, zeroes the global at 0x2EF4 and writes 2 to the one at 0x2EFC.
                    // The step advances by one through setStep.
                    c.V0 = 2u;
                    mem.WriteU16(c.S1 + 0x56u, (ushort)0);
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EF4u, 0u);
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EFCu, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
                    c.V0 = c.V0 + 1u;
                    setStep = true;
                    break;

                // Moves +0x84 by 0x20 per call, up toward 0x1000 when bit 0x100 is clear or down
                // toward 0x800 when it is set. It advances the step only on the call where the
                // limit is reached exactly. From 0xC00 either limit takes 0x400 / 0x20 = 32 calls.
                // The global at 0x2EFC is held at 0x18 meanwhile.
                case 0x80199CA4u:
                    c.V0 = 0x18u;
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EF4u, 0u);
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EFCu, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x30u);
                    c.V0 = c.V0 & 0x100u;
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 0x84u);
                        c.V0 = c.V0 + 0x20u;
                        mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        // The halfword is sign-extended before a signed compare. Any value at or
                        // past 0x1000 is clamped to exactly 0x1000, so the equality test below can
                        // succeed.
                        c.V0 = (int)c.V0 < 0x1000 ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x1000u;
                        }
                        else
                        {
                            c.V0 = 0x1000u;
                            mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
                        }
                        // Re-reads the stored halfword so the comparison sees the clamped value.
                        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84u);
                        c.V0 = 0x1000u;
                        if (c.V1 != c.V0)
                        {
                            break;
                        }
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S1 + 0x84u);
                        c.V0 = c.V0 - 0x20u;
                        mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        // A value below 0x801, that is 0x800 or less, is clamped to 0x800.
                        c.V0 = (int)c.V0 < 0x801 ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x800u;
                        }
                        else
                        {
                            c.V0 = 0x800u;
                            mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
                        }
                        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84u);
                        c.V0 = 0x800u;
                        if (c.V1 != c.V0)
                        {
                            break;
                        }
                    }
                    c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
                    c.V0 = c.V0 + 1u;
                    setStep = true;
                    break;

                // While the signed global word at 0x2EFC is 4 or more, this handler only sets
                // skipDraw. Otherwise it writes 0x2000 (bit 0x100 set) or 0x8000 (clear) to the
                // global at 0x2EF4 and 3 to the one at 0x2EFC. This handler never changes the step
                // itself.
                case 0x80199D54u:
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU32(c.V0 + 0x2EFCu);
                    c.V0 = (int)c.V0 < 4 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        skipDraw = true;
                        break;
                    }
                    c.V0 = mem.ReadU16(c.S1 + 0x30u);
                    c.V0 = c.V0 & 0x100u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x2000u;
                    }
                    else
                    {
                        c.V0 = 0x8000u;
                    }
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EF4u, c.V0);
                    c.V0 = 3u;
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EFCu, c.V0);
                    break;

                // Writes the opposite pair from the previous handler (0x8000 when bit 0x100 is
                // set, 0x2000 when clear) and sets the global at 0x2EFC to 4. The step advances
                // only once the player is no longer near.
                case 0x80199DA0u:
                    c.V0 = mem.ReadU16(c.S1 + 0x30u);
                    c.V0 = c.V0 & 0x100u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x8000u;
                    }
                    else
                    {
                        c.V0 = 0x2000u;
                    }
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EF4u, c.V0);
                    c.V0 = 4u;
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EFCu, c.V0);
                    c.A0 = c.S1;
                    c.RA = 0x80199DD4u;
                    EntityIsNearPlayer_dre(c, m);
                    if (c.V0 != 0)
                    {
                        break;
                    }
                    c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
                    c.V0 = c.V0 + 1u;
                    setStep = true;
                    break;

                // Moves +0x84 by 0x20 per call toward 0xC00 from either side: down when bit 0x100
                // is clear, up when it is set. From 0x1000 or 0x800 this takes 32 calls. Nothing
                // else happens until the value equals 0xC00.
                case 0x80199DE8u:
                    c.V0 = 4u;
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EF4u, 0u);
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EFCu, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x30u);
                    c.V0 = c.V0 & 0x100u;
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 0x84u);
                        c.V0 = c.V0 - 0x20u;
                        mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (int)c.V0 < 0xC01 ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V0 = 0xC00u;
                        }
                        else
                        {
                            c.V0 = 0xC00u;
                            mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
                        }
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S1 + 0x84u);
                        c.V0 = c.V0 + 0x20u;
                        mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (int)c.V0 < 0xC00 ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.V0 = 0xC00u;
                        }
                        else
                        {
                            c.V0 = 0xC00u;
                            mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
                        }
                    }
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84u);
                    c.V0 = 0xC00u;
                    if (c.V1 != c.V0)
                    {
                        break;
                    }
                    // Flags every record in the chain with bit 0x8, with no three-record limit
                    // here.
                    c.V0 = mem.ReadU32(c.S1 + 0x64u);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 0x80080000u;
                    c.V0 = c.V0 + 0x6FECu;
                    c.S0 = c.V1 + c.V0;
                    if (c.S0 != 0)
                    {
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU16(c.S0 + 0x32u);
                            c.V0 = c.V0 | 0x8u;
                            mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.S0 != 0);
                    }
                    // Same one-of-two call as before, now with A0 = 0x64F.
                    c.V0 = mem.ReadU16(c.S1 + 0x30u);
                    c.V0 = c.V0 & 0x100u;
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x64Fu;
                        c.A1 = 0x60u;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                        c.A2 = 0xFFFFFFFAu;
                        c.RA = 0x80199EF0u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 0x30u);
                        c.V0 = c.V0 & 0x100u;
                    }
                    c.A0 = 0x64Fu;
                    if (c.V0 != 0)
                    {
                        c.A1 = 0x60u;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                        c.A2 = 6u;
                        c.RA = 0x80199F1Cu;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    // V0 = 1 serves twice: +0x56 becomes 1, so the grid code uses offset 0, and
                    // the step is set to 1, which skips the two calls at the start of the drawing
                    // part.
                    c.V0 = 1u;
                    mem.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
                    setStep = true;
                    break;

                // A target not listed above is passed to Dispatcher.Call, and the method returns
                // at once without the drawing and grid code.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // When a handler set setStep, V0 holds the new step. V1 is reloaded either way, so
            // drawing always sees the stored step.
            if (!skipDraw)
            {
                if (setStep)
                {
                    mem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
                }
                c.V1 = mem.ReadU16(c.S1 + 0x2Cu);
            }
        }
        // Also reached for steps 6 and above, where V1 still holds the step read at entry.
        if (!skipDraw)
        {
            c.V0 = 1u;
            // Step 1 skips both calls. Any other step calls the routine at one global address with
            // (1, 0x20), then the one at the next address with (1, 1).
            if (c.V1 == c.V0)
            {
                c.A0 = 1u;
            }
            else
            {
                c.A0 = 1u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x37E0u);
                c.A1 = 0x20u;
                c.RA = 0x80199F4Cu;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 1u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x37DCu);
                c.A1 = 1u;
                c.RA = 0x80199F64u;
                Dispatcher.Call(c, m, c.V0);
            }
            // S4 is +0x2 minus +0x86, plus 1 when bit 0x100 is clear or minus 1 when set. For
            // example, +0x2 = 0x100: with the bit clear, 0x100 - 4 + 1 = 0xFD. With it set, the
            // 16-bit stores give 0x100 + 4 - 1 = 0x103.
            c.A0 = mem.ReadU16(c.S1 + 0x2u);
            c.V1 = mem.ReadU16(c.S1 + 0x86u);
            c.V0 = mem.ReadU16(c.S1 + 0x30u);
            c.V0 = c.V0 & 0x100u;
            c.A0 = c.A0 - c.V1;
            if (c.V0 == 0)
            {
                c.S4 = c.A0 + 1u;
            }
            else
            {
                c.S4 = c.A0 - 1u;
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
            // S3 is +0x84 sign-extended. T1 records whether S3 is 0xE00 or less. It is kept at
            // SP+16 and reloaded before use, because rcos and rsin run in between.
            c.V1 = mem.ReadU16(c.S1 + 0x84u);
            c.S2 = 0u;
            if (c.S0 != 0)
            {
                c.V0 = c.V1 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.T1 = (int)c.S3 < 0xE01 ? 1u : 0u;
                mem.WriteU32(c.SP + 16u, c.T1);
                // FP is the low ten bits of +0x84 divided by 16, so 0 to 63. S5 is FP + 63. For
                // example, 0xE40 gives 0x240 >> 4 = 36 and S5 = 99. At 0x800, 0xC00 and 0x1000 the
                // low bits are 0, so FP = 0.
                c.V0 = c.V1 & 0x3FFu;
                c.FP = c.V0 >> 4;
                c.S6 = c.FP;
                c.S5 = c.FP + 0x3Fu;
                // Visits every record, skipping any with bit 0x8 set. Record 0 computes S7 from
                // rcos. Later records reuse that S7, so if record 0 is skipped they read whatever
                // S7 already held.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 0x32u);
                    c.V0 = c.V0 & 0x8u;
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 0x30u);
                        c.V0 = c.V0 & 0x100u;
                        if (c.V0 == 0)
                        {
                            // Bit 0x100 clear, later records: S4 goes to +0x20 and +0x8, S7 goes
                            // to +0x2C and +0x14, and the even bytes get 0x3F when S3 is exactly
                            // 0x1000, otherwise FP.
                            if (c.S2 != 0)
                            {
                                c.V0 = 0x1000u;
                                mem.WriteU16(c.S0 + 0x20u, (ushort)c.S4);
                                mem.WriteU16(c.S0 + 0x8u, (ushort)c.S4);
                                mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.S7);
                                mem.WriteU16(c.S0 + 0x14u, (ushort)c.S7);
                                if (c.S3 == c.V0)
                                {
                                    c.V0 = 0x3Fu;
                                    SetEvenVertexColor(mem, c.S0, c.V0);
                                }
                                else
                                {
                                    SetEvenVertexColor(mem, c.S0, c.S6);
                                }
                            }
                            else
                            {
                                // rcos result is shifted right by 8 arithmetically, doubled, and
                                // added to S4. For example, a result of 0x800 gives 8, then 16, so
                                // S7 = S4 + 16.
                                c.A0 = c.S3;
                                c.RA = 0x8019A018u;
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                mem.WriteU16(c.S0 + 0x20u, (ushort)c.S7);
                                mem.WriteU16(c.S0 + 0x8u, (ushort)c.S7);
                                c.RA = 0x8019A038u;
                                // rsin result is shifted right by 4, tripled, and shifted right by
                                // 7. For example, 0x1000 gives 256, then 768, then 6, so +0x2C and
                                // +0x14 become S7 - 6.
                                SoTN_main.rsin(c, m);
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = mem.ReadU16(c.S0 + 0x8u);
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.V0 = c.V0 - c.V1;
                                mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                                // From 0xF81 upward, +0x2C and +0x14 are forced to one more than
                                // +0x8.
                                c.V0 = (int)c.S3 < 0xF81 ? 1u : 0u;
                                if (c.V0 == 0)
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 0x8u);
                                    c.V0 = c.V0 + 1u;
                                    mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                                    mem.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                                }
                                // T1, set before the loop, picks the byte pair: 0xB1 and 0xB7 when
                                // S3 is 0xE00 or less, otherwise 0xB2 and 0xB6.
                                c.T1 = mem.ReadU32(c.SP + 16u);
                                if (c.T1 != 0)
                                {
                                    c.V0 = 0xB1u;
                                    mem.WriteU8(c.S0 + 0x24u, (byte)c.V0);
                                    mem.WriteU8(c.S0 + 0xCu, (byte)c.V0);
                                    c.V0 = 0xB7u;
                                }
                                else
                                {
                                    c.V0 = 0xB2u;
                                    mem.WriteU8(c.S0 + 0x24u, (byte)c.V0);
                                    mem.WriteU8(c.S0 + 0xCu, (byte)c.V0);
                                    c.V0 = 0xB6u;
                                }
                                mem.WriteU8(c.S0 + 0x30u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 0x18u, (byte)c.V0);
                                c.V0 = 0x1000u;
                                // Odd bytes get 0x7F - FP, or 0x3F when S3 is exactly 0x1000.
                                if (c.S3 != c.V0)
                                {
                                    c.V0 = 0x7Fu;
                                    c.V0 = c.V0 - c.FP;
                                }
                                else
                                {
                                    c.V0 = 0x3Fu;
                                }
                                SetOddVertexColor(mem, c.S0, c.V0);
                            }
                        }
                        else if (c.S2 != 0)
                        {
                            c.V0 = c.S7 - 1u;
                            mem.WriteU16(c.S0 + 0x20u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                            c.V0 = 0x800u;
                            mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.S4);
                            mem.WriteU16(c.S0 + 0x14u, (ushort)c.S4);
                            if (c.S3 != c.V0)
                            {
                                c.V0 = 0x3Fu;
                                c.V0 = c.V0 - c.FP;
                            }
                            else
                            {
                                c.V0 = 0x3Fu;
                            }
                            SetOddVertexColor(mem, c.S0, c.V0);
                        }
                        else
                        {
                            // Mirror of the first-record case. S7 from rcos goes to +0x2C and
                            // +0x14, and the rsin term is added rather than subtracted to give
                            // +0x20 and +0x8. The S7 - 1 placed in V0 is overwritten before use.
                            c.V0 = c.S7 - 1u;
                            c.A0 = c.S3;
                            c.RA = 0x8019A10Cu;
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.S7);
                            mem.WriteU16(c.S0 + 0x14u, (ushort)c.S7);
                            c.RA = 0x8019A12Cu;
                            SoTN_main.rsin(c, m);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = mem.ReadU16(c.S0 + 0x14u);
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU16(c.S0 + 0x20u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                            // Below 0x880, +0x20 and +0x8 are forced to one less than +0x14.
                            c.V0 = (int)c.S3 < 0x880 ? 1u : 0u;
                            if (c.V0 != 0)
                            {
                                c.V0 = mem.ReadU16(c.S0 + 0x14u);
                                c.V0 = c.V0 - 1u;
                                mem.WriteU16(c.S0 + 0x20u, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                            }
                            // Below 0xA00 the pair is 0xB2/0xB6, and above 0xA00 it is 0xB1/0xB7.
                            // At exactly 0xA00 neither test matches, so the bytes keep their
                            // earlier values.
                            c.V0 = (int)c.S3 < 0xA00 ? 1u : 0u;
                            if (c.V0 != 0)
                            {
                                c.V0 = 0xB2u;
                                mem.WriteU8(c.S0 + 0x24u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 0xCu, (byte)c.V0);
                                c.V0 = 0xB6u;
                                mem.WriteU8(c.S0 + 0x30u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 0x18u, (byte)c.V0);
                            }
                            c.V0 = (int)c.S3 < 0xA01 ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                c.V0 = 0xB1u;
                                mem.WriteU8(c.S0 + 0x24u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 0xCu, (byte)c.V0);
                                c.V0 = 0xB7u;
                                mem.WriteU8(c.S0 + 0x30u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 0x18u, (byte)c.V0);
                            }
                            // Even bytes get S5 (FP + 63), or 0x7F when S3 is exactly 0x800.
                            c.V0 = 0x800u;
                            if (c.S3 != c.V0)
                            {
                                c.V0 = 0x7Fu;
                                SetEvenVertexColor(mem, c.S0, c.S5);
                            }
                            else
                            {
                                c.V0 = 0x7Fu;
                                SetEvenVertexColor(mem, c.S0, c.V0);
                            }
                        }
                    }
                    // Moves to the next record. The counter bump after the loop has no later
                    // reader.
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.S2 = c.S2 + 1u;
                }
                c.S2 = c.S2 + 1u;
            }
            // Grid writes. Four halfwords are taken from a table row selected by the low byte of
            // +0x30 and stored into a grid whose base and row width come from globals. When +0x56
            // is 0 they are read 8 bytes further into the row.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x56u);
            c.A0 = mem.ReadU8(c.S1 + 0x30u);
            uint tileOffset = c.V0 != 0 ? 0u : 8u;
            c.S2 = 0u;
            // A3 points to a global block holding offsets at +0 and +4 and a width word at +0x16.
            // Each table row is 16 bytes, so parameter byte 2 starts at row offset 32.
            c.A3 = 0x80070000u;
            c.A3 = c.A3 + 0x308Eu;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 0x550u;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            // A1 is the vertical offset from +0x6: -24, -8, 8 and 24 on the four passes, so the
            // cells are 16 units apart.
            c.A1 = 0xFFFFFFE8u;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Row = (+0x6 + A1 + the block's +4 halfword), sign-extended from 16 bits and
                // shifted right by 4. For example, 0x80 - 24 + 0 = 104 gives row 6, then 7, 8 and
                // 9 on later passes.
                c.V0 = mem.ReadU16(c.S1 + 0x6u);
                c.V1 = mem.ReadU16(c.A3 + 0x4u);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = mem.ReadU32(c.A3 + 0x16u);
                c.V0 = (uint)((int)c.V0 >> 20);
                // Row times width as a signed 64-bit product. Only the low 32 bits (LO) are used
                // afterwards.
                long product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = mem.ReadU16(c.A2 + tileOffset);
                c.A2 = c.A2 + 2u;
                c.S2 = c.S2 + 1u;
                // Column = (+0x2 + the block's +0 halfword), sign-extended and shifted right by 4.
                // The cell index is column + LO * 16, doubled into a byte offset from the grid
                // base word.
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
                // Stores the table halfword into the cell. The loop stops after S2 reaches 4, so
                // exactly four cells are written.
                mem.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (int)c.S2 < 4 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.A1 = c.A1 + 0x10u;
            }
            c.A1 = c.A1 + 0x10u;
        }
        // Reloads every saved register from the slots filled at entry and pops the 64-byte frame.
        // DestroyEntity_dre and skipDraw paths also end here.
        c.RA = mem.ReadU32(c.SP + 60u);
        c.FP = mem.ReadU32(c.SP + 56u);
        c.S7 = mem.ReadU32(c.SP + 52u);
        c.S6 = mem.ReadU32(c.SP + 48u);
        c.S5 = mem.ReadU32(c.SP + 44u);
        c.S4 = mem.ReadU32(c.SP + 40u);
        c.S3 = mem.ReadU32(c.SP + 36u);
        c.S2 = mem.ReadU32(c.SP + 32u);
        c.S1 = mem.ReadU32(c.SP + 28u);
        c.S0 = mem.ReadU32(c.SP + 24u);
        c.SP = c.SP + 64;

        // Writes one value into record bytes 0x4 to 0x6 and 0x1C to 0x1E. The drawing loop passes
        // FP, S5, 0x3F or 0x7F.
        static void SetEvenVertexColor(PSMemory mem, uint prim, uint value)
        {
            mem.WriteU8(prim + 0x5u, (byte)value);
            mem.WriteU8(prim + 0x6u, (byte)value);
            mem.WriteU8(prim + 0x4u, (byte)value);
            mem.WriteU8(prim + 0x1Du, (byte)value);
            mem.WriteU8(prim + 0x1Eu, (byte)value);
            mem.WriteU8(prim + 0x1Cu, (byte)value);
        }

        // Writes one value into record bytes 0x10 to 0x12 and 0x28 to 0x2A. The drawing loop
        // passes 0x7F - FP, 0x3F - FP or 0x3F.
        static void SetOddVertexColor(PSMemory mem, uint prim, uint value)
        {
            mem.WriteU8(prim + 0x11u, (byte)value);
            mem.WriteU8(prim + 0x12u, (byte)value);
            mem.WriteU8(prim + 0x10u, (byte)value);
            mem.WriteU8(prim + 0x29u, (byte)value);
            mem.WriteU8(prim + 0x2Au, (byte)value);
            mem.WriteU8(prim + 0x28u, (byte)value);
        }
    }
}
