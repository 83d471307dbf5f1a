/*
 * These routines run as MIPS-style code on a shared CpuContext register file and a PSMemory image.
 * Arguments arrive in A0–A3 and a result leaves in V0. Each routine opens a stack frame from SP,
 * saves RA (and S0 where it is used) and restores them before returning. One routine sets up a
 * global block and 32 linked records through a handle got from a table-loaded function. Another
 * clears a 128×16 rectangle whose row comes from its argument, and a third turns one byte into a
 * 16-bit code for another table function. Calls through a loaded pointer go through
 * Dispatcher.Call, with RA holding the return address the guest code expects.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_sel {

            /// <summary>
            /// PreHook.Run is consulted first; when it returns false the _Impl body never runs and
            /// the caller sees whatever state the hook produced.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B76F0(CpuContext c, IMemory m) {
            if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_sel.func_801B76F0, c, m)) {
                return;
            }
            func_801B76F0_Impl(c, m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B76F0_Impl(CpuContext c, IMemory m) {
            unsafe {
                var mem = (PSMemory)m;
                // 24-byte frame: S0 is kept at SP+16 and RA at SP+20 until the epilogue reloads
                // them.
                c.SP = c.SP + unchecked((uint)(-24));
                mem.WriteU32(c.SP + 16, c.S0);
                // The caller's argument is parked in S0 so it survives the dispatched call and can
                // later be stored at the global 15532 bytes below the base.
                c.S0 = c.A0;
                c.A0 = 6;
                c.V0 = 2147745792;
                // The callee is whatever pointer sits at this fixed table slot; it is called with
                // A0 = 6 and A1 = 32.
                c.V0 = mem.ReadU32(c.V0 + unchecked((uint)(-14408)));
                mem.WriteU32(c.SP + 20, c.RA);
                c.A1 = 32;
                c.RA = 2149283604;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 2149318656;
                c.A0 = c.A0 + unchecked((uint)(-15504));
                // Shifting left then arithmetic right by 16 sign-extends the result's low half, so
                // 0xFFFF compares equal to -1.
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)(c.V0) >> 16);
                c.V0 = unchecked((uint)(-1));
                // On -1 control continues after the else block, where the same global word is
                // written with 0 and the routine returns 0.
                if (c.V1 == c.V0) {
                    // Branch Likely taken
                    mem.WriteU32(c.A0, c.V1);
                } else {
                    // Branch Likely Not Taken
                    mem.WriteU32(c.A0, c.V1);
                    // V0 = ((3·V1)·4 + V1)·4 = 52·V1, a 52-byte stride into the record array; a
                    // handle of 2 gives an offset of 104.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936;
                    c.V1 = c.V1 + 28652;
                    c.V0 = c.V0 + c.V1;
                    c.A1 = c.V0;
                    // A2 counts records from 0; T1/T0 hold the values written for odd counts, A3
                    // and the constant 24 those for even counts.
                    c.A2 = 0;
                    c.T1 = 9;
                    c.T0 = 248;
                    c.A3 = 8;
                    c.V0 = 512;
                    c.At = 2149318656;
                    // These stores fill the halfwords and words just below the handle word: 512,
                    // the saved argument, 523, five zero halfwords, and the first record's
                    // address.
                    mem.WriteU16(c.At + unchecked((uint)(-15522)), (ushort)(c.V0));
                    c.V0 = 523;
                    c.At = 2149318656;
                    mem.WriteU32(c.At + unchecked((uint)(-15532)), c.S0);
                    c.At = 2149318656;
                    mem.WriteU16(c.At + unchecked((uint)(-15524)), (ushort)(c.V0));
                    c.At = 2149318656;
                    mem.WriteU16(c.At + unchecked((uint)(-15520)), (ushort)(0));
                    c.At = 2149318656;
                    mem.WriteU16(c.At + unchecked((uint)(-15518)), (ushort)(0));
                    c.At = 2149318656;
                    mem.WriteU16(c.At + unchecked((uint)(-15516)), (ushort)(0));
                    c.At = 2149318656;
                    mem.WriteU16(c.At + unchecked((uint)(-15514)), (ushort)(0));
                    c.At = 2149318656;
                    mem.WriteU16(c.At + unchecked((uint)(-15512)), (ushort)(0));
                    c.At = 2149318656;
                    mem.WriteU32(c.At + unchecked((uint)(-15508)), c.A1);
                    c.V0 = c.A2 & 1;
                    while (true) {
                        Interrupts.Poll(c, m);
                        // Even count writes 8 at +26 and 24 at +8; odd count writes 9 at +26 and
                        // 248 at +8.
                        if (c.V0 == 0) {
                            // Branch Delay Slot
                            c.V0 = 24;
                        } else {
                            c.V0 = 24;
                            mem.WriteU16(c.A1 + 26, (ushort)(c.T1));
                            mem.WriteU16(c.A1 + 8, (ushort)(c.T0));
                            goto L_801B7828_then;
                        }
                            mem.WriteU16(c.A1 + 26, (ushort)(c.A3));
                            mem.WriteU16(c.A1 + 8, (ushort)(c.V0));
                        L_801B7828_then:
                        c.V1 = c.A2 << 16;
                        c.A0 = c.A2 + 1;
                        c.A2 = c.A0;
                        // Arithmetic shift by 17 of the value shifted left 16 gives the signed
                        // 16-bit counter halved, so records come in pairs sharing one index.
                        c.V1 = (uint)((int)(c.V1) >> 17);
                        c.V0 = c.V1 << 4;
                        // The byte at +13 is 16 times the pair index; pair 15 gives 240.
                        mem.WriteU8(c.A1 + 13, (byte)(c.V0));
                        c.V0 = 240;
                        mem.WriteU8(c.A1 + 24, (byte)(c.V0));
                        c.V0 = 16;
                        mem.WriteU8(c.A1 + 25, (byte)(c.V0));
                        // Halfword at +10 is 19·pair + 240 (4v+v = 5v, ·4 = 20v, −v = 19v); pair 0
                        // gives 240, pair 15 gives 525.
                        c.V0 = c.V1 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 + 240;
                        mem.WriteU16(c.A1 + 10, (ushort)(c.V0));
                        c.V0 = 417;
                        mem.WriteU16(c.A1 + 14, (ushort)(c.V0));
                        c.V0 = 3;
                        c.A0 = c.A0 << 16;
                        c.A0 = (uint)((int)(c.A0) >> 16);
                        // The incremented count, sign-extended from 16 bits, must stay below 32,
                        // so exactly 32 records are written.
                        c.A0 = (int)(c.A0) < 32 ? 1u : 0u;
                        mem.WriteU8(c.A1 + 12, (byte)(0));
                        mem.WriteU16(c.A1 + 20, (ushort)(0));
                        mem.WriteU16(c.A1 + 38, (ushort)(c.V0));
                        mem.WriteU16(c.A1 + 50, (ushort)(0));
                        // The next record is whatever address the current one holds at offset 0,
                        // so the chain starting at the computed record must contain at least 32
                        // entries.
                        c.A1 = mem.ReadU32(c.A1);
                        if (c.A0 == 0) {
                            goto L_801B79B0;
                        }
                        c.V0 = c.A2 & 1;
                    }
L_801B79B0:
                    c.V0 = c.A2 & 1;
                    // Reaching here means all 32 records were set up, reported as 1 in V0.
                    c.V0 = 1;
                    goto L_801B79B8;
                } // end if (c.V1 == c.V0)
                mem.WriteU32(c.A0, 0);
                c.V0 = 0;
// Both exit paths share this epilogue, restoring RA, S0 and SP.
L_801B79B8:
                c.RA = mem.ReadU32(c.SP + 20);
                c.S0 = mem.ReadU32(c.SP + 16);
                c.SP = c.SP + 24;
                return;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B786C(CpuContext c, IMemory m) {
            if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_sel.func_801B786C, c, m)) {
                return;
            }
            func_801B786C_Impl(c, m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B786C_Impl(CpuContext c, IMemory m) {
            unsafe {
                var mem = (PSMemory)m;
                // 32-byte frame: four halfwords at SP+16..23 form the rectangle passed by pointer,
                // and RA is saved at SP+24.
                c.SP = c.SP + unchecked((uint)(-32));
                c.V0 = 512;
                c.A0 = c.A0 << 16;
                // Sign-extends the argument's low 16 bits and multiplies by 16, giving the
                // rectangle's row; an argument of 3 yields 48.
                c.A0 = (uint)((int)(c.A0) >> 12);
                mem.WriteU16(c.SP + 16, (ushort)(c.V0));
                c.V0 = 128;
                mem.WriteU16(c.SP + 20, (ushort)(c.V0));
                c.V0 = 16;
                mem.WriteU16(c.SP + 18, (ushort)(c.A0));
                c.A0 = c.SP + 16;
                // The three remaining arguments to ClearImage are all zero.
                c.A1 = 0;
                c.A2 = 0;
                c.A3 = 0;
                mem.WriteU32(c.SP + 24, c.RA);
                mem.WriteU16(c.SP + 22, (ushort)(c.V0));
                c.RA = 2149284012;
                SoTN_main.ClearImage(c, m);
                c.RA = mem.ReadU32(c.SP + 24);
                c.SP = c.SP + 32;
                return;
            }
        }
        /// <summary>
        /// No PreHook check here, unlike the other entry points; the byte-to-code translation
        /// always runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B78BC(CpuContext c, IMemory m) {
            unsafe {
                var mem = (PSMemory)m;
                c.SP = c.SP + unchecked((uint)(-24));
                // Only the argument's low byte is compared.
                c.V1 = c.A0 & 255;
                c.V0 = c.V1 < 97 ? 1u : 0u;
                if (c.V0 != 0) {
                    // Branch Likely Not Taken
                    mem.WriteU32(c.SP + 16, c.RA);
                } else {
                    // Branch Likely taken
                    mem.WriteU32(c.SP + 16, c.RA);
                    c.V0 = c.A0 & 255;
                    // Bytes of 97 and up map to byte − 32224; after the later 16-bit mask, 97
                    // becomes 33409.
                    c.A0 = c.V0 + unchecked((uint)(-32224));
                    goto L_801B7948_then;
                }
                c.V0 = c.V1 < 65 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 44;
                } else {
                    c.V0 = 44;
                    c.V0 = c.A0 & 255;
                    // Bytes 65–96 map to byte − 32225, so 65 becomes 33376 after masking.
                    c.A0 = c.V0 + unchecked((uint)(-32225));
                    goto L_801B7948_then;
                }
                // Bytes below 65 are tested in turn against eight fixed values, each with its own
                // code; the first match jumps to the call.
                if (c.V1 != c.V0) {
                    c.V0 = 47;
                } else {
                    c.V0 = 47;
                    c.A0 = 33091;
                    goto L_801B7948_then;
                }
                if (c.V1 != c.V0) {
                    c.V0 = 46;
                } else {
                    c.V0 = 46;
                    c.A0 = 33118;
                    goto L_801B7948_then;
                }
                if (c.V1 != c.V0) {
                    c.V0 = 45;
                } else {
                    c.V0 = 45;
                    c.A0 = 33092;
                    goto L_801B7948_then;
                }
                if (c.V1 != c.V0) {
                    c.V0 = 40;
                } else {
                    c.V0 = 40;
                    c.A0 = 33148;
                    goto L_801B7948_then;
                }
                if (c.V1 != c.V0) {
                    c.V0 = 41;
                } else {
                    c.V0 = 41;
                    c.A0 = 33129;
                    goto L_801B7948_then;
                }
                if (c.V1 != c.V0) {
                    c.V0 = 39;
                } else {
                    c.V0 = 39;
                    c.A0 = 33130;
                    goto L_801B7948_then;
                }
                if (c.V1 != c.V0) {
                    c.V0 = 38;
                } else {
                    c.V0 = 38;
                    c.A0 = 33126;
                    goto L_801B7948_then;
                }
                if (c.V1 != c.V0) {
                    c.A1 = c.A0 & 255;
                } else {
                    c.A1 = c.A0 & 255;
                    c.A0 = 33173;
                    goto L_801B7948_then;
                }
                // Byte 34 is checked with A1, the low byte copied in the last test's delay slot.
                c.V0 = 34;
                if (c.A1 != c.V0) {
                    c.V0 = 32;
                } else {
                    c.V0 = 32;
                    c.A0 = 33128;
                    goto L_801B7948_then;
                }
                // Byte 32 skips the call entirely and returns 0 in V0.
                if (c.A1 != c.V0) {
                    c.V0 = c.A0 & 255;
                } else {
                    // Branch Delay Slot
                    c.V0 = c.A0 & 255;
                    c.V0 = 0;
                    goto L_801B7950;
                }
                // Any other byte maps to byte + 33311, so 48 becomes 33359.
                c.V1 = 33311;
                c.V1 = c.V0 + c.V1;
                c.V0 = c.A1 < 97 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.A0 = c.V1;
                } else {
                    c.A0 = c.V1;
                    c.A0 = c.V1 + 1;
                }
L_801B7948_then:
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 + unchecked((uint)(-14336)));
                // Only the low 16 bits of the code reach the table function, with A1 = 0; its V0
                // is left as this routine's result.
                c.A0 = c.A0 & 65535;
                c.A1 = 0;
                c.RA = 2149284292;
                Dispatcher.Call(c, m, c.V0);
L_801B7950:
                c.RA = mem.ReadU32(c.SP + 16);
                c.SP = c.SP + 24;
                return;
            }
        }
        /// <summary>
        /// Same pre-hook gate as the others: false from PreHook.Run skips func_801B79D4_Impl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B79D4(CpuContext c, IMemory m) {
            if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_sel.func_801B79D4, c, m)) {
                return;
            }
            func_801B79D4_Impl(c, m);
        }
}
