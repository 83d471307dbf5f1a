/*
 * Runs one frame of a splash entity state machine: the entity's address arrives in A0 and is kept
 * in S1, and the halfword at +0x2C picks the step. Step 0 initializes the entity and asks a
 * function pointer for a chain of 0x34-byte records, destroying the entity if none come back. It
 * then shapes each record from the parameter halfword at +0x30 and the tables at 0x80182510 and
 * 0x80182530, calls a second pointer with a clamped value derived from +0x2, and tries to spawn a
 * child entity. Step 1 moves the entity and adds +0x7C into +0xC until the sum passes 0x28000.
 * Step 2 destroys the entity once the first record's +0x4 byte has faded below 9. Unless the
 * entity was destroyed, each frame ends at L_8005AB04, which re-derives +0xA/+0x16 of every record
 * from the +0x82 baseline and fades the byte groups at +0x4..+0x12 and +0x1C..+0x2A.
 */
namespace Recompiled
{
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Interrupts;
using static Recompiled.SoTN_no4;

public static partial class SoTN_no4 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySplashWater_no4(CpuContext c, IMemory m) {
        var p = (PSMemory) m;
        // Prologue: RA and the seven callee-saved registers S0–S6 are spilled into a 0x38-byte
        // frame because later paths overwrite them and call out; L_8005AC28 reloads the same
        // slots, so the offsets here and there must stay paired.
        c.SP -= 0x38;
        p.WriteU32(c.SP + 0x1C, c.S1);
        // S1 keeps the entity address for the whole function, because A0 is reused as an argument
        // for every call below.
        c.S1 = c.A0;
        p.WriteU32(c.SP + 0x34, c.RA);
        p.WriteU32(c.SP + 0x30, c.S6);
        p.WriteU32(c.SP + 0x2C, c.S5);
        p.WriteU32(c.SP + 0x28, c.S4);
        p.WriteU32(c.SP + 0x24, c.S3);
        p.WriteU32(c.SP + 0x20, c.S2);
        p.WriteU32(c.SP + 0x18, c.S0);
        // The parameter halfword at +0x30 is split into fields: S2 = bits 11–15 (0–31), S5 = bits
        // 8–10, S4 = bits 5–7 and S3 (masked below) = bits 0–3. For 0x1A43 this gives S2 = 3, S5 =
        // 2, S4 = 2 and S3 = 3.
        c.S3 = p.ReadU16(c.S1 + 0x30);
        // S6 points at a global block whose halfword at +0xE is added into the +0x82 baseline at
        // setup and subtracted again each frame at L_8005AB04.
        c.S6 = 0x80070000;
        c.S6 = c.S6 + 0x3084;
        c.V0 = c.S3 & 0xFFFF;
        c.S2 = c.V0 >> 11;
        c.V1 = c.V0 >> 8;
        c.S5 = c.V1 & 0x7;
        c.V0 = c.V0 >> 5;
        c.S4 = c.V0 & 0x7;
        // Dispatch on the zero-extended step halfword: 1 skips the else block and reaches the
        // movement code, 0 runs the setup below, 2 jumps to L_8005AAC8, and 3 or more goes
        // straight to the per-frame update.
        c.V1 = p.ReadU16(c.S1 + 0x2C);
        c.V0 = 0x1;
        if (c.V1 == c.V0) {
            c.S3 = c.S3 & 0xF;
        } else {
            c.S3 = c.S3 & 0xF;
            c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) goto L_8005AB04;
            } else {
                c.V0 = 0x2;
                if (c.V1 != c.V0) goto L_8005AB04;
                goto L_8005AAC8;
            }
            // Step 0: the only argument InitializeEntity_no4 receives is the address 0x80180BE0 in
            // A0.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xBE0;
            // RA is loaded with a fixed value before each call, as a MIPS jal would, so a callee
            // that saves or reads RA sees a consistent return address.
            c.RA = 0x801D639C;
            InitializeEntity_no4(c, m);
            // A0 is 4 in every case. A1 is 4 only when S2 is nonzero and S4 is not 7; when S2 is 0
            // or S4 is 7, A1 is 2.
            if (c.S2 == 0) {
                c.V1 = c.S4 & 0xFFFF;
            } else {
                c.V1 = c.S4 & 0xFFFF;
                c.V0 = 0x7;
                if (c.V1 == c.V0) {
                    c.A0 = 0x4;
                } else {
                    c.A0 = 0x4;
                    c.V0 = 0x80040000;
                    // The callee address is loaded from the word at 0x8003C7B8 and run through
                    // Call, so whatever is stored there at run time decides what happens.
                    c.V0 = p.ReadU32(c.V0 - 0x3848);
                    c.A1 = 0x4;
                    goto L_80059F0C;
                }
            }
            c.A0 = 0x4;
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x2;
        L_80059F0C:
            c.RA = 0x801D63D8;
            Call(c, m, c.V0);
            // The result is narrowed to a signed 16-bit index. A value of -1 sends the entity to
            // L_8005AAF0 to be destroyed before any record is touched.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L_8005AAF0;
            }
            // Record address = index * 0x34 + 0x80086FEC, built as ((index*2 + index)*4 + index)*4
            // = 52*index. For example, index 3 gives 0x80087088. L_8005AAC8 and L_8005AB04 repeat
            // this formula from the index saved at +0x64, so all three must agree.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A3 = c.V0 + c.V1;
            c.V1 = 0x800000;
            // T3 (halfword +0x6) becomes the starting value of the +0x22/+0x2E pair. T8 (halfword
            // +0x2) is the center of each even record's initial span, which runs from T8-14 to
            // T8+14.
            c.T3 = p.ReadU16(c.S1 + 0x6);
            c.V0 = p.ReadU32(c.S1 + 0x34);
            c.T0 = 0x0;
            // The index is saved at +0x64 for later frames, and bit 0x800000 is set in the word at
            // +0x34.
            p.WriteU32(c.S1 + 0x64, c.A0);
            c.V0 = c.V0 | c.V1;
            p.WriteU32(c.S1 + 0x34, c.V0);
            c.V0 = p.ReadU16(c.S6 + 0xE);
            c.T8 = p.ReadU16(c.S1 + 0x2);
            // +0x82 stores +0x6 plus the global halfword at S6+0xE. L_8005AB04 subtracts both
            // current values again, so its T3 stays zero as long as neither value changes.
            c.V0 = c.T3 + c.V0;
            if (c.A3 == 0) {
                p.WriteU16(c.S1 + 0x82, (ushort)c.V0);
            } else {
                p.WriteU16(c.S1 + 0x82, (ushort)c.V0);
                // T4 = (S2*32)/28, truncated. It is computed by multiplying by 0x92492493, taking
                // HI, adding the dividend, shifting right by 4 and subtracting the dividend's sign
                // bit. For S2 = 7 the dividend is 224, HI is -96, and T4 = 8.
                c.V0 = 0x92490000;
                c.V0 = c.V0 | 0x2493;
                c.T7 = c.S2 & 0xFFFF;
                c.V1 = c.T7 << 5;
                var tmp035 = (long)((int)c.V1) * (long)((int)c.V0);
                c.LO = (uint)tmp035;
                c.HI = (uint)((ulong)tmp035 >> 32);
                // Loop constants: T2 = 0x60 is the byte written into odd records, T6 = +0x2 minus
                // 14, T1 is +0x2 sign-extended, T9 is the halfword table at 0x80182510 indexed by
                // S4 or S5, and T5 is set when S2 is below 15.
                c.T2 = 0x60;
                c.T6 = c.T8 - 0xE;
                c.T9 = 0x80180000;
                c.T9 = c.T9 + 0x2510;
                c.T5 = (uint)(c.T7 < 0xF ? 1 : 0);
                c.V0 = c.T8 << 16;
                c.T1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.HI;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.T4 = c.V0 - c.V1;
                // Walks the record chain: the word at +0x0 links to the next record and zero ends
                // the walk. T0 counts records from 0, and S0 keeps the previous record. Record 0
                // is even, so S0 is always set before an odd record copies from it.
                while (true) {
                    // Poll runs once per record here, and again in the update loop.
                    Poll(c, m);
                    // An odd record mirrors its preceding record. Each value is copied from the
                    // previous record, and the +0xC, +0x18, +0x8 and +0x14 values also land in
                    // their partner slots +0x24, +0x30, +0x20 and +0x2C.
                    c.V0 = c.T0 & 0x1;
                    if (c.V0 == 0) {
                        c.V1 = c.T8 + 0xE;
                    } else {
                        c.V1 = c.T8 + 0xE;
                        c.V0 = p.ReadU8(c.S0 + 0xC);
                        p.WriteU8(c.A3 + 0x24, (byte)c.V0);
                        p.WriteU8(c.A3 + 0xC, (byte)c.V0);
                        c.V0 = p.ReadU8(c.S0 + 0x18);
                        p.WriteU8(c.A3 + 0x30, (byte)c.V0);
                        p.WriteU8(c.A3 + 0x18, (byte)c.V0);
                        c.V0 = p.ReadU8(c.S0 + 0xD);
                        p.WriteU8(c.A3 + 0x19, (byte)c.V0);
                        p.WriteU8(c.A3 + 0xD, (byte)c.V0);
                        c.V0 = p.ReadU8(c.S0 + 0x25);
                        p.WriteU8(c.A3 + 0x31, (byte)c.V0);
                        p.WriteU8(c.A3 + 0x25, (byte)c.V0);
                        c.V0 = p.ReadU16(c.S0 + 0x22);
                        p.WriteU16(c.A3 + 0x22, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S0 + 0x2E);
                        p.WriteU16(c.A3 + 0x2E, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S0 + 0x8);
                        p.WriteU16(c.A3 + 0x8, (ushort)c.V0);
                        p.WriteU16(c.A3 + 0x20, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S0 + 0x14);
                        p.WriteU16(c.A3 + 0x14, (ushort)c.V0);
                        p.WriteU16(c.A3 + 0x2C, (ushort)c.V0);
                        goto L_8005A828;
                    }
                    // An even record starts from fixed bytes (0x20, 0x7C, 0 and 0x60), halfwords
                    // +0x8/+0x20 at T8-14 and +0x14/+0x2C at T8+14, and both +0x22 and +0x2E at
                    // T3. Record 0 takes this shape and is then adjusted after this branch.
                    c.V0 = 0x20;
                    p.WriteU8(c.A3 + 0x30, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x18, (byte)c.V0);
                    c.V0 = 0x7C;
                    p.WriteU8(c.A3 + 0x31, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x25, (byte)c.V0);
                    c.V0 = (uint)((int)c.T0 < 0x2 ? 1 : 0);
                    p.WriteU8(c.A3 + 0x24, (byte)0);
                    p.WriteU8(c.A3 + 0xC, (byte)0);
                    p.WriteU8(c.A3 + 0x19, (byte)c.T2);
                    p.WriteU8(c.A3 + 0xD, (byte)c.T2);
                    p.WriteU16(c.A3 + 0x2E, (ushort)c.T3);
                    p.WriteU16(c.A3 + 0x22, (ushort)c.T3);
                    p.WriteU16(c.A3 + 0x8, (ushort)c.T6);
                    p.WriteU16(c.A3 + 0x20, (ushort)c.T6);
                    p.WriteU16(c.A3 + 0x14, (ushort)c.V1);
                    if (c.V0 != 0) {
                        p.WriteU16(c.A3 + 0x2C, (ushort)c.V1);
                    } else {
                        p.WriteU16(c.A3 + 0x2C, (ushort)c.V1);
                        // Even records from index 2 on read table entry T9[S4] as a divisor for
                        // the +0x22/+0x2E step. With S2 >= 15 (T5 == 0), the new record's +0x8
                        // side starts at the previous record's +0x14. Otherwise its +0x14 side
                        // ends at the previous record's +0x8.
                        c.V0 = c.S4 << 1;
                        c.V0 = c.V0 + c.T9;
                        c.A2 = p.ReadU16(c.V0);
                        if (c.T5 == 0) {
                            c.V0 = p.ReadU8(c.S0 + 0x18);
                            p.WriteU8(c.A3 + 0x24, (byte)c.V0);
                            p.WriteU8(c.A3 + 0xC, (byte)c.V0);
                            c.V0 = p.ReadU16(c.S0 + 0x14);
                            p.WriteU16(c.A3 + 0x20, (ushort)c.V0);
                            p.WriteU16(c.A3 + 0x8, (ushort)c.V0);
                            // A zero entry leaves +0x2E equal to the previous record's +0x2E.
                            // Otherwise +0x2E drops by (+0x14 - +0x8) / entry; for example, a
                            // width of 20 with entry 4 gives the previous value minus 5.
                            c.V0 = c.A2 << 16;
                            c.A1 = p.ReadU16(c.S0 + 0x2E);
                            c.A0 = (uint)((int)c.V0 >> 16);
                            if (c.A0 == 0) {
                                p.WriteU16(c.A3 + 0x22, (ushort)c.A1);
                            } else {
                                p.WriteU16(c.A3 + 0x22, (ushort)c.A1);
                                c.V0 = (uint)(short)p.ReadU16(c.A3 + 0x14);
                                c.V1 = (uint)(short)p.ReadU16(c.A3 + 0x8);
                                c.V0 = c.V0 - c.V1;
                                // This matches MIPS div: the quotient goes to LO and the remainder
                                // to HI, INT_MIN / -1 yields INT_MIN, and Bios.Break runs for a
                                // zero divisor or INT_MIN / -1. Here A0 is already known to be
                                // nonzero.
                                if (c.A0 != 0) { if (c.V0 == 0x80000000 && c.A0 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.V0 / (int)c.A0); c.HI = (uint)((int)c.V0 % (int)c.A0); } }
                                if (c.A0 == 0) { Bios.Break(c, m); }
                                c.At = 0xFFFFFFFF;
                                if (c.A0 != c.At) {
                                    c.At = 0x80000000;
                                } else {
                                    c.At = 0x80000000;
                                    if (c.V0 == c.At) { Bios.Break(c, m); }
                                }
                                c.V0 = c.LO;
                                c.V0 = c.A1 - c.V0;
                                p.WriteU16(c.A3 + 0x2E, (ushort)c.V0);
                                goto L_8005A828;
                            }
                            p.WriteU16(c.A3 + 0x2E, (ushort)c.A1);
                            goto L_8005A828;
                        }
                        // With S2 below 15, the record takes +0x14/+0x2C from the previous
                        // record's +0x8 and +0x18/+0x30 from its +0xC. Its +0x2E copies the
                        // previous +0x22, and +0x22 rises by width / entry when the entry is
                        // nonzero.
                        c.V0 = p.ReadU8(c.S0 + 0xC);
                        p.WriteU8(c.A3 + 0x30, (byte)c.V0);
                        p.WriteU8(c.A3 + 0x18, (byte)c.V0);
                        c.V0 = p.ReadU16(c.S0 + 0x8);
                        p.WriteU16(c.A3 + 0x2C, (ushort)c.V0);
                        p.WriteU16(c.A3 + 0x14, (ushort)c.V0);
                        c.V0 = c.A2 << 16;
                        c.A1 = p.ReadU16(c.S0 + 0x22);
                        c.A0 = (uint)((int)c.V0 >> 16);
                        if (c.A0 == 0) {
                            p.WriteU16(c.A3 + 0x2E, (ushort)c.A1);
                        } else {
                            p.WriteU16(c.A3 + 0x2E, (ushort)c.A1);
                            c.V0 = (uint)(short)p.ReadU16(c.A3 + 0x14);
                            c.V1 = (uint)(short)p.ReadU16(c.A3 + 0x8);
                            c.V0 = c.V0 - c.V1;
                            if (c.A0 != 0) { if (c.V0 == 0x80000000 && c.A0 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.V0 / (int)c.A0); c.HI = (uint)((int)c.V0 % (int)c.A0); } }
                            if (c.A0 == 0) { Bios.Break(c, m); }
                            c.At = 0xFFFFFFFF;
                            if (c.A0 != c.At) {
                                c.At = 0x80000000;
                            } else {
                                c.At = 0x80000000;
                                if (c.V0 == c.At) { Bios.Break(c, m); }
                            }
                            c.V0 = c.LO;
                            c.V0 = c.A1 + c.V0;
                            p.WriteU16(c.A3 + 0x22, (ushort)c.V0);
                            goto L_8005A828;
                        }
                        p.WriteU16(c.A3 + 0x22, (ushort)c.A1);
                        goto L_8005A828;
                    }
                    // Only record 0 reaches here, and it is widened only when S2 is nonzero. With
                    // S2 >= 15, +0x14/+0x2C move to +0x8 + S2 and +0x18/+0x30 become +0xC + T4;
                    // for T8 = 100 and S2 = 20, this gives 106 and 22. Otherwise +0x8/+0x20 move
                    // to +0x20 + S2 and +0xC/+0x24 become +0x24 + T4; for S2 = 7, this gives 93
                    // and 8.
                    if (c.T7 == 0) {
                        c.V0 = c.S5 & 0xFFFF;
                    } else {
                        c.V0 = c.S5 & 0xFFFF;
                        if (c.T5 == 0) {
                            c.V0 = p.ReadU8(c.A3 + 0xC);
                            c.V1 = p.ReadU16(c.A3 + 0x8);
                            c.V0 = c.V0 + c.T4;
                            c.V1 = c.S2 + c.V1;
                            p.WriteU8(c.A3 + 0x30, (byte)c.V0);
                            p.WriteU8(c.A3 + 0x18, (byte)c.V0);
                            p.WriteU16(c.A3 + 0x2C, (ushort)c.V1);
                            p.WriteU16(c.A3 + 0x14, (ushort)c.V1);
                        } else {
                            c.V0 = p.ReadU8(c.A3 + 0x24);
                            c.V1 = p.ReadU16(c.A3 + 0x20);
                            c.V0 = c.V0 + c.T4;
                            c.V1 = c.S2 + c.V1;
                            p.WriteU8(c.A3 + 0x24, (byte)c.V0);
                            p.WriteU8(c.A3 + 0xC, (byte)c.V0);
                            p.WriteU16(c.A3 + 0x20, (ushort)c.V1);
                            p.WriteU16(c.A3 + 0x8, (ushort)c.V1);
                        }
                        c.V0 = c.S5 & 0xFFFF;
                    }
                    // When S5 is nonzero, record 0 also gets a slope from table entry T9[S5]. The
                    // entry's sign decides which edge is tested against T1. If the span straddles
                    // T1, each side of T1 is divided separately, so +0x22 and +0x2E move by their
                    // own shares.
                    if (c.V0 == 0) {
                        c.V0 = c.V0 << 1;
                    } else {
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.T9;
                        c.A0 = (uint)(short)p.ReadU16(c.V0);
                        // Negative entry: if +0x14 is at or left of T1, only +0x22 changes, by
                        // (+0x14 - +0x8) / entry. With +0x8 = 86, +0x14 = 106, T1 = 110 and entry
                        // -4, +0x22 changes by 20 / -4 = -5.
                        if ((int)c.A0 < 0) {
                            c.V1 = (uint)(short)p.ReadU16(c.A3 + 0x14);
                            c.V0 = (uint)((int)c.T1 < (int)c.V1 ? 1 : 0);
                            if (c.V0 == 0) {
                                c.V0 = (uint)(short)p.ReadU16(c.A3 + 0x8);
                                c.V0 = c.V1 - c.V0;
                                if (c.A0 != 0) { if (c.V0 == 0x80000000 && c.A0 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.V0 / (int)c.A0); c.HI = (uint)((int)c.V0 % (int)c.A0); } }
                                if (c.A0 == 0) { Bios.Break(c, m); }
                                c.At = 0xFFFFFFFF;
                                if (c.A0 != c.At) {
                                    c.At = 0x80000000;
                                } else {
                                    c.At = 0x80000000;
                                    if (c.V0 == c.At) { Bios.Break(c, m); }
                                }
                                c.V0 = c.LO;
                                c.V1 = p.ReadU16(c.A3 + 0x22);
                                c.V1 = c.V1 + c.V0;
                                p.WriteU16(c.A3 + 0x22, (ushort)c.V1);
                                goto L_8005A828;
                            }
                            // Span straddles T1: A1 = (T1 - +0x8) / entry is added to +0x22, and
                            // (+0x14 - T1) / entry is subtracted from +0x2E at the store after the
                            // branch. With +0x8 = 86, +0x14 = 114, T1 = 100 and entry -2, +0x22
                            // changes by -7 and +0x2E by +7.
                            c.A1 = (uint)(short)p.ReadU16(c.A3 + 0x8);
                            c.A1 = c.T1 - c.A1;
                            if (c.A0 != 0) { if (c.A1 == 0x80000000 && c.A0 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.A1 / (int)c.A0); c.HI = (uint)((int)c.A1 % (int)c.A0); } }
                            if (c.A0 == 0) { Bios.Break(c, m); }
                            c.At = 0xFFFFFFFF;
                            if (c.A0 != c.At) {
                                c.At = 0x80000000;
                            } else {
                                c.At = 0x80000000;
                                if (c.A1 == c.At) { Bios.Break(c, m); }
                            }
                            c.A1 = c.LO;
                            c.V1 = c.V1 - c.T1;
                            if (c.A0 != 0) { if (c.V1 == 0x80000000 && c.A0 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.V1 / (int)c.A0); c.HI = (uint)((int)c.V1 % (int)c.A0); } }
                            if (c.A0 == 0) { Bios.Break(c, m); }
                            c.At = 0xFFFFFFFF;
                            if (c.A0 != c.At) {
                                c.At = 0x80000000;
                            } else {
                                c.At = 0x80000000;
                                if (c.V1 == c.At) { Bios.Break(c, m); }
                            }
                            c.V1 = c.LO;
                            c.V0 = p.ReadU16(c.A3 + 0x22);
                            c.A0 = p.ReadU16(c.A3 + 0x2E);
                            c.V0 = c.V0 + c.A1;
                            c.A0 = c.A0 - c.V1;
                            p.WriteU16(c.A3 + 0x22, (ushort)c.V0);
                        } else {
                            // Non-negative entry: if +0x8 is at or right of T1, only +0x2E
                            // changes, dropping by (+0x14 - +0x8) / entry. Otherwise the same
                            // split around T1 as in the negative case is applied.
                            c.V1 = (uint)(short)p.ReadU16(c.A3 + 0x8);
                            c.V0 = (uint)((int)c.V1 < (int)c.T1 ? 1 : 0);
                            if (c.V0 != 0) {
                                c.A1 = c.T1 - c.V1;
                            } else {
                                c.A1 = c.T1 - c.V1;
                                c.V0 = (uint)(short)p.ReadU16(c.A3 + 0x14);
                                c.V0 = c.V0 - c.V1;
                                if (c.A0 != 0) { if (c.V0 == 0x80000000 && c.A0 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.V0 / (int)c.A0); c.HI = (uint)((int)c.V0 % (int)c.A0); } }
                                if (c.A0 == 0) { Bios.Break(c, m); }
                                c.At = 0xFFFFFFFF;
                                if (c.A0 != c.At) {
                                    c.At = 0x80000000;
                                } else {
                                    c.At = 0x80000000;
                                    if (c.V0 == c.At) { Bios.Break(c, m); }
                                }
                                c.V0 = c.LO;
                                c.V1 = p.ReadU16(c.A3 + 0x2E);
                                c.V1 = c.V1 - c.V0;
                                p.WriteU16(c.A3 + 0x2E, (ushort)c.V1);
                                goto L_8005A828;
                            }
                            if (c.A0 != 0) { if (c.A1 == 0x80000000 && c.A0 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.A1 / (int)c.A0); c.HI = (uint)((int)c.A1 % (int)c.A0); } }
                            if (c.A0 == 0) { Bios.Break(c, m); }
                            c.At = 0xFFFFFFFF;
                            if (c.A0 != c.At) {
                                c.At = 0x80000000;
                            } else {
                                c.At = 0x80000000;
                                if (c.A1 == c.At) { Bios.Break(c, m); }
                            }
                            c.A1 = c.LO;
                            c.V1 = (uint)(short)p.ReadU16(c.A3 + 0x14);
                            c.V1 = c.V1 - c.T1;
                            if (c.A0 != 0) { if (c.V1 == 0x80000000 && c.A0 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.V1 / (int)c.A0); c.HI = (uint)((int)c.V1 % (int)c.A0); } }
                            if (c.A0 == 0) { Bios.Break(c, m); }
                            c.At = 0xFFFFFFFF;
                            if (c.A0 != c.At) {
                                c.At = 0x80000000;
                            } else {
                                c.At = 0x80000000;
                                if (c.V1 == c.At) { Bios.Break(c, m); }
                            }
                            c.V1 = c.LO;
                            c.V0 = p.ReadU16(c.A3 + 0x22);
                            c.A0 = p.ReadU16(c.A3 + 0x2E);
                            c.V0 = c.V0 + c.A1;
                            p.WriteU16(c.A3 + 0x22, (ushort)c.V0);
                            c.A0 = c.A0 - c.V1;
                        }
                        // Shared store for both straddling cases: A0 holds +0x2E minus the share
                        // to the right of T1.
                        p.WriteU16(c.A3 + 0x2E, (ushort)c.A0);
                    }
                L_8005A828:
                    c.V0 = 0xFF;
                    p.WriteU8(c.A3 + 0x12, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x11, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x10, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x6, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x5, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x4, (byte)c.V0);
                    c.V0 = 0x80;
                    p.WriteU8(c.A3 + 0x2A, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x29, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x28, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x1E, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x1D, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x1C, (byte)c.V0);
                    c.V0 = 0x162;
                    p.WriteU16(c.A3 + 0xE, (ushort)c.V0);
                    c.V0 = 0x1A;
                    p.WriteU16(c.A3 + 0x1A, (ushort)c.V0);
                    c.V1 = p.ReadU16(c.S1 + 0x24);
                    c.V0 = 0x77;
                    p.WriteU16(c.A3 + 0x32, (ushort)c.V0);
                    // Odd records override these: +0xE becomes 0x15F, the 0xFF bytes become 0, the
                    // 0x80 bytes become 0x60 and +0x32 becomes 0x37. +0x26 gains another 2,
                    // putting it at entity +0x24 plus 4, two above its even partner.
                    c.V0 = c.T0 & 0x1;
                    c.V1 = c.V1 + 0x2;
                    if (c.V0 == 0) {
                        p.WriteU16(c.A3 + 0x26, (ushort)c.V1);
                    } else {
                        p.WriteU16(c.A3 + 0x26, (ushort)c.V1);
                        c.V1 = p.ReadU16(c.A3 + 0x26);
                        c.V0 = 0x15F;
                        p.WriteU16(c.A3 + 0xE, (ushort)c.V0);
                        c.V0 = 0x37;
                        p.WriteU8(c.A3 + 0x12, (byte)0);
                        p.WriteU8(c.A3 + 0x11, (byte)0);
                        p.WriteU8(c.A3 + 0x10, (byte)0);
                        p.WriteU8(c.A3 + 0x6, (byte)0);
                        p.WriteU8(c.A3 + 0x5, (byte)0);
                        p.WriteU8(c.A3 + 0x4, (byte)0);
                        p.WriteU8(c.A3 + 0x2A, (byte)c.T2);
                        p.WriteU8(c.A3 + 0x29, (byte)c.T2);
                        p.WriteU8(c.A3 + 0x28, (byte)c.T2);
                        p.WriteU8(c.A3 + 0x1E, (byte)c.T2);
                        p.WriteU8(c.A3 + 0x1D, (byte)c.T2);
                        p.WriteU8(c.A3 + 0x1C, (byte)c.T2);
                        p.WriteU16(c.A3 + 0x32, (ushort)c.V0);
                        c.V1 = c.V1 + 0x2;
                        p.WriteU16(c.A3 + 0x26, (ushort)c.V1);
                    }
                    // The current record becomes S0 before the link is followed, so the next odd
                    // or chained record can copy from it.
                    c.S0 = c.A3;
                    c.A3 = p.ReadU32(c.A3);
                    if (c.A3 == 0) break;
                    c.T0 = c.T0 + 1;
                }
                c.T0 = c.T0 + 1;
            }
            // The value passed in A2 is (signed +0x2 - 0x78) >> 4, clamped to -8..8. For +0x2 =
            // 200 it is 5; for 0 it is -8 (arithmetic shift of -120); for 300 it is 11, which
            // clamps to 8.
            c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x2);
            c.V0 = c.V0 - 0x78;
            c.V0 = (uint)((int)c.V0 >> 4);
            c.A2 = c.V0;
            c.V0 = (uint)((int)c.V0 < -8 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.A2 << 16;
            } else {
                c.V0 = c.A2 << 16;
                c.A2 = 0xFFFFFFF8;
                c.V0 = c.A2 << 16;
            }
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x9 ? 1 : 0);
            if (c.V0 != 0) {
                c.A1 = 0x7F;
            } else {
                c.A1 = 0x7F;
                c.A2 = 0x8;
            }
            c.A2 = c.A2 << 16;
            c.A0 = 0x80180000;
            // A0 is the halfword at 0x80180EE4 and A1 is 0x7F; the callee address is the word
            // stored at 0x8003C858.
            c.A0 = p.ReadU16(c.A0 + 0xEE4);
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 0x37A8);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x801D69C4;
            Call(c, m, c.V0);
            // S3 (parameter bits 0–3) selects an 8-byte entry at 0x80182530. Its first word goes
            // to +0xC and its second to +0x7C, the pair step 1 keeps adding. Index 3, for example,
            // reads 0x80182548 and 0x8018254C.
            c.V1 = c.S3 << 3;
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU32(c.At + 0x2530);
            // 0x801CE278 is called with A0 = 0x8007D858 and A1 = A0 + 0x1780 = 0x8007EFD8. A zero
            // result means no child is created, and the frame goes straight to the update.
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x27A8;
            p.WriteU32(c.S1 + 0xC, c.V0);
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU32(c.At + 0x2534);
            c.A1 = c.A0 + 0x1780;
            p.WriteU32(c.S1 + 0x7C, c.V0);
            c.RA = 0x801D69F8;
            Call(c, m, 0x801CE278);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 0x1B;
                goto L_8005AB04;
            }
            // For a nonzero result, CreateEntityFromCurrentEntity_no4 gets 0x1B in A0 and the
            // result in A1. The child then receives the +0xC word just loaded from the table.
            c.A0 = 0x1B;
            c.A1 = c.S0;
            c.RA = 0x801D6A0C;
            CreateEntityFromCurrentEntity_no4(c, m);
            c.V0 = p.ReadU32(c.S1 + 0xC);
            p.WriteU32(c.S0 + 0xC, c.V0);
            goto L_8005AB04;
        }
        // Step 1: after MoveEntity_no4, +0x7C is added to +0xC, and the step advances to 2 once
        // the sum is signed-greater than 0x28000. Starting at 0x20000 with +0x7C = 0x1000, the
        // eighth frame reaches exactly 0x28000 and stays in step 1; the ninth reaches 0x29000 and
        // advances.
        c.A0 = c.S1;
        c.RA = 0x801D6A20;
        MoveEntity_no4(c, m);
        c.V0 = 0x20000;
        c.V1 = p.ReadU32(c.S1 + 0xC);
        c.A0 = p.ReadU32(c.S1 + 0x7C);
        c.V0 = c.V0 | 0x8000;
        c.V1 = c.V1 + c.A0;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0) {
            p.WriteU32(c.S1 + 0xC, c.V1);
            goto L_8005AB04;
        }
        p.WriteU32(c.S1 + 0xC, c.V1);
        c.V0 = p.ReadU16(c.S1 + 0x2C);
        c.V0 = c.V0 + 0x1;
        p.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        goto L_8005AB04;
    // Step 2: moves the entity, then reads byte +0x4 of the first record (0x80086FF0 is the record
    // base plus 4, with the same 0x34 stride). Once that byte is below 9 the entity is destroyed;
    // until then the normal update runs. The fade at L_8005AB04 lowers the byte from 0xFF in steps
    // of 8 down to 7, the first value below 9.
    L_8005AAC8:
        c.A0 = c.S1;
        c.RA = 0x801D6A5C;
        MoveEntity_no4(c, m);
        c.V0 = p.ReadU32(c.S1 + 0x64);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V1;
        c.V0 = p.ReadU8(c.At + 0x6FF0);
        c.V0 = (uint)(c.V0 < 0x9 ? 1 : 0);
        if (c.V0 == 0) goto L_8005AB04;
    // Destroy path, shared with the -1 index case: it jumps straight to the epilogue, so no record
    // is updated after DestroyEntity_no4.
    L_8005AAF0:
        c.A0 = c.S1;
        c.RA = 0x801D6A9C;
        DestroyEntity_no4(c, m);
        goto L_8005AC28;
    // Per-frame update: T3 = (+0x82 - +0x6) - global +0xE, and each record's +0xA and +0x16 become
    // +0x22 and +0x2E minus T3. If +0x6 grew by 3 since setup while the global stayed the same, T3
    // = -3 and both halfwords sit 3 above +0x22 and +0x2E.
    L_8005AB04:
        c.V0 = p.ReadU16(c.S1 + 0x82);
        c.V1 = p.ReadU16(c.S1 + 0x6);
        c.A0 = p.ReadU16(c.S6 + 0xE);
        c.V0 = c.V0 - c.V1;
        c.V1 = p.ReadU32(c.S1 + 0x64);
        c.T3 = c.V0 - c.A0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A3 = c.V0 + c.V1;
        if (c.A3 == 0) {
            c.T0 = 0x0;
        } else {
            c.T0 = 0x0;
            // Re-walks the same chain through the link words, with T0's parity again separating
            // even records from their odd partners.
            while (true) {
                Poll(c, m);
                c.V0 = p.ReadU16(c.A3 + 0x22);
                c.V1 = p.ReadU16(c.A3 + 0x2E);
                c.V0 = c.V0 - c.T3;
                c.V1 = c.V1 - c.T3;
                p.WriteU16(c.A3 + 0xA, (ushort)c.V0);
                // Odd records: byte +0x2A drops by 4 while it is at least 4, so 0x60 reaches 0
                // after 24 frames. It is copied into +0x28, +0x29 and +0x1C..+0x1E, and the +0x4
                // group is not changed here.
                c.V0 = c.T0 & 0x1;
                if (c.V0 == 0) {
                    p.WriteU16(c.A3 + 0x16, (ushort)c.V1);
                } else {
                    p.WriteU16(c.A3 + 0x16, (ushort)c.V1);
                    c.V0 = p.ReadU8(c.A3 + 0x2A);
                    c.V0 = (uint)(c.V0 < 0x4 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = p.ReadU8(c.A3 + 0x2A);
                        c.V0 = c.V0 + 0xFC;
                        p.WriteU8(c.A3 + 0x2A, (byte)c.V0);
                    }
                    c.V0 = p.ReadU8(c.A3 + 0x2A);
                    p.WriteU8(c.A3 + 0x29, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x28, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x1E, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x1D, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x1C, (byte)c.V0);
                    goto L_8005AC10;
                }
                // Even records: +0x2A drops by 4 only while it is at least 8, so 0x80 reaches 8
                // after 30 frames, then 4, where it stays. Once it is below 9, the +0x4..+0x6 and
                // +0x10..+0x12 group drops by 8 while at least 8, going from 0xFF down to 7 in 31
                // frames.
                c.V0 = p.ReadU8(c.A3 + 0x2A);
                c.V0 = (uint)(c.V0 < 0x8 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = p.ReadU8(c.A3 + 0x2A);
                    c.V0 = c.V0 + 0xFC;
                    p.WriteU8(c.A3 + 0x2A, (byte)c.V0);
                }
                c.V1 = p.ReadU8(c.A3 + 0x2A);
                c.V0 = p.ReadU8(c.A3 + 0x2A);
                c.V1 = (uint)(c.V1 < 0x9 ? 1 : 0);
                p.WriteU8(c.A3 + 0x29, (byte)c.V0);
                p.WriteU8(c.A3 + 0x28, (byte)c.V0);
                p.WriteU8(c.A3 + 0x1E, (byte)c.V0);
                p.WriteU8(c.A3 + 0x1D, (byte)c.V0);
                if (c.V1 == 0) {
                    p.WriteU8(c.A3 + 0x1C, (byte)c.V0);
                } else {
                    p.WriteU8(c.A3 + 0x1C, (byte)c.V0);
                    c.V0 = p.ReadU8(c.A3 + 0x12);
                    c.V0 = (uint)(c.V0 < 0x8 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = p.ReadU8(c.A3 + 0x12);
                        c.V0 = c.V0 + 0xF8;
                        p.WriteU8(c.A3 + 0x12, (byte)c.V0);
                    }
                    c.V0 = p.ReadU8(c.A3 + 0x12);
                    p.WriteU8(c.A3 + 0x11, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x10, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x6, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x5, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x4, (byte)c.V0);
                }
            // Follows the link word; a zero link ends the update.
            L_8005AC10:
                c.A3 = p.ReadU32(c.A3);
                if (c.A3 == 0) break;
                c.T0 = c.T0 + 1;
            }
            c.T0 = c.T0 + 1;
        }
    // Epilogue shared by every exit: restores RA and S0–S6 from the slots filled at entry, then
    // pops the 0x38-byte frame.
    L_8005AC28:
        c.RA = p.ReadU32(c.SP + 0x34);
        c.S6 = p.ReadU32(c.SP + 0x30);
        c.S5 = p.ReadU32(c.SP + 0x2C);
        c.S4 = p.ReadU32(c.SP + 0x28);
        c.S3 = p.ReadU32(c.SP + 0x24);
        c.S2 = p.ReadU32(c.SP + 0x20);
        c.S1 = p.ReadU32(c.SP + 0x1C);
        c.S0 = p.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x38;
    }
}
}
