/*
 * Both methods work on a register set c and a memory m: arguments arrive in A0–A3 and in stack
 * slots above SP, results return in V0, and each method saves the S registers, FP and RA it uses
 * in its own frame and restores them at exit. EntityBigRedFireball_wrp updates one entity record
 * addressed by A0. On a setup pass it fills fixed fields and derives two 32-bit values from an
 * angle and byte 133 through rsin and rcos. On every pass it may shrink those values, then moves
 * and animates the entity, and destroys it when animation returns zero. UnkRecursivePrimFunc1_wrp
 * splits a quad, given by four vertex pointers, into a 3x3 grid of points and texture pairs, and
 * recurses on each of the four sub-quads down to a depth. At the deepest level it copies each
 * finished quad into a chain of output slots. Neither method calls the other.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled {
    public static partial class SoTN_wrp {
        /// <summary>
        /// Per-pass update for the entity whose record address arrives in A0; S1 keeps that address
        /// for the whole call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBigRedFireball_wrp(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            // 32-byte frame. S0, S1 and RA are saved at SP+16..24 because S1 holds the entity and
            // S0 a scale factor across the calls below, and each call setup overwrites RA.
            c.SP -= 32;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 16, c.S0);
            // A zero half-word at entity offset 44 selects the setup branch. Otherwise the method
            // goes straight to the shrink, move and animate steps.
            c.V0 = mem.ReadU16(c.S1 + 44);
            if(c.V0 == 0) {
                // A0 is built as a base plus 1112 for InitializeEntity_wrp; the entity pointer
                // stays in S1, which the call leaves intact.
                c.A0 = 2149056512u;
                c.A0 += 1112u;
                c.RA = 2149123656u;
                InitializeEntity_wrp(c, m);
                // Bytes 24 and 25 are read, modified and written back after the initializer, so
                // bits it set survive: byte 24 gains 48 (bits 4 and 5) and byte 25 gains 12 (bits
                // 2 and 3).
                c.V1 = mem.ReadU8(c.S1 + 24);
                c.V0 = 2u;
                // Fixed values for half-words 84, 22 and 36 and byte 108 overwrite whatever the
                // initializer left there.
                mem.WriteU16(c.S1 + 84, (ushort)(c.V0));
                c.V0 = 33206u;
                mem.WriteU16(c.S1 + 22, (ushort)(c.V0));
                c.V0 = 112u;
                mem.WriteU8(c.S1 + 108, (byte)(c.V0));
                c.V0 = 192u;
                mem.WriteU16(c.S1 + 36, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.S1 + 25);
                c.V1 = c.V1 | 48;
                mem.WriteU8(c.S1 + 24, (byte)(c.V1));
                // Byte 132 chooses how the angle at half-word 128 and byte 133 are adjusted. A
                // value of 1 with byte 133 at 4 or more subtracts 3 from the byte and 2048 from
                // the angle. A value of 2 adds byte 133 times 192 to the angle. Any other value,
                // and 1 with the byte below 4, changes neither.
                c.V1 = mem.ReadU8(c.S1 + 132);
                c.V0 = c.V0 | 12;
                mem.WriteU8(c.S1 + 25, (byte)(c.V0));
                c.V0 = 1u;
                if(c.V1 == c.V0) {
                    c.V0 = 2u;
                } else {
                    c.V0 = 2u;
                    if(c.V1 == c.V0) {
                        c.A0 = 715784192u;
                        goto L0;
                    }
                    // A0 gets its upper half on every path to L1 because the multiply there needs
                    // the full constant; the low half is ORed in at L1.
                    c.A0 = 715784192u;
                    goto L1;
                }
                c.V0 = mem.ReadU8(c.S1 + 133);
                c.V0 = (uint)((c.V0 < 4u) ? 1 : 0);
                if(c.V0 != 0) {
                    c.A0 = 715784192u;
                    goto L1;
                }
                c.A0 = 715784192u;
                c.V0 = mem.ReadU8(c.S1 + 133);
                c.V1 = mem.ReadU16(c.S1 + 128);
                // Adding 253 and storing one byte subtracts 3 modulo 256, so 7 becomes 4; the
                // below-4 test above keeps it from wrapping. The 2048 subtraction is folded back
                // by the 4095 mask at L1, so angle 1000 becomes -1048, which masks to 3048.
                c.V0 = c.V0 + 253u;
                c.V1 = c.V1 - 2048u;
                mem.WriteU8(c.S1 + 133, (byte)(c.V0));
                mem.WriteU16(c.S1 + 128, (ushort)(c.V1));
                goto L1;
L0:
                c.V0 = mem.ReadU8(c.S1 + 133);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = mem.ReadU16(c.S1 + 128);
                c.V1 = c.V1 << 6;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S1 + 128, (ushort)(c.V0));
L1:
                c.V0 = mem.ReadU8(c.S1 + 133);
                c.A0 = c.A0 | 43691;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 6;
                {
                    long prod = (long)(int)c.V1 * (long)(int)c.A0;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                c.V0 = mem.ReadU16(c.S1 + 128);
                // The angle is kept in 0..4095 and mirrored to half-word 30, so 4196 becomes 100.
                c.V0 = c.V0 & 4095;
                mem.WriteU16(c.S1 + 128, (ushort)(c.V0));
                c.A0 = (uint)(short)(mem.ReadU16(c.S1 + 128));
                c.V1 = (uint)(((int)(c.V1 & 0x80000000)) >> 31);
                mem.WriteU16(c.S1 + 30, (ushort)(c.V0));
                // S0 is a saved register, so the scale factor survives both the rsin and rcos
                // calls.
                c.S0 = c.HI;
                c.S0 = (uint)((int)c.S0 >> 2);
                c.S0 = c.S0 - c.V1;
                c.RA = 2149123892u;
                rsin(c, m);
                {
                    // The rsin result returned in V0 is scaled by S0, and the low word of the
                    // product becomes the 32-bit value at offset 8.
                    long prod = (long)(int)c.S0 * (long)(int)c.V0;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                // A0 is reloaded from the entity because argument registers are not kept across
                // the rsin call.
                c.A0 = (uint)(short)(mem.ReadU16(c.S1 + 128));
                c.V0 = (uint)c.LO;
                mem.WriteU32(c.S1 + 8, c.V0);
                c.RA = 2149123912u;
                rcos(c, m);
                {
                    long prod = (long)(int)c.S0 * (long)(int)c.V0;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                c.V0 = (uint)c.LO;
                // The rcos product is negated before it is stored at offset 12, so a positive rcos
                // result yields a negative value there.
                c.V0 = (uint)(0u - c.V0);
                mem.WriteU32(c.S1 + 12, c.V0);
            }
            // Once half-word 80 is 13 or more, each pass scales both 32-bit values at offsets 8
            // and 12 by three quarters. Below 13 they are left unchanged.
            c.V0 = mem.ReadU16(c.S1 + 80);
            c.V0 = (uint)((c.V0 < 13u) ? 1 : 0);
            if(c.V0 == 0) {
                c.V1 = mem.ReadU32(c.S1 + 8);
                // Adding 3 to a negative value before the arithmetic shift makes the division by 4
                // round toward zero. Thus -10 gives -7>>2 = -2 and then -6, while 10 gives 2 and
                // then 6.
                if((int)c.V1 < 0) {
                    c.V1 = c.V1 + 3u;
                }
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V1 << 1;
                c.A0 = mem.ReadU32(c.S1 + 12);
                c.V0 = c.V0 + c.V1;
                // Both branches store the new offset-8 value; only when the offset-12 value is
                // negative does it get the same +3 bias before its division.
                if((int)c.A0 >= 0) {
                    mem.WriteU32(c.S1 + 8, c.V0);
                } else {
                    mem.WriteU32(c.S1 + 8, c.V0);
                    c.A0 = c.A0 + 3u;
                }
                c.V1 = (uint)((int)c.A0 >> 2);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S1 + 12, c.V0);
            }
            c.RA = 2149124020u;
            // Runs on every pass, whether or not setup ran, and after the shrink step.
            MoveEntity_wrp(c, m);
            // AnimateEntity_wrp gets a base plus 3820 in A0 and the entity in A1. A zero in V0
            // from it leads to DestroyEntity_wrp on the same entity.
            c.A0 = 2149056512u;
            c.A0 += 3820u;
            c.A1 = c.S1;
            c.RA = 2149124036u;
            AnimateEntity_wrp(c, m);
            if(c.V0 == 0) {
                c.A0 = c.S1;
                c.RA = 2149124052u;
                DestroyEntity_wrp(c, m);
            }
            // The saved registers are restored and the frame is popped, so the caller sees S0, S1,
            // RA and SP as they were.
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// A0, A1, A2 and A3 point at four 8-byte vertices, each read as three half-words at
        /// offsets 0, 2 and 4. The stack arguments are, in order, a 52-byte quad template, a depth,
        /// the first output slot and scratch memory. V0 returns the next unused output slot, or 0
        /// if there was none on entry or the slot chain ran out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc1_wrp(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            // 128-byte frame, so the caller's stack arguments at its SP+16..28 are now at
            // SP+144..156. The depth at SP+148 is reread when needed rather than kept in a
            // register.
            c.SP -= 128;
            c.T0 = c.A0;
            c.T3 = mem.ReadU32(c.SP + 152);
            c.T4 = mem.ReadU32(c.SP + 156);
            c.T5 = mem.ReadU32(c.SP + 144);
            c.T1 = c.A1;
            mem.WriteU32(c.SP + 124, c.RA);
            mem.WriteU32(c.SP + 120, c.FP);
            mem.WriteU32(c.SP + 116, c.S7);
            mem.WriteU32(c.SP + 112, c.S6);
            mem.WriteU32(c.SP + 108, c.S5);
            mem.WriteU32(c.SP + 104, c.S4);
            mem.WriteU32(c.SP + 100, c.S3);
            mem.WriteU32(c.SP + 96, c.S2);
            mem.WriteU32(c.SP + 92, c.S1);
            // With a zero output slot, nothing is copied or drawn and 0 is returned.
            if(c.T3 == 0) {
                mem.WriteU32(c.SP + 88, c.S0);
                goto L1;
            }
            mem.WriteU32(c.SP + 88, c.S0);
            // The scratch block is carved up per call. T2 takes the first 52 bytes as a working
            // copy of the template, S5 the next 72 bytes as nine 8-byte vertices, and S6 the next
            // 20 bytes for nine 2-byte texture pairs. T4 is left 144 bytes further on for the
            // recursive calls.
            c.T2 = c.T4;
            c.T4 += 52;
            c.S5 = c.T4;
            c.T4 += 72;
            // Left/right word pairs copy each 8-byte corner without needing 4-byte alignment. The
            // four corners land at slots 0, 2, 6 and 8 (offsets 0, 16, 48 and 64) of a 3x3 grid
            // numbered row by row.
            c.V0 = mem.ReadWordLeft(c.V0, c.T0 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.T0);
            c.V1 = mem.ReadWordLeft(c.V1, c.T0 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.T0 + 4);
            mem.WriteWordLeft(c.S5 + 3, c.V0);
            mem.WriteWordRight(c.S5, c.V0);
            mem.WriteWordLeft(c.S5 + 7, c.V1);
            mem.WriteWordRight(c.S5 + 4, c.V1);
            c.V0 = mem.ReadWordLeft(c.V0, c.T1 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.T1);
            c.V1 = mem.ReadWordLeft(c.V1, c.T1 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.T1 + 4);
            mem.WriteWordLeft(c.S5 + 19, c.V0);
            mem.WriteWordRight(c.S5 + 16, c.V0);
            mem.WriteWordLeft(c.S5 + 23, c.V1);
            mem.WriteWordRight(c.S5 + 20, c.V1);
            c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A2);
            c.V1 = mem.ReadWordLeft(c.V1, c.A2 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.A2 + 4);
            mem.WriteWordLeft(c.S5 + 51, c.V0);
            mem.WriteWordRight(c.S5 + 48, c.V0);
            mem.WriteWordLeft(c.S5 + 55, c.V1);
            mem.WriteWordRight(c.S5 + 52, c.V1);
            c.V0 = mem.ReadWordLeft(c.V0, c.A3 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A3);
            c.V1 = mem.ReadWordLeft(c.V1, c.A3 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.A3 + 4);
            mem.WriteWordLeft(c.S5 + 67, c.V0);
            mem.WriteWordRight(c.S5 + 64, c.V0);
            mem.WriteWordLeft(c.S5 + 71, c.V1);
            mem.WriteWordRight(c.S5 + 68, c.V1);
            c.S6 = c.T4;
            c.T4 += 20;
            // A3 and A2 become destination and source for the template copy further down; T0 marks
            // the source end at 48 bytes.
            c.A3 = c.T2;
            c.A2 = c.T5;
            c.T0 = c.A2 + 48;
            // Edge midpoints come first, each coordinate computed as (a+b+1)>>1 with an arithmetic
            // shift, so 3 and 6 give 5 while -3 and -6 give -4. Slot 1 comes from 0 and 2, slot 7
            // from 6 and 8, slot 3 from 0 and 6, and slot 5 from 2 and 8.
            c.V0 = (uint)(short)(mem.ReadU16(c.S5));
            c.V1 = (uint)(short)(mem.ReadU16(c.S5 + 16));
            c.A0 = (uint)(short)(mem.ReadU16(c.S5 + 18));
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = (uint)(short)(mem.ReadU16(c.S5 + 2));
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S5 + 8, (ushort)(c.V0));
            c.V0 = (uint)(short)(mem.ReadU16(c.S5 + 4));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)(mem.ReadU16(c.S5 + 20));
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S5 + 10, (ushort)(c.V1));
            c.V1 = (uint)(short)(mem.ReadU16(c.S5 + 48));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = (uint)(short)(mem.ReadU16(c.S5 + 64));
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S5 + 12, (ushort)(c.V0));
            c.V0 = (uint)(short)(mem.ReadU16(c.S5 + 50));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)(mem.ReadU16(c.S5 + 66));
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S5 + 56, (ushort)(c.V1));
            c.V1 = (uint)(short)(mem.ReadU16(c.S5 + 52));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = (uint)(short)(mem.ReadU16(c.S5 + 68));
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S5 + 58, (ushort)(c.V0));
            c.V0 = (uint)(short)(mem.ReadU16(c.S5));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)(mem.ReadU16(c.S5 + 48));
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S5 + 60, (ushort)(c.V1));
            c.V1 = (uint)(short)(mem.ReadU16(c.S5 + 2));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = (uint)(short)(mem.ReadU16(c.S5 + 50));
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S5 + 24, (ushort)(c.V0));
            c.V0 = (uint)(short)(mem.ReadU16(c.S5 + 4));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)(mem.ReadU16(c.S5 + 52));
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S5 + 26, (ushort)(c.V1));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S5 + 28, (ushort)(c.V0));
            c.V0 = (uint)(short)(mem.ReadU16(c.S5 + 16));
            c.V1 = (uint)(short)(mem.ReadU16(c.S5 + 64));
            c.A0 = (uint)(short)(mem.ReadU16(c.S5 + 66));
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = (uint)(short)(mem.ReadU16(c.S5 + 18));
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S5 + 40, (ushort)(c.V0));
            c.V0 = (uint)(short)(mem.ReadU16(c.S5 + 20));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)(mem.ReadU16(c.S5 + 68));
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S5 + 42, (ushort)(c.V1));
            // The centre, slot 4, is the midpoint of slots 3 and 5, so its coordinates can only be
            // formed once those slots are written; the last slot-5 coordinate is interleaved here.
            c.V1 = (uint)(short)(mem.ReadU16(c.S5 + 24));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = (uint)(short)(mem.ReadU16(c.S5 + 40));
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S5 + 44, (ushort)(c.V0));
            c.V0 = (uint)(short)(mem.ReadU16(c.S5 + 42));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)(mem.ReadU16(c.S5 + 26));
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S5 + 32, (ushort)(c.V1));
            c.V1 = (uint)(short)(mem.ReadU16(c.S5 + 44));
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1u;
            c.V0 = (uint)(short)(mem.ReadU16(c.S5 + 28));
            c.A0 = (uint)((int)c.A0 >> 1);
            mem.WriteU16(c.S5 + 34, (ushort)(c.A0));
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S5 + 36, (ushort)(c.V0));
            // The template's four texture pairs, at offsets 12, 24, 36 and 48, fill texture slots
            // 0, 2, 6 and 8 (S6 offsets 0, 4, 12 and 16).
            c.V0 = (uint)((sbyte)mem.ReadU8(c.T5 + 12));
            c.V1 = (uint)((sbyte)mem.ReadU8(c.T5 + 13));
            mem.WriteU8(c.S6, (byte)(c.V0));
            mem.WriteU8(c.S6 + 1, (byte)(c.V1));
            c.V0 = (uint)((sbyte)mem.ReadU8(c.T5 + 24));
            c.V1 = (uint)((sbyte)mem.ReadU8(c.T5 + 25));
            mem.WriteU8(c.S6 + 4, (byte)(c.V0));
            mem.WriteU8(c.S6 + 5, (byte)(c.V1));
            c.V0 = (uint)((sbyte)mem.ReadU8(c.T5 + 36));
            c.V1 = (uint)((sbyte)mem.ReadU8(c.T5 + 37));
            mem.WriteU8(c.S6 + 12, (byte)(c.V0));
            mem.WriteU8(c.S6 + 13, (byte)(c.V1));
            c.V0 = (uint)((sbyte)mem.ReadU8(c.T5 + 48));
            c.V1 = (uint)((sbyte)mem.ReadU8(c.T5 + 49));
            mem.WriteU8(c.S6 + 16, (byte)(c.V0));
            mem.WriteU8(c.S6 + 17, (byte)(c.V1));
            // Texture midpoints follow the same grid and the same (a+b+1)>>1 rounding on unsigned
            // bytes, so 10 and 21 give 16. Slot 4 is built last, from slots 3 and 5.
            c.V0 = mem.ReadU8(c.S6);
            c.V1 = mem.ReadU8(c.S6 + 4);
            c.A0 = mem.ReadU8(c.S6 + 5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = mem.ReadU8(c.S6 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S6 + 2, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.S6 + 12);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = mem.ReadU8(c.S6 + 16);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S6 + 3, (byte)(c.V1));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S6 + 14, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.S6 + 13);
            c.V1 = mem.ReadU8(c.S6 + 17);
            c.A0 = mem.ReadU8(c.S6 + 12);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = mem.ReadU8(c.S6);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S6 + 15, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.S6 + 1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = mem.ReadU8(c.S6 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S6 + 6, (byte)(c.V1));
            c.V1 = mem.ReadU8(c.S6 + 4);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = mem.ReadU8(c.S6 + 16);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S6 + 7, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.S6 + 5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = mem.ReadU8(c.S6 + 17);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S6 + 10, (byte)(c.V1));
            c.V1 = mem.ReadU8(c.S6 + 6);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = mem.ReadU8(c.S6 + 10);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S6 + 11, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.S6 + 7);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = mem.ReadU8(c.S6 + 11);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S6 + 8, (byte)(c.V1));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S6 + 9, (byte)(c.V0));
            // Copies the 52-byte template into T2 in 16-byte blocks, then its last word. The exit
            // test comes before A3 advances, so A3 is bumped once more after the loop for that
            // final word.
            while(true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A2); // lw off=0x0000 load32
                c.V1 = mem.ReadU32(c.A2 + 4); // lw off=0x0004 load32
                c.A0 = mem.ReadU32(c.A2 + 8); // lw off=0x0008 load32
                c.A1 = mem.ReadU32(c.A2 + 12); // lw off=0x000C load32
                mem.WriteU32(c.A3, c.V0);
                mem.WriteU32(c.A3 + 4, c.V1);
                mem.WriteU32(c.A3 + 8, c.A0);
                mem.WriteU32(c.A3 + 12, c.A1);
                c.A2 += 16;
                if(c.A2 == c.T0) {
                    break;
                }
                c.A3 += 16;
            }
            c.A3 += 16;
            c.V0 = mem.ReadU32(c.A2); // lw off=0x0000 load32
            mem.WriteU32(c.A3, c.V0);
            // S4 walks a table of four half-word indices per sub-quad, starting at a base plus
            // 4188. SP+48 counts the sub-quads, and SP+56 holds the end of the 48-byte block copy
            // used when emitting.
            c.S4 = 2149056512u;
            c.S4 += 4188u;
            mem.WriteU32(c.SP + 48, 0u);
            c.T6 = c.T2 + 48;
            mem.WriteU32(c.SP + 56, c.T6);
L0:
            Interrupts.Poll(c, m);
            // The four indices pick grid slots. Each vertex address is S5 plus index times 8, and
            // each texture pair is S6 plus index times 2, so index 4 means offsets 32 and 8.
            c.S0 = (uint)(short)(mem.ReadU16(c.S4));
            c.S4 += 2;
            c.S1 = (uint)(short)(mem.ReadU16(c.S4));
            c.S4 += 2;
            c.S2 = (uint)(short)(mem.ReadU16(c.S4));
            c.S4 += 2;
            c.S3 = (uint)(short)(mem.ReadU16(c.S4));
            c.S4 += 2;
            // RotTransPers4 gets the four vertex addresses in A0–A3. As stack arguments it gets
            // the fields at T2+8, +20, +32 and +44 and the two local slots SP+40 and SP+44. T0–T4
            // are parked at SP+64..80 because the call need not keep them.
            c.V0 = c.T2 + 8;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = c.T2 + 20;
            mem.WriteU32(c.SP + 20, c.V0);
            c.V0 = c.T2 + 32;
            mem.WriteU32(c.SP + 24, c.V0);
            c.V0 = c.T2 + 44;
            mem.WriteU32(c.SP + 28, c.V0);
            c.V0 = c.SP + 40;
            mem.WriteU32(c.SP + 32, c.V0);
            c.V0 = c.SP + 44;
            mem.WriteU32(c.SP + 36, c.V0);
            mem.WriteU32(c.SP + 72, c.T2);
            mem.WriteU32(c.SP + 76, c.T3);
            mem.WriteU32(c.SP + 80, c.T4);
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
            mem.WriteU32(c.SP + 64, c.T0);
            mem.WriteU32(c.SP + 68, c.T1);
            c.RA = 2149125200u;
            RotTransPers4(c, m);
            // Texture pairs for the chosen slots go into the working quad at offsets 12, 24, 36
            // and 48, the same places they were read from in the template.
            c.S0 = c.S0 << 1;
            c.S0 = c.S0 + c.S6;
            c.S1 = c.S1 << 1;
            c.S1 = c.S1 + c.S6;
            c.S2 = c.S2 << 1;
            c.S2 = c.S2 + c.S6;
            c.S3 = c.S3 << 1;
            c.T2 = mem.ReadU32(c.SP + 72);
            c.S3 = c.S3 + c.S6;
            c.V1 = (uint)((sbyte)mem.ReadU8(c.S0));
            c.A0 = (uint)((sbyte)mem.ReadU8(c.S0 + 1));
            mem.WriteU8(c.T2 + 12, (byte)(c.V1));
            mem.WriteU8(c.T2 + 13, (byte)(c.A0));
            c.V1 = (uint)((sbyte)mem.ReadU8(c.S1));
            c.A0 = (uint)((sbyte)mem.ReadU8(c.S1 + 1));
            mem.WriteU8(c.T2 + 24, (byte)(c.V1));
            mem.WriteU8(c.T2 + 25, (byte)(c.A0));
            c.V1 = (uint)((sbyte)mem.ReadU8(c.S2));
            c.A0 = (uint)((sbyte)mem.ReadU8(c.S2 + 1));
            mem.WriteU8(c.T2 + 36, (byte)(c.V1));
            mem.WriteU8(c.T2 + 37, (byte)(c.A0));
            c.V1 = (uint)((sbyte)mem.ReadU8(c.S3));
            c.A0 = (uint)((sbyte)mem.ReadU8(c.S3 + 1));
            mem.WriteU8(c.T2 + 48, (byte)(c.V1));
            mem.WriteU8(c.T2 + 49, (byte)(c.A0));
            // V1 keeps the RotTransPers4 result. Any depth other than 1 recurses on this sub-quad
            // instead of emitting it.
            c.V1 = c.V0;
            c.V0 = 1u;
            c.T0 = mem.ReadU32(c.SP + 64);
            c.T1 = mem.ReadU32(c.SP + 68);
            c.T3 = mem.ReadU32(c.SP + 76);
            c.T6 = mem.ReadU32(c.SP + 148);
            c.T4 = mem.ReadU32(c.SP + 80);
            if(c.T6 != c.V0) {
                c.A0 = c.T1;
                goto L3;
            }
            c.A0 = c.T1;
            // At depth 1, a result of zero or less skips the sub-quad; otherwise the working quad
            // is copied into the slot at T3.
            if((int)c.V1 <= 0) {
                c.A3 = c.T3;
                goto L4;
            }
            c.A3 = c.T3;
            // The slot's first word is read before the copy overwrites it, then written back and
            // taken as the next slot. Output slots thus form a chain linked through their first
            // words; a zero link makes the method return 0.
            c.T0 = mem.ReadU32(c.T3); // lw off=0x0000 load32
            c.A2 = c.T2;
            while(true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A2); // lw off=0x0000 load32
                c.V1 = mem.ReadU32(c.A2 + 4); // lw off=0x0004 load32
                c.A0 = mem.ReadU32(c.A2 + 8); // lw off=0x0008 load32
                c.A1 = mem.ReadU32(c.A2 + 12); // lw off=0x000C load32
                mem.WriteU32(c.A3, c.V0);
                mem.WriteU32(c.A3 + 4, c.V1);
                mem.WriteU32(c.A3 + 8, c.A0);
                mem.WriteU32(c.A3 + 12, c.A1);
                c.A2 += 16;
                c.T6 = mem.ReadU32(c.SP + 56);
                if(c.A2 == c.T6) {
                    break;
                }
                c.A3 += 16;
            }
            c.A3 += 16;
            c.V0 = mem.ReadU32(c.A2); // lw off=0x0000 load32
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.T3, c.T0);
            c.T3 = c.T0;
            if(c.T3 != 0) {
                goto L4;
            }
// Reached when no slot is available, either on entry or after the chain ends.
L1:
            c.V0 = 0u;
            goto L6;
L3:
            c.A1 = c.T0;
            c.A2 = c.FP;
            c.T6 = mem.ReadU32(c.SP + 148);
            c.A3 = c.S7;
            mem.WriteU32(c.SP + 16, c.T2);
            mem.WriteU32(c.SP + 24, c.T3);
            mem.WriteU32(c.SP + 28, c.T4);
            mem.WriteU32(c.SP + 72, c.T2);
            mem.WriteU32(c.SP + 80, c.T4);
            c.V0 = c.T6 - 1u;
            mem.WriteU32(c.SP + 20, c.V0);
            c.RA = 2149125488u;
            UnkRecursivePrimFunc1_wrp(c, m);
            c.T3 = c.V0;
            c.T4 = mem.ReadU32(c.SP + 80);
            c.T2 = mem.ReadU32(c.SP + 72);
L4:
            c.T6 = mem.ReadU32(c.SP + 48);
            c.T6 = c.T6 + 1u;
            c.V0 = (uint)(((int)c.T6 < 4) ? 1 : 0);
            if(c.V0 != 0) {
                mem.WriteU32(c.SP + 48, c.T6);
                goto L0;
            }
            mem.WriteU32(c.SP + 48, c.T6);
            c.V0 = c.T3;
L6:
            c.RA = mem.ReadU32(c.SP + 124);
            c.FP = mem.ReadU32(c.SP + 120);
            c.S7 = mem.ReadU32(c.SP + 116);
            c.S6 = mem.ReadU32(c.SP + 112);
            c.S5 = mem.ReadU32(c.SP + 108);
            c.S4 = mem.ReadU32(c.SP + 104);
            c.S3 = mem.ReadU32(c.SP + 100);
            c.S2 = mem.ReadU32(c.SP + 96);
            c.S1 = mem.ReadU32(c.SP + 92);
            c.S0 = mem.ReadU32(c.SP + 88);
            c.SP += 128;
        }
    }
}
