/*
 * Splits a four-cornered shape into smaller pieces and moves one entity each time it is called.
 * RCHI_EntityBigRedFireball sets up its entity record on the first pass: it picks an angle, turns
 * that angle into two signed speeds with rsin and rcos, and later shrinks those speeds. It then
 * hands the entity to RCHI_AnimateEntity and destroys it when that call returns zero.
 * RCHI_UnkRecursivePrimFunc1 cuts a four-cornered shape into a 3x3 grid of points and projects
 * each of the four quarters with RotTransPers4. It either recurses into each quarter or copies the
 * finished 52-byte record into a chain of output records. Both methods work on a shared CpuContext
 * and PSMemory. They pass arguments in A0–A3 and on the stack, and each restores the S registers
 * it saves before it returns.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rchi {
        /// <summary>
        /// Updates the entity whose record address arrives in A0. The offsets used below (+8, +12,
        /// +128, +133 and others) are fields of that record, and S1 keeps its address for the whole
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_EntityBigRedFireball(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            // The 32-byte frame holds S0, S1 and RA. S1 can carry the entity pointer across the
            // calls because it is written back from the frame at exit.
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 16, c.S0);
            // The setup block runs only while the halfword at +44 reads zero. Everything after it
            // runs on every call.
            c.V0 = a.ReadU16(c.S1 + 44);
            if (c.V0 == 0) {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1440;
                c.RA = 2149199956;
                RCHI_InitializeEntity(c, m);
                // Bytes +24 and +25 are read before the stores, so the ORs with 48 and 12 keep the
                // bits that are already set.
                c.V1 = a.ReadU8(c.S1 + 24);
                c.V0 = 2;
                a.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = 33206;
                a.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = 112;
                a.WriteU8(c.S1 + 108, (byte)c.V0);
                c.V0 = 192;
                a.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S1 + 25);
                c.V1 = c.V1 | 48;
                a.WriteU8(c.S1 + 24, (byte)c.V1);
                // Byte +132 picks the angle change. With 1, the code tests +133 and may step it
                // down. With 2, it jumps to L0 and adds to the angle. Any other value goes
                // straight to L1.
                c.V1 = a.ReadU8(c.S1 + 132);
                c.V0 = c.V0 | 12;
                a.WriteU8(c.S1 + 25, (byte)c.V0);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = 2;
                } else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        // Each branch loads the upper half of the multiplier into A0 before
                        // reaching L1. L1 then ORs in the lower half.
                        c.A0 = 715784192;
                        goto L0;
                    }
                    c.A0 = 715784192;
                    goto L1;
                }
                c.V0 = a.ReadU8(c.S1 + 133);
                // Case 1 with +133 of at least 4: +133 drops by 3 (adding 253 wraps within the
                // byte) and the angle at +128 drops by 2048. For example, 5 becomes 2 and 3000
                // becomes 952.
                c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
                if (c.V0 != 0) {
                    c.A0 = 715784192;
                    goto L1;
                }
                c.A0 = 715784192;
                c.V0 = a.ReadU8(c.S1 + 133);
                c.V1 = a.ReadU16(c.S1 + 128);
                c.V0 = c.V0 + 253;
                c.V1 = c.V1 - 2048;
                a.WriteU8(c.S1 + 133, (byte)c.V0);
                a.WriteU16(c.S1 + 128, (ushort)c.V1);
                goto L1;
                // L0 (case 2): the angle at +128 grows by +133 times 192, built as (x*3)<<6. For
                // example, +133 = 2 adds 384.
                L0:
                c.V0 = a.ReadU8(c.S1 + 133);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = a.ReadU16(c.S1 + 128);
                c.V1 = c.V1 << 6;
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S1 + 128, (ushort)c.V0);
                // L1 computes S0 = +133*320/24, truncated toward zero. V1 = (x*5)<<6, and the high
                // word of its signed product with the constant in A0 is about V1/6. The shift by 2
                // divides by 4 more, and subtracting the sign word rounds negatives toward zero.
                // For example, +133 = 3 gives 960 and then 40.
                L1:
                c.V0 = a.ReadU8(c.S1 + 133);
                c.A0 = c.A0 | 43691;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 6;
                long Mult = (long)((int)c.V1) * (long)((int)c.A0);
                c.LO = (uint)Mult;
                c.HI = (uint)(Mult >> 32);
                c.V0 = a.ReadU16(c.S1 + 128);
                // The angle is masked to 0..4095 before use and copied to +30. For example, 4100
                // becomes 4.
                c.V0 = c.V0 & 4095;
                a.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 128);
                c.V1 = (uint)((int)c.V1 >> 31);
                a.WriteU16(c.S1 + 30, (ushort)c.V0);
                c.S0 = c.HI;
                c.S0 = (uint)((int)c.S0 >> 2);
                c.S0 = c.S0 - c.V1;
                c.RA = 2149200192;
                SoTN_main.rsin(c, m);
                // +8 receives the low 32 bits of S0 times the rsin result. A0 is reloaded from
                // +128 for rcos rather than reused.
                long Mult1 = (long)((int)c.S0) * (long)((int)c.V0);
                c.LO = (uint)Mult1;
                c.HI = (uint)(Mult1 >> 32);
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 128);
                c.V0 = c.LO;
                a.WriteU32(c.S1 + 8, c.V0);
                c.RA = 2149200212;
                SoTN_main.rcos(c, m);
                long Mult2 = (long)((int)c.S0) * (long)((int)c.V0);
                c.LO = (uint)Mult2;
                c.HI = (uint)(Mult2 >> 32);
                c.V0 = c.LO;
                // +12 is the negated low word of S0 times the rcos result.
                c.V0 = 0 - c.V0;
                a.WriteU32(c.S1 + 12, c.V0);
            }
            // On every call where the halfword at +80 is 13 or more, +8 and +12 are each scaled to
            // three quarters. Each value is divided by 4 toward zero (3 is added to a negative
            // value before the arithmetic shift) and then becomes x*2+x. For example, 100 becomes
            // 75 and -10 becomes -6, so repeated calls keep shrinking them.
            c.V0 = a.ReadU16(c.S1 + 80);
            c.V0 = (uint)(c.V0 < 13 ? 1 : 0);
            if (c.V0 == 0) {
                c.V1 = a.ReadU32(c.S1 + 8);
                if ((int)c.V1 < 0) {
                    c.V1 = c.V1 + 3;
                }
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V1 << 1;
                c.A0 = a.ReadU32(c.S1 + 12);
                c.V0 = c.V0 + c.V1;
                // Both branches store the new +8. The only difference is the +3 bias for a
                // negative +12.
                if ((int)c.A0 >= 0) {
                    a.WriteU32(c.S1 + 8, c.V0);
                } else {
                    a.WriteU32(c.S1 + 8, c.V0);
                    c.A0 = c.A0 + 3;
                }
                c.V1 = (uint)((int)c.A0 >> 2);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S1 + 12, c.V0);
            }
            c.RA = 2149200320;
            func_8019E3C0(c, m);
            // RCHI_AnimateEntity gets a table address in A0 and the entity in A1. A zero result in
            // V0 makes DestroyEntity_rchi free this entity.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 4472;
            c.A1 = c.S1;
            c.RA = 2149200336;
            RCHI_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.A0 = c.S1;
                c.RA = 2149200352;
                DestroyEntity_rchi(c, m);
            }
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }
        /// <summary>
        /// Cuts the quad given by four 8-byte vertices (A0–A3) into four quarters. Stack arguments
        /// give a 52-byte template record, a depth, an output record pointer and a work buffer. The
        /// method returns the next output pointer, or 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_UnkRecursivePrimFunc1(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            // Inside the 128-byte frame, SP+144..156 are the caller's SP+16..28: +144 is the
            // template, +148 the depth, +152 the output pointer and +156 the work buffer.
            c.SP = c.SP - 128;
            c.T0 = c.A0;
            c.T3 = a.ReadU32(c.SP + 152);
            c.T4 = a.ReadU32(c.SP + 156);
            c.T5 = a.ReadU32(c.SP + 144);
            c.T1 = c.A1;
            a.WriteU32(c.SP + 124, c.RA);
            a.WriteU32(c.SP + 120, c.FP);
            a.WriteU32(c.SP + 116, c.S7);
            a.WriteU32(c.SP + 112, c.S6);
            a.WriteU32(c.SP + 108, c.S5);
            a.WriteU32(c.SP + 104, c.S4);
            a.WriteU32(c.SP + 100, c.S3);
            a.WriteU32(c.SP + 96, c.S2);
            a.WriteU32(c.SP + 92, c.S1);
            // A zero output pointer makes the method return 0 at once, through L1.
            if (c.T3 == 0) {
                a.WriteU32(c.SP + 88, c.S0);
                goto L1;
            }
            a.WriteU32(c.SP + 88, c.S0);
            // Work buffer layout: the record copy starts at T2. S5 at +52 is a 3x3 grid of 8-byte
            // vertices (72 bytes). S6 at +124 is a 3x3 grid of byte pairs. T4 at +144 is passed
            // on, so each depth level uses 144 bytes.
            c.T2 = c.T4;
            c.T4 = c.T4 + 52;
            c.S5 = c.T4;
            c.T4 = c.T4 + 72;
            // Left/right word pairs read each 8-byte vertex at any alignment. The four corners
            // fill grid slots 0, 2, 6 and 8 (offsets 0, 16, 48, 64).
            c.V0 = a.ReadWordLeft(c.V0, c.T0 + 3);
            c.V0 = a.ReadWordRight(c.V0, c.T0);
            c.V1 = a.ReadWordLeft(c.V1, c.T0 + 7);
            c.V1 = a.ReadWordRight(c.V1, c.T0 + 4);
            a.WriteWordLeft(c.S5 + 3, c.V0);
            a.WriteWordRight(c.S5, c.V0);
            a.WriteWordLeft(c.S5 + 7, c.V1);
            a.WriteWordRight(c.S5 + 4, c.V1);
            c.V0 = a.ReadWordLeft(c.V0, c.T1 + 3);
            c.V0 = a.ReadWordRight(c.V0, c.T1);
            c.V1 = a.ReadWordLeft(c.V1, c.T1 + 7);
            c.V1 = a.ReadWordRight(c.V1, c.T1 + 4);
            a.WriteWordLeft(c.S5 + 19, c.V0);
            a.WriteWordRight(c.S5 + 16, c.V0);
            a.WriteWordLeft(c.S5 + 23, c.V1);
            a.WriteWordRight(c.S5 + 20, c.V1);
            c.V0 = a.ReadWordLeft(c.V0, c.A2 + 3);
            c.V0 = a.ReadWordRight(c.V0, c.A2);
            c.V1 = a.ReadWordLeft(c.V1, c.A2 + 7);
            c.V1 = a.ReadWordRight(c.V1, c.A2 + 4);
            a.WriteWordLeft(c.S5 + 51, c.V0);
            a.WriteWordRight(c.S5 + 48, c.V0);
            a.WriteWordLeft(c.S5 + 55, c.V1);
            a.WriteWordRight(c.S5 + 52, c.V1);
            c.V0 = a.ReadWordLeft(c.V0, c.A3 + 3);
            c.V0 = a.ReadWordRight(c.V0, c.A3);
            c.V1 = a.ReadWordLeft(c.V1, c.A3 + 7);
            c.V1 = a.ReadWordRight(c.V1, c.A3 + 4);
            a.WriteWordLeft(c.S5 + 67, c.V0);
            a.WriteWordRight(c.S5 + 64, c.V0);
            a.WriteWordLeft(c.S5 + 71, c.V1);
            a.WriteWordRight(c.S5 + 68, c.V1);
            c.S6 = c.T4;
            c.T4 = c.T4 + 20;
            c.A3 = c.T2;
            c.A2 = c.T5;
            c.T0 = c.A2 + 48;
            // Each 16-bit component at offsets 0, 2 and 4 becomes (a+b+1)>>1. Slot 1 comes from 0
            // and 2, slot 7 from 6 and 8, slot 3 from 0 and 6, slot 5 from 2 and 8, and the centre
            // slot 4 from 3 and 5. Slot 4 therefore has to be computed last. For example, 3 and 4
            // give 4, while -3 and -4 give -3.
            c.V0 = (uint)(short)a.ReadU16(c.S5);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 16);
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 18);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 2);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 8, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 4);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 20);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S5 + 10, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 48);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 64);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 12, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 50);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 66);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S5 + 56, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 52);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 68);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 58, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 48);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S5 + 60, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 2);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 50);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 24, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 4);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 52);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S5 + 26, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 28, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 16);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 64);
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 66);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 18);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 40, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 20);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 68);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S5 + 42, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 24);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 40);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 44, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 42);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 26);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S5 + 32, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 44);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 28);
            c.A0 = (uint)((int)c.A0 >> 1);
            a.WriteU16(c.S5 + 34, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 36, (ushort)c.V0);
            // The template's byte pairs at 12, 24, 36 and 48 become slots 0, 2, 6 and 8 of the S6
            // grid, at 2 bytes per slot.
            c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 12);
            c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 13);
            a.WriteU8(c.S6, (byte)c.V0);
            a.WriteU8(c.S6 + 1, (byte)c.V1);
            c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 24);
            c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 25);
            a.WriteU8(c.S6 + 4, (byte)c.V0);
            a.WriteU8(c.S6 + 5, (byte)c.V1);
            c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 36);
            c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 37);
            a.WriteU8(c.S6 + 12, (byte)c.V0);
            a.WriteU8(c.S6 + 13, (byte)c.V1);
            c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 48);
            c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 49);
            a.WriteU8(c.S6 + 16, (byte)c.V0);
            a.WriteU8(c.S6 + 17, (byte)c.V1);
            // The same midpoint rule applies here to unsigned bytes. A sum is at most 511, so each
            // result fits back in a byte.
            c.V0 = a.ReadU8(c.S6);
            c.V1 = a.ReadU8(c.S6 + 4);
            c.A0 = a.ReadU8(c.S6 + 5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = a.ReadU8(c.S6 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S6 + 2, (byte)c.V0);
            c.V0 = a.ReadU8(c.S6 + 12);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = a.ReadU8(c.S6 + 16);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S6 + 3, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S6 + 14, (byte)c.V0);
            c.V0 = a.ReadU8(c.S6 + 13);
            c.V1 = a.ReadU8(c.S6 + 17);
            c.A0 = a.ReadU8(c.S6 + 12);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = a.ReadU8(c.S6);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S6 + 15, (byte)c.V0);
            c.V0 = a.ReadU8(c.S6 + 1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = a.ReadU8(c.S6 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S6 + 6, (byte)c.V1);
            c.V1 = a.ReadU8(c.S6 + 4);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = a.ReadU8(c.S6 + 16);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S6 + 7, (byte)c.V0);
            c.V0 = a.ReadU8(c.S6 + 5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = a.ReadU8(c.S6 + 17);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S6 + 10, (byte)c.V1);
            c.V1 = a.ReadU8(c.S6 + 6);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = a.ReadU8(c.S6 + 10);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S6 + 11, (byte)c.V0);
            c.V0 = a.ReadU8(c.S6 + 7);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = a.ReadU8(c.S6 + 11);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S6 + 8, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S6 + 9, (byte)c.V0);
            // Copies the template's first 48 bytes in three 16-byte passes, stopping when A2
            // reaches T5+48. One more word follows, making 52 bytes written to the record at T2.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.A2);
                c.V1 = a.ReadU32(c.A2 + 4);
                c.A0 = a.ReadU32(c.A2 + 8);
                c.A1 = a.ReadU32(c.A2 + 12);
                a.WriteU32(c.A3, c.V0);
                a.WriteU32(c.A3 + 4, c.V1);
                a.WriteU32(c.A3 + 8, c.A0);
                a.WriteU32(c.A3 + 12, c.A1);
                c.A2 = c.A2 + 16;
                if (c.A2 == c.T0) {
                    break;
                }
                c.A3 = c.A3 + 16;
            }
            c.A3 = c.A3 + 16;
            c.V0 = a.ReadU32(c.A2);
            a.WriteU32(c.A3, c.V0);
            // S4 walks a table of four halfword slot indices per quarter, 8 bytes per entry. SP+48
            // counts quarters 0..3, and SP+56 holds the end address for the later copy.
            c.S4 = 2149056512;
            c.S4 = c.S4 + 4840;
            a.WriteU32(c.SP + 48, 0);
            c.T6 = c.T2 + 48;
            a.WriteU32(c.SP + 56, c.T6);
            L0:
            Interrupts.Poll(c, m);
            // Each index addresses both grids: 8*i into S5 for the vertex and 2*i into S6 for the
            // byte pair.
            c.S0 = (uint)(short)a.ReadU16(c.S4);
            c.S4 = c.S4 + 2;
            c.S1 = (uint)(short)a.ReadU16(c.S4);
            c.S4 = c.S4 + 2;
            c.S2 = (uint)(short)a.ReadU16(c.S4);
            c.S4 = c.S4 + 2;
            c.S3 = (uint)(short)a.ReadU16(c.S4);
            c.S4 = c.S4 + 2;
            // RotTransPers4 takes as stack arguments four output addresses in the record (+8, +20,
            // +32, +44) and the two locals at SP+40 and SP+44. T0–T4 are parked in the frame and
            // reloaded after the call.
            c.V0 = c.T2 + 8;
            a.WriteU32(c.SP + 16, c.V0);
            c.V0 = c.T2 + 20;
            a.WriteU32(c.SP + 20, c.V0);
            c.V0 = c.T2 + 32;
            a.WriteU32(c.SP + 24, c.V0);
            c.V0 = c.T2 + 44;
            a.WriteU32(c.SP + 28, c.V0);
            c.V0 = c.SP + 40;
            a.WriteU32(c.SP + 32, c.V0);
            c.V0 = c.SP + 44;
            a.WriteU32(c.SP + 36, c.V0);
            a.WriteU32(c.SP + 72, c.T2);
            a.WriteU32(c.SP + 76, c.T3);
            a.WriteU32(c.SP + 80, c.T4);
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
            a.WriteU32(c.SP + 64, c.T0);
            a.WriteU32(c.SP + 68, c.T1);
            c.RA = 2149201500;
            SoTN_main.RotTransPers4(c, m);
            c.S0 = c.S0 << 1;
            c.S0 = c.S0 + c.S6;
            c.S1 = c.S1 << 1;
            c.S1 = c.S1 + c.S6;
            c.S2 = c.S2 << 1;
            c.S2 = c.S2 + c.S6;
            c.S3 = c.S3 << 1;
            c.T2 = a.ReadU32(c.SP + 72);
            c.S3 = c.S3 + c.S6;
            // Writes the quarter's four byte pairs into the record in the same layout as the
            // template, so the record can serve as the next level's template.
            c.V1 = (uint)(sbyte)a.ReadU8(c.S0);
            c.A0 = (uint)(sbyte)a.ReadU8(c.S0 + 1);
            a.WriteU8(c.T2 + 12, (byte)c.V1);
            a.WriteU8(c.T2 + 13, (byte)c.A0);
            c.V1 = (uint)(sbyte)a.ReadU8(c.S1);
            c.A0 = (uint)(sbyte)a.ReadU8(c.S1 + 1);
            a.WriteU8(c.T2 + 24, (byte)c.V1);
            a.WriteU8(c.T2 + 25, (byte)c.A0);
            c.V1 = (uint)(sbyte)a.ReadU8(c.S2);
            c.A0 = (uint)(sbyte)a.ReadU8(c.S2 + 1);
            a.WriteU8(c.T2 + 36, (byte)c.V1);
            a.WriteU8(c.T2 + 37, (byte)c.A0);
            c.V1 = (uint)(sbyte)a.ReadU8(c.S3);
            c.A0 = (uint)(sbyte)a.ReadU8(c.S3 + 1);
            a.WriteU8(c.T2 + 48, (byte)c.V1);
            a.WriteU8(c.T2 + 49, (byte)c.A0);
            // V1 keeps RotTransPers4's result. Depth 1 emits the record; any other depth recurses
            // through L2.
            c.V1 = c.V0;
            c.V0 = 1;
            c.T0 = a.ReadU32(c.SP + 64);
            c.T1 = a.ReadU32(c.SP + 68);
            c.T3 = a.ReadU32(c.SP + 76);
            c.T6 = a.ReadU32(c.SP + 148);
            c.T4 = a.ReadU32(c.SP + 80);
            if (c.T6 != c.V0) {
                c.A0 = c.T1;
                goto L2;
            }
            c.A0 = c.T1;
            // At depth 1 a record is emitted only when that result is positive. Otherwise the code
            // moves on to the next quarter.
            if ((int)c.V1 <= 0) {
                c.A3 = c.T3;
                goto L3;
            }
            c.A3 = c.T3;
            // The output record's first word is saved, the 52-byte record is copied over it, and
            // then that word is written back. T3 follows that word to the next output record. A
            // zero word returns 0 at once and leaves any remaining quarters unprocessed.
            c.T0 = a.ReadU32(c.T3);
            c.A2 = c.T2;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.A2);
                c.V1 = a.ReadU32(c.A2 + 4);
                c.A0 = a.ReadU32(c.A2 + 8);
                c.A1 = a.ReadU32(c.A2 + 12);
                a.WriteU32(c.A3, c.V0);
                a.WriteU32(c.A3 + 4, c.V1);
                a.WriteU32(c.A3 + 8, c.A0);
                a.WriteU32(c.A3 + 12, c.A1);
                c.A2 = c.A2 + 16;
                c.T6 = a.ReadU32(c.SP + 56);
                if (c.A2 == c.T6) {
                    break;
                }
                c.A3 = c.A3 + 16;
            }
            c.A3 = c.A3 + 16;
            c.V0 = a.ReadU32(c.A2);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.T3, c.T0);
            c.T3 = c.T0;
            if (c.T3 != 0) {
                goto L3;
            }
            L1:
            c.V0 = 0;
            goto L4;
            // L2 passes the same quarter's vertices, this record as the template, depth-1, the
            // current output pointer and buffer+144 to the recursive call. Because the child works
            // past +144, the parent's grids stay intact. The child's return value becomes the new
            // output pointer. For example, depth 2 can produce up to 16 records.
            L2:
            c.A1 = c.T0;
            c.A2 = c.FP;
            c.T6 = a.ReadU32(c.SP + 148);
            c.A3 = c.S7;
            a.WriteU32(c.SP + 16, c.T2);
            a.WriteU32(c.SP + 24, c.T3);
            a.WriteU32(c.SP + 28, c.T4);
            a.WriteU32(c.SP + 72, c.T2);
            a.WriteU32(c.SP + 80, c.T4);
            c.V0 = c.T6 - 1;
            a.WriteU32(c.SP + 20, c.V0);
            c.RA = 2149201788;
            RCHI_UnkRecursivePrimFunc1(c, m);
            c.T3 = c.V0;
            c.T4 = a.ReadU32(c.SP + 80);
            c.T2 = a.ReadU32(c.SP + 72);
            // After four quarters, the current output pointer is returned in V0.
            L3:
            c.T6 = a.ReadU32(c.SP + 48);
            c.T6 = c.T6 + 1;
            c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
            if (c.V0 != 0) {
                a.WriteU32(c.SP + 48, c.T6);
                goto L0;
            }
            a.WriteU32(c.SP + 48, c.T6);
            c.V0 = c.T3;
            L4:
            c.RA = a.ReadU32(c.SP + 124);
            c.FP = a.ReadU32(c.SP + 120);
            c.S7 = a.ReadU32(c.SP + 116);
            c.S6 = a.ReadU32(c.SP + 112);
            c.S5 = a.ReadU32(c.SP + 108);
            c.S4 = a.ReadU32(c.SP + 104);
            c.S3 = a.ReadU32(c.SP + 100);
            c.S2 = a.ReadU32(c.SP + 96);
            c.S1 = a.ReadU32(c.SP + 92);
            c.S0 = a.ReadU32(c.SP + 88);
            c.SP = c.SP + 128;
            return;
        }
    }
}
