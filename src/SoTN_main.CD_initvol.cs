/*
 * CD routines that act on a CpuContext and PSMemory, take arguments in A0–A3, return results in
 * V0, and keep their state in fixed global words near 0x80032aa4–0x80032db0 and in a table
 * starting at 0x80039884. Several of those globals are themselves pointers (the words at
 * 0x80032d68, 0x80032d6c, 0x80032d70, 0x80032d74, 0x80032d78 and 0x80032d7c), so most byte writes
 * here go through a freshly loaded pointer rather than to a fixed address. CD_init and CD_initintr
 * clear the handler words at 0x80032aa8 and 0x80032aa4 and pass the address 0x8001b1b8 to
 * InterruptCallback; callback later calls whichever of those handler words are set, through
 * Dispatcher.Call. CD_newmedia fills a table of 44-byte entries from cd_read data, and
 * CD_searchdir scans that table by number and name. Loops that wait or scan call Interrupts.Poll
 * on each pass.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Sdk;

namespace Recompiled {
    public static partial class SoTN_main {
        /// <summary>
        /// Writes fixed halfwords into the block reached through the pointer at 0x80032d7c, then a
        /// fixed sequence of bytes through the pointers at 0x80032d68–0x80032d74, and returns 0 in
        /// V0; no A register is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CD_initvol(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.V1 = 0x80030000u;
            c.V1 = pm.ReadU32(c.V1 + 0x2d7cu);
            c.V0 = pm.ReadU16(c.V1 + 0x1b8u);
            c.SP -= 8u;
            // Offsets 0x180 and 0x182 get 0x3fff only when the halfwords at both 0x1b8 and 0x1ba
            // read zero; a nonzero value at either one skips straight to the writes at 0x1b0.
            if (c.V0 == 0x000000u) {
                c.V0 = pm.ReadU16(c.V1 + 0x1bau);
                if (c.V0 == 0x000000u) {
                    c.V0 = 0x00003fffu;
                    pm.WriteU16(c.V1 + 0x180u, (ushort)c.V0);
                    pm.WriteU16(c.V1 + 0x182u, (ushort)c.V0);
                    // The block pointer is loaded again from 0x80032d7c, so the shared path below
                    // uses the value read after the two stores.
                    c.V1 = 0x80030000u;
                    c.V1 = pm.ReadU32(c.V1 + 0x2d7cu);
                }
            }
            // These three stores happen on every call, whichever way the checks above went.
            c.V0 = 0x00003fffu;
            pm.WriteU16(c.V1 + 0x1b0u, (ushort)c.V0);
            pm.WriteU16(c.V1 + 0x1b2u, (ushort)c.V0);
            c.V0 = 0x0000c001u;
            pm.WriteU16(c.V1 + 0x1aau, (ushort)c.V0);
            c.V1 = 0x80030000u;
            c.V1 = pm.ReadU32(c.V1 + 0x2d68u);
            // Four scratch bytes in the 8-byte frame reserved above hold 0x80, 0, 0x80, 0 at SP+0
            // to SP+3; each is read back separately as it is needed below.
            c.V0 = 0x00000080u;
            pm.WriteU8(c.SP + 0x0002u, (byte)c.V0);
            pm.WriteU8(c.SP, (byte)c.V0);
            c.V0 = 0x00000002u;
            pm.WriteU8(c.SP + 0x0003u, 0);
            pm.WriteU8(c.SP + 0x0001u, 0);
            // Order matters: 2 is stored through the 0x80032d68 pointer before the 0x80032d70 and
            // 0x80032d74 targets get 0x80 and 0; then 3 is stored there before the 0x80032d6c,
            // 0x80032d70 and 0x80032d74 targets get 0x80, 0 and 0x20. Two targets are written
            // twice, so these steps must not be merged or reordered.
            pm.WriteU8(c.V1, (byte)c.V0);
            c.V1 = 0x80030000u;
            c.V1 = pm.ReadU32(c.V1 + 0x2d70u);
            c.V0 = pm.ReadU8(c.SP);
            pm.WriteU8(c.V1, (byte)c.V0);
            c.V1 = 0x80030000u;
            c.V1 = pm.ReadU32(c.V1 + 0x2d74u);
            c.V0 = pm.ReadU8(c.SP + 0x0001u);
            pm.WriteU8(c.V1, (byte)c.V0);
            c.V1 = 0x80030000u;
            c.V1 = pm.ReadU32(c.V1 + 0x2d68u);
            c.V0 = 0x00000003u;
            pm.WriteU8(c.V1, (byte)c.V0);
            c.V1 = 0x80030000u;
            c.V1 = pm.ReadU32(c.V1 + 0x2d6cu);
            c.V0 = pm.ReadU8(c.SP + 0x0002u);
            pm.WriteU8(c.V1, (byte)c.V0);
            c.V1 = 0x80030000u;
            c.V1 = pm.ReadU32(c.V1 + 0x2d70u);
            c.V0 = pm.ReadU8(c.SP + 0x0003u);
            pm.WriteU8(c.V1, (byte)c.V0);
            c.V1 = 0x80030000u;
            c.V1 = pm.ReadU32(c.V1 + 0x2d74u);
            c.V0 = 0x00000020u;
            pm.WriteU8(c.V1, (byte)c.V0);
            c.V0 = 0x00000000u;
            c.SP += 8u;
        }

        /// <summary>
        /// Clears the words at 0x80032aa8, 0x80032aa4, 0x80032ab8 and 0x80032ab4, so callback finds
        /// no handler set, then calls ResetCallback and InterruptCallback. A 24-byte frame keeps RA
        /// across the two calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CD_initintr(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.SP -= 24u;
            pm.WriteU32(c.SP + 0x0010u, c.RA);
            c.At = 0x80030000u;
            pm.WriteU32(c.At + 0x2aa8u, 0x00000000u);
            c.At = 0x80030000u;
            pm.WriteU32(c.At + 0x2aa4u, 0x00000000u);
            c.At = 0x80030000u;
            pm.WriteU32(c.At + 0x2ab8u, 0x00000000u);
            c.At = 0x80030000u;
            pm.WriteU32(c.At + 0x2ab4u, 0x00000000u);
            c.RA = 0x8001ad30u;
            ResetCallback(c, m);
            // InterruptCallback receives A0 = 2 and A1 = 0x80020000 − 0x4e48 = 0x8001b1b8.
            c.A1 = 0x80020000u;
            c.A1 = c.A1 - 0x4e48u;
            c.A0 = 0x00000002u;
            c.RA = 0x8001ad40u;
            InterruptCallback(c, m);
            c.RA = pm.ReadU32(c.SP + 0x0010u);
            c.SP += 24u;
        }

        /// <summary>
        /// Prints two messages, resets the same state as CD_initintr plus the bytes at 0x80032ac4
        /// and 0x80032ac5, waits until a masked status byte reads zero, seeds the bytes at
        /// 0x80032d80–0x80032d82, then runs CD_cw and CD_sync in turn. Returns 0 only if CD_cw(0xa)
        /// and CD_cw(0xc) both return 0 and CD_sync returns 2; every other outcome returns
        /// 0xFFFFFFFF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CD_init(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.SP -= 24u;
            // puts takes the string at 0x80010794; printf then takes the format at 0x800107a0 with
            // 0x80032d84 as its one argument.
            c.A0 = 0x80010000u;
            c.A0 = c.A0 + 0x794u;
            pm.WriteU32(c.SP + 0x0010u, c.RA);
            c.RA = 0x8001ad68u;
            puts(c, m);
            c.A0 = 0x80010000u;
            c.A0 = c.A0 + 0x7a0u;
            c.A1 = 0x80030000u;
            c.A1 = c.A1 + 0x2d84u;
            c.RA = 0x8001ad80u;
            printf(c, m);
            // Same four word clears and callback setup as CD_initintr, done inline here.
            c.At = 0x80030000u;
            pm.WriteU8(c.At + 0x2ac5u, 0);
            c.At = 0x80030000u;
            pm.WriteU8(c.At + 0x2ac4u, 0);
            c.At = 0x80030000u;
            pm.WriteU32(c.At + 0x2aa8u, 0x00000000u);
            c.At = 0x80030000u;
            pm.WriteU32(c.At + 0x2aa4u, 0x00000000u);
            c.At = 0x80030000u;
            pm.WriteU32(c.At + 0x2ab8u, 0x00000000u);
            c.At = 0x80030000u;
            pm.WriteU32(c.At + 0x2ab4u, 0x00000000u);
            c.RA = 0x8001adb8u;
            ResetCallback(c, m);
            c.A1 = 0x80020000u;
            c.A1 = c.A1 - 0x4e48u;
            c.A0 = 0x00000002u;
            c.RA = 0x8001adc8u;
            InterruptCallback(c, m);
            c.V1 = 0x80030000u;
            c.V1 = pm.ReadU32(c.V1 + 0x2d68u);
            c.V0 = 0x00000001u;
            pm.WriteU8(c.V1, (byte)c.V0);
            c.V0 = 0x80030000u;
            c.V0 = pm.ReadU32(c.V0 + 0x2d74u);
            c.V0 = pm.ReadU8(c.V0);
            // The loop runs only while the low three bits of the byte behind the 0x80032d74
            // pointer are nonzero. Each pass stores 1, 7 and 7 through the 0x80032d68, 0x80032d74
            // and 0x80032d70 pointers and then reads the byte again; there is no pass limit, so
            // the loop ends only when those bits read zero.
            c.V0 = c.V0 & 0x00000007u;
            c.A0 = 0x00000001u;
            if (c.V0 != 0x00000000u) {
                c.V1 = 0x00000007u;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = 0x80030000u;
                    c.V0 = pm.ReadU32(c.V0 + 0x2d68u);
                    pm.WriteU8(c.V0, (byte)c.A0);
                    c.V0 = 0x80030000u;
                    c.V0 = pm.ReadU32(c.V0 + 0x2d74u);
                    pm.WriteU8(c.V0, (byte)c.V1);
                    c.V0 = 0x80030000u;
                    c.V0 = pm.ReadU32(c.V0 + 0x2d70u);
                    pm.WriteU8(c.V0, (byte)c.V1);
                    c.V0 = 0x80030000u;
                    c.V0 = pm.ReadU32(c.V0 + 0x2d74u);
                    c.V0 = pm.ReadU8(c.V0);
                    c.V0 = c.V0 & 0x00000007u;
                } while (c.V0 != 0x00000000u);
            }
            c.A0 = 0x00000001u;
            c.A1 = 0x00000000u;
            c.A2 = 0x00000000u;
            // 0x80032d82 is cleared and copied into 0x80032d81, so both bytes end at 0, and
            // 0x80032d80 is set to 2; callback later passes 0x80032d81 and 0x80032d80 as A0 to its
            // two handlers.
            c.At = 0x80030000u;
            pm.WriteU8(c.At + 0x2d82u, 0);
            c.V1 = 0x80030000u;
            c.V1 = pm.ReadU8(c.V1 + 0x2d82u);
            c.V0 = 0x80030000u;
            c.V0 = c.V0 + 0x2d81u;
            pm.WriteU8(c.V0, (byte)c.V1);
            c.V1 = 0x80030000u;
            c.V1 = pm.ReadU32(c.V1 + 0x2d68u);
            c.V0 = 0x00000002u;
            c.At = 0x80030000u;
            pm.WriteU8(c.At + 0x2d80u, (byte)c.V0);
            pm.WriteU8(c.V1, 0);
            c.V0 = 0x80030000u;
            c.V0 = pm.ReadU32(c.V0 + 0x2d74u);
            // The first CD_cw call uses A0 = 1 and A1–A3 = 0; A0–A2 were loaded above, A3 here.
            c.A3 = 0x00000000u;
            pm.WriteU8(c.V0, 0);
            c.V1 = 0x80030000u;
            // 0x1325 is written through the pointer at 0x80032d78 as a full 32-bit store.
            c.V1 = pm.ReadU32(c.V1 + 0x2d78u);
            c.V0 = 0x00001325u;
            pm.WriteU32(c.V1, c.V0);
            c.RA = 0x8001aeb4u;
            CD_cw(c, m);
            // CD_cw(1, 0, 0, 0) is repeated only when bit 0x10 of the word at 0x80032ab4 is set;
            // that word was cleared earlier in this call, so it is set only if something run since
            // then wrote it. Neither of these CD_cw results is checked.
            c.V0 = 0x80030000u;
            c.V0 = pm.ReadU32(c.V0 + 0x2ab4u);
            c.V0 = c.V0 & 0x00000010u;
            c.A0 = 0x00000001u;
            if (c.V0 != 0x00000000u) {
                c.A1 = 0x00000000u;
                c.A2 = 0x00000000u;
                c.A3 = 0x00000000u;
                c.RA = 0x8001aedcu;
                CD_cw(c, m);
            }
            c.A0 = 0x0000000au;
            c.A1 = 0x00000000u;
            c.A2 = 0x00000000u;
            c.A3 = 0x00000000u;
            c.RA = 0x8001aef0u;
            CD_cw(c, m);
            // A nonzero V0 from CD_cw(0xa) ends the call with V0 = 0xFFFFFFFF.
            if (c.V0 != 0x00000000u) {
                c.V0 = uint.MaxValue;
            } else {
                c.V0 = uint.MaxValue;
                c.A0 = 0x0000000cu;
                c.A1 = 0x00000000u;
                c.A2 = 0x00000000u;
                c.A3 = 0x00000000u;
                c.RA = 0x8001af0cu;
                CD_cw(c, m);
                if (c.V0 != 0x00000000u) {
                    c.V0 = uint.MaxValue;
                } else {
                    c.V0 = uint.MaxValue;
                    c.A0 = 0x00000000u;
                    c.A1 = 0x00000000u;
                    c.RA = 0x8001af20u;
                    CD_sync(c, m);
                    // Maps the CD_sync result to 0 or −1: a result of 2 gives 2 ^ 2 = 0, so the
                    // compare yields 0 and 0 − 0 = 0; a result of 5 gives 7, so the compare yields
                    // 1 and 0 − 1 = 0xFFFFFFFF.
                    c.V0 = c.V0 ^ 0x00000002u;
                    c.V0 = (uint)(0u < c.V0 ? 1 : 0);
                    c.V0 = 0u - c.V0;
                }
            }
            c.RA = pm.ReadU32(c.SP + 0x0010u);
            c.SP += 24u;
        }

        /// <summary>
        /// Forwards to LibCd.CdDataSync with the same context and memory; registers and V0 are
        /// whatever that call leaves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CD_datasync(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            LibCd.CdDataSync(c, m);
        }

        /// <summary>
        /// Forwards to LibCd.CdGetSector with the same context and memory, adding no frame or
        /// register handling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CD_getsector(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            LibCd.CdGetSector(c, m);
        }

        /// <summary>
        /// Stores A0 as a word at 0x80032d4c and does nothing else; V0 is left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CD_set_test_parmnum(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.At = 0x80030000u;
            pm.WriteU32(c.At + 0x2d4cu, c.A0);
        }

        /// <summary>
        /// Saves the low two bits of the byte behind the 0x80032d68 pointer, then keeps calling
        /// getintr and, for each nonzero result, calls the handler words at 0x80032aa8 (bit 0x4)
        /// and 0x80032aa4 (bit 0x2) when they are set. When getintr returns 0, it writes the saved
        /// bits back through the same pointer and returns. S0–S2 and RA are kept in a 32-byte frame
        /// because the loop needs them across calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void callback(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.V0 = 0x80030000u;
            c.V0 = pm.ReadU32(c.V0 + 0x2d68u);
            c.SP -= 32u;
            pm.WriteU32(c.SP + 0x001cu, c.RA);
            pm.WriteU32(c.SP + 0x0018u, c.S2);
            pm.WriteU32(c.SP + 0x0014u, c.S1);
            pm.WriteU32(c.SP + 0x0010u, c.S0);
            c.V0 = pm.ReadU8(c.V0);
            c.S2 = 0x80030000u;
            c.S2 = c.S2 + 0x2d81u;
            // S1 holds only bits 0–1 of the original byte; the higher bits are not restored at
            // exit.
            c.S1 = c.V0 & 0x00000003u;
            while (true) {
                Interrupts.Poll(c, m);
                c.RA = 0x8001b1ecu;
                getintr(c, m);
                c.S0 = c.V0;
                // Both bits are tested on every pass, so a result of 6 calls both handlers, the
                // 0x4 one first; a nonzero result with neither bit set, such as 1, calls nothing
                // and the loop asks getintr again.
                c.V0 = c.S0 & 0x00000004u;
                if (c.S0 == 0x00000000u) {
                    break;
                }
                if (c.V0 != 0x00000000u) {
                    c.V0 = 0x80030000u;
                    c.V0 = pm.ReadU32(c.V0 + 0x2aa8u);
                    // A zero handler word is skipped; CD_init and CD_initintr leave both handler
                    // words at zero.
                    if (c.V0 != 0x00000000u) {
                        // The handler receives A0 = the byte at 0x80032d81 and A1 = 0x80040000 −
                        // 0x6d98 = 0x80039268.
                        c.A0 = pm.ReadU8(c.S2);
                        c.A1 = 0x80040000u;
                        c.A1 = c.A1 - 0x6d98u;
                        c.RA = 0x8001b228u;
                        Dispatcher.Call(c, m, c.V0);
                    }
                }
                c.V0 = c.S0 & 0x00000002u;
                if (c.V0 != 0x00000000u) {
                    c.V1 = 0x80030000u;
                    c.V1 = pm.ReadU32(c.V1 + 0x2aa4u);
                    if (c.V1 != 0x00000000u) {
                        c.V0 = 0x80030000u;
                        c.V0 = c.V0 + 0x2d80u;
                        // The handler receives A0 = the byte at 0x80032d80 and A1 = 0x80040000 −
                        // 0x6da0 = 0x80039260, 8 bytes below the first handler's A1.
                        c.A0 = pm.ReadU8(c.V0);
                        c.A1 = 0x80040000u;
                        c.A1 = c.A1 - 0x6da0u;
                        c.RA = 0x8001b264u;
                        Dispatcher.Call(c, m, c.V1);
                    }
                }
            }
            // The pointer at 0x80032d68 is loaded again, so the restore goes where that pointer
            // points now, not where it pointed at entry.
            c.V0 = 0x80030000u;
            c.V0 = pm.ReadU32(c.V0 + 0x2d68u);
            pm.WriteU8(c.V0, (byte)c.S1);
            c.RA = pm.ReadU32(c.SP + 0x001cu);
            c.S2 = pm.ReadU32(c.SP + 0x0018u);
            c.S1 = pm.ReadU32(c.SP + 0x0014u);
            c.S0 = pm.ReadU32(c.SP + 0x0010u);
            c.SP += 32u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdSearchFile(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            LibCd.CdSearchFile(c, m);
        }

        /// <summary>
        /// Calls strncmp with the caller's A0 and A1 and a length of 12, then returns 1 when the
        /// result is 0 and 0 otherwise. The compare is unsigned, so a negative strncmp result reads
        /// as a large value and also gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _cmp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.SP -= 24u;
            pm.WriteU32(c.SP + 0x0010u, c.RA);
            c.A2 = 0x0000000cu;
            c.RA = 0x8001b588u;
            strncmp(c, m);
            c.V0 = (uint)(c.V0 < 0x00000001u ? 1 : 0);
            c.RA = pm.ReadU32(c.SP + 0x0010u);
            c.SP += 24u;
        }

        /// <summary>
        /// Calls cd_read(1, 0x10, buffer) with the buffer at 0x80040000 − 0x517c = 0x8003ae84 and
        /// compares five bytes at buffer+1 with the string at 0x80010870. It then calls cd_read(1,
        /// w, buffer) again, where w is the 32-bit value at buffer+0x8c, and parses the result into
        /// the table. Returns 1 on success and 0 when either cd_read result is not 1 or the bytes
        /// differ. Messages print when the word at 0x80032ab0 is at least 1 (failures) or at least
        /// 2 (progress).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CD_newmedia(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.SP -= 64u;
            c.A0 = 0x00000001u;
            c.A1 = 0x00000010u;
            pm.WriteU32(c.SP + 0x0020u, c.S0);
            c.S0 = 0x80040000u;
            c.S0 = c.S0 - 0x517cu;
            c.A2 = c.S0;
            pm.WriteU32(c.SP + 0x0038u, c.RA);
            pm.WriteU32(c.SP + 0x0034u, c.S5);
            pm.WriteU32(c.SP + 0x0030u, c.S4);
            pm.WriteU32(c.SP + 0x002cu, c.S3);
            pm.WriteU32(c.SP + 0x0028u, c.S2);
            pm.WriteU32(c.SP + 0x0024u, c.S1);
            c.RA = 0x8001b5d4u;
            cd_read(c, m);
            c.S1 = c.V0;
            c.V0 = 0x00000001u;
            c.A0 = c.S0 + 0x0001u;
            // cd_read must return exactly 1; any other value leads to a return of 0.
            if (c.S1 != c.V0) {
                c.V0 = 0x80030000u;
                c.V0 = pm.ReadU32(c.V0 + 0x2ab0u);
                if ((int)c.V0 > 0) {
                    c.V0 = 0x00000000u;
                    c.A0 = 0x80010000u;
                    c.A0 = c.A0 + 0x0844u;
                    c.RA = 0x8001b608u;
                    printf(c, m);
                }
                c.V0 = 0x00000000u;
            } else {
                c.A1 = 0x80010000u;
                c.A1 = c.A1 + 0x0870u;
                c.A2 = 0x00000005u;
                c.RA = 0x8001b620u;
                strncmp(c, m);
                if (c.V0 != 0x00000000u) {
                    c.V0 = 0x80030000u;
                    c.V0 = pm.ReadU32(c.V0 + 0x2ab0u);
                    if ((int)c.V0 > 0) {
                        c.V0 = 0x00000000u;
                        c.A0 = 0x80010000u;
                        c.A0 = c.A0 + 0x0878u;
                        c.RA = 0x8001b64cu;
                        printf(c, m);
                    }
                    c.V0 = 0x00000000u;
                } else {
                    // The word at buffer+0x8c may be unaligned, so ReadWordLeft and ReadWordRight
                    // build it from four bytes; the paired writes park it at SP+0x18 so it can be
                    // reloaded as A1 here and again for the failure message.
                    c.A1 = 0x80040000u;
                    c.A1 = c.A1 - 0x50f0u;
                    c.V0 = pm.ReadWordLeft(c.V0, c.A1 + 0x0003u);
                    c.V0 = pm.ReadWordRight(c.V0, c.A1);
                    pm.WriteWordLeft(c.SP + 0x001bu, c.V0);
                    pm.WriteWordRight(c.SP + 0x0018u, c.V0);
                    c.A0 = 0x00000001u;
                    c.A1 = pm.ReadU32(c.SP + 0x0018u);
                    c.A2 = c.S0;
                    c.RA = 0x8001b680u;
                    cd_read(c, m);
                    // S1 still holds 1 from the first check, so this again requires a result of 1.
                    if (c.V0 != c.S1) {
                        c.V0 = 0x80030000u;
                        c.V0 = pm.ReadU32(c.V0 + 0x2ab0u);
                        if ((int)c.V0 > 0) {
                            c.V0 = 0x00000000u;
                            c.A1 = pm.ReadU32(c.SP + 0x0018u);
                            c.A0 = 0x80010000u;
                            c.A0 = c.A0 + 0x08a8u;
                            c.RA = 0x8001b6b0u;
                            printf(c, m);
                        }
                        c.V0 = 0x00000000u;
                    } else {
                        c.V0 = 0x80030000u;
                        c.V0 = pm.ReadU32(c.V0 + 0x2ab0u);
                        c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
                        c.S1 = c.S0;
                        if (c.V0 == 0x00000000u) {
                            c.A0 = 0x80010000u;
                            c.A0 = c.A0 + 0x08ccu;
                            c.RA = 0x8001b6e0u;
                            printf(c, m);
                        }
                        // S1 walks the records from the buffer start and A3 counts entries. Entry
                        // i of the table starts at 0x80039884 + 44·i and has four fields: i+1 at
                        // +0, a record byte at +4, a 32-bit value at +8, and a NUL-terminated name
                        // from +12.
                        c.A3 = 0x00000000u;
                        c.S4 = 0x80040000u;
                        c.S4 = c.S4 - 0x6774u;
                        c.S5 = c.S4 + 0x0004u;
                        do {
                            Interrupts.Poll(c, m);
                            // A record whose first byte, the name length, is zero ends the list.
                            c.V0 = pm.ReadU8(c.S1);
                            if (c.V0 == 0x00000000u) {
                                break;
                            }
                            // Computes 44·A3 with shifts; for A3 = 2: 2·2 + 2 = 6, times 4 = 24,
                            // minus 2 = 22, times 4 = 88.
                            c.V0 = c.A3 << 1;
                            c.V0 = c.V0 + c.A3;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 - c.A3;
                            c.S0 = c.V0 << 2;
                            c.V0 = c.S0 + c.S4;
                            // The +8 value comes from record bytes 2–5, read unaligned.
                            c.V1 = pm.ReadWordLeft(c.V1, c.S1 + 0x0005u);
                            c.V1 = pm.ReadWordRight(c.V1, c.S1 + 0x0002u);
                            pm.WriteWordLeft(c.V0 + 0x0003u, c.V1);
                            pm.WriteWordRight(c.V0, c.V1);
                            c.S2 = c.S0 + c.S5;
                            c.A0 = c.S2;
                            // +4 gets record byte 6, and +0 gets the 1-based entry number.
                            c.V0 = pm.ReadU8(c.S1 + 0x0006u);
                            c.S3 = c.A3 + 0x0001u;
                            c.At = 0x80040000u;
                            c.At = c.At + c.S0;
                            pm.WriteU32(c.At - 0x677cu, c.S3);
                            c.At = 0x80040000u;
                            c.At = c.At + c.S0;
                            pm.WriteU32(c.At - 0x6778u, c.V0);
                            // memcpy2 copies the name from record offset 8 for as many bytes as
                            // the length byte gives, and a zero byte is then written right after
                            // it.
                            c.A2 = pm.ReadU8(c.S1);
                            c.A1 = c.S1 + 0x0008u;
                            c.RA = 0x8001b764u;
                            memcpy2(c, m);
                            c.V0 = pm.ReadU8(c.S1);
                            c.V0 = c.S2 + c.V0;
                            pm.WriteU8(c.V0, 0);
                            // Each record spans 8 + n bytes, plus 1 when n is odd: n = 5 advances
                            // 14 bytes, n = 4 advances 12.
                            c.V1 = pm.ReadU8(c.S1);
                            c.V0 = c.V1 & 0x00000001u;
                            c.V0 = c.V0 + 0x0008u;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = 0x80030000u;
                            c.V0 = pm.ReadU32(c.V0 + 0x2ab0u);
                            c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
                            c.S1 = c.S1 + c.V1;
                            if (c.V0 == 0x00000000u) {
                                // The progress line passes the +8 value, the entry number and the
                                // +4 byte in A1–A3, and the name pointer at SP+0x10 as a fifth
                                // argument.
                                c.At = 0x80040000u;
                                c.At = c.At + c.S0;
                                c.A1 = pm.ReadU32(c.At - 0x6774u);
                                c.At = 0x80040000u;
                                c.At = c.At + c.S0;
                                c.A2 = pm.ReadU32(c.At - 0x677cu);
                                c.At = 0x80040000u;
                                c.At = c.At + c.S0;
                                c.A3 = pm.ReadU32(c.At - 0x6778u);
                                c.A0 = 0x80010000u;
                                c.A0 = c.A0 + 0x08ecu;
                                pm.WriteU32(c.SP + 0x0010u, c.S2);
                                c.RA = 0x8001b7d4u;
                                printf(c, m);
                            }
                            // The loop stops after 128 entries, or once S1 reaches 0x8003b684,
                            // which is 0x800 bytes past the buffer start; a record that starts
                            // before that point is parsed in full.
                            c.A3 = c.S3;
                            c.V0 = (uint)((int)c.A3 < 128 ? 1 : 0);
                            if (c.V0 == 0x00000000u) {
                                break;
                            }
                            c.V0 = 0x80040000u;
                            c.V0 = c.V0 - 0x497cu;
                            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                        } while (c.V0 != 0x00000000u);
                        // When fewer than 128 entries were filled, the +4 field of the next entry
                        // is zeroed; CD_searchdir stops at the first zero +4 field, so this marks
                        // the end. A full table of 128 has no marker, and the search relies on its
                        // count limit instead.
                        c.V0 = (uint)((int)c.A3 < 128 ? 1 : 0);
                        if (c.V0 != 0x00000000u) {
                            c.V0 = c.A3 << 1;
                            c.V0 = c.V0 + c.A3;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 - c.A3;
                            c.V0 = c.V0 << 2;
                            c.At = 0x80040000u;
                            c.At = c.At + c.V0;
                            pm.WriteU32(c.At - 0x6778u, 0x00000000u);
                        }
                        c.V0 = 0x80030000u;
                        c.V0 = pm.ReadU32(c.V0 + 0x2ab0u);
                        // The word at 0x80032db0 is cleared on every successful parse.
                        c.At = 0x80030000u;
                        pm.WriteU32(c.At + 0x2db0u, 0x00000000u);
                        c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
                        if (c.V0 == 0x00000000u) {
                            c.V0 = 0x00000001u;
                            c.A0 = 0x80010000u;
                            c.A0 = c.A0 + 0x0900u;
                            c.A1 = c.A3;
                            c.RA = 0x8001b84cu;
                            printf(c, m);
                        }
                        c.V0 = 0x00000001u;
                    }
                }
            }
            c.RA = pm.ReadU32(c.SP + 0x0038u);
            c.S5 = pm.ReadU32(c.SP + 0x0034u);
            c.S4 = pm.ReadU32(c.SP + 0x0030u);
            c.S3 = pm.ReadU32(c.SP + 0x002cu);
            c.S2 = pm.ReadU32(c.SP + 0x0028u);
            c.S1 = pm.ReadU32(c.SP + 0x0024u);
            c.S0 = pm.ReadU32(c.SP + 0x0020u);
            c.SP += 64u;
        }

        /// <summary>
        /// Looks up an entry in the table built by CD_newmedia, matching A0 against each entry's +4
        /// field and the A1 string against its name with strcmp. Returns the 1-based position i+1
        /// of the first match, or 0xFFFFFFFF when an entry with a zero +4 field is reached or 128
        /// entries have been checked. S0 is the index i, S1 the byte offset 44·i, and S2 the name
        /// address 0x80039890 + 44·i; all three advance together on each pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CD_searchdir(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.SP -= 40u;
            pm.WriteU32(c.SP + 0x001cu, c.S3);
            c.S3 = c.A0;
            pm.WriteU32(c.SP + 0x0020u, c.S4);
            c.S4 = c.A1;
            pm.WriteU32(c.SP + 0x0010u, c.S0);
            c.S0 = 0x00000000u;
            pm.WriteU32(c.SP + 0x0018u, c.S2);
            c.S2 = 0x80040000u;
            c.S2 = c.S2 - 0x6770u;
            pm.WriteU32(c.SP + 0x0014u, c.S1);
            c.S1 = 0x00000000u;
            pm.WriteU32(c.SP + 0x0024u, c.RA);
            while (true) {
                Interrupts.Poll(c, m);
                c.At = 0x80040000u;
                c.At = c.At + c.S1;
                c.V0 = pm.ReadU32(c.At - 0x6778u);
                if (c.V0 == 0x00000000u) {
                    c.V0 = uint.MaxValue;
                    break;
                }
                c.A0 = c.S4;
                // strcmp runs only when the numbers agree; on either path S2 moves on by 0x2c, so
                // it stays in step with S1.
                if (c.V0 == c.S3) {
                    c.A1 = c.S2;
                    c.RA = 0x8001b8d4u;
                    strcmp(c, m);
                    c.S2 = c.S2 + 0x002cu;
                    if (c.V0 == 0x00000000u) {
                        // A match at index 0 returns 1, the same number CD_newmedia stored at +0
                        // of that entry.
                        c.V0 = c.S0 + 0x0001u;
                        break;
                    }
                } else {
                    c.S2 = c.S2 + 0x002cu;
                }
                c.S0 = c.S0 + 0x0001u;
                c.V0 = (uint)((int)c.S0 < 128 ? 1 : 0);
                c.S1 = c.S1 + 0x002cu;
                if (c.V0 == 0x00000000u) {
                    c.V0 = uint.MaxValue;
                    break;
                }
            }
            c.RA = pm.ReadU32(c.SP + 0x0024u);
            c.S4 = pm.ReadU32(c.SP + 0x0020u);
            c.S3 = pm.ReadU32(c.SP + 0x001cu);
            c.S2 = pm.ReadU32(c.SP + 0x0018u);
            c.S1 = pm.ReadU32(c.SP + 0x0014u);
            c.S0 = pm.ReadU32(c.SP + 0x0010u);
            c.SP += 40u;
        }

    }
}
