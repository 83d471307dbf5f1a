/*
 * Sends a command byte through byte ports and, by default, waits for a status byte to become
 * nonzero before copying an 8-byte reply to the caller. The port addresses are kept as words at
 * the constant 2147680256 (called base below) plus 11624 to 11640, and the command's parameter
 * count comes from a per-command table. CD_cw does the whole exchange. func_8001A860,
 * func_8001A8F0 and func_8001A91C resume its wait loop partway through and leave through its
 * 80-byte frame, so they depend on the registers and stack that CD_cw set up. CD_flush drains a
 * port's low status bits and resets the status bytes at base+11648 to 11650. CD_vol writes four
 * caller bytes to the ports in a fixed order.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_main {
        /// <summary>
        /// Issues command A0 (low byte only) with parameters at A1, copies the 8-byte reply to A2
        /// when A2 is nonzero, and skips the wait when A3 is nonzero. V0 ends as 0 for a finished
        /// or unwaited command, and as -2 when the command needs parameters but A1 is zero. It ends
        /// as -1 on timeout or when the final status byte is 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CD_cw(CpuContext c, IMemory m) {
            // The cast requires m to be a PSMemory; any other IMemory throws InvalidCastException
            // here.
            PSMemory a = (PSMemory)m;
            c.V0 = 2147680256u;
            // The word at base+10928 is a print level, checked twice: at 2 or more each command is
            // printed, and above zero a missing-parameter error is printed.
            c.V0 = a.ReadU32(c.V0 + 10928u);
            // Opens an 80-byte frame and saves RA and S0 to S7 at SP+40 through SP+72, the same
            // slots that the shared exit and the re-entry routines read back.
            c.SP = c.SP - 80u;
            a.WriteU32(c.SP + 60u, c.S5);
            // The arguments move into S registers so they survive the calls below: S5 holds the
            // parameter pointer, S7 the reply buffer, S0 the no-wait flag and S3 the command.
            c.S5 = c.A1;
            a.WriteU32(c.SP + 68u, c.S7);
            c.S7 = c.A2;
            a.WriteU32(c.SP + 40u, c.S0);
            c.S0 = c.A3;
            a.WriteU32(c.SP + 52u, c.S3);
            c.S3 = c.A0;
            a.WriteU32(c.SP + 72u, c.RA);
            a.WriteU32(c.SP + 64u, c.S6);
            a.WriteU32(c.SP + 56u, c.S4);
            a.WriteU32(c.SP + 48u, c.S2);
            // The compare is signed, so a negative print level also counts as below 2.
            c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                a.WriteU32(c.SP + 44u, c.S1);
            } else {
                a.WriteU32(c.SP + 44u, c.S1);
                // The command byte times 4 indexes a word table at base+10952; for command 14 the
                // entry read is at base+11008.
                c.V0 = c.S3 & 255u;
                c.V0 = c.V0 << 2;
                c.At = 2147680256u;
                c.At = c.At + c.V0;
                c.A1 = a.ReadU32(c.At + 10952u);
                c.A0 = 2147549184u;
                c.A0 = c.A0 + 1856u;
                c.RA = 2147591880u;
                printf(c, m);
            }
            c.V0 = c.S3 & 255u;
            // V1 keeps the command's byte offset (command*4) for later lookups. The word at
            // base+11496 plus that offset is the command's parameter count, and a nonzero count
            // with a zero A1 ends the call.
            c.V1 = c.V0 << 2;
            c.At = 2147680256u;
            c.At = c.At + c.V1;
            c.V0 = a.ReadU32(c.At + 11496u);
            if (c.V0 == 0u) {
                c.A0 = 0u;
            } else {
                c.A0 = 0u;
                if (c.S5 == 0u) {
                    c.V0 = 2147680256u;
                    c.V0 = a.ReadU32(c.V0 + 10928u);
                    if ((int)c.V0 <= 0) {
                        // 4294967294 is -2 as a signed int, returned through L2 whether or not the
                        // message is printed.
                        c.V0 = 4294967294u;
                        goto L2;
                    }
                    c.V0 = 4294967294u;
                    c.At = 2147680256u;
                    c.At = c.At + c.V1;
                    c.A1 = a.ReadU32(c.At + 10952u);
                    c.A0 = 2147549184u;
                    c.A0 = c.A0 + 1864u;
                    c.RA = 2147591968u;
                    printf(c, m);
                    c.V0 = 4294967294u;
                    goto L2;
                }
            }
            c.A1 = 0u;
            c.RA = 2147591984u;
            // CD_sync is called with A0 and A1 zero before any port is written.
            CD_sync(c, m);
            c.V1 = c.S3 & 255u;
            c.V0 = 2u;
            // Only command 2 copies its first four parameter bytes to base+10944 through
            // base+10947; A0 runs from 0 to 3, and the loop stops when A0 reaches 4.
            if (c.V1 != c.V0) {
                c.A0 = 0u;
            } else {
                c.A0 = 0u;
                c.V1 = c.S5;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU8(c.V1);
                    c.At = 2147680256u;
                    c.At = c.At + c.A0;
                    a.WriteU8(c.At + 10944u, (byte)c.V0);
                    c.A0 = c.A0 + 1u;
                    c.V0 = (uint)((int)c.A0 < 4 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.V1 = c.V1 + 1u;
                }
                c.V1 = c.V1 + 1u;
            }
            c.V0 = 2147680256u;
            c.V0 = c.V0 + 11648u;
            // Clearing the status byte at base+11648 makes the wait below spin, because that loop
            // repeats while the byte is zero. CD_flush sets it to 2, and the return value is
            // chosen from its final value.
            a.WriteU8(c.V0, (byte)0);
            c.V0 = c.S3 & 255u;
            c.A0 = c.V0 << 2;
            c.At = 2147680256u;
            c.At = c.At + c.A0;
            // A nonzero word in the table at base+11240 for this command clears the byte at
            // base+11649, which later becomes the first argument of the bit-4 callback.
            c.V0 = a.ReadU32(c.At + 11240u);
            c.V1 = 2147680256u;
            c.V1 = c.V1 + 11240u;
            if (c.V0 != 0u) {
                c.At = 2147680256u;
                a.WriteU8(c.At + 11649u, (byte)0);
            }
            c.V0 = 2147680256u;
            c.V0 = a.ReadU32(c.V0 + 11624u);
            // A zero goes to the port at the address in base+11624 before any parameter byte is
            // sent.
            a.WriteU8(c.V0, (byte)0);
            // base+11240 plus 256 is base+11496, the same parameter-count table tested earlier, so
            // V1 points at this command's count.
            c.V0 = c.V1 + 256u;
            c.V1 = c.A0 + c.V0;
            c.V0 = a.ReadU32(c.V1);
            // The compare is signed, so a count of zero or a negative count sends no bytes.
            if ((int)c.V0 <= 0) {
                c.A0 = 0u;
            } else {
                c.A0 = 0u;
                c.A2 = c.V1;
                c.A1 = c.S5;
                // Each pass sends the next parameter byte to the port at the address in base+11632
                // and re-reads the count through A2. With a count of 3, bytes A1[0], A1[1] and
                // A1[2] are sent in that order.
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = 2147680256u;
                    c.V1 = a.ReadU32(c.V1 + 11632u);
                    c.V0 = a.ReadU8(c.A1);
                    c.A1 = c.A1 + 1u;
                    a.WriteU8(c.V1, (byte)c.V0);
                    c.V0 = a.ReadU32(c.A2);
                    c.A0 = c.A0 + 1u;
                    c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
                } while (c.V0 != 0u);
            }
            c.V0 = 2147680256u;
            c.V0 = a.ReadU32(c.V0 + 11628u);
            c.At = 2147680256u;
            // The command byte is recorded at base+10949 for the timeout message. It is written to
            // the port at the address in base+11628 only after all parameters, keeping the order
            // parameters first, command last.
            a.WriteU8(c.At + 10949u, (byte)c.S3);
            a.WriteU8(c.V0, (byte)c.S3);
            // A nonzero A3 returns 0 right after sending, with no wait and no reply copy.
            if (c.S0 != 0u) {
                c.V0 = 0u;
            } else {
                c.V0 = 0u;
                c.A0 = uint.MaxValue;
                c.RA = 2147592216u;
                // The VSync result for A0 = -1, plus 960, is stored at 2147745792-28040 as a
                // deadline. A pass counter at -28036 starts at 0, and a string address is stored
                // at -28032 for the timeout message.
                VSync(c, m);
                c.V0 = c.V0 + 960u;
                c.A0 = 2147680256u;
                c.A0 = c.A0 + 11648u;
                c.At = 2147745792u;
                a.WriteU32(c.At - 28040u, c.V0);
                c.At = 2147745792u;
                a.WriteU32(c.At - 28036u, 0u);
                c.V1 = a.ReadU8(c.A0);
                c.V0 = 2147549184u;
                c.V0 = c.V0 + 1880u;
                c.At = 2147745792u;
                a.WriteU32(c.At - 28032u, c.V0);
                if (c.V1 == 0u) {
                    // S4 points at a word table used only by the timeout message; S2 is the status
                    // byte at base+11648 and S6 the byte after it.
                    c.S4 = 2147680256u;
                    c.S4 = c.S4 + 11080u;
                    c.S2 = c.A0;
                    c.S6 = c.A0 + 1u;
                    do {
                        Interrupts.Poll(c, m);
                        // Each pass times out if the stored deadline is below the current VSync
                        // result, or if the counter, before this pass's increment, is above
                        // 3932160. On timeout the message and CD_flush run and -1 is returned. For
                        // example, with a deadline of 1000, a VSync result of 1001 times out.
                        c.A0 = uint.MaxValue;
                        c.RA = 2147592296u;
                        VSync(c, m);
                        c.V1 = 2147745792u;
                        c.V1 = a.ReadU32(c.V1 - 28040u);
                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                        if (c.V1 == 0u) {
                            c.V1 = 2147745792u;
                            c.V1 = a.ReadU32(c.V1 - 28036u);
                            c.V0 = c.V1 + 1u;
                            c.At = 2147745792u;
                            a.WriteU32(c.At - 28036u, c.V0);
                            c.V0 = 3932160u;
                            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                            if (c.V0 == 0u) {
                                goto L0;
                            }
                        }
                        c.A0 = 2147549184u;
                        c.A0 = c.A0 + 1700u;
                        c.RA = 2147592376u;
                        puts(c, m);
                        // The message takes five arguments: the string at -28032, the command name
                        // for the byte at base+10949, and the S4 table entries for the bytes at
                        // base+11648 and base+11649. The last entry is passed on the stack at
                        // SP+16.
                        c.A0 = a.ReadU8(c.S2);
                        c.V0 = a.ReadU8(c.S2 + 1u);
                        c.A1 = 2147745792u;
                        c.A1 = a.ReadU32(c.A1 - 28032u);
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.S4;
                        c.A0 = c.A0 << 2;
                        c.V1 = a.ReadU32(c.V0);
                        c.V0 = 2147680256u;
                        c.V0 = a.ReadU8(c.V0 + 10949u);
                        c.A0 = c.A0 + c.S4;
                        c.V0 = c.V0 << 2;
                        a.WriteU32(c.SP + 16u, c.V1);
                        c.At = 2147680256u;
                        c.At = c.At + c.V0;
                        c.A2 = a.ReadU32(c.At + 10952u);
                        c.A3 = a.ReadU32(c.A0);
                        c.A0 = 2147549184u;
                        c.A0 = c.A0 + 1716u;
                        c.RA = 2147592460u;
                        printf(c, m);
                        c.RA = 2147592468u;
                        CD_flush(c, m);
                        c.V0 = uint.MaxValue;
                        goto L1;
                        // L0 marks a pass still within both limits, where V0 = 0 means keep
                        // waiting. The timeout path reaches L1 with -1 and leaves through L2.
                        L0: ;
                        c.V0 = 0u;
                        L1: ;
                        if (c.V0 != 0u) {
                            c.V0 = uint.MaxValue;
                            goto L2;
                        }
                        c.V0 = uint.MaxValue;
                        c.RA = 2147592496u;
                        // When CheckCallback returns nonzero, pending flags are handled here. The
                        // low 2 bits of the port at the address in base+11624 are saved in S1 and
                        // written back once getintr returns 0.
                        CheckCallback(c, m);
                        if (c.V0 != 0u) {
                            c.V0 = 2147680256u;
                            c.V0 = a.ReadU32(c.V0 + 11624u);
                            c.V0 = a.ReadU8(c.V0);
                            c.S1 = c.V0 & 3u;
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.RA = 2147592536u;
                                getintr(c, m);
                                c.S0 = c.V0;
                                // A zero from getintr ends the flag loop; after a nonzero value is
                                // handled, getintr is called again.
                                if (c.S0 == 0u) {
                                    c.V0 = c.S0 & 4u;
                                    break;
                                }
                                // Bit 4 calls the function whose address is at base+10920, if that
                                // word is nonzero, with the byte at base+11649 and the buffer at
                                // 2147745792-28056. Bit 2 calls the one at base+10916 with the
                                // status byte and the buffer at -28064. When both bits are set,
                                // both run in one pass, bit 4 first.
                                c.V0 = c.S0 & 4u;
                                if (c.V0 == 0u) {
                                    c.V0 = c.S0 & 2u;
                                } else {
                                    c.V0 = c.S0 & 2u;
                                    c.V0 = 2147680256u;
                                    c.V0 = a.ReadU32(c.V0 + 10920u);
                                    if (c.V0 != 0u) {
                                        c.A0 = a.ReadU8(c.S6);
                                        c.A1 = 2147745792u;
                                        c.A1 = c.A1 - 28056u;
                                        c.RA = 2147592596u;
                                        Dispatcher.Call(c, m, c.V0);
                                    }
                                    c.V0 = c.S0 & 2u;
                                }
                                if (c.V0 != 0u) {
                                    c.V0 = 2147680256u;
                                    c.V0 = a.ReadU32(c.V0 + 10916u);
                                    if (c.V0 != 0u) {
                                        c.A0 = a.ReadU8(c.S2);
                                        c.A1 = 2147745792u;
                                        c.A1 = c.A1 - 28064u;
                                        c.RA = 2147592648u;
                                        Dispatcher.Call(c, m, c.V0);
                                    }
                                }
                            }
                            c.V0 = 2147680256u;
                            c.V0 = a.ReadU32(c.V0 + 11624u);
                            a.WriteU8(c.V0, (byte)c.S1);
                        }
                        // The wait ends once the status byte at base+11648 is nonzero.
                        c.V0 = a.ReadU8(c.S2);
                    } while (c.V0 == 0u);
                }
                c.V0 = 2147680256u;
                c.V0 = c.V0 + 11648u;
                c.V0 = a.ReadU8(c.V0);
                c.V1 = 2u;
                c.V0 = c.V0 & 255u;
                // A final status of 2 for command 14 stores the first parameter byte at
                // base+10948.
                if (c.V0 != c.V1) {
                    c.A2 = c.S7;
                } else {
                    c.A2 = c.S7;
                    c.V1 = c.S3 & 255u;
                    c.V0 = 14u;
                    if (c.V1 == c.V0) {
                        c.V0 = a.ReadU8(c.S5);
                        c.At = 2147680256u;
                        a.WriteU8(c.At + 10948u, (byte)c.V0);
                    }
                }
                // 2147745792-28064 is the same buffer given to the bit-2 callback; its contents
                // are what is copied into the caller's A2 buffer.
                c.A0 = 2147745792u;
                c.A0 = c.A0 - 28064u;
                if (c.A2 != 0u) {
                    // V1 counts down from 7, and the loop stops after the write that takes it to
                    // -1, so exactly 8 bytes are copied.
                    c.V1 = 7u;
                    c.A1 = uint.MaxValue;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU8(c.A0);
                        c.A0 = c.A0 + 1u;
                        c.V1 = c.V1 - 1u;
                        a.WriteU8(c.A2, (byte)c.V0);
                        if (c.V1 == c.A1) {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                }
                // The status byte becomes the return value: status 5 gives 5^5 = 0, then 0 < 1 =
                // 1, then 0-1 = -1. Status 2 gives 7, then 0, then 0.
                c.V0 = 2147680256u;
                c.V0 = c.V0 + 11648u;
                c.V0 = a.ReadU8(c.V0);
                c.V0 = c.V0 ^ 5u;
                c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
                c.V0 = 0u - c.V0;
            }
            // Shared exit: restores the registers saved at entry and releases the 80-byte frame,
            // with V0 already holding the result.
            L2: ;
            c.RA = a.ReadU32(c.SP + 72u);
            c.S7 = a.ReadU32(c.SP + 68u);
            c.S6 = a.ReadU32(c.SP + 64u);
            c.S5 = a.ReadU32(c.SP + 60u);
            c.S4 = a.ReadU32(c.SP + 56u);
            c.S3 = a.ReadU32(c.SP + 52u);
            c.S2 = a.ReadU32(c.SP + 48u);
            c.S1 = a.ReadU32(c.SP + 44u);
            c.S0 = a.ReadU32(c.SP + 40u);
            c.SP = c.SP + 80u;
        }

        /// <summary>
        /// Resumes CD_cw's wait loop at the timeout test without opening a frame, using CD_cw's S2,
        /// S4 and stack. Within both limits it continues in func_8001A91C. Otherwise it calls puts,
        /// loads the message arguments and hands off to func_8001A8F0, leaving At as base and V0 as
        /// the saved command's byte offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8001A860(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.A0 = uint.MaxValue;
            c.RA = 2147592296u;
            VSync(c, m);
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 28040u);
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 == 0u) {
                c.V1 = 2147745792u;
                c.V1 = a.ReadU32(c.V1 - 28036u);
                c.V0 = c.V1 + 1u;
                c.At = 2147745792u;
                a.WriteU32(c.At - 28036u, c.V0);
                c.V0 = 3932160u;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                // A pass within both limits goes straight to the callback step in func_8001A91C
                // and returns when that does.
                if (c.V0 == 0u) {
                    func_8001A91C(c, m);
                    return;
                }
            }
            c.A0 = 2147549184u;
            c.A0 = c.A0 + 1700u;
            c.RA = 2147592376u;
            puts(c, m);
            c.A0 = a.ReadU8(c.S2);
            c.V0 = a.ReadU8(c.S2 + 1u);
            c.A1 = 2147745792u;
            c.A1 = a.ReadU32(c.A1 - 28032u);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S4;
            c.A0 = c.A0 << 2;
            c.V1 = a.ReadU32(c.V0);
            c.V0 = 2147680256u;
            c.V0 = a.ReadU8(c.V0 + 10949u);
            c.A0 = c.A0 + c.S4;
            c.V0 = c.V0 << 2;
            a.WriteU32(c.SP + 16u, c.V1);
            c.At = 2147680256u;
            func_8001A8F0(c, m);
        }

        /// <summary>
        /// Finishes the timeout message begun by func_8001A860. At plus V0 selects the command
        /// name, A0 must point at the S4 entry for the status byte, and SP+16 must already hold the
        /// second entry. It then calls CD_flush and returns -1 through CD_cw's frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8001A8F0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.At = c.At + c.V0;
            c.A2 = a.ReadU32(c.At + 10952u);
            c.A3 = a.ReadU32(c.A0);
            c.A0 = 2147549184u;
            c.A0 = c.A0 + 1716u;
            c.RA = 2147592460u;
            printf(c, m);
            c.RA = 2147592468u;
            CD_flush(c, m);
            c.V0 = uint.MaxValue;
            if (c.V0 != 0u) {
                c.V0 = uint.MaxValue;
            } else {
                c.V0 = uint.MaxValue;
                c.RA = 2147592496u;
                CheckCallback(c, m);
                if (c.V0 != 0u) {
                    c.V0 = 2147680256u;
                    c.V0 = a.ReadU32(c.V0 + 11624u);
                    c.V0 = a.ReadU8(c.V0);
                    c.S1 = c.V0 & 3u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.RA = 2147592536u;
                        getintr(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0u) {
                            c.V0 = c.S0 & 4u;
                            break;
                        }
                        c.V0 = c.S0 & 4u;
                        if (c.V0 == 0u) {
                            c.V0 = c.S0 & 2u;
                        } else {
                            c.V0 = c.S0 & 2u;
                            c.V0 = 2147680256u;
                            c.V0 = a.ReadU32(c.V0 + 10920u);
                            if (c.V0 != 0u) {
                                c.A0 = a.ReadU8(c.S6);
                                c.A1 = 2147745792u;
                                c.A1 = c.A1 - 28056u;
                                c.RA = 2147592596u;
                                Dispatcher.Call(c, m, c.V0);
                            }
                            c.V0 = c.S0 & 2u;
                        }
                        if (c.V0 != 0u) {
                            c.V0 = 2147680256u;
                            c.V0 = a.ReadU32(c.V0 + 10916u);
                            if (c.V0 != 0u) {
                                c.A0 = a.ReadU8(c.S2);
                                c.A1 = 2147745792u;
                                c.A1 = c.A1 - 28064u;
                                c.RA = 2147592648u;
                                Dispatcher.Call(c, m, c.V0);
                            }
                        }
                    }
                    c.V0 = 2147680256u;
                    c.V0 = a.ReadU32(c.V0 + 11624u);
                    a.WriteU8(c.V0, (byte)c.S1);
                }
                c.V0 = a.ReadU8(c.S2);
                if (c.V0 == 0u) {
                    func_8001A860(c, m);
                    return;
                }
                c.V0 = 2147680256u;
                c.V0 = c.V0 + 11648u;
                c.V0 = a.ReadU8(c.V0);
                c.V1 = 2u;
                c.V0 = c.V0 & 255u;
                if (c.V0 != c.V1) {
                    c.A2 = c.S7;
                } else {
                    c.A2 = c.S7;
                    c.V1 = c.S3 & 255u;
                    c.V0 = 14u;
                    if (c.V1 == c.V0) {
                        c.V0 = a.ReadU8(c.S5);
                        c.At = 2147680256u;
                        a.WriteU8(c.At + 10948u, (byte)c.V0);
                    }
                }
                c.A0 = 2147745792u;
                c.A0 = c.A0 - 28064u;
                if (c.A2 != 0u) {
                    c.V1 = 7u;
                    c.A1 = uint.MaxValue;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU8(c.A0);
                        c.A0 = c.A0 + 1u;
                        c.V1 = c.V1 - 1u;
                        a.WriteU8(c.A2, (byte)c.V0);
                        if (c.V1 == c.A1) {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.V0 = 2147680256u;
                c.V0 = c.V0 + 11648u;
                c.V0 = a.ReadU8(c.V0);
                c.V0 = c.V0 ^ 5u;
                c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
                c.V0 = 0u - c.V0;
            }
            // Reads back CD_cw's saved registers and pops its 80-byte frame, so SP must be exactly
            // as CD_cw left it.
            c.RA = a.ReadU32(c.SP + 72u);
            c.S7 = a.ReadU32(c.SP + 68u);
            c.S6 = a.ReadU32(c.SP + 64u);
            c.S5 = a.ReadU32(c.SP + 60u);
            c.S4 = a.ReadU32(c.SP + 56u);
            c.S3 = a.ReadU32(c.SP + 52u);
            c.S2 = a.ReadU32(c.SP + 48u);
            c.S1 = a.ReadU32(c.SP + 44u);
            c.S0 = a.ReadU32(c.SP + 40u);
            c.SP = c.SP + 80u;
        }

        /// <summary>
        /// Continues the wait loop after a pass within the limits, handling CheckCallback flags as
        /// CD_cw does. While the status byte at base+11648 is still zero it calls func_8001A860
        /// again. Otherwise it copies the reply, applies the command-14 rule and returns -1 for
        /// status 5 or 0 otherwise, unwinding CD_cw's frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8001A91C(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // V0 is zero here, so the callback step below always runs.
            c.V0 = 0u;
            if (c.V0 != 0u) {
                c.V0 = uint.MaxValue;
            } else {
                c.V0 = uint.MaxValue;
                c.RA = 2147592496u;
                CheckCallback(c, m);
                if (c.V0 != 0u) {
                    c.V0 = 2147680256u;
                    c.V0 = a.ReadU32(c.V0 + 11624u);
                    c.V0 = a.ReadU8(c.V0);
                    c.S1 = c.V0 & 3u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.RA = 2147592536u;
                        getintr(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0u) {
                            c.V0 = c.S0 & 4u;
                            break;
                        }
                        c.V0 = c.S0 & 4u;
                        if (c.V0 == 0u) {
                            c.V0 = c.S0 & 2u;
                        } else {
                            c.V0 = c.S0 & 2u;
                            c.V0 = 2147680256u;
                            c.V0 = a.ReadU32(c.V0 + 10920u);
                            if (c.V0 != 0u) {
                                c.A0 = a.ReadU8(c.S6);
                                c.A1 = 2147745792u;
                                c.A1 = c.A1 - 28056u;
                                c.RA = 2147592596u;
                                Dispatcher.Call(c, m, c.V0);
                            }
                            c.V0 = c.S0 & 2u;
                        }
                        if (c.V0 != 0u) {
                            c.V0 = 2147680256u;
                            c.V0 = a.ReadU32(c.V0 + 10916u);
                            if (c.V0 != 0u) {
                                c.A0 = a.ReadU8(c.S2);
                                c.A1 = 2147745792u;
                                c.A1 = c.A1 - 28064u;
                                c.RA = 2147592648u;
                                Dispatcher.Call(c, m, c.V0);
                            }
                        }
                    }
                    c.V0 = 2147680256u;
                    c.V0 = a.ReadU32(c.V0 + 11624u);
                    a.WriteU8(c.V0, (byte)c.S1);
                }
                c.V0 = a.ReadU8(c.S2);
                if (c.V0 == 0u) {
                    // The wait repeats by calling func_8001A860 rather than looping, so each
                    // further pass adds one nested call until the status byte turns nonzero.
                    func_8001A860(c, m);
                    return;
                }
                c.V0 = 2147680256u;
                c.V0 = c.V0 + 11648u;
                c.V0 = a.ReadU8(c.V0);
                c.V1 = 2u;
                c.V0 = c.V0 & 255u;
                if (c.V0 != c.V1) {
                    c.A2 = c.S7;
                } else {
                    c.A2 = c.S7;
                    c.V1 = c.S3 & 255u;
                    c.V0 = 14u;
                    if (c.V1 == c.V0) {
                        c.V0 = a.ReadU8(c.S5);
                        c.At = 2147680256u;
                        a.WriteU8(c.At + 10948u, (byte)c.V0);
                    }
                }
                c.A0 = 2147745792u;
                c.A0 = c.A0 - 28064u;
                if (c.A2 != 0u) {
                    c.V1 = 7u;
                    c.A1 = uint.MaxValue;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU8(c.A0);
                        c.A0 = c.A0 + 1u;
                        c.V1 = c.V1 - 1u;
                        a.WriteU8(c.A2, (byte)c.V0);
                        if (c.V1 == c.A1) {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                }
                // Same status-to-result mapping as in CD_cw: status 5 gives -1, and any other
                // value gives 0.
                c.V0 = 2147680256u;
                c.V0 = c.V0 + 11648u;
                c.V0 = a.ReadU8(c.V0);
                c.V0 = c.V0 ^ 5u;
                c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
                c.V0 = 0u - c.V0;
            }
            c.RA = a.ReadU32(c.SP + 72u);
            c.S7 = a.ReadU32(c.SP + 68u);
            c.S6 = a.ReadU32(c.SP + 64u);
            c.S5 = a.ReadU32(c.SP + 60u);
            c.S4 = a.ReadU32(c.SP + 56u);
            c.S3 = a.ReadU32(c.SP + 52u);
            c.S2 = a.ReadU32(c.SP + 48u);
            c.S1 = a.ReadU32(c.SP + 44u);
            c.S0 = a.ReadU32(c.SP + 40u);
            c.SP = c.SP + 80u;
        }

        /// <summary>
        /// Writes the four bytes at A0 to the ports and returns 0, so A0 must point at four
        /// readable bytes. The value 2, then later 3, goes to the port at base+11624 ahead of each
        /// group. The ports at base+11632 and 11636 each receive two different values, so the order
        /// of the writes decides which byte lands where.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CD_vol(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 2147680256u;
            c.V1 = a.ReadU32(c.V1 + 11624u);
            c.V0 = 2u;
            a.WriteU8(c.V1, (byte)c.V0);
            c.V1 = 2147680256u;
            c.V1 = a.ReadU32(c.V1 + 11632u);
            c.V0 = a.ReadU8(c.A0 + 0u);
            a.WriteU8(c.V1, (byte)c.V0);
            c.V1 = 2147680256u;
            c.V1 = a.ReadU32(c.V1 + 11636u);
            c.V0 = a.ReadU8(c.A0 + 1u);
            a.WriteU8(c.V1, (byte)c.V0);
            c.V1 = 2147680256u;
            c.V1 = a.ReadU32(c.V1 + 11624u);
            c.V0 = 3u;
            a.WriteU8(c.V1, (byte)c.V0);
            c.V1 = 2147680256u;
            c.V1 = a.ReadU32(c.V1 + 11628u);
            c.V0 = a.ReadU8(c.A0 + 2u);
            a.WriteU8(c.V1, (byte)c.V0);
            c.V1 = 2147680256u;
            c.V1 = a.ReadU32(c.V1 + 11632u);
            c.V0 = a.ReadU8(c.A0 + 3u);
            a.WriteU8(c.V1, (byte)c.V0);
            c.V1 = 2147680256u;
            c.V1 = a.ReadU32(c.V1 + 11636u);
            // After the four caller bytes, 32 is written to the port at the address in base+11636.
            c.V0 = 32u;
            a.WriteU8(c.V1, (byte)c.V0);
            c.V0 = 0u;
            return;
        }

        /// <summary>
        /// Empties a pending state, then resets the status bytes. It writes 1 to the port at
        /// base+11624, then reads the low 3 bits of the port at base+11636. While those bits are
        /// nonzero, it writes 1 to base+11624 and 7 to the ports at 11636 and 11632, then reads
        /// again. A zero on the first read skips the loop entirely.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CD_flush(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 2147680256u;
            c.V1 = a.ReadU32(c.V1 + 11624u);
            c.V0 = 1u;
            a.WriteU8(c.V1, (byte)c.V0);
            c.V0 = 2147680256u;
            c.V0 = a.ReadU32(c.V0 + 11636u);
            c.V0 = a.ReadU8(c.V0 + 0u);
            c.V0 = c.V0 & 7u;
            if (c.V0 == 0u) {
                c.V1 = 7u;
            } else {
                c.V1 = 7u;
                c.A0 = 1u;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = 2147680256u;
                    c.V0 = a.ReadU32(c.V0 + 11624u);
                    a.WriteU8(c.V0, (byte)c.A0);
                    c.V0 = 2147680256u;
                    c.V0 = a.ReadU32(c.V0 + 11636u);
                    a.WriteU8(c.V0, (byte)c.V1);
                    c.V0 = 2147680256u;
                    c.V0 = a.ReadU32(c.V0 + 11632u);
                    a.WriteU8(c.V0, (byte)c.V1);
                    c.V0 = 2147680256u;
                    c.V0 = a.ReadU32(c.V0 + 11636u);
                    c.V0 = a.ReadU8(c.V0 + 0u);
                    c.V0 = c.V0 & 7u;
                } while (c.V0 != 0u);
            }
            // The byte at base+11650 is cleared, then read back and copied into base+11649, so
            // both end up zero.
            c.At = 2147680256u;
            a.WriteU8(c.At + 11650u, (byte)0);
            c.V1 = 2147680256u;
            c.V1 = a.ReadU8(c.V1 + 11650u);
            c.V0 = 2147680256u;
            c.V0 = c.V0 + 11649u;
            a.WriteU8(c.V0, (byte)c.V1);
            c.V1 = 2147680256u;
            c.V1 = a.ReadU32(c.V1 + 11624u);
            c.V0 = 2u;
            c.At = 2147680256u;
            // The status byte at base+11648 becomes 2; CD_cw clears it before each command and
            // tests it for 2 and 5 afterwards.
            a.WriteU8(c.At + 11648u, (byte)c.V0);
            a.WriteU8(c.V1, (byte)0);
            c.V0 = 2147680256u;
            c.V0 = a.ReadU32(c.V0 + 11636u);
            a.WriteU8(c.V0, (byte)0);
            c.V1 = 2147680256u;
            // The word 4901 is stored through the pointer kept at base+11640, after the ports at
            // 11624 and 11636 are zeroed.
            c.V1 = a.ReadU32(c.V1 + 11640u);
            c.V0 = 4901u;
            a.WriteU32(c.V1, c.V0);
            return;
        }

        /// <summary>
        /// Forwards to CD_initvol with the context unchanged, so its arguments and result are
        /// whatever CD_initvol uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8001AC08(CpuContext c, IMemory m) {
            CD_initvol(c, m);
        }
    }
}
