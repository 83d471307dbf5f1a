/*
 * Runs two routines over emulated memory through a shared CPU register context: an entity updater
 * and a recursive four-corner subdivider. Each takes arguments in A0–A3, and the subdivider also
 * reads stack slots above the caller's SP. Each spills the saved registers it uses into a frame
 * carved below SP and reloads them, with SP, before returning. The entity updater keeps its entity
 * pointer in S1 across its helper calls. The subdivider returns a pointer in V0 and calls itself
 * with a smaller depth and a workspace pointer moved forward by 144 bytes.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_cat {
        /// <summary>
        /// Updates one entity whose address arrives in A0. While the halfword at offset 44 is zero,
        /// a setup block first initializes fields and derives the words at offsets 8 and 12 from an
        /// angle and a magnitude. Every call then may scale those words, calls MoveEntity_cat and
        /// AnimateEntity_cat, and destroys the entity when animation returns zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBigRedFireball_cat(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException if m is any other IMemory implementation.
            var memory = (PSMemory)m;
            // A 32-byte frame holds S0, S1 and RA at offsets 16, 20 and 24; the same slots are
            // reloaded at the end.
            c.SP -= 32;
            memory.WriteU32(c.SP + 20, c.S1);
            // S1 keeps the entity pointer because A0 is overwritten by every call's arguments.
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 24, c.RA);
            memory.WriteU32(c.SP + 16, c.S0);
            c.V0 = memory.ReadU16(c.S1 + 44);
            if (c.V0 == 0) {
                // A0 is built as a fixed base plus 4404 and passed to InitializeEntity_cat; the
                // entity itself stays in S1.
                c.A0 = 2149056512;
                c.A0 = c.A0 + 4404;
                // RA is loaded with a fixed value before each call; this method's own return
                // address survives because it was saved at SP+24.
                c.RA = 2149323156;
                InitializeEntity_cat(c, m);
                // Byte 24 is read after initialization, so the OR with 48 below keeps the other
                // bits already present at that point.
                c.V1 = memory.ReadU8(c.S1 + 24);
                c.V0 = 2;
                memory.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = 33206;
                memory.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = 112;
                memory.WriteU8(c.S1 + 108, (byte)c.V0);
                c.V0 = 192;
                memory.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.V0 = memory.ReadU8(c.S1 + 25);
                c.V1 = c.V1 | 48;
                memory.WriteU8(c.S1 + 24, (byte)c.V1);
                // Byte 132 selects how the angle in halfword 128 is adjusted: 1 goes to L1, 2 to
                // L0, and anything else goes straight to L2.
                c.V1 = memory.ReadU8(c.S1 + 132);
                c.V0 = c.V0 | 12;
                memory.WriteU8(c.S1 + 25, (byte)c.V0);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = 2;
                    goto L1;
                }
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    goto L0;
                }
                goto L2;
                // Mode 1 acts only when byte 133 is at least 4. It lowers that byte by 3, since
                // adding 253 wraps within the byte (5 becomes 2), and subtracts 2048 from the
                // angle; values 0–3 leave both unchanged.
                L1: ;
                c.V0 = memory.ReadU8(c.S1 + 133);
                c.V0 = (uint)((c.V0 < 4) ? 1 : 0);
                if (c.V0 != 0) {
                    goto L2;
                }
                c.V0 = memory.ReadU8(c.S1 + 133);
                c.V1 = memory.ReadU16(c.S1 + 128);
                c.V0 = c.V0 + 253;
                c.V1 = c.V1 - 2048;
                memory.WriteU8(c.S1 + 133, (byte)c.V0);
                memory.WriteU16(c.S1 + 128, (ushort)c.V1);
                goto L2;
                // Mode 2 adds byte133 * 192 to the angle, built as ((b << 1) + b) << 6; b = 2 adds
                // 384. Bits past 16 are dropped by the halfword store, and the angle is masked
                // later.
                L0: ;
                c.V0 = memory.ReadU8(c.S1 + 133);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = memory.ReadU16(c.S1 + 128);
                c.V1 = c.V1 << 6;
                c.V0 = c.V0 + c.V1;
                memory.WriteU16(c.S1 + 128, (ushort)c.V0);
                // The magnitude input is byte133 * 320, formed as ((b << 2) + b) << 6; b = 3 gives
                // 960.
                L2: ;
                c.V0 = memory.ReadU8(c.S1 + 133);
                // A0 is the fixed constant for the signed multiply below; only the high word HI of
                // the 64-bit product is used.
                c.A0 = 715784192;
                c.A0 = c.A0 | 43691;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 6;
                {
                    long mult_result = (long)(int)c.V1 * (long)(int)c.A0;
                    c.LO = (uint)mult_result;
                    c.HI = (uint)(mult_result >> 32);
                };
                c.V0 = memory.ReadU16(c.S1 + 128);
                // The angle is wrapped to 0–4095 and written to both halfword 128 and halfword 30.
                c.V0 = c.V0 & 4095;
                memory.WriteU16(c.S1 + 128, (ushort)c.V0);
                // The sign-extended wrapped angle is rsin's argument; because it is at most 4095
                // it stays non-negative.
                c.A0 = (uint)(short)memory.ReadU16(c.S1 + 128);
                // V1 takes the sign of b * 320, which is at most 81600, so it is 0 and the
                // subtraction at S0 leaves the shifted HI value unchanged.
                c.V1 = (uint)((int)c.V1 >> 31);
                memory.WriteU16(c.S1 + 30, (ushort)c.V0);
                // S0 holds the magnitude, so both trig results below are scaled by the same value.
                c.S0 = c.HI;
                c.S0 = (uint)((int)c.S0 >> 2);
                c.S0 = c.S0 - c.V1;
                c.RA = 2149323392;
                // rsin reads A0 and leaves its result in V0; the low 32 bits of S0 * V0 become the
                // word at offset 8.
                SoTN_main.rsin(c, m);
                {
                    long mult_result = (long)(int)c.S0 * (long)(int)c.V0;
                    c.LO = (uint)mult_result;
                    c.HI = (uint)(mult_result >> 32);
                };
                c.A0 = (uint)(short)memory.ReadU16(c.S1 + 128);
                c.V0 = c.LO;
                memory.WriteU32(c.S1 + 8, c.V0);
                c.RA = 2149323412;
                // rcos gets the same angle reloaded into A0, and its scaled result is negated
                // before being stored at offset 12; a product of 500 stores -500 (0xFFFFFE0C).
                SoTN_main.rcos(c, m);
                {
                    long mult_result = (long)(int)c.S0 * (long)(int)c.V0;
                    c.LO = (uint)mult_result;
                    c.HI = (uint)(mult_result >> 32);
                };
                c.V0 = c.LO;
                c.V0 = 0u - c.V0;
                memory.WriteU32(c.S1 + 12, c.V0);
            }
            // Runs on every call, including the setup call. When halfword 80 is 13 or more, the
            // words at offsets 8 and 12 are both multiplied by 3/4.
            c.V0 = memory.ReadU16(c.S1 + 80);
            c.V0 = (uint)((c.V0 < 13) ? 1 : 0);
            if (c.V0 == 0) {
                c.V1 = memory.ReadU32(c.S1 + 8);
                // Adding 3 before the arithmetic shift makes a negative value divide by 4 toward
                // zero. For -10 this gives -7 >> 2 = -2, then -6 after times 3; for +10 it gives
                // 2, then 6.
                if ((int)c.V1 < 0) {
                    c.V1 = c.V1 + 3;
                }
                c.V1 = (uint)((int)c.V1 >> 2);
                // Times 3 is formed as (x << 1) + x.
                c.V0 = c.V1 << 1;
                c.A0 = memory.ReadU32(c.S1 + 12);
                c.V0 = c.V0 + c.V1;
                // Both branches store the new word 8; only a negative word 12 gets the +3 bias
                // before its own shift.
                if ((int)c.A0 >= 0) {
                    memory.WriteU32(c.S1 + 8, c.V0);
                    goto L3;
                }
                memory.WriteU32(c.S1 + 8, c.V0);
                c.A0 = c.A0 + 3;
                L3: ;
                c.V1 = (uint)((int)c.A0 >> 2);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                memory.WriteU32(c.S1 + 12, c.V0);
            }
            c.RA = 2149323520;
            MoveEntity_cat(c, m);
            // AnimateEntity_cat gets a fixed base plus 8360 in A0 and the entity in A1; a zero in
            // V0 afterwards leads to DestroyEntity_cat with the entity in A0.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 8360;
            c.A1 = c.S1;
            c.RA = 2149323536;
            AnimateEntity_cat(c, m);
            if (c.V0 == 0) {
                c.A0 = c.S1;
                c.RA = 2149323552;
                DestroyEntity_cat(c, m);
            }
            // Undoes the prologue: S0, S1 and RA come back from their slots and the 32-byte frame
            // is released.
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Splits a four-corner record into a 3x3 grid of points and handles each of its four
        /// sub-quads. For each it calls RotTransPers4, then either recurses with depth minus one
        /// or, at depth 1, copies the finished 52-byte record into the next slot of a chain of
        /// output records. A0–A3 point at four 8-byte corner records; stack slots hold a 52-byte
        /// source record, the depth, the current output slot and a workspace. V0 returns the next
        /// output slot, or 0 when the slot passed in is null or the chain reaches a null link.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc1_cat(CpuContext c, IMemory m) {
            var memory = (PSMemory)m;
            // Stack arguments sit at offsets 144–156 of the new frame, the caller's SP+16 to
            // SP+28: 144 is the source record, 148 the depth, 152 the output slot and 156 the
            // workspace.
            c.SP -= 128;
            c.T0 = c.A0;
            c.T3 = memory.ReadU32(c.SP + 152);
            c.T4 = memory.ReadU32(c.SP + 156);
            c.T5 = memory.ReadU32(c.SP + 144);
            c.T1 = c.A1;
            memory.WriteU32(c.SP + 124, c.RA);
            memory.WriteU32(c.SP + 120, c.FP);
            memory.WriteU32(c.SP + 116, c.S7);
            memory.WriteU32(c.SP + 112, c.S6);
            memory.WriteU32(c.SP + 108, c.S5);
            memory.WriteU32(c.SP + 104, c.S4);
            memory.WriteU32(c.SP + 100, c.S3);
            memory.WriteU32(c.SP + 96, c.S2);
            memory.WriteU32(c.SP + 92, c.S1);
            // A null output slot returns 0 at once without touching the workspace; S0 is stored on
            // both paths because label__L1 falls into the restore code.
            if (c.T3 == 0) {
                memory.WriteU32(c.SP + 88, c.S0);
                goto label__L1;
            }
            memory.WriteU32(c.SP + 88, c.S0);
            // Workspace layout from its start T2: 52 bytes for the record being built, nine 8-byte
            // grid points at +52 (S5), then nine 2-byte pairs at +124 (S6). T4 moves to +144 to
            // become a child call's workspace.
            c.T2 = c.T4;
            c.T4 = c.T4 + 52;
            c.S5 = c.T4;
            c.T4 = c.T4 + 72;
            // The four corner records are copied as two words each, through the left/right pairs,
            // into grid slots 0, 2, 6 and 8 (offsets 0, 16, 48 and 64 from S5).
            c.V0 = memory.ReadWordLeft(c.V0, c.T0 + 3);
            c.V0 = memory.ReadWordRight(c.V0, c.T0);
            c.V1 = memory.ReadWordLeft(c.V1, c.T0 + 7);
            c.V1 = memory.ReadWordRight(c.V1, c.T0 + 4);
            memory.WriteWordLeft(c.S5 + 3, c.V0);
            memory.WriteWordRight(c.S5 + 0, c.V0);
            memory.WriteWordLeft(c.S5 + 7, c.V1);
            memory.WriteWordRight(c.S5 + 4, c.V1);
            c.V0 = memory.ReadWordLeft(c.V0, c.T1 + 3);
            c.V0 = memory.ReadWordRight(c.V0, c.T1);
            c.V1 = memory.ReadWordLeft(c.V1, c.T1 + 7);
            c.V1 = memory.ReadWordRight(c.V1, c.T1 + 4);
            memory.WriteWordLeft(c.S5 + 19, c.V0);
            memory.WriteWordRight(c.S5 + 16, c.V0);
            memory.WriteWordLeft(c.S5 + 23, c.V1);
            memory.WriteWordRight(c.S5 + 20, c.V1);
            c.V0 = memory.ReadWordLeft(c.V0, c.A2 + 3);
            c.V0 = memory.ReadWordRight(c.V0, c.A2);
            c.V1 = memory.ReadWordLeft(c.V1, c.A2 + 7);
            c.V1 = memory.ReadWordRight(c.V1, c.A2 + 4);
            memory.WriteWordLeft(c.S5 + 51, c.V0);
            memory.WriteWordRight(c.S5 + 48, c.V0);
            memory.WriteWordLeft(c.S5 + 55, c.V1);
            memory.WriteWordRight(c.S5 + 52, c.V1);
            c.V0 = memory.ReadWordLeft(c.V0, c.A3 + 3);
            c.V0 = memory.ReadWordRight(c.V0, c.A3);
            c.V1 = memory.ReadWordLeft(c.V1, c.A3 + 7);
            c.V1 = memory.ReadWordRight(c.V1, c.A3 + 4);
            memory.WriteWordLeft(c.S5 + 67, c.V0);
            memory.WriteWordRight(c.S5 + 64, c.V0);
            memory.WriteWordLeft(c.S5 + 71, c.V1);
            memory.WriteWordRight(c.S5 + 68, c.V1);
            c.S6 = c.T4;
            c.T4 = c.T4 + 20;
            c.A3 = c.T2;
            c.A2 = c.T5;
            // T0 marks the end of the 48-byte bulk copy from the source record.
            c.T0 = c.A2 + 48;
            // Edge midpoints come first: slot 1 from 0 and 2, slot 7 from 6 and 8, slot 3 from 0
            // and 6. Each signed halfword at offsets 0, 2 and 4 becomes (a + b + 1) >> 1, so 3 and
            // 6 give 5 and -3 and -6 give -4. The fourth halfword of a midpoint is not written.
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 0);
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 16);
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 18);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 2);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 8, (ushort)c.V0);
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 4);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 20);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S5 + 10, (ushort)c.V1);
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 48);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 64);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 12, (ushort)c.V0);
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 50);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 66);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S5 + 56, (ushort)c.V1);
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 52);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 68);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 58, (ushort)c.V0);
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 0);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 48);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S5 + 60, (ushort)c.V1);
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 2);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 50);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 24, (ushort)c.V0);
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 4);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 52);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S5 + 26, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 28, (ushort)c.V0);
            // Slot 5 is averaged from 2 and 8, then the centre slot 4 from 3 and 5, so it must
            // come after both.
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 16);
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 64);
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 66);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 18);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 40, (ushort)c.V0);
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 20);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 68);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S5 + 42, (ushort)c.V1);
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 24);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 40);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 44, (ushort)c.V0);
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 42);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 26);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S5 + 32, (ushort)c.V1);
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 44);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 28);
            c.A0 = (uint)((int)c.A0 >> 1);
            memory.WriteU16(c.S5 + 34, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 36, (ushort)c.V0);
            // Byte pairs at offsets 12, 24, 36 and 48 of the source record become pair slots 0, 2,
            // 6 and 8 at S6.
            c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 12);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 13);
            memory.WriteU8(c.S6 + 0, (byte)c.V0);
            memory.WriteU8(c.S6 + 1, (byte)c.V1);
            c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 24);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 25);
            memory.WriteU8(c.S6 + 4, (byte)c.V0);
            memory.WriteU8(c.S6 + 5, (byte)c.V1);
            c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 36);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 37);
            memory.WriteU8(c.S6 + 12, (byte)c.V0);
            memory.WriteU8(c.S6 + 13, (byte)c.V1);
            c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 48);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 49);
            memory.WriteU8(c.S6 + 16, (byte)c.V0);
            memory.WriteU8(c.S6 + 17, (byte)c.V1);
            // The pairs are averaged in the same grid order, read as unsigned bytes so a sum up to
            // 511 plus 1 fits before the shift; 10 and 15 give 13. Slot 4 (offsets 8 and 9) uses
            // the finished slots 3 and 5.
            c.V0 = memory.ReadU8(c.S6 + 0);
            c.V1 = memory.ReadU8(c.S6 + 4);
            c.A0 = memory.ReadU8(c.S6 + 5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = memory.ReadU8(c.S6 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S6 + 2, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S6 + 12);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8(c.S6 + 16);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S6 + 3, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S6 + 14, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S6 + 13);
            c.V1 = memory.ReadU8(c.S6 + 17);
            c.A0 = memory.ReadU8(c.S6 + 12);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = memory.ReadU8(c.S6 + 0);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S6 + 15, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S6 + 1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8(c.S6 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S6 + 6, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S6 + 4);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = memory.ReadU8(c.S6 + 16);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S6 + 7, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S6 + 5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8(c.S6 + 17);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S6 + 10, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S6 + 6);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = memory.ReadU8(c.S6 + 10);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S6 + 11, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S6 + 7);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8(c.S6 + 11);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S6 + 8, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S6 + 9, (byte)c.V0);
            // Copies the source record to the workspace start 16 bytes at a time in three passes,
            // then the last word at offset 48, 52 bytes in all; fields not rewritten below carry
            // over into every sub-quad.
            label__L5: ;
            // Interrupts are polled once per pass of each loop.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = memory.ReadU32(c.A2);
            c.V1 = memory.ReadU32(c.A2 + 4);
            c.A0 = memory.ReadU32(c.A2 + 8);
            c.A1 = memory.ReadU32(c.A2 + 12);
            memory.WriteU32(c.A3, c.V0);
            memory.WriteU32(c.A3 + 4, c.V1);
            memory.WriteU32(c.A3 + 8, c.A0);
            memory.WriteU32(c.A3 + 12, c.A1);
            c.A2 = c.A2 + 16;
            if (c.A2 == c.T0) {
                goto label__L4;
            }
            c.A3 = c.A3 + 16;
            goto label__L5;
            label__L4: ;
            c.A3 = c.A3 + 16;
            c.V0 = memory.ReadU32(c.A2);
            memory.WriteU32(c.A3, c.V0);
            // S4 walks a fixed table of signed halfword indices, four per sub-quad, advancing 8
            // bytes per pass; SP+48 counts the passes from 0 up to 4.
            c.S4 = 2149056512;
            c.S4 = c.S4 + 7696;
            memory.WriteU32(c.SP + 48, 0);
            // SP+56 keeps the end address for the leaf copy, since T6 is reused for other values.
            c.T6 = c.T2 + 48;
            memory.WriteU32(c.SP + 56, c.T6);
            label__L0: ;
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S0 = (uint)(short)memory.ReadU16(c.S4);
            c.S4 = c.S4 + 2;
            c.S1 = (uint)(short)memory.ReadU16(c.S4);
            c.S4 = c.S4 + 2;
            c.S2 = (uint)(short)memory.ReadU16(c.S4);
            c.S4 = c.S4 + 2;
            c.S3 = (uint)(short)memory.ReadU16(c.S4);
            c.S4 = c.S4 + 2;
            // RotTransPers4 receives four output addresses at workspace offsets 8, 20, 32 and 44
            // as stack arguments, then two local slots at SP+40 and SP+44.
            c.V0 = c.T2 + 8;
            memory.WriteU32(c.SP + 16, c.V0);
            c.V0 = c.T2 + 20;
            memory.WriteU32(c.SP + 20, c.V0);
            c.V0 = c.T2 + 32;
            memory.WriteU32(c.SP + 24, c.V0);
            c.V0 = c.T2 + 44;
            memory.WriteU32(c.SP + 28, c.V0);
            c.V0 = c.SP + 40;
            memory.WriteU32(c.SP + 32, c.V0);
            c.V0 = c.SP + 44;
            memory.WriteU32(c.SP + 36, c.V0);
            // T2, T3 and T4 are not saved registers, so they are spilled to SP+72..80 and reloaded
            // after the call.
            memory.WriteU32(c.SP + 72, c.T2);
            memory.WriteU32(c.SP + 76, c.T3);
            memory.WriteU32(c.SP + 80, c.T4);
            // Each index times 8 picks a grid point; the same indices times 2 later pick byte
            // pairs.
            c.V0 = c.S0 << 3;
            c.T1 = c.S5 + c.V0;
            c.A0 = c.T1;
            c.V0 = c.S1 << 3;
            c.T0 = c.S5 + c.V0;
            c.A1 = c.T0;
            c.V0 = c.S2 << 3;
            c.FP = c.S5 + c.V0;
            c.A2 = c.FP;
            c.V0 = c.S3 << 3;
            c.S7 = c.S5 + c.V0;
            c.A3 = c.S7;
            // The first two point addresses are also kept at SP+64 and SP+68 for a possible
            // recursive call.
            memory.WriteU32(c.SP + 64, c.T0);
            memory.WriteU32(c.SP + 68, c.T1);
            c.RA = 2149324700;
            SoTN_main.RotTransPers4(c, m);
            c.S0 = c.S0 << 1;
            c.S0 = c.S0 + c.S6;
            c.S1 = c.S1 << 1;
            c.S1 = c.S1 + c.S6;
            c.S2 = c.S2 << 1;
            c.S2 = c.S2 + c.S6;
            c.S3 = c.S3 << 1;
            c.T2 = memory.ReadU32(c.SP + 72);
            c.S3 = c.S3 + c.S6;
            // The selected byte pairs go to offsets 12/13, 24/25, 36/37 and 48/49 of the workspace
            // record, matching where the source record held its pairs.
            c.V1 = (uint)(sbyte)memory.ReadU8(c.S0);
            c.A0 = (uint)(sbyte)memory.ReadU8(c.S0 + 1);
            memory.WriteU8(c.T2 + 12, (byte)c.V1);
            memory.WriteU8(c.T2 + 13, (byte)c.A0);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.S1);
            c.A0 = (uint)(sbyte)memory.ReadU8(c.S1 + 1);
            memory.WriteU8(c.T2 + 24, (byte)c.V1);
            memory.WriteU8(c.T2 + 25, (byte)c.A0);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.S2);
            c.A0 = (uint)(sbyte)memory.ReadU8(c.S2 + 1);
            memory.WriteU8(c.T2 + 36, (byte)c.V1);
            memory.WriteU8(c.T2 + 37, (byte)c.A0);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.S3);
            c.A0 = (uint)(sbyte)memory.ReadU8(c.S3 + 1);
            memory.WriteU8(c.T2 + 48, (byte)c.V1);
            memory.WriteU8(c.T2 + 49, (byte)c.A0);
            // V1 keeps RotTransPers4's return value for the leaf test below.
            c.V1 = c.V0;
            c.V0 = 1;
            c.T0 = memory.ReadU32(c.SP + 64);
            c.T1 = memory.ReadU32(c.SP + 68);
            c.T3 = memory.ReadU32(c.SP + 76);
            c.T6 = memory.ReadU32(c.SP + 148);
            c.T4 = memory.ReadU32(c.SP + 80);
            // Any depth other than 1 recurses. At depth 1 a sub-quad is emitted only when that
            // return value is positive; otherwise it is skipped and the output slot stays the
            // same.
            if (c.T6 != c.V0) {
                c.A0 = c.T1;
                goto label__L2;
            }
            c.A0 = c.T1;
            if ((int)c.V1 <= 0) {
                c.A3 = c.T3;
                goto label__L3;
            }
            c.A3 = c.T3;
            // The output slot's first word links to the next slot. It is read before the 52-byte
            // copy overwrites it and written back afterwards, so the chain stays intact.
            c.T0 = memory.ReadU32(c.T3);
            c.A2 = c.T2;
            label__L7: ;
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = memory.ReadU32(c.A2);
            c.V1 = memory.ReadU32(c.A2 + 4);
            c.A0 = memory.ReadU32(c.A2 + 8);
            c.A1 = memory.ReadU32(c.A2 + 12);
            memory.WriteU32(c.A3, c.V0);
            memory.WriteU32(c.A3 + 4, c.V1);
            memory.WriteU32(c.A3 + 8, c.A0);
            memory.WriteU32(c.A3 + 12, c.A1);
            c.A2 = c.A2 + 16;
            c.T6 = memory.ReadU32(c.SP + 56);
            if (c.A2 == c.T6) {
                goto label__L6;
            }
            c.A3 = c.A3 + 16;
            goto label__L7;
            label__L6: ;
            c.A3 = c.A3 + 16;
            c.V0 = memory.ReadU32(c.A2);
            memory.WriteU32(c.A3, c.V0);
            // T3 advances to the linked slot; a null link ends the whole call with 0, abandoning
            // any remaining sub-quads.
            memory.WriteU32(c.T3, c.T0);
            c.T3 = c.T0;
            if (c.T3 != 0) {
                goto label__L3;
            }
            label__L1: ;
            c.V0 = 0;
            goto label__L8;
            // The child receives the four selected points in A0–A3 (T1, T0, FP, S7), the filled
            // workspace record as its source, depth minus one, the current output slot and the
            // workspace advanced by 144 bytes.
            label__L2: ;
            c.A1 = c.T0;
            c.A2 = c.FP;
            c.T6 = memory.ReadU32(c.SP + 148);
            c.A3 = c.S7;
            memory.WriteU32(c.SP + 16, c.T2);
            memory.WriteU32(c.SP + 24, c.T3);
            memory.WriteU32(c.SP + 28, c.T4);
            memory.WriteU32(c.SP + 72, c.T2);
            memory.WriteU32(c.SP + 80, c.T4);
            c.V0 = c.T6 - 1;
            memory.WriteU32(c.SP + 20, c.V0);
            c.RA = 2149324988;
            UnkRecursivePrimFunc1_cat(c, m);
            // The child's returned slot becomes this level's output slot, so leaves in every
            // branch fill the chain in order. Depth d can emit up to 4^d records; depth 2 gives
            // 16.
            c.T3 = c.V0;
            c.T4 = memory.ReadU32(c.SP + 80);
            c.T2 = memory.ReadU32(c.SP + 72);
            label__L3: ;
            c.T6 = memory.ReadU32(c.SP + 48);
            c.T6 = c.T6 + 1;
            c.V0 = (uint)(((int)c.T6 < 4) ? 1 : 0);
            if (c.V0 != 0) {
                memory.WriteU32(c.SP + 48, c.T6);
                goto label__L0;
            }
            // After four passes the current output slot is returned in V0.
            memory.WriteU32(c.SP + 48, c.T6);
            c.V0 = c.T3;
            label__L8: ;
            // Reloads the ten saved registers and releases the 128-byte frame.
            c.RA = memory.ReadU32(c.SP + 124);
            c.FP = memory.ReadU32(c.SP + 120);
            c.S7 = memory.ReadU32(c.SP + 116);
            c.S6 = memory.ReadU32(c.SP + 112);
            c.S5 = memory.ReadU32(c.SP + 108);
            c.S4 = memory.ReadU32(c.SP + 104);
            c.S3 = memory.ReadU32(c.SP + 100);
            c.S2 = memory.ReadU32(c.SP + 96);
            c.S1 = memory.ReadU32(c.SP + 92);
            c.S0 = memory.ReadU32(c.SP + 88);
            c.SP = c.SP + 128;
        }
    }
}
