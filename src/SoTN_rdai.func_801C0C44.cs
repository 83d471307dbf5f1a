/*
 * Runs one update of a multi-part entity whose pointer arrives in A0 and stays in S4. The entity
 * sits in a contiguous array of 188-byte slots: the entity itself, slots 1–6, and slots 7–10. The
 * halfword at +44 picks a handler from a nine-entry table of code addresses, and the halfword at
 * +46 serves as a sub-step inside some handlers. Most handlers finish at L_801C1498, a shared tail
 * that lays slots 1–10 out along a line toward the point read from 0x800733DA/0x800733DE and can
 * spawn a child entity. Teardown paths skip that tail and jump to L_Restore, which undoes the
 * prologue's register saves.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rdai
{
    /// <summary>
    /// Works on the MIPS-style register file in CpuContext: arguments come in A0–A2, results come
    /// back in V0, and S0–S7, FP and RA must be preserved, so every callee sees the same
    /// conventions.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C0C44(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if the IMemory passed in is not a PSMemory.
        PSMemory mem = (PSMemory)m;
        // Reserves a 64-byte frame. Offsets 24–60 hold the saved registers, and offset 16 is a
        // scratch slot that the tail uses for the perpendicular angle.
        c.SP -= 64u;
        // S4 is saved before it is overwritten with the entity pointer, and L_Restore reloads it
        // from offset 40.
        mem.WriteU32(c.SP + 40u, c.S4);
        c.S4 = c.A0;
        mem.WriteU32(c.SP + 60u, c.RA);
        mem.WriteU32(c.SP + 56u, c.FP);
        mem.WriteU32(c.SP + 52u, c.S7);
        mem.WriteU32(c.SP + 48u, c.S6);
        mem.WriteU32(c.SP + 44u, c.S5);
        mem.WriteU32(c.SP + 36u, c.S3);
        mem.WriteU32(c.SP + 32u, c.S2);
        mem.WriteU32(c.SP + 28u, c.S1);
        mem.WriteU32(c.SP + 24u, c.S0);
        // Bit 0x100 of the flags word at +52 is tested here and again in the tail. When it is set
        // and the step is below 8, the routine at 0x801B8684 runs with A0 = 8 before the step is
        // read at +44, so that call can change which handler runs.
        c.V0 = mem.ReadU32(c.S4 + 52u);
        c.V0 = c.V0 & 0x100u;
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU16(c.S4 + 44u);
            c.V0 = c.V0 < 8u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.A0 = 8u;
                c.RA = 0x801C0CA4u;
                Dispatcher.Call(c, m, 0x801B8684u);
            }
        }

        // The step is an unsigned halfword, so only values 0–8 use the table. Any value of 9 or
        // more skips every handler and goes straight to the shared tail.
        c.V1 = mem.ReadU16(c.S4 + 44u);
        c.V0 = c.V1 < 9u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            // The entry address is 0x801B11FC + step*4. For example, step 3 reads the word at
            // 0x801B1208.
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x11FCu);
            uint target = c.V0;
            // The address range comparisons only split the search. The table word must exactly
            // equal one of the seven handler addresses to reach a label here.
            if (target <= 0x801C0E50u)
            {
                if (target == 0x801C0CD0u)
                {
                    goto L_801C0CD0;
                }

                if (target == 0x801C0E2Cu)
                {
                    goto L_801C0E2C;
                }

                if (target == 0x801C0E50u)
                {
                    goto L_801C0E50;
                }
            }
            else if (target <= 0x801C11F8u)
            {
                if (target == 0x801C0E6Cu)
                {
                    goto L_801C0E6C;
                }

                if (target == 0x801C11F8u)
                {
                    goto L_801C11F8;
                }
            }
            else
            {
                if (target == 0x801C1338u)
                {
                    goto L_801C1338;
                }

                if (target == 0x801C1498u)
                {
                    goto L_801C1498;
                }
            }

            // Any other table value is run through the dispatcher, and the method returns at once
            // without reaching the shared tail.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Handler 0x801C0CD0 sets up the entity, claims a 52-byte record, and prepares the ten
        // following slots.
        L_801C0CD0:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x89Cu;
            c.RA = 0x801C0CE0u;
            RDAI_InitializeEntity(c, m);
            // A0 = 1 is the first argument of the indirect call at 116; the stores in between do
            // not touch A0.
            c.A0 = 1u;
            c.V0 = 1u;
            mem.WriteU16(c.S4 + 86u, unchecked((ushort)(c.V0 & 0xFFFFu)));
            c.V0 = 0x30u;
            mem.WriteU8(c.S4 + 24u, unchecked((byte)(c.V0 & 0xFFu)));
            c.V0 = 4u;
            mem.WriteU16(c.S4 + 16u, 0);
            mem.WriteU16(c.S4 + 18u, unchecked((ushort)(c.V0 & 0xFFFFu)));
            // The callee's address is read from the word at 0x8003C7B8, and it is called with A0 =
            // 1 and A1 = 1.
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3848u);
            c.A1 = 1u;
            c.RA = 0x801C0D14u;
            Dispatcher.Call(c, m, c.V0);
            // The shift pair sign-extends the low 16 bits of the result. A result of -1 (0xFFFF)
            // counts as failure: the entity is destroyed and the method leaves through L_Restore.
            c.V0 = (uint)((int)c.V0 << 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A1 != c.V0)
            {
                c.V0 = c.A1 << 1;
            }
            else
            {
                c.V0 = c.A1 << 1;
                c.A0 = c.S4;
                c.RA = 0x801C0D30u;
                DestroyEntity_rdai(c, m);
                goto L_Restore;
            }

            // These steps compute A1*52 without a multiply: ((A1*3)*4 + A1)*4. For example, index
            // 2 gives 104, so the record is at 0x80086FEC + 0x68 = 0x80087054.
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A0 = c.V0 + c.V1;
            // S1 walks the slots starting with slot 1. S2 points at the +48 halfword of slot 1
            // (188 + 48 = 236).
            c.S1 = c.S4 + 188u;
            c.S0 = 0u;
            c.S2 = c.S4 + 236u;
            c.V0 = mem.ReadU32(c.S4 + 52u);
            c.V1 = 0x800000u;
            // +100 keeps the index and +124 keeps the record address. L_801C0E6C later writes its
            // target point into that record at +8/+10.
            mem.WriteU32(c.S4 + 100u, c.A1);
            mem.WriteU32(c.S4 + 124u, c.A0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S4 + 52u, c.V0);
            c.V0 = 2u;
            mem.WriteU8(c.A0 + 13u, unchecked((byte)(c.V0 & 0xFFu)));
            mem.WriteU8(c.A0 + 12u, unchecked((byte)(c.V0 & 0xFFu)));
            c.V0 = 0xC0u;
            mem.WriteU8(c.A0 + 6u, unchecked((byte)(c.V0 & 0xFFu)));
            mem.WriteU8(c.A0 + 5u, unchecked((byte)(c.V0 & 0xFFu)));
            mem.WriteU8(c.A0 + 4u, unchecked((byte)(c.V0 & 0xFFu)));
            c.V0 = 0xC0u;
            mem.WriteU16(c.A0 + 38u, unchecked((ushort)(c.V0 & 0xFFFFu)));
            c.V0 = 0xAu;
            mem.WriteU16(c.A0 + 50u, unchecked((ushort)(c.V0 & 0xFFFFu)));
            // Six passes, one each for slots 1–6. Each pass calls 0x801B6CA4 with A0 = 0x24 and A1
            // = the slot.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = 0x24u;
                c.A1 = c.S1;
                c.RA = 0x801C0DB0u;
                Dispatcher.Call(c, m, 0x801B6CA4u);
                // This first store is replaced at 175. The value kept in +48 has the slot's index
                // in the low byte and the byte at 0x80181914 + index in the high byte.
                mem.WriteU16(c.S2, unchecked((ushort)(c.S0 & 0xFFFFu)));
                c.At = 0x80180000u;
                c.At = c.At + c.S0;
                c.V0 = mem.ReadU8(c.At + 0x1914u);
                c.S1 = c.S1 + 188u;
                c.V0 = c.V0 << 8;
                c.V0 = c.S0 | c.V0;
                c.S0 = c.S0 + 1u;
                mem.WriteU16(c.S2, unchecked((ushort)(c.V0 & 0xFFFFu)));
                // S0 runs from 1 to 6. S1 has already moved on at 171, so after the last pass it
                // points at slot 7, and the next loop starts there.
                c.V0 = (uint)((int)c.S0 < 6 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }

                c.S2 = c.S2 + 188u;
            }

            c.S2 = c.S2 + 188u;
            c.S0 = 0u;
            // Four passes over slots 7–10. Each calls 0x801B6CA4 with A0 = 0x25 and numbers the
            // slot's +48 halfword 0–3.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = 0x25u;
                c.A1 = c.S1;
                c.RA = 0x801C0DF0u;
                Dispatcher.Call(c, m, 0x801B6CA4u);
                mem.WriteU16(c.S1 + 48u, unchecked((ushort)(c.S0 & 0xFFFFu)));
                c.S0 = c.S0 + 1u;
                c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }

                c.S1 = c.S1 + 188u;
            }

            c.S1 = c.S1 + 188u;
            // After the slots are set up, 0x801B8684 runs with A0 = 2. The stores below then seed
            // the two countdowns at +130 and +150 with 0x40, the divisor byte +134 with 6, and the
            // spacing byte +135 with 4 that the tail uses.
            c.A0 = 2u;
            c.RA = 0x801C0E0Cu;
            Dispatcher.Call(c, m, 0x801B8684u);
            c.V0 = 0x40u;
            mem.WriteU16(c.S4 + 130u, unchecked((ushort)(c.V0 & 0xFFFFu)));
            mem.WriteU16(c.S4 + 150u, unchecked((ushort)(c.V0 & 0xFFFFu)));
            c.V0 = 6u;
            mem.WriteU8(c.S4 + 134u, unchecked((byte)(c.V0 & 0xFFu)));
            c.V0 = 4u;
            mem.WriteU8(c.S4 + 135u, unchecked((byte)(c.V0 & 0xFFu)));
            goto L_801C1498;
        // Handler 0x801C0E2C calls 0x801B8684 with A0 = 3 once RDAI_GetDistanceToPlayerX returns a
        // signed value below 96. Otherwise it goes straight to the tail.
        L_801C0E2C:
            c.RA = 0x801C0E34u;
            RDAI_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto L_801C1498;
            }

            c.A0 = 3u;
            c.RA = 0x801C0E48u;
            Dispatcher.Call(c, m, 0x801B8684u);
            goto L_801C1498;
        // Handler 0x801C0E50 stores bit 0 of the 0x801B7DB4 result in byte +132. Later handlers
        // use that byte to flip signs and directions.
        L_801C0E50:
            c.A0 = 6u;
            c.RA = 0x801C0E58u;
            Dispatcher.Call(c, m, 0x801B8684u);
            c.RA = 0x801C0E60u;
            Dispatcher.Call(c, m, 0x801B7DB4u);
            c.V0 = c.V0 & 1u;
            mem.WriteU8(c.S4 + 132u, unchecked((byte)(c.V0 & 0xFFu)));
            goto L_801C1498;
        // Handler 0x801C0E6C moves the entity toward a target point. It picks a new target
        // whenever sub-step +46 is 0 and then bumps +46, so the new target holds until +46 is
        // reset below.
        L_801C0E6C:
            c.V0 = mem.ReadU16(c.S4 + 46u);
            if (c.V0 == 0u)
            {
                c.RA = 0x801C0E84u;
                Random_rdai(c, m);
                c.V1 = mem.ReadU8(c.S4 + 132u);
                if (c.V1 == 0u)
                {
                    // FP = random*2 plus 0x500, or plus 0x100 when byte +132 is set, so the two
                    // directions sample different angle ranges.
                    c.FP = c.V0 << 1;
                }
                else
                {
                    c.FP = c.V0 << 1;
                    c.FP = c.FP + 0x100u;
                    goto L_SetTargetOffset;
                }

                c.FP = c.FP + 0x500u;
            L_SetTargetOffset:
                c.A0 = c.FP;
                c.RA = 0x801C0EA8u;
                SoTN_main.rcos(c, m);
                // The offset is (value*96) >> 12, built as ((v*3) << 5). An rcos result of 4096
                // gives +96, and the sine result is negated before the same scaling.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 5;
                c.S3 = (uint)((int)c.V1 >> 12);
                c.A0 = c.FP;
                c.RA = 0x801C0EC0u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 5;
                c.V1 = 0u - c.V1;
                c.S5 = (uint)((int)c.V1 >> 12);
                c.V0 = 0x80070000u;
                // The target is the halfword pair at 0x800733DA/0x800733DE plus the offset. It is
                // stored in the record at +8/+10, and also kept sign-extended in S3/S5.
                c.V0 = mem.ReadU16(c.V0 + 0x33DAu);
                c.A0 = mem.ReadU32(c.S4 + 124u);
                c.V0 = c.V0 + c.S3;
                mem.WriteU16(c.A0 + 8u, unchecked((ushort)(c.V0 & 0xFFFFu)));
                c.V0 = (uint)((int)c.V0 << 16);
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU16(c.V1 + 0x33DEu);
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V1 = c.V1 + c.S5;
                c.V0 = (uint)((int)c.V1 << 16);
                c.S5 = (uint)((int)c.V0 >> 16);
                mem.WriteU16(c.A0 + 10u, unchecked((ushort)(c.V1 & 0xFFFFu)));
                c.A0 = (uint)(short)mem.ReadU16(c.S4 + 6u);
                c.A1 = (uint)(short)mem.ReadU16(c.S4 + 2u);
                // ratan2 gets (target Y - own +6, target X - own +2). The velocity words +8/+12
                // become cos*12 and sin*12 of that angle, and +128 starts a 0x80-update give-up
                // timer.
                c.A0 = c.S5 - c.A0;
                c.A1 = c.S3 - c.A1;
                c.RA = 0x801C0F1Cu;
                SoTN_main.ratan2(c, m);
                c.FP = c.V0;
                c.A0 = c.FP;
                c.RA = 0x801C0F28u;
                SoTN_main.rcos(c, m);
                c.A0 = c.FP;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                mem.WriteU32(c.S4 + 8u, c.V1);
                c.RA = 0x801C0F40u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = mem.ReadU16(c.S4 + 46u);
                c.V1 = c.V1 << 2;
                mem.WriteU32(c.S4 + 12u, c.V1);
                c.V1 = 0x80u;
                mem.WriteU16(c.S4 + 128u, unchecked((ushort)(c.V1 & 0xFFFFu)));
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S4 + 46u, unchecked((ushort)(c.V0 & 0xFFFFu)));
            }

            c.RA = 0x801C0F6Cu;
            // On every call of this handler, not just when a target is picked, 0x801B7DF8 runs
            // before the distance check.
            Dispatcher.Call(c, m, 0x801B7DF8u);
            c.A0 = mem.ReadU32(c.S4 + 124u);
            c.V1 = (uint)(short)mem.ReadU16(c.S4 + 2u);
            c.V0 = (uint)(short)mem.ReadU16(c.S4 + 6u);
            c.A1 = (uint)(short)mem.ReadU16(c.A0 + 8u);
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 10u);
            // The absolute differences between the record's target and the entity's +2/+6 are
            // computed. When both are below 8, +46 is cleared so a fresh target is picked on the
            // next update.
            c.S3 = c.A1 - c.V1;
            c.S5 = c.A0 - c.V0;
            if ((int)c.S3 < 0)
            {
                c.S3 = 0u - c.S3;
            }

            if ((int)c.S5 < 0)
            {
                c.S5 = 0u - c.S5;
            }

            c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)((int)c.S5 < 8 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.S5 < 8 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto L_ResetWander;
                }
            }

            // If the target is not yet reached, the +128 timer counts down instead. The shift
            // tests only its low 16 bits, and reaching zero also clears +46.
            c.V0 = mem.ReadU16(c.S4 + 128u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S4 + 128u, unchecked((ushort)(c.V0 & 0xFFFFu)));
            c.V0 = (uint)((int)c.V0 << 16);
            if (c.V0 != 0u)
            {
                goto L_CheckPlayerRange;
            }

        L_ResetWander:
            mem.WriteU16(c.S4 + 46u, 0);
        // S3 is the X gap from the entity to 0x800733DA, negated when byte +132 is set, so
        // positive means the same side in both directions.
        L_CheckPlayerRange:
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DAu);
            c.V1 = (uint)(short)mem.ReadU16(c.S4 + 2u);
            c.A0 = mem.ReadU8(c.S4 + 132u);
            if (c.A0 == 0u)
            {
                c.S3 = c.V0 - c.V1;
            }
            else
            {
                c.S3 = c.V0 - c.V1;
                c.S3 = 0u - c.S3;
            }

            // A gap of 129 or more overrides the target-seeking velocity. Vertical speed +12
            // becomes 0 and +8 becomes 0xC000, or 0xFFFF4000 (-0xC000) when byte +132 is set.
            c.V0 = (uint)((int)c.S3 < 129 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)((int)c.S3 < 64 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.S3 < 64 ? 1 : 0);
                c.V0 = mem.ReadU8(c.S4 + 132u);
                if (c.V0 == 0u)
                {
                    mem.WriteU32(c.S4 + 12u, 0u);
                }
                else
                {
                    mem.WriteU32(c.S4 + 12u, 0u);
                    c.V0 = 0xFFFF0000u;
                    c.V0 = c.V0 | 0x4000u;
                    goto L_StoreFarVelocity;
                }

                c.V0 = 0xC000u;
            L_StoreFarVelocity:
                mem.WriteU32(c.S4 + 8u, c.V0);
                c.V0 = (uint)((int)c.S3 < 64 ? 1 : 0);
            }

            // A gap below 64 sets the opposite horizontal speed and runs down the +130 countdown.
            // When it reaches zero, 0x801B8684 is called with A0 = 5.
            if (c.V0 == 0u)
            {
                c.V0 = 0x40u;
            }
            else
            {
                c.V0 = 0x40u;
                c.V0 = mem.ReadU8(c.S4 + 132u);
                if (c.V0 == 0u)
                {
                    mem.WriteU32(c.S4 + 12u, 0u);
                }
                else
                {
                    mem.WriteU32(c.S4 + 12u, 0u);
                    c.V0 = 0xC000u;
                    goto L_StoreNearVelocity;
                }

                c.V0 = 0xFFFF0000u;
                c.V0 = c.V0 | 0x4000u;
            L_StoreNearVelocity:
                mem.WriteU32(c.S4 + 8u, c.V0);
                c.V0 = mem.ReadU16(c.S4 + 130u);
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.S4 + 130u, unchecked((ushort)(c.V0 & 0xFFFFu)));
                c.V0 = (uint)((int)c.V0 << 16);
                if (c.V0 != 0u)
                {
                    goto L_AttackTimer;
                }

                c.A0 = 5u;
                c.RA = 0x801C1078u;
                Dispatcher.Call(c, m, 0x801B8684u);
                goto L_AttackTimer;
            }

            // For a gap of 64 or more, V0 still holds 0x40 from 403, so this reloads the +130
            // countdown with 0x40.
            mem.WriteU16(c.S4 + 130u, unchecked((ushort)(c.V0 & 0xFFFFu)));
        L_AttackTimer:
            c.V0 = mem.ReadU8(c.S4 + 134u);
            if (c.V0 == 0u)
            {
                goto L_801C1498;
            }

            c.V0 = mem.ReadU16(c.S4 + 150u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S4 + 150u, unchecked((ushort)(c.V0 & 0xFFFFu)));
            c.V0 = (uint)((int)c.V0 << 16);
            if (c.V0 != 0u)
            {
                goto L_801C1498;
            }

            c.RA = 0x801C10B8u;
            Random_rdai(c, m);
            c.V1 = c.V0 & 3u;
            c.V0 = 2u;
            // The branches sort the values: 2 goes to 565, 3 goes to L_SpreadSegments with 0x280,
            // and 0 or 1 stay here. The negative check can never pass, because the value was
            // masked with 3.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 3u;
                }
                else
                {
                    c.V0 = 3u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x280u;
                        goto L_SpreadSegments;
                    }

                    c.V0 = 0x280u;
                    goto L_801C1498;
                }

                if ((int)c.V1 < 0)
                {
                    c.V0 = 0x100u;
                    goto L_801C1498;
                }

                // For 0 or 1, +150 is reloaded with 0x100 and a random slot from 1–6 is flagged.
                // The choice is based on the remainder of a second random value divided by byte
                // +134.
                c.V0 = 0x100u;
                mem.WriteU16(c.S4 + 150u, unchecked((ushort)(c.V0 & 0xFFFFu)));
                c.RA = 0x801C10F0u;
                Random_rdai(c, m);
                c.V1 = mem.ReadU8(c.S4 + 134u);
                if (c.V1 != 0u)
                {
                    // This emulates a MIPS signed divide. The INT_MIN / -1 case gives quotient
                    // 0x80000000 and remainder 0 instead of throwing, and a zero divisor leaves
                    // LO/HI unchanged.
                    if (c.V0 == 0x80000000u && c.V1 == 0xFFFFFFFFu)
                    {
                        c.LO = 0x80000000u;
                        c.HI = 0u;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.V1);
                        c.HI = (uint)((int)c.V0 % (int)c.V1);
                    }
                }

                // These traps through Bios.Break fire on a zero divisor or on INT_MIN / -1.
                if (c.V1 == 0u)
                {
                    Bios.Break(c, m);
                }

                c.At = 0xFFFFFFFFu;
                if (c.V1 != c.At)
                {
                    c.At = 0x80000000u;
                }
                else
                {
                    c.At = 0x80000000u;
                    if (c.V0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }

                c.V1 = c.HI;
                c.S1 = c.S4 + 188u;
                c.S0 = 0u;
                // The counter is remainder + 1, and it drops only on slots whose +52 flag bit
                // 0x100 is clear. For example, a remainder of 1 flags the second such slot.
                c.V1 = c.V1 + 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.S1 + 52u);
                    c.V0 = c.V0 & 0x100u;
                    if (c.V0 == 0u)
                    {
                        c.V1 = c.V1 - 1u;
                    }

                    // The zero test runs even on slots that were skipped. If no slot brings it to
                    // zero, S1 ends on slot 7 at 558, and that slot's +148 byte is written.
                    if (c.V1 == 0u)
                    {
                        c.S0 = c.S0 + 1u;
                        goto L_FlagSegment;
                    }

                    c.S0 = c.S0 + 1u;
                    c.V0 = (uint)((int)c.S0 < 6 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }

                    c.S1 = c.S1 + 188u;
                }

                c.S1 = c.S1 + 188u;
            L_FlagSegment:
                c.V0 = 1u;
                mem.WriteU8(c.S1 + 148u, unchecked((byte)(c.V0 & 0xFFu)));
                goto L_801C1498;
            }

            // For value 2, +150 becomes 0x180. Slots 1–6 get byte +148 = 3 and halfword +144 = the
            // angle from this entity to the record at 0x800733D8.
            c.V0 = 0x180u;
            mem.WriteU16(c.S4 + 150u, unchecked((ushort)(c.V0 & 0xFFFFu)));
            c.A1 = 0x80070000u;
            c.A1 = c.A1 + 0x33D8u;
            c.A0 = c.S4;
            c.RA = 0x801C1180u;
            RDAI_GetAngleBetweenEntities(c, m);
            c.FP = c.V0;
            c.S0 = 0u;
            c.A0 = 3u;
            // S4 + 332 is slot 1's +144, so the byte write at V1 + 4 lands on +148.
            c.V1 = c.S4 + 332u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S0 = c.S0 + 1u;
                mem.WriteU8(c.V1 + 4u, unchecked((byte)(c.A0 & 0xFFu)));
                mem.WriteU16(c.V1, unchecked((ushort)(c.FP & 0xFFFFu)));
                c.V0 = (uint)((int)c.S0 < 6 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }

                c.V1 = c.V1 + 188u;
            }

            c.V1 = c.V1 + 188u;
            goto L_801C1498;
        // For value 3, +150 becomes 0x280. A0 starts at slot 1's +150, and A0 - 0x62 reaches that
        // slot's +52 flags.
        L_SpreadSegments:
            mem.WriteU16(c.S4 + 150u, unchecked((ushort)(c.V0 & 0xFFFFu)));
            c.V1 = 0x40u;
            c.S0 = 0u;
            c.A1 = 5u;
            c.A0 = c.S4 + 338u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A0 - 0x62u);
                c.V0 = c.V0 & 0x100u;
                if (c.V0 != 0u)
                {
                    c.S0 = c.S0 + 1u;
                }
                else
                {
                    c.S0 = c.S0 + 1u;
                    // Only slots with bit 0x100 clear are stamped. Their +150 values increase by
                    // 0x40 per stamped slot (0x40, 0x80, 0xC0, …), and their +148 byte becomes 5.
                    mem.WriteU16(c.A0, unchecked((ushort)(c.V1 & 0xFFFFu)));
                    c.V1 = c.V1 + 64u;
                    mem.WriteU8(c.A0 - 2u, unchecked((byte)(c.A1 & 0xFFu)));
                }

                c.V0 = (uint)((int)c.S0 < 6 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }

                c.A0 = c.A0 + 188u;
            }

            c.A0 = c.A0 + 188u;
            goto L_801C1498;
        // Handler 0x801C11F8 uses sub-step +46: 0 aims at the point (0x80, 0x40), 1 crosses the
        // middle, 2 descends, and 3 or more does nothing but run the tail.
        L_801C11F8:
            c.V1 = mem.ReadU16(c.S4 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.A0 = 0x40u;
                        goto L_AimAtCenter;
                    }

                    c.A0 = 0x40u;
                    goto L_801C1498;
                }

                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    goto L_801C1498;
                }

                goto L_Descend;
            L_AimAtCenter:
                c.V0 = (uint)(short)mem.ReadU16(c.S4 + 6u);
                c.A0 = c.A0 - c.V0;
                c.V0 = (uint)(short)mem.ReadU16(c.S4 + 2u);
                c.A1 = 0x80u;
                c.A1 = c.A1 - c.V0;
                c.RA = 0x801C1250u;
                SoTN_main.ratan2(c, m);
                c.FP = c.V0;
                c.A0 = c.FP;
                c.RA = 0x801C125Cu;
                SoTN_main.rcos(c, m);
                c.A0 = c.FP;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                mem.WriteU32(c.S4 + 8u, c.V1);
                c.RA = 0x801C1274u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                mem.WriteU32(c.S4 + 12u, c.V1);
                c.V1 = mem.ReadU16(c.S4 + 46u);
                c.V0 = mem.ReadU8(c.S4 + 132u);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 ^ 1u;
                mem.WriteU8(c.S4 + 132u, unchecked((byte)(c.V0 & 0xFFu)));
                mem.WriteU16(c.S4 + 46u, unchecked((ushort)(c.V1 & 0xFFFFu)));
                goto L_801C1498;
            }

            // Sub-step 1 runs 0x801B7DF8 and then waits for +2 to cross a limit. With +132 clear
            // it waits for +2 < 128 and stores 0xFFFD0000 in +8; with +132 set it waits for +2 >=
            // 129 and stores 0x30000. Either way +46 is then incremented.
            c.RA = 0x801C12A8u;
            Dispatcher.Call(c, m, 0x801B7DF8u);
            c.V0 = mem.ReadU8(c.S4 + 132u);
            c.S3 = (uint)(short)mem.ReadU16(c.S4 + 2u);
            if (c.V0 == 0u)
            {
                // This result is overwritten at 711, so with +132 clear only the < 128 test
                // matters.
                c.V0 = (uint)((int)c.S3 < 129 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.S3 < 129 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V1 = 0x30000u;
                    goto L_801C1498;
                }

                c.V1 = 0x30000u;
                c.V0 = mem.ReadU16(c.S4 + 46u);
                mem.WriteU32(c.S4 + 8u, c.V1);
                goto L_NextStep;
            }

            c.V0 = (uint)((int)c.S3 < 128 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V1 = 0xFFFD0000u;
                goto L_801C1498;
            }

            c.V1 = 0xFFFD0000u;
            c.V0 = mem.ReadU16(c.S4 + 46u);
            mem.WriteU32(c.S4 + 8u, c.V1);
            goto L_NextStep;
        // Sub-step 2 adds 0x2000 to the vertical speed on every update. Once the gap to 0x800733DA
        // is 113 or more (sign-flipped by +132), it calls 0x801B8684 with A0 = 6.
        L_Descend:
            c.RA = 0x801C12ECu;
            Dispatcher.Call(c, m, 0x801B7DF8u);
            c.V0 = mem.ReadU32(c.S4 + 12u);
            c.V0 = c.V0 + 0x2000u;
            mem.WriteU32(c.S4 + 12u, c.V0);
            c.A0 = 0x80070000u;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 0x33DAu);
            c.V0 = (uint)(short)mem.ReadU16(c.S4 + 2u);
            c.V1 = mem.ReadU8(c.S4 + 132u);
            if (c.V1 == 0u)
            {
                c.S3 = c.A0 - c.V0;
            }
            else
            {
                c.S3 = c.A0 - c.V0;
                c.S3 = 0u - c.S3;
            }

            c.V0 = (uint)((int)c.S3 < 113 ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto L_801C1498;
            }

            c.A0 = 6u;
            c.RA = 0x801C1330u;
            Dispatcher.Call(c, m, 0x801B8684u);
            goto L_801C1498;
        // Handler 0x801C1338 tears the entity down: sub-step 0 starts it, 1 falls while shedding
        // children, and 2 waits for every slot to finish.
        L_801C1338:
            c.V1 = mem.ReadU16(c.S4 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.S0 = 0u;
                        goto L_BeginDeath;
                    }

                    c.S0 = 0u;
                    goto L_801C1498;
                }

                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V1 = 0u;
                    goto L_CheckSegmentsDone;
                }

                c.V1 = 0u;
                goto L_801C1498;
            // +60 is cleared, and bit 0x100 is set in the +52 flags of slots 1–10. S4 + 240 is
            // slot 1's +52, and the loop makes 10 passes.
            L_BeginDeath:
                mem.WriteU16(c.S4 + 60u, 0);
                c.V1 = c.S4 + 240u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.V1);
                    c.S0 = c.S0 + 1u;
                    c.V0 = c.V0 | 0x100u;
                    mem.WriteU32(c.V1, c.V0);
                    c.V0 = (uint)((int)c.S0 < 10 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }

                    c.V1 = c.V1 + 188u;
                }

                c.V1 = c.V1 + 188u;
                // +30 is cleared, bit 4 of byte +25 is set, and RDAI_PlaySfxPositional is called
                // with A0 = 0x697. Then the sub-step advances to 1 through L_StoreStep.
                c.V0 = mem.ReadU8(c.S4 + 25u);
                c.A0 = 0x697u;
                mem.WriteU16(c.S4 + 30u, 0);
                c.V0 = c.V0 | 4u;
                mem.WriteU8(c.S4 + 25u, unchecked((byte)(c.V0 & 0xFFu)));
                c.RA = 0x801C13B0u;
                RDAI_PlaySfxPositional(c, m);
                c.V0 = mem.ReadU16(c.S4 + 46u);
                c.V0 = c.V0 + 1u;
                goto L_StoreStep;
            }

            c.RA = 0x801C13C4u;
            Dispatcher.Call(c, m, 0x801B7DF8u);
            // Sub-step 1 adds 0x1800 to +12 and subtracts 4 from +30 on every update. The word at
            // 0x8003C998 is also read for the spawn test below.
            c.V0 = mem.ReadU32(c.S4 + 12u);
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3668u);
            c.V0 = c.V0 + 0x1800u;
            mem.WriteU32(c.S4 + 12u, c.V0);
            c.V0 = mem.ReadU16(c.S4 + 30u);
            // A child is made only when the low three bits of that word are zero. It is allocated
            // from 0x8007D858–0x8007EFD8, copied from this entity with A0 = 2, and given +48 = 3.
            // If allocation returns 0, that step is skipped.
            c.V1 = c.V1 & 7u;
            c.V0 = c.V0 - 4u;
            if (c.V1 != 0u)
            {
                mem.WriteU16(c.S4 + 30u, unchecked((ushort)(c.V0 & 0xFFFFu)));
            }
            else
            {
                mem.WriteU16(c.S4 + 30u, unchecked((ushort)(c.V0 & 0xFFFFu)));
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 0x27A8u;
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x801C13FCu;
                RDAI_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0u)
                {
                    c.A0 = 2u;
                }
                else
                {
                    c.A0 = 2u;
                    c.A1 = c.S4;
                    c.A2 = c.S1;
                    c.RA = 0x801C1414u;
                    RDAI_CreateEntityFromEntity(c, m);
                    c.V0 = 3u;
                    mem.WriteU16(c.S1 + 48u, unchecked((ushort)(c.V0 & 0xFFFFu)));
                }
            }

            // Once the signed +6 halfword reaches 353, +86 is cleared and +46 advances to 2.
            c.V0 = (uint)(short)mem.ReadU16(c.S4 + 6u);
            c.V0 = (uint)((int)c.V0 < 353 ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto L_801C1498;
            }

            c.V0 = mem.ReadU16(c.S4 + 46u);
            mem.WriteU16(c.S4 + 86u, 0);
        L_NextStep:
            c.V0 = c.V0 + 1u;
        L_StoreStep:
            mem.WriteU16(c.S4 + 46u, unchecked((ushort)(c.V0 & 0xFFFFu)));
            goto L_801C1498;
        // S0 counts down from 9 to -1, so slots 1–10 are each checked once. V1 counts the slots
        // whose signed +86 halfword is zero.
        L_CheckSegmentsDone:
            c.S1 = c.S4 + 188u;
            c.S0 = 9u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
                if (c.V0 != 0u)
                {
                    c.S0 = c.S0 - 1u;
                }
                else
                {
                    c.S0 = c.S0 - 1u;
                    c.V1 = c.V1 + 1u;
                }

                if ((int)c.S0 < 0)
                {
                    break;
                }

                c.S1 = c.S1 + 188u;
            }

            c.S1 = c.S1 + 188u;
            c.S0 = 0xAu;
            // Only when all ten are zero are slots 0–10, the entity included, destroyed in order.
            // The method then leaves through L_Restore and skips the tail.
            if (c.V1 != c.S0)
            {
                c.S1 = c.S4;
            }
            else
            {
                c.S1 = c.S4;
                c.S0 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S1;
                    c.RA = 0x801C1480u;
                    DestroyEntity_rdai(c, m);
                    c.S0 = c.S0 + 1u;
                    c.V0 = (uint)((int)c.S0 < 11 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }

                    c.S1 = c.S1 + 188u;
                }

                c.S1 = c.S1 + 188u;
                goto L_Restore;
            }
        }

    // The shared tail runs only while flags bit 0x100 is clear. It aims at the point from
    // 0x800733DA/0x800733DE and lays out the slots from there.
    L_801C1498:
        c.V0 = mem.ReadU32(c.S4 + 52u);
        c.V0 = c.V0 & 0x100u;
        if (c.V0 == 0u)
        {
            c.A1 = 0x80070000u;
            c.A1 = (uint)(short)mem.ReadU16(c.A1 + 0x33DAu);
            c.V1 = (uint)(short)mem.ReadU16(c.S4 + 2u);
            c.A0 = 0x80070000u;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 0x33DEu);
            c.V0 = (uint)(short)mem.ReadU16(c.S4 + 6u);
            // dx and dy run from the entity's +2/+6 to that point. FP is their ratan2 angle, and
            // the stack slot keeps FP + 0x400 for the sideways spread below.
            c.S3 = c.A1 - c.V1;
            c.S5 = c.A0 - c.V0;
            c.A0 = c.S5;
            c.A1 = c.S3;
            c.RA = 0x801C14D8u;
            SoTN_main.ratan2(c, m);
            long dxSquared = (long)(int)c.S3 * (long)(int)c.S3;
            c.LO = (uint)dxSquared;
            c.HI = (uint)(dxSquared >> 32);
            c.V1 = c.LO;
            long dySquared = (long)(int)c.S5 * (long)(int)c.S5;
            c.LO = (uint)dySquared;
            c.HI = (uint)(dySquared >> 32);
            c.S1 = c.S4 + 188u;
            c.S2 = 0xFFFFFFD0u;
            c.S0 = 0u;
            c.S6 = c.S4 + 328u;
            c.FP = c.V0;
            c.A3 = c.FP + 0x400u;
            mem.WriteU32(c.SP + 16u, c.A3);
            c.A0 = c.LO;
            c.A0 = c.V1 + c.A0;
            c.RA = 0x801C1514u;
            // S7 is the distance, taken as SquareRoot0 of dx² + dy², from the low words of the
            // 64-bit squares. S3/S5 take the entity's full +0/+4 words as the base of the layout.
            SoTN_main.SquareRoot0(c, m);
            c.S7 = c.V0;
            c.S3 = mem.ReadU32(c.S4);
            c.S5 = mem.ReadU32(c.S4 + 4u);
            // Slots 1–6 are placed across the line at offsets -48, -32, -16, 16, 32, 48. Zero is
            // skipped by the swap to 16 at 992, and each offset is multiplied by the trig result
            // and shifted left 4.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = mem.ReadU32(c.SP + 16u);
                c.RA = 0x801C152Cu;
                SoTN_main.rcos(c, m);
                long offsetCos = (long)(int)c.S2 * (long)(int)c.V0;
                c.LO = (uint)offsetCos;
                c.HI = (uint)(offsetCos >> 32);
                c.A0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.S3 + c.V0;
                // The positions land at S4 + 324 + 188*i and S4 + 328 + 188*i. For example, an
                // rcos of 4096 with offset -48 adds -3,145,728 to the base word.
                mem.WriteU32(c.S6 - 4u, c.V0);
                c.RA = 0x801C1548u;
                SoTN_main.rsin(c, m);
                long offsetSin = (long)(int)c.S2 * (long)(int)c.V0;
                c.LO = (uint)offsetSin;
                c.HI = (uint)(offsetSin >> 32);
                c.S2 = c.S2 + 0x10u;
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.S5 + c.V0;
                if (c.S2 != 0u)
                {
                    mem.WriteU32(c.S6, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S6, c.V0);
                    c.S2 = 0x10u;
                }

                c.S0 = c.S0 + 1u;
                c.S6 = c.S6 + 188u;
                c.V0 = (uint)((int)c.S0 < 6 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }

                c.S1 = c.S1 + 188u;
            }

            c.S1 = c.S1 + 188u;
            // Adding the sign bit before the arithmetic shift halves the distance toward zero. The
            // result is then clamped to 32–72: a distance of 40 gives 32, and 201 gives 72.
            c.V0 = c.S7 >> 31;
            c.V0 = c.S7 + c.V0;
            c.S7 = (uint)((int)c.V0 >> 1);
            c.V0 = (uint)((int)c.S7 < 32 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)((int)c.S7 < 73 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.S7 < 73 ? 1 : 0);
                c.S7 = 0x20u;
                c.V0 = (uint)((int)c.S7 < 73 ? 1 : 0);
            }

            if (c.V0 != 0u)
            {
                c.S0 = 0u;
            }
            else
            {
                c.S0 = 0u;
                c.S7 = 0x48u;
            }

            // The base moves along FP by S7 units, scaled and shifted the same way, so slots 7–10
            // sit in front of the entity toward the point.
            c.A0 = c.FP;
            c.RA = 0x801C15B0u;
            SoTN_main.rcos(c, m);
            long radiusCos = (long)(int)c.S7 * (long)(int)c.V0;
            c.LO = (uint)radiusCos;
            c.HI = (uint)(radiusCos >> 32);
            c.A0 = c.FP;
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.S3 = c.S3 + c.V0;
            c.RA = 0x801C15C8u;
            SoTN_main.rsin(c, m);
            long radiusSin = (long)(int)c.S7 * (long)(int)c.V0;
            c.LO = (uint)radiusSin;
            c.HI = (uint)(radiusSin >> 32);
            c.S6 = c.FP + 0x400u;
            // The starting offset is -(byte+135 >> 1) * 24. With the initial value of 4, that is
            // -48, and each placed slot adds 24.
            c.V1 = mem.ReadU8(c.S4 + 135u);
            c.S1 = c.S1 + 140u;
            c.V1 = c.V1 >> 1;
            c.V1 = 0u - c.V1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.S2 = c.V0 << 3;
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.S5 = c.S5 + c.V0;
            // S1 sits at slot 7 + 140. Slots 7–10 are handled here, and a slot whose +52 flag bit
            // 0x100 is set is skipped without using up an offset.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.S1 - 0x58u);
                c.V0 = c.V0 & 0x100u;
                if (c.V0 != 0u)
                {
                    c.S0 = c.S0 + 1u;
                }
                else
                {
                    c.S0 = c.S0 + 1u;
                    c.A0 = c.S6;
                    // A placed slot gets halfword +144 = FP and the two offset coordinates. In
                    // order, these are -48, -24, 0 and 24 for four free slots.
                    mem.WriteU16(c.S1 + 4u, unchecked((ushort)(c.FP & 0xFFFFu)));
                    c.RA = 0x801C1618u;
                    SoTN_main.rcos(c, m);
                    long segmentCos = (long)(int)c.S2 * (long)(int)c.V0;
                    c.LO = (uint)segmentCos;
                    c.HI = (uint)(segmentCos >> 32);
                    c.A0 = c.S6;
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.S3 + c.V0;
                    mem.WriteU32(c.S1 - 4u, c.V0);
                    c.RA = 0x801C1634u;
                    SoTN_main.rsin(c, m);
                    long segmentSin = (long)(int)c.S2 * (long)(int)c.V0;
                    c.LO = (uint)segmentSin;
                    c.HI = (uint)(segmentSin >> 32);
                    c.S2 = c.S2 + 0x18u;
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.S5 + c.V0;
                    mem.WriteU32(c.S1, c.V0);
                }

                c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }

                c.S1 = c.S1 + 188u;
            }

            c.S1 = c.S1 + 188u;
            // When the low four bits of the flags word are zero, halfword +22 gets 0x215 or 0x216,
            // chosen by bit 0 of the word at 0x8003C998.
            c.V0 = mem.ReadU32(c.S4 + 52u);
            c.V0 = c.V0 & 0xFu;
            if (c.V0 == 0u)
            {
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3668u);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    c.V0 = 0x215u;
                }
                else
                {
                    c.V0 = 0x215u;
                    c.V0 = 0x216u;
                }

                mem.WriteU16(c.S4 + 22u, unchecked((ushort)(c.V0 & 0xFFFFu)));
            }

            // When the low four bits of that same word are zero, a child is spawned with A0 =
            // 0x23. It gets +128 = this entity and +36 = this entity's +36 plus 1. A failed
            // allocation spawns nothing.
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3668u);
            c.V0 = c.V0 & 0xFu;
            if (c.V0 == 0u)
            {
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 0x27A8u;
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x801C16B4u;
                RDAI_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0u)
                {
                    c.A0 = 0x23u;
                }
                else
                {
                    c.A0 = 0x23u;
                    c.A1 = c.S4;
                    c.A2 = c.S1;
                    c.RA = 0x801C16CCu;
                    RDAI_CreateEntityFromEntity(c, m);
                    mem.WriteU32(c.S1 + 128u, c.S4);
                    c.V0 = mem.ReadU16(c.S4 + 36u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S1 + 36u, unchecked((ushort)(c.V0 & 0xFFFFu)));
                }
            }
        }

    // The saved registers come back in reverse, and S4 gets the caller's value back before SP
    // returns to the caller's frame.
    L_Restore:
        c.RA = mem.ReadU32(c.SP + 60u);
        c.FP = mem.ReadU32(c.SP + 56u);
        c.S7 = mem.ReadU32(c.SP + 52u);
        c.S6 = mem.ReadU32(c.SP + 48u);
        c.S5 = mem.ReadU32(c.SP + 44u);
        c.S4 = mem.ReadU32(c.SP + 40u);
        c.S3 = mem.ReadU32(c.SP + 36u);
        c.S2 = mem.ReadU32(c.SP + 32u);
        c.S1 = mem.ReadU32(c.SP + 28u);
        c.S0 = mem.ReadU32(c.SP + 24u);
        c.SP = c.SP + 64u;
    }
}
