using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled
{
    public static partial class SoTN_bo2
    {
        /// <summary>
        /// Takes the low two bits of A0 as a direction and tests the record whose pointer is stored
        /// at 0x8006C3B8, returning a packed byte in V0. Directions 0 and 1 step that record's
        /// halfword at +6 by +3 or -3, and directions 2 and 3 step its halfword at +2 the same way.
        /// Each test calls the function whose address is stored at 0x8003C7BC, with the two
        /// halfwords in A0/A1 and a buffer at SP+0x10 in A2. The result adds a new two-bit value in
        /// S0, 0x40 or 0x80 in S2, and flag-derived amounts in S4 and S5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_UnkCollisionFunc4(CpuContext context, IMemory memory)
        {
            PSMemory mem = (PSMemory)memory;
            // The frame is 0x58 bytes: S0-S5 and RA are saved at 0x38-0x50, and the buffer from
            // 0x10 up is filled by the called function. Only the word and halfword at 0x10 and the
            // halfwords at 0x24, 0x28, 0x2C and 0x30 are read back here.
            context.SP = context.SP - 0x58;
            mem.WriteU32(context.SP + 0x38, context.S0);
            context.S0 = context.A0;
            mem.WriteU32(context.SP + 0x50, context.RA);
            mem.WriteU32(context.SP + 0x4C, context.S5);
            mem.WriteU32(context.SP + 0x48, context.S4);
            mem.WriteU32(context.SP + 0x44, context.S3);
            mem.WriteU32(context.SP + 0x40, context.S2);
            mem.WriteU32(context.SP + 0x3C, context.S1);
            context.RA = 0x801AF1EC;
            // S0 was copied from A0 before this call and is masked right after it, so the
            // direction is the argument as passed in, not anything returned in V0.
            func_801AAE3C(context, memory);
            // S2, S4 and S5 start at zero so that a path which skips a step adds nothing for it to
            // the packed result. S1, which later keeps the returned flag halfword, is zeroed in
            // both arms below for the same reason.
            context.S2 = 0x0;
            context.S4 = 0x0;
            context.S5 = 0x0;
            // Only bits 0-1 of the argument survive, so V1 is always 0-3. For example, A0 = 0x0E
            // gives direction 2.
            context.S0 = (uint)(context.S0 & 0x3);
            context.V1 = (uint)(context.S0 & 0xFF);
            context.V0 = 0x1;
            // Direction 1 falls through to the block after this if/else, which lowers the +6
            // halfword by 3.
            if (context.V1 == context.V0)
            {
                context.S1 = 0x0;
            }
            else
            {
                context.S1 = 0x0;
                context.V0 = (((int)context.V1 < 2) ? 1u : 0u);
                if (context.V0 != 0)
                {
                    // Direction 0 goes to the step of +3 on the +6 halfword, with A2 already
                    // pointing at the buffer.
                    if (context.V1 == 0)
                    {
                        context.A2 = (uint)(context.SP + 0x10);
                        goto L_801AC380;
                    }
                    context.A2 = (uint)(context.SP + 0x10);
                    context.V0 = (uint)(context.S1 & 0x8000);
                    goto L_801AC5B8;
                }
                // Direction 2 goes to the +3 step on the +2 halfword. The next test sends
                // direction 3 to the -3 step on the same halfword.
                context.V0 = 0x2;
                if (context.V1 == context.V0)
                {
                    context.V0 = 0x3;
                    goto L_801AC3AC;
                }
                context.V0 = 0x3;
                if (context.V1 == context.V0)
                {
                    context.A2 = (uint)(context.SP + 0x10);
                    goto L_801AC4F4;
                }
                context.A2 = (uint)(context.SP + 0x10);
                context.V0 = (uint)(context.S1 & 0x8000);
                goto L_801AC5B8;
            // Direction 0 raises the halfword at +6 by 3 and stores it back before the call. The
            // step is kept whatever the call reports.
            L_801AC380:
                context.A3 = 0x0;
                // The record pointer is loaded fresh from 0x8006C3B8 (0x80070000 - 15432) before
                // each use instead of being held in a register across calls.
                context.V0 = 0x80070000;
                context.V0 = mem.ReadU32((uint)(((int)context.V0 - 15432)));
                context.S3 = 0x80040000;
                // S3 = 0x8003C7BC holds the address of the called function. The word there is read
                // again right before each call, so the function that runs is whatever that word
                // holds at the time.
                context.S3 = (uint)(int)context.S3 - 14404;
                context.A1 = mem.ReadU16(context.V0 + 6);
                // The other halfword, +2, goes in A0 sign-extended, so the callee gets signed
                // 16-bit values in both A0 and A1.
                context.A0 = (uint)(short)mem.ReadU16(context.V0 + 2);
                context.A1 = (uint)(int)context.A1 + 3;
                mem.WriteU16(context.V0 + 6, (ushort)context.A1);
                // Shifting left and then arithmetic-right by 16 sign-extends the stored halfword.
                // For example, 0xFFFE + 3 stores 0x0001 and passes A1 = 1, while 0x7FFF + 3 stores
                // 0x8002 and passes -32766.
                context.A1 = (uint)(context.A1 << 16);
                context.V0 = mem.ReadU32(context.S3 + 0);
                context.A1 = (uint)((int)context.A1 >> 16);
                context.RA = 0x801AF27C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(context, memory, context.V0);
                // A zero first word in the buffer sends control to the block that adjusts +0 from
                // +8. S1 stays 0 on that path, so no flag amounts are added.
                context.V0 = mem.ReadU32(context.SP + 0x10);
                if (context.V0 == 0)
                {
                    context.A2 = (uint)(context.SP + 0x10);
                }
                else
                {
                    context.A2 = (uint)(context.SP + 0x10);
                    context.A3 = 0x0;
                    context.V0 = 0x80070000;
                    context.V0 = mem.ReadU32((uint)(((int)context.V0 - 15432)));
                    // On a nonzero result, S1 keeps the returned flag halfword and V1 the halfword
                    // at SP+0x28. V1 is added to the already-stepped +6 halfword, and the second
                    // call passes that sum minus 4.
                    context.S1 = mem.ReadU16(context.SP + 0x10);
                    context.V1 = mem.ReadU16(context.SP + 0x28);
                    context.A1 = mem.ReadU16(context.V0 + 6);
                    context.A0 = (uint)(short)mem.ReadU16(context.V0 + 2);
                    context.A1 = (uint)(int)(context.A1 + context.V1);
                    mem.WriteU16(context.V0 + 6, (ushort)context.A1);
                    context.A1 = (uint)(int)context.A1 - 4;
                    context.A1 = (uint)(context.A1 << 16);
                    context.V0 = mem.ReadU32(context.S3 + 0);
                    context.A1 = (uint)((int)context.A1 >> 16);
                    context.RA = 0x801AF2C8;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(context, memory, context.V0);
                    context.V0 = mem.ReadU32(context.SP + 0x10);
                    // Bit 1 of the second call's first word decides whether +8 is moved. Without
                    // it, control jumps to flag decoding with S0 still the direction and S2 zero.
                    context.V0 = (uint)(context.V0 & 0x2);
                    if (context.V0 == 0)
                    {
                        context.V0 = (uint)(context.S1 & 0x8000);
                        goto L_801AC5B8;
                    }
                    context.V0 = (uint)(context.S1 & 0x8000);
                    context.V1 = 0x80070000;
                    context.V1 = mem.ReadU32((uint)(((int)context.V1 - 15432)));
                    // When bit 1 is set, S2 becomes 0x40, +8 is cleared, and +12 receives minus
                    // the absolute value of +8. With +8 = 5, S0 = 2 and +12 = -5; with +8 = -5, S0
                    // = 3 and +12 = -5.
                    context.V0 = mem.ReadU32(context.V1 + 8);
                    if ((int)context.V0 <= 0)
                    {
                        context.S2 = 0x40;
                    }
                    else
                    {
                        context.S2 = 0x40;
                        context.S0 = 0x2;
                        goto L_801AC310;
                    }
                    context.S0 = 0x3;
                    context.V0 = (uint)(0x0 - context.V0);
                    mem.WriteU32(context.V1 + 8, context.V0);
                    goto L_801AC30C;
                }
                // With a zero result in direction 0, S2 becomes 0x80 and the word at +0 is reduced
                // by the word at +8. Then +12 receives the absolute value of +8 and +8 is cleared:
                // +8 = -6 gives S0 = 2 and +12 = 6, and +8 = 6 gives S0 = 3 and +12 = 6.
                context.A0 = 0x80070000;
                context.A0 = mem.ReadU32((uint)(((int)context.A0 - 15432)));
                context.S2 = 0x80;
                context.V0 = mem.ReadU32(context.A0 + 0);
                context.V1 = mem.ReadU32(context.A0 + 8);
                context.A1 = mem.ReadU32(context.A0 + 8);
                context.V0 = (uint)(int)context.V0 - (uint)(int)context.V1;
                if ((int)context.A1 <= 0)
                {
                    mem.WriteU32(context.A0 + 0,  context.V0);
                }
                else
                {
                    mem.WriteU32(context.A0 + 0,  context.V0);
                    context.S0 = 0x3;
                    goto L_801AC2C0;
                }
                context.S0 = 0x2;
                context.V0 = (uint)(0x0 - context.A1);
                mem.WriteU32(context.A0 + 8, context.V0);
                goto L_801AC2C0;
            }
            // Direction 1 mirrors direction 0 with the step reversed. The +6 halfword drops by 3,
            // the adjustment comes from SP+0x30, and the second call passes the sum plus 4.
            context.A2 = (uint)(context.SP + 0x10);
            context.A3 = 0x0;
            context.V0 = 0x80070000;
            context.V0 = mem.ReadU32((uint)(((int)context.V0 - 15432)));
            context.S3 = 0x80040000;
            context.S3 = (uint)(int)context.S3 - 14404;
            context.A1 = mem.ReadU16(context.V0 + 6);
            context.A0 = (uint)(short)mem.ReadU16(context.V0 + 2);
            // For example, +6 = 0x0001 minus 3 stores 0xFFFE and passes A1 = -2.
            context.A1 = (uint)(int)context.A1 - 3;
            mem.WriteU16(context.V0 + 6, (ushort)context.A1);
            context.A1 = (uint)(context.A1 << 16);
            context.V0 = mem.ReadU32(context.S3 + 0);
            context.A1 = (uint)((int)context.A1 >> 16);
            context.RA = 0x801AF388;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(context, memory, context.V0);
            context.V0 = mem.ReadU32(context.SP + 0x10);
            // A zero result jumps to the block that subtracts +8 from +0 and gives +12 minus the
            // absolute value of +8.
            if (context.V0 == 0)
            {
                context.A2 = (uint)(context.SP + 0x10);
                goto L_801AC40C;
            }
            context.A2 = (uint)(context.SP + 0x10);
            context.A3 = 0x0;
            context.V0 = 0x80070000;
            context.V0 = mem.ReadU32((uint)(((int)context.V0 - 15432)));
            context.S1 = mem.ReadU16(context.SP + 0x10);
            context.V1 = mem.ReadU16(context.SP + 0x30);
            context.A1 = mem.ReadU16(context.V0 + 6);
            context.A0 = (uint)(short)mem.ReadU16(context.V0 + 2);
            context.A1 = (uint)(int)(context.A1 + context.V1);
            mem.WriteU16(context.V0 + 6, (ushort)context.A1);
            context.A1 = (uint)(int)context.A1 + 4;
            context.A1 = (uint)(context.A1 << 16);
            context.V0 = mem.ReadU32(context.S3 + 0);
            context.A1 = (uint)((int)context.A1 >> 16);
            context.RA = 0x801AF3D4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(context, memory, context.V0);
            context.V0 = mem.ReadU32(context.SP + 0x10);
            context.V0 = (uint)(context.V0 & 0x2);
            if (context.V0 == 0)
            {
                context.V0 = (uint)(context.S1 & 0x8000);
                goto L_801AC5B8;
            }
            context.V0 = (uint)(context.S1 & 0x8000);
            context.V1 = 0x80070000;
            context.V1 = mem.ReadU32((uint)(((int)context.V1 - 15432)));
            context.V0 = mem.ReadU32(context.V1 + 8);
            // When bit 1 is set here, +12 receives the absolute value of +8. With +8 = 5, S0 = 2
            // and +12 = 5; with +8 = -5, S0 = 3 and +12 = 5.
            if ((int)context.V0 <= 0)
            {
                context.S2 = 0x40;
            }
            else
            {
                context.S2 = 0x40;
                context.S0 = 0x2;
                goto L_801AC2C0;
            }
            context.S0 = 0x3;
            context.V0 = (uint)(0x0 - context.V0);
            mem.WriteU32(context.V1 + 8, context.V0);
        // This shared tail moves +8 to +12 unchanged and clears +8. Every path arriving here has
        // already set the sign.
        L_801AC2C0:
            context.V0 = 0x80070000;
            context.V0 = mem.ReadU32((uint)(((int)context.V0 - 15432)));
            context.V1 = mem.ReadU32(context.V0 + 8);
            mem.WriteU32(context.V0 + 8, 0x0);
            mem.WriteU32(context.V0 + 12, context.V1);
            goto L_801AC590;
        // Direction 1 with a zero result reduces +0 by +8, then stores minus the absolute value of
        // +8 into +12. S0 is 3 when +8 was positive and 2 otherwise.
        L_801AC40C:
            context.A0 = 0x80070000;
            context.A0 = mem.ReadU32((uint)(((int)context.A0 - 15432)));
            context.S2 = 0x80;
            context.V0 = mem.ReadU32(context.A0 + 0);
            context.V1 = mem.ReadU32(context.A0 + 8);
            context.A1 = mem.ReadU32(context.A0 + 8);
            context.V0 = (uint)(int)context.V0 - (uint)(int)context.V1;
            if ((int)context.A1 <= 0)
            {
                mem.WriteU32(context.A0 + 0,  context.V0);
            }
            else
            {
                mem.WriteU32(context.A0 + 0,  context.V0);
                context.S0 = 0x3;
                goto L_801AC30C;
            }
            context.S0 = 0x2;
            context.V0 = (uint)(0x0 - context.A1);
            mem.WriteU32(context.A0 + 8, context.V0);
        // This shared tail negates. Entering at L_801AC30C reloads +8 into V0; entering at
        // L_801AC310 uses the V0 and V1 already loaded. Either way, +8 is cleared and +12 gets the
        // negated value.
        L_801AC30C:
            context.V1 = 0x80070000;
            context.V1 = mem.ReadU32((uint)(((int)context.V1 - 15432)));
            context.V0 = mem.ReadU32(context.V1 + 8);
        L_801AC310:
            mem.WriteU32(context.V1 + 8, 0x0);
            context.V0 = (uint)(0x0 - context.V0);
            mem.WriteU32(context.V1 + 12, context.V0);
            goto L_801AC590;
        // Direction 2 raises the +2 halfword by 3 and passes the +6 halfword sign-extended in A1.
        // The same call, adjust and call-again sequence follows, using SP+0x24 and bit 0. Here the
        // value moves from +12 to +8, and S0 becomes 0 or 1.
        L_801AC3AC:
            context.A2 = (uint)(context.SP + 0x10);
            context.A3 = 0x0;
            context.V0 = 0x80070000;
            context.V0 = mem.ReadU32((uint)(((int)context.V0 - 15432)));
            context.S3 = 0x80040000;
            context.S3 = (uint)(int)context.S3 - 14404;
            context.A0 = mem.ReadU16(context.V0 + 2);
            context.A1 = (uint)(short)mem.ReadU16(context.V0 + 6);
            context.A0 = (uint)(int)context.A0 + 3;
            mem.WriteU16(context.V0 + 2, (ushort)context.A0);
            context.A0 = (uint)(context.A0 << 16);
            context.V0 = mem.ReadU32(context.S3 + 0);
            context.A0 = (uint)((int)context.A0 >> 16);
            context.RA = 0x801AF4C8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(context, memory, context.V0);
            context.V0 = mem.ReadU32(context.SP + 0x10);
            if (context.V0 == 0)
            {
                context.A2 = (uint)(context.SP + 0x10);
            }
            else
            {
                context.A2 = (uint)(context.SP + 0x10);
                context.A3 = 0x0;
                context.V0 = 0x80070000;
                context.V0 = mem.ReadU32((uint)(((int)context.V0 - 15432)));
                context.S1 = mem.ReadU16(context.SP + 0x10);
                context.V1 = mem.ReadU16(context.SP + 0x24);
                context.A0 = mem.ReadU16(context.V0 + 2);
                context.A1 = (uint)(short)mem.ReadU16(context.V0 + 6);
                context.A0 = (uint)(int)(context.A0 + context.V1);
                mem.WriteU16(context.V0 + 2, (ushort)context.A0);
                context.A0 = (uint)(int)context.A0 - 4;
                context.A0 = (uint)(context.A0 << 16);
                context.V0 = mem.ReadU32(context.S3 + 0);
                context.A0 = (uint)((int)context.A0 >> 16);
                context.RA = 0x801AF514;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(context, memory, context.V0);
                context.V0 = mem.ReadU32(context.SP + 0x10);
                // For the +2 directions, bit 0 of the second call's word is tested, not bit 1.
                context.V0 = (uint)(context.V0 & 0x1);
                if (context.V0 == 0)
                {
                    context.V0 = (uint)(context.S1 & 0x8000);
                    goto L_801AC5B8;
                }
                context.V0 = (uint)(context.S1 & 0x8000);
                context.V1 = 0x80070000;
                context.V1 = mem.ReadU32((uint)(((int)context.V1 - 15432)));
                // When bit 0 is set, +8 receives minus the absolute value of +12 and +12 is
                // cleared. With +12 = 7, S0 = 0 and +8 = -7; with +12 = -7, S0 = 1 and +8 = -7.
                context.V0 = mem.ReadU32(context.V1 + 12);
                if ((int)context.V0 <= 0)
                {
                    context.S2 = 0x40;
                }
                else
                {
                    context.S2 = 0x40;
                    context.S0 = 0x0;
                    goto L_801AC450;
                }
                context.S0 = 0x1;
                context.V0 = (uint)(0x0 - context.V0);
                mem.WriteU32(context.V1 + 12, context.V0);
                goto L_801AC44C;
            }
            // With a zero result in direction 2, the word at +4 is reduced by +12 and +8 receives
            // the absolute value of +12. S0 is 1 when +12 was positive and 0 otherwise.
            context.A0 = 0x80070000;
            context.A0 = mem.ReadU32((uint)(((int)context.A0 - 15432)));
            context.S2 = 0x80;
            context.V0 = mem.ReadU32(context.A0 + 4);
            context.V1 = mem.ReadU32(context.A0 + 12);
            context.A1 = mem.ReadU32(context.A0 + 12);
            context.V0 = (uint)(int)context.V0 - (uint)(int)context.V1;
            if ((int)context.A1 <= 0)
            {
                mem.WriteU32(context.A0 + 4,  context.V0);
            }
            else
            {
                mem.WriteU32(context.A0 + 4,  context.V0);
                context.S0 = 0x1;
                goto L_801AC3F4;
            }
            context.S0 = 0x0;
            context.V0 = (uint)(0x0 - context.A1);
            mem.WriteU32(context.A0 + 12, context.V0);
            goto L_801AC3F4;
        // Direction 3 lowers the +2 halfword by 3; A2 was set to the buffer before the jump here.
        // The adjustment comes from SP+0x2C, and the second call passes the sum plus 4.
        L_801AC4F4:
            context.A3 = 0x0;
            context.V0 = 0x80070000;
            context.V0 = mem.ReadU32((uint)(((int)context.V0 - 15432)));
            context.S3 = 0x80040000;
            context.S3 = (uint)(int)context.S3 - 14404;
            context.A0 = mem.ReadU16(context.V0 + 2);
            context.A1 = (uint)(short)mem.ReadU16(context.V0 + 6);
            context.A0 = (uint)(int)context.A0 - 3;
            mem.WriteU16(context.V0 + 2, (ushort)context.A0);
            context.A0 = (uint)(context.A0 << 16);
            context.V0 = mem.ReadU32(context.S3 + 0);
            context.A0 = (uint)((int)context.A0 >> 16);
            context.RA = 0x801AF5D0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(context, memory, context.V0);
            context.V0 = mem.ReadU32(context.SP + 0x10);
            if (context.V0 == 0)
            {
                context.A2 = (uint)(context.SP + 0x10);
                goto L_801AC418;
            }
            context.A2 = (uint)(context.SP + 0x10);
            context.A3 = 0x0;
            context.V0 = 0x80070000;
            context.V0 = mem.ReadU32((uint)(((int)context.V0 - 15432)));
            context.S1 = mem.ReadU16(context.SP + 0x10);
            context.V1 = mem.ReadU16(context.SP + 0x2C);
            context.A0 = mem.ReadU16(context.V0 + 2);
            context.A1 = (uint)(short)mem.ReadU16(context.V0 + 6);
            context.A0 = (uint)(int)(context.A0 + context.V1);
            mem.WriteU16(context.V0 + 2, (ushort)context.A0);
            context.A0 = (uint)(int)context.A0 + 4;
            context.A0 = (uint)(context.A0 << 16);
            context.V0 = mem.ReadU32(context.S3 + 0);
            context.A0 = (uint)((int)context.A0 >> 16);
            context.RA = 0x801AF61C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(context, memory, context.V0);
            context.V0 = mem.ReadU32(context.SP + 0x10);
            context.V0 = (uint)(context.V0 & 0x1);
            if (context.V0 == 0)
            {
                context.V0 = (uint)(context.S1 & 0x8000);
                goto L_801AC5B8;
            }
            context.V0 = (uint)(context.S1 & 0x8000);
            context.V1 = 0x80070000;
            context.V1 = mem.ReadU32((uint)(((int)context.V1 - 15432)));
            // When bit 0 is set, +8 receives the absolute value of +12. With +12 = 7, S0 = 0 and
            // +8 = 7; with +12 = -7, S0 = 1 and +8 = 7.
            context.V0 = mem.ReadU32(context.V1 + 12);
            if ((int)context.V0 <= 0)
            {
                context.S2 = 0x40;
            }
            else
            {
                context.S2 = 0x40;
                context.S0 = 0x0;
                goto L_801AC3F4;
            }
            context.S0 = 0x1;
            context.V0 = (uint)(0x0 - context.V0);
            mem.WriteU32(context.V1 + 12, context.V0);
        // This tail copies +12 into +8 unchanged and clears +12.
        L_801AC3F4:
            context.V0 = 0x80070000;
            context.V0 = mem.ReadU32((uint)(((int)context.V0 - 15432)));
            context.V1 = mem.ReadU32(context.V0 + 12);
            mem.WriteU32(context.V0 + 12, 0x0);
            mem.WriteU32(context.V0 + 8, context.V1);
            goto L_801AC590;
        // Direction 3 with a zero result reduces +4 by +12, and +8 receives minus the absolute
        // value of +12. S0 is 1 when +12 was positive and 0 otherwise.
        L_801AC418:
            context.A0 = 0x80070000;
            context.A0 = mem.ReadU32((uint)(((int)context.A0 - 15432)));
            context.S2 = 0x80;
            context.V0 = mem.ReadU32(context.A0 + 4);
            context.V1 = mem.ReadU32(context.A0 + 12);
            context.A1 = mem.ReadU32(context.A0 + 12);
            context.V0 = (uint)(int)context.V0 - (uint)(int)context.V1;
            if ((int)context.A1 <= 0)
            {
                mem.WriteU32(context.A0 + 4,  context.V0);
            }
            else
            {
                mem.WriteU32(context.A0 + 4,  context.V0);
                context.S0 = 0x1;
                goto L_801AC44C;
            }
            context.S0 = 0x0;
            context.V0 = (uint)(0x0 - context.A1);
            mem.WriteU32(context.A0 + 12, context.V0);
        // This tail clears +12 and stores its negation in +8. L_801AC450 is entered with V0 and V1
        // already loaded.
        L_801AC44C:
            context.V1 = 0x80070000;
            context.V1 = mem.ReadU32((uint)(((int)context.V1 - 15432)));
            context.V0 = mem.ReadU32(context.V1 + 12);
        L_801AC450:
            mem.WriteU32(context.V1 + 12, 0x0);
            context.V0 = (uint)(0x0 - context.V0);
            mem.WriteU32(context.V1 + 8, context.V0);
        // Each test below checks the bit that the previous step loaded into V0, and later tests
        // overwrite earlier results in the same register. S4 ends as 0xC if 0x2000 is set, else 8
        // for 0x1000, else 4 for 0x8000. S5 ends as 0x10 if 0x4000 is set, else 0x20 for 0x800.
        L_801AC590:
            context.V0 = (uint)(context.S1 & 0x8000);
        L_801AC5B8:
            if (context.V0 == 0)
            {
                context.V0 = (uint)(context.S1 & 0x1000);
            }
            else
            {
                context.V0 = (uint)(context.S1 & 0x1000);
                context.S4 = 0x4;
            }
            if (context.V0 == 0)
            {
                context.V0 = (uint)(context.S1 & 0x2000);
            }
            else
            {
                context.V0 = (uint)(context.S1 & 0x2000);
                context.S4 = 0x8;
            }
            if (context.V0 == 0)
            {
                context.V0 = (uint)(context.S1 & 0x800);
            }
            else
            {
                context.V0 = (uint)(context.S1 & 0x800);
                context.S4 = 0xC;
            }
            if (context.V0 == 0)
            {
                context.V0 = (uint)(context.S1 & 0x4000);
            }
            else
            {
                context.V0 = (uint)(context.S1 & 0x4000);
                context.S5 = 0x20;
            }
            if (context.V0 == 0)
            {
                context.V0 = (uint)(int)(context.S0 + context.S2);
            }
            else
            {
                context.V0 = (uint)(int)(context.S0 + context.S2);
                context.S5 = 0x10;
            }
            // The result is the low byte of S0 + S2 + S4 + S5. For example, direction 0 with bit 1
            // set, +8 = 5 and flags 0x9000 | 0x4000 gives 2 + 0x40 + 8 + 0x10 = 0x5A.
            context.V0 = (uint)(int)(context.S4 + context.V0);
            context.S0 = (uint)(int)(context.S5 + context.V0);
            context.V0 = (uint)(context.S0 & 0xFF);
            // The saved registers are restored while V0 keeps the result.
            context.RA = mem.ReadU32(context.SP + 0x50);
            context.S5 = mem.ReadU32(context.SP + 0x4C);
            context.S4 = mem.ReadU32(context.SP + 0x48);
            context.S3 = mem.ReadU32(context.SP + 0x44);
            context.S2 = mem.ReadU32(context.SP + 0x40);
            context.S1 = mem.ReadU32(context.SP + 0x3C);
            context.S0 = mem.ReadU32(context.SP + 0x38);
            context.SP = context.SP + 0x58;
        }

        /// <summary>
        /// Handles the entity at A0 in one of two ways, chosen by the halfword at +0x2C. While
        /// +0x2C is zero, it sets the entity up through BO2_InitializeEntity plus fixed field
        /// values. Otherwise it advances a counter at +0x52 and, once that counter reaches 37,
        /// passes the entity to the routine at 0x801AAA88. This method does not write +0x2C itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_EntityIntenseExplosion(CpuContext context, IMemory memory)
        {
            PSMemory mem = (PSMemory)memory;
            context.SP = context.SP - 0x18;
            mem.WriteU32(context.SP + 0x10, context.S0);
            context.S0 = context.A0;
            mem.WriteU32(context.SP + 0x14, context.RA);
            context.V0 = mem.ReadU16(context.S0 + 0x2C);
            if (context.V0 == 0)
            {
                context.A0 = 0x80180000;
                // A0 = 0x801804D0 is the argument to BO2_InitializeEntity. The writes after the
                // call override anything it stored at the same offsets.
                context.A0 = (uint)(int)context.A0 + 1232;
                context.RA = 0x801AF774;
                BO2_InitializeEntity(context, memory);
                context.V0 = 0x8170;
                mem.WriteU16(context.S0 + 0x16, (ushort)context.V0);
                context.V0 = 0x5;
                mem.WriteU16(context.S0 + 0x54, (ushort)context.V0);
                context.V0 = 0x1;
                mem.WriteU16(context.S0 + 0x56, (ushort)context.V0);
                // If bits 4-7 of +0x30 are nonzero, +0x16 becomes 0x81B5 and byte +0x18 is
                // rewritten from 0x30 to 0x10. For example, +0x30 = 0x0310 takes this path.
                context.V0 = mem.ReadU16(context.S0 + 0x30);
                context.V1 = 0x30;
                context.V0 = (uint)(context.V0 & 0xF0);
                if (context.V0 == 0)
                {
                    mem.WriteU8(context.S0 + 0x18, (byte)context.V1);
                }
                else
                {
                    mem.WriteU8(context.S0 + 0x18, (byte)context.V1);
                    context.V0 = 0x81B5;
                    mem.WriteU16(context.S0 + 0x16, (ushort)context.V0);
                    context.V0 = 0x10;
                    mem.WriteU8(context.S0 + 0x18, (byte)context.V0);
                }
                // A nonzero high byte of +0x30 replaces +0x24, and +0x24 then gains 8 either way.
                // So +0x30 = 0x0310 gives +0x24 = 11, while +0x30 = 0x0010 adds 8 to the existing
                // +0x24.
                context.V0 = mem.ReadU16(context.S0 + 0x30);
                context.V0 = (uint)(context.V0 & 0xFF00);
                if (context.V0 == 0)
                {
                    context.V0 = (uint)(context.V0 >> 8);
                }
                else
                {
                    context.V0 = (uint)(context.V0 >> 8);
                    mem.WriteU16(context.S0 + 0x24, (ushort)context.V0);
                }
                context.V0 = mem.ReadU16(context.S0 + 0x24);
                context.V0 = (uint)(int)(context.V0 + 8);
                mem.WriteU16(context.S0 + 0x24, (ushort)context.V0);

            }
            else
            {
                // On each call, +0x52 goes up by one and the word at +4 drops by 0x4000. +0x56 is
                // raised only when the new count is even, so from 1 it becomes 2 at count 2 and 3
                // at count 4.
                context.V0 = mem.ReadU16(context.S0 + 0x52);
                context.V0 = (uint)(int)(context.V0 + 1);
                mem.WriteU16(context.S0 + 0x52, (ushort)context.V0);
                context.V0 = mem.ReadU32(context.S0 + 4);
                context.V1 = mem.ReadU16(context.S0 + 0x52);
                context.V0 = (uint)(int)(context.V0 - 16384);
                context.V1 = (uint)(context.V1 & 0x1);
                if (context.V1 != 0)
                {
                    mem.WriteU32(context.S0 + 4,  context.V0);
                }
                else
                {
                    mem.WriteU32(context.S0 + 4,  context.V0);
                    context.V0 = mem.ReadU16(context.S0 + 0x56);
                    context.V0 = (uint)(int)(context.V0 + 1);
                    mem.WriteU16(context.S0 + 0x56, (ushort)context.V0);
                }
                // The count is read back as signed. From 37 up, every call passes the entity to
                // 0x801AAA88 in A0.
                context.V0 = (uint)(short)mem.ReadU16(context.S0 + 0x52);
                context.V0 = (((int)context.V0 < 37) ? 1u : 0u);
                if (context.V0 == 0)
                {
                    context.A0 = context.S0;
                    context.RA = 0x801AF830;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(context, memory, 0x801AAA88);
                }            
            }
            context.RA = mem.ReadU32(context.SP + 0x14);
            context.S0 = mem.ReadU32(context.SP + 0x10);
            context.SP = context.SP + 0x18;
        }

        /// <summary>
        /// Handles the entity at A0 in one of two ways, chosen by +0x2C. The first path sets fixed
        /// fields and increments +0x2C. The other runs func_801AAE3C and then 0x801AABB8, and calls
        /// 0x801AAA88 on the entity when that returns zero in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_InitializeUnkEntity(CpuContext context, IMemory memory)
        {
            PSMemory mem = (PSMemory)memory;
            context.SP = context.SP - 0x18;
            mem.WriteU32(context.SP + 0x10, context.S0);
            context.S0 = context.A0;
            mem.WriteU32(context.SP + 0x14, context.RA);
            context.V0 = mem.ReadU16(context.S0 + 0x2C);
            if (context.V0 == 0)
            {
                context.A0 = 0x80180000;
                context.A0 = (uint)(int)context.A0 + 1232;
                context.RA = 0x801AF874;
                BO2_InitializeEntity(context, memory);
                context.V0 = 0xF0;
                mem.WriteU8(context.S0 + 0x6C, (byte)context.V0);
                context.V0 = 0x1A0;
                mem.WriteU16(context.S0 + 0x1A, (ushort)context.V0);
                mem.WriteU16(context.S0 + 0x1C, (ushort)context.V0);
                context.V0 = 0x8;
                mem.WriteU16(context.S0 + 0x54, (ushort)context.V0);
                context.V0 = 0x1;
                mem.WriteU16(context.S0 + 0x56, (ushort)context.V0);
                // +0x24 gains 16 on both paths. +0x16 takes +0x30 when that is nonzero and 0x8160
                // otherwise; for example, +0x30 = 0 gives 0x8160.
                context.V0 = mem.ReadU16(context.S0 + 0x24);
                context.V1 = mem.ReadU16(context.S0 + 0x30);
                context.V0 = (uint)(int)(context.V0 + 16);
                if (context.V1 == 0)
                {
                    mem.WriteU16(context.S0 + 0x24, (ushort)context.V0);
                }
                else
                {
                    mem.WriteU16(context.S0 + 0x24, (ushort)context.V0);
                    context.V0 = mem.ReadU16(context.S0 + 0x30);
                    mem.WriteU16(context.S0 + 0x16, (ushort)context.V0);
                    goto L_801ADA10;
                }
                context.V0 = 0x8160;
                mem.WriteU16(context.S0 + 0x16, (ushort)context.V0);
            // +0x2C is re-read after BO2_InitializeEntity and the field writes, then incremented.
            // If it is still 0 here, it becomes 1 and the next call takes the other branch.
            L_801ADA10:
                context.V0 = mem.ReadU16(context.S0 + 0x2C);
                context.V0 = (uint)(int)(context.V0 + 1);
                mem.WriteU16(context.S0 + 0x2C, (ushort)context.V0);
            } else {
                // A0 still holds the entity at this call, since nothing in this branch writes A0
                // before it.
                context.RA = 0x801AF8DC;
                func_801AAE3C(context, memory);
                context.A0 = 0x80180000;
                // 0x801AABB8 receives A0 = 0x80181680 and the entity in A1. Its V0 is tested right
                // after it returns.
                context.A0 = (uint)(int)context.A0 + 5760;
                context.A1 = context.S0;
                context.RA = 0x801AF8EC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(context, memory, 0x801AABB8);
                if (context.V0 == 0)
                {          
                    context.A0 = context.S0;
                    context.RA = 0x801AF8FC;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(context, memory, 0x801AAA88);
                }
            }
            context.RA = mem.ReadU32(context.SP + 0x14);
            context.S0 = mem.ReadU32(context.SP + 0x10);
            context.SP = context.SP + 0x18;
        }

        /// <summary>
        /// Fills the entity at A2 from the id in A0 and the entity at A1. The destination is first
        /// passed to 0x801AAA88, so every write after that call overrides whatever it stored at
        /// those offsets. The id goes to +0x26 and selects a word from a table at 0x80180410, which
        /// is stored at +0x28. Halfwords +2, +6, +36, +84 and +90 are copied from the source, +52
        /// is set to a fixed word, and +22 is chosen by bit 15 of the source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_MakeEntityFromId(CpuContext context, IMemory memory)
        {
            PSMemory mem = (PSMemory)memory;
            context.SP = context.SP - 0x20;
            mem.WriteU32(context.SP + 0x18, context.S2);
            context.S2 = context.A1;
            mem.WriteU32(context.SP + 0x14, context.S1);
            context.S1 = context.A2;
            mem.WriteU32(context.SP + 0x10, context.S0);
            context.S0 = context.A0;
            mem.WriteU32(context.SP + 0x1C, context.RA);
            context.A0 = context.S1;
            context.RA = 0x801AF938;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(context, memory, 0x801AAA88);
            mem.WriteU16(context.S1 + 0x26, (ushort)context.S0);
            // The index uses only the low 16 bits of the id, at 4 bytes per entry from 0x80180000
            // + 1040. So id 5 reads 0x80180424, and id 0x10005 reads the same entry.
            context.S0 = (uint)(context.S0 & 0xFFFF);
            context.S0 = (uint)(context.S0 << 2);
            context.At = 0x80180000;
            context.At = (uint)(context.At + context.S0);
            context.V0 = mem.ReadU32(context.At + 1040);
            mem.WriteU32(context.S1 + 0x28, context.V0);
            context.V0 = mem.ReadU16(context.S2 + 2);
            mem.WriteU16(context.S1 + 2, (ushort)context.V0);
            context.V0 = mem.ReadU16(context.S2 + 6);
            mem.WriteU16(context.S1 + 6, (ushort)context.V0);
            context.V0 = mem.ReadU16(context.S2 + 90);
            mem.WriteU16(context.S1 + 90, (ushort)context.V0);
            context.V0 = mem.ReadU16(context.S2 + 36);
            // V1 is built as 0xCD000000 | 0x2000 = 0xCD002000 and stored as a full word at +52,
            // between the halfword copies.
            context.V1 = 0xCD000000;
            mem.WriteU16(context.S1 + 36, (ushort)context.V0);
            context.V0 = mem.ReadU16(context.S2 + 84);
            context.V1 = (uint)(context.V1 | 0x2000);
            mem.WriteU32(context.S1 + 52, context.V1);
            mem.WriteU16(context.S1 + 84, (ushort)context.V0);
            // If bit 15 of the source's +22 is set, the destination takes the source's +106
            // halfword instead. For example, +22 = 0x8123 copies +106, and +22 = 0x0123 is copied
            // as is.
            context.V1 = mem.ReadU16(context.S2 + 22);
            context.V0 = (uint)(context.V1 & 0x8000);
            if (context.V0 != 0)
            {
                context.V0 = mem.ReadU16(context.S2 + 106);
                mem.WriteU16(context.S1 + 22, (ushort)context.V0);
            }
            else
            {
                mem.WriteU16(context.S1 + 22, (ushort)context.V1);
            }
            context.RA = mem.ReadU32(context.SP + 0x1C);
            context.S2 = mem.ReadU32(context.SP + 0x18);
            context.S1 = mem.ReadU32(context.SP + 0x14);
            context.S0 = mem.ReadU32(context.SP + 0x10);
            context.SP = context.SP + 0x20;
        }

        /// <summary>
        /// Makes six attempts to create an entity, all sharing one pair of random values drawn
        /// first. Each allocated slot is passed to BO2_CreateEntityFromEntity with A0 = 2 and the
        /// record pointer from 0x8006C3B8. It then gets the shared values at +0x80 and +0x84, and a
        /// per-pass byte at +0x85.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_MakeExplosions(CpuContext context, IMemory memory)
        {
            PSMemory mem = (PSMemory)memory;
            context.SP = context.SP - 0x30;
            mem.WriteU32(context.SP + 0x28, context.RA);
            mem.WriteU32(context.SP + 0x24, context.S5);
            mem.WriteU32(context.SP + 0x20, context.S4);
            mem.WriteU32(context.SP + 0x1C, context.S3);
            mem.WriteU32(context.SP + 0x18, context.S2);
            mem.WriteU32(context.SP + 0x14, context.S1);
            mem.WriteU32(context.SP + 0x10, context.S0);
            context.RA = 0x801AF9FC;
            Random_bo2(context, memory);
            // S4 keeps two random bits (0-3), written later as byte +0x84 of each entity.
            context.S4 = (uint)(context.V0 & 0x3);
            context.RA = 0x801AFA04;
            Random_bo2(context, memory);
            // S3 = (random & 0xF) * 256 - 2048, a multiple of 256 from -2048 to 1792. For example,
            // a low nibble of 7 gives 0x700 - 0x800 = -256, which is stored at +0x80 as the
            // halfword 0xFF00.
            context.V0 = (uint)(context.V0 & 0xF);
            context.V0 = (uint)(context.V0 << 8);
            context.S3 = (uint)(int)(context.V0 - 2048);
            context.S1 = 0x0;
            // S2 = 0x80080000 - 10152 = 0x8007D858 is the first argument to BO2_AllocEntity, and
            // S2 + 6016 = 0x8007EFD8 is the second. A0 is reset to S2 at the end of each pass
            // because the body sets A0 to 2.
            context.S2 = 0x80080000;
            context.S2 = (uint)(int)context.S2 - 10152;
            context.S5 = 0x6;
            context.A0 = context.S2;
            while (true) {
                // Interrupts.Poll runs once per pass, before the allocation.
                ZalriVel.Runtime.Interrupts.Poll(context, memory);
                context.A1 = (uint)(int)(context.S2 + 6016);
                context.RA = 0x801AFA2C;
                BO2_AllocEntity(context, memory);
                context.S0 = context.V0;
                // A zero V0 from BO2_AllocEntity skips the fill but still counts as one of the six
                // passes, so fewer than six entities can result.
                if (context.S0 == 0)
                {
                    context.A0 = 2;
                }
                else
                {
	                context.A0 = 0x2;
			        context.A1 = 0x80070000;
			        context.A1 = mem.ReadU32((uint)(((int)context.A1 - 15432)));
			        context.A2 = context.S0;
			        context.RA = 0x801AFA48;
			        BO2_CreateEntityFromEntity(context, memory);
			        // Pass indexes 0-5 give +0x85 the values 6, 5, 4, 3, 2 and 1 in order.
			        context.V0 = (uint)(int)(context.S5 - context.S1);
			        mem.WriteU8(context.S0 + 0x85, (byte)context.V0);
			        mem.WriteU16(context.S0 + 0x80, (ushort)context.S3);
			        mem.WriteU8(context.S0 + 0x84, (byte)context.S4);
                }
                context.S1 = (uint)(int)(context.S1 + 1);
                // The loop exits when S1 reaches 6, after exactly six allocation attempts.
                context.V0 = (((int)context.S1 < 6) ? 1u : 0u);
                if (context.V0 == 0)
                {
                    break;
                }
                context.A0 = context.S2;
            }
            context.A0 = context.S2;
            context.RA = mem.ReadU32(context.SP + 0x28);
            context.S5 = mem.ReadU32(context.SP + 0x24);
            context.S4 = mem.ReadU32(context.SP + 0x20);
            context.S3 = mem.ReadU32(context.SP + 0x1C);
            context.S2 = mem.ReadU32(context.SP + 0x18);
            context.S1 = mem.ReadU32(context.SP + 0x14);
            context.S0 = mem.ReadU32(context.SP + 0x10);
            context.SP = context.SP + 0x30;
        }
    }
}
