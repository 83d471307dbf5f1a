/*
 * Draws one character from a byte string into a 16-row buffer whose rows lie a fixed stride apart,
 * then advances a shared 16-bit horizontal offset. The method reads one or two bytes and turns
 * them into a 16-bit code. It asks a routine, called through a function pointer read from memory,
 * for a 16-row by 6-byte source buffer. It strips empty leading columns from that buffer and
 * measures the used width. It copies all 96 bytes to the destination at the current offset. It
 * returns, in V0, the string pointer moved past the bytes it consumed.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled {
    public static unsafe partial class SoTN_rbo6 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_BlitChar(CpuContext c, IMemory m) {
            // Callee-saved S0–S5 and RA are spilled into a 48-byte frame. The arguments are parked
            // in S1 (string pointer), S2 (pointer to the 16-bit offset), S4 (destination base) and
            // S5 (row stride). The epilogue reloads the same slots, so both sides must change
            // together.
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 48;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 32, c.S4);
            c.S4 = c.A2;
            mem.WriteU32(c.SP + 40, c.RA);
            mem.WriteU32(c.SP + 36, c.S5);
            mem.WriteU32(c.SP + 28, c.S3);
            mem.WriteU32(c.SP + 16, c.S0);
            c.A0 = mem.ReadU8(c.S1 + 0);
            c.S1 = c.S1 + 1;
            c.S3 = 0;
            // One unsigned compare covers 97..122: bytes below 97 wrap to huge values and fail the
            // < 26 test.
            c.V0 = c.A0 - 97;
            c.V0 = (uint)(c.V0 < 26 ? 1 : 0);
            c.S5 = c.A3;
            if (c.V0 != 0) {
                // The subtraction wraps, and the mask at the S0 step keeps 16 bits. For example,
                // 97 gives 97 − 32224, which masks to 33409, and 65 gives 33376.
                c.A0 = c.A0 - 32224;
            } else {
                c.V0 = c.A0 - 65;
                c.V0 = c.V0 & 65535;
                c.V0 = (uint)(c.V0 < 26 ? 1 : 0);
                c.V1 = c.A0 & 65535;
                if (c.V0 != 0) {
                    c.A0 = c.A0 - 32225;
                } else {
                    // An ASCII space maps to the code 33088. It also gets 2 extra width through
                    // S3.
                    c.V0 = 32;
                    if (c.V1 == c.V0) {
                        c.V0 = c.A0 << 8;
                        c.A0 = 33088;
                        c.S3 = 2;
                    } else {
                        // Any other byte is the high half of a two-byte code. The next byte is
                        // joined as the low half and consumed, and a two-byte 33088 gets the same
                        // extra width as a space.
                        c.V0 = c.A0 << 8;
                        c.V1 = mem.ReadU8(c.S1);
                        c.A0 = c.V1 | c.V0;
                        c.V1 = c.A0 & 65535;
                        c.V0 = 33088;
                        c.S1 = c.S1 + 1;
                        if (c.V1 == c.V0) {
                            c.S3 = 2;
                        }
                    }
                }
            }
            c.S0 = c.A0 & 65535;
            c.V0 = 33128;
            c.A0 = c.S0;
            // The code 33128 makes the returned pointer skip two further string bytes.
            if (c.S0 == c.V0) {
                c.S1 = c.S1 + 2;
            }
            // A0 holds the 16-bit code and A1 holds 1. The pointer returned in V0 is kept in T1 as
            // the 16×6 source buffer.
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14336);
            c.A1 = 1;
            c.RA = 2149233592;
            Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = 33088;
            c.V1 = 16;
            // Unless the code is 33088, this shifts every row left one byte whenever column 0 is
            // zero in all 16 rows. Bytes 1..5 move to 0..4 and byte 5 is cleared, and the test
            // repeats until column 0 holds data.
            while (true) {
                Interrupts.Poll(c, m);
                if (c.A0 == c.T2) {
                    c.T0 = 0;
                    break;
                }
                c.T0 = 0;
                c.A1 = c.T1;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.A1);
                    if (c.V0 != 0) {
                        break;
                    }
                    c.T0 = c.T0 + 1;
                    c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                    c.A1 = c.A1 + 6;
                    if (c.V0 == 0) {
                        break;
                    }
                }
                // T0 below 16 means a row with a nonzero first byte was found, so no shift
                // happens.
                if (c.T0 != c.V1) {
                    c.T0 = 0;
                    break;
                }
                c.T0 = 0;
                c.A3 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A2 = c.T1 + c.A3;
                    c.A1 = 0;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU8(c.A2 + 1);
                        c.A1 = c.A1 + 1;
                        mem.WriteU8(c.A2, (byte)c.V0);
                        c.V0 = (uint)((int)c.A1 < 5 ? 1 : 0);
                        c.A2 = c.A2 + 1;
                        if (c.V0 == 0) {
                            break;
                        }
                    }
                    mem.WriteU8(c.A2, 0);
                    c.T0 = c.T0 + 1;
                    c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                    c.A3 = c.A3 + 6;
                    if (c.V0 == 0) {
                        break;
                    }
                }
            }
            c.T0 = 0;
            c.A0 = 0;
            c.A2 = 0;
            // The loop leaves A0 at the highest column index, 0..5, holding a nonzero byte in any
            // row. An all-zero buffer leaves it at 0.
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0;
                c.V1 = c.A2;
                c.V0 = c.V1 + c.A1;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = c.T1 + c.V0;
                    c.V0 = mem.ReadU8(c.V0);
                    if (c.V0 != 0) {
                        c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.A0 = c.A1;
                        }
                    } else {
                        c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
                    }
                    c.A1 = c.A1 + 1;
                    c.V0 = (uint)((int)c.A1 < 6 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = c.V1 + c.A1;
                }
                c.V0 = c.V1 + c.A1;
                c.T0 = c.T0 + 1;
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A2 = c.A2 + 6;
            }
            c.A2 = c.A2 + 6;
            c.T0 = 0;
            c.V1 = c.A0;
            // The loop scans that last column for a byte with its high nibble set. If it finds
            // one, the width is the index plus one.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V1;
                c.V0 = mem.ReadU8(c.V0);
                c.V0 = c.V0 & 240;
                if (c.V0 != 0) {
                    c.V0 = 16;
                    break;
                }
                c.T0 = c.T0 + 1;
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                c.V1 = c.V1 + 6;
                if (c.V0 == 0) {
                    c.V0 = 16;
                    break;
                }
            }
            if (c.T0 != c.V0) {
                c.A0 = c.A0 + 1;
            }
            // Widths below 6 get one more byte. For example, last column 3 with a high nibble set
            // gives 4, and then 5.
            c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0);
            c.T0 = 0;
            if (c.V0 != 0) {
                c.A0 = c.A0 + 1;
            }
            // Only the low 16 bits of the stride are used. A1 accumulates it so each source row
            // lands one stride further down.
            c.A3 = c.S5 & 65535;
            c.A1 = 0;
            // The destination is S4 plus the current 16-bit offset plus the accumulated stride.
            // The offset is re-read each row, so it is not advanced until all 16 rows are written.
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1;
                c.V0 = mem.ReadU16(c.S2);
                c.T0 = c.T0 + 1;
                c.V0 = c.V0 + c.A1;
                c.A2 = c.S4 + c.V0;
                mem.WriteU8(c.A2, (byte)c.V1);
                c.A2 = c.A2 + 1;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1;
                c.A1 = c.A1 + c.A3;
                mem.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 1;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1;
                mem.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 1;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1;
                mem.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 1;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1;
                mem.WriteU8(c.A2, (byte)c.V0);
                c.V0 = mem.ReadU8(c.T1);
                mem.WriteU8(c.A2 + 1, (byte)c.V0);
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.T1 = c.T1 + 1;
            }
            c.T1 = c.T1 + 1;
            // The consumed-string pointer becomes the return value in V0.
            c.V0 = c.S1;
            c.V1 = mem.ReadU16(c.S2);
            // The offset grows by the measured width plus the extra 2 for a space code. The write
            // truncates to 16 bits, so it wraps past 65535.
            c.A0 = c.A0 + c.S3;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16(c.S2, (ushort)c.V1);
            c.RA = mem.ReadU32(c.SP + 40);
            c.S5 = mem.ReadU32(c.SP + 36);
            c.S4 = mem.ReadU32(c.SP + 32);
            c.S3 = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 48;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AB5A0_rbo6(CpuContext c, IMemory m) {
            // If PreHook.Run returns false, the implementation is skipped. Otherwise it runs with
            // the same context and memory.
            if (!PreHook.Run(
                Recompiled.Translation.ScriptFunctions_rbo6.func_801AB5A0_rbo6,
                c, m))
                return;
            func_801AB5A0_rbo6_Impl(c, m);
        }

    }
}
