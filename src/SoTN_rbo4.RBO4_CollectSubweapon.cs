/*
 * Handles an object being picked up: each method plays a dispatched call with a code in A0,
 * changes game values in RAM, and then either updates or destroys the object. The object is the
 * one whose pointer is stored at 0x80070000 - 15432, which is the pointer handed to
 * DestroyEntity_rbo4. Methods pass values through the shared CpuContext registers and keep S0 and
 * RA in a 24-byte stack frame that they undo before returning. After a call, that pointer is read
 * again from memory because the callee may have changed the registers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using Dispatch = ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rbo4
    {
        /// <summary>
        /// Swaps the held item for the one picked up, using the 16-bit value in A0 as an index into
        /// two halfword tables at 0x80180000 + 3984 and + 4032.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO4_CollectSubweapon(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.SP = c.SP - 24u;
            ram.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000u;
            c.V0 = ram.ReadU32(c.V0 - 14372);
            ram.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 0x67Cu;
            c.RA = 0x8019DA30u;
            Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x80090000u;
            c.V1 = c.V1 + 31740u;
            // Masking and doubling turns A0 into a byte offset into a halfword table, so an A0 of
            // 3 reads the entry at +6.
            c.S0 = c.S0 & 0xFFFFu;
            c.S0 = (uint)((uint)c.S0 << (int)0x1);
            c.A0 = ram.ReadU16(c.V1);
            c.At = 0x80180000u;
            c.At = (uint)(c.At + c.S0);
            c.V0 = ram.ReadU16(c.At + 3984);
            c.S0 = 0x80070000u;
            c.S0 = c.S0 + 13272u;
            // The old halfword is already in A0, and the new table value is written over it as a
            // 32-bit word, which also covers the two bytes after it.
            ram.WriteU32(c.V1, c.V0);
            c.V1 = (uint)(c.A0 & 0xFFFFu);
            // If the old and new values differ, A0 takes the old value's entry from the second
            // table and the byte written is 0x60. If they are equal, A0 is 1 and the byte is 0x10,
            // so the object is never destroyed in that case.
            if (c.V1 != c.V0)
            {
                c.V0 = (uint)((uint)c.V1 << (int)0x1);
                c.At = 0x80180000u;
                c.At = (uint)(c.At + c.V0);
                c.A0 = ram.ReadU16(c.At + 4032);
                c.V1 = 0x80070000u;
                c.V1 = ram.ReadU32(c.V1 - 15432);
                c.V0 = 0x60u;
            }
            else
            {
                c.V0 = (uint)((uint)c.V1 << (int)0x1);
                c.A0 = 1u;
                c.V1 = 0x80070000u;
                c.V1 = ram.ReadU32(c.V1 - 15432);
                c.V0 = 0x10u;
            }
            // A zero A0 means there is nothing to leave behind, so the object is destroyed once
            // the flag byte at +109 is written.
            if (c.A0 == 0u)
            {
                ram.WriteU8(c.V1 + 109u, (byte)c.V0);
                c.A0 = 0x80070000u;
                c.A0 = ram.ReadU32(c.A0 - 15432);
                c.RA = 0x8019DB14u;
                DestroyEntity_rbo4(c, m);
            }
            else
            {
                ram.WriteU8(c.V1 + 109u, (byte)c.V0);
                c.V1 = 0x80070000u;
                c.V1 = ram.ReadU32(c.V1 - 15432);
                // The object's +6 field becomes the halfword at 0x80070000 + 13272 + 6 plus 12,
                // which is set before func_8019CE64 runs with A0 = 7.
                ram.WriteU16(c.V1 + 48u, (ushort)c.A0);
                c.V0 = ram.ReadU16(c.S0 + 6u);
                c.A0 = 7u;
                c.V0 = c.V0 + 12u;
                ram.WriteU16(c.V1 + 6u, (ushort)c.V0);
                c.RA = 0x8019DAC0u;
                func_8019CE64(c, m);
                c.V0 = 0xFFFD0000u;
                c.A0 = 0x80070000u;
                c.A0 = ram.ReadU32(c.A0 - 15432);
                c.V0 = c.V0 | 0x8000u;
                ram.WriteU32(c.A0 + 12u, c.V0);
                c.V0 = 0x5u;
                ram.WriteU16(c.A0 + 86u, (ushort)0);
                ram.WriteU16(c.A0 + 138u, (ushort)c.V0);
                c.V1 = ram.ReadU16(c.S0 + 20u);
                c.V0 = 0x1u;
                // 0x20000 and 0xFFFE0000 are +131072 and -131072 as signed words, so a halfword of
                // 1 at +20 gives the positive value at +8 and anything else gives the negative
                // one.
                if (c.V1 != c.V0)
                {
                    c.V0 = 0xFFFE0000u;
                    ram.WriteU32(c.A0 + 8u, c.V0);
                }
                else
                {
                    c.V0 = 0xFFFE0000u;
                    c.V0 = 0x20000u;
                    ram.WriteU32(c.A0 + 8u, c.V0);
                }
            }
            c.RA = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// When the word at 0x80040000 - 13920 is zero, it makes the same two dispatched calls as
        /// the life vessel but with A1 = 0x4000. Otherwise it adds 30 to a counter and caps it. In
        /// both cases the object is destroyed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO4_CollectHeartVessel(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.V0 = 0x80040000u;
            c.V0 = ram.ReadU32(c.V0 - 13920);
            c.SP = c.SP - 24u;
            if(c.V0 == 0)
            {
                ram.WriteU32(c.SP + 16u, c.RA);
                c.V0 = 0x80040000u;
                c.V0 = ram.ReadU32(c.V0 - 14372);
                c.A0 = 0x67Au;
                c.RA = 0x8019DB94u;
                Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x5u;
                c.V0 = 0x80040000u;
                c.V0 = ram.ReadU32(c.V0 - 14264);
                c.A1 = 0x4000u;
                c.RA = 0x8019DBACu;
                Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            else
            {
                ram.WriteU32(c.SP + 16u, c.RA);
                c.V0 = 0x80040000u;
                c.V0 = ram.ReadU32(c.V0 - 14372);
                c.A0 = 0x67Au;
                c.RA = 0x8019DB50u;
                Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V1 = 0x80090000u;
                c.V1 = c.V1 + 31656u;
                c.V0 = ram.ReadU32(c.V1);
                c.A0 = 0x80090000u;
                c.A0 = ram.ReadU32(c.A0 + 31660u);
                c.V0 = c.V0 + 0x1Eu;
                ram.WriteU32(c.V1, c.V0);
                // Signed compare against the limit word four bytes after the counter, for example
                // 90 + 30 = 120 against a limit of 100 stores 100.
                c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
                if(c.V0 != 0)
                {
                    ram.WriteU32(c.V1, c.A0);
                }
            }
            // Both branches join here, so the object is destroyed whichever path is taken.
            c.A0 = 0x80070000u;
            c.A0 = ram.ReadU32(c.A0 - 15432);
            c.RA = 0x8019DBBCu;
            DestroyEntity_rbo4(c, m);
            c.RA = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Makes the same sound-style call with 0x67A, then the call with A0 = 5 and A1 = 0x8000,
        /// and destroys the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // Collect life vessel
        public static void RBO4_CollectLifeVessel(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.V0 = 0x80040000u;
            c.V0 = ram.ReadU32(c.V0 - 14372);
            ram.WriteU32(c.SP + 16u, c.RA);
            c.A0 = 0x67Au;
            c.RA = 0x8019DBE4u;
            Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x5u;
            c.V0 = 0x80040000u;
            c.V0 = ram.ReadU32(c.V0 - 14264);
            c.A1 = 0x8000u;
            c.RA = 0x8019DBFCu;
            Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x80070000u;
            c.A0 = ram.ReadU32(c.A0 - 15432);
            c.RA = 0x8019DC0Cu;
            DestroyEntity_rbo4(c, m);
            c.RA = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Only destroys the object named by the stored pointer, using the same frame handling as
        /// the other methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019DC1C(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.A0 = 0x80070000u;
            c.A0 = ram.ReadU32(c.A0 - 15432);
            c.SP = c.SP - 24u;
            ram.WriteU32(c.SP + 16u, c.RA);
            c.RA = 0x8019DC34u;
            DestroyEntity_rbo4(c, m);
            c.RA = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

    }
}
