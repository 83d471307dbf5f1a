/*
 * Entity routines that work on an emulated CPU context and guest memory. Each method takes
 * arguments in A0–A3 and caller stack slots, saves the registers it reuses in a frame cut from SP,
 * and returns any result in V0. The two spawners allocate children in a loop and fill in their
 * fields. The explosion spawner is also called from the drool routine when its collider check
 * succeeds. The explosion and puff handlers keep a step at +44: the first call sets up fields and
 * moves the step to 1, and later calls advance a counter at +82 until a limit destroys the entity.
 * The spawners' +148 and +48 values are later read as indexes into fixed tables, all at offsets
 * from one base address.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rbo3 {
        

        /// <summary>
        /// Spawns up to count children around the parent. A0 is the parent entity, A1 the count
        /// (low byte), A2 a value stored in each child's +48 (low byte), and A3 an offset added to
        /// the parent's +2 for the first child. Three caller stack slots give an offset added to
        /// the parent's +6, a base index byte, and a 16-bit step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariantsSpawner_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var ps = (ZalriVel.Runtime.Memory.PSMemory)m;
            // The frame is 64 bytes, so the caller's stack arguments at its SP+16, +20 and +24
            // appear here at SP+80, +84 and +88.
            c.SP -= 64u;
            c.V1 = ps.ReadU32(c.SP + 80u);
            // Each callee-saved register reused below is stored before it is overwritten and
            // reloaded from the same slot in the epilogue.
            ps.WriteU32(c.SP + 36u, c.S3);
            c.S3 = c.A0;
            ps.WriteU32(c.SP + 24u, c.S0);
            c.S0 = 0u;
            ps.WriteU32(c.SP + 40u, c.S4);
            c.S4 = c.A1;
            ps.WriteU32(c.SP + 52u, c.S7);
            ps.WriteU32(c.SP + 60u, c.RA);
            ps.WriteU32(c.SP + 56u, c.FP);
            ps.WriteU32(c.SP + 48u, c.S6);
            ps.WriteU32(c.SP + 44u, c.S5);
            ps.WriteU32(c.SP + 32u, c.S2);
            ps.WriteU32(c.SP + 28u, c.S1);
            c.V0 = ps.ReadU16(c.S3 + 6u);
            c.S2 = ps.ReadU8(c.SP + 84u);
            // FP holds the +6 value shared by every child: the parent's +6 plus the fifth
            // argument. It does not change inside the loop.
            c.FP = c.V0 + c.V1;
            c.V0 = ps.ReadU16(c.S3 + 2u);
            c.V1 = ps.ReadU32(c.SP + 88u);
            // A0 is the parent's +2 plus A3, and becomes the running +2 value S1 for the first
            // child.
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S4 & 255u;
            // The count is masked to 0–255, so this test only catches zero, which skips the loop
            // and spawns nothing.
            if ((int)c.V0 <= 0) {
                c.S7 = c.A2;
            } else {
                c.S7 = c.A2;
                c.S5 = 2148007936u;
                c.S5 = c.S5 - 22184u;
                // Shifting left and then arithmetic right by 16 sign-extends the low half of the
                // seventh argument: 0x0010 gives a step of 16, 0xFFF0 gives -16.
                c.V0 = c.V1 << 16;
                c.S6 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
            L_80196E90:
                Interrupts.Poll(c, m);
                // AllocEntity_rbo3 gets two bounds, the second 6016 bytes past the first, and
                // returns the child in V0, or zero when it finds none.
                c.A0 = c.S5;
                c.A1 = c.S5 + 6016u;
                c.RA = 2149164612u;
                AllocEntity_rbo3(c, m);
                c.A0 = c.V0;
                // On failure the field writes are skipped, but the counter and S1 still advance,
                // so later children keep their spacing.
                if (c.A0 == 0u) {
                    c.V0 = 20u;
                    goto L_80197008;
                }
                c.V0 = 20u;
                ps.WriteU16(c.A0 + 38u, (ushort)c.V0);
                c.V0 = 2149187584u;
                c.V0 = c.V0 - 22564u;
                ps.WriteU32(c.A0 + 40u, c.V0);
                c.V0 = c.S7 & 255u;
                ps.WriteU16(c.A0 + 48u, (ushort)c.V0);
                // The +148 byte is the base index plus the loop counter; with base 3 and three
                // children they get 3, 4 and 5.
                c.V0 = c.S2 + c.S0;
                ps.WriteU8(c.A0 + 148u, (byte)c.V0);
                c.V0 = c.S2 + c.S0;
                // The same sum, doubled, indexes a halfword table, so index 3 reads the entry 6
                // bytes past its start; the value goes to both +26 and +28.
                c.V0 = c.V0 << 1;
                ps.WriteU16(c.A0 + 2u, (ushort)c.S1);
                ps.WriteU16(c.A0 + 6u, (ushort)c.FP);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = ps.ReadU16(c.At + 4264u);
                c.V0 = 3u;
                ps.WriteU8(c.A0 + 25u, (byte)c.V0);
                ps.WriteU16(c.A0 + 26u, (ushort)c.V1);
                ps.WriteU16(c.A0 + 28u, (ushort)c.V1);
                c.V0 = ps.ReadU16(c.S3 + 36u);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.A0 + 36u, (ushort)c.V0);
            L_80197008:
                c.S0 = c.S0 + 1u;
                c.V0 = c.S4 & 255u;
                // Signed compare of the counter with the masked count. With count 3 the body runs
                // for S0 = 0, 1 and 2, and S1 ends three steps past its start.
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.S1 = c.S1 + c.S6;
                    goto L_80196E90;
                }
                c.S1 = c.S1 + c.S6;
            }
            c.RA = ps.ReadU32(c.SP + 60u);
            c.FP = ps.ReadU32(c.SP + 56u);
            c.S7 = ps.ReadU32(c.SP + 52u);
            c.S6 = ps.ReadU32(c.SP + 48u);
            c.S5 = ps.ReadU32(c.SP + 44u);
            c.S4 = ps.ReadU32(c.SP + 40u);
            c.S3 = ps.ReadU32(c.SP + 36u);
            c.S2 = ps.ReadU32(c.SP + 32u);
            c.S1 = ps.ReadU32(c.SP + 28u);
            c.S0 = ps.ReadU32(c.SP + 24u);
            c.SP = c.SP + 64;
            return;
        }

        /// <summary>
        /// Same loop as the explosion spawner, but with a 56-byte frame. The +6 offset is at SP+72
        /// and the 16-bit step at SP+80, and there is no base index byte. Each child gets 21 at
        /// +38, a fixed address at +40, and its own loop index at +48, which EntityGreyPuff_rbo3
        /// later reads as a table index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGreyPuffSpawner_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var ps = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 56u;
            c.V1 = ps.ReadU32(c.SP + 72u);
            ps.WriteU32(c.SP + 32u, c.S2);
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 24u, c.S0);
            ps.WriteU32(c.SP + 52u, c.RA);
            ps.WriteU32(c.SP + 48u, c.S6);
            ps.WriteU32(c.SP + 44u, c.S5);
            ps.WriteU32(c.SP + 40u, c.S4);
            ps.WriteU32(c.SP + 36u, c.S3);
            ps.WriteU32(c.SP + 28u, c.S1);
            c.V0 = ps.ReadU16(c.S2 + 6u);
            c.S3 = c.A1;
            c.S6 = c.V0 + c.V1;
            c.V0 = ps.ReadU16(c.S2 + 2u);
            c.V1 = ps.ReadU32(c.SP + 80u);
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S3 & 255u;
            if ((int)c.V0 <= 0) {
                c.S0 = 0u;
            } else {
                c.S0 = 0u;
                c.S4 = 2148007936u;
                c.S4 = c.S4 - 22184u;
                c.V0 = c.V1 << 16;
                c.S5 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
            L_80196F7C:
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016u;
                c.RA = 2149164900u;
                AllocEntity_rbo3(c, m);
                c.V1 = c.V0;
                // A failed allocation only skips the field writes; the index and position keep
                // advancing, so the +48 values of the children that were made can have gaps.
                if (c.V1 == 0u) {
                    c.V0 = 21u;
                    goto L_80197064;
                }
                c.V0 = 21u;
                ps.WriteU16(c.V1 + 38u, (ushort)c.V0);
                c.V0 = 2149187584u;
                c.V0 = c.V0 - 22324u;
                ps.WriteU32(c.V1 + 40u, c.V0);
                ps.WriteU16(c.V1 + 2u, (ushort)c.S1);
                ps.WriteU16(c.V1 + 6u, (ushort)c.S6);
                ps.WriteU16(c.V1 + 48u, (ushort)c.S0);
                c.V0 = ps.ReadU16(c.S2 + 36u);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.V1 + 36u, (ushort)c.V0);
            L_80197064:
                c.S0 = c.S0 + 1u;
                c.V0 = c.S3 & 255u;
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.S1 = c.S1 + c.S5;
                    goto L_80196F7C;
                }
                c.S1 = c.S1 + c.S5;
            }
            c.RA = ps.ReadU32(c.SP + 52u);
            c.S6 = ps.ReadU32(c.SP + 48u);
            c.S5 = ps.ReadU32(c.SP + 44u);
            c.S4 = ps.ReadU32(c.SP + 40u);
            c.S3 = ps.ReadU32(c.SP + 36u);
            c.S2 = ps.ReadU32(c.SP + 32u);
            c.S1 = ps.ReadU32(c.SP + 28u);
            c.S0 = ps.ReadU32(c.SP + 24u);
            c.SP = c.SP + 56;
            return;
        }

        /// <summary>
        /// Per-frame handler for a child made by the explosion spawner, with A0 as the entity. A
        /// zero at +44 runs setup; any other value runs the timed update.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariants_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var ps = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 24u;
            c.A2 = c.A0;
            ps.WriteU32(c.SP + 16u, c.RA);
            c.V0 = ps.ReadU16(c.A2 + 44u);
            if (c.V0 != 0u) {
                c.A0 = 201326592u;
            } else {
                // Setup writes a fixed flag word to +52, 33173 to +22, 2 to +84 and 16 to the +24
                // byte. It sets +44 to 1 so the next call takes the update path.
                c.A0 = 201326592u;
                c.A0 = c.A0 | 8192u;
                c.V0 = ps.ReadU8(c.A2 + 148u);
                c.V1 = ps.ReadU16(c.A2 + 44u);
                // The spawner's +148 byte times 4 indexes a word table; that word goes to +12 and
                // is subtracted from +4 on every update.
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A1 = ps.ReadU32(c.At + 4320u);
                c.V1 = c.V1 + 1u;
                ps.WriteU32(c.A2 + 52u, c.A0);
                c.A0 = ps.ReadU16(c.A2 + 48u);
                c.V0 = 33173u;
                ps.WriteU16(c.A2 + 22u, (ushort)c.V0);
                c.V0 = 2u;
                ps.WriteU16(c.A2 + 84u, (ushort)c.V0);
                ps.WriteU32(c.A2 + 12u, c.A1);
                c.At = 2149056512u;
                // +48 indexes a byte table unscaled, giving the starting +86 value.
                c.At = c.At + c.A0;
                c.A0 = ps.ReadU8(c.At + 4344u);
                c.V0 = 16u;
                ps.WriteU8(c.A2 + 24u, (byte)c.V0);
                ps.WriteU16(c.A2 + 44u, (ushort)c.V1);
                ps.WriteU16(c.A2 + 86u, (ushort)c.A0);
                goto L_801977CC;
            }
            // +82 counts updates. It is incremented before use, so it reads 1 on the first update.
            c.V0 = ps.ReadU16(c.A2 + 82u);
            c.A0 = ps.ReadU32(c.A2 + 12u);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.A2 + 82u, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.A2 + 4u);
            c.V1 = ps.ReadU16(c.A2 + 82u);
            c.V0 = c.V0 - c.A0;
            // The +4 subtraction happens on both branches. Only on even counter values (2, 4, 6,
            // ...) does +86 advance, so it moves once every two updates.
            c.V1 = c.V1 & 1u;
            if (c.V1 != 0u) {
                ps.WriteU32(c.A2 + 4u, c.V0);
            } else {
                ps.WriteU32(c.A2 + 4u, c.V0);
                c.V0 = ps.ReadU16(c.A2 + 86u);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.A2 + 86u, (ushort)c.V0);
            }
            c.V0 = ps.ReadU16(c.A2 + 48u);
            // The counter is sign-extended and compared with a halfword limit indexed by +48 times
            // 2. With a limit of 20, the entity is destroyed on the update where +82 becomes 21.
            c.V1 = (uint)(short)ps.ReadU16(c.A2 + 82u);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU16(c.At + 4348u);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = c.A2;
                c.RA = 2149165244u;
                DestroyEntity_rbo3(c, m);
            }
        L_801977CC:
            c.RA = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Per-frame handler for a grey puff spawner child, with the same two-phase shape as
        /// EntityExplosionVariants_rbo3 but a fixed lifetime.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGreyPuff_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var ps = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 24u;
            c.A1 = c.A0;
            ps.WriteU32(c.SP + 16u, c.RA);
            c.V0 = ps.ReadU16(c.A1 + 44u);
            if (c.V0 != 0u) {
                c.V0 = 201326592u;
            } else {
                // Setup writes the same +52 flags and +22 value, 5 to +84, 1 to +86, and 16 and 3
                // to the +24 and +25 bytes. It then marks +44 as 1.
                c.V0 = 201326592u;
                c.V0 = c.V0 | 8192u;
                ps.WriteU32(c.A1 + 52u, c.V0);
                c.V0 = 33173u;
                ps.WriteU16(c.A1 + 22u, (ushort)c.V0);
                c.V0 = 5u;
                ps.WriteU16(c.A1 + 84u, (ushort)c.V0);
                c.V0 = 1u;
                ps.WriteU16(c.A1 + 86u, (ushort)c.V0);
                c.V0 = 16u;
                ps.WriteU8(c.A1 + 24u, (byte)c.V0);
                c.V0 = ps.ReadU16(c.A1 + 48u);
                c.V1 = 3u;
                ps.WriteU8(c.A1 + 25u, (byte)c.V1);
                c.V1 = ps.ReadU16(c.A1 + 48u);
                // The loop index at +48 selects a halfword for both +26 and +28 (index times 2)
                // and a word for +12 (index times 4) from two tables.
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU16(c.At + 4280u);
                c.V1 = c.V1 << 2;
                ps.WriteU16(c.A1 + 26u, (ushort)c.V0);
                ps.WriteU16(c.A1 + 28u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.A1 + 44u);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V1 = ps.ReadU32(c.At + 4296u);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.A1 + 44u, (ushort)c.V0);
                ps.WriteU32(c.A1 + 12u, c.V1);
                goto L_801978F0;
            }
            c.V0 = ps.ReadU16(c.A1 + 82u);
            c.A0 = ps.ReadU32(c.A1 + 12u);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.A1 + 82u, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.A1 + 4u);
            c.V1 = ps.ReadU16(c.A1 + 82u);
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 & 1u;
            if (c.V1 != 0u) {
                ps.WriteU32(c.A1 + 4u, c.V0);
            } else {
                ps.WriteU32(c.A1 + 4u, c.V0);
                c.V0 = ps.ReadU16(c.A1 + 86u);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.A1 + 86u, (ushort)c.V0);
            }
            c.V0 = (uint)(short)ps.ReadU16(c.A1 + 82u);
            // This signed test keeps the entity while the counter is below 37, so it is destroyed
            // on the 37th update after setup.
            c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
            if (c.V0 == 0u) {
                c.A0 = c.A1;
                c.RA = 2149165488u;
                DestroyEntity_rbo3(c, m);
            }
        L_801978F0:
            c.RA = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Handler for the entity in A0, chosen by +44: 0 runs setup, 1 runs the per-frame update,
        /// and any other value returns at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityOlroxDrool_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var ps = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 56u;
            ps.WriteU32(c.SP + 44u, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 48u, c.RA);
            ps.WriteU32(c.SP + 40u, c.S0);
            c.V1 = ps.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) goto L_80197B64;
                goto L_80197A68;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1068u;
            c.RA = 2149165572u;
            InitializeEntity_rbo3(c, m);
            // A function pointer loaded from a fixed address is called with A0 = 2 and A1 = 1, and
            // its result is read as a signed 16-bit handle.
            c.A0 = 2;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149165596u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            // A handle of -1 ends setup here, before +100, +124 or the +52 flag are written.
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L_80197B64;
            }
            // The shift-and-add chain computes the handle times 52 (3a, then 12a, then 13a, then
            // 52a). Handle 2 gives offset 104 into a fixed region, and S0 is the record at that
            // offset.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = ps.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            // The handle is kept at +100 for the release call in the update step, and the record
            // pointer is kept at +124.
            ps.WriteU32(c.S1 + 100u, c.A0);
            ps.WriteU16(c.S1 + 60u, (ushort)0);
            ps.WriteU32(c.S1 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            // Bit 0x800000 is ORed into +52 on both branches; a zero record pointer skips the
            // chain setup.
            if (c.S0 == 0u) {
                ps.WriteU32(c.S1 + 52u, c.V0);
                goto L_80197B64;
            }
            ps.WriteU32(c.S1 + 52u, c.V0);
            c.A0 = 64u;
            c.A2 = 255u;
            c.A1 = 16u;
        // Walks records linked through the word at offset 0 until it reads zero. Each record gets
        // +8/+20 from the entity's +2 and +10/+22 from its +6, bytes 64, 64, 255 and 0, 0, 16,
        // bits 55 ORed into +50, and +38 set to the entity's +36 plus one.
        L_80197A18:
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU16(c.S1 + 2u);
            ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 6u);
            ps.WriteU8(c.S0 + 4u, (byte)c.A0);
            ps.WriteU8(c.S0 + 16u, (byte)0u);
            ps.WriteU8(c.S0 + 5u, (byte)c.A0);
            ps.WriteU8(c.S0 + 17u, (byte)0u);
            ps.WriteU8(c.S0 + 6u, (byte)c.A2);
            ps.WriteU8(c.S0 + 18u, (byte)c.A1);
            ps.WriteU16(c.S0 + 22u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 10u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 50u);
            c.V1 = ps.ReadU16(c.S1 + 36u);
            c.V0 = c.V0 | 55u;
            c.V1 = c.V1 + 1u;
            ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 38u, (ushort)c.V1);
            c.S0 = ps.ReadU32(c.S0);
            if (c.S0 != 0u) {
                goto L_80197A18;
            }
            goto L_80197B64;

        L_80197A68:
            c.S0 = ps.ReadU32(c.S1 + 124u);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4356u;
            c.A1 = 0u;
            c.RA = 2149165808u;
            CheckColliderOffsets_rbo3(c, m);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u) {
                c.V0 = ps.ReadU16(c.S0 + 22u);
                c.V0 = c.V0 + 2u;
                ps.WriteU16(c.S0 + 22u, (ushort)c.V0);
                // +46 latches after the first contact, so each entity spawns one explosion: count
                // 1, +48 value 2, no offsets, base index 3 and step 0.
                c.V0 = ps.ReadU16(c.S1 + 46u);
                if (c.V0 != 0u) {
                    c.A0 = c.S1;
                } else {
                    c.A0 = c.S1;
                    c.A1 = 1u;
                    c.V0 = 3u;
                    c.A2 = 2u;
                    c.A3 = 0u;
                    ps.WriteU32(c.SP + 16u, 0u);
                    ps.WriteU32(c.SP + 20u, c.V0);
                    ps.WriteU32(c.SP + 24u, 0u);
                    c.RA = 2149165884u;
                    EntityExplosionVariantsSpawner_rbo3(c, m);
                    c.V0 = 1u;
                    ps.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
            } else {
                // Without contact, +12 grows by 1024 each frame and is added to +4, so +4 changes
                // faster every frame.
                c.V0 = ps.ReadU32(c.S1 + 12u);
                c.V1 = ps.ReadU32(c.S1 + 4u);
                c.V0 = c.V0 + 1024u;
                c.V1 = c.V1 + c.V0;
                ps.WriteU32(c.S1 + 12u, c.V0);
                ps.WriteU32(c.S1 + 4u, c.V1);
                // If the record's +10 minus +22 (signed) is 9 or more, +22 is pulled to +10 minus
                // 8. For example, +10 = 100 and +22 = 90 gives +22 = 92; smaller gaps leave +22
                // alone.
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 10u);
                c.V1 = (uint)(short)ps.ReadU16(c.S0 + 22u);
                c.A0 = c.V0;
                c.V0 = c.V0 - c.V1;
                c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = c.A0 - 8;
                } else {
                    c.V0 = c.A0 - 8;
                    ps.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
            }
            // The record is re-anchored to the entity (+8/+20 from +2, +10 from +6), and the new
            // +10 is compared with the adjusted +22.
            c.V0 = ps.ReadU16(c.S1 + 2u);
            c.V1 = (uint)(short)ps.ReadU16(c.S0 + 22u);
            ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 2u);
            ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 6u);
            ps.WriteU16(c.S0 + 10u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            // Once +10 falls below +22, the handle from +100 goes to a second fixed function
            // pointer and the entity is destroyed.
            if (c.V0 != 0u) {
                c.A0 = ps.ReadU32(c.S1 + 100u);
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14412u);
                c.RA = 2149166032u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;
                c.RA = 2149166040u;
                DestroyEntity_rbo3(c, m);
            }
        L_80197B64:
            c.RA = ps.ReadU32(c.SP + 48u);
            c.S1 = ps.ReadU32(c.SP + 44u);
            c.S0 = ps.ReadU32(c.SP + 40u);
            c.SP = c.SP + 56;
            return;
        }

        /// <summary>
        /// Applies velocity to the entity reached through a fixed pointer and probes for a surface
        /// at the offset whose two halfwords are at A0. Returns a flag in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc5_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var ps = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 64u;
            ps.WriteU32(c.SP + 56u, c.S0);
            ps.WriteU32(c.SP + 60u, c.RA);
            c.S0 = c.A0;
            c.RA = 2149166084u;
            // FallEntity_rbo3 runs first; then +8 and +12 are added to +0 and +4.
            FallEntity_rbo3(c, m);
            c.A1 = 2147942400u;
            c.A1 = ps.ReadU32(c.A1 - 15432u);
            c.V0 = ps.ReadU32(c.A1);
            c.V1 = ps.ReadU32(c.A1 + 8u);
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.A1, c.V0);
            c.V0 = ps.ReadU32(c.A1 + 4u);
            c.V1 = ps.ReadU32(c.A1 + 12u);
            c.A0 = ps.ReadU32(c.A1 + 12u);
            c.V0 = c.V0 + c.V1;
            // A negative +12 returns 0 without probing.
            if ((int)c.A0 < 0) {
                ps.WriteU32(c.A1 + 4u, c.V0);
            } else {
                ps.WriteU32(c.A1 + 4u, c.V0);
                // The probe gets the sign-extended point (entity +2/+6 plus the A0 halfwords) in
                // A0/A1, A3 = 0, and A2 pointing at a buffer at SP+16. Bit 0 of the buffer's first
                // word reports a hit.
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = ps.ReadU16(c.A1 + 2u);
                c.A1 = ps.ReadU16(c.A1 + 6u);
                c.V0 = ps.ReadU16(c.S0);
                c.V1 = ps.ReadU16(c.S0 + 2u);
                c.A0 = c.A0 + c.V0;
                c.A1 = c.A1 + c.V1;
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14404u);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149166204u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    c.V0 = 0u;
                    goto L_80197D68;
                }
                c.V0 = 0u;
                c.A0 = 2147942400u;
                // The entity pointer is reloaded after the call, and the halfword at buffer offset
                // 24 (SP+40) is added to +6.
                c.A0 = ps.ReadU32(c.A0 - 15432u);
                c.A1 = ps.ReadU16(c.SP + 40u);
                c.V0 = ps.ReadU16(c.A0 + 6u);
                c.V1 = ps.ReadU32(c.A0 + 12u);
                c.V0 = c.V0 + c.A1;
                // +12 is negated and halved, rounding toward zero by adding the sign bit before
                // the arithmetic shift: 5 becomes -2, not -3.
                c.V1 = 0u - c.V1;
                ps.WriteU16(c.A0 + 6u, (ushort)c.V0);
                c.V0 = c.V1 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = 4294901760u;
                // Returns 1 only when the halved value is above -65536. For example, +12 = 0x10000
                // gives -32768 and returns 1, while 0x30000 gives -98304 and returns 0. The new
                // +12 is stored either way.
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u) {
                    ps.WriteU32(c.A0 + 12u, c.V1);
                } else {
                    ps.WriteU32(c.A0 + 12u, c.V1);
                    c.V0 = 1u;
                    goto L_80197D68;
                }
            }
            c.V0 = 0u;
        L_80197D68:
            c.RA = ps.ReadU32(c.SP + 60u);
            c.S0 = ps.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64;
            return;
        }
    }
}
