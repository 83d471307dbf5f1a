/*
 * Runs two entities that work together through shared globals. On its first call,
 * UpdateSubentitySwitch stores its own entity pointer at 0x801786D8 and clears the flag at
 * 0x801786DC. Each call, UpdateServantPressSwitch reads that pointer to glide toward the other
 * entity, and resets itself when that entity's halfword 38 is zero. The press switch keeps its
 * state in halfword 44, dispatched through a five-entry table at 0x80172A14: it waits until it is
 * within range, then steps through a script of 6-byte records. It raises the flag at 0x801786DC,
 * and UpdateSubentitySwitch's second state waits for that flag before finishing its setup.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_tt_003
    {

        /// <summary>
        /// Updates the entity passed in A0: it may refresh halfword 36, moves toward the linked
        /// entity, runs one state step, handles the linked entity's reset, may raise the shared
        /// flag, and always reaches ServantUpdateAnim_tt_003 unless the table entry is unmatched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateServantPressSwitch(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.V0 = 0x80180000u;
            c.V0 = a.ReadU32(c.V0 - 0x792Cu);
            // Reserves a 0x20-byte frame and saves S0 at 0x18, so S0 can hold the entity pointer
            // across the calls below; RA is saved at 28 on both branches.
            c.SP -= 0x20u;
            a.WriteU32(c.SP + 0x18u, c.S0);
            c.S0 = c.A0;
            // A nonzero word at 0x801786D4 enables the halfword 36 update; only the low 16 bits
            // are kept, so a source value of 1 stores 0xFFFF.
            if (c.V0 == 0)
            {
                a.WriteU32(c.SP + 28u, c.RA);
            }
            else
            {
                a.WriteU32(c.SP + 28u, c.RA);
                c.V0 = 0x80070000u;
                c.V0 = a.ReadU16(c.V0 + 0x33FCu);
                c.V0 -= 2u;
                a.WriteU16(c.S0 + 0x24u, (ushort)(c.V0 & 0xFFFF));
            }
            c.V1 = 0x80180000u;
            c.V1 = a.ReadU32(c.V1 - 0x7928u);
            // 0x801786D8 holds the pointer published by UpdateSubentitySwitch's state 0; while it
            // is null, the entity neither moves nor takes the reset at the tail.
            if (c.V1 != 0)
            {
                c.A0 = a.ReadU16(c.S0 + 148);
                c.V0 = a.ReadU32(c.V1 + 0);
                c.V1 = a.ReadU32(c.V1 + 4);
                // Halfword 148 steps by 0x40 and is masked to 0..0xFFF, so it repeats every 64
                // calls; for example, 0xFC0 becomes 0x000.
                c.A0 = (uint)((int)c.A0 + 0x40);
                c.A0 &= 0xFFFu;
                c.At = 0x80180000u;
                // The linked entity's first two words are copied to 0x80178628 and 0x8017862C as
                // the target point that the script states measure against.
                a.WriteU32(c.At - 0x79D8u, c.V0);
                c.At = 0x80180000u;
                a.WriteU32(c.At - 0x79D4u, c.V1);
                a.WriteU16(c.S0 + 148, (ushort)(c.A0 & 0xFFFF));
                c.RA = 0x80175880u;
                SoTN_main.rsin(c, m);
                c.V0 <<= 7;
                c.A0 = 0x80180000u;
                c.A0 = a.ReadU32(c.A0 - 0x79D4u);
                c.V1 = 0x80180000u;
                c.V1 = a.ReadU32(c.V1 - 0x79D8u);
                c.A1 = a.ReadU32(c.S0 + 0);
                // The second target coordinate gets the rsin result shifted left by 7 added to it,
                // and is stored back to 0x8017862C.
                c.V0 = (uint)((int)c.V0 + (int)c.A0);
                c.V1 = (uint)((int)c.V1 - (int)c.A1);
                c.A0 = a.ReadU32(c.S0 + 4);
                // Velocities at 8 and 12 are a 32nd of the remaining gap, using an arithmetic
                // shift so the sign is kept. A gap of 0x20000 gives 0x1000 and leaves 0x1F000
                // after the positions at 0 and 4 are advanced.
                c.V1 = (uint)((int)c.V1 >> 5);
                a.WriteU32(c.S0 + 8, c.V1);
                c.V1 = a.ReadU32(c.S0 + 4);
                c.At = 0x80180000u;
                a.WriteU32(c.At - 0x79D4u, c.V0);
                c.V0 = (uint)((int)c.V0 - (int)c.A0);
                c.V0 = (uint)((int)c.V0 >> 5);
                a.WriteU32(c.S0 + 12, c.V0);
                c.V0 = a.ReadU32(c.S0 + 0);
                c.A0 = a.ReadU32(c.S0 + 8);
                c.A1 = a.ReadU32(c.S0 + 12);
                c.V0 = (uint)((int)c.V0 + (int)c.A0);
                c.V1 = (uint)((int)c.V1 + (int)c.A1);
                a.WriteU32(c.S0 + 0, c.V0);
                a.WriteU32(c.S0 + 4, c.V1);
            }
            c.V1 = a.ReadU16(c.S0 + 44);
            // The state is a zero-extended halfword, so only 0 through 4 index the table; 5 or
            // more goes straight to the shared tail.
            c.V0 = ((int)c.V1 < 5) ? 1u : 0;
            if (c.V0 != 0)
            {
                c.V0 = c.V1 << 2;
                c.At = 0x80170000u;
                c.At += c.V0;
                // Each 4-byte table entry is a code address that is matched against the five
                // handlers below; for example, state 3 reads 0x80172A20.
                c.V0 = a.ReadU32(c.At + 0x2A14u);
                uint switchVar1 = c.V0;
                if (switchVar1 <= 0x8017591Cu)
                {
                    if (switchVar1 == 0x8017590Cu) goto L_8017590C;
                    if (switchVar1 == 0x8017591Cu) goto L_8017591C;
                }
                else
                {
                    if (switchVar1 == 0x801759D4u) goto L_801759D4;
                    if (switchVar1 == 0x801759FCu) goto L_801759FC;
                    if (switchVar1 == 0x80175B20u) goto L_80175B20;
                }
                // An entry that matches no handler is passed to Dispatcher.Call, and the method
                // returns from there.
                goto switch_error;
            // Runs ExecuteAbilityInitialize_tt_003 on the entity and goes to the tail; this
            // handler leaves the state unchanged.
            L_8017590C:
                c.A0 = c.S0;
                c.RA = 0x80175914u;
                Recompiled.SoTN_tt_003.ExecuteAbilityInitialize_tt_003(c, m);
                goto L_80048DD0;
            // Range check: each coordinate difference to the target is shifted right by 16 and
            // squared, keeping the low word of the 64-bit product from LO.
            L_8017591C:
                c.V0 = 0x80180000u;
                c.V0 = a.ReadU32(c.V0 - 0x79D8u);
                c.V1 = a.ReadU32(c.S0 + 0);
                c.V0 = (uint)((int)c.V0 - (int)c.V1);
                c.V0 = (uint)((int)c.V0 >> 16);
                long mult0 = (long)(int)c.V0 * (long)(int)c.V0;
                c.LO = (uint)mult0;
                c.HI = (uint)(mult0 >> 32);
                c.V0 = 0x80180000u;
                c.V0 = a.ReadU32(c.V0 - 0x79D4u);
                c.V1 = a.ReadU32(c.S0 + 4);
                c.A0 = c.LO;
                c.V0 = (uint)((int)c.V0 - (int)c.V1);
                c.V0 = (uint)((int)c.V0 >> 16);
                long mult1 = (long)(int)c.V0 * (long)(int)c.V0;
                c.LO = (uint)mult1;
                c.HI = (uint)(mult1 >> 32);
                c.V0 = a.ReadU32(c.S0 + 8);
                // Every call in this state sets halfword 20 to 1 when the velocity at 8 is zero or
                // negative, and to 0 otherwise.
                c.V0 = ((int)c.V0 < 1) ? 1u : 0;
                a.WriteU16(c.S0 + 20, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.LO;
                c.A0 += c.V0;
                // The sum of squares is shifted left by 12 for SquareRoot12; for example,
                // differences of 3 and 4 pass 25 << 12 = 0x19000.
                c.A0 <<= 12;
                c.RA = 0x80175974u;
                SoTN_main.SquareRoot12(c, m);
                // Only a result below 16 after shifting right by 12 starts the script; otherwise
                // the state is kept and the check repeats on the next call.
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V0 = ((int)c.V0 < 16) ? 1u : 0;
                if (c.V0 != 0)
                {
                    c.V0 = 0x80090000u;
                    c.V0 = a.ReadU32(c.V0 + 0x74A0u);
                    c.V0 -= 0x20u;
                    // Subtracting 0x20 and comparing unsigned against 0x15 accepts only
                    // 0x20..0x34. For example, 0x34 gives 0x14 and passes, while 0x1F wraps to
                    // 0xFFFFFFFF and fails.
                    c.V0 = (c.V0 < 0x15u) ? 1u : 0;
                    // In range, halfword 20 is forced to 1 and the script starts at the pointer
                    // stored at 0x8017208C; otherwise halfword 20 is 0 and the start comes from
                    // 0x80172084.
                    if (c.V0 != 0)
                    {
                        c.V0 = 1u;
                        a.WriteU16(c.S0 + 20, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 0x80170000u;
                        c.V0 = a.ReadU32(c.V0 + 0x208Cu);
                    }
                    else
                    {
                        c.V0 = 1;
                        a.WriteU16(c.S0 + 20, (ushort)0);
                        c.V0 = 0x80170000u;
                        c.V0 = a.ReadU32(c.V0 + 0x2084u);
                    }
                    c.At = 0x80180000u;
                    // The start is stored as the cursor at 0x80178634, and the state advances by
                    // one through the store at L_80048DB0.
                    a.WriteU32(c.At - 0x79CCu, c.V0);
                    c.V0 = a.ReadU16(c.S0 + 44);
                    c.V0 += 1u;
                    goto L_80048DB0;
                }
                goto L_80048DD0;
            // Loads the first record's countdown into 0x80178638, clears the word at 0x8003C8B8,
            // and advances the state. It then falls straight into the next handler in the same
            // call.
            L_801759D4:
                c.V0 = 0x80180000u;
                c.V0 = a.ReadU32(c.V0 - 0x79CCu);
                c.V1 = a.ReadU16(c.S0 + 44);
                c.V0 = a.ReadU16(c.V0 + 0);
                c.V1 += 1u;
                c.At = 0x80040000u;
                a.WriteU32(c.At - 0x3748u, 0u);
                a.WriteU16(c.S0 + 44, (ushort)(c.V1 & 0xFFFF));
                c.At = 0x80180000u;
                a.WriteU16(c.At - 0x79C8u, (ushort)(c.V0 & 0xFFFF));
            // A non-negative countdown goes to the decrement step; a negative one means the script
            // has ended.
            L_801759FC:
                c.V0 = 0x80180000u;
                c.V0 = (uint)(short)a.ReadU16(c.V0 - 0x79C8u);
                if ((int)c.V0 >= 0)
                {
                    c.A0 = c.V0;
                    goto L_80048E80;
                }
                // When the script has ended, this waits while the word at 0x801729C0 is below 5.
                // It then sets the frame from the record's second halfword, sets 0x8003C8B8 to 1
                // and advances the state.
                c.A0 = c.V0;
                c.V0 = 0x80170000u;
                c.V0 = a.ReadU32(c.V0 + 0x29C0u);
                c.V0 = ((int)c.V0 < 5) ? 1u : 0;
                if (c.V0 != 0)
                {
                    goto L_80048DD0;
                }
                c.V0 = 0x80180000u;
                c.V0 = a.ReadU32(c.V0 - 0x79CCu);
                c.A1 = (uint)(short)a.ReadU16(c.V0 + 0x2);
                c.A0 = c.S0;
                c.RA = 0x80175A40u;
                SetAnimationFrame_tt_003(c, m);
                c.V0 = a.ReadU16(c.S0 + 44);
                c.V1 = 1;
                c.At = 0x80040000u;
                a.WriteU32(c.At - 0x3748u, c.V1);
                c.V0 = c.V0 + 1;
            L_80048DB0:
                a.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFFu));
                goto L_80048DD0;
            // The countdown is decremented only when the word at 0x801729C0 is 4 or at least 99
            // (signed); for any other value it holds.
            L_80048E80:
                c.V1 = 0x80170000u;
                c.V1 = a.ReadU32(c.V1 + 0x29C0u);
                c.V0 = 4;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < 99) ? 1u : 0;
                }
                else
                {
                    c.V0 = ((int)c.V1 < 99) ? 1u : 0;
                    if (c.V0 != 0)
                    {
                        goto L_80048E9C;
                    }
                }
                c.V0 = c.A0 - 1u;
                c.At = 0x80180000u;
                a.WriteU16(c.At - 0x79C8u, (ushort)(c.V0 & 0xFFFF));
            // A record fires on the call that takes its countdown from 0 to -1; for example, a
            // countdown of 2 fires on the third decrement.
            L_80048E9C:
                c.V0 = 0x80180000u;
                c.V0 = (uint)(short)a.ReadU16(c.V0 - 0x79C8u);
                if ((int)c.V0 >= 0)
                {
                    goto L_80048DD0;
                }
                c.V0 = 0x80180000u;
                c.V0 = a.ReadU32(c.V0 - 0x79CCu);
                c.A1 = (uint)(short)a.ReadU16(c.V0 + 0x2);
                c.A0 = c.S0;
                c.RA = 0x80175AB0u;
                SetAnimationFrame_tt_003(c, m);
                c.V0 = 0x80180000u;
                c.V0 = a.ReadU32(c.V0 - 0x79CCu);
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x4);
                // A zero third halfword means the record makes no event. Otherwise
                // CreateEventEntity_tt_003 gets 0xD9 and that halfword, but only if
                // SearchForEntityInRange_tt_003 with A0 = 0 and A1 = 0xD9 returns zero.
                if (c.V0 == 0)
                {
                    c.A0 = 0;
                    goto L_80048FC0;
                }
                c.A0 = 0;
                c.A1 = 0xD9;
                c.RA = 0x80175AD4u;
                SearchForEntityInRange_tt_003(c, m);
                if (c.V0 != 0)
                {
                    c.A0 = c.S0;
                    goto L_80048FC0;
                }
                c.A0 = c.S0;
                c.V0 = 0x80180000u;
                c.V0 = a.ReadU32(c.V0 - 0x79CCu);
                c.A2 = (uint)(short)a.ReadU16(c.V0 + 0x4);
                c.A1 = 0xD9;
                c.RA = 0x80175AF4u;
                CreateEventEntity_tt_003(c, m);
            // Records are three halfwords (countdown, frame, event argument), so the cursor moves
            // by 6 and the next countdown is read from the new record.
            L_80048FC0:
                c.V0 = 0x80180000u;
                c.V0 = a.ReadU32(c.V0 - 0x79CCu);
                c.V1 = c.V0 + 6;
                c.At = 0x80180000u;
                a.WriteU32(c.At - 0x79CCu, c.V1);
                c.V0 = a.ReadU16(c.V0 + 6);
                c.At = 0x80180000u;
                a.WriteU16(c.At - 0x79C8u, (ushort)(c.V0 & 0xFFFFu));
                goto L_80048DD0;
            // Increments the signed halfword 146 each call. Once it reaches 121 (for example, 120
            // becomes 121), halfword 38 is set to 0xD1 and the state returns to 0.
            L_80175B20:
                c.V0 = a.ReadU16(c.S0 + 146);
                c.V0 += 1u;
                a.WriteU16(c.S0 + 146, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 121) ? 1u : 0;
                if (c.V0 != 0)
                {
                    c.V0 = 0xD1u;
                }
                else
                {
                    c.V0 = 0xD1u;
                    a.WriteU16(c.S0 + 38, (ushort)c.V0);
                    a.WriteU16(c.S0 + 44, (ushort)(0 & 0xFFFF));
                }
            }
        // If the linked entity's halfword 38 is zero, this sets 0x8003C8B8 to 1, puts this entity
        // back in state 0 with halfword 38 = 0xD1, and moves any entity found by the 0xD9 search
        // to state 7 if its state is below 5.
        L_80048DD0:
            c.V0 = 0x80180000u;
            c.V0 = a.ReadU32(c.V0 - 0x7928u);
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.V0 + 38);
                if (c.V0 != 0)
                {
                    c.A0 = 0;
                }
                else
                {
                    c.A0 = 0;
                    c.A1 = 0xD9;
                    c.V0 = 1;
                    c.At = 0x80040000u;
                    a.WriteU32(c.At - 0x3748u, c.V0);
                    c.V0 = 0xD1;
                    a.WriteU16(c.S0 + 38, (ushort)c.V0);
                    a.WriteU16(c.S0 + 44, (ushort)(0 & 0xFFFF));
                    c.RA = 0x80175B90u;
                    SearchForEntityInRange_tt_003(c, m);
                    c.V1 = c.V0;
                    if (c.V1 != 0)
                    {
                        c.V0 = a.ReadU16(c.V1 + 44);
                        c.V0 = ((int)c.V0 < 5) ? 1u : 0;
                        if (c.V0 == 0)
                        {
                            c.V0 = 7u;
                        }
                        else
                        {
                            c.V0 = 7u;
                            a.WriteU16(c.V1 + 44, (ushort)(c.V0 & 0xFFFFu));
                        }
                    }
                }
            }
            // The flag at 0x801786DC, which UpdateSubentitySwitch waits for, is set to 1 only when
            // word 76 equals the word at 0x8017202C and halfword 80 is 8; nothing here clears it.
            c.V1 = a.ReadU32(c.S0 + 76);
            c.V0 = 0x80170000u;
            c.V0 = a.ReadU32(c.V0 + 0x202Cu);
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                goto L_800490F0;
            }
            c.A0 = c.S0;
            c.V1 = a.ReadU16(c.S0 + 80);
            c.V0 = 8;
            if (c.V1 != c.V0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.At = 0x80180000u;
                a.WriteU32(c.At - 0x7924u, c.V0);
            }
        // ServantUpdateAnim_tt_003 gets A1 = 0 and A2 = 0x80172010; then S0, RA and the stack
        // pointer are restored.
        L_800490F0:
            c.A2 = 0x80170000u;
            c.A2 += 0x2010u;
            c.A1 = 0;
            c.RA = 0x80175BF4u;
            ServantUpdateAnim_tt_003(c, m);
            c.RA = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP += 0x20u;
            return;

        switch_error: { ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return; }
        }

        /// <summary>
        /// Two-call setup keyed on halfword 44 of the entity in A0. State 0 publishes and
        /// configures the entity, state 1 waits for the shared flag before finishing, and from
        /// state 2 on the method does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateSubentitySwitch(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.SP -= 0x18u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44);
            c.V0 = 1u;
            // State 1 goes to L_80047248; any state of 2 or more returns without writing anything.
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0;
                goto L_80047248;
            }
            c.V0 = ((int)c.V1 < 2) ? 1u : 0;
            if (c.V0 == 0)
            {
                goto L_80047254;
            }
            if (c.V1 != 0)
            {
                c.V0 = 0xC000000u;
                goto L_80047254;
            }
            c.V0 = 0xC000000u;
            c.V1 = 0x80090000u;
            c.V1 = a.ReadU32(c.V1 + 0x74A0u);
            // Stores this entity at 0x801786D8 for UpdateServantPressSwitch and clears the flag at
            // 0x801786DC, so state 1 waits for a new signal.
            a.WriteU32(c.S0 + 52, c.V0);
            c.At = 0x80180000u;
            a.WriteU32(c.At - 0x7928u, c.S0);
            c.At = 0x80180000u;
            a.WriteU32(c.At - 0x7924u, 0);
            // Uses the same 0x20..0x34 test on 0x800974A0 as the press switch. In range, halfwords
            // 2, 6 and 20 get 0x38, 0xC4 and 1; otherwise they get 0xC8, 0x24 and 0.
            c.V1 = c.V1 - 0x20u;
            c.V1 = (c.V1 < 0x15u) ? 1u : 0;
            if (c.V1 != 0)
            {
                c.V0 = 0x38u;
                a.WriteU16(c.S0 + 2, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0xC4u;
                a.WriteU16(c.S0 + 6, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 1;
                a.WriteU16(c.S0 + 20, (ushort)(c.V0 & 0xFFFF));
            }
            else
            {
                c.V0 = 0x38u;
                c.V0 = 0xC8u;
                a.WriteU16(c.S0 + 2, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x24u;
                a.WriteU16(c.S0 + 6, (ushort)(c.V0 & 0xFFFF));
                a.WriteU16(c.S0 + 20, (ushort)(0 & 0xFFFF));
            }
            goto L_80047230;
        // State 1 returns with the state unchanged until the flag is nonzero, so it repeats on
        // each call until UpdateServantPressSwitch raises the flag.
        L_80047248:
            c.V0 = 0x80180000u;
            c.V0 = a.ReadU32(c.V0 - 0x7924u);
            if (c.V0 == 0)
            {
                c.V0 = 0x18u;
                goto L_80047254;
            }
            c.V0 = 0x18u;
            a.WriteU16(c.S0 + 16, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 4u;
            a.WriteU16(c.S0 + 18, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 2u;
            a.WriteU8(c.S0 + 70, (byte)c.V0);
            a.WriteU8(c.S0 + 71, (byte)c.V0);
            c.V0 = 0x20u;
            a.WriteU16(c.S0 + 66, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 2u;
            a.WriteU16(c.S0 + 60, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 7u;
            a.WriteU16(c.S0 + 64, (ushort)(0 & 0xFFFF));
            a.WriteU8(c.S0 + 73, (byte)(0 & 0xFF));
            a.WriteU16(c.S0 + 88, (ushort)(0 & 0xFFFF));
            a.WriteU16(c.S0 + 106, (ushort)(c.V0 & 0xFFFF));
            a.WriteU16(c.S0 + 50, (ushort)(0 & 0xFFFF));
            // The routine to run is read from the word at 0x8003C804 when the code runs, and is
            // called through Dispatcher.Call with the entity in A0.
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 0x37FCu);
            c.A0 = c.S0;
            c.RA = 0x80175CFCu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // States 0 and 1 both end by adding one to halfword 44, so each completes only once.
        L_80047230:
            c.V0 = a.ReadU16(c.S0 + 44);
            c.V0 += 1u;
            a.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFF));
        L_80047254:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP += 0x18u;
            return;
        }
    }
}
