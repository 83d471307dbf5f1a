/*
 * Two per-frame update routines for entities in emulated memory, each getting the entity address
 * in A0 and reading and writing fields at fixed offsets from it. UpdateSubEntityWings copies
 * position and a halfword from a record whose pointer it stores in the entity on first use. It
 * turns a key from that record into an animation frame and a direction through two lookups, and
 * sets its +36 halfword from a global word that UpdateServantSitOnShoulder can write.
 * UpdateServantSitOnShoulder computes a target point from global halfwords, then runs a state
 * machine chosen by the step halfword at +44. Its states are steering toward the point, countdown
 * and count-up timers that switch animation frames, and a launch that moves by velocity with a
 * falling vertical speed. Most states end in a shared tail that stores the animation result in a
 * global word, which a later frame's launch state tests.
 */
namespace Recompiled;

public static partial class SoTN_tt_002 {
    /// <summary>
    /// Updates the entity whose address arrives in A0. The address is kept in S1 across the calls,
    /// since S registers are saved and restored by convention while argument registers are not.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdateSubEntityWings(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory _m = (ZalriVel.Runtime.Memory.PSMemory) m;
        // Opens a 32-byte stack frame: S1, RA and S0 go to offsets 20, 24 and 16 and are reloaded
        // at the end, so the caller's values survive the calls below.
        c.SP = c.SP - 32u;
        _m.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        _m.WriteU32(c.SP + 24, c.RA);
        _m.WriteU32(c.SP + 16, c.S0);
        // A zero step at +44 marks first use. The entity is initialized, the record pointer is
        // stored at +124, and the step becomes 1, so this block runs once until something resets
        // the step.
        c.V0 = (uint) _m.ReadU16(c.S1 + 44);
        if (c.V0 == 0u) {
            c.RA = 2149018520u;
            ExecuteAbilityInitialize_tt_002(c, m);
            c.V0 = (uint) _m.ReadU16(c.S1 + 44);
            // The record pointer is 2147942400 + 14024, stored as a full word at +124; every
            // record read below goes through that stored word.
            c.V1 = 2147942400u;
            c.V1 = c.V1 + 14024u;
            _m.WriteU32(c.S1 + 124, c.V1);
            c.V0 = c.V0 + 1u;
            _m.WriteU16(c.S1 + 44, (ushort) c.V0);
        }

        // Words 0 and 4 of the record are copied into entity words 0 and 4, and record halfword 20
        // into entity halfword 20, on every call, so the entity follows the record instead of
        // keeping its own values.
        c.V0 = _m.ReadU32(c.S1 + 124);
        c.V1 = _m.ReadU32(c.S1 + 124);
        c.V0 = _m.ReadU32(c.V0);
        _m.WriteU32(c.S1, c.V0);
        c.V0 = _m.ReadU32(c.V1 + 4);
        c.V1 = _m.ReadU32(c.S1 + 124);
        c.A0 = 6u;
        _m.WriteU32(c.S1 + 4, c.V0);
        c.V0 = (uint) _m.ReadU16(c.V1 + 20);
        c.V1 = _m.ReadU32(c.S1 + 124);
        c.A1 = 2148990976u;
        c.A1 = c.A1 + 11052u;
        _m.WriteU16(c.S1 + 20, (ushort) c.V0);
        // The lookup key is the record word at +76.
        c.V1 = _m.ReadU32(c.V1 + 76);
        // Linear search of 40 words starting at 2148990976 + 11052. A0 counts 6..45 and V0 = A0 -
        // 6 is the index of the match; with no match the loop stops at A0 = 46 and yields index
        // 40. A match on the third word leaves A0 = 8, index 2.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = _m.ReadU32(c.A1);
            if (c.V1 == c.V0) {
                c.V0 = c.A0 - 6u;
                break;
            }
            c.V0 = c.A0 - 6u;
            c.A0 = c.A0 + 1u;
            c.V0 = (uint)((int)c.A0 < 46 ? 1 : 0);
            if (c.V0 == 0u) {
                c.A1 = c.A1 + 4u;
                c.V0 = c.A0 - 6u;
                break;
            }
            c.A1 = c.A1 + 4u;
        }

        // The index times 4 addresses 4-byte records at 2148990976 + 9064. The first signed
        // halfword becomes the frame in A1, and the second, in S0, picks the direction of the +36
        // adjustment; index 2 reads base + 9072 and base + 9074.
        c.V0 = (uint) ((int)c.V0 << 2);

        c.At = 2148990976u;
        c.At = c.At + c.V0;
        c.A1 = (uint) (short) _m.ReadU16(c.At + 9064);
        c.At = 2148990976u;
        c.At = c.At + c.V0;
        c.S0 = (uint) (short) _m.ReadU16(c.At + 9066);
        // Negative frame numbers are negated, so -5 and 5 select the same frame and the sign is
        // dropped.
        if ((int)c.A1 < 0) {
            c.A1 = 0u - c.A1;
        }

        c.A0 = c.S1;
        c.RA = 2149018688u;
        SetAnimationFrame_tt_002(c, m);
        // +36 becomes the global halfword at 2149056512 - 27936 minus 1 when the second lookup
        // halfword is nonzero, plus 1 when it is zero.
        if (c.S0 != 0u) {
            c.V0 = 2149056512u;
            c.V0 = _m.ReadU16(c.V0 - 27936);
            c.V0 = c.V0 - 1u;
        } else {
            c.V0 = 2149056512u;
            c.V0 = _m.ReadU16(c.V0 - 27936);
            c.V0 = c.V0 + 1u;
        }

        _m.WriteU16(c.S1 + 36, (ushort) c.V0);
        // Advances the animation with A1 = 0 and A2 = 2148990976 + 11028, the same arguments the
        // other routine's tail passes.
        c.A0 = c.S1;
        c.A2 = 2148990976u;
        c.A2 = c.A2 + 11028u;
        c.A1 = 0u;
        c.RA = 2149018752u;
        ServantUpdateAnim_tt_002(c, m);
        c.RA = _m.ReadU32(c.SP + 24);
        c.S1 = _m.ReadU32(c.SP + 20);
        c.S0 = _m.ReadU32(c.SP + 16);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Per-frame update for the entity in A0, kept in S0. It calls a routine through a pointer in
    /// memory, may publish a +36 value, checks movement permission, computes the target point, then
    /// branches on the step at +44.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdateServantSitOnShoulder(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory _m = (ZalriVel.Runtime.Memory.PSMemory) m;

        // 24-byte frame holding S0 at +16 and RA at +20.
        c.SP = c.SP - 24u;
        _m.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A1 = 0u;
        // The routine's address is read from 2147745792 - 14220 at run time. A0 is still the
        // entity, A1 and A2 are zero, and A3 holds the address of the word at 2149056512 - 27932,
        // which the steering state tests later.
        c.V0 = 2147745792u;
        c.V0 = _m.ReadU32(c.V0 - 14220);
        c.A3 = 2149056512u;
        c.A3 = c.A3 - 27932u;
        _m.WriteU32(c.SP + 20, c.RA);
        c.A2 = 0u;
        c.RA = 2149018820u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = 2149056512u;
        c.V0 = _m.ReadU32(c.V0 - 27872);
        // When the word at 2149056512 - 27872 is nonzero, +36 is set to a global halfword minus 2
        // and copied into the word at 2149056512 - 27936. Reading +36 back as an unsigned halfword
        // keeps 16 bits: a global of 1 stores 65535 there, not -1.
        if (c.V0 != 0u) {
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU16(c.V0 + 13308);
            c.V0 = c.V0 - 2u;
            _m.WriteU16(c.S0 + 36, (ushort) c.V0);
            c.V0 = _m.ReadU16(c.S0 + 36);
            c.At = 2149056512u;
            _m.WriteU32(c.At - 27936, c.V0);
        }

        // IsMovementAllowed_tt_002 is called with A0 = 1. When it returns nonzero, steps 0 and 1
        // leave through L15 with 209, steps 2 to 8 jump to 9, and steps 9 and above stay as they
        // are.
        c.A0 = 1u;
        c.RA = 2149018880u;
        IsMovementAllowed_tt_002(c, m);
        if (c.V0 != 0u) {
            c.V1 = _m.ReadU16(c.S0 + 44);
            c.V0 = (uint) (c.V1 < 2u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 209u;
                goto L15;
            }
            c.V0 = 209u;
            c.V0 = (uint) (c.V1 < 9u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 9u;
            } else {
                c.V0 = 9u;
                _m.WriteU16(c.S0 + 44, (ushort) c.V0);
            }
        }

        // Picks the X offset kept as a halfword at 2149056512 - 27840. With halfword 13318 set it
        // is 16, or -16 when halfword 13292 is nonzero; otherwise it is -6, or 6 when 13292 is
        // nonzero. Y gets -8 in the first case and -12 in the second.
        c.V0 = 2147942400u;
        c.V0 = _m.ReadU16(c.V0 + 13318);
        if (c.V0 != 0u) {
            c.V0 = 16u;
            c.V1 = 2147942400u;
            c.V1 = _m.ReadU16(c.V1 + 13292);
            c.At = 2149056512u;
            _m.WriteU16(c.At - 27840, (ushort) c.V0);
            if (c.V1 == 0u) {
                // 4294967280 truncates to halfword 0xFFF0, which reads back signed as -16.
                c.V0 = 4294967280u;
            } else {
                c.V0 = 4294967280u;
                c.At = 2149056512u;
                _m.WriteU16(c.At - 27840, (ushort) c.V0);
            }

            // Target X is the signed halfword at 2147942400 + 13274 plus the offset, and target Y
            // is the signed halfword at +13278 minus 8; for example, 100 with offset -16 gives X =
            // 84.
            c.V0 = 2147942400u;
            c.V0 = (uint) (short) _m.ReadU16(c.V0 + 13274);
            c.A0 = 2149056512u;
            c.A0 = (uint) (short) _m.ReadU16(c.A0 - 27840);
            c.V1 = 2147942400u;
            c.V1 = (uint) (short) _m.ReadU16(c.V1 + 13278);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 - 8u;
        } else {
            c.V0 = 16u;
            c.V1 = 2147942400u;
            c.V1 = _m.ReadU16(c.V1 + 13292);
            // The -6 is stored first and replaced only when 13292 is nonzero; the 6 put in V0 on
            // the zero path is never stored.
            c.V0 = 4294967290u;
            c.At = 2149056512u;
            _m.WriteU16(c.At - 27840, (ushort) c.V0);
            if (c.V1 == 0u) {
                c.V0 = 6u;
            } else {
                c.V0 = 6u;
                c.At = 2149056512u;
                _m.WriteU16(c.At - 27840, (ushort) c.V0);
            }

            c.V0 = 2147942400u;
            c.V0 = (uint) (short) _m.ReadU16(c.V0 + 13274);
            c.A0 = 2149056512u;
            c.A0 = (uint) (short) _m.ReadU16(c.A0 - 27840);
            c.V1 = 2147942400u;
            c.V1 = (uint) (short) _m.ReadU16(c.V1 + 13278);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 - 12u;
        }

        // The target point is saved as words at 2149056512 - 27868 and -27864; the steering state
        // reads them back as signed halfwords.
        c.At = 2149056512u;
        _m.WriteU32(c.At - 27868, c.V0);
        c.At = 2149056512u;
        _m.WriteU32(c.At - 27864, c.V1);
        // Steps 11 and above skip every handler and go straight to the shared tail at L16.
        c.V1 = _m.ReadU16(c.S0 + 44);
        c.V0 = (uint) (c.V1 < 11u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto L16;
        }
        c.V0 = c.V1 << 2;

        // The step indexes a table of 4-byte handler addresses at 2148990976 + 14544, and the case
        // labels are those addresses. Which case runs therefore depends on the table contents;
        // step 3 reads base + 14556.
        c.At = 2148990976u;
        c.At = c.At + c.V0;
        c.V0 = _m.ReadU32(c.At + 14544);

        switch (c.V0) {
            // Initializes, sets frame 14, and goes to the tail without advancing the step here.
            case 2149019140u:
                c.A0 = c.S0;
                c.RA = 2149019148u;
                ExecuteAbilityInitialize_tt_002(c, m);
                c.A0 = c.S0;
                c.A1 = 14u;
                c.RA = 2149019160u;
                SetAnimationFrame_tt_002(c, m);
                c.A0 = c.S0;
                goto L17;

            // Steering: CalculateAngleToEntity_tt_002 gives the angle to the target, saved
            // sign-extended at -27852. StepAngleTowards_tt_002 gets that angle, the current
            // heading from +134 and 384; its sign-extended result goes to -27848 and +134.
            case 2149019168u:
                c.A1 = 2149056512u;
                c.A1 = (uint) (short) _m.ReadU16(c.A1 - 27868);
                c.A2 = 2149056512u;
                c.A2 = (uint) (short) _m.ReadU16(c.A2 - 27864);
                c.A0 = c.S0;
                c.RA = 2149019192u;
                CalculateAngleToEntity_tt_002(c, m);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.At = 2149056512u;
                _m.WriteU32(c.At - 27852, c.V0);
                c.A0 = 2149056512u;
                c.A0 = (uint) (short) _m.ReadU16(c.A0 - 27852);
                c.A1 = (uint) (short) _m.ReadU16(c.S0 + 134);
                c.A2 = 384u;
                c.RA = 2149019228u;
                StepAngleTowards_tt_002(c, m);
                c.A0 = c.V0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.At = 2149056512u;
                _m.WriteU32(c.At - 27848, c.A0);
                c.V0 = 2149056512u;
                c.V0 = _m.ReadU16(c.V0 - 27848);
                _m.WriteU16(c.S0 + 134, (ushort) c.V0);
                c.RA = 2149019260u;
                // Velocity comes from the heading: +12 = -(rsin << 3) and +8 = rcos << 3. With the
                // library's 4096-as-one scale, a cosine of 4096 gives +8 = 32768.
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 3;
                c.A0 = 2149056512u;
                c.A0 = _m.ReadU32(c.A0 - 27848);
                c.V0 = 0u - c.V0;
                _m.WriteU32(c.S0 + 12, c.V0);
                c.RA = 2149019284u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V0 = c.V0 << 3;
                _m.WriteU32(c.S0 + 8, c.V0);
                c.RA = 2149019300u;
                SelectAnimationFrame(c, m);
                c.A0 = c.S0;
                c.A1 = 2149056512u;
                c.A1 = _m.ReadU32(c.A1 - 27868);
                c.A2 = 2149056512u;
                c.A2 = _m.ReadU32(c.A2 - 27864);
                c.V0 = _m.ReadU32(c.S0);
                c.A3 = _m.ReadU32(c.S0 + 8);
                c.V1 = _m.ReadU32(c.S0 + 4);
                c.T0 = _m.ReadU32(c.S0 + 12);
                // Position words 0 and 4 advance by the new velocities at 8 and 12.
                c.V0 = c.V0 + c.A3;
                c.V1 = c.V1 + c.T0;
                _m.WriteU32(c.S0, c.V0);
                _m.WriteU32(c.S0 + 4, c.V1);
                c.RA = 2149019356u;
                // Distance to the target words is saved at -27844; a result of 2 or more keeps
                // steering on the next frame.
                CalculateDistance_tt_002(c, m);
                c.At = 2149056512u;
                _m.WriteU32(c.At - 27844, c.V0);
                c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                    goto L17;
                }
                // On arrival, facing +20 copies halfword 13292 when 13318 is zero, and is its
                // inverse (1 when zero, else 0) when 13318 is set.
                c.A0 = c.S0;
                c.V0 = 2147942400u;
                c.V0 = _m.ReadU16(c.V0 + 13318);
                if (c.V0 == 0u) {
                    c.V0 = 2147942400u;
                    c.V0 = _m.ReadU16(c.V0 + 13292);
                    _m.WriteU16(c.S0 + 20, (ushort) c.V0);
                } else {
                    c.V0 = 2147942400u;
                    c.V0 = _m.ReadU16(c.V0 + 13292);
                    c.V0 = (uint) (c.V0 < 1u ? 1 : 0);
                    _m.WriteU16(c.S0 + 20, (ushort) c.V0);
                }

                c.A1 = 24u;
                c.RA = 2149019440u;
                SetAnimationFrame_tt_002(c, m);
                // Sets frame 24 and clears timer +140. Flags at +52 gain 0x40000 and lose
                // 0x08000000 through mask 0xF7FFFFFF; the launch state reverses both.
                c.A0 = 4160684032u;
                c.A0 = c.A0 | 65535u;
                c.V0 = _m.ReadU32(c.S0 + 52);
                c.V1 = 262144u;
                _m.WriteU16(c.S0 + 140, (ushort) 0u);
                c.V0 = c.V0 | c.V1;
                c.V0 = c.V0 & c.A0;
                _m.WriteU32(c.S0 + 52, c.V0);
                // The next step is 5 unless every test passes: bits 0x60 clear in the word at
                // 2147745792 - 14584, the word at -27876 not 1, the word at -27932 at least 50,
                // the word at -27940 equal to 6, and halfword 13318 equal to 4. Then a -27932
                // value of 90 or more, or otherwise rand() & 7 == 0 (one chance in eight), takes
                // L3.
                c.V0 = 2147745792u;
                c.V0 = _m.ReadU32(c.V0 - 14584);
                c.V0 = c.V0 & 96u;
                if (c.V0 != 0u) {
                    c.V0 = 5u;
                } else {
                    c.V0 = 5u;
                    c.V1 = 2149056512u;
                    c.V1 = _m.ReadU32(c.V1 - 27876);
                    c.V0 = 1u;
                    if (c.V1 == c.V0) {
                        c.V0 = 5u;
                    } else {
                        c.V0 = 5u;
                        c.A0 = 2149056512u;
                        c.A0 = _m.ReadU32(c.A0 - 27932);
                        c.V0 = (uint) ((int)c.A0 < 5 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = 5u;
                        } else {
                            c.V0 = 5u;
                            c.V1 = 2149056512u;
                            c.V1 = _m.ReadU32(c.V1 - 27940);
                            c.V0 = 6u;
                            if (c.V1 != c.V0) {
                                c.V0 = 5u;
                            } else {
                                c.V0 = 5u;
                                c.V0 = (uint) ((int)c.A0 < 50 ? 1 : 0);
                                if (c.V0 != 0u) {
                                    c.V0 = 5u;
                                } else {
                                    c.V0 = 5u;
                                    c.V1 = 2147942400u;
                                    c.V1 = _m.ReadU16(c.V1 + 13318);
                                    c.V0 = 4u;
                                    if (c.V1 != c.V0) {
                                        c.V0 = 5u;
                                    } else {
                                        c.V0 = 5u;
                                        c.V0 = (uint) ((int)c.A0 < 90 ? 1 : 0);
                                        if (c.V0 == 0u) {
                                            goto L3;
                                        }
                                        c.RA = 2149019612u;
                                        SoTN_main.rand(c, m);
                                        c.V0 = c.V0 & 7u;
                                        if (c.V0 == 0u) {
                                            c.V0 = 5u;
                                            goto L3;
                                        }
                                        c.V0 = 5u;
                                    }
                                }
                            }
                        }
                    }
                }

                _m.WriteU16(c.S0 + 44, (ushort) c.V0);
                goto L16;

                // L3 clears +180 and loads the timer from halfword 11562 (when 13318 is 4) or
                // 11560 of the 2148990976 block. It advances the step by one through L12 instead
                // of setting 5.
                L3:
                _m.WriteU16(c.S0 + 180, (ushort) 0u);
                c.V1 = 2147942400u;
                c.V1 = _m.ReadU16(c.V1 + 13318);
                c.V0 = 4u;
                if (c.V1 == c.V0) {
                    c.V0 = 2148990976u;
                    c.V0 = _m.ReadU16(c.V0 + 11562);
                    _m.WriteU16(c.S0 + 140, (ushort) c.V0);
                    goto L12;
                }
                c.V0 = 2148990976u;
                c.V0 = _m.ReadU16(c.V0 + 11560);
                _m.WriteU16(c.S0 + 140, (ushort) c.V0);
                goto L12;

            // Countdown on +140, tested as a signed 16-bit value after the decrement, so 0 becomes
            // 0xFFFF and ends the wait. A timer of 2 goes 1, 0, then -1, ending on the third call.
            case 2149019688u:
                c.V0 = _m.ReadU16(c.S0 + 140);
                c.V0 = c.V0 - 1u;
                _m.WriteU16(c.S0 + 140, (ushort) c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 >= 0) {
                    c.A0 = c.S0;
                    goto L17;
                }
                // On expiry the timer is zeroed and the routine at 2147745792 - 14200 is called
                // with A0 = 0. A zero result retries next frame; otherwise frame 25 is set, +180
                // becomes 1, and the step advances. The launch state uses +180 to repeat that call
                // with A0 = 1.
                c.A0 = c.S0;
                _m.WriteU16(c.S0 + 140, (ushort) 0u);
                c.V0 = 2147745792u;
                c.V0 = _m.ReadU32(c.V0 - 14200);
                c.A0 = 0u;
                c.RA = 2149019740u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0u) {
                    goto L16;
                }
                c.A0 = c.S0;
                c.A1 = 25u;
                c.RA = 2149019760u;
                SetAnimationFrame_tt_002(c, m);
                c.V0 = _m.ReadU16(c.S0 + 44);
                c.V1 = 1u;
                _m.WriteU16(c.S0 + 180, (ushort) c.V1);
                goto L13;

            // Count-up in +140: once the signed value reaches 1057, frame 26 is set, the timer is
            // reset and the step advances, so from 0 it lasts 1057 calls.
            case 2149019776u:
                c.V0 = _m.ReadU16(c.S0 + 140);
                c.V0 = c.V0 + 1u;
                _m.WriteU16(c.S0 + 140, (ushort) c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint) ((int)c.V0 < 1057 ? 1 : 0);
                if (c.V0 != 0u) {
                    goto L16;
                }
                c.A0 = c.S0;
                c.A1 = 26u;
                c.RA = 2149019824u;
                SetAnimationFrame_tt_002(c, m);
                c.V0 = _m.ReadU16(c.S0 + 44);
                _m.WriteU16(c.S0 + 140, (ushort) 0u);
                goto L13;

            // Same count-up, to 5601, ending on frame 25.
            case 2149019836u:
                c.V0 = _m.ReadU16(c.S0 + 140);
                c.V0 = c.V0 + 1u;
                _m.WriteU16(c.S0 + 140, (ushort) c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint) ((int)c.V0 >> 16);
                c.V0 = (uint) ((int)c.V0 < 5601 ? 1 : 0);
                if (c.V0 != 0u) {
                    goto L16;
                }
                c.A0 = c.S0;
                c.A1 = 25u;
                c.RA = 2149019884u;
                SetAnimationFrame_tt_002(c, m);
                c.V0 = _m.ReadU16(c.S0 + 44);
                _m.WriteU16(c.S0 + 140, (ushort) 0u);
                goto L13;

            // Same count-up, to 1281, ending on frame 24 with +180 cleared as well.
            case 2149019896u:
                c.V0 = _m.ReadU16(c.S0 + 140);
                c.V0 = c.V0 + 1u;
                _m.WriteU16(c.S0 + 140, (ushort) c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint) ((int)c.V0 < 1281 ? 1 : 0);
                if (c.V0 != 0u) {
                    goto L16;
                }
                c.A0 = c.S0;
                c.A1 = 24u;
                c.RA = 2149019944u;
                SetAnimationFrame_tt_002(c, m);
                c.V0 = _m.ReadU16(c.S0 + 44);
                _m.WriteU16(c.S0 + 140, (ushort) 0u);
                _m.WriteU16(c.S0 + 180, (ushort) 0u);
                goto L13;

            // Sets a random countdown of 1024 to 3071: rand() modulo 2048, truncated toward zero
            // by adding 2047 before the shift for negatives, plus 1024. For example, 5000 - 4096 =
            // 904 gives 1928. The step advances and control falls into the next countdown in the
            // same call.
            case 2149019960u:
                c.RA = 2149019968u;
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                if ((int)c.V1 >= 0) {
                    c.V0 = (uint) ((int)c.V0 >> 11);
                } else {
                    c.V0 = (uint) ((int)c.V0 >> 11);
                    c.V0 = c.V1 + 2047u;
                    c.V0 = (uint) ((int)c.V0 >> 11);
                }

                c.V0 = (uint) ((int)c.V0 << 11);
                c.V0 = c.V1 - c.V0;
                c.V1 = _m.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1024u;
                _m.WriteU16(c.S0 + 140, (ushort) c.V0);
                c.V1 = c.V1 + 1u;
                _m.WriteU16(c.S0 + 44, (ushort) c.V1);
                goto case 2149020016u;

            // Countdown like the one above. On expiry it reloads +140 with rand() modulo 128 plus
            // 128 (300 gives 44, then 172), sets frame 25 and advances.
            case 2149020016u:
                c.V0 = _m.ReadU16(c.S0 + 140);
                c.V0 = c.V0 - 1u;
                _m.WriteU16(c.S0 + 140, (ushort) c.V0);
                c.V0 = (uint) ((int)c.V0 << 16);
                if ((int)c.V0 >= 0) {
                    c.A0 = c.S0;
                    goto L17;
                }
                c.A0 = c.S0;
                c.RA = 2149020052u;
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                if ((int)c.V1 >= 0) {
                    c.A0 = c.S0;
                } else {
                    c.A0 = c.S0;
                    c.V0 = c.V1 + 127u;
                }

                c.A1 = 25u;
                c.V0 = (uint) ((int)c.V0 >> 7);
                c.V0 = (uint) ((int)c.V0 << 7);
                c.V0 = c.V1 - c.V0;
                c.V0 = c.V0 + 128u;
                _m.WriteU16(c.S0 + 140, (ushort) c.V0);
                c.RA = 2149020096u;
                SetAnimationFrame_tt_002(c, m);
                goto L12;

            // Countdown that on expiry sets frame 24 and writes step 6 directly instead of
            // advancing.
            case 2149020104u:
                c.V0 = _m.ReadU16(c.S0 + 140);
                c.V0 = c.V0 - 1u;
                _m.WriteU16(c.S0 + 140, (ushort) c.V0);
                c.V0 = (uint) ((int)c.V0 << 16);
                if ((int)c.V0 >= 0) {
                    goto L16;
                }
                c.A0 = c.S0;
                c.A1 = 24u;
                c.RA = 2149020144u;
                SetAnimationFrame_tt_002(c, m);
                c.V0 = 6u;
                _m.WriteU16(c.S0 + 44, (ushort) c.V0);
                goto L16;

            // Launch: when +180 is set, the routine at 2147745792 - 14200 is called with A0 = 1.
            // Flags at +52 lose 0x40000 (mask 0xFFFBFFFF) and gain 0x08000000, frame 27 is set, +8
            // becomes 16384 when facing +20 is zero and -16384 otherwise, and +12 becomes 65536.
            case 2149020156u:
                c.V0 = (uint) (short) _m.ReadU16(c.S0 + 180);
                if (c.V0 != 0u) {
                    c.V0 = 2147745792u;
                    c.V0 = _m.ReadU32(c.V0 - 14200);
                    c.A0 = 1u;
                    c.RA = 2149020192u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }

                c.V1 = 4294639616u;
                c.V1 = c.V1 | 65535u;
                c.A0 = c.S0;
                c.V0 = _m.ReadU32(c.S0 + 52);
                c.A1 = 27u;
                c.V0 = c.V0 & c.V1;
                c.V1 = 134217728u;
                c.V0 = c.V0 | c.V1;
                _m.WriteU32(c.S0 + 52, c.V0);
                c.RA = 2149020232u;
                SetAnimationFrame_tt_002(c, m);
                c.V0 = _m.ReadU16(c.S0 + 20);
                if (c.V0 == 0u) {
                    c.V1 = 16384u;
                } else {
                    c.V1 = 16384u;
                    c.V1 = 4294950912u;
                }

                c.V0 = 65536u;
                _m.WriteU32(c.S0 + 8, c.V1);
                _m.WriteU32(c.S0 + 12, c.V0);
                c.RA = 2149020268u;
                // rand() modulo 256 picks from 8-byte records at 2148990976 + 11268: the scan
                // stops at the first record whose first word is not below the value. That record's
                // second word goes in A0 to the routine at 2147745792 - 14372; stopping at index 1
                // gives A2 = 8 and reads base + 11280.
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                if ((int)c.V1 >= 0) {
                    c.A0 = 0u;
                } else {
                    c.A0 = 0u;
                    c.V0 = c.V1 + 255u;
                }

                c.A1 = (uint) ((int)c.V0 >> 8);
                c.V0 = (uint) ((int)c.A1 << 8);
                c.A1 = c.V1 - c.V0;
                c.V1 = 2148990976u;
                c.V1 = c.V1 + 11268u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = _m.ReadU32(c.V1);
                    c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.A2 = (uint) ((int)c.A0 << 3);
                        break;
                    }
                    c.A2 = (uint) ((int)c.A0 << 3);
                    c.V1 = c.V1 + 8u;
                    c.A0 = c.A0 + 1u;
                }

                c.At = 2148990976u;
                c.At = c.At + c.A2;
                c.A0 = _m.ReadU32(c.At + 11272);
                c.V0 = 2147745792u;
                c.V0 = _m.ReadU32(c.V0 - 14372);
                c.RA = 2149020368u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                goto L12;

            // Moves by velocity; +4 uses the vertical speed read before it drops by 2048, so from
            // 65536 it reaches zero after 32 calls. The state ends through L15 when the word at
            // -27952, the last animation result saved by the tail, is 0xFFFFFFFF.
            case 2149020388u:
                c.V0 = _m.ReadU32(c.S0);
                c.V1 = _m.ReadU32(c.S0 + 8);
                c.A0 = _m.ReadU32(c.S0 + 12);
                c.V0 = c.V0 + c.V1;
                c.V1 = _m.ReadU32(c.S0 + 12);
                _m.WriteU32(c.S0, c.V0);
                c.V0 = _m.ReadU32(c.S0 + 4);
                c.V1 = c.V1 - 2048u;
                _m.WriteU32(c.S0 + 12, c.V1);
                c.V1 = 2149056512u;
                c.V1 = _m.ReadU32(c.V1 - 27952);
                c.V0 = c.V0 + c.A0;
                _m.WriteU32(c.S0 + 4, c.V0);
                c.V0 = 4294967295u;
                if (c.V1 != c.V0) {
                    c.A0 = c.S0;
                    goto L17;
                }
                c.A0 = c.S0;
                c.V0 = 209u;
                goto L15;

            // Any other table address is called through the dispatcher, and the routine returns
            // straight after.
            default:
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
        }

        // L12 reloads the step for handlers that did not load it; L13 adds one to V0 and stores
        // that as the step.
        L12:
        c.V0 = _m.ReadU16(c.S0 + 44);

        L13:
        c.V0 = c.V0 + 1u;
        _m.WriteU16(c.S0 + 44, (ushort) c.V0);
        goto L16;

        // L15 writes the code in V0 (209 on every path here) to +38, resets the step to 0 and
        // skips the tail.
        L15:
        _m.WriteU16(c.S0 + 38, (ushort) c.V0);
        _m.WriteU16(c.S0 + 44, (ushort) 0u);
        goto L18;

        L16:
        c.A0 = c.S0;

        // Shared tail, entered with A0 = entity: event processing with A1 = 0, the ability check,
        // unused_39C8, then the animation step. Its V0 is kept at 2149056512 - 27952 for the
        // launch state's end test.
        L17:
        c.A1 = 0u;
        c.RA = 2149020480u;
        ProcessEvent_tt_002(c, m);
        c.A0 = c.S0;
        c.RA = 2149020488u;
        CheckForValidAbility(c, m);
        c.A0 = c.S0;
        c.RA = 2149020496u;
        unused_39C8(c, m);
        c.A0 = c.S0;
        c.A2 = 2148990976u;
        c.A2 = c.A2 + 11028u;
        c.A1 = 0u;
        c.RA = 2149020516u;
        ServantUpdateAnim_tt_002(c, m);
        c.At = 2149056512u;
        _m.WriteU32(c.At - 27952, c.V0);

        // Restores RA and S0 and releases the 24-byte frame.
        L18:
        c.RA = _m.ReadU32(c.SP + 20);
        c.S0 = _m.ReadU32(c.SP + 16);
        c.SP = c.SP + 24u;
    }
}
