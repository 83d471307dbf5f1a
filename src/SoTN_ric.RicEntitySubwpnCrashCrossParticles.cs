/*
 * Runs a particle effect entity through its lifetime and fills in quad data for a linked list of
 * draw nodes on each call. On the first call (step 0 at 0x2C) it gets a node list index from a
 * dispatched routine and keeps it at 0x64. It then sets a 192-count timer and advances the step,
 * or destroys the entity when the routine returns -1. Later calls count the timer down and destroy
 * the entity at zero. While the timer is still at least 9, every fourth count switches on one idle
 * node. Each active node is then seeded from rand, or stepped and retired, and has its vertex and
 * table bytes refreshed. RestoreFrame undoes the stack frame that the main method builds and must
 * run on every return path.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_ric
{
    /// <summary>
    /// The entity pointer arrives in A0 and is kept in S0, because A0 is reused as a call argument.
    /// S0, S1 and RA are saved in a 0x20-byte frame that RestoreFrame unwinds.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RicEntitySubwpnCrashCrossParticles(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP -= 0x20;
        memory.WriteU32((c.SP + 0x10) + 0, c.S0);
        c.S0 = c.A0;
        memory.WriteU32((c.SP + 0x18) + 0, c.RA);
        memory.WriteU32((c.SP + 0x14) + 0, c.S1);
        c.V0 = memory.ReadU16((c.S0 + 0x2C) + 0);
        bool destroy;
        if (c.V0 == 0u)
        {
            // Calls the routine whose address is stored at 0x8003C7B8, passing 4 and 0x20. Its V0
            // result is sign-extended from 16 bits, so 0xFFFF becomes -1, which is the value
            // tested below.
            c.A0 = 0x4;
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32((c.V0 - 0x3848) + 0);
            c.A1 = 0x20;
            c.RA = 0x80169F3C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)(c.V0)) >> 16);
            c.V1 = 0xFFFFFFFFu;
            memory.WriteU32((c.S0 + 0x64) + 0, c.V0);
            // Any index other than -1 sets up the entity: flags word at 0x34, timer 0xC0 (192) at
            // 0x7C and step 1. It returns without touching any node this call.
            if (c.V0 != c.V1)
            {
                c.V0 = 0x04820000;
                memory.WriteU32((c.S0 + 0x34) + 0, c.V0);
                c.V0 = memory.ReadU16((c.S0 + 0x2C) + 0);
                c.V1 = 0xC0;
                memory.WriteU16((c.S0 + 0x7C) + 0, (ushort) c.V1);
                c.V0 = c.V0 + 0x1;
                memory.WriteU16((c.S0 + 0x2C) + 0, (ushort) c.V0);
                RestoreFrame(c, memory);
                return;
            }
            destroy = true;
        }
        else
        {
            // V1 keeps the new timer value for the every-fourth check below. V0 is its
            // sign-extended copy, used for the zero and below-9 tests.
            c.A0 = 0x4;
            c.V0 = memory.ReadU16((c.S0 + 0x7C) + 0);
            c.V1 = c.V0 - 0x1;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)(((int)(c.V0)) >> 16);
            memory.WriteU16((c.S0 + 0x7C) + 0, (ushort) c.V1);
            // A timer that started at 192 reaches 0 on the 192nd call after setup, and the entity
            // is then destroyed.
            destroy = c.V0 == 0u;
        }

        if (destroy)
        {
            c.A0 = c.S0;
            c.RA = 0x80169F94;
            DestroyEntity_ric(c, m);
            RestoreFrame(c, memory);
            return;
        }

        // Signed compare: once the timer is 8 or less, no more nodes are switched on, but existing
        // ones keep updating below.
        c.V0 = (uint)(((int)(c.V0)) < 9 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = c.V1 & 0x3;
        }
        else
        {
            c.V0 = c.V1 & 0x3;
            if (c.V0 == 0u)
            {
                // The list head is 0x80086FEC + index * 52. The shifts and adds build 52 from
                // ((i*3)*4 + i)*4. For example, index 2 gives 0x80086FEC + 104.
                c.V0 = memory.ReadU32((c.S0 + 0x64) + 0);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 0x6FEC;
                c.S1 = c.V1 + c.V0;
                if (c.S1 != 0u)
                {
                    // Walks the list through the next pointer at offset 0 and claims the first
                    // node whose byte at 0x4 is 0. It marks that node active and clears 0x10 so
                    // the loop below will seed it this same call. If every node is busy, nothing
                    // is claimed.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = memory.ReadU8((c.S1 + 0x4) + 0);
                        if (c.V0 == 0u)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = 0x1;
                            memory.WriteU8((c.S1 + 0x4) + 0, (byte) c.V0);
                            memory.WriteU8((c.S1 + 0x10) + 0, (byte) 0);
                            break;
                        }
                        c.S1 = memory.ReadU32((c.S1 + 0x0) + 0);
                    } while (c.S1 != 0u);
                }
            }
        }

        // This second walk goes over the whole list from the same head. It skips nodes whose byte
        // at 0x4 is 0.
        c.V0 = memory.ReadU32((c.S0 + 0x64) + 0);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 0x6FEC;
        c.S1 = c.V1 + c.V0;
        if (c.S1 != 0u)
        {
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = memory.ReadU8((c.S1 + 0x4) + 0);
                if (c.V0 != 0u)
                {
                    c.V0 = memory.ReadU8((c.S1 + 0x10) + 0);
                    // A zero at 0x10 means the node was just claimed and still needs random
                    // starting values.
                    if (c.V0 == 0u)
                    {
                        c.RA = 0x8016A068;
                        SoTN_main.rand(c, m);
                        // The low 6 bits of the first rand (0..63) are kept for the step size and
                        // the 0x26 value set below.
                        c.S0 = c.V0 & 0x3F;
                        c.RA = 0x8016A070;
                        SoTN_main.rand(c, m);
                        // The multiply by 0x8A42F871, the high-word add and the shift by 7 divide
                        // by 237. The shift-subtract chain then rebuilds quotient*237 (15, 59,
                        // 236, 237 times), so V0 ends as the remainder of rand by 237. Adding 9
                        // gives 9..245, stored as the byte at 0x5. For example, 500 gives 500 -
                        // 474 = 26, then 35.
                        c.V1 = 0x8A420000u;
                        c.V1 = c.V1 | 0xF871;
                        long product = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V1 = (uint)(((int)(c.V0)) >> 31);
                        c.A0 = c.HI;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = (uint)(((int)(c.A0)) >> 7);
                        c.A0 = c.A0 - c.V1;
                        c.V1 = c.A0 << 4;
                        c.V1 = c.V1 - c.A0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 - c.A0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.A0;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 + 0x9;
                        memory.WriteU8((c.S1 + 0x5) + 0, (byte) c.V0);
                        c.RA = 0x8016A0B8;
                        SoTN_main.rand(c, m);
                        // The third rand chooses between -16 and -48. Truncated to a byte, that
                        // stores 240 or 208 at 0x11.
                        c.V0 = c.V0 & 0x20;
                        c.V1 = 0xFFFFFFF0u;
                        c.V1 = c.V1 - c.V0;
                        c.V0 = 0x1B0;
                        memory.WriteU16((c.S1 + 0xE) + 0, (ushort) c.V0);
                        c.V0 = 0x1A;
                        memory.WriteU8((c.S1 + 0x11) + 0, (byte) c.V1);
                        memory.WriteU16((c.S1 + 0x1A) + 0, (ushort) c.V0);
                        memory.WriteU8((c.S1 + 0x6) + 0, (byte) 0);
                        c.A0 = 0x80070000u;
                        c.A0 = memory.ReadU16((c.A0 + 0x33FC) + 0);
                        c.V0 = 0x31;
                        memory.WriteU16((c.S1 + 0x32) + 0, (ushort) c.V0);
                        c.V0 = c.S0;
                        // The step stored at 0x29 is (r >> 2) + 4, a value from 4 to 19 for r in
                        // 0..63.
                        c.V0 = c.V0 >> 2;
                        c.V1 = memory.ReadU8((c.S1 + 0x10) + 0);
                        c.V0 = c.V0 + 0x4;
                        memory.WriteU8((c.S1 + 0x29) + 0, (byte) c.V0);
                        c.V1 = c.V1 + 0x1;
                        // 0x26 gets r plus the halfword at 0x800733FC, minus 0x20.
                        c.S0 = c.S0 + c.A0;
                        c.S0 = c.S0 - 0x20;
                        memory.WriteU16((c.S1 + 0x26) + 0, (ushort) c.S0);
                        // Setting 0x10 to 1 marks the node as seeded, so later calls take the else
                        // branch.
                        memory.WriteU8((c.S1 + 0x10) + 0, (byte) c.V1);
                    }
                    else
                    {
                        c.V0 = memory.ReadU8((c.S1 + 0x11) + 0);
                        c.A0 = memory.ReadU8((c.S1 + 0x29) + 0);
                        c.V1 = memory.ReadU8((c.S1 + 0x6) + 0);
                        // Each call lowers the byte at 0x11 by the step at 0x29. The store
                        // truncates to 8 bits before it is read back and tested.
                        c.V0 = c.V0 - c.A0;
                        c.V1 = (uint)(c.V1 < 0x6 ? 1 : 0);
                        memory.WriteU8((c.S1 + 0x11) + 0, (byte) c.V0);
                        // The node is retired when its counter at 0x6 is 6 or more, or when 0x11
                        // has fallen below 24. For example, 240 with step 19 needs 12 calls to
                        // drop to 12.
                        bool hide = true;
                        if (c.V1 != 0u)
                        {
                            c.V0 = memory.ReadU8((c.S1 + 0x11) + 0);
                            c.V0 = (uint)(c.V0 < 0x18 ? 1 : 0);
                            hide = c.V0 != 0u;
                        }
                        // Retiring writes 8 to 0x32 and clears the active byte, so the draw block
                        // below is skipped. The node can also be claimed again later.
                        if (hide)
                        {
                            c.V0 = 0x8;
                            memory.WriteU16((c.S1 + 0x32) + 0, (ushort) c.V0);
                            memory.WriteU8((c.S1 + 0x4) + 0, (byte) 0);
                        }
                    }

                    c.V0 = memory.ReadU8((c.S1 + 0x4) + 0);
                    c.A2 = 0x8;
                    if (c.V0 != 0u)
                    {
                        // Each value of the counter at 0x6 selects an 8-byte row in the table at
                        // 0x801548F4. The half size is 8 while the counter is below 3, and 4 after
                        // that.
                        c.A1 = 0x80150000u;
                        c.A1 = c.A1 + 0x48F4;
                        c.V1 = memory.ReadU8((c.S1 + 0x6) + 0);
                        c.A3 = memory.ReadU8((c.S1 + 0x5) + 0);
                        c.T0 = memory.ReadU8((c.S1 + 0x11) + 0);
                        c.V0 = c.V1 << 3;
                        c.V1 = (uint)(c.V1 < 0x3 ? 1 : 0);
                        c.A1 = c.V0 + c.A1;
                        if (c.V1 == 0u)
                        {
                            c.A2 = 0x4;
                        }
                        // The four corners are centred on (0x5, 0x11). (x-h, y-h) goes to 0x8,
                        // (x+h, y-h) to 0x14, (x-h, y+h) to 0x20 and (x+h, y+h) to 0x2C. Each
                        // corner gets one byte pair from the table right after it. For example,
                        // x=100, y=200 and h=8 give corners from 92..108 by 192..208.
                        c.A0 = c.A3 - c.A2;
                        c.V0 = c.T0 - c.A2;
                        c.V1 = c.A3 + c.A2;
                        memory.WriteU16((c.S1 + 0xA) + 0, (ushort) c.V0);
                        memory.WriteU16((c.S1 + 0x16) + 0, (ushort) c.V0);
                        c.V0 = c.T0 + c.A2;
                        memory.WriteU16((c.S1 + 0x8) + 0, (ushort) c.A0);
                        memory.WriteU16((c.S1 + 0x14) + 0, (ushort) c.V1);
                        memory.WriteU16((c.S1 + 0x20) + 0, (ushort) c.A0);
                        memory.WriteU16((c.S1 + 0x22) + 0, (ushort) c.V0);
                        memory.WriteU16((c.S1 + 0x2C) + 0, (ushort) c.V1);
                        memory.WriteU16((c.S1 + 0x2E) + 0, (ushort) c.V0);
                        c.V0 = memory.ReadU8((c.A1 + 0x0) + 0);
                        c.A1 = c.A1 + 0x1;
                        memory.WriteU8((c.S1 + 0xC) + 0, (byte) c.V0);
                        c.V0 = memory.ReadU8((c.A1 + 0x0) + 0);
                        c.A1 = c.A1 + 0x1;
                        memory.WriteU8((c.S1 + 0xD) + 0, (byte) c.V0);
                        c.V0 = memory.ReadU8((c.A1 + 0x0) + 0);
                        c.A1 = c.A1 + 0x1;
                        memory.WriteU8((c.S1 + 0x18) + 0, (byte) c.V0);
                        c.V0 = memory.ReadU8((c.A1 + 0x0) + 0);
                        c.A1 = c.A1 + 0x1;
                        memory.WriteU8((c.S1 + 0x19) + 0, (byte) c.V0);
                        c.V0 = memory.ReadU8((c.A1 + 0x0) + 0);
                        c.A1 = c.A1 + 0x1;
                        memory.WriteU8((c.S1 + 0x24) + 0, (byte) c.V0);
                        c.V0 = memory.ReadU8((c.A1 + 0x0) + 0);
                        c.A1 = c.A1 + 0x1;
                        memory.WriteU8((c.S1 + 0x25) + 0, (byte) c.V0);
                        c.V0 = memory.ReadU8((c.A1 + 0x0) + 0);
                        memory.WriteU8((c.S1 + 0x30) + 0, (byte) c.V0);
                        c.V0 = memory.ReadU8((c.A1 + 0x1) + 0);
                        memory.WriteU8((c.S1 + 0x31) + 0, (byte) c.V0);
                        // The counter at 0x6 advances only when bit 0 of the word at 0x8003C8C4 is
                        // clear. A node that is never retired early therefore reaches 6 after a
                        // variable number of calls.
                        c.V0 = 0x80040000u;
                        c.V0 = memory.ReadU32((c.V0 - 0x373C) + 0);
                        c.V0 = c.V0 & 0x1;
                        if (c.V0 == 0u)
                        {
                            c.V0 = memory.ReadU8((c.S1 + 0x6) + 0);
                            c.V0 = c.V0 + 0x1;
                            memory.WriteU8((c.S1 + 0x6) + 0, (byte) c.V0);
                        }
                    }
                }
                c.S1 = memory.ReadU32((c.S1 + 0x0) + 0);
            } while (c.S1 != 0u);
        }

        RestoreFrame(c, memory);
    }

    /// <summary>
    /// Restores RA, S1 and S0 from the same offsets the prologue used and pops the 0x20 bytes. It
    /// must run exactly once per call of the main method, after all of its stack use.
    /// </summary>
    private static void RestoreFrame(CpuContext c, PSMemory memory)
    {
        c.RA = memory.ReadU32((c.SP + 0x18) + 0);
        c.S1 = memory.ReadU32((c.SP + 0x14) + 0);
        c.S0 = memory.ReadU32((c.SP + 0x10) + 0);
        c.SP = c.SP + 0x20;
    }
}
