/*
 * Methods here read arguments from register fields of an emulated CPU context (A0, A1), return
 * results through V0, and save S0, S1 and RA in a stack frame carved from SP, restoring them
 * before returning. EntityWeaponAttack_w0_036 is the main path. It copies state from fixed memory
 * into an entity, sets the entity up once through SetSpriteBank1 and SetWeaponProperties, then
 * either keeps it by copying more fields or clears it with DestroyEntity. Several helpers adjust
 * the record whose address is held in the word at 0x80070000 - 0x3C48. Calls to outside code go
 * through Dispatcher.Call with an address loaded from a table near 0x80040000, after RA is set to
 * the expected return address.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static class SoTN_w0_036
{
    /// <summary>
    /// Zeroes the 188-byte record whose address arrives in A0, writing 47 words at offsets 0
    /// through 184. When bit 23 of the word at offset 52 is set (8388608 is 0x800000), it first
    /// calls the function stored at 0x80040000 - 0x384C, passing the word at offset 100 in A0. S0
    /// holds the record address across that call and is restored from the 24-byte frame on exit, so
    /// callers see S0 unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w0_036(CpuContext c, IMemory m)
    {
        PSMemory M = (PSMemory)m;
        c.SP = c.SP - 24;
        M.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        M.WriteU32(c.SP + 20, c.RA);
        c.V0 = M.ReadU32(c.S0 + 52);
        c.V1 = 8388608;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0)
        {
            c.V0 = 0x80040000;
            c.V0 = M.ReadU32(c.V0 - 0x384C);
            c.A0 = M.ReadU32(c.S0 + 100);
            c.RA = 0x8017A594;
            Dispatcher.Call(c, m, c.V0);
        }
        // V1 counts writes and A1 is the limit. After the 47th write V1 equals 47, the signed
        // compare yields 0 and the loop stops before A0 advances, so the last word written is at
        // offset 46 * 4 = 184.
        c.A0 = c.S0;
        c.A1 = 47;
        c.V1 = 0;

        while (true)
        {
            Interrupts.Poll(c, m);
            M.WriteU32(c.A0, 0);
            c.V1 = c.V1 + 1;
            c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0) break;
            c.A0 = c.A0 + 0x4; // 4
        }
        // This leaves A0 at the record start plus 188, just past the cleared block.
        c.A0 = c.A0 + 0x4; // 4
        c.RA = M.ReadU32(c.SP + 20);
        c.S0 = M.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Copies 384 halfwords (768 bytes) into a slot of the buffer at 0x80070000 - 0x1234, then
    /// hands the buffer to LoadImage. A0, scaled by 4, picks a source pointer from the word table
    /// at 0x80180000 - 0x5AB0. The selector word at 0x80180000 - 0x5AA8 picks the slot. A zero
    /// source pointer skips both the copy and the LoadImage call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w0_036(CpuContext c, IMemory m)
    {
        PSMemory M = (PSMemory)m;

        c.SP = c.SP - 32;
        c.V1 = 0x80180000;
        c.V1 = M.ReadU32(c.V1 - 0x5AA8);
        c.A0 = c.A0 << 2;
        M.WriteU32(c.SP + 24, c.RA);
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        c.A1 = M.ReadU32(c.At - 0x5AB0);
        // The slot offset is selector * 3 * 256, that is selector * 768 bytes. Selector 0 gives
        // offset 0 and selector 1 gives 768, exactly one full 384-halfword copy further on.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 8;
        c.V1 = 0x80070000;
        c.V1 = c.V1 - 0x1234;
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
                c.V0 = M.ReadU16(c.A1);
                c.A1 = c.A1 + 0x2; // 2
                c.A0 = c.A0 + 1;
                M.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = (uint)((int)c.A0 < 0x180 ? 1 : 0);
                if (c.V0 == 0) break;
                c.V1 = c.V1 + 0x2; // 2
            }
            c.V1 = c.V1 + 0x2; // 2
            // Builds a four-halfword block at SP+16 holding 0, 0xF1, 0x100 and 3 in that order and
            // passes its address in A0. A1 gets the buffer base, not the slot just filled.
            c.V0 = 0x100;
            M.WriteU16(c.SP + 20, (ushort)c.V0);
            c.V0 = 0x3;
            M.WriteU16(c.SP + 22, (ushort)c.V0);
            c.V0 = 0xF1;
            c.A0 = c.SP + 16;
            c.A1 = 0x80070000;
            c.A1 = c.A1 - 0x1234;
            M.WriteU16(c.SP + 16, (ushort)0x0);
            M.WriteU16(c.SP + 18, (ushort)c.V0);
            c.RA = 0x8017A650;
            SoTN_main.LoadImage(c, m);
        }
        c.RA = M.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Stores A0 into the block whose address is in the word at 0x80040000 - 0x3878. The offset is
    /// 0x40 when the selector word at 0x80180000 - 0x5AA8 is zero, else 0x48.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w0_036(CpuContext c, IMemory m)
    {
        PSMemory M = (PSMemory)m;
        c.V1 = 0x80040000;
        c.V1 = M.ReadU32(c.V1 - 0x3878);
        c.V0 = 0x80180000;
        c.V0 = M.ReadU32(c.V0 - 0x5AA8);
        if (c.V0 == 0)
        {
            c.V1 = c.V1 + 0x40; // 64
        }
        else
        {
            c.V1 = c.V1 + 0x40; // 64
            c.V1 = c.V1 + 0x8; // 8
        }
        M.WriteU32(c.V1, c.A0);
    }

    /// <summary>
    /// Same selector rule as SetSpriteBank1, starting from offset 0x44, so a nonzero selector
    /// writes at 0x4C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w0_036(CpuContext c, IMemory m)
    {
        PSMemory M = (PSMemory)m;
        c.V1 = 0x80040000;
        c.V1 = M.ReadU32(c.V1 - 0x3878);
        c.V0 = 0x80180000;
        c.V0 = M.ReadU32(c.V0 - 0x5AA8);
        if (c.V0 == 0)
        {
            c.V1 = c.V1 + 0x44; // 68
        }
        else
        {
            c.V1 = c.V1 + 0x44; // 68
            c.V1 = c.V1 + 0x8; // 8
        }
        M.WriteU32(c.V1, c.A0);
    }

    /// <summary>
    /// Writes the low byte of A0 to offset 172 of the record pointed to by the word at 0x80070000 -
    /// 0x3C48, then zeroes the halfwords at offsets 80 and 82 of that record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w0_036(CpuContext c, IMemory m)
    {
        PSMemory M = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = M.ReadU32(c.V0 - 0x3C48);
        M.WriteU8(c.V0 + 172, (byte)c.A0);
        c.V0 = 0x80070000;
        c.V0 = M.ReadU32(c.V0 - 0x3C48);
        M.WriteU16(c.V0 + 82, (ushort)0);
        M.WriteU16(c.V0 + 80, (ushort)0);
    }

    /// <summary>
    /// Moves the signed word at offset 8 of that record toward zero by A0 and stops at zero rather
    /// than crossing it. Example with A0 = 0x2000: -0x3000 becomes -0x1000. -0x1000 would become
    /// +0x1000, so 0 is stored. 0x1800 would become -0x800, so again 0 is stored.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w0_036(CpuContext c, IMemory m)
    {
        PSMemory M = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = M.ReadU32(c.V1 - 0x3C48);
        c.V0 = M.ReadU32(c.V1 + 8);
        if ((int)c.V0 < 0)
        {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0)
            {
                M.WriteU32(c.V1 + 8, c.V0);
                return;
            }
            // The sum is written and then overwritten, so after a sign change only the zero
            // remains.
            M.WriteU32(c.V1 + 8, c.V0);
            M.WriteU32(c.V1 + 8, 0);
            return;
        }
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0)
        {
            M.WriteU32(c.V1 + 8, c.V0);
            return;
        }
        M.WriteU32(c.V1 + 8, c.V0);
        M.WriteU32(c.V1 + 8, 0);
    }

    /// <summary>
    /// Same clamp-toward-zero rule as DecelerateX, applied to the signed word at offset 12.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w0_036(CpuContext c, IMemory m)
    {
        PSMemory M = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = M.ReadU32(c.V1 - 0x3C48);
        c.V0 = M.ReadU32(c.V1 + 12);
        if ((int)c.V0 < 0)
        {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0)
            {
                M.WriteU32(c.V1 + 12, c.V0);
                return;
            }
            M.WriteU32(c.V1 + 12, c.V0);
            M.WriteU32(c.V1 + 12, 0);
            return;
        }
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0)
        {
            M.WriteU32(c.V1 + 12, c.V0);
            return;
        }
        M.WriteU32(c.V1 + 12, c.V0);
        M.WriteU32(c.V1 + 12, 0);
    }


    /// <summary>
    /// Stores A0 as the word at offset 8 of the record, negated when the halfword at offset 20
    /// equals 1. For example, A0 = 0x18000 is stored as 0xFFFE8000 (-0x18000) in that case and
    /// unchanged otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w0_036(CpuContext c, IMemory m)
    {
        PSMemory M = (PSMemory)m;
        c.A1 = 0x80070000;
        c.A1 = M.ReadU32(c.A1 - 0x3C48);
        c.V1 = M.ReadU16(c.A1 + 20);
        c.V0 = 0x1;
        if (c.V1 == c.V0)
        {
            c.A0 = 0u - c.A0;
        }
        M.WriteU32(c.A1 + 8, c.A0);
    }

    /// <summary>
    /// A0 selects the action. With 0, the record at 0x80070000 + 0x3F98 is cleared through
    /// DestroyEntity. With 1, that record is cleared and the halfword at 0x80070000 + 0x2F68 reset
    /// to 0, but only while that halfword is nonzero. Any other value changes nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w0_036(CpuContext c, IMemory m)
    {
        PSMemory M = (PSMemory)m;

        c.SP = c.SP - 24;
        M.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        if (c.S0 != 0)
        {
            M.WriteU32(c.SP + 20, c.RA);
        }
        else
        {
            M.WriteU32(c.SP + 20, c.RA);
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 0x3F98; // 16280
            c.RA = 0x8017A7B4;
            DestroyEntity_w0_036(c, m);
        }
        // S0 still holds the incoming A0 here because DestroyEntity restores S0 from its own
        // frame. In the zero case S0 is 0, so this test fails and the record is not cleared twice.
        c.V0 = 0x1;
        if (c.S0 == c.V0)
        {
            // S0 now keeps the halfword's address across the DestroyEntity call, for the reset
            // that follows it.
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 0x2F68; // 12136
            c.V0 = M.ReadU16(c.S0);
            if (c.V0 != 0)
            {
                c.A0 = 0x80070000;
                c.A0 = c.A0 + 0x3F98; // 16280
                c.RA = 0x8017A7E8;
                DestroyEntity_w0_036(c, m);
                M.WriteU16(c.S0, (ushort)0x0);
            }
        }
        c.RA = M.ReadU32(c.SP + 20);
        c.S0 = M.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Has no frame of its own and resumes the A0 = 1 path of DestroyEntityWeapon partway through.
    /// A0 must already hold 0x80070000, S0 the address of the halfword to reset, and SP a 24-byte
    /// frame with saved S0 at +16 and RA at +20; this method pops that frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8017A7DC_w0_036(CpuContext c, IMemory m)
    {
        PSMemory M = (PSMemory)m;
        c.A0 = c.A0 + 0x3F98; // 16280
        c.RA = 0x8017A7E8;
        DestroyEntity_w0_036(c, m);
        M.WriteU16(c.S0, (ushort)0x0);
        c.RA = M.ReadU32(c.SP + 20);
        c.S0 = M.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// A0 is the entity and A1 a mode. The function stored at 0x80040000 - 0x3830 fills a buffer at
    /// SP+16, at most 56 bytes below the saved S0 at SP+72. It receives the selector word at
    /// 0x80180000 - 0x5AA8 and the sign-extended halfword at entity offset 174. Modes 0 and 1 copy
    /// seven fields into the entity, then call the function stored at 0x80040000 - 0x37FC with the
    /// entity. Mode 2 copies only one field. Negative or larger modes copy nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w0_036(CpuContext c, IMemory m)
    {
        PSMemory M = (PSMemory)m;
        c.SP = c.SP - 88;
        M.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        c.A0 = 0x80180000;
        c.A0 = M.ReadU32(c.A0 - 0x5AA8);
        c.V0 = 0x80040000;
        c.V0 = M.ReadU32(c.V0 - 0x3830);
        M.WriteU32(c.SP + 76, c.S1);
        c.S1 = c.A1;
        M.WriteU32(c.SP + 80, c.RA);
        c.A2 = (uint)(short)M.ReadU16(c.S0 + 174);
        c.A1 = c.SP + 16;
        c.RA = 0x8017A834;
        Dispatcher.Call(c, m, c.V0);
        if ((int)c.S1 < 0)
        {
            c.V0 = (uint)((int)c.S1 < 0x2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.S1 < 0x2 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0x2;
                // Buffer-to-entity mapping, from the SP offsets: buffer+8 to +64, +12 to +66, +40
                // to +60, byte +26 to +73, +38 to +88, +42 to +106, +48 to +50.
                c.V0 = M.ReadU16(c.SP + 24);
                M.WriteU16(c.S0 + 64, (ushort)c.V0);
                c.V0 = M.ReadU16(c.SP + 28);
                M.WriteU16(c.S0 + 66, (ushort)c.V0);
                c.V0 = M.ReadU16(c.SP + 56);
                M.WriteU16(c.S0 + 60, (ushort)c.V0);
                c.V0 = M.ReadU8(c.SP + 42);
                M.WriteU8(c.S0 + 73, (byte)c.V0);
                c.V0 = M.ReadU16(c.SP + 54);
                M.WriteU16(c.S0 + 88, (ushort)c.V0);
                c.V0 = M.ReadU16(c.SP + 58);
                M.WriteU16(c.S0 + 106, (ushort)c.V0);
                c.V0 = M.ReadU16(c.SP + 64);
                M.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = 0x80040000;
                c.V0 = M.ReadU32(c.V0 - 0x37FC);
                c.A0 = c.S0;
                c.RA = 0x8017A8BC;
                Dispatcher.Call(c, m, c.V0);
            }
            else
            {
                c.V0 = 0x2;
                if (c.S1 == c.V0)
                {
                    c.V0 = M.ReadU16(c.SP + 24);
                    M.WriteU16(c.S0 + 64, (ushort)c.V0);
                }
            }
        }

        // Runs for every mode: when entity offset 60 equals 4, its offset 64 becomes 0xFF,
        // overriding any earlier write there. In modes 0 and 1, offset 60 was just copied from
        // buffer offset 40, so that buffer value decides.
        c.V1 = M.ReadU16(c.S0 + 60);
        c.V0 = 0x4;
        if (c.V1 != c.V0)
        {
            c.V0 = 0xFF;
        }
        else
        {
            c.V0 = 0xFF;
            M.WriteU16(c.S0 + 64, (ushort)c.V0);
        }
        c.RA = M.ReadU32(c.SP + 80);
        c.S1 = M.ReadU32(c.SP + 76);
        c.S0 = M.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// Per-call update for the entity in A0. It refreshes offsets 0, 4 and 20 from fixed memory and
    /// picks a 16-byte table entry. The entity is kept only when three tests pass: the byte counter
    /// at 0x80070000 + 0x3484 lies in the entry's window, the halfword at 0x80070000 + 0x2F66 is
    /// nonzero, and the last external call returns a nonnegative value. Otherwise DestroyEntity
    /// clears it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w0_036(CpuContext c, IMemory m)
    {
        PSMemory M = (PSMemory)m;
        // Starts false so that any failed test below falls through to DestroyEntity.
        bool keepEntity = false;

        c.V0 = 0x80070000;
        c.V0 = M.ReadU32(c.V0 + 0x33D8);
        c.SP = c.SP - 32;
        M.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        M.WriteU32(c.SP + 24, c.RA);
        M.WriteU32(c.SP + 20, c.S1);
        M.WriteU32(c.S0, c.V0);
        c.V0 = 0x80070000;
        c.V0 = M.ReadU32(c.V0 + 0x33DC);
        M.WriteU32(c.S0 + 4, c.V0);
        c.V0 = M.ReadU16(c.S0 + 48);
        c.V1 = 0x80070000;
        c.V1 = M.ReadU16(c.V1 + 0x33EC);
        // The entry offset is the high byte of halfword 48 times 16. For 0x0312, shifting right by
        // 4 gives 0x31 and masking with 0x7F0 gives 0x30, entry 3 of the table at 0x80180000 -
        // 0x5AC0. S1 keeps this entry address for the rest of the method.
        c.V0 = c.V0 >> 4;
        c.V0 = c.V0 & 0x7F0;
        M.WriteU16(c.S0 + 20, (ushort)c.V1);
        c.V1 = 0x80180000;
        c.V1 = c.V1 - 0x5AC0;
        c.S1 = c.V0 + c.V1;
        c.A0 = 0x80070000;
        c.A0 = M.ReadU8(c.A0 + 0x3484);
        c.V1 = M.ReadU8(c.S1 + 12);
        // The window runs from entry byte 12 up to six above it. With 10 there, counter values 10
        // through 16 pass while 9 and 17 fail. Both operands are bytes, so the unsigned and signed
        // compares agree.
        c.V0 = (uint)(c.A0 < c.V1 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = c.V1 + 0x7; // 7
        }
        else
        {
            c.V0 = c.V1 + 0x7; // 7
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0x80070000;
                c.V0 = M.ReadU16(c.V0 + 0x2F66);
                if (c.V0 != 0)
                {
                    // Offset 44 is zero only until the setup block runs. That block ends by
                    // incrementing it, so later calls skip straight to the per-call updates.
                    c.V0 = M.ReadU16(c.S0 + 44);
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 - 0x5FC0;
                        c.RA = 0x8017A9AC;
                        SetSpriteBank1_w0_036(c, m);
                        c.V1 = 0x80180000;
                        c.V1 = M.ReadU32(c.V1 - 0x5AA8);
                        // Base values are 0x8010 at offset 84, 0x110 at 22 and 100 at 90. A
                        // nonzero selector word raises them to 0x8012, 0x128 and 102.
                        c.V0 = 0xFFFF8010;
                        M.WriteU16(c.S0 + 84, (ushort)c.V0);
                        c.V0 = 0x110; // 272
                        M.WriteU16(c.S0 + 22, (ushort)c.V0);
                        c.V0 = 0x64; // 100
                        if (c.V1 == 0)
                        {
                            M.WriteU16(c.S0 + 90, (ushort)c.V0);
                        }
                        else
                        {
                            M.WriteU16(c.S0 + 90, (ushort)c.V0);
                            c.V0 = M.ReadU16(c.S0 + 84);
                            c.V1 = M.ReadU16(c.S0 + 90);
                            c.V0 = c.V0 + 0x2; // 2
                            M.WriteU16(c.S0 + 84, (ushort)c.V0);
                            c.V0 = M.ReadU16(c.S0 + 22);
                            c.V1 = c.V1 + 0x2; // 2
                            M.WriteU16(c.S0 + 90, (ushort)c.V1);
                            c.V0 = c.V0 + 0x18; // 24
                            M.WriteU16(c.S0 + 22, (ushort)c.V0);
                        }

                        // A0 = entity and A1 = 0 prepare the SetWeaponProperties call below in
                        // mode 0, its full-copy path. The steps in between do not touch A0 or A1.
                        c.A0 = c.S0;
                        c.A1 = 0;
                        // Offset 22 then gains the entry's halfword at 8. Offset 52 becomes
                        // 0x60000, byte 24 becomes 0x30, and offset 36 takes the halfword at
                        // 0x80070000 + 0x33FC minus 2.
                        c.V1 = M.ReadU16(c.S0 + 22);
                        c.A2 = M.ReadU16(c.S1 + 8);
                        c.V0 = (uint)0x6 << 16; // 393216
                        M.WriteU32(c.S0 + 52, c.V0);
                        c.V1 = c.V1 + c.A2;
                        M.WriteU16(c.S0 + 22, (ushort)c.V1);
                        c.V0 = 0x80070000;
                        c.V0 = M.ReadU16(c.V0 + 0x33FC);
                        c.V1 = 0x30; // 48
                        M.WriteU8(c.S0 + 24, (byte)c.V1);
                        c.V0 = c.V0 - 0x2; // 2
                        M.WriteU16(c.S0 + 36, (ushort)c.V0);
                        c.RA = 0x8017AA30;
                        SetWeaponProperties_w0_036(c, m);
                        c.V0 = M.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 0x1; // 1
                        M.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }

                    // Offset 172 receives the counter's position inside the window, 0 to 6. With
                    // window start 10 and counter 13 it is 3.
                    c.V0 = 0x80070000;
                    c.V0 = M.ReadU8(c.V0 + 0x3484);
                    c.V1 = M.ReadU8(c.S1 + 12);
                    c.V0 = c.V0 - c.V1;
                    M.WriteU8(c.S0 + 172, (byte)c.V0);
                    c.V1 = 0x80070000;
                    c.V1 = (uint)(short)M.ReadU16(c.V1 + 0x342A);
                    c.V0 = 0x1;
                    // The call through 0x80040000 - 0x3824 with entry halfword 10 happens only
                    // when two halfwords match: the one at 0x80070000 + 0x342A is 1, and the one
                    // at 0x80070000 + 0x3428 equals entry byte 13.
                    if (c.V1 == c.V0)
                    {
                        c.V1 = 0x80070000;
                        c.V1 = M.ReadU16(c.V1 + 0x3428);
                        c.V0 = M.ReadU8(c.S1 + 13);
                        if (c.V1 == c.V0)
                        {
                            c.A0 = M.ReadU16(c.S1 + 10);
                            c.V0 = 0x80040000;
                            c.V0 = M.ReadU32(c.V0 - 0x3824);
                            c.RA = 0x8017AA9C;
                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    // Passes entry words 4 and 0 to the function stored at 0x80040000 - 0x37EC.
                    // The sign of its V0 decides between keeping and destroying the entity.
                    c.A0 = M.ReadU32(c.S1 + 4);
                    c.A1 = M.ReadU32(c.S1);
                    c.V0 = 0x80040000;
                    c.V0 = M.ReadU32(c.V0 - 0x37EC);
                    c.RA = 0x8017AAB8;
                    Dispatcher.Call(c, m, c.V0);
                    keepEntity = (int)c.V0 >= 0;
                }
            }
        }

        if (keepEntity)
        {
            // A kept entity also copies byte 0x80070000 + 0x33F1 to offset 25, and the halfwords
            // at + 0x33F4 and + 0x33FA to offsets 28 and 34.
            c.V0 = 0x80070000;
            c.V0 = M.ReadU8(c.V0 + 0x33F1);
            M.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 0x80070000;
            c.V0 = M.ReadU16(c.V0 + 0x33F4);
            M.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.V0 = 0x80070000;
            c.V0 = M.ReadU16(c.V0 + 0x33FA);
            M.WriteU16(c.S0 + 34, (ushort)c.V0);
        }
        else
        {
            c.A0 = c.S0;
            c.RA = 0x8017AAC8;
            DestroyEntity_w0_036(c, m);
        }

        c.RA = M.ReadU32(c.SP + 24);
        c.S1 = M.ReadU32(c.SP + 20);
        c.S0 = M.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// This entry point and the other empty ones below have no body, so a call changes no register
    /// or memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w0_036(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w0_036(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w0_036(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w0_036(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w0_036(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Returns 0x24 (36) in V0 and changes nothing else.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w0_036(CpuContext c, IMemory m)
    {
        c.V0 = 0x24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w0_036(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w0_036(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w0_036(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w0_036(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w0_036(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w0_036(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w0_036(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w0_036(CpuContext c, IMemory m)
    {
    }
}
