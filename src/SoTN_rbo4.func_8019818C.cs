/*
 * Implements entity update routines that each take the entity pointer in A0, keep it in a saved
 * register, and branch on a state halfword at offset 44, with a substate at 46 where used. State 0
 * calls RBO4_InitializeEntity with the constant base plus an offset, then fills fields from lookup
 * records or from memory just before the entity. Later states move fields on each call, spawn
 * children, animate, or destroy the entity. Data passes through the shared CpuContext registers
 * (A0–A2 in, V0 out) and PSMemory, and each routine that does its own work saves and restores its
 * callee registers on a private stack frame. One routine only forwards to RandoPatch.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rbo4
    {
        /// <summary>
        /// Updates the entity in A0, kept in S0. States 0 and 1 copy fields from the memory before
        /// the entity and from an offset record. State 2 runs a collision wait followed by a timed
        /// spawn burst. Every call ends at L5, where the entity is destroyed unless the halfword at
        /// -150 equals 22.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019818C(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            // The 32-byte frame holds the caller's S0, S1 and RA at offsets 16, 20 and 24, and the
            // epilogue reads them back from the same slots.
            c.SP = c.SP - 32U;
            a.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24U, c.RA);
            a.WriteU32(c.SP + 20U, c.S1);
            // The state halfword is the second argument to FntPrint, with the format pointer at
            // the constant base plus 29684, so the state is printed on every call before any
            // branching.
            c.A1 = a.ReadU16(c.S0 + 44U);
            c.A0 = 2149122048U;
            c.A0 = c.A0 + 29684;
            c.RA = 2149155252U;
            SoTN_main.FntPrint(c, m);
            // After the FntPrint call, the state is re-read and A1 is reset to 1. A1 still holds 1
            // when the state-2 code compares the substate against it.
            c.A0 = a.ReadU16(c.S0 + 44U);
            c.A1 = 1;
            // State 1 falls through to the copy block below, and state 0 initializes first and
            // then falls into the same block. State 2 jumps to L0, and any other value goes to L5.
            if (c.A0 == c.A1)
            {
                c.V0 = ((int)c.A0 < (int)2 ? 1U : 0U);
            }
            else
            {
                c.V0 = ((int)c.A0 < (int)2 ? 1U : 0U);
                if (c.V0 != 0U)
                {
                    if (c.A0 != 0U)
                    {
                        goto L5;
                    }
                }
                else
                {
                    c.V0 = 2U;
                    if (c.A0 != c.V0)
                    {
                        goto L5;
                    }
                    goto L0;
                }
                // For state 0 only, the entity is initialized from the constant base plus 1240,
                // and the copy block then runs on the same call.
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 1240;
                c.RA = 2149155328U;
                RBO4_InitializeEntity(c, m);
            }
            // Halfwords at negative offsets from S0 are copied into +2, +6 and +20. Because state
            // 1 is never advanced here, this copy repeats on every state 0 or 1 call.
            c.V0 = a.ReadU16(c.S0 - 186U);
            c.V1 = a.ReadU16(c.S0 - 182U);
            c.A0 = a.ReadU16(c.S0 - 168U);
            // The signed halfword at -102 indexes a byte table at base plus 1872, and that byte
            // times 4 selects a 4-byte record at base plus 1840. For example, a table byte of 3
            // selects the record at base plus 1852.
            c.A1 = (uint)(short)a.ReadU16(c.S0 - 102U);
            a.WriteU16(c.S0 + 2U, (ushort)c.V0);
            a.WriteU16(c.S0 + 6U, (ushort)c.V1);
            a.WriteU16(c.S0 + 20U, (ushort)c.A0);
            c.At = 2149056512U;
            c.At = c.At + c.A1;
            c.V0 = a.ReadU8(c.At + 1872U);
            c.V1 = 2149056512U;
            c.V1 = c.V1 + 1840;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1;
            // Shifting left 24 and then arithmetically right 24 sign-extends the byte, so 0xFE
            // becomes -2 (halfword 0xFFFE) in +16. The next byte goes to +18 the same way.
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.S0 + 16U, (ushort)c.V0);
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.S0 + 18U, (ushort)c.V0);
            // The third and fourth record bytes are copied unsigned into +70 and +71.
            c.V0 = a.ReadU8(c.V1);
            a.WriteU8(c.S0 + 70U, (byte)c.V0);
            c.V0 = a.ReadU8(c.V1 + 1U);
            // When byte +133 is nonzero, func_8019CE64 is also called with A0 = 2. Both branches
            // store +71 first.
            c.V1 = a.ReadU8(c.S0 + 133U);
            if (c.V1 == 0U)
            {
                a.WriteU8(c.S0 + 71U, (byte)c.V0);
                goto L5;
            }
            a.WriteU8(c.S0 + 71U, (byte)c.V0);
            c.A0 = 2U;
            c.RA = 2149155464U;
            func_8019CE64(c, m);
            goto L5;
        // State 2 starts here, with A0 holding 2 and A1 holding 1. Substate 0 goes to L1, and
        // substate 1 skips to the shared block below. Substate 2 goes to L3, and substate 3,
        // reached when the spawn counter runs out, goes to L5.
        L0:
            c.V1 = a.ReadU16(c.S0 + 46U);
            if (c.V1 == c.A1)
            {
                c.V0 = ((int)c.V1 < (int)2 ? 1U : 0U);
            }
            else
            {
                c.V0 = ((int)c.V1 < (int)2 ? 1U : 0U);
                if (c.V0 != 0U)
                {
                    if (c.V1 == 0U)
                    {
                        c.V0 = 26U;
                        goto L1;
                    }
                    c.V0 = 26U;
                    goto L5;
                }
                if (c.V1 != c.A0)
                {
                    goto L5;
                }
                goto L3;
            // Substate 0 setup runs once. +86 gets 26, +60 is cleared, the fields are re-copied
            // from the preceding memory, and +36 becomes the halfword at -152 plus one.
            L1:
                c.V1 = a.ReadU16(c.S0 - 186U);
                c.A0 = a.ReadU16(c.S0 - 182U);
                c.A1 = a.ReadU16(c.S0 - 168U);
                a.WriteU16(c.S0 + 86U, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 - 152U);
                a.WriteU16(c.S0 + 60U, (ushort)0);
                a.WriteU16(c.S0 + 2U, (ushort)c.V1);
                a.WriteU16(c.S0 + 20U, (ushort)c.A1);
                c.V1 = a.ReadU16(c.S0 + 20U);
                c.V0 = c.V0 + 1U;
                a.WriteU16(c.S0 + 6U, (ushort)c.A0);
                // The halfword at +2 moves by 4: plus 4 when +20 is nonzero, minus 4 when it is
                // zero.
                if (c.V1 == 0U)
                {
                    a.WriteU16(c.S0 + 36U, (ushort)c.V0);
                }
                else
                {
                    a.WriteU16(c.S0 + 36U, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 2U);
                    c.V0 = c.V0 + 4U;
                    goto L2;
                }
                c.V0 = a.ReadU16(c.S0 + 2U);
                c.V0 = c.V0 - 4U;
            L2:
                a.WriteU16(c.S0 + 2U, (ushort)c.V0);
                c.V1 = a.ReadU16(c.S0 + 46U);
                c.V0 = 4U;
                // Byte +25 becomes 4, +6 drops by 39, and the substate advances to 1. Execution
                // then continues into the substate 1 block on this same call.
                a.WriteU8(c.S0 + 25U, (byte)c.V0);
                c.V0 = a.ReadU16(c.S0 + 6U);
                c.V1 = c.V1 + 1U;
                c.V0 = c.V0 - 39U;
                a.WriteU16(c.S0 + 6U, (ushort)c.V0);
                a.WriteU16(c.S0 + 46U, (ushort)c.V1);
            }
            // Substate 1 runs on each call. +86 is held at 26 and +30 grows by 128, wrapping as a
            // halfword, before RBO4_UnkCollisionFunc3 is called with A0 = base plus 1644.
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 1644;
            c.V0 = a.ReadU16(c.S0 + 30U);
            c.V1 = 26U;
            a.WriteU16(c.S0 + 86U, (ushort)c.V1);
            c.V0 = c.V0 + 128U;
            a.WriteU16(c.S0 + 30U, (ushort)c.V0);
            c.RA = 2149155672U;
            RBO4_UnkCollisionFunc3(c, m);
            // Only bit 0 of the collision result is used. When it is set, the counter at +128 is
            // loaded with 48 and L4 advances the substate to 2; otherwise the substate stays at 1.
            c.V0 = c.V0 & 1U;
            if (c.V0 == 0U)
            {
                c.V1 = 48U;
                goto L5;
            }
            c.V1 = 48U;
            c.V0 = a.ReadU16(c.S0 + 46U);
            a.WriteU16(c.S0 + 128U, (ushort)c.V1);
            goto L4;
        // Substate 2 uses +128 as a countdown that is tested before it is decremented. Starting
        // from 48, sound 1633 plays when the low four bits are zero (48, 32, 16: three times). A
        // spawn is attempted on odd values (47 down to 1: 24 times).
        L3:
            c.V0 = a.ReadU16(c.S0 + 128U);
            c.V0 = c.V0 & 15U;
            if (c.V0 == 0U)
            {
                c.A0 = 1633U;
                c.RA = 2149155724U;
                RBO4_PlaySfxPositional(c, m);
            }
            c.V0 = a.ReadU16(c.S0 + 128U);
            c.V0 = c.V0 & 1U;
            if (c.V0 != 0U)
            {
                // RBO4_AllocEntity receives two pointers 12032 apart. A zero result skips this
                // spawn.
                c.A0 = 2148007936U;
                c.A0 = c.A0 - 16168;
                c.A1 = c.A0 + 12032;
                c.RA = 2149155760U;
                RBO4_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0U)
                {
                    c.A0 = 24U;
                }
                else
                {
                    // The child is created as type 24 from this entity. It gets 1 in its +48 and
                    // this entity's +36 plus one in its +36.
                    c.A0 = 24U;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 2149155784U;
                    RBO4_CreateEntityFromEntity(c, m);
                    c.V0 = 1U;
                    a.WriteU16(c.S1 + 48U, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 36U);
                    c.V0 = c.V0 + 1U;
                    a.WriteU16(c.S1 + 36U, (ushort)c.V0);
                    c.RA = 2149155812U;
                    // Each Random_rbo4 result is masked to 0..7 and added after subtracting 4, so
                    // the child's +2 and +6 shift by -4 to +3.
                    Random_rbo4(c, m);
                    c.V1 = a.ReadU16(c.S1 + 2U);
                    c.V0 = c.V0 & 7U;
                    c.V1 = c.V1 - 4U;
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.S1 + 2U, (ushort)c.V1);
                    c.RA = 2149155836U;
                    Random_rbo4(c, m);
                    c.V1 = a.ReadU16(c.S1 + 6U);
                    c.V0 = c.V0 & 7U;
                    c.V1 = c.V1 - 4U;
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.S1 + 6U, (ushort)c.V1);
                }
            }
            // Only the low 16 bits of the decremented counter are tested, matching the halfword
            // store. At zero, +86 is cleared and L4 moves the substate to 3, which is sent
            // straight to L5 from then on.
            c.V0 = a.ReadU16(c.S0 + 128U);
            c.V0 = c.V0 - 1U;
            a.WriteU16(c.S0 + 128U, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0U)
            {
                goto L5;
            }
            c.V0 = a.ReadU16(c.S0 + 46U);
            a.WriteU16(c.S0 + 86U, (ushort)0);
        L4:
            c.V0 = c.V0 + 1U;
            a.WriteU16(c.S0 + 46U, (ushort)c.V0);
        // This is the common exit for every state: unless the halfword at -150 equals 22, the
        // entity is destroyed on this call.
        L5:
            c.V1 = a.ReadU16(c.S0 - 150U);
            c.V0 = 22U;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 2149155924U;
                DestroyEntity_rbo4(c, m);
            }
            // S0, S1 and RA are restored from the prologue slots and the frame is released.
            c.RA = a.ReadU32(c.SP + 24U);
            c.S1 = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32U;
        }

        /// <summary>
        /// Updates the entity in A0, kept in S1. State 0 chooses a 12-byte record by the low nibble
        /// n of the parameter at +48 and sets the state to n + 1. States 1, 2 and 3 are motion
        /// modes that call func_8019C5D8 and then animate. Any higher state returns at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019846C(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            // This uses the same 32-byte frame layout as the routine above, with S0 at 16, S1 at
            // 20 and RA at 24.
            c.SP = c.SP - 32U;
            a.WriteU32(c.SP + 20U, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24U, c.RA);
            a.WriteU32(c.SP + 16U, c.S0);
            // State 1 falls to the state-1 code, state 0 initializes, state 2 jumps to L0 and
            // state 3 to L1. Anything else returns through L3 without animating.
            c.V1 = a.ReadU16(c.S1 + 44U);
            c.V0 = 1U;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < (int)2 ? 1U : 0U);
            }
            else
            {
                c.V0 = ((int)c.V1 < (int)2 ? 1U : 0U);
                if (c.V0 != 0U)
                {
                    if (c.V1 != 0U)
                    {
                        goto L3;
                    }
                }
                else
                {
                    c.V0 = 2U;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3U;
                        goto L0;
                    }
                    c.V0 = 3U;
                    if (c.V1 != c.V0)
                    {
                        goto L3;
                    }
                    goto L1;
                }
                // State 0 calls RBO4_InitializeEntity with base plus 1144, then uses the record at
                // base plus 1992 + 12n, computed as n*3 then *4. For example, n = 2 gives offset
                // 24 and sets the state to 3.
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 1144;
                c.RA = 2149156052U;
                RBO4_InitializeEntity(c, m);
                c.A0 = a.ReadU16(c.S1 + 48U);
                c.V0 = 2149056512U;
                c.V0 = c.V0 + 1992;
                c.A0 = c.A0 & 15U;
                c.V1 = c.A0 << 1;
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                // Record halfword 0 goes to +84, halfword 2 to +90, halfword 4 plus 736 to +22,
                // and byte 6 to +24. Word 8 goes to +128, which later becomes the first
                // RBO4_AnimateEntity argument.
                c.V0 = a.ReadU16(c.V1 + 4U);
                c.V0 = c.V0 + 736U;
                a.WriteU16(c.S1 + 22U, (ushort)c.V0);
                c.V0 = a.ReadU8(c.V1 + 6U);
                a.WriteU8(c.S1 + 24U, (byte)c.V0);
                c.V0 = a.ReadU16(c.V1);
                a.WriteU16(c.S1 + 84U, (ushort)c.V0);
                c.V0 = a.ReadU16(c.V1 + 2U);
                a.WriteU16(c.S1 + 90U, (ushort)c.V0);
                c.V0 = a.ReadU32(c.V1 + 8U);
                c.V1 = a.ReadU16(c.S1 + 48U);
                c.A0 = c.A0 + 1U;
                a.WriteU16(c.S1 + 44U, (ushort)c.A0);
                a.WriteU32(c.S1 + 128U, c.V0);
                // A nonzero high byte of +48 is written to +36. Nonzero bits 4–7 override +22 with
                // 33183, +24 with 16 and +20 with 1. State 0 then returns without animating.
                c.V0 = c.V1 & 65280U;
                if (c.V0 == 0U)
                {
                    c.V0 = c.V0 >> 8;
                }
                else
                {
                    c.V0 = c.V0 >> 8;
                    a.WriteU16(c.S1 + 36U, (ushort)c.V0);
                }
                c.V0 = a.ReadU16(c.S1 + 48U);
                c.V0 = c.V0 & 240U;
                if (c.V0 == 0U)
                {
                    c.V0 = 33183U;
                    goto L3;
                }
                c.V0 = 33183U;
                a.WriteU16(c.S1 + 22U, (ushort)c.V0);
                c.V0 = 16U;
                a.WriteU8(c.S1 + 24U, (byte)c.V0);
                c.V0 = 1U;
                a.WriteU16(c.S1 + 20U, (ushort)c.V0);
                goto L3;
            }
            // On the first state-1 call (substate 0), byte +25 becomes 8, byte +108 becomes 192
            // and +20 gets a random bit. The words at +8, +12 and +140 are then set before the
            // substate advances.
            c.V0 = a.ReadU16(c.S1 + 46U);
            if (c.V0 != 0U)
            {
                c.V0 = 8U;
            }
            else
            {
                c.V0 = 8U;
                a.WriteU8(c.S1 + 25U, (byte)c.V0);
                c.V0 = 192U;
                a.WriteU8(c.S1 + 108U, (byte)c.V0);
                c.RA = 2149156248U;
                Random_rbo4(c, m);
                c.V0 = c.V0 & 1U;
                a.WriteU16(c.S1 + 20U, (ushort)c.V0);
                c.RA = 2149156260U;
                Random_rbo4(c, m);
                // 4294901760 | 16384 is 0xFFFF4000, which is -49152 as a signed word, and it is
                // stored to +12. 4294934528 is -32768, so +8 becomes (random << 8) - 32768.
                c.A0 = 4294901760U;
                c.A0 = c.A0 | 16384U;
                c.V0 = c.V0 << 8;
                c.V1 = 4294934528U;
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S1 + 8U, c.V0);
                a.WriteU32(c.S1 + 12U, c.A0);
                c.RA = 2149156292U;
                // +140 becomes -(random << 4) - 16384.
                Random_rbo4(c, m);
                c.V0 = c.V0 << 4;
                c.V0 = 0U - c.V0;
                c.V1 = a.ReadU16(c.S1 + 46U);
                c.V0 = c.V0 - 16384U;
                a.WriteU32(c.S1 + 140U, c.V0);
                c.V1 = c.V1 + 1U;
                a.WriteU16(c.S1 + 46U, (ushort)c.V1);
            }
            // Every state-1 call then adds +140 to +12 and lowers byte +108 by one, since adding
            // 255 wraps modulo 256.
            c.RA = 2149156328U;
            func_8019C5D8(c, m);
            c.A1 = c.S1;
            c.A0 = a.ReadU32(c.S1 + 128U);
            c.V0 = a.ReadU32(c.S1 + 12U);
            c.A2 = a.ReadU32(c.S1 + 140U);
            c.V1 = a.ReadU8(c.S1 + 108U);
            c.V0 = c.V0 + c.A2;
            c.V1 = c.V1 + 255U;
            a.WriteU32(c.S1 + 12U, c.V0);
            a.WriteU8(c.S1 + 108U, (byte)c.V1);
            goto L2;
        // In state 2, the first call sets +12 to -16384 (4294950912 as a signed word) and advances
        // the substate. Every call then runs func_8019C5D8 and animates with +128.
        L0:
            c.V0 = a.ReadU16(c.S1 + 46U);
            if (c.V0 != 0U)
            {
                c.V1 = 4294950912U;
            }
            else
            {
                c.V1 = 4294950912U;
                c.V0 = a.ReadU16(c.S1 + 46U);
                a.WriteU32(c.S1 + 12U, c.V1);
                c.V0 = c.V0 + 1U;
                a.WriteU16(c.S1 + 46U, (ushort)c.V0);
            }
            c.RA = 2149156408U;
            func_8019C5D8(c, m);
            c.A0 = a.ReadU32(c.S1 + 128U);
            c.A1 = c.S1;
            goto L2;
        // State 3 setup sets +25 to 12, +108 to 128 and +20 to a random bit. The angle is rand()
        // masked to 0..2047 minus 1024, giving -1024 to 1023, and is stored in +30.
        L1:
            c.V0 = a.ReadU16(c.S1 + 46U);
            if (c.V0 != 0U)
            {
                c.V0 = 12U;
            }
            else
            {
                c.V0 = 12U;
                a.WriteU8(c.S1 + 25U, (byte)c.V0);
                c.V0 = 128U;
                a.WriteU8(c.S1 + 108U, (byte)c.V0);
                c.RA = 2149156452U;
                Random_rbo4(c, m);
                c.V0 = c.V0 & 1U;
                a.WriteU16(c.S1 + 20U, (ushort)c.V0);
                c.RA = 2149156464U;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 2047U;
                c.V1 = c.V0 - 1024U;
                c.V0 = a.ReadU16(c.S1 + 20U);
                c.S0 = c.V1;
                // The angle is negated when +20 is nonzero. The <<16 and arithmetic >>16 pair then
                // keeps it as a signed 16-bit value for rsin and rcos.
                if (c.V0 == 0U)
                {
                    a.WriteU16(c.S1 + 30U, (ushort)c.V1);
                }
                else
                {
                    a.WriteU16(c.S1 + 30U, (ushort)c.V1);
                    c.S0 = 0U - c.V1;
                }
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149156508U;
                SoTN_main.rsin(c, m);
                c.A0 = c.S0;
                // (v << 2) + v followed by << 3 multiplies by 40, so +8 = rsin(angle) * 40 and +12
                // = -rcos(angle) * 40.
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 3;
                a.WriteU32(c.S1 + 8U, c.V1);
                c.RA = 2149156532U;
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 3;
                c.V1 = 0U - c.V1;
                a.WriteU32(c.S1 + 12U, c.V1);
                c.RA = 2149156556U;
                // +144 = (random << 4) + 4096, the scale used on each call below.
                Random_rbo4(c, m);
                c.V0 = c.V0 << 4;
                c.V1 = a.ReadU16(c.S1 + 46U);
                c.V0 = c.V0 + 4096U;
                a.WriteU32(c.S1 + 144U, c.V0);
                c.V1 = c.V1 + 1U;
                a.WriteU16(c.S1 + 46U, (ushort)c.V1);
            }
            // On each state-3 call, byte +108 is decremented and the angle is re-read from +30 as
            // an unsigned halfword, sign-extended, and negated when +20 is set. Then +8 += (rsin *
            // +144) >> 12 and +12 += (-(+144) * rcos) >> 12.
            c.RA = 2149156588U;
            func_8019C5D8(c, m);
            c.S0 = a.ReadU16(c.S1 + 30U);
            c.V0 = a.ReadU8(c.S1 + 108U);
            c.V1 = a.ReadU16(c.S1 + 20U);
            c.V0 = c.V0 + 255U;
            if (c.V1 == 0U)
            {
                a.WriteU8(c.S1 + 108U, (byte)c.V0);
            }
            else
            {
                a.WriteU8(c.S1 + 108U, (byte)c.V0);
                c.S0 = 0U - c.S0;
            }
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149156632U;
            SoTN_main.rsin(c, m);
            c.V1 = a.ReadU32(c.S1 + 144U);
            // The signed 64-bit product fills LO and HI, but only LO is used, shifted
            // arithmetically right by 12. For example, a sine of 2048 times 4096 gives 8388608 >>
            // 12 = 2048 added to +8.
            long t0 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)(t0);
            c.HI = (uint)(t0 >> 32);
            c.A0 = c.S0;
            c.V1 = a.ReadU32(c.S1 + 8U);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S1 + 8U, c.V0);
            c.RA = 2149156672U;
            SoTN_main.rcos(c, m);
            c.V1 = a.ReadU32(c.S1 + 144U);
            c.V1 = 0U - c.V1;
            long t1 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)(t1);
            c.HI = (uint)(t1 >> 32);
            c.A1 = c.S1;
            c.A0 = a.ReadU32(c.S1 + 128U);
            c.V1 = a.ReadU32(c.S1 + 12U);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S1 + 12U, c.V0);
        // This is the shared tail for states 1–3, with A0 holding the word from +128 and A1 the
        // entity. A zero result from RBO4_AnimateEntity destroys the entity.
        L2:
            c.RA = 2149156724U;
            RBO4_AnimateEntity(c, m);
            if (c.V0 == 0U)
            {
                c.A0 = c.S1;
                c.RA = 2149156740U;
                DestroyEntity_rbo4(c, m);
            }
        L3:
            c.RA = a.ReadU32(c.SP + 24U);
            c.S1 = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32U;
        }

        /// <summary>
        /// Forwards the call unchanged to RandoPatch.func_8019879C, which provides all of this
        /// routine's behaviour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019879C(CpuContext c, IMemory m)
        {
            RandoPatch.func_8019879C(c, m);
        }

        /// <summary>
        /// Updates the entity in A0, kept in S0. State 0 initializes it from base plus 1252 and
        /// derives +30, +36 and +86 from bits of the parameter at +48. State 1 writes 32847 to +22
        /// on each call, and other states do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80198A18(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.SP = c.SP - 24U;
            a.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20U, c.RA);
            // State 0 initializes, and state 1 stores 32847 to +22 at L2. Any other value returns
            // at L3.
            c.V1 = a.ReadU16(c.S0 + 44U);
            if (c.V1 == 0U)
            {
                c.V0 = 1U;
            }
            else
            {
                c.V0 = 1U;
                if (c.V1 == c.V0)
                {
                    c.V0 = 32847U;
                    goto L2;
                }
                c.V0 = 32847U;
                goto L3;
            }
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 1252;
            c.RA = 2149157464U;
            RBO4_InitializeEntity(c, m);
            // Byte +25 always gains bit 2 (OR 4). Bit 0 of +48 then sets +30 to 0xFC00 (-1024 as a
            // signed halfword) or to 0.
            c.V0 = a.ReadU8(c.S0 + 25U);
            c.V1 = a.ReadU16(c.S0 + 48U);
            c.V0 = c.V0 | 4U;
            c.V1 = c.V1 & 1U;
            if (c.V1 == 0U)
            {
                a.WriteU8(c.S0 + 25U, (byte)c.V0);
            }
            else
            {
                a.WriteU8(c.S0 + 25U, (byte)c.V0);
                c.V0 = 4294966272U;
                a.WriteU16(c.S0 + 30U, (ushort)c.V0);
                goto L0;
            }
            a.WriteU16(c.S0 + 30U, (ushort)0);
        L0:
            c.V0 = a.ReadU16(c.S0 + 48U);
            c.V1 = 64U;
            c.V1 = c.V1 - c.V0;
            c.V0 = a.ReadU16(c.S0 + 48U);
            c.V1 = c.V1 & 15U;
            c.V0 = c.V0 & 256U;
            if (c.V0 == 0U)
            {
                a.WriteU16(c.S0 + 36U, (ushort)c.V1);
            }
            else
            {
                a.WriteU16(c.S0 + 36U, (ushort)c.V1);
                c.V0 = 100U;
                goto L1;
            }
            c.V0 = 98U;
        L1:
            a.WriteU16(c.S0 + 86U, (ushort)c.V0);
            a.WriteU8(c.S0 + 132U, (byte)0);
            a.WriteU32(c.S0 + 128U, 0U);
            goto L3;
        L2:
            a.WriteU16(c.S0 + 22U, (ushort)c.V0);
        L3:
            c.RA = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24U;
        }
    }
}
