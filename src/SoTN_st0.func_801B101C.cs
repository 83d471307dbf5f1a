/*
 * Draws a byte stream as 12-by-16 images into fixed rectangles, row by row, and keeps a 32-entry
 * linked list whose +0xa fields move by rows of 22. func_801B1298_st0 is called repeatedly and
 * steps a state held in the halfword at +0x2c of the object passed in A0. State 0 calls
 * func_801B101C, which fetches an index, prepares the list and resets the shared fields at
 * 0x801c24cc-0x801c24e4; it then draws the first line at once. State 1 reads one byte per call,
 * and most calls end in a tail that counts timers down, clears a row through func_801B1198 and
 * scrolls the list. Each byte goes through func_801B11E8, which turns it into a 16-bit code and
 * hands it to a routine whose address is read from memory, and LoadTPage uploads whatever address
 * comes back. All routines pass arguments in A0-A3 and results in V0 of CpuContext and use the
 * emulated stack; Random_st0 and Update_st0 stand apart.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using Recompiled.Translation;
using System.Runtime.CompilerServices;

namespace Recompiled;

/// <summary>
/// Recompiled functions
/// </summary>
public static partial class SoTN_st0 {
    /// <summary>
    /// Recompiled function 'func_801B101C'
    /// </summary>
    /// <remarks>
    /// <para>Entrypoint 0x801b101c</para>
    /// </remarks>
    // Used relocations; R_MIPS_HI16, R_MIPS_LO16
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B101C(CpuContext c, IMemory m) {
        // PreHook.Run gets the script entry for this function first; when it returns false the
        // body is skipped and the registers stay as the hook left them.
        if (!PreHook.Run(ScriptFunctions_st0.func_801B101C, c, m)) {
            return;
        }
        
        // func_801B1298_st0 calls this wrapper rather than the _Impl body, so that call goes
        // through the hook check.
        func_801B101C_Impl(c, m);
    }
    
    /// <summary>
    /// Actual body of previously detected recompiled function 'func_801B101C'
    /// </summary>
    /// <remarks>
    /// <para>Entrypoint 0x801b101c</para>
    /// </remarks>
    // Used relocations; R_MIPS_HI16, R_MIPS_LO16
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B101C_Impl(CpuContext c, IMemory m) {
        // The cast requires the IMemory passed in to be a PSMemory; any other implementation
        // throws InvalidCastException.
        PSMemory a = (PSMemory)m;
        // Reserves 24 bytes of emulated stack and saves S0 and RA there; they are restored at the
        // end, so the caller's S0 survives while S0 holds the A0 argument.
        c.SP = c.SP - 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = 6u;
        // The routine called next has its address stored at 0x8003C7B8 (0x80040000 - 14408); it
        // gets A0 = 6 and A1 = 0x20, and RA is set to the address after the call site before
        // Dispatcher.Call transfers control.
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 14408);
        a.WriteU32(c.SP + 20, c.RA);
        c.A1 = 0x20;
        c.RA = 0x801b1040;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x801c0000;
        c.A0 = c.A0 + 0x24e4;
        // Only the low 16 bits of the result count: shifting left 16 then arithmetic right 16
        // sign-extends them, so both 0x0000FFFF and 0xFFFFFFFF become -1.
        c.V0 = (c.V0 << 16);
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xffffffff;
        // A -1 result leaves 0 at 0x801c24e4 and returns V0 = 0. None of the other shared fields
        // are reset on this path.
        if (c.V1 == c.V0) {
            a.WriteU32(c.A0, c.V1);
            a.WriteU32(c.A0, 0x0);
            c.V0 = 0x0;
        } else {
            // Any other value is kept at 0x801c24e4 and selects a 52-byte entry from 0x80086fec:
            // the shift-adds give 13*v, then 52*v. For example, v = 2 gives 0x80086fec + 104 =
            // 0x80087054.
            a.WriteU32(c.A0, c.V1);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6fec;
            c.V0 = c.V0 + c.V1;
            c.A1 = c.V0;
            c.A2 = 0x0;
            c.T1 = 0x9;
            c.T0 = 0x100;
            c.A3 = 0x8;
            c.V0 = 0x200;
            c.At = 0x801c0000;
            // Resets the state that func_801B1298_st0 reads. 0x24d6 = 0x200 is the base subtracted
            // from x, 0x24d4 = 0x216 is the x passed to LoadTPage, and 0x24cc holds the A0 pointer
            // as the stream. The row at 0x24d8, the flag at 0x24da, 0x24dc and both timer bytes
            // are set to zero, and 0x24e0 is set to the list head.
            a.WriteU16(c.At + 0x24d6, (ushort)c.V0);
            c.V0 = 0x216;
            c.At = 0x801c0000;
            a.WriteU32(c.At + 0x24cc, c.S0);
            c.At = 0x801c0000;
            a.WriteU16(c.At + 0x24d4, (ushort)c.V0);
            c.At = 0x801c0000;
            a.WriteU16(c.At + 0x24d8, (ushort)0);
            c.At = 0x801c0000;
            a.WriteU16(c.At + 0x24da, (ushort)0);
            c.At = 0x801c0000;
            a.WriteU16(c.At + 0x24dc, (ushort)0);
            c.At = 0x801c0000;
            a.WriteU8(c.At + 0x24de, (byte)0);
            c.At = 0x801c0000;
            a.WriteU8(c.At + 0x24df, (byte)0);
            c.At = 0x801c0000;
            a.WriteU32(c.At + 0x24e0, c.A1);
            // Prepares 32 entries, reached by loading each entry's first word as the link to the
            // next rather than by stepping 52 bytes. A2 counts 0..31, and its low bit picks one of
            // two value pairs.
            c.V0 = c.A2 & 1;
            while (true) {
                // Polls emulated interrupts on every pass, as every loop in this file does.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Even entries get 8 at +0x1a and 0x20 at +0x8; odd entries get 9 and 0x100.
                if (c.V0 == 0) {
                    c.V0 = 0x20;
                    a.WriteU16(c.A1 + 0x1a, (ushort)c.A3);
                    a.WriteU16(c.A1 + 0x8, (ushort)c.V0);
                } else {
                    c.V0 = 0x20;
                    a.WriteU16(c.A1 + 0x1a, (ushort)c.T1);
                    a.WriteU16(c.A1 + 0x8, (ushort)c.T0);
                }
                // V1 = A2 / 2 (sign-extended low half shifted right once), so entries 2k and 2k+1
                // share row k.
                c.V1 = (c.A2 << 16);
                c.A0 = c.A2 + 0x1;
                c.A2 = c.A0;
                c.V1 = (uint)((int)c.V1 >> 17);
                c.V0 = (c.V1 << 4);
                a.WriteU8(c.A1 + 0xd, (byte)c.V0);
                c.V0 = 0xf0;
                a.WriteU8(c.A1 + 0x18, (byte)c.V0);
                c.V0 = 0x10;
                a.WriteU8(c.A1 + 0x19, (byte)c.V0);
                // +0xa = 22*row + 0xf0: the steps give 3, 12, 11 and then 22 times the row.
                // Entries 4 and 5 (row 2) therefore get 44 + 240 = 284. func_801B1298_st0 later
                // moves these values by the same 22.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + 0xf0;
                a.WriteU16(c.A1 + 0xa, (ushort)c.V0);
                c.V0 = 0x221;
                a.WriteU16(c.A1 + 0xe, (ushort)c.V0);
                c.V0 = 0x3;
                // The test uses the already incremented counter, so the body runs for A2 = 0..31
                // and stops after the 32nd entry.
                c.A0 = (c.A0 << 16);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A0 = ((int)c.A0 < 32) ? 1u : 0u;
                a.WriteU8(c.A1 + 0xc, (byte)0);
                a.WriteU16(c.A1 + 0x26, (ushort)c.V0);
                a.WriteU16(c.A1 + 0x32, (ushort)0);
                // The link word is followed with no zero check, so the list must hold at least 32
                // linked entries.
                c.A1 = a.ReadU32(c.A1);
                if (c.A0 == 0) {
                    break;
                }
                c.V0 = c.A2 & 1;
            }
            c.V0 = c.A2 & 1;
            // Returns 1 for success; func_801B1298_st0 looks only at the low byte of V0.
            c.V0 = 0x1;
        }
        // Restores RA and the caller's S0 from the frame and releases the 24 bytes.
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 0x18;
    }
    
    /// <summary>
    /// Recompiled function 'func_801B1198'
    /// </summary>
    /// <remarks>
    /// <para>Entrypoint 0x801b1198 - ROM range: 0x1b1198 - 0x1b11e8</para>
    /// <para>Vram range: 0x801b1198 - 0x801b11e8</para>
    /// <para>Called from functions;
    /// - func_801B1298_st0</para>
    /// </remarks>
    /// <param name="c">Context</param>
    /// <param name="m">Memory interface</param>
    // Used relocations; R_MIPS_26
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B1198(CpuContext c, IMemory m) {
        // Same hook check as the other wrappers; the body runs only when PreHook.Run returns true.
        if (!PreHook.Run(ScriptFunctions_st0.func_801B1198, c, m)) {
            return;
        }
        
        func_801B1198_Impl(c, m);
    }
    
    /// <summary>
    /// Actual body of previously detected recompiled function 'func_801B1198'
    /// </summary>
    /// <remarks>
    /// <para>Entrypoint 0x801b1198 - ROM range: 0x1b1198 - 0x1b11e8</para>
    /// <para>Vram range: 0x801b1198 - 0x801b11e8</para>
    /// <para>Called from functions;
    /// - func_801B1298_st0</para>
    /// </remarks>
    /// <param name="c">Context</param>
    /// <param name="m">Memory interface</param>
    // Used relocations; R_MIPS_26
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B1198_Impl(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Builds a rectangle of four halfwords at SP+16 (x = 0x200, y, width 0x80, height 0x10)
        // and passes its address in A0 to ClearImage. A1-A3 are 0, which in libgpu's
        // ClearImage(rect, r, g, b) order fills it with color 0,0,0.
        c.SP = c.SP - 32;
        c.V0 = 0x200;
        // y is the low 16 bits of A0, sign-extended and multiplied by 16 through <<16 then
        // arithmetic >>12. A0 = 3 gives y = 48, and A0 = 0xFFFF gives -16.
        c.A0 = (c.A0 << 16);
        c.A0 = (uint)((int)c.A0 >> 12);
        a.WriteU16(c.SP + 16, (ushort)c.V0);
        c.V0 = 0x80;
        a.WriteU16(c.SP + 20, (ushort)c.V0);
        c.V0 = 0x10;
        a.WriteU16(c.SP + 18, (ushort)c.A0);
        c.A0 = c.SP + 16;
        c.A1 = 0x0;
        c.A2 = 0x0;
        c.A3 = 0x0;
        // RA is saved first because the call below overwrites it with the return address
        // 0x801b11d8.
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU16(c.SP + 22, (ushort)c.V0);
        c.RA = 0x801b11d8;
        SoTN_main.ClearImage(c, m);
        c.RA = a.ReadU32(c.SP + 24);
        c.SP = c.SP + 0x20;
    }
    
    /// <summary>
    /// Recompiled function 'func_801B11E8'
    /// </summary>
    /// <remarks>
    /// <para>Entrypoint 0x801b11e8 - ROM range: 0x1b11e8 - 0x1b1298</para>
    /// <para>Vram range: 0x801b11e8 - 0x801b1298</para>
    /// <para>Called from functions;
    /// - func_801B1298_st0</para>
    /// </remarks>
    // Used relocations; R_MIPS_HI16, R_MIPS_LO16
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B11E8(CpuContext c, IMemory m) {
        // Maps the low byte of A0 to a 16-bit code and passes it, with A1 = 0, to the routine at
        // 0x8003C800; that routine's V0 becomes this function's result. Byte 0x20 makes no call
        // and returns V0 = 0.
        PSMemory a = (PSMemory)m;
        bool dispatch = true;
        c.SP = c.SP - 24;
        c.A1 = c.A0 & 0xff;
        // Bytes 97-255 become byte - 0x7de0, masked to 16 bits before the call: 97 gives 0x8281.
        c.A2 = ((int)c.A1 < 97) ? 1u : 0u;
        if (c.A2 == 0) {
            a.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.A0 & 0xff;
            c.A0 = c.V0 - 0x7de0;
        } else {
            a.WriteU32(c.SP + 16, c.RA);
            // Bytes 65-96 use byte - 0x7de1, one less, so 65 gives 0x8260.
            c.V0 = ((int)c.A1 < 65) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 0x2c;
                c.V0 = c.A0 & 0xff;
                c.A0 = c.V0 - 0x7de1;
            } else {
                // Bytes 0x2c, 0x2e and 0x27 have the fixed codes 0x8143, 0x8144 and 0x8166.
                c.V0 = 0x2c;
                if (c.A1 == c.V0) {
                    c.V0 = 0x2e;
                    c.A0 = 0x8143;
                } else {
                    c.V0 = 0x2e;
                    if (c.A1 == c.V0) {
                        c.V0 = 0x27;
                        c.A0 = 0x8144;
                    } else {
                        c.V0 = 0x27;
                        if (c.A1 == c.V0) {
                            c.V0 = 0x20;
                            c.A0 = 0x8166;
                        } else {
                            c.V0 = 0x20;
                            // dispatch = false skips the call, so V0 = 0 is the result.
                            if (c.A1 == c.V0) {
                                c.V1 = c.A0 & 0xff;
                                c.V0 = 0x0;
                                dispatch = false;
                            } else {
                                // Any other byte below 65 becomes byte + 0x821f; 0x30 gives
                                // 0x824f.
                                c.V1 = c.A0 & 0xff;
                                c.V0 = 0x821f;
                                c.V1 = c.V1 + c.V0;
                                if (c.A2 != 0) {
                                    c.A0 = c.V1;
                                } else {
                                    c.A0 = c.V1;
                                    c.A0 = c.V1 + 0x1;
                                }
                            }
                        }
                    }
                }
            }
        }
        if (dispatch) {
            // The routine's address is read from 0x8003C800 (0x80040000 - 14336). Masking A0 to 16
            // bits turns the wrapped subtractions above into codes such as 0x8281.
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 14336);
            c.A0 = c.A0 & 0xffff;
            c.A1 = 0x0;
            c.RA = 0x801b1288;
            Dispatcher.Call(c, m, c.V0);
        }
        // RA was saved on every branch, so it is restored here whether or not the call happened.
        c.RA = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 0x18;
    }
    
    /// <summary>
    /// Recompiled function 'func_801B1298_st0'
    /// </summary>
    /// <remarks>
    /// <para>Entrypoint 0x801b1298</para>
    /// </remarks>
    // Used relocations; R_MIPS_HI16, R_MIPS_LO16, R_MIPS_26
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B1298_st0(CpuContext c, IMemory m) {
        // The body runs only when the hook returns true; when it returns false, the state, timers
        // and scroll are left unchanged for this call.
        if (!PreHook.Run(ScriptFunctions_st0.func_801B1298_st0, c, m)) {
            return;
        }
        
        func_801B1298_st0_Impl(c, m);
    }
    
    /// <summary>
    /// Actual body of previously detected recompiled function 'func_801B1298'
    /// </summary>
    /// <remarks>
    /// <para>Entrypoint 0x801b1298</para>
    /// </remarks>
    // Used relocations; R_MIPS_HI16, R_MIPS_LO16, R_MIPS_26
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B1298_st0_Impl(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // tail stays true except when state 1 consumes a byte 0, 1 or 2. When it is true, the
        // timer, row-clear and scroll step at the end runs.
        bool tail = true;
        // Saves S0-S4 and RA in a 72-byte frame. S0 keeps the A0 object until the tail, which
        // reuses it for 0x801c24de.
        c.SP = c.SP - 72;
        a.WriteU32(c.SP + 48, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 68, c.RA);
        a.WriteU32(c.SP + 64, c.S4);
        a.WriteU32(c.SP + 60, c.S3);
        a.WriteU32(c.SP + 56, c.S2);
        a.WriteU32(c.SP + 52, c.S1);
        // The state halfword at S0+0x2c selects the work. 1 consumes stream bytes, 0 sets up and
        // draws the first line, and 7 advances the row; 2 and other values only run the tail.
        c.V1 = a.ReadU16(c.S0 + 0x2c);
        c.V0 = 0x1;
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            c.A3 = 0x801c0000;
            c.A3 = c.A3 + 0x24da;
            c.V0 = a.ReadU16(c.A3);
            // State 1 reads only while the flag at 0x801c24da is nonzero. The tail sets it each
            // time it clears a new row, and bytes 1 and 2 clear it again, so each cleared row
            // takes bytes until one of those appears.
            if (c.V0 != 0) {
                bool printChar = false;
                // 0x24da - 0xe = 0x801c24cc is the stream pointer. It moves past the byte before
                // the byte is examined.
                c.A1 = a.ReadU32(c.A3 - 0xe);
                c.V0 = c.A1 + 0x1;
                a.WriteU32(c.A3 - 0xe, c.V0);
                c.A2 = a.ReadU8(c.A1);
                c.V0 = 0x1;
                c.V1 = c.A2 & 0xffff;
                // Byte 1 takes one operand byte, so the pointer moves 2 in all. x at 0x24d4
                // becomes operand + 0x24d6, and the row at 0x24d8 rises by 1, wrapping from 16 to
                // 0. Operand 0x10 with base 0x200 gives x = 0x210.
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    c.V0 = c.A1 + 0x2;
                    a.WriteU32(c.A3 - 0xe, c.V0);
                    c.V1 = a.ReadU8(c.A1 + 0x1);
                    c.A0 = 0x801c0000;
                    c.A0 = a.ReadU16(c.A0 + 0x24d6);
                    c.V0 = 0x801c0000;
                    c.V0 = a.ReadU16(c.V0 + 0x24d8);
                    c.V1 = c.V1 + c.A0;
                    c.V0 = c.V0 + 0x1;
                    c.At = 0x801c0000;
                    a.WriteU16(c.At + 0x24d8, (ushort)c.V0);
                    c.V0 = (c.V0 << 16);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 16) ? 1u : 0u;
                    c.At = 0x801c0000;
                    a.WriteU16(c.At + 0x24d4, (ushort)c.V1);
                    if (c.V0 == 0) {
                        c.At = 0x801c0000;
                        a.WriteU16(c.At + 0x24d8, (ushort)0);
                    }
                    a.WriteU16(c.A3, (ushort)0);
                    tail = false;
                } else {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0) {
                        // Byte 0 switches the object to state 7. The flag is left set, so state 7
                        // bumps the row on the next call.
                        if (c.V1 == 0) {
                            c.V0 = 0x7;
                            a.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
                            tail = false;
                        } else {
                            c.V0 = 0x7;
                            printChar = true;
                        }
                    } else {
                        // Byte 2 updates the operand, x and row as byte 1 does, then opens room in
                        // the list at the new row.
                        c.V0 = 0x2;
                        if (c.V1 == c.V0) {
                            c.V0 = c.A1 + 0x2;
                            a.WriteU32(c.A3 - 0xe, c.V0);
                            c.V1 = a.ReadU8(c.A1 + 0x1);
                            c.A0 = 0x801c0000;
                            c.A0 = a.ReadU16(c.A0 + 0x24d6);
                            c.V0 = 0x801c0000;
                            c.V0 = a.ReadU16(c.V0 + 0x24d8);
                            c.V1 = c.V1 + c.A0;
                            c.V0 = c.V0 + 0x1;
                            c.At = 0x801c0000;
                            a.WriteU16(c.At + 0x24d8, (ushort)c.V0);
                            c.V0 = (c.V0 << 16);
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = ((int)c.V0 < 16) ? 1u : 0u;
                            c.At = 0x801c0000;
                            a.WriteU16(c.At + 0x24d4, (ushort)c.V1);
                            if (c.V0 != 0) {
                                c.A1 = 0x0;
                            } else {
                                c.A1 = 0x0;
                                c.At = 0x801c0000;
                                a.WriteU16(c.At + 0x24d8, (ushort)0);
                            }
                            // Follows 2 * row links from the head at 0x801c24e0, since each pass
                            // loads two links. Row 3 follows 6 links, reaching the first entry of
                            // that row pair, whose +0xa becomes the threshold.
                            c.V0 = 0x801c0000;
                            c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x24d8);
                            c.A0 = a.ReadU32(c.A3 + 0x6);
                            if ((int)c.V0 > 0) {
                                c.V1 = c.V0;
                                c.A1 = c.A1 + 0x1;
                                while (true) {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.A0 = a.ReadU32(c.A0);
                                    c.V0 = ((int)c.A1 < (int)c.V1) ? 1u : 0u;
                                    c.A0 = a.ReadU32(c.A0);
                                    if (c.V0 == 0) {
                                        break;
                                    }
                                    c.A1 = c.A1 + 0x1;
                                }
                                c.A1 = c.A1 + 0x1;
                                c.A1 = c.A1 - 1;
                            }
                            // Walks from the head to a zero link; each entry whose +0xa is at or
                            // above the threshold gets 22 added there and to its byte at +0x13. A
                            // zero head skips the walk.
                            c.V0 = a.ReadU16(c.A0 + 0xa);
                            c.A0 = 0x801c0000;
                            c.A0 = a.ReadU32(c.A0 + 0x24e0);
                            if (c.A0 == 0) {
                                c.V0 = (c.V0 << 16);
                            } else {
                                c.V0 = (c.V0 << 16);
                                c.A2 = (uint)((int)c.V0 >> 16);
                                do {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.V0 = (uint)(short)a.ReadU16(c.A0 + 0xa);
                                    c.A1 = c.V0;
                                    c.V0 = ((int)c.V0 < (int)c.A2) ? 1u : 0u;
                                    if (c.V0 != 0) {
                                        c.V0 = c.A1 + 0x16;
                                    } else {
                                        c.V0 = c.A1 + 0x16;
                                        c.V1 = a.ReadU8(c.A0 + 0x13);
                                        a.WriteU16(c.A0 + 0xa, (ushort)c.V0);
                                        c.V1 = c.V1 + 0x16;
                                        a.WriteU8(c.A0 + 0x13, (byte)c.V1);
                                    }
                                    c.A0 = a.ReadU32(c.A0);
                                } while (c.A0 != 0);
                            }
                            // Clears the flag and adds 0x58 to the timer byte at 0x24de, which
                            // wraps modulo 256, and 22 to 0x24dc.
                            c.V0 = 0x801c0000;
                            c.V0 = c.V0 + 0x24de;
                            c.At = 0x801c0000;
                            a.WriteU16(c.At + 0x24da, (ushort)0);
                            c.V1 = a.ReadU8(c.V0);
                            c.A0 = 0x801c0000;
                            c.A0 = a.ReadU16(c.A0 + 0x24dc);
                            c.V1 = c.V1 + 0x58;
                            c.A0 = c.A0 + 0x16;
                            a.WriteU8(c.V0, (byte)c.V1);
                            c.At = 0x801c0000;
                            a.WriteU16(c.At + 0x24dc, (ushort)c.A0);
                            tail = false;
                        } else {
                            c.V0 = c.A1 + 0x2;
                            printChar = true;
                        }
                    }
                }
                // Any other byte goes through func_801B11E8. A zero result only moves x by 2;
                // otherwise LoadTPage uploads the returned address.
                if (printChar) {
                    c.A0 = c.A2;
                    c.RA = 0x801b1648;
                    func_801B11E8(c, m);
                    c.A0 = c.V0;
                    if (c.A0 == 0) {
                        c.A1 = 0x0;
                        c.V1 = 0x801c0000;
                        c.V1 = c.V1 + 0x24d4;
                        c.V0 = a.ReadU16(c.V1);
                        c.V0 = c.V0 + 0x2;
                        a.WriteU16(c.V1, (ushort)c.V0);
                    } else {
                        // Arguments five to seven go on the stack at SP+16, +20 and +24 after the
                        // four in registers. The call gets x = 0x24d4, y = row * 16, width 12 and
                        // height 16, and x then moves by 3.
                        c.A1 = 0x0;
                        c.A2 = 0x0;
                        c.V0 = 0xc;
                        a.WriteU32(c.SP + 20, c.V0);
                        c.V0 = 0x10;
                        a.WriteU32(c.SP + 24, c.V0);
                        c.V0 = 0x801c0000;
                        c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x24d8);
                        c.A3 = 0x801c0000;
                        c.A3 = (uint)(short)a.ReadU16(c.A3 + 0x24d4);
                        // y is row << 4 masked to 16 bits, so row 5 gives 80.
                        c.V0 = (c.V0 << 4);
                        c.V0 = c.V0 & 0xffff;
                        a.WriteU32(c.SP + 16, c.V0);
                        c.RA = 0x801b1688;
                        SoTN_main.LoadTPage(c, m);
                        c.V0 = 0x801c0000;
                        c.V0 = a.ReadU16(c.V0 + 0x24d4);
                        c.V0 = c.V0 + 0x3;
                        c.At = 0x801c0000;
                        a.WriteU16(c.At + 0x24d4, (ushort)c.V0);
                    }
                    // If x - base - 0x38, taken as 16 bits, is below 8, x gets 8 more: base 0x200
                    // and x 0x239 become 0x241. Any x below base + 0x38 wraps to a large value and
                    // fails the test.
                    c.A0 = 0x801c0000;
                    c.A0 = c.A0 + 0x24d4;
                    c.V1 = a.ReadU16(c.A0);
                    c.V0 = 0x801c0000;
                    c.V0 = a.ReadU16(c.V0 + 0x24d6);
                    c.V0 = c.V1 - c.V0;
                    c.V0 = c.V0 - 0x38;
                    c.V0 = c.V0 & 0xffff;
                    c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = c.V1 + 0x8;
                    } else {
                        c.V0 = c.V1 + 0x8;
                        a.WriteU16(c.A0, (ushort)c.V0);
                    }
                }
            }
        } else {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    // State 0 calls the func_801B101C wrapper with the stream at 0x80182c58. A
                    // zero low byte in the result leaves the state at 0, so a later call tries
                    // again.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x2c58;
                    c.RA = 0x801b130c;
                    func_801B101C(c, m);
                    c.V0 = c.V0 & 0xff;
                    if (c.V0 == 0) {
                        c.A0 = 0x0;
                    } else {
                        c.A0 = 0x0;
                        // S1 = 0x801c24cc (stream pointer), S3 = 0x801c24d8 (row) and S4 =
                        // 0x801bee90 (copy buffer). Fields are reached as S1+0x8 for x, S1+0xa for
                        // base and S1+0xc for row, and as S3-4 for x and S3-2 for base.
                        c.S2 = 0x0;
                        c.A1 = 0x801c0000;
                        c.A1 = c.A1 + 0x24e4;
                        c.S1 = c.A1 - 24;
                        c.S4 = 0x801c0000;
                        c.S4 = c.S4 - 0x1170;
                        c.S3 = c.A1 - 12;
                        // Sets bit 0x800000 in the word at S0+0x34, moves the state from 0 to 1
                        // and copies the index saved at 0x801c24e4 into S0+0x64.
                        c.V0 = a.ReadU32(c.S0 + 0x34);
                        c.V1 = 0x800000;
                        c.V0 = c.V0 | c.V1;
                        a.WriteU32(c.S0 + 0x34, c.V0);
                        c.V0 = a.ReadU16(c.S0 + 0x2c);
                        c.V1 = a.ReadU32(c.A1);
                        c.V0 = c.V0 + 0x1;
                        a.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
                        a.WriteU32(c.S0 + 0x64, c.V1);
                        c.RA = 0x801b135c;
                        // A0 was set to 0, so func_801B1198 clears row 0's rectangle before any
                        // drawing.
                        Dispatcher.Call(c, m, 0x801b1198); /* R_MIPS_26 func_801B1198 */
                        // Draws a whole line in this one call, without the flag. Every byte up to
                        // the first 1 is mapped and drawn, 0 and 2 included. The 1 and its operand
                        // then set x and raise the row, with no wrap at 16.
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A0 = a.ReadU32(c.S1);
                            c.V0 = c.A0 + 0x1;
                            a.WriteU32(c.S1, c.V0);
                            c.A2 = a.ReadU8(c.A0);
                            c.V0 = 0x1;
                            c.V1 = c.A2 & 0xffff;
                            if (c.V1 == c.V0) {
                                c.V0 = c.A0 + 0x2;
                                a.WriteU32(c.S1, c.V0);
                                c.V0 = a.ReadU8(c.A0 + 0x1);
                                c.V1 = a.ReadU16(c.S1 + 0xc);
                                c.A0 = a.ReadU16(c.S1 + 0xa);
                                c.V1 = c.V1 + 0x1;
                                c.V0 = c.V0 + c.A0;
                                a.WriteU16(c.S1 + 0x8, (ushort)c.V0);
                                a.WriteU16(c.S1 + 0xc, (ushort)c.V1);
                                break;
                            }
                            c.V0 = c.A0 + 0x2;
                            c.A0 = c.A2;
                            c.RA = 0x801b1388;
                            func_801B11E8(c, m);
                            c.A0 = c.V0;
                            // A zero code moves x by 2, or by 10 in all if that lands 0x38-0x3f
                            // past the base.
                            if (c.A0 == 0) {
                                c.V1 = c.S2 & 0xffff;
                                c.A0 = a.ReadU16(c.S1 + 0x8);
                                c.V0 = a.ReadU16(c.S1 + 0xa);
                                c.V1 = c.A0 + 0x2;
                                c.V0 = c.V1 - c.V0;
                                c.V0 = c.V0 - 0x38;
                                c.V0 = c.V0 & 0xffff;
                                c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
                                if (c.V0 == 0) {
                                    a.WriteU16(c.S1 + 0x8, (ushort)c.V1);
                                } else {
                                    a.WriteU16(c.S1 + 0x8, (ushort)c.V1);
                                    c.V0 = c.A0 + 0xa;
                                    a.WriteU16(c.S1 + 0x8, (ushort)c.V0);
                                }
                            } else {
                                // Copies 48 halfwords from the returned address into slot S2 of
                                // the buffer, each slot 96 bytes (S2 * 3 << 5), and uploads the
                                // copy. S2 = 2 uses 0x801bef50.
                                c.V1 = c.S2 & 0xffff;
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 5;
                                c.V1 = c.V0 + c.S4;
                                c.A1 = 0x0;
                                while (true) {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.V0 = a.ReadU16(c.A0);
                                    c.A0 = c.A0 + 0x2;
                                    c.A1 = c.A1 + 0x1;
                                    a.WriteU16(c.V1, (ushort)c.V0);
                                    c.V0 = ((int)c.A1 < 48) ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        break;
                                    }
                                    c.V1 = c.V1 + 0x2;
                                }
                                c.V1 = c.V1 + 0x2;
                                c.V0 = c.S2 & 0xffff;
                                c.A0 = c.V0 << 1;
                                c.A0 = c.A0 + c.V0;
                                c.A0 = c.A0 << 5;
                                c.A0 = c.A0 + c.S4;
                                c.A1 = 0x0;
                                c.A2 = 0x0;
                                c.V0 = 0xc;
                                a.WriteU32(c.SP + 20, c.V0);
                                c.V0 = 0x10;
                                a.WriteU32(c.SP + 24, c.V0);
                                // Uses the same upload arguments as state 1. x then moves by 3, or
                                // by 11 when it lands 0x38-0x3f past the base.
                                c.V0 = (uint)(short)a.ReadU16(c.S3);
                                c.A3 = (uint)(short)a.ReadU16(c.S3 - 4);
                                c.V0 = (c.V0 << 4);
                                c.V0 = c.V0 & 0xffff;
                                a.WriteU32(c.SP + 16, c.V0);
                                c.RA = 0x801b1408;
                                SoTN_main.LoadTPage(c, m);
                                c.A0 = a.ReadU16(c.S3 - 4);
                                c.V0 = a.ReadU16(c.S3 - 2);
                                c.V1 = c.A0 + 0x3;
                                c.V0 = c.V1 - c.V0;
                                c.V0 = c.V0 - 0x38;
                                c.V0 = c.V0 & 0xffff;
                                c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
                                if (c.V0 == 0) {
                                    a.WriteU16(c.S3 - 4, (ushort)c.V1);
                                } else {
                                    a.WriteU16(c.S3 - 4, (ushort)c.V1);
                                    c.V0 = c.A0 + 0xb;
                                    a.WriteU16(c.S3 - 4, (ushort)c.V0);
                                }
                                // S2 counts only uploaded images, so bytes with a zero code take
                                // no buffer slot.
                                c.S2 = c.S2 + 0x1;
                            }
                        }
                    }
                }
            } else {
                c.V0 = 0x2;
                if (c.V1 == c.V0) {
                    c.V0 = 0x7;
                } else {
                    c.V0 = 0x7;
                    // State 7 moves the row by one, wrapping at 16, and clears the flag, but only
                    // while the flag is set. It never changes the state itself.
                    if (c.V1 == c.V0) {
                        c.V1 = 0x801c0000;
                        c.V1 = c.V1 + 0x24da;
                        c.V0 = a.ReadU16(c.V1);
                        if (c.V0 != 0) {
                            c.V0 = 0x801c0000;
                            c.V0 = a.ReadU16(c.V0 + 0x24d8);
                            c.V0 = c.V0 + 0x1;
                            c.At = 0x801c0000;
                            a.WriteU16(c.At + 0x24d8, (ushort)c.V0);
                            c.V0 = (c.V0 << 16);
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = ((int)c.V0 < 16) ? 1u : 0u;
                            if (c.V0 == 0) {
                                c.At = 0x801c0000;
                                a.WriteU16(c.At + 0x24d8, (ushort)0);
                            }
                            a.WriteU16(c.V1, (ushort)0);
                        }
                    }
                }
            }
        }
        // When the timer byte at 0x24de is 0 on entry, the current row's rectangle is cleared, the
        // flag is set and the timer reloads with 0x58. After the decrement below, it is 0 on entry
        // again 88 calls later.
        if (tail) {
            c.S0 = 0x801c0000;
            c.S0 = c.S0 + 0x24de;
            c.V0 = a.ReadU8(c.S0);
            if (c.V0 == 0) {
                c.A0 = 0x801c0000;
                // A0 carries the sign-extended row, so func_801B1198 clears y = row * 16.
                c.A0 = (uint)(short)a.ReadU16(c.A0 + 0x24d8);
                c.RA = 0x801b1794;
                Dispatcher.Call(c, m, 0x801b1198); /* R_MIPS_26 func_801B1198 */
                c.V0 = 0x1;
                c.At = 0x801c0000;
                a.WriteU16(c.At + 0x24da, (ushort)c.V0);
                c.V0 = 0x58;
                a.WriteU8(c.S0, (byte)c.V0);
            }
            // 0x24df gates the scroll. At 0 every entry moves; then it is set to 4 and the
            // decrement leaves 3, so the scroll happens on one call in four.
            c.V0 = a.ReadU8(c.S0);
            c.V1 = 0x801c0000;
            c.V1 = a.ReadU8(c.V1 + 0x24df);
            c.V0 = c.V0 - 0x1;
            if (c.V1 != 0) {
                a.WriteU8(c.S0, (byte)c.V0);
            } else {
                a.WriteU8(c.S0, (byte)c.V0);
                c.A0 = 0x801c0000;
                c.A0 = a.ReadU32(c.A0 + 0x24e0);
                c.A1 = 0x0;
                c.A3 = 0xffffffea;
                c.A2 = c.S0 - 0x2;
                // Walks 32 links from the head and lowers each +0xa by 1. An entry that reaches
                // -22 (0xffffffea) is moved to 0x24dc - its byte at +0x13 + 0x14a, and +0x13 takes
                // the byte at 0x24dc. With 0x24dc = 22 and +0x13 = 0, that gives 352.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.A0 + 0xa);
                    c.V0 = c.V0 - 0x1;
                    a.WriteU16(c.A0 + 0xa, (ushort)c.V0);
                    c.V0 = (c.V0 << 16);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != c.A3) {
                        c.A1 = c.A1 + 0x1;
                    } else {
                        c.A1 = c.A1 + 0x1;
                        c.V0 = a.ReadU8(c.A0 + 0x13);
                        c.V1 = a.ReadU16(c.A2);
                        c.V1 = c.V1 - c.V0;
                        c.V1 = c.V1 + 0x14a;
                        a.WriteU16(c.A0 + 0xa, (ushort)c.V1);
                        c.V0 = a.ReadU8(c.A2);
                        a.WriteU8(c.A0 + 0x13, (byte)c.V0);
                    }
                    c.A0 = a.ReadU32(c.A0);
                    c.V0 = ((int)c.A1 < 32) ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = 0x4;
                }
                c.V0 = 0x4;
                c.At = 0x801c0000;
                a.WriteU8(c.At + 0x24df, (byte)c.V0);
            }
            // This decrement runs on every tail pass. It starts from at least 1 here, so the byte
            // never wraps.
            c.V1 = 0x801c0000;
            c.V1 = c.V1 + 0x24df;
            c.V0 = a.ReadU8(c.V1);
            c.V0 = c.V0 - 0x1;
            a.WriteU8(c.V1, (byte)c.V0);
        }
        // Restores RA and S0-S4 from the frame and releases the 72 bytes.
        c.RA = a.ReadU32(c.SP + 68);
        c.S4 = a.ReadU32(c.SP + 64);
        c.S3 = a.ReadU32(c.SP + 60);
        c.S2 = a.ReadU32(c.SP + 56);
        c.S1 = a.ReadU32(c.SP + 52);
        c.S0 = a.ReadU32(c.SP + 48);
        c.SP = c.SP + 0x48;
    }
    
    /// <summary>
    /// Recompiled function 'Random'
    /// </summary>
    // Used relocations; R_MIPS_HI16, R_MIPS_LO16
    /// <param name="c">Context</param>
    /// <param name="m">Memory interface</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_st0(CpuContext c, IMemory m) {
        // Steps a 32-bit seed at 0x800978b8 as seed * 0x01010101 + 1; the shift-adds multiply by
        // 257 then by 65537, modulo 2^32. It returns the top 8 bits, 0-255, in V0. Seed 1 becomes
        // 0x01010102 and returns 1; seed 0 becomes 1 and returns 0.
        PSMemory a = (PSMemory)m;
        c.V1 = 0x80090000;
        c.V1 = a.ReadU32(c.V1 + 0x78b8);
        c.V0 = (c.V1 << 8);
        c.V0 = c.V0 + c.V1;
        c.V1 = (c.V0 << 16);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1;
        c.At = 0x80090000;
        a.WriteU32(c.At + 0x78b8, c.V0);
        c.V0 = c.V0 >> 24;
    }
    
    /// <summary>
    /// Recompiled function 'Update_st0'
    /// </summary>
    /// <param name="c">Context</param>
    /// <param name="m">Memory interface</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_st0(CpuContext c, IMemory m) {
        // The pre-hook here is WidescreenPatch.UpdateWide rather than a script entry, and
        // Update_st0_Impl runs only when it returns true.
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) {
            return;
        }
        Update_st0_Impl(c, m);
    }
}
