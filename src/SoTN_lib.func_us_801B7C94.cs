/*
 * Three routines that read and write a CpuContext register set and PSMemory using MIPS register
 * roles: arguments in A0–A3 with a fifth one at SP+0x10, the result in V0, and S registers and RA
 * saved in a stack frame and restored before return. func_us_801B7C94 maps a 16-bit id to a 32-bit
 * word taken from one of three tables. func_us_801B7D10 calls func_us_801B1064 for each flag in a
 * table that matches a mask, spacing the calls by A1. func_us_801B7DF8 selects a 40-byte record
 * and makes a fixed run of func_us_801B1064, func_us_801B7D10, func_us_801B3EC8 and
 * func_us_801B3FB4 calls, passing each V0 on as the next A0. It also patches halfwords in the
 * linked nodes it walks, where each node's first word links to the next.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
public static partial class SoTN_lib {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801B7C94(CpuContext c, IMemory m) {
    var M = (PSMemory)m;
    // Only the low 16 bits of A0 select the entry. Ids 0–0x7f index 4-byte words at 0x8018181c
    // directly, so id 5 reads 0x80181830.
    c.V1 = c.A0 & 0xffffU;
    c.V0 = (uint)((c.V1 < 0x80U)?1:0);
    if (c.V0 != 0U) {
        c.V0 = c.V1 << 2;
    } else {
        c.V0 = c.V1 << 2;
        // Adding 0xff80 and then masking to 16 bits subtracts 0x80, so ids 0x80–0x128 become
        // indexes 0–0xa8 into the second table.
        c.V0 = 0xff80U;
        c.A0 = c.A0 + c.V0;
        c.V1 = c.A0 & 0xffffU;
        c.V0 = (uint)((c.V1 < 0xa9U)?1:0);
        if (c.V0 == 0U) {
            c.V0 = c.V1 << 1;
        } else {
            // Multiplies the index by 52 (0x34): v+2v is 3v, shifting gives 12v, adding v gives
            // 13v, and the last shift gives 52v. Id 0x85 gives index 5 and offset 260 from the
            // base pointer stored at 0x8003c830.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000U;
            c.V1 = M.ReadU32(c.V1 - 0x37d0U);
            c.V0 = c.V0 << 2;
            goto L0;
        }
        // A0 still holds the id minus 0x80, so this yields the id minus 0x129, used with 32-byte
        // records from the base pointer at 0x8003c834. Id 0x130 gives index 7 and offset 224.
        c.V0 = c.A0 - 0xa9U;
        c.V0 = c.V0 & 0xffffU;
        c.V1 = 0x80040000U;
        c.V1 = M.ReadU32(c.V1 - 0x37ccU);
        c.V0 = c.V0 << 5;
        L0:;
        c.V0 = c.V0 + c.V1;
        // The result is the first word of the chosen record.
        c.V0 = M.ReadU32(c.V0 + 0x0U);
        return;
    }
    // Small ids index the word table at 0x8018181c at four bytes per entry.
    c.At = 0x80180000U;
    c.At = c.At + c.V0;
    c.V0 = M.ReadU32(c.At + 0x181cU);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801B7D10(CpuContext c, IMemory m) {
    var M = (PSMemory)m;
    c.SP = c.SP - 0x38U;
    M.WriteU32(c.SP + 0x24U, c.S3);
    c.S3 = 0x84U;
    M.WriteU32(c.SP + 0x2cU, c.S5);
    c.S5 = c.A1;
    M.WriteU32(c.SP + 0x28U, c.S4);
    c.S4 = c.A2;
    // Only mask bits 5–15 are tested. When none of them is set, a single func_us_801B1064 call is
    // made with A1 0x84 and the first word of the table at 0x8018181c.
    c.A1 = c.A1 & 0xffe0U;
    M.WriteU32(c.SP + 0x30U, c.RA);
    M.WriteU32(c.SP + 0x20U, c.S2);
    M.WriteU32(c.SP + 0x1cU, c.S1);
    if (c.A1 != 0U) {
        M.WriteU32(c.SP + 0x18U, c.S0);
    } else {
        M.WriteU32(c.SP + 0x18U, c.S0);
        c.A1 = 0x84U;
        // The incoming A2 is sign-extended from 16 bits before it is passed on, the same as in the
        // loop.
        c.A2 = c.A2 << 16;
        c.A2 = (uint)((int)c.A2 >> 16);
        c.A3 = 0x80180000U;
        c.A3 = M.ReadU32(c.A3 + 0x181cU);
        c.V0 = 0x159U;
        M.WriteU32(c.SP + 0x10U, c.V0);
        c.RA = 0x801b7d64U;
        func_us_801B1064(c, m);
        c.A0 = c.V0;
        goto L0;
    }
    // S2 counts 0 to 10. S1 steps through 4-byte words from 0x8018187c and S0 through 16-bit flags
    // from 0x801818a8, so entry i pairs word i with flag i.
    c.S2 = 0U;
    c.S1 = 0x80180000U;
    c.S1 = c.S1 + 0x187cU;
    c.S0 = 0x80180000U;
    c.S0 = c.S0 + 0x18a8U;
    while (true) {
        Interrupts.Poll(c, m);
        c.V0 = M.ReadU16(c.S0 + 0x0U);
        c.V0 = c.S5 & c.V0;
        if (c.V0 == 0U) {
            c.S0 = c.S0 + 0x2U;
        } else {
            c.S0 = c.S0 + 0x2U;
            // A1 starts at 0x84 and grows by 0x1c only after a matching entry, so the third match
            // gets 0x84+2*0x1c = 0xbc.
            c.A1 = c.S3 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.S4 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.V0 = 0x15cU;
            M.WriteU32(c.SP + 0x10U, c.V0);
            c.A3 = M.ReadU32(c.S1 + 0x0U);
            c.S3 = c.S3 + 0x1cU;
            c.RA = 0x801b7db8U;
            func_us_801B1064(c, m);
            // Each result becomes the next call's A0. If no flag matches, the incoming A0 is
            // returned unchanged.
            c.A0 = c.V0;
        }
        c.S2 = c.S2 + 0x1U;
        c.V0 = (uint)(((int)c.S2 < 0xbU)?1:0);
        if (c.V0 == 0U) {
            break;
        }
        c.S1 = c.S1 + 0x4U;
    }
    // S1 is restored from the stack below, so this step has no effect on the caller.
    c.S1 = c.S1 + 0x4U;
    L0:;
    c.V0 = c.A0;
    c.RA = M.ReadU32(c.SP + 0x30U);
    c.S5 = M.ReadU32(c.SP + 0x2cU);
    c.S4 = M.ReadU32(c.SP + 0x28U);
    c.S3 = M.ReadU32(c.SP + 0x24U);
    c.S2 = M.ReadU32(c.SP + 0x20U);
    c.S1 = M.ReadU32(c.SP + 0x1cU);
    c.S0 = M.ReadU32(c.SP + 0x18U);
    c.SP = c.SP + 0x38U;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801B7DF8(CpuContext c, IMemory m) {
    var M = (PSMemory)m;
    c.SP = c.SP - 0x40U;
    M.WriteU32(c.SP + 0x24U, c.S1);
    c.S1 = c.A0;
    M.WriteU32(c.SP + 0x34U, c.S5);
    c.S5 = c.A1;
    c.A1 = 0x80U;
    // The 16-bit index in A2 is sign-extended and scaled by 40 (times 5, then shifted left by 3)
    // to pick a record from the base pointer at 0x8003c808. Index 3 gives offset 120.
    c.V1 = c.A2 << 16;
    c.A2 = 0x34U;
    M.WriteU32(c.SP + 0x28U, c.S2);
    c.S2 = 0xd0U;
    M.WriteU32(c.SP + 0x20U, c.S0);
    c.S0 = 0x196U;
    c.V1 = (uint)((int)c.V1 >> 16);
    c.V0 = c.V1 << 2;
    c.T0 = 0x80040000U;
    c.T0 = M.ReadU32(c.T0 - 0x37f8U);
    c.V0 = c.V0 + c.V1;
    M.WriteU32(c.SP + 0x38U, c.RA);
    M.WriteU32(c.SP + 0x30U, c.S4);
    M.WriteU32(c.SP + 0x2cU, c.S3);
    // Field 0x32 is cleared on the first two nodes, and the third node becomes the starting A0.
    M.WriteU16(c.S1 + 0x32U, 0);
    c.S1 = M.ReadU32(c.S1 + 0x0U);
    c.V0 = c.V0 << 3;
    M.WriteU16(c.S1 + 0x32U, 0);
    c.S1 = M.ReadU32(c.S1 + 0x0U);
    c.A3 = 0x80180000U;
    c.A3 = M.ReadU32(c.A3 + 0x18dcU);
    c.S3 = c.V0 + c.T0;
    // S0 holds 0x196, which is the fifth argument stored at SP+0x10 for most of the calls that
    // follow.
    M.WriteU32(c.SP + 0x10U, c.S0);
    c.A0 = c.S1;
    c.RA = 0x801b7e74U;
    // Four pairs follow. Each is a func_us_801B1064 call at A2 0x34, 0x48, 0x5c or 0x70, then
    // func_us_801B7D10 with record halfword 0x10, 0x12, 0x0e or 0x14 as the mask and an A2 nine
    // higher.
    func_us_801B1064(c, m);
    c.A0 = c.V0;
    c.A1 = M.ReadU16(c.S3 + 0x10U);
    c.A2 = 0x3dU;
    c.RA = 0x801b7e84U;
    func_us_801B7D10(c, m);
    c.A0 = c.V0;
    c.A1 = 0x80U;
    c.A3 = 0x80180000U;
    c.A3 = M.ReadU32(c.A3 + 0x18e0U);
    c.A2 = 0x48U;
    M.WriteU32(c.SP + 0x10U, c.S0);
    c.RA = 0x801b7ea0U;
    func_us_801B1064(c, m);
    c.A0 = c.V0;
    c.A1 = M.ReadU16(c.S3 + 0x12U);
    c.A2 = 0x51U;
    c.RA = 0x801b7eb0U;
    func_us_801B7D10(c, m);
    c.A0 = c.V0;
    c.A1 = 0x80U;
    c.A3 = 0x80180000U;
    c.A3 = M.ReadU32(c.A3 + 0x18e4U);
    c.A2 = 0x5cU;
    M.WriteU32(c.SP + 0x10U, c.S0);
    c.RA = 0x801b7eccU;
    func_us_801B1064(c, m);
    c.A0 = c.V0;
    c.A1 = M.ReadU16(c.S3 + 0xeU);
    c.A2 = 0x65U;
    c.RA = 0x801b7edcU;
    func_us_801B7D10(c, m);
    c.A0 = c.V0;
    c.A1 = 0x80U;
    c.A3 = 0x80180000U;
    c.A3 = M.ReadU32(c.A3 + 0x18e8U);
    c.A2 = 0x70U;
    M.WriteU32(c.SP + 0x10U, c.S0);
    c.RA = 0x801b7ef8U;
    func_us_801B1064(c, m);
    c.A0 = c.V0;
    c.A1 = M.ReadU16(c.S3 + 0x14U);
    c.A2 = 0x79U;
    c.RA = 0x801b7f08U;
    func_us_801B7D10(c, m);
    c.A0 = c.V0;
    c.A1 = 0x18U;
    M.WriteU32(c.SP + 0x10U, c.S0);
    c.A3 = M.ReadU32(c.S3 + 0x0U);
    c.A2 = 0x28U;
    c.RA = 0x801b7f20U;
    func_us_801B1064(c, m);
    c.A0 = c.V0;
    c.A1 = 0xb8U;
    c.A3 = 0x80180000U;
    c.A3 = M.ReadU32(c.A3 + 0x18d4U);
    c.A2 = 0x28U;
    M.WriteU32(c.SP + 0x10U, c.S0);
    c.RA = 0x801b7f3cU;
    func_us_801B1064(c, m);
    c.S1 = c.V0;
    c.A0 = c.S1;
    // Halfword 0x30 of the second argument, plus one, is passed to func_us_801B3EC8 together with
    // 3.
    c.A1 = M.ReadU16(c.S5 + 0x30U);
    c.A2 = 0x3U;
    c.A1 = c.A1 + 0x1U;
    c.RA = 0x801b7f54U;
    func_us_801B3EC8(c, m);
    c.V1 = 0U;
    c.A1 = 0x196U;
    c.A0 = 0x28U;
    // Walks three nodes from that call's result, setting +8 to 0xd0, 0xd8 and 0xe0, +0xa to 0x28
    // and +0xe to 0x196. S1 ends on the following node.
    while (true) {
        Interrupts.Poll(c, m);
        M.WriteU16(c.S1 + 0x8U, (ushort)(ushort)c.S2);
        c.V1 = c.V1 + 0x1U;
        c.V0 = (uint)(((int)c.V1 < 0x3U)?1:0);
        M.WriteU16(c.S1 + 0xeU, (ushort)(ushort)c.A1);
        M.WriteU16(c.S1 + 0xaU, (ushort)(ushort)c.A0);
        c.S1 = M.ReadU32(c.S1 + 0x0U);
        if (c.V0 == 0U) {
            break;
        }
        c.S2 = c.S2 + 0x8U;
    }
    c.S2 = c.S2 + 0x8U;
    c.A0 = c.S1;
    c.A1 = 0x1cU;
    c.A2 = 0x34U;
    c.S2 = 0x2eU;
    c.A3 = 0x80180000U;
    c.A3 = M.ReadU32(c.A3 + 0x18c0U);
    c.V0 = 0x196U;
    M.WriteU32(c.SP + 0x10U, c.V0);
    c.RA = 0x801b7fa4U;
    func_us_801B1064(c, m);
    c.V1 = M.ReadU16(c.S5 + 0x30U);
    // When halfword 0x30 is zero, func_us_801B3FB4 gets the word at 0x801818d8 with 2 and 1.
    // Otherwise func_us_801B3EC8 gets record halfword 0x16 with 2.
    if (c.V1 == 0U) {
        c.S1 = c.V0;
        goto L0;
    } else {
        c.S1 = c.V0;
        c.A0 = c.S1;
        c.A1 = M.ReadU16(c.S3 + 0x16U);
        c.A2 = 0x2U;
        c.RA = 0x801b7fc4U;
        func_us_801B3EC8(c, m);
        c.V1 = 0U;
        goto L1;
    }
    L0:;
    c.A0 = c.S1;
    c.A1 = 0x80180000U;
    c.A1 = M.ReadU32(c.A1 + 0x18d8U);
    c.A2 = 0x2U;
    c.A3 = 0x1U;
    c.RA = 0x801b7fe4U;
    func_us_801B3FB4(c, m);
    c.V1 = 0U;
    L1:;
    c.A2 = 0x196U;
    c.A1 = 0x34U;
    c.A0 = 0x8U;
    // For two nodes, +8 starts at 0x2e and advances by 8 only after a node whose field 0x32 is not
    // 8. If the first node holds 8, both nodes get 0x2e; otherwise they get 0x2e and 0x36.
    while (true) {
        Interrupts.Poll(c, m);
        c.V0 = M.ReadU16(c.S1 + 0x32U);
        M.WriteU16(c.S1 + 0xeU, (ushort)(ushort)c.A2);
        M.WriteU16(c.S1 + 0x8U, (ushort)(ushort)c.S2);
        if (c.V0 == c.A0) {
            M.WriteU16(c.S1 + 0xaU, (ushort)(ushort)c.A1);
        } else {
            M.WriteU16(c.S1 + 0xaU, (ushort)(ushort)c.A1);
            c.S2 = c.S2 + 0x8U;
        }
        c.S1 = M.ReadU32(c.S1 + 0x0U);
        c.V1 = c.V1 + 0x1U;
        c.V0 = (uint)(((int)c.V1 < 0x2U)?1:0);
        if (c.V0 == 0U) {
            break;
        }
        c.V0 = 0x196U;
    }
    c.V0 = 0x196U;
    c.A0 = c.S1;
    c.A1 = 0x44U;
    c.A2 = 0x34U;
    c.S2 = 0x56U;
    c.A3 = 0x80180000U;
    c.A3 = M.ReadU32(c.A3 + 0x18c4U);
    M.WriteU32(c.SP + 0x10U, c.V0);
    c.RA = 0x801b8040U;
    func_us_801B1064(c, m);
    // Record halfword 4 is read as signed. Below 10000 it is passed to func_us_801B3EC8 with 4;
    // otherwise func_us_801B3FB4 gets the word at 0x801818f0 with 4 and 1.
    c.A1 = (uint)(short)M.ReadU16(c.S3 + 0x4U);
    c.S1 = c.V0;
    c.V0 = (uint)(((int)c.A1 < 0x2710)?1:0);
    if (c.V0 != 0U) {
        c.A0 = c.S1;
    } else {
        c.A0 = c.S1;
        c.A1 = 0x80180000U;
        c.A1 = M.ReadU32(c.A1 + 0x18f0U);
        c.A2 = 0x4U;
        c.A3 = 0x1U;
        c.RA = 0x801b8068U;
        func_us_801B3FB4(c, m);
        c.V1 = 0U;
        goto L2;
    }
    c.A2 = 0x4U;
    c.RA = 0x801b8078U;
    func_us_801B3EC8(c, m);
    c.V1 = 0U;
    L2:;
    c.A2 = 0x196U;
    c.A1 = 0x34U;
    c.A0 = 0x8U;
    // Uses the same placement rule as above over four nodes, starting at 0x56.
    while (true) {
        Interrupts.Poll(c, m);
        c.V0 = M.ReadU16(c.S1 + 0x32U);
        M.WriteU16(c.S1 + 0xeU, (ushort)(ushort)c.A2);
        M.WriteU16(c.S1 + 0x8U, (ushort)(ushort)c.S2);
        if (c.V0 == c.A0) {
            M.WriteU16(c.S1 + 0xaU, (ushort)(ushort)c.A1);
        } else {
            M.WriteU16(c.S1 + 0xaU, (ushort)(ushort)c.A1);
            c.S2 = c.S2 + 0x8U;
        }
        c.S1 = M.ReadU32(c.S1 + 0x0U);
        c.V1 = c.V1 + 0x1U;
        c.V0 = (uint)(((int)c.V1 < 0x4U)?1:0);
        if (c.V0 == 0U) {
            break;
        }
        c.V0 = 0x196U;
    }
    c.V0 = 0x196U;
    c.A0 = c.S1;
    c.A1 = 0x80U;
    c.A2 = 0xa6U;
    c.S2 = 0x9cU;
    c.A3 = 0x80180000U;
    c.A3 = M.ReadU32(c.A3 + 0x18ccU);
    M.WriteU32(c.SP + 0x10U, c.V0);
    c.RA = 0x801b80d4U;
    func_us_801B1064(c, m);
    c.S1 = c.V0;
    c.A0 = c.S1;
    c.A1 = M.ReadU16(c.S3 + 0x18U);
    c.A2 = 0x4U;
    c.RA = 0x801b80e8U;
    func_us_801B3EC8(c, m);
    c.V1 = 0U;
    c.A1 = 0x196U;
    c.A0 = 0xa6U;
    // Four nodes get +8 values 0x9c, 0xa4, 0xac and 0xb4 whatever their field 0x32 holds.
    while (true) {
        Interrupts.Poll(c, m);
        M.WriteU16(c.S1 + 0x8U, (ushort)(ushort)c.S2);
        c.V1 = c.V1 + 0x1U;
        c.V0 = (uint)(((int)c.V1 < 0x4U)?1:0);
        M.WriteU16(c.S1 + 0xeU, (ushort)(ushort)c.A1);
        M.WriteU16(c.S1 + 0xaU, (ushort)(ushort)c.A0);
        c.S1 = M.ReadU32(c.S1 + 0x0U);
        if (c.V0 == 0U) {
            break;
        }
        c.S2 = c.S2 + 0x8U;
    }
    c.S2 = c.S2 + 0x8U;
    c.A0 = c.S1;
    c.A1 = 0x80U;
    c.A2 = 0x85U;
    c.S0 = 0x159U;
    c.A3 = 0x80180000U;
    c.A3 = M.ReadU32(c.A3 + 0x18d0U);
    c.S4 = 0x196U;
    M.WriteU32(c.SP + 0x10U, c.S4);
    c.RA = 0x801b8138U;
    func_us_801B1064(c, m);
    // Signed record halfword 0x1c is the id passed to func_us_801B7C94. It also picks the fifth
    // argument: 0x159 when it is zero, 0x196 otherwise.
    c.V1 = (uint)(short)M.ReadU16(c.S3 + 0x1cU);
    c.S1 = c.V0;
    if (c.V1 == 0U) {
        c.S2 = c.V1;
    } else {
        c.S2 = c.V1;
        c.S0 = 0x196U;
    }
    c.A0 = c.S2 & 0xffffU;
    c.RA = 0x801b8154U;
    func_us_801B7C94(c, m);
    c.A0 = c.S1;
    c.A1 = 0x84U;
    c.A2 = 0x8fU;
    c.A3 = c.V0;
    c.S0 = c.S0 & 0xffffU;
    M.WriteU32(c.SP + 0x10U, c.S0);
    c.RA = 0x801b8170U;
    func_us_801B1064(c, m);
    // Tests bit (v&7) of the byte at 0x8003bf9c+(v>>3), where v is the byte at S5+0x30. For v=11
    // this is bit 3 of the byte at 0x8003bf9d.
    c.V1 = M.ReadU8(c.S5 + 0x30U);
    c.S1 = c.V0;
    c.V0 = c.V1 >> 3;
    c.At = 0x80040000U;
    c.At = c.At + c.V0;
    c.V0 = M.ReadU8(c.At - 0x4064U);
    c.V1 = c.V1 & 0x7U;
    c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
    c.V0 = c.V0 & 0x1U;
    // When the bit is clear and record halfword 0x1a is nonzero, the word at 0x801818ec is used
    // with fifth argument 0x196. Otherwise halfword 0x1a is mapped through func_us_801B7C94 and S0
    // is passed.
    if (c.V0 == 0U) {
        c.V0 = M.ReadU16(c.S3 + 0x1aU);
        if (c.V0 != 0U) {
            c.A0 = c.S1;
            goto L3;
        }
        c.A0 = c.S1;
    }
    c.A0 = M.ReadU16(c.S3 + 0x1aU);
    c.RA = 0x801b81b8U;
    func_us_801B7C94(c, m);
    c.A0 = c.S1;
    c.A1 = 0x84U;
    c.A2 = 0x99U;
    c.A3 = c.V0;
    M.WriteU32(c.SP + 0x10U, c.S0);
    goto L4;
    L3:;
    c.A1 = 0x84U;
    c.A3 = 0x80180000U;
    c.A3 = M.ReadU32(c.A3 + 0x18ecU);
    c.A2 = 0x99U;
    M.WriteU32(c.SP + 0x10U, c.S4);
    L4:;
    c.RA = 0x801b81ecU;
    func_us_801B1064(c, m);
    c.S1 = c.V0;
    // From the last result up to a zero link, every node's field 0x32 is set to 8. V0 is left
    // holding 8.
    if (c.S1 == 0U) {
        c.V0 = 0x8U;
    } else {
        c.V0 = 0x8U;
        do {
            Interrupts.Poll(c, m);
            M.WriteU16(c.S1 + 0x32U, (ushort)(ushort)c.V0);
            c.S1 = M.ReadU32(c.S1 + 0x0U);
        } while (c.S1 != 0U);
    }
    c.RA = M.ReadU32(c.SP + 0x38U);
    c.S5 = M.ReadU32(c.SP + 0x34U);
    c.S4 = M.ReadU32(c.SP + 0x30U);
    c.S3 = M.ReadU32(c.SP + 0x2cU);
    c.S2 = M.ReadU32(c.SP + 0x28U);
    c.S1 = M.ReadU32(c.SP + 0x24U);
    c.S0 = M.ReadU32(c.SP + 0x20U);
    c.SP = c.SP + 0x40U;
}

}
}
