/*
 * Runs entity and cutscene routines against a shared memory image. Arguments arrive in A0/A1,
 * results return in V0, and S-registers and stack slots are saved and restored by hand.
 * func_8018E810_cen checks a hook and may run a one-time setup that calls routines through
 * function pointers read from memory. It then dispatches on the 16-bit step at +44 of the record
 * in S2. EntityRoomDarkness and EntityMaria also branch on the step at +44 of the entity in A0,
 * and both destroy the entity when the byte at 0x80040000 - 16700 is nonzero. The remaining
 * helpers pan a camera coordinate, copy a 2×4 block of tiles, or fill corner and byte fields of a
 * record in A0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled.Translation;

namespace Recompiled {
    public static partial class SoTN_cen {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8018E810_cen(CpuContext c, IMemory m) {
            // The body runs only when PreHook.Run returns true for this function's entry;
            // otherwise the method returns at once with the context untouched.
            if (! PreHook.Run(ScriptFunctions_cen.func_8018E810_cen, c, m)) {
                return;
            }

            func_8018E810_cen_Impl(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8018E810_cen_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // The base address comes from V0 on entry. A nonzero word here skips the whole setup
            // block and goes straight to the step handling at L0.
            c.V0 = a.ReadU32(c.V0 - 11404);
            if(c.V0 == 0) {
                c.V0 = 0x8004_0000;
                c.V0 = a.ReadU32(c.V0 - 13564);
                // Setup proceeds if bit 0x800 of this word is set. Failing that, it proceeds if
                // the word at 0x80040000 - 16928 is nonzero. With both clear, control jumps to L0.
                c.V0 = c.V0 & 0x800;
                if(c.V0 == 0) {
                    c.V0 = 0x8004_0000;
                    c.V0 = a.ReadU32(c.V0 - 16928);
                    if(c.V0 == 0) {
                        goto L0;
                    }
                }
                c.V0 = 0x8009_0000;
                // Bit 0x800 of this halfword chooses between doing nothing more (V0 = 1, fall to
                // L0) and the setup sequence below.
                c.V0 = a.ReadU16(c.V0 + 29844);
                c.V0 = c.V0 & 0x800;
                if(c.V0 == 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    // S0 holds the address of a function pointer that is reloaded before each of
                    // the three calls made through it below.
                    c.S0 = 0x8004_0000;
                    c.S0 = c.S0 - 14412;
                    c.A0 = a.ReadU32(c.S2 + 100);
                    c.V1 = a.ReadU32(c.S0);
                    c.At = 0x801A_0000;
                    // Setup is marked done by storing 1 at 0x801A0000 - 11404 before the first
                    // call.
                    a.WriteU32(c.At - 11404, c.V0);
                    // S1 = 0xFFFFFFFF is the sentinel for the two optional arguments checked after
                    // this call.
                    c.S1 = 0xFFFFFFFF;
                    c.RA = 0x8018E884;
                    Dispatcher.Call(c, m, c.V1);
                    c.V0 = a.ReadU32(c.S2 + 52);
                    c.V1 = 0x800000;
                    // XOR flips bit 0x800000 of the word at S2+52, so passing through this block
                    // twice would restore it.
                    c.V0 = c.V0 ^ c.V1;
                    a.WriteU32(c.S2 + 52, c.V0);
                    c.A0 = 0x801A0000;
                    c.A0 = a.ReadU32(c.A0 - 11348);
                    // Each of the words at 0x801A0000 - 11348 and - 11352 is passed in A0 to the
                    // same pointer only when it differs from the -1 sentinel.
                    if(c.A0 != c.S1) {
                        c.V0 = a.ReadU32(c.S0);
                        c.RA = 0x8018E8B8;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    c.A0 = 0x801A0000;
                    c.A0 = a.ReadU32(c.A0 - 11352);
                    if(c.A0 != c.S1) {
                        c.V0 = a.ReadU32(c.S0);
                        c.RA = 0x8018E8DC;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 14372);
                    // A fourth call goes through the pointer at 0x80040000 - 14372 with A0 = 10.
                    c.A0 = 0xA;
                    c.RA = 0x8018E8F0;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 1;
                    // Setting the step at +44 to 1 and clearing +46 makes the dispatch below pick
                    // table entry 1 in this same call.
                    a.WriteU16(c.S2 + 44, (ushort)c.V0);
                    a.WriteU16(c.S2 + 46, 0);
                }
            }
L0:
            c.V0 = a.ReadU16(c.S2 + 44);
            // CutsceneRun_cen runs only when both the step and the halfword at 0x801A0000 - 11340
            // are nonzero.
            if(c.V0 != 0) {
                c.V0 = 0x801A0000;
                c.V0 = a.ReadU16(c.V0 - 11340);
                if(c.V0 != 0) {
                    c.RA = 0x8018E928;
                    CutsceneRun_cen(c, m);
                }
            }
            c.V1 = a.ReadU16(c.S2 + 44);
            // The comparison is unsigned, so only steps 0 through 7 index the jump table. For step
            // 3 the handler is the word at 0x80190000 + 12 - 11220.
            c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
            if(c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x80190000;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 11220);
                // The handler reached through the table takes over, and this method returns
                // without the register restore below.
                Dispatcher.Call(c, m, c.V0);
                return;
            }

            // Steps of 8 or more restore RA and S0–S4 from SP+48..68 and release the 0x48-byte
            // frame.
            c.RA = a.ReadU32(c.SP + 68);
            c.S4 = a.ReadU32(c.SP + 64);
            c.S3 = a.ReadU32(c.SP + 60);
            c.S2 = a.ReadU32(c.SP + 56);
            c.S1 = a.ReadU32(c.SP + 52);
            c.S0 = a.ReadU32(c.SP + 48);
            c.SP = c.SP + 0x48;
        }
        /// <summary>
        /// Moves the camera word at 0x80070000 + 12492 one unit toward the 16-bit target in A0 per
        /// call, snapping to the target when within one. A pan therefore needs repeated calls.
        /// Example: target 100 with current 97 gives delta 3 and a new value of 98; current 101
        /// gives delta -1 and the value becomes exactly 100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CEN_CutsceneCameraPan(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // get cutscene's camera focus
            c.A1 = 0x80070000;
            c.A1 = c.A1 + 12492;
            // get the current camera x pos
            c.V0 = a.ReadU16(c.A1);
            // get difference between cutscene camera and normal camera
            c.V0 = c.A0 - c.V0;
            // Shifting left then arithmetic-right by 16 keeps the low 16 bits as a signed delta. A
            // target below the current value therefore yields a negative number rather than a
            // large unsigned one.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            // if delta >= 2, then increment camera x
            if(c.V0 == 0) {
                // The step reads and writes the full word, although only the low halfword was
                // compared.
                c.V0 = a.ReadU32(c.A1);
                c.V0 = c.V0 + 1;
                // otherwise
            } else {
                c.V0 = (uint)((int)c.V1 < -1 ? 1 : 0);
                // if delta < -1, then decrement camera x
                if(c.V0 != 0) {
                    c.V0 = a.ReadU32(c.A1);
                    c.V0 = c.V0 - 1;
                    // if -2 < delta < 2, set camera x to the target
                } else {
                    c.V0 = c.A0 << 16;
                    // sign extend the target halfword
                    c.V0 = (uint)((int)c.V0 >> 16);
                }
            }

            a.WriteU32(c.A1, c.V0);
        }
        /// <summary>
        /// Copies a 2-row by 4-column block of 16-bit tile values from the table at 0x80180000 +
        /// 1676 into the tile buffer whose address is the word at 0x80070000 + 12420, starting at
        /// tile 1462. The index in A0 is masked to 16 bits and scaled by 16 bytes, one block of
        /// eight halfwords. Example: A0 = 2 reads from table offset 32 and writes tiles 1462–1465,
        /// then 1510–1513.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8018F8EC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // pointer for tile layer memory
            c.T2 = 0x80070000;
            c.T2 = c.T2 + 12420;
            // starting tile offset
            c.T0 = 1462;
            c.A0 = c.A0 & 0xFFFF;
            c.A0 = c.A0 << 4;
            // read data pointer 
            c.V0 = 0x80180000;
            c.V0 = c.V0 + 1676;
            // offset read
            c.A3 = c.A0 + c.V0;
            c.T1 = 0;
            do {
                // Interrupts are polled on every pass of both loops.
                Interrupts.Poll(c, m);
                c.A1 = 0;
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = a.ReadU16(c.A3);
                    c.A3 = c.A3 + 2;
                    c.V0 = c.T0 & 0xFFFF;
                    c.A2 = c.T0 + 1;
                    c.A1 = c.A1 + 1;
                    // The buffer pointer is reloaded for each tile. The destination is that
                    // pointer plus twice the low 16 bits of the tile index.
                    c.V1 = a.ReadU32(c.T2);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    // actually write tile
                    a.WriteU16(c.V0, (ushort)c.A0);
                    // Each row holds four tiles; A2 already holds the index after the last tile
                    // written.
                    c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
                    if(c.V0 == 0) break;
                    c.T0 = c.A2;
                } while(true);

                c.T0 = c.A2;
                c.T1 = c.T1 + 1;
                c.V0 = (uint)((int)c.T1 < 2 ? 1 : 0);
                // rinse and repeat
                if(c.V0 == 0) break;
                // Adding 0x2C to the index after a row's fourth tile gives a row stride of 48
                // tiles (1466 + 44 = 1510).
                c.T0 = c.A2 + 0x2C;
            } while(true);

            c.T0 = c.A2 + 0x2C;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityPlatform(CpuContext c, IMemory m) {
            // All platform behavior comes from RandoPatch.EntityPlatform, called with the same
            // context and memory.
            RandoPatch.EntityPlatform(c, m);
        }

        /// <summary>
        /// Runs a step machine on the entity in A0, keyed by the halfword at +44. Step 0 sets up
        /// two linked 52-byte records, step 1 lowers their byte fields by one per qualifying call,
        /// step 2 sets +50 in both to 8, and steps 3 and up do nothing. The entity pointer stays in
        /// S1 across calls, which is why S1, S0 and RA are saved first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityRoomDarkness(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 0x20;
            a.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 0x18, c.RA);
            a.WriteU32(c.SP + 0x10, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44);
            c.V0 = 1;
            // Step 1 skips the branches below and reaches the fade code after the step-0 block.
            // Step 2 goes to L1, step 0 falls through to setup, and any other step exits.
            if(c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if(c.V0 != 0) {
                    if(c.V1 != 0) {
                        goto L2;
                    }
                } else {
                    c.V0 = 2;
                    if(c.V1 != c.V0) {
                        goto L2;
                    }
                    goto L1;
                }
                c.V0 = 0x80040000;
                // EntityMaria tests this same byte: when it is nonzero the entity is destroyed and
                // nothing else happens.
                c.V0 = a.ReadU8(c.V0 - 16700);
                if(c.V0 == 0) {
                    c.A0 = 3;
                } else {
                    c.A0 = 3;
                    c.A0 = c.S1;
                    c.RA = 0x801900E8;
                    DestroyEntity_cen(c, m);
                    goto L2;
                }
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 14408);
                c.A1 = 2;
                c.RA = 0x80190104;
                // Calls through the pointer at 0x80040000 - 14408 with A0 = 3 and A1 = 2. A 16-bit
                // result of -1 leaves the entity unchanged, so setup is tried again on a later
                // call.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if(c.S0 == c.V0) {
                    goto L2;
                }
                c.A0 = 0x80180000 + 1076;
                c.RA = 0x80190128;
                InitializeEntity_cen(c, m);
                // Multiplies the slot by 52 as ((S0·3)·4 + S0)·4. Slot 3 gives a record 156 bytes
                // past 0x80080000 + 28652.
                c.V0 = c.S0 << 1;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000 + 28652;
                c.T1 = c.V0 + c.V1;
                c.A0 = a.ReadU16(c.S1 + 2);
                c.V0 = a.ReadU32(c.S1 + 52);
                c.V1 = 0x800000;
                // The slot is kept at +100 so steps 1 and 2 can recompute the same record address.
                a.WriteU32(c.S1 + 100, c.S0);
                a.WriteU16(c.S1 + 84, 0);
                c.A2 = c.A0 - 112;
                c.A3 = c.A0 + 112;
                c.T0 = c.A0 - 32;
                c.A0 = c.A0 + 32;
                // OR sets bit 0x800000 of the word at +52 without touching its other bits.
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S1 + 52, c.V0);
                c.V0 = 0x80070000;
                c.V0 = a.ReadU16(c.V0 + 12434);
                c.V1 = 376;
                // The vertical base is 376 minus the halfword at 0x80070000 + 12434, and it is
                // also stored at entity +6. With a value of 100 the base is 276, so the first
                // record spans 188 to 380 and the second spans 380 to 412.
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 - 88;
                c.A1 = c.V1 + 104;
                a.WriteU16(c.S1 + 6, (ushort)c.V1);
                // In the first record, the halfword pairs at +8/+10, +20/+22, +32/+34 and +44/+46
                // span X−112..X+112 by base−88..base+104, where X is entity +2. All twelve bytes
                // at +4..6, +16..18, +28..30 and +40..42 start at 0xFF.
                a.WriteU16(c.T1 + 22, (ushort)c.V0);
                a.WriteU16(c.T1 + 10, (ushort)c.V0);
                c.V0 = 0xFF;
                a.WriteU16(c.T1 + 44, (ushort)c.A3);
                a.WriteU16(c.T1 + 20, (ushort)c.A3);
                c.A3 = 136;
                a.WriteU16(c.T1 + 32, (ushort)c.A2);
                a.WriteU16(c.T1 + 8, (ushort)c.A2);
                c.A2 = 87;
                a.WriteU16(c.T1 + 46, (ushort)c.A1);
                a.WriteU16(c.T1 + 34, (ushort)c.A1);
                a.WriteU8(c.T1 + 42, (byte)c.V0);
                a.WriteU8(c.T1 + 30, (byte)c.V0);
                a.WriteU8(c.T1 + 18, (byte)c.V0);
                a.WriteU8(c.T1 + 6, (byte)c.V0);
                a.WriteU8(c.T1 + 41, (byte)c.V0);
                a.WriteU8(c.T1 + 29, (byte)c.V0);
                a.WriteU8(c.T1 + 17, (byte)c.V0);
                a.WriteU8(c.T1 + 5, (byte)c.V0);
                a.WriteU8(c.T1 + 40, (byte)c.V0);
                a.WriteU8(c.T1 + 28, (byte)c.V0);
                a.WriteU8(c.T1 + 16, (byte)c.V0);
                a.WriteU8(c.T1 + 4, (byte)c.V0);
                a.WriteU16(c.T1 + 38, (ushort)c.A3);
                a.WriteU16(c.T1 + 50, (ushort)c.A2);
                // The first record's leading word holds the address of the second record, which
                // spans X−32..X+32 by base+104..base+136.
                c.T1 = a.ReadU32(c.T1);
                c.V1 = c.V1 + 136;
                a.WriteU16(c.T1 + 32, (ushort)c.T0);
                a.WriteU16(c.T1 + 8, (ushort)c.T0);
                a.WriteU16(c.T1 + 44, (ushort)c.A0);
                a.WriteU16(c.T1 + 20, (ushort)c.A0);
                a.WriteU16(c.T1 + 22, (ushort)c.A1);
                a.WriteU16(c.T1 + 10, (ushort)c.A1);
                a.WriteU16(c.T1 + 46, (ushort)c.V1);
                a.WriteU16(c.T1 + 34, (ushort)c.V1);
                // In the second record, bytes +4..6 and +16..18 get 0xFF while +28..30 and +40..42
                // get 0.
                a.WriteU8(c.T1 + 18, (byte)c.V0);
                a.WriteU8(c.T1 + 6, (byte)c.V0);
                a.WriteU8(c.T1 + 17, (byte)c.V0);
                a.WriteU8(c.T1 + 5, (byte)c.V0);
                a.WriteU8(c.T1 + 16, (byte)c.V0);
                a.WriteU8(c.T1 + 4, (byte)c.V0);
                a.WriteU8(c.T1 + 42, 0);
                a.WriteU8(c.T1 + 30, 0);
                a.WriteU8(c.T1 + 41, 0);
                a.WriteU8(c.T1 + 29, 0);
                a.WriteU8(c.T1 + 40, 0);
                a.WriteU8(c.T1 + 28, 0);
                a.WriteU16(c.T1 + 38, (ushort)c.A3);
                a.WriteU16(c.T1 + 50, (ushort)c.A2);
                goto L2;
            }
            // Step 1 advances only while bit 4 of the word at 0x801A0000 - 11228 is set; otherwise
            // it waits.
            c.V0 = 0x801A0000;
            c.V0 = a.ReadU32(c.V0 - 11228);
            c.V0 = c.V0 & 4;
            if(c.V0 == 0) {
                goto L2;
            }
            c.V1 = a.ReadU32(c.S1 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000 + 28652;
            c.T1 = c.V0 + c.V1;
            c.V0 = a.ReadU8(c.T1 + 42);
            // All twelve bytes of the first record take the value at +42 minus one, so they fall
            // together from 0xFF.
            c.V0 = c.V0 - 1;
            a.WriteU8(c.T1 + 42, (byte)c.V0);
            a.WriteU8(c.T1 + 30, (byte)c.V0);
            a.WriteU8(c.T1 + 18, (byte)c.V0);
            a.WriteU8(c.T1 + 6, (byte)c.V0);
            a.WriteU8(c.T1 + 41, (byte)c.V0);
            a.WriteU8(c.T1 + 29, (byte)c.V0);
            a.WriteU8(c.T1 + 17, (byte)c.V0);
            a.WriteU8(c.T1 + 5, (byte)c.V0);
            a.WriteU8(c.T1 + 40, (byte)c.V0);
            a.WriteU8(c.T1 + 28, (byte)c.V0);
            a.WriteU8(c.T1 + 16, (byte)c.V0);
            a.WriteU8(c.T1 + 4, (byte)c.V0);
            c.T1 = a.ReadU32(c.T1);
            c.V0 = a.ReadU8(c.T1 + 18);
            // The second record's six 0xFF bytes drop by one. Reading +4 back as a byte makes the
            // test see the stored 8-bit value.
            c.V0 = c.V0 - 1;
            a.WriteU8(c.T1 + 4, (byte)c.V0);
            c.V1 = a.ReadU8(c.T1 + 4);
            a.WriteU8(c.T1 + 18, (byte)c.V0);
            a.WriteU8(c.T1 + 6, (byte)c.V0);
            a.WriteU8(c.T1 + 17, (byte)c.V0);
            a.WriteU8(c.T1 + 5, (byte)c.V0);
            // When that byte reaches 0, which is 255 qualifying calls after the 0xFF start,
            // control jumps to L0 and the step becomes 2.
            if(c.V1 != 0) {
                a.WriteU8(c.T1 + 16, (byte)c.V0);
                goto L2;
            } else {
                a.WriteU8(c.T1 + 16, (byte)c.V0);
                goto L0;
            }
L1:
            c.V1 = a.ReadU32(c.S1 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000 + 28652;
            c.T1 = c.V0 + c.V1;
            c.V0 = 8;
            // Step 2 writes 8 to +50 of both records, then falls into L0 and advances to step 3.
            a.WriteU16(c.T1 + 50, (ushort)c.V0);
            c.T1 = a.ReadU32(c.T1);
            a.WriteU16(c.T1 + 50, (ushort)c.V0);

L0:
            c.V0 = a.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 44, (ushort)c.V0);
L2:
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 0x20;
        }
        /// <summary>
        /// Only step 0 does work. It destroys the entity when the byte at 0x80040000 - 16700 is
        /// nonzero; otherwise it initializes from 0x80180000 + 1064 and writes fixed field values.
        /// Any other step returns after restoring S0 and RA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMaria(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 0x18;
            a.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44);
            if(c.V0 == 0) {
                c.V0 = 0x80040000;
                c.V0 = a.ReadU8(c.V0 - 16700);
                if(c.V0 != 0) {
                    c.RA = 0x801903B0;
                    DestroyEntity_cen(c, m);
                } else {
                    c.A0 = 0x80180000 + 1064;
                    c.RA = 0x801903C8;
                    InitializeEntity_cen(c, m);
                    c.V0 = 0x8000000;
                    // The word at +52 is replaced whole with 0x8000000, not ORed.
                    a.WriteU32(c.S0 + 52, c.V0);
                    c.V0 = 0xFFFF8001;
                    // 0xFFFF8001 truncates to the halfword 0x8001.
                    a.WriteU16(c.S0 + 84, (ushort)c.V0);
                    c.V0 = 0xA;
                    a.WriteU16(c.S0 + 86, (ushort)c.V0);
                    c.V0 = 0x48;
                    a.WriteU16(c.S0 + 90, (ushort)c.V0);
                    c.V0 = 0x210;
                    a.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = 0x80;
                    a.WriteU16(c.S0 + 36, (ushort)c.V0);
                }
            }
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 0x18;
        }

        /// <summary>
        /// Writes A1 to +8/+32 and A1 + 32 to +20/+44 of the record in A0, along with fixed values.
        /// Returns in V0 the 16-bit signed value written to +20/+44, or 0 when A1 + 32 is 177 or
        /// more.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019040C(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.A2 = c.A1;
            c.V1 = c.A1 + 32;
            a.WriteU16(c.A0 + 32, (ushort)c.A2);
            a.WriteU16(c.A0 + 8, (ushort)c.A2);
            c.A2 = c.V1;
            c.V0 = 2;
            a.WriteU16(c.A0 + 50, (ushort)c.V0);
            c.V0 = 0x50;
            a.WriteU8(c.A0 + 25, (byte)c.V0);
            a.WriteU8(c.A0 + 13, (byte)c.V0);
            c.V0 = 0x60;
            a.WriteU8(c.A0 + 49, (byte)c.V0);
            a.WriteU8(c.A0 + 37, (byte)c.V0);
            c.V0 = 0x2C;
            a.WriteU16(c.A0 + 22, (ushort)c.V0);
            a.WriteU16(c.A0 + 10, (ushort)c.V0);
            c.V0 = 0x3C;
            a.WriteU16(c.A0 + 46, (ushort)c.V0);
            a.WriteU16(c.A0 + 34, (ushort)c.V0);
            c.V0 = 2;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            // The test sign-extends A1 + 32 to 16 bits, so a negative sum always takes the
            // unclipped path.
            c.V1 = (uint)((int)c.V1 < 177 ? 1 : 0);
            a.WriteU8(c.A0 + 36, (byte)c.V0);
            if(c.V1 != 0) {
                a.WriteU8(c.A0 + 12, (byte)c.V0);
            } else {
                a.WriteU8(c.A0 + 12, (byte)c.V0);
                // In the clipped case, +20/+44 are held at 0xB0 and the bytes at +24/+48 become
                // 0xB2 − A1. A1 = 160 gives bytes of 18 and a return of 0, while A1 = 100 takes
                // the other path with bytes 0x22 and a return of 132.
                c.V0 = 0xB2;
                c.V0 = c.V0 - c.A1;
                c.A2 = 0;
                a.WriteU8(c.A0 + 48, (byte)c.V0);
                a.WriteU8(c.A0 + 24, (byte)c.V0);
                c.V0 = 0xB0;
                a.WriteU16(c.A0 + 44, (ushort)c.V0);
                a.WriteU16(c.A0 + 20, (ushort)c.V0);
                goto L1;
            }
            c.V0 = 0x22;
            a.WriteU8(c.A0 + 48, (byte)c.V0);
            a.WriteU8(c.A0 + 24, (byte)c.V0);
            a.WriteU16(c.A0 + 44, (ushort)c.A2);
            a.WriteU16(c.A0 + 20, (ushort)c.A2);
L1:
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
        }

        /// <summary>
        /// Fills the record in A0 around the halfword at +2 of the structure whose address is the
        /// word at 0x80070000 − 15432. +8/+32 get that value minus 8, +20/+44 get it plus 8,
        /// +34/+46 get A1 and +10/+22 get A1 − 32. V0 returns A1 − 32 sign-extended to 16 bits.
        /// Example: value 120 and A1 = 80 give 112, 128, 80 and 48, with 48 returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801904B8(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 0x50;
            a.WriteU8(c.A0 + 36, (byte)c.V0);
            a.WriteU8(c.A0 + 12, (byte)c.V0);
            c.V0 = 0x60;
            a.WriteU8(c.A0 + 48, (byte)c.V0);
            a.WriteU8(c.A0 + 24, (byte)c.V0);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 - 15432);
            c.V0 = 2;
            a.WriteU16(c.A0 + 50, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1 + 2);
            c.A2 = c.A1;
            c.V0 = c.V0 - 8;
            a.WriteU16(c.A0 + 32, (ushort)c.V0);
            a.WriteU16(c.A0 + 8, (ushort)c.V0);
            c.V1 = a.ReadU16(c.V1 + 2);
            c.A1 = c.A1 - 32;
            a.WriteU16(c.A0 + 46, (ushort)c.A2);
            a.WriteU16(c.A0 + 34, (ushort)c.A2);
            c.A2 = c.A1;
            c.V0 = 0x26;
            a.WriteU8(c.A0 + 49, (byte)c.V0);
            a.WriteU8(c.A0 + 37, (byte)c.V0);
            c.V0 = 6;
            c.A1 = c.A1 << 16;
            a.WriteU8(c.A0 + 25, (byte)c.V0);
            a.WriteU8(c.A0 + 13, (byte)c.V0);
            c.V0 = (uint)((int)c.A1 >> 16);
            a.WriteU16(c.A0 + 22, (ushort)c.A2);
            a.WriteU16(c.A0 + 10, (ushort)c.A2);
            c.V1 = c.V1 + 8;
            a.WriteU16(c.A0 + 44, (ushort)c.V1);
            a.WriteU16(c.A0 + 20, (ushort)c.V1);
        }
    }
}
