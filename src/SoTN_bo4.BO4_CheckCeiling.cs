/*
 * Two routines that work on the shared CpuContext registers and PSMemory. Each saves the registers
 * it uses in a stack frame and walks tables laid out in 36-byte and 4-byte strides. Each probe
 * call loads its target from the word at 2147745792 - 14404 and passes coordinates in A0/A1, a
 * result buffer at SP+16 in A2, and 0 in A3. Afterwards each routine restores its registers in a
 * shared epilogue. Both routines OR bits into the word at 2149384192 + 19824 and rewrite one of
 * the two halfwords at 2147942400 + 25306 or + 25310, which the other routine uses as a coordinate
 * base. Interrupts.Poll runs at the top of every loop pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo4
{
    /// <summary>
    /// Runs a first loop over table entries 1 to 3. If none of those settles the outcome, it probes
    /// once more with table-1 entry 0. It then runs a second loop over entries 2 and 3. Every path
    /// that settles an outcome jumps to L_800480C4 and does not revisit entries.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO4_CheckCeiling(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is another IMemory implementation; m itself is
        // still what Dispatcher.Call and Interrupts.Poll receive.
        var p = (PSMemory)m;

        // The 112-byte frame holds saved registers at offsets 72 to 108 and the probe buffer from
        // SP+16; the routine reads back the word at SP+16 and the halfword at SP+48 from that
        // buffer.
        c.SP = c.SP - 112u;
        p.WriteU32(c.SP + 80, c.S2);
        // >>> const: S2 = 1
        c.S2 = 1u;
        p.WriteU32(c.SP + 92, c.S5);
        // >>> const: S5 = 2147942400
        c.S5 = 2147942400u;
        // S5 addresses the halfword this method rewrites on success; the halfword 4 bytes below it
        // is the A0 base.
        c.S5 += 25310;
        p.WriteU32(c.SP + 96, c.S6);
        // >>> const: S6 = 2149384192
        c.S6 = 2149384192u;
        // S6 addresses the flags word; when bit 0 of it is set after an OR, the method leaves
        // without touching S5.
        c.S6 += 19824;
        p.WriteU32(c.SP + 100, c.S7);
        c.S7 = c.S6 + 12u;
        p.WriteU32(c.SP + 84, c.S3);
        // S3 = 19156 = 19120 + 36, so S3 and S1 step together through the 36-byte entries starting
        // at 19120.
        c.S3 = c.S6 - 668u;
        p.WriteU32(c.SP + 76, c.S1);
        // >>> const: S1 = 36
        c.S1 = 36u;
        p.WriteU32(c.SP + 88, c.S4);
        // >>> const: S4 = 4
        c.S4 = 4u;
        // RA must be saved because every Dispatcher.Call site overwrites c.RA.
        p.WriteU32(c.SP + 108, c.RA);
        p.WriteU32(c.SP + 104, c.FP);
        p.WriteU32(c.SP + 72, c.S0);
    L_80047E90:
        Interrupts.Poll(c, m);
        // An entry with bit 64 set is skipped.
        c.V0 = p.ReadU32(c.S3);
        c.V0 &= 64u;
        if (c.V0 != 0u) goto L_80048000;
        c.V0 = 2149384192u;
        c.V0 = p.ReadU32(c.V0 + 19836);
        c.V0 &= 2u;
        // With bit 2 of that word set and bit 0x10 set in the buffer word, the low two bits are
        // cleared, e.g. 0x13 becomes 0x10.
        if (c.V0 == 0u) goto L_80047EC8;
        c.V1 = p.ReadU32(c.SP + 16);
        c.V0 = c.V1 & 0x10;
        if (c.V0 == 0u) goto L_80047EC4;
        c.V0 = 0xfffffffc;
        c.V0 = c.V1 & c.V0;
        p.WriteU32(c.SP + 16, c.V0);
        goto L_80047EC8;
    L_80047EC4:
        c.V0 = 0xfffffffc;
    L_80047EC8:
        c.V1 = p.ReadU32(c.S3);
        c.V0 = 0x1;
        // With S0 = entry & 0x8801, the probe runs when S0 is 1 or bit 0x8000 is set; otherwise
        // control reaches L_8004806C with V0 = 0x801 and no probe. For example, entry 0x0801 gives
        // S0 = 0x801 without 0x8000.
        c.S0 = c.V1 & 0x8801;
        if (c.S0 != c.V0) goto L_80047EE0;
        c.V0 = c.V1 & 0x8000;
        goto L_80047EF0;
    L_80047EE0:
        c.V0 = c.V1 & 0x8000;
        if (c.V0 == 0u) goto L_80047EEC;
        c.V0 = 0x801;
        goto L_80047EF0;
    L_80047EEC:
        c.V0 = 0x801;
        goto L_8004806C;
    L_80047EF0:
        c.V0 = p.ReadU32(c.S7);
        c.V0 &= 0x3;
        c.A2 = c.SP + 16;
        if (c.V0 == 0u) goto L_80047EFC;
        c.V0 = c.V1 & 0x1;
        if (c.V0 == 0u) goto L_80048000;
    L_80047EFC:
        c.A3 = 0u;
        c.A0 = 2147942400u;
        c.A0 = p.ReadU16(c.A0 + 25306);
        c.At = 2149056512u;
        c.At += c.S4;
        c.V0 = p.ReadU16(c.At + 4748);
        c.A1 = p.ReadU16(c.S5);
        c.At = 2149384192u;
        c.At += c.S1;
        c.V1 = p.ReadU16(c.At + 19136);
        c.A0 += c.V0;
        c.A0 <<= 16;
        c.At = 2149056512u;
        c.At += c.S4;
        c.V0 = p.ReadU16(c.At + 4750);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 += c.V0;
        c.A1 += c.V1;
        c.A1 += 1u;
        c.A1 <<= 16;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14404);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149335076u;
        Dispatcher.Call(c, m, c.V0);
        // The same bit-2 masking is applied again so the result word tested below reflects it.
        c.V0 = p.ReadU32(c.S7);
        c.V0 &= 0x2;
        if (c.V0 == 0u) goto L_80047F90;
        c.V1 = p.ReadU32(c.SP + 16);
        c.V0 = c.V1 & 0x10;
        if (c.V0 == 0u) goto L_80047F88;
        c.V0 = 0xfffffffc;
        c.V0 = c.V1 & c.V0;
        p.WriteU32(c.SP + 16, c.V0);
        goto L_80047F90;
    L_80047F88:
        c.V0 = 0xfffffffc;
    L_80047F90:
        c.A0 = p.ReadU32(c.SP + 16);
        c.V0 = c.A0 & 0x1;
        c.V1 = c.A0 & 0x803;
        if (c.V0 != 0u) goto L_80047FFC;
        c.V1 = p.ReadU32(c.S3);
        c.V0 = 0x1;
        if (c.V1 != c.V0) goto L_80047FAC;
        c.V0 = 2147942400u;
        c.V0 = p.ReadU32(c.V0 + 25316);
        if ((int)c.V0 > 0) goto L_80048000;
    L_80047FAC:
        c.V0 = p.ReadU32(c.S6);
        c.V0 |= 0x2;
        p.WriteU32(c.S6, c.V0);
        c.V0 &= 0x1;
        if (c.V0 != 0u) goto L_800480C4;
        c.At = 2149384192u;
        c.At += c.S1;
        c.V0 = p.ReadU32(c.At + 19120);
        c.V0 &= 0x8000;
        if (c.V0 == 0u) goto L_80047FF0;
        c.V0 = p.ReadU16(c.S5);
        c.At = 2149384192u;
        c.At += c.S1;
        c.V1 = p.ReadU16(c.At + 19136);
        c.V0 += c.V1;
        goto L_800480AC;
    L_80047FF0:
        c.V0 = p.ReadU16(c.S5);
        c.At = 2149384192u;
        c.At += c.S1;
        c.V1 = p.ReadU16(c.At + 19152);
        c.V0 += c.V1;
        goto L_800480AC;
    L_80047FFC:
        c.V0 = 0x801;
        if (c.V1 != c.V0) goto L_8004806C;
        // Only entry 1 does this: flags |= 0x802 | ((result >> 4) & 0x700). For example, result
        // 0x3801 gives 0x380 & 0x700 = 0x300, so 0xB02 is ORed in.
        c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
        if (c.V0 == 0u) goto L_80048030;
        c.V0 = c.A0 >> 4;
        c.V1 = p.ReadU32(c.S6);
        c.V0 &= 0x700;
        c.V1 |= 0x802;
        c.V1 |= c.V0;
        p.WriteU32(c.S6, c.V1);
        c.V1 &= 0x1;
        if (c.V1 != 0u) goto L_800480C4;
        // S5 becomes old + 1 + entry halfword at +16 + buffer halfword at SP+48; the sum is
        // completed at L_800480A8.
        c.V0 = p.ReadU16(c.S5);
        c.At = 2149384192u;
        c.At += c.S1;
        c.V1 = p.ReadU16(c.At + 19136);
        c.A0 = p.ReadU16(c.SP + 48);
        c.V0 += 1u;
        c.V1 += c.A0;
        goto L_800480A8;
    L_80048030:
        c.V0 = 0x2;
        if (c.S2 != c.V0) goto L_8004804C;
        c.V0 = c.A0 & 0x4801;
        if (c.V0 != c.V1) goto L_8004804C;
        c.V0 = 2149384192u;
        c.V0 = p.ReadU32(c.V0 + 19064);
        c.At = 2149384192u;
        p.WriteU32(c.At + 19048, c.A0);
        c.At = 2149384192u;
        p.WriteU32(c.At + 19056, c.V0);
    L_8004804C:
        c.V0 = 0x3;
        if (c.S2 != c.V0) goto L_80048068;
        c.V1 = c.A0 & 0x4801;
        c.V0 = 0x4801;
        if (c.V1 != c.V0) goto L_80048068;
        c.V0 = 2149384192u;
        c.V0 = p.ReadU32(c.V0 + 19100);
        c.At = 2149384192u;
        p.WriteU32(c.At + 19084, c.A0);
        c.At = 2149384192u;
        p.WriteU32(c.At + 19092, c.V0);
    L_80048068:
        c.V0 = 0x801;
    // Continues only when S0 == 0x801 and S2 == 1. It ORs 0x802 | ((entry >> 4) & 0x700) into the
    // flags and, if flag bit 0 is clear, adds the entry halfword at +32 to S5. Entries 2 and 3
    // arriving here always advance.
    L_8004806C:
        if (c.S0 != c.V0)
        {
            c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
            goto L_80048000;
        }
        c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
        if (c.V0 == 0u) goto L_80048000;
        c.V0 = p.ReadU32(c.S6);
        c.V1 = p.ReadU32(c.S3);
        c.V0 |= 0x802;
        c.V1 >>= 4;
        c.V1 &= 0x700;
        c.V0 |= c.V1;
        p.WriteU32(c.S6, c.V0);
        c.V0 &= 0x1;
        if (c.V0 != 0u) goto L_800480C4;
        c.V0 = p.ReadU16(c.S5);
        c.At = 2149384192u;
        c.At += c.S1;
        c.V1 = p.ReadU16(c.At + 19152);
        c.V0 += c.V1;
        goto L_800480AC;
    L_80048000:
        c.S3 += 36u;
        c.S1 += 36u;
        c.S2 += 1u;
        c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
        if (c.V0 == 0u) goto L_80048024;
        c.S4 += 4u;
        goto L_80047E90;
    L_80048024:
        c.S4 += 4u;
        // Leaves if the signed word at 25316 is positive. Otherwise it probes with table entry 0
        // and y - 10, adding no entry halfword.
        c.V0 = 2147942400u;
        c.V0 = p.ReadU32(c.V0 + 25316);
        c.A2 = c.SP + 16;
        if ((int)c.V0 > 0) goto L_800480C4;
        c.S0 = 2149056512u;
        c.S0 += 4748;
        c.A3 = 0u;
        c.A0 = 2147942400u;
        c.A0 = p.ReadU16(c.A0 + 25306);
        c.V0 = p.ReadU16(c.S0);
        c.A1 = p.ReadU16(c.S5);
        c.A0 += c.V0;
        c.A0 <<= 16;
        c.V0 = 2149056512u;
        c.V0 = p.ReadU16(c.V0 + 4750);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 += c.V0;
        c.A1 -= 10u;
        c.A1 <<= 16;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14404);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149335680u;
        Dispatcher.Call(c, m, c.V0);
        // S2 = 2 is set before the test, so the second loop covers entries 2 and 3. The loop
        // starts with S7 at entry 3's word (19120 + 108), S1 = 72 for entry 2, and S3/S4 at
        // table-1 entry 2's x and y.
        c.V0 = p.ReadU32(c.SP + 16);
        c.V0 &= 0x1;
        c.S2 = 0x2;
        if (c.V0 != 0u) goto L_800480C4;
        c.S7 = 2149384192u;
        c.S7 += 19228;
        c.S1 = 0x48;
        c.S4 = c.S0 + 10u;
        c.S3 = c.S0 + 8u;
    L_80047FA8:
        Interrupts.Poll(c, m);
        c.V0 = p.ReadU32(c.S7);
        c.V0 &= 0x800;
        if (c.V0 == 0u) goto L_8004809C;
        c.V0 = p.ReadU32(c.S7 - 36u);
        c.V0 &= 0x800;
        if (c.V0 != 0u) goto L_800480C4;
    L_8004809C:
        c.At = 2149384192u;
        c.At += c.S1;
        // FP = ((entry >> 4) & 0x700) + 0x802 is the value later ORed into the flags; an entry
        // without bit 0x800 is skipped.
        c.S0 = p.ReadU32(c.At + 19120);
        c.V0 = c.S0 >> 4;
        c.V0 &= 0x700;
        c.FP = c.V0 + 0x802;
        c.V0 = c.S0 & 0x800;
        if (c.V0 == 0u)
        {
            c.V0 = 0x2;
            goto L_800480B4;
        }
        // For entry 2, A0 = 0x4000, A1 is the halfword at entry 2 + 4, and V1 = value + 8. For
        // entry 3, A0 = 0, A1 is the halfword at entry 3 + 12, and V1 = 8 - value; for example -3
        // gives 11.
        c.V0 = 0x2;
        c.A0 = 0u;
        if (c.S2 != c.V0) goto L_80048014;
        c.A0 = 0x4000;
        c.V0 = (uint)(short)p.ReadU16(c.S7 - 32u);
        c.A1 = p.ReadU16(c.S7 - 32u);
        c.V1 = c.V0 + 8u;
        goto L_8004805C;
    L_80048014:
        c.V0 = 0x8u;
        c.V1 = (uint)(short)p.ReadU16(c.S7 + 12u);
        c.A1 = p.ReadU16(c.S7 + 12u);
        c.V1 = c.V0 - c.V1;
    L_8004805C:
        c.V0 = c.S0 & 0x4000;
        c.A2 = c.SP + 16;
        // When entry bit 0x4000 matches A0, the method probes here; otherwise it goes to
        // L_800480B0.
        if (c.V0 != c.A0) goto L_800480B0;
        // A0 = sext16(A1 + halfword at 25306 + table x) and A1 = sext16(S5 halfword + table y). On
        // result bit 0, the flags get FP and, if flag bit 0 is clear, S5 gains the halfword at
        // SP+48.
        c.A0 = 2147942400u;
        c.A0 = p.ReadU16(c.A0 + 25306);
        c.V0 = p.ReadU16(c.S3);
        c.A3 = 0u;
        c.A0 += c.V0;
        c.A0 = c.A1 + c.A0;
        c.A0 <<= 16;
        c.A1 = p.ReadU16(c.S5);
        c.V0 = p.ReadU16(c.S4);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 += c.V0;
        c.A1 <<= 16;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14404);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149335924u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32(c.SP + 16);
        c.V0 &= 0x1;
        if (c.V0 == 0u) goto L_800480B4;
        c.V0 = p.ReadU32(c.S6);
        c.V0 = c.FP | c.V0;
        p.WriteU32(c.S6, c.V0);
        c.V0 &= 0x1;
        if (c.V0 != 0u) goto L_800480C4;
        c.V0 = p.ReadU16(c.S5);
        c.V1 = p.ReadU16(c.SP + 48);
    L_800480A8:
        c.V0 += c.V1;
    L_800480AC:
        p.WriteU16(c.S5, (ushort)c.V0);
        goto L_800480C4;
    L_800480B0:
        c.V0 = c.S0 & 0x1;
        if ((int)c.V1 <= 0) goto L_800480B4;
        c.A2 = c.SP + 16;
        if (c.V0 == 0u) goto L_800480B4;
        c.A3 = 0u;
        c.A0 = 2147942400u;
        c.A0 = p.ReadU16(c.A0 + 25306);
        c.V0 = p.ReadU16(c.S3);
        c.At = 2149384192u;
        c.At += c.S1;
        c.V1 = p.ReadU16(c.At + 19128);
        c.A0 += c.V0;
        c.A0 = c.A1 + c.A0;
        c.A0 <<= 16;
        c.A1 = p.ReadU16(c.S5);
        c.V0 = p.ReadU16(c.S4);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 += c.V0;
        c.A1 += c.V1;
        c.A1 <<= 16;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14404);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149336096u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32(c.SP + 16);
        c.V0 &= 0x1;
        if (c.V0 == 0u) goto L_800480B4;
        c.V0 = p.ReadU32(c.S6);
        c.V0 &= 0x1;
        if (c.V0 != 0u) goto L_8004808C;
        c.V0 = p.ReadU16(c.SP + 48);
        c.At = 2149384192u;
        c.At += c.S1;
        c.A0 = p.ReadU16(c.At + 19128);
        c.V1 = p.ReadU16(c.S5);
        c.V0 += c.A0;
        c.V1 += c.V0;
        p.WriteU16(c.S5, (ushort)c.V1);
    L_8004808C:
        c.V0 = p.ReadU32(c.S6);
        c.V0 = c.FP | c.V0;
        p.WriteU32(c.S6, c.V0);
        goto L_800480C4;
    L_800480B4:
        c.S1 += 36u;
        c.S4 += 4u;
        c.S2 += 1u;
        c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
        c.S3 += 4u;
        if (c.V0 != 0u) goto L_80047FA8;
    L_800480C4:
        c.RA = p.ReadU32(c.SP + 108);
        c.FP = p.ReadU32(c.SP + 104);
        c.S7 = p.ReadU32(c.SP + 100);
        c.S6 = p.ReadU32(c.SP + 96);
        c.S5 = p.ReadU32(c.SP + 92);
        c.S4 = p.ReadU32(c.SP + 88);
        c.S3 = p.ReadU32(c.SP + 84);
        c.S2 = p.ReadU32(c.SP + 80);
        c.S1 = p.ReadU32(c.SP + 76);
        c.S0 = p.ReadU32(c.SP + 72);
        c.SP = c.SP + 112u;
    }

    /// <summary>
    /// Tests the word at 2149384192 + 19828 and then up to seven entries of the 36-byte table at
    /// 19264. The first entry that resolves sets flag bit 0x4 and rewrites the halfword at 25306.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO4_CheckWallRight(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;

        c.V0 = 2149384192u;
        c.V0 = p.ReadU32(c.V0 + 19828);
        c.SP = c.SP - 96;
        p.WriteU32(c.SP + 84, c.S7);
        // >>> const: S7 = 2147942400
        c.S7 = 2147942400u;
        c.S7 += 25310;
        p.WriteU32(c.SP + 80, c.S6);
        p.WriteU32(c.SP + 76, c.S5);
        // >>> const: S5 = 2149384192
        c.S5 = 2149384192u;
        // S5 addresses the same flags word BO4_CheckCeiling uses; this method only ORs 0x4 into
        // it.
        c.S5 += 19824;
        p.WriteU32(c.SP + 88, c.RA);
        p.WriteU32(c.SP + 72, c.S4);
        p.WriteU32(c.SP + 68, c.S3);
        p.WriteU32(c.SP + 64, c.S2);
        p.WriteU32(c.SP + 60, c.S1);
        p.WriteU32(c.SP + 56, c.S0);
        // Masked values 0x8003, 0x803 or 0x8803 set bit 0x4 and return without probing. For
        // example, word 0x0883 masks to 0x803.
        c.S0 = c.V0 & 0xcc03;
        c.V0 = 0x8003;
        c.S6 = c.S7 - 4u;
        if (c.S0 == c.V0) goto L_8004868C;
        c.V0 = 0x803;
        if (c.S0 != c.V0) goto L_80048674;
        c.V0 = 0x8803;
        goto L_8004868C;
    L_80048674:
        c.V0 = 0x8803;
        // S1 is zeroed only on this path; it is the entry index 0 to 6.
        c.S1 = 0u;
        if (c.S0 != c.V0) goto L_8004871C;
    L_8004868C:
        c.V0 = p.ReadU32(c.S5);
        c.V0 |= 0x4;
        p.WriteU32(c.S5, c.V0);
        goto L_8004880C;
    L_80048698:
        Interrupts.Poll(c, m);
        c.V0 = p.ReadU32(c.S5);
        c.V0 |= 0x4;
        p.WriteU32(c.S5, c.V0);
        c.V0 = p.ReadU16(c.S6);
        c.At = 2149384192u;
        c.At += c.S4;
        c.V1 = p.ReadU16(c.At + 19268);
        c.V0 += c.V1;
        goto L_80048764;
    L_8004871C:
        c.S2 = c.S5 - 556u;
        c.S4 = 0u;
        c.S3 = 0u;
    L_8004873C:
        Interrupts.Poll(c, m);
        c.At = 2149384192u;
        c.At += c.S4;
        c.V0 = p.ReadU32(c.At + 19264);
        // Seven masked values lead to the probe; any other value skips it and reaches L_800487C8
        // with V1 = S0 & 0xc800.
        c.S0 = c.V0 & 0xc803;
        c.A2 = c.SP + 16;
        c.V0 = 0xc001;
        if (c.S0 == c.V0) goto L_800487A0;
        c.V0 = 0xc003;
        if (c.S0 == c.V0) goto L_800487A0;
        c.V0 = 0x4801;
        if (c.S0 == c.V0) goto L_800487A0;
        c.V0 = 0x4803;
        if (c.S0 == c.V0) goto L_800487A0;
        c.V0 = 0x8003;
        if (c.S0 == c.V0) goto L_800487A0;
        c.V0 = 0x803;
        if (c.S0 == c.V0) goto L_800487A0;
        c.V0 = 0x3;
        c.V1 = c.S0 & 0xc800;
        if (c.S0 != c.V0) goto L_800487C8;
    L_800487A0:
        c.A3 = 0u;
        c.A0 = p.ReadU16(c.S6);
        c.At = 2149056512u;
        c.At += c.S3;
        c.V0 = p.ReadU16(c.At + 4780);
        c.V1 = p.ReadU16(c.S2);
        c.A1 = p.ReadU16(c.S7);
        c.A0 += c.V0;
        c.A0 += c.V1;
        c.A0 -= 1u;
        c.A0 <<= 16;
        c.At = 2149056512u;
        c.At += c.S3;
        c.V0 = p.ReadU16(c.At + 4782);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 += c.V0;
        c.A1 <<= 16;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14404);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149336608u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32(c.SP + 16);
        c.V0 &= 0x1;
        c.V1 = c.S0 & 0xc800;
        if (c.V0 == 0u) goto L_80048698;
    L_800487C8:
        c.V0 = 0x8000;
        if (c.V1 != c.V0) goto L_800487E8;
        if (c.S1 == 0u) goto L_800487E8;
        c.V1 = 2149384192u;
        c.V1 = p.ReadU32(c.V1 + 19264);
        c.V0 = c.V1 & 0x800;
        if (c.V0 != 0u) goto L_80048748;
        c.V0 = c.V1 & 0x8802;
        if (c.V0 == 0u) goto L_80048748;
    L_800487E8:
        c.V1 = c.S0 & 0xc800;
        c.V0 = 0x800;
        if (c.V1 != c.V0) goto L_8004876C;
        c.V0 = 0x6;
        if (c.S1 == c.V0) goto L_8004876C;
        c.V1 = 2149384192u;
        c.V1 = p.ReadU32(c.V1 + 19480);
        c.V0 = c.V1 & 0x8000;
        if (c.V0 != 0u) goto L_80048748;
        c.V0 = c.V1 & 0x8802;
        if (c.V0 != 0u) goto L_8004876C;
    L_80048748:
        c.V0 = p.ReadU32(c.S5);
        c.V0 |= 0x4;
        p.WriteU32(c.S5, c.V0);
        c.V0 = p.ReadU16(c.S6);
        c.V1 = p.ReadU16(c.S2);
        c.V0 += c.V1;
    L_80048764:
        p.WriteU16(c.S6, (ushort)c.V0);
        goto L_8004880C;
    L_8004876C:
        c.S2 += 36u;
        c.S4 += 36u;
        c.S1 += 1u;
        c.V0 = (uint)((int)c.S1 < 7 ? 1 : 0);
        c.S3 += 4u;
        if (c.V0 != 0u) goto L_8004873C;
    L_8004880C:
        c.RA = p.ReadU32(c.SP + 88);
        c.S7 = p.ReadU32(c.SP + 84);
        c.S6 = p.ReadU32(c.SP + 80);
        c.S5 = p.ReadU32(c.SP + 76);
        c.S4 = p.ReadU32(c.SP + 72);
        c.S3 = p.ReadU32(c.SP + 68);
        c.S2 = p.ReadU32(c.SP + 64);
        c.S1 = p.ReadU32(c.SP + 60);
        c.S0 = p.ReadU32(c.SP + 56);
        c.SP = c.SP + 96;
    }
}
