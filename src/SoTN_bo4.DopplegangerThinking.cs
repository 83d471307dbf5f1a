/*
 * Runs one step of a state-driven decision routine over emulated PlayStation memory. It combines
 * several signed halfwords into a sum (S2), an absolute difference (S1) and a sign flag (S0),
 * clears the bit word at 0x801D4D44, and may force the state word at 0x801D3D24 from flag bits. It
 * then prints two debug values with FntPrint and jumps through an address table indexed by the
 * state. Each state handler stores or ORs bits into 0x801D4D44, counts down the timer at
 * 0x801D3D28 or the counter at 0x801D3D2C, and picks the next state, sometimes using rand. State,
 * timer and counter stay in memory between calls, so behaviour over time depends on repeated
 * calls.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_bo4;
using static Recompiled.SoTN_main;

namespace Recompiled;
public static partial class SoTN_bo4 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DopplegangerThinking(CpuContext c, IMemory m) {
        // The cast needs m to be a PSMemory; any other IMemory implementation throws
        // InvalidCastException here.
        PSMemory memory = (PSMemory)m;
        // Reserves a 32-byte frame and saves RA and S0–S2 in it, because S0–S2 carry values across
        // the FntPrint and rand calls and must be restored for the caller at L30.
        c.SP -= 32;
        c.V1 = 0x80070000u;
        // Halfwords are sign-extended through short, so a stored 0xFFF0 counts as -16 in the sum
        // formed below.
        c.V1 = unchecked((uint)(short)memory.ReadU16(c.V1 + 0x308E));
        c.V0 = 0x80070000u;
        c.V0 = unchecked((uint)(short)memory.ReadU16(c.V0 + 0x62DA));
        // A1 keeps the value 2 until FntPrint arguments are set up, so the state-0xE branch below
        // can store it as the bit word.
        c.A1 = 0x2;
        memory.WriteU32(c.SP + 0x1C, c.RA);
        memory.WriteU32(c.SP + 0x18, c.S2);
        memory.WriteU32(c.SP + 0x14, c.S1);
        memory.WriteU32(c.SP + 0x10, c.S0);
        c.At = 0x801D0000u;
        memory.WriteU32(c.At + 0x4D4C, c.A1);
        c.At = 0x801D0000u;
        // The bit word is zeroed on every call, so handlers build this step's bits from nothing or
        // from values written earlier in the same call.
        memory.WriteU32(c.At + 0x4D44, 0);
        // S2 is the sum of two signed halfwords, e.g. 100 + 300 = 400; only the L1 handler's range
        // checks (0x60 and 0x1A1) use it.
        c.S2 = c.V1 + c.V0;
        c.V0 = 0x80070000u;
        c.V0 = memory.ReadU32(c.V0 + 0x2F2C);
        c.V1 = 0x40000u;
        c.V0 = c.V0 & c.V1;
        // The overrides here run in order, and each later one wins. Mask 0x40000 of 0x80072F2C
        // sets state 0x10. Mask 0x10000 of 0x801D4D7C sets state 0. Mask 0x80 of that same word
        // sets state 0xF. For example, with 0x801D4D7C = 0x10080 the state becomes 0 and then 0xF.
        if(c.V0 == 0) {
            c.V0 = 0x10;
        } else {
            // Branch delay
            c.V0 = 0x10;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D24, c.V0);
        }
        c.A0 = 0x801D0000u;
        c.A0 = memory.ReadU32(c.A0 + 0x4D7C);
        c.V0 = 0x10000u;
        c.V0 = c.A0 & c.V0;
        if(c.V0 == 0) {
            c.V0 = c.A0 & 0x80u;
        } else {
            // Branch delay
            c.V0 = c.A0 & 0x80u;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D24, 0);
        }
        if(c.V0 == 0) {
            c.V0 = 0xF;
        } else {
            // Branch delay
            c.V0 = 0xF;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D24, c.V0);
        }
        c.V0 = 0x80070000u;
        c.V0 = unchecked((uint)(short)memory.ReadU16(c.V0 + 0x2F18));
        // This branch acts only when halfword 0x80072F18 is nonzero, the state is not 0x10, and
        // mask 0x2 of 0x801D4D7C is clear. It then sets the timer to 0x40, the bit word to 2 (from
        // A1) and the state to 0xE.
        if(c.V0 == 0) {
            c.V0 = 0x10;
        } else {
            // Branch delay
            c.V0 = 0x10;
            c.V1 = 0x801D0000u;
            c.V1 = memory.ReadU32(c.V1 + 0x3D24);
            if(c.V1 == c.V0) {
                c.V0 = c.A0 & 0x2;
            } else {
                // Branch delay
                c.V0 = c.A0 & 0x2;
                if(c.V0 != 0) {
                    c.V0 = 0x40;
                } else {
                    // Branch delay
                    c.V0 = 0x40;
                    c.At = 0x801D0000u;
                    memory.WriteU32(c.At + 0x3D28, c.V0);
                    c.V0 = 0xE;
                    c.At = 0x801D0000u;
                    memory.WriteU32(c.At + 0x4D44, c.A1);
                    c.At = 0x801D0000u;
                    memory.WriteU32(c.At + 0x3D24, c.V0);
                }
            }
        }
        c.V0 = 0x80070000u;
        c.V0 = unchecked((uint)(short)memory.ReadU16(c.V0 + 0x62DA));
        c.V1 = 0x80070000u;
        c.V1 = unchecked((uint)(short)memory.ReadU16(c.V1 + 0x33DA));
        c.A0 = 0x801B0000u;
        c.A0 += 0x440C;
        // d is the signed difference of halfwords 0x800762DA and 0x800733DA, and S1 becomes |d|.
        // For example, 100 - 140 = -40 gives S1 = 40.
        c.V0 -= c.V1;
        if((int)(c.V0) >= 0) {
            c.S1 = c.V0;
        } else {
            // Branch delay
            c.S1 = c.V0;
            c.S1 = unchecked(0 - c.S1);
        }
        c.A1 = c.S1;
        // ~d >> 31 is 1 when d >= 0 and 0 when d < 0. For d = -40, ~d = 39, so S0 = 0; for d = 5,
        // ~d = -6, so S0 = 1.
        c.V0 = unchecked(~(0 | c.V0));
        c.S0 = c.V0 >> 31;
        // RA is set to the address following the call before each callee runs. This FntPrint gets
        // the format at 0x801B440C in A0 and S1 in A1.
        c.RA = 0x801C2F0Cu;
        FntPrint(c, memory);
        c.A1 = 0x801D0000u;
        c.A1 = memory.ReadU32(c.A1 + 0x3D24);
        c.A0 = 0x801B0000u;
        c.A0 += 0x4418;
        c.RA = 0x801C2F24u;
        // The second FntPrint shows the current state using the format at 0x801B4418.
        FntPrint(c, memory);
        c.V1 = 0x801D0000u;
        c.V1 = memory.ReadU32(c.V1 + 0x3D24);
        // The compare is unsigned, so only states 0–0x13 select one of 20 words at 0x801B4430 + 4
        // × state; for example, state 5 reads 0x801B4444. Larger values, including ones negative
        // as signed, skip to L30 with no handler run.
        c.V0 = (uint)(c.V1 < 0x14 ? 1 : 0);
        if(c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            // Branch delay
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000u;
            c.At += c.V0;
            c.V0 = memory.ReadU32(c.At + 0x4430);
            uint __target = c.V0;
            // The table word is a code address, and these nested comparisons map each known
            // address to its label. An address matching none goes to Dispatcher.Call, and the
            // method returns straight after it.
            if(__target <= 0x801C3388u) {
                if(__target <= 0x801C31A8u) {
                    if(__target <= 0x801C306Cu) {
                        if(__target == 0x801C2F54u) goto L0;
                        if(__target == 0x801C306Cu) goto L1;
                    } else {
                        if(__target == 0x801C3178u) goto L4;
                        if(__target == 0x801C31A8u) goto L5;
                    }
                } else if(__target <= 0x801C324Cu) {
                    if(__target == 0x801C31C0u) goto L6;
                    if(__target == 0x801C324Cu) goto L10;
                } else {
                    if(__target == 0x801C3308u) goto L13;
                    if(__target == 0x801C334Cu) goto L14;
                    if(__target == 0x801C3388u) goto L15;
                }
            } else if(__target <= 0x801C3654u) {
                if(__target <= 0x801C34ACu) {
                    if(__target == 0x801C33D8u) goto L16;
                    if(__target == 0x801C34ACu) goto L20;
                } else {
                    if(__target == 0x801C34FCu) goto L21;
                    if(__target == 0x801C35B4u) goto L22;
                    if(__target == 0x801C3654u) goto L23;
                }
            } else if(__target <= 0x801C36F8u) {
                if(__target == 0x801C369Cu) goto L24;
                if(__target == 0x801C36F8u) goto L25;
            } else {
                if(__target == 0x801C3730u) goto L26;
                if(__target == 0x801C3770u) goto L28;
                if(__target == 0x801C3798u) goto L30;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L0:;
            // When mask 0x10000 of 0x801D4D7C is set, the method leaves with the state unchanged.
            c.V0 = 0x801D0000u;
            c.V0 = memory.ReadU32(c.V0 + 0x4D7C);
            c.V1 = 0x10000u;
            c.V0 = c.V0 & c.V1;
            if(c.V0 != 0) {
                goto L30;
            }
            c.V0 = 0x80070000u;
            c.V0 = unchecked((uint)(short)memory.ReadU16(c.V0 + 0x2F14));
            // When halfword 0x80072F14 is nonzero, a rand coin flip decides. An even result sets
            // state 5, timer 0x48 and bit 0x4000. An odd result goes to L8 or L9 depending on S0.
            if(c.V0 != 0) {
                c.RA = 0x801C2F88u;
                rand(c, memory);
                c.V0 = c.V0 & 0x1;
                if(c.V0 == 0) {
                    c.V1 = 0x48;
                } else {
                    // Branch delay
                    c.V1 = 0x48;
                    if(c.S0 == 0) {
                        c.V0 = 0x8000;
                        goto L8;
                    }
                    c.V0 = 0x8000;
                    goto L9;
                }
                c.V0 = 0x5;
                c.At = 0x801D0000u;
                memory.WriteU32(c.At + 0x3D24, c.V0);
                c.V0 = 0x801D0000u;
                c.V0 = memory.ReadU32(c.V0 + 0x4D44);
                c.At = 0x801D0000u;
                memory.WriteU32(c.At + 0x3D28, c.V1);
                c.V0 = c.V0 | 0x4000;
                c.At = 0x801D0000u;
                memory.WriteU32(c.At + 0x4D44, c.V0);
                goto L30;
            }
            // Otherwise the absolute difference of halfwords 0x800762DE and 0x800733DE decides. A
            // difference of 33 or more goes to L8/L9. Under 33 with S1 ≥ 81, the bit word becomes
            // 0x8000 (S0 = 1) or 0x2000 (S0 = 0). Both under their limits sets timer 0x10 and
            // state 1; for example, differences 10 and 40 give state 1.
            c.V0 = 0x80070000u;
            c.V0 = unchecked((uint)(short)memory.ReadU16(c.V0 + 0x62DE));
            c.V1 = 0x80070000u;
            c.V1 = unchecked((uint)(short)memory.ReadU16(c.V1 + 0x33DE));
            c.V0 -= c.V1;
            if((int)(c.V0) < 0) {
                c.V0 = unchecked(0 - c.V0);
            }
            c.V0 = (uint)((int)c.V0 < 0x21 ? 1 : 0);
            if(c.V0 == 0) {
                if(c.S0 == 0) {
                    c.V0 = 0x8000;
                    goto L8;
                }
                c.V0 = 0x8000;
                goto L9;
            }
            c.V0 = (uint)((int)c.S1 < 0x51 ? 1 : 0);
            if(c.V0 == 0) {
                if(c.S0 == 0) {
                    c.V0 = 0x8000;
                } else {
                    // Branch delay
                    c.V0 = 0x8000;
                    c.At = 0x801D0000u;
                    memory.WriteU32(c.At + 0x4D44, c.V0);
                    goto L30;
                }
                c.V0 = 0x2000;
                c.At = 0x801D0000u;
                memory.WriteU32(c.At + 0x4D44, c.V0);
                goto L30;
            }
            c.V0 = 0x10;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D28, c.V0);
            c.V0 = 0x1;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D24, c.V0);
            goto L30;
            L1:;
            // If the unsigned halfword at 0x800762EC differs from S0, the bit word becomes 0x8000
            // when S0 is 1 or 0x2000 when S0 is 0. Since S0 is 0 or 1, any halfword value above 1
            // always triggers this.
            c.V0 = 0x80070000u;
            c.V0 = memory.ReadU16(c.V0 + 0x62EC);
            if(c.V0 != c.S0) {
                if(c.S0 != 0) {
                    c.V0 = 0x8000;
                } else {
                    // Branch delay
                    c.V0 = 0x8000;
                    c.V0 = 0x2000;
                }
                c.At = 0x801D0000u;
                memory.WriteU32(c.At + 0x4D44, c.V0);
            }
            // S1 ≥ 81 returns to state 0 via L29. Otherwise, S2 < 0x60 goes to L2 when halfword
            // 0x800762EC is 0, and S2 ≥ 0x1A1 goes to L2 when it is nonzero. All other cases,
            // including 0x60 ≤ S2 ≤ 0x1A0, go to L3; for example, S2 = 500 with halfword 1 reaches
            // L2.
            c.V0 = (uint)((int)c.S1 < 0x51 ? 1 : 0);
            if(c.V0 == 0) {
                c.V0 = (uint)((int)c.S2 < 0x60 ? 1 : 0);
                goto L29;
            }
            c.V0 = (uint)((int)c.S2 < 0x60 ? 1 : 0);
            if(c.V0 == 0) {
                c.V0 = (uint)((int)c.S2 < 0x1A1 ? 1 : 0);
            } else {
                // Branch delay
                c.V0 = (uint)((int)c.S2 < 0x1A1 ? 1 : 0);
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU16(c.V0 + 0x62EC);
                if(c.V0 == 0) {
                    c.V0 = (uint)((int)c.S2 < 0x1A1 ? 1 : 0);
                    goto L2;
                }
                c.V0 = (uint)((int)c.S2 < 0x1A1 ? 1 : 0);
            }
            if(c.V0 != 0) {
                goto L3;
            }
            c.V0 = 0x80070000u;
            c.V0 = memory.ReadU16(c.V0 + 0x62EC);
            if(c.V0 == 0) {
                goto L3;
            }
            L2:;
            // L2 sets timer 0x40 and state 3, and ORs bit 0x8 into the bit word.
            c.V0 = 0x40;
            c.A0 = 0x801D0000u;
            c.A0 += 0x4D44;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D28, c.V0);
            c.V0 = memory.ReadU32(c.A0);
            c.V1 = 0x3;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D24, c.V1);
            c.V0 = c.V0 | 0x8;
            memory.WriteU32(c.A0, c.V0);
            goto L30;
            L3:;
            c.V0 = 0x80070000u;
            // When halfword 0x80072F12 is 0, control goes to L7 unless mask 0x20 of 0x80072F2C is
            // set and a rand coin flip is odd. Otherwise rand & 7 picks one of 8 addresses from
            // the table at 0x801B4480, each one L4, L5, L6 or L10.
            c.V0 = unchecked((uint)(short)memory.ReadU16(c.V0 + 0x2F12));
            if(c.V0 == 0) {
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 + 0x2F2C);
                c.V0 = c.V0 & 0x20;
                if(c.V0 == 0) {
                    goto L7;
                }
                c.RA = 0x801C313Cu;
                rand(c, memory);
                c.V0 = c.V0 & 0x1;
                if(c.V0 == 0) {
                    goto L7;
                }
            }
            c.RA = 0x801C3150u;
            rand(c, memory);
            c.V1 = c.V0 & 0x7;
            c.V0 = (uint)(c.V1 < 0x8 ? 1 : 0);
            if(c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L30;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000u;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32(c.At + 0x4480);
            __target = c.V0;
            if(__target <= 0x801C31A8u) {
                if(__target == 0x801C3178u) goto L4;
                if(__target == 0x801C31A8u) goto L5;
            } else {
                if(__target == 0x801C31C0u) goto L6;
                if(__target == 0x801C324Cu) goto L10;
            }
            // An address from the second table that matches none of the four labels is handed to
            // Dispatcher.Call, as with the first table.
            Dispatcher.Call(c, m, c.V0);
            return;
            L4:;
            // L4 sets state 6 and timer 0x48, and ORs bit 0x40.
            c.V0 = 0x6;
            c.A0 = 0x801D0000u;
            c.A0 += 0x4D44;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D24, c.V0);
            c.V0 = memory.ReadU32(c.A0);
            c.V1 = 0x48;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D28, c.V1);
            c.V0 = c.V0 | 0x40;
            memory.WriteU32(c.A0, c.V0);
            goto L30;
            L5:;
            // With mask 0x20 of 0x80072F2C set, L5 behaves as L10 (state 5, timer 0x48, bit
            // 0x4000); otherwise it falls into L6.
            c.V0 = 0x80070000u;
            c.V0 = memory.ReadU32(c.V0 + 0x2F2C);
            c.V0 = c.V0 & 0x20;
            if(c.V0 != 0) {
                c.V0 = 0x5;
                goto L11;
            }
            c.V0 = 0x5;
            L6:;
            // L6 sets state 2 and timer 0x20; bit 0x10 is ORed here and stored at the shared L27
            // write.
            c.V0 = 0x2;
            c.A0 = 0x801D0000u;
            c.A0 += 0x4D44;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D24, c.V0);
            c.V0 = memory.ReadU32(c.A0);
            c.V1 = 0x20;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D28, c.V1);
            c.V0 = c.V0 | 0x10;
            goto L27;
            L7:;
            // When halfword 0x80072F14 is zero, control goes to L12 carrying V0 = 1 when S1 < 56.
            // Otherwise a rand coin flip decides: even goes to L10, and odd stores 0x8000 or
            // 0x2000 through L9 or L8 according to S0.
            c.V0 = 0x80070000u;
            c.V0 = unchecked((uint)(short)memory.ReadU16(c.V0 + 0x2F14));
            if(c.V0 == 0) {
                c.V0 = (uint)((int)c.S1 < 0x38 ? 1 : 0);
                goto L12;
            }
            c.V0 = (uint)((int)c.S1 < 0x38 ? 1 : 0);
            c.RA = 0x801C3208u;
            rand(c, memory);
            c.V0 = c.V0 & 0x1;
            if(c.V0 == 0) {
                goto L10;
            }
            if(c.S0 != 0) {
                c.V0 = 0x8000;
                goto L9;
            }
            c.V0 = 0x8000;
            // L8 replaces V0 with 0x2000, while entry at L9 keeps the 0x8000 already in V0. The
            // chosen value replaces the bit word, 0x40 is ORed on, and the state becomes 7.
            L8:;
            c.V0 = 0x2000;
            L9:;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x4D44, c.V0);
            c.V0 = 0x801D0000u;
            c.V0 += 0x4D44;
            c.V1 = memory.ReadU32(c.V0);
            c.A0 = 0x7;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D24, c.A0);
            c.V1 = c.V1 | 0x40;
            memory.WriteU32(c.V0, c.V1);
            goto L30;
            L10:;
            // L11 stores V0 as the state, so entry through L10 gives state 5, and L5 jumps in with
            // V0 already 5.
            c.V0 = 0x5;
            L11:;
            c.A0 = 0x801D0000u;
            c.A0 += 0x4D44;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D24, c.V0);
            c.V0 = memory.ReadU32(c.A0);
            c.V1 = 0x48;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D28, c.V1);
            c.V0 = c.V0 | 0x4000;
            memory.WriteU32(c.A0, c.V0);
            goto L30;
            L12:;
            // In the near case (S1 < 56), the counter at 0x801D3D2C is decremented while it is
            // nonzero. At zero it is reloaded with 0x20 and bit 0x80 is set, so after a reload bit
            // 0x80 fires again on the 33rd call down this path.
            if(c.V0 != 0) {
                c.V0 = 0x801D0000u;
                c.V0 = memory.ReadU32(c.V0 + 0x3D2C);
                if(c.V0 != 0) {
                    c.V0 = c.V0 - 1;
                    goto L18;
                }
                c.V0 = c.V0 - 1;
                c.V0 = 0x801D0000u;
                c.V0 += 0x4D44;
                c.V1 = memory.ReadU32(c.V0);
                c.A0 = 0x20;
                c.At = 0x801D0000u;
                memory.WriteU32(c.At + 0x3D2C, c.A0);
                c.V1 = c.V1 | 0x80;
                memory.WriteU32(c.V0, c.V1);
                goto L30;
            }
            // In the far case, the timer is decremented, and on reaching 0 it is reloaded with
            // 0x70, the counter is set to 0x20, and bits 0x1080 are ORed. A timer of 0 on entry
            // wraps to 0xFFFFFFFF and does not fire.
            c.V0 = 0x801D0000u;
            c.V0 = memory.ReadU32(c.V0 + 0x3D28);
            c.V0 = c.V0 - 1;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D28, c.V0);
            if(c.V0 != 0) {
                c.V0 = 0x70;
                goto L30;
            }
            c.V0 = 0x70;
            c.A0 = 0x801D0000u;
            c.A0 += 0x4D44;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D28, c.V0);
            c.V0 = memory.ReadU32(c.A0);
            c.V1 = 0x20;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D2C, c.V1);
            c.V0 = c.V0 | 0x1080;
            memory.WriteU32(c.A0, c.V0);
            goto L30;
            L13:;
            // L13 counts the timer down. When it reaches 0, the bit word is replaced with 0x1020,
            // the state returns to 0 and the timer is reloaded with 0x70.
            c.V0 = 0x801D0000u;
            c.V0 = memory.ReadU32(c.V0 + 0x3D28);
            c.V0 = c.V0 - 1;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D28, c.V0);
            if(c.V0 != 0) {
                c.V0 = 0x1020;
                goto L30;
            }
            c.V0 = 0x1020;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x4D44, c.V0);
            c.V0 = 0x70;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D24, 0);
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D28, c.V0);
            goto L30;
            L14:;
            // L14 waits while halfword 0x80076306 is 0. Once it is nonzero, the handler sets bit
            // word 0x80, timer 0x18 and state 4.
            c.V0 = 0x80070000u;
            c.V0 = memory.ReadU16(c.V0 + 0x6306);
            if(c.V0 == 0) {
                c.V0 = 0x80;
                goto L30;
            }
            c.V0 = 0x80;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x4D44, c.V0);
            c.V0 = 0x18;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D28, c.V0);
            c.V0 = 0x4;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D24, c.V0);
            goto L30;
            L15:;
            // The word at 0x8003C8C4 (0x80040000 − 0x373C) is tested here; the bit word becomes
            // 0x1000 whenever its low bit is clear. The timer then counts down, and at 0 the bit
            // word is replaced by 0x8 and the state returns to 0.
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 0x373C);
            c.V0 = c.V0 & 0x1;
            if(c.V0 != 0) {
                c.V0 = 0x1000;
            } else {
                // Branch delay
                c.V0 = 0x1000;
                c.At = 0x801D0000u;
                memory.WriteU32(c.At + 0x4D44, c.V0);
            }
            c.V0 = 0x801D0000u;
            c.V0 = memory.ReadU32(c.V0 + 0x3D28);
            c.V0 = c.V0 - 1;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D28, c.V0);
            if(c.V0 != 0) {
                c.V0 = 0x8;
                goto L30;
            }
            c.V0 = 0x8;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x4D44, c.V0);
            goto L29;
            L16:;
            // L16 decrements the timer. The state is reset to 0 and the counter to 0x20, unless
            // the timer is still nonzero and mask 0x20 of 0x801D4D7C is set, in which case both
            // are kept. L17 runs either way.
            c.V0 = 0x801D0000u;
            c.V0 = memory.ReadU32(c.V0 + 0x3D28);
            c.V0 = c.V0 - 1;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D28, c.V0);
            if(c.V0 == 0) {
                c.V0 = 0x20;
            } else {
                // Branch delay
                c.V0 = 0x20;
                c.V0 = 0x801D0000u;
                c.V0 = memory.ReadU32(c.V0 + 0x4D7C);
                c.V0 = c.V0 & 0x20;
                if(c.V0 != 0) {
                    c.V0 = 0x20;
                    goto L17;
                }
                c.V0 = 0x20;
            }
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D24, 0);
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D2C, c.V0);
            L17:;
            // This repeats the S0 comparison against halfword 0x800762EC used at L1.
            c.V0 = 0x80070000u;
            c.V0 = memory.ReadU16(c.V0 + 0x62EC);
            if(c.V0 != c.S0) {
                if(c.S0 != 0) {
                    c.V0 = 0x8000;
                } else {
                    // Branch delay
                    c.V0 = 0x8000;
                    c.V0 = 0x2000;
                }
                c.At = 0x801D0000u;
                memory.WriteU32(c.At + 0x4D44, c.V0);
            }
            // A0 keeps the word from before the 0x4000 OR so that L19 can add 0x4080 to it. When
            // S1 < 56, the counter then runs down and reloads as at L12, with bits 0x4080 in place
            // of 0x80.
            c.V1 = 0x801D0000u;
            c.V1 += 0x4D44;
            c.A0 = memory.ReadU32(c.V1);
            c.V0 = c.A0 | 0x4000;
            memory.WriteU32(c.V1, c.V0);
            c.V0 = (uint)((int)c.S1 < 0x38 ? 1 : 0);
            if(c.V0 == 0) {
                goto L30;
            }
            c.V0 = 0x801D0000u;
            c.V0 = memory.ReadU32(c.V0 + 0x3D2C);
            if(c.V0 == 0) {
                c.V0 = c.V0 - 1;
                goto L19;
            }
            c.V0 = c.V0 - 1;
            L18:;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D2C, c.V0);
            goto L30;
            L19:;
            c.V0 = c.A0 | 0x4080;
            memory.WriteU32(c.V1, c.V0);
            c.V0 = 0x20;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D2C, c.V0);
            goto L30;
            L20:;
            c.V0 = 0x801D0000u;
            // Bit 0 of 0x801D4D70 ends the state. Otherwise 0x40 is ORed, and when the low 5 bits
            // of 0x8003C8C4 are zero, 0x1060 is ORed into the earlier value instead; for example,
            // 0 becomes 0x1060.
            c.V0 = memory.ReadU32(c.V0 + 0x4D70);
            c.V0 = c.V0 & 0x1;
            if(c.V0 != 0) {
                goto L29;
            }
            c.A0 = 0x801D0000u;
            c.A0 = memory.ReadU32(c.A0 + 0x4D44);
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 0x373C);
            c.V1 = c.A0 | 0x40;
            c.V0 = c.V0 & 0x1F;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x4D44, c.V1);
            if(c.V0 != 0) {
                c.V0 = c.A0 | 0x1060;
                goto L30;
            }
            c.V0 = c.A0 | 0x1060;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x4D44, c.V0);
            goto L30;
            L21:;
            c.V0 = 0x801D0000u;
            // Bit 0 of 0x801D4D70 ends the state. For S1 ≥ 17, the bit word becomes 0x8000 when
            // halfword 0x800762EC is nonzero, or 0x2000 when it is zero.
            c.V0 = memory.ReadU32(c.V0 + 0x4D70);
            c.V0 = c.V0 & 0x1;
            if(c.V0 != 0) {
                c.V0 = (uint)((int)c.S1 < 0x11 ? 1 : 0);
                goto L29;
            }
            c.V0 = (uint)((int)c.S1 < 0x11 ? 1 : 0);
            if(c.V0 == 0) {
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU16(c.V0 + 0x62EC);
                if(c.V0 != 0) {
                    c.V0 = 0x8000;
                } else {
                    // Branch delay
                    c.V0 = 0x8000;
                    c.V0 = 0x2000;
                }
                c.At = 0x801D0000u;
                memory.WriteU32(c.At + 0x4D44, c.V0);
            }
            c.A1 = 0x801D0000u;
            c.A1 += 0x4D44;
            c.A0 = memory.ReadU32(c.A1);
            // 0x40 is ORed first. If the signed word at 0x800762E4 is 0 or negative, the handler
            // stops there. Above 0x20000, 0x40C0 is ORed into the earlier word. A difference
            // |0x800762DE − 0x800733DE| under 16 also ORs 0x4080. For example, 0x30000 with a
            // difference of 5 yields A0 | 0x40C0.
            c.V1 = 0x80070000u;
            c.V1 = memory.ReadU32(c.V1 + 0x62E4);
            c.V0 = c.A0 | 0x40;
            if((int)(c.V1) <= 0) {
                memory.WriteU32(c.A1, c.V0);
                goto L30;
            }
            memory.WriteU32(c.A1, c.V0);
            c.V0 = 0x20000;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if(c.V0 == 0) {
                c.V0 = c.A0 | 0x40C0;
            } else {
                // Branch delay
                c.V0 = c.A0 | 0x40C0;
                memory.WriteU32(c.A1, c.V0);
            }
            c.V0 = 0x80070000u;
            c.V0 = unchecked((uint)(short)memory.ReadU16(c.V0 + 0x62DE));
            c.V1 = 0x80070000u;
            c.V1 = unchecked((uint)(short)memory.ReadU16(c.V1 + 0x33DE));
            c.V0 -= c.V1;
            if((int)(c.V0) < 0) {
                c.V0 = unchecked(0 - c.V0);
            }
            c.V0 = (uint)((int)c.V0 < 0x10 ? 1 : 0);
            if(c.V0 == 0) {
                goto L30;
            }
            c.V0 = memory.ReadU32(c.A1);
            c.V0 = c.V0 | 0x4080;
            memory.WriteU32(c.A1, c.V0);
            goto L30;
            L22:;
            // The bit word becomes 0x1000 when the low 3 bits of 0x8003C8C4 are zero. If mask 0x2
            // of 0x801D4D7C is clear and the low bit of 0x8003C8C4 is set, it becomes 2 instead.
            // When the timer reaches 0, the state returns to 0, after first storing 2 if mask 0x2
            // is set.
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 0x373C);
            c.V0 = c.V0 & 0x7;
            if(c.V0 != 0) {
                c.V0 = 0x1000;
            } else {
                // Branch delay
                c.V0 = 0x1000;
                c.At = 0x801D0000u;
                memory.WriteU32(c.At + 0x4D44, c.V0);
            }
            c.V0 = 0x801D0000u;
            c.V0 = memory.ReadU32(c.V0 + 0x4D7C);
            c.V0 = c.V0 & 0x2;
            if(c.V0 == 0) {
                c.V0 = 0x80040000u;
                c.V0 = memory.ReadU32(c.V0 - 0x373C);
                c.V0 = c.V0 & 0x1;
                if(c.V0 == 0) {
                    c.V0 = 0x2;
                } else {
                    // Branch delay
                    c.V0 = 0x2;
                    c.At = 0x801D0000u;
                    memory.WriteU32(c.At + 0x4D44, c.V0);
                }
            }
            c.V0 = 0x801D0000u;
            c.V0 = memory.ReadU32(c.V0 + 0x3D28);
            c.V0 = c.V0 - 1;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D28, c.V0);
            if(c.V0 != 0) {
                goto L30;
            }
            c.V0 = 0x801D0000u;
            c.V0 = memory.ReadU32(c.V0 + 0x4D7C);
            c.V0 = c.V0 & 0x2;
            if(c.V0 == 0) {
                c.V0 = 0x2;
                goto L29;
            }
            c.V0 = 0x2;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x4D44, c.V0);
            goto L29;
            L23:;
            // The state resets to 0 when mask 0x80 of 0x801D4D7C is clear. The bit word becomes
            // 0x1000 when the low 4 bits of 0x8003C8C4 are zero.
            c.V0 = 0x801D0000u;
            c.V0 = memory.ReadU32(c.V0 + 0x4D7C);
            c.V0 = c.V0 & 0x80;
            if(c.V0 == 0) {
                c.At = 0x801D0000u;
                memory.WriteU32(c.At + 0x3D24, 0);
            }
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 0x373C);
            c.V0 = c.V0 & 0xF;
            if(c.V0 != 0) {
                c.V0 = 0x1000;
                goto L30;
            }
            c.V0 = 0x1000;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x4D44, c.V0);
            goto L30;
            L24:;
            // The state resets to 0 when mask 0x40000 of 0x80072F2C is clear. The bit word is set
            // to 0x1000, then replaced by 8 if mask 1 of 0x801D4D7C is set, and by 2 if mask 2 is
            // set; with both set, 2 wins.
            c.V0 = 0x80070000u;
            c.V0 = memory.ReadU32(c.V0 + 0x2F2C);
            c.V1 = 0x40000u;
            c.V0 = c.V0 & c.V1;
            if(c.V0 == 0) {
                c.At = 0x801D0000u;
                memory.WriteU32(c.At + 0x3D24, 0);
            }
            c.A0 = 0x801D0000u;
            c.A0 += 0x4D44;
            c.V1 = 0x801D0000u;
            c.V1 = memory.ReadU32(c.V1 + 0x4D7C);
            c.V0 = 0x1000;
            memory.WriteU32(c.A0, c.V0);
            c.V0 = c.V1 & 0x1;
            if(c.V0 == 0) {
                c.V0 = 0x8;
            } else {
                // Branch delay
                c.V0 = 0x8;
                memory.WriteU32(c.A0, c.V0);
            }
            c.V0 = c.V1 & 0x2;
            if(c.V0 == 0) {
                c.V0 = 0x2;
                goto L30;
            }
            c.V0 = 0x2;
            memory.WriteU32(c.A0, c.V0);
            goto L30;
            L25:;
            // L25 stays in its state until |0x800762DE − 0x800733DE| is under 8, then moves to
            // state 0.
            c.V0 = 0x80070000u;
            c.V0 = unchecked((uint)(short)memory.ReadU16(c.V0 + 0x62DE));
            c.V1 = 0x80070000u;
            c.V1 = unchecked((uint)(short)memory.ReadU16(c.V1 + 0x33DE));
            c.V0 -= c.V1;
            if((int)(c.V0) < 0) {
                c.V0 = unchecked(0 - c.V0);
            }
            c.V0 = (uint)((int)c.V0 < 0x8 ? 1 : 0);
            if(c.V0 != 0) {
                goto L29;
            }
            goto L30;
            L26:;
            // L26 waits until halfword 0x80076304 equals 1. It then sets state 0x13 and counter
            // 0x40 and ORs bit 0x10, which the L27 store shared with L6 writes out.
            c.V1 = 0x80070000u;
            c.V1 = memory.ReadU16(c.V1 + 0x6304);
            c.V0 = 0x1;
            if(c.V1 != c.V0) {
                c.V0 = 0x13;
                goto L30;
            }
            c.V0 = 0x13;
            c.A0 = 0x801D0000u;
            c.A0 += 0x4D44;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D24, c.V0);
            c.V0 = memory.ReadU32(c.A0);
            c.V1 = 0x40;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D2C, c.V1);
            c.V0 = c.V0 | 0x10;
            L27:;
            memory.WriteU32(c.A0, c.V0);
            goto L30;
            L28:;
            // L28 decrements the counter and returns to state 0 when it reaches 0. A counter of 0
            // on entry wraps to 0xFFFFFFFF instead.
            c.V0 = 0x801D0000u;
            c.V0 = memory.ReadU32(c.V0 + 0x3D2C);
            c.V0 = c.V0 - 1;
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D2C, c.V0);
            if(c.V0 != 0) {
                goto L30;
            }
            L29:;
            // L29 is the shared exit that puts the state back to 0.
            c.At = 0x801D0000u;
            memory.WriteU32(c.At + 0x3D24, 0);
        }
        L30:;
        // This is the common exit for every handler and for out-of-range states: it reloads the
        // saved registers and releases the 32-byte frame.
        c.RA = memory.ReadU32(c.SP + 0x1C);
        c.S2 = memory.ReadU32(c.SP + 0x18);
        c.S1 = memory.ReadU32(c.SP + 0x14);
        c.S0 = memory.ReadU32(c.SP + 0x10);
        c.SP += 32;
    }
}
