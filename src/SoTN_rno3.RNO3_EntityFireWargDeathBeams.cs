/*
 * Runs a per-frame entity routine that drives a pool of linked 52-byte records through an
 * arm-and-fade cycle, plus a helper that chooses between two dispatched calls from two collision
 * queries and a countdown byte. The entity routine switches on the step halfword at +44. Step 0
 * sets the entity up, obtains the pool and fills each record's shared fields. Step 1 uses the
 * timer at +124 and the spawn count at +126 to arm one idle record at a time, then advances every
 * armed record on each call. The entity reaches the pool only through the index step 0 stores at
 * +100, so step 0 must run first. Once the count reaches 20 and four records read idle, the entity
 * is handed to a dispatched routine at L3.
 */
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rno3 {
        /// <summary>
        /// Expects the entity pointer in A0 and keeps it in S2 for the whole call. Any step value
        /// other than 0 or 1 returns at once without touching the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityFireWargDeathBeams(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory) (m);
            // Builds a 40-byte frame that holds RA and S0–S4. Every path leaves through L4, which
            // restores them from the same slots.
            c.SP -= 40;
            a.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 36, c.RA);
            a.WriteU32(c.SP + 32, c.S4);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 16, c.S0);
            c.V1 = a.ReadU16(c.S2 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L4;
                }
                goto L0;
            }
            // Step 0 keeps S4 = (+22)+4 and S1 = (+90)+3 in saved registers, so both values
            // survive the init call and the allocator call.
            c.A0 = 2149056512;
            c.A0 += 2336;
            c.V0 = a.ReadU16(c.S2 + 22);
            c.V1 = a.ReadU16(c.S2 + 90);
            c.S4 = c.V0 + 4;
            c.S1 = c.V1 + 3;
            c.RA = 2149325176;
            RNO3_InitializeEntity(c, m);
            // Calls the routine whose address is stored in the global word, with 4 in both A0 and
            // A1. The low 16 bits of its result, sign-extended, are the pool index. A result of -1
            // sends the entity straight to the finishing call at L3 with no records.
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = 4;
            c.RA = 2149325200;
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.A0 = (uint) ((int) c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0) {
                c.S3 = c.S1;
                goto L3;
            }
            c.S3 = c.S1;
            // Multiplies the index by 52 using shifts and adds: ((i*2+i)*4+i)*4. For example,
            // index 3 goes 3→9→36→39→156 bytes past the pool base.
            c.V0 = (uint) c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 <<= 2;
            c.V0 = c.V0 + c.A0;
            c.V0 <<= 2;
            c.V1 = 2148007936;
            c.V1 += 28652;
            c.S0 = c.V0 + c.V1;
            // The index is saved at +100 for step 1. Bit 0x800000 is set in the flags word at +52
            // on both paths below.
            c.V0 = a.ReadU32(c.S2 + 52);
            c.V1 = 0x800000;
            a.WriteU32(c.S2 + 100, c.A0);
            c.V0 |= c.V1;
            // A computed record address of zero leaves nothing to fill, so the routine returns.
            if (c.S0 == 0) {
                a.WriteU32(c.S2 + 52, c.V0);
                goto L4;
            }
            a.WriteU32(c.S2 + 52, c.V0);
            // Derives the shared values from S1: A3 = S1>>2; A2 = 0x21 with bit 7 taken from S1
            // bit 0; A1 = 0x59 and A0 = 0x7F, each with bit 7 taken from S1 bit 1. For a +90 value
            // of 2, S1 is 5, giving A3 = 1, A2 = 0xA1, A1 = 0x59 and A0 = 0x7F.
            c.V0 = c.S3 & 0xFFFF;
            c.A3 = c.V0 >> 2;
            c.V0 = c.S1 & 0x1;
            c.V0 = (uint) c.V0 << 7;
            c.A2 = c.V0 | 0x21;
            c.V0 = c.S1 & 0x2;
            c.V0 = (uint) c.V0 << 6;
            c.A1 = c.V0 | 0x59;
            c.A0 = c.V0 | 0x7F;
            a.WriteU8(c.S0 + 12, (byte) c.A2);
            // Walks the list through the next pointer held in each record's first word. Byte +12
            // is written before it is read, so +36 and +48 get A2+45 truncated to a byte (0xA1
            // gives 0xCE). Setting +50 to 8 marks the record idle for step 1.
            while (true) {
                // Each pass gives pending interrupts a chance to run, as every list loop in both
                // methods does.
                Interrupts.Poll(c, m);
                c.V1 = a.ReadU8(c.S0 + 12);
                c.V0 = 8;
                a.WriteU16(c.S0 + 26, (ushort) c.A3);
                a.WriteU16(c.S0 + 14, (ushort) c.S4);
                a.WriteU8(c.S0 + 24, (byte) c.A2);
                a.WriteU8(c.S0 + 49, (byte) c.A1);
                a.WriteU8(c.S0 + 25, (byte) c.A1);
                a.WriteU8(c.S0 + 37, (byte) c.A0);
                a.WriteU8(c.S0 + 13, (byte) c.A0);
                a.WriteU16(c.S0 + 50, (ushort) c.V0);
                c.V1 += 45;
                a.WriteU8(c.S0 + 36, (byte) c.V1);
                a.WriteU8(c.S0 + 48, (byte) c.V1);
                c.S0 = a.ReadU32(c.S0);
                if (c.S0 == 0) {
                    goto L4;
                }
                a.WriteU8(c.S0 + 12, (byte) c.A2);
            }
            // Step 1 arms a new record only when the timer at +124 is zero and fewer than 20
            // records have been armed. Otherwise it just decrements the timer.
            L0: 
            c.V0 = (uint) (short) a.ReadU16(c.S2 + 124);
            if (c.V0 == 0) {
                c.V0 = (uint) (short) a.ReadU16(c.S2 + 126);
                c.V0 = (uint) ((int) c.V0 < 20 ? 1 : 0);
                if (c.V0 != 0) {
                    // Finds the first record again from the stored index, using the same ×52
                    // stride as step 0.
                    c.V0 = a.ReadU32(c.S2 + 100);
                    c.V1 = (uint) c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 <<= 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 <<= 2;
                    c.V0 = 2148007936;
                    c.V0 += 28652;
                    c.S0 = c.V1 + c.V0;
                    if (c.S0 == 0) {
                        c.S1 = 0x40;
                    } else {
                        c.S1 = 0x40;
                        // S3 points at a halfword offset table indexed by the spawn count's low 4
                        // bits. A second table, read through At at +9516 from the same base, is
                        // indexed the same way.
                        c.S3 = 2149056512;
                        c.S3 += 9484;
                        do {
                            Interrupts.Poll(c, m);
                            // Only the first record whose +50 halfword is 8 is armed, and the
                            // break ends the search. If no record is idle, the count still
                            // advances.
                            c.V1 = a.ReadU16(c.S0 + 50);
                            c.V0 = 8;
                            if (c.V1 == c.V0) {
                                // Odd spawn counts also call RNO3_PlaySfxPositional with 1621, so
                                // every other armed record plays a sound.
                                c.V0 = a.ReadU16(c.S2 + 126);
                                c.V0 &= 1;
                                if (c.V0 != 0) {
                                    c.A0 = 1621;
                                    c.RA = 2149325528;
                                    RNO3_PlaySfxPositional(c, m);
                                }
                                // The entity halfword at +20 picks the side. When it is nonzero,
                                // the table offset is subtracted from the entity's +2 position;
                                // otherwise it is added. The record then spans 16 on either side.
                                // With +2 = 100, an offset of 8 and +20 zero, +32/+8 get 92 and
                                // +44/+20 get 124.
                                c.V0 = a.ReadU16(c.S2 + 20);
                                if (c.V0 != 0) {
                                    c.V0 = a.ReadU16(c.S2 + 126);
                                    c.V1 = a.ReadU16(c.S2 + 2);
                                    c.V0 &= 0xF;
                                    c.V0 <<= 1;
                                    c.V0 = c.V0 + c.S3;
                                    c.V0 = a.ReadU16(c.V0);
                                    c.V1 -= c.V0;
                                    c.V0 = c.V1 + 16;
                                    c.V1 = c.V1 - 16;
                                } else {
                                    c.V0 = a.ReadU16(c.S2 + 126);
                                    c.V1 = a.ReadU16(c.S2 + 2);
                                    c.V0 &= 0xF;
                                    c.V0 <<= 1;
                                    c.V0 = c.V0 + c.S3;
                                    c.V0 = a.ReadU16(c.V0);
                                    c.V1 = c.V1 + c.V0;
                                    c.V0 = c.V1 - 16;
                                    c.V1 = c.V1 + 16;
                                }
                                a.WriteU16(c.S0 + 32, (ushort) c.V0);
                                a.WriteU16(c.S0 + 8, (ushort) c.V0);
                                a.WriteU16(c.S0 + 44, (ushort) c.V1);
                                a.WriteU16(c.S0 + 20, (ushort) c.V1);
                                c.V0 = a.ReadU16(c.S2 + 6);
                                // All twelve bytes at +4..+6, +16..+18, +28..+30 and +40..+42
                                // start at 0x40, and the per-frame pass raises and lowers them
                                // from here.
                                a.WriteU8(c.S0 + 28, (byte) c.S1);
                                a.WriteU8(c.S0 + 4, (byte) c.S1);
                                a.WriteU8(c.S0 + 29, (byte) c.S1);
                                a.WriteU8(c.S0 + 5, (byte) c.S1);
                                a.WriteU8(c.S0 + 30, (byte) c.S1);
                                a.WriteU8(c.S0 + 6, (byte) c.S1);
                                a.WriteU8(c.S0 + 40, (byte) c.S1);
                                a.WriteU8(c.S0 + 16, (byte) c.S1);
                                a.WriteU8(c.S0 + 41, (byte) c.S1);
                                a.WriteU8(c.S0 + 17, (byte) c.S1);
                                a.WriteU8(c.S0 + 42, (byte) c.S1);
                                a.WriteU8(c.S0 + 18, (byte) c.S1);
                                // The halfwords at +10, +22, +34 and +46 start at the entity's +6
                                // value plus 40. Only +10 and +22 change afterwards.
                                c.V0 += 40;
                                a.WriteU16(c.S0 + 46, (ushort) c.V0);
                                a.WriteU16(c.S0 + 34, (ushort) c.V0);
                                a.WriteU16(c.S0 + 22, (ushort) c.V0);
                                a.WriteU16(c.S0 + 10, (ushort) c.V0);
                                c.V0 = a.ReadU16(c.S2 + 126);
                                c.V1 = a.ReadU16(c.S2 + 36);
                                c.V0 &= 0xF;
                                c.V0 <<= 1;
                                c.At = 2149056512;
                                c.At += (uint)(c.V0);
                                c.A0 = a.ReadU16(c.At + 9516);
                                c.V0 = 55;
                                // Setting +50 to 55 marks the record active. Byte +19 gets a
                                // random step of 16 to 19, and the age byte +31 restarts at zero.
                                a.WriteU16(c.S0 + 50, (ushort) c.V0);
                                c.V1 += c.A0;
                                a.WriteU16(c.S0 + 38, (ushort) c.V1);
                                c.RA = 2149325764;
                                Random_rno3(c, m);
                                c.V0 &= 3;
                                c.V0 += 16;
                                a.WriteU8(c.S0 + 19, (byte) c.V0);
                                a.WriteU8(c.S0 + 31, (byte) 0);
                                break;
                            }
                            c.S0 = a.ReadU32(c.S0);
                        } while (c.S0 != 0);
                    }
                    // Resetting the timer to 4 and incrementing the count skips the decrement
                    // below. The next four calls then count the timer down to 0, and the fifth
                    // call arms another record.
                    c.V0 = a.ReadU16(c.S2 + 126);
                    c.V1 = 4;
                    a.WriteU16(c.S2 + 124, (ushort) c.V1);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S2 + 126, (ushort) c.V0);
                    goto L1;
                }
            }
            c.V0 = a.ReadU16(c.S2 + 124);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S2 + 124, (ushort) c.V0);
            L1: 
            c.V0 = a.ReadU32(c.S2 + 100);
            c.V1 = (uint) c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 <<= 2;
            c.V1 = c.V1 + c.V0;
            c.V1 <<= 2;
            c.V0 = 2148007936;
            c.V0 += 28652;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0) {
                c.A2 = 0;
            } else {
                c.A2 = 0;
                c.A3 = 8;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S0 + 50);
                    if (c.V0 != c.A3) {
                        // Each call bumps the age byte +31, moves +32/+8 up by one and moves
                        // +44/+20 down by one. The span therefore narrows by 2 per frame.
                        c.V0 = a.ReadU8(c.S0 + 31);
                        c.V1 = a.ReadU16(c.S0 + 32);
                        c.V0 += 1;
                        a.WriteU8(c.S0 + 31, (byte) c.V0);
                        c.V0 = a.ReadU16(c.S0 + 44);
                        c.A0 = a.ReadU8(c.S0 + 31);
                        c.V1 += 1;
                        a.WriteU16(c.S0 + 32, (ushort) c.V1);
                        a.WriteU16(c.S0 + 8, (ushort) c.V1);
                        c.V0 -= 1;
                        // At ages 1–8, bytes +40..+42 rise by 16 and are copied to all four byte
                        // groups, so 0x40 becomes 0xC0 after 8 frames. From age 9, +16..+18 and
                        // +4..+6 drop by 16 each frame. Bytes +40..+42 and +28..+30 drop by 20
                        // each frame while byte +28 reads nonzero.
                        c.A0 = (uint) ((uint) c.A0 < 9 ? 1 : 0);
                        a.WriteU16(c.S0 + 44, (ushort) c.V0);
                        if (c.A0 != 0) {
                            a.WriteU16(c.S0 + 20, (ushort) c.V0);
                        } else {
                            a.WriteU16(c.S0 + 20, (ushort) c.V0);
                            c.V0 = a.ReadU8(c.S0 + 16);
                            c.A0 = a.ReadU8(c.S0 + 17);
                            c.V1 = a.ReadU8(c.S0 + 18);
                            c.A1 = a.ReadU8(c.S0 + 28);
                            c.V0 = c.V0 - 16;
                            c.A0 = c.A0 - 16;
                            c.V1 = c.V1 - 16;
                            a.WriteU8(c.S0 + 16, (byte) c.V0);
                            a.WriteU8(c.S0 + 4, (byte) c.V0);
                            a.WriteU8(c.S0 + 17, (byte) c.A0);
                            a.WriteU8(c.S0 + 5, (byte) c.A0);
                            a.WriteU8(c.S0 + 18, (byte) c.V1);
                            if (c.A1 == 0) {
                                a.WriteU8(c.S0 + 6, (byte) c.V1);
                                goto L2;
                            }
                            a.WriteU8(c.S0 + 6, (byte) c.V1);
                            c.V0 = a.ReadU8(c.S0 + 40);
                            c.V1 = a.ReadU8(c.S0 + 41);
                            c.A0 = a.ReadU8(c.S0 + 42);
                            c.V0 = c.V0 - 20;
                            c.V1 = c.V1 - 20;
                            c.A0 = c.A0 - 20;
                            a.WriteU8(c.S0 + 40, (byte) c.V0);
                            a.WriteU8(c.S0 + 28, (byte) c.V0);
                            a.WriteU8(c.S0 + 41, (byte) c.V1);
                            a.WriteU8(c.S0 + 29, (byte) c.V1);
                            a.WriteU8(c.S0 + 42, (byte) c.A0);
                            a.WriteU8(c.S0 + 30, (byte) c.A0);
                            goto L2;
                        }
                        c.V0 = a.ReadU8(c.S0 + 40);
                        c.V1 = a.ReadU8(c.S0 + 41);
                        c.A0 = a.ReadU8(c.S0 + 42);
                        c.V0 = c.V0 + 16;
                        c.V1 = c.V1 + 16;
                        c.A0 = c.A0 + 16;
                        a.WriteU8(c.S0 + 40, (byte) c.V0);
                        a.WriteU8(c.S0 + 16, (byte) c.V0);
                        a.WriteU8(c.S0 + 28, (byte) c.V0);
                        a.WriteU8(c.S0 + 4, (byte) c.V0);
                        a.WriteU8(c.S0 + 41, (byte) c.V1);
                        a.WriteU8(c.S0 + 17, (byte) c.V1);
                        a.WriteU8(c.S0 + 29, (byte) c.V1);
                        a.WriteU8(c.S0 + 5, (byte) c.V1);
                        a.WriteU8(c.S0 + 42, (byte) c.A0);
                        a.WriteU8(c.S0 + 18, (byte) c.A0);
                        a.WriteU8(c.S0 + 30, (byte) c.A0);
                        a.WriteU8(c.S0 + 6, (byte) c.A0);
                        L2: 
                        c.V0 = a.ReadU16(c.S0 + 22);
                        c.A0 = a.ReadU8(c.S0 + 19);
                        c.V1 = a.ReadU8(c.S0 + 31);
                        c.V0 = c.V0 - c.A0;
                        c.V1 = (uint) ((uint) c.V1 < 17 ? 1 : 0);
                        a.WriteU16(c.S0 + 22, (ushort) c.V0);
                        if (c.V1 != 0) {
                            a.WriteU16(c.S0 + 10, (ushort) c.V0);
                        } else {
                            a.WriteU16(c.S0 + 10, (ushort) c.V0);
                            a.WriteU16(c.S0 + 50, (ushort) c.A3);
                        }
                    } else {
                        c.A2 += 1;
                    }
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // The finishing call runs only when exactly four records read idle after this pass and
            // the spawn count has reached 20. Otherwise the routine just returns.
            c.V1 = c.A2 & 0xFFFF;
            c.V0 = 4;
            if (c.V1 != c.V0) {
                goto L4;
            }
            c.V0 = (uint) (short) a.ReadU16(c.S2 + 126);
            c.V0 = (uint) ((int) c.V0 < 20 ? 1 : 0);
            if (c.V0 != 0) {
                goto L4;
            }
            L3: 
            c.A0 = c.S2;
            c.RA = 2149326248;
            Dispatcher.Call(c, m, 2149282504);
            L4: 
            c.RA = a.ReadU32(c.SP + 36);
            c.S4 = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 40;
            return;
        }

        /// <summary>
        /// Combines two collision queries on fixed addresses. A first result of 0x80, or bit 1 set
        /// in the second result (queried with A1 = 3), dispatches with 5. Otherwise the byte at
        /// +124 of the object named by a global pointer acts as a countdown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1DCC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory) (m);
            // Saves RA and S0; S0 keeps the first query's result across the second call.
            c.SP -= 24;
            c.A0 = 2149056512;
            c.A0 += 9760;
            a.WriteU32(c.SP + 20, c.RA);
            a.WriteU32(c.SP + 16, c.S0);
            c.RA = 2149326308;
            RNO3_UnkCollisionFunc2(c, m);
            c.A0 = 2149056512;
            c.A0 += 9768;
            c.S0 = c.V0;
            c.A1 = 3;
            c.RA = 2149326328;
            RNO3_UnkCollisionFunc(c, m);
            c.V1 = c.V0;
            c.V0 = 0x80;
            if (c.S0 == c.V0) {
                c.V0 = c.V1 & 0x2;
            } else {
                c.V0 = c.V1 & 0x2;
                if (c.V0 == 0) {
                    goto L0;
                }
            }
            c.A0 = 5;
            c.RA = 2149326360;
            Dispatcher.Call(c, m, 2149285640);
            goto L2;
            // A nonzero byte is only decremented. When it reads zero, the same routine is
            // dispatched with 4 and the byte stays zero here. Starting from 2, the next two calls
            // count it down to 0 and the third call dispatches.
            L0: 
            c.V1 = 2147942400;
            c.V1 = a.ReadU32(c.V1 - 15432);
            c.V0 = a.ReadU8(c.V1 + 124);
            if (c.V0 == 0) {
                c.A0 = 4;
                c.RA = 2149326404;
                Dispatcher.Call(c, m, 2149285640);
            } else {
                c.V0 = a.ReadU8(c.V1 + 124);
                c.V0 = c.V0 - 1;
                a.WriteU8(c.V1 + 124, (byte) c.V0);
            }
            L2: 
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 24;
        }
    }
}
