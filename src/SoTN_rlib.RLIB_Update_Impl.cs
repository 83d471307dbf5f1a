/*
 * Runs a per-frame update pass over emulated CPU registers and memory. It first counts down a
 * table of 32 halfword timers and one word timer, calling a function pointer from memory when the
 * word timer reaches zero. It then walks a fixed table of 188-byte entity records, applies
 * position, flag and countdown checks to each, and either destroys the record through
 * DestroyEntity_rlib or calls its stored update routine through Dispatcher.Call.
 * RLIB_UpdateStageEntities walks the same table with a shorter set of checks, and
 * RLIB_HitDetection lets a widescreen pre-hook decide whether the hit-detection body runs. All
 * methods share state only through CpuContext registers and emulated memory.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled 
{
    public static partial class SoTN_rlib {
        /// <summary>
        /// Takes no arguments in registers and returns nothing meaningful. It restores RA, S0 and
        /// S1 before returning, so the caller keeps its loop pointers across this call even though
        /// the called update routines may overwrite them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_Update_Impl(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // A 40-byte stack frame holds RA, S1 and S0 at offsets 32, 28 and 24, and the epilogue
            // reloads them from the same offsets.
            c.SP = c.SP - 40;
            c.A0 = 0;
            // A2 is the base of 32 consecutive halfword counters. A0 is the counter index,
            // starting at 0, and A1 holds 65535 for the decrement.
            c.A2 = 2149253120;
            c.A2 = c.A2 + 5104;
            c.A1 = 65535;
            mem.WriteU32(c.SP + 32, c.RA);
            mem.WriteU32(c.SP + 28, c.S1);
            mem.WriteU32(c.SP + 24, c.S0);
            c.V0 = c.A0 << 16;
            while (true) {
                Interrupts.Poll(c, m);
                // Shifting A0 left by 16 and then arithmetically right by 15 sign-extends the
                // 16-bit index and doubles it into a byte offset. For example, index 3 gives
                // offset 6.
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V1 = c.V0 + c.A2;
                c.V0 = mem.ReadU16(c.V1);
                if (c.V0 == 0) {
                    c.V0 = c.A0 + 1;
                } else {
                    c.V0 = c.A0 + 1;
                    c.V0 = mem.ReadU16(c.V1);
                    // Adding 65535 and storing only the low 16 bits decrements by one. For
                    // example, 5 plus 65535 is 65540, which truncates to 4. Counters already at
                    // zero are skipped, so they stay at zero instead of wrapping to 65535.
                    c.V0 = c.V0 + c.A1;
                    mem.WriteU16(c.V1, (ushort)c.V0);
                    c.V0 = c.A0 + 1;
                }
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // The sign-extended next index is compared with 32, so indices 0 through 31 are
                // processed and the loop exits once A0 reaches 32.
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.A0 << 16;
            }
            c.V0 = c.A0 << 16;
            c.V1 = 2148073472;
            c.V1 = c.V1 + 29712;
            // This word is a second countdown. A zero value is left unchanged, and a nonzero value
            // is decremented and written back.
            c.V0 = mem.ReadU32(c.V1);
            if (c.V0 == 0) {
                c.V0 = c.V0 - 1;
            } else {
                c.V0 = c.V0 - 1;
                if (c.V0 != 0) {
                    mem.WriteU32(c.V1, c.V0);
                } else {
                    mem.WriteU32(c.V1, c.V0);
                    // Only the step that takes the counter from 1 to 0 makes this call. A0
                    // receives the word stored 4 bytes after the counter, and the target address
                    // is read from memory.
                    c.A0 = 2148073472;
                    c.A0 = mem.ReadU32(c.A0 + 29716);
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14412);
                    // RA is set to a fixed return point before each dispatched call, and the
                    // callee observes it as its return address.
                    c.RA = 2149198900;
                    Dispatcher.Call(c, m, c.V0);
                }
            }
            // S1 points at the first 188-byte record. The walk continues while S1 is below the end
            // address computed into V0.
            c.S1 = 2147942400;
            c.S1 = c.S1 + 25304;
            c.V0 = 2148007936;
            c.V0 = c.V0 - 4136;
            // If the start is already at or past the end, the loop body never runs.
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            if (c.V0 == 0) {
                c.S0 = c.S1 + 72;
            } else {
                // S0 is the record start plus 72, so S0-32 is record offset 40 (the update routine
                // pointer), S0-20 is offset 52 (the flags word), S0-70 and S0-66 are offsets 2 and
                // 6, and so on.
                c.S0 = c.S1 + 72;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.S0 - 32);
                    // A record with a zero routine pointer is skipped entirely, with no destroy,
                    // countdown or call.
                    if (c.V0 != 0) {
                        bool run = true;
                        c.V0 = mem.ReadU16(c.S0 - 28);
                        // When the halfword at offset 44 is zero, every check below is bypassed
                        // and the routine is called directly.
                        if (c.V0 != 0) {
                            bool destroy = false;
                            c.A1 = mem.ReadU32(c.S0 - 20);
                            // The bounds test applies only when bit 31 of the flags is set, which
                            // makes the word negative as a signed value.
                            if ((int)c.A1 >= 0) {
                                c.V0 = 33554432;
                            } else {
                                c.V0 = 33554432;
                                c.V0 = 1073741824;
                                c.V0 = c.A1 & c.V0;
                                c.A0 = mem.ReadU16(c.S0 - 70);
                                c.V1 = mem.ReadU16(c.S0 - 66);
                                // With bit 30 clear, the wider window is used. X plus 128, masked
                                // to 16 bits, must be below 513, which allows -128 to 384 as
                                // signed values. For example, 65440 (-96) plus 128 masks to 32, so
                                // the record is kept. Y plus 128 must be below 481.
                                if (c.V0 == 0) {
                                    c.V0 = c.A0 + 64;
                                    c.V0 = c.A0 + 128;
                                    c.V0 = c.V0 & 65535;
                                    c.V0 = (uint)(c.V0 < 513 ? 1 : 0);
                                    if (c.V0 == 0) {
                                        c.V0 = c.V1 + 128;
                                        destroy = true;
                                    } else {
                                        c.V0 = c.V1 + 128;
                                        c.V0 = c.V0 & 65535;
                                        c.V0 = (uint)(c.V0 < 481 ? 1 : 0);
                                        if (c.V0 == 0) {
                                            c.V0 = 33554432;
                                            destroy = true;
                                        } else {
                                            c.V0 = 33554432;
                                        }
                                    }
                                } else {
                                    // With bit 30 set, the narrower window is used: X plus 64 must
                                    // be below 385, and Y plus 64 must be below 353. Failing
                                    // either test destroys the record.
                                    c.V0 = c.A0 + 64;
                                    c.V0 = c.V0 & 65535;
                                    c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                                    if (c.V0 == 0) {
                                        c.V0 = c.V1 + 64;
                                        destroy = true;
                                    } else {
                                        c.V0 = c.V1 + 64;
                                        c.V0 = c.V0 & 65535;
                                        c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
                                        if (c.V0 != 0) {
                                            c.V0 = 33554432;
                                        } else {
                                            c.V0 = 33554432;
                                            destroy = true;
                                        }
                                    }
                                }
                            }
                            if (!destroy) {
                                // V0 still holds bit 25 at this point, so this tests flags bit 25.
                                // On every path that continues, V0 ends as the low 4 bits of the
                                // flags.
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0) {
                                    c.V0 = c.A1 & 15;
                                } else {
                                    c.V0 = c.A1 & 15;
                                    c.V0 = mem.ReadU16(c.S0 - 66);
                                    c.A0 = 2147942400;
                                    c.A0 = mem.ReadU16(c.A0 + 12434);
                                    c.V1 = 2147942400;
                                    c.V1 = mem.ReadU16(c.V1 + 12456);
                                    c.V0 = c.V0 + c.A0;
                                    c.V1 = c.V1 << 8;
                                    c.V1 = c.V1 + 128;
                                    c.V0 = c.V0 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V1 = c.V1 << 16;
                                    c.V1 = (uint)((int)c.V1 >> 16);
                                    // The record's offset-6 halfword plus a global halfword is
                                    // compared with another global halfword times 256 plus 128,
                                    // with both values sign-extended to 16 bits. If the second
                                    // value is smaller, the record is destroyed.
                                    c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                    if (c.V1 == 0) {
                                        c.V0 = c.A1 & 15;
                                    } else {
                                        c.V0 = c.A1 & 15;
                                        destroy = true;
                                    }
                                }
                            }
                            if (destroy) {
                                // The destroyed record's address is passed in A0, and the record's
                                // update routine is not called this pass.
                                c.A0 = c.S1;
                                c.RA = 2149199156u;
                                DestroyEntity_rlib(c, m);
                                run = false;
                            } else {
                                // A nonzero low nibble in the flags is a countdown that rewrites
                                // the halfword at offset 22 on each pass.
                                if (c.V0 == 0) {
                                    c.V1 = c.A1 & 1;
                                } else {
                                    c.V1 = c.A1 & 1;
                                    // The table index is (byte at offset 73 times 2, OR flags bit
                                    // 0) times 2. For example, byte 3 with bit 0 set gives (6|1)*2
                                    // = 14 bytes into the halfword table.
                                    c.V0 = mem.ReadU8(c.S0 + 1);
                                    c.V0 = c.V0 << 1;
                                    c.V0 = c.V0 | c.V1;
                                    c.V0 = c.V0 << 1;
                                    c.V1 = mem.ReadU32(c.S0 - 20);
                                    c.At = 2149056512;
                                    c.At = c.At + c.V0;
                                    c.V0 = mem.ReadU16(c.At + 3124);
                                    // The whole flags word is decremented. The nibble was nonzero,
                                    // so the subtraction never borrows into higher bits.
                                    c.V1 = c.V1 - 1;
                                    mem.WriteU32(c.S0 - 20, c.V1);
                                    c.V1 = c.V1 & 15;
                                    if (c.V1 != 0) {
                                        mem.WriteU16(c.S0 - 50, (ushort)c.V0);
                                    } else {
                                        mem.WriteU16(c.S0 - 50, (ushort)c.V0);
                                        // When the nibble reaches zero, offset 22 takes the
                                        // halfword saved at offset 106, and offset 106 is cleared.
                                        c.V0 = mem.ReadU16(c.S0 + 34);
                                        mem.WriteU16(c.S0 + 34, (ushort)0);
                                        mem.WriteU16(c.S0 - 50, (ushort)c.V0);
                                    }
                                }
                                // When bit 29 is set and bit 28 is clear, a record outside the
                                // narrower window skips its update but is not destroyed.
                                c.V0 = 536870912;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0) {
                                    c.V0 = 268435456;
                                } else {
                                    c.V0 = 268435456;
                                    c.V0 = c.A1 & c.V0;
                                    if (c.V0 == 0) {
                                        c.V0 = mem.ReadU16(c.S0 - 70);
                                        c.V0 = c.V0 + 64;
                                        c.V0 = c.V0 & 65535;
                                        c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                                        if (c.V0 == 0) {
                                            run = false;
                                        } else {
                                            c.V0 = mem.ReadU16(c.S0 - 66);
                                            c.V0 = c.V0 + 64;
                                            c.V0 = c.V0 & 65535;
                                            c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
                                            if (c.V0 == 0) {
                                                run = false;
                                            }
                                        }
                                    }
                                }
                                if (run) {
                                    // The halfword at offset 88 is read sign-extended. Any nonzero
                                    // value, including a negative one, is decremented, and while
                                    // it was nonzero the update is skipped unless flags bit 20 is
                                    // set.
                                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 16);
                                    if (c.V0 == 0) {
                                        c.V1 = c.V0;
                                    } else {
                                        c.V1 = c.V0;
                                        c.V0 = c.V1 - 1;
                                        mem.WriteU16(c.S0 + 16, (ushort)c.V0);
                                        c.V0 = 1048576;
                                        c.V0 = c.A1 & c.V0;
                                        if (c.V0 == 0) {
                                            run = false;
                                        }
                                    }
                                }
                                if (run) {
                                    // When this global word is nonzero and the flags have neither
                                    // bit 13 nor bit 8 (mask 8448), the record needs bit 9 set and
                                    // the low two bits of another global word clear in order to
                                    // run.
                                    c.V0 = 2148073472;
                                    c.V0 = mem.ReadU32(c.V0 + 29692);
                                    if (c.V0 == 0) {
                                        c.V0 = c.A1 & 8448;
                                    } else {
                                        c.V0 = c.A1 & 8448;
                                        if (c.V0 != 0) {
                                            c.V0 = c.A1 & 512;
                                        } else {
                                            c.V0 = c.A1 & 512;
                                            if (c.V0 == 0) {
                                                run = false;
                                            } else {
                                                c.V0 = 2147745792;
                                                c.V0 = mem.ReadU32(c.V0 - 14140);
                                                c.V0 = c.V0 & 3;
                                                if (c.V0 != 0) {
                                                    run = false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (run) {
                            c.V0 = mem.ReadU32(c.S0 - 32);
                            c.At = 2147942400;
                            // The current record's address is stored in a global word before the
                            // call, and the record address is also passed in A0.
                            mem.WriteU32(c.At - 15432, c.S1);
                            c.A0 = c.S1;
                            c.RA = 2149199444u;
                            Dispatcher.Call(c, m, c.V0);
                            // After the routine returns, the halfword at offset 68 and the byte at
                            // offset 72 are cleared.
                            mem.WriteU16(c.S0 - 4, (ushort)0);
                            mem.WriteU8(c.S0, (byte)0);
                        }
                    }
                    // Each record is 188 bytes. S1 is advanced and checked against the end before
                    // S0 follows it.
                    c.S1 = c.S1 + 188;
                    c.V0 = 2148007936;
                    c.V0 = c.V0 - 4136;
                    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S0 + 188;
                }
                c.S0 = c.S0 + 188;
            }
            // Restores the callee-saved registers and frees the frame in reverse order of the
            // prologue.
            c.RA = mem.ReadU32(c.SP + 32);
            c.S1 = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 40;
        }

        /// <summary>
        /// Walks the same 188-byte records over the same address range as RLIB_Update_Impl, but it
        /// has no destroy path and no position tests. It saves and restores RA, S0, S1 and S2 in a
        /// 32-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_UpdateStageEntities(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = 2147942400;
            c.S1 = c.S1 + 25304;
            c.V0 = 2148007936;
            c.V0 = c.V0 - 4136;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            mem.WriteU32(c.SP + 28, c.RA);
            mem.WriteU32(c.SP + 24, c.S2);
            if (c.V0 == 0) {
                mem.WriteU32(c.SP + 16, c.S0);
            } else {
                mem.WriteU32(c.SP + 16, c.S0);
                // S2 holds the same halfword table used by RLIB_Update_Impl's nibble countdown,
                // kept in a register for the whole loop.
                c.S2 = 2149056512;
                c.S2 = c.S2 + 3124;
                c.S0 = c.S1 + 72;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.S0 - 32);
                    if (c.V0 != 0) {
                        bool run = true;
                        c.V0 = mem.ReadU16(c.S0 - 28);
                        // A zero halfword at offset 44 runs the routine directly. Otherwise the
                        // routine runs only when flags bit 16 (mask 65536) is set.
                        if (c.V0 == 0) {
                            c.V0 = 65536;
                        } else {
                            c.V0 = 65536;
                            c.V1 = mem.ReadU32(c.S0 - 20);
                            c.V0 = c.V1 & c.V0;
                            if (c.V0 == 0) {
                                c.V0 = c.V1 & 15;
                                run = false;
                            } else {
                                c.V0 = c.V1 & 15;
                                if (c.V0 != 0) {
                                    c.V0 = mem.ReadU8(c.S0 + 1);
                                    // The index bit comes from the halfword at offset 52 rather
                                    // than the full flags word, and only its bit 0 is used.
                                    c.V1 = mem.ReadU16(c.S0 - 20);
                                    c.V0 = c.V0 << 1;
                                    c.V1 = c.V1 & 1;
                                    c.V0 = c.V0 | c.V1;
                                    c.V0 = c.V0 << 1;
                                    c.V0 = c.V0 + c.S2;
                                    c.V1 = mem.ReadU32(c.S0 - 20);
                                    c.V0 = mem.ReadU16(c.V0);
                                    c.V1 = c.V1 - 1;
                                    mem.WriteU32(c.S0 - 20, c.V1);
                                    c.V1 = c.V1 & 15;
                                    if (c.V1 != 0) {
                                        mem.WriteU16(c.S0 - 50, (ushort)c.V0);
                                    } else {
                                        mem.WriteU16(c.S0 - 50, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S0 + 34);
                                        mem.WriteU16(c.S0 + 34, (ushort)0);
                                        mem.WriteU16(c.S0 - 50, (ushort)c.V0);
                                    }
                                }
                            }
                        }
                        // The call sequence matches RLIB_Update_Impl: the record pointer goes to
                        // the global word and to A0, and offsets 68 and 72 are cleared afterwards.
                        if (run) {
                            c.V0 = mem.ReadU32(c.S0 - 32);
                            c.At = 2147942400;
                            mem.WriteU32(c.At - 15432, c.S1);
                            c.A0 = c.S1;
                            c.RA = 2149199704u;
                            Dispatcher.Call(c, m, c.V0);
                            mem.WriteU16(c.S0 - 4, (ushort)0);
                            mem.WriteU8(c.S0, (byte)0);
                        }
                    }
                    c.S1 = c.S1 + 188;
                    c.V0 = 2148007936;
                    c.V0 = c.V0 - 4136;
                    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S0 + 188;
                }
                c.S0 = c.S0 + 188;
            }
            // Reloads RA, S2, S1 and S0 from the offsets where the prologue saved them.
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Wraps RLIB_HitDetection_Impl behind a pre-hook.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_HitDetection(CpuContext c, IMemory m) {
            // When PreHook.Run returns false, the body is skipped entirely and the registers stay
            // as the hook left them.
            if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
            RLIB_HitDetection_Impl(c, m);
        }
	}
}
