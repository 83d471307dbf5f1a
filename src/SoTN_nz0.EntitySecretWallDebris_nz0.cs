/*
 * Three per-frame entity routines. Each takes the entity pointer in A0 and branches on the
 * halfword step at +44. Each also spills callee-saved registers to a stack frame on entry and
 * reloads them before returning. EntitySecretWallDebris_nz0 launches a piece at a random speed and
 * angle, then adds gravity and runs a collision probe each frame; on contact it spawns two
 * entities, spawns one, or bounces. BoxPuzzleFloorButton moves its +6 coordinate while the player
 * touches it and XORs its +48 value into a shared 32-bit word at 2149056512+3764 once fully
 * pressed; it then waits for release and moves back. BoxPuzzleSpikes tests its +48 against that
 * same word to pick one of two heights, and both puzzle routines claim a 52-byte record on setup
 * and rewrite its position fields every frame.
 */
namespace Recompiled
{
    public static partial class SoTN_nz0
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void
            EntitySecretWallDebris_nz0
                (ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = ((ZalriVel.Runtime.Memory.PSMemory)m);
            // The 80-byte frame holds RA and S0–S4 so they can be reloaded at L3; S1 keeps the
            // entity pointer for the whole routine, across every callee.
            c.SP = c.SP - 80u;
            a.WriteU32(c.SP + 60u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 76u, c.RA);
            a.WriteU32(c.SP + 72u, c.S4);
            a.WriteU32(c.SP + 68u, c.S3);
            a.WriteU32(c.SP + 64u, c.S2);
            a.WriteU32(c.SP + 56u, c.S0);
            // Step 0 runs setup and then falls into the per-frame motion at L0 in the same call,
            // step 1 goes straight to L0, and any other value returns untouched.
            c.V1 = a.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0) goto L3;
                goto L0;
            }

            // Setup passes the address 2149056512+3124 to InitializeEntity_nz0, then writes 4 to
            // byte +25.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3124u;
            c.RA = 2149259760u;
            InitializeEntity_nz0(c, m);
            c.V0 = 4u;
            a.WriteU8(c.S1 + 25u, ((byte)c.V0));
            c.RA = 2149259772u;
            // One random bit picks 1 or 2 for the halfword at +86; the +48 branch below may
            // replace it with 3.
            Random_nz0(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 2u;
            }

            a.WriteU16(c.S1 + 86u, ((ushort)c.V0));
            c.RA = 2149259804u;
            // Speed S2 = 16 + (random & 31), so always 16..47.
            Random_nz0(c, m);
            c.V0 = c.V0 & 31u;
            c.S2 = c.V0 + 16u;
            c.RA = 2149259816u;
            // Angle when +48 is zero: ((random & 63) << 4) | 3072, giving 3072..4080 in steps of
            // 16; for example random & 63 = 10 gives 160 | 3072 = 3232.
            Random_nz0(c, m);
            c.V0 = c.V0 & 63u;
            c.V0 = c.V0 << 4;
            c.V1 = a.ReadU16(c.S1 + 48u);
            if (c.V1 == 0u)
            {
                c.V0 = c.V0 | 3072u;
            }
            else
            {
                // When +48 is non-zero the OR result is discarded: +86 becomes 3, a fresh speed is
                // drawn in the same 16..47 range, and the angle becomes r * 6 + 2304, built as ((r
                // << 1) + r) << 1.
                c.V0 = c.V0 | 3072u;
                c.V0 = 3u;
                a.WriteU16(c.S1 + 86u, ((ushort)c.V0));
                c.RA = 2149259852u;
                Random_nz0(c, m);
                c.V0 = c.V0 & 31u;
                c.S2 = c.V0 + 16u;
                c.RA = 2149259864u;
                Random_nz0(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 1;
                c.V0 = c.V1 + 2304u;
            }

            // Shifting left 16 and arithmetic right 16 keeps only the low halfword, sign-extended,
            // so rcos and rsin both receive the same signed angle.
            c.S0 = c.V0 << 16;
            c.S0 = ((uint)(((int)c.S0) >> 16));
            c.A0 = c.S0;
            c.RA = 2149259896u;
            SoTN_main.rcos(c, m);
            {
                // The rcos result times the speed, low 32 bits, becomes the 32-bit velocity at +8;
                // rsin times the same speed becomes +12 below.
                long prod = ((long)((int)c.S2) * (long)((int)c.V0));
                c.LO = (uint)prod;
                c.HI = (uint)(prod >> 32);
            }

            c.A0 = c.S0;
            c.V0 = c.LO;
            a.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149259916u;
            SoTN_main.rsin(c, m);
            {
                long prod = ((long)((int)c.S2) * (long)((int)c.V0));
                c.LO = (uint)prod;
                c.HI = (uint)(prod >> 32);
            }

            c.V1 = a.ReadU32(c.S1 + 8u);
            c.V0 = c.LO;
            // A negative +8 also writes 1 to the halfword at +20; +12 is stored on both branches.
            if (((int)c.V1) >= ((int)0))
            {
                a.WriteU32(c.S1 + 12u, c.V0);
            }
            else
            {
                a.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = 1u;
                a.WriteU16(c.S1 + 20u, ((ushort)c.V0));
            }

        // Per-frame motion: MoveEntity_nz0 runs first, then the halfword at +30 advances by 32, or
        // by 64 when +48 is non-zero (the first write is overwritten).
        L0:
            c.RA = 2149259952u;
            MoveEntity_nz0(c, m);
            c.A0 = a.ReadU16(c.S1 + 30u);
            c.V1 = a.ReadU16(c.S1 + 48u);
            c.V0 = c.A0 + 32u;
            if (c.V1 == 0u)
            {
                a.WriteU16(c.S1 + 30u, ((ushort)c.V0));
            }
            else
            {
                a.WriteU16(c.S1 + 30u, ((ushort)c.V0));
                c.V0 = c.A0 + 64u;
                a.WriteU16(c.S1 + 30u, ((ushort)c.V0));
            }

            // Probe arguments: A0 = signed +2, A1 = signed +6 plus 6, A2 = a result buffer at
            // SP+16, A3 = 0. The +12 velocity gains 8192 before the call, so every frame pushes it
            // further positive.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = ((uint)(short)a.ReadU16(c.S1 + 2u));
            c.V0 = a.ReadU32(c.S1 + 12u);
            c.A1 = ((uint)(short)a.ReadU16(c.S1 + 6u));
            c.V0 = c.V0 + 8192u;
            a.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = 2147745792u;
            // The callee is a function pointer loaded from 2147745792-14404 and invoked through
            // the dispatcher; the buffer at SP+16 is read only after it returns.
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 6u;
            c.RA = 2149260028u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            // Bit 0 of the first buffer word gates all contact handling; when it is clear the
            // routine just returns with the updated motion.
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                // The halfword at buffer offset 24 (SP+40) is added to +6 on contact, whichever
                // branch follows.
                c.V0 = a.ReadU16(c.S1 + 6u);
                c.V1 = a.ReadU16(c.SP + 40u);
                c.A0 = a.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 + c.V1;
                if (c.A0 != 0u)
                {
                    a.WriteU16(c.S1 + 6u, ((ushort)c.V0));
                }
                else
                {
                    // With +48 zero: sound 1604 plays, two spawn attempts are made, and this
                    // entity then destroys itself at L1.
                    a.WriteU16(c.S1 + 6u, ((ushort)c.V0));
                    c.A0 = 1604u;
                    c.RA = 2149260080u;
                    PlaySfxPositional_nz0(c, m);
                    c.S2 = 0u;
                    c.S3 = 2148007936u;
                    c.S3 = c.S3 - 10152u;
                    c.S4 = 1u;
                    c.A0 = c.S3;
                    // S2 counts attempts, not successes, so the loop runs exactly twice even when
                    // AllocEntity_nz0 returns 0; S3 and S3+6016 are passed as A0 and A1 on every
                    // pass, and Interrupts.Poll runs each time.
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A1 = c.S3 + 6016u;
                        c.RA = 2149260108u;
                        AllocEntity_nz0(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0u)
                        {
                            c.S2 = c.S2 + 1u;
                        }
                        else
                        {
                            c.S2 = c.S2 + 1u;
                            c.A0 = 34u;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 2149260136u;
                            // Each allocated entity is passed with 34 and this entity to the
                            // routine at 2149301184, then gets 1 in its +48.
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301184u);
                            a.WriteU16(c.S0 + 48u, ((ushort)c.S4));
                        }

                        c.V0 = (((int)c.S2) < 2 ? 1u : 0u);
                        if (c.V0 == 0u) break;
                        c.A0 = c.S3;
                    }

                    c.A0 = c.S3;
                    goto L1;
                }

                // With +48 non-zero, +12 decides the outcome. Above 32767 (signed), the entity
                // bounces at L2 and survives. Otherwise it spawns one entity with A0 = 6 and +48 =
                // 16, then destroys itself.
                c.V1 = a.ReadU32(c.S1 + 12u);
                c.V0 = 32767u;
                c.V0 = (((int)c.V0) < ((int)c.V1) ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.V0 = 1431633920u;
                    goto L2;
                }

                c.V0 = 1431633920u;
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149260196u;
                AllocEntity_nz0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 6u;
                }
                else
                {
                    c.A0 = 6u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149260220u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301184u);
                    c.V0 = 16u;
                    a.WriteU16(c.S0 + 48u, ((ushort)c.V0));
                }

            // Shared exit for both spawning paths: DestroyEntity_nz0 runs on this entity and
            // control skips to the register restore.
            L1:
                c.A0 = c.S1;
                c.RA = 2149260236u;
                DestroyEntity_nz0(c, m);
                goto L3;

            // Bounce: 0x55555556 times -2*v, keeping HI and subtracting V1 >> 31 (all ones when
            // -2*v is negative), yields -2*v/3 truncated toward zero. For v = 65536: -131072 gives
            // HI = -43691, and the stored result is -43690.
            L2:
                c.V0 = c.V0 | 21846u;
                c.V1 = 0u - c.V1;
                c.V1 = c.V1 << 1;
                {
                    long prod = ((long)((int)c.V1) * (long)((int)c.V0));
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }

                c.V1 = ((uint)(((int)c.V1) >> 31));
                c.V0 = c.HI;
                c.V0 = c.V0 - c.V1;
                a.WriteU32(c.S1 + 12u, c.V0);
            }

        // All paths end here: registers are reloaded from the offsets they were written to, and
        // the 80-byte frame is released.
        L3:
            c.RA = a.ReadU32(c.SP + 76u);
            c.S4 = a.ReadU32(c.SP + 72u);
            c.S3 = a.ReadU32(c.SP + 68u);
            c.S2 = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }

        /// <summary>
        /// Button steps on +44: 0 sets up, 1 moves +6 toward 468 while touched, 2 waits for
        /// release, and 3 moves back to 464; values above 3 only refresh the record position at L3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void
            BoxPuzzleFloorButton
                (ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = ((ZalriVel.Runtime.Memory.PSMemory)m);
            c.SP = c.SP - 48u;
            a.WriteU32(c.SP + 32u, c.S0);
            c.S0 = c.A0;
            // Contact test with A1 = 8, A2 = 8, A3 = 4; its result in S1 is only ever compared
            // against zero.
            c.A1 = 8u;
            c.A2 = 8u;
            c.A3 = 4u;
            a.WriteU32(c.SP + 40u, c.RA);
            a.WriteU32(c.SP + 36u, c.S1);
            c.RA = 2149260348u;
            GetPlayerCollisionWith_nz0(c, m);
            c.S1 = c.V0;
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                // Step 1 skips the setup block and reaches the S1 test directly; step 0 runs setup
                // and then reaches the same code in the same call.
                c.V0 = (((int)c.V1) < 2 ? 1u : 0u);
            }
            else
            {
                c.V0 = (((int)c.V1) < 2 ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto L3;
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto L0;
                    }

                    c.V0 = 3u;
                    if (c.V1 == c.V0)
                    {
                        // Step 3 enters L1 with V1 = 0xFFFF0000 (-65536) as the per-frame position
                        // delta.
                        c.V1 = 4294901760u;
                        goto L1;
                    }

                    c.V1 = 4294901760u;
                    goto L3;
                }

                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3064u;
                c.RA = 2149260436u;
                InitializeEntity_nz0(c, m);
                // Setup requests a slot from the function pointer at 2147745792-14408 with A0 = 4
                // and A1 = 1. A result of -1, after sign-extending the low halfword, destroys the
                // entity and returns through L4, skipping the record update at L3.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 2149260460u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = ((uint)(((int)c.V0) >> 16));
                c.V0 = 4294967295u;
                if (c.A1 != c.V0)
                {
                    c.V0 = c.A1 << 1;
                }
                else
                {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S0;
                    c.RA = 2149260488u;
                    DestroyEntity_nz0(c, m);
                    goto L4;
                }

                // Record address = (2148007936+28652) + index*52, built as ((2i + i) << 2 + i) <<
                // 2; index 3 lands 156 bytes in. The index goes to +100, the address to +124, and
                // bit 23 (8388608) is set in the word at +52.
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A0 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                a.WriteU32(c.S0 + 100u, c.A1);
                a.WriteU32(c.S0 + 124u, c.A0);
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 6u;
                a.WriteU8(c.A0 + 7u, ((byte)c.V0));
                c.V0 = 15u;
                a.WriteU16(c.A0 + 26u, ((ushort)c.V0));
                c.V0 = 9u;
                a.WriteU16(c.A0 + 14u, ((ushort)c.V0));
                // BoxPuzzleSpikes fills the same record layout, differing only in 40 at byte +12
                // and 32 at bytes +24/+25.
                c.V0 = 72u;
                a.WriteU8(c.A0 + 12u, ((byte)c.V0));
                c.V0 = 200u;
                a.WriteU8(c.A0 + 13u, ((byte)c.V0));
                c.V0 = 16u;
                a.WriteU8(c.A0 + 24u, ((byte)c.V0));
                a.WriteU8(c.A0 + 25u, ((byte)c.V0));
                c.V0 = 95u;
                a.WriteU16(c.A0 + 38u, ((ushort)c.V0));
                c.V0 = 2u;
                a.WriteU16(c.A0 + 50u, ((ushort)c.V0));
            }

            // With no contact, the button stays where it is for this frame.
            if (c.S1 == 0u)
            {
                c.V1 = 65536u;
                goto L3;
            }

            c.V1 = 65536u;
            // While the button is pressed and moving, the halfword counter at 2147942400+13278
            // increments once per frame.
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 13278u);
            c.V0 = c.V0 + 1u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 13278u, ((ushort)c.V0));
            // Adding 65536 to the 32-bit word at +4 raises its upper halfword, the +6 value read
            // below, by 1 per frame.
            c.V0 = a.ReadU32(c.S0 + 4u);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S0 + 4u, c.V0);
            // Position is judged by +6 plus the signed halfword at 2147942400+12434. At 469 or
            // more, +6 is clamped so the sum is 468; for example, global 100 with +6 = 370 gives
            // 470, and +6 becomes 368.
            c.V1 = 2147942400u;
            c.V1 = ((uint)(short)a.ReadU16(c.V1 + 12434u));
            c.V0 = ((uint)(short)a.ReadU16(c.S0 + 6u));
            c.V0 = c.V1 + c.V0;
            c.V0 = (((int)c.V0) < 469 ? 1u : 0u);
            if (c.V0 != 0u)
            {
                c.V0 = 468u;
                goto L3;
            }

            c.V0 = 468u;
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 6u, ((ushort)c.V0));
            // At the clamp, the shared word at 2149056512+3764 is XORed with this button's +48, so
            // a full press flips those bits once. The step then moves to 2, so holding the button
            // does not flip them again.
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.A0 = 2149056512u;
            c.A0 = a.ReadU32(c.A0 + 3764u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 ^ c.A0;
            c.At = 2149056512u;
            a.WriteU32(c.At + 3764u, c.V0);
            a.WriteU16(c.S0 + 44u, ((ushort)c.V1));
            goto L3;

        // Step 2 waits: while contact persists nothing changes, and the first frame without
        // contact sets step 3 via L2.
        L0:
            if (c.S1 != 0u) goto L3;
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto L2;

        // Step 3 lowers +6 by 1 per frame. Once the sum falls below 464, +6 is clamped so the sum
        // is 464 and the step returns to 1.
        L1:
            c.V0 = a.ReadU32(c.S0 + 4u);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S0 + 4u, c.V0);
            c.V1 = 2147942400u;
            c.V1 = ((uint)(short)a.ReadU16(c.V1 + 12434u));
            c.V0 = ((uint)(short)a.ReadU16(c.S0 + 6u));
            c.V0 = c.V1 + c.V0;
            c.V0 = (((int)c.V0) < 464 ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = 464u;
                goto L3;
            }

            c.V0 = 464u;
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 6u, ((ushort)c.V0));
            c.V0 = 1u;
        L2:
            a.WriteU16(c.S0 + 44u, ((ushort)c.V0));
        // Every surviving frame copies +2 - 8 and +6 - 8 into the record's halfwords at +8 and
        // +10.
        L3:
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.A0 = a.ReadU32(c.S0 + 124u);
            c.V0 = c.V0 - 8u;
            a.WriteU16(c.A0 + 8u, ((ushort)c.V0));
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - 8u;
            a.WriteU16(c.A0 + 10u, ((ushort)c.V0));
        L4:
            c.RA = a.ReadU32(c.SP + 40u);
            c.S1 = a.ReadU32(c.SP + 36u);
            c.S0 = a.ReadU32(c.SP + 32u);
            c.SP = c.SP + 48u;
        }

        /// <summary>
        /// Same +44 shape as the button: 0 sets up and falls into the step-1 movement in the same
        /// call, 1 moves, and anything else only refreshes the outputs at L3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void
            BoxPuzzleSpikes
                (ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = ((ZalriVel.Runtime.Memory.PSMemory)m);
            c.SP = c.SP - 40u;
            a.WriteU32(c.SP + 32u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 36u, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0) goto L3;
                goto L1;
            }

            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3064u;
            c.RA = 2149260948u;
            InitializeEntity_nz0(c, m);
            c.A0 = 4u;
            c.V0 = 12u;
            c.V1 = 1u;
            a.WriteU8(c.S0 + 70u, ((byte)c.V0));
            a.WriteU8(c.S0 + 71u, ((byte)c.V0));
            c.V0 = 7u;
            a.WriteU16(c.S0 + 66u, ((ushort)c.V1));
            a.WriteU16(c.S0 + 64u, ((ushort)c.V0));
            a.WriteU16(c.S0 + 60u, ((ushort)c.V1));
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149261004u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = ((uint)(((int)c.V0) >> 16));
            c.V0 = 4294967295u;
            if (c.A1 != c.V0)
            {
                c.V0 = c.A1 << 1;
            }
            else
            {
                c.V0 = c.A1 << 1;
                c.A0 = c.S0;
                c.RA = 2149261032u;
                DestroyEntity_nz0(c, m);
                goto L4;
            }

            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S0 + 100u, c.A1);
            a.WriteU32(c.S0 + 124u, c.A0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 6u;
            a.WriteU8(c.A0 + 7u, ((byte)c.V0));
            c.V0 = 15u;
            a.WriteU16(c.A0 + 26u, ((ushort)c.V0));
            c.V0 = 9u;
            a.WriteU16(c.A0 + 14u, ((ushort)c.V0));
            c.V0 = 40u;
            a.WriteU8(c.A0 + 12u, ((byte)c.V0));
            c.V0 = 200u;
            a.WriteU8(c.A0 + 13u, ((byte)c.V0));
            c.V0 = 32u;
            a.WriteU8(c.A0 + 24u, ((byte)c.V0));
            a.WriteU8(c.A0 + 25u, ((byte)c.V0));
            c.V0 = 95u;
            a.WriteU16(c.A0 + 38u, ((ushort)c.V0));
            c.V0 = 2u;
            a.WriteU16(c.A0 + 50u, ((ushort)c.V0));
            // The starting height follows the shared word. If any bit of +48 is set there, +6 is
            // placed so its sum with the 12434 global is 480 and +136 = 1; otherwise the sum is
            // 452 and +136 = 0. Seeding +136 this way keeps the reversal sound from firing on the
            // first frame.
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V1 = 2149056512u;
            c.V1 = a.ReadU32(c.V1 + 3764u);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 12434u);
                a.WriteU8(c.S0 + 136u, ((byte)c.V0));
                c.V0 = 480u;
                goto L0;
            }

            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12434u);
            c.V0 = 452u;
            a.WriteU8(c.S0 + 136u, ((byte)0u));
        L0:
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 6u, ((ushort)c.V0));
        L1:
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V1 = 2149056512u;
            c.V1 = a.ReadU32(c.V1 + 3764u);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u)
            {
                c.V1 = 65536u;
            }
            else
            {
                c.V1 = 65536u;
                // With bits set, +6 rises by 1 per frame and is clamped so the sum never exceeds
                // 480; V1 = 1 records this direction.
                c.V0 = a.ReadU32(c.S0 + 4u);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S0 + 4u, c.V0);
                c.V1 = 2147942400u;
                c.V1 = ((uint)(short)a.ReadU16(c.V1 + 12434u));
                c.V0 = ((uint)(short)a.ReadU16(c.S0 + 6u));
                c.A0 = c.V1 + c.V0;
                c.V0 = (((int)c.A0) < 481 ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.V0 = 480u;
                }
                else
                {
                    c.V0 = 480u;
                    c.V0 = c.V0 - c.V1;
                    a.WriteU16(c.S0 + 6u, ((ushort)c.V0));
                }

                c.V1 = 1u;
                goto L2;
            }

            // With bits clear, +6 falls by 1 per frame and is clamped at sum 452, which also
            // writes 1 to +44; V1 = 0 records this direction.
            c.V0 = a.ReadU32(c.S0 + 4u);
            c.V1 = 4294901760u;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S0 + 4u, c.V0);
            c.V1 = 2147942400u;
            c.V1 = ((uint)(short)a.ReadU16(c.V1 + 12434u));
            c.V0 = ((uint)(short)a.ReadU16(c.S0 + 6u));
            c.A0 = c.V1 + c.V0;
            c.V0 = (((int)c.A0) < 452 ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = 452u;
            }
            else
            {
                c.V0 = 452u;
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S0 + 6u, ((ushort)c.V0));
                c.V0 = 1u;
                a.WriteU16(c.S0 + 44u, ((ushort)c.V0));
            }

            c.V1 = 0u;
        // +136 holds the last direction. When it differs from V1, it is updated and sound 1693
        // plays, so the sound marks each reversal rather than every frame.
        L2:
            c.V0 = a.ReadU8(c.S0 + 136u);
            if (c.V0 != c.V1)
            {
                a.WriteU8(c.S0 + 136u, ((byte)c.V1));
                c.A0 = 1693u;
                c.RA = 2149261420u;
                PlaySfxPositional_nz0(c, m);
            }

        // The record position here is +2 - 16 and +6 - 16, an offset 8 larger than the button's.
        L3:
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.A0 = a.ReadU32(c.S0 + 124u);
            c.V0 = c.V0 - 16u;
            a.WriteU16(c.A0 + 8u, ((ushort)c.V0));
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - 16u;
            a.WriteU16(c.A0 + 10u, ((ushort)c.V0));
            // 480 minus the sum is written to a halfword table at 2149384192-18634, indexed by +48
            // * 2. Sum 480 writes 0 and sum 452 writes 28; +48 = 3 writes 6 bytes in.
            c.V1 = 2147942400u;
            c.V1 = ((uint)(short)a.ReadU16(c.V1 + 12434u));
            c.V0 = ((uint)(short)a.ReadU16(c.S0 + 6u));
            c.A0 = 480u;
            c.V1 = c.V1 + c.V0;
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.A0 = c.A0 - c.V1;
            c.V0 = c.V0 << 1;
            c.At = 2149384192u;
            c.At = c.At + c.V0;
            a.WriteU16(c.At - 18634u, ((ushort)c.A0));
        // The destroyed-at-setup path lands here directly, skipping both the record and table
        // writes.
        L4:
            c.RA = a.ReadU32(c.SP + 36u);
            c.S0 = a.ReadU32(c.SP + 32u);
            c.SP = c.SP + 40u;
        }
    }
}
