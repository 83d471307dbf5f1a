/*
 * These methods work on guest memory through a shared CpuContext: arguments arrive in A0–A2, a
 * result leaves in V0, and each method that calls others lowers SP, saves RA and any S registers
 * it uses in that frame, and restores them before returning. A word at 0x80171318 acts as a shared
 * selector; most readers choose offsets or sizes by whether it is zero, and
 * SetWeaponProperties_w1_004 passes it on to its callee. The velocity helpers and
 * SetWeaponAnimation_w1_004 act on the entity whose pointer is stored at 0x8006C3B8, while
 * DestroyEntity_w1_004, SetWeaponProperties_w1_004 and EntityWeaponAttack_w1_004 take theirs in
 * A0. Outgoing calls set RA and go through Dispatcher.Call, either to fixed addresses or to
 * function pointers read from words between 0x8003C7B4 and 0x8003C814. EntityWeaponAttack_w1_004
 * is the longest path: it sets an entity up once, keeps it only while a byte sits inside a window,
 * and otherwise passes it to the routine at 0x8017131C.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static class SoTN_w1_004
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w1_004(CpuContext ctx, IMemory memory)
    {
        // The cast assumes the runtime hands in a PSMemory; a non-null instance of another IMemory
        // type throws InvalidCastException here.
        var mem = (PSMemory)memory;
        // Frame of 0x18 bytes: S0 at SP+0x10 and RA at SP+0x14, reloaded at the end so the caller
        // sees both unchanged.
        ctx.SP -= 0x18;
        mem.WriteU32(ctx.SP + 0x10, ctx.S0);
        // S0 keeps the entity pointer across the optional call, which may overwrite A0.
        ctx.S0 = ctx.A0;
        mem.WriteU32(ctx.SP + 0x14, ctx.RA);
        // Only bit 0x800000 of the word at entity+0x34 triggers the callback: 0x00800010 calls it,
        // 0x00000010 skips it.
        ctx.V0 = mem.ReadU32(ctx.S0 + 0x34);
        ctx.V1 = 0x800000;
        ctx.V0 = ctx.V0 & ctx.V1;
        if (ctx.V0 != 0)
        {
            // Calls the function pointer stored at 0x8003C7B4 with the word at entity+0x64 as its
            // argument, before the entity is wiped.
            ctx.V0 = 0x80040000;
            ctx.V0 = mem.ReadU32((uint)ctx.V0 - 0x384C);
            ctx.A0 = mem.ReadU32(ctx.S0 + 0x64);
            ctx.RA = 0x80171354;
            Dispatcher.Call(ctx, memory, ctx.V0);
        }
        // Zeroes 0x2F = 47 words (188 bytes, entity+0x00 to entity+0xBB); the count test follows
        // the store, so exactly 47 writes happen, the last at entity+0xB8.
        ctx.A0 = ctx.S0;
        ctx.A1 = 0x2F;
        ctx.V1 = 0;
        while (true)
        {
            Interrupts.Poll(ctx, memory);
            mem.WriteU32(ctx.A0, 0);
            ctx.V1 += 1;
            ctx.V0 = (uint)((int)ctx.V1 < (int)ctx.A1 ? 1 : 0);
            if (ctx.V0 == 0)
            {
                break;
            }
            ctx.A0 += 4;
        }
        // A0 ends at entity+0xBC before RA and S0 are reloaded from the frame.
        ctx.A0 += 4;
        ctx.RA = mem.ReadU32(ctx.SP + 0x14);
        ctx.S0 = mem.ReadU32(ctx.SP + 0x10);
        ctx.SP += 0x18;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w1_004(CpuContext ctx, IMemory memory)
    {
        var mem = (PSMemory)memory;
        // Frame of 0x20: RA at SP+0x18, and SP+0x10..0x17 holds the four halfwords passed to
        // LoadImage.
        ctx.SP -= 0x20;
        ctx.V1 = 0x80173000;
        ctx.V1 = mem.ReadU32((uint)ctx.V1 - 0x1CE8);
        // A0 is a word index into a pointer table whose element 0 is at 0x80171314; index n reads
        // 0x80171314 + 4n as the source pointer.
        ctx.A0 = ctx.A0 << 2;
        mem.WriteU32(ctx.SP + 0x18, ctx.RA);
        ctx.At = 0x80173000;
        ctx.At = ctx.At + ctx.A0;
        ctx.A1 = mem.ReadU32((uint)ctx.At - 0x1CEC);
        // Destination offset is selector × 3 × 256 = selector × 0x300 bytes, 384 halfwords per
        // slot; selector 1 gives 0x8006EDCC + 0x300 = 0x8006F0CC.
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 8;
        ctx.V1 = 0x80070000;
        ctx.V1 = ctx.V1 - 0x1234;
        // A null source pointer skips both the copy and the upload, leaving the buffer untouched.
        if (ctx.A1 == 0)
        {
            ctx.V1 = ctx.V0 + ctx.V1;
        }
        else
        {
            ctx.V1 = ctx.V0 + ctx.V1;
            ctx.A0 = 0;
            // Copies 384 halfwords; the count test sits between the write and the pointer step, so
            // the last destination step happens after the loop.
            do
            {
                Interrupts.Poll(ctx, memory);
                ctx.V0 = mem.ReadU16(ctx.A1);
                ctx.A1 = ctx.A1 + 2;
                ctx.A0 = ctx.A0 + 1;
                mem.WriteU16(ctx.V1, (ushort)ctx.V0);
                ctx.V0 = (uint)((int)ctx.A0 < 384 ? 1 : 0);
                if (ctx.V0 == 0)
                {
                    break;
                }
                ctx.V1 = ctx.V1 + 2;
            } while (true);
            ctx.V1 = ctx.V1 + 2;
            // Builds halfwords 0, 0xF1, 0x100, 3 at SP+0x10..0x16; 0x100 × 3 = 768, twice the 384
            // copied, and A1 is the buffer base 0x8006EDCC rather than the half just filled.
            ctx.V0 = 0x100;
            mem.WriteU16(ctx.SP + 0x14, (ushort)ctx.V0);
            ctx.V0 = 3;
            mem.WriteU16(ctx.SP + 0x16, (ushort)ctx.V0);
            ctx.V0 = 0xF1;
            ctx.A0 = ctx.SP + 0x10;
            ctx.A1 = 0x80070000;
            ctx.A1 = ctx.A1 - 0x1234;
            mem.WriteU16(ctx.SP + 0x10, (ushort)0);
            mem.WriteU16(ctx.SP + 0x12, (ushort)ctx.V0);
            ctx.RA = 0x80171410;
            SoTN_main.LoadImage(ctx, memory);
        }
        ctx.RA = mem.ReadU32(ctx.SP + 0x18);
        ctx.SP += 0x20;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w1_004(CpuContext ctx, IMemory memory)
    {
        var mem = (PSMemory)memory;
        // Reads a pointer from 0x8003C788 and stores A0 into the structure it points to, at offset
        // 0x40 when the selector at 0x80171318 is zero and 0x48 otherwise; no frame is needed
        // since nothing is called.
        ctx.V1 = 0x80040000;
        ctx.V1 = mem.ReadU32((uint)ctx.V1 - 0x3878);
        ctx.V0 = 0x80173000;
        ctx.V0 = mem.ReadU32((uint)ctx.V0 - 0x1CE8);
        if (ctx.V0 == 0)
        {
            ctx.V1 = ctx.V1 + 0x40;
        }
        else
        {
            ctx.V1 = ctx.V1 + 0x40;
            ctx.V1 = ctx.V1 + 8;
        }
        mem.WriteU32(ctx.V1, ctx.A0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w1_004(CpuContext ctx, IMemory memory)
    {
        var mem = (PSMemory)memory;
        // Same scheme one word further on: offset 0x44, or 0x4C for a nonzero selector, so the
        // four slots 0x40, 0x44, 0x48 and 0x4C never overlap.
        ctx.V1 = 0x80040000;
        ctx.V1 = mem.ReadU32((uint)ctx.V1 - 0x3878);
        ctx.V0 = 0x80173000;
        ctx.V0 = mem.ReadU32((uint)ctx.V0 - 0x1CE8);
        if (ctx.V0 == 0)
        {
            ctx.V1 = ctx.V1 + 0x44;
        }
        else
        {
            ctx.V1 = ctx.V1 + 0x44;
            ctx.V1 = ctx.V1 + 8;
        }
        mem.WriteU32(ctx.V1, ctx.A0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w1_004(CpuContext ctx, IMemory memory)
    {
        var mem = (PSMemory)memory;
        // Writes the low byte of A0 to entity+0xAC and clears the halfwords at +0x52 and +0x50;
        // the pointer at 0x8006C3B8 is read again before the clears.
        ctx.V0 = 0x80070000;
        ctx.V0 = mem.ReadU32((uint)ctx.V0 - 0x3C48);
        mem.WriteU8(ctx.V0 + 0xAC, (byte)ctx.A0);
        ctx.V0 = 0x80070000;
        ctx.V0 = mem.ReadU32((uint)ctx.V0 - 0x3C48);
        mem.WriteU16(ctx.V0 + 0x52, (ushort)0);
        mem.WriteU16(ctx.V0 + 0x50, (ushort)0);
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w1_004(CpuContext ctx, IMemory memory)
    {
        var mem = (PSMemory)memory;
        // Moves the signed word at entity+0x8 toward zero by A0 without crossing it: -0x3000 with
        // A0 = 0x8000 gives +0x5000, which crosses, so 0 is left; -0x9000 gives -0x1000 and is
        // kept.
        ctx.V1 = 0x80070000;
        ctx.V1 = mem.ReadU32((uint)ctx.V1 - 0x3C48);
        ctx.V0 = mem.ReadU32(ctx.V1 + 0x8);
        if ((int)ctx.V0 < 0)
        {
            ctx.V0 = ctx.A0 + ctx.V0;
            if ((int)ctx.V0 <= 0)
            {
                mem.WriteU32(ctx.V1 + 0x8, ctx.V0);
                return;
            }
            // The sum is written and then overwritten with 0, so only the clamp remains.
            mem.WriteU32(ctx.V1 + 0x8, ctx.V0);
            mem.WriteU32(ctx.V1 + 0x8, 0);
            return;
        }
        // Non-negative speeds subtract A0; a speed of zero with positive A0 goes negative and is
        // clamped back to 0.
        ctx.V0 = ctx.V0 - ctx.A0;
        if ((int)ctx.V0 >= 0)
        {
            mem.WriteU32(ctx.V1 + 0x8, ctx.V0);
            return;
        }
        mem.WriteU32(ctx.V1 + 0x8, ctx.V0);
        mem.WriteU32(ctx.V1 + 0x8, 0);
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w1_004(CpuContext ctx, IMemory memory)
    {
        var mem = (PSMemory)memory;
        // Same clamp toward zero as DecelerateX_w1_004, applied to the word at entity+0xC.
        ctx.V1 = 0x80070000;
        ctx.V1 = mem.ReadU32((uint)ctx.V1 - 0x3C48);
        ctx.V0 = mem.ReadU32(ctx.V1 + 0xC);
        if ((int)ctx.V0 < 0)
        {
            ctx.V0 = ctx.A0 + ctx.V0;
            if ((int)ctx.V0 <= 0)
            {
                mem.WriteU32(ctx.V1 + 0xC, ctx.V0);
                return;
            }
            mem.WriteU32(ctx.V1 + 0xC, ctx.V0);
            mem.WriteU32(ctx.V1 + 0xC, 0);
            return;
        }
        ctx.V0 = ctx.V0 - ctx.A0;
        if ((int)ctx.V0 >= 0)
        {
            mem.WriteU32(ctx.V1 + 0xC, ctx.V0);
            return;
        }
        mem.WriteU32(ctx.V1 + 0xC, ctx.V0);
        mem.WriteU32(ctx.V1 + 0xC, 0);
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w1_004(CpuContext ctx, IMemory memory)
    {
        var mem = (PSMemory)memory;
        // Stores A0 into the word at entity+0x8, the one DecelerateX_w1_004 reduces, negated when
        // the halfword at entity+0x14 is 1: A0 = 0x20000 then stores 0xFFFE0000, while any other
        // value there stores 0x20000.
        ctx.A1 = 0x80070000;
        ctx.A1 = mem.ReadU32((uint)ctx.A1 - 0x3C48);
        ctx.V1 = mem.ReadU16(ctx.A1 + 0x14);
        ctx.V0 = 1;
        if (ctx.V1 == ctx.V0)
        {
            ctx.A0 = 0 - ctx.A0;
        }
        mem.WriteU32(ctx.A1 + 0x8, ctx.A0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w1_004(CpuContext ctx, IMemory memory)
    {
        var mem = (PSMemory)memory;
        ctx.SP -= 0x18;
        mem.WriteU32(ctx.SP + 0x10, ctx.S0);
        // S0 keeps the argument: 0 calls 0x8017131C on 0x80073F98; 1 does so only when the
        // halfword at 0x80072F68 is nonzero and then clears it; any other value does nothing.
        ctx.S0 = ctx.A0;
        if (ctx.S0 != 0)
        {
            mem.WriteU32(ctx.SP + 0x14, ctx.RA);
        }
        else
        {
            mem.WriteU32(ctx.SP + 0x14, ctx.RA);
            ctx.A0 = 0x80070000;
            ctx.A0 = ctx.A0 + 0x3F98;
            ctx.RA = 0x80171574;
            Dispatcher.Call(ctx, memory, 0x8017131C);
        }
        ctx.V0 = 1;
        if (ctx.S0 == ctx.V0)
        {
            // S0 now holds the halfword's address, which is used again for the clear after the
            // call.
            ctx.S0 = 0x80070000;
            ctx.S0 = ctx.S0 + 0x2F68;
            ctx.V0 = mem.ReadU16(ctx.S0);
            if (ctx.V0 != 0)
            {
                ctx.A0 = 0x80070000;
                ctx.A0 = ctx.A0 + 0x3F98;
                ctx.RA = 0x801715A8;
                Dispatcher.Call(ctx, memory, 0x8017131C);
                mem.WriteU16(ctx.S0, (ushort)0);
            }
        }
        ctx.RA = mem.ReadU32(ctx.SP + 0x14);
        ctx.S0 = mem.ReadU32(ctx.SP + 0x10);
        ctx.SP += 0x18;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w1_004(CpuContext ctx, IMemory memory)
    {
        var mem = (PSMemory)memory;
        // Frame of 0x58: a 0x38-byte buffer at SP+0x10..0x47 for the callee to fill, then S0, S1
        // and RA at SP+0x48, 0x4C and 0x50.
        ctx.SP -= 0x58;
        mem.WriteU32(ctx.SP + 0x48, ctx.S0);
        // S0 is the entity pointer and S1 the mode taken from A1.
        ctx.S0 = ctx.A0;
        ctx.A0 = 0x80173000;
        ctx.A0 = mem.ReadU32((uint)ctx.A0 - 0x1CE8);
        ctx.V0 = 0x80040000;
        // Calls the pointer at 0x8003C7D0 with A0 = selector, A1 = the stack buffer and A2 = the
        // sign-extended halfword at entity+0xAE.
        ctx.V0 = mem.ReadU32((uint)ctx.V0 - 0x3830);
        mem.WriteU32(ctx.SP + 0x4C, ctx.S1);
        ctx.S1 = ctx.A1;
        mem.WriteU32(ctx.SP + 0x50, ctx.RA);
        ctx.A2 = (uint)(short)mem.ReadU16(ctx.S0 + 0xAE);
        ctx.A1 = ctx.SP + 0x10;
        ctx.RA = 0x801715F4;
        Dispatcher.Call(ctx, memory, ctx.V0);
        // Negative modes and modes of 3 or more copy nothing; 0 and 1 copy the full set; 2 copies
        // only the halfword at SP+0x18 into entity+0x40.
        if ((int)ctx.S1 < 0)
        {
            ctx.V0 = (uint)((int)ctx.S1 < 2 ? 1 : 0);
        }
        else
        {
            ctx.V0 = (uint)((int)ctx.S1 < 2 ? 1 : 0);
            if (ctx.V0 != 0)
            {
                ctx.V0 = 2;
                // Buffer offsets 0x08, 0x0C, 0x28, 0x1A (a byte), 0x26, 0x2A and 0x30 go to
                // entity+0x40, +0x42, +0x3C, +0x49, +0x58, +0x6A and +0x32.
                ctx.V0 = mem.ReadU16(ctx.SP + 0x18);
                mem.WriteU16(ctx.S0 + 0x40, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.SP + 0x1C);
                mem.WriteU16(ctx.S0 + 0x42, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.SP + 0x38);
                mem.WriteU16(ctx.S0 + 0x3C, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU8(ctx.SP + 0x2A);
                mem.WriteU8(ctx.S0 + 0x49, (byte)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.SP + 0x36);
                mem.WriteU16(ctx.S0 + 0x58, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.SP + 0x3A);
                mem.WriteU16(ctx.S0 + 0x6A, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.SP + 0x40);
                mem.WriteU16(ctx.S0 + 0x32, (ushort)ctx.V0);
                // The pointer at 0x8003C804 is called with the entity in A0 only after those
                // fields are in place.
                ctx.V0 = 0x80040000;
                ctx.V0 = mem.ReadU32((uint)ctx.V0 - 0x37FC);
                ctx.A0 = ctx.S0;
                ctx.RA = 0x8017167C;
                Dispatcher.Call(ctx, memory, ctx.V0);
            }
            else
            {
                ctx.V0 = 2;
                if (ctx.S1 == ctx.V0)
                {
                    ctx.V0 = mem.ReadU16(ctx.SP + 0x18);
                    mem.WriteU16(ctx.S0 + 0x40, (ushort)ctx.V0);
                }
            }
        }
        // Runs for every mode: if entity+0x3C is 4, entity+0x40 becomes 0xFF, overriding any
        // copied value.
        ctx.V1 = mem.ReadU16(ctx.S0 + 0x3C);
        ctx.V0 = 4;
        if (ctx.V1 != ctx.V0)
        {
            ctx.V0 = 0xFF;
        }
        else
        {
            ctx.V0 = 0xFF;
            mem.WriteU16(ctx.S0 + 0x40, (ushort)ctx.V0);
        }
        ctx.RA = mem.ReadU32(ctx.SP + 0x50);
        ctx.S1 = mem.ReadU32(ctx.SP + 0x4C);
        ctx.S0 = mem.ReadU32(ctx.SP + 0x48);
        ctx.SP += 0x58;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w1_004(CpuContext ctx, IMemory memory)
    {
        var mem = (PSMemory)memory;
        // The words at 0x800733D8 and 0x800733DC are copied into entity+0x0 and +0x4 on every
        // call, before any test.
        ctx.V0 = 0x80070000;
        ctx.V0 = mem.ReadU32((uint)ctx.V0 + 0x33D8);
        ctx.SP -= 0x20;
        mem.WriteU32(ctx.SP + 0x14, ctx.S1);
        ctx.S1 = ctx.A0;
        mem.WriteU32(ctx.SP + 0x1C, ctx.RA);
        mem.WriteU32(ctx.SP + 0x18, ctx.S2);
        mem.WriteU32(ctx.SP + 0x10, ctx.S0);
        mem.WriteU32(ctx.S1, ctx.V0);
        ctx.V0 = 0x80070000;
        ctx.V0 = mem.ReadU32((uint)ctx.V0 + 0x33DC);
        mem.WriteU32(ctx.S1 + 0x4, ctx.V0);
        ctx.V0 = mem.ReadU16(ctx.S1 + 0x30);
        ctx.V1 = 0x80070000;
        ctx.V1 = mem.ReadU16(ctx.V1 + 0x33EC);
        // Selects a 16-byte record in the table at 0x801712F4: masking with 0x7F0 clears the low
        // four bits, so +0x30 = 0x0105 gives 0x10 and record 0x80171304, kept in S2.
        ctx.V0 = ctx.V0 >> 4;
        ctx.V0 = ctx.V0 & 0x7F0;
        mem.WriteU16(ctx.S1 + 0x14, (ushort)ctx.V1);
        ctx.V1 = 0x80173000;
        ctx.V1 = ctx.V1 - 0x1D0C;
        ctx.S2 = ctx.V0 + ctx.V1;
        ctx.A0 = 0x80070000;
        ctx.A0 = mem.ReadU8(ctx.A0 + 0x3484);
        ctx.V1 = mem.ReadU8(ctx.S2 + 0xC);
        // Active only when lo ≤ byte at 0x80073484 < lo + 7, with lo the record's byte +0xC, and
        // the halfword at 0x80072F66 is nonzero; the first test is unsigned, the second signed, so
        // lo = 0x20 admits 0x20 through 0x26.
        ctx.V0 = (uint)(ctx.A0 < ctx.V1 ? 1 : 0);
        bool active = false;
        if (ctx.V0 != 0)
        {
            ctx.V0 = ctx.V1 + 0x7;
        }
        else
        {
            ctx.V0 = ctx.V1 + 0x7;
            ctx.V0 = (uint)((int)ctx.A0 < (int)ctx.V0 ? 1 : 0);
            if (ctx.V0 != 0)
            {
                ctx.V0 = 0x80070000;
                ctx.V0 = mem.ReadU16(ctx.V0 + 0x2F66);
                active = ctx.V0 != 0;
            }
        }
        if (!active)
        {
            // An inactive entity goes to 0x8017131C and nothing else runs.
            ctx.A0 = ctx.S1;
            ctx.RA = 0x80171758;
            Dispatcher.Call(ctx, memory, 0x8017131C);
        }
        else
        {
            // Entity+0x2C is a step counter: setup runs only while it is 0 and ends by
            // incrementing it, so later calls go straight to the updates below.
            ctx.V0 = mem.ReadU16(ctx.S1 + 0x2C);
            if (ctx.V0 == 0)
            {
                ctx.A0 = 0x80173000;
                ctx.A0 = ctx.A0 - 0x2FC0;
                ctx.RA = 0x80171780;
                Dispatcher.Call(ctx, memory, 0x80171420);
                ctx.V1 = 0x80173000;
                ctx.V1 = mem.ReadU32((uint)ctx.V1 - 0x1CE8);
                // Defaults are +0x54 = 0x8010, +0x16 = 0x110, +0x5A = 0x64; a nonzero selector
                // adds 2 to +0x54 and +0x5A and 0x18 to +0x16.
                ctx.V0 = 0xFFFF8010;
                mem.WriteU16(ctx.S1 + 0x54, (ushort)ctx.V0);
                ctx.V0 = 0x110;
                mem.WriteU16(ctx.S1 + 0x16, (ushort)ctx.V0);
                ctx.V0 = 0x64;
                if (ctx.V1 == 0)
                {
                    mem.WriteU16(ctx.S1 + 0x5A, (ushort)ctx.V0);
                }
                else
                {
                    mem.WriteU16(ctx.S1 + 0x5A, (ushort)ctx.V0);
                    ctx.V0 = mem.ReadU16(ctx.S1 + 0x54);
                    ctx.V1 = mem.ReadU16(ctx.S1 + 0x5A);
                    ctx.V0 = ctx.V0 + 0x2;
                    mem.WriteU16(ctx.S1 + 0x54, (ushort)ctx.V0);
                    ctx.V0 = mem.ReadU16(ctx.S1 + 0x16);
                    ctx.V1 = ctx.V1 + 0x2;
                    mem.WriteU16(ctx.S1 + 0x5A, (ushort)ctx.V1);
                    ctx.V0 = ctx.V0 + 0x18;
                    mem.WriteU16(ctx.S1 + 0x16, (ushort)ctx.V0);
                }
                ctx.A0 = ctx.S1;
                ctx.A1 = 0;
                ctx.V1 = mem.ReadU16(ctx.S1 + 0x16);
                ctx.A2 = mem.ReadU16(ctx.S2 + 0x8);
                ctx.V0 = 0x60000;
                mem.WriteU32(ctx.S1 + 0x34, ctx.V0);
                // +0x16 also gains the record's halfword +0x8; with a nonzero selector and 0x10
                // there it ends at 0x110 + 0x18 + 0x10 = 0x138.
                ctx.V1 = ctx.V1 + ctx.A2;
                mem.WriteU16(ctx.S1 + 0x16, (ushort)ctx.V1);
                ctx.V0 = 0x80070000;
                ctx.V0 = mem.ReadU16(ctx.V0 + 0x33FC);
                ctx.V1 = 0x30;
                mem.WriteU8(ctx.S1 + 0x18, (byte)ctx.V1);
                // The halfword store wraps, so a value of 1 at 0x800733FC leaves 0xFFFF in +0x24.
                ctx.V0 = ctx.V0 - 0x2;
                mem.WriteU16(ctx.S1 + 0x24, (ushort)ctx.V0);
                ctx.RA = 0x80171804;
                // Calls 0x801715C0 with A0 = entity and A1 = 0 once the setup fields are written.
                Dispatcher.Call(ctx, memory, 0x801715C0);
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x2C);
                ctx.V0 = ctx.V0 + 0x1;
                mem.WriteU16(ctx.S1 + 0x2C, (ushort)ctx.V0);
            }
            ctx.V0 = 0x80070000;
            ctx.V0 = mem.ReadU8(ctx.V0 + 0x3484);
            ctx.V1 = mem.ReadU8(ctx.S2 + 0xC);
            // +0xAC gets the byte's position inside the window, 0 to 6: 0x23 with lo = 0x20 stores
            // 3.
            ctx.V0 = ctx.V0 - ctx.V1;
            mem.WriteU8(ctx.S1 + 0xAC, (byte)ctx.V0);
            ctx.V1 = 0x80070000;
            // When this is 1 and the halfword at 0x80073428 matches the record's byte +0xD, the
            // pointer at 0x8003C7DC is called twice, with the record's halfword +0xA and then
            // 0x640; S0 keeps the slot address so the pointer is reread for the second call.
            ctx.V1 = (uint)(short)mem.ReadU16(ctx.V1 + 0x342A);
            ctx.V0 = 0x1;
            if (ctx.V1 == ctx.V0)
            {
                ctx.V1 = 0x80070000;
                ctx.V1 = mem.ReadU16(ctx.V1 + 0x3428);
                ctx.V0 = mem.ReadU8(ctx.S2 + 0xD);
                if (ctx.V1 == ctx.V0)
                {
                    ctx.S0 = 0x80040000;
                    ctx.S0 = ctx.S0 - 0x3824;
                    ctx.A0 = mem.ReadU16(ctx.S2 + 0xA);
                    ctx.V0 = mem.ReadU32(ctx.S0);
                    ctx.RA = 0x80171874;
                    Dispatcher.Call(ctx, memory, ctx.V0);
                    ctx.V0 = mem.ReadU32(ctx.S0);
                    ctx.A0 = 0x640;
                    ctx.RA = 0x80171884;
                    Dispatcher.Call(ctx, memory, ctx.V0);
                }
            }
            // Calls the pointer at 0x8003C814 with A0 = record word +0x4 and A1 = record word
            // +0x0; a negative V0 sends the entity to 0x8017131C.
            ctx.A0 = mem.ReadU32(ctx.S2 + 0x4);
            ctx.A1 = mem.ReadU32(ctx.S2);
            ctx.V0 = 0x80040000;
            ctx.V0 = mem.ReadU32((uint)ctx.V0 - 0x37EC);
            ctx.RA = 0x801718A0;
            Dispatcher.Call(ctx, memory, ctx.V0);
            if ((int)ctx.V0 < 0)
            {
                ctx.A0 = ctx.S1;
                ctx.RA = 0x801718B0;
                Dispatcher.Call(ctx, memory, 0x8017131C);
            }
            // These three copies run on every active call, including one where the call above was
            // made.
            ctx.V0 = 0x80070000;
            ctx.V0 = mem.ReadU8(ctx.V0 + 0x33F1);
            mem.WriteU8(ctx.S1 + 0x19, (byte)ctx.V0);
            ctx.V0 = 0x80070000;
            ctx.V0 = mem.ReadU16(ctx.V0 + 0x33F4);
            mem.WriteU16(ctx.S1 + 0x1C, (ushort)ctx.V0);
            ctx.V0 = 0x80070000;
            ctx.V0 = mem.ReadU16(ctx.V0 + 0x33FA);
            mem.WriteU16(ctx.S1 + 0x22, (ushort)ctx.V0);
        }
        ctx.RA = mem.ReadU32(ctx.SP + 0x1C);
        ctx.S2 = mem.ReadU32(ctx.SP + 0x18);
        ctx.S1 = mem.ReadU32(ctx.SP + 0x14);
        ctx.S0 = mem.ReadU32(ctx.SP + 0x10);
        ctx.SP += 0x20;
    }

    /// <summary>
    /// Returns at once, leaving every register and all memory as they were; each empty method below
    /// behaves the same.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w1_004(CpuContext ctx, IMemory memory)
    {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w1_004(CpuContext ctx, IMemory memory)
    {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w1_004(CpuContext ctx, IMemory memory)
    {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w1_004(CpuContext ctx, IMemory memory)
    {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w1_004(CpuContext ctx, IMemory memory)
    {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w1_004(CpuContext ctx, IMemory memory)
    {
        // Leaf with no frame: V0 is always 4 on return.
        ctx.V0 = 4;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w1_004(CpuContext ctx, IMemory memory)
    {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w1_004(CpuContext ctx, IMemory memory)
    {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w1_004(CpuContext ctx, IMemory memory)
    {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w1_004(CpuContext ctx, IMemory memory)
    {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w1_004(CpuContext ctx, IMemory memory)
    {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w1_004(CpuContext ctx, IMemory memory)
    {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w1_004(CpuContext ctx, IMemory memory)
    {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w1_004(CpuContext ctx, IMemory memory)
    {
        return;
    }
}
