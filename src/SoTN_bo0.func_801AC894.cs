/*
 * Runs one update of the entity whose record address arrives in A0, choosing the work by the
 * 16-bit step at offset 0x2C of that record. Step 0 initializes the record, patches eight
 * halfwords of a table, and gets the address of a linked chain of nodes from an index that an
 * indirect call returns. Step 1 processes that chain and advances once bit 0x100 of the flags word
 * at 0x34 is set. Step 2 releases the chain, takes a new one laid out as a 2x2 grid, spawns up to
 * nine other entities and advances. Step 3 waits until no node has bit 0x08 of byte 0x2B set, then
 * destroys the entity. The chain index at 0x64 and the head at 0x7C link steps 0, 2 and 3, and
 * every path ends in the shared epilogue.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AC894(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;

        // Builds a 0x28-byte frame and saves RA and S0-S3 at 0x10-0x20. S2 holds the entity record
        // for the whole call, so later accesses go through S2 and not A0, which the calls
        // overwrite.
        c.SP -= 0x28u;
        memory.WriteU32(c.SP + 0x18u, c.S2);
        c.S2 = c.A0;
        memory.WriteU32(c.SP + 0x20u, c.RA);
        memory.WriteU32(c.SP + 0x1Cu, c.S3);
        memory.WriteU32(c.SP + 0x14u, c.S1);
        memory.WriteU32(c.SP + 0x10u, c.S0);
        // Step 1 goes to the node code after this block, 0 to initialization, 2 to BB_278, 3 to
        // curr_10. Any other value exits without changes.
        c.V1 = memory.ReadU16(c.S2 + 0x2Cu);
        c.V0 = 0x01u;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto BB_902_1ACC1C;
                }
            }
            else
            {
                c.V0 = 0x02u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x03u;
                    goto BB_278_1AC8BC;
                }
                c.V0 = 0x03u;
                if (c.V1 != c.V0)
                {
                    goto BB_902_1ACC1C;
                }
                goto curr_10;
            }
            // Step 0. BO0_InitializeEntity is passed 0x80180678 in A0.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x678u;
            c.RA = 0x801AC904u;
            BO0_InitializeEntity(c, m);
            // Clears the halfword at 0x56 and stores 0xC00 at 0x1E. It sets bit 0x04 of byte 0x19
            // and keeps the other bits of that byte.
            c.V0 = memory.ReadU8(c.S2 + 0x19u);
            c.V1 = 0xC00u;
            memory.WriteU16(c.S2 + 0x56u, (ushort)0);
            memory.WriteU16(c.S2 + 0x1Eu, (ushort)(c.V1 & 0xFFFFu));
            c.V0 = c.V0 | 0x04u;
            memory.WriteU8(c.S2 + 0x19u, (byte)(c.V0 & 0xFFu));
            // Step 2 below sets the byte at 0x8003BE0D to 1. After that, an instance in step 0
            // applies the 0x80180B34 values and destroys itself without taking a chain.
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU8(c.V0 - 0x41F3u);
            if (c.V0 == 0u)
            {
                c.S1 = 0u;
            }
            else
            {
                c.S1 = 0u;
                c.A2 = 0x80180000u;
                c.A2 = c.A2 + 0xB34u;
                c.A1 = 0x80180000u;
                c.A1 = c.A1 + 0xB14u;
                // For i = 0..7, stores source halfword i (from 0x80180B34 here) into the halfword
                // array whose base is the word at 0x80073084. The element index is the i-th
                // halfword of 0x80180B14, so an index of 5 writes to base + 10. The loop stops
                // after the eighth write, when S1 reaches 8. Interrupts.Poll runs at the head of
                // each pass of this loop and every other loop.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = memory.ReadU16(c.A2 + 0x0u);
                    c.A2 = c.A2 + 0x2u;
                    c.V0 = memory.ReadU16(c.A1 + 0x0u);
                    c.S1 = c.S1 + 0x1u;
                    c.V1 = 0x80070000u;
                    c.V1 = memory.ReadU32(c.V1 + 0x3084u);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    memory.WriteU16(c.V0 + 0x0u, (ushort)(c.A0 & 0xFFFFu));
                    c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A1 = c.A1 + 0x2u;
                }
                c.A1 = c.A1 + 0x2u;
                // With the flag already set, the entity is destroyed right after the patch.
                goto BB_263_1AC9C8;
            }
            // Same eight-entry patch, but with the values at 0x80180B24, used while the flag byte
            // is still zero.
            c.A2 = 0x80180000u;
            c.A2 = c.A2 + 0xB24u;
            c.A1 = 0x80180000u;
            c.A1 = c.A1 + 0xB14u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = memory.ReadU16(c.A2 + 0x0u);
                c.A2 = c.A2 + 0x2u;
                c.V0 = memory.ReadU16(c.A1 + 0x0u);
                c.S1 = c.S1 + 0x1u;
                c.V1 = 0x80070000u;
                c.V1 = memory.ReadU32(c.V1 + 0x3084u);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                memory.WriteU16(c.V0 + 0x0u, (ushort)(c.A0 & 0xFFFFu));
                c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A1 = c.A1 + 0x2u;
            }
            c.A1 = c.A1 + 0x2u;
            c.A0 = 0x11u;
            // Stores 2 at 0x3C, 0x10 at 0x3E, and the bytes 0x10 and 0x28 at 0x46 and 0x47 before
            // requesting the chain.
            c.V0 = 0x02u;
            memory.WriteU16(c.S2 + 0x3Cu, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 0x10u;
            memory.WriteU16(c.S2 + 0x3Eu, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 0x10u;
            memory.WriteU8(c.S2 + 0x46u, (byte)(c.V0 & 0xFFu));
            c.V0 = 0x28u;
            memory.WriteU8(c.S2 + 0x47u, (byte)(c.V0 & 0xFFu));
            // Calls through the word at 0x8003C7E0 with A0 = 0x11 and A1 = 0x1E. The returned V0
            // is sign-extended from 16 bits, and -1 sends the entity to DestroyEntity_bo0.
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 0x3820u);
            c.A1 = 0x1Eu;
            c.RA = 0x801AC9F0u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xffffffffu;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto BB_263_1AC9C8;
            }
            // Multiplies the index by 0x34 with shifts and adds: ((2a + a) << 2 + a) << 2 = 52a,
            // then adds 0x80086FEC. For example, index 2 gives 0x80086FEC + 0x68 = 0x80087054.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.S0 = c.V0 + c.V1;
            // Stores the index at 0x64 and the node address at 0x7C. Bit 0x00800000 of the flags
            // word at 0x34 is set whether or not that address is zero.
            c.V0 = memory.ReadU32(c.S2 + 0x34u);
            c.V1 = 0x800000u;
            memory.WriteU32(c.S2 + 0x64u, (uint)c.A0);
            memory.WriteU32(c.S2 + 0x7Cu, (uint)c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0u)
            {
                memory.WriteU32(c.S2 + 0x34u, (uint)c.V0);
                goto BB_902_1ACC1C;
            }
            memory.WriteU32(c.S2 + 0x34u, (uint)c.V0);
            // Walks the chain through the link word at offset 0 of each node, storing 8 at 0x32
            // and 0x68 at 0x26. Offset 0x84 is rewritten on every pass, so it ends up holding the
            // last node. Nothing in this path writes the step at 0x2C.
            c.V1 = 0x08u;
            c.V0 = 0x68u;
            memory.WriteU16(c.S0 + 0x32u, (ushort)(c.V1 & 0xFFFFu));
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                memory.WriteU16(c.S0 + 0x26u, (ushort)(c.V0 & 0xFFFFu));
                memory.WriteU32(c.S2 + 0x84u, (uint)c.S0);
                c.S0 = memory.ReadU32(c.S0 + 0x0u);
                if (c.S0 == 0u)
                {
                    goto BB_902_1ACC1C;
                }
                memory.WriteU16(c.S0 + 0x32u, (ushort)(c.V1 & 0xFFFFu));
            }
        }
        // Step 1. When byte 0x48 is non-zero, calls BO0_FindFirstUnkPrim 16 times with the chain
        // head and stores 1 at 0x2B of each non-zero result. The count stays 16 even when calls
        // return zero.
        c.V0 = memory.ReadU8(c.S2 + 0x48u);
        if (c.V0 != 0u)
        {
            c.S1 = 0u;
            c.S3 = 0x1u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = memory.ReadU32(c.S2 + 0x7Cu);
                c.RA = 0x801ACA8Cu;
                BO0_FindFirstUnkPrim(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.S1 = c.S1 + 0x1u;
                }
                else
                {
                    c.S1 = c.S1 + 0x1u;
                    memory.WriteU8(c.S0 + 0x2Bu, (byte)(c.S3 & 0xFFu));
                }
                c.V0 = (uint)((int)c.S1 < 0x10 ? 1 : 0);
            } while (c.V0 != 0u);
        }
        // Calls func_801AC73C on each node whose byte 0x2B is non-zero. A zero head at 0x7C skips
        // the walk.
        c.S0 = memory.ReadU32(c.S2 + 0x7Cu);
        if (c.S0 != 0u)
        {
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = memory.ReadU8(c.S0 + 0x2Bu);
                if (c.V0 != 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801ACAD0u;
                    func_801AC73C(c, m);
                }
                c.S0 = memory.ReadU32(c.S0 + 0x0u);
            } while (c.S0 != 0u);
        }
        // Clears halfwords 0x8 and 0xA and byte 0xC of the node saved at 0x84, and stores 2 at its
        // 0x32. If bit 0x100 of the flags word is clear, the entity stays in step 1 and repeats
        // this on the next update.
        c.S0 = memory.ReadU32(c.S2 + 0x84u);
        c.V0 = 0x02u;
        memory.WriteU16(c.S0 + 0xAu, (ushort)(0u & 0xFFFFu));
        memory.WriteU16(c.S0 + 0x8u, (ushort)(0u & 0xFFFFu));
        memory.WriteU8(c.S0 + 0xCu, (byte)(0u & 0xFFu));
        memory.WriteU16(c.S0 + 0x32u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = memory.ReadU32(c.S2 + 0x34u);
        c.V0 = c.V0 & 0x100u;
        if (c.V0 == 0u)
        {
            goto BB_902_1ACC1C;
        }
        // Clears 0x56 and jumps to the shared increment, so step 1 becomes 2.
        c.V0 = memory.ReadU16(c.S2 + 0x2Cu);
        memory.WriteU16(c.S2 + 0x56u, (ushort)(0u & 0xFFFFu));
        goto L_26;
        BB_278_1AC8BC:
        c.A0 = memory.ReadU32(c.S2 + 0x64u);
        c.V0 = 0x80040000u;
        c.V0 = memory.ReadU32(c.V0 - 0x384Cu);
        c.S1 = 0u;
        c.RA = 0x801ACB30u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V1 = 0xFF7F0000u;
        c.V1 = c.V1 | 0xFFFFu;
        c.A2 = 0x80180000u;
        c.A2 = c.A2 + 0xB34u;
        c.V0 = memory.ReadU32(c.S2 + 0x34u);
        c.A1 = 0x80180000u;
        c.A1 = c.A1 + 0xB14u;
        c.V0 = c.V0 & c.V1;
        memory.WriteU32(c.S2 + 0x34u, (uint)c.V0);
        c.V0 = 0x01u;
        // Sets the flag byte that step 0 tests, then applies the 0x80180B34 values with the same
        // indexed patch loop.
        c.At = 0x80040000u;
        memory.WriteU8(c.At - 0x41F3u, (byte)(c.V0 & 0xFFu));
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = memory.ReadU16(c.A2 + 0x0u);
            c.A2 = c.A2 + 0x2u;
            c.V0 = memory.ReadU16(c.A1 + 0x0u);
            c.S1 = c.S1 + 0x1u;
            c.V1 = 0x80070000u;
            c.V1 = memory.ReadU32(c.V1 + 0x3084u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            memory.WriteU16(c.V0 + 0x0u, (ushort)(c.A0 & 0xFFFFu));
            c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
            if (c.V0 == 0u)
            {
                break;
            }
            c.A1 = c.A1 + 0x2u;
        }
        c.A1 = c.A1 + 0x2u;
        // Requests a new chain through the word at 0x8003C7B8 with A0 = 4 and A1 = 0x18. A result
        // of -1 destroys the entity; otherwise the index and address are derived and stored as in
        // step 0.
        c.A0 = 0x4u;
        c.V0 = 0x80040000u;
        c.V0 = memory.ReadU32(c.V0 - 0x3848u);
        c.A1 = 0x18u;
        c.RA = 0x801ACBA8u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xffffffffu;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto BB_263_1AC9C8;
        }
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.S0 = c.V0 + c.V1;
        c.V0 = memory.ReadU32(c.S2 + 0x34u);
        c.V1 = 0x800000u;
        memory.WriteU32(c.S2 + 0x64u, (uint)c.A0);
        memory.WriteU32(c.S2 + 0x7Cu, (uint)c.S0);
        c.V0 = c.V0 | c.V1;
        // Stores 8 at 0x32 of each node of the new chain. The flags bit is set even for a zero
        // address.
        if (c.S0 == 0u)
        {
            memory.WriteU32(c.S2 + 0x34u, (uint)c.V0);
        }
        else
        {
            memory.WriteU32(c.S2 + 0x34u, (uint)c.V0);
            c.V0 = 0x08u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                memory.WriteU16(c.S0 + 0x32u, (ushort)(c.V0 & 0xFFFFu));
                c.S0 = memory.ReadU32(c.S0 + 0x0u);
            } while (c.S0 != 0u);
        }
        // Each of four passes calls BO0_UnkPolyFunc2 on the current node, then places the node
        // linked from it. The node's 0x14 gets the entity's 0x2 halfword plus (S1 mod 2)*16 - 8,
        // its 0xA gets the entity's 0x6 plus (S1/2)*16, and byte 0x28 gets S1 + 0xC. For S1 = 0,
        // 1, 2, 3 the offsets are (-8,0), (8,0), (-8,16) and (8,16).
        c.S0 = memory.ReadU32(c.S2 + 0x7Cu);
        c.S1 = 0u;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 0x801ACC1Cu;
            BO0_UnkPolyFunc2(c, m);
            // Adding the sign bit before the arithmetic shift rounds toward zero. S1 is 0-3 here,
            // so this is a plain S1/2.
            c.A0 = c.S1 >> 31;
            c.A0 = c.S1 + c.A0;
            c.A0 = (uint)((int)c.A0 >> 1);
            c.V0 = c.A0 << 1;
            c.V0 = c.S1 - c.V0;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - 0x8u;
            c.A0 = c.A0 << 4;
            c.V1 = memory.ReadU16(c.S2 + 0x2u);
            c.A1 = memory.ReadU32(c.S0 + 0x0u);
            c.V1 = c.V1 + c.V0;
            memory.WriteU16(c.A1 + 0x14u, (ushort)(c.V1 & 0xFFFFu));
            c.V0 = memory.ReadU16(c.S2 + 0x6u);
            c.V1 = memory.ReadU32(c.S0 + 0x0u);
            c.V0 = c.V0 + c.A0;
            memory.WriteU16(c.V1 + 0xAu, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = c.S1 + 0xCu;
            c.V1 = memory.ReadU32(c.S0 + 0x0u);
            c.S1 = c.S1 + 0x1u;
            memory.WriteU8(c.V1 + 0x28u, (byte)(c.V0 & 0xFFu));
            // The link word is read twice, so each pass advances two nodes.
            c.S0 = memory.ReadU32(c.S0 + 0x0u);
            c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
            c.S0 = memory.ReadU32(c.S0 + 0x0u);
        } while (c.V0 != 0u);
        // S3 = 0x8007D858. The routine at 0x801BFD64 receives S3 and S3 + 0x1780 in A0 and A1 and
        // returns an address or zero. For a non-zero result, 0x801BE7C8 is called with 2, the
        // entity and that address. The new entity then gets 0xAA13 at 0x30, and its 0x6 halfword
        // grows by 0x20.
        c.S3 = 0x80080000u;
        c.S3 = c.S3 - 0x27a8u;
        c.A0 = c.S3;
        c.A1 = c.S3 + 0x1780u;
        c.RA = 0x801ACC94u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BFD64u);
        c.S0 = c.V0;
        if (c.S0 == 0u)
        {
            c.S1 = 0u;
        }
        else
        {
            c.S1 = 0u;
            c.A0 = 0x2u;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801ACCB0u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BE7C8u);
            c.V0 = memory.ReadU16(c.S0 + 0x6u);
            c.V1 = 0xAA13u;
            memory.WriteU16(c.S0 + 0x30u, (ushort)(c.V1 & 0xFFFFu));
            c.V0 = c.V0 + 0x20u;
            memory.WriteU16(c.S0 + 0x6u, (ushort)(c.V0 & 0xFFFFu));
        }
        c.A0 = c.S3;
        // Eight more attempts. S1 counts attempts, not successes, so a zero result still uses one
        // up. Each success calls 0x801BE7C8 with 6 and stores 0xAA10 at 0x30. Its halfword at 0x2
        // moves by 15 - (r & 0x1F), which is -16..15, and its 0x6 by r & 0x1F, which is 0..31,
        // with r being each Random_bo0 result.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S3 + 0x1780u;
            c.RA = 0x801ACCD0u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BFD64u);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.S1 = c.S1 + 0x1u;
            }
            else
            {
                c.S1 = c.S1 + 0x1u;
                c.A0 = 0x6u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801ACCECu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BE7C8u);
                c.RA = 0x801ACCF4u;
                Random_bo0(c, m);
                c.V1 = memory.ReadU16(c.S0 + 0x2u);
                c.V0 = c.V0 & 0x1Fu;
                c.V1 = c.V1 + 0xFu;
                c.V1 = c.V1 - c.V0;
                memory.WriteU16(c.S0 + 0x2u, (ushort)(c.V1 & 0xFFFFu));
                c.RA = 0x801ACD0Cu;
                Random_bo0(c, m);
                c.V1 = 0xAA10u;
                memory.WriteU16(c.S0 + 0x30u, (ushort)(c.V1 & 0xFFFFu));
                c.V1 = memory.ReadU16(c.S0 + 0x6u);
                c.V0 = c.V0 & 0x1Fu;
                c.V1 = c.V1 + c.V0;
                memory.WriteU16(c.S0 + 0x6u, (ushort)(c.V1 & 0xFFFFu));
            }
            c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
            if (c.V0 == 0u)
            {
                break;
            }
            c.A0 = c.S3;
        }
        c.A0 = c.S3;
        c.V0 = 0x80040000u;
        // Calls the routine in the word at 0x8003C7DC with A0 = 0x644, then falls into the
        // increment so step 2 becomes 3.
        c.V0 = memory.ReadU32(c.V0 - 0x3824u);
        c.A0 = 0x644u;
        c.RA = 0x801ACD44u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU16(c.S2 + 0x2Cu);
        L_26:
        c.V0 = c.V0 + 1u;
        memory.WriteU16(c.S2 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
        goto BB_902_1ACC1C;
        curr_10:
        c.S0 = memory.ReadU32(c.S2 + 0x7Cu);
        if (c.S0 == 0u)
        {
            c.S1 = 0x1u;
        }
        else
        {
            c.S1 = 0x1u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = memory.ReadU8(c.S0 + 0x2Bu);
                c.V0 = c.V0 & 0x8u;
                if (c.V0 != 0u)
                {
                    c.S1 = 0x0u;
                    c.A0 = c.S0;
                    c.RA = 0x801ACD88u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AB9ECu);
                }
                c.S0 = memory.ReadU32(c.S0 + 0x0u);
            } while (c.S0 != 0u);
        }
        if (c.S1 == 0u)
        {
            goto BB_902_1ACC1C;
        }
        BB_263_1AC9C8:
        c.A0 = c.S2;
        c.RA = 0x801ACDA8u;
        DestroyEntity_bo0(c, m);
        BB_902_1ACC1C:
        c.RA = memory.ReadU32(c.SP + 0x20u);
        c.S3 = memory.ReadU32(c.SP + 0x1Cu);
        c.S2 = memory.ReadU32(c.SP + 0x18u);
        c.S1 = memory.ReadU32(c.SP + 0x14u);
        c.S0 = memory.ReadU32(c.SP + 0x10u);
        c.SP += 0x28u;
    }
}
