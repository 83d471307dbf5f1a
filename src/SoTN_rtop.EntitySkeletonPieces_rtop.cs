/*
 * Two per-frame entity routines run against a CPU context and PSMemory; each receives an entity
 * record address in A0 and keeps it in a saved register so it can reach the record's fields at
 * fixed offsets. EntitySkeletonPieces_rtop sets up the record when the halfword at +0x2C is zero.
 * Otherwise, while a byte countdown at +0x8A lasts, it advances +0x1E from a table and calls the
 * fall and move helpers. EntitySkullLord_rtop is a state machine keyed on the step at +0x2C and a
 * substep at +0x2E, using SetStep_rtop to change steps, and a shared tail then updates +0x16,
 * +0x18 and the counter at +0x84. Helpers take arguments in A0 to A2 and return in V0, and the
 * registers a method overwrites are stored on the stack at entry and reloaded in its epilogue.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled
{
    public static partial class SoTN_rtop
    {
        /// <summary>
        /// Per-frame update for the entity whose record address arrives in A0; S0 holds that
        /// address for the whole call, which is why S0 and RA are stored in the 0x18-byte frame
        /// first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySkeletonPieces_rtop(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 0x18u;
            a.WriteU32((c.SP + 0x10u), c.S0);
            c.S0 = c.A0;
            a.WriteU32((c.SP + 0x14u), c.RA);
            // A zero at +0x2C takes the setup branch below; any other value runs the countdown.
            c.V0 = a.ReadU16((c.S0 + 0x2Cu));
            if (c.V0 != (uint)0)
            {
                // The countdown lives in one byte, so the value is masked to 8 bits before the
                // test: a stored 1 becomes 0 and ends the countdown, while a stored 0 wraps to
                // 0xFF and keeps it running for another 255 calls.
                c.V0 = a.ReadU8((c.S0 + 0x8Au));
                c.V0 -= 0x1u;
                a.WriteU8((c.S0 + 0x8Au), (byte)(c.V0));
                c.V0 &= 0xFFu;
                if (c.V0 == (uint)0)
                {
                    c.V0 = 0x2u;
                }
                else
                {
                    c.V0 = 0x2u;
                    // While the countdown runs, the halfword at +0x30 indexes a halfword table at
                    // 0x801814AC whose entry is added to +0x1E; for example, +0x30 = 3 reads the
                    // entry at 0x801814B2.
                    c.V0 = a.ReadU16((c.S0 + 0x30u));
                    c.V1 = a.ReadU16((c.S0 + 0x1Eu));
                    c.V0 <<= 1;
                    c.At = 0x80180000u;
                    c.At += c.V0;
                    c.V0 = a.ReadU16((c.At + 0x14ACu));
                    c.V1 += c.V0;
                    a.WriteU16((c.S0 + 0x1Eu), (ushort)(c.V1));
                    // RA is loaded with a fixed address before each helper call, overwriting the
                    // caller's value; the epilogue reloads it from SP+0x14.
                    c.RA = 0x801AE10Cu;
                    FallEntity_rtop(c, m);
                    c.RA = 0x801AE114u;
                    MoveEntity_rtop(c, m);
                    goto L_rtop_epilogue;
                }
                // Countdown finished: +0x26 becomes 2, +0x28 gets the address 0x801A7BA0, and
                // +0x30 and the step at +0x2C are cleared, so the next call takes the setup branch
                // again.
                a.WriteU16((c.S0 + 0x26u), (ushort)(c.V0));
                c.V0 = 0x801A0000u;
                c.V0 += 0x7BA0u;
                a.WriteU32((c.S0 + 0x28u), (uint)(c.V0));
                a.WriteU16((c.S0 + 0x30u), (ushort)0);
                a.WriteU16((c.S0 + 0x2Cu), (ushort)0);
            }
            else
            {
                // Setup branch: InitializeEntity_rtop receives the address 0x801805D8 in A0.
                c.A0 = 0x80180000u;
                c.A0 += 0x5D8u;
                c.RA = 0x801AE148u;
                InitializeEntity_rtop(c, m);
                // The mask 0xC0202000 is ORed into the word at +0x34, keeping any bits already
                // set, and the byte at +0x19 becomes 4.
                c.A0 = 0xC0200000u;
                c.A0 |= 0x2000u;
                c.V0 = a.ReadU32((c.S0 + 0x34u));
                c.V1 = 0x4u;
                a.WriteU8((c.S0 + 0x19u), (byte)(c.V1));
                c.V0 |= c.A0;
                a.WriteU32((c.S0 + 0x34u), (uint)(c.V0));
                // +0x56 gets +0x30 plus 0xF, for example 0x11 when +0x30 is 2; when +0x14 is
                // nonzero, the 32-bit value at +0x08 is also negated.
                c.V0 = a.ReadU16((c.S0 + 0x30u));
                c.V1 = a.ReadU16((c.S0 + 0x14u));
                c.V0 += 0xFu;
                if (c.V1 == (uint)0)
                {
                    a.WriteU16((c.S0 + 0x56u), (ushort)(c.V0));
                }
                else
                {
                    a.WriteU16((c.S0 + 0x56u), (ushort)(c.V0));
                    c.V0 = a.ReadU32((c.S0 + 0x08u));
                    c.V0 = 0u - c.V0;
                    a.WriteU32((c.S0 + 0x08u), (uint)(c.V0));
                }
            }

        // Shared exit that reloads RA and S0 and releases the frame.
        L_rtop_epilogue:
            c.RA = a.ReadU32((c.SP + 0x14u));
            c.S0 = a.ReadU32((c.SP + 0x10u));
            c.SP += 0x18u;
        }

        /// <summary>
        /// Per-frame update for the entity at A0, held in S3. The 0x38-byte frame stores RA and S0
        /// to S4, because S0, S1, S2 and S4 serve as temporaries in later steps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySkullLord_rtop(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 0x38u;
            a.WriteU32((c.SP + 0x2Cu), c.S3);
            c.S3 = c.A0;
            a.WriteU32((c.SP + 0x34u), c.RA);
            a.WriteU32((c.SP + 0x30u), c.S4);
            a.WriteU32((c.SP + 0x28u), c.S2);
            a.WriteU32((c.SP + 0x24u), c.S1);
            a.WriteU32((c.SP + 0x20u), c.S0);
            // Bit 0x100 of the word at +0x34 plays sound 0x73F and calls SetStep_rtop with 4; this
            // is skipped when the step is already 4.
            c.V0 = a.ReadU32((c.S3 + 0x34u));
            c.V0 &= 0x100u;
            if (c.V0 == (uint)0)
            {
                c.V0 = 0x4u;
            }
            else
            {
                c.V0 = 0x4u;
                c.V1 = a.ReadU16((c.S3 + 0x2Cu));
                if (c.V1 != c.V0)
                {
                    c.A0 = 0x73Fu;
                    c.RA = 0x801AE1E8u;
                    PlaySfxPositional_rtop(c, m);
                    c.A0 = 0x4u;
                    c.RA = 0x801AE1F0u;
                    SetStep_rtop(c, m);
                }
            }

            // The step at +0x2C picks the handler: 0 goes to L_rtop_stepInit, 1 to
            // L_rtop_stepWait, 2 to the code after this block, 3 to L_rtop_stepFlee, 4 to
            // L_rtop_stepDeath and 0xFF to L_rtop_stepDebug; any other value goes straight to the
            // shared tail.
            c.A0 = a.ReadU16((c.S3 + 0x2Cu));
            c.V0 = 0x2u;
            if (c.A0 == c.V0)
            {
                c.V0 = (uint)((int)(c.A0) < (int)(0x3u) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)(c.A0) < (int)(0x3u) ? 1 : 0);
                if (c.V0 != (uint)0)
                {
                    if (c.A0 == (uint)0)
                    {
                        c.V0 = 0x1u;
                        goto L_rtop_stepInit;
                    }
                    c.V0 = 0x1u;
                    if (c.A0 != c.V0) { goto L_rtop_common; }
                    goto L_rtop_stepWait;
                }
                c.V0 = 0x4u;
                if (c.A0 == c.V0)
                {
                    c.V0 = (uint)((int)(c.A0) < (int)(0x4u) ? 1 : 0);
                    goto L_rtop_stepDeath;
                }
                c.V0 = (uint)((int)(c.A0) < (int)(0x4u) ? 1 : 0);
                if (c.V0 != (uint)0)
                {
                    c.V0 = 0xFFu;
                    goto L_rtop_stepFlee;
                }
                c.V0 = 0xFFu;
                if (c.A0 != c.V0) { goto L_rtop_common; }
                goto L_rtop_stepDebug;

            // Step 0: after InitializeEntity_rtop with 0x801805F0, +0x10 is set to 4 and two
            // entities are created from this one, with A0 values 0x27 and 0x28, at records 0xBC
            // and 0x178 bytes past it.
            L_rtop_stepInit:
                c.A0 = 0x80180000u;
                c.A0 += 0x5F0u;
                c.RA = 0x801AE254u;
                InitializeEntity_rtop(c, m);
                c.A0 = 0x27u;
                c.A1 = c.S3;
                c.A2 = c.S3 + 0xBCu;
                c.V0 = 0x4u;
                a.WriteU16((c.S3 + 0x10u), (ushort)(c.V0));
                c.RA = 0x801AE26Cu;
                CreateEntityFromEntity_rtop(c, m);
                c.A0 = 0x28u;
                c.A1 = c.S3;
                // 0xE0 and 0x19C are the +0x24 fields of those two records (0xBC + 0x24 and 0x178
                // + 0x24). They are set to this entity's +0x24 minus 4 and minus 2, each only
                // after its spawn call returns.
                c.V0 = a.ReadU16((c.S3 + 0x24u));
                c.A2 = c.S3 + 0x178u;
                c.V0 -= 0x4u;
                a.WriteU16((c.S3 + 0xE0u), (ushort)(c.V0));
                c.RA = 0x801AE288u;
                CreateEntityFromEntity_rtop(c, m);
                c.V0 = a.ReadU16((c.S3 + 0x24u));
                c.V0 -= 0x2u;
                a.WriteU16((c.S3 + 0x19Cu), (ushort)(c.V0));
                goto L_rtop_common;

            // Step 1 clears the substep and switches to step 2 once GetDistanceToPlayerY_rtop
            // returns less than 0x80; the comparison is signed, so negative results also pass.
            L_rtop_stepWait:
                a.WriteU16((c.S3 + 0x2Eu), (ushort)0);
                c.RA = 0x801AE2A4u;
                GetDistanceToPlayerY_rtop(c, m);
                c.V0 = (uint)((int)(c.V0) < (int)(0x80u) ? 1 : 0);
                if (c.V0 != (uint)0) { goto L_rtop_setStep2; }
                goto L_rtop_common;
            }

            // Step 2 runs on the substep at +0x2E: 0 sets up and falls straight into 1 in the same
            // call, 1 moves until its timer ends, and 2 slows down; other values only animate.
            c.V1 = a.ReadU16((c.S3 + 0x2Eu));
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)(c.V1) < (int)(0x2u) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)(c.V1) < (int)(0x2u) ? 1 : 0);
                if (c.V0 != (uint)0)
                {
                    if (c.V1 != (uint)0) { goto L_rtop_animate; }
                }
                else
                {
                    if (c.V1 != c.A0) { goto L_rtop_animate; }
                    goto L_rtop_slowDown;
                }
                // Substep 0 clears +0x0C and sets the timer at +0x80 to 0x10 through 0x80 in steps
                // of 0x10 from three random bits (5 gives 0x60). It also clears +0x90 and advances
                // the substep.
                a.WriteU32((c.S3 + 0x0Cu), 0u);
                c.RA = 0x801AE2F8u;
                Random_rtop(c, m);
                c.V0 &= 0x7u;
                c.V0 <<= 4;
                c.V1 = a.ReadU16((c.S3 + 0x2Eu));
                c.V0 += 0x10u;
                a.WriteU16((c.S3 + 0x80u), (ushort)(c.V0));
                a.WriteU16((c.S3 + 0x90u), (ushort)0);
                c.V1 += 0x1u;
                a.WriteU16((c.S3 + 0x2Eu), (ushort)(c.V1));
            }

            c.RA = 0x801AE320u;
            MoveEntity_rtop(c, m);
            // A0 becomes the signed difference between this entity's +0x06 and the global halfword
            // at 0x800733DE, and it steers +0x0C below.
            c.A0 = (uint)(short)a.ReadU16((c.S3 + 0x06u));
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)a.ReadU16((c.V1 + 0x33DEu));
            // When either low bit of byte +0x48 is set, +0x90 becomes 0x40 and +0x08 and +0x0C are
            // halved with an arithmetic shift, which rounds downward (-3 becomes -2).
            c.V0 = a.ReadU8((c.S3 + 0x48u));
            c.V0 &= 0x3u;
            if (c.V0 == (uint)0)
            {
                c.A0 -= c.V1;
            }
            else
            {
                c.A0 -= c.V1;
                c.V0 = 0x40u;
                a.WriteU16((c.S3 + 0x90u), (ushort)(c.V0));
                c.V0 = a.ReadU32((c.S3 + 0x08u));
                c.V1 = a.ReadU32((c.S3 + 0x0Cu));
                c.V0 = (uint)((int)(c.V0) >> 1);
                c.V1 = (uint)((int)(c.V1) >> 1);
                a.WriteU32((c.S3 + 0x08u), (uint)(c.V0));
                a.WriteU32((c.S3 + 0x0Cu), (uint)(c.V1));
            }

            // While +0x90 is nonzero it counts down and bit 0 of byte +0x8C flips, reversing the
            // +0x08 direction chosen in this same call; +0x8C is rewritten later in every roaming
            // call.
            c.V0 = (uint)(short)a.ReadU16((c.S3 + 0x90u));
            if (c.V0 == (uint)0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = a.ReadU8((c.S3 + 0x8Cu));
                c.V1 -= 0x1u;
                a.WriteU16((c.S3 + 0x90u), (ushort)(c.V1));
                c.V0 ^= 0x1u;
                a.WriteU8((c.S3 + 0x8Cu), (byte)(c.V0));
            }

            // +0x0C drops by 0x400 when A0 is positive and rises by 0x400 otherwise, clamped to
            // -0x8000..0x8000; for example, 0x7E00 plus 0x400 gives 0x8200, which is cut back to
            // 0x8000.
            if ((int)(c.A0) <= 0)
            {
                c.V1 = 0x8000u;
            }
            else
            {
                c.V1 = 0x8000u;
                c.V0 = a.ReadU32((c.S3 + 0x0Cu));
                c.V0 -= 0x400u;
                a.WriteU32((c.S3 + 0x0Cu), (uint)(c.V0));
                c.V0 = (uint)((int)(c.V0) < -32768 ? 1 : 0);
                if (c.V0 == (uint)0)
                {
                    c.V0 = 0xFFFF8000u;
                    goto L_rtop_velocityYDone;
                }
                c.V0 = 0xFFFF8000u;
                a.WriteU32((c.S3 + 0x0Cu), (uint)(c.V0));
                goto L_rtop_velocityYDone;
            }
            c.V0 = a.ReadU32((c.S3 + 0x0Cu));
            c.V0 += 0x400u;
            a.WriteU32((c.S3 + 0x0Cu), (uint)(c.V0));
            c.V0 = (uint)((int)(c.V1) < (int)(c.V0) ? 1 : 0);
            if (c.V0 != (uint)0)
            {
                a.WriteU32((c.S3 + 0x0Cu), (uint)(c.V1));
            }

        L_rtop_velocityYDone:
            c.V1 = a.ReadU16((c.S3 + 0x14u));
            c.V0 = a.ReadU8((c.S3 + 0x8Cu));
            if (c.V1 == c.V0)
            {
                c.V1 = 0x10000u;
            }
            else
            {
                c.V1 = 0x10000u;
                c.V0 = a.ReadU32((c.S3 + 0x08u));
                c.V1 |= 0x3FFFu;
                c.V0 += 0xC00u;
                c.V1 = (uint)((int)(c.V1) < (int)(c.V0) ? 1 : 0);
                if (c.V1 == (uint)0)
                {
                    a.WriteU32((c.S3 + 0x08u), (uint)(c.V0));
                    goto L_rtop_velocityXDone;
                }
                a.WriteU32((c.S3 + 0x08u), (uint)(c.V0));
                c.V0 = 0x10000u;
                c.V0 |= 0x4000u;
                a.WriteU32((c.S3 + 0x08u), (uint)(c.V0));
                goto L_rtop_velocityXDone;
            }
            c.V1 = 0xFFFE0000u;
            c.V0 = a.ReadU32((c.S3 + 0x08u));
            c.V1 |= 0xC000u;
            c.V0 -= 0xC00u;
            a.WriteU32((c.S3 + 0x08u), (uint)(c.V0));
            c.V0 = (uint)((int)(c.V1) < (int)(c.V0) ? 1 : 0);
            if (c.V0 == (uint)0)
            {
                a.WriteU32((c.S3 + 0x08u), (uint)(c.V1));
            }

        L_rtop_velocityXDone:
            c.RA = 0x801AE438u;
            Call(c, m, 0x801A5C7Cu);
            c.V0 &= 0x1u;
            c.V1 = a.ReadU16((c.S3 + 0x14u));
            c.V0 ^= 0x1u;
            if (c.V0 == c.V1)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                a.WriteU8((c.S3 + 0x8Cu), (byte)(c.V0));
                c.RA = 0x801AE454u;
                GetDistanceToPlayerX_rtop(c, m);
                c.V0 = (uint)((int)(c.V0) < (int)(0x21u) ? 1 : 0);
                if (c.V0 != (uint)0) { goto L_rtop_substepTimer; }
                c.V0 = a.ReadU16((c.S3 + 0x14u));
                c.V0 ^= 0x1u;
                a.WriteU16((c.S3 + 0x14u), (ushort)(c.V0));
                goto L_rtop_substepTimer;
            }
            a.WriteU8((c.S3 + 0x8Cu), (byte)0);

        // The shift by 16 tests only the stored halfword, so a timer already at 0 wraps to 0xFFFF
        // instead of ending; when it reaches 0, the substep advances.
        L_rtop_substepTimer:
            c.V0 = a.ReadU16((c.S3 + 0x80u));
            c.V0 -= 0x1u;
            a.WriteU16((c.S3 + 0x80u), (ushort)(c.V0));
            c.V0 <<= 16;
            if (c.V0 != (uint)0) { goto L_rtop_animate; }
            c.V0 = a.ReadU16((c.S3 + 0x2Eu));
            c.V0 += 0x1u;
            a.WriteU16((c.S3 + 0x2Eu), (ushort)(c.V0));
            goto L_rtop_animate;

        // Substep 2 moves, then shrinks +0x08 and +0x0C by a sixteenth each. Adding 0xF to
        // negative values before the shift makes the division round toward zero: -0x21 loses -2
        // and becomes -0x1F. Once the new +0x08 is within plus or minus 0x1FFF, the substep
        // returns to 0.
        L_rtop_slowDown:
            c.RA = 0x801AE4B0u;
            MoveEntity_rtop(c, m);
            c.V1 = a.ReadU32((c.S3 + 0x08u));
            if ((int)(c.V1) >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = c.V1 + 0xFu;
            }
            c.V0 = (uint)((int)(c.V0) >> 4);
            c.A0 = a.ReadU32((c.S3 + 0x0Cu));
            c.V0 = c.V1 - c.V0;
            a.WriteU32((c.S3 + 0x08u), (uint)(c.V0));
            if ((int)(c.A0) >= 0)
            {
                c.V0 = c.A0;
            }
            else
            {
                c.V0 = c.A0;
                c.V0 = c.A0 + 0xFu;
            }
            c.V0 = (uint)((int)(c.V0) >> 4);
            c.V1 = a.ReadU32((c.S3 + 0x08u));
            c.V0 = c.A0 - c.V0;
            if ((int)(c.V1) < 0)
            {
                c.V1 = 0u - c.V1;
            }
            c.V1 = (uint)((int)(c.V1) < (int)(0x2000u) ? 1 : 0);
            if (c.V1 == (uint)0)
            {
                a.WriteU32((c.S3 + 0x0Cu), (uint)(c.V0));
            }
            else
            {
                a.WriteU32((c.S3 + 0x0Cu), (uint)(c.V0));
                a.WriteU16((c.S3 + 0x2Eu), (ushort)0);
            }

        L_rtop_animate:
            c.V0 = (uint)(short)a.ReadU16((c.S3 + 0x52u));
            if (c.V0 != (uint)0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = a.ReadU16((c.S3 + 0x50u));
                if (c.V0 != (uint)0)
                {
                    c.V0 = 0x2u;
                }
                else
                {
                    c.V0 = 0x2u;
                    c.A0 = 0x6A6u;
                    c.RA = 0x801AE530u;
                    PlaySfxPositional_rtop(c, m);
                    // S0 is used as scratch for the value 1 written to +0x56 and +0x50; the
                    // prologue stored the caller's S0.
                    c.S0 = 0x1u;
                    a.WriteU16((c.S3 + 0x56u), (ushort)(c.S0));
                    c.RA = 0x801AE53Cu;
                    Random_rtop(c, m);
                    c.V0 &= 0x7Fu;
                    c.V0 |= 0x7u;
                    a.WriteU16((c.S3 + 0x52u), (ushort)(c.V0));
                    a.WriteU16((c.S3 + 0x50u), (ushort)(c.S0));
                    goto L_rtop_checkHit;
                }
                a.WriteU16((c.S3 + 0x56u), (ushort)(c.V0));
                c.RA = 0x801AE558u;
                Random_rtop(c, m);
                c.V0 &= 0xFu;
                c.V0 |= 0x3u;
                a.WriteU16((c.S3 + 0x52u), (ushort)(c.V0));
                a.WriteU16((c.S3 + 0x50u), (ushort)0);
                goto L_rtop_checkHit;
            }
            c.V0 = c.V1 - 0x1u;
            a.WriteU16((c.S3 + 0x52u), (ushort)(c.V0));

        L_rtop_checkHit:
            c.V0 = a.ReadU8((c.S3 + 0x48u));
            c.V0 &= 0x80u;
            if (c.V0 == (uint)0) { goto L_rtop_common; }
            c.A0 = 0x3u;
            c.RA = 0x801AE590u;
            SetStep_rtop(c, m);
            goto L_rtop_common;

        // First call of step 3: +0x08 starts at 0xC000 or -0xC000 depending on bit 0 of the
        // 0x801A5C7C result, +0x0C at -0x20000, +0x56 at 1, and the timer at 0x60.
        L_rtop_stepFlee:
            c.V0 = a.ReadU16((c.S3 + 0x2Eu));
            if (c.V0 == (uint)0)
            {
                c.RA = 0x801AE5B0u;
                Call(c, m, 0x801A5C7Cu);
                c.V0 &= 0x1u;
                if (c.V0 != (uint)0)
                {
                    c.V0 = 0xC000u;
                }
                else
                {
                    c.V0 = 0xC000u;
                    c.V0 = 0xFFFF0000u;
                    c.V0 |= 0x4000u;
                }
                a.WriteU32((c.S3 + 0x08u), (uint)(c.V0));
                c.V0 = 0xFFFE0000u;
                a.WriteU32((c.S3 + 0x0Cu), (uint)(c.V0));
                c.V0 = 0x1u;
                a.WriteU16((c.S3 + 0x56u), (ushort)(c.V0));
                c.V0 = a.ReadU16((c.S3 + 0x2Eu));
                c.V1 = 0x60u;
                a.WriteU16((c.S3 + 0x80u), (ushort)(c.V1));
                c.V0 += 0x1u;
                a.WriteU16((c.S3 + 0x2Eu), (ushort)(c.V0));
            }
            c.RA = 0x801AE5F4u;
            MoveEntity_rtop(c, m);
            // On each call both values lose a thirty-second through an arithmetic shift, so 0xC000
            // becomes 0xBA00; when the 0x60 timer runs out, control falls into the SetStep_rtop
            // call with 2 below.
            c.V0 = a.ReadU32((c.S3 + 0x08u));
            c.V1 = a.ReadU32((c.S3 + 0x0Cu));
            c.A0 = (uint)((int)(c.V0) >> 5);
            c.V0 -= c.A0;
            c.A0 = (uint)((int)(c.V1) >> 5);
            a.WriteU32((c.S3 + 0x08u), (uint)(c.V0));
            c.V0 = a.ReadU16((c.S3 + 0x80u));
            c.V1 -= c.A0;
            a.WriteU32((c.S3 + 0x0Cu), (uint)(c.V1));
            c.V0 -= 0x1u;
            a.WriteU16((c.S3 + 0x80u), (ushort)(c.V0));
            c.V0 <<= 16;
            if (c.V0 != (uint)0) { goto L_rtop_common; }

        L_rtop_setStep2:
            c.A0 = 0x2u;
            c.RA = 0x801AE634u;
            SetStep_rtop(c, m);
            goto L_rtop_common;

        L_rtop_stepDeath:
            c.V1 = a.ReadU16((c.S3 + 0x2Eu));
            c.V0 = (uint)(c.V1 < 0x5u ? 1 : 0);
            if (c.V0 == (uint)0)
            {
                c.V0 = c.V1 << 2;
                goto L_rtop_common;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000u;
            c.At += c.V0;
            c.V0 = a.ReadU32((c.At - 0x220u));
            uint target = c.V0;
            if (target <= 0x801AE680u)
            {
                if (target == 0x801AE668u) { goto L_rtop_death0; }
                if (target == 0x801AE680u) { goto L_rtop_death1; }
            }
            else
            {
                if (target == 0x801AE6A4u) { goto L_rtop_death2; }
                if (target == 0x801AE798u) { goto L_rtop_death3; }
                if (target == 0x801AE7E4u) { goto L_rtop_death4; }
            }
            Call(c, m, c.V0);
            return;

        L_rtop_death0:
            c.V0 = a.ReadU16((c.S3 + 0x2Eu));
            c.V1 = 0x10u;
            a.WriteU16((c.S3 + 0x3Cu), (ushort)0);
            a.WriteU16((c.S3 + 0x80u), (ushort)(c.V1));
            c.V0 += 0x1u;
            a.WriteU16((c.S3 + 0x2Eu), (ushort)(c.V0));

        L_rtop_death1:
            c.V0 = a.ReadU16((c.S3 + 0x80u));
            c.V0 -= 0x1u;
            a.WriteU16((c.S3 + 0x80u), (ushort)(c.V0));
            c.V0 <<= 16;
            if (c.V0 != (uint)0) { goto L_rtop_common; }
            goto L_rtop_nextSubstep;

        L_rtop_death2:
            c.V0 = 0x3u;
            a.WriteU16((c.S3 + 0x56u), (ushort)(c.V0));
            c.S4 = 0u;
            do
            {
                Poll(c, m);
                c.A0 = 0x80080000u;
                c.A0 -= 0x27A8u;
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x801AE6C0u;
                AllocEntity_rtop(c, m);
                c.S2 = c.V0;
                if (c.S2 == (uint)0)
                {
                    c.A0 = 0x29u;
                }
                else
                {
                    c.A0 = 0x29u;
                    c.A1 = c.S3;
                    c.A2 = c.S2;
                    c.RA = 0x801AE6D8u;
                    CreateEntityFromEntity_rtop(c, m);
                    c.RA = 0x801AE6E0u;
                    Random_rtop(c, m);
                    // Each child stores an angle of (r & 0x7F) * 16 at +0x82 and takes a distance
                    // of 8 to 39 from a second random value. Its +0x02 gains distance times
                    // rcos(angle) shifted right 12, and its +0x06 loses the rsin counterpart;
                    // distance 20 with a result of 0x800 gives 10.
                    c.S0 = c.V0 & 0x7Fu;
                    c.S1 = c.S0 << 4;
                    c.RA = 0x801AE6ECu;
                    Random_rtop(c, m);
                    c.S0 <<= 4;
                    c.A0 = c.S0;
                    a.WriteU16((c.S2 + 0x82u), (ushort)(c.S1));
                    c.S1 = c.V0 & 0x1Fu;
                    c.S1 += 0x8u;
                    c.RA = 0x801AE704u;
                    SoTN_main.rcos(c, m);
                    // The 64-bit product fills LO and HI, but only LO is read back.
                    long cosProduct = (long)(int)c.S1 * (long)(int)c.V0;
                    c.LO = (uint)cosProduct;
                    c.HI = (uint)(cosProduct >> 32);
                    c.A0 = c.S0;
                    c.V1 = a.ReadU16((c.S2 + 0x02u));
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)(c.V0) >> 12);
                    c.V1 += c.V0;
                    a.WriteU16((c.S2 + 0x02u), (ushort)(c.V1));
                    c.RA = 0x801AE724u;
                    SoTN_main.rsin(c, m);
                    long sinProduct = (long)(int)c.S1 * (long)(int)c.V0;
                    c.LO = (uint)sinProduct;
                    c.HI = (uint)(sinProduct >> 32);
                    c.V1 = a.ReadU16((c.S2 + 0x06u));
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)(c.V0) >> 12);
                    c.V1 -= c.V0;
                    a.WriteU16((c.S2 + 0x06u), (ushort)(c.V1));
                    c.RA = 0x801AE740u;
                    Random_rtop(c, m);
                    // The child's +0x24 becomes this entity's +0x24 plus or minus 1, chosen by a
                    // random bit.
                    c.V0 &= 0x1u;
                    if (c.V0 != (uint)0)
                    {
                        c.V0 = a.ReadU16((c.S3 + 0x24u));
                        c.V0 += 0x1u;
                    }
                    else
                    {
                        c.V0 = a.ReadU16((c.S3 + 0x24u));
                        c.V0 -= 0x1u;
                    }
                    a.WriteU16((c.S2 + 0x24u), (ushort)(c.V0));
                }
                c.S4 += 0x1u;
                c.V0 = (uint)((int)(c.S4) < (int)(0x18u) ? 1 : 0);
            } while (c.V0 != (uint)0);
            // After the loop, sound 0x62A plays, byte +0x19 becomes 8, byte +0x6C starts at 0xC0
            // and the substep advances.
            c.A0 = 0x62Au;
            c.RA = 0x801AE780u;
            PlaySfxPositional_rtop(c, m);
            c.V0 = 0x8u;
            a.WriteU8((c.S3 + 0x19u), (byte)(c.V0));
            c.V0 = a.ReadU16((c.S3 + 0x2Eu));
            c.V1 = 0xC0u;
            a.WriteU8((c.S3 + 0x6Cu), (byte)(c.V1));
            goto L_rtop_incSubstep;

        L_rtop_death3:
            c.V0 = a.ReadU8((c.S3 + 0x6Cu));
            c.V0 += 0xFCu;
            a.WriteU8((c.S3 + 0x6Cu), (byte)(c.V0));
            c.V0 = a.ReadU8((c.S3 + 0x6Cu));
            if (c.V0 != (uint)0)
            {
                c.A0 = 0x672u;
                goto L_rtop_common;
            }
            c.A0 = 0x672u;
            c.V0 = 0x100u;
            a.WriteU16((c.S3 + 0x56u), (ushort)0);
            a.WriteU8((c.S3 + 0x19u), (byte)0);
            a.WriteU8((c.S3 + 0x18u), (byte)0);
            a.WriteU16((c.S3 + 0x80u), (ushort)(c.V0));
            c.RA = 0x801AE7D0u;
            PlaySfxPositional_rtop(c, m);

        L_rtop_nextSubstep:
            c.V0 = a.ReadU16((c.S3 + 0x2Eu));

        L_rtop_incSubstep:
            c.V0 += 0x1u;
            a.WriteU16((c.S3 + 0x2Eu), (ushort)(c.V0));
            goto L_rtop_common;

        L_rtop_death4:
            c.V0 = a.ReadU16((c.S3 + 0x80u));
            c.V0 -= 0x1u;
            a.WriteU16((c.S3 + 0x80u), (ushort)(c.V0));
            c.V0 <<= 16;
            if (c.V0 != (uint)0) { goto L_rtop_common; }
            c.A0 = c.S3;
            c.RA = 0x801AE808u;
            DestroyEntity_rtop(c, m);
            goto L_rtop_epilogue;

        L_rtop_stepDebug:
            c.A1 = (uint)(short)a.ReadU16((c.S3 + 0x56u));
            c.A0 = 0x801A0000u;
            c.A0 -= 0x230u;
            c.RA = 0x801AE824u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80090000u;
            c.V0 = a.ReadU16((c.V0 + 0x7498u));
            c.V0 &= 0x80u;
            if (c.V0 != (uint)0)
            {
                c.V0 = a.ReadU16((c.S3 + 0x30u));
                if (c.V0 != (uint)0) { goto L_rtop_common; }
                c.V0 = a.ReadU16((c.S3 + 0x56u));
                c.V1 = a.ReadU16((c.S3 + 0x30u));
                c.V0 += 0x1u;
                c.V1 |= 0x1u;
                a.WriteU16((c.S3 + 0x56u), (ushort)(c.V0));
                a.WriteU16((c.S3 + 0x30u), (ushort)(c.V1));
            }
            else
            {
                a.WriteU16((c.S3 + 0x30u), (ushort)0);
            }
            c.V0 = 0x80090000u;
            c.V0 = a.ReadU16((c.V0 + 0x7498u));
            c.V0 &= 0x20u;
            if (c.V0 != (uint)0)
            {
                c.V0 = a.ReadU16((c.S3 + 0x2Eu));
                if (c.V0 == (uint)0)
                {
                    c.V0 = a.ReadU16((c.S3 + 0x56u));
                    c.V1 = a.ReadU16((c.S3 + 0x2Eu));
                    c.V0 -= 0x1u;
                    c.V1 |= 0x1u;
                    a.WriteU16((c.S3 + 0x56u), (ushort)(c.V0));
                    a.WriteU16((c.S3 + 0x2Eu), (ushort)(c.V1));
                }
            }
            else
            {
                a.WriteU16((c.S3 + 0x2Eu), (ushort)0);
            }

        L_rtop_common:
            c.V0 = a.ReadU16((c.S3 + 0x16u));
            c.V0 &= 0x8000u;
            if (c.V0 != (uint)0)
            {
                c.V1 = 0x30u;
            }
            else
            {
                c.V1 = 0x30u;
                c.V0 = 0x80180000u;
                c.V0 = a.ReadU16((c.V0 + 0x5F6u));
                c.A0 = a.ReadU16((c.S3 + 0x84u));
                a.WriteU8((c.S3 + 0x18u), (byte)(c.V1));
                c.V0 += c.A0;
                a.WriteU16((c.S3 + 0x16u), (ushort)(c.V0));
                goto L_rtop_paletteTimer;
            }
            a.WriteU8((c.S3 + 0x18u), (byte)0);

        L_rtop_paletteTimer:
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32((c.V0 - 0x3668u));
            c.V0 &= 0x3u;
            if (c.V0 == (uint)0)
            {
                c.V0 = a.ReadU16((c.S3 + 0x84u));
                c.V0 += 0x1u;
                a.WriteU16((c.S3 + 0x84u), (ushort)(c.V0));
                c.V0 <<= 16;
                c.V0 = (uint)((int)(c.V0) >> 16);
                c.V0 = (uint)((int)(c.V0) < (int)(0x5u) ? 1 : 0);
                if (c.V0 == (uint)0)
                {
                    a.WriteU16((c.S3 + 0x84u), (ushort)0);
                }
            }

        L_rtop_epilogue:
            c.RA = a.ReadU32((c.SP + 0x34u));
            c.S4 = a.ReadU32((c.SP + 0x30u));
            c.S3 = a.ReadU32((c.SP + 0x2Cu));
            c.S2 = a.ReadU32((c.SP + 0x28u));
            c.S1 = a.ReadU32((c.SP + 0x24u));
            c.S0 = a.ReadU32((c.SP + 0x20u));
            c.SP += 0x38u;
        }
    }
}
