/*
 * Builds and animates a floating number from a chain of linked 52-byte records, and creates
 * entities from layout records whose position lies near a global coordinate.
 * EntityDamageDisplay_nz0 runs once per frame on one entity. In step 0 it splits the 14-bit number
 * in +0x30 into decimal digits, requests a chain sized to the digits plus an optional leading
 * glyph, and fills that chain. In step 1 it counts 64 frames down while resizing, placing and
 * lifting the records, then destroys the entity. The vertical-range creator filters a layout
 * record by y and by its mode bits, picks an entity slot and passes both to
 * CreateEntityFromLayout_nz0, which copies the record's fields into the slot; the public range
 * entry points first let a WidescreenPatch pre-hook decide whether that logic runs.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

#nullable enable
#pragma warning disable CS0219, CS8625

namespace Recompiled;

public static partial class SoTN_nz0
{
    /// <summary>
    /// Per-frame update of the entity at A0. The halfword at +0x2C is the step: 0 builds the record
    /// chain, 1 animates it and counts down, and any other value returns at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDamageDisplay_nz0(CpuContext c, IMemory m)
    {
        PSMemory bus = (PSMemory)m;
        ulong temp_LO;
        ulong temp_LO_2;
        ulong temp_LO_3;
        // Reserves a 32-byte frame and saves S0, S1, S2 and RA at +16..+28. Every path leaves
        // through Exit, which restores the same slots.
        c.SP = c.SP - 4 * 8;
        bus.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        bus.WriteU32(c.SP + 28, c.RA);
        bus.WriteU32(c.SP + 24, c.S2);
        bus.WriteU32(c.SP + 20, c.S1);
        // When +0x88 is nonzero, the position words at +0x0 and +0x4 are reloaded from globals on
        // every frame. Subtracting 0x100000 from the second takes 16 off its upper half-word at
        // +0x6.
        c.V0 = bus.ReadU16(c.S0 + 0x88);
        if (c.V0 != 0)
        {
            goto FollowCamera_nz0;
        }
        c.V1 = 0xFFF00000;
        goto SelectStep_nz0;
    FollowCamera_nz0:
        c.V1 = 0xFFF00000;
        c.V0 = 0x80070000;
        c.V0 = bus.ReadU32(c.V0 + 0x33D8);
        bus.WriteU32(c.S0 + 0x0, c.V0);
        c.V0 = 0x80070000;
        c.V0 = bus.ReadU32(c.V0 + 0x33DC);
        c.V0 = c.V0 + c.V1;
        bus.WriteU32(c.S0 + 0x4, c.V0);
    SelectStep_nz0:
        c.V1 = bus.ReadU16(c.S0 + 0x2C);
        if (c.V1 == 0)
        {
            goto StepInit_nz0;
        }
        c.V0 = 0x1;
        if (c.V1 == c.V0)
        {
            goto StepFade_nz0;
        }
        c.V0 = 0xFFFF;
        goto Exit_nz0;
    // The timer at +0x2E is 0 only on the first try. A failed allocation bumps it, so later frames
    // retry through InitSkipped with the digits already split, and on the ninth failure the timer
    // reaches 9 and the entity is destroyed.
    StepInit_nz0:
        c.V0 = 0x1;
        c.V1 = bus.ReadU16(c.S0 + 0x2E);
        c.V0 = 0x9;
        if (c.V1 == c.V0)
        {
            goto Destroy_nz0;
        }
        // S1 holds the value at +0x30: bits 0-13 are the number, and bits 14 and 15 pick the
        // leading glyph and the animation. It is loaded before the branch because the retry path
        // needs it too.
        c.S1 = bus.ReadU16(c.S0 + 0x30);
        if (c.V1 != 0)
        {
            goto InitSkipped_nz0;
        }
        // S2 points at +0x7E, the count of digits shown. +0x7C counts the records to request.
        c.S2 = c.S0 + 0x7E;
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xC28;
        // RA is loaded with the return address before each call, so the value a callee saves in
        // its frame matches.
        c.RA = 0x801BAAB8;
        InitializeEntity_nz0(c, m);
        c.V1 = c.S1 & 0xFFFF;
        c.V0 = 0xC000;
        // A value of exactly 0xC000 (both flags set, number zero) skips the digits and requests
        // one extra record.
        if (c.V1 == c.V0)
        {
            goto SpecialValue_nz0;
        }
        bus.WriteU16(c.S0 + 0x2C, 0);
        c.V0 = 0x10620000;
        c.V0 = c.V0 | 0x4DD3;
        // Multiplying by 0x10624DD3 and shifting HI right by 6 divides the 14-bit number by 1000.
        // For example, 1234 gives 1.
        c.A2 = c.S1 & 0x3FFF;
        temp_LO = ((ulong)c.A2) * ((ulong)c.V0);
        c.LO = (uint)(temp_LO);
        c.HI = (uint)(temp_LO >> 32);
        c.V0 = c.HI;
        c.A0 = c.V0 >> 6;
        c.A1 = c.A0 & 0xFFFF;
        // A nonzero thousands digit is always shown, so both counters rise by one.
        if (c.A1 == 0)
        {
            goto NoThousands_nz0;
        }
        c.V0 = c.A1 << 5;
        c.V0 = bus.ReadU16(c.S0 + 0x7C);
        c.V1 = bus.ReadU16(c.S0 + 0x7E);
        c.V0 = c.V0 + 0x1;
        c.V1 = c.V1 + 0x1;
        bus.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
        bus.WriteU16(c.S0 + 0x7E, (ushort)c.V1);
        c.V0 = c.A1 << 5;
        goto SplitHundreds_nz0;
    NoThousands_nz0:
        c.V0 = c.A1 << 5;
    // V0 becomes ((q*32 - q)*4 + q)*8 = 1000*q, and T0 keeps the remainder. For 1234 that
    // remainder is 234.
    SplitHundreds_nz0:
        c.V0 = c.V0 - c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 3;
        c.T0 = c.A2 - c.V0;
        // 0x51EB851F with HI >> 5 divides the remainder by 100, so 234 gives 2. The digit bytes
        // are stored most significant first at +0x80..+0x83.
        c.V1 = 0x51EB0000;
        c.V1 = c.V1 | 0x851F;
        c.V0 = c.T0 & 0xFFFF;
        temp_LO_2 = ((ulong)c.V0) * ((ulong)c.V1);
        c.LO = (uint)(temp_LO_2);
        c.HI = (uint)(temp_LO_2 >> 32);
        bus.WriteU8(c.S0 + 0x80, (byte)c.A0);
        c.V0 = c.HI;
        c.A0 = c.V0 >> 5;
        c.V0 = c.A0 & 0xFFFF;
        // A digit is counted if it is nonzero or if an earlier digit was already counted (+0x7E
        // nonzero), so leading zeros are dropped and inner zeros kept. For 205 the hundreds 2 and
        // the tens 0 both count.
        if (c.V0 != 0)
        {
            goto CountHundreds_nz0;
        }
        c.V0 = bus.ReadU16(c.S0 + 0x7E);
        if (c.V0 == 0)
        {
            goto SplitTens_nz0;
        }
    CountHundreds_nz0:
        c.V0 = bus.ReadU16(c.S0 + 0x7C);
        c.V1 = bus.ReadU16(c.S0 + 0x7E);
        c.V0 = c.V0 + 0x1;
        c.V1 = c.V1 + 0x1;
        bus.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
        bus.WriteU16(c.S0 + 0x7E, (ushort)c.V1);
    SplitTens_nz0:
        c.V1 = c.A0 & 0xFFFF;
        // ((h*2 + h)*8 + h)*4 is 100 times the hundreds digit. Then 0xCCCCCCCD with HI >> 3
        // divides the rest by 10.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.T0 = c.T0 - c.V0;
        c.V1 = 0xCCCD0000;
        c.V1 = c.V1 | 0xCCCD;
        c.V0 = c.T0 & 0xFFFF;
        temp_LO_3 = ((ulong)c.V0) * ((ulong)c.V1);
        c.LO = (uint)(temp_LO_3);
        c.HI = (uint)(temp_LO_3 >> 32);
        bus.WriteU8(c.S0 + 0x81, (byte)c.A0);
        c.V0 = c.HI;
        c.A0 = c.V0 >> 3;
        c.V0 = c.A0 & 0xFFFF;
        if (c.V0 != 0)
        {
            goto CountTens_nz0;
        }
        c.V0 = bus.ReadU16(c.S2);
        if (c.V0 == 0)
        {
            goto SplitOnes_nz0;
        }
    CountTens_nz0:
        c.V0 = bus.ReadU16(c.S0 + 0x7C);
        c.V0 = c.V0 + 0x1;
        bus.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
        c.V0 = bus.ReadU16(c.S2);
        c.V0 = c.V0 + 0x1;
        bus.WriteU16(c.S2, (ushort)c.V0);
    // The ones digit is always counted, so at least one digit shows. 10 times the tens digit comes
    // from (t*4 + t)*2.
    SplitOnes_nz0:
        c.V0 = bus.ReadU16(c.S0 + 0x7C);
        c.V1 = c.A0 & 0xFFFF;
        bus.WriteU8(c.S0 + 0x82, (byte)c.A0);
        c.V0 = c.V0 + 0x1;
        bus.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1;
        c.T0 = c.T0 - c.V0;
        c.V1 = bus.ReadU16(c.S2);
        // With bit 14 set, CountExtra adds one more record for the leading glyph.
        c.V0 = c.S1 & 0x4000;
        c.V1 = c.V1 + 0x1;
        bus.WriteU16(c.S2, (ushort)c.V1);
        if (c.V0 != 0)
        {
            goto StoreOnesFlagged_nz0;
        }
        bus.WriteU8(c.S0 + 0x83, (byte)c.T0);
        goto AllocPrims_nz0;
    StoreOnesFlagged_nz0:
        bus.WriteU8(c.S0 + 0x83, (byte)c.T0);
        goto CountExtra_nz0;
    InitSkipped_nz0:
        c.S2 = c.S0 + 0x7E;
        goto AllocPrims_nz0;
    SpecialValue_nz0:
        bus.WriteU16(c.S0 + 0x2C, 0);
    CountExtra_nz0:
        c.V0 = bus.ReadU16(c.S0 + 0x7C);
        c.V0 = c.V0 + 0x1;
        bus.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
    AllocPrims_nz0:
        c.V0 = 0x80040000;
        c.V0 = bus.ReadU32(c.V0 - 0x3848);
        c.A1 = bus.ReadU16(c.S0 + 0x7C);
        c.A0 = 0x4;
        c.RA = 0x801BAC40;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        if (c.A0 == 0)
        {
            c.V0 = c.A0 << 1;
            goto AdvanceTimer_nz0;
        }
        // The index times 52 (((i*2 + i)*4 + i)*4), plus 0x80086FEC, addresses the first record.
        // The index is kept in +0x64 so step 1 can find the chain again, and bit 23 is set in the
        // word at +0x34.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A3 = c.V0 + c.V1;
        c.T2 = 0;
        c.V0 = bus.ReadU32(c.S0 + 0x34);
        c.V1 = 0x800000;
        bus.WriteU32(c.S0 + 0x64, c.A0);
        c.A0 = 0x4;
        c.V0 = c.V0 | c.V1;
        bus.WriteU32(c.S0 + 0x34, c.V0);
        c.V1 = bus.ReadU16(c.S2);
        c.V0 = bus.ReadU16(c.S2);
        // A0 = 4 minus the digit count picks the first shown digit byte, and T0 starts at -2 per
        // digit. With three digits, bytes +0x81..+0x83 sit at x offsets -6, -2 and 2.
        c.A0 = c.A0 - c.V1;
        c.V0 = c.V0 << 1;
        if (c.A3 == 0)
        {
            c.T0 = 0 - c.V0;
            goto NextStep_nz0;
        }
        c.T0 = 0 - c.V0;
        // T5 and V1 hold the flag bits, T1 and A2 the row bytes of the leading glyph, T3 its
        // vertical size, and T4 the y offset -16.
        c.T5 = c.S1 & 0xC000;
        c.T1 = 0x4A;
        c.A2 = 0x52;
        c.T3 = 0x5;
        c.T4 = 0xFFFFFFF0;
        c.V1 = c.S1 & 0x4000;
        c.V0 = c.T2 & 0xFFFF;
    // Walks the chain through the pointer at +0x0 until it is null. T2 counts passes, so only pass
    // 0 can build the leading glyph.
    PrimLoop_nz0:
        Interrupts.Poll(c, m);
        if (c.V0 != 0)
        {
            goto DigitPrim_nz0;
        }
        // With both flag bits set, the first record gets corner bytes 0x43/0x59 and 0x4A/0x52,
        // size 11 by 5 and y offset -16.
        c.V0 = 0xC000;
        if (c.T5 != c.V0)
        {
            goto SignPrim_nz0;
        }
        c.T2 = c.T2 + 0x1;
        c.V0 = 0x43;
        bus.WriteU8(c.A3 + 0x24, (byte)c.V0);
        bus.WriteU8(c.A3 + 0xC, (byte)c.V0);
        c.V0 = 0x59;
        bus.WriteU8(c.A3 + 0x30, (byte)c.V0);
        bus.WriteU8(c.A3 + 0x18, (byte)c.V0);
        c.V0 = 0xB;
        bus.WriteU8(c.A3 + 0x19, (byte)c.T1);
        bus.WriteU8(c.A3 + 0xD, (byte)c.T1);
        bus.WriteU8(c.A3 + 0x31, (byte)c.A2);
        bus.WriteU8(c.A3 + 0x25, (byte)c.A2);
        bus.WriteU16(c.A3 + 0x1C, (ushort)c.V0);
        bus.WriteU16(c.A3 + 0x1E, (ushort)c.T3);
        bus.WriteU16(c.A3 + 0x10, (ushort)0);
        bus.WriteU16(c.A3 + 0x12, (ushort)c.T4);
        goto PrimCommon_nz0;
    SignPrim_nz0:
        c.T2 = c.T2 + 0x1;
        // Without bit 14 no leading glyph is built. The jump to NextPrim keeps A3 on the same
        // record, so the first digit takes it on the next pass.
        if (c.V1 == 0)
        {
            c.V0 = 0x20;
            goto NextPrim_nz0;
        }
        // Bit 14 alone gives a different leading glyph, with corner bytes 0x20/0x42, horizontal
        // size 17 and y offset -24.
        c.V0 = 0x20;
        bus.WriteU8(c.A3 + 0x24, (byte)c.V0);
        bus.WriteU8(c.A3 + 0xC, (byte)c.V0);
        c.V0 = 0x42;
        bus.WriteU8(c.A3 + 0x30, (byte)c.V0);
        bus.WriteU8(c.A3 + 0x18, (byte)c.V0);
        c.V0 = 0x11;
        bus.WriteU16(c.A3 + 0x1C, (ushort)c.V0);
        c.V0 = 0xFFFFFFE8;
        bus.WriteU8(c.A3 + 0x19, (byte)c.T1);
        bus.WriteU8(c.A3 + 0xD, (byte)c.T1);
        bus.WriteU8(c.A3 + 0x31, (byte)c.A2);
        bus.WriteU8(c.A3 + 0x25, (byte)c.A2);
        bus.WriteU16(c.A3 + 0x1E, (ushort)c.T3);
        bus.WriteU16(c.A3 + 0x10, (ushort)0);
        bus.WriteU16(c.A3 + 0x12, (ushort)c.V0);
        goto PrimCommon_nz0;
    // With bit 14 a digit starts at size 3 by 5 for the pulse animation. Otherwise it starts at 23
    // by 0, so the rise animation can narrow it and give it height.
    DigitPrim_nz0:
        c.V0 = 0xC000;
        bus.WriteU16(c.A3 + 0x10, (ushort)c.T0);
        if (c.V1 == 0)
        {
            goto DigitWide_nz0;
        }
        bus.WriteU16(c.A3 + 0x12, (ushort)c.T4);
        c.V0 = 0x3;
        bus.WriteU16(c.A3 + 0x1C, (ushort)c.V0);
        bus.WriteU16(c.A3 + 0x1E, (ushort)c.T3);
        goto DigitGlyph_nz0;
    DigitWide_nz0:
        bus.WriteU16(c.A3 + 0x12, (ushort)c.T4);
        c.V0 = 0x17;
        bus.WriteU16(c.A3 + 0x1C, (ushort)c.V0);
        bus.WriteU16(c.A3 + 0x1E, (ushort)0);
    DigitGlyph_nz0:
        c.V0 = c.A0 & 0xFFFF;
        c.V0 = c.S0 + c.V0;
        c.V0 = bus.ReadU8(c.V0 + 0x80);
        if (c.V0 == 0)
        {
            goto DigitZero_nz0;
        }
        c.V0 = c.V0 << 3;
        c.A1 = c.V0 + 0x18;
        c.V0 = c.V0 + 0x1E;
        bus.WriteU8(c.A3 + 0x24, (byte)c.A1);
        bus.WriteU8(c.A3 + 0xC, (byte)c.A1);
        goto DigitRows_nz0;
    DigitZero_nz0:
        c.V0 = 0x68;
        bus.WriteU8(c.A3 + 0x24, (byte)c.V0);
        bus.WriteU8(c.A3 + 0xC, (byte)c.V0);
        c.V0 = 0x6E;
    DigitRows_nz0:
        bus.WriteU8(c.A3 + 0x30, (byte)c.V0);
        bus.WriteU8(c.A3 + 0x18, (byte)c.V0);
        // The next digit sits 4 further right and reads the next digit byte.
        c.T0 = c.T0 + 0x4;
        c.A0 = c.A0 + 0x1;
        c.V0 = 0x40;
        bus.WriteU8(c.A3 + 0x19, (byte)c.V0);
        bus.WriteU8(c.A3 + 0xD, (byte)c.V0);
        c.V0 = 0x49;
        bus.WriteU8(c.A3 + 0x31, (byte)c.V0);
        bus.WriteU8(c.A3 + 0x25, (byte)c.V0);
    // Every record gets the same +0x1A, +0x26 and +0x32 values before the loop moves on through
    // +0x0.
    PrimCommon_nz0:
        c.V0 = 0x1A;
        bus.WriteU16(c.A3 + 0x1A, (ushort)c.V0);
        c.V0 = 0x1F8;
        bus.WriteU16(c.A3 + 0x26, (ushort)c.V0);
        c.V0 = 0x8;
        bus.WriteU16(c.A3 + 0x32, (ushort)c.V0);
        c.A3 = bus.ReadU32(c.A3 + 0x0);
    NextPrim_nz0:
        if (c.A3 == 0)
        {
            goto PrimsDone_nz0;
        }
        c.V0 = c.T2 & 0xFFFF;
        goto PrimLoop_nz0;
    PrimsDone_nz0:
        c.V0 = c.T2 & 0xFFFF;
    // Once the chain is built, the step becomes 1, the countdown at +0x84 starts at 64 and the
    // timer is cleared. Falling through to AdvanceTimer leaves the timer at 1.
    NextStep_nz0:
        c.V0 = bus.ReadU16(c.S0 + 0x2C);
        c.V1 = 0x40;
        bus.WriteU16(c.S0 + 0x2E, (ushort)0);
        bus.WriteU16(c.S0 + 0x84, (ushort)c.V1);
        c.V0 = c.V0 + 0x1;
        bus.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
    AdvanceTimer_nz0:
        c.V0 = bus.ReadU16(c.S0 + 0x2E);
        c.V0 = c.V0 + 0x1;
        bus.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
        goto Exit_nz0;
    // Counts +0x84 down once per frame. When it reaches 0, on the 64th frame of step 1, the entity
    // is destroyed; otherwise the chain is animated.
    StepFade_nz0:
        c.V0 = 0xFFFF;
        c.V1 = bus.ReadU16(c.S0 + 0x84);
        c.A0 = c.V1 + c.V0;
        c.V0 = c.A0;
        bus.WriteU16(c.S0 + 0x84, (ushort)c.V0);
        c.V0 = c.V0 & 0xFFFF;
        if (c.V0 != 0)
        {
            goto Animate_nz0;
        }
    Destroy_nz0:
        c.A0 = c.S0;
        c.RA = 0x801BAE5C;
        DestroyEntity_nz0(c, m);
        goto Exit_nz0;
    // Bits 14-15 of +0x30 become 0, 2, 4 or 6 and are ORed with the countdown's low bit. The
    // result picks one of eight halfwords at 0x80181950, so T0 alternates every frame; with bit 14
    // alone and countdown 63, the fourth entry is read.
    Animate_nz0:
        c.V1 = bus.ReadU32(c.S0 + 0x64);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A3 = c.V0 + c.V1;
        c.V1 = bus.ReadU16(c.S0 + 0x30);
        c.V0 = c.A0 & 0x1;
        c.V1 = c.V1 >> 13;
        c.V1 = c.V1 & 0x6;
        c.V0 = c.V1 | c.V0;
        c.V0 = c.V0 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.T0 = bus.ReadU16(c.At + 0x1950);
        // Without bit 14 (V1 is 0 or 4) the records use the rise animation; with it they pulse.
        if (c.V1 == 0)
        {
            c.V0 = 0x4;
            goto RiseStart_nz0;
        }
        c.V0 = 0x4;
        if (c.V1 == c.V0)
        {
            goto RiseStart_nz0;
        }
        if (c.A3 == 0)
        {
            goto PulseDone_nz0;
        }
        c.T1 = 0xFFFF;
    // The size grows by one while the countdown is 60..63 and shrinks by one while it is 56..59,
    // so after eight frames it is back to its start. Below 56 it stays the same.
    PulseLoop_nz0:
        Interrupts.Poll(c, m);
        c.V1 = bus.ReadU16(c.S0 + 0x84);
        c.V0 = 0x3C;
        c.V0 = (c.V1 < c.V0) ? 1u : 0u;
        if (c.V0 != 0)
        {
            goto Shrink_nz0;
        }
        c.V0 = 0x38;
        c.V0 = (c.V1 < c.V0) ? 1u : 0u;
        c.V0 = bus.ReadU16(c.A3 + 0x1C);
        c.V1 = bus.ReadU16(c.A3 + 0x1E);
        c.V0 = c.V0 + 0x1;
        c.V1 = c.V1 + 0x1;
        goto StoreSize_nz0;
    Shrink_nz0:
        c.V0 = 0x38;
        c.V0 = (c.V1 < c.V0) ? 1u : 0u;
        if (c.V0 != 0)
        {
            goto PulsePosition_nz0;
        }
        c.V0 = bus.ReadU16(c.A3 + 0x1C);
        c.V1 = bus.ReadU16(c.A3 + 0x1E);
        c.V0 = c.V0 + c.T1;
        c.V1 = c.V1 + c.T1;
    StoreSize_nz0:
        bus.WriteU16(c.A3 + 0x1C, (ushort)c.V0);
        bus.WriteU16(c.A3 + 0x1E, (ushort)c.V1);
    // Corners are rebuilt around the entity's integer position (+0x2, +0x6) plus the record's
    // offsets. The x edges are ± the size at +0x1C and the y edges ± the size at +0x1E, with
    // corners ordered top-left, top-right, bottom-left, bottom-right.
    PulsePosition_nz0:
        c.V1 = bus.ReadU16(c.S0 + 0x2);
        c.A2 = bus.ReadU16(c.S0 + 0x6);
        c.V0 = bus.ReadU16(c.A3 + 0x10);
        c.A1 = bus.ReadU16(c.A3 + 0x1C);
        c.A0 = bus.ReadU16(c.A3 + 0x1C);
        c.V1 = c.V1 + c.V0;
        c.A1 = c.V1 - c.A1;
        c.A0 = c.A0 + c.V1;
        c.V0 = bus.ReadU16(c.A3 + 0x12);
        c.V1 = bus.ReadU16(c.A3 + 0x1E);
        bus.WriteU16(c.A3 + 0xE, (ushort)c.T0);
        bus.WriteU16(c.A3 + 0x20, (ushort)c.A1);
        bus.WriteU16(c.A3 + 0x8, (ushort)c.A1);
        bus.WriteU16(c.A3 + 0x2C, (ushort)c.A0);
        bus.WriteU16(c.A3 + 0x14, (ushort)c.A0);
        c.A2 = c.A2 + c.V0;
        c.V0 = bus.ReadU16(c.A3 + 0x1E);
        c.V1 = c.V1 + c.A2;
        bus.WriteU16(c.A3 + 0x2E, (ushort)c.V1);
        bus.WriteU16(c.A3 + 0x22, (ushort)c.V1);
        c.V0 = c.A2 - c.V0;
        bus.WriteU16(c.A3 + 0x16, (ushort)c.V0);
        bus.WriteU16(c.A3 + 0xA, (ushort)c.V0);
        // +0x32 becomes 0x13 for the last five frames of the countdown and 2 before that.
        c.V0 = bus.ReadU16(c.S0 + 0x84);
        c.V0 = (c.V0 < 0x6) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = 0x13;
        }
        else
        {
            c.V0 = 0x2;
        }
        bus.WriteU16(c.A3 + 0x32, (ushort)c.V0);
        c.A3 = bus.ReadU32(c.A3 + 0x0);
        if (c.A3 != 0)
        {
            goto PulseLoop_nz0;
        }
    // Pulsing numbers move up only while +0x88 is clear, whereas the rise path always moves.
    PulseDone_nz0:
        c.V0 = bus.ReadU16(c.S0 + 0x88);
        if (c.V0 != 0)
        {
            goto Exit_nz0;
        }
        goto MoveUp_nz0;
    RiseStart_nz0:
        if (c.A3 == 0)
        {
            goto MoveUp_nz0;
        }
    // The horizontal size at +0x1C shrinks by one per frame down to 3, and the height at +0x1E
    // grows by one up to 10. Starting from 23 by 0, the height is done after 10 frames and the
    // width after 20.
    RiseLoop_nz0:
        Interrupts.Poll(c, m);
        c.V0 = bus.ReadU16(c.A3 + 0x1C);
        c.V0 = (c.V0 < 0x4) ? 1u : 0u;
        if (c.V0 != 0)
        {
            goto RiseHeight_nz0;
        }
        c.V0 = bus.ReadU16(c.A3 + 0x1C);
        c.V0 = c.V0 - 0x1;
        bus.WriteU16(c.A3 + 0x1C, (ushort)c.V0);
    RiseHeight_nz0:
        c.V0 = bus.ReadU16(c.A3 + 0x1E);
        c.V0 = (c.V0 < 0xA) ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto RisePosition_nz0;
        }
        c.V0 = bus.ReadU16(c.A3 + 0x1E);
        c.V0 = c.V0 + 0x1;
        bus.WriteU16(c.A3 + 0x1E, (ushort)c.V0);
    // The top edge is Y - (h - 5) and the bottom edge Y + 5, so the digit grows upward from a
    // fixed base. The top corners sit at x ± width, while the bottom corners stay at x ± 3.
    RisePosition_nz0:
        c.A1 = bus.ReadU16(c.S0 + 0x2);
        c.A0 = bus.ReadU16(c.S0 + 0x6);
        c.V1 = bus.ReadU16(c.A3 + 0x12);
        c.V0 = bus.ReadU16(c.A3 + 0x1E);
        c.A2 = bus.ReadU16(c.A3 + 0x1E);
        bus.WriteU16(c.A3 + 0xE, (ushort)c.T0);
        c.A0 = c.A0 + c.V1;
        c.V0 = c.V0 - 0x5;
        c.A0 = c.A0 - c.V0;
        c.A2 = c.A2 + c.A0;
        c.V0 = bus.ReadU16(c.A3 + 0x10);
        c.V1 = bus.ReadU16(c.A3 + 0x1C);
        bus.WriteU16(c.A3 + 0x16, (ushort)c.A0);
        bus.WriteU16(c.A3 + 0xA, (ushort)c.A0);
        bus.WriteU16(c.A3 + 0x2E, (ushort)c.A2);
        bus.WriteU16(c.A3 + 0x22, (ushort)c.A2);
        c.A1 = c.A1 + c.V0;
        c.V0 = bus.ReadU16(c.A3 + 0x1C);
        c.V1 = c.A1 + c.V1;
        bus.WriteU16(c.A3 + 0x14, (ushort)c.V1);
        c.V0 = c.A1 - c.V0;
        bus.WriteU16(c.A3 + 0x8, (ushort)c.V0);
        c.V0 = c.A1 - 0x3;
        c.A1 = c.A1 + 0x3;
        bus.WriteU16(c.A3 + 0x20, (ushort)c.V0);
        bus.WriteU16(c.A3 + 0x2C, (ushort)c.A1);
        c.V0 = bus.ReadU16(c.S0 + 0x84);
        c.V0 = (c.V0 < 0x6) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = 0x13;
        }
        else
        {
            c.V0 = 0x2;
        }
        bus.WriteU16(c.A3 + 0x32, (ushort)c.V0);
        c.A3 = bus.ReadU32(c.A3 + 0x0);
        if (c.A3 != 0)
        {
            goto RiseLoop_nz0;
        }
    // Adding 0xFFFF8000 takes 0x8000 off the word at +0x4, which is half a unit of its upper
    // half-word per frame.
    MoveUp_nz0:
        c.V0 = bus.ReadU32(c.S0 + 0x4);
        c.V1 = 0xFFFF8000;
        c.V0 = c.V0 + c.V1;
        bus.WriteU32(c.S0 + 0x4, c.V0);
    Exit_nz0:
        c.RA = bus.ReadU32(c.SP + 28);
        c.S2 = bus.ReadU32(c.SP + 24);
        c.S1 = bus.ReadU32(c.SP + 20);
        c.S0 = bus.ReadU32(c.SP + 16);
        c.SP = c.SP + 4 * 8;
        return;
    }

    /// <summary>
    /// Calls DestroyEntity_nz0 on the entity at A0, then fills it from the layout record at A1. S0
    /// and S1 keep both pointers across that call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromLayout_nz0(CpuContext c, IMemory m)
    {
        PSMemory bus = (PSMemory)m;
        c.SP = c.SP - 4 * 8;
        bus.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        bus.WriteU32(c.SP + 20, c.S1);
        bus.WriteU32(c.SP + 24, c.RA);
        c.S1 = c.A1;
        c.RA = 0x801BB0E0;
        DestroyEntity_nz0(c, m);
        c.V0 = bus.ReadU16(c.S1 + 0x4);
        // Bits 0-9 of the record's +0x4 become the id at +0x26. The id also indexes the word table
        // at 0x80180A90, whose entry is copied into +0x28.
        c.V0 = c.V0 & 0x3FF;
        bus.WriteU16(c.S0 + 0x26, (ushort)c.V0);
        c.V0 = bus.ReadU16(c.S0 + 0x26);
        c.V0 = c.V0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = bus.ReadU32(c.At + 0x0A90);
        bus.WriteU32(c.S0 + 0x28, c.V0);
        // The record's x and y at +0x0 and +0x2 are stored relative to the globals at 0x8007308E
        // and 0x80073092.
        c.V0 = bus.ReadU16(c.S1 + 0x0);
        c.V1 = 0x80070000;
        c.V1 = bus.ReadU16(c.V1 + 0x308E);
        c.V0 = c.V0 - c.V1;
        bus.WriteU16(c.S0 + 0x2, (ushort)c.V0);
        c.V0 = bus.ReadU16(c.S1 + 0x2);
        c.V1 = 0x80070000;
        c.V1 = bus.ReadU16(c.V1 + 0x3092);
        c.V0 = c.V0 - c.V1;
        bus.WriteU16(c.S0 + 0x6, (ushort)c.V0);
        // +0x30 gets the record's +0x8 halfword, the field the number display reads. +0x32 gets
        // the high byte of +0x6, and +0x68 gets bits 10-12 of +0x4.
        c.V0 = bus.ReadU16(c.S1 + 0x8);
        bus.WriteU16(c.S0 + 0x30, (ushort)c.V0);
        c.V0 = bus.ReadU16(c.S1 + 0x6);
        c.V0 = c.V0 >> 8;
        bus.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        c.V0 = bus.ReadU16(c.S1 + 0x4);
        c.V0 = c.V0 >> 10;
        c.V0 = c.V0 & 0x7;
        bus.WriteU16(c.S0 + 0x68, (ushort)c.V0);
        c.RA = bus.ReadU32(c.SP + 24);
        c.S1 = bus.ReadU32(c.SP + 20);
        c.S0 = bus.ReadU32(c.SP + 16);
        c.SP = c.SP + 4 * 8;
        return;
    }

    /// <summary>
    /// PreHook.Run runs the WidescreenPatch handler first, and when it returns false the routine
    /// below is skipped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_nz0(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m))
        {
            return;
        }

        CreateEntityWhenInVerticalRange_nz0_Impl(c, m);
    }

    /// <summary>
    /// Creates an entity from the layout record at A0 only if the record's signed y lies between
    /// top and the global at 0x80073092 plus 288, inclusive. Top is that global minus 64, clamped
    /// to 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_nz0_Impl(CpuContext c, IMemory m)
    {
        PSMemory bus = (PSMemory)m;
        c.SP = c.SP - 3 * 8;
        c.V1 = 0x80070000;
        c.V1 = bus.ReadU16(c.V1 + 0x3092);
        c.A1 = c.A0;
        bus.WriteU32(c.SP + 16, c.RA);
        // The clamp tests the 16-bit sign: a global of 20 gives -44, so top becomes 0. With a
        // global of 100, y from 36 to 388 passes.
        c.V0 = c.V1 - 64;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            goto TopInRange_nz0;
        }
        c.A2 = c.V1 + 288;
        c.A0 = 0;
        goto CheckRange_nz0;
    TopInRange_nz0:
        c.A2 = c.V1 + 288;
    CheckRange_nz0:
        c.V1 = (uint)(short)bus.ReadU16(c.A1 + 0x2);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        if (c.V0 != 0)
        {
            goto Exit_nz0;
        }
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 != 0)
        {
            goto Exit_nz0;
        }
        // Bits 13-15 of +0x4 choose the mode. 0 creates only if the target slot is free, 0xA000
        // always creates, and every other value skips.
        c.V0 = bus.ReadU16(c.A1 + 0x4);
        c.V1 = c.V0 & 0xE000;
        c.V0 = 0x8000;
        if (c.V1 == c.V0)
        {
            goto Exit_nz0;
        }
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto CheckUnique_nz0;
        }
        c.V0 = 0xA000;
        if (c.V1 == c.V0)
        {
            goto CreateAlways_nz0;
        }
        goto Exit_nz0;
    CheckUnique_nz0:
        if (c.V1 != 0)
        {
            goto Exit_nz0;
        }
        // The slot address is 0x800762D8 plus the byte at +0x6 times 188 (((n*2 + n)*16 - n)*4). A
        // nonzero id at the slot's +0x26 marks it occupied.
        c.V1 = bus.ReadU8(c.A1 + 0x6);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80070000;
        c.V1 = c.V1 + 0x62D8;
        c.A0 = c.V0 + c.V1;
        c.V0 = bus.ReadU16(c.A0 + 0x26);
        if (c.V0 != 0)
        {
            goto Exit_nz0;
        }
        goto Create_nz0;
    // Computes the same slot address but without the occupancy check.
    CreateAlways_nz0:
        c.V0 = bus.ReadU8(c.A1 + 0x6);
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 << 2;
        c.V0 = 0x80070000;
        c.V0 = c.V0 + 0x62D8;
        c.A0 = c.A0 + c.V0;
    // A0 holds the slot and A1 the record, as CreateEntityFromLayout_nz0 expects.
    Create_nz0:
        c.RA = 0x801BB290;
        CreateEntityFromLayout_nz0(c, m);
    Exit_nz0:
        c.RA = bus.ReadU32(c.SP + 16);
        c.SP = c.SP + 3 * 8;
        return;
    }

    /// <summary>
    /// Uses the same pre-hook pattern for the horizontal variant.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_nz0(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m))
        {
            return;
        }

        CreateEntityWhenInHorizontalRange_nz0_Impl(c, m);
    }
}
