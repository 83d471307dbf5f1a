/*
 * Advances a state machine by one step per call. The word at 0x8003C9A4 (0x80040000 - 0x365C)
 * picks one handler through a binary search of its value, and the handler calls the named SEL,
 * menu, file and memory-card routines. The next state is then written back, either at the shared
 * label L70 or directly by the handler. Most handlers stay in their state until a bit of the
 * halfword at 0x80097494 or a routine's result lets them move on, and several store state + 1 and
 * fall into the next handler, so a set-up state and its successor run in one call. States 0x31,
 * 0x51, 0x71 and 0x91 can detour through states 0x200 to 0x220, which leave by loading the return
 * states saved at 0x801BAFC8 and 0x801BAFCC. Every exit but one passes L71, which counts calls and
 * on every tenth call advances the word at 0x801BAF08 modulo 3, before the saved RA and S0 are
 * restored.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_sel
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SEL_Update_Impl(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException unless m is a PSMemory; every read and write below
        // goes through mem.
        PSMemory mem = (PSMemory)m;
        // Opens a 24-byte frame and saves RA at SP+20 and S0 at SP+16. S0 has to survive because
        // handlers use it for dispatch constants, for a pointer to the halfword at 0x80097494 and
        // for call results; both are restored just before the method ends.
        c.SP = c.SP-24;
        mem.WriteU32((c.SP+20),c.RA);
        mem.WriteU32((c.SP+16),c.S0);
        // Each call in this method is preceded by loading RA with a fixed address value. This
        // first call runs before the state word is read, so any change it makes to that word
        // already decides which handler runs in this call.
        c.RA = 0x801AEEE8;
        func_801B1F34(c, m);
        c.V1 = 0x80040000;
        // V1 holds the state value for the whole dispatch tree, while V0 is reused for each pivot
        // constant and each less-than result.
        c.V1 = mem.ReadU32(c.V1 - 0x365C);
        c.V0 = 0x76;
        // The nested tests form a binary search over the state values that have handlers: each
        // level tests equality with a pivot, then uses V1 < pivot + 1 to choose the lower or upper
        // half. For example, state 0x53 is not 0x76, is below 0x77, is not 0x51, is not below
        // 0x52, is not 0x59, is below 0x5A, is not 0x55, is below 0x56 and equals 0x53, so it
        // reaches L35. A value with no handler ends at L71 with the state unchanged.
        if (c.V1 == c.V0) {
            // State 0x76 skips the whole else block and runs the code placed after it, just before
            // L50.
            c.V0 = (c.V1 < 0x77) ? 1u : 0u;
        }
        else {
            // Values above 0x76 take the then-branch and continue at the 0x100 test after this
            // inner block; values 0 to 0x75 are split further at 0x51.
            c.V0 = (c.V1 < 0x77) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 0x51;
            }
            else {
                // States 0 to 0x75: 0x51 goes to L32, values above it continue at the 0x59 test,
                // and values below it are split at 0x12.
                c.V0 = 0x51;
                if (c.V1 == c.V0) {
                    c.V0 = (c.V1 < 0x52) ? 1u : 0u;
                    goto L32;
                }
                c.V0 = (c.V1 < 0x52) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 0x12;
                }
                else {
                    // States 0 to 0x50: 0x12 goes to L12, 0x13 to 0x50 continue at the 0x33 test,
                    // and 0 to 0x11 are split at 2.
                    c.V0 = 0x12;
                    if (c.V1 == c.V0) {
                        c.V0 = (c.V1 < 0x13) ? 1u : 0u;
                        goto L12;
                    }
                    c.V0 = (c.V1 < 0x13) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = 2;
                    }
                    else {
                        // States 0 to 0x11: 2 goes to L3, 0 and 1 are split just below, and 3 to
                        // 0x11 are tested against 0x10, 0x11 and 3.
                        c.V0 = 2;
                        if (c.V1 == c.V0) {
                            c.V0 = (c.V1 < 0x3) ? 1u : 0u;
                            goto L3;
                        }
                        c.V0 = (c.V1 < 0x3) ? 1u : 0u;
                        if (c.V0 != 0) {
                            // Only 0 and 1 get here: state 0 goes to L0 and state 1 to L2.
                            if (c.V1 == 0) {
                                goto L0;
                            }
                            c.V0 = 0x1;
                            if (c.V1 != c.V0) {
                                goto L71;
                            }
                            goto L2;
                        }
                        // States 3 to 0x11: 0x10 goes to L10, 0x11 to L11 and 3 to L9; 4 to 0xF
                        // have no handler.
                        c.V0 = 0x10;
                        if (c.V1 == c.V0) {
                            c.V0 = (c.V1 < 0x11) ? 1u : 0u;
                            goto L10;
                        }
                        c.V0 = (c.V1 < 0x11) ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.V0 = 0x3;
                            goto L11;
                        }
                        c.V0 = 0x3;
                        if (c.V1 != c.V0) {
                            goto L71;
                        }
                        goto L9;
                    }
                    // States 0x13 to 0x50. S0 is set to 0x33 here and keeps that value on the path
                    // to L17, which writes S0 back as the next state.
                    c.S0 = 0x33;
                    if (c.V1 == c.S0) {
                        c.V0 = (c.V1 < 0x34) ? 1u : 0u;
                        goto L18;
                    }
                    c.V0 = (c.V1 < 0x34) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = 0x31;
                    }
                    else {
                        // 0x31 goes to L14, 0x32 to L15 and 0x30 to L13; the other values from
                        // 0x13 to 0x2F have no handler.
                        c.V0 = 0x31;
                        if (c.V1 == c.V0) {
                            c.V0 = (c.V1 < 0x32) ? 1u : 0u;
                            goto L14;
                        }
                        c.V0 = (c.V1 < 0x32) ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.V0 = 0x30;
                            goto L15;
                        }
                        c.V0 = 0x30;
                        if (c.V1 != c.V0) {
                            goto L71;
                        }
                        goto L13;
                    }
                    // States 0x34 to 0x50: 0x41 goes to L17, 0x40 to L16 and 0x50 to L31.
                    c.V0 = 0x41;
                    if (c.V1 == c.V0) {
                        c.V0 = (c.V1 < 0x42) ? 1u : 0u;
                        goto L17;
                    }
                    c.V0 = (c.V1 < 0x42) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = 0x40;
                    }
                    else {
                        c.V0 = 0x40;
                        if (c.V1 == c.V0) {
                            // A0 = 0x81 is loaded before the jump because L16 passes it unchanged
                            // as the first argument of func_801ADF94.
                            c.A0 = 0x81;
                            goto L16;
                        }
                        c.A0 = 0x81;
                        goto L71;
                    }
                    c.V0 = 0x50;
                    if (c.V1 != c.V0) {
                        goto L71;
                    }
                    goto L31;
                }
                // States 0x52 to 0x75. S0 = 0x59 is kept until L36, which stores it as the next
                // state when a table entry is accepted.
                c.S0 = 0x59;
                if (c.V1 == c.S0) {
                    c.V0 = (c.V1 < 0x5A) ? 1u : 0u;
                    goto L41;
                }
                c.V0 = (c.V1 < 0x5A) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 0x55;
                }
                else {
                    c.V0 = 0x55;
                    if (c.V1 == c.V0) {
                        // A0 = 6 becomes the first argument that L37 gives to func_801ACBE4.
                        c.A0 = 0x6;
                        goto L37;
                    }
                    c.A0 = 0x6;
                    c.V0 = (c.V1 < 0x56) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = 0x53;
                    }
                    else {
                        // States 0x52 to 0x54: 0x53 goes to L35, 0x52 to L33 and 0x54 to L36.
                        c.V0 = 0x53;
                        if (c.V1 == c.V0) {
                            c.V0 = (c.V1 < 0x54) ? 1u : 0u;
                            goto L35;
                        }
                        c.V0 = (c.V1 < 0x54) ? 1u : 0u;
                        if (c.V0 != 0) {
                            goto L33;
                        }
                        goto L36;
                    }
                    // States 0x56 to 0x58: 0x57 goes to L39, 0x58 to L40 and 0x56 to L38. The A0 =
                    // 0x82 loaded below is the first argument that L38 passes to func_801ADF94.
                    c.V0 = 0x57;
                    if (c.V1 == c.V0) {
                        c.V0 = (c.V1 < 0x58) ? 1u : 0u;
                        goto L39;
                    }
                    c.V0 = (c.V1 < 0x58) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.A0 = 0x82;
                        goto L40;
                    }
                    c.A0 = 0x82;
                    goto L38;
                }
                // States 0x5A to 0x75: 0x72 goes to L44, 0x70 to L42, 0x71 to L43 and 0x60 to L34;
                // at the 0x74 test, 0x74 goes to L48, 0x75 to L49 and 0x73 to L46.
                c.V0 = 0x72;
                if (c.V1 == c.V0) {
                    c.V0 = (c.V1 < 0x73) ? 1u : 0u;
                    goto L44;
                }
                c.V0 = (c.V1 < 0x73) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 0x70;
                }
                else {
                    c.V0 = 0x70;
                    if (c.V1 == c.V0) {
                        c.V0 = (c.V1 < 0x71) ? 1u : 0u;
                        goto L42;
                    }
                    c.V0 = (c.V1 < 0x71) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = 0x60;
                        goto L43;
                    }
                    c.V0 = 0x60;
                    if (c.V1 != c.V0) {
                        goto L71;
                    }
                    goto L34;
                }
                c.V0 = 0x74;
                if (c.V1 == c.V0) {
                    c.V0 = (c.V1 < 0x75) ? 1u : 0u;
                    goto L48;
                }
                c.V0 = (c.V1 < 0x75) ? 1u : 0u;
                if (c.V0 == 0) {
                    // A0 = 6 is used by L49 as the first argument to func_801ACBE4; L46 ignores
                    // it.
                    c.A0 = 0x6;
                    goto L49;
                }
                c.A0 = 0x6;
                goto L46;
            }
            // States above 0x76. 0x100 goes to L52, which uses A0 = 6 in its first call, so A0 is
            // loaded on both sides of this test.
            c.V0 = 0x100;
            if (c.V1 == c.V0) {
                c.A0 = 0x6;
                goto L52;
            }
            c.A0 = 0x6;
            c.V0 = (c.V1 < 0x101) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 0x93;
            }
            else {
                // States 0x77 to 0xFF: 0x93 goes to L23, and the rest are split further at 0x80
                // and 0x97.
                c.V0 = 0x93;
                if (c.V1 == c.V0) {
                    c.V0 = (c.V1 < 0x94) ? 1u : 0u;
                    goto L23;
                }
                c.V0 = (c.V1 < 0x94) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 0x80;
                }
                else {
                    c.V0 = 0x80;
                    if (c.V1 == c.V0) {
                        c.V0 = (c.V1 < 0x81) ? 1u : 0u;
                        goto L45;
                    }
                    c.V0 = (c.V1 < 0x81) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = 0x77;
                    }
                    else {
                        // 0x77 goes to L50 and 0x78 to L51; 0x79 to 0x7F have no handler.
                        c.V0 = 0x77;
                        if (c.V1 == c.V0) {
                            c.V0 = 0x78;
                            goto L50;
                        }
                        c.V0 = 0x78;
                        if (c.V1 != c.V0) {
                            goto L71;
                        }
                        goto L51;
                    }
                    // 0x91 goes to L20, 0x92 to L21 and 0x90 to L19.
                    c.V0 = 0x91;
                    if (c.V1 == c.V0) {
                        c.V0 = (c.V1 < 0x92) ? 1u : 0u;
                        goto L20;
                    }
                    c.V0 = (c.V1 < 0x92) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = 0x90;
                        goto L21;
                    }
                    c.V0 = 0x90;
                    if (c.V1 != c.V0) {
                        goto L71;
                    }
                    goto L19;
                }
                // States 0x94 to 0xFF: 0x97 goes to L28, 0x95 to L25, 0x96 to L27 with A0 = 6, and
                // 0x94 to L24.
                c.V0 = 0x97;
                if (c.V1 == c.V0) {
                    c.V0 = (c.V1 < 0x98) ? 1u : 0u;
                    goto L28;
                }
                c.V0 = (c.V1 < 0x98) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 0x95;
                }
                else {
                    c.V0 = 0x95;
                    if (c.V1 == c.V0) {
                        c.V0 = (c.V1 < 0x96) ? 1u : 0u;
                        goto L25;
                    }
                    c.V0 = (c.V1 < 0x96) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.A0 = 0x6;
                        goto L27;
                    }
                    c.A0 = 0x6;
                    goto L24;
                }
                // 0x99 goes to L30, 0x98 to L29 and 0xA0 to L22.
                c.V0 = 0x99;
                if (c.V1 == c.V0) {
                    c.V0 = (c.V1 < 0x99) ? 1u : 0u;
                    goto L30;
                }
                c.V0 = (c.V1 < 0x99) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 0xA0;
                    goto L29;
                }
                c.V0 = 0xA0;
                if (c.V1 != c.V0) {
                    goto L71;
                }
                goto L22;
            }
            // States above 0x100: 0x204 goes to L61, 0x200 to L57, 0x102 to L54, 0x101 to L53 and
            // 0x104 to L55.
            c.V0 = 0x204;
            if (c.V1 == c.V0) {
                c.V0 = (c.V1 < 0x205) ? 1u : 0u;
                goto L61;
            }
            c.V0 = (c.V1 < 0x205) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 0x200;
            }
            else {
                c.V0 = 0x200;
                if (c.V1 == c.V0) {
                    c.V0 = (c.V1 < 0x201) ? 1u : 0u;
                    goto L57;
                }
                c.V0 = (c.V1 < 0x201) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 0x102;
                }
                else {
                    c.V0 = 0x102;
                    if (c.V1 == c.V0) {
                        c.V0 = (c.V1 < 0x102) ? 1u : 0u;
                        goto L54;
                    }
                    c.V0 = (c.V1 < 0x102) ? 1u : 0u;
                    if (c.V0 != 0) {
                        // A0 = 0x81 is the first argument to func_801ADF94 in both L53 and L55, so
                        // it is loaded before either jump.
                        c.A0 = 0x81;
                        goto L53;
                    }
                    c.A0 = 0x81;
                    c.V0 = 0x104;
                    if (c.V1 != c.V0) {
                        goto L71;
                    }
                    goto L55;
                }
                // 0x202 goes to L59, 0x203 to L60 and 0x201 to L58; the A0 = 0x80 loaded here
                // feeds func_801ADF94 in L58.
                c.V0 = 0x202;
                if (c.V1 == c.V0) {
                    c.V0 = (c.V1 < 0x203) ? 1u : 0u;
                    goto L59;
                }
                c.V0 = (c.V1 < 0x203) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.A0 = 0x80;
                    goto L60;
                }
                c.A0 = 0x80;
                goto L58;
            }
            // States above 0x204: 0x213 goes to L67, 0x211 to L63, 0x212 to L66, and 0x210 to L62
            // with A0 = 0x80.
            c.V0 = 0x213;
            if (c.V1 == c.V0) {
                c.V0 = (c.V1 < 0x214) ? 1u : 0u;
                goto L67;
            }
            c.V0 = (c.V1 < 0x214) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 0x211;
            }
            else {
                c.V0 = 0x211;
                if (c.V1 == c.V0) {
                    c.V0 = (c.V1 < 0x212) ? 1u : 0u;
                    goto L63;
                }
                c.V0 = (c.V1 < 0x212) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 0x210;
                    goto L66;
                }
                c.V0 = 0x210;
                if (c.V1 == c.V0) {
                    c.A0 = 0x80;
                    goto L62;
                }
                c.A0 = 0x80;
                goto L71;
            }
            // States above 0x213: 0x220 goes to L69 and 0x214 to L68.
            c.V0 = 0x220;
            if (c.V1 == c.V0) {
                c.V0 = (c.V1 < 0x221) ? 1u : 0u;
                goto L69;
            }
            c.V0 = (c.V1 < 0x221) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 0x214;
            }
            else {
                c.V0 = 0x214;
                if (c.V1 != c.V0) {
                    goto L71;
                }
                goto L68;
            }
            // The largest value, 0xFFFFFFFF, goes to L1; L0 produces that value by subtracting 1
            // from state 0.
            c.V0 = 0xFFFFFFFF;
            if (c.V1 != c.V0) {
                goto L71;
            }
            goto L1;
// State 0 calls SEL_ClearBackbuffer and SetTitleDisplayBuffer256, then stores state - 1. The
// subtraction wraps 0 to 0xFFFFFFFF, so the next call reaches L1.
L0:
            c.RA = 0x801AF228;
            SEL_ClearBackbuffer(c, m);
            c.RA = 0x801AF230;
            SetTitleDisplayBuffer256(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 - 1;
            goto L70;
// State 0xFFFFFFFF does the one-time set-up. It calls the routine whose address is stored at
// 0x8003C7DC with A0 = 0x332, then zeroes the call counter at 0x8003C8C4 and the cycling word at
// 0x801BAF08 that L71 updates. Adding 2 at the end wraps 0xFFFFFFFF to 1, so the next call reaches
// L2.
L1:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x332;
            c.RA = 0x801AF254;
            // The address at 0x8003C7DC is read again before each call rather than kept, so
            // whatever is stored there at that moment is what runs. The same pointer is called
            // throughout this method with other A0 values, and later comments call it the
            // 0x8003C7DC routine.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x373C, 0);
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 0x50F8, 0);
            c.RA = 0x801AF26C;
            func_801B2D6C(c, m);
            c.V0 = 0x80040000;
            // The routine whose address is at 0x8003C7D4 is called six times, with A0 = 0, 0x8000,
            // 0x8001, 0x8002, 0x8003 and 0x8006. The pointer is re-read before each call.
            c.V0 = mem.ReadU32(c.V0 - 0x382C);
            c.A0 = 0;
            c.RA = 0x801AF280;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x382C);
            c.A0 = 0x8000;
            c.RA = 0x801AF294;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x382C);
            c.A0 = 0x8001;
            c.RA = 0x801AF2A8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x382C);
            c.A0 = 0x8002;
            c.RA = 0x801AF2BC;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x382C);
            c.A0 = 0x8003;
            c.RA = 0x801AF2D0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x382C);
            c.A0 = 0x8006;
            c.RA = 0x801AF2E4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.RA = 0x801AF2EC;
            // The named set-up routines then run in the order shown, with func_801B1F4C receiving
            // A0 = 9. None of their results is tested here.
            SetupFileChoose(c, m);
            c.RA = 0x801AF2F4;
            InitMainMenuBackgroundAndFadeMask(c, m);
            c.RA = 0x801AF2FC;
            InitMainMenuUI(c, m);
            c.RA = 0x801AF304;
            func_801ACF7C(c, m);
            c.RA = 0x801AF30C;
            func_801AECA0(c, m);
            c.A0 = 9;
            c.RA = 0x801AF314;
            func_801B1F4C(c, m);
            c.RA = 0x801AF31C;
            func_801AD490(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 2;
            goto L70;
// State 1 calls the routine at 0x801AD590 and func_801AD490, then MainMenuFadeIn. The state moves
// to 2 only when MainMenuFadeIn leaves V0 nonzero; a zero result keeps state 1, so the three calls
// repeat next time.
L2:
            c.RA = 0x801AF334;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AD590);
            c.RA = 0x801AF33C;
            func_801AD490(c, m);
            c.RA = 0x801AF344;
            MainMenuFadeIn(c, m);
            if (c.V0 == 0) {
                goto L71;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            goto L70;
// State 2 makes the same two calls as L2, then waits for bit 0x40 of the halfword at 0x80097494.
// When the bit is set, the word at 0x801D6B0C picks an entry of the five-word address table at
// 0x801A7AD0, and that entry's value selects one of L4 to L8.
L3:
            c.RA = 0x801AF364;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AD590);
            c.RA = 0x801AF36C;
            func_801AD490(c, m);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 0x7494);
            c.V0 = c.V0 & 0x40;
            if (c.V0 == 0) {
                goto L71;
            }
            c.V1 = 0x801D0000;
            c.V1 = mem.ReadU32(c.V1 + 0x6B0C);
            // An index of 5 or more is sent to L47 instead of being used on the table. The test is
            // unsigned, so a negative index also counts as too large.
            c.V0 = (c.V1 < 0x5) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L47;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x7AD0);
            // The table entry is matched against five known addresses; for example, an entry
            // holding 0x801AF3B4 selects L4. An entry that matches none of them is called through
            // Dispatcher.Call, and the method returns right after that call.
            uint jumpTarget = c.V0;
            if (jumpTarget <= 0x801AF3D0) {
                if (jumpTarget == 0x801AF3B4) goto L4;
                if (jumpTarget == 0x801AF3D0) goto L5;
            }
            else {
                if (jumpTarget == 0x801AF3EC) goto L6;
                if (jumpTarget == 0x801AF408) goto L7;
                if (jumpTarget == 0x801AF424) goto L8;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
// L4 to L8 each call the 0x8003C7DC routine with A0 = 0x633 and differ only in the next state:
// 0x10 here, then 0x30, 0x90, 0x50 and 0x70. Each of those states begins a separate chain of
// handlers below.
L4:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801AF3C8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x10;
            goto L70;
L5:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801AF3E4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x30;
            goto L70;
L6:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801AF400;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x90;
            goto L70;
L7:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801AF41C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x50;
            goto L70;
L8:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801AF438;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x70;
            goto L70;
// State 3 makes the usual pair of calls, then waits for func_801ACEC0 to return nonzero, and then
// calls SetGameState_sel with A0 = 1. The state word is not changed, so state 3 runs again on any
// later call.
L9:
            c.RA = 0x801AF448;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AD590);
            c.RA = 0x801AF450;
            func_801AD490(c, m);
            c.RA = 0x801AF458;
            func_801ACEC0(c, m);
            if (c.V0 == 0) {
                goto L71;
            }
            c.A0 = 0x1;
            c.RA = 0x801AF468;
            SetGameState_sel(c, m);
            goto L71;
// State 0x10 copies nine bytes from 0x801A77C8 to the buffer at 0x801D6B14: two 4-byte groups
// followed by one last byte.
L10:
            c.A1 = 0x801A0000;
            c.A1 = c.A1 + 0x77C8;
            c.A0 = 0x801D0000;
            c.A0 = c.A0 + 0x6B14;
            // Each Left/Right pair moves one 4-byte group as two partial accesses, so neither
            // address needs word alignment. Once both halves are merged, the earlier contents of
            // V0 and V1 are fully replaced.
            c.V0 = mem.ReadWordLeft(c.V0 , c.A1 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A1);
            c.V1 = mem.ReadWordLeft(c.V1 , c.A1 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4);
            mem.WriteWordLeft(c.A0 + 3, c.V0);
            mem.WriteWordRight(c.A0, c.V0);
            mem.WriteWordLeft(c.A0 + 7, c.V1);
            mem.WriteWordRight(c.A0 + 4, c.V1);
            // The sign extension has no effect, since only the low byte is stored.
            c.V0 = (uint)(sbyte)mem.ReadU8(c.A1 + 8);
            mem.WriteU8(c.A0 + 8, (byte)c.V0);
            // func_801AEA8C is called with A0 = 0. The state is then stored as 0x11 and control
            // falls into L11, so the set-up and the first pass of L11 happen in the same call.
            c.A0 = 0;
            c.RA = 0x801AF4B4;
            func_801AEA8C(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x365C, c.V0);
// State 0x11. The loop counts the leading bytes equal to 0x20 in the eight-byte buffer at
// 0x801D6B14 and stops at the first other byte, so V1 ends between 0 and 8. For example, two 0x20
// bytes followed by another value give V1 = 2, and eight 0x20 bytes give 8.
L11:
            c.V1 = 0;
            c.A0 = 0x20;
            do {
                // Interrupts.Poll is called on each pass of the scan, at most eight times.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.At = 0x801D0000;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU8(c.At + 0x6B14);
                if (c.V0 != c.A0) {
                    break;
                }
                c.V1 = c.V1 + 1;
                c.V0 = ((int)c.V1 < 0x8) ? 1u : 0u;
            } while (c.V0 != 0);
            // Bit 0x100 of the halfword at 0x80097494 leaves directly for state 0x30. Bit 0x10
            // does the same only when all eight bytes are 0x20 (V1 == 8) and the word at
            // 0x801D6B08 is zero. In every other case control reaches UpdateNameEntry.
            c.A0 = 0x80090000;
            c.A0 = mem.ReadU16(c.A0 + 0x7494);
            c.V0 = c.A0 & 0x100;
            if (c.V0 != 0) {
                c.V0 = 0x30;
                goto L70;
            }
            c.V0 = 0x30;
            c.V0 = c.A0 & 0x10;
            if (c.V0 == 0) {
                c.V0 = 0x8;
            }
            else {
                c.V0 = 0x8;
                if (c.V1 == c.V0) {
                    c.V0 = 0x801D0000;
                    c.V0 = mem.ReadU32(c.V0 + 0x6B08);
                    if (c.V0 == 0) {
                        c.V0 = 0x30;
                        goto L70;
                    }
                    c.V0 = 0x30;
                }
            }
            c.RA = 0x801AF544;
            UpdateNameEntry(c, m);
            c.RA = 0x801AF54C;
            func_801AD78C(c, m);
            // Nothing is committed until bit 0x800 of the halfword at 0x80097494 is set; until
            // then the state stays at 0x11.
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 0x7494);
            c.V0 = c.V0 & 0x800;
            if (c.V0 == 0) {
                goto L71;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801AF578;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.RA = 0x801AF580;
            func_801AD66C(c, m);
            // The word at 0x800974A0 gets 0x41 when the word at 0x8003C9A0 is nonzero and 0x1F
            // when it is zero. 0x41 is loaded on both paths, and only the zero path replaces it.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3660);
            if (c.V0 != 0) {
                c.V0 = 0x41;
            }
            else {
                c.V0 = 0x41;
                c.V0 = 0x1F;
            }
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x74A0, c.V0);
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 0x50F0);
            // Whichever way the 0x801BAF10 test goes, the word at 0x8003C730 is cleared and
            // 0xFFFFFFFF is stored at 0x8006C378 (0x80070000 - 0x3C88).
            c.V1 = 0xFFFFFFFF;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x38D0, 0);
            c.At = 0x80070000;
            mem.WriteU32(c.At - 0x3C88, c.V1);
            // If the word at 0x801BAF10 is nonzero, 0x80097924 gets 0xFFFFFFFF; otherwise it gets
            // the word at 0x801D6B04 divided by 15.
            if (c.V0 != 0) {
                c.At = 0x80090000;
                mem.WriteU32(c.At + 0x7924, c.V1);
            }
            else {
                // Multiplying by 0x88888889, keeping the high 32 bits, adding the dividend,
                // shifting right by 3 and subtracting the sign bit gives signed division by 15,
                // rounded toward zero. For 17: the high word is -8, -8 + 17 = 9, 9 >> 3 = 1, and
                // the result is 1. For -1: the high word is 0, 0 + -1 = -1, and -1 >> 3 = -1;
                // subtracting the sign bit (-1) gives 0.
                c.V0 = 0x88880000;
                c.V1 = 0x801D0000;
                c.V1 = mem.ReadU32(c.V1 + 0x6B04);
                c.V0 = c.V0 | 0x8889;
                c.LO = (uint)((long)(int)c.V1 * (int)c.V0);
                c.HI = (uint)((long)(int)c.V1 * (int)c.V0 >> 32);
                c.V0 = c.HI;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.V0 = c.V0 - c.V1;
                c.At = 0x80090000;
                mem.WriteU32(c.At + 0x7924, c.V0);
            }
            // A last call to the 0x8003C7DC routine, with A0 = 0x80, then state 0x12.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x80;
            c.RA = 0x801AF618;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            goto L70;
// State 0x12 calls func_801AD78C and waits for func_801ACEC0 to return nonzero. It then calls
// SEL_ClearBackbuffer, func_801B19F4, SEL_InitClutIndices and SEL_DestroyAllPrimitives, followed
// by the routine stored at 0x8003C7E4 with A0 = 0. A nonzero word at 0x8003C9A0 leads to L56;
// otherwise SetGameState_sel gets A0 = 5. The state word is not written on either path.
L12:
            c.RA = 0x801AF630;
            func_801AD78C(c, m);
            c.RA = 0x801AF638;
            func_801ACEC0(c, m);
            if (c.V0 == 0) {
                goto L71;
            }
            c.RA = 0x801AF648;
            SEL_ClearBackbuffer(c, m);
            c.RA = 0x801AF650;
            func_801B19F4(c, m);
            c.RA = 0x801AF658;
            SEL_InitClutIndices(c, m);
            c.RA = 0x801AF660;
            SEL_DestroyAllPrimitives(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x381C);
            c.A0 = 0;
            c.RA = 0x801AF674;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3660);
            if (c.V0 != 0) {
                goto L56;
            }
            c.A0 = 0x5;
            c.RA = 0x801AF690;
            SetGameState_sel(c, m);
            goto L71;
// State 0x30 calls SelectMainMenuOption(0) and then func_801B2608 twice: with 0x801A77D4 and 4,
// then with 0x801A77EC and 5. Later comments name only the two pointers of such a pair. After
// func_801B3120 the state is stored as 0x31 and control falls into L14. L19, L31 and L42 follow
// the same shape for states 0x90, 0x50 and 0x70.
L13:
            c.A0 = 0;
            c.RA = 0x801AF6A0;
            SelectMainMenuOption(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x77D4;
            c.A1 = 4;
            c.RA = 0x801AF6B0;
            func_801B2608(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x77EC;
            c.A1 = 5;
            c.RA = 0x801AF6C0;
            func_801B2608(c, m);
            c.RA = 0x801AF6C8;
            func_801B3120(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x365C, c.V0);
// State 0x31. Each call clears the word at 0x800978C4 and then calls func_801B3164. A zero result
// keeps the state. A nonzero result sets 0x800978C4 to 1 and stores 0x32 before
// CheckIfMemcardsCanBeUsed runs.
L14:
            c.A0 = 0x80;
            c.A1 = 0;
            c.RA = 0x801AF6EC;
            func_801ADF94(c, m);
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x78C4, 0);
            c.RA = 0x801AF6FC;
            func_801B3164(c, m);
            if (c.V0 == 0) {
                c.V1 = 0x1;
                goto L71;
            }
            c.V1 = 0x1;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x78C4, c.V1);
            c.V0 = c.V0 + 1;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x365C, c.V0);
            c.RA = 0x801AF728;
            CheckIfMemcardsCanBeUsed(c, m);
            // If either the word at 0x801BCC84 or the word at 0x801BD02C equals 0xFFFFFFFE after
            // that check, 0x30 is stored at 0x801BAFC8, 0x32 at 0x801BAFCC, and the state becomes
            // 0x200. The 0x200 to 0x220 handlers later load one of those two words as their next
            // state. If neither word is 0xFFFFFFFE, the 0x32 already stored stands.
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 0x337C);
            c.V1 = 0xFFFFFFFE;
            if (c.V0 == c.V1) {
                c.V0 = 0x30;
            }
            else {
                c.V0 = 0x30;
                c.V0 = 0x801C0000;
                c.V0 = mem.ReadU32(c.V0 - 0x2FD4);
                if (c.V0 != c.V1) {
                    c.V0 = 0x30;
                    goto L71;
                }
                c.V0 = 0x30;
            }
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 0x5038, c.V0);
            c.V0 = 0x32;
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 0x5034, c.V0);
            c.V0 = 0x200;
            goto L70;
// State 0x32 seeds the counter at 0x801BAF0C with 0x2FF when the word at 0x8003BDE0 is nonzero and
// 0xFF when it is zero. L18 increments this counter on each call and acts at 0x100, 0x200 and
// 0x300.
L15:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x4220);
            if (c.V0 != 0) {
                c.V0 = 0x2FF;
            }
            else {
                c.V0 = 0x2FF;
                c.V0 = 0xFF;
            }
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 0x50F4, c.V0);
            // When the word at 0x801BCC84 is negative, the word at 0x801BC3D8 is replaced by its
            // remainder mod 3 plus 3. Multiplying by 0x55555556, keeping the high word and
            // subtracting the sign bit gives signed division by 3. For 7: 7 / 3 = 2, 7 - 6 = 1,
            // and the result is 4.
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 0x337C);
            if ((int)c.V0 >= 0) {
                c.V0 = 0x55550000;
            }
            else {
                c.V0 = 0x55550000;
                c.A0 = 0x801C0000;
                c.A0 = mem.ReadU32(c.A0 - 0x3C28);
                c.V0 = c.V0 | 0x5556;
                c.LO = (uint)((long)(int)c.A0 * (int)c.V0);
                c.HI = (uint)((long)(int)c.A0 * (int)c.V0 >> 32);
                c.V0 = (uint)((int)c.A0 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 + 0x3;
                c.At = 0x801C0000;
                mem.WriteU32(c.At - 0x3C28, c.A0);
            }
            // When the word at 0x801BD02C is negative, the same word is reduced to its remainder
            // mod 3, without the +3. If both words are negative the two steps combine, so 7
            // becomes 4 and then 1. A negative value keeps a negative remainder: -4 gives -1 here.
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2FD4);
            if ((int)c.V0 >= 0) {
                c.V0 = 0x55550000;
            }
            else {
                c.V0 = 0x55550000;
                c.A0 = 0x801C0000;
                c.A0 = mem.ReadU32(c.A0 - 0x3C28);
                c.V0 = c.V0 | 0x5556;
                c.LO = (uint)((long)(int)c.A0 * (int)c.V0);
                c.HI = (uint)((long)(int)c.A0 * (int)c.V0 >> 32);
                c.V0 = (uint)((int)c.A0 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.A0 = c.A0 - c.V0;
                c.At = 0x801C0000;
                mem.WriteU32(c.At - 0x3C28, c.A0);
            }
            // A nonzero word at 0x801BAF10 leads to state 0x40, after the func_801B2608 pair
            // 0x801A7808/0x801A7824, func_801ADF94(0x83, 0) and DrawNavigationTips(2). Otherwise
            // state 0x33 follows. L21, L33 and L44 make the same test.
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 0x50F0);
            if (c.V0 != 0) {
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x7808;
                c.A1 = 4;
                c.RA = 0x801AF83C;
                func_801B2608(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x7824;
                c.A1 = 5;
                c.RA = 0x801AF84C;
                func_801B2608(c, m);
                c.A0 = 0x83;
                c.A1 = 0;
                c.RA = 0x801AF858;
                func_801ADF94(c, m);
                c.A0 = 0x2;
                c.RA = 0x801AF860;
                DrawNavigationTips(c, m);
                c.V0 = 0x40;
                goto L70;
            }
            c.A0 = 0;
            c.RA = 0x801AF870;
            DrawNavigationTips(c, m);
            c.A0 = 0x1;
            c.A1 = 0;
            c.RA = 0x801AF87C;
            func_801ADF94(c, m);
            // S0 carries the pointer 0x801A7620 past the first func_801B25D4 call into the second.
            c.S0 = 0x801A0000;
            c.S0 = c.S0 + 0x7620;
            c.A0 = c.S0;
            c.A1 = 4;
            c.RA = 0x801AF890;
            func_801B25D4(c, m);
            c.A0 = c.S0;
            c.A1 = 5;
            c.RA = 0x801AF89C;
            func_801B25D4(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            goto L70;
// State 0x40 receives A0 = 0x81 from the dispatch as the first argument of func_801ADF94. Bit 0x10
// calls func_801AE9A8 and func_801AD490 and returns to state 2. Otherwise bit 0x40 calls the
// 0x8003C7DC routine with 0x633 and goes to state 0x10. Bit 0x10 is tested first, so it wins when
// both bits are set.
L16:
            c.A1 = 0;
            c.RA = 0x801AF8B4;
            func_801ADF94(c, m);
            c.A0 = 0x2;
            c.RA = 0x801AF8BC;
            DrawNavigationTips(c, m);
            c.V1 = 0x80090000;
            c.V1 = mem.ReadU16(c.V1 + 0x7494);
            c.V0 = c.V1 & 0x10;
            if (c.V0 == 0) {
                c.V0 = c.V1 & 0x40;
            }
            else {
                c.V0 = c.V1 & 0x40;
                c.RA = 0x801AF8DC;
                func_801AE9A8(c, m);
                c.RA = 0x801AF8E4;
                func_801AD490(c, m);
                c.V0 = 0x2;
                goto L70;
            }
            if (c.V0 == 0) {
                goto L71;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801AF908;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x10;
            goto L70;
// State 0x41 watches the same two bits as L16. Bit 0x10 resets the 0x801BAF0C counter to 0xFF,
// calls DrawNavigationTips(0) and the pair 0x801A7840/0x801A785C, and writes S0 as the state. S0
// is 0x33 on the path to L17, so this returns to state 0x33; the write goes straight to memory and
// bypasses L70.
L17:
            c.A0 = 0x83;
            c.A1 = 0;
            c.RA = 0x801AF91C;
            func_801ADF94(c, m);
            c.A0 = 0x2;
            c.RA = 0x801AF924;
            DrawNavigationTips(c, m);
            c.V1 = 0x80090000;
            c.V1 = mem.ReadU16(c.V1 + 0x7494);
            c.V0 = c.V1 & 0x10;
            if (c.V0 == 0) {
                c.V0 = 0xFF;
            }
            else {
                c.V0 = 0xFF;
                c.At = 0x801C0000;
                mem.WriteU32(c.At - 0x50F4, c.V0);
                c.A0 = 0;
                c.RA = 0x801AF94C;
                DrawNavigationTips(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x7840;
                c.A1 = 4;
                c.RA = 0x801AF95C;
                func_801B2608(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x785C;
                c.A1 = 5;
                c.RA = 0x801AF96C;
                func_801B2608(c, m);
                c.At = 0x80040000;
                mem.WriteU32(c.At - 0x365C, c.S0);
                goto L71;
            }
            c.V0 = c.V1 & 0x40;
            if (c.V0 == 0) {
                goto L71;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801AF99C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x10;
            goto L70;
// State 0x33. Bit 0x10 returns to state 2 as in L16. Otherwise UpdateFileSelect and
// func_801ADF94(1, 0) run, and the counter at 0x801BAF0C is incremented and checked.
L18:
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 0x7494);
            c.V0 = c.V0 & 0x10;
            if (c.V0 != 0) {
                c.RA = 0x801AF9C4;
                func_801AE9A8(c, m);
                c.RA = 0x801AF9CC;
                func_801AD490(c, m);
                c.V0 = 0x2;
                goto L70;
            }
            c.RA = 0x801AF9DC;
            UpdateFileSelect(c, m);
            c.A0 = 0x1;
            c.A1 = 0;
            c.RA = 0x801AF9E8;
            func_801ADF94(c, m);
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 0x50F4);
            c.V1 = 0x100;
            c.V0 = c.V0 + 1;
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 0x50F4, c.V0);
            // At exactly 0x100 the pair 0x801A7840/0x801A785C is called.
            if (c.V0 == c.V1) {
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x7840;
                c.A1 = 4;
                c.RA = 0x801AFA18;
                func_801B2608(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x785C;
                c.A1 = 5;
                c.RA = 0x801AFA28;
                func_801B2608(c, m);
            }
            // At 0x200 the pair is 0x801A7860/0x801A7874 if the word at 0x801BAF14 is nonzero and
            // 0x801A7888/0x801A7898 if it is zero, and the counter resets to 0 only when the word
            // at 0x8003BDE0 is zero. At 0x300 the pair 0x801A78B4/0x801A78D4 runs and the counter
            // resets. With the 0xFF seed the counter reaches 0x100, then 0x200, resets, and
            // repeats; with the 0x2FF seed the first call hits 0x300 and resets.
            c.V1 = 0x801C0000;
            c.V1 = mem.ReadU32(c.V1 - 0x50F4);
            c.V0 = 0x200;
            if (c.V1 != c.V0) {
                c.V0 = 0x300;
            }
            else {
                c.V0 = 0x300;
                c.V0 = 0x801C0000;
                c.V0 = mem.ReadU32(c.V0 - 0x50EC);
                if (c.V0 != 0) {
                    c.A0 = 0x801A0000;
                    c.A0 = c.A0 + 0x7860;
                    c.A1 = 4;
                    c.RA = 0x801AFA60;
                    func_801B2608(c, m);
                    c.A0 = 0x801A0000;
                    c.A0 = c.A0 + 0x7874;
                }
                else {
                    c.A0 = 0x801A0000;
                    c.A0 = c.A0 + 0x7888;
                    c.A1 = 4;
                    c.RA = 0x801AFA80;
                    func_801B2608(c, m);
                    c.A0 = 0x801A0000;
                    c.A0 = c.A0 + 0x7898;
                }
                c.A1 = 5;
                c.RA = 0x801AFA90;
                func_801B2608(c, m);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x4220);
                if (c.V0 == 0) {
                    c.At = 0x801C0000;
                    mem.WriteU32(c.At - 0x50F4, 0);
                }
                c.V1 = 0x801C0000;
                c.V1 = mem.ReadU32(c.V1 - 0x50F4);
                c.V0 = 0x300;
            }
            if (c.V1 == c.V0) {
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x78B4;
                c.A1 = 4;
                c.RA = 0x801AFAD0;
                func_801B2608(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x78D4;
                c.A1 = 5;
                c.RA = 0x801AFAE0;
                func_801B2608(c, m);
                c.At = 0x801C0000;
                mem.WriteU32(c.At - 0x50F4, 0);
            }
            // Bit 0x800 acts only when the word at 0x801BAF14 is nonzero. It calls the 0x8003C7DC
            // routine with 0x633, the pair 0x801A7808/0x801A7824, func_801ADF94(0x81, 0) and
            // DrawNavigationTips(2), then moves to state 0x41.
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 0x7494);
            c.V0 = c.V0 & 0x800;
            if (c.V0 != 0) {
                c.V0 = 0x801C0000;
                c.V0 = mem.ReadU32(c.V0 - 0x50EC);
                if (c.V0 != 0) {
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x633;
                    c.RA = 0x801AFB28;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A0 = 0x801A0000;
                    c.A0 = c.A0 + 0x7808;
                    c.A1 = 4;
                    c.RA = 0x801AFB38;
                    func_801B2608(c, m);
                    c.A0 = 0x801A0000;
                    c.A0 = c.A0 + 0x7824;
                    c.A1 = 5;
                    c.RA = 0x801AFB48;
                    func_801B2608(c, m);
                    c.A0 = 0x81;
                    c.A1 = 0;
                    c.RA = 0x801AFB54;
                    func_801ADF94(c, m);
                    c.A0 = 0x2;
                    c.RA = 0x801AFB5C;
                    DrawNavigationTips(c, m);
                    c.V0 = 0x41;
                    goto L70;
                }
            }
            // Without bit 0x40 the state stays at 0x33. With it, the word at 0x801D6B04 is used as
            // an index into the table at 0x801BC8E0 (0x801C0000 - 0x3720).
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 0x7494);
            c.V0 = c.V0 & 0x40;
            if (c.V0 == 0) {
                c.V0 = 0x88880000;
                goto L71;
            }
            // The index is split by 15 as at L11, giving quotient A1 and remainder A2. The row
            // offset is built as (((A1 * 8 - A1) * 4 + A1) * 4 + A1) * 8, that is 7, 28, 29, 116,
            // 117 and finally 936 times A1. The entry address is 0x801BC8E0 + 936 * quotient + 4 *
            // remainder; for index 17 that is 0x801BC8E0 + 936 + 8.
            c.V0 = 0x88880000;
            c.A0 = 0x801D0000;
            c.A0 = mem.ReadU32(c.A0 + 0x6B04);
            c.V0 = c.V0 | 0x8889;
            c.LO = (uint)((long)(int)c.A0 * (int)c.V0);
            c.HI = (uint)((long)(int)c.A0 * (int)c.V0 >> 32);
            c.V1 = (uint)((int)c.A0 >> 31);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.A2 = c.V0 - c.V1;
            c.A1 = c.A2;
            c.V0 = c.A1 << 4;
            c.V0 = c.V0 - c.A1;
            c.A2 = c.A0 - c.V0;
            c.V0 = c.A1 << 3;
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 3;
            c.A0 = 0x801C0000;
            c.A0 = c.A0 - 0x3720;
            c.V1 = c.A2 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + c.V0;
            c.V1 = mem.ReadU32(c.V1);
            // A non-negative entry calls the 0x8003C7DC routine with 0x633 and moves to state
            // 0x100. An entry of exactly 0xFFFFFFFD makes the same call and moves to state 0x10.
            // Any other negative entry goes to L47, which leaves the state at 0x33.
            if ((int)c.V1 >= 0) {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x633;
                c.RA = 0x801AFC04;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x100;
                goto L70;
            }
            c.V0 = 0xFFFFFFFD;
            if (c.V1 != c.V0) {
                goto L47;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801AFC2C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x10;
            goto L70;
// State 0x90 works like L13 but calls SelectMainMenuOption(3) and adds func_801ACBE4(0xF, 0). It
// stores 0x91 and falls into L20.
L19:
            c.A0 = 0x3;
            c.RA = 0x801AFC3C;
            SelectMainMenuOption(c, m);
            c.A0 = 0xF;
            c.A1 = 0;
            c.RA = 0x801AFC48;
            func_801ACBE4(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x77D4;
            c.A1 = 4;
            c.RA = 0x801AFC58;
            func_801B2608(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x77EC;
            c.A1 = 5;
            c.RA = 0x801AFC68;
            func_801B2608(c, m);
            c.RA = 0x801AFC70;
            func_801B3120(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x365C, c.V0);
// State 0x91 follows the L14 pattern, with 0x90 and 0x92 saved as return states for the 0x200
// detour and 0x92 as the normal next state.
L20:
            c.A0 = 0x80;
            c.A1 = 0;
            c.RA = 0x801AFC94;
            func_801ADF94(c, m);
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x78C4, 0);
            c.RA = 0x801AFCA4;
            func_801B3164(c, m);
            if (c.V0 == 0) {
                c.V1 = 0x1;
                goto L71;
            }
            c.V1 = 0x1;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x78C4, c.V1);
            c.V0 = c.V0 + 1;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x365C, c.V0);
            c.RA = 0x801AFCD0;
            CheckIfMemcardsCanBeUsed(c, m);
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 0x337C);
            c.V1 = 0xFFFFFFFE;
            if (c.V0 == c.V1) {
                c.V0 = 0x90;
            }
            else {
                c.V0 = 0x90;
                c.V0 = 0x801C0000;
                c.V0 = mem.ReadU32(c.V0 - 0x2FD4);
                if (c.V0 != c.V1) {
                    c.V0 = 0x90;
                    goto L71;
                }
                c.V0 = 0x90;
            }
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 0x5038, c.V0);
            c.V0 = 0x92;
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 0x5034, c.V0);
            c.V0 = 0x200;
            goto L70;
// State 0x92 calls func_801ACBE4(0xF, 0), applies the same mod-3 updates to 0x801BC3D8 as L15,
// then calls func_801AEE74. A nonzero word at 0x801BAF10 leads to state 0xA0 after the pair
// 0x801A78EC/0x801A78FC. Otherwise the pair 0x801A7914/0x801A7924 is called and the state becomes
// 0x93.
L21:
            c.A0 = 0xF;
            c.A1 = 0;
            c.RA = 0x801AFD20;
            func_801ACBE4(c, m);
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 0x337C);
            if ((int)c.V0 >= 0) {
                c.V0 = 0x55550000;
            }
            else {
                c.V0 = 0x55550000;
                c.A0 = 0x801C0000;
                c.A0 = mem.ReadU32(c.A0 - 0x3C28);
                c.V0 = c.V0 | 0x5556;
                c.LO = (uint)((long)(int)c.A0 * (int)c.V0);
                c.HI = (uint)((long)(int)c.A0 * (int)c.V0 >> 32);
                c.V0 = (uint)((int)c.A0 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 + 0x3;
                c.At = 0x801C0000;
                mem.WriteU32(c.At - 0x3C28, c.A0);
            }
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2FD4);
            if ((int)c.V0 >= 0) {
                c.V0 = 0x55550000;
            }
            else {
                c.V0 = 0x55550000;
                c.A0 = 0x801C0000;
                c.A0 = mem.ReadU32(c.A0 - 0x3C28);
                c.V0 = c.V0 | 0x5556;
                c.LO = (uint)((long)(int)c.A0 * (int)c.V0);
                c.HI = (uint)((long)(int)c.A0 * (int)c.V0 >> 32);
                c.V0 = (uint)((int)c.A0 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.A0 = c.A0 - c.V0;
                c.At = 0x801C0000;
                mem.WriteU32(c.At - 0x3C28, c.A0);
            }
            c.RA = 0x801AFDB4;
            func_801AEE74(c, m);
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 0x50F0);
            if (c.V0 != 0) {
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x78EC;
                c.A1 = 4;
                c.RA = 0x801AFDD8;
                func_801B2608(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x78FC;
                c.A1 = 5;
                c.RA = 0x801AFDE8;
                func_801B2608(c, m);
                c.A0 = 0x82;
                c.A1 = 0;
                c.RA = 0x801AFDF4;
                func_801ADF94(c, m);
                c.A0 = 0x3;
                c.RA = 0x801AFDFC;
                DrawNavigationTips(c, m);
                c.V0 = 0xA0;
                goto L70;
            }
            c.A0 = 0;
            c.RA = 0x801AFE0C;
            DrawNavigationTips(c, m);
            c.A0 = 0x2;
            c.A1 = 0;
            c.RA = 0x801AFE18;
            func_801ADF94(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x7914;
            c.A1 = 4;
            c.RA = 0x801AFE28;
            func_801B2608(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x7924;
            c.A1 = 5;
            c.RA = 0x801AFE38;
            func_801B2608(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            goto L70;
// State 0xA0 calls DrawNavigationTips(3) and waits for bit 0x40. It then calls the 0x8003C7DC
// routine with 0x633, func_801AE9A8 and func_801AD490, and returns to state 2. L34 and L45 do the
// same for states 0x60 and 0x80.
L22:
            c.A0 = 0x3;
            c.RA = 0x801AFE50;
            DrawNavigationTips(c, m);
            c.A0 = 0x82;
            c.A1 = 0;
            c.RA = 0x801AFE5C;
            func_801ADF94(c, m);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 0x7494);
            c.V0 = c.V0 & 0x40;
            if (c.V0 == 0) {
                goto L71;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801AFE88;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.RA = 0x801AFE90;
            func_801AE9A8(c, m);
            c.RA = 0x801AFE98;
            func_801AD490(c, m);
            c.V0 = 0x2;
            goto L70;
// State 0x93. S0 points at the halfword at 0x80097494, so the halfword is read again after
// UpdateFileSelect and func_801ADF94 run. Bit 0x10 returns to state 2. Bit 0x40 looks up the table
// entry for the index at 0x801D6B04 as in L18: a negative entry goes to L47, and otherwise the
// 0x8003C7DC routine is called with 0x633 and the state becomes 0x94.
L23:
            c.S0 = 0x80090000;
            c.S0 = c.S0 + 0x7494;
            c.V0 = mem.ReadU16(c.S0);
            c.V0 = c.V0 & 0x10;
            if (c.V0 != 0) {
                c.RA = 0x801AFEC4;
                func_801AE9A8(c, m);
                c.RA = 0x801AFECC;
                func_801AD490(c, m);
                c.V0 = 0x2;
                goto L70;
            }
            c.RA = 0x801AFEDC;
            UpdateFileSelect(c, m);
            c.A0 = 0x2;
            c.A1 = 0;
            c.RA = 0x801AFEE8;
            func_801ADF94(c, m);
            c.V0 = mem.ReadU16(c.S0);
            c.V0 = c.V0 & 0x40;
            if (c.V0 == 0) {
                c.V0 = 0x88880000;
                goto L71;
            }
            c.V0 = 0x88880000;
            c.A0 = 0x801D0000;
            c.A0 = mem.ReadU32(c.A0 + 0x6B04);
            c.V0 = c.V0 | 0x8889;
            c.LO = (uint)((long)(int)c.A0 * (int)c.V0);
            c.HI = (uint)((long)(int)c.A0 * (int)c.V0 >> 32);
            c.V1 = (uint)((int)c.A0 >> 31);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.A2 = c.V0 - c.V1;
            c.A1 = c.A2;
            c.V0 = c.A1 << 4;
            c.V0 = c.V0 - c.A1;
            c.A2 = c.A0 - c.V0;
            c.V0 = c.A1 << 3;
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 3;
            c.A0 = 0x801C0000;
            c.A0 = c.A0 - 0x3720;
            c.V1 = c.A2 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + c.V0;
            c.V0 = mem.ReadU32(c.V1);
            if ((int)c.V0 < 0) {
                goto L47;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801AFF84;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            goto L70;
// State 0x94 makes the same nine-byte copy into 0x801D6B14 as L10, but func_801AEA8C gets A0 = 1.
// It stores 0x95 and falls into L25.
L24:
            c.A1 = 0x801A0000;
            c.A1 = c.A1 + 0x77C8;
            c.A0 = 0x801D0000;
            c.A0 = c.A0 + 0x6B14;
            c.V0 = mem.ReadWordLeft(c.V0 , c.A1 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A1);
            c.V1 = mem.ReadWordLeft(c.V1 , c.A1 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4);
            mem.WriteWordLeft(c.A0 + 3, c.V0);
            mem.WriteWordRight(c.A0, c.V0);
            mem.WriteWordLeft(c.A0 + 7, c.V1);
            mem.WriteWordRight(c.A0 + 4, c.V1);
            c.V0 = (uint)(sbyte)mem.ReadU8(c.A1 + 8);
            mem.WriteU8(c.A0 + 8, (byte)c.V0);
            c.A0 = 0x1;
            c.RA = 0x801AFFD8;
            func_801AEA8C(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x365C, c.V0);
// State 0x95 counts leading 0x20 bytes as L11 does. Bit 0x100, or bit 0x10 when all eight bytes
// are 0x20 and the word at 0x801D6B08 is zero, calls SelectMainMenuOption(3) and returns to state
// 0x92. Every other case goes to L26.
L25:
            c.V1 = 0;
            c.A0 = 0x20;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.At = 0x801D0000;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU8(c.At + 0x6B14);
                if (c.V0 != c.A0) {
                    break;
                }
                c.V1 = c.V1 + 1;
                c.V0 = ((int)c.V1 < 0x8) ? 1u : 0u;
            } while (c.V0 != 0);
            c.A0 = 0x80090000;
            c.A0 = mem.ReadU16(c.A0 + 0x7494);
            c.V0 = c.A0 & 0x100;
            if (c.V0 != 0) {
                c.V0 = c.A0 & 0x10;
            }
            else {
                c.V0 = c.A0 & 0x10;
                if (c.V0 == 0) {
                    c.V0 = 0x8;
                    goto L26;
                }
                c.V0 = 0x8;
                if (c.V1 != c.V0) {
                    goto L26;
                }
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU32(c.V0 + 0x6B08);
                if (c.V0 != 0) {
                    goto L26;
                }
            }
            c.A0 = 0x3;
            c.RA = 0x801B0064;
            SelectMainMenuOption(c, m);
            c.V0 = 0x92;
            goto L70;
// UpdateNameEntry runs on each call. When bit 0x800 is set, SelectMainMenuOption(3) is called and
// the eight bytes at 0x801D6B14 are checked, this time counting every byte equal to 0x20 rather
// than only the leading ones.
L26:
            c.RA = 0x801B0074;
            UpdateNameEntry(c, m);
            c.RA = 0x801B007C;
            func_801AD78C(c, m);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 0x7494);
            c.V0 = c.V0 & 0x800;
            if (c.V0 == 0) {
                goto L71;
            }
            c.A0 = 0x3;
            c.RA = 0x801B009C;
            SelectMainMenuOption(c, m);
            c.A0 = 0;
            c.V1 = 0;
            c.A1 = 0x20;
            // V1 walks all eight positions while A0 counts the matches, so the loop always makes
            // eight passes. If all eight match (A0 == 8), the state returns to 0x92. For example,
            // 0x41 followed by seven 0x20 bytes gives A0 = 7, and the handler carries on.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.At = 0x801D0000;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU8(c.At + 0x6B14);
                if (c.V0 != c.A1) {
                    c.V1 = c.V1 + 1;
                }
                else {
                    c.V1 = c.V1 + 1;
                    c.A0 = c.A0 + 1;
                }
                c.V0 = ((int)c.V1 < 0x8) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = 0x8;
            }
            c.V0 = 0x8;
            if (c.A0 != c.V0) {
                c.A0 = 0xF;
            }
            else {
                c.A0 = 0xF;
                c.V0 = 0x92;
                goto L70;
            }
            // When at least one byte differs, it calls func_801ACBE4(0xF, 0), the pair
            // 0x801A793C/0x801A77EC and the 0x8003C7DC routine with 0x633, then moves to state
            // 0x96.
            c.A1 = 0;
            c.RA = 0x801B00E8;
            func_801ACBE4(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x793C;
            c.A1 = 4;
            c.RA = 0x801B00F8;
            func_801B2608(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x77EC;
            c.A1 = 5;
            c.RA = 0x801B0108;
            func_801B2608(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801B011C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            goto L70;
// State 0x96 calls func_801ACBE4 with the A0 = 6 set during dispatch and A1 = 8. It then calls
// func_801B38B4 with both A0 and A1 set to the word at 0x801D6B04, and moves to state 0x97.
L27:
            c.A1 = 8;
            c.RA = 0x801B0134;
            func_801ACBE4(c, m);
            c.A0 = 0x82;
            c.A1 = 0;
            c.RA = 0x801B0140;
            func_801ADF94(c, m);
            c.A0 = 0x801D0000;
            c.A0 = mem.ReadU32(c.A0 + 0x6B04);
            c.A1 = c.A0;
            c.RA = 0x801B0150;
            func_801B38B4(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            goto L70;
// State 0x97 clears 0x800978C4, then calls 0x801B3A94 with A0 pointing at the buffer 0x801D6B14
// and keeps the result in S0. Any nonzero result sets 0x800978C4 to 1, so only a zero result
// leaves it at 0.
L28:
            c.A0 = 0x82;
            c.A1 = 0;
            c.RA = 0x801B016C;
            func_801ADF94(c, m);
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x78C4, 0);
            c.A0 = 0x801D0000;
            c.A0 = c.A0 + 0x6B14;
            c.RA = 0x801B0184;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B3A94);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.V0 = 0x1;
            }
            else {
                c.V0 = 0x1;
                c.At = 0x80090000;
                mem.WriteU32(c.At + 0x78C4, c.V0);
            }
            // The result is tested against 1, -1 and -3 in turn, and each match calls
            // func_801B1F4C(5) and func_801ACBE4(0xF, 0). Result 1 uses 0x801A794C and adds 2,
            // giving 0x99; -1 uses 0x801A795C and -3 uses 0x801A796C, each adding 1 to give 0x98.
            // The first two store the state themselves and reach L71 through the later failed
            // tests. Any other result, including 0, keeps state 0x97, so the call repeats.
            c.V0 = 0x1;
            if (c.S0 != c.V0) {
                c.V0 = 0xFFFFFFFF;
            }
            else {
                c.V0 = 0xFFFFFFFF;
                c.A0 = 0x5;
                c.RA = 0x801B01AC;
                func_801B1F4C(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x794C;
                c.A1 = 4;
                c.RA = 0x801B01BC;
                func_801B2608(c, m);
                c.A0 = 0xF;
                c.A1 = 0;
                c.RA = 0x801B01C8;
                func_801ACBE4(c, m);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x365C);
                c.V0 = c.V0 + 2;
                c.At = 0x80040000;
                mem.WriteU32(c.At - 0x365C, c.V0);
                c.V0 = 0xFFFFFFFF;
            }
            if (c.S0 != c.V0) {
                c.V0 = 0xFFFFFFFD;
            }
            else {
                c.V0 = 0xFFFFFFFD;
                c.A0 = 0x5;
                c.RA = 0x801B01F4;
                func_801B1F4C(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x795C;
                c.A1 = 4;
                c.RA = 0x801B0204;
                func_801B2608(c, m);
                c.A0 = 0xF;
                c.A1 = 0;
                c.RA = 0x801B0210;
                func_801ACBE4(c, m);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x365C);
                c.V0 = c.V0 + 1;
                c.At = 0x80040000;
                mem.WriteU32(c.At - 0x365C, c.V0);
                c.V0 = 0xFFFFFFFD;
            }
            if (c.S0 != c.V0) {
                goto L71;
            }
            c.A0 = 0x5;
            c.RA = 0x801B023C;
            func_801B1F4C(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x796C;
            c.A1 = 4;
            c.RA = 0x801B024C;
            func_801B2608(c, m);
            c.A0 = 0xF;
            c.A1 = 0;
            c.RA = 0x801B0258;
            func_801ACBE4(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            goto L70;
// State 0x98 calls DrawNavigationTips(3). On bit 0x40 it calls the 0x8003C7DC routine with 0x633
// and func_801ACBE4(0xF, 8), then moves to state 0x90, which restarts this chain at L19.
L29:
            c.A0 = 0x3;
            c.RA = 0x801B0270;
            DrawNavigationTips(c, m);
            c.A0 = 0x82;
            c.A1 = 0;
            c.RA = 0x801B027C;
            func_801ADF94(c, m);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 0x7494);
            c.V0 = c.V0 & 0x40;
            if (c.V0 == 0) {
                goto L71;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801B02A8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 0xF;
            c.A1 = 0x8;
            c.RA = 0x801B02B4;
            func_801ACBE4(c, m);
            c.V0 = 0x90;
            goto L70;
// State 0x99, on bit 0x40, calls the 0x8003C7DC routine with 0x633 and moves to state 0x92.
L30:
            c.A0 = 0x3;
            c.RA = 0x801B02C4;
            DrawNavigationTips(c, m);
            c.A0 = 0x82;
            c.A1 = 0;
            c.RA = 0x801B02D0;
            func_801ADF94(c, m);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 0x7494);
            c.V0 = c.V0 & 0x40;
            if (c.V0 == 0) {
                goto L71;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801B02FC;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x92;
            goto L70;
// State 0x50 follows the L13 pattern with SelectMainMenuOption(1); it stores 0x51 and falls into
// L32.
L31:
            c.A0 = 0x1;
            c.RA = 0x801B030C;
            SelectMainMenuOption(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x77D4;
            c.A1 = 4;
            c.RA = 0x801B031C;
            func_801B2608(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x77EC;
            c.A1 = 5;
            c.RA = 0x801B032C;
            func_801B2608(c, m);
            c.RA = 0x801B0334;
            func_801B3120(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x365C, c.V0);
// State 0x51 follows the L14 pattern, with return states 0x50 and 0x52.
L32:
            c.A0 = 0x80;
            c.A1 = 0;
            c.RA = 0x801B0358;
            func_801ADF94(c, m);
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x78C4, 0);
            c.RA = 0x801B0368;
            func_801B3164(c, m);
            if (c.V0 == 0) {
                c.V1 = 0x1;
                goto L71;
            }
            c.V1 = 0x1;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x78C4, c.V1);
            c.V0 = c.V0 + 1;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x365C, c.V0);
            c.RA = 0x801B0394;
            CheckIfMemcardsCanBeUsed(c, m);
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 0x337C);
            c.V1 = 0xFFFFFFFE;
            if (c.V0 == c.V1) {
                c.V0 = 0x50;
            }
            else {
                c.V0 = 0x50;
                c.V0 = 0x801C0000;
                c.V0 = mem.ReadU32(c.V0 - 0x2FD4);
                if (c.V0 != c.V1) {
                    c.V0 = 0x50;
                    goto L71;
                }
                c.V0 = 0x50;
            }
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 0x5038, c.V0);
            c.V0 = 0x52;
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 0x5034, c.V0);
            c.V0 = 0x200;
            goto L70;
// State 0x52 makes the mod-3 updates and calls func_801AEE74 as L21 does. A nonzero word at
// 0x801BAF10 leads to state 0x60. Otherwise the pair 0x801A797C/0x801A7988 is called and the state
// becomes 0x53.
L33:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 0x337C);
            if ((int)c.V0 >= 0) {
                c.V0 = 0x55550000;
            }
            else {
                c.V0 = 0x55550000;
                c.A0 = 0x801C0000;
                c.A0 = mem.ReadU32(c.A0 - 0x3C28);
                c.V0 = c.V0 | 0x5556;
                c.LO = (uint)((long)(int)c.A0 * (int)c.V0);
                c.HI = (uint)((long)(int)c.A0 * (int)c.V0 >> 32);
                c.V0 = (uint)((int)c.A0 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 + 0x3;
                c.At = 0x801C0000;
                mem.WriteU32(c.At - 0x3C28, c.A0);
            }
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2FD4);
            if ((int)c.V0 >= 0) {
                c.V0 = 0x55550000;
            }
            else {
                c.V0 = 0x55550000;
                c.A0 = 0x801C0000;
                c.A0 = mem.ReadU32(c.A0 - 0x3C28);
                c.V0 = c.V0 | 0x5556;
                c.LO = (uint)((long)(int)c.A0 * (int)c.V0);
                c.HI = (uint)((long)(int)c.A0 * (int)c.V0 >> 32);
                c.V0 = (uint)((int)c.A0 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.A0 = c.A0 - c.V0;
                c.At = 0x801C0000;
                mem.WriteU32(c.At - 0x3C28, c.A0);
            }
            c.RA = 0x801B046C;
            func_801AEE74(c, m);
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 0x50F0);
            if (c.V0 != 0) {
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x78EC;
                c.A1 = 4;
                c.RA = 0x801B0490;
                func_801B2608(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x78FC;
                c.A1 = 5;
                c.RA = 0x801B04A0;
                func_801B2608(c, m);
                c.A0 = 0x82;
                c.A1 = 0;
                c.RA = 0x801B04AC;
                func_801ADF94(c, m);
                c.A0 = 0x3;
                c.RA = 0x801B04B4;
                DrawNavigationTips(c, m);
                c.V0 = 0x60;
                goto L70;
            }
            c.A0 = 0;
            c.RA = 0x801B04C4;
            DrawNavigationTips(c, m);
            c.A0 = 0x2;
            c.A1 = 0;
            c.RA = 0x801B04D0;
            func_801ADF94(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x797C;
            c.A1 = 4;
            c.RA = 0x801B04E0;
            func_801B2608(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x7988;
            c.A1 = 5;
            c.RA = 0x801B04F0;
            func_801B2608(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            goto L70;
// State 0x60 does the same as L22.
L34:
            c.A0 = 0x3;
            c.RA = 0x801B0508;
            DrawNavigationTips(c, m);
            c.A0 = 0x82;
            c.A1 = 0;
            c.RA = 0x801B0514;
            func_801ADF94(c, m);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 0x7494);
            c.V0 = c.V0 & 0x40;
            if (c.V0 == 0) {
                goto L71;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801B0540;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.RA = 0x801B0548;
            func_801AE9A8(c, m);
            c.RA = 0x801B0550;
            func_801AD490(c, m);
            c.V0 = 0x2;
            goto L70;
// State 0x53 matches L23 up to the table lookup. A non-negative entry calls the pair
// 0x801A7998/0x801A79AC and copies the index word from 0x801D6B04 to 0x801BC3EC, which L36 and L37
// read back. It then calls the 0x8003C7DC routine with 0x633 and moves to 0x54.
L35:
            c.S0 = 0x80090000;
            c.S0 = c.S0 + 0x7494;
            c.V0 = mem.ReadU16(c.S0);
            c.V0 = c.V0 & 0x10;
            if (c.V0 != 0) {
                c.RA = 0x801B057C;
                func_801AE9A8(c, m);
                c.RA = 0x801B0584;
                func_801AD490(c, m);
                c.V0 = 0x2;
                goto L70;
            }
            c.RA = 0x801B0594;
            UpdateFileSelect(c, m);
            c.A0 = 0x2;
            c.A1 = 0;
            c.RA = 0x801B05A0;
            func_801ADF94(c, m);
            c.V0 = mem.ReadU16(c.S0);
            c.V0 = c.V0 & 0x40;
            if (c.V0 == 0) {
                c.V0 = 0x88880000;
                goto L71;
            }
            c.V0 = 0x88880000;
            c.A0 = 0x801D0000;
            c.A0 = mem.ReadU32(c.A0 + 0x6B04);
            c.V0 = c.V0 | 0x8889;
            c.LO = (uint)((long)(int)c.A0 * (int)c.V0);
            c.HI = (uint)((long)(int)c.A0 * (int)c.V0 >> 32);
            c.V1 = (uint)((int)c.A0 >> 31);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.A2 = c.V0 - c.V1;
            c.A1 = c.A2;
            c.V0 = c.A1 << 4;
            c.V0 = c.V0 - c.A1;
            c.A2 = c.A0 - c.V0;
            c.V0 = c.A1 << 3;
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 3;
            c.A0 = 0x801C0000;
            c.A0 = c.A0 - 0x3720;
            c.V1 = c.A2 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + c.V0;
            c.V0 = mem.ReadU32(c.V1);
            if ((int)c.V0 < 0) {
                goto L47;
            }
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x7998;
            c.A1 = 4;
            c.RA = 0x801B0638;
            func_801B2608(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x79AC;
            c.A1 = 5;
            c.RA = 0x801B0648;
            func_801B2608(c, m);
            c.V0 = 0x801D0000;
            c.V0 = mem.ReadU32(c.V0 + 0x6B04);
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 0x3824);
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 0x3C14, c.V0);
            c.A0 = 0x633;
            c.RA = 0x801B0668;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            goto L70;
// State 0x54 runs UpdateFileSelect, func_801ADF94(2, 1) and func_801AE6D0. Bit 0x10 calls
// func_801ACBE4 with A0 = 0x12, 0x13 and 0x14 (A1 = 8 each), calls the 0x53 pair
// 0x801A797C/0x801A7988 again and steps back to state 0x53.
L36:
            c.RA = 0x801B0680;
            UpdateFileSelect(c, m);
            c.A0 = 0x2;
            c.A1 = 1;
            c.RA = 0x801B068C;
            func_801ADF94(c, m);
            c.RA = 0x801B0694;
            func_801AE6D0(c, m);
            c.V1 = 0x80090000;
            c.V1 = mem.ReadU16(c.V1 + 0x7494);
            c.V0 = c.V1 & 0x10;
            if (c.V0 == 0) {
                c.A0 = 0x12;
            }
            else {
                c.A0 = 0x12;
                c.A1 = 0x8;
                c.RA = 0x801B06B4;
                func_801ACBE4(c, m);
                c.A0 = 0x13;
                c.A1 = 0x8;
                c.RA = 0x801B06C0;
                func_801ACBE4(c, m);
                c.A0 = 0x14;
                c.A1 = 0x8;
                c.RA = 0x801B06CC;
                func_801ACBE4(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x797C;
                c.A1 = 4;
                c.RA = 0x801B06DC;
                func_801B2608(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x7988;
                c.A1 = 5;
                c.RA = 0x801B06EC;
                func_801B2608(c, m);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x365C);
                c.V0 = c.V0 - 1;
                goto L70;
            }
            // Bit 0x40 first compares the current index with the one L35 saved at 0x801BC3EC.
            // Choosing the same index goes to L47, and the state stays at 0x54.
            c.V0 = c.V1 & 0x40;
            if (c.V0 == 0) {
                c.V0 = 0x88880000;
                goto L71;
            }
            c.V0 = 0x88880000;
            c.A0 = 0x801D0000;
            c.A0 = mem.ReadU32(c.A0 + 0x6B04);
            c.V0 = c.V0 | 0x8889;
            c.LO = (uint)((long)(int)c.A0 * (int)c.V0);
            c.HI = (uint)((long)(int)c.A0 * (int)c.V0 >> 32);
            c.V1 = (uint)((int)c.A0 >> 31);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.A2 = c.V0 - c.V1;
            c.A1 = c.A2;
            c.V0 = c.A1 << 4;
            c.V0 = c.V0 - c.A1;
            c.V1 = 0x801C0000;
            c.V1 = mem.ReadU32(c.V1 - 0x3C14);
            if (c.V1 == c.A0) {
                c.A2 = c.A0 - c.V0;
                goto L47;
            }
            c.A2 = c.A0 - c.V0;
            c.V0 = c.A1 << 3;
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 3;
            c.A0 = 0x801C0000;
            c.A0 = c.A0 - 0x3720;
            c.V1 = c.A2 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + c.V0;
            // A non-negative entry calls func_801B1F4C(5), func_801B2608 with 0x801A79BC and the
            // 0x8003C7DC routine with 0x633, then writes S0 as the state. S0 is 0x59 on the path
            // to L36, so this moves to L41. An entry of 0xFFFFFFFE leaves the state unchanged. Any
            // other negative entry calls the pair 0x801A79D4/0x801A77EC and moves to 0x55.
            c.V1 = mem.ReadU32(c.V1);
            if ((int)c.V1 < 0) {
                c.V0 = 0xFFFFFFFE;
            }
            else {
                c.V0 = 0xFFFFFFFE;
                c.A0 = 0x5;
                c.RA = 0x801B0794;
                func_801B1F4C(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x79BC;
                c.A1 = 4;
                c.RA = 0x801B07A4;
                func_801B2608(c, m);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x633;
                c.RA = 0x801B07B8;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.At = 0x80040000;
                mem.WriteU32(c.At - 0x365C, c.S0);
                goto L71;
            }
            if (c.V1 == c.V0) {
                goto L71;
            }
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x79D4;
            c.A1 = 4;
            c.RA = 0x801B07E0;
            func_801B2608(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x77EC;
            c.A1 = 5;
            c.RA = 0x801B07F0;
            func_801B2608(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801B0804;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            goto L70;
// State 0x55 calls func_801ACBE4 with the A0 = 6 from dispatch and A1 = 8. It then calls
// func_801B38B4 with A0 = the index saved at 0x801BC3EC and A1 = the current index at 0x801D6B04,
// and moves to state 0x56.
L37:
            c.A1 = 8;
            c.RA = 0x801B081C;
            func_801ACBE4(c, m);
            c.A0 = 0x82;
            c.A1 = 1;
            c.RA = 0x801B0828;
            func_801ADF94(c, m);
            c.RA = 0x801B0830;
            func_801AE6D0(c, m);
            c.A0 = 0x801C0000;
            c.A0 = mem.ReadU32(c.A0 - 0x3C14);
            c.A1 = 0x801D0000;
            c.A1 = mem.ReadU32(c.A1 + 0x6B04);
            c.RA = 0x801B0848;
            func_801B38B4(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            goto L70;
// State 0x56 passes the A0 = 0x82 from dispatch to func_801ADF94. Here 0x801B3A94 is called with
// A0 = 0, unlike in L28. Results are handled as in L28: 1 uses 0x801A79E4 and adds 2, giving 0x58;
// -1 uses 0x801A795C and -3 uses 0x801A796C, each adding 1 to give 0x57; any other result repeats.
L38:
            c.A1 = 1;
            c.RA = 0x801B0860;
            func_801ADF94(c, m);
            c.RA = 0x801B0868;
            func_801AE6D0(c, m);
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x78C4, 0);
            c.A0 = 0;
            c.RA = 0x801B0878;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B3A94);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.V0 = 0x1;
            }
            else {
                c.V0 = 0x1;
                c.At = 0x80090000;
                mem.WriteU32(c.At + 0x78C4, c.V0);
            }
            c.V0 = 0x1;
            if (c.S0 != c.V0) {
                c.V0 = 0xFFFFFFFF;
            }
            else {
                c.V0 = 0xFFFFFFFF;
                c.A0 = 0x5;
                c.RA = 0x801B08A0;
                func_801B1F4C(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x79E4;
                c.A1 = 4;
                c.RA = 0x801B08B0;
                func_801B2608(c, m);
                c.A0 = 0xF;
                c.A1 = 0;
                c.RA = 0x801B08BC;
                func_801ACBE4(c, m);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x365C);
                c.V0 = c.V0 + 2;
                c.At = 0x80040000;
                mem.WriteU32(c.At - 0x365C, c.V0);
                c.V0 = 0xFFFFFFFF;
            }
            if (c.S0 != c.V0) {
                c.V0 = 0xFFFFFFFD;
            }
            else {
                c.V0 = 0xFFFFFFFD;
                c.A0 = 0x5;
                c.RA = 0x801B08E8;
                func_801B1F4C(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x795C;
                c.A1 = 4;
                c.RA = 0x801B08F8;
                func_801B2608(c, m);
                c.A0 = 0xF;
                c.A1 = 0;
                c.RA = 0x801B0904;
                func_801ACBE4(c, m);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x365C);
                c.V0 = c.V0 + 1;
                c.At = 0x80040000;
                mem.WriteU32(c.At - 0x365C, c.V0);
                c.V0 = 0xFFFFFFFD;
            }
            if (c.S0 != c.V0) {
                goto L71;
            }
            c.A0 = 0x5;
            c.RA = 0x801B0930;
            func_801B1F4C(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x796C;
            c.A1 = 4;
            c.RA = 0x801B0940;
            func_801B2608(c, m);
            c.A0 = 0xF;
            c.A1 = 0;
            c.RA = 0x801B094C;
            func_801ACBE4(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            goto L70;
// State 0x57, on bit 0x40, calls the 0x8003C7DC routine with 0x633 and func_801ACBE4(0xF, 8), then
// moves to state 0x50, which restarts this chain at L31.
L39:
            c.A0 = 0x3;
            c.RA = 0x801B0964;
            DrawNavigationTips(c, m);
            c.A0 = 0x82;
            c.A1 = 1;
            c.RA = 0x801B0970;
            func_801ADF94(c, m);
            c.RA = 0x801B0978;
            func_801AE6D0(c, m);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 0x7494);
            c.V0 = c.V0 & 0x40;
            if (c.V0 == 0) {
                goto L71;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801B09A4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 0xF;
            c.A1 = 0x8;
            c.RA = 0x801B09B0;
            func_801ACBE4(c, m);
            c.V0 = 0x50;
            goto L70;
// State 0x58, on bit 0x40, calls the 0x8003C7DC routine with 0x633 and func_801ACBE4 with 0x12,
// 0x13 and 0x14 (A1 = 8), then moves to state 0x52.
L40:
            c.A0 = 0x3;
            c.RA = 0x801B09C0;
            DrawNavigationTips(c, m);
            c.A0 = 0x82;
            c.A1 = 1;
            c.RA = 0x801B09CC;
            func_801ADF94(c, m);
            c.RA = 0x801B09D4;
            func_801AE6D0(c, m);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 0x7494);
            c.V0 = c.V0 & 0x40;
            if (c.V0 == 0) {
                goto L71;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801B0A00;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x12;
            c.A1 = 0x8;
            c.RA = 0x801B0A0C;
            func_801ACBE4(c, m);
            c.A0 = 0x13;
            c.A1 = 0x8;
            c.RA = 0x801B0A18;
            func_801ACBE4(c, m);
            c.A0 = 0x14;
            c.A1 = 0x8;
            c.RA = 0x801B0A24;
            func_801ACBE4(c, m);
            c.V0 = 0x52;
            goto L70;
// State 0x59 tests bit 0x40 first, which calls the pair 0x801A79D4/0x801A77EC and moves to state
// 0x55. Bit 0x10 calls func_801B1F4C(5), func_801B25D4 with 0x801A79F4 and DrawNavigationTips(0),
// and stores state 0x54 directly. In that case func_801AD1D0 still runs afterwards, just as it
// does when neither bit is set.
L41:
            c.A0 = 0x2;
            c.RA = 0x801B0A34;
            DrawNavigationTips(c, m);
            c.A0 = 0x82;
            c.A1 = 1;
            c.RA = 0x801B0A40;
            func_801ADF94(c, m);
            c.RA = 0x801B0A48;
            func_801AE6D0(c, m);
            c.V1 = 0x80090000;
            c.V1 = mem.ReadU16(c.V1 + 0x7494);
            c.V0 = c.V1 & 0x40;
            if (c.V0 != 0) {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x633;
                c.RA = 0x801B0A74;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x79D4;
                c.A1 = 4;
                c.RA = 0x801B0A84;
                func_801B2608(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x77EC;
                c.A1 = 5;
                c.RA = 0x801B0A94;
                func_801B2608(c, m);
                c.V0 = 0x55;
                goto L70;
            }
            c.V0 = c.V1 & 0x10;
            if (c.V0 != 0) {
                c.A0 = 0x5;
                c.RA = 0x801B0AB0;
                func_801B1F4C(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x79F4;
                c.A1 = 4;
                c.RA = 0x801B0AC0;
                func_801B25D4(c, m);
                c.A0 = 0;
                c.RA = 0x801B0AC8;
                DrawNavigationTips(c, m);
                c.V0 = 0x54;
                c.At = 0x80040000;
                mem.WriteU32(c.At - 0x365C, c.V0);
            }
            c.RA = 0x801B0ADC;
            func_801AD1D0(c, m);
            goto L71;
// State 0x70 follows the L13 pattern with SelectMainMenuOption(2); it stores 0x71 and falls into
// L43.
L42:
            c.A0 = 0x2;
            c.RA = 0x801B0AEC;
            SelectMainMenuOption(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x77D4;
            c.A1 = 4;
            c.RA = 0x801B0AFC;
            func_801B2608(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x77EC;
            c.A1 = 5;
            c.RA = 0x801B0B0C;
            func_801B2608(c, m);
            c.RA = 0x801B0B14;
            func_801B3120(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x365C, c.V0);
// State 0x71 follows the L14 pattern, with return states 0x70 and 0x72.
L43:
            c.A0 = 0x80;
            c.A1 = 0;
            c.RA = 0x801B0B38;
            func_801ADF94(c, m);
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x78C4, 0);
            c.RA = 0x801B0B48;
            func_801B3164(c, m);
            if (c.V0 == 0) {
                c.V1 = 0x1;
                goto L71;
            }
            c.V1 = 0x1;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x78C4, c.V1);
            c.V0 = c.V0 + 1;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x365C, c.V0);
            c.RA = 0x801B0B74;
            CheckIfMemcardsCanBeUsed(c, m);
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 0x337C);
            c.V1 = 0xFFFFFFFE;
            if (c.V0 == c.V1) {
                c.V0 = 0x70;
            }
            else {
                c.V0 = 0x70;
                c.V0 = 0x801C0000;
                c.V0 = mem.ReadU32(c.V0 - 0x2FD4);
                if (c.V0 != c.V1) {
                    c.V0 = 0x70;
                    goto L71;
                }
                c.V0 = 0x70;
            }
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 0x5038, c.V0);
            c.V0 = 0x72;
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 0x5034, c.V0);
            c.V0 = 0x200;
            goto L70;
// State 0x72 makes the mod-3 updates and calls func_801AEE74. A nonzero word at 0x801BAF10 leads
// to state 0x80. Otherwise the pair 0x801A797C/0x801A7A0C is called and the state becomes 0x73.
L44:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 0x337C);
            if ((int)c.V0 >= 0) {
                c.V0 = 0x55550000;
            }
            else {
                c.V0 = 0x55550000;
                c.A0 = 0x801C0000;
                c.A0 = mem.ReadU32(c.A0 - 0x3C28);
                c.V0 = c.V0 | 0x5556;
                c.LO = (uint)((long)(int)c.A0 * (int)c.V0);
                c.HI = (uint)((long)(int)c.A0 * (int)c.V0 >> 32);
                c.V0 = (uint)((int)c.A0 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 + 0x3;
                c.At = 0x801C0000;
                mem.WriteU32(c.At - 0x3C28, c.A0);
            }
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 0x2FD4);
            if ((int)c.V0 >= 0) {
                c.V0 = 0x55550000;
            }
            else {
                c.V0 = 0x55550000;
                c.A0 = 0x801C0000;
                c.A0 = mem.ReadU32(c.A0 - 0x3C28);
                c.V0 = c.V0 | 0x5556;
                c.LO = (uint)((long)(int)c.A0 * (int)c.V0);
                c.HI = (uint)((long)(int)c.A0 * (int)c.V0 >> 32);
                c.V0 = (uint)((int)c.A0 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.A0 = c.A0 - c.V0;
                c.At = 0x801C0000;
                mem.WriteU32(c.At - 0x3C28, c.A0);
            }
            c.RA = 0x801B0C4C;
            func_801AEE74(c, m);
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 0x50F0);
            if (c.V0 != 0) {
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x78EC;
                c.A1 = 4;
                c.RA = 0x801B0C70;
                func_801B2608(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x78FC;
                c.A1 = 5;
                c.RA = 0x801B0C80;
                func_801B2608(c, m);
                c.A0 = 0x82;
                c.A1 = 0;
                c.RA = 0x801B0C8C;
                func_801ADF94(c, m);
                c.A0 = 0x3;
                c.RA = 0x801B0C94;
                DrawNavigationTips(c, m);
                c.V0 = 0x80;
                goto L70;
            }
            c.A0 = 0;
            c.RA = 0x801B0CA4;
            DrawNavigationTips(c, m);
            c.A0 = 0x2;
            c.A1 = 0;
            c.RA = 0x801B0CB0;
            func_801ADF94(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x797C;
            c.A1 = 4;
            c.RA = 0x801B0CC0;
            func_801B2608(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x7A0C;
            c.A1 = 5;
            c.RA = 0x801B0CD0;
            func_801B2608(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            goto L70;
// State 0x80 does the same as L22.
L45:
            c.A0 = 0x3;
            c.RA = 0x801B0CE8;
            DrawNavigationTips(c, m);
            c.A0 = 0x82;
            c.A1 = 0;
            c.RA = 0x801B0CF4;
            func_801ADF94(c, m);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 0x7494);
            c.V0 = c.V0 & 0x40;
            if (c.V0 == 0) {
                goto L71;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801B0D20;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.RA = 0x801B0D28;
            func_801AE9A8(c, m);
            c.RA = 0x801B0D30;
            func_801AD490(c, m);
            c.V0 = 0x2;
            goto L70;
// State 0x73 works like L23 and also calls DrawNavigationTips(0). A non-negative entry calls
// func_801B1F4C(5), func_801B2608 with 0x801A7A1C and the 0x8003C7DC routine with 0x633, then
// moves to 0x74. A negative entry falls into L47.
L46:
            c.S0 = 0x80090000;
            c.S0 = c.S0 + 0x7494;
            c.V0 = mem.ReadU16(c.S0);
            c.V0 = c.V0 & 0x10;
            if (c.V0 != 0) {
                c.RA = 0x801B0D5C;
                func_801AE9A8(c, m);
                c.RA = 0x801B0D64;
                func_801AD490(c, m);
                c.V0 = 0x2;
                goto L70;
            }
            c.RA = 0x801B0D74;
            UpdateFileSelect(c, m);
            c.A0 = 0x2;
            c.A1 = 0;
            c.RA = 0x801B0D80;
            func_801ADF94(c, m);
            c.A0 = 0;
            c.RA = 0x801B0D88;
            DrawNavigationTips(c, m);
            c.V0 = mem.ReadU16(c.S0);
            c.V0 = c.V0 & 0x40;
            if (c.V0 == 0) {
                c.V0 = 0x88880000;
                goto L71;
            }
            c.V0 = 0x88880000;
            c.A0 = 0x801D0000;
            c.A0 = mem.ReadU32(c.A0 + 0x6B04);
            c.V0 = c.V0 | 0x8889;
            c.LO = (uint)((long)(int)c.A0 * (int)c.V0);
            c.HI = (uint)((long)(int)c.A0 * (int)c.V0 >> 32);
            c.V1 = (uint)((int)c.A0 >> 31);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.A2 = c.V0 - c.V1;
            c.A1 = c.A2;
            c.V0 = c.A1 << 4;
            c.V0 = c.V0 - c.A1;
            c.A2 = c.A0 - c.V0;
            c.V0 = c.A1 << 3;
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 3;
            c.A0 = 0x801C0000;
            c.A0 = c.A0 - 0x3720;
            c.V1 = c.A2 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + c.V0;
            c.V0 = mem.ReadU32(c.V1);
            if ((int)c.V0 >= 0) {
                c.A0 = 0x5;
                c.RA = 0x801B0E18;
                func_801B1F4C(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x7A1C;
                c.A1 = 4;
                c.RA = 0x801B0E28;
                func_801B2608(c, m);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x633;
                c.RA = 0x801B0E3C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x365C);
                c.V0 = c.V0 + 1;
                goto L70;
            }
// Shared rejection path, reached from L3, L18, L23, L35, L36 and L46. It calls the 0x8003C7DC
// routine with A0 = 0x686 and leaves the state unchanged.
L47:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x686;
            c.RA = 0x801B0E60;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            goto L71;
// State 0x74. Bit 0x10 calls the 0x73 pair 0x801A797C/0x801A7A0C again and steps back to 0x73. Bit
// 0x40 calls func_801ACBE4(0xF, 8) and the 0x8003C7DC routine with 0x633, then moves to 0x75.
L48:
            c.A0 = 0x2;
            c.RA = 0x801B0E70;
            DrawNavigationTips(c, m);
            c.A0 = 0x82;
            c.A1 = 0;
            c.RA = 0x801B0E7C;
            func_801ADF94(c, m);
            c.V1 = 0x80090000;
            c.V1 = mem.ReadU16(c.V1 + 0x7494);
            c.V0 = c.V1 & 0x10;
            if (c.V0 != 0) {
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x797C;
                c.A1 = 4;
                c.RA = 0x801B0EA4;
                func_801B2608(c, m);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 0x7A0C;
                c.A1 = 5;
                c.RA = 0x801B0EB4;
                func_801B2608(c, m);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x365C);
                c.V0 = c.V0 - 1;
                goto L70;
            }
            c.V0 = c.V1 & 0x40;
            if (c.V0 == 0) {
                goto L71;
            }
            c.A0 = 0xF;
            c.A1 = 0x8;
            c.RA = 0x801B0EDC;
            func_801ACBE4(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801B0EF0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            goto L70;
// State 0x75 calls func_801ACBE4 with the A0 = 6 from dispatch and A1 = 8, then
// func_801ADF94(0x82, 0), then func_801B3E14 with A0 = the index at 0x801D6B04, and moves to state
// 0x76.
L49:
            c.A1 = 8;
            c.RA = 0x801B0F08;
            func_801ACBE4(c, m);
            c.A0 = 0x82;
            c.A1 = 0;
            c.RA = 0x801B0F14;
            func_801ADF94(c, m);
            c.A0 = 0x801D0000;
            c.A0 = mem.ReadU32(c.A0 + 0x6B04);
            c.RA = 0x801B0F24;
            func_801B3E14(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            goto L70;
        }
        // State 0x76, reached from the first test of the dispatch, clears 0x800978C4, calls
        // func_801B3E2C and keeps the result in S0; a nonzero result sets 0x800978C4 to 1. Result
        // 1 uses 0x801A7A38 and adds 2, giving 0x78. Result -1 uses 0x801A7A48 and adds 1, giving
        // 0x77. Any other result, including 0, keeps state 0x76.
        c.A0 = 0x82;
        c.A1 = 0;
        c.RA = 0x801B0F40;
        func_801ADF94(c, m);
        c.At = 0x80090000;
        mem.WriteU32(c.At + 0x78C4, 0);
        c.RA = 0x801B0F50;
        func_801B3E2C(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.V0 = 0x1;
        }
        else {
            c.V0 = 0x1;
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x78C4, c.V0);
        }
        c.V0 = 0x1;
        if (c.S0 != c.V0) {
            c.V0 = 0xFFFFFFFF;
        }
        else {
            c.V0 = 0xFFFFFFFF;
            c.A0 = 0x5;
            c.RA = 0x801B0F78;
            func_801B1F4C(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x7A38;
            c.A1 = 4;
            c.RA = 0x801B0F88;
            func_801B2608(c, m);
            c.A0 = 0xF;
            c.A1 = 0;
            c.RA = 0x801B0F94;
            func_801ACBE4(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 2;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x365C, c.V0);
            c.V0 = 0xFFFFFFFF;
        }
        if (c.S0 != c.V0) {
            goto L71;
        }
        c.A0 = 0x5;
        c.RA = 0x801B0FC0;
        func_801B1F4C(c, m);
        c.A0 = 0x801A0000;
        c.A0 = c.A0 + 0x7A48;
        c.A1 = 4;
        c.RA = 0x801B0FD0;
        func_801B2608(c, m);
        c.A0 = 0xF;
        c.A1 = 0;
        c.RA = 0x801B0FDC;
        func_801ACBE4(c, m);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x365C);
        c.V0 = c.V0 + 1;
        goto L70;
// State 0x77, on bit 0x40, calls the 0x8003C7DC routine with 0x633 and func_801ACBE4(0xF, 8), then
// moves to state 0x70, which restarts this chain at L42.
L50:
        c.A0 = 0x3;
        c.RA = 0x801B0FF4;
        DrawNavigationTips(c, m);
        c.A0 = 0x82;
        c.A1 = 0;
        c.RA = 0x801B1000;
        func_801ADF94(c, m);
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU16(c.V0 + 0x7494);
        c.V0 = c.V0 & 0x40;
        if (c.V0 == 0) {
            goto L71;
        }
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x633;
        c.RA = 0x801B102C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = 0xF;
        c.A1 = 0x8;
        c.RA = 0x801B1038;
        func_801ACBE4(c, m);
        c.V0 = 0x70;
        goto L70;
// State 0x78, on bit 0x40, calls the 0x8003C7DC routine with 0x633 and moves to state 0x72.
L51:
        c.A0 = 0x3;
        c.RA = 0x801B1048;
        DrawNavigationTips(c, m);
        c.A0 = 0x82;
        c.A1 = 0;
        c.RA = 0x801B1054;
        func_801ADF94(c, m);
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU16(c.V0 + 0x7494);
        c.V0 = c.V0 & 0x40;
        if (c.V0 == 0) {
            goto L71;
        }
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x633;
        c.RA = 0x801B1080;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x72;
        goto L70;
// State 0x100 calls func_801ACBE4 with the A0 = 6 from dispatch and A1 = 8, then
// func_801ADF94(0x81, 0), the pair 0x801A7A58/0x801A77EC and func_801ACBE4(0xF, 0). It then calls
// func_801B367C with A0 = the index at 0x801D6B04 and moves to state 0x101.
L52:
        c.A1 = 8;
        c.RA = 0x801B1090;
        func_801ACBE4(c, m);
        c.A0 = 0x81;
        c.A1 = 0;
        c.RA = 0x801B109C;
        func_801ADF94(c, m);
        c.A0 = 0x801A0000;
        c.A0 = c.A0 + 0x7A58;
        c.A1 = 4;
        c.RA = 0x801B10AC;
        func_801B2608(c, m);
        c.A0 = 0x801A0000;
        c.A0 = c.A0 + 0x77EC;
        c.A1 = 5;
        c.RA = 0x801B10BC;
        func_801B2608(c, m);
        c.A0 = 0xF;
        c.A1 = 0;
        c.RA = 0x801B10C8;
        func_801ACBE4(c, m);
        c.A0 = 0x801D0000;
        c.A0 = mem.ReadU32(c.A0 + 0x6B04);
        c.RA = 0x801B10D8;
        func_801B367C(c, m);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x365C);
        c.V0 = c.V0 + 1;
        goto L70;
// State 0x101 passes the A0 = 0x81 from dispatch to func_801ADF94, then calls TryLoadFromMemcard
// and keeps the result in S0. 0x800978C4 is cleared before the call and set to 1 for any nonzero
// result.
L53:
        c.A1 = 0;
        c.RA = 0x801B10F0;
        func_801ADF94(c, m);
        c.At = 0x80090000;
        mem.WriteU32(c.At + 0x78C4, 0);
        c.RA = 0x801B1100;
        TryLoadFromMemcard(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.V0 = 0x1;
        }
        else {
            c.V0 = 0x1;
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x78C4, c.V0);
        }
        // Result 1 splits the index at 0x801D6B04 by 15 as in L18. It stores 1 at 0x8003C730, the
        // quotient at 0x80097924, and at 0x8006C378 a word read from base 0x801BC91C. That base is
        // 0x3C bytes past the L18 base, so the same row and column are read 15 words further on.
        // It then calls the 0x8003C7DC routine with A0 = 0x80 and sets state 0x104.
        c.V0 = 0x1;
        if (c.S0 != c.V0) {
            c.V0 = 0xFFFFFFFF;
        }
        else {
            c.V0 = 0xFFFFFFFF;
            c.V0 = 0x88880000;
            c.A0 = 0x801D0000;
            c.A0 = mem.ReadU32(c.A0 + 0x6B04);
            c.V0 = c.V0 | 0x8889;
            c.LO = (uint)((long)(int)c.A0 * (int)c.V0);
            c.HI = (uint)((long)(int)c.A0 * (int)c.V0 >> 32);
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x38D0, c.S0);
            c.V0 = (uint)((int)c.A0 >> 31);
            c.A1 = c.HI;
            c.A1 = c.A1 + c.A0;
            c.A1 = (uint)((int)c.A1 >> 3);
            c.A1 = c.A1 - c.V0;
            c.V0 = c.A1 << 3;
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 3;
            c.V1 = c.A1 << 4;
            c.V1 = c.V1 - c.A1;
            c.A0 = c.A0 - c.V1;
            c.V1 = 0x801C0000;
            c.V1 = c.V1 - 0x36E4;
            c.A0 = c.A0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = c.A0 + c.V0;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 0x3824);
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x7924, c.A1);
            c.At = 0x80070000;
            mem.WriteU32(c.At - 0x3C88, c.V0);
            c.A0 = 0x80;
            c.RA = 0x801B11B0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            c.V0 = 0x104;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x365C, c.V0);
            c.V0 = 0xFFFFFFFF;
        }
        // Result -1 uses 0x801A795C and result -2 uses 0x801A7A70; both call func_801B1F4C(5) and
        // func_801ACBE4(0xF, 0) and move to 0x102. Any other result keeps state 0x101, so
        // TryLoadFromMemcard is called again next time.
        if (c.S0 != c.V0) {
            c.V0 = 0xFFFFFFFE;
        }
        else {
            c.V0 = 0xFFFFFFFE;
            c.A0 = 0x5;
            c.RA = 0x801B11D0;
            func_801B1F4C(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x795C;
            c.A1 = 4;
            c.RA = 0x801B11E0;
            func_801B2608(c, m);
            c.A0 = 0xF;
            c.A1 = 0;
            c.RA = 0x801B11EC;
            func_801ACBE4(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x365C, c.V0);
            c.V0 = 0xFFFFFFFE;
        }
        if (c.S0 != c.V0) {
            goto L71;
        }
        c.A0 = 0x5;
        c.RA = 0x801B1218;
        func_801B1F4C(c, m);
        c.A0 = 0x801A0000;
        c.A0 = c.A0 + 0x7A70;
        c.A1 = 4;
        c.RA = 0x801B1228;
        func_801B2608(c, m);
        c.A0 = 0xF;
        c.A1 = 0;
        c.RA = 0x801B1234;
        func_801ACBE4(c, m);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x365C);
        c.V0 = c.V0 + 1;
        goto L70;
// State 0x102 waits until the whole halfword at 0x80097494 is nonzero, with no single bit
// required. It then calls func_801ACBE4(0xF, 8) and returns to state 0x30.
L54:
        c.A0 = 0x81;
        c.A1 = 0;
        c.RA = 0x801B1250;
        func_801ADF94(c, m);
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU16(c.V0 + 0x7494);
        if (c.V0 == 0) {
            goto L71;
        }
        c.A0 = 0xF;
        c.A1 = 0x8;
        c.RA = 0x801B1270;
        func_801ACBE4(c, m);
        c.V0 = 0x30;
        goto L70;
// State 0x104 passes the A0 = 0x81 from dispatch to func_801ADF94. Once func_801ACEC0 returns
// nonzero it falls into L56, and the state stays at 0x104.
L55:
        c.A1 = 0;
        c.RA = 0x801B1280;
        func_801ADF94(c, m);
        c.RA = 0x801B1288;
        func_801ACEC0(c, m);
        if (c.V0 == 0) {
            goto L71;
        }
// Increments the word at 0x80073060 and leaves the state alone; reached from L55 and from L12.
L56:
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 0x3060);
        c.V0 = c.V0 + 1;
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x3060, c.V0);
        goto L71;
// State 0x200 is the first step of the detour and calls DrawNavigationTips(5). If the word at
// 0x801BCC84 is not 0xFFFFFFFE, it skips to the second step at 0x210. Otherwise it calls the pair
// 0x801A7A80/0x801A7A94 and moves to 0x201.
L57:
        c.A0 = 0x5;
        c.RA = 0x801B12B8;
        DrawNavigationTips(c, m);
        c.A0 = 0x80;
        c.A1 = 0;
        c.RA = 0x801B12C4;
        func_801ADF94(c, m);
        c.V1 = 0x801C0000;
        c.V1 = mem.ReadU32(c.V1 - 0x337C);
        c.V0 = 0xFFFFFFFE;
        if (c.V1 != c.V0) {
            c.V0 = 0x210;
            goto L70;
        }
        c.A0 = 0x801A0000;
        c.A0 = c.A0 + 0x7A80;
        c.A1 = 4;
        c.RA = 0x801B12F0;
        func_801B2608(c, m);
        c.A0 = 0x801A0000;
        c.A0 = c.A0 + 0x7A94;
        c.A1 = 5;
        c.RA = 0x801B1300;
        func_801B2608(c, m);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x365C);
        c.V0 = c.V0 + 1;
        goto L70;
// State 0x201 passes the A0 = 0x80 from dispatch to func_801ADF94. Bit 0x10 calls the 0x8003C7DC
// routine with 0x633, func_801ACBE4(6, 8) and MemCardSetPort_sel(0), then moves to 0x202. Bit 0x40
// stores state 0x210 through L64; with neither bit the state stays. In both of those cases
// func_801AD218 runs at L65.
L58:
        c.A1 = 0;
        c.RA = 0x801B1318;
        func_801ADF94(c, m);
        c.V1 = 0x80090000;
        c.V1 = mem.ReadU16(c.V1 + 0x7494);
        c.V0 = c.V1 & 0x10;
        if (c.V0 != 0) {
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801B1344;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x6;
            c.A1 = 0x8;
            c.RA = 0x801B1350;
            func_801ACBE4(c, m);
            c.A0 = 0;
            c.RA = 0x801B1358;
            MemCardSetPort_sel(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            goto L70;
        }
        c.V0 = c.V1 & 0x40;
        if (c.V0 == 0) {
            c.V0 = 0x210;
            goto L65;
        }
        c.V0 = 0x210;
        goto L64;
// State 0x202 clears 0x800978C4, calls MemCardInitAndFormat_sel, and sets 0x800978C4 to 1 on a
// nonzero result. Result 1 uses 0x801A7AA4 and adds 2, giving 0x204. Result -1 uses 0x801A7ABC and
// adds 1, giving 0x203. Any other result repeats the call next time.
L59:
        c.A0 = 0x80;
        c.A1 = 0;
        c.RA = 0x801B1388;
        func_801ADF94(c, m);
        c.At = 0x80090000;
        mem.WriteU32(c.At + 0x78C4, 0);
        c.RA = 0x801B1398;
        MemCardInitAndFormat_sel(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.V0 = 0x1;
        }
        else {
            c.V0 = 0x1;
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x78C4, c.V0);
        }
        c.V0 = 0x1;
        if (c.S0 != c.V0) {
            c.V0 = 0xFFFFFFFF;
        }
        else {
            c.V0 = 0xFFFFFFFF;
            c.A0 = 0x5;
            c.RA = 0x801B13C0;
            func_801B1F4C(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x7AA4;
            c.A1 = 4;
            c.RA = 0x801B13D0;
            func_801B2608(c, m);
            c.A0 = 0xF;
            c.A1 = 0;
            c.RA = 0x801B13DC;
            func_801ACBE4(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 2;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x365C, c.V0);
            c.V0 = 0xFFFFFFFF;
        }
        if (c.S0 != c.V0) {
            goto L71;
        }
        c.A0 = 0x5;
        c.RA = 0x801B1408;
        func_801B1F4C(c, m);
        c.A0 = 0x801A0000;
        c.A0 = c.A0 + 0x7ABC;
        c.A1 = 4;
        c.RA = 0x801B1418;
        func_801B2608(c, m);
        c.A0 = 0xF;
        c.A1 = 0;
        c.RA = 0x801B1424;
        func_801ACBE4(c, m);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x365C);
        c.V0 = c.V0 + 1;
        goto L70;
// State 0x203, on bit 0x40, calls the 0x8003C7DC routine with 0x633 and func_801ACBE4(0xF, 8). It
// then loads the state from 0x801BAFC8, the first return state saved before the detour, for
// example 0x30 when the detour started from L14.
L60:
        c.A0 = 0x3;
        c.RA = 0x801B143C;
        DrawNavigationTips(c, m);
        c.A0 = 0x80;
        c.A1 = 0;
        c.RA = 0x801B1448;
        func_801ADF94(c, m);
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU16(c.V0 + 0x7494);
        c.V0 = c.V0 & 0x40;
        if (c.V0 == 0) {
            goto L71;
        }
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x633;
        c.RA = 0x801B1474;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = 0xF;
        c.A1 = 0x8;
        c.RA = 0x801B1480;
        func_801ACBE4(c, m);
        c.V0 = 0x801C0000;
        c.V0 = mem.ReadU32(c.V0 - 0x5038);
        goto L70;
// State 0x204, on bit 0x40, calls the 0x8003C7DC routine with 0x633 and loads the return state
// from 0x801BAFC8.
L61:
        c.A0 = 0x3;
        c.RA = 0x801B1498;
        DrawNavigationTips(c, m);
        c.A0 = 0x80;
        c.A1 = 0;
        c.RA = 0x801B14A4;
        func_801ADF94(c, m);
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU16(c.V0 + 0x7494);
        c.V0 = c.V0 & 0x40;
        if (c.V0 == 0) {
            goto L71;
        }
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x633;
        c.RA = 0x801B14D0;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x801C0000;
        c.V0 = mem.ReadU32(c.V0 - 0x5038);
        goto L70;
// State 0x210 is the second step and calls func_801ADF94 with the A0 = 0x80 from dispatch, then
// func_801AD218. If the word at 0x801BD02C is not 0xFFFFFFFE, it skips to 0x220. Otherwise it
// calls the pair 0x801A7A80/0x801A7A94 and moves to 0x211.
L62:
        c.A1 = 0;
        c.RA = 0x801B14E8;
        func_801ADF94(c, m);
        c.RA = 0x801B14F0;
        func_801AD218(c, m);
        c.V1 = 0x801C0000;
        c.V1 = mem.ReadU32(c.V1 - 0x2FD4);
        c.V0 = 0xFFFFFFFE;
        if (c.V1 != c.V0) {
            c.V0 = 0x220;
            goto L70;
        }
        c.A0 = 0x801A0000;
        c.A0 = c.A0 + 0x7A80;
        c.A1 = 4;
        c.RA = 0x801B151C;
        func_801B2608(c, m);
        c.A0 = 0x801A0000;
        c.A0 = c.A0 + 0x7A94;
        c.A1 = 5;
        c.RA = 0x801B152C;
        func_801B2608(c, m);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x365C);
        c.V0 = c.V0 + 1;
        goto L70;
// State 0x211 works like L58, but bit 0x10 passes 1 to MemCardSetPort_sel and moves to 0x212, and
// bit 0x40 moves to 0x220.
L63:
        c.A0 = 0x80;
        c.A1 = 0;
        c.RA = 0x801B1548;
        func_801ADF94(c, m);
        c.V1 = 0x80090000;
        c.V1 = mem.ReadU16(c.V1 + 0x7494);
        c.V0 = c.V1 & 0x10;
        if (c.V0 != 0) {
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x633;
            c.RA = 0x801B1574;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x6;
            c.A1 = 0x8;
            c.RA = 0x801B1580;
            func_801ACBE4(c, m);
            c.A0 = 0x1;
            c.RA = 0x801B1588;
            MemCardSetPort_sel(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 1;
            goto L70;
        }
        c.V0 = c.V1 & 0x40;
        if (c.V0 == 0) {
            c.V0 = 0x220;
            goto L65;
        }
        c.V0 = 0x220;
// Shared by L58 and L63: stores the state already in V0 (0x210 or 0x220), then falls into L65.
L64:
        c.At = 0x80040000;
        mem.WriteU32(c.At - 0x365C, c.V0);
// func_801AD218 runs here whether or not L64 changed the state.
L65:
        c.RA = 0x801B15B4;
        func_801AD218(c, m);
        goto L71;
// State 0x212 works like L59 through MemCardInitAndFormat_sel: result 1 leads to 0x214 and -1 to
// 0x213.
L66:
        c.A0 = 0x80;
        c.A1 = 0;
        c.RA = 0x801B15C8;
        func_801ADF94(c, m);
        c.At = 0x80090000;
        mem.WriteU32(c.At + 0x78C4, 0);
        c.RA = 0x801B15D8;
        MemCardInitAndFormat_sel(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.V0 = 0x1;
        }
        else {
            c.V0 = 0x1;
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x78C4, c.V0);
        }
        c.V0 = 0x1;
        if (c.S0 != c.V0) {
            c.V0 = 0xFFFFFFFF;
        }
        else {
            c.V0 = 0xFFFFFFFF;
            c.A0 = 0x5;
            c.RA = 0x801B1600;
            func_801B1F4C(c, m);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 0x7AA4;
            c.A1 = 4;
            c.RA = 0x801B1610;
            func_801B2608(c, m);
            c.A0 = 0xF;
            c.A1 = 0;
            c.RA = 0x801B161C;
            func_801ACBE4(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x365C);
            c.V0 = c.V0 + 2;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x365C, c.V0);
            c.V0 = 0xFFFFFFFF;
        }
        if (c.S0 != c.V0) {
            goto L71;
        }
        c.A0 = 0x5;
        c.RA = 0x801B1648;
        func_801B1F4C(c, m);
        c.A0 = 0x801A0000;
        c.A0 = c.A0 + 0x7ABC;
        c.A1 = 4;
        c.RA = 0x801B1658;
        func_801B2608(c, m);
        c.A0 = 0xF;
        c.A1 = 0;
        c.RA = 0x801B1664;
        func_801ACBE4(c, m);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x365C);
        c.V0 = c.V0 + 1;
        goto L70;
// State 0x213 does the same as L60.
L67:
        c.A0 = 0x3;
        c.RA = 0x801B167C;
        DrawNavigationTips(c, m);
        c.A0 = 0x80;
        c.A1 = 0;
        c.RA = 0x801B1688;
        func_801ADF94(c, m);
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU16(c.V0 + 0x7494);
        c.V0 = c.V0 & 0x40;
        if (c.V0 == 0) {
            goto L71;
        }
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x633;
        c.RA = 0x801B16B4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = 0xF;
        c.A1 = 0x8;
        c.RA = 0x801B16C0;
        func_801ACBE4(c, m);
        c.V0 = 0x801C0000;
        c.V0 = mem.ReadU32(c.V0 - 0x5038);
        goto L70;
// State 0x214 does the same as L61.
L68:
        c.A0 = 0x3;
        c.RA = 0x801B16D8;
        DrawNavigationTips(c, m);
        c.A0 = 0x80;
        c.A1 = 0;
        c.RA = 0x801B16E4;
        func_801ADF94(c, m);
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU16(c.V0 + 0x7494);
        c.V0 = c.V0 & 0x40;
        if (c.V0 == 0) {
            goto L71;
        }
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x633;
        c.RA = 0x801B1710;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x801C0000;
        c.V0 = mem.ReadU32(c.V0 - 0x5038);
        goto L70;
// State 0x220 ends the detour without waiting for any bit. It calls func_801ADF94(0x80, 0), calls
// DrawNavigationTips(2) only when the word at 0x801BAF10 is nonzero, and then loads the second
// saved state from 0x801BAFCC, for example 0x32 when the detour started from L14.
L69:
        c.A0 = 0x80;
        c.A1 = 0;
        c.RA = 0x801B172C;
        func_801ADF94(c, m);
        c.V0 = 0x801C0000;
        c.V0 = mem.ReadU32(c.V0 - 0x50F0);
        if (c.V0 != 0) {
            c.A0 = 0x2;
            c.RA = 0x801B1748;
            DrawNavigationTips(c, m);
        }
        c.V0 = 0x801C0000;
        c.V0 = mem.ReadU32(c.V0 - 0x5034);
// Common store of the next state held in V0; handlers that store the state themselves jump to L71
// instead.
L70:
        c.At = 0x80040000;
        mem.WriteU32(c.At - 0x365C, c.V0);
// Every exit passes through here except the early return at L3. The word at 0x8003C8C4 counts
// calls; when it reaches 10 it is reset to 0 and the word at 0x801BAF08 advances by one modulo 3.
L71:
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x373C);
        c.V1 = 0xA;
        c.V0 = c.V0 + 1;
        c.At = 0x80040000;
        mem.WriteU32(c.At - 0x373C, c.V0);
        if (c.V0 != c.V1) {
            c.V0 = 0x55550000;
        }
        else {
            // (x + 1) mod 3 uses the divide-by-3 multiply described at L15. Starting from 0, as L1
            // leaves it, the word goes 1, 2, 0, changing once every ten calls.
            c.V0 = 0x55550000;
            c.A0 = 0x801C0000;
            c.A0 = mem.ReadU32(c.A0 - 0x50F8);
            c.V0 = c.V0 | 0x5556;
            c.A0 = c.A0 + 0x1;
            c.LO = (uint)((long)(int)c.A0 * (int)c.V0);
            c.HI = (uint)((long)(int)c.A0 * (int)c.V0 >> 32);
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x373C, 0);
            c.V0 = (uint)((int)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.A0 = c.A0 - c.V0;
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 0x50F8, c.A0);
        }
        // Restores RA and S0 from the frame opened at entry and releases its 24 bytes; whatever
        // the handlers left in the other registers stays in c.
        c.RA = mem.ReadU32(c.SP+20);
        c.S0 = mem.ReadU32(c.SP+16);
        c.SP = c.SP+24;
    }
}
