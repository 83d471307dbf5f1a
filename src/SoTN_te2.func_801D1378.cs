/*
 * Runs per-call update logic for a few linked entities, using the register context c and the
 * PSMemory view of m; every entity field is a byte offset from a pointer held in a register.
 * func_801D170C is the main handler: the halfword at +44 picks a branch from a 17-entry table,
 * most branches then pick a sub-step from the halfword at +46, and countdowns at +128 and +130
 * pace turning, spawning and self-destruction. Children are made through TE2_AllocEntity and
 * TE2_CreateEntityFromEntity, and partners are linked both ways through the word at +140, which
 * later branches read back. func_801D15F8 keeps an entity in step with the slot 188 bytes below
 * it. The other methods restore saved registers and pop a caller's frame, so SP must still be
 * where the matching prologue left it.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te2 {
        /// <summary>
        /// Adds one to V0, stores its low 16 bits as the halfword at S1+44, then reloads RA and
        /// S0–S4 from offsets 36 down to 16 of the frame at SP and releases those 40 bytes. V0 and
        /// S1 must be set and that frame in place on entry; V0 = 65535 stores 0 because only 16
        /// bits are kept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D1378(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = c.V0 + 1U;
            mem.WriteU16(c.S1 + 44U, (ushort)c.V0);
            c.RA = mem.ReadU32(c.SP + 36U);
            c.S4 = mem.ReadU32(c.SP + 32U);
            c.S3 = mem.ReadU32(c.SP + 28U);
            c.S2 = mem.ReadU32(c.SP + 24U);
            c.S1 = mem.ReadU32(c.SP + 20U);
            c.S0 = mem.ReadU32(c.SP + 16U);
            c.SP = c.SP + 40U;
        }

        /// <summary>
        /// Destroys the entity held in S1 through TE2_DestroyEntity, then unwinds the same 40-byte
        /// frame layout as func_801D1378. S1 must hold the entity on entry, because the restore
        /// that follows overwrites it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D1560(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.A0 = c.S1;
            // RA is set before the call so the callee sees a return point; this method reloads RA
            // from the frame afterwards.
            c.RA = 2149389672U;
            TE2_DestroyEntity(c, m);
            c.RA = mem.ReadU32(c.SP + 36U);
            c.S4 = mem.ReadU32(c.SP + 32U);
            c.S3 = mem.ReadU32(c.SP + 28U);
            c.S2 = mem.ReadU32(c.SP + 24U);
            c.S1 = mem.ReadU32(c.SP + 20U);
            c.S0 = mem.ReadU32(c.SP + 16U);
            c.SP = c.SP + 40U;
        }

        /// <summary>
        /// Only unwinds: reloads RA and S0–S4 from the 40-byte frame and releases it, with no other
        /// effect on memory.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D15D4(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.RA = mem.ReadU32(c.SP + 36U);
            c.S4 = mem.ReadU32(c.SP + 32U);
            c.S3 = mem.ReadU32(c.SP + 28U);
            c.S2 = mem.ReadU32(c.SP + 24U);
            c.S1 = mem.ReadU32(c.SP + 20U);
            c.S0 = mem.ReadU32(c.SP + 16U);
            c.SP = c.SP + 40U;
        }

        /// <summary>
        /// Per-call update for an entity passed in A0 that follows the slot 188 bytes below it. On
        /// its first call it initializes itself and points +92 and +96 at that slot. Each call then
        /// picks a row from small tables by a byte of that slot and copies four halfwords from it.
        /// It destroys itself when the slot's +38 halfword is not 34.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D15F8(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Opens a 24-byte frame saving S0 and RA; S0 then keeps the entity pointer from A0 for
            // the rest of the method.
            c.SP = c.SP - 24U;
            mem.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20U, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 44U);
            // A zero at +44 marks the first call: TE2_InitializeEntity runs with the table at
            // base+2548 before the link words are written.
            if (c.V0 == 0U) {
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 2548U;
                c.RA = 2149389864U;
                TE2_InitializeEntity(c, m);
                c.V0 = c.S0 - 188U;
                mem.WriteU32(c.S0 + 92U, c.V0);
                mem.WriteU32(c.S0 + 96U, c.V0);
            }
            // The byte at S0-102 is offset 86 of the lower slot (188 - 102 = 86). Unsigned V1-14 <
            // 2 holds only for 14 and 15, which become index 1 and 2 via V1-13; any other value,
            // including 13 whose difference wraps, uses index 0.
            c.V1 = mem.ReadU8(c.S0 - 102U);
            c.V0 = c.V1 - 14U;
            c.V0 = c.V0 < 2U ? 1U : 0U;
            if (c.V0 == 0U) {
                c.A0 = c.S0 - 188U;
            } else {
                c.A0 = c.S0 - 188U;
                c.V1 = c.V1 - 13U;
                goto L0;
            }
            c.V1 = 0U;
        L0:
            c.V1 = c.V1 & 255U;
            // Rows are 4 bytes apart: byte 15 gives index 2 and offset 8, so the halfwords come
            // from base+7520 and +7522 and the bytes from base+7532 and +7534.
            c.V1 = c.V1 << 2;
            c.At = 2149056512U;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 7512U);
            // Row values go to the halfwords +16 and +18 and the bytes +70 and +71 of this entity.
            mem.WriteU16(c.S0 + 16U, (ushort)c.V0);
            c.At = 2149056512U;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 7514U);
            mem.WriteU16(c.S0 + 18U, (ushort)c.V0);
            c.At = 2149056512U;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU8(c.At + 7524U);
            mem.WriteU8(c.S0 + 70U, (byte)c.V0);
            c.At = 2149056512U;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU8(c.At + 7526U);
            mem.WriteU8(c.S0 + 71U, (byte)c.V0);
            // A0 still points at the lower slot (both branches set it), so its +20, +60, +2 and +6
            // halfwords are copied on every call, keeping this entity in step with it.
            c.V0 = mem.ReadU16(c.A0 + 20U);
            mem.WriteU16(c.S0 + 20U, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0 + 60U);
            mem.WriteU16(c.S0 + 60U, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0 + 2U);
            mem.WriteU16(c.S0 + 2U, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0 + 6U);
            mem.WriteU16(c.S0 + 6U, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.A0 + 38U);
            c.V0 = 34U;
            // Any +38 value other than 34 in the lower slot makes this entity remove itself; the
            // frame is still restored afterwards.
            if (c.V1 != c.V0) {
                c.A0 = c.S0;
                c.RA = 2149390072U;
                TE2_DestroyEntity(c, m);
            }
            c.RA = mem.ReadU32(c.SP + 20U);
            c.S0 = mem.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24U;
        }

        /// <summary>
        /// Main per-call handler for the entity passed in A0 and kept in S1. An optional pre-step
        /// reacts to flag 256 at +52. The halfword at +44 then selects a branch through a table,
        /// and values of 17 or more go straight to the exit at L17. Every locally handled branch
        /// ends at L17, which pops the 48-byte frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D170C(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // 48-byte frame: S0 at +32, S1 at +36, RA at +40. L17 and func_801D19B0 both restore
            // exactly this layout.
            c.SP = c.SP - 48U;
            mem.WriteU32(c.SP + 36U, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 40U, c.RA);
            mem.WriteU32(c.SP + 32U, c.S0);
            c.V0 = mem.ReadU32(c.S1 + 52U);
            c.V0 = c.V0 & 256U;
            // With bit 8 of the word at +52 set and a step below 4, the entity clears +60, sets
            // byte +108 to 128, sets bit 3 of byte +25 and calls func_801C6BEC with A0 = 4. The
            // step is re-read from +44 afterwards, so any change that call makes applies in this
            // same pass.
            if (c.V0 != 0U) {
                c.V0 = mem.ReadU16(c.S1 + 44U);
                c.V0 = c.V0 < 4U ? 1U : 0U;
                if (c.V0 == 0U) {
                    c.A0 = 4U;
                } else {
                    c.A0 = 4U;
                    c.V0 = mem.ReadU8(c.S1 + 25U);
                    c.V1 = 128U;
                    mem.WriteU16(c.S1 + 60U, 0);
                    mem.WriteU8(c.S1 + 108U, (byte)c.V1);
                    c.V0 = c.V0 | 8U;
                    mem.WriteU8(c.S1 + 25U, (byte)c.V0);
                    c.RA = 2149390180U;
                    func_801C6BEC(c, m);
                }
            }
            c.V1 = mem.ReadU16(c.S1 + 44U);
            // Unsigned compare: steps 0 to 16 index the table of 4-byte words at base+4296, so
            // step 3 reads the entry at +4308.
            c.V0 = c.V1 < 17U ? 1U : 0U;
            if (c.V0 == 0U) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149318656U;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 4296U);
                // The loaded word is matched against the entry points of the eight labels handled
                // inline.
                uint __switch_value = c.V0;
                if (__switch_value <= 2149390596U) {
                    if (__switch_value <= 2149390372U) {
                        if (__switch_value == 2149390224U) goto L0;
                        if (__switch_value == 2149390372U) goto L1;
                    } else {
                        if (__switch_value == 2149390428U) goto L2;
                        if (__switch_value == 2149390596U) goto L4;
                    }
                } else if (__switch_value <= 2149391596U) {
                    if (__switch_value == 2149391064U) goto L10;
                    if (__switch_value == 2149391596U) goto L15;
                } else {
                    if (__switch_value == 2149391660U) goto L16;
                    if (__switch_value == 2149391804U) goto L17;
                }
                // Any other table value is run through the dispatcher, and this method returns at
                // once without restoring registers, leaving the 48-byte frame for the dispatched
                // code; func_801D19B0 ends with that same restore.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            L0:
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 2560U;
                c.RA = 2149390240U;
                TE2_InitializeEntity(c, m);
                c.V1 = mem.ReadU16(c.S1 + 48U);
                if (c.V1 == 0U) {
                    c.V0 = 1U;
                } else {
                    // A non-zero +48 sets +22 to 33299 when +48 is 1 and to 33298 otherwise. It
                    // jumps the step at +44 to 5 and sets +36 to one more than the +36 of the
                    // entity whose pointer is at +140. That pointer must be valid here; L10 gives
                    // the entity it creates +48 = 1 and a +140 back-link, which is the combination
                    // this path reads.
                    c.V0 = 1U;
                    if (c.V1 != c.V0) {
                        c.V0 = 33298U;
                    } else {
                        c.V0 = 33298U;
                        c.V0 = 33299U;
                    }
                    mem.WriteU16(c.S1 + 22U, (ushort)c.V0);
                    c.V0 = 48U;
                    mem.WriteU8(c.S1 + 24U, (byte)c.V0);
                    c.V0 = 5U;
                    mem.WriteU16(c.S1 + 44U, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.S1 + 25U);
                    c.V1 = mem.ReadU32(c.S1 + 140U);
                    mem.WriteU8(c.S1 + 108U, (byte)0);
                    c.V0 = c.V0 | 8U;
                    mem.WriteU8(c.S1 + 25U, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.V1 + 36U);
                    mem.WriteU16(c.S1 + 60U, (ushort)0);
                    c.V0 = c.V0 + 1U;
                    mem.WriteU16(c.S1 + 36U, (ushort)c.V0);
                    goto L17;
                }
                // With +48 = 0, a companion with id 37 is created in the slot at S1+188. This
                // entity's +16 and +18 become 1 and 13, and +96 points at that slot.
                c.S0 = c.S1 + 188U;
                c.A0 = 37U;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149390348U;
                TE2_CreateEntityFromEntity(c, m);
                c.V0 = 1U;
                mem.WriteU16(c.S1 + 16U, (ushort)c.V0);
                c.V0 = 13U;
                mem.WriteU16(c.S1 + 18U, (ushort)c.V0);
                mem.WriteU32(c.S1 + 96U, c.S0);
                goto L17;
            L1:
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 7536U;
                c.RA = 2149390388U;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149343660U);
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0U) {
                    c.V0 = 256U;
                    goto L17;
                }
                // Once the bit is set, +128 is primed to 256, the word at +8 becomes 4294934528
                // (-32768 as a signed value) and the step advances by one.
                c.V0 = 256U;
                mem.WriteU16(c.S1 + 128U, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 44U);
                c.V1 = 4294934528U;
                mem.WriteU32(c.S1 + 8U, c.V1);
                c.V0 = c.V0 + 1U;
                mem.WriteU16(c.S1 + 44U, (ushort)c.V0);
                goto L17;
            L2:
                c.RA = 2149390436U;
                func_801C610C(c, m);
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 7552U;
                c.A1 = c.S1;
                c.RA = 2149390452U;
                TE2_AnimateEntity(c, m);
                // +128 is read as a signed halfword. Non-zero values just decrement; at 0 it
                // reloads 256, negates the word at +8 and flips bit 0 of +20. Starting from 256
                // that flip comes every 257 calls, because the call that reads 0 reloads instead
                // of decrementing.
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 128U);
                if (c.V0 != 0U) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V0 = 256U;
                    mem.WriteU16(c.S1 + 128U, (ushort)c.V0);
                    c.V0 = mem.ReadU32(c.S1 + 8U);
                    c.V1 = mem.ReadU16(c.S1 + 20U);
                    c.V0 = 0U - c.V0;
                    c.V1 = c.V1 ^ 1U;
                    mem.WriteU32(c.S1 + 8U, c.V0);
                    mem.WriteU16(c.S1 + 20U, (ushort)c.V1);
                    goto L3;
                }
                c.V0 = c.V1 - 1U;
                mem.WriteU16(c.S1 + 128U, (ushort)c.V0);
            L3:
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 130U);
                if (c.V0 != 0U) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.RA = 2149390536U;
                    Random_te2(c, m);
                    c.V0 = c.V0 & 127U;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - 1024U;
                    mem.WriteU16(c.S1 + 132U, (ushort)c.V0);
                    c.RA = 2149390556U;
                    Random_te2(c, m);
                    c.A0 = 3U;
                    c.V0 = c.V0 & 3U;
                    mem.WriteU8(c.S1 + 137U, (byte)c.V0);
                    c.RA = 2149390572U;
                    func_801C6BEC(c, m);
                    c.V0 = 64U;
                    mem.WriteU16(c.S1 + 130U, (ushort)c.V0);
                    goto L17;
                }
                c.V0 = c.V1 - 1U;
                mem.WriteU16(c.S1 + 130U, (ushort)c.V0);
                goto L17;
            L4:
                c.S0 = 2149056512U;
                c.S0 = c.S0 + 7572U;
                c.A0 = c.S0;
                c.A1 = c.S1;
                c.RA = 2149390616U;
                TE2_AnimateEntity(c, m);
                c.V1 = mem.ReadU8(c.S1 + 137U);
                c.V0 = 1U;
                if (c.V1 != c.V0) {
                    c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                    if (c.V0 != 0U) {
                        c.V0 = 2U;
                        goto L8;
                    }
                    c.V0 = 2U;
                    if (c.V1 == c.V0) {
                        goto L5;
                    }
                    c.V0 = 3U;
                    if (c.V1 == c.V0) {
                        c.A0 = c.S0;
                        goto L6;
                    }
                    c.A0 = c.S0;
                    goto L8;
                }
                c.V0 = mem.ReadU16(c.S1 + 132U);
                c.V0 = c.V0 + 16U;
                goto L7;
            L5:
                c.V0 = mem.ReadU16(c.S1 + 132U);
                c.V0 = c.V0 - 16U;
                goto L7;
            L6:
                c.A1 = c.S1;
                c.RA = 2149390704U;
                TE2_AnimateEntity(c, m);
                c.RA = 2149390712U;
                Random_te2(c, m);
                c.V0 = c.V0 & 127U;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - 1024U;
            L7:
                mem.WriteU16(c.S1 + 132U, (ushort)c.V0);
            L8:
                c.V1 = mem.ReadU16(c.S1 + 46U);
                c.V0 = 1U;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                } else {
                    c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                    if (c.V0 != 0U) {
                        if (c.V1 != 0U) {
                            goto L17;
                        }
                    } else {
                        c.V0 = 2U;
                        if (c.V1 != c.V0) {
                            goto L17;
                        }
                        goto L9;
                    }
                    c.V0 = mem.ReadU16(c.S1 + 130U);
                    c.V0 = c.V0 - 1U;
                    mem.WriteU16(c.S1 + 130U, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0U) {
                        c.A0 = 2041U;
                    } else {
                        c.A0 = 2041U;
                        c.V0 = mem.ReadU16(c.S1 + 46U);
                        c.V0 = c.V0 + 1U;
                        mem.WriteU16(c.S1 + 46U, (ushort)c.V0);
                        c.RA = 2149390836U;
                        TE2_PlaySfxPositional(c, m);
                        c.V0 = 64U;
                        mem.WriteU16(c.S1 + 130U, (ushort)c.V0);
                    }
                }
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 7572U;
                c.A1 = c.S1;
                c.RA = 2149390860U;
                TE2_AnimateEntity(c, m);
                // 715784192 | 43691 is a multiply-high constant: HI of x times it, minus the sign
                // of x, is x / 6 truncated, and subtracting six times that quotient leaves x mod
                // 6. The spawn runs when the sign-extended +130 leaves remainder 0: 12 gives
                // quotient 2 and remainder 0, while 13 leaves 1.
                c.V1 = 715784192U;
                c.V0 = mem.ReadU16(c.S1 + 130U);
                c.V1 = c.V1 | 43691U;
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                long __mult1 = (long)(int)c.A0 * (int)c.V1;
                c.LO = (uint)__mult1;
                c.HI = (uint)(__mult1 >> 32);
                c.V0 = (uint)((int)c.V0 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 16;
                if (c.A0 == 0U) {
                    c.A0 = 2148007936U;
                    c.A0 = c.A0 - 23544U;
                    c.A1 = c.A0 + 6016U;
                    c.RA = 2149390940U;
                    // TE2_AllocEntity gets a start and an end 6016 bytes apart. A zero result
                    // means no slot, and the spawn is skipped; otherwise the new entity gets id 38
                    // and a copy of this entity's +132.
                    TE2_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0U) {
                        c.A0 = 38U;
                    } else {
                        c.A0 = 38U;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149390964U;
                        TE2_CreateEntityFromEntity(c, m);
                        c.V0 = mem.ReadU16(c.S1 + 132U);
                        mem.WriteU16(c.S0 + 132U, (ushort)c.V0);
                    }
                }
                // +130 is decremented again, so sub-step 0 takes two decrements per call. When it
                // reaches 0 it reloads 128 and the sub-step advances through L12.
                c.V0 = mem.ReadU16(c.S1 + 130U);
                c.V0 = c.V0 - 1U;
                mem.WriteU16(c.S1 + 130U, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0U) {
                    c.V1 = 128U;
                    goto L17;
                }
                c.V1 = 128U;
                c.V0 = mem.ReadU16(c.S1 + 46U);
                mem.WriteU16(c.S1 + 130U, (ushort)c.V1);
                goto L12;
            L9:
                c.V0 = mem.ReadU16(c.S1 + 130U);
                c.V0 = c.V0 - 1U;
                mem.WriteU16(c.S1 + 130U, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0U) {
                    goto L17;
                }
                c.A0 = 2U;
                c.RA = 2149391052U;
                func_801C6BEC(c, m);
                c.V0 = 128U;
                mem.WriteU16(c.S1 + 130U, (ushort)c.V0);
                goto L17;
            L10:
                c.V1 = mem.ReadU16(c.S1 + 46U);
                c.V0 = 1U;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                } else {
                    c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                    if (c.V0 != 0U) {
                        if (c.V1 != 0U) {
                            goto L17;
                        }
                    } else {
                        c.V0 = 2U;
                        if (c.V1 == c.V0) {
                            c.V0 = 3U;
                            goto L13;
                        }
                        c.V0 = 3U;
                        if (c.V1 != c.V0) {
                            goto L17;
                        }
                        goto L14;
                    }
                    c.A0 = 2148007936U;
                    c.A0 = c.A0 - 11512U;
                    c.A1 = c.A0 + 6016U;
                    c.RA = 2149391148U;
                    TE2_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0U) {
                        c.A0 = 36U;
                    } else {
                        c.A0 = 36U;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149391172U;
                        TE2_CreateEntityFromEntity(c, m);
                        c.V0 = 1U;
                        mem.WriteU16(c.S0 + 48U, (ushort)c.V0);
                        mem.WriteU32(c.S1 + 140U, c.S0);
                        mem.WriteU32(c.S0 + 140U, c.S1);
                        goto L11;
                    }
                    mem.WriteU32(c.S1 + 140U, 0U);
                    goto L11;
                }
                // Sub-step 1 lowers byte +108 by 4 each call (adding 252 wraps modulo 256), so 128
                // reaches 0 after 32 calls. A start not divisible by 4 never lands on 0.
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 7572U;
                c.A1 = c.S1;
                c.RA = 2149391216U;
                TE2_AnimateEntity(c, m);
                c.V0 = mem.ReadU8(c.S1 + 108U);
                c.V0 = c.V0 + 252U;
                mem.WriteU8(c.S1 + 108U, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 108U);
                if (c.V0 != 0U) {
                    c.V0 = 33298U;
                    goto L17;
                }
                // At 0 it sets +22 to 33298, clears byte +24 and restores +108 to 128. It destroys
                // the partner at +140 when that pointer is non-zero, then advances the sub-step.
                c.V0 = 33298U;
                c.A0 = mem.ReadU32(c.S1 + 140U);
                mem.WriteU16(c.S1 + 22U, (ushort)c.V0);
                c.V0 = 128U;
                mem.WriteU8(c.S1 + 24U, (byte)0);
                if (c.A0 == 0U) {
                    mem.WriteU8(c.S1 + 108U, (byte)c.V0);
                } else {
                    mem.WriteU8(c.S1 + 108U, (byte)c.V0);
                    c.RA = 2149391280U;
                    TE2_DestroyEntity(c, m);
                }
            L11:
                c.V0 = mem.ReadU16(c.S1 + 46U);
            L12:
                c.V0 = c.V0 + 1U;
                mem.WriteU16(c.S1 + 46U, (ushort)c.V0);
                goto L17;
            L13:
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 7572U;
                c.A1 = c.S1;
                c.RA = 2149391316U;
                TE2_AnimateEntity(c, m);
                c.V1 = mem.ReadU16(c.S1 + 226U);
                c.V0 = 37U;
                if (c.V1 == c.V0) {
                    c.V0 = 128U;
                    goto L17;
                }
                // After that wait, +130 becomes 128, +26 and +28 become 256, +80 and +82 are
                // cleared, the low two bits of +25 are set and the sub-step moves to 3.
                c.V0 = 128U;
                c.V1 = mem.ReadU16(c.S1 + 46U);
                mem.WriteU16(c.S1 + 130U, (ushort)c.V0);
                c.V0 = 256U;
                mem.WriteU16(c.S1 + 26U, (ushort)c.V0);
                mem.WriteU16(c.S1 + 28U, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 25U);
                mem.WriteU16(c.S1 + 82U, 0);
                mem.WriteU16(c.S1 + 80U, 0);
                c.V1 = c.V1 + 1U;
                c.V0 = c.V0 | 3U;
                mem.WriteU8(c.S1 + 25U, (byte)c.V0);
                mem.WriteU16(c.S1 + 46U, (ushort)c.V1);
                goto L17;
            L14:
                c.V0 = 2147745792U;
                // Sub-step 3 spawns an id-2 entity with +48 = 17 whenever the low three bits of
                // the word at a fixed global address are 0, one value in eight.
                c.V0 = mem.ReadU32(c.V0 - 14252U);
                c.V0 = c.V0 & 7U;
                if (c.V0 == 0U) {
                    c.A0 = 2148007936U;
                    c.A0 = c.A0 - 11512U;
                    c.A1 = c.A0 + 6016U;
                    c.RA = 2149391424U;
                    TE2_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0U) {
                        c.A0 = 2U;
                    } else {
                        c.A0 = 2U;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149391448U;
                        TE2_CreateEntityFromEntity(c, m);
                        c.V0 = 17U;
                        mem.WriteU16(c.S0 + 48U, (ushort)c.V0);
                    }
                }
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 7620U;
                c.A1 = c.S1;
                c.RA = 2149391472U;
                TE2_AnimateEntity(c, m);
                // Each call decrements +26 while +130 counts down from 128. At zero, a final id-2
                // entity is created with +48 = 1 and its +6 raised by 12, and this entity destroys
                // itself.
                c.V0 = mem.ReadU16(c.S1 + 130U);
                c.V0 = c.V0 - 1U;
                mem.WriteU16(c.S1 + 130U, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0U) {
                    c.V0 = mem.ReadU16(c.S1 + 26U);
                    c.V0 = c.V0 - 1U;
                    mem.WriteU16(c.S1 + 26U, (ushort)c.V0);
                    goto L17;
                }
                c.A0 = 2148007936U;
                c.A0 = c.A0 - 11512U;
                c.A1 = c.A0 + 6016U;
                c.RA = 2149391536U;
                TE2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0U) {
                    c.A0 = 2U;
                } else {
                    c.A0 = 2U;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149391560U;
                    TE2_CreateEntityFromEntity(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 6U);
                    c.V1 = 1U;
                    mem.WriteU16(c.S0 + 48U, (ushort)c.V1);
                    c.V0 = c.V0 + 12U;
                    mem.WriteU16(c.S0 + 6U, (ushort)c.V0);
                }
                c.A0 = c.S1;
                c.RA = 2149391588U;
                TE2_DestroyEntity(c, m);
                goto L17;
            L15:
                c.S0 = mem.ReadU32(c.S1 + 140U);
                c.V0 = mem.ReadU16(c.S0 + 2U);
                mem.WriteU16(c.S1 + 2U, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6U);
                mem.WriteU16(c.S1 + 6U, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 86U);
                mem.WriteU16(c.S1 + 86U, (ushort)c.V0);
                c.V1 = mem.ReadU8(c.S0 + 108U);
                c.V0 = 128U;
                c.V0 = c.V0 - c.V1;
                mem.WriteU8(c.S1 + 108U, (byte)c.V0);
                goto L17;
            L16:
                c.V0 = 2148073472U;
                c.V0 = mem.ReadU16(c.V0 + 28488U);
                c.V0 = c.V0 & 128U;
                if (c.V0 != 0U) {
                    c.V0 = mem.ReadU16(c.S1 + 48U);
                    if (c.V0 != 0U) {
                        goto L17;
                    }
                    c.V0 = mem.ReadU16(c.S1 + 86U);
                    c.V1 = mem.ReadU16(c.S1 + 48U);
                    c.V0 = c.V0 + 1U;
                    c.V1 = c.V1 | 1U;
                    mem.WriteU16(c.S1 + 86U, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 48U, (ushort)c.V1);
                } else {
                    mem.WriteU16(c.S1 + 48U, 0);
                }
                c.V0 = 2148073472U;
                c.V0 = mem.ReadU16(c.V0 + 28488U);
                c.V0 = c.V0 & 32U;
                if (c.V0 != 0U) {
                    c.V0 = mem.ReadU16(c.S1 + 46U);
                    if (c.V0 == 0U) {
                        c.V0 = mem.ReadU16(c.S1 + 86U);
                        c.V1 = mem.ReadU16(c.S1 + 46U);
                        c.V0 = c.V0 - 1U;
                        c.V1 = c.V1 | 1U;
                        mem.WriteU16(c.S1 + 86U, (ushort)c.V0);
                        mem.WriteU16(c.S1 + 46U, (ushort)c.V1);
                    }
                } else {
                    mem.WriteU16(c.S1 + 46U, 0);
                }
            }
        L17:
            c.RA = mem.ReadU32(c.SP + 40U);
            c.S1 = mem.ReadU32(c.SP + 36U);
            c.S0 = mem.ReadU32(c.SP + 32U);
            c.SP = c.SP + 48U;
        }

        /// <summary>
        /// Runs the L9 countdown on its own: only when V1 equals 2 is +130 of the entity in S1
        /// decremented, and at 0 func_801C6BEC is called with A0 = 2 and +130 reloaded with 128. It
        /// then restores S0, S1 and RA and pops a 48-byte frame laid out as in func_801D170C, so
        /// that frame must be in place on entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D19B0(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2U;
            if (c.V1 == c.V0) {
                c.V0 = mem.ReadU16(c.S1 + 130U);
                c.V0 = c.V0 - 1U;
                mem.WriteU16(c.S1 + 130U, (ushort)c.V0);
                // Shifting left by 16 tests only the stored halfword, so a counter already at 0
                // wraps to 65535 instead of firing.
                c.V0 = c.V0 << 16;
                if (c.V0 == 0U) {
                    c.A0 = 2U;
                    c.RA = 2149391052U;
                    func_801C6BEC(c, m);
                    c.V0 = 128U;
                    mem.WriteU16(c.S1 + 130U, (ushort)c.V0);
                }
            }
            c.RA = mem.ReadU32(c.SP + 40U);
            c.S1 = mem.ReadU32(c.SP + 36U);
            c.S0 = mem.ReadU32(c.SP + 32U);
            c.SP = c.SP + 48U;
        }
    }
}
