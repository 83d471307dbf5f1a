/*
 * Runs one entity through a per-call state machine. The halfword step at +0x2c selects a handler
 * address from a six-entry table, and each handler updates the entity, the shared words at
 * 0x80072ef4 and 0x80072efc, and a linked node list found from the index kept at +0x64. A shared
 * tail then places each unmarked node from the angle at +0x84 using rcos and rsin, and writes four
 * halfwords into a grid whose base address is held at 0x80073084. Bit 0x100 of the halfword at
 * +0x30 mirrors most choices: the sign of ±4 and ±6, which nodes get bit 0x8, and whether the
 * angle ends at 0x800 or 0x1000. The handler that calls RNO0_InitializeEntity is the one that
 * fills +0x64, +0x84 and +0x86, which the other handlers and the tail read back.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rno0
{
    #region rno0

    #region Entities 

    #region EntityRedDoor 
    
    /// <summary>
    /// The entity pointer arrives in A0. Every exit except the default case goes through the
    /// epilogue at DestroyEntityRedDoor, which restores all callee-saved registers from the
    /// 0x40-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_EntityRedDoor(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // Reserves a 0x40-byte frame. RA, FP and S0–S7 go in its upper part, and the word at
        // SP+0x10 is used later as scratch for an angle test.
        c.SP -= 0x40;
        memory.WriteU32(c.SP + 0x1c, c.S1);
        // S1 keeps the entity pointer for the whole method. Offsets on S1 are entity fields, and
        // offsets on S0 are fields of the current list node.
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 0x3c, c.RA);
        memory.WriteU32(c.SP + 0x38, c.FP);
        memory.WriteU32(c.SP + 0x34, c.S7);
        memory.WriteU32(c.SP + 0x30, c.S6);
        memory.WriteU32(c.SP + 0x2c, c.S5);
        memory.WriteU32(c.SP + 0x28, c.S4);
        memory.WriteU32(c.SP + 0x24, c.S3);
        memory.WriteU32(c.SP + 0x20, c.S2);
        memory.WriteU32(c.SP + 0x18, c.S0);
        // The step is read as an unsigned halfword. Values 0 to 5 index the four-byte entries at
        // 0x801b5b00, and anything larger skips every handler and runs only the shared tail, with
        // V1 still holding the step.
        c.V1 = memory.ReadU16(c.S1 + 0x2c);
        c.V0 = (c.V1 < 0x6) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801b0000u;
            c.At += c.V0;
            // The switch matches the loaded address literally, so each case label is the address a
            // step's entry must contain. For example, step 2 reads the word at 0x801b5b08.
            c.V0 = memory.ReadU32(c.At + 0x5b00);
            switch (c.V0)
            {
                // Setup handler: initialises the entity from the descriptor at 0x801b0ab0, claims
                // a node list, fills each node, then asks func_801B9A8C which of two starting
                // layouts to use.
                case 0x801b9b60u:
                {
                    c.A0 = 0x801b0000u;
                    c.A0 += 0xab0;
                    c.RA = 0x801b9b70;
                    RNO0_InitializeEntity(c, m);
                    // Stores 7 at +0x54 and 1 at +0x56. +0x56 later chooses which half of a
                    // tile-table row the tail writes, and nonzero picks the first four entries.
                    c.V0 = 7u;
                    memory.WriteU16(c.S1 + 0x54, (ushort)c.V0);
                    c.V0 = 1u;
                    memory.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                    c.V0 = 0x80070000u;
                    c.V0 = memory.ReadU16(c.V0 + 0x33fc);
                    c.V1 = memory.ReadU16(c.S1 + 0x30);
                    memory.WriteU16(c.S1 + 0x14, (ushort)0);
                    // +0x24 is the global halfword at 0x800733fc minus 0x20, the same expression
                    // each node later gets at +38.
                    c.V0 = c.V0 - 0x20u;
                    memory.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.S1 + 0x06);
                    c.V1 = c.V1 & 0x100u;
                    // +0x06 is moved by 31 before it is stored. The node fill reads the moved
                    // value back and spans it by ±31.
                    c.V0 += 31;
                    // Bit 0x100 of +0x30 chooses the step stored at +0x86: 4 when clear, 0xfffc
                    // (−4 as a halfword) when set. It is added to +0x02 here and subtracted again
                    // in the tail, so in 16-bit terms the tail's S4 lands at the pre-setup +0x02
                    // plus or minus 1.
                    if (c.V1 == 0u)
                    {
                        memory.WriteU16(c.S1 + 0x6, (ushort)c.V0);
                        c.V0 = 4u;
                    }
                    else
                    {
                        memory.WriteU16(c.S1 + 0x6, (ushort)c.V0);
                        c.V0 = 0xfffffffcu;
                    }
                    memory.WriteU16(c.S1 + 0x86, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.S1 + 0x2);
                    c.V1 = memory.ReadU16(c.S1 + 0x86);
                    c.A0 = 4u;
                    c.V0 += c.V1;
                    memory.WriteU16(c.S1 + 0x2, (ushort)c.V0);
                    c.V0 = 0x80040000u;
                    // Calls the code whose address is stored at 0x8003c7b8 with A0=4 and A1=3, and
                    // keeps the result at +0x64 as the node-list index.
                    c.V0 = memory.ReadU32(c.V0 - 0x3848);
                    c.A1 = 3u;
                    c.RA = 0x801b9be4;
                    Dispatcher.Call(c, m, c.V0);
                    // The result is sign-extended from 16 bits, so 0x0000ffff becomes 0xffffffff
                    // and matches the −1 in V1.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 0xffffffffu;
                    // On −1 there is no list: the entity goes to DestroyEntity_rno0 and the method
                    // jumps straight to the epilogue, skipping the shared tail.
                    if (c.V0 != c.V1)
                    {
                        memory.WriteU32(c.S1 + 0x64, c.V0);
                    }
                    else
                    {
                        memory.WriteU32(c.S1 + 0x64, c.V0);
                        c.A0 = c.S1;
                        c.RA = 0x801b9c00;
                        DestroyEntity_rno0(c, m);
                        goto DestroyEntityRedDoor;
                    }
                    // T0 walks a source table at 0x801b1454 eight bytes per node. A0 = T0+7
                    // reaches the same eight bytes from the end, so each pass copies bytes T0+0
                    // through T0+7 into the node.
                    c.T0 = 0x801b0000u;
                    c.T0 += 0x1454;
                    c.S2 = 0;
                    c.V1 = memory.ReadU32(c.S1 + 0x64);
                    c.A0 = memory.ReadU16(c.S1 + 0x6);
                    // Node address = 0x80086fec + index×52: the shifts and adds build 13×index and
                    // then multiply by 4. Index 3 gives 0x80086fec + 156 = 0x80087088. Every
                    // handler that walks the list repeats this expression.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 += 28652;
                    c.S0 = c.V0 + c.V1;
                    // A3 is +0x06 − 31 and A2 is +0x06 + 31. Each node stores A3 at +10 and +22
                    // and A2 at +34 and +46.
                    c.A3 = c.A0 - 31;
                    c.V0 = memory.ReadU32(c.S1 + 0x34);
                    c.V1 = 0x00800000u;
                    // Bit 0x800000 is set in the word at +0x34 before the test, so it is set
                    // whether or not the list is walked.
                    c.V0 |= c.V1;
                    if (c.S0 == 0u)
                    {
                        memory.WriteU32(c.S1 + 0x34, c.V0);
                    }
                    else
                    {
                        memory.WriteU32(c.S1 + 0x34, c.V0);
                        c.A2 = c.A0 + 31;
                        c.A1 = 127;
                        c.A0 = c.T0 + 7;
                        // Fill loop: one pass per node. It follows the next pointer in each node's
                        // first word until it reads zero, and S2 counts nodes from 0.
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = memory.ReadU8(c.T0);
                            memory.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = memory.ReadU8(c.A0 - 6);
                            memory.WriteU8(c.S0 + 24, (byte)c.V0);
                            c.V0 = memory.ReadU8(c.A0 - 5);
                            memory.WriteU8(c.S0 + 36, (byte)c.V0);
                            c.V0 = memory.ReadU8(c.A0 - 4);
                            memory.WriteU8(c.S0 + 48, (byte)c.V0);
                            c.V0 = memory.ReadU8(c.A0 - 3);
                            memory.WriteU8(c.S0 + 13, (byte)c.V0);
                            c.V0 = memory.ReadU8(c.A0 - 2);
                            memory.WriteU8(c.S0 + 25, (byte)c.V0);
                            c.V0 = memory.ReadU8(c.A0 - 1);
                            memory.WriteU8(c.S0 + 37, (byte)c.V0);
                            c.V1 = memory.ReadU8(c.A0);
                            // Each node gets 31 at +26, 408 at +14, 6 at +50, and 127 in the
                            // twelve bytes +4..+6, +16..+18, +28..+30 and +40..+42. These sit
                            // alongside the copied bytes at +12/+13, +24/+25, +36/+37 and +48/+49.
                            c.V0 = 31u;
                            memory.WriteU16(c.S0 + 26, (ushort)c.V0);
                            c.V0 = 408u;
                            memory.WriteU16(c.S0 + 14, (ushort)c.V0);
                            memory.WriteU8(c.S0 + 49, (byte)c.V1);
                            c.V0 = 0x80070000u;
                            c.V0 = memory.ReadU16(c.V0 + 0x33fc);
                            memory.WriteU16(c.S0 + 22, (ushort)c.A3);
                            memory.WriteU16(c.S0 + 10, (ushort)c.A3);
                            memory.WriteU16(c.S0 + 46, (ushort)c.A2);
                            memory.WriteU16(c.S0 + 34, (ushort)c.A2);
                            c.V0 = c.V0 - 32;
                            // Both arms store +38. The arm taken for node 0 repeats the four bound
                            // writes with the same values.
                            if (c.S2 != 0u)
                            {
                                memory.WriteU16(c.S0 + 38, (ushort)c.V0);
                            }
                            else
                            {
                                memory.WriteU16(c.S0 + 38, (ushort)c.V0);
                                memory.WriteU16(c.S0 + 22, (ushort)c.A3);
                                memory.WriteU16(c.S0 + 10, (ushort)c.A3);
                                memory.WriteU16(c.S0 + 46, (ushort)c.A2);
                                memory.WriteU16(c.S0 + 34, (ushort)c.A2);
                            }
                            c.V0 = 6u;
                            memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                            c.V0 = 2u;
                            memory.WriteU8(c.S0 + 5, (byte)c.A1);
                            memory.WriteU8(c.S0 + 6, (byte)c.A1);
                            memory.WriteU8(c.S0 + 4, (byte)c.A1);
                            memory.WriteU8(c.S0 + 17, (byte)c.A1);
                            memory.WriteU8(c.S0 + 18, (byte)c.A1);
                            memory.WriteU8(c.S0 + 16, (byte)c.A1);
                            memory.WriteU8(c.S0 + 29, (byte)c.A1);
                            memory.WriteU8(c.S0 + 30, (byte)c.A1);
                            memory.WriteU8(c.S0 + 28, (byte)c.A1);
                            memory.WriteU8(c.S0 + 41, (byte)c.A1);
                            memory.WriteU8(c.S0 + 42, (byte)c.A1);
                            // Bit 0x8 of +50 is set on node 2 when bit 0x100 is clear, and on node
                            // 1 when it is set. For node 2 with the bit set, V0=1 jumps to
                            // EntRedDoor2, and S2≠1 so only A0 advances. For node 1 with the bit
                            // clear, S2≠2 stores byte +40, then S2==1 but the bit test fails.
                            if (c.S2 != c.V0)
                            {
                                memory.WriteU8(c.S0 + 40, (byte)c.A1);
                            }
                            else
                            {
                                memory.WriteU8(c.S0 + 40, (byte)c.A1);
                                c.V0 = memory.ReadU16(c.S1 + 0x30);
                                c.V0 = c.V0 & 256u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = 1u;
                                    goto EntRedDoor2;
                                }
                                c.V0 = 1u;
                                c.V0 = memory.ReadU16(c.S0 + 50);
                                c.V0 |= 8;
                                memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                            }
                            c.V0 = 1u;
                            EntRedDoor2:
                            if (c.S2 != c.V0)
                            {
                                c.A0 += 8;
                            }
                            else
                            {
                                c.A0 += 8;
                                c.V0 = memory.ReadU16(c.S1 + 0x30);
                                c.V0 = c.V0 & 256u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = memory.ReadU16(c.S0 + 50);
                                    c.V0 |= 8;
                                    memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                                }
                            }
                            // S2 counts nodes and S0 takes the next pointer. T0 moves eight bytes
                            // in step with A0, so both source pointers stay on the same eight-byte
                            // record.
                            c.S2 += 1;
                            c.S0 = memory.ReadU32(c.S0);
                            if (c.S0 == 0u)
                            {
                                break;
                            }
                            c.T0 += 8;
                        }
                        c.T0 += 8;
                    }
                    // func_801B9A8C(entity) chooses the layout. Nonzero sets +0x84 to its end
                    // angle and jumps to step 4. Zero stores 0xc00 at +0x84 and marks the first
                    // three nodes, and in that case this handler writes no step itself.
                    c.A0 = c.S1;
                    c.RA = 0x801b9db0;
                    func_801B9A8C(c, m);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0xc00u;
                    }
                    else
                    {
                        c.V0 = 0xc00u;
                        c.V0 = memory.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 256u;
                        // With bit 0x100 clear, the code at the address stored at 0x8003c858 is
                        // called with A0=0x642, A1=0x60 and A2=−6, and +0x84 becomes 0x1000. With
                        // the bit set, the same code gets A2=6 and +0x84 becomes 0x800. The bit is
                        // read again after the first call before the choice is made.
                        if (c.V0 != 0u)
                        {
                            c.A0 = 0x642;
                        }
                        else
                        {
                            c.A0 = 0x642;
                            c.A1 = 0x60;
                            c.V0 = 0x80040000u;
                            c.V0 = memory.ReadU32(c.V0 - 0x37a8);
                            c.A2 = 0xfffffffau;
                            c.RA = 0x801b9de4;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = memory.ReadU16(c.S1 + 0x30);
                            c.V1 = 0x1000u;
                            c.V0 = c.V0 & 256u;
                            if (c.V0 == 0u)
                            {
                                memory.WriteU16(c.S1 + 0x84, (ushort)c.V1);
                                goto EntityRedDoorOpened;
                            }
                            memory.WriteU16(c.S1 + 0x84, (ushort)c.V1);
                            c.A0 = 0x642;
                        }
                        c.A1 = 0x60;
                        c.V0 = 0x80040000u;
                        c.V0 = memory.ReadU32(c.V0 - 0x37a8);
                        c.A2 = 6u;
                        c.RA = 0x801b9e14;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = 0x800;
                        memory.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                        // Stores step 4 and sets +0x56 to 0, clears the words at 0x800733e4 and
                        // 0x80072ef4, and stores 0x18 at 0x80072efc.
                        EntityRedDoorOpened:
                        c.V0 = 4u;
                        memory.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
                        c.V0 = 0x18u;
                        memory.WriteU16(c.S1 + 0x56, (ushort)0);
                        c.At = 0x80070000u;
                        memory.WriteU32(c.At + 0x33e4, 0u);
                        c.At = 0x80070000u;
                        memory.WriteU32(c.At + 0x2ef4, 0u);
                        c.At = 0x80070000u;
                        memory.WriteU32(c.At + 0x2efc, c.V0);
                        goto EntityRedDoorRet;
                    }
                    // Zero result: V0 still holds 0xc00 from the test, and that value is what goes
                    // to +0x84.
                    c.V1 = memory.ReadU32(c.S1 + 0x64);
                    memory.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 += 28652;
                    c.S0 = c.V0 + c.V1;
                    if (c.S0 == 0u)
                    {
                        c.S2 = 0;
                        goto EntityRedDoorRet;
                    }
                    // Sets bit 0x8 of +50 on at most the first three nodes. The counter reaches 3
                    // after the third write and leaves early, and a shorter list ends at its null
                    // next pointer.
                    c.S2 = 0;
                    c.V1 = 3u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = memory.ReadU16(c.S0 + 50);
                        c.S2 += 1;
                        c.V0 = c.V0 | 8;
                        if (c.S2 == c.V1)
                        {
                            memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                            goto EntityRedDoorRet;
                        }
                        memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                        c.S0 = memory.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                    goto EntityRedDoorRet;
                }
                // Proceeds only when the global halfword at 0x800733ec differs from
                // RNO0_GetSideToPlayer's result. The halfword at 0x80073404 must also be 1, or
                // 0x19 with a nonzero word at 0x8003c9a0. Any other combination returns to the
                // tail.
                case 0x801b9eacu:
                {
                    c.S0 = 0x80070000u;
                    c.S0 = memory.ReadU16(c.S0 + 0x33ec);
                    c.RA = 0x801b9ebc;
                    RNO0_GetSideToPlayer(c, m);
                    if (c.S0 == c.V0)
                    {
                        c.V0 = 0x19u;
                        goto EntityRedDoorRet;
                    }
                    c.V0 = 0x19u;
                    c.V1 = 0x80070000u;
                    c.V1 = memory.ReadU16(c.V1 + 0x3404);
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 1u;
                    }
                    else
                    {
                        c.V0 = 1u;
                        c.V0 = 0x80040000u;
                        c.V0 = memory.ReadU32(c.V0 - 0x3660);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 1u;
                            goto EntityRedDoorBranch1;
                        }
                        c.V0 = 1u;
                    }
                    if (c.V1 != c.V0)
                    {
                        goto EntityRedDoorRet;
                    }
                    EntityRedDoorBranch1:
                    c.A0 = c.S1;
                    c.RA = 0x801b9efc;
                    // func_801B9A8C must also return nonzero. Otherwise the handler returns to the
                    // tail without changing the step.
                    func_801B9A8C(c, m);
                    if (c.V0 == 0u)
                    {
                        goto EntityRedDoorRet;
                    }
                    c.V0 = memory.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 256u;
                    // Same bit-dependent pair of calls as in setup with A0=0x642: A2=−6 when bit
                    // 0x100 is clear, A2=6 when set.
                    if (c.V0 != 0u)
                    {
                        c.A0 = 0x642;
                    }
                    else
                    {
                        c.A0 = 0x642;
                        c.A1 = 0x60;
                        c.V0 = 0x80040000u;
                        c.V0 = memory.ReadU32(c.V0 - 0x37a8);
                        c.A2 = 0xfffffffau;
                        c.RA = 0x801b9f30;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = memory.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 == 0u)
                        {
                            c.A0 = 0x642;
                            goto EntityRedDoorLn11;
                        }
                        c.A0 = 0x642;
                    }
                    c.A1 = 0x60;
                    c.V0 = 0x80040000u;
                    c.V0 = memory.ReadU32(c.V0 - 0x37a8);
                    c.A2 = 6u;
                    c.RA = 0x801b9f5c;
                    Dispatcher.Call(c, m, c.V0);
                    EntityRedDoorLn11:
                    c.V0 = memory.ReadU32(c.S1 + 0x64);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 0x80080000u;
                    c.V0 += 28652;
                    c.S0 = c.V1 + c.V0;
                    if (c.S0 == 0u)
                    {
                        c.S2 = 0;
                    }
                    else
                    {
                        c.S2 = 0;
                        c.A0 = 1u;
                        c.V1 = 2u;
                        // Clears bit 0x8 of +50 (mask 0xfff7) on node 0 in every case, on node 1
                        // when bit 0x100 is clear, and on node 2 when it is set. Nodes after the
                        // third are untouched.
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            if (c.S2 == c.A0)
                            {
                                c.V0 = memory.ReadU16(c.S1 + 0x30);
                                c.V0 = c.V0 & 256u;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = memory.ReadU16(c.S0 + 50);
                                    c.V0 = c.V0 & 65527u;
                                    memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                                }
                            }
                            if (c.S2 == c.V1)
                            {
                                c.V0 = memory.ReadU16(c.S1 + 0x30);
                                c.V0 = c.V0 & 256u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = memory.ReadU16(c.S0 + 50);
                                    c.V0 = c.V0 & 65527u;
                                    memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                                }
                            }
                            if (c.S2 == 0u)
                            {
                                c.V0 = memory.ReadU16(c.S0 + 50);
                                c.V0 = c.V0 & 65527u;
                                memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                            }
                            c.S0 = memory.ReadU32(c.S0);
                            if (c.S0 == 0u)
                            {
                                break;
                            }
                            c.S2 += 1;
                        }
                        c.S2 += 1;
                    }
                    // Sets +0x56 to 0, 0x80072ef4 to 0 and 0x80072efc to 2, then increments the
                    // step through EntityRedDoorLn1.
                    c.V0 = 2u;
                    memory.WriteU16(c.S1 + 0x56, (ushort)0);
                    c.At = 0x80070000u;
                    memory.WriteU32(c.At + 0x2ef4, 0u);
                    c.At = 0x80070000u;
                    memory.WriteU32(c.At + 0x2efc, c.V0);
                    c.V0 = memory.ReadU16(c.S1 + 0x2c);
                    c.V0 += 1;
                    goto EntityRedDoorLn1;
                }
                // Moves the angle at +0x84 by 32 per call toward 0x1000 when bit 0x100 is clear or
                // 0x800 when set. It clamps at the target and increments the step only once it
                // lands there exactly. Starting from 0xc00, that takes 0x400/32 = 32 calls. The
                // comparisons use the sign-extended halfword.
                case 0x801ba038u:
                {
                    c.V0 = 0x18u;
                    c.At = 0x80070000u;
                    memory.WriteU32(c.At + 0x2ef4, 0u);
                    c.At = 0x80070000u;
                    memory.WriteU32(c.At + 0x2efc, c.V0);
                    c.V0 = memory.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = memory.ReadU16(c.S1 + 0x84);
                        c.V0 += 32;
                        memory.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < 0x1000) ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 0x1000;
                        }
                        else
                        {
                            c.V0 = 0x1000;
                            memory.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                        }
                        c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x84);
                        c.V0 = 0x1000;
                        if (c.V1 != c.V0)
                        {
                            goto EntityRedDoorRet;
                        }
                        c.V0 = memory.ReadU16(c.S1 + 0x2c);
                        c.V0 += 1;
                        goto EntityRedDoorLn1;
                    }
                    c.V0 = memory.ReadU16(c.S1 + 0x84);
                    c.V0 -= 32;
                    memory.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 0x801) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0x800;
                    }
                    else
                    {
                        c.V0 = 0x800;
                        memory.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    }
                    c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x84);
                    c.V0 = 0x800;
                    if (c.V1 != c.V0)
                    {
                        goto EntityRedDoorRet;
                    }
                    c.V0 = memory.ReadU16(c.S1 + 0x2c);
                    c.V0 += 1;
                    goto EntityRedDoorLn1;
                }
                // While the signed word at 0x80072efc is below 4, this handler rewrites 0x80072ef4
                // (0x2000 with bit 0x100 set, 0x8000 when clear) and stores 3 at 0x80072efc. Once
                // it reads 4 or more, the method leaves through the epilogue, skipping the tail
                // and leaving the step unchanged.
                case 0x801ba0e8u:
                {
                    c.V0 = 0x80070000u;
                    c.V0 = memory.ReadU32(c.V0 + 0x2efc);
                    c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        goto DestroyEntityRedDoor;
                    }
                    c.V0 = memory.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0x2000u;
                    }
                    else
                    {
                        c.V0 = 0x2000u;
                        c.V0 = 0x8000u;
                    }
                    c.At = 0x80070000u;
                    memory.WriteU32(c.At + 0x2ef4, c.V0);
                    c.V0 = 3u;
                    c.At = 0x80070000u;
                    memory.WriteU32(c.At + 0x2efc, c.V0);
                    goto EntityRedDoorRet;
                }
                // Writes the opposite pairing to 0x80072ef4 (0x8000 with the bit set, 0x2000 when
                // clear) and 4 to 0x80072efc. It advances the step only when func_801B9A8C returns
                // zero.
                case 0x801ba134u:
                {
                    c.V0 = memory.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0x8000u;
                    }
                    else
                    {
                        c.V0 = 0x8000u;
                        c.V0 = 0x2000u;
                    }
                    c.At = 0x80070000u;
                    memory.WriteU32(c.At + 0x2ef4, c.V0);
                    c.V0 = 4u;
                    c.At = 0x80070000u;
                    memory.WriteU32(c.At + 0x2efc, c.V0);
                    c.A0 = c.S1;
                    c.RA = 0x801ba168;
                    func_801B9A8C(c, m);
                    if (c.V0 != 0u)
                    {
                        goto EntityRedDoorRet;
                    }
                    c.V0 = memory.ReadU16(c.S1 + 0x2c);
                    c.V0 += 1;
                    goto EntityRedDoorLn1;
                }
                // Moves +0x84 by 32 per call toward 0xc00: down when bit 0x100 is clear, up when
                // set. The clamp store is skipped while the new value is still short of 0xc00. For
                // example, 0x1000 falls 32 per call and reaches 0xc00 after 32 calls.
                case 0x801ba17cu:
                {
                    c.V0 = 4u;
                    c.At = 0x80070000u;
                    memory.WriteU32(c.At + 0x2ef4, 0);
                    c.At = 0x80070000u;
                    memory.WriteU32(c.At + 0x2efc, c.V0);
                    c.V0 = memory.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = memory.ReadU16(c.S1 + 0x84);
                        c.V0 -= 32;
                        memory.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < 0xc01) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = 0xc00;
                            goto EntityRedDoorLn3;
                        }
                        c.V0 = 0xc00;
                    }
                    else
                    {
                        c.V0 = memory.ReadU16(c.S1 + 0x84);
                        c.V0 += 32;
                        memory.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < 0xc00) ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 0xc00;
                            goto EntityRedDoorLn3;
                        }
                        c.V0 = 0xc00;
                    }
                    memory.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    EntityRedDoorLn3:
                    c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x84);
                    c.V0 = 0xc00u;
                    if (c.V1 != c.V0)
                    {
                        goto EntityRedDoorRet;
                    }
                    // At exactly 0xc00, every node in the list gets bit 0x8 of +50. The code at
                    // 0x8003c858 is called with A0=0x64f and A2=∓6 as before, and +0x56 becomes 1.
                    // The step is then set to 1, not incremented, because V0 holds 1 at
                    // EntityRedDoorLn1.
                    c.V0 = memory.ReadU32(c.S1 + 0x64);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 0x80080000u;
                    c.V0 += 28652;
                    c.S0 = c.V1 + c.V0;
                    if (c.S0 != 0u)
                    {
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = memory.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 | 8;
                            memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                            c.S0 = memory.ReadU32(c.S0);
                        } while (c.S0 != 0u);
                    }
                    c.V0 = memory.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 != 0u)
                    {
                        c.A0 = 0x64f;
                    }
                    else
                    {
                        c.A0 = 0x64f;
                        c.A1 = 0x60;
                        c.V0 = 0x80040000u;
                        c.V0 = memory.ReadU32(c.V0 - 0x37a8);
                        c.A2 = 0xfffffffau;
                        c.RA = 0x801ba284;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = memory.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 == 0u)
                        {
                            c.A0 = 0x64f;
                            goto EntityRedDoorLn12;
                        }
                        c.A0 = 0x64f;
                    }
                    c.A1 = 0x60;
                    c.V0 = 0x80040000u;
                    c.V0 = memory.ReadU32(c.V0 - 0x37a8);
                    c.A2 = 6u;
                    c.RA = 0x801ba2b0;
                    Dispatcher.Call(c, m, c.V0);
                    EntityRedDoorLn12:
                    c.V0 = 1u;
                    memory.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                    goto EntityRedDoorLn1;
                }
                // A table entry that matches no handler address is called through Dispatcher.Call,
                // and the method returns at once.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // Handlers that change the step store V0 here. All paths then reload the step into V1
            // for the tail's test.
            EntityRedDoorLn1:
            memory.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
            EntityRedDoorRet:
            c.V1 = memory.ReadU16(c.S1 + 0x2c);
        }
        // Shared tail. Unless the step is 1, the code at the addresses stored at 0x8003c820 and
        // 0x8003c824 is called with (1, 32) and then (1, 1).
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.A0 = 1u;
        }
        else
        {
            c.A0 = 1u;
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 0x37e0);
            c.A1 = 32;
            c.RA = 0x801ba2e0;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1u;
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 0x37dc);
            c.A1 = 1u;
            c.RA = 0x801ba2f8;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 is +0x02 − +0x86, then +1 with bit 0x100 clear or −1 with it set. Example: +0x02 =
        // 104 and +0x86 = 4 with the bit clear gives S4 = 101.
        c.A0 = memory.ReadU16(c.S1 + 0x2);
        c.V1 = memory.ReadU16(c.S1 + 0x86);
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u)
        {
            c.A0 -= c.V1;
            c.S4 = c.A0 + 1;
        }
        else
        {
            c.A0 -= c.V1;
            c.S4 = c.A0 - 1;
        }
        c.V0 = memory.ReadU32(c.S1 + 0x64);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 += 28652;
        c.S0 = c.V1 + c.V0;
        // S3 is the sign-extended angle from +0x84, and SP+0x10 records whether it is below 0xe01.
        // FP = (angle & 0x3ff) >> 4 gives a value from 0 to 63, with S6 = FP and S5 = FP + 63. For
        // 0xe00, 0x200 >> 4 = 32 and S5 = 95; for 0xc00 or 0x1000 the masked bits are 0.
        c.V1 = memory.ReadU16(c.S1 + 0x84);
        if (c.S0 == 0u)
        {
            c.S2 = 0;
        }
        else
        {
            c.S2 = 0;
            c.V0 = c.V1 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.T1 = ((int)c.S3 < 0xe01) ? 1u : 0u;
            memory.WriteU32(c.SP + 0x10, c.T1);
            c.V0 = c.V1 & 1023u;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = c.FP + 63;
            while (true)
            {
                // Nodes with bit 0x8 of +50 set are skipped. The clear-bit arm anchors node 0 by
                // rcos and rsin of the angle and places later nodes between S4 and S7. The set-bit
                // arm mirrors which fields get which value.
                Interrupts.Poll(c, m);
                c.V0 = memory.ReadU16(c.S0 + 50);
                c.V0 = c.V0 & 8u;
                if (c.V0 == 0u)
                {
                    c.V0 = memory.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 == 0u)
                    {
                        if (c.S2 != 0u)
                        {
                            c.V0 = 0x1000u;
                        }
                        else
                        {
                            // Node 0 with the bit clear: S7 = S4 + 2·(rcos(S3) >> 8) goes to +0x20
                            // and +0x8. A result of 4096 gives 16, doubled to 32. Then ((rsin >>
                            // 4)·3) >> 7 is subtracted for +0x2c and +0x14, where 4096 gives 256·3
                            // = 768 and 768 >> 7 = 6.
                            c.V0 = 0x1000u;
                            c.A0 = c.S3;
                            c.RA = 0x801ba3ac;
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            memory.WriteU16(c.S0 + 0x20, (ushort)c.S7);
                            memory.WriteU16(c.S0 + 0x8, (ushort)c.S7);
                            c.RA = 0x801ba3cc;
                            SoTN_main.rsin(c, m);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = memory.ReadU16(c.S0 + 0x8);
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 -= c.V1;
                            memory.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
                            memory.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                            // From 0xf81 upward, +0x2c and +0x14 are overridden to +0x8 + 1.
                            c.V0 = ((int)c.S3 < 0xf81) ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = memory.ReadU16(c.S0 + 0x8);
                                c.V0 += 1;
                                memory.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
                                memory.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                            }
                            // The SP+0x10 flag picks the bytes for +0x24/+12 and +0x30/+24: 0xb1
                            // and 0xb7 below 0xe01, 0xb2 and 0xb6 from 0xe01 upward.
                            c.T1 = memory.ReadU32(c.SP + 0x10);
                            if (c.T1 != 0u)
                            {
                                c.V0 = 0xb2u;
                            }
                            else
                            {
                                c.V0 = 0xb2u;
                                memory.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                memory.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 0xb6u;
                                goto EntityRedDoorLn8;
                            }
                            c.V0 = 0xb1u;
                            memory.WriteU8(c.S0 + 0x24, (byte)c.V0);
                            memory.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 0xb7u;
                            EntityRedDoorLn8:
                            memory.WriteU8(c.S0 + 0x30, (byte)c.V0);
                            memory.WriteU8(c.S0 + 24, (byte)c.V0);
                            c.V0 = 0x1000u;
                            // Bytes +17, +18, +16, +0x29, +0x2a and +0x28 get 0x3f at exactly
                            // 0x1000. Otherwise they get 0x7f − FP through EntityRedDoorLn4.
                            if (c.S3 != c.V0)
                            {
                                c.V0 = 0x7fu;
                                goto EntityRedDoorLn4;
                            }
                            c.V0 = 0x7fu;
                            c.V0 = 0x3fu;
                            goto EntityRedDoorLn5;
                        }
                        // Later nodes with the bit clear: +0x20/+0x8 get S4 and +0x2c/+0x14 get
                        // S7, the value node 0 produced in this same walk. V0 holds 0x1000 here,
                        // so at that angle the bytes +4..+6 and +0x1c..+0x1e get 0x3f; otherwise
                        // they get S6.
                        memory.WriteU16(c.S0 + 0x20, (ushort)c.S4);
                        memory.WriteU16(c.S0 + 0x8, (ushort)c.S4);
                        memory.WriteU16(c.S0 + 0x2c, (ushort)c.S7);
                        if (c.S3 != c.V0)
                        {
                            memory.WriteU16(c.S0 + 0x14, (ushort)c.S7);
                        }
                        else
                        {
                            memory.WriteU16(c.S0 + 0x14, (ushort)c.S7);
                            c.V0 = 0x3fu;
                            goto EntityRedDoorLn6;
                        }
                        memory.WriteU8(c.S0 + 0x5, (byte)c.S6);
                        memory.WriteU8(c.S0 + 0x6, (byte)c.S6);
                        memory.WriteU8(c.S0 + 0x4, (byte)c.S6);
                        memory.WriteU8(c.S0 + 0x1d, (byte)c.S6);
                        memory.WriteU8(c.S0 + 0x1e, (byte)c.S6);
                        memory.WriteU8(c.S0 + 0x1c, (byte)c.S6);
                        goto EntityRedDoorBranch4;
                    }
                    // Bit 0x100 set, later nodes: EntityRedDoorLn7 stores S7 − 1 at +0x20/+0x8 and
                    // S4 at +0x2c/+0x14. The six bytes from +16 get 0x3f at exactly 0x800, and
                    // 0x3f − FP otherwise.
                    if (c.S2 != 0u)
                    {
                        c.V0 = c.S7 - 1;
                        goto EntityRedDoorLn7;
                    }
                    // Node 0 with the bit set: S7 = S4 + 2·(rcos >> 8) is stored at +0x2c/+0x14.
                    // +0x20/+0x8 take that plus ((rsin >> 4)·3) >> 7, or S7 − 1 when the angle is
                    // below 0x880.
                    c.V0 = c.S7 - 1;
                    c.A0 = c.S3;
                    c.RA = 0x801ba4a0;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    memory.WriteU16(c.S0 + 0x2c, (ushort)c.S7);
                    memory.WriteU16(c.S0 + 0x14, (ushort)c.S7);
                    c.RA = 0x801ba4c0;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = memory.ReadU16(c.S0 + 0x14);
                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.V0 += c.V1;
                    memory.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                    memory.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                    c.V0 = ((int)c.S3 < 0x880) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = ((int)c.S3 < 0xa00) ? 1u : 0u;
                    }
                    else
                    {
                        c.V0 = ((int)c.S3 < 0xa00) ? 1u : 0u;
                        c.V0 = memory.ReadU16(c.S0 + 0x14);
                        c.V0 -= 1;
                        memory.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                        memory.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                        c.V0 = ((int)c.S3 < 0xa00) ? 1u : 0u;
                    }
                    // Byte pairs: an angle below 0xa00 gives 0xb2/0xb6 and above 0xa00 gives
                    // 0xb1/0xb7. At exactly 0xa00 neither pair is written.
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0xb2u;
                    }
                    else
                    {
                        c.V0 = 0xb2u;
                        memory.WriteU8(c.S0 + 0x24, (byte)c.V0);
                        memory.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 0xb6u;
                        memory.WriteU8(c.S0 + 0x30, (byte)c.V0);
                        memory.WriteU8(c.S0 + 24, (byte)c.V0);
                    }
                    c.V0 = ((int)c.S3 < 0xa01) ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0x800u;
                    }
                    else
                    {
                        c.V0 = 0x800u;
                        c.V0 = 0xb1u;
                        memory.WriteU8(c.S0 + 0x24, (byte)c.V0);
                        memory.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 0xb7u;
                        memory.WriteU8(c.S0 + 0x30, (byte)c.V0);
                        memory.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = 0x800u;
                    }
                    // The six bytes at +4..+6 and +0x1c..+0x1e take 0x7f at exactly 0x800, and S5
                    // (FP + 63) otherwise.
                    if (c.S3 != c.V0)
                    {
                        c.V0 = 0x7fu;
                        goto EntityRedDoorLn9;
                    }
                    c.V0 = 0x7fu;
                    EntityRedDoorLn6:
                    memory.WriteU8(c.S0 + 0x5, (byte)c.V0);
                    memory.WriteU8(c.S0 + 0x6, (byte)c.V0);
                    memory.WriteU8(c.S0 + 0x4, (byte)c.V0);
                    memory.WriteU8(c.S0 + 0x1d, (byte)c.V0);
                    memory.WriteU8(c.S0 + 0x1e, (byte)c.V0);
                    memory.WriteU8(c.S0 + 0x1c, (byte)c.V0);
                    goto EntityRedDoorBranch4;
                    EntityRedDoorLn9:
                    memory.WriteU8(c.S0 + 0x5, (byte)c.S5);
                    memory.WriteU8(c.S0 + 0x6, (byte)c.S5);
                    memory.WriteU8(c.S0 + 0x4, (byte)c.S5);
                    memory.WriteU8(c.S0 + 0x1d, (byte)c.S5);
                    memory.WriteU8(c.S0 + 0x1e, (byte)c.S5);
                    memory.WriteU8(c.S0 + 0x1c, (byte)c.S5);
                    goto EntityRedDoorBranch4;
                    EntityRedDoorLn7:
                    memory.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                    memory.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                    c.V0 = 0x800u;
                    memory.WriteU16(c.S0 + 0x2c, (ushort)c.S4);
                    if (c.S3 != c.V0)
                    {
                        memory.WriteU16(c.S0 + 0x14, (ushort)c.S4);
                    }
                    else
                    {
                        memory.WriteU16(c.S0 + 0x14, (ushort)c.S4);
                        c.V0 = 0x3fu;
                        goto EntityRedDoorLn5;
                    }
                    c.V0 = 0x3fu;
                    EntityRedDoorLn4:
                    c.V0 = c.V0 - c.FP;
                    EntityRedDoorLn5:
                    memory.WriteU8(c.S0 + 17, (byte)c.V0);
                    memory.WriteU8(c.S0 + 18, (byte)c.V0);
                    memory.WriteU8(c.S0 + 16, (byte)c.V0);
                    memory.WriteU8(c.S0 + 0x29, (byte)c.V0);
                    memory.WriteU8(c.S0 + 0x2a, (byte)c.V0);
                    memory.WriteU8(c.S0 + 0x28, (byte)c.V0);
                }
                // S2 increments only when another node exists, so node numbers here match those
                // used by the setup fill and the handlers.
                EntityRedDoorBranch4:
                c.S0 = memory.ReadU32(c.S0);
                if (c.S0 == 0u)
                {
                    break;
                }
                c.S2 += 1;
            }
            c.S2 += 1;
        }
        // Grid write. +0x56 picks the half of the row: nonzero reads entries 0–3 and then jumps to
        // the epilogue, zero reads entries 4–7 through A2+8. The low byte of +0x30 selects a
        // 16-byte row of the table at 0x801b0e20; for example, low byte 2 gives the row at
        // 0x801b0e40.
        c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x56);
        c.A0 = (uint)(ushort)memory.ReadU8(c.S1 + 0x30);
        if (c.V0 == 0u)
        {
            c.S2 = 0;
        }
        else
        {
            c.S2 = 0;
            c.A3 = 0x80070000u;
            c.A3 += 12430;
            c.V1 = 0x801b0000u;
            c.V1 += 3616;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 4294967272u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = memory.ReadU16(c.S1 + 0x6);
                // Four cells are written in a column. The row is (+0x06 + A1 + halfword at
                // 0x80073092) >> 4, taken after sign extension from 16 bits, with A1 = −24, −8, 8
                // and 24 over the passes. Example: zero offsets and +0x06 = 0x80 give rows 6, 7, 8
                // and 9.
                c.V1 = memory.ReadU16(c.A3 + 4);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = memory.ReadU32(c.A3 + 22);
                c.V0 = (uint)((int)c.V0 >> 20);
                // signed mult
                long multresult = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)(multresult);
                c.HI = (uint)(multresult >> 32);
                c.A0 = memory.ReadU16(c.A2);
                c.A2 += 2;
                c.S2 += 1;
                c.S4 = memory.ReadU16(c.S1 + 0x2);
                c.V1 = memory.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                // Column = (+0x02 + halfword at 0x8007308e) >> 4. The halfword goes to
                // word[0x80073084] + 2·(column + 16·row·word[0x800730a4]), using only the low 32
                // bits of the product.
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000u;
                c.V1 = memory.ReadU32(c.V1 + 0x3084);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                memory.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A1 = c.A1 + 16;
            }
            c.A1 = c.A1 + 16;
            // A nonzero +0x56 ends the method here, so only one of the two grid loops runs per
            // call.
            goto DestroyEntityRedDoor;
        }
        
        // Reached when +0x56 is zero. This loop matches the one above except that the halfwords
        // come from A2 + 8, the row's second four entries.
        c.A3 = 0x80070000u;
        c.A3 += 12430;
        c.V1 = 0x801b0000u;
        c.V1 += 3616;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 0xffffffe8u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = memory.ReadU16(c.S1 + 0x6);
            c.V1 = memory.ReadU16(c.A3 + 4);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = memory.ReadU32(c.A3 + 22);
            c.V0 = (uint)((int)c.V0 >> 20);
            // signed mult
            long multresult = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)(multresult);
            c.HI = (uint)(multresult >> 32);
            c.A0 = memory.ReadU16(c.A2 + 8);
            c.A2 += 2;
            c.S2 += 1;
            c.S4 = memory.ReadU16(c.S1 + 0x2);
            c.V1 = memory.ReadU16(c.A3);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 0x80070000u;
            c.V1 = memory.ReadU32(c.V1 + 0x3084);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            memory.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.A1 = c.A1 + 16;
        }
        c.A1 = c.A1 + 16;
        // Restores the saved registers and frees the frame. The tail, the first grid loop, the
        // destroy path and the handler waiting on 0x80072efc all end here.
        DestroyEntityRedDoor:
        c.RA = memory.ReadU32(c.SP + 0x3c);
        c.FP = memory.ReadU32(c.SP + 0x38);
        c.S7 = memory.ReadU32(c.SP + 0x34);
        c.S6 = memory.ReadU32(c.SP + 0x30);
        c.S5 = memory.ReadU32(c.SP + 0x2c);
        c.S4 = memory.ReadU32(c.SP + 0x28);
        c.S3 = memory.ReadU32(c.SP + 0x24);
        c.S2 = memory.ReadU32(c.SP + 0x20);
        c.S1 = memory.ReadU32(c.SP + 0x1c);
        c.S0 = memory.ReadU32(c.SP + 0x18);
        c.SP += 0x40;
    }
    
    #endregion

    #endregion
    #endregion                
}
