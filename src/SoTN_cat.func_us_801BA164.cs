/*
 * Two per-frame routines for the entity whose address arrives in A0, each driven by the 16-bit
 * state at entity+44 and each keeping its registers in a stack frame held in emulated memory. The
 * first gives the entity a linked chain of records taken from a table of 52-byte records. Each
 * frame after that, it moves every record in the chain by its own velocity, adds a constant to the
 * vertical velocity and places the record relative to the entity. The second steps through a jump
 * table. Its cases write four 16-bit values into a buffer, wait on a shared flag word, run a
 * falling and bouncing phase that spawns further entities, and shift the entity by one unit. Both
 * use InitializeEntity_cat and DestroyEntity_cat, plus function pointers loaded from fixed
 * addresses.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_cat {
        /// <summary>
        /// Runs one frame for the entity at A0, kept in S0 for the whole call. State 0 runs setup
        /// and, unless setup fails, falls into the state-1 update in the same call. State 1 only
        /// updates, and any other state returns at once. S0 and RA are saved at SP+16 and SP+20 in
        /// a 24-byte frame, which the exit at L1 restores.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BA164(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            // Entity+44 picks the path: 0 goes to setup below, 1 jumps to the update at L0 and
            // anything else jumps to the exit at L1.
            c.V1 = a.ReadU16(c.S0 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L1;
                }

                goto L0;
            }

            // Setup initializes the entity from a descriptor at a fixed address and then stores 64
            // at entity+128.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 4404;
            c.RA = 2149294500;
            InitializeEntity_cat(c, m);
            c.A0 = 17;
            c.V0 = 64;
            a.WriteU16(c.S0 + 128, (ushort) c.V0);
            // Calls a function pointer read from a fixed address with A0 = 17 and A1 = 8. Its
            // result is sign-extended from 16 bits, so 0xFFFF becomes -1.
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14368);
            c.A1 = 8;
            c.RA = 2149294532;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // A result of -1 skips the chain setup and reaches the DestroyEntity_cat call below,
            // so the entity removes itself without ever updating.
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                // Multiplies the index n by 52 using shifts and adds, ((2n + n) * 4 + n) * 4. For
                // n = 3 this gives ((9 * 4) + 3) * 4 = 156, the offset of record 3 in a table of
                // 52-byte records.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.A2 = c.V0 + c.V1;
                // Both branches below set bit value 8388608 in entity+52. The index is stored at
                // entity+100 and the record address at entity+124, which is where the update reads
                // the chain head.
                c.V0 = a.ReadU32(c.S0 + 52);
                c.V1 = 8388608;
                a.WriteU32(c.S0 + 100, c.A0);
                a.WriteU32(c.S0 + 124, c.A2);
                c.V0 = c.V0 | c.V1;
                // A zero record address goes straight to the update, which does nothing when the
                // head is zero.
                if (c.A2 == 0) {
                    a.WriteU32(c.S0 + 52, c.V0);
                    goto L0;
                }

                a.WriteU32(c.S0 + 52, c.V0);
                // Loop constants: A3 = 2 for bytes +12 and +13 of each record, A1 = 96 and T0 = 64
                // for bytes +4 to +6. A0 is a byte offset into a table of 32-bit velocity pairs
                // and grows by 8 per record.
                c.A3 = 2;
                c.A1 = 96;
                c.T0 = 64;
                c.A0 = 0;
                // The head's +12 byte is set here, and inside the loop the same byte of each next
                // record is set before that record is filled, so every record in the chain
                // receives it.
                a.WriteU8(c.A2 + 12, (byte) c.A3);
                while (true) {
                    Interrupts.Poll(c, m);
                    a.WriteU8(c.A2 + 13, (byte) c.A3);
                    c.V0 = a.ReadU16(c.S0 + 2);
                    // Each record starts at the entity's position, with +8 taken from entity+2 and
                    // +10 from entity+6.
                    a.WriteU16(c.A2 + 8, (ushort) c.V0);
                    c.V0 = a.ReadU16(c.S0 + 6);
                    a.WriteU8(c.A2 + 4, (byte) c.A1);
                    a.WriteU8(c.A2 + 5, (byte) c.T0);
                    a.WriteU8(c.A2 + 6, (byte) c.A1);
                    a.WriteU16(c.A2 + 10, (ushort) c.V0);
                    // The velocity pair at +28 and +32 comes from a table at a fixed address plus
                    // A0, so the Nth record in the chain takes the Nth pair.
                    c.At = 2149056512;
                    c.At = c.At + c.A0;
                    c.V0 = a.ReadU32(c.At + 5664);
                    a.WriteU32(c.A2 + 28, c.V0);
                    c.At = 2149056512;
                    c.At = c.At + c.A0;
                    c.V1 = a.ReadU32(c.At + 5668);
                    a.WriteU32(c.A2 + 32, c.V1);
                    // Bit value 16 of entity+48 turns the pair a quarter turn, so (vx, vy) becomes
                    // (vy, -vx). For example, (3, 5) becomes (5, -3).
                    c.V0 = a.ReadU16(c.S0 + 48);
                    c.V0 = c.V0 & 16;
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU32(c.A2 + 28);
                        a.WriteU32(c.A2 + 28, c.V1);
                        c.V0 = 0 - c.V0;
                        a.WriteU32(c.A2 + 32, c.V0);
                    }

                    // Bit value 1 of entity+48 then negates the first component. With both bits
                    // set, (3, 5) ends as (-5, -3).
                    c.V0 = a.ReadU16(c.S0 + 48);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0) {
                        c.A0 = c.A0 + 8;
                    } else {
                        c.A0 = c.A0 + 8;
                        c.V0 = a.ReadU32(c.A2 + 28);
                        c.V0 = 0 - c.V0;
                        a.WriteU32(c.A2 + 28, c.V0);
                    }

                    // Clears the 16.16 offsets at +16 and +20 and the halfword at +50, and copies
                    // entity+36 into +38.
                    a.WriteU32(c.A2 + 16, 0);
                    a.WriteU32(c.A2 + 20, 0);
                    c.V0 = a.ReadU16(c.S0 + 36);
                    a.WriteU16(c.A2 + 50, (ushort) 0);
                    a.WriteU16(c.A2 + 38, (ushort) c.V0);
                    // The first word of each record links to the next record. A zero link ends
                    // setup and continues into the update at L0 in the same call.
                    c.A2 = a.ReadU32(c.A2);
                    if (c.A2 == 0) {
                        goto L0;
                    }

                    a.WriteU8(c.A2 + 12, (byte) c.A3);
                }
            }

            // Reached only when the call above returned -1.
            c.A0 = c.S0;
            c.RA = 2149294828;
            DestroyEntity_cat(c, m);
            goto L1;
            // Update: walks the chain from entity+124 while T0 and A3 hold the entity's x and y,
            // so every record is placed relative to the entity.
            L0: ;
            c.A2 = a.ReadU32(c.S0 + 124);
            c.T0 = a.ReadU16(c.S0 + 2);
            c.A3 = a.ReadU16(c.S0 + 6);
            if (c.A2 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    // Each record keeps 16.16 offsets at +16/+18 and +20/+22. The first offset is
                    // rebuilt from its sign-extended halves, advanced by the velocity at +28 and
                    // written back as one word.
                    c.V0 = (uint)(short) a.ReadU16(c.A2 + 18);
                    c.V1 = (uint)(short) a.ReadU16(c.A2 + 16);
                    c.A0 = a.ReadU32(c.A2 + 28);
                    c.V0 = c.V0 << 16;
                    c.A1 = c.V0 + c.V1;
                    c.V0 = (uint)(short) a.ReadU16(c.A2 + 22);
                    c.V1 = (uint)(short) a.ReadU16(c.A2 + 20);
                    c.A1 = c.A1 + c.A0;
                    a.WriteU32(c.A2 + 16, c.A1);
                    c.V0 = c.V0 << 16;
                    c.A1 = c.V0 + c.V1;
                    // The second offset advances by the old +32 velocity, and +32 then grows by
                    // 4096 (1/16 in 16.16). Starting from 0, the offset moves by 0, then 4096,
                    // then 8192 on successive frames.
                    c.V0 = a.ReadU32(c.A2 + 32);
                    c.V1 = a.ReadU32(c.A2 + 32);
                    c.V0 = c.V0 + 4096;
                    a.WriteU32(c.A2 + 32, c.V0);
                    // The integer halves at +18 and +22 are read after the write-back and added to
                    // the entity position, and the sums are stored at +8 and +10.
                    c.V0 = a.ReadU16(c.A2 + 18);
                    c.A1 = c.A1 + c.V1;
                    a.WriteU32(c.A2 + 20, c.A1);
                    c.V1 = a.ReadU16(c.A2 + 22);
                    c.V0 = c.T0 + c.V0;
                    c.V1 = c.A3 + c.V1;
                    a.WriteU16(c.A2 + 8, (ushort) c.V0);
                    a.WriteU16(c.A2 + 10, (ushort) c.V1);
                    c.A2 = a.ReadU32(c.A2);
                } while (c.A2 != 0);
            }

            // Common exit: restores RA and S0 and releases the 24-byte frame.
            L1: ;
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Runs one frame of a state machine for the entity at A0, which is kept in S1. S0 to S3
        /// and RA are saved in an 80-byte frame, and SP+16 onward doubles as an output buffer for a
        /// call in the falling case. States 0 to 6 load a target from a jump table at a fixed
        /// address. A state of 7 or more does nothing this frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BA388(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 80;
            a.WriteU32(c.SP + 60, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 72, c.RA);
            a.WriteU32(c.SP + 68, c.S3);
            a.WriteU32(c.SP + 64, c.S2);
            a.WriteU32(c.SP + 56, c.S0);
            // The loaded target is matched against the known case addresses. A target that matches
            // none is passed to Dispatcher.Call, and the method returns right after that call.
            c.V1 = a.ReadU16(c.S1 + 44);
            c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149253120;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 26616);
                if (c.V0 <= 2149295296) {
                    if (c.V0 == 2149295056) {
                        goto L0;
                    }

                    if (c.V0 == 2149295268) {
                        goto L2;
                    }

                    if (c.V0 == 2149295296) {
                        goto L3;
                    }
                } else {
                    if (c.V0 <= 2149295972) {
                        if (c.V0 == 2149295880) {
                            goto L4;
                        }

                        if (c.V0 == 2149295972) {
                            goto L5;
                        }
                    } else {
                        if (c.V0 == 2149296076) {
                            goto L7;
                        }

                        if (c.V0 == 2149296092) {
                            goto L8;
                        }
                    }
                }

                Dispatcher.Call(c, m, c.V0);
                return;
                // Initializes from a second descriptor and stores entity+48 + 16 at entity+86. It
                // then sets the position from two halfwords h1 and h2 read at fixed addresses: x =
                // 503 - h1 and y = 65 - h2 when entity+48 is zero, otherwise x = 7 - h1 and y =
                // 321 - h2.
                L0: ;
                c.A0 = 2149056512;
                c.A0 = c.A0 + 4572;
                c.RA = 2149295072;
                InitializeEntity_cat(c, m);
                c.V0 = a.ReadU16(c.S1 + 48);
                c.V1 = a.ReadU16(c.S1 + 48);
                c.V0 = c.V0 + 16;
                if (c.V1 == 0) {
                    a.WriteU16(c.S1 + 86, (ushort) c.V0);
                } else {
                    a.WriteU16(c.S1 + 86, (ushort) c.V0);
                    c.V1 = 2147942400;
                    c.V1 = a.ReadU16(c.V1 + 12430);
                    c.V0 = 7;
                    c.V0 = c.V0 - c.V1;
                    a.WriteU16(c.S1 + 2, (ushort) c.V0);
                    c.V1 = 2147942400;
                    c.V1 = a.ReadU16(c.V1 + 12434);
                    c.V0 = 321;
                    goto L1;
                }

                c.V1 = 2147942400;
                c.V1 = a.ReadU16(c.V1 + 12430);
                c.V0 = 503;
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S1 + 2, (ushort) c.V0);
                c.V1 = 2147942400;
                c.V1 = a.ReadU16(c.V1 + 12434);
                c.V0 = 65;
                L1: ;
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S1 + 6, (ushort) c.V0);
                // Writes four halfwords. Value i comes from a table at base+5752, where base is
                // the fixed address loaded here. Its destination index is entry i of a 4-entry row
                // at base+5728 + 8 * entity+48, and the value lands index * 2 bytes into a buffer
                // whose address is reread each pass. With entity+48 = 1 and i = 2, the index is
                // read at base+5740.
                c.A1 = 0;
                c.A3 = 2149056512;
                c.A3 = c.A3 + 5728;
                c.A2 = 2149056512;
                c.A2 = c.A2 + 5752;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = a.ReadU16(c.A2);
                    c.V1 = c.A1 << 1;
                    c.V0 = a.ReadU16(c.S1 + 48);
                    c.A1 = c.A1 + 1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.A3;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = a.ReadU16(c.V1);
                    c.V1 = 2147942400;
                    c.V1 = a.ReadU32(c.V1 + 12420);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.V0, (ushort) c.A0);
                    c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }

                    c.A2 = c.A2 + 2;
                }

                // After the four writes the entity destroys itself and exits.
                c.A2 = c.A2 + 2;
                c.A0 = c.S1;
                c.RA = 2149295260;
                DestroyEntity_cat(c, m);
                goto L8;
                // Waits until the shared flag word at base+5760 becomes nonzero, then advances the
                // state at L6. While the word is zero the frame does nothing.
                L2: ;
                c.V0 = 2149056512;
                c.V0 = a.ReadU32(c.V0 + 5760);
                if (c.V0 != 0) {
                    goto L6;
                }

                goto L8;
                // Falling case: the word at +4, whose high half is the y coordinate at +6,
                // advances by the velocity at +12. The velocity then grows by 32768, which is half
                // a unit in 16.16.
                L3: ;
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.V0 = a.ReadU32(c.S1 + 4);
                c.V1 = a.ReadU32(c.S1 + 12);
                c.A0 = (uint)(short) a.ReadU16(c.S1 + 2);
                c.V0 = c.V0 + c.V1;
                c.V1 = 32768;
                a.WriteU32(c.S1 + 4, c.V0);
                c.V0 = a.ReadU32(c.S1 + 12);
                c.A1 = a.ReadU16(c.S1 + 6);
                c.V0 = c.V0 + c.V1;
                c.A1 = c.A1 + 32;
                c.A1 = c.A1 << 16;
                a.WriteU32(c.S1 + 12, c.V0);
                // Calls a function pointer from a fixed address with A0 = x, A1 = y + 32
                // sign-extended from 16 bits, A2 = the stack buffer at SP+16 and A3 = 0. A nonzero
                // first word in the buffer counts as a hit, and the halfword at SP+40 is added to
                // y.
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14404);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149295372;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16);
                // On a hit, the velocity is negated and quartered. Adding 3 before the arithmetic
                // shift rounds negative values toward zero: 10 becomes -10, then -7 >> 2 = -2, the
                // same as -10 / 4 truncated.
                if (c.V0 != 0) {
                    c.V0 = a.ReadU32(c.S1 + 12);
                    c.V1 = a.ReadU16(c.S1 + 6);
                    c.A0 = a.ReadU16(c.SP + 40);
                    c.V0 = 0 - c.V0;
                    c.V1 = c.V1 + c.A0;
                    a.WriteU16(c.S1 + 6, (ushort) c.V1);
                    if ((int)c.V0 >= 0) {
                        a.WriteU32(c.S1 + 12, c.V0);
                    } else {
                        a.WriteU32(c.S1 + 12, c.V0);
                        c.V0 = c.V0 + 3;
                    }

                    // Bit value 16 of the flag word records that a one-time call has been made.
                    // The first hit sets the bit and calls a function pointer from a fixed address
                    // with A0 = 1, and later hits skip both.
                    c.A1 = 2149056512;
                    c.A1 = a.ReadU32(c.A1 + 5760);
                    c.V0 = (uint)((int)c.V0 >> 2);
                    a.WriteU32(c.S1 + 12, c.V0);
                    c.V0 = c.A1 & 16;
                    if (c.V0 != 0) {
                        c.V0 = c.A1 | 16;
                    } else {
                        c.V0 = c.A1 | 16;
                        c.V1 = 2147745792;
                        c.V1 = a.ReadU32(c.V1 - 14400);
                        c.At = 2149056512;
                        a.WriteU32(c.At + 5760, c.V0);
                        c.A0 = 1;
                        c.RA = 2149295476;
                        Dispatcher.Call(c, m, c.V1);
                    }

                    // Each spawn asks AllocEntity_cat for a slot between S2 and S2 + 6016, bounds
                    // kept in S2 and S3 across calls, and a zero result skips that spawn. The
                    // first spawn is set up by the routine at a fixed address with A0 = 6, the
                    // parent in A1 and the child in A2. It is then moved to y + 32 and x - 8 + 2 *
                    // (Random_cat & 7), an even offset from -8 to +6, and given +48 = 16.
                    c.S2 = 2148007936;
                    c.S2 = c.S2 - 10152;
                    c.A0 = c.S2;
                    c.S3 = c.S2 + 6016;
                    c.A1 = c.S3;
                    c.RA = 2149295500;
                    AllocEntity_cat(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0) {
                        c.A0 = 6;
                    } else {
                        c.A0 = 6;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149295524;
                        Dispatcher.Call(c, m, 2149309840);
                        c.RA = 2149295532;
                        Random_cat(c, m);
                        c.V1 = 16;
                        c.V0 = c.V0 & 7;
                        c.A0 = a.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 << 1;
                        a.WriteU16(c.S0 + 48, (ushort) c.V1);
                        c.V1 = a.ReadU16(c.S0 + 6);
                        c.A0 = c.A0 - 8;
                        c.A0 = c.A0 + c.V0;
                        c.V1 = c.V1 + 32;
                        a.WriteU16(c.S0 + 2, (ushort) c.A0);
                        a.WriteU16(c.S0 + 6, (ushort) c.V1);
                    }

                    // The second spawn uses A0 = 42 and is placed at y + 32. It is shifted 8
                    // toward the side given by the parent's +48 (nonzero means +8, zero means -8)
                    // and copies the parent's +48.
                    c.A0 = c.S2;
                    c.A1 = c.S3;
                    c.RA = 2149295588;
                    AllocEntity_cat(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0) {
                        c.A0 = 42;
                    } else {
                        c.A0 = 42;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149295612;
                        Dispatcher.Call(c, m, 2149309840);
                        c.V0 = a.ReadU16(c.S0 + 6);
                        c.V0 = c.V0 + 32;
                        a.WriteU16(c.S0 + 6, (ushort) c.V0);
                        c.V0 = a.ReadU16(c.S1 + 48);
                        if (c.V0 != 0) {
                            c.V0 = a.ReadU16(c.S0 + 2);
                            c.V0 = c.V0 + 8;
                        } else {
                            c.V0 = a.ReadU16(c.S0 + 2);
                            c.V0 = c.V0 - 8;
                        }

                        a.WriteU16(c.S0 + 2, (ushort) c.V0);
                        c.V0 = a.ReadU16(c.S1 + 48);
                        a.WriteU16(c.S0 + 48, (ushort) c.V0);
                    }

                    // The state advances only once the reversed velocity is -8191 or more, so
                    // stronger bounces keep this case running on later frames.
                    c.V0 = a.ReadU32(c.S1 + 12);
                    c.V0 = (uint)((int)c.V0 < -8191 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = a.ReadU16(c.S1 + 44);
                        c.V0 = c.V0 + 1;
                        a.WriteU16(c.S1 + 44, (ushort) c.V0);
                    }
                }

                // Apart from any hit, a latch byte at +132 allows one extra spawn once the
                // velocity exceeds 262144 (4.0 in 16.16). The latch is set before allocating, so a
                // failed allocation is not retried.
                c.V0 = a.ReadU8(c.S1 + 132);
                if (c.V0 != 0) {
                    c.V0 = 262144;
                    goto L8;
                }

                c.V0 = 262144;
                c.V1 = a.ReadU32(c.S1 + 12);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 1;
                    goto L8;
                }

                c.V0 = 1;
                a.WriteU8(c.S1 + 132, (byte) c.V0);
                c.A0 = 2148007936;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149295776;
                AllocEntity_cat(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 42;
                    goto L8;
                }

                // This spawn uses A0 = 42 and is placed at y + 16, shifted 8 toward the side given
                // by the parent's +48. Its +48 is the parent's +48 plus 16.
                c.A0 = 42;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149295800;
                Dispatcher.Call(c, m, 2149309840);
                c.V0 = a.ReadU16(c.S0 + 6);
                c.V0 = c.V0 + 16;
                a.WriteU16(c.S0 + 6, (ushort) c.V0);
                c.V0 = a.ReadU16(c.S1 + 48);
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 + 8;
                } else {
                    c.V0 = a.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 - 8;
                }

                a.WriteU16(c.S0 + 2, (ushort) c.V0);
                c.V0 = a.ReadU16(c.S1 + 48);
                c.V0 = c.V0 + 16;
                a.WriteU16(c.S0 + 48, (ushort) c.V0);
                goto L8;
                // Does the same four-halfword write as the first case, but reads its values from
                // base+5744 and then advances the state.
                L4: ;
                c.A1 = 0;
                c.A3 = 2149056512;
                c.A3 = c.A3 + 5728;
                c.A2 = 2149056512;
                c.A2 = c.A2 + 5744;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = a.ReadU16(c.A2);
                    c.V1 = c.A1 << 1;
                    c.V0 = a.ReadU16(c.S1 + 48);
                    c.A1 = c.A1 + 1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.A3;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = a.ReadU16(c.V1);
                    c.V1 = 2147942400;
                    c.V1 = a.ReadU32(c.V1 + 12420);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.V0, (ushort) c.A0);
                    c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }

                    c.A2 = c.A2 + 2;
                }

                c.A2 = c.A2 + 2;
                goto L6;
                // Does the same write as the first case, from base+5752, but advances the state at
                // L6 instead of destroying the entity.
                L5: ;
                c.A1 = 0;
                c.A3 = 2149056512;
                c.A3 = c.A3 + 5728;
                c.A2 = 2149056512;
                c.A2 = c.A2 + 5752;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = a.ReadU16(c.A2);
                    c.V1 = c.A1 << 1;
                    c.V0 = a.ReadU16(c.S1 + 48);
                    c.A1 = c.A1 + 1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.A3;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = a.ReadU16(c.V1);
                    c.V1 = 2147942400;
                    c.V1 = a.ReadU32(c.V1 + 12420);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.V0, (ushort) c.A0);
                    c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }

                    c.A2 = c.A2 + 2;
                }

                c.A2 = c.A2 + 2;
                // Shared state advance, reached from the waiting case once the flag is set and
                // from both write cases.
                L6: ;
                c.V0 = a.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S1 + 44, (ushort) c.V0);
                goto L8;
                // Lowers the +6 coordinate by 1 every frame and leaves the state unchanged.
                L7: ;
                c.V0 = a.ReadU16(c.S1 + 6);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S1 + 6, (ushort) c.V0);
            }

            // Exit: restores RA and S0 to S3 and releases the 80-byte frame.
            L8: ;
            c.RA = a.ReadU32(c.SP + 72);
            c.S3 = a.ReadU32(c.SP + 68);
            c.S2 = a.ReadU32(c.SP + 64);
            c.S1 = a.ReadU32(c.SP + 60);
            c.S0 = a.ReadU32(c.SP + 56);
            c.SP = c.SP + 80;
        }
    }
}
