/*
 * Spawns groups of child entities beside a source entity and runs the per-frame updates of several
 * small effect entities, all by reading and writing entity records in emulated memory through a
 * shared register context. The two spawners take slots from RNO3_AllocEntity, copy the source's
 * halfwords at +2 and +6 plus offsets, and store per-child indices at +48 (and +148 in the first
 * spawner); the update routines below read those same offsets to pick table entries. Each update
 * routine branches on the halfword at +44, doing setup when it is zero and afterwards counting
 * frames until a limit, when it calls the code at 0x801B72C8 with the entity in A0.
 * RNO3_EntityOlroxDrool can call the first spawner once, and RNO3_UnkCollisionFunc5 moves the
 * entity found through a global pointer and returns 1 or 0 in V0. Each method restores SP, RA and
 * any S registers it uses before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {

        /// <summary>
        /// Takes the source entity in A0, the child count in the low byte of A1, and in A2 a value
        /// whose low byte goes to each child's +48; A3 is added to the source's +2. The caller's
        /// stack slots +16, +20 and +24 (SP+80, +84 and +88 after the 64-byte frame) give the
        /// offset added to the source's +6, a byte base index, and a per-child step added to the +2
        /// value. In RNO3_EntityOlroxDrool's call (count 1, A2 2, A3 0, slots 0, 3, 0), one child
        /// is placed at the source's position with index 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityExplosionVariantsSpawner(CpuContext c, IMemory m)
        {
            {
                var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
                c.SP -= 64;
                // SP+80 is the caller's first stack argument; it is read before any register is
                // overwritten.
                c.V1 = mem.ReadU32((uint)(c.SP + 80));
                mem.WriteU32((uint)(c.SP + 36), c.S3);
                c.S3 = c.A0;
                mem.WriteU32((uint)(c.SP + 24), c.S0);
                // S0 is the loop index and counts children from 0.
                c.S0 = 0;
                mem.WriteU32((uint)(c.SP + 40), c.S4);
                c.S4 = c.A1;
                mem.WriteU32((uint)(c.SP + 52), c.S7);
                mem.WriteU32((uint)(c.SP + 60), c.RA);
                mem.WriteU32((uint)(c.SP + 56), c.FP);
                mem.WriteU32((uint)(c.SP + 48), c.S6);
                mem.WriteU32((uint)(c.SP + 44), c.S5);
                mem.WriteU32((uint)(c.SP + 32), c.S2);
                mem.WriteU32((uint)(c.SP + 28), c.S1);
                c.V0 = mem.ReadU16((uint)(c.S3 + 6));
                c.S2 = mem.ReadU8((uint)(c.SP + 84));
                // FP is the source's +6 plus the stack offset; it is the same for every child.
                c.FP = c.V0 + c.V1;
                c.V0 = mem.ReadU16((uint)(c.S3 + 2));
                c.V1 = mem.ReadU32((uint)(c.SP + 88));
                // The first child's +2 value; S1 carries it and the step is added once per child.
                c.A0 = c.V0 + c.A3;
                c.V0 = c.S4 & 0xFF;
                // The count is masked to 0..255, so only 0 skips the loop.
                if ((int)c.V0 <= 0) {
                    c.S7 = c.A2;
                }
                else {
                    c.S7 = c.A2;
                    // S5 and S5 + 0x1780 are the two bounds passed to RNO3_AllocEntity on every
                    // pass.
                    c.S5 = 0x80080000;
                    c.S5 = c.S5 - 0x56A8;
                    // Only the low 16 bits of the step count, sign-extended, so 0xFFF0 moves each
                    // child by -16.
                    c.V0 = c.V1 << 16;
                    c.S6 = (uint)((int)c.V0 >> 16);
                    c.S1 = c.A0;
                    do {
                        // Lets the runtime service pending interrupts on each pass, as the loop
                        // can run up to 255 times.
                        Interrupts.Poll(c, m);
                        c.A0 = c.S5;
                        c.A1 = c.S5 + 0x1780;
                        // RA is set to this call site's return address before each direct call.
                        c.RA = 0x801BB368;
                        RNO3_AllocEntity(c, m);
                        c.A0 = c.V0;
                        // A zero result means no slot was given; the child is skipped, but the
                        // index and position still advance, so later children keep their spacing.
                        if (c.A0 == 0) {
                            c.V0 = 20;
                        }
                        else {
                            c.V0 = 20;
                            // +38 and +40 get 20 and a constant address; the grey puff spawner
                            // writes 21 and a different address there.
                            mem.WriteU16((uint)(c.A0 + 38), (ushort)c.V0);
                            c.V0 = 2149318656;
                            c.V0 = c.V0 - 19200;
                            mem.WriteU32((uint)(c.A0 + 40), c.V0);
                            c.V0 = c.S7 & 0xFF;
                            mem.WriteU16((uint)(c.A0 + 48), (ushort)c.V0);
                            c.V0 = c.S2 + c.S0;
                            // +148 holds base plus index cut to a byte; func_801BB500 multiplies
                            // it by 4 to pick a word from a table.
                            mem.WriteU8((uint)(c.A0 + 148), (byte)c.V0);
                            c.V0 = c.S2 + c.S0;
                            // The same sum doubled indexes a halfword table without truncation:
                            // base 3, index 0 reads 6 bytes past the table's start.
                            c.V0 = c.V0 << 1;
                            mem.WriteU16((uint)(c.A0 + 2), (ushort)c.S1);
                            mem.WriteU16((uint)(c.A0 + 6), (ushort)c.FP);
                            c.At = 2149056512;
                            c.At = c.At + c.V0;
                            c.V1 = mem.ReadU16((uint)(c.At + 6820));
                            c.V0 = 3;
                            // +25 becomes 3, and +26 and +28 both get the halfword from the table.
                            mem.WriteU8((uint)(c.A0 + 25), (byte)c.V0);
                            mem.WriteU16((uint)(c.A0 + 26), (ushort)c.V1);
                            mem.WriteU16((uint)(c.A0 + 28), (ushort)c.V1);
                            // Each child's +36 is one more than the source's +36.
                            c.V0 = mem.ReadU16((uint)(c.S3 + 36));
                            c.V0 = c.V0 + 1;
                            mem.WriteU16((uint)(c.A0 + 36), (ushort)c.V0);
                        }
                        c.S0 = c.S0 + 1;
                        c.V0 = c.S4 & 0xFF;
                        // Signed compare with the masked count: a count of 3 runs S0 = 0, 1, 2.
                        c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                        if (c.V0 == 0) {
                            break;
                        }
                        // The step is applied only when another child follows.
                        c.S1 = c.S1 + c.S6;
                    } while (true);
                    c.S1 = c.S1 + c.S6;
                }
                c.RA = mem.ReadU32((uint)(c.SP + 60));
                c.FP = mem.ReadU32((uint)(c.SP + 56));
                c.S7 = mem.ReadU32((uint)(c.SP + 52));
                c.S6 = mem.ReadU32((uint)(c.SP + 48));
                c.S5 = mem.ReadU32((uint)(c.SP + 44));
                c.S4 = mem.ReadU32((uint)(c.SP + 40));
                c.S3 = mem.ReadU32((uint)(c.SP + 36));
                c.S2 = mem.ReadU32((uint)(c.SP + 32));
                c.S1 = mem.ReadU32((uint)(c.SP + 28));
                c.S0 = mem.ReadU32((uint)(c.SP + 24));
                c.SP = c.SP + 64;
            }
        }

        /// <summary>
        /// Follows the same pattern with a 56-byte frame: A0 source, low byte of A1 count, A3 added
        /// to the source's +2, caller stack +16 (SP+72) added to +6, and caller stack +24 (SP+80)
        /// the signed per-child step. A2 and the caller's +20 slot are not read, and each child
        /// gets its loop position 0..count-1 at +48 in place of a caller-given byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityGreyPuffSpawner(CpuContext c, IMemory m)
        {
            {
                var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
                c.SP -= 56;
                c.V1 = mem.ReadU32((uint)(c.SP + 72));
                mem.WriteU32((uint)(c.SP + 32), c.S2);
                c.S2 = c.A0;
                mem.WriteU32((uint)(c.SP + 24), c.S0);
                mem.WriteU32((uint)(c.SP + 52), c.RA);
                mem.WriteU32((uint)(c.SP + 48), c.S6);
                mem.WriteU32((uint)(c.SP + 44), c.S5);
                mem.WriteU32((uint)(c.SP + 40), c.S4);
                mem.WriteU32((uint)(c.SP + 36), c.S3);
                mem.WriteU32((uint)(c.SP + 28), c.S1);
                c.V0 = mem.ReadU16((uint)(c.S2 + 6));
                c.S3 = c.A1;
                // S6 is the source's +6 plus the offset, shared by all children.
                c.S6 = c.V0 + c.V1;
                c.V0 = mem.ReadU16((uint)(c.S2 + 2));
                c.V1 = mem.ReadU32((uint)(c.SP + 80));
                c.A0 = c.V0 + c.A3;
                c.V0 = c.S3 & 0xFF;
                if ((int)c.V0 <= 0) {
                    c.S0 = 0;
                }
                else {
                    c.S0 = 0;
                    c.S4 = 0x80080000;
                    c.S4 = c.S4 - 0x56A8;
                    c.V0 = c.V1 << 16;
                    c.S5 = (uint)((int)c.V0 >> 16);
                    c.S1 = c.A0;
                    do {
                        Interrupts.Poll(c, m);
                        c.A0 = c.S4;
                        c.A1 = c.S4 + 0x1780;
                        c.RA = 0x801BB488;
                        RNO3_AllocEntity(c, m);
                        c.V1 = c.V0;
                        // No slot given: the child is skipped, but the index and position still
                        // advance.
                        if (c.V1 == 0) {
                            c.V0 = 21;
                        }
                        else {
                            c.V0 = 21;
                            mem.WriteU16((uint)(c.V1 + 38), (ushort)c.V0);
                            c.V0 = 2149318656;
                            c.V0 = c.V0 - 18960;
                            mem.WriteU32((uint)(c.V1 + 40), c.V0);
                            mem.WriteU16((uint)(c.V1 + 2), (ushort)c.S1);
                            mem.WriteU16((uint)(c.V1 + 6), (ushort)c.S6);
                            // RNO3_EntityGreyPuff reads +48 times 2 and times 4 as table offsets:
                            // the third puff, index 2, reads the halfword 4 bytes and the word 8
                            // bytes past each table's start.
                            mem.WriteU16((uint)(c.V1 + 48), (ushort)c.S0);
                            // The child's +36 is the source's +36 plus one.
                            c.V0 = mem.ReadU16((uint)(c.S2 + 36));
                            c.V0 = c.V0 + 1;
                            mem.WriteU16((uint)(c.V1 + 36), (ushort)c.V0);
                        }
                        c.S0 = c.S0 + 1;
                        c.V0 = c.S3 & 0xFF;
                        c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                        if (c.V0 == 0) {
                            break;
                        }
                        c.S1 = c.S1 + c.S5;
                    } while (true);
                    c.S1 = c.S1 + c.S5;
                }
                c.RA = mem.ReadU32((uint)(c.SP + 52));
                c.S6 = mem.ReadU32((uint)(c.SP + 48));
                c.S5 = mem.ReadU32((uint)(c.SP + 44));
                c.S4 = mem.ReadU32((uint)(c.SP + 40));
                c.S3 = mem.ReadU32((uint)(c.SP + 36));
                c.S2 = mem.ReadU32((uint)(c.SP + 32));
                c.S1 = mem.ReadU32((uint)(c.SP + 28));
                c.S0 = mem.ReadU32((uint)(c.SP + 24));
                c.SP = c.SP + 56;
            }
        }

        /// <summary>
        /// Works as a two-phase per-frame update keyed on the halfword at +44. The first call sets
        /// up fields from tables indexed by +148 and +48, sets +44 to 1 and returns. Later calls
        /// count frames at +82, subtract the word at +12 from the word at +4, advance +86 every
        /// second frame, and call 0x801B72C8 once +82 passes a limit read from a halfword table
        /// indexed by +48.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BB500_rno3(CpuContext c, IMemory m) {
            {
                var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
                c.SP -= 24;
                c.A2 = c.A0;
                mem.WriteU32((uint)(c.SP + 16), c.RA);
                c.V0 = mem.ReadU16((uint)(c.A2 + 44));
                // A nonzero +44 means setup has already run.
                if (c.V0 != 0) {
                    c.A0 = 0x0C000000;
                }
                else {
                    c.A0 = 0x0C000000;
                    c.A0 = c.A0 | 0x00002000;
                    c.V0 = mem.ReadU8((uint)(c.A2 + 148));
                    c.V1 = mem.ReadU16((uint)(c.A2 + 44));
                    c.V0 = c.V0 << 2;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    // +148 times 4 selects the word stored at +12, which later calls subtract from
                    // +4 each frame.
                    c.A1 = mem.ReadU32((uint)(c.At + 6876));
                    c.V1 = c.V1 + 1;
                    mem.WriteU32((uint)(c.A2 + 52), c.A0);
                    c.A0 = mem.ReadU16((uint)(c.A2 + 48));
                    c.V0 = 33173;
                    mem.WriteU16((uint)(c.A2 + 22), (ushort)c.V0);
                    c.V0 = 2;
                    mem.WriteU16((uint)(c.A2 + 84), (ushort)c.V0);
                    mem.WriteU32((uint)(c.A2 + 12), c.A1);
                    c.At = 2149056512;
                    c.At = c.At + c.A0;
                    // +48 is used unscaled here, so this table's entries are one byte apart.
                    c.A0 = mem.ReadU8((uint)(c.At + 6900));
                    c.V0 = 16;
                    mem.WriteU8((uint)(c.A2 + 24), (byte)c.V0);
                    // +44 goes from 0 to 1, so the next call takes the counting path.
                    mem.WriteU16((uint)(c.A2 + 44), (ushort)c.V1);
                    mem.WriteU16((uint)(c.A2 + 86), (ushort)c.A0);
                    goto L_801BB600;
                }
                c.V0 = mem.ReadU16((uint)(c.A2 + 82));
                c.A0 = mem.ReadU32((uint)(c.A2 + 12));
                c.V0 = c.V0 + 1;
                // The counter is incremented before its parity is tested.
                mem.WriteU16((uint)(c.A2 + 82), (ushort)c.V0);
                c.V0 = mem.ReadU32((uint)(c.A2 + 4));
                c.V1 = mem.ReadU16((uint)(c.A2 + 82));
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 1;
                // Both branches store +4; only even counts advance +86, so counter 1 leaves +86
                // alone and counter 2 moves it by one.
                if (c.V1 != 0) {
                    mem.WriteU32((uint)(c.A2 + 4), c.V0);
                }
                else {
                    mem.WriteU32((uint)(c.A2 + 4), c.V0);
                    c.V0 = mem.ReadU16((uint)(c.A2 + 86));
                    c.V0 = c.V0 + 1;
                    mem.WriteU16((uint)(c.A2 + 86), (ushort)c.V0);
                }
                c.V0 = mem.ReadU16((uint)(c.A2 + 48));
                // The counter is sign-extended and the table limit zero-extended, then both are
                // compared as signed.
                c.V1 = (uint)(short)mem.ReadU16((uint)(c.A2 + 82));
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16((uint)(c.At + 6904));
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                // Fires when the limit is below the counter: a limit of 20 triggers at 21 and on
                // every later call that gets here.
                if (c.V0 != 0) {
                    c.A0 = c.A2;
                    c.RA = 0x801BB5E0;
                    Dispatcher.Call(c, m, 0x801B72C8);
                }
                L_801BB600:
                c.RA = mem.ReadU32((uint)(c.SP + 16));
                c.SP = c.SP + 24;
            }
        }

        /// <summary>
        /// Uses the same two-phase shape as func_801BB500, but setup picks values from tables
        /// indexed by +48 and the frame limit is fixed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityGreyPuff(CpuContext c, IMemory m) {
            {
                var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
                c.SP -= 24;
                c.A1 = c.A0;
                mem.WriteU32((uint)(c.SP + 16), c.RA);
                c.V0 = mem.ReadU16((uint)(c.A1 + 44));
                // A nonzero +44 means setup has already run.
                if (c.V0 != 0) {
                    c.V0 = 0x0C000000;
                }
                else {
                    c.V0 = 0x0C000000;
                    c.V0 = c.V0 | 0x00002000;
                    mem.WriteU32((uint)(c.A1 + 52), c.V0);
                    c.V0 = 33173;
                    mem.WriteU16((uint)(c.A1 + 22), (ushort)c.V0);
                    c.V0 = 5;
                    mem.WriteU16((uint)(c.A1 + 84), (ushort)c.V0);
                    c.V0 = 1;
                    mem.WriteU16((uint)(c.A1 + 86), (ushort)c.V0);
                    c.V0 = 16;
                    mem.WriteU8((uint)(c.A1 + 24), (byte)c.V0);
                    c.V0 = mem.ReadU16((uint)(c.A1 + 48));
                    c.V1 = 3;
                    mem.WriteU8((uint)(c.A1 + 25), (byte)c.V1);
                    c.V1 = mem.ReadU16((uint)(c.A1 + 48));
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    // +48 times 2 selects the halfword written to both +26 and +28.
                    c.V0 = mem.ReadU16((uint)(c.At + 6836));
                    c.V1 = c.V1 << 2;
                    mem.WriteU16((uint)(c.A1 + 26), (ushort)c.V0);
                    mem.WriteU16((uint)(c.A1 + 28), (ushort)c.V0);
                    c.V0 = mem.ReadU16((uint)(c.A1 + 44));
                    c.At = 2149056512;
                    c.At = c.At + c.V1;
                    // +48 times 4 selects the word stored at +12, which is subtracted from +4 on
                    // later calls.
                    c.V1 = mem.ReadU32((uint)(c.At + 6852));
                    c.V0 = c.V0 + 1;
                    // +44 goes to 1, so later calls take the counting path.
                    mem.WriteU16((uint)(c.A1 + 44), (ushort)c.V0);
                    mem.WriteU32((uint)(c.A1 + 12), c.V1);
                    goto L_801BB728;
                }
                c.V0 = mem.ReadU16((uint)(c.A1 + 82));
                c.A0 = mem.ReadU32((uint)(c.A1 + 12));
                c.V0 = c.V0 + 1;
                mem.WriteU16((uint)(c.A1 + 82), (ushort)c.V0);
                c.V0 = mem.ReadU32((uint)(c.A1 + 4));
                c.V1 = mem.ReadU16((uint)(c.A1 + 82));
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 1;
                // Both branches store +4; only even counts advance +86.
                if (c.V1 != 0) {
                    mem.WriteU32((uint)(c.A1 + 4), c.V0);
                }
                else {
                    mem.WriteU32((uint)(c.A1 + 4), c.V0);
                    c.V0 = mem.ReadU16((uint)(c.A1 + 86));
                    c.V0 = c.V0 + 1;
                    mem.WriteU16((uint)(c.A1 + 86), (ushort)c.V0);
                }
                c.V0 = (uint)(short)mem.ReadU16((uint)(c.A1 + 82));
                // The fixed limit: the call fires when the signed counter reaches 37, the 37th
                // call after setup.
                c.V0 = ((int)c.V0 < 37) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.A0 = c.A1;
                    c.RA = 0x801BB6D4;
                    Dispatcher.Call(c, m, 0x801B72C8);
                }
                L_801BB728:
                c.RA = mem.ReadU32((uint)(c.SP + 16));
                c.SP = c.SP + 24;
            }
        }

        /// <summary>
        /// Runs a state machine on +44: 0 does setup, 1 runs the per-frame step, and any other
        /// value returns at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityOlroxDrool(CpuContext c, IMemory m) {
            {
                var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
                c.SP -= 56;
                mem.WriteU32((uint)(c.SP + 44), c.S1);
                c.S1 = c.A0;
                mem.WriteU32((uint)(c.SP + 48), c.RA);
                mem.WriteU32((uint)(c.SP + 40), c.S0);
                c.V1 = mem.ReadU16((uint)(c.S1 + 44));
                if (c.V1 == 0) {
                    c.V0 = 1;
                }
                else {
                    c.V0 = 1;
                    if (c.V1 != c.V0) {
                        goto L1;
                    }
                    goto L0;
                }
                // RNO3_InitializeEntity gets a constant address in A0.
                c.A0 = 0x80080000;
                c.A0 = c.A0 + 2276;
                c.RA = 0x801BB728;
                RNO3_InitializeEntity(c, m);
                c.A0 = 2;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((uint)(c.V0 - 14408));
                c.A1 = 1;
                c.RA = 0x801BB740;
                // Makes an indirect call through a pointer stored at a global, with A0 2 and A1 1;
                // the low 16 bits of the result, sign-extended, are used as an index.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                // A result of -1 ends setup early, leaving +100, +124 and +52 untouched.
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto L1;
                }
                // Shifts and adds give index times 52 (3x, 12x, 13x, 52x), so index 2 selects the
                // record 104 bytes past the base.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.S0 = c.V0 + c.V1;
                c.V0 = mem.ReadU32((uint)(c.S1 + 52));
                c.V1 = 8388608;
                // The index is kept at +100 for the indirect call made later, the record pointer
                // at +124, and +60 is cleared.
                mem.WriteU32((uint)(c.S1 + 100), c.A0);
                mem.WriteU16((uint)(c.S1 + 60), 0);
                mem.WriteU32((uint)(c.S1 + 124), c.S0);
                c.V0 = c.V0 | c.V1;
                // The flag bit 0x800000 is ORed into +52 either way; the chain is walked only for
                // a nonzero pointer.
                if (c.S0 == 0) {
                    mem.WriteU32((uint)(c.S1 + 52), c.V0);
                    goto L1;
                }
                mem.WriteU32((uint)(c.S1 + 52), c.V0);
                c.A0 = 64;
                c.A2 = 255;
                c.A1 = 16;
                // Follows the chain through the word at +0 of each record until it is zero; every
                // record gets the entity's +2 at +8 and +20, its +6 at +10 and +22, fixed bytes,
                // 55 ORed into +50, and the entity's +36 plus one at +38.
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16((uint)(c.S1 + 2));
                    mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
                    mem.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
                    c.V0 = mem.ReadU16((uint)(c.S1 + 6));
                    mem.WriteU8((uint)(c.S0 + 4), (byte)c.A0);
                    mem.WriteU8((uint)(c.S0 + 16), 0);
                    mem.WriteU8((uint)(c.S0 + 5), (byte)c.A0);
                    mem.WriteU8((uint)(c.S0 + 17), 0);
                    mem.WriteU8((uint)(c.S0 + 6), (byte)c.A2);
                    mem.WriteU8((uint)(c.S0 + 18), (byte)c.A1);
                    mem.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
                    mem.WriteU16((uint)(c.S0 + 10), (ushort)c.V0);
                    c.V0 = mem.ReadU16((uint)(c.S0 + 50));
                    c.V1 = mem.ReadU16((uint)(c.S1 + 36));
                    c.V0 = c.V0 | 55;
                    c.V1 = c.V1 + 1;
                    mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
                    mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V1);
                    c.S0 = mem.ReadU32((uint)(c.S0));
                } while (c.S0 != 0);
                goto L1;
                L0:
                c.S0 = mem.ReadU32((uint)(c.S1 + 124));
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6912;
                c.A1 = 0;
                c.RA = 0x801BB814;
                // Checks collision with a constant address in A0 and A1 0; only the low byte of
                // the result is tested.
                RNO3_CheckColliderOffsets(c, m);
                c.V0 = c.V0 & 255;
                if (c.V0 != 0) {
                    // While the check hits, the record's +22 grows by 2 each frame.
                    c.V0 = mem.ReadU16((uint)(c.S0 + 22));
                    c.V0 = c.V0 + 2;
                    mem.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
                    c.V0 = mem.ReadU16((uint)(c.S1 + 46));
                    // +46 acts as a latch, so the explosion child is spawned only on the first
                    // hit.
                    if (c.V0 != 0) {
                        c.A0 = c.S1;
                    }
                    else {
                        c.A0 = c.S1;
                        c.A1 = 1;
                        c.V0 = 3;
                        c.A2 = 2;
                        c.A3 = 0;
                        mem.WriteU32((uint)(c.SP + 16), 0);
                        mem.WriteU32((uint)(c.SP + 20), c.V0);
                        mem.WriteU32((uint)(c.SP + 24), 0);
                        c.RA = 0x801BB860;
                        RNO3_EntityExplosionVariantsSpawner(c, m);
                        c.V0 = 1;
                        mem.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
                    }
                }
                else {
                    // Without a hit, +12 grows by 1024 per frame and is added to +4, so from +12 =
                    // 0 the word at +4 moves by 1024, then 2048, then 3072.
                    c.V0 = mem.ReadU32((uint)(c.S1 + 12));
                    c.V1 = mem.ReadU32((uint)(c.S1 + 4));
                    c.V0 = c.V0 + 1024;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU32((uint)(c.S1 + 12), c.V0);
                    mem.WriteU32((uint)(c.S1 + 4), c.V1);
                    // +10 still holds last frame's value here, because it is refreshed only below.
                    c.V0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 10));
                    c.V1 = (uint)(short)mem.ReadU16((uint)(c.S0 + 22));
                    c.A0 = c.V0;
                    c.V0 = c.V0 - c.V1;
                    // Keeps +22 within 8 of +10: with +10 = 100 and +22 = 80 the gap is 20, so +22
                    // becomes 92; gaps of 8 or less are left as they are.
                    c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = c.A0 - 8;
                    }
                    else {
                        c.V0 = c.A0 - 8;
                        mem.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
                    }
                }
                // The record's +8, +20 and +10 follow the entity each frame, but +22 is not reset,
                // so it trails behind.
                c.V0 = mem.ReadU16((uint)(c.S1 + 2));
                c.V1 = (uint)(short)mem.ReadU16((uint)(c.S0 + 22));
                mem.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
                c.V0 = mem.ReadU16((uint)(c.S1 + 2));
                mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
                c.V0 = mem.ReadU16((uint)(c.S1 + 6));
                mem.WriteU16((uint)(c.S0 + 10), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                // When the entity's signed +6 drops below the record's +22, the index saved at
                // +100 is passed to another indirect call, and then 0x801B72C8 is called with the
                // entity.
                if (c.V0 != 0) {
                    c.A0 = mem.ReadU32((uint)(c.S1 + 100));
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32((uint)(c.V0 - 14412));
                    c.RA = 0x801BB8F4;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = c.S1;
                    c.RA = 0x801BB8FC;
                    Dispatcher.Call(c, m, 0x801B72C8);
                }
                L1:
                c.RA = mem.ReadU32((uint)(c.SP + 48));
                c.S1 = mem.ReadU32((uint)(c.SP + 44));
                c.S0 = mem.ReadU32((uint)(c.SP + 40));
                c.SP = c.SP + 56;
            }
        }

        /// <summary>
        /// A0 points to two signed halfword offsets. After RNO3_FallEntity, the entity reached
        /// through a global pointer has its +8 added to +0 and its +12 added to +4, and a probe can
        /// adjust it further; V0 returns 1 or 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_UnkCollisionFunc5(CpuContext c, IMemory m) {
            {
                var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
                c.SP -= 64;
                mem.WriteU32((uint)(c.SP + 56), c.S0);
                mem.WriteU32((uint)(c.SP + 60), c.RA);
                c.S0 = c.A0;
                c.RA = 0x801BB928;
                RNO3_FallEntity(c, m);
                c.A1 = 2147942400;
                // The entity pointer comes from a global rather than from an argument.
                c.A1 = mem.ReadU32((uint)(c.A1 - 15432));
                c.V0 = mem.ReadU32((uint)(c.A1));
                c.V1 = mem.ReadU32((uint)(c.A1 + 8));
                c.V0 = c.V0 + c.V1;
                mem.WriteU32((uint)(c.A1), c.V0);
                c.V0 = mem.ReadU32((uint)(c.A1 + 4));
                c.V1 = mem.ReadU32((uint)(c.A1 + 12));
                c.A0 = mem.ReadU32((uint)(c.A1 + 12));
                c.V0 = c.V0 + c.V1;
                // A negative +12 returns 0 without probing.
                if ((int)c.A0 < 0) {
                    mem.WriteU32((uint)(c.A1 + 4), c.V0);
                }
                else {
                    mem.WriteU32((uint)(c.A1 + 4), c.V0);
                    // A2 points to a buffer at SP+16 that the indirect call fills; the probe point
                    // is the entity's +2 and +6 plus the two offsets, each sign-extended to 16
                    // bits.
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A0 = mem.ReadU16((uint)(c.A1 + 2));
                    c.A1 = mem.ReadU16((uint)(c.A1 + 6));
                    c.V0 = mem.ReadU16((uint)(c.S0));
                    c.V1 = mem.ReadU16((uint)(c.S0 + 2));
                    c.A0 = c.A0 + c.V0;
                    c.A1 = c.A1 + c.V1;
                    c.A0 = c.A0 << 16;
                    c.A1 = c.A1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32((uint)(c.V0 - 14404));
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x801BB9A0;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32((uint)(c.SP + 16));
                    c.V0 = c.V0 & 1;
                    // If bit 0 of the buffer's first word is clear, the result is 0.
                    if (c.V0 == 0) {
                        c.V0 = 0;
                        goto L_801BB998;
                    }
                    c.V0 = 0;
                    c.A0 = 2147942400;
                    // The entity pointer is read from the global again after the call.
                    c.A0 = mem.ReadU32((uint)(c.A0 - 15432));
                    // The halfword 24 bytes into the buffer is added to the entity's +6.
                    c.A1 = mem.ReadU16((uint)(c.SP + 40));
                    c.V0 = mem.ReadU16((uint)(c.A0 + 6));
                    c.V1 = mem.ReadU32((uint)(c.A0 + 12));
                    c.V0 = c.V0 + c.A1;
                    c.V1 = 0 - c.V1;
                    mem.WriteU16((uint)(c.A0 + 6), (ushort)c.V0);
                    // Adding the sign bit before the arithmetic shift halves the negated +12
                    // toward zero: 3 becomes -3, then -1.
                    c.V0 = c.V1 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = 4294901760;
                    // Returns 1 only when the new +12 is above -65536, which means the old +12 was
                    // below 0x20000: 0x10000 gives -0x8000 and 1, while 0x30000 gives -0x18000 and
                    // 0.
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    if (c.V0 == 0) {
                        mem.WriteU32((uint)(c.A0 + 12), c.V1);
                    }
                    else {
                        mem.WriteU32((uint)(c.A0 + 12), c.V1);
                        c.V0 = 1;
                        goto L_801BB998;
                    }
                }
                c.V0 = 0;
                L_801BB998:
                c.RA = mem.ReadU32((uint)(c.SP + 60));
                c.S0 = mem.ReadU32((uint)(c.SP + 56));
                c.SP = c.SP + 64;
            }
        }
    }
}
