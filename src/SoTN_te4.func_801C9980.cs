/*
 * Two update routines take an entity's base address in A0 and branch on the halfword at offset 44:
 * values 0 and 1 share a setup path, 2 runs a per-call update, and any other value does nothing.
 * func_801C9980 copies fields found below the entity's base address and four bytes from a table
 * record into the entity. Once its setup has finished, it writes starting values, then calls
 * func_801C2B70 and adjusts offsets 12 and 30 on each later call. TE4_EntitySlograSpearProjectile
 * first checks bit 0x100 of the word at offset 52; when it is set, it spawns a replacement entity
 * and destroys itself. Otherwise it initializes, picks a signed value for offset 8 and steps an
 * animation.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te4 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C9980(CpuContext c, IMemory m) {
            PSMemory v = (PSMemory)m;
            // The 24-byte frame holds the caller's S0 at SP+16 and RA at SP+20, restored in
            // reverse at the end.
            c.SP -= 24U;
            v.WriteU32(c.SP + 16U, c.S0);
            // The entity pointer moves into S0 so it outlives the calls below, which reuse A0 for
            // arguments.
            c.S0 = c.A0;
            v.WriteU32(c.SP + 20U, c.RA);
            c.V1 = v.ReadU16(c.S0 + 44U);
            c.A0 = 1U;
            if (c.V1 == c.A0 || c.V1 == 0U) {
                c.V0 = (uint)((int) c.V1 < 2 ? 1 : 0);
                // Only state 0 runs TE4_InitializeEntity; state 1 skips straight to the copy.
                if (c.V1 != c.A0) {
                    c.A0 = 2149056512U;
                    c.A0 += 2372U;
                    c.RA = 0x801C99DC;
                    TE4_InitializeEntity(c, m);
                }
                // Negative offsets read fields stored before this entity's base address, not
                // inside it.
                c.V0 = v.ReadU16(c.S0 - 168U);
                c.V1 = v.ReadU16(c.S0 - 186U);
                c.A0 = v.ReadU16(c.S0 - 182U);
                // Sign extension lets this halfword act as a negative index into the byte table
                // below.
                c.A1 = (uint)(short)v.ReadU16(c.S0 - 102U);
                v.WriteU16(c.S0 + 20U, (ushort)(c.V0 & 0xFFFFU));
                v.WriteU16(c.S0 + 2U, (ushort)(c.V1 & 0xFFFFU));
                v.WriteU16(c.S0 + 6U, (ushort)(c.A0 & 0xFFFFU));
                c.At = 2149056512U;
                c.At += c.A1;
                // The byte at 0x80180000+6524+index selects a 4-byte record at 0x80180000+6468; a
                // byte of 3 gives the record at 0x80180000+6480.
                c.V0 = v.ReadU8(c.At + 6524U);
                c.V1 = 2149056512U;
                c.V1 += 6468U;
                c.V0 <<= 2;
                c.V1 = c.V0 + c.V1;
                c.V0 = v.ReadU8(c.V1);
                c.V1 += 1U;
                // Shifting left 24 and arithmetic right 24 sign-extends the byte, so 0xFF is
                // stored as 0xFFFF (-1).
                c.V0 <<= 24;
                c.V0 = (uint)((int) c.V0 >> 24);
                v.WriteU16(c.S0 + 16U, (ushort)(c.V0 & 0xFFFFU));
                c.V0 = v.ReadU8(c.V1);
                c.V1 += 1U;
                c.V0 <<= 24;
                c.V0 = (uint)((int) c.V0 >> 24);
                v.WriteU16(c.S0 + 18U, (ushort)(c.V0 & 0xFFFFU));
                c.V0 = v.ReadU8(c.V1);
                v.WriteU8(c.S0 + 70U, (byte)(c.V0 & 0xFFU));
                c.V0 = v.ReadU8(c.V1 + 1U);
                // State advances to 2 only once the byte at S0-54 is nonzero; until then the copy
                // repeats each call.
                c.V1 = v.ReadU8(c.S0 - 54U);
                if (c.V1 == 0U) {
                    v.WriteU8(c.S0 + 71U, (byte)(c.V0 & 0xFFU));
                } else {
                    v.WriteU8(c.S0 + 71U, (byte)(c.V0 & 0xFFU));
                    c.V0 = v.ReadU16(c.S0 + 44U);
                    c.V0 += 1U;
                    v.WriteU16(c.S0 + 44U, (ushort)(c.V0 & 0xFFFFU));
                }
            } else {
                c.V0 = 2U;
                if (c.V1 == c.V0) {
                    c.V0 = v.ReadU16(c.S0 + 46U);
                    // A0 still holds 1 from the state test, so substeps 0 and 1 enter here and any
                    // other substep skips all work.
                    if (c.V0 == 0U || c.V0 == c.A0) {
                        if (c.V0 == 0U) {
                            c.V1 = v.ReadU16(c.S0 + 20U);
                            c.V0 = 4U;
                            v.WriteU8(c.S0 + 25U, (byte)(c.V0 & 0xFFU));
                            v.WriteU16(c.S0 + 60U, (ushort)(0U & 0xFFFFU));
                            // The halfword at offset 20 picks the sign: zero stores 147456
                            // (0x24000), nonzero stores -147456 (0xFFFDC000).
                            if (c.V1 == 0U) {
                                c.V0 = 131072U;
                                c.V0 = c.V0 | 16384U;
                            } else {
                                c.V0 = 4294770688U;
                                c.V0 = c.V0 | 49152U;
                            }
                            v.WriteU32(c.S0 + 8U, c.V0);
                            c.V0 = 4294705152U;
                            v.WriteU32(c.S0 + 12U, c.V0);
                            c.V0 = 35U;
                            c.A0 = v.ReadU16(c.S0 + 46U);
                            c.V1 = 2147483648U;
                            v.WriteU16(c.S0 + 86U, (ushort)(c.V0 & 0xFFFFU));
                            c.V0 = v.ReadU32(c.S0 + 52U);
                            c.A0 += 1U;
                            // Setting the top bit of the word at offset 52 leaves its other bits
                            // unchanged.
                            c.V0 = c.V0 | c.V1;
                            v.WriteU32(c.S0 + 52U, c.V0);
                            // Advancing the substep makes this setup run once; substep 1 goes
                            // straight to the per-call update.
                            v.WriteU16(c.S0 + 46U, (ushort)(c.A0 & 0xFFFFU));
                        }
                        c.RA = 0x801C9AF0;
                        func_801C2B70(c, m);
                        c.V0 = v.ReadU32(c.S0 + 12U);
                        c.V1 = v.ReadU16(c.S0 + 30U);
                        // Starting from -262144, offset 12 is still -6144 after 25 calls and
                        // reaches 4096 after the 26th.
                        c.V0 += 10240U;
                        c.V1 += 128U;
                        v.WriteU32(c.S0 + 12U, c.V0);
                        v.WriteU16(c.S0 + 30U, (ushort)(c.V1 & 0xFFFFU));
                    }
                }
            }
            c.RA = v.ReadU32(c.SP + 20U);
            c.S0 = v.ReadU32(c.SP + 16U);
            c.SP += 24U;
        }

        /// <summary>
        /// TE4_EntitySlograSpearProjectile uses a 32-byte frame saving S0, S1 and RA, and keeps the
        /// entity pointer in S1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE4_EntitySlograSpearProjectile(CpuContext c, IMemory m) {
            PSMemory v = (PSMemory)m;
            c.SP -= 32U;
            v.WriteU32(c.SP + 20U, c.S1);
            c.S1 = c.A0;
            v.WriteU32(c.SP + 24U, c.RA);
            v.WriteU32(c.SP + 16U, c.S0);
            c.V0 = v.ReadU32(c.S1 + 52U);
            c.V0 = c.V0 & 256U;
            if (c.V0 != 0U) {
                c.V0 = 1U;
                // A0 is 0x80080000-11512 and A1 lies 6016 bytes above it; both go to
                // TE4_AllocEntity, which returns zero when nothing is allocated.
                c.A0 = 2148007936U;
                c.A0 -= 11512U;
                c.A1 = c.A0 + 6016U;
                c.RA = 0x801C9B54;
                TE4_AllocEntity(c, m);
                c.S0 = c.V0;
                // With no new entity the spawn is skipped, but the current entity is still
                // destroyed below.
                if (c.S0 == 0U) {
                    c.A0 = 2U;
                } else {
                    c.A0 = 2U;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801C9B6C;
                    // Arguments are 2, the current entity and the new one; the new entity then
                    // gets 1 at offset 48.
                    TE4_CreateEntityFromEntity(c, m);
                    c.V0 = 1U;
                    v.WriteU16(c.S0 + 48U, (ushort)(c.V0 & 0xFFFFU));
                }
                c.A0 = c.S1;
                c.RA = 0x801C9B7C;
                TE4_DestroyEntity(c, m);
            } else {
                c.V0 = 1U;
                c.V1 = v.ReadU16(c.S1 + 44U);
                if (c.V1 == c.V0 || c.V1 == 0U) {
                    c.V0 = (uint)((int) c.V1 < 2 ? 1 : 0);
                    // Only state 0 initializes; that same call then falls through to animation.
                    if (c.V1 == 0U) {
                        c.A0 = 2149056512U;
                        c.A0 += 2384U;
                        c.RA = 0x801C9BD0;
                        TE4_InitializeEntity(c, m);
                        c.V0 = v.ReadU16(c.S1 + 20U);
                        // Here a nonzero halfword at offset 20 gives +262144 and zero gives
                        // -262144, the reverse of func_801C9980's sign choice.
                        if (c.V0 != 0U) {
                            c.V0 = 262144U;
                        } else {
                            c.V0 = 262144U;
                            c.V0 = 4294705152U;
                        }
                        v.WriteU32(c.S1 + 8U, c.V0);
                    }
                    c.A0 = 2149056512U;
                    c.A0 += 6340U;
                    c.A1 = c.S1;
                    c.RA = 0x801C9BF8;
                    TE4_AnimateEntity(c, m);
                    // A zero result from TE4_AnimateEntity triggers func_801C3650 with argument 2.
                    if (c.V0 == 0U) {
                        c.A0 = 2U;
                        c.RA = 0x801C9C08;
                        func_801C3650(c, m);
                    }
                } else {
                    c.V0 = 2U;
                    // State 2 calls func_801C2B70, then animates with the record at
                    // 0x80180000+6356 instead of 6340.
                    if (c.V1 == c.V0) {
                        c.RA = 0x801C9C18;
                        func_801C2B70(c, m);
                        c.A0 = 2149056512U;
                        c.A0 += 6356U;
                        c.A1 = c.S1;
                        c.RA = 0x801C9C28;
                        TE4_AnimateEntity(c, m);
                    }
                }
            }
            c.RA = v.ReadU32(c.SP + 24U);
            c.S1 = v.ReadU32(c.SP + 20U);
            c.S0 = v.ReadU32(c.SP + 16U);
            c.SP += 32U;
        }

    }
}
