/*
 * Advances one entity's multi-step routine by one call. The entity address arrives in A0 and is
 * kept in S2. A 16-bit step number at +0x2C picks a handler from a table of code addresses at
 * 0x801736B4. Most handlers count a 16-bit timer at +0x8C and bump the step once it reaches a
 * threshold. Handlers share scratch words at 0x80179330 through 0x80179348, which carry positions
 * and results between the movement helpers. Flags at 0x80097420, 0x80097A1C and 0x80097A1D gate
 * progress, and most paths end in func_80178668 with the entity, 0 and 0x80172B34 before the frame
 * is unwound.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_tt_005
    {
        /// <summary>
        /// Every callee takes its arguments in A0 to A3 of c and returns its result in V0. RA is
        /// set before each call to the address that follows it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TT_005_UpdateServantUseLifeApple(CpuContext c, IMemory m)
        {
            // A direct cast, so an IMemory that is not a PSMemory throws InvalidCastException
            // here.
            var pm = (PSMemory)m;

            // Opens a 0x20-byte frame and saves S0, S1, S2 and RA, because the S registers are
            // overwritten below and restored at the common exit.
            c.SP = (uint)(int)(c.SP - 0x20u);
            pm.WriteU32(c.SP + 0x0018u, c.S2);
            // S2 keeps the entity address for the whole call, since A0 is reused as an argument
            // for every helper.
            c.S2 = c.A0;
            pm.WriteU32(c.SP + 0x001Cu, c.RA);
            pm.WriteU32(c.SP + 0x0014u, c.S1);
            pm.WriteU32(c.SP + 0x0010u, c.S0);
            c.V1 = pm.ReadU16(c.S2 + 0x002Cu);
            // Only steps 0 to 0x5B are looked up in the table; any larger step skips all handlers
            // and goes straight to the closing func_80178668 call.
            c.V0 = (uint)(c.V1 < 0x5Cu ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L_801753C0;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x80170000u;
            // Table entry address is 0x80170000 + step*4 + 0x36B4; for example, step 3 reads the
            // word at 0x801736C0.
            c.At = (uint)(int)(c.At + c.V0);
            c.V0 = pm.ReadU32(c.At + 0x36B4u);
            uint __funcSel0 = c.V0;
            // Maps each known table value to its handler label by comparing against the stored
            // code addresses.
            if (__funcSel0 <= 0x80175258u) { if (__funcSel0 <= 0x80174FC4u) { if (__funcSel0 <= 0x80174F6Cu) { if (__funcSel0 == 0x80174F5Cu) goto L_80174F5C; if (__funcSel0 == 0x80174F6Cu) goto L_80174F6C; } else { if (__funcSel0 == 0x80174FA0u) goto L_80174FA0; if (__funcSel0 == 0x80174FC4u) goto L_80174FC4; } } else if (__funcSel0 <= 0x801751ACu) { if (__funcSel0 == 0x80174FFCu) goto L_80174FFC; if (__funcSel0 == 0x801751ACu) goto L_801751AC; } else { if (__funcSel0 == 0x801751E8u) goto L_801751E8; if (__funcSel0 == 0x8017521Cu) goto L_8017521C; if (__funcSel0 == 0x80175258u) goto L_80175258; } } else if (__funcSel0 <= 0x801753C0u) { if (__funcSel0 <= 0x80175320u) { if (__funcSel0 == 0x80175294u) goto L_80175294; if (__funcSel0 == 0x80175320u) goto L_80175320; } else { if (__funcSel0 == 0x80175354u) goto L_80175354; if (__funcSel0 == 0x80175388u) goto L_80175388; if (__funcSel0 == 0x801753C0u) goto L_801753C0; } } else if (__funcSel0 <= 0x8017549Cu) { if (__funcSel0 == 0x80175480u) goto L_80175480; if (__funcSel0 == 0x8017549Cu) goto L_8017549C; } else { if (__funcSel0 == 0x80175578u) goto L_80175578; if (__funcSel0 == 0x80175654u) goto L_80175654; if (__funcSel0 == 0x801756DCu) goto L_801756DC; }
            // A table value that matches no label is run through Dispatcher.Call, and the method
            // returns right after it.
            Dispatcher.Call(c, m, c.V0);
            return;
L_80174F5C:
            c.A0 = c.S2;
            c.RA = 0x80174F64u;
            TT_005_ExecuteAbilityInitialize_tt_002(c, m);
            pm.WriteU16(c.S2 + 0x008Cu, 0);
            goto L_801753C0;
L_80174F6C:
            c.V0 = pm.ReadU16(c.S2 + 0x008Cu);
            c.V0 = c.V0 + 1u;
            pm.WriteU16(c.S2 + 0x008Cu, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x19 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = c.S2;
                goto L_801753C4;
            }
            c.A0 = c.S2;
            c.V0 = pm.ReadU16(c.S2 + 0x002Cu);
            c.V0 = c.V0 + 1u;
            pm.WriteU16(c.S2 + 0x002Cu, (ushort)c.V0);
L_80174FA0:
            c.V0 = 0x80090000u;
            // When the byte at 0x80097A1C is zero, the step is forced to 0x5A. Otherwise the step
            // advances and control falls through to the wait on 0x80097420.
            c.V0 = pm.ReadU8(c.V0 + 0x7A1Cu);
            if (c.V0 == 0)
            {
                c.V0 = 0x5Au;
                goto L_801753BC;
            }
            c.V0 = 0x5Au;
            c.V0 = pm.ReadU16(c.S2 + 0x002Cu);
            c.V0 = c.V0 + 1u;
            pm.WriteU16(c.S2 + 0x002Cu, (ushort)c.V0);
L_80174FC4:
            c.A1 = 0x80090000u;
            c.A1 = c.A1 + 0x7420u;
            c.V0 = pm.ReadU32(c.A1);
            // Waits while the word at 0x80097420 is non-zero. When it is zero, it is set to 0xFFF,
            // the byte at 0x80097A1C is decremented, and the step advances.
            if (c.V0 != 0)
            {
                c.A0 = c.S2;
                goto L_801753C4;
            }
            c.A0 = c.S2;
            c.A0 = 0x80090000u;
            c.A0 = c.A0 + 0x7A1Cu;
            c.V0 = pm.ReadU8(c.A0);
            c.V1 = 0xFFFu;
            pm.WriteU32(c.A1, c.V1);
            c.V0 = c.V0 - 1u;
            pm.WriteU8(c.A0, (byte)c.V0);
            goto L_801753B0;
L_80174FFC:
            c.A0 = pm.ReadU16(c.S2 + 0x0084u);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)pm.ReadU16(c.V0 + 0x33DAu);
            c.V1 = pm.ReadU16(c.S2 + 0x0084u);
            c.A0 = c.A0 << 16;
            c.A1 = (uint)((int)c.A0 >> 16);
            c.A0 = c.A0 >> 31;
            // Adding the sign bit before the arithmetic shift at A0>>1 makes the halving round
            // toward zero; for example, -3 becomes (-3+1)>>1 = -1 rather than -2.
            c.A0 = c.A1 + c.A0;
            c.At = 0x80180000u;
            // Scratch 0x80179338 gets the signed halfword at 0x800733DA, and 0x8017933C gets the
            // one at 0x800733DE minus 0x20.
            pm.WriteU32(c.At - 0x6CC8u, c.V0);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)pm.ReadU16(c.V0 + 0x33DEu);
            c.V1 = c.V1 + 0x10u;
            c.V0 = c.V0 - 0x20u;
            c.At = 0x80180000u;
            pm.WriteU32(c.At - 0x6CC4u, c.V0);
            c.V0 = (uint)(short)pm.ReadU16(c.S2 + 0x0088u);
            // +0x84 moves by 0x10 and wraps in 12 bits; for example, 0xFF8 becomes 0x1008 & 0xFFF
            // = 0x008.
            c.V1 = c.V1 & 0xFFFu;
            c.At = 0x80180000u;
            // Scratch 0x80179340 keeps the unadvanced +0x84 value, and 0x80179348 the signed +0x88
            // value, for use after the trig calls.
            pm.WriteU32(c.At - 0x6CC0u, c.A1);
            pm.WriteU16(c.S2 + 0x0084u, (ushort)c.V1);
            c.At = 0x80180000u;
            pm.WriteU32(c.At - 0x6CB8u, c.V0);
            c.A0 = (uint)((int)c.A0 >> 1);
            c.RA = 0x80175060u;
            SoTN_main.rcos(c, m);
            c.V1 = 0x80180000u;
            c.V1 = pm.ReadU32(c.V1 - 0x6CB8u);
            { long prod = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)prod; c.HI = (uint)(prod >> 32); }
            c.A0 = 0x80180000u;
            c.A0 = pm.ReadU32(c.A0 - 0x6CC0u);
            c.V1 = 0x80180000u;
            c.V1 = pm.ReadU32(c.V1 - 0x6CC8u);
            c.V0 = c.LO;
            // The low word of rcos(half angle) times the +0x88 value is shifted right 12 and added
            // to 0x80179338, giving the first coordinate stored at 0x80179330.
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V0 + c.V1;
            c.At = 0x80180000u;
            pm.WriteU32(c.At - 0x6CD0u, c.V0);
            c.RA = 0x8017509Cu;
            // A0 now holds the full unadvanced +0x84 value, so sine uses the whole angle while
            // cosine used half of it.
            SoTN_main.rsin(c, m);
            c.V1 = 0x80180000u;
            c.V1 = pm.ReadU32(c.V1 - 0x6CB8u);
            c.A0 = c.V1 >> 31;
            c.V1 = c.V1 + c.A0;
            // The +0x88 value is halved here with the same round-toward-zero step, so this axis
            // moves half as far.
            c.V1 = (uint)((int)c.V1 >> 1);
            { long prod = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)prod; c.HI = (uint)(prod >> 32); }
            c.A1 = 0x80180000u;
            c.A1 = (uint)(short)pm.ReadU16(c.A1 - 0x6CD0u);
            c.V1 = 0x80180000u;
            c.V1 = pm.ReadU32(c.V1 - 0x6CC4u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            // The second coordinate is 0x8017933C minus (rsin * half of +0x88) >> 12, stored at
            // 0x80179334.
            c.V1 = c.V1 - c.V0;
            c.At = 0x80180000u;
            pm.WriteU32(c.At - 0x6CCCu, c.V1);
            c.A2 = 0x80180000u;
            c.A2 = (uint)(short)pm.ReadU16(c.A2 - 0x6CCCu);
            c.A0 = c.S2;
            c.RA = 0x801750ECu;
            // func_80178934 gets the entity and both coordinates as signed halfwords. Its 16-bit
            // result overwrites scratch 0x80179340.
            func_80178934(c, m);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.At = 0x80180000u;
            pm.WriteU32(c.At - 0x6CC0u, c.V0);
            c.A0 = 0x80180000u;
            c.A0 = (uint)(short)pm.ReadU16(c.A0 - 0x6CC0u);
            c.A1 = (uint)(short)pm.ReadU16(c.S2 + 0x0086u);
            c.A2 = 0x180u;
            c.RA = 0x80175110u;
            // func_80178978 gets that result, the signed halfword at +0x86 and 0x180. Its
            // sign-extended result goes to 0x80179344 and back into +0x86.
            func_80178978(c, m);
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.At = 0x80180000u;
            pm.WriteU32(c.At - 0x6CBCu, c.A0);
            c.V0 = 0x80180000u;
            c.V0 = pm.ReadU16(c.V0 - 0x6CBCu);
            pm.WriteU16(c.S2 + 0x0086u, (ushort)c.V0);
            c.RA = 0x80175130u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 5;
            c.A0 = 0x80180000u;
            c.A0 = pm.ReadU32(c.A0 - 0x6CBCu);
            // The sine of the new +0x86 value, times 32 and negated, becomes +0x0C; for example,
            // an rsin result of 0x800 gives -0x10000.
            c.V0 = 0u - c.V0;
            pm.WriteU32(c.S2 + 0x000Cu, c.V0);
            c.RA = 0x80175148u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S2;
            // The cosine of the same value times 32 becomes +0x08.
            c.V0 = c.V0 << 5;
            pm.WriteU32(c.S2 + 0x0008u, c.V0);
            c.RA = 0x80175158u;
            TT_005_SelectAnimationFrame(c, m);
            c.A0 = c.S2;
            c.A1 = 0x80180000u;
            c.A1 = pm.ReadU32(c.A1 - 0x6CD0u);
            c.A2 = 0x80180000u;
            c.A2 = pm.ReadU32(c.A2 - 0x6CCCu);
            c.V0 = pm.ReadU32(c.S2 + 0x0000u);
            c.A3 = pm.ReadU32(c.S2 + 0x0008u);
            c.V1 = pm.ReadU32(c.S2 + 0x0004u);
            c.T0 = pm.ReadU32(c.S2 + 0x000Cu);
            // The entity's +0x00 and +0x04 words move by +0x08 and +0x0C, after the animation
            // frame is chosen.
            c.V0 = c.V0 + c.A3;
            c.V1 = c.V1 + c.T0;
            pm.WriteU32(c.S2 + 0x0000u, c.V0);
            pm.WriteU32(c.S2 + 0x0004u, c.V1);
            c.RA = 0x80175190u;
            // func_801789EC's result replaces scratch 0x80179348. A signed result below 2 advances
            // the step; otherwise only the closing call runs.
            func_801789EC(c, m);
            c.At = 0x80180000u;
            pm.WriteU32(c.At - 0x6CB8u, c.V0);
            c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A0 = c.S2;
                goto L_801753C4;
            }
            c.A0 = c.S2;
            goto L_801753B0;
L_801751AC:
            c.A0 = c.S2;
            c.V0 = 0x80070000u;
            // Copies the halfword at 0x800733EC into +0x14 before func_801739A0 is called with
            // 0x13.
            c.V0 = pm.ReadU16(c.V0 + 0x33ECu);
            c.A1 = 0x13u;
            pm.WriteU16(c.S2 + 0x0014u, (ushort)c.V0);
            c.RA = 0x801751C4u;
            func_801739A0(c, m);
            c.V1 = 0x80180000u;
            c.V1 = pm.ReadU32(c.V1 - 0x6D18u);
            c.V0 = 6u;
            // The step advances either way. Only when the word at 0x801792E8 equals 6 is the code
            // address stored at 0x80172BF4 first passed to the shared indirect call.
            if (c.V1 != c.V0)
            {
                goto L_801753B0;
            }
            c.A0 = 0x80170000u;
            c.A0 = pm.ReadU32(c.A0 + 0x2BF4u);
            goto L_8017539C;
L_801751E8:
            c.V1 = pm.ReadU16(c.S2 + 0x0050u);
            c.V0 = 0xAu;
            // Waits until +0x50 equals 0xA. Then it makes the same choice as the previous handler,
            // but against the value 3.
            if (c.V1 != c.V0)
            {
                c.A0 = c.S2;
                goto L_801753C4;
            }
            c.A0 = c.S2;
            c.V1 = 0x80180000u;
            c.V1 = pm.ReadU32(c.V1 - 0x6D18u);
            c.V0 = 3u;
            if (c.V1 != c.V0)
            {
                goto L_801753B0;
            }
            c.A0 = 0x80170000u;
            c.A0 = pm.ReadU32(c.A0 + 0x2BF4u);
            goto L_8017539C;
L_8017521C:
            c.V0 = pm.ReadU16(c.S2 + 0x008Cu);
            c.V0 = c.V0 + 1u;
            pm.WriteU16(c.S2 + 0x008Cu, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Waits until the timer reaches 0x3D (61). Then it calls func_80173B20 with 0xDF and
            // 0, zeroes the timer and advances the step. The next handler does the same with 0xDD.
            c.V0 = (uint)((int)c.V0 < 0x3D ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = c.S2;
                goto L_801753C4;
            }
            c.A0 = c.S2;
            c.A1 = 0xDFu;
            c.A2 = 0u;
            c.RA = 0x8017524Cu;
            func_80173B20(c, m);
            c.V0 = pm.ReadU16(c.S2 + 0x002Cu);
            pm.WriteU16(c.S2 + 0x008Cu, 0);
            goto L_801753B8;
L_80175258:
            c.V0 = pm.ReadU16(c.S2 + 0x008Cu);
            c.V0 = c.V0 + 1u;
            pm.WriteU16(c.S2 + 0x008Cu, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x3D ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = c.S2;
                goto L_801753C4;
            }
            c.A0 = c.S2;
            c.A1 = 0xDDu;
            c.A2 = 0u;
            c.RA = 0x80175288u;
            func_80173B20(c, m);
            c.V0 = pm.ReadU16(c.S2 + 0x002Cu);
            pm.WriteU16(c.S2 + 0x008Cu, 0);
            goto L_801753B8;
L_80175294:
            c.V0 = pm.ReadU16(c.S2 + 0x008Cu);
            c.V0 = c.V0 + 1u;
            pm.WriteU16(c.S2 + 0x008Cu, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Waits for a timer value of 0x5B (91).
            c.V0 = (uint)((int)c.V0 < 0x5B ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = c.S2;
                goto L_801753C4;
            }
            c.A0 = c.S2;
            c.A0 = 1u;
            c.A1 = 0x29u;
            c.RA = 0x801752C4u;
            func_801788B4(c, m);
            // A non-zero result from func_801788B4(1, 0x29) also clears the word at 0x800973FC. S1
            // starts at 8 on both branches.
            if (c.V0 == 0u)
            {
                c.S1 = 8u;
            }
            else
            {
                c.S1 = 8u;
                c.At = 0x80090000u;
                pm.WriteU32(c.At + 0x73FCu, 0u);
            }
            c.S0 = 0x80070000u;
            c.S0 = c.S0 + 0x39B8u;
            // Calls DestroyEntity_tt_005 for the 0xBC-byte records starting at 0x800739B8, with S1
            // running 8 through 63. That makes 56 calls, and the last record is at 0x800739B8 +
            // 55*0xBC.
            while (true)
            {
                // Lets pending interrupts run on each pass, since the loop makes many calls in one
                // go.
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801752E4u;
                DestroyEntity_tt_005(c, m);
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)((int)c.S1 < 0x40 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S0 = c.S0 + 0xBCu;
            }
            c.S0 = c.S0 + 0xBCu;
            c.V0 = 0x80090000u;
            // Copies the words at 0x80097BA4 and 0x80097BB4 into 0x80097BA0 and 0x80097BB0, then
            // zeroes the timer and advances the step.
            c.V0 = pm.ReadU32(c.V0 + 0x7BA4u);
            c.V1 = 0x80090000u;
            c.V1 = pm.ReadU32(c.V1 + 0x7BB4u);
            c.At = 0x80090000u;
            pm.WriteU32(c.At + 0x7BA0u, c.V0);
            c.At = 0x80090000u;
            pm.WriteU32(c.At + 0x7BB0u, c.V1);
            c.V0 = pm.ReadU16(c.S2 + 0x002Cu);
            pm.WriteU16(c.S2 + 0x008Cu, 0);
            goto L_801753B8;
L_80175320:
            c.V0 = pm.ReadU16(c.S2 + 0x008Cu);
            c.V0 = c.V0 + 1u;
            pm.WriteU16(c.S2 + 0x008Cu, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x5B ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = c.S2;
                goto L_801753C4;
            }
            c.A0 = c.S2;
            c.At = 0x80090000u;
            // After 0x5B timer counts, clears the word that the earlier wait step polls. That step
            // sets it to 0xFFF.
            pm.WriteU32(c.At + 0x7420u, 0u);
            goto L_801753B0;
L_80175354:
            c.V0 = pm.ReadU16(c.S2 + 0x008Cu);
            c.V0 = c.V0 + 1u;
            pm.WriteU16(c.S2 + 0x008Cu, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x3D ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = c.S2;
                goto L_801753C4;
            }
            c.A0 = c.S2;
            // After 0x3D counts, +0x26 becomes 0xD1 and the step returns to 0. This path skips the
            // closing func_80178668 call.
            c.V0 = 0xD1u;
            pm.WriteU16(c.S2 + 0x0026u, (ushort)c.V0);
            pm.WriteU16(c.S2 + 0x002Cu, 0);
            goto L_801753D4;
L_80175388:
            c.A0 = c.S2;
            c.A1 = 0x20u;
            c.RA = 0x80175394u;
            // Calls func_801739A0 with 0x20, then passes the word at 0x80172BFC to the shared
            // indirect call and advances the step.
            func_801739A0(c, m);
            c.A0 = 0x80170000u;
            c.A0 = pm.ReadU32(c.A0 + 0x2BFCu);
L_8017539C:
            c.V0 = 0x80040000u;
            // Shared indirect call: the function address is read from 0x8003C7DC, and A0 is the
            // argument prepared by the caller.
            c.V0 = pm.ReadU32(c.V0 - 0x3824u);
            c.RA = 0x801753B0u;
            Dispatcher.Call(c, m, c.V0);
L_801753B0:
            c.V0 = pm.ReadU16(c.S2 + 0x002Cu);
L_801753B8:
            c.V0 = c.V0 + 1u;
L_801753BC:
            pm.WriteU16(c.S2 + 0x002Cu, (ushort)c.V0);
L_801753C0:
            c.A0 = c.S2;
L_801753C4:
            c.A2 = 0x80170000u;
            c.A2 = c.A2 + 0x2B34u;
            c.A1 = 0u;
            c.RA = 0x801753D4u;
            // Closing call made on the paths that reach here: func_80178668 with A1 = 0 and A2 =
            // 0x80172B34, with A0 set by the path to the entity.
            func_80178668(c, m);
L_801753D4:
            c.RA = pm.ReadU32(c.SP + 0x001Cu);
            c.S2 = pm.ReadU32(c.SP + 0x0018u);
            c.S1 = pm.ReadU32(c.SP + 0x0014u);
            c.S0 = pm.ReadU32(c.SP + 0x0010u);
            c.SP = (uint)(int)(c.SP + 0x20u);
            return;
L_80175480:
            c.A0 = c.S0;
            c.RA = 0x80175488u;
            TT_005_ExecuteAbilityInitialize_tt_002(c, m);
            c.A0 = c.S0;
            c.A1 = 0xEu;
            c.RA = 0x80175494u;
            func_801739A0(c, m);
            goto L_8017570C;
L_8017549C:
            c.A1 = 0x80180000u;
            c.A1 = (uint)(short)pm.ReadU16(c.A1 - 0x6CD0u);
            c.A2 = 0x80180000u;
            c.A2 = (uint)(short)pm.ReadU16(c.A2 - 0x6CCCu);
            c.A0 = c.S0;
            c.RA = 0x801754B4u;
            func_80178934(c, m);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.At = 0x80180000u;
            pm.WriteU32(c.At - 0x6CC0u, c.V0);
            c.A0 = 0x80180000u;
            c.A0 = (uint)(short)pm.ReadU16(c.A0 - 0x6CC0u);
            c.A1 = (uint)(short)pm.ReadU16(c.S0 + 0x0086u);
            c.A2 = 0x180u;
            c.RA = 0x801754D8u;
            func_80178978(c, m);
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.At = 0x80180000u;
            pm.WriteU32(c.At - 0x6CBCu, c.A0);
            c.V0 = 0x80180000u;
            c.V0 = pm.ReadU16(c.V0 - 0x6CBCu);
            pm.WriteU16(c.S0 + 0x0086u, (ushort)c.V0);
            c.RA = 0x801754F8u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 5;
            c.A0 = 0x80180000u;
            c.A0 = pm.ReadU32(c.A0 - 0x6CBCu);
            c.V0 = 0u - c.V0;
            pm.WriteU32(c.S0 + 0x000Cu, c.V0);
            c.RA = 0x80175510u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 5;
            pm.WriteU32(c.S0 + 0x0008u, c.V0);
            c.RA = 0x80175520u;
            TT_005_SelectAnimationFrame(c, m);
            c.A0 = c.S0;
            c.A1 = 0x80180000u;
            c.A1 = pm.ReadU32(c.A1 - 0x6CD0u);
            c.A2 = 0x80180000u;
            c.A2 = pm.ReadU32(c.A2 - 0x6CCCu);
            c.V0 = pm.ReadU32(c.S0 + 0x0000u);
            c.A3 = pm.ReadU32(c.S0 + 0x0008u);
            c.V1 = pm.ReadU32(c.S0 + 0x0004u);
            c.T0 = pm.ReadU32(c.S0 + 0x000Cu);
            c.V0 = c.V0 + c.A3;
            c.V1 = c.V1 + c.T0;
            pm.WriteU32(c.S0 + 0x0000u, c.V0);
            pm.WriteU32(c.S0 + 0x0004u, c.V1);
            c.RA = 0x80175558u;
            func_801789EC(c, m);
            c.At = 0x80180000u;
            pm.WriteU32(c.At - 0x6CB8u, c.V0);
            c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto L_8017570C;
            }
            c.V0 = pm.ReadU16(c.S0 + 0x002Cu);
            c.V0 = c.V0 + 1u;
            goto L_801756D4;
L_80175578:
            c.V0 = 0x80070000u;
            c.V0 = pm.ReadU16(c.V0 + 0x33ECu);
            pm.WriteU16(c.S0 + 0x0014u, (ushort)c.V0);
            c.V0 = 0x80090000u;
            // Copies the halfword at 0x800733EC into +0x14. When the byte at 0x80097A1D is zero,
            // control goes to the 0x10 branch.
            c.V0 = pm.ReadU8(c.V0 + 0x7A1Du);
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                goto L_8017561C;
            }
            c.A0 = c.S0;
            c.A1 = 0x17u;
            c.RA = 0x801755A4u;
            func_801739A0(c, m);
            c.RA = 0x801755ACu;
            SoTN_main.rand(c, m);
            c.V1 = c.V0;
            if ((int)c.V1 >= 0)
            {
                c.A0 = 0u;
            }
            else
            {
                c.A0 = 0u;
                c.V0 = c.V1 + 0xFFu;
            }
            // Signed remainder of rand by 256. Adding 0xFF to a negative value first keeps the
            // sign of the dividend; for example, 300 gives 300 - 256 = 44.
            c.A1 = (uint)((int)c.V0 >> 8);
            c.V0 = c.A1 << 8;
            c.A1 = c.V1 - c.V0;
            c.V1 = 0x80170000u;
            c.V1 = c.V1 + 0x2C00u;
            // Walks 8-byte entries from 0x80172C00 and stops at the first one whose first word is
            // not below the remainder (signed compare). A0 counts the entries passed.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = pm.ReadU32(c.V1);
                c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A2 = c.A0 << 3;
                    break;
                }
                c.A2 = c.A0 << 3;
                c.V1 = c.V1 + 8u;
                c.A0 = c.A0 + 1u;
            }
            c.At = 0x80170000u;
            c.At = (uint)(int)(c.At + c.A2);
            // The chosen entry's second word, at 0x80172C04 + index*8, goes to the indirect call
            // at 0x8003C7DC, and then the step advances.
            c.A0 = pm.ReadU32(c.At + 0x2C04u);
            c.V0 = 0x80040000u;
            c.V0 = pm.ReadU32(c.V0 - 0x3824u);
            c.RA = 0x80175610u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = pm.ReadU16(c.S0 + 0x002Cu);
            c.V0 = c.V0 + 1u;
            goto L_801756D4;
L_8017561C:
            c.A1 = 0x10u;
            c.RA = 0x80175624u;
            func_801739A0(c, m);
            c.A0 = 0x80170000u;
            c.A0 = pm.ReadU32(c.A0 + 0x2BF8u);
            c.V0 = 0x80040000u;
            c.V0 = pm.ReadU32(c.V0 - 0x3824u);
            c.RA = 0x80175640u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = pm.ReadU16(c.S0 + 0x002Cu);
            pm.WriteU16(c.S0 + 0x008Cu, 0);
            c.V0 = c.V0 + 2u;
            pm.WriteU16(c.S0 + 0x002Cu, (ushort)c.V0);
            goto L_8017570C;
L_80175654:
            c.V1 = pm.ReadU16(c.S0 + 0x0050u);
            c.V0 = 5u;
            // Waits until +0x50 equals 5.
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                goto L_8017570C;
            }
            c.A0 = c.S0;
            c.A1 = 0x30000u;
            c.A1 = c.A1 | 0x37u;
            c.A2 = 0u;
            c.V1 = 0x80090000u;
            c.V1 = c.V1 + 0x7A1Du;
            // Decrements the byte at 0x80097A1D. The function at 0x8003C7F4 is called with the
            // entity, 0x30037 and 0, then func_80173B20 with 0xDF and 1.
            c.V0 = pm.ReadU8(c.V1);
            c.A3 = 0x80040000u;
            c.A3 = pm.ReadU32(c.A3 - 0x380Cu);
            c.V0 = c.V0 - 1u;
            pm.WriteU8(c.V1, (byte)c.V0);
            c.RA = 0x80175690u;
            Dispatcher.Call(c, m, c.A3);
            c.A0 = c.S0;
            c.A1 = 0xDFu;
            c.A2 = 1u;
            c.RA = 0x801756A0u;
            func_80173B20(c, m);
            c.V0 = 0x80040000u;
            c.V0 = pm.ReadU32(c.V0 - 0x3824u);
            // Calls the function at 0x8003C7DC with 0x675 and the one at 0x8003C7C0 with 4. Then
            // the timer is zeroed and the step advanced.
            c.A0 = 0x675u;
            c.RA = 0x801756B4u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000u;
            c.V0 = pm.ReadU32(c.V0 - 0x3840u);
            c.A0 = 4u;
            c.RA = 0x801756C8u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = pm.ReadU16(c.S0 + 0x002Cu);
            pm.WriteU16(c.S0 + 0x008Cu, 0);
            c.V0 = c.V0 + 1u;
L_801756D4:
            pm.WriteU16(c.S0 + 0x002Cu, (ushort)c.V0);
            goto L_8017570C;
L_801756DC:
            c.V0 = pm.ReadU16(c.S0 + 0x008Cu);
            c.V0 = c.V0 + 1u;
            pm.WriteU16(c.S0 + 0x008Cu, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Below 0x3D counts, falls into the shared checks. At the limit, +0x26 becomes 0xD1,
            // the step resets to 0, and both calls that follow are skipped.
            c.V0 = (uint)((int)c.V0 < 0x3D ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0xD1u;
            }
            else
            {
                c.V0 = 0xD1u;
                pm.WriteU16(c.S0 + 0x0026u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 0x002Cu, 0);
                goto L_80175728;
            }
L_8017570C:
            c.A0 = c.S0;
            c.RA = 0x80175714u;
            TT_005_CheckForValidAbility(c, m);
            c.A0 = c.S0;
            c.A2 = 0x80170000u;
            c.A2 = c.A2 + 0x2B34u;
            c.A1 = 0u;
            c.RA = 0x80175728u;
            func_80178668(c, m);
L_80175728:
            c.RA = pm.ReadU32(c.SP + 0x0014u);
            c.S0 = pm.ReadU32(c.SP + 0x0010u);
            c.SP = (uint)(int)(c.SP + 0x18u);
        }
    }
}
