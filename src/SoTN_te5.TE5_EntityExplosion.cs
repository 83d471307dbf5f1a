/*
 * Three entity update routines run against a CPU register context and guest memory. Each one
 * receives an entity pointer in A0, keeps it in S0, and branches on the halfword at entity+0x2C,
 * which acts as a step counter. All three follow the same calling convention: arguments go in A0
 * to A3, results come back in V0, RA is loaded before each call, and callee-saved registers are
 * stored on a guest stack frame that is popped on exit. They read parameter tables near
 * 0x80180000, and two of them end an entity by passing it to the routine at 0x801C16F0. The
 * item-drop routine also claims one of 32 halfword slots at 0x801DDD6C and a 52-byte record in an
 * array at 0x80086A9C, and it edits that record's coordinates and bytes on every update.
 */
using System;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;

namespace Recompiled;
using static SoTN_te5;

public static partial class SoTN_te5
{
    /// <summary>
    /// On the first update (step 0) this sets up the entity from its parameter halfword at +0x30;
    /// on later updates it advances and animates the entity. For example, a parameter of 0x0213
    /// selects the 0x8195/0x10 variant (0x10 is nonzero), stores 2 at +0x24, and then keeps only
    /// the low nibble 3 as the table index.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_EntityExplosion(CpuContext c, IMemory m)
    {
        // The concrete PSMemory type is needed for the sized reads and writes used below.
        PSMemory mem = (PSMemory)m;

        // Reserves a 0x18-byte frame and saves S0 and RA, because S0 holds the entity pointer
        // across the calls that follow.
        c.SP = c.SP - 0x00000018;
        mem.WriteU32((c.SP + 0x00000010), c.S0);
        c.S0 = c.A0;
        mem.WriteU32((c.SP + 0x00000014), c.RA);
        // A step value of zero means the entity has not been set up yet.
        c.V0 = mem.ReadU16((c.S0 + 0x0000002C));
        if (c.V0 == 0u)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x0000077Cu;
            c.RA = 0x801C3BFC;
            TE5_InitializeEntity(c, m);
            c.V0 = 2u;
            // Stores 2 at +0x54 and clears both +0x50 and +0x52 before the parameter is narrowed
            // further down.
            mem.WriteU16((c.S0 + 0x00000054), (UInt16)(c.V0));
            c.V0 = mem.ReadU16((c.S0 + 0x00000030));
            c.V1 = 0x00000030u;
            mem.WriteU16((c.S0 + 0x00000050), 0);
            mem.WriteU16((c.S0 + 0x00000052), 0);
            // Byte +0x18 gets 0x30 in both branches; when bits 4 to 7 of the parameter are set, it
            // is then overwritten with 0x10 and +0x16 gets 0x8195.
            c.V0 = c.V0 & 0x000000F0u;
            if (c.V0 == 0u)
            {
                mem.WriteU8((c.S0 + 0x00000018), (byte)c.V1);
            }
            else
            {
                mem.WriteU8((c.S0 + 0x00000018), (byte)c.V1);
                c.V0 = 0x00008195u;
                mem.WriteU16((c.S0 + 0x00000016), (UInt16)(c.V0));
                c.V0 = 0x00000010u;
                mem.WriteU8((c.S0 + 0x00000018), (byte)c.V0);
            }
            // The high byte of the parameter, shifted down, is copied to +0x24 only when it is
            // nonzero.
            c.V0 = mem.ReadU16((c.S0 + 0x00000030));
            c.V0 = c.V0 & 0x0000FF00u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V0 >> 8;
            }
            else
            {
                c.V0 = c.V0 >> 8;
                mem.WriteU16((c.S0 + 0x00000024), (UInt16)(c.V0));
            }
            // The parameter is cut down to its low nibble and written back, so later updates index
            // the tables with values 0 to 15 only.
            c.V0 = mem.ReadU16((c.S0 + 0x00000030));
            c.V0 = c.V0 & 0x0000000Fu;
            mem.WriteU16((c.S0 + 0x00000030), (UInt16)(c.V0));
            c.V0 = mem.ReadU16((c.S0 + 0x00000030));
            // The nibble scaled by 4 picks a word from the table at 0x80181390, and that word
            // becomes +0xC; for example, nibble 3 reads 0x8018139C.
            c.V0 = c.V0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32((c.At + 0x00001390));
            mem.WriteU32((c.S0 + 0x0000000C), c.V0);
        }
        else
        {
            // Adds the word at +0xC to the word at +4 on each later update, using 32-bit
            // wrap-around arithmetic.
            c.V0 = mem.ReadU32((c.S0 + 0x00000004));
            c.A0 = mem.ReadU32((c.S0 + 0x0000000C));
            c.V1 = mem.ReadU16((c.S0 + 0x00000030));
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 << 2;
            mem.WriteU32((c.S0 + 0x00000004), c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            // The animation argument is the word at 0x8018143C + nibble*4, and the entity itself
            // is passed in A1.
            c.A0 = mem.ReadU32((c.At + 0x0000143C));
            c.A1 = c.S0;
            c.RA = 0x801C3CA4;
            TE5_AnimateEntity(c, m);
            // A zero result from TE5_AnimateEntity hands the entity to the routine at 0x801C16F0.
            if (c.V0 == 0u)
            {
                c.A0 = c.S0;
                c.RA = 0x801C3CB4;
                Dispatcher.Call(c, m, 0x801C16F0u);
            }
        }
        // Restores RA and S0 and pops the frame, so the caller gets back its own S0.
        c.RA = mem.ReadU32((c.SP + 0x00000014));
        c.S0 = mem.ReadU32((c.SP + 0x00000010));
        c.SP = c.SP + 0x00000018;

    }



    /// <summary>
    /// Uses the same step test as the routine above. On setup it copies two sign-extended halfwords
    /// into +8 and +0xC; afterwards it keeps calling TE5_FallEntity and func_801C1AA4 for as long
    /// as the halfword at +6 stays below 241.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_Unreferenced_MAD_ST0_func(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.SP = c.SP - 0x00000018;
        mem.WriteU32((c.SP + 0x00000010), c.S0);
        c.S0 = c.A0;
        mem.WriteU32((c.SP + 0x00000014), c.RA);
        // Step zero runs the one-time setup branch.
        c.V0 = mem.ReadU16((c.S0 + 0x0000002C));
        if (c.V0 == 0u)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x00000764u;
            c.RA = 0x801C3D34;
            TE5_InitializeEntity(c, m);
            // The byte at +0x80 chooses a 4-byte pair in the table at 0x80181450; before that, the
            // byte at +0x7C is copied to +0x56.
            c.V0 = mem.ReadU8((c.S0 + 0x00000080));
            c.V1 = mem.ReadU8((c.S0 + 0x0000007C));
            c.V0 = c.V0 << 2;
            mem.WriteU16((c.S0 + 0x00000056), (UInt16)(c.V1));
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            // Both table halfwords are sign-extended, so negative table entries give negative
            // 32-bit values in +8 and +0xC.
            c.V1 = (uint)(Int16)(mem.ReadU16((c.At + 0x00001450)));
            c.V0 = mem.ReadU8((c.S0 + 0x00000080));
            c.V0 = c.V0 << 2;
            mem.WriteU32((c.S0 + 0x00000008), c.V1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = (uint)(Int16)(mem.ReadU16((c.At + 0x00001452)));
            // A nonzero parameter at +0x30 also decrements the halfword at +0x24 by one; the
            // decrement wraps at 16 bits, so 0 becomes 0xFFFF.
            c.V1 = mem.ReadU16((c.S0 + 0x00000030));
            if (c.V1 == 0u)
            {
                mem.WriteU32((c.S0 + 0x0000000C), c.V0);
            }
            else
            {
                mem.WriteU32((c.S0 + 0x0000000C), c.V0);
                c.V0 = mem.ReadU16((c.S0 + 0x00000024));
                c.V0 = c.V0 - 1u;
                mem.WriteU16((c.S0 + 0x00000024), (UInt16)(c.V0));
            }
        }
        else
        {
            // The signed comparison against 241 sends a value of 240 to the fall path and a value
            // of 241 to the end path.
            c.V0 = (uint)(Int16)(mem.ReadU16((c.S0 + 0x00000006)));
            c.V0 = (uint)(((int)(c.V0) < 241) ? 1 : 0);
            if (c.V0 == 0u)
            {
                // A0 still holds the entity pointer from entry, because the prologue copied it to
                // S0 without changing A0.
                c.RA = 0x801C3D04;
                Dispatcher.Call(c, m, 0x801C16F0u);
            }
            else
            {
                c.RA = 0x801C3D14;
                TE5_FallEntity(c, m);
                c.RA = 0x801C3D1C;
                func_801C1AA4(c, m);
            }
        }
        c.RA = mem.ReadU32((c.SP + 0x00000014));
        c.S0 = mem.ReadU32((c.SP + 0x00000010));
        c.SP = c.SP + 0x00000018;

    }



    /// <summary>
    /// A step machine for a dropped item. The item id is the parameter at +0x30 with bit 15
    /// cleared, and the steps are reached through a six-entry word table at 0x801BC610. The steps
    /// place an icon in a 52-byte record, let the item fall and land, wait, blink, and handle
    /// pickup; every path except a failed allocation ends in the shared primitive update.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_EntityEquipItemDrop(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // Uses a 0x58-byte frame, saves S0 to S5 and RA, and keeps a scratch area at SP+0x10 that
        // the probe calls fill in.
        c.SP = c.SP - 0x00000058;
        mem.WriteU32((c.SP + 0x00000038), c.S0);
        c.S0 = c.A0;
        mem.WriteU32((c.SP + 0x00000050), c.RA);
        mem.WriteU32((c.SP + 0x0000004C), c.S5);
        mem.WriteU32((c.SP + 0x00000048), c.S4);
        mem.WriteU32((c.SP + 0x00000044), c.S3);
        mem.WriteU32((c.SP + 0x00000040), c.S2);
        mem.WriteU32((c.SP + 0x0000003C), c.S1);
        // S2 keeps the item id (the parameter with bit 15 cleared) for the icon lookup and the
        // pickup step.
        c.V0 = mem.ReadU16((c.S0 + 0x00000030));
        c.V1 = mem.ReadU16((c.S0 + 0x0000002C));
        if (c.V1 == 0u)
        {
            c.S2 = c.V0 & 0x00007FFFu;
        }
        else
        {
            c.S2 = c.V0 & 0x00007FFFu;
            // For steps 1 to 4, a nonzero byte at +0x48 forces the step to 5 before dispatch.
            // Steps 0 and 5 and above skip this check.
            c.V0 = (uint)(((int)(c.V1) < 5) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(((int)(c.V1) < 6) ? 1 : 0);
                goto checkStateInRange;
            }
            c.V0 = (uint)(((int)(c.V1) < 6) ? 1 : 0);
            c.V0 = mem.ReadU8((c.S0 + 0x00000048));
            if (c.V0 == 0u)
            {
                c.V0 = 0x00000005u;
            }
            else
            {
                c.V0 = 0x00000005u;
                mem.WriteU16((c.S0 + 0x0000002C), (UInt16)(c.V0));
                c.V1 = mem.ReadU16((c.S0 + 0x0000002C));
            }
        }
        // Steps of 6 or more skip the table and go straight to the primitive update.
        c.V0 = (uint)(((int)(c.V1) < 6) ? 1 : 0);
    checkStateInRange:
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            // The word at 0x801BC610 + step*4 is compared against known addresses to choose a
            // label; any other value is called through the dispatcher, and the routine then
            // returns immediately.
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32((c.At - 0x000039F0u));
            switch (c.V0)
            {
                case 0x801C3E24u:
                    goto stateInit;
                case 0x801C3E3Cu:
                    goto stateAllocate;
                case 0x801C4018u:
                    goto stateFall;
                case 0x801C40FCu:
                    goto stateWait;
                case 0x801C4148u:
                    goto stateBlink;
                case 0x801C41B8u:
                    goto statePickup;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        stateInit:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x00000770u;
            c.RA = 0x801C3E34;
            TE5_InitializeEntity(c, m);
            // Clears the countdown halfword at +0x7C, which the primitive update reads.
            mem.WriteU16((c.S0 + 0x0000007C), 0);
            goto updatePrimitive;
        // Calls the routine whose pointer is at 0x8003C6B8, passing x (+2), y (+6), the scratch
        // area, and 0. If the low three bits of the first result word are nonzero, the entity ends
        // without taking a slot.
        stateAllocate:
            c.A2 = c.SP + 0x00000010;
            c.A0 = (uint)(Int16)(mem.ReadU16((c.S0 + 0x00000002)));
            c.A1 = (uint)(Int16)(mem.ReadU16((c.S0 + 0x00000006)));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((c.V0 - 0x00003948u));
            c.A3 = 0;
            c.RA = 0x801C3E5C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((c.SP + 0x00000010));
            c.V0 = c.V0 & 0x00000007u;
            if (c.V0 != 0u)
            {
                c.S1 = 0;
                goto destroyEntity;
            }
            c.S1 = 0;
            // Scans the 32 halfword slots from index 0 for the first zero entry. The
            // sign-extending shift by 15 turns the index into a byte offset, so slot 3 reads
            // 0x801DDD72.
            c.S5 = 0x801E0000u;
            c.S5 = c.S5 - 0x00002294;
            c.V0 = c.S1 << 16;
        findFreeSlot:
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)(c.V0) >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = mem.ReadU16((c.V0));
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 + 1u;
                goto slotSearchDone;
            }
            c.V0 = c.S1 + 1u;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            c.V0 = (uint)(((int)(c.V0) < 32) ? 1 : 0);
            // If the scan passes slot 31 without finding a zero, S4 becomes 32 and the allocation
            // branch is skipped.
            if (c.V0 != 0u)
            {
                c.V0 = c.S1 << 16;
                goto findFreeSlot;
            }
            c.V0 = c.S1 << 16;
        slotSearchDone:
            c.V0 = c.S1 << 16;
            c.S4 = (uint)((int)(c.V0) >> 16);
            c.V0 = (uint)(((int)(c.S4) < 32) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A0 = 0x00000004u;
            }
            else
            {
                c.A0 = 0x00000004u;
                c.V0 = 0x80040000u;
                // Requests a record through the pointer at 0x8003C6B4 with arguments 4 and 1. A
                // sign-extended result of -1 counts as a failure, the same as having no free slot.
                c.V0 = mem.ReadU32((c.V0 - 0x0000394Cu));
                c.A1 = 0x00000001u;
                c.RA = 0x801C3ED4;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)(c.V0) >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.S3 != c.V0)
                {
                    c.V1 = 0x00800000u;
                    goto slotAllocated;
                }
                c.V1 = 0x00800000u;
            }
            // On failure the entity is ended and the routine jumps to the epilogue, skipping the
            // primitive update.
            c.A0 = c.S0;
            c.RA = 0x801C3EF0;
            Dispatcher.Call(c, m, 0x801C16F0u);
            goto epilogue;
        slotAllocated:
            c.V0 = mem.ReadU32((c.S0 + 0x00000034));
            mem.WriteU32((c.S0 + 0x00000064), c.S3);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32((c.S0 + 0x00000034), c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 0x000001E0u;
            mem.WriteU16((c.V0), (UInt16)(c.V1));
            // Ids below 173 index a 52-byte-stride table and use its halfwords at +0x2C and +0x2E;
            // the sum id*2+id, <<2, +id, <<2 gives id*52. Ids of 173 and above drop 173 and use a
            // 32-byte stride, so id 175 reads offset 64.
            c.V1 = c.S2 & 0x0000FFFFu;
            c.V0 = (uint)(((int)(c.V1) < 173) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 0x80040000u;
                c.V1 = mem.ReadU32((c.V1 - 0x000038D4u));
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = mem.ReadU16((c.V0 + 0x0000002C));
                c.A1 = mem.ReadU16((c.V0 + 0x0000002E));
                goto loadIcon;
            }
            c.S2 = c.S2 - 0x000000AD;
            c.V0 = c.S2 & 0x0000FFFFu;
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32((c.V1 - 0x000038D0u));
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16((c.V0 + 0x00000018));
            c.A1 = mem.ReadU16((c.V0 + 0x0000001A));
        loadIcon:
            c.V0 = 0x80040000u;
            // The pointer at 0x8003C728 receives the two halfwords plus the slot index in A2.
            c.V0 = mem.ReadU32((c.V0 - 0x000038D8u));
            c.A2 = c.S4;
            c.RA = 0x801C3F88;
            Dispatcher.Call(c, m, c.V0);
            // Computes the record address as 0x80086A9C + S3*52 using the same shift-and-add
            // sequence.
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x00006A9Cu;
            c.A3 = c.V0 + c.V1;
            c.V1 = c.S1;
            // The bytes come from the slot index: (slot&7)<<4 gives u and ((slot&0x18)<<1) gives
            // v. For slot 10 that is u 0x21/0x2F and v 0x91/0x9F, and the halfword at +0xE becomes
            // 0x1DA.
            c.A0 = c.V1 & 0x00000007u;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 0x00000001u;
            c.A0 = c.A0 | 0x0000000Fu;
            c.V1 = c.V1 & 0x00000018u;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 0x00000081u;
            c.V1 = c.V1 | 0x0000008Fu;
            c.V0 = 0x0000001Au;
            mem.WriteU16((c.A3 + 0x0000001A), (UInt16)(c.V0));
            c.V0 = c.S1 + 0x000001D0u;
            mem.WriteU8((c.A3 + 0x00000031), (byte)(c.V1));
            mem.WriteU8((c.A3 + 0x00000025), (byte)(c.V1));
            c.V1 = 0x00000080u;
            mem.WriteU16((c.A3 + 0x0000000E), (UInt16)(c.V0));
            c.V0 = 0x00000006u;
            mem.WriteU8((c.A3 + 0x00000024), (byte)(c.A1));
            mem.WriteU8((c.A3 + 0x0000000C), (byte)(c.A1));
            mem.WriteU8((c.A3 + 0x00000030), (byte)(c.A0));
            mem.WriteU8((c.A3 + 0x00000018), (byte)(c.A0));
            mem.WriteU8((c.A3 + 0x00000019), (byte)(c.A2));
            mem.WriteU8((c.A3 + 0x0000000D), (byte)(c.A2));
            mem.WriteU16((c.A3 + 0x00000026), (UInt16)(c.V1));
            mem.WriteU16((c.A3 + 0x00000032), (UInt16)(c.V0));
            // Starts the +0x7C countdown at 0x80, and jumps to nextState with the current step
            // already in V0.
            c.V0 = mem.ReadU16((c.S0 + 0x0000002C));
            mem.WriteU16((c.S0 + 0x0000007C), (UInt16)(c.V1));
            goto nextState;
        stateFall:
            c.V0 = mem.ReadU32((c.S0 + 0x00000008));
            if ((int)(c.V0) >= 0)
            {
                c.A2 = c.SP + 0x00000010;
            }
            else
            {
                c.A2 = c.SP + 0x00000010;
                c.A3 = 0;
                c.A0 = (uint)(Int16)(mem.ReadU16((c.S0 + 0x00000002)));
                c.A1 = (uint)(Int16)(mem.ReadU16((c.S0 + 0x00000006)));
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32((c.V0 - 0x00003948u));
                c.A1 = c.A1 - 0x00000007u;
                c.RA = 0x801C4048;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32((c.SP + 0x00000010));
                c.V0 = c.V0 & 0x00000005u;
                if (c.V0 != 0u)
                {
                    mem.WriteU32((c.S0 + 0x0000000C), 0);
                }
            }
            // func_801C1AA4 runs before the downward probe at y+7.
            c.RA = 0x801C4068;
            func_801C1AA4(c, m);
            c.A2 = c.SP + 0x00000010;
            c.A3 = 0;
            c.A0 = (uint)(Int16)(mem.ReadU16((c.S0 + 0x00000002)));
            c.A1 = (uint)(Int16)(mem.ReadU16((c.S0 + 0x00000006)));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((c.V0 - 0x00003948u));
            c.A1 = c.A1 + 0x00000007u;
            c.RA = 0x801C408C;
            Dispatcher.Call(c, m, c.V0);
            // Landing needs both probe bits 0 or 2 and a positive +0xC. Landing clears +8 and
            // +0xC, sets the +0x80 timer to 0xF0, shifts y by the halfword that the probe left at
            // SP+0x28, and advances the step.
            c.V0 = mem.ReadU32((c.SP + 0x00000010));
            c.V0 = c.V0 & 0x00000005u;
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU32((c.S0 + 0x0000000C));
                if ((int)(c.V0) <= 0)
                {
                    c.V0 = 0x000000F0u;
                }
                else
                {
                    c.V0 = 0x000000F0u;
                    mem.WriteU32((c.S0 + 0x00000008), 0);
                    mem.WriteU32((c.S0 + 0x0000000C), 0);
                    c.A0 = mem.ReadU16((c.SP + 0x00000028));
                    c.V1 = mem.ReadU16((c.S0 + 0x0000002C));
                    mem.WriteU8((c.S0 + 0x00000080), (byte)(c.V0));
                    c.V0 = mem.ReadU16((c.S0 + 0x00000006));
                    c.V1 = c.V1 + 0x00000001u;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16((c.S0 + 0x00000006), (UInt16)(c.V0));
                    mem.WriteU16((c.S0 + 0x0000002C), (UInt16)(c.V1));
                    goto checkCollision;
                }
            }
            // TE5_FallEntity is skipped on the update that lands.
            c.RA = 0x801C40E4;
            TE5_FallEntity(c, m);
        checkCollision:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x00001388u;
            c.A1 = 0x00000002u;
            c.RA = 0x801C40F4;
            TE5_CheckFieldCollision(c, m);
            goto updatePrimitive;
        stateWait:
            c.A0 = 0x00000001u;
            c.RA = 0x801C4104;
            TE5_PrizeDropFall2(c, m);
            // Bit 15 of the parameter stops the countdown, so such an item stays in this step.
            c.V0 = mem.ReadU16((c.S0 + 0x00000030));
            c.V0 = c.V0 & 0x00008000u;
            if (c.V0 != 0u)
            {
                goto updatePrimitive;
            }
            // Counts the +0x80 byte down; starting from 0xF0 it takes 240 updates to reach 0,
            // after which the timer is reloaded with 0x50 and the step advances.
            c.V0 = mem.ReadU8((c.S0 + 0x00000080));
            c.V0 = c.V0 - 0x00000001u;
            mem.WriteU8((c.S0 + 0x00000080), (byte)(c.V0));
            c.V0 = c.V0 & 0x000000FFu;
            if (c.V0 != 0u)
            {
                c.V1 = 0x00000050u;
                goto updatePrimitive;
            }
            c.V1 = 0x00000050u;
            c.V0 = mem.ReadU16((c.S0 + 0x0000002C));
            mem.WriteU8((c.S0 + 0x00000080), (byte)(c.V1));
        // Shared step advance: V0 must already hold the current step here.
        nextState:
            c.V0 = c.V0 + 1u;
            mem.WriteU16((c.S0 + 0x0000002C), (UInt16)(c.V0));
            goto updatePrimitive;
        stateBlink:
            c.A0 = 0x00000001u;
            c.RA = 0x801C4150;
            TE5_PrizeDropFall2(c, m);
            // Adding 255 to the byte and truncating it is the same as subtracting one. When the
            // result is 0 the entity ends; otherwise bit 1 of the new count sets +0x32 in the
            // record to 8 or 2, so 0x4F and 0x4E give 8 and 0x4D gives 2.
            c.V0 = mem.ReadU8((c.S0 + 0x00000080));
            c.A0 = c.V0 + 255u;
            c.V0 = c.A0;
            mem.WriteU8((c.S0 + 0x00000080), (byte)(c.V0));
            c.V0 = c.V0 & 0x000000FFu;
            if (c.V0 == 0u)
            {
                goto destroyEntity;
            }
            c.V1 = mem.ReadU32((c.S0 + 0x00000064));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x00006A9Cu;
            c.A3 = c.V0 + c.V1;
            c.V0 = c.A0 & 0x00000002u;
            if (c.V0 == 0u)
            {
                c.V0 = 0x00000008u;
            }
            else
            {
                c.V0 = 0x00000008u;
                mem.WriteU16((c.A3 + 0x00000032), (UInt16)(c.V0));
                goto updatePrimitive;
            }
            c.V0 = 0x00000002u;
            mem.WriteU16((c.A3 + 0x00000032), (UInt16)(c.V0));
            goto updatePrimitive;
        statePickup:
            c.S1 = 0x80090000u;
            c.S1 = c.S1 + 0x00006EC0u;
            c.V0 = mem.ReadU32((c.S1));
            if (c.V0 != 0u)
            {
                c.A0 = 0x80090000u;
                c.A0 = mem.ReadU32((c.A0 + 0x00006EC4u));
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32((c.V0 - 0x00003950u));
                c.RA = 0x801C41EC;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU32((c.S1), 0);
            }
            // Calls the pointer at 0x8003C6D8 with the constant 0x672.
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((c.V0 - 0x00003928u));
            c.A0 = 0x00000672u;
            c.RA = 0x801C4204;
            Dispatcher.Call(c, m, c.V0);
            // Uses the same id split as the icon lookup, but passes 0 or 2 in A1 and the reduced
            // id in A0 to the pointer at 0x8003C748. It keeps the first word of the table entry in
            // S1.
            c.A0 = c.S2 & 0x0000FFFFu;
            c.V0 = (uint)(((int)(c.A0) < 173) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                c.A1 = 0;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V1 = 0x80040000u;
                c.V1 = mem.ReadU32((c.V1 - 0x000038D4u));
                c.V0 = c.V0 << 2;
                goto resolveItemName;
            }
            c.S2 = c.S2 - 0x000000AD;
            c.A0 = c.S2 & 0x0000FFFFu;
            c.A1 = 0x00000002u;
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32((c.V1 - 0x000038D0u));
            c.V0 = c.A0 << 5;
        resolveItemName:
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32((c.V1 - 0x000038B8u));
            c.S1 = mem.ReadU32((c.V0));
            c.RA = 0x801C4264;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 0x00000001u;
            c.RA = 0x801C4270;
            // S1 and the value 1 go to 0x801C0AD4. Control then falls into destroyEntity, which is
            // followed in turn by the primitive update.
            Dispatcher.Call(c, m, 0x801C0AD4u);
        destroyEntity:
            c.A0 = c.S0;
            c.RA = 0x801C4278;
            Dispatcher.Call(c, m, 0x801C16F0u);
        }

    updatePrimitive:
        c.V0 = mem.ReadU16((c.S0 + 0x0000002C));
        c.V0 = (uint)(((int)(c.V0) < 2) ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V1 = mem.ReadU32((c.S0 + 0x00000064));
            c.A0 = 0x80080000u;
            c.A0 = c.A0 + 0x00006A9Cu;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            // Writes a 14-pixel square around the entity's x and y. For example, x=100 stores 93
            // at +0x08 and +0x20, and stores 107 at +0x14 and +0x2C.
            c.V1 = mem.ReadU16((c.S0 + 0x00000002));
            c.A3 = c.V0 + c.A0;
            c.V0 = c.V1 - 0x00000007u;
            c.V1 = c.V1 + 0x00000007u;
            mem.WriteU16((c.A3 + 0x00000020), (UInt16)(c.V0));
            mem.WriteU16((c.A3 + 0x00000008), (UInt16)(c.V0));
            mem.WriteU16((c.A3 + 0x0000002C), (UInt16)(c.V1));
            mem.WriteU16((c.A3 + 0x00000014), (UInt16)(c.V1));
            c.V0 = mem.ReadU16((c.S0 + 0x00000006));
            c.V1 = c.V0 - 0x00000007u;
            c.V0 = c.V0 + 0x00000007u;
            mem.WriteU16((c.A3 + 0x00000016), (UInt16)(c.V1));
            mem.WriteU16((c.A3 + 0x0000000A), (UInt16)(c.V1));
            mem.WriteU16((c.A3 + 0x0000002E), (UInt16)(c.V0));
            mem.WriteU16((c.A3 + 0x00000022), (UInt16)(c.V0));
            c.V0 = mem.ReadU16((c.S0 + 0x0000007C));
            if (c.V0 == 0u)
            {
                c.V1 = 0x0000FFFFu;
            }
            else
            {
                c.V1 = 0x0000FFFFu;
                // A nonzero +0x7C is decremented by adding 0xFFFF and truncating to 16 bits. Bit 1
                // of the new value writes 0xFF, and otherwise 0x80, into all twelve bytes; 0x80
                // becomes 0x7F, which gives 0xFF.
                c.V0 = mem.ReadU16((c.S0 + 0x0000007C));
                c.V0 = c.V0 + c.V1;
                mem.WriteU16((c.S0 + 0x0000007C), (UInt16)(c.V0));
                c.V0 = c.V0 & 0x00000002u;
                if (c.V0 != 0u)
                {
                    c.V0 = 0x000000FFu;
                }
                else
                {
                    c.V0 = 0x000000FFu;
                    c.V0 = 0x00000080u;
                }
                mem.WriteU8((c.A3 + 0x0000002A), (byte)(c.V0));
                mem.WriteU8((c.A3 + 0x0000001E), (byte)(c.V0));
                mem.WriteU8((c.A3 + 0x00000012), (byte)(c.V0));
                mem.WriteU8((c.A3 + 0x00000006), (byte)(c.V0));
                mem.WriteU8((c.A3 + 0x00000029), (byte)(c.V0));
                mem.WriteU8((c.A3 + 0x0000001D), (byte)(c.V0));
                mem.WriteU8((c.A3 + 0x00000011), (byte)(c.V0));
                mem.WriteU8((c.A3 + 0x00000005), (byte)(c.V0));
                mem.WriteU8((c.A3 + 0x00000028), (byte)(c.V0));
                mem.WriteU8((c.A3 + 0x0000001C), (byte)(c.V0));
                mem.WriteU8((c.A3 + 0x00000010), (byte)(c.V0));
                mem.WriteU8((c.A3 + 0x00000004), (byte)(c.V0));
            }
        }

    // Restores the saved registers in the reverse of the prologue's layout and releases the
    // 0x58-byte frame.
    epilogue:
        c.RA = mem.ReadU32((c.SP + 0x00000050));
        c.S5 = mem.ReadU32((c.SP + 0x0000004C));
        c.S4 = mem.ReadU32((c.SP + 0x00000048));
        c.S3 = mem.ReadU32((c.SP + 0x00000044));
        c.S2 = mem.ReadU32((c.SP + 0x00000040));
        c.S1 = mem.ReadU32((c.SP + 0x0000003C));
        c.S0 = mem.ReadU32((c.SP + 0x00000038));
        c.SP = c.SP + 0x00000058;
    }
}
