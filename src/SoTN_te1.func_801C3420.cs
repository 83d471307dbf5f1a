/*
 * Per-entity update routines and helpers that work on fixed-size records in emulated memory
 * through a CpuContext register file. Arguments and results pass in A0–A2 and V0, and saved
 * registers sit on an emulated stack at SP. func_801C3420, func_801C346C, func_801C3488 and
 * func_801C36C0 restore RA and S0–S4 from a 40-byte frame they never push, so each must run inside
 * a caller that built that frame and holds the entity pointer in S1. Entity slots are 188 bytes:
 * TE1_DestroyEntity clears one and TE1_DestroyEntitiesFromIndex walks a range of them.
 * TE1_AnimateEntity and TE1_UnkAnimFunc step a table of (duration, frame) byte pairs, and the
 * remaining helpers move or compare the record reached through a global pointer against the first
 * entity slot.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_te1
{
    /// <summary>
    /// Finishes an entity setup. It stores 2 at halfword S0 and V1 twelve bytes below it. When S2
    /// is nonzero it advances S0 by one 52-byte record and continues in func_801C3314 without
    /// touching the frame. Otherwise it seeds word +8 and its per-call step at +128, clears +12,
    /// and unwinds the 40-byte frame.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C3420(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 2u;
        mem.WriteU16(c.S0, (ushort)c.V0);
        mem.WriteU16(c.S0 - 12, (ushort)c.V1);
        if (c.S2 != 0)
        {
            c.S0 = c.S0 + 52;
            func_801C3314(c, m);
            return;
        }
        // With S4 zero, word +8 becomes 0xFFFE0000|0xC000 = -81920 with step +512. Otherwise it
        // becomes 81920 with step -512. func_801C346C adds +128 to +8 each time it runs, so in the
        // first case +8 reaches 0 after 160 steps (-81920 + 160*512).
        if (c.S4 == 0)
        {
            c.V0 = 65536;
            c.V0 = 4294836224;
            c.V0 = c.V0 | 49152;
            mem.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 512;
        }
        else
        {
            c.V0 = 65536;
            c.V0 = c.V0 | 16384;
            mem.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 4294966784;
        }
        mem.WriteU32(c.S1 + 128, c.V0);
        mem.WriteU32(c.S1 + 12, 0);
        // Restores RA and S0–S4 from SP+16..SP+36 and releases 40 bytes. The stack must already
        // hold that layout when this code runs.
        c.RA = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// Per-call tick for the entity in S1. Halfword +124 is a lifetime countdown, and the entity is
    /// destroyed when it hits 0. While flag +60 is set and bit 0x2000000 of a global word is on,
    /// the entity's step runs and may bump global counters. The 12 attached 52-byte records are
    /// then advanced in every case except destruction.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C346C(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = mem.ReadU16(c.S1 + 124);
        c.V0 = c.V0 - 1;
        // The count is written back as 16 bits before the zero test, so a start value of 0 wraps
        // to 65535 instead of destroying the entity.
        mem.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = c.V0 & 65535;
        if (c.V0 == 0)
        {
            c.A0 = c.S1;
            c.RA = 2149332112;
            TE1_DestroyEntity(c, m);
        }
        else
        {
            c.V0 = mem.ReadU16(c.S1 + 60);
            c.V1 = 33554432;
            if (c.V0 != 0)
            {
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32(c.V0 + 10720);
                c.V0 = c.V0 & c.V1;
                c.A0 = c.S1;
                // If the global bit is clear, flag +60 is dropped and the step below is skipped on
                // every later call.
                if (c.V0 == 0)
                {
                    mem.WriteU16(c.S1 + 60, (ushort)0);
                }
                else
                {
                    c.V0 = mem.ReadU32(c.S1 + 8);
                    c.V1 = mem.ReadU32(c.S1 + 128);
                    // The old halfword +2 is kept in S0 so the change it shows after func_801C3A98
                    // runs can be measured. Only the low 16 bits of the difference are
                    // sign-tested, so the absolute value is taken over 16 bits.
                    c.S0 = mem.ReadU16(c.S1 + 2);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32(c.S1 + 8, c.V0);
                    c.RA = 2149332184;
                    func_801C3A98(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 2);
                    c.V1 = c.S0 - c.V0;
                    c.V0 = c.V1 << 16;
                    c.S0 = c.V1;
                    if ((int)c.V0 < 0)
                    {
                        c.S0 = 0 - c.V1;
                    }
                    c.V0 = mem.ReadU16(c.S1 + 124);
                    // While more than 16 ticks remain, the absolute change accumulates in +126,
                    // which then drives bytes +70 (half of it) and +71 (a quarter plus 8). For
                    // example, +126 = 40 gives 20 and 18. From 16 ticks down, flag +60 is cleared
                    // instead.
                    c.V0 = c.V0 < 17 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 126);
                        c.V0 = c.S0 + c.V0;
                        mem.WriteU16(c.S1 + 126, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 126);
                        c.V1 = mem.ReadU16(c.S1 + 126);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 >> 2;
                        c.V1 = c.V1 + 8;
                        mem.WriteU8(c.S1 + 70, (byte)c.V0);
                        mem.WriteU8(c.S1 + 71, (byte)c.V1);
                    }
                    else
                    {
                        mem.WriteU16(c.S1 + 60, (ushort)0);
                    }
                    // When byte +72 is set, the code counts a global event and clears flag +60.
                    // The first time this happens, while the global halfword at +10794 is zero, it
                    // marks that halfword, sets +10796 to 8, and calls a routine loaded from a
                    // global pointer with A0=60 and A1=4. A nonzero result doubles +10796 to 16.
                    c.V0 = mem.ReadU8(c.S1 + 72);
                    if (c.V0 != 0)
                    {
                        c.V1 = 2147942400;
                        c.V1 = c.V1 + 10794;
                        c.V0 = mem.ReadU16(c.V1);
                        c.A0 = 60;
                        if (c.V0 == 0)
                        {
                            c.V0 = 1;
                            mem.WriteU16(c.V1, (ushort)c.V0);
                            c.V1 = 2147745792;
                            c.V1 = mem.ReadU32(c.V1 - 14496);
                            c.V0 = 8;
                            c.At = 2147942400;
                            mem.WriteU16(c.At + 10796, (ushort)c.V0);
                            c.A1 = 4;
                            c.RA = 2149332360;
                            Dispatcher.Call(c, m, c.V1);
                            if (c.V0 != 0)
                            {
                                c.V0 = 2147942400;
                                c.V0 = mem.ReadU16(c.V0 + 10796);
                                c.V0 = c.V0 << 1;
                                c.At = 2147942400;
                                mem.WriteU16(c.At + 10796, (ushort)c.V0);
                            }
                        }
                        c.V1 = 2147942400;
                        c.V1 = c.V1 + 10724;
                        c.V0 = mem.ReadU32(c.V1);
                        c.V0 = c.V0 + 1;
                        mem.WriteU32(c.V1, c.V0);
                        mem.WriteU16(c.S1 + 60, (ushort)0);
                    }
                }
            }
            // Record base = table + 52*index, where the index is word +100 of the entity. The
            // shifts build 52 as ((v*3)<<2 + v)<<2 = 13v*4. A2 points 24 bytes into each record,
            // so all offsets below are relative to that point.
            c.A0 = 2148007936;
            c.A0 = c.A0 + 27324;
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.S2 = 12;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A2 = c.V0 + c.A0;
            // Each of the 12 passes updates one record. Halfwords -24 and -22 are copied to -14
            // and -10 and written back unchanged. Words -8 and -4 gain +8 and +12, and words -16
            // and -12 then gain the new -8 and -4, so the second pair changes at a rate that
            // itself grows.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A2 - 24);
                c.V1 = mem.ReadU16(c.A2 - 22);
                c.A0 = mem.ReadU32(c.A2 + 8);
                c.A1 = mem.ReadU32(c.A2 + 12);
                mem.WriteU16(c.A2 - 14, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.A2 - 8);
                mem.WriteU16(c.A2 - 10, (ushort)c.V1);
                c.V1 = mem.ReadU32(c.A2 - 4);
                c.V0 = c.V0 + c.A0;
                mem.WriteU32(c.A2 - 8, c.V0);
                c.V0 = mem.ReadU32(c.A2 - 16);
                c.A0 = mem.ReadU32(c.A2 - 8);
                c.V1 = c.V1 + c.A1;
                mem.WriteU32(c.A2 - 4, c.V1);
                c.V1 = mem.ReadU32(c.A2 - 12);
                c.A1 = mem.ReadU32(c.A2 - 4);
                c.V0 = c.V0 + c.A0;
                mem.WriteU32(c.A2 - 16, c.V0);
                c.A0 = mem.ReadU16(c.A2 - 14);
                c.V0 = mem.ReadU16(c.A2);
                c.V1 = c.V1 + c.A1;
                mem.WriteU32(c.A2 - 12, c.V1);
                c.V1 = mem.ReadU16(c.A2 - 10);
                // Halfword +0 is a countdown, and the shift tests only its low 16 bits for zero.
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.A2, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                mem.WriteU16(c.A2 - 24, (ushort)c.A0);
                mem.WriteU16(c.A2 - 22, (ushort)c.V1);
                if (c.V0 == 0)
                {
                    // On expiry with byte -20 nonzero, both -20 and -19 drop by one. Halfwords -24
                    // and -22 grow by one whenever the new -20 is even, and the countdown reloads
                    // from +2. For example, -20 = 3 grows on the steps to 2 and to 0 but not to 1.
                    // With -20 at zero, the countdown is not reloaded and wraps through 65535.
                    c.V0 = mem.ReadU8(c.A2 - 20);
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU8(c.A2 - 19);
                        c.V1 = mem.ReadU8(c.A2 - 20);
                        c.V0 = c.V0 - 1;
                        c.V1 = c.V1 + 255;
                        mem.WriteU8(c.A2 - 20, (byte)c.V1);
                        c.V1 = c.V1 & 1;
                        mem.WriteU8(c.A2 - 19, (byte)c.V0);
                        if (c.V1 == 0)
                        {
                            c.V0 = mem.ReadU16(c.A2 - 24);
                            c.V1 = mem.ReadU16(c.A2 - 22);
                            c.V0 = c.V0 + 1;
                            c.V1 = c.V1 + 1;
                            mem.WriteU16(c.A2 - 24, (ushort)c.V0);
                            mem.WriteU16(c.A2 - 22, (ushort)c.V1);
                        }
                        c.V0 = mem.ReadU16(c.A2 + 2);
                        mem.WriteU16(c.A2, (ushort)c.V0);
                    }
                }
                c.S2 = c.S2 - 1;
                if (c.S2 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 52;
            }
            c.A2 = c.A2 + 52;
        }
        c.RA = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// Destroys the entity in S1 and unwinds the same 40-byte frame.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C3488(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A0 = c.S1;
        c.RA = 2149332112;
        TE1_DestroyEntity(c, m);
        c.RA = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// Only unwinds the 40-byte frame, restoring RA and S0–S4 without any other effect.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C36C0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.RA = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// Clears the 188-byte entity slot at A0 as 47 zero words. The entity's own 24-byte frame
    /// preserves S0 and RA across the optional callback.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE1_DestroyEntity(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        // If bit 0x800000 of word +52 is set, a routine loaded from a global pointer is called
        // with word +100 as its argument. This must happen before the clear, which would zero both
        // fields.
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.V1 = 8388608;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0)
        {
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14672);
            c.A0 = mem.ReadU32(c.S0 + 100);
            c.RA = 2149332764;
            Dispatcher.Call(c, m, c.V0);
        }
        c.A0 = c.S0;
        c.A1 = 47;
        c.V1 = 0;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            mem.WriteU32(c.A0, 0);
            c.V1 = c.V1 + 1;
            c.V0 = (int)c.V1 < (int)c.A1 ? 1u : 0u;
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
    }

    /// <summary>
    /// Destroys every 188-byte slot from the sign-extended 16-bit index in A0 up to, but not
    /// including, a fixed end address. The start is base + 188*index, built as ((3i&lt;&lt;4) -
    /// i)&lt;&lt;2 = 47i*4, so index 3 starts 564 bytes in. If the start is not below the end,
    /// nothing is destroyed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE1_DestroyEntitiesFromIndex(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2147942400;
        c.V1 = c.V1 + 11912;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.V0 + c.V1;
        c.V1 = 2148007936;
        c.V1 = c.V1 - 5684;
        c.V0 = c.S0 < c.V1 ? 1u : 0u;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 20, c.S1);
        if (c.V0 != 0)
        {
            c.S1 = c.V1;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149332900;
                TE1_DestroyEntity(c, m);
                c.S0 = c.S0 + 188;
                c.V0 = c.S0 < c.S1 ? 1u : 0u;
            } while (c.V0 != 0);
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Sets one bit in a global bitfield array for the 1-based id in halfword +50, and an id of 0
    /// leaves memory untouched. The bit number is id-1, with word (id-1)&gt;&gt;5 and bit
    /// (id-1)&amp;31. For example, id 40 sets bit 7 of the second word, at byte offset 4.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE1_PreventEntityFromRespawning(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A0 = mem.ReadU16(c.A0 + 50);
        if (c.A0 == 0)
        {
            c.A0 = c.A0 - 1;
            return;
        }
        c.A0 = c.A0 - 1;
        c.V1 = c.A0 >> 5;
        c.V1 = c.V1 & 65535;
        c.V0 = 2148073472;
        c.V0 = c.V0 + 28376;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.A0 = c.A0 & 31;
        c.V0 = 1;
        c.A1 = mem.ReadU32(c.V1);
        c.V0 = c.V0 << (int)((uint)c.A0 & 31);
        c.V0 = c.V0 | c.A1;
        mem.WriteU32(c.V1, c.V0);
    }

    /// <summary>
    /// Steps entity A1 through the table at A0, made of (duration, frame) byte pairs. Halfword +80
    /// is the next pair index, +82 the remaining ticks and +86 the frame shown. The result in V0 is
    /// 129 when a new pair was just loaded, 1 while a pair is still counting down, and 0 on wrap or
    /// on a 255 hold.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE1_AnimateEntity(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A3 = 0;
        c.V0 = mem.ReadU16(c.A1 + 80);
        c.V1 = (uint)(short)mem.ReadU16(c.A1 + 82);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 & 65535;
        c.A2 = c.A0 + c.V0;
        if (c.V1 == 0)
        {
            // A duration of 0 restarts at the first pair: the timer takes its duration
            // undecremented, the index becomes 1 and V0 is 0. For example, with {4,10, 2,11,
            // 0,...} the call after pair 1 runs out shows frame 10 again with timer 4.
            c.V1 = mem.ReadU8(c.A2);
            c.V0 = 255;
            if (c.V1 == 0)
            {
                c.A2 = c.A0;
                mem.WriteU16(c.A1 + 80, (ushort)0);
                mem.WriteU16(c.A1 + 82, (ushort)0);
                c.V1 = mem.ReadU8(c.A2);
                c.V0 = 0;
                mem.WriteU16(c.A1 + 82, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.A1 + 80);
                c.A0 = mem.ReadU8(c.A2 + 1);
                c.V1 = c.V1 + 1;
                mem.WriteU16(c.A1 + 80, (ushort)c.V1);
                mem.WriteU16(c.A1 + 86, (ushort)c.A0);
                return;
            }
            c.A3 = 128;
            // A duration of 255 holds the current frame: index and timer stay as they are, so
            // every later call also returns 0.
            if (c.V1 == c.V0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = mem.ReadU8(c.A2);
            c.A2 = c.A2 + 1;
            mem.WriteU16(c.A1 + 82, (ushort)c.V0);
            c.V1 = mem.ReadU8(c.A2);
            c.V0 = mem.ReadU16(c.A1 + 80);
            c.A2 = c.A2 + 1;
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A1 + 80, (ushort)c.V0);
            mem.WriteU16(c.A1 + 86, (ushort)c.V1);
        }
        // Decrements the timer and re-reads the frame byte just behind A2, which is the frame of
        // the pair currently playing. After a load this gives 4 then 3 for a duration of 4, and
        // the pair is replaced once the timer reads 0.
        c.V1 = mem.ReadU16(c.A1 + 82);
        c.V0 = c.A3 | 1;
        c.V1 = c.V1 - 1;
        mem.WriteU16(c.A1 + 82, (ushort)c.V1);
        c.V1 = mem.ReadU8(c.A2 - 1);
        c.V0 = c.V0 & 255;
        mem.WriteU16(c.A1 + 86, (ushort)c.V1);
    }

    /// <summary>
    /// Works like TE1_AnimateEntity with the same table layout and V0 results, but every loaded
    /// duration is lengthened by byte +187. That byte is redrawn on each wrap to the first pair as
    /// ((A2 &amp; 255) * Random_te1 result) &gt;&gt; 8. For example, A2 = 32 and a random value of
    /// 128 give 4096 &gt;&gt; 8 = 16 extra ticks. A2 is kept in S2 because the random call may
    /// change the argument registers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE1_UnkAnimFunc(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A1;
        mem.WriteU32(c.SP + 28, c.RA);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 20, c.S1);
        c.V0 = mem.ReadU16(c.S0 + 80);
        c.A1 = 0;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 & 65535;
        c.S1 = c.A0 + c.V0;
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82);
        c.S2 = c.A2;
        bool stepFrame = true;
        if (c.V0 == 0)
        {
            c.V1 = mem.ReadU8(c.S1);
            c.V0 = 255;
            if (c.V1 == 0)
            {
                c.S1 = c.A0;
                mem.WriteU16(c.S0 + 80, (ushort)0);
                mem.WriteU16(c.S0 + 82, (ushort)0);
                c.RA = 2149333356;
                Random_te1(c, m);
                c.V1 = c.S2 & 255;
                // The product is signed and 64-bit as stored in HI:LO, but only the low word is
                // shifted. Storing as a byte keeps just its low 8 bits.
                long multTemp = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)multTemp; c.HI = (uint)(multTemp >> 32);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                mem.WriteU8(c.S0 + 187, (byte)c.V0);
                c.V1 = mem.ReadU8(c.S1);
                c.A0 = mem.ReadU8(c.S0 + 187);
                c.V0 = 0;
                c.V1 = c.V1 + c.A0;
                mem.WriteU16(c.S0 + 82, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.S0 + 80);
                c.A0 = mem.ReadU8(c.S1 + 1);
                c.V1 = c.V1 + 1;
                mem.WriteU16(c.S0 + 80, (ushort)c.V1);
                mem.WriteU16(c.S0 + 86, (ushort)c.A0);
                stepFrame = false;
            }
            else
            {
                c.A1 = 128;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0;
                    stepFrame = false;
                }
                else
                {
                    c.V0 = mem.ReadU8(c.S1);
                    c.S1 = c.S1 + 1;
                    c.V1 = mem.ReadU8(c.S0 + 187);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S0 + 82, (ushort)c.V0);
                    c.V1 = mem.ReadU8(c.S1);
                    c.V0 = mem.ReadU16(c.S0 + 80);
                    c.S1 = c.S1 + 1;
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 80, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 86, (ushort)c.V1);
                }
            }
        }
        if (stepFrame)
        {
            c.V1 = mem.ReadU16(c.S0 + 82);
            c.V0 = c.A1 | 1;
            c.V1 = c.V1 - 1;
            mem.WriteU16(c.S0 + 82, (ushort)c.V1);
            c.V1 = mem.ReadU8(c.S1 - 1);
            c.V0 = c.V0 & 255;
            mem.WriteU16(c.S0 + 86, (ushort)c.V1);
        }
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Returns in V0 the 16-bit absolute difference between halfword +2 of the record behind the
    /// global pointer and halfword +2 of the first entity slot (table base 11912, plus 2). The
    /// difference is sign-extended. For example, 100 and 130 give 30.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE1_GetDistanceToPlayerX(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15764);
        c.V1 = mem.ReadU16(c.V0 + 2);
        c.V0 = 2147942400;
        c.V0 = mem.ReadU16(c.V0 + 11914);
        c.V1 = c.V1 - c.V0;
        c.V0 = c.V1 << 16;
        c.A0 = c.V1;
        if ((int)c.V0 < 0)
        {
            c.A0 = 0 - c.V1;
        }
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
    }

    /// <summary>
    /// Same comparison on halfword +6, with both values sign-extended first and the absolute value
    /// taken over 32 bits.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C3A20(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15764);
        c.V1 = (uint)(short)mem.ReadU16(c.V0 + 6);
        c.V0 = 2147942400;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 11918);
        c.V0 = c.V1 - c.V0;
        if ((int)c.V0 < 0)
        {
            c.V0 = 0 - c.V0;
        }
    }

    /// <summary>
    /// Packs two comparisons into V0. Bit 0 is set when the first slot's +2 is less than the
    /// record's +2, and bit 1 when the slot's +6 is less than the record's +6. The result therefore
    /// runs from 0 to 3.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE1_GetSideToPlayer(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32(c.A0 - 15764);
        c.V0 = 2147942400;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 11914);
        c.V1 = (uint)(short)mem.ReadU16(c.A0 + 2);
        c.A1 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        c.V1 = (uint)(short)mem.ReadU16(c.A0 + 6);
        c.V0 = 2147942400;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 11918);
        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        c.A0 = c.A1;
        if (c.V0 != 0)
        {
            c.A0 = c.A1 | 2;
        }
        c.V0 = c.A0;
    }

    /// <summary>
    /// Adds word +8 to word +0 and word +12 to word +4 of the record behind the global pointer. In
    /// little-endian memory, halfwords +2 and +6, read by the helpers above, are the upper 16 bits
    /// of these sums.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C3A98(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15764);
        c.V1 = mem.ReadU32(c.V0);
        c.A1 = mem.ReadU32(c.V0 + 8);
        c.A0 = mem.ReadU32(c.V0 + 4);
        c.A2 = mem.ReadU32(c.V0 + 12);
        c.V1 = c.V1 + c.A1;
        c.A0 = c.A0 + c.A2;
        mem.WriteU32(c.V0, c.V1);
        mem.WriteU32(c.V0 + 4, c.A0);
    }

    /// <summary>
    /// Adds 16384 to word +12 of the record behind the global pointer only while it is at most
    /// 393215 (327680|65535), compared signed. A value of 380000 still becomes 396384, so the
    /// stored value can end up to 16384 past that limit. V0 holds the sum in both paths.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE1_FallEntity(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32(c.A0 - 15764);
        c.V0 = 327680;
        c.V1 = mem.ReadU32(c.A0 + 12);
        c.V0 = c.V0 | 65535;
        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = c.V1 + 16384;
            return;
        }
        c.V0 = c.V1 + 16384;
        mem.WriteU32(c.A0 + 12, c.V0);
    }

    /// <summary>
    /// Moves the record through func_801C3A98, then calls the routine at a fixed address.
    /// Afterwards it tests bit 0 of S0 as it then stands, zeroing word +12 of the record when that
    /// bit is set, and returns the low byte of S0 in V0 before restoring the caller's S0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C3AF4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 20, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        c.RA = 2149333764;
        func_801C3A98(c, m);
        c.RA = 2149333772;
        Dispatcher.Call(c, m, 2149333704);
        c.V0 = c.S0 & 1;
        c.V1 = 2147942400;
        c.V1 = mem.ReadU32(c.V1 - 15764);
        if (c.V0 == 0)
        {
            c.V0 = c.S0 & 255;
        }
        else
        {
            c.V0 = c.S0 & 255;
            mem.WriteU32(c.V1 + 12, 0);
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
