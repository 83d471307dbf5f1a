/*
 * Four per-frame routines that work on a record whose address arrives in A0 and is kept in a
 * callee-saved register, and each saves and restores its S registers and RA in a stack frame below
 * SP. func_801D80A0 runs a setup block while the halfword at +44 is zero, then lowers the word at
 * +4 and animates until TE4_AnimateEntity returns zero. func_801D817C dispatches on that halfword
 * among states 0, 2, 3, 4, 5 and 255; in states 3 and 5, once animation returns zero, it makes
 * sixteen spawn attempts and then destroys itself. func_801D8414 gives an entity a random velocity
 * and lifetime, damps the velocity each frame, and advances its state when the lifetime runs out.
 * TE4_UnkPrimHelper builds GTE matrices from the object its argument points to and projects four
 * corners into screen positions in the argument record.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te4 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D80A0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // A 24-byte frame holds S0 at +16 and RA at +20. S0 carries the entity pointer across
            // the calls below, so both are restored before returning.
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            // Setup runs only while the halfword at entity+44 reads zero. Nothing in this method
            // writes that field.
            c.V0 = mem.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2816u;
                c.RA = 2149417168u;
                TE4_InitializeEntity(c, m);
                c.V0 = 2148073472u;
                // The halfword at +36 becomes a global halfword plus 4; for example, 10 stores 14.
                c.V0 = mem.ReadU16(c.V0 + 28344u);
                c.V0 = c.V0 + 4u;
                mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = 2147942400u;
                // The halfword at +2 copies one global and the halfword at +6 gets another minus
                // 24. Halfword stores wrap, so 10 − 24 is stored as 0xFFF2 (−14 signed).
                c.V0 = mem.ReadU16(c.V0 + 11914u);
                mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(c.V0 + 11918u);
                c.V0 = c.V0 - 24u;
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V0 = 2147942400u;
                // A nonzero global halfword shifts +2 left by 6, otherwise right by 6; from 100
                // that gives 94 or 106.
                c.V0 = mem.ReadU16(c.V0 + 11932u);
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 - 6u;
                } else {
                    c.V0 = mem.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 + 6u;
                }
                mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9492u;
            // 4294934528 is 0xFFFF8000, so the add below subtracts 0x8000 from the word at +4 on
            // every call, with wraparound. With little-endian storage, the halfword at +6 written
            // during setup is the upper half of this word. It drops by one every two calls:
            // 0x00100000 becomes 0x000F8000.
            c.V1 = 4294934528u;
            c.V0 = mem.ReadU32(c.S0 + 4u);
            // TE4_AnimateEntity takes the table address in A0 and the entity in A1.
            c.A1 = c.S0;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S0 + 4u, c.V0);
            c.RA = 2149417304u;
            TE4_AnimateEntity(c, m);
            // A zero result from the animation step removes the entity. Any other result keeps it
            // for the next call.
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 2149417320u;
                TE4_DestroyEntity(c, m);
            }
            // S0 and RA come back from the frame in reverse of how they were saved.
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D817C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // A 32-byte frame saves S0, S1, S2 and RA. S1 holds the entity; S0 and S2 serve the
            // spawn loops.
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 28u, c.RA);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 16u, c.S0);
            // When bit 0x100 of the word at +52 is set and the byte at +132 is zero, func_801C3650
            // is called once. Its argument is 3 when the halfword at +48 is zero and 5 otherwise.
            // The byte is then set to 1, so later calls skip it until something clears it.
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU8(c.S1 + 132u);
                if (c.V0 == 0u) {
                    c.V0 = mem.ReadU16(c.S1 + 48u);
                    if (c.V0 == 0u) {
                        c.A0 = 3u;
                    } else {
                        c.A0 = 3u;
                        c.A0 = 5u;
                    }
                    c.RA = 2149417428u;
                    func_801C3650(c, m);
                    c.V0 = 1u;
                    mem.WriteU8(c.S1 + 132u, (byte)c.V0);
                }
            }
            // Dispatch on the state halfword at +44: 3 is tested first, then values below 4 (0 and
            // 2 act, 1 does nothing), then 5, 4 and 255. Any other value does nothing. The reads
            // are unsigned 16-bit, so the signed compares see only non-negative values.
            c.V1 = mem.ReadU16(c.S1 + 44u);
            c.V0 = 3u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9540u;
                c.A1 = c.S1;
                c.RA = 2149417620u;
                TE4_AnimateEntity(c, m);
                // A nonzero animation result keeps state 3 running. Zero triggers the spawn burst
                // and removal below.
                if (c.V0 != 0u) {
                    c.S0 = 0u;
                } else {
                    c.S0 = 0u;
                    // S2 holds a fixed base address, and TE4_AllocEntity gets the range S2 to
                    // S2+6016 in A0 and A1.
                    c.S2 = 2148007936u;
                    c.S2 = c.S2 - 23544u;
                    c.A0 = c.S2;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A1 = c.S2 + 6016u;
                        c.RA = 2149417648u;
                        // S0 counts attempts rather than successes, so the loop always runs 16
                        // times even when some allocations return zero.
                        TE4_AllocEntity(c, m);
                        if (c.V0 == 0u) {
                            c.S0 = c.S0 + 1u;
                        } else {
                            c.S0 = c.S0 + 1u;
                            c.A0 = 81u;
                            c.A1 = c.S1;
                            c.A2 = c.V0;
                            c.RA = 2149417672u;
                            // Each allocated slot in V0 is initialised from this entity (A1) with
                            // the value 81 in A0.
                            TE4_CreateEntityFromEntity(c, m);
                        }
                        // When S0 reaches 16, the compare 16 < 16 yields 0 and the loop ends.
                        c.V0 = (uint)((int)c.S0 < 16 ? 1 : 0);
                        if (c.V0 == 0u) {
                            break;
                        }
                        // A0 is reloaded from S2 before the next allocation because the calls in
                        // the loop may leave A0 changed.
                        c.A0 = c.S2;
                    }
                    c.A0 = c.S2;
                    // After the burst, the parent entity itself is passed to TE4_DestroyEntity.
                    c.A0 = c.S1;
                    c.RA = 2149417804u;
                    TE4_DestroyEntity(c, m);
                }
            } else {
                c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                if (c.V0 != 0u) {
                    // State 0 initialises the entity. If the halfword at +48 is zero, it writes
                    // 0xFFFC (−4 signed) into +18 and calls func_801C3650 with 2; otherwise it
                    // calls with 4 and leaves +18 alone.
                    if (c.V1 == 0u) {
                        c.V0 = 2u;
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2828u;
                        c.RA = 2149417536u;
                        TE4_InitializeEntity(c, m);
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        if (c.V0 == 0u) {
                            c.V0 = 4294967292u;
                            mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
                            c.A0 = 2u;
                            c.RA = 2149417580u;
                            func_801C3650(c, m);
                        } else {
                            c.V0 = 4294967292u;
                            c.A0 = 4u;
                            c.RA = 2149417560u;
                            func_801C3650(c, m);
                        }
                    } else {
                        c.V0 = 2u;
                        // State 2 only animates with its own table, and the result is not
                        // examined.
                        if (c.V1 == c.V0) {
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 9520u;
                            c.A1 = c.S1;
                            c.RA = 2149417708u;
                            TE4_AnimateEntity(c, m);
                        }
                    }
                } else {
                    c.V0 = 5u;
                    if (c.V1 == c.V0) {
                        // State 5 repeats the state-3 sequence with a different animation table:
                        // same 16 attempts, same value 81, same removal of the parent.
                        c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 9576u;
                        c.A1 = c.S1;
                        c.RA = 2149417732u;
                        TE4_AnimateEntity(c, m);
                        if (c.V0 != 0u) {
                            c.S0 = 0u;
                        } else {
                            c.S0 = 0u;
                            c.S2 = 2148007936u;
                            c.S2 = c.S2 - 23544u;
                            c.A0 = c.S2;
                            while (true) {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.A1 = c.S2 + 6016u;
                                c.RA = 2149417760u;
                                TE4_AllocEntity(c, m);
                                if (c.V0 == 0u) {
                                    c.S0 = c.S0 + 1u;
                                } else {
                                    c.S0 = c.S0 + 1u;
                                    c.A0 = 81u;
                                    c.A1 = c.S1;
                                    c.A2 = c.V0;
                                    c.RA = 2149417784u;
                                    TE4_CreateEntityFromEntity(c, m);
                                }
                                c.V0 = (uint)((int)c.S0 < 16 ? 1 : 0);
                                if (c.V0 == 0u) {
                                    break;
                                }
                                c.A0 = c.S2;
                            }
                            c.A0 = c.S2;
                            c.A0 = c.S1;
                            c.RA = 2149417804u;
                            TE4_DestroyEntity(c, m);
                        }
                    } else {
                        c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                        // State 4 animates with its own table and ignores the result.
                        if (c.V0 != 0u) {
                            c.V0 = 255u;
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 9556u;
                            c.A1 = c.S1;
                            c.RA = 2149417708u;
                            TE4_AnimateEntity(c, m);
                        } else {
                            c.V0 = 255u;
                            if (c.V1 == c.V0) {
                                // State 255 prints the signed halfword at +86 through FntPrint,
                                // with the format address in A0 and the value in A1.
                                c.A1 = (uint)(short)mem.ReadU16(c.S1 + 86u);
                                c.A0 = 2149318656u;
                                c.A0 = c.A0 - 8280u;
                                c.RA = 2149417832u;
                                SoTN_main.FntPrint(c, m);
                                c.V0 = 2148073472u;
                                // Bit 128 of a global halfword raises +86 by one, with +48 as a
                                // latch. The counter moves only on the first call that sees the
                                // bit set, and clearing the bit clears the latch. From 5, a bit
                                // held over three calls gives 6, not 8.
                                c.V0 = mem.ReadU16(c.V0 + 28488u);
                                c.V0 = c.V0 & 128u;
                                bool checkNextButton = true;
                                if (c.V0 != 0u) {
                                    c.V0 = mem.ReadU16(c.S1 + 48u);
                                    if (c.V0 != 0u) {
                                        // While the bit-128 latch is already set, the bit-32 check
                                        // is skipped, so the +46 latch is neither raised nor
                                        // cleared on that call.
                                        checkNextButton = false;
                                    } else {
                                        c.V0 = mem.ReadU16(c.S1 + 86u);
                                        c.V1 = mem.ReadU16(c.S1 + 48u);
                                        c.V0 = c.V0 + 1u;
                                        c.V1 = c.V1 | 1u;
                                        mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
                                        mem.WriteU16(c.S1 + 48u, (ushort)c.V1);
                                    }
                                } else {
                                    mem.WriteU16(c.S1 + 48u, (ushort)0);
                                }
                                if (checkNextButton) {
                                    c.V0 = 2148073472u;
                                    c.V0 = mem.ReadU16(c.V0 + 28488u);
                                    // Bit 32 lowers +86 by one with +46 as its latch, the same
                                    // edge scheme as above. Halfword stores wrap, so 0 becomes
                                    // 0xFFFF (−1 when printed signed).
                                    c.V0 = c.V0 & 32u;
                                    if (c.V0 != 0u) {
                                        c.V0 = mem.ReadU16(c.S1 + 46u);
                                        if (c.V0 == 0u) {
                                            c.V0 = mem.ReadU16(c.S1 + 86u);
                                            c.V1 = mem.ReadU16(c.S1 + 46u);
                                            c.V0 = c.V0 - 1u;
                                            c.V1 = c.V1 | 1u;
                                            mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
                                            mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
                                        }
                                    } else {
                                        mem.WriteU16(c.S1 + 46u, (ushort)0);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Registers are restored from the frame offsets they were saved to on entry.
            c.RA = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D8414(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // A 40-byte frame saves S0–S3 and RA. S3 keeps the entity pointer through the
            // Random_te4, rcos and rsin calls.
            c.SP = c.SP - 40u;
            mem.WriteU32(c.SP + 28u, c.S3);
            c.S3 = c.A0;
            mem.WriteU32(c.SP + 32u, c.RA);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 20u, c.S1);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.V0 = mem.ReadU32(c.S3 + 52u);
            c.V0 = c.V0 & 256u;
            // With bit 0x100 of +52 clear, the state at +44 selects the path. State 0 sets up and
            // then drifts, 1 drifts, 2 runs the rising branch, and other values do nothing.
            if (c.V0 == 0u) {
                c.V0 = 1u;
                c.V1 = mem.ReadU16(c.S3 + 44u);
                bool runDrift = c.V1 == c.V0;
                if (c.V1 != c.V0) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) {
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 2840u;
                            c.RA = 2149418164u;
                            TE4_InitializeEntity(c, m);
                            c.RA = 2149418172u;
                            Random_te4(c, m);
                            // The halfword at +20 gets bit 0 of a random value, so it is 0 or 1.
                            c.V0 = c.V0 & 1u;
                            mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                            c.RA = 2149418184u;
                            Random_te4(c, m);
                            // S2 is a speed of (random & 31) + 16, which lies in 16..47.
                            c.S2 = c.V0 & 31u;
                            c.S2 = c.S2 + 16u;
                            c.RA = 2149418196u;
                            Random_te4(c, m);
                            // The shifts and adds form random × 6 + 2304; a random 10 gives 2364.
                            // The low 16 bits, sign-extended, are the angle passed to rcos and
                            // rsin.
                            c.S1 = c.V0 << 1;
                            c.S1 = c.S1 + c.V0;
                            c.S1 = c.S1 << 1;
                            c.S1 = c.S1 + 2304u;
                            c.S0 = c.S1 << 16;
                            c.S0 = (uint)((int)c.S0 >> 16);
                            c.A0 = c.S0;
                            c.RA = 2149418228u;
                            SoTN_main.rcos(c, m);
                            // Only the low 32 bits of speed × cosine (LO) are stored as the X
                            // velocity at +8. Under the libgte convention of 4096 for 1.0, speed
                            // 32 with cosine 2048 gives 65536.
                            long cosProduct = (long)(int)c.S2 * (long)(int)c.V0;
                            c.LO = (uint)cosProduct;
                            c.HI = (uint)(cosProduct >> 32);
                            c.A0 = c.S0;
                            c.V0 = c.LO;
                            mem.WriteU32(c.S3 + 8u, c.V0);
                            c.RA = 2149418248u;
                            SoTN_main.rsin(c, m);
                            long sinProduct = (long)(int)c.S2 * (long)(int)c.V0;
                            c.LO = (uint)sinProduct;
                            c.HI = (uint)(sinProduct >> 32);
                            c.V0 = mem.ReadU32(c.S3 + 8u);
                            c.V1 = mem.ReadU32(c.S3);
                            // Position X at +0 is advanced by four times the new X velocity right
                            // away, and Y at +4 likewise below, so the first frame already moves.
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU32(c.S3, c.V0);
                            c.V0 = c.LO;
                            mem.WriteU32(c.S3 + 12u, c.V0);
                            c.V0 = mem.ReadU32(c.S3 + 12u);
                            c.V1 = mem.ReadU32(c.S3 + 4u);
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU32(c.S3 + 4u, c.V0);
                            c.RA = 2149418304u;
                            Random_te4(c, m);
                            // The lifetime halfword at +128 becomes (random & 31) + 16, which is
                            // 16..47 and never zero, so the countdown below cannot wrap on the
                            // first pass.
                            c.V0 = c.V0 & 31u;
                            c.V0 = c.V0 + 16u;
                            mem.WriteU16(c.S3 + 128u, (ushort)c.V0);
                            // The angle used for the velocity is kept at +30 for the state-2
                            // branch.
                            mem.WriteU16(c.S3 + 30u, (ushort)c.S1);
                            runDrift = true;
                        }
                    } else {
                        c.V0 = 2u;
                        if (c.V1 == c.V0) {
                            c.RA = 2149418456u;
                            func_801C2B70(c, m);
                            c.V1 = mem.ReadU32(c.S3 + 12u);
                            c.V0 = 32767u;
                            // Signed compare: Y velocity grows by 2048 per call until it exceeds
                            // 32767, then stops. 30720 reaches 32768 and is held there. In the
                            // taken branch the sum is computed but not stored.
                            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                            if (c.V0 != 0u) {
                                c.V0 = c.V1 + 2048u;
                            } else {
                                c.V0 = c.V1 + 2048u;
                                mem.WriteU32(c.S3 + 12u, c.V0);
                            }
                            c.V0 = mem.ReadU16(c.S3 + 30u);
                            // The stored angle turns by 128 each call. The new X velocity is rcos
                            // of it, shifted left 15 and arithmetic-shifted right 12, which is ×8
                            // while the cosine stays within ±4096; 4096 gives 32768.
                            c.V0 = c.V0 + 128u;
                            c.A0 = c.V0 << 16;
                            c.A0 = (uint)((int)c.A0 >> 16);
                            mem.WriteU16(c.S3 + 30u, (ushort)c.V0);
                            c.RA = 2149418508u;
                            SoTN_main.rcos(c, m);
                            c.V0 = c.V0 << 15;
                            c.V0 = (uint)((int)c.V0 >> 12);
                            mem.WriteU32(c.S3 + 8u, c.V0);
                        }
                    }
                }
                if (runDrift) {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 9592u;
                    c.A1 = c.S3;
                    c.RA = 2149418336u;
                    // Drift animates, calls func_801C2B70, then damps both velocities by a
                    // sixteenth.
                    TE4_AnimateEntity(c, m);
                    c.RA = 2149418344u;
                    func_801C2B70(c, m);
                    c.V1 = mem.ReadU32(c.S3 + 8u);
                    // Adding 15 before the arithmetic shift makes negative values divide toward
                    // zero. −100 gives −85 >> 4 = −6, so the velocity becomes −94, matching +100
                    // becoming 94.
                    if ((int)c.V1 >= 0) {
                        c.V0 = c.V1;
                    } else {
                        c.V0 = c.V1;
                        c.V0 = c.V1 + 15u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.A0 = mem.ReadU32(c.S3 + 12u);
                    c.V0 = c.V1 - c.V0;
                    mem.WriteU32(c.S3 + 8u, c.V0);
                    if ((int)c.A0 >= 0) {
                        c.V0 = c.A0;
                    } else {
                        c.V0 = c.A0;
                        c.V0 = c.A0 + 15u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = mem.ReadU16(c.S3 + 128u);
                    c.V0 = c.A0 - c.V0;
                    mem.WriteU32(c.S3 + 12u, c.V0);
                    // The lifetime at +128 is decremented, and the left shift by 16 tests only the
                    // stored low halfword. On reaching zero, X velocity is cleared and the state
                    // at +44 advances by one. A lifetime of zero on entry would wrap to 0xFFFF
                    // instead.
                    c.V1 = c.V1 - 1u;
                    mem.WriteU16(c.S3 + 128u, (ushort)c.V1);
                    c.V1 = c.V1 << 16;
                    if (c.V1 == 0u) {
                        c.V0 = mem.ReadU16(c.S3 + 44u);
                        mem.WriteU32(c.S3 + 8u, 0u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
                    }
                }
            } else {
                c.V0 = 1u;
                c.V0 = 2149318656u;
                c.V0 = c.V0 + 19608u;
                // A0 still holds the entity pointer here, since this path never changes it. A
                // computed address goes to +40 and both +44 and +48 are zeroed before removal.
                mem.WriteU32(c.A0 + 40u, c.V0);
                mem.WriteU16(c.A0 + 44u, (ushort)0);
                mem.WriteU16(c.A0 + 48u, (ushort)0);
                c.RA = 2149418076u;
                TE4_DestroyEntity(c, m);
            }
            c.RA = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE4_UnkPrimHelper(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // A 144-byte frame holds S0–S2 and RA plus scratch: a rotation vector at +120, the
            // matrix at +88, a vector at +40, and four corner vectors from +56.
            c.SP = c.SP - 144u;
            mem.WriteU32(c.SP + 128u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 140u, c.RA);
            mem.WriteU32(c.SP + 136u, c.S2);
            mem.WriteU32(c.SP + 132u, c.S1);
            c.A1 = 2149318656u;
            c.A1 = c.A1 - 8268u;
            // Each left/right pair is an unaligned word load and store, copying 8 bytes from a
            // fixed address to SP+120. That copy is the angle input handed to RotMatrix.
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3u);
            c.V0 = mem.ReadWordRight(c.V0, c.A1);
            c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7u);
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4u);
            mem.WriteWordLeft(c.SP + 123u, c.V0);
            mem.WriteWordRight(c.SP + 120u, c.V0);
            mem.WriteWordLeft(c.SP + 127u, c.V1);
            mem.WriteWordRight(c.SP + 124u, c.V1);
            c.V0 = mem.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 8u;
            // With bit 8 of byte +43 set, the object's halfwords at +20 (high) and +22 (low) are
            // treated as one 32-bit value and the word at +12 is added. For example, 100:0xC000
            // plus 0x8000 becomes 101:0x4000, with the carry reaching +20. The word at +8 then
            // gains the word at +16.
            if (c.V0 == 0u) {
                c.A1 = c.SP + 120u;
            } else {
                c.A1 = c.SP + 120u;
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 20u);
                mem.WriteU16(c.SP + 18u, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 22u);
                mem.WriteU16(c.SP + 16u, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V1 = mem.ReadU32(c.V1 + 12u);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.SP + 16u, c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.SP + 18u);
                mem.WriteU16(c.V1 + 20u, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.SP + 16u);
                mem.WriteU16(c.V1 + 22u, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU32(c.V1 + 8u);
                c.A0 = mem.ReadU32(c.V1 + 16u);
                c.V0 = c.V0 + c.A0;
                mem.WriteU32(c.V1 + 8u, c.V0);
            }
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = c.A1;
            // The object's byte at +42 is copied into three consecutive bytes at +4, +16, +28 and
            // +40 of this record, the four slots spaced 12 bytes apart that precede the screen
            // positions written at the end.
            c.V1 = mem.ReadU8(c.V0 + 42u);
            c.S1 = c.SP + 88u;
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            mem.WriteU16(c.S0 + 40u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 16u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 4u, (ushort)c.V0);
            mem.WriteU8(c.S0 + 42u, (byte)c.V1);
            mem.WriteU8(c.S0 + 30u, (byte)c.V1);
            mem.WriteU8(c.S0 + 18u, (byte)c.V1);
            mem.WriteU8(c.S0 + 6u, (byte)c.V1);
            // The translation vector is (0, 0, 1024 − signed object+24); a value of 256 gives
            // depth 768.
            mem.WriteU32(c.SP + 40u, 0u);
            mem.WriteU32(c.SP + 44u, 0u);
            c.V0 = mem.ReadU32(c.S0);
            c.A1 = c.S1;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 24u);
            c.V0 = 1024u;
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.SP + 48u, c.V0);
            c.RA = 2149418852u;
            // RotMatrix fills the matrix at SP+88 from the copied angles. The X/Y and Z rotations
            // below compose onto that same matrix.
            SoTN_main.RotMatrix(c, m);
            c.V0 = mem.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 32u;
            // Bit 32 of byte +43 adds X and Y rotations using the object's halfwords at +44 and
            // +46.
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU32(c.S0);
                c.A0 = mem.ReadU16(c.V0 + 44u);
                c.A1 = c.S1;
                mem.WriteU16(c.SP + 32u, (ushort)c.A0);
                c.V0 = mem.ReadU32(c.S0);
                c.A0 = c.A0 << 16;
                c.V0 = mem.ReadU16(c.V0 + 46u);
                c.A0 = (uint)((int)c.A0 >> 16);
                mem.WriteU16(c.SP + 34u, (ushort)c.V0);
                c.RA = 2149418916u;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)(short)mem.ReadU16(c.SP + 34u);
                c.A1 = c.S1;
                c.RA = 2149418928u;
                SoTN_main.RotMatrixY(c, m);
            }
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 26u);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.RA = 2149418960u;
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = c.S1;
            c.S2 = c.SP + 40u;
            c.A1 = c.S2;
            c.RA = 2149418976u;
            // TransMatrix copies the SP+40 vector into the matrix before the scaling branch reuses
            // that buffer, so this order must be kept.
            SoTN_main.TransMatrix(c, m);
            c.V0 = mem.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 16u;
            // Bit 16 of byte +43 scales X and Y by the object's halfwords at +32 and +34, with Z
            // fixed at 4096, which is 1.0 in libgte fixed point.
            if (c.V0 == 0u) {
                c.A0 = c.S1;
            } else {
                c.A0 = c.S1;
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32u);
                mem.WriteU32(c.SP + 40u, c.V0);
                c.V0 = mem.ReadU32(c.S0);
                c.A1 = c.S2;
                c.V1 = (uint)(short)mem.ReadU16(c.V0 + 34u);
                c.V0 = 4096u;
                mem.WriteU32(c.SP + 48u, c.V0);
                mem.WriteU32(c.SP + 44u, c.V1);
                c.RA = 2149419044u;
                SoTN_main.ScaleMatrix(c, m);
            }
            // The finished matrix is loaded into the GTE with projection distance 1024. The screen
            // offset comes from the object's halfwords at +20, possibly just advanced above, and
            // +10.
            c.A0 = c.S1;
            c.RA = 2149419052u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 2149419060u;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 1024u;
            c.RA = 2149419068u;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 20u);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 10u);
            c.RA = 2149419092u;
            SoTN_main.SetGeomOffset(c, m);
            // The corners are (∓w/2, ∓h/2, 0), with w from object+28 and h from +30. Adding the
            // sign bit before the arithmetic shift halves toward zero, so w = 31 gives −15 and 15.
            // The order is top-left, top-right, bottom-left, bottom-right.
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28u);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 56u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30u);
            mem.WriteU16(c.SP + 60u, (ushort)0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 58u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 28u);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 64u, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30u);
            mem.WriteU16(c.SP + 68u, (ushort)0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 66u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28u);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 72u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU16(c.V0 + 30u);
            mem.WriteU16(c.SP + 76u, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 74u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 28u);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 80u, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU16(c.V0 + 30u);
            mem.WriteU16(c.SP + 84u, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 82u, (ushort)c.V0);
            c.V0 = c.SP + 56u;
            // Each corner is written into GTE data registers 0 and 1 as the input vector, and Rtps
            // projects it. Register 14 then holds the projected screen XY, which is stored at +8,
            // +20, +32 and +44 of the record.
            uint vertexXY0 = mem.ReadU32(c.V0);
            ZalriVel.Runtime.Gte.Write(0, vertexXY0);
            uint vertexZ0 = mem.ReadU32(c.V0 + 4u);
            ZalriVel.Runtime.Gte.Write(1, vertexZ0);
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 8u;
            uint screenXY0 = ZalriVel.Runtime.Gte.Read(14);
            mem.WriteU32(c.V0, screenXY0);
            c.V0 = c.SP + 64u;
            uint vertexXY1 = mem.ReadU32(c.V0);
            ZalriVel.Runtime.Gte.Write(0, vertexXY1);
            uint vertexZ1 = mem.ReadU32(c.V0 + 4u);
            ZalriVel.Runtime.Gte.Write(1, vertexZ1);
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 20u;
            uint screenXY1 = ZalriVel.Runtime.Gte.Read(14);
            mem.WriteU32(c.V0, screenXY1);
            c.V0 = c.SP + 72u;
            uint vertexXY2 = mem.ReadU32(c.V0);
            ZalriVel.Runtime.Gte.Write(0, vertexXY2);
            uint vertexZ2 = mem.ReadU32(c.V0 + 4u);
            ZalriVel.Runtime.Gte.Write(1, vertexZ2);
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 32u;
            uint screenXY2 = ZalriVel.Runtime.Gte.Read(14);
            mem.WriteU32(c.V0, screenXY2);
            c.V0 = c.SP + 80u;
            uint vertexXY3 = mem.ReadU32(c.V0);
            ZalriVel.Runtime.Gte.Write(0, vertexXY3);
            uint vertexZ3 = mem.ReadU32(c.V0 + 4u);
            ZalriVel.Runtime.Gte.Write(1, vertexZ3);
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 44u;
            uint screenXY3 = ZalriVel.Runtime.Gte.Read(14);
            mem.WriteU32(c.V0, screenXY3);
            // Saved registers are restored and the 144-byte frame released.
            c.RA = mem.ReadU32(c.SP + 140u);
            c.S2 = mem.ReadU32(c.SP + 136u);
            c.S1 = mem.ReadU32(c.SP + 132u);
            c.S0 = mem.ReadU32(c.SP + 128u);
            c.SP = c.SP + 144u;
        }
    }
}
