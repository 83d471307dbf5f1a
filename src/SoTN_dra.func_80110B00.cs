using ZalriVel;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{

public static partial class SoTN_dra {

// BEGIN FUNCTION: func_80110B00
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_80110B00(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    var ___m = (PSMemory)m;
    c.At = 0x80140000u;
    // Stores the low half of V0 at 0x80138FFC, returns 0 and pops a 24-byte stack frame with the
    // return address at SP+16. This only fits callers that built that frame.
    ___m.WriteU16(((0x80140000u) - 28676), (ushort)(c.V0));
    c.V0 = 0x00000000u;
    c.RA = ___m.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
}


// BEGIN FUNCTION: func_80110BAC
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_80110BAC(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    var ___m = (PSMemory)m;
    c.At = 0x80140000u;
    // Same exit as above, but it clears the halfword at 0x80138FFC instead of storing V0.
    ___m.WriteU16(((0x80140000u) - 28676), (ushort)(0x0000u));
    c.V0 = 0x00000000u;
    c.RA = ___m.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
}


// BEGIN FUNCTION: func_80110BB4
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_80110BB4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    var ___m = (PSMemory)m;
    // Only returns 0 and pops the 24-byte frame. Nothing is stored.
    c.V0 = 0x00000000u;
    c.RA = ___m.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
}


// BEGIN FUNCTION: func_80110BB8
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_80110BB8(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    var ___m = (PSMemory)m;
    // Pops the frame without setting V0, so the caller's last V0 becomes the result.
    c.RA = ___m.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
}


#if false // Left out of the build (see README): needs PerformSummonSpirit, which nothing defines
// BEGIN FUNCTION: CheckSummonSpiritInput
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void CheckSummonSpiritInput(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    var ___m = (PSMemory)m;
    c.V1 = 0x80070000u;
    c.V1 = ___m.ReadU32(c.V1 + 12008);
    c.V0 = 0x80130000u;
    c.V0 = ___m.ReadU32(c.V0 + 32716);
    // The frame is 24 bytes with the return address at SP+16. Every exit goes through L_Return,
    // which undoes both.
    c.SP = c.SP - 24;
    ___m.WriteU32(c.SP + 16, c.RA);
    // The flag at 0x80137FCC picks the bit that step 1 must match: 0x8000 when it is set, 0x2000
    // when it is clear. A0 always keeps the 0xF000 bits of the word at 12008.
    if (c.V0 == 0u) {
    c.A0 = c.V1 & 0xF000u;
    } else {
    c.A0 = c.V1 & 0xF000u;
    c.A1 = 0x00008000u;
    goto L_ButtonsMasked;
    }
    c.A1 = 0x00002000u;
L_ButtonsMasked:
    c.V1 = 0x80140000u;
    // The step at 0x80138FF8 is sign-extended before the unsigned compare. A negative step counts
    // as out of range, the same as 5 or more, and both return 0.
    c.V1 = (uint)(int)(short)___m.ReadU16(c.V1 - 28680);
    c.V0 = c.V1 < 0x05u ? 1u : 0u;
    if (c.V0 == 0u) {
    c.V0 = c.V1 << 2;
    goto L_OutOfRange;
    }
    // Each step picks a four-byte entry in the table at 0x800E1320, so step 3 reads 0x800E132C. An
    // entry not listed below goes to the dispatcher, which returns from there.
    c.V0 = c.V1 << 2;
    c.At = 0x800E0000u;
    c.At = c.At + c.V0;
    c.V0 = ___m.ReadU32(c.At + 4896);
    switch (c.V0) {
        case 0x80110C24: goto L_80110C24;
        case 0x80110CB8: goto L_80110CB8;
        case 0x80110CC8: goto L_80110CC8;
        case 0x80110CDC: goto L_80110CDC;
        case 0x80110D44: goto L_80110D44;
        default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;}
L_80110C24:
    c.V0 = 0x80070000u;
    // Step 0 accepts one of two starting words, chosen by the halfword at 13292: 0x2000 when it is
    // nonzero, 0x8000 when it is zero. Either way the timer becomes 20 and the step advances. The
    // flag records 1 or 0 for the start that was taken.
    c.V0 = ___m.ReadU16(c.V0 + 13292);
    if (c.V0 != 0u) {
    c.V0 = 0x00002000u;
    } else {
    c.V0 = 0x00002000u;
    c.V1 = 0x80070000u;
    c.V1 = ___m.ReadU32(c.V1 + 12012);
    c.V0 = 0x00008000u;
    if (c.V1 != c.V0) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    c.V1 = 0x80140000u;
    c.V1 = ___m.ReadU16(c.V1 - 28680);
    c.V0 = 0x0014u;
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28678), (ushort)(c.V0));
    c.At = 0x80130000u;
    ___m.WriteU32(c.At + 32716, 0x00000000);
    c.V1 = c.V1 + 1;
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28680), (ushort)(c.V1));
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V1 = 0x80070000u;
    c.V1 = ___m.ReadU32(c.V1 + 12012);
    if (c.V1 != c.V0) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    c.V0 = 0x0014u;
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28678), (ushort)(c.V0));
    c.V0 = 0x80140000u;
    c.V0 = ___m.ReadU16(c.V0 - 28680);
    c.V1 = 0x00000001u;
    c.At = 0x80130000u;
    ___m.WriteU32(c.At + 32716, c.V1);
    c.V0 = c.V0 + 1;
    goto L_StoreStep;
L_80110CB8:
    if (c.A0 != c.A1) {goto L_Countdown;}
    goto L_Advance;
L_80110CC8:
    c.V0 = 0x00001000u;
    if (c.A0 != c.V0) {goto L_Countdown;}
    goto L_Advance;
L_80110CDC:
    c.V0 = 0x00004000u;
    if (c.A0 != c.V0) {goto L_Countdown;}
L_Advance:
    c.V0 = 0x80140000u;
    c.V0 = ___m.ReadU16(c.V0 - 28680);
    c.V1 = 0x0014u;
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28678), (ushort)(c.V1));
    c.V0 = c.V0 + 1;
L_StoreStep:
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28680), (ushort)(c.V0));
    c.V0 = 0x00000000u;
    goto L_Return;
L_Countdown:
    c.V1 = 0x80140000u;
    c.V1 = c.V1 - 28678;
    c.V0 = ___m.ReadU16(c.V1);
    c.V0 = c.V0 - 1;
    ___m.WriteU16(((c.V1)), (ushort)(c.V0));
    // Only the low 16 bits were stored, so the shift tests exactly that halfword for zero.
    c.V0 = c.V0 << 16;
    if (c.V0 != 0u) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    c.At = 0x80140000u;
    // The timer ran out, so the sequence starts over from step 0.
    ___m.WriteU16(((0x80140000u) - 28680), (ushort)(0x0000u));
    goto L_Return;
L_80110D44:
    c.V1 = 0x80140000u;
    c.V1 = c.V1 - 28678;
    c.V0 = ___m.ReadU16(c.V1);
    c.V0 = c.V0 - 1;
    ___m.WriteU16(((c.V1)), (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    // On the last step an expired timer resets the step, but the cast checks below still run in
    // the same call.
    if (c.V0 == 0u) {
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28680), (ushort)(0x0000u));
    }
    c.V0 = 0x80070000u;
    c.V0 = ___m.ReadU32(c.V0 + 12012);
    // Casting needs a bit of 0xA0 set in the word at 12012, the 0x8000 bit of the halfword at
    // 12134 clear, and the halfword at 13316 equal to 2. Any miss returns 0.
    c.V0 = c.V0 & 0xA0u;
    if (c.V0 == 0u) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    c.V0 = 0x80070000u;
    c.V0 = ___m.ReadU16(c.V0 + 12134);
    c.V0 = c.V0 & 0x8000u;
    if (c.V0 != 0u) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    c.V1 = 0x80070000u;
    c.V1 = ___m.ReadU16(c.V1 + 13316);
    c.V0 = 0x00000002u;
    if (c.V1 != c.V0) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    c.A0 = 0x00000001u;
    c.RA = 0x80110DBCu;
    CastSpell(c, m);
    // A zero result from CastSpell skips the effect and leaves the step unchanged for another try.
    if (c.V0 == 0u) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    c.RA = 0x80110DCCu;
    PerformSummonSpirit(c, m);
    // The step is reset after the effect and before LearnSpell. The function returns 1 only on
    // this path.
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28680), (ushort)(0x0000u));
    c.A0 = 0x00000001u;
    c.RA = 0x80110DDCu;
    LearnSpell(c, m);
    c.V0 = 0x00000001u;
    goto L_Return;
L_OutOfRange:
    c.V0 = 0x00000000u;
L_Return:
    c.RA = ___m.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
}
#endif

#if false // Left out of the build (see README): needs PerformHellfire, which nothing defines
// BEGIN FUNCTION: CheckHellfireInput
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void CheckHellfireInput(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    var ___m = (PSMemory)m;
    c.SP = c.SP - 32;
    c.V0 = 0x80070000u;
    c.V0 = ___m.ReadU32(c.V0 + 12008);
    c.V1 = 0x80130000u;
    // This flag is read as a signed halfword at 0x80137FD0. When it is set, the final press must
    // equal 0x8000 and step 2 must hold all of 0xC000. When it is clear, those become 0x2000 and
    // 0x6000.
    c.V1 = (uint)(int)(short)___m.ReadU16(c.V1 + 32720);
    c.A2 = 0x00008000u;
    ___m.WriteU32(c.SP + 24, c.RA);
    if (c.V1 != 0u) {
    c.A1 = c.V0 & 0xF000u;
    } else {
    c.A1 = c.V0 & 0xF000u;
    c.A2 = 0x00002000u;
    }
    if (c.V1 != 0u) {
    c.A0 = 0x0000C000u;
    } else {
    c.A0 = 0x0000C000u;
    c.A0 = 0x00006000u;
    }
    c.V1 = 0x80140000u;
    // The step is at 0x80138FCC and its timer at 0x80138FCE. Only steps 0 to 4 are valid.
    c.V1 = (uint)(int)(short)___m.ReadU16(c.V1 - 28724);
    c.V0 = c.V1 < 0x05u ? 1u : 0u;
    if (c.V0 == 0u) {
    c.V0 = c.V1 << 2;
    goto L_OutOfRange;
    }
    c.V0 = c.V1 << 2;
    c.At = 0x800E0000u;
    c.At = c.At + c.V0;
    c.V0 = ___m.ReadU32(c.At + 4936);
    switch (c.V0) {
        case 0x80110E5C: goto L_80110E5C;
        case 0x80110E78: goto L_80110E78;
        case 0x80110EE4: goto L_80110EE4;
        case 0x80110EF8: goto L_80110EF8;
        case 0x80110F28: goto L_80110F28;
        default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;}
L_80110E5C:
    c.V1 = 0x80070000u;
    // Step 0 ignores the timer: without an exact match it returns and does not count down.
    c.V1 = ___m.ReadU32(c.V1 + 12012);
    c.V0 = 0x00001000u;
    if (c.V1 != c.V0) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    goto L_Advance;
L_80110E78:
    c.V0 = 0x00004000u;
    // Step 1 sets the timer to 21, not the usual 20. It also latches the halfword at 13292 into
    // the flag that chooses the masks on later calls.
    if (c.A1 != c.V0) {
    c.V0 = 0x00000015u;
    } else {
    c.V0 = 0x00000015u;
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28722), (ushort)(c.V0));
    c.V0 = 0x80140000u;
    c.V0 = ___m.ReadU16(c.V0 - 28724);
    c.V1 = 0x80070000u;
    c.V1 = ___m.ReadU16(c.V1 + 13292);
    c.V0 = c.V0 + 1;
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28724), (ushort)(c.V0));
    c.At = 0x80130000u;
    ___m.WriteU16(c.At + 32720, (ushort)(c.V1));
    c.V0 = 0x00000000u;
    goto L_Return;
    }
L_Countdown:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.V1 = 0x80140000u;
    c.V1 = c.V1 - 28722;
    c.V0 = ___m.ReadU16(c.V1);
    c.V0 = c.V0 - 1;
    ___m.WriteU16(((c.V1)), (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    if (c.V0 != 0u) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    goto L_ResetStep;
L_80110EE4:
    c.V0 = c.A1 & c.A0;
    if (c.V0 != c.A0) {goto L_Countdown;}
    goto L_Advance;
L_80110EF8:
    if (c.A1 != c.A2) {goto L_Countdown;}
L_Advance:
    c.V0 = 0x80140000u;
    c.V0 = ___m.ReadU16(c.V0 - 28724);
    c.V1 = 0x0014u;
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28722), (ushort)(c.V1));
    c.V0 = c.V0 + 1;
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28724), (ushort)(c.V0));
    c.V0 = 0x00000000u;
    goto L_Return;
L_80110F28:
    c.A0 = 0x80140000u;
    c.A0 = c.A0 - 28722;
    // A timer already at 0 is not decremented, so it cannot wrap to 0xFFFF. Reaching 0 through
    // this decrement resets the step.
    c.V0 = (uint)(int)(short)___m.ReadU16(c.A0);
    if (c.V0 == 0u) {
    c.V1 = c.V0;
    } else {
    c.V1 = c.V0;
    c.V0 = c.V1 - 1;
    ___m.WriteU16(((c.A0)), (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    if (c.V0 == 0u) {goto L_ResetStep;}
    }
    // The halfword at 13352 is printed with the format at 0x800E1334 on every call that reaches
    // this point.
    c.A1 = 0x80070000u;
    c.A1 = ___m.ReadU16(c.A1 + 13352);
    c.A0 = 0x800E0000u;
    c.A0 = c.A0 + 4916;
    c.RA = 0x80110F6Cu;
    SoTN_main.FntPrint(c, m);
    c.V0 = 0x80070000u;
    c.V0 = ___m.ReadU32(c.V0 + 12012);
    c.V0 = c.V0 & 0xA0u;
    if (c.V0 == 0u) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    c.V0 = 0x80070000u;
    c.V0 = ___m.ReadU16(c.V0 + 12134);
    c.V0 = c.V0 & 0x8000u;
    if (c.V0 != 0u) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    c.V1 = 0x80070000u;
    c.V1 = ___m.ReadU16(c.V1 + 13316);
    c.V0 = 0x00000002u;
    // Here the halfword at 13316 may be 0, 1 or 2, while the other checks require exactly 2.
    if (c.V1 == c.V0) {
    c.V0 = c.V1 < 0x02u ? 1u : 0u;
    } else {
    c.V0 = c.V1 < 0x02u ? 1u : 0u;
    if (c.V0 == 0u) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    }
    c.V0 = 0x80070000u;
    c.V0 = ___m.ReadU16(c.V0 + 12178);
    // A nonzero halfword at 12178 skips the cast and falls into L_ResetStep, so the sequence is
    // dropped rather than kept.
    if (c.V0 == 0u) {
    c.A0 = 0x00000002u;
    c.RA = 0x80110FD4u;
    CastSpell(c, m);
    if (c.V0 == 0u) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    c.RA = 0x80110FE4u;
    PerformHellfire(c, m);
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28724), (ushort)(0x0000u));
    c.A0 = 0x00000002u;
    c.RA = 0x80110FF4u;
    LearnSpell(c, m);
    c.V0 = 0x00000001u;
    goto L_Return;
    }
L_ResetStep:
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28724), (ushort)(0x0000u));
L_OutOfRange:
    c.V0 = 0x00000000u;
L_Return:
    c.RA = ___m.ReadU32(c.SP + 24);
    c.SP = c.SP + 32;
}
#endif

#if false // Left out of the build (see README): needs PerformTetraSpirit, which nothing defines
// BEGIN FUNCTION: CheckTetraSpiritInput
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void CheckTetraSpiritInput(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    var ___m = (PSMemory)m;
    c.SP = c.SP - 24;
    c.V0 = 0x80070000u;
    c.V0 = ___m.ReadU32(c.V0 + 12008);
    c.V1 = 0x80130000u;
    c.V1 = ___m.ReadU32(c.V1 + 32724);
    c.A3 = 0x00008000u;
    ___m.WriteU32(c.SP + 16, c.RA);
    // The flag at 0x80137FD4 picks three targets at once. A3 is the final press, 0x8000 or 0x2000.
    // A0 must be held in full, 0xC000 or 0x6000. A2 must be held in full, 0x9000 or 0x3000.
    if (c.V1 != 0u) {
    c.A1 = c.V0 & 0xF000u;
    } else {
    c.A1 = c.V0 & 0xF000u;
    c.A3 = 0x00002000u;
    }
    if (c.V1 != 0u) {
    c.A0 = 0x0000C000u;
    } else {
    c.A0 = 0x0000C000u;
    c.A0 = 0x00006000u;
    }
    if (c.V1 != 0u) {
    c.A2 = 0x00009000u;
    } else {
    c.A2 = 0x00009000u;
    c.A2 = 0x00003000u;
    }
    c.V1 = 0x80140000u;
    // There are eight steps, 0 to 7. The step is at 0x80138FD0 and the timer at 0x80138FD2.
    c.V1 = (uint)(int)(short)___m.ReadU16(c.V1 - 28720);
    c.V0 = c.V1 < 0x08u ? 1u : 0u;
    if (c.V0 == 0u) {
    c.V0 = c.V1 << 2;
    goto L_OutOfRange;
    }
    c.V0 = c.V1 << 2;
    c.At = 0x800E0000u;
    c.At = c.At + c.V0;
    c.V0 = ___m.ReadU32(c.At + 4960);
    switch (c.V0) {
        case 0x80111088: goto L_80111088;
        case 0x801110AC: goto L_801110AC;
        case 0x80111108: goto L_80111108;
        case 0x80111144: goto L_80111144;
        case 0x8011116C: goto L_8011116C;
        case 0x8011117C: goto L_8011117C;
        case 0x80111190: goto L_80111190;
        case 0x801111F8: goto L_801111F8;
        case 0x80111324: goto L_80111324;
        case 0x801113B8: goto L_801113B8;
        case 0x801113EC: goto L_801113EC;
        case 0x80111400: goto L_80111400;
        case 0x80111410: goto L_80111410;
        case 0x80111424: goto L_80111424;
        case 0x80111434: goto L_80111434;
        case 0x80111464: goto L_80111464;
        default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;}
L_80111088:
    c.V1 = 0x80070000u;
    c.V1 = ___m.ReadU32(c.V1 + 12012);
    c.V0 = 0x00001000u;
    if (c.V1 != c.V0) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    c.V0 = 0x80140000u;
    c.V0 = ___m.ReadU16(c.V0 - 28720);
    // Step 0 arms a 32-count timer for the hold that follows.
    c.V1 = 0x00000020u;
    goto L_StoreTimerAndStep;
L_801110AC:
    c.V0 = 0x00001000u;
    // Step 1 requires 0x1000 held alone on every call, and anything else resets to step 0 at once.
    // When the 32 counts run out, the step advances and the flag is latched from 13292.
    if (c.A1 != c.V0) {goto L_ResetStep;}
    c.V1 = 0x80140000u;
    c.V1 = c.V1 - 28718;
    c.V0 = ___m.ReadU16(c.V1);
    c.V0 = c.V0 - 1;
    ___m.WriteU16(((c.V1)), (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    if (c.V0 != 0u) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    c.V0 = 0x80140000u;
    c.V0 = ___m.ReadU16(c.V0 - 28720);
    c.V1 = 0x80070000u;
    c.V1 = ___m.ReadU16(c.V1 + 13292);
    c.V0 = c.V0 + 1;
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28720), (ushort)(c.V0));
    c.At = 0x80130000u;
    ___m.WriteU32(c.At + 32724, c.V1);
    c.V0 = 0x00000000u;
    goto L_Return;
L_80111108:
    c.V0 = 0x00001000u;
    // In step 2, releasing 0x1000 advances to step 3 with a fresh count of 32. In the same call,
    // holding all of A2 jumps straight to step 4 with a timer of 20, so step 3 can be skipped.
    if (c.A1 == c.V0) {
    c.A0 = 0x00000020u;
    } else {
    c.A0 = 0x00000020u;
    c.V0 = 0x80140000u;
    c.V0 = c.V0 - 28720;
    c.V1 = ___m.ReadU16(c.V0);
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28718), (ushort)(c.A0));
    c.V1 = c.V1 + 1;
    ___m.WriteU16(((c.V0)), (ushort)(c.V1));
    }
    c.V0 = c.A1 & c.A2;
    if (c.V0 != c.A2) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    c.V0 = 0x00000014u;
    goto L_SetStepFour;
L_80111144:
    c.V0 = c.A1 & c.A2;
    if (c.V0 != c.A2) {
    c.V0 = 0x00000014u;
    goto L_Countdown;
    }
    c.V0 = 0x00000014u;
L_SetStepFour:
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28718), (ushort)(c.V0));
    c.V0 = 0x00000004u;
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28720), (ushort)(c.V0));
    c.V0 = 0x00000000u;
    goto L_Return;
L_8011116C:
    if (c.A1 != c.A3) {goto L_Countdown;}
    goto L_Advance;
L_8011117C:
    c.V0 = c.A1 & c.A0;
    if (c.V0 != c.A0) {goto L_Countdown;}
    goto L_Advance;
L_80111190:
    c.V0 = 0x00004000u;
    if (c.A1 != c.V0) {goto L_Countdown;}
L_Advance:
    c.V0 = 0x80140000u;
    c.V0 = ___m.ReadU16(c.V0 - 28720);
    c.V1 = 0x00000014u;
L_StoreTimerAndStep:
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28718), (ushort)(c.V1));
    c.V0 = c.V0 + 1;
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28720), (ushort)(c.V0));
    c.V0 = 0x00000000u;
    goto L_Return;
L_Countdown:
    c.V1 = 0x80140000u;
    c.V1 = c.V1 - 28718;
    c.V0 = ___m.ReadU16(c.V1);
    c.V0 = c.V0 - 1;
    ___m.WriteU16(((c.V1)), (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    if (c.V0 != 0u) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
L_ResetStep:
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28720), (ushort)(0x0000u));
    c.V0 = 0x00000000u;
    goto L_Return;
L_801111F8:
    c.V1 = 0x80140000u;
    c.V1 = c.V1 - 28718;
    c.V0 = ___m.ReadU16(c.V1);
    c.V0 = c.V0 - 1;
    ___m.WriteU16(((c.V1)), (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    if (c.V0 == 0u) {
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28720), (ushort)(0x0000u));
    }
    c.V0 = 0x80070000u;
    c.V0 = ___m.ReadU32(c.V0 + 12012);
    c.V0 = c.V0 & 0xA0u;
    if (c.V0 == 0u) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    c.V0 = 0x80070000u;
    c.V0 = ___m.ReadU16(c.V0 + 12134);
    c.V0 = c.V0 & 0x8000u;
    if (c.V0 != 0u) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    c.V1 = 0x80070000u;
    c.V1 = ___m.ReadU16(c.V1 + 13316);
    c.V0 = 0x00000002u;
    // This cast needs the halfword at 13316 to be exactly 2.
    if (c.V1 != c.V0) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    c.A0 = 0x00000003u;
    c.RA = 0x80111270u;
    CastSpell(c, m);
    if (c.V0 == 0u) {
    c.V0 = 0x00000000u;
    goto L_Return;
    }
    c.V0 = 0x00000000u;
    c.RA = 0x80111280u;
    PerformTetraSpirit(c, m);
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28720), (ushort)(0x0000u));
    c.A0 = 0x00000003u;
    c.RA = 0x80111290u;
    LearnSpell(c, m);
    c.V0 = 0x00000001u;
    goto L_Return;
L_OutOfRange:
    c.V0 = 0x00000000u;
L_Return:
    c.RA = ___m.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
    return;
// These blocks use the step at 0x80138FD8, the timer at 0x80138FDA and the flag at 0x80137FD8.
// Step 0 sets the timer to 20 or 24, depending on which start was taken. Every later advance uses
// 24.
L_80111324:
    c.V0 = 0x80070000u;
    c.V0 = ___m.ReadU16(c.V0 + 13292);
    if (c.V0 != 0u) {
    c.V0 = 0x00002000u;
    } else {
    c.V0 = 0x00002000u;
    c.V1 = 0x80070000u;
    c.V1 = ___m.ReadU32(c.V1 + 12012);
    c.V0 = 0x00008000u;
    if (c.V1 != c.V0) {
    c.V0 = 0x00000000u;
    goto L_SoulReturn;
    }
    c.V0 = 0x00000000u;
    c.V1 = 0x80140000u;
    c.V1 = ___m.ReadU16(c.V1 - 28712);
    c.V0 = 0x00000018u;
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28710), (ushort)(c.V0));
    c.At = 0x80130000u;
    ___m.WriteU32(c.At + 32728, 0x00000000);
    c.V1 = c.V1 + 1;
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28712), (ushort)(c.V1));
    c.V0 = 0x00000000u;
    goto L_SoulReturn;
    }
    c.V1 = 0x80070000u;
    c.V1 = ___m.ReadU32(c.V1 + 12012);
    if (c.V1 != c.V0) {
    c.V0 = 0x00000000u;
    goto L_SoulReturn;
    }
    c.V0 = 0x00000000u;
    c.V0 = 0x00000014u;
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28710), (ushort)(c.V0));
    c.V0 = 0x80140000u;
    c.V0 = ___m.ReadU16(c.V0 - 28712);
    c.V1 = 0x00000001u;
    c.At = 0x80130000u;
    ___m.WriteU32(c.At + 32728, c.V1);
    c.V0 = c.V0 + 1;
    goto L_SoulStoreStep;
L_801113B8:
    if (c.A1 == c.A2) {goto L_SoulAdvance;}
L_SoulCountdown:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.V1 = 0x80140000u;
    c.V1 = c.V1 - 28710;
    c.V0 = ___m.ReadU16(c.V1);
    c.V0 = c.V0 - 1;
    ___m.WriteU16(((c.V1)), (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    if (c.V0 != 0u) {
    c.V0 = 0x00000000u;
    goto L_SoulReturn;
    }
    c.V0 = 0x00000000u;
    goto L_SoulResetStep;
L_801113EC:
    c.V0 = c.A1 & c.A3;
    if (c.V0 != c.A3) {goto L_SoulCountdown;}
    goto L_SoulAdvance;
L_80111400:
    if (c.A1 != c.T1) {goto L_SoulCountdown;}
    goto L_SoulAdvance;
L_80111410:
    c.V0 = c.A1 & c.V1;
    if (c.V0 != c.V1) {goto L_SoulCountdown;}
    goto L_SoulAdvance;
L_80111424:
    if (c.A1 != c.T0) {goto L_SoulCountdown;}
    goto L_SoulAdvance;
L_80111434:
    if (c.A1 != c.A2) {goto L_SoulCountdown;}
L_SoulAdvance:
    c.V0 = 0x80140000u;
    c.V0 = ___m.ReadU16(c.V0 - 28712);
    c.V1 = 0x00000018u;
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28710), (ushort)(c.V1));
    c.V0 = c.V0 + 1;
L_SoulStoreStep:
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28712), (ushort)(c.V0));
    c.V0 = 0x00000000u;
    goto L_SoulReturn;
L_80111464:
    c.V1 = 0x80140000u;
    c.V1 = c.V1 - 28710;
    c.V0 = ___m.ReadU16(c.V1);
    c.V0 = c.V0 - 1;
    ___m.WriteU16(((c.V1)), (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    // The cast is tried only while the timer is still running after this tick. When the timer hits
    // 0 the step resets and nothing is cast. The halfword at 13316 must be below 2.
    if (c.V0 != 0u) {
    c.V0 = 0x80070000u;
    c.V0 = ___m.ReadU32(c.V0 + 12012);
    c.V0 = c.V0 & 0xA0u;
    if (c.V0 == 0u) {
    c.V0 = 0x00000000u;
    goto L_SoulReturn;
    }
    c.V0 = 0x00000000u;
    c.V0 = 0x80070000u;
    c.V0 = ___m.ReadU16(c.V0 + 12134);
    c.V0 = c.V0 & 0x8000u;
    if (c.V0 != 0u) {
    c.V0 = 0x00000000u;
    goto L_SoulReturn;
    }
    c.V0 = 0x00000000u;
    c.V0 = 0x80070000u;
    c.V0 = ___m.ReadU16(c.V0 + 13316);
    c.V0 = c.V0 < 0x02u ? 1u : 0u;
    if (c.V0 == 0u) {
    c.V0 = 0x00000000u;
    goto L_SoulReturn;
    }
    c.V0 = 0x00000000u;
    c.A0 = 0x00000005u;
    c.RA = 0x801114D8u;
    CastSpell(c, m);
    if (c.V0 == 0u) {
    c.V0 = 0x00000000u;
    goto L_SoulReturn;
    }
    c.V0 = 0x00000000u;
    c.RA = 0x801114E8u;
    PerformSoulSteal(c, m);
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28712), (ushort)(0x0000u));
    c.A0 = 0x00000005u;
    c.RA = 0x801114F8u;
    LearnSpell(c, m);
    c.V0 = 0x00000001u;
    goto L_SoulReturn;
    }
L_SoulResetStep:
    c.At = 0x80140000u;
    ___m.WriteU16(((0x80140000u) - 28712), (ushort)(0x0000u));
    c.V0 = 0x00000000u;
L_SoulReturn:
    c.RA = ___m.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
}
#endif

#if false // Left out of the build (see README): needs CheckSoulStealInput_Impl, itself left out
// BEGIN FUNCTION: CheckSoulStealInput
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CheckSoulStealInput(CpuContext c, IMemory m) {
        // When the hook returns false, the whole check, including any timer tick, is skipped for
        // this call.
        if (!PreHook.Run((System.Action<CpuContext, IMemory>)QualityOfLife.EasySpellInput, (c), (m))) {
            return;
        }
        CheckSoulStealInput_Impl((c), (m));
    }
#endif
}

}
