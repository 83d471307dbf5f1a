/*
 * Entity and effect routines that run on a CpuContext register set and an emulated memory,
 * following MIPS register conventions: arguments arrive in A0–A2, results leave in V0, and most
 * routines that call out lower SP, save their S registers and RA, and restore them before
 * returning. Most of them work on an entity record whose words at offsets 0 and 4 are advanced by
 * the words at 8 and 12, and whose halfword at 44 is a step number that selects the code to run,
 * often through a table of code addresses held in memory. The Decelerate, SetSpeed and animation
 * helpers act on the entity whose pointer sits at 0x80070000-0x3C48, while the palette and
 * sprite-bank setters pick one of two slots from the word at 0x80180000-0x5338. The shield and
 * trail routines share a chain of 52-byte records found from the index at entity offset 100, and
 * they rewrite those records' coordinate, colour and flag fields on every frame they aren't
 * destroyed.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Holds no fields: every routine keeps its state in the CpuContext registers or in emulated
/// memory, so two calls share data only through those.
/// </summary>
public static class SoTN_w0_027
{
    /// <summary>
    /// Wipes the entity record whose address is in A0. When bit 0x800000 of the flags word at
    /// offset 52 is set, it first calls the routine whose address is stored at 0x80040000-0x384C,
    /// with the word at offset 100 in A0, and only then clears the record. S0 keeps the entity
    /// pointer across that call, because A0 is overwritten for the argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w0_027(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is any other IMemory; every method here does
        // the same.
        var ps = (PSMemory)m;
        // A 0x18-byte frame: S0 at SP+0x10 and RA at SP+0x14, reloaded at the end before SP is
        // raised again.
        c.SP = c.SP - 0x18;
        ps.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 0x14, c.RA);
        // The flag test has to come before the wipe, because the wipe zeroes both this flags word
        // and the argument read from offset 100.
        c.V0 = ps.ReadU32(c.S0 + 52);
        c.V1 = 0x800000;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0)
        {
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x384C);
            c.A0 = ps.ReadU32(c.S0 + 100);
            c.RA = 0x8017AD8C;
            Dispatcher.Call(c, m, c.V0);
        }
        // Stores zero at A0 while V1 counts from 0 to 46. The bound check follows the store, so
        // exactly 47 words are cleared, offsets 0 through 184 (188 bytes). Interrupts.Poll runs
        // once per word, so pending interrupts are serviced during the loop.
        c.A0 = c.S0;
        c.A1 = 0x2F;
        c.V1 = 0;
        while (true)
        {
            Interrupts.Poll(c, m);
            ps.WriteU32(c.A0, 0);
            c.V1 = c.V1 + 1;
            c.V0 = (int)c.V1 < (int)c.A1 ? 1u : 0u;
            if (c.V0 == 0) break;
            c.A0 = c.A0 + 4;
        }
        // A0 is left pointing at entity+188, one word past the last cleared slot.
        c.A0 = c.A0 + 4;
        c.RA = ps.ReadU32(c.SP + 0x14);
        c.S0 = ps.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Copies a 384-halfword block chosen by A0 into one of two 0x300-byte slots of the buffer at
    /// 0x80070000-0x1234, then hands the whole buffer to LoadImage. The slot comes from the word at
    /// 0x80180000-0x5338. When the table entry for A0 is zero, nothing is copied or uploaded.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w0_027(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP = c.SP - 0x20;
        c.V1 = 0x80180000;
        // Slot selector. It is scaled by 0x300 below, so 0 gives offset 0 and 1 gives offset
        // 0x300.
        c.V1 = ps.ReadU32(c.V1 - 0x5338);
        c.A0 = c.A0 << 2;
        ps.WriteU32(c.SP + 0x18, c.RA);
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        // A0 was shifted left by 2, so this fetches word number A0 of the table at
        // 0x80180000-0x5340. For A0 = 3 it reads the word at 0x80180000-0x5340+12.
        c.A1 = ps.ReadU32(c.At - 0x5340);
        // V0 = selector*3*256. For a selector of 1: (1<<1)+1 = 3, then 3<<8 = 0x300.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 8;
        c.V1 = 0x80070000;
        c.V1 = c.V1 - 0x1234;
        // With a null source the destination is still computed, but the copy and the LoadImage
        // call are skipped. RA is restored either way.
        if (c.A1 == 0)
        {
            c.V1 = c.V0 + c.V1;
        }
        else
        {
            c.V1 = c.V0 + c.V1;
            c.A0 = 0;
            // A0 counts halfwords and the exit test follows the store, so 0x180 = 384 halfwords
            // (768 bytes, exactly one slot) are copied. V1 moves on only when the loop continues,
            // and the step after the loop adds the final 2.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.A1);
                c.A1 = c.A1 + 2;
                c.A0 = c.A0 + 1;
                ps.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = (int)c.A0 < 0x180 ? 1u : 0u;
                if (c.V0 == 0) break;
                c.V1 = c.V1 + 2;
            }
            c.V1 = c.V1 + 2;
            // Builds four halfwords at SP+0x10 in the order 0, 0xF1, 0x100, 3 and passes their
            // address to LoadImage in A0. A1 is set back to the buffer start rather than the slot
            // just written. LoadImage reads the four values as x, y, width and height, so 0x100 by
            // 3 halfword units (1536 bytes) covers both slots in one upload.
            c.V0 = 0x100;
            ps.WriteU16(c.SP + 0x14, (ushort)c.V0);
            c.V0 = 3;
            ps.WriteU16(c.SP + 0x16, (ushort)c.V0);
            c.V0 = 0xF1;
            c.A0 = c.SP + 0x10;
            c.A1 = 0x80070000;
            c.A1 = c.A1 - 0x1234;
            ps.WriteU16(c.SP + 0x10, 0);
            ps.WriteU16(c.SP + 0x12, (ushort)c.V0);
            c.RA = 0x8017AE48;
            SoTN_main.LoadImage(c, m);
        }
        // The only saved register is RA; the null-source path skips the copy and LoadImage and
        // ends here as well.
        c.RA = ps.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x20;
    }

    /// <summary>
    /// Stores A0 into the record whose address sits at 0x80040000-0x3878: at offset 0x40 when the
    /// slot selector at 0x80180000-0x5338 is zero, and at 0x48 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w0_027(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V1 = 0x80040000;
        c.V1 = ps.ReadU32(c.V1 - 0x3878);
        c.V0 = 0x80180000;
        c.V0 = ps.ReadU32(c.V0 - 0x5338);
        if (c.V0 == 0)
        {
            c.V1 = c.V1 + 0x40;
        }
        else
        {
            c.V1 = c.V1 + 0x40;
            c.V1 = c.V1 + 0x8;
        }
        ps.WriteU32(c.V1, c.A0);
    }

    /// <summary>
    /// Same as SetSpriteBank1 but at offset 0x44, or 0x4C when the selector is nonzero, so the two
    /// setters never write the same word.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w0_027(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V1 = 0x80040000;
        c.V1 = ps.ReadU32(c.V1 - 0x3878);
        c.V0 = 0x80180000;
        c.V0 = ps.ReadU32(c.V0 - 0x5338);
        if (c.V0 == 0)
        {
            c.V1 = c.V1 + 0x44;
        }
        else
        {
            c.V1 = c.V1 + 0x44;
            c.V1 = c.V1 + 0x8;
        }
        ps.WriteU32(c.V1, c.A0);
    }

    /// <summary>
    /// Writes the low byte of A0 to offset 172 of the entity pointed to by 0x80070000-0x3C48 and
    /// zeroes its halfwords at 82 and 80. The state code below also zeroes 80 and 82 together
    /// whenever it installs a new pointer at offset 76.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w0_027(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = ps.ReadU32(c.V0 - 0x3C48);
        ps.WriteU8(c.V0 + 172, (byte)c.A0);
        c.V0 = 0x80070000;
        c.V0 = ps.ReadU32(c.V0 - 0x3C48);
        ps.WriteU16(c.V0 + 82, 0);
        ps.WriteU16(c.V0 + 80, 0);
    }

    /// <summary>
    /// Moves the X velocity word at offset 8 of the entity pointed to by 0x80070000-0x3C48 toward
    /// zero by A0, stopping at zero instead of crossing it. Example with A0 = 0x1000: -0x1800
    /// becomes -0x800. On the next call -0x800 would become +0x800, which is above zero, so 0 is
    /// stored. Likewise +0x800 would become -0x800 and is stored as 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w0_027(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = ps.ReadU32(c.V1 - 0x3C48);
        c.V0 = ps.ReadU32(c.V1 + 8);
        // Negative velocity: A0 is added, and a result still at or below zero is kept.
        if ((int)c.V0 < 0)
        {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0)
            {
                ps.WriteU32(c.V1 + 8, c.V0); return;
            }
            // The sum crossed above zero. The intermediate value is written and then replaced by 0
            // straight away.
            ps.WriteU32(c.V1 + 8, c.V0);
            ps.WriteU32(c.V1 + 8, 0); return;
        }
        // Zero and positive velocities subtract A0. A velocity of exactly 0 ends below zero for
        // any positive A0, so it stays 0.
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0)
        {
            ps.WriteU32(c.V1 + 8, c.V0); return;
        }
        ps.WriteU32(c.V1 + 8, c.V0);
        ps.WriteU32(c.V1 + 8, 0); return;
    }

    /// <summary>
    /// Same clamp-toward-zero rule as DecelerateX, applied to the Y velocity word at offset 12 of
    /// the same entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w0_027(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = ps.ReadU32(c.V1 - 0x3C48);
        c.V0 = ps.ReadU32(c.V1 + 12);
        if ((int)c.V0 < 0)
        {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0)
            {
                ps.WriteU32(c.V1 + 12, c.V0); return;
            }
            ps.WriteU32(c.V1 + 12, c.V0);
            ps.WriteU32(c.V1 + 12, 0); return;
        }
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0)
        {
            ps.WriteU32(c.V1 + 12, c.V0); return;
        }
        ps.WriteU32(c.V1 + 12, c.V0);
        ps.WriteU32(c.V1 + 12, 0); return;
    }

    /// <summary>
    /// Stores A0 as the X velocity at offset 8 of the entity pointed to by 0x80070000-0x3C48. It is
    /// negated when the halfword at offset 20 equals exactly 1; any other value, including 0, keeps
    /// the sign. Example: A0 = 0x20000 with offset 20 = 1 stores 0xFFFE0000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w0_027(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.A1 = 0x80070000;
        c.A1 = ps.ReadU32(c.A1 - 0x3C48);
        c.V1 = ps.ReadU16(c.A1 + 20);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.A0 = 0 - c.A0;
        }
        ps.WriteU32(c.A1 + 8, c.A0);
    }

    /// <summary>
    /// Takes a mode in A0. Mode 0 calls the routine at 0x8017AD54 with A0 = 0x80070000+0x3F98. Mode
    /// 1 makes the same call only when the halfword at 0x80070000+0x2F68 is nonzero, and then
    /// clears that halfword, so a repeated mode-1 call does nothing until the halfword is set
    /// again. Other modes only build and release the frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w0_027(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP = c.SP - 0x18;
        ps.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        // RA is saved on both branches; only the zero branch makes the call.
        if (c.S0 != 0)
        {
            ps.WriteU32(c.SP + 0x14, c.RA);
        }
        else
        {
            ps.WriteU32(c.SP + 0x14, c.RA);
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 0x3F98;
            c.RA = 0x8017AFAC;
            Dispatcher.Call(c, m, 0x8017AD54);
        }
        // S0 still holds the mode. After the mode-0 call it is 0, so this test can't also fire.
        c.V0 = 1;
        if (c.S0 == c.V0)
        {
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 0x2F68;
            c.V0 = ps.ReadU16(c.S0);
            // The attack routine sets this halfword to 1 in its step 0 and clears it in steps 3
            // and 4. The shield code reaches this test with mode 1.
            if (c.V0 != 0)
            {
                c.A0 = 0x80070000;
                c.A0 = c.A0 + 0x3F98;
                c.RA = 0x8017AFE0;
                Dispatcher.Call(c, m, 0x8017AD54);
                ps.WriteU16(c.S0, 0);
            }
        }
        c.RA = ps.ReadU32(c.SP + 0x14);
        c.S0 = ps.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Fills a stack buffer by calling the routine stored at 0x80040000-0x3830, with the slot
    /// selector in A0, the buffer at SP+0x10 in A1 and the sign-extended halfword at entity offset
    /// 174 in A2. It then copies chosen fields into the entity according to the mode in A1. Modes 0
    /// and 1 copy seven fields and then call the routine stored at 0x80040000-0x37FC with the
    /// entity. Mode 2 copies one field, and negative or larger modes copy none.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w0_027(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP = c.SP - 0x58;
        ps.WriteU32(c.SP + 0x48, c.S0);
        c.S0 = c.A0;
        c.A0 = 0x80180000;
        c.A0 = ps.ReadU32(c.A0 - 0x5338);
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 0x3830);
        ps.WriteU32(c.SP + 0x4C, c.S1);
        c.S1 = c.A1;
        ps.WriteU32(c.SP + 0x50, c.RA);
        // Sign extension: 0xFFFF at offset 174 becomes A2 = 0xFFFFFFFF.
        c.A2 = (uint)(short)ps.ReadU16(c.S0 + 174);
        c.A1 = c.SP + 0x10;
        c.RA = 0x8017B02C;
        Dispatcher.Call(c, m, c.V0);
        // The mode is compared as signed, so a negative mode skips all copying.
        if ((int)c.S1 < 0)
        {
            c.V0 = (int)c.S1 < 2 ? 1u : 0u;
        }
        else
        {
            c.V0 = (int)c.S1 < 2 ? 1u : 0u;
            if (c.V0 != 0)
            {
                // Buffer-to-entity map for modes 0 and 1: SP+0x18→64, 0x1C→66, 0x38→60, byte
                // 0x2A→73, 0x36→88, 0x3A→106, 0x40→50. The buffer lies between SP+0x10 and the
                // saved S0 at SP+0x48.
                c.V0 = 2;
                c.V0 = ps.ReadU16(c.SP + 0x18);
                ps.WriteU16(c.S0 + 64, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.SP + 0x1C);
                ps.WriteU16(c.S0 + 66, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.SP + 0x38);
                ps.WriteU16(c.S0 + 60, (ushort)c.V0);
                c.V0 = ps.ReadU8(c.SP + 0x2A);
                ps.WriteU8(c.S0 + 73, (byte)c.V0);
                c.V0 = ps.ReadU16(c.SP + 0x36);
                ps.WriteU16(c.S0 + 88, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.SP + 0x3A);
                ps.WriteU16(c.S0 + 106, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.SP + 0x40);
                ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                // Called only after all seven fields are stored, with the entity in A0.
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x37FC);
                c.A0 = c.S0;
                c.RA = 0x8017B0B4;
                Dispatcher.Call(c, m, c.V0);
            }
            else
            {
                c.V0 = 2;
                // Mode 2 refreshes only offset 64.
                if (c.S1 == c.V0)
                {
                    c.V0 = ps.ReadU16(c.SP + 0x18);
                    ps.WriteU16(c.S0 + 64, (ushort)c.V0);
                }
            }
        }
        // Runs for every mode: if offset 60 holds 4, offset 64 becomes 0xFF, overriding any value
        // copied above.
        c.V1 = ps.ReadU16(c.S0 + 60);
        c.V0 = 4;
        if (c.V1 != c.V0)
        {
            c.V0 = 0xFF;
        }
        else
        {
            c.V0 = 0xFF;
            ps.WriteU16(c.S0 + 64, (ushort)c.V0);
        }
        c.RA = ps.ReadU32(c.SP + 0x50);
        c.S1 = ps.ReadU32(c.SP + 0x4C);
        c.S0 = ps.ReadU32(c.SP + 0x48);
        c.SP = c.SP + 0x58;
    }

    /// <summary>
    /// One frame of a wait screen. It replaces the pointer at 0x80070000-0x3C84 with the word it
    /// points to and prints the caller's A0 with FntPrint. It prints a second string during
    /// alternate groups of four calls, waits for drawing to finish and for vertical blank, installs
    /// the drawing and display environments at offsets 4 and 0x60 of the newly selected record, and
    /// flushes the font stream.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DebugShowWaitInfo_w0_027(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V0 = 0x80070000;
        // The advance happens before the environments are installed, so PutDrawEnv and PutDispEnv
        // below read from the record the old one linked to.
        c.V0 = ps.ReadU32(c.V0 - 0x3C84);
        c.SP = c.SP - 0x18;
        ps.WriteU32(c.SP + 0x10, c.RA);
        c.V0 = ps.ReadU32(c.V0);
        c.At = 0x80070000;
        ps.WriteU32(c.At - 0x3C84, c.V0);
        c.RA = 0x8017B118;
        SoTN_main.FntPrint(c, m);
        c.V0 = 0x80180000;
        // The counter at 0x80180000-0x3914 goes up by one each call. The second string prints when
        // bit 2 of its old value is set, so counts 4–7, 12–15 and so on print it, and counts 0–3,
        // 8–11 don't.
        c.V0 = ps.ReadU32(c.V0 - 0x3914);
        c.V1 = c.V0 + 1;
        c.V0 = c.V0 & 4;
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x3914, c.V1);
        if (c.V0 != 0)
        {
            c.A0 = 0x80180000;
            c.A0 = c.A0 - 0x5334;
            c.RA = 0x8017B14C;
            SoTN_main.FntPrint(c, m);
        }
        c.A0 = 0;
        c.RA = 0x8017B154;
        // DrawSync(0) waits for queued drawing to finish, then VSync(0) waits for the next
        // vertical blank, before the environments change.
        SoTN_main.DrawSync(c, m);
        c.A0 = 0;
        c.RA = 0x8017B15C;
        SoTN_main.VSync(c, m);
        c.A0 = 0x80070000;
        c.A0 = ps.ReadU32(c.A0 - 0x3C84);
        c.A0 = c.A0 + 4;
        c.RA = 0x8017B16C;
        // Both environment offsets are taken from the pointer as re-read after the advance.
        SoTN_main.PutDrawEnv(c, m);
        c.A0 = 0x80070000;
        c.A0 = ps.ReadU32(c.A0 - 0x3C84);
        c.A0 = c.A0 + 0x60;
        c.RA = 0x8017B17C;
        SoTN_main.PutDispEnv(c, m);
        c.A0 = 0xFFFFFFFF;
        c.RA = 0x8017B184;
        // FntFlush(-1) draws the text queued by the FntPrint calls above.
        SoTN_main.FntFlush(c, m);
        c.RA = ps.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Blocks until a fresh button press. It first loops while PadRead(0) reports any input, then
    /// loops while it reports none, redrawing the wait screen with the message in A0 on every pass.
    /// A button already held when the call starts has to be released and pressed again.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DebugInputWait_w0_027(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP = c.SP - 0x18;
        ps.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 0x14, c.RA);
        // S0 keeps the message pointer, because PadRead and the drawing calls overwrite A0.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = 0;
            c.RA = 0x8017B1AC;
            SoTN_main.PadRead(c, m);
            if (c.V0 == 0) break;
            c.A0 = c.S0;
            c.RA = 0x8017B1BC;
            DebugShowWaitInfo_w0_027(c, m);
        }
        // The second phase exits on the first nonzero PadRead result.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = 0;
            c.RA = 0x8017B1CC;
            SoTN_main.PadRead(c, m);
            if (c.V0 != 0) break;
            c.A0 = c.S0;
            c.RA = 0x8017B1DC;
            DebugShowWaitInfo_w0_027(c, m);
        }
        c.RA = ps.ReadU32(c.SP + 0x14);
        c.S0 = ps.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Per-frame update of the attack entity in A0. While its step isn't 4 it copies the record at
    /// 0x80070000+0x33D8 into its position, and it switches to step 4 once bit 0x10000 of the word
    /// at 0x80070000+0x2F2C is set. It then runs the code for the current step, chosen through the
    /// table at 0x80180000-0x532C. Steps 0–3 set animation values, step 4 moves under velocity and
    /// a constant Y increase for 64 frames, and several exits destroy the entity through the
    /// routine at 0x8017AD54.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w0_027(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP = c.SP - 0x20;
        ps.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        // A0 starts at 0 because the fall-through labels in step 2 count it up. S1 is a 0-or-1
        // offset added to the animation values.
        c.A0 = 0;
        ps.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = 0;
        c.V0 = 0x80180000;
        c.V0 = ps.ReadU32(c.V0 - 0x5338);
        // The mask is 0x80 when the slot selector is zero and 0x20 otherwise. It is tested against
        // the word at 0x80070000+0x2EE8.
        c.V1 = 0x80;
        if (c.V0 == 0)
        {
            ps.WriteU32(c.SP + 0x18, c.RA);
        }
        else
        {
            ps.WriteU32(c.SP + 0x18, c.RA);
            c.V1 = 0x20;
        }
        c.V0 = 0x80070000;
        c.V0 = ps.ReadU32(c.V0 + 0x2EE8);
        c.V0 = c.V1 & c.V0;
        // With the mask bit clear, any step below 3 jumps straight to 3 and offsets 80 and 82 are
        // cleared; steps 3 and up are left alone. A1 = 4 serves below as the step-4 marker.
        if (c.V0 != 0)
        {
            c.A1 = 4;
        }
        else
        {
            c.A1 = 4;
            c.V0 = ps.ReadU16(c.S0 + 44);
            c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 3;
            }
            else
            {
                c.V0 = 3;
                ps.WriteU16(c.S0 + 82, 0);
                ps.WriteU16(c.S0 + 80, 0);
                ps.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        }
        // While the step isn't 4, the entity copies the words at 0x80070000+0x33D8 and +0x33DC
        // into offsets 0 and 4, and the halfword at +0x33EC into offset 20, so it follows that
        // record every frame.
        c.V0 = ps.ReadU16(c.S0 + 44);
        if (c.V0 == c.A1)
        {
            c.V1 = 0x10000;
        }
        else
        {
            c.V1 = 0x10000;
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU32(c.V0 + 0x33D8);
            ps.WriteU32(c.S0, c.V0);
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU32(c.V0 + 0x33DC);
            ps.WriteU32(c.S0 + 4, c.V0);
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0 + 0x33EC);
            ps.WriteU16(c.S0 + 20, (ushort)c.V0);
        }
        c.V0 = 0x80070000;
        // When bit 0x10000 of the word at 0x80070000+0x2F2C is set and the step isn't already 4,
        // the entity enters step 4 once. Offset 36 becomes the halfword at +0x33FC plus 2, the X
        // velocity comes from +0x33E0, the Y velocity is set to 0xFFFC8000 (-0x38000), a countdown
        // of 0x80 goes to offset 124, the flags word becomes 0x8000000 and offset 86 becomes 0x3E.
        c.V0 = ps.ReadU32(c.V0 + 0x2F2C);
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0)
        {
            c.V0 = ps.ReadU16(c.S0 + 44);
            if (c.V0 == c.A1)
            {
                c.V1 = 4;
            }
            else
            {
                c.V1 = 4;
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU16(c.V0 + 0x33FC);
                ps.WriteU16(c.S0 + 44, (ushort)c.V1);
                c.V0 = c.V0 + 2;
                ps.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V0 = 0x80070000;
                // The X velocity is doubled when bit 0 of the word at 0x80070000+0x2F20 is clear;
                // for example 0x18000 becomes 0x30000.
                c.V0 = ps.ReadU32(c.V0 + 0x2F20);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.V0 = 0x80070000;
                    c.V0 = ps.ReadU32(c.V0 + 0x33E0);
                    ps.WriteU32(c.S0 + 8, c.V0);
                }
                else
                {
                    c.V0 = 0x80070000;
                    c.V0 = ps.ReadU32(c.V0 + 0x33E0);
                    c.V0 = c.V0 << 1;
                    ps.WriteU32(c.S0 + 8, c.V0);
                }
                c.V0 = 0xFFFC0000;
                c.V0 = c.V0 | 0x8000;
                ps.WriteU32(c.S0 + 12, c.V0);
                c.V0 = 0x80;
                ps.WriteU16(c.S0 + 124, (ushort)c.V0);
                c.V0 = 0x8000000;
                ps.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 0x3E;
                ps.WriteU16(c.S0 + 86, (ushort)c.V0);
            }
        }
        // S1 becomes 1 only when the halfword at 0x80070000+0x3404 is 2 and the one at +0x3406
        // isn't.
        c.V1 = 0x80070000;
        c.V1 = ps.ReadU16(c.V1 + 0x3404);
        c.V0 = 2;
        if (c.V1 == c.V0)
        {
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0 + 0x3406);
            if (c.V0 != c.V1)
            {
                c.S1 = c.S1 + 1;
            }
        }
        // Steps 0–4 index a table of five code addresses at 0x80180000-0x532C, and each known
        // address maps to a label here. Step 5 and above skip the switch and go to the shared tail
        // with V1 still holding the step.
        c.V1 = ps.ReadU16(c.S0 + 44);
        c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At - 0x532C);
            uint sw = c.V0;
            if (sw <= 0x8017B428)
            {
                if (sw == 0x8017B394)
                {
                    goto L0;
                }
                if (sw == 0x8017B428)
                {
                    goto L2;
                }
            }
            else
            {
                if (sw == 0x8017B44C)
                {
                    goto L3;
                }
                if (sw == 0x8017B4C8)
                {
                    goto L14;
                }
                if (sw == 0x8017B4E8)
                {
                    goto L15;
                }
            }
            // A table value not listed above is run through Dispatcher.Call, and this method
            // returns at once.
            Dispatcher.Call(c, m, c.V0); return;
        // Step 0: calls the routine at 0x8017AE58 with A0 = 0x80180000-0x5FC0, then sets values
        // that depend on the slot selector.
        L0:
            c.A0 = 0x80180000;
            c.A0 = c.A0 - 0x5FC0;
            c.RA = 0x8017B3A4;
            Dispatcher.Call(c, m, 0x8017AE58);
            c.V0 = 0x80180000;
            c.V0 = ps.ReadU32(c.V0 - 0x5338);
            // Selector nonzero: offset 84 = 0x8012, 22 = 0x128, 90 = 0x66. Selector zero: 0x8010,
            // 0x110, 0x64. Only the low halfword of 0xFFFF8012 is stored.
            if (c.V0 == 0)
            {
                c.V0 = 0xFFFF8012;
            }
            else
            {
                c.V0 = 0xFFFF8012;
                ps.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 0x128;
                ps.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 0x66;
                goto L1;
            }
            c.V0 = 0xFFFF8010;
            ps.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 0x110;
            ps.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 0x64;
        // Shared end of step 0: the flags word becomes 0x60000, and offset 36 becomes the halfword
        // at 0x80070000+0x33FC minus 2.
        L1:
            ps.WriteU16(c.S0 + 90, (ushort)c.V0);
            c.A0 = c.S0;
            c.V0 = 0x60000;
            ps.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0 + 0x33FC);
            c.V0 = c.V0 - 2;
            ps.WriteU16(c.S0 + 36, (ushort)c.V0);
            // Sets the halfword at 0x80070000+0x2F68 that DestroyEntityWeapon mode 1 and steps 3
            // and 4 clear.
            c.V0 = 1;
            c.At = 0x80070000;
            ps.WriteU16(c.At + 0x2F68, (ushort)c.V0);
            c.A1 = 0;
            // Calls 0x8017AFF8 with the entity in A0 and 0 in A1, then moves to step 1 and falls
            // straight into it in the same frame.
            c.RA = 0x8017B418;
            Dispatcher.Call(c, m, 0x8017AFF8);
            c.V0 = ps.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
        // Step 1: offset 172 = 0xA + S1 (0xA or 0xB). Once the signed halfword at 82 turns
        // negative, the step advances to 2 for the next frame.
        L2:
            c.V1 = (uint)(short)ps.ReadU16(c.S0 + 82);
            c.V0 = c.S1 + 0xA;
            if ((int)c.V1 >= 0)
            {
                ps.WriteU8(c.S0 + 172, (byte)c.V0); goto L17;
            }
            ps.WriteU8(c.S0 + 172, (byte)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S0 + 44, (ushort)c.V0); goto L17;
        // Step 2: the byte at 0x80070000+0x3484 minus 7 indexes a second table at
        // 0x80180000-0x5314. The subtraction is unsigned, so bytes 7 to 26 are in range. Anything
        // else, including bytes below 7 that wrap to large values, goes to L12.
        L3:
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU8(c.V0 + 0x3484);
            c.V1 = c.V0 - 7;
            c.V0 = (uint)(c.V1 < 0x14 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At - 0x5314);
                sw = c.V0;
                if (sw <= 0x8017B498)
                {
                    if (sw <= 0x8017B488)
                    {
                        if (sw == 0x8017B480)
                        {
                            goto L4;
                        }
                        if (sw == 0x8017B484)
                        {
                            goto L5;
                        }
                        if (sw == 0x8017B488)
                        {
                            goto L6;
                        }
                    }
                    else if (sw <= 0x8017B490)
                    {
                        if (sw == 0x8017B48C)
                        {
                            goto L7;
                        }
                        if (sw == 0x8017B490)
                        {
                            goto L8;
                        }
                    }
                    else
                    {
                        if (sw == 0x8017B494)
                        {
                            goto L9;
                        }
                        if (sw == 0x8017B498)
                        {
                            goto L10;
                        }
                    }
                }
                else if (sw <= 0x8017B848)
                {
                    if (sw <= 0x8017B4B0)
                    {
                        if (sw == 0x8017B49C)
                        {
                            goto L11;
                        }
                        if (sw == 0x8017B4B0)
                        {
                            goto L12;
                        }
                    }
                    else
                    {
                        if (sw == 0x8017B674)
                        {
                            goto L19;
                        }
                        if (sw == 0x8017B848)
                        {
                            goto L21;
                        }
                    }
                }
                else if (sw <= 0x8017B948)
                {
                    if (sw == 0x8017B908)
                    {
                        goto L22;
                    }
                    if (sw == 0x8017B948)
                    {
                        goto L23;
                    }
                }
                else
                {
                    if (sw == 0x8017BA5C)
                    {
                        goto L24;
                    }
                    if (sw == 0x8017BAB0)
                    {
                        goto L26;
                    }
                }
                Dispatcher.Call(c, m, c.V0); return;
            // L4 to L10 fall through, each adding 1. Entering at L4 gives A0 = 7 and entering at
            // L10 gives 1 before L11 adds 2, so the final values run from 9 down to 3, and L11
            // alone gives 2.
            L4:
                c.A0 = c.A0 + 1;
            L5:
                c.A0 = c.A0 + 1;
            L6:
                c.A0 = c.A0 + 1;
            L7:
                c.A0 = c.A0 + 1;
            L8:
                c.A0 = c.A0 + 1;
            L9:
                c.A0 = c.A0 + 1;
            L10:
                c.A0 = c.A0 + 1;
            // Entries that reach L11 also copy the halfword at 0x80070000+0x3428 into offset 80.
            L11:
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU16(c.V0 + 0x3428);
                c.A0 = c.A0 + 2;
                ps.WriteU16(c.S0 + 80, (ushort)c.V0);
                goto L13;
            }
        // Out-of-range bytes and L12 entries clear offset 80 and use S1 alone (0 or 1) as the
        // value.
        L12:
            ps.WriteU16(c.S0 + 80, 0);
            c.A0 = c.A0 + c.S1;
        // Stores the chosen value at offset 172 and sets offset 82 to 2; the step number stays the
        // same.
        L13:
            c.V0 = 2;
            ps.WriteU8(c.S0 + 172, (byte)c.A0);
            ps.WriteU16(c.S0 + 82, (ushort)c.V0);
            goto L17;
        // Step 3: clears the 0x2F68 halfword and sets offset 172 to 0xC + S1. Once the signed
        // halfword at 82 is negative, the entity is destroyed at L16 instead of finishing the
        // frame.
        L14:
            c.At = 0x80070000;
            ps.WriteU16(c.At + 0x2F68, 0);
            c.V1 = (uint)(short)ps.ReadU16(c.S0 + 82);
            c.V0 = c.S1 + 0xC;
            if ((int)c.V1 >= 0)
            {
                ps.WriteU8(c.S0 + 172, (byte)c.V0); goto L17;
            }
            ps.WriteU8(c.S0 + 172, (byte)c.V0); goto L16;
        // Step 4: clears offset 60 and the 0x2F68 halfword, ORs 4 into byte 25, and adds the
        // velocities at 8 and 12 to the positions at 0 and 4. It then adds 0x2800 to the Y
        // velocity, so a starting value of -0x38000 passes zero after about 22 frames (0x38000 /
        // 0x2800 = 22.4).
        L15:
            ps.WriteU16(c.S0 + 60, 0);
            c.At = 0x80070000;
            ps.WriteU16(c.At + 0x2F68, 0);
            c.V0 = ps.ReadU8(c.S0 + 25);
            c.V1 = ps.ReadU32(c.S0 + 4);
            c.A0 = ps.ReadU32(c.S0 + 12);
            c.V0 = c.V0 | 4;
            ps.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = ps.ReadU32(c.S0);
            c.V1 = c.V1 + c.A0;
            ps.WriteU32(c.S0 + 4, c.V1);
            c.V1 = ps.ReadU32(c.S0 + 12);
            c.A0 = ps.ReadU32(c.S0 + 8);
            c.V1 = c.V1 + 0x2800;
            ps.WriteU32(c.S0 + 12, c.V1);
            c.V1 = ps.ReadU16(c.S0 + 30);
            c.V0 = c.V0 + c.A0;
            ps.WriteU32(c.S0, c.V0);
            // Offset 30 grows by 0x80 per frame. The countdown at 124 drops twice per frame from
            // 0x80, so this step lasts 64 frames. Bit 0x80 of byte 25 is set when the first drop
            // leaves less than 16, which happens on the last 8 of those frames.
            c.V0 = ps.ReadU16(c.S0 + 124);
            c.V1 = c.V1 + 0x80;
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x10 ? 1 : 0);
            if (c.V0 == 0)
            {
                ps.WriteU16(c.S0 + 30, (ushort)c.V1);
            }
            else
            {
                ps.WriteU16(c.S0 + 30, (ushort)c.V1);
                c.V0 = ps.ReadU8(c.S0 + 25);
                c.V0 = c.V0 | 0x80;
                ps.WriteU8(c.S0 + 25, (byte)c.V0);
            }
            // Second drop. Reaching exactly zero sends the entity to L16.
            c.V0 = ps.ReadU16(c.S0 + 124);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                goto L17;
            }
        // Destroys the entity through 0x8017AD54 and skips the shared tail.
        L16:
            c.A0 = c.S0;
            c.RA = 0x8017B588;
            Dispatcher.Call(c, m, 0x8017AD54); goto L18;
        // Shared tail: V1 takes the current step for the test below.
        L17:
            c.V1 = ps.ReadU16(c.S0 + 44);
        }
        c.V0 = 4;
        // For any step but 4, calls the routine stored at 0x80040000-0x37E8 with the two addresses
        // 0x80180000-0x53F4 and 0x80180000-0x53AC.
        if (c.V1 != c.V0)
        {
            c.A0 = 0x80180000;
            c.A0 = c.A0 - 0x53F4;
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x37E8);
            c.A1 = 0x80180000;
            c.A1 = c.A1 - 0x53AC;
            c.RA = 0x8017B5C0;
            Dispatcher.Call(c, m, c.V0);
        }
        // Every frame that reaches here copies the byte at 0x80070000+0x33F1 to offset 25, and the
        // halfwords at +0x33F4 and +0x33FA to offsets 28 and 34, so byte 25 ends such frames with
        // the copied value.
        c.V0 = 0x80070000;
        c.V0 = ps.ReadU8(c.V0 + 0x33F1);
        ps.WriteU8(c.S0 + 25, (byte)c.V0);
        c.V0 = 0x80070000;
        c.V0 = ps.ReadU16(c.V0 + 0x33F4);
        ps.WriteU16(c.S0 + 28, (ushort)c.V0);
        c.V0 = 0x80070000;
        c.V0 = ps.ReadU16(c.V0 + 0x33FA);
        ps.WriteU16(c.S0 + 34, (ushort)c.V0);
    // Reloads RA, S1 and S0 and releases the 0x20-byte frame.
    L18:
        c.RA = ps.ReadU32(c.SP + 0x18);
        c.S1 = ps.ReadU32(c.SP + 0x14);
        c.S0 = ps.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20; return;
    // L19 through L29 hold, step for step, the same code as EntityWeaponShieldSpell at its L0
    // through L10. Here they are reached only through the second table in step 2.
    L19:
        c.A0 = 4;
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 0x3848);
        c.A1 = 1;
        c.RA = 0x8017B68C;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFF;
        if (c.V0 == c.V1)
        {
            ps.WriteU32(c.S0 + 100, c.V0);
            goto L27;
        }
        ps.WriteU32(c.S0 + 100, c.V0);
        c.A0 = 0x80180000;
        c.A0 = c.A0 - 0x5FC0;
        c.RA = 0x8017B6B0;
        Dispatcher.Call(c, m, 0x8017AE58);
        c.V0 = 0x80180000;
        c.V0 = ps.ReadU32(c.V0 - 0x5338);
        if (c.V0 == 0)
        {
            c.V0 = 0xFFFF8012;
        }
        else
        {
            c.V0 = 0xFFFF8012;
            ps.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 0x128;
            ps.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 0x137;
            ps.WriteU16(c.S0 + 136, (ushort)c.V0);
            c.V0 = 0x66;
            ps.WriteU16(c.S0 + 90, (ushort)c.V0);
            c.V0 = 0x80;
            ps.WriteU8(c.S0 + 124, 0);
            ps.WriteU8(c.S0 + 125, (byte)c.V0);
            goto L20;
        }
        c.V0 = 0xFFFF8010;
        ps.WriteU16(c.S0 + 84, (ushort)c.V0);
        c.V0 = 0x110;
        ps.WriteU16(c.S0 + 22, (ushort)c.V0);
        c.V0 = 0x11F;
        ps.WriteU16(c.S0 + 136, (ushort)c.V0);
        c.V0 = 0x64;
        ps.WriteU16(c.S0 + 90, (ushort)c.V0);
        c.V0 = 0x80;
        ps.WriteU8(c.S0 + 124, (byte)c.V0);
        ps.WriteU8(c.S0 + 125, 0);
    L20:
        c.V0 = 0x4810000;
        ps.WriteU32(c.S0 + 52, c.V0);
        c.V0 = 0x1B6;
        c.V1 = ps.ReadU32(c.S0 + 100);
        c.A0 = 0x80080000;
        c.A0 = c.A0 + 0x6FEC;
        ps.WriteU16(c.S0 + 36, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = ps.ReadU16(c.S0 + 6);
        c.A2 = c.V0 + c.A0;
        c.V1 = c.V1 - 8;
        ps.WriteU16(c.S0 + 6, (ushort)c.V1);
        c.V1 = 0x80070000;
        c.V1 = ps.ReadU16(c.V1 + 0x33EC);
        c.V0 = 0x3E;
        ps.WriteU16(c.S0 + 86, (ushort)c.V0);
        c.V0 = 3;
        ps.WriteU8(c.S0 + 25, (byte)c.V0);
        c.V0 = 0x1A7;
        ps.WriteU16(c.S0 + 28, (ushort)0);
        ps.WriteU16(c.S0 + 26, (ushort)0);
        ps.WriteU16(c.S0 + 20, (ushort)c.V1);
        ps.WriteU16(c.A2 + 14, (ushort)c.V0);
        c.V0 = 0x19;
        c.V1 = 0x80;
        ps.WriteU16(c.A2 + 26, (ushort)c.V0);
        c.V0 = 0xCF;
        ps.WriteU8(c.A2 + 36, (byte)c.V1);
        ps.WriteU8(c.A2 + 12, (byte)c.V1);
        ps.WriteU8(c.A2 + 48, (byte)c.V0);
        ps.WriteU8(c.A2 + 24, (byte)c.V0);
        c.V0 = ps.ReadU8(c.S0 + 124);
        ps.WriteU8(c.A2 + 25, (byte)c.V0);
        ps.WriteU8(c.A2 + 13, (byte)c.V0);
        c.V0 = ps.ReadU8(c.S0 + 124);
        c.A0 = 0xFFFE0000;
        c.V0 = c.V0 + 0x4F;
        ps.WriteU8(c.A2 + 49, (byte)c.V0);
        ps.WriteU8(c.A2 + 37, (byte)c.V0);
        c.V0 = 0x1B4;
        ps.WriteU16(c.S0 + 130, (ushort)0);
        ps.WriteU8(c.A2 + 42, (byte)c.V1);
        ps.WriteU8(c.A2 + 41, (byte)c.V1);
        ps.WriteU8(c.A2 + 40, (byte)c.V1);
        ps.WriteU8(c.A2 + 30, (byte)c.V1);
        ps.WriteU8(c.A2 + 29, (byte)c.V1);
        ps.WriteU8(c.A2 + 28, (byte)c.V1);
        ps.WriteU8(c.A2 + 18, (byte)c.V1);
        ps.WriteU8(c.A2 + 17, (byte)c.V1);
        ps.WriteU8(c.A2 + 16, (byte)c.V1);
        ps.WriteU8(c.A2 + 6, (byte)c.V1);
        ps.WriteU16(c.A2 + 38, (ushort)c.V0);
        c.V0 = 0x75;
        ps.WriteU8(c.A2 + 5, (byte)c.V1);
        ps.WriteU8(c.A2 + 4, (byte)c.V1);
        ps.WriteU16(c.A2 + 50, (ushort)c.V0);
        c.RA = 0x8017B814;
        Dispatcher.Call(c, m, 0x8017AF60);
        c.A0 = 1;
        ps.WriteU32(c.S0 + 12, 0);
        c.RA = 0x8017B820;
        DestroyEntityWeapon_w0_027(c, m);
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x641;
        c.RA = 0x8017B834;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 1;
        c.At = 0x80090000;
        ps.WriteU32(c.At + 0x7420, c.V0);
        goto L25;
    L21:
        c.A0 = 0x1000;
        c.RA = 0x8017B850;
        DecelerateX_w0_027(c, m);
        c.V0 = ps.ReadU32(c.S0 + 12);
        c.V1 = ps.ReadU16(c.S0 + 26);
        c.A0 = ps.ReadU32(c.S0 + 8);
        c.V0 = c.V0 - 0x2800;
        ps.WriteU32(c.S0 + 12, c.V0);
        c.V0 = ps.ReadU32(c.S0);
        c.V1 = c.V1 + 0xC;
        ps.WriteU16(c.S0 + 26, (ushort)c.V1);
        c.A1 = (uint)(short)ps.ReadU16(c.S0 + 26);
        ps.WriteU16(c.S0 + 28, (ushort)c.V1);
        c.V1 = ps.ReadU32(c.S0 + 4);
        c.V0 = c.V0 + c.A0;
        ps.WriteU32(c.S0, c.V0);
        c.V0 = c.A1 << 2;
        c.V0 = c.V0 + c.A1;
        c.A0 = ps.ReadU32(c.S0 + 12);
        c.A1 = c.V0 << 3;
        c.V1 = c.V1 + c.A0;
        if ((int)c.A1 >= 0)
        {
            ps.WriteU32(c.S0 + 4, c.V1);
        }
        else
        {
            ps.WriteU32(c.S0 + 4, c.V1);
            c.A1 = c.A1 + 0xFF;
        }
        c.V0 = (uint)(short)ps.ReadU16(c.S0 + 26);
        c.V1 = (uint)((int)c.A1 >> 8);
        c.V0 = (uint)((int)c.V0 < 0x100 ? 1 : 0);
        if (c.V0 != 0)
        {
            ps.WriteU16(c.S0 + 130, (ushort)c.V1);
            goto L28;
        }
        ps.WriteU16(c.S0 + 130, (ushort)c.V1);
        c.A0 = ps.ReadU16(c.S0 + 44);
        c.V0 = 0x28;
        ps.WriteU16(c.S0 + 130, (ushort)c.V0);
        c.V0 = 0x100;
        ps.WriteU16(c.S0 + 26, (ushort)c.V0);
        ps.WriteU16(c.S0 + 28, (ushort)c.V0);
        c.V0 = 8;
        ps.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = 0x80180000;
        c.V0 = c.V0 - 0x5374;
        ps.WriteU32(c.S0 + 76, c.V0);
        c.V0 = ps.ReadU32(c.S0 + 52);
        c.V1 = 0x100000;
        ps.WriteU16(c.S0 + 82, (ushort)0);
        ps.WriteU16(c.S0 + 80, (ushort)0);
        c.A0 = c.A0 + 1;
        c.V0 = c.V0 | c.V1;
        ps.WriteU32(c.S0 + 52, c.V0);
        ps.WriteU16(c.S0 + 44, (ushort)c.A0);
        goto L28;
    L22:
        c.V0 = ps.ReadU16(c.S0 + 128);
        c.V0 = c.V0 - 1;
        ps.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            goto L28;
        }
        c.V1 = ps.ReadU16(c.S0 + 44);
        c.V0 = 0x80180000;
        c.V0 = c.V0 - 0x534C;
        ps.WriteU32(c.S0 + 76, c.V0);
        ps.WriteU16(c.S0 + 82, (ushort)0);
        ps.WriteU16(c.S0 + 80, (ushort)0);
        c.V1 = c.V1 + 1;
        ps.WriteU16(c.S0 + 44, (ushort)c.V1);
        goto L28;
    L23:
        c.V1 = ps.ReadU32(c.S0 + 100);
        c.A3 = 0x80080000;
        c.A3 = c.A3 + 0x6FEC;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = ps.ReadU16(c.S0 + 130);
        c.A2 = c.V0 + c.A3;
        c.V1 = c.V1 + 8;
        ps.WriteU16(c.S0 + 130, (ushort)c.V1);
        c.V0 = ps.ReadU8(c.A2 + 42);
        c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = ps.ReadU8(c.A2 + 42);
            c.V0 = c.V0 + 0xFC;
            ps.WriteU8(c.A2 + 42, (byte)c.V0);
        }
        c.V0 = ps.ReadU8(c.A2 + 42);
        ps.WriteU8(c.A2 + 41, (byte)c.V0);
        ps.WriteU8(c.A2 + 40, (byte)c.V0);
        ps.WriteU8(c.A2 + 30, (byte)c.V0);
        ps.WriteU8(c.A2 + 29, (byte)c.V0);
        ps.WriteU8(c.A2 + 28, (byte)c.V0);
        ps.WriteU8(c.A2 + 18, (byte)c.V0);
        ps.WriteU8(c.A2 + 17, (byte)c.V0);
        ps.WriteU8(c.A2 + 16, (byte)c.V0);
        ps.WriteU8(c.A2 + 6, (byte)c.V0);
        ps.WriteU8(c.A2 + 5, (byte)c.V0);
        ps.WriteU8(c.A2 + 4, (byte)c.V0);
        c.V0 = (uint)(short)ps.ReadU16(c.S0 + 130);
        c.V0 = (uint)((int)c.V0 < 0xA0 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 6;
            goto L28;
        }
        c.V0 = 6;
        c.A0 = c.S0;
        ps.WriteU8(c.A2 + 42, (byte)c.V0);
        c.V1 = ps.ReadU32(c.S0 + 100);
        c.A1 = 0x80180000;
        c.A1 = ps.ReadU32(c.A1 - 0x5338);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.A2 = c.V0 + c.A3;
        c.A1 = c.A1 + 1;
        c.A1 = c.A1 << 14;
        c.V0 = ps.ReadU16(c.A2 + 50);
        c.A1 = c.A1 | 0x62;
        c.V0 = c.V0 | 8;
        ps.WriteU16(c.A2 + 50, (ushort)c.V0);
        c.V0 = 4;
        ps.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 0x380C);
        c.A2 = 0;
        c.RA = 0x8017BA44;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x50;
        ps.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.At = 0x80090000;
        ps.WriteU32(c.At + 0x7420, 0);
        goto L25;
    L24:
        c.V1 = (uint)(short)ps.ReadU16(c.S0 + 128);
        c.V0 = 0x40;
        if (c.V1 == c.V0)
        {
            c.V0 = 0x80180000;
            c.V0 = c.V0 - 0x5374;
            ps.WriteU32(c.S0 + 76, c.V0);
            ps.WriteU16(c.S0 + 82, (ushort)0);
            ps.WriteU16(c.S0 + 80, (ushort)0);
        }
        c.V0 = ps.ReadU16(c.S0 + 128);
        c.V0 = c.V0 - 1;
        ps.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            goto L28;
        }
    // L25 advances the step and continues to the redraw; it is the end point of the L19, L23 and
    // L24 paths.
    L25:
        c.V0 = ps.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        ps.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L28;
    L26:
        c.V0 = ps.ReadU16(c.S0 + 26);
        c.V0 = c.V0 - 0xC;
        ps.WriteU16(c.S0 + 26, (ushort)c.V0);
        c.V1 = (uint)(short)ps.ReadU16(c.S0 + 26);
        if ((int)c.V1 >= 0)
        {
            ps.WriteU16(c.S0 + 28, (ushort)c.V0);
            goto L28;
        }
        ps.WriteU16(c.S0 + 28, (ushort)c.V0);
    L27:
        c.A0 = c.S0;
        c.RA = 0x8017BAC0;
        Dispatcher.Call(c, m, 0x8017AD54);
        goto L29;
    // L28 rebuilds the record corners from offset 130 in the same way as L9 of the shield routine.
    L28:
        c.V1 = ps.ReadU32(c.S0 + 100);
        c.A0 = ps.ReadU16(c.S0 + 6);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A2 = c.V0 + c.V1;
        c.V0 = ps.ReadU8(c.A2 + 42);
        c.V1 = ps.ReadU16(c.S0 + 2);
        c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3668);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU16(c.A2 + 50);
                c.V0 = c.V0 | 8;
            }
            else
            {
                c.V0 = ps.ReadU16(c.A2 + 50);
                c.V0 = c.V0 & 0xFFF7;
            }
            ps.WriteU16(c.A2 + 50, (ushort)c.V0);
        }
        c.V0 = ps.ReadU16(c.S0 + 130);
        c.V0 = c.V1 - c.V0;
        ps.WriteU16(c.A2 + 32, (ushort)c.V0);
        ps.WriteU16(c.A2 + 8, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S0 + 130);
        c.V0 = c.V1 + c.V0;
        c.V0 = c.V0 - 1;
        ps.WriteU16(c.A2 + 44, (ushort)c.V0);
        ps.WriteU16(c.A2 + 20, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S0 + 130);
        c.V0 = c.A0 - c.V0;
        ps.WriteU16(c.A2 + 22, (ushort)c.V0);
        ps.WriteU16(c.A2 + 10, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S0 + 130);
        c.V0 = c.A0 + c.V0;
        c.V0 = c.V0 - 1;
        ps.WriteU16(c.A2 + 46, (ushort)c.V0);
        ps.WriteU16(c.A2 + 34, (ushort)c.V0);
    L29:
        c.RA = ps.ReadU32(c.SP + 0x14);
        c.S0 = ps.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Empty: returns with registers and memory untouched. The four methods after it are the same.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w0_027(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w0_027(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w0_027(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w0_027(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w0_027(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Returns the constant 0x1B in V0 and changes nothing else.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w0_027(CpuContext c, IMemory m)
    {
        c.V0 = 0x1B;
    }

    /// <summary>
    /// Per-frame update of a shield-spell entity in A0, driven by its step at offset 44 through a
    /// six-entry table at 0x80180000-0x52C4. Step 0 obtains a record index and sets up. Step 1
    /// grows the scale at 26 and the half-width at 130 while the Y velocity drops. Step 2 waits 8
    /// frames, and step 3 widens and fades the record until the half-width reaches 0xA0. Step 4
    /// waits 0x50 frames, and step 5 shrinks the scale until it goes negative, when the entity is
    /// destroyed. Every frame that doesn't end in destruction finishes at L9, which rebuilds the
    /// record's four corners.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w0_027(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP = c.SP - 0x18;
        ps.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 0x14, c.RA);
        // Steps 0–5 go through the table. Step 6 and above fall through to L9 with nothing changed
        // but the corners.
        c.V1 = ps.ReadU16(c.S0 + 44);
        c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At - 0x52C4);
            uint sw = c.V0;
            if (sw <= 0x8017B908)
            {
                if (sw == 0x8017B674)
                {
                    goto L0;
                }
                if (sw == 0x8017B848)
                {
                    goto L2;
                }
                if (sw == 0x8017B908)
                {
                    goto L3;
                }
            }
            else
            {
                if (sw == 0x8017B948)
                {
                    goto L4;
                }
                if (sw == 0x8017BA5C)
                {
                    goto L5;
                }
                if (sw == 0x8017BAB0)
                {
                    goto L7;
                }
            }
            // An unlisted table value is passed to Dispatcher.Call, and the method returns without
            // the L9 redraw.
            Dispatcher.Call(c, m, c.V0); return;
        // Step 0: the routine stored at 0x80040000-0x3848 is called with A0 = 4 and A1 = 1, and
        // its result, sign-extended from 16 bits, is kept at offset 100 as the record index. A
        // result of 0xFFFF (-1) is still stored, but the entity is then destroyed at L8.
        L0:
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3848);
            c.A1 = 1;
            c.RA = 0x8017B68C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            if (c.V0 == c.V1)
            {
                ps.WriteU32(c.S0 + 100, c.V0);
                goto L8;
            }
            ps.WriteU32(c.S0 + 100, c.V0);
            c.A0 = 0x80180000;
            c.A0 = c.A0 - 0x5FC0;
            c.RA = 0x8017B6B0;
            Dispatcher.Call(c, m, 0x8017AE58);
            c.V0 = 0x80180000;
            c.V0 = ps.ReadU32(c.V0 - 0x5338);
            // Selector nonzero: 84 = 0x8012, 22 = 0x128, 136 = 0x137, 90 = 0x66, and bytes 124/125
            // = 0/0x80. Selector zero: 0x8010, 0x110, 0x11F, 0x64, and bytes 0x80/0.
            if (c.V0 == 0)
            {
                c.V0 = 0xFFFF8012;
            }
            else
            {
                c.V0 = 0xFFFF8012;
                ps.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 0x128;
                ps.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 0x137;
                ps.WriteU16(c.S0 + 136, (ushort)c.V0);
                c.V0 = 0x66;
                ps.WriteU16(c.S0 + 90, (ushort)c.V0);
                c.V0 = 0x80;
                ps.WriteU8(c.S0 + 124, 0);
                ps.WriteU8(c.S0 + 125, (byte)c.V0);
                goto L1;
            }
            c.V0 = 0xFFFF8010;
            ps.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 0x110;
            ps.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 0x11F;
            ps.WriteU16(c.S0 + 136, (ushort)c.V0);
            c.V0 = 0x64;
            ps.WriteU16(c.S0 + 90, (ushort)c.V0);
            c.V0 = 0x80;
            ps.WriteU8(c.S0 + 124, (byte)c.V0);
            ps.WriteU8(c.S0 + 125, 0);
        // Shared setup: the flags word becomes 0x4810000, offset 36 becomes 0x1B6, and the
        // halfword at offset 6 is lowered by 8.
        L1:
            c.V0 = 0x4810000;
            ps.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 0x1B6;
            // Record address = index*52 + 0x80080000+0x6FEC, built as ((i*3)*4 + i)*4. For index 2
            // that is 6, 24, 26, then 104.
            c.V1 = ps.ReadU32(c.S0 + 100);
            c.A0 = 0x80080000;
            c.A0 = c.A0 + 0x6FEC;
            ps.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = ps.ReadU16(c.S0 + 6);
            c.A2 = c.V0 + c.A0;
            c.V1 = c.V1 - 8;
            ps.WriteU16(c.S0 + 6, (ushort)c.V1);
            c.V1 = 0x80070000;
            c.V1 = ps.ReadU16(c.V1 + 0x33EC);
            c.V0 = 0x3E;
            ps.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = 3;
            ps.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 0x1A7;
            ps.WriteU16(c.S0 + 28, (ushort)0);
            ps.WriteU16(c.S0 + 26, (ushort)0);
            ps.WriteU16(c.S0 + 20, (ushort)c.V1);
            ps.WriteU16(c.A2 + 14, (ushort)c.V0);
            c.V0 = 0x19;
            c.V1 = 0x80;
            ps.WriteU16(c.A2 + 26, (ushort)c.V0);
            c.V0 = 0xCF;
            ps.WriteU8(c.A2 + 36, (byte)c.V1);
            ps.WriteU8(c.A2 + 12, (byte)c.V1);
            ps.WriteU8(c.A2 + 48, (byte)c.V0);
            ps.WriteU8(c.A2 + 24, (byte)c.V0);
            // Byte 124 (0 or 0x80) goes to record bytes 13 and 25, and that value plus 0x4F goes
            // to bytes 37 and 49. That gives 0 and 0x4F for a nonzero selector, and 0x80 and 0xCF
            // for zero.
            c.V0 = ps.ReadU8(c.S0 + 124);
            ps.WriteU8(c.A2 + 25, (byte)c.V0);
            ps.WriteU8(c.A2 + 13, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S0 + 124);
            c.A0 = 0xFFFE0000;
            c.V0 = c.V0 + 0x4F;
            ps.WriteU8(c.A2 + 49, (byte)c.V0);
            ps.WriteU8(c.A2 + 37, (byte)c.V0);
            c.V0 = 0x1B4;
            ps.WriteU16(c.S0 + 130, (ushort)0);
            // Twelve bytes in three-byte groups at 4, 16, 28 and 40 all start at 0x80. Step 3
            // fades them together by reading byte 42.
            ps.WriteU8(c.A2 + 42, (byte)c.V1);
            ps.WriteU8(c.A2 + 41, (byte)c.V1);
            ps.WriteU8(c.A2 + 40, (byte)c.V1);
            ps.WriteU8(c.A2 + 30, (byte)c.V1);
            ps.WriteU8(c.A2 + 29, (byte)c.V1);
            ps.WriteU8(c.A2 + 28, (byte)c.V1);
            ps.WriteU8(c.A2 + 18, (byte)c.V1);
            ps.WriteU8(c.A2 + 17, (byte)c.V1);
            ps.WriteU8(c.A2 + 16, (byte)c.V1);
            ps.WriteU8(c.A2 + 6, (byte)c.V1);
            ps.WriteU16(c.A2 + 38, (ushort)c.V0);
            c.V0 = 0x75;
            ps.WriteU8(c.A2 + 5, (byte)c.V1);
            ps.WriteU8(c.A2 + 4, (byte)c.V1);
            ps.WriteU16(c.A2 + 50, (ushort)c.V0);
            // A0 still holds 0xFFFE0000 from the setup above when 0x8017AF60 is called.
            c.RA = 0x8017B814;
            Dispatcher.Call(c, m, 0x8017AF60);
            c.A0 = 1;
            // The Y velocity is zeroed. DestroyEntityWeapon mode 1 then clears the 0x2F68 halfword
            // if it is set, and the routine stored at 0x80040000-0x3824 is called with 0x641.
            ps.WriteU32(c.S0 + 12, 0);
            c.RA = 0x8017B820;
            DestroyEntityWeapon_w0_027(c, m);
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x641;
            c.RA = 0x8017B834;
            Dispatcher.Call(c, m, c.V0);
            // The word at 0x80090000+0x7420 is set to 1 here and back to 0 at the end of step 3.
            c.V0 = 1;
            c.At = 0x80090000;
            ps.WriteU32(c.At + 0x7420, c.V0); goto L6;
        // Step 1: DecelerateX slows, by 0x1000, the entity named by the pointer at
        // 0x80070000-0x3C48, which need not be this one. This entity's Y velocity drops by 0x2800,
        // both positions advance, and the scale halfwords at 26 and 28 grow by 12.
        L2:
            c.A0 = 0x1000;
            c.RA = 0x8017B850;
            DecelerateX_w0_027(c, m);
            c.V0 = ps.ReadU32(c.S0 + 12);
            c.V1 = ps.ReadU16(c.S0 + 26);
            c.A0 = ps.ReadU32(c.S0 + 8);
            c.V0 = c.V0 - 0x2800;
            ps.WriteU32(c.S0 + 12, c.V0);
            c.V0 = ps.ReadU32(c.S0);
            c.V1 = c.V1 + 0xC;
            ps.WriteU16(c.S0 + 26, (ushort)c.V1);
            c.A1 = (uint)(short)ps.ReadU16(c.S0 + 26);
            ps.WriteU16(c.S0 + 28, (ushort)c.V1);
            c.V1 = ps.ReadU32(c.S0 + 4);
            c.V0 = c.V0 + c.A0;
            ps.WriteU32(c.S0, c.V0);
            // Offset 130 = scale*40/256, with 40 formed as (x<<2 + x)<<3. Scale 96 gives 3840/256
            // = 15, and scale 0x100 gives exactly 0x28, the value forced when the step ends.
            c.V0 = c.A1 << 2;
            c.V0 = c.V0 + c.A1;
            c.A0 = ps.ReadU32(c.S0 + 12);
            c.A1 = c.V0 << 3;
            c.V1 = c.V1 + c.A0;
            if ((int)c.A1 >= 0)
            {
                ps.WriteU32(c.S0 + 4, c.V1);
            }
            else
            {
                ps.WriteU32(c.S0 + 4, c.V1);
                // For a negative product, adding 0xFF makes the shift round toward zero: -4000
                // yields -15 rather than -16.
                c.A1 = c.A1 + 0xFF;
            }
            c.V0 = (uint)(short)ps.ReadU16(c.S0 + 26);
            c.V1 = (uint)((int)c.A1 >> 8);
            // The scale rises 12 per frame from 0, so it first reaches 0x100 on the 22nd frame
            // (264). It is then pinned at 0x100, a timer of 8 is set at 128, a new pointer goes to
            // 76, bit 0x100000 is added to the flags, and the step advances.
            c.V0 = (uint)((int)c.V0 < 0x100 ? 1 : 0);
            if (c.V0 != 0)
            {
                ps.WriteU16(c.S0 + 130, (ushort)c.V1);
                goto L9;
            }
            ps.WriteU16(c.S0 + 130, (ushort)c.V1);
            c.A0 = ps.ReadU16(c.S0 + 44);
            c.V0 = 0x28;
            ps.WriteU16(c.S0 + 130, (ushort)c.V0);
            c.V0 = 0x100;
            ps.WriteU16(c.S0 + 26, (ushort)c.V0);
            ps.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.V0 = 8;
            ps.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.V0 = 0x80180000;
            c.V0 = c.V0 - 0x5374;
            ps.WriteU32(c.S0 + 76, c.V0);
            c.V0 = ps.ReadU32(c.S0 + 52);
            c.V1 = 0x100000;
            ps.WriteU16(c.S0 + 82, (ushort)0);
            ps.WriteU16(c.S0 + 80, (ushort)0);
            c.A0 = c.A0 + 1;
            c.V0 = c.V0 | c.V1;
            ps.WriteU32(c.S0 + 52, c.V0);
            ps.WriteU16(c.S0 + 44, (ushort)c.A0);
            goto L9;
        // Step 2: counts offset 128 down. When it reaches zero, another pointer goes to 76,
        // offsets 80 and 82 are cleared, and the step advances.
        L3:
            c.V0 = ps.ReadU16(c.S0 + 128);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                goto L9;
            }
            c.V1 = ps.ReadU16(c.S0 + 44);
            c.V0 = 0x80180000;
            c.V0 = c.V0 - 0x534C;
            ps.WriteU32(c.S0 + 76, c.V0);
            ps.WriteU16(c.S0 + 82, (ushort)0);
            ps.WriteU16(c.S0 + 80, (ushort)0);
            c.V1 = c.V1 + 1;
            ps.WriteU16(c.S0 + 44, (ushort)c.V1);
            goto L9;
        // Step 3: offset 130 grows by 8 per frame, from 0x28 to 0xA0 in 15 frames. Record byte 42
        // loses 4 each frame while it is 9 or more, and its value is copied to the other eleven
        // bytes. Adding 0xFC in byte arithmetic is the same as subtracting 4.
        L4:
            c.V1 = ps.ReadU32(c.S0 + 100);
            c.A3 = 0x80080000;
            c.A3 = c.A3 + 0x6FEC;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = ps.ReadU16(c.S0 + 130);
            c.A2 = c.V0 + c.A3;
            c.V1 = c.V1 + 8;
            ps.WriteU16(c.S0 + 130, (ushort)c.V1);
            c.V0 = ps.ReadU8(c.A2 + 42);
            c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.A2 + 42);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.A2 + 42, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.A2 + 42);
            ps.WriteU8(c.A2 + 41, (byte)c.V0);
            ps.WriteU8(c.A2 + 40, (byte)c.V0);
            ps.WriteU8(c.A2 + 30, (byte)c.V0);
            ps.WriteU8(c.A2 + 29, (byte)c.V0);
            ps.WriteU8(c.A2 + 28, (byte)c.V0);
            ps.WriteU8(c.A2 + 18, (byte)c.V0);
            ps.WriteU8(c.A2 + 17, (byte)c.V0);
            ps.WriteU8(c.A2 + 16, (byte)c.V0);
            ps.WriteU8(c.A2 + 6, (byte)c.V0);
            ps.WriteU8(c.A2 + 5, (byte)c.V0);
            ps.WriteU8(c.A2 + 4, (byte)c.V0);
            // When the half-width reaches 0xA0, byte 42 is set to 6, bit 8 of record offset 50 is
            // set, and the routine stored at 0x80040000-0x380C is called with the entity.
            c.V0 = (uint)(short)ps.ReadU16(c.S0 + 130);
            c.V0 = (uint)((int)c.V0 < 0xA0 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 6; goto L9;
            }
            c.V0 = 6;
            c.A0 = c.S0;
            ps.WriteU8(c.A2 + 42, (byte)c.V0);
            c.V1 = ps.ReadU32(c.S0 + 100);
            c.A1 = 0x80180000;
            c.A1 = ps.ReadU32(c.A1 - 0x5338);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A2 = c.V0 + c.A3;
            // A1 = ((selector+1)<<14) | 0x62, which is 0x4062 for selector 0 and 0x8062 for
            // selector 1; A2 = 0.
            c.A1 = c.A1 + 1;
            c.A1 = c.A1 << 14;
            c.V0 = ps.ReadU16(c.A2 + 50);
            c.A1 = c.A1 | 0x62;
            c.V0 = c.V0 | 8;
            ps.WriteU16(c.A2 + 50, (ushort)c.V0);
            // Offset 128 holds 4 while the call runs and becomes 0x50 afterwards, the timer for
            // step 4.
            c.V0 = 4;
            ps.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x380C);
            c.A2 = 0;
            c.RA = 0x8017BA44;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x50;
            ps.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.At = 0x80090000;
            ps.WriteU32(c.At + 0x7420, 0); goto L6;
        // Step 4: on the 17th frame of this step the timer equals 0x40, so a pointer goes to 76
        // and offsets 80 and 82 are cleared. The step ends when the timer reaches zero, 80 frames
        // in.
        L5:
            c.V1 = (uint)(short)ps.ReadU16(c.S0 + 128);
            c.V0 = 0x40;
            if (c.V1 == c.V0)
            {
                c.V0 = 0x80180000;
                c.V0 = c.V0 - 0x5374;
                ps.WriteU32(c.S0 + 76, c.V0);
                ps.WriteU16(c.S0 + 82, (ushort)0);
                ps.WriteU16(c.S0 + 80, (ushort)0);
            }
            c.V0 = ps.ReadU16(c.S0 + 128);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                goto L9;
            }
        // L6 advances the step and continues to the redraw.
        L6:
            c.V0 = ps.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S0 + 44, (ushort)c.V0); goto L9;
        // Step 5: the scale at 26 and 28 shrinks by 12 per frame. From 0x100 it is 4 after 21
        // frames and -8 on the 22nd, when the entity is destroyed.
        L7:
            c.V0 = ps.ReadU16(c.S0 + 26);
            c.V0 = c.V0 - 0xC;
            ps.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V1 = (uint)(short)ps.ReadU16(c.S0 + 26);
            if ((int)c.V1 >= 0)
            {
                ps.WriteU16(c.S0 + 28, (ushort)c.V0);
                goto L9;
            }
            ps.WriteU16(c.S0 + 28, (ushort)c.V0);
        // L8 calls 0x8017AD54 with the entity and skips the redraw.
        L8:
            c.A0 = c.S0;
            c.RA = 0x8017BAC0;
            Dispatcher.Call(c, m, 0x8017AD54); goto L10;
        }
    // Rebuilds the record at index*52 + 0x80086FEC around the halfwords at offsets 2 and 6, using
    // the half-width r from offset 130. x at 8 and 32 = X - r, x at 20 and 44 = X + r - 1, y at 10
    // and 22 = Y - r, y at 34 and 46 = Y + r - 1. Example: (100, 80) with r = 40 gives x 60 and
    // 139 and y 40 and 119, an 80-by-80 square.
    L9:
        c.V1 = ps.ReadU32(c.S0 + 100);
        c.A0 = ps.ReadU16(c.S0 + 6);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A2 = c.V0 + c.V1;
        c.V0 = ps.ReadU8(c.A2 + 42);
        c.V1 = ps.ReadU16(c.S0 + 2);
        // While byte 42 is still 9 or more, bit 8 of offset 50 follows bit 0 of the word at
        // 0x80040000-0x3668: it is set when that word is odd and cleared when it is even.
        c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3668);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU16(c.A2 + 50);
                c.V0 = c.V0 | 8;
            }
            else
            {
                c.V0 = ps.ReadU16(c.A2 + 50);
                c.V0 = c.V0 & 0xFFF7;
            }
            ps.WriteU16(c.A2 + 50, (ushort)c.V0);
        }
        c.V0 = ps.ReadU16(c.S0 + 130);
        c.V0 = c.V1 - c.V0;
        ps.WriteU16(c.A2 + 32, (ushort)c.V0);
        ps.WriteU16(c.A2 + 8, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S0 + 130);
        c.V0 = c.V1 + c.V0;
        c.V0 = c.V0 - 1;
        ps.WriteU16(c.A2 + 44, (ushort)c.V0);
        ps.WriteU16(c.A2 + 20, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S0 + 130);
        c.V0 = c.A0 - c.V0;
        ps.WriteU16(c.A2 + 22, (ushort)c.V0);
        ps.WriteU16(c.A2 + 10, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S0 + 130);
        c.V0 = c.A0 + c.V0;
        c.V0 = c.V0 - 1;
        ps.WriteU16(c.A2 + 46, (ushort)c.V0);
        ps.WriteU16(c.A2 + 34, (ushort)c.V0);
    L10:
        c.RA = ps.ReadU32(c.SP + 0x14);
        c.S0 = ps.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Per-frame update of a trail entity in A0, with three paths by step. Step 0 sets up the
    /// 18-record chain and its starting angle. Step 1 turns toward an angle returned by a routine
    /// and moves. Every step then checks bounds and draws. Angles use 4096 units per turn, as rcos
    /// and rsin expect. Each frame a new segment is attached to the far edge of the previous one,
    /// and once the count at 148 reaches 19 the chain is shifted so the newest segment stays last.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w0_027(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // Saves RA, FP and S0–S7 in a 0x68-byte frame. S7, the extra Y shift used when drawing,
        // starts at 0, so paths that skip step 1 draw without it.
        c.SP = c.SP - 0x68;
        ps.WriteU32(c.SP + 0x4C, c.S3);
        c.S3 = c.A0;
        ps.WriteU32(c.SP + 0x5C, c.S7);
        c.S7 = 0;
        ps.WriteU32(c.SP + 0x64, c.RA);
        ps.WriteU32(c.SP + 0x60, c.FP);
        ps.WriteU32(c.SP + 0x58, c.S6);
        ps.WriteU32(c.SP + 0x54, c.S5);
        ps.WriteU32(c.SP + 0x50, c.S4);
        ps.WriteU32(c.SP + 0x48, c.S2);
        ps.WriteU32(c.SP + 0x44, c.S1);
        ps.WriteU32(c.SP + 0x40, c.S0);
        c.V1 = ps.ReadU16(c.S3 + 44);
        // Step 0 runs the setup below, step 1 goes to L3, and any other step goes straight to the
        // bounds check at L7.
        if (c.V1 == 0)
        {
            c.FP = 0;
        }
        else
        {
            c.FP = 0;
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                goto L7;
            }
            goto L3;
        }
        // Calls the routine stored at 0x80040000-0x3848 with A0 = 4 and A1 = 0x12. The 0x12 (18)
        // matches the number of records the drawing code walks. A 16-bit result of -1 is stored
        // and the entity is destroyed.
        c.A0 = 4;
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x12;
        c.RA = 0x8017BC2C;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFF;
        if (c.V0 == c.V1)
        {
            ps.WriteU32(c.S3 + 100, c.V0);
            goto L8;
        }
        ps.WriteU32(c.S3 + 100, c.V0);
        c.V0 = 0x80180000;
        c.V0 = ps.ReadU32(c.V0 - 0x5338);
        // Selector nonzero: offset 136 = 0x129 and byte 125 = 0x80. Selector zero: 0x111 and 0.
        if (c.V0 == 0)
        {
            c.V0 = 0x129;
        }
        else
        {
            c.V0 = 0x129;
            ps.WriteU16(c.S3 + 136, (ushort)c.V0);
            c.V0 = 0x80;
            ps.WriteU8(c.S3 + 125, (byte)c.V0);
            goto L0;
        }
        c.V0 = 0x111;
        ps.WriteU16(c.S3 + 136, (ushort)c.V0);
        ps.WriteU8(c.S3 + 125, 0);
    // Sets bits 0x4800000 in the flags word, then moves the halfword at offset 2 by 14 when byte
    // 48 is nonzero or by 6 when it is zero. The amount is subtracted when offset 20 is nonzero
    // and added when it is 0.
    L0:
        c.V0 = 0x4800000;
        c.V1 = ps.ReadU32(c.S3 + 52);
        c.A0 = ps.ReadU8(c.S3 + 48);
        c.V1 = c.V1 | c.V0;
        if (c.A0 == 0)
        {
            ps.WriteU32(c.S3 + 52, c.V1);
        }
        else
        {
            ps.WriteU32(c.S3 + 52, c.V1);
            c.V0 = ps.ReadU16(c.S3 + 20);
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU16(c.S3 + 2);
                c.V0 = c.V0 - 0xE;
                goto L1;
            }
            c.V0 = ps.ReadU16(c.S3 + 2);
            c.V0 = c.V0 + 0xE;
            goto L1;
        }
        c.V0 = ps.ReadU16(c.S3 + 20);
        if (c.V0 != 0)
        {
            c.V0 = ps.ReadU16(c.S3 + 2);
            c.V0 = c.V0 - 6;
        }
        else
        {
            c.V0 = ps.ReadU16(c.S3 + 2);
            c.V0 = c.V0 + 6;
        }
    L1:
        ps.WriteU16(c.S3 + 2, (ushort)c.V0);
        // Starting angle at 134: (byte48<<9) + 0x100 when offset 20 is nonzero, and 0x700 -
        // (byte48<<9) when it is zero. For byte 48 = 1 that gives 0x300 or 0x500. The two choices
        // always sum to 0x800, so they are mirror images about 0x400.
        c.V0 = ps.ReadU16(c.S3 + 20);
        if (c.V0 != 0)
        {
            c.V0 = 0x700;
        }
        else
        {
            c.V0 = 0x700;
            c.V1 = ps.ReadU8(c.S3 + 48);
            c.V1 = c.V1 << 9;
            c.V0 = c.V0 - c.V1;
            goto L2;
        }
        c.V0 = ps.ReadU8(c.S3 + 48);
        c.V0 = c.V0 << 9;
        c.V0 = c.V0 + 0x100;
    L2:
        ps.WriteU16(c.S3 + 134, (ushort)c.V0);
        // Initial motion state: turn rate at 150 = 0x50, offset 138 = 0x1000, phase at 156 =
        // 0x400, phase step at 158 = -0x58, and accumulator at 152 = 0.
        c.V0 = 0x50;
        ps.WriteU16(c.S3 + 150, (ushort)c.V0);
        c.V0 = 0x1000;
        ps.WriteU16(c.S3 + 138, (ushort)c.V0);
        c.V0 = 0x400;
        ps.WriteU16(c.S3 + 156, (ushort)c.V0);
        c.V0 = 0xFFFFFFA8;
        ps.WriteU16(c.S3 + 158, (ushort)c.V0);
        ps.WriteU32(c.S3 + 152, 0);
        c.V0 = 0x80040000;
        // The routine stored at 0x80040000-0x37F4 is called with no arguments set here. Its V0 is
        // kept at 144 and later passed back to the steering routine. The segment count at 148
        // starts at 1.
        c.V0 = ps.ReadU32(c.V0 - 0x37F4);
        c.RA = 0x8017BD4C;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = ps.ReadU32(c.S3 + 100);
        ps.WriteU32(c.S3 + 144, c.V0);
        c.V0 = 1;
        ps.WriteU16(c.S3 + 148, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        // Walks the chain from the record at index*52 + 0x80086FEC through the link word at offset
        // 0 until that word is zero. Every record gets its twelve bytes set to 0x80, fixed
        // halfwords at 14, 26, 38 and 50, and points 8/10 and 32/34 placed at the entity position
        // offset by the angle ± 0x400.
        c.S2 = c.V0 + c.V1;
        if (c.S2 == 0)
        {
            c.S1 = 0x80;
        }
        else
        {
            c.S1 = 0x80;
            do
            {
                Interrupts.Poll(c, m);
                ps.WriteU8(c.S2 + 42, (byte)c.S1);
                ps.WriteU8(c.S2 + 41, (byte)c.S1);
                ps.WriteU8(c.S2 + 40, (byte)c.S1);
                ps.WriteU8(c.S2 + 30, (byte)c.S1);
                ps.WriteU8(c.S2 + 29, (byte)c.S1);
                ps.WriteU8(c.S2 + 28, (byte)c.S1);
                ps.WriteU8(c.S2 + 18, (byte)c.S1);
                ps.WriteU8(c.S2 + 17, (byte)c.S1);
                ps.WriteU8(c.S2 + 16, (byte)c.S1);
                ps.WriteU8(c.S2 + 6, (byte)c.S1);
                ps.WriteU8(c.S2 + 5, (byte)c.S1);
                ps.WriteU8(c.S2 + 4, (byte)c.S1);
                // Point at 8/10: X + (rcos(a+0x400)>>9), Y - (rsin(a+0x400)>>9). rcos and rsin
                // return values within ±4096, so each offset stays within ±8.
                c.S0 = ps.ReadU16(c.S3 + 134);
                c.S0 = c.S0 + 0x400;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x8017BDD0;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V1 = ps.ReadU16(c.S3 + 2);
                c.V0 = (uint)((int)c.V0 >> 9);
                c.V1 = c.V1 + c.V0;
                ps.WriteU16(c.S2 + 8, (ushort)c.V1);
                c.RA = 0x8017BDE8;
                SoTN_main.rsin(c, m);
                c.V1 = ps.ReadU16(c.S3 + 6);
                c.V0 = (uint)((int)c.V0 >> 9);
                c.V1 = c.V1 - c.V0;
                ps.WriteU16(c.S2 + 10, (ushort)c.V1);
                // The same for a-0x400, giving the opposite side. Both angles are sign-extended
                // from 16 bits before the call.
                c.S0 = ps.ReadU16(c.S3 + 134);
                c.S0 = c.S0 - 0x400;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x8017BE14;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V1 = ps.ReadU16(c.S3 + 2);
                c.V0 = (uint)((int)c.V0 >> 9);
                c.V1 = c.V1 + c.V0;
                ps.WriteU16(c.S2 + 32, (ushort)c.V1);
                c.RA = 0x8017BE2C;
                SoTN_main.rsin(c, m);
                c.V1 = 0x19;
                c.A0 = ps.ReadU16(c.S3 + 6);
                c.V0 = (uint)((int)c.V0 >> 9);
                ps.WriteU16(c.S2 + 26, (ushort)c.V1);
                c.A0 = c.A0 - c.V0;
                ps.WriteU16(c.S2 + 34, (ushort)c.A0);
                c.V1 = ps.ReadU16(c.S3 + 136);
                c.V0 = 0x1BC;
                ps.WriteU16(c.S2 + 38, (ushort)c.V0);
                c.V0 = 0x39;
                ps.WriteU16(c.S2 + 50, (ushort)c.V0);
                ps.WriteU16(c.S2 + 14, (ushort)c.V1);
                c.S2 = ps.ReadU32(c.S2);
            } while (c.S2 != 0);
        }
        // Offset 160 = 0x300 starts a countdown used in step 1, the timer at 128 is cleared, and
        // the routine stored at 0x80040000-0x3824 is called with 0x6B2 before the step advances.
        c.V0 = 0x300;
        ps.WriteU16(c.S3 + 160, (ushort)c.V0);
        ps.WriteU16(c.S3 + 128, (ushort)0);
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x6B2;
        c.RA = 0x8017BE8C;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU16(c.S3 + 44);
        c.V0 = c.V0 + 1;
        ps.WriteU16(c.S3 + 44, (ushort)c.V0); goto L7;
    // Step 1. A rising edge of bit 0x800 in the phase at 156, compared with last frame's copy at
    // 164, calls the 0x3824 routine with 0x6B2 again. This happens only while X+0x120 (16-bit) is
    // below 0x241 and Y is at most 0x100: X = 0xFEE0 passes, X = 0x121 fails.
    L3:
        c.V0 = ps.ReadU16(c.S3 + 156);
        c.V0 = c.V0 & 0x800;
        if (c.V0 != 0)
        {
            c.V0 = ps.ReadU16(c.S3 + 164);
            c.V0 = c.V0 & 0x800;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU16(c.S3 + 2);
                c.V0 = c.V0 + 0x120;
                c.V0 = c.V0 & 0xFFFF;
                c.V0 = (uint)(c.V0 < 0x241 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = ps.ReadU16(c.S3 + 6);
                    c.V0 = (uint)(c.V0 < 0x101 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x80040000;
                        c.V0 = ps.ReadU32(c.V0 - 0x3824);
                        c.A0 = 0x6B2;
                        c.RA = 0x8017BF0C;
                        Dispatcher.Call(c, m, c.V0);
                    }
                }
            }
        }
        // Stores this frame's phase as the previous value, then calls the routine stored at
        // 0x80040000-0x37F0 with the entity, the word saved at 144 and the halfword at 20. Its
        // 16-bit result is the target angle; a negative result leaves the angle unchanged.
        c.V0 = ps.ReadU16(c.S3 + 156);
        c.A1 = ps.ReadU32(c.S3 + 144);
        c.A2 = ps.ReadU16(c.S3 + 20);
        ps.WriteU16(c.S3 + 164, (ushort)c.V0);
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 0x37F0);
        c.A0 = c.S3;
        c.RA = 0x8017BF30;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        if ((int)c.A1 >= 0)
        {
            c.V0 = ps.ReadU16(c.S3 + 134);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 150);
            // Turning: the current angle is masked to 0xFFF, and diff = |current - target|. If
            // diff is smaller than the turn rate at 150, the rate is lowered to diff so the angle
            // lands exactly on the target.
            c.A2 = c.V0 & 0xFFF;
            c.T0 = c.A2;
            c.V0 = c.A2 - c.A1;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }
            c.A3 = c.V0;
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V1 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            if (c.V1 == 0)
            {
                c.V0 = (uint)((int)c.T0 < (int)c.A1 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.T0 < (int)c.A1 ? 1 : 0);
                ps.WriteU16(c.S3 + 150, (ushort)c.A3);
            }
            // The direction takes the shorter way round. If current is below target, it adds when
            // diff < 0x800 and subtracts otherwise. If current is above or equal, it subtracts
            // when diff < 0x800 and adds otherwise. Example: current 0x100, target 0xF00, diff
            // 0xE00: subtracting 0x50 gives 0xB0, wrapping toward 0xF00 across 0x200 units rather
            // than 0xE00.
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.A0 < 0x800 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.A0 < 0x800 ? 1 : 0);
                if (c.V0 != 0)
                {
                    goto L5;
                }
                goto L4;
            }
            if (c.V0 == 0)
            {
                goto L5;
            }
        L4:
            c.V0 = ps.ReadU16(c.S3 + 150);
            c.V0 = c.A2 - c.V0;
            goto L6;
        L5:
            c.V0 = ps.ReadU16(c.S3 + 150);
            c.V0 = c.V0 + c.A2;
        L6:
            c.V0 = c.V0 & 0xFFF;
            ps.WriteU16(c.S3 + 134, (ushort)c.V0);
        }
        // The phase at 156 advances by the step at 158, which is -0x58 from setup.
        c.V0 = ps.ReadU16(c.S3 + 156);
        c.V1 = ps.ReadU16(c.S3 + 158);
        c.V0 = c.V0 + c.V1;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        ps.WriteU16(c.S3 + 156, (ushort)c.V0);
        c.RA = 0x8017BFDC;
        SoTN_main.rsin(c, m);
        c.A0 = (uint)(short)ps.ReadU16(c.S3 + 156);
        c.S0 = c.V0;
        c.RA = 0x8017BFE8;
        SoTN_main.rsin(c, m);
        // s = rsin(phase) and LO = s*s. SquareRoot0 is given 2^24 - s*s, which equals (cos of the
        // phase × 4096)² in the same fixed-point scale. For phase 0x400, s = 4096 and the argument
        // is 0.
        long sq0 = (long)(int)c.S0 * (long)(int)c.V0; c.LO = (uint)sq0; c.HI = (uint)(sq0 >> 32);
        c.V0 = 0x1000000;
        c.A0 = c.LO;
        c.A0 = c.V0 - c.A0;
        c.RA = 0x8017BFFC;
        SoTN_main.SquareRoot0(c, m);
        c.A0 = (uint)(short)ps.ReadU16(c.S3 + 156);
        c.S1 = c.V0;
        c.RA = 0x8017C008;
        SoTN_main.rsin(c, m);
        // rsin(phase)<<12>>8 multiplies it by 16, and that amount is subtracted from the
        // accumulator at 152 each frame.
        c.V0 = c.V0 << 12;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V1 = ps.ReadU32(c.S3 + 152);
        c.A0 = (uint)(short)ps.ReadU16(c.S3 + 160);
        c.V1 = c.V1 - c.V0;
        // Multiplies the countdown at 160 by the new accumulator. A negative product gets +0xFFFF
        // so the >>16 below rounds toward zero.
        long sq1 = (long)(int)c.A0 * (long)(int)c.V1; c.LO = (uint)sq1; c.HI = (uint)(sq1 >> 32);
        ps.WriteU32(c.S3 + 152, c.V1);
        c.V1 = c.LO;
        if ((int)c.V1 >= 0)
        {
            c.V0 = c.A0 - 1;
        }
        else
        {
            c.V0 = c.A0 - 1;
            c.V0 = 0xFFFF;
            c.V1 = c.V1 + c.V0;
            c.V0 = c.A0 - 1;
        }
        // The countdown at 160 drops by 1 per frame from 0x300 and is held at 0 once it would go
        // negative.
        ps.WriteU16(c.S3 + 160, (ushort)c.V0);
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            c.S1 = c.S1 - c.V1;
        }
        else
        {
            c.S1 = c.S1 - c.V1;
            ps.WriteU16(c.S3 + 160, (ushort)0);
        }
        // S1 = SquareRoot0's result minus (160*152)>>16, truncated to 16 bits. The X word at 0
        // grows by 3*(rcos(angle)*S1>>7); for angle 0 and S1 = 4096 that is 3*0x20000 = 0x60000.
        c.A0 = (uint)(short)ps.ReadU16(c.S3 + 134);
        c.S1 = c.S1 << 16;
        c.RA = 0x8017C060;
        SoTN_main.rcos(c, m);
        c.S1 = (uint)((int)c.S1 >> 16);
        long sq2 = (long)(int)c.V0 * (long)(int)c.S1; c.LO = (uint)sq2; c.HI = (uint)(sq2 >> 32);
        c.A0 = (uint)(short)ps.ReadU16(c.S3 + 134);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 7);
        c.S0 = c.V0 << 1;
        c.S0 = c.S0 + c.V0;
        c.RA = 0x8017C080;
        SoTN_main.rsin(c, m);
        // The Y word at 4 changes by -3*(rsin(angle)*S1>>7), so a positive sine lowers it.
        long sq3 = (long)(int)c.V0 * (long)(int)c.S1; c.LO = (uint)sq3; c.HI = (uint)(sq3 >> 32);
        c.V0 = ps.ReadU32(c.S3 + 152);
        c.A0 = ps.ReadU16(c.S3 + 150);
        c.A1 = ps.ReadU32(c.S3 + 4);
        // S7 = -(accumulator>>15), an extra Y shift added to each new segment's far edge.
        c.V0 = (uint)((int)c.V0 >> 15);
        c.S7 = 0 - c.V0;
        // The turn rate grows by 8 per frame and is reset to 0x100 whenever it exceeds that value.
        // From 0x50 it reaches 0x100 after 22 frames and stays there.
        c.A0 = c.A0 + 8;
        ps.WriteU16(c.S3 + 150, (ushort)c.A0);
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = ps.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 < 0x101 ? 1 : 0);
        c.S0 = c.S0 + c.V0;
        ps.WriteU32(c.S3, c.S0);
        c.V1 = c.LO;
        c.V1 = (uint)((int)c.V1 >> 7);
        c.V1 = 0 - c.V1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + c.A1;
        if (c.A0 != 0)
        {
            ps.WriteU32(c.S3 + 4, c.V0);
        }
        else
        {
            ps.WriteU32(c.S3 + 4, c.V0);
            c.V0 = 0x100;
            ps.WriteU16(c.S3 + 150, (ushort)c.V0);
        }
        // The segment count at 148 grows by 1 per frame and is held at 0x80.
        c.V0 = ps.ReadU16(c.S3 + 148);
        c.V0 = c.V0 + 1;
        ps.WriteU16(c.S3 + 148, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 0x81 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 0x80;
        }
        else
        {
            c.V0 = 0x80;
            ps.WriteU16(c.S3 + 148, (ushort)c.V0);
        }
    // Bounds: the entity is kept while X+0x200 (16-bit) is at most 0x400 and Y+0xC0 is at most
    // 0x260, that is X from -0x200 to 0x200 and Y from -0xC0 to 0x1A0. Otherwise L8 destroys it.
    L7:
        c.V0 = ps.ReadU16(c.S3 + 2);
        c.V0 = c.V0 + 0x200;
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = (uint)(c.V0 < 0x401 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = ps.ReadU16(c.S3 + 6);
            c.V0 = c.V0 + 0xC0;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = (uint)(c.V0 < 0x261 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L9;
            }
        }
    L8:
        c.A0 = c.S3;
        c.RA = 0x8017C148;
        Dispatcher.Call(c, m, 0x8017AD54); goto L11;
    // When bit 0 of the word at 0x80040000-0x3668 is clear, calls the routine stored at
    // 0x80040000-0x380C with the entity, A1 = ((selector+1)<<14)|0x64 and A2 = 0.
    L9:
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 0x3668);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
        {
            c.A0 = c.S3;
        }
        else
        {
            c.A0 = c.S3;
            c.A2 = 0;
            c.A1 = 0x80180000;
            c.A1 = ps.ReadU32(c.A1 - 0x5338);
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x380C);
            c.A1 = c.A1 + 1;
            c.A1 = c.A1 << 14;
            c.A1 = c.A1 | 0x64;
            c.RA = 0x8017C18C;
            Dispatcher.Call(c, m, c.V0);
        }
        // Segment half-width S4 from the accumulator a at 152. For a > 0 it is 8 - (a>>16), forced
        // to 1 if that goes negative. For a ≤ 0 it is 8 - (a>>19), capped at 16. Examples: a =
        // 0x30000 gives 5, and a = -0x100000 gives 10.
        c.S5 = ps.ReadU16(c.S3 + 2);
        c.V1 = ps.ReadU32(c.S3 + 152);
        c.S6 = ps.ReadU16(c.S3 + 6);
        if ((int)c.V1 <= 0)
        {
            c.V0 = 8;
        }
        else
        {
            c.V0 = 8;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V0 - c.V1;
            c.S4 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                goto L10;
            }
            c.S4 = 1; goto L10;
        }
        c.V1 = (uint)((int)c.V1 >> 19);
        c.V0 = c.V0 - c.V1;
        c.S4 = c.V0;
        c.V0 = (uint)((int)c.V0 < 0x11 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.S4 = 0x10;
        }
    L10:
        if (c.FP != 0)
        {
            c.S4 = 1;
        }
        // Re-reads the chain head, and loads the first record's points 8/10 and 32/34 into T0, A3,
        // A2 and A1 as the near edge for the first segment.
        c.V1 = ps.ReadU32(c.S3 + 100);
        c.A0 = ps.ReadU16(c.S3 + 148);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.S2 = c.V0 + c.V1;
        c.T0 = ps.ReadU16(c.S2 + 8);
        c.A3 = ps.ReadU16(c.S2 + 10);
        c.A2 = ps.ReadU16(c.S2 + 32);
        c.V1 = (uint)(short)ps.ReadU16(c.S3 + 148);
        c.A1 = ps.ReadU16(c.S2 + 34);
        // Up to 18 segments: the loop walks count records and gives coordinates only to the last
        // one, number count-1. Earlier records keep what previous frames wrote.
        c.V0 = (uint)((int)c.V1 < 0x13 ? 1 : 0);
        if (c.V0 != 0)
        {
            if ((int)c.V1 <= 0)
            {
                c.S1 = 0;
            }
            else
            {
                c.S1 = 0;
                c.V0 = c.S4 << 16;
                c.S4 = (uint)((int)c.V0 >> 16);
                c.V0 = c.A0 << 16;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 - 1;
                    // The last record's near edge is the far edge carried from the record before
                    // it. Its far edge is placed at the entity position offset by the angle ±
                    // 0x400, scaled by S4: X + ((rcos>>4)*S4>>8) and Y - ((rsin>>4)*S4>>8) + S7.
                    // With S4 = 8 and rcos = 4096, the x offset is 256*8>>8 = 8. Bit 8 of offset
                    // 50 is cleared.
                    if (c.S1 == c.V0)
                    {
                        ps.WriteU16(c.S2 + 8, (ushort)c.T0);
                        ps.WriteU16(c.S2 + 10, (ushort)c.A3);
                        ps.WriteU16(c.S2 + 32, (ushort)c.A2);
                        ps.WriteU16(c.S2 + 34, (ushort)c.A1);
                        c.S0 = ps.ReadU16(c.S3 + 134);
                        c.S0 = c.S0 + 0x400;
                        c.S0 = c.S0 << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.RA = 0x8017C280;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        long sq4 = (long)(int)c.V0 * (long)(int)c.S4; c.LO = (uint)sq4; c.HI = (uint)(sq4 >> 32);
                        c.A0 = c.S0;
                        c.V0 = c.LO;
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.S5 + c.V0;
                        ps.WriteU16(c.S2 + 20, (ushort)c.V0);
                        c.RA = 0x8017C2A0;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        long sq5 = (long)(int)c.V0 * (long)(int)c.S4; c.LO = (uint)sq5; c.HI = (uint)(sq5 >> 32);
                        c.V0 = c.LO;
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.S6 - c.V0;
                        c.V0 = c.S7 + c.V0;
                        ps.WriteU16(c.S2 + 22, (ushort)c.V0);
                        c.S0 = ps.ReadU16(c.S3 + 134);
                        c.S0 = c.S0 - 0x400;
                        c.S0 = c.S0 << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.RA = 0x8017C2D8;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        long sq6 = (long)(int)c.V0 * (long)(int)c.S4; c.LO = (uint)sq6; c.HI = (uint)(sq6 >> 32);
                        c.A0 = c.S0;
                        c.V0 = c.LO;
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.S5 + c.V0;
                        ps.WriteU16(c.S2 + 44, (ushort)c.V0);
                        c.RA = 0x8017C2F8;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        long sq7 = (long)(int)c.V0 * (long)(int)c.S4; c.LO = (uint)sq7; c.HI = (uint)(sq7 >> 32);
                        c.V0 = ps.ReadU16(c.S2 + 50);
                        c.V0 = c.V0 & 0xFFF7;
                        ps.WriteU16(c.S2 + 50, (ushort)c.V0);
                        c.V0 = c.LO;
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.S6 - c.V0;
                        c.V0 = c.S7 + c.V0;
                        ps.WriteU16(c.S2 + 46, (ushort)c.V0);
                    }
                    // Each visited record hands its far edge (20/22 and 44/46) to the next one
                    // through T0–A1 before the link at offset 0 is followed. Example: a count of 3
                    // visits records 0, 1 and 2, and only record 2 is written.
                    c.S1 = c.S1 + 1;
                    c.T0 = ps.ReadU16(c.S2 + 20);
                    c.A3 = ps.ReadU16(c.S2 + 22);
                    c.A2 = ps.ReadU16(c.S2 + 44);
                    c.A1 = ps.ReadU16(c.S2 + 46);
                    c.S2 = ps.ReadU32(c.S2);
                    c.V0 = (uint)(short)ps.ReadU16(c.S3 + 148);
                    c.A0 = ps.ReadU16(c.S3 + 148);
                    c.V0 = (uint)((int)c.S1 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.V0 = c.A0 << 16;
                }
                c.V0 = c.A0 << 16;
            }
        }
        else
        {
            // With a count of 19 or more, the chain is shifted so each of records 0–16 takes the
            // contents of the one after it, 17 moves in all, which leaves record 17 for the new
            // segment.
            c.S1 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.T1 = c.S2;
                c.S2 = ps.ReadU32(c.S2);
                c.A3 = c.T1;
                c.A2 = c.S2;
                c.T0 = c.S2 + 0x30;
                // Copies 52 bytes, as three 16-byte rows plus a final word, from the next record
                // into the current one. This copy also overwrites the current record's link word.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU32(c.A2);
                    c.V1 = ps.ReadU32(c.A2 + 4);
                    c.A0 = ps.ReadU32(c.A2 + 8);
                    c.A1 = ps.ReadU32(c.A2 + 12);
                    ps.WriteU32(c.A3, c.V0);
                    ps.WriteU32(c.A3 + 4, c.V1);
                    ps.WriteU32(c.A3 + 8, c.A0);
                    ps.WriteU32(c.A3 + 12, c.A1);
                    c.A2 = c.A2 + 16;
                    if (c.A2 == c.T0) break;
                    c.A3 = c.A3 + 16;
                }
                c.A3 = c.A3 + 16;
                c.V0 = ps.ReadU32(c.A2);
                ps.WriteU32(c.A3, c.V0);
                c.S1 = c.S1 + 1;
                c.V0 = (uint)((int)c.S1 < 0x11 ? 1 : 0);
                if (c.V0 == 0) break;
                // Puts back the current record's own link, which the copy replaced with the next
                // record's link.
                ps.WriteU32(c.T1, c.S2);
            }
            ps.WriteU32(c.T1, c.S2);
            // Record 17 turns its old far edge into its new near edge, then gets a fresh far edge
            // computed as in the short-chain case.
            c.V0 = ps.ReadU16(c.S2 + 20);
            c.V1 = ps.ReadU16(c.S2 + 22);
            c.A0 = ps.ReadU16(c.S2 + 44);
            c.A1 = ps.ReadU16(c.S2 + 46);
            ps.WriteU16(c.S2 + 8, (ushort)c.V0);
            ps.WriteU16(c.S2 + 10, (ushort)c.V1);
            ps.WriteU16(c.S2 + 32, (ushort)c.A0);
            ps.WriteU16(c.S2 + 34, (ushort)c.A1);
            c.S0 = ps.ReadU16(c.S3 + 134);
            c.S0 = c.S0 + 0x400;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x8017C3F4;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.S1 = c.S4 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            long sq8 = (long)(int)c.V0 * (long)(int)c.S1; c.LO = (uint)sq8; c.HI = (uint)(sq8 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S5 + c.V0;
            ps.WriteU16(c.S2 + 20, (ushort)c.V0);
            c.RA = 0x8017C41C;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long sq9 = (long)(int)c.V0 * (long)(int)c.S1; c.LO = (uint)sq9; c.HI = (uint)(sq9 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S6 - c.V0;
            c.V0 = c.S7 + c.V0;
            ps.WriteU16(c.S2 + 22, (ushort)c.V0);
            c.S0 = ps.ReadU16(c.S3 + 134);
            c.S0 = c.S0 - 0x400;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x8017C454;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long sq10 = (long)(int)c.V0 * (long)(int)c.S1; c.LO = (uint)sq10; c.HI = (uint)(sq10 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S5 + c.V0;
            ps.WriteU16(c.S2 + 44, (ushort)c.V0);
            c.RA = 0x8017C474;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long sq11 = (long)(int)c.V0 * (long)(int)c.S1; c.LO = (uint)sq11; c.HI = (uint)(sq11 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S6 - c.V0;
            c.V0 = c.S7 + c.V0;
            ps.WriteU16(c.S2 + 46, (ushort)c.V0);
        }
        // Fade pass over n = min(count, 18) records. Record i gets bytes 12/36 = 96*i/n and 24/48
        // = 96*(i+1)/n - 1, with bytes 13/25 = byte125 + 0x30 and 37/49 = byte125 + 0x3F. For n =
        // 18, record 5 gets 26 and 31, and record 17 gets 90 and 95.
        c.V0 = (uint)(short)ps.ReadU16(c.S3 + 148);
        c.A1 = ps.ReadU16(c.S3 + 148);
        c.V0 = (uint)((int)c.V0 < 0x13 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.S1 = 0;
        }
        else
        {
            c.S1 = 0;
            c.A1 = 0x12;
        }
        c.V0 = ps.ReadU32(c.S3 + 100);
        c.A3 = c.A1 << 16;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        if ((int)c.A3 <= 0)
        {
            c.S2 = c.V1 + c.V0;
        }
        else
        {
            c.S2 = c.V1 + c.V0;
            c.V1 = c.S1 << 1;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Division follows the MIPS DIV rules: LO gets the quotient and HI the remainder,
                // and 0x80000000 / -1 gives LO = 0x80000000 instead of overflowing.
                c.V1 = c.V1 + c.S1;
                c.V1 = c.V1 << 5;
                c.A1 = (uint)((int)c.A3 >> 16);
                if (c.A1 != 0)
                {
                    if (c.V1 == 0x80000000 && c.A1 == 0xFFFFFFFF)
                    {
                        c.LO = 0x80000000;
                        c.HI = 0;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V1 / (int)c.A1);
                        c.HI = (uint)((int)c.V1 % (int)c.A1);
                    }
                }
                // Bios.Break runs for a zero divisor or for 0x80000000 / -1. Here the divisor is
                // n, which lies between 1 and 18 whenever the loop runs.
                if (c.A1 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = 0xFFFFFFFF;
                if (c.A1 != c.At)
                {
                    c.At = 0x80000000;
                }
                else
                {
                    c.At = 0x80000000;
                    if (c.V1 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }
                c.V1 = c.LO;
                c.A2 = c.S1 + 1;
                c.V0 = c.A2 << 1;
                c.V0 = c.V0 + c.A2;
                c.V0 = c.V0 << 5;
                if (c.A1 != 0)
                {
                    if (c.V0 == 0x80000000 && c.A1 == 0xFFFFFFFF)
                    {
                        c.LO = 0x80000000;
                        c.HI = 0;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.A1);
                        c.HI = (uint)((int)c.V0 % (int)c.A1);
                    }
                }
                if (c.A1 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = 0xFFFFFFFF;
                if (c.A1 != c.At)
                {
                    c.At = 0x80000000;
                }
                else
                {
                    c.At = 0x80000000;
                    if (c.V0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }
                c.V0 = c.LO;
                c.V0 = c.V0 - 1;
                ps.WriteU8(c.S2 + 36, (byte)c.V1);
                ps.WriteU8(c.S2 + 12, (byte)c.V1);
                ps.WriteU8(c.S2 + 48, (byte)c.V0);
                ps.WriteU8(c.S2 + 24, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S3 + 125);
                c.S1 = c.A2;
                c.V0 = c.V0 + 0x30;
                ps.WriteU8(c.S2 + 25, (byte)c.V0);
                ps.WriteU8(c.S2 + 13, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S3 + 125);
                c.A1 = (uint)((int)c.S1 < (int)c.A1 ? 1 : 0);
                c.V0 = c.V0 + 0x3F;
                ps.WriteU8(c.S2 + 49, (byte)c.V0);
                ps.WriteU8(c.S2 + 37, (byte)c.V0);
                c.S2 = ps.ReadU32(c.S2);
                if (c.A1 == 0) break;
                c.V1 = c.S1 << 1;
            }
            c.V1 = c.S1 << 1;
        }
    // Reloads RA, FP and S0–S7 and releases the 0x68-byte frame; the L8 destroy path also ends
    // here.
    L11:
        c.RA = ps.ReadU32(c.SP + 0x64);
        c.FP = ps.ReadU32(c.SP + 0x60);
        c.S7 = ps.ReadU32(c.SP + 0x5C);
        c.S6 = ps.ReadU32(c.SP + 0x58);
        c.S5 = ps.ReadU32(c.SP + 0x54);
        c.S4 = ps.ReadU32(c.SP + 0x50);
        c.S3 = ps.ReadU32(c.SP + 0x4C);
        c.S2 = ps.ReadU32(c.SP + 0x48);
        c.S1 = ps.ReadU32(c.SP + 0x44);
        c.S0 = ps.ReadU32(c.SP + 0x40);
        c.SP = c.SP + 0x68;
    }

    /// <summary>
    /// Per-frame update of a child entity in A0, tied to the record whose address is at offset 140.
    /// When that record's halfword at 38 is zero, the child is destroyed through 0x8017AD54.
    /// Otherwise step 0 copies the record's halfword 174, calls 0x8017AFF8 with A1 = 0, sets bytes
    /// 70 and 71 to 6, starts a 6-frame timer at 128 and advances. Later steps count the timer down
    /// and destroy the child when it reaches zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w0_027(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP = c.SP - 0x18;
        ps.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 0x14, c.RA);
        c.V1 = ps.ReadU32(c.S0 + 140);
        c.V0 = ps.ReadU16(c.V1 + 38);
        // A0 is still the entity here, so that is the argument 0x8017AD54 receives.
        if (c.V0 == 0)
        {
            c.RA = 0x8017C5FC;
            Dispatcher.Call(c, m, 0x8017AD54);
        }
        else
        {
            // The timer starts at 6: the frames after setup leave 5, 4, 3, 2 and 1, and the sixth
            // reaches 0 and destroys the entity.
            c.V0 = ps.ReadU16(c.S0 + 44);
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.V0 = ps.ReadU16(c.S0 + 128);
                c.V0 = c.V0 - 1;
                ps.WriteU16(c.S0 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x8017C66C;
                    Dispatcher.Call(c, m, 0x8017AD54);
                }
            }
            else
            {
                // Offset 174 is copied from the linked record before the call, so the routine at
                // 0x8017AFF8 finds it already in the entity.
                c.A0 = c.S0;
                c.V0 = ps.ReadU16(c.V1 + 174);
                c.A1 = 0;
                ps.WriteU16(c.S0 + 174, (ushort)c.V0);
                c.RA = 0x8017C624;
                Dispatcher.Call(c, m, 0x8017AFF8);
                c.V0 = 6;
                ps.WriteU8(c.S0 + 71, (byte)c.V0);
                ps.WriteU8(c.S0 + 70, (byte)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 44);
                c.V1 = 6;
                ps.WriteU16(c.S0 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            // A nonzero byte at 72 is consumed each frame: it is cleared and the counter at 162
            // goes up by 1. Once that counter is 6 or more (signed), the word at offset 144 of the
            // linked record is zeroed.
            c.V0 = ps.ReadU8(c.S0 + 72);
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU16(c.S0 + 162);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S0 + 162, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = ps.ReadU32(c.S0 + 140);
                    ps.WriteU32(c.V0 + 144, 0);
                }
                ps.WriteU8(c.S0 + 72, (byte)0);
            }
        }
        c.RA = ps.ReadU32(c.SP + 0x14);
        c.S0 = ps.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Same parent check, setup, countdown and byte-72 handling as func_ptr_80170028, for the
    /// entity in A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8017C5D4_w0_027(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 0x14, c.RA);
        c.V1 = ps.ReadU32(c.S0 + 140);
        c.V0 = ps.ReadU16(c.V1 + 38);
        if (c.V0 == 0)
        {
            c.RA = 0x8017C5FC;
            Dispatcher.Call(c, m, 0x8017AD54);
        }
        else
        {
            c.V0 = ps.ReadU16(c.S0 + 44);
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.V0 = ps.ReadU16(c.S0 + 128);
                c.V0 = c.V0 - 1;
                ps.WriteU16(c.S0 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x8017C66C;
                    Dispatcher.Call(c, m, 0x8017AD54);
                }
            }
            else
            {
                c.A0 = c.S0;
                c.V0 = ps.ReadU16(c.V1 + 174);
                c.A1 = 0;
                ps.WriteU16(c.S0 + 174, (ushort)c.V0);
                c.RA = 0x8017C624;
                Dispatcher.Call(c, m, 0x8017AFF8);
                c.V0 = 6;
                ps.WriteU8(c.S0 + 71, (byte)c.V0);
                ps.WriteU8(c.S0 + 70, (byte)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 44);
                c.V1 = 6;
                ps.WriteU16(c.S0 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            c.V0 = ps.ReadU8(c.S0 + 72);
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU16(c.S0 + 162);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S0 + 162, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = ps.ReadU32(c.S0 + 140);
                    ps.WriteU32(c.V0 + 144, 0);
                }
                ps.WriteU8(c.S0 + 72, (byte)0);
            }
        }
        c.RA = ps.ReadU32(c.SP + 0x14);
        c.S0 = ps.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Empty body, like the four methods that follow.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w0_027(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w0_027(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w0_027(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w0_027(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w0_027(CpuContext c, IMemory m)
    {
    }
}
