/*
 * Three step routines each drive an object whose address arrives in A0. Each keeps that address in
 * S0 or S1 and branches on the 16-bit step value at offset 44 of the object. For steps below 8,
 * the two larger routines read a code address from a table indexed by the step and jump to the
 * local label for that address. The steps read and write shared words in emulated memory, call
 * helpers through Dispatcher.Call or directly, and often advance the step so that the next call
 * runs the following case. The two public entry points first run a PreHook delegate and skip the
 * body when it returns false.
 */
using System.Collections.Concurrent;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Text.Json;
using ImGuiNET;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo2 {
        /// <summary>
        /// Entry point: PreHook.Run gets a delegate that calls
        /// FunctionFixes.MinotaurAndWerewolfFix, and a false result returns before
        /// func_801A6EF8_Impl runs, so the hook can stand in for this whole call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A6EF8(CpuContext c, IMemory m) {
            if (!PreHook.Run((_m0, _c0) => FunctionFixes.MinotaurAndWerewolfFix(_m0, _c0), c, m)) {
                return;
            }
            func_801A6EF8_Impl(c, m);
        }

        /// <summary>
        /// Body of the step routine. It works on the emulated CPU registers in c and the memory in
        /// m, and reads and writes state both in the object and in fixed addresses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A6EF8_Impl(CpuContext c, IMemory m) {
            // The body needs PSMemory's sized reads and writes, so an IMemory of any other type
            // makes this cast throw InvalidCastException.
            PSMemory a = (PSMemory)m;
            // Opens a 32-byte frame with S0 at SP+16, S1 at SP+20 and RA at SP+24. L13 restores
            // these three registers.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            // A0 ends up as the sum of the halfwords at 2147942400+13274 and 2147942400+12430. L1
            // compares that sum with 97 and L5 compares it with 232.
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 13274u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12430u);
            // A1 points 10 bytes before the second addend, so the read at A1+10 in L5 hits
            // 2147942400+12430.
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 12420u;
            a.WriteU32(c.SP + 20u, c.S1);
            // S1 is 2147942400+13272, so S1+2 is the first addend read above, and S1+86 receives
            // copies of the object's halfword 86.
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 13272u;
            a.WriteU32(c.SP + 24u, c.RA);
            c.V0 = c.V0 + c.V1;
            // V1 holds the step index, which is stored as a halfword at offset 44 of the object.
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.A0 = c.V0;
            // A step of 8 or more skips the table and falls straight to L13, so the call changes
            // nothing.
            c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The table entry lies at 2149187584 + 8216 + 4*step, so step 3 reads +8228. The
                // eight entries end at +8248, where the table of func_801A7340_Impl begins.
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 8216u);
                uint b = c.V0;
                // This nested comparison is a binary search over the known table targets. Each
                // match jumps to the label holding that address's code.
                if (b <= 2149216932u) {
                    if (b <= 2149216488u) {
                        if (b <= 2149216116u) {
                            if (b == 2149216092u) {
                                goto L0;
                            }
                            if (b == 2149216116u) {
                                goto L1;
                            }
                        } else {
                            if (b == 2149216376u) {
                                goto L3;
                            }
                            if (b == 2149216488u) {
                                goto L5;
                            }
                        }
                    } else if (b <= 2149216716u) {
                        if (b == 2149216612u) {
                            goto L6;
                        }
                        if (b == 2149216716u) {
                            goto L7;
                        }
                    } else {
                        if (b == 2149216816u) {
                            goto L8;
                        }
                        if (b == 2149216932u) {
                            goto L9;
                        }
                    }
                } else if (b <= 2149217392u) {
                    if (b <= 2149217256u) {
                        if (b == 2149217192u) {
                            goto L14;
                        }
                        if (b == 2149217256u) {
                            goto L15;
                        }
                    } else {
                        if (b == 2149217296u) {
                            goto L16;
                        }
                        if (b == 2149217392u) {
                            goto L17;
                        }
                    }
                } else if (b <= 2149217488u) {
                    if (b == 2149217432u) {
                        goto L18;
                    }
                    if (b == 2149217488u) {
                        goto L19;
                    }
                } else {
                    if (b == 2149217548u) {
                        goto L20;
                    }
                    if (b == 2149217636u) {
                        goto L21;
                    }
                }
                // A target not listed above is handed to the dispatcher, and this method returns
                // right after that call.
                Dispatcher.Call(c, m, c.V0);
                return;
                // Step 0: calls BO2_InitializeEntity with A0 = 2149056512+1244, then clears
                // halfword 84 of the object.
                L0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1244u;
                c.RA = 2149216108u;
                BO2_InitializeEntity(c, m);
                a.WriteU16(c.S0 + 84u, (ushort)0);
                goto L13;
                L1:
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 97 ? 1 : 0);
                // While the sum is below 97 and halfword 48 is zero, the step exits unchanged and
                // is tried again on the next call.
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S0 + 48u);
                    if (c.V0 == 0u) {
                        goto L13;
                    }
                }
                c.V0 = a.ReadU16(c.S0 + 48u);
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    c.At = 2149056512u;
                    a.WriteU32(c.At + 2932u, c.V0);
                    c.V0 = 96u;
                    a.WriteU16(c.S1 + 2u, (ushort)c.V0);
                }
                c.V1 = 2147942400u;
                // Loads the flag word at 2147942400+12076, then clears the word at
                // 2147745792-14152 and sets the word at 2148073472+29696 to 1.
                c.V1 = a.ReadU32(c.V1 + 12076u);
                c.V0 = 1u;
                c.At = 2147745792u;
                a.WriteU32(c.At - 14152u, 0u);
                c.At = 2148073472u;
                a.WriteU32(c.At + 29696u, c.V0);
                // The lowest set bit among 1, 2 and 4 of that flag word picks 8, 4 or 2 for the
                // word at 2147942400+12020, and 0 is stored if none is set. For example, flags 6
                // give 4, because bit 1 is clear and bit 2 is set.
                c.V0 = c.V1 & 1u;
                if (c.V0 == 0u) {
                    c.V0 = 8u;
                } else {
                    c.V0 = 8u;
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 12020u, c.V0);
                    c.V0 = 1u;
                    goto L2;
                }
                c.V0 = c.V1 & 2u;
                if (c.V0 == 0u) {
                    c.V0 = 4u;
                } else {
                    c.V0 = 4u;
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 12020u, c.V0);
                    c.V0 = 1u;
                    goto L2;
                }
                c.V0 = c.V1 & 4u;
                if (c.V0 == 0u) {
                    c.V0 = 2u;
                } else {
                    c.V0 = 2u;
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 12020u, c.V0);
                    c.V0 = 1u;
                    goto L2;
                }
                c.At = 2147942400u;
                a.WriteU32(c.At + 12020u, 0u);
                c.V0 = 1u;
                // Stores 1 into 2147942400+12028. A nonzero halfword 48 then jumps the step
                // straight to 6. Otherwise the step advances by one and bit 1 is set in the word
                // at 2149253120+26860.
                L2:
                c.At = 2147942400u;
                a.WriteU32(c.At + 12028u, c.V0);
                c.V0 = a.ReadU16(c.S0 + 48u);
                if (c.V0 == 0u) {
                    c.V0 = 6u;
                } else {
                    c.V0 = 6u;
                    a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    goto L13;
                }
                c.V1 = a.ReadU16(c.S0 + 44u);
                c.V0 = 2149253120u;
                c.V0 = a.ReadU32(c.V0 + 26860u);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 | 1u;
                c.At = 2149253120u;
                a.WriteU32(c.At + 26860u, c.V0);
                a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                goto L13;
                L3:
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12076u);
                c.V1 = 2147942400u;
                c.V1 = c.V1 + 12020u;
                c.V0 = c.V0 & 4u;
                if (c.V0 == 0u) {
                    a.WriteU32(c.V1, 0u);
                } else {
                    a.WriteU32(c.V1, 0u);
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 13928u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u) {
                        c.V0 = 2u;
                        goto L4;
                    }
                    c.V0 = 2u;
                    a.WriteU32(c.V1, c.V0);
                    goto L4;
                }
                // Otherwise the step waits for bit 128 of the word at 2149253120+26860. When that
                // bit is set, it writes 8192 to +12020 and advances the step.
                c.V0 = 2149253120u;
                c.V0 = a.ReadU32(c.V0 + 26860u);
                c.V0 = c.V0 & 128u;
                if (c.V0 == 0u) {
                    c.V0 = 8192u;
                } else {
                    c.V0 = 8192u;
                    a.WriteU32(c.V1, c.V0);
                    c.V0 = a.ReadU16(c.S0 + 44u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
                L4:
                c.V0 = 1u;
                goto L12;
                L5:
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 232 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 8192u;
                } else {
                    c.V0 = 8192u;
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 12020u, c.V0);
                    c.V0 = 1u;
                    goto L12;
                }
                // Once the sum reaches 232, +12020 is cleared and the first addend is set to 232
                // minus the second, so their sum becomes exactly 232. For example, a second addend
                // of 40 makes the first 192.
                c.At = 2147942400u;
                a.WriteU32(c.At + 12020u, 0u);
                c.V1 = a.ReadU16(c.A1 + 10u);
                c.V0 = 232u;
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S1 + 2u, (ushort)c.V0);
                c.V1 = 2148073472u;
                // When the word at 2148073472+31756 equals 25, this skips the dispatched call to
                // 2149231544 (A0 = 2149056512+3212, A1 = object) and the copy of halfword 86 into
                // S1+86.
                c.V1 = a.ReadU32(c.V1 + 31756u);
                c.V0 = 25u;
                if (c.V1 != c.V0) {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 3212u;
                    c.A1 = c.S0;
                    c.RA = 2149216584u;
                    Dispatcher.Call(c, m, 2149231544u);
                    c.V0 = a.ReadU16(c.S0 + 86u);
                    a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                }
                // Step 3 always ends by setting the step to 4 and storing 1 into +12028.
                c.V0 = 4u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                c.V0 = 1u;
                goto L12;
                L6:
                c.V1 = 2148073472u;
                c.V1 = a.ReadU32(c.V1 + 31756u);
                c.V0 = 25u;
                if (c.V1 != c.V0) {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 3212u;
                    c.A1 = c.S0;
                    c.RA = 2149216648u;
                    Dispatcher.Call(c, m, 2149231544u);
                    c.V0 = a.ReadU16(c.S0 + 86u);
                    a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                }
                c.V0 = 2149253120u;
                c.V0 = a.ReadU32(c.V0 + 26860u);
                c.V1 = 1u;
                c.At = 2147942400u;
                a.WriteU32(c.At + 12020u, 0u);
                c.At = 2147942400u;
                a.WriteU32(c.At + 12028u, c.V1);
                c.V0 = c.V0 & 64u;
                if (c.V0 == 0u) {
                    goto L13;
                }
                c.A0 = 5u;
                c.RA = 2149216708u;
                func_801AB6C8(c, m);
                goto L13;
                L7:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3224u;
                c.A1 = c.S0;
                c.RA = 2149216732u;
                Dispatcher.Call(c, m, 2149231544u);
                if (c.V0 != 0u) {
                    c.V0 = 25u;
                } else {
                    c.V0 = 25u;
                    c.V0 = 1u;
                    c.At = 2147745792u;
                    a.WriteU32(c.At - 14152u, c.V0);
                    c.At = 2148073472u;
                    a.WriteU32(c.At + 29696u, 0u);
                    c.At = 2149056512u;
                    a.WriteU32(c.At + 2732u, c.V0);
                    c.A0 = c.S0;
                    c.RA = 2149216776u;
                    Dispatcher.Call(c, m, 2149231240u);
                    goto L13;
                }
                // For a nonzero result, a word of 25 at 2148073472+31756 skips the copy of
                // halfword 86. Both outcomes then clear +12020 and set +12028 to 1.
                c.V1 = 2148073472u;
                c.V1 = a.ReadU32(c.V1 + 31756u);
                if (c.V1 == c.V0) {
                    c.V0 = 1u;
                    goto L11;
                }
                c.V0 = 1u;
                c.V0 = a.ReadU16(c.S0 + 86u);
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                goto L10;
                L8:
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12076u);
                c.V0 = c.V0 & 4u;
                if (c.V0 != 0u) {
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 13928u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u) {
                        c.V0 = 2u;
                    } else {
                        c.V0 = 2u;
                        c.At = 2147942400u;
                        a.WriteU32(c.At + 12020u, c.V0);
                    }
                }
                // Bit 0 of the word at 2147942400+12064 advances the step and sets bit 1 of the
                // word at 2149253120+26860. Both outcomes finish through the shared tail at L10 or
                // L11.
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12064u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                    goto L11;
                }
                c.V0 = 1u;
                c.V1 = a.ReadU16(c.S0 + 44u);
                c.V0 = 2149253120u;
                c.V0 = a.ReadU32(c.V0 + 26860u);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 | 1u;
                c.At = 2149253120u;
                a.WriteU32(c.At + 26860u, c.V0);
                a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                goto L10;
                L9:
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12076u);
                c.V0 = c.V0 & 4u;
                if (c.V0 != 0u) {
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 13928u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u) {
                        c.V0 = 2u;
                    } else {
                        c.V0 = 2u;
                        c.At = 2147942400u;
                        a.WriteU32(c.At + 12020u, c.V0);
                    }
                }
                // When bit 4096 of the word at 2149253120+26860 is set, this writes 1 and 0 to the
                // same two words as step 5, calls 2149231240 with the object and exits. Otherwise
                // it takes the shared tail.
                c.V0 = 2149253120u;
                c.V0 = a.ReadU32(c.V0 + 26860u);
                c.V0 = c.V0 & 4096u;
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    c.At = 2147745792u;
                    a.WriteU32(c.At - 14152u, c.V0);
                    c.At = 2148073472u;
                    a.WriteU32(c.At + 29696u, 0u);
                    c.A0 = c.S0;
                    c.RA = 2149217036u;
                    Dispatcher.Call(c, m, 2149231240u);
                    goto L13;
                }
                // Shared tail: L10 sets V0 to 1, L11 clears +12020 and L12 stores V0 into +12028.
                // Entering at a later label skips the earlier writes.
                L10:
                c.V0 = 1u;
                L11:
                c.At = 2147942400u;
                a.WriteU32(c.At + 12020u, 0u);
                L12:
                c.At = 2147942400u;
                a.WriteU32(c.At + 12028u, c.V0);
            }
            // Normal exit: restores RA, S1 and S0 from the 32-byte frame opened at the start.
            L13:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
            // The cases from here down perform the same steps as the like-named table targets in
            // func_801A7340_Impl. This one initializes the object with A0 = 2149056512+1292 and
            // then fills fields 84, 86, 90, 22, 25 and 108.
            L14:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1292u;
            c.RA = 2149217208u;
            BO2_InitializeEntity(c, m);
            // The ushort cast keeps only the low 16 bits of 4294934533, so halfword 84 receives
            // 32773.
            c.V0 = 4294934533u;
            a.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 1u;
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = 90u;
            a.WriteU16(c.S0 + 90u, (ushort)c.V0);
            c.V0 = 554u;
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = 8u;
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            a.WriteU8(c.S0 + 108u, (byte)0);
            goto L22;
            // Calls func_801AB6C8 with 2 once bit 128 of the word at 2149253120+26860 is set, and
            // otherwise does nothing.
            L15:
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 26860u);
            c.V0 = c.V0 & 128u;
            if (c.V0 == 0u) {
                goto L22;
            }
            c.A0 = 2u;
            c.RA = 2149217288u;
            func_801AB6C8(c, m);
            goto L22;
            L16:
            c.V0 = a.ReadU8(c.S0 + 108u);
            c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = a.ReadU8(c.S0 + 108u);
                c.V0 = c.V0 + 1u;
                a.WriteU8(c.S0 + 108u, (byte)c.V0);
            }
            // Calls 2149231544 with A0 = 2149056512+3112 and the object. Bit 4 of the shared word
            // then sets halfword 86 to 1 and calls func_801AB6C8 with 3.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3112u;
            c.A1 = c.S0;
            c.RA = 2149217348u;
            Dispatcher.Call(c, m, 2149231544u);
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 26860u);
            c.V0 = c.V0 & 4u;
            if (c.V0 == 0u) {
                c.V0 = 1u;
                goto L22;
            }
            c.V0 = 1u;
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.A0 = 3u;
            c.RA = 2149217384u;
            func_801AB6C8(c, m);
            goto L22;
            L17:
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 26860u);
            c.V0 = c.V0 & 8u;
            if (c.V0 == 0u) {
                goto L22;
            }
            c.A0 = 4u;
            c.RA = 2149217424u;
            func_801AB6C8(c, m);
            goto L22;
            L18:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3120u;
            c.A1 = c.S0;
            c.RA = 2149217448u;
            Dispatcher.Call(c, m, 2149231544u);
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 26860u);
            c.V0 = c.V0 & 32u;
            if (c.V0 == 0u) {
                goto L22;
            }
            c.A0 = 5u;
            c.RA = 2149217480u;
            func_801AB6C8(c, m);
            goto L22;
            L19:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3152u;
            c.A1 = c.S0;
            c.RA = 2149217504u;
            Dispatcher.Call(c, m, 2149231544u);
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 26860u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) {
                c.V0 = 1u;
                goto L22;
            }
            c.V0 = 1u;
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.A0 = 6u;
            c.RA = 2149217540u;
            func_801AB6C8(c, m);
            goto L22;
            L20:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3112u;
            c.A1 = c.S0;
            c.RA = 2149217564u;
            Dispatcher.Call(c, m, 2149231544u);
            // While byte 108 is 9 or more, it drops by one per call. Below 9, the step becomes 7,
            // halfword 22 becomes 351, byte 24 becomes 80 and byte 108 is reloaded with 96.
            c.V0 = a.ReadU8(c.S0 + 108u);
            c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 7u;
            } else {
                c.V0 = 7u;
                c.V0 = a.ReadU8(c.S0 + 108u);
                c.V0 = c.V0 - 1u;
                a.WriteU8(c.S0 + 108u, (byte)c.V0);
                goto L22;
            }
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            c.V0 = 351u;
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = 80u;
            a.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 96u;
            a.WriteU8(c.S0 + 108u, (byte)c.V0);
            goto L22;
            L21:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3112u;
            c.A1 = c.S0;
            c.RA = 2149217652u;
            Dispatcher.Call(c, m, 2149231544u);
            // Adding 254 to a byte subtracts 2 modulo 256, so the 96 loaded above reaches 0 after
            // 48 calls, and the next call then runs 2149231240 with the object.
            c.V0 = a.ReadU8(c.S0 + 108u);
            if (c.V0 != 0u) {
                c.V0 = a.ReadU8(c.S0 + 108u);
                c.V0 = c.V0 + 254u;
                a.WriteU8(c.S0 + 108u, (byte)c.V0);
            } else {
                c.A0 = c.S0;
                c.RA = 2149217696u;
                Dispatcher.Call(c, m, 2149231240u);
            }
            // Unwinds a 24-byte frame, reading RA from SP+20 and S0 from SP+16, which is the
            // layout func_801A7340_Impl uses.
            L22:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Entry point: PreHook.Run gets a delegate for RichterCutscenePatch.ForceCenter, and a
        /// false result skips func_801A7340_Impl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A7340(CpuContext c, IMemory m) {
            if (!PreHook.Run((_m0, _c0) => RichterCutscenePatch.ForceCenter(_m0, _c0), c, m)) {
                return;
            }
            func_801A7340_Impl(c, m);
        }

        /// <summary>
        /// Step routine with a 24-byte frame, saving S0 at SP+16 and RA at SP+20. Its table targets
        /// match the second half of the targets in func_801A6EF8_Impl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A7340_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 26684u);
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            // When the word at 2149253120+26684 is nonzero and the step is 3, 4 or 5,
            // func_801AB6C8 is called with 6 before dispatch. The subtraction is unsigned, so step
            // 2 becomes 4294967295 and fails the below-3 test.
            if (c.V0 == 0u) {
                a.WriteU32(c.SP + 20u, c.RA);
            } else {
                a.WriteU32(c.SP + 20u, c.RA);
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 - 3u;
                c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = 6u;
                    c.RA = 2149217148u;
                    func_801AB6C8(c, m);
                }
            }
            // The step is read again after the optional call, then tested against 8 as in the
            // other routine.
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // Table entry at 2149187584 + 8248 + 4*step.
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 8248u);
                uint b = c.V0;
                if (b <= 2149217392u) {
                    if (b <= 2149217256u) {
                        if (b == 2149217192u) {
                            goto L0;
                        }
                        if (b == 2149217256u) {
                            goto L1;
                        }
                    } else {
                        if (b == 2149217296u) {
                            goto L2;
                        }
                        if (b == 2149217392u) {
                            goto L3;
                        }
                    }
                } else if (b <= 2149217488u) {
                    if (b == 2149217432u) {
                        goto L4;
                    }
                    if (b == 2149217488u) {
                        goto L5;
                    }
                } else {
                    if (b == 2149217548u) {
                        goto L6;
                    }
                    if (b == 2149217636u) {
                        goto L7;
                    }
                }
                // An unlisted target goes to the dispatcher, and the method returns without
                // reaching L8.
                Dispatcher.Call(c, m, c.V0);
                return;
                L0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1292u;
                c.RA = 2149217208u;
                BO2_InitializeEntity(c, m);
                c.V0 = 4294934533u;
                a.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = 90u;
                a.WriteU16(c.S0 + 90u, (ushort)c.V0);
                c.V0 = 554u;
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 8u;
                a.WriteU8(c.S0 + 25u, (byte)c.V0);
                a.WriteU8(c.S0 + 108u, (byte)0);
                goto L8;
                L1:
                c.V0 = 2149253120u;
                c.V0 = a.ReadU32(c.V0 + 26860u);
                c.V0 = c.V0 & 128u;
                if (c.V0 == 0u) {
                    goto L8;
                }
                c.A0 = 2u;
                c.RA = 2149217288u;
                func_801AB6C8(c, m);
                goto L8;
                L2:
                c.V0 = a.ReadU8(c.S0 + 108u);
                c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU8(c.S0 + 108u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU8(c.S0 + 108u, (byte)c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3112u;
                c.A1 = c.S0;
                c.RA = 2149217348u;
                Dispatcher.Call(c, m, 2149231544u);
                c.V0 = 2149253120u;
                c.V0 = a.ReadU32(c.V0 + 26860u);
                c.V0 = c.V0 & 4u;
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                    goto L8;
                }
                c.V0 = 1u;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.A0 = 3u;
                c.RA = 2149217384u;
                func_801AB6C8(c, m);
                goto L8;
                L3:
                c.V0 = 2149253120u;
                c.V0 = a.ReadU32(c.V0 + 26860u);
                c.V0 = c.V0 & 8u;
                if (c.V0 == 0u) {
                    goto L8;
                }
                c.A0 = 4u;
                c.RA = 2149217424u;
                func_801AB6C8(c, m);
                goto L8;
                L4:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3120u;
                c.A1 = c.S0;
                c.RA = 2149217448u;
                Dispatcher.Call(c, m, 2149231544u);
                c.V0 = 2149253120u;
                c.V0 = a.ReadU32(c.V0 + 26860u);
                c.V0 = c.V0 & 32u;
                if (c.V0 == 0u) {
                    goto L8;
                }
                c.A0 = 5u;
                c.RA = 2149217480u;
                func_801AB6C8(c, m);
                goto L8;
                L5:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3152u;
                c.A1 = c.S0;
                c.RA = 2149217504u;
                Dispatcher.Call(c, m, 2149231544u);
                c.V0 = 2149253120u;
                c.V0 = a.ReadU32(c.V0 + 26860u);
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                    goto L8;
                }
                c.V0 = 1u;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.A0 = 6u;
                c.RA = 2149217540u;
                func_801AB6C8(c, m);
                goto L8;
                L6:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3112u;
                c.A1 = c.S0;
                c.RA = 2149217564u;
                Dispatcher.Call(c, m, 2149231544u);
                c.V0 = a.ReadU8(c.S0 + 108u);
                c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 7u;
                } else {
                    c.V0 = 7u;
                    c.V0 = a.ReadU8(c.S0 + 108u);
                    c.V0 = c.V0 - 1u;
                    a.WriteU8(c.S0 + 108u, (byte)c.V0);
                    goto L8;
                }
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                c.V0 = 351u;
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 80u;
                a.WriteU8(c.S0 + 24u, (byte)c.V0);
                c.V0 = 96u;
                a.WriteU8(c.S0 + 108u, (byte)c.V0);
                goto L8;
                L7:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3112u;
                c.A1 = c.S0;
                c.RA = 2149217652u;
                Dispatcher.Call(c, m, 2149231544u);
                c.V0 = a.ReadU8(c.S0 + 108u);
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU8(c.S0 + 108u);
                    c.V0 = c.V0 + 254u;
                    a.WriteU8(c.S0 + 108u, (byte)c.V0);
                } else {
                    c.A0 = c.S0;
                    c.RA = 2149217696u;
                    Dispatcher.Call(c, m, 2149231240u);
                }
            }
            // Restores RA and S0 and releases the 24-byte frame.
            L8:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Two-step routine with a 32-byte frame (S0 at +16, S1 at +20, RA at +24). Step 0
        /// initializes the object with A0 = 2149056512+1244. Step 1 waits for a flag, then spawns
        /// two objects and advances the step. Any other step does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A75B4(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            // S1 keeps the object address, because S0 is reused for the spawn arguments.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1244u;
            c.RA = 2149217784u;
            BO2_InitializeEntity(c, m);
            goto L1;
            L0:
            c.V0 = 2148073472u;
            // Bit 16 of the halfword at 2148073472+29852 gates the spawns, so step 1 repeats on
            // each call until that bit is set.
            c.V0 = a.ReadU16(c.V0 + 29852u);
            c.V0 = c.V0 & 16u;
            if (c.V0 == 0u) {
                c.A0 = 37u;
            } else {
                c.A0 = 37u;
                // Object 37 is created with A1 = 2148007936-14664. Object 38 is created with A1 =
                // S0 minus 19552, and before that call the halfword 48 bytes past the first A1
                // (2148007936-14616) is set to 1.
                c.S0 = 2148007936u;
                c.S0 = c.S0 - 14664u;
                c.A1 = c.S0;
                c.RA = 2149217832u;
                BO2_CreateEntityFromCurrentEntity(c, m);
                c.A1 = c.S0 - 19552u;
                c.S0 = 1u;
                c.At = 2148007936u;
                a.WriteU16(c.At - 14616u, (ushort)c.S0);
                c.A0 = 38u;
                c.RA = 2149217856u;
                BO2_CreateEntityFromCurrentEntity(c, m);
                // Sets the halfword at 2147942400+31368 to 1 and moves to step 2, so the spawns
                // happen only once.
                c.At = 2147942400u;
                a.WriteU16(c.At + 31368u, (ushort)c.S0);
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            }
            // Restores RA, S1 and S0 and releases the 32-byte frame.
            L1:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
