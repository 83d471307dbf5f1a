using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo6 {
        #region Translated Functions

        /// <summary>
        /// Expects A0 to hold the entity's address; it is copied into S1 and every entity field
        /// below is addressed from S1. Besides the entity, the method writes to the eight-node
        /// chain reached through entity+0x64 and to the eight-word table at 0x80181A64 that those
        /// nodes share across frames.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicEntityPlayerBlinkWhite(CpuContext c, IMemory m) {
            // Every read and write goes through this PSMemory view, so the IMemory passed in must
            // be a PSMemory for the cast to succeed.
            PSMemory ps = (PSMemory)m;
            // Opens a 0xC8-byte frame: S0–S7, FP and RA are saved at SP+0xA0..0xC4 and restored at
            // l27, while SP+0x10..0x98 hold locals such as the node counter at SP+0x30 and the
            // record pointer at SP+0x40.
            c.SP -= 0xC8;
            ps.WriteU32(c.SP + 0xA0, c.S0);
            // S0 = 0x8007632C is the first guard address here; at set-up S0 - 0x30 gives
            // 0x800762FC, the halfword the node loops copy into each node's +0x26.
            c.S0 = 0x80070000u;
            c.S0 += 0x632C;
            ps.WriteU32(c.SP + 0xC4, c.RA);
            ps.WriteU32(c.SP + 0xC0, c.FP);
            ps.WriteU32(c.SP + 0xBC, c.S7);
            ps.WriteU32(c.SP + 0xB8, c.S6);
            ps.WriteU32(c.SP + 0xB4, c.S5);
            ps.WriteU32(c.SP + 0xB0, c.S4);
            ps.WriteU32(c.SP + 0xAC, c.S3);
            ps.WriteU32(c.SP + 0xA8, c.S2);
            ps.WriteU32(c.SP + 0xA4, c.S1);
            // The halfword is read sign-extended; if it is zero the whole else-block is skipped
            // and control reaches the destroy path at l10 with S1 already holding the entity.
            c.V0 = (uint)(short)ps.ReadU16(c.S0 + 0x0);
            if (c.V0 == 0) {
                c.S1 = c.A0;
            } else {
                c.S1 = c.A0;
                c.V0 = 0x80070000u;
                c.V0 = ps.ReadU16(c.V0 + 0x632E);
                c.V0 &= 0x7FFF;
                // Second guard: only the low 15 bits of 0x8007632E count, so a stored 0x8000 also
                // counts as zero and the entity is destroyed.
                if (c.V0 != 0) {
                    c.V0 = 0x80070000u;
                    // Entity fields +0x6, +0x2 and +0x14, and further down +0x1E, +0x19, +0x1A,
                    // +0x1C, +0x22 and +0x20, are overwritten from the 0x800762xx block on every
                    // frame that passes the guards.
                    c.V0 = ps.ReadU16(c.V0 + 0x62DE);
                    ps.WriteU16(c.S1 + 0x6, (ushort)c.V0);
                    c.V0 = 0x80070000u;
                    c.V0 = ps.ReadU16(c.V0 + 0x62DA);
                    // The freshly stored entity+0x6 is reread and parked at SP+0x28; the per-frame
                    // pass adds S3 to it and uses the sum as the vertical base for every node.
                    c.T4 = ps.ReadU16(c.S1 + 0x6);
                    ps.WriteU16(c.S1 + 0x2, (ushort)c.V0);
                    c.V0 = 0x80070000u;
                    c.V0 = ps.ReadU16(c.V0 + 0x62EC);
                    ps.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                    c.V0 = 0x80070000u;
                    c.V0 = ps.ReadU16(c.V0 + 0x632E);
                    c.A1 = 0x80070000u;
                    c.A1 = ps.ReadU16(c.A1 + 0x62F6);
                    ps.WriteU16(c.SP + 0x28, (ushort)c.T4);
                    // The same 15-bit value, times 4, indexes 4-byte pointers at 0x801A39B0
                    // (0x801A0000 + 14768); a value of 3 reads the word at 0x801A39BC.
                    c.V0 &= 0x7FFF;
                    c.V0 <<= 2;
                    c.At = 0x801A0000u;
                    c.At += c.V0;
                    c.V1 = ps.ReadU32(c.At + 14768);
                    // S6 starts from entity+0x2 and is the horizontal base that the per-frame pass
                    // moves by S2 and then uses for every node.
                    c.S6 = ps.ReadU16(c.S1 + 0x2);
                    // The pointed-to record gives three halfwords: the first, masked to 15 bits,
                    // selects another pointer; the second (T0) and third (T2) are later added to
                    // bytes to form S2 and S3.
                    c.V0 = ps.ReadU16(c.V1);
                    c.V1 = c.V1 + 0x2;
                    c.T0 = ps.ReadU16(c.V1);
                    c.V0 &= 0x7FFF;
                    c.V0 <<= 2;
                    // Second lookup, into 4-byte pointers at 0x8018303C (0x80180000 + 12348); the
                    // four bytes at the resulting address land in A2, A0, A3 and T1.
                    c.At = 0x80180000u;
                    c.At += c.V0;
                    c.V0 = ps.ReadU32(c.At + 12348);
                    c.T2 = ps.ReadU16(c.V1 + 2);
                    c.A2 = ps.ReadU8(c.V0);
                    c.A0 = ps.ReadU8(c.V0 + 0x1);
                    c.A3 = ps.ReadU8(c.V0 + 0x2);
                    c.T1 = ps.ReadU8(c.V0 + 0x3);
                    ps.WriteU16(c.S1 + 0x1E, (ushort)c.A1);
                    c.V0 = 0x80070000u;
                    c.V0 = ps.ReadU8(c.V0 + 0x62F1);
                    // A2 + 4 is stored as a byte at SP+0x10, and SP+0x18 is that byte minus 4, so
                    // SP+0x18 equals A2 only while A2 is below 252; for A2 = 252 the byte wraps to
                    // 0 and SP+0x18 holds 0xFFFC.
                    c.A2 = c.A2 + 4;
                    c.A0 = c.A0 + 1;
                    c.A0 &= 0xFF;
                    ps.WriteU8(c.SP + 0x10, (byte)c.A2);
                    ps.WriteU8(c.S1 + 0x19, (byte)c.V0);
                    c.V0 = ps.ReadU8(c.SP + 0x10);
                    c.V1 = 0x80070000u;
                    c.V1 = ps.ReadU16(c.V1 + 0x62F2);
                    c.V0 = c.V0 - 0x4;
                    ps.WriteU16(c.SP + 0x18, (ushort)c.V0);
                    ps.WriteU16(c.S1 + 0x1A, (ushort)c.V1);
                    c.V0 = 0x80070000u;
                    c.V0 = ps.ReadU16(c.V0 + 0x62F4);
                    // The second byte is masked after +1 and then reduced by 1, so SP+0x20 keeps
                    // values 0–254 unchanged while 255 becomes 0xFFFF once stored as a halfword.
                    c.A0 = c.A0 - 0x1;
                    ps.WriteU16(c.SP + 0x20, (ushort)c.A0);
                    ps.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
                    c.V0 = 0x80070000u;
                    c.V0 = ps.ReadU16(c.V0 + 0x62FA);
                    ps.WriteU16(c.S1 + 0x22, (ushort)c.V0);
                    c.V0 = 0x80070000u;
                    c.V0 = ps.ReadU16(c.V0 + 0x62F8);
                    // S2 = T0 + third byte; the per-frame pass adds it to S6 when entity+0x14 is
                    // zero and subtracts it otherwise.
                    c.S2 = c.T0 + c.A3;
                    ps.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                    // Bits 8–14 of entity+0x30 go to SP+0x38: bit 14 (0x40 after the shift) later
                    // chooses between the two node layouts, and the low six bits pick the record
                    // and decide the call at the end.
                    c.V0 = ps.ReadU16(c.S1 + 0x30);
                    c.V0 &= 0x7F00;
                    c.V0 >>= 8;
                    ps.WriteU16(c.SP + 0x38, (ushort)c.V0);
                    c.V0 &= 0x3F;
                    // V1 = index * 20, built as ((index << 2) + index) << 2; the pointer kept at
                    // SP+0x40 is 0x80181AA4 + 20 * index, so index 3 gives 0x80181AE0, and fields
                    // +0x0 to +0x12 of that record are read below.
                    c.V1 = c.V0 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 <<= 2;
                    c.V0 = 0x80180000u;
                    c.V0 = c.V0 + 0x1AA4;
                    c.V1 = c.V1 + c.V0;
                    ps.WriteU32(c.SP + 0x40, c.V1);
                    // entity+0x2C is the state: 1 ramps up, 0 sets up, 2 waits, 3 ramps down, and
                    // any other value, negative ones included, goes straight to the per-frame pass
                    // at l11.
                    c.V1 = ps.ReadU16(c.S1 + 0x2C);
                    c.V0 = 1;
                    if (c.V1 == c.V0) {
                        // S3 = third halfword + fourth byte, set on both sides because the
                        // per-frame pass adds it to SP+0x28 whichever state runs; state 1
                        // continues at the ramp-up code after this if/else.
                        c.S3 = c.T2 + c.T1;
                    } else {
                        c.S3 = c.T2 + c.T1;
                        // A signed compare splits the rest: below 2 means 0 (set-up) or negative
                        // (skip to l11); otherwise 2 jumps to l0, 3 to l9 and larger values to
                        // l11.
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                        if (c.V0 != 0) {
                            if (c.V1 != 0) {
                                goto l11;
                            }
                        } else {
                            c.V0 = 2;
                            if (c.V1 == c.V0) {
                                c.V0 = 3;
                                goto l0;
                            }
                            c.V0 = 3;
                            if (c.V1 != c.V0) {
                                goto l11;
                            }
                            goto l9;
                        }
                        // State 0: func_us_801BD47C receives the entity in A0, and a nonzero V0
                        // sends the entity to destruction before anything is set up.
                        c.A0 = c.S1;
                        // RA is loaded with the call-site address before each call so the callee
                        // sees the register state a jump-and-link would leave.
                        c.RA = 0x801BD6B4;
                        func_us_801BD47C(c, m);
                        if (c.V0 != 0) {
                            c.A0 = 4;
                            goto l10;
                        }
                        // Calls through a function pointer read from 0x8003C7B8 with A0 = 4 and A1
                        // = 8; Dispatcher.Call runs the code mapped to that address and its result
                        // comes back in V0.
                        c.A0 = 4;
                        c.V0 = 0x80040000u;
                        c.V0 = ps.ReadU32(c.V0 - 14408);
                        c.A1 = 8;
                        c.RA = 0x801BD6D0;
                        Dispatcher.Call(c, m, c.V0);
                        // The result is cut to a signed 16-bit value: -1 is stored in entity+0x64
                        // and ends the entity, and any other value is kept there as the index of
                        // the first node, used now and in every later frame.
                        c.V0 <<= 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 0xFFFFFFFF;
                        if (c.V0 == c.V1) {
                            ps.WriteU32(c.S1 + 0x64, c.V0);
                            goto l10;
                        }
                        ps.WriteU32(c.S1 + 0x64, c.V0);
                        // Loop constants: A3 = 0x10 and A0 = 0x80 are written into each node, A2 =
                        // 0x800762FC, and A1 walks the phase table at 0x80181A64 one word per
                        // node; the counter at SP+0x30 starts at 0.
                        c.A3 = 0x10;
                        c.A0 = 0x80;
                        c.A2 = c.S0 - 0x30;
                        c.A1 = 0x80180000u;
                        c.A1 = c.A1 + 0x1A64;
                        ps.WriteU32(c.SP + 0x30, 0);
                        c.V1 = ps.ReadU32(c.S1 + 0x64);
                        // entity+0x34 gets the fixed word 0x18800000 once, during set-up only.
                        c.V0 = 0x18800000u;
                        ps.WriteU32(c.S1 + 0x34, c.V0);
                        // Node address = 0x80086FEC + index * 52, with 52 built as (((index * 3)
                        // << 2) + index) << 2; index 2 gives 104 and the address 0x80087054.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 <<= 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 <<= 2;
                        c.V1 = 0x80080000u;
                        c.V1 = c.V1 + 0x6FEC;
                        c.S0 = c.V0 + c.V1;
                        // Visits eight nodes; each pass first lets Interrupts.Poll run and ends by
                        // following the node's first word, so the chain has to link at least eight
                        // nodes.
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.T3 = ps.ReadU32(c.SP + 0x30);
                            // Seeds phase word i with i << 9, so the eight words start at 0,
                            // 0x200, …, 0xE00, evenly spaced over 0x1000.
                            c.V0 = c.T3 << 9;
                            ps.WriteU32(c.A1, c.V0);
                            ps.WriteU16(c.S0 + 0x1A, (ushort)c.A3);
                            c.T4 = ps.ReadU32(c.SP + 0x40);
                            c.V0 = ps.ReadU16(c.T4 + 0x6);
                            // All twelve bytes of the groups at +0x4, +0x10, +0x1C and +0x28 start
                            // at 0x80; the per-frame pass later overwrites them.
                            ps.WriteU8(c.S0 + 0x29, (byte)c.A0);
                            ps.WriteU8(c.S0 + 0x2A, (byte)c.A0);
                            ps.WriteU8(c.S0 + 0x28, (byte)c.A0);
                            ps.WriteU8(c.S0 + 0x1D, (byte)c.A0);
                            ps.WriteU8(c.S0 + 0x1E, (byte)c.A0);
                            ps.WriteU8(c.S0 + 0x1C, (byte)c.A0);
                            ps.WriteU8(c.S0 + 0x11, (byte)c.A0);
                            ps.WriteU8(c.S0 + 0x12, (byte)c.A0);
                            ps.WriteU8(c.S0 + 0x10, (byte)c.A0);
                            ps.WriteU8(c.S0 + 0x5, (byte)c.A0);
                            ps.WriteU8(c.S0 + 0x6, (byte)c.A0);
                            ps.WriteU8(c.S0 + 0x4, (byte)c.A0);
                            // Node +0xE comes from record+0x6, +0x26 from the halfword at
                            // 0x800762FC plus 2, and +0x32 from record+0x10 plus 0x104.
                            ps.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                            c.V0 = ps.ReadU16(c.A2);
                            c.V0 = c.V0 + 0x2;
                            ps.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                            c.V0 = ps.ReadU16(c.T4 + 0x10);
                            c.T3 = c.T3 + 0x1;
                            ps.WriteU32(c.SP + 0x30, c.T3);
                            c.V0 = c.V0 + 0x104;
                            ps.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            // The test uses the incremented counter, and the next-node link is
                            // loaded before the test, so S0 has moved past node 7 when the loop
                            // ends.
                            c.V0 = (uint)((int)c.T3 < 8 ? 1 : 0);
                            c.S0 = ps.ReadU32(c.S0);
                            if (c.V0 == 0) {
                                break;
                            }
                            c.A1 = c.A1 + 0x4;
                        }
                        c.A1 = c.A1 + 0x4;
                        // After set-up entity+0x90 starts at 0 for the ramp, entity+0x8A takes
                        // record+0x12 as the per-frame phase step, and the state becomes 1; the
                        // per-frame pass still runs in this same call.
                        c.V1 = ps.ReadU16(c.T4 + 0x12);
                        c.V0 = ps.ReadU16(c.S1 + 0x2C);
                        ps.WriteU16(c.S1 + 0x90, (ushort)0);
                        c.V0 = c.V0 + 0x1;
                        ps.WriteU16(c.S1 + 0x8A, (ushort)c.V1);
                        ps.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                        goto l11;
                    }
                    // State 1: entity+0x90 grows by 10 per frame and the state holds while its
                    // signed value is at most 256, so from 0 the 26th frame (260) ends the ramp.
                    c.V0 = ps.ReadU16(c.S1 + 0x90);
                    c.V0 = c.V0 + 0xA;
                    ps.WriteU16(c.S1 + 0x90, (ushort)c.V0);
                    c.V0 <<= 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 256;
                        goto l11;
                    }
                    // On overshoot entity+0x90 is clamped to exactly 256, the state moves to 2,
                    // and the countdown at entity+0x80 is loaded from record+0xE.
                    c.V0 = 256;
                    ps.WriteU16(c.S1 + 0x90, (ushort)c.V0);
                    c.T3 = ps.ReadU32(c.SP + 0x40);
                    c.V0 = ps.ReadU16(c.S1 + 0x2C);
                    c.V1 = ps.ReadU16(c.T3 + 0xE);
                    c.V0 = c.V0 + 0x1;
                    ps.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                    ps.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                    goto l11;
        l0:
                    c.T4 = ps.ReadU32(c.SP + 0x40);
                    c.V1 = (uint)(short)ps.ReadU16(c.T4 + 0xE);
                    c.V0 = (uint)((int)c.V1 < 0x7000 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V1 = c.V1 - 0x7000;
                    } else {
                        c.V1 = c.V1 - 0x7000;
                        // For record+0xE from 0x7000 to 0x7008 the difference indexes a nine-word
                        // jump table at 0x801A6DD8 (0x801A0000 + 28120); larger values skip it and
                        // reach l7, which reloads the countdown with 8.
                        c.V0 = (uint)(c.V1 < 0x9u ? 1 : 0);
                        if (c.V0 == 0) {
                            c.V0 = c.V1 << 2;
                        } else {
                            c.V0 = c.V1 << 2;
                            c.At = 0x801A0000u;
                            c.At = c.At + c.V0;
                            c.V0 = ps.ReadU32(c.At + 28120);
                            {uint s1 = c.V0;
                            // The loaded address is matched against the case labels l1, l2, l3, l4
                            // and l7; any other address goes to Dispatcher.Call and the method
                            // returns right after it.
                            if(s1 <= 0x801BD888) {if(s1 == 0x801BD850) {goto l1;}
                            if(s1 == 0x801BD888) {goto l2;}} else {
                            if(s1 == 0x801BD8A4) {goto l3;}
                            if(s1 == 0x801BD8C0) {goto l4;}
                            if(s1 == 0x801BD8E4) {goto l7;}}}
                            Dispatcher.Call(c, m, c.V0);
                            return;
        l1:
                            c.V0 = 0x801D0000u;
                            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 5624);
                            if (c.V0 == 0) {
                                c.V0 = 0x11;
                                goto l6;
                            }
                            c.V0 = 0x11;
                            c.V1 = 0x80070000u;
                            c.V1 = ps.ReadU16(c.V1 + 0x6304);
                            if (c.V1 == c.V0) {
                                c.V0 = 0x60;
                                goto l6;
                            }
                            c.V0 = 0x60;
                            if (c.V1 == c.V0) {
                                c.V0 = 0x70;
                                goto l6;
                            }
                            c.V0 = 0x70;
                            goto l5;
        l2:
                            c.V0 = 0x801D0000u;
                            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 5650);
                            if (c.V0 != 0) {
                                c.V0 = 0x08;
                                goto l8;
                            }
                            c.V0 = 0x08;
                            goto l6;
        l3:
                            c.V1 = 0x80070000u;
                            c.V1 = ps.ReadU16(c.V1 + 0x6304);
                            c.V0 = 0x0B;
                            if (c.V1 == c.V0) {
                                c.V0 = 0x08;
                                goto l8;
                            }
                            c.V0 = 0x08;
                            goto l6;
        l4:
                            c.V1 = 0x80070000u;
                            c.V1 = ps.ReadU16(c.V1 + 0x6306);
                            c.V0 = 0x03;
        l5:
                            if (c.V1 != c.V0) {
                                c.V0 = 0x08;
                                goto l8;
                            }
                            c.V0 = 0x08;
        l6:
                            c.V0 = ps.ReadU16(c.S1 + 0x2C);
                            c.V0 = c.V0 + 0x00000001;
                            ps.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                        }
        l7:
                        c.V0 = 0x08;
        l8:
                        ps.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                    }
                    // Every state-2 path ends here: entity+0x80 drops by one and only when its low
                    // 16 bits reach zero does the state advance again. A reload to 8 leaves 7, so
                    // table cases never finish it in the same frame; with record+0xE = 5 the plain
                    // countdown advances on the fifth frame, and 0 wraps to 0xFFFF and lasts 65536
                    // frames.
                    c.V0 = ps.ReadU16(c.S1 + 0x80);
                    c.V0 = c.V0 - 0x00000001;
                    ps.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                    c.V0 <<= 16;
                    if (c.V0 != 0) {
                        goto l11;
                    }
                    c.V0 = ps.ReadU16(c.S1 + 0x2C);
                    c.V0 = c.V0 + 0x00000001;
                    ps.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                    goto l11;
        l9:
                    c.V0 = ps.ReadU16(c.S1 + 0x90);
                    c.V0 = c.V0 - 0xA;
                    ps.WriteU16(c.S1 + 0x90, (ushort)c.V0);
                    c.V0 <<= 16;
                    if ((int)c.V0 >= 0) {
                        goto l11;
                    }
                }
            }
    l10:
            c.A0 = c.S1;
            c.RA = 0x801BD940;
            DestroyEntity_bo6(c, m);
            goto l27;
    l11:
            c.V0 = ps.ReadU16(c.S1 + 0x82);
            c.V1 = ps.ReadU16(c.S1 + 0x8A);
            c.A0 = ps.ReadU16(c.S1 + 0x14);
            c.V0 = c.V0 + c.V1;
            if (c.A0 == 0) {
                ps.WriteU16(c.S1 + 0x82, (ushort)c.V0);
            } else {
                ps.WriteU16(c.S1 + 0x82, (ushort)c.V0);
                c.V0 = c.S6 - c.S2;
                goto l12;
            }
            c.V0 = c.S6 + c.S2;
    l12:
            c.S6 = c.V0;
            // Layout values for this frame: SP+0x28 becomes entity+0x6 + S3, SP+0x58 is half the
            // signed halfword at SP+0x18, SP+0x60 is that half plus 4, and the low bytes of
            // SP+0x18 + 4 and of SP+0x60 go to SP+0x70 and SP+0x78.
            c.T3 = ps.ReadU16(c.SP + 0x28);
            c.T4 = ps.ReadU16(c.SP + 0x18);
            ps.WriteU32(c.SP + 0x30, 0);
            c.V0 = c.T3 + c.S3;
            c.T4 = c.T4 + 0x4;
            ps.WriteU32(c.SP + 0x68, c.T4);
            c.T3 = ps.ReadU8(c.SP + 0x68);
            c.T4 = ps.ReadU16(c.SP + 0x18);
            ps.WriteU16(c.SP + 0x28, (ushort)c.V0);
            // Adding the sign bit before the arithmetic shift halves toward zero: 16 gives 8 and
            // -7 gives -3, not -4.
            c.V0 = c.T4 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.SP + 0x70, (byte)c.T3);
            c.T3 = 0x00000004;
            // S0 is rebuilt from entity+0x64 as 0x80086FEC + 52 * index, the same first node
            // reached at set-up.
            c.A0 = ps.ReadU32(c.S1 + 0x64);
            c.T3 = c.T3 + c.V1;
            ps.WriteU32(c.SP + 0x60, c.T3);
            ps.WriteU32(c.SP + 0x58, c.V1);
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FEC;
            c.T4 = ps.ReadU8(c.SP + 0x60);
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 <<= 2;
            c.V0 = c.V0 + c.A0;
            c.V0 <<= 2;
            c.S0 = c.V0 + c.V1;
            ps.WriteU8(c.SP + 0x78, (byte)c.T4);
            // Walks the same eight nodes with the counter at SP+0x30 running 0 to 7; each pass
            // writes coordinates and byte offsets, then the three-byte groups, then advances the
            // node's phase word at l26.
            do {
                Interrupts.Poll(c, m);
                // Bit 0x40 of SP+0x38 picks the layout: set uses a per-node jump table plus
                // rcos/rsin offsets, clear cuts the height at SP+0x20 into eight equal slices, one
                // per node.
                c.T3 = ps.ReadU16(c.SP + 0x38);
                c.V0 = c.T3 & 0x40;
                if (c.V0 != 0) {
                    c.T4 = ps.ReadU32(c.SP + 0x30);
                    c.V0 = (uint)(c.T4 < 8u ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = c.T4 << 2;
                    } else {
                        c.V0 = c.T4 << 2;
                        c.At = 0x801A0000u;
                        c.At = c.At + c.V0;
                        // The counter stays 0–7 inside the loop, so the table at 0x801A6E00
                        // (0x801A0000 + 28160) is read by node number; the word selects one of
                        // eight case labels, and any other address goes to Dispatcher.Call and
                        // returns.
                        c.V0 = ps.ReadU32(c.At + 28160);
                        {uint s1 = c.V0;
                        if(s1 <= 0x801BDBC4) {if(s1 <= 0x801BDA9C) {
                            if(s1 == 0x801BDA28) {goto l13;}
                            if(s1 == 0x801BDA9C) {goto l15;}
                        } else {
                            if(s1 == 0x801BDB3C) {goto l16;}
                            if(s1 == 0x801BDBC4) {goto l17;}
                        }} else {
                        if(s1 <= 0x801BDCD0) {
                            if(s1 == 0x801BDC50) {goto l18;}
                            if(s1 == 0x801BDCD0) {goto l19;}
                        } else {
                            if(s1 == 0x801BDD4C) {goto l21;}
                            if(s1 == 0x801BDDAC) {goto l22;}
                        }}}
                        Dispatcher.Call(c, m, c.V0);
                        return;
        l13:
                        c.V0 = ps.ReadU16(c.S1 + 0x14);
                        if (c.V0 == 0) {
                            c.T4 = 0x00000004;
                        } else {
                            c.T4 = 0x00000004;
                            ps.WriteU16(c.S0 + 0x8, (ushort)c.S6);
                            c.T3 = ps.ReadU32(c.SP + 0x58);
                            ps.WriteU8(c.S0 + 0xC, (byte)c.T4);
                            c.V0 = c.S6 - c.T3;
                            ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                            c.T3 = ps.ReadU8(c.SP + 0x60);
                            ps.WriteU8(c.S0 + 0x18, (byte)c.T3);
                            goto l14;
                        }
                        ps.WriteU16(c.S0 + 0x8, (ushort)c.S6);
                        c.T4 = ps.ReadU32(c.SP + 0x58);
                        c.T3 = 0x00000004;
                        ps.WriteU8(c.S0 + 0xC, (byte)c.T3);
                        c.V0 = c.S6 + c.T4;
                        ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                        c.T4 = ps.ReadU8(c.SP + 0x60);
                        ps.WriteU8(c.S0 + 0x18, (byte)c.T4);
        l14:
                        c.T3 = ps.ReadU16(c.SP + 0x28);
                        c.T4 = 0x00000001;
                        ps.WriteU8(c.S0 + 0x19, (byte)c.T4);
                        ps.WriteU16(c.S0 + 0x16, (ushort)c.T3);
                        ps.WriteU16(c.S0 + 0xA, (ushort)c.T3);
                        c.T3 = 0x00000001;
                        ps.WriteU8(c.S0 + 0xD, (byte)c.T3);
                        goto l23;
        l15:
                        c.V0 = ps.ReadU16(c.S1 + 0x14);
                        if (c.V0 != 0) {
                            c.T4 = ps.ReadU32(c.SP + 0x58);
                            c.V0 = c.S6 - c.T4;
                            ps.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                            c.T3 = ps.ReadU16(c.SP + 0x18);
                            c.V0 = c.S6 - c.T3;
                            ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                            c.T4 = ps.ReadU8(c.SP + 0x60);
                            ps.WriteU8(c.S0 + 0xC, (byte)c.T4);
                            c.T3 = ps.ReadU8(c.SP + 0x68);
                            ps.WriteU8(c.S0 + 0x18, (byte)c.T3);
                        } else {
                            c.T4 = ps.ReadU32(c.SP + 0x58);
                            c.V0 = c.S6 + c.T4;
                            ps.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                            c.T3 = ps.ReadU16(c.SP + 0x18);
                            c.V0 = c.S6 + c.T3;
                            ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                            c.T4 = ps.ReadU8(c.SP + 0x60);
                            ps.WriteU8(c.S0 + 0xC, (byte)c.T4);
                            c.T3 = ps.ReadU8(c.SP + 0x68);
                            ps.WriteU8(c.S0 + 0x18, (byte)c.T3);
                        }
                        c.T4 = ps.ReadU16(c.SP + 0x28);
                        c.T3 = 0x00000001;
                        ps.WriteU8(c.S0 + 0x19, (byte)c.T3);
                        ps.WriteU16(c.S0 + 0x16, (ushort)c.T4);
                        ps.WriteU16(c.S0 + 0xA, (ushort)c.T4);
                        c.T4 = 0x00000001;
                        ps.WriteU8(c.S0 + 0xD, (byte)c.T4);
                        goto l23;
        l16:
                        c.V0 = ps.ReadU16(c.S1 + 0x14);
                        if (c.V0 != 0) {
                            c.T3 = ps.ReadU16(c.SP + 0x18);
                            c.V0 = c.S6 - c.T3;
                        } else {
                            c.T3 = ps.ReadU16(c.SP + 0x18);
                            c.V0 = c.S6 + c.T3;
                        }
                        ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                        c.T4 = ps.ReadU8(c.SP + 0x70);
                        ps.WriteU8(c.S0 + 0x18, (byte)c.T4);
                        ps.WriteU8(c.S0 + 0xC, (byte)c.T4);
                        c.T3 = ps.ReadU16(c.SP + 0x28);
                        ps.WriteU16(c.S0 + 0xA, (ushort)c.T3);
                        c.T4 = ps.ReadU16(c.SP + 0x20);
                        c.V0 = c.T4 << 16;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = c.V0 >> 31;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = (uint)((int)c.V1 >> 1);
                        c.V0 = c.T3 + c.V1;
                        c.T3 = 0x00000001;
                        c.T4 = 0x00000001;
                        c.V1 = c.T4 + c.V1;
                        ps.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                        ps.WriteU8(c.S0 + 0xD, (byte)c.T3);
                        ps.WriteU8(c.S0 + 0x19, (byte)c.V1);
                        goto l23;
        l17:
                        c.V0 = ps.ReadU16(c.S1 + 0x14);
                        if (c.V0 != 0) {
                            c.T3 = ps.ReadU16(c.SP + 0x18);
                            c.V0 = c.S6 - c.T3;
                        } else {
                            c.T3 = ps.ReadU16(c.SP + 0x18);
                            c.V0 = c.S6 + c.T3;
                        }
                        ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                        c.T4 = ps.ReadU8(c.SP + 0x70);
                        ps.WriteU8(c.S0 + 0x18, (byte)c.T4);
                        ps.WriteU8(c.S0 + 0xC, (byte)c.T4);
                        c.T3 = ps.ReadU16(c.SP + 0x20);
                        c.T4 = ps.ReadU16(c.SP + 0x28);
                        c.V0 = c.T3 << 16;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = c.V0 >> 31;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = (uint)((int)c.V1 >> 1);
                        c.V0 = c.T4 + c.V1;
                        ps.WriteU16(c.S0 + 0xA, (ushort)c.V0);
                        c.V0 = c.T4 + c.T3;
                        c.T3 = 0x00000001;
                        c.V1 = c.T3 + c.V1;
                        ps.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                        ps.WriteU8(c.S0 + 0xD, (byte)c.V1);
                        c.T4 = ps.ReadU16(c.SP + 0x20);
                        c.V0 = c.T4 + 0x00000001;
                        ps.WriteU8(c.S0 + 0x19, (byte)c.V0);
                        goto l23;
        l18:
                        c.V0 = ps.ReadU16(c.S1 + 0x14);
                        if (c.V0 != 0) {
                            c.T3 = ps.ReadU16(c.SP + 0x18);
                            c.V0 = c.S6 - c.T3;
                            ps.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                            c.T4 = ps.ReadU32(c.SP + 0x58);
                            c.V0 = c.S6 - c.T4;
                            ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                            c.T3 = ps.ReadU8(c.SP + 0x68);
                            ps.WriteU8(c.S0 + 0xC, (byte)c.T3);
                            c.T4 = ps.ReadU8(c.SP + 0x60);
                            ps.WriteU8(c.S0 + 0x18, (byte)c.T4);
                            goto l20;
                        }
                        c.T3 = ps.ReadU16(c.SP + 0x18);
                        c.V0 = c.S6 + c.T3;
                        ps.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                        c.T4 = ps.ReadU32(c.SP + 0x58);
                        c.V0 = c.S6 + c.T4;
                        ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                        c.T3 = ps.ReadU8(c.SP + 0x68);
                        ps.WriteU8(c.S0 + 0xC, (byte)c.T3);
                        c.T4 = ps.ReadU8(c.SP + 0x60);
                        ps.WriteU8(c.S0 + 0x18, (byte)c.T4);
                        goto l20;
        l19:
                        c.V0 = ps.ReadU16(c.S1 + 0x14);
                        if (c.V0 != 0) {
                            c.T3 = ps.ReadU32(c.SP + 0x58);
                            c.V0 = c.S6 - c.T3;
                            ps.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                            ps.WriteU16(c.S0 + 0x14, (ushort)c.S6);
                            c.T4 = ps.ReadU8(c.SP + 0x60);
                            c.T3 = 0x00000004;
                            ps.WriteU8(c.S0 + 0x18, (byte)c.T3);
                            ps.WriteU8(c.S0 + 0xC, (byte)c.T4);
                        } else {
                            c.T4 = ps.ReadU32(c.SP + 0x58);
                            ps.WriteU16(c.S0 + 0x14, (ushort)c.S6);
                            c.V0 = c.S6 + c.T4;
                            ps.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                            c.T3 = ps.ReadU8(c.SP + 0x60);
                            c.T4 = 0x00000004;
                            ps.WriteU8(c.S0 + 0xC, (byte)c.T3);
                            ps.WriteU8(c.S0 + 0x18, (byte)c.T4);
                        }
        l20:
                        c.T3 = ps.ReadU16(c.SP + 0x20);
                        c.T4 = ps.ReadU16(c.SP + 0x28);
                        c.V1 = c.T3 + 0x00000001;
                        c.V0 = c.T4 + c.T3;
                        ps.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 0xA, (ushort)c.V0);
                        ps.WriteU8(c.S0 + 0x19, (byte)c.V1);
                        ps.WriteU8(c.S0 + 0xD, (byte)c.V1);
                        goto l23;
        l21:
                        c.T3 = 0x00000004;
                        c.T4 = 0x00000004;
                        ps.WriteU16(c.S0 + 0x14, (ushort)c.S6);
                        ps.WriteU16(c.S0 + 0x8, (ushort)c.S6);
                        ps.WriteU8(c.S0 + 0x18, (byte)c.T3);
                        ps.WriteU8(c.S0 + 0xC, (byte)c.T4);
                        c.T3 = ps.ReadU16(c.SP + 0x28);
                        c.T4 = ps.ReadU16(c.SP + 0x20);
                        c.V0 = c.T3 + c.T4;
                        ps.WriteU16(c.S0 + 0xA, (ushort)c.V0);
                        c.V0 = c.T4 << 16;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = c.V0 >> 31;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = (uint)((int)c.V1 >> 1);
                        c.V0 = c.T3 + c.V1;
                        ps.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                        c.V0 = c.T4 + 0x00000001;
                        c.T3 = 0x00000001;
                        c.V1 = c.T3 + c.V1;
                        ps.WriteU8(c.S0 + 0xD, (byte)c.V0);
                        ps.WriteU8(c.S0 + 0x19, (byte)c.V1);
                        goto l23;
        l22:
                        c.T4 = 0x00000004;
                        c.T3 = 0x00000004;
                        ps.WriteU16(c.S0 + 0x14, (ushort)c.S6);
                        ps.WriteU16(c.S0 + 0x8, (ushort)c.S6);
                        ps.WriteU8(c.S0 + 0x18, (byte)c.T4);
                        ps.WriteU8(c.S0 + 0xC, (byte)c.T3);
                        c.T4 = ps.ReadU16(c.SP + 0x20);
                        c.T3 = ps.ReadU16(c.SP + 0x28);
                        c.V0 = c.T4 << 16;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = c.V0 >> 31;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = (uint)((int)c.V1 >> 1);
                        c.V0 = c.T3 + c.V1;
                        c.T4 = 0x00000001;
                        c.V1 = c.T4 + c.V1;
                        ps.WriteU16(c.S0 + 0x16, (ushort)c.T3);
                        c.T3 = 0x00000001;
                        ps.WriteU16(c.S0 + 0xA, (ushort)c.V0);
                        ps.WriteU8(c.S0 + 0xD, (byte)c.V1);
                        ps.WriteU8(c.S0 + 0x19, (byte)c.T3);
                    }
        l23:
                    c.V0 = ps.ReadU16(c.S1 + 0x14);
                    if (c.V0 != 0) {
                        c.A0 = (uint)(short)ps.ReadU16(c.S1 + 0x82);
                        c.RA = 0x801BDE1C;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.T4 = ps.ReadU32(c.SP + 0x58);
                        c.V1 = (uint)((int)c.V1 >> 12);
                        c.A0 = c.S6 - c.T4;
                    } else {
                        c.A0 = (uint)(short)ps.ReadU16(c.S1 + 0x82);
                        c.RA = 0x801BDE44;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.T3 = ps.ReadU32(c.SP + 0x58);
                        c.V1 = (uint)((int)c.V1 >> 12);
                        c.A0 = c.S6 + c.T3;
                    }
                    c.A0 = c.A0 + c.V1;
                    ps.WriteU16(c.S0 + 0x2C, (ushort)c.A0);
                    ps.WriteU16(c.S0 + 0x20, (ushort)c.A0);
                    // +0x22/+0x2E = SP+0x28 + half of SP+0x20 minus ((rsin(entity+0x82) >> 4) * 3)
                    // >> 7; an rsin result of 0x1000 gives 0x100, then 0x300, then 6.
                    c.A0 = (uint)(short)ps.ReadU16(c.S1 + 0x82);
                    c.RA = 0x801BDE74;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.T4 = ps.ReadU16(c.SP + 0x20);
                    c.T3 = ps.ReadU16(c.SP + 0x28);
                    c.V1 = c.T4 << 16;
                    c.A0 = (uint)((int)c.V1 >> 16);
                    c.V1 = c.V1 >> 31;
                    c.A0 = c.A0 + c.V1;
                    c.A0 = (uint)((int)c.A0 >> 1);
                    c.A1 = c.T3 + c.A0;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.A1 = c.A1 - c.V1;
                    c.T4 = 0x00000001;
                    ps.WriteU16(c.S0 + 0x2E, (ushort)c.A1);
                    ps.WriteU16(c.S0 + 0x22, (ushort)c.A1);
                    // Bytes +0x25/+0x31 take half of SP+0x20 plus 1, and +0x24/+0x30 the low byte
                    // kept at SP+0x78.
                    c.T3 = ps.ReadU8(c.SP + 0x78);
                    c.A0 = c.T4 + c.A0;
                    ps.WriteU8(c.S0 + 0x31, (byte)c.A0);
                    ps.WriteU8(c.S0 + 0x25, (byte)c.A0);
                    ps.WriteU8(c.S0 + 0x30, (byte)c.T3);
                    ps.WriteU8(c.S0 + 0x24, (byte)c.T3);
                } else {
                    // Slice layout: with entity+0x14 zero the node spans S6 to S6 + SP+0x18; with
                    // it nonzero it spans S6 - SP+0x18 + 1 to S6 + 1, each edge written to both
                    // halves of the +0x8/+0x20 and +0x14/+0x2C pairs.
                    c.V0 = ps.ReadU16(c.S1 + 0x14);
                    if (c.V0 == 0) {
                        c.V1 = c.S6 + 0x00000001;
                    } else {
                        c.V1 = c.S6 + 0x00000001;
                        c.T4 = ps.ReadU16(c.SP + 0x18);
                        ps.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
                        ps.WriteU16(c.S0 + 0x14, (ushort)c.V1);
                        c.V0 = c.S6 - c.T4;
                        c.V0 = c.V0 + 0x00000001;
                        ps.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                        goto l24;
                    }
                    ps.WriteU16(c.S0 + 0x20, (ushort)c.S6);
                    ps.WriteU16(c.S0 + 0x8, (ushort)c.S6);
                    c.T3 = ps.ReadU16(c.SP + 0x18);
                    c.V0 = c.S6 + c.T3;
                    ps.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        l24:
                    c.T4 = ps.ReadU16(c.SP + 0x20);
                    c.T3 = ps.ReadU32(c.SP + 0x30);
                    c.A0 = c.T4;
                    { long tl1 = (long)(int)c.A0 * (long)(int)c.T3;
                    c.LO = (uint)tl1;
                    c.HI = (uint)(tl1 >> 32); };
                    c.V1 = c.LO;
                    if ((int)c.V1 < 0) {
                        c.V1 = c.V1 + 0x00000007;
                    }
                    c.T4 = ps.ReadU32(c.SP + 0x30);
                    c.V0 = c.T4 + 0x00000001;
                    { long tl2 = (long)(int)c.A0 * (long)(int)c.V0;
                    c.LO = (uint)tl2;
                    c.HI = (uint)(tl2 >> 32); };
                    c.T3 = ps.ReadU16(c.SP + 0x28);
                    c.V0 = (uint)((int)c.V1 >> 3);
                    c.V0 = c.T3 + c.V0;
                    ps.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 0xA, (ushort)c.V0);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 0x00000007;
                    }
                    c.T4 = ps.ReadU16(c.SP + 0x28);
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V0 = c.T4 + c.V0;
                    ps.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                    // Horizontal bytes: with entity+0x14 zero +0xC/+0x24 are 4 and +0x18/+0x30 the
                    // byte at SP+0x10; otherwise +0x18/+0x30 are 3 and +0xC/+0x24 that byte minus
                    // 1.
                    c.V0 = ps.ReadU16(c.S1 + 0x14);
                    if (c.V0 == 0) {
                        c.T4 = 0x00000004;
                    } else {
                        c.T4 = 0x00000004;
                        c.T3 = ps.ReadU8(c.SP + 0x10);
                        c.V1 = c.T4 - 0x00000001;
                        ps.WriteU8(c.S0 + 0x30, (byte)c.V1);
                        ps.WriteU8(c.S0 + 0x18, (byte)c.V1);
                        c.V0 = c.T3 - 0x00000001;
                        ps.WriteU8(c.S0 + 0x24, (byte)c.V0);
                        ps.WriteU8(c.S0 + 0xC, (byte)c.V0);
                        goto l25;
                    }
                    c.T3 = 0x00000004;
                    c.T4 = 0x00000004;
                    ps.WriteU8(c.S0 + 0x24, (byte)c.T3);
                    ps.WriteU8(c.S0 + 0xC, (byte)c.T4);
                    c.T3 = ps.ReadU8(c.SP + 0x10);
                    ps.WriteU8(c.S0 + 0x30, (byte)c.T3);
                    ps.WriteU8(c.S0 + 0x18, (byte)c.T3);
        l25:
                    c.T4 = ps.ReadU16(c.SP + 0x20);
                    c.T3 = ps.ReadU32(c.SP + 0x30);
                    c.A0 = c.T4;
                    { long tl3 = (long)(int)c.A0 * (long)(int)c.T3;
                    c.LO = (uint)tl3;
                    c.HI = (uint)(tl3 >> 32); };
                    c.V1 = c.LO;
                    if ((int)c.V1 < 0) {
                        c.T3 = 0x00000001;
                        c.V1 = c.V1 + 0x00000007;
                    } else {
                        c.T3 = 0x00000001;
                    }
                    c.T4 = ps.ReadU32(c.SP + 0x30);
                    c.V0 = c.T4 + 0x00000001;
                    { long tl4 = (long)(int)c.A0 * (long)(int)c.V0;
                    c.LO = (uint)tl4;
                    c.HI = (uint)(tl4 >> 32); };
                    c.V0 = (uint)((int)c.V1 >> 3);
                    c.V0 = c.T3 + c.V0;
                    ps.WriteU8(c.S0 + 0x19, (byte)c.V0);
                    ps.WriteU8(c.S0 + 0xD, (byte)c.V0);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) {
                        c.T4 = 0x00000001;
                        c.V0 = c.V0 + 0x00000007;
                    } else {
                        c.T4 = 0x00000001;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V0 = c.T4 + c.V0;
                    ps.WriteU8(c.S0 + 0x31, (byte)c.V0);
                    ps.WriteU8(c.S0 + 0x25, (byte)c.V0);
                }
                // Reads the selected record: +0x0, +0x4 and +0x2 are offsets added to the node
                // number to index the phase table, and +0x8, +0xC and +0xA are the matching
                // divisors; +0x2 and +0xA go to SP+0x48 and SP+0x50 because their registers are
                // reused.
                c.T3 = ps.ReadU16(c.SP + 0x38);
                c.T4 = ps.ReadU32(c.SP + 0x40);
                c.V0 = c.T3 & 0x40;
                c.T3 = ps.ReadU16(c.T4 + 0x2);
                c.V1 = ps.ReadU16(c.T4);
                c.S3 = ps.ReadU16(c.T4 + 0x4);
                ps.WriteU16(c.SP + 0x48, (ushort)c.T3);
                c.S2 = ps.ReadU16(c.T4 + 0x8);
                c.S7 = ps.ReadU16(c.T4 + 0xC);
                c.T4 = ps.ReadU16(c.T4 + 0xA);
                if (c.V0 == 0) {
                    ps.WriteU16(c.SP + 0x50, (ushort)c.T4);
                } else {
                    ps.WriteU16(c.SP + 0x50, (ushort)c.T4);
                    // Case layout groups: the table entry is (i + record+0x0) modulo 8, e.g. a sum
                    // of 10 picks entry 2, and its low halfword is passed sign-extended to rsin.
                    c.V0 = c.V1 << 16;
                    c.T3 = ps.ReadU32(c.SP + 0x30);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.S5 = c.T3 + c.V0;
                    if ((int)c.S5 >= 0) {
                        c.V0 = c.S5;
                    } else {
                        c.V0 = c.S5;
                        c.V0 = c.S5 + 0x00000007;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V0 = c.V0 << 3;
                    c.V0 = c.S5 - c.V0;
                    c.V0 <<= 2;
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    c.A0 = (uint)(short)ps.ReadU16(c.At + 0x1A64);
                    c.RA = 0x801BE0A4;
                    // The byte is ((rsin + 0x1000) >> 6) * signed entity+0x90 / signed record+0x8;
                    // rsin 0, entity+0x90 = 256 and divisor 128 give 64 * 256 / 128 = 128.
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 + 0x00001000;
                    c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x90);
                    c.V0 = (uint)((int)c.V0 >> 6);
                    { long tl5 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)tl5;
                    c.HI = (uint)(tl5 >> 32); };
                    c.V0 = c.S2 << 16;
                    c.V1 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // The divisor is kept at SP+0x88 because the second group reuses it.
                    ps.WriteU32(c.SP + 0x88, c.V0);
                    // Every divide here runs only for a nonzero divisor, gives 0x80000000 / -1
                    // quotient 0x80000000 and remainder 0 so C# does not throw, then calls
                    // Bios.Break for a zero divisor or that pair; with a zero divisor LO still
                    // holds the product just computed.
                    if (c.V0 != 0) {
                        if (c.V1 == 0x80000000 && c.V0 == 0xFFFFFFFF) {
                            c.LO = 0x80000000u;
                            c.HI = 0;
                        } else {
                            c.LO = (uint)((int)c.V1 / (int)c.V0);
                            c.HI = (uint)((int)c.V1 % (int)c.V0);
                        }
                    }
                    if (c.V0 == 0) {
                        Bios.Break(c, m);
                    }
                    c.At = 0xFFFFFFFF;
                    if (c.V0 != c.At) {
                        c.At = 0x80000000;
                    } else {
                        c.At = 0x80000000;
                        if (c.V1 == c.At) {
                            Bios.Break(c, m);
                        }
                    }
                    c.V1 = c.LO;
                    // S4 now holds the table base; node+0x4 takes the quotient, and the next sum
                    // uses record+0x4 with divisor record+0xC, kept in FP, for node+0x5.
                    c.S4 = 0x80180000u;
                    c.S4 = c.S4 + 0x1A64;
                    c.T4 = ps.ReadU32(c.SP + 0x30);
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.S3 = c.T4 + c.V0;
                    c.V0 = c.S3;
                    if ((int)c.S3 >= 0) {
                        ps.WriteU8(c.S0 + 0x4, (byte)c.V1);
                    } else {
                        ps.WriteU8(c.S0 + 0x4, (byte)c.V1);
                        c.V0 = c.S3 + 0x00000007;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V0 = c.V0 << 3;
                    c.V0 = c.S3 - c.V0;
                    c.V0 <<= 2;
                    c.V0 = c.V0 + c.S4;
                    c.A0 = (uint)(short)ps.ReadU16(c.V0);
                    c.RA = 0x801BE138;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 + 0x00001000;
                    c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x90);
                    c.V0 = (uint)((int)c.V0 >> 6);
                    { long tl6 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)tl6;
                    c.HI = (uint)(tl6 >> 32); };
                    c.V1 = c.LO;
                    c.V0 = c.S7 << 16;
                    c.FP = (uint)((int)c.V0 >> 16);
                    if (c.FP != 0) {
                        if (c.V1 == 0x80000000 && c.FP == 0xFFFFFFFF) {
                            c.LO = 0x80000000u;
                            c.HI = 0;
                        } else {
                            c.LO = (uint)((int)c.V1 / (int)c.FP);
                            c.HI = (uint)((int)c.V1 % (int)c.FP);
                        }
                    }
                    if (c.FP == 0) {
                        Bios.Break(c, m);
                    }
                    c.At = 0xFFFFFFFF;
                    if (c.FP != c.At) {
                        c.At = 0x80000000;
                    } else {
                        c.At = 0x80000000;
                        if (c.V1 == c.At) {
                            Bios.Break(c, m);
                        }
                    }
                    c.V1 = c.LO;
                    // record+0x2 with divisor record+0xA, kept in S7, gives node+0x6.
                    c.T3 = ps.ReadU16(c.SP + 0x48);
                    c.T4 = ps.ReadU32(c.SP + 0x30);
                    c.V0 = c.T3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.S2 = c.T4 + c.V0;
                    c.V0 = c.S2;
                    if ((int)c.S2 >= 0) {
                        ps.WriteU8(c.S0 + 0x5, (byte)c.V1);
                    } else {
                        ps.WriteU8(c.S0 + 0x5, (byte)c.V1);
                        c.V0 = c.S2 + 0x00000007;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V0 = c.V0 << 3;
                    c.V0 = c.S2 - c.V0;
                    c.V0 <<= 2;
                    c.V0 = c.V0 + c.S4;
                    c.A0 = (uint)(short)ps.ReadU16(c.V0);
                    c.RA = 0x801BE1C4;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 + 0x00001000;
                    c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x90);
                    c.V0 = (uint)((int)c.V0 >> 6);
                    { long tl7 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)tl7;
                    c.HI = (uint)(tl7 >> 32); };
                    c.T3 = ps.ReadU16(c.SP + 0x50);
                    c.V1 = c.LO;
                    c.V0 = c.T3 << 16;
                    c.S7 = (uint)((int)c.V0 >> 16);
                    if (c.S7 != 0) {
                        if (c.V1 == 0x80000000 && c.S7 == 0xFFFFFFFF) {
                            c.LO = 0x80000000u;
                            c.HI = 0;
                        } else {
                            c.LO = (uint)((int)c.V1 / (int)c.S7);
                            c.HI = (uint)((int)c.V1 % (int)c.S7);
                        }
                    }
                    if (c.S7 == 0) {
                        Bios.Break(c, m);
                    }
                    c.At = 0xFFFFFFFF;
                    if (c.S7 != c.At) {
                        c.At = 0x80000000;
                    } else {
                        c.At = 0x80000000;
                        if (c.V1 == c.At) {
                            Bios.Break(c, m);
                        }
                    }
                    c.V1 = c.LO;
                    // The group at +0x10..+0x12 repeats the three channels one table entry later
                    // (sum + 1, so a sum of 7 wraps to entry 0), reusing the divisors at SP+0x88,
                    // FP and S7.
                    c.A0 = c.S5 + 0x00000001;
                    c.V0 = c.A0;
                    if ((int)c.A0 >= 0) {
                        ps.WriteU8(c.S0 + 0x6, (byte)c.V1);
                    } else {
                        ps.WriteU8(c.S0 + 0x6, (byte)c.V1);
                        c.V0 = c.S5 + 0x00000008;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V0 = c.V0 << 3;
                    c.V0 = c.A0 - c.V0;
                    c.V0 <<= 2;
                    c.V0 = c.V0 + c.S4;
                    c.A0 = (uint)(short)ps.ReadU16(c.V0);
                    c.RA = 0x801BE244;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 + 0x00001000;
                    c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x90);
                    c.V0 = (uint)((int)c.V0 >> 6);
                    { long tl8 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)tl8;
                    c.HI = (uint)(tl8 >> 32); };
                    c.V0 = c.LO;
                    c.T4 = ps.ReadU32(c.SP + 0x88);
                    if (c.T4 != 0) {
                        if (c.V0 == 0x80000000 && c.T4 == 0xFFFFFFFF) {
                            c.LO = 0x80000000u;
                            c.HI = 0;
                        } else {
                            c.LO = (uint)((int)c.V0 / (int)c.T4);
                            c.HI = (uint)((int)c.V0 % (int)c.T4);
                        }
                    }
                    if (c.T4 == 0) {
                        Bios.Break(c, m);
                    }
                    c.At = 0xFFFFFFFF;
                    if (c.T4 != c.At) {
                        c.At = 0x80000000;
                    } else {
                        c.At = 0x80000000;
                        if (c.V0 == c.At) {
                            Bios.Break(c, m);
                        }
                    }
                    c.V0 = c.LO;
                    c.V1 = c.S3 + 0x00000001;
                    c.A0 = c.V1;
                    if ((int)c.V1 >= 0) {
                        ps.WriteU8(c.S0 + 0x10, (byte)c.V0);
                    } else {
                        ps.WriteU8(c.S0 + 0x10, (byte)c.V0);
                        c.A0 = c.S3 + 0x00000008;
                    }
                    c.V0 = (uint)((int)c.A0 >> 3);
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V1 - c.V0;
                    c.V0 <<= 2;
                    c.V0 = c.V0 + c.S4;
                    c.A0 = (uint)(short)ps.ReadU16(c.V0);
                    c.RA = 0x801BE2C0;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 + 0x00001000;
                    c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x90);
                    c.V0 = (uint)((int)c.V0 >> 6);
                    { long tl9 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)tl9;
                    c.HI = (uint)(tl9 >> 32); };
                    c.V0 = c.LO;
                    if (c.FP != 0) {
                        if (c.V0 == 0x80000000 && c.FP == 0xFFFFFFFF) {
                            c.LO = 0x80000000u;
                            c.HI = 0;
                        } else {
                            c.LO = (uint)((int)c.V0 / (int)c.FP);
                            c.HI = (uint)((int)c.V0 % (int)c.FP);
                        }
                    }
                    if (c.FP == 0) {
                        Bios.Break(c, m);
                    }
                    c.At = 0xFFFFFFFF;
                    if (c.FP != c.At) {
                        c.At = 0x80000000;
                    } else {
                        c.At = 0x80000000;
                        if (c.V0 == c.At) {
                            Bios.Break(c, m);
                        }
                    }
                    c.V0 = c.LO;
                    c.V1 = c.S2 + 0x00000001;
                    c.A0 = c.V1;
                    if ((int)c.V1 >= 0) {
                        ps.WriteU8(c.S0 + 0x11, (byte)c.V0);
                    } else {
                        ps.WriteU8(c.S0 + 0x11, (byte)c.V0);
                        c.A0 = c.S2 + 0x00000008;
                    }
                    c.V0 = (uint)((int)c.A0 >> 3);
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V1 - c.V0;
                    c.V0 <<= 2;
                    c.V0 = c.V0 + c.S4;
                    c.A0 = (uint)(short)ps.ReadU16(c.V0);
                    c.RA = 0x801BE33C;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 + 0x00001000;
                    c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x90);
                    c.V0 = (uint)((int)c.V0 >> 6);
                    { long tl10 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)tl10;
                    c.HI = (uint)(tl10 >> 32); };
                    c.V1 = c.LO;
                    if (c.S7 != 0) {
                        if (c.V1 == 0x80000000 && c.S7 == 0xFFFFFFFF) {
                            c.LO = 0x80000000u;
                            c.HI = 0;
                        } else {
                            c.LO = (uint)((int)c.V1 / (int)c.S7);
                            c.HI = (uint)((int)c.V1 % (int)c.S7);
                        }
                    }
                    if (c.S7 == 0) {
                        Bios.Break(c, m);
                    }
                    c.At = 0xFFFFFFFF;
                    if (c.S7 != c.At) {
                        c.At = 0x80000000;
                    } else {
                        c.At = 0x80000000;
                        if (c.V1 == c.At) {
                            Bios.Break(c, m);
                        }
                    }
                    c.V1 = c.LO;
                    // In this layout the groups at +0x1C and +0x28 are zeroed, leaving computed
                    // bytes only in +0x4 and +0x10.
                    ps.WriteU8(c.S0 + 0x2A, (byte)0);
                    ps.WriteU8(c.S0 + 0x29, (byte)0);
                    ps.WriteU8(c.S0 + 0x28, (byte)0);
                    ps.WriteU8(c.S0 + 0x1E, (byte)0);
                    ps.WriteU8(c.S0 + 0x1D, (byte)0);
                    ps.WriteU8(c.S0 + 0x1C, (byte)0);
                    ps.WriteU8(c.S0 + 0x12, (byte)c.V1);
                    // Sets up l26: A0 points at this node's phase word and V0 holds the signed
                    // step from entity+0x8A.
                    c.T3 = ps.ReadU32(c.SP + 0x30);
                    c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x8A);
                    c.A0 = c.T3 << 2;
                    c.A0 = c.A0 + c.S4;
                    goto l26;
                }
                // Slice layout groups: entry i + offset feeds both +0x4 and +0x10, and entry i +
                // offset + 1 feeds both +0x1C and +0x28, with the same offset/divisor pairs
                // (record+0x0/+0x8, +0x4/+0xC, +0x2/+0xA) and the same formula.
                c.V0 = c.V1 << 16;
                c.T4 = ps.ReadU32(c.SP + 0x30);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S4 = c.T4 + c.V0;
                if ((int)c.S4 >= 0) {
                    c.V0 = c.S4;
                } else {
                    c.V0 = c.S4;
                    c.V0 = c.S4 + 0x00000007;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.V0 << 3;
                c.V0 = c.S4 - c.V0;
                c.V0 <<= 2;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.A0 = (uint)(short)ps.ReadU16(c.At + 0x1A64);
                c.RA = 0x801BE3F4;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 0x00001000;
                c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x90);
                c.V0 = (uint)((int)c.V0 >> 6);
                { long tl11 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)tl11;
                c.HI = (uint)(tl11 >> 32); };
                c.V0 = c.S2 << 16;
                c.V1 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 16);
                // record+0x8 is saved at SP+0x98 for the i + 1 entry later.
                ps.WriteU32(c.SP + 0x98, c.V0);
                if (c.V0 != 0) {
                    if (c.V1 == 0x80000000 && c.V0 == 0xFFFFFFFF) {
                        c.LO = 0x80000000u;
                        c.HI = 0;
                    } else {
                        c.LO = (uint)((int)c.V1 / (int)c.V0);
                        c.HI = (uint)((int)c.V1 % (int)c.V0);
                    }
                }
                if (c.V0 == 0) {
                    Bios.Break(c, m);
                }
                c.At = 0xFFFFFFFF;
                if (c.V0 != c.At) {
                    c.At = 0x80000000;
                } else {
                    c.At = 0x80000000;
                    if (c.V1 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                c.V1 = c.LO;
                c.T3 = ps.ReadU32(c.SP + 0x30);
                c.V0 = c.S3 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S5 = c.T3 + c.V0;
                c.V0 = c.S5;
                // S3 takes the table base in this branch; its previous value, record+0x4, is
                // already folded into S5.
                c.S3 = 0x80180000u;
                c.S3 = c.S3 + 0x1A64;
                ps.WriteU8(c.S0 + 0x10, (byte)c.V1);
                if ((int)c.S5 >= 0) {
                    ps.WriteU8(c.S0 + 0x4, (byte)c.V1);
                } else {
                    ps.WriteU8(c.S0 + 0x4, (byte)c.V1);
                    c.V0 = c.S5 + 0x00000007;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.V0 << 3;
                c.V0 = c.S5 - c.V0;
                c.V0 <<= 2;
                c.V0 = c.V0 + c.S3;
                c.A0 = (uint)(short)ps.ReadU16(c.V0);
                c.RA = 0x801BE48C;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 0x00001000;
                c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x90);
                c.V0 = (uint)((int)c.V0 >> 6);
                { long tl12 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)tl12;
                c.HI = (uint)(tl12 >> 32); };
                c.V1 = c.LO;
                c.V0 = c.S7 << 16;
                c.FP = (uint)((int)c.V0 >> 16);
                if (c.FP != 0) {
                    if (c.V1 == 0x80000000 && c.FP == 0xFFFFFFFF) {
                        c.LO = 0x80000000u;
                        c.HI = 0;
                    } else {
                        c.LO = (uint)((int)c.V1 / (int)c.FP);
                        c.HI = (uint)((int)c.V1 % (int)c.FP);
                    }
                }
                if (c.FP == 0) {
                    Bios.Break(c, m);
                }
                c.At = 0xFFFFFFFF;
                if (c.FP != c.At) {
                    c.At = 0x80000000;
                } else {
                    c.At = 0x80000000;
                    if (c.V1 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                c.V1 = c.LO;
                c.T4 = ps.ReadU16(c.SP + 0x48);
                c.T3 = ps.ReadU32(c.SP + 0x30);
                c.V0 = c.T4 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S2 = c.T3 + c.V0;
                c.V0 = c.S2;
                ps.WriteU8(c.S0 + 0x11, (byte)c.V1);
                if ((int)c.S2 >= 0) {
                    ps.WriteU8(c.S0 + 0x5, (byte)c.V1);
                } else {
                    ps.WriteU8(c.S0 + 0x5, (byte)c.V1);
                    c.V0 = c.S2 + 0x00000007;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.V0 << 3;
                c.V0 = c.S2 - c.V0;
                c.V0 <<= 2;
                c.V0 = c.V0 + c.S3;
                c.A0 = (uint)(short)ps.ReadU16(c.V0);
                c.RA = 0x801BE51C;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 0x00001000;
                c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x90);
                c.V0 = (uint)((int)c.V0 >> 6);
                { long tl13 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)tl13;
                c.HI = (uint)(tl13 >> 32); };
                c.T4 = ps.ReadU16(c.SP + 0x50);
                c.V0 = c.LO;
                c.V1 = c.T4 << 16;
                c.S7 = (uint)((int)c.V1 >> 16);
                if (c.S7 != 0) {
                    if (c.V0 == 0x80000000 && c.S7 == 0xFFFFFFFF) {
                        c.LO = 0x80000000u;
                        c.HI = 0;
                    } else {
                        c.LO = (uint)((int)c.V0 / (int)c.S7);
                        c.HI = (uint)((int)c.V0 % (int)c.S7);
                    }
                }
                if (c.S7 == 0) {
                    Bios.Break(c, m);
                }
                c.At = 0xFFFFFFFF;
                if (c.S7 != c.At) {
                    c.At = 0x80000000;
                } else {
                    c.At = 0x80000000;
                    if (c.V0 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                c.V0 = c.LO;
                c.V1 = c.S4 + 0x00000001;
                c.A0 = c.V1;
                ps.WriteU8(c.S0 + 0x12, (byte)c.V0);
                if ((int)c.V1 >= 0) {
                    ps.WriteU8(c.S0 + 0x6, (byte)c.V0);
                } else {
                    ps.WriteU8(c.S0 + 0x6, (byte)c.V0);
                    c.A0 = c.S4 + 0x00000008;
                }
                c.V0 = (uint)((int)c.A0 >> 3);
                c.V0 = c.V0 << 3;
                c.V0 = c.V1 - c.V0;
                c.V0 <<= 2;
                c.V0 = c.V0 + c.S3;
                c.A0 = (uint)(short)ps.ReadU16(c.V0);
                c.RA = 0x801BE5A0;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 0x00001000;
                c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x90);
                c.V0 = (uint)((int)c.V0 >> 6);
                { long tl14 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)tl14;
                c.HI = (uint)(tl14 >> 32); };
                c.V0 = c.LO;
                c.T3 = ps.ReadU32(c.SP + 0x98);
                if (c.T3 != 0) {
                    if (c.V0 == 0x80000000 && c.T3 == 0xFFFFFFFF) {
                        c.LO = 0x80000000u;
                        c.HI = 0;
                    } else {
                        c.LO = (uint)((int)c.V0 / (int)c.T3);
                        c.HI = (uint)((int)c.V0 % (int)c.T3);
                    }
                }
                if (c.T3 == 0) {
                    Bios.Break(c, m);
                }
                c.At = 0xFFFFFFFF;
                if (c.T3 != c.At) {
                    c.At = 0x80000000;
                } else {
                    c.At = 0x80000000;
                    if (c.V0 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                c.V0 = c.LO;
                // From here the i + 1 entries are done, filling +0x1C/+0x28, then +0x1D/+0x29,
                // then +0x1E/+0x2A.
                c.V1 = c.S5 + 0x00000001;
                c.A0 = c.V1;
                ps.WriteU8(c.S0 + 0x28, (byte)c.V0);
                if ((int)c.V1 >= 0) {
                    ps.WriteU8(c.S0 + 0x1C, (byte)c.V0);
                } else {
                    ps.WriteU8(c.S0 + 0x1C, (byte)c.V0);
                    c.A0 = c.S5 + 0x00000008;
                }
                c.V0 = (uint)((int)c.A0 >> 3);
                c.V0 = c.V0 << 3;
                c.V0 = c.V1 - c.V0;
                c.V0 <<= 2;
                c.V0 = c.V0 + c.S3;
                c.A0 = (uint)(short)ps.ReadU16(c.V0);
                c.RA = 0x801BE620;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 0x00001000;
                c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x90);
                c.V0 = (uint)((int)c.V0 >> 6);
                { long tl15 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)tl15;
                c.HI = (uint)(tl15 >> 32); };
                c.V0 = c.LO;
                if (c.FP != 0) {
                    if (c.V0 == 0x80000000 && c.FP == 0xFFFFFFFF) {
                        c.LO = 0x80000000u;
                        c.HI = 0;
                    } else {
                        c.LO = (uint)((int)c.V0 / (int)c.FP);
                        c.HI = (uint)((int)c.V0 % (int)c.FP);
                    }
                }
                if (c.FP == 0) {
                    Bios.Break(c, m);
                }
                c.At = 0xFFFFFFFF;
                if (c.FP != c.At) {
                    c.At = 0x80000000;
                } else {
                    c.At = 0x80000000;
                    if (c.V0 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                c.V0 = c.LO;
                c.V1 = c.S2 + 0x00000001;
                c.A0 = c.V1;
                ps.WriteU8(c.S0 + 0x29, (byte)c.V0);
                if ((int)c.V1 >= 0) {
                    ps.WriteU8(c.S0 + 0x1D, (byte)c.V0);
                } else {
                    ps.WriteU8(c.S0 + 0x1D, (byte)c.V0);
                    c.A0 = c.S2 + 0x00000008;
                }
                c.V0 = (uint)((int)c.A0 >> 3);
                c.V0 = c.V0 << 3;
                c.V0 = c.V1 - c.V0;
                c.V0 <<= 2;
                c.V0 = c.V0 + c.S3;
                c.A0 = (uint)(short)ps.ReadU16(c.V0);
                c.RA = 0x801BE6A0;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 0x00001000;
                c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x90);
                c.V0 = (uint)((int)c.V0 >> 6);
                { long tl16 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)tl16;
                c.HI = (uint)(tl16 >> 32); };
                c.V0 = c.LO;
                if (c.S7 != 0) {
                    if (c.V0 == 0x80000000 && c.S7 == 0xFFFFFFFF) {
                        c.LO = 0x80000000u;
                        c.HI = 0;
                    } else {
                        c.LO = (uint)((int)c.V0 / (int)c.S7);
                        c.HI = (uint)((int)c.V0 % (int)c.S7);
                    }
                }
                if (c.S7 == 0) {
                    Bios.Break(c, m);
                }
                c.At = 0xFFFFFFFF;
                if (c.S7 != c.At) {
                    c.At = 0x80000000;
                } else {
                    c.At = 0x80000000;
                    if (c.V0 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                c.V0 = c.LO;
                ps.WriteU8(c.S0 + 0x2A, (byte)c.V0);
                ps.WriteU8(c.S0 + 0x1E, (byte)c.V0);
                c.T4 = ps.ReadU32(c.SP + 0x30);
                c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x8A);
                c.A0 = c.T4 << 2;
                c.A0 = c.A0 + c.S3;
        l26:
                c.V1 = ps.ReadU32(c.A0);
                c.V0 = c.V0 + c.V1;
                ps.WriteU32(c.A0, c.V0);
                // node+0x26 is refreshed from 0x800762FC plus 2, the counter moves on and S0
                // follows the node's link word; the loop stops after node 7.
                c.T3 = ps.ReadU32(c.SP + 0x30);
                c.V0 = 0x80070000u;
                c.V0 = ps.ReadU16(c.V0 + 0x62FC);
                c.T3 = c.T3 + 0x00000001;
                c.V0 = c.V0 + 0x00000002;
                ps.WriteU32(c.SP + 0x30, c.T3);
                ps.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = (uint)((int)c.T3 < 8 ? 1 : 0);
                c.S0 = ps.ReadU32(c.S0);
            } while (c.V0 != 0);
            // After the loop only records 0 and 7 (low six bits of SP+0x38) call
            // BO6_RicSetInvincibilityFrames with A0 = 1 and A1 = 10; other records go straight to
            // the exit.
            c.T4 = ps.ReadU16(c.SP + 0x38);
            c.V1 = c.T4 & 0x3F;
            if (c.V1 == 0) {
                c.A0 = 0x00000001;
            } else {
                c.A0 = 0x00000001;
                c.V0 = 0x00000007;
                if (c.V1 != c.V0) {
                    goto l27;
                }
            }
            c.A1 = 0x0000000A;
            c.RA = 0x801BE768;
            BO6_RicSetInvincibilityFrames(c, m);
    l27:
            c.RA = ps.ReadU32(c.SP + 0xC4);
            c.FP = ps.ReadU32(c.SP + 0xC0);
            c.S7 = ps.ReadU32(c.SP + 0xBC);
            c.S6 = ps.ReadU32(c.SP + 0xB8);
            c.S5 = ps.ReadU32(c.SP + 0xB4);
            c.S4 = ps.ReadU32(c.SP + 0xB0);
            c.S3 = ps.ReadU32(c.SP + 0xAC);
            c.S2 = ps.ReadU32(c.SP + 0xA8);
            c.S1 = ps.ReadU32(c.SP + 0xA4);
            c.S0 = ps.ReadU32(c.SP + 0xA0);
            c.SP += 0xC8;
        }

        #endregion
    }
}
