/*
 * Runs one update of the entity whose address arrives in A0 and stays in S3. The CpuContext fields
 * serve as registers, and every entity field is read or written through PSMemory at a fixed
 * offset. Before branching it advances a call counter and a pulse value in +0x6c. While byte +0x82
 * is nonzero it also walks the entity's linked list of 52-byte records: it drifts, fades and
 * respawns them and feeds up to eight slot entities. The 16-bit value at +0x2c then selects a
 * block through a jump table: setup, approach and turn, a rotating projected shape followed by a
 * dash, a two-quad cast that launches particles, and a pause that creates three entities. The main
 * path ends by setting four fields from +0x56 and restoring the saved registers; the blocks after
 * that epilogue work on the entity in S1 or S0 and are entered only through the jump table.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using static Recompiled.SoTN_main;

namespace Recompiled {
    public static partial class SoTN_no4 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityFrozenShade(CpuContext c, IMemory m) {
            // The explicit cast means any IMemory that is not a PSMemory throws
            // InvalidCastException here, before any register or memory is changed. Every access
            // below uses this cast reference.
            var mem = (PSMemory)m;
            // Reserves a 0xb0-byte frame. Saved registers occupy SP+0x88..0xac. SP+0x10..0x70 is
            // scratch that step 3 uses for call arguments, vertex and output pointers, and a scale
            // vector. The epilogue adds the same 0xb0 back, so every path that ends there must
            // arrive with SP unchanged.
            c.SP -= 0xb0;
            // S3 is stored before it is overwritten with A0, the entity address. From here on S3
            // is the base for the main path, and any "+offset" without another base means an
            // offset from this entity.
            mem.WriteU32(c.SP + 0x94, c.S3);
            c.S3 = c.A0;
            mem.WriteU32(c.SP + 0xac, c.RA);
            mem.WriteU32(c.SP + 0xa8, c.FP);
            mem.WriteU32(c.SP + 0xa4, c.S7);
            mem.WriteU32(c.SP + 0xa0, c.S6);
            mem.WriteU32(c.SP + 0x9c, c.S5);
            mem.WriteU32(c.SP + 0x98, c.S4);
            mem.WriteU32(c.SP + 0x90, c.S2);
            mem.WriteU32(c.SP + 0x8c, c.S1);
            mem.WriteU32(c.SP + 0x88, c.S0);
            // +0x9e counts calls modulo 65536. Its low two bits are compared with each record's
            // +0x13, so a given record refreshes its slot entity on only one call in four.
            c.V0 = mem.ReadU16(c.S3 + 0x9e);
            c.V0 += 0x1;
            mem.WriteU16(c.S3 + 0x9e, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S3 + 0x2c);
            // S5 = 0x80073084 stays fixed through the record pass and steps 0, 1, 2, 4 and 5. Its
            // +0x8/+0xc are added when a record respawns, and its +0xa/+0xe convert between record
            // and entity coordinates. Step 3 is the only place that reloads S5, pointing it at a
            // normal table.
            c.S5 = 0x80070000;
            c.S5 += 0x3084;
            // The pulse runs only when +0x2c is nonzero and bit 0x100 of +0x34 is clear. +0x7c is
            // incremented, and its byte b becomes 0x80 - (b & 0x3f) when bit 0x40 is clear or (b &
            // 0x3f) + 0x40 when it is set. Example: b = 0x05 gives 0x7b and b = 0x45 gives 0x45,
            // so +0x6c falls from 0x80 to 0x41 and climbs from 0x40 to 0x7f over each 128
            // increments.
            if (c.V0 != 0x0) {
                c.V0 = mem.ReadU32(c.S3 + 0x34);
                c.V0 &= 0x100;
                if (c.V0 == 0x0) {
                    c.V0 = mem.ReadU16(c.S3 + 0x7c);
                    c.V0 += 0x1;
                    mem.WriteU16(c.S3 + 0x7c, (ushort)(c.V0));
                    c.V0 &= 0x40;
                    if (c.V0 != 0x0) {
                        c.V0 = mem.ReadU8(c.S3 + 0x7c);
                        c.V0 &= 0x3f;
                        c.V0 += 0x40;
                    } else {
                        c.V1 = mem.ReadU8(c.S3 + 0x7c);
                        c.V0 = 0x80;
                        c.V1 &= 0x3f;
                        c.V0 -= c.V1;
                    }
                    mem.WriteU8(c.S3 + 0x6c, (byte)(c.V0));
                }
            }
            c.V0 = mem.ReadU32(c.S3 + 0x34);
            // S2 starts as 0x800733d8, the base of an array of 0xbc-byte entities. The record pass
            // and step 1 index that array by slot number, and steps 0 to 2 read +0x0 or +0x2 of
            // whatever entity S2 holds when they run.
            c.S2 = 0x80070000;
            c.S2 += 0x33d8;
            c.V0 &= 0x100;
            // This check runs on every call, before the step dispatch. With bit 0x100 of +0x34
            // set, SetStep_no4 is called with 4 unless +0x2c already holds 4. With the bit clear,
            // nothing is called.
            if (c.V0 == 0x0) {
                c.V0 = 0x4;
            } else {
                c.V0 = 0x4;
                c.V1 = mem.ReadU16(c.S3 + 0x2c);
                if (c.V1 != c.V0) {
                    c.A0 = 0x4;
                    c.RA = 0x801D97D8;
                    SetStep_no4(c, m);
                }
            }
            // The record pass runs only while byte +0x82 is nonzero; step 3 raises it to 1 and
            // then 2, and the pass itself clears it. S0 becomes the list head: +0x64 indexes
            // 52-byte records from 0x80086fec, because ((i*2 + i)*4 + i)*4 = 52i. Example: index 3
            // gives 0x80086fec + 0x9c = 0x80087088. Each record holds the next record's address at
            // +0x0, and zero ends the list.
            c.A0 = mem.ReadU8(c.S3 + 0x82);
            if (c.A0 != 0x0) {
                c.V1 = mem.ReadU32(c.S3 + 0x64);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V1 = 0x80080000;
                c.V1 += 0x6fec;
                c.S0 = c.V0 + c.V1;
                // When +0x82 == 2, only S7 is cleared. Otherwise +0xa4 counts calls, and
                // PlaySfxPositional_no4 gets 0x6b0 whenever its low five bits are zero, that is on
                // counts 0, 32, 64 and so on. Step 3 zeroes +0xa4 when the dash starts, so the
                // first pass after that plays the sound at once.
                c.V0 = 0x2;
                if (c.A0 == c.V0) {
                    // S7 counts the slot entities filled in this pass. It indexes the slot bytes
                    // from +0xa8 and, at the end, holds the number of slots in use, which decides
                    // how many unused slots are released below.
                    c.S7 = 0x0;
                } else {
                    c.S7 = 0x0;
                    c.V0 = mem.ReadU16(c.S3 + 0xa4);
                    c.V0 &= 0x1f;
                    if (c.V0 == 0x0) {
                        c.A0 = 0x6b0;
                        c.RA = 0x801D9838;
                        PlaySfxPositional_no4(c, m);
                    }
                    c.V0 = mem.ReadU16(c.S3 + 0xa4);
                    c.V0 += 0x1;
                    mem.WriteU16(c.S3 + 0xa4, (ushort)(c.V0));
                }
                if (c.S0 == 0x0) {
                    c.S1 = c.S7;
                } else {
                    c.S1 = c.S7;
                    // S4 = 0x40 is both the age at which a growing record retires and the
                    // red/green value a respawned record receives.
                    c.S4 = 0x40;
                    // Every path through the body leaves through nextPrim, which follows the +0x0
                    // link. S1 mirrors S7 after each record so the count survives the loop.
                    while (true) {
                        Interrupts.Poll(c, m);
                        // Byte +0x25 holds the record's state. Zero means the record is growing
                        // and is updated right here; any nonzero value is either a countdown
                        // toward respawn or a parked record.
                        c.V1 = mem.ReadU8(c.S0 + 0x25);
                        if (c.V1 != 0x0) {
                            c.V0 = 0xff;
                        } else {
                            c.V0 = 0xff;
                            // A growing record with +0x2b set is skipped. Step 3 sets +0x2b on the
                            // quads it draws, and step 4 sets it on the quads and particles it
                            // places.
                            c.V0 = mem.ReadU8(c.S0 + 0x2b);
                            if (c.V0 != 0x0) {
                                goto nextPrim;
                            }
                            // Horizontal drift uses a 32-bit value from the table at 0x80182840,
                            // indexed by byte +0x24 times 4. The value is added to +0xc when +0x14
                            // is nonzero and subtracted when +0x14 is zero, so the drift direction
                            // follows the facing field set in steps 0 and 2.
                            c.V0 = mem.ReadU16(c.S3 + 0x14);
                            if (c.V0 != 0x0) {
                                c.V0 = mem.ReadU8(c.S0 + 0x24);
                                c.V1 = mem.ReadU32(c.S0 + 0xc);
                                c.V0 <<= 2;
                                c.At = 0x80180000;
                                c.At += c.V0;
                                c.V0 = mem.ReadU32(c.At + 0x2840);
                                c.V1 += c.V0;
                            } else {
                                c.V0 = mem.ReadU8(c.S0 + 0x24);
                                c.V1 = mem.ReadU32(c.S0 + 0xc);
                                c.V0 <<= 2;
                                c.At = 0x80180000;
                                c.At += c.V0;
                                c.V0 = mem.ReadU32(c.At + 0x2840);
                                c.V1 -= c.V0;
                            }
                            mem.WriteU32(c.S0 + 0xc, (uint)(c.V1));
                            c.A0 = c.S0;
                            // +0x30 is the record's age. The old age times 0x400 is subtracted
                            // from the per-index value at 0x80182860, and the result is added to
                            // +0x18. Example: age 2 with table value T adds T - 0x800, so the
                            // amount added to +0x18 falls by 0x400 per call as the record ages.
                            c.A1 = mem.ReadU8(c.S0 + 0x30);
                            c.V1 = mem.ReadU8(c.S0 + 0x24);
                            c.V0 = c.A1 + 0x1;
                            c.V1 <<= 2;
                            c.A1 <<= 10;
                            mem.WriteU8(c.S0 + 0x30, (byte)(c.V0));
                            c.At = 0x80180000;
                            c.At += c.V1;
                            c.V0 = mem.ReadU32(c.At + 0x2860);
                            c.V1 = mem.ReadU32(c.S0 + 0x18);
                            c.V0 -= c.A1;
                            c.V0 += c.V1;
                            mem.WriteU32(c.S0 + 0x18, (uint)(c.V0));
                            c.RA = 0x801D9904;
                            // func_us_801D9560 receives the record in A0 only after +0xc and +0x18
                            // hold this call's values.
                            func_us_801D9560(c, m);
                            // Fade step. The four colour groups sit 0xc bytes apart at +0x4,
                            // +0x10, +0x1c and +0x28. The first two bytes of the three lower
                            // groups take the current +0x28/+0x29, and those two sources then drop
                            // by 1. The third byte of all four groups drops by 3 from +0x2a.
                            // Example: 0x40/0x40/0xc0 leaves 0x40/0x40/0xbd in the copies and
                            // 0x3f/0x3f/0xbd at +0x28.
                            c.A0 = mem.ReadU8(c.S0 + 0x2a);
                            c.V1 = mem.ReadU8(c.S0 + 0x28);
                            c.A1 = mem.ReadU8(c.S0 + 0x1f);
                            c.V0 = c.V1 + 0xff;
                            mem.WriteU8(c.S0 + 0x1c, (byte)(c.V1));
                            mem.WriteU8(c.S0 + 0x10, (byte)(c.V1));
                            mem.WriteU8(c.S0 + 0x4, (byte)(c.V1));
                            c.V1 = mem.ReadU8(c.S0 + 0x29);
                            c.A0 -= 0x3;
                            mem.WriteU8(c.S0 + 0x28, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 0x2a, (byte)(c.A0));
                            mem.WriteU8(c.S0 + 0x1e, (byte)(c.A0));
                            mem.WriteU8(c.S0 + 0x12, (byte)(c.A0));
                            mem.WriteU8(c.S0 + 0x6, (byte)(c.A0));
                            c.V0 = c.V1 + 0xff;
                            mem.WriteU8(c.S0 + 0x29, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 0x1d, (byte)(c.V1));
                            mem.WriteU8(c.S0 + 0x11, (byte)(c.V1));
                            // Byte +0x1f is the 1-based number of the slot this record filled last
                            // time, or zero for none. Slot n's byte is read at +0xa7 + n, which is
                            // +0xa8 + (n - 1).
                            if (c.A1 == 0x0) {
                                mem.WriteU8(c.S0 + 0x5, (byte)(c.V1));
                            } else {
                                mem.WriteU8(c.S0 + 0x5, (byte)(c.V1));
                                c.V0 = c.S3 + c.A1;
                                c.V1 = mem.ReadU8(c.V0 + 0xa7);
                                // The entity address is 0x800733d8 + slot * 0xbc, since ((s*2 +
                                // s)*16 - s)*4 = 188s. Example: slot 0xa0 gives 0x800733d8 +
                                // 0x7580 = 0x8007a958, the first address that step 1 scans.
                                c.V0 = c.V1 << 1;
                                c.V0 += c.V1;
                                c.V0 <<= 4;
                                c.V0 -= c.V1;
                                c.V0 <<= 2;
                                c.V1 = 0x80070000;
                                c.V1 += 0x33d8;
                                c.S2 = c.V0 + c.V1;
                                // When that entity's byte +0x48 is nonzero, the record retires
                                // early. Bytes +0x6d..+0x77 of the entity are cleared (the counter
                                // runs 0 to 10, 11 bytes), +0x32 becomes 8, and +0x25 = 0x40 - age
                                // starts a countdown. Example: a record of age 0x10 waits 0x30
                                // counting calls before it respawns.
                                c.V0 = mem.ReadU8(c.S2 + 0x48);
                                if (c.V0 == 0x0) {
                                    c.S1 = 0x0;
                                } else {
                                    c.S1 = 0x0;
                                    // Like the other loops here, this one tests its 16-bit counter
                                    // by shifting it left 16 and arithmetically right 16. Only the
                                    // low half counts, and 0x8000 or more would compare as
                                    // negative.
                                    c.V0 = c.S1 << 0x10;
                                    while (true) {
                                        Interrupts.Poll(c, m);
                                        c.V0 = (uint)((int)c.V0 >> 16);
                                        c.V0 = c.S2 + c.V0;
                                        mem.WriteU8(c.V0 + 0x6d, (byte)(0x0));
                                        c.V0 = c.S1 + 0x1;
                                        c.S1 = c.V0;
                                        c.V0 <<= 16;
                                        c.V0 = (uint)((int)c.V0 >> 16);
                                        c.V0 = ((int)c.V0 < 0xb) ? 1u : 0u;
                                        if (c.V0 == 0x0) {
                                            break;
                                        }
                                        c.V0 = c.S1 << 0x10;
                                    }
                                    c.V0 = c.S1 << 0x10;
                                    c.V1 = mem.ReadU8(c.S0 + 0x30);
                                    c.V0 = 0x8;
                                    mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                                    c.V1 = c.S4 - c.V1;
                                    mem.WriteU8(c.S0 + 0x25, (byte)(c.V1));
                                    goto nextPrim;
                                }
                            }
                            // +0x1f is cleared before the refresh test, so a record that is not
                            // refreshed on this call keeps no slot link for the early-retire check
                            // on the next one.
                            mem.WriteU8(c.S0 + 0x1f, (byte)(0x0));
                            // The refresh runs when (+0x9e & 3) equals +0x13, which respawn takes
                            // from +0x83 & 3, and only while the age is below 0x30. Records with
                            // different phases therefore refresh on different calls.
                            c.V0 = mem.ReadU16(c.S3 + 0x9e);
                            c.V1 = mem.ReadU8(c.S0 + 0x13);
                            c.V0 &= 0x3;
                            if (c.V1 == c.V0) {
                                c.V0 = mem.ReadU8(c.S0 + 0x30);
                                c.V0 = ((uint)c.V0 < 0x30) ? 1u : 0u;
                                if (c.V0 == 0x0) {
                                    c.V0 = c.S7 << 0x10;
                                } else {
                                    // Takes the next unused slot byte +0xa8 + S7 and places that
                                    // entity from the record: its +0x2 = record +0xe - S5+0xa, and
                                    // its +0x6 = record +0x1a - S5+0xe, using the 16-bit halves of
                                    // the record's 32-bit positions.
                                    c.V0 = c.S7 << 0x10;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = c.S3 + c.V0;
                                    c.A1 = 0x80070000;
                                    c.A1 += 0x33d8;
                                    c.V1 = mem.ReadU8(c.V0 + 0xa8);
                                    c.A0 = mem.ReadU16(c.S5 + 0xa);
                                    c.V0 = c.V1 << 1;
                                    c.V0 += c.V1;
                                    c.V0 <<= 4;
                                    c.V0 -= c.V1;
                                    c.V0 <<= 2;
                                    c.V1 = mem.ReadU16(c.S0 + 0xe);
                                    c.S2 = c.V0 + c.A1;
                                    c.V1 -= c.A0;
                                    mem.WriteU16(c.S2 + 0x2, (ushort)(c.V1));
                                    c.V0 = mem.ReadU16(c.S0 + 0x1a);
                                    c.V1 = mem.ReadU16(c.S5 + 0xe);
                                    c.V0 -= c.V1;
                                    mem.WriteU16(c.S2 + 0x6, (ushort)(c.V0));
                                    // Two bytes are derived from the age: +0x46 = age/8 + 1 and
                                    // +0x47 = age/5 + 1. The divide by five multiplies by
                                    // 0xcccccccd, keeps the high 32 bits and shifts right 2 more,
                                    // which gives floor(age/5) for any 32-bit age. Example: age 47
                                    // gives 5 + 1 = 6 and 9 + 1 = 10.
                                    c.V0 = mem.ReadU8(c.S0 + 0x30);
                                    c.V1 = 0xcccc0000;
                                    c.V0 >>= 3;
                                    c.V0 += 0x1;
                                    mem.WriteU8(c.S2 + 0x46, (byte)(c.V0));
                                    c.V0 = mem.ReadU8(c.S0 + 0x30);
                                    c.V1 |= 0xcccd;
                                    ulong unsignedProduct = (ulong)c.V0 * (ulong)c.V1;
                                    c.LO = (uint)unsignedProduct;
                                    c.HI = (uint)(unsignedProduct >> 32);
                                    // S7 is incremented before it is stored in +0x1f. That makes
                                    // +0x1f 1-based, so zero can mean no slot.
                                    c.S7 += 0x1;
                                    c.V0 = c.HI;
                                    c.V0 >>= 2;
                                    c.V0 += 0x1;
                                    mem.WriteU8(c.S2 + 0x47, (byte)(c.V0));
                                    mem.WriteU8(c.S0 + 0x1f, (byte)(c.S7));
                                }
                            }
                            // At age 0x40 (64 growing calls) the record retires with +0x32 = 8 and
                            // +0x25 = 1. While +0x82 is not 2 and bit 0x100 of +0x34 is clear, it
                            // respawns on the very next call through countdown.
                            c.V0 = mem.ReadU8(c.S0 + 0x30);
                            if (c.V0 != c.S4) {
                                c.V0 = 0x8;
                                goto nextPrim;
                            }
                            c.V0 = 0x8;
                            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                            c.V0 = 0x1;
                            mem.WriteU8(c.S0 + 0x25, (byte)(c.V0));
                            goto nextPrim;
                        }
                        // A +0x25 of 0xff always counts down. Any other nonzero value counts down
                        // only while +0x82 is not 2 and bit 0x100 of +0x34 is clear. Otherwise a
                        // record with +0x2b clear is parked at 0xff, and either +0x81 advances or,
                        // once +0x81 has reached 0x1f, +0x82 is cleared and the top three bits of
                        // +0x34 are set.
                        if (c.V1 == c.V0) {
                            c.V0 = 0x2;
                        } else {
                            c.V0 = 0x2;
                            c.V1 = mem.ReadU8(c.S3 + 0x82);
                            if (c.V1 != c.V0) {
                                c.V0 = mem.ReadU32(c.S3 + 0x34);
                                c.V0 &= 0x100;
                                if (c.V0 == 0x0) {
                                    goto countdown;
                                }
                            }
                            c.V0 = mem.ReadU8(c.S0 + 0x2b);
                            if (c.V0 != 0x0) {
                                c.V0 = 0xff;
                            } else {
                                c.V0 = 0xff;
                                mem.WriteU8(c.S0 + 0x25, (byte)(c.V0));
                                c.V0 = mem.ReadU8(c.S3 + 0x81);
                                // +0x81 rises once per parked record, not once per call. The pass
                                // therefore stops after 0x1f parkings since step 3 last cleared
                                // +0x81, however many records share a call.
                                c.V0 = ((uint)c.V0 < 0x1f) ? 1u : 0u;
                                if (c.V0 != 0x0) {
                                    c.V1 = 0xe0000000;
                                } else {
                                    c.V1 = 0xe0000000;
                                    c.V0 = mem.ReadU32(c.S3 + 0x34);
                                    mem.WriteU8(c.S3 + 0x82, (byte)(0x0));
                                    c.V0 |= c.V1;
                                    mem.WriteU32(c.S3 + 0x34, (uint)(c.V0));
                                    goto nextPrim;
                                }
                                c.V0 = mem.ReadU8(c.S3 + 0x81);
                                c.V0 += 0x1;
                                mem.WriteU8(c.S3 + 0x81, (byte)(c.V0));
                                goto nextPrim;
                            }
                        // countdown lowers +0x25 by one. When it reaches zero the record respawns
                        // next to the entity with age 0, fresh colours, +0x2b = 0 and +0x32 =
                        // 0x37.
                        countdown:
                            c.V0 = mem.ReadU8(c.S0 + 0x25);
                            c.V0 -= 0x1;
                            mem.WriteU8(c.S0 + 0x25, (byte)(c.V0));
                            c.V0 = mem.ReadU8(c.S0 + 0x25);
                            if (c.V0 == 0x0) {
                                // +0x83 cycles 0 to 15 and supplies two values. Unmasked, it
                                // indexes the byte table at 0x80182880, whose entry becomes +0x24,
                                // the drift-table index. Masked with 3, it becomes +0x13, the
                                // refresh phase. +0x13 is read back before it is masked, which is
                                // why it is stored twice.
                                c.V0 = mem.ReadU8(c.S3 + 0x83);
                                mem.WriteU8(c.S0 + 0x13, (byte)(c.V0));
                                c.V1 = mem.ReadU8(c.S0 + 0x13);
                                c.V0 = mem.ReadU8(c.S0 + 0x13);
                                c.At = 0x80180000;
                                c.At += c.V1;
                                c.V1 = mem.ReadU8(c.At + 0x2880);
                                c.V0 &= 0x3;
                                mem.WriteU8(c.S0 + 0x13, (byte)(c.V0));
                                // Every corner gets 0xc0 in its third byte and S4's 0x40 in its
                                // first two, the same 0x40/0x40/0xc0 colour that step 4 gives its
                                // particles.
                                c.V0 = 0xc0;
                                mem.WriteU8(c.S0 + 0x6, (byte)(c.V0));
                                mem.WriteU8(c.S0 + 0x12, (byte)(c.V0));
                                mem.WriteU8(c.S0 + 0x1e, (byte)(c.V0));
                                mem.WriteU8(c.S0 + 0x2a, (byte)(c.V0));
                                c.V0 = 0x37;
                                mem.WriteU8(c.S0 + 0x30, (byte)(0x0));
                                mem.WriteU8(c.S0 + 0x1f, (byte)(0x0));
                                mem.WriteU8(c.S0 + 0x4, (byte)(c.S4));
                                mem.WriteU8(c.S0 + 0x5, (byte)(c.S4));
                                mem.WriteU8(c.S0 + 0x10, (byte)(c.S4));
                                mem.WriteU8(c.S0 + 0x11, (byte)(c.S4));
                                mem.WriteU8(c.S0 + 0x1c, (byte)(c.S4));
                                mem.WriteU8(c.S0 + 0x1d, (byte)(c.S4));
                                mem.WriteU8(c.S0 + 0x28, (byte)(c.S4));
                                mem.WriteU8(c.S0 + 0x29, (byte)(c.S4));
                                mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                                mem.WriteU8(c.S0 + 0x24, (byte)(c.V1));
                                // +0x26 = the 16-bit value at 0x80097408 minus 0xb. Steps 3 and 4
                                // take the same base minus 0xb or minus 0xd for their records.
                                c.V0 = 0x80090000;
                                c.V0 = mem.ReadU16(c.V0 + 0x7408);
                                mem.WriteU8(c.S0 + 0x2b, (byte)(0x0));
                                c.V0 -= 0xb;
                                mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                                // +0x18 = entity +0x4 + S5+0xc - 0x70000; adding 0xfff90000 wraps
                                // around to that subtraction. +0xc = entity +0x0 + S5+0x8, then
                                // plus 0xe0000 when +0x14 is nonzero or minus 0xe0000 when it is
                                // zero, placing the record on the side the facing field selects.
                                c.V1 = mem.ReadU32(c.S3 + 0x4);
                                c.V0 = mem.ReadU32(c.S5 + 0xc);
                                c.V1 += c.V0;
                                c.V0 = 0xfff90000;
                                c.V1 += c.V0;
                                mem.WriteU32(c.S0 + 0x18, (uint)(c.V1));
                                c.V0 = mem.ReadU16(c.S3 + 0x14);
                                if (c.V0 != 0x0) {
                                    c.V0 = mem.ReadU32(c.S3 + 0x0);
                                    c.V1 = mem.ReadU32(c.S5 + 0x8);
                                    c.V0 += c.V1;
                                    c.V1 = 0xe0000;
                                } else {
                                    c.V0 = mem.ReadU32(c.S3 + 0x0);
                                    c.V1 = mem.ReadU32(c.S5 + 0x8);
                                    c.V0 += c.V1;
                                    c.V1 = 0xfff20000;
                                }
                                c.V0 += c.V1;
                                mem.WriteU32(c.S0 + 0xc, (uint)(c.V0));
                                c.A0 = c.S0;
                                c.RA = 0x801D9C30;
                                func_us_801D9560(c, m);
                                // +0x83 advances only when a record actually respawns, so
                                // consecutive respawns get consecutive phases and table entries.
                                // The & 0xf wraps 15 back to 0.
                                c.V0 = mem.ReadU8(c.S3 + 0x83);
                                c.V0 += 0x1;
                                c.V0 &= 0xf;
                                mem.WriteU8(c.S3 + 0x83, (byte)(c.V0));
                            }
                        }
                    // nextPrim follows the +0x0 link. A zero link ends the walk with S1 holding
                    // the number of slots filled.
                    nextPrim:
                        c.S0 = mem.ReadU32(c.S0);
                        if (c.S0 == 0x0) {
                            break;
                        }
                        c.S1 = c.S7;
                    }
                    c.S1 = c.S7;
                }
                // Slot indexes from the filled count up to 7 are released. Each entity 0x800733d8
                // + slot*0xbc has its +0x46 cleared while +0x82 is still nonzero, or is passed to
                // DestroyEntity_no4 when the walk above has just cleared +0x82. Example: with 3
                // slots filled, indexes 3 to 7 (five entities) are handled here.
                c.V0 = c.S1 << 0x10;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 0x8) ? 1u : 0u;
                if (c.V0 == 0x0) {
                    c.V0 = c.S1 << 0x10;
                } else {
                    c.V0 = c.S1 << 0x10;
                    c.S0 = 0x80070000;
                    c.S0 += 0x33d8;
                    // S1 runs from the filled count to 7. S0 holds the array base 0x800733d8 for
                    // the 0xbc-stride arithmetic, which uses the same ((s*2 + s)*16 - s)*4 form.
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = c.S3 + c.V0;
                        c.V1 = mem.ReadU8(c.V0 + 0xa8);
                        c.V0 = c.V1 << 1;
                        c.V0 += c.V1;
                        c.V0 <<= 4;
                        c.V0 -= c.V1;
                        c.V0 <<= 2;
                        c.V1 = mem.ReadU8(c.S3 + 0x82);
                        if (c.V1 == 0x0) {
                            c.S2 = c.V0 + c.S0;
                        } else {
                            c.S2 = c.V0 + c.S0;
                            mem.WriteU8(c.S2 + 0x46, (byte)(0x0));
                            goto nextSlot;
                        }
                        c.A0 = c.S2;
                        c.RA = 0x801D9CB4;
                        DestroyEntity_no4(c, m);
                    nextSlot:
                        c.V0 = c.S1 + 0x1;
                        c.S1 = c.V0;
                        c.V0 <<= 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < 0x8) ? 1u : 0u;
                        if (c.V0 == 0x0) {
                            break;
                        }
                        c.V0 = c.S1 << 0x10;
                    }
                    c.V0 = c.S1 << 0x10;
                }
            }
            // Steps 0 to 5 read a 32-bit target from 0x801c0000 + 0xc84 + step*4 and jump to the
            // matching label. Values of 6 or more skip straight to setHitbox. A target with no
            // matching label goes to Dispatcher.Call, and the method returns at once without
            // reaching setHitbox or the epilogue.
            c.V1 = mem.ReadU16(c.S3 + 0x2c);
            c.V0 = ((uint)c.V1 < 0x6) ? 1u : 0u;
            if (c.V0 == 0x0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x801c0000;
                c.At += c.V0;
                c.V0 = mem.ReadU32(c.At + 0xc84);
                uint jumpTarget = c.V0;
                // The switch lists every label in this method. That includes the blocks after the
                // epilogue, which work on the entity in S1 or S0 and restore a 0x28-byte frame;
                // they are reached only from here.
                switch (jumpTarget) {
                    case 0x801D9CFC: goto LAB_801D9CFC;
                    case 0x801D9E48: goto LAB_801D9E48;
                    case 0x801DA02C: goto LAB_801DA02C;
                    case 0x801DA104: goto LAB_801DA104;
                    case 0x801DA864: goto LAB_801DA864;
                    case 0x801DAF7C: goto LAB_801DAF7C;
                    case 0x801DB774: goto LAB_801DB774;
                    case 0x801DB85C: goto LAB_801DB85C;
                    case 0x801DB8F0: goto LAB_801DB8F0;
                    case 0x801DB944: goto LAB_801DB944;
                    case 0x801DB9A4: goto LAB_801DB9A4;
                    case 0x801DB9EC: goto LAB_801DB9EC;
                    case 0x801DBB2C: goto LAB_801DBB2C;
                    case 0x801DC078: goto LAB_801DC078;
                    case 0x801DC0C8: goto LAB_801DC0C8;
                    case 0x801DC0F4: goto LAB_801DC0F4;
                    case 0x801DC18C: goto LAB_801DC18C;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
            // Step 0 runs InitializeEntity_no4 with 0x80180c64 and then sets the starting fields:
            // +0x6c = 0x40 (the low end of the pulse range), bytes +0x18/+0x19 = 0x30/8, +0x7c =
            // 0, and +0x16 increased by +0x30.
            LAB_801D9CFC:
                c.A0 = 0x80180000;
                c.A0 += 0xc64;
                c.RA = 0x801D9D0C;
                InitializeEntity_no4(c, m);
                c.V1 = mem.ReadU16(c.S3 + 0x16);
                c.A0 = mem.ReadU16(c.S3 + 0x30);
                c.V0 = 0x40;
                mem.WriteU8(c.S3 + 0x6c, (byte)(c.V0));
                c.V0 = 0x30;
                mem.WriteU8(c.S3 + 0x18, (byte)(c.V0));
                c.V0 = 0x8;
                mem.WriteU8(c.S3 + 0x19, (byte)(c.V0));
                c.V0 = mem.ReadU32(c.S3 + 0x0);
                mem.WriteU16(c.S3 + 0x7c, (ushort)(0x0));
                c.V1 += c.A0;
                mem.WriteU16(c.S3 + 0x16, (ushort)(c.V1));
                // The signed 32-bit comparison decides the facing. When +0x0 is below the +0x0 of
                // the entity in S2, +0x14 = 1 and +0x7e = 0. Otherwise +0x14 is left untouched and
                // +0x7e = 0x800.
                c.V1 = mem.ReadU32(c.S2 + 0x0);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0x0) {
                    c.V0 = 0x1;
                } else {
                    c.V0 = 0x1;
                    mem.WriteU16(c.S3 + 0x14, (ushort)(c.V0));
                    mem.WriteU16(c.S3 + 0x7e, (ushort)(0x0));
                    goto initFacingSet;
                }
                c.V0 = 0x800;
                mem.WriteU16(c.S3 + 0x7e, (ushort)(c.V0));
            initFacingSet:
                c.V0 = mem.ReadU32(c.S3 + 0x4);
                mem.WriteU32(c.S3 + 0x8c, (uint)(c.V0));
                c.V0 = mem.ReadU16(c.S3 + 0x2);
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 0x308e);
                c.A0 = 0x3;
                c.V0 += c.V1;
                mem.WriteU16(c.S3 + 0xa0, (ushort)(c.V0));
                c.A1 = 0x80070000;
                c.A1 = mem.ReadU16(c.A1 + 0x3092);
                c.V0 = 0x10;
                // +0x84 = 0x10 is the delay before step 1 first checks for an attack. +0xc =
                // 0x4000 is the value that steps 3 and 5 walk back to zero by 0x200 per call,
                // which takes 32 calls.
                mem.WriteU16(c.S3 + 0x84, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S3 + 0x6);
                c.V1 = 0x4000;
                mem.WriteU8(c.S3 + 0x80, (byte)(0x0));
                mem.WriteU32(c.S3 + 0xc, (uint)(c.V1));
                c.V0 += c.A1;
                mem.WriteU16(c.S3 + 0xa2, (ushort)(c.V0));
                // Calls the function whose address is stored at 0x80040000 - 0x3848, with A0 = 3
                // and A1 = 0x20. The low 16 bits of the result, sign-extended, become the
                // record-list index. A result of -1 sends the entity to DestroyEntity_no4 instead.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x20;
                c.RA = 0x801D9DC4;
                Dispatcher.Call(c, m, c.V0);
                c.V0 <<= 16;
                c.S1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xffffffff;
                if (c.S1 == c.V0) {
                    c.V0 = c.S1 << 0x1;
                } else {
                    c.V0 = c.S1 << 0x1;
                    c.V0 += c.S1;
                    c.V0 <<= 2;
                    c.V0 += c.S1;
                    c.V0 <<= 2;
                    c.V1 = 0x80080000;
                    c.V1 += 0x6fec;
                    // The index goes to +0x64, and bit 0x800000 of +0x34 is set. Every record then
                    // gets +0x2b = 0, +0x25 = 0xff and +0x32 = 8. The first record's +0x2b is
                    // written before the loop and each later one's at the end of the previous
                    // pass, so no record is skipped.
                    c.S0 = c.V0 + c.V1;
                    c.V0 = mem.ReadU32(c.S3 + 0x34);
                    c.V1 = 0x800000;
                    mem.WriteU32(c.S3 + 0x64, (uint)(c.S1));
                    c.V0 |= c.V1;
                    if (c.S0 == 0x0) {
                        mem.WriteU32(c.S3 + 0x34, (uint)(c.V0));
                        goto setHitbox;
                    }
                    mem.WriteU32(c.S3 + 0x34, (uint)(c.V0));
                    c.V1 = 0xff;
                    c.V0 = 0x8;
                    mem.WriteU8(c.S0 + 0x2b, (byte)(0x0));
                    while (true) {
                        Interrupts.Poll(c, m);
                        mem.WriteU8(c.S0 + 0x25, (byte)(c.V1));
                        mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                        c.S0 = mem.ReadU32(c.S0);
                        if (c.S0 == 0x0) {
                            goto setHitbox;
                        }
                        mem.WriteU8(c.S0 + 0x2b, (byte)(0x0));
                    }
                }
                // Reached only when the call above returned -1.
                c.A0 = c.S3;
                c.RA = 0x801D9E40;
                DestroyEntity_no4(c, m);
                goto setHitbox;
            // Step 1 animates with the data at 0x801827f0, turns toward the target when needed,
            // and counts down to an attack. FP keeps the horizontal player distance for the attack
            // check.
            LAB_801D9E48:
                c.A0 = 0x80180000;
                c.A0 += 0x27f0;
                c.A1 = c.S3;
                c.RA = 0x801D9E58;
                AnimateEntity_no4(c, m);
                c.RA = 0x801D9E60;
                GetDistanceToPlayerX_no4(c, m);
                c.FP = c.V0;
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Within 0x10 horizontally of the player, SetStep_no4(2) is always called. Farther
                // away, the difference is target +0x2 minus own +0x2, taken as a signed 16-bit
                // value. SetStep_no4(2) is called when a negative difference meets a nonzero
                // +0x14, or a non-negative one meets a zero +0x14, that is when the facing field
                // disagrees with the side the target is on.
                c.A0 = mem.ReadU16(c.S2 + 0x2);
                c.V1 = mem.ReadU16(c.S3 + 0x2);
                c.V0 = ((int)c.V0 < 0x10) ? 1u : 0u;
                if (c.V0 != 0x0) {
                    c.A0 -= c.V1;
                } else {
                    c.A0 -= c.V1;
                    c.V0 = c.A0 << 16;
                    if ((int)c.V0 < 0) {
                        c.V0 = mem.ReadU16(c.S3 + 0x14);
                        if (c.V0 != 0x0) {
                            goto turnAround;
                        }
                        goto checkAttack;
                    }
                    c.V0 = mem.ReadU16(c.S3 + 0x14);
                    if (c.V0 != 0x0) {
                        goto checkAttack;
                    }
                }
            turnAround:
                c.A0 = 0x2;
                c.RA = 0x801D9EBC;
                SetStep_no4(c, m);
            checkAttack:
                c.V0 = mem.ReadU16(c.S3 + 0x2);
                c.V0 &= 0x100;
                if (c.V0 != 0x0) {
                    goto updateHitboxOffset;
                }
                c.V0 = mem.ReadU16(c.S3 + 0x84);
                c.V0 -= 0x1;
                mem.WriteU16(c.S3 + 0x84, (ushort)(c.V0));
                c.V0 <<= 16;
                if (c.V0 != 0x0) {
                    c.V0 = c.FP << 0x10;
                    goto updateHitboxOffset;
                }
                c.V0 = c.FP << 0x10;
                c.V0 = (uint)((int)c.V0 >> 16);
                // On expiry, 5 is written to +0x2c if the player is 0x60 or more away
                // horizontally, 0x40 or more away vertically, or rand() & 3 is zero. Only the
                // remaining case tries to start step 3.
                c.V0 = ((int)c.V0 < 0x60) ? 1u : 0u;
                if (c.V0 == 0x0) {
                    c.V0 = 0x5;
                } else {
                    c.V0 = 0x5;
                    c.RA = 0x801D9F04;
                    GetDistanceToPlayerY_no4(c, m);
                    c.V0 = ((int)c.V0 < 0x40) ? 1u : 0u;
                    if (c.V0 == 0x0) {
                        c.V0 = 0x5;
                    } else {
                        c.V0 = 0x5;
                        c.RA = 0x801D9F18;
                        SoTN_main.rand(c, m);
                        c.V0 &= 0x3;
                        if (c.V0 == 0x0) {
                            c.S7 = 0xa0;
                        } else {
                            // Looks for eight entities with +0x26 == 0 among the 32 at
                            // 0x8007a958..0x8007c0d8 (0x1780 / 0xbc = 32). Each hit goes to
                            // DestroyEntity_no4, and its slot number is stored in +0xa8 + n. S7
                            // starts at 0xa0, the slot number of 0x8007a958, and the scan stops at
                            // the eighth hit.
                            c.S7 = 0xa0;
                            c.S2 = 0x80080000;
                            c.S2 -= 0x56a8;
                            c.V1 = c.S2 + 0x1780;
                            c.V0 = (c.S2 < c.V1) ? 1u : 0u;
                            if (c.V0 == 0x0) {
                                c.S0 = 0x0;
                            } else {
                                c.S0 = 0x0;
                                c.S1 = c.V1;
                                while (true) {
                                    Interrupts.Poll(c, m);
                                    c.V0 = mem.ReadU16(c.S2 + 0x26);
                                    if (c.V0 == 0x0) {
                                        c.A0 = c.S2;
                                        c.RA = 0x801D9F58;
                                        DestroyEntity_no4(c, m);
                                        c.V0 = c.S0;
                                        c.V1 = c.V0 + 0x1;
                                        c.S0 = c.V1;
                                        c.V0 <<= 16;
                                        c.V0 = (uint)((int)c.V0 >> 16);
                                        c.V0 = c.S3 + c.V0;
                                        c.V1 <<= 16;
                                        c.V1 = (uint)((int)c.V1 >> 16);
                                        c.V1 = ((int)c.V1 < 0x8) ? 1u : 0u;
                                        if (c.V1 == 0x0) {
                                            mem.WriteU8(c.V0 + 0xa8, (byte)(c.S7));
                                            goto slotsCollected;
                                        }
                                        mem.WriteU8(c.V0 + 0xa8, (byte)(c.S7));
                                    }
                                    // S2 moves one 0xbc-byte entity and S7 one slot number per
                                    // pass, whether or not the entity was taken. The end check
                                    // against 0x8007c0d8 closes the scan.
                                    c.S2 += 0xbc;
                                    c.V0 = (c.S2 < c.S1) ? 1u : 0u;
                                    if (c.V0 == 0x0) {
                                        break;
                                    }
                                    c.S7 += 0x1;
                                }
                                c.S7 += 0x1;
                            }
                        slotsCollected:
                            c.V0 = c.S0 << 0x10;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = 0x8;
                            if (c.V0 != c.V1) {
                                c.V0 = 0x5;
                                goto storeStep;
                            }
                            c.V0 = 0x5;
                            c.S1 = 0x0;
                            c.S0 = 0x80070000;
                            c.S0 += 0x33d8;
                            // CreateEntityFromCurrentEntity_no4 runs with 0x46 for each slot in
                            // order from +0xa8 to +0xaf. The new entity's +0x46 is then cleared;
                            // the record pass later writes age/8 + 1 into that same byte.
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V0 = c.S1 << 0x10;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = c.S3 + c.V0;
                                c.V1 = mem.ReadU8(c.V0 + 0xa8);
                                c.A0 = 0x46;
                                c.V0 = c.V1 << 1;
                                c.V0 += c.V1;
                                c.V0 <<= 4;
                                c.V0 -= c.V1;
                                c.V0 <<= 2;
                                c.S2 = c.V0 + c.S0;
                                c.A1 = c.S2;
                                c.RA = 0x801D9FE8;
                                CreateEntityFromCurrentEntity_no4(c, m);
                                c.V0 = c.S1 + 0x1;
                                c.S1 = c.V0;
                                c.V0 <<= 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = ((int)c.V0 < 0x8) ? 1u : 0u;
                                if (c.V0 == 0x0) {
                                    break;
                                }
                                mem.WriteU8(c.S2 + 0x46, (byte)(0x0));
                            }
                            mem.WriteU8(c.S2 + 0x46, (byte)(0x0));
                            // SetStep_no4(3) and sound 0x6a4 follow. +0x98, which step 3 passes to
                            // RotMatrixY and raises by 0x20 per call, starts again from zero.
                            c.A0 = 0x3;
                            c.RA = 0x801DA00C;
                            SetStep_no4(c, m);
                            c.A0 = 0x6a4;
                            c.RA = 0x801DA014;
                            PlaySfxPositional_no4(c, m);
                            mem.WriteU16(c.S3 + 0x98, (ushort)(0x0));
                            goto resetTimer;
                        }
                        c.V0 = 0x5;
                    }
                }
            // storeStep writes +0x2c directly rather than calling SetStep_no4. resetTimer clears
            // +0x8a, which step 3 reads as its elapsed count and step 5 as its wait counter.
            storeStep:
                mem.WriteU16(c.S3 + 0x2c, (ushort)(c.V0));
            resetTimer:
                mem.WriteU16(c.S3 + 0x8a, (ushort)(0x0));
                goto updateHitboxOffset;
            // Step 2 animates with 0x8018282c and does nothing more while the player is within
            // 0x10 horizontally. Otherwise it uses own +0x2 minus target +0x2 and waits for +0x50
            // to equal 5 (side changed) or 1 (side unchanged) before calling SetStep_no4(1). +0x14
            // is flipped only in the side-changed case, and step 1's animation is then restarted.
            LAB_801DA02C:
                c.A0 = 0x80180000;
                c.A0 += 0x282c;
                c.A1 = c.S3;
                c.RA = 0x801DA03C;
                AnimateEntity_no4(c, m);
                c.RA = 0x801DA044;
                GetDistanceToPlayerX_no4(c, m);
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 0x11) ? 1u : 0u;
                if (c.V0 == 0x0) {
                    c.V0 = mem.ReadU16(c.S3 + 0x2);
                    c.V1 = mem.ReadU16(c.S2 + 0x2);
                    c.A0 = mem.ReadU16(c.S3 + 0x14);
                    if (c.A0 == 0x0) {
                        c.V0 -= c.V1;
                    } else {
                        c.V0 -= c.V1;
                        c.V0 <<= 16;
                        if ((int)c.V0 <= 0) {
                            c.V0 = 0x5;
                            goto checkTurnFrame;
                        }
                        c.V0 = 0x5;
                        c.V1 = mem.ReadU16(c.S3 + 0x50);
                        if (c.V1 != c.V0) {
                            goto updateHitboxOffset;
                        }
                        c.A0 = 0x1;
                        c.RA = 0x801DA094;
                        SetStep_no4(c, m);
                        mem.WriteU16(c.S3 + 0x14, (ushort)(0x0));
                        goto resetIdleAnim;
                    }
                    c.V0 <<= 16;
                    if ((int)c.V0 >= 0) {
                        c.V0 = 0x5;
                    } else {
                        c.V0 = 0x5;
                        c.V1 = mem.ReadU16(c.S3 + 0x50);
                        if (c.V1 != c.V0) {
                            goto updateHitboxOffset;
                        }
                        c.A0 = 0x1;
                        c.RA = 0x801DA0C0;
                        SetStep_no4(c, m);
                        c.V0 = 0x1;
                        mem.WriteU16(c.S3 + 0x14, (ushort)(c.V0));
                        goto resetIdleAnim;
                    }
                checkTurnFrame:
                    c.V1 = mem.ReadU16(c.S3 + 0x50);
                    c.V0 = 0x1;
                    if (c.V1 != c.V0) {
                        goto updateHitboxOffset;
                    }
                    c.A0 = 0x1;
                    c.RA = 0x801DA0E4;
                    SetStep_no4(c, m);
                resetIdleAnim:
                    c.A0 = 0x80180000;
                    c.A0 += 0x27f0;
                    c.A1 = c.S3;
                    c.RA = 0x801DA0F4;
                    AnimateEntity_no4(c, m);
                }
            // updateHitboxOffset, shared by steps 1 and 2, calls func_us_801D95EC with the entity
            // in A0 and then goes to setHitbox.
            updateHitboxOffset:
                c.A0 = c.S3;
                c.RA = 0x801DA0FC;
                func_us_801D95EC(c, m);
                goto setHitbox;
            // Step 3 uses the sub-step in +0x2e: 0 spins the shape and ends when its animation
            // returns zero, 1 is the dash, 2 plays the ending animation, and any other value only
            // moves. +0x2e is read zero-extended, so it is never negative.
            LAB_801DA104:
                c.V1 = mem.ReadU16(c.S3 + 0x2e);
                c.V0 = 0x1;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
                    if (c.V0 != 0x0) {
                        if (c.V1 != 0x0) {
                            goto move;
                        }
                    } else {
                        c.V0 = 0x2;
                        if (c.V1 != c.V0) {
                            goto move;
                        }
                        goto attackEnd;
                    }
                    // +0xc walks toward zero by 0x200: a negative value rises, a positive value
                    // falls, and zero is left unwritten. From step 0's 0x4000 this takes 32 calls.
                    // A positive value below 0x200 overshoots and is pulled back on the next call.
                    c.V0 = mem.ReadU32(c.S3 + 0xc);
                    if ((int)c.V0 < 0) {
                        c.V0 += 0x200;
                    } else {
                        if ((int)c.V0 <= 0) {
                            c.V0 -= 0x200;
                            goto spinUpdate;
                        }
                        c.V0 -= 0x200;
                    }
                    mem.WriteU32(c.S3 + 0xc, (uint)(c.V0));
                spinUpdate:
                    c.A0 = 0x80180000;
                    c.A0 += 0x2800;
                    c.A1 = c.S3;
                    c.RA = 0x801DA174;
                    AnimateEntity_no4(c, m);
                    // FP keeps the AnimateEntity_no4 result for primsDone. S7 takes +0x8a before
                    // its increment, so it is 0 on the first call after step 1 cleared it.
                    c.FP = c.V0;
                    c.V0 = mem.ReadU16(c.S3 + 0x8a);
                    c.A0 = 0x100;
                    c.S7 = c.V0;
                    c.V0 = mem.ReadU16(c.S3 + 0x98);
                    c.V1 = c.S7 + 0x1;
                    mem.WriteU16(c.S3 + 0x8a, (ushort)(c.V1));
                    c.V0 += 0x20;
                    mem.WriteU16(c.S3 + 0x98, (ushort)(c.V0));
                    c.RA = 0x801DA19C;
                    // Projection setup calls SetGeomScreen(0x100), then SetGeomOffset with x =
                    // +0x2 + 1 when +0x14 is nonzero or +0x2 - 1 when it is zero, and y = +0x6 +
                    // 0xc, both sign-extended.
                    SoTN_main.SetGeomScreen(c, m);
                    c.V0 = mem.ReadU16(c.S3 + 0x14);
                    if (c.V0 != 0x0) {
                        c.V0 = mem.ReadU16(c.S3 + 0x2);
                        c.S4 = c.V0 + 0x1;
                    } else {
                        c.V0 = mem.ReadU16(c.S3 + 0x2);
                        c.S4 = c.V0 - 0x1;
                    }
                    // A0 must be taken from S4 here, because S4 is overwritten with the elapsed
                    // count a few moves later.
                    c.A0 = c.S4 << 0x10;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    // Fixed addresses from 0x1f800000 are laid out as follows: four 8-byte vectors
                    // at 0x00 to 0x18, four 4-byte projection outputs at 0x20 to 0x2c, two further
                    // outputs at 0x30 and 0x34, the input colour at 0x38, the output colour at
                    // 0x3c and a matrix at 0x40. Their addresses are parked in SP+0x28..0x44 and
                    // SP+0x60..0x70 so the loop can reload them.
                    c.T2 = 0x1f800000;
                    c.T2 |= 0x30;
                    mem.WriteU32(c.SP + 0x68, c.T2);
                    c.T2 = 0x1f800000;
                    c.T2 |= 0x34;
                    mem.WriteU32(c.SP + 0x70, c.T2);
                    c.T2 = 0x1f800000;
                    c.T2 |= 0x38;
                    c.S2 = 0x1f800000;
                    c.S2 |= 0x3c;
                    c.S6 = 0x1f800000;
                    c.S6 |= 0x40;
                    mem.WriteU32(c.SP + 0x60, c.T2);
                    c.A1 = (uint)(short)mem.ReadU16(c.S3 + 0x6);
                    c.S4 = c.S7;
                    c.A1 += 0xc;
                    c.RA = 0x801DA210;
                    SoTN_main.SetGeomOffset(c, m);
                    c.T1 = 0x1f800000;
                    c.T1 |= 0x8;
                    c.T0 = 0x1f800000;
                    c.T0 |= 0x10;
                    c.A3 = 0x1f800000;
                    c.A3 |= 0x18;
                    c.A2 = 0x1f800000;
                    c.A2 |= 0x20;
                    c.A1 = 0x1f800000;
                    c.A1 |= 0x24;
                    c.A0 = 0x1f800000;
                    c.A0 |= 0x28;
                    c.V1 = 0x1f800000;
                    c.V1 |= 0x2c;
                    c.V0 = 0x1f800000;
                    mem.WriteU32(c.SP + 0x28, c.V0);
                    // The colour intensity is k = min(elapsed, 0x10), and bytes 0x38, 0x39 and
                    // 0x3a become 2k, 3k and 4k. Example: elapsed 5 gives 10, 15, 20; from 0x11 on
                    // they stay at 32, 48, 64.
                    c.V0 = c.S7 << 0x10;
                    mem.WriteU32(c.SP + 0x40, c.A0);
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.A0 < 0x11) ? 1u : 0u;
                    mem.WriteU32(c.SP + 0x2c, c.T1);
                    mem.WriteU32(c.SP + 0x30, c.T0);
                    mem.WriteU32(c.SP + 0x34, c.A3);
                    mem.WriteU32(c.SP + 0x38, c.A2);
                    mem.WriteU32(c.SP + 0x3c, c.A1);
                    if (c.V0 != 0x0) {
                        mem.WriteU32(c.SP + 0x44, c.V1);
                    } else {
                        mem.WriteU32(c.SP + 0x44, c.V1);
                        c.S4 = 0x10;
                    }
                    c.V0 = c.S4 << 0x10;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.T2 = mem.ReadU32(c.SP + 0x60);
                    c.V1 = c.V0 << 1;
                    mem.WriteU8(c.T2 + 0x0, (byte)(c.V1));
                    c.V1 += c.V0;
                    c.V0 <<= 2;
                    c.At = 0x1f800000;
                    mem.WriteU8(c.At + 0x3a, (byte)(c.V0));
                    // The scale is 0x1000 (1.0 in the 4.12 format of the identity matrix below)
                    // while elapsed is below 0x30, then (0x40 - elapsed) << 8 up to 0x40, then 0.
                    // Example: elapsed 0x38 gives 8 << 8 = 0x800, half size, and 0x30 gives
                    // 0x1000, so the scale has no jump.
                    c.V0 = ((int)c.A0 < 0x30) ? 1u : 0u;
                    c.At = 0x1f800000;
                    mem.WriteU8(c.At + 0x39, (byte)(c.V1));
                    if (c.V0 != 0x0) {
                        c.S4 = 0x1000;
                    } else {
                        c.S4 = 0x1000;
                        c.V0 = ((int)c.A0 < 0x41) ? 1u : 0u;
                        if (c.V0 != 0x0) {
                            c.V0 = 0x40;
                        } else {
                            c.V0 = 0x40;
                            c.S4 = 0x0;
                            goto setupMatrix;
                        }
                        c.V0 -= c.A0;
                        c.S4 = c.V0 << 0x8;
                    }
                // Builds an identity matrix with 0x1000 at +0x0, +0x8 and +0x10, rotates it about
                // Y by +0x98, and sets the light matrix from that unscaled result. Only afterwards
                // is it scaled by (s, s, s) from SP+0x48 and loaded as the rotation matrix, so the
                // scale does not enter the light matrix.
                setupMatrix:
                    c.A1 = c.S6;
                    c.T2 = 0x80180000;
                    c.T2 += 0x291c;
                    // S0 = 0x1000 is reused further down as the middle column of the colour
                    // matrix.
                    c.S0 = 0x1000;
                    mem.WriteU32(c.SP + 0x58, c.T2);
                    mem.WriteU16(c.A1 + 0x10, (ushort)(c.S0));
                    mem.WriteU16(c.A1 + 0x8, (ushort)(c.S0));
                    mem.WriteU16(c.A1 + 0x0, (ushort)(c.S0));
                    mem.WriteU16(c.A1 + 0xe, (ushort)(0x0));
                    mem.WriteU16(c.A1 + 0xc, (ushort)(0x0));
                    mem.WriteU16(c.A1 + 0xa, (ushort)(0x0));
                    mem.WriteU16(c.A1 + 0x6, (ushort)(0x0));
                    mem.WriteU16(c.A1 + 0x4, (ushort)(0x0));
                    mem.WriteU16(c.A1 + 0x2, (ushort)(0x0));
                    c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0x98);
                    c.S5 = 0x80180000;
                    c.S5 += 0x295c;
                    c.RA = 0x801DA320;
                    SoTN_main.RotMatrixY(c, m);
                    // The matrix address returned by RotMatrixY is kept in S6 and passed to every
                    // later matrix call.
                    c.S6 = c.V0;
                    c.A0 = c.S6;
                    c.RA = 0x801DA32C;
                    SoTN_main.SetLightMatrix(c, m);
                    c.A0 = c.S6;
                    c.S1 = c.SP + 0x48;
                    c.A1 = c.S1;
                    c.V0 = c.S4 << 0x10;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    mem.WriteU32(c.SP + 0x50, c.V0);
                    mem.WriteU32(c.SP + 0x4c, c.V0);
                    mem.WriteU32(c.SP + 0x48, c.V0);
                    c.RA = 0x801DA350;
                    SoTN_main.ScaleMatrix(c, m);
                    c.A0 = c.S6;
                    c.RA = 0x801DA358;
                    SoTN_main.SetRotMatrix(c, m);
                    c.A0 = c.S6;
                    c.A1 = c.S1;
                    // The translation (0, 0, 0x100) is set after the scaled rotation matrix has
                    // been loaded.
                    c.V0 = 0x100;
                    mem.WriteU32(c.SP + 0x4c, 0x0);
                    mem.WriteU32(c.SP + 0x48, 0x0);
                    mem.WriteU32(c.SP + 0x50, c.V0);
                    c.RA = 0x801DA374;
                    SoTN_main.TransMatrix(c, m);
                    c.A0 = c.S6;
                    c.RA = 0x801DA37C;
                    SoTN_main.SetTransMatrix(c, m);
                    // Once the rotation and translation are loaded, the same matrix memory is
                    // refilled as the colour matrix. Every row is (-0x400, 0x1000, 0x1800), with
                    // 0xfffffc00 truncating to -0x400. The back colour is then 0x60 in all three
                    // channels.
                    c.A0 = c.S6;
                    c.V0 = 0xfffffc00;
                    mem.WriteU16(c.A0 + 0xc, (ushort)(c.V0));
                    mem.WriteU16(c.A0 + 0x6, (ushort)(c.V0));
                    mem.WriteU16(c.A0 + 0x0, (ushort)(c.V0));
                    c.V0 = 0x1800;
                    mem.WriteU16(c.A0 + 0xe, (ushort)(c.S0));
                    mem.WriteU16(c.A0 + 0x8, (ushort)(c.S0));
                    mem.WriteU16(c.A0 + 0x2, (ushort)(c.S0));
                    mem.WriteU16(c.A0 + 0x10, (ushort)(c.V0));
                    mem.WriteU16(c.A0 + 0xa, (ushort)(c.V0));
                    mem.WriteU16(c.A0 + 0x4, (ushort)(c.V0));
                    c.RA = 0x801DA3B0;
                    SoTN_main.SetColorMatrix(c, m);
                    c.A0 = 0x60;
                    c.A1 = 0x60;
                    c.A2 = 0x60;
                    c.RA = 0x801DA3C0;
                    SoTN_main.SetBackColor(c, m);
                    // Walks the record list for up to 16 quads. S4 counts quads and S1 counts the
                    // vertices 0 to 3 of the current quad. The byte table from 0x8018291c, whose
                    // pointer is kept at SP+0x58, gives each vertex an index into 6-byte entries
                    // at 0x801828b0. Example: index 5 reads x, y, z from 0x801828b0 + 30.
                    c.V1 = mem.ReadU32(c.S3 + 0x64);
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V1 = 0x80080000;
                    c.V1 += 0x6fec;
                    c.S0 = c.V0 + c.V1;
                    if (c.S0 == 0x0) {
                        c.S4 = 0x0;
                    } else {
                        c.S4 = 0x0;
                        c.S6 = c.SP + 0x28;
                        c.S1 = 0x0;
                        while (true) {
                            Interrupts.Poll(c, m);
                            // S1 * 4 picks the vertex slot pointer from SP+0x28 onward; shifting
                            // left 16 and arithmetically right 14 does the sign extension and the
                            // multiply together.
                            c.A0 = c.S1 << 0x10;
                            c.A0 = (uint)((int)c.A0 >> 14);
                            c.A0 += c.S6;
                            c.T2 = mem.ReadU32(c.SP + 0x58);
                            c.A1 = mem.ReadU32(c.A0 + 0x0);
                            c.V0 = mem.ReadU8(c.T2 + 0x0);
                            c.T2 = 0x80180000;
                            c.T2 += 0x28b0;
                            c.V1 = c.V0 << 1;
                            c.V1 += c.V0;
                            c.V1 <<= 1;
                            c.V1 += c.T2;
                            // The entry offset index * 6 is formed as ((i*2 + i)*2). x is written
                            // here, y and z after it.
                            c.V0 = mem.ReadU16(c.V1 + 0x0);
                            c.V1 += 0x2;
                            mem.WriteU16(c.A1 + 0x0, (ushort)(c.V0));
                            c.A1 = mem.ReadU32(c.A0 + 0x0);
                            c.T2 = mem.ReadU32(c.SP + 0x58);
                            c.V0 = mem.ReadU16(c.V1 + 0x0);
                            // The byte-table pointer advances one per vertex and is never reset
                            // inside a call, so a full pass consumes 64 consecutive bytes.
                            c.T2 += 0x1;
                            mem.WriteU32(c.SP + 0x58, (uint)(c.T2));
                            mem.WriteU16(c.A1 + 0x2, (ushort)(c.V0));
                            c.V0 = c.S1 + 0x1;
                            c.S1 = c.V0;
                            c.V0 <<= 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.A0 = mem.ReadU32(c.A0 + 0x0);
                            c.V1 = mem.ReadU16(c.V1 + 0x2);
                            c.V0 = ((int)c.V0 < 0x4) ? 1u : 0u;
                            // After the fourth vertex, the four output pointers and the two extra
                            // outputs are copied to SP+0x10..0x24 as arguments five to ten, and
                            // the four vectors go in A0 to A3. RotAverage4's return value is kept
                            // in S1 for the depth choice below.
                            if (c.V0 != 0x0) {
                                mem.WriteU16(c.A0 + 0x4, (ushort)(c.V1));
                            } else {
                                mem.WriteU16(c.A0 + 0x4, (ushort)(c.V1));
                                c.V0 = mem.ReadU32(c.SP + 0x38);
                                c.T2 = mem.ReadU32(c.SP + 0x68);
                                mem.WriteU32(c.SP + 0x10, c.V0);
                                c.V0 = mem.ReadU32(c.SP + 0x3c);
                                mem.WriteU32(c.SP + 0x14, (uint)(c.V0));
                                c.V0 = mem.ReadU32(c.SP + 0x40);
                                mem.WriteU32(c.SP + 0x18, (uint)(c.V0));
                                c.V0 = mem.ReadU32(c.SP + 0x44);
                                mem.WriteU32(c.SP + 0x20, (uint)(c.T2));
                                c.T2 = mem.ReadU32(c.SP + 0x70);
                                mem.WriteU32(c.SP + 0x24, (uint)(c.T2));
                                mem.WriteU32(c.SP + 0x1c, (uint)(c.V0));
                                c.A0 = mem.ReadU32(c.SP + 0x28);
                                c.A1 = mem.ReadU32(c.SP + 0x2c);
                                c.A2 = mem.ReadU32(c.SP + 0x30);
                                c.A3 = mem.ReadU32(c.SP + 0x34);
                                c.RA = 0x801DA4C4;
                                SoTN_main.RotAverage4(c, m);
                                c.S1 = c.V0;
                                // Normals come three shorts at a time from S5, which walks
                                // 0x8018295c by 6 bytes per quad. They are written into the first
                                // vector, which is free once RotAverage4 has run, and
                                // NormalColorCol turns that normal and the colour at 0x1f800038
                                // into the colour at 0x1f80003c.
                                c.V1 = mem.ReadU16(c.S5 + 0x0);
                                c.V0 = mem.ReadU32(c.SP + 0x28);
                                c.A1 = mem.ReadU32(c.SP + 0x60);
                                c.S5 += 0x2;
                                mem.WriteU16(c.V0 + 0x0, (ushort)(c.V1));
                                c.V1 = mem.ReadU32(c.SP + 0x28);
                                c.V0 = mem.ReadU16(c.S5 + 0x0);
                                c.S5 += 0x2;
                                mem.WriteU16(c.V1 + 0x2, (ushort)(c.V0));
                                c.V1 = mem.ReadU32(c.SP + 0x28);
                                c.V0 = mem.ReadU16(c.S5 + 0x0);
                                c.A2 = c.S2;
                                mem.WriteU16(c.V1 + 0x4, (ushort)(c.V0));
                                c.A0 = mem.ReadU32(c.SP + 0x28);
                                c.S5 += 0x2;
                                c.RA = 0x801DA508;
                                SoTN_main.NormalColorCol(c, m);
                                // Some quads are forced to 0xff in all three colour bytes: quad 9
                                // at elapsed 0x24 to 0x25, quads 0xe and 0xf at 0x26 to 0x27, and
                                // quad 0xc at 0x28 to 0x29. Each range test subtracts the start,
                                // masks 16 bits and checks unsigned < 2, so a value below the
                                // start wraps high and fails.
                                c.V0 = c.S7 - 0x24;
                                c.V0 &= 0xffff;
                                c.V0 = ((uint)c.V0 < 0x2) ? 1u : 0u;
                                if (c.V0 == 0x0) {
                                    c.V0 = c.S4 << 0x10;
                                } else {
                                    c.V0 = c.S4 << 0x10;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V1 = 0x9;
                                    if (c.V0 != c.V1) {
                                        c.V0 = c.S7 - 0x26;
                                        goto checkSecondFlash;
                                    }
                                    c.V0 = c.S7 - 0x26;
                                    c.V0 = 0xff;
                                    mem.WriteU8(c.S2 + 0x2, (byte)(c.V0));
                                    mem.WriteU8(c.S2 + 0x1, (byte)(c.V0));
                                    mem.WriteU8(c.S2 + 0x0, (byte)(c.V0));
                                }
                                c.V0 = c.S7 - 0x26;
                            checkSecondFlash:
                                c.V0 &= 0xffff;
                                c.V0 = ((uint)c.V0 < 0x2) ? 1u : 0u;
                                if (c.V0 == 0x0) {
                                    c.V0 = c.S4 - 0xe;
                                } else {
                                    c.V0 = c.S4 - 0xe;
                                    c.V0 &= 0xffff;
                                    c.V0 = ((uint)c.V0 < 0x2) ? 1u : 0u;
                                    if (c.V0 == 0x0) {
                                        c.V0 = 0xff;
                                    } else {
                                        c.V0 = 0xff;
                                        mem.WriteU8(c.S2 + 0x2, (byte)(c.V0));
                                        mem.WriteU8(c.S2 + 0x1, (byte)(c.V0));
                                        mem.WriteU8(c.S2 + 0x0, (byte)(c.V0));
                                    }
                                }
                                c.V0 = c.S7 - 0x28;
                                c.V0 &= 0xffff;
                                c.V0 = ((uint)c.V0 < 0x2) ? 1u : 0u;
                                if (c.V0 == 0x0) {
                                    c.V0 = c.S4 << 0x10;
                                } else {
                                    c.V0 = c.S4 << 0x10;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V1 = 0xc;
                                    if (c.V0 != c.V1) {
                                        c.V0 = 0xff;
                                    } else {
                                        c.V0 = 0xff;
                                        mem.WriteU8(c.S2 + 0x2, (byte)(c.V0));
                                        mem.WriteU8(c.S2 + 0x1, (byte)(c.V0));
                                        mem.WriteU8(c.S2 + 0x0, (byte)(c.V0));
                                    }
                                }
                                // The projected x,y of the four outputs go to the record's corner
                                // fields: x at +0x8, +0x14, +0x20, +0x2c and y at +0xa, +0x16,
                                // +0x22, +0x2e. The output colour is copied into all four colour
                                // groups.
                                c.V0 = mem.ReadU32(c.SP + 0x38);
                                c.V0 = mem.ReadU16(c.V0 + 0x0);
                                mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                                c.V0 = mem.ReadU32(c.SP + 0x3c);
                                c.V0 = mem.ReadU16(c.V0 + 0x0);
                                mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                                c.V0 = mem.ReadU32(c.SP + 0x40);
                                c.V0 = mem.ReadU16(c.V0 + 0x0);
                                mem.WriteU16(c.S0 + 0x20, (ushort)(c.V0));
                                c.V0 = mem.ReadU32(c.SP + 0x44);
                                c.V0 = mem.ReadU16(c.V0 + 0x0);
                                mem.WriteU16(c.S0 + 0x2c, (ushort)(c.V0));
                                c.V0 = mem.ReadU32(c.SP + 0x38);
                                c.V0 = mem.ReadU16(c.V0 + 0x2);
                                mem.WriteU16(c.S0 + 0xa, (ushort)(c.V0));
                                c.V0 = mem.ReadU32(c.SP + 0x3c);
                                c.V0 = mem.ReadU16(c.V0 + 0x2);
                                mem.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
                                c.V0 = mem.ReadU32(c.SP + 0x40);
                                c.V0 = mem.ReadU16(c.V0 + 0x2);
                                mem.WriteU16(c.S0 + 0x22, (ushort)(c.V0));
                                c.V0 = mem.ReadU32(c.SP + 0x44);
                                c.V0 = mem.ReadU16(c.V0 + 0x2);
                                mem.WriteU16(c.S0 + 0x2e, (ushort)(c.V0));
                                c.V0 = mem.ReadU8(c.S2 + 0x0);
                                mem.WriteU8(c.S0 + 0x28, (byte)(c.V0));
                                mem.WriteU8(c.S0 + 0x1c, (byte)(c.V0));
                                mem.WriteU8(c.S0 + 0x10, (byte)(c.V0));
                                mem.WriteU8(c.S0 + 0x4, (byte)(c.V0));
                                c.V0 = mem.ReadU8(c.S2 + 0x1);
                                mem.WriteU8(c.S0 + 0x29, (byte)(c.V0));
                                mem.WriteU8(c.S0 + 0x1d, (byte)(c.V0));
                                mem.WriteU8(c.S0 + 0x11, (byte)(c.V0));
                                mem.WriteU8(c.S0 + 0x5, (byte)(c.V0));
                                c.V0 = mem.ReadU8(c.S2 + 0x2);
                                mem.WriteU8(c.S0 + 0x2a, (byte)(c.V0));
                                mem.WriteU8(c.S0 + 0x1e, (byte)(c.V0));
                                mem.WriteU8(c.S0 + 0x12, (byte)(c.V0));
                                mem.WriteU8(c.S0 + 0x6, (byte)(c.V0));
                                // +0x26 = base - 0xb when the RotAverage4 result is 0x100 or less,
                                // otherwise base - 0xd, where base is the u16 at 0x80097408. +0x32
                                // = 0x37 and +0x2b = 1 mark the record as drawn in this step.
                                c.V0 = ((int)c.S1 < 0x101) ? 1u : 0u;
                                if (c.V0 == 0x0) {
                                    c.V0 = 0x80090000;
                                    c.V0 = mem.ReadU16(c.V0 + 0x7408);
                                    c.V0 -= 0xd;
                                } else {
                                    c.V0 = 0x80090000;
                                    c.V0 = mem.ReadU16(c.V0 + 0x7408);
                                    c.V0 -= 0xb;
                                }
                                mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                                c.V1 = c.S4 + 0x1;
                                c.S4 = c.V1;
                                c.V0 = 0x37;
                                mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                                c.V0 = 0x1;
                                c.V1 <<= 16;
                                c.V1 = (uint)((int)c.V1 >> 16);
                                mem.WriteU8(c.S0 + 0x2b, (byte)(c.V0));
                                c.V0 = 0x10;
                                // The next link is read before the count test, so the 16th quad
                                // ends the loop even when more records follow; a zero link ends it
                                // earlier.
                                c.S0 = mem.ReadU32(c.S0 + 0x0);
                                if (c.V1 == c.V0) {
                                    goto primsDone;
                                }
                                if (c.S0 == 0x0) {
                                    break;
                                }
                                // S1 held the RotAverage4 result only for the depth choice and
                                // returns to 0 for the next quad's vertices.
                                c.S1 = 0x0;
                            }
                        }
                        c.S1 = 0x0;
                    }
                // primsDone does nothing more while the animation result in FP is nonzero. When it
                // is zero the dash begins: +0x84 = 0x80 calls, +0x2e and +0x82 rise by one, and
                // +0x50, +0x52, +0xa4, +0x83, +0x81 and +0xc are cleared.
                primsDone:
                    c.V0 = c.FP << 0x10;
                    if (c.V0 != 0x0) {
                        c.V0 = 0x80;
                        goto move;
                    }
                    c.V0 = 0x80;
                    c.V1 = mem.ReadU16(c.S3 + 0x2e);
                    mem.WriteU16(c.S3 + 0x84, (ushort)(c.V0));
                    c.V0 = mem.ReadU8(c.S3 + 0x82);
                    c.A0 = mem.ReadU16(c.S3 + 0x14);
                    mem.WriteU16(c.S3 + 0x50, (ushort)(0x0));
                    mem.WriteU16(c.S3 + 0x52, (ushort)(0x0));
                    mem.WriteU16(c.S3 + 0xa4, (ushort)(0x0));
                    mem.WriteU8(c.S3 + 0x83, (byte)(0x0));
                    mem.WriteU8(c.S3 + 0x81, (byte)(0x0));
                    mem.WriteU32(c.S3 + 0xc, (uint)(0x0));
                    c.V1 += 0x1;
                    c.V0 += 0x1;
                    mem.WriteU16(c.S3 + 0x2e, (ushort)(c.V1));
                    // The dash speed in +0x8 is 0xffff4000 (-0xc000) when +0x14 is nonzero and
                    // 0xc000 when it is zero.
                    if (c.A0 == 0x0) {
                        mem.WriteU8(c.S3 + 0x82, (byte)(c.V0));
                    } else {
                        mem.WriteU8(c.S3 + 0x82, (byte)(c.V0));
                        c.V0 = 0xffff0000;
                        c.V0 |= 0x4000;
                        goto storeVelocity;
                    }
                    c.V0 = 0xc000;
                storeVelocity:
                    mem.WriteU32(c.S3 + 0x8, (uint)(c.V0));
                    // The mask 0x1fffffff clears the top three bits of +0x34, the bits the record
                    // pass sets when it stops. S7 then staggers the records' +0x25 as 1, 3, 5 and
                    // so on, so they respawn one every two calls.
                    c.A1 = 0x1fff0000;
                    c.A1 |= 0xffff;
                    c.S7 = 0x1;
                    c.V1 = mem.ReadU32(c.S3 + 0x64);
                    c.A0 = 0x80080000;
                    c.A0 += 0x6fec;
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V1 = mem.ReadU32(c.S3 + 0x34);
                    c.S0 = c.V0 + c.A0;
                    c.V1 &= c.A1;
                    if (c.S0 == 0x0) {
                        mem.WriteU32(c.S3 + 0x34, (uint)(c.V1));
                        goto move;
                    }
                    mem.WriteU32(c.S3 + 0x34, (uint)(c.V1));
                    while (true) {
                        Interrupts.Poll(c, m);
                        mem.WriteU8(c.S0 + 0x25, (byte)(c.S7));
                        c.S0 = mem.ReadU32(c.S0);
                        if (c.S0 == 0x0) {
                            break;
                        }
                        c.S7 += 0x2;
                    }
                    c.S7 += 0x2;
                    goto move;
                }
                // Sub-step 1 is the dash, animated with 0x80182810. While +0x8 is nonzero it moves
                // toward zero by 0x600 per call: added when +0x14 is nonzero, subtracted when it
                // is zero. From ±0xc000 it reaches exactly zero after 32 calls and then stays
                // there.
                c.A0 = 0x80180000;
                c.A0 += 0x2810;
                c.A1 = c.S3;
                c.RA = 0x801DA7B4;
                AnimateEntity_no4(c, m);
                c.V1 = mem.ReadU32(c.S3 + 0x8);
                if (c.V1 != 0x0) {
                    c.V0 = mem.ReadU16(c.S3 + 0x14);
                    if (c.V0 != 0x0) {
                        c.V0 = c.V1 + 0x600;
                    } else {
                        c.V0 = c.V1 + 0x600;
                        c.V0 = c.V1 - 0x600;
                    }
                    mem.WriteU32(c.S3 + 0x8, (uint)(c.V0));
                }
                // +0x84 counts the 0x80 dash calls. At zero, +0x50 and +0x52 are cleared and +0x2e
                // and +0x82 both step up to 2. MoveEntity_no4 runs here and again at move, so the
                // entity is moved twice per dash call.
                c.V0 = mem.ReadU16(c.S3 + 0x84);
                c.V0 -= 0x1;
                mem.WriteU16(c.S3 + 0x84, (ushort)(c.V0));
                c.V0 <<= 16;
                if (c.V0 == 0x0) {
                    c.V0 = mem.ReadU16(c.S3 + 0x2e);
                    c.V1 = mem.ReadU8(c.S3 + 0x82);
                    mem.WriteU16(c.S3 + 0x50, (ushort)(0x0));
                    mem.WriteU16(c.S3 + 0x52, (ushort)(0x0));
                    c.V0 += 0x1;
                    c.V1 += 0x1;
                    mem.WriteU16(c.S3 + 0x2e, (ushort)(c.V0));
                    mem.WriteU8(c.S3 + 0x82, (byte)(c.V1));
                }
                c.A0 = c.S3;
                c.RA = 0x801DA820;
                MoveEntity_no4(c, m);
                goto move;
            // Sub-step 2: once the animation at 0x80182818 returns zero, SetStep_no4(1) is called,
            // +0x7e = 0xc00, and the next attack delay +0x84 = 0x80 + (rand() & 0x1f), giving 128
            // to 159 calls.
            attackEnd:
                c.A0 = 0x80180000;
                c.A0 += 0x2818;
                c.A1 = c.S3;
                c.RA = 0x801DA838;
                AnimateEntity_no4(c, m);
                if (c.V0 != 0x0) {
                    goto move;
                }
                c.A0 = 0x1;
                c.RA = 0x801DA848;
                SetStep_no4(c, m);
                c.V0 = 0xc00;
                mem.WriteU16(c.S3 + 0x7e, (ushort)(c.V0));
                c.RA = 0x801DA854;
                SoTN_main.rand(c, m);
                c.V0 &= 0x1f;
                c.V0 += 0x80;
                mem.WriteU16(c.S3 + 0x84, (ushort)(c.V0));
                goto move;
            // Step 4 uses the sub-step in +0x2e: 0 starts the cast, 1 waits for two suitable
            // records, 2 runs the effect, and other values only update particles. +0x56 is set to
            // 9 here and back to 0 once the records are placed; setHitbox reads it.
            LAB_801DA864:
                c.V1 = mem.ReadU16(c.S3 + 0x2e);
                c.V0 = 0x1;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
                    goto castWait;
                }
                c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
                if (c.V0 != 0x0) {
                    if (c.V1 == 0x0) {
                        c.V0 = 0x9;
                        goto beginCast;
                    }
                    c.V0 = 0x9;
                    goto updateParticles;
                }
                c.V0 = 0x2;
                if (c.V1 != c.V0) {
                    goto updateParticles;
                }
                goto castRun;
            beginCast:
                mem.WriteU16(c.S3 + 0x56, (ushort)(c.V0));
                c.V0 = 0x10;
                mem.WriteU16(c.S3 + 0x84, (ushort)(c.V0));
                // The function whose address is stored at 0x80040000 - 0x3824 is called with 0x733
                // here, and again with 0x6b0 when the two records are placed.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x733;
                c.RA = 0x801DA8C0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S3 + 0x2e);
                c.V0 += 0x1;
                goto storeSubStep;
            // secondPrimFound is reached from the second walk with FP already at 0. It stores the
            // second matching record in +0x94.
            secondPrimFound:
                Interrupts.Poll(c, m);
                mem.WriteU32(c.S3 + 0x94, (uint)(c.S1));
                goto primsPicked;
            // castWait first counts +0x84, 0x10 from beginCast, down to zero through
            // castCountdown, one per call.
            castWait:
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x84);
                if (c.V0 != 0x0) {
                    c.V1 = c.V0;
                    goto castCountdown;
                }
                c.V1 = c.V0;
                // Every record with +0x2b nonzero is marked +0x32 = 8. A second walk then takes
                // the first two records whose +0x32 is 8: the first into +0x90, the second into
                // +0x94. FP counts from 2 to 0; with fewer than two matches it stays nonzero and
                // the search repeats on the next call.
                c.V0 = mem.ReadU32(c.S3 + 0x64);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V0 = 0x80080000;
                c.V0 += 0x6fec;
                c.S1 = c.V1 + c.V0;
                if (c.S1 == 0x0) {
                    c.V1 = 0x8;
                } else {
                    c.V1 = 0x8;
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU8(c.S1 + 0x2b);
                        if (c.V0 != 0x0) {
                            mem.WriteU16(c.S1 + 0x32, (ushort)(c.V1));
                        }
                        c.S1 = mem.ReadU32(c.S1);
                    } while (c.S1 != 0x0);
                }
                c.V0 = mem.ReadU32(c.S3 + 0x64);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V0 = 0x80080000;
                c.V0 += 0x6fec;
                c.S1 = c.V1 + c.V0;
                if (c.S1 == 0x0) {
                    c.FP = 0x2;
                } else {
                    c.FP = 0x2;
                    c.V1 = 0x8;
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.S1 + 0x32);
                        if (c.V0 != c.V1) {
                            c.V0 = c.FP - 0x1;
                        } else {
                            c.V0 = c.FP - 0x1;
                            c.FP = c.V0;
                            c.V0 <<= 16;
                            if (c.V0 == 0x0) {
                                goto secondPrimFound;
                            }
                            mem.WriteU32(c.S3 + 0x90, (uint)(c.S1));
                        }
                        c.S1 = mem.ReadU32(c.S1);
                    } while (c.S1 != 0x0);
                }
            primsPicked:
                c.V0 = c.FP << 0x10;
                // With both records found, each is placed beside the entity as a quad, and FP
                // serves as their shared left x.
                if (c.V0 != 0x0) {
                    c.V0 = 0x4;
                    goto updateParticles;
                }
                // The record in +0x90 becomes a 0x10-wide quad from +0x2 - 7 (or - 9 when +0x14 is
                // nonzero), spanning +0x6 - 0x10 to +0x6 + 0x20, with 0x80 in every colour byte,
                // +0x7 = 4 and +0x2b = 2. Bytes +0xc/+0x24 get 0xa8 and +0x18/+0x30 get 0xb8,
                // swapped when +0x14 is nonzero.
                c.V0 = 0x4;
                c.S1 = mem.ReadU32(c.S3 + 0x90);
                mem.WriteU8(c.S1 + 0x7, (byte)(c.V0));
                c.V0 = mem.ReadU16(c.S3 + 0x14);
                if (c.V0 == 0x0) {
                    c.A1 = 0xb8;
                } else {
                    c.A1 = 0xb8;
                    c.V0 = mem.ReadU16(c.S3 + 0x2);
                    c.A0 = 0xa8;
                    c.FP = c.V0 - 0x9;
                    goto placePrims;
                }
                c.A1 = 0xa8;
                c.V0 = mem.ReadU16(c.S3 + 0x2);
                c.A0 = 0xb8;
                c.FP = c.V0 - 0x7;
            placePrims:
                c.V0 = c.FP + 0x10;
                mem.WriteU16(c.S1 + 0x20, (ushort)(c.FP));
                mem.WriteU16(c.S1 + 0x8, (ushort)(c.FP));
                mem.WriteU16(c.S1 + 0x2c, (ushort)(c.V0));
                mem.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S3 + 0x6);
                c.V0 -= 0x10;
                mem.WriteU16(c.S1 + 0x16, (ushort)(c.V0));
                mem.WriteU16(c.S1 + 0xa, (ushort)(c.V0));
                c.V1 = mem.ReadU16(c.S3 + 0x6);
                c.V0 = 0x80;
                mem.WriteU8(c.S1 + 0x28, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x1c, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x10, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x4, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x2a, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x1e, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x12, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x6, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x29, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x1d, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x11, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x5, (byte)(c.V0));
                c.V1 += 0x20;
                mem.WriteU16(c.S1 + 0x2e, (ushort)(c.V1));
                mem.WriteU16(c.S1 + 0x22, (ushort)(c.V1));
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU16(c.V0 + 0x7408);
                c.V1 = 0x33;
                // The first record gets +0x32 = 0x33 and the second 0x37. Both take +0x26 = base -
                // 0xd.
                mem.WriteU16(c.S1 + 0x32, (ushort)(c.V1));
                c.V0 -= 0xd;
                mem.WriteU16(c.S1 + 0x26, (ushort)(c.V0));
                // +0xe takes +0x6a when that is nonzero, otherwise +0x16. +0x1a = 0x13. Bytes
                // +0xd/+0x19 = 0x10 and +0x25/+0x31 = 0x40, a 0x30 span that matches the quad's
                // 0x30 height.
                c.V0 = mem.ReadU16(c.S3 + 0x6a);
                if (c.V0 != 0x0) {
                    c.V0 = mem.ReadU16(c.S3 + 0x6a);
                    mem.WriteU16(c.S1 + 0xe, (ushort)(c.V0));
                } else {
                    c.V0 = mem.ReadU16(c.S3 + 0x16);
                    mem.WriteU16(c.S1 + 0xe, (ushort)(c.V0));
                }
                c.V1 = c.FP + 0x10;
                c.V0 = 0x13;
                mem.WriteU16(c.S1 + 0x1a, (ushort)(c.V0));
                c.V0 = 0x10;
                mem.WriteU8(c.S1 + 0x19, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0xd, (byte)(c.V0));
                c.V0 = 0x40;
                mem.WriteU8(c.S1 + 0x31, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x25, (byte)(c.V0));
                c.V0 = 0x2;
                mem.WriteU8(c.S1 + 0x24, (byte)(c.A1));
                mem.WriteU8(c.S1 + 0xc, (byte)(c.A1));
                mem.WriteU8(c.S1 + 0x30, (byte)(c.A0));
                mem.WriteU8(c.S1 + 0x18, (byte)(c.A0));
                mem.WriteU8(c.S1 + 0x2b, (byte)(c.V0));
                // The second record gets the same x span but both y edges at +0x6 + 0x20, and all
                // four of +0xd, +0x19, +0x25 and +0x31 at 0x40. It therefore starts with zero
                // height, and castRun grows it upward while the first shrinks.
                c.S1 = mem.ReadU32(c.S3 + 0x94);
                c.V0 = 0x4;
                mem.WriteU8(c.S1 + 0x7, (byte)(c.V0));
                mem.WriteU16(c.S1 + 0x20, (ushort)(c.FP));
                mem.WriteU16(c.S1 + 0x8, (ushort)(c.FP));
                mem.WriteU16(c.S1 + 0x2c, (ushort)(c.V1));
                mem.WriteU16(c.S1 + 0x14, (ushort)(c.V1));
                c.V0 = mem.ReadU16(c.S3 + 0x6);
                c.V0 += 0x20;
                mem.WriteU16(c.S1 + 0x16, (ushort)(c.V0));
                mem.WriteU16(c.S1 + 0xa, (ushort)(c.V0));
                c.V1 = mem.ReadU16(c.S3 + 0x6);
                c.V0 = 0x80;
                mem.WriteU8(c.S1 + 0x28, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x1c, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x10, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x4, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x2a, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x1e, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x12, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x6, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x29, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x1d, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x11, (byte)(c.V0));
                c.V1 += 0x20;
                mem.WriteU16(c.S1 + 0x2e, (ushort)(c.V1));
                mem.WriteU16(c.S1 + 0x22, (ushort)(c.V1));
                mem.WriteU8(c.S1 + 0x5, (byte)(c.V0));
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU16(c.V0 + 0x7408);
                c.V1 = 0x37;
                mem.WriteU16(c.S1 + 0x32, (ushort)(c.V1));
                c.V0 -= 0xd;
                mem.WriteU16(c.S1 + 0x26, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S3 + 0x6a);
                if (c.V0 != 0x0) {
                    c.V0 = mem.ReadU16(c.S3 + 0x6a);
                    mem.WriteU16(c.S1 + 0xe, (ushort)(c.V0));
                } else {
                    c.V0 = mem.ReadU16(c.S3 + 0x16);
                    mem.WriteU16(c.S1 + 0xe, (ushort)(c.V0));
                }
                c.V0 = 0x13;
                mem.WriteU16(c.S1 + 0x1a, (ushort)(c.V0));
                c.V0 = 0x40;
                mem.WriteU8(c.S1 + 0x19, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0xd, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x31, (byte)(c.V0));
                mem.WriteU8(c.S1 + 0x25, (byte)(c.V0));
                c.V0 = 0x2;
                mem.WriteU8(c.S1 + 0x24, (byte)(c.A1));
                mem.WriteU8(c.S1 + 0xc, (byte)(c.A1));
                mem.WriteU8(c.S1 + 0x30, (byte)(c.A0));
                mem.WriteU8(c.S1 + 0x18, (byte)(c.A0));
                mem.WriteU8(c.S1 + 0x2b, (byte)(c.V0));
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x6b0;
                c.RA = 0x801DABCC;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S3 + 0x2e);
                mem.WriteU16(c.S3 + 0x56, (ushort)(0x0));
                c.V0 += 0x1;
            storeSubStep:
                mem.WriteU16(c.S3 + 0x2e, (ushort)(c.V0));
                goto updateParticles;
            castCountdown:
                c.V0 = c.V1 - 0x1;
                mem.WriteU16(c.S3 + 0x84, (ushort)(c.V0));
                goto updateParticles;
            // castRun takes FP = +0x84, which is 0 when castWait finishes and rises by one each
            // call. For the first 0x30 calls the first record's lower edge (+0x2e and +0x31) moves
            // up one per call, with +0x22 and +0x25 taking the previous value. From +0x6 + 0x20 it
            // meets the top edge +0x6 - 0x10 after 0x30 calls.
            castRun:
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0x84);
                c.V0 = ((int)c.V1 < 0x30) ? 1u : 0u;
                if (c.V0 == 0x0) {
                    c.FP = c.V1;
                } else {
                    c.FP = c.V1;
                    c.S1 = mem.ReadU32(c.S3 + 0x90);
                    c.V1 = mem.ReadU8(c.S1 + 0x31);
                    c.A0 = mem.ReadU16(c.S1 + 0x2e);
                    c.V0 = c.V1 + 0xff;
                    mem.WriteU8(c.S1 + 0x31, (byte)(c.V0));
                    c.V0 = c.A0 - 0x1;
                    mem.WriteU8(c.S1 + 0x25, (byte)(c.V1));
                    mem.WriteU16(c.S1 + 0x2e, (ushort)(c.V0));
                    mem.WriteU16(c.S1 + 0x22, (ushort)(c.A0));
                    goto updateSecondPrim;
                }
                c.V0 = 0x30;
                // At exactly 0x30, the collapsed first record gets +0x32 = 8, which makes it
                // eligible for the particle search below.
                if (c.V1 != c.V0) {
                    c.V0 = 0x8;
                } else {
                    c.V0 = 0x8;
                    c.S1 = mem.ReadU32(c.S3 + 0x90);
                    mem.WriteU16(c.S1 + 0x32, (ushort)(c.V0));
                }
            // The second record's upper edge (+0x16 with byte +0x19) rises one per call for the
            // first 0x30 calls, and the byte goes from 0x40 to 0x10. After that its top x values
            // +0x8 and +0x14 spread by one each per call instead.
            updateSecondPrim:
                c.S1 = mem.ReadU32(c.S3 + 0x94);
                c.V0 = c.FP << 0x10;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 0x30) ? 1u : 0u;
                if (c.V0 != 0x0) {
                    c.V1 = mem.ReadU8(c.S1 + 0x19);
                    c.A0 = mem.ReadU16(c.S1 + 0x16);
                    c.V0 = c.V1 + 0xff;
                    mem.WriteU8(c.S1 + 0x19, (byte)(c.V0));
                    c.V0 = c.A0 - 0x1;
                    mem.WriteU8(c.S1 + 0xd, (byte)(c.V1));
                    mem.WriteU16(c.S1 + 0x16, (ushort)(c.V0));
                    mem.WriteU16(c.S1 + 0xa, (ushort)(c.A0));
                } else {
                    c.V0 = mem.ReadU16(c.S1 + 0x8);
                    c.V1 = mem.ReadU16(c.S1 + 0x14);
                    c.V0 -= 0x1;
                    c.V1 += 0x1;
                    mem.WriteU16(c.S1 + 0x8, (ushort)(c.V0));
                    mem.WriteU16(c.S1 + 0x14, (ushort)(c.V1));
                }
                c.V0 = c.FP << 0x10;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 0x20) ? 1u : 0u;
                // For the first 0x20 calls the lower corners spread by one each, and their six
                // colour bytes drop by 4 from 0x80, reaching 0 at call 0x20. After that they stay
                // at 0, and the lower edge (+0x2e, +0x31) rises one per call.
                if (c.V0 != 0x0) {
                    c.A0 = mem.ReadU16(c.S1 + 0x20);
                    c.V1 = mem.ReadU16(c.S1 + 0x2c);
                    c.V0 = mem.ReadU8(c.S1 + 0x2a);
                    c.A0 -= 0x1;
                    c.V1 += 0x1;
                    c.V0 -= 0x4;
                    mem.WriteU16(c.S1 + 0x20, (ushort)(c.A0));
                    mem.WriteU16(c.S1 + 0x2c, (ushort)(c.V1));
                    mem.WriteU8(c.S1 + 0x2a, (byte)(c.V0));
                    mem.WriteU8(c.S1 + 0x29, (byte)(c.V0));
                    mem.WriteU8(c.S1 + 0x28, (byte)(c.V0));
                    mem.WriteU8(c.S1 + 0x1e, (byte)(c.V0));
                    mem.WriteU8(c.S1 + 0x1d, (byte)(c.V0));
                    mem.WriteU8(c.S1 + 0x1c, (byte)(c.V0));
                } else {
                    c.V1 = mem.ReadU8(c.S1 + 0x31);
                    c.A0 = mem.ReadU16(c.S1 + 0x2e);
                    mem.WriteU8(c.S1 + 0x2a, (byte)(0x0));
                    mem.WriteU8(c.S1 + 0x29, (byte)(0x0));
                    mem.WriteU8(c.S1 + 0x28, (byte)(0x0));
                    mem.WriteU8(c.S1 + 0x1e, (byte)(0x0));
                    mem.WriteU8(c.S1 + 0x1d, (byte)(0x0));
                    mem.WriteU8(c.S1 + 0x1c, (byte)(0x0));
                    c.V0 = c.V1 + 0xff;
                    mem.WriteU8(c.S1 + 0x31, (byte)(c.V0));
                    c.V0 = c.A0 - 0x1;
                    mem.WriteU8(c.S1 + 0x25, (byte)(c.V1));
                    mem.WriteU16(c.S1 + 0x2e, (ushort)(c.V0));
                    mem.WriteU16(c.S1 + 0x22, (ushort)(c.A0));
                }
                // While +0x84 is below 0x40, one particle per call starts from the first record
                // with +0x32 == 8 that either has +0x2b set or is parked with +0x25 == 0xff. The
                // break after a launch keeps it to one per call.
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x84);
                c.V0 = ((int)c.V0 < 0x40) ? 1u : 0u;
                if (c.V0 != 0x0) {
                    c.V0 = mem.ReadU32(c.S3 + 0x64);
                    c.V1 = c.V0 << 1;
                    c.V1 += c.V0;
                    c.V1 <<= 2;
                    c.V1 += c.V0;
                    c.V1 <<= 2;
                    c.V0 = 0x80080000;
                    c.V0 += 0x6fec;
                    c.S0 = c.V1 + c.V0;
                    if (c.S0 != 0x0) {
                        c.S2 = 0x40;
                        c.S4 = 0xc0;
                        do {
                            Interrupts.Poll(c, m);
                            c.V1 = mem.ReadU16(c.S0 + 0x32);
                            c.V0 = 0x8;
                            if (c.V1 == c.V0) {
                                c.V0 = mem.ReadU8(c.S0 + 0x2b);
                                if (c.V0 != 0x0) {
                                    c.V0 = 0xff;
                                } else {
                                    c.V0 = 0xff;
                                    c.V1 = mem.ReadU8(c.S0 + 0x25);
                                    if (c.V1 != c.V0) {
                                        goto nextCastPrim;
                                    }
                                }
                                // x = the midpoint of the second record's +0x8 and +0x20, plus
                                // S5+0xa, plus Random_no4's value times the width / 512. The width
                                // is (+0x2c + +0x14) - (+0x20 + +0x8). The midpoint adds the sign
                                // bit before shifting, and the product adds 0x1ff when negative,
                                // so both divide toward zero. Example: width 0x20 and value 0x80
                                // give 0x1000 / 512 = 8.
                                c.RA = 0x801DADA4;
                                Random_no4(c, m);
                                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x2c);
                                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x14);
                                c.V1 += c.A0;
                                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x20);
                                c.A1 = (uint)(short)mem.ReadU16(c.S1 + 0x8);
                                c.V1 -= c.A0;
                                c.V1 -= c.A1;
                                long signedProduct = (long)(int)c.V0 * (long)(int)c.V1;
                                c.LO = (uint)signedProduct;
                                c.HI = (uint)(signedProduct >> 32);
                                c.A0 += c.A1;
                                c.V0 = c.A0 >> 0x1f;
                                c.A0 += c.V0;
                                c.V0 = mem.ReadU16(c.S5 + 0xa);
                                c.A0 = (uint)((int)c.A0 >> 1);
                                c.V1 = c.LO;
                                if ((int)c.V1 >= 0) {
                                    c.A0 += c.V0;
                                } else {
                                    c.A0 += c.V0;
                                    c.V1 += 0x1ff;
                                }
                                c.V0 = (uint)((int)c.V1 >> 9);
                                c.V0 += c.A0;
                                mem.WriteU16(c.S0 + 0xe, (ushort)(c.V0));
                                // y = the midpoint of the second record's +0x22 and +0x16, plus
                                // S5+0xe. The particle gets +0x2b = 4, +0x24 = +0x30 = 0, colour
                                // 0x40/0x40/0xc0 in every group, +0x32 = 0x37 and +0x26 = base -
                                // 0xd.
                                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x22);
                                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x16);
                                c.A1 = mem.ReadU16(c.S5 + 0xe);
                                c.V0 = 0x4;
                                mem.WriteU8(c.S0 + 0x2b, (byte)(c.V0));
                                mem.WriteU8(c.S0 + 0x24, (byte)(0x0));
                                mem.WriteU8(c.S0 + 0x30, (byte)(0x0));
                                mem.WriteU8(c.S0 + 0x4, (byte)(c.S2));
                                mem.WriteU8(c.S0 + 0x5, (byte)(c.S2));
                                mem.WriteU8(c.S0 + 0x6, (byte)(c.S4));
                                mem.WriteU8(c.S0 + 0x10, (byte)(c.S2));
                                mem.WriteU8(c.S0 + 0x11, (byte)(c.S2));
                                mem.WriteU8(c.S0 + 0x12, (byte)(c.S4));
                                mem.WriteU8(c.S0 + 0x1c, (byte)(c.S2));
                                mem.WriteU8(c.S0 + 0x1d, (byte)(c.S2));
                                mem.WriteU8(c.S0 + 0x1e, (byte)(c.S4));
                                mem.WriteU8(c.S0 + 0x28, (byte)(c.S2));
                                mem.WriteU8(c.S0 + 0x29, (byte)(c.S2));
                                mem.WriteU8(c.S0 + 0x2a, (byte)(c.S4));
                                c.V1 += c.A0;
                                c.V0 = c.V1 >> 0x1f;
                                c.V1 += c.V0;
                                c.V1 = (uint)((int)c.V1 >> 1);
                                c.V1 += c.A1;
                                mem.WriteU16(c.S0 + 0x1a, (ushort)(c.V1));
                                c.V1 = 0x80090000;
                                c.V1 = mem.ReadU16(c.V1 + 0x7408);
                                c.V0 = 0x37;
                                mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                                c.V1 -= 0xd;
                                mem.WriteU16(c.S0 + 0x26, (ushort)(c.V1));
                                break;
                            }
                        nextCastPrim:
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.S0 != 0x0);
                    }
                }
                // +0x84 rises once per call. When it reaches 0x51 (0x51 calls into castRun), the
                // entity is passed to DestroyEntity_no4, and the particle update below still runs
                // for that call.
                c.V0 = mem.ReadU16(c.S3 + 0x84);
                c.V0 += 0x1;
                mem.WriteU16(c.S3 + 0x84, (ushort)(c.V0));
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 0x51) ? 1u : 0u;
                if (c.V0 == 0x0) {
                    c.A0 = c.S3;
                    c.RA = 0x801DAEB4;
                    DestroyEntity_no4(c, m);
                }
            // updateParticles ends every step-4 path. Each record with +0x2b == 4 has 0x20000
            // taken from +0x18, goes through func_us_801D9560, and fades by 2/2/6 per call.
            updateParticles:
                c.V0 = mem.ReadU32(c.S3 + 0x64);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V0 = 0x80080000;
                c.V0 += 0x6fec;
                c.S0 = c.V1 + c.V0;
                // A zero list head skips the update and goes straight to setHitbox.
                if (c.S0 == 0x0) {
                    goto setHitbox;
                }
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU8(c.S0 + 0x2b);
                    c.V0 = 0x4;
                    if (c.V1 != c.V0) {
                        c.V1 = 0xfffe0000;
                    } else {
                        c.V1 = 0xfffe0000;
                        c.A0 = c.S0;
                        // Adding 0xfffe0000 wraps around to subtracting 0x20000. The record then
                        // passes through func_us_801D9560 after the move and before the fade.
                        c.V0 = mem.ReadU32(c.S0 + 0x18);
                        c.V0 += c.V1;
                        mem.WriteU32(c.S0 + 0x18, (uint)(c.V0));
                        c.RA = 0x801DAF0C;
                        func_us_801D9560(c, m);
                        c.V0 = mem.ReadU8(c.S0 + 0x28);
                        c.V1 = mem.ReadU8(c.S0 + 0x29);
                        c.A0 = mem.ReadU8(c.S0 + 0x2a);
                        c.V0 -= 0x2;
                        c.V1 -= 0x2;
                        mem.WriteU8(c.S0 + 0x4, (byte)(c.V0));
                        c.A1 = mem.ReadU8(c.S0 + 0x4);
                        c.A0 -= 0x6;
                        mem.WriteU8(c.S0 + 0x28, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x1c, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x10, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x29, (byte)(c.V1));
                        mem.WriteU8(c.S0 + 0x1d, (byte)(c.V1));
                        mem.WriteU8(c.S0 + 0x11, (byte)(c.V1));
                        mem.WriteU8(c.S0 + 0x5, (byte)(c.V1));
                        mem.WriteU8(c.S0 + 0x2a, (byte)(c.A0));
                        mem.WriteU8(c.S0 + 0x1e, (byte)(c.A0));
                        mem.WriteU8(c.S0 + 0x12, (byte)(c.A0));
                        // From 0x40/0x40/0xc0 all three bytes reach zero on the 32nd call. When
                        // the first byte +0x4 is zero, +0x32 goes back to 8, so the record can be
                        // launched again. Both paths write the new third byte into +0x6.
                        if (c.A1 != 0x0) {
                            mem.WriteU8(c.S0 + 0x6, (byte)(c.A0));
                        } else {
                            mem.WriteU8(c.S0 + 0x6, (byte)(c.A0));
                            c.V0 = 0x8;
                            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                        }
                    }
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0x0);
                goto setHitbox;
            // Step 5 animates with 0x801827f0, as step 1 does. Sub-step 0 walks +0xc to zero as
            // step 3 does and counts +0x8a to 0x41, which is 65 calls since storeStep cleared it.
            // It then resets +0x8a, sets +0x9c = rand() & 3, plays 0x6ae and moves to sub-step 1.
            LAB_801DAF7C:
                c.A0 = 0x80180000;
                c.A0 += 0x27f0;
                c.A1 = c.S3;
                c.RA = 0x801DAF8C;
                AnimateEntity_no4(c, m);
                c.V1 = mem.ReadU16(c.S3 + 0x2e);
                if (c.V1 == 0x0) {
                    c.V0 = 0x1;
                } else {
                    c.V0 = 0x1;
                    if (c.V1 != c.V0) {
                        goto move;
                    }
                    goto spawnShards;
                }
                c.V0 = mem.ReadU32(c.S3 + 0xc);
                if ((int)c.V0 < 0) {
                    c.V0 += 0x200;
                } else {
                    if ((int)c.V0 <= 0) {
                        c.V0 -= 0x200;
                        goto slowDown;
                    }
                    c.V0 -= 0x200;
                }
                mem.WriteU32(c.S3 + 0xc, (uint)(c.V0));
            slowDown:
                c.V0 = mem.ReadU16(c.S3 + 0x8a);
                c.V0 += 0x1;
                mem.WriteU16(c.S3 + 0x8a, (ushort)(c.V0));
                c.V0 &= 0xffff;
                c.V0 = ((uint)c.V0 < 0x41) ? 1u : 0u;
                if (c.V0 != 0x0) {
                    goto move;
                }
                mem.WriteU16(c.S3 + 0x8a, (ushort)(0x0));
                c.RA = 0x801DAFF8;
                SoTN_main.rand(c, m);
                c.A0 = 0x6ae;
                c.V0 &= 0x3;
                mem.WriteU16(c.S3 + 0x9c, (ushort)(c.V0));
                c.RA = 0x801DB008;
                PlaySfxPositional_no4(c, m);
                c.V0 = mem.ReadU16(c.S3 + 0x2e);
                c.V0 += 0x1;
                mem.WriteU16(c.S3 + 0x2e, (ushort)(c.V0));
                goto move;
            // In sub-step 1, +0x8a is 1 on the first call and equals the sub-step held in V1, so
            // three entities are made only then. Each comes from the code at 0x801CE278 with
            // A0..A1 = 0x8007a958..0x8007c0d8. A zero result skips that entity, but it still
            // counts as one of the three attempts.
            spawnShards:
                c.V0 = mem.ReadU16(c.S3 + 0x8a);
                c.V0 += 0x1;
                mem.WriteU16(c.S3 + 0x8a, (ushort)(c.V0));
                c.V0 &= 0xffff;
                if (c.V0 == c.V1) {
                    c.FP = mem.ReadU16(c.S3 + 0x9c);
                    c.S1 = 0x0;
                    c.S0 = 0x80080000;
                    c.S0 -= 0x56a8;
                    c.S4 = 0x80180000;
                    c.S4 += 0x2a54;
                    c.A0 = c.S0;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.A1 = c.S0 + 0x1780;
                        c.RA = 0x801DB05C;
                        // Each nonzero result is created with 0x47. Its +0x2 and +0x6 get shorts
                        // added from the paired four-entry tables at 0x80182a54 and 0x80182a5c,
                        // starting at +0x9c and wrapping. Example: +0x9c = 3 uses entries 3, 0, 1.
                        // Each also gets its attempt number in +0x30 and this entity's address in
                        // +0x8c.
                        Dispatcher.Call(c, m, 0x801CE278);
                        c.S2 = c.V0;
                        if (c.S2 == 0x0) {
                            c.V0 = c.S1 + 0x1;
                        } else {
                            c.V0 = c.S1 + 0x1;
                            c.A0 = 0x47;
                            c.A1 = c.S2;
                            c.RA = 0x801DB074;
                            CreateEntityFromCurrentEntity_no4(c, m);
                            // FP * 2, computed by shifting left 16 and arithmetically right 15,
                            // indexes both short tables. FP then advances modulo 4, which keeps
                            // every read inside the four entries.
                            c.A0 = c.FP << 0x10;
                            c.A0 = (uint)((int)c.A0 >> 15);
                            c.V1 = c.A0 + c.S4;
                            c.V0 = mem.ReadU16(c.S2 + 0x2);
                            c.V1 = mem.ReadU16(c.V1 + 0x0);
                            c.V0 += c.V1;
                            c.V1 = c.FP + 0x1;
                            mem.WriteU16(c.S2 + 0x2, (ushort)(c.V0));
                            c.V0 = mem.ReadU16(c.S2 + 0x6);
                            c.At = 0x80180000;
                            c.At += c.A0;
                            c.A0 = mem.ReadU16(c.At + 0x2a5c);
                            c.FP = c.V1 & 0x3;
                            mem.WriteU16(c.S2 + 0x30, (ushort)(c.S1));
                            mem.WriteU32(c.S2 + 0x8c, (uint)(c.S3));
                            c.V0 += c.A0;
                            mem.WriteU16(c.S2 + 0x6, (ushort)(c.V0));
                            c.V0 = c.S1 + 0x1;
                        }
                        c.S1 = c.V0;
                        c.V0 <<= 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < 0x3) ? 1u : 0u;
                        if (c.V0 == 0x0) {
                            break;
                        }
                        c.A0 = c.S0;
                    }
                    c.A0 = c.S0;
                }
                // When +0x8a reaches 0x40, the next attack delay is set to 0x80 + (rand() & 0x1f),
                // and SetStep_no4(1) returns the entity to step 1.
                c.V0 = mem.ReadU16(c.S3 + 0x8a);
                c.V0 = ((uint)c.V0 < 0x40) ? 1u : 0u;
                if (c.V0 == 0x0) {
                    c.RA = 0x801DB0F4;
                    SoTN_main.rand(c, m);
                    c.V0 &= 0x1f;
                    c.V0 += 0x80;
                    mem.WriteU16(c.S3 + 0x84, (ushort)(c.V0));
                    c.A0 = 0x1;
                    c.RA = 0x801DB108;
                    SetStep_no4(c, m);
                }
            // move: every step-3 and step-5 path ends with one more MoveEntity_no4 call before
            // setHitbox.
            move:
                c.RA = 0x801DB110;
                MoveEntity_no4(c, m);
            }
        // setHitbox: when +0x56 is in 0xa..0x11 (subtract 0xa, then unsigned < 8), the fields
        // become +0x46 = 6, +0x47 = 0xc, +0x10 = 4 and +0x12 = 0. Otherwise they become 4, 0x14, 0
        // and 0xc. Example: +0x56 = 9 becomes 0xffffffff after the subtraction and takes the
        // second set.
        setHitbox:
            c.V0 = mem.ReadU16(c.S3 + 0x56);
            c.V0 -= 0xa;
            c.V0 = ((uint)c.V0 < 0x8) ? 1u : 0u;
            if (c.V0 == 0x0) {
                c.V0 = 0x6;
            } else {
                c.V0 = 0x6;
                mem.WriteU8(c.S3 + 0x46, (byte)(c.V0));
                c.V0 = 0xc;
                mem.WriteU8(c.S3 + 0x47, (byte)(c.V0));
                c.V0 = 0x4;
                mem.WriteU16(c.S3 + 0x10, (ushort)(c.V0));
                mem.WriteU16(c.S3 + 0x12, (ushort)(0x0));
                goto epilogue;
            }
            c.V0 = 0x4;
            mem.WriteU8(c.S3 + 0x46, (byte)(c.V0));
            c.V0 = 0x14;
            mem.WriteU8(c.S3 + 0x47, (byte)(c.V0));
            c.V0 = 0xc;
            mem.WriteU16(c.S3 + 0x10, (ushort)(0x0));
            mem.WriteU16(c.S3 + 0x12, (ushort)(c.V0));
        // Restores the registers saved on entry and releases the 0xb0-byte frame. S3 gets the
        // caller's value back, so the entity pointer does not survive in S3 for the caller.
        epilogue:
            c.RA = mem.ReadU32(c.SP + 0xac);
            c.FP = mem.ReadU32(c.SP + 0xa8);
            c.S7 = mem.ReadU32(c.SP + 0xa4);
            c.S6 = mem.ReadU32(c.SP + 0xa0);
            c.S5 = mem.ReadU32(c.SP + 0x9c);
            c.S4 = mem.ReadU32(c.SP + 0x98);
            c.S3 = mem.ReadU32(c.SP + 0x94);
            c.S2 = mem.ReadU32(c.SP + 0x90);
            c.S1 = mem.ReadU32(c.SP + 0x8c);
            c.S0 = mem.ReadU32(c.SP + 0x88);
            c.SP += 0xb0;
            return;
        // This block works on the entity in S1 and ends at shortEpilogue. It requests a record
        // list with A0 = 3 and A1 = 8, and stops without further action on a result of -1.
        LAB_801DB774:
            c.A0 = 0x3;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x8;
            c.RA = 0x801DB78C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xffffffff;
            if (c.S2 == c.V0) {
                goto shortEpilogue;
            }
            c.A1 = 0x80080000;
            c.A1 -= 0x3f28;
            c.A0 = c.S1;
            c.RA = 0x801DB7B0;
            Dispatcher.Call(c, m, 0x801CE278);
            // It then asks the code at 0x801CE278 for an entity in 0x8007a958..0x8007c0d8. A zero
            // result ends the block, but the record list has already been obtained at that point.
            c.S3 = c.V0;
            if (c.S3 == 0x0) {
                c.A0 = 0x48;
                goto shortEpilogue;
            }
            c.A0 = 0x48;
            c.A1 = c.S3;
            c.RA = 0x801DB7C4;
            CreateEntityFromCurrentEntity_no4(c, m);
            // After entity 0x48 is created, the two are linked: S1+0x60 points to the new entity,
            // whose +0x60 and +0x5c point back. A0 for InitializeEntity_no4 (0x80180c7c) is loaded
            // before these writes, which do not touch it.
            c.A0 = 0x80180000;
            c.A0 += 0xc7c;
            mem.WriteU32(c.S1 + 0x60, (uint)(c.S3));
            mem.WriteU32(c.S3 + 0x60, (uint)(c.S1));
            mem.WriteU32(c.S3 + 0x5c, (uint)(c.S1));
            c.RA = 0x801DB7DC;
            InitializeEntity_no4(c, m);
            c.V0 = c.S2 << 0x1;
            c.V0 += c.S2;
            c.V0 <<= 0x2;
            c.V0 += c.S2;
            c.V0 <<= 0x2;
            c.V1 = 0x80080000;
            c.V1 += 0x6fec;
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S1 + 0x34);
            c.V1 = 0x800000;
            // S1 gets +0x64 = the list index and +0x3c = 0, and bit 0x800000 of +0x34 is set.
            // Every record gets +0x32 = 8. S1 then gets +0x82 = 0x1200, +0x7c/+0x7e/+0x80/+0x84 =
            // 0, and bytes +0x88..+0x8a = 0x10.
            mem.WriteU32(c.S1 + 0x64, (uint)(c.S2));
            mem.WriteU16(c.S1 + 0x3c, (ushort)(0x0));
            c.V0 |= c.V1;
            if (c.S0 == 0x0) {
                mem.WriteU32(c.S1 + 0x34, (uint)(c.V0));
            } else {
                mem.WriteU32(c.S1 + 0x34, (uint)(c.V0));
                c.V0 = 0x8;
                do {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0x0);
            }
            c.V0 = 0x1200;
            mem.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
            c.V0 = 0x10;
            mem.WriteU16(c.S1 + 0x7c, (ushort)(0x0));
            mem.WriteU16(c.S1 + 0x7e, (ushort)(0x0));
            mem.WriteU16(c.S1 + 0x80, (ushort)(0x0));
            mem.WriteU16(c.S1 + 0x84, (ushort)(0x0));
            mem.WriteU8(c.S1 + 0x88, (byte)(c.V0));
            mem.WriteU8(c.S1 + 0x89, (byte)(c.V0));
            mem.WriteU8(c.S1 + 0x8a, (byte)(c.V0));
            goto setRotation;
        // In the grow phase on S1, each call adds 1 to +0x84, 0x20 to +0x7c and 0x78 to +0x80,
        // subtracts 0x80 from +0x82, and raises bytes +0x88/+0x89/+0x8a by 1/3/7. After 17 calls
        // those bytes are 0x21, 0x43, 0x87.
        LAB_801DB85C:
            c.A0 = mem.ReadU16(c.S1 + 0x84);
            c.V0 = mem.ReadU16(c.S1 + 0x7c);
            c.V1 = mem.ReadU16(c.S1 + 0x82);
            c.A0 += 0x1;
            c.V0 += 0x20;
            c.V1 -= 0x80;
            mem.WriteU16(c.S1 + 0x84, (ushort)(c.A0));
            c.A0 &= 0xffff;
            mem.WriteU16(c.S1 + 0x7c, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 0x80);
            c.A0 = ((uint)c.A0 < 0x11) ? 1u : 0u;
            mem.WriteU16(c.S1 + 0x82, (ushort)(c.V1));
            c.V1 = mem.ReadU8(c.S1 + 0x88);
            c.V0 += 0x78;
            mem.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
            c.V0 = mem.ReadU8(c.S1 + 0x89);
            c.V1 += 0x1;
            mem.WriteU8(c.S1 + 0x88, (byte)(c.V1));
            c.V1 = mem.ReadU8(c.S1 + 0x8a);
            c.V0 += 0x3;
            c.V1 += 0x7;
            mem.WriteU8(c.S1 + 0x89, (byte)(c.V0));
            // On the 17th call (+0x84 = 0x11), +0x3c = 0xe and +0x2c advances. +0x84 becomes +0x30
            // * 24 + 0x20, computed as ((x*2 + x) << 3), as the wait for the next phase. Example:
            // +0x30 = 2 gives 0x50 calls.
            if (c.A0 != 0x0) {
                mem.WriteU8(c.S1 + 0x8a, (byte)(c.V1));
            } else {
                mem.WriteU8(c.S1 + 0x8a, (byte)(c.V1));
                c.V0 = 0xe;
                mem.WriteU16(c.S1 + 0x3c, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S1 + 0x2c);
                c.V1 = mem.ReadU16(c.S1 + 0x30);
                c.V0 += 0x1;
                mem.WriteU16(c.S1 + 0x2c, (ushort)(c.V0));
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 3;
                c.V0 += 0x20;
                mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
            }
            c.A0 = c.S1;
            goto updateOrbs;
        // In the wait phase, +0x7c keeps rising by 0x20 while +0x84 counts down. At zero, +0x2c
        // advances and +0x86 = the GetAngleBetweenEntities_no4 result for S1 and 0x800733d8, minus
        // 0x400, kept to 12 bits. Example: 0x200 gives 0xe00.
        LAB_801DB8F0:
            c.V1 = mem.ReadU16(c.S1 + 0x84);
            c.V0 = mem.ReadU16(c.S1 + 0x7c);
            c.V1 -= 0x1;
            c.V0 += 0x20;
            mem.WriteU16(c.S1 + 0x84, (ushort)(c.V1));
            c.V1 &= 0xffff;
            if (c.V1 != 0x0) {
                mem.WriteU16(c.S1 + 0x7c, (ushort)(c.V0));
            } else {
                mem.WriteU16(c.S1 + 0x7c, (ushort)(c.V0));
                c.A0 = c.S1;
                c.V0 = mem.ReadU16(c.S1 + 0x2c);
                c.A1 = 0x80070000;
                c.A1 += 0x33d8;
                mem.WriteU16(c.S1 + 0x84, (ushort)(0x0));
                c.V0 += 0x1;
                mem.WriteU16(c.S1 + 0x2c, (ushort)(c.V0));
                c.RA = 0x801DB930;
                GetAngleBetweenEntities_no4(c, m);
                c.V0 -= 0x400;
                c.V0 &= 0xfff;
                mem.WriteU16(c.S1 + 0x86, (ushort)(c.V0));
            }
            c.A0 = c.S1;
            goto updateOrbs;
        // In the turn phase, GetNormalizedAngle_no4 runs with A0 = 0x40, A1 = +0x7e and A2 =
        // +0x86, and its result replaces +0x7e. When the low 16 bits of the result equal +0x86,
        // +0x2c advances, sound 0x6a4 plays, +0x84 = 8, and 0x400 is added back to +0x86.
        LAB_801DB944:
            c.A0 = 0x40;
            c.A1 = mem.ReadU16(c.S1 + 0x7e);
            c.V0 = mem.ReadU16(c.S1 + 0x7c);
            c.A2 = mem.ReadU16(c.S1 + 0x86);
            c.V0 += 0x20;
            mem.WriteU16(c.S1 + 0x7c, (ushort)(c.V0));
            c.RA = 0x801DB960;
            GetNormalizedAngle_no4(c, m);
            c.S2 = c.V0;
            c.V1 = mem.ReadU16(c.S1 + 0x86);
            c.V0 = c.S2 & 0xffff;
            if (c.V1 != c.V0) {
                mem.WriteU16(c.S1 + 0x7e, (ushort)(c.S2));
            } else {
                mem.WriteU16(c.S1 + 0x7e, (ushort)(c.S2));
                c.V0 = mem.ReadU16(c.S1 + 0x2c);
                c.A0 = 0x6a4;
                c.V0 += 0x1;
                mem.WriteU16(c.S1 + 0x2c, (ushort)(c.V0));
                c.RA = 0x801DB988;
                PlaySfxPositional_no4(c, m);
                c.V0 = mem.ReadU16(c.S1 + 0x86);
                c.V1 = 0x8;
                mem.WriteU16(c.S1 + 0x84, (ushort)(c.V1));
                c.V0 += 0x400;
                mem.WriteU16(c.S1 + 0x86, (ushort)(c.V0));
            }
            c.A0 = c.S1;
            goto updateOrbs;
        // The launch phase waits for +0x84 (8) to count down. After that, each call passes +0x86
        // and 0x600 to UnkEntityFunc0_no4 and then calls MoveEntity_no4 on S1. Nothing in this
        // block advances +0x2c.
        LAB_801DB9A4:
            c.V0 = mem.ReadU16(c.S1 + 0x7c);
            c.V1 = mem.ReadU16(c.S1 + 0x84);
            c.V0 += 0x20;
            if (c.V1 != 0x0) {
                mem.WriteU16(c.S1 + 0x7c, (ushort)(c.V0));
            } else {
                mem.WriteU16(c.S1 + 0x7c, (ushort)(c.V0));
                c.A0 = mem.ReadU16(c.S1 + 0x86);
                c.A1 = 0x600;
                c.RA = 0x801DB9C4;
                UnkEntityFunc0_no4(c, m);
                c.A0 = c.S1;
                c.RA = 0x801DB9CC;
                MoveEntity_no4(c, m);
                c.A0 = c.S1;
                goto updateOrbs;
            }
            c.V0 = mem.ReadU16(c.S1 + 0x84);
            c.V0 -= 0x1;
            mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
            c.A0 = c.S1;
            goto updateOrbs;
        // The burst phase raises +0x84 first, so the length multiplier is 1 on the first call;
        // reaching 0x20 destroys S1. Bytes +0x88/+0x89/+0x8a fall by 1/2/4, since adding 0xfe or
        // 0xfc wraps around in a byte. func_us_801DB1E8 runs before the records are moved.
        LAB_801DB9EC:
            c.V0 = mem.ReadU16(c.S1 + 0x84);
            c.V0 += 0x1;
            mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
            c.V0 &= 0xffff;
            c.V0 = ((uint)c.V0 < 0x20) ? 1u : 0u;
            if (c.V0 == 0x0) {
                c.S2 = 0x0;
                goto destroySelf;
            }
            c.S2 = 0x0;
            c.A0 = c.S1;
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            c.A1 = mem.ReadU8(c.S1 + 0x88);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6fec;
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU8(c.S1 + 0x89);
            c.V1 = mem.ReadU8(c.S1 + 0x8a);
            c.A1 -= 0x1;
            mem.WriteU8(c.S1 + 0x88, (byte)(c.A1));
            c.V0 += 0xfe;
            c.V1 += 0xfc;
            mem.WriteU8(c.S1 + 0x89, (byte)(c.V0));
            mem.WriteU8(c.S1 + 0x8a, (byte)(c.V1));
            c.RA = 0x801DBA5C;
            func_us_801DB1E8(c, m);
            // With no records, the block still ends through setRotation, having already run
            // func_us_801DB1E8.
            if (c.S0 == 0x0) {
                goto setRotation;
            }
            c.S4 = 0x80180000;
            c.S4 += 0x2af0;
            // For record n: angle = (+0x86 + the short at 0x80182af0 + 2n) & 0xfff, and length =
            // the short at 0x80182b00 + 2n times +0x84. Both go to UnkEntityFunc0_no4. The 16-bit
            // values then at S1+0xa and S1+0xe are added to the record's four x and four y fields.
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = c.S2 & 0xffff;
                c.V1 <<= 1;
                c.At = 0x80180000;
                c.At += c.V1;
                c.A0 = (uint)(short)mem.ReadU16(c.At + 0x2b00);
                c.V0 = mem.ReadU16(c.S1 + 0x84);
                long radiusProduct = (long)(int)c.A0 * (long)(int)c.V0;
                c.LO = (uint)radiusProduct;
                c.HI = (uint)(radiusProduct >> 32);
                c.V1 += c.S4;
                c.A0 = mem.ReadU16(c.S1 + 0x86);
                c.V0 = (uint)(short)mem.ReadU16(c.V1 + 0x0);
                c.A0 += c.V0;
                c.A1 = c.LO;
                c.A0 &= 0xfff;
                c.RA = 0x801DBAAC;
                UnkEntityFunc0_no4(c, m);
                c.A0 = mem.ReadU16(c.S1 + 0xa);
                c.V0 = mem.ReadU16(c.S0 + 0x8);
                c.V1 = mem.ReadU16(c.S0 + 0x14);
                c.V0 += c.A0;
                mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 0x20);
                c.V1 += c.A0;
                mem.WriteU16(c.S0 + 0x14, (ushort)(c.V1));
                c.V1 = mem.ReadU16(c.S0 + 0x2c);
                c.V0 += c.A0;
                c.V1 += c.A0;
                mem.WriteU16(c.S0 + 0x20, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 0x2c, (ushort)(c.V1));
                c.A0 = mem.ReadU16(c.S1 + 0xe);
                c.V0 = mem.ReadU16(c.S0 + 0xa);
                c.V1 = mem.ReadU16(c.S0 + 0x16);
                c.V0 += c.A0;
                mem.WriteU16(c.S0 + 0xa, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 0x22);
                c.V1 += c.A0;
                mem.WriteU16(c.S0 + 0x16, (ushort)(c.V1));
                c.V1 = mem.ReadU16(c.S0 + 0x2e);
                c.V0 += c.A0;
                c.V1 += c.A0;
                mem.WriteU16(c.S0 + 0x22, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 0x2e, (ushort)(c.V1));
                c.S0 = mem.ReadU32(c.S0);
                if (c.S0 == 0x0) {
                    break;
                }
                c.S2 += 0x1;
            }
            c.S2 += 0x1;
            goto setRotation;
        // The follow phase points S3 at the entity at 0x800733d8. It places S1 at that entity's
        // +0x2 and +0x6 (read as 0x800733da and 0x800733de) plus S1's +0x90 and +0x92, then fades
        // until +0x84 reaches 0x20.
        LAB_801DBB2C:
            c.S3 = 0x80070000;
            c.S3 += 0x33d8;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x33da);
            c.V1 = mem.ReadU16(c.S1 + 0x90);
            c.A0 = mem.ReadU16(c.S1 + 0x92);
            c.V0 += c.V1;
            mem.WriteU16(c.S1 + 0x2, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 0x84);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x33de);
            c.V0 += 0x1;
            c.V1 += c.A0;
            mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
            c.V0 &= 0xffff;
            c.V0 = ((uint)c.V0 < 0x20) ? 1u : 0u;
            if (c.V0 != 0x0) {
                mem.WriteU16(c.S1 + 0x6, (ushort)(c.V1));
                goto fadeOrbs;
            }
            mem.WriteU16(c.S1 + 0x6, (ushort)(c.V1));
        // destroySelf is shared by the burst phase and the follow phase. Both reach it when +0x84
        // reaches 0x20.
        destroySelf:
            c.A0 = c.S1;
            c.RA = 0x801DBB7C;
            DestroyEntity_no4(c, m);
            goto shortEpilogue;
        // fadeOrbs lowers bytes +0x88/+0x8a/+0x89 by 1/4/2 and falls into updateOrbs.
        fadeOrbs:
            c.A0 = c.S1;
            c.V0 = mem.ReadU8(c.S1 + 0x88);
            c.V1 = mem.ReadU8(c.S1 + 0x8a);
            c.V0 -= 0x1;
            mem.WriteU8(c.S1 + 0x88, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.S1 + 0x89);
            c.V1 += 0xfc;
            mem.WriteU8(c.S1 + 0x8a, (byte)(c.V1));
            c.V0 += 0xfe;
            mem.WriteU8(c.S1 + 0x89, (byte)(c.V0));
        // updateOrbs calls func_us_801DB1E8 with A0 = S1; every path that reaches it loads A0
        // first.
        updateOrbs:
            c.RA = 0x801DBBB4;
            func_us_801DB1E8(c, m);
        // setRotation: S3+0x30 = (S1+0x7e + 0x400) & 0xfff, so 0xe00 gives 0x200. S3 is whatever
        // the path left in it: the new entity in the first block, 0x800733d8 in the follow phase,
        // otherwise its value on entering the block.
        setRotation:
            c.V0 = mem.ReadU16(c.S1 + 0x7e);
            c.V0 += 0x400;
            c.V0 &= 0xfff;
            mem.WriteU16(c.S3 + 0x30, (ushort)(c.V0));
        // shortEpilogue restores RA and S0-S4 from SP+0x10..0x24 and adds 0x28 to SP.
        shortEpilogue:
            c.RA = mem.ReadU32(c.SP + 0x24);
            c.S4 = mem.ReadU32(c.SP + 0x20);
            c.S3 = mem.ReadU32(c.SP + 0x1c);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x28;
            return;
        // This block works on the entity in S0. It runs InitializeEntity_no4 with 0x80180c88 and
        // sets byte +0x80 = 0xb0, byte +0x7c = 0x40, +0x12 = 4, and +0x16 increased by +0x30 & 3.
        // Entity 0x3b is then created in S2, and func_801DC804 finishes the call.
        LAB_801DC078:
            c.A0 = 0x80180000;
            c.A0 += 0xc88;
            c.RA = 0x801DC088;
            InitializeEntity_no4(c, m);
            c.A0 = 0x3b;
            c.A1 = c.S2;
            c.V0 = 0xb0;
            mem.WriteU8(c.S0 + 0x80, (byte)(c.V0));
            c.V0 = 0x40;
            mem.WriteU8(c.S0 + 0x7c, (byte)(c.V0));
            c.V0 = 0x4;
            mem.WriteU16(c.S0 + 0x12, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 0x30);
            c.V1 = mem.ReadU16(c.S0 + 0x16);
            c.V0 &= 0x3;
            c.V1 += c.V0;
            mem.WriteU16(c.S0 + 0x16, (ushort)(c.V1));
            c.RA = 0x801DC0C0;
            CreateEntityFromCurrentEntity_no4(c, m);
            func_801DC804(c, m);
            return;
        // UnkCollisionFunc3_no4 runs with 0x80182c78. When bit 0 of its result is set,
        // SetStep_no4(2) is called. Both paths end with func_801DC804.
        LAB_801DC0C8:
            c.A0 = 0x80180000;
            c.A0 += 0x2c78;
            c.RA = 0x801DC0D8;
            UnkCollisionFunc3_no4(c, m);
            c.V0 &= 0x1;
            if (c.V0 == 0x0) {
                func_801DC804(c, m);
                return;
            }
            c.A0 = 0x2;
            c.RA = 0x801DC0EC;
            SetStep_no4(c, m);
            func_801DC804(c, m);
            return;
        // This block works on S0. A1 = 1 unless +0x2c is 2: the xor leaves zero only for 2, and
        // unsigned 0 < x turns any other value into 1. +0x14 takes byte +0x88 before
        // func_us_801D3918_no4 runs.
        LAB_801DC0F4:
            c.A0 = c.S0;
            c.A1 = mem.ReadU16(c.S0 + 0x2c);
            c.V0 = mem.ReadU8(c.S0 + 0x88);
            c.A1 ^= 0x2;
            c.A1 = (0x0 < c.A1) ? 1u : 0u;
            mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
            c.RA = 0x801DC110;
            func_us_801D3918_no4(c, m);
            c.RA = 0x801DC118;
            GetDistanceToPlayerY_no4(c, m);
            c.V0 = ((int)c.V0 < 0x20) ? 1u : 0u;
            // Within 0x20 vertically of the player: SetStep_no4(4), sound 0x773, and +0x8 = 0.
            // Otherwise, within 0x18 horizontally: func_801DC378 runs with A0 = 7, and the method
            // returns.
            if (c.V0 != 0x0) {
                c.A0 = 0x4;
                c.RA = 0x801DC12C;
                SetStep_no4(c, m);
                c.A0 = 0x773;
                c.RA = 0x801DC134;
                PlaySfxPositional_no4(c, m);
                mem.WriteU32(c.S0 + 0x8, (uint)(0x0));
                func_801DC804(c, m);
                return;
            }
            c.RA = 0x801DC144;
            GetDistanceToPlayerX_no4(c, m);
            c.V0 = ((int)c.V0 < 0x18) ? 1u : 0u;
            if (c.V0 != 0x0) {
                c.A0 = 0x7;
                func_801DC378(c, m);
                return;
            }
            c.A0 = 0x7;
            // Otherwise byte +0x80 counts down. At zero it reloads 0xb0, the low bit of +0x88
            // toggles, and +0x8 changes sign, so this happens once every 0xb0 calls. All these
            // paths end with func_801DC804.
            c.V0 = mem.ReadU8(c.S0 + 0x80);
            c.V0 -= 0x1;
            mem.WriteU8(c.S0 + 0x80, (byte)(c.V0));
            c.V0 &= 0xff;
            if (c.V0 != 0x0) {
                c.V0 = 0xb0;
                func_801DC804(c, m);
                return;
            }
            c.V0 = 0xb0;
            mem.WriteU8(c.S0 + 0x80, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.S0 + 0x88);
            c.V1 = mem.ReadU32(c.S0 + 0x8);
            c.V0 ^= 0x1;
            c.V1 = 0x0 - c.V1;
            mem.WriteU8(c.S0 + 0x88, (byte)(c.V0));
            mem.WriteU32(c.S0 + 0x8, (uint)(c.V1));
            func_801DC804(c, m);
            return;
        // The last block only calls GetDistanceToPlayerX_no4, and then the method ends.
        LAB_801DC18C:
            c.RA = 0x801DC194;
            GetDistanceToPlayerX_no4(c, m);
        }
    }
}
