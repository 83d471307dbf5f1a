/*
 * These routines act on entity records kept in emulated console memory, passing arguments and
 * results through CpuContext registers and reading and writing fields through PSMemory at fixed
 * offsets from an entity pointer in A0. SetAnimationFrame_tt_002 is the shared helper: it turns an
 * index into a pointer from a fixed table and stores it in the entity.
 * ExecuteAbilityInitialize_tt_002 and SelectAnimationFrame call it as they step an entity through
 * states. ExecuteAbilityInitialize_tt_002 is keyed by the halfword at 0x26, and
 * SelectAnimationFrame by the state at 0x80 and the words at 0x8 and 0xC. CreateEventEntity_Local
 * claims a free slot in a fixed entity array and seeds it from a source entity. Every routine that
 * makes calls saves RA and the S registers it uses on the emulated stack and restores them before
 * returning.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_tt_002
    {
        /// <summary>
        /// Expects the entity in A0 and an index in A1, which is scaled to a word offset into the
        /// pointer table at 0x80172B14. For example, A1 = 0xE gives offset 0x38, so the pointer is
        /// read from 0x80172B4C. The halfwords at 0x50 and 0x52 are zeroed only when the new
        /// pointer differs from the one stored at 0x4C, so repeating the same index keeps those
        /// counters running.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAnimationFrame_tt_002(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.A1 <<= 2;
            c.V0 = p.ReadU32(c.A0 + 0x4C);
            c.At = unchecked((uint)((0x8017 << 16)));
            c.At = unchecked(c.At + c.A1);
            c.V1 = p.ReadU32(c.At + 0x2B14);
            if (c.V0 != c.V1)
            {
                p.WriteU32(c.A0 + 0x4C, c.V1);
                p.WriteU16(c.A0 + 0x50, 0);
                p.WriteU16(c.A0 + 0x52, 0);
            }
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void unused_39C8(CpuContext c, IMemory m)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExecuteAbilityInitialize_tt_002(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            // A 0x18-byte frame holds S0 and RA, because the calls to SetAnimationFrame_tt_002 and
            // rand overwrite RA. L_Finish restores both.
            c.SP = unchecked((uint)((int)(c.SP) + 0xFFFFFFE8u));
            p.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 0x14, c.RA);
            c.V0 = (uint)(int)(short)(p.ReadU16(c.S0 + 0x7E));
            if (c.V0 != 0)
            {
                c.V0 = unchecked(/* 216 */ 0x000000D8u);
            }
            else
            {
                c.V0 = unchecked(/* 216 */ 0x000000D8u);
                c.V1 = p.ReadU16(c.S0 + 0x26);
                // On this path only IDs 0xD8 and 0xD1 reach L_StartWithRandomPhase, and 0xD9
                // reaches L_SetVelocity. Every other ID goes straight to L_Finish.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)(c.V1) < 0xD9 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)(c.V1) < 0xD9 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = unchecked(/* 209 */ 0x000000D1u);
                    }
                    else
                    {
                        c.V0 = unchecked(/* 209 */ 0x000000D1u);
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 0x0C020000u;
                            goto L_StartWithRandomPhase;
                        }
                        c.V0 = 0x0C020000u;
                        goto L_Finish;
                    }
                    c.V0 = unchecked(/* 217 */ 0x000000D9u);
                    if (c.V1 != c.V0)
                    {
                        goto L_Finish;
                    }
                    goto L_SetVelocity;
                }
                c.V0 = 0x0C020000u;
            L_StartWithRandomPhase:
                p.WriteU32(c.S0 + 0x34, c.V0);
                c.A0 = c.S0;
                c.A1 = 0x0000000Eu;
                c.RA = 0x80173A40u;
                SetAnimationFrame_tt_002(c, m);
                c.RA = 0x80173A48u;
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                // These steps take the remainder of rand's result by 4096, truncated toward zero.
                // For example, 0x1234 >> 12 = 1, then 1 << 12 = 0x1000, and 0x1234 - 0x1000 =
                // 0x234. A negative value gets 0xFFF added before the shift, so the remainder
                // keeps its sign.
                if ((int)c.V1 >= 0)
                {
                    c.V0 = (uint)((int)c.V0 >> 12);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V0 = unchecked(c.V1 + 0x00000FFFu);
                    c.V0 = (uint)((int)c.V0 >> 12);
                }
                c.V0 <<= 12;
                c.V0 = unchecked(c.V1 - c.V0);
                p.WriteU16(c.S0 + 0x84, (ushort)c.V0);
                // The constants 8, 0 and 0x20 go to 0x88, 0x86 and 0x8A. The step at 0x2C is
                // loaded so that L_IncrementStep advances it by one.
                c.V0 = 0x00000008u;
                p.WriteU16(c.S0 + 0x88, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S0 + 0x2C);
                c.V1 = 0x00000020u;
                p.WriteU16(c.S0 + 0x86, 0);
                p.WriteU16(c.S0 + 0x8A, (ushort)c.V1);
                goto L_IncrementStep;
            }
            c.V0 = p.ReadU16(c.S0 + 0x26);
            // The subtraction combined with the unsigned compare accepts only IDs 0xD1 through
            // 0xDB. Lower IDs wrap to large unsigned values and fail the test. For example, ID
            // 0xD4 gives index 3, so the target is read from 0x80173684.
            c.V1 = unchecked(c.V0 - 0x000000D1u);
            c.V0 = (uint)(c.V1 < 0x0000000Bu ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L_Finish;
            }
            c.V0 = c.V1 << 2;
            c.At = unchecked((uint)((0x8017 << 16)));
            c.At = unchecked(c.At + c.V0);
            c.V0 = p.ReadU32(c.At + 0x3678);
            // Table entries are target addresses, and the four recognised ones map to labels here.
            // Any other address goes through Dispatcher.Call and returns immediately, without
            // reaching L_Finish.
            switch (c.V0)
            {
                case 0x80173AB4u:
                    goto L_SetTimer;
                case 0x80173ABCu:
                    goto L_StartAttack;
                case 0x80173ADCu:
                    goto L_SetVelocity;
                case 0x80173AF0u:
                    goto L_Finish;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        // L_SetTimer writes 120 to 0x96 and then falls into L_StartAttack. Both paths therefore
        // set animation index 0xE and advance the step by one.
        L_SetTimer:
            c.V0 = 0x00000078u;
            p.WriteU16(c.S0 + 0x96, (ushort)c.V0);
        L_StartAttack:
            c.A0 = c.S0;
            c.A1 = 0x0000000Eu;
            c.V0 = 0x0C020000u;
            p.WriteU32(c.S0 + 0x34, c.V0);
            c.RA = 0x80173AD0u;
            SetAnimationFrame_tt_002(c, m);
            c.V0 = p.ReadU16(c.S0 + 0x2C);
            c.V0 = unchecked(c.V0 + 0x00000001);
            goto L_StoreStep;
        // Sets the 0x34 word and advances the step, but leaves the animation unchanged.
        L_SetVelocity:
            c.V0 = p.ReadU16(c.S0 + 0x2C);
            c.V1 = 0x0C020000u;
            p.WriteU32(c.S0 + 0x34, c.V1);
        L_IncrementStep:
            c.V0 = unchecked(c.V0 + 0x00000001);
        L_StoreStep:
            p.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        // The cleared global word is at 0x80180000 - 0x6CE4 = 0x8017931C. Copying 0x26 into 0x7E
        // means the next call with a nonzero ID takes the table path.
        L_Finish:
            c.V0 = p.ReadU16(c.S0 + 0x26);
            c.At = unchecked((uint)((0x8018 << 16)));
            p.WriteU32(unchecked(c.At - 0x6CE4u), 0);
            p.WriteU16(c.S0 + 0x7E, (ushort)c.V0);
            c.RA = p.ReadU32(c.SP + 0x14);
            c.S0 = p.ReadU32(c.SP + 0x10);
            c.SP = unchecked((uint)((int)(c.SP) + 0x18));
            return;
        }

        /// <summary>
        /// Arguments are a source entity in A0, an ID in A1 stored at 0x26, and a value in A2
        /// stored at 0x30.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEventEntity_Local(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = unchecked((uint)((int)(c.SP) + 0xFFFFFFD8u));
            p.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = c.A1;
            p.WriteU32(c.SP + 0x1C, c.S3);
            c.S3 = c.A2;
            c.A0 = unchecked(0x00000000u + 0x00000000u);
            p.WriteU32(c.SP + 0x10, c.S0);
            // The slots are 0xBC bytes apart, and only three are examined: 0x80073784, 0x80073840
            // and 0x800738FC. The first slot whose halfword at 0x26 is zero is taken.
            c.S0 = unchecked((uint)((0x8007 << 16)));
            c.S0 = unchecked(c.S0 + 0x00003784u);
            p.WriteU32(c.SP + 0x20, c.RA);
            while (true)
            {
                // Interrupts are polled on every pass of the scan.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = c.S0;
                c.V0 = p.ReadU16(c.V1 + 0x26);
                if (c.V0 == 0)
                {
                    c.A0 = unchecked(c.A0 + 0x00000001);
                    goto L_800ABFA0;
                }
                c.A0 = unchecked(c.A0 + 0x00000001);
                c.V0 = (uint)((int)(c.A0) < 0x3 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S0 = unchecked(c.V1 + 0x000000BC);
            }
            // When all three slots are busy, nothing is written. This S0 value is overwritten when
            // the epilogue restores the saved S0.
            c.S0 = unchecked(c.V1 + 0x000000BC);
            goto L_800ABFFC;
        L_800ABFA0:
            c.A0 = c.S0;
            c.RA = 0x80173B74u;
            // DestroyEntity_tt_002 runs on the chosen slot before any of the field writes below.
            DestroyEntity_tt_002(c, m);
            p.WriteU16(c.S0 + 0x26, (ushort)c.S2);
            // Halfwords 0x24 and 0x14 and words 0x0 and 0x4 are copied from the source entity.
            // 0x8C receives the source pointer itself, and 0x34 receives 0x04000000.
            c.V0 = p.ReadU16(c.S1 + 0x24);
            p.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            c.V1 = p.ReadU16(c.S1 + 0x14);
            c.V0 = unchecked((uint)((0x400) << 16));
            p.WriteU32(c.S0 + 0x34, c.V0);
            p.WriteU16(c.S0 + 0x14, (ushort)c.V1);
            c.V0 = p.ReadU32(c.S1 + 0x0);
            p.WriteU32(c.S0 + 0x0, c.V0);
            c.V0 = p.ReadU32(c.S1 + 0x4);
            p.WriteU32(c.S0 + 0x8C, c.S1);
            p.WriteU16(c.S0 + 0x30, (ushort)c.S3);
            p.WriteU32(c.S0 + 0x4, c.V0);
        L_800ABFFC:
            c.RA = p.ReadU32(c.SP + 0x20);
            c.S3 = p.ReadU32(c.SP + 0x1C);
            c.S2 = p.ReadU32(c.SP + 0x18);
            c.S1 = p.ReadU32(c.SP + 0x14);
            c.S0 = p.ReadU32(c.SP + 0x10);
            c.SP = unchecked((uint)((int)(c.SP) + 0x28));
            return;
        }

        /// <summary>
        /// The entity arrives in A0. The routine compares the magnitudes of the signed words at 0x8
        /// and 0xC, uses the state at 0x80 to choose an animation index, and keeps that state in
        /// step with the change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SelectAnimationFrame(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = unchecked((uint)((int)(c.SP) + 0xFFFFFFE8u));
            p.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 0x14, c.RA);
            c.A1 = p.ReadU32(c.S0 + 0xC);
            c.V0 = p.ReadU32(c.S0 + 0x8);
            // A0 becomes |word 0xC| and V1 becomes |word 0x8|.
            if ((int)c.A1 >= 0)
            {
                c.A0 = c.A1;
            }
            else
            {
                c.A0 = c.A1;
                c.A0 = unchecked(0x00000000u - c.A0);
            }
            if ((int)c.V0 >= 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V1 = unchecked(0x00000000u - c.V1);
            }
            // The 0xC branch is taken only when |0xC| is strictly larger, so ties go to the 0x8
            // branch.
            c.V0 = (uint)((int)(c.V1) < (int)(c.A0) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = unchecked(/* 32767 */ 0x00007FFFu);
            }
            else
            {
                // If |0xC| ≤ 0x7FFF, state 1 resets to 0 with index 0x29, and state 2 resets to 0
                // with index 0xE. If |0xC| > 0x10000, the state becomes 2, with index 0xC when 0xC
                // is negative and 0xB otherwise. Magnitudes from 0x8000 to 0x10000 change nothing.
                c.V0 = unchecked(/* 32767 */ 0x00007FFFu);
                c.V0 = (uint)((int)(c.V0) < (int)(c.A0) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = unchecked((uint)((0x1) << 16));
                }
                else
                {
                    c.V0 = unchecked((uint)((0x1) << 16));
                    c.V1 = (uint)(int)(short)(p.ReadU16(c.S0 + 0x80));
                    c.V0 = unchecked(0x00000000u + 0x00000001u);
                    if (c.V1 != c.V0)
                    {
                        c.V0 = unchecked(0x00000000u + 0x00000002u);
                    }
                    else
                    {
                        c.V0 = unchecked(0x00000000u + 0x00000002u);
                        p.WriteU16(c.S0 + 0x80, 0);
                        c.A0 = c.S0;
                        c.A1 = unchecked(0x00000000u + 0x00000029u);
                        c.RA = 0x80173C38u;
                        SetAnimationFrame_tt_002(c, m);
                        goto L_800BA1A4;
                    }
                    if (c.V1 != c.V0)
                    {
                        c.A0 = c.S0;
                        goto L_800BA1A4;
                    }
                    c.A0 = c.S0;
                    p.WriteU16(c.S0 + 0x80, 0);
                    c.A1 = unchecked(0x00000000u + 0x0000000Eu);
                    c.RA = 0x80173C54u;
                    SetAnimationFrame_tt_002(c, m);
                    goto L_800BA1A4;
                }
                c.V0 = (uint)((int)(c.V0) < (int)(c.A0) ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L_800BA1A4;
                }
                if ((int)c.A1 < 0)
                {
                    c.V0 = unchecked(0x00000000u + 0x00000002u);
                }
                else
                {
                    c.V0 = unchecked(0x00000000u + 0x00000002u);
                    p.WriteU16(c.S0 + 0x80, (ushort)c.V0);
                    c.A0 = c.S0;
                    c.A1 = unchecked(0x00000000u + 0x0000000Bu);
                    c.RA = 0x80173C80u;
                    SetAnimationFrame_tt_002(c, m);
                    goto L_800BA1A4;
                }
                p.WriteU16(c.S0 + 0x80, (ushort)c.V0);
                c.A0 = c.S0;
                c.A1 = unchecked(0x00000000u + 0x0000000Cu);
                c.RA = 0x80173C98u;
                SetAnimationFrame_tt_002(c, m);
                goto L_800BA1A4;
            }
            // This branch has a dead band. Above 0x9000, state 0 becomes 1 with index 0xF, and
            // state 2 becomes 0 with index 0xE. Below 0x6000, state 1 becomes 0 with index 0x29,
            // and state 2 becomes 0 with index 0xE. Between the two limits the state is kept. For
            // example, 0x8 = -0xA000 with state 0 gives state 1 and index 0xF.
            c.V0 = 0x00009000u;
            c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V1 = (uint)(int)(short)(p.ReadU16(c.S0 + 0x80));
                if (c.V1 != 0)
                {
                    c.V0 = unchecked(0x00000000u + 0x00000002u);
                    goto L_CheckSecondState;
                }
                c.V0 = unchecked(0x00000000u + 0x00000002u);
                c.V0 = unchecked(0x00000000u + 0x00000001u);
                p.WriteU16(c.S0 + 0x80, (ushort)c.V0);
                c.A0 = c.S0;
                c.A1 = unchecked(0x00000000u + 0x0000000Fu);
                goto L_800BA168;
            }
            c.V0 = (uint)((int)(c.V1) < 0x6000 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = unchecked(0x00000000u + 0x00000001u);
                goto L_800BA16C;
            }
            c.V0 = unchecked(0x00000000u + 0x00000001u);
            c.V1 = (uint)(int)(short)(p.ReadU16(c.S0 + 0x80));
            if (c.V1 != c.V0)
            {
                c.V0 = unchecked(0x00000000u + 0x00000002u);
            }
            else
            {
                c.V0 = unchecked(0x00000000u + 0x00000002u);
                p.WriteU16(c.S0 + 0x80, 0);
                c.A0 = c.S0;
                c.A1 = unchecked(0x00000000u + 0x00000029u);
                goto L_800BA168;
            }
        L_CheckSecondState:
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                goto L_800BA16C;
            }
            c.A0 = c.S0;
            p.WriteU16(c.S0 + 0x80, 0);
            c.A1 = unchecked(0x00000000u + 0x0000000Eu);
        L_800BA168:
            c.RA = 0x80173D18u;
            SetAnimationFrame_tt_002(c, m);
        // This step is reached only from the 0x8 branch. When |0x8| > 0x8000, the halfword at 0x14
        // is set to 1 for positive 0x8 and 0 for negative, so -0xA000 gives 0. Smaller magnitudes
        // leave 0x14 as it is.
        L_800BA16C:
            c.A0 = p.ReadU32(c.S0 + 0x8);
            c.V0 = 0x00008000u;
            if ((int)c.A0 >= 0)
            {
                c.V1 = c.A0;
            }
            else
            {
                c.V1 = c.A0;
                c.V1 = unchecked(0x00000000u - c.V1);
            }
            c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
            if (c.V0 != 0)
            {
                if ((int)c.A0 < 0)
                {
                    c.V0 = unchecked(0x00000000u + 0x00000001u);
                }
                else
                {
                    c.V0 = unchecked(0x00000000u + 0x00000001u);
                    p.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                    goto L_800BA1A4;
                }
                p.WriteU16(c.S0 + 0x14, 0);
            }
        // Restores RA and S0 and releases the 0x18-byte frame that the prologue reserved.
        L_800BA1A4:
            c.RA = p.ReadU32(c.SP + 0x14);
            c.S0 = p.ReadU32(c.SP + 0x10);
            c.SP = unchecked((uint)((int)(c.SP) + 0x18));
            return;
        }
    }
}
