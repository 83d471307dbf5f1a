/*
 * Brings entities from a room's layout lists into play as the view moves. Two cursors, at
 * 0x801D0000-0x270C and 0x801D0000-0x2708, walk 10-byte entries by their x halfword (+0) or y
 * halfword (+2), with 0xFFFE at the front and 0xFFFF at the end of each list. The scans stop at
 * the first entry past a bound, so they rely on entries being ordered by that coordinate.
 * BO0_InitRoomEntities_Impl picks the lists, seeks both cursors and creates the entries inside the
 * horizontal window. For each nonzero delta at 0x80097908 or 0x8009790C,
 * BO0_UpdateRoomPosition_Impl then calls the Create routine for that direction, which first
 * re-seeks with a Find routine when its direction flag shows the cursor was last used the other
 * way. All methods work on emulated MIPS registers in CpuContext and save callee-saved registers
 * and RA on the emulated stack.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo0 // Create Entities
    {
        /// <summary>
        /// Takes a layout entry pointer in A0 and creates its entity only if the signed x at +0
        /// lies in [pos-64, pos+320], where pos is the halfword at 0x8007308E and a negative left
        /// edge is clamped to 0. For example, pos 30 gives -34, which is clamped, so the window is
        /// 0..350. The top three bits of the halfword at +4 then decide: 0 creates only if the
        /// chosen slot's halfword at +38 is zero, 0xA000 always creates, and any other value
        /// creates nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void BO0_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;

            // Reserves a 24-byte emulated stack frame. RA is saved at SP+16 because the call to
            // BO0_CreateEntityFromLayout overwrites it, and it is restored at the skip label on
            // every path.
            c.SP = c.SP - 24;
            c.V1 = 0x8007_0000;
            c.V1 = memory.ReadU16(c.V1 + 0x308E);
            c.A1 = c.A0;

            memory.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            // Shifting left by 16 moves bit 15 into the sign bit, so this tests whether the 16-bit
            // left edge is negative and clamps it to 0 instead of letting it wrap.
            c.V0 = c.V0 << 16;
            if ((int)c.V0 < 0)
            {
                c.A2 = c.V1 + 320;
                c.A0 = 0;
            }
            else
            {
                c.A2 = c.V1 + 320;
                // stays same
            }
            // The entry x is sign-extended, and so is the left edge in the next lines, so both
            // compare as signed 16-bit values.
            c.V1 = (uint)((short)memory.ReadU16(c.A1));
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // An x below the left edge skips creation; the following test skips an x beyond the
            // right edge.
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.A2 << 16;
                goto skip;
            }

            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                // Only the top three bits of the halfword at +4 matter. 0x8000, and every mask
                // other than 0 and 0xA000, reaches skip without creating anything.
                c.V0 = memory.ReadU16(c.A1 + 4);
                c.V1 = c.V0 & 0xE000;
                c.V0 = 0x8000;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    goto skip;
                }

                // Masks above 0x8000 go to the 0xA000 check, while masks below it must be exactly
                // 0 to create.
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    if (c.V1 != 0)
                        goto skip;

                }
                else
                {
                    c.V0 = 0xA000;
                    if (c.V1 != c.V0)
                        goto skip;

                    goto branch;

                }

                // For mask 0, the low byte at +6 selects a 188-byte slot based at 0x800762D8 (v*3,
                // times 16, minus v, times 4 gives 188v). For example, byte 2 gives 0x800762D8 +
                // 376 = 0x80076450.
                c.V1 = memory.ReadU8(c.A1 + 6);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x8007_0000;
                c.V1 = c.V1 + 0x62D8;
                c.A0 = c.V0 + c.V1;
                c.V0 = memory.ReadU16(c.A0 + 38);

                // A nonzero halfword at +38 of that slot suppresses creation for mask 0. The
                // 0xA000 path below builds the same slot address but never checks it.
                if (c.V0 != 0)
                    goto skip;

                goto exit;

            }
            goto skip;
            // Path for mask 0xA000: the same slot computation, then a fall-through into the call
            // without the +38 check.
            branch:;
            c.V0 = memory.ReadU8(c.A1 + 6);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 0x8007_0000;
            c.V0 = c.V0 + 0x62D8;
            c.A0 = c.A0 + c.V0;
            // BO0_CreateEntityFromLayout receives the slot address in A0 and the layout entry in
            // A1.
            exit:;
            c.RA = 0x801B_DFB0;
            BO0_CreateEntityFromLayout(c, m);
            skip:;
            c.RA = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Advances the horizontal cursor at 0x801D0000-0x270C in 10-byte steps, past the 0xFFFE
        /// front marker and every entry whose x is below the signed bound in A0, and leaves it on
        /// the first entry with x at least the bound. The halfword is zero-extended, so the 0xFFFF
        /// terminator (65535) is never below a 16-bit bound and always stops the scan.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void BO0_FindFirstEntityToTheRight(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.A1 = 0xFFFE;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 0x801D_0000;
                c.V1 = (uint)memory.ReadU32(c.V1 - 0x270C);
                c.V0 = memory.ReadU16(c.V1);
                if (c.V0 == c.A1)
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                    if (c.V0 == 0)
                        goto exit;
                }
                c.V0 = c.V1 + 10;
                c.At = 0x801D_0000;
                memory.WriteU32(c.At - 0x270C, c.V0);
            }
            exit:;
        }

        /// <summary>
        /// Walks the same horizontal cursor backwards 10 bytes at a time, stepping over the 0xFFFF
        /// terminator. It stops on the first entry whose x is at most the signed bound in A0, or on
        /// the 0xFFFE marker. Zero-extended, 0xFFFE exceeds every 16-bit bound, so the marker
        /// passes the first test and is caught by the second.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void BO0_FindFirstEntityToTheLeft(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.A3 = 0xFFFF;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 0xFFFE;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x801D_0000;
                c.A1 = (uint)memory.ReadU32(c.A1 - 0x270C);
                c.V1 = memory.ReadU16(c.A1);
                if (c.V1 == c.A3)
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0)
                        goto exit;
                    if (c.V1 == c.A2)
                        goto exit;
                }
                c.V0 = c.A1 - 10;
                c.At = 0x801D_0000;
                memory.WriteU32(c.At - 0x270C, c.V0);
            }
            exit:;
        }

        /// <summary>
        /// Creates horizontal entries from the cursor forward while their x is at most the signed
        /// bound in A0. The cursor is left on the first entry past that bound, or on the 0xFFFF
        /// end, ready for the next call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void BO0_CreateEntitiesToTheRight(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.V0 = 0x801D_0000;
            c.V0 = memory.ReadU8(c.V0 - 0x2704);
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 24, c.RA);
            // The flag byte at 0x801D0000-0x2704 is set to 1 by BO0_CreateEntitiesToTheLeft. When
            // it is set, the cursor is first re-seeked forward from the bound minus the signed
            // halfword at 0x80097908, and the flag is cleared so that later rightward calls skip
            // the re-seek.
            if (c.V0 == 0)
            {
                memory.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                memory.WriteU32(c.SP + 20, c.S1);
                c.A0 = 0x8009_0000;
                c.A0 = (uint)((short)memory.ReadU16(c.A0 + 0x7908));
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801BE0A0;
                BO0_FindFirstEntityToTheRight(c, m);

                c.At = 0x801D_0000;
                memory.WriteU8(c.At - 0x2704, 0);
            }
            // S0 and S1 are callee-saved, so the sign-extended bound and the bit-table base at
            // 0x80097428 survive the calls made inside the loop.
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x8009_0000;
            c.S1 = c.S1 + 0x7428;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x801D_0000;
                c.A1 = memory.ReadU32(c.A1 - 0x270C);
                c.V1 = memory.ReadU16(c.A1);
                c.V0 = 0xFFFF;

                // The loop ends at the 0xFFFF terminator or at the first entry whose x exceeds the
                // bound; that entry is not consumed.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0)
                    break;

                // The high byte of the halfword at +6 is a 1-based index into the bit table at
                // 0x80097428, and 0 means no bit is checked. Adding 255 and masking gives index
                // minus one: 0x25 (37) becomes 36, which is word 36>>5 = 1 at 0x8009742C, bit
                // 36&31 = 4. A set bit skips creation.
                c.V0 = memory.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 0xFF;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31;
                    c.V0 = 1;
                    c.V1 = memory.ReadU32(c.V1);
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0)
                        goto exit;

                }
                // The entry pointer goes in A0 to the routine at 0x801BDD90 through the
                // dispatcher. A1 is not preserved across that call, so the cursor is reloaded from
                // memory afterwards before stepping.
                c.A0 = c.A1;
                c.RA = 0x801BE128;
                Dispatcher.Call(c, m, 0x801BDD90);
                // Both the skipped path and the created path step the cursor forward by one
                // 10-byte entry.
                exit:;
                c.V0 = 0x801D_0000;
                c.V0 = memory.ReadU32(c.V0 - 0x270C);
                c.V0 = c.V0 + 10;
                c.At = 0x801D_0000;
                memory.WriteU32(c.At - 0x270C, c.V0);
            }
            // Restores RA, S1 and S0 from the frame built in the prologue and releases its 32
            // bytes.
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Backward counterpart of BO0_CreateEntitiesToTheRight. A bound in A0 that is negative as
        /// 16 bits is clamped to 0, entries are created while their x is at least the bound, and
        /// the cursor ends on the first entry below the bound or on the 0xFFFE marker.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void BO0_CreateEntitiesToTheLeft(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            memory.WriteU32(c.SP + 24, c.RA);
            if ((int)c.A0 < 0)
            {
                memory.WriteU32(c.SP + 20, c.S1);
                c.S0 = 0;
            }
            else
            {
                memory.WriteU32(c.SP + 20, c.S1);
                // stays same
            }
            c.V0 = 0x801D_0000;
            c.V0 = memory.ReadU8(c.V0 - 0x2704);
            // A flag still at 0 comes from a rightward pass or from BO0_InitRoomEntities_Impl. In
            // that case the cursor is re-seeked backwards from the bound minus the signed halfword
            // at 0x80097908, and the flag is set to 1, so only the first leftward call after a
            // change of direction re-seeks.
            if (c.V0 != 0)
            {
                c.V0 = c.S0 << 16;
            }
            else
            {
                c.V0 = c.S0 << 16;
                c.A0 = 0x8009_0000;
                c.A0 = (uint)((short)memory.ReadU16(c.A0 + 0x7908));
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801BE1B0;
                BO0_FindFirstEntityToTheLeft(c, m);
                c.V0 = 1;
                c.At = 0x801D_0000;
                memory.WriteU8(c.At - 0x2704, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x8009_0000;
            c.S1 = c.S1 + 0x7428;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x801D_0000;
                c.A1 = memory.ReadU32(c.A1 - 0x270C);
                c.V1 = memory.ReadU16(c.A1);
                c.V0 = 0xFFFE;
                // The 0xFFFE front marker ends the backward scan, and so does any entry whose x is
                // below the bound.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                if (c.V0 != 0)
                    break;
                // Same bit-table test as in BO0_CreateEntitiesToTheRight: the high byte of +6
                // minus one picks a word and a bit at 0x80097428, and a high byte of 0 disables
                // the test.
                c.V0 = memory.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 0xFF;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31;
                    c.V0 = 1;
                    c.V1 = memory.ReadU32(c.V1);
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0)
                        goto exit;

                }
                c.A0 = c.A1;
                c.RA = 0x801BE23C;
                Dispatcher.Call(c, m, 0x801BDD90);
                exit:;
                c.V0 = 0x801D_0000;
                c.V0 = memory.ReadU32(c.V0 - 0x270C);
                // Steps the cursor back one 10-byte entry whether or not the entry was created.
                c.V0 = c.V0 - 10;
                c.At = 0x801D_0000;
                memory.WriteU32(c.At - 0x270C, c.V0);
            }

            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Vertical counterpart of BO0_FindFirstEntityToTheRight. It advances the cursor at
        /// 0x801D0000-0x2708 past the 0xFFFE marker and every entry whose y halfword at +2 is below
        /// the signed bound in A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void BO0_FindFirstEntityAbove(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.A1 = 0xFFFE;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 0x801D_0000;
                c.V1 = memory.ReadU32(c.V1 - 0x2708);
                c.V0 = memory.ReadU16(c.V1 + 2);
                if (c.V0 == c.A1)
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                    if (c.V0 == 0)
                        break;
                }
                c.V0 = c.V1 + 10;
                c.At = 0x801D_0000;
                memory.WriteU32(c.At - 0x2708, c.V0);
            }
        }

        /// <summary>
        /// Vertical counterpart of BO0_FindFirstEntityToTheLeft. It walks the cursor at
        /// 0x801D0000-0x2708 backwards over the 0xFFFF terminator until the y at +2 is at most the
        /// bound, or until it reaches the 0xFFFE marker.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void BO0_FindFirstEntityBelow(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.A3 = 0xFFFF;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 0xFFFE;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x801D_0000;
                c.A1 = memory.ReadU32(c.A1 - 0x2708);
                c.V1 = memory.ReadU16(c.A1 + 2);
                if (c.V1 == c.A3)
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0)
                        break;
                    if (c.V1 == c.A2)
                        break;
                }
                c.V0 = c.A1 - 10;
                c.At = 0x801D_0000;
                memory.WriteU32(c.At - 0x2708, c.V0);
            }
        }

        /// <summary>
        /// Creates vertical-list entries forward while the y at +2 is at most the signed bound in
        /// A0. It uses the flag byte at 0x801D0000-0x2700 and the signed halfword at 0x8009790C the
        /// way BO0_CreateEntitiesToTheRight uses -0x2704 and 0x80097908, and passes each surviving
        /// entry to BO0_CreateEntityWhenInHorizontalRange.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void BO0_CreateEntitiesAbove(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.V0 = 0x801D_0000;
            c.V0 = memory.ReadU8(c.V0 - 0x2700);
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 24, c.RA);
            // A set vertical flag means BO0_CreateEntitiesBelow positioned the cursor last, so it
            // is re-seeked forward once and the flag is cleared.
            if (c.V0 == 0)
            {
                memory.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                memory.WriteU32(c.SP + 20, c.S1);
                c.A0 = 0x8009_0000;
                c.A0 = (uint)((short)memory.ReadU16(c.A0 + 0x790C));
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801BE354;
                BO0_FindFirstEntityAbove(c, m);

                c.At = 0x801D_0000;
                memory.WriteU8(c.At - 0x2700, 0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x8009_0000;
            c.S1 = c.S1 + 0x7428;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x801D_0000;
                c.A1 = memory.ReadU32(c.A1 - 0x2708);
                c.V1 = memory.ReadU16(c.A1 + 2);
                c.V0 = 0xFFFF;

                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0)
                    break;

                c.V0 = memory.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 0xFF;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31;
                    c.V0 = 1;
                    c.V1 = memory.ReadU32(c.V1);
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0)
                        goto exit;

                }
                c.A0 = c.A1;
                c.RA = 0x801BE3DC;
                // A0 carries the entry pointer, which BO0_CreateEntityWhenInHorizontalRange_Impl
                // copies to A1 and checks by x before creating.
                BO0_CreateEntityWhenInHorizontalRange(c, m);
                exit:;
                c.V0 = 0x801D_0000;
                c.V0 = memory.ReadU32(c.V0 - 0x2708);
                c.V0 = c.V0 + 10;
                c.At = 0x801D_0000;
                memory.WriteU32(c.At - 0x2708, c.V0);
            }
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Backward vertical counterpart of BO0_CreateEntitiesToTheLeft. It clamps a negative bound
        /// to 0, and on a change of direction re-seeks with BO0_FindFirstEntityBelow and sets the
        /// -0x2700 flag. It then walks back, creating entries whose y at +2 is at least the bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void BO0_CreateEntitiesBelow(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            memory.WriteU32(c.SP + 24, c.RA);
            if ((int)c.A0 < 0)
            {
                memory.WriteU32(c.SP + 20, c.S1);
                c.S0 = 0;
            }
            else
            {
                memory.WriteU32(c.SP + 20, c.S1);
                // stays same
            }
            c.V0 = 0x801D_0000;
            c.V0 = memory.ReadU8(c.V0 - 0x2700);
            if (c.V0 != 0)
            {
                c.V0 = c.S0 << 16;
            }
            else
            {
                c.V0 = c.S0 << 16;
                c.A0 = 0x8009_0000;
                c.A0 = (uint)((short)memory.ReadU16(c.A0 + 0x790C));
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801BE464;
                BO0_FindFirstEntityBelow(c, m);
                c.V0 = 1;
                c.At = 0x801D_0000;
                memory.WriteU8(c.At - 0x2700, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x8009_0000;
            c.S1 = c.S1 + 0x7428;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x801D_0000;
                c.A1 = memory.ReadU32(c.A1 - 0x2708);
                c.V1 = memory.ReadU16(c.A1 + 2);
                c.V0 = 0xFFFE;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                if (c.V0 != 0)
                    break;
                c.V0 = memory.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 0xFF;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31;
                    c.V0 = 1;
                    c.V1 = memory.ReadU32(c.V1);
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0)
                        goto exit;

                }
                c.A0 = c.A1;
                c.RA = 0x801BE4F0;
                BO0_CreateEntityWhenInHorizontalRange(c, m);
                exit:;
                c.V0 = 0x801D_0000;
                c.V0 = memory.ReadU32(c.V0 - 0x2708);
                // Steps the vertical cursor back one 10-byte entry on both the created and the
                // skipped path.
                c.V0 = c.V0 - 10;
                c.At = 0x801D_0000;
                memory.WriteU32(c.At - 0x2708, c.V0);
            }

            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Runs the layout initialisation first, so WidescreenPatch.PostInitRoomEntities acts only
        /// after the cursors, flags and initial entities are in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void BO0_InitRoomEntities(CpuContext c, IMemory m)
        {
            BO0_InitRoomEntities_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }

        /// <summary>
        /// Sets up entity loading for the room index in A0. It picks the horizontal and vertical
        /// layout lists, positions both cursors, creates the horizontal entries in the window
        /// around the halfword at 0x8007308E, and seeks the vertical cursor without creating
        /// anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void BO0_InitRoomEntities_Impl(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 32;
            // The room index times 4 indexes two pointer tables: 0x80180320 for the horizontal
            // list and 0x801803F4 for the vertical one.
            c.A0 = c.A0 << 2;
            memory.WriteU32(c.SP + 24, c.RA);
            memory.WriteU32(c.SP + 20, c.S1);
            memory.WriteU32(c.SP + 16, c.S0);
            c.At = 0x8018_0000;
            c.At = c.At + c.A0;
            c.A1 = memory.ReadU32(c.At + 0x320);
            c.At = 0x8018_0000;
            c.At = c.At + c.A0;
            c.V0 = memory.ReadU32(c.At + 0x3F4);
            c.S1 = 0x8007_0000;
            c.S1 = c.S1 + 0x3084;
            c.At = 0x801D_0000;
            memory.WriteU32(c.At - 0x270C, c.A1);
            c.At = 0x801D_0000;
            memory.WriteU32(c.At - 0x2708, c.V0);
            c.V1 = memory.ReadU16(c.A1);
            c.V0 = 0xFFFE;
            // A list that starts with 0xFFFE is used as it is; otherwise the horizontal list is a
            // table of variants and one is chosen at random.
            if (c.V1 == c.V0)
            {
                c.V0 = c.A1 + 2;
            }
            else
            {
                c.V0 = c.A1 + 2;
                c.At = 0x801D_0000;
                memory.WriteU32(c.At - 0x270C, c.V0);

                // The low byte of Random_bo0's result (0..255) is the roll. Each 6-byte variant
                // record holds a halfword weight followed by a list pointer stored as two
                // halfwords.
                c.RA = 0x801BE58C;
                Random_bo0(c, m);
                c.A0 = c.V0 & 255;
                c.A1 = 0;
                // Subtracts each weight from the roll and stops on the record that drives it below
                // zero as a 16-bit value, counting the skipped records in A1. For example, roll 80
                // with weights 64 and 32 gives 16, then -16, so the second record is chosen with
                // A1 = 1.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = 0x801D_0000;
                    c.V1 = memory.ReadU32(c.V1 - 0x270C);
                    c.V0 = c.V1 + 2;
                    c.At = 0x801D_0000;
                    memory.WriteU32(c.At - 0x270C, c.V0);

                    c.V0 = memory.ReadU16(c.V1);
                    c.V0 = c.A0 - c.V0;
                    c.A0 = c.V0;
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V1 + 6;
                        break;
                    }
                    c.V0 = c.V1 + 6;
                    c.At = 0x801D_0000;
                    memory.WriteU32(c.At - 0x270C, c.V0);
                    c.A1 = c.A1 + 1;
                }
                // The chosen pointer is assembled from the halfword at +4 (high) and the halfword
                // at +2 (low) and becomes the horizontal cursor.
                c.V0 = memory.ReadU16(c.V1 + 4);

                c.V1 = memory.ReadU16(c.V1 + 2);
                c.V0 = c.V0 << 16;
                c.V0 = c.V0 + c.V1;
                c.At = 0x801D_0000;
                memory.WriteU32(c.At - 0x270C, c.V0);

                // The vertical list supplies the same variant: the entry A1*4 bytes past a 4-byte
                // header, again read as two halfwords. With A1 = 1 this is the pointer at vertical
                // base + 8.
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 14);
                c.V1 = 0x801D_0000;
                c.V1 = memory.ReadU32(c.V1 - 0x2708);
                c.V0 = c.V0 + 4;
                c.V0 = c.V0 + c.V1;
                c.V1 = memory.ReadU16(c.V0 + 2);

                c.At = 0x801D_0000;
                memory.WriteU32(c.At - 0x2708, c.V0);

                c.V0 = memory.ReadU16(c.V0);

                c.V1 = c.V1 << 16;
                c.V1 = c.V1 + c.V0;
                c.At = 0x801D_0000;
                memory.WriteU32(c.At - 0x2708, c.V1);

            }
            // The halfword at 0x8007308E (S1 + 10) sets the horizontal window. The left edge is
            // the value minus 64, clamped to 0 when negative as 16 bits, and the right edge is the
            // value plus 320; for example, 200 gives 136..520.
            c.A0 = memory.ReadU16(c.S1 + 10);
            c.V0 = c.A0 - 64;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                c.S0 = c.A0 + 320;
            }
            else
            {
                c.S0 = c.A0 + 320;
                c.A1 = 0;
            }
            c.A0 = c.A1 << 16;
            // Both direction flags start at 0, matching the forward seeks below, so the first
            // rightward or upward update does not re-seek.
            c.At = 0x801D_0000;
            memory.WriteU8(c.At - 0x2704, 0);
            c.At = 0x801D_0000;
            memory.WriteU8(c.At - 0x2700, 0);

            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801BE664;
            // A forward seek to the left edge followed by forward creation up to the right edge
            // creates every entry whose x falls in the window.
            BO0_FindFirstEntityToTheRight(c, m);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801BE670;
            BO0_CreateEntitiesToTheRight(c, m);
            // The vertical cursor is only seeked, to the halfword at 0x80073092 plus 288; no
            // entries are created for it here.
            c.A0 = memory.ReadU16(c.S1 + 14);
            c.A0 = c.A0 + 288;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801BE688;
            BO0_FindFirstEntityAbove(c, m);
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Runs WidescreenPatch.UpdateRoomPositionWide first through PreHook; when PreHook.Run
        /// returns false, the original update is not executed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void BO0_UpdateRoomPosition(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m))
                return;
            BO0_UpdateRoomPosition_Impl(c, m);
        }

        /// <summary>
        /// Reads the signed deltas at 0x80097908 and 0x8009790C and skips any axis whose delta is
        /// zero. A positive horizontal delta creates up to x+320 and a negative one down to x-64,
        /// where x is the halfword at 0x8007308E. A positive vertical delta calls
        /// BO0_CreateEntitiesAbove with y+288, and a negative one calls the routine at 0x801BE414
        /// with y-64, where y is the halfword at 0x80073092.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void BO0_UpdateRoomPosition_Impl(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.V0 = 0x8009_0000;
            c.V0 = (uint)memory.ReadU32(c.V0 + 0x7908);
            c.SP = c.SP - 24;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = 0x8007_0000;
            c.S0 = c.S0 + 0x3084;
            if (c.V0 == 0)
            {
                memory.WriteU32(c.SP + 20, c.RA);
            }
            else
            {
                memory.WriteU32(c.SP + 20, c.RA);
                c.A0 = 0x8007_0000;
                // The position is read as a signed halfword; BO0_CreateEntitiesToTheLeft clamps a
                // negative bound to 0 itself.
                c.A0 = (uint)((short)memory.ReadU16(c.A0 + 0x308E));
                if ((int)c.V0 > 0)
                {
                    c.A0 = c.A0 + 320;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801BE6E0;
                    BO0_CreateEntitiesToTheRight(c, m);
                }
                else
                {
                    c.A0 = c.A0 - 64;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801BE6F8;
                    BO0_CreateEntitiesToTheLeft(c, m);
                }
            }
            c.V0 = 0x8009_0000;
            c.V0 = (uint)memory.ReadU32(c.V0 + 0x790C);
            if (c.V0 != 0)
            {
                c.A0 = memory.ReadU16(c.S0 + 14);
                if ((int)c.V0 > 0)
                {
                    c.A0 = c.A0 + 288;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801BE728;
                    BO0_CreateEntitiesAbove(c, m);
                }
                else
                {
                    c.A0 = c.A0 - 64;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801BE740;
                    // The negative vertical case reaches the routine at 0x801BE414 through the
                    // dispatcher rather than by a direct call.
                    Dispatcher.Call(c, m, 0x801BE414);
                }
            }
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
