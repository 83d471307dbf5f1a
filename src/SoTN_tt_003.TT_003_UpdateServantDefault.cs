/*
 * Updates one servant entity for a frame, with the entity's base address arriving in A0 and kept
 * in S2 throughout. It first calls a function pointer read from a global, then picks a target
 * point. When bit 32 of a global halfword is set, ServantUnk0_tt_003's result chooses fixed
 * values; otherwise the point moves around a global anchor by a sine/cosine formula on an angle
 * advanced each frame. While the entity's step halfword (+44) is 1, the code turns toward that
 * target, sets a velocity from the distance, moves the position, and on timers may rewrite +38/+44
 * or spawn event entities. Every path ends in ProcessEvent_tt_003, unused_2DBC and
 * ServantUpdateAnim_tt_003, and the target and scratch values live in shared globals that are
 * written and read back within this call.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_tt_003
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TT_003_UpdateServantDefault(CpuContext c, IMemory m)
    {
        PSMemory mm = (PSMemory)m;
        // The 40-byte frame holds S0 at +24, S1 at +28, S2 at +32 and RA at +36, and the epilogue
        // restores them from the same slots, so both must change together.
        c.SP -= 40;
        // S2 holds the entity base for the whole function; every entity field below is an offset
        // from it, and callees get it again in A0.
        mm.WriteU32(c.SP + 32, c.S2); c.S2 = c.A0;
        c.A1 = 0;
        c.A2 = 0;
        c.V0 = 2147745792;
        c.V0 = mm.ReadU32(c.V0 - 14220);
        c.A3 = 2149056512;
        c.A3 = c.A3 - 31084;
        mm.WriteU32(c.SP + 36, c.RA);
        mm.WriteU32(c.SP + 28, c.S1);
        mm.WriteU32(c.SP + 24, c.S0);
        c.RA = 2149009248;
        // Indirect call through the loaded word with A0 = entity, A1 = A2 = 0, and A3 pointing at
        // the global word that the idle code later reads through S1.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 2149056512;
        c.V0 = mm.ReadU32(c.V0 - 31020);
        // When the word at -31020 is nonzero, entity +36 becomes the global halfword at +13308
        // minus 2; otherwise +36 is left as it was.
        if (c.V0 == 0) goto L_80077DD0;
        c.V0 = 2147942400;
        c.V0 = mm.ReadU16(c.V0 + 13308);
        c.V0 = c.V0 - 2;
        mm.WriteU16(c.S2 + 36, (ushort)c.V0);
    L_80077DD0:
        c.V0 = 2147745792;
        c.V0 = mm.ReadU16(c.V0 - 14584);
        c.V0 = c.V0 & 32;
        // Bit 32 of this global halfword chooses between ServantUnk0_tt_003's fixed targets and
        // the moving target at L_8007808C. The same bit is tested again for the +20 rule and the
        // idle timer.
        if (c.V0 == 0) goto L_8007808C;
        c.V0 = 4294967272;
        c.RA = 2149009320;
        ServantUnk0_tt_003(c, m);
        // The result sets the first target word (-31292): 1 gives 192, 0 gives 64, and 2 gives 64
        // or 192 by the entity's +2 position. A negative value or anything above 2 leaves the word
        // unchanged, and every case stores 160 to the second target word (-31288).
        c.V1 = c.V0;
        c.V0 = 1;
        if (c.V1 == c.V0) goto L_80077F6C;
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0) goto L_80077E4C;
        c.V0 = 2;
        if (c.V1 == c.V0) goto L_80077F64;
        c.V0 = 160;
        goto L_80078024;
    L_80077E4C:
        if (c.V1 != 0) goto L_80077E60;
        c.V0 = 64;
        goto L_80077E68;
    L_80077E60:
        c.V0 = 64;
        c.V0 = 160;
        goto L_80078024;
    L_80077E68:
        c.At = 2149056512;
        mm.WriteU32(c.At - 31292, c.V0);
        c.V0 = 160;
        goto L_80078024;
    L_80077F6C:
        c.V0 = 192;
        c.At = 2149056512;
        mm.WriteU32(c.At - 31292, c.V0);
        c.V0 = 160;
        goto L_80078024;
    L_80077F64:
        c.V0 = (uint)(short)mm.ReadU16(c.S2 + 2);
        // Result 2: an entity whose +2 position is 128 or less gets target 64, and one at 129 or
        // more gets 192.
        c.V0 = (uint)((int)c.V0 < 129 ? 1 : 0);
        if (c.V0 != 0) goto L_8007800C;
        c.V1 = 64;
        c.V1 = 192;
        c.At = 2149056512;
        mm.WriteU32(c.At - 31292, c.V1);
        c.V0 = 160;
        goto L_80078024;
    L_8007800C:
        c.V1 = 64;
        c.At = 2149056512;
        mm.WriteU32(c.At - 31292, c.V1);
        c.V0 = 160;
    L_80078024:
        c.At = 2149056512;
        mm.WriteU32(c.At - 31288, c.V0);
        goto L_80078124;
    L_8007808C:
        c.V0 = 4294967272;
        c.V1 = 2147942400;
        c.V1 = mm.ReadU16(c.V1 + 13292);
        c.At = 2149056512;
        mm.WriteU16(c.At - 31264, (ushort)c.V0);
        if (c.V1 == 0) goto L_80078118;
        c.V0 = 24;
        c.At = 2149056512;
        mm.WriteU16(c.At - 31264, (ushort)c.V0);
    L_80078118:
        c.A1 = (ushort)mm.ReadU16(c.S2 + 132);
        c.V1 = 2149056512;
        c.V1 = (ushort)mm.ReadU16(c.V1 - 31264);
        // Shifting left then arithmetic-right sign-extends the 16-bit angle. Adding the sign bit
        // before the later >>1 makes the halving round toward zero, so -5 becomes -4 and then -2
        // rather than -3.
        c.V0 = c.A1 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.A0 = c.A0 + c.V0;
        c.V0 = 2147942400;
        c.V0 = mm.ReadU16(c.V0 + 13274);
        c.At = 2149056512;
        mm.WriteU16(c.At - 31276, (ushort)c.A1);
        // The anchor's first coordinate is the global at +13274 plus the ±24 offset; its second is
        // the global at +13278 minus 32.
        c.V0 = c.V0 + c.V1;
        c.At = 2149056512;
        mm.WriteU16(c.At - 31284, (ushort)c.V0);
        c.V0 = 2147942400;
        c.V0 = mm.ReadU16(c.V0 + 13278);
        c.V1 = (ushort)mm.ReadU16(c.S2 + 132);
        c.V0 = c.V0 - 32;
        c.V1 = c.V1 + 16;
        c.At = 2149056512;
        mm.WriteU16(c.At - 31280, (ushort)c.V0);
        c.V0 = (ushort)mm.ReadU16(c.S2 + 136);
        // The stored angle advances by 16 per frame and wraps at 4096, so 4088 becomes 4104 & 4095
        // = 8. The halved A0 and the value at -31276 were both taken from the angle before this
        // update.
        c.V1 = c.V1 & 4095;
        mm.WriteU16(c.S2 + 132, (ushort)c.V1);
        c.At = 2149056512;
        mm.WriteU16(c.At - 31268, (ushort)c.V0);
        c.A0 = (uint)((int)c.A0 >> 1);
        c.RA = 2149009612;
        // First target = anchor + (rcos(angle/2) * radius) >> 12, where radius is entity +136. The
        // >>12 removes the 12 fractional bits of rcos, so cos 4096 with radius 32 gives an offset
        // of 32.
        SoTN_main.rcos(c, m);
        c.V1 = 2149056512;
        c.V1 = (uint)(short)mm.ReadU16(c.V1 - 31268);
        {long mult = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)mult; c.HI = (uint)(mult >> 32);}
        c.A0 = 2149056512;
        c.A0 = (uint)(short)mm.ReadU16(c.A0 - 31276);
        c.V1 = 2149056512;
        c.V1 = (uint)(short)mm.ReadU16(c.V1 - 31284);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 + c.V0;
        c.At = 2149056512;
        mm.WriteU32(c.At - 31292, c.V1);
        c.RA = 2149009672;
        // rsin takes the full old angle, because A0 was reloaded from -31276, while the radius is
        // halved toward zero. The second target is the anchor minus (rsin * radius/2) >> 12.
        SoTN_main.rsin(c, m);
        c.V1 = 2149056512;
        c.V1 = (ushort)mm.ReadU16(c.V1 - 31268);
        c.V1 = c.V1 << 16;
        c.A0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.A0 = c.A0 + c.V1;
        c.A0 = (uint)((int)c.A0 >> 1);
        {long mult = (long)(int)c.V0 * (long)(int)c.A0; c.LO = (uint)mult; c.HI = (uint)(mult >> 32);}
        c.V1 = 2149056512;
        c.V1 = (uint)(short)mm.ReadU16(c.V1 - 31280);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 - c.V0;
        c.At = 2149056512;
        mm.WriteU32(c.At - 31288, c.V1);
    L_80078124:
        c.V1 = (ushort)mm.ReadU16(c.S2 + 44);
        // Entity +44 selects the step: 0 runs ExecuteAbilityInitialize_tt_003, 1 runs the follow
        // logic below, and any other value goes straight to the shared tail.
        if (c.V1 == 0) goto L_8007817C;
        c.V0 = 1;
        c.A0 = c.S2;
        if (c.V1 == c.V0) goto L_800781C0;
        goto L_80078D5C;
    L_8007817C:
        c.A0 = c.S2;
        c.RA = 2149009776;
        ExecuteAbilityInitialize_tt_003(c, m);
        c.A0 = c.S2;
        goto L_80078D5C;
    L_800781C0:
        c.V0 = 2147745792;
        c.V0 = mm.ReadU16(c.V0 - 14584);
        c.V0 = c.V0 & 32;
        // With bit 32 set, halfword +20 becomes 1 when the entity's +2 position is greater than
        // the global at +13274, and 0 otherwise.
        if (c.V0 == 0) goto L_800782C8;
        c.V0 = 2147942400;
        c.V0 = (uint)(short)mm.ReadU16(c.V0 + 13274);
        c.V1 = (uint)(short)mm.ReadU16(c.S2 + 2);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0) goto L_80078438;
        c.V0 = 1;
        mm.WriteU16(c.S2 + 20, (ushort)0);
        goto L_800785D8;
    L_800782C8:
        c.A2 = 2147942400;
        c.A2 = c.A2 + 13292;
        c.A0 = (ushort)mm.ReadU16(c.A2);
        c.A1 = (ushort)mm.ReadU16(c.S2 + 20);
        // When +20 differs from the global at +13292, it takes the global value in three cases:
        // the entity sits exactly on the first target, the target lies below the position while
        // +20 is 0, or the target lies above it while +20 is nonzero.
        if (c.A0 == c.A1) goto L_80078400;
        c.A0 = (uint)(short)mm.ReadU16(c.S2 + 2);
        c.V1 = 2149056512;
        c.V1 = mm.ReadU32(c.V1 - 31292);
        c.V0 = c.V1 - c.A0;
        if ((int)c.V0 >= 0) goto L_80078390;
        c.V0 = 0 - c.V0;
    L_80078390:
        if ((int)c.V0 > 0) goto L_8007837C;
        c.V0 = mm.ReadU16(c.A2);
        mm.WriteU16(c.S2 + 20, (ushort)c.V0);
        goto L_800785D8;
    L_8007837C:
        c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
        if (c.A1 != 0) goto L_800783A0;
        c.V0 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
    L_800783A0:
        if (c.V0 == 0) goto L_800785D8;
        c.V0 = mm.ReadU16(c.A2);
        mm.WriteU16(c.S2 + 20, (ushort)c.V0);
        goto L_800785D8;
    L_80078400:
        if (c.A0 != 0) goto L_80078510;
        c.V0 = (uint)(short)mm.ReadU16(c.S2 + 2);
        c.V1 = 2149056512;
        c.V1 = mm.ReadU32(c.V1 - 31292);
        c.V0 = c.V0 - c.V1;
        c.V0 = (uint)((int)c.V0 < 41 ? 1 : 0);
        if (c.V0 != 0) goto L_800785D8;
        c.V0 = 1;
    L_80078438:
        mm.WriteU16(c.S2 + 20, (ushort)c.V0);
        goto L_800785D8;
    L_80078510:
        c.V1 = (uint)(short)mm.ReadU16(c.S2 + 2);
        c.V0 = 2149056512;
        c.V0 = mm.ReadU32(c.V0 - 31292);
        c.V0 = c.V0 - c.V1;
        c.V0 = (uint)((int)c.V0 < 41 ? 1 : 0);
        if (c.V0 != 0) goto L_800785D8;
        // Here A0 is a nonzero unsigned value, so this compare yields 0. It clears +20 once the
        // target exceeds the position by 41 or more.
        c.V0 = (uint)(c.A0 < 1 ? 1 : 0);
        mm.WriteU16(c.S2 + 20, (ushort)c.V0);
    L_800785D8:
        c.S0 = 2149056512;
        c.S0 = c.S0 - 31292;
        c.S1 = 2149056512;
        c.S1 = c.S1 - 31288;
        c.A1 = (uint)(short)mm.ReadU16(c.S0);
        c.A2 = (uint)(short)mm.ReadU16(c.S1);
        c.A0 = c.S2;
        c.RA = 2149010092;
        // The angle to the target is saved at -31276. StepAngleTowards_tt_003 then gets that
        // angle, the entity angle at +134 and the value at +138, and its result replaces +134. The
        // distance bands below rewrite +138, so that argument follows the distance.
        CalculateAngleToEntity_tt_003(c, m);
        c.A0 = c.V0 << 16;
        c.A1 = (uint)(short)mm.ReadU16(c.S2 + 134);
        c.A2 = (uint)(short)mm.ReadU16(c.S2 + 138);
        c.At = 2149056512;
        mm.WriteU16(c.At - 31276, (ushort)c.V0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149010120;
        StepAngleTowards_tt_003(c, m);
        mm.WriteU16(c.S2 + 134, (ushort)c.V0);
        c.A2 = (ushort)mm.ReadU16(c.S0);
        c.V1 = mm.ReadU16(c.S2 + 2);
        c.A2 = c.A2 - c.V1;
        // Differences are cut to 16 bits and sign-extended before squaring, so -3 squares to 9.
        // The store to -31272 keeps the new +134 angle from V0 for the rsin/rcos calls.
        c.V1 = c.A2 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        {long mult = (long)(int)c.V1 * (long)(int)c.V1; c.LO = (uint)mult; c.HI = (uint)(mult >> 32);}
        c.A1 = (ushort)mm.ReadU16(c.S1);
        c.V1 = mm.ReadU16(c.S2 + 6);
        c.A1 = c.A1 - c.V1;
        c.A0 = c.LO;
        c.V1 = c.A1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        {long mult = (long)(int)c.V1 * (long)(int)c.V1; c.LO = (uint)mult; c.HI = (uint)(mult >> 32);}
        c.At = 2149056512;
        mm.WriteU16(c.At - 31272, (ushort)c.V0);
        c.At = 2149056512;
        mm.WriteU16(c.At - 31284, (ushort)c.A2);
        c.At = 2149056512;
        mm.WriteU16(c.At - 31280, (ushort)c.A1);
        c.V0 = c.LO;
        c.A0 = c.A0 + c.V0;
        // The sum of squares is shifted up 12 before SquareRoot12, and the result is shifted down
        // 12 and stored at -31268. For example, differences of 30 and 40 give 50.
        c.A0 = c.A0 << 12;
        c.RA = 2149010224;
        SoTN_main.SquareRoot12(c, m);
        c.V0 = (uint)((int)c.V0 >> 12);
        c.At = 2149056512;
        mm.WriteU16(c.At - 31268, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < 40 ? 1 : 0);
        // Distance bands scale sine and cosine by 8 under 40, 16 under 60, 32 under 100 and 64
        // under 256. They store 32, 64, 96 and 128 respectively in +138.
        if (c.V0 == 0) goto L_80078768;
        c.A0 = 2149056512;
        c.A0 = (uint)(short)mm.ReadU16(c.A0 - 31272);
        c.RA = 2149010272;
        SoTN_main.rsin(c, m);
        // +12 gets the negated sine and +8 the cosine. Positions at +0 and +4 hold their whole
        // part in the upper halfword (+2, +6), so cosine 4096 scaled by 8 is 32768, half a unit
        // per frame.
        c.V0 = c.V0 << 3;
        c.A0 = 2149056512;
        c.A0 = (uint)(short)mm.ReadU16(c.A0 - 31272);
        c.V0 = 0 - c.V0;
        mm.WriteU32(c.S2 + 12, c.V0);
        c.RA = 2149010296;
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 3;
        mm.WriteU32(c.S2 + 8, c.V0);
        c.V0 = 32;
        mm.WriteU16(c.S2 + 138, (ushort)c.V0);
        goto L_8007891C;
    L_80078768:
        c.V0 = (uint)((int)c.V1 < 60 ? 1 : 0);
        if (c.V0 == 0) goto L_80078910;
        c.A0 = 2149056512;
        c.A0 = (uint)(short)mm.ReadU16(c.A0 - 31272);
        c.RA = 2149010340;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << 4;
        c.A0 = 2149056512;
        c.A0 = (uint)(short)mm.ReadU16(c.A0 - 31272);
        c.V0 = 0 - c.V0;
        mm.WriteU32(c.S2 + 12, c.V0);
        c.RA = 2149010364;
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 4;
        mm.WriteU32(c.S2 + 8, c.V0);
        c.V0 = 64;
        mm.WriteU16(c.S2 + 138, (ushort)c.V0);
        goto L_8007891C;
    L_80078910:
        c.V0 = (uint)((int)c.V1 < 100 ? 1 : 0);
        if (c.V0 == 0) goto L_800789AC;
        c.A0 = 2149056512;
        c.A0 = (uint)(short)mm.ReadU16(c.A0 - 31272);
        c.RA = 2149010408;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << 5;
        c.A0 = 2149056512;
        c.A0 = (uint)(short)mm.ReadU16(c.A0 - 31272);
        c.V0 = 0 - c.V0;
        mm.WriteU32(c.S2 + 12, c.V0);
        c.RA = 2149010432;
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 5;
        mm.WriteU32(c.S2 + 8, c.V0);
        c.V0 = 96;
        mm.WriteU16(c.S2 + 138, (ushort)c.V0);
        goto L_8007891C;
    L_800789AC:
        c.V0 = (uint)((int)c.V1 < 256 ? 1 : 0);
        if (c.V0 == 0) goto L_800787B8;
        c.A0 = 2149056512;
        c.A0 = (uint)(short)mm.ReadU16(c.A0 - 31272);
        c.RA = 2149010476;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << 6;
        c.A0 = 2149056512;
        c.A0 = (uint)(short)mm.ReadU16(c.A0 - 31272);
        c.V0 = 0 - c.V0;
        mm.WriteU32(c.S2 + 12, c.V0);
        c.RA = 2149010500;
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 6;
        mm.WriteU32(c.S2 + 8, c.V0);
        c.V0 = 128;
        mm.WriteU16(c.S2 + 138, (ushort)c.V0);
        goto L_8007891C;
    L_800787B8:
        c.V0 = 128;
        c.A0 = (uint)(short)mm.ReadU16(c.S2 + 2);
        c.V1 = 2149056512;
        c.V1 = mm.ReadU32(c.V1 - 31292);
        mm.WriteU16(c.S2 + 138, (ushort)c.V0);
        c.V0 = 2149056512;
        c.V0 = mm.ReadU32(c.V0 - 31288);
        c.V1 = c.V1 - c.A0;
        c.A0 = (uint)(short)mm.ReadU16(c.S2 + 6);
        c.V1 = c.V1 << 14;
        mm.WriteU32(c.S2 + 8, c.V1);
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 14;
        mm.WriteU32(c.S2 + 12, c.V0);
    L_8007891C:
        c.V1 = mm.ReadU32(c.S2 + 12);
        c.V0 = 65536;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0) goto L_80078980;
        c.A0 = c.S2;
        c.A1 = 10;
        goto L_800789BC;
    L_80078980:
        c.V1 = 2149056512;
        c.V1 = (uint)(short)mm.ReadU16(c.V1 - 31268);
        c.V0 = (uint)((int)c.V1 < 60 ? 1 : 0);
        if (c.V0 != 0) goto L_800789C4;
        c.A1 = 0;
        c.V0 = (uint)((int)c.V1 < 101 ? 1 : 0);
        if (c.V0 != 0) goto L_80078A20;
        c.A0 = c.S2;
        c.A1 = 11;
        goto L_800789BC;
    L_800789C4:
        c.A1 = 0;
        c.A0 = c.S2;
    L_800789BC:
        c.RA = 2149010648;
        SetAnimationFrame_tt_003(c, m);
    L_80078A20:
        c.V0 = mm.ReadU32(c.S2);
        c.V1 = mm.ReadU32(c.S2 + 8);
        c.V0 = c.V0 + c.V1;
        mm.WriteU32(c.S2, c.V0);
        c.V0 = mm.ReadU32(c.S2 + 4);
        c.V1 = mm.ReadU32(c.S2 + 12);
        c.A0 = 2147745792;
        c.A0 = mm.ReadU32(c.A0 - 14588);
        c.V0 = c.V0 + c.V1;
        mm.WriteU32(c.S2 + 4, c.V0);
        // A nonzero word at -14588 skips the idle, target and event checks and goes straight to
        // the tail.
        if (c.A0 != 0) goto L_80078D54;
        c.V0 = (uint)(short)mm.ReadU16(c.S2 + 2);
        c.V1 = 2149056512;
        c.V1 = mm.ReadU32(c.V1 - 31292);
        c.V1 = c.V1 - c.V0;
        {long mult = (long)(int)c.V1 * (long)(int)c.V1; c.LO = (uint)mult; c.HI = (uint)(mult >> 32);}
        c.A1 = (uint)(short)mm.ReadU16(c.S2 + 6);
        c.V0 = 2149056512;
        c.V0 = mm.ReadU32(c.V0 - 31288);
        c.A0 = c.LO;
        c.V0 = c.V0 - c.A1;
        {long mult = (long)(int)c.V0 * (long)(int)c.V0; c.LO = (uint)mult; c.HI = (uint)(mult >> 32);}
        c.At = 2149056512;
        mm.WriteU32(c.At - 31260, c.V1);
        c.At = 2149056512;
        mm.WriteU32(c.At - 31256, c.V0);
        c.V0 = c.LO;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 12;
        c.RA = 2149010780;
        SoTN_main.SquareRoot12(c, m);
        c.V0 = (uint)((int)c.V0 >> 12);
        c.At = 2149056512;
        mm.WriteU32(c.At - 31252, c.V0);
        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
        c.S0 = 1717960704;
        // Within 32 units of the target, counter +140 counts frames. Once it exceeds a threshold
        // from a 16-byte-stride table at +6760, FindValidTarget_tt_003 is tried.
        if (c.V0 == 0) goto L_80078BB8;
        c.V1 = mm.ReadU16(c.S2 + 140);
        c.S1 = 2149056512;
        c.S1 = c.S1 - 31084;
        c.V1 = c.V1 + 1;
        mm.WriteU16(c.S2 + 140, (ushort)c.V1);
        c.A0 = mm.ReadU32(c.S1);
        // Multiplying by 1717986919, taking HI >> 2 and subtracting the sign bit divides the word
        // at S1 by 10 toward zero. For example, 37 gives 3, so the entry 48 bytes in is read.
        c.S0 = c.S0 | 26215;
        {long mult = (long)(int)c.A0 * (long)(int)c.S0; c.LO = (uint)mult; c.HI = (uint)(mult >> 32);}
        c.V1 = c.V1 << 16;
        c.A0 = (uint)((int)c.A0 >> 31);
        c.V0 = c.HI;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 4;
        c.At = 2148990976;
        c.At = c.At + c.V0;
        c.V0 = mm.ReadU32(c.At + 6760);
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        c.A0 = c.S2;
        if (c.V0 == 0) goto L_80078BB8;
        // The counter resets before FindValidTarget_tt_003 whether or not anything is found. The
        // result is kept at +164, and zero ends the check.
        mm.WriteU16(c.S2 + 140, (ushort)0);
        c.RA = 2149010896;
        FindValidTarget_tt_003(c, m);
        mm.WriteU32(c.S2 + 164, c.V0);
        if (c.V0 == 0) goto L_80078BB8;
        c.RA = 2149010912;
        SoTN_main.rand(c, m);
        c.A1 = c.V0;
        // Adding 255 to negative values before >>8 <<8 makes A1 - A0 a remainder by 256 that keeps
        // rand's sign, so 300 gives 44.
        c.A0 = c.A1;
        if ((int)c.A1 >= 0) goto L_80078ACC;
        c.A0 = c.A1 + 255;
    L_80078ACC:
        c.V0 = mm.ReadU32(c.S1);
        {long mult = (long)(int)c.V0 * (long)(int)c.S0; c.LO = (uint)mult; c.HI = (uint)(mult >> 32);}
        c.A0 = (uint)((int)c.A0 >> 8);
        c.A0 = c.A0 << 8;
        c.V0 = (uint)((int)c.V0 >> 31);
        c.V1 = c.HI;
        c.V1 = (uint)((int)c.V1 >> 2);
        c.V1 = c.V1 - c.V0;
        // The same divide-by-10 index, times 12, reads a 12-byte-stride table at +6640. A roll
        // above its signed threshold stores 211 in +38, otherwise 210, and +44 is cleared so the
        // next frame takes step 0.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148990976;
        c.At = c.At + c.V0;
        c.V0 = (uint)(short)mm.ReadU16(c.At + 6640);
        c.A0 = c.A1 - c.A0;
        c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
        if (c.V0 != 0) goto L_80078BB0;
        c.V0 = 210;
        goto L_80078BB4;
    L_80078BB0:
        c.V0 = 211;
    L_80078BB4:
        mm.WriteU16(c.S2 + 38, (ushort)c.V0);
        mm.WriteU16(c.S2 + 44, (ushort)0);
    L_80078BB8:
        c.V1 = 2149056512;
        c.V1 = mm.ReadU32(c.V1 - 31088);
        c.V0 = 7;
        // The idle timer only runs while the word at -31088 equals 7; otherwise control goes to
        // the -31024 check.
        if (c.V1 != c.V0) goto L_80078D18;
        c.V0 = 2147745792;
        c.V0 = mm.ReadU32(c.V0 - 14588);
        if (c.V0 != 0) goto L_80078C18;
        c.A0 = 1;
        c.RA = 2149011064;
        IsMovementAllowed_tt_003(c, m);
        if (c.V0 != 0) goto L_80078C18;
        c.RA = 2149011080;
        CheckAllEntitiesValid_tt_003(c, m);
        if (c.V0 != 0) goto L_80078C18;
        c.V0 = 2147745792;
        c.V0 = mm.ReadU16(c.V0 - 14584);
        c.V0 = c.V0 & 32;
        if (c.V0 != 0) goto L_80078C18;
        c.V0 = 2149056512;
        c.V0 = mm.ReadU32(c.V0 - 31024);
        if (c.V0 != 0) goto L_80078C18;
        // Timer +160 is cleared by any of the listed conditions; otherwise it counts up while it
        // is 18000 or less. It therefore stops at 18001, and the spawn at exactly 18000 happens
        // once until the next reset.
        c.V0 = (uint)(short)mm.ReadU16(c.S2 + 160);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < 18001 ? 1 : 0);
        if (c.V0 == 0) goto L_80078C24;
        c.V0 = c.V1 + 1;
        mm.WriteU16(c.S2 + 160, (ushort)c.V0);
        goto L_80078C24;
    L_80078C18:
        mm.WriteU16(c.S2 + 160, (ushort)0);
    L_80078C24:
        c.V1 = (uint)(short)mm.ReadU16(c.S2 + 160);
        c.V0 = 18000;
        if (c.V1 != c.V0) goto L_80078D18;
        c.RA = 2149011192;
        SoTN_main.rand(c, m);
        c.V1 = c.V0;
        c.A0 = 0;
        if ((int)c.V1 >= 0) goto L_80078C4C;
        c.V0 = c.V1 + 255;
    L_80078C4C:
        c.A1 = (uint)((int)c.V0 >> 8);
        c.V0 = c.A1 << 8;
        c.A1 = c.V1 - c.V0;
        c.V1 = 2148990976;
        c.V1 = c.V1 + 8336;
    L_80078C78:
        Interrupts.Poll(c, m);
        c.V0 = (uint)(short)mm.ReadU16(c.V1);
        c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
        c.A2 = c.A0 << 2;
        if (c.V0 == 0) goto L_80078CB8;
        c.V1 = c.V1 + 4;
        c.A0 = c.A0 + 1;
        goto L_80078C78;
    L_80078CB8:
        c.A0 = c.S2;
        c.At = 2148990976;
        c.At = c.At + c.A2;
        // The second halfword of the chosen entry becomes the argument to CreateEventEntity_tt_003
        // with id 217.
        c.A2 = (uint)(short)mm.ReadU16(c.At + 8338);
        c.A1 = 217;
        c.RA = 2149011284;
        CreateEventEntity_tt_003(c, m);
    L_80078D18:
        c.V1 = 2149056512;
        c.V1 = mm.ReadU32(c.V1 - 31024);
        c.V0 = 2;
        // When the word at -31024 is 2, this clears the word at -31016, spawns event entity 215
        // with argument 0, stores 214 in +38 and resets +44 to 0.
        if (c.V1 != c.V0) goto L_80078D54;
        c.A1 = 215;
        c.A0 = c.S2;
        c.At = 2149056512;
        mm.WriteU32(c.At - 31016, 0);
        c.A2 = 0;
        c.RA = 2149011324;
        CreateEventEntity_tt_003(c, m);
        c.V0 = 214;
        mm.WriteU16(c.S2 + 38, (ushort)c.V0);
        mm.WriteU16(c.S2 + 44, (ushort)0);
    L_80078D54:
        c.A1 = 215;
        c.A0 = c.S2;
    L_80078D5C:
        c.A1 = 0;
        c.RA = 2149011348;
        ProcessEvent_tt_003(c, m);
        c.A0 = c.S2;
        c.RA = 2149011356;
        unused_2DBC(c, m);
        c.A1 = 2148990976;
        c.A1 = c.A1 + 8168;
        c.A2 = 2148990976;
        c.A2 = c.A2 + 8208;
        c.A0 = c.S2;
        c.RA = 2149011380;
        // ServantUpdateAnim_tt_003 gets the entity plus two global data addresses, at +8168 and
        // +8208.
        ServantUpdateAnim_tt_003(c, m);
        // Restores the registers saved on entry from the same slots and releases the 40-byte
        // frame.
        c.RA = mm.ReadU32(c.SP + 36);
        c.S2 = mm.ReadU32(c.SP + 32);
        c.S1 = mm.ReadU32(c.SP + 28);
        c.S0 = mm.ReadU32(c.SP + 24);
        c.SP = c.SP + 40;
    }
}
