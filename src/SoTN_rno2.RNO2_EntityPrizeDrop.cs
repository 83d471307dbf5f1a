/*
 * Runs one frame of a dropped-prize entity whose address arrives in A0, working entirely through
 * the emulated registers in CpuContext and raw reads and writes on IMemory. The halfword at entity
 * offset 44 is a state number that indexes a jump table of handlers. The low 15 bits of the
 * halfword at offset 48 select the prize kind, which is kept in S1. Handlers move the entity on by
 * incrementing offset 44, so each call runs only the handler the current state picks, and one
 * handler also calls this method again. The handlers let the entity fall and probe the ground,
 * count down a byte at offset 128, reserve slots in a 32-entry halfword table and 52-byte records
 * from an allocator, grow and shrink a rectangle, and finish with a per-kind collect routine or
 * DestroyEntity_rno2.
 */
namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using StbImageSharp;
using System.Numerics;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using System.Runtime.CompilerServices;

public static partial class SoTN_rno2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_EntityPrizeDrop(CpuContext c, IMemory m)
    {
        // Reserves 88 bytes of stack and saves S0, S1 and RA at its top. Then S0 takes the entity
        // from A0, and the two halfwords the first branch needs are loaded: offset 48, the kind
        // selector, and offset 44, the state.
        PSMemory memory = (PSMemory)m; c.SP -= 88;m.WriteU32((c.SP + 72), (c.S0));c.S0 = (c.A0);m.WriteU32((c.SP + 80), (c.RA));m.WriteU32((c.SP + 76), (c.S1));c.V0 = m.ReadU16((c.S0 + 48));c.V1 = m.ReadU16((c.S0 + 44));
        // In state 0 no animation step runs. From state 1 on, RNO2_AnimateEntity gets A1 = entity
        // and A0 = a pointer from a 4-byte table indexed by kind, so kind 3 reads the word 12
        // bytes into the table.
        if (c.V1 == 0)
        {
            // Bit 15 of offset 48 is dropped on both paths, so S1 holds a kind from 0 to 32767 for
            // the rest of the frame.
            c.S1 = (c.V0 & 32767);
            goto after_0;
        }
        c.S1 = (c.V0 & 32767);
        c.V0 = c.S1 << 2;/* sll $v0, $s1, 2 */
        c.At = 2149056512;
        c.At = (c.At + c.V0);/* addu $at, $at, $v0 */
        c.A0 = m.ReadU32((c.At + 5904));
        c.A1 = (c.S0);
        c.RA = 2149301096;
        RNO2_AnimateEntity(c, m);
    after_0:
        c.V0 = m.ReadU16((c.S0 + 44));
        // The unsigned compare of state minus 2 against 3 is true only for states 2, 3 and 4. For
        // state 0, 0 − 2 wraps to 4294967294 and fails the test.
        c.V0 = (uint)(int)((uint)((c.V0 - 2)) < (uint)(3) ? 1 : 0);/* addiu $v0, $v0, -0x2 */
        if (c.V0 != 0)
        {
            // In states 2 to 4, a nonzero byte at offset 72 forces the state to 5 before dispatch.
            // A zero byte leaves the state alone.
            c.V0 = m.ReadU8((c.S0 + 72));
            if (c.V0 == 0)
            {
                c.V0 = 5;
                goto after_1;
            }
            c.V0 = 5;
            m.WriteU16((c.S0 + 44), (ushort)(c.V0));
        }
    after_1:
        c.V0 = m.ReadU8((c.S0 + 109));
        // Halfword 22 is cleared every frame. It gets 33119 only when byte 109 is at least 24, bit
        // 1 of the global word is clear, and halfword 48 is not 1.
        c.V0 = (uint)(int)((uint)(c.V0) < (uint)(24) ? 1 : 0);
        if (c.V0 != 0)
        {
            m.WriteU16((c.S0 + 22), (ushort)(0));
            goto after_2;
        }
        m.WriteU16((c.S0 + 22), (ushort)(0));
        c.V0 = 2147745792;
        c.V0 = m.ReadU32((c.V0 - 14140));
        c.V0 = (c.V0 & 2);/* andi $v0, $v0, 0x2 */
        if (c.V0 != 0)
        {
            c.V0 = 1;
            goto after_3;
        }
        c.V0 = 1;
        c.V1 = m.ReadU16((c.S0 + 48));
        if (c.V1 == c.V0)
        {
            c.V0 = 33119;
            goto after_4;
        }
        c.V0 = 33119;
        m.WriteU16((c.S0 + 22), (ushort)(c.V0));
    after_4:
    after_3:
    after_2:
        c.V1 = m.ReadU16((c.S0 + 44));
        // States 8 and above have no handler and go straight to the 88-byte epilogue. Otherwise
        // the word at index state in a 4-byte table (state 2 is 8 bytes in) is matched against the
        // handler addresses below.
        c.V0 = (uint)(int)((uint)(c.V1) < (uint)(8) ? 1 : 0);/* sltiu $v0, $v1, 0x8 */
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto after_14;
        }
        c.V0 = c.V1 << 2;/* sll $v0, $v1, 2 */
        c.At = 2149253120;
        c.At = (c.At + c.V0);/* addu $at, $at, $v0 */
        c.V0 = m.ReadU32((c.At + 7524));
        switch (c.V0)
        {
            case 2149301248: goto L_0;
            case 2149301396: goto L_1;
            case 2149301564: goto L_2;
            case 2149301872: goto L_3;
            case 2149301968: goto L_4;
            case 2149302024: goto L_5;
            case 2149302192: goto L_6;
            case 2149303740: goto L_7;
            case 2149303828: goto L_8;
            case 2149304380: goto L_9;
            case 2149304608: goto L_10;
            case 2149304716: goto L_11;
            case 2149304828: goto L_12;
            // A table word that matches no listed handler goes to the Dispatcher, and the method
            // returns there without running its own epilogue.
            default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
        }
// Initializes the entity from the fixed block at the base plus 2140 and clears byte 24.
L_0:
        c.A0 = 2149056512;
        c.A0 = (c.A0 + 2140);/* addiu $a0, $a0, 0x85C */
        c.RA = 2149301264;
        RNO2_InitializeEntity(c, m);
        // Offset 36 becomes a global halfword minus 20, so a global value of 100 gives 80.
        c.V0 = 2148073472;
        c.V0 = m.ReadU16((c.V0 + 29704));
        m.WriteU8((c.S0 + 24), (byte)(0));
        c.V0 = (c.V0 - 20);/* addiu $v0, $v0, -0x14 */
        m.WriteU16((c.S0 + 36), (ushort)(c.V0));
        // Kinds 24 and above are out of range. Offset 48 and S1 are reset to 0, so the entity
        // carries on as kind 0.
        c.V0 = (uint)(int)((uint)(c.S1) < (uint)(24) ? 1 : 0);/* sltiu $v0, $s1, 0x18 */
        if (c.V0 != 0)
        {
            c.V0 = c.S1 - 14;
            goto after_6;
        }
        c.V0 = c.S1 - 14;/* addiu $v0, $s1, -0xE */
        m.WriteU16((c.S0 + 48), (ushort)(0));
        c.S1 = 0;
        c.V0 = c.S1 - 14;
    after_6:
        c.V0 = (uint)(int)((uint)(c.V0) < (uint)(9) ? 1 : 0);/* sltiu $v0, $v0, 0x9 */
        if (c.V0 == 0)
        {
            c.A0 = c.S1 & 65535;
            goto after_7;
        }
        c.A0 = c.S1 & 65535;/* andi $a0, $s1, 0xFFFF */
        c.V0 = 2148073472;
        c.V0 = m.ReadU32((c.V0 + 31740));
        c.V0 = c.V0 << 1;/* sll $v0, $v0, 1 */
        c.At = 2149056512;
        c.At = (c.At + c.V0);/* addu $at, $at, $v0 */
        c.V0 = m.ReadU16((c.At + 5804));
        if (c.S1 != c.V0)
        {
            c.S1 = 1;
            goto after_8;
        }
        c.S1 = 1;
        // On a match, offset 48 is rewritten to 1 and A0 becomes 1. Without a match, A0 keeps the
        // original kind.
        m.WriteU16((c.S0 + 48), (ushort)(c.S1));
        c.A0 = c.S1 & 65535;
    after_8:
    after_7:
        if (c.A0 == 0)
        {
            c.V0 = 2;
            goto after_9;
        }
        c.V0 = 2;
        if (c.A0 != c.V0)
        {
            goto after_14;
        }
    after_9:
        c.V0 = 4;
        m.WriteU8((c.S0 + 70), (byte)(c.V0));
        goto after_14;
// Calls the function pointer stored at a fixed global with the signed halfwords at offsets 2 and
// 6, A3 = 0 and a result buffer at SP+16. The first word of that buffer comes back holding flag
// bits.
L_1:
        c.A2 = c.SP + 16;
        c.A0 = (uint)(short)m.ReadU16((c.S0 + 2));
        c.A1 = (uint)(short)m.ReadU16((c.S0 + 6));
        c.V0 = 2147745792;
        c.V0 = m.ReadU32((c.V0 - 14404));
        c.A3 = 0;
        c.RA = 2149301428;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = m.ReadU32((c.SP + 16));
        c.V0 = c.V0 & 7;
        // If any of the low three result bits is set, the entity is destroyed. Execution still
        // continues to the kind-0 writes below.
        if (c.V0 != 0)
        {
            c.A0 = c.S0;
            c.RA = 2149301456;
            DestroyEntity_rno2(c, m);
        }
        else
        {
            // Otherwise the state advances by one. When halfword 148 is a nonzero n, bit (n − 1) &
            // 7 of the byte at offset (n − 1) >> 3 in a global bit array is set. For example, n =
            // 11 gives byte 1 and mask 4.
            c.V0 = m.ReadU16((c.S0 + 44));
            c.V1 = (uint)(short)m.ReadU16((c.S0 + 148));
            c.V0 = (c.V0 + 1);
            c.A2 = c.V1;
            if (c.V1 != 0)
            {
                m.WriteU16((c.S0 + 44), (ushort)(c.V0));
                c.A0 = (c.A2 - 1);/* addiu $a0, $a2, -0x1 */
                c.A1 = (c.A0 << 16);/* sll $a1, $a0, 16 */
                c.A1 = (uint)((int)c.A1 >> 19);
                c.A0 = c.A0 & 7;
                c.V0 = 1;
                c.At = 2147745792;
                c.At = (c.At + c.A1);/* addu $at, $at, $a1 */
                c.V1 = m.ReadU8((c.At - 16484));
                c.V0 = c.V0 << (int)((uint)c.A0 & 31);/* sllv $v0, $v0, $a0 */
                c.V1 = (c.V1 | c.V0);
                c.At = 2147745792;
                c.At = (c.At + c.A1);/* addu $at, $at, $a1 */
                m.WriteU8((c.At - 16484), (byte)(c.V1));
            }
            else
            {
                m.WriteU16((c.S0 + 44), (ushort)(c.V0));
            }
        }
        // Only kind 0 stores the upper-halfword value into word 132 and 2048 into halfword 136.
        if (c.S1 != 0)
        {
            c.V0 = 4294901760;/* lui $v0, 0xFFFF */
            goto after_14;
        }
        c.V0 = 4294901760;/* lui $v0, 0xFFFF */
        m.WriteU32((c.S0 + 132), (c.V0));
        c.V0 = 2048;
        m.WriteU16((c.S0 + 136), (ushort)(c.V0));
        goto after_14;
// While word 12 is negative, probes 7 units above offset 6 and zeroes word 12 when the result has
// bit 0 or bit 2 set (mask 5).
L_2:
        c.V0 = m.ReadU32((c.S0 + 12));
        if ((int)c.V0 >= 0)
        {
            c.A2 = c.SP + 16;
            goto after_12;
        }
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A0 = (uint)(short)m.ReadU16((c.S0 + 2));
        c.A1 = (uint)(short)m.ReadU16((c.S0 + 6));
        c.V0 = 2147745792;
        c.V0 = m.ReadU32((c.V0 - 14404));
        c.A1 = (c.A1 - 7);/* addiu $a1, $a1, -0x7 */
        c.RA = 2149301612;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = m.ReadU32((c.SP + 16));
        c.V0 = (c.V0 & 5);/* andi $v0, $v0, 0x5 */
        if (c.V0 == 0)
        {
            goto after_13;
        }
        m.WriteU32((c.S0 + 12), (0));
    after_13:
    after_12:
        c.RA = 2149301644;
        func_801BA4BC(c, m);
        // The second probe, 7 units below offset 6, runs after func_801BA4BC and reuses the same
        // buffer at SP+16.
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A0 = (uint)(short)m.ReadU16((c.S0 + 2));
        c.A1 = (uint)(short)m.ReadU16((c.S0 + 6));
        c.V0 = 2147745792;
        c.V0 = m.ReadU32((c.V0 - 14404));
        c.A1 = (c.A1 + 7);/* addiu $a1, $a1, 0x7 */
        c.RA = 2149301680;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // Nonzero kinds land only when the probe reports bit 0 or 2 and word 12 is positive.
        // Landing clears words 8 and 12, sets the countdown at byte 128 to 240, adds the halfword
        // at SP+40 from the probe buffer to offset 6 and advances the state.
        if (c.S1 != 0)
        {
            c.V0 = m.ReadU32((c.SP + 16));
            c.V0 = (c.V0 & 5);/* andi $v0, $v0, 0x5 */
            if (c.V0 != 0)
            {
                c.V0 = m.ReadU32((c.S0 + 12));
                if ((int)c.V0 <= 0)
                {
                    c.V0 = 240;
                    goto after_15;
                }
                c.V0 = 240;
                m.WriteU32((c.S0 + 8), (0));
                m.WriteU32((c.S0 + 12), (0));
                c.A0 = m.ReadU16((c.SP + 40));
                c.V1 = m.ReadU16((c.S0 + 44));
                m.WriteU8((c.S0 + 128), (byte)(c.V0));
                c.V0 = m.ReadU16((c.S0 + 6));
                c.V1 = (c.V1 + 1);
                c.V0 = (c.V0 + c.A0);
                m.WriteU16((c.S0 + 6), (ushort)(c.V0));
                m.WriteU16((c.S0 + 44), (ushort)(c.V1));
                goto after_16;
            }
        // Without a landing, RNO2_FallEntity moves the entity. Both paths then run
        // RNO2_CheckFieldCollision on the table at base + 6000 with A1 = 2.
        after_15:
            c.RA = 2149301776;
            RNO2_FallEntity(c, m);
        after_16:
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 6000);/* addiu $a0, $a0, 0x1770 */
            c.A1 = 2;
            c.RA = 2149301792;
            RNO2_CheckFieldCollision(c, m);
            goto after_14;
        }
        // Kind 0 lands on the probe flags alone, without checking or clearing words 8 and 12, and
        // sets a shorter countdown of 96. If it has not landed, it uses RNO2_PrizeDropFall
        // instead.
        c.V0 = m.ReadU32((c.SP + 16));
        c.V0 = c.V0 & 5;
        if (c.V0 == 0)
        {
            c.V0 = 96;
            goto after_17;
        }
        c.V0 = 96;
        c.A0 = m.ReadU16((c.SP + 40));
        c.V1 = m.ReadU16((c.S0 + 44));
        m.WriteU8((c.S0 + 128), (byte)(c.V0));
        c.V0 = m.ReadU16((c.S0 + 6));
        c.V1 = (c.V1 + 1);
        c.V0 = (c.V0 + c.A0);
        m.WriteU16((c.S0 + 6), (ushort)(c.V0));
        m.WriteU16((c.S0 + 44), (ushort)(c.V1));
        goto after_14;
    after_17:
        c.RA = 2149301864;
        RNO2_PrizeDropFall(c, m);
        goto after_14;
// RNO2_PrizeDropFall2 gets the kind in A0. While bit 15 of offset 48 is set, the countdown at byte
// 128 does not move.
L_3:
        c.S1 = c.S1 & 65535;
        c.A0 = c.S1;
        c.RA = 2149301884;
        RNO2_PrizeDropFall2(c, m);
        c.V0 = m.ReadU16((c.S0 + 48));
        c.V0 = c.V0 & 32768;
        if (c.V0 != 0)
        {
            goto after_14;
        }
        // Otherwise the countdown drops by one. At 0 it is reloaded with 80 for nonzero kinds or
        // 64 for kind 0, and the state advances.
        c.V0 = m.ReadU8((c.S0 + 128));
        c.V0 = (c.V0 - 1);
        m.WriteU8((c.S0 + 128), (byte)(c.V0));
        c.V0 = (uint)(byte)(c.V0) & 255;
        if (c.V0 != 0)
        {
            goto after_14;
        }
        if (c.S1 != 0)
        {
            c.V0 = 80;
            goto after_18;
        }
        c.V0 = 80;
        c.V0 = 64;
    after_18:
        m.WriteU8((c.S0 + 128), (byte)(c.V0));
        c.V0 = m.ReadU16((c.S0 + 44));
        c.V0 = (c.V0 + 1);
        m.WriteU16((c.S0 + 44), (ushort)(c.V0));
        goto after_14;
// Adding 255 and keeping the low byte is a decrement modulo 256: 1 + 255 = 256, which is stored as
// 0.
L_4:
        c.A0 = c.S1;
        c.RA = 2149301976;
        RNO2_PrizeDropFall2(c, m);
        c.V0 = m.ReadU8((c.S0 + 128));
        c.V1 = c.V0 + 255;
        c.V0 = c.V1;
        m.WriteU8((c.S0 + 128), (byte)(c.V0));
        c.V0 = (uint)(byte)(c.V0) & 255;
        // A count of 0 destroys the entity. Any other count clears halfword 86 when bit 1 of the
        // count is set (2, 3, 6, 7, …) and leaves it alone otherwise.
        if (c.V0 == 0)
        {
            c.V0 = (uint)(c.V1 & 2);
            goto after_19;
        }
        c.V0 = (uint)(c.V1 & 2);
        if (c.V0 == 0)
        {
            goto after_14;
        }
        m.WriteU16((c.S0 + 86), (ushort)(0));
        goto after_14;
// Picks a collect routine by kind using unsigned ranges: 0–1 RNO2_CollectHeart, 2–11
// RNO2_CollectGold, 12 RNO2_CollectHeartVessel, 13 func_801BBB00, 14–22 RNO2_CollectSubweapon, 23
// a fixed address through the Dispatcher. For example, kind 5 fails < 2 and passes < 12, so it
// reaches RNO2_CollectGold.
L_5:
        c.A0 = c.S1 & 65535;
        c.V0 = (uint)((c.A0) < (2) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = (uint)((c.A0) < (12) ? 1 : 0);
            c.RA = 2149302048;
            RNO2_CollectHeart(c, m);
            goto after_14;
        }
        c.V0 = (uint)((c.A0) < (12) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 12;
            c.RA = 2149302072;
            RNO2_CollectGold(c, m);
            goto after_14;
        }
        c.V0 = 12;
        if (c.A0 == c.V0)
        {
            c.V0 = (uint)((c.A0) < (14) ? 1 : 0);
            c.RA = 2149302096;
            RNO2_CollectHeartVessel(c, m);
            goto after_14;
        }
        c.V0 = (uint)((c.A0) < (14) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = (uint)((c.A0) < (23) ? 1 : 0);
            c.RA = 2149302120;
            func_801BBB00(c, m);
            goto after_14;
        }
        c.V0 = (uint)((c.A0) < (23) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 23;
            c.RA = 2149302144;
            RNO2_CollectSubweapon(c, m);
            goto after_14;
        }
        c.V0 = 23;
        if (c.A0 == c.V0)
        {
            c.RA = 2149302168;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149300912);
            goto after_14;
        }
    // Kinds above 23, and the countdown in the previous handler reaching 0, end here in
    // DestroyEntity_rno2. The collect paths above return without destroying the entity.
    after_19:
        c.A0 = c.S0;
        c.RA = 2149302184;
        DestroyEntity_rno2(c, m);
        goto after_14;
// Sub-step at offset 46: 0 allocates a record, 1 falls and settles, 2 grows and shrinks a
// rectangle. Any other value returns without doing anything.
L_6:
        c.V1 = m.ReadU16((c.S0 + 46));
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)(c.V1) < (int)(2) ? 1 : 0);/* slti $v0, $v1, 0x2 */
            goto after_26;
        }
        c.V0 = (uint)((int)(c.V1) < (int)(2) ? 1 : 0);/* slti $v0, $v1, 0x2 */
        if (c.V0 != 0)
        {
            if (c.V1 == 0)
            {
                c.V0 = c.S1 - 14;
                goto after_22;
            }
            c.V0 = c.S1 - 14;
            goto after_14;
        }
        c.V0 = 2;
        if (c.V1 != c.V0)
        {
            goto after_14;
        }
        goto after_32;
    // Repeats the kind 14–22 table match from the first handler, where a match sets offset 48 to
    // 1. Halfword 86 is cleared either way.
    after_22:
        c.V0 = (uint)(int)((uint)(c.V0) < (uint)(9) ? 1 : 0);/* sltiu $v0, $v0, 0x9 */
        if (c.V0 == 0)
        {
            m.WriteU16((c.S0 + 86), (ushort)(0));
            goto after_23;
        }
        m.WriteU16((c.S0 + 86), (ushort)(0));
        c.V0 = 2148073472;
        c.V0 = m.ReadU32((c.V0 + 31740));
        c.V0 = c.V0 << 1;/* sll $v0, $v0, 1 */
        c.At = 2149056512;
        c.At = (c.At + c.V0);/* addu $at, $at, $v0 */
        c.V0 = m.ReadU16((c.At + 5804));
        if (c.S1 != c.V0)
        {
            c.A0 = 4;
            goto after_25;
        }
        c.A0 = 4;
        c.S1 = 1;
        m.WriteU16((c.S0 + 48), (ushort)(c.S1));
    after_23:
        c.A0 = 4;
    after_25:
        c.V0 = 2147745792;
        c.V0 = m.ReadU32((c.V0 - 14408));
        c.A1 = 1;
        c.RA = 2149302336;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto after_14;
        }
        // Turns index i into a 52 × i byte offset by shifts and adds: 2i, 3i, 12i, 13i, 52i. For
        // example, i = 3 lands 156 bytes past the record base.
        c.V0 = c.A0 << 1;/* sll $v0, $a0, 1 */
        c.V0 = (c.V0 + c.A0);
        c.V0 = c.V0 << 2;/* sll $v0, $v0, 2 */
        c.V0 = (c.V0 + c.A0);
        c.V0 = c.V0 << 2;/* sll $v0, $v0, 2 */
        c.V1 = 2148007936;
        c.V1 = (c.V1 + 28652);/* addiu $v1, $v1, 0x6FEC */
        c.A1 = c.V0 + c.V1;
        // The index is kept at offset 100 so later sub-steps reach the same record, and bit 23
        // (8388608) of word 52 is set.
        c.V0 = m.ReadU32((c.S0 + 52));
        c.V1 = 8388608;/* lui $v1, 0x80 */
        m.WriteU32((c.S0 + 100), (c.A0));
        c.V0 = (c.V0 | c.V1);
        m.WriteU32((c.S0 + 52), (c.V0));
        // Fills the new record: halfword 26 = 26, halfword 14 = 368, bytes 24/37/48/49 = 32, the
        // twelve bytes 4–6, 16–18, 28–30 and 40–42 = 128, bytes 12/13/25/36 = 0, halfword 50 = 8.
        // Halfword 38 gets entity offset 36 plus 1.
        c.V0 = 26;
        m.WriteU16((c.A1 + 26), (ushort)(c.V0));
        c.V0 = 368;
        m.WriteU16((c.A1 + 14), (ushort)(c.V0));
        c.V0 = 32;
        m.WriteU8((c.A1 + 49), (byte)(c.V0));
        m.WriteU8((c.A1 + 37), (byte)(c.V0));
        m.WriteU8((c.A1 + 48), (byte)(c.V0));
        m.WriteU8((c.A1 + 24), (byte)(c.V0));
        c.V0 = 128;
        m.WriteU8((c.A1 + 42), (byte)(c.V0));
        m.WriteU8((c.A1 + 30), (byte)(c.V0));
        m.WriteU8((c.A1 + 18), (byte)(c.V0));
        m.WriteU8((c.A1 + 6), (byte)(c.V0));
        m.WriteU8((c.A1 + 41), (byte)(c.V0));
        m.WriteU8((c.A1 + 29), (byte)(c.V0));
        m.WriteU8((c.A1 + 17), (byte)(c.V0));
        m.WriteU8((c.A1 + 5), (byte)(c.V0));
        m.WriteU8((c.A1 + 40), (byte)(c.V0));
        m.WriteU8((c.A1 + 28), (byte)(c.V0));
        m.WriteU8((c.A1 + 16), (byte)(c.V0));
        m.WriteU8((c.A1 + 4), (byte)(c.V0));
        c.V0 = 8;
        m.WriteU8((c.A1 + 25), (byte)(0));
        m.WriteU8((c.A1 + 13), (byte)(0));
        m.WriteU8((c.A1 + 36), (byte)(0));
        m.WriteU8((c.A1 + 12), (byte)(0));
        m.WriteU16((c.A1 + 50), (ushort)(c.V0));
        c.V0 = m.ReadU16((c.S0 + 36));
        c.V0 = (c.V0 + 1);
        m.WriteU16((c.A1 + 38), (ushort)(c.V0));
        // The sub-step moves to 1 only after a record has been filled.
        c.V0 = m.ReadU16((c.S0 + 46));
        c.V0 = (c.V0 + 1);
        m.WriteU16((c.S0 + 46), (ushort)(c.V0));
        goto after_14;
    // Sub-step 1 uses the same downward probe and positive-word-12 landing test. Landing clears
    // words 8 and 12, adds SP+40 to offset 6 and moves the sub-step to 2, with no countdown
    // written.
    after_26:
        c.RA = 2149302560;
        func_801BA4BC(c, m);
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A0 = (uint)(short)m.ReadU16((c.S0 + 2));
        c.A1 = (uint)(short)m.ReadU16((c.S0 + 6));
        c.V0 = 2147745792;
        c.V0 = m.ReadU32((c.V0 - 14404));
        c.A1 = (c.A1 + 7);/* addiu $a1, $a1, 0x7 */
        c.RA = 2149302596;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = m.ReadU32((c.SP + 16));
        c.V0 = (c.V0 & 5);/* andi $v0, $v0, 0x5 */
        if (c.V0 == 0)
        {
            goto after_27;
        }
        c.V0 = m.ReadU32((c.S0 + 12));
        if ((int)c.V0 <= 0)
        {
            goto after_27;
        }
        c.V0 = m.ReadU16((c.S0 + 6));
        c.V1 = m.ReadU16((c.S0 + 46));
        m.WriteU32((c.S0 + 8), (0));
        m.WriteU32((c.S0 + 12), (0));
        c.A0 = m.ReadU16((c.SP + 40));
        c.V1 = (c.V1 + 1);
        c.V0 = (c.V0 + c.A0);
        m.WriteU16((c.S0 + 6), (ushort)(c.V0));
        m.WriteU16((c.S0 + 46), (ushort)(c.V1));
        goto after_28;
    after_27:
        c.RA = 2149302680;
        RNO2_FallEntity(c, m);
    after_28:
        c.A0 = 2149056512;
        c.A0 = (c.A0 + 6000);/* addiu $a0, $a0, 0x1770 */
        c.A1 = 2;
        c.RA = 2149302696;
        RNO2_CheckFieldCollision(c, m);
        // Halfword 138 works as a delay. While it is nonzero it is decremented and the frame ends.
        c.V0 = (uint)(short)m.ReadU16((c.S0 + 138));
        m.WriteU16((c.S0 + 86), (ushort)(0));
        if (c.V0 == 0)
        {
            c.V1 = (c.V0);
            goto after_29;
        }
        c.V1 = (c.V0);
        c.V0 = c.V1 - 1;/* addiu $v0, $v1, -0x1 */
        m.WriteU16((c.S0 + 138), (ushort)(c.V0));
        goto after_14;
    // Once the delay is zero, the record's four corner pairs (8/10, 20/22, 32/34, 44/46) are set
    // one unit around entity offsets 2 and 6, and halfword 50 becomes 55.
    after_29:
        c.V1 = m.ReadU32((c.S0 + 100));
        c.A0 = 2148007936;
        c.A0 = (c.A0 + 28652);/* addiu $a0, $a0, 0x6FEC */
        c.V0 = c.V1 << 1;/* sll $v0, $v1, 1 */
        c.V0 = (c.V0 + c.V1);
        c.V0 = c.V0 << 2;/* sll $v0, $v0, 2 */
        c.V0 = (c.V0 + c.V1);
        c.V0 = c.V0 << 2;/* sll $v0, $v0, 2 */
        c.V1 = m.ReadU16((c.S0 + 2));
        c.A1 = (c.V0 + c.A0);
        c.V1 = (c.V1 - 1);
        m.WriteU16((c.A1 + 32), (ushort)(c.V1));
        m.WriteU16((c.A1 + 8), (ushort)(c.V1));
        c.V0 = m.ReadU16((c.S0 + 2));
        c.V0 = (c.V0 + 1);
        m.WriteU16((c.A1 + 44), (ushort)(c.V0));
        m.WriteU16((c.A1 + 20), (ushort)(c.V0));
        c.V0 = m.ReadU16((c.S0 + 6));
        c.V0 = (c.V0 - 1);
        m.WriteU16((c.A1 + 22), (ushort)(c.V0));
        m.WriteU16((c.A1 + 10), (ushort)(c.V0));
        c.V0 = m.ReadU16((c.S0 + 6));
        c.V1 = 55;
        m.WriteU16((c.A1 + 50), (ushort)(c.V1));
        c.V0 = (c.V0 + 1);
        m.WriteU16((c.A1 + 46), (ushort)(c.V0));
        m.WriteU16((c.A1 + 34), (ushort)(c.V0));
        goto after_14;
    // Sub-step 2 runs RNO2_PrizeDropFall2 with the kind, then recomputes the same 52-byte record
    // address from offset 100.
    after_32:
        c.A0 = c.S1;
        c.RA = 2149302852;
        RNO2_PrizeDropFall2(c, m);
        c.V1 = m.ReadU32((c.S0 + 100));
        c.A0 = m.ReadU16((c.S0 + 138));
        c.V0 = c.V1 << 1;/* sll $v0, $v1, 1 */
        c.V0 = (c.V0 + c.V1);
        c.V0 = c.V0 << 2;/* sll $v0, $v0, 2 */
        c.V0 = (c.V0 + c.V1);
        c.V0 = c.V0 << 2;/* sll $v0, $v0, 2 */
        c.V1 = 2148007936;
        c.V1 = (c.V1 + 28652);/* addiu $v1, $v1, 0x6FEC */
        c.A1 = c.V0 + c.V1;
        // Halfword 138 goes up by one each frame and sets a half-size A2. Up to 16, A2 equals the
        // count and halfword 86 is cleared. Above 16, A2 is 32 minus the count, so 17 gives 15 and
        // 32 gives 0.
        c.A0 = (c.A0 + 1);
        c.V1 = c.A0;
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)(c.V0) < (int)(17) ? 1 : 0);
        if (c.V0 != 0)
        {
            m.WriteU16((c.S0 + 138), (ushort)(c.V1));
            c.A2 = c.V1;
            m.WriteU16((c.S0 + 86), (ushort)(0));
            goto after_33;
        }
        m.WriteU16((c.S0 + 138), (ushort)(c.V1));
        c.V1 = 32;
        c.A2 = c.V1 - c.A0;
        // In the shrinking half, the bytes at record 40, 41 and 42 each lose 8 and are copied to
        // the matching bytes of the other three groups (28–30, 16–18, 4–6).
        c.V0 = m.ReadU8((c.A1 + 40));
        c.V1 = m.ReadU8((c.A1 + 41));
        c.A0 = m.ReadU8((c.A1 + 42));
        c.V0 = (c.V0 - 8);
        c.V1 = (c.V1 - 8);
        c.A0 = (c.A0 - 8);
        m.WriteU8((c.A1 + 40), (byte)(c.V0));
        m.WriteU8((c.A1 + 28), (byte)(c.V0));
        m.WriteU8((c.A1 + 16), (byte)(c.V0));
        m.WriteU8((c.A1 + 4), (byte)(c.V0));
        m.WriteU8((c.A1 + 41), (byte)(c.V1));
        m.WriteU8((c.A1 + 29), (byte)(c.V1));
        m.WriteU8((c.A1 + 17), (byte)(c.V1));
        m.WriteU8((c.A1 + 5), (byte)(c.V1));
        m.WriteU8((c.A1 + 42), (byte)(c.A0));
        m.WriteU8((c.A1 + 30), (byte)(c.A0));
        m.WriteU8((c.A1 + 18), (byte)(c.A0));
        m.WriteU8((c.A1 + 6), (byte)(c.A0));
    after_33:
        c.V0 = m.ReadU16((c.S0 + 2));
        c.V0 = (c.V0 - c.A2);
        m.WriteU16((c.A1 + 32), (ushort)(c.V0));
        m.WriteU16((c.A1 + 8), (ushort)(c.V0));
        c.V0 = m.ReadU16((c.S0 + 2));
        c.V0 = (c.A2 + c.V0);
        m.WriteU16((c.A1 + 44), (ushort)(c.V0));
        m.WriteU16((c.A1 + 20), (ushort)(c.V0));
        c.V0 = m.ReadU16((c.S0 + 6));
        c.V0 = (c.V0 - c.A2);
        m.WriteU16((c.A1 + 22), (ushort)(c.V0));
        m.WriteU16((c.A1 + 10), (ushort)(c.V0));
        c.V0 = m.ReadU16((c.S0 + 6));
        c.V0 = (c.A2 + c.V0);
        m.WriteU16((c.A1 + 46), (ushort)(c.V0));
        m.WriteU16((c.A1 + 34), (ushort)(c.V0));
        // At count 32, the record index is passed to the release pointer. Byte 128 becomes 208,
        // the state is set to 3 with sub-step 0, and the mask 4286513152 | 65535 (every bit except
        // bit 23) clears the flag set at allocation.
        c.V1 = (uint)(short)m.ReadU16((c.S0 + 138));
        c.V0 = 32;
        if (c.V1 == c.V0)
        {
            c.A0 = m.ReadU32((c.S0 + 100));
            c.V0 = 2147745792;
            c.V0 = m.ReadU32((c.V0 - 14412));
            c.RA = 2149303132;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 4286513152;
            c.A0 = (c.A0 | 65535);
            c.V1 = m.ReadU32((c.S0 + 52));
            c.V0 = 208;
            m.WriteU8((c.S0 + 128), (byte)(c.V0));
            c.V0 = 3;
            m.WriteU16((c.S0 + 44), (ushort)(c.V0));
            m.WriteU16((c.S0 + 46), (ushort)(0));
            c.V1 = (c.V1 & c.A0);
            m.WriteU32((c.S0 + 52), (c.V1));
        }
    // Epilogue for the 88-byte frame built at entry: reloads RA, S1 and S0 from the slots written
    // there.
    after_14:
        c.RA = m.ReadU32((c.SP + 80));
        c.S1 = m.ReadU32((c.SP + 76));
        c.S0 = m.ReadU32((c.SP + 72));
        c.SP = c.SP + 88;
        return;
// When the global word is nonzero, offset 40 gets a fixed address, offset 48 is cleared and offset
// 38 is set to 3. Then func_801BAD48 runs with A0 = 0 and this method is called again on the same
// entity before this call exits.
L_7:
        c.V0 = 2147745792;
        c.V0 = m.ReadU32((c.V0 - 13920));
        if (c.V0 == 0)
        {
            c.A0 = 0;
            goto after_30;
        }
        c.A0 = 0;
        c.V0 = 2149318656;
        c.V0 = (c.V0 - 17624);
        m.WriteU32((c.S0 + 40), (c.V0));
        c.V0 = 3;
        m.WriteU16((c.S0 + 48), (ushort)(0));
        m.WriteU16((c.S0 + 38), (ushort)(c.V0));
        c.RA = 2149303788;
        func_801BAD48(c, m);
        c.A0 = c.S0;
        c.RA = 2149303796;
        RNO2_EntityPrizeDrop(c, m);
        goto after_31;
    after_30:
        c.A0 = 2149056512;
        c.A0 = (c.A0 + 2140);/* addiu $a0, $a0, 0x85C */
        c.RA = 2149303820;
        RNO2_InitializeEntity(c, m);
        m.WriteU16((c.S0 + 124), (ushort)(0));
        goto after_41;
// Destroys the entity when the ground probe reports any of the low three bits. Otherwise it scans
// the 32-entry halfword table at S5 for the first zero entry.
L_8:
        c.A2 = c.SP + 16;
        c.A0 = (uint)(short)m.ReadU16((c.S0 + 2));
        c.A1 = (uint)(short)m.ReadU16((c.S0 + 6));
        c.V0 = 2147745792;
        c.V0 = m.ReadU32((c.V0 - 14404));
        c.A3 = 0;
        c.RA = 2149303860;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = m.ReadU32((c.SP + 16));
        c.V0 = c.V0 & 7;
        if (c.V0 != 0)
        {
            c.S1 = 0;
            goto after_58;
        }
        c.S1 = 0;
        c.S5 = 2149384192;
        c.S5 = (c.S5 - 13928);/* addiu $s5, $s5, -0x3668 */
        c.V0 = c.S1 << 16;/* sll $v0, $s1, 16 */
        // S1 counts up from 0, and each address uses the index sign-extended and doubled (<<16,
        // then >>15). Interrupts.Poll runs on every pass. A table with no zero entry leaves S1 at
        // 32.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);/* sra $v0, $v0, 15 */
            c.V0 = (c.V0 + c.S5);
            c.V0 = m.ReadU16((c.V0));
            if (c.V0 == 0)
            {
                c.V0 = c.S1 + 1;
                goto after_43;
            }
            c.V0 = c.S1 + 1;
            c.S1 = (c.V0);
            c.V0 = c.V0 << 16;/* sll $v0, $v0, 16 */
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)(32) ? 1 : 0);/* slti $v0, $v0, 0x20 */
            if (c.V0 != 0)
            {
                c.V0 = c.S1 << 16;
                continue;
            }
            goto after_44;
        }
    after_43:
        c.V0 = c.S1 << 16;
    after_44:
        c.V0 = c.S1 << 16;/* sll $v0, $s1, 16 */
        // S4 holds the free slot, and 32 means none was found, which destroys the entity. With a
        // slot, the offset-148 bit is set as in the earlier handler and a record is requested; a
        // result of −1 also destroys the entity.
        c.S4 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.S4 < (int)(32) ? 1 : 0);/* slti $v0, $s4, 0x20 */
        if (c.V0 != 0)
        {
            c.V0 = (uint)(short)m.ReadU16((c.S0 + 148));
            if (c.V0 == 0)
            {
                c.A0 = c.V0;
                goto after_45;
            }
            c.A0 = c.V0;
            c.A0 = c.A0 - 1;/* addiu $a0, $a0, -0x1 */
            c.A1 = c.A0 << 16;/* sll $a1, $a0, 16 */
            c.A1 = (uint)((int)c.A1 >> 19);
            c.A0 = c.A0 & 7;
            c.V0 = 1;
            c.At = 2147745792;
            c.At = (c.At + c.A1);/* addu $at, $at, $a1 */
            c.V1 = m.ReadU8((c.At - 16484));
            c.V0 = c.V0 << (int)((uint)c.A0 & 31);/* sllv $v0, $v0, $a0 */
            c.V1 = (c.V1 | c.V0);
            c.At = 2147745792;
            c.At = (c.At + c.A1);/* addu $at, $at, $a1 */
            m.WriteU8((c.At - 16484), (byte)(c.V1));
        after_45:
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = m.ReadU32((c.V0 - 14408));
            c.A1 = 1;
            c.RA = 2149304052;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            if (c.S3 != c.V0)
            {
                c.V1 = 8388608;/* lui $v1, 0x80 */
                goto after_46;
            }
            c.V1 = 8388608;/* lui $v1, 0x80 */
        }
        c.A0 = c.S0;
        c.RA = 2149304080;
        DestroyEntity_rno2(c, m);
        goto after_31;
    // Stores the record index at offset 100, sets bit 23 of word 52, marks the slot busy by
    // writing 480 into it, and keeps the slot number at offset 140 for later handlers.
    after_46:
        c.V0 = m.ReadU32((c.S0 + 52));
        m.WriteU32((c.S0 + 100), (c.S3));
        c.V0 = (c.V0 | c.V1);
        m.WriteU32((c.S0 + 52), (c.V0));
        c.V0 = c.S4 << 1;/* sll $v0, $s4, 1 */
        c.V0 = (c.V0 + c.S5);
        c.V1 = 480;
        m.WriteU16((c.V0), (ushort)(c.V1));
        // S2 below 169 reads halfwords 44 and 46 of the 52-byte entry S2 in the table held by one
        // global. S2 of 169 or more uses entry S2 − 169 of 32-byte entries from another global, so
        // S2 = 170 gives byte offset 32, and reads halfwords 24 and 26.
        c.V1 = c.S2 & 65535;
        c.V0 = (uint)((c.V1) < (169) ? 1 : 0);/* sltiu $v0, $v1, 0xA9 */
        if (c.V0 == 0)
        {
            m.WriteU16((c.S0 + 140), (ushort)(c.S1));
            goto after_47;
        }
        m.WriteU16((c.S0 + 140), (ushort)(c.S1));
        c.V0 = c.V1 << 1;/* sll $v0, $v1, 1 */
        c.V0 = (c.V0 + c.V1);
        c.V0 = c.V0 << 2;/* sll $v0, $v0, 2 */
        c.V0 = (c.V0 + c.V1);
        c.V1 = 2147745792;
        c.V1 = m.ReadU32((c.V1 - 14288));
        c.V0 = c.V0 << 2;/* sll $v0, $v0, 2 */
        c.V0 = (c.V0 + c.V1);
        c.A0 = m.ReadU16((c.V0 + 44));
        c.A1 = m.ReadU16((c.V0 + 46));
        goto after_48;
    after_47:
        c.S2 = (c.S2 - 169);
        c.V0 = c.S2 & 65535;
        c.V1 = 2147745792;
        c.V1 = m.ReadU32((c.V1 - 14284));
        c.V0 = c.V0 << 5;/* sll $v0, $v0, 5 */
        c.V0 = (c.V0 + c.V1);
        c.A0 = m.ReadU16((c.V0 + 24));
        c.A1 = m.ReadU16((c.V0 + 26));
    after_48:
        c.V0 = 2147745792;
        c.V0 = m.ReadU32((c.V0 - 14292));
        c.A2 = c.S4;
        c.RA = 2149304236;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S3 << 1;/* sll $v0, $s3, 1 */
        c.V0 = (c.V0 + c.S3);
        c.V0 = c.V0 << 2;/* sll $v0, $v0, 2 */
        c.V0 = (c.V0 + c.S3);
        c.V0 = c.V0 << 2;/* sll $v0, $v0, 2 */
        c.V1 = 2148007936;
        c.V1 = (c.V1 + 28652);/* addiu $v1, $v1, 0x6FEC */
        c.A3 = c.V0 + c.V1;
        // Derives four bytes from the slot: ((s & 7) << 4) | 1 and | 15, then ((s & 24) << 1) |
        // 129 and | 143. For example, slot 10 gives 33, 47, 145 and 159. Halfword 14 becomes 464
        // plus the slot.
        c.V1 = c.S1;
        c.A0 = c.V1 & 7;
        c.A0 = (c.A0 << 4);
        c.A1 = c.A0 | 1;
        c.A0 = c.A0 | 15;
        c.V1 = c.V1 & 24;
        c.V1 = c.V1 << 1;/* sll $v1, $v1, 1 */
        c.A2 = c.V1 | 129;
        c.V1 = c.V1 | 143;
        c.V0 = 26;
        m.WriteU16((c.A3 + 26), (ushort)(c.V0));
        c.V0 = c.S1 + 464;
        m.WriteU8((c.A3 + 49), (byte)(c.V1));
        m.WriteU8((c.A3 + 37), (byte)(c.V1));
        c.V1 = 128;
        m.WriteU16((c.A3 + 14), (ushort)(c.V0));
        c.V0 = 6;
        m.WriteU8((c.A3 + 36), (byte)(c.A1));
        m.WriteU8((c.A3 + 12), (byte)(c.A1));
        m.WriteU8((c.A3 + 48), (byte)(c.A0));
        m.WriteU8((c.A3 + 24), (byte)(c.A0));
        m.WriteU8((c.A3 + 25), (byte)(c.A2));
        m.WriteU8((c.A3 + 13), (byte)(c.A2));
        m.WriteU16((c.A3 + 38), (ushort)(c.V1));
        m.WriteU16((c.A3 + 50), (ushort)(c.V0));
        // Sets halfword 124 to 128, then joins the shared state increment at after_55 with the
        // current state in V0.
        c.V0 = m.ReadU16((c.S0 + 44));
        m.WriteU16((c.S0 + 124), (ushort)(c.V1));
        goto after_55;
// The same probe-above, probe-below and landing sequence as the nonzero-kind falling path,
// including the countdown of 240. It then runs the collision check and continues to the blink
// step.
L_9:
        c.V0 = m.ReadU32((c.S0 + 12));
        if ((int)c.V0 >= 0)
        {
            c.A2 = c.SP + 16;
            goto after_49;
        }
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A0 = (uint)(short)m.ReadU16((c.S0 + 2));
        c.A1 = (uint)(short)m.ReadU16((c.S0 + 6));
        c.V0 = 2147745792;
        c.V0 = m.ReadU32((c.V0 - 14404));
        c.A1 = (c.A1 - 7);/* addiu $a1, $a1, -0x7 */
        c.RA = 2149304428;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = m.ReadU32((c.SP + 16));
        c.V0 = (c.V0 & 5);/* andi $v0, $v0, 0x5 */
        if (c.V0 == 0)
        {
            goto after_50;
        }
        m.WriteU32((c.S0 + 12), (0));
    after_50:
    after_49:
        c.RA = 2149304460;
        func_801BA4BC(c, m);
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A0 = (uint)(short)m.ReadU16((c.S0 + 2));
        c.A1 = (uint)(short)m.ReadU16((c.S0 + 6));
        c.V0 = 2147745792;
        c.V0 = m.ReadU32((c.V0 - 14404));
        c.A1 = (c.A1 + 7);/* addiu $a1, $a1, 0x7 */
        c.RA = 2149304496;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = m.ReadU32((c.SP + 16));
        c.V0 = (c.V0 & 5);/* andi $v0, $v0, 0x5 */
        if (c.V0 == 0)
        {
            goto after_51;
        }
        c.V0 = m.ReadU32((c.S0 + 12));
        if ((int)c.V0 <= 0)
        {
            c.V0 = 240;
            goto after_51;
        }
        c.V0 = 240;
        m.WriteU32((c.S0 + 8), (0));
        m.WriteU32((c.S0 + 12), (0));
        c.A0 = m.ReadU16((c.SP + 40));
        c.V1 = m.ReadU16((c.S0 + 44));
        m.WriteU8((c.S0 + 128), (byte)(c.V0));
        c.V0 = m.ReadU16((c.S0 + 6));
        c.V1 = (c.V1 + 1);
        c.V0 = (c.V0 + c.A0);
        m.WriteU16((c.S0 + 6), (ushort)(c.V0));
        m.WriteU16((c.S0 + 44), (ushort)(c.V1));
        goto after_52;
    after_51:
        c.RA = 2149304584;
        RNO2_FallEntity(c, m);
    after_52:
        c.A0 = 2149056512;
        c.A0 = (c.A0 + 6000);/* addiu $a0, $a0, 0x1770 */
        c.A1 = 2;
        c.RA = 2149304600;
        RNO2_CheckFieldCollision(c, m);
        goto after_41;
// RNO2_PrizeDropFall2 gets A0 = 1 here. While bit 15 of offset 48 is set, the slot at offset 140
// is rewritten to 16 and the countdown does not move.
L_10:
        c.A0 = 1;
        c.RA = 2149304616;
        RNO2_PrizeDropFall2(c, m);
        c.V0 = m.ReadU16((c.S0 + 48));
        c.V0 = c.V0 & 32768;
        if (c.V0 != 0)
        {
            c.V1 = 16;
            goto after_53;
        }
        c.V1 = 16;
        // Otherwise byte 128 counts down. At 0 it is reloaded with 80 and the state advances
        // through after_55.
        c.V0 = m.ReadU8((c.S0 + 128));
        c.V0 = (c.V0 - 1);
        m.WriteU8((c.S0 + 128), (byte)(c.V0));
        c.V0 = (uint)(byte)(c.V0) & 255;
        if (c.V0 != 0)
        {
            c.V1 = 80;
            goto after_41;
        }
        c.V1 = 80;
        c.V0 = m.ReadU16((c.S0 + 44));
        m.WriteU8((c.S0 + 128), (byte)(c.V1));
    // Shared increment: V0 must already hold the state read from offset 44 on every path that
    // reaches it.
    after_55:
        c.V0 = c.V0 + 1;
        m.WriteU16((c.S0 + 44), (ushort)(c.V0));
        goto after_41;
    // The slot index at offset 140 is sign-extended and doubled to address the same table the slot
    // handler scanned.
    after_53:
        c.V0 = (uint)(short)m.ReadU16((c.S0 + 140));
        c.V0 = c.V0 << 1;/* sll $v0, $v0, 1 */
        c.At = 2149384192;
        c.At = (c.At + c.V0);/* addu $at, $at, $v0 */
        m.WriteU16((c.At - 13928), (ushort)(c.V1));
        goto after_41;
// Counts byte 128 down modulo 256, and a count of 0 destroys the entity. Otherwise halfword 50 of
// the record is set to 8 when bit 1 of the new count is set and to 2 when it is clear.
L_11:
        c.A0 = 1;
        c.RA = 2149304724;
        RNO2_PrizeDropFall2(c, m);
        c.V0 = m.ReadU8((c.S0 + 128));
        c.A0 = c.V0 + 255;
        c.V0 = c.A0;
        m.WriteU8((c.S0 + 128), (byte)(c.V0));
        c.V0 = (uint)(byte)(c.V0) & 255;
        if (c.V0 == 0)
        {
            goto after_58;
        }
        c.V1 = m.ReadU32((c.S0 + 100));
        c.V0 = c.V1 << 1;/* sll $v0, $v1, 1 */
        c.V0 = (c.V0 + c.V1);
        c.V0 = c.V0 << 2;/* sll $v0, $v0, 2 */
        c.V0 = (c.V0 + c.V1);
        c.V0 = c.V0 << 2;/* sll $v0, $v0, 2 */
        c.V1 = 2148007936;
        c.V1 = (c.V1 + 28652);/* addiu $v1, $v1, 0x6FEC */
        c.A3 = c.V0 + c.V1;
        c.V0 = c.A0 & 2;
        if (c.V0 == 0)
        {
            c.V0 = 8;
            goto after_56;
        }
        c.V0 = 8;
        m.WriteU16((c.A3 + 50), (ushort)(c.V0));
        goto after_41;
    after_56:
        c.V0 = 2;
        m.WriteU16((c.A3 + 50), (ushort)(c.V0));
        goto after_41;
// If the global word is nonzero, its companion word is passed to the release pointer and the
// global word is zeroed. Then the pointer at another global is called with A0 = 1660.
L_12:
        c.S1 = 2148073472;
        c.S1 = (c.S1 + 29712);
        c.V0 = m.ReadU32((c.S1));
        if (c.V0 != 0)
        {
            c.A0 = 2148073472;
            c.A0 = m.ReadU32((c.A0 + 29716));
            c.V0 = 2147745792;
            c.V0 = m.ReadU32((c.V0 - 14412));
            c.RA = 2149304880;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            m.WriteU32((c.S1), (0));
        }
        c.V0 = 2147745792;
        c.V0 = m.ReadU32((c.V0 - 14372));
        c.A0 = 1660;
        c.RA = 2149304904;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // Picks an entry from the same two tables as the slot handler: 52-byte entries with A1 = 0
        // below 169, 32-byte entries at S2 − 169 with A1 = 2 otherwise.
        c.A0 = c.S2 & 65535;
        c.V0 = (uint)((c.A0) < (169) ? 1 : 0);/* sltiu $v0, $a0, 0xA9 */
        if (c.V0 == 0)
        {
            c.V0 = c.A0 << 1;
            goto after_59;
        }
        c.V0 = c.A0 << 1;/* sll $v0, $a0, 1 */
        c.A1 = 0;
        c.V0 = (c.V0 + c.A0);
        c.V0 = c.V0 << 2;/* sll $v0, $v0, 2 */
        c.V0 = (c.V0 + c.A0);
        c.V1 = 2147745792;
        c.V1 = m.ReadU32((c.V1 - 14288));
        c.V0 = c.V0 << 2;/* sll $v0, $v0, 2 */
        goto after_60;
    after_59:
        c.S2 = (c.S2 - 169);
        c.A0 = c.S2 & 65535;
        c.A1 = 2;
        c.V1 = 2147745792;
        c.V1 = m.ReadU32((c.V1 - 14284));
        c.V0 = c.A0 << 5;/* sll $v0, $a0, 5 */
    after_60:
        c.V0 = (c.V0 + c.V1);
        c.V1 = 2147745792;
        c.V1 = m.ReadU32((c.V1 - 14260));
        // The first word of the chosen entry is read into S1 before the call through the pointer
        // at the next global. That word is then handed to RNO2_BottomCornerText with A1 = 1.
        c.S1 = m.ReadU32((c.V0));
        c.RA = 2149305000;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 1;
        c.RA = 2149305012;
        RNO2_BottomCornerText(c, m);
    // Destroy exit shared by the later handlers. Control still continues into the blink step,
    // which reads the entity's fields.
    after_58:
        c.A0 = c.S0;
        c.RA = 2149305020;
        DestroyEntity_rno2(c, m);
    after_41:
        c.V0 = m.ReadU16((c.S0 + 44));
        c.V0 = (uint)(int)((uint)(c.V0) < (uint)(2) ? 1 : 0);/* sltiu $v0, $v0, 0x2 */
        if (c.V0 == 0)
        {
            c.V0 = m.ReadU16((c.S0 + 124));
            if (c.V0 == 0)
            {
                goto after_61;
            }
            c.V0 = m.ReadU16((c.S0 + 124));
            c.V0 = c.V0 - 1;/* addiu $v0, $v0, -0x1 */
            m.WriteU16((c.S0 + 124), (ushort)(c.V0));
        after_61:
            c.A1 = m.ReadU16((c.S0 + 124));
            c.A0 = c.S0;
            c.RA = 2149305084;
            RNO2_BlinkItem(c, m);
        }
    // Final exit for the later handlers: reloads RA and S0 through S5 from stack slots and adds 96
    // to SP.
    after_31:
        c.RA = m.ReadU32((c.SP + 88));
        c.S5 = m.ReadU32((c.SP + 84));
        c.S4 = m.ReadU32((c.SP + 80));
        c.S3 = m.ReadU32((c.SP + 76));
        c.S2 = m.ReadU32((c.SP + 72));
        c.S1 = m.ReadU32((c.SP + 68));
        c.S0 = m.ReadU32((c.SP + 64));
        c.SP = c.SP + 96;
    }
}
