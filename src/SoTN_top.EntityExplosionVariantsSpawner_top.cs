/*
 * Spawns and updates game entities by driving a CpuContext register file and byte-addressed memory
 * under a stack convention. Each method lowers SP, saves the callee-saved registers it uses, sets
 * RA before every call, and restores everything on exit. Two spawners allocate runs of child
 * entities and fill their position and index fields. Two update routines run a state held at +44:
 * they set up once, then on each call count +82, move +4 by +12, and destroy the entity after a
 * limit. EntityOlroxDrool_top binds a node chain and calls EntityExplosionVariantsSpawner_top once
 * on collision. UnkCollisionFunc5_top moves a globally referenced entity, bounces it on a probe
 * hit and returns a flag in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_top {
        /// <summary>
        /// Spawns (A1 &amp; 0xFF) children of the entity in A0. With loop index i, child i gets x =
        /// parent +2 + A3 + i·step, y = parent +6 + first stack argument, +48 = A2's low byte and
        /// +148 = second stack argument byte + i. A count byte of 0 skips the loop, and 1 to 255
        /// runs it. A failed allocation still uses up its index and x slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariantsSpawner_top(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 64;
            // After the 64-byte frame is taken, SP+80, SP+84 and SP+88 are the caller's SP+16,
            // SP+20 and SP+24. EntityOlroxDrool_top stores 0, 3 and 0 there.
            c.V1 = mem.ReadU32(c.SP + 80);
            mem.WriteU32(c.SP + 36, c.S3);
            c.S3 = c.A0;
            mem.WriteU32(c.SP + 24, c.S0);
            c.S0 = 0;
            mem.WriteU32(c.SP + 40, c.S4);
            c.S4 = c.A1;
            mem.WriteU32(c.SP + 52, c.S7);
            mem.WriteU32(c.SP + 60, c.RA);
            mem.WriteU32(c.SP + 56, c.FP);
            mem.WriteU32(c.SP + 48, c.S6);
            mem.WriteU32(c.SP + 44, c.S5);
            mem.WriteU32(c.SP + 32, c.S2);
            mem.WriteU32(c.SP + 28, c.S1);
            c.V0 = mem.ReadU16(c.S3 + 6);
            // Only the low byte of the second stack argument is read; it is the base of the
            // per-child index written to +148.
            c.S2 = mem.ReadU8(c.SP + 84);
            // FP holds the child y: parent +6 plus the first stack argument, the same for every
            // child.
            c.FP = c.V0 + c.V1;
            c.V0 = mem.ReadU16(c.S3 + 2);
            c.V1 = mem.ReadU32(c.SP + 88);
            // Starting child x is parent +2 plus A3; S1 carries it and grows by the step after
            // each pass.
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S4 & 0xFF;
            c.S7 = c.A2;
            if ((int)c.V0 > 0) {
                // S5 and S5+6016 are passed to AllocEntity_top on every pass and never change
                // inside the loop.
                c.S5 = 2148007936 - 22184;
                c.V0 = c.V1 << 16;
                // The step is the low 16 bits of the third stack argument, sign-extended, so
                // 0xFFF0 becomes -16 and x decreases per child.
                c.S6 = unchecked((uint)((int)c.V0 >> 16));
                c.S1 = c.A0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S5;
                    c.A1 = c.S5 + 6016;
                    c.RA = 2149272296;
                    // AllocEntity_top returns the new entity in V0; a zero result skips all field
                    // setup for that pass.
                    AllocEntity_top(c, m);
                    c.A0 = c.V0;
                    if (c.A0 == 0) {
                        c.V0 = 20;
                    } else {
                        c.V0 = 20;
                        mem.WriteU16(c.A0 + 38, (ushort)c.V0);
                        c.V0 = 2149253120 + 19584;
                        mem.WriteU32(c.A0 + 40, c.V0);
                        c.V0 = c.S7 & 0xFF;
                        mem.WriteU16(c.A0 + 48, (ushort)c.V0);
                        // The index S2+S0 is stored as a byte at +148, then doubled to pick a
                        // halfword from the table at 2149056512+6048. For example, base 3 and i 0
                        // read table byte offset 6, and that value goes into both +26 and +28.
                        c.V0 = c.S2 + c.S0;
                        mem.WriteU8(c.A0 + 148, (byte)c.V0);
                        c.V0 = c.S2 + c.S0;
                        c.V0 = c.V0 << 1;
                        mem.WriteU16(c.A0 + 2, (ushort)c.S1);
                        mem.WriteU16(c.A0 + 6, (ushort)c.FP);
                        c.At = 2149056512;
                        c.At = c.At + c.V0;
                        c.V1 = mem.ReadU16(c.At + 6048);
                        c.V0 = 3;
                        mem.WriteU8(c.A0 + 25, (byte)c.V0);
                        mem.WriteU16(c.A0 + 26, (ushort)c.V1);
                        mem.WriteU16(c.A0 + 28, (ushort)c.V1);
                        // Child +36 is parent +36 plus 1, truncated to 16 bits.
                        c.V0 = mem.ReadU16(c.S3 + 36);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.A0 + 36, (ushort)c.V0);
                    }
                    c.S0 = c.S0 + 1;
                    c.V0 = c.S4 & 0xFF;
                    // Signed compare of the counter with the count byte; with a count of 1, as
                    // EntityOlroxDrool_top passes, the body runs once.
                    c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + c.S6;
                }
                c.S1 = c.S1 + c.S6;
            }
            // Registers are reloaded from the slots saved on entry, then the 64-byte frame is
            // released.
            c.RA = mem.ReadU32(c.SP + 60);
            c.FP = mem.ReadU32(c.SP + 56);
            c.S7 = mem.ReadU32(c.SP + 52);
            c.S6 = mem.ReadU32(c.SP + 48);
            c.S5 = mem.ReadU32(c.SP + 44);
            c.S4 = mem.ReadU32(c.SP + 40);
            c.S3 = mem.ReadU32(c.SP + 36);
            c.S2 = mem.ReadU32(c.SP + 32);
            c.S1 = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 64;
        }
        
        /// <summary>
        /// Same shape as EntityExplosionVariantsSpawner_top, with a 56-byte frame. It spawns (A1
        /// &amp; 0xFF) children at x = parent +2 + A3 + i·step and y = parent +6 + first stack
        /// argument. The step comes from SP+80 (the caller's SP+24); the caller's second stack slot
        /// and A2 are not read. Each child gets 21 at +38, a fixed address at +40 and parent +36 +
        /// 1 at +36.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGreyPuffSpawner_top(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 56;
            c.V1 = mem.ReadU32(c.SP + 72);
            mem.WriteU32(c.SP + 32, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 24, c.S0);
            mem.WriteU32(c.SP + 52, c.RA);
            mem.WriteU32(c.SP + 48, c.S6);
            mem.WriteU32(c.SP + 44, c.S5);
            mem.WriteU32(c.SP + 40, c.S4);
            mem.WriteU32(c.SP + 36, c.S3);
            mem.WriteU32(c.SP + 28, c.S1);
            c.V0 = mem.ReadU16(c.S2 + 6);
            c.S3 = c.A1;
            c.S6 = c.V0 + c.V1;
            c.V0 = mem.ReadU16(c.S2 + 2);
            c.V1 = mem.ReadU32(c.SP + 80);
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S3 & 0xFF;
            c.S0 = 0;
            if ((int)c.V0 > 0) {
                c.S4 = 2148007936 - 22184;
                c.V0 = c.V1 << 16;
                c.S5 = unchecked((uint)((int)c.V0 >> 16));
                c.S1 = c.A0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S4;
                    c.A1 = c.S4 + 6016;
                    c.RA = 2149272584;
                    AllocEntity_top(c, m);
                    c.V1 = c.V0;
                    if (c.V1 == 0) {
                        c.V0 = 21;
                    } else {
                        c.V0 = 21;
                        mem.WriteU16(c.V1 + 38, (ushort)c.V0);
                        c.V0 = 2149253120 + 19824;
                        mem.WriteU32(c.V1 + 40, c.V0);
                        mem.WriteU16(c.V1 + 2, (ushort)c.S1);
                        mem.WriteU16(c.V1 + 6, (ushort)c.S6);
                        // +48 receives the loop index, so children spawned together get 0, 1, 2
                        // and so on; EntityGreyPuff_top reads +48 as a table index.
                        mem.WriteU16(c.V1 + 48, (ushort)c.S0);
                        c.V0 = mem.ReadU16(c.S2 + 36);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.V1 + 36, (ushort)c.V0);
                    }
                    c.S0 = c.S0 + 1;
                    c.V0 = c.S3 & 0xFF;
                    c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + c.S5;
                }
                c.S1 = c.S1 + c.S5;
            }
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
        
        /// <summary>
        /// Updates the entity in A0, kept in A2. State +44 = 0 runs setup once; any other value
        /// runs a per-call step. That step increments +82, subtracts +12 from the word at +4, bumps
        /// +86 on even counts, and destroys the entity once +82 passes a limit taken from a table
        /// indexed by +48.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariants_top(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A2 = c.A0;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V0 = mem.ReadU16(c.A2 + 44);
            c.A0 = 201326592;
            if (c.V0 == 0) {
                // 201326592 | 8192 is stored as the word at +52; EntityGreyPuff_top writes the
                // same value.
                c.A0 = c.A0 | 8192;
                c.V0 = mem.ReadU8(c.A2 + 148);
                c.V1 = mem.ReadU16(c.A2 + 44);
                // +148 times 4 selects a word from the table at 2149056512+6104, stored at +12 and
                // subtracted from +4 on later calls. For example, +148 = 3 reads table byte offset
                // 12.
                c.V0 = c.V0 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.A1 = mem.ReadU32(c.At + 6104);
                c.V1 = c.V1 + 1;
                mem.WriteU32(c.A2 + 52, c.A0);
                c.A0 = mem.ReadU16(c.A2 + 48);
                c.V0 = 33173;
                mem.WriteU16(c.A2 + 22, (ushort)c.V0);
                c.V0 = 2;
                mem.WriteU16(c.A2 + 84, (ushort)c.V0);
                mem.WriteU32(c.A2 + 12, c.A1);
                c.At = 2149056512;
                // +48 is used unscaled as a byte index into the table at 2149056512+6128; that
                // byte becomes the starting +86.
                c.At = c.At + c.A0;
                c.A0 = mem.ReadU8(c.At + 6128);
                c.V0 = 16;
                mem.WriteU8(c.A2 + 24, (byte)c.V0);
                // +44 was read as 0 and is written back as 1, so the next call takes the per-call
                // branch.
                mem.WriteU16(c.A2 + 44, (ushort)c.V1);
                mem.WriteU16(c.A2 + 86, (ushort)c.A0);
            } else {
                c.V0 = mem.ReadU16(c.A2 + 82);
                c.A0 = mem.ReadU32(c.A2 + 12);
                c.V0 = c.V0 + 1;
                // +82 is incremented before its parity test. A count of 1 leaves +86 unchanged and
                // a count of 2 bumps it, so +86 advances every other call.
                mem.WriteU16(c.A2 + 82, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.A2 + 4);
                c.V1 = mem.ReadU16(c.A2 + 82);
                // The word at +4 overlaps the halfword at +6 that the spawners set, so subtracting
                // +12 each call moves that field too.
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 1;
                if (c.V1 != 0) {
                    mem.WriteU32(c.A2 + 4, c.V0);
                } else {
                    mem.WriteU32(c.A2 + 4, c.V0);
                    c.V0 = mem.ReadU16(c.A2 + 86);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.A2 + 86, (ushort)c.V0);
                }
                c.V0 = mem.ReadU16(c.A2 + 48);
                // The counter is sign-extended and compared, signed, with the halfword at
                // 2149056512+6132 indexed by +48·2. With a limit of 10, the entity survives while
                // +82 is 10 or less and is destroyed on the call that makes it 11.
                c.V1 = (uint)(short)mem.ReadU16(c.A2 + 82);
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 6132);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.A0 = c.A2;
                    c.RA = 2149272928;
                    DestroyEntity_top(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        
        /// <summary>
        /// Updates the entity in A0, kept in A1. Setup sets +84 to 5, +86 to 1 and +25 to 3, and
        /// picks per-entity values by +48. The per-call step counts +82 and moves +4 as
        /// EntityExplosionVariants_top does, but uses a fixed lifetime.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGreyPuff_top(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A1 = c.A0;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V0 = mem.ReadU16(c.A1 + 44);
            if (c.V0 == 0) {
                c.V0 = 201326592;
                c.V0 = c.V0 | 8192;
                mem.WriteU32(c.A1 + 52, c.V0);
                c.V0 = 33173;
                mem.WriteU16(c.A1 + 22, (ushort)c.V0);
                c.V0 = 5;
                mem.WriteU16(c.A1 + 84, (ushort)c.V0);
                c.V0 = 1;
                mem.WriteU16(c.A1 + 86, (ushort)c.V0);
                c.V0 = 16;
                mem.WriteU8(c.A1 + 24, (byte)c.V0);
                c.V0 = mem.ReadU16(c.A1 + 48);
                c.V1 = 3;
                mem.WriteU8(c.A1 + 25, (byte)c.V1);
                c.V1 = mem.ReadU16(c.A1 + 48);
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                // Halfword table at +6064 uses index·2 and word table at +6080 uses index·4. For
                // example, +48 = 2 reads byte offsets 4 and 8, filling +26/+28 and +12.
                c.V0 = mem.ReadU16(c.At + 6064);
                c.V1 = c.V1 << 2;
                mem.WriteU16(c.A1 + 26, (ushort)c.V0);
                mem.WriteU16(c.A1 + 28, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.A1 + 44);
                c.At = 2149056512;
                c.At = c.At + c.V1;
                c.V1 = mem.ReadU32(c.At + 6080);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A1 + 44, (ushort)c.V0);
                mem.WriteU32(c.A1 + 12, c.V1);
            } else {
                c.V0 = 201326592;
                c.V0 = mem.ReadU16(c.A1 + 82);
                c.A0 = mem.ReadU32(c.A1 + 12);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A1 + 82, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.A1 + 4);
                c.V1 = mem.ReadU16(c.A1 + 82);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 1;
                if (c.V1 != 0) {
                    mem.WriteU32(c.A1 + 4, c.V0);
                } else {
                    mem.WriteU32(c.A1 + 4, c.V0);
                    c.V0 = mem.ReadU16(c.A1 + 86);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.A1 + 86, (ushort)c.V0);
                }
                c.V0 = (uint)(short)mem.ReadU16(c.A1 + 82);
                // Destruction happens once the signed counter reaches 37: a count of 36 keeps the
                // entity and 37 destroys it.
                c.V0 = ((int)c.V0 < 37) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.A0 = c.A1;
                    c.RA = 2149273172;
                    DestroyEntity_top(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        
        /// <summary>
        /// Runs on the entity in A0, kept in S1, keyed by state +44. State 0 calls
        /// InitializeEntity_top with the data at 2149056512+2476. It then calls the function
        /// pointer stored at 2147745792-14408 with A0 = 2 and A1 = 1, and binds the 16-bit result
        /// as an index to a node chain. State 1 works on the first node, then possibly releases the
        /// index and destroys the entity; other states do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityOlroxDrool_top(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 56;
            mem.WriteU32(c.SP + 44, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 48, c.RA);
            mem.WriteU32(c.SP + 40, c.S0);
            c.V1 = mem.ReadU16(c.S1 + 44);
            c.V0 = 1;
            if (c.V1 == 0) {
                c.A0 = 2149056512 + 2476;
                c.RA = 2149273256;
                InitializeEntity_top(c, m);
                c.A0 = 2;
                c.V0 = 2147745792 - 14408;
                c.V0 = mem.ReadU32(c.V0);
                c.A1 = 1;
                c.RA = 2149273280;
                Dispatcher.Call(c, m, c.V0);
                // The result is sign-extended from 16 bits; -1 leaves the entity without a node,
                // and +100 and +124 are not written.
                c.V0 = c.V0 << 16;
                c.A0 = unchecked((uint)((int)c.V0 >> 16));
                c.V0 = unchecked((uint)-1);
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                } else {
                    // This shift-add sequence multiplies by 52: ((i·2+i)·4+i)·4. For i = 3 the
                    // steps give 6, 9, 36, 39, 156, so S0 is the node base plus 52i.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936 + 28652;
                    c.S0 = c.V0 + c.V1;
                    c.V0 = mem.ReadU32(c.S1 + 52);
                    c.V1 = 8388608;
                    // +100 keeps the index for the release call in state 1 and +124 the node
                    // pointer; 0x800000 is ORed into +52.
                    mem.WriteU32(c.S1 + 100, c.A0);
                    mem.WriteU16(c.S1 + 60, (ushort)0);
                    mem.WriteU32(c.S1 + 124, c.S0);
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S1 + 52, c.V0);
                    if (c.S0 != 0) {
                        c.A0 = 64;
                        c.A2 = 255;
                        c.A1 = 16;
                        // Walks the chain through each node's first word until a zero link. Every
                        // node gets entity x at +8/+20 and entity y at +10/+22; bytes 64, 64, 255
                        // at +4..+6 and 0, 0, 16 at +16..+18; 55 ORed into +50; and entity +36 + 1
                        // at +38.
                        do {
                            Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU16(c.S1 + 2);
                            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S1 + 6);
                            mem.WriteU8(c.S0 + 4, (byte)c.A0);
                            mem.WriteU8(c.S0 + 16, 0);
                            mem.WriteU8(c.S0 + 5, (byte)c.A0);
                            mem.WriteU8(c.S0 + 17, 0);
                            mem.WriteU8(c.S0 + 6, (byte)c.A2);
                            mem.WriteU8(c.S0 + 18, (byte)c.A1);
                            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 50);
                            c.V1 = mem.ReadU16(c.S1 + 36);
                            c.V0 = c.V0 | 55;
                            c.V1 = c.V1 + 1;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 38, (ushort)c.V1);
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.S0 != 0);
                    }
                }
            } else if (c.V1 == c.V0) {
                c.S0 = mem.ReadU32(c.S1 + 124);
                c.A0 = 2149056512 + 6140;
                c.A1 = 0;
                c.RA = 2149273492;
                // CheckColliderOffsets_top is passed the data at 2149056512+6140 and A1 = 0; only
                // the low byte of its V0 result is tested.
                CheckColliderOffsets_top(c, m);
                c.V0 = c.V0 & 255;
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU16(c.S0 + 22);
                    // On a hit, node +22 grows by 2 per call. +46 gates the explosion so it is
                    // spawned only on the first hit.
                    c.V0 = c.V0 + 2;
                    mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 46);
                    if (c.V0 != 0) {
                        c.A0 = c.S1;
                    } else {
                        // Arguments for EntityExplosionVariantsSpawner_top: parent S1, count 1, A2
                        // = 2 (child +48), x offset 0, and stack values 0, 3, 0 for y offset,
                        // index base (child +148) and step. The result is one child at this
                        // entity's position.
                        c.A0 = c.S1;
                        c.A1 = 1;
                        c.V0 = 3;
                        c.A2 = 2;
                        c.A3 = 0;
                        mem.WriteU32(c.SP + 16, 0);
                        mem.WriteU32(c.SP + 20, c.V0);
                        mem.WriteU32(c.SP + 24, 0);
                        c.RA = 2149273568;
                        EntityExplosionVariantsSpawner_top(c, m);
                        c.V0 = 1;
                        mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                    }
                } else {
                    c.V0 = mem.ReadU32(c.S1 + 12);
                    c.V1 = mem.ReadU32(c.S1 + 4);
                    // Without a hit, the word at +12 grows by 1024 each call and is added to +4.
                    // Starting from 0, the per-call additions are 1024, 2048, 3072.
                    c.V0 = c.V0 + 1024;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU32(c.S1 + 12, c.V0);
                    mem.WriteU32(c.S1 + 4, c.V1);
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 10);
                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 22);
                    c.A0 = c.V0;
                    // Keeps node +22 within 8 of the node's old +10. For example, +10 = 100 and
                    // +22 = 80 give a gap of 20, which is 9 or more, so +22 becomes 92; a gap of 8
                    // or less is left alone.
                    c.V0 = c.V0 - c.V1;
                    c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = c.A0 - 8;
                    } else {
                        c.V0 = c.A0 - 8;
                        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                    }
                }
                // Node +8/+20 follow entity x and node +10 follows entity y every call; V1
                // captured node +22 before these writes.
                c.V0 = mem.ReadU16(c.S1 + 2);
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 22);
                mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 2);
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 6);
                mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = unchecked((uint)((int)c.V0 >> 16));
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                // Once entity y is below node +22 (signed), the function pointer at
                // 2147745792-14412 is called with the index saved at +100, then the entity is
                // destroyed.
                if (c.V0 != 0) {
                    c.A0 = mem.ReadU32(c.S1 + 100);
                    c.V0 = 2147745792 - 14412;
                    c.V0 = mem.ReadU32(c.V0);
                    c.RA = 2149273716;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = c.S1;
                    c.RA = 2149273724;
                    DestroyEntity_top(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 48);
            c.S1 = mem.ReadU32(c.SP + 44);
            c.S0 = mem.ReadU32(c.SP + 40);
            c.SP = c.SP + 56;
        }
        
        /// <summary>
        /// Calls FallEntity_top with A0 unchanged, keeping A0 in S0 as a pointer to two halfword
        /// offsets. It then moves the entity whose pointer is stored at 2147942400-15432. V0
        /// returns 0 when that entity's +12 is negative or the probe reports no hit. On a hit, it
        /// shifts +6, halves and negates +12, and returns 1 only if the new +12 exceeds -65536.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc5_top(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 64;
            mem.WriteU32(c.SP + 56, c.S0);
            mem.WriteU32(c.SP + 60, c.RA);
            c.S0 = c.A0;
            c.RA = 2149273768;
            FallEntity_top(c, m);
            c.A1 = 2147942400 - 15432;
            c.A1 = mem.ReadU32(c.A1);
            // The words at +8 and +12 are added to the words at +0 and +4.
            c.V0 = mem.ReadU32(c.A1);
            c.V1 = mem.ReadU32(c.A1 + 8);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.A1, c.V0);
            c.V0 = mem.ReadU32(c.A1 + 4);
            c.V1 = mem.ReadU32(c.A1 + 12);
            c.A0 = mem.ReadU32(c.A1 + 12);
            c.V0 = c.V0 + c.V1;
            // The sign test uses +12 as read before the add; +12 itself is not changed here.
            if ((int)c.A0 < 0) {
                mem.WriteU32(c.A1 + 4, c.V0);
                c.V0 = 0;
            } else {
                mem.WriteU32(c.A1 + 4, c.V0);
                // A2 points to a result buffer in this frame at SP+16. Bit 0 of its first word is
                // the hit flag, and the halfword at SP+40 (buffer offset 24) is added to +6.
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = mem.ReadU16(c.A1 + 2);
                c.A1 = mem.ReadU16(c.A1 + 6);
                c.V0 = mem.ReadU16(c.S0);
                c.V1 = mem.ReadU16(c.S0 + 2);
                c.A0 = c.A0 + c.V0;
                c.A1 = c.A1 + c.V1;
                // Probe coordinates are 16-bit sums of entity position and the S0 offsets,
                // sign-extended, so sums above 0x7FFF become negative.
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.A0 = unchecked((uint)((int)c.A0 >> 16));
                c.V0 = 2147745792 - 14404;
                c.V0 = mem.ReadU32(c.V0);
                c.A1 = unchecked((uint)((int)c.A1 >> 16));
                c.RA = 2149273888;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = 0;
                } else {
                    c.V0 = 0;
                    // The entity pointer is reloaded from the global because the call overwrote A0
                    // and A1.
                    c.A0 = 2147942400 - 15432;
                    c.A0 = mem.ReadU32(c.A0);
                    c.A1 = mem.ReadU16(c.SP + 40);
                    c.V0 = mem.ReadU16(c.A0 + 6);
                    c.V1 = mem.ReadU32(c.A0 + 12);
                    c.V0 = c.V0 + c.A1;
                    c.V1 = unchecked(0 - c.V1);
                    mem.WriteU16(c.A0 + 6, (ushort)c.V0);
                    // Negating, adding the sign bit and shifting arithmetically halves the value,
                    // rounding toward zero. For example, +12 = 5 becomes -2, and 0x30000 becomes
                    // -98304.
                    c.V0 = c.V1 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = unchecked((uint)((int)c.V1 >> 1));
                    c.V0 = 4294901760;
                    // 4294901760 is -65536 as a signed value. +12 = 0x10000 gives -32768 and
                    // returns 1; 0x30000 gives -98304 and returns 0.
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    if (c.V0 == 0) {
                        mem.WriteU32(c.A0 + 12, c.V1);
                        c.V0 = 0;
                    } else {
                        mem.WriteU32(c.A0 + 12, c.V1);
                        c.V0 = 1;
                    }
                }
            }
            // S0 and RA are restored from their slots and the 64-byte frame is released; V0
            // carries the 0 or 1 result.
            c.RA = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 64;
        }
    }
}
