/*
 * Routines run against an emulated MIPS CPU context: each method takes its arguments in A0–A2 and
 * returns in V0. Methods that call others carve a frame from SP, save RA and the S registers they
 * use, and restore them on exit. func_80177AD0_tt_006 keeps a linked list of 48-byte spawn records
 * filtered by global keys and flags, and calls func_80177EA4 to fill one of three 188-byte entity
 * slots from a source entity. func_801778F8 advances an entity through a jump-table state machine
 * through function pointers held in globals. The other routines compute a fixed-point distance or
 * turn global flags and entity positions into small result codes.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using static Recompiled.SoTN_main;

namespace Recompiled
{
    public static partial class SoTN_tt_006
    {
        /// <summary>
        /// Computes a distance-like value from the entity at A0 to the point (A1, A2). It reads
        /// signed halfwords at A0+2 and A0+6 as the reference coordinates, sums the squared
        /// differences, passes that sum shifted left 12 to SquareRoot12, and returns SquareRoot12's
        /// V0 arithmetic-shifted right 12. Example: reference (10, 20) and point (13, 24) give
        /// differences 3 and 4, squares 9 and 16, and an argument of 25 &lt;&lt; 12 = 102400.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801778A8(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // Reserves a 24-byte frame; only RA is saved, at SP+16, because the call to
            // SquareRoot12 overwrites it.
            c.SP -= 24;
            ram.WriteU32(c.SP + 16, c.RA);
            c.V0 = (uint)(short)ram.ReadU16(c.A0 + 2);
            c.A1 = c.A1 - c.V0;
            {
                // Signed 64-bit product as in a MIPS mult; only LO is used afterward, so a square
                // wider than 32 bits is truncated.
                long p = (long)(int)c.A1 * (long)(int)c.A1;
                c.LO = (uint)p;
                c.HI = (uint)(p >> 32);
            }
            c.V0 = (uint)(short)ram.ReadU16(c.A0 + 6);
            // The first square is parked in A0 before the second multiply overwrites LO.
            c.A0 = c.LO;
            c.A2 = c.A2 - c.V0;
            {
                long p = (long)(int)c.A2 * (long)(int)c.A2;
                c.LO = (uint)p;
                c.HI = (uint)(p >> 32);
            }
            c.V0 = c.LO;
            c.A0 = c.A0 + c.V0;
            // The shift is done in 32 bits, so a sum of squares of 1048576 (2^20) or more loses
            // its high bits, and sums from 524288 upward set bit 31.
            c.A0 = c.A0 << 12;
            c.RA = 0x801778E4;
            SquareRoot12(c, m);
            // Arithmetic shift, so a negative V0 stays negative.
            c.V0 = (uint)((int)c.V0 >> 12);
            c.RA = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Runs one step of a state machine for the entity at A0, whose step index is its halfword
        /// at +44. Steps 0 to 8 index a jump table of addresses at 0x80170000+10264, and the switch
        /// maps each address to a block. Most blocks call a function pointer held in a fixed global
        /// and advance the step depending on that call's V0. The new step is then written to the
        /// word at 0x80170000+10132. The blocks that end the entity write 0x63 there instead and
        /// pass the entity to DestroyEntity_tt_006.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801778F8(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.SP -= 24;
            // S0 is saved at SP+16 and RA at SP+20; S0 keeps the entity pointer across the
            // indirect calls.
            ram.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 20, c.RA);
            c.V1 = ram.ReadU16(c.S0 + 44);
            // The halfword is unsigned, so any step of 9 or more skips the table and only
            // publishes the step.
            c.V0 = (uint)((c.V1 < 9) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto block_21;
            }
            c.V0 = c.V1 << 2;
            {
                c.At = 2148990976u;
                c.At = c.At + c.V0;
                // Table entries are 4 bytes, so step 3 reads the word at offset 12 of the table.
                c.V0 = ram.ReadU32(c.At + 10264);
            }
            switch (c.V0)
            {
                case 0x80177934: goto block_8;
                case 0x80177974: goto block_9;
                case 0x80177998: goto block_10;
                case 0x801779AC: goto block_11;
                case 0x801779D0: goto block_12;
                case 0x801779F4: goto block_13;
                case 0x80177A50: goto block_14;
                case 0x80177A74: goto block_19;
                case 0x80177A94: goto block_20;
            }
            // A table address outside the listed cases is handed to the dispatcher as an indirect
            // jump, and the method returns right after it.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            // Block_8 sets +52 to 0x4020000 on both paths. A nonzero word at 0x80040000-14588 then
            // ends the entity at once.
            block_8:
            c.V1 = 2147745792u;
            c.V1 = ram.ReadU32(c.V1 - 14588);
            c.V0 = 0x4020000;
            if (c.V1 != 0)
            {
                ram.WriteU32(c.S0 + 52, c.V0);
                goto block_20;
            }
            ram.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14208);
            // Calls the pointer at 0x80040000-14208. A zero V0 leaves the step unchanged. A
            // nonzero one calls the pointer at -14372 with A0 = 0x10 and then advances the step.
            c.RA = 0x8017795C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0)
            {
                c.A0 = 0x10;
                goto block_21;
            }
            c.A0 = 0x10;
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14372);
            goto block_28;
            // Block_9 advances the step only when the pointer at 0x80040000-14204 returns nonzero.
            // Block_14 calls the same pointer but ends the entity on nonzero instead.
            block_9:
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14204);
            c.RA = 0x80177988;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0)
            {
                goto block_29;
            }
            goto block_21;
            // Passes the entity's halfword at +48 as A0 to the pointer at -14372 and always
            // advances. func_80177EA4 fills this same offset from its A2 argument.
            block_10:
            c.A0 = ram.ReadU16(c.S0 + 48);
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14372);
            goto block_28;
            // Block_11 and block_12 call the same pointer at -14344 with opposite tests: block_11
            // advances on nonzero, block_12 advances on zero.
            block_11:
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14344);
            c.RA = 0x801779C0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0)
            {
                goto block_29;
            }
            goto block_21;
            block_12:
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14344);
            c.RA = 0x801779E4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0)
            {
                goto block_21;
            }
            goto block_29;
            // If either bit 0x60 of the word at 0x80040000-14584 is set, the entity is ended.
            // Otherwise this block mirrors block_8, with A0 = 0x11 instead of 0x10.
            block_13:
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14584);
            c.V0 = c.V0 & 0x60;
            if (c.V0 != 0)
            {
                c.V0 = 0x63;
                goto block_26;
            }
            c.V0 = 0x63;
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14208);
            c.RA = 0x80177A20;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0)
            {
                c.A0 = 0x11;
                goto block_21;
            }
            c.A0 = 0x11;
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14372);
            // Shared tail: calls the pointer already loaded into V0 with the A0 chosen by the
            // case, and ignores its result.
            block_28:
            c.RA = 0x80177A3C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Increments the step at +44, wrapping within 16 bits. Block_21 then publishes the new
            // value.
            block_29:
            c.V0 = ram.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto block_21;
            block_14:
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14204);
            c.RA = 0x80177A64;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0)
            {
                c.V0 = 0x63;
                goto block_21;
            }
            c.V0 = 0x63;
            goto block_26;
            // Calls the pointer at -14372 with A0 = 0xA and sets the step back to 4, so the next
            // run uses table index 4 again.
            block_19:
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14372);
            c.A0 = 0xA;
            c.RA = 0x80177A88;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 4;
            ram.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto block_21;
            // Block_20 and block_26 publish 0x63 to the global and destroy the entity. These paths
            // skip block_21, so the step itself is not published.
            block_20:
            c.V0 = 0x63;
            block_26:
            {
                c.At = 2148990976u;
                ram.WriteU32(c.At + 10132, c.V0);
            }
            c.A0 = c.S0;
            c.RA = 0x80177AA8;
            DestroyEntity_tt_006(c, m);
            goto block_30;
            // Normal exit: publishes the current step, including one just incremented or reset.
            block_21:
            c.V0 = ram.ReadU16(c.S0 + 44);
            {
                c.At = 2148990976u;
                ram.WriteU32(c.At + 10132, c.V0);
            }
            block_30:
            c.RA = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Maintains and ticks a linked list of 48-byte spawn records. The records sit in a table
        /// whose entries begin at 0x80170000+7828 and stop at the first entry whose word at +12 is
        /// -1; the address of the list head slot is read from 0x80170000+10144. With A1 nonzero,
        /// the method only clears the three cached keys at +10148, +10152 and +10156. Otherwise, if
        /// those keys still equal the globals at 0x80070000-13372, +12464 and +12468, it walks the
        /// existing list; if not, it caches the new keys and rebuilds the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80177AD0_tt_006(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // 48-byte frame saving RA and S0–S6. S6 holds A0, the source entity handed to
            // func_80177EA4 for every spawn.
            c.SP -= 48;
            ram.WriteU32(c.SP + 40, c.S6);
            c.S6 = c.A0;
            ram.WriteU32(c.SP + 44, c.RA);
            ram.WriteU32(c.SP + 36, c.S5);
            ram.WriteU32(c.SP + 32, c.S4);
            ram.WriteU32(c.SP + 28, c.S3);
            ram.WriteU32(c.SP + 24, c.S2);
            ram.WriteU32(c.SP + 20, c.S1);
            if (c.A1 == 0)
            {
                ram.WriteU32(c.SP + 16, c.S0);
                goto block_12;
            }
            ram.WriteU32(c.SP + 16, c.S0);
            {
                c.At = 2148990976u;
                // Zeroing the cached keys makes the next call rebuild, unless the three globals
                // are themselves all zero.
                ram.WriteU32(c.At + 10156, 0);
                c.At = 2148990976u;
                ram.WriteU32(c.At + 10152, 0);
                c.At = 2148990976u;
                ram.WriteU32(c.At + 10148, 0);
            }
            goto block_44;
            block_12:
            c.S5 = 2147942400u;
            // S5 and S4 are signed halfwords compared with each record's words at +20 and +24. A
            // mismatch keeps a record in the list but stops it from spawning.
            c.S5 = (uint)(short)ram.ReadU16(c.S5 + 12430);
            c.V1 = 2148990976u;
            c.V1 = ram.ReadU32(c.V1 + 10148);
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU32(c.V0 - 13372);
            c.S4 = 2147942400u;
            c.S4 = (uint)(short)ram.ReadU16(c.S4 + 12434);
            // All three cached keys must match for the fast path; a change in any one forces a
            // rebuild.
            if (c.V1 == c.V0)
            {
                c.V1 = 2148990976u;
                c.V1 = ram.ReadU32(c.V1 + 10152);
                c.V0 = 2147942400u;
                c.V0 = ram.ReadU32(c.V0 + 12464);
                if (c.V1 == c.V0)
                {
                    c.V1 = 2148990976u;
                    c.V1 = ram.ReadU32(c.V1 + 10156);
                    c.V0 = 2147942400u;
                    c.V0 = ram.ReadU32(c.V0 + 12468);
                    if (c.V1 == c.V0)
                    {
                        goto block_36;
                    }
                }
            }
            c.V1 = 2147942400u;
            c.V1 = ram.ReadU32(c.V1 + 12464);
            c.S1 = 2148990976u;
            c.S1 = ram.ReadU32(c.S1 + 10144);
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU32(c.V0 - 13372);
            c.A0 = 2147942400u;
            c.A0 = ram.ReadU32(c.A0 + 12468);
            {
                c.At = 2148990976u;
                ram.WriteU32(c.At + 10152, c.V1);
                c.V1 = 2148990976u;
                // Word +12 of the first table entry. A value of -1 means an empty table, so the
                // head slot is just set to 0.
                c.V1 = ram.ReadU32(c.V1 + 7840);
            }
            {
                c.At = 2148990976u;
                ram.WriteU32(c.At + 10148, c.V0);
            }
            c.V0 = 0xFFFFFFFF;
            {
                c.At = 2148990976u;
                ram.WriteU32(c.At + 10156, c.A0);
            }
            if (c.V1 == c.V0)
            {
                c.S3 = 0xFFFFFFFF;
                goto block_43;
            }
            c.S3 = 0xFFFFFFFF;
            // S2 is the current entry's offset from 0x80170000+7780, starting at 0x30 and stepping
            // by 48. S1 is the slot that receives the next kept entry's address: first the head
            // slot, then the +0 link of the last kept entry.
            c.S2 = 0x30;
            block_17:
            Interrupts.Poll(c, m);
            c.V0 = 2148990976u;
            c.V0 = c.V0 + 7780;
            c.S0 = c.S2 + c.V0;
            c.V1 = ram.ReadU32(c.S0 + 8);
            // A +8 word of -1 matches any cached key; any other value must equal the key at
            // +10148.
            if (c.V1 != c.S3)
            {
                c.V0 = 2148990976u;
                c.V0 = ram.ReadU32(c.V0 + 10148);
                if (c.V1 != c.V0)
                {
                    goto block_42;
                }
            }
            c.V0 = ram.ReadU32(c.S0 + 12);
            // The sign of word +12 picks which state of bit 0x20 of the word at 0x80090000+29856
            // the entry applies to. A negative value needs the bit set; a non-negative one needs
            // it clear.
            if ((int)c.V0 < 0)
            {
                c.V0 = 2148073472u;
                c.V0 = ram.ReadU32(c.V0 + 29856);
                c.V0 = c.V0 & 0x20;
                if (c.V0 != 0)
                {
                    goto block_21;
                }
                goto block_42;
            }
            c.V0 = 2148073472u;
            c.V0 = ram.ReadU32(c.V0 + 29856);
            c.V0 = c.V0 & 0x20;
            if (c.V0 != 0)
            {
                goto block_42;
            }
            block_21:
            c.V0 = ram.ReadU32(c.S0 + 12);
            c.V1 = 2148990976u;
            c.V1 = ram.ReadU32(c.V1 + 10152);
            if ((int)c.V0 >= 0)
            {
                goto block_26;
            }
            // The magnitude of +12 is then compared with the key at +10152; for example, -5 and 5
            // both match a key of 5.
            c.V0 = 0u - c.V0;
            block_26:
            if (c.V0 != c.V1)
            {
                goto block_42;
            }
            c.V1 = ram.ReadU32(c.S0 + 16);
            c.V0 = 2148990976u;
            c.V0 = ram.ReadU32(c.V0 + 10156);
            if (c.V1 != c.V0)
            {
                goto block_42;
            }
            c.V0 = ram.ReadU32(c.S0 + 20);
            if (c.V0 != c.S5)
            {
                goto block_39;
            }
            c.V0 = ram.ReadU32(c.S0 + 24);
            if (c.V0 != c.S4)
            {
                goto block_39;
            }
            // Word +28 is an extra condition, and failing it links the entry without spawning. A
            // value of -1 always passes. Any other negative value fails if the byte at
            // 0x80040000-16916 plus its low 16 bits is nonzero. Any value with bit 0x40000000 set
            // also fails if bit 0 of the byte at 0x80090000+31076 plus its low 16 bits is set.
            c.V1 = ram.ReadU32(c.S0 + 28);
            if (c.V1 == c.S3)
            {
                c.V0 = 0x40000000;
                goto block_38;
            }
            if ((int)c.V1 >= 0)
            {
                c.V0 = 0x40000000;
                goto block_37;
            }
            c.V0 = 0x40000000;
            c.V0 = c.V1 & 0xFFFF;
            {
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                c.V0 = ram.ReadU8(c.At - 16916);
            }
            if (c.V0 != 0)
            {
                c.V0 = 0x40000000;
                goto block_39;
            }
            c.V0 = 0x40000000;
            block_37:
            c.V0 = c.V1 & c.V0;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 0xFFFF;
                goto block_38;
            }
            c.V0 = c.V1 & 0xFFFF;
            {
                c.At = 2148073472u;
                c.At = c.At + c.V0;
                c.V0 = ram.ReadU8(c.At + 31076);
                c.V0 = c.V0 & 0x1;
            }
            if (c.V0 != 0)
            {
                goto block_39;
            }
            // For a passing entry with a nonzero reload count at +32, the countdown at +4 becomes
            // +32 minus 1 and nothing spawns now. With +32 at zero, it spawns at once through
            // func_80177EA4, using +36 and +40 as A1 and A2.
            block_38:
            c.V0 = ram.ReadU32(c.S0 + 32);
            if (c.V0 != 0)
            {
                {
                    ram.WriteU32(c.S0 + 4, 0);
                }
                goto block_40;
            }
            {
                ram.WriteU32(c.S0 + 4, 0);
                c.A1 = ram.ReadU32(c.S0 + 36);
                c.A2 = ram.ReadU32(c.S0 + 40);
                c.A0 = c.S6;
                c.RA = 0x80177D18;
                func_80177EA4(c, m);
                c.V0 = ram.ReadU32(c.S0 + 44);
            }
            // A nonzero word at +44 makes the entry one-shot: after spawning it is left out of the
            // list.
            if (c.V0 != 0)
            {
                goto block_42;
            }
            block_39:
            c.V0 = ram.ReadU32(c.S0 + 32);
            if (c.V0 == 0)
            {
                goto block_41;
            }
            block_40:
            c.V0 = ram.ReadU32(c.S0 + 32);
            c.V0 = c.V0 - 1;
            ram.WriteU32(c.S0 + 4, c.V0);
            // Appends the entry by storing its address in the current link slot; the entry's own
            // +0 word becomes the next slot.
            block_41:
            ram.WriteU32(c.S1, c.S0);
            c.S1 = c.S0;
            block_42:
            c.S2 = c.S2 + 48;
            {
                c.At = 2148990976u;
                c.At = c.At + c.S2;
                c.V0 = ram.ReadU32(c.At + 7792);
            }
            if (c.V0 != c.S3)
            {
                goto block_17;
            }
            block_43:
            ram.WriteU32(c.S1, 0);
            goto block_44;
            // Fast path. S1 walks link slots, starting at the head slot, so an entry can be
            // unlinked by overwriting the slot that points to it.
            block_36:
            c.S1 = 2148990976u;
            c.S1 = ram.ReadU32(c.S1 + 10144);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU32(c.S1);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = ram.ReadU32(c.S1);
                // Same +20/+24 and +28 tests as in the rebuild; a failing entry is passed over
                // with its countdown untouched.
                c.V0 = ram.ReadU32(c.V1 + 20);
                if (c.V0 != c.S5)
                {
                    goto block_62;
                }
                c.V0 = ram.ReadU32(c.V1 + 24);
                if (c.V0 != c.S4)
                {
                    c.V0 = 0xFFFFFFFF;
                    goto block_62;
                }
                c.V0 = 0xFFFFFFFF;
                c.V1 = ram.ReadU32(c.V1 + 28);
                if (c.V1 == c.V0)
                {
                    goto block_52;
                }
                if ((int)c.V1 >= 0)
                {
                    c.V0 = 0x40000000;
                    goto block_50;
                }
                c.V0 = 0x40000000;
                c.V0 = c.V1 & 0xFFFF;
                {
                    c.At = 2147745792u;
                    c.At = c.At + c.V0;
                    c.V0 = ram.ReadU8(c.At - 16916);
                }
                if (c.V0 != 0)
                {
                    c.V0 = 0x40000000;
                    goto block_62;
                }
                c.V0 = 0x40000000;
                block_50:
                c.V0 = c.V1 & c.V0;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 & 0xFFFF;
                    goto block_52;
                }
                c.V0 = c.V1 & 0xFFFF;
                {
                    c.At = 2148073472u;
                    c.At = c.At + c.V0;
                    c.V0 = ram.ReadU8(c.At + 31076);
                    c.V0 = c.V0 & 0x1;
                }
                if (c.V0 != 0)
                {
                    goto block_62;
                }
                block_52:
                c.V1 = ram.ReadU32(c.S1);
                c.V0 = ram.ReadU32(c.V1 + 4);
                // A nonzero countdown is decremented. At zero the entry spawns and, unless it is
                // one-shot, the countdown is reloaded from +32. Example: with +32 of 3, the entry
                // spawns on every fourth call in which it passes.
                if (c.V0 != 0)
                {
                    c.V0 = c.V0 - 1;
                    goto block_59;
                }
                c.V0 = c.V0 - 1;
                c.A1 = ram.ReadU32(c.V1 + 36);
                c.A2 = ram.ReadU32(c.V1 + 40);
                c.A0 = c.S6;
                c.RA = 0x80177E3C;
                func_80177EA4(c, m);
                c.V1 = ram.ReadU32(c.S1);
                c.V0 = ram.ReadU32(c.V1 + 44);
                if (c.V0 != 0)
                {
                    // One-shot entry: its +0 link replaces the slot's contents and S1 stays put,
                    // so the following entry is examined next.
                    c.V0 = ram.ReadU32(c.V1);
                    ram.WriteU32(c.S1, c.V0);
                    continue;
                }
                c.V0 = ram.ReadU32(c.V1 + 32);
                block_59:
                ram.WriteU32(c.V1 + 4, c.V0);
                block_62:
                c.S1 = ram.ReadU32(c.S1);
            }
            block_44:
            c.RA = ram.ReadU32(c.SP + 44);
            c.S6 = ram.ReadU32(c.SP + 40);
            c.S5 = ram.ReadU32(c.SP + 36);
            c.S4 = ram.ReadU32(c.SP + 32);
            c.S3 = ram.ReadU32(c.SP + 28);
            c.S2 = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 48;
        }

        /// <summary>
        /// Spawns a child in the first free slot among three 188-byte entity slots starting at
        /// 0x80070000+14212; a zero halfword at +38 marks a slot free. If all three are taken, it
        /// returns with nothing changed. A0 is the source entity, A1 the value stored at the
        /// child's +38 and A2 the value stored at its +48.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80177EA4(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.SP -= 40;
            ram.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            ram.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            ram.WriteU32(c.SP + 28, c.S3);
            c.S3 = c.A2;
            // A0 counts the slots examined; the search stops after three.
            c.A0 = 0;
            ram.WriteU32(c.SP + 16, c.S0);
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 14212;
            ram.WriteU32(c.SP + 32, c.RA);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = c.S0;
                c.V0 = ram.ReadU16(c.V1 + 38);
                if (c.V0 != 0)
                {
                    goto block_4;
                }
                c.A0 = c.A0 + 1;
                goto block_8;
                block_4:
                c.A0 = c.A0 + 1;
                c.V0 = (uint)(((int)c.A0 < 3) ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S0 = c.V1 + 188;
            }
            c.S0 = c.V1 + 188;
            goto block_13;
            block_8:
            c.A0 = c.S0;
            c.RA = 0x80177F04;
            // The free slot is passed to DestroyEntity_tt_006 before any of its fields are
            // written.
            DestroyEntity_tt_006(c, m);
            // Storing A1's low 16 bits at +38 marks the slot used, so an A1 of 0 leaves it looking
            // free to later calls.
            ram.WriteU16(c.S0 + 38, (ushort)c.S2);
            c.V0 = ram.ReadU16(c.S1 + 36);
            ram.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V1 = ram.ReadU16(c.S1 + 20);
            c.V0 = 0x4000000;
            // The child copies halfwords +36 and +20 and words +0 and +4 from the source, gets
            // 0x4000000 in its word at +52, and keeps the source pointer at +140.
            ram.WriteU32(c.S0 + 52, c.V0);
            ram.WriteU16(c.S0 + 20, (ushort)c.V1);
            c.V0 = ram.ReadU32(c.S1);
            ram.WriteU32(c.S0, c.V0);
            c.V0 = ram.ReadU32(c.S1 + 4);
            ram.WriteU32(c.S0 + 140, c.S1);
            ram.WriteU16(c.S0 + 48, (ushort)c.S3);
            ram.WriteU32(c.S0 + 4, c.V0);
            block_13:
            c.RA = ram.ReadU32(c.SP + 32);
            c.S3 = ram.ReadU32(c.SP + 28);
            c.S2 = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }

        /// <summary>
        /// Returns 1 in V0 when the signed word at 0x80070000+13284 or +13280 asks for a direction
        /// whose flag bit in the word at +12064 is clear. For +13284, negative needs bit 0x1 and
        /// positive needs 0x2; for +13280, negative needs 0x8 and positive needs 0x4; zero needs
        /// nothing. If every check passes and A0 is 0, it returns 0. With A0 nonzero, it goes on to
        /// compare halfword pairs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80177F60(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU32(c.V0 + 13284);
            if ((int)c.V0 >= 0)
            {
                goto block_8;
            }
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU32(c.V0 + 12064);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0)
            {
                c.V0 = 1;
                goto block_58;
            }
            c.V0 = 1;
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU32(c.V0 + 13284);
            block_8:
            if ((int)c.V0 <= 0)
            {
                goto block_14;
            }
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU32(c.V0 + 12064);
            c.V0 = c.V0 & 0x2;
            if (c.V0 == 0)
            {
                c.V0 = 1;
                goto block_58;
            }
            c.V0 = 1;
            block_14:
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU32(c.V0 + 13280);
            if ((int)c.V0 >= 0)
            {
                goto block_25;
            }
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU32(c.V0 + 12064);
            c.V0 = c.V0 & 0x8;
            if (c.V0 == 0)
            {
                c.V0 = 1;
                goto block_58;
            }
            c.V0 = 1;
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU32(c.V0 + 13280);
            block_25:
            if ((int)c.V0 <= 0)
            {
                goto block_31;
            }
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU32(c.V0 + 12064);
            c.V0 = c.V0 & 0x4;
            if (c.V0 == 0)
            {
                c.V0 = 1;
                goto block_58;
            }
            c.V0 = 1;
            // Only reached when every direction check passed.
            block_31:
            if (c.A0 == 0)
            {
                c.V0 = 0;
                goto block_58;
            }
            c.V0 = 0;
            c.V1 = 2147942400u;
            c.V1 = ram.ReadU16(c.V1 + 12144);
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU16(c.V0 + 13316);
            // If the halfwords at +12144 and +13316 differ, the result is 1; if they are equal but
            // nonzero, also 1. Both zero moves on to +12146 and +13318, where a difference also
            // gives 1.
            if (c.V1 != c.V0)
            {
                goto block_45;
            }
            if (c.V1 != 0)
            {
                c.V0 = 1;
                goto block_58;
            }
            c.V0 = 1;
            c.V1 = 2147942400u;
            c.V1 = ram.ReadU16(c.V1 + 12146);
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU16(c.V0 + 13318);
            if (c.V1 == c.V0)
            {
                goto block_46;
            }
            block_45:
            c.V0 = 1;
            goto block_58;
            // For an equal second pair, 0 gives 0, 4 gives 0, and any other value gives 1; for
            // example, both 2 returns 1.
            block_46:
            c.V0 = 0;
            if (c.V1 == 0)
            {
                goto block_58;
            }
            c.V0 = 0;
            c.V0 = c.V1 ^ 0x4;
            c.V0 = (uint)((0 < c.V0) ? 1 : 0);
            block_58:
            return;
        }

        /// <summary>
        /// Returns 1 as soon as one of 128 records, 188 bytes apart, passes every test, or 0 after
        /// all 128 fail. Offsets are relative to a pointer that starts at 0x80070000+25366. The
        /// tests: halfwords at -24 and -2 nonzero; bit 0x200000 of the word at -10 clear; the
        /// signed halfword at -60 between -16 and 272; the one at -56 between 0 and 240; and the
        /// signed halfword at the pointer below 28672.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80178078(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.A1 = 0;
            c.A2 = 0x200000;
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 25366;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU16(c.A0 - 24);
                if (c.V0 != 0)
                {
                    c.V0 = ram.ReadU16(c.A0 - 2);
                    if (c.V0 != 0)
                    {
                        c.V0 = ram.ReadU32(c.A0 - 10);
                        c.V0 = c.V0 & c.A2;
                        if (c.V0 == 0)
                        {
                            c.V1 = (uint)(short)ram.ReadU16(c.A0 - 60);
                            // A value below -16 makes this record fail and moves on to the next
                            // one.
                            c.V0 = (uint)(((int)c.V1 < -16) ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = (uint)(((int)c.V1 < 273) ? 1 : 0);
                            }
                            else
                            {
                                // Upper bound on the value at -60: -16 and 272 pass, 273 fails.
                                c.V0 = (uint)(((int)c.V1 < 273) ? 1 : 0);
                                if (c.V0 != 0)
                                {
                                    c.V1 = (uint)(short)ram.ReadU16(c.A0 - 56);
                                    c.V0 = (uint)(((int)c.V1 < 241) ? 1 : 0);
                                    // Both bounds on the value at -56: 0 and 240 pass, -1 and 241
                                    // fail.
                                    if (c.V0 != 0 && (int)c.V1 >= 0)
                                    {
                                        c.V0 = (uint)(short)ram.ReadU16(c.A0);
                                        c.V0 = (uint)(((int)c.V0 < 28672) ? 1 : 0);
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = 1;
                                            return;
                                        }
                                        c.V0 = 1;
                                    }
                                }
                            }
                        }
                    }
                }
                // A1 counts records; after the 128th the loop ends and V0 is 0.
                c.A1 = c.A1 + 1;
                c.V0 = (uint)(((int)c.A1 < 128) ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.A0 + 188;
            }
            c.A0 = c.A0 + 188;
            c.V0 = 0;
        }

        /// <summary>
        /// Classifies the halfword at 0x80040000-14584 as V0 = 0, 1 or 2, with a mapping that
        /// depends on whether the word at 0x80090000+29856 lies in 0x20 to 0x34. Inside that range,
        /// 0x22 gives 1, 0x20 gives 0 and anything else gives 2. Outside it, 0x22 gives 0, 0x20
        /// gives 1 and anything else gives 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80178124(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.V0 = 2148073472u;
            c.V0 = ram.ReadU32(c.V0 + 29856);
            c.V0 = c.V0 - 0x20;
            // Subtract-then-unsigned-compare is a range test: values below 0x20 wrap to large
            // numbers and fail, so only 0x20 through 0x34 pass.
            c.V0 = (uint)((c.V0 < 0x15) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0x22;
            }
            else
            {
                c.V0 = 0x22;
                c.V1 = 2147745792u;
                c.V1 = ram.ReadU16(c.V1 - 14584);
                if (c.V1 != c.V0)
                {
                    c.V0 = c.V1 ^ 0x20;
                }
                else
                {
                    c.V0 = c.V1 ^ 0x20;
                    c.V0 = 1;
                    return;
                }
                // V0 is nonzero unless the halfword is 0x20, so the shift yields 2 for other
                // values and 0 for 0x20.
                c.V0 = (uint)((0 < c.V0) ? 1 : 0);
                c.V0 = c.V0 << 1;
                return;
            }
            c.A0 = 2147745792u;
            c.A0 = ram.ReadU16(c.A0 - 14584);
            if (c.A0 != c.V0)
            {
                c.V1 = 0x20;
            }
            else
            {
                c.V1 = 0x20;
                c.V0 = 0;
                return;
            }
            if (c.A0 == c.V1)
            {
                c.V0 = 1;
                return;
            }
            c.V0 = 1;
            c.V0 = 2;
        }
    }
}
