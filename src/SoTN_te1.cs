/*
 * Handlers that act on an emulated CPU register file (CpuContext) and memory (IMemory), passing
 * results back in registers such as V0. Most methods only hand control to Dispatcher.Call with a
 * fixed target, A0 or At; a few first put a signed 64-bit product, or zero, into LO and HI. The
 * three larger routines keep the entity pointer in S0 and save and restore S registers and RA in a
 * 0x20-byte frame on the emulated stack. They read per-entity fields and lookup tables at
 * 0x80180000. TE1_EntityLockCamera calls TE1_PlayerIsWithinHitbox to test the entity's box against
 * two global halfwords, then moves four words in a global block at 0x80072B34 toward targets taken
 * from a table.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80181948(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0x0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801829A0(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0x0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80182C14_te1(CpuContext c, IMemory m)
    {
        // The target is the constant 0x80182C18 rather than a register value.
        Dispatcher.Call(c, m, 0x80182C18u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80182C34(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0x0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B24A0(CpuContext c, IMemory m)
    {
        // The target comes from A0 at run time, so the callee is whatever address the caller
        // placed there.
        Dispatcher.Call(c, m, c.A0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B24E4(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0x0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B257C(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0x0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B3A54_te1(CpuContext c, IMemory m)
    {
        uint t0 = c.S0;
        // LO and HI both end up zero before the dispatch.
        long result = 0;
        c.LO = (uint)result;
        c.HI = (uint)((ulong)result >> 32);
        Dispatcher.Call(c, m, 0x0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B4640(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0x0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B48F8(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0x0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B4954(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0x0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B49B0(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0x0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B49DC(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0x0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B49FC(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, c.A0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B4A24(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0x0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B4A50(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0x0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B4A7C(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0x0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B4B3C(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0x0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B5E08_te1(CpuContext c, IMemory m)
    {
        // Signed 32x32 multiply of At and S0, with the low word in LO and the high word in HI. For
        // example, At = -2 and S0 = 3 give LO 0xFFFFFFFA and HI 0xFFFFFFFF. At itself is then the
        // dispatch target.
        long result = (long)(int)c.At * (long)(int)c.S0;
        c.LO = (uint)result;
        c.HI = (uint)((ulong)result >> 32);
        Dispatcher.Call(c, m, c.At);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B6240(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, c.At);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B62B4(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, c.At);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B6328_te1(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, c.At);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B6C74(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, c.At);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B6CE8(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, c.At);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B6D9C(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, c.At);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B702C(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, c.At);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B740C(CpuContext c, IMemory m)
    {
        // Same LO/HI product and At target as func_801B5E08_te1.
        long result = (long)(int)c.At * (long)(int)c.S0;
        c.LO = (uint)result;
        c.HI = (uint)((ulong)result >> 32);
        Dispatcher.Call(c, m, c.At);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B74D0(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, c.At);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B9AA8(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, c.At);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B9B94(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0x0u);
    }

    /// <summary>
    /// Sets an entity up from tables while its halfword at +0x2C is zero. On every call it then
    /// animates the entity with a word from a table indexed by the halfword at +0x30.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_EntityBackgroundBlock(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // Reserves a 0x20-byte frame and saves S0, S1 and RA, so the caller gets them back after
        // the two nested calls. S0 then holds the entity pointer for the rest of the method.
        c.SP = c.SP - 0x20u;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x18, c.RA);
        mem.WriteU32(c.SP + 0x14, c.S1);

        // +0x2C acts as a setup marker, and +0x30 is the table index kept in S1 across both calls.
        c.V0 = mem.ReadU16(c.S0 + 0x2C);

        c.S1 = mem.ReadU16(c.S0 + 0x30);

        // Both branches leave V0 = index * 4 for the animation lookup at the end.
        if (c.V0 != 0)
        {
            c.V0 = c.S1 << 2;
        }
        else
        {
            c.V0 = c.S1 << 2;
            // A0 = 0x801809D4 is the argument passed to TE1_InitializeEntity; the entity pointer
            // stays in S0.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x9D4u;

            // jal TE1_InitializeEntity
            c.RA = 0x801BEF18u;
            TE1_InitializeEntity(c, m);

            // The index is masked to 16 bits and doubled into V1, so the next six table reads use
            // a 2-byte stride. For index 3, V1 = 6 and the first read is at 0x80180000 + 3320 + 6.
            c.A0 = c.S1 & 0xFFFFu;

            c.V1 = c.A0 << 1;

            c.At = 0x80180000u;
            c.At = c.At + c.V1;

            c.V0 = mem.ReadU16(c.At + 3320u);

            mem.WriteU16(c.S0 + 84, (ushort)c.V0);

            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 3328u);
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);

            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 3340u);
            mem.WriteU16(c.S0 + 90, (ushort)c.V0);

            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 3364u);
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);

            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            // The byte tables at 3388 and 3412 also use the 2-byte stride, reading the byte at
            // each even offset.
            c.V0 = mem.ReadU8(c.At + 3388u);
            mem.WriteU8(c.S0 + 25, (byte)c.V0);

            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU8(c.At + 3412u);
            // A0 switches to index * 4 for the word table at 3428 and the halfword table at 3472.
            c.A0 = c.A0 << 2;

            mem.WriteU8(c.S0 + 24, (byte)c.V0);

            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.V0 = mem.ReadU32(c.At + 3428u);

            // A zero word leaves the existing value at +52 as it was instead of writing zero.
            if (c.V0 != 0)
            {
                mem.WriteU32(c.S0 + 52, c.V0);
            }

            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.V0 = mem.ReadU16(c.At + 3472u);

            mem.WriteU16(c.S0 + 20, (ushort)c.V0);

            c.V0 = c.S1 << 2;
        }

        // The word at 0x80180000 + 3516 + index * 4 goes to TE1_AnimateEntity in A0, with the
        // entity in A1. For example, index 2 reads at offset 3524.
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.A0 = mem.ReadU32(c.At + 3516u);

        c.A1 = c.S0;

        // jal TE1_AnimateEntity
        c.RA = 0x801BEFE0u;
        TE1_AnimateEntity(c, m);

        // Restores RA, S1 and S0 from the frame and pops it.
        c.RA = mem.ReadU32(c.SP + 0x18);

        c.S1 = mem.ReadU32(c.SP + 0x14);

        c.S0 = mem.ReadU32(c.SP + 0x10);

        c.SP = c.SP + 0x20u;
    }

    /// <summary>
    /// Returns V0 = 1 when both axis distances are within the entity's byte limits at +70 and +71,
    /// else 0. The distances are between the global halfwords at 0x80072E8A/0x80072E8E and the
    /// entity's halfwords at +2/+6. It uses only V0, V1 and A0 and no stack frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_PlayerIsWithinHitbox(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 11914u);

        c.V1 = mem.ReadU16(c.A0 + 2u);

        // The difference is sign-extended from 16 bits, so wraparound stays small: 100 - 65530
        // leaves 106.
        c.V0 = c.V0 - c.V1;

        c.V0 = c.V0 << 16;

        c.V0 = (uint)((int)c.V0 >> 16);

        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }

        // Because the value is re-extended after the negation, a difference of -32768 stays
        // -32768. That is below any byte limit, so it counts as inside.
        c.V0 = c.V0 << 16;

        c.V1 = mem.ReadU8(c.A0 + 70u);

        c.V0 = (uint)((int)c.V0 >> 16);

        // Limit and distance are compared as signed ints, and the result is outside only when
        // limit < distance. A distance equal to the limit, such as 20 and 20, still passes.
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);

        if (c.V1 != 0)
        {
            c.V0 = 0u;
            return;
        }

        // The vertical test below runs only when the horizontal one passed.
        c.V0 = 0u;

        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 11918u);

        c.V0 = mem.ReadU16(c.A0 + 6u);

        c.V1 = c.V1 - c.V0;

        c.V1 = c.V1 << 16;

        c.V1 = (uint)((int)c.V1 >> 16);

        if ((int)c.V1 < 0)
        {
            c.V1 = 0u - c.V1;
        }

        c.V1 = c.V1 << 16;

        c.V0 = mem.ReadU8(c.A0 + 71u);

        c.V1 = (uint)((int)c.V1 >> 16);

        // XOR 1 flips (limit < |dy|), giving 1 exactly when |dy| is at most the byte at +71.
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);

        c.V0 = c.V0 ^ 1u;
    }

    /// <summary>
    /// While TE1_PlayerIsWithinHitbox reports the box and the side result picks a new row, this
    /// loads four halfword targets into +128..+134. On later calls it steps the words at block +60,
    /// +64, +68 and +72 toward those targets 2 at a time, snapping all four when the countdown at
    /// +138 reaches zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_EntityLockCamera(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // The 0x20-byte frame saves S0, S1, S2 and RA. S0 holds the entity, S1 the +0x30 index and
        // S2 the block base 0x80072B34.
        c.SP = c.SP - 0x20u;

        mem.WriteU32(c.SP + 0x10, c.S0);

        c.S0 = c.A0;

        mem.WriteU32(c.SP + 0x18, c.S2);

        c.S2 = 0x80070000u;
        c.S2 = c.S2 + 11060u;

        mem.WriteU32(c.SP + 0x1C, c.RA);

        mem.WriteU32(c.SP + 0x14, c.S1);

        c.V0 = mem.ReadU16(c.S0 + 0x2C);

        c.S1 = mem.ReadU16(c.S0 + 0x30);

        if (c.V0 == 0)
        {
            c.A0 = 0x80180000u;

            c.A0 = c.A0 + 2504u;

            // jal TE1_InitializeEntity
            c.RA = 0x801BF0BCu;
            TE1_InitializeEntity(c, m);

            // After TE1_InitializeEntity, +60 becomes 1. V1 is the 16-bit index, used with a
            // 1-byte stride into the byte tables at 3528 and 3520.
            c.V0 = 1u;
            c.V1 = c.S1 & 0xFFFFu;

            mem.WriteU16(c.S0 + 60, (ushort)c.V0);

            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU8(c.At + 3528u);

            // The byte at 3528 + index is stored at +124 and chooses the box shape. If it is
            // nonzero, the 3520 byte is the +70 limit and +71 is 20; if it is zero, +70 is 20 and
            // +71 takes the 3520 byte.
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V1 = mem.ReadU8(c.At + 3520u);
                c.V0 = 20u;

                mem.WriteU8(c.S0 + 71, (byte)c.V0);
                mem.WriteU8(c.S0 + 70, (byte)c.V1);
            }
            else
            {
                mem.WriteU16(c.S0 + 124, (ushort)c.V0);

                c.V0 = 20u;

                mem.WriteU8(c.S0 + 70, (byte)c.V0);

                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU8(c.At + 3520u);

                mem.WriteU8(c.S0 + 71, (byte)c.V0);
            }

            // +136 starts at 2, a value the side code below never yields, since it gives only 0 or
            // 4. So the first call inside the box always loads a row.
            c.V0 = 2u;

            mem.WriteU16(c.S0 + 136, (ushort)c.V0);
        }

        c.A0 = c.S0;

        // jal TE1_PlayerIsWithinHitbox
        c.RA = 0x801BF128u;
        TE1_PlayerIsWithinHitbox(c, m);

        // Outside the box, +136 is reset to 2 so that re-entering from either side loads a row
        // again.
        if (c.V0 == 0)
        {
            c.V0 = 2u;

            mem.WriteU16(c.S0 + 136, (ushort)c.V0);
        }
        else
        {
            c.V0 = 2u;

            // jal TE1_GetSideToPlayer
            c.RA = 0x801BF138u;
            TE1_GetSideToPlayer(c, m);

            // With +0x7C nonzero only bit 1 of the side result counts, otherwise only bit 0.
            // Either way A0 ends as 0 or 4; for example, result 2 with +0x7C set gives (2 & 2) <<
            // 1 = 4.
            c.V1 = mem.ReadU16(c.S0 + 0x7C);

            if (c.V1 != 0)
            {
                c.V0 = c.V0 & 2u;
                c.A0 = c.V0 << 1;
            }
            else
            {
                c.V0 = c.V0 & 1u;
                c.A0 = c.V0 << 2;
            }

            c.V1 = mem.ReadU16(c.S0 + 0x88);

            c.V0 = c.A0 & 0xFFFFu;

            // When the selection equals +136 nothing is reloaded, and sliding continues toward the
            // stored targets.
            if (c.V0 == c.V1)
            {
                c.V0 = c.S1 << 3;
            }
            else
            {
                // The row starts at index * 8 + A0 halfwords into the table at 0x80180DD0, so each
                // index owns two sets of four halfwords. Index 1 with A0 = 4 gives element 12, at
                // 0x80180DD0 + 24.
                c.V0 = c.S1 << 3;
                c.S1 = c.A0 + c.V0;

                c.V0 = c.S1 & 0xFFFFu;

                c.V0 = c.V0 << 1;
                c.V1 = 0x80180000u;
                c.V1 = c.V1 + 3536u;
                c.V1 = c.V0 + c.V1;

                c.V0 = 16u;

                // Records the selection in +136, clears the slide flags at +126 and restarts the
                // countdown at +138 with 16.
                mem.WriteU16(c.S0 + 136, (ushort)c.A0);
                mem.WriteU16(c.S0 + 126, (ushort)0);
                mem.WriteU16(c.S0 + 138, (ushort)c.V0);

                // For each target, if the current global value already equals it, the word is
                // written directly. Otherwise +0x7C decides between jumping to the target and
                // keeping the current value with a flag bit in +126 so that the steps below move
                // it. Words +60 and +68 slide when +0x7C is nonzero; +64 and +72 slide when it is
                // zero.
                c.S1 = mem.ReadU16(c.S2 + 0x0A);

                c.V0 = mem.ReadU16(c.V1);

                c.A0 = c.S1 & 0xFFFFu;

                if (c.A0 == c.V0)
                {
                    mem.WriteU32(c.S2 + 60, c.V0);
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 0x7C);

                    if (c.V0 == 0)
                    {
                        c.V0 = 1u;

                        c.V0 = mem.ReadU16(c.V1);
                        mem.WriteU32(c.S2 + 60, c.V0);
                    }
                    else
                    {
                        // Plain 1 rather than an OR is enough here, since +126 was just cleared.
                        c.V0 = 1u;

                        mem.WriteU16(c.S0 + 126, (ushort)c.V0);

                        mem.WriteU32(c.S2 + 60, c.A0);
                    }
                }

                // +128 keeps the first target for the countdown snap.
                c.V0 = mem.ReadU16(c.V1);

                mem.WriteU16(c.S0 + 128, (ushort)c.V0);
                // The values compared are block +0x0A, block +14 minus 4, and each of those plus
                // 256. For example, 300 and 200 give 300, 196, 556 and 452.
                c.V0 = mem.ReadU16(c.S2 + 14);
                c.V1 = c.V1 + 2u;
                c.A0 = c.V0 - 4u;

                c.V0 = mem.ReadU16(c.V1);

                c.A1 = c.A0 & 0xFFFFu;

                if (c.A1 == c.V0)
                {
                    mem.WriteU32(c.S2 + 64, c.V0);
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 0x7C);

                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 0x7E);

                        c.V0 = c.V0 | 2u;

                        mem.WriteU16(c.S0 + 126, (ushort)c.V0);

                        mem.WriteU32(c.S2 + 64, c.A1);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.V1);
                        mem.WriteU32(c.S2 + 64, c.V0);
                    }
                }

                c.V0 = mem.ReadU16(c.V1);

                c.V1 = c.V1 + 2u;
                mem.WriteU16(c.S0 + 130, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.V1);

                c.S1 = c.S1 + 256u;
                c.A1 = c.S1 & 0xFFFFu;

                if (c.A1 == c.V0)
                {
                    mem.WriteU32(c.S2 + 68, c.V0);
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 0x7C);

                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 0x7E);

                        c.V0 = c.V0 | 4u;

                        mem.WriteU16(c.S0 + 126, (ushort)c.V0);

                        mem.WriteU32(c.S2 + 68, c.A1);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.V1);
                        mem.WriteU32(c.S2 + 68, c.V0);
                    }
                }

                c.V0 = mem.ReadU16(c.V1);

                c.V1 = c.V1 + 2u;
                mem.WriteU16(c.S0 + 132, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.V1);

                c.A0 = c.A0 + 256u;
                c.A0 = c.A0 & 0xFFFFu;

                if (c.A0 == c.V0)
                {
                    mem.WriteU32(c.S2 + 72, c.V0);
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 0x7C);

                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 0x7E);

                        c.V0 = c.V0 | 8u;

                        mem.WriteU16(c.S0 + 126, (ushort)c.V0);

                        mem.WriteU32(c.S2 + 72, c.A0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.V1);
                        mem.WriteU32(c.S2 + 72, c.V0);
                    }
                }

                c.V0 = mem.ReadU16(c.V1);

                mem.WriteU16(c.S0 + 134, (ushort)c.V0);
            }
        }

        // Index 4 at +0x30 forces the countdown to 1 on every call, so any set flag snaps all four
        // words to their targets at once.
        c.V1 = mem.ReadU16(c.S0 + 48u);

        c.V0 = 4u;

        if (c.V1 != c.V0)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;

            mem.WriteU16(c.S0 + 138u, (ushort)c.V0);
        }

        c.V0 = mem.ReadU16(c.S0 + 126u);

        // Stepping happens only while some flag in +126 is set, and +138 counts these calls.
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S0 + 138u);

            c.V0 = c.V0 - 1u;

            mem.WriteU16(c.S0 + 138u, (ushort)c.V0);

            c.V0 = c.V0 & 0xFFFFu;

            // When the countdown runs out, all four words get their sign-extended targets and
            // every flag is cleared.
            if (c.V0 == 0)
            {
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 128u);

                mem.WriteU32(c.S2 + 60u, c.V0);

                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 130u);

                mem.WriteU32(c.S2 + 64u, c.V0);

                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 132u);

                mem.WriteU32(c.S2 + 68u, c.V0);

                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 134u);

                mem.WriteU32(c.S2 + 72u, c.V0);

                mem.WriteU16(c.S0 + 126u, (ushort)0);
            }
            else
            {
                // Each word is processed whether or not its own flag is set. Half of target minus
                // current, truncated to 16 bits, picks the move: zero means within 1, so the word
                // snaps and its bit clears; otherwise it moves 2 toward the target. For example,
                // target 100 from 95 goes 97, then 99, then 100.
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 128u);

                c.A0 = mem.ReadU32(c.S2 + 60u);

                c.V0 = c.A1 - c.A0;

                // Adding the sign bit before the (x << 15) >> 16 shift makes the halving round
                // toward zero. A difference of -5 becomes -4 and then -2, so 95 moves to 93 on its
                // way to 90.
                c.V1 = c.V0 >> 31;

                c.V0 = c.V0 + c.V1;

                c.V0 = c.V0 << 15;

                c.V0 = (uint)((int)c.V0 >> 16);

                if (c.V0 != 0)
                {
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = c.A0 - 2u;
                        mem.WriteU32(c.S2 + 60u, c.V0);
                    }
                    else
                    {
                        c.V0 = c.A0 + 2u;
                        mem.WriteU32(c.S2 + 60u, c.V0);
                    }
                }
                else
                {
                    mem.WriteU32(c.S2 + 60u, c.A1);

                    c.V0 = mem.ReadU16(c.S0 + 126u);

                    // 65534 clears bit 0; the later masks 65533, 65531 and 65527 clear bits 1, 2
                    // and 3 for the other three words.
                    c.V0 = c.V0 & 65534u;

                    mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                }

                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 130u);

                c.A0 = mem.ReadU32(c.S2 + 64u);

                c.V0 = c.A1 - c.A0;

                c.V1 = c.V0 >> 31;

                c.V0 = c.V0 + c.V1;

                c.V0 = c.V0 << 15;

                c.V0 = (uint)((int)c.V0 >> 16);

                if (c.V0 != 0)
                {
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = c.A0 - 2u;
                        mem.WriteU32(c.S2 + 64u, c.V0);
                    }
                    else
                    {
                        c.V0 = c.A0 + 2u;
                        mem.WriteU32(c.S2 + 64u, c.V0);
                    }
                }
                else
                {
                    mem.WriteU32(c.S2 + 64u, c.A1);

                    c.V0 = mem.ReadU16(c.S0 + 126u);

                    c.V0 = c.V0 & 65533u;

                    mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                }

                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 132u);

                c.A0 = mem.ReadU32(c.S2 + 68u);

                c.V0 = c.A1 - c.A0;

                c.V1 = c.V0 >> 31;

                c.V0 = c.V0 + c.V1;

                c.V0 = c.V0 << 15;

                c.V0 = (uint)((int)c.V0 >> 16);

                if (c.V0 != 0)
                {
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = c.A0 - 2u;
                        mem.WriteU32(c.S2 + 68u, c.V0);
                    }
                    else
                    {
                        c.V0 = c.A0 + 2u;
                        mem.WriteU32(c.S2 + 68u, c.V0);
                    }
                }
                else
                {
                    mem.WriteU32(c.S2 + 68u, c.A1);

                    c.V0 = mem.ReadU16(c.S0 + 126u);

                    c.V0 = c.V0 & 65531u;

                    mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                }

                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 134u);

                c.A0 = mem.ReadU32(c.S2 + 72u);

                c.V0 = c.A1 - c.A0;

                c.V1 = c.V0 >> 31;

                c.V0 = c.V0 + c.V1;

                c.V0 = c.V0 << 15;

                c.V0 = (uint)((int)c.V0 >> 16);

                if (c.V0 != 0)
                {
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = c.A0 - 2u;
                        mem.WriteU32(c.S2 + 72u, c.V0);
                    }
                    else
                    {
                        c.V0 = c.A0 + 2u;
                        mem.WriteU32(c.S2 + 72u, c.V0);
                    }
                }
                else
                {
                    mem.WriteU32(c.S2 + 72u, c.A1);

                    c.V0 = mem.ReadU16(c.S0 + 126u);

                    c.V0 = c.V0 & 65527u;

                    mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                }
            }
        }

        // Restores RA, S2, S1 and S0 and releases the frame.
        c.RA = mem.ReadU32(c.SP + 28u);

        c.S2 = mem.ReadU32(c.SP + 24u);

        c.S1 = mem.ReadU32(c.SP + 20u);

        c.S0 = mem.ReadU32(c.SP + 0x10);

        c.SP = c.SP + 0x20u;
    }
}
