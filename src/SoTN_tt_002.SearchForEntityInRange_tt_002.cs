/*
 * Entity helpers that work on guest CPU registers and emulated memory. The methods take arguments
 * in A0–A2, return results in V0, and keep S registers and RA in guest stack frames.
 * SearchForEntityInRange_tt_002 and CreateEventEntity_tt_002 scan the same table of 0xBC-byte
 * entity slots, keyed by the halfword at +0x26. The angle and distance helpers measure from an
 * entity's halfwords at +0x2 and +0x6. ProcessEvent_tt_002 filters 0x30-byte event records into a
 * cached linked list and spawns entities through CreateEventEntity_tt_002, which stores its third
 * argument at +0x30 for ProcessSfxState_tt_002 to read. ProcessSfxState_tt_002 steps a per-entity
 * state at +0x2c, and the three func_ methods enter its shared tails.
 */
using System.Numerics;
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public static partial class SoTN_tt_002
    {
        /// <summary>
        /// Finds the first slot in an index range whose halfword at +0x26 equals A1 and returns its
        /// address in V0, or 0 if there is none. A0 selects a 4-byte entry at 0x80153660 that holds
        /// two signed halfwords, the first and the last slot index. The scan includes both ends. If
        /// the first index is greater than the last, the method returns 0 without reading any slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SearchForEntityInRange_tt_002(CpuContext c, IMemory m)
        {
            var r = (PSMemory)m;
            // A1 is kept in A2 because A1 is reused as the running slot index. The match compares
            // against a zero-extended halfword, so a value above 0xFFFF never matches.
            c.A2 = c.A1;  // Move
            // A0 becomes a byte offset of four bytes per entry. For example, entry 3 reads its
            // bounds from 0x8015366C and 0x8015366E.
            c.A0 = c.A0 << 2;  // Shift
            c.V1 = 0x80060000u;
            c.V1 = c.V1 + 0x33d8u;
            c.At = 0x80150000u;
            c.At = c.At + c.A0;
            c.A1 = (uint)(int)(short)r.ReadU16(c.At + 0x3660u);
            c.At = 0x80150000u;
            c.At = c.At + c.A0;
            c.A0 = (uint)(int)(short)r.ReadU16(c.At + 0x3662u);
            // These five steps multiply the first index by 0xBC (188), the slot size: 3x, then
            // 48x, then 47x, then 188x. For index 2 they give 6, 96, 94 and 376 (0x178), so V1
            // starts at 0x800633D8 + 0x178.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            // This is the empty-range check. With first 5 and last 4, the test 4 < 5 gives 1 and
            // the method goes straight to returning 0.
            c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.SP = c.SP - 8;  // Addi
            }
            else
            {
                c.SP = c.SP - 8;  // Addi
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = r.ReadU16(c.V1 + 0x26u);
                    // A1 is incremented on both paths. On a match, V0 takes the slot address and
                    // the jump skips the V0 = 0 below.
                    if (c.V0 != c.A2)
                    {
                        c.A1 = c.A1 + 1;  // Addi
                    }
                    else
                    {
                        c.A1 = c.A1 + 1;  // Addi
                        c.V0 = c.V1;  // Move
                        goto Label_0C8;
                    }
                    // The loop keeps going while the last index is not below the incremented
                    // counter, so the last slot is checked too. A range of 2..4 checks three
                    // slots.
                    c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
                    if (c.V0 != 0) break;
                    c.V1 = c.V1 + 0xbcu;
                }
                c.V1 = c.V1 + 0xbcu;
            }
            // This is reached only when no slot matched or the range was empty.
            c.V0 = 0x00000000u;
            Label_0C8:
            c.SP = c.SP + 8;  // Addi
        }

        /// <summary>
        /// Returns ratan2 of the offset from the entity at A0 to the point (A1, A2), masked to
        /// 0..0xFFF. The negated offset from the entity's +0x6 halfword is passed as the first
        /// ratan2 argument. The offset from its +0x2 halfword is passed as the second.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CalculateAngleToEntity_tt_002(CpuContext c, IMemory m)
        {
            var r = (PSMemory)m;
            c.SP = c.SP - 24;  // Addi
            // RA is saved because the call below overwrites it. It is restored before the frame is
            // popped.
            r.WriteU32(c.SP + 16u, c.RA);
            c.V0 = r.ReadU16(c.A0 + 0x2u);
            c.V1 = r.ReadU16(c.A0 + 0x6u);
            c.A1 = c.A1 - c.V0;
            c.A0 = c.A2 - c.V1;
            // Shifting left 16 and then arithmetic right 16 truncates the difference to a signed
            // 16-bit value. With +0x6 = 50 and A2 = 40, the result 0xFFFFFFF6 stays -10, and a
            // difference of 0x10005 wraps to 5.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A1 << 16;
            // The vertical offset is negated before the call, so -10 is passed as 10.
            c.A0 = ((0 - c.A0) & 0xFFFFFFFF);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x80178958u;
            SoTN_main.ratan2(c, m);
            // Only the low 12 bits are kept, so a result of 0x1234 becomes 0x234 and values wrap
            // on a 4096-unit circle.
            c.V0 = c.V0 & 0xfffu;
            c.RA = r.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24;  // Addi
        }

        /// <summary>
        /// Moves A1 toward A0 by at most A2, going the shorter way around a 4096-unit circle, and
        /// returns the result in V0 masked to 12 bits. All three inputs are taken as signed 16-bit
        /// values. When the gap is smaller than A2, the step shrinks to the gap, so the result
        /// lands exactly on A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StepAngleTowards_tt_002(CpuContext c, IMemory m)
        {
            c.A3 = c.A2;  // Move
            c.V0 = c.A1 << 16;
            c.T1 = (uint)((int)c.V0 >> 16);
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // T1 is the value being moved and A0 is the target. V0 becomes the absolute gap
            // between them.
            c.V0 = c.T1 - c.A0;
            if ((int)c.V0 < 0)
            {
                c.V0 = ((0 - c.V0) & 0xFFFFFFFF);
            }
            c.T0 = c.V0;  // Move
            c.A2 = c.A2 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            // A2 now holds whether gap < step. If it does, the step in A3 is replaced by the gap
            // in T0. For example, A0 = 100, A1 = 120, A2 = 64 gives a gap of 20, a step of 20 and
            // a result of 100.
            c.A2 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
            if (c.A2 == 0)
            {
                c.V0 = (uint)((int)c.T1 < (int)c.A0 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.T1 < (int)c.A0 ? 1 : 0);
                c.A3 = c.T0;  // Move
            }
            // The direction depends on which side the target lies and whether the gap reaches
            // 2048, half the circle. With A0 = 100, A1 = 300, A2 = 64, T1 is not below A0 and the
            // gap of 200 is under 2048, so the result is 300 - 64 = 236.
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.V1 < 2048 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.A3 + c.A1;
                }
                else
                {
                    c.V0 = c.A3 + c.A1;
                    c.V0 = c.A1 - c.A3;
                }
            }
            else
            {
                // Here the target is above. If the gap is half the circle or more, the value steps
                // downward through zero. A0 = 4000, A1 = 100, A2 = 64 gives a gap of 3900 and a
                // result of 100 - 64 = 36.
                c.V0 = (uint)((int)c.V1 < 2048 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.A3 + c.A1;
                }
                else
                {
                    c.V0 = c.A3 + c.A1;
                    c.V0 = c.A1 - c.A3;
                }
            }
            // Masking wraps results that fall outside 0..0xFFF: 30 - 64 = -34 becomes 4062.
            c.V0 = c.V0 & 0xfffu;
        }

        /// <summary>
        /// Takes the offsets from the entity's signed halfwords at +0x2 and +0x6 to the point (A1,
        /// A2), squares and sums them, and shifts the sum left 12. It then calls SquareRoot12 and
        /// arithmetic-shifts the V0 result right 12. For example, offsets 3 and 4 give 9 + 16 = 25,
        /// which is passed as 102400.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CalculateDistance_tt_002(CpuContext c, IMemory m)
        {
            var r = (PSMemory)m;
            c.SP = c.SP - 24;  // Addi
            r.WriteU32(c.SP + 16u, c.RA);
            c.V0 = (uint)(int)(short)r.ReadU16(c.A0 + 0x2u);
            c.A1 = c.A1 - c.V0;
            { long mp = (long)(int)c.A1 * (long)(int)c.A1; c.LO = (uint)mp; c.HI = (uint)(mp >> 32); }
            c.V0 = (uint)(int)(short)r.ReadU16(c.A0 + 0x6u);
            // Only LO, the low 32 bits of each product, is kept. Each square fits while its offset
            // is below 46341 in magnitude.
            c.A0 = c.LO;
            c.A2 = c.A2 - c.V0;
            { long mp = (long)(int)c.A2 * (long)(int)c.A2; c.LO = (uint)mp; c.HI = (uint)(mp >> 32); }
            c.V0 = c.LO;
            c.A0 = c.A0 + c.V0;
            // The shift keeps the value within 32 bits only while the sum is below 2^20 (1048576).
            c.A0 = c.A0 << 12;
            c.RA = 0x80178A1Cu;
            SoTN_main.SquareRoot12(c, m);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.RA = r.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24;  // Addi
        }

        /// <summary>
        /// Runs one step of a state machine for the entity at A0, keyed by its halfword at +0x2c.
        /// States 0–8 pick a handler address from a table at 0x80153970, and handlers call routines
        /// through function pointers held in globals below 0x80040000. A handler leaves the state
        /// as it is, advances it by one, or sets it to 4. Alternatively it stores 0x63 in the
        /// global at 0x8015365C and passes the entity to DestroyEntity_tt_002. In every other case
        /// the resulting state is copied to that global.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ProcessSfxState_tt_002(CpuContext c, IMemory m)
        {
            var r = (PSMemory)m;
            c.SP = c.SP - 24;  // Addi
            r.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;  // Move
            r.WriteU32(c.SP + 20u, c.RA);
            c.V1 = r.ReadU16(c.S0 + 0x2cu);
            // The compare is unsigned. States 9 and above skip every handler and only publish the
            // state.
            c.V0 = (uint)(c.V1 < 0x9u ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto Label_BE8;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x80150000u;
            c.At = c.At + c.V0;
            // The table word is a guest code address. Known targets jump to the labels here; any
            // other value is handed to the dispatcher, and the method returns at once.
            c.V0 = r.ReadU32(c.At + 0x3970u);
            {
                var jtVal = c.V0;
                if (jtVal == 0x80178a6cu) goto Label_A6C;
                if (jtVal == 0x80178aacu) goto Label_AAC;
                if (jtVal == 0x80178ad0u) goto Label_AD0;
                if (jtVal == 0x80178ae4u) goto Label_AE4;
                if (jtVal == 0x80178b08u) goto Label_B08;
                if (jtVal == 0x80178b2cu) goto Label_B2C;
                if (jtVal == 0x80178b88u) goto Label_B88;
                if (jtVal == 0x80178bacu) goto Label_BAC;
                if (jtVal == 0x80178bccu) goto Label_BCC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            }
            // This handler writes 0x04020000 to the entity's +0x34 word on both branches. A
            // nonzero global at 0x80040000 - 0x38FC destroys the entity. Otherwise the pointer at
            // -0x3780 is called. Only if that returns nonzero is the pointer at -0x3824 called
            // with 0x10 and the state advanced.
            Label_A6C:
            c.V1 = 0x80040000u;
            c.V1 = r.ReadU32(c.V1 - 0x38fcu);
            c.V0 = 0x04020000u;
            if (c.V1 != 0)
            {
                r.WriteU32(c.S0 + 0x34u, c.V0);
                goto Label_BCC;
            }
            r.WriteU32(c.S0 + 0x34u, c.V0);
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU32(c.V0 - 0x3780u);
            c.RA = 0x80178A94u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0)
            {
                c.A0 = 0x10u;
                goto Label_BE8;
            }
            c.A0 = 0x10u;
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU32(c.V0 - 0x3824u);
            goto Label_B68;
            // The state advances only when the routine at -0x377C returns nonzero. A zero result
            // leaves the state for the next call.
            Label_AAC:
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU32(c.V0 - 0x377cu);
            c.RA = 0x80178AC0u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) goto Label_B74;
            goto Label_BE8;
            // Passes the entity's +0x30 halfword to the routine at -0x3824, then advances the
            // state. CreateEventEntity_tt_002 fills that halfword from its third argument.
            Label_AD0:
            c.A0 = r.ReadU16(c.S0 + 0x30u);
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU32(c.V0 - 0x3824u);
            goto Label_B68;
            // This handler and Label_B08 call the same pointer with opposite tests: this one
            // advances on nonzero, Label_B08 advances on zero.
            Label_AE4:
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU32(c.V0 - 0x3808u);
            c.RA = 0x80178AF8u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) goto Label_B74;
            goto Label_BE8;
            Label_B08:
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU32(c.V0 - 0x3808u);
            c.RA = 0x80178B1Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) goto Label_BE8;
            goto Label_B74;
            // If bit 0x20 or bit 0x40 of the word at -0x38F8 is set, the entity is destroyed.
            // Otherwise the handler follows the Label_A6C pattern with the argument 0x11.
            Label_B2C:
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU32(c.V0 - 0x38f8u);
            c.V0 = c.V0 & 0x60u;
            if (c.V0 != 0)
            {
                c.V0 = 0x63u;
                goto Label_BD0;
            }
            c.V0 = 0x63u;
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU32(c.V0 - 0x3780u);
            c.RA = 0x80178B58u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0)
            {
                c.A0 = 0x11u;
                goto Label_BE8;
            }
            c.A0 = 0x11u;
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU32(c.V0 - 0x3824u);
            // This is the shared tail. It calls the pointer already in V0 with the A0 the handler
            // set, then adds one to the state halfword. A state of 0xFFFF would wrap to 0.
            Label_B68:
            c.RA = 0x80178B74u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            Label_B74:
            c.V0 = r.ReadU16(c.S0 + 0x2cu);
            c.V0 = c.V0 + 0x1u;
            r.WriteU16(c.S0 + 0x2cu, (ushort)c.V0);
            goto Label_BE8;
            // Destroys the entity once the routine at -0x377C returns nonzero. Otherwise the state
            // is kept.
            Label_B88:
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU32(c.V0 - 0x377cu);
            c.RA = 0x80178B9Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0)
            {
                c.V0 = 0x63u;
                goto Label_BE8;
            }
            c.V0 = 0x63u;
            goto Label_BD0;
            // Calls the routine at -0x3824 with 0xA, then sets the state to 4 directly instead of
            // incrementing it.
            Label_BAC:
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU32(c.V0 - 0x3824u);
            c.A0 = 0xau;
            c.RA = 0x80178BC0u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x04u;
            r.WriteU16(c.S0 + 0x2cu, (ushort)c.V0);
            goto Label_BE8;
            Label_BCC:
            c.V0 = 0x63u;
            // On the destroy path, 0x63 goes to the global at 0x8015365C in place of the state,
            // and the published state is not written afterward.
            Label_BD0:
            c.At = 0x80150000u;
            r.WriteU32(c.At + 0x365cu, c.V0);
            c.A0 = c.S0;  // Move
            c.RA = 0x80178BE0u;
            DestroyEntity_tt_002(c, m);
            goto Label_BF0;
            // The state is reread here, after any increment, so the global gets the new value.
            Label_BE8:
            c.V0 = r.ReadU16(c.S0 + 0x2cu);
            c.At = 0x80150000u;
            r.WriteU32(c.At + 0x365cu, c.V0);
            Label_BF0:
            c.RA = r.ReadU32(c.SP + 0x14u);
            c.S0 = r.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 24;  // Addi
        }

        /// <summary>
        /// Enters at the shared tail of ProcessSfxState_tt_002: calls the routine in V0, advances
        /// the state of the entity in S0 and publishes it. It has no prologue but pops a 24-byte
        /// frame, restoring S0 from +0x10 and RA from +0x14. It is therefore only valid while a
        /// frame laid out like ProcessSfxState_tt_002's is on the guest stack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80178B68(CpuContext c, IMemory m)
        {
            var r = (PSMemory)m;
            c.RA = 0x80178B74u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = r.ReadU16(c.S0 + 0x2cu);
            c.V0 = c.V0 + 0x1u;
            r.WriteU16(c.S0 + 0x2cu, (ushort)c.V0);
            // The state is reread after the write, so the published value is the incremented one.
            c.V0 = r.ReadU16(c.S0 + 0x2cu);
            c.At = 0x80150000u;
            r.WriteU32(c.At + 0x365cu, c.V0);
            c.RA = r.ReadU32(c.SP + 0x14u);
            c.S0 = r.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 24;  // Addi
        }

        /// <summary>
        /// Enters at the destroy tail: stores 0x63 in the global at 0x8015365C and calls
        /// DestroyEntity_tt_002 on S0. Like func_80178B68, it pops a frame it did not push.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80178BCC(CpuContext c, IMemory m)
        {
            var r = (PSMemory)m;
            c.V0 = 0x63u;
            c.At = 0x80150000u;
            r.WriteU32(c.At + 0x365cu, c.V0);
            c.A0 = c.S0;  // Move
            c.RA = 0x80178BE0u;
            DestroyEntity_tt_002(c, m);
            c.RA = r.ReadU32(c.SP + 0x14u);
            c.S0 = r.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 24;  // Addi
        }

        /// <summary>
        /// Enters at the publishing tail: copies the state halfword of the entity in S0 to the
        /// global and pops the same 24-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80178BE8(CpuContext c, IMemory m)
        {
            var r = (PSMemory)m;
            c.V0 = r.ReadU16(c.S0 + 0x2cu);
            c.At = 0x80150000u;
            r.WriteU32(c.At + 0x365cu, c.V0);
            c.RA = r.ReadU32(c.SP + 0x14u);
            c.S0 = r.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 24;  // Addi
        }

        /// <summary>
        /// Keeps a linked list of event records that match the current values of three global
        /// words, and uses it to count down or spawn entities. A nonzero A1 clears the three cached
        /// copies at 0x8015366C–0x80153674 and returns, which forces a rebuild on the next call. If
        /// all three cached words equal the live ones, the existing list is walked. Otherwise the
        /// cache is refreshed and the list is rebuilt from the record table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ProcessEvent_tt_002(CpuContext c, IMemory m)
        {
            var r = (PSMemory)m;
            c.SP = c.SP - 48;  // Addi
            r.WriteU32(c.SP + 0x28u, c.S6);
            c.S6 = c.A0;  // Move
            r.WriteU32(c.SP + 0x2cu, c.RA);
            r.WriteU32(c.SP + 0x24u, c.S5);
            r.WriteU32(c.SP + 0x20u, c.S4);
            r.WriteU32(c.SP + 0x1cu, c.S3);
            r.WriteU32(c.SP + 0x18u, c.S2);
            r.WriteU32(c.SP + 0x14u, c.S1);
            if (c.A1 == 0)
            {
                r.WriteU32(c.SP + 0x10u, c.S0);
            }
            else
            {
                r.WriteU32(c.SP + 0x10u, c.S0);
                c.At = 0x80150000u;
                r.WriteU32(c.At + 0x3674u, 0x0u);
                c.At = 0x80150000u;
                r.WriteU32(c.At + 0x3670u, 0x0u);
                c.At = 0x80150000u;
                r.WriteU32(c.At + 0x366cu, 0x0u);
                goto Label_E5C;
            }
            // S5 and S4 are signed halfwords. Both paths compare them against each record's words
            // at +0x14 and +0x18.
            c.S5 = 0x80060000u;
            c.S5 = (uint)(int)(short)r.ReadU16(c.S5 + 0x308eu);
            c.V1 = 0x80150000u;
            c.V1 = r.ReadU32(c.V1 + 0x366cu);
            c.V0 = 0x80060000u;
            c.V0 = r.ReadU32(c.V0 - 0x343cu);
            c.S4 = 0x80060000u;
            c.S4 = (uint)(int)(short)r.ReadU16(c.S4 + 0x3092u);
            if (c.V1 == c.V0)
            {
                c.V1 = 0x80150000u;
                c.V1 = r.ReadU32(c.V1 + 0x3670u);
                c.V0 = 0x80060000u;
                c.V0 = r.ReadU32(c.V0 + 0x30b0u);
                if (c.V1 == c.V0)
                {
                    c.V1 = 0x80150000u;
                    c.V1 = r.ReadU32(c.V1 + 0x3674u);
                    c.V0 = 0x80060000u;
                    c.V0 = r.ReadU32(c.V0 + 0x30b4u);
                    if (c.V1 == c.V0) goto Label_D14;
                }
            }
            // For a rebuild, the live values are copied into the cache. S1 starts as the address
            // stored at 0x80153668, the cell that receives the first link. Each kept record is
            // written into the current cell and then becomes the current cell, since a record's
            // own +0 word is its link.
            c.V1 = 0x80060000u;
            c.V1 = r.ReadU32(c.V1 + 0x30b0u);
            c.S1 = 0x80150000u;
            c.S1 = r.ReadU32(c.S1 + 0x3668u);
            c.V0 = 0x80060000u;
            c.V0 = r.ReadU32(c.V0 - 0x343cu);
            c.A0 = 0x80060000u;
            c.A0 = r.ReadU32(c.A0 + 0x30b4u);
            c.At = 0x80150000u;
            r.WriteU32(c.At + 0x3670u, c.V1);
            c.V1 = 0x80150000u;
            c.V1 = r.ReadU32(c.V1 + 0x2d68u);
            c.At = 0x80150000u;
            r.WriteU32(c.At + 0x366cu, c.V0);
            c.V0 = 0xffffffffu;
            c.At = 0x80150000u;
            r.WriteU32(c.At + 0x3674u, c.A0);
            // Records are 0x30 bytes long, start at 0x80152D2C, and the scan begins at the second
            // one. A record whose +0xC word is 0xFFFFFFFF ends the table, so if the first scanned
            // record has it, the list is empty.
            if (c.V1 == c.V0)
            {
                c.S3 = 0xffffffffu;
            }
            else
            {
                c.S3 = 0xffffffffu;
                c.S2 = 0x30u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = 0x80150000u;
                    c.V0 = c.V0 + 0x2d2cu;
                    c.S0 = c.S2 + c.V0;
                    // A record's +0x8 word must be -1 or equal the first cached word.
                    c.V1 = r.ReadU32(c.S0 + 0x8u);
                    if (c.V1 != c.S3)
                    {
                        c.V0 = 0x80150000u;
                        c.V0 = r.ReadU32(c.V0 + 0x366cu);
                        if (c.V1 != c.V0) goto Label_F90;
                    }
                    // The sign of +0xC decides which setting of bit 0x20 in the word at 0x800974A0
                    // the record needs. Negative records need the bit set; all others need it
                    // clear.
                    c.V0 = r.ReadU32(c.S0 + 0xcu);
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = 0x80090000u;
                        c.V0 = r.ReadU32(c.V0 + 0x74a0u);
                        c.V0 = c.V0 & 0x20u;
                        if (c.V0 != 0) goto Label_DE4;
                        goto Label_F90;
                    }
                    c.V0 = 0x80090000u;
                    c.V0 = r.ReadU32(c.V0 + 0x74a0u);
                    c.V0 = c.V0 & 0x20u;
                    if (c.V0 != 0) goto Label_F90;
                    Label_DE4:
                    c.V0 = r.ReadU32(c.S0 + 0xcu);
                    c.V1 = 0x80150000u;
                    c.V1 = r.ReadU32(c.V1 + 0x3670u);
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = ((0 - c.V0) & 0xFFFFFFFF);
                    }
                    if (c.V0 == c.V1)
                    {
                        c.V1 = r.ReadU32(c.S0 + 0x10u);
                        c.V0 = 0x80150000u;
                        c.V0 = r.ReadU32(c.V0 + 0x3674u);
                        if (c.V1 == c.V0)
                        {
                            c.V0 = r.ReadU32(c.S0 + 0x14u);
                            if (c.V0 == c.S5)
                            {
                                c.V0 = r.ReadU32(c.S0 + 0x18u);
                                if (c.V0 == c.S4)
                                {
                                    // A +0x1C of -1 adds no condition. A negative value blocks the
                                    // spawn when the byte at 0x80040000 - 0x4214 plus its low 16
                                    // bits is nonzero. A value with bit 30 set blocks it when bit
                                    // 0 of the byte at 0x80097964 plus its low 16 bits is set. A
                                    // blocked record is still linked.
                                    c.V1 = r.ReadU32(c.S0 + 0x1cu);
                                    if (c.V1 != c.S3)
                                    {
                                        if ((int)c.V1 >= 0)
                                        {
                                            c.V0 = 0x40000000u;
                                        }
                                        else
                                        {
                                            c.V0 = 0x40000000u;
                                            c.V0 = c.V1 & 0xffffu;
                                            c.At = 0x80040000u;
                                            c.At = c.At + c.V0;
                                            c.V0 = r.ReadU8(c.At - 0x4214u);
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = 0x40000000u;
                                                goto Label_E50;
                                            }
                                            c.V0 = 0x40000000u;
                                        }
                                        c.V0 = c.V1 & c.V0;
                                        if (c.V0 == 0)
                                        {
                                            c.V0 = c.V1 & 0xffffu;
                                        }
                                        else
                                        {
                                            c.V0 = c.V1 & 0xffffu;
                                            c.At = 0x80090000u;
                                            c.At = c.At + c.V0;
                                            c.V0 = r.ReadU8(c.At + 0x7964u);
                                            c.V0 = c.V0 & 0x1u;
                                            if (c.V0 != 0) goto Label_E50;
                                        }
                                    }
                                    // The countdown at +0x4 is seeded from +0x20. With +0x20 = 3
                                    // it is set to 2 and nothing spawns yet. With 0, the entity is
                                    // spawned at once using +0x24 and +0x28.
                                    c.V0 = r.ReadU32(c.S0 + 0x20u);
                                    if (c.V0 != 0)
                                    {
                                        r.WriteU32(c.S0 + 0x4u, 0x0u);
                                        goto Label_E58;
                                    }
                                    r.WriteU32(c.S0 + 0x4u, 0x0u);
                                    c.A1 = r.ReadU32(c.S0 + 0x24u);
                                    c.A2 = r.ReadU32(c.S0 + 0x28u);
                                    c.A0 = c.S6;  // Move
                                    c.RA = 0x80178E50u;
                                    CreateEventEntity_tt_002(c, m);
                                    c.V0 = r.ReadU32(c.S0 + 0x2cu);
                                    // If +0x2C is nonzero after the spawn, the record is left out
                                    // of the list, so it fires only once per rebuild.
                                    if (c.V0 != 0) goto Label_F90;
                                }
                            }
                            // Records whose +0x14 or +0x18 differs, or whose spawn was blocked,
                            // are linked with the countdown set to +0x20 - 1. If +0x20 is 0, the
                            // countdown is left unchanged.
                            Label_E50:
                            c.V0 = r.ReadU32(c.S0 + 0x20u);
                            if (c.V0 == 0) goto Label_F84;
                            Label_E58:
                            c.V0 = r.ReadU32(c.S0 + 0x20u);
                            c.V0 = c.V0 - 0x1u;
                            r.WriteU32(c.S0 + 0x4u, c.V0);
                            Label_F84:
                            r.WriteU32(c.S1, c.S0);
                            c.S1 = c.S0;  // Move
                        }
                    }
                    Label_F90:
                    c.S2 = c.S2 + 0x30u;
                    c.At = 0x80150000u;
                    c.At = c.At + c.S2;
                    c.V0 = r.ReadU32(c.At + 0x2d38u);
                } while (c.V0 != c.S3);
            }
            // Ends the list with a null link in the last cell.
            r.WriteU32(c.S1, 0x0u);
            goto Label_E5C;
            // On the fast path, S1 walks the cells of the list. A node that matches S5 and S4 and
            // passes the +0x1C test has its +0x4 counter decremented. When the counter is 0, it
            // spawns an entity and reloads the counter from +0x20. With +0x20 = 3, the counter
            // goes 2, 1, 0, then spawns and restarts at 3.
            Label_D14:
            c.S1 = 0x80150000u;
            c.S1 = r.ReadU32(c.S1 + 0x3668u);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = r.ReadU32(c.S1);
                if (c.V0 == 0) break;
                c.V1 = r.ReadU32(c.S1);
                c.V0 = r.ReadU32(c.V1 + 0x14u);
                if (c.V0 == c.S5)
                {
                    c.V0 = r.ReadU32(c.V1 + 0x18u);
                    if (c.V0 != c.S4)
                    {
                        c.V0 = 0xffffffffu;
                    }
                    else
                    {
                        c.V0 = 0xffffffffu;
                        c.V1 = r.ReadU32(c.V1 + 0x1cu);
                        if (c.V1 != c.V0)
                        {
                            if ((int)c.V1 >= 0)
                            {
                                c.V0 = 0x40000000u;
                            }
                            else
                            {
                                c.V0 = 0x40000000u;
                                c.V0 = c.V1 & 0xffffu;
                                c.At = 0x80040000u;
                                c.At = c.At + c.V0;
                                c.V0 = r.ReadU8(c.At - 0x4214u);
                                if (c.V0 != 0)
                                {
                                    c.V0 = 0x40000000u;
                                    goto Label_DCC;
                                }
                                c.V0 = 0x40000000u;
                            }
                            c.V0 = c.V1 & c.V0;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.V1 & 0xffffu;
                            }
                            else
                            {
                                c.V0 = c.V1 & 0xffffu;
                                c.At = 0x80090000u;
                                c.At = c.At + c.V0;
                                c.V0 = r.ReadU8(c.At + 0x7964u);
                                c.V0 = c.V0 & 0x1u;
                                if (c.V0 != 0) goto Label_DCC;
                            }
                        }
                        c.V1 = r.ReadU32(c.S1);
                        c.V0 = r.ReadU32(c.V1 + 0x4u);
                        if (c.V0 != 0)
                        {
                            c.V0 = c.V0 - 0x1u;
                        }
                        else
                        {
                            c.V0 = c.V0 - 0x1u;
                            c.A1 = r.ReadU32(c.V1 + 0x24u);
                            c.A2 = r.ReadU32(c.V1 + 0x28u);
                            c.A0 = c.S6;  // Move
                            c.RA = 0x80178F74u;
                            CreateEventEntity_tt_002(c, m);
                            c.V1 = r.ReadU32(c.S1);
                            c.V0 = r.ReadU32(c.V1 + 0x2cu);
                            // A node whose +0x2C is nonzero after spawning is unlinked by copying
                            // its link into the current cell. S1 stays where it is, so the
                            // following node is checked next.
                            if (c.V0 != 0)
                            {
                                c.V0 = r.ReadU32(c.V1);
                                r.WriteU32(c.S1, c.V0);
                                continue;
                            }
                            c.V0 = r.ReadU32(c.V1 + 0x20u);
                        }
                        r.WriteU32(c.V1 + 0x4u, c.V0);
                    }
                }
                // Moves S1 to the current node, whose +0 word is the next cell to read.
                Label_DCC:
                c.S1 = r.ReadU32(c.S1);
            }
            Label_E5C:
            c.RA = r.ReadU32(c.SP + 0x2cu);
            c.S6 = r.ReadU32(c.SP + 0x28u);
            c.S5 = r.ReadU32(c.SP + 0x24u);
            c.S4 = r.ReadU32(c.SP + 0x20u);
            c.S3 = r.ReadU32(c.SP + 0x1cu);
            c.S2 = r.ReadU32(c.SP + 0x18u);
            c.S1 = r.ReadU32(c.SP + 0x14u);
            c.S0 = r.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 48;  // Addi
        }

        /// <summary>
        /// Claims the first of three entity slots, starting at 0x80063784 and 0xBC bytes apart,
        /// whose halfword at +0x26 is 0. It fills that slot from the source entity at A0, storing
        /// A1 at +0x26 and A2 at +0x30. 0x80063784 lies 0x3AC, five slots, past the base that
        /// SearchForEntityInRange_tt_002 uses. If all three slots are taken, nothing is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEventEntity_tt_002(CpuContext c, IMemory m)
        {
            var r = (PSMemory)m;
            c.SP = c.SP - 40;  // Addi
            r.WriteU32(c.SP + 0x14u, c.S1);
            c.S1 = c.A0;  // Move
            r.WriteU32(c.SP + 0x18u, c.S2);
            c.S2 = c.A1;  // Move
            r.WriteU32(c.SP + 0x1cu, c.S3);
            c.S3 = c.A2;  // Move
            c.A0 = 0x00000000u;
            r.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = 0x80060000u;
            c.S0 = c.S0 + 0x3784u;
            r.WriteU32(c.SP + 0x20u, c.RA);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = c.S0;  // Move
                c.V0 = r.ReadU16(c.V1 + 0x26u);
                if (c.V0 == 0)
                {
                    c.A0 = c.A0 + 1;  // Addi
                    goto Label_EBC;
                }
                c.A0 = c.A0 + 1;  // Addi
                // The counter is incremented before the test, so slots 0, 1 and 2 are checked and
                // the third failure leaves the loop.
                c.V0 = (uint)((int)c.A0 < 3 ? 1 : 0);
                if (c.V0 == 0) break;
                c.S0 = c.V1 + 0xbcu;
            }
            c.S0 = c.V1 + 0xbcu;
            goto Label_EE0;
            Label_EBC:
            c.A0 = c.S0;  // Move
            c.RA = 0x8017903Cu;
            DestroyEntity_tt_002(c, m);
            // Only the low 16 bits of A1 and A2 are stored. A nonzero A1 marks the slot as taken
            // for later scans; 0 would leave it looking free.
            r.WriteU16(c.S0 + 0x26u, (ushort)c.S2);
            c.V0 = r.ReadU16(c.S1 + 0x24u);
            r.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
            // The +0x14 and +0x24 halfwords and the +0x0 and +0x4 words come from the source
            // entity, and the source's address is stored at +0x8C.
            c.V1 = r.ReadU16(c.S1 + 0x14u);
            c.V0 = 0x04000000u;
            r.WriteU32(c.S0 + 0x34u, c.V0);
            r.WriteU16(c.S0 + 0x14u, (ushort)c.V1);
            c.V0 = r.ReadU32(c.S1 + 0x0u);
            r.WriteU32(c.S0 + 0x0u, c.V0);
            c.V0 = r.ReadU32(c.S1 + 0x4u);
            r.WriteU32(c.S0 + 0x8cu, c.S1);
            r.WriteU16(c.S0 + 0x30u, (ushort)c.S3);
            r.WriteU32(c.S0 + 0x4u, c.V0);
            Label_EE0:
            c.RA = r.ReadU32(c.SP + 0x20u);
            c.S3 = r.ReadU32(c.SP + 0x1cu);
            c.S2 = r.ReadU32(c.SP + 0x18u);
            c.S1 = r.ReadU32(c.SP + 0x14u);
            c.S0 = r.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 40;  // Addi
        }
    }
}
