using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_dra
{
    /// <summary>
    /// Returns in V0 the timer from A1, adjusted by the case A0 selects and sign-extended from 16
    /// bits. Only A0 below 6 reads the per-index table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetStatusAilmentTimer(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        c.V0 = c.A0 < 6u ? 1u : 0u;
        mem.WriteU32(c.SP + 20u, c.RA);
        if (c.V0 == 0u) {
            mem.WriteU32(c.SP + 16u, c.S0);
            goto glabel800fed98;
        }
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V0 = c.A0 << 2;
        c.At = 2148401152u;
        c.At = (uint)(c.At + (uint)(c.V0));
        c.V0 = mem.ReadU32((c.At - 13348u));
        // The table entry selects one of five adjustments; any other entry is called through the
        // dispatcher.
        uint jumpTarget = c.V0;
        if (jumpTarget <= 2148522876u) {
            if (jumpTarget == 2148522824u) goto glabel800fece8;
            if (jumpTarget == 2148522876u) goto glabel800fecfc;
        } else {
            if (jumpTarget == 2148522928u) goto glabel800fed60;
            if (jumpTarget == 2148523060u) goto glabel800fed5c;
            if (jumpTarget == 2148523084u) goto glabel800fedbc;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        // Subtracts 16 times the word at 31708, with a floor of 256. The compare uses the
        // sign-extended low half, so negative results are floored too: 400 with a word of 10 gives
        // 240, which is raised to 256.
        glabel800fece8:
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32((c.V0 + 31708u));
        c.V0 = c.V0 << 4;
        c.V0 = (uint)((int)c.A1 - (int)c.V0);
        c.S0 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)256u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.S0 << 16;
            goto glabel800fed9c;
        }
        c.V0 = c.S0 << 16;
        c.S0 = 256u;
        goto glabel800fed98;
        // Same rule with a factor of 4 and a floor of 64.
        glabel800fecfc:
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32((c.V0 + 31708u));
        c.V0 = c.V0 << 2;
        c.V0 = (uint)((int)c.A1 - (int)c.V0);
        c.S0 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)64u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.S0 << 16;
            goto glabel800fed9c;
        }
        c.V0 = c.S0 << 16;
        c.S0 = 64u;
        goto glabel800fed98;
        // Subtracts (rand % 12 + word at 31708 - 9) / 10, clamped to 0..4. With rand 25 and a word
        // of 20 this is (1 + 11) / 10 = 1.
        glabel800fed60:
        c.S0 = c.A1;
        c.RA = 2148522936u;
        SoTN_main.rand(c, m);
        c.V1 = 715784192u;
        c.V1 |= 43691u;
        // 0x2AAAAAAB with HI >> 1 and the sign correction divides by 12. V1 becomes that quotient
        // times 12, so V0 - V1 is rand % 12.
        long temp_52833 = (long)(int)(c.V0) * (long)(int)(c.V1);
        c.LO = (uint)temp_52833;
        c.HI = (uint)(temp_52833 >> 32);
        c.A1 = 1717960704u;
        c.A1 |= 26215u;
        c.V1 = (uint)((int)c.V0 >> 31);
        c.A0 = c.HI;
        c.A0 = (uint)((int)c.A0 >> 1);
        c.A0 = (uint)((int)c.A0 - (int)c.V1);
        c.V1 = c.A0 << 1;
        c.V1 = (uint)(c.V1 + (uint)(c.A0));
        c.V1 = c.V1 << 2;
        c.A0 = 2148073472u;
        c.A0 = mem.ReadU32((c.A0 + 31708u));
        c.V0 = (uint)((int)c.V0 - (int)c.V1);
        c.V0 = (uint)(c.V0 + (uint)(c.A0));
        c.V0 = (uint)((int)c.V0 - 9);
        // 0x66666667 with HI >> 2 divides by 10, rounding toward zero.
        long temp_53140 = (long)(int)(c.V0) * (long)(int)(c.A1);
        c.LO = (uint)temp_53140;
        c.HI = (uint)(temp_53140 >> 32);
        c.V0 = (uint)((int)c.V0 >> 31);
        c.V1 = c.HI;
        c.V1 = (uint)((int)c.V1 >> 2);
        c.V1 = (uint)((int)c.V1 - (int)c.V0);
        // A negative quotient becomes 0, and anything from 5 up becomes 4.
        if ((int)c.V1 >= 0) {
            c.V0 = (uint)((int)c.V1 < (int)5u ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < (int)5u ? 1 : 0);
            c.V1 = 0u;
            c.V0 = (uint)((int)c.V1 < (int)5u ? 1 : 0);
        }
        if (c.V0 == 0u) {
            c.V1 = 4u;
        }
        c.S0 = (uint)((int)c.S0 - (int)c.V1);
        goto glabel800fed98;
        // Adds 4 times the word at 31712, with no cap.
        glabel800fed5c:
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32((c.V0 + 31712u));
        c.V0 = c.V0 << 2;
        c.S0 = (uint)(c.A1 + (uint)(c.V0));
        goto glabel800fed98;
        // When CheckEquipmentItemCount(80, 4) is nonzero, the timer grows by half its signed
        // 16-bit value, rounded toward zero: 101 becomes 151 and -3 becomes -4.
        glabel800fedbc:
        c.S0 = c.A1;
        c.A0 = 80u;
        c.A1 = 4u;
        c.RA = 2148523100u;
        CheckEquipmentItemCount(c, m);
        if (c.V0 == 0u) {
            c.V0 = c.S0 << 16;
            goto glabel800fed98;
        }
        c.V0 = c.S0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = (uint)(c.V1 + (uint)(c.V0));
        c.V1 = (uint)((int)c.V1 >> 1);
        c.S0 = (uint)(c.S0 + (uint)(c.V1));
        // Only the low 16 bits are kept; the result is a sign-extended halfword.
        glabel800fed98:
        c.V0 = c.S0 << 16;
        glabel800fed9c:
        c.V0 = (uint)((int)c.V0 >> 16);
        c.RA = mem.ReadU32((c.SP + 20u));
        c.S0 = mem.ReadU32((c.SP + 16u));
        c.SP = c.SP + 24u;
        return;
    }

    /// <summary>
    /// Pays the cost from the word at 31664 and returns 1. When the balance is short it returns 0
    /// and leaves the balance unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CastSpell(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Cost entries are 28 bytes apart (A0 * 7 * 4), so spell 2 reads offset 56.
        c.V0 = c.A0 << 3;
        c.V0 = (uint)((int)c.V0 - (int)c.A0);
        c.V0 = c.V0 << 2;
        c.A1 = 2148073472u;
        c.A1 = (uint)(c.A1 + (uint)(31664u));
        c.At = 2148204544u;
        c.At = (uint)(c.At + (uint)(c.V0));
        c.A0 = mem.ReadU8((c.At - 31716u));
        c.V1 = mem.ReadU32(c.A1);
        // Signed compare, so a negative balance never pays.
        c.V0 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        if (c.V0 != 0u) {
            goto glabel800fea7c;
        }
        c.V0 = (uint)((int)c.V1 - (int)c.A0);
        mem.WriteU32(c.A1, c.V0);
        c.V0 = 1u;
        return;
        glabel800fea7c:
        c.V0 = 0u;
        return;
    }

    /// <summary>
    /// Sets bit A0 of the mask at 31644. Returns nonzero only when the bit was already set, and in
    /// that case nothing is written.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LearnSpell(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A2 = 2148073472u;
        c.A2 = (uint)(c.A2 + (uint)(31644u));
        c.V0 = 1u;
        c.A1 = mem.ReadU32(c.A2);
        // The shift count is masked to 0..31, so an A0 of 32 would alias bit 0.
        c.V1 = (uint)(c.V0 << ((int)c.A0 & 0x1F));
        c.V0 = (uint)(c.V1 & (uint)(c.A1));
        if (c.V0 != 0u) {
            c.V0 = (uint)(c.V1 | (uint)(c.A1));
            return;
        }
        c.V0 = (uint)(c.V1 | (uint)(c.A1));
        mem.WriteU32(c.A2, c.V0);
        // Only the low byte is stored, so this amounts to A0 | 0x80: spell 3 is stored as 0x83.
        c.V0 = 4294967168u;
        c.A0 = (uint)(c.A0 | (uint)(c.V0));
        // Scans the eight bytes from 538 to 531 below the mask for the first zero byte and fills
        // it. When all eight are taken, only the mask changes.
        c.V1 = (uint)(c.A2 - (uint)(538u));
        c.A1 = (uint)(c.A2 - (uint)(530u));
        do {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8((c.V1));
            if (c.V0 == 0u) goto glabel800feac0;
            c.V1 = (uint)(c.V1 + (uint)(1u));
            c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
        } while (c.V0 != 0u);
        goto glabel800feaec;
        glabel800feac0:
        mem.WriteU8((c.V1), (byte)(c.A0));
        return;
        glabel800feaec:
        return;
    }

#if false // Left out of the build (see README): needs func_800F53A4, which nothing defines
    /// <summary>
    /// Returns 1 only when the per-index countdown has run out; in that case the slot word is
    /// cleared and func_800F53A4 runs. Every other path returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FDD44(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32u;
        c.V0 = 2148073472u;
        c.V0 = (uint)(c.V0 + (uint)(31744u));
        c.A0 = c.A0 << 2;
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = (uint)(c.A0 + (uint)(c.V0));
        c.A0 = 84u;
        mem.WriteU32(c.SP + 28u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = mem.ReadU32(c.S2);
        // S0 * 52 (((S0 * 3) * 4 + S0) * 4) selects a 52-byte record; its byte at 19229 gates the
        // countdown.
        c.V0 = c.S0 << 1;
        c.V0 = (uint)(c.V0 + (uint)(c.S0));
        c.V0 = c.V0 << 2;
        c.V0 = (uint)(c.V0 + (uint)(c.S0));
        c.V0 = c.V0 << 2;
        c.At = 2148139008u;
        c.At = (uint)(c.At + (uint)(c.V0));
        // lbu $s1, 19229($at)
        c.S1 = mem.ReadU8((c.At + 19229u));
        c.A1 = 4u;
        c.RA = 2148523420u;
        CheckEquipmentItemCount(c, m);
        // A nonzero CheckEquipmentItemCount(84, 4) suspends the countdown for this call.
        if (c.V0 != 0u) {
            goto glabel800fdf18;
        }
        if (c.S1 != 0u) {
            goto glabel800fdea8;
        }
        c.V0 = 0u;
        goto glabel800fdf44;
        glabel800fdea8:
        c.V0 = 0u;
        c.At = 2148073472u;
        c.At = (uint)(c.At + (uint)(c.S0));
        // The counter byte at 31114 + S0 drops by one per call; the call that finds it already at
        // 0 fires.
        c.V0 = mem.ReadU8((c.At + 31114u));
        if (c.V0 != 0u) {
            c.V0 = (uint)((int)c.V0 - 1);
        } else {
            c.V0 = (uint)((int)c.V0 - 1);
            mem.WriteU32(c.S2, 0u);
            c.RA = 2148523468u;
            func_800F53A4(c, m);
            c.V0 = 1u;
            goto glabel800fdf44;
        }
        c.At = 2148073472u;
        c.At = (uint)(c.At + (uint)(c.S0));
        mem.WriteU8((c.At + 31114u), (byte)(c.V0));
        glabel800fdf18:
        c.V0 = 0u;
        glabel800fdf44:
        c.RA = mem.ReadU32((c.SP + 28u));
        c.S2 = mem.ReadU32((c.SP + 24u));
        c.S1 = mem.ReadU32((c.SP + 20u));
        c.S0 = mem.ReadU32((c.SP + 16u));
        c.SP = c.SP + 32u;
        return;
    }
#endif

    /// <summary>
    /// Clears the three pending counters that func_800FE044_Impl bumps and CheckAndDoLevelUp
    /// drains.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FDE00(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.At = 2148728832u;
        mem.WriteU32((c.At + 31072u), 0u);
        c.At = 2148728832u;
        mem.WriteU32((c.At + 31076u), 0u);
        c.At = 2148728832u;
        // sw $zero, 31080($at)
        mem.WriteU32((c.At + 31080u), 0u);
        return;
    }

    /// <summary>
    /// Returns 3, 2 or 4 while the counter at 31072, 31076 or 31080 is nonzero, draining one count
    /// per call in that order. Only when all three are zero does it try a level-up, returning 0 for
    /// none and 1 for one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckAndDoLevelUp(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 2148728832u;
        c.V0 = mem.ReadU32((c.V0 + 31072u));
        c.SP = c.SP - 40u;
        mem.WriteU32(c.SP + 32u, c.RA);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 20u, c.S1);
        if (c.V0 == 0u) {
            mem.WriteU32(c.SP + 16u, c.S0);
        } else {
            mem.WriteU32(c.SP + 16u, c.S0);
            c.V0 = (uint)((int)c.V0 - 1);
            c.At = 2148728832u;
            mem.WriteU32((c.At + 31072u), c.V0);
            c.V0 = 3u;
            goto glabel800fe14c;
        }
        c.V0 = 2148728832u;
        c.V0 = mem.ReadU32((c.V0 + 31076u));
        if (c.V0 == 0u) {
            c.V0 = (uint)((int)c.V0 - 1);
        } else {
            c.V0 = (uint)((int)c.V0 - 1);
            c.At = 2148728832u;
            mem.WriteU32((c.At + 31076u), c.V0);
            c.V0 = 2u;
            goto glabel800fe14c;
        }
        c.V0 = 2148728832u;
        c.V0 = mem.ReadU32((c.V0 + 31080u));
        if (c.V0 == 0u) {
            c.V0 = (uint)((int)c.V0 - 1);
        } else {
            c.V0 = (uint)((int)c.V0 - 1);
            c.At = 2148728832u;
            mem.WriteU32((c.At + 31080u), c.V0);
            c.V0 = 4u;
            goto glabel800fe14c;
        }
        c.S0 = 2148073472u;
        c.S0 = (uint)(c.S0 + (uint)(31720u));
        c.A0 = mem.ReadU32(c.S0);
        c.V0 = 99u;
        // Level 99 is the ceiling.
        if (c.A0 == c.V0) {
            c.V0 = 0u;
            goto glabel800fe14c;
        }
        c.V0 = 0u;
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32((c.V0 + 31720u));
        c.V0 = c.V0 << 2;
        c.At = 2148204544u;
        c.At = (uint)(c.At + (uint)(c.V0));
        // lw $v1, -14460($at)
        c.V1 = mem.ReadU32((c.At - 14460u));
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32((c.V0 + 31724u));
        // Unsigned compare: the word at 31724 must reach the table entry for the current level.
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = 0u;
            goto glabel800fe14c;
        }
        c.V0 = 0u;
        c.V0 = (uint)(c.A0 + (uint)(1u));
        mem.WriteU32(c.S0, c.V0);
        c.RA = 2148523768u;
        SoTN_main.rand(c, m);
        // 0x66666667 with HI >> 2 divides the new level by 10. That entry of the table at 11968 is
        // added to both 31648 and 31652; reaching level 25 reads entry 2.
        c.V1 = 1717960704u;
        c.A0 = mem.ReadU32(c.S0);
        c.V1 |= 26215u;
        long temp_52350 = (long)(int)(c.A0) * (long)(int)(c.V1);
        c.LO = (uint)temp_52350;
        c.HI = (uint)(temp_52350 >> 32);
        c.S2 = 0u;
        c.S1 = 0u;
        // The word at 31668 gains 4 or 5, and the word at 31660 gains 2.
        c.V0 = (uint)(c.V0 & (uint)(1u));
        c.V1 = 2148073472u;
        c.V1 = mem.ReadU32((c.V1 + 31668u));
        c.A0 = (uint)((int)c.A0 >> 31);
        c.V1 = (uint)(c.V1 + (uint)(4u));
        c.V1 = (uint)(c.V1 + (uint)(c.V0));
        c.V0 = 2148139008u;
        c.V0 = (uint)(c.V0 + (uint)(11968u));
        c.At = 2148073472u;
        mem.WriteU32((c.At + 31668u), c.V1);
        c.V1 = c.HI;
        c.V1 = (uint)((int)c.V1 >> 2);
        c.V1 = (uint)((int)c.V1 - (int)c.A0);
        c.V1 = c.V1 << 2;
        c.V1 = (uint)(c.V1 + (uint)(c.V0));
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32((c.V0 + 31648u));
        c.A0 = mem.ReadU32(c.V1);
        c.S3 = 99u;
        c.V0 = (uint)(c.V0 + (uint)(c.A0));
        c.A0 = 2148073472u;
        c.A0 = mem.ReadU32((c.A0 + 31652u));
        c.At = 2148073472u;
        mem.WriteU32((c.At + 31648u), c.V0);
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32((c.V0 + 31660u));
        c.V1 = mem.ReadU32(c.V1);
        c.V0 = (uint)(c.V0 + (uint)(2u));
        c.A0 = (uint)(c.A0 + (uint)(c.V1));
        c.At = 2148073472u;
        mem.WriteU32((c.At + 31660u), c.V0);
        c.At = 2148073472u;
        mem.WriteU32((c.At + 31652u), c.A0);
        // Moves S0 back 48 bytes to 31672, the first of the four words that gain 0 or 1 below.
        c.S0 = (uint)(c.S0 - (uint)(48u));
        c.RA = 2148523932u;
        CheckAndDoLevelUp(c, m);
        glabel800fdd74:
        Interrupts.Poll(c, m);
        c.RA = 2148523940u;
        SoTN_main.rand(c, m);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = (uint)(c.V0 & (uint)(1u));
        c.V1 = (uint)(c.V0 + (uint)(c.V1));
        mem.WriteU32(c.S0, c.V1);
        // Each word is capped at 99; a gain lost to the cap is not counted in S2.
        c.V1 = (uint)((int)c.V1 < (int)100u ? 1 : 0);
        if (c.V1 != 0u) {
            c.S1 = (uint)(c.S1 + (uint)(1u));
        } else {
            c.S1 = (uint)(c.S1 + (uint)(1u));
            mem.WriteU32(c.S0, c.S3);
            c.V0 = 0u;
        }
        c.S2 = (uint)(c.S2 + (uint)(c.V0));
        c.V0 = (uint)((int)c.S1 < (int)4u ? 1 : 0);
        if (c.V0 == 0u) {
            goto glabel800fde0c;
        }
        c.S0 = (uint)(c.S0 + (uint)(4u));
        goto glabel800fdd74;
        glabel800fde0c:
        c.S0 = (uint)(c.S0 + (uint)(4u));
        // Fewer than two counted gains adds 1 to one random word of the four, also capped at 99.
        c.V0 = (uint)((int)c.S2 < (int)2u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = 1u;
            goto glabel800fe14c;
        }
        c.V0 = 1u;
        c.RA = 2148524012u;
        SoTN_main.rand(c, m);
        c.S1 = (uint)(c.V0 & (uint)(3u));
        c.V1 = 2148073472u;
        c.V1 = (uint)(c.V1 + (uint)(31672u));
        c.V0 = c.S1 << 2;
        c.V1 = (uint)(c.V0 + (uint)(c.V1));
        c.V0 = mem.ReadU32(c.V1);
        c.V0 = (uint)(c.V0 + (uint)(1u));
        mem.WriteU32(c.V1, c.V0);
        c.V0 = (uint)((int)c.V0 < (int)100u ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = 99u;
        } else {
            c.V0 = 99u;
            mem.WriteU32(c.V1, c.V0);
        }
        c.V0 = 1u;
        glabel800fe14c:
        c.RA = mem.ReadU32((c.SP + 32u));
        c.S3 = mem.ReadU32((c.SP + 28u));
        c.S2 = mem.ReadU32((c.SP + 24u));
        c.S1 = mem.ReadU32((c.SP + 20u));
        c.S0 = mem.ReadU32((c.SP + 16u));
        c.SP = c.SP + 40u;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FE044(CpuContext c, IMemory m) {
        // A false result from the pre-hook skips the built-in change entirely.
        if (!PreHook.Run(RandoPatch.MagicMaxUp_Pre, c, m)) {
            return;
        }

        func_800FE044_Impl(c, m);
    }

    /// <summary>
    /// A1 picks the kind. 0x8000 and 0x4000 raise capped totals, 0x2000 sets a byte for index A0,
    /// and anything else treats A0 as an amount and A1 as a level. Returns 0 when a change is
    /// queued and 1 when the total is already full.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FE044_Impl(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Adds A0 to the word at 31652, capped at 9999. A nonzero word at -13920 adds it a second
        // time. The word at 31648 is then set equal to the new total.
        c.V0 = 32768u;
        if (c.A1 != c.V0) {
            c.SP = (uint)(c.SP - (uint)(16u));
            goto glabel800fdfe4;
        }
        c.SP = (uint)(c.SP - (uint)(16u));
        c.V1 = 2148073472u;
        c.V1 = (uint)(c.V1 + (uint)(31652u));
        c.V0 = mem.ReadU32(c.V1);
        c.A1 = 9999u;
        // A total already at 9999 returns 1 with nothing changed.
        if (c.V0 == c.A1) {
            c.V0 = (uint)(c.A0 + (uint)(c.V0));
            goto glabel800fe0b8;
        }
        c.V0 = (uint)(c.A0 + (uint)(c.V0));
        mem.WriteU32(c.V1, c.V0);
        c.V0 = (uint)((int)c.V0 < (int)10000 ? 1 : 0);
        if (c.V0 == 0u) {
            mem.WriteU32(c.V1, c.A1);
        }
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32((c.V0 - 13920u));
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU32(c.V1);
            c.V0 = (uint)(c.A0 + (uint)(c.V0));
            mem.WriteU32(c.V1, c.V0);
            c.V0 = (uint)((int)c.V0 < (int)10000 ? 1 : 0);
            if (c.V0 == 0u) {
                mem.WriteU32(c.V1, c.A1);
            }
        }
        // Bumps the counter that CheckAndDoLevelUp reports as 3.
        c.V1 = 2148728832u;
        c.V1 = mem.ReadU32((c.V1 + 31072u));
        c.A0 = 2148073472u;
        c.A0 = mem.ReadU32((c.A0 + 31652u));
        c.V1 = (uint)(c.V1 + (uint)(1u));
        c.At = 2148073472u;
        mem.WriteU32((c.At + 31648u), c.A0);
        c.At = 2148728832u;
        mem.WriteU32((c.At + 31072u), c.V1);
        c.V0 = 0u;
        goto glabel800fe0c0;
        glabel800fdfe4:
        c.V0 = 16384u;
        if (c.A1 != c.V0) {
            c.V0 = 8192u;
            goto glabel800fe0a8;
        }
        c.V0 = 8192u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32((c.V0 - 13920u));
        // While the word at -13920 is nonzero, this kind changes nothing and returns 1.
        if (c.V0 != 0u) {
            c.A2 = 9999u;
            goto glabel800fe0b8;
        }
        c.A2 = 9999u;
        c.V1 = 2148073472u;
        c.V1 = (uint)(c.V1 + (uint)(31660u));
        c.A1 = mem.ReadU32(c.V1);
        if (c.A1 != c.A2) {
            c.V0 = (uint)(c.A0 + (uint)(c.A1));
            goto glabel800fe100;
        }
        c.V0 = (uint)(c.A0 + (uint)(c.A1));
        glabel800fe0b8:
        c.V0 = 1u;
        goto glabel800fe0c0;
        glabel800fe100:
        mem.WriteU32(c.V1, c.V0);
        c.V0 = (uint)((int)c.V0 < (int)10000 ? 1 : 0);
        if (c.V0 == 0u) {
            mem.WriteU32(c.V1, c.A2);
        }
        c.V1 = mem.ReadU32(c.V1);
        c.A0 = 2148728832u;
        c.A0 = mem.ReadU32((c.A0 + 31076u));
        // The word at 31656 rises by the actual increase after capping: 9990 plus 20 caps at 9999,
        // so it gains 9.
        c.V1 = (uint)(c.V1 - (uint)(c.A1));
        c.A1 = 2148073472u;
        c.A1 = mem.ReadU32((c.A1 + 31656u));
        // Bumps the counter that CheckAndDoLevelUp reports as 2.
        c.A0 = (uint)(c.A0 + (uint)(1u));
        c.At = 2148728832u;
        mem.WriteU32((c.At + 31076u), c.A0);
        c.V1 = (uint)(c.V1 + (uint)(c.A1));
        c.At = 2148073472u;
        mem.WriteU32((c.At + 31656u), c.V1);
        c.V0 = 0u;
        goto glabel800fe0c0;
        glabel800fe0a8:
        if (c.A1 != c.V0) {
            c.V0 = 3u;
            goto glabel800fe0d4;
        }
        // Stores 3 for index A0, or 1 when the 16-byte entry for A0 has a nonzero first word.
        // IsRelicActive_Impl tests bit value 2, so only a stored 3 reads as active.
        c.V0 = 3u;
        c.At = 2148073472u;
        c.At = (uint)(c.At + (uint)(c.A0));
        mem.WriteU8((c.At + 31076u), (byte)(c.V0));
        c.V0 = c.A0 << 4;
        c.At = 2148204544u;
        c.At = (uint)(c.At + (uint)(c.V0));
        c.V0 = mem.ReadU32((c.At - 30932u));
        if (c.V0 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            c.At = 2148073472u;
            c.At = (uint)(c.At + (uint)(c.A0));
            mem.WriteU8((c.At + 31076u), (byte)(c.V0));
        }
        c.V1 = 2148728832u;
        c.V1 = mem.ReadU32((c.V1 + 31080u));
        // Bumps the counter that CheckAndDoLevelUp reports as 4.
        c.V1 = (uint)(c.V1 + (uint)(1u));
        c.At = 2148728832u;
        mem.WriteU32((c.At + 31080u), c.V1);
        c.V0 = 0u;
        goto glabel800fe0c0;
        glabel800fe0d4:
        if (c.A0 == 0u) {
            goto glabel800fe0c0;
        }
        c.V1 = 2148073472u;
        c.V1 = mem.ReadU32((c.V1 + 31720u));
        c.V0 = 99u;
        if (c.V1 == c.V0) {
            goto glabel800fe0c0;
        }
        c.V0 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0u) {
            c.A2 = c.A0;
            goto glabel800fe174;
        }
        c.A2 = c.A0;
        c.A3 = (uint)(c.V1 - (uint)(c.A1));
        // When the level is above A1, the amount shrinks by two thirds once per level of
        // difference.
        if ((int)c.A3 <= 0) {
            c.V1 = 0u;
            goto glabel800fe16c;
        }
        c.V1 = 0u;
        c.T0 = 2863267840u;
        c.T0 |= 43691u;
        c.V0 = (uint)(c.A2 + (uint)(c.A2));
        glabel800fe148:
        Interrupts.Poll(c, m);
        // Multiplying by 0xAAAAAAAB and keeping HI >> 1 divides by 3 unsigned, so each pass sets
        // A2 to two thirds of itself: 100 becomes 66, then 44.
        ulong temp_56494 = (ulong)(c.V0) * (ulong)(c.T0);
        c.LO = (uint)temp_56494;
        c.HI = (uint)(temp_56494 >> 32);
        c.V1 = (uint)(c.V1 + (uint)(1u));
        c.V0 = c.HI;
        c.A2 = c.V0 >> 1;
        c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
        if (c.V0 == 0u) {
            goto glabel800fe168;
        }
        c.V0 = (uint)(c.A2 + (uint)(c.A2));
        goto glabel800fe148;
        glabel800fe168:
        c.V0 = (uint)(c.A2 + (uint)(c.A2));
        glabel800fe16c:
        if (c.A2 == 0u) {
            c.A2 = 1u;
        }
        c.V1 = 2148073472u;
        c.V1 = mem.ReadU32((c.V1 + 31720u));
        glabel800fe174:
        c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
        if (c.V0 == 0u) {
            goto glabel800fe1e8;
        }
        c.A3 = (uint)(c.A1 - (uint)(c.V1));
        // When A1 is above the level, the amount grows by a quarter per level, at most five times:
        // 100 becomes 125, then 156.
        c.V0 = (uint)((int)c.A3 < (int)6u ? 1 : 0);
        if (c.V0 != 0u) {
            c.V1 = 0u;
        } else {
            c.V1 = 0u;
            c.A3 = 5u;
        }
        if ((int)c.A3 <= 0) {
            c.V0 = c.A2 >> 2;
            goto glabel800fe1e8;
        }
        c.V0 = c.A2 >> 2;
        glabel800fe1d4:
        Interrupts.Poll(c, m);
        c.A2 = (uint)(c.A2 + (uint)(c.V0));
        c.V1 = (uint)(c.V1 + (uint)(1u));
        c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
        if (c.V0 == 0u) {
            goto glabel800fe1e4;
        }
        c.V0 = c.A2 >> 2;
        goto glabel800fe1d4;
        glabel800fe1e4:
        c.V0 = c.A2 >> 2;
        glabel800fe1e8:
        c.V1 = 2148073472u;
        c.V1 = (uint)(c.V1 + (uint)(31724u));
        c.V0 = mem.ReadU32(c.V1);
        c.A1 = 2148204544u;
        c.A1 = mem.ReadU32((c.A1 - 14068u));
        c.V0 = (uint)(c.A2 + (uint)(c.V0));
        mem.WriteU32(c.V1, c.V0);
        // Unsigned compare against the cap word; a total at or over the cap is set to the cap.
        c.V0 = (uint)(c.V0 < c.A1 ? 1 : 0);
        if (c.V0 == 0u) {
            mem.WriteU32(c.V1, c.A1);
        }
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32((c.V0 - 13372u));
        if (c.V0 == 0u) {
            c.A1 = (uint)((int)c.V0 - 1);
            goto glabel800fe0c0;
        }
        c.A1 = (uint)((int)c.V0 - 1);
        // Records are 12 bytes apart (i * 3 * 4). The index is the word at -13372 minus one, and a
        // zero word means no record is touched.
        c.V0 = c.A1 << 1;
        c.V0 = (uint)(c.V0 + (uint)(c.A1));
        c.V0 = c.V0 << 2;
        c.At = 2148073472u;
        c.At = (uint)(c.At + (uint)(c.V0));
        c.V0 = mem.ReadU32((c.At + 31812u));
        if (c.V0 != 0u) {
            if (c.A0 == 2147483648u && c.V0 == uint.MaxValue) {
                c.LO = 2147483648u;
                c.HI = 0u;
            } else {
                c.LO = (uint)((int)c.A0 / (int)c.V0);
                c.HI = (uint)((int)c.A0 % (int)c.V0);
            }
        }
        if (c.V0 == 0u) {
            Bios.Break(c, m);
        }
        c.At = uint.MaxValue;
        if (c.V0 != c.At) {
            c.At = 2147483648u;
        } else {
            c.At = 2147483648u;
            if (c.A0 == c.At) {
                Bios.Break(c, m);
            }
        }
        // Quotient of the original amount by the record's first word.
        c.A2 = c.LO;
        if (c.A2 == 0u) {
            c.V1 = 0u;
            goto glabel800fe2f4;
        }
        c.V1 = 0u;
        // Counts the bits of the quotient, with a minimum of 1: 33 gives 6, and 0 gives 1.
        glabel800fe2e4:
        Interrupts.Poll(c, m);
        c.A2 = c.A2 >> 1;
        if (c.A2 == 0u) {
            goto glabel800fe2f0;
        }
        c.V1 = (uint)(c.V1 + (uint)(1u));
        goto glabel800fe2e4;
        glabel800fe2f0:
        c.V1 = (uint)(c.V1 + (uint)(1u));
        glabel800fe2f4:
        if ((int)c.V1 > 0) {
            c.V0 = c.A1 << 1;
            goto glabel800fe30c;
        }
        c.V0 = c.A1 << 1;
        c.V1 = 1u;
        glabel800fe30c:
        c.V0 = (uint)(c.V0 + (uint)(c.A1));
        c.A0 = c.V0 << 2;
        c.At = 2148073472u;
        c.At = (uint)(c.At + (uint)(c.A0));
        c.V0 = mem.ReadU32((c.At + 31816u));
        c.V0 = (uint)(c.V1 + (uint)(c.V0));
        c.At = 2148073472u;
        c.At = (uint)(c.At + (uint)(c.A0));
        mem.WriteU32((c.At + 31816u), c.V0);
        // The record's second word is capped at 9899.
        c.V0 = (uint)((int)c.V0 < (int)9900 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = 1374355456u;
            goto glabel800fe3cc;
        }
        c.V0 = 1374355456u;
        c.V0 = 9899u;
        c.At = 2148073472u;
        c.At = (uint)(c.At + (uint)(c.A0));
        mem.WriteU32((c.At + 31816u), c.V0);
        c.V0 = 1374355456u;
        glabel800fe3cc:
        c.At = 2148073472u;
        c.At = (uint)(c.At + (uint)(c.A0));
        c.V1 = mem.ReadU32((c.At + 31816u));
        c.V0 = (uint)(c.V0 | (uint)(34079u));
        // 0x51EB851F with HI >> 5 divides by 100, so the first word becomes total / 100 + 1 (256
        // gives 3). Because of the + 1, this divisor is at least 1 after any update.
        long temp_52403 = (long)(int)(c.V1) * (long)(int)(c.V0);
        c.LO = (uint)temp_52403;
        c.HI = (uint)(temp_52403 >> 32);
        c.V1 = (uint)((int)c.V1 >> 31);
        c.V0 = c.HI;
        c.V0 = (uint)((int)c.V0 >> 5);
        c.V0 = (uint)((int)c.V0 - (int)c.V1);
        c.V0 = (uint)(c.V0 + (uint)(1u));
        c.At = 2148073472u;
        c.At = (uint)(c.At + (uint)(c.A0));
        mem.WriteU32((c.At + 31812u), c.V0);
        glabel800fe0c0:
        c.SP = (uint)(c.SP + (uint)(16u));
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void IsRelicActive(CpuContext c, IMemory m) {
        // A false result from the pre-hook skips the byte test below.
        if (!PreHook.Run(RandoPatch.OverrideIsRelicActive, c, m)) {
            return;
        }

        IsRelicActive_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void IsRelicActive_Impl(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.At = 2148073472u;
        c.At = (uint)(c.At + (uint)(c.A0));
        // lbu $v0, 31076($at)
        c.V0 = mem.ReadU8((c.At + 31076u));
        // Bit value 2 of the byte decides: a stored 3 gives 1, and a stored 1 gives 0.
        c.V0 = (uint)(c.V0 & (uint)(2u));
        c.V0 = (uint)((0u < c.V0) ? 1 : 0);
        return;
    }
}
