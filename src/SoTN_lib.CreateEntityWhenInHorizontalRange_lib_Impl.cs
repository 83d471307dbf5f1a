/*
 * Walks two lists of 10-byte records with cursors kept in memory and creates entities for records
 * that come inside a position window. The pointer at 0x801D45C4 steps through a list keyed by the
 * halfword at +0, and the pointer at 0x801D45C8 through one keyed by the halfword at +2.
 * InitRoomEntities_lib_Impl picks the lists, places both cursors and creates the first batch. The
 * FindFirst* methods only move a cursor, while the CreateEntities* methods move it and pass each
 * record to CreateEntityWhenInVerticalRange_lib or CreateEntityWhenInHorizontalRange_lib, which
 * may call CreateEntityFromLayout_lib. The bytes at 0x801D45CC and 0x801D45D0 record which way
 * each cursor last moved, so a change of direction triggers a rescan first; the scans treat 0xFFFE
 * as a low-end marker and 0xFFFF as a high-end marker.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_lib
    {

        /// <summary>
        /// Takes a record pointer in A0 and creates an entity from it only if two tests pass. Its
        /// signed halfword at +0 must lie inside [base − 0x40, base + 0x140], where base is the
        /// halfword at 0x8011308E and a negative lower bound becomes 0, and its top three bits at
        /// +4 must pass the type filter below. Example: base 0x30 gives 0x30 − 0x40 = −0x10,
        /// clamped to 0, and an upper bound of 0x170, so a record at 0x100 passes. Nothing is
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_lib_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Opens a 24-byte frame. RA is spilled at +0x10 because setting up the nested call
            // overwrites c.RA; l13 reloads it.
            c.SP -= 24;
            c.V1 = 0x80110000;
            c.V1 = mem.ReadU16(c.V1 + 0x308e);
            // Keeps the record pointer in A1 so A0 can carry the lower bound and, later, the slot
            // address passed to CreateEntityFromLayout_lib.
            c.A1 = c.A0;
            mem.WriteU32((uint)(c.SP + 0x10), c.RA);
            c.V0 = c.V1 - 0x40;
            c.A0 = c.V0;
            // Shifting left 16 moves bit 15 into the sign bit, so the lower bound is tested as a
            // signed 16-bit value. Any base of 0x8040 or more also reads as negative here and is
            // clamped to 0.
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) goto l1;
            // The upper bound has no clamp; it is truncated to signed 16 bits at l5 before it is
            // compared.
            c.A2 = c.V1 + 0x140;
            c.A0 = 0;
            goto l2;
        l1:
            c.A2 = c.V1 + 0x140;
        l2:
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 0);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0) goto l5;
            c.V0 = c.A2 << 16;
            goto l13;
        l5:
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) goto l13;
            // Keeps only bits 13–15 of the halfword at +4. Values 0x0000 and 0xA000 can create;
            // 0x8000, the other nonzero values below 0x8000, 0xC000 and 0xE000 all skip.
            c.V0 = mem.ReadU16(c.A1 + 0x4);
            c.V1 = c.V0 & 0xe000;
            c.V0 = 0x8000;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                goto l13;
            }
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) goto l11;
            if (c.V1 != 0) goto l13;
            // Slot address = 0x801162D8 + index × 188, where the index is the byte at +6. The
            // shift/add chain builds 3v, 48v, 47v, then 188v. Example: index 2 gives 376 = 0x178,
            // so the slot is 0x80116450.
            c.V1 = mem.ReadU8(c.A1 + 0x6);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80110000;
            c.V1 = c.V1 + 0x62d8;
            c.A0 = c.V0 + c.V1;
            // Type 0 records are created only when the slot's halfword at +0x26 is zero. The
            // 0xA000 path below computes the same slot but skips this test.
            c.V0 = mem.ReadU16(c.A0 + 0x26);
            if (c.V0 != 0) goto l13;
            goto l14;
        l11:
            c.V0 = 0xa000;
            if (c.V1 != c.V0) goto l13;
            c.V0 = mem.ReadU8(c.A1 + 0x6);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 0x80110000;
            c.V0 = c.V0 + 0x62d8;
            c.A0 = c.A0 + c.V0;
        // Both creating paths arrive here with A0 = slot address and A1 = record pointer.
        l14:
            c.RA = 0x801c1004;
            CreateEntityFromLayout_lib(c, m);
        // Every skip path jumps straight here to reload RA and pop the frame.
        l13:
            c.RA = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// Moves the cursor at 0x801D45C4 forward by 10 bytes at a time until it rests on the first
        /// record whose halfword at +0 is at least the signed threshold in A0. Keys are read
        /// unsigned, so 0xFFFE markers must be skipped explicitly, and 0xFFFF, read as 65535,
        /// always stops the scan. Only the cursor in memory changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheRight_lib(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A1 = 0xfffe;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
        l0:
            Interrupts.Poll(c, m);
            c.V1 = 0x801d0000;
            // The cursor is reloaded from memory on each pass because each advance writes it back
            // there.
            c.V1 = mem.ReadU32(c.V1 + 0x45c4);
            c.V0 = mem.ReadU16(c.V1 + 0x0);
            if (c.V0 == c.A1) goto l2;
            c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            if (c.V0 == 0) return;
        l2:
            c.V0 = c.V1 + 0xa;
            c.At = 0x801d0000;
            mem.WriteU32(c.At + 0x45c4, c.V0);
            goto l0;
        }

        /// <summary>
        /// Moves the cursor at 0x801D45C4 backward by 10 bytes until the key at +0 is at or below
        /// the signed threshold in A0, or the key is 0xFFFE. It steps over 0xFFFF, so a cursor that
        /// a forward pass left on the high-end marker comes back into the list. Example: threshold
        /// 0x80, keys 0x40, 0x90, 0xFFFF and the cursor on 0xFFFF: the scan ends on 0x40.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheLeft_lib(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A3 = 0xffff;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 0xfffe;
        l0:
            Interrupts.Poll(c, m);
            c.A1 = 0x801d0000;
            c.A1 = mem.ReadU32(c.A1 + 0x45c4);
            c.V1 = mem.ReadU16(c.A1 + 0x0);
            if (c.V1 == c.A3) goto l1;
            c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) return;
            // This line is reached only when the key is above the threshold. 0xFFFE, read as
            // 65534, always is, so this is where the low-end marker stops the scan.
            if (c.V1 == c.A2) return;
        l1:
            c.V0 = c.A1 - 0xa;
            c.At = 0x801d0000;
            mem.WriteU32(c.At + 0x45c4, c.V0);
            goto l0;
        }

        /// <summary>
        /// Advances the horizontal cursor and offers each record whose +0 key is at or below the
        /// signed bound in A0 to CreateEntityWhenInVerticalRange_lib, unless the record's bitmap
        /// bit is set. It stops on the first key above the bound or on 0xFFFF and leaves the cursor
        /// there. A nonzero byte at 0x801D45CC, set by CreateEntitiesToTheLeft_lib, first causes a
        /// rescan with FindFirstEntityToTheRight_lib at A0 minus the halfword at 0x80097908, after
        /// which the byte is cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheRight_lib(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x801d0000;
            c.V0 = mem.ReadU8(c.V0 + 0x45cc);
            c.SP -= 32;
            // S0 and S1 are callee-saved, so they are spilled at +0x10 and +0x14 before being
            // reused for the bound and the bitmap base, with RA at +0x18; l5 restores all three.
            mem.WriteU32((uint)(c.SP + 0x10), c.S0);
            c.S0 = c.A0;
            mem.WriteU32((uint)(c.SP + 0x18), c.RA);
            if (c.V0 != 0) goto l0;
            mem.WriteU32((uint)(c.SP + 0x14), c.S1);
            goto l1;
        l0:
            mem.WriteU32((uint)(c.SP + 0x14), c.S1);
            c.A0 = 0x80090000;
            c.A0 = mem.ReadU16(c.A0 + 0x7908);
            // The rescan threshold is computed from A0 before it is sign-extended; only the
            // difference is sign-extended.
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801c10f4;
            FindFirstEntityToTheRight_lib(c, m);
            c.At = 0x801d0000;
            mem.WriteU8(c.At + 0x45cc, 0);
        l1:
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            // S1 holds the base of a bit array of 32-bit words at 0x80097428 for the whole loop.
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 0x7428;
        l2:
            Interrupts.Poll(c, m);
            c.A1 = 0x801d0000;
            c.A1 = mem.ReadU32(c.A1 + 0x45c4);
            c.V1 = mem.ReadU16(c.A1 + 0x0);
            c.V0 = 0xffff;
            // 0xFFFF ends the forward pass, and the cursor stays on it.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                goto l5;
            }
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) goto l4;
            // The high byte n of the halfword at +6 selects a bit. If n is 0 there is no bit and
            // the record is always offered; otherwise n − 1 addresses word (n − 1) >> 5 and bit (n
            // − 1) & 31. Adding 0xFF and masking gives n − 1 mod 256, so n = 0 turns into 0xFF.
            // Example: n = 0x23 gives 0x22, which is word 1 at 0x8009742C, bit 2.
            c.V0 = mem.ReadU16(c.A1 + 0x6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0xff;
            c.V1 = c.A0 & 0xff;
            c.V0 = 0xff;
            if (c.V1 == c.V0)
            {
                c.V1 = c.V1 >> 5;
                goto l6;
            }
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 0x1f;
            c.V0 = 1;
            c.V1 = mem.ReadU32(c.V1 + 0x0);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            // A set bit means the record is passed over; a clear bit lets it through.
            if (c.V0 == 0) goto l6;
            goto l7;
        l4:
            goto l5;
        l6:
            c.A0 = c.A1;
            c.RA = 0x801c117c;
            CreateEntityWhenInVerticalRange_lib(c, m);
        // Whether or not the record was offered, the stored cursor is stepped forward by 10 bytes.
        l7:
            c.V0 = 0x801d0000;
            c.V0 = mem.ReadU32(c.V0 + 0x45c4);
            c.V0 = c.V0 + 0xa;
            c.At = 0x801d0000;
            mem.WriteU32(c.At + 0x45c4, c.V0);
            goto l2;
        l5:
            c.RA = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 32;
        }

        /// <summary>
        /// Walks the horizontal cursor backward, offering each record whose key is at least the
        /// bound in A0 after the same bitmap filter, and stops on 0xFFFE or on a key below the
        /// bound. A negative 16-bit bound is clamped to 0 first. When the byte at 0x801D45CC is
        /// zero, the cursor is first re-placed with FindFirstEntityToTheLeft_lib and the byte is
        /// set to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheLeft_lib(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32((uint)(c.SP + 0x10), c.S0);
            c.S0 = c.A0;
            // Bit 15 of the bound is tested through the sign bit after shifting. Example: 0xFFC0
            // (−64) becomes 0.
            c.A0 = c.A0 << 16;
            mem.WriteU32((uint)(c.SP + 0x18), c.RA);
            if ((int)c.A0 >= 0)
            {
                mem.WriteU32((uint)(c.SP + 0x14), c.S1);
                goto l0;
            }
            mem.WriteU32((uint)(c.SP + 0x14), c.S1);
            c.S0 = 0;
        l0:
            c.V0 = 0x801d0000;
            c.V0 = mem.ReadU8(c.V0 + 0x45cc);
            // A zero byte means the cursor was last placed for a forward scan, so it is
            // repositioned before walking left.
            if (c.V0 == 0) goto l1;
            c.V0 = c.S0 << 16;
            goto l2;
        l1:
            c.V0 = c.S0 << 16;
            c.A0 = 0x80090000;
            c.A0 = mem.ReadU16(c.A0 + 0x7908);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801c1204;
            FindFirstEntityToTheLeft_lib(c, m);
            // Setting the byte to 1 makes the next CreateEntitiesToTheRight_lib call rescan
            // forward.
            c.V0 = 1;
            c.At = 0x801d0000;
            mem.WriteU8(c.At + 0x45cc, (byte)c.V0);
            c.V0 = c.S0 << 16;
        l2:
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 0x7428;
        l4:
            Interrupts.Poll(c, m);
            c.A1 = 0x801d0000;
            c.A1 = mem.ReadU32(c.A1 + 0x45c4);
            c.V1 = mem.ReadU16(c.A1 + 0x0);
            c.V0 = 0xfffe;
            // 0xFFFE ends the backward pass.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                goto l3;
            }
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            // Keys below the bound end the walk; a key equal to the bound is still offered.
            if (c.V0 != 0) goto l6;
            c.V0 = mem.ReadU16(c.A1 + 0x6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0xff;
            c.V1 = c.A0 & 0xff;
            c.V0 = 0xff;
            if (c.V1 == c.V0)
            {
                c.V1 = c.V1 >> 5;
                goto l7;
            }
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 0x1f;
            c.V0 = 1;
            c.V1 = mem.ReadU32(c.V1 + 0x0);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0) goto l7;
            goto l8;
        l6:
            goto l3;
        l7:
            c.A0 = c.A1;
            c.RA = 0x801c1290;
            CreateEntityWhenInVerticalRange_lib(c, m);
        l8:
            c.V0 = 0x801d0000;
            c.V0 = mem.ReadU32(c.V0 + 0x45c4);
            // Steps back one 10-byte record.
            c.V0 = c.V0 - 0xa;
            c.At = 0x801d0000;
            mem.WriteU32(c.At + 0x45c4, c.V0);
            goto l4;
        l3:
            c.RA = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 32;
        }

        /// <summary>
        /// Same forward scan as FindFirstEntityToTheRight_lib, but it moves the cursor at
        /// 0x801D45C8 and uses the halfword at +2 as the key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityAbove_lib(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A1 = 0xfffe;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
        l0:
            Interrupts.Poll(c, m);
            c.V1 = 0x801d0000;
            c.V1 = mem.ReadU32(c.V1 + 0x45c8);
            c.V0 = mem.ReadU16(c.V1 + 0x2);
            if (c.V0 == c.A1) goto l1;
            c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            if (c.V0 == 0) return;
        l1:
            c.V0 = c.V1 + 0xa;
            c.At = 0x801d0000;
            mem.WriteU32(c.At + 0x45c8, c.V0);
            goto l0;
        }

        /// <summary>
        /// Same backward scan as FindFirstEntityToTheLeft_lib, applied to the cursor at 0x801D45C8
        /// with the key at +2. It steps over 0xFFFF and stops at 0xFFFE or at the first key not
        /// above the threshold.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityBelow_lib(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A3 = 0xffff;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 0xfffe;
        l0:
            Interrupts.Poll(c, m);
            c.A1 = 0x801d0000;
            c.A1 = mem.ReadU32(c.A1 + 0x45c8);
            c.V1 = mem.ReadU16(c.A1 + 0x2);
            if (c.V1 == c.A3) goto l1;
            c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) return;
            if (c.V1 == c.A2) return;
        l1:
            c.V0 = c.A1 - 0xa;
            c.At = 0x801d0000;
            mem.WriteU32(c.At + 0x45c8, c.V0);
            goto l0;
        }

        /// <summary>
        /// Forward walk of the cursor at 0x801D45C8, keyed by the halfword at +2, using the
        /// direction byte at 0x801D45D0 and the rescan offset at 0x8009790C. Each record passes the
        /// same +6 bitmap filter as the horizontal walk and then goes to
        /// CreateEntityWhenInHorizontalRange_lib, which also checks its +0 key against the window
        /// around 0x8011308E.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesAbove_lib(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x801d0000;
            c.V0 = mem.ReadU8(c.V0 + 0x45d0);
            c.SP -= 32;
            mem.WriteU32((uint)(c.SP + 0x10), c.S0);
            c.S0 = c.A0;
            mem.WriteU32((uint)(c.SP + 0x18), c.RA);
            if (c.V0 != 0) goto l0;
            mem.WriteU32((uint)(c.SP + 0x14), c.S1);
            goto l1;
        l0:
            mem.WriteU32((uint)(c.SP + 0x14), c.S1);
            c.A0 = 0x80090000;
            c.A0 = mem.ReadU16(c.A0 + 0x790c);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801c13a8;
            FindFirstEntityAbove_lib(c, m);
            c.At = 0x801d0000;
            // Clearing the byte marks the cursor as placed for forward scans.
            mem.WriteU8(c.At + 0x45d0, 0);
        l1:
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 0x7428;
        l2:
            Interrupts.Poll(c, m);
            c.A1 = 0x801d0000;
            c.A1 = mem.ReadU32(c.A1 + 0x45c8);
            c.V1 = mem.ReadU16(c.A1 + 0x2);
            c.V0 = 0xffff;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                goto l5;
            }
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) goto l4;
            c.V0 = mem.ReadU16(c.A1 + 0x6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0xff;
            c.V1 = c.A0 & 0xff;
            c.V0 = 0xff;
            if (c.V1 == c.V0)
            {
                c.V1 = c.V1 >> 5;
                goto l6;
            }
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 0x1f;
            c.V0 = 1;
            c.V1 = mem.ReadU32(c.V1 + 0x0);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0) goto l6;
            goto l7;
        l4:
            goto l5;
        l6:
            c.A0 = c.A1;
            c.RA = 0x801c1430;
            CreateEntityWhenInHorizontalRange_lib(c, m);
        l7:
            c.V0 = 0x801d0000;
            c.V0 = mem.ReadU32(c.V0 + 0x45c8);
            c.V0 = c.V0 + 0xa;
            c.At = 0x801d0000;
            mem.WriteU32(c.At + 0x45c8, c.V0);
            goto l2;
        l5:
            c.RA = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 32;
        }

        /// <summary>
        /// Loop head of the CreateEntitiesAbove_lib walk as a separate method. It expects S0 to
        /// hold the signed bound, S1 the bitmap base 0x80097428, and the 32-byte frame of
        /// CreateEntitiesAbove_lib to be on the stack. It exits through func_801C1450 on 0xFFFF or
        /// on a key above the bound. When the +6 high byte is 0 it goes to func_801C1428. Otherwise
        /// it continues through Dispatcher.Call at 0x801c1408 with V1 holding the word offset and
        /// A0 the biased bit number, the state func_801C1408_lib starts from. Unlike the inline
        /// loop, it does not poll interrupts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C13C0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A1 = 0x801d0000;
            c.A1 = mem.ReadU32(c.A1 + 0x45c8);
            c.V1 = mem.ReadU16(c.A1 + 0x2);
            c.V0 = 0xffff;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                func_801C1450(c, m); return;
            }
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) goto l1;
            func_801C1450(c, m); return;
        l1:
            c.V0 = mem.ReadU16(c.A1 + 0x6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0xff;
            c.V1 = c.A0 & 0xff;
            c.V0 = 0xff;
            if (c.V1 != c.V0) goto l3;
            c.V1 = c.V1 >> 5;
            func_801C1428(c, m); return;
        l3:
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            Dispatcher.Call(c, m, 0x801c1408);
        }

        /// <summary>
        /// Finishes the bitmap test begun in func_801C13C0 by adding S1 to the word offset in V1
        /// and testing bit A0 &amp; 31. It offers the record in A1 when the bit is clear, advances
        /// the cursor at 0x801D45C8 by 10 and re-enters func_801C13C0. Because the loop continues
        /// by calling, each record visited adds a nested call until func_801C1450 ends the chain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1408_lib(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 0x1f;
            c.V0 = 1;
            c.V1 = mem.ReadU32(c.V1 + 0x0);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0) goto l4;
            goto l5;
        l4:
            c.A0 = c.A1;
            c.RA = 0x801c1430;
            CreateEntityWhenInHorizontalRange_lib(c, m);
        l5:
            c.V0 = 0x801d0000;
            c.V0 = mem.ReadU32(c.V0 + 0x45c8);
            c.V0 = c.V0 + 0xa;
            c.At = 0x801d0000;
            mem.WriteU32(c.At + 0x45c8, c.V0);
            func_801C13C0(c, m);
        }

        /// <summary>
        /// Path for a +6 high byte of zero: offers the record in A1 with no bitmap test, advances
        /// the cursor by 10 and returns to func_801C13C0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1428(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A0 = c.A1;
            c.RA = 0x801c1430;
            CreateEntityWhenInHorizontalRange_lib(c, m);
            c.V0 = 0x801d0000;
            c.V0 = mem.ReadU32(c.V0 + 0x45c8);
            c.V0 = c.V0 + 0xa;
            c.At = 0x801d0000;
            mem.WriteU32(c.At + 0x45c8, c.V0);
            func_801C13C0(c, m);
        }

        /// <summary>
        /// Ends the chain by reloading RA, S1 and S0 from offsets 24, 20 and 16 and popping 32
        /// bytes. It only balances the stack when SP still points at a frame laid out by
        /// CreateEntitiesAbove_lib.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1450(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.RA = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 32;
        }

        /// <summary>
        /// Backward walk of the cursor at 0x801D45C8, with the same clamp, rescan and flag rules as
        /// CreateEntitiesToTheLeft_lib. It uses the +2 key, the direction byte at 0x801D45D0, the
        /// offset at 0x8009790C and FindFirstEntityBelow_lib. Records that pass the +6 bitmap
        /// filter go to CreateEntityWhenInHorizontalRange_lib.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesBelow_lib(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32((uint)(c.SP + 0x10), c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            mem.WriteU32((uint)(c.SP + 0x18), c.RA);
            if ((int)c.A0 >= 0)
            {
                mem.WriteU32((uint)(c.SP + 0x14), c.S1);
                goto l0;
            }
            mem.WriteU32((uint)(c.SP + 0x14), c.S1);
            c.S0 = 0;
        l0:
            c.V0 = 0x801d0000;
            c.V0 = mem.ReadU8(c.V0 + 0x45d0);
            if (c.V0 == 0) goto l1;
            c.V0 = c.S0 << 16;
            goto l2;
        l1:
            c.V0 = c.S0 << 16;
            c.A0 = 0x80090000;
            c.A0 = mem.ReadU16(c.A0 + 0x790c);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801c14b8;
            FindFirstEntityBelow_lib(c, m);
            c.V0 = 1;
            c.At = 0x801d0000;
            // Setting 0x801D45D0 to 1 makes the next CreateEntitiesAbove_lib call rescan before it
            // walks.
            mem.WriteU8(c.At + 0x45d0, (byte)c.V0);
            c.V0 = c.S0 << 16;
        l2:
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 0x7428;
        l4:
            Interrupts.Poll(c, m);
            c.A1 = 0x801d0000;
            c.A1 = mem.ReadU32(c.A1 + 0x45c8);
            c.V1 = mem.ReadU16(c.A1 + 0x2);
            c.V0 = 0xfffe;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                goto l3;
            }
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            if (c.V0 != 0) goto l6;
            c.V0 = mem.ReadU16(c.A1 + 0x6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0xff;
            c.V1 = c.A0 & 0xff;
            c.V0 = 0xff;
            if (c.V1 == c.V0)
            {
                c.V1 = c.V1 >> 5;
                goto l7;
            }
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 0x1f;
            c.V0 = 1;
            c.V1 = mem.ReadU32(c.V1 + 0x0);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0) goto l7;
            goto l8;
        l6:
            goto l3;
        l7:
            c.A0 = c.A1;
            c.RA = 0x801c1544;
            CreateEntityWhenInHorizontalRange_lib(c, m);
        l8:
            c.V0 = 0x801d0000;
            c.V0 = mem.ReadU32(c.V0 + 0x45c8);
            // Steps back one 10-byte record.
            c.V0 = c.V0 - 0xa;
            c.At = 0x801d0000;
            mem.WriteU32(c.At + 0x45c8, c.V0);
            goto l4;
        l3:
            c.RA = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 32;
        }

        /// <summary>
        /// Runs the setup, then WidescreenPatch.PostInitRoomEntities with the same context, so the
        /// patch sees the cursors and registers exactly as the setup left them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_lib(CpuContext c, IMemory m)
        {
            InitRoomEntities_lib_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }

        /// <summary>
        /// Sets up both cursors for the index in A0 and creates the first horizontal batch. The
        /// list pointers come from two tables of 32-bit words at 0x80180520 and 0x801805F4, each
        /// indexed by A0 × 4. When the first list does not start with 0xFFFE, it is a header of
        /// 6-byte choices; one is picked at random by weight, and both cursors move to the chosen
        /// variant. Afterwards the horizontal cursor is walked from the window's lower edge to its
        /// upper edge, and the vertical cursor is only positioned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_lib_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 32;
            c.A0 = c.A0 << 2;
            mem.WriteU32((uint)(c.SP + 0x18), c.RA);
            mem.WriteU32((uint)(c.SP + 0x14), c.S1);
            mem.WriteU32((uint)(c.SP + 0x10), c.S0);
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.A1 = mem.ReadU32(c.At + 0x520);
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.V0 = mem.ReadU32(c.At + 0x5f4);
            c.S1 = 0x80110000;
            c.S1 = c.S1 + 0x3084;
            c.At = 0x801d0000;
            mem.WriteU32(c.At + 0x45c4, c.A1);
            c.At = 0x801d0000;
            mem.WriteU32(c.At + 0x45c8, c.V0);
            c.V1 = mem.ReadU16(c.A1 + 0x0);
            c.V0 = 0xfffe;
            // A first halfword of 0xFFFE means both lists are used as read from the tables, and
            // the header steps are skipped.
            if (c.V1 == c.V0) goto l0;
            c.V0 = c.A1 + 0x2;
            c.At = 0x801d0000;
            mem.WriteU32(c.At + 0x45c4, c.V0);
            c.RA = 0x801c15e0;
            // The low byte of Random_lib's result, 0–255, is the roll; A1 counts the choices that
            // are skipped.
            Random_lib(c, m);
            c.A0 = c.V0 & 0xff;
            c.A1 = 0;
        l1:
            Interrupts.Poll(c, m);
            c.V1 = 0x801d0000;
            c.V1 = mem.ReadU32(c.V1 + 0x45c4);
            c.V0 = c.V1 + 0x2;
            c.At = 0x801d0000;
            mem.WriteU32(c.At + 0x45c4, c.V0);
            c.V0 = mem.ReadU16(c.V1 + 0x0);
            // Each choice starts with a weight halfword that is subtracted from the roll. The
            // first choice that drives the roll negative, as a signed 16-bit value, wins. Example:
            // roll 100 with weights 60 and 50 gives 40, then −10, so choice 1 is taken.
            c.V0 = c.A0 - c.V0;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 < 0) goto l2;
            c.V0 = c.V1 + 0x6;
            c.At = 0x801d0000;
            mem.WriteU32(c.At + 0x45c4, c.V0);
            c.A1 = c.A1 + 1;
            goto l1;
        l2:
            c.V0 = mem.ReadU16(c.V1 + 0x4);
            c.V1 = mem.ReadU16(c.V1 + 0x2);
            c.V0 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.At = 0x801d0000;
            mem.WriteU32(c.At + 0x45c4, c.V0);
            // The same choice index picks the vertical list at base + 4 + A1 × 4, which skips the
            // first 4 bytes of the vertical table. That slot again holds the pointer as a low
            // halfword at +0 and a high one at +2. Example: A1 = 1 reads base + 8.
            c.V0 = c.A1 << 16;
            c.V0 = (uint)((int)c.V0 >> 14);
            c.V1 = 0x801d0000;
            c.V1 = mem.ReadU32(c.V1 + 0x45c8);
            c.V0 = c.V0 + 0x4;
            c.V0 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.V0 + 0x2);
            c.At = 0x801d0000;
            mem.WriteU32(c.At + 0x45c8, c.V0);
            c.V0 = mem.ReadU16(c.V0 + 0x0);
            c.V1 = c.V1 << 16;
            c.V1 = c.V1 + c.V0;
            c.At = 0x801d0000;
            mem.WriteU32(c.At + 0x45c8, c.V1);
        l0:
            c.A0 = mem.ReadU16(c.S1 + 0xa);
            c.V0 = c.A0 - 0x40;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) goto l3;
            c.S0 = c.A0 + 0x140;
            c.A1 = 0;
            goto l4;
        l3:
            c.S0 = c.A0 + 0x140;
        l4:
            c.A0 = c.A1 << 16;
            c.At = 0x801d0000;
            // Both direction bytes start at 0, which matches the forward scans below, so
            // CreateEntitiesToTheRight_lib does not rescan.
            mem.WriteU8(c.At + 0x45cc, 0);
            c.At = 0x801d0000;
            mem.WriteU8(c.At + 0x45d0, 0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801c16b8;
            // Moves past records left of the lower edge without creating them; the next call then
            // creates those up to the upper edge.
            FindFirstEntityToTheRight_lib(c, m);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801c16c4;
            CreateEntitiesToTheRight_lib(c, m);
            // The vertical cursor is placed at the halfword at 0x80113092 plus 0x120, and nothing
            // is created for it here.
            c.A0 = mem.ReadU16(c.S1 + 0xe);
            c.A0 = c.A0 + 0x120;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801c16dc;
            FindFirstEntityAbove_lib(c, m);
            c.RA = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 32;
        }

    } // class SoTN_lib
} // namespace Recompiled
