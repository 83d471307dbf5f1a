/*
 * Runs one frame of a multi-step special-attack routine for the object whose address arrives in
 * A0. CPU registers live in a CpuContext, and memory is reached through PSMemory. The halfword at
 * object +44 holds the current step. For steps 0–5, that step selects a code address from a table,
 * and each address is matched to a label in this method. Steps share state through fixed words
 * near 0x80180000: target coordinates, a chosen index, a script pointer, a countdown, and the last
 * animation result. Most paths end by calling func_80177524, which drives the animation, and its
 * result is read back on a later frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_tt_006
    {
        /// <summary>
        /// The prologue reserves 24 stack bytes and saves S0 and RA there. S0 then keeps the object
        /// pointer across every call below, and L_UpdateAnimation restores both registers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TT_006_UpdateServantSpecialAttack(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80180000u;
            // A nonzero word here causes the halfword read at 0x80070000+13308, minus 2, to be
            // written into object +36. For example, a read of 10 stores 8.
            c.V0 = mem.ReadU32(c.V0 - 31576);
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            if (c.V0 == 0)
            {
                mem.WriteU32(c.SP + 20, c.RA);
            }
            else
            {
                mem.WriteU32(c.SP + 20, c.RA);
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU16(c.V0 + 13308);
                c.V0 -= 2;
                mem.WriteU16(c.S0 + 36, unchecked((ushort)c.V0));
            }
            c.V1 = mem.ReadU16(c.S0 + 44);
            // Only steps 0–5 go through the jump table. Any higher step skips straight to
            // L_UpdateAnimation.
            c.V0 = c.V1 < 6 ? 1u : 0;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // The step is scaled by 4 to index 32-bit table entries. For example, step 3 reads
                // the word at 0x80170000+12+10192.
                c.V0 = c.V1 << 2;
                c.At = 0x80170000u;
                c.At += c.V0;
                c.V0 = mem.ReadU32(c.At + 10192);
                {
                    // The loaded address is compared against every known label by binary
                    // splitting. An address that matches none is passed to Dispatcher.Call, and
                    // this method then returns.
                    var jp = c.V0;
                    if (jp <= 0x80175510u)
                    {
                        if (jp <= 0x8017524Cu)
                        {
                            if (jp == 0x8017523Cu) goto L_8017523C;
                            if (jp == 0x8017524Cu) goto L_8017524C;
                        }
                        else
                        {
                            if (jp == 0x80175268u) goto L_80175268;
                            if (jp == 0x801753A0u) goto L_801753A0;
                            if (jp == 0x80175510u) goto L_80175510;
                        }
                    }
                    else if (jp <= 0x801756F0u)
                    {
                        if (jp == 0x80175538u) goto L_80175538;
                        if (jp == 0x801756E0u) goto L_801756E0;
                        if (jp == 0x801756F0u) goto L_801756F0;
                    }
                    else
                    {
                        if (jp == 0x801757A8u) goto L_801757A8;
                        if (jp == 0x801757D0u) goto L_801757D0;
                        if (jp == 0x801758F4u) goto L_801758F4;
                    }
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
// This is the first step, which runs the initializer and then only updates the animation.
L_8017523C:
                c.A0 = c.S0;
                c.RA = 0x80175244u;
                TT_006_ExecuteAbilityInitialize_tt_003(c, m);
                goto L_UpdateAnimation;
// The halfword at +20 of the object pointed to by +164 is saved in the shared word at -31756. The
// step advances, and control falls through into the approach step on the same frame.
L_8017524C:
                c.V0 = mem.ReadU32(c.S0 + 164);
                c.V1 = mem.ReadU16(c.S0 + 44);
                c.V0 = mem.ReadU16(c.V0 + 20);
                c.V1 += 1;
                mem.WriteU16(c.S0 + 44, unchecked((ushort)c.V1));
                c.At = 0x80180000u;
                mem.WriteU32(c.At - 31756, c.V0);
// func_80172B24 is given the current target pointer. A zero result asks
// TT_006_FindValidTarget_tt_003 for a new target. If that also returns zero, +164 is cleared and
// the attack ends.
L_80175268:
                c.A0 = mem.ReadU32(c.S0 + 164);
                c.RA = 0x80175274u;
                func_80172B24(c, m);
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x80175284u;
                    TT_006_FindValidTarget_tt_003(c, m);
                    if (c.V0 == 0)
                    {
                        mem.WriteU32(c.S0 + 164, c.V0);
                        goto L_EndAttack;
                    }
                    mem.WriteU32(c.S0 + 164, c.V0);
                }
                c.V0 = mem.ReadU32(c.S0 + 164);
                c.V1 = mem.ReadU32(c.V0);
                c.V0 = 0x80180000u;
                c.V0 = mem.ReadU32(c.V0 - 31756);
                c.At = 0x80180000u;
                mem.WriteU32(c.At - 31776, c.V1);
                // The aim point is the target's first word, offset by +0x200000 when -31756 is
                // nonzero and by -0x200000 when it is zero.
                if (c.V0 != 0)
                {
                    c.V0 = 0x200000u;
                }
                else
                {
                    c.V0 = 0x200000u;
                    c.V0 = 0xFFE00000u;
                }
                c.A3 = c.V1 + c.V0;
                c.A2 = 7 * 65536;
                c.V0 = mem.ReadU32(c.S0);
                c.V1 = mem.ReadU32(c.S0 + 164);
                c.V0 = c.A3 - c.V0;
                c.A1 = mem.ReadU32(c.V1 + 4);
                c.V1 = mem.ReadU32(c.S0 + 4);
                // Each axis moves one eighth of the remaining distance per frame, using an
                // arithmetic shift. For example, a gap of 0x80000 gives a step of 0x10000 at +8,
                // and the sign is kept for negative gaps.
                c.V0 = (uint)((int)c.V0 >> 3);
                mem.WriteU32(c.S0 + 8, c.V0);
                c.V0 = mem.ReadU32(c.S0 + 8);
                c.A0 = mem.ReadU32(c.S0 + 8);
                c.V1 = c.A1 - c.V1;
                c.V1 = (uint)((int)c.V1 >> 3);
                mem.WriteU32(c.S0 + 12, c.V1);
                c.V1 = mem.ReadU32(c.S0);
                // Flag +20 is set to 1 when the horizontal step is zero or negative, and to 0
                // otherwise.
                c.V0 = (uint)((int)c.V0 < 1 ? 1u : 0);
                mem.WriteU16(c.S0 + 20, unchecked((ushort)c.V0));
                c.V0 = mem.ReadU32(c.S0 + 4);
                c.V1 = c.V1 + c.A0;
                c.A0 = mem.ReadU32(c.S0 + 12);
                // A2 becomes 0x7FFFF, which is the horizontal closeness threshold used below.
                c.A2 |= 0xFFFF;
                c.At = 0x80180000u;
                mem.WriteU32(c.At - 31776, c.A3);
                c.At = 0x80180000u;
                mem.WriteU32(c.At - 31772, c.A1);
                mem.WriteU32(c.S0, c.V1);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.A3 - c.V1;
                // The absolute horizontal gap after the move is stored at -31768, and the vertical
                // gap is stored at -31764.
                if ((int)c.V1 < 0)
                {
                    c.V1 = (uint)(0 - c.V1);
                }
                mem.WriteU32(c.S0 + 4, c.V0);
                c.V0 = mem.ReadU32(c.S0 + 4);
                c.A2 = (uint)((int)c.A2 < (int)c.V1 ? 1u : 0);
                c.At = 0x80180000u;
                mem.WriteU32(c.At - 31768, c.V1);
                c.A1 = c.A1 - c.V0;
                if ((int)c.A1 < 0)
                {
                    c.A1 = (uint)(0 - c.A1);
                }
                c.At = 0x80180000u;
                mem.WriteU32(c.At - 31764, c.A1);
                // While the horizontal gap exceeds 0x7FFFF or the vertical gap exceeds 0xFFFF, the
                // step stays the same and the approach repeats next frame.
                if (c.A2 != 0)
                {
                    c.V0 = 0xFFFF;
                    goto L_UpdateAnimation;
                }
                c.V0 = 0xFFFF;
                c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1u : 0);
                if (c.V0 != 0)
                {
                    goto L_UpdateAnimation;
                }
                // Once the object is close on both axes, +20 is overwritten with the saved -31756
                // value and the step advances.
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V1 = 0x80180000u;
                c.V1 = mem.ReadU16(c.V1 - 31756);
                c.V0 += 1;
                mem.WriteU16(c.S0 + 20, unchecked((ushort)c.V1));
                mem.WriteU16(c.S0 + 44, unchecked((ushort)c.V0));
                goto L_UpdateAnimation;
// The chosen index is stored at -31752, replacing the raw random byte, before the choice is
// applied.
L_StoreChoice:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.At = 0x80180000u;
                mem.WriteU32(c.At - 31752, c.V0);
                goto L_ApplyChoice;
L_801753A0:
                c.RA = 0x801753A8u;
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                // Adding 255 before the arithmetic shift for negative values makes this a C-style
                // remainder. The value at -31752 becomes rand() % 256; for example, 300 gives 44.
                if ((int)c.V1 >= 0)
                {
                    c.A2 = c.V1;
                }
                else
                {
                    c.A2 = c.V1;
                    c.A2 = c.V1 + 255;
                }
                c.V0 = 0x66660000u;
                c.A0 = 0x80180000u;
                c.A0 = mem.ReadU32(c.A0 - 31640);
                c.V0 |= 0x6667;
                {
                    // Multiplying by 0x66666667, keeping HI >> 2, and subtracting the sign bit is
                    // signed division by 10. For example, 37 gives 3.
                    long prod = (long)(int)c.A0 * (long)(int)c.V0;
                    c.LO = (uint)(prod); c.HI = (uint)((ulong)prod >> 32);
                }
                c.A1 = 1;
                c.V0 = (uint)((int)c.A2 >> 8);
                c.V0 = c.V0 << 8;
                c.V0 = c.V1 - c.V0;
                c.A0 = (uint)((int)c.A0 >> 31);
                c.At = 0x80180000u;
                mem.WriteU32(c.At - 31752, c.V0);
                c.V1 = c.HI;
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V1 = c.V1 - c.A0;
                // The quotient is multiplied by 12 (shift, add, shift) to select a 12-byte row of
                // five halfwords starting at 0x80170000+6042.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80170000u;
                c.V1 = c.V1 + 6042;
                c.A0 = c.V0 + c.V1;
                // The loop scans up to five halfwords. It picks the first entry that is not below
                // the random value, and its position (0–4) becomes the choice. If all five are
                // below, the loop exits without storing a choice.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (uint)(short)mem.ReadU16(c.A0);
                    c.V1 = 0x80180000u;
                    c.V1 = mem.ReadU32(c.V1 - 31752);
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1u : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.A1 - 1;
                        goto L_StoreChoice;
                    }
                    c.V0 = c.A1 - 1;
                    c.A1 = c.A1 + 1;
                    c.V0 = (uint)((int)c.A1 < 6 ? 1u : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A0 = c.A0 + 2;
                }
                c.A0 = c.A0 + 2;
// The choice times 12 selects a 12-byte record at 0x80170000+6320. Its first word is passed to
// func_8017283C, its second word (times 4) indexes a word table at +6868 for the first indirect
// call, and its third word feeds the second indirect call.
L_ApplyChoice:
                c.V1 = 0x80180000u;
                c.V1 = mem.ReadU32(c.V1 - 31752);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 0x80170000u;
                c.At = c.At + c.V0;
                c.A1 = mem.ReadU32(c.At + 6320);
                c.A0 = c.S0;
                c.RA = 0x80175464u;
                func_8017283C(c, m);
                c.V1 = 0x80180000u;
                c.V1 = mem.ReadU32(c.V1 - 31752);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 0x80170000u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 6324);
                c.V0 = c.V0 << 2;
                c.At = 0x80170000u;
                c.At = c.At + c.V0;
                c.A0 = mem.ReadU32(c.At + 6868);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.RA = 0x801754B0u;
                // These calls go through function pointers read from 0x80040000-14372 and
                // 0x80040000-14220. They are reached only via Dispatcher.Call.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S0;
                c.V1 = 0x80180000u;
                c.V1 = mem.ReadU32(c.V1 - 31752);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 0x80170000u;
                c.At = c.At + c.V0;
                c.A1 = mem.ReadU32(c.At + 6328);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14220);
                c.A3 = 0x80180000u;
                c.A3 = c.A3 - 31640;
                c.A2 = 1;
                c.RA = 0x801754F0u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S0;
                c.A2 = 0x80180000u;
                c.A2 = mem.ReadU32(c.A2 - 31752);
                c.A1 = 218;
                c.RA = 0x80175504u;
                func_80177EA4(c, m);
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V0 += 1;
                goto L_AdvanceStep;
// This step waits until the previous frame's func_80177524 result, saved at -31760, equals
// 0xFFFFFFFE. Then it clears counter +140 and advances.
L_80175510:
                c.V1 = 0x80180000u;
                c.V1 = mem.ReadU32(c.V1 - 31760);
                c.V0 = 4294967294u;
                if (c.V1 != c.V0)
                {
                    goto L_UpdateAnimation;
                }
                c.V0 = mem.ReadU16(c.S0 + 44);
                mem.WriteU16(c.S0 + 140, unchecked((ushort)0));
                c.V0 += 1;
L_AdvanceStep:
                mem.WriteU16(c.S0 + 44, unchecked((ushort)c.V0));
                goto L_UpdateAnimation;
// The horizontal velocity is set to +0x2000 when flag +20 is nonzero and to -0x2000 when it is
// zero. The vertical velocity is fixed at -0x4000, and both are added to the position each frame.
L_80175538:
                c.V0 = mem.ReadU16(c.S0 + 20);
                if (c.V0 == 0)
                {
                    c.V1 = 0xFFFFE000u;
                }
                else
                {
                    c.V1 = 0xFFFFE000u;
                    c.V1 = 0x2000;
                }
                mem.WriteU32(c.S0 + 8, c.V1);
                c.V1 = mem.ReadU32(c.S0);
                c.A0 = mem.ReadU32(c.S0 + 8);
                c.V0 = 0xFFFFC000u;
                mem.WriteU32(c.S0 + 12, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 140);
                c.V1 = c.V1 + c.A0;
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 140, unchecked((ushort)c.V0));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                mem.WriteU32(c.S0, c.V1);
                c.V1 = mem.ReadU32(c.S0 + 4);
                c.A0 = mem.ReadU32(c.S0 + 12);
                // Counter +140 was zeroed in the previous step. After incrementing, values up to
                // 30 keep moving, and reaching 31 ends the attack.
                c.V0 = (uint)((int)c.V0 < 31 ? 1u : 0);
                c.V1 = c.V1 + c.A0;
                if (c.V0 != 0)
                {
                    mem.WriteU32(c.S0 + 4, c.V1);
                    goto L_UpdateAnimation;
                }
                mem.WriteU32(c.S0 + 4, c.V1);
// Ending the attack writes 209 into +38 and resets the step to 0, so the next frame starts from
// the initializer.
L_EndAttack:
                c.V0 = 209;
                mem.WriteU16(c.S0 + 38, unchecked((ushort)c.V0));
                mem.WriteU16(c.S0 + 44, unchecked((ushort)0));
            }
// Two table addresses at 0x80170000+7500 and +7540 are passed to func_80177524. Its result is
// saved at -31760 for the wait step.
L_UpdateAnimation:
            c.A1 = 0x80170000u;
            c.A1 = c.A1 + 7500;
            c.A2 = 0x80170000u;
            c.A2 = c.A2 + 7540;
            c.A0 = c.S0;
            c.RA = 0x801755B8u;
            func_80177524(c, m);
            c.At = 0x80180000u;
            mem.WriteU32(c.At - 31760, c.V0);
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
L_801756E0:
            c.A0 = c.S0;
            c.RA = 0x801756E8u;
            TT_006_ExecuteAbilityInitialize_tt_003(c, m);
            goto L_CommonTail;
// Whole-unit differences (>> 16) between the point at -31748/-31744 and the object are squared and
// summed, then shifted left by 12 for SquareRoot12. For example, gaps of 3 and 4 units give 25.
L_801756F0:
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 - 31748);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V0 - c.V1;
            c.V0 = (uint)((int)c.V0 >> 16);
            {
                long prod = (long)(int)c.V0 * (long)(int)c.V0;
                c.LO = (uint)(prod); c.HI = (uint)((ulong)prod >> 32);
            }
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 - 31744);
            c.V1 = mem.ReadU32(c.S0 + 4);
            c.A0 = c.LO;
            c.V0 = c.V0 - c.V1;
            c.V0 = (uint)((int)c.V0 >> 16);
            {
                long prod = (long)(int)c.V0 * (long)(int)c.V0;
                c.LO = (uint)(prod); c.HI = (uint)((ulong)prod >> 32);
            }
            c.V0 = mem.ReadU32(c.S0 + 8);
            c.V0 = (uint)((int)c.V0 < 1 ? 1u : 0);
            mem.WriteU16(c.S0 + 20, unchecked((ushort)c.V0));
            c.V0 = c.LO;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 12;
            c.RA = 0x80175748u;
            SoTN_main.SquareRoot12(c, m);
            // The attack proceeds only when the root, shifted right by 12, is below 16. Otherwise
            // the object keeps waiting in this step.
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = (uint)((int)c.V0 < 16 ? 1u : 0);
            if (c.V0 == 0)
            {
                goto L_CommonTail;
            }
            // Subtracting 32 and comparing unsigned accepts only 32..52. Values below 32 wrap to
            // large numbers and fail.
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU32(c.V0 + 29856);
            c.V0 = c.V0 - 32;
            c.V0 = (uint)(c.V0 < 21 ? 1u : 0);
            if (c.V0 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                mem.WriteU16(c.S0 + 20, unchecked((ushort)0));
                // A value outside that range clears +20 and selects the script at 0x80170000+7760.
                // A value inside the range sets +20 to 1 and selects +7768.
                c.V0 = 0x80170000u;
                c.V0 = mem.ReadU32(c.V0 + 7760);
                goto L_StoreScript;
            }
            mem.WriteU16(c.S0 + 20, unchecked((ushort)c.V0));
            c.V0 = 0x80170000u;
            c.V0 = mem.ReadU32(c.V0 + 7768);
L_StoreScript:
            c.At = 0x80180000u;
            mem.WriteU32(c.At - 31736, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 += 1;
            goto L_StoreStep;
// The script's first halfword becomes the countdown at -31732. The word at 0x80040000-14152 is
// cleared while the script starts.
L_801757A8:
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 - 31736);
            c.V1 = mem.ReadU16(c.S0 + 44);
            c.V0 = mem.ReadU16(c.V0);
            c.V1 += 1;
            c.At = 0x80040000u;
            mem.WriteU32(c.At - 14152, 0u);
            mem.WriteU16(c.S0 + 44, unchecked((ushort)c.V1));
            c.At = 0x80180000u;
            mem.WriteU16(c.At - 31732, unchecked((ushort)c.V0));
L_801757D0:
            c.V0 = 0x80180000u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 - 31732);
            // A countdown of zero or more goes to the timer check. A negative countdown waits
            // until the word at 0x80170000+10132 reaches 5 or more, then applies the entry at
            // script+2 and advances the step.
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.V0;
                goto L_CheckTimer;
            }
            c.A0 = c.V0;
            c.V0 = 0x80170000u;
            c.V0 = mem.ReadU32(c.V0 + 10132);
            c.V0 = (uint)((int)c.V0 < 5 ? 1u : 0);
            if (c.V0 != 0)
            {
                goto L_CommonTail;
            }
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 - 31736);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 2);
            c.A0 = c.S0;
            c.RA = 0x80175814u;
            func_8017283C(c, m);
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V1 = 1;
            c.At = 0x80040000u;
            mem.WriteU32(c.At - 14152, c.V1);
            c.V0 += 1;
L_StoreStep:
            mem.WriteU16(c.S0 + 44, unchecked((ushort)c.V0));
            goto L_CommonTail;
L_CheckTimer:
            c.V1 = 0x80170000u;
            c.V1 = mem.ReadU32(c.V1 + 10132);
            c.V0 = 4;
            // The countdown is decremented only when the word at 0x80170000+10132 equals 4 or is
            // at least 99. Any other value holds it unchanged.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 99 ? 1u : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 99 ? 1u : 0);
                if (c.V0 != 0)
                {
                    goto L_RunScriptEntry;
                }
            }
            c.V0 = c.A0 - 1;
            c.At = 0x80180000u;
            mem.WriteU16(c.At - 31732, unchecked((ushort)c.V0));
// Once the countdown goes negative, the current 6-byte entry is run. Its second halfword goes to
// func_8017283C, and a nonzero third halfword is passed on to func_80177EA4 only if
// func_80177770(0, 217) returns zero.
L_RunScriptEntry:
            c.V0 = 0x80180000u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 - 31732);
            if ((int)c.V0 >= 0)
            {
                goto L_CommonTail;
            }
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 - 31736);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 2);
            c.A0 = c.S0;
            c.RA = 0x80175884u;
            func_8017283C(c, m);
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 - 31736);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 4);
            if (c.V0 == 0)
            {
                c.A0 = 0;
            }
            else
            {
                c.A0 = 0;
                c.A1 = 217;
                c.RA = 0x801758A8u;
                func_80177770(c, m);
                if (c.V0 != 0)
                {
                    c.A0 = c.S0;
                }
                else
                {
                    c.A0 = c.S0;
                    c.V0 = 0x80180000u;
                    c.V0 = mem.ReadU32(c.V0 - 31736);
                    c.A2 = (uint)(short)mem.ReadU16(c.V0 + 4);
                    c.A1 = 217;
                    c.RA = 0x801758C8u;
                    func_80177EA4(c, m);
                }
            }
            // The script pointer advances by 6, and the next entry's first halfword becomes the
            // new countdown.
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 - 31736);
            c.V1 = c.V0 + 6;
            c.At = 0x80180000u;
            mem.WriteU32(c.At - 31736, c.V1);
            c.V0 = mem.ReadU16(c.V0 + 6);
            c.At = 0x80180000u;
            mem.WriteU16(c.At - 31732, unchecked((ushort)c.V0));
            goto L_CommonTail;
// Counter +146 is incremented and sign-extended. The step ends with 209 at +38 once the counter
// reaches 121.
L_801758F4:
            c.V0 = mem.ReadU16(c.S0 + 146);
            c.V0 += 1;
            mem.WriteU16(c.S0 + 146, unchecked((ushort)c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 121 ? 1u : 0);
            if (c.V0 != 0)
            {
                c.V0 = 209;
            }
            else
            {
                c.V0 = 209;
                mem.WriteU16(c.S0 + 38, unchecked((ushort)c.V0));
                mem.WriteU16(c.S0 + 44, unchecked((ushort)0));
            }
// If the object at -31572 exists and its +38 halfword is zero, the flag at -14152 is set and this
// attack ends. The object returned by func_80177770(0, 217) then has its step forced to 7 when
// that step is below 5.
L_CommonTail:
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 - 31572);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.V0 + 38);
                if (c.V0 != 0)
                {
                    c.A0 = 0;
                }
                else
                {
                    c.A0 = 0;
                    c.A1 = 217;
                    c.V0 = 1;
                    c.At = 0x80040000u;
                    mem.WriteU32(c.At - 14152, c.V0);
                    c.V0 = 209;
                    mem.WriteU16(c.S0 + 38, unchecked((ushort)c.V0));
                    mem.WriteU16(c.S0 + 44, unchecked((ushort)0));
                    c.RA = 0x80175964u;
                    func_80177770(c, m);
                    c.V1 = c.V0;
                    if (c.V1 != 0)
                    {
                        c.V0 = mem.ReadU16(c.V1 + 44);
                        c.V0 = (uint)(c.V0 < 5 ? 1u : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = 7;
                        }
                        else
                        {
                            c.V0 = 7;
                            mem.WriteU16(c.V1 + 44, unchecked((ushort)c.V0));
                        }
                    }
                }
            }
            c.V1 = mem.ReadU32(c.S0 + 76);
            c.V0 = 0x80170000u;
            c.V0 = mem.ReadU32(c.V0 + 7568);
            // The word at -31568 is set to 1 only when +76 matches the word at 0x80170000+7568 and
            // +80 equals 8.
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.V1 = mem.ReadU16(c.S0 + 80);
                c.V0 = 8;
                if (c.V1 != c.V0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    c.At = 0x80180000u;
                    mem.WriteU32(c.At - 31568, c.V0);
                }
            }
            // The animation update here runs with A1 = 0, and only the second table address is
            // passed.
            c.A2 = 0x80170000u;
            c.A2 = c.A2 + 7540;
            c.A1 = 0;
            c.RA = 0x801759C8u;
            func_80177524(c, m);
            c.RA = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP += 32;
        }

        /// <summary>
        /// The body is empty, so a call leaves the context and memory unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801755D4(CpuContext c, IMemory m)
        {
        }

        /// <summary>
        /// The body is empty, so a call leaves the context and memory unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801755DC(CpuContext c, IMemory m)
        {
        }
    }
}
