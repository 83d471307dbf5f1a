/*
 * Two separate routines that work on the register fields of a CpuContext and on addresses in a
 * PSMemory, and each saves and restores the registers it uses in its own stack frame.
 * EntityBigRedFireball_bo4 updates the entity record whose address arrives in A0. On the first
 * call it sets up fields and turns the bytes at 0x84 and 0x85 into a 12-bit angle, a speed and,
 * through rsin and rcos, a velocity pair. On every call it may shrink that velocity, then moves
 * and animates the entity. UnkRecursivePrimFunc1_bo4 splits a four-corner shape into a 3x3 grid
 * and projects its four sub-quads with RotTransPers4. It either recurses on each sub-quad or
 * copies it into a chain of output records, and returns the next unused record.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;

using Recompiled;

namespace Recompiled {
    public static partial class SoTN_bo4 {

        /// <summary>
        /// The entity address from A0 is kept in S1 for the whole call, because A0 is reused as the
        /// argument for every callee. S0, S1 and RA are saved in a 0x20-byte frame and restored at
        /// the end, so the caller's values survive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBigRedFireball_bo4(CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP -= 0x20;
            memory.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 0x18, c.RA);
            memory.WriteU32(c.SP + 0x10, c.S0);
            // The setup block runs only while the u16 at 0x2c is zero; nothing in this method
            // writes 0x2c.
            c.V0 = memory.ReadU16(c.S1 + 0x2c);
            if (c.V0 == 0) {
                // A0 is built as 0x80180000 + 0x3bc = 0x801803bc and handed to
                // InitializeEntity_bo4.
                c.A0 = 0x80180000;
                c.A0 += 0x3bc;
                c.RA = 0x801bee10;
                InitializeEntity_bo4(c, m);
                // The byte at 0x18 is read only after InitializeEntity_bo4 returns, so the OR with
                // 0x30 below keeps whatever bits that call left and only adds bits 4 and 5. The
                // byte at 0x19 likewise gains bits 2 and 3 (0xc).
                c.V1 = memory.ReadU8(c.S1 + 0x18);
                c.V0 = 2;
                memory.WriteU16(c.S1 + 0x54, (ushort)c.V0);
                c.V0 = 0x81b6;
                memory.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                c.V0 = 0x70;
                memory.WriteU8(c.S1 + 0x6c, (byte)c.V0);
                c.V0 = 0xc0;
                memory.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                c.V0 = memory.ReadU8(c.S1 + 0x19);
                c.V1 = c.V1 | 0x30;
                memory.WriteU8(c.S1 + 0x18, (byte)c.V1);
                c.V1 = memory.ReadU8(c.S1 + 0x84);
                c.V0 = c.V0 | 0xc;
                memory.WriteU8(c.S1 + 0x19, (byte)c.V0);
                c.V0 = 1;
                // Branches on the byte at 0x84: 1 goes on to test byte 0x85, 2 jumps to the angle
                // increase at fn_80166af0_1, and any other value goes straight to the speed step
                // with the angle unchanged. Every path loads 0x2aaa0000 into A0 first, because
                // fn_80166b14_1 only ORs in the low half.
                if (c.V1 == c.V0) {
                    c.V0 = 2;
                }
                else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.A0 = 0x2aaa0000;
                        goto fn_80166af0_1;
                    }
                    else {
                        c.A0 = 0x2aaa0000;
                        goto fn_80166b14_1;
                    }
                }
                // This is the case where byte 0x84 is 1. While byte 0x85 is below 4 nothing
                // changes. Otherwise 0xfd is added and stored as one byte, which takes 3 off (5 +
                // 0xfd = 0x102 stores 2), and 0x800 is subtracted from the u16 angle at 0x80.
                c.V0 = memory.ReadU8(c.S1 + 0x85);
                c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
                if (c.V0 != 0) {
                    c.A0 = 0x2aaa0000;
                    goto fn_80166b14_1;
                }
                else {
                    c.A0 = 0x2aaa0000;
                    c.V0 = memory.ReadU8(c.S1 + 0x85);
                    c.V1 = memory.ReadU16(c.S1 + 0x80);
                    c.V0 = c.V0 + 0xfd;
                    c.V1 = c.V1 - 0x800;
                    memory.WriteU8(c.S1 + 0x85, (byte)c.V0);
                    memory.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                    goto fn_80166b14_1;
                }
            // This is the case where byte 0x84 is 2. The angle at 0x80 grows by byte 0x85 times
            // 192, computed as ((b << 1) + b) << 6; for b = 2 that adds 384. The result is stored
            // as 16 bits and the 0xfff mask below brings it back into range.
            fn_80166af0_1:
                c.V0 = memory.ReadU8(c.S1 + 0x85);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = memory.ReadU16(c.S1 + 0x80);
                c.V1 = c.V1 << 6;
                c.V0 = c.V0 + c.V1;
                memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            // Speed is derived here. V1 becomes b * 5 * 64 = 320 * b from byte 0x85, and A0
            // becomes 0x2aaaaaab. Taking HI of the signed product, shifting right by 2 and
            // subtracting the sign of V1 gives V1 / 24, truncated toward zero. For b = 3: V1 =
            // 960, HI = 160, S0 = 40. Since b is at most 255, V1 is never negative and the sign
            // correction is 0.
            fn_80166b14_1:
                c.V0 = memory.ReadU8(c.S1 + 0x85);
                c.A0 = c.A0 | 0xaaab;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 6;
                long _mult69 = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint) _mult69; c.HI = (uint) (_mult69 >> 32);
                c.V0 = memory.ReadU16(c.S1 + 0x80);
                // The angle is masked to 0..0xfff, written back to 0x80 and copied to 0x1e. The
                // value then read back sign-extended for rsin and rcos is non-negative because of
                // the mask.
                c.V0 = c.V0 & 0xfff;
                memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                c.A0 = (uint)(short)memory.ReadU16(c.S1 + 0x80);
                c.V1 = (uint)((int)c.V1 >> 31);
                memory.WriteU16(c.S1 + 0x1e, (ushort)c.V0);
                // S0 carries the speed across the rsin and rcos calls, which is why it is one of
                // the registers saved in the frame.
                c.S0 = c.HI;
                c.S0 = (uint)((int)c.S0 >> 2);
                c.S0 = c.S0 - c.V1;
                c.RA = 0x801beefc;
                // Offset 0x8 receives speed times rsin(angle), and 0xc receives the negated
                // product of speed and rcos(angle); only the low 32 bits (LO) of each product are
                // kept. A0 is reloaded from 0x80 before rcos rather than reused after the rsin
                // call.
                SoTN_main.rsin(c, m);
                long _mult71 = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint) _mult71; c.HI = (uint) (_mult71 >> 32);
                c.A0 = (uint)(short)memory.ReadU16(c.S1 + 0x80);
                c.V0 = c.LO;
                memory.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x801bef10;
                SoTN_main.rcos(c, m);
                long _mult73 = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint) _mult73; c.HI = (uint) (_mult73 >> 32);
                c.V0 = c.LO;
                c.V0 = 0 - c.V0;
                memory.WriteU32(c.S1 + 0xc, c.V0);
            }
            // This runs on every call, not only the first. While the u16 at 0x50 is 13 or more,
            // both velocity words drop to three quarters each update. Each word gets 3 added when
            // negative so that the shift by 2 truncates toward zero, then is multiplied by 3 as (q
            // << 1) + q. So -10 gives (-7 >> 2) * 3 = -6, and 10 gives 2 * 3 = 6.
            c.V0 = memory.ReadU16(c.S1 + 0x50);
            c.V0 = (uint)(c.V0 < 0xd ? 1 : 0);
            if (c.V0 == 0) {
                c.V1 = memory.ReadU32(c.S1 + 0x8);
                if ((int)c.V1 < 0) {
                    c.V1 = c.V1 + 3;
                }
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V1 << 1;
                c.A0 = memory.ReadU32(c.S1 + 0xc);
                c.V0 = c.V0 + c.V1;
                // Both arms store the same scaled value to 0x8; they differ only in the bias added
                // to the 0xc value held in A0.
                if ((int)c.A0 < 0) {
                    memory.WriteU32(c.S1 + 0x8, c.V0);
                    c.A0 = c.A0 + 3;
                }
                else {
                    memory.WriteU32(c.S1 + 0x8, c.V0);
                }
                c.V1 = (uint)((int)c.A0 >> 2);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                memory.WriteU32(c.S1 + 0xc, c.V0);
            }
            c.RA = 0x801bef7c;
            // MoveEntity_bo4 runs after the optional damping, so it sees this update's velocity.
            // AnimateEntity_bo4 then gets A0 = 0x80180f0c and the entity in A1.
            MoveEntity_bo4(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xf0c;
            c.A1 = c.S1;
            c.RA = 0x801bef8c;
            AnimateEntity_bo4(c, m);
            // Only when AnimateEntity_bo4 returns 0 in V0 is the routine at 0x801b9dd4 called
            // through Dispatcher.Call, with the entity in A0.
            if (c.V0 == 0) {
                c.A0 = c.S1;
                c.RA = 0x801bef9c;
                Dispatcher.Call(c, m, (uint) 0x801b9dd4);
            }
            // Restores RA, S1 and S0 from the slots the prologue used and releases the frame.
            c.RA = memory.ReadU32(c.SP + 0x18);
            c.S1 = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
        }
        /// <summary>
        /// A0 to A3 hold the addresses of four 8-byte corner points. Seen from this 0x80-byte
        /// frame, the caller's stack slots give the source record at SP+0x90, a depth count at
        /// SP+0x94, the head of the output chain at SP+0x98 and a scratch buffer at SP+0x9c. The
        /// chain head, or 0 once the chain runs out, is returned in V0; a zero head returns 0 at
        /// once. Each level uses 0x90 bytes of the buffer and hands buffer + 0x90 to its children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc1_bo4(CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP -= 0x80;
            c.T0 = c.A0;
            c.T3 = memory.ReadU32(c.SP + 0x98);
            c.T4 = memory.ReadU32(c.SP + 0x9c);
            c.T5 = memory.ReadU32(c.SP + 0x90);
            c.T1 = c.A1;
            memory.WriteU32(c.SP + 0x7c, c.RA);
            memory.WriteU32(c.SP + 0x78, c.FP);
            memory.WriteU32(c.SP + 0x74, c.S7);
            memory.WriteU32(c.SP + 0x70, c.S6);
            memory.WriteU32(c.SP + 0x6c, c.S5);
            memory.WriteU32(c.SP + 0x68, c.S4);
            memory.WriteU32(c.SP + 0x64, c.S3);
            memory.WriteU32(c.SP + 0x60, c.S2);
            memory.WriteU32(c.SP + 0x5c, c.S1);
            // RA, FP and S0 to S7 are all stored before the empty-chain test; the S0 store sits in
            // both arms, so the epilogue can restore every slot on either path.
            if (c.T3 == 0) {
                memory.WriteU32(c.SP + 0x58, c.S0);
                goto fn_8017c8e0_1;
            }
            else {
                memory.WriteU32(c.SP + 0x58, c.S0);
                // Buffer layout: T2 = buffer start is a 0x34-byte working record; S5 = buffer +
                // 0x34 is a 3x3 grid of 8-byte points with point k at 8 * k; S6 = buffer + 0x7c is
                // a 3x3 grid of byte pairs with entry k at 2 * k (0x14 bytes reserved). T4 ends at
                // buffer + 0x90.
                c.T2 = c.T4;
                c.T4 = c.T4 + 0x34;
                c.S5 = c.T4;
                c.T4 = c.T4 + 0x48;
                // Each ReadWordLeft/ReadWordRight pair and its matching write pair moves 4 bytes,
                // so the corners from A0, A1, A2 and A3 land whole as grid points 0, 2, 6 and 8
                // (offsets 0x0, 0x10, 0x30, 0x40).
                c.V0 = memory.ReadWordLeft(c.V0, (uint)c.T0 + 0x3);
                c.V0 = memory.ReadWordRight(c.V0, (uint)c.T0);
                c.V1 = memory.ReadWordLeft(c.V1, (uint)c.T0 + 0x7);
                c.V1 = memory.ReadWordRight(c.V1, (uint)c.T0 + 0x4);
                memory.WriteWordLeft((uint)c.S5 + 0x3, c.V0);
                memory.WriteWordRight((uint)c.S5, c.V0);
                memory.WriteWordLeft((uint)c.S5 + 0x7, c.V1);
                memory.WriteWordRight((uint)c.S5 + 0x4, c.V1);
                c.V0 = memory.ReadWordLeft(c.V0, (uint)c.T1 + 0x3);
                c.V0 = memory.ReadWordRight(c.V0, (uint)c.T1);
                c.V1 = memory.ReadWordLeft(c.V1, (uint)c.T1 + 0x7);
                c.V1 = memory.ReadWordRight(c.V1, (uint)c.T1 + 0x4);
                memory.WriteWordLeft((uint)c.S5 + 0x13, c.V0);
                memory.WriteWordRight((uint)c.S5 + 0x10, c.V0);
                memory.WriteWordLeft((uint)c.S5 + 0x17, c.V1);
                memory.WriteWordRight((uint)c.S5 + 0x14, c.V1);
                c.V0 = memory.ReadWordLeft(c.V0, (uint)c.A2 + 0x3);
                c.V0 = memory.ReadWordRight(c.V0, (uint)c.A2);
                c.V1 = memory.ReadWordLeft(c.V1, (uint)c.A2 + 0x7);
                c.V1 = memory.ReadWordRight(c.V1, (uint)c.A2 + 0x4);
                memory.WriteWordLeft((uint)c.S5 + 0x33, c.V0);
                memory.WriteWordRight((uint)c.S5 + 0x30, c.V0);
                memory.WriteWordLeft((uint)c.S5 + 0x37, c.V1);
                memory.WriteWordRight((uint)c.S5 + 0x34, c.V1);
                c.V0 = memory.ReadWordLeft(c.V0, (uint)c.A3 + 0x3);
                c.V0 = memory.ReadWordRight(c.V0, (uint)c.A3);
                c.V1 = memory.ReadWordLeft(c.V1, (uint)c.A3 + 0x7);
                c.V1 = memory.ReadWordRight(c.V1, (uint)c.A3 + 0x4);
                memory.WriteWordLeft((uint)c.S5 + 0x43, c.V0);
                memory.WriteWordRight((uint)c.S5 + 0x40, c.V0);
                memory.WriteWordLeft((uint)c.S5 + 0x47, c.V1);
                memory.WriteWordRight((uint)c.S5 + 0x44, c.V1);
                c.S6 = c.T4;
                c.T4 = c.T4 + 0x14;
                // These set up the record copy further down; T0 = source + 0x30 is where that
                // copy's loop stops.
                c.A3 = c.T2;
                c.A2 = c.T5;
                c.T0 = (uint)c.A2 + 0x30;
                // Edge midpoints: each of a point's three 16-bit components is (a + b + 1) >> 1
                // with sign-extended inputs, so halves round up; 10 and 15 give 13, and -3 and 0
                // give -1. Point 1 comes from points 0 and 2, point 7 from 6 and 8, point 3 from 0
                // and 6, and point 5 from 2 and 8.
                c.V0 = (uint)(short)memory.ReadU16(c.S5);
                c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x10);
                c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x12);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x02);
                c.V0 = (uint)((int)c.V0 >> 1);
                memory.WriteU16(c.S5 + 0x8, (ushort)c.V0);
                c.V0 = (uint)(short)memory.ReadU16(c.S5 + 0x04);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x14);
                c.V1 = (uint)((int)c.V1 >> 1);
                memory.WriteU16(c.S5 + 0xa, (ushort)c.V1);
                c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x30);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x40);
                c.V0 = (uint)((int)c.V0 >> 1);
                memory.WriteU16(c.S5 + 0xc, (ushort)c.V0);
                c.V0 = (uint)(short)memory.ReadU16(c.S5 + 0x32);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x42);
                c.V1 = (uint)((int)c.V1 >> 1);
                memory.WriteU16(c.S5 + 0x38, (ushort)c.V1);
                c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x34);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x44);
                c.V0 = (uint)((int)c.V0 >> 1);
                memory.WriteU16(c.S5 + 0x3a, (ushort)c.V0);
                c.V0 = (uint)(short)memory.ReadU16(c.S5);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x30);
                c.V1 = (uint)((int)c.V1 >> 1);
                memory.WriteU16(c.S5 + 0x3c, (ushort)c.V1);
                c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x02);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x32);
                c.V0 = (uint)((int)c.V0 >> 1);
                memory.WriteU16(c.S5 + 0x18, (ushort)c.V0);
                c.V0 = (uint)(short)memory.ReadU16(c.S5 + 0x04);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x34);
                c.V1 = (uint)((int)c.V1 >> 1);
                memory.WriteU16(c.S5 + 0x1a, (ushort)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                memory.WriteU16(c.S5 + 0x1c, (ushort)c.V0);
                c.V0 = (uint)(short)memory.ReadU16(c.S5 + 0x10);
                c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x40);
                c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x42);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x12);
                c.V0 = (uint)((int)c.V0 >> 1);
                memory.WriteU16(c.S5 + 0x28, (ushort)c.V0);
                c.V0 = (uint)(short)memory.ReadU16(c.S5 + 0x14);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x44);
                c.V1 = (uint)((int)c.V1 >> 1);
                memory.WriteU16(c.S5 + 0x2a, (ushort)c.V1);
                // Centre point 4 (offset 0x20) averages points 3 and 5, so it has to come after
                // both of them are written above.
                c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x18);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x28);
                c.V0 = (uint)((int)c.V0 >> 1);
                memory.WriteU16(c.S5 + 0x2c, (ushort)c.V0);
                c.V0 = (uint)(short)memory.ReadU16(c.S5 + 0x2a);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x1a);
                c.V1 = (uint)((int)c.V1 >> 1);
                memory.WriteU16(c.S5 + 0x20, (ushort)c.V1);
                c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x2c);
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 + 1;
                c.V0 = (uint)(short)memory.ReadU16(c.S5 + 0x1c);
                c.A0 = (uint)((int)c.A0 >> 1);
                memory.WriteU16(c.S5 + 0x22, (ushort)c.A0);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                memory.WriteU16(c.S5 + 0x24, (ushort)c.V0);
                // The corner byte pairs come from the source record at offsets 0xc, 0x18, 0x24 and
                // 0x30 and fill entries 0, 2, 6 and 8 of the S6 grid. They are read signed but
                // stored as bytes, so the bits are unchanged.
                c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 0xc);
                c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 0xd);
                memory.WriteU8(c.S6, (byte)c.V0);
                memory.WriteU8(c.S6 + 0x1, (byte)c.V1);
                c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 0x18);
                c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 0x19);
                memory.WriteU8(c.S6 + 0x4, (byte)c.V0);
                memory.WriteU8(c.S6 + 0x5, (byte)c.V1);
                c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 0x24);
                c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 0x25);
                memory.WriteU8(c.S6 + 0xc, (byte)c.V0);
                memory.WriteU8(c.S6 + 0xd, (byte)c.V1);
                c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 0x30);
                c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 0x31);
                memory.WriteU8(c.S6 + 0x10, (byte)c.V0);
                memory.WriteU8(c.S6 + 0x11, (byte)c.V1);
                // Byte-pair midpoints follow the same order (edges 1, 7, 3, 5, then centre 4 from
                // 3 and 5) but read their inputs unsigned. So 0 and 255 give 128, and every result
                // stays within 0..255.
                c.V0 = memory.ReadU8(c.S6);
                c.V1 = memory.ReadU8(c.S6 + 0x4);
                c.A0 = memory.ReadU8(c.S6 + 0x5);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V1 = memory.ReadU8(c.S6 + 0x1);
                c.V0 = (uint)(int)c.V0 >> 1;
                memory.WriteU8(c.S6 + 0x2, (byte)c.V0);
                c.V0 = memory.ReadU8(c.S6 + 0xc);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = memory.ReadU8(c.S6 + 0x10);
                c.V1 = (uint)(int)c.V1 >> 1;
                memory.WriteU8(c.S6 + 0x3, (byte)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)(int)c.V0 >> 1;
                memory.WriteU8(c.S6 + 0xe, (byte)c.V0);
                c.V0 = memory.ReadU8(c.S6 + 0xd);
                c.V1 = memory.ReadU8(c.S6 + 0x11);
                c.A0 = memory.ReadU8(c.S6 + 0xc);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V1 = memory.ReadU8(c.S6);
                c.V0 = (uint)(int)c.V0 >> 1;
                memory.WriteU8(c.S6 + 0xf, (byte)c.V0);
                c.V0 = memory.ReadU8(c.S6 + 0x1);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = memory.ReadU8(c.S6 + 0xd);
                c.V1 = (uint)(int)c.V1 >> 1;
                memory.WriteU8(c.S6 + 0x6, (byte)c.V1);
                c.V1 = memory.ReadU8(c.S6 + 0x4);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = memory.ReadU8(c.S6 + 0x10);
                c.V0 = (uint)(int)c.V0 >> 1;
                memory.WriteU8(c.S6 + 0x7, (byte)c.V0);
                c.V0 = memory.ReadU8(c.S6 + 0x5);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = memory.ReadU8(c.S6 + 0x11);
                c.V1 = (uint)(int)c.V1 >> 1;
                memory.WriteU8(c.S6 + 0xa, (byte)c.V1);
                c.V1 = memory.ReadU8(c.S6 + 0x6);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = memory.ReadU8(c.S6 + 0xa);
                c.V0 = (uint)(int)c.V0 >> 1;
                memory.WriteU8(c.S6 + 0xb, (byte)c.V0);
                c.V0 = memory.ReadU8(c.S6 + 0x7);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = memory.ReadU8(c.S6 + 0xb);
                c.V1 = (uint)(int)c.V1 >> 1;
                memory.WriteU8(c.S6 + 0x8, (byte)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)(int)c.V0 >> 1;
                memory.WriteU8(c.S6 + 0x9, (byte)c.V0);
                // Copies the 0x34-byte source record into the working record 16 bytes per pass.
                // The loop ends after the third pass when A2 reaches source + 0x30, and the last
                // word at 0x30 is copied after it.
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = memory.ReadU32(c.A2);
                    c.V1 = memory.ReadU32(c.A2 + 0x4);
                    c.A0 = memory.ReadU32(c.A2 + 0x8);
                    c.A1 = memory.ReadU32(c.A2 + 0xc);
                    memory.WriteU32(c.A3, c.V0);
                    memory.WriteU32(c.A3 + 0x4, c.V1);
                    memory.WriteU32(c.A3 + 0x8, c.A0);
                    memory.WriteU32(c.A3 + 0xc, c.A1);
                    c.A2 = c.A2 + 0x10;
                    if (c.A2 == c.T0) break;
                    c.A3 = c.A3 + 0x10;
                } while (true);
                c.A3 = c.A3 + 0x10;
                c.V0 = memory.ReadU32(c.A2);
                memory.WriteU32(c.A3, c.V0);
                // S4 walks a table of signed 16-bit grid indices at 0x8018107c, four per sub-quad.
                // SP+0x30 counts sub-quads from 0 to 3, and SP+0x38 holds working record + 0x30 as
                // the end mark for the per-leaf copy.
                c.S4 = 0x80180000;
                c.S4 = c.S4 + 0x107c;
                memory.WriteU32(c.SP + 0x30, 0u);
                c.T6 = c.T2 + 0x30;
                memory.WriteU32(c.SP + 0x38, c.T6);
            fn_8017c644_1:
                Interrupts.Poll(c, m);
                c.S0 = (uint)(short)memory.ReadU16(c.S4);
                c.S4 = c.S4 + 0x2;
                c.S1 = (uint)(short)memory.ReadU16(c.S4);
                c.S4 = c.S4 + 0x2;
                c.S2 = (uint)(short)memory.ReadU16(c.S4);
                c.S4 = c.S4 + 0x2;
                c.S3 = (uint)(short)memory.ReadU16(c.S4);
                c.S4 = c.S4 + 0x2;
                // Slots 0x10 to 0x24 are RotTransPers4's arguments after the first four: pointers
                // into the working record at 0x8, 0x14, 0x20 and 0x2c, then pointers to the frame
                // slots SP+0x28 and SP+0x2c.
                c.V0 = c.T2 + 0x8;
                memory.WriteU32(c.SP + 0x10, c.V0);
                c.V0 = c.T2 + 0x14;
                memory.WriteU32(c.SP + 0x14, c.V0);
                c.V0 = c.T2 + 0x20;
                memory.WriteU32(c.SP + 0x18, c.V0);
                c.V0 = c.T2 + 0x2c;
                memory.WriteU32(c.SP + 0x1c, c.V0);
                c.V0 = c.SP + 0x28;
                memory.WriteU32(c.SP + 0x20, c.V0);
                c.V0 = c.SP + 0x2c;
                memory.WriteU32(c.SP + 0x24, c.V0);
                // T2, T3, T4 and, further down, T0 and T1 are parked in the frame because
                // RotTransPers4 may overwrite these registers; they are reloaded right after the
                // call.
                memory.WriteU32(c.SP + 0x48, c.T2);
                memory.WriteU32(c.SP + 0x4c, c.T3);
                memory.WriteU32(c.SP + 0x50, c.T4);
                // Each index times 8 addresses its point in the S5 grid. The four point addresses
                // go to A0 to A3, while T1, T0, FP and S7 keep copies for a possible recursive
                // call.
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
                memory.WriteU32(c.SP + 0x40, c.T0);
                memory.WriteU32(c.SP + 0x44, c.T1);
                c.RA = 0x801bf418;
                SoTN_main.RotTransPers4(c, m);
                // The same indices times 2 select byte pairs in the S6 grid. These are written to
                // the working record at 0xc, 0x18, 0x24 and 0x30, the offsets the corners were
                // read from, so a child call reads them back as its own corners.
                c.S0 = c.S0 << 1;
                c.S0 = c.S0 + c.S6;
                c.S1 = c.S1 << 1;
                c.S1 = c.S1 + c.S6;
                c.S2 = c.S2 << 1;
                c.S2 = c.S2 + c.S6;
                c.S3 = c.S3 << 1;
                c.T2 = memory.ReadU32(c.SP + 0x48);
                c.S3 = c.S3 + c.S6;
                c.V1 = (uint)(sbyte)memory.ReadU8(c.S0);
                c.A0 = (uint)(sbyte)memory.ReadU8(c.S0 + 0x1);
                memory.WriteU8(c.T2 + 0xc, (byte)c.V1);
                memory.WriteU8(c.T2 + 0xd, (byte)c.A0);
                c.V1 = (uint)(sbyte)memory.ReadU8(c.S1);
                c.A0 = (uint)(sbyte)memory.ReadU8(c.S1 + 0x1);
                memory.WriteU8(c.T2 + 0x18, (byte)c.V1);
                memory.WriteU8(c.T2 + 0x19, (byte)c.A0);
                c.V1 = (uint)(sbyte)memory.ReadU8(c.S2);
                c.A0 = (uint)(sbyte)memory.ReadU8(c.S2 + 0x1);
                memory.WriteU8(c.T2 + 0x24, (byte)c.V1);
                memory.WriteU8(c.T2 + 0x25, (byte)c.A0);
                c.V1 = (uint)(sbyte)memory.ReadU8(c.S3);
                c.A0 = (uint)(sbyte)memory.ReadU8(c.S3 + 0x1);
                memory.WriteU8(c.T2 + 0x30, (byte)c.V1);
                memory.WriteU8(c.T2 + 0x31, (byte)c.A0);
                // V0 still holds RotTransPers4's result. A depth other than 1 recurses; at depth 1
                // the sub-quad is emitted only when that result is greater than 0.
                c.V1 = c.V0;
                c.V0 = 1;
                c.T0 = memory.ReadU32(c.SP + 0x40);
                c.T1 = memory.ReadU32(c.SP + 0x44);
                c.T3 = memory.ReadU32(c.SP + 0x4c);
                c.T6 = memory.ReadU32(c.SP + 0x94);
                c.T4 = memory.ReadU32(c.SP + 0x50);
                if (c.T6 != c.V0) {
                    c.A0 = c.T1;
                    goto fn_recurse_1;
                }
                else {
                    c.A0 = c.T1;
                    if ((int)c.V1 <= 0) {
                        c.A3 = c.T3;
                        goto fn_8017c850_1;
                    }
                    else {
                        c.A3 = c.T3;
                        // Emitting a sub-quad saves the first word of the current output record in
                        // T0, then overwrites that record with the 0x34-byte working record.
                        c.T0 = memory.ReadU32(c.T3);
                        c.A2 = c.T2;
                        do {
                            Interrupts.Poll(c, m);
                            c.V0 = memory.ReadU32(c.A2);
                            c.V1 = memory.ReadU32(c.A2 + 0x4);
                            c.A0 = memory.ReadU32(c.A2 + 0x8);
                            c.A1 = memory.ReadU32(c.A2 + 0xc);
                            memory.WriteU32(c.A3, c.V0);
                            memory.WriteU32(c.A3 + 0x4, c.V1);
                            memory.WriteU32(c.A3 + 0x8, c.A0);
                            memory.WriteU32(c.A3 + 0xc, c.A1);
                            c.A2 = c.A2 + 0x10;
                            c.T6 = memory.ReadU32(c.SP + 0x38);
                            if (c.A2 == c.T6) break;
                            c.A3 = c.A3 + 0x10;
                        } while (true);
                    }
                }
                c.A3 = c.A3 + 0x10;
                c.V0 = memory.ReadU32(c.A2);
                memory.WriteU32(c.A3, c.V0);
                // The saved first word is put back and then followed as the next record, so the
                // chain is linked through first words. A zero link ends the whole call with 0,
                // even when sub-quads remain.
                memory.WriteU32(c.T3, c.T0);
                c.T3 = c.T0;
                if (c.T3 == 0) goto fn_8017c8e0_1;
                goto fn_8017c850_1;
            // In the recursive call the sub-quad's points are the corners and the working record,
            // which now holds this sub-quad's byte pairs, is the child's source. Depth drops by
            // one and the child's scratch starts at buffer + 0x90, so this level's grids stay
            // intact. The returned head replaces T3 even when it is 0, and a 0 makes each later
            // child return 0 at once.
            fn_recurse_1:
                c.A1 = c.T0;
                c.A2 = c.FP;
                c.T6 = memory.ReadU32(c.SP + 0x94);
                c.A3 = c.S7;
                memory.WriteU32(c.SP + 0x10, c.T2);
                memory.WriteU32(c.SP + 0x18, c.T3);
                memory.WriteU32(c.SP + 0x1c, c.T4);
                memory.WriteU32(c.SP + 0x48, c.T2);
                memory.WriteU32(c.SP + 0x50, c.T4);
                c.V0 = c.T6 - 1;
                memory.WriteU32(c.SP + 0x14, c.V0);
                c.RA = 0x801bf538;
                UnkRecursivePrimFunc1_bo4(c, m);
                c.T3 = c.V0;
                c.T4 = memory.ReadU32(c.SP + 0x50);
                c.T2 = memory.ReadU32(c.SP + 0x48);
            // Advances the sub-quad counter; after the fourth sub-quad the current chain head is
            // returned in V0.
            fn_8017c850_1:
                c.T6 = memory.ReadU32(c.SP + 0x30);
                c.T6 = c.T6 + 0x1;
                c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
                if (c.V0 != 0) {
                    memory.WriteU32(c.SP + 0x30, c.T6);
                    goto fn_8017c644_1;
                }
                else {
                    memory.WriteU32(c.SP + 0x30, c.T6);
                    c.V0 = c.T3;
                    goto fn_8017c8e4_1;
                }
            }
        // Result taken on an empty chain, both at entry and when a leaf copy reaches a zero link.
        fn_8017c8e0_1:
            c.V0 = 0;
        // Restores every saved register from the slots the prologue filled and releases the
        // 0x80-byte frame.
        fn_8017c8e4_1:
            c.RA = memory.ReadU32(c.SP + 0x7c);
            c.FP = memory.ReadU32(c.SP + 0x78);
            c.S7 = memory.ReadU32(c.SP + 0x74);
            c.S6 = memory.ReadU32(c.SP + 0x70);
            c.S5 = memory.ReadU32(c.SP + 0x6c);
            c.S4 = memory.ReadU32(c.SP + 0x68);
            c.S3 = memory.ReadU32(c.SP + 0x64);
            c.S2 = memory.ReadU32(c.SP + 0x60);
            c.S1 = memory.ReadU32(c.SP + 0x5c);
            c.S0 = memory.ReadU32(c.SP + 0x58);
            c.SP += 0x80;
        }
    }
}
