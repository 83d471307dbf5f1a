/*
 * Routines that work on a register context c and the memory image m, taking arguments in A0–A3,
 * keeping values across calls in S registers saved on a frame carved from SP, and leaving results
 * in V0. Most of them act on the object whose pointer is stored at 0x80070000 - 0x3C48. They reach
 * other routines through words stored at fixed addresses, passing a buffer at SP+0x10 that the
 * callee fills; the first buffer word carries the flag bits tested afterwards. BO5_PrizeDropFall2
 * ends in BO5_PrizeDropFall, and the pickup routines finish by handing the object to
 * DestroyEntity_bo5.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo5
{
    /// <summary>
    /// A0 points at halfword pairs and A1 holds their count, read as signed 16-bit. A count of zero
    /// or less, or a zero word at +8 of the object, returns at once. Each pair moves the probe
    /// point from the previous one, starting at the object's halfwords at +2 and +6, so offsets are
    /// cumulative and not relative to the start.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_CheckFieldCollision(CpuContext c, IMemory m)
    {
        // The cast throws if m is any other IMemory implementation, so every caller must pass a
        // PSMemory.
        ZalriVel.Runtime.Memory.PSMemory mem = (PSMemory)m;
        c.V0 = c.A1;
        c.A1 = 0x80070000;
        c.A1 = mem.ReadU32(c.A1 - 0x3C48);
        // RA and S0–S5 are saved at the top of a 0x58-byte frame because the loop keeps its state
        // in S registers across the dispatched call. They are restored at L10 before returning.
        c.SP = c.SP - 0x58;
        mem.WriteU32(c.SP + 0x50U, c.RA);
        mem.WriteU32(c.SP + 0x4CU, c.S5);
        mem.WriteU32(c.SP + 0x48U, c.S4);
        mem.WriteU32(c.SP + 0x44U, c.S3);
        mem.WriteU32(c.SP + 0x40U, c.S2);
        mem.WriteU32(c.SP + 0x3CU, c.S1);
        mem.WriteU32(c.SP + 0x38U, c.S0);
        // S3 is read only once. Its sign sets the horizontal direction for every step: negative
        // adds the x offsets, non-negative subtracts them.
        c.S3 = mem.ReadU32(c.A1 + 8U);
        c.S0 = c.A0;
        if(c.S3 == 0) goto L10;
        // Sign-extends the count's low halfword. For example, 0xFFFF becomes -1 and the loop never
        // runs.
        c.V0 = (uint)((int)c.V0 << 0x10);
        c.V0 = (uint)((int)c.V0 >> 0x10);
        c.S1 = mem.ReadU16(c.A1 + 2U);
        c.S4 = mem.ReadU16(c.A1 + 6U);
        c.S2 = 0;
        if((int)c.V0 <= 0) goto L10;
        c.S5 = c.V0;
        L1:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // Example with S3 >= 0, start x 100, and pairs (4, 8) then (4, 0): the first probe is at x
        // 96, y start+8, and the second at x 92, still y start+8.
        if((int)c.S3 >= 0) goto L2;
        c.V0 = mem.ReadU16(c.S0);
        c.S0 = c.S0 + 2;
        c.V0 = c.S1 + c.V0;
        goto L3;
        L2:
        c.V0 = mem.ReadU16(c.S0);
        c.S0 = c.S0 + 2;
        c.V0 = c.S1 - c.V0;
        L3:
        c.S1 = c.V0;
        c.A0 = (uint)((int)c.S1 << 0x10);
        c.A0 = (uint)((int)c.A0 >> 0x10);
        // The callee, found at 0x80040000 - 0x3844, gets sign-extended x in A0 and y in A1, the
        // result buffer in A2 and 0 in A3.
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A1 = mem.ReadU16(c.S0);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3844);
        // The y offset is always added, whatever S3 is, and the sum stays in S4 for the next step.
        c.A1 = c.S4 + c.A1;
        c.S4 = c.A1;
        c.A1 = (uint)((int)c.A1 << 0x10);
        c.A1 = (uint)((int)c.A1 >> 0x10);
        // RA is set before each dispatched call, so a callee that saves it or returns through it
        // sees this resume address.
        c.RA = 0x801AAFD8;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = mem.ReadU32(c.SP + 0x10U);
        // Bit 0x2 of the first result word marks a hit. Without it the loop moves on to the next
        // pair.
        c.V0 = c.V1 & 0x2;
        c.S0 = c.S0 + 2;
        if(c.V0 == 0) goto L5;
        // A hit that also carries bit 0x8000 is ignored only on the first pair (S2's low half is
        // zero). On later pairs it counts like any other hit.
        c.V0 = c.V1 & 0x8000;
        if(c.V0 == 0) goto L6;
        c.V0 = c.S2 << 0x10;
        if(c.V0 == 0) goto L5;
        c.V0 = c.S2 + 1;
        goto L7;
        L6:
        c.V0 = c.S2 << 0x10;
        L7:
        if((int)c.S3 >= 0) goto L8;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48);
        c.A0 = mem.ReadU16(c.SP + 0x2CU);
        goto L9;
        L8:
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48);
        c.A0 = mem.ReadU16(c.SP + 0x24U);
        L9:
        c.V1 = mem.ReadU16(c.V0 + 2U);
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.V0 + 2U, (ushort)(c.V1));
        goto L10;
        L5:
        c.V0 = c.S2 + 1;
        c.S2 = c.V0;
        c.V0 = (uint)((int)c.V0 << 0x10);
        c.V0 = (uint)((int)c.V0 >> 0x10);
        c.V0 = (uint)(((int)c.V0 < (int)c.S5) ? 1 : 0);
        if(c.V0 != 0) goto L1;
        L10:
        c.RA = mem.ReadU32(c.SP + 0x50U);
        c.S5 = mem.ReadU32(c.SP + 0x4CU);
        c.S4 = mem.ReadU32(c.SP + 0x48U);
        c.S3 = mem.ReadU32(c.SP + 0x44U);
        c.S2 = mem.ReadU32(c.SP + 0x40U);
        c.S1 = mem.ReadU32(c.SP + 0x3CU);
        c.S0 = mem.ReadU32(c.SP + 0x38U);
        c.SP = c.SP + 0x58;
    }

    /// <summary>
    /// A0 is an object, A1 and A2 give half-width and half-height once the buffer halfwords at
    /// +0x14 and +0x18 are added, and A3 holds enable bits. Bit 1 allows the sideways push, bits 4
    /// and 2 allow the two vertical pushes, and bit 8 caps a sideways push at 2. V0 ends as 0 on
    /// every no-contact path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_GetPlayerCollisionWith(CpuContext c, IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x58;
        mem.WriteU32(c.SP + 0x4CU, c.S5);
        c.S5 = c.A1;
        mem.WriteU32(c.SP + 0x44U, c.S3);
        c.S3 = c.A2;
        mem.WriteU32(c.SP + 0x40U, c.S2);
        mem.WriteU32(c.SP + 0x48U, c.S4);
        c.S4 = 0x80070000;
        c.S4 = c.S4 + 0x33D8;
        mem.WriteU32(c.SP + 0x54U, c.RA);
        mem.WriteU32(c.SP + 0x50U, c.S6);
        mem.WriteU32(c.SP + 0x3CU, c.S1);
        mem.WriteU32(c.SP + 0x38U, c.S0);
        c.S0 = mem.ReadU16(c.A0 + 2U);
        c.T0 = mem.ReadU16(c.A0 + 6U);
        c.S6 = 0x80070000;
        c.S6 = mem.ReadU32(c.S6 + 0x2F2C);
        // Accepts x from -0x20 to 0x120 and y from -0x180 to 0x180 by adding an offset and
        // comparing unsigned. Anything outside returns 0 without calling out.
        c.V0 = c.S0 + 0x20;
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = (uint)((c.V0 < 0x141) ? 1 : 0);
        c.S2 = c.A3;
        if(c.V0 == 0) goto L2;
        c.V0 = c.T0 + 0x180;
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = (uint)((c.V0 < 0x301) ? 1 : 0);
        if(c.V0 == 0) goto L2;
        // dy is the halfword at 0x800733DE (S4+6) minus the object's y, less its offset at +0x12.
        // dx is the halfword at 0x800733DA (S4+2) minus its x; the offset at +0x10 is added when
        // the halfword at +0x14 is nonzero and subtracted otherwise. These same fields are what
        // the push paths later change.
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 0x33DE);
        c.V0 = c.V0 - c.T0;
        c.T0 = c.V0;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 0x33DA);
        c.V1 = mem.ReadU16(c.A0 + 0x14U);
        c.A1 = c.V0 - c.S0;
        if(c.V1 == 0) goto L3;
        c.V0 = mem.ReadU16(c.A0 + 0x10U);
        c.S0 = c.V0 + c.A1;
        goto L4;
        L3:
        c.V0 = mem.ReadU16(c.A0 + 0x10U);
        c.S0 = c.A1 - c.V0;
        L4:
        c.V0 = mem.ReadU16(c.A0 + 0x12U);
        c.S1 = c.T0 - c.V0;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3798);
        // The callee stored at 0x80040000 - 0x3798 fills the buffer, whose halfwords at +0x14 and
        // +0x18 widen the A1 and A2 extents.
        c.A0 = c.SP + 16;
        c.RA = 0x801AB150;
        Dispatcher.Call(c, m, c.V0);
        // T2 records direction as signed 16-bit tests: bit 1 when dx is positive, bit 2 when dy is
        // positive.
        c.V0 = (uint)((int)c.S0 << 0x10);
        c.A0 = (uint)(((int)0 < (int)c.V0) ? 1 : 0);
        c.T2 = c.A0;
        c.V0 = mem.ReadU16(c.SP + 0x24U);
        c.V1 = mem.ReadU16(c.SP + 0x28U);
        c.A1 = c.S5 + c.V0;
        c.V0 = (uint)((int)c.S1 << 0x10);
        if((int)c.V0 <= 0) goto L5;
        c.A2 = c.S3 + c.V1;
        c.T2 = c.A0 | 2;
        goto L6;
        L5:
        c.A2 = c.S3 + c.V1;
        L6:
        c.T1 = c.S0 + c.A1;
        c.S0 = c.T1;
        c.A3 = c.S1 + c.A2;
        c.T0 = c.A3;
        c.S5 = c.A1 << 1;
        c.V0 = c.S0 & 0xFFFF;
        c.A0 = c.S5 & 0xFFFF;
        c.V0 = (uint)((c.A0 < c.V0) ? 1 : 0);
        c.S3 = c.A2 << 1;
        if(c.V0 != 0) goto L2;
        c.V1 = c.T0 & 0xFFFF;
        c.V0 = c.S3 & 0xFFFF;
        c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
        if(c.V0 != 0) goto L2;
        // A horizontal sum of exactly 0 or 2w is an edge touch, so the vertical pushes are skipped
        // and control goes to the sideways test.
        c.V0 = c.T1 << 0x10;
        c.V0 = (uint)((int)c.V0 >> 0x10);
        if(c.V0 == 0) goto L14;
        if(c.V0 == c.A0) goto L14;
        // The push on this path needs flag bit 4, T2 not equal to exactly 2, and a non-negative
        // word at S4+0xC. It then applies only when dy + h is below 8.
        c.V0 = c.S2 & 0x4;
        if(c.V0 == 0) goto L10;
        c.V1 = c.T2 & 0xFFFF;
        c.V0 = 2;
        if(c.V1 == c.V0) goto L10;
        c.V0 = c.S2 & 0x2;
        c.V0 = mem.ReadU32(c.S4 + 0xCU);
        if((int)c.V0 >= 0) goto L11;
        c.V0 = c.A3 << 0x10;
        goto L10;
        L11:
        c.V0 = c.A3 << 0x10;
        c.V0 = (uint)((int)c.V0 >> 0x10);
        c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
        if(c.V0 == 0) goto L10;
        // V0, the return value here, is 4 when the low two bits of the word read from 0x80072F2C
        // are zero, else 0. The halfwords at S4+6 and 0x8009748E then drop by dy + h, and bits
        // 0x41 are set in the word at 0x80072F20.
        c.V0 = c.S6 & 0x3;
        c.V0 = (uint)((c.V0 < 1) ? 1 : 0);
        c.V0 = c.V0 << 2;
        c.A1 = 0x80090000;
        c.A1 = c.A1 + 0x748E;
        c.V1 = mem.ReadU16(c.S4 + 0x6U);
        c.A2 = 0x80070000;
        c.A2 = c.A2 + 0x2F20;
        c.V1 = c.V1 - c.A3;
        mem.WriteU16(c.S4 + 0x6U, (ushort)(c.V1));
        c.V1 = mem.ReadU16(c.A1);
        c.A0 = mem.ReadU32(c.A2);
        c.V1 = c.V1 - c.A3;
        c.A0 = c.A0 | 0x41;
        goto L13;
        L10:
        c.V0 = c.S2 & 0x2;
        if(c.V0 == 0) goto L14;
        c.V0 = c.T2 & 0x2;
        if(c.V0 != 0) goto L15;
        c.V0 = c.T0 << 0x10;
        goto L16;
        L15:
        c.V0 = c.T0 << 0x10;
        c.V0 = mem.ReadU32(c.S4 + 0xCU);
        if((int)c.V0 <= 0) goto L17;
        c.A3 = c.S3 - c.T0;
        c.V0 = c.S2 & 0x10;
        if(c.V0 != 0) goto L18;
        c.V0 = c.T0 << 0x10;
        goto L16;
        L18:
        c.V0 = c.T0 << 0x10;
        goto L19;
        L17:
        c.A3 = c.S3 - c.T0;
        L19:
        c.V0 = c.A3 << 0x10;
        c.V0 = (uint)((int)c.V0 >> 0x10);
        c.V0 = (uint)((int)c.V0 < 0x10 ? 1 : 0);
        c.T0 = c.A3;
        if(c.V0 == 0) goto L14;
        // Returns 2 or 0 by the same low-bit rule. The depth is added to the halfwords at S4+6 and
        // 0x8009748E, and bits 0x42 are set.
        c.V0 = c.S6 & 0x3;
        c.V0 = (uint)((c.V0 < 1) ? 1 : 0);
        c.V0 = c.V0 << 1;
        c.A1 = 0x80090000;
        c.A1 = c.A1 + 0x748E;
        c.V1 = mem.ReadU16(c.S4 + 0x6U);
        c.A2 = 0x80070000;
        c.A2 = c.A2 + 0x2F20;
        c.V1 = c.A3 + c.V1;
        mem.WriteU16(c.S4 + 0x6U, (ushort)(c.V1));
        c.V1 = mem.ReadU16(c.A1);
        c.A0 = mem.ReadU32(c.A2);
        c.V1 = c.A3 + c.V1;
        c.A0 = c.A0 | 0x42;
        goto L13;
        L14:
        c.V0 = c.T0 << 0x10;
        L16:
        c.V1 = (uint)((int)c.V0 >> 0x10);
        if(c.V1 == 0) goto L2;
        c.V0 = c.S3 & 0xFFFF;
        if(c.V1 == c.V0) goto L2;
        c.V0 = c.S2 & 0x1;
        if(c.V0 == 0) goto L2;
        c.V0 = c.T2 & 0x1;
        if(c.V0 == 0) goto L23;
        // With dx positive, the depth 2w - (dx + w) is added to the halfwords at S4+2 and
        // 0x8009748A, setting bits 0x48. Flag bit 8 caps a depth of 3 or more at 2. For example, w
        // = 10 and dx = 4 give a sum of 14 and a depth of 6, which becomes 2 with bit 8.
        c.A1 = c.S5 - c.S0;
        c.V0 = c.S2 & 0x8;
        c.S0 = c.A1;
        if(c.V0 == 0) goto L24;
        c.V0 = c.A1 << 0x10;
        c.V0 = (uint)((int)c.V0 >> 0x10);
        c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
        if(c.V0 != 0) goto L24;
        c.S0 = 2;
        L24:
        c.V0 = 1;
        c.A1 = 0x80090000;
        c.A1 = c.A1 + 0x748A;
        c.V1 = mem.ReadU16(c.S4 + 0x2U);
        c.A2 = 0x80070000;
        c.A2 = c.A2 + 0x2F20;
        c.V1 = c.S0 + c.V1;
        mem.WriteU16(c.S4 + 0x2U, (ushort)(c.V1));
        c.V1 = mem.ReadU16(c.A1);
        c.A0 = mem.ReadU32(c.A2);
        c.V1 = c.S0 + c.V1;
        c.A0 = c.A0 | 0x48;
        goto L13;
        L23:
        c.V0 = c.S2 & 0x8;
        if(c.V0 == 0) goto L28;
        c.V0 = c.S0 << 0x10;
        c.V0 = (uint)((int)c.V0 >> 0x10);
        c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
        if(c.V0 != 0) goto L28;
        c.S0 = 2;
        L28:
        c.V0 = 1;
        c.A1 = 0x80090000;
        c.A1 = c.A1 + 0x748A;
        c.V1 = mem.ReadU16(c.S4 + 0x2U);
        c.A2 = 0x80070000;
        c.A2 = c.A2 + 0x2F20;
        c.V1 = c.V1 - c.S0;
        mem.WriteU16(c.S4 + 0x2U, (ushort)(c.V1));
        c.V1 = mem.ReadU16(c.A1);
        c.A0 = mem.ReadU32(c.A2);
        c.V1 = c.V1 - c.S0;
        c.A0 = c.A0 | 0x44;
        // The shared tail stores the adjusted second halfword and the ORed flag word for whichever
        // push path ran.
        L13:
        mem.WriteU16(c.A1, (ushort)(c.V1));
        mem.WriteU32(c.A2, c.A0);
        goto L33;
        L2:
        c.V0 = 0;
        L33:
        c.RA = mem.ReadU32(c.SP + 0x54U);
        c.S6 = mem.ReadU32(c.SP + 0x50U);
        c.S5 = mem.ReadU32(c.SP + 0x4CU);
        c.S4 = mem.ReadU32(c.SP + 0x48U);
        c.S3 = mem.ReadU32(c.SP + 0x44U);
        c.S2 = mem.ReadU32(c.SP + 0x40U);
        c.S1 = mem.ReadU32(c.SP + 0x3CU);
        c.S0 = mem.ReadU32(c.SP + 0x38U);
        c.SP = c.SP + 0x58;
    }

    /// <summary>
    /// BO5_PreventEntityFromRespawning always runs first on the object in A0. When bit 0x2 of the
    /// byte at 0x8009796E is clear, the object goes to DestroyEntity_bo5 and nothing else changes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x18;
        mem.WriteU32(c.SP + 0x10U, c.S0);
        mem.WriteU32(c.SP + 0x14U, c.RA);
        c.S0 = c.A0;
        c.RA = 0x801AB3D8;
        BO5_PreventEntityFromRespawning(c, m);
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU8(c.V0 + 0x796E);
        c.V0 = c.V0 & 0x2;
        if(c.V0 != 0) goto L0;
        c.A0 = c.S0;
        c.RA = 0x801AB3F8;
        DestroyEntity_bo5(c, m);
        goto L1;
        L0:
        c.V0 = mem.ReadU16(c.S0 + 0x30U);
        c.A0 = c.V0 & 0xFFF;
        c.V0 = c.A0;
        c.V1 = c.V0;
        c.V0 = (uint)((c.V1 < 0x80) ? 1 : 0);
        if(c.V0 == 0) goto L2;
        mem.WriteU16(c.S0 + 0x30U, (ushort)(c.V1));
        c.V0 = 3;
        mem.WriteU16(c.S0 + 0x26U, (ushort)(c.V0));
        c.V0 = 0x801B0000;
        c.V0 = c.V0 - 0x4614;
        mem.WriteU32(c.S0 + 0x28U, c.V0);
        mem.WriteU16(c.S0 + 0x52U, (ushort)(0));
        mem.WriteU16(c.S0 + 0x50U, (ushort)(0));
        goto L3;
        L2:
        c.V1 = c.A0 - 0x80;
        c.V0 = 0xA;
        mem.WriteU16(c.S0 + 0x26U, (ushort)(c.V0));
        c.V0 = 0x801B0000;
        c.V0 = c.V0 - 0x3C00;
        mem.WriteU32(c.S0 + 0x28U, c.V0);
        L3:
        c.V0 = 0x10;
        mem.WriteU16(c.S0 + 0x30U, (ushort)(c.V1));
        mem.WriteU8(c.S0 + 0x6DU, (byte)(c.V0));
        mem.WriteU16(c.S0 + 0x2CU, (ushort)(0));
        L1:
        c.RA = mem.ReadU32(c.SP + 0x14U);
        c.S0 = mem.ReadU32(c.SP + 0x10U);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Takes no arguments and uses no frame. While the word at +0xC is non-negative, the signed
    /// step at +0x88 is added to the word at +0x84, and the sum is copied to +8. The step is
    /// negated only when the sum equals 0x10000 or 0xFFFF0000 exactly. For example, a step of
    /// 0x2000 from 0 reaches 0x10000 after eight calls and then turns back.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_PrizeDropFall(CpuContext c, IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory mem = (PSMemory)m;
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        c.V0 = mem.ReadU32(c.A0 + 0xC);
        if((int)c.V0 < 0) goto L0;
        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 0x88U);
        c.V1 = mem.ReadU32(c.A0 + 0x84U);
        c.V1 = c.V0 + c.V1;
        c.V0 = 0x10000;
        mem.WriteU32(c.A0 + 0x84U, c.V1);
        mem.WriteU32(c.A0 + 8U, c.V1);
        if(c.V1 == c.V0) goto L3;
        c.V0 = 0xFFFF0000;
        if(c.V1 != c.V0) goto L4;
        L3:
        c.V0 = mem.ReadU16(c.A0 + 0x88U);
        c.V0 = 0 - c.V0;
        mem.WriteU16(c.A0 + 0x88U, (ushort)(c.V0));
        L4:
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        L0:
        c.V1 = mem.ReadU32(c.A0 + 0xC);
        c.V0 = (uint)((int)c.V1 < 0x4000 ? 1 : 0);
        if(c.V0 != 0) goto L5;
        c.V0 = c.V1 + 0x2000;
        goto L6;
        L5:
        c.V0 = c.V1 + 0x2000;
        mem.WriteU32(c.A0 + 0xC, c.V0);
        L6:
        return;
    }

    /// <summary>
    /// A0's low halfword selects one of two handlings. Both probe through the same callee as
    /// BO5_CheckFieldCollision, at y - 7 and y + 7 from the object's halfwords at +2 and +6, and
    /// treat bit 0 or bit 2 of the first result word as a hit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_PrizeDropFall2(CpuContext c, IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory mem = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48);
        c.SP = c.SP - 0x40;
        mem.WriteU32(c.SP + 0x3CU, c.RA);
        mem.WriteU32(c.SP + 0x38U, c.S0);
        c.V0 = mem.ReadU32(c.V1 + 0x8);
        c.S0 = c.A0;
        if((int)c.V0 >= 0) goto L1;
        // The y - 7 probe runs only when the word at +8 is negative. A hit there clears the word
        // at +0xC.
        c.A2 = c.SP + 0x10;
        c.A3 = 0;
        c.A0 = (uint)(short)mem.ReadU16(c.V1 + 0x2U);
        c.A1 = (uint)(short)mem.ReadU16(c.V1 + 0x6U);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3844);
        c.A1 = c.A1 - 7;
        c.RA = 0x801AB548;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 0x10U);
        c.V0 = c.V0 & 0x5;
        if(c.V0 == 0) goto L1;
        c.A2 = c.SP + 0x10;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48);
        mem.WriteU32(c.V0 + 0xCU, 0);
        goto L2;
        L1:
        c.A2 = c.SP + 0x10;
        L2:
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48);
        c.A3 = 0;
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x2U);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x6U);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3844);
        c.A1 = c.A1 + 7;
        c.RA = 0x801AB598;
        Dispatcher.Call(c, m, c.V0);
        // With A0's low half zero, a hit at y + 7 ends the call. No hit calls func_801AA380 and
        // then BO5_PrizeDropFall.
        c.V0 = c.S0 & 0xFFFF;
        if(c.V0 == 0) goto L3;
        c.V0 = mem.ReadU32(c.SP + 0x10U);
        c.V0 = c.V0 & 0x5;
        if(c.V0 != 0) goto L4;
        // With A0's low half nonzero and no hit, func_801AA380 runs, then the routine at
        // 0x801AA3B0 is dispatched by address.
        c.RA = 0x801AB5C0;
        func_801AA380(c, m);
        c.RA = 0x801AB5C8;
        Dispatcher.Call(c, m, 0x801AA3B0);
        goto L5;
        L4:
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        mem.WriteU32(c.A0 + 0x8U, 0);
        mem.WriteU32(c.A0 + 0xCU, 0);
        c.V0 = mem.ReadU32(c.SP + 0x10U);
        c.V0 = c.V0 & 0x4;
        if(c.V0 == 0) goto L6;
        c.V0 = mem.ReadU32(c.A0 + 0x4U);
        c.V0 = c.V0 + 0x2000;
        mem.WriteU32(c.A0 + 0x4U, c.V0);
        goto L5;
        L6:
        c.V0 = mem.ReadU16(c.A0 + 0x6U);
        c.V1 = mem.ReadU16(c.SP + 0x28U);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.A0 + 0x6U, (ushort)(c.V0));
        goto L5;
        L3:
        c.V0 = mem.ReadU32(c.SP + 0x10U);
        c.V0 = c.V0 & 0x5;
        if(c.V0 != 0) goto L5;
        c.RA = 0x801AB640;
        func_801AA380(c, m);
        c.RA = 0x801AB648;
        BO5_PrizeDropFall(c, m);
        L5:
        c.RA = mem.ReadU32(c.SP + 0x3CU);
        c.S0 = mem.ReadU32(c.SP + 0x38U);
        c.SP = c.SP + 0x40;
    }

    /// <summary>
    /// A0 is an index. The routine at 0x80040000 - 0x3824 is dispatched with 0x67A. Then the signed
    /// byte at 0x80181590 plus the index's low half is added to the word at 0x80097BA8, which is
    /// clamped to the word at 0x80097BAC. For example, 50 + 5 with limit 52 stores 52. Negative
    /// entries lower the total, and there is no lower clamp. Last, the object goes to
    /// DestroyEntity_bo5.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_CollectHeart(CpuContext c, IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x18;
        mem.WriteU32(c.SP + 0x10U, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        mem.WriteU32(c.SP + 0x14U, c.RA);
        c.A0 = 0x67A;
        c.RA = 0x801AB67C;
        Dispatcher.Call(c, m, c.V0);
        c.A1 = 0x80090000;
        c.A1 = c.A1 + 0x7BA8;
        c.S0 = c.S0 & 0xFFFF;
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = (uint)(sbyte)mem.ReadU8(c.At + 0x1590U);
        c.V1 = mem.ReadU32(c.A1);
        c.A0 = 0x80090000;
        c.A0 = mem.ReadU32(c.A0 + 0x7BAC);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.A1, c.V0);
        c.V0 = (uint)(((int)c.A0 < (int)c.V0) ? 1 : 0);
        if(c.V0 == 0) goto L0;
        mem.WriteU32(c.A1, c.A0);
        L0:
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        c.RA = 0x801AB6C8;
        DestroyEntity_bo5(c, m);
        c.RA = mem.ReadU32(c.SP + 0x14U);
        c.S0 = mem.ReadU32(c.SP + 0x10U);
        c.SP = c.SP + 0x18;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_CollectGold(CpuContext c, IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x20;
        mem.WriteU32(c.SP + 0x10U, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x6A9;
        mem.WriteU32(c.SP + 0x18U, c.RA);
        mem.WriteU32(c.SP + 0x14U, c.S1);
        c.RA = 0x801AB700;
        Dispatcher.Call(c, m, c.V0);
        // The index is reduced by 2, kept to 16 bits and scaled by 4 into two word tables: amounts
        // at 0x80181500 and values for BO5_BottomCornerText at 0x801814D8. Index 2 selects entry
        // 0. S1 keeps this offset across the calls.
        c.S0 = c.S0 - 2;
        // 983040 | 0x423F is 999999, the signed cap for the total at 0x80097BF0.
        c.A1 = 983040;
        c.A0 = 0x80090000;
        c.A0 = c.A0 + 0x7BF0;
        c.S0 = c.S0 & 0xFFFF;
        c.S1 = c.S0 << 2;
        c.V0 = mem.ReadU32(c.A0);
        c.At = 0x80180000;
        c.At = c.At + c.S1;
        c.V1 = mem.ReadU32(c.At + 0x1500U);
        c.A1 = c.A1 | 0x423F;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.A0, c.V0);
        c.V0 = (uint)(((int)c.A1 < (int)c.V0) ? 1 : 0);
        if(c.V0 == 0) goto L0;
        mem.WriteU32(c.A0, c.A1);
        L0:
        c.S0 = 0x80090000;
        c.S0 = c.S0 + 0x7410;
        c.V0 = mem.ReadU32(c.S0);
        if(c.V0 == 0) goto L1;
        c.A0 = 0x80090000;
        c.A0 = mem.ReadU32(c.A0 + 0x7414);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x384C);
        c.RA = 0x801AB778;
        Dispatcher.Call(c, m, c.V0);
        mem.WriteU32(c.S0, 0);
        L1:
        c.At = 0x80180000;
        c.At = c.At + c.S1;
        c.A0 = mem.ReadU32(c.At + 0x14D8U);
        // BO5_BottomCornerText gets the table word and 1. The object pointed to from 0x80070000 -
        // 0x3C48 then goes to DestroyEntity_bo5.
        c.A1 = 1;
        c.RA = 0x801AB790;
        BO5_BottomCornerText(c, m);
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        c.RA = 0x801AB7A0;
        DestroyEntity_bo5(c, m);
        c.RA = mem.ReadU32(c.SP + 0x18U);
        c.S1 = mem.ReadU32(c.SP + 0x14U);
        c.S0 = mem.ReadU32(c.SP + 0x10U);
        c.SP = c.SP + 0x20;
    }
}
