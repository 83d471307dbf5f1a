/*
 * Runs entity routines and small helpers as static methods over an emulated CPU context c and
 * memory m. Arguments arrive in A0 to A2 and results leave in V0. Each routine that needs a stack
 * frame lowers SP, saves the S registers and RA it uses, and restores them before returning.
 * Shared globals link the routines: the word at 0x80180000-21016 selects a palette block and a
 * sprite-bank slot, the pointer at 0x80070000-15432 names the entity the motion helpers edit, and
 * fields from 0x80070000+13272 are copied into entities. Other code is reached through
 * Dispatcher.Call, at fixed addresses or through pointers read below 0x80040000, with RA loaded
 * first. Routines that touch memory cast m to PSMemory, so any other IMemory makes the cast throw
 * InvalidCastException.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static class SoTN_w0_038
{
    /// <summary>
    /// Takes an entity address in A0, optionally hands one of its fields to a pointer-dispatched
    /// routine, then clears the first 188 bytes of the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void DestroyEntity_w0_038(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // The 24-byte frame holds S0 at SP+16 and RA at SP+20. The epilogue reloads both, so the
        // caller gets back the S0 and RA it had.
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        // Fields are read here before the clearing loop below wipes them. If bit 0x00800000 of the
        // word at entity+52 is set, the word at entity+100 is passed in A0 to the routine whose
        // address is stored at 0x80040000-14412. Swapping the order would always pass zero.
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.V1 = 0x00800000;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0)
        {
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14412);
            c.A0 = mem.ReadU32(c.S0 + 100);
            c.RA = 0x8017AE24;
            Dispatcher.Call(c, m, c.V0);
        }
        // Stores one zero word per pass. V1 counts passes after each store, and the loop ends when
        // V1 reaches 0x2F, so exactly 47 words (bytes 0 to 187) are cleared. Interrupts are polled
        // once per pass.
        c.A0 = c.S0;
        c.A1 = 0x2F;
        c.V1 = 0;
        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU32(c.A0, 0);
            c.V1 = c.V1 + 1;
            c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.A0 = c.A0 + 4;
        }
        c.A0 = c.A0 + 4;
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Copies one 768-byte block of halfwords from a source chosen by A0 into a slot chosen by the
    /// global selector, then passes a small descriptor to LoadImage. A zero source pointer skips
    /// both the copy and the upload.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w0_038(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.SP = c.SP - 32;
        c.V1 = 0x80180000;
        c.V1 = mem.ReadU32(c.V1 - 21016);
        // A0 is scaled by 4 to index a table of word pointers at 0x80180000-21024. For example, A0
        // = 3 reads the pointer at offset 12 of that table.
        c.A0 = c.A0 << 2;
        mem.WriteU32(c.SP + 24, c.RA);
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        c.A1 = mem.ReadU32(c.At - 21024);
        // The destination offset is selector*3*256, so each selector value moves the slot 768
        // bytes past 0x80070000-4660. Selector 0 writes at the base and selector 1 writes 768
        // bytes later.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 8;
        c.V1 = 0x80070000;
        c.V1 = c.V1 - 4660;
        if (c.A1 == 0)
        {
            c.V1 = c.V0 + c.V1;
        }
        else
        {
            c.V1 = c.V0 + c.V1;
            c.A0 = 0;
            // A0 is reused as a counter. Each pass moves one halfword and advances both pointers
            // by 2, and the loop stops after the 384th copy, which is 768 bytes.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A1);
                c.A1 = c.A1 + 2;
                c.A0 = c.A0 + 1;
                mem.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = (uint)((int)c.A0 < 384 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.V1 + 2;
            }
            c.V1 = c.V1 + 2;
            // Builds four halfwords at SP+16..SP+22 (0, 0xF1, 0x100, 3) and passes their address
            // in A0. A1 always gets the buffer base 0x80070000-4660, not the selector-dependent
            // slot that was just written.
            c.V0 = 0x100;
            mem.WriteU16(c.SP + 20, (ushort)c.V0);
            c.V0 = 3;
            mem.WriteU16(c.SP + 22, (ushort)c.V0);
            c.V0 = 0xF1;
            c.A0 = c.SP + 16;
            c.A1 = 0x80070000;
            c.A1 = c.A1 - 4660;
            mem.WriteU16(c.SP + 16, (ushort)0);
            mem.WriteU16(c.SP + 18, (ushort)c.V0);
            c.RA = 0x8017AEE0;
            SoTN_main.LoadImage(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Stores A0 into a word of the structure pointed to by 0x80040000-14456. The offset is 64, or
    /// 72 when the selector word at 0x80180000-21016 is nonzero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w0_038(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32(c.V1 - 14456);
        c.V0 = 0x80180000;
        c.V0 = mem.ReadU32(c.V0 - 21016);
        // Any nonzero selector value picks the second word, not just 1. A selector of 5 also
        // writes at +72.
        if (c.V0 == 0)
        {
            c.V1 = c.V1 + 64;
        }
        else
        {
            c.V1 = c.V1 + 64;
            c.V1 = c.V1 + 8;
        }
        mem.WriteU32(c.V1, c.A0);
        return;
    }

    /// <summary>
    /// Works like SetSpriteBank1_w0_038 but on the next word: offset 68 when the selector is zero,
    /// 76 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w0_038(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32(c.V1 - 14456);
        c.V0 = 0x80180000;
        c.V0 = mem.ReadU32(c.V0 - 21016);
        if (c.V0 == 0)
        {
            c.V1 = c.V1 + 68;
        }
        else
        {
            c.V1 = c.V1 + 68;
            c.V1 = c.V1 + 8;
        }
        mem.WriteU32(c.V1, c.A0);
        return;
    }

    /// <summary>
    /// Writes the low byte of A0 to offset 172 of the entity pointed to by 0x80070000-15432 and
    /// zeroes the halfwords at +82 and +80.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w0_038(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // The pointer is read again before the second group of writes. Both reads use the same
        // global, so the halfword clears land in the same entity as the byte write unless that
        // global changes in between.
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        mem.WriteU8(c.V0 + 172, (byte)c.A0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        mem.WriteU16(c.V0 + 82, (ushort)0);
        mem.WriteU16(c.V0 + 80, (ushort)0);
    }

    /// <summary>
    /// Moves the signed word at +8 of the entity at 0x80070000-15432 toward zero by A0 without
    /// letting it change sign. A0 is expected to be non-negative; a negative step would grow the
    /// magnitude instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w0_038(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 15432);
        c.V0 = mem.ReadU32(c.V1 + 8);
        // In the negative case the step is added. For example, -0x3000 with step 0x2000 becomes
        // -0x1000 and is stored. -0x1000 with the same step would give 0x1000, which is positive,
        // so the clamp path stores 0 instead.
        if ((int)c.V0 < 0)
        {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0)
            {
                mem.WriteU32(c.V1 + 8, c.V0);
                return;
            }
            // The unclamped value is written first and then overwritten, so the field ends at
            // exactly 0.
            mem.WriteU32(c.V1 + 8, c.V0);
            mem.WriteU32(c.V1 + 8, 0);
            return;
        }
        // In the non-negative case the step is subtracted. For example, 0x5000 - 0x2000 = 0x3000
        // is stored, while 0x1000 - 0x2000 is below zero and is clamped to 0 below. A value of
        // exactly zero with a positive step also ends at 0.
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0)
        {
            mem.WriteU32(c.V1 + 8, c.V0);
            return;
        }
        mem.WriteU32(c.V1 + 8, c.V0);
        mem.WriteU32(c.V1 + 8, 0);
        return;
    }

    /// <summary>
    /// Applies the same toward-zero clamp as DecelerateX_w0_038 to the signed word at +12 of the
    /// entity at 0x80070000-15432.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w0_038(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 15432);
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
    /// Stores A0 as the word at +8 of the entity at 0x80070000-15432, negating it first when the
    /// halfword at +20 equals 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w0_038(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.A1 = 0x80070000;
        c.A1 = mem.ReadU32(c.A1 - 15432);
        c.V1 = mem.ReadU16(c.A1 + 20);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            // Any value other than 1 at +20, including 0 or 2, keeps the sign. For example, A0 =
            // 0x18000 with +20 = 1 stores 0xFFFE8000.
            c.A0 = 0 - c.A0;
        }
        mem.WriteU32(c.A1 + 8, c.A0);
        return;
    }

    /// <summary>
    /// A0 selects what to release. With 0, the routine at 0x8017ADEC runs on the block at
    /// 0x80070000+16280. With 1, that routine runs only when the halfword flag at 0x80070000+12136
    /// is set. Other values do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w0_038(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        // The argument stays in S0 so it can still be tested after the possible dispatch below.
        if (c.S0 != 0)
        {
            mem.WriteU32(c.SP + 20, c.RA);
        }
        else
        {
            mem.WriteU32(c.SP + 20, c.RA);
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 16280;
            c.RA = 0x8017B044;
            Dispatcher.Call(c, m, 0x8017ADEC);
        }
        c.V0 = 1;
        // On the A0 = 1 path, the flag at 0x80070000+12136 gates a second call on the same block.
        if (c.S0 == c.V0)
        {
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 12136;
            c.V0 = mem.ReadU16(c.S0);
            if (c.V0 != 0)
            {
                c.A0 = 0x80070000;
                c.A0 = c.A0 + 16280;
                c.RA = 0x8017B078;
                Dispatcher.Call(c, m, 0x8017ADEC);
                // The flag is cleared only after the call, so a repeat call with A0 = 1 skips the
                // routine until something sets the flag again.
                mem.WriteU16(c.S0, (ushort)0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Fills a stack buffer from a table lookup and copies selected fields into the entity at A0,
    /// with A1 as the mode. Modes 0 and 1 copy seven fields and run a follow-up routine. Mode 2
    /// copies one field. Negative modes and modes above 2 copy nothing. A final rule may override
    /// +64.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w0_038(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.SP = c.SP - 88;
        mem.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        c.A0 = 0x80180000;
        c.A0 = mem.ReadU32(c.A0 - 21016);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14384);
        mem.WriteU32(c.SP + 76, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 80, c.RA);
        // The lookup routine's address is read from 0x80040000-14384. It gets the selector word in
        // A0, a 56-byte buffer at SP+16 in A1, and the sign-extended halfword at entity+174 in A2.
        c.A2 = (uint)(short)mem.ReadU16(c.S0 + 174);
        c.A1 = c.SP + 16;
        c.RA = 0x8017B0C4;
        Dispatcher.Call(c, m, c.V0);
        // The mode tests are signed, so a negative A1 skips the copies and goes straight to the
        // +60 check.
        if ((int)c.S1 < 0)
        {
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 2;
                // The stack offsets are buffer offsets plus 16. Buffer +8 goes to entity+64, +12
                // to +66, +40 to +60, byte +26 to +73, +38 to +88, +42 to +106 and +48 to +50.
                c.V0 = mem.ReadU16(c.SP + 24);
                mem.WriteU16(c.S0 + 64, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.SP + 28);
                mem.WriteU16(c.S0 + 66, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.SP + 56);
                mem.WriteU16(c.S0 + 60, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.SP + 42);
                mem.WriteU8(c.S0 + 73, (byte)c.V0);
                c.V0 = mem.ReadU16(c.SP + 54);
                mem.WriteU16(c.S0 + 88, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.SP + 58);
                mem.WriteU16(c.S0 + 106, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.SP + 64);
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = 0x80040000;
                // After the copies, the routine stored at 0x80040000-14332 runs on the entity. It
                // therefore sees the new fields.
                c.V0 = mem.ReadU32(c.V0 - 14332);
                c.A0 = c.S0;
                c.RA = 0x8017B14C;
                Dispatcher.Call(c, m, c.V0);
            }
            else
            {
                c.V0 = 2;
                // Mode 2 copies only buffer +8 into entity+64. Mode 3 and higher copy nothing.
                if (c.S1 == c.V0)
                {
                    c.V0 = mem.ReadU16(c.SP + 24);
                    mem.WriteU16(c.S0 + 64, (ushort)c.V0);
                }
            }
        }
        // Runs for every mode. If entity+60 holds 4, whether just copied or already present,
        // entity+64 is forced to 255, replacing any value copied above.
        c.V1 = mem.ReadU16(c.S0 + 60);
        c.V0 = 4;
        if (c.V1 != c.V0)
        {
            c.V0 = 255;
        }
        else
        {
            c.V0 = 255;
            mem.WriteU16(c.S0 + 64, (ushort)c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 80);
        c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;
        return;
    }

    /// <summary>
    /// Per-call handler for the entity at A0. It copies shared fields into the entity and finds a
    /// 16-byte table row from its +48 field. Checks against global state decide whether the entity
    /// continues; on failure it goes to the routine at 0x8017ADEC. On the first passing call it
    /// also runs one-time setup.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w0_038(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        bool keepWeapon = false;

        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 28, c.RA);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 20, c.S1);
        // Row index = (halfword at +48 & 0x7FFF) >> 8. For example, 0x8203 masks to 0x0203, giving
        // index 2, so S1 is 32 bytes past 0x80180000-21056. S2 keeps the index for the keep path.
        c.V1 = mem.ReadU16(c.S0 + 48);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 13272);
        c.V1 = c.V1 & 0x7FFF;
        mem.WriteU32(c.S0, c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 13276);
        c.V1 = c.V1 >> 8;
        mem.WriteU32(c.S0 + 4, c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 13292);
        c.A0 = c.V1 << 4;
        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = 0x80180000;
        c.V0 = c.V0 - 21056;
        c.S1 = c.A0 + c.V0;
        c.A1 = 0x80070000;
        c.A1 = mem.ReadU8(c.A1 + 13444);
        c.A0 = mem.ReadU8(c.S1 + 12);
        // The byte at 0x80070000+13444 must be no less than the row byte at +12 (unsigned test)
        // and less than that byte plus 7 (signed test). This is a window of seven values. With a
        // row byte of 8, values 8 through 14 pass.
        c.V0 = (uint)(c.A1 < c.A0 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.S2 = c.V1;
        }
        else
        {
            c.S2 = c.V1;
            c.V0 = c.A0 + 7;
            c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 12134);
                // A zero halfword at 0x80070000+12134 also leads to the 0x8017ADEC path.
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    // Entity+44 is zero only before setup. The increment after setup keeps this
                    // block from running again on later calls.
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 - 24512;
                        c.RA = 0x8017B244;
                        Dispatcher.Call(c, m, 0x8017AEF0);
                        c.V1 = 0x80180000;
                        c.V1 = mem.ReadU32(c.V1 - 21016);
                        c.V0 = 0xFFFF8010;
                        mem.WriteU16(c.S0 + 84, (ushort)c.V0);
                        c.V0 = 0x110;
                        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                        c.V0 = 0x64;
                        // The base values are +84 = 0x8010, +22 = 0x110 and +90 = 0x64. A nonzero
                        // selector changes them to 0x8012, 0x128 and 0x66.
                        if (c.V1 == 0)
                        {
                            mem.WriteU16(c.S0 + 90, (ushort)c.V0);
                        }
                        else
                        {
                            mem.WriteU16(c.S0 + 90, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 84);
                            c.V1 = mem.ReadU16(c.S0 + 90);
                            c.V0 = c.V0 + 2;
                            mem.WriteU16(c.S0 + 84, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 22);
                            c.V1 = c.V1 + 2;
                            mem.WriteU16(c.S0 + 90, (ushort)c.V1);
                            c.V0 = c.V0 + 24;
                            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                        }
                        // Entity+22 then gets the row halfword at +8 added. Entity+52 becomes
                        // 0x60000, and +36 becomes the halfword at 0x80070000+13308 minus 2.
                        c.A0 = c.S0;
                        c.V1 = mem.ReadU16(c.S0 + 22);
                        c.A1 = mem.ReadU16(c.S1 + 8);
                        c.V0 = 0x60000;
                        mem.WriteU32(c.S0 + 52, c.V0);
                        c.V1 = c.V1 + c.A1;
                        mem.WriteU16(c.S0 + 22, (ushort)c.V1);
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU16(c.V0 + 13308);
                        c.A1 = 0;
                        c.V0 = c.V0 - 2;
                        mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                        c.RA = 0x8017B2C0;
                        // The routine at 0x8017B090 gets the entity in A0 and 0 in A1. Afterwards
                        // +44 is bumped to mark setup as done.
                        Dispatcher.Call(c, m, 0x8017B090);
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU8(c.V0 + 13444);
                    c.V1 = mem.ReadU8(c.S1 + 12);
                    c.V0 = c.V0 - c.V1;
                    // Stores the window position: global byte minus the row byte at +12, from 0 to
                    // 6. For example, 11 - 8 gives 3.
                    mem.WriteU8(c.S0 + 172, (byte)c.V0);
                    c.V1 = 0x80070000;
                    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13354);
                    c.V0 = 1;
                    // Only when the signed halfword at 0x80070000+13354 is 1 and the halfword at
                    // +13352 equals the row byte at +13 does the routine at 0x80040000-14372 get
                    // the row halfword at +10.
                    if (c.V1 == c.V0)
                    {
                        c.V1 = 0x80070000;
                        c.V1 = mem.ReadU16(c.V1 + 13352);
                        c.V0 = mem.ReadU8(c.S1 + 13);
                        if (c.V1 == c.V0)
                        {
                            c.A0 = mem.ReadU16(c.S1 + 10);
                            c.V0 = 0x80040000;
                            c.V0 = mem.ReadU32(c.V0 - 14372);
                            c.RA = 0x8017B32C;
                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    // The routine at 0x80040000-14316 gets the row words at +4 and +0. A
                    // non-negative V0 result keeps the entity; a negative result sends it to
                    // 0x8017ADEC.
                    c.A0 = mem.ReadU32(c.S1 + 4);
                    c.A1 = mem.ReadU32(c.S1);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 14316);
                    c.RA = 0x8017B348;
                    Dispatcher.Call(c, m, c.V0);
                    if ((int)c.V0 >= 0)
                    {
                        keepWeapon = true;
                    }
                }
            }
        }
        if (!keepWeapon)
        {
            c.A0 = c.S0;
            c.RA = 0x8017B358;
            Dispatcher.Call(c, m, 0x8017ADEC);
        }
        else
        {
            // Copies the global byte at +13297 to entity+25, the halfword at +13300 to +28 and the
            // halfword at +13306 to +34.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU8(c.V0 + 13297);
            mem.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13300);
            mem.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13306);
            if (c.S2 == 0)
            {
                mem.WriteU16(c.S0 + 34, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                c.V1 = 0x10000;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 13352);
                c.V1 = c.V1 | 4;
                // This reads as one word the 32 bits covering the halfwords at 13352 and 13354
                // tested earlier. The extra call needs a nonzero row index and that word equal to
                // 0x10004.
                if (c.V0 != c.V1)
                {
                    c.A0 = c.S0;
                }
                else
                {
                    c.A0 = c.S0;
                    c.A2 = 0;
                    c.A1 = 0x80180000;
                    c.A1 = mem.ReadU32(c.A1 - 21016);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 14348);
                    // A1 = ((selector + 1) << 12) | 0x38, so selector 0 gives 0x1038 and selector
                    // 1 gives 0x2038. A2 is 0.
                    c.A1 = c.A1 + 1;
                    c.A1 = c.A1 << 12;
                    c.A1 = c.A1 | 0x38;
                    c.RA = 0x8017B3CC;
                    Dispatcher.Call(c, m, c.V0);
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Per-call handler for the entity at A0 that drives a linked chain of 24 52-byte elements. The
    /// first call after its gates pass fills the chain. Later calls count down a shared timer and
    /// reposition the elements. Failed gates, a failed fill and an expired timer all end at the
    /// routine at 0x8017ADEC.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w0_038(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        bool update = false;

        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 13272);
        c.SP = c.SP - 48;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 40, c.RA);
        mem.WriteU32(c.SP + 36, c.S5);
        mem.WriteU32(c.SP + 32, c.S4);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 16, c.S0);
        // Copies the same three shared fields as EntityWeaponAttack_w0_038 into entity+0, +4 and
        // +20.
        mem.WriteU32(c.S1, c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 13276);
        mem.WriteU32(c.S1 + 4, c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 13292);
        mem.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 12134);
        // The halfword at 0x80070000+12134 must be nonzero and the halfword at +13318 must equal
        // 0x5A. Otherwise the entity goes to 0x8017ADEC.
        if (c.V0 == 0)
        {
            c.V0 = 0x5A;
        }
        else
        {
            c.V0 = 0x5A;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 13318);
            if (c.V1 == c.V0)
            {
                c.V0 = mem.ReadU16(c.S1 + 44);
                if (c.V0 != 0)
                {
                    c.V1 = 7;
                    c.V0 = 0x80180000;
                    c.V0 = mem.ReadU32(c.V0 - 18364);
                    c.V0 = c.V0 & 7;
                    // The shared timer at 0x80180000-18364 starts at 40. When its low three bits
                    // are 7 (39, 31, 23, 15, 7), the routine at 0x80040000-14372 gets 0x640, which
                    // happens every eighth call.
                    if (c.V0 == c.V1)
                    {
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        c.A0 = 0x640;
                        c.RA = 0x8017B5B8;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    c.V0 = 0x80180000;
                    c.V0 = mem.ReadU32(c.V0 - 18364);
                    c.V0 = c.V0 - 1;
                    c.At = 0x80180000;
                    mem.WriteU32(c.At - 18364, c.V0);
                    // The timer is decremented and stored back. While it is nonzero the update
                    // runs. When it reaches zero, 0x6F0 is passed to the same routine and the
                    // entity goes to 0x8017ADEC, so an entity gets 40 update calls.
                    if (c.V0 != 0)
                    {
                        c.A1 = 0x22;
                        update = true;
                    }
                    else
                    {
                        c.A1 = 0x22;
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        c.A0 = 0x6F0;
                        c.RA = 0x8017B5EC;
                        Dispatcher.Call(c, m, c.V0);
                    }
                }
                else
                {
                    // Setup path, taken while entity+44 is zero. The routine at 0x80040000-14408
                    // gets A0 = 2 and A1 = 0x18. Its 16-bit result, sign-extended, is kept in
                    // entity+100 as the element index.
                    c.V1 = 7;
                    c.A0 = 2;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 14408);
                    c.A1 = 0x18;
                    c.RA = 0x8017B488;
                    Dispatcher.Call(c, m, c.V0);
                    // A result of 0xFFFF sign-extends to -1. That value is still stored, but no
                    // setup follows and the entity goes to 0x8017ADEC.
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    if (c.V1 == c.V0)
                    {
                        mem.WriteU32(c.S1 + 100, c.V1);
                    }
                    else
                    {
                        mem.WriteU32(c.S1 + 100, c.V1);
                        // The index times 52 is built from shifts and adds: 2v+v = 3v, then 12v,
                        // then 13v, then 52v. For example, index 2 gives offset 104 from
                        // 0x80080000+28652.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 28652;
                        c.S0 = c.V0 + c.V1;
                        c.S2 = 0;
                        c.S5 = 0xFF;
                        c.S4 = 0x3F;
                        c.S3 = 0xF;
                        // Walks 24 elements by following the word at +0 of each one. The chain
                        // must have at least that many links.
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.RA = 0x8017B4D4;
                            SoTN_main.rand(c, m);
                            c.V1 = c.S2 + 1;
                            c.S2 = c.V1;
                            // Byte +16 gets (rand & 0xF) + 0x3F, a value from 0x3F to 0x4E. Byte
                            // +28 gets the element's 1-based position, so element k waits k update
                            // calls before its first placement.
                            c.V0 = c.V0 & 0xF;
                            c.V0 = c.V0 + 0x3F;
                            mem.WriteU8(c.S0 + 16, (byte)c.V0);
                            mem.WriteU8(c.S0 + 17, (byte)c.S5);
                            mem.WriteU8(c.S0 + 18, (byte)c.S4);
                            mem.WriteU8(c.S0 + 4, (byte)c.S3);
                            mem.WriteU8(c.S0 + 5, (byte)c.S4);
                            mem.WriteU8(c.S0 + 6, (byte)c.S3);
                            mem.WriteU8(c.S0 + 28, (byte)c.S2);
                            c.V1 = 0x80070000;
                            c.V1 = mem.ReadU16(c.V1 + 13308);
                            c.V0 = 0x339;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                            c.V0 = (uint)((int)c.S2 < 24 ? 1 : 0);
                            c.V1 = c.V1 + 4;
                            mem.WriteU16(c.S0 + 38, (ushort)c.V1);
                            c.S0 = mem.ReadU32(c.S0);
                            if (c.V0 == 0)
                            {
                                break;
                            }
                            c.A0 = c.S1;
                        }
                        c.A0 = c.S1;
                        // Entity+52 becomes 0x860000, and +174 and +58 are copied from the entity
                        // whose address is at entity+140. Setup also calls 0x8017B090, sets the
                        // timer to 40 and bumps +44.
                        c.V1 = mem.ReadU32(c.S1 + 140);
                        c.V0 = 0x860000;
                        mem.WriteU32(c.S1 + 52, c.V0);
                        c.V0 = mem.ReadU16(c.V1 + 174);
                        c.A1 = 0;
                        mem.WriteU16(c.S1 + 174, (ushort)c.V0);
                        c.RA = 0x8017B544;
                        Dispatcher.Call(c, m, 0x8017B090);
                        c.V1 = mem.ReadU16(c.S1 + 44);
                        c.V0 = 40;
                        c.At = 0x80180000;
                        mem.WriteU32(c.At - 18364, c.V0);
                        c.V0 = mem.ReadU32(c.S1 + 140);
                        c.V1 = c.V1 + 1;
                        c.A0 = mem.ReadU16(c.V0 + 58);
                        c.V0 = 24;
                        mem.WriteU8(c.S1 + 70, (byte)c.V0);
                        c.V0 = 10;
                        mem.WriteU8(c.S1 + 71, (byte)c.V0);
                        c.V0 = 38;
                        mem.WriteU16(c.S1 + 16, (ushort)c.V0);
                        c.V0 = 4294967284;
                        mem.WriteU16(c.S1 + 18, (ushort)c.V0);
                        mem.WriteU16(c.S1 + 44, (ushort)c.V1);
                        mem.WriteU16(c.S1 + 58, (ushort)c.A0);
                        // A1 = 0x22 is the horizontal offset used by the update below; the update
                        // negates it when mirrored.
                        c.A1 = 0x22;
                        update = true;
                    }
                }
            }
        }
        if (!update)
        {
            c.A0 = c.S1;
            c.RA = 0x8017B5F4;
            Dispatcher.Call(c, m, 0x8017ADEC);
        }
        else
        {
            // Recomputes the chain start from the index stored in entity+100, using the same
            // 52-byte stride as setup.
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU16(c.A0 + 13292);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            if (c.A0 == 0)
            {
                c.S0 = c.V0 + c.V1;
            }
            else
            {
                c.S0 = c.V0 + c.V1;
                // When the halfword at 0x80070000+13292 is nonzero, A1 becomes -0x22.
                c.A1 = 4294967262;
            }
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU16(c.A0 + 13278);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 13274);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU8(c.V0 + 13297);
            // The base X is S4 = A1 + halfword 13274. The base Y is S3 = halfword 13278 minus 14,
            // or minus 17 when bit 2 of byte 13297 is set.
            c.S3 = c.A0 - 14;
            c.V1 = c.A1 + c.V1;
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
            {
                c.S4 = c.V1;
            }
            else
            {
                c.S4 = c.V1;
                c.S3 = c.A0 - 17;
            }
            // Each of the 24 elements runs a two-state cycle kept in byte +40, with byte +28 as
            // its countdown.
            c.S2 = 0;
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.S0 + 40);
                if (c.V1 == 0)
                {
                    c.V0 = 1;
                    // State 0 counts +28 down. At zero the element is placed at a random spot, +28
                    // becomes 3, bit 3 of +50 is cleared and the state becomes 1.
                    c.V0 = mem.ReadU8(c.S0 + 28);
                    c.V0 = c.V0 - 1;
                    mem.WriteU8(c.S0 + 28, (byte)c.V0);
                    c.V0 = c.V0 & 255;
                    if (c.V0 == 0)
                    {
                        c.RA = 0x8017B6AC;
                        SoTN_main.rand(c, m);
                        // V0 - 24*floor(V0/24) is the signed remainder of rand by 24. The shift
                        // and add chain (A0*3)<<3 proves the 24. For example, rand 50 gives
                        // quotient 2 and remainder 2, so X = S4 + 2.
                        c.V1 = 0x2AAA0000;
                        c.V1 = c.V1 | 0xAAAB;
                        long hiLo = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)hiLo;
                        c.HI = (uint)(hiLo >> 32);
                        c.V1 = (uint)((int)c.V0 >> 31);
                        c.A0 = c.HI;
                        c.A0 = (uint)((int)c.A0 >> 2);
                        c.A0 = c.A0 - c.V1;
                        c.V1 = c.A0 << 1;
                        c.V1 = c.V1 + c.A0;
                        c.V1 = c.V1 << 3;
                        c.V0 = c.V0 - c.V1;
                        c.S1 = c.S4 + c.V0;
                        c.RA = 0x8017B6E0;
                        SoTN_main.rand(c, m);
                        // The same steps with 9*2 = 18 give rand mod 18. Y = S3 + remainder - 9,
                        // so rand 50 gives remainder 14 and Y = S3 + 5.
                        c.V1 = 0x38E30000;
                        c.V1 = c.V1 | 0x8E39;
                        hiLo = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)hiLo;
                        c.HI = (uint)(hiLo >> 32);
                        c.V1 = (uint)((int)c.V0 >> 31);
                        c.A0 = c.HI;
                        c.A0 = (uint)((int)c.A0 >> 2);
                        c.A0 = c.A0 - c.V1;
                        c.V1 = c.A0 << 3;
                        c.V1 = c.V1 + c.A0;
                        c.V1 = c.V1 << 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.S3 + c.V0;
                        c.V1 = 0x80070000;
                        c.V1 = mem.ReadU16(c.V1 + 13292);
                        // Mirroring swaps the two X fields: +8 and +20 get X+4 and X-24 in one
                        // order or the other. Both +10 and +22 get Y.
                        if (c.V1 != 0)
                        {
                            c.A0 = c.V0 - 9;
                            c.V0 = c.S1 + 4;
                            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                            c.V0 = c.S1 - 24;
                        }
                        else
                        {
                            c.A0 = c.V0 - 9;
                            c.V0 = c.S1 - 24;
                            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                            c.V0 = c.S1 + 4;
                        }
                        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                        c.V1 = mem.ReadU8(c.S0 + 40);
                        c.V0 = 3;
                        mem.WriteU8(c.S0 + 28, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 50);
                        mem.WriteU16(c.S0 + 22, (ushort)c.A0);
                        mem.WriteU16(c.S0 + 10, (ushort)c.A0);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 & 65527;
                        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        mem.WriteU8(c.S0 + 40, (byte)c.V1);
                    }
                }
                else
                {
                    c.V0 = 1;
                    // State 1 counts down from 3. At zero it sets +28 to 2, returns to state 0 and
                    // sets bit 3 of +50. A full cycle therefore lasts 5 calls: 3 in state 1 and 2
                    // in state 0.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = mem.ReadU8(c.S0 + 28);
                        c.V0 = c.V0 - 1;
                        mem.WriteU8(c.S0 + 28, (byte)c.V0);
                        c.V0 = c.V0 & 255;
                        if (c.V0 != 0)
                        {
                            c.V0 = 2;
                        }
                        else
                        {
                            c.V0 = 2;
                            c.V1 = mem.ReadU16(c.S0 + 50);
                            mem.WriteU8(c.S0 + 28, (byte)c.V0);
                            mem.WriteU8(c.S0 + 40, (byte)0);
                            c.V1 = c.V1 | 8;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                        }
                    }
                }
                // Advances to the next element through its +0 link. The fixed count of 24 bounds
                // the walk.
                c.S0 = mem.ReadU32(c.S0);
                c.S2 = c.S2 + 1;
                c.V0 = (uint)((int)c.S2 < 24 ? 1 : 0);
            } while (c.V0 != 0);
        }
        c.RA = mem.ReadU32(c.SP + 40);
        c.S5 = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 48;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w0_038(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w0_038(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w0_038(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w0_038(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Returns the constant 38 in V0 and touches no memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w0_038(CpuContext c, IMemory m)
    {
        c.V0 = 38;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w0_038(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w0_038(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w0_038(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w0_038(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w0_038(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w0_038(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w0_038(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w0_038(CpuContext c, IMemory m)
    {
    }
}
