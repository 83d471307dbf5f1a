/*
 * Runs one frame of a door-like object held in emulated memory, working on the emulated CPU
 * registers in CpuContext. NO1_EntityRedDoor pushes a 0x40-byte frame and keeps the object pointer
 * in S1. It then picks a handler from the step halfword at S1+0x2C through a table of 32-bit
 * targets. The door handlers move an angle at +0x84 and set or clear bit 0x8 in a linked chain of
 * 0x34-byte records located from the index at +0x64. Most of their paths end in RedDoorDraw, which
 * rebuilds those records, writes four halfwords through globals and pops the frame. Other targets
 * reach the Breakable* spawners, PrimSetupLoop or Dispatcher.Call, and helpers pass state to one
 * another only through registers such as S0, S1, V0 and V1.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_no1 {
        /// <summary>
        /// Entry point. It saves the registers it and its helpers overwrite into a 0x40-byte frame
        /// in emulated memory, then dispatches on the step halfword. Helpers that end in
        /// RedDoorReturn or BreakableReturn pop this frame; a path that reaches Dispatcher.Call
        /// hands the frame state to the called target as it stands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NO1_EntityRedDoor(CpuContext c, IMemory m) {
            // The handlers need PSMemory's typed reads and writes, so m is cast once here and
            // passed along beside it; any other IMemory implementation makes this cast throw
            // InvalidCastException.
            PSMemory rdram = (PSMemory)m;
            // Frame layout: slots 0x18 through 0x3C hold the saved registers. The slot at SP+0x10
            // is free scratch, which RedDoorDraw uses to keep an angle test across its rcos and
            // rsin calls.
            c.SP -= 0x40;
            rdram.WriteU32(c.SP + 0x1C, c.S1);
            // S1 is stored before A0 replaces it, so the incoming S1 value can be restored on
            // exit. From here on every handler reads and writes the object's fields through S1.
            c.S1 = c.A0;
            rdram.WriteU32(c.SP + 0x3C, c.RA);
            rdram.WriteU32(c.SP + 0x38, c.FP);
            rdram.WriteU32(c.SP + 0x34, c.S7);
            rdram.WriteU32(c.SP + 0x30, c.S6);
            rdram.WriteU32(c.SP + 0x2C, c.S5);
            rdram.WriteU32(c.SP + 0x28, c.S4);
            rdram.WriteU32(c.SP + 0x24, c.S3);
            rdram.WriteU32(c.SP + 0x20, c.S2);
            rdram.WriteU32(c.SP + 0x18, c.S0);
            // The step is compared unsigned, so only steps 0 to 5 reach the table.
            c.V1 = rdram.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V1 < 0x6 ? 1U : 0U;
            // For step 6 or higher the table is skipped. V1 keeps the step and V0 is 1, so
            // RedDoorDraw's V1==V0 test fails and both of its pointer calls run.
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                c.V0 = 0x1;
                RedDoorDraw(c, m, rdram);
                return;
            }
            // The table at 0x801B4670 has four bytes per step. For example, step 3 reads the word
            // at 0x801B4670+12 = 0x801B467C.
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At += c.V0;
            c.V0 = rdram.ReadU32(c.At + 0x4670);
            // The word read from the table decides the handler, not the step number itself.
            // Targets listed here run as C# methods, and any other value goes to Dispatcher.Call
            // with the registers as they stand.
            switch (c.V0) {
                case 0x801B4F40: RedDoorInit(c, m, rdram); return;
                case 0x801B52F4: RedDoorIdle(c, m, rdram); return;
                case 0x801B547C: RedDoorOpen(c, m, rdram); return;
                case 0x801B556C: RedDoorWaitEnter(c, m, rdram); return;
                case 0x801B562C: RedDoorWaitLeave(c, m, rdram); return;
                case 0x801B569C: RedDoorClose(c, m, rdram); return;
                case 0x801B5F8C: BreakableSpawnDebris(c, m, rdram); return;
                case 0x801B6068: BreakableSpawnChild(c, m, rdram); return;
                case 0x801B60A8: BreakableSpawnFragment(c, m, rdram); return;
                case 0x801B60F0: BreakableSpawnFragmentFixed(c, m, rdram); return;
                case 0x801B614C: BreakableDropItem(c, m, rdram); return;
                // These four targets share one loop that fills records and then fetches further
                // targets, so the chosen address is passed in to start it.
                case 0x801B676C:
                case 0x801B6800:
                case 0x801B6858:
                case 0x801B688C:
                    PrimSetupLoop(c, m, rdram, c.V0);
                    return;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }

        /// <summary>
        /// First-step setup. It moves flag bit 0x10 into +0x88, asks the pointer at 0x8003C7B8 for
        /// a record index and fills the chain from a byte table. It then picks the starting angle
        /// and step from EntityIsNearPlayer_no1. If the index comes back as -1, the object is
        /// destroyed and the frame is popped without drawing.
        /// </summary>
        private static void RedDoorInit(CpuContext c, IMemory m, PSMemory rdram) {
            // A0 = 0x801809B0 is the argument passed to InitializeEntity_no1.
            c.A0 = 0x80180000;
            c.A0 += 0x9B0;
            c.V0 = rdram.ReadU16(c.S1 + 0x30);
            c.V1 = rdram.ReadU16(c.S1 + 0x30);
            // +0x88 keeps only bit 0x10 (so it is 0 or 0x10), and +0x30 loses that bit. From here
            // on, a nonzero +0x88 selects alternate values in several handlers.
            c.V0 &= 0x10;
            c.V1 &= 0xFFEF;
            rdram.WriteU16(c.S1 + 0x88, (ushort)c.V0);
            rdram.WriteU16(c.S1 + 0x30, (ushort)c.V1);
            c.RA = 0x801B4F64;
            InitializeEntity_no1(c, m);
            // +0x88 decides the value written to +0x24. When it is zero, the halfword at
            // 0x800733FC minus 0x20 is used (0x80 gives 0x60); otherwise 0x58 is used.
            c.V1 = (uint)(short)rdram.ReadU16(c.S1 + 0x88);
            c.V0 = 0x7;
            rdram.WriteU16(c.S1 + 0x54, (ushort)c.V0);
            c.V0 = 0x1;
            rdram.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            if (c.V1 == 0) {
                c.V0 = 0x80070000;
                c.V0 = rdram.ReadU16(c.V0 + 0x33FC);
                c.V0 -= 0x20;
            } else {
                c.V0 = 0x58;
            }
            rdram.WriteU16(c.S1 + 0x24, (ushort)c.V0);
            c.V0 = rdram.ReadU16(c.S1 + 0x6);
            c.V1 = rdram.ReadU16(c.S1 + 0x30);
            rdram.WriteU16(c.S1 + 0x14, (ushort)0);
            // +0x6 grows by 0x1F. A3 and A2 below come from this new value, so an original 0x80
            // becomes 0x9F and the records span 0x80 to 0xBE.
            c.V0 += 0x1F;
            c.V1 &= 0x100;
            rdram.WriteU16(c.S1 + 0x6, (ushort)c.V0);
            // +0x86 is +4 when flag 0x100 is clear and 0xFFFC (-4) when it is set. It is added to
            // +0x2 straight away, and RedDoorDraw subtracts +0x86 again to recover the unshifted
            // coordinate.
            c.V0 = c.V1 == 0 ? 0x4U : 0xFFFFFFFC;
            rdram.WriteU16(c.S1 + 0x86, (ushort)c.V0);
            c.V0 = rdram.ReadU16(c.S1 + 0x2);
            c.V1 = rdram.ReadU16(c.S1 + 0x86);
            c.A0 = 0x4;
            c.V0 += c.V1;
            rdram.WriteU16(c.S1 + 0x2, (ushort)c.V0);
            // The pointer stored at 0x8003C7B8 is called with A0=4 and A1=3. Its result is
            // sign-extended from 16 bits and stored at +0x64 as the first record's index.
            c.V0 = 0x80040000;
            c.V0 = rdram.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x3;
            c.RA = 0x801B4FEC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            rdram.WriteU32(c.S1 + 0x64, c.V0);
            // An index of -1 takes this path: DestroyEntity_no1 runs on the object and the frame
            // is popped without drawing.
            if (c.V0 == c.V1) {
                c.A0 = c.S1;
                c.RA = 0x801B5008;
                DestroyEntity_no1(c, m);
                RedDoorReturn(c, rdram);
                return;
            }
            // T0 walks a byte table at 0x80180C84, eight bytes per record. A0 = T0+7 addresses the
            // row's last byte, and A0-6 through A0-1 reach the ones between.
            c.T0 = 0x80180000;
            c.T0 += 0xC84;
            c.S2 = 0;
            c.V1 = rdram.ReadU32(c.S1 + 0x64);
            c.A0 = rdram.ReadU16(c.S1 + 0x6);
            // The record address is index*0x34, built as (((i*3)<<2)+i)<<2 = 52i, plus 0x80086FEC.
            // Index 2 gives 0x68, so S0 = 0x80087054. The same sum recurs in every handler that
            // walks the chain.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6FEC;
            c.S0 = c.V0 + c.V1;
            // A3 is the new +0x6 minus 0x1F and A2 is the new +0x6 plus 0x1F. These are the two
            // edge values written into each record.
            c.A3 = c.A0 - 0x1F;
            c.V0 = rdram.ReadU32(c.S1 + 0x34);
            c.V1 = 0x800000;
            c.V0 |= c.V1;
            rdram.WriteU32(c.S1 + 0x34, c.V0);
            // The chain is followed through the word at +0x0 of each record, and the walk stops
            // when that word reads 0.
            if (c.S0 != 0) {
                c.A2 = c.A0 + 0x1F;
                c.A1 = 0x7F;
                c.A0 = c.T0 + 0x7;
                // Each record copies the row's first seven bytes to +0xC, +0x18, +0x24, +0x30,
                // +0xD, +0x19 and +0x25, and the eighth byte to +0x31. It also gets the constants
                // 0x1F at +0x1A and 0x198 at +0xE.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = rdram.ReadU8(c.T0);
                    rdram.WriteU8(c.S0 + 0xC, (byte)c.V0);
                    c.V0 = rdram.ReadU8(c.A0 - 0x6);
                    rdram.WriteU8(c.S0 + 0x18, (byte)c.V0);
                    c.V0 = rdram.ReadU8(c.A0 - 0x5);
                    rdram.WriteU8(c.S0 + 0x24, (byte)c.V0);
                    c.V0 = rdram.ReadU8(c.A0 - 0x4);
                    rdram.WriteU8(c.S0 + 0x30, (byte)c.V0);
                    c.V0 = rdram.ReadU8(c.A0 - 0x3);
                    rdram.WriteU8(c.S0 + 0xD, (byte)c.V0);
                    c.V0 = rdram.ReadU8(c.A0 - 0x2);
                    rdram.WriteU8(c.S0 + 0x19, (byte)c.V0);
                    c.V0 = rdram.ReadU8(c.A0 - 0x1);
                    rdram.WriteU8(c.S0 + 0x25, (byte)c.V0);
                    c.V1 = rdram.ReadU8(c.A0);
                    c.V0 = 0x1F;
                    rdram.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                    c.V0 = 0x198;
                    rdram.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                    rdram.WriteU8(c.S0 + 0x31, (byte)c.V1);
                    // +0x26 repeats the choice made for +0x24 above, re-reading +0x88 for each
                    // record.
                    c.V0 = (uint)(short)rdram.ReadU16(c.S1 + 0x88);
                    if (c.V0 != 0) {
                        c.V0 = 0x58;
                    } else {
                        c.V0 = 0x80070000;
                        c.V0 = rdram.ReadU16(c.V0 + 0x33FC);
                        c.V0 -= 0x20;
                    }
                    rdram.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                    rdram.WriteU16(c.S0 + 0x16, (ushort)c.A3);
                    rdram.WriteU16(c.S0 + 0xA, (ushort)c.A3);
                    rdram.WriteU16(c.S0 + 0x2E, (ushort)c.A2);
                    rdram.WriteU16(c.S0 + 0x22, (ushort)c.A2);
                    if (c.S2 == 0) {
                        rdram.WriteU16(c.S0 + 0x16, (ushort)c.A3);
                        rdram.WriteU16(c.S0 + 0xA, (ushort)c.A3);
                        rdram.WriteU16(c.S0 + 0x2E, (ushort)c.A2);
                        rdram.WriteU16(c.S0 + 0x22, (ushort)c.A2);
                    }
                    // +0x32 starts at 6 for every record. The bytes at 0x4–0x6, 0x10–0x12,
                    // 0x1C–0x1E and 0x28–0x2A are all set to 0x7F.
                    c.V0 = 0x6;
                    rdram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    c.V0 = 0x2;
                    rdram.WriteU8(c.S0 + 0x5, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 0x6, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 0x4, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 0x11, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 0x12, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 0x10, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 0x1D, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 0x1E, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 0x1C, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 0x29, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 0x2A, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 0x28, (byte)c.A1);
                    // RedDoorDraw skips any record whose +0x32 has bit 0x8 set. With flag 0x100
                    // clear, the record at position 2 gets that bit; with it set, the record at
                    // position 1 does.
                    if (c.S2 == c.V0) {
                        c.V0 = rdram.ReadU16(c.S1 + 0x30);
                        c.V0 &= 0x100;
                        if (c.V0 == 0) {
                            c.V0 = rdram.ReadU16(c.S0 + 0x32);
                            c.V0 |= 0x8;
                            rdram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        }
                    }
                    c.V0 = 0x1;
                    // A0 advances together with T0 so that the eight-byte window stays on the
                    // current row.
                    c.A0 += 0x8;
                    if (c.S2 == c.V0) {
                        c.V0 = rdram.ReadU16(c.S1 + 0x30);
                        c.V0 &= 0x100;
                        if (c.V0 != 0) {
                            c.V0 = rdram.ReadU16(c.S0 + 0x32);
                            c.V0 |= 0x8;
                            rdram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        }
                    }
                    // S2 counts chain positions. T0 moves to the next row only while the chain
                    // continues.
                    c.S2 += 1;
                    c.S0 = rdram.ReadU32(c.S0 + 0x0);
                    if (c.S0 == 0) break;
                    c.T0 += 0x8;
                }
                c.T0 += 0x8;
            }
            c.A0 = c.S1;
            c.RA = 0x801B51CC;
            // EntityIsNearPlayer_no1 takes the object in A0 and returns its answer in V0.
            EntityIsNearPlayer_no1(c, m);
            // On zero, the angle is set to 0xC00 and bit 0x8 is set on the first three records.
            // That loop stops after three even if the chain is longer, and the step halfword is
            // left unchanged on this path.
            if (c.V0 == 0) {
                c.V0 = 0xC00;
                c.V1 = rdram.ReadU32(c.S1 + 0x64);
                rdram.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V1 = 0x80080000;
                c.V1 += 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.S2 = 0;
                if (c.S0 != 0) {
                    c.V1 = 0x3;
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = rdram.ReadU16(c.S0 + 0x32);
                        c.S2 += 1;
                        c.V0 |= 0x8;
                        rdram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        if (c.S2 == c.V1) break;
                        c.S0 = rdram.ReadU32(c.S0 + 0x0);
                    } while (c.S0 != 0);
                }
                RedDoorFinish(c, m, rdram);
                return;
            }
            // Otherwise the pointer at 0x8003C858 is called with A0=0x642, A1=0x60 and A2=-6 or +6
            // depending on flag 0x100. The angle becomes 0x1000 for -6 and 0x800 for +6.
            // Re-reading the flag after the first call keeps the second block from also running.
            c.V0 = rdram.ReadU16(c.S1 + 0x30);
            c.V0 &= 0x100;
            if (c.V0 == 0) {
                c.A0 = 0x642;
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = rdram.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0xFFFFFFFA;
                c.RA = 0x801B5200;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = rdram.ReadU16(c.S1 + 0x30);
                c.V1 = 0x1000;
                c.V0 &= 0x100;
                rdram.WriteU16(c.S1 + 0x84, (ushort)c.V1);
            }
            if (c.V0 != 0) {
                c.A0 = 0x642;
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = rdram.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0x6;
                c.RA = 0x801B5230;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x800;
                rdram.WriteU16(c.S1 + 0x84, (ushort)c.V0);
            }
            // The step becomes 4, +0x56 is cleared, the words at 0x800733E4 and 0x80072EF4 are
            // zeroed, and the word at 0x80072EFC is set to 0x18.
            c.V0 = 0x4;
            rdram.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            c.V0 = 0x18;
            rdram.WriteU16(c.S1 + 0x56, (ushort)0);
            c.At = 0x80070000;
            rdram.WriteU32(c.At + 0x33E4, 0);
            c.At = 0x80070000;
            rdram.WriteU32(c.At + 0x2EF4, 0);
            c.At = 0x80070000;
            rdram.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = (uint)(short)rdram.ReadU16(c.S1 + 0x88);
            // With +0x88 nonzero, V1 is loaded with the step halfword and compared with 3. The
            // result decides whether the halfword at 0x800733FC is set to 0x5C before drawing.
            if (c.V0 == 0) {
                c.V0 = 0x3;
            } else {
                c.V0 = 0x3;
                c.V1 = rdram.ReadU16(c.S1 + 0x2C);
                if (c.V1 != c.V0) {
                    c.V0 = 0x1;
                    RedDoorDraw(c, m, rdram);
                    return;
                }
                c.V0 = 0x5C;
                c.At = 0x80070000;
                rdram.WriteU16(c.At + 0x33FC, (ushort)c.V0);
            }
            RedDoorFinish(c, m, rdram);
        }

        /// <summary>
        /// Waits for conditions before opening. Each check that fails goes straight to
        /// RedDoorFinish with the step unchanged. Once all pass, it makes the pointer call, clears
        /// bit 0x8 on some records, resets the globals and advances the step.
        /// </summary>
        private static void RedDoorIdle(CpuContext c, IMemory m, PSMemory rdram) {
            c.S0 = 0x80070000;
            // The halfword at 0x800733EC is held in S0 across the call to 0x801C44C8. If it equals
            // the V0 that call returns, nothing more happens this frame.
            c.S0 = rdram.ReadU16(c.S0 + 0x33EC);
            c.RA = 0x801B5304;
            Dispatcher.Call(c, m, 0x801C44C8);
            if (c.S0 == c.V0) {
                c.V0 = 0x19;
                RedDoorFinish(c, m, rdram);
                return;
            }
            // The handler continues only when the halfword at 0x80073404 is 0x19 and the word at
            // 0x8003C9A0 is nonzero, or when that halfword is 1.
            c.V0 = 0x19;
            c.V1 = 0x80070000;
            c.V1 = rdram.ReadU16(c.V1 + 0x3404);
            if (c.V1 == c.V0) {
                c.V0 = 0x80040000;
                c.V0 = rdram.ReadU32(c.V0 - 0x3660);
                if (c.V0 == 0) {
                    c.V0 = 0x1;
                    RedDoorFinish(c, m, rdram);
                    return;
                }
                c.V0 = 0x1;
            } else {
                c.V0 = 0x1;
                if (c.V1 != c.V0) {
                    RedDoorFinish(c, m, rdram);
                    return;
                }
            }
            c.A0 = c.S1;
            c.RA = 0x801B5344;
            EntityIsNearPlayer_no1(c, m);
            if (c.V0 == 0) {
                RedDoorFinish(c, m, rdram);
                return;
            }
            // This is the same ±6 call to the pointer at 0x8003C858 with A0=0x642 as in
            // RedDoorInit. A0 is set before the second test because the A2=+6 branch reuses it.
            c.V0 = rdram.ReadU16(c.S1 + 0x30);
            c.V0 &= 0x100;
            if (c.V0 == 0) {
                c.A0 = 0x642;
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = rdram.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0xFFFFFFFA;
                c.RA = 0x801B5378;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = rdram.ReadU16(c.S1 + 0x30);
                c.V0 &= 0x100;
            }
            c.A0 = 0x642;
            if (c.V0 != 0) {
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = rdram.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0x6;
                c.RA = 0x801B53A4;
                Dispatcher.Call(c, m, c.V0);
            }
            // Bit 0x8 is cleared on the record at position 0. It is also cleared on position 1
            // when flag 0x100 is clear, or on position 2 when it is set. Other positions keep
            // their bit.
            c.V0 = rdram.ReadU32(c.S1 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V0 = 0x80080000;
            c.V0 += 0x6FEC;
            c.S0 = c.V1 + c.V0;
            c.S2 = 0;
            if (c.S0 != 0) {
                c.A0 = 0x1;
                c.V1 = 0x2;
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.S2 == c.A0) {
                        c.V0 = rdram.ReadU16(c.S1 + 0x30);
                        c.V0 &= 0x100;
                        if (c.V0 == 0) {
                            c.V0 = rdram.ReadU16(c.S0 + 0x32);
                            c.V0 &= 0xFFF7;
                            rdram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == c.V1) {
                        c.V0 = rdram.ReadU16(c.S1 + 0x30);
                        c.V0 &= 0x100;
                        if (c.V0 != 0) {
                            c.V0 = rdram.ReadU16(c.S0 + 0x32);
                            c.V0 &= 0xFFF7;
                            rdram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == 0) {
                        c.V0 = rdram.ReadU16(c.S0 + 0x32);
                        c.V0 &= 0xFFF7;
                        rdram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    }
                    c.S0 = rdram.ReadU32(c.S0 + 0x0);
                    if (c.S0 == 0) break;
                    c.S2 += 1;
                }
                c.S2 += 1;
            }
            // +0x56 is cleared, the word at 0x80072EF4 is zeroed and the word at 0x80072EFC is set
            // to 2 before the step advances.
            c.V0 = 0x2;
            rdram.WriteU16(c.S1 + 0x56, (ushort)0);
            c.At = 0x80070000;
            rdram.WriteU32(c.At + 0x2EF4, 0);
            c.At = 0x80070000;
            rdram.WriteU32(c.At + 0x2EFC, c.V0);
            RedDoorAdvanceStep(c, m, rdram);
        }

        /// <summary>
        /// Swings the angle at +0x84 by 0x20 per call, toward 0x1000 when flag 0x100 is clear or
        /// toward 0x800 when it is set. It clamps at the target and advances the step on the call
        /// that reaches it. Starting from 0xC00, either direction takes 0x400/0x20 = 32 calls.
        /// </summary>
        private static void RedDoorOpen(CpuContext c, IMemory m, PSMemory rdram) {
            c.V0 = 0x18;
            c.At = 0x80070000;
            rdram.WriteU32(c.At + 0x2EF4, 0);
            c.At = 0x80070000;
            rdram.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = rdram.ReadU16(c.S1 + 0x30);
            c.V0 &= 0x100;
            if (c.V0 == 0) {
                c.V0 = rdram.ReadU16(c.S1 + 0x84);
                c.V0 += 0x20;
                rdram.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                // The stored halfword is sign-extended before the signed compare. Reaching or
                // passing 0x1000 clamps it to exactly 0x1000, so the equality test below fires.
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 0x1000 ? 1U : 0U;
                if (c.V0 == 0) {
                    c.V0 = 0x1000;
                    rdram.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                }
                c.V1 = (uint)(short)rdram.ReadU16(c.S1 + 0x84);
                c.V0 = 0x1000;
            } else {
                c.V0 = rdram.ReadU16(c.S1 + 0x84);
                c.V0 -= 0x20;
                rdram.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // When moving down, any value at or below 0x800 is clamped to exactly 0x800.
                c.V0 = (int)c.V0 < 0x801 ? 1U : 0U;
                if (c.V0 != 0) {
                    c.V0 = 0x800;
                    rdram.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                }
                c.V1 = (uint)(short)rdram.ReadU16(c.S1 + 0x84);
                c.V0 = 0x800;
            }
            // V1 is the clamped angle and V0 is the target for this direction. The step advances
            // only on an exact match.
            if (c.V1 == c.V0) {
                c.V0 = rdram.ReadU16(c.S1 + 0x2C);
                c.V0 += 1;
                rdram.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            }
            // When +0x88 is nonzero and the step is now 3, the word at 0x800730C0 is set to 0x98
            // and the halfword at 0x800733FC to 0x5C.
            c.V0 = (uint)(short)rdram.ReadU16(c.S1 + 0x88);
            if (c.V0 == 0) {
                c.V0 = 0x3;
            } else {
                c.V0 = 0x3;
                c.V1 = rdram.ReadU16(c.S1 + 0x2C);
                if (c.V1 == c.V0) {
                    c.V0 = 0x98;
                    c.At = 0x80070000;
                    rdram.WriteU32(c.At + 0x30C0, c.V0);
                    c.V0 = 0x5C;
                    c.At = 0x80070000;
                    rdram.WriteU16(c.At + 0x33FC, (ushort)c.V0);
                }
            }
            // The word at 0x80097418 is set to 1 on every call. RedDoorReleaseInput and
            // RedDoorWaitEnter are the handlers that clear it.
            c.V0 = 0x1;
            c.At = 0x80090000;
            rdram.WriteU32(c.At + 0x7418, c.V0);
            RedDoorFinish(c, m, rdram);
        }

        /// <summary>
        /// Waits on the word at 0x80072EFC. A signed value of 4 or more returns at once through
        /// RedDoorReturn, skipping RedDoorDraw.
        /// </summary>
        private static void RedDoorWaitEnter(CpuContext c, IMemory m, PSMemory rdram) {
            c.V0 = 0x80070000;
            c.V0 = rdram.ReadU32(c.V0 + 0x2EFC);
            c.V0 = (int)c.V0 < 0x4 ? 1U : 0U;
            if (c.V0 == 0) {
                RedDoorReturn(c, rdram);
                return;
            }
            // The word at 0x80072EF4 gets 0x2000 when flag 0x100 is set and 0x8000 when it is
            // clear. The word at 0x80072EFC becomes 3, below the early-return limit.
            c.V0 = rdram.ReadU16(c.S1 + 0x30);
            c.V0 &= 0x100;
            c.V0 = c.V0 != 0 ? 0x2000U : 0x8000U;
            c.At = 0x80070000;
            rdram.WriteU32(c.At + 0x2EF4, c.V0);
            c.V0 = 0x80070000;
            // The halfword at 0x800733DA is read signed here and unsigned below. A value of 0xFFFF
            // therefore counts as -1 (below 0x64) for this test and as 65535 (above 0x100) for the
            // next.
            c.V0 = (uint)(short)rdram.ReadU16(c.V0 + 0x33DA);
            c.V1 = 0x3;
            c.At = 0x80070000;
            rdram.WriteU32(c.At + 0x2EFC, c.V1);
            c.V0 = (int)c.V0 < 0x64 ? 1U : 0U;
            if (c.V0 != 0) {
                // When +0x88 is nonzero, the word at 0x800730C0 becomes 0x100 and the word at
                // 0x80097418 is cleared. The word at 0x800730B0 is incremented, and 0x100 is
                // subtracted from the word at 0x800973F0.
                c.V0 = (uint)(short)rdram.ReadU16(c.S1 + 0x88);
                if (c.V0 == 0) {
                    c.V0 = 0x100;
                } else {
                    c.V0 = 0x100;
                    c.A0 = 0x80070000;
                    c.A0 += 0x30B0;
                    c.At = 0x80070000;
                    rdram.WriteU32(c.At + 0x30C0, c.V0);
                    c.At = 0x80090000;
                    rdram.WriteU32(c.At + 0x7418, 0);
                    c.V0 = rdram.ReadU32(c.A0 + 0x0);
                    c.V1 = 0x80090000;
                    c.V1 = rdram.ReadU32(c.V1 + 0x73F0);
                    c.V0 += 1;
                    c.V1 -= 0x100;
                    rdram.WriteU32(c.A0 + 0x0, c.V0);
                    c.At = 0x80090000;
                    rdram.WriteU32(c.At + 0x73F0, c.V1);
                }
            }
            // At or below 0x100 the handler just finishes. Above that, the word at 0x80097418 is
            // cleared first.
            c.V0 = 0x80070000;
            c.V0 = rdram.ReadU16(c.V0 + 0x33DA);
            c.V0 = c.V0 < 0x101 ? 1U : 0U;
            if (c.V0 != 0) {
                RedDoorFinish(c, m, rdram);
                return;
            }
            RedDoorReleaseInput(c, m, rdram);
        }

        /// <summary>
        /// Holds the word at 0x80072EF4 at 0x8000 or 0x2000, the reverse of RedDoorWaitEnter's
        /// mapping, and the word at 0x80072EFC at 4 while EntityIsNearPlayer_no1 returns nonzero.
        /// Once it returns zero, the step advances. Before that, if +0x88 is nonzero, the halfword
        /// at 0x80097408 is copied to 0x800733FC.
        /// </summary>
        private static void RedDoorWaitLeave(CpuContext c, IMemory m, PSMemory rdram) {
            c.V0 = rdram.ReadU16(c.S1 + 0x30);
            c.V0 &= 0x100;
            c.V0 = c.V0 != 0 ? 0x8000U : 0x2000U;
            c.At = 0x80070000;
            rdram.WriteU32(c.At + 0x2EF4, c.V0);
            c.V0 = 0x4;
            c.At = 0x80070000;
            rdram.WriteU32(c.At + 0x2EFC, c.V0);
            c.A0 = c.S1;
            c.RA = 0x801B5660;
            EntityIsNearPlayer_no1(c, m);
            if (c.V0 != 0) {
                RedDoorFinish(c, m, rdram);
                return;
            }
            c.V0 = (uint)(short)rdram.ReadU16(c.S1 + 0x88);
            if (c.V0 != 0) {
                c.V0 = 0x80090000;
                c.V0 = rdram.ReadU16(c.V0 + 0x7408);
                c.At = 0x80070000;
                rdram.WriteU16(c.At + 0x33FC, (ushort)c.V0);
            }
            RedDoorAdvanceStep(c, m, rdram);
        }

        /// <summary>
        /// Returns the angle to 0xC00 by 0x20 per call from either side, drawing each frame until
        /// it gets there. It then sets bit 0x8 on every record, calls the pointer at 0x8003C858
        /// with A0=0x64F and ±6, sets +0x56 and the step to 1, and clears the word at 0x80097418.
        /// From 0x1000 this takes 32 calls: 0xFE0, 0xFC0, …, 0xC00.
        /// </summary>
        private static void RedDoorClose(CpuContext c, IMemory m, PSMemory rdram) {
            c.V0 = 0x4;
            c.At = 0x80070000;
            rdram.WriteU32(c.At + 0x2EF4, 0);
            c.At = 0x80070000;
            rdram.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = rdram.ReadU16(c.S1 + 0x30);
            c.V0 &= 0x100;
            // clamp is true when the 0x20 move reached or passed 0xC00. Both branches then force
            // exactly 0xC00, so the equality test below is reliable.
            bool clamp;
            if (c.V0 == 0) {
                c.V0 = rdram.ReadU16(c.S1 + 0x84);
                c.V0 -= 0x20;
                rdram.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 0xC01 ? 1U : 0U;
                clamp = c.V0 != 0;
            } else {
                c.V0 = rdram.ReadU16(c.S1 + 0x84);
                c.V0 += 0x20;
                rdram.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 0xC00 ? 1U : 0U;
                clamp = c.V0 == 0;
            }
            c.V0 = 0xC00;
            if (clamp) {
                rdram.WriteU16(c.S1 + 0x84, (ushort)c.V0);
            }
            c.V1 = (uint)(short)rdram.ReadU16(c.S1 + 0x84);
            c.V0 = 0xC00;
            // While the angle is still moving, the handler only draws.
            if (c.V1 != c.V0) {
                RedDoorFinish(c, m, rdram);
                return;
            }
            c.V0 = rdram.ReadU32(c.S1 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V0 = 0x80080000;
            c.V0 += 0x6FEC;
            c.S0 = c.V1 + c.V0;
            // Unlike RedDoorInit's three-record loop, this one sets bit 0x8 on every record in the
            // chain.
            if (c.S0 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = rdram.ReadU16(c.S0 + 0x32);
                    c.V0 |= 0x8;
                    rdram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    c.S0 = rdram.ReadU32(c.S0 + 0x0);
                } while (c.S0 != 0);
            }
            c.V0 = rdram.ReadU16(c.S1 + 0x30);
            c.V0 &= 0x100;
            if (c.V0 == 0) {
                c.A0 = 0x64F;
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = rdram.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0xFFFFFFFA;
                c.RA = 0x801B57A4;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = rdram.ReadU16(c.S1 + 0x30);
                c.V0 &= 0x100;
            }
            c.A0 = 0x64F;
            if (c.V0 != 0) {
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = rdram.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0x6;
                c.RA = 0x801B57D0;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = 0x1;
            rdram.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            rdram.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            RedDoorReleaseInput(c, m, rdram);
        }

        /// <summary>
        /// Increments the step halfword at +0x2C and draws. The new step's handler runs on the next
        /// call through the table.
        /// </summary>
        private static void RedDoorAdvanceStep(CpuContext c, IMemory m, PSMemory rdram) {
            c.V0 = rdram.ReadU16(c.S1 + 0x2C);
            c.V0 += 1;
            rdram.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            RedDoorFinish(c, m, rdram);
        }

        /// <summary>
        /// Clears the word at 0x80097418, then draws through RedDoorFinish.
        /// </summary>
        private static void RedDoorReleaseInput(CpuContext c, IMemory m, PSMemory rdram) {
            c.At = 0x80090000;
            rdram.WriteU32(c.At + 0x7418, 0);
            RedDoorFinish(c, m, rdram);
        }

        /// <summary>
        /// Loads the pair that RedDoorDraw compares: V1 is the step and V0 is 1. Step 1 therefore
        /// skips RedDoorDraw's two pointer calls.
        /// </summary>
        private static void RedDoorFinish(CpuContext c, IMemory m, PSMemory rdram) {
            c.V1 = rdram.ReadU16(c.S1 + 0x2C);
            c.V0 = 0x1;
            RedDoorDraw(c, m, rdram);
        }

        /// <summary>
        /// Rebuilds each record's coordinates, byte pairs and shade bytes from the angle at +0x84.
        /// It then writes four halfwords from a table into memory located through globals, and pops
        /// the frame. Records with bit 0x8 set in +0x32 are left untouched.
        /// </summary>
        private static void RedDoorDraw(CpuContext c, IMemory m, PSMemory rdram) {
            // Unless V1 equals V0, the pointer at 0x8003C820 is called with (1, 0x20) and then the
            // pointer at 0x8003C824 with (1, 1).
            if (c.V1 == c.V0) {
                c.A0 = 0x1;
            } else {
                c.A0 = 0x1;
                c.V0 = 0x80040000;
                c.V0 = rdram.ReadU32(c.V0 - 0x37E0);
                c.A1 = 0x20;
                c.RA = 0x801B5808;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x1;
                c.V0 = 0x80040000;
                c.V0 = rdram.ReadU32(c.V0 - 0x37DC);
                c.A1 = 0x1;
                c.RA = 0x801B5820;
                Dispatcher.Call(c, m, c.V0);
            }
            // S4 undoes RedDoorInit's +0x86 shift, then adds 1 when flag 0x100 is clear or
            // subtracts 1 when it is set. Example with the flag set: +0x2 = 0xFC and +0x86 =
            // 0xFFFC give 0xFFFF0100. Only the low half, 0x100, survives the 16-bit stores, so the
            // result is 0xFF.
            c.A0 = rdram.ReadU16(c.S1 + 0x2);
            c.V1 = rdram.ReadU16(c.S1 + 0x86);
            c.V0 = rdram.ReadU16(c.S1 + 0x30);
            c.V0 &= 0x100;
            c.A0 -= c.V1;
            c.S4 = c.V0 == 0 ? c.A0 + 0x1 : c.A0 - 0x1;
            c.V0 = rdram.ReadU32(c.S1 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V0 = 0x80080000;
            c.V0 += 0x6FEC;
            c.S0 = c.V1 + c.V0;
            // S3 is the signed angle. T1 (angle at most 0xE00) is kept in the frame slot at
            // SP+0x10 and reloaded after the rcos and rsin calls.
            c.V1 = rdram.ReadU16(c.S1 + 0x84);
            c.S2 = 0;
            if (c.S0 != 0) {
                c.V0 = c.V1 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.T1 = (int)c.S3 < 0xE01 ? 1U : 0U;
                rdram.WriteU32(c.SP + 0x10, c.T1);
                // FP = (angle & 0x3FF) >> 4 ranges from 0 to 0x3F. For example, 0xE00 gives 0x200
                // >> 4 = 0x20, so S6 = 0x20 and S5 = 0x5F; any multiple of 0x400 gives 0.
                c.V0 = c.V1 & 0x3FF;
                c.FP = c.V0 >> 4;
                c.S6 = c.FP;
                c.S5 = c.FP + 0x3F;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = rdram.ReadU16(c.S0 + 0x32);
                    c.V0 &= 0x8;
                    // Only records with bit 0x8 of +0x32 clear are rebuilt.
                    if (c.V0 == 0) {
                        c.V0 = rdram.ReadU16(c.S1 + 0x30);
                        c.V0 &= 0x100;
                        if (c.V0 == 0) {
                            c.V0 = 0x1000;
                            // Record 0 with the flag clear: x = S4 + 2*(rcos >> 8) goes to
                            // +0x20/+0x8 and is kept in S7, and +0x2C/+0x14 = x - ((3*(rsin >> 4))
                            // >> 7). A cosine of 4096 adds 32; a sine of -4096 gives (-256*3) >> 7
                            // = -6, so the second pair is x+6.
                            if (c.S2 == 0) {
                                c.A0 = c.S3;
                                c.RA = 0x801B58D4;
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 <<= 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                rdram.WriteU16(c.S0 + 0x20, (ushort)c.S7);
                                rdram.WriteU16(c.S0 + 0x8, (ushort)c.S7);
                                c.RA = 0x801B58F4;
                                SoTN_main.rsin(c, m);
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 += c.V0;
                                c.V0 = rdram.ReadU16(c.S0 + 0x8);
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.V0 -= c.V1;
                                rdram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                                rdram.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                                // Angles above 0xF80 replace the second pair with x+1.
                                c.V0 = (int)c.S3 < 0xF81 ? 1U : 0U;
                                if (c.V0 == 0) {
                                    c.V0 = rdram.ReadU16(c.S0 + 0x8);
                                    c.V0 += 0x1;
                                    rdram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                                    rdram.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                                }
                                // The byte pairs at +0x24/+0xC and +0x30/+0x18 get 0xB1/0xB7 when
                                // the angle is at most 0xE00, and 0xB2/0xB6 when it is larger.
                                c.T1 = rdram.ReadU32(c.SP + 0x10);
                                if (c.T1 != 0) {
                                    c.V0 = 0xB1;
                                    rdram.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                    rdram.WriteU8(c.S0 + 0xC, (byte)c.V0);
                                    c.V0 = 0xB7;
                                } else {
                                    c.V0 = 0xB2;
                                    rdram.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                    rdram.WriteU8(c.S0 + 0xC, (byte)c.V0);
                                    c.V0 = 0xB6;
                                }
                                rdram.WriteU8(c.S0 + 0x30, (byte)c.V0);
                                rdram.WriteU8(c.S0 + 0x18, (byte)c.V0);
                                // The bottom shade is 0x7F-FP. At exactly 0x1000, FP is 0 and the
                                // shade would be 0x7F, so that case is set to 0x3F instead.
                                c.V0 = 0x1000;
                                if (c.S3 != c.V0) {
                                    c.V0 = 0x7F;
                                    c.V0 -= c.FP;
                                } else {
                                    c.V0 = 0x3F;
                                }
                                WriteShadeBottom(rdram, c.S0, c.V0);
                            } else {
                                // Later records with the flag clear span from S4 to S7, with S7
                                // carried over from record 0. Their top shade is FP, or 0x3F at
                                // exactly 0x1000.
                                rdram.WriteU16(c.S0 + 0x20, (ushort)c.S4);
                                rdram.WriteU16(c.S0 + 0x8, (ushort)c.S4);
                                rdram.WriteU16(c.S0 + 0x2C, (ushort)c.S7);
                                rdram.WriteU16(c.S0 + 0x14, (ushort)c.S7);
                                if (c.S3 != c.V0) {
                                    WriteShadeTop(rdram, c.S0, c.S6);
                                } else {
                                    c.V0 = 0x3F;
                                    WriteShadeTop(rdram, c.S0, c.V0);
                                }
                            }
                        } else if (c.S2 != 0) {
                            c.V0 = c.S7 - 0x1;
                            rdram.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                            rdram.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                            c.V0 = 0x800;
                            rdram.WriteU16(c.S0 + 0x2C, (ushort)c.S4);
                            rdram.WriteU16(c.S0 + 0x14, (ushort)c.S4);
                            if (c.S3 != c.V0) {
                                c.V0 = 0x3F;
                                c.V0 -= c.FP;
                            } else {
                                c.V0 = 0x3F;
                            }
                            WriteShadeBottom(rdram, c.S0, c.V0);
                        } else {
                            // Record 0 with the flag set: S7 = S4 + 2*(rcos >> 8) now goes to
                            // +0x2C/+0x14, and the sine term is added rather than subtracted to
                            // give +0x20/+0x8. Below angle 0x880, +0x20/+0x8 becomes +0x14 minus 1
                            // instead.
                            c.V0 = c.S7 - 0x1;
                            c.A0 = c.S3;
                            c.RA = 0x801B59C8;
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 <<= 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            rdram.WriteU16(c.S0 + 0x2C, (ushort)c.S7);
                            rdram.WriteU16(c.S0 + 0x14, (ushort)c.S7);
                            c.RA = 0x801B59E8;
                            SoTN_main.rsin(c, m);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 += c.V0;
                            c.V0 = rdram.ReadU16(c.S0 + 0x14);
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 += c.V1;
                            rdram.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                            rdram.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                            c.V0 = (int)c.S3 < 0x880 ? 1U : 0U;
                            if (c.V0 != 0) {
                                c.V0 = rdram.ReadU16(c.S0 + 0x14);
                                c.V0 -= 0x1;
                                rdram.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                                rdram.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                            }
                            // The byte pairs take 0xB2/0xB6 below 0xA00 and 0xB1/0xB7 above it. An
                            // angle of exactly 0xA00 leaves both pairs as they were.
                            c.V0 = (int)c.S3 < 0xA00 ? 1U : 0U;
                            if (c.V0 != 0) {
                                c.V0 = 0xB2;
                                rdram.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                rdram.WriteU8(c.S0 + 0xC, (byte)c.V0);
                                c.V0 = 0xB6;
                                rdram.WriteU8(c.S0 + 0x30, (byte)c.V0);
                                rdram.WriteU8(c.S0 + 0x18, (byte)c.V0);
                            }
                            c.V0 = (int)c.S3 < 0xA01 ? 1U : 0U;
                            if (c.V0 == 0) {
                                c.V0 = 0xB1;
                                rdram.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                rdram.WriteU8(c.S0 + 0xC, (byte)c.V0);
                                c.V0 = 0xB7;
                                rdram.WriteU8(c.S0 + 0x30, (byte)c.V0);
                                rdram.WriteU8(c.S0 + 0x18, (byte)c.V0);
                            }
                            // The top shade is S5 = FP+0x3F, or 0x7F at exactly 0x800.
                            c.V0 = 0x800;
                            if (c.S3 != c.V0) {
                                c.V0 = 0x7F;
                                WriteShadeTop(rdram, c.S0, c.S5);
                            } else {
                                c.V0 = 0x7F;
                                WriteShadeTop(rdram, c.S0, c.V0);
                            }
                        }
                    }
                    // The walk ends at a zero next pointer. S2 counts every chain position,
                    // including records that were skipped.
                    c.S0 = rdram.ReadU32(c.S0 + 0x0);
                    if (c.S0 == 0) break;
                    c.S2 += 1;
                }
                c.S2 += 1;
            }
            // tileOffset is 8 when +0x56 is 0 and 0 otherwise, choosing one half of a 16-byte row.
            // The row comes from the table at 0x80180C9C, picked by the low byte of +0x30; for
            // example, byte 2 uses 0x80180CBC.
            c.V0 = (uint)(short)rdram.ReadU16(c.S1 + 0x56);
            c.A0 = rdram.ReadU8(c.S1 + 0x30);
            uint tileOffset = c.V0 == 0 ? 0x8U : 0x0U;
            c.S2 = 0;
            c.A3 = 0x80070000;
            c.A3 += 0x308E;
            c.V1 = 0x80180000;
            c.V1 += 0xC9C;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            // A1 runs -0x18, -0x8, 0x8 and 0x18, giving four rows 16 units apart around +0x6.
            c.A1 = 0xFFFFFFE8;
            while (true) {
                Interrupts.Poll(c, m);
                // Row = (sign-extended +0x6 + A1 + halfword at 0x80073092) >> 4, multiplied by the
                // word at 0x800730A4. Column = (+0x2 + halfword at 0x8007308E) >> 4. The halfword
                // goes to (word at 0x80073084) + 2*(column + (row*multiplier << 4)). With row 8,
                // multiplier 2 and column 5 that is 5+256 = 261, a byte offset of 522.
                c.V0 = rdram.ReadU16(c.S1 + 0x6);
                c.V1 = rdram.ReadU16(c.A3 + 0x4);
                c.V0 += c.A1;
                c.V0 += c.V1;
                c.V0 <<= 16;
                c.V1 = rdram.ReadU32(c.A3 + 0x16);
                c.V0 = (uint)((int)c.V0 >> 20);
                // The 64-bit product is split into LO and HI. Only LO feeds the address below.
                long product = (long)(int)c.V0 * (int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = rdram.ReadU16(c.A2 + tileOffset);
                c.A2 += 0x2;
                c.S2 += 1;
                c.S4 = rdram.ReadU16(c.S1 + 0x2);
                c.V1 = rdram.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 <<= 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 <<= 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000;
                c.V1 = rdram.ReadU32(c.V1 + 0x3084);
                c.V0 <<= 1;
                c.V0 += c.V1;
                rdram.WriteU16(c.V0, (ushort)c.A0);
                // The loop writes exactly four halfwords per call, then pops the frame.
                c.V0 = (int)c.S2 < 0x4 ? 1U : 0U;
                if (c.V0 == 0) break;
                c.A1 += 0x10;
            }
            c.A1 += 0x10;
            RedDoorReturn(c, rdram);
        }

        /// <summary>
        /// Writes one value to the bytes at 0x4–0x6 and 0x1C–0x1E of the record at prim; only the
        /// low byte of value is stored.
        /// </summary>
        private static void WriteShadeTop(PSMemory rdram, uint prim, uint value) {
            rdram.WriteU8(prim + 0x5, (byte)value);
            rdram.WriteU8(prim + 0x6, (byte)value);
            rdram.WriteU8(prim + 0x4, (byte)value);
            rdram.WriteU8(prim + 0x1D, (byte)value);
            rdram.WriteU8(prim + 0x1E, (byte)value);
            rdram.WriteU8(prim + 0x1C, (byte)value);
        }

        /// <summary>
        /// Writes the low byte of value to the bytes at 0x10–0x12 and 0x28–0x2A of the record at
        /// prim.
        /// </summary>
        private static void WriteShadeBottom(PSMemory rdram, uint prim, uint value) {
            rdram.WriteU8(prim + 0x11, (byte)value);
            rdram.WriteU8(prim + 0x12, (byte)value);
            rdram.WriteU8(prim + 0x10, (byte)value);
            rdram.WriteU8(prim + 0x29, (byte)value);
            rdram.WriteU8(prim + 0x2A, (byte)value);
            rdram.WriteU8(prim + 0x28, (byte)value);
        }

        /// <summary>
        /// Restores the registers from the slots NO1_EntityRedDoor filled and pops the 0x40-byte
        /// frame. Each run adds 0x40 to SP, so it must run once per entry.
        /// </summary>
        private static void RedDoorReturn(CpuContext c, PSMemory rdram) {
            c.RA = rdram.ReadU32(c.SP + 0x3C);
            c.FP = rdram.ReadU32(c.SP + 0x38);
            c.S7 = rdram.ReadU32(c.SP + 0x34);
            c.S6 = rdram.ReadU32(c.SP + 0x30);
            c.S5 = rdram.ReadU32(c.SP + 0x2C);
            c.S4 = rdram.ReadU32(c.SP + 0x28);
            c.S3 = rdram.ReadU32(c.SP + 0x24);
            c.S2 = rdram.ReadU32(c.SP + 0x20);
            c.S1 = rdram.ReadU32(c.SP + 0x1C);
            c.S0 = rdram.ReadU32(c.SP + 0x18);
            c.SP += 0x40;
        }

        /// <summary>
        /// Spawns S5 pairs of objects in the range 0x8007D858–0x8007EFD8, then continues into
        /// BreakableDropItem. S5 is 3, or 4 when the low half of S4 is 2. S1 and S4 are read as
        /// they arrive from the caller.
        /// </summary>
        private static void BreakableSpawnDebris(CpuContext c, IMemory m, PSMemory rdram) {
            c.S5 = 0x3;
            c.RA = 0x801B5F94;
            Dispatcher.Call(c, m, 0x801C44C8);
            // Bit 0 of the result of 0x801C44C8 is stored at +0x14 and copied into the first spawn
            // of each pair.
            c.V0 &= 0x1;
            c.V1 = rdram.ReadU16(c.S1 + 0x6);
            c.A0 = c.S4 & 0xFFFF;
            rdram.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            c.V0 = 0x2;
            // S3 starts 0x28 below +0x6 and steps by 0x10 per pair. For example, +0x6 = 0x80 gives
            // 0x58, 0x68 and 0x78.
            c.S3 = c.V1 - 0x28;
            if (c.A0 == c.V0) {
                c.S5 = 0x4;
            }
            // The halfword table starts at 0x80180E78, or at 0x80180E82 when the low half of S4 is
            // 3. Each pair reads one entry, which becomes the first spawn's +0x30.
            c.V1 = 0x80180000;
            c.V1 += 0xE78;
            c.V0 = 0x3;
            c.S2 = 0;
            if (c.A0 == c.V0) {
                c.V1 += 0xA;
            }
            c.S4 = c.V1;
            if (c.S5 != 0) {
                c.S6 = 0x80080000;
                c.S6 -= 0x27A8;
                c.S7 = c.S6 + 0x1780;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S6;
                    c.A1 = c.S7;
                    c.RA = 0x801B5FEC;
                    // AllocEntity_no1 takes the range in A0/A1 and returns the slot in V0. A zero
                    // result skips that spawn, but the loop still continues.
                    AllocEntity_no1(c, m);
                    c.S0 = c.V0;
                    c.A0 = 0x5C;
                    if (c.S0 != 0) {
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801B6004;
                        CreateEntityFromEntity_no1(c, m);
                        rdram.WriteU16(c.S0 + 0x6, (ushort)c.S3);
                        c.V0 = rdram.ReadU16(c.S4);
                        rdram.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                        c.V0 = rdram.ReadU16(c.S1 + 0x14);
                        rdram.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                    }
                    c.A0 = c.S6;
                    c.A1 = c.S7;
                    c.RA = 0x801B602C;
                    AllocEntity_no1(c, m);
                    c.S0 = c.V0;
                    c.S4 += 0x2;
                    if (c.S0 != 0) {
                        // The second spawn of each pair is created with A0=2 and gets +0x30 = 0.
                        c.A0 = 0x2;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801B6048;
                        CreateEntityFromEntity_no1(c, m);
                        rdram.WriteU16(c.S0 + 0x6, (ushort)c.S3);
                        rdram.WriteU16(c.S0 + 0x30, (ushort)0);
                    }
                    c.S2 += 1;
                    // S5 is 3 or 4, so the signed count test lets the loop run 3 or 4 times.
                    c.V0 = (int)c.S2 < (int)c.S5 ? 1U : 0U;
                    if (c.V0 == 0) break;
                    c.S3 += 0x10;
                }
                c.S3 += 0x10;
            }
            BreakableDropItem(c, m, rdram);
        }

        /// <summary>
        /// Allocates one object in 0x8007A958–0x8007C0D8 through CreateEntityFromCurrentEntity_no1
        /// with A0=0x5C and gives it +0x30 = 0x100. Then it loads the pointer at 0x8003C7DC with
        /// A0=0x61D for BreakableDropWithSound.
        /// </summary>
        private static void BreakableSpawnChild(CpuContext c, IMemory m, PSMemory rdram) {
            c.A0 = 0x80080000;
            c.A0 -= 0x56A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801B6078;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 != 0) {
                c.A0 = 0x5C;
                c.A1 = c.S0;
                c.RA = 0x801B6090;
                CreateEntityFromCurrentEntity_no1(c, m);
                c.V0 = 0x100;
                rdram.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            }
            c.V0 = 0x80040000;
            c.V0 = rdram.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x61D;
            BreakableDropWithSound(c, m, rdram);
        }

        /// <summary>
        /// Calls the pointer at 0x8003C7DC with A0=0x61D before allocating. It then spawns one
        /// object with A0=0xC whose +0x30 is this object's +0x30 masked to 0x1FF, and removes this
        /// object. A failed allocation only skips the spawn.
        /// </summary>
        private static void BreakableSpawnFragment(CpuContext c, IMemory m, PSMemory rdram) {
            c.V0 = 0x80040000;
            c.V0 = rdram.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x61D;
            c.RA = 0x801B60BC;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x80080000;
            c.A0 -= 0x56A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801B60CC;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            c.A0 = 0xC;
            if (c.S0 != 0) {
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801B60E4;
                CreateEntityFromEntity_no1(c, m);
                c.V0 = rdram.ReadU16(c.S1 + 0x30);
                c.V0 &= 0x1FF;
                rdram.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            }
            BreakableRemove(c, m, rdram);
        }

        /// <summary>
        /// Same sequence as BreakableSpawnFragment, except the spawned object's +0x30 is always 3.
        /// </summary>
        private static void BreakableSpawnFragmentFixed(CpuContext c, IMemory m, PSMemory rdram) {
            c.V0 = 0x80040000;
            c.V0 = rdram.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x61D;
            c.RA = 0x801B6104;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x80080000;
            c.A0 -= 0x56A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801B6114;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            c.A0 = 0xC;
            if (c.S0 != 0) {
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801B612C;
                CreateEntityFromEntity_no1(c, m);
                c.V0 = 0x3;
                rdram.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            }
            BreakableRemove(c, m, rdram);
        }

        /// <summary>
        /// PreventEntityFromRespawning_no1 runs before DestroyEntity_no1, both with S1 in A0. The
        /// frame is then popped.
        /// </summary>
        private static void BreakableRemove(CpuContext c, IMemory m, PSMemory rdram) {
            c.A0 = c.S1;
            c.RA = 0x801B613C;
            PreventEntityFromRespawning_no1(c, m);
            c.A0 = c.S1;
            c.RA = 0x801B6144;
            DestroyEntity_no1(c, m);
            BreakableReturn(c, rdram);
        }

        /// <summary>
        /// Loads the pointer at 0x8003C7DC and A0 = 0x634 for BreakableDropWithSound.
        /// </summary>
        private static void BreakableDropItem(CpuContext c, IMemory m, PSMemory rdram) {
            c.V0 = 0x80040000;
            c.V0 = rdram.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x634;
            BreakableDropWithSound(c, m, rdram);
        }

        /// <summary>
        /// Calls whatever pointer the caller left in V0, with the A0 it set, then
        /// ReplaceBreakableWithItemDrop_no1 on S1, then pops the frame.
        /// </summary>
        private static void BreakableDropWithSound(CpuContext c, IMemory m, PSMemory rdram) {
            c.RA = 0x801B6160;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.RA = 0x801B6168;
            ReplaceBreakableWithItemDrop_no1(c, m);
            BreakableReturn(c, rdram);
        }

        /// <summary>
        /// Reloads RA and S7 through S0 from the frame slots 0x38 down to 0x18, then adds 0x40 to
        /// SP.
        /// </summary>
        private static void BreakableReturn(CpuContext c, PSMemory rdram) {
            c.RA = rdram.ReadU32(c.SP + 0x38);
            c.S7 = rdram.ReadU32(c.SP + 0x34);
            c.S6 = rdram.ReadU32(c.SP + 0x30);
            c.S5 = rdram.ReadU32(c.SP + 0x2C);
            c.S4 = rdram.ReadU32(c.SP + 0x28);
            c.S3 = rdram.ReadU32(c.SP + 0x24);
            c.S2 = rdram.ReadU32(c.SP + 0x20);
            c.S1 = rdram.ReadU32(c.SP + 0x1C);
            c.S0 = rdram.ReadU32(c.SP + 0x18);
            c.SP += 0x40;
        }

        /// <summary>
        /// Returns true for the four targets PrimSetupLoop handles inline. A fetched table entry
        /// outside these ends the loop through Dispatcher.Call.
        /// </summary>
        private static bool IsPrimSetupCase(uint target) {
            return target == 0x801B676C || target == 0x801B6800 || target == 0x801B6858 || target == 0x801B688C;
        }

        // A target of 0 selects the indexed layout used once the jump table is exhausted.
        private static void PrimSetupLoop(CpuContext c, IMemory m, PSMemory rdram, uint target) {
            // Each pass fills the record at S0 from registers T0–T5, A3, A2 and S6 as set before
            // entry, and copies four fields to their mirrors. It then moves S0 along the chain and
            // S2 up one. The signed word at S5+0x8 is the number of passes.
            long product;
            while (true) {
                switch (target) {
                    // The word at 0x80180EEC is compared with T5 to choose between two fixed sets
                    // of coordinates and bytes. The byte stored at +0x25 after the branch is 0xFE
                    // or 0xFC, whichever branch left it in V0.
                    case 0x801B676C:
                        c.V0 = 0x80180000;
                        c.V0 = rdram.ReadU32(c.V0 + 0xEEC);
                        if (c.V0 != c.T5) {
                            c.V0 = 0x8E;
                            rdram.WriteU16(c.S0 + 0xA, (ushort)c.V0);
                            c.V0 = 0xF9;
                            rdram.WriteU8(c.S0 + 0xC, (byte)c.V0);
                            rdram.WriteU8(c.S0 + 0x24, (byte)c.V0);
                            c.V0 = 0xFD;
                            rdram.WriteU8(c.S0 + 0x18, (byte)c.V0);
                            rdram.WriteU8(c.S0 + 0x30, (byte)c.V0);
                            c.V0 = 0xD9;
                            rdram.WriteU8(c.S0 + 0xD, (byte)c.V0);
                            c.V0 = 0xFE;
                            rdram.WriteU16(c.S0 + 0x22, (ushort)c.T3);
                            rdram.WriteU16(c.S0 + 0xE, (ushort)c.T2);
                        } else {
                            c.V0 = 0x4F;
                            rdram.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                            c.V0 = 0x45;
                            rdram.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                            c.V0 = 0xF1;
                            rdram.WriteU8(c.S0 + 0x24, (byte)c.V0);
                            rdram.WriteU8(c.S0 + 0xC, (byte)c.V0);
                            c.V0 = 0xF6;
                            rdram.WriteU8(c.S0 + 0x18, (byte)c.V0);
                            rdram.WriteU8(c.S0 + 0x30, (byte)c.V0);
                            c.V0 = 0xCA;
                            rdram.WriteU8(c.S0 + 0xD, (byte)c.V0);
                            c.V0 = 0xFC;
                            rdram.WriteU16(c.S0 + 0xA, (ushort)c.T4);
                        }
                        rdram.WriteU8(c.S0 + 0x25, (byte)c.V0);
                        c.V0 = 0xE;
                        rdram.WriteU16(c.S0 + 0x26, (ushort)c.T1);
                        rdram.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                        break;
                    // Sets the bytes at 0x4–0x6, 0x10–0x12, 0x1C–0x1E and 0x28–0x2A to 0x30, 0x8
                    // and 0x88 in turn, and +0x7 to 3.
                    case 0x801B6800:
                        c.V0 = 0x30;
                        rdram.WriteU8(c.S0 + 0x28, (byte)c.V0);
                        rdram.WriteU8(c.S0 + 0x1C, (byte)c.V0);
                        rdram.WriteU8(c.S0 + 0x10, (byte)c.V0);
                        rdram.WriteU8(c.S0 + 0x4, (byte)c.V0);
                        c.V0 = 0x8;
                        rdram.WriteU8(c.S0 + 0x29, (byte)c.V0);
                        rdram.WriteU8(c.S0 + 0x1D, (byte)c.V0);
                        rdram.WriteU8(c.S0 + 0x11, (byte)c.V0);
                        rdram.WriteU8(c.S0 + 0x5, (byte)c.V0);
                        c.V0 = 0x88;
                        rdram.WriteU8(c.S0 + 0x2A, (byte)c.V0);
                        rdram.WriteU8(c.S0 + 0x1E, (byte)c.V0);
                        rdram.WriteU8(c.S0 + 0x12, (byte)c.V0);
                        rdram.WriteU8(c.S0 + 0x6, (byte)c.V0);
                        c.V0 = 0xBC;
                        rdram.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                        c.V0 = 0x3;
                        rdram.WriteU16(c.S0 + 0xA, (ushort)c.T3);
                        rdram.WriteU8(c.S0 + 0x7, (byte)c.V0);
                        rdram.WriteU16(c.S0 + 0x26, (ushort)c.T1);
                        break;
                    // Uses fixed coordinates and zeroes +0xD and +0x19. The copy after the switch
                    // rewrites +0x19 from +0xD, which is also 0.
                    case 0x801B6858:
                        c.V0 = 0xB5;
                        rdram.WriteU16(c.S0 + 0xA, (ushort)c.V0);
                        c.V0 = 0xE3;
                        rdram.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                        c.V0 = 0x2F;
                        rdram.WriteU8(c.S0 + 0x31, (byte)c.V0);
                        rdram.WriteU8(c.S0 + 0x25, (byte)c.V0);
                        c.V0 = 0x42;
                        rdram.WriteU8(c.S0 + 0x19, (byte)0);
                        rdram.WriteU8(c.S0 + 0xD, (byte)0);
                        rdram.WriteU16(c.S0 + 0x1A, (ushort)c.T0);
                        rdram.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                        break;
                    // The low byte of A3 goes to the bytes at 0x1C–0x1E and 0x28–0x2A.
                    case 0x801B688C:
                        c.V0 = 0x74;
                        rdram.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                        c.V0 = 0x5F;
                        rdram.WriteU8(c.S0 + 0x25, (byte)c.V0);
                        c.V0 = 0x3A;
                        rdram.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                        c.V0 = 0x44;
                        rdram.WriteU16(c.S0 + 0xA, (ushort)c.T4);
                        rdram.WriteU8(c.S0 + 0xD, (byte)0);
                        rdram.WriteU16(c.S0 + 0x1A, (ushort)c.T0);
                        rdram.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                        rdram.WriteU8(c.S0 + 0x2A, (byte)c.A3);
                        rdram.WriteU8(c.S0 + 0x29, (byte)c.A3);
                        rdram.WriteU8(c.S0 + 0x28, (byte)c.A3);
                        rdram.WriteU8(c.S0 + 0x1E, (byte)c.A3);
                        rdram.WriteU8(c.S0 + 0x1D, (byte)c.A3);
                        rdram.WriteU8(c.S0 + 0x1C, (byte)c.A3);
                        break;
                    // A word of 0 at 0x80180EEC sets S6 = 0 and +0xE = 0xFE. A word equal to T5
                    // sets S6 = 0x50 and +0xE = 0x3B. Both tests run, so when T5 is also 0 the
                    // second one wins.
                    default:
                        c.V0 = 0x80180000;
                        c.V0 = rdram.ReadU32(c.V0 + 0xEEC);
                        if (c.V0 == 0) {
                            c.S6 = 0;
                            c.V0 = 0xFE;
                            rdram.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                            c.V0 = 0x80180000;
                            c.V0 = rdram.ReadU32(c.V0 + 0xEEC);
                        }
                        if (c.V0 == c.T5) {
                            c.S6 = 0x50;
                            c.V0 = 0x3B;
                            rdram.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                        }
                        // Takes A2 mod 13 with a high multiply: q = (HI >> 2) minus the sign,
                        // since 0x4EC4EC4F ≈ 2^34/13. For example, A2 = 30 gives q = 2 and
                        // remainder 4; times 8 that is 32, so +0xA = S6+32 and +0x22 = S6+40. The
                        // bytes become +0xD = 32-0x68 → 0xB8 and +0x25 = 32-0x61 → 0xBF. A2 then
                        // advances, so successive passes cycle through 13 slots.
                        c.V0 = 0x4EC40000;
                        c.V0 |= 0xEC4F;
                        product = (long)(int)c.A2 * (int)c.V0;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V0 = (uint)((int)c.A2 >> 31);
                        rdram.WriteU16(c.S0 + 0x1A, (ushort)c.T0);
                        rdram.WriteU16(c.S0 + 0x26, (ushort)c.T2);
                        c.V1 = c.HI;
                        c.V1 = (uint)((int)c.V1 >> 2);
                        c.V1 -= c.V0;
                        c.V0 = c.V1 << 1;
                        c.V0 += c.V1;
                        c.V0 <<= 2;
                        c.V0 += c.V1;
                        c.V0 = c.A2 - c.V0;
                        c.A2 += 0x1;
                        c.V0 <<= 3;
                        c.V1 = c.S6 + c.V0;
                        rdram.WriteU16(c.S0 + 0xA, (ushort)c.V1);
                        c.V1 += 0x8;
                        rdram.WriteU16(c.S0 + 0x22, (ushort)c.V1);
                        c.V1 = c.V0 - 0x68;
                        c.V0 = c.V0 - 0x61;
                        rdram.WriteU8(c.S0 + 0xD, (byte)c.V1);
                        rdram.WriteU8(c.S0 + 0x25, (byte)c.V0);
                        break;
                }
                // Every layout ends with the same mirroring: +0xA to +0x16, +0x22 to +0x2E, +0xD
                // to +0x19 and +0x25 to +0x31.
                c.V0 = rdram.ReadU16(c.S0 + 0xA);
                c.V1 = rdram.ReadU16(c.S0 + 0x22);
                c.A0 = rdram.ReadU8(c.S0 + 0xD);
                c.A1 = rdram.ReadU8(c.S0 + 0x25);
                c.S2 += 1;
                rdram.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                rdram.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
                rdram.WriteU8(c.S0 + 0x19, (byte)c.A0);
                rdram.WriteU8(c.S0 + 0x31, (byte)c.A1);
                // The loop stops once S2 reaches the signed count at S5+0x8. The comparison with 5
                // is taken before the poll so it can decide the next layout.
                c.V0 = rdram.ReadU32(c.S5 + 0x8);
                c.S0 = rdram.ReadU32(c.S0 + 0x0);
                c.V0 = (int)c.S2 < (int)c.V0 ? 1U : 0U;
                bool more = c.V0 != 0;
                c.V0 = c.S2 < 0x5 ? 1U : 0U;
                if (!more) break;
                Interrupts.Poll(c, m);
                // From position 5 onward, the table is no longer read and the default layout is
                // used.
                if (c.V0 == 0) {
                    c.V0 = c.S2 << 2;
                    target = 0;
                    continue;
                }
                // Before that, the word at 0x801B46A8 + 4*S2 picks the next layout. An entry
                // outside the four inline ones is dispatched, and the method returns without the
                // code below.
                c.V0 = c.S2 << 2;
                c.At = 0x801B0000;
                c.At += c.V0;
                c.V0 = rdram.ReadU32(c.At + 0x46A8);
                if (!IsPrimSetupCase(c.V0)) {
                    Dispatcher.Call(c, m, c.V0);
                    return;
                }
                target = c.V0;
            }
            // After the loop, the pointer at 0x8003C7C4 is called with A0 = A1 = 0. The chain is
            // then walked again from the index at +0x64.
            c.A0 = 0;
            c.V0 = 0x80040000;
            c.V0 = rdram.ReadU32(c.V0 - 0x383C);
            c.A1 = 0;
            c.RA = 0x801B69C4;
            Dispatcher.Call(c, m, c.V0);
            c.S2 = 0;
            c.V1 = rdram.ReadU32(c.S1 + 0x64);
            c.A0 = rdram.ReadU32(c.S5 + 0x8);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6FEC;
            c.S0 = c.V0 + c.V1;
            // Sets +0x32 = 8 on each of the counted records. V0 = (old S2 - 2), compared unsigned
            // against 2, picks only positions 2 and 3; position 0 wraps to 0xFFFFFFFE. Those two
            // records also get +0xE = the byte at +0x56.
            if ((int)c.A0 > 0) {
                c.V1 = 0x8;
                c.V0 = c.S2 - 0x2;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = c.V0 < 0x2 ? 1U : 0U;
                    c.S2 += 1;
                    if (c.V0 != 0) {
                        c.V0 = rdram.ReadU8(c.S1 + 0x56);
                        rdram.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                    }
                    rdram.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                    c.V0 = rdram.ReadU32(c.S5 + 0x8);
                    c.S0 = rdram.ReadU32(c.S0 + 0x0);
                    c.V0 = (int)c.S2 < (int)c.V0 ? 1U : 0U;
                    if (c.V0 == 0) break;
                    c.V0 = c.S2 - 0x2;
                }
                c.V0 = c.S2 - 0x2;
            }
            c.V1 = rdram.ReadU32(c.S1 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6FEC;
            c.S0 = c.V0 + c.V1;
            // Starting again at the first record: if sign-extended S4 is below 0x100, record 0
            // gets x = S4, y = S3 and +0x32 = 0. Unless the word at 0x80180EEC is 1, record 1 gets
            // the same values with +0x32 = 4. Otherwise record 0 is left alone. Either way, S0
            // ends on record 2.
            c.V0 = c.S4 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 0x100 ? 1U : 0U;
            if (c.V0 == 0) {
                c.V0 = 0x1;
                c.S0 = rdram.ReadU32(c.S0 + 0x0);
            } else {
                c.V0 = 0x1;
                c.V1 = 0x80180000;
                c.V1 = rdram.ReadU32(c.V1 + 0xEEC);
                rdram.WriteU16(c.S0 + 0x20, (ushort)c.S4);
                rdram.WriteU16(c.S0 + 0x8, (ushort)c.S4);
                rdram.WriteU16(c.S0 + 0x2C, (ushort)c.S3);
                rdram.WriteU16(c.S0 + 0x14, (ushort)c.S3);
                rdram.WriteU16(c.S0 + 0x32, (ushort)0);
                c.S0 = rdram.ReadU32(c.S0 + 0x0);
                if (c.V1 == c.V0) {
                    c.V0 = 0x4;
                } else {
                    c.V0 = 0x4;
                    rdram.WriteU16(c.S0 + 0x20, (ushort)c.S4);
                    rdram.WriteU16(c.S0 + 0x8, (ushort)c.S4);
                    rdram.WriteU16(c.S0 + 0x2C, (ushort)c.S3);
                    rdram.WriteU16(c.S0 + 0x14, (ushort)c.S3);
                    rdram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                }
            }
            // If S4 is below 0x80, record 2 gets x = S4 and byte S4 & 0x7F. If S3 is also below
            // 0x80, record 2 takes y = S3; if not, it stops at 0x80 and record 3 covers 0x80 to
            // S3. If S4 is in 0x80..0xFF, record 2 gets both coordinates and their low seven bits
            // as bytes. For 0x100 and up, record 2 is untouched.
            c.S0 = rdram.ReadU32(c.S0 + 0x0);
            c.V0 = c.S4 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < 0x80 ? 1U : 0U;
            if (c.V0 == 0) {
                c.V0 = c.S4 & 0x7F;
                c.V0 = (int)c.V1 < 0x100 ? 1U : 0U;
                if (c.V0 == 0) {
                    c.V0 = c.S4 & 0x7F;
                } else {
                    c.V0 = c.S4 & 0x7F;
                    c.V1 = c.S3 & 0x7F;
                    rdram.WriteU16(c.S0 + 0x20, (ushort)c.S4);
                    rdram.WriteU16(c.S0 + 0x8, (ushort)c.S4);
                    rdram.WriteU16(c.S0 + 0x2C, (ushort)c.S3);
                    rdram.WriteU16(c.S0 + 0x14, (ushort)c.S3);
                    rdram.WriteU8(c.S0 + 0x24, (byte)c.V0);
                    rdram.WriteU8(c.S0 + 0xC, (byte)c.V0);
                    rdram.WriteU8(c.S0 + 0x30, (byte)c.V1);
                    rdram.WriteU8(c.S0 + 0x18, (byte)c.V1);
                    rdram.WriteU16(c.S0 + 0x32, (ushort)0);
                }
                c.S0 = rdram.ReadU32(c.S0 + 0x0);
            } else {
                c.V0 = c.S4 & 0x7F;
                rdram.WriteU8(c.S0 + 0x24, (byte)c.V0);
                rdram.WriteU8(c.S0 + 0xC, (byte)c.V0);
                c.V0 = c.S3 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 0x80 ? 1U : 0U;
                rdram.WriteU16(c.S0 + 0x32, (ushort)0);
                rdram.WriteU16(c.S0 + 0x20, (ushort)c.S4);
                rdram.WriteU16(c.S0 + 0x8, (ushort)c.S4);
                if (c.V0 != 0) {
                    c.V0 = c.S3 & 0x7F;
                    rdram.WriteU16(c.S0 + 0x2C, (ushort)c.S3);
                    rdram.WriteU16(c.S0 + 0x14, (ushort)c.S3);
                    rdram.WriteU8(c.S0 + 0x30, (byte)c.V0);
                    rdram.WriteU8(c.S0 + 0x18, (byte)c.V0);
                    c.S0 = rdram.ReadU32(c.S0 + 0x0);
                } else {
                    c.V0 = 0x80;
                    c.V1 = 0x7F;
                    rdram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                    rdram.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                    rdram.WriteU8(c.S0 + 0x30, (byte)c.V1);
                    rdram.WriteU8(c.S0 + 0x18, (byte)c.V1);
                    c.S0 = rdram.ReadU32(c.S0 + 0x0);
                    c.V1 = c.S3 & 0x7F;
                    rdram.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                    rdram.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                    rdram.WriteU8(c.S0 + 0x24, (byte)0);
                    rdram.WriteU8(c.S0 + 0xC, (byte)0);
                    rdram.WriteU16(c.S0 + 0x2C, (ushort)c.S3);
                    rdram.WriteU16(c.S0 + 0x14, (ushort)c.S3);
                    rdram.WriteU8(c.S0 + 0x30, (byte)c.V1);
                    rdram.WriteU8(c.S0 + 0x18, (byte)c.V1);
                    rdram.WriteU16(c.S0 + 0x32, (ushort)0);
                }
            }
            // If the word at 0x80180EEC is anything but 1, control passes to func_801B6CE4 with V0
            // = 2.
            c.S0 = rdram.ReadU32(c.S0 + 0x0);
            c.V1 = 0x80180000;
            c.V1 = rdram.ReadU32(c.V1 + 0xEEC);
            c.V0 = 0x1;
            if (c.V1 != c.V0) {
                c.V0 = 0x2;
                func_801B6CE4(c, m);
                return;
            }
            // A2 starts as S4. If the signed halfword at 0x8007308E is above 0xC0, A2 becomes the
            // table halfword at 0x80180ED4 + 4*(+0x30) minus that value. When +0x30 is 4, a
            // halfword at 0x80073092 below 0x260 adds 0x50, and one below 0x80 adds another 0x10.
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)rdram.ReadU16(c.V0 + 0x308E);
            c.A0 = c.V0;
            c.V0 = (int)c.V0 < 0xC1 ? 1U : 0U;
            c.A2 = c.S4;
            if (c.V0 == 0) {
                c.V1 = rdram.ReadU16(c.S1 + 0x30);
                c.V0 = c.V1 << 2;
                c.At = 0x80180000;
                c.At += c.V0;
                c.V0 = rdram.ReadU16(c.At + 0xED4);
                c.A0 = c.V0 - c.A0;
                c.V0 = 0x4;
                c.A2 = c.A0;
                if (c.V1 == c.V0) {
                    c.V1 = 0x80070000;
                    c.V1 = (uint)(short)rdram.ReadU16(c.V1 + 0x3092);
                    c.V0 = (int)c.V1 < 0x260 ? 1U : 0U;
                    if (c.V0 != 0) {
                        c.A2 = c.A0 + 0x50;
                    }
                    c.V0 = (int)c.V1 < 0x80 ? 1U : 0U;
                    if (c.V0 != 0) {
                        c.A2 += 0x10;
                    }
                }
            }
            // If S3 is at most 0xA0, control goes to func_801B6CDC. Otherwise, an A2 of 0xF9 or
            // more goes to func_801B6CD8 with V0 = (A2 < 0xA1), which is 0 on that path.
            c.V0 = c.S3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 0xA1 ? 1U : 0U;
            if (c.V0 != 0) {
                c.V0 = 0x2;
                func_801B6CDC(c, m);
                return;
            }
            c.V0 = 0x2;
            c.V0 = c.A2 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < 0xF9 ? 1U : 0U;
            if (c.V0 == 0) {
                c.V0 = (int)c.V1 < 0xA1 ? 1U : 0U;
                func_801B6CD8(c, m);
                return;
            }
            // Otherwise +0x8 = max(A2, 0xA0) in signed terms, and +0xC = that value + 7. For
            // example, A2 = 0x90 gives 0xA0/0xA7 and A2 = 0xC0 gives 0xC0/0xC7. V0 = (S3 < 0xF9)
            // is left for the target at 0x801B6C64.
            c.V0 = (int)c.V1 < 0xA1 ? 1U : 0U;
            if (c.V0 != 0) {
                c.V0 = 0xA0;
                rdram.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                c.V0 = 0xA7;
            } else {
                c.V0 = c.A2 + 0x7;
                rdram.WriteU16(c.S0 + 0x8, (ushort)c.A2);
            }
            rdram.WriteU8(c.S0 + 0xC, (byte)c.V0);
            c.V0 = c.S3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 0xF9 ? 1U : 0U;
            Dispatcher.Call(c, m, 0x801B6C64);
        }
    }
}
