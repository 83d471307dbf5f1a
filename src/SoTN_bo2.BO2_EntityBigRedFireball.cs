/*
 * Moves one entity a step and builds quads by splitting them recursively into four.
 * BO2_EntityBigRedFireball sets the entity up on its first step. It picks a heading at offset 128
 * and a speed from byte 133, turns them into X and Y velocities with rsin and rcos, and cuts those
 * velocities once halfword 80 reaches 13. It then calls func_801AAE3C and one or two routines
 * through Dispatcher. BO2_UnkRecursivePrimFunc1 splits a quad into a 3x3 grid of points and
 * texture pairs, projects each of its four sub-quads with RotTransPers4, and either recurses with
 * depth minus one or, at depth 1, copies the finished 52-byte record into a linked chain of output
 * records. Both pass arguments in A0 to A3 and on the stack, return in V0, and restore S
 * registers, FP and RA on exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo2
{
    /// <summary>
    /// Steps the entity whose pointer arrives in A0; S1 holds that pointer for the whole call, so
    /// every field offset below is relative to it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_EntityBigRedFireball(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Opens a 32-byte frame and saves S1, S0 and RA, because this method overwrites all three
        // and must hand the caller its own values back.
        c.SP = (uint)(c.SP - 32u);
        mem.WriteU32((uint)(c.SP + 20u), (uint)c.S1);
        c.S1 = c.A0;
        mem.WriteU32((uint)(c.SP + 24u), (uint)c.RA);
        mem.WriteU32((uint)(c.SP + 16u), (uint)c.S0);
        // A zero halfword at offset 44 marks the first step: only then is the entity initialised
        // and its heading and velocity computed, and later steps reuse the stored velocity.
        c.V0 = mem.ReadU16((uint)(c.S1 + 44u));
        if (c.V0 == 0u)
        {
            // A0 points at a table for BO2_InitializeEntity; byte 24 is read only after that call,
            // so the bits ORed in below land on what the initialiser left.
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 1232u);
            c.RA = 2149251780u;
            SoTN_bo2.BO2_InitializeEntity(c, m);
            c.V1 = mem.ReadU8((uint)(c.S1 + 24u));
            c.V0 = 2u;
            // Sets fixed starting values for halfwords 84, 22 and 36 and byte 108; byte 24 gains
            // bits 48 and byte 25 gains bits 12, keeping their other bits.
            mem.WriteU16((uint)(c.S1 + 84u), (ushort)c.V0);
            c.V0 = 33206u;
            mem.WriteU16((uint)(c.S1 + 22u), (ushort)c.V0);
            c.V0 = 112u;
            mem.WriteU8((uint)(c.S1 + 108u), (byte)c.V0);
            c.V0 = 192u;
            mem.WriteU16((uint)(c.S1 + 36u), (ushort)c.V0);
            c.V0 = mem.ReadU8((uint)(c.S1 + 25u));
            c.V1 = (uint)(c.V1 | 48u);
            mem.WriteU8((uint)(c.S1 + 24u), (byte)c.V1);
            c.V1 = mem.ReadU8((uint)(c.S1 + 132u));
            c.V0 = (uint)(c.V0 | 12u);
            mem.WriteU8((uint)(c.S1 + 25u), (byte)c.V0);
            // Byte 132 picks the adjustment: 1 lowers byte 133 by 3 and the heading by 2048 when
            // byte 133 is at least 4; 2 adds byte133 * 192 to the heading; any other value changes
            // neither. A0 is set to the same value on every path because L1 ORs 43691 into it to
            // form the multiplier.
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = 2u;
            } else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.A0 = 715784192u;
                    goto L0;
                }

                c.A0 = 715784192u;
                goto L1;
            }

            // Example: byte 133 = 5 is not below 4, so it becomes (5 + 253) & 255 = 2 and the
            // heading drops by 2048; byte 133 = 3 leaves both unchanged.
            c.V0 = mem.ReadU8((uint)(c.S1 + 133u));
            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = 715784192u;
                goto L1;
            }

            c.A0 = 715784192u;
            c.V0 = mem.ReadU8((uint)(c.S1 + 133u));
            c.V1 = mem.ReadU16((uint)(c.S1 + 128u));
            c.V0 = (uint)(c.V0 + 253u);
            c.V1 = (uint)(c.V1 - 2048u);
            mem.WriteU8((uint)(c.S1 + 133u), (byte)c.V0);
            mem.WriteU16((uint)(c.S1 + 128u), (ushort)c.V1);
            goto L1;

// The heading gains byte133 * 3 * 64, built from a shift, an add and a shift; byte 133 = 2 adds
// 384.
L0:
            c.V0 = mem.ReadU8((uint)(c.S1 + 133u));
            c.V1 = (uint)(c.V0 << 1);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 128u));
            c.V1 = (uint)(c.V1 << 6);
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU16((uint)(c.S1 + 128u), (ushort)c.V0);
// Speed is byte133 * 320, built as (b * 4 + b) << 6, then scaled by the high word of a signed
// multiply with A0 and shifted right by 2. Example: byte 133 = 2 gives 640; the high word is 106,
// and 106 >> 2 = 26 goes to S0.
L1:
            c.V0 = mem.ReadU8((uint)(c.S1 + 133u));
            c.A0 = (uint)(c.A0 | 43691u);
            c.V1 = (uint)(c.V0 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 6);
            long tmp = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)tmp;
            c.HI = (uint)(tmp >> 32);
            c.V0 = mem.ReadU16((uint)(c.S1 + 128u));
            // The heading is wrapped to 0..4095 and copied to halfword 30, so a heading pushed
            // below zero wraps: 1000 - 2048 becomes 3048.
            c.V0 = (uint)(c.V0 & 4095u);
            mem.WriteU16((uint)(c.S1 + 128u), (ushort)c.V0);
            c.A0 = (uint)(short)mem.ReadU16((uint)(c.S1 + 128u));
            // V1 >> 31 is 0 for the non-negative product here (byte133 * 320 is at most 81600), so
            // subtracting it changes nothing; a negative product would have 1 added.
            c.V1 = (uint)((int)c.V1 >> 31);
            mem.WriteU16((uint)(c.S1 + 30u), (ushort)c.V0);
            c.S0 = c.HI;
            c.S0 = (uint)((int)c.S0 >> 2);
            c.S0 = (uint)(c.S0 - c.V1);
            // rsin and rcos take the heading in A0 and return in V0, while S0 keeps the speed
            // across both calls. X velocity at offset 8 becomes S0 * sin and Y velocity at 12
            // becomes -(S0 * cos), each keeping only the low 32 bits of the product.
            c.RA = 2149252016u;
            SoTN_main.rsin(c, m);
            long tmp2 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)tmp2;
            c.HI = (uint)(tmp2 >> 32);
            // A0 is reloaded from memory because rsin may have changed it.
            c.A0 = (uint)(short)mem.ReadU16((uint)(c.S1 + 128u));
            c.V0 = c.LO;
            mem.WriteU32((uint)(c.S1 + 8u), (uint)c.V0);
            c.RA = 2149252036u;
            SoTN_main.rcos(c, m);
            long tmp3 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)tmp3;
            c.HI = (uint)(tmp3 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)(0u - c.V0);
            mem.WriteU32((uint)(c.S1 + 12u), (uint)c.V0);
        }

        // Once halfword 80 is 13 or more, both velocities drop to 3/4 on every call: divide by 4
        // rounding toward zero, adding 3 first when negative, then multiply by 3. Example: -10
        // gives (-10 + 3) >> 2 = -2, then -6; 10 gives 2, then 6.
        c.V0 = mem.ReadU16((uint)(c.S1 + 80u));
        c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V1 = mem.ReadU32((uint)(c.S1 + 8u));
            if ((int)c.V1 < 0)
            {
                c.V1 = (uint)(c.V1 + 3u);
            }

            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = (uint)(c.V1 << 1);
            c.A0 = mem.ReadU32((uint)(c.S1 + 12u));
            c.V0 = (uint)(c.V0 + c.V1);
            // Both branches store the new X velocity; only the negative branch adds 3 to the Y
            // value before its shift.
            if ((int)c.A0 >= 0)
            {
                mem.WriteU32((uint)(c.S1 + 8u), (uint)c.V0);
            } else
            {
                mem.WriteU32((uint)(c.S1 + 8u), (uint)c.V0);
                c.A0 = (uint)(c.A0 + 3u);
            }

            c.V1 = (uint)((int)c.A0 >> 2);
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU32((uint)(c.S1 + 12u), (uint)c.V0);
        }

        // func_801AAE3C runs with S1 still holding the entity. A dispatched routine then gets a
        // table pointer in A0 and the entity in A1, and the second dispatched routine runs on the
        // entity only when the first leaves 0 in V0.
        c.RA = 2149252144u;
        func_801AAE3C(c, m);
        c.A0 = 2149056512u;
        c.A0 = (uint)(c.A0 + 5408u);
        c.A1 = c.S1;
        c.RA = 2149252160u;
        Dispatcher.Call(c, m, 2149231544u);
        if (c.V0 == 0u)
        {
            c.A0 = c.S1;
            c.RA = 2149252176u;
            Dispatcher.Call(c, m, 2149231240u);
        }

        // Restores RA, S1 and S0 and pops the 32-byte frame.
        c.RA = mem.ReadU32((uint)(c.SP + 24u));
        c.S1 = mem.ReadU32((uint)(c.SP + 20u));
        c.S0 = mem.ReadU32((uint)(c.SP + 16u));
        c.SP = (uint)(c.SP + 32u);
    }

    /// <summary>
    /// A0 to A3 point at four 8-byte corner vectors, of which three signed halfwords are averaged.
    /// The stack arguments give a 52-byte template record, a depth, the output chain pointer and a
    /// work buffer. V0 returns the next output record still free, or 0 once the chain runs out.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_UnkRecursivePrimFunc1(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Opens a 128-byte frame, so the caller's stack arguments now sit at SP+144 (template),
        // +148 (depth), +152 (output pointer) and +156 (work buffer); RA, FP and S0 to S7 are
        // saved at 88 to 124.
        c.SP = (uint)(c.SP - 128u);
        c.T0 = c.A0;
        c.T3 = mem.ReadU32((uint)(c.SP + 152u));
        c.T4 = mem.ReadU32((uint)(c.SP + 156u));
        c.T5 = mem.ReadU32((uint)(c.SP + 144u));
        c.T1 = c.A1;
        mem.WriteU32((uint)(c.SP + 124u), (uint)c.RA);
        mem.WriteU32((uint)(c.SP + 120u), (uint)c.FP);
        mem.WriteU32((uint)(c.SP + 116u), (uint)c.S7);
        mem.WriteU32((uint)(c.SP + 112u), (uint)c.S6);
        mem.WriteU32((uint)(c.SP + 108u), (uint)c.S5);
        mem.WriteU32((uint)(c.SP + 104u), (uint)c.S4);
        mem.WriteU32((uint)(c.SP + 100u), (uint)c.S3);
        mem.WriteU32((uint)(c.SP + 96u), (uint)c.S2);
        mem.WriteU32((uint)(c.SP + 92u), (uint)c.S1);
        // An output pointer of zero returns 0 at once, so recursive calls made after the chain
        // runs out do nothing. Both branches save S0 so the epilogue can restore it.
        if (c.T3 == 0u)
        {
            mem.WriteU32((uint)(c.SP + 88u), (uint)c.S0);
            goto L1;
        }

        mem.WriteU32((uint)(c.SP + 88u), (uint)c.S0);
        // The work buffer from T2 holds the record being built at 0..51, nine 8-byte grid points
        // (S5) at 52..123 and nine 2-byte U,V pairs (S6) at 124..141. The next level's buffer (T4)
        // starts at 144, so each depth uses its own 144 bytes.
        c.T2 = c.T4;
        c.T4 = (uint)(c.T4 + 52u);
        c.S5 = c.T4;
        c.T4 = (uint)(c.T4 + 72u);
        // Left/right word pairs move 8 bytes even when the address is not 4-aligned; the four
        // corners fill grid slots 0, 2, 6 and 8 (offsets 0, 16, 48 and 64) of the 3x3 grid.
        c.V0 = mem.ReadWordLeft(c.V0, (uint)(c.T0 + 3));
        c.V0 = mem.ReadWordRight(c.V0, c.T0);
        c.V1 = mem.ReadWordLeft(c.V1, (uint)(c.T0 + 7));
        c.V1 = mem.ReadWordRight(c.V1, (uint)(c.T0 + 4));
        mem.WriteWordLeft((uint)(c.S5 + 3), c.V0);
        mem.WriteWordRight(c.S5, c.V0);
        mem.WriteWordLeft((uint)(c.S5 + 7), c.V1);
        mem.WriteWordRight((uint)(c.S5 + 4), c.V1);
        c.V0 = mem.ReadWordLeft(c.V0, (uint)(c.T1 + 3));
        c.V0 = mem.ReadWordRight(c.V0, c.T1);
        c.V1 = mem.ReadWordLeft(c.V1, (uint)(c.T1 + 7));
        c.V1 = mem.ReadWordRight(c.V1, (uint)(c.T1 + 4));
        mem.WriteWordLeft((uint)(c.S5 + 19), c.V0);
        mem.WriteWordRight((uint)(c.S5 + 16), c.V0);
        mem.WriteWordLeft((uint)(c.S5 + 23), c.V1);
        mem.WriteWordRight((uint)(c.S5 + 20), c.V1);
        c.V0 = mem.ReadWordLeft(c.V0, (uint)(c.A2 + 3));
        c.V0 = mem.ReadWordRight(c.V0, c.A2);
        c.V1 = mem.ReadWordLeft(c.V1, (uint)(c.A2 + 7));
        c.V1 = mem.ReadWordRight(c.V1, (uint)(c.A2 + 4));
        mem.WriteWordLeft((uint)(c.S5 + 51), c.V0);
        mem.WriteWordRight((uint)(c.S5 + 48), c.V0);
        mem.WriteWordLeft((uint)(c.S5 + 55), c.V1);
        mem.WriteWordRight((uint)(c.S5 + 52), c.V1);
        c.V0 = mem.ReadWordLeft(c.V0, (uint)(c.A3 + 3));
        c.V0 = mem.ReadWordRight(c.V0, c.A3);
        c.V1 = mem.ReadWordLeft(c.V1, (uint)(c.A3 + 7));
        c.V1 = mem.ReadWordRight(c.V1, (uint)(c.A3 + 4));
        mem.WriteWordLeft((uint)(c.S5 + 67), c.V0);
        mem.WriteWordRight((uint)(c.S5 + 64), c.V0);
        mem.WriteWordLeft((uint)(c.S5 + 71), c.V1);
        mem.WriteWordRight((uint)(c.S5 + 68), c.V1);
        // A2 and A3 become the template and record pointers for the copy loop below, and T0 marks
        // the template's byte 48, where that loop stops.
        c.S6 = c.T4;
        c.T4 = (uint)(c.T4 + 20u);
        c.A3 = c.T2;
        c.A2 = c.T5;
        c.T0 = (uint)(c.A2 + 48u);
        // Each other grid point is (a + b + 1) >> 1 of two points, taken per X, Y and Z halfword:
        // slot 1 from 0 and 2, 7 from 6 and 8, 3 from 0 and 6, and 5 from 2 and 8. The centre,
        // slot 4, comes from 3 and 5, so it must be computed after them. Example: X of 10 and -3
        // gives (10 - 3 + 1) >> 1 = 4.
        c.V0 = (uint)(short)mem.ReadU16(c.S5);
        c.V1 = (uint)(short)mem.ReadU16((uint)(c.S5 + 16));
        c.A0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 18));
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 + 1u);
        c.V1 = (uint)(short)mem.ReadU16((uint)(c.S5 + 2));
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(c.S5 + 8), (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 4));
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1u);
        c.A0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 20));
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16((uint)(c.S5 + 10), (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16((uint)(c.S5 + 48));
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1u);
        c.A0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 64));
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(c.S5 + 12), (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 50));
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1u);
        c.A0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 66));
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16((uint)(c.S5 + 56), (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16((uint)(c.S5 + 52));
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1u);
        c.A0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 68));
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(c.S5 + 58), (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5);
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1u);
        c.A0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 48));
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16((uint)(c.S5 + 60), (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16((uint)(c.S5 + 2));
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1u);
        c.A0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 50));
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(c.S5 + 24), (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 4));
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1u);
        c.A0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 52));
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16((uint)(c.S5 + 26), (ushort)c.V1);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(c.S5 + 28), (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 16));
        c.V1 = (uint)(short)mem.ReadU16((uint)(c.S5 + 64));
        c.A0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 66));
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 + 1u);
        c.V1 = (uint)(short)mem.ReadU16((uint)(c.S5 + 18));
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(c.S5 + 40), (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 20));
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1u);
        c.A0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 68));
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16((uint)(c.S5 + 42), (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16((uint)(c.S5 + 24));
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1u);
        c.A0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 40));
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(c.S5 + 44), (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 42));
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1u);
        c.A0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 26));
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16((uint)(c.S5 + 32), (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16((uint)(c.S5 + 44));
        c.A0 = (uint)(c.A0 + c.V0);
        c.A0 = (uint)(c.A0 + 1u);
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.S5 + 28));
        c.A0 = (uint)((int)c.A0 >> 1);
        mem.WriteU16((uint)(c.S5 + 34), (ushort)c.A0);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 + 1u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(c.S5 + 36), (ushort)c.V0);
        // The template's U,V bytes at 12, 24, 36 and 48 go to U,V slots 0, 2, 6 and 8 of the table
        // at S6.
        c.V0 = (uint)(sbyte)mem.ReadU8((uint)(c.T5 + 12));
        c.V1 = (uint)(sbyte)mem.ReadU8((uint)(c.T5 + 13));
        mem.WriteU8(c.S6, (byte)c.V0);
        mem.WriteU8((uint)(c.S6 + 1), (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8((uint)(c.T5 + 24));
        c.V1 = (uint)(sbyte)mem.ReadU8((uint)(c.T5 + 25));
        mem.WriteU8((uint)(c.S6 + 4), (byte)c.V0);
        mem.WriteU8((uint)(c.S6 + 5), (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8((uint)(c.T5 + 36));
        c.V1 = (uint)(sbyte)mem.ReadU8((uint)(c.T5 + 37));
        mem.WriteU8((uint)(c.S6 + 12), (byte)c.V0);
        mem.WriteU8((uint)(c.S6 + 13), (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8((uint)(c.T5 + 48));
        c.V1 = (uint)(sbyte)mem.ReadU8((uint)(c.T5 + 49));
        mem.WriteU8((uint)(c.S6 + 16), (byte)c.V0);
        mem.WriteU8((uint)(c.S6 + 17), (byte)c.V1);
        // U and V midpoints follow the same (a + b + 1) >> 1 rule on unsigned bytes and the same
        // slot order, with centre 4 last. Example: U of 200 and 101 gives 151.
        c.V0 = mem.ReadU8(c.S6);
        c.V1 = mem.ReadU8((uint)(c.S6 + 4));
        c.A0 = mem.ReadU8((uint)(c.S6 + 5));
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 + 1u);
        c.V1 = mem.ReadU8((uint)(c.S6 + 1));
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8((uint)(c.S6 + 2), (byte)c.V0);
        c.V0 = mem.ReadU8((uint)(c.S6 + 12));
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1u);
        c.A0 = mem.ReadU8((uint)(c.S6 + 16));
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8((uint)(c.S6 + 3), (byte)c.V1);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8((uint)(c.S6 + 14), (byte)c.V0);
        c.V0 = mem.ReadU8((uint)(c.S6 + 13));
        c.V1 = mem.ReadU8((uint)(c.S6 + 17));
        c.A0 = mem.ReadU8((uint)(c.S6 + 12));
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 + 1u);
        c.V1 = mem.ReadU8(c.S6);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8((uint)(c.S6 + 15), (byte)c.V0);
        c.V0 = mem.ReadU8((uint)(c.S6 + 1));
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1u);
        c.A0 = mem.ReadU8((uint)(c.S6 + 13));
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8((uint)(c.S6 + 6), (byte)c.V1);
        c.V1 = mem.ReadU8((uint)(c.S6 + 4));
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1u);
        c.A0 = mem.ReadU8((uint)(c.S6 + 16));
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8((uint)(c.S6 + 7), (byte)c.V0);
        c.V0 = mem.ReadU8((uint)(c.S6 + 5));
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1u);
        c.A0 = mem.ReadU8((uint)(c.S6 + 17));
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8((uint)(c.S6 + 10), (byte)c.V1);
        c.V1 = mem.ReadU8((uint)(c.S6 + 6));
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1u);
        c.A0 = mem.ReadU8((uint)(c.S6 + 10));
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8((uint)(c.S6 + 11), (byte)c.V0);
        c.V0 = mem.ReadU8((uint)(c.S6 + 7));
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1u);
        c.A0 = mem.ReadU8((uint)(c.S6 + 11));
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8((uint)(c.S6 + 8), (byte)c.V1);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8((uint)(c.S6 + 9), (byte)c.V0);
        // Copies the template into the record at T2, 16 bytes a pass: three passes cover bytes
        // 0..47, and the word after the loop adds 48..51, so 52 bytes in all.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32((uint)(c.A2 + 4));
            c.A0 = mem.ReadU32((uint)(c.A2 + 8));
            c.A1 = mem.ReadU32((uint)(c.A2 + 12));
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32((uint)(c.A3 + 4), c.V1);
            mem.WriteU32((uint)(c.A3 + 8), c.A0);
            mem.WriteU32((uint)(c.A3 + 12), c.A1);
            c.A2 = (uint)(c.A2 + 16u);
            if (c.A2 == c.T0)
            {
                break;
            }

            c.A3 = (uint)(c.A3 + 16u);
        }

        c.A3 = (uint)(c.A3 + 16u);
        c.V0 = mem.ReadU32(c.A2);
        mem.WriteU32(c.A3, c.V0);
        // S4 walks a table of four index rows of four halfwords each. SP+48 counts sub-quads 0..3,
        // and SP+56 keeps the record's byte-48 address as the stop point for the output copy.
        c.S4 = 2149056512u;
        c.S4 = (uint)(c.S4 + 5776u);
        mem.WriteU32((uint)(c.SP + 48u), 0u);
        c.T6 = (uint)(c.T2 + 48u);
        mem.WriteU32((uint)(c.SP + 56u), (uint)c.T6);
// Each pass takes one sub-quad: it reads the four grid indexes, moving S4 on by 8 bytes, then
// projects the matching points.
L0:
        Interrupts.Poll(c, m);
        c.S0 = (uint)(short)mem.ReadU16(c.S4);
        c.S4 = (uint)(c.S4 + 2u);
        c.S1 = (uint)(short)mem.ReadU16(c.S4);
        c.S4 = (uint)(c.S4 + 2u);
        c.S2 = (uint)(short)mem.ReadU16(c.S4);
        c.S4 = (uint)(c.S4 + 2u);
        c.S3 = (uint)(short)mem.ReadU16(c.S4);
        c.S4 = (uint)(c.S4 + 2u);
        // RotTransPers4 gets screen-position outputs at record offsets 8, 20, 32 and 44 and two
        // scratch words at SP+40 and SP+44 as stack arguments. T0 to T4 are kept at SP+64..80
        // because the call may change them.
        c.V0 = (uint)(c.T2 + 8u);
        mem.WriteU32((uint)(c.SP + 16u), (uint)c.V0);
        c.V0 = (uint)(c.T2 + 20u);
        mem.WriteU32((uint)(c.SP + 20u), (uint)c.V0);
        c.V0 = (uint)(c.T2 + 32u);
        mem.WriteU32((uint)(c.SP + 24u), (uint)c.V0);
        c.V0 = (uint)(c.T2 + 44u);
        mem.WriteU32((uint)(c.SP + 28u), (uint)c.V0);
        c.V0 = (uint)(c.SP + 40u);
        mem.WriteU32((uint)(c.SP + 32u), (uint)c.V0);
        c.V0 = (uint)(c.SP + 44u);
        mem.WriteU32((uint)(c.SP + 36u), (uint)c.V0);
        mem.WriteU32((uint)(c.SP + 72u), (uint)c.T2);
        mem.WriteU32((uint)(c.SP + 76u), (uint)c.T3);
        mem.WriteU32((uint)(c.SP + 80u), (uint)c.T4);
        // Index times 8 gives a point's address in S5. FP and S7 keep the third and fourth
        // addresses across the call, and T0 and T1 are reloaded from the stack afterwards.
        c.V0 = (uint)(c.S0 << 3);
        c.T1 = (uint)(c.S5 + c.V0);
        c.A0 = c.T1;
        c.V0 = (uint)(c.S1 << 3);
        c.T0 = (uint)(c.S5 + c.V0);
        c.A1 = c.T0;
        c.V0 = (uint)(c.S2 << 3);
        c.FP = (uint)(c.S5 + c.V0);
        c.A2 = c.FP;
        c.V0 = (uint)(c.S3 << 3);
        c.S7 = (uint)(c.S5 + c.V0);
        c.A3 = c.S7;
        mem.WriteU32((uint)(c.SP + 64u), (uint)c.T0);
        mem.WriteU32((uint)(c.SP + 68u), (uint)c.T1);
        c.RA = 2149253324u;
        SoTN_main.RotTransPers4(c, m);
        // Index times 2 selects the same slots in the U,V table, and those pairs go into the
        // record at 12, 24, 36 and 48, next to the projected positions.
        c.S0 = (uint)(c.S0 << 1);
        c.S0 = (uint)(c.S0 + c.S6);
        c.S1 = (uint)(c.S1 << 1);
        c.S1 = (uint)(c.S1 + c.S6);
        c.S2 = (uint)(c.S2 << 1);
        c.S2 = (uint)(c.S2 + c.S6);
        c.S3 = (uint)(c.S3 << 1);
        c.T2 = mem.ReadU32((uint)(c.SP + 72u));
        c.S3 = (uint)(c.S3 + c.S6);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S0);
        c.A0 = (uint)(sbyte)mem.ReadU8((uint)(c.S0 + 1));
        mem.WriteU8((uint)(c.T2 + 12), (byte)c.V1);
        mem.WriteU8((uint)(c.T2 + 13), (byte)c.A0);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S1);
        c.A0 = (uint)(sbyte)mem.ReadU8((uint)(c.S1 + 1));
        mem.WriteU8((uint)(c.T2 + 24), (byte)c.V1);
        mem.WriteU8((uint)(c.T2 + 25), (byte)c.A0);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S2);
        c.A0 = (uint)(sbyte)mem.ReadU8((uint)(c.S2 + 1));
        mem.WriteU8((uint)(c.T2 + 36), (byte)c.V1);
        mem.WriteU8((uint)(c.T2 + 37), (byte)c.A0);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S3);
        c.A0 = (uint)(sbyte)mem.ReadU8((uint)(c.S3 + 1));
        mem.WriteU8((uint)(c.T2 + 48), (byte)c.V1);
        mem.WriteU8((uint)(c.T2 + 49), (byte)c.A0);
        // V1 keeps RotTransPers4's result. Any depth at SP+148 other than 1 recurses. At depth 1
        // the record is emitted only when that result is above 0; otherwise the sub-quad is
        // skipped and the output pointer stays put.
        c.V1 = c.V0;
        c.V0 = 1u;
        c.T0 = mem.ReadU32((uint)(c.SP + 64u));
        c.T1 = mem.ReadU32((uint)(c.SP + 68u));
        c.T3 = mem.ReadU32((uint)(c.SP + 76u));
        c.T6 = mem.ReadU32((uint)(c.SP + 148u));
        c.T4 = mem.ReadU32((uint)(c.SP + 80u));
        if (c.T6 != c.V0)
        {
            c.A0 = c.T1;
            goto L2;
        }

        c.A0 = c.T1;
        if ((int)c.V1 <= 0)
        {
            c.A3 = c.T3;
            goto L3;
        }

        c.A3 = c.T3;
        // The output record's first word is read before the 52-byte copy and written back after
        // it, so that link survives and is then followed as the next output record. If the link is
        // 0, this call returns 0 at once and leaves any remaining sub-quads unbuilt.
        c.T0 = mem.ReadU32(c.T3);
        c.A2 = c.T2;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32((uint)(c.A2 + 4));
            c.A0 = mem.ReadU32((uint)(c.A2 + 8));
            c.A1 = mem.ReadU32((uint)(c.A2 + 12));
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32((uint)(c.A3 + 4), c.V1);
            mem.WriteU32((uint)(c.A3 + 8), c.A0);
            mem.WriteU32((uint)(c.A3 + 12), c.A1);
            c.A2 = (uint)(c.A2 + 16u);
            c.T6 = mem.ReadU32((uint)(c.SP + 56u));
            if (c.A2 == c.T6)
            {
                break;
            }

            c.A3 = (uint)(c.A3 + 16u);
        }

        c.A3 = (uint)(c.A3 + 16u);
        c.V0 = mem.ReadU32(c.A2);
        mem.WriteU32(c.A3, c.V0);
        mem.WriteU32(c.T3, c.T0);
        c.T3 = c.T0;
        if (c.T3 != 0u)
        {
            goto L3;
        }

L1:
        c.V0 = 0u;
        goto L4;

// Recursion passes the sub-quad's corners in A0 to A3, this level's record as the template, depth
// minus 1, the current output pointer and the next work area; the returned V0 becomes the output
// pointer. Depth 2 therefore yields up to 16 records.
L2:
        c.A1 = c.T0;
        c.A2 = c.FP;
        c.T6 = mem.ReadU32((uint)(c.SP + 148u));
        c.A3 = c.S7;
        mem.WriteU32((uint)(c.SP + 16u), (uint)c.T2);
        mem.WriteU32((uint)(c.SP + 24u), (uint)c.T3);
        mem.WriteU32((uint)(c.SP + 28u), (uint)c.T4);
        mem.WriteU32((uint)(c.SP + 72u), (uint)c.T2);
        mem.WriteU32((uint)(c.SP + 80u), (uint)c.T4);
        c.V0 = (uint)(c.T6 - 1u);
        mem.WriteU32((uint)(c.SP + 20u), (uint)c.V0);
        c.RA = 2149253612u;
        SoTN_bo2.BO2_UnkRecursivePrimFunc1(c, m);
        c.T3 = c.V0;
        c.T4 = mem.ReadU32((uint)(c.SP + 80u));
        c.T2 = mem.ReadU32((uint)(c.SP + 72u));
// Loops back for sub-quads 1 to 3; after the fourth, the current output pointer is returned for
// the caller to continue from.
L3:
        c.T6 = mem.ReadU32((uint)(c.SP + 48u));
        c.T6 = (uint)(c.T6 + 1u);
        c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
        if (c.V0 != 0u)
        {
            mem.WriteU32((uint)(c.SP + 48u), (uint)c.T6);
            goto L0;
        }

        mem.WriteU32((uint)(c.SP + 48u), (uint)c.T6);
        c.V0 = c.T3;
L4:
        c.RA = mem.ReadU32((uint)(c.SP + 124u));
        c.FP = mem.ReadU32((uint)(c.SP + 120u));
        c.S7 = mem.ReadU32((uint)(c.SP + 116u));
        c.S6 = mem.ReadU32((uint)(c.SP + 112u));
        c.S5 = mem.ReadU32((uint)(c.SP + 108u));
        c.S4 = mem.ReadU32((uint)(c.SP + 104u));
        c.S3 = mem.ReadU32((uint)(c.SP + 100u));
        c.S2 = mem.ReadU32((uint)(c.SP + 96u));
        c.S1 = mem.ReadU32((uint)(c.SP + 92u));
        c.S0 = mem.ReadU32((uint)(c.SP + 88u));
        c.SP = (uint)(c.SP + 128u);
    }
}
