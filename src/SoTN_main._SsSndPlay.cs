/*
 * Sound-system entry points that work on guest registers held in CpuContext and on guest memory
 * through PSMemory. Most methods lower SP to open a stack frame, save RA and any S register they
 * change, set A0–A3 for the routines they call, and restore the saved registers before returning.
 * Init copies halfword blocks to a fixed address range, clears a 32-by-64-byte area and resets
 * shared words. Close sign-extends a sequence number, clears that sequence's bit in a shared mask
 * and resets its 172-byte entries. SsSetTickMode stores a tick value and a flag that _SsStart
 * reads when choosing between VSyncCallback and the RCnt and InterruptCallback path, and words at
 * 2147680256 + 12024 and + 12028 hold the targets that _SsTrapIntrVSync and _SsSeqCalledTbyT_1per2
 * call through Dispatcher.Call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_main {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsSndPlay(CpuContext c, IMemory m) {
            // The cast requires m to be a PSMemory; any other IMemory implementation throws
            // InvalidCastException here.
            var mem = (PSMemory)m;
            // Opens a 24-byte frame and keeps RA at SP+16, because RA is overwritten before the
            // call below.
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            // Shifting left 16 and then arithmetically right 16 sign-extends the low halfword of
            // A0 and A1 and drops the upper halfword: for example 0x0001FFFF becomes 0xFFFFFFFF,
            // that is -1.
            c.A0 = c.A0 << 16; c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16); c.A1 = (uint)((int)c.A1 >> 16);
            // RA is loaded with a fixed value before each call and reloaded from the stack slot
            // afterwards, so the caller's RA is back in place on return.
            c.RA = 2147614956;
            _SsSeqPlay(c, m);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsSndReplay(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // The shift left 16 followed by an arithmetic shift right 14 computes (short)A0 * 4 in
            // one step, the byte offset of a 4-byte slot in the pointer table at 2148073472 +
            // 31900. For example, A0 = 3 gives offset 12.
            c.A0 = c.A0 << 16;
            c.V0 = 2148073472;
            c.V0 = c.V0 + 31900;
            c.A0 = (uint)((int)c.A0 >> 14);
            c.A0 = c.A0 + c.V0;
            c.A1 = c.A1 << 16; c.A1 = (uint)((int)c.A1 >> 16);
            // The shift-and-subtract chain computes 172 * A1 through 3A1, 12A1, 11A1, 44A1, 43A1
            // and 172A1. 172 is the same entry stride that _SsClose walks, so A1 = 2 selects the
            // entry at byte offset 344.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            // The table pointer is read from memory again before the second access instead of
            // being kept in a register.
            c.V1 = mem.ReadU32(c.A0);
            c.A1 = 1;
            c.V1 = c.V0 + c.V1;
            // Sets the byte at offset 43 of the selected entry to 1.
            mem.WriteU8(c.V1 + 43, (byte)c.A1);
            c.V1 = mem.ReadU32(c.A0);
            c.V0 = c.V0 + c.V1;
            c.V1 = mem.ReadU32(c.V0 + 144);
            // 4294967287 is ~8, so the AND clears only bit 3 of the word at offset 144 and keeps
            // its other bits. No frame is opened because nothing is called.
            c.A0 = 4294967287u;
            c.V1 = c.V1 & c.A0;
            mem.WriteU32(c.V0 + 144, c.V1);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsClose(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // Opens a 32-byte frame. S0 is saved at SP+24 because it carries the sign-extended
            // sequence number across both calls, and RA is saved at SP+28.
            c.SP = c.SP - 32;
            c.A0 = c.A0 << 16;
            mem.WriteU32(c.SP + 24, c.S0);
            c.S0 = (uint)((int)c.A0 >> 16);
            // SpuVmSetSeqVol gets the sequence number with A1 = 0, A2 = 0 and A3 = 1. After it
            // returns, SpuVmSeqKeyOff gets the same number alone in A0.
            c.A0 = c.S0;
            c.A1 = 0;
            c.A2 = 0;
            mem.WriteU32(c.SP + 28, c.RA);
            c.A3 = 1;
            c.RA = 2147615116;
            SpuVmSetSeqVol(c, m);
            c.A0 = c.S0;
            c.RA = 2147615124;
            SpuVmSeqKeyOff(c, m);
            c.V0 = 1;
            // Builds a mask with only bit (S0 & 31) clear. For sequence 3 the mask is ~8, so only
            // bit 3 of the shared word at 2148073472 + 30896 is cleared. Numbers of 32 and above
            // map onto the same 32 bits.
            c.V0 = c.V0 << ((int)c.S0 & 31);
            c.V0 = ~(0u | c.V0);
            c.V1 = 2148073472;
            c.V1 = mem.ReadU32(c.V1 + 30896);
            c.A0 = 2148139008;
            // The entry count is a signed halfword at 2148139008 - 30812. A value of zero or less
            // skips the reset loop and leaves every entry untouched.
            c.A0 = (uint)(short)mem.ReadU16((uint)(c.A0 - 30812));
            c.V0 = c.V0 & c.V1;
            c.At = 2148073472;
            mem.WriteU32(c.At + 30896, c.V0);
            if ((int)c.A0 <= 0) { c.A2 = 0; }
            else {
                c.A2 = 0;
                c.V1 = 2148073472;
                c.V1 = c.V1 + 31900;
                // A1 points at this sequence's slot in the pointer table (base + 4 * S0). A0 is
                // the byte offset of the current 172-byte entry, and A2 counts processed entries.
                c.V0 = c.S0 << 2;
                c.A1 = c.V0 + c.V1;
                c.A3 = 127;
                c.A0 = 0;
                // Each pass resets one entry. It zeroes several words and halfwords, sets the byte
                // at offset 60 to 255, and sets the halfwords at 116 and 118 to 127. The table
                // pointer is read again before every field write.
                while (true) {
                    Interrupts.Poll(c, mem);
                    c.V0 = mem.ReadU32(c.A1);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU32(c.V0 + 144, 0);
                    c.V0 = mem.ReadU32(c.A1);
                    c.V1 = 255;
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU8(c.V0 + 60, (byte)c.V1);
                    c.V0 = mem.ReadU32(c.A1);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU8(c.V0, (byte)0);
                    c.V0 = mem.ReadU32(c.A1);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU16(c.V0 + 62, (ushort)0);
                    c.V0 = mem.ReadU32(c.A1);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU16(c.V0 + 64, (ushort)0);
                    c.V0 = mem.ReadU32(c.A1);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU32(c.V0 + 148, 0);
                    c.V0 = mem.ReadU32(c.A1);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU32(c.V0 + 152, 0);
                    c.V0 = mem.ReadU32(c.A1);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU16(c.V0 + 66, (ushort)0);
                    c.V0 = mem.ReadU32(c.A1);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU32(c.V0 + 164, 0);
                    c.V0 = mem.ReadU32(c.A1);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU32(c.V0 + 160, 0);
                    c.V0 = mem.ReadU32(c.A1);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU32(c.V0 + 156, 0);
                    c.V0 = mem.ReadU32(c.A1);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU16(c.V0 + 68, (ushort)0);
                    c.V0 = mem.ReadU32(c.A1);
                    c.A2 = c.A2 + 1;
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU16(c.V0 + 116, (ushort)c.A3);
                    c.V1 = mem.ReadU32(c.A1);
                    c.V0 = 2148139008;
                    // The count is read again on every pass, so the loop bound uses the current
                    // halfword rather than the value tested before the loop.
                    c.V0 = (uint)(short)mem.ReadU16((uint)(c.V0 - 30812));
                    c.V1 = c.A0 + c.V1;
                    c.A0 = c.A0 + 172;
                    // Example: with a count of 2, the first pass ends with A2 = 1 < 2 and
                    // continues, and the second pass ends with A2 = 2 and breaks.
                    c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    // The halfword at offset 118 is written here for every entry except the last,
                    // and once more after the break, so every processed entry gets 127 there.
                    mem.WriteU16(c.V1 + 118, (ushort)c.A3);
                }
                mem.WriteU16(c.V1 + 118, (ushort)c.A3);
            }
            c.RA = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 32;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsSeqClose(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            // Sign-extends the low halfword of A0 and passes it to _SsClose.
            c.A0 = c.A0 << 16; c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2147615476;
            _SsClose(c, m);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsSepClose(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            // Performs the same sign-extension and _SsClose call as SsSeqClose; only the value
            // loaded into RA differs.
            c.A0 = c.A0 << 16; c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2147615512;
            _SsClose(c, m);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsInit(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            // The destination starts at 528482304 | 7168. The source address 2147680256 + 11968
            // stays fixed in A3.
            c.A2 = 528482304; c.A2 = c.A2 | 7168;
            c.A0 = 0; c.A3 = 2147680256; c.A3 = c.A3 + 11968;
            // The outer loop runs 24 times. Each pass restarts the source at A3 and copies the
            // same 8 halfwords, so all 24 groups receive identical values.
            do {
                Interrupts.Poll(c, mem);
                c.A1 = 0;
                c.V1 = c.A3;
                while (true) {
                    Interrupts.Poll(c, mem);
                    c.V0 = mem.ReadU16(c.V1);
                    c.V1 = c.V1 + 2;
                    c.A1 = c.A1 + 1;
                    mem.WriteU16(c.A2, (ushort)c.V0);
                    c.V0 = ((int)c.A1 < 8) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.A2 = c.A2 + 2;
                }
                // The destination advances 2 bytes per halfword, which is 16 bytes per group. 24
                // groups * 16 bytes = 384 bytes, so the copy ends at 7168 + 384 = 7552, exactly
                // where the next copy begins.
                c.A2 = c.A2 + 2;
                c.A0 = c.A0 + 1;
                c.V0 = ((int)c.A0 < 24) ? 1u : 0u;
            } while (c.V0 != 0);
            // Copies 16 halfwords from 2147680256 + 11984, which is 16 bytes past the first
            // source, into 528482304 | 7552 onward.
            c.A2 = 528482304; c.A2 = c.A2 | 7552;
            c.A0 = 0; c.V1 = 2147680256; c.V1 = c.V1 + 11984;
            while (true) {
                Interrupts.Poll(c, mem);
                c.V0 = mem.ReadU16(c.V1);
                c.V1 = c.V1 + 2;
                c.A0 = c.A0 + 1;
                mem.WriteU16(c.A2, (ushort)c.V0);
                c.V0 = ((int)c.A0 < 16) ? 1u : 0u;
                if (c.V0 == 0) break;
                c.A2 = c.A2 + 2;
            }
            c.A2 = c.A2 + 2;
            // SpuVmInit runs with A0 = 24, and only after both copies have finished.
            c.A0 = 24;
            c.RA = 2147615664;
            SpuVmInit(c, m);
            // Clears 32 blocks of 64 bytes starting at 2148073472 + 32668. Each block is written
            // from offset 60 down to 0, 16 words per block, 2048 bytes in all.
            c.A1 = 0; c.V1 = 2148073472; c.V1 = c.V1 + 32668;
            while (true) {
                Interrupts.Poll(c, mem);
                c.A0 = 15;
                c.V0 = c.V1 + 60;
                while (true) {
                    Interrupts.Poll(c, mem);
                    mem.WriteU32(c.V0, 0);
                    c.A0 = c.A0 - 1;
                    if ((int)c.A0 < 0) break;
                    c.V0 = c.V0 - 4;
                }
                c.V0 = c.V0 - 4;
                c.A1 = c.A1 + 1;
                c.V0 = ((int)c.A1 < 32) ? 1u : 0u;
                if (c.V0 == 0) break;
                c.V1 = c.V1 + 64;
            }
            c.V1 = c.V1 + 64;
            // The rate word at 2148073472 + 31056 starts at 60, and SsSetTickMode later overwrites
            // it.
            c.V0 = 60;
            c.At = 2148073472;
            mem.WriteU32(c.At + 31056, c.V0);
            c.At = 2148073472;
            // Clears the whole mask word whose bits _SsClose clears one sequence at a time.
            mem.WriteU32(c.At + 30896, 0);
            c.At = 2147942400;
            mem.WriteU32(c.At - 15488, 0);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Forwards to SsInitHot with all registers unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8002040C(CpuContext c, IMemory m) { SsInitHot(c, m); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsInitHot(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            // The calls run in a fixed order: ResetCallback, then SpuInit, then _SsInit. The
            // copies and clears in _SsInit therefore happen after SpuInit.
            c.RA = 2147615776;
            ResetCallback(c, m);
            c.RA = 2147615784;
            SpuInit(c, m);
            c.RA = 2147615792;
            _SsInit(c, m);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsQuit(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            // Only calls SpuQuit; the words set by _SsInit and _SsStart keep their values.
            c.RA = 2147615824;
            SpuQuit(c, m);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsStart(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // A0 is a flag that matters only when the tick value is 5. S0 and S1 are saved because
            // they carry the second and first arguments of SetRCnt.
            c.SP = c.SP - 32;
            c.V0 = 999;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 20, c.S1);
            mem.WriteU32(c.SP + 16, c.S0);
            c.V0 = c.V0 - 1;
            // A busy wait: V0 counts from 998 down to -1, giving 999 passes with a call to
            // Interrupts.Poll on each.
            while (true) { Interrupts.Poll(c, mem); if ((int)c.V0 < 0) break; c.V0 = c.V0 - 1; }
            c.V0 = c.V0 - 1;
            c.S1 = 4060086272; c.A1 = 2147680256; c.A1 = c.A1 + 12032;
            // Before branching, resets shared state at 2147680256: the byte at 12032 (through A1)
            // and the byte at 12033 to 0, the byte at 12034 to 6, and the word at 12028 to 0. V1
            // receives the tick value that SsSetTickMode stored at 12016.
            mem.WriteU8(c.A1, (byte)0);
            c.V1 = 2147680256; c.V1 = (uint)mem.ReadU32(c.V1 + 12016);
            c.V0 = 6; c.At = 2147680256; mem.WriteU8(c.At + 12034, (byte)c.V0);
            c.V0 = 2; c.At = 2147680256; mem.WriteU8(c.At + 12033, (byte)0);
            c.At = 2147680256; mem.WriteU32(c.At + 12028, 0);
            // The tick value selects the setup, and every path first ORs 2 into S1. Tick 2 gives
            // period 17640 and tick 3 gives 35280. Tick 0 sets the byte at 12034 to 255 and
            // returns with no timer or callback. Tick 5 takes its own branch. Ticks 1 and 4,
            // negative ticks and ticks of 6 and above compute the period by division.
            if (c.V1 == c.V0) { c.S1 = c.S1 | 2; }
            else {
                c.S1 = c.S1 | 2;
                c.V0 = ((int)c.V1 < 3) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 == 0) { c.V0 = 255; goto case_0; }
                    c.V0 = 255; goto case_2b;
                }
                c.V0 = 3; if (c.V1 == c.V0) { c.V0 = 5; goto case_1; }
                c.V0 = 5; if (c.V1 != c.V0) goto case_2b;
                goto case_3c;
                case_0: c.At = 2147680256; mem.WriteU8(c.At + 12034, (byte)c.V0); goto done;
                // For tick 5 the byte at 12034 becomes 0. With A0 nonzero, S1 becomes 4060086272 |
                // 3 and the period is 1. With A0 zero, the byte at 12032 is set to 1 so the
                // VSyncCallback branch runs and S0 goes unused.
                case_3c: c.At = 2147680256; mem.WriteU8(c.At + 12034, (byte)0);
                if (c.A0 != 0) { c.V0 = 1; } else { c.V0 = 1; mem.WriteU8(c.A1, (byte)c.V0); goto post_swdata; }
                c.S1 = 4060086272; c.S1 = c.S1 | 3; c.S0 = 1; goto post_swdata;
                case_1: c.S0 = 35280; goto post_swdata;
            }
            c.S0 = 17640; goto post_swdata;
            case_2b:
            c.A0 = 2147680256; c.A0 = c.A0 + 12020;
            c.V0 = (uint)mem.ReadU32(c.A0);
            if (c.V0 != 0) { goto done; }
            c.V1 = (uint)mem.ReadU32(c.A0 - 4);
            // The period is 2116800 / tick for ticks below 70, and 4233600 / tick otherwise. Tick
            // 60 gives 35280, tick 50 gives 42336 and tick 240 gives 17640. The below-70 path also
            // increments the byte at 12033, which later selects the handler.
            c.V0 = ((int)c.V1 < 70) ? 1u : 0u;
            if (c.V0 == 0) { c.V0 = 2097152; } else {
                c.V0 = 2097152; c.V0 = c.V0 | 19648;
                // Division by zero leaves LO and HI unchanged and calls Bios.Break. 0x80000000 /
                // -1 sets LO to 0x80000000 and HI to 0.
                if (c.V1 != 0) { if (c.V0 == 0x80000000 && (int)c.V1 == -1) { c.LO = (uint)0x80000000; c.HI = 0u; } else { c.LO = (uint)((int)c.V0 / (int)c.V1); c.HI = (uint)((int)c.V0 % (int)c.V1); } }
                if (c.V1 == 0) Bios.Break(c, m);
                c.At = 0xFFFFFFFF; if (c.V1 != c.At) { c.At = 0x80000000; } else { c.At = 0x80000000; if (c.V0 == c.At) Bios.Break(c, m); }
                c.V0 = c.LO;
                c.V1 = mem.ReadU8(c.A0 + 13);
                c.V1 = c.V1 + 1;
                mem.WriteU8(c.A0 + 13, (byte)c.V1);
                goto after_div;
            }
            c.V0 = 4194304; c.V0 = c.V0 | 39296;
            if (c.V1 != 0) { if (c.V0 == 0x80000000 && (int)c.V1 == -1) { c.LO = (uint)0x80000000; c.HI = 0u; } else { c.LO = (uint)((int)c.V0 / (int)c.V1); c.HI = (uint)((int)c.V0 % (int)c.V1); } }
            if (c.V1 == 0) Bios.Break(c, m);
            c.At = 0xFFFFFFFF; if (c.V1 != c.At) { c.At = 0x80000000; } else { c.At = 0x80000000; if (c.V0 == c.At) Bios.Break(c, m); }
            c.V0 = c.LO;
            after_div:
            c.S0 = c.V0;
            post_swdata:
            c.V0 = 2147680256; c.V0 = (uint)mem.ReadU8(c.V0 + 12032);
            if (c.V0 != 0) {
                c.RA = 2147616264;
                EnterCriticalSection(c, m);
                c.A0 = 2147680256; c.A0 = (uint)mem.ReadU32(c.A0 + 12024);
                c.RA = 2147616280;
                VSyncCallback(c, m);
            } else {
                c.RA = 2147616296;
                EnterCriticalSection(c, m);
                c.A0 = c.S1;
                c.RA = 2147616304;
                ResetRCnt(c, m);
                c.A0 = c.S1; c.A1 = c.S0 & 65535u; c.A2 = 4096;
                c.RA = 2147616320;
                SetRCnt(c, m);
                c.A0 = 2147680256; c.A0 = (uint)mem.ReadU8(c.A0 + 12034);
                // The byte at 12034 is 0 only after the tick-5 path. In that case
                // InterruptCallback is first called with A0 = 0 and A1 = 0, its V0 result is
                // stored at 12028, and it is called again with the address 2147614720 + 1800.
                if (c.A0 == 0) {
                    c.A0 = 0; c.A1 = 0;
                    c.RA = 2147616352;
                    InterruptCallback(c, m);
                    c.A0 = 2147680256; c.A0 = (uint)mem.ReadU8(c.A0 + 12034);
                    c.A1 = 2147614720; c.A1 = c.A1 + 1800;
                    c.At = 2147680256; mem.WriteU32(c.At + 12028, c.V0);
                } else {
                    // On this path A0 still holds the byte at 12034, which is 6 here. A1 is
                    // 2147614720 + 1864 when the below-70 division incremented the byte at 12033,
                    // and otherwise the word at 12024.
                    c.V0 = 2147680256; c.V0 = (uint)mem.ReadU8(c.V0 + 12033);
                    c.A1 = 2147614720; c.A1 = c.A1 + 1864;
                    if (c.V0 == 0) { c.A1 = 2147680256; c.A1 = (uint)mem.ReadU32(c.A1 + 12024); }
                }
                c.RA = 2147616424;
                InterruptCallback(c, m);
            }
            // This call pairs with the EnterCriticalSection in either branch. The early jumps to
            // done skip both the enter and the exit.
            c.RA = 2147616432;
            ExitCriticalSection(c, m);
            done:
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsStart(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            // A0 = 1 makes tick value 5 program the counter with period 1 and S1 | 3.
            c.A0 = 1;
            c.RA = 2147616472;
            _SsStart(c, m);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsStart2(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            // A0 = 0 makes tick value 5 use VSyncCallback instead of the counter.
            c.A0 = 0;
            c.RA = 2147616504;
            _SsStart(c, m);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsTrapIntrVSync(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // Calls the word at 12028, the InterruptCallback result saved by _SsStart, only when
            // it is nonzero. It then always calls the word at 12024. RA is saved on both branches
            // before any call.
            c.V0 = 2147680256; c.V0 = (uint)mem.ReadU32(c.V0 + 12028);
            c.SP = c.SP - 24;
            if (c.V0 == 0) { mem.WriteU32(c.SP + 16, c.RA); goto post_beq; }
            mem.WriteU32(c.SP + 16, c.RA);
            c.RA = 2147616548;
            Dispatcher.Call(c, m, c.V0);
            post_beq:
            c.V0 = 2147680256; c.V0 = (uint)mem.ReadU32(c.V0 + 12024);
            c.RA = 2147616568;
            Dispatcher.Call(c, m, c.V0);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsSeqCalledTbyT_1per2(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // The word at 12036 toggles between 0 and 1. A call that finds 0 sets it to 1 and
            // returns; a call that finds it nonzero clears it and calls the word at 12024.
            // Starting from 0, the first call skips and the second dispatches, so the target runs
            // on every second call.
            c.V0 = 2147680256; c.V0 = (uint)mem.ReadU32(c.V0 + 12036);
            c.SP = c.SP - 24;
            if (c.V0 != 0) { mem.WriteU32(c.SP + 16, c.RA); }
            else {
                mem.WriteU32(c.SP + 16, c.RA);
                c.V0 = 1; c.At = 2147680256; mem.WriteU32(c.At + 12036, c.V0);
                goto done;
            }
            c.V0 = 2147680256; c.V0 = (uint)mem.ReadU32(c.V0 + 12024);
            c.At = 2147680256; mem.WriteU32(c.At + 12036, 0);
            c.RA = 2147616648;
            Dispatcher.Call(c, m, c.V0);
            done:
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsSetTickMode(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            // S0 keeps the argument across GetVideoMode. The V0 result of GetVideoMode is moved to
            // A0, and several branches below test it.
            mem.WriteU32(c.SP + 16, c.S0);
            mem.WriteU32(c.SP + 20, c.RA);
            c.S0 = c.A0;
            c.RA = 2147616684;
            GetVideoMode(c, m);
            c.A0 = c.V0;
            // When bit 4096 is set, the flag at 12020 becomes 1 and only the low 12 bits are
            // stored as the tick value, so 0x1004 stores 4 and makes _SsStart return before the
            // division. When the bit is clear, the flag becomes 0 and the whole argument is
            // stored.
            c.V0 = c.S0 & 4096;
            if (c.V0 == 0) { c.V0 = 1; }
            else {
                c.V0 = 1; c.At = 2147680256; mem.WriteU32(c.At + 12020, c.V0);
                c.V0 = c.S0 & 4095; c.At = 2147680256; mem.WriteU32(c.At + 12016, c.V0);
                goto after_tickmode;
            }
            c.At = 2147680256; mem.WriteU32(c.At + 12020, 0);
            c.At = 2147680256; mem.WriteU32(c.At + 12016, c.S0);
            after_tickmode:
            c.V1 = 2147680256; c.V1 = (uint)mem.ReadU32(c.V1 + 12016);
            // Tick values 0 through 5 read a word from the table at 2147549184 + 3284 + 4 * tick.
            // That word is compared with six fixed addresses to choose a branch, and any other
            // word is passed to Dispatcher.Call.
            c.V0 = ((int)c.V1 < 6) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = (c.V1 < 6u) ? 1u : 0u;
            } else {
                c.V0 = (c.V1 < 6u) ? 1u : 0u;
                if (c.V0 == 0) { c.V0 = c.V1 << 2; }
                else {
                    c.V0 = c.V1 << 2;
                    c.At = 2147549184; c.At = c.At + c.V0;
                    c.V0 = mem.ReadU32(c.At + 3284);
                    uint swV = c.V0;
                    if (swV <= 0x80020870) {
                        if (swV == 0x80020820) goto sw_a;
                        if (swV == 0x80020848) goto sw_b;
                        if (swV == 0x80020870) goto sw_c;
                    } else {
                        if (swV == 0x80020884) goto sw_d;
                        if (swV == 0x80020898) goto sw_e;
                        if (swV == 0x800208B0) goto sw_f;
                    }
                    Dispatcher.Call(c, m, c.V0); // jr $v0
                    return;
                    sw_a:
                        c.V1 = 50; c.At = 2148073472; mem.WriteU32(c.At + 31056, c.V1);
                        c.V0 = 1;
                        if (c.A0 == c.V0) { c.V0 = 5; goto sw_a_store; }
                        c.V0 = 5; c.At = 2147680256; mem.WriteU32(c.At + 12016, c.V1); goto sw_break;
                    sw_b:
                        c.V0 = 60; c.At = 2148073472; mem.WriteU32(c.At + 31056, c.V0);
                        if (c.A0 == 0) { c.V0 = 5; }
                        sw_a_store: c.At = 2147680256; mem.WriteU32(c.At + 12016, c.V0); goto sw_break;
                    sw_c:
                        c.V0 = 120; c.At = 2148073472; mem.WriteU32(c.At + 31056, c.V0); goto sw_break;
                    sw_d:
                        c.V0 = 240; c.At = 2148073472; mem.WriteU32(c.At + 31056, c.V0); goto sw_break;
                    sw_e:
                        if (c.A0 == 0) { c.V0 = 1; goto sw_custom_60; }
                        c.V0 = 1;
                        if (c.A0 == c.V0) { c.V0 = 50; goto sw_custom_store; }
                        c.V0 = 50; c.V0 = 60; goto sw_f_store;
                    sw_f:
                        if (c.A0 == 0) { c.V0 = 1; goto sw_custom_60; }
                        c.V0 = 1;
                        if (c.A0 != c.V0) { c.V0 = 60; goto sw_f_store; }
                        c.V0 = 60; c.V0 = 50;
                        sw_custom_store: c.At = 2148073472; mem.WriteU32(c.At + 31056, c.V0); goto sw_break;
                }
                sw_custom_60:    c.V0 = 60;
                sw_f_store:      c.At = 2148073472; mem.WriteU32(c.At + 31056, c.V0); goto sw_break;
            }
            // Tick values of 6 and above are copied into the rate word unchanged, so a tick value
            // of 100 sets the rate to 100.
            c.At = 2148073472; mem.WriteU32(c.At + 31056, c.V1);
            sw_break:
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80020814(CpuContext c, IMemory m) { Dispatcher.Call(c, m, c.V0); }
    }
}
