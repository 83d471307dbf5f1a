/*
 * Runs one update of a step-driven routine over a record in emulated memory, reading and writing
 * its fields through PSMemory X and passing arguments and results in the CpuContext registers.
 * When bit 0x100 of the word at offset 0x34 is set, it spawns a child and hands the record to
 * 0x801C16F0 instead of running any step. Otherwise the halfword at offset 0x2C selects an address
 * from a table, and the switch on that address picks the case. Some cases run inline on the record
 * in S0. Other addresses set largeFrame and continue in a second switch that works on the record
 * in S5 and on a chain of linked nodes hung from its word at 0x7C. Cases move between steps by
 * incrementing, decrementing or overwriting offset 0x2C, so the order of work across updates comes
 * from those writes.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te5 {
        /// <summary>
        /// A0 carries the record's address on entry. The results are left in memory: in the record,
        /// in its linked nodes, in children obtained from TE5_AllocEntity, and in the shared bytes
        /// at 0x801818C0, 0x801DDD68 and 0x801DDCFC.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CD110(CpuContext c, IMemory m) {
            // X is the same object as m, cast so the typed read and write helpers can be used; the
            // explicit cast throws InvalidCastException if m is not a PSMemory.
            PSMemory X = (PSMemory)m;
            // target keeps the address loaded from the step table, so the second switch can choose
            // its case after the first switch has only set largeFrame.
            uint target = 0;
            // largeFrame is set by the ten addresses whose work lives in the second switch, and it
            // also selects the 0x70-byte exit at the end instead of the 0x20-byte one.
            bool largeFrame = false;
            // Cases that leave the next step value in V0 set storeStep, and a single store after
            // the second switch writes it to S5+0x2C.
            bool storeStep = false;
            // release routes the record to 0x801C16F0 and skips the tail updates of the large
            // path.
            bool release = false;
            // Holds the full signed 64-bit product; its upper word serves as a division result in
            // the multiply-by-reciprocal sequences below.
            long Mult64Result;
            // Lowers SP by 0x20 and saves S0, S1 and RA at SP+0x10, 0x14 and 0x18; the short exit
            // reloads them from the same slots.
            c.SP = (uint)(c.SP - 0x20);
            X.WriteU32((uint)(c.SP + 0x00000010), (uint)(c.S0));
            // From here S0 holds the record address passed in A0. The caller's S0 is stored before
            // this overwrite so the short exit can restore it.
            c.S0 = (uint)(c.A0);
            X.WriteU32((uint)(c.SP + 0x00000018), (uint)(c.RA));
            X.WriteU32((uint)(c.SP + 0x00000014), (uint)(c.S1));
            // The byte at offset 0x95 counts calls. Writing it back as a byte makes it wrap from
            // 255 to 0, and the mask makes the compare use the stored 8-bit value.
            c.V0 = (uint)(X.ReadU8((uint)(uint)((c.S0 + 0x95))));
            c.V1 = 0x11;
            c.V0 = (uint)(c.V0 + 1);
            X.WriteU8((uint)(uint)(c.S0 + 0x95), (byte)((uint)(c.V0)));
            c.V0 = (uint)((c.V0 & 0xFF) & 0xFFFFFFFF);
            // Only the call that brings the counter to 0x11 continues to the check below. Because
            // of the wrap, that happens once in every 256 increments.
            if (c.V0 != c.V1) {
                c.V0 = 0x2A;
            } else {
                c.V0 = 0x2A;
                // Reads a halfword 0x5BA bytes before the record; when that halfword already
                // equals 0x2A, nothing is written.
                c.V1 = (uint)(X.ReadU16((uint)(uint)((c.S0 - 0x5BA))));
                if (c.V1 == c.V0) {
                    c.V0 = 0x2A;
                } else {
                    c.V0 = 0x2A;
                    // Stores 0x2A in the halfword at offset 0x19E. It then stores the word
                    // 0x801D0000 - 0x2EF0 = 0x801CD110 at offset 0x1A0, which is the same number
                    // that appears in this method's name.
                    X.WriteU16((uint)(uint)((c.S0 + 0x19E)), (ushort)((uint)(c.V0)));
                    c.V0 = 0x801D0000;
                    c.V0 = (uint)(c.V0 - 0x2EF0);
                    X.WriteU32((uint)(uint)((c.S0 + 0x1A0)), (uint)((uint)(c.V0)));
                }
            }
            // A set bit 0x100 in the word at offset 0x34 bypasses the step table for this update.
            c.V0 = (uint)(X.ReadU32((uint)(uint)((c.S0 + 0x34))));
            c.V0 = (c.V0 & 0x100);
            if (c.V0 != 0) {
                // TE5_AllocEntity receives A0 = 0x80080000 - 0x2CF8 = 0x8007D308 and A1 = A0 +
                // 0x1780 = 0x8007EA88. A zero result in V0 means no record was obtained.
                c.A0 = 0x80080000;
                c.A0 = (uint)(c.A0 - 0x2CF8);
                c.A1 = (uint)(c.A0 + 0x1780);
                c.RA = 0x801CD184;
                TE5_AllocEntity(c, m);
                c.S1 = (uint)(c.V0);
                // A zero return skips TE5_CreateEntityFromEntity and the store at offset 0x30, so
                // nothing is written relative to address zero.
                if (c.S1 == 0) {
                    c.A0 = 2;
                } else {
                    c.A0 = 2;
                    c.A1 = (uint)(c.S0);
                    c.A2 = (uint)(c.S1);
                    c.RA = 0x801CD19C;
                    // Called with A0 = 2, A1 = the parent record and A2 = the new record. After
                    // the call, the child's halfword at offset 0x30 is cleared.
                    TE5_CreateEntityFromEntity(c, m);
                    X.WriteU16((uint)(uint)((c.S1 + 0x30)), (ushort)(0));
                }
                // The parent goes to 0x801C16F0 whether or not a child was made. Because
                // largeFrame stays false, control then reaches the short exit.
                c.A0 = (uint)(c.S0);
                c.RA = 0x801CD1A8;
                Dispatcher.Call(c, m, 0x801C16F0);
            } else {
                // The step halfword is compared unsigned. Any value of 6 or more, including 0xFFFF
                // after a decrement below zero, skips the table, and the update ends with no step
                // work.
                c.V1 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x2C))));
                c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = (uint)(c.V1 << 2);
                } else {
                    // The table starts at 0x801C0000 - 0x36E0 = 0x801BC920, with four bytes per
                    // step; for example, step 3 reads the word at 0x801BC92C.
                    c.V0 = (uint)(c.V1 << 2);
                    c.At = 0x801C0000;
                    c.At = (uint)(c.At + (uint)(c.V0));
                    c.V0 = (uint)(X.ReadU32((uint)(uint)((c.At - 0x36E0))));
                    target = c.V0;
                    // Listed addresses either run inline or set largeFrame. Any other address goes
                    // to Dispatcher.Call, and this method then returns without running either exit
                    // sequence.
                    switch (target) {
                    // Step setup: TE5_InitializeEntity runs with the address 0x8018086C, then
                    // fixed starting values are written into the fields the following cases count
                    // down.
                    case 0x801CD1DC:
                        c.A0 = 0x80180000;
                        c.A0 = (uint)(c.A0 + 0x86C);
                        c.RA = 0x801CD1EC;
                        TE5_InitializeEntity(c, m);
                        // Checks the halfword 0x96 bytes before the record. If it equals 0x2A, the
                        // halfword at -0x98 minus one goes into offset 0x24; for example, 5 there
                        // stores 4.
                        c.V1 = (uint)(X.ReadU16((uint)(uint)((c.S0 - 0x96))));
                        c.V0 = 0x2A;
                        if (c.V1 != c.V0) {
                            c.A0 = 0x10000;
                        } else {
                            c.A0 = 0x10000;
                            c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 - 0x98))));
                            c.V0 = (uint)(c.V0 - 1);
                            X.WriteU16((uint)(uint)((c.S0 + 0x24)), (ushort)((uint)(c.V0)));
                        }
                        // A0 becomes 0x10000 | 0xC000 = 0x1C000, the word stored at offset 0x0C
                        // below, next to 0xD0000 at offset 0x08.
                        c.A0 = (uint)(c.A0 | 0xC000);
                        // The byte at 0x19 is read here and rewritten with its two low bits set,
                        // so any other bits it held are kept.
                        c.V1 = (uint)(X.ReadU8((uint)(uint)((c.S0 + 0x19))));
                        // 0x400 goes into both halfwords 0x1A and 0x1C, which the 0x801CD2E0 case
                        // lowers by 0x10 on each call.
                        c.V0 = 0x400;
                        X.WriteU16((uint)(uint)((c.S0 + 0x1A)), (ushort)((uint)(c.V0)));
                        X.WriteU16((uint)(uint)((c.S0 + 0x1C)), (ushort)((uint)(c.V0)));
                        c.V0 = 0xD0000;
                        X.WriteU16((uint)(uint)((c.S0 + 0x56)), (ushort)(0));
                        X.WriteU16((uint)(uint)((c.S0 + 0x3C)), (ushort)(0));
                        X.WriteU32((uint)(uint)((c.S0 + 0x08)), (uint)((uint)(c.V0)));
                        X.WriteU32((uint)(uint)((c.S0 + 0x0C)), (uint)((uint)(c.A0)));
                        // Clears the byte at 0x94, which the 0x801CD2E0 case counts up to time its
                        // step change.
                        X.WriteU8((uint)(uint)((c.S0 + 0x94)), (byte)(0));
                        c.V1 = (uint)(c.V1 | 0x3);
                        X.WriteU8((uint)(uint)((c.S0 + 0x19)), (byte)((uint)(c.V1)));
                        c.RA = 0x801CD244;
                        // The low three random bits, doubled, index one of eight halfwords from
                        // 0x801818C4, and the chosen halfword is added to the record's halfword at
                        // 6. For example, a random value ending in 5 gives offset 10 and reads
                        // 0x801818CE.
                        Random_te5(c, m);
                        c.V0 = (uint)((uint)(c.V0 & 0x7));
                        c.V0 = (uint)((uint)(c.V0 << 1));
                        c.V1 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x6))));
                        c.At = 0x80180000;
                        c.At = (uint)(c.At + (uint)(c.V0));
                        c.V0 = (uint)(X.ReadU16((uint)(uint)((c.At + 0x18C4))));
                        c.V1 = (uint)(c.V1 + (uint)(c.V0));
                        X.WriteU16((uint)(uint)((c.S0 + 0x6)), (ushort)((uint)(c.V1)));
                        break;
                    // Does work only when TE5_GetSideToPlayer returns 0 and the value from
                    // 0x801C19F0 is 0x21 or more, compared signed. In every other case the step
                    // stays the same for the next update.
                    case 0x801CD26C:
                        c.RA = 0x801CD274;
                        TE5_GetSideToPlayer(c, m);
                        if (c.V0 == 0) {
                            c.RA = 0x801CD284;
                            Dispatcher.Call(c, m, 0x801C19F0);
                            c.V0 = (uint)(((int)(uint)c.V0 < 0x21 ? 1 : 0));
                            if (c.V0 == 0) {
                                c.RA = 0x801CD298;
                                // The result of func_801C1A2C is shifted into the upper half and
                                // divided by 48. Taking HI of the product with 0x2AAAAAAB gives
                                // about a sixth, the arithmetic shift by 3 divides by 8, and
                                // subtracting the sign bit rounds negatives toward zero. For
                                // example, a return of 0x30 gives 0x300000 / 48 = 0x10000.
                                func_801C1A2C(c, m);
                                c.V1 = 0x2AAA0000;
                                c.V1 = (uint)(c.V1 | 0xAAAB);
                                c.V0 = (uint)(c.V0 << 16);
                                Mult64Result = (long)((int)(uint)c.V0) * (long)((int)(uint)c.V1);
                                c.LO = (uint)(Mult64Result);
                                c.HI = (uint)(Mult64Result >> 32);
                                c.V0 = (uint)((int)(uint)c.V0 >> 31);
                                c.V1 = (uint)(c.HI);
                                c.V1 = (uint)((int)(uint)c.V1 >> 3);
                                c.V1 = (uint)(c.V1 - c.V0);
                                X.WriteU32((uint)(uint)((c.S0 + 0x0C)), (uint)((uint)(c.V1)));
                                c.RA = 0x801CD2C0;
                                // A second TE5_GetSideToPlayer result, shifted right by one,
                                // decides the sign. A result of 0 or 1 keeps the stored word,
                                // while 2 or 3 negates it.
                                TE5_GetSideToPlayer(c, m);
                                c.V0 = (uint)((int)(uint)c.V0 >> 1);
                                if (c.V0 != 0) {
                                    c.V0 = (uint)(X.ReadU32((uint)(uint)((c.S0 + 0x0C))));
                                    c.V0 = (uint)(0 - c.V0);
                                    X.WriteU32((uint)(uint)((c.S0 + 0x0C)), (uint)((uint)(c.V0)));
                                }
                                // The step advances only after the word at offset 0x0C has its
                                // final sign.
                                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x2C))));
                                c.V0 = (uint)(c.V0 + 1);
                                X.WriteU16((uint)(uint)((c.S0 + 0x2C)), (ushort)((uint)(c.V0)));
                            }
                        }
                        break;
                    // The byte at 0x94 grows on every call, and the step advances on the call that
                    // finds it at 0x31 or more. Counting from the 0 written by the setup case,
                    // that is the 50th call.
                    case 0x801CD2E0:
                        c.V0 = (uint)(X.ReadU8((uint)(uint)((c.S0 + 0x94))));
                        c.V1 = (uint)(c.V0 + 1);
                        c.V0 = (uint)(c.V0 < 0x31 ? 1 : 0);
                        if (c.V0 != 0) {
                            X.WriteU8((uint)(uint)((c.S0 + 0x94)), (byte)((uint)(c.V1)));
                        } else {
                            X.WriteU8((uint)(uint)((c.S0 + 0x94)), (byte)((uint)(c.V1)));
                            c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x2C))));
                            c.V0 = (uint)(c.V0 + 1);
                            X.WriteU16((uint)(uint)((c.S0 + 0x2C)), (ushort)((uint)(c.V0)));
                        }
                        // A0 = 0xFFFE0000 | 0x8000 = 0xFFFE8000, which is -0x18000: the signed
                        // floor for the word at offset 0x08.
                        c.A0 = 0xFFFE0000;
                        c.A0 = (uint)(c.A0 | 0x8000);
                        c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x1A))));
                        c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S0 + 0x08))));
                        c.V0 = (uint)(c.V0 - 0x10);
                        X.WriteU16((uint)(uint)((c.S0 + 0x1A)), (ushort)((uint)(c.V0)));
                        c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x1C))));
                        // Each call subtracts 0x6800 from the word at 0x08 and clamps the result
                        // at the floor. Starting from 0xD0000, the 36th subtraction would give
                        // -0x1A000, so -0x18000 is stored instead.
                        c.V1 = (uint)(c.V1 - 0x6800);
                        X.WriteU32((uint)(uint)((c.S0 + 0x08)), (uint)((uint)(c.V1)));
                        c.V1 = (uint)(((int)c.V1 < (int)c.A0 ? 1 : 0));
                        // Halfwords 0x1A and 0x1C each fall by 0x10 per call. The clamp applies
                        // only to the word at 0x08, so these two halfwords have no lower limit in
                        // this case.
                        c.V0 = (uint)(c.V0 - 0x10);
                        if (c.V1 == 0) {
                            X.WriteU16((uint)(uint)((c.S0 + 0x1C)), (ushort)((uint)(c.V0)));
                        } else {
                            X.WriteU16((uint)(uint)((c.S0 + 0x1C)), (ushort)((uint)(c.V0)));
                            X.WriteU32((uint)(uint)((c.S0 + 0x08)), (uint)((uint)(c.A0)));
                        }
                        // TE5_AnimateEntity runs with the address 0x801818D4 and the record, then
                        // func_801C1AA4 runs. Both run on every call of this step, including the
                        // call that advances it.
                        c.A0 = 0x80180000;
                        c.A0 = (uint)(c.A0 + 0x18D4);
                        c.A1 = (uint)(c.S0);
                        c.RA = 0x801CD350;
                        TE5_AnimateEntity(c, m);
                        c.RA = 0x801CD358;
                        func_801C1AA4(c, m);
                        break;
                    // Sets halfword 0x56 to 1 and halfword 0x3C to 3, then advances the step
                    // within the same call.
                    case 0x801CD360:
                        c.V0 = 1;
                        X.WriteU16((uint)(uint)((c.S0 + 0x56)), (ushort)((uint)(c.V0)));
                        c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x2C))));
                        c.V1 = 3;
                        X.WriteU16((uint)(uint)((c.S0 + 0x3C)), (ushort)((uint)(c.V1)));
                        c.V0 = (uint)(c.V0 + 1);
                        X.WriteU16((uint)(uint)((c.S0 + 0x2C)), (ushort)((uint)(c.V0)));
                        break;
                    // Flips the shared byte at 0x801818C0 between 0 and 1. It also loads 15 into
                    // the shared byte at 0x801E0000 - 0x2298 = 0x801DDD68, which the next case
                    // counts down.
                    case 0x801CD378:
                        c.V0 = 0x80180000;
                        c.V0 = (uint)(X.ReadU8((uint)(uint)((c.V0 + 0x18C0))));
                        c.V1 = 15;
                        c.At = 0x801E0000;
                        X.WriteU8((uint)(uint)((c.At - 0x2298)), (byte)((uint)(c.V1)));
                        c.V0 = (uint)((uint)(c.V0 ^ 1));
                        c.At = 0x80180000;
                        X.WriteU8((uint)(uint)((c.At + 0x18C0)), (byte)((uint)(c.V0)));
                        // The test uses the value after the flip: func_801CD020 runs when the byte
                        // has just become 1, and func_801CD050 when it has just become 0.
                        if (c.V0 != 0) {
                            c.RA = 0x801CD3A8;
                            func_801CD020(c, m);
                        } else {
                            c.RA = 0x801CD3B8;
                            func_801CD050(c, m);
                        }
                        // The low byte of V0 from whichever function ran is stored at 0x801E0000 -
                        // 0x2304 = 0x801DDCFC, and then the step advances.
                        c.At = 0x801E0000;
                        X.WriteU8((uint)(uint)((c.At - 0x2304)), (byte)((uint)(c.V0)));
                        c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x2C))));
                        c.V0 = (uint)(c.V0 + 1);
                        X.WriteU16((uint)(uint)((c.S0 + 0x2C)), (ushort)((uint)(c.V0)));
                        break;
                    // Animates with the same 0x801818D4 address as the 0x801CD2E0 case, then
                    // counts down the byte at 0x801DDD68 on both arms of the flag test.
                    case 0x801CD3D4:
                        c.A0 = 0x80180000;
                        c.A0 = (uint)(c.A0 + 0x18D4);
                        c.A1 = (uint)(c.S0);
                        c.RA = 0x801CD3E4;
                        TE5_AnimateEntity(c, m);
                        c.V0 = 0x80180000;
                        c.V0 = (uint)(X.ReadU8((uint)(uint)((c.V0 + 0x18C0))));
                        // Adding 255 and storing the low byte subtracts one modulo 256. The step
                        // goes back by one on the call that finds the byte at 0, which then wraps
                        // to 255. After the 15 stored by the previous case, this is the 16th call,
                        // with old values 15 down to 0.
                        if (c.V0 != 0) {
                            c.V1 = 0x801E0000;
                            c.V1 = (uint)(X.ReadU8((uint)(uint)((c.V1 - 0x2298))));
                            c.V0 = (uint)(c.V1 + 255);
                            c.At = 0x801E0000;
                            X.WriteU8((uint)(uint)((c.At - 0x2298)), (byte)((uint)(c.V0)));
                            if (c.V1 == 0) {
                                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x2C))));
                                c.V0 = (uint)(c.V0 - 1);
                                X.WriteU16((uint)(uint)((c.S0 + 0x2C)), (ushort)((uint)(c.V0)));
                            }
                        } else {
                            c.V1 = 0x801E0000;
                            c.V1 = (uint)(X.ReadU8((uint)(uint)((c.V1 - 0x2298))));
                            c.V0 = (uint)(c.V1 + 255);
                            c.At = 0x801E0000;
                            X.WriteU8((uint)(uint)((c.At - 0x2298)), (byte)((uint)(c.V0)));
                            if (c.V1 == 0) {
                                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x2C))));
                                c.V0 = (uint)(c.V0 - 1);
                                X.WriteU16((uint)(uint)((c.S0 + 0x2C)), (ushort)((uint)(c.V0)));
                            }
                            // Only while the shared flag is 0 does this case refresh the byte at
                            // 0x801DDCFC from func_801CD050 on every call.
                            c.RA = 0x801CD464;
                            func_801CD050(c, m);
                            c.At = 0x801E0000;
                            X.WriteU8((uint)(uint)((c.At - 0x2304)), (byte)((uint)(c.V0)));
                        }
                        c.RA = 0x801CD474;
                        // func_801CD084 runs on every call of this step, after the counter and
                        // flag work.
                        func_801CD084(c, m);
                        break;
                    // These addresses have their work in the second switch. This case only records
                    // that, so control reaches that work through the largeFrame test after the
                    // first switch ends.
                    case 0x801CD8A8:
                    case 0x801CDAD8:
                    case 0x801CDC7C:
                    case 0x801CDDC4:
                    case 0x801CDECC:
                    case 0x801CDF44:
                    case 0x801CE010:
                    case 0x801CE084:
                    case 0x801CE164:
                    case 0x801CE198:
                        largeFrame = true;
                        break;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                    }
                }
            }
            // The short exit restores RA, S1 and S0 from the slots written at entry and gives back
            // the 0x20 bytes.
            if (!largeFrame) {
                c.RA = (uint)(X.ReadU32((uint)(uint)((c.SP + 0x18))));
                c.S1 = (uint)(X.ReadU32((uint)(uint)((c.SP + 0x14))));
                c.S0 = (uint)(X.ReadU32((uint)(uint)((c.SP + 0x10))));
                c.SP = (uint)(c.SP + 0x20);
                return;
            }
            // Works on the record in S5 and on nodes reached from its word at 0x7C; offset 0 of
            // each node holds the address of the next. Below, "first head" is the node stored at
            // 0x7C, and "second head" is the node two links past it. Paired addresses share one
            // body, with an if on target running the setup part first.
            switch (target) {
            case 0x801CD8A8:
            case 0x801CDAD8:
                // Setup: TE5_InitializeEntity runs with 0x80180884. The angle S6 is 0x600, or
                // -0x600 (0xFFFFFA00) when the halfword at S5+0x14 is non-zero.
                if (target == 0x801CD8A8) {
                    c.A0 = 0x80180000;
                    c.A0 = (uint)(c.A0 + 0x884);
                    c.S6 = 0x600;
                    c.RA = 0x801CD8B8;
                    TE5_InitializeEntity(c, m);
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x14))));
                    if (c.V0 == 0) {
                        X.WriteU16((uint)(uint)((c.S5 + 0x56)), (ushort)(0));
                    } else {
                        X.WriteU16((uint)(uint)((c.S5 + 0x56)), (ushort)(0));
                        c.S6 = 0xFFFFFA00;
                    }
                    // S7 is the low 16 bits of S6 sign-extended, so 0xFFFFFA00 becomes -0x600. S7
                    // is the angle passed to every rsin and rcos call in the setup.
                    c.V0 = (uint)(c.S6 << 16);
                    c.S7 = (uint)((int)(uint)c.V0 >> 16);
                    c.A0 = (uint)(c.S7);
                    c.RA = 0x801CD8DC;
                    SoTN_main.rsin(c, m);
                    c.A0 = (uint)(c.S7);
                    // The record's words at 0x08 and 0x0C get the negated rsin and rcos results
                    // shifted left by 6. For example, a sine of 0x100 stores -0x4000.
                    c.V0 = (uint)(0 - c.V0);
                    c.V0 = (uint)((uint)(c.V0 << 6));
                    X.WriteU32((uint)(uint)((c.S5 + 0x08)), (uint)((uint)(c.V0)));
                    c.RA = 0x801CD8F0;
                    SoTN_main.rcos(c, m);
                    c.A0 = 4;
                    c.V0 = (uint)(0 - c.V0);
                    c.V0 = (uint)((uint)(c.V0 << 6));
                    X.WriteU32((uint)(uint)((c.S5 + 0x0C)), (uint)((uint)(c.V0)));
                    X.WriteU16((uint)(uint)((c.S5 + 0x94)), (ushort)((uint)(c.S6)));
                    c.V0 = 0x80040000;
                    // The word at 0x80040000 - 0x394C = 0x8003C6B4 goes to Dispatcher.Call with A0
                    // = 4 and A1 = 6. Its result, sign-extended from 16 bits, is an index. A
                    // result of -1 sets release and leaves the switch before any node is touched.
                    c.V0 = (uint)(X.ReadU32((uint)(uint)((c.V0 - 0x394C))));
                    c.A1 = 6;
                    c.RA = 0x801CD918;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = (uint)((uint)(c.V0 << 16));
                    c.A1 = (uint)(((int)(uint)c.V0 >> 16));
                    c.V0 = 0xFFFFFFFF;
                    if (c.A1 == c.V0) {
                        c.V0 = (uint)(c.A1 << 1);
                        release = true;
                        break;
                    }
                    // The shifts and adds form 52 times the index (3A, then 12A, 13A, 52A), so S4
                    // = 0x80086A9C + index × 0x34. For example, index 2 gives 0x80086B04.
                    c.V0 = (uint)(c.A1 << 1);
                    c.V0 = (uint)(c.V0 + (uint)(c.A1));
                    c.V0 = (uint)(c.V0 << 2);
                    c.V0 = (uint)(c.V0 + (uint)(c.A1));
                    c.V0 = (uint)(c.V0 << 2);
                    c.V1 = 0x80080000;
                    c.V1 = (uint)(c.V1 + 0x6A9C);
                    c.S4 = (uint)(c.V0 + (uint)(c.V1));
                    c.A0 = (uint)(c.S4);
                    c.V0 = (uint)(X.ReadU32((uint)(uint)((c.S5 + 0x34))));
                    c.V1 = 0x800000;
                    // The index is kept at 0x64 for the 0x801CE164 case and the first head at 0x7C
                    // for later steps, and bit 0x800000 is set in the word at 0x34.
                    X.WriteU32((uint)(uint)((c.S5 + 0x64)), (uint)((uint)(c.A1)));
                    X.WriteU32((uint)(uint)((c.S5 + 0x7C)), (uint)((uint)(c.S4)));
                    c.V0 = (uint)(c.V0 | c.V1);
                    X.WriteU32((uint)(uint)((c.S5 + 0x34)), (uint)((uint)(c.V0)));
                    c.RA = 0x801CD968;
                    TE5_UnkPolyFunc2(c, m);
                    // S2 = 0x1A and S1 = 0x170, together with S3 = 0x18 and S0 = 0x33 set below,
                    // are reused so both node pairs receive the same constants.
                    c.S2 = 0x1A;
                    c.S1 = 0x170;
                    // Fields go both to the head in S4 and to the node its offset-0 word links to.
                    // That linked node is re-read from offset 0 before each store.
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = (uint)(0 - c.S6);
                    X.WriteU16((uint)(uint)((c.S4 + 0x1A)), (ushort)((uint)(c.S2)));
                    X.WriteU16((uint)(uint)((c.S4 + 0x0E)), (ushort)((uint)(c.S1)));
                    // The first linked node gets -S6 at 0x1A, 0x18 at 0x1C and 0x40 at 0x1E, plus
                    // copies of the record's halfwords at 2 and 6 at its offsets 0x14 and 0x0A.
                    X.WriteU16((uint)(uint)((c.V1 + 0x1A)), (ushort)((uint)(c.V0)));
                    c.V0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.S3 = 0x18;
                    X.WriteU16((uint)(uint)((c.V0 + 0x1C)), (ushort)((uint)(c.S3)));
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = 0x40;
                    X.WriteU16((uint)(uint)((c.V1 + 0x1E)), (ushort)((uint)(c.V0)));
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x2))));
                    X.WriteU16((uint)(uint)((c.V1 + 0x14)), (ushort)((uint)(c.V0)));
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x6))));
                    c.A0 = (uint)(c.S7);
                    X.WriteU16((uint)(uint)((c.V1 + 0xA)), (ushort)((uint)(c.V0)));
                    c.RA = 0x801CD9C0;
                    SoTN_main.rsin(c, m);
                    c.A0 = (uint)(c.S7);
                    // V0 - 8·V0 = -7·V0, shifted left by 3, gives -56 times the sine. For example,
                    // a sine of 0x100 stores -0x3800 at offset 0x0C of the linked node.
                    c.V1 = (uint)((uint)(c.V0 << 3));
                    c.V0 = (uint)(c.V0 - c.V1);
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = (uint)(c.V0 << 3);
                    X.WriteU32((uint)(uint)((c.V1 + 0xC)), (uint)((uint)(c.V0)));
                    c.RA = 0x801CD9DC;
                    SoTN_main.rcos(c, m);
                    c.V1 = (uint)((uint)(c.V0 << 3));
                    c.V0 = (uint)(c.V0 - c.V1);
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = (uint)(c.V0 << 3);
                    X.WriteU32((uint)(uint)((c.V1 + 0x10)), (uint)((uint)(c.V0)));
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x24))));
                    c.S0 = 0x33;
                    // The head gets 0x33 at 0x32 and the record's halfword at 0x24 at 0x26. S4
                    // then moves two links along to the second head.
                    X.WriteU16((uint)(uint)((c.S4 + 0x32)), (ushort)((uint)(c.S0)));
                    X.WriteU16((uint)(uint)((c.S4 + 0x26)), (ushort)((uint)(c.V0)));
                    c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.A0 = (uint)(c.S4);
                    c.RA = 0x801CDA14;
                    // The second pair gets 0x10 at 0x1C and 0x18 at 0x1E, and its velocity uses
                    // the negated sine and cosine shifted by 6, the same as the record's own.
                    TE5_UnkPolyFunc2(c, m);
                    c.V0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    // Offset 0x1A of the second linked node ends up holding 0x800 - S6; for
                    // example, 0x200 when S6 is 0x600.
                    X.WriteU16((uint)(uint)((c.V0 + 0x1A)), (ushort)((uint)(c.S6)));
                    c.V0 = 0x800;
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = (uint)(c.V0 - c.S6);
                    X.WriteU16((uint)(uint)((c.S4 + 0x1A)), (ushort)((uint)(c.S2)));
                    X.WriteU16((uint)(uint)((c.S4 + 0x0E)), (ushort)((uint)(c.S1)));
                    X.WriteU16((uint)(uint)((c.V1 + 0x1A)), (ushort)((uint)(c.V0)));
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = 0x10;
                    X.WriteU16((uint)(uint)((c.V1 + 0x1C)), (ushort)((uint)(c.V0)));
                    c.V0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    X.WriteU16((uint)(uint)((c.V0 + 0x1E)), (ushort)((uint)(c.S3)));
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x2))));
                    X.WriteU16((uint)(uint)((c.V1 + 0x14)), (ushort)((uint)(c.V0)));
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x6))));
                    c.A0 = (uint)(c.S7);
                    X.WriteU16((uint)(uint)((c.V1 + 0xA)), (ushort)((uint)(c.V0)));
                    c.RA = 0x801CDA74;
                    SoTN_main.rsin(c, m);
                    c.A0 = (uint)(c.S7);
                    c.V0 = (uint)(0 - c.V0);
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = (uint)((uint)(c.V0 << 6));
                    X.WriteU32((uint)(uint)((c.V1 + 0xC)), (uint)((uint)(c.V0)));
                    c.RA = 0x801CDA8C;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)(0 - c.V0);
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = (uint)((uint)(c.V0 << 6));
                    X.WriteU32((uint)(uint)((c.V1 + 0x10)), (uint)((uint)(c.V0)));
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x24))));
                    X.WriteU16((uint)(uint)((c.S4 + 0x32)), (ushort)((uint)(c.S0)));
                    X.WriteU16((uint)(uint)((c.S4 + 0x26)), (ushort)((uint)(c.V0)));
                    c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    // From two links past the second head to the end of the chain, each node's
                    // halfword at 0x32 is set to 8. A zero link at the start means the loop does
                    // not run.
                    if (c.S4 == 0) {
                        c.V0 = 0x08;
                    } else {
                        c.V0 = 0x08;
                        do {
                            Interrupts.Poll(c, m);
                            X.WriteU16((uint)(uint)((c.S4 + 0x32)), (ushort)((uint)(c.V0)));
                            c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                        } while (c.S4 != 0);
                    }
                    // Clearing 0xA4 stops TE5_ent21Helper from running until the 0x801CDC7C case
                    // stores a node there.
                    X.WriteU32((uint)(uint)((c.S5 + 0xA4)), (uint)(0));
                }
                // Runs after the setup unless the setup set release. It calls func_801C1AA4, then
                // increments the counter at S5+0x88, which drives the three timers below.
                c.RA = 0x801CDAE0;
                func_801C1AA4(c, m);
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x88))));
                c.V0 = (uint)(c.V0 + 1);
                X.WriteU16((uint)(uint)((c.S5 + 0x88)), (ushort)((uint)(c.V0)));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x88))));
                c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S5 + 0x7C))));
                // On even counts, bit 3 of the halfword at 0x1E of the first linked node flips, so
                // that bit changes on every second call.
                c.V0 = (uint)((uint)(c.V0 & 0x1));
                if (c.V0 == 0) {
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.V1 + 0x1E))));
                    c.V0 = (uint)((uint)(c.V0 ^ 0x8));
                    X.WriteU16((uint)(uint)((c.V1 + 0x1E)), (ushort)((uint)(c.V0)));
                }
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0x1958);
                c.A1 = (uint)(c.S4);
                c.RA = 0x801CDB2C;
                TE5_UpdateAnimation(c, m);
                c.A0 = (uint)(c.S4);
                c.RA = 0x801CDB34;
                TE5_UnkPrimHelper(c, m);
                // HI of the sign-extended count times 0x55555556, minus the sign bit, is the count
                // divided by 3, and count − 3q is the remainder. For example, a count of 9 gives
                // remainder 0, so the second linked node's halfword at 0x1E is incremented; a
                // count of 7 gives remainder 1 and changes nothing.
                c.V1 = 0x55550000;
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x88))));
                c.V1 = (uint)(c.V1 | 0x5556);
                c.V0 = (uint)(c.V0 << 16);
                c.A0 = (uint)((int)(uint)c.V0 >> 16);
                Mult64Result = (long)((int)(uint)c.A0) * (long)((int)(uint)c.V1);
                c.LO = (uint)(Mult64Result);
                c.HI = (uint)(Mult64Result >> 32);
                c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.V0 = (uint)((int)(uint)c.V0 >> 31);
                c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.V1 = (uint)(c.HI);
                c.V1 = (uint)(c.V1 - c.V0);
                c.V0 = (uint)(c.V1 << 1);
                c.V0 = (uint)(c.V0 + (uint)(c.V1));
                c.A0 = (uint)(c.A0 - c.V0);
                c.A0 = (uint)(c.A0 << 16);
                if (c.A0 == 0) {
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.V1 + 0x1E))));
                    c.V0 = (uint)(c.V0 + 1);
                    X.WriteU16((uint)(uint)((c.V1 + 0x1E)), (ushort)((uint)(c.V0)));
                }
                // Every fourth count, the signed halfword at 0x1C of the second linked node drops
                // by one while it is 9 or more, so it stops at 8.
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x88))));
                c.V0 = (uint)(c.V0 & 0x3);
                if (c.V0 == 0) {
                    c.A0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = (uint)((short)(X.ReadU16((uint)(uint)((c.A0 + 0x1C)))));
                    c.V1 = (uint)(c.V0);
                    c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = (uint)(c.V1 - 1);
                    } else {
                        c.V0 = (uint)(c.V1 - 1);
                        X.WriteU16((uint)(uint)((c.A0 + 0x1C)), (ushort)((uint)(c.V0)));
                    }
                }
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0x1970);
                c.A1 = (uint)(c.S4);
                c.RA = 0x801CDBD8;
                TE5_UpdateAnimation(c, m);
                c.A0 = (uint)(c.S4);
                c.RA = 0x801CDBE0;
                TE5_UnkPrimHelper(c, m);
                // The word at 0x8003C6B8 is called with the record's halfwords at 2 and 6,
                // sign-extended, with A3 = 0 and A2 pointing to a buffer at SP+0x10. Bit 0 of the
                // first word in that buffer decides whether this step ends.
                c.A2 = (uint)(c.SP + 0x10);
                c.A0 = (uint)((short)(X.ReadU16((uint)(uint)((c.S5 + 0x2)))));
                c.A1 = (uint)((short)(X.ReadU16((uint)(uint)((c.S5 + 0x6)))));
                c.V0 = 0x80040000;
                c.V0 = (uint)(X.ReadU32((uint)(uint)((c.V0 - 0x3948))));
                c.A3 = 0;
                c.RA = 0x801CDC00;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)(X.ReadU32((uint)(uint)((c.SP + 0x10))));
                c.V0 = (uint)(c.V0 & 0x1);
                if (c.V0 != 0) {
                    // A child is allocated with the same bounds as at the top and tagged with 0x13
                    // at its offset 0x30 when allocation succeeds. The step still advances if
                    // allocation fails.
                    c.A0 = 0x80080000;
                    c.A0 = (uint)(c.A0 - 0x2CF8);
                    c.A1 = (uint)(c.A0 + 0x1780);
                    c.RA = 0x801CDC24;
                    TE5_AllocEntity(c, m);
                    c.S0 = (uint)(c.V0);
                    if (c.S0 == 0) {
                        c.A0 = 2;
                    } else {
                        c.A0 = 2;
                        c.A1 = (uint)(c.S5);
                        c.A2 = (uint)(c.S0);
                        c.RA = 0x801CDC3C;
                        TE5_CreateEntityFromEntity(c, m);
                        c.V0 = 0x13;
                        X.WriteU16((uint)(uint)((c.S0 + 0x30)), (ushort)((uint)(c.V0)));
                    }
                    // The halfword at SP+0x28, 0x18 bytes into the buffer given to the call, is
                    // added to the record's halfword at 6. The step is then incremented, and the
                    // word at 0x8003C6D8 is called with A0 = 0x642.
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x6))));
                    c.V1 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x2C))));
                    c.A0 = (uint)(X.ReadU16((uint)(uint)((c.SP + 0x28))));
                    c.V1 = (uint)(c.V1 + 1);
                    c.V0 = (uint)(c.V0 + (uint)(c.A0));
                    X.WriteU16((uint)(uint)((c.S5 + 0x6)), (ushort)((uint)(c.V0)));
                    X.WriteU16((uint)(uint)((c.S5 + 0x2C)), (ushort)((uint)(c.V1)));
                    c.V0 = 0x80040000;
                    c.V0 = (uint)(X.ReadU32((uint)(uint)((c.V0 - 0x3928))));
                    c.A0 = 0x642;
                    c.RA = 0x801CDC74;
                    Dispatcher.Call(c, m, c.V0);
                }
                break;
            // Setup gives both pairs the same layout except for the word at 0x0C: 0x30000 on the
            // first linked node and 0xFFFD0000 (-0x30000) on the second. Each linked node also
            // gets 0 at 0x10 and 0x1A, 0x20 at 0x1C and 0x10 at 0x1E.
            case 0x801CDC7C:
            case 0x801CDDC4:
                if (target == 0x801CDC7C) {
                    c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S5 + 0x7C))));
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    // These byte clears at 0x1F and 0x13 go to the head itself, not to its linked
                    // node.
                    X.WriteU8((uint)(uint)((c.S4 + 0x1F)), (byte)(0));
                    X.WriteU8((uint)(uint)((c.S4 + 0x13)), (byte)(0));
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x2))));
                    X.WriteU16((uint)(uint)((c.V1 + 0x14)), (ushort)((uint)(c.V0)));
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x6))));
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = (uint)(c.V0 - 0x8);
                    X.WriteU16((uint)(uint)((c.V1 + 0xA)), (ushort)((uint)(c.V0)));
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = 0x30000;
                    X.WriteU32((uint)(uint)((c.V1 + 0xC)), (uint)((uint)(c.V0)));
                    c.V0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    X.WriteU32((uint)(uint)((c.V0 + 0x10)), (uint)(0));
                    c.V0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    X.WriteU16((uint)(uint)((c.V0 + 0x1A)), (ushort)(0));
                    c.V0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.A2 = 0x20;
                    X.WriteU16((uint)(uint)((c.V0 + 0x1C)), (ushort)((uint)(c.A2)));
                    c.V0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.A1 = 0x10;
                    X.WriteU16((uint)(uint)((c.V0 + 0x1E)), (ushort)((uint)(c.A1)));
                    c.A0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    // Offset 0x2C becomes the signed halfword at 0x1E halved toward zero. Adding
                    // the sign bit before the arithmetic shift turns 16 into 8 and -5 into -2
                    // rather than -3.
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.A0 + 0x1E))));
                    c.V0 = (uint)(c.V0 << 16);
                    c.V1 = (uint)(((int)(uint)c.V0 >> 16));
                    c.V0 = (uint)(c.V0 >> 31);
                    c.V1 = (uint)(c.V1 + (uint)(c.V0));
                    c.V1 = (uint)((uint)((int)(uint)c.V1 >> 1));
                    X.WriteU16((uint)(uint)((c.A0 + 0x2C)), (ushort)((uint)(c.V1)));
                    c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    X.WriteU8((uint)(uint)((c.S4 + 0x1F)), (byte)(0));
                    X.WriteU8((uint)(uint)((c.S4 + 0x13)), (byte)(0));
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x2))));
                    X.WriteU16((uint)(uint)((c.V1 + 0x14)), (ushort)((uint)(c.V0)));
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x6))));
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = (uint)(c.V0 - 0x8);
                    X.WriteU16((uint)(uint)((c.V1 + 0xA)), (ushort)((uint)(c.V0)));
                    c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = 0xFFFD0000;
                    X.WriteU32((uint)(uint)((c.V1 + 0xC)), (uint)((uint)(c.V0)));
                    c.V0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    X.WriteU32((uint)(uint)((c.V0 + 0x10)), (uint)(0));
                    c.V0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    X.WriteU16((uint)(uint)((c.V0 + 0x1A)), (ushort)(0));
                    c.V0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    X.WriteU16((uint)(uint)((c.V0 + 0x1C)), (ushort)((uint)(c.A2)));
                    c.V0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    X.WriteU16((uint)(uint)((c.V0 + 0x1E)), (ushort)((uint)(c.A1)));
                    c.A0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.A0 + 0x1E))));
                    c.V0 = (uint)(c.V0 << 16);
                    c.V1 = (uint)(((int)(uint)c.V0 >> 16));
                    c.V0 = (uint)(c.V0 >> 31);
                    c.V1 = (uint)(c.V1 + (uint)(c.V0));
                    c.V1 = (uint)((uint)((int)(uint)c.V1 >> 1));
                    X.WriteU16((uint)(uint)((c.A0 + 0x2C)), (ushort)((uint)(c.V1)));
                    // After the second pair, S4 moves two more links. That node is stored at 0xA4
                    // for TE5_ent21Helper, and the step advances.
                    c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x2C))));
                    c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                    c.V0 = (uint)(c.V0 + 1);
                    X.WriteU16((uint)(uint)((c.S5 + 0x2C)), (ushort)((uint)(c.V0)));
                    X.WriteU32((uint)(uint)((c.S5 + 0xA4)), (uint)((uint)(c.S4)));
                }
                // Each call pulls the pairs apart: the first linked node's word at 0x0C drops by
                // 0x3000, the second's rises by 0x3000, and each linked node's halfword at 0x2C
                // grows by 2.
                c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S5 + 0x7C))));
                c.A0 = (uint)((uint)(c.S4));
                c.RA = 0x801CDDD0;
                TE5_UnkPrimHelper(c, m);
                c.S0 = 0x80180000;
                c.S0 = (uint)(c.S0 + 0x198C);
                c.A0 = (uint)(c.S0);
                c.A1 = (uint)(c.S4);
                c.RA = 0x801CDDE4;
                TE5_UpdateAnimation(c, m);
                c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.V0 = (uint)(X.ReadU32((uint)(uint)((c.V1 + 0xC))));
                c.V0 = (uint)(c.V0 - 0x3000);
                X.WriteU32((uint)(uint)((c.V1 + 0xC)), (uint)((uint)(c.V0)));
                c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.V1 + 0x2C))));
                c.V0 = (uint)(c.V0 + 2);
                X.WriteU16((uint)(uint)((c.V1 + 0x2C)), (ushort)((uint)(c.V0)));
                // The first head's halfwords 0x20 and 0x08 get the record's halfword at 2 minus
                // 0x10. Its 0x16 gets the record's halfword at 6 minus the linked node's 0x2C,
                // read after the increment.
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x2))));
                c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.V0 = (uint)(c.V0 - 0x10);
                X.WriteU16((uint)(uint)((c.S4 + 0x20)), (ushort)((uint)(c.V0)));
                X.WriteU16((uint)(uint)((c.S4 + 0x8)), (ushort)((uint)(c.V0)));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x6))));
                c.V1 = (uint)(X.ReadU16((uint)(uint)((c.V1 + 0x2C))));
                c.V0 = (uint)(c.V0 - c.V1);
                X.WriteU16((uint)(uint)((c.S4 + 0x16)), (ushort)((uint)(c.V0)));
                c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.A0 = (uint)((uint)(c.S4));
                c.RA = 0x801CDE50;
                TE5_UnkPrimHelper(c, m);
                c.A0 = (uint)((uint)(c.S0));
                c.A1 = (uint)((uint)(c.S4));
                c.RA = 0x801CDE5C;
                TE5_UpdateAnimation(c, m);
                c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.V0 = (uint)(X.ReadU32((uint)(uint)((c.V1 + 0xC))));
                c.V0 = (uint)(c.V0 + 0x3000);
                X.WriteU32((uint)(uint)((c.V1 + 0xC)), (uint)((uint)(c.V0)));
                c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.V1 + 0x2C))));
                c.V0 = (uint)(c.V0 + 2);
                X.WriteU16((uint)(uint)((c.V1 + 0x2C)), (ushort)((uint)(c.V0)));
                // The second head mirrors this with the record's halfword at 2 plus 0x10 at
                // offsets 0x2C and 0x14, and the same subtraction at 0x0A.
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x2))));
                c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.V0 = (uint)(c.V0 + 0x10);
                X.WriteU16((uint)(uint)((c.S4 + 0x2C)), (ushort)((uint)(c.V0)));
                X.WriteU16((uint)(uint)((c.S4 + 0x14)), (ushort)((uint)(c.V0)));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x6))));
                c.V1 = (uint)(X.ReadU16((uint)(uint)((c.V1 + 0x2C))));
                c.A0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.V0 = (uint)(c.V0 - c.V1);
                X.WriteU16((uint)(uint)((c.S4 + 0x0A)), (ushort)((uint)(c.V0)));
                // When the second linked node's word at 0x0C is exactly 0, the step is set to 4.
                // Starting from -0x30000 and adding 0x3000 per call, this happens on the 16th
                // call, counting the setup call, which also runs this body.
                c.V0 = (uint)(X.ReadU32((uint)(uint)((c.A0 + 0x0C))));
                if (c.V0 != 0) {
                    c.V0 = 0x4;
                } else {
                    c.V0 = 0x4;
                    X.WriteU16((uint)(uint)((c.S5 + 0x2C)), (ushort)((uint)(c.V0)));
                }
                break;
            // Builds a span relative to the record's halfword at 2. Offset 0x9E gets the first
            // head's 0x2C minus it minus 0x10, and 0x9C gets the second head's 0x20 minus it plus
            // 0x10. The byte at 0xA0 is set so the spawn loop at the end uses this span.
            case 0x801CDECC:
                c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S5 + 0x7C))));
                c.V1 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x2))));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S4 + 0x2C))));
                c.V0 = (uint)(c.V0 - c.V1);
                c.V0 = (uint)(c.V0 - 0x10);
                X.WriteU16((uint)(uint)((c.S5 + 0x9E)), (ushort)((uint)(c.V0)));
                X.WriteU8((uint)(uint)((c.S4 + 0x13)), (byte)(0));
                X.WriteU8((uint)(uint)((c.S4 + 0x1F)), (byte)(0));
                c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.A0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x2))));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S4 + 0x20))));
                c.V1 = 0x1;
                X.WriteU8((uint)(uint)((c.S5 + 0xA0)), (byte)((uint)(c.V1)));
                c.V0 = (uint)(c.V0 - c.A0);
                c.V0 = (uint)(c.V0 + 0x10);
                X.WriteU16((uint)(uint)((c.S5 + 0x9C)), (ushort)((uint)(c.V0)));
                // The second head's byte 0x13 becomes 2 while the first head's stays 0. Then the
                // word at 0x8003C6BC is called with A0 = 1, and the incremented step is stored
                // after the switch.
                c.V0 = 0x2;
                X.WriteU8((uint)(uint)((c.S4 + 0x13)), (byte)((uint)(c.V0)));
                X.WriteU8((uint)(uint)((c.S4 + 0x1F)), (byte)(0));
                c.V0 = 0x80040000;
                c.V0 = (uint)(X.ReadU32((uint)(uint)((c.V0 - 0x3944))));
                c.A0 = 0x1;
                c.RA = 0x801CDF38;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x2C))));
                c.V0 = (uint)(c.V0 + 1);
                storeStep = true;
                break;
            // Moves the first head by one step: its 0x2C and 0x14 get the decremented 0x2C value,
            // 0x0A falls by 0xC and 0x16 rises by 3.
            case 0x801CDF44:
                c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S5 + 0x7C))));
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0x19B0);
                c.A1 = (uint)(c.S4);
                c.RA = 0x801CDF58;
                TE5_UpdateAnimation(c, m);
                c.S0 = (uint)(c.S4);
                c.A0 = (uint)(X.ReadU16((uint)(uint)((c.S4 + 0x2C))));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S4 + 0xA))));
                c.V1 = (uint)(X.ReadU16((uint)(uint)((c.S4 + 0x16))));
                c.A0 = (uint)(c.A0 - 1);
                c.V0 = (uint)(c.V0 - 0xC);
                c.V1 = (uint)(c.V1 + 0x3);
                X.WriteU16((uint)(uint)((c.S4 + 0xA)), (ushort)((uint)(c.V0)));
                X.WriteU16((uint)(uint)((c.S4 + 0x16)), (ushort)((uint)(c.V1)));
                X.WriteU16((uint)(uint)((c.S4 + 0x2C)), (ushort)((uint)(c.A0)));
                X.WriteU16((uint)(uint)((c.S4 + 0x14)), (ushort)((uint)(c.A0)));
                c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0x19C0);
                c.A1 = (uint)(c.S4);
                c.RA = 0x801CDFA0;
                TE5_UpdateAnimation(c, m);
                // The second head copies 0x0A and 0x16 and mirrors 0x08, 0x14, 0x20 and 0x2C
                // around the record's halfword at 2. For example, with that halfword at 100 and
                // 0x08 at 84, the second head's 0x08 becomes 2·100 - 84 = 116.
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0xA))));
                X.WriteU16((uint)(uint)((c.S4 + 0xA)), (ushort)((uint)(c.V0)));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x16))));
                X.WriteU16((uint)(uint)((c.S4 + 0x16)), (ushort)((uint)(c.V0)));
                c.V1 = (uint)((short)(X.ReadU16((uint)(uint)((c.S5 + 0x2)))));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x8))));
                c.V1 = (uint)(c.V1 << 1);
                c.V0 = (uint)(c.V1 - c.V0);
                X.WriteU16((uint)(uint)((c.S4 + 0x8)), (ushort)((uint)(c.V0)));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x14))));
                c.V0 = (uint)(c.V1 - c.V0);
                X.WriteU16((uint)(uint)((c.S4 + 0x14)), (ushort)((uint)(c.V0)));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x20))));
                // The step advances when the second head's signed halfword at 0x22 is less than
                // its 0x16, which was just copied from the first head.
                c.A1 = (uint)((short)(X.ReadU16((uint)(uint)((c.S4 + 0x16)))));
                c.V0 = (uint)(c.V1 - c.V0);
                X.WriteU16((uint)(uint)((c.S4 + 0x20)), (ushort)((uint)(c.V0)));
                c.A0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x2C))));
                c.V0 = (uint)((short)(X.ReadU16((uint)(uint)((c.S4 + 0x22)))));
                c.V1 = (uint)(c.V1 - c.A0);
                c.V0 = (uint)(((int)c.V0 < (int)c.A1 ? 1 : 0));
                if (c.V0 == 0) {
                    X.WriteU16((uint)(uint)((c.S4 + 0x2C)), (ushort)((uint)(c.V1)));
                } else {
                    X.WriteU16((uint)(uint)((c.S4 + 0x2C)), (ushort)((uint)(c.V1)));
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x2C))));
                    c.V0 = (uint)(c.V0 + 1);
                    storeStep = true;
                }
                break;
            // A one-call transition: each linked node takes its head's 0x0A, and its word at 0x10
            // is zeroed. The first head's byte 0x13 becomes 2 and the second's becomes 1, and the
            // step advances.
            case 0x801CE010:
                c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S5 + 0x7C))));
                c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S4 + 0xA))));
                X.WriteU16((uint)(uint)((c.V1 + 0xA)), (ushort)((uint)(c.V0)));
                c.V0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                X.WriteU32((uint)(uint)((c.V0 + 0x10)), (uint)(0));
                c.V0 = 0x2;
                X.WriteU8((uint)(uint)((c.S4 + 0x13)), (byte)((uint)(c.V0)));
                X.WriteU8((uint)(uint)((c.S4 + 0x1F)), (byte)(0));
                c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S4 + 0xA))));
                X.WriteU16((uint)(uint)((c.V1 + 0xA)), (ushort)((uint)(c.V0)));
                c.V0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                X.WriteU32((uint)(uint)((c.V0 + 0x10)), (uint)(0));
                c.V0 = 0x1;
                X.WriteU8((uint)(uint)((c.S4 + 0x13)), (byte)((uint)(c.V0)));
                X.WriteU8((uint)(uint)((c.S4 + 0x1F)), (byte)(0));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x2C))));
                c.V0 = (uint)(c.V0 + 1);
                storeStep = true;
                break;
            // Here the first head copies 0x0A from its linked node. That node's word at 0x08 gains
            // its word at 0x10, which then grows by 0x3000. Starting from the 0 set in the
            // previous case, the gains are 0, 0x3000 and 0x6000, for 0x9000 after three calls.
            case 0x801CE084:
                c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S5 + 0x7C))));
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0x19C0);
                c.A1 = (uint)(c.S4);
                c.RA = 0x801CE098;
                TE5_UpdateAnimation(c, m);
                c.V0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.A0 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.V0 + 0xA))));
                X.WriteU16((uint)(uint)((c.S4 + 0xA)), (ushort)((uint)(c.V0)));
                c.V0 = (uint)(X.ReadU32((uint)(uint)((c.A0 + 0x8))));
                c.V1 = (uint)(X.ReadU32((uint)(uint)((c.A0 + 0x10))));
                c.V0 = (uint)(c.V0 + (uint)(c.V1));
                X.WriteU32((uint)(uint)((c.A0 + 0x8)), (uint)((uint)(c.V0)));
                c.V1 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.V0 = (uint)(X.ReadU32((uint)(uint)((c.V1 + 0x10))));
                c.S0 = (uint)(c.S4);
                c.V0 = (uint)(c.V0 + 0x3000);
                X.WriteU32((uint)(uint)((c.V1 + 0x10)), (uint)((uint)(c.V0)));
                c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.S4 = (uint)(X.ReadU32((uint)(uint)((c.S4))));
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0x19B0);
                c.A1 = (uint)(c.S4);
                c.RA = 0x801CE0F4;
                TE5_UpdateAnimation(c, m);
                // The second head is mirrored as in the 0x801CDF44 case, but the step test
                // compares its 0x22 against its 0x0A instead of 0x16.
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0xA))));
                X.WriteU16((uint)(uint)((c.S4 + 0xA)), (ushort)((uint)(c.V0)));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x16))));
                X.WriteU16((uint)(uint)((c.S4 + 0x16)), (ushort)((uint)(c.V0)));
                c.V1 = (uint)((short)(X.ReadU16((uint)(uint)((c.S5 + 0x2)))));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x8))));
                c.V1 = (uint)(c.V1 << 1);
                c.V0 = (uint)(c.V1 - c.V0);
                X.WriteU16((uint)(uint)((c.S4 + 0x8)), (ushort)((uint)(c.V0)));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x14))));
                c.V0 = (uint)(c.V1 - c.V0);
                X.WriteU16((uint)(uint)((c.S4 + 0x14)), (ushort)((uint)(c.V0)));
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x20))));
                c.A1 = (uint)((short)(X.ReadU16((uint)(uint)((c.S4 + 0xA)))));
                c.V0 = (uint)(c.V1 - c.V0);
                X.WriteU16((uint)(uint)((c.S4 + 0x20)), (ushort)((uint)(c.V0)));
                c.A0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x2C))));
                c.V0 = (uint)((short)(X.ReadU16((uint)(uint)((c.S4 + 0x22)))));
                c.V1 = (uint)(c.V1 - c.A0);
                c.V0 = (uint)(((int)c.V0 < (int)c.A1 ? 1 : 0));
                if (c.V0 == 0) {
                    X.WriteU16((uint)(uint)((c.S4 + 0x2C)), (ushort)((uint)(c.V1)));
                } else {
                    X.WriteU16((uint)(uint)((c.S4 + 0x2C)), (ushort)((uint)(c.V1)));
                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x2C))));
                    c.V0 = (uint)(c.V0 + 1);
                    storeStep = true;
                }
                break;
            // The index kept at 0x64 is passed to the word at 0x8003C6B0. Afterwards the link at
            // 0x7C is cleared and the counter at 0x88 is set to 0x10 for the last step.
            case 0x801CE164:
                c.A0 = (uint)(X.ReadU32((uint)(uint)((c.S5 + 0x64))));
                c.V0 = 0x80040000;
                c.V0 = (uint)(X.ReadU32((uint)(uint)((c.V0 - 0x3950))));
                c.RA = 0x801CE17C;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x2C))));
                c.V1 = 0x10;
                X.WriteU32((uint)(uint)((c.S5 + 0x7C)), (uint)(0));
                X.WriteU16((uint)(uint)((c.S5 + 0x88)), (ushort)((uint)(c.V1)));
                c.V0 = (uint)(c.V0 + 1);
                storeStep = true;
                break;
            // Counts the halfword at 0x88 down and sets release when its low 16 bits reach 0.
            // Starting from the 0x10 set by the previous step, that happens on the 16th call.
            case 0x801CE198:
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x88))));
                c.V0 = (uint)(c.V0 - 1);
                X.WriteU16((uint)(uint)((c.S5 + 0x88)), (ushort)((uint)(c.V0)));
                c.V0 = (uint)((uint)(c.V0 << 16));
                if (c.V0 == 0) {
                    release = true;
                }
                break;
            }
            // One store here covers every case that set storeStep, using the step value each of
            // them left in V0.
            if (storeStep) {
                X.WriteU16((uint)(uint)((c.S5 + 0x2C)), (ushort)((uint)(c.V0)));
            }
            // A released record is passed to 0x801C16F0, and the tail updates are skipped.
            if (release) {
                c.A0 = (uint)(c.S5);
                c.RA = 0x801CE1BC;
                Dispatcher.Call(c, m, 0x801C16F0);
            } else {
                // With the link at 0x7C cleared, only halfword 0x3C is zeroed. Otherwise 0x46 gets
                // 0xC and 0x47 gets a quarter of the record's halfword at 6 minus the first head's
                // 0x0A.
                c.A0 = (uint)(X.ReadU32((uint)(uint)((c.S5 + 0x7C))));
                if (c.A0 == 0) {
                    c.V0 = 0xC;
                    X.WriteU16((uint)(uint)((c.S5 + 0x3C)), (ushort)(0));
                } else {
                    c.V0 = 0xC;
                    c.V1 = (uint)((short)(X.ReadU16((uint)(uint)((c.S5 + 0x6)))));
                    X.WriteU8((uint)(uint)((c.S5 + 0x46)), (byte)((uint)(c.V0)));
                    c.V0 = (uint)((short)(X.ReadU16((uint)(uint)((c.A0 + 0xA)))));
                    c.V0 = (uint)(c.V1 - c.V0);
                    // Adding 3 before the arithmetic shift makes negative differences round toward
                    // zero: 40 gives 10 and -10 gives -2. The byte at 0x47 is read back unsigned
                    // and negated into 0x12, so a stored 10 gives -10.
                    if ((int)(uint)c.V0 < 0) {
                        c.V0 = (uint)(c.V0 + 0x3);
                    }
                    c.V0 = (uint)((int)(uint)c.V0 >> 2);
                    X.WriteU8((uint)(uint)((c.S5 + 0x47)), (byte)((uint)(c.V0)));
                    c.V0 = (uint)(X.ReadU8((uint)(uint)((c.S5 + 0x47))));
                    c.V0 = (uint)(0 - c.V0);
                    X.WriteU16((uint)(uint)((c.S5 + 0x12)), (ushort)((uint)(c.V0)));
                }
                // For steps 0 to 2, halfword 0x12 is then zeroed and both bytes 0x46 and 0x47 are
                // set to 0xC.
                c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S5 + 0x2C))));
                c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 0xC;
                } else {
                    c.V0 = 0xC;
                    X.WriteU16((uint)(uint)((c.S5 + 0x12)), (ushort)(0));
                    X.WriteU8((uint)(uint)((c.S5 + 0x46)), (byte)((uint)(c.V0)));
                    X.WriteU8((uint)(uint)((c.S5 + 0x47)), (byte)((uint)(c.V0)));
                }
                // TE5_ent21Helper runs while 0xA4 holds the node stored by the 0x801CDC7C case;
                // the setup case clears 0xA4.
                c.A0 = (uint)(X.ReadU32((uint)(uint)((c.S5 + 0xA4))));
                if (c.A0 != 0) {
                    c.RA = 0x801CE24C;
                    TE5_ent21Helper(c, m);
                }
                // Once 0xA0 is set, each update walks a position from the signed halfword at 0x9C
                // toward the one at 0x9E in steps of 8, re-reading the end on each pass. A start
                // at or past the end runs no pass. For example, -16 and 16 give the positions -16,
                // -8, 0 and 8.
                c.V0 = (uint)(X.ReadU8((uint)(uint)((c.S5 + 0xA0))));
                if (c.V0 != 0) {
                    c.V0 = (uint)((short)(X.ReadU16((uint)(uint)((c.S5 + 0x9C)))));
                    c.V1 = (uint)((short)(X.ReadU16((uint)(uint)((c.S5 + 0x9E)))));
                    c.S1 = (uint)(c.V0);
                    c.V0 = (uint)(((int)c.V0 < (int)c.V1 ? 1 : 0));
                    if (c.V0 != 0) {
                        c.S2 = 0x80080000;
                        c.S2 = (uint)(c.S2 - 0x2CF8);
                        do {
                            Interrupts.Poll(c, m);
                            c.RA = 0x801CE284;
                            Random_te5(c, m);
                            // Each pass tries to spawn only when the low two random bits are 0,
                            // one chance in four. A failed allocation just moves on to the next
                            // position.
                            c.V0 = (uint)((uint)(c.V0 & 0x3));
                            if (c.V0 != 0) {
                                c.V0 = (uint)(c.S1 + 0x8);
                            } else {
                                c.V0 = (uint)(c.S1 + 0x8);
                                c.A0 = (uint)(c.S2);
                                c.A1 = (uint)(c.S2 + 0x1780);
                                c.RA = 0x801CE29C;
                                TE5_AllocEntity(c, m);
                                c.S0 = (uint)(c.V0);
                                if (c.S0 == 0) {
                                    c.A0 = 2;
                                } else {
                                    c.A0 = 2;
                                    c.A1 = (uint)(c.S5);
                                    c.A2 = (uint)(c.S0);
                                    c.RA = 0x801CE2B4;
                                    TE5_CreateEntityFromEntity(c, m);
                                    // The child's halfword at 2 is shifted by the current position
                                    // and its 0x30 gets 0x5F00. Its halfword at 6 grows by 6 plus
                                    // twice two more random bits, that is by 6, 8, 10 or 12.
                                    c.V0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x2))));
                                    c.V0 = (uint)(c.S1 + c.V0);
                                    X.WriteU16((uint)(uint)((c.S0 + 0x2)), (ushort)((uint)(c.V0)));
                                    c.RA = 0x801CE2C8;
                                    Random_te5(c, m);
                                    c.V1 = 0x5F00;
                                    c.V0 = (uint)((uint)(c.V0 & 0x3));
                                    c.A0 = (uint)(X.ReadU16((uint)(uint)((c.S0 + 0x6))));
                                    c.V0 = (uint)((uint)(c.V0 << 1));
                                    X.WriteU16((uint)(uint)((c.S0 + 0x30)), (ushort)((uint)(c.V1)));
                                    c.A0 = (uint)(c.A0 + 0x6);
                                    c.A0 = (uint)(c.A0 + c.V0);
                                    X.WriteU16((uint)(uint)((c.S0 + 0x6)), (ushort)((uint)(c.A0)));
                                }
                                c.V0 = (uint)(c.S1 + 0x8);
                            }
                            // The new position is compared as a sign-extended 16-bit value,
                            // matching how the end bound at 0x9E is read.
                            c.S1 = (uint)(c.V0);
                            c.V0 = (uint)(c.V0 << 16);
                            c.V1 = (uint)((short)(X.ReadU16((uint)(uint)((c.S5 + 0x9E)))));
                            c.V0 = (uint)((int)(uint)c.V0 >> 16);
                            c.V0 = (uint)(((int)c.V0 < (int)c.V1 ? 1 : 0));
                        } while (c.V0 != 0);
                    }
                }
            }
            // The large exit reloads RA and S7 down to S0 from SP+0x68 down to SP+0x48 and raises
            // SP by 0x70.
            c.RA = (uint)(X.ReadU32((uint)(uint)((c.SP + 0x68))));
            c.S7 = (uint)(X.ReadU32((uint)(uint)((c.SP + 0x64))));
            c.S6 = (uint)(X.ReadU32((uint)(uint)((c.SP + 0x60))));
            c.S5 = (uint)(X.ReadU32((uint)(uint)((c.SP + 0x5C))));
            c.S4 = (uint)(X.ReadU32((uint)(uint)((c.SP + 0x58))));
            c.S3 = (uint)(X.ReadU32((uint)(uint)((c.SP + 0x54))));
            c.S2 = (uint)(X.ReadU32((uint)(uint)((c.SP + 0x50))));
            c.S1 = (uint)(X.ReadU32((uint)(uint)((c.SP + 0x4C))));
            c.S0 = (uint)(X.ReadU32((uint)(uint)((c.SP + 0x48))));
            c.SP = (uint)(c.SP + 0x70);
        }
    }
}
