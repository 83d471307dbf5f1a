/*
 * Two update routines work on entity records in emulated memory, reading the current entity's
 * address from A0 and passing every other value through CpuContext registers and the emulated
 * stack. Each saves the callee-saved registers it uses and restores them from the same stack slots
 * before returning. RNO3_EntityUnkId30 sets up its entity once. It then copies fields from the
 * record 188 bytes below it and picks a 16-byte table row from that record's offset-86 value.
 * RNO3_EntityUnkId31 follows the record 376 bytes below it in a similar way. When a flag bit is
 * set it spawns child entities; otherwise it maps a halfword to a row of the table at 0x80180000 +
 * 8872.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno3 {
    /// <summary>
    /// Keeps the entity address in S0 for the whole call, with S1 pointing 188 bytes below it at
    /// the record it copies from. The halfword at offset 44 gates one-time setup: while it is zero,
    /// the entity is initialized from one of two descriptor addresses.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO3_EntityUnkId30(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;

        // Reserves 32 bytes and saves S0, RA and S1 at offsets 16, 24 and 20; the epilogue reads
        // the same slots, so these offsets must stay in step.
        c.SP -= 32u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 24u, c.RA);
        ps.WriteU32(c.SP + 20u, c.S1);
        c.V0 = ps.ReadU16(c.S0 + 44u);
        c.S1 = c.S0 - 188u;

        if (c.V0 == 0u) {
            c.V0 = ps.ReadU16(c.S0 + 48u);

            // A nonzero own offset 48 selects the descriptor at 0x80180000 + 2396 and clears
            // offset 60 after initialization.
            if (c.V0 != 0u) {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 2396u;
                c.RA = 0x801C0758u;
                RNO3_InitializeEntity(c, m);
                ps.WriteU16(c.S0 + 60u, (ushort)0);
            } else {
                // S0 - 140 is the linked record's offset 48: zero keeps descriptor 2384, nonzero
                // switches to 2396.
                c.V0 = ps.ReadU16(c.S0 - 140u);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 2384u;

                if (c.V0 != 0u) {
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 2396u;
                }

                c.RA = 0x801C0784u;
                RNO3_InitializeEntity(c, m);
            }

            // Both setup paths end by clearing offset 86 and storing 32767 at offset 62.
            c.V0 = 32767u;
            ps.WriteU16(c.S0 + 86u, (ushort)0);
            ps.WriteU16(c.S0 + 62u, (ushort)c.V0);
        }

        // Halfwords 2, 6 and 20 are copied from the linked record on every call, not only during
        // setup, so this entity follows it.
        c.V0 = ps.ReadU16(c.S1 + 2u);
        ps.WriteU16(c.S0 + 2u, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S1 + 6u);
        ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S1 + 20u);
        ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V1 = ps.ReadU16(c.S1 + 86u);
        c.A0 = c.V1 & 65535u;

        // A zero at linked offset 86 skips the table lookup and leaves offsets 16, 18, 70 and 71
        // as they were.
        if (c.A0 != 0u) {
            c.V0 = ps.ReadU16(c.S0 + 48u);

            // With own offset 48 set, the index is value - 56, or 0 when the value is below 63,
            // into the table at 8872; for example, 70 gives index 14 and byte offset 224.
            if (c.V0 != 0u) {
                c.V0 = (uint)(c.A0 < 63u ? 1 : 0);
                c.V1 = c.V1 - 56u;

                if (c.V0 != 0u) {
                    c.V1 = 0u;
                }

                c.V0 = c.V1 & 65535u;
                c.V1 = 0x80180000u;
                c.V1 = c.V1 + 8872u;
                c.V0 = c.V0 << 4;
            } else {
                // With linked offset 48 set, the index is 13 when the value is below 57, otherwise
                // value - 57; for example, 60 gives 3.
                c.V0 = ps.ReadU16(c.S1 + 48u);

                if (c.V0 != 0u) {
                    c.V0 = (uint)(c.A0 < 86u ? 1 : 0);
                    c.V1 = c.V1 - 57u;

                    if (c.V0 != 0u) {
                        c.V0 = (uint)(c.A0 < 57u ? 1 : 0);

                        if (c.V0 != 0u) {
                            c.V1 = 13u;
                        }
                    }

                    c.V0 = c.V1 & 65535u;
                } else {
                    // Otherwise values of 96 and above subtract 48 and smaller values subtract 1;
                    // for example, 100 gives 52 and 5 gives 4.
                    c.V0 = (uint)(c.A0 < 96u ? 1 : 0);

                    if (c.V0 == 0u) {
                        c.V1 = c.V1 - 48u;
                    } else {
                        c.V1 = c.V1 - 1u;
                    }

                    c.V0 = c.V1 & 65535u;
                }

                // Both of these cases index the table at 7896 in 16-byte rows.
                c.V0 = c.V0 << 4;
                c.V1 = 0x80180000u;
                c.V1 = c.V1 + 7896u;
            }

            // The fields start 8 bytes into the row: halfwords at +8 and +10 go to offsets 16 and
            // 18, and bytes at +12 and +14 go to offsets 70 and 71.
            c.V1 = c.V0 + c.V1;
            c.V1 = c.V1 + 8u;
            c.V0 = ps.ReadU16(c.V1);
            c.V1 = c.V1 + 2u;
            ps.WriteU16(c.S0 + 16u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.V1);
            c.V1 = c.V1 + 2u;
            ps.WriteU16(c.S0 + 18u, (ushort)c.V0);
            c.V0 = ps.ReadU8(c.V1);
            ps.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.V0 = ps.ReadU8(c.V1 + 2u);
            ps.WriteU8(c.S0 + 71u, (byte)c.V0);
        }

        c.RA = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }


    /// <summary>
    /// Keeps the entity in S2, with S1 pointing 376 bytes below it at the record it follows. On
    /// first setup it initializes from descriptor 2384 and bumps offset 36. It then calls
    /// RNO3_CreateEntityFromCurrentEntity with A0 = 32 and A1 = S2 + 188, and sets offset 48 of
    /// that record (S2 + 236) to 1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO3_EntityUnkId31(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;

        // Reserves 40 bytes and saves six registers; the epilogue restores them from the matching
        // offsets.
        c.SP -= 40u;
        ps.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0;
        ps.WriteU32(c.SP + 36u, c.RA);
        ps.WriteU32(c.SP + 32u, c.S4);
        ps.WriteU32(c.SP + 28u, c.S3);
        ps.WriteU32(c.SP + 20u, c.S1);
        ps.WriteU32(c.SP + 16u, c.S0);
        c.V0 = ps.ReadU16(c.S2 + 44u);
        c.S1 = c.S2 - 376u;

        if (c.V0 == 0u) {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 2384u;
            c.RA = 0x801C08E4u;
            RNO3_InitializeEntity(c, m);
            c.A0 = 32u;
            c.V0 = ps.ReadU16(c.S2 + 36u);
            c.A1 = c.S2 + 188u;
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S2 + 36u, (ushort)c.V0);
            c.RA = 0x801C08FCu;
            RNO3_CreateEntityFromCurrentEntity(c, m);
            c.V0 = 1u;
            ps.WriteU16(c.S2 + 236u, (ushort)c.V0);
        }

        // A nonzero word at offset 124 places the entity by a pair of halfwords read from a table
        // instead of copying position directly.
        c.V0 = ps.ReadU32(c.S2 + 124u);

        if (c.V0 != 0u) {
            // The byte offset is (offset80 - 1) * 4, so each entry is two halfwords; for example,
            // offset80 = 3 gives byte 8. The table is 9300 when linked offset 46 (S2 - 330) equals
            // 1, otherwise 9332.
            c.V0 = ps.ReadU16(c.S2 + 80u);
            c.V1 = ps.ReadU16(c.S2 - 330u);
            c.V0 = c.V0 - 1u;
            c.A0 = c.V0 << 1;
            c.V0 = 1u;

            if (c.V1 != c.V0) {
                c.V0 = c.A0 & 65535u;
                c.V0 = c.V0 << 1;
                c.V1 = 0x80180000u;
                c.V1 = c.V1 + 9332u;
            } else {
                c.V0 = c.A0 & 65535u;
                c.V1 = 0x80180000u;
                c.V1 = c.V1 + 9300u;
                c.V0 = c.V0 << 1;
            }

            c.S0 = c.V0 + c.V1;
            c.V0 = ps.ReadU16(c.S2 + 20u);

            // When own offset 20 is nonzero, the first halfword is subtracted from the linked
            // offset 2 instead of added; the second is added to linked offset 6 in both cases.
            if (c.V0 != 0u) {
                c.V0 = ps.ReadU16(c.S1 + 2u);
                c.V1 = ps.ReadU16(c.S0);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 - c.V1;
            } else {
                c.V0 = ps.ReadU16(c.S1 + 2u);
                c.V1 = ps.ReadU16(c.S0);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 + c.V1;
            }

            ps.WriteU16(c.S2 + 2u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 6u);
            c.V1 = ps.ReadU16(c.S0);
            c.V0 = c.V0 + c.V1;
            ps.WriteU16(c.S2 + 6u, (ushort)c.V0);
        } else {
            // S2 - 374 and S2 - 370 are the linked record's offsets 2 and 6, copied unchanged.
            c.V0 = ps.ReadU16(c.S2 - 374u);
            c.V1 = ps.ReadU16(c.S2 - 370u);
            ps.WriteU16(c.S2 + 2u, (ushort)c.V0);
            ps.WriteU16(c.S2 + 6u, (ushort)c.V1);
        }

        // A0 now holds the linked offset-86 value, used by the branch without the 0x100 flag.
        c.V0 = ps.ReadU16(c.S1 + 20u);
        ps.WriteU16(c.S2 + 20u, (ushort)c.V0);
        c.V0 = ps.ReadU32(c.S2 + 52u);
        c.A0 = ps.ReadU16(c.S1 + 86u);
        c.V0 = c.V0 & 256u;

        // Bit 0x100 of the word at offset 52 triggers the spawn path: it plays the sound with A0 =
        // 1668, then runs two allocation loops.
        if (c.V0 != 0u) {
            c.S0 = 0x80180000u;
            c.S0 = c.S0 + 9256u;
            c.A0 = 1668u;
            c.RA = 0x801C09E0u;
            RNO3_PlaySfxPositional(c, m);
            c.S3 = 0u;
            c.S4 = 0x80080000u;
            c.S4 = c.S4 - 10152u;
            c.A0 = c.S4;

            // Runs three times, with S3 from 0 to 2. A failed RNO3_AllocEntity skips that pass
            // without advancing S0, so the pairs from table 9256 go only to children that were
            // created.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = c.S4 + 6016u;
                c.RA = 0x801C09F8u;
                RNO3_AllocEntity(c, m);
                c.S1 = c.V0;

                if (c.S1 != 0u) {
                    c.A0 = 34u;
                    c.A1 = c.S1;
                    c.RA = 0x801C0A10u;
                    RNO3_CreateEntityFromCurrentEntity(c, m);
                    c.V0 = ps.ReadU16(c.S2 + 20u);

                    if (c.V0 != 0u) {
                        // S1 is now the new child, so these offsets are applied to the child's own
                        // fields, which the create call filled in. The subtract-or-add rule again
                        // follows the parent's offset 20.
                        c.V0 = ps.ReadU16(c.S1 + 2u);
                        c.V1 = ps.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.V0 - c.V1;
                    } else {
                        c.V0 = ps.ReadU16(c.S1 + 2u);
                        c.V1 = ps.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.V0 + c.V1;
                    }

                    ps.WriteU16(c.S1 + 2u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 6u);
                    c.V1 = ps.ReadU16(c.S0);
                    // Each child from the first loop records its loop counter at offset 48.
                    ps.WriteU16(c.S1 + 48u, (ushort)c.S3);
                    c.V0 = c.V0 + c.V1;
                    ps.WriteU16(c.S1 + 6u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S2 + 20u);
                    c.S0 = c.S0 + 2u;
                    ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
                }

                c.V0 = c.S3 + 1u;
                c.S3 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);

                if (c.V0 == 0u) {
                    break;
                }

                c.A0 = c.S4;
            }

            // The second loop uses table 9268 and creates up to eight children with A0 = 2. It
            // stops at the first failed allocation, so fewer may be made.
            c.A0 = c.S4;
            c.S0 = 0x80180000u;
            c.S0 = c.S0 + 9268u;
            c.S3 = 0u;
            c.S4 = 0x80080000u;
            c.S4 = c.S4 - 10152u;

            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016u;
                c.RA = 0x801C0AA4u;
                RNO3_AllocEntity(c, m);
                c.S1 = c.V0;
                c.A0 = 2u;

                if (c.S1 == 0u) {
                    break;
                }

                c.A1 = c.S1;
                c.RA = 0x801C0AB8u;
                RNO3_CreateEntityFromCurrentEntity(c, m);
                // The child's offset 48 becomes ((parent offset 36 + 1) << 8) + 1; for example,
                // offset 36 = 1 gives 513.
                c.V0 = ps.ReadU16(c.S2 + 36u);
                c.V0 = c.V0 + 1u;
                c.V0 = c.V0 << 8;
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S1 + 48u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S2 + 20u);

                if (c.V0 != 0u) {
                    c.V0 = ps.ReadU16(c.S1 + 2u);
                    c.V1 = ps.ReadU16(c.S0);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.V0 - c.V1;
                } else {
                    c.V0 = ps.ReadU16(c.S1 + 2u);
                    c.V1 = ps.ReadU16(c.S0);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.V0 + c.V1;
                }

                ps.WriteU16(c.S1 + 2u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0);
                c.S0 = c.S0 + 2u;
                c.V1 = c.S3 + 1u;
                c.S3 = c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.A0 = ps.ReadU16(c.S1 + 6u);
                c.V1 = (uint)((int)c.V1 < 8 ? 1 : 0);
                c.A0 = c.A0 + c.V0;
                ps.WriteU16(c.S1 + 6u, (ushort)c.A0);

                if (c.V1 == 0u) {
                    break;
                }
            }

            // The routine at 0x801B72C8 is called on this entity and then on the record 188 bytes
            // above it.
            c.A0 = c.S2;
            c.RA = 0x801C0B3Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B72C8u);
            c.A0 = c.S2 + 188u;
            c.RA = 0x801C0B44u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B72C8u);
        } else {
            c.V0 = ps.ReadU32(c.S2 + 124u);

            // When offset 124 is set, the entity's own offset 86 drives the row choice instead of
            // the linked value.
            if (c.V0 != 0u) {
                c.V1 = c.A0 & 65535u;
                c.A0 = ps.ReadU16(c.S2 + 86u);
                c.V1 = c.A0 & 65535u;
            } else {
                // Maps the linked value v: v of 86 and above gives v - 10, 73 to 85 gives v - 3,
                // 57 to 72 gives v - 6, and below 57 gives 49.
                c.V1 = c.A0 & 65535u;
                c.V0 = (uint)(c.V1 < 86u ? 1 : 0);

                if (c.V0 == 0u) {
                    c.A0 = c.A0 - 10u;
                } else {
                    c.V0 = (uint)(c.V1 < 73u ? 1 : 0);

                    if (c.V0 == 0u) {
                        c.A0 = c.A0 - 3u;
                    } else {
                        c.V0 = (uint)(c.V1 < 57u ? 1 : 0);
                        c.A0 = c.A0 - 6u;

                        if (c.V0 != 0u) {
                            c.A0 = 49u;
                        }
                    }
                }

                c.V1 = c.A0 & 65535u;
                c.V0 = 78u;

                // A mapped 78 leaves offset 86 unwritten. Otherwise, when linked offset 44 equals
                // 3 and the linked byte 124 is nonzero, offset 86 gets value + 58. In every case
                // the row choice below uses the value without the 58.
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                } else {
                    c.V0 = 3u;
                    c.V1 = ps.ReadU16(c.S1 + 44u);

                    if (c.V1 == c.V0) {
                        c.V0 = ps.ReadU8(c.S1 + 124u);

                        if (c.V0 != 0u) {
                            c.V0 = c.A0 + 58u;
                            ps.WriteU16(c.S2 + 86u, (ushort)c.V0);
                        } else {
                            c.V0 = c.A0 + 58u;
                            ps.WriteU16(c.S2 + 86u, (ushort)c.A0);
                        }
                    } else {
                        ps.WriteU16(c.S2 + 86u, (ushort)c.A0);
                    }

                    c.V1 = c.A0 & 65535u;
                }
            }

            // Second mapping: 82 and above subtracts 62, 76 to 81 subtracts 59, 63 to 75 subtracts
            // 56, 51 to 62 subtracts 50, and below 51 subtracts 49. Tracing v = 90 through both
            // mappings gives 80, then index 21.
            c.V0 = (uint)(c.V1 < 82u ? 1 : 0);

            if (c.V0 == 0u) {
                c.A0 = c.A0 - 62u;
            } else {
                c.V0 = (uint)(c.V1 < 76u ? 1 : 0);

                if (c.V0 == 0u) {
                    c.A0 = c.A0 - 59u;
                } else {
                    c.V0 = (uint)(c.V1 < 63u ? 1 : 0);

                    if (c.V0 == 0u) {
                        c.A0 = c.A0 - 56u;
                    } else {
                        c.V0 = (uint)(c.V1 < 51u ? 1 : 0);

                        if (c.V0 == 0u) {
                            c.A0 = c.A0 - 50u;
                        } else {
                            c.A0 = c.A0 - 49u;
                        }
                    }
                }
            }

            // Unlike RNO3_EntityUnkId30, fields are read from the start of the 16-byte row at
            // 8872: halfwords at +0 and +2, and bytes at +4 and +6.
            c.V0 = c.A0 & 65535u;
            c.V0 = c.V0 << 4;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 8872u;
            c.S0 = c.V0 + c.V1;
            c.V0 = ps.ReadU16(c.S0);
            c.S0 = c.S0 + 2u;
            ps.WriteU16(c.S2 + 16u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0);
            c.S0 = c.S0 + 2u;
            ps.WriteU16(c.S2 + 18u, (ushort)c.V0);
            c.V0 = ps.ReadU8(c.S0);
            ps.WriteU8(c.S2 + 70u, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S0 + 2u);
            ps.WriteU8(c.S2 + 71u, (byte)c.V0);
        }

        // Restores the six saved registers and releases the 40-byte frame.
        c.RA = ps.ReadU32(c.SP + 36u);
        c.S4 = ps.ReadU32(c.SP + 32u);
        c.S3 = ps.ReadU32(c.SP + 28u);
        c.S2 = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }
}
