/*
 * Three entity routines run on an emulated CPU context: arguments arrive in A0–A3 and stack slots,
 * results leave in V0, and each routine makes a frame on c.SP, saves the S registers and RA it
 * overwrites, and restores them before returning. TE1_EntityOlroxDrool is a two-step entity: step
 * 0 sets it up, takes an index from an indirect call and seeds a chain of 52-byte records, and
 * step 1 moves either the entity or its first record each frame, destroying the entity once its +6
 * halfword drops below the record's +22. The two collision helpers both work on the object whose
 * address is stored at 2147942400 - 15764, stepping its words +0 and +4 by its velocity words +8
 * and +12. They probe through the function pointer stored at 2147745792 - 14664, which fills a
 * result buffer at SP+16. TE1_UnkCollisionFunc5 reports a halved bounce, and TE1_UnkCollisionFunc4
 * turns velocity onto the other axis by a direction code and returns a packed status byte.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;

namespace Recompiled {
    public static partial class SoTN_te1 {
        /// <summary>
        /// Entity routine for the object whose address arrives in A0, kept in S1 for the whole
        /// call. The halfword at +44 selects the step: 0 runs setup, 1 runs the per-frame update,
        /// and any other value returns at once. Words +100 and +124 link the two steps: setup
        /// stores the allocated index and the first record's address there, and the update step
        /// reads both back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_EntityOlroxDrool(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            // The frame is 56 bytes; SP+40..48 hold S0, S1 and RA, and SP+16..24 serve as the
            // stacked fifth to seventh arguments for the spawner call below.
            c.SP -= 56;
            memory.WriteU32((uint)(c.SP + 44), c.S1);
            c.S1 = c.A0;
            memory.WriteU32((uint)(c.SP + 48), c.RA);
            memory.WriteU32((uint)(c.SP + 40), c.S0);
            c.V1 = memory.ReadU16((uint)(c.S1 + 44));
            // Step 0 falls into the setup code below and step 1 jumps to L_Update; V0 = 1 is only
            // the comparison constant.
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 != c.V0) goto L_Exit;
                goto L_Update;
            }
            // Setup: TE1_InitializeEntity gets a fixed table address in A0, while S1 still holds
            // the entity.
            c.A0 = 2149056512 + 2408;
            c.RA = 0x801C7624;
            TE1_InitializeEntity(c, m);
            // Indirect call through the pointer stored at 2147745792 - 14668 with A0 = 2 and A1 =
            // 1. Its V0 is treated as a signed 16-bit index, and -1 ends setup with the entity
            // initialized but without records.
            c.A0 = 2;
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32((uint)(c.V0 - 14668));
            c.A1 = 1;
            c.RA = 0x801C763C;
            Dispatcher.Call(c, m, (uint)c.V0);
            // Sign-extends the low halfword, so 0xFFFF becomes uint.MaxValue and matches the -1
            // test.
            c.V0 = c.V0 << 16;
            c.A0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L_Exit;
            } else {
                // S0 = base + index * 52, built from shifts and adds: 2i + i = 3i, shifted to 12i,
                // plus i is 13i, shifted to 52i. For index 3 this gives base + 156.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + (uint)c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + (uint)c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 27292;
                c.S0 = c.V0 + (uint)c.V1;
                // Bit 23 (8388608) is ORed into the flag word at +52. The store is made on both
                // branches, so it happens even when the record address is zero.
                c.V0 = memory.ReadU32((uint)(c.S1 + 52));
                c.V1 = 8388608;
                // +100 keeps the index for the indirect call in the update step, +60 is cleared,
                // and +124 keeps the first record's address.
                memory.WriteU32((uint)(c.S1 + 100), c.A0);
                memory.WriteU16((uint)(c.S1 + 60), 0);
                memory.WriteU32((uint)(c.S1 + 124), c.S0);
                c.V0 = c.V0 | (uint)c.V1;
                // A zero record address skips the seeding loop.
                if (c.S0 == 0) {
                    memory.WriteU32((uint)(c.S1 + 52), c.V0);
                    goto L_Exit;
                } else {
                    memory.WriteU32((uint)(c.S1 + 52), c.V0);
                    // Byte values written into every record: 64, 255 and 16.
                    c.A0 = 64;
                    c.A2 = 255;
                    c.A1 = 16;
                // Walks the record chain through the link word at offset 0 until it reads zero,
                // and gives each record the same values. Entity halfword +2 goes to +8 and +20,
                // entity halfword +6 goes to +10 and +22, bytes +4/+5 = 64, +6 = 255, +16/+17 = 0,
                // +18 = 16, bits 55 are ORed into +50, and +38 = entity halfword +36 plus one.
                // Interrupts are polled once per pass.
                L_801923F0:
                    Interrupts.Poll(c, m);
                    c.V0 = memory.ReadU16((uint)(c.S1 + 2));
                    memory.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
                    memory.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
                    c.V0 = memory.ReadU16((uint)(c.S1 + 6));
                    memory.WriteU8((uint)(c.S0 + 4), (byte)c.A0);
                    memory.WriteU8((uint)(c.S0 + 16), 0);
                    memory.WriteU8((uint)(c.S0 + 5), (byte)c.A0);
                    memory.WriteU8((uint)(c.S0 + 17), 0);
                    memory.WriteU8((uint)(c.S0 + 6), (byte)c.A2);
                    memory.WriteU8((uint)(c.S0 + 18), (byte)c.A1);
                    memory.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
                    memory.WriteU16((uint)(c.S0 + 10), (ushort)c.V0);
                    c.V0 = memory.ReadU16((uint)(c.S0 + 50));
                    c.V1 = memory.ReadU16((uint)(c.S1 + 36));
                    c.V0 = c.V0 | 55;
                    c.V1 = c.V1 + 1;
                    memory.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
                    memory.WriteU16((uint)(c.S0 + 38), (ushort)c.V1);
                    // Follows the link; a zero link ends the loop.
                    c.S0 = memory.ReadU32((uint)c.S0);
                    if (c.S0 != 0) goto L_801923F0;
                    goto L_Exit;
                }
            }
            // Update step: only the first record, the one stored at +124, is touched here, not the
            // rest of the chain.
            L_Update:
            c.S0 = memory.ReadU32((uint)(c.S1 + 124));
            // Calls 0x801C6FE4 with a fixed address and A1 = 0. Only the low byte of its result is
            // tested, and it chooses between the two movement modes.
            c.A0 = 2149056512 + 6404;
            c.A1 = 0;
            c.RA = 0x801C7710;
            Dispatcher.Call(c, m, 0x801C6FE4);
            c.V0 = c.V0 & 255;
            // Nonzero: the record's +22 halfword grows by 2 per frame while the entity itself is
            // not moved.
            if (c.V0 != 0) {
                c.V0 = memory.ReadU16((uint)(c.S0 + 22));
                c.V0 = c.V0 + 2;
                memory.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
                // Halfword +46 makes the explosion spawn happen once: it is zero until the spawner
                // has run, then it is set to 1.
                c.V0 = memory.ReadU16((uint)(c.S1 + 46));
                if (c.V0 != 0) {
                    c.A0 = c.S1;
                } else {
                    // Spawner arguments are the entity in A0, A1 = 1, A2 = 2, A3 = 0, and stack
                    // slots SP+16 = 0, SP+20 = 3, SP+24 = 0.
                    c.A0 = c.S1;
                    c.A1 = 1;
                    c.V0 = 3;
                    c.A2 = 2;
                    c.A3 = 0;
                    memory.WriteU32((uint)(c.SP + 16), 0);
                    memory.WriteU32((uint)(c.SP + 20), (uint)c.V0);
                    memory.WriteU32((uint)(c.SP + 24), 0);
                    c.RA = 0x801C775C;
                    TE1_EntityExplosionVariantsSpawner(c, m);
                    c.V0 = 1;
                    memory.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
                }
            } else {
                // Zero: word +12 gains 1024 per frame and is then added to word +4, so +4 moves
                // with constant acceleration. Starting from +12 = 0 and +4 = 0, three frames give
                // +12 = 3072 and +4 = 1024 + 2048 + 3072 = 6144.
                c.V0 = memory.ReadU32((uint)(c.S1 + 12));
                c.V1 = memory.ReadU32((uint)(c.S1 + 4));
                c.V0 = c.V0 + 1024;
                c.V1 = c.V1 + (uint)c.V0;
                memory.WriteU32((uint)(c.S1 + 12), (uint)c.V0);
                memory.WriteU32((uint)(c.S1 + 4), (uint)c.V1);
                // Keeps record +22 within 8 of +10, where +10 is the value written on the previous
                // frame. If +10 - +22 is 9 or more (signed), +22 becomes +10 - 8. For +10 = 100
                // and +22 = 80 the gap is 20, so +22 is set to 92; a gap of 8 leaves +22
                // unchanged.
                c.V0 = (uint)(short)memory.ReadU16((uint)(c.S0 + 10));
                c.V1 = (uint)(short)memory.ReadU16((uint)(c.S0 + 22));
                c.A0 = c.V0;
                c.V0 = c.V0 - (uint)c.V1;
                c.V0 = unchecked((int)c.V0 < 9) ? 1U : 0U;
                if (c.V0 != 0) {
                    c.V0 = c.A0 - 8;
                } else {
                    c.V0 = c.A0 - 8;
                    memory.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
                }
            }
            // V1 holds the record's signed +22 from before the copies below, for the destroy test.
            c.V0 = memory.ReadU16((uint)(c.S1 + 2));
            c.V1 = (uint)(short)memory.ReadU16((uint)(c.S0 + 22));
            // Refreshes the record's +8, +20 and +10 from entity halfwords +2 and +6. +22 is not
            // refreshed, so it is the only record value that can drift away from the entity.
            memory.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
            c.V0 = memory.ReadU16((uint)(c.S1 + 2));
            memory.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
            c.V0 = memory.ReadU16((uint)(c.S1 + 6));
            memory.WriteU16((uint)(c.S0 + 10), (ushort)c.V0);
            // Signed 16-bit compare of entity +6 against record +22. When +6 is the smaller, the
            // index saved at +100 is passed to the function pointer stored at 2147745792 - 14672,
            // and then the entity goes to TE1_DestroyEntity. The indirect call comes first, so
            // +100 is read before the entity is destroyed.
            c.V0 = c.V0 << 16;
            c.V0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = unchecked((int)c.V0 < (int)c.V1) ? 1U : 0U;
            if (c.V0 != 0) {
                c.A0 = memory.ReadU32((uint)(c.S1 + 100));
                c.V0 = 2147745792;
                c.V0 = memory.ReadU32((uint)(c.V0 - 14672));
                c.RA = 0x801C77F0;
                Dispatcher.Call(c, m, (uint)c.V0);
                c.A0 = c.S1;
                c.RA = 0x801C77F8;
                TE1_DestroyEntity(c, m);
            }
            // Every path, including the early exits, comes here to restore S0, S1 and RA and pop
            // the 56-byte frame.
            L_Exit:
            c.RA = memory.ReadU32((uint)(c.SP + 48));
            c.S1 = memory.ReadU32((uint)(c.SP + 44));
            c.S0 = memory.ReadU32((uint)(c.SP + 40));
            c.SP += 56;
        }

        /// <summary>
        /// Steps the object stored at 2147942400 - 15764 by its velocity (+0 += +8, +4 += +12). If
        /// +12 is not negative, it probes at the object's halfwords +2 and +6 offset by the two
        /// halfwords at A0 and A0+2. V0 is 1 only when bit 0 of the probe result is set and the
        /// halved, reversed +12 is still above -65536; otherwise it is 0, including whenever +12 is
        /// negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_UnkCollisionFunc5(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP -= 64;
            memory.WriteU32((uint)(c.SP + 56), c.S0);
            memory.WriteU32((uint)(c.SP + 60), c.RA);
            c.S0 = c.A0;
            // The call to 0x801C3AC8 gets the caller's A0 unchanged; S0 keeps the offset pair
            // across it.
            c.RA = 0x801C7824;
            Dispatcher.Call(c, m, 0x801C3AC8);
            c.A1 = 2147942400;
            c.A1 = memory.ReadU32((uint)(c.A1 - 15764));
            c.V0 = memory.ReadU32((uint)(c.A1 + 0));
            c.V1 = memory.ReadU32((uint)(c.A1 + 8));
            c.V0 = c.V0 + (uint)c.V1;
            memory.WriteU32((uint)(c.A1 + 0), (uint)c.V0);
            c.V0 = memory.ReadU32((uint)(c.A1 + 4));
            c.V1 = memory.ReadU32((uint)(c.A1 + 12));
            c.A0 = memory.ReadU32((uint)(c.A1 + 12));
            c.V0 = c.V0 + (uint)c.V1;
            // A negative +12 skips the probe and returns 0; the +4 store is made on both branches.
            if (unchecked((int)c.A0 < 0)) {
                memory.WriteU32((uint)(c.A1 + 4), (uint)c.V0);
            } else {
                memory.WriteU32((uint)(c.A1 + 4), (uint)c.V0);
                // Probe arguments: A0 and A1 are the sign-extended 16-bit sums of halfwords +2 and
                // +6 with the offsets at S0+0 and S0+2, A2 points at the buffer at SP+16, and A3 =
                // 0.
                c.A2 = (uint)(c.SP + 16);
                c.A3 = 0;
                c.A0 = memory.ReadU16((uint)(c.A1 + 2));
                c.A1 = memory.ReadU16((uint)(c.A1 + 6));
                c.V0 = memory.ReadU16((uint)(c.S0 + 0));
                c.V1 = memory.ReadU16((uint)(c.S0 + 2));
                c.A0 = c.A0 + (uint)c.V0;
                c.A1 = c.A1 + (uint)c.V1;
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.A0 = unchecked((uint)((int)c.A0 >> 16));
                c.V0 = 2147745792;
                c.V0 = memory.ReadU32((uint)(c.V0 - 14664));
                c.A1 = unchecked((uint)((int)c.A1 >> 16));
                c.RA = 0x801C789C;
                Dispatcher.Call(c, m, (uint)c.V0);
                // Bit 0 of the first buffer word says whether anything was hit; if it is clear,
                // the result is 0.
                c.V0 = memory.ReadU32((uint)(c.SP + 16));
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = 0;
                    goto L_80194A7C;
                } else {
                    c.V0 = 0;
                    c.A0 = 2147942400;
                    c.A0 = memory.ReadU32((uint)(c.A0 - 15764));
                    // On a hit, halfword +6 moves by the halfword the probe left at SP+40, which
                    // is buffer offset 24.
                    c.A1 = memory.ReadU16((uint)(c.SP + 40));
                    c.V0 = memory.ReadU16((uint)(c.A0 + 6));
                    c.V1 = memory.ReadU32((uint)(c.A0 + 12));
                    c.V0 = c.V0 + (uint)c.A1;
                    // Negates +12 and halves it with rounding toward zero: adding the sign bit
                    // before the arithmetic shift turns -7 into -3 rather than -4.
                    c.V1 = 0 - (uint)c.V1;
                    memory.WriteU16((uint)(c.A0 + 6), (ushort)c.V0);
                    c.V0 = c.V1 >> 31;
                    c.V1 = c.V1 + (uint)c.V0;
                    c.V1 = unchecked((uint)((int)c.V1 >> 1));
                    // 4294901760 is -65536 as a signed int. The new +12 is stored either way, and
                    // V0 = 1 only when it is above -65536. For example, +12 = 98304 becomes -49152
                    // and returns 1, while +12 = 196608 becomes -98304 and returns 0.
                    c.V0 = 4294901760;
                    c.V0 = unchecked((int)c.V0 < (int)c.V1) ? 1U : 0U;
                    if (c.V0 == 0) {
                        memory.WriteU32((uint)(c.A0 + 12), (uint)c.V1);
                    } else {
                        memory.WriteU32((uint)(c.A0 + 12), (uint)c.V1);
                        c.V0 = 1;
                        goto L_80194A7C;
                    }
                }
            }
            // Reached when +12 was negative.
            c.V0 = 0;
            L_80194A7C:
            c.RA = memory.ReadU32((uint)(c.SP + 60));
            c.S0 = memory.ReadU32((uint)(c.SP + 56));
            c.SP += 64;
        }

        /// <summary>
        /// Resolves a probe in one of four directions (A0 &amp; 3) for the object stored at
        /// 2147942400 - 15764 and turns its velocity onto the other axis. Directions 0 and 1 nudge
        /// halfword +6 and move the +8 velocity into +12; directions 2 and 3 nudge halfword +2 and
        /// move +12 into +8. V0 returns a byte that sums a code 0..3 in S0, S2 (128 when the first
        /// probe found nothing, 64 when both probes hit) and flag terms in S4 and S5 from the first
        /// probe's result halfword.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_UnkCollisionFunc4(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            // The frame is 88 bytes: SP+16 onward is the probe result buffer, and SP+56..80 save
            // S0–S5 and RA.
            c.SP -= 88;
            memory.WriteU32((uint)(c.SP + 56), c.S0);
            c.S0 = c.A0;
            memory.WriteU32((uint)(c.SP + 80), c.RA);
            memory.WriteU32((uint)(c.SP + 76), c.S5);
            memory.WriteU32((uint)(c.SP + 72), c.S4);
            memory.WriteU32((uint)(c.SP + 68), c.S3);
            memory.WriteU32((uint)(c.SP + 64), c.S2);
            memory.WriteU32((uint)(c.SP + 60), c.S1);
            c.RA = 0x801C7934;
            // func_801C3A98 runs before the probes; S0 holds the direction argument across it.
            func_801C3A98(c, m);
            // S1 (the probe flags), S2, S4 and S5 start at zero, so paths that skip a probe add
            // nothing for them.
            c.S2 = 0;
            c.S4 = 0;
            c.S5 = 0;
            // Dispatches on A0 & 3: 0, 2 and 3 jump to their labels, and 1 leaves this block and
            // continues after it.
            c.S0 = c.S0 & 3;
            c.V1 = c.S0 & 255;
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.S1 = 0;
            } else {
                c.S1 = 0;
                c.V0 = unchecked((int)c.V1 < 2) ? 1U : 0U;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A2 = (uint)(c.SP + 16);
                        goto L_Case0;
                    }
                    c.A2 = (uint)(c.SP + 16);
                    c.V0 = c.S1 & 32768;
                    goto L_TestFlags;
                }
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    goto L_Case2;
                }
                c.V0 = 3;
                if (c.V1 == c.V0) {
                    c.A2 = (uint)(c.SP + 16);
                    goto L_Case3;
                }
                c.A2 = (uint)(c.SP + 16);
                c.V0 = c.S1 & 32768;
                goto L_TestFlags;
                L_Case0:
                c.A3 = 0;
                // S3 keeps the address of the probe's function-pointer slot, and the pointer is
                // reloaded from it before each of the two probes.
                c.V0 = 2147942400;
                c.V0 = memory.ReadU32((uint)(c.V0 - 15764));
                c.S3 = 2147745792;
                c.S3 = c.S3 - 14664;
                // Direction 0: halfword +6 is raised by 3 and stored before probing at (+2, +6).
                c.A1 = memory.ReadU16((uint)(c.V0 + 6));
                c.A0 = unchecked((uint)(short)memory.ReadU16((uint)(c.V0 + 2)));
                c.A1 = c.A1 + 3;
                memory.WriteU16((uint)(c.V0 + 6), (ushort)c.A1);
                c.A1 = c.A1 << 16;
                c.V0 = memory.ReadU32((uint)c.S3);
                c.A1 = unchecked((uint)((int)c.A1 >> 16));
                c.RA = 0x801C79C4;
                Dispatcher.Call(c, m, (uint)c.V0);
                c.V0 = memory.ReadU32((uint)(c.SP + 16));
                // A zero first buffer word means nothing was hit, which leads to the free path
                // after this block.
                if (c.V0 == 0) {
                    c.A2 = (uint)(c.SP + 16);
                } else {
                    c.A2 = (uint)(c.SP + 16);
                    c.A3 = 0;
                    c.V0 = 2147942400;
                    c.V0 = memory.ReadU32((uint)(c.V0 - 15764));
                    // S1 keeps the first probe's result halfword for the flag terms at the end.
                    // Halfword +6 is then moved by the buffer halfword at SP+40, and a second
                    // probe runs at the new value minus 4 and tests bit 1 (value 2).
                    c.S1 = memory.ReadU16((uint)(c.SP + 16));
                    c.V1 = memory.ReadU16((uint)(c.SP + 40));
                    c.A1 = memory.ReadU16((uint)(c.V0 + 6));
                    c.A0 = unchecked((uint)(short)memory.ReadU16((uint)(c.V0 + 2)));
                    c.A1 = c.A1 + (uint)c.V1;
                    memory.WriteU16((uint)(c.V0 + 6), (ushort)c.A1);
                    c.A1 = c.A1 - 4;
                    c.A1 = c.A1 << 16;
                    c.V0 = memory.ReadU32((uint)c.S3);
                    c.A1 = unchecked((uint)((int)c.A1 >> 16));
                    c.RA = 0x801C7A10;
                    Dispatcher.Call(c, m, (uint)c.V0);
                    c.V0 = memory.ReadU32((uint)(c.SP + 16));
                    c.V0 = c.V0 & 2;
                    // Without that bit the velocity is left alone, and the result is only the
                    // direction plus flag terms, because S2 is still 0.
                    if (c.V0 == 0) {
                        c.V0 = c.S1 & 32768;
                        goto L_TestFlags;
                    }
                    // Both probes hit: S2 = 64, +12 becomes -|+8| and +8 is cleared. For +8 > 0
                    // the code jumps straight to the negating store (S0 = 2). For +8 <= 0 it first
                    // negates +8 in memory (S0 = 3) and the shared tail negates it back, so both
                    // +8 = -5 and +8 = 5 give +12 = -5.
                    c.V0 = c.S1 & 32768;
                    c.V1 = 2147942400;
                    c.V1 = memory.ReadU32((uint)(c.V1 - 15764));
                    c.V0 = memory.ReadU32((uint)(c.V1 + 8));
                    if (unchecked((int)c.V0 <= 0)) {
                        c.S2 = 64;
                    } else {
                        c.S2 = 64;
                        c.S0 = 2;
                        goto L_NegateXToYStore;
                    }
                    c.S0 = 3;
                    c.V0 = 0 - (uint)c.V0;
                    memory.WriteU32((uint)(c.V1 + 8), (uint)c.V0);
                    goto L_NegateXToY;
                }
                // Free path for direction 0: +0 is stepped back by +8, S2 = 128, and +12 becomes
                // |+8| through L_MoveXToY; S0 is 3 for +8 > 0 and 2 otherwise.
                c.A0 = 2147942400;
                c.A0 = memory.ReadU32((uint)(c.A0 - 15764));
                c.S2 = 128;
                c.V0 = memory.ReadU32((uint)(c.A0 + 0));
                c.V1 = memory.ReadU32((uint)(c.A0 + 8));
                c.A1 = memory.ReadU32((uint)(c.A0 + 8));
                c.V0 = c.V0 - (uint)c.V1;
                if (unchecked((int)c.A1 <= 0)) {
                    memory.WriteU32((uint)(c.A0 + 0), (uint)c.V0);
                } else {
                    memory.WriteU32((uint)(c.A0 + 0), (uint)c.V0);
                    c.S0 = 3;
                    goto L_MoveXToY;
                }
                c.S0 = 2;
                c.V0 = 0 - (uint)c.A1;
                memory.WriteU32((uint)(c.A0 + 8), (uint)c.V0);
                goto L_MoveXToY;
            }
            // Direction 1 mirrors direction 0 with the nudge reversed. Halfword +6 goes down by 3,
            // a hit adds the buffer halfword at SP+48 and probes at the new value plus 4, and the
            // velocity signs swap: free gives +12 = -|+8| and a double hit gives +12 = |+8|.
            c.A2 = (uint)(c.SP + 16);
            c.A3 = 0;
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32((uint)(c.V0 - 15764));
            c.S3 = 2147745792;
            c.S3 = c.S3 - 14664;
            c.A1 = memory.ReadU16((uint)(c.V0 + 6));
            c.A0 = unchecked((uint)(short)memory.ReadU16((uint)(c.V0 + 2)));
            c.A1 = c.A1 - 3;
            memory.WriteU16((uint)(c.V0 + 6), (ushort)c.A1);
            c.A1 = c.A1 << 16;
            c.V0 = memory.ReadU32((uint)c.S3);
            c.A1 = unchecked((uint)((int)c.A1 >> 16));
            c.RA = 0x801C7AD0;
            Dispatcher.Call(c, m, (uint)c.V0);
            c.V0 = memory.ReadU32((uint)(c.SP + 16));
            if (c.V0 == 0) {
                c.A2 = (uint)(c.SP + 16);
                goto L_Case1Free;
            }
            c.A2 = (uint)(c.SP + 16);
            c.A3 = 0;
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32((uint)(c.V0 - 15764));
            c.S1 = memory.ReadU16((uint)(c.SP + 16));
            c.V1 = memory.ReadU16((uint)(c.SP + 48));
            c.A1 = memory.ReadU16((uint)(c.V0 + 6));
            c.A0 = unchecked((uint)(short)memory.ReadU16((uint)(c.V0 + 2)));
            c.A1 = c.A1 + (uint)c.V1;
            memory.WriteU16((uint)(c.V0 + 6), (ushort)c.A1);
            c.A1 = c.A1 + 4;
            c.A1 = c.A1 << 16;
            c.V0 = memory.ReadU32((uint)c.S3);
            c.A1 = unchecked((uint)((int)c.A1 >> 16));
            c.RA = 0x801C7B1C;
            Dispatcher.Call(c, m, (uint)c.V0);
            c.V0 = memory.ReadU32((uint)(c.SP + 16));
            c.V0 = c.V0 & 2;
            if (c.V0 == 0) {
                c.V0 = c.S1 & 32768;
                goto L_TestFlags;
            }
            c.V0 = c.S1 & 32768;
            c.V1 = 2147942400;
            c.V1 = memory.ReadU32((uint)(c.V1 - 15764));
            c.V0 = memory.ReadU32((uint)(c.V1 + 8));
            if (unchecked((int)c.V0 <= 0)) {
                c.S2 = 64;
            } else {
                c.S2 = 64;
                c.S0 = 2;
                goto L_MoveXToY;
            }
            c.S0 = 3;
            c.V0 = 0 - (uint)c.V0;
            memory.WriteU32((uint)(c.V1 + 8), (uint)c.V0);
            // L_MoveXToY copies +8 into +12 unchanged and clears +8; each path into it has already
            // set the sign.
            L_MoveXToY:
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32((uint)(c.V0 - 15764));
            c.V1 = memory.ReadU32((uint)(c.V0 + 8));
            memory.WriteU32((uint)(c.V0 + 8), 0);
            memory.WriteU32((uint)(c.V0 + 12), (uint)c.V1);
            goto L_CheckFlags;
            // Free path for direction 1: +0 is stepped back by +8 and S2 = 128. For +8 <= 0, +8 is
            // negated first (S0 = 2); for +8 > 0 the code goes straight on (S0 = 3). L_NegateXToY
            // then gives +12 = -|+8| in both cases.
            L_Case1Free:
            c.A0 = 2147942400;
            c.A0 = memory.ReadU32((uint)(c.A0 - 15764));
            c.S2 = 128;
            c.V0 = memory.ReadU32((uint)(c.A0 + 0));
            c.V1 = memory.ReadU32((uint)(c.A0 + 8));
            c.A1 = memory.ReadU32((uint)(c.A0 + 8));
            c.V0 = c.V0 - (uint)c.V1;
            if (unchecked((int)c.A1 <= 0)) {
                memory.WriteU32((uint)(c.A0 + 0), (uint)c.V0);
            } else {
                memory.WriteU32((uint)(c.A0 + 0), (uint)c.V0);
                c.S0 = 3;
                goto L_NegateXToY;
            }
            c.S0 = 2;
            c.V0 = 0 - (uint)c.A1;
            memory.WriteU32((uint)(c.A0 + 8), (uint)c.V0);
            // L_NegateXToY loads +8. L_NegateXToYStore, entered with V1 = object and V0 = velocity
            // already set, writes +12 = -V0 and clears +8.
            L_NegateXToY:
            c.V1 = 2147942400;
            c.V1 = memory.ReadU32((uint)(c.V1 - 15764));
            c.V0 = memory.ReadU32((uint)(c.V1 + 8));
            L_NegateXToYStore:
            memory.WriteU32((uint)(c.V1 + 8), 0);
            c.V0 = 0 - (uint)c.V0;
            memory.WriteU32((uint)(c.V1 + 12), (uint)c.V0);
            goto L_CheckFlags;
            // Direction 2 works on the other axis: halfword +2 is raised by 3 and probed at (+2,
            // +6). A hit adds the buffer halfword at SP+36, probes at the new value minus 4 and
            // tests bit 0.
            L_Case2:
            c.A2 = (uint)(c.SP + 16);
            c.A3 = 0;
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32((uint)(c.V0 - 15764));
            c.S3 = 2147745792;
            c.S3 = c.S3 - 14664;
            c.A0 = memory.ReadU16((uint)(c.V0 + 2));
            c.A1 = unchecked((uint)(short)memory.ReadU16((uint)(c.V0 + 6)));
            c.A0 = c.A0 + 3;
            memory.WriteU16((uint)(c.V0 + 2), (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = memory.ReadU32((uint)c.S3);
            c.A0 = unchecked((uint)((int)c.A0 >> 16));
            c.RA = 0x801C7C10;
            Dispatcher.Call(c, m, (uint)c.V0);
            c.V0 = memory.ReadU32((uint)(c.SP + 16));
            if (c.V0 == 0) {
                c.A2 = (uint)(c.SP + 16);
            } else {
                c.A2 = (uint)(c.SP + 16);
                c.A3 = 0;
                c.V0 = 2147942400;
                c.V0 = memory.ReadU32((uint)(c.V0 - 15764));
                c.S1 = memory.ReadU16((uint)(c.SP + 16));
                c.V1 = memory.ReadU16((uint)(c.SP + 36));
                c.A0 = memory.ReadU16((uint)(c.V0 + 2));
                c.A1 = unchecked((uint)(short)memory.ReadU16((uint)(c.V0 + 6)));
                c.A0 = c.A0 + (uint)c.V1;
                memory.WriteU16((uint)(c.V0 + 2), (ushort)c.A0);
                c.A0 = c.A0 - 4;
                c.A0 = c.A0 << 16;
                c.V0 = memory.ReadU32((uint)c.S3);
                c.A0 = unchecked((uint)((int)c.A0 >> 16));
                c.RA = 0x801C7C5C;
                Dispatcher.Call(c, m, (uint)c.V0);
                c.V0 = memory.ReadU32((uint)(c.SP + 16));
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = c.S1 & 32768;
                    goto L_TestFlags;
                }
                // Both probes hit: S2 = 64, +8 becomes -|+12| and +12 is cleared; S0 = 0 for +12 >
                // 0 and 1 otherwise.
                c.V0 = c.S1 & 32768;
                c.V1 = 2147942400;
                c.V1 = memory.ReadU32((uint)(c.V1 - 15764));
                c.V0 = memory.ReadU32((uint)(c.V1 + 12));
                if (unchecked((int)c.V0 <= 0)) {
                    c.S2 = 64;
                } else {
                    c.S2 = 64;
                    c.S0 = 0;
                    goto L_NegateYToXStore;
                }
                c.S0 = 1;
                c.V0 = 0 - (uint)c.V0;
                memory.WriteU32((uint)(c.V1 + 12), (uint)c.V0);
                goto L_NegateYToX;
            }
            // Free path for direction 2: +4 is stepped back by +12, S2 = 128, and +8 becomes
            // |+12|; S0 = 1 for +12 > 0 and 0 otherwise.
            c.A0 = 2147942400;
            c.A0 = memory.ReadU32((uint)(c.A0 - 15764));
            c.S2 = 128;
            c.V0 = memory.ReadU32((uint)(c.A0 + 4));
            c.V1 = memory.ReadU32((uint)(c.A0 + 12));
            c.A1 = memory.ReadU32((uint)(c.A0 + 12));
            c.V0 = c.V0 - (uint)c.V1;
            if (unchecked((int)c.A1 <= 0)) {
                memory.WriteU32((uint)(c.A0 + 4), (uint)c.V0);
            } else {
                memory.WriteU32((uint)(c.A0 + 4), (uint)c.V0);
                c.S0 = 1;
                goto L_MoveYToX;
            }
            c.S0 = 0;
            c.V0 = 0 - (uint)c.A1;
            memory.WriteU32((uint)(c.A0 + 12), (uint)c.V0);
            goto L_MoveYToX;
            // Direction 3 mirrors direction 2. Halfword +2 is lowered by 3, a hit adds the buffer
            // halfword at SP+44 and probes at the new value plus 4, and the signs swap: a double
            // hit gives +8 = |+12| and free gives +8 = -|+12|.
            L_Case3:
            c.A3 = 0;
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32((uint)(c.V0 - 15764));
            c.S3 = 2147745792;
            c.S3 = c.S3 - 14664;
            c.A0 = memory.ReadU16((uint)(c.V0 + 2));
            c.A1 = unchecked((uint)(short)memory.ReadU16((uint)(c.V0 + 6)));
            c.A0 = c.A0 - 3;
            memory.WriteU16((uint)(c.V0 + 2), (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = memory.ReadU32((uint)c.S3);
            c.A0 = unchecked((uint)((int)c.A0 >> 16));
            c.RA = 0x801C7D18;
            Dispatcher.Call(c, m, (uint)c.V0);
            c.V0 = memory.ReadU32((uint)(c.SP + 16));
            if (c.V0 == 0) {
                c.A2 = (uint)(c.SP + 16);
                goto L_Case3Free;
            }
            c.A2 = (uint)(c.SP + 16);
            c.A3 = 0;
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32((uint)(c.V0 - 15764));
            c.S1 = memory.ReadU16((uint)(c.SP + 16));
            c.V1 = memory.ReadU16((uint)(c.SP + 44));
            c.A0 = memory.ReadU16((uint)(c.V0 + 2));
            c.A1 = unchecked((uint)(short)memory.ReadU16((uint)(c.V0 + 6)));
            c.A0 = c.A0 + (uint)c.V1;
            memory.WriteU16((uint)(c.V0 + 2), (ushort)c.A0);
            c.A0 = c.A0 + 4;
            c.A0 = c.A0 << 16;
            c.V0 = memory.ReadU32((uint)c.S3);
            c.A0 = unchecked((uint)((int)c.A0 >> 16));
            c.RA = 0x801C7D64;
            Dispatcher.Call(c, m, (uint)c.V0);
            c.V0 = memory.ReadU32((uint)(c.SP + 16));
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.V0 = c.S1 & 32768;
                goto L_TestFlags;
            }
            c.V0 = c.S1 & 32768;
            c.V1 = 2147942400;
            c.V1 = memory.ReadU32((uint)(c.V1 - 15764));
            c.V0 = memory.ReadU32((uint)(c.V1 + 12));
            if (unchecked((int)c.V0 <= 0)) {
                c.S2 = 64;
            } else {
                c.S2 = 64;
                c.S0 = 0;
                goto L_MoveYToX;
            }
            c.S0 = 1;
            c.V0 = 0 - (uint)c.V0;
            memory.WriteU32((uint)(c.V1 + 12), (uint)c.V0);
            // L_MoveYToX copies +12 into +8 unchanged and clears +12.
            L_MoveYToX:
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32((uint)(c.V0 - 15764));
            c.V1 = memory.ReadU32((uint)(c.V0 + 12));
            memory.WriteU32((uint)(c.V0 + 12), 0);
            memory.WriteU32((uint)(c.V0 + 8), (uint)c.V1);
            goto L_CheckFlags;
            L_Case3Free:
            c.A0 = 2147942400;
            c.A0 = memory.ReadU32((uint)(c.A0 - 15764));
            c.S2 = 128;
            c.V0 = memory.ReadU32((uint)(c.A0 + 4));
            c.V1 = memory.ReadU32((uint)(c.A0 + 12));
            c.A1 = memory.ReadU32((uint)(c.A0 + 12));
            c.V0 = c.V0 - (uint)c.V1;
            if (unchecked((int)c.A1 <= 0)) {
                memory.WriteU32((uint)(c.A0 + 4), (uint)c.V0);
            } else {
                memory.WriteU32((uint)(c.A0 + 4), (uint)c.V0);
                c.S0 = 1;
                goto L_NegateYToX;
            }
            c.S0 = 0;
            c.V0 = 0 - (uint)c.A1;
            memory.WriteU32((uint)(c.A0 + 12), (uint)c.V0);
            // L_NegateYToX loads +12; L_NegateYToXStore writes +8 = -V0 and clears +12.
            L_NegateYToX:
            c.V1 = 2147942400;
            c.V1 = memory.ReadU32((uint)(c.V1 - 15764));
            c.V0 = memory.ReadU32((uint)(c.V1 + 12));
            L_NegateYToXStore:
            memory.WriteU32((uint)(c.V1 + 12), 0);
            c.V0 = 0 - (uint)c.V0;
            memory.WriteU32((uint)(c.V1 + 8), (uint)c.V0);
            // Flag terms from S1 are tested in order, and later matches override earlier ones. S4
            // is 4 for bit 0x8000, 8 for 0x1000 and 12 for 0x2000; S5 is 32 for 0x800 and 16 for
            // 0x4000. When the first probe found nothing, S1 is still zero and both stay zero.
            L_CheckFlags:
            c.V0 = c.S1 & 32768;
            L_TestFlags:
            if (c.V0 == 0) {
                c.V0 = c.S1 & 4096;
            } else {
                c.V0 = c.S1 & 4096;
                c.S4 = 4;
            }
            if (c.V0 == 0) {
                c.V0 = c.S1 & 8192;
            } else {
                c.V0 = c.S1 & 8192;
                c.S4 = 8;
            }
            if (c.V0 == 0) {
                c.V0 = c.S1 & 2048;
            } else {
                c.V0 = c.S1 & 2048;
                c.S4 = 12;
            }
            if (c.V0 == 0) {
                c.V0 = c.S1 & 16384;
            } else {
                c.V0 = c.S1 & 16384;
                c.S5 = 32;
            }
            if (c.V0 == 0) {
                c.V0 = (uint)c.S0 + (uint)c.S2;
            } else {
                c.V0 = (uint)c.S0 + (uint)c.S2;
                c.S5 = 16;
            }
            // Result = S0 + S2 + S4 + S5, masked to a byte. Direction 0 with both probes hit, +8 =
            // 7 and S1 holding bits 0x8000 and 0x2000 gives 2 + 64 + 12 + 0 = 78. A free
            // direction-2 pass with +12 = -3 gives 0 + 128 = 128.
            c.V0 = (uint)c.S4 + (uint)c.V0;
            c.S0 = (uint)c.S5 + (uint)c.V0;
            c.V0 = c.S0 & 255;
            // Restores S0–S5 and RA and pops the 88-byte frame; V0 carries the result.
            c.RA = memory.ReadU32((uint)(c.SP + 80));
            c.S5 = memory.ReadU32((uint)(c.SP + 76));
            c.S4 = memory.ReadU32((uint)(c.SP + 72));
            c.S3 = memory.ReadU32((uint)(c.SP + 68));
            c.S2 = memory.ReadU32((uint)(c.SP + 64));
            c.S1 = memory.ReadU32((uint)(c.SP + 60));
            c.S0 = memory.ReadU32((uint)(c.SP + 56));
            c.SP += 88;
        }
    }
}
