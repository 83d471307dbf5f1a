/*
 * Per-frame update routines for several entities, each working on an entity record whose address
 * arrives in A0 and whose fields are read and written at fixed byte offsets through PSMemory.
 * Every routine saves the saved registers it uses and RA in a frame on the emulated stack, and
 * restores them before returning. Helpers are called by loading argument registers and setting RA
 * first, and results come back in V0. One routine sets up an entity once and destroys it on a
 * later call. Another runs a step-driven state machine with a burst path that spawns children, a
 * third spawns entities on a timer inside a range check, and the last presets a field before
 * delegating.
 */
namespace Recompiled
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Numerics;
    using global::System.Runtime.CompilerServices;
    using global::ZalriVel.Runtime;
    using global::ZalriVel.Runtime.Context;
    using global::ZalriVel.Runtime.Dispatch;
    using global::ZalriVel.Runtime.Memory;

    public static partial class SoTN_rno2
    {
        /// <summary>
        /// Sets up the entity on the call where the halfword at +44 is zero. On any call where +44
        /// is nonzero it destroys the entity, so the record lives only as long as that field stays
        /// zero. The entity pointer is kept in S0 because the helper calls overwrite A0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO2_EntityAzaghalSwordHitbox(CpuContext c, IMemory m)
        {
            PSMemory perfect = (PSMemory)m;
            // Reserves a 24-byte frame and saves S0 at +16 and RA at +20. The epilogue reads both
            // back from the same offsets, so the frame size and offsets must match.
            c.SP -= 24u;
            perfect.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            perfect.WriteU32(c.SP + 20u, c.RA);
            c.V0 = perfect.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                // The init data address is built in two steps, a base plus an offset, and handed
                // to RNO2_InitializeEntity in A0.
                c.A0 = 2149056512u;
                c.A0 += 2428u;
                c.RA = 2149362520u;
                RNO2_InitializeEntity(c, m);
                c.V0 = 1u;
                // After initialization the halfword at +60 is set to 1, and both bytes at +70 and
                // +71 get the same value 4 through one load of V0.
                perfect.WriteU16(c.S0 + 60u, (ushort)(c.V0));
                c.V0 = 4u;
                perfect.WriteU8(c.S0 + 71u, (byte)(c.V0));
                perfect.WriteU8(c.S0 + 70u, (byte)(c.V0));
            }
            else
            {
                // The entity itself is passed to DestroyEntity_rno2, so it is never touched again
                // after this call returns.
                c.A0 = c.S0;
                c.RA = 2149362552u;
                DestroyEntity_rno2(c, m);
            }
            c.RA = perfect.ReadU32(c.SP + 20u);
            c.S0 = perfect.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }

        /// <summary>
        /// Updates an entity that has two modes, chosen by bit 256 of the 32-bit flags at +52. When
        /// that bit is set, it spawns six children in a loop and then one more, plays a positional
        /// sound, and destroys itself. Otherwise it runs the step held in the halfword at +44
        /// through a seven-entry jump table. Steps of 7 or more skip straight to the epilogue.
        /// Inside some steps, a sub-step at +46 and a countdown at +128 drive further progress.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CAB8C(CpuContext c, IMemory m)
        {
            PSMemory perfect = (PSMemory)m;
            // A 48-byte frame holds S0 through S3 and RA. S2 keeps the entity pointer for the
            // whole routine, S1 holds each newly allocated child, and S3 is the loop counter.
            c.SP -= 48u;
            perfect.WriteU32(c.SP + 32u, c.S2);
            c.S2 = c.A0;
            perfect.WriteU32(c.SP + 40u, c.RA);
            perfect.WriteU32(c.SP + 36u, c.S3);
            perfect.WriteU32(c.SP + 28u, c.S1);
            perfect.WriteU32(c.SP + 24u, c.S0);
            c.V0 = perfect.ReadU32(c.S2 + 52u);
            c.V0 &= 256u;
            if (c.V0 == 0u)
            {
                c.S3 = 0u;
            }
            else
            {
                c.S3 = 0u;
                // Runs six times, for S3 from 0 to 5. Each pass tries one allocation and simply
                // skips setup when RNO2_AllocEntity returns 0, so fewer than six children may
                // appear. Interrupts.Poll runs once per pass.
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = 2148007936u;
                    c.A0 -= 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149362636u;
                    RNO2_AllocEntity(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0u)
                    {
                        c.V1 = c.S3 << 3;
                    }
                    else
                    {
                        c.V1 = c.S3 << 3;
                        c.V0 = 2149056512u;
                        c.V0 += 8932u;
                        // S0 points at the table row for this child. Rows are 8 bytes, four
                        // halfwords: an X offset, a Y offset, a value copied to +132 and a value
                        // copied to +128. For S3 = 2 the row starts 16 bytes into the table.
                        c.S0 = c.V1 + c.V0;
                        c.A0 = 60u;
                        c.A1 = c.S2;
                        c.A2 = c.S1;
                        c.RA = 2149362676u;
                        RNO2_CreateEntityFromEntity(c, m);
                        c.V1 = perfect.ReadU16(c.S2 + 20u);
                        // Each child gets 256 plus its index at +48, so it carries bit 256 and its
                        // slot number, for example 259 for the fourth child. The parent's facing
                        // halfword at +20 is copied to it as well.
                        c.V0 = c.S3 + 256u;
                        perfect.WriteU16(c.S1 + 48u, (ushort)(c.V0));
                        perfect.WriteU16(c.S1 + 20u, (ushort)(c.V1));
                        c.V0 = perfect.ReadU16(c.S2 + 20u);
                        // The X offset is subtracted when the facing at +20 is nonzero and added
                        // when it is zero. This mirrors the spawn pattern to the side the parent
                        // faces. The Y offset at +6 is always added.
                        if (c.V0 != 0u)
                        {
                            c.V0 = perfect.ReadU16(c.S1 + 2u);
                            c.V1 = perfect.ReadU16(c.S0);
                            c.S0 = c.S0 + 2u;
                            c.V0 -= c.V1;
                        }
                        else
                        {
                            c.V0 = perfect.ReadU16(c.S1 + 2u);
                            c.V1 = perfect.ReadU16(c.S0);
                            c.S0 = c.S0 + 2u;
                            c.V0 += c.V1;
                        }
                        perfect.WriteU16(c.S1 + 2u, (ushort)(c.V0));
                        c.V0 = perfect.ReadU16(c.S1 + 6u);
                        c.V1 = perfect.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 += c.V1;
                        perfect.WriteU16(c.S1 + 6u, (ushort)(c.V0));
                        c.V0 = perfect.ReadU16(c.S0);
                        perfect.WriteU16(c.S1 + 132u, (ushort)(c.V0));
                        c.V0 = perfect.ReadU16(c.S0 + 2u);
                        perfect.WriteU16(c.S1 + 128u, (ushort)(c.V0));
                        c.RA = 2149362792u;
                        Random_rno2(c, m);
                        // The first random value is cut to 0..31, shifted left 12 and negated into
                        // +12. A draw of 5 gives 5<<12 = 20480, which is stored as -20480.
                        c.V0 &= 31u;
                        c.V0 = c.V0 << 12;
                        c.V0 = 0u - c.V0;
                        perfect.WriteU32(c.S1 + 12u, c.V0);
                        c.RA = 2149362812u;
                        Random_rno2(c, m);
                        // The second random value is cut to 0..63 and multiplied by 3 using a
                        // shift and an add, then shifted left 10 into +8. A draw of 10 gives
                        // 30<<10 = 30720.
                        c.V0 &= 63u;
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 10;
                        perfect.WriteU32(c.S1 + 8u, c.V1);
                        c.RA = 2149362836u;
                        RNO2_GetSideToPlayer(c, m);
                        c.V0 &= 1u;
                        // When bit 0 of RNO2_GetSideToPlayer's result is clear, the horizontal
                        // value at +8 is negated. This makes its sign depend on where the player
                        // stands.
                        if (c.V0 == 0u)
                        {
                            c.V0 = perfect.ReadU32(c.S1 + 8u);
                            c.V0 = 0u - c.V0;
                            perfect.WriteU32(c.S1 + 8u, c.V0);
                        }
                    }
                    c.S3 = c.S3 + 1u;
                    c.V0 = (uint)((int)c.S3 < 6 ? 1 : 0);
                }
                while (c.V0 != 0u);
                // After the loop, one more child is allocated with parameter 2 written at +48. If
                // the allocation fails, the sound still plays and the parent is still destroyed at
                // L10.
                c.A0 = 2148007936u;
                c.A0 -= 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149362896u;
                RNO2_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0u)
                {
                    c.A0 = 2u;
                }
                else
                {
                    c.A0 = 2u;
                    c.A1 = c.S2;
                    c.A2 = c.S1;
                    c.RA = 2149362920u;
                    RNO2_CreateEntityFromEntity(c, m);
                    c.V0 = 2u;
                    perfect.WriteU16(c.S1 + 48u, (ushort)(c.V0));
                }
                c.A0 = 1578u;
                c.RA = 2149362936u;
                RNO2_PlaySfxPositional(c, m);
                goto L10;
            }
            // The step at +44 indexes a table of 32-bit entries, scaled by 4. Values of 7 or more
            // fail the unsigned bound check and jump to the epilogue without running any state.
            c.V1 = perfect.ReadU16(c.S2 + 44u);
            c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L11;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At += c.V0;
            c.V0 = perfect.ReadU32(c.At + 8244u);
            // Each table entry is compared against the addresses of the known state blocks. An
            // entry that matches none of them is run through Dispatcher.Call, and the routine
            // returns at once without restoring the saved registers.
            switch (c.V0)
            {
                case 2149362988u:
                    goto L0;
                case 2149363140u:
                    goto L1;
                case 2149363188u:
                    goto L2;
                case 2149363416u:
                    goto L3;
                case 2149363472u:
                    goto L4;
                case 2149363852u:
                    goto L9;
                case 2149363964u:
                    goto L11;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        // Initializes the entity, sets +18 to 2 and, on a random coin flip, increments the
        // halfword at +22. The rest depends on bit 256 of +48, which the spawning loop gives to
        // every child it creates.
        L0:
            c.A0 = 2149056512u;
            c.A0 += 2440u;
            c.RA = 2149363004u;
            RNO2_InitializeEntity(c, m);
            c.V0 = 2u;
            perfect.WriteU16(c.S2 + 18u, (ushort)(c.V0));
            c.RA = 2149363016u;
            Random_rno2(c, m);
            c.V0 &= 1u;
            if (c.V0 != 0u)
            {
                c.V0 = perfect.ReadU16(c.S2 + 22u);
                c.V0 = c.V0 + 1u;
                perfect.WriteU16(c.S2 + 22u, (ushort)(c.V0));
            }
            c.V0 = perfect.ReadU16(c.S2 + 48u);
            c.V0 &= 256u;
            if (c.V0 == 0u)
            {
                c.A0 = 2149580800u;
            }
            else
            {
                // Setup for a spawned child: the step becomes 6 and +60 is cleared. Byte +25 gains
                // bit 4, and +86 becomes 16 plus the low four bits of +48, so child 3 (value 259)
                // gets 19. The flags at +52 gain the high constant plus bit 8192.
                c.A0 = 2149580800u;
                c.V0 = 6u;
                perfect.WriteU16(c.S2 + 44u, (ushort)(c.V0));
                c.V0 = perfect.ReadU8(c.S2 + 25u);
                c.V1 = perfect.ReadU16(c.S2 + 48u);
                c.A0 |= 8192u;
                perfect.WriteU16(c.S2 + 60u, (ushort)(0));
                c.V0 |= 4u;
                c.V1 &= 15u;
                perfect.WriteU8(c.S2 + 25u, (byte)(c.V0));
                c.V0 = perfect.ReadU32(c.S2 + 52u);
                c.V1 = c.V1 + 16u;
                perfect.WriteU16(c.S2 + 86u, (ushort)(c.V1));
                c.V0 |= c.A0;
                perfect.WriteU32(c.S2 + 52u, c.V0);
                goto L11;
            }
            // For an entity without bit 256, the field at +86 is set to 1 and the countdown at
            // +128 is cleared, so the timer check in the walking state starts at zero.
            c.V0 = 1u;
            perfect.WriteU16(c.S2 + 86u, (ushort)(c.V0));
            perfect.WriteU16(c.S2 + 128u, (ushort)(0));
            goto L11;
        // Advances the step by one only when bit 0 of RNO2_UnkCollisionFunc3's result is set.
        // Otherwise the step repeats on the next call.
        L1:
            c.A0 = 2149056512u;
            c.A0 += 8872u;
            c.RA = 2149363156u;
            RNO2_UnkCollisionFunc3(c, m);
            c.V0 &= 1u;
            if (c.V0 == 0u)
            {
                goto L11;
            }
            c.V0 = perfect.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 + 1u;
            perfect.WriteU16(c.S2 + 44u, (ushort)(c.V0));
            goto L11;
        // Sets the X value at +8 by facing. A nonzero +20 gives 65536|32768 = 98304. A zero +20
        // gives the high constant ORed with 32768, which read as signed is -131072 + 32768 =
        // -98304.
        L2:
            c.V0 = perfect.ReadU16(c.S2 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = 65536u;
            }
            else
            {
                c.V0 = 65536u;
                c.V0 = 4294836224u;
            }
            c.V0 |= 32768u;
            c.A0 = 2149056512u;
            c.A0 += 8888u;
            perfect.WriteU32(c.S2 + 8u, c.V0);
            c.RA = 2149363228u;
            // The fixed-address helper's result in S0 picks a transition. A result of 128 calls
            // func_801BAD48 with 4 and a result of 255 calls it with 3. V0 is set back to 255 in
            // both branches so that the second comparison tests 255.
            Dispatcher.Call(c, m, 2149296016u);
            c.S0 = c.V0;
            c.V0 = 128u;
            if (c.S0 != c.V0)
            {
                c.V0 = 255u;
            }
            else
            {
                c.V0 = 255u;
                c.A0 = 4u;
                c.RA = 2149363252u;
                func_801BAD48(c, m);
                c.V0 = 255u;
            }
            if (c.S0 == c.V0)
            {
                c.A0 = 3u;
                c.RA = 2149363272u;
                func_801BAD48(c, m);
            }
            c.A0 = 2149056512u;
            c.A0 += 8896u;
            c.A1 = c.S2;
            c.RA = 2149363288u;
            RNO2_AnimateEntity(c, m);
            // When RNO2_AnimateEntity returns 0 and the facing at +20 equals bit 0 of the
            // side-to-player result, func_801BAD48 is called with 3.
            if (c.V0 == 0u)
            {
                c.S0 = perfect.ReadU16(c.S2 + 20u);
                c.RA = 2149363308u;
                RNO2_GetSideToPlayer(c, m);
                c.V0 &= 1u;
                if (c.S0 == c.V0)
                {
                    c.A0 = 3u;
                    c.RA = 2149363328u;
                    func_801BAD48(c, m);
                }
            }
            // The countdown at +128 is read as a signed halfword. While it is nonzero it is only
            // decremented. At zero, if the entity faces away from the player's side and the X
            // distance is under 64, func_801BAD48 is called with 4.
            c.V0 = (uint)((short)perfect.ReadU16(c.S2 + 128u));
            if (c.V0 != 0u)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.S0 = perfect.ReadU16(c.S2 + 20u);
                c.RA = 2149363356u;
                RNO2_GetSideToPlayer(c, m);
                c.V0 &= 1u;
                if (c.S0 == c.V0)
                {
                    goto L11;
                }
                c.RA = 2149363376u;
                RNO2_GetDistanceToPlayerX(c, m);
                c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    goto L11;
                }
                c.A0 = 4u;
                c.RA = 2149363396u;
                func_801BAD48(c, m);
                goto L11;
            }
            c.V0 = c.V1 - 1u;
            perfect.WriteU16(c.S2 + 128u, (ushort)(c.V0));
            goto L11;
        // Waits until RNO2_AnimateEntity returns 0. Then it sets +86 to 1, flips bit 0 of the
        // facing at +20 and calls func_801BAD48 with 2.
        L3:
            c.A0 = 2149056512u;
            c.A0 += 8912u;
            c.A1 = c.S2;
            c.RA = 2149363432u;
            RNO2_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                c.A0 = 2u;
                goto L11;
            }
            c.A0 = 2u;
            c.V0 = perfect.ReadU16(c.S2 + 20u);
            c.V1 = 1u;
            perfect.WriteU16(c.S2 + 86u, (ushort)(c.V1));
            c.V0 ^= 1u;
            perfect.WriteU16(c.S2 + 20u, (ushort)(c.V0));
            c.RA = 2149363464u;
            func_801BAD48(c, m);
            goto L11;
        L4:
            c.V1 = perfect.ReadU16(c.S2 + 46u);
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
                        c.A1 = c.S2;
                        goto L5;
                    }
                    c.A1 = c.S2;
                    goto L11;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    goto L6;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0)
                {
                    goto L11;
                }
                goto L8;
            // Sub-step 0 sets the bytes at +70 and +71 and writes -2 to +16 and 13 to +18, then
            // animates. The sub-step advances only once RNO2_AnimateEntity returns 0, and the new
            // value is stored at L7.
            L5:
                c.A0 = 2149056512u;
                c.A0 += 8924u;
                c.V0 = 8u;
                perfect.WriteU8(c.S2 + 70u, (byte)(c.V0));
                c.V0 = 15u;
                perfect.WriteU8(c.S2 + 71u, (byte)(c.V0));
                c.V0 = 4294967294u;
                perfect.WriteU16(c.S2 + 16u, (ushort)(c.V0));
                c.V0 = 13u;
                perfect.WriteU16(c.S2 + 18u, (ushort)(c.V0));
                c.RA = 2149363584u;
                RNO2_AnimateEntity(c, m);
                if (c.V0 != 0u)
                {
                    goto L11;
                }
                c.V0 = perfect.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                goto L7;
            }
            // Sub-step 1 launches the entity. +8 becomes 131072 when facing is nonzero and -131072
            // otherwise. +12 becomes 0xFFF90000|0x8000, which is -425984 read as signed.
            c.V0 = perfect.ReadU16(c.S2 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = 131072u;
            }
            else
            {
                c.V0 = 131072u;
                c.V0 = 4294836224u;
            }
            perfect.WriteU32(c.S2 + 8u, c.V0);
            c.V0 = 4294508544u;
            c.V1 = perfect.ReadU16(c.S2 + 46u);
            c.V0 |= 32768u;
            perfect.WriteU32(c.S2 + 12u, c.V0);
            c.V0 = 15u;
            // +86 becomes 15, +30 starts at 512, +18 becomes -8 and byte +25 gains bit 4. The
            // sub-step is stored as 2 and control falls straight into L6 in the same call.
            perfect.WriteU16(c.S2 + 86u, (ushort)(c.V0));
            c.V0 = 512u;
            perfect.WriteU16(c.S2 + 30u, (ushort)(c.V0));
            c.V0 = 4294967288u;
            perfect.WriteU16(c.S2 + 18u, (ushort)(c.V0));
            c.V0 = perfect.ReadU8(c.S2 + 25u);
            c.V1 = c.V1 + 1u;
            c.V0 |= 4u;
            perfect.WriteU8(c.S2 + 25u, (byte)(c.V0));
            perfect.WriteU16(c.S2 + 46u, (ushort)(c.V1));
        // Each call lowers +30 by 16, so starting from 512 it takes 32 calls to reach 0. This
        // block then waits for bit 0 from RNO2_UnkCollisionFunc3.
        L6:
            c.V0 = perfect.ReadU16(c.S2 + 30u);
            c.A0 = 2149056512u;
            c.A0 += 8872u;
            c.V0 = c.V0 - 16u;
            perfect.WriteU16(c.S2 + 30u, (ushort)(c.V0));
            c.RA = 2149363712u;
            RNO2_UnkCollisionFunc3(c, m);
            c.V0 &= 1u;
            if (c.V0 == 0u)
            {
                goto L11;
            }
            // On that bit, a positional sound plays, +18 is set to 13 and +86 to 14, and byte +25
            // is cleared. The countdown at +128 is loaded with 16 and the sub-step advances to 3.
            c.A0 = 1608u;
            c.RA = 2149363732u;
            RNO2_PlaySfxPositional(c, m);
            c.V0 = 13u;
            perfect.WriteU16(c.S2 + 18u, (ushort)(c.V0));
            c.V0 = 14u;
            perfect.WriteU16(c.S2 + 86u, (ushort)(c.V0));
            c.V0 = perfect.ReadU16(c.S2 + 46u);
            c.V1 = 16u;
            perfect.WriteU8(c.S2 + 25u, (byte)(0));
            perfect.WriteU16(c.S2 + 128u, (ushort)(c.V1));
            c.V0 = c.V0 + 1u;
        L7:
            perfect.WriteU16(c.S2 + 46u, (ushort)(c.V0));
            goto L11;
        // Decrements +128 and tests only its low 16 bits by shifting left 16. Starting from 16,
        // the exit branch below runs on the 16th call. A value of 0 would wrap to 0xFFFF and keep
        // counting.
        L8:
            c.V0 = perfect.ReadU16(c.S2 + 128u);
            c.V0 = unchecked(c.V0 - 1u);
            perfect.WriteU16(c.S2 + 128u, (ushort)(c.V0));
            c.V0 = unchecked(c.V0 << 16);
            if (c.V0 != 0u)
            {
                c.A0 = 2u;
                goto L11;
            }
            // When the countdown ends, the bytes at +70 and +71 are reset, +18 becomes 2, +16 is
            // cleared and +128 is reloaded with 32. Then func_801BAD48 is called with 2.
            c.A0 = 2u;
            c.V0 = 5u;
            perfect.WriteU8(c.S2 + 70u, (byte)(c.V0));
            c.V0 = 25u;
            perfect.WriteU8(c.S2 + 71u, (byte)(c.V0));
            c.V0 = 2u;
            perfect.WriteU16(c.S2 + 18u, (ushort)(c.V0));
            c.V0 = 32u;
            perfect.WriteU16(c.S2 + 16u, (ushort)(0));
            perfect.WriteU16(c.S2 + 128u, (ushort)(c.V0));
            c.RA = 2149363844u;
            func_801BAD48(c, m);
            goto L11;
        // After func_801BA4BC, +12 grows by 8192 each call and +30 grows by the per-child value at
        // +132 that the spawn table supplied. +128 counts down with the same low-16-bit test as
        // L8.
        L9:
            c.RA = 2149363860u;
            func_801BA4BC(c, m);
            c.V0 = perfect.ReadU32(c.S2 + 12u);
            c.V1 = perfect.ReadU16(c.S2 + 30u);
            c.A0 = perfect.ReadU16(c.S2 + 132u);
            c.V0 = c.V0 + 8192u;
            perfect.WriteU32(c.S2 + 12u, c.V0);
            c.V0 = perfect.ReadU16(c.S2 + 128u);
            c.V1 = c.V1 + c.A0;
            perfect.WriteU16(c.S2 + 30u, (ushort)(c.V1));
            c.V0 = unchecked(c.V0 - 1u);
            perfect.WriteU16(c.S2 + 128u, (ushort)(c.V0));
            c.V0 = unchecked(c.V0 << 16);
            if (c.V0 != 0u)
            {
                goto L11;
            }
            // When the countdown ends, one child with parameter 0 at +48 is spawned if a slot is
            // free. The entity then destroys itself at L10 whether or not the allocation worked.
            c.A0 = 2148007936u;
            c.A0 -= 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149363928u;
            RNO2_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0u)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 2149363952u;
                RNO2_CreateEntityFromEntity(c, m);
                perfect.WriteU16(c.S1 + 48u, (ushort)(0));
            }
        // Shared exit for the burst path and the end of L9. After DestroyEntity_rno2 the routine
        // only restores registers and touches no entity field.
        L10:
            c.A0 = c.S2;
            c.RA = 2149363964u;
            DestroyEntity_rno2(c, m);
        L11:
            c.RA = perfect.ReadU32(c.SP + 40u);
            c.S3 = perfect.ReadU32(c.SP + 36u);
            c.S2 = perfect.ReadU32(c.SP + 32u);
            c.S1 = perfect.ReadU32(c.SP + 28u);
            c.S0 = perfect.ReadU32(c.SP + 24u);
            c.SP += 48u;
            return;
        }

        /// <summary>
        /// Spawns entities from a row of a 12-byte table chosen by the byte at +48. It first checks
        /// one signed global halfword against the row's bounds at +0 and +2, and then a second
        /// global halfword against the range 32..192. Inside those ranges, the halfword at +124
        /// works as a reload timer. Each time it reaches zero, the routine allocates and sets up
        /// one entity and reloads the timer from the row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO2_EntityMedusaHeadSpawner(CpuContext c, IMemory m)
        {
            PSMemory perfect = (PSMemory)m;
            c.SP -= 32u;
            perfect.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            perfect.WriteU32(c.SP + 24u, c.S2);
            c.S2 = 2149056512u;
            c.S2 += 8984u;
            c.A0 = 2149253120u;
            c.A0 += 8272u;
            perfect.WriteU32(c.SP + 16u, c.S0);
            c.S0 = 2147942400u;
            c.S0 += 12434u;
            perfect.WriteU32(c.SP + 28u, c.RA);
            c.V0 = perfect.ReadU8(c.S1 + 48u);
            // A1 is the signed halfword at the S0 global address, passed along with the A0 address
            // to FntPrint. S0 is kept because the same halfword is read again for the bound check.
            c.A1 = (uint)((short)perfect.ReadU16(c.S0));
            // The row index is multiplied by 12 through (v*3)<<2. An index of 3 puts S2 36 bytes
            // past the table base.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.S2 = c.V1 + c.S2;
            c.RA = 2149364072u;
            SoTN_main.FntPrint(c, m);
            c.V0 = perfect.ReadU32(c.S1 + 52u);
            c.V0 &= 256u;
            // If bit 256 of the flags at +52 is set, the spawner destroys itself and does nothing
            // else on that call.
            if (c.V0 != 0u)
            {
                c.A0 = c.S1;
                c.RA = 2149364100u;
                DestroyEntity_rno2(c, m);
            }
            else
            {
                c.V0 = perfect.ReadU16(c.S1 + 44u);
                if (c.V0 == 0u)
                {
                    c.A0 = 2149056512u;
                    c.A0 += 2164u;
                    c.RA = 2149364140u;
                    RNO2_InitializeEntity(c, m);
                    c.V0 = perfect.ReadU32(c.S1 + 52u);
                    // On the first call, after initialization, bit 8192 of +52 is cleared using
                    // the mask with only that bit off.
                    c.V1 = 4294959103u;
                    c.V0 &= c.V1;
                    perfect.WriteU32(c.S1 + 52u, c.V0);
                }
                c.V1 = (uint)((short)perfect.ReadU16(c.S0));
                c.V0 = (uint)((short)perfect.ReadU16(c.S2));
                // Spawning continues only when row[+0] <= value <= row[+2], compared as signed.
                // Outside those bounds the routine goes straight to the epilogue and leaves the
                // timer unchanged.
                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)((short)perfect.ReadU16(c.S2 + 2u));
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.A0 = 2147942400u;
                        c.A0 += 13278u;
                        // The second global must lie in 32..192. A value under 32 takes the empty
                        // branch, and a value of 193 or more also exits.
                        c.V1 = (uint)((short)perfect.ReadU16(c.A0));
                        c.V0 = (uint)((int)c.V1 < 32 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = (uint)((int)c.V1 < 193 ? 1 : 0);
                        }
                        else
                        {
                            c.V0 = (uint)((int)c.V1 < 193 ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                // While the timer at +124 is nonzero it is decremented and stored
                                // at L1, and nothing spawns on that call.
                                c.V0 = perfect.ReadU16(c.S1 + 124u);
                                if (c.V0 == 0u)
                                {
                                    c.A0 = c.A0 + 24058u;
                                }
                                else
                                {
                                    c.A0 = c.A0 + 24058u;
                                    c.V0 = perfect.ReadU16(c.S1 + 124u);
                                    c.V0 = c.V0 - 1u;
                                    goto L1;
                                }
                                // The allocation range is chosen by the signed halfword at
                                // row[+6]. It is multiplied by 188 through ((v*3)<<4 - v)<<2, so a
                                // value of 2 adds 376 to the base held in A0.
                                c.V0 = (uint)((short)perfect.ReadU16(c.S2 + 6u));
                                c.A1 = c.V0 << 1;
                                c.A1 = c.A1 + c.V0;
                                c.A1 = c.A1 << 4;
                                c.A1 = c.A1 - c.V0;
                                c.A1 = c.A1 << 2;
                                c.A1 = c.A1 + c.A0;
                                c.RA = 2149364300u;
                                RNO2_AllocEntity(c, m);
                                c.S0 = c.V0;
                                if (c.S0 != 0u)
                                {
                                    // DestroyEntity_rno2 is called on the freshly allocated slot
                                    // before any field is set. The type at +38 and the address at
                                    // +40 are then chosen by comparing a random 0..15 with
                                    // row[+8].
                                    c.A0 = c.S0;
                                    c.RA = 2149364320u;
                                    DestroyEntity_rno2(c, m);
                                    c.RA = 2149364328u;
                                    SoTN_main.rand(c, m);
                                    c.V1 = (uint)((short)perfect.ReadU16(c.S2 + 8u));
                                    c.V0 &= 15u;
                                    // If rand & 15 is below row[+8], the entity gets 63 and the
                                    // first address. Otherwise it gets 62 and the second, so a
                                    // row[+8] of 4 picks the first one in 4 of 16 outcomes.
                                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = 63u;
                                    }
                                    else
                                    {
                                        c.V0 = 63u;
                                        perfect.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                                        c.V0 = 2149384192u;
                                        c.V0 -= 19736u;
                                        perfect.WriteU32(c.S0 + 40u, c.V0);
                                        goto L0;
                                    }
                                    c.V0 = 62u;
                                    perfect.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                                    c.V0 = 2149384192u;
                                    c.V0 -= 19700u;
                                    perfect.WriteU32(c.S0 + 40u, c.V0);
                                L0:
                                    c.V0 = perfect.ReadU16(c.S2 + 10u);
                                    perfect.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                                    c.V0 = perfect.ReadU16(c.S2 + 4u);
                                    perfect.WriteU16(c.S1 + 124u, (ushort)(c.V0));
                                    goto L2;
                                }
                                // If allocation fails, the timer goes from 0 to 1. The next call
                                // lowers it back to 0, so another attempt comes two calls later.
                                c.V0 = perfect.ReadU16(c.S1 + 124u);
                                c.V0 = c.V0 + 1u;
                            L1:
                                perfect.WriteU16(c.S1 + 124u, (ushort)(c.V0));
                            }
                        }
                    }
                }
            }
        L2:
            c.RA = perfect.ReadU32(c.SP + 28u);
            c.S2 = perfect.ReadU32(c.SP + 24u);
            c.S1 = perfect.ReadU32(c.SP + 20u);
            c.S0 = perfect.ReadU32(c.SP + 16u);
            c.SP += 32u;
            return;
        }

        /// <summary>
        /// Writes 1 to +48 of the entity in A0 and then runs RNO2_EntityMedusaHeadBlue on that same
        /// entity. A0 is left unchanged for the call, and only RA needs saving in the 24-byte
        /// frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CB2E8(CpuContext c, IMemory m)
        {
            PSMemory perfect = (PSMemory)m;
            c.SP -= 24u;
            c.V0 = 1u;
            perfect.WriteU32(c.SP + 16u, c.RA);
            perfect.WriteU16(c.A0 + 48u, (ushort)(c.V0));
            c.RA = 2149364476u;
            RNO2_EntityMedusaHeadBlue(c, m);
            c.RA = perfect.ReadU32(c.SP + 16u);
            c.SP += 24u;
            return;
        }
    }
}
