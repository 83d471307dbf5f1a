/*
 * Two routines run on an emulated register context and memory image. The first is a per-call
 * handler for a fireball entity: it sets up the entity record (flags, a heading angle, a speed),
 * damps its velocity words, calls two helpers, and destroys the entity when animation reports
 * zero. The second splits a textured four-corner primitive into four quarters. It builds a 3×3
 * grid of vertices and texture coordinates in a caller-supplied scratch buffer and projects each
 * quarter with RotTransPers4. Each quarter is then either passed, with the level count lowered by
 * one, to a dispatcher call whose arguments mirror its own, or copied into a linked chain of
 * output nodes. Both follow the MIPS convention: arguments in A0–A3 and on the stack, results in
 * V0, and saved registers restored before return.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rcen
{
    /// <summary>
    /// Entity update. S1 holds the entity address from A0 for the whole call. S0, S1 and RA are
    /// spilled into a 32-byte frame and reloaded at the end, so every path falls through to that
    /// epilogue.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_EntityBigRedFireball(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 32;
        memory.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 24, c.RA);
        memory.WriteU32(c.SP + 16, c.S0);
        // A zero halfword at offset 44 selects the setup block. Nothing in this method writes
        // offset 44, so the block runs again on later calls until some other routine changes that
        // halfword.
        c.V0 = memory.ReadU16(c.S1 + 44);
        if (c.V0 == 0)
        {
            // Setup starts with a dispatcher call that takes one fixed address in A0. Byte 24 is
            // read after that call, so the OR below acts on whatever the call left there.
            c.A0 = 2149056512; c.A0 = c.A0 + 1296;
            c.RA = 2149222604;
            Dispatcher.Call(c, m, 2149205396);
            c.V1 = memory.ReadU8(c.S1 + 24);
            c.V0 = 2;
            memory.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V0 = 33206;
            memory.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.V0 = 112;
            memory.WriteU8(c.S1 + 108, (byte)c.V0);
            c.V0 = 192;
            memory.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = memory.ReadU8(c.S1 + 25);
            // ORing 48 into byte 24 and 12 into byte 25 sets those bits and keeps the others as
            // they were.
            c.V1 = c.V1 | 48;
            memory.WriteU8(c.S1 + 24, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S1 + 132);
            c.V0 = c.V0 | 12;
            memory.WriteU8(c.S1 + 25, (byte)c.V0);
            c.V0 = 1;
            // Byte 132 picks how the angle halfword at 128 is adjusted: 1 goes to the reduction
            // check, 2 to the additive step at __BB_8, and any other value straight to __BB_9.
            // Every path loads the upper half of A0, because __BB_9 ORs in the lower half.
            if (c.V1 == c.V0) { c.V0 = 2; }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0) { c.A0 = 715784192; goto __BB_8; }
                else
                {
                    c.A0 = 715784192;
                    goto __BB_9;
                }
            }
            // In mode 1 a count at byte 133 below 4 is left unchanged. Otherwise the count drops
            // by 3, since adding 253 wraps within a byte (5 becomes 2), and the angle drops by
            // 2048.
            c.V0 = memory.ReadU8(c.S1 + 133);
            c.V0 = (uint)((c.V0 < 4) ? 1 : 0);
            if (c.V0 != 0) { c.A0 = 715784192; goto __BB_9; }
            else
            {
                c.A0 = 715784192;
                c.V0 = memory.ReadU8(c.S1 + 133);
                c.V1 = memory.ReadU16(c.S1 + 128);
                c.V0 = c.V0 + 253;
                c.V1 = c.V1 - 2048;
                memory.WriteU8(c.S1 + 133, (byte)c.V0);
                memory.WriteU16(c.S1 + 128, (ushort)c.V1);
                goto __BB_9;
            }
            // Mode 2 adds 192 times byte 133 to the angle, built as ((n<<1)+n)<<6. For n = 2 it
            // adds 384.
            __BB_8:
            c.V0 = memory.ReadU8(c.S1 + 133);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = memory.ReadU16(c.S1 + 128);
            c.V1 = c.V1 << 6;
            c.V0 = c.V0 + c.V1;
            memory.WriteU16(c.S1 + 128, (ushort)c.V0);
            // The speed in S0 is 320·n divided by 24, truncated toward zero. It is the high word
            // of the signed product with the constant in A0, shifted right by 2, minus the sign
            // bit of 320·n. For n = 3, 960 gives HI = 160 and S0 = 40.
            __BB_9:
            c.V0 = memory.ReadU8(c.S1 + 133);
            c.A0 = c.A0 | 43691;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 6;
            long __mult0 = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)__mult0;
            c.HI = (uint)(__mult0 >> 32);
            // The angle is wrapped to 0–4095, stored back, copied to offset 30, then sign-extended
            // into A0 as the rsin argument.
            c.V0 = memory.ReadU16(c.S1 + 128);
            c.V0 = c.V0 & 4095;
            memory.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.A0 = (uint)(short)memory.ReadU16(c.S1 + 128);
            c.V1 = (uint)((int)c.V1 >> 31);
            memory.WriteU16(c.S1 + 30, (ushort)c.V0);
            c.S0 = c.HI;
            c.S0 = (uint)((int)c.S0 >> 2);
            c.S0 = c.S0 - c.V1;
            c.RA = 2149222840;
            // rsin and rcos return in V0. Each product with the speed keeps only the low word: the
            // sine product goes to the word at +8, and the cosine product is negated and goes to
            // +12.
            SoTN_main.rsin(c, memory);
            long __mult1 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)__mult1;
            c.HI = (uint)(__mult1 >> 32);
            c.A0 = (uint)(short)memory.ReadU16(c.S1 + 128);
            c.V0 = c.LO;
            memory.WriteU32(c.S1 + 8, c.V0);
            c.RA = 2149222860;
            SoTN_main.rcos(c, memory);
            long __mult2 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)__mult2;
            c.HI = (uint)(__mult2 >> 32);
            c.V0 = c.LO;
            c.V0 = 0 - c.V0;
            memory.WriteU32(c.S1 + 12, c.V0);
        }
        // When the halfword at 80 is 13 or more, the words at +8 and +12 are cut to three quarters
        // on each call. Each is divided by 4 toward zero (adding 3 first when negative) and then
        // tripled. For -10: (-10+3)>>2 = -2, giving -6; for 10 it gives 6.
        c.V0 = memory.ReadU16(c.S1 + 80);
        c.V0 = (uint)((c.V0 < 13) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V1 = memory.ReadU32(c.S1 + 8);
            if ((int)c.V1 < 0) { c.V1 = c.V1 + 3; }
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = c.V1 << 1;
            c.A0 = memory.ReadU32(c.S1 + 12);
            c.V0 = c.V0 + c.V1;
            // Both branches store the scaled +8 value. Only the negative branch also biases A0 by
            // 3 before its shift.
            if ((int)c.A0 >= 0) { memory.WriteU32(c.S1 + 8, c.V0); }
            else
            {
                memory.WriteU32(c.S1 + 8, c.V0);
                c.A0 = c.A0 + 3;
            }
            c.V1 = (uint)((int)c.A0 >> 2);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            memory.WriteU32(c.S1 + 12, c.V0);
        }
        // func_801A3C38 runs on every call, whether or not setup ran, before animation.
        c.RA = 2149222968;
        func_801A3C38(c, memory);
        c.A0 = 2149056512; c.A0 = c.A0 + 4840;
        c.A1 = c.S1;
        c.RA = 2149222984;
        // RCEN_AnimateEntity gets a fixed table address in A0 and the entity in A1. A zero result
        // in V0 sends the entity to DestroyEntity_rcen.
        RCEN_AnimateEntity(c, memory);
        if (c.V0 == 0)
        {
            c.A0 = c.S1;
            c.RA = 2149223000;
            DestroyEntity_rcen(c, m);
        }
        // The spilled registers are reloaded on every path so the caller sees S0, S1 and RA
        // unchanged.
        c.RA = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Subdivision step. A0–A3 point at four 8-byte vertices with shorts at +0, +2 and +4, and the
    /// stack slots above the frame carry the source prim, a level count, an output node pointer and
    /// a scratch buffer. The method returns in V0 the output node pointer after all four quarters,
    /// or 0 when that pointer starts as zero or becomes zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_UnkRecursivePrimFunc1(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 128;
        c.T0 = c.A0;
        // With the 128-byte frame in place, SP+144, +148, +152 and +156 are the caller's fifth to
        // eighth arguments: the source prim goes in T5, the level count is read later from +148,
        // the output node goes in T3 and the scratch buffer in T4.
        c.T3 = memory.ReadU32(c.SP + 152);
        c.T4 = memory.ReadU32(c.SP + 156);
        c.T5 = memory.ReadU32(c.SP + 144);
        c.T1 = c.A1;
        memory.WriteU32(c.SP + 124, c.RA);
        memory.WriteU32(c.SP + 120, c.FP);
        memory.WriteU32(c.SP + 116, c.S7);
        memory.WriteU32(c.SP + 112, c.S6);
        memory.WriteU32(c.SP + 108, c.S5);
        memory.WriteU32(c.SP + 104, c.S4);
        memory.WriteU32(c.SP + 100, c.S3);
        memory.WriteU32(c.SP + 96, c.S2);
        memory.WriteU32(c.SP + 92, c.S1);
        // A zero output node ends the call at once with V0 = 0. S0 is still spilled on this path
        // because the shared epilogue reloads it.
        if (c.T3 == 0)
        {
            memory.WriteU32(c.SP + 88, c.S0);
            goto __BB_11;
        }
        memory.WriteU32(c.SP + 88, c.S0);
        // Scratch layout from T2: a 52-byte copy of the prim at +0, nine 8-byte vertices at +52
        // (S5), nine 2-byte texture pairs at +124 (S6), and the next level's scratch at +144, held
        // in T4.
        c.T2 = c.T4;
        c.T4 = c.T4 + 52;
        c.S5 = c.T4;
        c.T4 = c.T4 + 72;
        // The four corners are copied as unaligned 8-byte pairs into grid slots 0, 2, 6 and 8
        // (offsets 0, 16, 48, 64), a row-major 3×3 grid.
        c.V0 = memory.ReadWordLeft(c.V0, c.T0 + 3);
        c.V0 = memory.ReadWordRight(c.V0, c.T0);
        c.V1 = memory.ReadWordLeft(c.V1, c.T0 + 7);
        c.V1 = memory.ReadWordRight(c.V1, c.T0 + 4);
        memory.WriteWordLeft(c.S5 + 3, c.V0);
        memory.WriteWordRight(c.S5, c.V0);
        memory.WriteWordLeft(c.S5 + 7, c.V1);
        memory.WriteWordRight(c.S5 + 4, c.V1);
        c.V0 = memory.ReadWordLeft(c.V0, c.T1 + 3);
        c.V0 = memory.ReadWordRight(c.V0, c.T1);
        c.V1 = memory.ReadWordLeft(c.V1, c.T1 + 7);
        c.V1 = memory.ReadWordRight(c.V1, c.T1 + 4);
        memory.WriteWordLeft(c.S5 + 19, c.V0);
        memory.WriteWordRight(c.S5 + 16, c.V0);
        memory.WriteWordLeft(c.S5 + 23, c.V1);
        memory.WriteWordRight(c.S5 + 20, c.V1);
        c.V0 = memory.ReadWordLeft(c.V0, c.A2 + 3);
        c.V0 = memory.ReadWordRight(c.V0, c.A2);
        c.V1 = memory.ReadWordLeft(c.V1, c.A2 + 7);
        c.V1 = memory.ReadWordRight(c.V1, c.A2 + 4);
        memory.WriteWordLeft(c.S5 + 51, c.V0);
        memory.WriteWordRight(c.S5 + 48, c.V0);
        memory.WriteWordLeft(c.S5 + 55, c.V1);
        memory.WriteWordRight(c.S5 + 52, c.V1);
        c.V0 = memory.ReadWordLeft(c.V0, c.A3 + 3);
        c.V0 = memory.ReadWordRight(c.V0, c.A3);
        c.V1 = memory.ReadWordLeft(c.V1, c.A3 + 7);
        c.V1 = memory.ReadWordRight(c.V1, c.A3 + 4);
        memory.WriteWordLeft(c.S5 + 67, c.V0);
        memory.WriteWordRight(c.S5 + 64, c.V0);
        memory.WriteWordLeft(c.S5 + 71, c.V1);
        memory.WriteWordRight(c.S5 + 68, c.V1);
        c.S6 = c.T4;
        c.T4 = c.T4 + 20;
        c.A3 = c.T2;
        c.A2 = c.T5;
        c.T0 = c.A2 + 48;
        // Each missing slot is the rounded average (a+b+1)>>1 of two neighbours, per coordinate:
        // slot 1 from 0 and 2, slot 7 from 6 and 8, slot 3 from 0 and 6, and slot 5 from 2 and 8.
        // Slot 4, from 3 and 5, must come last. For 3 and 6 the average is 5; for -3 and -6 it is
        // -4.
        c.V0 = (uint)(short)memory.ReadU16(c.S5);
        c.V1 = (uint)(short)memory.ReadU16(c.S5 + 16);
        c.A0 = (uint)(short)memory.ReadU16(c.S5 + 18);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = (uint)(short)memory.ReadU16(c.S5 + 2);
        c.V0 = (uint)((int)c.V0 >> 1);
        memory.WriteU16(c.S5 + 8, (ushort)c.V0);
        c.V0 = (uint)(short)memory.ReadU16(c.S5 + 4);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)memory.ReadU16(c.S5 + 20);
        c.V1 = (uint)((int)c.V1 >> 1);
        memory.WriteU16(c.S5 + 10, (ushort)c.V1);
        c.V1 = (uint)(short)memory.ReadU16(c.S5 + 48);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)memory.ReadU16(c.S5 + 64);
        c.V0 = (uint)((int)c.V0 >> 1);
        memory.WriteU16(c.S5 + 12, (ushort)c.V0);
        c.V0 = (uint)(short)memory.ReadU16(c.S5 + 50);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)memory.ReadU16(c.S5 + 66);
        c.V1 = (uint)((int)c.V1 >> 1);
        memory.WriteU16(c.S5 + 56, (ushort)c.V1);
        c.V1 = (uint)(short)memory.ReadU16(c.S5 + 52);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)memory.ReadU16(c.S5 + 68);
        c.V0 = (uint)((int)c.V0 >> 1);
        memory.WriteU16(c.S5 + 58, (ushort)c.V0);
        c.V0 = (uint)(short)memory.ReadU16(c.S5);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)memory.ReadU16(c.S5 + 48);
        c.V1 = (uint)((int)c.V1 >> 1);
        memory.WriteU16(c.S5 + 60, (ushort)c.V1);
        c.V1 = (uint)(short)memory.ReadU16(c.S5 + 2);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)memory.ReadU16(c.S5 + 50);
        c.V0 = (uint)((int)c.V0 >> 1);
        memory.WriteU16(c.S5 + 24, (ushort)c.V0);
        c.V0 = (uint)(short)memory.ReadU16(c.S5 + 4);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)memory.ReadU16(c.S5 + 52);
        c.V1 = (uint)((int)c.V1 >> 1);
        memory.WriteU16(c.S5 + 26, (ushort)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        memory.WriteU16(c.S5 + 28, (ushort)c.V0);
        c.V0 = (uint)(short)memory.ReadU16(c.S5 + 16);
        c.V1 = (uint)(short)memory.ReadU16(c.S5 + 64);
        c.A0 = (uint)(short)memory.ReadU16(c.S5 + 66);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = (uint)(short)memory.ReadU16(c.S5 + 18);
        c.V0 = (uint)((int)c.V0 >> 1);
        memory.WriteU16(c.S5 + 40, (ushort)c.V0);
        c.V0 = (uint)(short)memory.ReadU16(c.S5 + 20);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)memory.ReadU16(c.S5 + 68);
        c.V1 = (uint)((int)c.V1 >> 1);
        memory.WriteU16(c.S5 + 42, (ushort)c.V1);
        c.V1 = (uint)(short)memory.ReadU16(c.S5 + 24);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)memory.ReadU16(c.S5 + 40);
        c.V0 = (uint)((int)c.V0 >> 1);
        memory.WriteU16(c.S5 + 44, (ushort)c.V0);
        c.V0 = (uint)(short)memory.ReadU16(c.S5 + 42);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)memory.ReadU16(c.S5 + 26);
        c.V1 = (uint)((int)c.V1 >> 1);
        memory.WriteU16(c.S5 + 32, (ushort)c.V1);
        c.V1 = (uint)(short)memory.ReadU16(c.S5 + 44);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 1;
        c.V0 = (uint)(short)memory.ReadU16(c.S5 + 28);
        c.A0 = (uint)((int)c.A0 >> 1);
        memory.WriteU16(c.S5 + 34, (ushort)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        memory.WriteU16(c.S5 + 36, (ushort)c.V0);
        // Texture pairs come from bytes 12/13, 24/25, 36/37 and 48/49 of the source prim and go
        // into texture slots 0, 2, 6 and 8, mirroring the vertex grid.
        c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 12);
        c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 13);
        memory.WriteU8(c.S6, (byte)c.V0);
        memory.WriteU8(c.S6 + 1, (byte)c.V1);
        c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 24);
        c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 25);
        memory.WriteU8(c.S6 + 4, (byte)c.V0);
        memory.WriteU8(c.S6 + 5, (byte)c.V1);
        c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 36);
        c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 37);
        memory.WriteU8(c.S6 + 12, (byte)c.V0);
        memory.WriteU8(c.S6 + 13, (byte)c.V1);
        c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 48);
        c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 49);
        memory.WriteU8(c.S6 + 16, (byte)c.V0);
        memory.WriteU8(c.S6 + 17, (byte)c.V1);
        // Texture midpoints follow the same order and rounding. The bytes are read back unsigned,
        // so 200 and 255 average to 228 before the byte store.
        c.V0 = memory.ReadU8(c.S6);
        c.V1 = memory.ReadU8(c.S6 + 4);
        c.A0 = memory.ReadU8(c.S6 + 5);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = memory.ReadU8(c.S6 + 1);
        c.V0 = (uint)((int)c.V0 >> 1);
        memory.WriteU8(c.S6 + 2, (byte)c.V0);
        c.V0 = memory.ReadU8(c.S6 + 12);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = memory.ReadU8(c.S6 + 16);
        c.V1 = (uint)((int)c.V1 >> 1);
        memory.WriteU8(c.S6 + 3, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        memory.WriteU8(c.S6 + 14, (byte)c.V0);
        c.V0 = memory.ReadU8(c.S6 + 13);
        c.V1 = memory.ReadU8(c.S6 + 17);
        c.A0 = memory.ReadU8(c.S6 + 12);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = memory.ReadU8(c.S6);
        c.V0 = (uint)((int)c.V0 >> 1);
        memory.WriteU8(c.S6 + 15, (byte)c.V0);
        c.V0 = memory.ReadU8(c.S6 + 1);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = memory.ReadU8(c.S6 + 13);
        c.V1 = (uint)((int)c.V1 >> 1);
        memory.WriteU8(c.S6 + 6, (byte)c.V1);
        c.V1 = memory.ReadU8(c.S6 + 4);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = memory.ReadU8(c.S6 + 16);
        c.V0 = (uint)((int)c.V0 >> 1);
        memory.WriteU8(c.S6 + 7, (byte)c.V0);
        c.V0 = memory.ReadU8(c.S6 + 5);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = memory.ReadU8(c.S6 + 17);
        c.V1 = (uint)((int)c.V1 >> 1);
        memory.WriteU8(c.S6 + 10, (byte)c.V1);
        c.V1 = memory.ReadU8(c.S6 + 6);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = memory.ReadU8(c.S6 + 10);
        c.V0 = (uint)((int)c.V0 >> 1);
        memory.WriteU8(c.S6 + 11, (byte)c.V0);
        c.V0 = memory.ReadU8(c.S6 + 7);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = memory.ReadU8(c.S6 + 11);
        c.V1 = (uint)((int)c.V1 >> 1);
        memory.WriteU8(c.S6 + 8, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        memory.WriteU8(c.S6 + 9, (byte)c.V0);
        // The loop copies 48 bytes of the source prim into T2, four words at a time, until A2
        // reaches T5+48. The word after the loop brings the copy to 52 bytes, so the quarter prim
        // keeps the source's fields other than those rewritten below.
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = memory.ReadU32(c.A2);
            c.V1 = memory.ReadU32(c.A2 + 4);
            c.A0 = memory.ReadU32(c.A2 + 8);
            c.A1 = memory.ReadU32(c.A2 + 12);
            memory.WriteU32(c.A3, c.V0);
            memory.WriteU32(c.A3 + 4, c.V1);
            memory.WriteU32(c.A3 + 8, c.A0);
            memory.WriteU32(c.A3 + 12, c.A1);
            c.A2 = c.A2 + 16;
            if (c.A2 == c.T0) { break; }
            c.A3 = c.A3 + 16;
        } while (true);
        c.A3 = c.A3 + 16;
        c.V0 = memory.ReadU32(c.A2);
        memory.WriteU32(c.A3, c.V0);
        // S4 walks a table of four shorts per quarter, each a grid slot index. SP+48 counts
        // quarters from 0, and SP+56 keeps T2+48 as the end mark for the later copy loop.
        c.S4 = 2149056512; c.S4 = c.S4 + 5208;
        memory.WriteU32(c.SP + 48, 0);
        c.T6 = c.T2 + 48;
        memory.WriteU32(c.SP + 56, c.T6);
        __BB_25:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // For each quarter, four slot indices become vertex addresses S5+8·i in A0–A3. The same
        // addresses are kept in T1, T0, FP and S7 for the deeper call.
        c.S0 = (uint)(short)memory.ReadU16(c.S4);
        c.S4 = c.S4 + 2;
        c.S1 = (uint)(short)memory.ReadU16(c.S4);
        c.S4 = c.S4 + 2;
        c.S2 = (uint)(short)memory.ReadU16(c.S4);
        c.S4 = c.S4 + 2;
        c.S3 = (uint)(short)memory.ReadU16(c.S4);
        c.S4 = c.S4 + 2;
        // RotTransPers4's six stack arguments are the fields at T2+8, +20, +32 and +44 plus two
        // scratch words at SP+40 and SP+44. T0–T4 are parked in the frame and reloaded after the
        // call.
        c.V0 = c.T2 + 8;
        memory.WriteU32(c.SP + 16, c.V0);
        c.V0 = c.T2 + 20;
        memory.WriteU32(c.SP + 20, c.V0);
        c.V0 = c.T2 + 32;
        memory.WriteU32(c.SP + 24, c.V0);
        c.V0 = c.T2 + 44;
        memory.WriteU32(c.SP + 28, c.V0);
        c.V0 = c.SP + 40;
        memory.WriteU32(c.SP + 32, c.V0);
        c.V0 = c.SP + 44;
        memory.WriteU32(c.SP + 36, c.V0);
        memory.WriteU32(c.SP + 72, c.T2);
        memory.WriteU32(c.SP + 76, c.T3);
        memory.WriteU32(c.SP + 80, c.T4);
        c.V0 = c.S0 << 3;
        c.T1 = c.S5 + c.V0;
        c.A0 = c.T1;
        c.V0 = c.S1 << 3;
        c.T0 = c.S5 + c.V0;
        c.A1 = c.T0;
        c.V0 = c.S2 << 3;
        c.FP = c.S5 + c.V0;
        c.A2 = c.FP;
        c.V0 = c.S3 << 3;
        c.S7 = c.S5 + c.V0;
        c.A3 = c.S7;
        memory.WriteU32(c.SP + 64, c.T0);
        memory.WriteU32(c.SP + 68, c.T1);
        c.RA = 2149224148;
        SoTN_main.RotTransPers4(c, memory);
        // Texture addresses use index·2 into S6. The four pairs land at bytes 12, 24, 36 and 48 of
        // the quarter prim.
        c.S0 = c.S0 << 1;
        c.S0 = c.S0 + c.S6;
        c.S1 = c.S1 << 1;
        c.S1 = c.S1 + c.S6;
        c.S2 = c.S2 << 1;
        c.S2 = c.S2 + c.S6;
        c.S3 = c.S3 << 1;
        c.T2 = memory.ReadU32(c.SP + 72);
        c.S3 = c.S3 + c.S6;
        c.V1 = (uint)(sbyte)memory.ReadU8(c.S0);
        c.A0 = (uint)(sbyte)memory.ReadU8(c.S0 + 1);
        memory.WriteU8(c.T2 + 12, (byte)c.V1);
        memory.WriteU8(c.T2 + 13, (byte)c.A0);
        c.V1 = (uint)(sbyte)memory.ReadU8(c.S1);
        c.A0 = (uint)(sbyte)memory.ReadU8(c.S1 + 1);
        memory.WriteU8(c.T2 + 24, (byte)c.V1);
        memory.WriteU8(c.T2 + 25, (byte)c.A0);
        c.V1 = (uint)(sbyte)memory.ReadU8(c.S2);
        c.A0 = (uint)(sbyte)memory.ReadU8(c.S2 + 1);
        memory.WriteU8(c.T2 + 36, (byte)c.V1);
        memory.WriteU8(c.T2 + 37, (byte)c.A0);
        c.V1 = (uint)(sbyte)memory.ReadU8(c.S3);
        c.A0 = (uint)(sbyte)memory.ReadU8(c.S3 + 1);
        memory.WriteU8(c.T2 + 48, (byte)c.V1);
        memory.WriteU8(c.T2 + 49, (byte)c.A0);
        // The RotTransPers4 result is moved from V0 to V1 before V0 is reused for the comparison
        // with 1.
        c.V1 = c.V0;
        c.V0 = 1;
        c.T0 = memory.ReadU32(c.SP + 64);
        c.T1 = memory.ReadU32(c.SP + 68);
        c.T3 = memory.ReadU32(c.SP + 76);
        c.T6 = memory.ReadU32(c.SP + 148);
        c.T4 = memory.ReadU32(c.SP + 80);
        // A count of 1 is the last level: a quarter is emitted only when the RotTransPers4 result
        // is above zero. Any other count goes to __BB_27.
        if (c.T6 != c.V0) { c.A0 = c.T1; goto __BB_27; }
        else
        {
            c.A0 = c.T1;
            if ((int)c.V1 <= 0) { c.A3 = c.T3; goto __BB_29; }
            else
            {
                c.A3 = c.T3;
                // Emitting copies 52 bytes of the quarter prim into the node at T3, then writes
                // back the node's first word saved in T0. That word becomes the next node, and
                // zero ends the whole call with V0 = 0.
                c.T0 = memory.ReadU32(c.T3);
                c.A2 = c.T2;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = memory.ReadU32(c.A2);
                    c.V1 = memory.ReadU32(c.A2 + 4);
                    c.A0 = memory.ReadU32(c.A2 + 8);
                    c.A1 = memory.ReadU32(c.A2 + 12);
                    memory.WriteU32(c.A3, c.V0);
                    memory.WriteU32(c.A3 + 4, c.V1);
                    memory.WriteU32(c.A3 + 8, c.A0);
                    memory.WriteU32(c.A3 + 12, c.A1);
                    c.A2 = c.A2 + 16;
                    c.T6 = memory.ReadU32(c.SP + 56);
                    if (c.A2 == c.T6) { break; }
                    c.A3 = c.A3 + 16;
                } while (true);
                c.A3 = c.A3 + 16;
                c.V0 = memory.ReadU32(c.A2);
                memory.WriteU32(c.A3, c.V0);
                memory.WriteU32(c.T3, c.T0);
                c.T3 = c.T0;
                if (c.T3 != 0) { goto __BB_29; }
                else
                {
                    goto __BB_11;
                }
            }
        }
        // The quarter is passed down with its vertex addresses in A0–A3 and, on the stack, the
        // quarter prim, the count minus one, the current node and the next scratch buffer. The
        // node pointer returned in V0 replaces T3.
        __BB_27:
        c.A1 = c.T0;
        c.A2 = c.FP;
        c.T6 = memory.ReadU32(c.SP + 148);
        c.A3 = c.S7;
        memory.WriteU32(c.SP + 16, c.T2);
        memory.WriteU32(c.SP + 24, c.T3);
        memory.WriteU32(c.SP + 28, c.T4);
        memory.WriteU32(c.SP + 72, c.T2);
        memory.WriteU32(c.SP + 80, c.T4);
        c.V0 = c.T6 - 1;
        memory.WriteU32(c.SP + 20, c.V0);
        c.RA = 2149224436;
        Dispatcher.Call(c, m, 2149223024);
        c.T3 = c.V0;
        c.T4 = memory.ReadU32(c.SP + 80);
        c.T2 = memory.ReadU32(c.SP + 72);
        __BB_29:
        c.T6 = memory.ReadU32(c.SP + 48);
        c.T6 = c.T6 + 1;
        c.V0 = (uint)(((int)c.T6 < 4) ? 1 : 0);
        if (c.V0 != 0)
        {
            memory.WriteU32(c.SP + 48, c.T6);
            goto __BB_25;
        }
        else
        {
            memory.WriteU32(c.SP + 48, c.T6);
            c.V0 = c.T3;
            goto __BB_31;
        }
        // This is the shared zero return for a null or exhausted node chain.
        __BB_11:
        c.V0 = 0;
        __BB_31:
        c.RA = memory.ReadU32(c.SP + 124);
        c.FP = memory.ReadU32(c.SP + 120);
        c.S7 = memory.ReadU32(c.SP + 116);
        c.S6 = memory.ReadU32(c.SP + 112);
        c.S5 = memory.ReadU32(c.SP + 108);
        c.S4 = memory.ReadU32(c.SP + 104);
        c.S3 = memory.ReadU32(c.SP + 100);
        c.S2 = memory.ReadU32(c.SP + 96);
        c.S1 = memory.ReadU32(c.SP + 92);
        c.S0 = memory.ReadU32(c.SP + 88);
        c.SP = c.SP + 128;
    }
}
