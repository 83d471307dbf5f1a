/*
 * Both methods are register-level translations of MIPS routines: arguments arrive in A0–A3 and in
 * stack slots above SP, results come back in V0, and each method builds its own frame on the
 * emulated stack, saving the callee-saved registers it uses and reloading them before it returns.
 * EntityBigRedFireball_rwrp sets up an entity on its first update and derives a velocity from a
 * speed byte and a 12-bit angle through rsin and rcos. On later frames it damps that velocity,
 * then moves and animates the entity and destroys it when animation reports zero.
 * UnkRecursivePrimFunc1_rwrp splits four 8-byte vertices and a 0x34-byte record into a 3x3 grid
 * and projects each of four quadrants with RotTransPers4. It then either recurses on each quadrant
 * with a smaller depth or copies the record into a linked chain of output records, returning the
 * next free one.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled {
    // Overrides for functions in SoTN
    public static partial class SoTN_rwrp {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBigRedFireball_rwrp(CpuContext c, IMemory m) {
            // The cast assumes every IMemory passed in is a PSMemory; the raw interface m is what
            // gets forwarded to the called routines.
            PSMemory memory = (PSMemory)m;
            
            // Base address from which both data pointers below are formed: base plus 0x458 for
            // InitializeEntity and base plus 0xEEC for AnimateEntity.
            const uint offset = 2149056512;
            
            // 32-byte frame: S0 at SP+0x10, S1 at SP+0x14, RA at SP+0x18; all three are reloaded
            // at the end, so the caller sees them unchanged.
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + 0x14, c.S1);
            // S1 holds the entity pointer for the whole method; A0 is reused for call arguments,
            // so every field access below goes through S1.
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 0x18, c.RA);
            memory.WriteU32(c.SP + 0x10, c.S0);
            // A zero halfword at entity+0x2C sends control into the setup block, the only place
            // where the angle and the initial velocity are computed.
            c.V0 = memory.ReadU16(c.S1 + 0x2C);
            if (c.V0 == 0) {
                // L0AC_18E0
                c.A0 = offset;
                c.A0 = c.A0 + 0x458;
                c.RA = 2149131720; // RWRP: Made this a virtual address because running from a different block is fine
                InitializeEntity_rwrp(c, m);
                // The byte at +0x18 is read after InitializeEntity and only ORed with 0x30, and
                // +0x19 only gets 0xC ORed in, so bits already set in both bytes are kept.
                c.V1 = memory.ReadU8(c.S1 + 0x18);
                c.V0 = 2;
                memory.WriteU16(c.S1 + 0x54, (ushort)c.V0);
                c.V0 = 0x81B6;
                memory.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                c.V0 = 0x70;
                memory.WriteU8(c.S1 + 0x6C, (byte)c.V0);
                c.V0 = 0xC0;
                memory.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                c.V0 = memory.ReadU8(c.S1 + 0x19);
                c.V1 = c.V1 | 0x30;
                memory.WriteU8(c.S1 + 0x18, (byte)c.V1);
                c.V1 = memory.ReadU8(c.S1 + 0x84);
                c.V0 = c.V0 | 0xC;
                memory.WriteU8(c.S1 + 0x19, (byte)c.V0);
                c.V0 = 1;
                // The byte at +0x84 picks how the angle at +0x80 is adjusted: 1 leads to the speed
                // check below, 2 jumps to L0, and any other value goes straight to L1 with the
                // angle unchanged. Every path loads A0 with the upper half of the divisor constant
                // that L1 completes.
                if (c.V1 == c.V0) { // B0F8_18F8
                    c.V0 = 2;
                } else { // PC: B0A8
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.A0 = 0x2AAA0000;
                        goto L0;
                    } else {
                        c.A0 = 0x2AAA0000;
                        goto L1;
                    }
                }
                // B0F8_18F8
                c.V0 = memory.ReadU8(c.S1 + 0x85);
                // In mode 1, a speed byte at +0x85 below 4 leaves both speed and angle as they
                // are; 4 or more goes to the adjustment branch.
                c.V0 = (c.V0 < 0x4) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.A0 = 0x2AAA0000;
                    goto L1;
                } else {
                    // PC: B0A4
                    c.A0 = 0x2AAA0000;
                    c.V0 = memory.ReadU8(c.S1 + 0x85);
                    c.V1 = memory.ReadU16(c.S1 + 0x80);
                    // Adding 0xFD and storing a byte subtracts 3 modulo 256, e.g. 5 + 0xFD =
                    // 0x102, stored as 0x02. The angle loses 0x800, half of the 0x1000 range that
                    // the mask at L1 keeps.
                    c.V0 = c.V0 + 0xFD;
                    c.V1 = c.V1 - 0x800;
                    memory.WriteU8(c.S1 + 0x85, (byte)c.V0);
                    memory.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                    goto L1;
                }
                // L0 adds speed * 3 << 6, i.e. speed * 192, to the angle; speed 2 adds 384. The
                // sum is stored as a halfword, and the mask at L1 wraps it into 0..0xFFF.
                L0:
                c.V0 = memory.ReadU8(c.S1 + 0x85);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = memory.ReadU16(c.S1 + 0x80);
                c.V1 = c.V1 << 6;
                c.V0 = c.V0 + c.V1;
                memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                
                L1:
                // B1F0_19F0
                c.V0 = memory.ReadU8(c.S1 + 0x85);
                // A0 becomes 0x2AAAAAAB, about 2^32/6; taking the HI word and shifting it right by
                // 2 turns the multiply into a signed division by 24.
                c.A0 = c.A0 | 0xAAAB;
                // V1 = speed * 5 << 6 = speed * 320, so the magnitude in S0 ends up as speed * 320
                // / 24 = speed * 40 / 3. Speed 3 gives 960, HI = 160, and 160 >> 2 = 40.
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 6;
                // Signed 64-bit product split into LO and HI as the MIPS multiply unit does; only
                // HI is used for this division.
                long result01 = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint)(result01);
                c.HI = (uint)(result01 >> 32);
                c.V0 = memory.ReadU16(c.S1 + 0x80);
                // The angle is kept in 0..0xFFF, stored back at +0x80, mirrored at +0x1E, and
                // passed to rsin sign-extended in A0.
                c.V0 = c.V0 & 0xFFF;
                memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                c.A0 = (uint)(int)(short)memory.ReadU16(c.S1 + 0x80);
                // V1 becomes -1 for a negative dividend and 0 otherwise; subtracting it rounds the
                // quotient toward zero instead of toward minus infinity.
                c.V1 = (uint)((int)c.V1 >> 31);
                // B22C_1A2C
                memory.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
                // S0 holds the magnitude so it is still available for both products after the rsin
                // and rcos calls.
                c.S0 = c.HI;
                c.S0 = (uint)((int)c.S0 >> 2);
                c.S0 = c.S0 - c.V1;
                c.RA = 2149131956; // RWRP: Made this a virtual address because running from a different block is fine
                SoTN_main.rsin(c, m);
                // The X velocity at +0x08 is magnitude times the rsin result, keeping only the low
                // 32 bits from LO.
                long result1 = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)(result1);
                c.HI = (uint)(result1 >> 32);
                // A0 is reloaded from +0x80 before rcos rather than relying on its value after
                // rsin.
                c.A0 = (uint)(int)(short)memory.ReadU16(c.S1 + 0x80);
                c.V0 = c.LO;
                memory.WriteU32(c.S1 + 0x08, c.V0);
                c.RA = 2149131976; // RWRP: Made this a virtual address because running from a different block is fine
                SoTN_main.rcos(c, m);
                long result2 = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)(result2);
                c.HI = (uint)(result2 >> 32);
                c.V0 = c.LO;
                // The Y velocity at +0x0C is the negated product of magnitude and the rcos result,
                // so a positive cosine result gives a negative +0x0C.
                c.V0 = 0 - c.V0;
                memory.WriteU32(c.S1 + 0x0C, c.V0);
            }
            // B274_1A74
            c.V0 = memory.ReadU16(c.S1 + 0x50);
            // This runs on every update: once the halfword at +0x50 is 13 or more, both velocities
            // are scaled by 3/4 on each frame.
            c.V0 = (c.V0 < 0xD) ? 1u : 0u;
            if (c.V0 == 0) {
                // B2B4_1AB4
                c.V1 = memory.ReadU32(c.S1 + 0x08);
                // Adding 3 before the arithmetic shift makes the divide by 4 round toward zero.
                // For example, -10 becomes -7, shifts to -2, and times 3 gives -6; +10 gives 2,
                // then 6.
                if ((int)c.V1 < 0) {
                    // B2C0_1AC0
                    c.V1 = c.V1 + 3;
                }
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V1 << 1;
                c.A0 = memory.ReadU32(c.S1 + 0x0C);
                c.V0 = c.V0 + c.V1;
                // Both branches store the scaled X value; only the negative branch biases the Y
                // value by 3 before its shift, as with X.
                if ((int)c.A0 >= 0) {
                    memory.WriteU32(c.S1 + 0x08, c.V0);
                } else {
                    // B2F8_1AF8
                    memory.WriteU32(c.S1 + 0x08, c.V0);
                    c.A0 = c.A0 + 0x3;
                }
                c.V1 = (uint)((int)c.A0 >> 2);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                memory.WriteU32(c.S1 + 0x0C, c.V0);
            }
            // B328_1B28
            c.RA = 2149132084; // RWRP: Made this a virtual address because running from a different block is fine
            // MoveEntity runs after the damping step, so it sees the velocity as scaled on this
            // frame.
            MoveEntity_rwrp(c, m);
            // B338_1B38
            c.A0 = offset;
            c.A0 = c.A0 + 0xEEC;
            c.A1 = c.S1;
            c.RA = 2149132100; // RWRP: Made this a virtual address because running from a different block is fine
            // A0 = base + 0xEEC and A1 = entity. A zero return in V0 leads to DestroyEntity with
            // the entity in A0; any other return keeps the entity alive.
            AnimateEntity_rwrp(c, m);
            if (c.V0 == 0) {
                // B368_1B68
                c.A0 = c.S1;
                c.RA = 2149132116; // RWRP: Made this a virtual address because running from a different block is fine
                DestroyEntity_rwrp(c, m);
            }
            // B370_1B70
            c.RA = memory.ReadU32(c.SP + 0x18);
            c.S1 = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 32;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc1_rwrp(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;

            // 0x80-byte frame. The caller's stack arguments at its SP+0x10 and up sit at SP+0x90
            // onward after the decrement: SP+0x90 is the source record, SP+0x94 the depth, SP+0x98
            // the output-record pointer, and SP+0x9C the scratch buffer.
            c.SP = c.SP - 0x80;
            c.T0 = c.A0;
            c.T3 = memory.ReadU32(c.SP + 0x98);
            c.T4 = memory.ReadU32(c.SP + 0x9C);
            c.T5 = memory.ReadU32(c.SP + 0x90);
            c.T1 = c.A1;
            memory.WriteU32(c.SP + 0x7C, c.RA);
            memory.WriteU32(c.SP + 0x78, c.FP);
            memory.WriteU32(c.SP + 0x74, c.S7);
            memory.WriteU32(c.SP + 0x70, c.S6);
            memory.WriteU32(c.SP + 0x6C, c.S5);
            memory.WriteU32(c.SP + 0x68, c.S4);
            memory.WriteU32(c.SP + 0x64, c.S3);
            memory.WriteU32(c.SP + 0x60, c.S2);
            memory.WriteU32(c.SP + 0x5C, c.S1);
            // A null output pointer returns 0 at once; this is also how running out of output
            // records in a deeper call propagates back up.
            if (c.T3 == 0) {
                // EC84_2684
                memory.WriteU32(c.SP + 0x58, c.S0);
                goto L1;
            }
            // PC: EAA4
            memory.WriteU32(c.SP + 0x58, c.S0);
            // The scratch buffer is split into T2 = start (0x34-byte working record), S5 =
            // start+0x34 (nine 8-byte vertex slots), and S6 = start+0x7C (nine 2-byte pairs). T4
            // becomes start+0x90, the buffer a recursive call receives, so each level uses 0x90
            // bytes.
            c.T2 = c.T4;
            c.T4 = c.T4 + 0x34;
            c.S5 = c.T4;
            c.T4 = c.T4 + 0x48;
            // The four input vertices are copied 8 bytes each with left/right word pairs, which
            // handle unaligned addresses. They land in grid slots 0, 2, 6 and 8 (offsets 0x00,
            // 0x10, 0x30, 0x40), the corners of a 3x3 grid.
            c.V0 = memory.ReadWordLeft(c.V0, c.T0 + 0x3);
            c.V0 = memory.ReadWordRight(c.V0, c.T0);
            c.V1 = memory.ReadWordLeft(c.V1, c.T0 + 0x7);
            c.V1 = memory.ReadWordRight(c.V1, c.T0 + 0x4);
            memory.WriteWordLeft(c.S5 + 0x3, c.V0);
            memory.WriteWordRight(c.S5 + 0x0, c.V0);
            memory.WriteWordLeft(c.S5 + 0x7, c.V1);
            memory.WriteWordRight(c.S5 + 0x4, c.V1);
            c.V0 = memory.ReadWordLeft(c.V0, c.T1 + 0x3);
            c.V0 = memory.ReadWordRight(c.V0, c.T1);
            c.V1 = memory.ReadWordLeft(c.V1, c.T1 + 0x7);
            c.V1 = memory.ReadWordRight(c.V1, c.T1 + 0x4);
            memory.WriteWordLeft(c.S5 + 0x13, c.V0);
            memory.WriteWordRight(c.S5 + 0x10, c.V0);
            memory.WriteWordLeft(c.S5 + 0x17, c.V1);
            memory.WriteWordRight(c.S5 + 0x14, c.V1);
            c.V0 = memory.ReadWordLeft(c.V0, c.A2 + 0x3);
            c.V0 = memory.ReadWordRight(c.V0, c.A2);
            c.V1 = memory.ReadWordLeft(c.V1, c.A2 + 0x7);
            c.V1 = memory.ReadWordRight(c.V1, c.A2 + 0x4);
            memory.WriteWordLeft(c.S5 + 0x33, c.V0);
            memory.WriteWordRight(c.S5 + 0x30, c.V0);
            memory.WriteWordLeft(c.S5 + 0x37, c.V1);
            memory.WriteWordRight(c.S5 + 0x34, c.V1);
            c.V0 = memory.ReadWordLeft(c.V0, c.A3 + 0x3);
            c.V0 = memory.ReadWordRight(c.V0, c.A3);
            c.V1 = memory.ReadWordLeft(c.V1, c.A3 + 0x7);
            c.V1 = memory.ReadWordRight(c.V1, c.A3 + 0x4);
            memory.WriteWordLeft(c.S5 + 0x43, c.V0);
            memory.WriteWordRight(c.S5 + 0x40, c.V0);
            memory.WriteWordLeft(c.S5 + 0x47, c.V1);
            memory.WriteWordRight(c.S5 + 0x44, c.V1);
            c.S6 = c.T4;
            c.T4 = c.T4 + 0x14;
            c.A3 = c.T2;
            c.A2 = c.T5;
            c.T0 = c.A2 + 0x30;
            // Midpoints fill the remaining slots, one signed 16-bit component at a time at offsets
            // 0, 2 and 4: slot 1 from 0 and 2, slot 7 from 6 and 8, slot 3 from 0 and 6, slot 5
            // from 2 and 8, and the centre slot 4 from 3 and 5. Each value is (a + b + 1) >> 1
            // with an arithmetic shift, so 3 and 6 give 5, and -3 and -6 give -4.
            c.V0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x0);
            c.V1 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x10);
            c.A0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x12);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V1 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x2);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 0x8, (ushort)c.V0);
            c.V0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x4);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x14);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S5 + 0xA, (ushort)c.V1);
            c.V1 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x30);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x40);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 0xC, (ushort)c.V0);
            c.V0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x32);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x42);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S5 + 0x38, (ushort)c.V1);
            c.V1 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x34);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x44);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 0x3A, (ushort)c.V0);
            c.V0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x0);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x30);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S5 + 0x3C, (ushort)c.V1);
            c.V1 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x2);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x32);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 0x18, (ushort)c.V0);
            c.V0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x4);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x34);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S5 + 0x1A, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 0x1C, (ushort)c.V0);
            c.V0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x10);
            c.V1 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x40);
            c.A0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x42);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V1 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x12);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 0x28, (ushort)c.V0);
            c.V0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x14);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x44);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S5 + 0x2A, (ushort)c.V1);
            c.V1 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x18);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x28);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 0x2C, (ushort)c.V0);
            c.V0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x2A);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x1A);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S5 + 0x20, (ushort)c.V1);
            c.V1 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x2C);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 0x1;
            c.V0 = (uint)(int)(short)memory.ReadU16(c.S5 + 0x1C);
            c.A0 = (uint)((int)c.A0 >> 1);
            memory.WriteU16(c.S5 + 0x22, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 0x24, (ushort)c.V0);
            // Byte pairs at +0x0C, +0x18, +0x24 and +0x30 of the source record become the corner
            // pairs of the second grid (S6 offsets 0, 4, 0xC, 0x10). The same midpoint rule fills
            // offsets 2, 6, 0xA, 0xE and the centre at 8, but these bytes are read unsigned, so 10
            // and 15 give 13.
            c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 0xC);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 0xD);
            memory.WriteU8(c.S6 + 0x0, (byte)c.V0);
            memory.WriteU8(c.S6 + 0x1, (byte)c.V1);
            c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 0x18);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 0x19);
            memory.WriteU8(c.S6 + 0x4, (byte)c.V0);
            memory.WriteU8(c.S6 + 0x5, (byte)c.V1);
            c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 0x24);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 0x25);
            memory.WriteU8(c.S6 + 0xC, (byte)c.V0);
            memory.WriteU8(c.S6 + 0xD, (byte)c.V1);
            c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 0x30);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 0x31);
            memory.WriteU8(c.S6 + 0x10, (byte)c.V0);
            memory.WriteU8(c.S6 + 0x11, (byte)c.V1);
            c.V0 = memory.ReadU8(c.S6 + 0x0);
            c.V1 = memory.ReadU8(c.S6 + 0x4);
            c.A0 = memory.ReadU8(c.S6 + 0x5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V1 = memory.ReadU8(c.S6 + 0x1);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S6 + 0x2, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S6 + 0xC);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = memory.ReadU8(c.S6 + 0x10);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S6 + 0x3, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S6 + 0xE, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S6 + 0xD);
            c.V1 = memory.ReadU8(c.S6 + 0x11);
            c.A0 = memory.ReadU8(c.S6 + 0xC);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V1 = memory.ReadU8(c.S6 + 0x0);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S6 + 0xF, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S6 + 0x1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = memory.ReadU8(c.S6 + 0xD);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S6 + 0x6, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S6 + 0x4);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = memory.ReadU8(c.S6 + 0x10);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S6 + 0x7, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S6 + 0x5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = memory.ReadU8(c.S6 + 0x11);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S6 + 0xA, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S6 + 0x6);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = memory.ReadU8(c.S6 + 0xA);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S6 + 0xB, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S6 + 0x7);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = memory.ReadU8(c.S6 + 0xB);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S6 + 0x8, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S6 + 0x9, (byte)c.V0);
            // Copies the source record into the working record at T2 in 16-byte steps. The break
            // skips the A3 step, so after three passes A3 is at T2+0x20, and the extra step plus
            // the single word below complete the 0x34 bytes.
            for (; true; c.A3 = c.A3 + 0x10) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = memory.ReadU32(c.A2 + 0x0);
                c.V1 = memory.ReadU32(c.A2 + 0x4);
                c.A0 = memory.ReadU32(c.A2 + 0x8);
                c.A1 = memory.ReadU32(c.A2 + 0xC);
                memory.WriteU32(c.A3 + 0x0, c.V0);
                memory.WriteU32(c.A3 + 0x4, c.V1);
                memory.WriteU32(c.A3 + 0x8, c.A0);
                memory.WriteU32(c.A3 + 0xC, c.A1);
                c.A2 = c.A2 + 0x10;
                if (c.A2 == c.T0) break;
            }
            c.A3 = c.A3 + 0x10;
            c.V0 = memory.ReadU32(c.A2 + 0x0);
            memory.WriteU32(c.A3 + 0x0, c.V0);
            // S4 walks a table of signed 16-bit slot indices, four per quadrant; the counter at
            // SP+0x30 runs the loop four times, so 16 entries are read. SP+0x38 holds T2+0x30, the
            // end marker for the later copy loop.
            c.S4 = 2149056512;
            c.S4 = c.S4 + 0x105C;
            memory.WriteU32(c.SP + 0x30, 0);
            c.T6 = c.T2 + 0x30;
            memory.WriteU32(c.SP + 0x38, c.T6);
            L0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Each index selects grid slots: vertex pointer S5 + index*8 for RotTransPers4, and
            // pair pointer S6 + index*2 for the record bytes.
            c.S0 = (uint)(int)(short)memory.ReadU16(c.S4 + 0x0);
            c.S4 = c.S4 + 0x2;
            c.S1 = (uint)(int)(short)memory.ReadU16(c.S4 + 0x0);
            c.S4 = c.S4 + 0x2;
            c.S2 = (uint)(int)(short)memory.ReadU16(c.S4 + 0x0);
            c.S4 = c.S4 + 0x2;
            c.S3 = (uint)(int)(short)memory.ReadU16(c.S4 + 0x0);
            c.S4 = c.S4 + 0x2;
            // Stack arguments for RotTransPers4 are four addresses inside the working record
            // (+0x08, +0x14, +0x20, +0x2C) and two frame slots, SP+0x28 and SP+0x2C. T2, T3, T4
            // and the first two vertex pointers are saved in the frame and reloaded after the
            // call.
            c.V0 = c.T2 + 0x8;
            memory.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = c.T2 + 0x14;
            memory.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = c.T2 + 0x20;
            memory.WriteU32(c.SP + 0x18, c.V0);
            c.V0 = c.T2 + 0x2C;
            memory.WriteU32(c.SP + 0x1C, c.V0);
            c.V0 = c.SP + 0x28;
            memory.WriteU32(c.SP + 0x20, c.V0);
            c.V0 = c.SP + 0x2C;
            memory.WriteU32(c.SP + 0x24, c.V0);
            memory.WriteU32(c.SP + 0x48, c.T2);
            memory.WriteU32(c.SP + 0x4C, c.T3);
            memory.WriteU32(c.SP + 0x50, c.T4);
            c.V0 = c.S0 << 0x3;
            c.T1 = c.S5 + c.V0;
            c.A0 = c.T1;
            c.V0 = c.S1 << 0x3;
            c.T0 = c.S5 + c.V0;
            c.A1 = c.T0;
            c.V0 = c.S2 << 0x3;
            c.FP = c.S5 + c.V0;
            c.A2 = c.FP;
            c.V0 = c.S3 << 0x3;
            c.S7 = c.S5 + c.V0;
            c.A3 = c.S7;
            memory.WriteU32(c.SP + 0x40, c.T0);
            memory.WriteU32(c.SP + 0x44, c.T1);
            c.RA = 2149133264; // RWRP: Made this a virtual address because running from a different block is fine
            SoTN_main.RotTransPers4(c, m);
            // After the call, the selected pairs of the second grid are written into the working
            // record at the offsets the source record used, so the record now carries this
            // quadrant's pairs.
            c.S0 = c.S0 << 0x1;
            c.S0 = c.S0 + c.S6;
            c.S1 = c.S1 << 0x1;
            c.S1 = c.S1 + c.S6;
            c.S2 = c.S2 << 0x1;
            c.S2 = c.S2 + c.S6;
            c.S3 = c.S3 << 0x1;
            c.T2 = memory.ReadU32(c.SP + 0x48);
            c.S3 = c.S3 + c.S6;
            c.V1 = (uint)(sbyte)memory.ReadU8(c.S0 + 0x0);
            c.A0 = (uint)(sbyte)memory.ReadU8(c.S0 + 0x1);
            memory.WriteU8(c.T2 + 0xC, (byte)c.V1);
            memory.WriteU8(c.T2 + 0xD, (byte)c.A0);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.S1 + 0x0);
            c.A0 = (uint)(sbyte)memory.ReadU8(c.S1 + 0x1);
            memory.WriteU8(c.T2 + 0x18, (byte)c.V1);
            memory.WriteU8(c.T2 + 0x19, (byte)c.A0);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.S2 + 0x0);
            c.A0 = (uint)(sbyte)memory.ReadU8(c.S2 + 0x1);
            memory.WriteU8(c.T2 + 0x24, (byte)c.V1);
            memory.WriteU8(c.T2 + 0x25, (byte)c.A0);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.S3 + 0x0);
            c.A0 = (uint)(sbyte)memory.ReadU8(c.S3 + 0x1);
            memory.WriteU8(c.T2 + 0x30, (byte)c.V1);
            memory.WriteU8(c.T2 + 0x31, (byte)c.A0);
            // The RotTransPers4 result moves to V1 for the leaf test. The depth argument at
            // SP+0x94 chooses the path: any value other than 1 recurses, and 1 emits output
            // records.
            c.V1 = c.V0;
            c.V0 = 1;
            c.T0 = memory.ReadU32(c.SP + 0x40);
            c.T1 = memory.ReadU32(c.SP + 0x44);
            c.T3 = memory.ReadU32(c.SP + 0x4C);
            c.T6 = memory.ReadU32(c.SP + 0x94);
            c.T4 = memory.ReadU32(c.SP + 0x50);
            if (c.T6 != c.V0) {
                // EA1C_241C
                c.A0 = c.T1;
                goto L2;
            }
            // PC: EA08
            c.A0 = c.T1;
            // At depth 1, a result of zero or less emits nothing for this quadrant and leaves the
            // output pointer unchanged.
            if ((int)c.V1 <= 0) {
                c.A3 = c.T3;
                goto L3;
            }
            // EA20_2420
            c.A3 = c.T3;
            // The first word of each output record links to the next record. It is saved before
            // the 0x34-byte copy overwrites it, then written back, and T3 advances to it; a zero
            // link sends control to L1, which returns 0.
            c.T0 = memory.ReadU32(c.T3 + 0x0);
            c.A2 = c.T2;
            for (; true; c.A3 = c.A3 + 0x10) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = memory.ReadU32(c.A2 + 0x0);
                c.V1 = memory.ReadU32(c.A2 + 0x4);
                c.A0 = memory.ReadU32(c.A2 + 0x8);
                c.A1 = memory.ReadU32(c.A2 + 0xC);
                memory.WriteU32(c.A3 + 0x0, c.V0);
                memory.WriteU32(c.A3 + 0x4, c.V1);
                memory.WriteU32(c.A3 + 0x8, c.A0);
                memory.WriteU32(c.A3 + 0xC, c.A1);
                c.A2 = c.A2 + 0x10;
                c.T6 = memory.ReadU32(c.SP + 0x38);
                if (c.A2 == c.T6) break;
            }
            // EA5C_245C
            c.A3 = c.A3 + 0x10;
            c.V0 = memory.ReadU32(c.A2 + 0x0);
            memory.WriteU32(c.A3 + 0x0, c.V0);
            memory.WriteU32(c.T3 + 0x0, c.T0);
            c.T3 = c.T0;
            if (c.T3 != 0) {
                goto L3;
            }
            L1:
            c.V0 = 0;
            goto L4;
            L2:
            c.A1 = c.T0;
            c.A2 = c.FP;
            c.T6 = memory.ReadU32(c.SP + 0x94);
            c.A3 = c.S7;
            memory.WriteU32(c.SP + 0x10, c.T2);
            memory.WriteU32(c.SP + 0x18, c.T3);
            memory.WriteU32(c.SP + 0x1C, c.T4);
            memory.WriteU32(c.SP + 0x48, c.T2);
            memory.WriteU32(c.SP + 0x50, c.T4);
            c.V0 = c.T6 - 0x1;
            memory.WriteU32(c.SP + 0x14, c.V0);
            c.RA = 2149133552; // RWRP: Made this a virtual address because running from a different block is fine
            UnkRecursivePrimFunc1_rwrp(c, m);
            // The callee returns the next free output record, or 0, and T3 takes it. A 0 makes the
            // next quadrant's recursive call return 0 at once; S4–S7 and FP survive because this
            // method saves and reloads them itself.
            c.T3 = c.V0;
            c.T4 = memory.ReadU32(c.SP + 0x50);
            c.T2 = memory.ReadU32(c.SP + 0x48);
            L3:
            // EAB4_24B4
            c.T6 = memory.ReadU32(c.SP + 0x30);
            c.T6 = c.T6 + 0x1;
            c.V0 = ((int)c.T6 < 0x4) ? 1u : 0u;
            if (c.V0 != 0) {
                memory.WriteU32(c.SP + 0x30, c.T6);
                goto L0;
            } else {
                memory.WriteU32(c.SP + 0x30, c.T6);
                c.V0 = c.T3;
            }
            L4:
            c.RA = memory.ReadU32(c.SP + 0x7C);
            c.FP = memory.ReadU32(c.SP + 0x78);
            c.S7 = memory.ReadU32(c.SP + 0x74);
            c.S6 = memory.ReadU32(c.SP + 0x70);
            c.S5 = memory.ReadU32(c.SP + 0x6C);
            c.S4 = memory.ReadU32(c.SP + 0x68);
            c.S3 = memory.ReadU32(c.SP + 0x64);
            c.S2 = memory.ReadU32(c.SP + 0x60);
            c.S1 = memory.ReadU32(c.SP + 0x5C);
            c.S0 = memory.ReadU32(c.SP + 0x58);
            c.SP = c.SP + 0x80;
        }
    }
}
