/*
 * Two register-level handlers that keep their registers in CpuContext and read and write record
 * fields through PSMemory. func_us_801D4558 takes the record pointer in A0 and keeps it in S0. It
 * first checks for an early-exit flag and a forced state at +68, and sets +20 by comparing a
 * global position with the record's +2. It then looks up a handler address by the state at +44 and
 * jumps to the matching block. After the first five blocks, a shared tail spawns a child record
 * every fourth pass once the state is 2 or more. func_us_801D4950 initializes, animates and
 * finally destroys its record, lowering the field at +6 on every animated pass.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_no1
    {

        /// <summary>
        /// Per-pass update for the record in A0. The state index at +44 selects a block; the blocks
        /// share the counter bytes at +124 and +125, the timers at +130 and the saved word at +128.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801D4558(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // Holds the handler address read from the state table so it can be compared against
            // the known block addresses.
            ulong A1;

            // Opens a 48-byte frame and saves S0, S1 and RA in it; L_801D4758 restores exactly
            // these slots.
            c.SP = c.SP - 48u;
            mem.WriteU32(c.SP + 32U, c.S0);
            // S0 holds the record for the whole call, so A0 is free to carry arguments to the
            // helpers.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 40U, c.RA);
            mem.WriteU32(c.SP + 36U, c.S1);
            c.V0 = mem.ReadU32(c.S0 + 52U);
            // When bit 256 of the flag word at +52 is set, nothing else runs:
            // EntityExplosionSpawn_no1 is called with A0 = 0 and A1 = 0, and the method leaves
            // through the epilogue.
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u)
            {
                c.A0 = 0u;
            }
            else
            {
                c.A0 = 0u;
                c.A1 = 0u;
                c.RA = 2149401992u;
                EntityExplosionSpawn_no1(c, m);
                goto L_801D4758;
            }
            // A nonzero +68 forces the state to 4 with sub-state +46 cleared, but only when the
            // state is not already 4, so the sub-state is not reset on later passes.
            c.V0 = mem.ReadU16(c.S0 + 68U);
            if (c.V0 == 0u)
            {
                c.V0 = 4u;
                goto L_801D4590;
            }
            c.V0 = 4u;
            c.V1 = mem.ReadU16(c.S0 + 44U);
            if (c.V1 == c.V0)
            {
                c.V0 = 4u;
                goto L_801D4590;
            }
            c.V0 = 4u;
            mem.WriteU16(c.S0 + 44U, (ushort)c.V0);
            mem.WriteU16(c.S0 + 46U, (ushort)0);
        L_801D4590:
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274U);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 2U);
            // S1 keeps the address of that global record; later blocks read its +2 and +6 as a
            // target point.
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 13272u;
            c.V0 = c.V0 - c.V1;
            if ((int)c.V0 <= 0)
            {
                c.V0 = 1u;
                goto L_801D45B4;
            }
            c.V0 = 1u;
            mem.WriteU16(c.S0 + 20U, (ushort)c.V0);
            goto L_801D45B8;
        L_801D45B4:
            mem.WriteU16(c.S0 + 20U, (ushort)0);
        L_801D45B8:
            c.V1 = mem.ReadU16(c.S0 + 44U);
            // States of 5 or higher skip the table and go straight to the shared tail.
            c.V0 = c.V1 < 5u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L_801D4654;
            }
            // The state is scaled by 4 because each table entry is a 32-bit handler address.
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 19548U);
            A1 = c.V0;
            // Binary comparison chain over the known handler addresses; each match jumps to the
            // block of the same label.
            if ((A1 <= 2149403220u))
            {
                if ((A1 <= 2149402252u))
                {
                    if ((A1 == 2149402128u))
                    {
                        goto L_801D4780;
                    }
                    if ((A1 == 2149402188u))
                    {
                        goto L_801D47B4;
                    }
                    if ((A1 == 2149402252u))
                    {
                        goto L_801D47D0;
                    }
                }
                else
                {
                    if ((A1 == 2149402368u))
                    {
                        goto L_801D4830;
                    }
                    if ((A1 == 2149402640u))
                    {
                        goto L_801D48F0;
                    }
                    if ((A1 == 2149403220u))
                    {
                        goto L_801D489C;
                    }
                }
            }
            else
            {
                if ((A1 <= 2149403884u))
                {
                    if ((A1 == 2149403412u))
                    {
                        goto L_801D4A20;
                    }
                    if ((A1 == 2149403528u))
                    {
                        goto L_801D4994;
                    }
                    if ((A1 == 2149403884u))
                    {
                        goto L_801D4AE4;
                    }
                }
                else if ((A1 <= 2149404024u))
                {
                    if ((A1 == 2149403952u))
                    {
                        goto L_801D4B00;
                    }
                    if ((A1 == 2149404024u))
                    {
                        goto L_801D4D78;
                    }
                }
                else
                {
                    if ((A1 == 2149404112u))
                    {
                        goto L_801D4DD0;
                    }
                    if ((A1 == 2149404152u))
                    {
                        goto L_801D4DF8;
                    }
                }
            }
            // Any address not in the chain is passed to Dispatcher.Call, and the method returns
            // directly after that call.
            Dispatcher.Call(c, m, c.V0);
            return;

        L_801D4780:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2840u;
            c.RA = 2149402144u;
            InitializeEntity_no1(c, m);
            // The old value of +60 is read before +60 is cleared and is kept in +128; the
            // animation block later writes it back into +60 when its counter reaches 40.
            c.V0 = mem.ReadU16(c.S0 + 60U);
            c.V1 = 3u;
            mem.WriteU8(c.S0 + 25U, (byte)c.V1);
            c.V1 = 16u;
            mem.WriteU16(c.S0 + 60U, (ushort)0);
            mem.WriteU16(c.S0 + 26U, (ushort)0);
            mem.WriteU16(c.S0 + 28U, (ushort)0);
            // Clearing byte +125 restarts the spawn counter used by the shared tail.
            mem.WriteU8(c.S0 + 125U, (byte)0);
            mem.WriteU8(c.S0 + 24U, (byte)c.V1);
            mem.WriteU16(c.S0 + 128U, (ushort)c.V0);
            goto L_801D4654;
        L_801D47B4:
            c.V0 = mem.ReadU16(c.S0 + 48U);
            // The mask 248 clears the low three bits of +48, so 100 gives a threshold of 96.
            c.S1 = c.V0 & 248u;
            c.RA = 2149402200u;
            Dispatcher.Call(c, m, 2149336152u);
            // The state advances only when both values are below the threshold: first the result
            // of the dispatched call, then GetDistanceToPlayerY_no1. Byte +124 is cleared so the
            // next state counts from zero.
            c.V0 = (uint)((int)c.V0 < (int)c.S1 ? 1u : 0u);
            if (c.V0 == 0u)
            {
                goto L_801D4654;
            }
            c.RA = 2149402220u;
            GetDistanceToPlayerY_no1(c, m);
            c.V0 = (uint)((int)c.V0 < (int)c.S1 ? 1u : 0u);
            if (c.V0 == 0u)
            {
                goto L_801D4654;
            }
            c.V0 = mem.ReadU16(c.S0 + 44U);
            mem.WriteU8(c.S0 + 124U, (byte)0);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 44U, (ushort)c.V0);
            goto L_801D4654;
        L_801D47D0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 12768u;
            c.A1 = c.S0;
            c.RA = 2149402268u;
            AnimateEntity_no1(c, m);
            // Byte +124 counts passes in this state, and each pass adds 8 to +26 and +28. Starting
            // from the zeros left by the init block, both fields reach 256 at count 32 and 320 at
            // count 40.
            c.V0 = mem.ReadU8(c.S0 + 124U);
            c.V1 = mem.ReadU16(c.S0 + 28U);
            c.V0 = c.V0 + 1u;
            mem.WriteU8(c.S0 + 124U, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 26U);
            c.V1 = c.V1 + 8u;
            mem.WriteU16(c.S0 + 28U, (ushort)c.V1);
            c.V1 = mem.ReadU8(c.S0 + 124U);
            c.V0 = c.V0 + 8u;
            mem.WriteU16(c.S0 + 26U, (ushort)c.V0);
            // At count 32, +60 becomes 2 and byte +25 is cleared.
            c.V0 = 32u;
            if (c.V1 != c.V0)
            {
                c.V0 = 2u;
                goto L_801D4818;
            }
            c.V0 = 2u;
            mem.WriteU16(c.S0 + 60U, (ushort)c.V0);
            mem.WriteU8(c.S0 + 25U, (byte)0);
        L_801D4818:
            c.V1 = mem.ReadU8(c.S0 + 124U);
            // At count 40, the +60 value saved in +128 is restored, SetStep_no1 is called with 3,
            // and the timer at +130 is reset so the next state starts by picking a new offset.
            c.V0 = 40u;
            if (c.V1 != c.V0)
            {
                c.A0 = 3u;
                goto L_801D4654;
            }
            c.A0 = 3u;
            c.V0 = mem.ReadU16(c.S0 + 128U);
            mem.WriteU16(c.S0 + 60U, (ushort)c.V0);
            c.RA = 2149402356u;
            SetStep_no1(c, m);
            mem.WriteU16(c.S0 + 130U, (ushort)0);
            mem.WriteU8(c.S0 + 25U, (byte)0);
            goto L_801D4654;
        L_801D4830:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 12768u;
            c.A1 = c.S0;
            c.RA = 2149402384u;
            AnimateEntity_no1(c, m);
            // The velocity comes from the angle byte +172 and the signed speed at +176. Both
            // velocity words are then shifted right arithmetically by 8, which divides by 256
            // rounding toward minus infinity, before MoveEntity_no1 applies them.
            c.A0 = mem.ReadU8(c.S0 + 172U);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 176U);
            c.RA = 2149402400u;
            SetEntityVelocityFromAngle_no1(c, m);
            c.V0 = mem.ReadU32(c.S0 + 8U);
            c.V1 = mem.ReadU32(c.S0 + 12U);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = (uint)((int)c.V1 >> 8);
            mem.WriteU32(c.S0 + 8U, c.V0);
            mem.WriteU32(c.S0 + 12U, c.V1);
            c.RA = 2149402428u;
            MoveEntity_no1(c, m);
            c.V0 = mem.ReadU16(c.S0 + 130U);
            // When the timer at +130 is zero, three dispatched calls refill it. The low three bits
            // of the first two results pick 16-bit offsets from an eight-entry table into +132 and
            // +134. The third result gives a new timer of (value & 31) + 32, which is between 32
            // and 63.
            if (c.V0 == 0u)
            {
                c.RA = 2149402452u;
                Dispatcher.Call(c, m, 2149325296u);
                c.V0 = c.V0 & 7u;
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 12804U);
                mem.WriteU16(c.S0 + 132U, (ushort)c.V0);
                c.RA = 2149402480u;
                Dispatcher.Call(c, m, 2149325296u);
                c.V0 = c.V0 & 7u;
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 12804U);
                mem.WriteU16(c.S0 + 134U, (ushort)c.V0);
                c.RA = 2149402508u;
                Dispatcher.Call(c, m, 2149325296u);
                c.V0 = c.V0 & 31u;
                c.V0 = c.V0 + 32u;
                goto L_801D4C84;
            }
            c.V0 = mem.ReadU16(c.S0 + 130U);
            // Otherwise the timer simply counts down by one.
            c.V0 = c.V0 - 1u;
        L_801D4C84:
            mem.WriteU16(c.S0 + 130U, (ushort)c.V0);
            // The target point is the global record's +2 and +6 plus the offsets +132 and +134.
            // Each sum is sign-extended to 16 bits by shifting left 16 and then arithmetically
            // right 16.
            c.A0 = mem.ReadU16(c.S1 + 2U);
            c.V0 = mem.ReadU16(c.S0 + 132U);
            c.A1 = mem.ReadU16(c.S1 + 6U);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU16(c.S0 + 134U);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149402580u;
            GetAnglePointToEntityShifted_no1(c, m);
            // AdjustValueWithinThreshold_no1 gets the step 1, the current angle and the target
            // angle. Its result becomes the new angle byte +172.
            c.A0 = 1u;
            c.A1 = mem.ReadU8(c.S0 + 172U);
            c.A2 = c.V0;
            c.RA = 2149402596u;
            AdjustValueWithinThreshold_no1(c, m);
            c.V1 = mem.ReadU16(c.S0 + 176U);
            mem.WriteU8(c.S0 + 172U, (byte)c.V0);
            // The speed at +176 grows by 64 per pass and is clamped at 6144. For example, 6100 +
            // 64 = 6164 is at least 6145, so 6144 is stored.
            c.V1 = c.V1 + 64u;
            mem.WriteU16(c.S0 + 176U, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = (uint)((int)c.V1 < 6145 ? 1u : 0u);
            if (c.V1 != 0u)
            {
                c.V0 = 6144u;
                goto L_801D4654;
            }
            c.V0 = 6144u;
            mem.WriteU16(c.S0 + 176U, (ushort)c.V0);
            goto L_801D4654;
        L_801D48F0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 12768u;
            c.A1 = c.S0;
            c.RA = 2149402656u;
            AnimateEntity_no1(c, m);
            // A sub-state +46 of zero means this state has just been entered. The aim is set up
            // once at L_801D485C.
            c.V0 = mem.ReadU16(c.S0 + 46U);
            if (c.V0 == 0u)
            {
                c.A0 = c.S1;
                goto L_801D485C;
            }
            c.A0 = c.S1;
            c.RA = 2149402680u;
            MoveEntity_no1(c, m);
            // Counts byte +124 down from the 20 set at entry. When it reaches 0, the state returns
            // to 3 with speed +176 cleared.
            c.V0 = mem.ReadU8(c.S0 + 124U);
            c.V0 = c.V0 - 1u;
            mem.WriteU8(c.S0 + 124U, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u)
            {
                c.V0 = 3u;
                goto L_801D4654;
            }
            c.V0 = 3u;
            mem.WriteU16(c.S0 + 44U, (ushort)c.V0);
            mem.WriteU16(c.S0 + 176U, (ushort)0);
            goto L_801D4654;
        L_801D485C:
            c.A1 = c.S0;
            c.RA = 2149402728u;
            // The angle from the global record (A0 = S1) to this record becomes +172. Velocity is
            // set from it at a fixed speed of 24, and the move counter starts at 20.
            GetAngleBetweenEntitiesShifted_no1(c, m);
            mem.WriteU8(c.S0 + 172U, (byte)c.V0);
            c.A0 = mem.ReadU8(c.S0 + 172U);
            c.A1 = 24u;
            c.RA = 2149402744u;
            SetEntityVelocityFromAngle_no1(c, m);
            c.V0 = mem.ReadU16(c.S0 + 46U);
            c.V1 = 20u;
            mem.WriteU8(c.S0 + 124U, (byte)c.V1);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 46U, (ushort)c.V0);
        L_801D4654:
            c.V0 = mem.ReadU16(c.S0 + 44U);
            c.V0 = c.V0 < 2u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                goto L_801D4758;
            }
            c.V0 = mem.ReadU8(c.S0 + 125U);
            c.V0 = c.V0 + 1u;
            mem.WriteU8(c.S0 + 125U, (byte)c.V0);
            c.V0 = c.V0 & 3u;
            if (c.V0 != 0u)
            {
                goto L_801D4758;
            }
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149402828u;
            // A zero result from AllocEntity_no1 means no record was obtained, and the spawn is
            // skipped.
            AllocEntity_no1(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0u)
            {
                c.A0 = 82u;
                goto L_801D4758;
            }
            c.A0 = 82u;
            c.A1 = c.S1;
            c.RA = 2149402848u;
            CreateEntityFromCurrentEntity_no1(c, m);
            c.RA = 2149402856u;
            // One dispatched result r offsets the child. Entry r & 7 of a 16-bit table is added to
            // +2, and entry (r - 2) & 7 is added to +6. For example, r = 1 uses entries 1 and 7,
            // because -1 & 7 = 7.
            Dispatcher.Call(c, m, 2149325296u);
            c.V1 = c.V0 & 7u;
            c.V1 = c.V1 << 1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 - 2u;
            c.A0 = mem.ReadU16(c.S1 + 2U);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU16(c.At + 12788U);
            c.V0 = c.V0 & 7u;
            c.A0 = c.A0 + c.V1;
            c.V1 = mem.ReadU16(c.S1 + 6U);
            c.V0 = c.V0 << 1;
            mem.WriteU16(c.S1 + 2U, (ushort)c.A0);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 12788U);
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S1 + 6U, (ushort)c.V1);
        L_801D4758:
            c.RA = mem.ReadU32(c.SP + 40U);
            c.S1 = mem.ReadU32(c.SP + 36U);
            c.S0 = mem.ReadU32(c.SP + 32U);
            c.SP = c.SP + 48u;
            return;
        L_801D489C:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2852u;
            c.S2 = 2u;
            c.RA = 2149403236u;
            InitializeEntity_no1(c, m);
            c.V0 = mem.ReadU16(c.S1 + 48U);
            if (c.V0 != c.S2)
            {
                goto L_801D4898;
            }
            // When +48 equals 2, bit 8192 is set in the flag word +52.
            c.V0 = mem.ReadU32(c.S1 + 52U);
            c.V0 = c.V0 | 8192u;
            mem.WriteU32(c.S1 + 52U, c.V0);
        L_801D4898:
            c.RA = 2149403276u;
            Dispatcher.Call(c, m, 2149336264u);
            c.A0 = 84u;
            c.A1 = c.S1 + 188u;
            // +20 takes the inverse of the low bit of the dispatched result.
            c.V0 = c.V0 ^ 1u;
            c.V0 = c.V0 & 1u;
            mem.WriteU16(c.S1 + 20U, (ushort)c.V0);
            c.RA = 2149403300u;
            CreateEntityFromCurrentEntity_no1(c, m);
            c.V0 = mem.ReadU16(c.S1 + 48U);
            // With +48 at zero no companion is made. Otherwise a companion is allocated; if that
            // fails, +48 is cleared.
            if (c.V0 != 0u)
            {
                goto L_801D4980;
            }
            goto L_801D4B14;
        L_801D4980:
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149403332u;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 85u;
                goto L_801D4A58;
            }
            c.A0 = 85u;
            c.A1 = c.S0;
            c.RA = 2149403352u;
            CreateEntityFromCurrentEntity_no1(c, m);
            // The new record and S1 point at each other through their +128 words. The new record's
            // +36 is one less than S1's.
            mem.WriteU32(c.S0 + 128U, c.S1);
            c.V0 = mem.ReadU16(c.S1 + 36U);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S0 + 36U, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 48U);
            if (c.V0 != c.S2)
            {
                mem.WriteU32(c.S1 + 128U, c.S0);
                goto L_801D49C8;
            }
            mem.WriteU32(c.S1 + 128U, c.S0);
            // When +48 equals 2, the companion gets +48 = 1 and +60 on S1 is cleared.
            c.V0 = 1u;
            mem.WriteU16(c.S0 + 48U, (ushort)c.V0);
            mem.WriteU16(c.S1 + 60U, (ushort)0);
            goto L_801D49C8;
        L_801D49C8:
            c.V0 = 15u;
            // +86 is set to 15 whether or not +48 was 2.
            mem.WriteU16(c.S1 + 86U, (ushort)c.V0);
            goto L_801D4B14;
        L_801D4A20:
            c.V0 = mem.ReadU16(c.S1 + 46U);
            if (c.V0 != 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 13032u;
                c.A1 = c.S1;
                c.RA = 2149403444u;
                AnimateEntity_no1(c, m);
                if (c.V0 != 0u)
                {
                    goto L_801D4B14;
                }
                goto L_801D4D94;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 12848u;
            c.RA = 2149403476u;
            // Without +46, it waits for bit 0 of UnkCollisionFunc3_no1's result. Then it either
            // calls SetStep_no1 with 2, when +48 is nonzero, or clears +80 and +82 and sets +46.
            UnkCollisionFunc3_no1(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                goto L_801D4B14;
            }
            c.V0 = mem.ReadU16(c.S1 + 48U);
            if (c.V0 != 0u)
            {
                goto L_801D4D94;
            }
            c.V0 = mem.ReadU16(c.S1 + 46U);
            mem.WriteU16(c.S1 + 80U, (ushort)0);
            mem.WriteU16(c.S1 + 82U, (ushort)0);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 46U, (ushort)c.V0);
            goto L_801D4B14;
        L_801D4994:
            c.RA = 2149403536u;
            // The dispatched result is kept in S2 and compared as a signed 16-bit value in the
            // branches below.
            Dispatcher.Call(c, m, 2149336152u);
            c.V1 = mem.ReadU16(c.S1 + 48U);
            if (c.V1 != 0u)
            {
                goto L_801D49B0;
            }
            c.S2 = c.V0;
            goto L_801D4A40;
        L_801D49B0:
            c.S2 = c.V0;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 12956u;
            c.A1 = c.S1;
            c.RA = 2149403568u;
            AnimateEntity_no1(c, m);
            // The companion linked through +128 is loaded into S0. If there is none, +48 is
            // cleared.
            c.S0 = mem.ReadU32(c.S1 + 128U);
            if (c.S0 != 0u)
            {
                c.V0 = c.S2 << 16;
                goto L_801D4A30;
            }
            c.V0 = c.S2 << 16;
            goto L_801D4A58;
        L_801D4A58:
            mem.WriteU16(c.S1 + 48U, (ushort)0);
            goto L_801D4B14;
        L_801D4A30:
            c.V0 = (uint)((int)c.V0 >> 16);
            // The companion path at L_801D4B30 is taken when the value is below 96 and
            // GetDistanceToPlayerY_no1 returns below 80, or whenever +48 equals 2.
            c.V0 = (uint)((int)c.V0 < 96 ? 1u : 0u);
            if (c.V0 != 0u)
            {
                c.RA = 2149403616u;
                GetDistanceToPlayerY_no1(c, m);
                c.V0 = (uint)((int)c.V0 < 80 ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    goto L_801D4B30;
                }
            }
            c.V1 = mem.ReadU16(c.S1 + 48U);
            c.V0 = 2u;
            if (c.V1 != c.V0)
            {
                goto L_801D4AB8;
            }
        L_801D4B30:
            c.A0 = 6u;
            c.RA = 2149403652u;
            SetStep_no1(c, m);
            c.V0 = mem.ReadU16(c.S0 + 44U);
            c.V1 = 4u;
            mem.WriteU16(c.S0 + 124U, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 44U, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S1 + 48U);
            c.V0 = 2u;
            if (c.V1 != c.V0)
            {
                c.V0 = 3u;
                goto L_801D4B14;
            }
            c.V0 = 3u;
            mem.WriteU16(c.S1 + 60U, (ushort)c.V0);
            goto L_801D4B14;
        L_801D4A40:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 12904u;
            c.A1 = c.S1;
            c.RA = 2149403712u;
            AnimateEntity_no1(c, m);
            c.RA = 2149403720u;
            Dispatcher.Call(c, m, 2149336264u);
            c.V1 = mem.ReadU16(c.S1 + 20U);
            // The limit depends on whether the low bit of the second dispatched result matches
            // +20. If the bits differ, a value below 34 selects step 4. If they match, a value
            // below 28 selects step 5.
            c.V1 = c.V1 ^ c.V0;
            c.V1 = c.V1 & 1u;
            if (c.V1 == 0u)
            {
                c.V0 = c.S2 << 16;
                goto L_801D4A90;
            }
            c.V0 = c.S2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 34 ? 1u : 0u);
            if (c.V0 == 0u)
            {
                goto L_801D4AB8;
            }
            c.A0 = 4u;
            c.RA = 2149403768u;
            SetStep_no1(c, m);
            goto L_801D4B14;
        L_801D4A90:
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 28 ? 1u : 0u);
            if (c.V0 != 0u)
            {
                c.A0 = 5u;
                c.RA = 2149403800u;
                SetStep_no1(c, m);
                goto L_801D4B14;
            }
        L_801D4AB8:
            c.V0 = mem.ReadU16(c.S1 + 20U);
            if (c.V0 != 0u)
            {
                c.V0 = 16384u;
                goto L_801D4AC0;
            }
            c.V0 = 16384u;
            c.V0 = 4294950912u;
        L_801D4AC0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 12864u;
            mem.WriteU32(c.S1 + 8U, c.V0);
            c.RA = 2149403844u;
            UnkCollisionFunc2_no1(c, m);
            // When both bits of 96 are set in UnkCollisionFunc2_no1's result, the word at +8 is
            // subtracted from +0.
            c.V0 = c.V0 & 96u;
            c.V1 = 96u;
            if (c.V0 != c.V1)
            {
                goto L_801D4B14;
            }
            c.V0 = mem.ReadU32(c.S1 + 0U);
            c.V1 = mem.ReadU32(c.S1 + 8U);
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.S1 + 0U, c.V0);
            goto L_801D4B14;
        L_801D4AE4:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 13032u;
            c.A1 = c.S1;
            c.RA = 2149403900u;
            AnimateEntity_no1(c, m);
            // Once AnimateEntity_no1 returns zero, the state is set to 1. Horizontal velocity
            // follows +20 as above, and +12 is set to 4294705152, which is -262144 as a signed
            // word.
            if (c.V0 != 0u)
            {
                c.V0 = 1u;
                goto L_801D4B14;
            }
            c.V0 = 1u;
            c.V1 = mem.ReadU16(c.S1 + 20U);
            if (c.V1 == 0u)
            {
                mem.WriteU16(c.S1 + 44U, (ushort)c.V0);
                goto L_801D4B08;
            }
            mem.WriteU16(c.S1 + 44U, (ushort)c.V0);
            c.V0 = 16384u;
            goto L_801D4B0C;
        L_801D4B08:
            c.V0 = 4294950912u;
        L_801D4B0C:
            mem.WriteU32(c.S1 + 8U, c.V0);
            c.V0 = 4294705152u;
            mem.WriteU32(c.S1 + 12U, c.V0);
            goto L_801D4B14;
        L_801D4B00:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 12928u;
            c.A1 = c.S1;
            c.RA = 2149403968u;
            AnimateEntity_no1(c, m);
            c.V1 = c.V0;
            // A zero low half of the animation result calls SetStep_no1 with 2. Otherwise, with
            // bit 128 set and +80 equal to 3, the address 2149360156 is dispatched with 1581.
            c.V0 = c.V1 << 16;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 & 128u;
                goto L_801D4D94;
            }
            c.V0 = c.V1 & 128u;
            if (c.V0 == 0u)
            {
                c.V0 = 3u;
                goto L_801D4B14;
            }
            c.V0 = 3u;
            c.V1 = mem.ReadU16(c.S1 + 80U);
            if (c.V1 != c.V0)
            {
                goto L_801D4B14;
            }
            c.A0 = 1581u;
            c.RA = 2149404016u;
            Dispatcher.Call(c, m, 2149360156u);
            goto L_801D4B14;
        L_801D4D78:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 12948u;
            c.A1 = c.S1;
            c.RA = 2149404040u;
            AnimateEntity_no1(c, m);
            c.V1 = c.V0;
            // The same pattern as the previous block, but the dispatch uses 1736 and requires +80
            // to equal 2.
            c.V0 = c.V1 << 16;
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 & 128u;
                goto L_801D4DA8;
            }
            c.V0 = c.V1 & 128u;
        L_801D4D94:
            c.A0 = 2u;
            c.RA = 2149404064u;
            SetStep_no1(c, m);
            goto L_801D4B14;
        L_801D4DA8:
            if (c.V0 == 0u)
            {
                c.V0 = 2u;
                goto L_801D4B14;
            }
            c.V0 = 2u;
            c.V1 = mem.ReadU16(c.S1 + 80U);
            if (c.V1 != c.V0)
            {
                goto L_801D4B14;
            }
            c.A0 = 1736u;
            c.RA = 2149404104u;
            Dispatcher.Call(c, m, 2149360156u);
            goto L_801D4B14;
        L_801D4DD0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 12980u;
            c.A1 = c.S1;
            c.RA = 2149404128u;
            AnimateEntity_no1(c, m);
            // When the animation finishes, SetStep_no1 is called with 2 and +48 is cleared.
            if (c.V0 != 0u)
            {
                goto L_801D4B14;
            }
            c.A0 = 2u;
            c.RA = 2149404144u;
            SetStep_no1(c, m);
            mem.WriteU16(c.S1 + 48U, (ushort)0);
            goto L_801D4B14;
        L_801D4DF8:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 12996u;
            c.A1 = c.S1;
            c.RA = 2149404168u;
            AnimateEntity_no1(c, m);
            c.V1 = c.V0;
            // When the animation's low half is zero, EntityExplosionSpawn_no1 is called with A0 =
            // 2 and A1 = 1668.
            c.V0 = c.V1 << 16;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 & 128u;
                c.A0 = 2u;
                c.A1 = 1668u;
                c.RA = 2149404196u;
                EntityExplosionSpawn_no1(c, m);
                goto L_801D4B14;
            }
            c.V0 = c.V1 & 128u;
            if (c.V0 == 0u)
            {
                goto L_801D4B14;
            }
            // A spawn needs bit 128 in the animation result and a signed +86 of at least 29.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86U);
            c.V0 = (uint)((int)c.V0 < 29 ? 1u : 0u);
            if (c.V0 != 0u)
            {
                goto L_801D4B14;
            }
            c.A0 = 1621u;
            c.RA = 2149404240u;
            Dispatcher.Call(c, m, 2149360156u);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149404256u;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 2u;
                goto L_801D4EC8;
            }
            c.A0 = 2u;
            c.A1 = c.S0;
            c.RA = 2149404276u;
            CreateEntityFromCurrentEntity_no1(c, m);
            // The signed 16-bit +124 indexes two 16-bit tables of offsets. One entry is added to
            // the child's +6; the other is subtracted from its +2 when +20 is set and added when
            // it is clear.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 124U);
            c.V1 = mem.ReadU16(c.S0 + 6U);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 12888U);
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S0 + 6U, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S1 + 20U);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 124U);
                c.V1 = mem.ReadU16(c.S0 + 2U);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 12872U);
                c.V1 = c.V1 - c.V0;
                goto L_801D4EC4;
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 124U);
            c.V1 = mem.ReadU16(c.S0 + 2U);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 12872U);
            c.V1 = c.V1 + c.V0;
        L_801D4EC4:
            mem.WriteU16(c.S0 + 2U, (ushort)c.V1);
        L_801D4EC8:
            c.V0 = mem.ReadU16(c.S1 + 124U);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 124U, (ushort)c.V0);
        L_801D4B14:
            c.RA = mem.ReadU32(c.SP + 28U);
            c.S2 = mem.ReadU32(c.SP + 24U);
            c.S1 = mem.ReadU32(c.SP + 20U);
            c.S0 = mem.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32u;
        }
        
        /// <summary>
        /// Three-state handler for the record in A0, keyed on +44. State 0 calls
        /// InitializeEntity_no1 and sets byte +24 to 16 and +60 to 0. State 1 animates and
        /// decreases +6 by one on each pass; when AnimateEntity_no1 returns zero it calls
        /// DestroyEntity_no1 first. Any other state does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801D4950(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // Opens a 24-byte frame for S0 and RA, and S0 keeps the record for the whole call.
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20U, c.RA);
            c.V1 = mem.ReadU16(c.S0 + 44U);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
                goto L_801D4978;
            }
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto L_801D49F8;
            }
            goto L_801D49E8;
        L_801D4978:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2840u;
            c.RA = 2149403024u;
            InitializeEntity_no1(c, m);
            c.V0 = 16u;
            mem.WriteU8(c.S0 + 24U, (byte)c.V0);
            mem.WriteU16(c.S0 + 60U, (ushort)0);
            goto L_801D49F8;
        L_801D49E8:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 12820u;
            c.A1 = c.S0;
            c.RA = 2149403056u;
            AnimateEntity_no1(c, m);
            // The decrement at L_801D49F0 runs on both paths, including the pass that called
            // DestroyEntity_no1.
            if (c.V0 == 0u)
            {
                c.A0 = c.S0;
                c.RA = 2149403072u;
                DestroyEntity_no1(c, m);
                goto L_801D49F0;
            }
        L_801D49F0:
            c.V0 = mem.ReadU16(c.S0 + 6U);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S0 + 6U, (ushort)c.V0);
        L_801D49F8:
            c.RA = mem.ReadU32(c.SP + 20U);
            c.S0 = mem.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24u;
        }
    }
}
