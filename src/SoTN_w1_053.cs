/*
 * Updates weapon and effect records held in emulated memory, working only through the registers of
 * a shared CpuContext: arguments arrive in A0 to A2, results leave in V0, and methods that call
 * out first move SP down to save RA and the S registers they use, then restore them before
 * returning. Several methods reach a second record through the pointer word at 0x80070000 -
 * 0x3C48, or read fields of the record at 0x800733D8 at the same offsets they write in the target
 * entity. The word at 0x80180000 - 0x1D98 acts as a bank selector that picks palette halves, slot
 * offsets and colour bytes. The three large handlers are per-call state machines keyed on the
 * halfword at entity +44: state 0 sets the entity up and later states advance it. Calls out go
 * through Dispatcher.Call or SoTN_main with RA set to the return address first.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static class SoTN_w1_053
{
    /// <summary>
    /// Clears an entity record whose address arrives in A0. If bit 0x800000 of its word at +52 is
    /// set, it first calls the routine whose address is stored at 0x80040000 - 0x384C, passing the
    /// entity's word at +100. It then writes zero to 47 consecutive words, which is 188 bytes,
    /// offsets 0 through 184.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w1_053(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // SP is updated through a ref, so lowering it here lowers the caller's SP; the matching
        // raise before returning must stay paired with this 24-byte drop.
        ref uint _sp = ref c.SP;
        _sp -= 24;
        // S0 is spilled before it is reused to hold the entity, because the dispatched call below
        // may clobber A0 but is expected to keep S0.
        mem.WriteU32(_sp + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(_sp + 20, c.RA);
        // Only bit 0x800000 of the word at +52 is tested; every other bit is ignored.
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.V1 = 0x800000u;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0)
        {
            // The call target is read from memory at run time, so any routine stored in that slot
            // receives the entity's word at +100 in A0.
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x384C);
            c.A0 = mem.ReadU32(c.S0 + 100);
            c.RA = 0x8017E2B8u;
            Dispatcher.Call(c, m, c.V0);
        }
        // The loop pointer starts at the entity base, V1 counts the words cleared, and A1 holds
        // the limit 0x2F (47).
        c.A0 = c.S0;
        c.A1 = 0x2Fu;
        c.V1 = 0;
        while (true)
        {
            // Polled once per iteration so the wait for interrupts is not held off for all 47
            // stores.
            Interrupts.Poll(c, m);
            mem.WriteU32(c.A0, 0);
            c.V1 = c.V1 + 1;
            // The store happens before the compare, so the loop always clears at least one word;
            // V1 reaches 47 after the 47th store and the loop exits without advancing A0 again.
            c.V0 = (int)c.V1 < (int)c.A1 ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }
            c.A0 = c.A0 + 4;
        }
        // After the loop A0 is moved one more word, leaving it at entity + 188 when the method
        // returns.
        c.A0 = c.A0 + 4;
        // RA and S0 are restored from the frame before SP is raised back by 24.
        c.RA = mem.ReadU32(_sp + 20);
        c.S0 = mem.ReadU32(_sp + 16);
        _sp = _sp + 24;
    }

    /// <summary>
    /// Copies 384 halfwords of a palette into one of two 768-byte banks and then passes the buffer
    /// to LoadImage. A0 selects a source pointer from a word table at 0x80180000 - 0x1D9C, and the
    /// bank is chosen by the flag word at 0x80180000 - 0x1D98. A null source pointer skips both the
    /// copy and the LoadImage call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w1_053(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        ref uint _sp = ref c.SP;
        _sp -= 32;
        c.V1 = 0x80180000u;
        // V1 takes the bank flag; it is scaled below to pick the destination half.
        c.V1 = mem.ReadU32(c.V1 - 0x1D98);
        // A0 is an index into a table of 4-byte pointers, so it is multiplied by 4; index 3 reads
        // the word at 0x80180000 - 0x1D9C + 12.
        c.A0 = c.A0 << 2;
        mem.WriteU32(_sp + 24, c.RA);
        c.At = 0x80180000u;
        c.At = c.At + c.A0;
        c.A1 = mem.ReadU32(c.At - 0x1D9C);
        // V0 = flag * 3 * 256 = flag * 0x300, so flag 0 writes at the buffer base and flag 1
        // writes 768 bytes further on.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 8;
        // The buffer base is 0x80070000 - 0x1234; the bank offset is added in both branches.
        c.V1 = 0x80070000u;
        c.V1 = c.V1 - 0x1234;
        // With a zero table entry nothing is copied and no image load is issued; only the frame is
        // unwound.
        if (c.A1 == 0)
        {
            c.V1 = c.V0 + c.V1;
        }
        else
        {
            c.V1 = c.V0 + c.V1;
            c.A0 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Halfwords are copied one at a time, with source and destination each advanced by
                // 2.
                c.V0 = mem.ReadU16(c.A1);
                c.A1 = c.A1 + 2;
                c.A0 = c.A0 + 1;
                mem.WriteU16(c.V1, (ushort)c.V0);
                // A0 counts copied halfwords; the loop stops once 384 have been written, which is
                // 768 bytes and matches the 0x300 bank stride.
                c.V0 = (int)c.A0 < 384 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.V1 + 2;
            }
            c.V1 = c.V1 + 2;
            // Four halfwords are built on the stack at SP+16 to SP+22: 0, 0xF1, 0x100 and 3, and
            // their address is passed as the first argument to LoadImage.
            c.V0 = 0x100u;
            mem.WriteU16(_sp + 20, (ushort)c.V0);
            c.V0 = 3u;
            mem.WriteU16(_sp + 22, (ushort)c.V0);
            c.V0 = 0xF1u;
            c.A0 = _sp + 16;
            // The data pointer passed is always the buffer base at bank 0, not the bank just
            // written; 0x100 times 3 is 768 halfwords, which is the size of both 384-halfword
            // banks together.
            c.A1 = 0x80070000u;
            c.A1 = c.A1 - 0x1234;
            mem.WriteU16(_sp + 16, (ushort)0);
            mem.WriteU16(_sp + 18, (ushort)c.V0);
            c.RA = 0x8017E374u;
            SoTN_main.LoadImage(c, m);
        }
        c.RA = mem.ReadU32(_sp + 24);
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Stores A0 into a slot of the table whose base pointer is at 0x80040000 - 0x3878: offset 0x40
    /// when the bank flag is zero, and 0x48 when it is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w1_053(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32(c.V1 - 0x3878);
        c.V0 = 0x80180000u;
        c.V0 = mem.ReadU32(c.V0 - 0x1D98);
        // The bank flag only moves the slot by 8 bytes; any nonzero value selects the second slot.
        if (c.V0 == 0)
        {
            c.V1 = c.V1 + 0x40;
        }
        else
        {
            c.V1 = c.V1 + 0x40;
            c.V1 = c.V1 + 8;
        }
        mem.WriteU32(c.V1, c.A0);
        return;
    }

    /// <summary>
    /// Same as SetSpriteBank1 but writes at 0x44 for bank 0 and at 0x4C otherwise, so the two
    /// banks' slots stay 8 bytes apart.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w1_053(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32(c.V1 - 0x3878);
        c.V0 = 0x80180000u;
        c.V0 = mem.ReadU32(c.V0 - 0x1D98);
        if (c.V0 == 0)
        {
            c.V1 = c.V1 + 0x44;
        }
        else
        {
            c.V1 = c.V1 + 0x44;
            c.V1 = c.V1 + 8;
        }
        mem.WriteU32(c.V1, c.A0);
        return;
    }

    /// <summary>
    /// Writes the low byte of A0 to +0xAC of the record pointed to by the word at 0x80070000 -
    /// 0x3C48, then zeroes that record's halfwords at +82 and +80.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w1_053(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48);
        mem.WriteU8(c.V0 + 0xAC, (byte)c.A0);
        // The pointer is loaded again rather than reused, so the record is addressed through the
        // global slot for each store.
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48);
        mem.WriteU16(c.V0 + 82, (ushort)0);
        mem.WriteU16(c.V0 + 80, (ushort)0);
        return;
    }

    /// <summary>
    /// Moves the signed word at +8 of the record addressed by 0x80070000 - 0x3C48 toward zero by A0
    /// and clamps at zero, so the sign never flips. Example: -0x3000 with A0 = 0x2000 becomes
    /// -0x1000; -0x1000 with A0 = 0x2000 would become +0x1000 and is stored as 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w1_053(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48);
        c.V0 = mem.ReadU32(c.V1 + 8);
        // The sign of the current value chooses the direction: negative values have A0 added and
        // non-negative ones have it subtracted.
        if ((int)c.V0 < 0)
        {
            c.V0 = c.A0 + c.V0;
            // A sum still at or below zero is kept as it is; a positive one means it crossed zero.
            if ((int)c.V0 <= 0)
            {
                mem.WriteU32(c.V1 + 8, c.V0);
                return;
            }
            // The overshoot is written and then at once overwritten with 0, so the final value of
            // the field is 0.
            mem.WriteU32(c.V1 + 8, c.V0);
            mem.WriteU32(c.V1 + 8, 0);
            return;
        }
        // A value of exactly 0 takes this path, and 0 - A0 for a positive A0 goes negative and is
        // clamped back to 0.
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0)
        {
            mem.WriteU32(c.V1 + 8, c.V0);
            return;
        }
        // The same write-then-zero pair as the negative branch leaves the field at 0.
        mem.WriteU32(c.V1 + 8, c.V0);
        mem.WriteU32(c.V1 + 8, 0);
        return;
    }

    /// <summary>
    /// Same clamp-toward-zero step as DecelerateX, applied to the signed word at +12 of the same
    /// record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w1_053(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48);
        c.V0 = mem.ReadU32(c.V1 + 12);
        if ((int)c.V0 < 0)
        {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0)
            {
                mem.WriteU32(c.V1 + 12, c.V0);
                return;
            }
            mem.WriteU32(c.V1 + 12, c.V0);
            mem.WriteU32(c.V1 + 12, 0);
            return;
        }
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0)
        {
            mem.WriteU32(c.V1 + 12, c.V0);
            return;
        }
        mem.WriteU32(c.V1 + 12, c.V0);
        mem.WriteU32(c.V1 + 12, 0);
        return;
    }

    /// <summary>
    /// Stores A0 as the word at +8 of the record addressed by 0x80070000 - 0x3C48, negated when
    /// that record's halfword at +20 equals 1. Example: A0 = 0x18000 with +20 = 1 stores
    /// 0xFFFE8000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w1_053(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A1 = 0x80070000u;
        c.A1 = mem.ReadU32(c.A1 - 0x3C48);
        c.V1 = mem.ReadU16(c.A1 + 20);
        c.V0 = 1u;
        // Only the value 1 negates; 0 and any other value store A0 unchanged.
        if (c.V1 == c.V0)
        {
            c.A0 = 0u - c.A0;
        }
        mem.WriteU32(c.A1 + 8, c.A0);
        return;
    }

    /// <summary>
    /// Acts on the argument in A0. With 0 it calls 0x8017E280 on the record at 0x80073F98. With 1
    /// it makes the same call only if the halfword at 0x80072F68 is nonzero, and then clears that
    /// halfword. Any other value does nothing beyond the frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w1_053(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        ref uint _sp = ref c.SP;
        _sp -= 24;
        mem.WriteU32(_sp + 16, c.S0);
        c.S0 = c.A0;
        // RA is saved on both paths; only the zero path makes the first call.
        if (c.S0 != 0)
        {
            mem.WriteU32(_sp + 20, c.RA);
        }
        else
        {
            // The zero case passes the fixed record at 0x80073F98, not the argument.
            mem.WriteU32(_sp + 20, c.RA);
            c.A0 = 0x80070000u;
            c.A0 = c.A0 + 0x3F98;
            c.RA = 0x8017E4D8u;
            Dispatcher.Call(c, m, 0x8017E280u);
        }
        // S0 still holds the original argument here, so an argument of 0 fails this test and is
        // not handled twice.
        c.V0 = 1u;
        if (c.S0 == c.V0)
        {
            c.S0 = 0x80070000u;
            c.S0 = c.S0 + 0x2F68;
            // S0 is reused as the address of the guard halfword at 0x80072F68; it is restored from
            // the frame at the end.
            c.V0 = mem.ReadU16(c.S0);
            if (c.V0 != 0)
            {
                c.A0 = 0x80070000u;
                c.A0 = c.A0 + 0x3F98;
                c.RA = 0x8017E50Cu;
                Dispatcher.Call(c, m, 0x8017E280u);
                // The guard is cleared after the call, so a second call with argument 1 makes no
                // call until something sets it again.
                mem.WriteU16(c.S0, (ushort)0);
            }
        }
        c.RA = mem.ReadU32(_sp + 20);
        c.S0 = mem.ReadU32(_sp + 16);
        _sp = _sp + 24;
        return;
    }

    /// <summary>
    /// Fills weapon fields of the entity in A0 from a descriptor that the routine at 0x80040000 -
    /// 0x3830 writes into a buffer at SP+16. A1 picks how much is copied: 0 or 1 copies seven
    /// fields and calls the routine at 0x80040000 - 0x37FC, 2 copies only +64, and negative or
    /// larger values copy nothing. The +60 check at the end runs for every mode.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w1_053(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        ref uint _sp = ref c.SP;
        // The 88-byte frame holds the descriptor buffer from SP+16 plus saved S0, S1 and RA at
        // SP+72 to SP+80.
        _sp -= 88;
        mem.WriteU32(_sp + 72, c.S0);
        c.S0 = c.A0;
        c.A0 = 0x80180000u;
        c.A0 = mem.ReadU32(c.A0 - 0x1D98);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3830);
        mem.WriteU32(_sp + 76, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(_sp + 80, c.RA);
        // The fill routine gets the bank flag in A0, the buffer address in A1 and the entity's
        // sign-extended halfword at +174 in A2.
        c.A2 = (uint)(short)mem.ReadU16(c.S0 + 174);
        c.A1 = _sp + 16;
        c.RA = 0x8017E558u;
        Dispatcher.Call(c, m, c.V0);
        // A negative mode reaches the +60 check without copying; V0 is computed there but not
        // used.
        if ((int)c.S1 < 0)
        {
            c.V0 = (int)c.S1 < 2 ? 1u : 0u;
        }
        else
        {
            c.V0 = (int)c.S1 < 2 ? 1u : 0u;
            // Modes 0 and 1 copy buffer +8 to +64, +12 to +66, +40 to +60, byte +26 to +73, +38 to
            // +88, +42 to +106 and +48 to +50.
            if (c.V0 != 0)
            {
                // The 2 loaded into V0 is replaced by the next load; the copies use only the
                // buffer offsets.
                c.V0 = 2u;
                c.V0 = mem.ReadU16(_sp + 24);
                mem.WriteU16(c.S0 + 64, (ushort)c.V0);
                c.V0 = mem.ReadU16(_sp + 28);
                mem.WriteU16(c.S0 + 66, (ushort)c.V0);
                c.V0 = mem.ReadU16(_sp + 56);
                mem.WriteU16(c.S0 + 60, (ushort)c.V0);
                c.V0 = mem.ReadU8(_sp + 42);
                mem.WriteU8(c.S0 + 73, (byte)c.V0);
                c.V0 = mem.ReadU16(_sp + 54);
                mem.WriteU16(c.S0 + 88, (ushort)c.V0);
                c.V0 = mem.ReadU16(_sp + 58);
                mem.WriteU16(c.S0 + 106, (ushort)c.V0);
                c.V0 = mem.ReadU16(_sp + 64);
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                // After the copy, the entity is passed to the routine whose address is read from
                // 0x80040000 - 0x37FC.
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x37FC);
                c.A0 = c.S0;
                c.RA = 0x8017E5E0u;
                Dispatcher.Call(c, m, c.V0);
            }
            else
            {
                // Mode 2 copies only buffer +8 into +64; modes 3 and above skip this store.
                c.V0 = 2u;
                if (c.S1 == c.V0)
                {
                    c.V0 = mem.ReadU16(_sp + 24);
                    mem.WriteU16(c.S0 + 64, (ushort)c.V0);
                }
            }
        }
        // This check reads +60 after any copy, so a descriptor that sets +60 to 4 has +64 forced
        // to 255 whatever mode was used.
        c.V1 = mem.ReadU16(c.S0 + 60);
        c.V0 = 4u;
        // In the not-4 branch the 255 is loaded but not stored; only the equal branch writes it.
        if (c.V1 != c.V0)
        {
            c.V0 = 255u;
        }
        else
        {
            c.V0 = 255u;
            mem.WriteU16(c.S0 + 64, (ushort)c.V0);
        }
        c.RA = mem.ReadU32(_sp + 80);
        c.S1 = mem.ReadU32(_sp + 76);
        c.S0 = mem.ReadU32(_sp + 72);
        c.SP = c.SP + 88;
        return;
    }

    /// <summary>
    /// Runs one step of an attack entity tied to the record at 0x800733D8. It copies that record's
    /// position and facing, picks a 16-byte entry by bits 8 to 14 of +48, and keeps the entity
    /// alive only while the byte counter at 0x80073484 lies in the entry's 7-value window and the
    /// halfword at 0x80072F66 is set. State 0 sets up sprite, flags and an optional effect call.
    /// Every surviving step stores the window offset and asks the routine at 0x80040000 - 0x37EC
    /// whether to continue.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w1_053(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        ref uint _sp = ref c.SP;
        // The words at 0x800733D8 and +4 and the halfword at +0x14 land at the entity's +0, +4 and
        // +20, so the two records share these field offsets.
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 + 0x33D8);
        _sp -= 32;
        mem.WriteU32(_sp + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(_sp + 28, c.RA);
        mem.WriteU32(_sp + 24, c.S2);
        mem.WriteU32(_sp + 20, c.S1);
        mem.WriteU32(c.S0, c.V0);
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 + 0x33DC);
        mem.WriteU32(c.S0 + 4, c.V0);
        // S2 takes bits 8 to 14 of +48; for 0x0312, 0x0312 & 0x7FFF = 0x312 and 0x312 >> 8 = 3.
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 0x33EC);
        c.V0 = c.V0 & 0x7FFFu;
        c.S2 = c.V0 >> 8;
        mem.WriteU16(c.S0 + 20, (ushort)c.V1);
        // Entries are 16 bytes, so S1 = 0x80180000 - 0x20B4 + S2 * 16; S2 = 3 gives an offset of
        // 48.
        c.V1 = c.S2 << 4;
        c.V0 = 0x80180000u;
        c.V0 = c.V0 - 0x20B4;
        c.S1 = c.V1 + c.V0;
        // A0 is the shared byte counter and V1 is the entry's start value at +12; a counter below
        // the start skips straight to the destroy call.
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU8(c.A0 + 0x3484);
        c.V1 = mem.ReadU8(c.S1 + 12);
        c.V0 = c.A0 < c.V1 ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = c.V1 + 7;
        }
        else
        {
            c.V0 = c.V1 + 7;
            // The upper bound is start + 7, so with a start of 10 the entity is live for counter
            // values 10 through 16 and is destroyed from 17.
            c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 0x80070000u;
                // A zero halfword at 0x80072F66 also sends the entity to the destroy call.
                c.V0 = mem.ReadU16(c.V0 + 0x2F66);
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    // +44 is the state; the block below runs only on the first live step, and the
                    // state is raised at its end.
                    if (c.V0 == 0)
                    {
                        // The bank 1 sprite slot is set to the address 0x80180000 - 0x2FC0 before
                        // the other fields are filled.
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 - 0x2FC0;
                        c.RA = 0x8017E6D8u;
                        SoTN_w1_053.SetSpriteBank1_w1_053(c, m);
                        c.V1 = 0x80180000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x1D98);
                        // The halfword at +84 takes 0x8010, +22 takes 0x110 and +90 takes 0x64 for
                        // bank 0.
                        c.V0 = 0xFFFF8010u;
                        mem.WriteU16(c.S0 + 84, (ushort)c.V0);
                        c.V0 = 0x110u;
                        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                        c.V0 = 0x64u;
                        if (c.V1 == 0)
                        {
                            mem.WriteU16(c.S0 + 90, (ushort)c.V0);
                        }
                        else
                        {
                            // For a nonzero bank flag these become 0x8012, 0x128 and 0x66: +2 on
                            // +84 and +90, and +0x18 on +22.
                            mem.WriteU16(c.S0 + 90, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 84);
                            c.V1 = mem.ReadU16(c.S0 + 90);
                            c.V0 = c.V0 + 2;
                            mem.WriteU16(c.S0 + 84, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 22);
                            c.V1 = c.V1 + 2;
                            mem.WriteU16(c.S0 + 90, (ushort)c.V1);
                            c.V0 = c.V0 + 0x18;
                            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                        }
                        // The entry halfword at +8 is then added to +22, and +52 is set to
                        // 0x60000.
                        c.V1 = mem.ReadU16(c.S0 + 22);
                        c.A0 = mem.ReadU16(c.S1 + 8);
                        c.V0 = 0x60000u;
                        mem.WriteU32(c.S0 + 52, c.V0);
                        c.V1 = c.V1 + c.A0;
                        mem.WriteU16(c.S0 + 22, (ushort)c.V1);
                        // +36 takes the record's halfword at +0x24 minus 2, and byte +24 starts at
                        // 0x30; two table cases change it to 0x70.
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU16(c.V0 + 0x33FC);
                        c.V1 = 0x30u;
                        mem.WriteU8(c.S0 + 24, (byte)c.V1);
                        c.V0 = c.V0 - 2;
                        mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                        // Only S2 values 0 to 4 index the jump table at 0x80180000 - 0x1D94;
                        // larger values go straight to the 0x8017E524 call.
                        c.V0 = c.S2 < 5u ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S2 << 2;
                        }
                        else
                        {
                            c.V0 = c.S2 << 2;
                            c.At = 0x80180000u;
                            c.At = c.At + c.V0;
                            // The table word is matched against known addresses; each listed case
                            // calls the routine at 0x80040000 - 0x380C with the entity in A0 and
                            // A2 = 0.
                            c.V0 = mem.ReadU32(c.At - 0x1D94);
                            switch (c.V0)
                            {
                                // A1 = ((flag + 1) << 12) | 0x38, which is 0x1038 for bank 0 and
                                // 0x2038 for bank 1.
                                case 0x8017E774u:
                                    c.A0 = c.S0;
                                    c.V0 = 0x70u;
                                    c.A2 = 0u;
                                    mem.WriteU8(c.S0 + 24, (byte)c.V0);
                                    c.A1 = 0x80180000u;
                                    c.A1 = mem.ReadU32(c.A1 - 0x1D98);
                                    c.V0 = 0x80040000u;
                                    c.V0 = mem.ReadU32(c.V0 - 0x380C);
                                    c.A1 = c.A1 + 1;
                                    c.A1 = c.A1 << 12;
                                    c.A1 = c.A1 | 0x38u;
                                    c.RA = 0x8017E7A4u;
                                    Dispatcher.Call(c, m, c.V0);
                                    break;
                                // A1 = ((flag + 1) << 12) + 0xA0038; bank 1 gives 0x2000 + 0xA0038
                                // = 0xA2038.
                                case 0x8017E7ACu:
                                    c.V1 = 0xA0000u;
                                    c.V1 = c.V1 | 0x38u;
                                    c.A0 = c.S0;
                                    c.V0 = 0x70u;
                                    c.A2 = 0u;
                                    mem.WriteU8(c.S0 + 24, (byte)c.V0);
                                    c.A1 = 0x80180000u;
                                    c.A1 = mem.ReadU32(c.A1 - 0x1D98);
                                    c.V0 = 0x80040000u;
                                    c.V0 = mem.ReadU32(c.V0 - 0x380C);
                                    c.A1 = c.A1 + 1;
                                    c.A1 = c.A1 << 12;
                                    c.A1 = c.A1 + c.V1;
                                    c.RA = 0x8017E7E4u;
                                    Dispatcher.Call(c, m, c.V0);
                                    break;
                                // A1 = ((flag + 1) << 12) + 0x140038, and byte +24 keeps the 0x30
                                // set above.
                                case 0x8017E7ECu:
                                    c.V0 = 0x140000u;
                                    c.V0 = c.V0 | 0x38u;
                                    c.A0 = c.S0;
                                    c.A2 = 0u;
                                    c.A1 = 0x80180000u;
                                    c.A1 = mem.ReadU32(c.A1 - 0x1D98);
                                    c.V1 = 0x80040000u;
                                    c.V1 = mem.ReadU32(c.V1 - 0x380C);
                                    c.A1 = c.A1 + 1;
                                    c.A1 = c.A1 << 12;
                                    c.A1 = c.A1 + c.V0;
                                    c.RA = 0x8017E81Cu;
                                    Dispatcher.Call(c, m, c.V1);
                                    break;
                                // This table value makes no call and goes straight on to the
                                // 0x8017E524 call.
                                case 0x8017E81Cu:
                                    break;
                                // Any other table value is called directly and the method returns
                                // at once, skipping the rest of the step.
                                default:
                                    Dispatcher.Call(c, m, c.V0);
                                    return;
                            }
                        }
                        // The entity is passed with A1 = 0, which takes the mode 0 path if
                        // 0x8017E524 is SetWeaponProperties; the state is then moved past 0.
                        c.A0 = c.S0;
                        c.A1 = 0u;
                        c.RA = 0x8017E828u;
                        Dispatcher.Call(c, m, 0x8017E524u);
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }
                    // Byte +172 takes counter - start, 0 through 6 inside the window; with start
                    // 10 and counter 13 it is 3.
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU8(c.V0 + 0x3484);
                    c.V1 = mem.ReadU8(c.S1 + 12);
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU8(c.S0 + 172, (byte)c.V0);
                    c.V1 = 0x80070000u;
                    // The routine at 0x80040000 - 0x3824 runs only when the record's halfword at
                    // +0x52 equals 1 and its halfword at +0x50 equals the entry byte at +13.
                    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x342A);
                    c.V0 = 1u;
                    if (c.V1 == c.V0)
                    {
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU16(c.V1 + 0x3428);
                        c.V0 = mem.ReadU8(c.S1 + 13);
                        if (c.V1 == c.V0)
                        {
                            // That routine gets the entry's halfword at +10 as its only argument.
                            c.A0 = mem.ReadU16(c.S1 + 10);
                            c.V0 = 0x80040000u;
                            c.V0 = mem.ReadU32(c.V0 - 0x3824);
                            c.RA = 0x8017E894u;
                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    // The entry's words at +4 and +0 go in A0 and A1; a negative V0 from this call
                    // ends the entity, and zero or more keeps it.
                    c.A0 = mem.ReadU32(c.S1 + 4);
                    c.A1 = mem.ReadU32(c.S1);
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x37EC);
                    c.RA = 0x8017E8B0u;
                    Dispatcher.Call(c, m, c.V0);
                    // Jumping here skips the destroy call below, which would otherwise follow
                    // every failed check.
                    if ((int)c.V0 >= 0)
                    {
                        goto after_77;
                    }
                }
            }
        }
        // The destroy path passes the entity to 0x8017E280, then jumps past the field copy.
        c.A0 = c.S0;
        c.RA = 0x8017E8C0u;
        Dispatcher.Call(c, m, 0x8017E280u);
        goto after_84;
    // A live entity copies the record's byte at +0x19 and halfwords at +0x1C and +0x22 into +25,
    // +28 and +34.
    after_77:
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU8(c.V0 + 0x33F1);
        mem.WriteU8(c.S0 + 25, (byte)c.V0);
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x33F4);
        mem.WriteU16(c.S0 + 28, (ushort)c.V0);
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x33FA);
        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
    // Every path that does not use the default jump-table call joins here to restore S0 to S2 and
    // RA.
    after_84:
        c.RA = mem.ReadU32(_sp + 28);
        c.S2 = mem.ReadU32(_sp + 24);
        c.S1 = mem.ReadU32(_sp + 20);
        c.S0 = mem.ReadU32(_sp + 16);
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Runs one step of an effect made of four 12-byte groups inside a 52-byte slot at 0x80086FEC.
    /// State 0 offsets the entity from its facing, gets a slot index stored at +100, fills colour
    /// and flag bytes from a 14-byte entry chosen by byte +49, and resets counter +126. Each later
    /// step writes a table halfword into the slot, advances the counter, and places the four point
    /// pairs by rcos and rsin around the entity's position. The step that takes the counter to 9
    /// destroys the entity instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w1_053(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        ref uint _sp = ref c.SP;
        // All eight S registers and RA are saved because the corner math keeps its values in S2 to
        // S7 across the trig calls.
        _sp -= 56;
        mem.WriteU32(_sp + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(_sp + 48, c.RA);
        mem.WriteU32(_sp + 44, c.S7);
        mem.WriteU32(_sp + 40, c.S6);
        mem.WriteU32(_sp + 36, c.S5);
        mem.WriteU32(_sp + 32, c.S4);
        mem.WriteU32(_sp + 28, c.S3);
        mem.WriteU32(_sp + 24, c.S2);
        mem.WriteU32(_sp + 16, c.S0);
        // S4 is byte +49 with its top bit cleared; bank 1 also sets S2 = 0x80 for the slot flag
        // bytes and S5 = 0x18 to add to +14, while bank 0 uses 0 for both.
        c.V0 = mem.ReadU8(c.S1 + 49);
        c.V1 = 0x80180000u;
        c.V1 = mem.ReadU32(c.V1 - 0x1D98);
        if (c.V1 == 0)
        {
            c.S4 = c.V0 & 0x7Fu;
            c.S5 = 0;
            c.S2 = 0;
        }
        else
        {
            c.S4 = c.V0 & 0x7Fu;
            c.S2 = 0x80u;
            c.S5 = 0x18u;
        }
        // S3 = 0x80180000 - 0x203C + S4 * 14, built as ((S4 << 3) - S4) << 1; S4 = 10 gives an
        // offset of 140.
        c.V0 = c.S4 << 3;
        c.V0 = c.V0 - c.S4;
        c.V0 = c.V0 << 1;
        c.V1 = 0x80180000u;
        c.V1 = c.V1 - 0x203C;
        // Only a zero state runs the setup below; later steps go straight to the spawn and slot
        // update.
        c.A0 = mem.ReadU16(c.S1 + 44);
        if (c.A0 != 0)
        {
            c.S3 = c.V0 + c.V1;
        }
        else
        {
            c.S3 = c.V0 + c.V1;
            // The facing is copied from the record at 0x800733D8 into +20, and +130 is set to
            // 0x14, or -0x14 when the facing is nonzero.
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 0x33EC);
            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S1 + 20);
            c.V0 = 0x14u;
            if (c.V1 == 0)
            {
                mem.WriteU16(c.S1 + 130, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 130, (ushort)c.V0);
                c.V0 = 0xFFFFFFECu;
                mem.WriteU16(c.S1 + 130, (ushort)c.V0);
            }
            // The vertical offset +128 is -5, or 0xB when bit 0x20 of the word at 0x80072F2C is
            // set.
            c.V0 = 0xFFFFFFFBu;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 + 0x2F2C);
            c.V0 = c.V0 & 0x20u;
            if (c.V0 == 0)
            {
                c.A0 = 4u;
            }
            else
            {
                c.A0 = 4u;
                c.V0 = 0xBu;
                mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            }
            // Both offsets are added once to the halfwords at +2 and +6, moving the start point
            // away from where the entity was created.
            c.V0 = mem.ReadU16(c.S1 + 2);
            c.A1 = mem.ReadU16(c.S1 + 130);
            c.V1 = mem.ReadU16(c.S1 + 6);
            c.A2 = mem.ReadU16(c.S1 + 128);
            c.V0 = c.V0 + c.A1;
            c.V1 = c.V1 + c.A2;
            mem.WriteU16(c.S1 + 2, (ushort)c.V0);
            mem.WriteU16(c.S1 + 6, (ushort)c.V1);
            // The routine at 0x80040000 - 0x3848 is asked for a slot with A0 = 4 and A1 = 1, and
            // its result is sign-extended from 16 bits.
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 1u;
            c.RA = 0x8017EA14u;
            Dispatcher.Call(c, m, c.V0);
            // The index is stored at +100 even when it is -1; -1 then skips everything else and
            // destroys the entity.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.V1 == c.V0)
            {
                mem.WriteU32(c.S1 + 100, c.V1);
                goto body_139;
            }
            mem.WriteU32(c.S1 + 100, c.V1);
            // The slot address is 0x80086FEC + index * 52, since ((i * 3) * 4 + i) * 4 = 52i;
            // index 2 gives 0x80087054.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FEC;
            // Entry halfword +0 swaps which two of the four flag bytes get 0x80 and which get
            // 0xC0.
            c.A0 = (uint)(short)mem.ReadU16(c.S3);
            if (c.A0 == 0)
            {
                c.S0 = c.V0 + c.V1;
                c.V0 = 0x80u;
                mem.WriteU8(c.S0 + 36, (byte)c.V0);
                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = 0xC0u;
            }
            else
            {
                c.S0 = c.V0 + c.V1;
                c.V0 = 0xC0u;
                mem.WriteU8(c.S0 + 36, (byte)c.V0);
                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = 0x80u;
            }
            mem.WriteU8(c.S0 + 48, (byte)c.V0);
            mem.WriteU8(c.S0 + 24, (byte)c.V0);
            // Entry halfword +2 swaps which group pair gets the bank value S2 and which gets S2 |
            // 0x40 in bytes +13, +25, +37 and +49.
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 2);
            if (c.V0 == 0)
            {
                c.V0 = c.S2 | 0x40u;
                mem.WriteU8(c.S0 + 25, (byte)c.S2);
                mem.WriteU8(c.S0 + 13, (byte)c.S2);
                mem.WriteU8(c.S0 + 49, (byte)c.V0);
                mem.WriteU8(c.S0 + 37, (byte)c.V0);
            }
            else
            {
                c.V0 = c.S2 | 0x40u;
                mem.WriteU8(c.S0 + 25, (byte)c.V0);
                mem.WriteU8(c.S0 + 13, (byte)c.V0);
                mem.WriteU8(c.S0 + 49, (byte)c.S2);
                mem.WriteU8(c.S0 + 37, (byte)c.S2);
            }
            // Entry bytes +10 to +12 are copied into bytes 0 to 2 of each of the four groups at
            // slot +4, +16, +28 and +40.
            c.V0 = mem.ReadU8(c.S3 + 10);
            mem.WriteU8(c.S0 + 40, (byte)c.V0);
            mem.WriteU8(c.S0 + 28, (byte)c.V0);
            mem.WriteU8(c.S0 + 16, (byte)c.V0);
            mem.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S3 + 11);
            mem.WriteU8(c.S0 + 41, (byte)c.V0);
            mem.WriteU8(c.S0 + 29, (byte)c.V0);
            mem.WriteU8(c.S0 + 17, (byte)c.V0);
            mem.WriteU8(c.S0 + 5, (byte)c.V0);
            c.V1 = mem.ReadU8(c.S3 + 12);
            // The halfwords at slot +26, +50 and +38 take 0x19, 0x137 and the record's +0x24 plus
            // 2.
            c.V0 = 0x19u;
            mem.WriteU16(c.S0 + 26, (ushort)c.V0);
            mem.WriteU8(c.S0 + 42, (byte)c.V1);
            mem.WriteU8(c.S0 + 30, (byte)c.V1);
            mem.WriteU8(c.S0 + 18, (byte)c.V1);
            mem.WriteU8(c.S0 + 6, (byte)c.V1);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 0x33FC);
            c.V1 = 0x137u;
            mem.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.V1 = c.S4 & 0xFFFFu;
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            // +52 is set to 0x8820000 whatever S4 is; the tests below pick which S4 values get the
            // extra setup.
            c.V0 = 0x8820000u;
            if (c.V1 == 0)
            {
                mem.WriteU32(c.S1 + 52, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 52, c.V0);
                // S4 values 0, 10, 20 and 30 run the extra setup, and so do 40 to 49, found by
                // testing S4 - 40 < 10 as unsigned so that smaller S4 wraps to a large value and
                // fails.
                c.V0 = 0xAu;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x14u;
                }
                else
                {
                    c.V0 = 0x14u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x1Eu;
                    }
                    else
                    {
                        c.V0 = 0x1Eu;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = c.S4 - 0x28;
                        }
                        else
                        {
                            c.V0 = c.S4 - 0x28;
                            // S4 = 7 gives 7 - 40, which wraps above 10, so it skips to the S4 & 3
                            // test with V0 already set.
                            c.V0 = c.V0 < 10u ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S4 & 3u;
                                goto after_122;
                            }
                            c.V0 = c.S4 & 3u;
                        }
                    }
                }
            }
            // The extra setup copies +174 from the entity pointed to by +140, calls 0x8017E524 on
            // this entity with A1 = 0, sets bytes +70 and +71 to 0x1E and 0x20, and copies +58
            // from the same linked entity.
            c.V0 = mem.ReadU32(c.S1 + 140);
            c.A0 = c.S1;
            c.V0 = mem.ReadU16(c.V0 + 174);
            c.A1 = 0u;
            mem.WriteU16(c.S1 + 174, (ushort)c.V0);
            c.RA = 0x8017EB68u;
            Dispatcher.Call(c, m, 0x8017E524u);
            c.V0 = mem.ReadU32(c.S1 + 140);
            c.V1 = mem.ReadU16(c.V0 + 58);
            c.V0 = 0x1Eu;
            mem.WriteU8(c.S1 + 70, (byte)c.V0);
            c.V0 = 0x20u;
            mem.WriteU8(c.S1 + 71, (byte)c.V0);
            mem.WriteU16(c.S1 + 58, (ushort)c.V1);
            // Both paths reach the label with V0 = S4 & 3, so S4 values that are multiples of 4,
            // such as 0, 12 or 40, make the 0x3824 call with 0x60C.
            c.V0 = c.S4 & 3u;
        after_122:
            if (c.V0 == 0)
            {
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x60Cu;
                c.RA = 0x8017EBA8u;
                Dispatcher.Call(c, m, c.V0);
            }
            // Setup ends by storing the base angle +30 and radius +124 from the entry, clearing
            // counter +126 and raising the state.
            c.V0 = mem.ReadU16(c.S3 + 8);
            mem.WriteU16(c.S1 + 30, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V1 = mem.ReadU16(c.S3 + 6);
            mem.WriteU16(c.S1 + 126, (ushort)0);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            mem.WriteU16(c.S1 + 124, (ushort)c.V1);
        }
        // The spawn call happens only for S4 of 0, 10, 20, 30 or 40; any other value jumps to the
        // slot update.
        c.V1 = c.S4 & 0xFFFFu;
        if (c.V1 == 0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.V0 = 0xAu;
            if (c.V1 == c.V0)
            {
                c.V0 = 0x14u;
            }
            else
            {
                c.V0 = 0x14u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x1Eu;
                }
                else
                {
                    c.V0 = 0x1Eu;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x28u;
                    }
                    else
                    {
                        c.V0 = 0x28u;
                        if (c.V1 != c.V0)
                        {
                            goto after_132;
                        }
                    }
                }
            }
        }
        // A1 = ((flag + 1) << 12) + ((counter + S4 + 1) << 16) + 0x38; with bank 0, counter 0 and
        // S4 = 10 that is 0xB1038.
        c.V0 = c.S4 + 1;
        c.A2 = 0u;
        c.V1 = 0x80180000u;
        c.V1 = mem.ReadU32(c.V1 - 0x1D98);
        c.A1 = (uint)(short)mem.ReadU16(c.S1 + 126);
        c.V1 = c.V1 + 1;
        c.V1 = c.V1 << 12;
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.A1 = c.A1 + 0x38u;
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x380C);
        c.A1 = c.V1 + c.A1;
        c.RA = 0x8017EC38u;
        Dispatcher.Call(c, m, c.V0);
    // The slot address is rebuilt from +100 because S0 was only set during setup.
    after_132:
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 4);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FEC;
        // Entry halfword +4 picks the halfword table at 0x80180000 - 0x2064 or the one 20 bytes
        // later, indexed by counter * 2, and S5 is added.
        if (c.A0 == 0)
        {
            c.S0 = c.V0 + c.V1;
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 126);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At - 0x2064);
            c.V0 = c.S5 + c.V0;
        }
        else
        {
            c.S0 = c.V0 + c.V1;
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 126);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At - 0x2050);
            c.V0 = c.S5 + c.V0;
        }
        mem.WriteU16(c.S0 + 14, (ushort)c.V0);
        // The counter is raised after the table read, so steps use counter values 0 to 8, and the
        // step that reaches 9 destroys the entity instead of placing points.
        c.V0 = mem.ReadU16(c.S1 + 126);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 126, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 9 ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = c.S4 - 0x1E;
            goto body_140;
        }
        c.V0 = c.S4 - 0x1E;
    // Both a -1 slot index and an expired counter end here, passing the entity to 0x8017E280.
    body_139:
        c.A0 = c.S1;
        c.RA = 0x8017ECD4u;
        Dispatcher.Call(c, m, 0x8017E280u);
        goto after_154;
    // S4 - 30 < 20 as unsigned holds only for S4 from 30 to 49; those values set +16 to 0x12 and
    // keep their position.
    body_140:
        c.V0 = c.V0 < 0x14u ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = 0x12u;
            // Other S4 values re-anchor each step: +130 is 0x26, or -0x26 when +20 is nonzero, and
            // +128 is -5 or 0xB as in setup.
            c.V1 = mem.ReadU16(c.S1 + 20);
            c.V0 = 0x26u;
            if (c.V1 == 0)
            {
                mem.WriteU16(c.S1 + 130, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 130, (ushort)c.V0);
                c.V0 = 0xFFFFFFDAu;
                mem.WriteU16(c.S1 + 130, (ushort)c.V0);
            }
            c.V0 = 0xFFFFFFFBu;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 + 0x2F2C);
            c.V0 = c.V0 & 0x20u;
            if (c.V0 == 0)
            {
                c.V0 = 0xBu;
            }
            else
            {
                c.V0 = 0xBu;
                mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            }
            // The new position is the offsets plus the record's halfwords at +2 and +6, so the
            // effect follows that record.
            c.V0 = mem.ReadU16(c.S1 + 130);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16(c.V1 + 0x33DA);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 128);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16(c.V1 + 0x33DE);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S1 + 6, (ushort)c.V0);
        }
        else
        {
            c.V0 = 0x12u;
            mem.WriteU16(c.S1 + 16, (ushort)c.V0);
        }
        // The four points use angles base + 0x600, + 0x200, - 0x600 and - 0x200, where base is
        // +30, around the centre (+2, +6) with radius +124.
        c.S7 = 8u;
        c.S3 = mem.ReadU16(c.S1 + 30);
        c.S4 = mem.ReadU16(c.S1 + 2);
        c.S6 = mem.ReadU16(c.S1 + 6);
        c.V0 = mem.ReadU16(c.S1 + 20);
        c.S5 = mem.ReadU16(c.S1 + 124);
        c.A0 = c.S3 + 0x600u;
        if (c.V0 != 0)
        {
            // When facing is nonzero the horizontal term is subtracted, mirroring the points left
            // to right.
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017ED8Cu;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.S5 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            // Only the low 32 bits of the product are used; for example rcos 0x800 >> 4 = 128,
            // times radius 64, >> 8 = 32 gives x = centre ± 32.
            var d15 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)d15;
            c.HI = (uint)(d15 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        }
        else
        {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017EDB8u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.S5 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            var d16 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)d16;
            c.HI = (uint)(d16 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        // Point 0 goes to slot +8 and +10; points 1 to 3 go 12 bytes further each, at +20/+22,
        // +32/+34 and +44/+46.
        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017EDE4u;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        var d17 = (long)(int)c.V0 * (long)(int)c.S2;
        c.LO = (uint)d17;
        c.HI = (uint)(d17 >> 32);
        // The angle for point 1 is the current angle minus 0x400, so base + 0x600 - 0x400 = base +
        // 0x200.
        c.A0 = c.S3 - 0x400u;
        c.V0 = c.LO;
        // S7 holds 8, so the vertical term is shifted by 8 like the horizontal one and then
        // subtracted from the centre y.
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7 & 31));
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017EE24u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var d18 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)d18;
            c.HI = (uint)(d18 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        }
        else
        {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017EE48u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var d19 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)d19;
            c.HI = (uint)(d19 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017EE6Cu;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        var d20 = (long)(int)c.V0 * (long)(int)c.S2;
        c.LO = (uint)d20;
        c.HI = (uint)(d20 >> 32);
        // Subtracting 0x800 from base + 0x200 gives base - 0x600 for point 2.
        c.A0 = c.S3 - 0x800u;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7 & 31));
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017EEACu;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var d21 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)d21;
            c.HI = (uint)(d21 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        }
        else
        {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017EED0u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var d22 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)d22;
            c.HI = (uint)(d22 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017EEF4u;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        var d23 = (long)(int)c.V0 * (long)(int)c.S2;
        c.LO = (uint)d23;
        c.HI = (uint)(d23 >> 32);
        // Adding 0x400 to base - 0x600 gives base - 0x200 for point 3.
        c.A0 = c.S3 + 0x400u;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7 & 31));
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017EF34u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var d24 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)d24;
            c.HI = (uint)(d24 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        }
        else
        {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017EF58u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var d25 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)d25;
            c.HI = (uint)(d25 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017EF7Cu;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        var d26 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)d26;
        c.HI = (uint)(d26 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7 & 31));
        c.V0 = c.S6 - c.V0;
        // Point 3's y is the last store; the labelled exit restores the saved registers.
        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
    after_154:
        c.RA = mem.ReadU32(_sp + 48);
        c.S7 = mem.ReadU32(_sp + 44);
        c.S6 = mem.ReadU32(_sp + 40);
        c.S5 = mem.ReadU32(_sp + 36);
        c.S4 = mem.ReadU32(_sp + 32);
        c.S3 = mem.ReadU32(_sp + 28);
        c.S2 = mem.ReadU32(_sp + 24);
        c.S1 = mem.ReadU32(_sp + 20);
        c.S0 = mem.ReadU32(_sp + 16);
        c.SP = c.SP + 56;
        return;
    }

    /// <summary>
    /// Runs one step of a four-stage entity keyed on +44. Stage 0 sets its fields, gives it a
    /// velocity and moves to stage 1. Stage 1 moves it and waits until the record halfword at
    /// 0x80073428 reads 6. Stage 2 waits for 10 and then gives it a new velocity. Stage 3 moves it
    /// until the halfword reads 15 and then destroys it. On every non-destroying step it copies
    /// three fields from the record at 0x800733D8.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w1_053(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        ref uint _sp = ref c.SP;
        _sp -= 32;
        mem.WriteU32(_sp + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(_sp + 24, c.RA);
        mem.WriteU32(_sp + 16, c.S0);
        // State 1 is tested first; the branches below handle 0, then 2 and 3, and any larger state
        // only copies fields.
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        }
        else
        {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    // Setup sets +22 to 0x8100, +36 from the record's +0x24 and facing +20 from
                    // its +0x14, +84 = 1, byte +24 = 0x10, +90 = 0 and +52 = 0x4020000.
                    c.V0 = 0x8100u;
                    mem.WriteU16(c.S1 + 22, (ushort)c.V0);
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU16(c.V0 + 0x33FC);
                    c.A0 = 0x80000u;
                    mem.WriteU16(c.S1 + 36, (ushort)c.V0);
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU16(c.V0 + 0x33EC);
                    c.S0 = 0xFFFF8000u;
                    mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU16(c.V1 + 0x342E);
                    c.V0 = 1u;
                    mem.WriteU16(c.S1 + 84, (ushort)c.V0);
                    c.V0 = 0x10u;
                    mem.WriteU8(c.S1 + 24, (byte)c.V0);
                    c.V0 = 0x4020000u;
                    mem.WriteU16(c.S1 + 90, (ushort)0);
                    mem.WriteU32(c.S1 + 52, c.V0);
                    // Adding 0xFFFF8000 and keeping 16 bits adds 0x8000 to the record's halfword
                    // at +0x56, so 0x0123 becomes 0x8123.
                    c.V1 = c.V1 + c.S0;
                    mem.WriteU16(c.S1 + 86, (ushort)c.V1);
                    c.RA = 0x8017F078u;
                    // 0x8017E48C is called with A0 = 0x80000; after it the word at +12 is set to
                    // 0xFFFF8000.
                    Dispatcher.Call(c, m, 0x8017E48Cu);
                    c.V0 = mem.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 0x7F00u;
                    // If any of bits 8 to 14 of +48 are set, the spawn routine at 0x80040000 -
                    // 0x380C also runs with A1 = ((flag + 1) << 12) + 0x280038.
                    if (c.V0 == 0)
                    {
                        mem.WriteU32(c.S1 + 12, c.S0);
                    }
                    else
                    {
                        mem.WriteU32(c.S1 + 12, c.S0);
                        c.V0 = 0x280000u;
                        c.V0 = c.V0 | 0x38u;
                        c.A0 = c.S1;
                        c.A2 = 0u;
                        c.A1 = 0x80180000u;
                        c.A1 = mem.ReadU32(c.A1 - 0x1D98);
                        c.V1 = 0x80040000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x380C);
                        c.A1 = c.A1 + 1;
                        c.A1 = c.A1 << 12;
                        c.A1 = c.A1 + c.V0;
                        c.RA = 0x8017F0BCu;
                        Dispatcher.Call(c, m, c.V1);
                    }
                    // The state goes from 0 to 1 through the shared store at after_99.
                    c.V0 = mem.ReadU16(c.S1 + 44);
                    c.V0 = c.V0 + 1;
                    goto after_99;
                }
                c.V0 = 0x8100u;
                goto after_175;
            }
            // In the second range state 2 goes to after_176 and state 3 to body_179, both with A0
            // = 0x7800 passed to 0x8017E3FC where that call runs.
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.V0 = 3u;
                goto after_176;
            }
            c.V0 = 3u;
            if (c.V1 == c.V0)
            {
                c.A0 = 0x7800u;
                goto body_179;
            }
            c.A0 = 0x7800u;
            goto after_175;
        }
        // State 1 refreshes +86 the same way, then adds the velocity words +8 and +12 to the
        // position words +0 and +4.
        c.A0 = 0x7800u;
        c.V1 = 0xFFFF8000u;
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x342E);
        c.A1 = mem.ReadU32(c.S1 + 8);
        c.A2 = mem.ReadU32(c.S1 + 12);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S1 + 86, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1);
        c.V1 = mem.ReadU32(c.S1 + 4);
        c.V0 = c.V0 + c.A1;
        c.V1 = c.V1 + c.A2;
        mem.WriteU32(c.S1, c.V0);
        mem.WriteU32(c.S1 + 4, c.V1);
        c.RA = 0x8017F104u;
        Dispatcher.Call(c, m, 0x8017E3FCu);
        c.V1 = 0x80070000u;
        // The halfword at 0x80073428 must equal 6 before the spawn call runs and the state moves
        // to 2; any other value only copies fields.
        c.V1 = mem.ReadU16(c.V1 + 0x3428);
        c.V0 = 6u;
        if (c.V1 != c.V0)
        {
            // The spawn argument is ((flag + 1) << 12) + 0x1E0038, 0x1E1038 for bank 0.
            c.V1 = 0x1E0000u;
            goto after_175;
        }
        c.V1 = 0x1E0000u;
        c.V1 = c.V1 | 0x38u;
        c.A0 = c.S1;
        c.A2 = 0u;
        c.A1 = 0x80180000u;
        c.A1 = mem.ReadU32(c.A1 - 0x1D98);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x380C);
        c.A1 = c.A1 + 1;
        c.A1 = c.A1 << 12;
        c.A1 = c.A1 + c.V1;
        c.RA = 0x8017F144u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto after_99;
    // State 2 clears byte +24 and refreshes +86 but does not move the entity.
    after_176:
        c.A0 = 0x10000u;
        mem.WriteU8(c.S1 + 24, (byte)0);
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x342E);
        c.V1 = 0xFFFF8000u;
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S1 + 86, (ushort)c.V0);
        c.V0 = 0x80070000u;
        // The whole word at 0x80073428, spanning the halfwords at 0x80073428 and 0x8007342A, is
        // compared with 0x10008 to decide the extra spawn call.
        c.V0 = mem.ReadU32(c.V0 + 0x3428);
        c.A0 = c.A0 | 0x8u;
        if (c.V0 != c.A0)
        {
            c.V0 = 0x1E0000u;
        }
        else
        {
            c.V0 = 0x1E0000u;
            c.V0 = c.V0 | 0x38u;
            c.A0 = c.S1;
            c.A2 = 0u;
            c.A1 = 0x80180000u;
            c.A1 = mem.ReadU32(c.A1 - 0x1D98);
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 0x380C);
            c.A1 = c.A1 + 1;
            c.A1 = c.A1 << 12;
            c.A1 = c.A1 + c.V0;
            c.RA = 0x8017F1ACu;
            Dispatcher.Call(c, m, c.V1);
        }
        // Only when the halfword at 0x80073428 equals 10 does 0x8017E48C run with A0 = 0xFFF80000,
        // +12 become 0x8000, and the state move to 3.
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 0x3428);
        c.V0 = 0xAu;
        if (c.V1 != c.V0)
        {
            goto after_175;
        }
        c.A0 = 0xFFF80000u;
        c.RA = 0x8017F1C8u;
        Dispatcher.Call(c, m, 0x8017E48Cu);
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V1 = 0x8000u;
        mem.WriteU32(c.S1 + 12, c.V1);
        c.V0 = c.V0 + 1;
    // Every state change stores the raised state here and then copies the three record fields.
    after_99:
        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto after_175;
    // State 3 sets byte +24 back to 0x10, refreshes +86, moves by velocity and calls 0x8017E3FC.
    body_179:
        c.V0 = 0x10u;
        c.V1 = 0xFFFF8000u;
        mem.WriteU8(c.S1 + 24, (byte)c.V0);
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x342E);
        c.A1 = mem.ReadU32(c.S1 + 8);
        c.A2 = mem.ReadU32(c.S1 + 12);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S1 + 86, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1);
        c.V1 = mem.ReadU32(c.S1 + 4);
        c.V0 = c.V0 + c.A1;
        c.V1 = c.V1 + c.A2;
        mem.WriteU32(c.S1, c.V0);
        mem.WriteU32(c.S1 + 4, c.V1);
        c.RA = 0x8017F220u;
        Dispatcher.Call(c, m, 0x8017E3FCu);
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 0x3428);
        c.V0 = 0xFu;
        // When the halfword at 0x80073428 reaches 15 the entity is passed to 0x8017E280 and the
        // field copy is skipped.
        if (c.V1 == c.V0)
        {
            c.A0 = c.S1;
            c.RA = 0x8017F23Cu;
            Dispatcher.Call(c, m, 0x8017E280u);
            goto after_192;
        }
    // The record's byte at +0x19 and halfwords at +0x1C and +0x22 go to the entity's +25, +28 and
    // +34.
    after_175:
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU8(c.V0 + 0x33F1);
        mem.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x33F4);
        mem.WriteU16(c.S1 + 28, (ushort)c.V0);
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x33FA);
        mem.WriteU16(c.S1 + 34, (ushort)c.V0);
    // Every path ends here to restore S0, S1 and RA.
    after_192:
        c.RA = mem.ReadU32(_sp + 24);
        c.S1 = mem.ReadU32(_sp + 20);
        c.S0 = mem.ReadU32(_sp + 16);
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Same four-point slot effect as func_ptr_80170004 with narrower rules. Setup applies only the
    /// vertical offset, the extra setup runs only for S4 = 0, and the spawn call is made only when
    /// S4 is 0. Each placing step sets +16 to 0x12 and keeps the position from setup instead of
    /// following the record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w1_053(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        ref uint _sp = ref c.SP;
        _sp -= 56;
        mem.WriteU32(_sp + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(_sp + 48, c.RA);
        mem.WriteU32(_sp + 44, c.S7);
        mem.WriteU32(_sp + 40, c.S6);
        mem.WriteU32(_sp + 36, c.S5);
        mem.WriteU32(_sp + 32, c.S4);
        mem.WriteU32(_sp + 28, c.S3);
        mem.WriteU32(_sp + 24, c.S2);
        mem.WriteU32(_sp + 16, c.S0);
        // S4, S5 and S2 come from byte +49 and the bank flag exactly as in func_ptr_80170004, and
        // S3 uses the same 14-byte entries.
        c.V0 = mem.ReadU8(c.S1 + 49);
        c.V1 = 0x80180000u;
        c.V1 = mem.ReadU32(c.V1 - 0x1D98);
        if (c.V1 == 0)
        {
            c.S4 = c.V0 & 0x7Fu;
            c.S5 = 0;
            c.S2 = 0;
        }
        else
        {
            c.S4 = c.V0 & 0x7Fu;
            c.S2 = 0x80u;
            c.S5 = 0x18u;
        }
        c.V0 = c.S4 << 3;
        c.V0 = c.V0 - c.S4;
        c.V0 = c.V0 << 1;
        c.V1 = 0x80180000u;
        c.V1 = c.V1 - 0x203C;
        c.A0 = mem.ReadU16(c.S1 + 44);
        if (c.A0 != 0)
        {
            c.S3 = c.V0 + c.V1;
        }
        else
        {
            c.S3 = c.V0 + c.V1;
            // Only +128 is used here: -5, or 0xB when bit 0x20 of the word at 0x80072F2C is set;
            // facing is still copied into +20.
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16(c.V1 + 0x33EC);
            c.V0 = 0xFFFFFFFBu;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            mem.WriteU16(c.S1 + 20, (ushort)c.V1);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 + 0x2F2C);
            c.V0 = c.V0 & 0x20u;
            if (c.V0 == 0)
            {
                c.A0 = 4u;
            }
            else
            {
                c.A0 = 4u;
                c.V0 = 0xBu;
                mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            }
            // The offset is added to +6 only, so the horizontal position stays where the entity
            // was created.
            c.V0 = mem.ReadU16(c.S1 + 6);
            c.V1 = mem.ReadU16(c.S1 + 128);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 1u;
            c.RA = 0x8017F364u;
            Dispatcher.Call(c, m, c.V0);
            // A -1 index is stored at +100 and leads to the destroy call; any other index selects
            // the 52-byte slot at 0x80086FEC + index * 52.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.V1 == c.V0)
            {
                mem.WriteU32(c.S1 + 100, c.V1);
                goto body_230;
            }
            mem.WriteU32(c.S1 + 100, c.V1);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FEC;
            c.A0 = (uint)(short)mem.ReadU16(c.S3);
            if (c.A0 == 0)
            {
                c.S0 = c.V0 + c.V1;
                c.V0 = 0x80u;
                mem.WriteU8(c.S0 + 36, (byte)c.V0);
                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = 0xC0u;
            }
            else
            {
                c.S0 = c.V0 + c.V1;
                c.V0 = 0xC0u;
                mem.WriteU8(c.S0 + 36, (byte)c.V0);
                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = 0x80u;
            }
            mem.WriteU8(c.S0 + 48, (byte)c.V0);
            mem.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 2);
            if (c.V0 == 0)
            {
                c.V0 = c.S2 | 0x40u;
                mem.WriteU8(c.S0 + 25, (byte)c.S2);
                mem.WriteU8(c.S0 + 13, (byte)c.S2);
                mem.WriteU8(c.S0 + 49, (byte)c.V0);
                mem.WriteU8(c.S0 + 37, (byte)c.V0);
            }
            else
            {
                c.V0 = c.S2 | 0x40u;
                mem.WriteU8(c.S0 + 25, (byte)c.V0);
                mem.WriteU8(c.S0 + 13, (byte)c.V0);
                mem.WriteU8(c.S0 + 49, (byte)c.S2);
                mem.WriteU8(c.S0 + 37, (byte)c.S2);
            }
            c.V0 = mem.ReadU8(c.S3 + 10);
            mem.WriteU8(c.S0 + 40, (byte)c.V0);
            mem.WriteU8(c.S0 + 28, (byte)c.V0);
            mem.WriteU8(c.S0 + 16, (byte)c.V0);
            mem.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S3 + 11);
            mem.WriteU8(c.S0 + 41, (byte)c.V0);
            mem.WriteU8(c.S0 + 29, (byte)c.V0);
            mem.WriteU8(c.S0 + 17, (byte)c.V0);
            mem.WriteU8(c.S0 + 5, (byte)c.V0);
            c.V1 = mem.ReadU8(c.S3 + 12);
            c.V0 = 0x19u;
            mem.WriteU16(c.S0 + 26, (ushort)c.V0);
            mem.WriteU8(c.S0 + 42, (byte)c.V1);
            mem.WriteU8(c.S0 + 30, (byte)c.V1);
            mem.WriteU8(c.S0 + 18, (byte)c.V1);
            mem.WriteU8(c.S0 + 6, (byte)c.V1);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 0x33FC);
            c.V1 = 0x137u;
            mem.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            // For S4 = 0 only, the entity is passed to 0x8017E524 with A1 = 0 and takes +58 from
            // the entity at +140, and bytes +70 and +71 take 0x1E and 0x20; +174 is not copied
            // here.
            c.V0 = 0x8820000u;
            if (c.S4 != 0)
            {
                mem.WriteU32(c.S1 + 52, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 52, c.V0);
                c.A0 = c.S1;
                c.A1 = 0u;
                c.RA = 0x8017F480u;
                Dispatcher.Call(c, m, 0x8017E524u);
                c.V0 = mem.ReadU32(c.S1 + 140);
                c.V1 = mem.ReadU16(c.V0 + 58);
                c.V0 = 0x1Eu;
                mem.WriteU8(c.S1 + 70, (byte)c.V0);
                c.V0 = 0x20u;
                mem.WriteU8(c.S1 + 71, (byte)c.V0);
                mem.WriteU16(c.S1 + 58, (ushort)c.V1);
            }
            // S4 = 0, 4, 8 and so on make the 0x3824 call with 0x60C.
            c.V0 = c.S4 & 3u;
            if (c.V0 == 0)
            {
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x60Cu;
                c.RA = 0x8017F4C0u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = mem.ReadU16(c.S3 + 8);
            mem.WriteU16(c.S1 + 30, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V1 = mem.ReadU16(c.S3 + 6);
            mem.WriteU16(c.S1 + 126, (ushort)0);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            mem.WriteU16(c.S1 + 124, (ushort)c.V1);
        }
        // With S4 = 0, A1 = ((flag + 1) << 12) + ((counter + 1) << 16) + 0x38; bank 0 with counter
        // 2 gives 0x31038.
        if (c.S4 != 0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 - 0x1D98);
            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 126);
            c.V0 = c.V0 + 1;
            c.V0 = c.V0 << 12;
            c.A1 = c.A1 + 1;
            c.A1 = c.A1 << 16;
            c.A1 = c.A1 + 0x38u;
            c.A1 = c.V0 + c.A1;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x380C);
            c.A2 = 0u;
            c.RA = 0x8017F524u;
            Dispatcher.Call(c, m, c.V0);
        }
        // The slot +14 update and counter check match func_ptr_80170004: counter values 0 to 8 are
        // used, and reaching 9 destroys the entity.
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 4);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FEC;
        if (c.A0 == 0)
        {
            c.S0 = c.V0 + c.V1;
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 126);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At - 0x2064);
            c.V0 = c.S5 + c.V0;
        }
        else
        {
            c.S0 = c.V0 + c.V1;
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 126);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At - 0x2050);
            c.V0 = c.S5 + c.V0;
        }
        mem.WriteU16(c.S0 + 14, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 126);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 126, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 9 ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = 0x12u;
            goto body_231;
        }
        c.V0 = 0x12u;
    // A -1 slot index from setup and an expired counter both end here.
    body_230:
        c.A0 = c.S1;
        c.RA = 0x8017F5C0u;
        Dispatcher.Call(c, m, 0x8017E280u);
        goto after_245;
    // The centre is the entity's +2 and +6 as left by setup, so the points do not follow the
    // record.
    body_231:
        c.S3 = mem.ReadU16(c.S1 + 30);
        c.S4 = mem.ReadU16(c.S1 + 2);
        c.S6 = mem.ReadU16(c.S1 + 6);
        c.S7 = 8u;
        mem.WriteU16(c.S1 + 16, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 20);
        c.S5 = mem.ReadU16(c.S1 + 124);
        // The angles and point layout are the same as in func_ptr_80170004: base + 0x600, + 0x200,
        // - 0x600 and - 0x200, mirrored horizontally when +20 is nonzero.
        c.A0 = c.S3 + 0x600u;
        if (c.V0 != 0)
        {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017F5FCu;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.S5 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            var d27 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)d27;
            c.HI = (uint)(d27 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        }
        else
        {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017F628u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.S5 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            var d28 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)d28;
            c.HI = (uint)(d28 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017F654u;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        var d29 = (long)(int)c.V0 * (long)(int)c.S2;
        c.LO = (uint)d29;
        c.HI = (uint)(d29 >> 32);
        // Point 1 uses base + 0x600 - 0x400 = base + 0x200.
        c.A0 = c.S3 - 0x400u;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7 & 31));
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017F694u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var d30 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)d30;
            c.HI = (uint)(d30 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        }
        else
        {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017F6B8u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var d31 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)d31;
            c.HI = (uint)(d31 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017F6DCu;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        var d32 = (long)(int)c.V0 * (long)(int)c.S2;
        c.LO = (uint)d32;
        c.HI = (uint)(d32 >> 32);
        // Point 2 uses base + 0x200 - 0x800 = base - 0x600.
        c.A0 = c.S3 - 0x800u;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7 & 31));
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017F71Cu;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var d33 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)d33;
            c.HI = (uint)(d33 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        }
        else
        {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017F740u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var d34 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)d34;
            c.HI = (uint)(d34 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017F764u;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        var d35 = (long)(int)c.V0 * (long)(int)c.S2;
        c.LO = (uint)d35;
        c.HI = (uint)(d35 >> 32);
        // Point 3 uses base - 0x600 + 0x400 = base - 0x200.
        c.A0 = c.S3 + 0x400u;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7 & 31));
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017F7A4u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var d36 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)d36;
            c.HI = (uint)(d36 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        }
        else
        {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017F7C8u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var d37 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)d37;
            c.HI = (uint)(d37 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017F7ECu;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        var d38 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)d38;
        c.HI = (uint)(d38 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7 & 31));
        c.V0 = c.S6 - c.V0;
        // The last point's y goes to slot +46 before the frame is unwound.
        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
    after_245:
        c.RA = mem.ReadU32(_sp + 48);
        c.S7 = mem.ReadU32(_sp + 44);
        c.S6 = mem.ReadU32(_sp + 40);
        c.S5 = mem.ReadU32(_sp + 36);
        c.S4 = mem.ReadU32(_sp + 32);
        c.S3 = mem.ReadU32(_sp + 28);
        c.S2 = mem.ReadU32(_sp + 24);
        c.S1 = mem.ReadU32(_sp + 20);
        c.S0 = mem.ReadU32(_sp + 16);
        c.SP = c.SP + 56;
        return;
    }

    /// <summary>
    /// Returns without touching registers or memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w1_053(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Returns without touching registers or memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w1_053(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Returns 0x35 in V0 and changes nothing else.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w1_053(CpuContext c, IMemory m)
    {
        c.V0 = 0x35u;
    }

    /// <summary>
    /// Returns without touching registers or memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w1_053(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Returns without touching registers or memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w1_053(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Returns without touching registers or memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w1_053(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Returns without touching registers or memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w1_053(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Returns without touching registers or memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w1_053(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Returns without touching registers or memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w1_053(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Returns without touching registers or memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w1_053(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Returns without touching registers or memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w1_053(CpuContext c, IMemory m)
    {
    }
}
