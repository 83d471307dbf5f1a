/*
 * Streams layout entities into the room as a position moves. Two cursors, stored at 0x801B0460 and
 * 0x801B0464, walk lists of 10-byte entries forward or backward: the first list by each entry's
 * halfword at +0, the second by its halfword at +2. InitRoomEntities_rtop_Impl picks both lists
 * for a room index, creates the entries inside the starting horizontal window and places both
 * cursors. UpdateRoomPosition_rtop_Impl then looks at the signed words at 0x80097908 and
 * 0x8009790C and, for each that is nonzero, calls the matching CreateEntities method with a window
 * edge. That method re-finds its cursor when the walk direction flips (tracked by the bytes at
 * 0x801B0468 and 0x801B046C), visits entries up to the edge, and hands each one whose selected bit
 * in the table at 0x80097428 is clear to the range check for the other axis.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rtop
    {
        /// <summary>
        /// Takes A0 = a layout entry and creates its entity only when the entry's signed +0
        /// halfword lies within X-0x40..X+0x140, where X is the halfword at 0x80070000+12430 and
        /// the lower edge is clamped to 0. Example: X = 0x100 gives the window 0xC0..0x240, so an
        /// entry at 300 passes and one at 100 does not. RA is saved in the 0x18-byte frame because
        /// the CreateEntityFromLayout_rtop call overwrites it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_rtop_Impl(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP-0x18;
            c.V1 = 0x80070000;
            c.V1 = p.ReadU16((c.V1)+12430);
            c.A1 = c.A0;
            p.WriteU32((c.SP+0x10), c.RA);
            // The lower edge is tested as a signed 16-bit value through the shift. When X < 0x40
            // it would go negative, so A0 is forced to 0 instead (X = 0x20 gives 0, not -0x20).
            c.V0 = c.V1-0x40;
            c.A0 = c.V0;
            c.V0 = c.V0<<16;
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.V1+0x140;
            }
            else
            {
                c.A2 = c.V1+0x140;
                c.A0 = 0;
            }
            // A1 holds the entry pointer for the rest of the method. The +0 halfword is
            // sign-extended, so it compares as signed against both edges, and an entry lying
            // exactly on either edge counts as inside.
            c.V1 = (uint)((short)p.ReadU16(c.A1));
            c.V0 = c.A0<<16;
            c.V0 = (uint)((int)c.V0>>16);
            c.V0 = (((int)c.V1<(int)c.V0)?1u:0u);
            if (c.V0 != 0)
            {
                c.V0 = c.A2<<16;
            }
            else
            {
                // The upper edge is also cut to 16 bits and sign-extended before the compare.
                c.V0 = c.A2<<16;
                c.V0 = (uint)((int)c.V0>>16);
                c.V0 = (((int)c.V0<(int)c.V1)?1u:0u);
                if (c.V0 == 0)
                {
                    c.V0 = p.ReadU16((c.A1)+0x4);
                    // Only the top three bits of the +4 halfword choose the rule. 0xA000 always
                    // creates, and 0 creates only when the target slot's +0x26 halfword is zero.
                    // 0x8000, 0x2000, 0x4000, 0x6000, 0xC000 and 0xE000 all leave without a call.
                    c.V1 = c.V0 & 0xE000;
                    c.V0 = 0x8000;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (((int)c.V0<(int)c.V1)?1u:0u);
                    }
                    else
                    {
                        c.V0 = (((int)c.V0<(int)c.V1)?1u:0u);
                        if (c.V0 == 0)
                        {
                            if (c.V1 == 0)
                            {
                                c.V1 = p.ReadU8((c.A1)+0x6);
                                // The shifts multiply the byte at +6 by 188 (0xBC): ((v*3)<<4 -
                                // v)<<2 = 47v*4. Example: v = 2 gives 376 (0x178), so A0 =
                                // 0x800762D8 + 0x178 = 0x80076450.
                                c.V0 = c.V1<<1;
                                c.V0 = c.V0+c.V1;
                                c.V0 = c.V0<<4;
                                c.V0 = c.V0-c.V1;
                                c.V0 = c.V0<<2;
                                c.V1 = 0x80070000;
                                c.V1 = c.V1+0x62D8;
                                c.A0 = c.V0+c.V1;
                                c.V0 = p.ReadU16((c.A0)+0x26);
                                // A nonzero +0x26 halfword in that slot suppresses creation in
                                // this branch. A1 still holds the entry when
                                // CreateEntityFromLayout_rtop is called.
                                if (c.V0 == 0)
                                {
                                    c.RA = 0x801A43C8;
                                    CreateEntityFromLayout_rtop(c, m);
                                }
                            }
                        }
                        else
                        {
                            c.V0 = 0xA000;
                            if (c.V1 == c.V0)
                            {
                                // Uses the same 188-byte slot address as the zero-rule branch, but
                                // makes no +0x26 check before creating.
                                c.V0 = p.ReadU8((c.A1)+0x6);
                                c.A0 = c.V0<<1;
                                c.A0 = c.A0+c.V0;
                                c.A0 = c.A0<<4;
                                c.A0 = c.A0-c.V0;
                                c.A0 = c.A0<<2;
                                c.V0 = 0x80070000;
                                c.V0 = c.V0+0x62D8;
                                c.A0 = c.A0+c.V0;
                                c.RA = 0x801A43C8;
                                CreateEntityFromLayout_rtop(c, m);
                            }
                        }
                    }
                }
            }
            c.RA = p.ReadU32((c.SP+0x10));
            c.SP = c.SP+0x18;
            return;
        }

        /// <summary>
        /// Advances the cursor at 0x801B0460 in 10-byte steps until an entry's +0 halfword is at
        /// least A0 (sign-extended). The halfword is read unsigned, so 0xFFFF (65535) stops the
        /// walk for any A0. An entry reading 0xFFFE is always stepped over, even though 65534 would
        /// otherwise stop it. Only the cursor in memory changes; nothing is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheRight_rtop(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.A1 = 0xFFFF-1;
            c.A0 = c.A0<<16;
            c.A0 = (uint)((int)c.A0>>16);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = 0x801B0000;
                c.V1 = p.ReadU32((c.V1)+0x460);
                c.V0 = p.ReadU16(c.V1);
                if (c.V0 == c.A1)
                {
                    c.V0 = (((int)c.V0<(int)c.A0)?1u:0u);
                }
                else
                {
                    c.V0 = (((int)c.V0<(int)c.A0)?1u:0u);
                    if (c.V0 == 0) break;
                }
                // The cursor is written back on every step, so callers find the stopping entry at
                // 0x801B0460.
                c.V0 = c.V1+0xA;
                c.At = 0x801B0000;
                p.WriteU32((c.At)+0x460, c.V0);
            }
        }

        /// <summary>
        /// Mirror of the rightward search. It moves the cursor at 0x801B0460 back 10 bytes at a
        /// time while the +0 halfword exceeds A0, and stops at the first entry at or below A0. An
        /// entry reading 0xFFFF is always stepped back over.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheLeft_rtop(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.A3 = 0xFFFF;
            c.A0 = c.A0<<16;
            c.A0 = (uint)((int)c.A0>>16);
            c.A2 = 0xFFFF-1;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 0x801B0000;
                c.A1 = p.ReadU32((c.A1)+0x460);
                c.V1 = p.ReadU16(c.A1);
                if (c.V1 == c.A3)
                {
                    c.V0 = (((int)c.A0<(int)c.V1)?1u:0u);
                }
                else
                {
                    c.V0 = (((int)c.A0<(int)c.V1)?1u:0u);
                    if (c.V0 == 0) break;
                    // 65534 is greater than every sign-extended A0, so without this explicit stop
                    // the walk would step back past a 0xFFFE entry.
                    if (c.V1 == c.A2) break;
                }
                c.V0 = c.A1-0xA;
                c.At = 0x801B0000;
                p.WriteU32((c.At)+0x460, c.V0);
            }
        }

        /// <summary>
        /// Takes A0 = the new right edge. A set flag at 0x801B0468 was left by
        /// CreateEntitiesToTheLeft_rtop. In that case the cursor is first re-found with
        /// FindFirstEntityToTheRight_rtop at the edge minus the halfword at 0x80097908, and the
        /// flag is cleared. The method then walks forward and leaves the cursor on the first entry
        /// past the edge or on 0xFFFF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheRight_rtop(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU8((c.V0)+0x468);
            c.SP = c.SP-0x20;
            // S0 and S1 belong to the caller and are spilled at +0x10 and +0x14, with RA at +0x18.
            // All three are restored before return.
            p.WriteU32((c.SP+0x10), c.S0);
            c.S0 = c.A0;
            p.WriteU32((c.SP+0x18), c.RA);
            if (c.V0 == 0)
            {
                p.WriteU32((c.SP+0x14), c.S1);
            }
            else
            {
                p.WriteU32((c.SP+0x14), c.S1);
                c.A0 = 0x80090000;
                c.A0 = p.ReadU16((c.A0)+0x7908);
                // Example: an edge of 0x340 with 0x10 at 0x80097908 re-finds the cursor from
                // 0x330.
                c.A0 = c.S0-c.A0;
                c.A0 = c.A0<<16;
                c.A0 = (uint)((int)c.A0>>16);
                c.RA = 0x801A44B8;
                FindFirstEntityToTheRight_rtop(c, m);
                c.At = 0x801B0000;
                p.WriteU8((c.At)+0x468, (byte)0);
            }
            c.V0 = c.S0<<16;
            c.S0 = (uint)((int)c.V0>>16);
            c.S1 = 0x80090000;
            c.S1 = c.S1+0x7428;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 0x801B0000;
                c.A1 = p.ReadU32((c.A1)+0x460);
                c.V1 = p.ReadU16(c.A1);
                c.V0 = 0xFFFF;
                // The walk ends on 0xFFFF, or on the first entry whose unsigned +0 halfword
                // exceeds the edge. Entries exactly on the edge are still processed.
                if (c.V1 == c.V0)
                {
                    c.V0 = (((int)c.S0<(int)c.V1)?1u:0u);
                    break;
                }
                c.V0 = (((int)c.S0<(int)c.V1)?1u:0u);
                if (c.V0 != 0) break;
                c.V0 = p.ReadU16((c.A1)+0x6);
                // The selector s is the high byte of the +6 halfword. Adding 0xFF and masking
                // gives s-1 modulo 256, so s = 0 becomes 0xFF, which means create unconditionally.
                c.V0 = c.V0>>8;
                c.A0 = c.V0+0xFF;
                c.V1 = c.A0 & 0xFF;
                c.V0 = 0xFF;
                bool create;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1>>5;
                    create = true;
                }
                else
                {
                    // Otherwise bit s-1 of the word array at 0x80097428 is tested: word (s-1)>>5,
                    // bit (s-1)&31. Masking the unmasked s+0xFF with 0x1F gives the same bit,
                    // because 0x100 is a multiple of 32. Example: s = 40 gives 39, so word 1 at
                    // 0x8009742C, bit 7. The entity is created only while that bit is 0.
                    c.V1 = c.V1>>5;
                    c.V1 = c.V1<<2;
                    c.V1 = c.V1+c.S1;
                    c.A0 = c.A0 & 0x1F;
                    c.V0 = 1;
                    c.V1 = p.ReadU32(c.V1);
                    c.V0 = c.V0<<(int)(c.A0&31);
                    c.V0 = c.V0 & c.V1;
                    create = c.V0 == 0;
                }
                if (create)
                {
                    c.A0 = c.A1;
                    c.RA = 0x801A4540;
                    // The entry pointer goes in A0. A1 is not relied on after the call.
                    CreateEntityWhenInVerticalRange_rtop(c, m);
                }
                c.V0 = 0x801B0000;
                // The cursor is reloaded from memory and advanced by one 10-byte entry.
                c.V0 = p.ReadU32((c.V0)+0x460);
                c.V0 = c.V0+0xA;
                c.At = 0x801B0000;
                p.WriteU32((c.At)+0x460, c.V0);
            }
            c.RA = p.ReadU32((c.SP+0x18));
            c.S1 = p.ReadU32((c.SP+0x14));
            c.S0 = p.ReadU32((c.SP+0x10));
            c.SP = c.SP+0x20;
            return;
        }

        /// <summary>
        /// Takes A0 = the new left edge, clamped to 0 when it is negative as a 16-bit value. A
        /// clear flag at 0x801B0468, as after InitRoomEntities_rtop_Impl or a rightward pass, makes
        /// it re-find the cursor with FindFirstEntityToTheLeft_rtop at the edge minus the halfword
        /// at 0x80097908 and then set the flag to 1. It then walks backward, applying the same
        /// selector and bit-table check as the rightward pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheLeft_rtop(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP-0x20;
            p.WriteU32((c.SP+0x10), c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0<<16;
            p.WriteU32((c.SP+0x18), c.RA);
            if ((int)c.A0 >= 0)
            {
                p.WriteU32((c.SP+0x14), c.S1);
            }
            else
            {
                p.WriteU32((c.SP+0x14), c.S1);
                c.S0 = 0;
            }
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU8((c.V0)+0x468);
            if (c.V0 != 0)
            {
                c.V0 = c.S0<<16;
            }
            else
            {
                c.V0 = c.S0<<16;
                c.A0 = 0x80090000;
                c.A0 = p.ReadU16((c.A0)+0x7908);
                c.A0 = c.S0-c.A0;
                c.A0 = c.A0<<16;
                c.A0 = (uint)((int)c.A0>>16);
                c.RA = 0x801A45C8;
                FindFirstEntityToTheLeft_rtop(c, m);
                c.V0 = 1;
                c.At = 0x801B0000;
                p.WriteU8((c.At)+0x468, (byte)c.V0);
                c.V0 = c.S0<<16;
            }
            c.S0 = (uint)((int)c.V0>>16);
            c.S1 = 0x80090000;
            c.S1 = c.S1+0x7428;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 0x801B0000;
                c.A1 = p.ReadU32((c.A1)+0x460);
                c.V1 = p.ReadU16(c.A1);
                c.V0 = 65534u;
                // Stops on the 0xFFFE marker, or on the first entry whose +0 halfword is below the
                // edge.
                if (c.V1 == c.V0)
                {
                    c.V0 = (((int)c.V1<(int)c.S0)?1u:0u);
                    break;
                }
                c.V0 = (((int)c.V1<(int)c.S0)?1u:0u);
                if (c.V0 != 0) break;
                c.V0 = p.ReadU16((c.A1)+0x6);
                c.V0 = c.V0>>8;
                c.A0 = c.V0+0xFF;
                c.V1 = c.A0 & 0xFF;
                c.V0 = 0xFF;
                bool create;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1>>5;
                    create = true;
                }
                else
                {
                    c.V1 = c.V1>>5;
                    c.V1 = c.V1<<2;
                    c.V1 = c.V1+c.S1;
                    c.A0 = c.A0 & 0x1F;
                    c.V0 = 1;
                    c.V1 = p.ReadU32(c.V1);
                    c.V0 = c.V0<<(int)(c.A0&31);
                    c.V0 = c.V0 & c.V1;
                    create = c.V0 == 0;
                }
                if (create)
                {
                    c.A0 = c.A1;
                    c.RA = 0x801A4654;
                    CreateEntityWhenInVerticalRange_rtop(c, m);
                }
                c.V0 = 0x801B0000;
                c.V0 = p.ReadU32((c.V0)+0x460);
                // Stepping back by 10 leaves the cursor on the entry that ended the loop, ready
                // for the next leftward call.
                c.V0 = c.V0-0xA;
                c.At = 0x801B0000;
                p.WriteU32((c.At)+0x460, c.V0);
            }
            c.RA = p.ReadU32((c.SP+0x18));
            c.S1 = p.ReadU32((c.SP+0x14));
            c.S0 = p.ReadU32((c.SP+0x10));
            c.SP = c.SP+0x20;
            return;
        }

        /// <summary>
        /// Vertical counterpart of FindFirstEntityToTheRight_rtop. It uses the same forward walk
        /// and the same 0xFFFE and 0xFFFF handling, but works on the cursor at 0x801B0464 and each
        /// entry's +2 halfword.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityAbove_rtop(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.A1 = 0xFFFF-1;
            c.A0 = c.A0<<16;
            c.A0 = (uint)((int)c.A0>>16);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = 0x801B0000;
                c.V1 = p.ReadU32((c.V1)+0x464);
                c.V0 = p.ReadU16((c.V1)+0x2);
                if (c.V0 == c.A1)
                {
                    c.V0 = (((int)c.V0<(int)c.A0)?1u:0u);
                }
                else
                {
                    c.V0 = (((int)c.V0<(int)c.A0)?1u:0u);
                    if (c.V0 == 0) break;
                }
                c.V0 = c.V1+0xA;
                c.At = 0x801B0000;
                p.WriteU32((c.At)+0x464, c.V0);
            }
        }

        /// <summary>
        /// Vertical counterpart of FindFirstEntityToTheLeft_rtop. It moves the cursor at 0x801B0464
        /// backward by the +2 halfword and stops on 0xFFFE or on the first value not above A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityBelow_rtop(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.A3 = 0xFFFF;
            c.A0 = c.A0<<16;
            c.A0 = (uint)((int)c.A0>>16);
            c.A2 = 0xFFFF-1;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 0x801B0000;
                c.A1 = p.ReadU32((c.A1)+0x464);
                c.V1 = p.ReadU16((c.A1)+0x2);
                if (c.V1 == c.A3)
                {
                    c.V0 = (((int)c.A0<(int)c.V1)?1u:0u);
                }
                else
                {
                    c.V0 = (((int)c.A0<(int)c.V1)?1u:0u);
                    if (c.V0 == 0) break;
                    if (c.V1 == c.A2) break;
                }
                c.V0 = c.A1-0xA;
                c.At = 0x801B0000;
                p.WriteU32((c.At)+0x464, c.V0);
            }
        }

        /// <summary>
        /// Follows the same flow as CreateEntitiesToTheRight_rtop on the vertical axis: flag byte
        /// 0x801B046C, re-find offset from the halfword at 0x8009790C, cursor 0x801B0464 compared
        /// on the +2 halfword, and CreateEntityWhenInHorizontalRange_rtop as the per-entry check.
        /// Unlike CreateEntitiesBelow_rtop, it does not clamp the edge.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesAbove_rtop(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU8((c.V0)+0x46C);
            c.SP = c.SP-0x20;
            p.WriteU32((c.SP+0x10), c.S0);
            c.S0 = c.A0;
            p.WriteU32((c.SP+0x18), c.RA);
            if (c.V0 == 0)
            {
                p.WriteU32((c.SP+0x14), c.S1);
            }
            else
            {
                p.WriteU32((c.SP+0x14), c.S1);
                c.A0 = 0x80090000;
                c.A0 = p.ReadU16((c.A0)+0x790C);
                c.A0 = c.S0-c.A0;
                c.A0 = c.A0<<16;
                c.A0 = (uint)((int)c.A0>>16);
                c.RA = 0x801A476C;
                FindFirstEntityAbove_rtop(c, m);
                c.At = 0x801B0000;
                p.WriteU8((c.At)+0x46C, (byte)0);
            }
            c.V0 = c.S0<<16;
            c.S0 = (uint)((int)c.V0>>16);
            c.S1 = 0x80090000;
            c.S1 = c.S1+0x7428;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 0x801B0000;
                c.A1 = p.ReadU32((c.A1)+0x464);
                c.V1 = p.ReadU16((c.A1)+0x2);
                c.V0 = 0xFFFF;
                if (c.V1 == c.V0)
                {
                    c.V0 = (((int)c.S0<(int)c.V1)?1u:0u);
                    break;
                }
                c.V0 = (((int)c.S0<(int)c.V1)?1u:0u);
                if (c.V0 != 0) break;
                // The same selector byte and the same bit table at 0x80097428 are consulted as in
                // the horizontal passes.
                c.V0 = p.ReadU16((c.A1)+0x6);
                c.V0 = c.V0>>8;
                c.A0 = c.V0+0xFF;
                c.V1 = c.A0 & 0xFF;
                c.V0 = 0xFF;
                bool create;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1>>5;
                    create = true;
                }
                else
                {
                    c.V1 = c.V1>>5;
                    c.V1 = c.V1<<2;
                    c.V1 = c.V1+c.S1;
                    c.A0 = c.A0 & 0x1F;
                    c.V0 = 1;
                    c.V1 = p.ReadU32(c.V1);
                    c.V0 = c.V0<<(int)(c.A0&31);
                    c.V0 = c.V0 & c.V1;
                    create = c.V0 == 0;
                }
                if (create)
                {
                    c.A0 = c.A1;
                    c.RA = 0x801A47F4;
                    CreateEntityWhenInHorizontalRange_rtop(c, m);
                }
                c.V0 = 0x801B0000;
                c.V0 = p.ReadU32((c.V0)+0x464);
                c.V0 = c.V0+0xA;
                c.At = 0x801B0000;
                p.WriteU32((c.At)+0x464, c.V0);
            }
            c.RA = p.ReadU32((c.SP+0x18));
            c.S1 = p.ReadU32((c.SP+0x14));
            c.S0 = p.ReadU32((c.SP+0x10));
            c.SP = c.SP+0x20;
            return;
        }

        /// <summary>
        /// Vertical counterpart of CreateEntitiesToTheLeft_rtop. It clamps a negative edge to 0,
        /// re-finds the cursor at 0x801B0464 with FindFirstEntityBelow_rtop when the flag at
        /// 0x801B046C is clear and then sets it, and walks backward over entries whose +2 halfword
        /// is at or above the edge, stopping on 0xFFFE.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesBelow_rtop(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP-0x20;
            p.WriteU32((c.SP+0x10), c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0<<16;
            p.WriteU32((c.SP+0x18), c.RA);
            if ((int)c.A0 >= 0)
            {
                p.WriteU32((c.SP+0x14), c.S1);
            }
            else
            {
                p.WriteU32((c.SP+0x14), c.S1);
                c.S0 = 0;
            }
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU8((c.V0)+0x46C);
            if (c.V0 != 0)
            {
                c.V0 = c.S0<<16;
            }
            else
            {
                c.V0 = c.S0<<16;
                c.A0 = 0x80090000;
                c.A0 = p.ReadU16((c.A0)+0x790C);
                c.A0 = c.S0-c.A0;
                c.A0 = c.A0<<16;
                c.A0 = (uint)((int)c.A0>>16);
                c.RA = 0x801A487C;
                FindFirstEntityBelow_rtop(c, m);
                c.V0 = 1;
                c.At = 0x801B0000;
                p.WriteU8((c.At)+0x46C, (byte)c.V0);
                c.V0 = c.S0<<16;
            }
            c.S0 = (uint)((int)c.V0>>16);
            c.S1 = 0x80090000;
            c.S1 = c.S1+0x7428;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 0x801B0000;
                c.A1 = p.ReadU32((c.A1)+0x464);
                c.V1 = p.ReadU16((c.A1)+0x2);
                c.V0 = 65534u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (((int)c.V1<(int)c.S0)?1u:0u);
                    break;
                }
                c.V0 = (((int)c.V1<(int)c.S0)?1u:0u);
                if (c.V0 != 0) break;
                c.V0 = p.ReadU16((c.A1)+0x6);
                c.V0 = c.V0>>8;
                c.A0 = c.V0+0xFF;
                c.V1 = c.A0 & 0xFF;
                c.V0 = 0xFF;
                bool create;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1>>5;
                    create = true;
                }
                else
                {
                    c.V1 = c.V1>>5;
                    c.V1 = c.V1<<2;
                    c.V1 = c.V1+c.S1;
                    c.A0 = c.A0 & 0x1F;
                    c.V0 = 1;
                    c.V1 = p.ReadU32(c.V1);
                    c.V0 = c.V0<<(int)(c.A0&31);
                    c.V0 = c.V0 & c.V1;
                    create = c.V0 == 0;
                }
                if (create)
                {
                    c.A0 = c.A1;
                    c.RA = 0x801A4908;
                    CreateEntityWhenInHorizontalRange_rtop(c, m);
                }
                c.V0 = 0x801B0000;
                c.V0 = p.ReadU32((c.V0)+0x464);
                c.V0 = c.V0-0xA;
                c.At = 0x801B0000;
                p.WriteU32((c.At)+0x464, c.V0);
            }
            c.RA = p.ReadU32((c.SP+0x18));
            c.S1 = p.ReadU32((c.SP+0x14));
            c.S0 = p.ReadU32((c.SP+0x10));
            c.SP = c.SP+0x20;
            return;
        }

        /// <summary>
        /// Runs the room setup first and WidescreenPatch.PostInitRoomEntities afterwards, so the
        /// hook sees the cursors and flags the setup has written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_rtop(CpuContext c, IMemory m)
        {
            InitRoomEntities_rtop_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }

        /// <summary>
        /// Takes A0 = a room index and loads two list pointers from the word tables at 0x801802FC
        /// and 0x801803D0 (index times 4). It stores them as the horizontal and vertical cursors.
        /// Unless the horizontal list begins with 0xFFFE, a weighted random choice among variants
        /// replaces both cursors. It then clears both direction flags, creates the entries in the
        /// starting horizontal window and places the vertical cursor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_rtop_Impl(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP-0x20;
            c.A0 = c.A0<<2;
            p.WriteU32((c.SP+0x18), c.RA);
            p.WriteU32((c.SP+0x14), c.S1);
            p.WriteU32((c.SP+0x10), c.S0);
            c.At = 0x80180000;
            c.At = c.At+c.A0;
            c.A1 = p.ReadU32((c.At)+0x2fc);
            c.At = 0x80180000;
            c.At = c.At+c.A0;
            c.V0 = p.ReadU32((c.At)+0x3d0);
            c.S1 = 0x80070000;
            c.S1 = c.S1+0x3084;
            c.At = 0x801B0000;
            p.WriteU32((c.At)+0x460, c.A1);
            c.At = 0x801B0000;
            p.WriteU32((c.At)+0x464, c.V0);
            // A list that starts with 0xFFFE is used as it is: the cursor stays on that marker,
            // which FindFirstEntityToTheRight_rtop steps over.
            c.V1 = p.ReadU16(c.A1);
            c.V0 = 65534u;
            if (c.V1 == c.V0)
            {
                c.V0 = c.A1+0x2;
            }
            else
            {
                // Otherwise the list is a run of 6-byte records after a leading halfword. Each
                // record holds a weight at +0 and two halfwords at +2 and +4 that form a pointer.
                c.V0 = c.A1+0x2;
                c.At = 0x801B0000;
                p.WriteU32((c.At)+0x460, c.V0);
                c.RA = 0x801A49A4;
                Random_rtop(c, m);
                // Only the low byte of Random_rtop's result is used, so the roll is 0..255.
                c.A0 = c.V0 & 0xFF;
                c.A1 = 0;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = 0x801B0000;
                    c.V1 = p.ReadU32((c.V1)+0x460);
                    c.V0 = c.V1+0x2;
                    c.At = 0x801B0000;
                    p.WriteU32((c.At)+0x460, c.V0);
                    c.V0 = p.ReadU16(c.V1);
                    // Each record's weight is subtracted until the 16-bit remainder goes negative,
                    // and A1 counts the records passed. Example: a roll of 55 with weights 40 and
                    // 30 gives 15, then -15, stopping on the second record with A1 = 1.
                    c.V0 = c.A0-c.V0;
                    c.A0 = c.V0;
                    c.V0 = c.V0<<16;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V1+0x6;
                        break;
                    }
                    c.V0 = c.V1+0x6;
                    c.At = 0x801B0000;
                    p.WriteU32((c.At)+0x460, c.V0);
                    c.A1 = c.A1+0x1;
                }
                c.V0 = p.ReadU16((c.V1)+0x4);
                c.V1 = p.ReadU16((c.V1)+0x2);
                // The chosen record's +4 halfword is the high half and its +2 halfword the low
                // half of the new horizontal cursor.
                c.V0 = c.V0<<16;
                c.V0 = c.V0+c.V1;
                c.At = 0x801B0000;
                p.WriteU32((c.At)+0x460, c.V0);
                c.V0 = c.A1<<16;
                // The record count, sign-extended from 16 bits and multiplied by 4, indexes 4-byte
                // pointers that follow a 4-byte header in the vertical table. With A1 = 1, the
                // pointer at offset 8 is used. It is assembled from its +2 halfword (high) and its
                // +0 halfword (low).
                c.V0 = (uint)((int)c.V0>>14);
                c.V1 = 0x801B0000;
                c.V1 = p.ReadU32((c.V1)+0x464);
                c.V0 = c.V0+0x4;
                c.V0 = c.V0+c.V1;
                c.V1 = p.ReadU16((c.V0)+0x2);
                c.At = 0x801B0000;
                p.WriteU32((c.At)+0x464, c.V0);
                c.V0 = p.ReadU16((c.V0)+0x0);
                c.V1 = c.V1<<16;
                c.V1 = c.V1+c.V0;
                c.At = 0x801B0000;
                p.WriteU32((c.At)+0x464, c.V1);
            }
            // S1+0xA is 0x8007308E, the same halfword CreateEntityWhenInHorizontalRange_rtop reads
            // as X. The window runs from X-0x40, clamped to 0, to X+0x140. Example: X = 0x200
            // gives 0x1C0..0x340.
            c.A0 = p.ReadU16((c.S1)+0xa);
            c.V0 = c.A0-0x40;
            c.A1 = c.V0;
            c.V0 = c.V0<<16;
            if ((int)c.V0 >= 0)
            {
                c.S0 = c.A0+0x140;
            }
            else
            {
                c.S0 = c.A0+0x140;
                c.A1 = 0;
            }
            c.A0 = c.A1<<16;
            c.At = 0x801B0000;
            // Clearing both flags marks each cursor as last moved forward, so the rightward pass
            // that follows does not re-find its cursor.
            p.WriteU8((c.At)+0x468, (byte)0);
            c.At = 0x801B0000;
            p.WriteU8((c.At)+0x46C, (byte)0);
            c.A0 = (uint)((int)c.A0>>16);
            c.RA = 0x801A4A7C;
            FindFirstEntityToTheRight_rtop(c, m);
            c.A0 = c.S0<<16;
            c.A0 = (uint)((int)c.A0>>16);
            c.RA = 0x801A4A88;
            // The cursor already sits at the left edge, so this pass creates every eligible entry
            // from there up to X+0x140.
            CreateEntitiesToTheRight_rtop(c, m);
            // S1+0xE (0x80073092) gives the vertical base Y. The vertical cursor is only placed at
            // the first entry whose +2 halfword reaches Y+0x120; nothing is created from it here.
            c.A0 = p.ReadU16((c.S1)+0xe);
            c.A0 = c.A0+0x120;
            c.A0 = c.A0<<16;
            c.A0 = (uint)((int)c.A0>>16);
            c.RA = 0x801A4AA0;
            FindFirstEntityAbove_rtop(c, m);
            c.RA = p.ReadU32((c.SP+0x18));
            c.S1 = p.ReadU32((c.SP+0x14));
            c.S0 = p.ReadU32((c.SP+0x10));
            c.SP = c.SP+0x20;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_rtop(CpuContext c, IMemory m)
        {
            // When PreHook.Run returns false, UpdateRoomPosition_rtop_Impl does not run for this
            // call.
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
            UpdateRoomPosition_rtop_Impl(c, m);
        }

        /// <summary>
        /// Handles the signed words at 0x80097908 and 0x8009790C, one axis each, horizontal first.
        /// A positive value runs the Right or Above pass, a negative value the Left or Below pass,
        /// and zero skips that axis.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_rtop_Impl(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V0 = 0x80090000;
            c.V0 = p.ReadU32((c.V0)+0x7908);
            c.SP = c.SP-0x18;
            p.WriteU32((c.SP+0x10), c.S0);
            c.S0 = 0x80070000;
            c.S0 = c.S0+0x3084;
            if (c.V0 == 0)
            {
                p.WriteU32((c.SP+0x14), c.RA);
            }
            else
            {
                p.WriteU32((c.SP+0x14), c.RA);
                c.A0 = 0x80070000;
                c.A0 = p.ReadU16((c.A0)+12430);
                // The edges match InitRoomEntities_rtop_Impl: X+0x140 on the right and X-0x40 on
                // the left, with X reread from 0x8007308E. The leftward pass clamps a negative
                // edge itself.
                if ((int)c.V0 > 0)
                {
                    c.A0 = c.A0+0x140;
                    c.A0 = c.A0<<16;
                    c.A0 = (uint)((int)c.A0>>16);
                    c.RA = 0x801A4AF8;
                    CreateEntitiesToTheRight_rtop(c, m);
                }
                else
                {
                    c.A0 = c.A0-0x40;
                    c.A0 = c.A0<<16;
                    c.A0 = (uint)((int)c.A0>>16);
                    c.RA = 0x801A4B10;
                    CreateEntitiesToTheLeft_rtop(c, m);
                }
            }
            c.V0 = 0x80090000;
            c.V0 = p.ReadU32((c.V0)+0x790C);
            if (c.V0 != 0)
            {
                // The vertical edges are Y+0x120 above and Y-0x40 below, with Y the halfword at
                // 0x80073092. The signed test treats the full 32-bit word, not only its low
                // halfword.
                c.A0 = p.ReadU16((c.S0)+0xe);
                if ((int)c.V0 > 0)
                {
                    c.A0 = c.A0+0x120;
                    c.A0 = c.A0<<16;
                    c.A0 = (uint)((int)c.A0>>16);
                    c.RA = 0x801A4B40;
                    CreateEntitiesAbove_rtop(c, m);
                }
                else
                {
                    c.A0 = c.A0-0x40;
                    c.A0 = c.A0<<16;
                    c.A0 = (uint)((int)c.A0>>16);
                    c.RA = 0x801A4B58;
                    CreateEntitiesBelow_rtop(c, m);
                }
            }
            c.RA = p.ReadU32((c.SP+0x14));
            c.S0 = p.ReadU32((c.SP+0x10));
            c.SP = c.SP+0x18;
            return;
        }
    }
}
