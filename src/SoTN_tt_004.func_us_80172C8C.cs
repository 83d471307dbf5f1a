using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_tt_004
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_80172C8C(CpuContext c, IMemory m)
    {
        // Memory must be a PSMemory. Any other IMemory makes this cast throw InvalidCastException.
        var ps = (PSMemory)m;
        /* 80172C8C addiu $sp, $sp, -0x20 */
        c.SP = c.SP - 32;
        /* 80172C90 sw    $s0, 0x10($sp) */
        ps.WriteU32(c.SP + 16, c.S0);
        /* 80172C94 move  $s0, $a0 */
        c.S0 = c.A0;
        /* 80172C98 sw    $ra, 0x18($sp) */
        ps.WriteU32(c.SP + 24, c.RA);
        /* 80172C9C sw    $s1, 0x14($sp) */
        ps.WriteU32(c.SP + 20, c.S1);
        /* 80172CA0 lh    $a0, 0x0($s0) */
        c.A0 = (uint)(short)ps.ReadU16(c.S0 + 0);
        /* 80172CA4 move  $s1, $a1 */
        c.S1 = c.A1;
        // RA is set to what a jal would leave here. Each V0 store after a call saves the result of
        // the call just made. The six words from 0x80180000-0x7D50 to -0x7D3C hold the sines of
        // the angles at +0, +2, +4, then their cosines.
        c.RA = 0x80172CACu;
        SoTN_main.rsin(c, m);
        /* 80172CAC lh    $a0, 0x2($s0) */
        c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2);
        /* 80172CB0 lui   $at, 0x8018 */
        c.At = 2149056512u;
        /* 80172CB4 sw    $v0, -0x7D50($at) */
        ps.WriteU32(c.At - 32080, c.V0);
        c.RA = 0x80172CC0u;
        SoTN_main.rsin(c, m);
        /* 80172CBC lh    $a0, 0x4($s0) */
        c.A0 = (uint)(short)ps.ReadU16(c.S0 + 4);
        /* 80172CC0 lui   $at, 0x8018 */
        c.At = 2149056512u;
        /* 80172CC4 sw    $v0, -0x7D4C($at) */
        ps.WriteU32(c.At - 32076, c.V0);
        c.RA = 0x80172CD4u;
        SoTN_main.rsin(c, m);
        /* 80172CCC lh    $a0, 0x0($s0) */
        c.A0 = (uint)(short)ps.ReadU16(c.S0 + 0);
        /* 80172CD0 lui   $at, 0x8018 */
        c.At = 2149056512u;
        /* 80172CD4 sw    $v0, -0x7D48($at) */
        ps.WriteU32(c.At - 32072, c.V0);
        c.RA = 0x80172CE8u;
        SoTN_main.rcos(c, m);
        /* 80172CDC lh    $a0, 0x2($s0) */
        c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2);
        /* 80172CE0 lui   $at, 0x8018 */
        c.At = 2149056512u;
        /* 80172CE4 sw    $v0, -0x7D44($at) */
        ps.WriteU32(c.At - 32068, c.V0);
        c.RA = 0x80172CFCu;
        SoTN_main.rcos(c, m);
        /* 80172CEC lh    $a0, 0x4($s0) */
        c.A0 = (uint)(short)ps.ReadU16(c.S0 + 4);
        /* 80172CF0 lui   $at, 0x8018 */
        c.At = 2149056512u;
        /* 80172CF4 sw    $v0, -0x7D40($at) */
        ps.WriteU32(c.At - 32064, c.V0);
        c.RA = 0x80172D10u;
        SoTN_main.rcos(c, m);
        /* 80172CFC lui   $s0, 0x8018 */
        c.S0 = 2149056512u;
        /* 80172D00 lw    $s0, -0x7D40($s0) */
        c.S0 = ps.ReadU32(c.S0 - 32064);
        /* 80172D04 mult  $v0, $s0 */
        long p0 = (long)(int)c.V0 * (long)(int)c.S0;
        // LO/HI mirror the multiply registers. Each product's LO must be copied out before the
        // next multiply overwrites it.
        c.LO = (uint)(uint)p0;
        c.HI = (uint)(uint)((ulong)p0 >> 32);
        c.A0 = 2149056512u;
        c.A0 = ps.ReadU32(c.A0 - 32072);
        c.T7 = c.LO;
        /* 80172D10 lui   $t5, 0x8018 */
        c.T5 = 2149056512u;
        /* 80172D14 lw    $t5, -0x7D44($t5) */
        c.T5 = ps.ReadU32(c.T5 - 32068);
        /* 80172D18 subu  $v1, $zero, $a0 */
        c.V1 = 0 - c.A0;
        /* 80172D1C mult  $v1, $t5 */
        long p1 = (long)(int)c.V1 * (long)(int)c.T5;
        c.LO = (uint)(uint)p1;
        c.HI = (uint)(uint)((ulong)p1 >> 32);
        c.T1 = c.LO;
        c.A1 = 2149056512u;
        c.A1 = ps.ReadU32(c.A1 - 32076);
        long p2 = (long)(int)c.V0 * (long)(int)c.A1;
        c.LO = (uint)(uint)p2;
        c.HI = (uint)(uint)((ulong)p2 >> 32);
        c.V1 = c.LO;
        c.A2 = 2149056512u;
        c.A2 = ps.ReadU32(c.A2 - 32080);
        // The partial product is shifted before its second multiply. Three 4096-scaled factors
        // would reach 4096^3 = 2^36, which cannot fit in the 32-bit LO.
        c.V1 = ((uint)((int)c.V1 >> 12));
        long p3 = (long)(int)c.V1 * (long)(int)c.A2;
        c.LO = (uint)(uint)p3;
        c.HI = (uint)(uint)((ulong)p3 >> 32);
        c.T3 = c.LO;
        long p4 = (long)(int)c.A0 * (long)(int)c.A2;
        c.LO = (uint)(uint)p4;
        c.HI = (uint)(uint)((ulong)p4 >> 32);
        c.A3 = c.LO;
        long p5 = (long)(int)c.V1 * (long)(int)c.T5;
        c.LO = (uint)(uint)p5;
        c.HI = (uint)(uint)((ulong)p5 >> 32);
        c.T4 = c.LO;
        long p6 = (long)(int)c.A0 * (long)(int)c.S0;
        c.LO = (uint)(uint)p6;
        c.HI = (uint)(uint)((ulong)p6 >> 32);
        c.T6 = c.LO;
        long p7 = (long)(int)c.V0 * (long)(int)c.T5;
        c.LO = (uint)(uint)p7;
        c.HI = (uint)(uint)((ulong)p7 >> 32);
        c.T0 = c.LO;
        long p8 = (long)(int)c.A0 * (long)(int)c.A1;
        c.LO = (uint)(uint)p8;
        c.HI = (uint)(uint)((ulong)p8 >> 32);
        c.A0 = c.LO;
        c.A0 = ((uint)((int)c.A0 >> 12));
        long p9 = (long)(int)c.A0 * (long)(int)c.A2;
        c.LO = (uint)(uint)p9;
        c.HI = (uint)(uint)((ulong)p9 >> 32);
        c.T2 = c.LO;
        c.V1 = 0 - c.V0;
        long p10 = (long)(int)c.V1 * (long)(int)c.A2;
        c.LO = (uint)(uint)p10;
        c.HI = (uint)(uint)((ulong)p10 >> 32);
        c.V1 = c.LO;
        long p11 = (long)(int)c.A0 * (long)(int)c.T5;
        c.LO = (uint)(uint)p11;
        c.HI = (uint)(uint)((ulong)p11 >> 32);
        c.A0 = c.LO;
        /* 80172D9C lui   $at, 0x8018 */
        c.At = 2149056512u;
        /* 80172DA0 sw    $v0, -0x7D3C($at) */
        ps.WriteU32(c.At - 32060, c.V0);
        // Products of two 4096-scaled values return to scale after >> 12: 4096 * 4096 >> 12 =
        // 4096. Each term is shifted on its own with an arithmetic shift, so -1 >> 12 stays -1. A
        // sum of shifted terms can therefore differ by one from the shifted sum. Every output
        // entry is cut to 16 bits by the ushort cast.
        c.T7 = ((uint)((int)c.T7 >> 12));
        long p12 = (long)(int)c.S0 * (long)(int)c.A2;
        c.LO = (uint)(uint)p12;
        c.HI = (uint)(uint)((ulong)p12 >> 32);
        /* 80172D7C sh    $t7, 0x0($s1) */
        ps.WriteU16(c.S1 + 0, (ushort)c.T7);
        c.T1 = ((uint)((int)c.T1 >> 12));
        c.T3 = ((uint)((int)c.T3 >> 12));
        c.T1 = c.T1 + c.T3;
        /* 80172D84 sh    $t1, 0x2($s1) */
        ps.WriteU16(c.S1 + 2, (ushort)c.T1);
        c.A3 = ((uint)((int)c.A3 >> 12));
        c.T4 = ((uint)((int)c.T4 >> 12));
        c.A3 = c.A3 + c.T4;
        /* 80172D88 sh    $a3, 0x4($s1) */
        ps.WriteU16(c.S1 + 4, (ushort)c.A3);
        c.T6 = ((uint)((int)c.T6 >> 12));
        /* 80172D8C sh    $t6, 0x6($s1) */
        ps.WriteU16(c.S1 + 6, (ushort)c.T6);
        c.V0 = c.LO;
        c.A1 = 0 - c.A1;
        long p13 = (long)(int)c.S0 * (long)(int)c.T5;
        c.LO = (uint)(uint)p13;
        c.HI = (uint)(uint)((ulong)p13 >> 32);
        c.T0 = ((uint)((int)c.T0 >> 12));
        /* 80172DB0 sh    $a1, 0xC($s1) */
        ps.WriteU16(c.S1 + 12, (ushort)c.A1);
        c.T2 = ((uint)((int)c.T2 >> 12));
        c.T0 = c.T0 + c.T2;
        /* 80172DB4 sh    $t0, 0x8($s1) */
        ps.WriteU16(c.S1 + 8, (ushort)c.T0);
        c.V1 = ((uint)((int)c.V1 >> 12));
        c.A0 = ((uint)((int)c.A0 >> 12));
        c.V1 = c.V1 + c.A0;
        /* 80172DB8 sh    $v1, 0xA($s1) */
        ps.WriteU16(c.S1 + 10, (ushort)c.V1);
        c.V0 = ((uint)((int)c.V0 >> 12));
        /* 80172DBC sh    $v0, 0xE($s1) */
        ps.WriteU16(c.S1 + 14, (ushort)c.V0);
        /* 80172DC0 mflo  $v0 */
        c.V0 = c.LO;
        /* 80172DC4 sra   $v0, $v0, 12 */
        c.V0 = ((uint)((int)c.V0 >> 12));
        /* 80172DC8 sh    $v0, 0x10($s1) */
        ps.WriteU16(c.S1 + 16, (ushort)c.V0);
        // Each saved register is reloaded from the frame slot it was stored in, before SP gives
        // the 32-byte frame back.
        c.RA = ps.ReadU32(c.SP + 24);
        /* 80172DCC lw    $s1, 0x14($sp) */
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        /* 80172DD0 addiu $sp, $sp, 0x20 */
        c.SP = c.SP + 32;
        return;
    }
}
