using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_dra {
#if false // Left out of the build (see README): needs func_8012CC30, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8012DBBC(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = (uint)(short)mem.ReadU16(0x80070000u + 12042u);
            c.SP -= 24u;
            mem.WriteU32(c.SP + 20u, c.RA);
            mem.WriteU32(c.SP + 16u, c.S0);

            // Run is a local function, so every early return inside it still reaches the RA and S0
            // restore below. Returning from this method directly would leave SP lowered by 24 and
            // lose the caller's registers.
            Run();

            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;

            void Run() {
                // Only a nonzero +12042 together with bit 0x40 of +12012 hands control to
                // func_8012CCE4; the rest of Run is skipped.
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU32(0x80070000u + 12012u) & 0x40u;
                    if (c.V0 != 0u) {
                        c.RA = 0x8012DBF4u;
                        func_8012CCE4(c, m);
                        return;
                    }
                }

                // The +13292 flag chooses which bit of +12008 counts as held. When that bit is
                // clear, speed decays by 0x800.
                c.V0 = mem.ReadU16(0x80070000u + 13292u);
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU32(0x80070000u + 12008u) & 0x8000u;
                } else {
                    c.V0 = mem.ReadU32(0x80070000u + 12008u) & 0x2000u;
                }
                if (c.V0 == 0u) {
                    c.A0 = 0x800u;
                    c.RA = 0x8012DC50u;
                    DecelerateX_dra(c, m);
                }

                c.S0 = 0x80070000u + 12064u;
                c.V0 = mem.ReadU32(c.S0) & 1u;
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                    c.V1 = mem.ReadU32(0x800B0000u + 2324u);
                    if (c.V1 == c.V0) {
                        c.V0 = 2u;
                        c.At = 0x80070000u;
                        mem.WriteU16(c.At + 13318u, (ushort)c.V0);
                        c.At = 0x800B0000u;
                        mem.WriteU32(c.At + 2324u, c.V0);
                        c.A0 = 0xE2u;
                        c.RA = 0x8012DCA0u;
                        SetPlayerAnim(c, m);
                    } else {
                        c.V1 = mem.ReadU32(0x80070000u + 13284u);
                        // This is a signed compare. A counter above 0x6E000 picks state 3 with
                        // animation 0xE5 and a factory; otherwise func_8012CA64 runs. Every path
                        // then clears the counter and plays 0x64C.
                        c.V0 = 0x6E000 < (int)c.V1 ? 1u : 0u;
                        if (c.V0 != 0u) {
                            c.V0 = 3u;
                            c.At = 0x80070000u;
                            mem.WriteU16(c.At + 13318u, (ushort)c.V0);
                            c.At = 0x800B0000u;
                            mem.WriteU32(c.At + 2324u, c.V0);
                            c.A0 = 0xE5u;
                            c.RA = 0x8012DCDCu;
                            SetPlayerAnim(c, m);
                            c.A1 = 0u;
                            c.A0 = mem.ReadU32(0x80070000u - 15432u);
                            c.A2 = 0u;
                            c.RA = 0x8012DCF0u;
                            CreateEntFactoryFromEntity_dra(c, m);
                        } else {
                            c.V0 = 3u;
                            c.RA = 0x8012DD00u;
                            func_8012CA64(c, m);
                        }
                    }
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 13284u, 0u);
                    c.A0 = 0x64Cu;
                    c.RA = 0x8012DD10u;
                    PlaySfx(c, m);
                    return;
                }

                c.V0 = mem.ReadU32(0x80070000u + 12012u) & 0x80u;
                if (c.V0 != 0u) {
                    c.A0 = 1u;
                    c.RA = 0x8012DD38u;
                    func_8012CC30(c, m);
                }

                // State 0 checks direction, and state 1 tests the speed limits. Every other state
                // goes straight to Accelerate.
                c.V1 = mem.ReadU32(0x800B0000u + 2324u);
                c.V0 = 1u;
                if (c.V1 == 0u) {
                    c.RA = 0x8012DD64u;
                    CheckMoveDirection_dra(c, m);
                } else if (c.V1 == c.V0) {
                    c.A0 = mem.ReadU32(c.S0);
                    if (SpeedPast(0x58000u, 0xFFFA8000u)) {
                        c.A0 = 1u;
                        c.RA = 0x8012DDC4u;
                        func_8012D28C(c, m);
                        return;
                    }
                    c.A0 = mem.ReadU32(0x80070000u + 12064u);
                    if (SpeedPast(0x40000u, 0xFFFA8000u)) {
                        c.A0 = 0u;
                        c.RA = 0x8012DE28u;
                        func_8012D28C(c, m);
                        return;
                    }
                    c.A0 = mem.ReadU32(0x80070000u + 12064u);
                    if (SpeedPast(0x28000u, 0xFFFD8000u)) {
                        c.A0 = 0x2000u;
                        c.RA = 0x8012DE8Cu;
                        DecelerateX_dra(c, m);
                    }
                    SetStepFlag();
                }

                Accelerate();
            }

            // Returns true when input bit 4 is set and the speed at +13280 is above forwardLimit,
            // or bit 8 is set and it is below backLimit. The compares are signed, so 0xFFFA8000
            // acts as -0x58000. For example, bit 4 with speed 0x60000 passes for 0x58000. The
            // input word must already be in A0.
            bool SpeedPast(uint forwardLimit, uint backLimit) {
                c.V0 = c.A0 & 4u;
                if (c.V0 != 0u) {
                    c.V1 = mem.ReadU32(0x80070000u + 13280u);
                    c.V0 = (int)forwardLimit < (int)c.V1 ? 1u : 0u;
                    if (c.V0 != 0u) {
                        return true;
                    }
                }
                c.V0 = c.A0 & 8u;
                c.V1 = backLimit;
                if (c.V0 == 0u) {
                    return false;
                }
                c.V0 = mem.ReadU32(0x80070000u + 13280u);
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                return c.V0 != 0u;
            }

            // Writes 6 to +13354 only when +13352 reads 3; V0 is left at 6 on both paths.
            void SetStepFlag() {
                c.V1 = mem.ReadU16(0x80070000u + 13352u);
                c.V0 = 3u;
                if (c.V1 == c.V0) {
                    c.V0 = 6u;
                    c.At = 0x80070000u;
                    mem.WriteU16(c.At + 13354u, (ushort)c.V0);
                }
                c.V0 = 6u;
            }

            // The step is 0x2800 when the word at 0x80097448 is below 13 (signed) and 0xA00
            // otherwise. The unclamped sum is stored first and replaced only when it exceeds
            // 0x70000. For example, from 0 with 0x2800, 44 calls give exactly 0x6E000, which fails
            // the "> 0x6E000" tests; the 45th gives 0x70800, stored as 0x70000. Only the top is
            // clamped, so a negative counter climbs toward zero.
            void Accelerate() {
                c.V0 = mem.ReadU32(0x80090000u + 29768u);
                c.V0 = (int)c.V0 < 13 ? 1u : 0u;
                c.A0 = c.V0 != 0u ? 0x2800u : 0xA00u;
                c.V1 = 0x80070000u + 13284u;
                c.V0 = c.A0 + mem.ReadU32(c.V1);
                c.A0 = 0x70000u;
                mem.WriteU32(c.V1, c.V0);
                c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
                if (c.V0 != 0u) {
                    mem.WriteU32(c.V1, c.A0);
                }
            }
        }
#endif

#if false // Left out of the build (see README): needs func_8012CCE4, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8012DF04(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = (uint)(short)mem.ReadU16(0x80070000u + 12042u);
            c.SP -= 24u;
            mem.WriteU32(c.SP + 20u, c.RA);
            mem.WriteU32(c.SP + 16u, c.S0);

            Run();

            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;

            void Run() {
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU32(0x80070000u + 12012u) & 0x40u;
                    if (c.V0 != 0u) {
                        c.RA = 0x8012DF3Cu;
                        func_8012CCE4(c, m);
                        return;
                    }
                }

                // Unlike func_8012DBBC, the counter rises before the bit 1 check, so this call's
                // step counts toward 0x6E000.
                c.V0 = mem.ReadU32(0x80090000u + 29768u);
                c.V0 = (int)c.V0 < 13 ? 1u : 0u;
                c.V1 = c.V0 != 0u ? 0x2800u : 0xA00u;
                c.S0 = 0x80070000u + 13284u;
                c.V0 = c.V1 + mem.ReadU32(c.S0);
                c.V1 = 0x70000u;
                mem.WriteU32(c.S0, c.V0);
                c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                if (c.V0 != 0u) {
                    mem.WriteU32(c.S0, c.V1);
                }

                c.V0 = mem.ReadU32(0x80070000u + 12012u) & 0x80u;
                if (c.V0 != 0u) {
                    c.A0 = 1u;
                    c.RA = 0x8012DFACu;
                    func_8012CC30(c, m);
                }

                c.V0 = mem.ReadU32(0x80070000u + 12064u) & 1u;
                if (c.V0 != 0u) {
                    // The sound plays before the state changes here, and the counter is cleared
                    // afterwards either way.
                    c.A0 = 0x64Cu;
                    c.RA = 0x8012DFCCu;
                    PlaySfx(c, m);
                    // S0 still holds the counter address after PlaySfx, being callee-saved.
                    c.V1 = mem.ReadU32(c.S0);
                    c.V0 = 0x6E000 < (int)c.V1 ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.V0 = 3u;
                        c.At = 0x80070000u;
                        mem.WriteU16(c.At + 13318u, (ushort)c.V0);
                        c.At = 0x800B0000u;
                        mem.WriteU32(c.At + 2324u, c.V0);
                        c.A0 = 0xE5u;
                        c.RA = 0x8012E000u;
                        SetPlayerAnim(c, m);
                        c.A1 = 0u;
                        c.A0 = mem.ReadU32(0x80070000u - 15432u);
                        c.A2 = 0u;
                        c.RA = 0x8012E014u;
                        CreateEntFactoryFromEntity_dra(c, m);
                    } else {
                        c.V0 = 3u;
                        c.RA = 0x8012E024u;
                        func_8012CA64(c, m);
                    }
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 13284u, 0u);
                }
            }
        }
#endif

#if false // Left out of the build (see README): needs func_8012CA64, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8012E040(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = mem.ReadU16(0x80070000u + 13292u);
            c.SP -= 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            // S0 starts at 1 and is cleared when the movement bit is not held. Later branches use
            // it to decide whether to set walk speed. The backstep path reuses S0 for the ±3
            // offset, and it returns straight after.
            c.S0 = 1u;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 20u, c.S1);

            Run();

            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 32u;

            void Run() {
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU32(0x80070000u + 12008u) & 0x8000u;
                } else {
                    c.V0 = mem.ReadU32(0x80070000u + 12008u) & 0x2000u;
                }
                if (c.V0 == 0u) {
                    c.S0 = 0u;
                    c.A0 = 0x2000u;
                    c.RA = 0x8012E0A4u;
                    DecelerateX_dra(c, m);
                }

                c.A0 = mem.ReadU32(0x80070000u + 12064u);
                c.V0 = c.A0 & 1u;
                if (c.V0 != 0u) {
                    c.V0 = 2u;
                    c.A1 = mem.ReadU32(0x800B0000u + 2324u);
                    if (c.A1 == c.V0) {
                        c.At = 0x80070000u;
                        mem.WriteU16(c.At + 13318u, (ushort)c.V0);
                        c.At = 0x800B0000u;
                        // A1 equals 2 here, so both words receive 2.
                        mem.WriteU32(c.At + 2324u, c.A1);
                        c.A0 = 0xE2u;
                        c.RA = 0x8012E0ECu;
                        SetPlayerAnim(c, m);
                    } else {
                        c.V1 = mem.ReadU32(0x80070000u + 13284u);
                        c.V0 = 0x6E000 < (int)c.V1 ? 1u : 0u;
                        bool fast = c.V0 != 0u;
                        c.V0 = 3u;
                        // An existing state 3 takes the same path as a fast counter, so animation
                        // 0xE5 and the factory run again.
                        if (fast || c.A1 == c.V0) {
                            c.At = 0x80070000u;
                            mem.WriteU16(c.At + 13318u, (ushort)c.V0);
                            c.At = 0x800B0000u;
                            mem.WriteU32(c.At + 2324u, c.V0);
                            c.A0 = 0xE5u;
                            c.RA = 0x8012E134u;
                            SetPlayerAnim(c, m);
                            c.A1 = 0u;
                            c.A0 = mem.ReadU32(0x80070000u - 15432u);
                            c.A2 = 0u;
                            c.RA = 0x8012E148u;
                            CreateEntFactoryFromEntity_dra(c, m);
                        } else {
                            if (c.A1 == 0u) {
                                c.RA = 0x8012E160u;
                                func_8012CA64(c, m);
                            }
                            // The state is reloaded from memory rather than taken from A1, so a
                            // state written by func_8012CA64 is seen and state 0 can lead straight
                            // into func_8012CB4C.
                            c.V1 = mem.ReadU32(0x800B0000u + 2324u);
                            c.V0 = 1u;
                            if (c.V1 == c.V0) {
                                c.RA = 0x8012E17Cu;
                                func_8012CB4C(c, m);
                            }
                        }
                    }
                    c.A0 = 0x64Cu;
                    c.RA = 0x8012E184u;
                    PlaySfx(c, m);
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 13284u, 0u);
                    return;
                }

                c.S1 = 0x80070000u + 13284u;
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = (int)c.V1 < -0x10000 ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = c.A0 & 2u;
                    if (c.V0 != 0u) {
                        c.V0 = (int)c.V1 < -0x50000 ? 1u : 0u;
                        if (c.V0 != 0u) {
                            c.V0 = mem.ReadU16(0x80070000u + 13292u);
                            c.S0 = c.V0 == 0u ? 3u : 0xFFFFFFFDu;
                            c.A1 = 0x10004u;
                            c.A0 = mem.ReadU32(0x80070000u - 15432u);
                            c.V0 = mem.ReadU16(0x80070000u + 13274u);
                            c.V1 = mem.ReadU16(0x80070000u + 13278u);
                            // The +13274 halfword is shifted by S0 only for the factory call. For
                            // example, 100 becomes 103, or 97 when the +13292 flag is set, and
                            // then goes back to 100. It is restored by subtracting S0, not from a
                            // saved copy, so a change made during the call is kept.
                            c.V0 = c.S0 + c.V0;
                            c.At = 0x80070000u;
                            mem.WriteU16(c.At + 13278u, (ushort)c.V1);
                            mem.WriteU16(c.At + 13274u, (ushort)c.V0);
                            c.A2 = 0u;
                            c.RA = 0x8012E218u;
                            CreateEntFactoryFromEntity_dra(c, m);
                            c.V0 = mem.ReadU16(0x80070000u + 13274u);
                            c.V1 = mem.ReadU16(0x80070000u + 13278u);
                            c.V0 = c.V0 - c.S0;
                            c.At = 0x80070000u;
                            mem.WriteU16(c.At + 13278u, (ushort)c.V1);
                            mem.WriteU16(c.At + 13274u, (ushort)c.V0);
                            c.A0 = 3u;
                            c.RA = 0x8012E244u;
                            func_80102CD8(c, m);
                            c.A0 = 0x644u;
                            c.RA = 0x8012E24Cu;
                            PlaySfx(c, m);
                            c.At = 0x80070000u;
                            mem.WriteU32(c.At + 13280u, 0u);
                            mem.WriteU32(c.S1, 0u);
                            c.RA = 0x8012E25Cu;
                            func_8012CED4(c, m);
                            return;
                        }
                        mem.WriteU32(c.S1, 0u);
                    }
                }

                c.V0 = mem.ReadU32(0x80070000u + 12012u) & 0x80u;
                if (c.V0 != 0u) {
                    c.A0 = 1u;
                    c.RA = 0x8012E288u;
                    func_8012CC30(c, m);
                }

                c.V1 = mem.ReadU32(0x800B0000u + 2324u);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.RA = 0x8012E314u;
                    CheckMoveDirection_dra(c, m);
                    c.V0 = 0xFFFFu;
                    // Walk speed 0x10000 is set only while the bit was held and the magnitude is
                    // at most 0xFFFF; faster movement decays by 0x2000 instead.
                    if (c.S0 != 0u) {
                        c.V1 = AbsSpeed();
                        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                        if (c.V0 == 0u) {
                            SetWalkSpeed();
                        } else {
                            c.A0 = 0x2000u;
                            c.RA = 0x8012E348u;
                            DecelerateX_dra(c, m);
                        }
                    }
                } else if ((int)c.V1 < 2) {
                    c.V0 = 1u;
                    if (c.V1 == 0u) {
                        c.RA = 0x8012E2D8u;
                        CheckMoveDirection_dra(c, m);
                        c.V0 = 0xFFFFu;
                        if (c.S0 != 0u) {
                            c.V1 = AbsSpeed();
                            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                            if (c.V0 == 0u) {
                                SetWalkSpeed();
                            }
                        }
                    }
                } else if (c.V1 == 2u) {
                    c.V0 = 3u;
                    c.A0 = mem.ReadU32(0x80070000u + 12064u);
                    if (SpeedPast(0x58000u, 0xFFFA8000u)) {
                        c.A0 = 1u;
                        c.RA = 0x8012E3ACu;
                        func_8012D28C(c, m);
                        return;
                    }

                    c.A0 = mem.ReadU32(0x80070000u + 12064u);
                    c.V0 = c.A0 & 4u;
                    bool reverse = false;
                    if (c.V0 != 0u) {
                        c.V1 = mem.ReadU32(0x80070000u + 13280u);
                        c.V0 = 0x40000 < (int)c.V1 ? 1u : 0u;
                        reverse = c.V0 != 0u;
                    }
                    if (!reverse) {
                        c.V0 = c.A0 & 8u;
                        if (c.V0 != 0u) {
                            c.V1 = mem.ReadU32(0x80070000u + 13280u);
                            c.V0 = (int)c.V1 < -0x58000 ? 1u : 0u;
                            reverse = c.V0 != 0u;
                            if (!reverse) {
                                c.V0 = 1u;
                                // With bit 8 held and speed not below -0x58000, any nonzero speed
                                // drops the state to 1.
                                if (c.V1 != 0u) {
                                    c.At = 0x800B0000u;
                                    mem.WriteU32(c.At + 2324u, c.V0);
                                }
                            }
                        }
                    }
                    if (reverse) {
                        c.A0 = 0u;
                        c.RA = 0x8012E410u;
                        func_8012D28C(c, m);
                        return;
                    }

                    c.V1 = AbsSpeed();
                    c.V0 = 0xFFFFu;
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                    // A speed magnitude of at most 0xFFFF also drops the state to 1.
                    bool slow = c.V0 == 0u;
                    c.V0 = 1u;
                    if (slow) {
                        c.At = 0x800B0000u;
                        mem.WriteU32(c.At + 2324u, c.V0);
                    }

                    c.V0 = mem.ReadU16(0x80070000u + 13292u);
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU32(0x80070000u + 12008u) & 0x2000u;
                    } else {
                        c.V0 = mem.ReadU32(0x80070000u + 12008u) & 0x8000u;
                    }
                    if (c.V0 != 0u) {
                        c.RA = 0x8012E4A8u;
                        CheckMoveDirection_dra(c, m);
                        c.V0 = 1u;
                        c.At = 0x800B0000u;
                        mem.WriteU32(c.At + 2324u, c.V0);
                        SetWalkSpeed();
                    } else {
                        SetStepFlag();
                    }
                } else {
                    c.V0 = 3u;
                    if (c.V1 == c.V0) {
                        SetStepFlag();
                    }
                }

                Accelerate();
            }

            uint AbsSpeed() {
                uint speed = mem.ReadU32(0x80070000u + 13280u);
                return (int)speed < 0 ? 0u - speed : speed;
            }

            void SetWalkSpeed() {
                c.A0 = 0x10000u;
                c.RA = 0x8012E4BCu;
                SetSpeedX_dra(c, m);
            }

            // Same rules as SpeedPast in func_8012DBBC.
            bool SpeedPast(uint forwardLimit, uint backLimit) {
                c.V0 = c.A0 & 4u;
                if (c.V0 != 0u) {
                    c.V1 = mem.ReadU32(0x80070000u + 13280u);
                    c.V0 = (int)forwardLimit < (int)c.V1 ? 1u : 0u;
                    if (c.V0 != 0u) {
                        return true;
                    }
                }
                c.V0 = c.A0 & 8u;
                c.V1 = backLimit;
                if (c.V0 == 0u) {
                    return false;
                }
                c.V0 = mem.ReadU32(0x80070000u + 13280u);
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                return c.V0 != 0u;
            }

            void SetStepFlag() {
                c.V1 = mem.ReadU16(0x80070000u + 13352u);
                c.V0 = 3u;
                if (c.V1 == c.V0) {
                    c.V0 = 6u;
                    c.At = 0x80070000u;
                    mem.WriteU16(c.At + 13354u, (ushort)c.V0);
                }
                c.V0 = 6u;
            }

            // Same rules as Accelerate in func_8012DBBC.
            void Accelerate() {
                c.V0 = mem.ReadU32(0x80090000u + 29768u);
                c.V0 = (int)c.V0 < 13 ? 1u : 0u;
                c.A0 = c.V0 != 0u ? 0x2800u : 0xA00u;
                c.V1 = 0x80070000u + 13284u;
                c.V0 = c.A0 + mem.ReadU32(c.V1);
                c.A0 = 0x70000u;
                mem.WriteU32(c.V1, c.V0);
                c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
                if (c.V0 != 0u) {
                    mem.WriteU32(c.V1, c.A0);
                }
            }
        }
#endif
    }
}
