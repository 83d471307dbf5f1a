/*
 * Entity helpers that work on a CPU register state. Each method takes its arguments from the A
 * registers of CpuContext and returns its result in V0. Methods that make calls save the S
 * registers they use and RA in a frame below SP and restore them before returning. Entities live
 * in a table of 188-byte slots at 0x800733D8. The movement and collision helpers work on the
 * entity whose address is stored in the word at 0x8006C3B8, and the distance and side helpers
 * compare that entity with the table's first slot. DestroyEntitiesFromIndex_dre drives
 * DestroyEntity_dre over the table, and the collision methods move the entity first, then probe
 * points through the routine whose address is stored at 0x8003C7BC, reading back flag words from
 * stack buffers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Numerics;

namespace Recompiled
{
    public static partial class SoTN_dre
    {
        /// <summary>
        /// Clears one 188-byte entity slot whose address is in A0. If bit 0x00800000 of the word at
        /// +0x34 is set, it first calls the routine whose address is stored at 0x8003C7B4, passing
        /// the word at +0x64 in A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_dre(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // Opens a 24-byte frame. S0 is saved because it holds the slot across the indirect
            // call, and RA is saved because that call overwrites it.
            c.SP = c.SP + 0xFFFFFFE8u;
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x14u, c.RA);
            c.V0 = mem.ReadU32(c.S0 + 0x34u);
            c.V1 = 0x00800000u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u)
            {
                // The call target is read from memory on each pass, so whatever address is stored
                // there at that moment is run. RA is set to the resume address before dispatching,
                // as every call in this file does.
                c.V0 = 0x80040000u; // Hi(DAT_8003c7b4)
                c.V0 = mem.ReadU32(c.V0 - 0x384Cu); // Lo
                c.A0 = mem.ReadU32(c.S0 + 0x64u);
                c.RA = 0x8019A3E0u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            // A1 = 0x2F (47) is the word limit and V1 counts stores, so 47 × 4 = 188 bytes are
            // cleared, the same stride DestroyEntitiesFromIndex_dre steps by. The test follows the
            // store, so word 0 is cleared before any comparison.
            c.A0 = c.S0;
            c.A1 = 0x2Fu;
            c.V1 = 0u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU32(c.A0 + 0x00u, 0);
                c.V1 = c.V1 + 1u;
                c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.A0 = c.A0 + 4u;
            }
            // Leaves A0 at slot + 188, one past the last cleared word. This value is not read
            // again here.
            c.A0 = c.A0 + 4u;
            c.RA = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Destroys every slot from the index in A0 up to the end of the entity table, one
        /// DestroyEntity_dre call per slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntitiesFromIndex_dre(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP + 0xFFFFFFE0u;
            // A0 is cut to a signed 16-bit index, and the shift-add sequence computes index × 188:
            // ((3 × i) × 16 − i) × 4 = 188 × i. For index 2 this is 376, so S0 = 0x800733D8 + 376
            // = 0x80073550.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80070000u; // Hi(DAT_800733d8)
            c.V1 = c.V1 + 0x33D8u;
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.V0 + c.V1;
            // The end address 0x8007EF1C lies 0xBB44 = 47940 bytes past the base, exactly 255
            // slots of 188 bytes. Index 0 clears all 255 slots, and index 254 clears only the
            // last. The comparison is unsigned, and an index of 255 or more skips the loop.
            c.V1 = 0x80080000u; // Hi(DAT_8007ef1c)
            c.V1 = c.V1 - 0x10E4u;
            c.V0 = (c.S0 < c.V1) ? 1u : 0u;
            mem.WriteU32(c.SP + 0x18u, c.RA);
            // S1 is saved on both paths so the shared epilogue can restore it, but only the loop
            // uses it, to hold the end address.
            if (c.V0 == 0u)
            {
                mem.WriteU32(c.SP + 0x14u, c.S1);
            }
            else
            {
                mem.WriteU32(c.SP + 0x14u, c.S1);
                c.S1 = c.V1;
                do
                {
                    // DestroyEntity_dre saves and restores S0 and never writes S1, so the cursor
                    // and the end address survive each call.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x8019A468u;
                    DestroyEntity_dre(c, m);
                    c.S0 = c.S0 + 188u;
                    c.V0 = (c.S0 < c.S1) ? 1u : 0u;
                } while (c.V0 != 0u);
            }
            c.RA = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Marks the entity in A0 in a bit array at 0x80097428, using the halfword at +0x32 as a
        /// 1-based number. A value of zero writes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PreventEntityFromRespawning_dre(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = mem.ReadU16(c.A0 + 0x32u);
            if (c.A0 == 0u)
            {
                c.A0 = c.A0 - 1u;
                return;
            }
            // For n = 40 the id is 39, the word index is 39 >> 5 = 1 (address 0x8009742C) and the
            // bit is 39 & 31 = 7, so 0x80 is ORed in. Bits already set stay set, because this
            // function only ever sets bits.
            c.A0 = c.A0 - 1u;
            c.V1 = c.A0 >> 5;
            c.V1 = c.V1 & 0x00FFFFu;
            c.V0 = 0x80090000u; // Hi(DAT_80097428)
            c.V0 = c.V0 + 0x7428u;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 & 31u;
            c.V0 = 1u;
            c.A1 = mem.ReadU32(c.V1 + 0x00u);
            c.V0 = c.V0 << (int)((uint)c.A0 & 31u);
            c.V0 = c.V0 | c.A1;
            mem.WriteU32(c.V1 + 0x00u, c.V0);
        }

        /// <summary>
        /// Steps a frame script for the entity in A1. A0 points to (duration, frame) byte pairs,
        /// and the entity halfwords are +0x50 for the pair index, +0x52 for the ticks left and
        /// +0x56 for the current frame. It returns 1 while a frame is still timing, 0x81 when a new
        /// pair is entered, and 0 when the script restarts or sits on a 0xFF terminator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AnimateEntity_dre(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A3 = 0u;
            c.V0 = mem.ReadU16(c.A1 + 0x50u);
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 0x52u);
            // Index × 2, masked to 16 bits, gives the byte offset of the pair, so index 3 reads
            // bytes 6 and 7.
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 0x00FFFFu;
            // A non-zero timer only counts down at L_DD5B0. The frame byte is reread from A2 − 1,
            // the second byte of the last pair entered, because the index already points past that
            // pair.
            if (c.V1 != 0u)
            {
                c.A2 = c.A0 + c.V0;
            }
            else
            {
                c.A2 = c.A0 + c.V0;
                c.V1 = mem.ReadU8(c.A2 + 0x00u);
                // A duration byte of 0 restarts the script from pair 0.
                if (c.V1 == 0u)
                {
                    c.V0 = 0xFFu;
                }
                else
                {
                    c.V0 = 0xFFu;
                    // A 0xFF byte stops the script. It returns 0 and leaves the index, timer and
                    // frame unchanged, so every later call returns 0 again.
                    if (c.V1 != c.V0)
                    {
                        c.A3 = 0x80u;
                    }
                    else
                    {
                        c.A3 = 0x80u;
                        c.V0 = 0u;
                        return;
                    }
                    // Entering a new pair stores its duration as the timer and its frame byte, and
                    // moves the index on by one. A3 = 0x80 marks this change in the return value.
                    c.V0 = mem.ReadU8(c.A2 + 0x00u);
                    c.A2 = c.A2 + 1u;
                    mem.WriteU16(c.A1 + 0x52u, (ushort)(c.V0 & 0xFFFFu));
                    c.V1 = mem.ReadU8(c.A2 + 0x00u);
                    c.V0 = mem.ReadU16(c.A1 + 0x50u);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.A1 + 0x50u, (ushort)(c.V0 & 0xFFFFu));
                    mem.WriteU16(c.A1 + 0x56u, (ushort)(c.V1 & 0xFFFFu));
                    goto L_DD5B0;
                }
                // On restart the index and timer are reset and pair 0 is loaded directly. Unlike a
                // normal advance, no tick is used up on this call, 0 is returned and the index
                // becomes 1.
                c.A2 = c.A0 + 0u;
                mem.WriteU16(c.A1 + 0x50u, (ushort)(0 & 0xFFFFu));
                mem.WriteU16(c.A1 + 0x52u, (ushort)(0 & 0xFFFFu));
                c.V1 = mem.ReadU8(c.A2 + 0x00u);
                c.V0 = 0u;
                mem.WriteU16(c.A1 + 0x52u, (ushort)(c.V1 & 0xFFFFu));
                c.V1 = mem.ReadU16(c.A1 + 0x50u);
                c.A0 = mem.ReadU8(c.A2 + 0x01u);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.A1 + 0x50u, (ushort)(c.V1 & 0xFFFFu));
                mem.WriteU16(c.A1 + 0x56u, (ushort)(c.A0 & 0xFFFFu));
                return;
            }
        // In the shared tail one tick is used up, so a freshly loaded 4 becomes 3, and the result
        // is A3 | 1. With pairs (4,10),(3,11) and a zero timer, call 1 returns 0x81 with the timer
        // at 3, calls 2 to 4 return 1, and call 5 loads frame 11 with the timer at 2.
        L_DD5B0:
            c.V1 = mem.ReadU16(c.A1 + 0x52u);
            c.V0 = c.A3 | 0x00000001u;
            c.V1 = c.V1 - 1u;
            mem.WriteU16(c.A1 + 0x52u, (ushort)(c.V1 & 0xFFFFu));
            c.V1 = mem.ReadU8(c.A2 - 0x01u);
            c.V0 = c.V0 & 0x00FFu;
            mem.WriteU16(c.A1 + 0x56u, (ushort)(c.V1 & 0xFFFFu));
        }

        /// <summary>
        /// Does the same frame stepping as AnimateEntity_dre, but each duration is lengthened by
        /// the byte at entity +0xBB, which is recomputed whenever the script restarts. A0 is the
        /// script, A1 the entity, and the low byte of A2 scales the extra ticks. S0 to S2 hold
        /// these across the Random_dre call, which is why this method needs a frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkAnimFunc_dre(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP + 0xFFFFFFE0u;
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 0x1Cu, c.RA);
            mem.WriteU32(c.SP + 0x18u, c.S2);
            mem.WriteU32(c.SP + 0x14u, c.S1);
            c.V0 = mem.ReadU16(c.S0 + 0x50u);
            c.A1 = 0u;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 0x00FFFFu;
            c.S1 = c.A0 + c.V0;
            // The timer is read sign-extended but only compared with zero, so any non-zero value
            // counts down.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x52u);
            if (c.V0 != 0u)
            {
                c.S2 = c.A2;
            }
            else
            {
                c.S2 = c.A2;
                c.V1 = mem.ReadU8(c.S1 + 0x00u);
                if (c.V1 == 0u)
                {
                    c.V0 = 0xFFu;
                }
                else
                {
                    c.V0 = 0xFFu;
                    if (c.V1 != c.V0)
                    {
                        c.A1 = 0x80u;
                    }
                    else
                    {
                        c.A1 = 0x80u;
                        c.V0 = 0u;
                        goto L_DD6A4;
                    }
                    // On an advance the stored extra at +0xBB is added to the pair's duration, so
                    // every pair in one pass through the script gets the same extra ticks.
                    c.V0 = mem.ReadU8(c.S1 + 0x00u);
                    c.S1 = c.S1 + 1u;
                    c.V1 = mem.ReadU8(c.S0 + 0xBBu);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S0 + 0x52u, (ushort)(c.V0 & 0xFFFFu));
                    c.V1 = mem.ReadU8(c.S1 + 0x00u);
                    c.V0 = mem.ReadU16(c.S0 + 0x50u);
                    c.S1 = c.S1 + 1u;
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 0x50u, (ushort)(c.V0 & 0xFFFFu));
                    mem.WriteU16(c.S0 + 0x56u, (ushort)(c.V1 & 0xFFFFu));
                    goto L_DD69C;
                }
                // On restart, after the index and timer are cleared, a new extra is computed as
                // (A2 & 0xFF) × the value Random_dre leaves in V0, shifted right by 8. For a scale
                // of 64 and a value of 200 this is 12800 >> 8 = 50. Only the low byte is stored at
                // +0xBB.
                c.S1 = c.A0 + 0u;
                mem.WriteU16(c.S0 + 0x50u, (ushort)(0 & 0xFFFFu));
                mem.WriteU16(c.S0 + 0x52u, (ushort)(0 & 0xFFFFu));
                c.RA = 0x8019A630u;
                Random_dre(c, m);
                c.V1 = c.S2 & 0x00FFu;
                // The product is formed in 64 bits and split into LO and HI as a hardware multiply
                // would, and only LO is used.
                long b = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)b; c.HI = (uint)(b >> 32);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                mem.WriteU8(c.S0 + 0xBBu, (byte)(c.V0 & 0xFFu));
                // Pair 0 is loaded with the new extra added and the index becomes 1. The function
                // returns 0 without using up a tick.
                c.V1 = mem.ReadU8(c.S1 + 0x00u);
                c.A0 = mem.ReadU8(c.S0 + 0xBBu);
                c.V0 = 0u;
                c.V1 = c.V1 + c.A0;
                mem.WriteU16(c.S0 + 0x52u, (ushort)(c.V1 & 0xFFFFu));
                c.V1 = mem.ReadU16(c.S0 + 0x50u);
                c.A0 = mem.ReadU8(c.S1 + 0x01u);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.S0 + 0x50u, (ushort)(c.V1 & 0xFFFFu));
                mem.WriteU16(c.S0 + 0x56u, (ushort)(c.A0 & 0xFFFFu));
                goto L_DD6A4;
            }
        // This countdown tail returns 1 when only counting and 0x81 after a new pair is entered.
        // The 0xFF and restart paths jump past it to L_DD6A4 with V0 = 0.
        L_DD69C:
            c.V1 = mem.ReadU16(c.S0 + 0x52u);
            c.V0 = c.A1 | 0x00000001u;
            c.V1 = c.V1 - 1u;
            mem.WriteU16(c.S0 + 0x52u, (ushort)(c.V1 & 0xFFFFu));
            c.V1 = mem.ReadU8(c.S1 - 0x01u);
            c.V0 = c.V0 & 0x00FFu;
            mem.WriteU16(c.S0 + 0x56u, (ushort)(c.V1 & 0xFFFFu));
        L_DD6A4:
            c.RA = mem.ReadU32(c.SP + 0x1Cu);
            c.S2 = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x20u;
        }

        /// <summary>
        /// Returns in V0 the horizontal gap between the entity whose address is stored at
        /// 0x8006C3B8 and the first table slot, using halfword +0x02 of each.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerX_dre(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u; // Hi(DAT_8006c3b8)
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u); // Lo
            c.V1 = mem.ReadU16(c.V0 + 0x02u);
            c.V0 = 0x80070000u; // Hi(DAT_800733da)
            c.V0 = mem.ReadU16(c.V0 + 0x33DAu); // Lo
            c.V1 = c.V1 - c.V0;
            // Only bit 15 decides the sign, so the difference is treated as 16-bit. An entity at
            // 0x0010 and a slot at 0x0030 give 0xFFFFFFE0, which is negative, so A0 becomes 0x20
            // and 32 is returned.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.V1;
            }
            else
            {
                c.A0 = c.V1;
                c.A0 = 0u - c.V1;
            }
            // The result is sign-extended from 16 bits, which drops any upper bits left over from
            // the subtraction.
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
        }

        /// <summary>
        /// Returns the vertical gap using halfword +0x06 of the same two entities. Both values are
        /// sign-extended first and the absolute value is taken on the full 32-bit difference, so
        /// the result can reach 65535, whereas the X version keeps only 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerY_dre(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u; // Hi(DAT_8006c3b8)
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u); // Lo
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 0x06u);
            c.V0 = 0x80070000u; // Hi(DAT_800733de)
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DEu); // Lo
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
        }

        /// <summary>
        /// Returns a two-bit side code. Bit 0 is set when the first slot's X (+0x02) is less than
        /// the entity's, and bit 1 when its Y (+0x06) is less, both compared as signed 16-bit
        /// values. An entity at (100, 50) with the slot at (80, 70) gives 1, and with the slot at
        /// (80, 20) gives 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSideToPlayer_dre(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = 0x80070000u; // Hi(DAT_8006c3b8)
            c.A0 = mem.ReadU32(c.A0 - 0x3C48u); // Lo
            c.V0 = 0x80070000u; // Hi(DAT_800733da)
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DAu); // Lo
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x02u);
            c.A1 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x06u);
            c.V0 = 0x80070000u; // Hi(DAT_800733de)
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DEu); // Lo
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.A0 = c.A1;
            }
            else
            {
                c.A0 = c.A1;
                c.A0 = c.A1 | 0x00000002u;
            }
            c.V0 = c.A0;
        }

        /// <summary>
        /// Adds the entity's velocity words to its position words, +0x08 to +0x00 and +0x0C to
        /// +0x04, wrapping on overflow. The halfwords at +0x02 and +0x06 that the distance helpers
        /// read lie inside these position words.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveEntity_dre(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u; // Hi(DAT_8006c3b8)
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u); // Lo
            c.V1 = mem.ReadU32(c.V0 + 0x00u);
            c.A1 = mem.ReadU32(c.V0 + 0x08u);
            c.A0 = mem.ReadU32(c.V0 + 0x04u);
            c.A2 = mem.ReadU32(c.V0 + 0x0Cu);
            c.V1 = c.V1 + c.A1;
            c.A0 = c.A0 + c.A2;
            mem.WriteU32(c.V0 + 0x00u, c.V1);
            mem.WriteU32(c.V0 + 0x04u, c.A0);
        }

        /// <summary>
        /// Adds 0x4000 to the vertical velocity at +0x0C unless it is already above 0x5FFFF
        /// (signed). Starting from 0x5C000 it rises to 0x60000 and then stops, so it settles
        /// between 0x60000 and 0x63FFF depending on the starting value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FallEntity_dre(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = 0x80070000u; // Hi(DAT_8006c3b8)
            c.A0 = mem.ReadU32(c.A0 - 0x3C48u); // Lo
            c.V0 = 0x00050000u; // 327680
            c.V1 = mem.ReadU32(c.A0 + 0x0Cu);
            c.V0 = c.V0 | 0x0000FFFFu;
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 + 16384u;
                return;
            }
            c.V0 = c.V1 + 16384u;
            mem.WriteU32(c.A0 + 0x0Cu, c.V0);
        }

        /// <summary>
        /// Applies movement and gravity to the entity, then tests up to four points built from the
        /// halfword pairs at A0. It returns 1 after landing (velocity zeroed, Y adjusted, bit
        /// 0x10000000 of +0x34 cleared). It returns 4 when a probe other than the second reports
        /// bit 2, clearing only that bit. It returns 0 with the bit set when nothing lands or the
        /// entity moves upward.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc3_dre(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // Opens a 0x88-byte frame: probe buffers at SP+0x10 and SP+0x38, and the save area for
            // S0 to S7 and RA from SP+0x60.
            c.SP = c.SP + 0xFFFFFF78u;
            mem.WriteU32(c.SP + 0x68u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 0x80u, c.RA);
            mem.WriteU32(c.SP + 0x7Cu, c.S7);
            mem.WriteU32(c.SP + 0x78u, c.S6);
            mem.WriteU32(c.SP + 0x74u, c.S5);
            mem.WriteU32(c.SP + 0x70u, c.S4);
            mem.WriteU32(c.SP + 0x6Cu, c.S3);
            mem.WriteU32(c.SP + 0x64u, c.S1);
            mem.WriteU32(c.SP + 0x60u, c.S0);
            c.RA = 0x8019A7E8u;
            MoveEntity_dre(c, m);
            c.RA = 0x8019A7F0u;
            FallEntity_dre(c, m);
            c.A1 = 0x80070000u; // Hi(DAT_8006c3b8)
            c.A1 = mem.ReadU32(c.A1 - 0x3C48u); // Lo
            c.V0 = mem.ReadU32(c.A1 + 0x0Cu);
            // Points are probed only when the vertical velocity is zero or positive. An
            // upward-moving entity goes straight to setting bit 0x10000000 and returning 0.
            if ((int)c.V0 >= 0)
            {
                c.S3 = 0u;
                // S7 holds the address of the probe routine pointer, which is reread before each
                // call. S6 = 0xEFFFFFFF is the mask that clears bit 0x10000000, and S4 and S5
                // start at the entity's X and Y halfwords.
                c.S7 = 0x80040000u; // Hi(DAT_8003c7bc)
                c.S7 = c.S7 - 0x3844u;
                c.S6 = 0xEFFF0000u;
                c.S6 = c.S6 | 0x0000FFFFu;
                c.S4 = mem.ReadU16(c.A1 + 0x02u);
                c.S5 = mem.ReadU16(c.A1 + 0x06u);
                // Each pass consumes one (dx, dy) pair and adds it to the running point in S4/S5,
                // so the offsets accumulate. Pairs (0,8),(4,0) probe (x, y+8) and then (x+4, y+8).
                // S3 counts the passes.
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU16(c.S2 + 0x00u);
                    c.S2 = c.S2 + 2u;
                    // For the probe, A0/A1 are the point sign-extended to 16 bits, A2 is the
                    // buffer and A3 is zero. The buffer's first word is read back as flags.
                    c.A2 = c.SP + 0x10u;
                    c.A3 = 0u;
                    c.V0 = mem.ReadU16(c.S2 + 0x00u);
                    c.V1 = c.S4 + c.V1;
                    c.S4 = c.V1;
                    c.V0 = c.S5 + c.V0;
                    c.S5 = c.V0;
                    c.V1 = c.V1 << 16;
                    c.S1 = (uint)((int)c.V1 >> 16);
                    c.A0 = c.S1;
                    c.V0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.V0 = mem.ReadU32(c.S7 + 0x00u);
                    c.A1 = c.S0;
                    c.RA = 0x8019A870u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A0 = mem.ReadU32(c.SP + 0x10u);
                    c.V0 = c.A0 & 0x00008000u;
                    // Flag 0x8000 is acted on only at the second point (S3 == 1). There, bit 0
                    // triggers a second probe at Y − 8, and if that probe's bit 0 is clear the
                    // entity lands. Landing zeroes both velocity words, adds 4 plus the halfword
                    // at SP+0x28 (offset 0x18 of the first buffer) to Y, and clears bit
                    // 0x10000000.
                    if (c.V0 == 0u)
                    {
                        c.S2 = c.S2 + 2u;
                    }
                    else
                    {
                        c.S2 = c.S2 + 2u;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1u;
                        if (c.V0 != c.V1)
                        {
                            c.V0 = c.A0 & 0x00000005u;
                            goto L_DD8B0;
                        }
                        c.V0 = c.A0 & 0x00000005u;
                        c.V0 = c.A0 & 0x00000001u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.S3 + 1u;
                            goto L_DD98C;
                        }
                        c.V0 = c.S3 + 1u;
                        c.A0 = c.S1;
                        c.A1 = c.S0 - 8u;
                        c.A2 = c.SP + 0x38u;
                        c.V0 = mem.ReadU32(c.S7 + 0x00u);
                        c.A3 = 0u;
                        c.RA = 0x8019A8C0u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 0x38u);
                        c.V0 = c.V0 & 0x00000001u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = c.S3 + 1u;
                            goto L_DD98C;
                        }
                        c.V0 = c.S3 + 1u;
                        c.A1 = 0x80070000u; // Hi(DAT_8006c3b8)
                        c.A1 = mem.ReadU32(c.A1 - 0x3C48u); // Lo
                        c.A2 = mem.ReadU16(c.SP + 0x28u);
                        c.A0 = mem.ReadU16(c.A1 + 0x06u);
                        c.V1 = mem.ReadU32(c.A1 + 0x34u);
                        c.V0 = 1u;
                        mem.WriteU32(c.A1 + 0x08u, 0);
                        mem.WriteU32(c.A1 + 0x0Cu, 0);
                        c.A0 = c.A0 + 4u;
                        c.A0 = c.A0 + c.A2;
                        c.V1 = c.V1 & c.S6;
                        mem.WriteU16(c.A1 + 0x06u, (ushort)(c.A0 & 0xFFFFu));
                        mem.WriteU32(c.A1 + 0x34u, c.V1);
                        goto L_DD9D0;
                    }
                    // For the other points only bits 0 and 2 count. At the second point, a result
                    // without 0x8000 is skipped entirely.
                    c.V0 = c.A0 & 0x00000005u;
                L_DD8B0:
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S3 + 1u;
                    }
                    else
                    {
                        c.V0 = c.S3 + 1u;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1u;
                        if (c.V0 == c.V1)
                        {
                            c.V0 = c.S3 + 1u;
                        }
                        else
                        {
                            c.V0 = c.S3 + 1u;
                            // Bit 2 ends the test at once with return value 4, clearing bit
                            // 0x10000000 without touching position or velocity.
                            c.V0 = c.A0 & 0x00000004u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = 4u;
                            }
                            else
                            {
                                c.V0 = 4u;
                                c.A0 = 0x80070000u; // Hi(DAT_8006c3b8)
                                c.A0 = mem.ReadU32(c.A0 - 0x3C48u); // Lo
                                c.V1 = mem.ReadU32(c.A0 + 0x34u);
                                c.V1 = c.V1 & c.S6;
                                mem.WriteU32(c.A0 + 0x34u, c.V1);
                                goto L_DD9D0;
                            }
                            // With bit 0 set and bit 2 clear, the point is probed again at Y − 8
                            // into the second buffer. If bit 0 is set there, the loop moves on.
                            // Otherwise the entity lands as above, but without the extra 4.
                            c.A0 = c.S4 << 16;
                            c.A0 = (uint)((int)c.A0 >> 16);
                            c.A1 = c.S5 << 16;
                            c.A1 = (uint)((int)c.A1 >> 16);
                            c.A1 = c.A1 - 8u;
                            c.A2 = c.SP + 0x38u;
                            c.V0 = 0x80040000u; // Hi(DAT_8003c7bc)
                            c.V0 = mem.ReadU32(c.V0 - 0x3844u); // Lo
                            c.A3 = 0u;
                            c.RA = 0x8019A984u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU32(c.SP + 0x38u);
                            c.V0 = c.V0 & 0x00000001u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = c.S3 + 1u;
                            }
                            else
                            {
                                c.V0 = c.S3 + 1u;
                                c.A1 = 0x80070000u; // Hi(DAT_8006c3b8)
                                c.A1 = mem.ReadU32(c.A1 - 0x3C48u); // Lo
                                c.A2 = mem.ReadU16(c.SP + 0x28u);
                                c.V1 = mem.ReadU16(c.A1 + 0x06u);
                                c.A0 = mem.ReadU32(c.A1 + 0x34u);
                                c.V0 = 1u;
                                mem.WriteU32(c.A1 + 0x08u, 0);
                                mem.WriteU32(c.A1 + 0x0Cu, 0);
                                c.V1 = c.V1 + c.A2;
                                c.A0 = c.A0 & c.S6;
                                mem.WriteU16(c.A1 + 0x06u, (ushort)(c.V1 & 0xFFFFu));
                                mem.WriteU32(c.A1 + 0x34u, c.A0);
                                goto L_DD9D0;
                            }
                        }
                    }
                // S3 is compared as a signed 16-bit count, so the loop exits after the fourth
                // pass.
                L_DD98C:
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
                } while (c.V0 != 0u);
            }
            // Reached when no point landed or the velocity was upward. Bit 0x10000000 is set at
            // +0x34 and 0 is returned; the landing paths clear this same bit with S6.
            c.V1 = 0x80070000u; // Hi(DAT_8006c3b8)
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u); // Lo
            c.V0 = 0u;
            c.A0 = mem.ReadU32(c.V1 + 0x34u);
            c.A1 = 0x10000000u; // 268435456
            c.A0 = c.A0 | c.A1;
            mem.WriteU32(c.V1 + 0x34u, c.A0);
        L_DD9D0:
            c.RA = mem.ReadU32(c.SP + 0x80u);
            c.S7 = mem.ReadU32(c.SP + 0x7Cu);
            c.S6 = mem.ReadU32(c.SP + 0x78u);
            c.S5 = mem.ReadU32(c.SP + 0x74u);
            c.S4 = mem.ReadU32(c.SP + 0x70u);
            c.S3 = mem.ReadU32(c.SP + 0x6Cu);
            c.S2 = mem.ReadU32(c.SP + 0x68u);
            c.S1 = mem.ReadU32(c.SP + 0x64u);
            c.S0 = mem.ReadU32(c.SP + 0x60u);
            c.SP = c.SP + 0x88u;
        }

        /// <summary>
        /// Moves the entity horizontally by its X velocity, adds 3 to its Y halfword, and probes
        /// through the routine at 0x8003C7BC using the offset pairs at A0. It returns 0 when the
        /// first point reports no bit 0, and 1 when there is ground but no X velocity. With X
        /// velocity it returns 97, 255, 128 or 1, depending on the further probes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc2_dre(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP + 0xFFFFFFB8u;
            mem.WriteU32(c.SP + 0x38u, c.S0);
            c.S0 = c.A0;
            c.A2 = c.SP + 0x10u;
            c.V1 = 0x80070000u; // Hi(DAT_8006c3b8)
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u); // Lo
            c.A3 = 0u;
            mem.WriteU32(c.SP + 0x44u, c.RA);
            mem.WriteU32(c.SP + 0x40u, c.S2);
            mem.WriteU32(c.SP + 0x3Cu, c.S1);
            c.V0 = mem.ReadU32(c.V1 + 0x00u);
            c.A0 = mem.ReadU32(c.V1 + 0x08u);
            // Only the X position word gets the velocity. Y changes by a fixed 3 in its halfword,
            // and T0 keeps that new Y for the probe.
            c.T0 = mem.ReadU16(c.V1 + 0x06u);
            c.V0 = c.V0 + c.A0;
            c.T0 = c.T0 + 3u;
            mem.WriteU32(c.V1 + 0x00u, c.V0);
            mem.WriteU16(c.V1 + 0x06u, (ushort)(c.T0 & 0xFFFFu));
            // The X halfword is read after the move, so the first point is (new X + dx0, Y + 3 +
            // dy0). S1 and S2 keep its X and Y for the second stage.
            c.V1 = mem.ReadU16(c.V1 + 0x02u);
            c.V0 = mem.ReadU16(c.S0 + 0x00u);
            c.S0 = c.S0 + 2u;
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = mem.ReadU16(c.S0 + 0x00u);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 0x80040000u; // Hi(DAT_8003c7bc)
            c.V0 = mem.ReadU32(c.V0 - 0x3844u); // Lo
            c.S2 = c.T0;
            c.RA = 0x8019AAB0u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10u);
            c.V0 = c.V0 & 0x00000001u;
            // If the first probe's flags lack bit 0, nothing more happens and 0 is returned,
            // leaving the moved X and Y + 3 in place.
            if (c.V0 != 0u)
            {
                c.S0 = c.S0 + 2u;
            }
            else
            {
                c.S0 = c.S0 + 2u;
                c.V0 = 0u;
                goto L_DDB5C;
            }
            c.V0 = 0x80070000u; // Hi(DAT_8006c3b8)
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u); // Lo
            // On ground, Y gains the halfword at offset 0x18 of the probe buffer. A zero X
            // velocity ends the method here with 1.
            c.A0 = mem.ReadU16(c.SP + 0x28u);
            c.V1 = mem.ReadU16(c.V0 + 0x06u);
            c.A1 = mem.ReadU32(c.V0 + 0x08u);
            c.V1 = c.V1 + c.A0;
            if (c.A1 == 0u)
            {
                mem.WriteU16(c.V0 + 0x06u, (ushort)(c.V1 & 0xFFFFu));
            }
            else
            {
                mem.WriteU16(c.V0 + 0x06u, (ushort)(c.V1 & 0xFFFFu));
                // The second pair's dx is subtracted for a negative X velocity and added
                // otherwise, so it is measured in the direction of travel. Its dy is added to the
                // first point's Y, and the probe is made at that Y − 7.
                if ((int)c.A1 < 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 0x00u);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.S1 - c.V0;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 0x00u);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.V0 + c.S1;
                }
                c.V0 = c.V0 << 16;
                c.S1 = (uint)((int)c.V0 >> 16);
                c.A0 = c.S1;
                c.A2 = c.SP + 0x10u;
                c.V0 = mem.ReadU16(c.S0 + 0x00u);
                c.A3 = 0u;
                c.S0 = c.S2 + c.V0;
                c.A1 = c.S0 - 7u;
                c.S2 = 0x80040000u; // Hi(DAT_8003c7bc)
                c.S2 = c.S2 - 0x3844u;
                c.A1 = c.A1 << 16;
                c.V0 = mem.ReadU32(c.S2 + 0x00u);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x8019AB4Cu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V1 = mem.ReadU32(c.SP + 0x10u);
                c.V0 = c.V1 & 0x00000001u;
                // On a hit at Y − 7, flags & 0x8002 equal to 2 (bit 1 set, 0x8000 clear) takes
                // back this call's X move, zeroes the X velocity and returns 255. Any other
                // combination returns 97 and keeps the move.
                if (c.V0 == 0u)
                {
                    c.V1 = c.V1 & 0x00008002u;
                }
                else
                {
                    c.V1 = c.V1 & 0x00008002u;
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 97u;
                        goto L_DDB5C;
                    }
                    c.V0 = 97u;
                    c.V1 = 0x80070000u; // Hi(DAT_8006c3b8)
                    c.V1 = mem.ReadU32(c.V1 - 0x3C48u); // Lo
                    c.A0 = mem.ReadU32(c.V1 + 0x00u);
                    c.A1 = mem.ReadU32(c.V1 + 0x08u);
                    c.V0 = 255u;
                    goto L_DDBAC;
                }
                // With no hit at Y − 7, the point is probed at Y + 8 instead. A hit there returns
                // 1, or 97 when 0x8000 is set. No hit takes back the X move, zeroes the X velocity
                // and returns 128.
                c.A0 = c.S1;
                c.A1 = c.S0 + 8u;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = c.SP + 0x10u;
                c.V0 = mem.ReadU32(c.S2 + 0x00u);
                c.A3 = 0u;
                c.RA = 0x8019ABACu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V1 = mem.ReadU32(c.SP + 0x10u);
                c.V0 = c.V1 & 0x00000001u;
                if (c.V0 == 0u)
                {
                    c.V1 = c.V1 & 0x00008000u;
                }
                else
                {
                    c.V1 = c.V1 & 0x00008000u;
                    if (c.V1 == 0u)
                    {
                        c.V0 = 1u;
                        goto L_DDB5C;
                    }
                    c.V0 = 1u;
                    c.V0 = 97u;
                    goto L_DDB5C;
                }
                c.V1 = 0x80070000u; // Hi(DAT_8006c3b8)
                c.V1 = mem.ReadU32(c.V1 - 0x3C48u); // Lo
                c.A0 = mem.ReadU32(c.V1 + 0x00u);
                c.A1 = mem.ReadU32(c.V1 + 0x08u);
                c.V0 = 128u;
            // This shared step zeroes the X velocity and subtracts the velocity just added from X.
            // For example, a position word of 0x00660000 after a velocity of 0x00020000 goes back
            // to 0x00640000.
            L_DDBAC:
                mem.WriteU32(c.V1 + 0x08u, 0);
                c.A0 = c.A0 - c.A1;
                mem.WriteU32(c.V1 + 0x00u, c.A0);
                goto L_DDB5C;
            }
            c.V0 = 1u;
        L_DDB5C:
            c.RA = mem.ReadU32(c.SP + 0x44u);
            c.S2 = mem.ReadU32(c.SP + 0x40u);
            c.S1 = mem.ReadU32(c.SP + 0x3Cu);
            c.S0 = mem.ReadU32(c.SP + 0x38u);
            c.SP = c.SP + 0x48u;
        }
    }
}
