/*
 * Runs one update of a step counter kept in the halfword at offset 44 of the record passed in A0.
 * While that record stays set up, it also refreshes a draw-environment packet and a strip of
 * linked graphics nodes. States below 8 are picked through a table of eight code addresses at
 * 0x80192E58. Each state mostly waits on a condition (a sum of two signed values falling in a
 * range, a bit in the shared flag word at 0x80180848, or a call through a stored pointer returning
 * zero) and then bumps the counter. State 0 claims a 52-byte slot, links four nodes to it and
 * records the first node at offset 124 and the slot index at offset 100. The tail after the switch
 * uses those to rebuild the slot's draw environment, set or dim the first node, and now and then
 * spawn a child object.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
namespace Recompiled {
    public static partial class SoTN_bo7 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80195C50(CpuContext c, IMemory m) {
            // The 144-byte frame holds the saved RA and S0..S4 at 120..140, and a scratch
            // draw-environment block from SP+16 up to SP+115.
            var r = (PSMemory)m;
            c.SP = c.SP - 144;
            r.WriteU32(c.SP + 128, c.S2);
            // S2 keeps the record pointer for the whole method, since A0 is reused as an argument
            // for every call below.
            c.S2 = c.A0;
            r.WriteU32(c.SP + 140, c.RA);
            r.WriteU32(c.SP + 136, c.S4);
            r.WriteU32(c.SP + 132, c.S3);
            r.WriteU32(c.SP + 124, c.S1);
            r.WriteU32(c.SP + 120, c.S0);
            // The state is the unsigned halfword at offset 44. Values of 8 or more skip every case
            // and go straight to the tail, because skipTail stays false.
            c.V1 = r.ReadU16(c.S2 + 44);
            c.V0 = c.V1 < 8 ? 1u : 0; // sltiu $v0, $v1, 8
            bool skipTail = false;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2; // sll $v0, $v1, 2
            } else {
                c.V0 = c.V1 << 2; // sll $v0, $v1, 2
                // The table base is 0x80192E58 and each entry is a four-byte code address, so
                // state 3 reads the word at 0x80192E64.
                c.At = 0x80190000u;
                c.At = unchecked(c.At + c.V0);
                c.V0 = r.ReadU32(c.At + 0x2E58);
                int entry;
                // Known table targets map to the eight case blocks below. Each block tests entry
                // in turn, so a case that sets entry to the next value also runs that next case in
                // the same call (0 into 1, 3 into 4, 6 into 7).
                switch (c.V0) {
                    case 0x80195C9Cu: entry = 0; break;
                    case 0x80195EC4u: entry = 1; break;
                    case 0x80195F68u: entry = 2; break;
                    case 0x80196034u: entry = 3; break;
                    case 0x80196080u: entry = 4; break;
                    case 0x801960D8u: entry = 5; break;
                    case 0x801960F8u: entry = 6; break;
                    case 0x80196188u: entry = 7; break;
                    // An unrecognised table word is handed to the dispatcher as a jump target, and
                    // this method returns at once.
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
                if (entry == 0) {
                    // State 0 initialises the record from the data at 0x80180418, then sets bit
                    // 0x10000 in the record's flag word at offset 52.
                    c.A0 = 0x80180000u;
                    c.A0 = unchecked(c.A0 + 0x0418);
                    c.RA = 0x80195CACu;
                    BO7_InitializeEntity(c, m);
                    c.A0 = 0x00000004u;
                    c.V0 = r.ReadU32(c.S2 + 52);
                    c.V1 = 0x00010000u;
                    c.V0 = c.V0 | c.V1;
                    r.WriteU32(c.S2 + 52, c.V0);
                    // Calls the function whose address is stored at 0x8003C7B8 with A0=4 and A1=7.
                    // Its result is treated as a signed slot index.
                    c.V0 = 0x80040000u;
                    c.V0 = r.ReadU32(c.V0 - 0x3848u);
                    c.A1 = 0x00000007u;
                    c.RA = 0x80195CD4u;
                    Dispatcher.Call(c, m, c.V0);
                    // Shifting left and then arithmetic-right by 16 sign-extends the low halfword,
                    // so a return of 0xFFFF becomes -1 and matches the failure test below.
                    c.V0 = c.V0 << 16;
                    c.S1 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFFu;
                    // On -1 the state is forced back to 0 so the setup is retried on the next
                    // call. The tail is skipped because no slot index was stored.
                    if (c.S1 == c.V0) {
                        c.V0 = c.S1 << 1;
                        r.WriteU16(c.S2 + 44, (ushort)(0));
                        skipTail = true;
                    } else {
                        // The slot address is 0x80086FEC + index*52, built as ((index*3)*4 +
                        // index)*4. For index 2 that is 104, giving 0x80087054. The tail rebuilds
                        // the same address from offset 100.
                        c.V0 = c.S1 << 1;
                        c.V0 = unchecked(c.V0 + c.S1);
                        c.V0 = c.V0 << 2;
                        c.V0 = unchecked(c.V0 + c.S1);
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000u;
                        c.V1 = unchecked(c.V1 + 0x6FEC);
                        c.S0 = unchecked(c.V0 + c.V1);
                        c.V0 = r.ReadU32(c.S2 + 52);
                        c.V1 = 0x00800000u;
                        // The slot index is kept at offset 100 so later calls can find the slot
                        // again. Bit 0x800000 is also set in the flag word.
                        r.WriteU32(c.S2 + 100, c.S1);
                        c.V0 = c.V0 | c.V1;
                        r.WriteU32(c.S2 + 52, c.V0);
                        c.V0 = 0x80040000u;
                        // Calls the function stored at 0x8003C7FC with the slot address. A zero
                        // result leads to the undo path below.
                        c.V0 = r.ReadU32(c.V0 - 0x3804u);
                        c.A0 = c.S0;
                        c.RA = 0x80195D34u;
                        Dispatcher.Call(c, m, c.V0);
                        bool primsReady = false;
                        if (c.V0 == 0) {
                            c.S4 = 0x00000007u;
                        } else {
                            c.S4 = 0x00000007u;
                            c.S3 = 0x00000008u;
                            // Marks the slot itself (byte 7 = 7, halfword 50 = 8), then follows
                            // its first word to the next linked node and calls the same function
                            // with that node.
                            r.WriteU8(c.S0 + 7, (Byte)(c.S4));
                            r.WriteU16(c.S0 + 50, (ushort)(c.S3));
                            c.S0 = r.ReadU32(c.S0 + 0);
                            c.V0 = 0x80040000u;
                            c.V0 = r.ReadU32(c.V0 - 0x3804u);
                            c.A0 = c.S0;
                            c.RA = 0x80195D60u;
                            Dispatcher.Call(c, m, c.V0);
                            c.A1 = 0x00000000u;
                            // A1 is zeroed as the counter for the node loop. Readiness is judged
                            // by the linked node pointer being non-zero, not by the second call's
                            // result.
                            primsReady = c.S0 != 0;
                        }
                        // Undo path: calls the function stored at 0x8003C7B4 with the slot index,
                        // clears bit 0x800000 (mask 0xFF7FFFFF) in the flag word and resets the
                        // state to 0. The tail is skipped.
                        if (!primsReady) {
                            c.V0 = 0x80040000u;
                            c.V0 = r.ReadU32(c.V0 - 0x384Cu);
                            c.A0 = c.S1;
                            c.RA = 0x80195D7Cu;
                            Dispatcher.Call(c, m, c.V0);
                            c.V1 = 0xFF7F0000u;
                            c.V0 = r.ReadU32(c.S2 + 52);
                            c.V1 = c.V1 | 0x0000FFFF;
                            r.WriteU16(c.S2 + 44, (ushort)(0));
                            c.V0 = c.V0 & c.V1;
                            r.WriteU32(c.S2 + 52, c.V0);
                            skipTail = true;
                        } else {
                            // T2, T1, T0 and A3 are constants written into each of the four looped
                            // nodes. A2 starts at 0x40 and steps by 64 per node.
                            c.T2 = 0x00000110u;
                            c.T1 = 0x0000003Fu;
                            c.T0 = 0x00000010u;
                            c.A3 = 0x000000F0u;
                            c.A2 = 0x00000040u;
                            // The linked node gets the same byte 7 and halfword 50 marks. The node
                            // after it becomes the first looped-over node and is saved at offset
                            // 124 of the record for the tail.
                            r.WriteU8(c.S0 + 7, (Byte)(c.S4));
                            r.WriteU16(c.S0 + 50, (ushort)(c.S3));
                            c.S0 = r.ReadU32(c.S0 + 0);
                            c.V0 = 0x00000003u;
                            r.WriteU32(c.S2 + 124, c.S0);
                            r.WriteU8(c.S0 + 7, (Byte)(c.V0));
                            // Bytes 4..6 are cleared and byte 7 set to 3, then that whole word is
                            // read back and copied to offset 16. Likewise bytes 28..30 become 255,
                            // 0, 0, and the word at 28 (with whatever byte 31 holds) is copied to
                            // offset 40.
                            r.WriteU8(c.S0 + 6, (Byte)(0));
                            r.WriteU8(c.S0 + 5, (Byte)(0));
                            r.WriteU8(c.S0 + 4, (Byte)(0));
                            c.V1 = r.ReadU32(c.S0 + 4);
                            c.V0 = 0x00000042u;
                            // Halfwords 44 and 20 get 0x42, 46 and 34 get 0xB0, and 38 gets 0xF.
                            // Halfwords 8, 10, 22, 32 and 50 are zeroed.
                            r.WriteU16(c.S0 + 44, (ushort)(c.V0));
                            r.WriteU16(c.S0 + 20, (ushort)(c.V0));
                            c.V0 = 0x000000B0u;
                            r.WriteU16(c.S0 + 46, (ushort)(c.V0));
                            r.WriteU16(c.S0 + 34, (ushort)(c.V0));
                            c.V0 = 0x000000FFu;
                            r.WriteU8(c.S0 + 28, (Byte)(c.V0));
                            r.WriteU8(c.S0 + 30, (Byte)(0));
                            r.WriteU8(c.S0 + 29, (Byte)(0));
                            c.A0 = r.ReadU32(c.S0 + 28);
                            c.V0 = 0x0000000Fu;
                            r.WriteU16(c.S0 + 32, (ushort)(0));
                            r.WriteU16(c.S0 + 8, (ushort)(0));
                            r.WriteU16(c.S0 + 22, (ushort)(0));
                            r.WriteU16(c.S0 + 10, (ushort)(0));
                            r.WriteU16(c.S0 + 38, (ushort)(c.V0));
                            r.WriteU16(c.S0 + 50, (ushort)(0));
                            r.WriteU32(c.S0 + 16, c.V1);
                            r.WriteU32(c.S0 + 40, c.A0);
                            c.S0 = r.ReadU32(c.S0 + 0);
                            // Fills four consecutive linked nodes with A1 running 0..3. The parity
                            // of A1 decides which byte pair (36/12 or 48/24) gets 0x3F and which
                            // gets 0. Halfwords 32 and 8 get A1*64 (0, 64, 128, 192), and
                            // halfwords 44 and 20 get A2 (64, 128, 192, 256).
                            while (true) {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = c.A1 & 1u;
                                if (c.V0 == 0) {
                                    r.WriteU16(c.S0 + 26, (ushort)(c.T2));
                                    r.WriteU8(c.S0 + 36, (Byte)(0));
                                    r.WriteU8(c.S0 + 12, (Byte)(0));
                                    r.WriteU8(c.S0 + 48, (Byte)(c.T1));
                                    r.WriteU8(c.S0 + 24, (Byte)(c.T1));
                                } else {
                                    r.WriteU16(c.S0 + 26, (ushort)(c.T2));
                                    r.WriteU8(c.S0 + 36, (Byte)(c.T1));
                                    r.WriteU8(c.S0 + 12, (Byte)(c.T1));
                                    r.WriteU8(c.S0 + 48, (Byte)(0));
                                    r.WriteU8(c.S0 + 24, (Byte)(0));
                                }
                                c.V0 = c.A1 << 6;
                                c.V1 = c.A2;
                                c.A1 = unchecked(c.A1 + 1);
                                r.WriteU16(c.S0 + 32, (ushort)(c.V0));
                                r.WriteU16(c.S0 + 8, (ushort)(c.V0));
                                c.V0 = 0x00000013u;
                                r.WriteU16(c.S0 + 38, (ushort)(c.V0));
                                // The loop test uses A1 after its increment, so the body runs for
                                // A1 = 0, 1, 2 and 3 and stops after the fourth node. Each pass
                                // moves S0 on to the next linked node.
                                c.V0 = ((int)c.A1 < 4) ? 1u : 0;
                                r.WriteU8(c.S0 + 25, (Byte)(c.T0));
                                r.WriteU8(c.S0 + 13, (Byte)(c.T0));
                                r.WriteU8(c.S0 + 49, (Byte)(c.A3));
                                r.WriteU8(c.S0 + 37, (Byte)(c.A3));
                                r.WriteU16(c.S0 + 44, (ushort)(c.V1));
                                r.WriteU16(c.S0 + 20, (ushort)(c.V1));
                                r.WriteU16(c.S0 + 22, (ushort)(c.T0));
                                r.WriteU16(c.S0 + 10, (ushort)(c.T0));
                                r.WriteU16(c.S0 + 46, (ushort)(c.A3));
                                r.WriteU16(c.S0 + 34, (ushort)(c.A3));
                                r.WriteU16(c.S0 + 50, (ushort)(0));
                                c.S0 = r.ReadU32(c.S0 + 0);
                                if (c.V0 == 0) break;
                                c.A2 = unchecked(c.A2 + 64);
                            }
                            c.A2 = unchecked(c.A2 + 64);
                            // Calls the function stored at 0x8003C7DC with A0=0x7C5, then falls
                            // straight into state 1 in this same call.
                            c.V0 = 0x80040000u;
                            c.V0 = r.ReadU32(c.V0 - 0x3824u);
                            c.A0 = 0x000007C5u;
                            c.RA = 0x80195EC4u;
                            Dispatcher.Call(c, m, c.V0);
                            entry = 1;
                        }
                    }
                }
                // State 1 sums the signed halfwords at 0x800733DA and 0x8007308E. The unsigned
                // test (sum-0x41) < 0x17F accepts only 65..447, because smaller sums wrap to huge
                // values. For example, 100 gives 35 and is accepted, while 40 gives 0xFFFFFFFB and
                // is rejected.
                if (entry == 1) {
                    c.V1 = 0x80070000u;
                    c.V1 = (uint)(short)r.ReadU16(c.V1 + 0x33DA);
                    c.V0 = 0x80070000u;
                    c.V0 = (uint)(short)r.ReadU16(c.V0 + 0x308E);
                    c.S1 = unchecked(c.V1 + c.V0);
                    c.V0 = c.S1 - 0x41u;
                    c.V0 = (c.V0 < 0x17Fu) ? 1u : 0;
                    if (c.V0 == 0) {
                        c.V0 = 0x58ED0000u;
                    } else {
                        // When the sum is in range, this sets bit 1 in the shared flag word at
                        // 0x80180848 and advances the state.
                        c.V0 = 0x58ED0000u;
                        c.V1 = r.ReadU16(c.S2 + 44);
                        c.V0 = 0x80180000u;
                        c.V0 = r.ReadU32(c.V0 + 0x0848);
                        c.V1 = unchecked(c.V1 + 1);
                        c.V0 = c.V0 | 1;
                        c.At = 0x80180000u;
                        r.WriteU32(c.At + 0x0848, (uint)(c.V0));
                        r.WriteU16(c.S2 + 44, (ushort)(c.V1));
                        c.V0 = 0x58ED0000u;
                    }
                    // Reads the counter at 0x8003C998 and takes the multiply-high quotient q. It
                    // rebuilds q*95 as q*3, times 32, minus q. Equality means the counter is a
                    // multiple of 95, and only then is the 0x7C5 call repeated; a counter of 190
                    // gives q=2 and matches.
                    c.A0 = 0x80040000u;
                    c.A0 = r.ReadU32(c.A0 - 0x3668u);
                    c.V0 = c.V0 | 0x2309;
                    // LO and HI mirror a 32x32 unsigned multiply. Only HI feeds the quotient.
                    c.LO = (uint)((ulong)c.A0 * (uint)c.V0 & 0xffffffffu);
                    c.HI = (uint)(((ulong)c.A0 * (uint)c.V0) >> 32);
                    c.V1 = c.HI;
                    c.V0 = unchecked(c.A0 - c.V1);
                    c.V0 = c.V0 >> 1;
                    c.V1 = unchecked(c.V1 + c.V0);
                    c.V1 = c.V1 >> 6;
                    c.V0 = c.V1 << 1;
                    c.V0 = unchecked(c.V0 + c.V1);
                    c.V0 = c.V0 << 5;
                    c.V0 = unchecked(c.V0 - c.V1);
                    if (c.A0 == c.V0) {
                        c.V0 = 0x80040000u;
                        c.V0 = r.ReadU32(c.V0 - 0x3824u);
                        c.A0 = 0x000007C5u;
                        c.RA = 0x80195F60u;
                        Dispatcher.Call(c, m, c.V0);
                    }
                }
                // State 2 runs the same every-95th-count call first. It then tests the position
                // sum as (sum-0x81) < 0xFF, accepting 129..383.
                if (entry == 2) {
                    c.V0 = 0x58ED0000u;
                    c.A0 = 0x80040000u;
                    c.A0 = r.ReadU32(c.A0 - 0x3668u);
                    c.V0 = c.V0 | 0x2309;
                    c.LO = (uint)((ulong)c.A0 * (uint)c.V0 & 0xffffffffu);
                    c.HI = (uint)(((ulong)c.A0 * (uint)c.V0) >> 32);
                    c.V1 = c.HI;
                    c.V0 = unchecked(c.A0 - c.V1);
                    c.V0 = c.V0 >> 1;
                    c.V1 = unchecked(c.V1 + c.V0);
                    c.V1 = c.V1 >> 6;
                    c.V0 = c.V1 << 1;
                    c.V0 = unchecked(c.V0 + c.V1);
                    c.V0 = c.V0 << 5;
                    c.V0 = unchecked(c.V0 - c.V1);
                    if (c.A0 == c.V0) {
                        c.V0 = 0x80040000u;
                        c.V0 = r.ReadU32(c.V0 - 0x3824u);
                        c.A0 = 0x000007C5u;
                        c.RA = 0x80195FBCu;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    c.V1 = 0x80070000u;
                    c.V1 = (uint)(short)r.ReadU16(c.V1 + 0x33DA);
                    c.V0 = 0x80070000u;
                    c.V0 = (uint)(short)r.ReadU16(c.V0 + 0x308E);
                    c.S1 = unchecked(c.V1 + c.V0);
                    c.V0 = c.S1 - 0x81u;
                    c.V0 = (c.V0 < 0xFFu) ? 1u : 0;
                    if (c.V0 == 0) {
                        c.A0 = 0x0000000Du;
                    } else {
                        // When the sum is in range, this calls the function stored at 0x8003C840
                        // with A0=13 and A1=2, writes 1 to 0x80097928 and 0x31D to 0x80097910,
                        // sets bit 2 in the shared flag word and advances.
                        c.A0 = 0x0000000Du;
                        c.V0 = 0x80040000u;
                        c.V0 = r.ReadU32(c.V0 - 0x37C0u);
                        c.A1 = 0x00000002u;
                        c.RA = 0x80195FF8u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = r.ReadU16(c.S2 + 44);
                        c.V0 = 0x00000001u;
                        c.At = 0x80090000u;
                        r.WriteU32(c.At + 0x7928, (uint)(c.V0));
                        c.V0 = 0x0000031Du;
                        c.At = 0x80090000u;
                        r.WriteU32(c.At + 0x7910, (uint)(c.V0));
                        c.V0 = 0x80180000u;
                        c.V0 = r.ReadU32(c.V0 + 0x0848);
                        c.V1 = unchecked(c.V1 + 1);
                        c.V0 = c.V0 | 2;
                        c.At = 0x80180000u;
                        r.WriteU32(c.At + 0x0848, (uint)(c.V0));
                        r.WriteU16(c.S2 + 44, (ushort)(c.V1));
                    }
                }
                // State 3 waits until the function stored at 0x8003C7F8 returns 0. Then the value
                // saved at 0x80097910 is passed to the 0x8003C7DC function, and the state
                // advances. Control falls into state 4 either way.
                if (entry == 3) {
                    c.V0 = 0x80040000u;
                    c.V0 = r.ReadU32(c.V0 - 0x3808u);
                    c.RA = 0x80196048u;
                    Dispatcher.Call(c, m, c.V0);
                    if (c.V0 == 0) {
                        c.A0 = 0x80090000u;
                        c.A0 = r.ReadU32(c.A0 + 0x7910);
                        c.V0 = 0x80040000u;
                        c.V0 = r.ReadU32(c.V0 - 0x3824u);
                        c.At = 0x80090000u;
                        // 0x80097928 is cleared before the call. States 2 and 6 are where this
                        // method sets it to 1.
                        r.WriteU32(c.At + 0x7928, 0);
                        c.RA = 0x80196070u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = r.ReadU16(c.S2 + 44);
                        c.V0 = unchecked(c.V0 + 1);
                        r.WriteU16(c.S2 + 44, (ushort)(c.V0));
                    }
                    entry = 4;
                }
                // State 4 waits for bit 4 of the shared flag word, which this method tests but
                // never sets. It then calls the 0x8003C840 function with 13 and 1 and the
                // 0x8003C7DC function with 0x90, stores 0x319 at 0x80097910 and advances.
                if (entry == 4) {
                    c.V0 = 0x80180000u;
                    c.V0 = r.ReadU32(c.V0 + 0x0848);
                    c.V0 = c.V0 & 4u;
                    if (c.V0 == 0) {
                        c.A0 = 0x0000000Du;
                    } else {
                        c.A0 = 0x0000000Du;
                        c.V0 = 0x80040000u;
                        c.V0 = r.ReadU32(c.V0 - 0x37C0u);
                        c.A1 = 0x00000001u;
                        c.RA = 0x801960ACu;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = 0x80040000u;
                        c.V0 = r.ReadU32(c.V0 - 0x3824u);
                        c.A0 = 0x00000090u;
                        c.RA = 0x801960C0u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = r.ReadU16(c.S2 + 44);
                        c.V1 = 0x00000319u;
                        c.At = 0x80090000u;
                        r.WriteU32(c.At + 0x7910, (uint)(c.V1));
                        c.V0 = unchecked(c.V0 + 1);
                        r.WriteU16(c.S2 + 44, (ushort)(c.V0));
                    }
                }
                // State 5 advances only when bit 8 of the shared flag word is set; this method
                // never sets that bit.
                if (entry == 5) {
                    c.V0 = 0x80180000u;
                    c.V0 = r.ReadU32(c.V0 + 0x0848);
                    c.V0 = c.V0 & 8u;
                    if (c.V0 != 0) {
                        c.V0 = r.ReadU16(c.S2 + 44);
                        c.V0 = unchecked(c.V0 + 1);
                        r.WriteU16(c.S2 + 44, (ushort)(c.V0));
                    }
                }
                // State 6 computes S1 = 0x100 minus the signed halfword at 0x8007308E (0x100 - 40
                // = 216) and S3 = 0x80 minus the one at 0x80073092. It then asks for a free object
                // between 0x8007A958 and 0x8007C0D8.
                if (entry == 6) {
                    c.A0 = 0x80080000u;
                    c.A0 = unchecked(c.A0 - 0x56A8);
                    c.A1 = unchecked(c.A0 + 0x1780);
                    c.V1 = 0x80070000u;
                    c.V1 = (uint)(short)r.ReadU16(c.V1 + 0x308E);
                    c.V0 = 0x00000100u;
                    c.S1 = unchecked(c.V0 - c.V1);
                    c.V1 = 0x80070000u;
                    c.V1 = (uint)(short)r.ReadU16(c.V1 + 0x3092);
                    c.V0 = 0x00000080u;
                    c.S3 = unchecked(c.V0 - c.V1);
                    c.RA = 0x80196128u;
                    BO7_AllocEntity(c, m);
                    c.S0 = c.V0;
                    // If no object was free, the state stays 6 and the next call tries again.
                    // State 7 still runs in this call.
                    if (c.S0 == 0) {
                        c.A0 = 0x00000021u;
                    } else {
                        // The new object is created from this record with A0=0x21 and gets S1 and
                        // S3 in halfwords 2 and 6, and 5 at offset 48. Then 0x80097928 is set to
                        // 1, 0x319 is stored at 0x80097910, bit 0x10 is set in the flag word and
                        // the state advances.
                        c.A0 = 0x00000021u;
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 0x80196140u;
                        BO7_CreateEntityFromEntity(c, m);
                        c.V0 = 0x00000005u;
                        r.WriteU16(c.S0 + 2, (ushort)(c.S1));
                        r.WriteU16(c.S0 + 6, (ushort)(c.S3));
                        r.WriteU16(c.S0 + 48, (ushort)(c.V0));
                        c.V1 = r.ReadU16(c.S2 + 44);
                        c.V0 = 0x00000001u;
                        c.At = 0x80090000u;
                        r.WriteU32(c.At + 0x7928, (uint)(c.V0));
                        c.V0 = 0x00000319u;
                        c.At = 0x80090000u;
                        r.WriteU32(c.At + 0x7910, (uint)(c.V0));
                        c.V0 = 0x80180000u;
                        c.V0 = r.ReadU32(c.V0 + 0x0848);
                        c.V1 = unchecked(c.V1 + 1);
                        c.V0 = c.V0 | 0x10;
                        c.At = 0x80180000u;
                        r.WriteU32(c.At + 0x0848, (uint)(c.V0));
                        r.WriteU16(c.S2 + 44, (ushort)(c.V1));
                    }
                    entry = 7;
                }
                // State 7 is the same wait-then-call step as state 3, but it does not fall into
                // another state.
                if (entry == 7) {
                    c.V0 = 0x80040000u;
                    c.V0 = r.ReadU32(c.V0 - 0x3808u);
                    c.RA = 0x8019619Cu;
                    Dispatcher.Call(c, m, c.V0);
                    if (c.V0 == 0) {
                        c.A0 = 0x80090000u;
                        c.A0 = r.ReadU32(c.A0 + 0x7910);
                        c.V0 = 0x80040000u;
                        c.V0 = r.ReadU32(c.V0 - 0x3824u);
                        c.At = 0x80090000u;
                        r.WriteU32(c.At + 0x7928, 0);
                        c.RA = 0x801961C4u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = r.ReadU16(c.S2 + 44);
                        c.V0 = unchecked(c.V0 + 1);
                        r.WriteU16(c.S2 + 44, (ushort)(c.V0));
                    }
                }
            }
            // The tail runs unless state 0 reset the counter. The slot address is rebuilt from the
            // index at offset 100 as in state 0, and A0 gets the pointer stored at 0x8006C37C.
            if (!skipTail) {
                c.A3 = c.SP + 24u;
                c.V1 = r.ReadU32(c.S2 + 100);
                c.A0 = 0x80070000u;
                c.A0 = r.ReadU32(c.A0 - 0x3C84u);
                c.V0 = c.V1 << 1;
                c.V0 = unchecked(c.V0 + c.V1);
                c.V0 = c.V0 << 2;
                c.V0 = unchecked(c.V0 + c.V1);
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = unchecked(c.V1 + 0x6FEC);
                c.S0 = unchecked(c.V0 + c.V1);
                c.A2 = unchecked(c.A0 + 4);
                c.T0 = unchecked(c.A0 + 84);
                // Copies 80 bytes from A0+4 up to A0+84 in 16-byte blocks into the frame from
                // SP+24. After the loop it copies 12 more bytes, so the 92 bytes end at SP+115,
                // just below the saved S0 at SP+120.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = r.ReadU32(c.A2 + 0);
                    c.V1 = r.ReadU32(c.A2 + 4);
                    c.A0 = r.ReadU32(c.A2 + 8);
                    c.A1 = r.ReadU32(c.A2 + 12);
                    r.WriteU32(c.A3 + 0, (uint)(c.V0));
                    r.WriteU32(c.A3 + 4, (uint)(c.V1));
                    r.WriteU32(c.A3 + 8, (uint)(c.A0));
                    r.WriteU32(c.A3 + 12, (uint)(c.A1));
                    c.A2 = unchecked(c.A2 + 16);
                    if (c.A2 == c.T0) break;
                    c.A3 = unchecked(c.A3 + 16);
                }
                c.A3 = unchecked(c.A3 + 16);
                c.V0 = r.ReadU32(c.A2 + 0);
                c.V1 = r.ReadU32(c.A2 + 4);
                c.A0 = r.ReadU32(c.A2 + 8);
                r.WriteU32(c.A3 + 0, (uint)(c.V0));
                r.WriteU32(c.A3 + 4, (uint)(c.V1));
                r.WriteU32(c.A3 + 8, (uint)(c.A0));
                // Overwrites parts of the copy: byte 48 becomes 1 and bytes 49..51 become 0. It
                // also builds four halfwords at SP+16: 0, 256, 127 and 255.
                c.V0 = 0x00000001u;
                c.V1 = 0x00000100u;
                r.WriteU8(c.SP + 48, (Byte)(c.V0));
                c.V0 = 0x0000007Fu;
                r.WriteU16(c.SP + 20, (ushort)(c.V0));
                c.V0 = 0x000000FFu;
                r.WriteU8(c.SP + 49, (Byte)(0));
                r.WriteU8(c.SP + 50, (Byte)(0));
                r.WriteU8(c.SP + 51, (Byte)(0));
                r.WriteU16(c.SP + 16, (ushort)(0));
                r.WriteU16(c.SP + 18, (ushort)(c.V1));
                r.WriteU16(c.SP + 22, (ushort)(c.V0));
                // The ReadWordLeft/Right and WriteWordLeft/Right pairs act as unaligned word loads
                // and stores. Together they move the eight bytes at SP+16..23 to SP+24..31, the
                // start of the copied block.
                c.V0 = r.ReadWordLeft(c.V0, c.SP + 19u);
                c.V0 = r.ReadWordRight(c.V0, c.SP + 16u);
                c.A0 = r.ReadWordLeft(c.A0, c.SP + 23u);
                c.A0 = r.ReadWordRight(c.A0, c.SP + 20u);
                r.WriteWordLeft(c.SP + 27u, c.V0);
                r.WriteWordRight(c.SP + 24u, c.V0);
                r.WriteWordLeft(c.SP + 31u, c.A0);
                r.WriteWordRight(c.SP + 28u, c.A0);
                r.WriteU16(c.SP + 32, (ushort)(0));
                r.WriteU16(c.SP + 34, (ushort)(c.V1));
                // SetDrawEnv fills the draw-environment packet at the address held in the slot's
                // word at offset 16, using the block at SP+24. Halfwords SP+32 and SP+34 were just
                // set to 0 and 256.
                c.A0 = r.ReadU32(c.S0 + 16);
                c.A1 = c.SP + 24u;
                c.RA = 0x801962B4u;
                SoTN_main.SetDrawEnv(c, m);
                // The slot gets 0xE at offset 38 and 0 at offset 50. The node it links to gets
                // 0x11 and 0x800.
                c.V0 = 0x0000000Eu;
                r.WriteU16(c.S0 + 38, (ushort)(c.V0));
                r.WriteU16(c.S0 + 50, (ushort)(0));
                c.S0 = r.ReadU32(c.S0 + 0);
                c.V0 = 0x00000011u;
                r.WriteU16(c.S0 + 38, (ushort)(c.V0));
                c.V0 = 0x00000800u;
                r.WriteU16(c.S0 + 50, (ushort)(c.V0));
                // S0 becomes the first looped node saved in state 0. The angle halfword at offset
                // 30 grows by 256 on each call and is stored on both branches.
                c.S0 = r.ReadU32(c.S2 + 124);
                c.V1 = r.ReadU16(c.S2 + 30);
                c.V0 = 0x80180000u;
                c.V0 = r.ReadU32(c.V0 + 0x0848);
                c.V1 = unchecked(c.V1 + 256);
                c.V0 = c.V0 & 4u;
                // While bit 4 of the shared flag word is clear, byte 29 of the node becomes
                // |rcos(angle)*128/4096|, computed with <<7 then an arithmetic >>12. For example,
                // rcos 4096 gives 128, and -2048 gives -64, then 64. Word 28 is then copied to
                // offset 40.
                if (c.V0 == 0) {
                    r.WriteU16(c.S2 + 30, (ushort)(c.V1));
                    c.A0 = c.V1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x80196314u;
                    SoTN_main.rcos(c, m);
                    c.V0 = c.V0 << 7;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    if ((int)c.V0 < 0) {
                        c.V0 = unchecked(0 - c.V0);
                    }
                    r.WriteU8(c.S0 + 29, (Byte)(c.V0));
                    c.V0 = r.ReadU32(c.S0 + 28);
                    r.WriteU32(c.S0 + 40, (uint)(c.V0));
                } else {
                    // Once bit 4 is set, the node is passed with 4 to BO7_PrimDecreaseBrightness
                    // instead.
                    r.WriteU16(c.S2 + 30, (ushort)(c.V1));
                    c.A0 = c.S0;
                    c.A1 = 0x00000004u;
                    c.RA = 0x80196300u;
                    BO7_PrimDecreaseBrightness(c, m);
                }
                c.V0 = 0x80180000u;
                c.V0 = r.ReadU32(c.V0 + 0x0848);
                c.V0 = c.V0 & 4u;
                // Also while bit 4 is clear, whenever the counter at 0x8003C998 has its low two
                // bits zero (one value in four), this asks for a free object between 0x8007D858
                // and 0x8007EFD8.
                if (c.V0 == 0) {
                    c.V0 = 0x80040000u;
                    c.V0 = r.ReadU32(c.V0 - 0x3668u);
                    c.V0 = c.V0 & 3u;
                    if (c.V0 == 0) {
                        c.A0 = 0x80080000u;
                        c.A0 = unchecked(c.A0 - 0x27A8);
                        c.A1 = unchecked(c.A0 + 0x1780);
                        c.RA = 0x80196378u;
                        BO7_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0) {
                            c.A0 = 0x00000020u;
                        } else {
                            // The child is created from the current object with A0=0x20. Its
                            // halfword 2 gets Random_bo7 masked to 0..63 plus 10, giving 10..73.
                            // Halfword 6 gets 0xB0, halfword 36 gets 0x10 and halfword 48 gets 0.
                            c.A0 = 0x00000020u;
                            c.A1 = c.S0;
                            c.RA = 0x8019638Cu;
                            BO7_CreateEntityFromCurrentEntity(c, m);
                            c.RA = 0x80196394u;
                            Random_bo7(c, m);
                            c.V0 = c.V0 & 0x3F;
                            c.V0 = unchecked(c.V0 + 10);
                            r.WriteU16(c.S0 + 2, (ushort)(c.V0));
                            c.V0 = 0x000000B0u;
                            r.WriteU16(c.S0 + 6, (ushort)(c.V0));
                            c.V0 = 0x00000010u;
                            r.WriteU16(c.S0 + 36, (ushort)(c.V0));
                            r.WriteU16(c.S0 + 48, (ushort)(0));
                        }
                    }
                }
            }
            // Restores the registers saved on entry and pops the 144-byte frame.
            c.RA = r.ReadU32(c.SP + 140);
            c.S4 = r.ReadU32(c.SP + 136);
            c.S3 = r.ReadU32(c.SP + 132);
            c.S2 = r.ReadU32(c.SP + 128);
            c.S1 = r.ReadU32(c.SP + 124);
            c.S0 = r.ReadU32(c.SP + 120);
            c.SP = c.SP + 144;
        }
    }
}
