/*
 * Brings layout entries into play as the view moves. Two cursors walk 10-byte entries: the one at
 * 0x801C00A0 goes through a horizontal list keyed by the halfword at offset 0, and the one at
 * 0x801C00A4 goes through a vertical list keyed by the halfword at offset 2.
 * InitRoomEntities_st0_Impl picks both lists for a room index, sometimes by weighted random
 * choice, and seeks the horizontal cursor to the left edge of a window around the halfword at
 * 0x8007308E. It then creates entries up to the right edge and positions the vertical cursor.
 * Later, UpdateRoomPosition_st0_Impl uses the signs of the words at 0x80097908 and 0x8009790C to
 * run forward or backward scans, which hand each passed entry to a range test on the other axis.
 * The byte flags at 0x801C00A8 and 0x801C00AC record a backward scan, so a change of direction
 * re-seeks the cursor first.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_st0
    {
        /// <summary>
        /// Takes a layout entry pointer in A0 and creates its entity only if the entry's signed X
        /// lies inside [ref-0x40 clamped to 0, ref+0x140], where ref is the halfword at 0x8007308E.
        /// The top three bits of the halfword at offset 4 then decide: 0 creates only when the
        /// target slot's halfword at 0x26 is zero, 0xA000 creates without that check, and any other
        /// value creates nothing. The 0x18-byte frame only holds RA across the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_st0_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x18;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16(c.V1 + 0x308Eu);
            // The entry pointer moves to A1 because A0 is reused for the left edge and later for
            // the slot pointer handed to CreateEntityFromLayout_st0.
            c.A1 = c.A0;
            mem.WriteU32(c.SP + 0x10u, c.RA);
            // The left edge is ref-0x40, and its sign is tested in bit 15 after the shift; for
            // example, ref 0x20 gives 0xFFE0, which is negative, so the left edge becomes 0.
            c.V0 = c.V1 - 0x40u;
            c.A0 = c.V0;
            c.V0 <<= 16;
            // Both branches set the right edge to ref+0x140; only the negative branch also clamps
            // the left edge.
            if ((int)c.V0 >= 0x0)
            {
                c.A2 = c.V1 + 0x140u;
            }
            else
            {
                c.A2 = c.V1 + 0x140u;
                c.A0 = 0x0u;
            }
            // The entry X is sign-extended here, unlike the cursor scans, which compare it
            // zero-extended.
            c.V1 = (uint)(short)mem.ReadU16(c.A1);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // An X below the left edge drops through to the return with nothing created.
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0x0u)
            {
                c.V0 = c.A2 << 16;
            }
            else
            {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // An X above the right edge also ends here, so both edges are inclusive.
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0x0u)
                {
                    c.V0 = mem.ReadU16(c.A1 + 0x4u);
                    // Only the top three bits of the halfword at offset 4 take part in this
                    // choice.
                    c.V1 = c.V0 & 0xE000u;
                    c.V0 = 0x8000u;
                    // A value of 0x8000 creates nothing.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    }
                    else
                    {
                        // Values above 0x8000 (0xA000, 0xC000, 0xE000) take the else branch, where
                        // only 0xA000 goes on; among 0x0000 to 0x6000, only 0 goes on.
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0x0u)
                        {
                            if (c.V1 != 0x0u) goto L_800BCDDC;
                        }
                        else
                        {
                            c.V0 = 0xA000u;
                            if (c.V1 != c.V0) goto L_800BCDDC;
                            goto L_800BCE34;
                        }
                        // The slot pointer is 0x800762D8 + index*0xBC, with the index taken from
                        // the byte at entry offset 6. The shift-and-add chain builds 3x, 48x, 47x
                        // and then 188x, so index 2 gives 0x800762D8 + 0x178 = 0x80076450.
                        c.V1 = mem.ReadU8(c.A1 + 0x6u);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80070000u;
                        c.V1 = c.V1 + 0x62D8u;
                        c.A0 = c.V0 + c.V1;
                        // In the 0 case, the entity is created only while the slot's halfword at
                        // 0x26 is zero.
                        c.V0 = mem.ReadU16(c.A0 + 0x26u);
                        if (c.V0 != 0x0u) goto L_800BCDDC;
                        goto L_800BCE38;
                        // The 0xA000 case uses the same slot arithmetic with no check of the
                        // slot's contents.
                        L_800BCE34:
                        c.V0 = mem.ReadU8(c.A1 + 0x6u);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 0x80070000u;
                        c.V0 = c.V0 + 0x62D8u;
                        c.A0 = c.A0 + c.V0;
                        L_800BCE38:
                        c.RA = 0x801B33C4u;
                        CreateEntityFromLayout_st0(c, m);
                    }
                }
            }
            // Every skip path and the call path meet here to restore RA and the stack.
            L_800BCDDC:
            c.RA = mem.ReadU32(c.SP + 0x10u);
            c.SP += 0x18;
            return;
        }

        /// <summary>
        /// Moves the horizontal cursor at 0x801C00A0 forward in 10-byte steps until the entry's X
        /// is at least the sign-extended threshold in A0. X is compared zero-extended, so 0xFFFE
        /// entries are skipped by an explicit test. The 0xFFFF terminator reads as 65535, which is
        /// never below a 16-bit threshold, so the walk stops there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheRight_st0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A1 = 0xFFFEu;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 0x801C0000u;
                c.V1 = mem.ReadU32(c.V1 + 0xA0u);
                c.V0 = mem.ReadU16(c.V1);
                // A 0xFFFE marker is stepped over whatever the threshold is.
                if (c.V0 == c.A1)
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                    // The loop stops at the first X >= threshold; with threshold 0x100 it passes X
                    // 0x80 and 0xF0 and stops on 0x120.
                    if (c.V0 == 0x0u) break;
                }
                // The cursor is advanced in memory, so callers read the new position back from
                // 0x801C00A0.
                c.V0 = c.V1 + 0xAu;
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0xA0u, c.V0);
            }
            return;
        }

        /// <summary>
        /// Steps the cursor at 0x801C00A0 back by 10 bytes while the entry's X is above the
        /// threshold, passing over 0xFFFF entries. It stops on the first X &lt;= threshold or on a
        /// 0xFFFE entry, which bounds the list from below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheLeft_st0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A3 = 0xFFFFu;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 0xFFFEu;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x801C0000u;
                c.A1 = mem.ReadU32(c.A1 + 0xA0u);
                c.V1 = mem.ReadU16(c.A1);
                if (c.V1 == c.A3)
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                    // Zero-extended, 0xFFFE (65534) compares greater than any 16-bit threshold, so
                    // it needs its own test to stop the backward walk.
                    if (c.V0 == 0x0u || c.V1 == c.A2) break;
                }
                c.V0 = c.A1 - 0xAu;
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0xA0u, c.V0);
            }
            return;
        }

        /// <summary>
        /// Walks the horizontal cursor forward and offers each entry whose X is &lt;= the signed
        /// edge in A0 to CreateEntityWhenInVerticalRange_st0. It leaves the cursor on the first
        /// entry beyond the edge or on 0xFFFF. S0 and S1 are saved in the frame and restored, so
        /// callers may keep values in them across the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheRight_st0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x801C0000u;
            c.V0 = mem.ReadU8(c.V0 + 0xA8u);
            c.SP -= 0x20;
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x18u, c.RA);
            // A nonzero flag at 0x801C00A8 means a leftward scan placed the cursor last. In that
            // case the cursor is re-seeked forward before walking, and the flag is then cleared.
            if (c.V0 == 0x0u)
            {
                mem.WriteU32(c.SP + 0x14u, c.S1);
            }
            else
            {
                mem.WriteU32(c.SP + 0x14u, c.S1);
                c.A0 = 0x80090000u;
                c.A0 = mem.ReadU16(c.A0 + 0x7908u);
                // The seek threshold is the edge minus the halfword at 0x80097908, truncated to
                // signed 16 bits; for example, edge 0x200 and 0x0010 give 0x1F0.
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801B34B4u;
                FindFirstEntityToTheRight_st0(c, m);
                c.At = 0x801C0000u;
                mem.WriteU8(c.At + 0xA8u, 0x0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000u;
            // S1 holds the base of the bitset at 0x80097428 that is tested for each entry.
            c.S1 = c.S1 + 0x7428u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x801C0000u;
                c.A1 = mem.ReadU32(c.A1 + 0xA0u);
                c.V1 = mem.ReadU16(c.A1);
                c.V0 = 0xFFFFu;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                // Entries past the edge are left for a later call, and the cursor stays on them.
                if (c.V0 != 0x0u) break;
                // The byte at entry offset 7 (the high byte of the halfword at 6) is a 1-based bit
                // number; 0 means there is no bit, so the entry is offered directly.
                c.V0 = mem.ReadU16(c.A1 + 0x6u);
                c.V0 = c.V0 >> 8;
                // Adding 0xFF and masking to 8 bits subtracts 1 modulo 256, so 0 maps to 0xFF and
                // bypasses the bit test.
                c.A0 = c.V0 + 0xFFu;
                c.V1 = c.A0 & 0xFFu;
                c.V0 = 0xFFu;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    // The word index is (n-1)>>5 and the bit is (n-1)&31; byte 0x25 gives 36,
                    // which is bit 4 of the word at 0x8009742C. A set bit skips the entry.
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 0x1Fu;
                    c.V0 = 0x1u;
                    c.V1 = mem.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0x0u) goto L_800BD8C0;
                }
                c.A0 = c.A1;
                c.RA = 0x801B353Cu;
                CreateEntityWhenInVerticalRange_st0(c, m);
                L_800BD8C0:
                c.V0 = 0x801C0000u;
                c.V0 = mem.ReadU32(c.V0 + 0xA0u);
                c.V0 = c.V0 + 0xAu;
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0xA0u, c.V0);
            }
            // Restores S0, S1 and RA so the caller's values survive.
            c.RA = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP += 0x20;
            return;
        }

        /// <summary>
        /// Backward counterpart of the rightward scan. A negative edge is clamped to 0, and
        /// FindFirstEntityToTheLeft_st0 re-seeks the cursor only when the flag at 0x801C00A8 is
        /// clear, after which the flag is set. The cursor then moves back while X &gt;= edge,
        /// offering unmasked entries to CreateEntityWhenInVerticalRange_st0, and stops on 0xFFFE or
        /// on the first X below the edge.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheLeft_st0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x20;
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            mem.WriteU32(c.SP + 0x18u, c.RA);
            // The edge's sign is tested in bit 15, so 0xFFC0 becomes 0.
            if ((int)c.A0 >= 0x0)
            {
                mem.WriteU32(c.SP + 0x14u, c.S1);
            }
            else
            {
                mem.WriteU32(c.SP + 0x14u, c.S1);
                c.S0 = 0x0u;
            }
            c.V0 = 0x801C0000u;
            c.V0 = mem.ReadU8(c.V0 + 0xA8u);
            // A clear flag means the cursor last moved forward, so it is re-seeked backward from
            // the edge minus the halfword at 0x80097908. Setting the flag lets repeated leftward
            // calls skip this seek.
            if (c.V0 != 0x0u)
            {
                c.V0 = c.S0 << 16;
            }
            else
            {
                c.V0 = c.S0 << 16;
                c.A0 = 0x80090000u;
                c.A0 = mem.ReadU16(c.A0 + 0x7908u);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801B35C4u;
                FindFirstEntityToTheLeft_st0(c, m);
                c.V0 = 0x1u;
                c.At = 0x801C0000u;
                mem.WriteU8(c.At + 0xA8u, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000u;
            c.S1 = c.S1 + 0x7428u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x801C0000u;
                c.A1 = mem.ReadU32(c.A1 + 0xA0u);
                c.V1 = mem.ReadU16(c.A1);
                c.V0 = 0xFFFEu;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                // The walk stops at the first X below the edge and leaves the cursor there.
                if (c.V0 != 0x0u) break;
                c.V0 = mem.ReadU16(c.A1 + 0x6u);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 0xFFu;
                c.V1 = c.A0 & 0xFFu;
                c.V0 = 0xFFu;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 0x1Fu;
                    c.V0 = 0x1u;
                    c.V1 = mem.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0x0u) goto L_800BDABC;
                }
                c.A0 = c.A1;
                c.RA = 0x801B3650u;
                CreateEntityWhenInVerticalRange_st0(c, m);
                L_800BDABC:
                c.V0 = 0x801C0000u;
                c.V0 = mem.ReadU32(c.V0 + 0xA0u);
                // The cursor steps back by one 10-byte entry.
                c.V0 = c.V0 - 0xAu;
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0xA0u, c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP += 0x20;
            return;
        }

        /// <summary>
        /// Performs the forward seek on the vertical cursor at 0x801C00A4, keyed by the halfword at
        /// entry offset 2. It skips 0xFFFE entries and stops at the first key &gt;= threshold or at
        /// 0xFFFF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityAbove_st0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A1 = 0xFFFEu;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 0x801C0000u;
                c.V1 = mem.ReadU32(c.V1 + 0xA4u);
                c.V0 = mem.ReadU16(c.V1 + 0x2u);
                if (c.V0 == c.A1)
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                    if (c.V0 == 0x0u) break;
                }
                c.V0 = c.V1 + 0xAu;
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0xA4u, c.V0);
            }
            return;
        }

        /// <summary>
        /// Performs the backward seek on the vertical cursor by the offset-2 key, stepping over
        /// 0xFFFF and every key above the threshold. It stops on a key &lt;= threshold or on
        /// 0xFFFE.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityBelow_st0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A3 = 0xFFFFu;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 0xFFFEu;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x801C0000u;
                c.A1 = mem.ReadU32(c.A1 + 0xA4u);
                c.V1 = mem.ReadU16(c.A1 + 0x2u);
                if (c.V1 == c.A3)
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0x0u || c.V1 == c.A2) break;
                }
                c.V0 = c.A1 - 0xAu;
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0xA4u, c.V0);
            }
            return;
        }

        /// <summary>
        /// Walks the vertical list forward to the edge in A0, using the flag at 0x801C00AC and the
        /// halfword at 0x8009790C for the re-seek. It passes entries to
        /// CreateEntityWhenInHorizontalRange_st0, so each one must also fall inside the horizontal
        /// window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesAbove_st0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x801C0000u;
            c.V0 = mem.ReadU8(c.V0 + 0xACu);
            c.SP -= 0x20;
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x18u, c.RA);
            // The flag set by CreateEntitiesBelow_st0 forces a forward re-seek and is cleared
            // afterwards.
            if (c.V0 == 0x0u)
            {
                mem.WriteU32(c.SP + 0x14u, c.S1);
            }
            else
            {
                mem.WriteU32(c.SP + 0x14u, c.S1);
                c.A0 = 0x80090000u;
                c.A0 = mem.ReadU16(c.A0 + 0x790Cu);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801B3768u;
                FindFirstEntityAbove_st0(c, m);
                c.At = 0x801C0000u;
                mem.WriteU8(c.At + 0xACu, 0x0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000u;
            c.S1 = c.S1 + 0x7428u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x801C0000u;
                c.A1 = mem.ReadU32(c.A1 + 0xA4u);
                c.V1 = mem.ReadU16(c.A1 + 0x2u);
                c.V0 = 0xFFFFu;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0x0u) break;
                // The vertical and horizontal scans test the same bitset at 0x80097428.
                c.V0 = mem.ReadU16(c.A1 + 0x6u);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 0xFFu;
                c.V1 = c.A0 & 0xFFu;
                c.V0 = 0xFFu;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 0x1Fu;
                    c.V0 = 0x1u;
                    c.V1 = mem.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0x0u) goto L_800BE58C;
                }
                c.A0 = c.A1;
                c.RA = 0x801B37F0u;
                CreateEntityWhenInHorizontalRange_st0(c, m);
                L_800BE58C:
                c.V0 = 0x801C0000u;
                c.V0 = mem.ReadU32(c.V0 + 0xA4u);
                c.V0 = c.V0 + 0xAu;
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0xA4u, c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP += 0x20;
            return;
        }

        /// <summary>
        /// Walks the vertical list backward. A negative edge is clamped to 0, and a clear flag at
        /// 0x801C00AC triggers FindFirstEntityBelow_st0 and then sets the flag. Entries with key
        /// &gt;= edge go to CreateEntityWhenInHorizontalRange_st0 until a 0xFFFE entry or a key
        /// below the edge.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesBelow_st0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x20;
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            mem.WriteU32(c.SP + 0x18u, c.RA);
            if ((int)c.A0 >= 0x0)
            {
                mem.WriteU32(c.SP + 0x14u, c.S1);
            }
            else
            {
                mem.WriteU32(c.SP + 0x14u, c.S1);
                c.S0 = 0x0u;
            }
            c.V0 = 0x801C0000u;
            c.V0 = mem.ReadU8(c.V0 + 0xACu);
            if (c.V0 != 0x0u)
            {
                c.V0 = c.S0 << 16;
            }
            else
            {
                c.V0 = c.S0 << 16;
                c.A0 = 0x80090000u;
                c.A0 = mem.ReadU16(c.A0 + 0x790Cu);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801B3878u;
                FindFirstEntityBelow_st0(c, m);
                c.V0 = 0x1u;
                c.At = 0x801C0000u;
                mem.WriteU8(c.At + 0xACu, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000u;
            c.S1 = c.S1 + 0x7428u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x801C0000u;
                c.A1 = mem.ReadU32(c.A1 + 0xA4u);
                c.V1 = mem.ReadU16(c.A1 + 0x2u);
                c.V0 = 0xFFFEu;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                if (c.V0 != 0x0u) break;
                c.V0 = mem.ReadU16(c.A1 + 0x6u);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 0xFFu;
                c.V1 = c.A0 & 0xFFu;
                c.V0 = 0xFFu;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 0x1Fu;
                    c.V0 = 0x1u;
                    c.V1 = mem.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0x0u) goto L_800BE8C0;
                }
                c.A0 = c.A1;
                c.RA = 0x801B3904u;
                CreateEntityWhenInHorizontalRange_st0(c, m);
                L_800BE8C0:
                c.V0 = 0x801C0000u;
                c.V0 = mem.ReadU32(c.V0 + 0xA4u);
                c.V0 = c.V0 - 0xAu;
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0xA4u, c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP += 0x20;
            return;
        }

        /// <summary>
        /// WidescreenPatch.PostInitRoomEntities runs after the setup on the same context, so it
        /// sees the cursors and flags just written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_st0(CpuContext c, IMemory m)
        {
            InitRoomEntities_st0_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }

        /// <summary>
        /// Sets up both cursors for the room index in A0, then creates the horizontal entries that
        /// start inside the window around the halfword at 0x8007308E.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_st0_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x20;
            // The room index is scaled to a 4-byte offset, so the horizontal list comes from
            // 0x80180314 + 4*index and the vertical list from 0x801803E8 + 4*index.
            c.A0 = c.A0 << 2;
            mem.WriteU32(c.SP + 0x18u, c.RA);
            mem.WriteU32(c.SP + 0x14u, c.S1);
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.A1 = mem.ReadU32(c.At + 0x314u);
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.V0 = mem.ReadU32(c.At + 0x3E8u);
            c.S1 = 0x80070000u;
            c.S1 = c.S1 + 0x3084u;
            c.At = 0x801C0000u;
            mem.WriteU32(c.At + 0xA0u, c.A1);
            c.At = 0x801C0000u;
            mem.WriteU32(c.At + 0xA4u, c.V0);
            // A first halfword of 0xFFFE keeps both list pointers as they are; any other value
            // starts a table of weighted alternatives.
            c.V1 = mem.ReadU16(c.A1);
            c.V0 = 0xFFFEu;
            if (c.V1 == c.V0)
            {
                c.V0 = c.A1 + 0x2u;
            }
            else
            {
                c.V0 = c.A1 + 0x2u;
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0xA0u, c.V0);
                c.RA = 0x801B39A0u;
                // The low byte of the Random_st0 result is the roll, from 0 to 255.
                Random_st0(c, m);
                c.A0 = c.V0 & 0xFFu;
                c.A1 = 0x0u;
                // Each 6-byte record holds a weight halfword and a pointer split into halfwords.
                // Weights are subtracted until the roll goes negative in bit 15, while A1 counts
                // the records passed. With roll 0x50 and weights 0x40, 0x40, the first step leaves
                // 0x10 and the second goes negative, so record 1 is chosen.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = 0x801C0000u;
                    c.V1 = mem.ReadU32(c.V1 + 0xA0u);
                    c.V0 = c.V1 + 0x2u;
                    c.At = 0x801C0000u;
                    mem.WriteU32(c.At + 0xA0u, c.V0);
                    c.V0 = mem.ReadU16(c.V1);
                    c.V0 = c.A0 - c.V0;
                    c.A0 = c.V0;
                    c.V0 <<= 16;
                    if ((int)c.V0 < 0x0)
                    {
                        c.V0 = c.V1 + 0x6u;
                        break;
                    }
                    c.V0 = c.V1 + 0x6u;
                    c.At = 0x801C0000u;
                    mem.WriteU32(c.At + 0xA0u, c.V0);
                    c.A1 = c.A1 + 0x1u;
                }
                // The horizontal cursor is rebuilt as (halfword at +4 << 16) + halfword at +2 of
                // the chosen record.
                c.V0 = mem.ReadU16(c.V1 + 0x4u);
                c.V1 = mem.ReadU16(c.V1 + 0x2u);
                c.V0 = c.V0 << 16;
                c.V0 = c.V0 + c.V1;
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0xA0u, c.V0);
                // The vertical pointer is read from the table at +4 + 4*count, rebuilt from two
                // halfwords with the low one first; count 1 reads from table + 8.
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 14);
                c.V1 = 0x801C0000u;
                c.V1 = mem.ReadU32(c.V1 + 0xA4u);
                c.V0 = c.V0 + 0x4u;
                c.V0 = c.V0 + c.V1;
                c.V1 = mem.ReadU16(c.V0 + 0x2u);
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0xA4u, c.V0);
                c.V0 = mem.ReadU16(c.V0);
                c.V1 = c.V1 << 16;
                c.V1 = c.V1 + c.V0;
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0xA4u, c.V1);
            }
            // S1 is 0x80073084, so S1+0xA is the reference halfword at 0x8007308E and S1+0xE is
            // the vertical reference at 0x80073092.
            c.A0 = mem.ReadU16(c.S1 + 0xAu);
            c.V0 = c.A0 - 0x40u;
            c.A1 = c.V0;
            c.V0 <<= 16;
            // The window matches the horizontal range test: left is ref-0x40 clamped to 0 and
            // right (in S0) is ref+0x140.
            if ((int)c.V0 >= 0x0)
            {
                c.S0 = c.A0 + 0x140u;
            }
            else
            {
                c.S0 = c.A0 + 0x140u;
                c.A1 = 0x0u;
            }
            c.A0 = c.A1 << 16;
            c.At = 0x801C0000u;
            // Clearing both flags means the scans below skip the re-seek, while the first later
            // leftward or downward scan performs it.
            mem.WriteU8(c.At + 0xA8u, 0x0);
            c.At = 0x801C0000u;
            mem.WriteU8(c.At + 0xACu, 0x0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801B3A78u;
            // Seeks to the first entry at or past the left edge, then creates entries up to the
            // right edge; S0 and S1 survive because both callees leave them intact.
            FindFirstEntityToTheRight_st0(c, m);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801B3A84u;
            CreateEntitiesToTheRight_st0(c, m);
            c.A0 = mem.ReadU16(c.S1 + 0xEu);
            c.A0 = c.A0 + 0x120u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801B3A9Cu;
            // The vertical cursor is only positioned, at the first key >= the vertical reference +
            // 0x120; no vertical entities are created here.
            FindFirstEntityAbove_st0(c, m);
            c.RA = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP += 0x20;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_st0(CpuContext c, IMemory m)
        {
            // When PreHook.Run returns false for WidescreenPatch.UpdateRoomPositionWide, the
            // update below is skipped.
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
            UpdateRoomPosition_st0_Impl(c, m);
        }

        /// <summary>
        /// Treats the signed words at 0x80097908 and 0x8009790C as horizontal and vertical
        /// directions. Zero does nothing on that axis, a positive value scans forward to ref+0x140
        /// (or the vertical ref+0x120), and a negative value scans backward to ref-0x40. The
        /// horizontal axis is handled before the vertical one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_st0_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU32(c.V0 + 0x7908u);
            c.SP -= 0x18;
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = 0x80070000u;
            c.S0 = c.S0 + 0x3084u;
            if (c.V0 == 0x0u)
            {
                mem.WriteU32(c.SP + 0x14u, c.RA);
            }
            else
            {
                mem.WriteU32(c.SP + 0x14u, c.RA);
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU16(c.A0 + 0x308Eu);
                // Zero was already excluded, so this branch is reached only for negative values;
                // CreateEntitiesToTheLeft_st0 clamps a negative edge to 0.
                if ((int)c.V0 <= 0x0)
                {
                    c.A0 = c.A0 - 0x40u;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801B3B0Cu;
                    CreateEntitiesToTheLeft_st0(c, m);
                }
                else
                {
                    c.A0 = c.A0 + 0x140u;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801B3AF4u;
                    CreateEntitiesToTheRight_st0(c, m);
                }
            }
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU32(c.V0 + 0x790Cu);
            if (c.V0 != 0x0u)
            {
                // S0 is 0x80073084, so this reads the vertical reference at 0x80073092.
                c.A0 = mem.ReadU16(c.S0 + 0xEu);
                if ((int)c.V0 <= 0x0)
                {
                    c.A0 = c.A0 - 0x40u;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801B3B54u;
                    CreateEntitiesBelow_st0(c, m);
                }
                else
                {
                    c.A0 = c.A0 + 0x120u;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801B3B3Cu;
                    CreateEntitiesAbove_st0(c, m);
                }
            }
            // Restores RA and S0 before returning.
            c.RA = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP += 0x18;
            return;
        }
    }
}
