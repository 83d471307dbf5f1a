/*
 * Runs one update of an entity whose pointer is in A0. The parameter halfword at S1+48 is split
 * into bit fields, and the step halfword at S1+44 picks one of three paths. Step 0 sets the entity
 * up, gets a record index from a pointer call, fills a linked list of 52-byte records, calls a
 * second pointer, loads two words from a table and spawns a child. Step 1 moves the entity and
 * bumps the step once S1+12 passes a threshold. Step 2 moves it and destroys it when the first
 * record's byte 4 falls below 9. Every path that does not destroy ends in a shared pass over the
 * records.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
namespace Recompiled;
public static partial class SoTN_np3 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySplashWater_np3(CpuContext c, IMemory m) {
        // The IMemory argument is cast to PSMemory, so the method needs that concrete type; any
        // other implementation makes the cast throw.
        var mem = (PSMemory)m;
        // Reserve a 56-byte frame and save RA and S0–S6 at offsets 24–52. The exit label restores
        // them from the same slots, so every path leaves through that label.
        c.SP = c.SP - 56;
        mem.WriteU32(c.SP + 28, c.S1);
        // S1 keeps the entity pointer for the whole method, because A0 is reused as an argument
        // register by every call below.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 52, c.RA);
        mem.WriteU32(c.SP + 48, c.S6);
        mem.WriteU32(c.SP + 44, c.S5);
        mem.WriteU32(c.SP + 40, c.S4);
        mem.WriteU32(c.SP + 36, c.S3);
        mem.WriteU32(c.SP + 32, c.S2);
        mem.WriteU32(c.SP + 24, c.S0);
        // Decode the parameter halfword: S2 takes bits 11–15, S5 bits 8–10, S4 bits 5–7 and S3
        // bits 0–3 (masked a few lines down). For example, 0x0D25 gives S2=1, S5=5, S4=1 and S3=5.
        c.S3 = mem.ReadU16(c.S1 + 48);
        // S6 holds a fixed address, and its halfword at offset 14 is read both at setup and in the
        // shared pass. The offset built from those two reads starts at zero only because both read
        // the same place.
        c.S6 = 2147942400u;
        c.S6 = c.S6 + 12420u;
        c.V0 = c.S3 & 65535;
        c.S2 = c.V0 >> 11;
        c.V1 = c.V0 >> 8;
        c.S5 = c.V1 & 7;
        c.V0 = c.V0 >> 5;
        c.S4 = c.V0 & 7;
        // The step value selects the path. Step 1 falls through to the movement code after this
        // if, 0 runs setup and 2 jumps to the destroy check. Any other value, including negatives
        // seen by the signed compare, goes straight to the shared record pass.
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            // Both arms keep only the low four bits of S3; later it is scaled by 8 to index a
            // table of word pairs.
            c.S3 = c.S3 & 15;
        } else {
            c.S3 = c.S3 & 15;
            // The signed compare against 2 separates 0 and negative steps from steps of 2 and
            // above.
            c.V0 = unchecked((uint)((int)(c.V1) < (int)(2) ? 1 : 0));
            if (c.V0 != 0) {
                if (c.V1 != 0) goto L_80231d8;
            } else {
                c.V0 = 2;
                if (c.V1 != c.V0) goto L_80231d8;
                goto L_80229d0;
            }
            // Setup passes a fixed address to InitializeEntity_np3. Nothing on this path writes
            // the step halfword at S1+44.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2704u;
            c.RA = 2149338728u;
            InitializeEntity_np3(c, m);
            // Choose the second argument for the pointer call. A1 is 4 when S2 is non-zero and S4
            // is not 7, and 2 otherwise; A0 is 4 in every case.
            if (c.S2 == 0) {
                c.V1 = c.S4 & 65535;
            } else {
                c.V1 = c.S4 & 65535;
                c.V0 = 7;
                if (c.V1 == c.V0) {
                    c.A0 = 4;
                } else {
                    c.A0 = 4;
                    // The callee is a function pointer loaded from a fixed word and invoked
                    // through Dispatcher.Call with its address in V0.
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14408);
                    c.A1 = 4;
                    goto L_80229b8;
                }
            }
            c.A0 = 4;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 2;
            L_80229b8:
            c.RA = 2149338788u;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from its low 16 bits. A value of -1 sends control to
            // L_80229fc, which destroys the entity and skips the rest of setup.
            c.V0 = c.V0 << 16;
            c.A0 = unchecked((uint)((int)(c.V0) >> 16));
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L_80229fc;
            }
            // Scale the index by 52 using shifts and adds: ((2i + i)·4 + i)·4 = 52i, so i=3 gives
            // 156. A3 becomes the first record of a table with 52 bytes per entry.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V1 = 8388608u;
            c.T3 = mem.ReadU16(c.S1 + 6);
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.T0 = 0;
            // The index is stored at S1+100 so that later calls find the same records. Bit 23
            // (8388608) of the word at S1+52 is then set without changing its other bits.
            mem.WriteU32(c.S1 + 100, c.A0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 52, c.V0);
            // S1+130 gets S1+6 plus the S6+14 halfword. The shared pass subtracts both again, so
            // its offset T3 is zero right after setup and follows any later change in either
            // value.
            c.V0 = mem.ReadU16(c.S6 + 14);
            c.T8 = mem.ReadU16(c.S1 + 2);
            c.V0 = c.T3 + c.V0;
            // A zero first-record address skips the fill loop entirely.
            if (c.A3 == 0) {
                mem.WriteU16(c.S1 + 130, unchecked((ushort)(c.V0)));
            } else {
                mem.WriteU16(c.S1 + 130, unchecked((ushort)(c.V0)));
                // Multiplying high by the constant built here, adding the dividend back, shifting
                // right by 4 and subtracting the sign bit is a signed division by 28. So T4 =
                // (32·S2)/28: S2=7 gives 224/28 = 8, and S2=1 gives 1.
                c.V0 = 2454257664u;
                c.V0 = c.V0 | 9363u;
                c.T7 = c.S2 & 65535;
                c.V1 = c.T7 << 5;
                long multTmp121_122 = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)multTmp121_122;
                c.HI = (uint)((ulong)multTmp121_122 >> 32);
                // Values fixed for the whole loop: T2=96 is a byte written into several fields,
                // and T6 and T8+14 bracket the S1+2 halfword by 14 on each side. T9 is the base of
                // a halfword table indexed by S4 or S5, T5 is 1 when S2 is below 15, and T1 is
                // S1+2 sign-extended.
                c.T2 = 96;
                c.T6 = c.T8 - 14;
                c.T9 = 2149056512u;
                c.T9 = c.T9 + 8552u;
                c.T5 = unchecked((uint)(c.T7 < 15u ? 1 : 0));
                c.V0 = c.T8 << 16;
                c.T1 = unchecked((uint)((int)(c.V0) >> 16));
                c.V0 = c.HI;
                c.V0 = c.V0 + c.V1;
                c.V0 = unchecked((uint)((int)(c.V0) >> 4));
                c.V1 = unchecked((uint)((int)(c.V1) >> 31));
                c.T4 = c.V0 - c.V1;
                // Walk the record list: each record's first word links to the next, and a zero
                // link ends the loop. T0 counts records from 0, and S0 is set to the current
                // record before advancing, so only records after the first ever read through S0.
                while (true) {
                    // Interrupts.Poll is called once per record.
                    Interrupts.Poll(c, m);
                    // Odd-numbered records copy their byte and halfword fields from the even
                    // record just before them, writing each value to both of its paired offsets,
                    // then jump to the common fill.
                    c.V0 = c.T0 & 1;
                    if (c.V0 == 0) {
                        c.V1 = c.T8 + 14;
                    } else {
                        c.V1 = c.T8 + 14;
                        c.V0 = mem.ReadU8(c.S0 + 12);
                        mem.WriteU8(c.A3 + 36, unchecked((byte)(c.V0)));
                        mem.WriteU8(c.A3 + 12, unchecked((byte)(c.V0)));
                        c.V0 = mem.ReadU8(c.S0 + 24);
                        mem.WriteU8(c.A3 + 48, unchecked((byte)(c.V0)));
                        mem.WriteU8(c.A3 + 24, unchecked((byte)(c.V0)));
                        c.V0 = mem.ReadU8(c.S0 + 13);
                        mem.WriteU8(c.A3 + 25, unchecked((byte)(c.V0)));
                        mem.WriteU8(c.A3 + 13, unchecked((byte)(c.V0)));
                        c.V0 = mem.ReadU8(c.S0 + 37);
                        mem.WriteU8(c.A3 + 49, unchecked((byte)(c.V0)));
                        mem.WriteU8(c.A3 + 37, unchecked((byte)(c.V0)));
                        c.V0 = mem.ReadU16(c.S0 + 34);
                        mem.WriteU16(c.A3 + 34, unchecked((ushort)(c.V0)));
                        c.V0 = mem.ReadU16(c.S0 + 46);
                        mem.WriteU16(c.A3 + 46, unchecked((ushort)(c.V0)));
                        c.V0 = mem.ReadU16(c.S0 + 8);
                        mem.WriteU16(c.A3 + 8, unchecked((ushort)(c.V0)));
                        mem.WriteU16(c.A3 + 32, unchecked((ushort)(c.V0)));
                        c.V0 = mem.ReadU16(c.S0 + 20);
                        mem.WriteU16(c.A3 + 20, unchecked((ushort)(c.V0)));
                        mem.WriteU16(c.A3 + 44, unchecked((ushort)(c.V0)));
                        goto L_8022c10;
                    }
                    c.V0 = 32;
                    mem.WriteU8(c.A3 + 48, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 24, unchecked((byte)(c.V0)));
                    c.V0 = 124;
                    mem.WriteU8(c.A3 + 49, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 37, unchecked((byte)(c.V0)));
                    // Only even counts reach here, so T0 below 2 means record 0.
                    c.V0 = unchecked((uint)((int)(c.T0) < (int)(2) ? 1 : 0));
                    mem.WriteU8(c.A3 + 36, unchecked((byte)(0)));
                    mem.WriteU8(c.A3 + 12, unchecked((byte)(0)));
                    mem.WriteU8(c.A3 + 25, unchecked((byte)(c.T2)));
                    mem.WriteU8(c.A3 + 13, unchecked((byte)(c.T2)));
                    mem.WriteU16(c.A3 + 46, unchecked((ushort)(c.T3)));
                    mem.WriteU16(c.A3 + 34, unchecked((ushort)(c.T3)));
                    mem.WriteU16(c.A3 + 8, unchecked((ushort)(c.T6)));
                    mem.WriteU16(c.A3 + 32, unchecked((ushort)(c.T6)));
                    mem.WriteU16(c.A3 + 20, unchecked((ushort)(c.V1)));
                    if (c.V0 != 0) {
                        mem.WriteU16(c.A3 + 44, unchecked((ushort)(c.V1)));
                    } else {
                        mem.WriteU16(c.A3 + 44, unchecked((ushort)(c.V1)));
                        // Later even records read a signed halfword from the table at T9 indexed
                        // by S4. They take one side's fields from the previous record, picked by
                        // T5.
                        c.V0 = c.S4 << 1;
                        c.V0 = c.V0 + c.T9;
                        c.A2 = mem.ReadU16(c.V0);
                        // When S2 is 15 or more, the 8/12 side comes from the previous record's
                        // 20/24. The span (offset 20 minus offset 8) divided by the table value is
                        // subtracted from 46, starting from the previous 46. For example, a span
                        // of 28 and a value of 4 lower it by 7.
                        if (c.T5 == 0) {
                            c.V0 = mem.ReadU8(c.S0 + 24);
                            mem.WriteU8(c.A3 + 36, unchecked((byte)(c.V0)));
                            mem.WriteU8(c.A3 + 12, unchecked((byte)(c.V0)));
                            c.V0 = mem.ReadU16(c.S0 + 20);
                            mem.WriteU16(c.A3 + 32, unchecked((ushort)(c.V0)));
                            mem.WriteU16(c.A3 + 8, unchecked((ushort)(c.V0)));
                            c.V0 = c.A2 << 16;
                            c.A1 = mem.ReadU16(c.S0 + 46);
                            c.A0 = unchecked((uint)((int)(c.V0) >> 16));
                            if (c.A0 == 0) {
                                mem.WriteU16(c.A3 + 34, unchecked((ushort)(c.A1)));
                            } else {
                                mem.WriteU16(c.A3 + 34, unchecked((ushort)(c.A1)));
                                c.V0 = unchecked((uint)(int)(short)(mem.ReadU16(c.A3 + 20)));
                                c.V1 = unchecked((uint)(int)(short)(mem.ReadU16(c.A3 + 8)));
                                c.V0 = c.V0 - c.V1;
                                // The quotient goes to LO and the remainder to HI. Bios.Break is
                                // called for a zero divisor and for int.MinValue divided by -1;
                                // the same checks follow every division below.
                                long multTmp401_405 = (long)(int)c.V0;
                                long multTmp400_404 = (long)(int)c.A0;
                                if (multTmp400_404 != 0) {
                                    c.LO = unchecked((uint)(int)(multTmp401_405 / multTmp400_404));
                                    c.HI = unchecked((uint)(int)(multTmp401_405 % multTmp400_404));
                                }
                                if (c.A0 == 0) Bios.Break(c, m);
                                c.At = 2147483648u;
                                if (c.A0 == uint.MaxValue && c.V0 == c.At) Bios.Break(c, m);
                                c.V0 = c.LO;
                                c.V0 = c.A1 - c.V0;
                                mem.WriteU16(c.A3 + 46, unchecked((ushort)(c.V0)));
                                goto L_8022c10;
                            }
                            mem.WriteU16(c.A3 + 46, unchecked((ushort)(c.A1)));
                            goto L_8022c10;
                        }
                        // When S2 is below 15, the mirror case applies: the 20/24 side comes from
                        // the previous record's 8/12. The span divided by the table value is added
                        // to the previous 34 instead.
                        c.V0 = mem.ReadU8(c.S0 + 12);
                        mem.WriteU8(c.A3 + 48, unchecked((byte)(c.V0)));
                        mem.WriteU8(c.A3 + 24, unchecked((byte)(c.V0)));
                        c.V0 = mem.ReadU16(c.S0 + 8);
                        mem.WriteU16(c.A3 + 44, unchecked((ushort)(c.V0)));
                        mem.WriteU16(c.A3 + 20, unchecked((ushort)(c.V0)));
                        c.V0 = c.A2 << 16;
                        c.A1 = mem.ReadU16(c.S0 + 34);
                        c.A0 = unchecked((uint)((int)(c.V0) >> 16));
                        if (c.A0 == 0) {
                            mem.WriteU16(c.A3 + 46, unchecked((ushort)(c.A1)));
                        } else {
                            mem.WriteU16(c.A3 + 46, unchecked((ushort)(c.A1)));
                            c.V0 = unchecked((uint)(int)(short)(mem.ReadU16(c.A3 + 20)));
                            c.V1 = unchecked((uint)(int)(short)(mem.ReadU16(c.A3 + 8)));
                            c.V0 = c.V0 - c.V1;
                            long multTmp418_422 = (long)(int)c.V0;
                            long multTmp417_421 = (long)(int)c.A0;
                            if (multTmp417_421 != 0) {
                                c.LO = unchecked((uint)(int)(multTmp418_422 / multTmp417_421));
                                c.HI = unchecked((uint)(int)(multTmp418_422 % multTmp417_421));
                            }
                            if (c.A0 == 0) Bios.Break(c, m);
                            c.At = 2147483648u;
                            if (c.A0 == uint.MaxValue && c.V0 == c.At) Bios.Break(c, m);
                            c.V0 = c.LO;
                            c.V0 = c.A1 + c.V0;
                            mem.WriteU16(c.A3 + 34, unchecked((ushort)(c.V0)));
                            goto L_8022c10;
                        }
                        mem.WriteU16(c.A3 + 34, unchecked((ushort)(c.A1)));
                        goto L_8022c10;
                    }
                    // For record 0 with S2 non-zero, S2 is added to one coordinate pair and T4 to
                    // its byte. Below 15 this is the 8/32 and 12/36 side; otherwise the 20/44 and
                    // 24/48 side is rebuilt from 8 and 12. For example, S2=7 and T8=100 move 32
                    // from 86 to 93 and byte 36 from 0 to 8.
                    if (c.T7 == 0) {
                        c.V0 = c.S5 & 65535;
                    } else {
                        c.V0 = c.S5 & 65535;
                        if (c.T5 == 0) {
                            c.V0 = mem.ReadU8(c.A3 + 12);
                            c.V1 = mem.ReadU16(c.A3 + 8);
                            c.V0 = c.V0 + c.T4;
                            c.V1 = c.S2 + c.V1;
                            mem.WriteU8(c.A3 + 48, unchecked((byte)(c.V0)));
                            mem.WriteU8(c.A3 + 24, unchecked((byte)(c.V0)));
                            mem.WriteU16(c.A3 + 44, unchecked((ushort)(c.V1)));
                            mem.WriteU16(c.A3 + 20, unchecked((ushort)(c.V1)));
                        } else {
                            c.V0 = mem.ReadU8(c.A3 + 36);
                            c.V1 = mem.ReadU16(c.A3 + 32);
                            c.V0 = c.V0 + c.T4;
                            c.V1 = c.S2 + c.V1;
                            mem.WriteU8(c.A3 + 36, unchecked((byte)(c.V0)));
                            mem.WriteU8(c.A3 + 12, unchecked((byte)(c.V0)));
                            mem.WriteU16(c.A3 + 32, unchecked((ushort)(c.V1)));
                            mem.WriteU16(c.A3 + 8, unchecked((ushort)(c.V1)));
                        }
                        c.V0 = c.S5 & 65535;
                    }
                    // With S5 non-zero, a signed table value at T9 + 2·S5 adjusts halfwords 34 and
                    // 46. Each part of the 8–20 span lying on either side of T1 is divided by that
                    // value. A span that straddles T1 changes both halfwords; one that lies wholly
                    // on one side changes only one.
                    if (c.V0 == 0) {
                        c.V0 = c.V0 << 1;
                    } else {
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.T9;
                        c.A0 = unchecked((uint)(int)(short)(mem.ReadU16(c.V0)));
                        // A negative table value measures from offset 20. If 20 is not past T1,
                        // only 34 moves, by (20−8)/value. Otherwise 34 moves by (T1−8)/value and
                        // 46 by (20−T1)/value. For example, 8=86, 20=114, T1=100 and value −4 give
                        // 34 −3 and 46 +3, because division truncates toward zero.
                        if ((int)c.A0 < 0) {
                            c.V1 = unchecked((uint)(int)(short)(mem.ReadU16(c.A3 + 20)));
                            c.V0 = unchecked((uint)((int)(c.T1) < (int)(c.V1) ? 1 : 0));
                            if (c.V0 == 0) {
                                c.V0 = unchecked((uint)(int)(short)(mem.ReadU16(c.A3 + 8)));
                                c.V0 = c.V1 - c.V0;
                                long multTmp605_609 = (long)(int)c.V0;
                                long multTmp604_608 = (long)(int)c.A0;
                                if (multTmp604_608 != 0) {
                                    c.LO = unchecked((uint)(int)(multTmp605_609 / multTmp604_608));
                                    c.HI = unchecked((uint)(int)(multTmp605_609 % multTmp604_608));
                                }
                                if (c.A0 == 0) Bios.Break(c, m);
                                c.At = 2147483648u;
                                if (c.A0 == uint.MaxValue && c.V0 == c.At) Bios.Break(c, m);
                                c.V0 = c.LO;
                                c.V1 = mem.ReadU16(c.A3 + 34);
                                c.V1 = c.V1 + c.V0;
                                mem.WriteU16(c.A3 + 34, unchecked((ushort)(c.V1)));
                                goto L_8022c10;
                            }
                            c.A1 = unchecked((uint)(int)(short)(mem.ReadU16(c.A3 + 8)));
                            c.A1 = c.T1 - c.A1;
                            long multTmp607_611 = (long)(int)c.A1;
                            long multTmp606_610 = (long)(int)c.A0;
                            if (multTmp606_610 != 0) {
                                c.LO = unchecked((uint)(int)(multTmp607_611 / multTmp606_610));
                                c.HI = unchecked((uint)(int)(multTmp607_611 % multTmp606_610));
                            }
                            if (c.A0 == 0) Bios.Break(c, m);
                            c.At = 2147483648u;
                            if (c.A0 == uint.MaxValue && c.A1 == c.At) Bios.Break(c, m);
                            c.A1 = c.LO;
                            c.V1 = c.V1 - c.T1;
                            long multTmp613_617 = (long)(int)c.V1;
                            long multTmp612_616 = (long)(int)c.A0;
                            if (multTmp612_616 != 0) {
                                c.LO = unchecked((uint)(int)(multTmp613_617 / multTmp612_616));
                                c.HI = unchecked((uint)(int)(multTmp613_617 % multTmp612_616));
                            }
                            if (c.A0 == 0) Bios.Break(c, m);
                            c.At = 2147483648u;
                            if (c.A0 == uint.MaxValue && c.V1 == c.At) Bios.Break(c, m);
                            c.V1 = c.LO;
                            c.V0 = mem.ReadU16(c.A3 + 34);
                            c.A0 = mem.ReadU16(c.A3 + 46);
                            c.V0 = c.V0 + c.A1;
                            c.A0 = c.A0 - c.V1;
                            mem.WriteU16(c.A3 + 34, unchecked((ushort)(c.V0)));
                        } else {
                            // For a zero or positive value, the code measures from offset 8. If 8
                            // is not below T1, only 46 drops, by (20−8)/value. Otherwise 34 rises
                            // by (T1−8)/value and 46 drops by (20−T1)/value. With 8=86, 20=114,
                            // T1=100 and value 4, each moves by 3.
                            c.V1 = unchecked((uint)(int)(short)(mem.ReadU16(c.A3 + 8)));
                            c.V0 = unchecked((uint)((int)(c.V1) < (int)(c.T1) ? 1 : 0));
                            if (c.V0 != 0) {
                                c.A1 = c.T1 - c.V1;
                            } else {
                                c.A1 = c.T1 - c.V1;
                                c.V0 = unchecked((uint)(int)(short)(mem.ReadU16(c.A3 + 20)));
                                c.V0 = c.V0 - c.V1;
                                long multTmp615_619 = (long)(int)c.V0;
                                long multTmp614_618 = (long)(int)c.A0;
                                if (multTmp614_618 != 0) {
                                    c.LO = unchecked((uint)(int)(multTmp615_619 / multTmp614_618));
                                    c.HI = unchecked((uint)(int)(multTmp615_619 % multTmp614_618));
                                }
                                if (c.A0 == 0) Bios.Break(c, m);
                                c.At = 2147483648u;
                                if (c.A0 == uint.MaxValue && c.V0 == c.At) Bios.Break(c, m);
                                c.V0 = c.LO;
                                c.V1 = mem.ReadU16(c.A3 + 46);
                                c.V1 = c.V1 - c.V0;
                                mem.WriteU16(c.A3 + 46, unchecked((ushort)(c.V1)));
                                goto L_8022c10;
                            }
                            long multTmp609_613 = (long)(int)c.A1;
                            long multTmp608_612 = (long)(int)c.A0;
                            if (multTmp608_612 != 0) {
                                c.LO = unchecked((uint)(int)(multTmp609_613 / multTmp608_612));
                                c.HI = unchecked((uint)(int)(multTmp609_613 % multTmp608_612));
                            }
                            if (c.A0 == 0) Bios.Break(c, m);
                            c.At = 2147483648u;
                            if (c.A0 == uint.MaxValue && c.A1 == c.At) Bios.Break(c, m);
                            c.A1 = c.LO;
                            c.V1 = unchecked((uint)(int)(short)(mem.ReadU16(c.A3 + 20)));
                            c.V1 = c.V1 - c.T1;
                            long multTmp439_443 = (long)(int)c.V1;
                            long multTmp438_442 = (long)(int)c.A0;
                            if (multTmp438_442 != 0) {
                                c.LO = unchecked((uint)(int)(multTmp439_443 / multTmp438_442));
                                c.HI = unchecked((uint)(int)(multTmp439_443 % multTmp438_442));
                            }
                            if (c.A0 == 0) Bios.Break(c, m);
                            c.At = 2147483648u;
                            if (c.A0 == uint.MaxValue && c.V1 == c.At) Bios.Break(c, m);
                            c.V1 = c.LO;
                            c.V0 = mem.ReadU16(c.A3 + 34);
                            c.A0 = mem.ReadU16(c.A3 + 46);
                            c.V0 = c.V0 + c.A1;
                            mem.WriteU16(c.A3 + 34, unchecked((ushort)(c.V0)));
                            c.A0 = c.A0 - c.V1;
                        }
                        mem.WriteU16(c.A3 + 46, unchecked((ushort)(c.A0)));
                    }
                    // Every record gets these values, and odd records then overwrite several of
                    // them. Even records end with 255 in bytes 4–6/16–18, 128 in 28–30/40–42, and
                    // halfwords 14=354 and 50=119. Odd records get 0, 96, 351 and 55 instead, and
                    // halfword 26 is 26 for both.
                    L_8022c10:
                    c.V0 = 255;
                    mem.WriteU8(c.A3 + 18, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 17, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 16, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 6, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 5, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 4, unchecked((byte)(c.V0)));
                    c.V0 = 128;
                    mem.WriteU8(c.A3 + 42, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 41, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 40, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 30, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 29, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 28, unchecked((byte)(c.V0)));
                    c.V0 = 354;
                    mem.WriteU16(c.A3 + 14, unchecked((ushort)(c.V0)));
                    c.V0 = 26;
                    mem.WriteU16(c.A3 + 26, unchecked((ushort)(c.V0)));
                    c.V1 = mem.ReadU16(c.S1 + 36);
                    c.V0 = 119;
                    mem.WriteU16(c.A3 + 50, unchecked((ushort)(c.V0)));
                    // Halfword 38 is S1+36 plus 2 for even records. Odd records read it back and
                    // add 2 again, giving plus 4.
                    c.V0 = c.T0 & 1;
                    c.V1 = c.V1 + 2;
                    if (c.V0 == 0) {
                        mem.WriteU16(c.A3 + 38, unchecked((ushort)(c.V1)));
                    } else {
                        mem.WriteU16(c.A3 + 38, unchecked((ushort)(c.V1)));
                        c.V1 = mem.ReadU16(c.A3 + 38);
                        c.V0 = 351;
                        mem.WriteU16(c.A3 + 14, unchecked((ushort)(c.V0)));
                        c.V0 = 55;
                        mem.WriteU8(c.A3 + 18, unchecked((byte)(0)));
                        mem.WriteU8(c.A3 + 17, unchecked((byte)(0)));
                        mem.WriteU8(c.A3 + 16, unchecked((byte)(0)));
                        mem.WriteU8(c.A3 + 6, unchecked((byte)(0)));
                        mem.WriteU8(c.A3 + 5, unchecked((byte)(0)));
                        mem.WriteU8(c.A3 + 4, unchecked((byte)(0)));
                        mem.WriteU8(c.A3 + 42, unchecked((byte)(c.T2)));
                        mem.WriteU8(c.A3 + 41, unchecked((byte)(c.T2)));
                        mem.WriteU8(c.A3 + 40, unchecked((byte)(c.T2)));
                        mem.WriteU8(c.A3 + 30, unchecked((byte)(c.T2)));
                        mem.WriteU8(c.A3 + 29, unchecked((byte)(c.T2)));
                        mem.WriteU8(c.A3 + 28, unchecked((byte)(c.T2)));
                        mem.WriteU16(c.A3 + 50, unchecked((ushort)(c.V0)));
                        c.V1 = c.V1 + 2;
                        mem.WriteU16(c.A3 + 38, unchecked((ushort)(c.V1)));
                    }
                    // S0 keeps the record just filled so that the next odd record can copy from
                    // it.
                    c.S0 = c.A3;
                    c.A3 = mem.ReadU32(c.A3);
                    if (c.A3 == 0) break;
                    c.T0 = c.T0 + 1;
                }
                c.T0 = c.T0 + 1;
            }
            // A2 = (signed S1+2 − 120) >> 4, clamped to −8..8. For example, 40 gives −5, and 300
            // gives 11, which is clamped to 8. It goes to a second function pointer with A1=127
            // and A0 set to a halfword read from a fixed address.
            c.V0 = unchecked((uint)(int)(short)(mem.ReadU16(c.S1 + 2)));
            c.V0 = c.V0 - 120;
            c.V0 = unchecked((uint)((int)(c.V0) >> 4));
            c.A2 = c.V0;
            c.V0 = unchecked((uint)((int)(c.V0) < (int)(-8) ? 1 : 0));
            if (c.V0 == 0) {
                c.V0 = c.A2 << 16;
            } else {
                c.V0 = c.A2 << 16;
                c.A2 = 4294967288u;
                c.V0 = c.A2 << 16;
            }
            c.V0 = unchecked((uint)((int)(c.V0) >> 16));
            c.V0 = unchecked((uint)((int)(c.V0) < (int)(9) ? 1 : 0));
            if (c.V0 != 0) {
                c.A1 = 127;
            } else {
                c.A1 = 127;
                c.A2 = 8;
            }
            c.A2 = c.A2 << 16;
            c.A0 = 2149056512u;
            c.A0 = mem.ReadU16(c.A0 + 4652);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14248);
            c.A2 = unchecked((uint)((int)(c.A2) >> 16));
            c.RA = 2149340304u;
            Dispatcher.Call(c, m, c.V0);
            // Index a table of 8-byte entries by S3. The first word goes to S1+12 and the second
            // to S1+124, which step 1 adds to S1+12 on each call; S3=5 reads bytes 40 and 44 of
            // the table.
            c.V1 = c.S3 << 3;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU32(c.At + 8584);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            mem.WriteU32(c.S1 + 12, c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU32(c.At + 8588);
            c.A1 = c.A0 + 6016u;
            mem.WriteU32(c.S1 + 124, c.V0);
            c.RA = 2149340356u;
            // AllocEntity_np3 gets two addresses 6016 bytes apart. A zero result skips the spawn.
            // Otherwise CreateEntityFromCurrentEntity_np3 is called with 49 in A0 and the new
            // entity in A1, and the child inherits the word at S1+12.
            AllocEntity_np3(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 49;
                goto L_80231d8;
            }
            c.A0 = 49;
            c.A1 = c.S0;
            c.RA = 2149340376u;
            CreateEntityFromCurrentEntity_np3(c, m);
            c.V0 = mem.ReadU32(c.S1 + 12);
            mem.WriteU32(c.S0 + 12, c.V0);
            goto L_80231d8;
        }
        // Step 1: after MoveEntity_np3, S1+12 grows by S1+124 on every call and the sum is always
        // stored. Once it exceeds 163840 (signed compare), the step halfword is incremented.
        // Starting from 0 with an increment of 16384, this happens on the 11th call.
        c.A0 = c.S1;
        c.RA = 2149340396u;
        MoveEntity_np3(c, m);
        c.V0 = 131072u;
        c.V1 = mem.ReadU32(c.S1 + 12);
        c.A0 = mem.ReadU32(c.S1 + 124);
        c.V0 = c.V0 | 32768u;
        c.V1 = c.V1 + c.A0;
        c.V0 = unchecked((uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0));
        if (c.V0 == 0) {
            mem.WriteU32(c.S1 + 12, c.V1);
            goto L_80231d8;
        }
        mem.WriteU32(c.S1 + 12, c.V1);
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 44, unchecked((ushort)(c.V0)));
        goto L_80231d8;
        // Step 2: after MoveEntity_np3, the index at S1+100 is scaled by 52 again. Byte 4 of the
        // first record is read, since 28656 is the table base plus 4. Below 9 the entity is
        // destroyed; otherwise control goes to the shared pass.
        L_80229d0:
        c.A0 = c.S1;
        c.RA = 2149340456u;
        MoveEntity_np3(c, m);
        c.V0 = mem.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.At = 2148007936u;
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU8(c.At + 28656);
        c.V0 = unchecked((uint)(c.V0 < 9u ? 1 : 0));
        if (c.V0 == 0) goto L_80231d8;
        // Destroy the entity, then jump straight to the epilogue so that no record is touched
        // afterwards.
        L_80229fc:
        c.A0 = c.S1;
        c.RA = 2149340520u;
        DestroyEntity_np3(c, m);
        goto L_8023464;
        // Shared pass: T3 is S1+130 minus S1+6 minus the S6+14 halfword. The records are found
        // again from the index at S1+100, and each record's halfwords 10 and 22 become 34 and 46
        // minus T3.
        L_80231d8:
        c.V0 = mem.ReadU16(c.S1 + 130);
        c.V1 = mem.ReadU16(c.S1 + 6);
        c.A0 = mem.ReadU16(c.S6 + 14);
        c.V0 = c.V0 - c.V1;
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.T3 = c.V0 - c.A0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A3 = c.V0 + c.V1;
        if (c.A3 == 0) {
            c.T0 = 0;
        } else {
            c.T0 = 0;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A3 + 34);
                c.V1 = mem.ReadU16(c.A3 + 46);
                c.V0 = c.V0 - c.T3;
                c.V1 = c.V1 - c.T3;
                mem.WriteU16(c.A3 + 10, unchecked((ushort)(c.V0)));
                // Odd records lower byte 42 by 4 while it is at least 4; adding 252 and truncating
                // to a byte subtracts 4. It is copied to 41, 40, 30, 29 and 28, so from 96 it
                // reaches 0 after 24 calls.
                c.V0 = c.T0 & 1;
                if (c.V0 == 0) {
                    mem.WriteU16(c.A3 + 22, unchecked((ushort)(c.V1)));
                } else {
                    mem.WriteU16(c.A3 + 22, unchecked((ushort)(c.V1)));
                    c.V0 = mem.ReadU8(c.A3 + 42);
                    c.V0 = unchecked((uint)(c.V0 < 4u ? 1 : 0));
                    if (c.V0 == 0) {
                        c.V0 = mem.ReadU8(c.A3 + 42);
                        c.V0 = c.V0 + 252;
                        mem.WriteU8(c.A3 + 42, unchecked((byte)(c.V0)));
                    }
                    c.V0 = mem.ReadU8(c.A3 + 42);
                    mem.WriteU8(c.A3 + 41, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 40, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 30, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 29, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 28, unchecked((byte)(c.V0)));
                    goto L_80232e4;
                }
                // Even records lower byte 42 by 4 only while it is at least 8, so from 128 it
                // stops at 4. It is copied to the same five bytes as for odd records.
                c.V0 = mem.ReadU8(c.A3 + 42);
                c.V0 = unchecked((uint)(c.V0 < 8u ? 1 : 0));
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU8(c.A3 + 42);
                    c.V0 = c.V0 + 252;
                    mem.WriteU8(c.A3 + 42, unchecked((byte)(c.V0)));
                }
                c.V1 = mem.ReadU8(c.A3 + 42);
                c.V0 = mem.ReadU8(c.A3 + 42);
                c.V1 = unchecked((uint)(c.V1 < 9u ? 1 : 0));
                mem.WriteU8(c.A3 + 41, unchecked((byte)(c.V0)));
                mem.WriteU8(c.A3 + 40, unchecked((byte)(c.V0)));
                mem.WriteU8(c.A3 + 30, unchecked((byte)(c.V0)));
                mem.WriteU8(c.A3 + 29, unchecked((byte)(c.V0)));
                // Once byte 42 is below 9 (8 or 4 for values starting at 128), byte 18 drops by 8
                // while it is at least 8 and is copied to 17, 16, 6, 5 and 4. From 255 it stops at
                // 7 after 31 calls, under the 9 that step 2 checks.
                if (c.V1 == 0) {
                    mem.WriteU8(c.A3 + 28, unchecked((byte)(c.V0)));
                } else {
                    mem.WriteU8(c.A3 + 28, unchecked((byte)(c.V0)));
                    c.V0 = mem.ReadU8(c.A3 + 18);
                    c.V0 = unchecked((uint)(c.V0 < 8u ? 1 : 0));
                    if (c.V0 == 0) {
                        c.V0 = mem.ReadU8(c.A3 + 18);
                        c.V0 = c.V0 + 248;
                        mem.WriteU8(c.A3 + 18, unchecked((byte)(c.V0)));
                    }
                    c.V0 = mem.ReadU8(c.A3 + 18);
                    mem.WriteU8(c.A3 + 17, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 16, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 6, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 5, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.A3 + 4, unchecked((byte)(c.V0)));
                }
                // Advance through the link word until it is zero; T0 keeps the odd/even
                // alternation used above.
                L_80232e4:
                c.A3 = mem.ReadU32(c.A3);
                if (c.A3 == 0) break;
                c.T0 = c.T0 + 1;
            }
            c.T0 = c.T0 + 1;
        }
        // Epilogue: restore RA and S0–S6 from the frame and release the 56 bytes; the destroy path
        // arrives here directly.
        L_8023464:
        c.RA = mem.ReadU32(c.SP + 52);
        c.S6 = mem.ReadU32(c.SP + 48);
        c.S5 = mem.ReadU32(c.SP + 44);
        c.S4 = mem.ReadU32(c.SP + 40);
        c.S3 = mem.ReadU32(c.SP + 36);
        c.S2 = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 56;
    }
}
