/*
 * The methods move one shared state to new steps by calling BO6_RicSetStep, usually followed by
 * BO6_RicSetAnimation, then write shared halfwords at fixed offsets from 2149384192 and call code
 * by address through Dispatcher. BO6_RicDoCrash is the method that decides. It asks
 * BO6_RicCheckSubweapon to fill a stack buffer and checks that result. It also checks the return
 * of a call to 2149301696. It then picks a setup through a jump table read from memory and leaves
 * 1 or 0 in V0. The other methods run fixed sequences. BO6_RicSetSlide, BO6_RicSetSlideKick and
 * func_us_801BA9D0 also pass 0x58000 to BO6_RicSetSpeedX and set the word at offset 12 of the
 * object whose address is stored at 2147942400 - 15432.
 */
namespace Recompiled
{
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;
    using ZalriVel.Runtime.Dispatch;

    public static partial class SoTN_bo6
    {
        /// <summary>
        /// Returns 1 in V0 when a setup ran and 0 when it was refused. It refuses when
        /// BO6_RicCheckSubweapon reported 3 while the halfword at 2149384192 + 5630 was nonzero, or
        /// when the call to 2149301696 returned 0. On success it clears several shared fields and
        /// writes 4 to the halfwords at 5726 and 5648. It then runs the table-selected setup when
        /// the result is below 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicDoCrash(CpuContext c, IMemory m)
        {
            PSMemory am = (PSMemory)m;
            // The 56-byte frame holds the saved RA, S1 and S0 at offsets 48, 44 and 40. The buffer
            // starting at SP+16 is passed to BO6_RicCheckSubweapon in A0, with A1 = 1 and A2 = 0.
            c.SP = c.SP - 56u;
            c.A0 = c.SP + 16u;
            c.A1 = 1u;
            c.A2 = 0u;
            am.WriteU32(c.SP + 48u, c.RA);
            am.WriteU32(c.SP + 44u, c.S1);
            am.WriteU32(c.SP + 40u, c.S0);
            c.RA = 2149295544u;
            BO6_RicCheckSubweapon(c, m);
            // S1 keeps the raw result across later calls. Each test shifts it left and then
            // arithmetically right by 16, so only its low halfword is used, as a signed value:
            // 0x0001FFFD tests as -3, not 3.
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            c.V1 = 3u;

            // Result 3 is allowed only while the signed halfword at 2149384192 + 5630 is zero; a
            // nonzero value returns 0 before any shared state is written.
            if (c.V0 == c.V1)
            {
                c.V0 = 2149384192u;
                c.V0 = (uint)((short)am.ReadU16(c.V0 + 5630u));

                if (c.V0 != 0u)
                {
                    c.V0 = 0u;
                    goto L12;
                }
                c.V0 = 0u;
            }

            // Reads byte 11 of the buffer filled by BO6_RicCheckSubweapon (SP+27 = SP+16+11).
            c.A2 = am.ReadU8((uint)((int)c.SP + 27));

            if (c.A2 == 0u)
            {
                c.V0 = c.S1 << 16;
            }
            else
            {
                c.V0 = c.S1 << 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                c.V1 = 1u;

                // For result 1, A1 gets 0x10000 ORed onto the byte, so a byte of 5 becomes
                // 0x10005; any other result passes the byte alone. Both paths load A0 from the
                // word at 2147942400 - 15432 and meet at L0.
                if (c.V0 != c.V1)
                {
                    c.A1 = 65536u;
                }
                else
                {
                    c.A1 = 65536u;
                    c.A0 = 2147942400u;
                    c.A0 = am.ReadU32((uint)((int)c.A0 - 15432));
                    c.A1 = c.A2 | c.A1;
            goto L0;
    }

                c.A0 = 2147942400u;
                c.A0 = am.ReadU32((uint)((int)c.A0 - 15432));
                c.A1 = c.A2;
    L0:
                c.A2 = 0u;
                c.RA = 2149295656u;
                // The call's V0 is kept in S0 and decides whether the method goes on.
                Dispatcher.Call(c, m, 2149301696u);
                c.S0 = c.V0;
            }

            // A zero from that call ends the method with V0 = 0 before any shared field is
            // touched.
            if (c.S0 != 0u)
            {
                c.V0 = 4u;
            }
            else
            {
                c.V0 = 4u;
                c.V0 = 0u;
                goto L12;
            }

            c.At = 2149384192u;
            am.WriteU16(c.At + 5726u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.S1 << 16;
            c.V1 = (uint)(((int)c.V0) >> 16);
            // The comparison is unsigned. A negative halfword such as -1 becomes 0xFFFFFFFF, fails
            // the test and skips the table, going straight to the common tail.
            c.V0 = (c.V1 < 10u) ? 1u : 0u;
            c.At = 2149384192u;
            // These clears happen before the table branch, so every accepted request starts with
            // the halfword at 5734 and the words at 2147942400 + 25312 and + 25316 at zero. The L3
            // and L8 setups then overwrite the +25316 word.
            am.WriteU16(c.At + 5734u, (ushort)(0u & 0xFFFF));
            c.At = 2147942400u;
            am.WriteU32(c.At + 25316u, 0u);
            c.At = 2147942400u;
            am.WriteU32(c.At + 25312u, 0u);

            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // Reads entry V1 of a table of 32-bit targets at 2149187584 + 27880; index 2, for
                // example, reads offset 27888. The target is then matched to one of the labels
                // below.
                c.At = 2149187584u;
                c.At += c.V0;
                c.V0 = am.ReadU32(c.At + 27880u);
                uint branchTarget = c.V0;

                switch (branchTarget)
                {
                    case 2149295752u: goto L1;
                    case 2149295796u: goto L2;
                    case 2149295836u: goto L3;
                    case 2149295900u: goto L4;
                    case 2149296000u: goto L5;
                    case 2149296024u: goto L6;
                    case 2149296124u: goto L8;
                }

                Dispatcher.Call(c, m, c.V0);
                return;
                // Sets step 20 with the animation at 2149056512 + 9160, then jumps to L10, which
                // calls 2149301696 with A1 = 0x10024 (65536 | 36).
                L1:
                c.A0 = 20u;
                c.RA = 2149295760u;
                BO6_RicSetStep(c, m);
                c.A0 = 2149056512u;
                c.A0 += 9160u;
                c.RA = 2149295776u;
                BO6_RicSetAnimation(c, m);
                c.A0 = 2147942400u;
                c.A0 = am.ReadU32((uint)((int)c.A0 - 15432));
                c.A1 = 65536u;
                c.A1 = c.A1 | 36u;
                goto L10;
                // Sets step 22. The word at 2147745792 - 14372 is called at L9 as a function
                // address with A0 = 2087, and L9 then calls 2149301696 with A1 = 0x20021 (131072 |
                // 33).
                L2:
                c.A0 = 22u;
                c.RA = 2149295804u;
                BO6_RicSetStep(c, m);
                c.A0 = 2149056512u;
                c.A0 += 8592u;
                c.RA = 2149295820u;
                BO6_RicSetAnimation(c, m);
                c.V0 = 2147745792u;
                c.V0 = am.ReadU32((uint)((int)c.V0 - 14372));
                c.A0 = 2087u;
                goto L9;
                // Same as L8 except that the function-pointer call gets 2087 instead of 2089.
                L3:
                c.A0 = 19u;
                c.RA = 2149295844u;
                BO6_RicSetStep(c, m);
                c.A0 = 2149056512u;
                c.A0 += 8672u;
                c.RA = 2149295860u;
                BO6_RicSetAnimation(c, m);
                // 0xFFFB0000 | 0x5000 gives 0xFFFB5000, which is stored in the word at 2147942400
                // + 25316 cleared above.
                c.V0 = 4294639616u;
                c.V0 = c.V0 | 20480u;
                c.At = 2147942400u;
                am.WriteU32(c.At + 25316u, c.V0);
                c.RA = 2149295884u;
                func_us_801B9C14(c, m);
                c.V0 = 2147745792u;
                c.V0 = am.ReadU32((uint)((int)c.V0 - 14372));
                c.A0 = 2087u;
                goto L9;
                // Makes two calls to 2149301696, with A1 = 0x400021 and then 0x470021, and then
                // calls the stored function pointer with A0 = 2088. It jumps to L11, so the A1 =
                // 0x20021 call at L9 is not made.
                L4:
                c.A0 = 21u;
                c.RA = 2149295908u;
                BO6_RicSetStep(c, m);
                c.A0 = 2149056512u;
                c.A0 += 9012u;
                c.RA = 2149295924u;
                BO6_RicSetAnimation(c, m);
                c.A1 = 4194304u;
                c.A1 = c.A1 | 33u;
                c.A0 = 2147942400u;
                c.A0 = am.ReadU32((uint)((int)c.A0 - 15432));
                c.A2 = 0u;
                c.RA = 2149295948u;
                Dispatcher.Call(c, m, 2149301696u);
                c.A1 = 4653056u;
                c.A1 = c.A1 | 33u;
                c.A0 = 2147942400u;
                c.A0 = am.ReadU32((uint)((int)c.A0 - 15432));
                c.A2 = 0u;
                c.RA = 2149295972u;
                Dispatcher.Call(c, m, 2149301696u);
                c.V0 = 2147745792u;
                c.V0 = am.ReadU32((uint)((int)c.V0 - 14372));
                c.A0 = 2088u;
                c.RA = 2149295992u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 4u;
                goto L11;
                // L5 and L6 both use step 28 and differ only in animation offset: 9012, which L4
                // also uses, against 9324. They share the L7 tail, which matches L4's except that
                // it passes 2087.
                L5:
                c.A0 = 28u;
                c.RA = 2149296008u;
                BO6_RicSetStep(c, m);
                c.A0 = 2149056512u;
                c.A0 += 9012u;
                goto L7;
                L6:
                c.A0 = 28u;
                c.RA = 2149296032u;
                BO6_RicSetStep(c, m);
                c.A0 = 2149056512u;
                c.A0 += 9324u;
                L7:
                c.RA = 2149296048u;
                BO6_RicSetAnimation(c, m);
                c.A1 = 4194304u;
                c.A1 = c.A1 | 33u;
                c.A0 = 2147942400u;
                c.A0 = am.ReadU32((uint)((int)c.A0 - 15432));
                c.A2 = 0u;
                c.RA = 2149296072u;
                Dispatcher.Call(c, m, 2149301696u);
                c.A1 = 4653056u;
                c.A1 = c.A1 | 33u;
                c.A0 = 2147942400u;
                c.A0 = am.ReadU32((uint)((int)c.A0 - 15432));
                c.A2 = 0u;
                c.RA = 2149296096u;
                Dispatcher.Call(c, m, 2149301696u);
                c.V0 = 2147745792u;
                c.V0 = am.ReadU32((uint)((int)c.V0 - 14372));
                c.A0 = 2087u;
                c.RA = 2149296116u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 4u;
                goto L11;
                L8:
                c.A0 = 19u;
                c.RA = 2149296132u;
                BO6_RicSetStep(c, m);
                c.A0 = 2149056512u;
                c.A0 += 8672u;
                c.RA = 2149296148u;
                BO6_RicSetAnimation(c, m);
                c.V0 = 4294639616u;
                c.V0 = c.V0 | 20480u;
                c.At = 2147942400u;
                am.WriteU32(c.At + 25316u, c.V0);
                c.RA = 2149296172u;
                func_us_801B9C14(c, m);
                c.V0 = 2147745792u;
                c.V0 = am.ReadU32((uint)((int)c.V0 - 14372));
                c.A0 = 2089u;
                // Shared by L2, L3 and L8; on entry V0 must hold the function pointer and A0 its
                // argument.
                L9:
                c.RA = 2149296192u;
                Dispatcher.Call(c, m, c.V0);
                c.A1 = 131072u;
                c.A1 = c.A1 | 33u;
                c.A0 = 2147942400u;
                c.A0 = am.ReadU32((uint)((int)c.A0 - 15432));
                // Reached from L1 with A1 = 0x10024 or from L9 with A1 = 0x20021; A0 already holds
                // the word from 2147942400 - 15432.
                L10:
                c.A2 = 0u;
                c.RA = 2149296216u;
                Dispatcher.Call(c, m, 2149301696u);
            }

            // Success tail: sets the halfword at 2149384192 + 5648 to 4 and V0 to 1. L11 enters
            // with V0 already 4.
            c.V0 = 4u;
            L11:
            c.At = 2149384192u;
            am.WriteU16(c.At + 5648u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 1u;
            // Common exit: restores RA, S1 and S0 and releases the 56-byte frame, leaving V0 as
            // the result.
            L12:
            c.RA = am.ReadU32((uint)((int)c.SP + 48));
            c.S1 = am.ReadU32((uint)((int)c.SP + 44));
            c.S0 = am.ReadU32((uint)((int)c.SP + 40));
            c.SP = c.SP + 56u;
        }

        /// <summary>
        /// Switches to step 23 and does nothing else; the 24-byte frame only keeps RA across the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicSetDeadPrologue(CpuContext c, IMemory m)
        {
            PSMemory am = (PSMemory)m;
            c.SP = c.SP - 24u;
            am.WriteU32(c.SP + 16u, c.RA);
            c.A0 = 23u;
            c.RA = 2149296272u;
            BO6_RicSetStep(c, m);
            c.RA = am.ReadU32((uint)((int)c.SP + 16));
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// BO6_RicCheckFacing runs first, before step 24 and the animation at offset 8920 are set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicSetSlide(CpuContext c, IMemory m)
        {
            PSMemory am = (PSMemory)m;
            c.SP = c.SP - 24u;
            am.WriteU32(c.SP + 16u, c.RA);
            c.RA = 2149296304u;
            BO6_RicCheckFacing(c, m);
            c.A0 = 24u;
            c.RA = 2149296312u;
            BO6_RicSetStep(c, m);
            c.A0 = 2149056512u;
            c.A0 += 8920u;
            c.RA = 2149296328u;
            BO6_RicSetAnimation(c, m);
            // 0x50000 | 0x8000 = 0x58000 goes to BO6_RicSetSpeedX in A0. Before that, the word at
            // offset 12 of the object addressed by 2147942400 - 15432 is cleared.
            c.A0 = 327680u;
            c.V0 = 2147942400u;
            c.V0 = am.ReadU32((uint)((int)c.V0 - 15432));
            c.A0 = c.A0 | 32768u;
            am.WriteU32(c.V0 + 12u, 0u);
            c.RA = 2149296352u;
            BO6_RicSetSpeedX(c, m);
            c.RA = 2149296360u;
            func_us_801B9C14(c, m);
            c.A1 = 25u;
            c.A0 = 2147942400u;
            c.A0 = am.ReadU32((uint)((int)c.A0 - 15432));
            c.A2 = 0u;
            c.RA = 2149296380u;
            // Calls 2149301696 with A1 = 25, then calls the function pointer at 2147745792 - 14372
            // with A0 = 2086; the halfword at 5648 ends at 4.
            Dispatcher.Call(c, m, 2149301696u);
            c.V0 = 2147745792u;
            c.V0 = am.ReadU32((uint)((int)c.V0 - 14372));
            c.A0 = 2086u;
            c.RA = 2149296400u;
            Dispatcher.Call(c, m, c.V0);
            ushort v0_u16 = (ushort)(0x0004);
            c.V0 = (uint)v0_u16;
            c.At = 2149384192u;
            am.WriteU16(c.At + 5648u, v0_u16);
            c.RA = am.ReadU32((uint)((int)c.SP + 16));
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Works like BO6_RicSetSlide without BO6_RicCheckFacing. It clears the halfword at
        /// 2149384192 + 5724, uses step 27 and animation offset 8964, and stores 0xFFFE0000 rather
        /// than 0 at offset 12 of the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicSetSlideKick(CpuContext c, IMemory m)
        {
            PSMemory am = (PSMemory)m;
            c.SP = c.SP - 24u;
            am.WriteU32(c.SP + 16u, c.RA);
            c.At = 2149384192u;
            am.WriteU16(c.At + 5724u, (ushort)(0u & 0xFFFF));
            c.A0 = 27u;
            c.RA = 2149296452u;
            BO6_RicSetStep(c, m);
            c.A0 = 2149056512u;
            c.A0 += 8964u;
            c.RA = 2149296468u;
            BO6_RicSetAnimation(c, m);
            c.A0 = 327680u;
            c.A0 = c.A0 | 32768u;
            c.V1 = 2147942400u;
            c.V1 = am.ReadU32((uint)((int)c.V1 - 15432));
            c.V0 = 4294836224u;
            am.WriteU32(c.V1 + 12u, c.V0);
            c.RA = 2149296496u;
            BO6_RicSetSpeedX(c, m);
            c.RA = 2149296504u;
            func_us_801B9C14(c, m);
            c.A1 = 25u;
            c.A0 = 2147942400u;
            c.A0 = am.ReadU32((uint)((int)c.A0 - 15432));
            c.A2 = 0u;
            c.RA = 2149296524u;
            Dispatcher.Call(c, m, 2149301696u);
            c.V0 = 2147745792u;
            c.V0 = am.ReadU32((uint)((int)c.V0 - 14372));
            c.A0 = 2092u;
            c.RA = 2149296544u;
            Dispatcher.Call(c, m, c.V0);
            // After the 2092 call, 2149301696 is called a second time with A1 = 31; the halfword
            // at 5648 is set to 4 between the two calls.
            c.A1 = 31u;
            c.A0 = 2147942400u;
            c.A0 = am.ReadU32((uint)((int)c.A0 - 15432));
            ushort v0_u16 = (ushort)(0x0004);
            c.V0 = (uint)v0_u16;
            c.At = 2149384192u;
            am.WriteU16(c.At + 5648u, v0_u16);
            c.A2 = 0u;
            c.RA = 2149296576u;
            Dispatcher.Call(c, m, 2149301696u);
            c.RA = am.ReadU32((uint)((int)c.SP + 16));
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Uses step 25 and animation offset 9056, with speed 0x58000 and offset 12 cleared as in
        /// BO6_RicSetSlide. It sets the halfword at 5726 to 5 and the one at 5648 to 4 before
        /// calling 2149301696 with A1 = 26. S0 is saved at SP+16 because it is reused below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BA9D0(CpuContext c, IMemory m)
        {
            PSMemory am = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.A0 = 25u;
            am.WriteU32(c.SP + 20u, c.RA);
            am.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149296612u;
            BO6_RicSetStep(c, m);
            c.A0 = 2149056512u;
            c.A0 += 9056u;
            c.RA = 2149296628u;
            BO6_RicSetAnimation(c, m);
            c.A0 = 327680u;
            c.V0 = 2147942400u;
            c.V0 = am.ReadU32((uint)((int)c.V0 - 15432));
            c.A0 = c.A0 | 32768u;
            am.WriteU32(c.V0 + 12u, 0u);
            c.RA = 2149296652u;
            BO6_RicSetSpeedX(c, m);
            ushort v0_u16 = (ushort)(0x0005);
            c.V0 = (uint)v0_u16;
            c.At = 2149384192u;
            am.WriteU16(c.At + 5726u, v0_u16);
            v0_u16 = (ushort)(0x0004);
            c.V0 = (uint)v0_u16;
            c.A1 = 26u;
            c.A0 = 2147942400u;
            c.A0 = am.ReadU32((uint)((int)c.A0 - 15432));
            c.At = 2149384192u;
            am.WriteU16(c.At + 5648u, v0_u16);
            c.A2 = 0u;
            c.RA = 2149296696u;
            Dispatcher.Call(c, m, 2149301696u);
            c.RA = 2149296704u;
            func_us_801B9C14(c, m);
            // S0 keeps the address 2147745792 - 14372, and the pointer is read from it again
            // before the 1799 call, so that call uses whatever value the 2100 call leaves there.
            c.S0 = 2147745792u;
            c.S0 = c.S0 - 14372u;
            c.V0 = am.ReadU32((uint)((int)c.S0));
            c.A0 = 2100u;
            c.RA = 2149296728u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = am.ReadU32((uint)((int)c.S0));
            c.A0 = 1799u;
            c.RA = 2149296744u;
            Dispatcher.Call(c, m, c.V0);
            c.RA = am.ReadU32((uint)((int)c.SP + 20));
            c.S0 = am.ReadU32((uint)((int)c.SP + 16));
            c.SP = c.SP + 24u;
        }
    }
}
