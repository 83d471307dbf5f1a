/*
 * Runs one update of the entity addressed by A0, a state machine on the step halfword at offset
 * 44. It also uses a sub-step at offset 46, a selector byte at offset 48 and a mode halfword at
 * offset 86. Step 0 initializes the entity and, if a dispatched call returns an index other than
 * -1, builds a chain of records whose head is kept at offset 124. Steps 1 to 4 compare the
 * selector with bytes 132 and 133 of the global block at 0x80080000 - 23688, and step 1 also runs
 * a distance check. Every path that reaches the shared tail updates the chain through
 * func_us_801BB5E0 or func_us_801BB7B8, chosen by the mode. The tail then writes three halfwords,
 * from a table picked by selector and mode, into the array addressed by the word at 0x80070000 +
 * 12420.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_no1 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BB984(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.SP -= 32;

            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = 0x80080000;
            c.A0 -= 23688;
            p.WriteU32(c.SP + 24, c.RA);
            p.WriteU32(c.SP + 20, c.S1);
            c.V1 = p.ReadU16(c.S0 + 44);
            // S1 keeps the byte at offset 48 for the whole call; it is compared with the global
            // block's bytes and scales the table offsets in the tail.
            c.S1 = p.ReadU8(c.S0 + 48);
            c.V0 = (c.V1 < 5) ? 1u : 0;
            // Steps 5 and above skip the state code and go straight to the shared tail.
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At += c.V0;
                // This is a jump table of five words at 0x801B0000 + 18332, indexed by step * 4. A
                // target outside the five known entries is handed to Dispatcher.Call, and the
                // method returns without running the tail.
                c.V0 = p.ReadU32(c.At + 18332);
                uint jumpTarget = c.V0;
                if (jumpTarget == 0x801BB9CC) goto L_801BBC0C;
                if (jumpTarget == 0x801BBB54) goto L_801BBD84;
                if (jumpTarget == 0x801BBC00) goto L_801BBDF4;
                if (jumpTarget == 0x801BBC1C) goto L_801BBE98;
                if (jumpTarget == 0x801BBC2C) goto L_801BBEA4;
                Dispatcher.Call(c, m, c.V0);
                return;
            L_801BBC0C:
                c.A0 = 0x80180000;
                c.A0 += 2588;
                c.RA = 0x801BB9DC;
                InitializeEntity_no1(c, m);
                c.A0 = 4;
                c.V0 = 31;
                p.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = 0x80040000;
                // The word at 0x80040000 - 14408 is called as a function with A0 = 4 and A1 = 2.
                // Its result is sign-extended from 16 bits, and -1 leads to 0 being stored at
                // offset 124.
                c.V0 = p.ReadU32(c.V0 - 14408);
                c.A1 = 2;
                c.RA = 0x801BB9FC;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A1 != c.V0) {
                    // Multiplies the index by 52 through shifts and adds (3i, 12i, 13i, then 52i),
                    // so index 3 selects 0x80080000 + 28652 + 156.
                    c.V0 = c.A1 << 1;
                    c.V0 += c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 += 28652;
                    c.A0 = c.V0 + c.V1;
                    c.A3 = 0;
                    c.V0 = p.ReadU32(c.S0 + 52);
                    c.V1 = 8388608;
                    p.WriteU32(c.S0 + 100, c.A1);
                    p.WriteU32(c.S0 + 124, c.A0);
                    // Bit 0x800000 is set in the flags word at offset 52 whether or not the chain
                    // address is zero.
                    c.V0 = c.V0 | c.V1;
                    if (c.A0 != 0) {
                        p.WriteU32(c.S0 + 52, c.V0);
                        c.T2 = 112;
                        c.T1 = 125;
                        c.T0 = 204;
                        c.A2 = 238;
                        c.A1 = 252;
                        do {
                            Interrupts.Poll(c, m);
                            c.V0 = 18;
                            p.WriteU16(c.A0 + 26, (ushort)c.V0);
                            c.V0 = 521;
                            p.WriteU16(c.A0 + 14, (ushort)c.V0);
                            p.WriteU8(c.A0 + 36, unchecked((byte)(c.T2)));
                            p.WriteU8(c.A0 + 12, unchecked((byte)(c.T2)));
                            p.WriteU8(c.A0 + 48, unchecked((byte)(c.T1)));
                            p.WriteU8(c.A0 + 24, unchecked((byte)(c.T1)));
                            c.V0 = p.ReadU16(c.S0 + 2);
                            c.V1 = c.V0 - 12;
                            c.V0 = c.V0 + 1;
                            p.WriteU16(c.A0 + 32, (ushort)c.V1);
                            p.WriteU16(c.A0 + 8, (ushort)c.V1);
                            p.WriteU16(c.A0 + 44, (ushort)c.V0);
                            // The first record (A3 = 0) gets one layout and every later record
                            // another; with y = 100 the first record has 10 and 22 at 76, 34 at
                            // 110 and 46 at 96, matching where func_us_801BB5E0 starts.
                            if (c.A3 == 0) {
                                p.WriteU16(c.A0 + 20, (ushort)c.V0);
                                p.WriteU8(c.A0 + 13, unchecked((byte)(c.T0)));
                                c.V0 = p.ReadU8(c.A0 + 13);
                                p.WriteU8(c.A0 + 25, unchecked((byte)(c.T0)));
                                p.WriteU8(c.A0 + 37, unchecked((byte)(c.A2)));
                                c.V0 = c.V0 + 20;
                                p.WriteU8(c.A0 + 49, unchecked((byte)(c.V0)));
                                c.V1 = p.ReadU16(c.S0 + 6);
                                c.V0 = c.V1 - 24;
                                p.WriteU16(c.A0 + 22, (ushort)c.V0);
                                p.WriteU16(c.A0 + 10, (ushort)c.V0);
                                c.V0 = p.ReadU16(c.A0 + 10);
                                c.V1 = c.V1 + 10;
                                p.WriteU16(c.A0 + 34, (ushort)c.V1);
                                c.V0 = c.V0 + 20;
                                p.WriteU16(c.A0 + 46, (ushort)c.V0);
                            } else {
                                p.WriteU16(c.A0 + 20, (ushort)c.V0);
                                c.V0 = 224;
                                p.WriteU8(c.A0 + 13, unchecked((byte)(c.A2)));
                                p.WriteU8(c.A0 + 25, unchecked((byte)(c.V0)));
                                p.WriteU8(c.A0 + 49, unchecked((byte)(c.A1)));
                                p.WriteU8(c.A0 + 37, unchecked((byte)(c.A1)));
                                c.V1 = p.ReadU16(c.S0 + 6);
                                // Later records get the reverse layout: 34 and 46 at y + 24, 10 at
                                // y + 10, and 22 at y + 24 - 28 = y - 4.
                                c.V0 = c.V1 + 24;
                                p.WriteU16(c.A0 + 46, (ushort)c.V0);
                                p.WriteU16(c.A0 + 34, (ushort)c.V0);
                                c.V0 = p.ReadU16(c.A0 + 34);
                                c.V1 = c.V1 + 10;
                                p.WriteU16(c.A0 + 10, (ushort)c.V1);
                                c.V0 = c.V0 - 28;
                                p.WriteU16(c.A0 + 22, (ushort)c.V0);
                            }
                            c.V0 = 105;
                            p.WriteU16(c.A0 + 38, (ushort)c.V0);
                            c.V0 = 2;
                            p.WriteU16(c.A0 + 50, (ushort)c.V0);
                            // The walk follows the offset-0 link and stops at a zero link, so
                            // every record in the chain is written.
                            c.A0 = p.ReadU32(c.A0 + 0);
                            if (c.A0 == 0) {
                                break;
                            }
                            c.A3 += 1;
                        } while (true);
                        c.A3 += 1;
                    } else {
                        p.WriteU32(c.S0 + 52, c.V0);
                    }
                    p.WriteU16(c.S0 + 84, 0x0000);
                    goto L_801BBEC4;
                } else {
                    c.V0 = c.A1 << 1;
                    p.WriteU32(c.S0 + 124, 0u);
                }
                goto L_801BBEC4;
            L_801BBD84:
                c.V0 = 0x80040000;
                c.V0 = p.ReadU8(c.V0 - 16900);
                // Step 1 does nothing while the byte at 0x80040000 - 16900 is zero.
                if (c.V0 == 0) {
                    goto L_801BBEC4;
                }
                c.V1 = p.ReadU8(c.A0 + 132);
                // When global bytes 132 and 133 both equal the selector, SetStep_no1 is called
                // with A0 = 2. The distance check below still runs in the same call and can write
                // 4 to offset 44.
                if (c.V1 == c.S1) {
                    c.V0 = p.ReadU8(c.A0 + 133);
                    if (c.V0 == c.V1) {
                        c.A0 = 2;
                        c.RA = 0x801BBB90;
                        SetStep_no1(c, m);
                    }
                }
                c.V0 = p.ReadU16(c.S0 + 2);
                c.V1 = 0x80070000;
                c.V1 = p.ReadU16(c.V1 + 13274);
                // The difference is the entity's offset 2 minus the halfword at 0x80070000 +
                // 13274, as a signed 16-bit value. A negative result, or one of 32 or more, resets
                // the counter at offset 136 to 32.
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if ((int)c.V0 < 0) {
                    c.V0 = ((int)c.V0 < 32) ? 1u : 0;
                } else {
                    c.V0 = ((int)c.V0 < 32) ? 1u : 0;
                    if (c.V0 == 0) {
                        c.V0 = 32;
                        goto L_801BBDDC;
                    }
                    c.V0 = 32;
                    c.RA = 0x801BBBC4;
                    // GetDistanceToPlayerY_no1 must return below 16 for the counter to be
                    // decremented; otherwise it is reset to 32.
                    GetDistanceToPlayerY_no1(c, m);
                    c.V0 = ((int)c.V0 < 16) ? 1u : 0;
                    if (c.V0 == 0) {
                        c.V0 = 32;
                        goto L_801BBDDC;
                    }
                    c.V0 = 32;
                    c.V0 = p.ReadU16(c.S0 + 136);
                    c.V0 = c.V0 - 1;
                    p.WriteU16(c.S0 + 136, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    // Only the low 16 bits decide: starting from 32, the 32nd consecutive
                    // qualifying call brings the counter to 0 and sets step 4.
                    if (c.V0 != 0) {
                        c.V0 = 4;
                        goto L_801BBEC4;
                    }
                    c.V0 = 4;
                    p.WriteU16(c.S0 + 44, (ushort)c.V0);
                    goto L_801BBEC4;
                }
                c.V0 = 32;
            L_801BBDDC:
                p.WriteU16(c.S0 + 136, (ushort)c.V0);
                goto L_801BBEC4;
            L_801BBDF4:
                p.WriteU16(c.S0 + 86, 0x0000);
                c.V0 = p.ReadU8(c.A0 + 133);
                if (c.V0 == c.S1) {
                    c.V0 = 3;
                    goto L_801BBEC4;
                }
                c.V0 = 3;
                p.WriteU16(c.S0 + 46, 0x0000);
                goto L_801BBEEC;
            L_801BBE98:
                c.V0 = 31;
                p.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = 1;
                goto L_801BBEB0;
            L_801BBEA4:
                c.V1 = p.ReadU16(c.S0 + 46);
                // Step 4 at sub-step 0 sets global byte 148 to 1, writes the selector into global
                // byte 133 and moves to sub-step 1, then goes on to the sub-step 1 check in the
                // same call. Any sub-step above 1 does nothing.
                if (c.V1 == 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    if (c.V1 != c.V0) {
                        goto L_801BBEC4;
                    }
                    goto L_801BBEC0;
                }
                c.V0 = 1;
                p.WriteU8(c.A0 + 148, unchecked((byte)(c.V0)));
                p.WriteU8(c.A0 + 133, unchecked((byte)(c.S1)));
                c.V0 = p.ReadU16(c.S0 + 46);
                c.V0 = c.V0 + 1;
                p.WriteU16(c.S0 + 46, (ushort)c.V0);
            L_801BBEC0:
                c.V0 = p.ReadU8(c.A0 + 132);
                if (c.V0 != c.S1) {
                    c.V0 = 2;
                    goto L_801BBEC4;
                }
                c.V0 = 2;
            L_801BBEB0:
                p.WriteU16(c.S0 + 46, 0x0000);
            L_801BBEEC:
                p.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        L_801BBEC4:
            c.V0 = p.ReadU32(c.S0 + 124);
            // The chain update runs only when offset 124 is nonzero; the called routines reach the
            // chain through the object whose address is stored at 0x80070000 - 15432, not through
            // S0.
            if (c.V0 != 0) {
                c.V0 = (uint)(short)p.ReadU16(c.S0 + 86);
                if (c.V0 != 0) {
                    c.RA = 0x801BBCA8;
                    func_us_801BB5E0(c, m);
                } else {
                    c.RA = 0x801BBCB8;
                    func_us_801BB7B8(c, m);
                }
            }
            c.V0 = (uint)(short)p.ReadU16(c.S0 + 86);
            if (c.V0 == 0) {
                c.A3 = 0;
                goto L_801BBF5C;
            }
            c.A3 = 0;
            // Each selector owns three halfword entries, six bytes: selector 2 reads values from
            // 0x80180000 + 5404 + 12 and indices from 0x80180000 + 5384 + 12.
            c.V0 = c.S1 << 1;
            c.V0 += c.S1;
            c.V0 = c.V0 << 1;
            c.V1 = 0x80180000;
            c.V1 += 5404;
            c.A2 = c.V0 + c.V1;
            c.V1 = 0x80180000;
            c.V1 += 5384;
            c.A1 = c.V0 + c.V1;
            do {
                Interrupts.Poll(c, m);
                c.A0 = p.ReadU16(c.A2);
                c.A2 += 2;
                c.V0 = (uint)(short)p.ReadU16(c.A1);
                c.A3 += 1;
                c.V1 = 0x80070000;
                c.V1 = p.ReadU32(c.V1 + 12420);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                // Each index is doubled and added to the word at 0x80070000 + 12420, so three
                // halfwords are stored into that array at the listed positions.
                p.WriteU16(c.V0, (ushort)(c.A0));
                c.V0 = (c.A3 < 3) ? 1u : 0;
                if (c.V0 == 0) {
                    break;
                }
                c.A1 += 2;
            } while (true);
            c.A1 += 2;
            goto L_801BBFFC;
        L_801BBF5C:
            c.V0 = c.S1 << 1;
            c.V0 += c.S1;
            c.V0 = c.V0 << 1;
            c.V1 = 0x80180000;
            c.V1 += 5422;
            c.A2 = c.V0 + c.V1;
            c.V1 = 0x80180000;
            c.V1 += 5384;
            c.A1 = c.V0 + c.V1;
            do {
                Interrupts.Poll(c, m);
                c.A0 = p.ReadU16(c.A2);
                c.A2 += 2;
                c.V0 = (uint)(short)p.ReadU16(c.A1);
                c.A3 += 1;
                c.V1 = 0x80070000;
                c.V1 = p.ReadU32(c.V1 + 12420);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                p.WriteU16(c.V0, (ushort)(c.A0));
                c.V0 = (c.A3 < 3) ? 1u : 0;
                if (c.V0 == 0) {
                    break;
                }
                c.A1 += 2;
            } while (true);
            c.A1 += 2;
        L_801BBFFC:
            c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP += 32;
        }
    }
}
