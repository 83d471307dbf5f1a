/*
 * Three entity routines operate on a CPU register context c and memory m, and each branches on the
 * entity's 16-bit state at offset 44: state 0 runs setup and then falls into the per-call update,
 * state 1 runs only the update. The first two get a list of 52-byte-stride records through a
 * function pointer read from memory, keep its address at entity offset 124, and each call write
 * corner values and byte pairs into the records, giving the records left over 8 at offset 50. The
 * third advances a field, plays a sound every 128 calls and, when a collision result has bit 4,
 * shifts words at fixed addresses by the change of an angle-based offset. Every path, early exits
 * included, ends in a shared epilogue that restores saved registers and the stack pointer.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Main = Recompiled.SoTN_main;
namespace Recompiled;

public static partial class SoTN_rnz1 {
    /// <summary>
    /// Entity pointer arrives in A0 and is kept in S3; state 255 takes the counter path at
    /// L_801A7654 and any state other than 0, 1 or 255 returns at once. The update builds a
    /// sentinel-terminated table of rows at a fixed address and copies quads from it into the
    /// entity's record list.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A7254(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;

        // Reserves 56 bytes and saves RA, FP and S0–S7; only the epilogue at L_801A77D4 reloads
        // them, so every exit must jump there.
        c.SP -= 56;
        ram.WriteU32(c.SP + 28, c.S3);
        c.S3 = c.A0;
        ram.WriteU32(c.SP + 52, c.RA);
        ram.WriteU32(c.SP + 48, c.FP);
        ram.WriteU32(c.SP + 44, c.S7);
        ram.WriteU32(c.SP + 40, c.S6);
        ram.WriteU32(c.SP + 36, c.S5);
        ram.WriteU32(c.SP + 32, c.S4);
        ram.WriteU32(c.SP + 24, c.S2);
        ram.WriteU32(c.SP + 20, c.S1);
        ram.WriteU32(c.SP + 16, c.S0);
        c.V1 = ram.ReadU16(c.S3 + 44);
        c.V0 = 1;
        // State 1 skips setup and reaches the update that follows the setup block.
        if (c.V1 == c.V0) {
            c.V0 = c.V1 < 2 ? 1u : 0;
        }
        else {
            // A value below 2 that is not 1 is 0, so the inner test never branches and state 0
            // reaches setup; values of 2 or more either equal 255 or return.
            c.V0 = c.V1 < 2 ? 1u : 0;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L_801A77D4;
                }
            }
            else {
                c.V0 = 255;
                if (c.V1 != c.V0) {
                    goto L_801A77D4;
                }
                goto L_801A7654;
            }
            c.A0 = 2149056512;
            c.A0 = (uint)((int)c.A0 + 2976);
            c.RA = 2149216976;
            RNZ1_InitializeEntity(c, m);
            // 4160684032 | 65535 is 0xF7FFFFFF, so the AND below clears only bit 27 of the flags
            // word at offset 52.
            c.A1 = 4160684032;
            c.A1 = c.A1 | 65535;
            c.A0 = 4;
            c.V0 = 2;
            ram.WriteU16(c.S3 + 86, (ushort)c.V0);
            c.V0 = 8;
            ram.WriteU8(c.S3 + 25, (byte)c.V0);
            c.V0 = 64;
            ram.WriteU8(c.S3 + 108, (byte)c.V0);
            c.V0 = 112;
            ram.WriteU8(c.S3 + 24, (byte)c.V0);
            c.V0 = 28;
            ram.WriteU16(c.S3 + 36, (ushort)c.V0);
            c.V0 = 176;
            ram.WriteU16(c.S3 + 2, (ushort)c.V0);
            c.V0 = ram.ReadU32(c.S3 + 52);
            c.V1 = 208;
            ram.WriteU16(c.S3 + 6, (ushort)c.V1);
            c.V0 = c.V0 & c.A1;
            ram.WriteU32(c.S3 + 52, c.V0);
            c.V0 = 2147745792;
            c.V0 = ram.ReadU32(c.V0 - 14408);
            // Calls through a function address stored at a fixed word with A0 = 4 and A1 = 96; the
            // result is sign-extended from 16 bits and −1 destroys the entity and returns.
            c.A1 = 96;
            c.RA = 2149217076;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            if (c.A1 != c.V0) {
                c.V0 = c.A1 << 1;
            }
            else {
                c.V0 = c.A1 << 1;
                c.A0 = c.S3;
                c.RA = 2149217104;
                DestroyEntity_rnz1(c, m);
                goto L_801A77D4;
            }
            // Index × 52 by shifts and adds: (2i + i) × 4 + i = 13i, then × 4; index 2 gives 104.
            // That plus a fixed base is the first record, stored at offset 124 with the index at
            // offset 100, and bit 23 (8388608) is set in the flags at offset 52.
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = (uint)((int)c.V1 + 28652);
            c.A0 = c.V0 + c.V1;
            c.S0 = 0;
            c.V0 = ram.ReadU32(c.S3 + 52);
            c.V1 = 8388608;
            ram.WriteU32(c.S3 + 100, c.A1);
            ram.WriteU32(c.S3 + 124, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A0 == 0) {
                ram.WriteU32(c.S3 + 52, c.V0);
            }
            else {
                ram.WriteU32(c.S3 + 52, c.V0);
                c.T1 = 21;
                c.T0 = 3;
                c.A1 = 127;
                c.A3 = 22;
                c.A2 = 8;
                // Walks the list through each record's next pointer at offset 0 until it reads 0;
                // S0 & 3 cycles the bytes at 13/25 through 0, 32, 64, 96 and those at 37/49
                // through 32 to 128, so the fourth record gets 96 and 128.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.S0 = c.S0 & 3;
                    c.V0 = c.S0 << 5;
                    c.V1 = (uint)((int)c.V0 + 32);
                    ram.WriteU16(c.A0 + 26, (ushort)c.T1);
                    ram.WriteU16(c.A0 + 14, (ushort)c.T0);
                    ram.WriteU8(c.A0 + 36, 0);
                    ram.WriteU8(c.A0 + 12, 0);
                    ram.WriteU8(c.A0 + 48, (byte)c.A1);
                    ram.WriteU8(c.A0 + 24, (byte)c.A1);
                    ram.WriteU8(c.A0 + 25, (byte)c.V0);
                    ram.WriteU8(c.A0 + 13, (byte)c.V0);
                    ram.WriteU8(c.A0 + 49, (byte)c.V1);
                    ram.WriteU8(c.A0 + 37, (byte)c.V1);
                    ram.WriteU16(c.A0 + 38, (ushort)c.A3);
                    ram.WriteU16(c.A0 + 50, (ushort)c.A2);
                    c.A0 = ram.ReadU32(c.A0);
                    if (c.A0 == 0) {
                        break;
                    }
                    c.S0 = (uint)((int)c.S0 + 1);
                }
                c.S0 = (uint)((int)c.S0 + 1);
            }
        }
        // Adds 98304 (0x18000) to the word at offset 128, which spans the halfword at offset 130
        // read next as S5.
        c.V1 = 65536;
        c.V0 = ram.ReadU32(c.S3 + 128);
        c.V1 = c.V1 | 32768;
        c.V0 = (uint)((int)c.V0 + (int)c.V1);
        ram.WriteU32(c.S3 + 128, c.V0);
        c.S5 = (uint)(short)ram.ReadU16(c.S3 + 130);
        c.V0 = ram.ReadU16(c.S3 + 134);
        c.V1 = ram.ReadU16(c.S3 + 132);
        // Offsets 134 and 132 advance by 48 and 64 each call and feed the two cosine phases used
        // for the table.
        c.V0 = (uint)((int)c.V0 + 48);
        c.V1 = (uint)((int)c.V1 + 64);
        ram.WriteU16(c.S3 + 134, (ushort)c.V0);
        // When S5 exceeds 128 it is reduced by 128 and written back, and both phases drop by 1280
        // and 2240 in step.
        c.V0 = (uint)((int)c.S5 < 129 ? 1 : 0);
        if (c.V0 != 0) {
            ram.WriteU16(c.S3 + 132, (ushort)c.V1);
        }
        else {
            ram.WriteU16(c.S3 + 132, (ushort)c.V1);
            c.V1 = (uint)((int)c.S5 - 128);
            c.V0 = c.V1 << 16;
            c.S5 = (uint)((int)c.V0 >> 16);
            c.V0 = ram.ReadU16(c.S3 + 134);
            ram.WriteU16(c.S3 + 130, (ushort)c.V1);
            c.V1 = ram.ReadU16(c.S3 + 132);
            c.V0 = (uint)((int)c.V0 - 1280);
            c.V1 = (uint)((int)c.V1 - 2240);
            ram.WriteU16(c.S3 + 134, (ushort)c.V0);
            ram.WriteU16(c.S3 + 132, (ushort)c.V1);
        }
        // S5 − 192 is the first row's base; rows follow every 128 while below 448, so a start of
        // −64 gives four rows at −64, 64, 192 and 320.
        c.S5 = (uint)((int)c.S5 - 192);
        c.V0 = (uint)((int)c.S5 < 448 ? 1 : 0);
        c.S7 = ram.ReadU16(c.S3 + 134);
        c.FP = ram.ReadU16(c.S3 + 132);
        if (c.V0 == 0) {
            // S6 points at a fixed table of 20-byte rows holding five halfwords at offsets 0–8 and
            // five at 10–18.
            c.S6 = 528482304;
        }
        else {
            c.S6 = 528482304;
            while (true) {
                Interrupts.Poll(c, m);
                // Each row restarts S4 at 112 and S2 at 12; S1 starts at the row's offset 8 and
                // steps down by 2, so five passes fill 8, 6, 4, 2, 0 and 18, 16, 14, 12, 10.
                c.S4 = 112;
                c.S0 = 4;
                c.S1 = (uint)((int)c.S6 + 8);
                c.S2 = 12;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S7 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    // The second-half halfword takes S4 before S4 grows by 28 plus the cosine of
                    // the S7 phase scaled by 4/4096 (shift left 2, arithmetic shift right 12).
                    ram.WriteU16(c.S1 + 10, (ushort)c.S4);
                    c.RA = 2149217420;
                    Main.rcos(c, m);
                    c.V1 = (uint)((int)c.S4 + 28);
                    c.V0 = c.V0 << 2;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.S4 = (uint)((int)c.V1 + (int)c.V0);
                    c.A0 = c.FP << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149217448;
                    Main.rcos(c, m);
                    // The weight 8 − S2 runs −4, −1, 2, 5, 8 across the passes; it multiplies the
                    // cosine of the FP phase, and the product shifted right 12 is added to the row
                    // base S5.
                    c.V1 = 8;
                    c.V1 = (uint)((int)c.V1 - (int)c.S2);
                    {
                        long _tmp = (long)(int)c.V1 * (long)(int)c.V0; c.LO = (uint)_tmp; c.HI = (uint)(_tmp >> 32);
                    }
                    // Each column moves the S7 phase by 128 and the FP phase by 448; after a row
                    // S7 gets a further 640.
                    c.V1 = (uint)((int)c.S7 + 128);
                    c.S7 = c.V1;
                    c.FP = (uint)((int)c.FP + 448);
                    c.S2 = (uint)((int)c.S2 - 3);
                    c.S0 = (uint)((int)c.S0 - 1);
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V0 = (uint)((int)c.S5 + (int)c.V0);
                    ram.WriteU16(c.S1, (ushort)c.V0);
                    if ((int)c.S0 < 0) {
                        break;
                    }
                    c.S1 = (uint)((int)c.S1 - 2);
                }
                c.S1 = (uint)((int)c.S1 - 2);
                c.S7 = (uint)((int)c.V1 + 640);
                // Offset 10, written by the row's last pass, is replaced with 240.
                c.V0 = 240;
                ram.WriteU16(c.S6 + 10, (ushort)c.V0);
                c.S5 = (uint)((int)c.S5 + 128);
                c.V0 = (uint)((int)c.S5 < 448 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S6 = (uint)((int)c.S6 + 20);
            }
            c.S6 = (uint)((int)c.S6 + 20);
        }
        // 32767 in the first halfword after the last row ends the table for the copy loop.
        c.V0 = 32767;
        ram.WriteU16(c.S6, (ushort)c.V0);
        c.S6 = 528482304;
        c.V0 = 32767;
        c.V1 = (uint)(short)ram.ReadU16(c.S6);
        c.A0 = ram.ReadU32(c.S3 + 124);
        if (c.V1 != c.V0) {
            c.A1 = 32767;
            // For each row not starting with 32767, fills four records: record c takes halfwords c
            // and c+1 from both halves of this row and of the next row (20 bytes on), one pair per
            // corner, and gets 0 at offset 50.
            do {
                Interrupts.Poll(c, m);
                c.S0 = 0;
                c.V1 = c.S6;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ram.ReadU16(c.V1);
                    ram.WriteU16(c.A0 + 8, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.V1 + 2);
                    ram.WriteU16(c.A0 + 32, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.V1 + 20);
                    ram.WriteU16(c.A0 + 20, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.V1 + 22);
                    ram.WriteU16(c.A0 + 44, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.V1 + 10);
                    ram.WriteU16(c.A0 + 10, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.V1 + 12);
                    ram.WriteU16(c.A0 + 34, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.V1 + 30);
                    c.S0 = (uint)((int)c.S0 + 1);
                    ram.WriteU16(c.A0 + 22, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.V1 + 32);
                    ram.WriteU16(c.A0 + 50, 0);
                    ram.WriteU16(c.A0 + 46, (ushort)c.V0);
                    c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                    c.A0 = ram.ReadU32(c.A0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V1 = (uint)((int)c.V1 + 2);
                }
                c.V1 = (uint)((int)c.V1 + 2);
                c.S6 = (uint)((int)c.S6 + 20);
                c.V0 = (uint)(short)ram.ReadU16(c.S6);
            } while (c.V0 != c.A1);
        }
        // Records left after the copy get 8 at offset 50 until a null next pointer; a null list
        // goes straight to the epilogue.
        if (c.A0 == 0) {
            c.V0 = 8;
            goto L_801A77D4;
        }
        c.V0 = 8;
        ram.WriteU16(c.A0 + 50, (ushort)c.V0);
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = ram.ReadU32(c.A0);
            if (c.A0 == 0) {
                goto L_801A77D4;
            }
            ram.WriteU16(c.A0 + 50, (ushort)c.V0);
        }
// State 255 passes the signed halfword at offset 86 to FntPrint with a fixed format address, then
// adjusts it from bits of a halfword at a fixed address.
L_801A7654:
        c.A1 = (uint)(short)ram.ReadU16(c.S3 + 86);
        c.A0 = 2149187584;
        c.A0 = (uint)((int)c.A0 + 24520);
        c.RA = 2149217764;
        Main.FntPrint(c, m);
        c.V0 = 2148073472;
        c.V0 = ram.ReadU16(c.V0 + 29848);
        c.V0 = c.V0 & 128;
        // Bit 128 raises offset 86 by 1 only while the latch at offset 48 is 0, then sets the
        // latch, so a held bit counts once; while held with the latch on, the routine returns
        // before the bit 32 check. A clear bit resets the latch.
        if (c.V0 != 0) {
            c.V0 = ram.ReadU16(c.S3 + 48);
            if (c.V0 != 0) {
                goto L_801A77D4;
            }
            c.V0 = ram.ReadU16(c.S3 + 86);
            c.V1 = ram.ReadU16(c.S3 + 48);
            c.V0 = (uint)((int)c.V0 + 1);
            c.V1 = c.V1 | 1;
            ram.WriteU16(c.S3 + 86, (ushort)c.V0);
            ram.WriteU16(c.S3 + 48, (ushort)c.V1);
        }
        else {
            ram.WriteU16(c.S3 + 48, 0);
        }
        c.V0 = 2148073472;
        c.V0 = ram.ReadU16(c.V0 + 29848);
        c.V0 = c.V0 & 32;
        // Bit 32 lowers offset 86 by 1 under the same once-per-set rule, using the latch at offset
        // 46.
        if (c.V0 != 0) {
            c.V0 = ram.ReadU16(c.S3 + 46);
            if (c.V0 == 0) {
                c.V0 = ram.ReadU16(c.S3 + 86);
                c.V1 = ram.ReadU16(c.S3 + 46);
                c.V0 = (uint)((int)c.V0 - 1);
                c.V1 = c.V1 | 1;
                ram.WriteU16(c.S3 + 86, (ushort)c.V0);
                ram.WriteU16(c.S3 + 46, (ushort)c.V1);
            }
        }
        else {
            ram.WriteU16(c.S3 + 46, 0);
        }
L_801A77D4:
        c.RA = ram.ReadU32(c.SP + 52);
        c.FP = ram.ReadU32(c.SP + 48);
        c.S7 = ram.ReadU32(c.SP + 44);
        c.S6 = ram.ReadU32(c.SP + 40);
        c.S5 = ram.ReadU32(c.SP + 36);
        c.S4 = ram.ReadU32(c.SP + 32);
        c.S3 = ram.ReadU32(c.SP + 28);
        c.S2 = ram.ReadU32(c.SP + 24);
        c.S1 = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP += 56;
    }

    /// <summary>
    /// Entity pointer is kept in S0; states other than 0 and 1 return. The update lays out a 3 × 3
    /// grid of records, each 128 units per side.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNZ1_EntityBackgroundGears(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;

        c.SP -= 24;
        ram.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 20, c.RA);
        c.V1 = ram.ReadU16(c.S0 + 44);
        if (c.V1 == 0) {
            c.V0 = 1u;
        }
        else {
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto L_801A7C88;
            }
            goto L_801A7A68;
        }
        // Setup zeroes offsets 84, 2 and 6 and sets offset 104 to 128, then requests a record list
        // with A0 = 4 and A1 = 9; a sign-extended −1 destroys the entity and returns.
        c.A0 = 2149056512;
        c.A0 = (uint)((int)c.A0 + 2880);
        c.RA = 2149218024;
        RNZ1_InitializeEntity(c, m);
        c.A0 = 4;
        c.V0 = 128;
        ram.WriteU16(c.S0 + 84, 0);
        ram.WriteU16(c.S0 + 2, 0);
        ram.WriteU16(c.S0 + 6, 0);
        ram.WriteU16(c.S0 + 104, (ushort)c.V0);
        c.V0 = 2147745792;
        c.V0 = ram.ReadU32(c.V0 - 14408);
        c.A1 = 9;
        c.RA = 2149218068;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295;
        if (c.A0 != c.V0) {
            c.V0 = c.A0 << 1;
        }
        else {
            c.V0 = c.A0 << 1;
            c.A0 = c.S0;
            c.RA = 2149218096;
            DestroyEntity_rnz1(c, m);
            goto L_801A7C88;
        }
        // Same 52-byte stride as the first routine: index × 13 × 4 plus a fixed base.
        c.V0 = (uint)((int)c.V0 + (int)c.A0);
        c.V0 = (uint)((int)c.V0 << 2);
        c.V0 = (uint)((int)c.V0 + (int)c.A0);
        c.V0 = (uint)((int)c.V0 << 2);
        c.V1 = 2148007936;
        c.V1 = (uint)((int)c.V1 + 28652);
        c.A1 = (uint)((int)c.V0 + (int)c.V1);
        c.V0 = ram.ReadU32(c.S0 + 52);
        c.V1 = 8388608;
        ram.WriteU32(c.S0 + 100, c.A0);
        ram.WriteU32(c.S0 + 124, c.A1);
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0) {
            ram.WriteU32(c.S0 + 52, c.V0);
        }
        else {
            ram.WriteU32(c.S0 + 52, c.V0);
            // Every record in the list receives 15, 8, 32 and 2 at offsets 26, 14, 38 and 50.
            c.A2 = 15;
            c.A0 = 8;
            c.V1 = 32;
            c.V0 = 2;
            do {
                Interrupts.Poll(c, m);
                ram.WriteU16(c.A1 + 26, (ushort)c.A2);
                ram.WriteU16(c.A1 + 14, (ushort)c.A0);
                ram.WriteU16(c.A1 + 38, (ushort)c.V1);
                ram.WriteU16(c.A1 + 50, (ushort)c.V0);
                c.A1 = ram.ReadU32(c.A1);
            } while (c.A1 != 0);
        }
L_801A7A68:
        c.A0 = 2149056512;
        c.A0 = (uint)((int)c.A0 + 3916);
        c.A1 = c.S0;
        c.RA = 2149218224;
        RNZ1_AnimateEntity(c, m);
        c.T7 = 0;
        c.T6 = (uint)(short)ram.ReadU16(c.S0 + 2);
        c.A0 = (uint)(short)ram.ReadU16(c.S0 + 6);
        c.A1 = ram.ReadU32(c.S0 + 124);
        c.V1 = (uint)(short)ram.ReadU16(c.S0 + 86);
        // Offsets 2 and 6 become their low 7 bits minus 128, a start between −128 and −1; offset 2
        // = 300 gives 44 − 128 = −84, so columns span −84..44, 44..172 and 172..300.
        c.T6 = c.T6 & 127;
        c.T6 = (uint)((int)c.T6 - 128);
        c.A0 = c.A0 & 127;
        c.A0 = (uint)((int)c.A0 - 128);
        // Offset 86 selects byte ranges: 2 makes T5/T4 128/255 instead of 0/127, and 3 does the
        // same for T3/S0. S0 no longer holds the entity from here on.
        c.V0 = c.V1 ^ 2;
        c.V0 = c.V0 < 1 ? 1u : 0;
        c.V0 = c.V0 << 7;
        c.T5 = c.V0;
        c.T4 = c.V0 | 127;
        c.V1 = c.V1 ^ 3;
        c.V1 = c.V1 < 1 ? 1u : 0;
        c.V1 = c.V1 << 7;
        c.T3 = c.V1;
        c.S0 = c.V1 + 127;
        // Three rows (T7) by three columns (A3): each record gets left and right edges at 8/32 and
        // 20/44, top and bottom at 10/22 and 34/46, byte pairs at 12–13, 24–25, 36–37 and 48–49,
        // and 0 at offset 50, so nine records are consumed.
        while (true) {
            Interrupts.Poll(c, m);
            c.A3 = 0;
            c.T2 = c.A0;
            c.T1 = (uint)((int)c.A0 + 128);
            c.T0 = c.S0;
            c.A2 = c.T6;
            do {
                Interrupts.Poll(c, m);
                c.V1 = c.A2;
                c.V0 = (uint)((int)c.A2 + 128);
                c.A2 = c.V0;
                c.A3 = (uint)((int)c.A3 + 1);
                c.V0 = c.A2;
                ram.WriteU16(c.A1 + 44, (ushort)c.V0);
                ram.WriteU16(c.A1 + 20, (ushort)c.V0);
                c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
                ram.WriteU16(c.A1 + 32, (ushort)c.V1);
                ram.WriteU16(c.A1 + 8, (ushort)c.V1);
                ram.WriteU16(c.A1 + 22, (ushort)c.T2);
                ram.WriteU16(c.A1 + 10, (ushort)c.T2);
                ram.WriteU16(c.A1 + 46, (ushort)c.T1);
                ram.WriteU16(c.A1 + 34, (ushort)c.T1);
                ram.WriteU8(c.A1 + 36, (byte)c.T5);
                ram.WriteU8(c.A1 + 12, (byte)c.T5);
                ram.WriteU8(c.A1 + 48, (byte)c.T4);
                ram.WriteU8(c.A1 + 24, (byte)c.T4);
                ram.WriteU8(c.A1 + 25, (byte)c.T3);
                ram.WriteU8(c.A1 + 13, (byte)c.T3);
                ram.WriteU8(c.A1 + 49, (byte)c.T0);
                ram.WriteU8(c.A1 + 37, (byte)c.T0);
                ram.WriteU16(c.A1 + 50, 0);
                c.A1 = ram.ReadU32(c.A1);
            } while (c.V0 != 0);
            c.T7 = (uint)((int)c.T7 + 1);
            c.V0 = (uint)((int)c.T7 < 3 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.A0 = (uint)((int)c.A0 + 128);
        }
        c.A0 = (uint)((int)c.A0 + 128);
        // Records past the nine get 8 at offset 50 until a null next pointer.
        if (c.A1 == 0) {
            c.V0 = 8;
        }
        else {
            c.V0 = 8;
            do {
                Interrupts.Poll(c, m);
                ram.WriteU16(c.A1 + 50, (ushort)c.V0);
                c.A1 = ram.ReadU32(c.A1);
            } while (c.A1 != 0);
        }
L_801A7C88:
        c.RA = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Entity pointer is kept in S1; state 0 runs setup and falls into the update at L_801A8298, 1
    /// runs only the update, other values return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNZ1_EntityGearSidewaysLarge(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;

        c.SP -= 48;
        ram.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 40, c.RA);
        ram.WriteU32(c.SP + 36, c.S5);
        ram.WriteU32(c.SP + 32, c.S4);
        ram.WriteU32(c.SP + 28, c.S3);
        ram.WriteU32(c.SP + 24, c.S2);
        ram.WriteU32(c.SP + 16, c.S0);
        c.V1 = ram.ReadU16(c.S1 + 44);
        if (c.V1 == 0) {
            c.V0 = 1u;
        }
        else {
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto L_801A8420;
            }
            goto L_801A8298;
        }
        // Setup writes fixed fields and starts the countdown at offset 128 from 128.
        c.A0 = 2149056512;
        c.A0 = (uint)((int)c.A0 + 2976);
        c.RA = 2149218572;
        RNZ1_InitializeEntity(c, m);
        c.V0 = 108;
        ram.WriteU16(c.S1 + 36, (ushort)c.V0);
        c.V0 = 1;
        ram.WriteU16(c.S1 + 60, (ushort)c.V0);
        c.V0 = 8;
        ram.WriteU8(c.S1 + 70, (byte)c.V0);
        c.V0 = 3;
        ram.WriteU8(c.S1 + 71, (byte)c.V0);
        c.V0 = 3;
        ram.WriteU16(c.S1 + 86, (ushort)c.V0);
        c.V0 = 4;
        ram.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = 128;
        ram.WriteU16(c.S1 + 128, (ushort)c.V0);
L_801A8298:
        c.V0 = ram.ReadU16(c.S1 + 30);
        c.V1 = ram.ReadU16(c.S1 + 128);
        c.V0 = c.V0 + 8;
        c.V1 = c.V1 - 1;
        ram.WriteU16(c.S1 + 128, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0) {
            ram.WriteU16(c.S1 + 30, (ushort)c.V0);
        }
        else {
            ram.WriteU16(c.S1 + 30, (ushort)c.V0);
            c.V0 = 128;
            ram.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.A0 = 1985;
            c.RA = 2149218676;
            RNZ1_PlaySfxPositional(c, m);
        }
        // ratan2 is given (first fixed halfword + 26 − entity offset 6, second fixed halfword −
        // entity offset 2); the rest runs only when the sign-extended angle is 0 or below.
        c.V0 = 2147942400;
        c.V0 = (uint)(short)ram.ReadU16(c.V0 + 13278);
        c.S3 = 2147942400;
        c.S3 = (uint)(short)ram.ReadU16(c.S3 + 13274);
        c.A0 = (uint)(short)ram.ReadU16(c.S1 + 6);
        c.A1 = (uint)(short)ram.ReadU16(c.S1 + 2);
        c.S2 = (uint)((int)c.V0 + 26);
        c.A0 = (uint)((int)c.S2 - (int)c.A0);
        c.A1 = (uint)((int)c.S3 - (int)c.A1);
        c.RA = 2149218716;
        Main.ratan2(c, m);
        c.S5 = c.V0;
        c.V0 = c.V0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        if ((int)c.S0 <= 0) {
            c.A0 = c.S0;
            c.RA = 2149218744;
            // 864 × cos and 864 × sin are built by shifts: (8v − v) × 4 − v = 27v, then × 32; a
            // cosine of 4096 gives 3538944, whose upper 16 bits are 54.
            Main.rcos(c, m);
            c.V1 = c.V0 << 3;
            c.V1 = (uint)((int)c.V1 - (int)c.V0);
            c.V1 = c.V1 << 2;
            c.V1 = (uint)((int)c.V1 - (int)c.V0);
            c.S3 = c.V1 << 5;
            c.A0 = c.S0;
            c.RA = 2149218772;
            Main.rsin(c, m);
            c.V1 = c.V0 << 3;
            c.V1 = (uint)((int)c.V1 - (int)c.V0);
            c.V1 = c.V1 << 2;
            c.V1 = (uint)((int)c.V1 - (int)c.V0);
            c.S2 = c.V1 << 5;
            c.V0 = (uint)((int)c.S3 >> 16);
            // The upper halves go to offsets 16 and 18, the latter reduced by 1.
            ram.WriteU16(c.S1 + 16, (ushort)c.V0);
            c.V0 = (uint)((int)c.S2 >> 16);
            c.V0 = (uint)((int)c.V0 - 1);
            ram.WriteU16(c.S1 + 18, (ushort)c.V0);
            // The collision call with (entity, 8, 3, 4) runs only when the low two bits of a fixed
            // word are both 0; otherwise the result S4 stays 0.
            c.V0 = 2147942400;
            c.V0 = ram.ReadU32(c.V0 + 12076);
            c.V0 = c.V0 & 3;
            if (c.V0 != 0) {
                c.S4 = 0;
            }
            else {
                c.S4 = 0;
                c.A0 = c.S1;
                c.A1 = 8;
                c.A2 = 3;
                c.A3 = 4;
                c.RA = 2149218856;
                RNZ1_GetPlayerCollisionWith(c, m);
                c.S4 = c.V0;
            }
            // With bit 4 set, the angle advances by 8 and S3 and S2 become the change in 864 × cos
            // and 864 × sin between the two angles; S2 is also stored at a fixed word.
            c.V0 = c.S4 & 4;
            if (c.V0 != 0) {
                c.S0 = (uint)((int)c.S5 + 8);
                c.S5 = c.S0;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149218896;
                Main.rcos(c, m);
                c.V1 = c.V0 << 3;
                c.V1 = (uint)((int)c.V1 - (int)c.V0);
                c.V1 = c.V1 << 2;
                c.V1 = (uint)((int)c.V1 - (int)c.V0);
                c.V1 = c.V1 << 5;
                c.S3 = (uint)((int)c.V1 - (int)c.S3);
                c.A0 = c.S0;
                c.RA = 2149218928;
                Main.rsin(c, m);
                c.V1 = c.V0 << 3;
                c.V1 = (uint)((int)c.V1 - (int)c.V0);
                c.V1 = c.V1 << 2;
                c.V1 = (uint)((int)c.V1 - (int)c.V0);
                c.V1 = c.V1 << 5;
                c.S2 = (uint)((int)c.V1 - (int)c.S2);
                c.V0 = 2147942400;
                c.V0 = ram.ReadU32(c.V0 + 12064);
                c.A1 = 2147942400;
                c.A1 = (uint)((int)c.A1 + 13272);
                c.At = 2147942400;
                ram.WriteU32(c.At - 15476, c.S2);
                // When bit 4 of another fixed word is clear, S3 is added to the word at
                // base+13272, which spans the halfword read at base+13274, and to a second word.
                c.V0 = c.V0 & 4;
                if (c.V0 != 0) {
                    c.A0 = 196608;
                }
                else {
                    c.A0 = 196608;
                    c.V0 = 2148073472;
                    c.V0 = (uint)((int)c.V0 + 29832);
                    c.V1 = ram.ReadU32(c.A1);
                    c.A0 = ram.ReadU32(c.V0);
                    c.V1 = (uint)((int)c.S3 + (int)c.V1);
                    c.A0 = (uint)((int)c.S3 + (int)c.A0);
                    ram.WriteU32(c.A1, c.V1);
                    ram.WriteU32(c.V0, c.A0);
                    c.A0 = 196608;
                }
                // 196608 (3 × 65536) plus S2 is added to the word at base+13276, which spans the
                // halfword read at base+13278, and to another word; offset 140 then gets the
                // advanced angle.
                c.A1 = 2148073472;
                c.A1 = (uint)((int)c.A1 + 29836);
                c.V1 = 2147942400;
                c.V1 = ram.ReadU32(c.V1 + 13276);
                c.V0 = ram.ReadU32(c.A1);
                c.V1 = (uint)((int)c.V1 + (int)c.A0);
                c.V1 = (uint)((int)c.V1 + (int)c.S2);
                c.V0 = (uint)((int)c.V0 + (int)c.A0);
                c.V0 = (uint)((int)c.V0 + (int)c.S2);
                c.At = 2147942400;
                ram.WriteU32(c.At + 13276, c.V1);
                ram.WriteU32(c.A1, c.V0);
                ram.WriteU16(c.S1 + 140, (ushort)c.S5);
            }
            // The collision result, 0 included, is stored at offset 132 on every path where the
            // angle was 0 or below.
            ram.WriteU8(c.S1 + 132, (byte)c.S4);
        }
L_801A8420:
        c.RA = ram.ReadU32(c.SP + 40);
        c.S5 = ram.ReadU32(c.SP + 36);
        c.S4 = ram.ReadU32(c.SP + 32);
        c.S3 = ram.ReadU32(c.SP + 28);
        c.S2 = ram.ReadU32(c.SP + 24);
        c.S1 = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP += 48;
    }
}
