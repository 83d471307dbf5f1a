/*
 * Runs a set of entity routines over an emulated register context and memory: each method takes
 * its arguments in A0–A3, leaves any result in V0, and keeps the S registers and RA it uses in a
 * stack frame that it restores before returning. Most of them act on the entity whose pointer is
 * stored at 0x80070000 - 0x3D94, and TE2_GetPlayerCollisionWith also moves the block at
 * 0x80072E88. Other routines are reached either directly or through function pointers read from
 * fixed addresses and run with Dispatcher.Call. The collision test pushes that block out of an
 * entity's box, the collect methods update counters and then destroy or reuse the current entity,
 * and func_801C74EC_te2 probes at the entity's y minus and plus 7 to pick a follow-up routine.
 */
using Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
public static partial class SoTN_te2 {
    /// <summary>
    /// A0 points to an entity whose 16-bit fields at +2/+6 are compared with the block's, with
    /// +0x10/+0x12 a box offset and +0x14 a flip flag. A1 and A2 are half-extents, and A3 holds
    /// option bits 1, 2, 4, 8 and 0x10 that enable each push. V0 is 0 when nothing moves and 1
    /// after a horizontal push. After a vertical push it is 2 or 4, but only when the low two bits
    /// of the word at 0x800729E0 are zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_GetPlayerCollisionWith(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // The 88-byte frame keeps S0–S6 and RA at +56..+84. From +16 on it is a buffer filled by
        // the call made through the pointer at 0x80040000 - 0x389C.
        c.SP = c.SP - 88;
        mem.WriteU32(c.SP + 76, c.S5);
        c.S5 = c.A1;
        mem.WriteU32(c.SP + 68, c.S3);
        c.S3 = c.A2;
        mem.WriteU32(c.SP + 64, c.S2);
        mem.WriteU32(c.SP + 72, c.S4);
        // S4 keeps the base of the block whose 16-bit fields at +2 and +6 are compared and moved;
        // its +0xC word gates the vertical pushes.
        c.S4 = 0x80070000u + 0x2E88u;
        mem.WriteU32(c.SP + 84, c.RA);
        mem.WriteU32(c.SP + 80, c.S6);
        mem.WriteU32(c.SP + 60, c.S1);
        mem.WriteU32(c.SP + 56, c.S0);
        c.S0 = mem.ReadU16(c.A0 + 0x2);
        c.T0 = mem.ReadU16(c.A0 + 0x6);
        c.S6 = 0x80070000u;
        c.S6 = mem.ReadU32(c.S6 + 0x29E0);
        // Quick reject: adding 0x20 and masking to 16 bits accepts x from -32 to 288. For example,
        // x = 0xFFF0 (-16) gives 0x10 and passes, while x = 300 gives 0x14C and fails, returning
        // 0.
        c.V0 = c.S0 + 0x20;
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = c.V0 < 0x141 ? 1u : 0u;
        if (c.V0 == 0) {
            c.S2 = c.A3;
            goto L117; // StaticBranch
        }
        c.S2 = c.A3;
        // Same kind of window for y, -384 to 384; outside it the function returns 0 without
        // calling anything.
        c.V0 = c.T0 + 0x180;
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = c.V0 < 0x301 ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = 0x0u;
            goto L118; // j
        }
        c.V0 = 0x0u;
        // LUI Block
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x2E8E);
        // T0 and A1 become the block's coordinates relative to the entity (dy and dx).
        c.V0 = c.V0 - c.T0;
        c.T0 = c.V0;
        // LUI Block
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x2E8A);
        c.V1 = mem.ReadU16(c.A0 + 0x14);
        // When the +0x14 flag is nonzero the +0x10 offset is added to dx; otherwise it is
        // subtracted, which mirrors the box.
        if (c.V1 == 0) {
            c.A1 = c.V0 - c.S0;
            goto L13; // StaticBranch
        }
        c.A1 = c.V0 - c.S0;
        c.V0 = mem.ReadU16(c.A0 + 0x10);
        c.S0 = c.V0 + c.A1;
        goto L15;
        L13:
        c.V0 = mem.ReadU16(c.A0 + 0x10);
        c.S0 = c.A1 - c.V0;
        L15:
        c.V0 = mem.ReadU16(c.A0 + 0x12);
        c.S1 = c.T0 - c.V0;
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x389C);
        c.A0 = c.SP + 16;
        c.RA = 0x801C713Cu;
        // A0 points the call at the stack buffer; its 16-bit values at buffer+20 and buffer+24
        // (SP+36, SP+40) are added to the half-extents below.
        Dispatcher.Call(c, m, c.V0);
        // T2 gets bit 0 when the low 16 bits of dx are positive and bit 1 when those of dy are
        // positive; later branches use it to pick the side to push from.
        c.V0 = c.S0 << 16;
        c.A0 = 0 < (int)c.V0 ? 1u : 0u;
        c.T2 = c.A0;
        c.V0 = mem.ReadU16(c.SP + 36);
        c.V1 = mem.ReadU16(c.SP + 40);
        c.A1 = c.S5 + c.V0;
        c.V0 = c.S1 << 16;
        if ((int)c.V0 > 0) {
            goto L19; // StaticBranch
        }
        c.A2 = c.S3 + c.V1;
        goto L20; // StaticBranch
        L19:
        c.A2 = c.S3 + c.V1;
        c.T2 = c.A0 | 0x2;
        L20:
        c.T1 = c.S0 + c.A1;
        c.S0 = c.T1;
        c.A3 = c.S1 + c.A2;
        c.T0 = c.A3;
        c.S5 = c.A1 << 0x1;
        c.V0 = c.S0 & 0xFFFF;
        c.A0 = c.S5 & 0xFFFF;
        c.V0 = c.A0 < c.V0 ? 1u : 0u;
        if (c.V0 != 0) {
            c.S3 = c.A2 << 0x1;
            goto L117; // StaticBranch
        }
        c.S3 = c.A2 << 0x1;
        c.V1 = c.T0 & 0xFFFF;
        c.V0 = c.S3 & 0xFFFF;
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = 0x0u;
            goto L118; // j
        }
        c.V0 = 0x0u;
        // A shifted dx of exactly 0 or 2*extent means the boxes only touch horizontally, so both
        // vertical pushes are skipped.
        c.V0 = c.T1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 == 0) {
            goto L84; // StaticBranch
        }
        if (c.V0 == c.A0) {
            c.V0 = c.S2 & 0x4;
            goto L84; // StaticBranch
        }
        // Option bit 4 subtracts A3 from the block's +6. It is skipped when T2 is exactly 2, when
        // the block's +0xC word is negative, or when A3 is 8 or more.
        c.V0 = c.S2 & 0x4;
        if (c.V0 == 0) {
            c.V1 = c.T2 & 0xFFFF;
            goto L49; // StaticBranch
        }
        c.V1 = c.T2 & 0xFFFF;
        c.V0 = 2;
        if (c.V1 == c.V0) {
            c.V0 = c.S2 & 0x2;
            goto L50; // StaticBranch
        }
        c.V0 = c.S2 & 0x2;
        c.V0 = mem.ReadU32(c.S4 + 0xC);
        if ((int)c.V0 < 0) {
            c.V0 = c.A3 << 16;
            goto L49; // StaticBranch
        }
        c.V0 = c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 0x8 ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.S6 & 0x3;
            goto L49; // StaticBranch
        }
        c.V0 = c.S6 & 0x3;
        // V0 becomes 4 when the low two bits of the 0x800729E0 word are zero and 0 otherwise; this
        // is the return value of this path.
        c.V0 = c.V0 < 0x1 ? 1u : 0u;
        c.V0 = c.V0 << 2;
        // LUI Block
        c.A1 = 0x80090000u;
        c.A1 = c.A1 + 0x6F3E;
        // The same amount is subtracted from the 16-bit value at 0x80096F3E, and the word at
        // 0x800729D4 gets bits 0x41; both stores happen at L115.
        c.V1 = mem.ReadU16(c.S4 + 0x6);
        c.A2 = 0x80070000u;
        c.A2 = c.A2 + 0x29D4;
        c.V1 = c.V1 - c.A3;
        mem.WriteU16(c.S4 + 0x6, (ushort)(c.V1));
        c.V1 = mem.ReadU16(c.A1);
        c.A0 = mem.ReadU32(c.A2);
        c.V1 = c.V1 - c.A3;
        c.A0 = c.A0 | 0x41;
        goto L115; // StaticBranch
        // Option bit 2 pushes the other way. It needs T2 bit 1, plus either a block +0xC word of
        // zero or less or option bit 0x10, before measuring the gap A3 = 2*extent - shifted dy.
        L49:
        c.V0 = c.S2 & 0x2;
        L50:
        if (c.V0 == 0) {
            c.V0 = c.T2 & 0x2;
            goto L84; // StaticBranch
        }
        c.V0 = c.T2 & 0x2;
        if (c.V0 == 0) {
            c.V0 = c.T0 << 16;
            goto L85; // StaticBranch
        }
        c.V0 = c.T0 << 16;
        c.V0 = mem.ReadU32(c.S4 + 0xC);
        if ((int)c.V0 <= 0) {
            c.A3 = c.S3 - c.T0;
            goto L82; // StaticBranch
        }
        c.A3 = c.S3 - c.T0;
        c.V0 = c.S2 & 0x10;
        if (c.V0 == 0) {
            c.V0 = c.T0 << 16;
            goto L85; // StaticBranch
        }
        c.V0 = c.T0 << 16;
        L82:
        c.V0 = c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 0x10 ? 1u : 0u;
        if (c.V0 == 0) {
            c.T0 = c.A3;
            goto L84; // StaticBranch
        }
        c.T0 = c.A3;
        c.V0 = c.S6 & 0x3;
        c.V0 = c.V0 < 0x1 ? 1u : 0u;
        // V0 is 2 or 0 by the same rule as the bit-4 path; the gap is added to +6 and to
        // 0x80096F3E, and bits 0x42 are set.
        c.V0 = c.V0 << 1;
        // LUI Block
        c.A1 = 0x80090000u;
        c.A1 = c.A1 + 0x6F3E;
        c.V1 = mem.ReadU16(c.S4 + 0x6);
        c.A2 = 0x80070000u;
        c.A2 = c.A2 + 0x29D4;
        c.V1 = c.A3 + c.V1;
        mem.WriteU16(c.S4 + 0x6, (ushort)(c.V1));
        c.V1 = mem.ReadU16(c.A1);
        c.A0 = mem.ReadU32(c.A2);
        c.V1 = c.A3 + c.V1;
        c.A0 = c.A0 | 0x42;
        goto L115; // StaticBranch
        L84:
        c.V0 = c.T0 << 16;
        L85:
        c.V1 = (uint)((int)c.V0 >> 16);
        if (c.V1 == 0) {
            c.V0 = c.S3 & 0xFFFF;
            goto L117; // StaticBranch
        }
        c.V0 = c.S3 & 0xFFFF;
        if (c.V1 == c.V0) {
            c.V0 = c.S2 & 0x1;
            goto L117; // StaticBranch
        }
        c.V0 = c.S2 & 0x1;
        if (c.V0 == 0) {
            c.V0 = c.T2 & 0x1;
            goto L117; // StaticBranch
        }
        // When T2 bit 0 is set the push is 2*extent - shifted dx and is added to +2; otherwise the
        // shifted dx itself is subtracted from +2.
        c.V0 = c.T2 & 0x1;
        if (c.V0 == 0) {
            c.A1 = c.S5 - c.S0;
            goto L89; // StaticBranch
        }
        c.A1 = c.S5 - c.S0;
        // With option bit 8 a push of 3 or more is cut to 2; for example 5 becomes 2, while 2 or
        // any negative amount is kept.
        c.V0 = c.S2 & 0x8;
        if (c.V0 == 0) {
            c.S0 = c.A1;
            goto L77; // StaticBranch
        }
        c.S0 = c.A1;
        c.V0 = c.A1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 0x3 ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = 0x1u;
            goto L86; // StaticBranch
        }
        c.V0 = 0x1u;
        c.S0 = 0x2u;
        L77:
        c.V0 = 0x1u;
        L86:
        // LUI Block
        c.A1 = 0x80090000u;
        c.A1 = c.A1 + 0x6F3A;
        c.V1 = mem.ReadU16(c.S4 + 0x2);
        c.A2 = 0x80070000u;
        c.A2 = c.A2 + 0x29D4;
        c.V1 = c.S0 + c.V1;
        mem.WriteU16(c.S4 + 0x2, (ushort)(c.V1));
        c.V1 = mem.ReadU16(c.A1);
        c.A0 = mem.ReadU32(c.A2);
        c.V1 = c.S0 + c.V1;
        c.A0 = c.A0 | 0x48;
        goto L115; // StaticBranch
        L89:
        c.V0 = c.S2 & 0x8;
        if (c.V0 == 0) {
            c.V0 = c.S0 << 16;
            goto L91; // StaticBranch
        }
        c.V0 = c.S0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 0x3 ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = 0x1u;
            goto L98; // StaticBranch
        }
        c.V0 = 0x1u;
        c.S0 = 0x2u;
        L91:
        c.V0 = 0x1u;
        L98:
        // LUI Block
        c.A1 = 0x80090000u;
        c.A1 = c.A1 + 0x6F3A;
        c.V1 = mem.ReadU16(c.S4 + 0x2);
        c.A2 = 0x80070000u;
        c.A2 = c.A2 + 0x29D4;
        c.V1 = c.V1 - c.S0;
        mem.WriteU16(c.S4 + 0x2, (ushort)(c.V1));
        c.V1 = mem.ReadU16(c.A1);
        c.A0 = mem.ReadU32(c.A2);
        c.V1 = c.V1 - c.S0;
        c.A0 = c.A0 | 0x44;
        // Shared store for all four pushes: A1 and A2 hold the two addresses, and V1/A0 hold their
        // new values.
        L115:
        mem.WriteU16(c.A1, (ushort)(c.V1));
        mem.WriteU32(c.A2, c.A0);
        goto L118; // j
        L117:
        c.V0 = 0x0u;
        L118:
        c.RA = mem.ReadU32(c.SP + 84);
        c.S6 = mem.ReadU32(c.SP + 80);
        c.S5 = mem.ReadU32(c.SP + 76);
        c.S4 = mem.ReadU32(c.SP + 72);
        c.S3 = mem.ReadU32(c.SP + 68);
        c.S2 = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// Takes the entity in A0 and calls TE2_PreventEntityFromRespawning first. If bit 2 of the byte
    /// at 0x8009741A is clear, the entity is destroyed. Otherwise it is rewritten in place based on
    /// the 12-bit value at +0x30.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        mem.WriteU32(c.SP + 20, c.RA);
        c.S0 = c.A0;
        c.RA = 0x801C73C4u;
        TE2_PreventEntityFromRespawning(c, m);
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU8(c.V0 + 0x741A);
        c.V0 = c.V0 & 0x2;
        if (c.V0 != 0) {
            goto L2; // StaticBranch
        }
        c.A0 = c.S0;
        c.RA = 0x801C73E4u;
        TE2_DestroyEntity(c, m);
        goto L6; // StaticBranch
        L2:
        c.V0 = mem.ReadU16(c.S0 + 0x30);
        // Values below 0x80 keep their number and get +0x26 = 3, the +0x28 pointer 0x801C79FC, and
        // cleared +0x50/+0x52. Larger values lose 0x80 and get +0x26 = 10 and the second pointer.
        // For example, 0x1085 masks to 0x85 and is stored as 5, while 0x0012 is stored as 0x12.
        c.A0 = c.V0 & 0xFFF;
        c.V0 = c.A0;
        c.V1 = c.V0;
        c.V0 = c.V1 < 0x80 ? 1u : 0u;
        if (c.V0 == 0) {
            mem.WriteU16(c.S0 + 0x30, (ushort)(c.V1));
            goto L3; // StaticBranch
        }
        // This store of the masked value happens on both paths; L4 then rewrites +0x30 with V1,
        // which differs only for values of 0x80 or more.
        mem.WriteU16(c.S0 + 0x30, (ushort)(c.V1));
        c.V0 = 0x3u;
        mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
        // LUI Block
        c.V0 = 0x801C0000u;
        c.V0 = c.V0 + 0x79FC;
        mem.WriteU32(c.S0 + 0x28, c.V0);
        mem.WriteU16(c.S0 + 0x52, (ushort)(0));
        mem.WriteU16(c.S0 + 0x50, (ushort)(0));
        goto L4; // StaticBranch
        L3:
        c.V1 = c.A0 - 0x80;
        c.V0 = 0xA;
        mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
        // LUI Block
        c.V0 = 0x801D0000u;
        c.V0 = c.V0 - 0x7BF8;
        mem.WriteU32(c.S0 + 0x28, c.V0);
        L4:
        c.V0 = 0x10u;
        mem.WriteU16(c.S0 + 0x30, (ushort)(c.V1));
        mem.WriteU8(c.S0 + 0x6D, (byte)(c.V0));
        mem.WriteU16(c.S0 + 0x2C, (ushort)(0));
        L6:
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Takes no arguments and acts on the entity at 0x80070000 - 0x3D94. While its +0xC word is not
    /// negative, the signed 16-bit step at +0x88 is added to the word at +0x84, and the sum is
    /// copied to +0x8. Reaching exactly 0x10000 or 0xFFFF0000 negates the step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_PrizeDropFall(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // LUI Block
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU32(c.A0 - 0x3D94);
        c.V0 = mem.ReadU32(c.A0 + 0xC);
        if ((int)c.V0 < 0) {
            goto L3; // StaticBranch
        }
        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 0x88);
        c.V1 = mem.ReadU32(c.A0 + 0x84);
        c.V1 = c.V0 + c.V1;
        c.V0 = 0x10000u;
        mem.WriteU32(c.A0 + 0x84, c.V1);
        // For example, +0x84 = 0xF000 with a step of 0x1000 reaches 0x10000, and the step becomes
        // -0x1000. A sum that passes a limit without equalling it does not turn the step.
        if (c.V1 == c.V0) {
            mem.WriteU32(c.A0 + 0x8, c.V1);
            goto L0; // StaticBranch
        }
        mem.WriteU32(c.A0 + 0x8, c.V1);
        c.V0 = 0xFFFF0000u;
        if (c.V1 != c.V0) {
            goto L2; // StaticBranch
        }
        L0:
        c.V0 = mem.ReadU16(c.A0 + 0x88);
        c.V0 = 0x0u - c.V0;
        mem.WriteU16(c.A0 + 0x88, (ushort)(c.V0));
        L2:
        // LUI Block
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU32(c.A0 - 0x3D94);
        L3:
        c.V1 = mem.ReadU32(c.A0 + 0xC);
        c.V0 = (int)c.V1 < 0x4000 ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 + 0x2000;
            return;
        }
        c.V0 = c.V1 + 0x2000;
        mem.WriteU32(c.A0 + 0xC, c.V0);
    }

    /// <summary>
    /// Probes the entity at 0x80070000 - 0x3D94 through the function at 0x80040000 - 0x3948. Each
    /// probe passes A0 = x, A1 = y ± 7, A2 = the buffer at SP+16 and A3 = 0, and the low 16 bits of
    /// A0 then choose the follow-up.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C74EC_te2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // LUI Block
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 - 0x3D94);
        c.SP = c.SP - 64;
        mem.WriteU32(c.SP + 60, c.RA);
        mem.WriteU32(c.SP + 56, c.S0);
        c.V0 = mem.ReadU32(c.V1 + 0x8);
        // The y - 7 probe runs only when the entity's +0x8 word is negative. If the buffer's first
        // word then has any of bits 0x5 set, +0xC is cleared.
        if ((int)c.V0 >= 0) {
            c.S0 = c.A0;
            goto L16; // StaticBranch
        }
        c.S0 = c.A0;
        c.A2 = c.SP + 16;
        c.A3 = 0x0u;
        c.A0 = (uint)(short)mem.ReadU16(c.V1 + 0x2);
        c.A1 = (uint)(short)mem.ReadU16(c.V1 + 0x6);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3948);
        c.A1 = c.A1 - 0x7;
        c.RA = 0x801C7534u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 0x5;
        if (c.V0 == 0) {
            c.A2 = c.SP + 16;
            goto L17; // StaticBranch
        }
        c.A2 = c.SP + 16;
        // LUI Block
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3D94);
        mem.WriteU32(c.V0 + 0xC, 0x0u);
        L16:
        c.A2 = c.SP + 16;
        L17:
        // LUI Block
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3D94);
        c.A3 = 0x0u;
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x2);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x6);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3948);
        c.A1 = c.A1 + 0x7;
        c.RA = 0x801C7584u;
        Dispatcher.Call(c, m, c.V0);
        // With A0 = 0, a result without bits 0x5 calls func_801C610C and then TE2_PrizeDropFall,
        // while a hit changes nothing.
        c.V0 = c.S0 & 0xFFFF;
        if (c.V0 == 0) {
            goto L18; // StaticBranch
        }
        // With A0 nonzero, a clear result calls func_801C610C and then TE2_FallEntity. A hit
        // zeroes +0x8 and +0xC. Then, if bit 0x4 is clear, the buffer's 16-bit value at SP+40 is
        // added to +6; otherwise 0x2000 is added to the +4 word.
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 0x5;
        if (c.V0 != 0) {
            goto L20; // StaticBranch
        }
        c.RA = 0x801C75ACu;
        func_801C610C(c, m);
        c.RA = 0x801C75B4u;
        TE2_FallEntity(c, m);
        goto L30; // StaticBranch
        L20:
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU32(c.A0 - 0x3D94);
        mem.WriteU32(c.A0 + 0x8, 0x0u);
        mem.WriteU32(c.A0 + 0xC, 0x0u);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 0x4;
        if (c.V0 != 0) {
            goto L22; // StaticBranch
        }
        c.V0 = mem.ReadU16(c.A0 + 0x6);
        c.V1 = mem.ReadU16(c.SP + 40);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.A0 + 0x6, (ushort)(c.V0));
        goto L30; // StaticBranch
        L22:
        c.V0 = mem.ReadU32(c.A0 + 0x4);
        c.V0 = c.V0 + 0x2000;
        mem.WriteU32(c.A0 + 0x4, c.V0);
        goto L30; // StaticBranch
        L18:
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 0x5;
        if (c.V0 != 0) {
            goto L30; // StaticBranch
        }
        c.RA = 0x801C762Cu;
        func_801C610C(c, m);
        c.RA = 0x801C7634u;
        TE2_PrizeDropFall(c, m);
        L30:
        c.RA = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP = c.SP + 64;
    }

    /// <summary>
    /// The low 16 bits of A0 index signed bytes copied to the stack. Indexes 0 and 1 pick those
    /// from 0x801C0E4C/0x801C0E4D, and 8 and 9 pick those from 0x801C0E50/0x801C0E51.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_CollectHeart(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 40;
        mem.WriteU32(c.SP + 32, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 36, c.RA);
        // LUI Block
        c.V0 = 0x801C0000u;
        c.V0 = (uint)(sbyte)mem.ReadU8(c.V0 + 0xE4C);
        c.V1 = 0x801C0000u;
        c.V1 = (uint)(sbyte)mem.ReadU8(c.V1 + 0xE4D);
        mem.WriteU8(c.SP + 16, (byte)(c.V0));
        mem.WriteU8(c.SP + 17, (byte)(c.V1));
        c.V0 = 0x801C0000u;
        c.V0 = (uint)(sbyte)mem.ReadU8(c.V0 + 0xE50);
        c.V1 = 0x801C0000u;
        c.V1 = (uint)(sbyte)mem.ReadU8(c.V1 + 0xE51);
        mem.WriteU8(c.SP + 24, (byte)(c.V0));
        mem.WriteU8(c.SP + 25, (byte)(c.V1));
        // Calls the function at 0x80040000 - 0x3928 with A0 = 0x670; TE2_CollectGold and
        // TE2_CollectSubweapon use the same pointer with other codes.
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3928);
        c.A0 = 0x670;
        c.RA = 0x801C769Cu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.SP + 16;
        // LUI Block
        c.A1 = 0x80090000u;
        c.A1 = c.A1 + 0x7654;
        c.S0 = c.S0 & 0xFFFF;
        c.V0 = c.V0 + c.S0;
        c.V0 = (uint)(sbyte)mem.ReadU8(c.V0);
        // The byte is added to the word at 0x80097654, and a signed compare clamps the sum to the
        // word at 0x80097658. For example, 48 + 5 with a limit of 50 stores 50.
        c.V1 = mem.ReadU32(c.A1);
        c.A0 = 0x80090000u;
        c.A0 = mem.ReadU32(c.A0 + 0x7658);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.A1, c.V0);
        c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
        if (c.V0 == 0) {
            goto L44; // StaticBranch
        }
        mem.WriteU32(c.A1, c.A0);
        L44:
        // LUI Block
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU32(c.A0 - 0x3D94);
        c.RA = 0x801C76E8u;
        TE2_DestroyEntity(c, m);
        c.RA = mem.ReadU32(c.SP + 36);
        c.S0 = mem.ReadU32(c.SP + 32);
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// A0 minus 2, masked to 16 bits, indexes two word tables at 0x80180000 + 0x150C and 0x80180000
    /// + 0x14E4. For example, A0 = 3 gives offset 4, the second entry of each.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_CollectGold(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        // LUI Block
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3928);
        c.A0 = 0x69D;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 20, c.S1);
        c.RA = 0x801C7720u;
        Dispatcher.Call(c, m, c.V0);
        c.S0 = c.S0 - 0x2;
        // LUI Block
        c.A1 = 0xF0000u;
        // LUI Block
        c.A0 = 0x80090000u;
        c.A0 = c.A0 + 0x769C;
        c.S0 = c.S0 & 0xFFFF;
        c.S1 = c.S0 << 2;
        c.V0 = mem.ReadU32(c.A0);
        // LUI + ADDU Block
        c.At = 0x80180000u;
        c.At = c.At + c.S1;
        c.V1 = mem.ReadU32(c.At + 0x150C);
        c.A1 = c.A1 | 0x423F;
        // The word at 0x8009769C gains the table amount and is capped at 0xF423F (999999) by a
        // signed compare.
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.A0, c.V0);
        c.V0 = (int)c.A1 < (int)c.V0 ? 1u : 0u;
        if (c.V0 == 0) {
            goto L76; // StaticBranch
        }
        mem.WriteU32(c.A0, c.A1);
        L76:
        // LUI Block
        c.S0 = 0x80090000u;
        c.S0 = c.S0 + 0x6EC0;
        // When the word at 0x80096EC0 is nonzero, the function at 0x80040000 - 0x3950 is called
        // with the word at 0x80096EC4, and the flag is cleared only after that call.
        c.V0 = mem.ReadU32(c.S0);
        if (c.V0 == 0) {
            goto L83; // StaticBranch
        }
        // LUI Block
        c.A0 = 0x80090000u;
        c.A0 = mem.ReadU32(c.A0 + 0x6EC4);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3950);
        c.RA = 0x801C7798u;
        Dispatcher.Call(c, m, c.V0);
        mem.WriteU32(c.S0, 0x0u);
        L83:
        // LUI + ADDU Block
        c.At = 0x80180000u;
        c.At = c.At + c.S1;
        c.A0 = mem.ReadU32(c.At + 0x14E4);
        c.A1 = 0x1u;
        c.RA = 0x801C77B0u;
        TE2_BottomCornerText(c, m);
        // LUI Block
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU32(c.A0 - 0x3D94);
        c.RA = 0x801C77C0u;
        TE2_DestroyEntity(c, m);
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Returns at once, changing no registers or memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C77D8(CpuContext c, IMemory m) {
    }

    /// <summary>
    /// Destroys the entity at 0x80070000 - 0x3D94; the 24-byte frame only preserves RA across the
    /// call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C77E0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // LUI Block
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU32(c.A0 - 0x3D94);
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.RA);
        c.RA = 0x801C77F8u;
        TE2_DestroyEntity(c, m);
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// The low 16 bits of A0 index the 16-bit table at 0x801814A0. The entry becomes the new value
    /// at 0x800976A8, stored as a 32-bit word, and the value it replaces decides what happens to
    /// the current entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_CollectSubweapon(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        // LUI Block
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3928);
        mem.WriteU32(c.SP + 20, c.RA);
        c.A0 = 0x672;
        c.RA = 0x801C7828u;
        Dispatcher.Call(c, m, c.V0);
        // LUI Block
        c.V1 = 0x80090000u;
        c.V1 = c.V1 + 0x76A8;
        c.S0 = c.S0 & 0xFFFF;
        c.S0 = c.S0 << 1;
        c.A2 = mem.ReadU16(c.V1);
        // LUI + ADDU Block
        c.At = 0x80180000u;
        c.At = c.At + c.S0;
        c.V0 = mem.ReadU16(c.At + 0x14A0);
        c.S0 = 0x80070000u;
        c.S0 = c.S0 + 0x2E88;
        mem.WriteU32(c.V1, c.V0);
        // If the old value equals the new one, A2 becomes 1 and +0x6D gets 0x10. Otherwise A2 is
        // read from the table at 0x801814D0, indexed by the old value, and +0x6D gets 0x60.
        c.V1 = c.A2 & 0xFFFF;
        if (c.V1 == c.V0) {
            goto L93; // StaticBranch
        }
        c.V0 = c.V1 << 1;
        goto L94; // StaticBranch
        L93:
        c.V0 = c.V1 << 1;
        c.A2 = 0x1;
        // LUI Block
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 - 0x3D94);
        c.V0 = 0x10;
        goto L97; // StaticBranch
        L94:
        // LUI + ADDU Block
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.A2 = mem.ReadU16(c.At + 0x14D0);
        // LUI Block
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 - 0x3D94);
        c.V0 = 0x60;
        L97:
        if (c.A2 == 0) {
            mem.WriteU8(c.V1 + 0x6D, (byte)(c.V0));
            goto L98; // StaticBranch
        }
        mem.WriteU8(c.V1 + 0x6D, (byte)(c.V0));
        // A0 becomes 0xFFFD8000, a negative word for +0xC. The entity's +6 is set to the block's
        // +6 at 0x80072E88 plus 12, +0x2C to 7 and +0x8A to 5.
        c.A0 = 0xFFFD0000u;
        // LUI Block
        c.A1 = 0x80070000u;
        c.A1 = mem.ReadU32(c.A1 - 0x3D94);
        c.A0 = c.A0 | 0x8000;
        mem.WriteU16(c.A1 + 0x30, (ushort)(c.A2));
        c.V1 = mem.ReadU16(c.S0 + 0x6);
        c.V0 = 0x7;
        mem.WriteU16(c.A1 + 0x2C, (ushort)(c.V0));
        c.V0 = 0x5;
        mem.WriteU16(c.A1 + 0x2E, (ushort)(0));
        mem.WriteU32(c.A1 + 0xC, c.A0);
        mem.WriteU16(c.A1 + 0x56, (ushort)(0));
        mem.WriteU16(c.A1 + 0x8A, (ushort)(c.V0));
        c.V1 = c.V1 + 0xC;
        mem.WriteU16(c.A1 + 0x6, (ushort)(c.V1));
        // The +0x8 word is 0x20000 when the block's +0x14 field is exactly 1 and 0xFFFE0000 for
        // any other value.
        c.V1 = mem.ReadU16(c.S0 + 0x14);
        c.V0 = 0x1;
        if (c.V1 == c.V0) {
            goto L3; // StaticBranch
        }
        c.V0 = 0xFFFE0000u;
        mem.WriteU32(c.A1 + 0x8, c.V0);
        goto L4; // StaticBranch
        L3:
        c.V0 = 0x20000u;
        mem.WriteU32(c.A1 + 0x8, c.V0);
        goto L4; // StaticBranch
        L98:
        // LUI Block
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU32(c.A0 - 0x3D94);
        c.RA = 0x801C7904u;
        TE2_DestroyEntity(c, m);
        L4:
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
}
