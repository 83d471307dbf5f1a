/*
 * Moves and probes entities stored in emulated memory, spawns and initialises entities, and steps
 * them each call, working through a shared CPU register context in which arguments arrive in A0–A2
 * and a result leaves in V0. Each routine spills the callee-saved registers it uses, plus RA, to a
 * stack frame and restores them before returning, so a caller's S registers survive. RA is set
 * before every call because the callees return through it. UnkCollisionFunc4_no2 returns a packed
 * byte built from up to two calls to a probe routine. The two per-frame handlers branch on
 * halfword +0x2C of the entity: zero runs one-time setup through InitializeEntity_no2, nonzero
 * steps the entity and may end it with DestroyEntity_no2. MakeExplosions_no2 spawns its children
 * with CreateEntityFromEntity_no2.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_no2 {
        /// <summary>
        /// Calls MoveEntity_no2, then uses the low two bits of A0 as a direction code 0–3 to probe
        /// around the record whose pointer is stored at 0x8006C3B8. Codes 0 and 1 shift halfword +6
        /// by +3 or -3, and codes 2 and 3 shift halfword +2 the same way. The routine whose address
        /// is stored at 0x8003C7BC is then called, with the result buffer at SP+0x10. V0 returns a
        /// byte: the code (possibly rewritten), plus 0x80 when the first probe misses, plus 0x40
        /// when both probes hit, plus bits decoded from the probe's flag halfword.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc4_no2(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
        // SP+0x10..0x37 is the probe result buffer. The saved registers sit above it at
        // 0x38..0x50, so the halfword reads at up to +0x30 stay inside the buffer.
        c.SP = c.SP - 0x58;
        mem.WriteU32(c.SP + 0x38, c.S0);
        // A0 is copied into callee-saved S0 so that the direction code survives the MoveEntity_no2
        // call.
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x50, c.RA);
        mem.WriteU32(c.SP + 0x4C, c.S5);
        mem.WriteU32(c.SP + 0x48, c.S4);
        mem.WriteU32(c.SP + 0x44, c.S3);
        mem.WriteU32(c.SP + 0x40, c.S2);
        mem.WriteU32(c.SP + 0x3C, c.S1);
        c.RA = 0x801C029C;
        MoveEntity_no2(c, m);
        // S2, S4 and S5 start at zero because on early exits they are added into the result
        // unchanged.
        c.S2 = 0x0;
        c.S4 = 0x0;
        c.S5 = 0x0;
        // Masking limits the code to 0..3, so exactly one of the paths for 0, 1, 2 or 3 runs. Code
        // 1 falls through to the block after this if/else.
        c.S0 = c.S0 & 0x3;
        c.V1 = c.S0 & 0xFF;
        c.V0 = 0x1;
        if (c.V1 == c.V0) {
            c.S1 = 0x0;
        } else {
            c.S1 = 0x0;
            c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
            if (c.V0 != 0x0) {
                if (c.V1 == 0x0) {
                    c.A2 = c.SP + 0x10;
                    goto L0;
                }
                c.A2 = c.SP + 0x10;
                c.V0 = c.S1 & 0x8000;
                goto L12;
            }
            c.V0 = 0x2;
            if (c.V1 == c.V0) {
                c.V0 = 0x3;
                goto L5;
            }
            c.V0 = 0x3;
            if (c.V1 == c.V0) {
                c.A2 = c.SP + 0x10;
                goto L6;
            }
            c.A2 = c.SP + 0x10;
            c.V0 = c.S1 & 0x8000;
            goto L12;
            L0: ;
            // Code 0 path: the halfword at +6 is raised by 3 and written back. The probe is then
            // called with A0 = signed +2, A1 = the new +6 value, A2 = buffer and A3 = 0.
            c.A3 = 0x0;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48) & 0xFFFFFFFF;
            c.S3 = 0x80040000;
            c.S3 = c.S3 - 0x3844;
            c.A1 = mem.ReadU16(c.V0 + 0x6) & 0xFFFFFFFF;
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x2);
            c.A1 = (c.A1 + 0x3) & 0xFFFFFFFF;
            mem.WriteU16(c.V0 + 0x6, (ushort)c.A1);
            // The shift left by 16 followed by the arithmetic shift right by 16 sign-extends the
            // low halfword; for example, 0xFFFE becomes 0xFFFFFFFE (-2).
            c.A1 = (c.A1 << 16) & 0xFFFFFFFF;
            c.V0 = mem.ReadU32(c.S3) & 0xFFFFFFFF;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C032C;
            Dispatcher.Call(c, m, c.V0);
            // A zero first buffer word means the probe found nothing, and control goes to the
            // block that adjusts word +0.
            c.V0 = mem.ReadU32(c.SP + 0x10) & 0xFFFFFFFF;
            if (c.V0 == 0x0) {
                c.A2 = c.SP + 0x10;
            } else {
                c.A2 = c.SP + 0x10;
                c.A3 = 0x0;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 - 0x3C48) & 0xFFFFFFFF;
                // S1 keeps the first probe's flag halfword for decoding at L12. The halfword at
                // SP+0x28 is added to +6, and a second probe is made 4 below that new value.
                c.S1 = mem.ReadU16(c.SP + 0x10) & 0xFFFFFFFF;
                c.V1 = mem.ReadU16(c.SP + 0x28) & 0xFFFFFFFF;
                c.A1 = mem.ReadU16(c.V0 + 0x6) & 0xFFFFFFFF;
                c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x2);
                c.A1 = (c.A1 + c.V1) & 0xFFFFFFFF;
                mem.WriteU16(c.V0 + 0x6, (ushort)c.A1);
                c.A1 = (c.A1 - 0x4) & 0xFFFFFFFF;
                c.A1 = (c.A1 << 16) & 0xFFFFFFFF;
                c.V0 = mem.ReadU32(c.S3) & 0xFFFFFFFF;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801C0378;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 0x10) & 0xFFFFFFFF;
                // Bit 2 of the second result decides the rest; when it is clear, the routine exits
                // with S0 still the direction code and S2 = 0.
                c.V0 = c.V0 & 0x2;
                if (c.V0 == 0x0) {
                    c.V0 = c.S1 & 0x8000;
                    goto L12;
                }
                c.V0 = c.S1 & 0x8000;
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 - 0x3C48) & 0xFFFFFFFF;
                c.V0 = mem.ReadU32(c.V1 + 0x8) & 0xFFFFFFFF;
                // Both probes hit, so S2 = 0x40. If word +8 is positive, the code becomes 2 and L4
                // stores -(+8) into +C. Otherwise the code becomes 3, +8 is negated, and L3/L4
                // store its original value. Either way +C = -|+8| and +8 is cleared; for example,
                // +8 = -6 gives +C = -6.
                if ((int)c.V0 <= 0) {
                    c.S2 = 0x40;
                } else {
                    c.S2 = 0x40;
                    c.S0 = 0x2;
                    goto L4;
                }
                c.S0 = 0x3;
                c.V0 = (uint)0x0 - c.V0;
                mem.WriteU32(c.V1 + 0x8, c.V0);
                goto L3;
            }
            // First probe missed: S2 = 0x80, word +0 is reduced by word +8, and L1 moves |+8| into
            // +C. For example, +0 = 100 and +8 = 5 give +0 = 95, code 3, +C = 5 and +8 = 0.
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48) & 0xFFFFFFFF;
            c.S2 = 0x80;
            c.V0 = mem.ReadU32(c.A0) & 0xFFFFFFFF;
            c.V1 = mem.ReadU32(c.A0 + 0x8) & 0xFFFFFFFF;
            c.A1 = mem.ReadU32(c.A0 + 0x8) & 0xFFFFFFFF;
            c.V0 = (c.V0 - c.V1) & 0xFFFFFFFF;
            if ((int)c.A1 <= 0) {
                mem.WriteU32(c.A0, c.V0);
            } else {
                mem.WriteU32(c.A0, c.V0);
                c.S0 = 0x3;
                goto L1;
            }
            c.S0 = 0x2;
            c.V0 = (uint)0x0 - c.A1;
            mem.WriteU32(c.A0 + 0x8, c.V0);
            goto L1;
        }
        // Code 1 path mirrors code 0: +6 is lowered by 3, the offset is read from SP+0x30, and the
        // second probe is made 4 above.
        c.A2 = c.SP + 0x10;
        c.A3 = 0x0;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48) & 0xFFFFFFFF;
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A1 = mem.ReadU16(c.V0 + 0x6) & 0xFFFFFFFF;
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x2);
        c.A1 = (c.A1 - 0x3) & 0xFFFFFFFF;
        mem.WriteU16(c.V0 + 0x6, (ushort)c.A1);
        c.A1 = (c.A1 << 16) & 0xFFFFFFFF;
        c.V0 = mem.ReadU32(c.S3) & 0xFFFFFFFF;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801C0438;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 0x10) & 0xFFFFFFFF;
        if (c.V0 == 0x0) {
            c.A2 = c.SP + 0x10;
            goto L2;
        }
        c.A2 = c.SP + 0x10;
        c.A3 = 0x0;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48) & 0xFFFFFFFF;
        c.S1 = mem.ReadU16(c.SP + 0x10) & 0xFFFFFFFF;
        c.V1 = mem.ReadU16(c.SP + 0x30) & 0xFFFFFFFF;
        c.A1 = mem.ReadU16(c.V0 + 0x6) & 0xFFFFFFFF;
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x2);
        c.A1 = (c.A1 + c.V1) & 0xFFFFFFFF;
        mem.WriteU16(c.V0 + 0x6, (ushort)c.A1);
        c.A1 = (c.A1 + 0x4) & 0xFFFFFFFF;
        c.A1 = (c.A1 << 16) & 0xFFFFFFFF;
        c.V0 = mem.ReadU32(c.S3) & 0xFFFFFFFF;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801C0484;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 0x10) & 0xFFFFFFFF;
        c.V0 = c.V0 & 0x2;
        if (c.V0 == 0x0) {
            c.V0 = c.S1 & 0x8000;
            goto L12;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48) & 0xFFFFFFFF;
        c.V0 = mem.ReadU32(c.V1 + 0x8) & 0xFFFFFFFF;
        if ((int)c.V0 <= 0) {
            c.S2 = 0x40;
        } else {
            c.S2 = 0x40;
            c.S0 = 0x2;
            goto L1;
        }
        c.S0 = 0x3;
        c.V0 = (uint)0x0 - c.V0;
        mem.WriteU32(c.V1 + 0x8, c.V0);
        // Moves word +8 into +C and clears +8, so that only one of the two words stays nonzero.
        L1: ;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48) & 0xFFFFFFFF;
        c.V1 = mem.ReadU32(c.V0 + 0x8) & 0xFFFFFFFF;
        mem.WriteU32(c.V0 + 0x8, 0x0);
        mem.WriteU32(c.V0 + 0xC, c.V1);
        goto L11;
        // Code 1 miss: the same subtraction from +0 as for code 0, but it continues into L3. For
        // example, +8 = 5 gives code 3 and +C = -5.
        L2: ;
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48) & 0xFFFFFFFF;
        c.S2 = 0x80;
        c.V0 = mem.ReadU32(c.A0) & 0xFFFFFFFF;
        c.V1 = mem.ReadU32(c.A0 + 0x8) & 0xFFFFFFFF;
        c.A1 = mem.ReadU32(c.A0 + 0x8) & 0xFFFFFFFF;
        c.V0 = (c.V0 - c.V1) & 0xFFFFFFFF;
        if ((int)c.A1 <= 0) {
            mem.WriteU32(c.A0, c.V0);
        } else {
            mem.WriteU32(c.A0, c.V0);
            c.S0 = 0x3;
            goto L3;
        }
        c.S0 = 0x2;
        c.V0 = (uint)0x0 - c.A1;
        mem.WriteU32(c.A0 + 0x8, c.V0);
        // L3 rereads +8 after any negation. L4 clears +8 and writes the negated value into +C; it
        // expects V1 to hold the record pointer.
        L3: ;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48) & 0xFFFFFFFF;
        c.V0 = mem.ReadU32(c.V1 + 0x8) & 0xFFFFFFFF;
        L4: ;
        mem.WriteU32(c.V1 + 0x8, 0x0);
        c.V0 = (uint)0x0 - c.V0;
        mem.WriteU32(c.V1 + 0xC, c.V0);
        goto L11;
        // Code 2 path: halfword +2 is raised by 3, and +6, sign-extended, goes in A1. The second
        // probe uses the offset at SP+0x24 and tests bit 1 of the result rather than bit 2.
        L5: ;
        c.A2 = c.SP + 0x10;
        c.A3 = 0x0;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48) & 0xFFFFFFFF;
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A0 = mem.ReadU16(c.V0 + 0x2) & 0xFFFFFFFF;
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x6);
        c.A0 = (c.A0 + 0x3) & 0xFFFFFFFF;
        mem.WriteU16(c.V0 + 0x2, (ushort)c.A0);
        c.A0 = (c.A0 << 16) & 0xFFFFFFFF;
        c.V0 = mem.ReadU32(c.S3) & 0xFFFFFFFF;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801C0578;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 0x10) & 0xFFFFFFFF;
        if (c.V0 == 0x0) {
            c.A2 = c.SP + 0x10;
        } else {
            c.A2 = c.SP + 0x10;
            c.A3 = 0x0;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48) & 0xFFFFFFFF;
            c.S1 = mem.ReadU16(c.SP + 0x10) & 0xFFFFFFFF;
            c.V1 = mem.ReadU16(c.SP + 0x24) & 0xFFFFFFFF;
            c.A0 = mem.ReadU16(c.V0 + 0x2) & 0xFFFFFFFF;
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x6);
            c.A0 = (c.A0 + c.V1) & 0xFFFFFFFF;
            mem.WriteU16(c.V0 + 0x2, (ushort)c.A0);
            c.A0 = (c.A0 - 0x4) & 0xFFFFFFFF;
            c.A0 = (c.A0 << 16) & 0xFFFFFFFF;
            c.V0 = mem.ReadU32(c.S3) & 0xFFFFFFFF;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801C05C4;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10) & 0xFFFFFFFF;
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0x0) {
                c.V0 = c.S1 & 0x8000;
                goto L12;
            }
            c.V0 = c.S1 & 0x8000;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48) & 0xFFFFFFFF;
            // Both probes hit: word +C drives the outcome. Positive gives code 0, otherwise code
            // 1; +8 ends as -|+C| and +C is cleared.
            c.V0 = mem.ReadU32(c.V1 + 0xC) & 0xFFFFFFFF;
            if ((int)c.V0 <= 0) {
                c.S2 = 0x40;
            } else {
                c.S2 = 0x40;
                c.S0 = 0x0;
                goto L10;
            }
            c.S0 = 0x1;
            c.V0 = (uint)0x0 - c.V0;
            mem.WriteU32(c.V1 + 0xC, c.V0);
            goto L9;
        }
        // First probe missed: word +4 is reduced by word +C, and L7 moves |+C| into +8 with code 1
        // when +C was positive, else code 0.
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48) & 0xFFFFFFFF;
        c.S2 = 0x80;
        c.V0 = mem.ReadU32(c.A0 + 0x4) & 0xFFFFFFFF;
        c.V1 = mem.ReadU32(c.A0 + 0xC) & 0xFFFFFFFF;
        c.A1 = mem.ReadU32(c.A0 + 0xC) & 0xFFFFFFFF;
        c.V0 = (c.V0 - c.V1) & 0xFFFFFFFF;
        if ((int)c.A1 <= 0) {
            mem.WriteU32(c.A0 + 0x4, c.V0);
        } else {
            mem.WriteU32(c.A0 + 0x4, c.V0);
            c.S0 = 0x1;
            goto L7;
        }
        c.S0 = 0x0;
        c.V0 = (uint)0x0 - c.A1;
        mem.WriteU32(c.A0 + 0xC, c.V0);
        goto L7;
        // Code 3 path: +2 is lowered by 3, the offset comes from SP+0x2C, and the second probe is
        // made 4 above.
        L6: ;
        c.A3 = 0x0;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48) & 0xFFFFFFFF;
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A0 = mem.ReadU16(c.V0 + 0x2) & 0xFFFFFFFF;
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x6);
        c.A0 = (c.A0 - 0x3) & 0xFFFFFFFF;
        mem.WriteU16(c.V0 + 0x2, (ushort)c.A0);
        c.A0 = (c.A0 << 16) & 0xFFFFFFFF;
        c.V0 = mem.ReadU32(c.S3) & 0xFFFFFFFF;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801C0680;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 0x10) & 0xFFFFFFFF;
        if (c.V0 == 0x0) {
            c.A2 = c.SP + 0x10;
            goto L8;
        }
        c.A2 = c.SP + 0x10;
        c.A3 = 0x0;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48) & 0xFFFFFFFF;
        c.S1 = mem.ReadU16(c.SP + 0x10) & 0xFFFFFFFF;
        c.V1 = mem.ReadU16(c.SP + 0x2C) & 0xFFFFFFFF;
        c.A0 = mem.ReadU16(c.V0 + 0x2) & 0xFFFFFFFF;
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x6);
        c.A0 = (c.A0 + c.V1) & 0xFFFFFFFF;
        mem.WriteU16(c.V0 + 0x2, (ushort)c.A0);
        c.A0 = (c.A0 + 0x4) & 0xFFFFFFFF;
        c.A0 = (c.A0 << 16) & 0xFFFFFFFF;
        c.V0 = mem.ReadU32(c.S3) & 0xFFFFFFFF;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801C06CC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 0x10) & 0xFFFFFFFF;
        c.V0 = c.V0 & 0x1;
        if (c.V0 == 0x0) {
            c.V0 = c.S1 & 0x8000;
            goto L12;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48) & 0xFFFFFFFF;
        c.V0 = mem.ReadU32(c.V1 + 0xC) & 0xFFFFFFFF;
        if ((int)c.V0 <= 0) {
            c.S2 = 0x40;
        } else {
            c.S2 = 0x40;
            c.S0 = 0x0;
            goto L7;
        }
        c.S0 = 0x1;
        c.V0 = (uint)0x0 - c.V0;
        mem.WriteU32(c.V1 + 0xC, c.V0);
        // Moves word +C into +8 and clears +C, the counterpart of L1 for codes 2 and 3.
        L7: ;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48) & 0xFFFFFFFF;
        c.V1 = mem.ReadU32(c.V0 + 0xC) & 0xFFFFFFFF;
        mem.WriteU32(c.V0 + 0xC, 0x0);
        mem.WriteU32(c.V0 + 0x8, c.V1);
        goto L11;
        // Code 3 miss: like the code 2 miss, but via L9, so +8 = -|+C|.
        L8: ;
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48) & 0xFFFFFFFF;
        c.S2 = 0x80;
        c.V0 = mem.ReadU32(c.A0 + 0x4) & 0xFFFFFFFF;
        c.V1 = mem.ReadU32(c.A0 + 0xC) & 0xFFFFFFFF;
        c.A1 = mem.ReadU32(c.A0 + 0xC) & 0xFFFFFFFF;
        c.V0 = (c.V0 - c.V1) & 0xFFFFFFFF;
        if ((int)c.A1 <= 0) {
            mem.WriteU32(c.A0 + 0x4, c.V0);
        } else {
            mem.WriteU32(c.A0 + 0x4, c.V0);
            c.S0 = 0x1;
            goto L9;
        }
        c.S0 = 0x0;
        c.V0 = (uint)0x0 - c.A1;
        mem.WriteU32(c.A0 + 0xC, c.V0);
        L9: ;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48) & 0xFFFFFFFF;
        c.V0 = mem.ReadU32(c.V1 + 0xC) & 0xFFFFFFFF;
        L10: ;
        mem.WriteU32(c.V1 + 0xC, 0x0);
        c.V0 = (uint)0x0 - c.V0;
        mem.WriteU32(c.V1 + 0x8, c.V0);
        // A miss on the first probe leaves S1 = 0, so no flag bits are added.
        L11: ;
        c.V0 = c.S1 & 0x8000;
        L12: ;
        // Each test sets its value and computes the next mask, so later bits override earlier
        // ones. S4 is 4, 8 or 0xC for bits 0x8000, 0x1000 and 0x2000, with the last set bit
        // winning. S5 is 0x20 for bit 0x800 or 0x10 for bit 0x4000.
        if (c.V0 == 0x0) {
            c.V0 = c.S1 & 0x1000;
        } else {
            c.V0 = c.S1 & 0x1000;
            c.S4 = 0x4;
        }
        if (c.V0 == 0x0) {
            c.V0 = c.S1 & 0x2000;
        } else {
            c.V0 = c.S1 & 0x2000;
            c.S4 = 0x8;
        }
        if (c.V0 == 0x0) {
            c.V0 = c.S1 & 0x800;
        } else {
            c.V0 = c.S1 & 0x800;
            c.S4 = 0xC;
        }
        if (c.V0 == 0x0) {
            c.V0 = c.S1 & 0x4000;
        } else {
            c.V0 = c.S1 & 0x4000;
            c.S5 = 0x20;
        }
        if (c.V0 == 0x0) {
            c.V0 = (c.S0 + c.S2) & 0xFFFFFFFF;
        } else {
            c.V0 = (c.S0 + c.S2) & 0xFFFFFFFF;
            c.S5 = 0x10;
        }
        // For example, code 2, both probes hit and flags 0x9000 give 2 + 0x40 + 8 + 0 = 0x4A. Only
        // the low byte is returned in V0.
        c.V0 = (c.S4 + c.V0) & 0xFFFFFFFF;
        c.S0 = (c.S5 + c.V0) & 0xFFFFFFFF;
        c.V0 = c.S0 & 0xFF;
        c.RA = mem.ReadU32(c.SP + 0x50) & 0xFFFFFFFF;
        c.S5 = mem.ReadU32(c.SP + 0x4C) & 0xFFFFFFFF;
        c.S4 = mem.ReadU32(c.SP + 0x48) & 0xFFFFFFFF;
        c.S3 = mem.ReadU32(c.SP + 0x44) & 0xFFFFFFFF;
        c.S2 = mem.ReadU32(c.SP + 0x40) & 0xFFFFFFFF;
        c.S1 = mem.ReadU32(c.SP + 0x3C) & 0xFFFFFFFF;
        c.S0 = mem.ReadU32(c.SP + 0x38) & 0xFFFFFFFF;
        c.SP = c.SP + 0x58;
        return;
    }
        /// <summary>
        /// Entity handler, called with the entity in A0. On its first pass it sets up the entity
        /// from halfword +0x30; on later passes it advances a counter, lowers word +4 and destroys
        /// the entity once the counter passes 36.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityIntenseExplosion_no2(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
        c.SP = c.SP - 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x14, c.RA);
        // A zero at +0x2C selects setup. InitializeEntity_no2 is called with the table address
        // 0x80180838.
        c.V0 = mem.ReadU16(c.S0 + 0x2C) & 0xFFFFFFFF;
        if (c.V0 == 0x0) {
            c.A0 = 0x80180000;
            c.A0 = (c.A0 + 0x838) & 0xFFFFFFFF;
            c.RA = 0x801C0824;
            InitializeEntity_no2(c, m);
            c.V0 = 0x8170;
            mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = 0x5;
            mem.WriteU16(c.S0 + 0x54, (ushort)c.V0);
            c.V0 = 0x1;
            mem.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            // If any of bits 0xF0 of +0x30 is set, +0x16 becomes 0x8195 instead of 0x8170 and byte
            // +0x18 becomes 0x10 instead of 0x30.
            c.V0 = mem.ReadU16(c.S0 + 0x30) & 0xFFFFFFFF;
            c.V1 = 0x30;
            c.V0 = c.V0 & 0xF0;
            if (c.V0 == 0x0) {
                mem.WriteU8(c.S0 + 0x18, (byte)c.V1);
            } else {
                mem.WriteU8(c.S0 + 0x18, (byte)c.V1);
                c.V0 = 0x8195;
                mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                c.V0 = 0x10;
                mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
            }
            // A nonzero high byte of +0x30 replaces +0x24 before 8 is added. For example, +0x30 =
            // 0x0312 gives +0x24 = 3 + 8 = 11; when the high byte is zero, +0x24 keeps its value
            // plus 8.
            c.V0 = mem.ReadU16(c.S0 + 0x30) & 0xFFFFFFFF;
            c.V0 = c.V0 & 0xFF00;
            if (c.V0 == 0x0) {
                c.V0 = c.V0 >> 8;
            } else {
                c.V0 = c.V0 >> 8;
                mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S0 + 0x24) & 0xFFFFFFFF;
            c.V0 = (c.V0 + 0x8) & 0xFFFFFFFF;
            mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
        } else {
            // Later passes: the counter at +0x52 is incremented, and word +4 is lowered by 0x4000
            // on every pass.
            c.V0 = mem.ReadU16(c.S0 + 0x52) & 0xFFFFFFFF;
            c.V0 = (c.V0 + 0x1) & 0xFFFFFFFF;
            mem.WriteU16(c.S0 + 0x52, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x4) & 0xFFFFFFFF;
            c.V1 = mem.ReadU16(c.S0 + 0x52) & 0xFFFFFFFF;
            // The parity test reads the counter after the increment, so +0x56 grows only on passes
            // where the counter becomes even.
            c.V0 = (c.V0 - 0x4000) & 0xFFFFFFFF;
            c.V1 = c.V1 & 0x1;
            if (c.V1 != 0x0) {
                mem.WriteU32(c.S0 + 0x4, c.V0);
            } else {
                mem.WriteU32(c.S0 + 0x4, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 0x56) & 0xFFFFFFFF;
                c.V0 = (c.V0 + 0x1) & 0xFFFFFFFF;
                mem.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            }
            // The signed counter is compared with 0x25. Once it reaches 37 or more, the entity is
            // destroyed and no later fields are touched.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x52);
            c.V0 = ((int)c.V0 < 0x25) ? 1u : 0u;
            if (c.V0 == 0x0) {
                c.A0 = c.S0;
                c.RA = 0x801C08E0;
                DestroyEntity_no2(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x14) & 0xFFFFFFFF;
        c.S0 = mem.ReadU32(c.SP + 0x10) & 0xFFFFFFFF;
        c.SP = c.SP + 0x18;
        return;
    }
        /// <summary>
        /// Entity handler, called with the entity in A0. Setup writes fixed values and increments
        /// +0x2C so that later passes take the other branch. Those later passes move the entity and
        /// destroy it when a check routine returns zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InitializeUnkEntity_no2(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
        c.SP = c.SP - 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 0x2C) & 0xFFFFFFFF;
        if (c.V0 == 0x0) {
            c.A0 = 0x80180000;
            c.A0 = (c.A0 + 0x838) & 0xFFFFFFFF;
            c.RA = 0x801C0924;
            InitializeEntity_no2(c, m);
            c.V0 = 0xF0;
            mem.WriteU8(c.S0 + 0x6C, (byte)c.V0);
            c.V0 = 0x1A0;
            mem.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
            c.V0 = 0x8;
            mem.WriteU16(c.S0 + 0x54, (ushort)c.V0);
            c.V0 = 0x1;
            mem.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            // +0x24 always gains 0x10. +0x16 takes halfword +0x30 when that is nonzero, otherwise
            // 0x8160.
            c.V0 = mem.ReadU16(c.S0 + 0x24) & 0xFFFFFFFF;
            c.V1 = mem.ReadU16(c.S0 + 0x30) & 0xFFFFFFFF;
            c.V0 = (c.V0 + 0x10) & 0xFFFFFFFF;
            if (c.V1 == 0x0) {
                mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                c.V0 = 0x8160;
                mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            } else {
                mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 0x30) & 0xFFFFFFFF;
                mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S0 + 0x2C) & 0xFFFFFFFF;
            c.V0 = (c.V0 + 0x1) & 0xFFFFFFFF;
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        } else {
            // A0 still holds the entity here, because nothing has changed it since entry.
            c.RA = 0x801C098C;
            MoveEntity_no2(c, m);
            c.A0 = 0x80180000;
            c.A0 = (c.A0 + 0x19E4) & 0xFFFFFFFF;
            c.A1 = c.S0;
            c.RA = 0x801C099C;
            // The check routine receives A0 = 0x801819E4 and A1 = the entity. A zero V0 leads to
            // DestroyEntity_no2 on the entity.
            Dispatcher.Call(c, m, 0x801BBC5C);
            if (c.V0 == 0x0) {
                c.A0 = c.S0;
                c.RA = 0x801C09AC;
                DestroyEntity_no2(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x14) & 0xFFFFFFFF;
        c.S0 = mem.ReadU32(c.SP + 0x10) & 0xFFFFFFFF;
        c.SP = c.SP + 0x18;
        return;
    }
        /// <summary>
        /// Resets the entity in A2 with DestroyEntity_no2, then fills it from the id in A0 and the
        /// source entity in A1. The id goes to +0x26, a pointer from the word table at 0x80180718
        /// goes to +0x28, and the halfwords at +2, +6, +0x5A, +0x24 and +0x54 are copied from the
        /// source.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void MakeEntityFromId_no2(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
        // Id, source and target are moved into S0–S2 so that they stay available after the
        // DestroyEntity_no2 call.
        c.SP = c.SP - 0x20;
        mem.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = c.A1;
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A2;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x1C, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801C09E8;
        DestroyEntity_no2(c, m);
        // The id is written before being masked, but only its low 16 bits reach the halfword. For
        // example, id 3 indexes 0x80180718 + 12 = 0x80180724.
        mem.WriteU16(c.S1 + 0x26, (ushort)c.S0);
        c.S0 = c.S0 & 0xFFFF;
        c.S0 = (c.S0 << 2) & 0xFFFFFFFF;
        c.At = 0x80180000;
        c.At = (c.At + c.S0) & 0xFFFFFFFF;
        c.V0 = mem.ReadU32(c.At + 0x718) & 0xFFFFFFFF;
        mem.WriteU32(c.S1 + 0x28, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x2) & 0xFFFFFFFF;
        mem.WriteU16(c.S1 + 0x2, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x6) & 0xFFFFFFFF;
        mem.WriteU16(c.S1 + 0x6, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x5A) & 0xFFFFFFFF;
        mem.WriteU16(c.S1 + 0x5A, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x24) & 0xFFFFFFFF;
        // The two steps combine to store the fixed word 0xCD002000 at +0x34.
        c.V1 = 0xCD000000;
        mem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x54) & 0xFFFFFFFF;
        c.V1 = c.V1 | 0x2000;
        mem.WriteU32(c.S1 + 0x34, c.V1);
        mem.WriteU16(c.S1 + 0x54, (ushort)c.V0);
        // If bit 0x8000 of the source's +0x16 is set, the target's +0x16 takes the source's +0x6A
        // instead.
        c.V1 = mem.ReadU16(c.S2 + 0x16) & 0xFFFFFFFF;
        c.V0 = c.V1 & 0x8000;
        if (c.V0 != 0x0) {
            c.V0 = mem.ReadU16(c.S2 + 0x6A) & 0xFFFFFFFF;
            mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
        } else {
            mem.WriteU16(c.S1 + 0x16, (ushort)c.V1);
        }
        c.RA = mem.ReadU32(c.SP + 0x1C) & 0xFFFFFFFF;
        c.S2 = mem.ReadU32(c.SP + 0x18) & 0xFFFFFFFF;
        c.S1 = mem.ReadU32(c.SP + 0x14) & 0xFFFFFFFF;
        c.S0 = mem.ReadU32(c.SP + 0x10) & 0xFFFFFFFF;
        c.SP = c.SP + 0x20;
        return;
    }
        /// <summary>
        /// Takes two values from the routine at 0x801B8714 once, then makes six attempts to obtain
        /// an entity slot. Every slot obtained becomes entity type 0x27 created from the record
        /// pointed to by 0x8006C3B8, and all of them share the same two values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void MakeExplosions_no2(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
        c.SP = c.SP - 0x30;
        mem.WriteU32(c.SP + 0x28, c.RA);
        mem.WriteU32(c.SP + 0x24, c.S5);
        mem.WriteU32(c.SP + 0x20, c.S4);
        mem.WriteU32(c.SP + 0x1C, c.S3);
        mem.WriteU32(c.SP + 0x18, c.S2);
        mem.WriteU32(c.SP + 0x14, c.S1);
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.RA = 0x801C0AAC;
        Dispatcher.Call(c, m, 0x801B8714);
        // Only the low 2 bits of the first result are kept, for byte +0x84.
        c.S4 = c.V0 & 0x3;
        c.RA = 0x801C0AB4;
        Dispatcher.Call(c, m, 0x801B8714);
        // The low 4 bits of the second result become a halfword in the range -0x800..0x700, in
        // steps of 0x100. For example, 5 gives 0x500 - 0x800 = -0x300, stored as 0xFD00.
        c.V0 = c.V0 & 0xF;
        c.V0 = (c.V0 << 8) & 0xFFFFFFFF;
        c.S3 = (c.V0 - 0x800) & 0xFFFFFFFF;
        c.S1 = 0x0;
        // S2 = 0x8007D858. It is passed in A0 on each try, with S2 + 0x1780 in A1 as the second
        // bound to the slot search.
        c.S2 = 0x80080000;
        c.S2 = c.S2 - 0x27A8;
        c.S5 = 0x6;
        c.A0 = c.S2;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = (c.S2 + 0x1780) & 0xFFFFFFFF;
            c.RA = 0x801C0ADC;
            Dispatcher.Call(c, m, 0x801BC39C);
            c.S0 = c.V0;
            // A zero V0 means no slot was found. That try creates nothing, but the counter still
            // advances, so fewer than six entities can result.
            if (c.S0 == 0x0) {
                c.A0 = 0x27;
            } else {
                c.A0 = 0x27;
                c.A1 = 0x80070000;
                c.A1 = mem.ReadU32(c.A1 - 0x3C48) & 0xFFFFFFFF;
                c.A2 = c.S0;
                c.RA = 0x801C0AF8;
                CreateEntityFromEntity_no2(c, m);
                // Byte +0x85 counts down over the tries: 6 on the first, then 5, down to 1 on the
                // sixth.
                c.V0 = c.S5 - c.S1;
                mem.WriteU8(c.S0 + 0x85, (byte)c.V0);
                mem.WriteU16(c.S0 + 0x80, (ushort)c.S3);
                mem.WriteU8(c.S0 + 0x84, (byte)c.S4);
            }
            // The loop stops after the sixth try, once S1 reaches 6.
            c.S1 = c.S1 + 0x1;
            c.V0 = ((int)c.S1 < 0x6) ? 1u : 0u;
            if (c.V0 == 0x0) {
                break;
            }
            c.A0 = c.S2;
        }
        c.A0 = c.S2;
        c.RA = mem.ReadU32(c.SP + 0x28) & 0xFFFFFFFF;
        c.S5 = mem.ReadU32(c.SP + 0x24) & 0xFFFFFFFF;
        c.S4 = mem.ReadU32(c.SP + 0x20) & 0xFFFFFFFF;
        c.S3 = mem.ReadU32(c.SP + 0x1C) & 0xFFFFFFFF;
        c.S2 = mem.ReadU32(c.SP + 0x18) & 0xFFFFFFFF;
        c.S1 = mem.ReadU32(c.SP + 0x14) & 0xFFFFFFFF;
        c.S0 = mem.ReadU32(c.SP + 0x10) & 0xFFFFFFFF;
        c.SP = c.SP + 0x30;
        return;
    }
    }
}
