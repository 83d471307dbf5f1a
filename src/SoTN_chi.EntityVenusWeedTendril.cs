/*
 * Three entity update routines share one pattern. Each takes an entity record pointer in A0 and
 * reads a step number at offset 44, and in places a sub-step at 46. It does that step's work on
 * the record's fields and calls the _chi helpers to change step, animate, play sounds, spawn
 * entities or destroy the record. EntityVenusWeedTendril picks its step through an address table,
 * drifts relative to a field of the record 188*(index+1) bytes before it, and ends by spawning a
 * child with index 2 and destroying itself. EntityVenusWeedDart accelerates along an angle and
 * probes a point through a function pointer, then either follows two global halfwords or counts
 * down; when bit 0x100 of offset 52 is set it spawns a child with index 0 and destroys itself.
 * EntityVenusWeedSpike copies sprite-part nodes from the record before its parent, then advances a
 * 12-bit counter in offset 22 on each call until the counter or the parent's state ends it.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_chi {
        /// <summary>
        /// Per-call update for the tendril entity passed in A0. The three flags choose which shared
        /// blocks run after the switch, and destroyed keeps the table-driven tail from touching the
        /// record once DestroyEntity_chi has been called on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityVenusWeedTendril(CpuContext c, IMemory m) {
            var memory = (PSMemory)m;
            bool destroyed = false;
            bool animateSubStepTwo = false;
            bool animateSubStepThree = false;
            // Reserves 40 bytes and saves S1, RA and S0 at 28, 32 and 24; the epilogue reloads the
            // same slots, so these offsets must stay paired.
            c.SP = c.SP - 40;
            memory.WriteU32(c.SP + 28, c.S1);
            // The record pointer is kept in S1 because the helper calls below overwrite A0.
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 32, c.RA);
            memory.WriteU32(c.SP + 24, c.S0);
            // Bit 0x100 of the flags word at 52 forces step 8, but only while the step is below 8,
            // so SetStep_chi(8) is not called again once step 8 or later is reached.
            c.V0 = memory.ReadU32(c.S1 + 52);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) {
                c.V0 = memory.ReadU16(c.S1 + 44);
                c.V0 = (uint)(c.V0 < 8 ? 1 : 0);
                if (c.V0 != 0) {
                    c.A0 = 8;
                    c.RA = 0x801AC774;
                    SetStep_chi(c, m);
                }
            }
            // The step is read again because SetStep_chi may have just changed it. Steps 9 and
            // above skip the switch and go straight to the tail.
            c.V1 = memory.ReadU16(c.S1 + 44);
            c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                // Reads the 4-byte entry at 0x801A0000 - 0x4C64 + step*4 and switches on the
                // address it holds; for example, step 2 reads the word 8 bytes past the table
                // start.
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At - 0x4C64);
                switch (c.V0) {
                    // Step set-up: initializes the record from the data at 0x80180718 and zeroes
                    // the selector at 86 that the tail reads.
                    case 0x801AC7A0:
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 0x718;
                        c.RA = 0x801AC7B0;
                        InitializeEntity_chi(c, m);
                        memory.WriteU16(c.S1 + 86, 0);
                        break;
                    // Calls the routine at 0x801A169C with A0 = 0x801817F4 and moves to step 2
                    // only when bit 0 of its result is set; otherwise this case runs again on the
                    // next call.
                    case 0x801AC7B8:
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 0x17F4;
                        c.RA = 0x801AC7C8;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A169C);
                        c.V0 = c.V0 & 1;
                        if (c.V0 != 0) {
                            c.A0 = 2;
                            c.RA = 0x801AC7DC;
                            SetStep_chi(c, m);
                        }
                        break;
                    // Drift step. Sub-step 0 chooses a signed offset into 148 from the index at
                    // 48, then moves to sub-step 1.
                    case 0x801AC7E4:
                        c.V0 = memory.ReadU16(c.S1 + 46);
                        if (c.V0 == 0) {
                            // Offset = ±(2*index - 9)^2 pushed 24 from zero, minus 15, plus
                            // (Random & 31), and it is negative for index below 5. Index 2: -5,
                            // 25, -25, -49, -64, so -64..-33. Index 7: 5, 25, 49, 34, so 34..65.
                            c.V1 = memory.ReadU16(c.S1 + 48);
                            c.V0 = c.V1 << 1;
                            c.S0 = c.V0 - 9;
                            {var v = (long)((int)c.S0 * (long)(int)c.S0); c.LO = (uint)(v);c.HI=(uint)(v >> 32);}
                            c.V1 = (uint)(c.V1 < 5 ? 1 : 0);
                            // LO holds the low 32 bits of the signed square; HI is not used.
                            c.S0 = c.LO;
                            if (c.V1 != 0) {
                                c.S0 = 0 - c.S0;
                            }
                            // Moves the value 24 further from zero in its own direction; zero
                            // counts as non-positive and becomes -24.
                            if ((int)(c.S0) > 0) {
                                c.S0 = c.S0 + 0x18;
                            } else {
                                c.S0 = c.S0 - 0x18;
                            }
                            c.RA = 0x801AC838;
                            Random_chi(c, m);
                            // The -15 plus a 0..31 random term spreads the result over a window 32
                            // wide.
                            c.A0 = c.S0 - 0xF;
                            c.V0 = c.V0 & 0x1F;
                            c.V1 = memory.ReadU16(c.S1 + 46);
                            c.S0 = c.A0 + c.V0;
                            memory.WriteU16(c.S1 + 148, (ushort)c.S0);
                            c.V1 = c.V1 + 1;
                            memory.WriteU16(c.S1 + 46, (ushort)c.V1);
                        }
                        // Every call of this step animates with the data at 0x801818EC and calls
                        // UnkCollisionFunc2_chi with 0x80181804 before measuring the distance.
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 0x18EC;
                        c.A1 = c.S1;
                        c.RA = 0x801AC864;
                        AnimateEntity_chi(c, m);
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 0x1804;
                        c.RA = 0x801AC874;
                        UnkCollisionFunc2_chi(c, m);
                        // 188*index is built as ((3*index) << 4 - index) << 2. Subtracting it and
                        // reading at -0xBA (188 - 2) fetches the halfword at offset 2 of the
                        // record (index+1)*188 bytes back; index 1 reads S1 - 374.
                        c.V1 = memory.ReadU16(c.S1 + 48);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.S0 = c.S1 - c.V0;
                        c.A0 = (uint)(short)memory.ReadU16(c.S0 - 0xBA);
                        c.V0 = (uint)(short)memory.ReadU16(c.S1 + 148);
                        c.V1 = (uint)(short)memory.ReadU16(c.S1 + 2);
                        // Distance d = that halfword + own offset at 148 - own halfword at 2, all
                        // sign-extended.
                        c.S0 = c.A0 + c.V0;
                        c.S0 = c.S0 - c.V1;
                        if ((int)(c.S0) >= 0) {
                            c.V1 = c.S0;
                        } else {
                            c.V1 = c.S0;
                            c.V1 = 0 - c.V1;
                        }
                        // When |d| is below 2, the sub-step drops back to 0 so a fresh offset is
                        // chosen on the next call; otherwise d is scaled into the word at 8.
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = memory.ReadU16(c.S1 + 46);
                            c.V0 = c.V0 - 1;
                            memory.WriteU16(c.S1 + 46, (ushort)c.V0);
                        } else {
                            if ((int)(c.S0) > 0) {
                                // ±(|d| << 12) equals d << 12. Adding 3 before the arithmetic
                                // shift rounds negatives toward zero like signed division by 4: d
                                // = -10 gives -40960, then -10240, so 8 receives d*1024.
                                c.V0 = c.V1 << 12;
                            } else {
                                c.V0 = c.V1 << 12;
                                c.V0 = 0 - c.V0;
                            }
                            if ((int)(c.V0) < 0) {
                                c.V0 = c.V0 + 3;
                            }
                            c.V0 = (uint)((int)(c.V0) >> 2);
                            memory.WriteU32(c.S1 + 8, c.V0);
                        }
                        break;
                    // Sub-step 1 counts the timer at 140 down. Once the timer is already zero, it
                    // advances to sub-step 2 and plays that animation in the same call.
                    case 0x801AC8F8:
                        c.V1 = memory.ReadU16(c.S1 + 46);
                        c.V0 = 1;
                        if (c.V1 == c.V0) {
                            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 140);
                            if (c.V0 == 0) {
                                c.V1 = c.V0;
                                c.V0 = memory.ReadU16(c.S1 + 46);
                                c.V0 = c.V0 + 1;
                                memory.WriteU16(c.S1 + 46, (ushort)c.V0);
                                animateSubStepTwo = true;
                            } else {
                                c.V1 = c.V0;
                                c.V0 = c.V1 - 1;
                                memory.WriteU16(c.S1 + 140, (ushort)c.V0);
                            }
                        } else {
                            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                            if (c.V0 != 0) {
                                // Sub-step 0 animates with 0x801818EC. A nonzero byte at 144 picks
                                // a 16-bit delay from the table at 0x80181946 + 2*byte into 140,
                                // clears the byte so it is used once, and sets sub-step 1.
                                if (c.V1 == 0) {
                                    c.A0 = 0x80180000;
                                    c.A0 = c.A0 + 0x18EC;
                                    c.A1 = c.S1;
                                    c.RA = 0x801AC94C;
                                    AnimateEntity_chi(c, m);
                                    c.V0 = memory.ReadU8(c.S1 + 144);
                                    if (c.V0 == 0) {
                                        c.V0 = c.V0 << 1;
                                    } else {
                                        c.V0 = c.V0 << 1;
                                        c.At = 0x80180000;
                                        c.At = c.At + c.V0;
                                        c.V0 = memory.ReadU16(c.At + 0x1946);
                                        c.A0 = 1;
                                        memory.WriteU8(c.S1 + 144, 0);
                                        memory.WriteU16(c.S1 + 140, (ushort)c.V0);
                                        c.RA = 0x801AC978;
                                        SetSubStep_chi(c, m);
                                    }
                                }
                            } else {
                                c.V0 = 2;
                                // Sub-steps 2 and 3 only set flags. Other sub-step values do no
                                // sub-step work but still reach the byte-145 check below.
                                if (c.V1 == c.V0) {
                                    c.V0 = 3;
                                    animateSubStepTwo = true;
                                } else {
                                    c.V0 = 3;
                                    animateSubStepThree = c.V1 == c.V0;
                                }
                            }
                        }
                        // When AnimateEntity_chi returns 0 with the data at 0x80181888, the entity
                        // moves to sub-step 3. Sound 0x6D2 plays whenever the word at 80, read
                        // after that call, equals 10.
                        if (animateSubStepTwo) {
                            c.A0 = 0x80180000;
                            c.A0 = c.A0 + 0x1888;
                            c.A1 = c.S1;
                            c.RA = 0x801AC9BC;
                            AnimateEntity_chi(c, m);
                            if (c.V0 == 0) {
                                c.A0 = 3;
                                c.RA = 0x801AC9CC;
                                SetSubStep_chi(c, m);
                            }
                            c.V1 = memory.ReadU32(c.S1 + 80);
                            c.V0 = 0xA;
                            if (c.V1 == c.V0) {
                                c.A0 = 0x6D2;
                                c.RA = 0x801AC9E4;
                                PlaySfxPositional_chi(c, m);
                            }
                        }
                        // When the animation at 0x801818CC returns 0, the step goes back to 2.
                        if (animateSubStepThree) {
                            c.A0 = 0x80180000;
                            c.A0 = c.A0 + 0x18CC;
                            c.A1 = c.S1;
                            c.RA = 0x801AC9FC;
                            AnimateEntity_chi(c, m);
                            if (c.V0 == 0) {
                                c.A0 = 2;
                                c.RA = 0x801ACA0C;
                                SetStep_chi(c, m);
                            }
                        }
                        // When bit 0x80 of byte 72 is set, byte 145 of the record (index+1)*188
                        // bytes back is incremented; the extra 0xBC supplies the +1. Because only
                        // a byte is stored, 255 wraps to 0.
                        c.V0 = memory.ReadU8(c.S1 + 72);
                        c.V0 = c.V0 & 0x80;
                        if (c.V0 != 0) {
                            c.V0 = memory.ReadU16(c.S1 + 48);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = c.V1 << 4;
                            c.V1 = c.V1 - c.V0;
                            c.V1 = c.V1 << 2;
                            c.V1 = c.V1 + 0xBC;
                            c.S0 = c.S1 - c.V1;
                            c.V0 = memory.ReadU8(c.S0 + 145);
                            c.V0 = c.V0 + 1;
                            memory.WriteU8(c.S0 + 145, (byte)c.V0);
                        }
                        break;
                    // Sub-step 0 arms a countdown of index*8 + 8 in 140. Index 3 gives 32, and the
                    // first decrement happens in the same call, so the spawn comes on the 32nd
                    // call of this step.
                    case 0x801ACA58:
                        c.V0 = memory.ReadU16(c.S1 + 46);
                        if (c.V0 == 0) {
                            c.V1 = memory.ReadU16(c.S1 + 46);
                            c.V0 = memory.ReadU16(c.S1 + 48);
                            c.V1 = c.V1 + 1;
                            c.V0 = c.V0 << 3;
                            c.V0 = c.V0 + 8;
                            memory.WriteU16(c.S1 + 140, (ushort)c.V0);
                            memory.WriteU16(c.S1 + 46, (ushort)c.V1);
                        }
                        c.V0 = memory.ReadU16(c.S1 + 140);
                        c.V0 = c.V0 - 1;
                        memory.WriteU16(c.S1 + 140, (ushort)c.V0);
                        // Shifting left 16 tests only the low half. A timer that was already 0
                        // becomes 0xFFFF and keeps counting instead of firing.
                        c.V0 = c.V0 << 16;
                        if (c.V0 == 0) {
                            c.A0 = 0x80080000;
                            c.A0 = c.A0 - 0x27A8;
                            c.A1 = c.A0 + 0x1780;
                            c.RA = 0x801ACAB0;
                            // Spawns a follow-on entity using the range in A0 and A1. If
                            // allocation returns 0, only the spawn is skipped; the sound and
                            // self-destruction still happen.
                            AllocEntity_chi(c, m);
                            c.S0 = c.V0;
                            if (c.S0 == 0) {
                                c.A0 = 2;
                            } else {
                                c.A0 = 2;
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 0x801ACAC8;
                                CreateEntityFromEntity_chi(c, m);
                                // The new record gets index 2 at 48 and its halfword at 6 reduced
                                // by 12.
                                c.V0 = memory.ReadU16(c.S0 + 6);
                                c.V1 = 2;
                                memory.WriteU16(c.S0 + 48, (ushort)c.V1);
                                c.V0 = c.V0 - 12;
                                memory.WriteU16(c.S0 + 6, (ushort)c.V0);
                            }
                            c.A0 = 0x655;
                            c.RA = 0x801ACAE4;
                            PlaySfxPositional_chi(c, m);
                            c.A0 = c.S1;
                            c.RA = 0x801ACAEC;
                            // After this call the record must not be written, so destroyed skips
                            // the tail.
                            DestroyEntity_chi(c, m);
                            destroyed = true;
                        }
                        break;
                    // This table target does no step work and leaves the tail to run.
                    case 0x801ACAF4:
                        break;
                    default:
                        // Any other table address is handed to Dispatcher.Call, and the method
                        // returns right after, skipping the tail.
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // The signed selector at 86 indexes a byte table at 0x8018190E. That byte picks a
            // 4-byte entry at 0x80181920 + 4*byte, so byte 3 gives 0x8018192C. The first two entry
            // bytes are sign-extended into 16 and 18; the last two are copied raw into 70 and 71.
            if (!destroyed) {
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 86);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU8(c.At + 0x190E);
                c.V1 = 0x80180000;
                c.V1 = c.V1 + 0x1920;
                c.V0 = c.V0 << 2;
                c.V1 = c.V0 + c.V1;
                c.V0 = memory.ReadU8(c.V1);
                c.V1 = c.V1 + 1;
                // Shifting left then arithmetically right by 24 sign-extends the byte: 0xFE
                // becomes -2 and is stored as 0xFFFE.
                c.V0 = c.V0 << 24;
                c.V0 = (uint)((int)(c.V0) >> 24);
                memory.WriteU16(c.S1 + 16, (ushort)c.V0);
                c.V0 = memory.ReadU8(c.V1);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 << 24;
                c.V0 = (uint)((int)(c.V0) >> 24);
                memory.WriteU16(c.S1 + 18, (ushort)c.V0);
                c.V0 = memory.ReadU8(c.V1);
                memory.WriteU8(c.S1 + 70, (byte)c.V0);
                c.V0 = memory.ReadU8(c.V1 + 1);
                memory.WriteU8(c.S1 + 71, (byte)c.V0);
            }
            // Restores RA, S1 and S0 from the slots written at entry and releases the 40 bytes.
            c.RA = memory.ReadU32(c.SP + 32);
            c.S1 = memory.ReadU32(c.SP + 28);
            c.S0 = memory.ReadU32(c.SP + 24);
            c.SP = c.SP + 40;
        }

        /// <summary>
        /// Per-call update for the dart entity passed in A0 and held in S2. Step 0 also sets
        /// flying, so the first movement happens in the same call as set-up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityVenusWeedDart(CpuContext c, IMemory m) {
            var memory = (PSMemory)m;
            bool flying = false;
            bool attached = false;
            bool expiring = false;
            // 72-byte stack area. S2, RA, S1 and S0 are saved at 64, 68, 60 and 56, and the buffer
            // from SP+16 is filled by the probe call and read at 16, 40 and 48.
            c.SP = c.SP - 72;
            memory.WriteU32(c.SP + 64, c.S2);
            c.S2 = c.A0;
            memory.WriteU32(c.SP + 68, c.RA);
            memory.WriteU32(c.SP + 60, c.S1);
            memory.WriteU32(c.SP + 56, c.S0);
            // Step 1 flies, step 0 initializes and then flies, step 2 is attached and step 3 is
            // expiring. Any other step only reaches the final bit-0x100 check.
            c.V1 = memory.ReadU16(c.S2 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                flying = true;
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        // The angle is the signed halfword at 30. Set-up also sets 86 to 0x37 and
                        // byte 25 to 4.
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 0x724;
                        c.RA = 0x801ACBD8;
                        InitializeEntity_chi(c, m);
                        c.S0 = (uint)(short)memory.ReadU16(c.S2 + 30);
                        c.V0 = 0x37;
                        memory.WriteU16(c.S2 + 86, (ushort)c.V0);
                        c.V0 = 4;
                        memory.WriteU8(c.S2 + 25, (byte)c.V0);
                        c.A0 = c.S0;
                        c.RA = 0x801ACBF4;
                        // The rcos and rsin results go to two places: times 3 then shifted right
                        // 11 into 16 and 18, and shifted right 9 into 148 and 150, which is the
                        // probe offset. The shifts are logical, but only bits 11..26 or 9..24 are
                        // stored, so the stored halfwords equal an arithmetic shift.
                        SoTN_main.rcos(c, m);
                        c.A0 = c.S0;
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 >> 11;
                        memory.WriteU16(c.S2 + 16, (ushort)c.V1);
                        c.RA = 0x801ACC0C;
                        SoTN_main.rsin(c, m);
                        c.A0 = c.S0;
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 >> 11;
                        memory.WriteU16(c.S2 + 18, (ushort)c.V1);
                        c.RA = 0x801ACC24;
                        SoTN_main.rcos(c, m);
                        c.A0 = c.S0;
                        c.V0 = c.V0 >> 9;
                        memory.WriteU16(c.S2 + 148, (ushort)c.V0);
                        c.RA = 0x801ACC34;
                        SoTN_main.rsin(c, m);
                        c.V0 = c.V0 >> 9;
                        memory.WriteU16(c.S2 + 150, (ushort)c.V0);
                        c.V0 = 0x8000;
                        // Starting speed in 152 is 0x8000.
                        memory.WriteU32(c.S2 + 152, c.V0);
                        flying = true;
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        attached = true;
                    } else {
                        c.V0 = 3;
                        expiring = c.V1 == c.V0;
                    }
                }
            }
            if (flying) {
                // Velocity at 8 and 12 is speed times the rcos or rsin value, arithmetically
                // shifted right 12. S1 holds the speed from before this call's acceleration, so
                // any increase takes effect on the next call.
                c.RA = 0x801ACC4C;
                MoveEntity_chi(c, m);
                c.S0 = (uint)(short)memory.ReadU16(c.S2 + 30);
                c.S1 = memory.ReadU32(c.S2 + 152);
                c.A0 = c.S0;
                c.RA = 0x801ACC5C;
                SoTN_main.rcos(c, m);
                {var v = (long)((int)c.S1 * (long)(int)c.V0); c.LO = (uint)(v);c.HI=(uint)(v >> 32);}
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)(c.V0) >> 12);
                memory.WriteU32(c.S2 + 8, c.V0);
                c.RA = 0x801ACC74;
                SoTN_main.rsin(c, m);
                {var v = (long)((int)c.S1 * (long)(int)c.V0); c.LO = (uint)(v);c.HI=(uint)(v >> 32);}
                // Speed at 152 grows by the acceleration at 156, and the acceleration grows by
                // (index+1) << 11. With index 1 it adds 0x1000 per call, so from 0 it reaches the
                // 0x10000 cap after 16 calls.
                c.V0 = memory.ReadU32(c.S2 + 152);
                c.A0 = memory.ReadU32(c.S2 + 156);
                c.V1 = memory.ReadU16(c.S2 + 48);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 + 1;
                memory.WriteU32(c.S2 + 152, c.V0);
                c.V0 = memory.ReadU32(c.S2 + 156);
                c.V1 = c.V1 << 11;
                c.V1 = c.V1 + c.V0;
                memory.WriteU32(c.S2 + 156, c.V1);
                c.V0 = c.LO;
                c.V0 = (uint)((int)(c.V0) >> 12);
                memory.WriteU32(c.S2 + 12, c.V0);
                // Acceleration is capped at 0x10000 and speed at 0x60000, both by signed compares.
                c.V0 = 0x10000;
                c.V1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V1 != 0) {
                    memory.WriteU32(c.S2 + 156, c.V0);
                }
                c.V0 = memory.ReadU32(c.S2 + 152);
                c.V1 = 0x60000;
                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0) {
                    // Calls the routine whose address is stored at 0x80040000 - 0x3844. It
                    // receives the point (halfword 2 + offset 148, halfword 6 + offset 150), A3 =
                    // 0 and the stack buffer in A2.
                    c.A2 = c.SP + 0x10;
                } else {
                    c.A2 = c.SP + 0x10;
                    memory.WriteU32(c.S2 + 152, c.V1);
                }
                c.A3 = 0;
                c.V1 = (uint)(short)memory.ReadU16(c.S2 + 2);
                c.V0 = (uint)(short)memory.ReadU16(c.S2 + 6);
                c.A1 = (uint)(short)memory.ReadU16(c.S2 + 150);
                c.A0 = (uint)(short)memory.ReadU16(c.S2 + 148);
                c.A1 = c.V0 + c.A1;
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 0x3844);
                c.A0 = c.V1 + c.A0;
                c.RA = 0x801ACD04;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // Bit 0 of the first buffer word marks a hit. The hit plays 0x64A and adjusts 6 by
                // the buffer halfword at 24 when the word at 12 is positive, or at 32 when it is
                // negative, and by neither when it is zero. It then sets a 32-call timer in 140,
                // clears 60 and moves to step 3.
                c.V0 = memory.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    c.A0 = 0x64A;
                    c.RA = 0x801ACD20;
                    PlaySfxPositional_chi(c, m);
                    c.V0 = memory.ReadU32(c.S2 + 12);
                    if ((int)(c.V0) > 0) {
                        c.V0 = memory.ReadU16(c.S2 + 6);
                        c.V1 = memory.ReadU16(c.SP + 40);
                        c.V0 = c.V0 + c.V1;
                        memory.WriteU16(c.S2 + 6, (ushort)c.V0);
                        c.V0 = memory.ReadU32(c.S2 + 12);
                    }
                    if ((int)(c.V0) >= 0) {
                        c.A0 = 3;
                    } else {
                        c.A0 = 3;
                        c.V0 = memory.ReadU16(c.S2 + 6);
                        c.V1 = memory.ReadU16(c.SP + 48);
                        c.V0 = c.V0 + c.V1;
                        memory.WriteU16(c.S2 + 6, (ushort)c.V0);
                    }
                    c.V0 = 0x20;
                    memory.WriteU16(c.S2 + 60, 0);
                    memory.WriteU16(c.S2 + 140, (ushort)c.V0);
                    c.RA = 0x801ACD78;
                    SetStep_chi(c, m);
                }
                // Bit 0x80 of byte 72 moves the dart to step 2 and stores in 148 and 150 the
                // differences between the halfwords at 0x800733DA and 0x800733DE and the current 2
                // and 6. This check runs after the hit check, so if both fire in one call, step 2
                // and a zero timer win.
                c.V0 = memory.ReadU8(c.S2 + 72);
                c.V0 = c.V0 & 0x80;
                if (c.V0 == 0) {
                    c.A0 = 2;
                } else {
                    c.A0 = 2;
                    c.V0 = 0x80070000;
                    c.V0 = memory.ReadU16(c.V0 + 0x33DA);
                    c.V1 = memory.ReadU16(c.S2 + 2);
                    c.V0 = c.V0 - c.V1;
                    memory.WriteU16(c.S2 + 148, (ushort)c.V0);
                    c.V0 = 0x80070000;
                    c.V0 = memory.ReadU16(c.V0 + 0x33DE);
                    c.V1 = memory.ReadU16(c.S2 + 6);
                    memory.WriteU16(c.S2 + 140, 0);
                    memory.WriteU16(c.S2 + 60, 0);
                    c.V0 = c.V0 - c.V1;
                    memory.WriteU16(c.S2 + 150, (ushort)c.V0);
                    c.RA = 0x801ACDC4;
                    SetStep_chi(c, m);
                }
            }
            if (attached) {
                // While bit 0x8000 of 22 is clear, 22 becomes 0x20B + counter (at most 0x219) and
                // the counter at 140 increases by one. Counter 14 gives 0x219, and from 15 on 22
                // stays 0x219.
                c.V0 = memory.ReadU16(c.S2 + 0x16);
                c.V0 = c.V0 & 0x8000;
                if (c.V0 == 0) {
                    c.V0 = memory.ReadU16(c.S2 + 0x8C);
                    c.V1 = c.V0 + 0x20B;
                    memory.WriteU16(c.S2 + 0x16, (ushort)c.V1);
                    c.V1 = memory.ReadU16(c.S2 + 0x16);
                    c.V0 = c.V0 + 1;
                    c.V1 = (uint)(c.V1 < 0x21A ? 1 : 0);
                    if (c.V1 != 0) {
                        memory.WriteU16(c.S2 + 0x8C, (ushort)c.V0);
                    } else {
                        memory.WriteU16(c.S2 + 0x8C, (ushort)c.V0);
                        c.V0 = 0x219;
                        memory.WriteU16(c.S2 + 0x16, (ushort)c.V0);
                    }
                }
                // Bit 0x100 is set once the counter reaches 0x31 (49), which is the 49th attached
                // call when counting from 0. While bit 0x8000 of 22 is set, the counter stops and
                // this cannot fire.
                c.V0 = (uint)(short)memory.ReadU16(c.S2 + 0x8C);
                c.V0 = (uint)((int)c.V0 < 0x31 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = memory.ReadU32(c.S2 + 0x34);
                    c.V0 = c.V0 | 0x100;
                    memory.WriteU32(c.S2 + 0x34, c.V0);
                }
                // Position is those two halfwords minus the differences saved on attaching, so the
                // dart keeps the same relative placement to them.
                c.V0 = 0x80070000;
                c.V0 = memory.ReadU16(c.V0 + 0x33DA);
                c.V1 = memory.ReadU16(c.S2 + 0x94);
                c.V0 = c.V0 - c.V1;
                memory.WriteU16(c.S2 + 2, (ushort)c.V0);
                c.V0 = 0x80070000;
                c.V0 = memory.ReadU16(c.V0 + 0x33DE);
                c.V1 = memory.ReadU16(c.S2 + 0x96);
                c.V0 = c.V0 - c.V1;
                memory.WriteU16(c.S2 + 6, (ushort)c.V0);
            }
            if (expiring) {
                // Counts 140 down from the 32 set on a hit, testing only the low 16 bits, so a
                // timer that is already zero wraps rather than firing.
                c.V0 = memory.ReadU16(c.S2 + 0x8C);
                c.V0 = c.V0 - 1;
                memory.WriteU16(c.S2 + 0x8C, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0) {
                    c.V0 = memory.ReadU32(c.S2 + 0x34);
                    c.V0 = c.V0 | 0x100;
                    memory.WriteU32(c.S2 + 0x34, c.V0);
                }
            }
            // Bit 0x100, whether set above or already present on entry, spawns an entity with
            // index 0 at 48 and destroys the dart. A failed allocation skips only the spawn.
            c.V0 = memory.ReadU32(c.S2 + 0x34);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) {
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 0x27A8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801ACEB4;
                AllocEntity_chi(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 2;
                } else {
                    c.A0 = 2;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 0x801ACECC;
                    CreateEntityFromEntity_chi(c, m);
                    memory.WriteU16(c.S0 + 0x30, 0);
                }
                c.A0 = c.S2;
                c.RA = 0x801ACED8;
                DestroyEntity_chi(c, m);
            }
            c.RA = memory.ReadU32(c.SP + 68);
            c.S2 = memory.ReadU32(c.SP + 64);
            c.S1 = memory.ReadU32(c.SP + 60);
            c.S0 = memory.ReadU32(c.SP + 56);
            c.SP = c.SP + 72;
        }

        /// <summary>
        /// Per-call update for the spike entity passed in A0 and held in S0; its parent record
        /// pointer is at 164. Both update and destroy can happen in the set-up call itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityVenusWeedSpike(CpuContext c, IMemory m) {
            var memory = (PSMemory)m;
            bool update = false;
            bool destroy = false;
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 24, c.RA);
            memory.WriteU32(c.SP + 20, c.S1);
            // Step 0 clears 60 and sets 22 to 0x8224, whose low 12 bits 0x224 start the counter.
            // It also sets bits 0x200000 and 0x2000 in the flags at 52.
            c.V1 = memory.ReadU16(c.S0 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x70C;
                c.RA = 0x801ACF38;
                InitializeEntity_chi(c, m);
                c.A1 = 0x200000;
                c.A1 = c.A1 | 0x2000;
                c.A0 = 4;
                c.V0 = memory.ReadU32(c.S0 + 52);
                c.V1 = 0x8224;
                memory.WriteU16(c.S0 + 60, 0);
                memory.WriteU16(c.S0 + 22, (ushort)c.V1);
                c.V0 = c.V0 | c.A1;
                memory.WriteU32(c.S0 + 52, c.V0);
                // Calls the routine stored at 0x80040000 - 0x3848 with 4 and 5. Its result,
                // sign-extended from 16 bits, is an index, and -1 destroys the spike at once.
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 0x3848);
                c.A1 = 5;
                c.RA = 0x801ACF70;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)(c.V0) >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    destroy = true;
                } else {
                    // The record address is index*52 + 0x80086FEC, with 52*index built as
                    // ((3*index) << 2 + index) << 2; index 2 gives 0x80087054. The index goes to
                    // 100, the address to 124, and bit 0x800000 is set in 52.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.T0 = c.V0 + c.V1;
                    c.A1 = c.T0;
                    c.S1 = memory.ReadU32(c.S0 + 164);
                    c.V0 = memory.ReadU32(c.S0 + 52);
                    c.V1 = 0x800000;
                    memory.WriteU32(c.S0 + 100, c.A0);
                    memory.WriteU32(c.S0 + 124, c.A1);
                    // S1 moves to the record 188 bytes before the parent, which is passed with the
                    // record address to SetupPrimsForEntitySpriteParts. Its V0 result is the first
                    // destination node.
                    c.S1 = c.S1 - 0xBC;
                    c.A0 = c.S1;
                    c.V0 = c.V0 | c.V1;
                    memory.WriteU32(c.S0 + 52, c.V0);
                    c.RA = 0x801ACFCC;
                    SetupPrimsForEntitySpriteParts(c, m);
                    // Walks the source list at 124 of that earlier record and the destination list
                    // together. Each 52-byte node is copied as three 16-byte blocks plus one word,
                    // and the destination halfword at 38 becomes the source's plus one.
                    c.T1 = memory.ReadU32(c.S1 + 124);
                    if (c.T1 == 0) {
                        c.T0 = c.V0;
                    } else {
                        c.T0 = c.V0;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.T3 = memory.ReadU32(c.T0);
                            c.A3 = c.T0;
                            c.A2 = c.T1;
                            c.T2 = c.T1 + 48;
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V0 = memory.ReadU32(c.A2);
                                c.V1 = memory.ReadU32(c.A2 + 4);
                                c.A0 = memory.ReadU32(c.A2 + 8);
                                c.A1 = memory.ReadU32(c.A2 + 12);
                                memory.WriteU32(c.A3, c.V0);
                                memory.WriteU32(c.A3 + 4, c.V1);
                                memory.WriteU32(c.A3 + 8, c.A0);
                                memory.WriteU32(c.A3 + 12, c.A1);
                                c.A2 = c.A2 + 16;
                                if (c.A2 == c.T2) {
                                    break;
                                }
                                c.A3 = c.A3 + 16;
                            }
                            c.A3 = c.A3 + 16;
                            c.V0 = memory.ReadU32(c.A2);
                            memory.WriteU32(c.A3, c.V0);
                            // Putting the saved link word back keeps the destination chain intact
                            // after the copy overwrote it with the source's link.
                            memory.WriteU32(c.T0, c.T3);
                            c.V0 = memory.ReadU16(c.T1 + 38);
                            c.V0 = c.V0 + 1;
                            memory.WriteU16(c.T0 + 38, (ushort)c.V0);
                            // Both lists advance through their first word, and the loop stops when
                            // the source list ends.
                            c.T1 = memory.ReadU32(c.T1);
                            if (c.T1 == 0) {
                                break;
                            }
                            c.T0 = c.T3;
                        }
                        c.T0 = c.T3;
                    }
                    // S1 returns to the parent. The halfword at 86 is copied from it, and 36
                    // becomes the parent's value plus one.
                    c.S1 = c.S1 + 188;
                    c.V0 = memory.ReadU16(c.S1 + 86);
                    memory.WriteU16(c.S0 + 86, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.S1 + 36);
                    c.V0 = c.V0 + 1;
                    memory.WriteU16(c.S0 + 36, (ushort)c.V0);
                    update = true;
                }
            } else {
                // Step 1 runs the update, and any step other than 0 or 1 destroys the spike.
                c.V0 = 1;
                update = c.V1 == c.V0;
                destroy = !update;
            }
            if (update) {
                // Writes the low 12 bits of 22 into halfword 14 and 2 into halfword 50 of every
                // node in the list at 124; a zero list head skips the loop.
                c.V0 = memory.ReadU16(c.S0 + 22);
                c.T0 = memory.ReadU32(c.S0 + 124);
                if (c.T0 == 0) {
                    c.V0 = c.V0 & 0xFFF;
                } else {
                    c.V0 = c.V0 & 0xFFF;
                    c.V1 = 2;
                    do {
                        Interrupts.Poll(c, m);
                        memory.WriteU16(c.T0 + 14, (ushort)c.V0);
                        memory.WriteU16(c.T0 + 50, (ushort)c.V1);
                        c.T0 = memory.ReadU32(c.T0);
                    } while (c.T0 != 0);
                }
                // Each call increments 22 and copies 86 from the parent again. The spike ends when
                // the low 12 bits reach 0x233, which is 15 calls after 0x224 with nodes given
                // 0x224 to 0x232, or earlier when the parent's halfword at 38 is not 0x2A.
                c.S1 = memory.ReadU32(c.S0 + 164);
                c.V0 = memory.ReadU16(c.S0 + 22);
                c.V1 = memory.ReadU16(c.S1 + 86);
                c.V0 = c.V0 + 1;
                memory.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = c.V0 & 0xFFF;
                c.V0 = (uint)((int)c.V0 < 0x233 ? 1 : 0);
                if (c.V0 == 0) {
                    memory.WriteU16(c.S0 + 86, (ushort)c.V1);
                    destroy = true;
                } else {
                    memory.WriteU16(c.S0 + 86, (ushort)c.V1);
                    c.V1 = memory.ReadU16(c.S1 + 38);
                    c.V0 = 0x2A;
                    destroy = c.V1 != c.V0;
                }
            }
            // Destruction runs last, after every write to the record.
            if (destroy) {
                c.A0 = c.S0;
                c.RA = 0x801AD0D4;
                DestroyEntity_chi(c, m);
            }
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
    }
}
