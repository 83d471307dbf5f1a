/*
 * Runs one stage's entity logic on an emulated register set: arguments arrive in A0/A1, results
 * leave in V0, and the larger methods save RA and the S registers they use in a stack frame and
 * restore them before returning. Entities live in 188-byte slots scanned from a global base plus
 * 25304 up to a fixed bound; a slot holds an update function pointer at +40, a step counter at
 * +44, parameters at +48 and a flag word at +52. Update_rbo5_Impl and UpdateStageEntities_rbo5
 * walk those slots, cull or skip them by flags and position, and call each slot's update function
 * with that slot published in a global. EntityUnkId1B_rbo5 takes a slot in A0 and drives it by its
 * step: it spawns seven slots after itself, moves them, and copies table halfwords into a buffer
 * whose address is held in a global word. Random_rbo5 steps a shared 32-bit seed, and the two
 * public wrappers let a widescreen pre-hook cancel the work.
 */
namespace Recompiled {
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;
    using System.Runtime.CompilerServices;

    public static partial class SoTN_rbo5 {
        /// <summary>
        /// State machine for the slot passed in A0. It chooses a case from the step halfword at +44
        /// through a table of code targets, and it coordinates a group of eight slots through the
        /// parameter halfword at +48: the low byte is a 0..3 index and bit 256 picks one of two
        /// mirrored halves. Slots spaced 188 bytes apart are treated as neighbours, so one slot can
        /// change another slot's fields directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityUnkId1B_rbo5(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            // Opens a 40-byte frame and saves RA and S0..S4, because the calls below overwrite
            // them and S2 must keep the slot base for the whole method.
            c.SP -= 40u;
            mem.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 36u, c.RA);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 20u, c.S1);
            mem.WriteU32(c.SP + 16u, c.S0);
            // Only steps 0..7 index the table; a step of 8 or more skips every case and goes
            // straight to the epilogue, leaving the slot unchanged.
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The table entry is a word at a fixed base plus 11340 plus step*4, so step 3
                // reads the entry at offset 11352.
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 11340u);
                uint switchCase_EntityUnkId1B_rbo5_812A6008 = c.V0;
                // Binary comparison ladder that maps the loaded table word onto one of the eight
                // case labels below.
                if (switchCase_EntityUnkId1B_rbo5_812A6008 <= 2149275372u) {
                    if (switchCase_EntityUnkId1B_rbo5_812A6008 <= 2149275216u) {
                        if (switchCase_EntityUnkId1B_rbo5_812A6008 == 2149274940u) {
                            goto EntityUnkId1B_L_800912E4;
                        } else if (switchCase_EntityUnkId1B_rbo5_812A6008 == 2149275216u) {
                            goto EntityUnkId1B_L_80091410;
                        }
                    } else if (switchCase_EntityUnkId1B_rbo5_812A6008 == 2149275304u) {
                        goto EntityUnkId1B_L_80091468;
                    } else if (switchCase_EntityUnkId1B_rbo5_812A6008 == 2149275372u) {
                        goto EntityUnkId1B_L_800914AC;
                    }
                } else if (switchCase_EntityUnkId1B_rbo5_812A6008 <= 2149275656u) {
                    if (switchCase_EntityUnkId1B_rbo5_812A6008 == 2149275624u) {
                        goto EntityUnkId1B_L_800915E8;
                    } else if (switchCase_EntityUnkId1B_rbo5_812A6008 == 2149275656u) {
                        goto EntityUnkId1B_L_80091608;
                    }
                } else if (switchCase_EntityUnkId1B_rbo5_812A6008 == 2149275768u) {
                    goto EntityUnkId1B_L_800916C0;
                } else if (switchCase_EntityUnkId1B_rbo5_812A6008 == 2149275852u) {
                    goto EntityUnkId1B_L_80091718;
                }
                // A table word that matches none of the listed targets is called through the
                // dispatcher, and the method returns straight after that call.
                Dispatcher.Call(c, m, c.V0);
                return;
                EntityUnkId1B_L_800912E4:
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274u);
                c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 8192u;
                } else {
                    c.V0 = 8192u;
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12020u, c.V0);
                    c.S3 = 0u;
                    c.S4 = 256u;
                    goto EntityUnkId1B_L_80091338;
                }
                c.V0 = 32768u;
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12020u, c.V0);
                c.S3 = 256u;
                c.S4 = 0u;
                EntityUnkId1B_L_80091338:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1132u;
                c.V0 = 24u;
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12028u, c.V0);
                c.RA = 2149275032u;
                InitializeEntity_rbo5(c, m);
                // Clears the halfword at +86 and the flag byte at +132 in every slot. Only a slot
                // whose parameter is still 0 goes on to spawn; spawned slots receive nonzero or
                // distinct parameters, so they take the else branch only when their parameter is
                // 0.
                c.V0 = mem.ReadU16(c.S2 + 48u);
                mem.WriteU16(c.S2 + 86u, (ushort)0);
                if (c.V0 != 0u) {
                    mem.WriteU8(c.S2 + 132u, (byte)0);
                } else {
                    mem.WriteU8(c.S2 + 132u, (byte)0);
                    // S1 walks the following slots in steps of 188. The parent's own parameter
                    // becomes S3, so it is index 0 of the S3 group.
                    c.S1 = c.S2 + 188u;
                    c.V0 = mem.ReadU16(c.S2 + 48u);
                    c.S0 = 1u;
                    c.V0 = c.V0 + c.S3;
                    mem.WriteU16(c.S2 + 48u, (ushort)c.V0);
                    // Fills the next three slots with type 27 and parameters S0+S3 for S0 = 1..3.
                    // With S3=0 those slots get 1, 2 and 3. The loop exits before advancing S1,
                    // which is why S1 is stepped again after it.
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.A0 = 27u;
                        c.A1 = c.S1;
                        c.RA = 2149275080u;
                        CreateEntityFromCurrentEntity_rbo5(c, m);
                        c.V0 = c.S0 + c.S3;
                        mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                        c.S0 = c.S0 + 1u;
                        c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.S1 = c.S1 + 188u;
                    }
                    c.S1 = c.S1 + 188u;
                    c.S0 = 0u;
                    // Fills the following four slots with parameters S0+S4 for S0 = 0..3. With
                    // S4=256 that gives 256..259, so eight consecutive slots hold indices 0..3 in
                    // each half.
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.A0 = 27u;
                        c.A1 = c.S1;
                        c.RA = 2149275120u;
                        CreateEntityFromCurrentEntity_rbo5(c, m);
                        c.V0 = c.S0 + c.S4;
                        mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                        c.S0 = c.S0 + 1u;
                        c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.S1 = c.S1 + 188u;
                    }
                    c.S1 = c.S1 + 188u;
                }
                // Places the slot: +6 = 104 minus the global halfword at 12434, and +2 = 496 or 16
                // minus the global halfword at 12430, depending on bit 256. For example, with 100
                // at 12430, +2 becomes 396 for the 256 half and 65452 (-84 as a 16-bit value)
                // otherwise. This case does not change the step.
                c.V0 = 104u;
                c.A0 = 2147942400u;
                c.A0 = mem.ReadU16(c.A0 + 12434u);
                c.V1 = mem.ReadU16(c.S2 + 48u);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 256u;
                if (c.V1 == 0u) {
                    mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                } else {
                    mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU16(c.V1 + 12430u);
                    c.V0 = 496u;
                    goto EntityUnkId1B_L_80091454;
                }
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 12430u);
                c.V0 = 16u;
                EntityUnkId1B_L_80091454:
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
                goto EntityUnkId1B_L_80091718;
                EntityUnkId1B_L_80091410:
                c.V0 = mem.ReadU16(c.S2 + 48u);
                if (c.V0 == 0u) {
                    c.V1 = 2147942400u;
                    c.V1 = c.V1 + 12028u;
                    c.V0 = mem.ReadU32(c.V1);
                    c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = 4u;
                    } else {
                        c.V0 = 4u;
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 12020u, 0u);
                        mem.WriteU32(c.V1, c.V0);
                        c.V0 = 1u;
                        mem.WriteU8(c.S2 + 132u, (byte)c.V0);
                    }
                }
                // Any slot whose +132 byte is set moves to step 2. Other slots get that byte set
                // by a neighbour in the moving case below, and until then they stay here.
                c.V0 = mem.ReadU8(c.S2 + 132u);
                if (c.V0 == 0u) {
                    c.V0 = 2u;
                    goto EntityUnkId1B_L_80091718;
                }
                c.V0 = 2u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto EntityUnkId1B_L_80091718;
                EntityUnkId1B_L_80091468:
                c.V0 = mem.ReadU16(c.S2 + 48u);
                if (c.V0 != 0u) {
                    c.V0 = 4u;
                } else {
                    c.V0 = 4u;
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12020u, 0u);
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12028u, c.V0);
                }
                // Advances the slot's animation from a table entry. While AnimateEntity_rbo5
                // returns nonzero in V0, the step stays the same; a zero result loads 262144 into
                // the word at +12 and moves to the next step.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1780u;
                c.A1 = c.S2;
                c.RA = 2149275352u;
                AnimateEntity_rbo5(c, m);
                if (c.V0 != 0u) {
                    c.V1 = 262144u;
                    goto EntityUnkId1B_L_80091718;
                }
                c.V1 = 262144u;
                c.V0 = mem.ReadU16(c.S2 + 44u);
                mem.WriteU32(c.S2 + 12u, c.V1);
                goto EntityUnkId1B_L_80091700;
                EntityUnkId1B_L_800914AC:
                c.V0 = mem.ReadU16(c.S2 + 48u);
                if (c.V0 != 0u) {
                    c.V0 = 24u;
                } else {
                    c.V0 = 24u;
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12020u, 0u);
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12028u, c.V0);
                }
                c.RA = 2149275412u;
                Dispatcher.Call(c, m, 2149290172u);
                c.V0 = mem.ReadU32(c.S2 + 12u);
                // Target height = global halfword at 12434 + 96 + 16*(3 - low byte). For low byte
                // 1 and a global value of 0 the target is 128. While the signed halfword at +6 has
                // not passed the target, the method returns and the step does not change.
                c.S0 = mem.ReadU8(c.S2 + 48u);
                c.V0 = c.V0 + 8192u;
                mem.WriteU32(c.S2 + 12u, c.V0);
                c.V0 = 3u;
                c.S1 = c.V0 - c.S0;
                c.A0 = c.S1 << 4;
                c.V1 = 2147942400u;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12434u);
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
                c.V1 = c.V1 + 96u;
                c.V1 = c.A0 + c.V1;
                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 4u;
                    goto EntityUnkId1B_L_80091718;
                }
                c.V0 = 4u;
                // Offset +320 is +132 of the next 188-byte slot, so passing the target raises the
                // neighbour's wait flag and releases it from the waiting case. This is skipped
                // only when the low byte equals 4.
                if (c.S0 == c.V0) {
                    c.A0 = 222u;
                } else {
                    c.A0 = 222u;
                    c.V0 = 1u;
                    mem.WriteU8(c.S2 + 320u, (byte)c.V0);
                }
                // Clamps +6 to the target. For the half with bit 256 clear, it calls the function
                // whose pointer is stored in a global word, with A0=1618, and then uses 192 as the
                // column base; the other half uses 222.
                c.V0 = mem.ReadU16(c.S2 + 48u);
                c.V0 = c.V0 & 256u;
                if (c.V0 != 0u) {
                    mem.WriteU16(c.S2 + 6u, (ushort)c.V1);
                } else {
                    mem.WriteU16(c.S2 + 6u, (ushort)c.V1);
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                    c.A0 = 1618u;
                    c.RA = 2149275528u;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 192u;
                }
                // Buffer offset = (base + 32*(3 - low byte)) * 2. For low byte 1 in the 192 half
                // this gives (192+64)*2 = 512. Two halfwords from table row 7 - low byte (row 6,
                // table offsets 1812 and 1814) are stored at buffer+512 and buffer+514.
                c.V0 = c.S1 << 5;
                c.A0 = c.A0 + c.V0;
                c.A1 = c.A0 << 1;
                c.V1 = 7u;
                c.V1 = c.V1 - c.S0;
                c.V1 = c.V1 << 2;
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 + 12420u);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.A0 = mem.ReadU16(c.At + 1788u);
                c.V0 = c.A1 + c.V0;
                mem.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 + 12420u);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V1 = mem.ReadU16(c.At + 1790u);
                c.A1 = c.A1 + c.V0;
                mem.WriteU16(c.A1 + 2u, (ushort)c.V1);
                // Zeroes the word at +12 and advances the step through the shared increment at the
                // end of the case chain.
                c.V0 = mem.ReadU16(c.S2 + 44u);
                mem.WriteU32(c.S2 + 12u, 0u);
                goto EntityUnkId1B_L_80091700;
                EntityUnkId1B_L_800915E8:
                c.V0 = 2149056512u;
                c.V0 = mem.ReadU32(c.V0 + 1464u);
                c.V0 = c.V0 & 4u;
                if (c.V0 != 0u) {
                    goto EntityUnkId1B_L_800916EC;
                }
                goto EntityUnkId1B_L_80091718;
                EntityUnkId1B_L_80091608:
                c.V0 = mem.ReadU16(c.S2 + 48u);
                c.S0 = c.V0 & 255u;
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0u) {
                    c.A0 = 192u;
                } else {
                    c.A0 = 192u;
                    c.A0 = 222u;
                }
                c.V1 = 3u;
                c.V1 = c.V1 - c.S0;
                c.V0 = c.V1 << 5;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 1;
                c.V1 = c.V1 << 2;
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 + 12420u);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.A1 = mem.ReadU16(c.At + 1788u);
                c.V0 = c.A0 + c.V0;
                mem.WriteU16(c.V0, (ushort)c.A1);
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 + 12420u);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V1 = mem.ReadU16(c.At + 1790u);
                c.A0 = c.A0 + c.V0;
                mem.WriteU16(c.A0 + 2u, (ushort)c.V1);
                goto EntityUnkId1B_L_800916EC;
                EntityUnkId1B_L_800916C0:
                c.V0 = mem.ReadU16(c.S2 + 48u);
                c.V0 = c.V0 & 256u;
                if (c.V0 != 0u) {
                    c.V0 = 32768u;
                } else {
                    c.V0 = 32768u;
                    c.V0 = 4294934528u;
                }
                mem.WriteU32(c.S2 + 8u, c.V0);
                c.RA = 2149275800u;
                Dispatcher.Call(c, m, 2149290172u);
                c.V0 = 2147942400u;
                // The sum of the global halfword at 12430, +2 and 32 is compared unsigned against
                // 577. This accepts only positions from -32 to 544 in one test, because negative
                // sums wrap to large values. The step advances only when the position falls
                // outside that window.
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12430u);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 32u;
                c.V0 = (uint)(c.V0 < 577u ? 1 : 0);
                if (c.V0 != 0u) {
                    goto EntityUnkId1B_L_80091718;
                }
                EntityUnkId1B_L_800916EC:
                c.V0 = mem.ReadU16(c.S2 + 44u);
                EntityUnkId1B_L_80091700:
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            }
            // Restores RA and S0..S4 and pops the 40-byte frame. Every case except the
            // unmatched-target call leaves through here.
            EntityUnkId1B_L_80091718:
            c.RA = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }

        /// <summary>
        /// Steps the 32-bit global seed as seed*257*65537 + 1, which is seed*16843009 + 1 with
        /// wraparound, stores it, and returns its top 8 bits in V0 (0..255). From seed 1 the new
        /// seed is 16843010 and the result is 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Random_rbo5(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            c.V1 = 2148073472u;
            c.V1 = mem.ReadU32(c.V1 + 30904u);
            // (seed<<8)+seed = seed*257; adding that value shifted left by 16 multiplies it by
            // 65537.
            c.V0 = c.V1 << 8;
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 30904u, c.V0);
            c.V0 = c.V0 >> 24;
        }

        /// <summary>
        /// Runs the widescreen pre-hook first; when PreHook.Run returns false, the normal update is
        /// skipped entirely.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Update_rbo5(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) {
                return;
            }
            Update_rbo5_Impl(c, m);
        }
        /// <summary>
        /// Per-tick update. It decrements 32 halfword timers, counts down one global word that
        /// triggers a call when it reaches zero, then visits every entity slot. Each slot is
        /// culled, skipped or run according to its flag word and position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Update_rbo5_Impl(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            c.SP -= 40u;
            c.A0 = 0u;
            c.A2 = 2149384192u;
            c.A2 = c.A2 + 17352u;
            c.A1 = 65535u;
            mem.WriteU32(c.SP + 32u, c.RA);
            mem.WriteU32(c.SP + 28u, c.S1);
            mem.WriteU32(c.SP + 24u, c.S0);
            // Timer loop over i = 0..31, keeping i as a sign-extended 16-bit value. Each nonzero
            // halfword at table+2*i gets 65535 added, which is minus one in 16 bits, so timers
            // stop at zero.
            c.V0 = c.A0 << 16;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V1 = c.V0 + c.A2;
                c.V0 = mem.ReadU16(c.V1);
                if (c.V0 == 0u) {
                    c.V0 = c.A0 + 1u;
                } else {
                    c.V0 = c.A0 + 1u;
                    c.V0 = mem.ReadU16(c.V1);
                    c.V0 = c.V0 + c.A1;
                    mem.WriteU16(c.V1, (ushort)c.V0);
                    c.V0 = c.A0 + 1u;
                }
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V0 = c.A0 << 16;
            }
            c.V0 = c.A0 << 16;
            // A nonzero countdown word is decremented. On the step that reaches zero, the function
            // pointer held in a global word is called with the companion word at +4 as its
            // argument. A countdown that is already 0 is left alone.
            c.V1 = 2148073472u;
            c.V1 = c.V1 + 29712u;
            c.V0 = mem.ReadU32(c.V1);
            if (c.V0 == 0u) {
                c.V0 = c.V0 - 1u;
            } else {
                c.V0 = c.V0 - 1u;
                if (c.V0 != 0u) {
                    mem.WriteU32(c.V1, c.V0);
                } else {
                    mem.WriteU32(c.V1, c.V0);
                    c.A0 = 2148073472u;
                    c.A0 = mem.ReadU32(c.A0 + 29716u);
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14412u);
                    c.RA = 2149276100u;
                    Dispatcher.Call(c, m, c.V0);
                }
            }
            // S1 is the current slot base. The range check before the loop makes an empty range
            // skip all work.
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 25304u;
            c.V0 = 2148007936u;
            c.V0 = c.V0 - 4136u;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            if (c.V0 == 0u) {
                c.S0 = c.S1 + 72u;
            } else {
                // S0 runs 72 bytes ahead of S1, so S0-32 is the function pointer at +40, S0-28 is
                // the step at +44, S0-20 is the flags at +52, S0-70/-66 are +2/+6, and S0 is +72.
                c.S0 = c.S1 + 72u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Slots with a null update pointer are passed over. A slot whose step is 0
                    // skips every check and is run directly, so newly created slots always get
                    // their first call.
                    c.V0 = mem.ReadU32(c.S0 - 32u);
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU16(c.S0 - 28u);
                        if (c.V0 != 0u) {
                            c.A1 = mem.ReadU32(c.S0 - 20u);
                            // A flag word with the sign bit set is culled by position. Bit 30
                            // selects a margin of 64 (+2+64 < 385 and +6+64 < 353); otherwise the
                            // margin is 128 (+2+128 < 513 and +6+128 < 481). The masks make
                            // negative positions wrap to large values and fail the test.
                            if ((int)c.A1 >= 0) {
                                c.V0 = 33554432u;
                            } else {
                                c.V0 = 33554432u;
                                c.V0 = 1073741824u;
                                c.V0 = c.A1 & c.V0;
                                c.A0 = mem.ReadU16(c.S0 - 70u);
                                c.V1 = mem.ReadU16(c.S0 - 66u);
                                if (c.V0 == 0u) {
                                    c.V0 = c.A0 + 64u;
                                } else {
                                    c.V0 = c.A0 + 64u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (uint)(c.V0 < 385u ? 1 : 0);
                                    if (c.V0 == 0u) {
                                        c.V0 = c.V1 + 64u;
                                        goto Update_rbo5_L_80090F74;
                                    }
                                    c.V0 = c.V1 + 64u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (uint)(c.V0 < 353u ? 1 : 0);
                                    if (c.V0 != 0u) {
                                        c.V0 = 33554432u;
                                        goto Update_rbo5_L_80090F10;
                                    }
                                    c.V0 = 33554432u;
                                    goto Update_rbo5_L_80090F74;
                                }
                                c.V0 = c.A0 + 128u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 513u ? 1 : 0);
                                if (c.V0 == 0u) {
                                    c.V0 = c.V1 + 128u;
                                    goto Update_rbo5_L_80090F74;
                                }
                                c.V0 = c.V1 + 128u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 481u ? 1 : 0);
                                if (c.V0 == 0u) {
                                    c.V0 = 33554432u;
                                    goto Update_rbo5_L_80090F74;
                                }
                                c.V0 = 33554432u;
                            }
                            Update_rbo5_L_80090F10:
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u) {
                                c.V0 = c.A1 & 15u;
                                goto Update_rbo5_L_80090FA4;
                            }
                            c.V0 = c.A1 & 15u;
                            c.V0 = mem.ReadU16(c.S0 - 66u);
                            c.A0 = 2147942400u;
                            c.A0 = mem.ReadU16(c.A0 + 12434u);
                            c.V1 = 2147942400u;
                            c.V1 = mem.ReadU16(c.V1 + 12456u);
                            c.V0 = c.V0 + c.A0;
                            c.V1 = c.V1 << 8;
                            c.V1 = c.V1 + 128u;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = c.V1 << 16;
                            c.V1 = (uint)((int)c.V1 >> 16);
                            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                            if (c.V1 == 0u) {
                                c.V0 = c.A1 & 15u;
                                goto Update_rbo5_L_80090FA4;
                            }
                            c.V0 = c.A1 & 15u;
                            Update_rbo5_L_80090F74:
                            c.A0 = c.S1;
                            c.RA = 2149276356u;
                            // DestroyEntity_rbo5 receives the slot in A0. The destroyed slot is
                            // not run this tick, and the scan jumps straight to the next slot.
                            DestroyEntity_rbo5(c, m);
                            c.S1 = c.S1 + 188u;
                            goto Update_rbo5_L_80091130;
                            Update_rbo5_L_80090FA4:
                            if (c.V0 == 0u) {
                                c.V1 = c.A1 & 1u;
                            } else {
                                c.V1 = c.A1 & 1u;
                                c.V0 = mem.ReadU8(c.S0 + 1u);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V1 = mem.ReadU32(c.S0 - 20u);
                                c.At = 2149056512u;
                                c.At = c.At + c.V0;
                                c.V0 = mem.ReadU16(c.At + 1852u);
                                c.V1 = c.V1 - 1u;
                                mem.WriteU32(c.S0 - 20u, c.V1);
                                c.V1 = c.V1 & 15u;
                                if (c.V1 != 0u) {
                                    mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                } else {
                                    // When the nibble reaches zero, +22 takes the halfword saved
                                    // at +106 instead, and +106 is cleared.
                                    mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.S0 + 34u);
                                    mem.WriteU16(c.S0 + 34u, (ushort)0);
                                    mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                }
                            }
                            // Bit 29 set with bit 28 clear means the slot is not run, though it is
                            // kept, while it lies outside the 64-pixel-margin window used above.
                            c.V0 = 536870912u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u) {
                                c.V0 = 268435456u;
                            } else {
                                c.V0 = 268435456u;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0u) {
                                    c.V0 = mem.ReadU16(c.S0 - 70u);
                                    c.V0 = c.V0 + 64u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (uint)(c.V0 < 385u ? 1 : 0);
                                    if (c.V0 == 0u) {
                                        goto Update_rbo5_L_8009111C;
                                    }
                                    c.V0 = mem.ReadU16(c.S0 - 66u);
                                    c.V0 = c.V0 + 64u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (uint)(c.V0 < 353u ? 1 : 0);
                                    if (c.V0 == 0u) {
                                        goto Update_rbo5_L_8009111C;
                                    }
                                }
                            }
                            // A nonzero signed halfword at +88 is decremented. While it was
                            // nonzero, the slot runs only if flag bit 20 is set.
                            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 16u);
                            if (c.V0 == 0u) {
                                c.V1 = c.V0;
                            } else {
                                c.V1 = c.V0;
                                c.V0 = c.V1 - 1u;
                                mem.WriteU16(c.S0 + 16u, (ushort)c.V0);
                                c.V0 = 1048576u;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0u) {
                                    goto Update_rbo5_L_8009111C;
                                }
                            }
                            // While the global word at 29692 is nonzero, the slot runs only when
                            // it has flag 8448 (bits 13 or 8). A slot with only bit 9 set runs
                            // when the low two bits of another global word are zero.
                            c.V0 = 2148073472u;
                            c.V0 = mem.ReadU32(c.V0 + 29692u);
                            if (c.V0 == 0u) {
                                c.V0 = c.A1 & 8448u;
                            } else {
                                c.V0 = c.A1 & 8448u;
                                if (c.V0 != 0u) {
                                    c.V0 = c.A1 & 512u;
                                } else {
                                    c.V0 = c.A1 & 512u;
                                    if (c.V0 == 0u) {
                                        goto Update_rbo5_L_8009111C;
                                    }
                                    c.V0 = 2147745792u;
                                    c.V0 = mem.ReadU32(c.V0 - 14140u);
                                    c.V0 = c.V0 & 3u;
                                    if (c.V0 != 0u) {
                                        goto Update_rbo5_L_8009111C;
                                    }
                                }
                            }
                        }
                        // Stores the slot base in a global before calling its update function with
                        // A0 = slot. Afterwards the halfword at +68 and the byte at +72 are
                        // cleared.
                        c.V0 = mem.ReadU32(c.S0 - 32u);
                        c.At = 2147942400u;
                        mem.WriteU32(c.At - 15432u, c.S1);
                        c.A0 = c.S1;
                        c.RA = 2149276644u;
                        Dispatcher.Call(c, m, c.V0);
                        mem.WriteU16(c.S0 - 4u, (ushort)0);
                        mem.WriteU8(c.S0, (byte)0);
                    }
                    Update_rbo5_L_8009111C:
                    c.S1 = c.S1 + 188u;
                    Update_rbo5_L_80091130:
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 - 4136u;
                    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S0 = c.S0 + 188u;
                }
                c.S0 = c.S0 + 188u;
            }
            c.RA = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 40u;
        }

        /// <summary>
        /// Reduced slot pass over the same range with the same call sequence. It has no position
        /// culling, timers or destroy calls: a slot with a nonzero step runs only if flag bit 16
        /// (65536) is set, while step-0 slots always run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateStageEntities_rbo5(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            c.SP -= 32u;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 25304u;
            c.V0 = 2148007936u;
            c.V0 = c.V0 - 4136u;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            mem.WriteU32(c.SP + 28u, c.RA);
            mem.WriteU32(c.SP + 24u, c.S2);
            if (c.V0 == 0u) {
                mem.WriteU32(c.SP + 16u, c.S0);
            } else {
                mem.WriteU32(c.SP + 16u, c.S0);
                c.S2 = 2149056512u;
                c.S2 = c.S2 + 1852u;
                // S2 holds the blink table base (offset 1852) for the whole loop, and S0 =
                // slot+72, using the same field offsets as in Update_rbo5_Impl.
                c.S0 = c.S1 + 72u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.S0 - 32u);
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU16(c.S0 - 28u);
                        if (c.V0 == 0u) {
                            c.V0 = 65536u;
                        } else {
                            c.V0 = 65536u;
                            c.V1 = mem.ReadU32(c.S0 - 20u);
                            c.V0 = c.V1 & c.V0;
                            if (c.V0 == 0u) {
                                c.V0 = c.V1 & 15u;
                                goto UpdateStageEntities_rbo5_L_80091250;
                            }
                            c.V0 = c.V1 & 15u;
                            if (c.V0 != 0u) {
                                // Same blink countdown as the full update: the alternate entry
                                // comes from the byte at +73 and bit 0 of the flags, and the +106
                                // value is restored when the nibble reaches zero.
                                c.V0 = mem.ReadU8(c.S0 + 1u);
                                c.V1 = mem.ReadU16(c.S0 - 20u);
                                c.V0 = c.V0 << 1;
                                c.V1 = c.V1 & 1u;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 + c.S2;
                                c.V1 = mem.ReadU32(c.S0 - 20u);
                                c.V0 = mem.ReadU16(c.V0);
                                c.V1 = c.V1 - 1u;
                                mem.WriteU32(c.S0 - 20u, c.V1);
                                c.V1 = c.V1 & 15u;
                                if (c.V1 != 0u) {
                                    mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                } else {
                                    mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.S0 + 34u);
                                    mem.WriteU16(c.S0 + 34u, (ushort)0);
                                    mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                }
                            }
                        }
                        // Publishes the slot in the same global, calls its update function, then
                        // clears +68 and +72.
                        c.V0 = mem.ReadU32(c.S0 - 32u);
                        c.At = 2147942400u;
                        mem.WriteU32(c.At - 15432u, c.S1);
                        c.A0 = c.S1;
                        c.RA = 2149276904u;
                        Dispatcher.Call(c, m, c.V0);
                        mem.WriteU16(c.S0 - 4u, (ushort)0);
                        mem.WriteU8(c.S0, (byte)0);
                    }
                    UpdateStageEntities_rbo5_L_80091250:
                    c.S1 = c.S1 + 188u;
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 - 4136u;
                    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S0 = c.S0 + 188u;
                }
                c.S0 = c.S0 + 188u;
            }
            c.RA = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Runs the widescreen hit-detection pre-hook; HitDetection_rbo5_Impl is called only when
        /// PreHook.Run returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HitDetection_rbo5(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) {
                return;
            }
            HitDetection_rbo5_Impl(c, m);
        }
    }
}
