using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled;
public static unsafe partial class SoTN_dra {

#if false // Left out of the build (see README): needs func_8011203C, which nothing defines
    /// <summary>
    /// Bat-form handler. The first part tracks a controller sequence: the step index at 0x80137FF4
    /// advances when the direction bits match what the table entry for that step expects, and the
    /// method returns V0 = 1 once the index reaches 7. The other table targets run per-state
    /// movement and mostly end at L_Finish.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void CheckWingSmashInput_dra_Impl(CpuContext c, IMemory m) { var p = (PSMemory)m;
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU32(c.V0 + 12008u); // lw v0, 12008(v0)
    c.T0 = 0x1000u; // ori t0, zero, 4096
    // Only the four direction bits (0xF000) take part in matching, so other buttons held at the
    // same time never break a step.
    c.V1 = c.V0 & 0xF000u; // andi v1, v0, 61440
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU16(c.V0 + 13292u); // lhu v0, 13292(v0)
    // When the halfword at 0x800733EC is zero, A1 and A2 trade the 0x8000 and 0x2000 bits, so the
    // same sequence is matched mirrored. A3 is 0x4000 either way.
    if (c.V0 == 0u) { c.A3 = 0x4000u; goto L_DirectionZero; }
    c.A3 = 0x4000u; // ori a3, zero, 16384
    c.A2 = 0x8000u; // ori a2, zero, 32768
    c.A1 = 0x2000u; // ori a1, zero, 8192
    goto L_ReadComboStep;
L_DirectionZero:
    c.A1 = 0x8000u; // ori a1, zero, 32768
    c.A2 = 0x2000u; // ori a2, zero, 8192
L_ReadComboStep:
    c.A0 = 0x80130000u; // (lui a0, 0x8013)
    c.A0 = p.ReadU32(c.A0 + 32756u); // lw a0, 32756(a0)
    // Steps of 8 or more skip the table lookup and go straight to the bit 0x40 check.
    c.V0 = (uint)((c.A0 < 0x8u) ? 1 : 0); // sltiu v0, a0, 8
    if (c.V0 == 0u) { c.V0 = c.A0 << 2; goto L_CheckComboDone; }
    c.V0 = c.A0 << 2; // sll v0, a0, 2
    c.At = 0x800E0000u; // (lui at, 0x800E)
    c.At = c.At + c.V0;
    c.V0 = p.ReadU32(c.At + 6656u); // lw v0, 6656(at)
    // A table target with no label here runs through the dispatcher, and its result is what this
    // method returns.
    switch (c.V0) { // jr v0
        case 0x801169FCu: goto L_801169FC;
        case 0x80116A0Cu: goto L_80116A0C;
        case 0x80116A20u: goto L_80116A20;
        case 0x80116A30u: goto L_80116A30;
        case 0x80116A44u: goto L_80116A44;
        case 0x80116A54u: goto L_80116A54;
        case 0x80116A68u: goto L_80116A68;
        case 0x80116A98u: goto L_80116A98;
        case 0x80116D00u: goto L_80116D00;
        case 0x80116ED0u: goto L_80116ED0;
        case 0x80116F54u: goto L_80116F54;
        case 0x80117340u: goto L_80117340;
        case 0x8011764Cu: goto L_8011764C;
        case 0x801176B4u: goto L_801176B4;
        default: Dispatcher.Call(c, m, c.V0); return;
    }
L_801169FC:
    if (c.V1 != c.T0) { goto L_80116A98; }
    goto L_ComboMatched;
L_80116A0C:
    c.V0 = c.A1 + c.T0;
    if (c.V1 != c.V0) { goto L_80116A98; }
    goto L_ComboMatched;
L_80116A20:
    if (c.V1 != c.A1) { goto L_80116A98; }
    goto L_ComboMatched;
L_80116A30:
    c.V0 = c.A3 + c.A1;
    if (c.V1 != c.V0) { goto L_80116A98; }
    goto L_ComboMatched;
L_80116A44:
    if (c.V1 != c.A3) { goto L_80116A98; }
    goto L_ComboMatched;
L_80116A54:
    c.V0 = c.A3 + c.A2;
    if (c.V1 != c.V0) { goto L_80116A98; }
    goto L_ComboMatched;
L_80116A68:
    if (c.V1 != c.A2) { goto L_80116A98; }
L_ComboMatched:
    c.V0 = 0x80130000u; // (lui v0, 0x8013)
    // A match reloads the 20-call window at 0x80137FF8 and moves to the next step.
    c.V0 = p.ReadU32(c.V0 + 32756u); // lw v0, 32756(v0)
    c.V1 = 0x14u; // ori v1, zero, 20
    c.At = 0x80130000u; // (lui at, 0x8013)
    p.WriteU32(c.At + 32760u, c.V1); // sw v1, 32760(at)
    c.V0 = c.V0 + 1u;
    c.At = 0x80130000u; // (lui at, 0x8013)
    p.WriteU32(c.At + 32756u, c.V0); // sw v0, 32756(at)
    goto L_CheckComboDone;
L_80116A98:
    c.V0 = 0x80130000u; // (lui v0, 0x8013)
    // A miss only takes one tick off the window. The step is cleared only when the window reaches
    // zero, so after a match 19 misses in a row are tolerated and the 20th resets.
    c.V0 = p.ReadU32(c.V0 + 32760u); // lw v0, 32760(v0)
    c.V0 = c.V0 - 1u;
    c.At = 0x80130000u; // (lui at, 0x8013)
    p.WriteU32(c.At + 32760u, c.V0); // sw v0, 32760(at)
    if (c.V0 != 0u) { goto L_CheckComboDone; }
    c.At = 0x80130000u; // (lui at, 0x8013)
    p.WriteU32(c.At + 32756u, 0u); // sw zero, 32756(at)
L_CheckComboDone:
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU32(c.V0 + 12008u); // lw v0, 12008(v0)
    // Unless bit 0x40 of 0x80072EE8 is held, any step other than 7 is dropped. The sequence must
    // be entered with that bit down, while a completed one survives its release.
    c.V0 = c.V0 & 0x40u; // andi v0, v0, 64
    if (c.V0 != 0u) { goto L_ComboResult; }
    c.V1 = 0x80130000u; // (lui v1, 0x8013)
    c.V1 = p.ReadU32(c.V1 + 32756u); // lw v1, 32756(v1)
    c.V0 = 0x7u; // ori v0, zero, 7
    if (c.V1 == c.V0) { goto L_ComboResult; }
    c.At = 0x80130000u; // (lui at, 0x8013)
    p.WriteU32(c.At + 32756u, 0u); // sw zero, 32756(at)
L_ComboResult:
    c.V0 = 0x80130000u; // (lui v0, 0x8013)
    c.V0 = p.ReadU32(c.V0 + 32756u); // lw v0, 32756(v0)
    // V0 becomes 1 only when the step is 7: the xor gives 0, and 0 < 1.
    c.V0 = c.V0 ^ 7u;
    c.V0 = (uint)((c.V0 < 1u) ? 1 : 0); // sltiu v0, v0, 1
    return;
L_80116D00:
    c.V1 = 0x80070000u; // (lui v1, 0x8007)
    // The halfword at 0x80073FBE equal to 0x22 takes the path through func_8011203C. Any other
    // value takes the counted path at L_CheckTransformCount.
    c.V1 = p.ReadU16(c.V1 + 16318u); // lhu v1, 16318(v1)
    c.V0 = 0x22u; // ori v0, zero, 34
    c.At = 0x80130000u; // (lui at, 0x8013)
    p.WriteU32(c.At + 32756u, 0u); // sw zero, 32756(at)
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13302u, (ushort)0); // sh zero, 13302(at)
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 12136u, (ushort)0); // sh zero, 12136(at)
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 12134u, (ushort)0); // sh zero, 12134(at)
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 12132u, (ushort)0); // sh zero, 12132(at)
    c.V0 = 0xDu; // ori v0, zero, 13
    if (c.V1 != 0x22u) { goto L_CheckTransformCount; }
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13356u, (ushort)c.V0); // sh v0, 13356(at)
    c.V0 = 0x6u; // ori v0, zero, 6
    c.At = 0x800B0000u; // (lui at, 0x800B)
    p.WriteU16(c.At - 602u, (ushort)c.V0); // sh v0, -602(at)
    c.V0 = 0xCAu; // ori v0, zero, 202
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13362u, (ushort)0); // sh zero, 13362(at)
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU8(c.At + 13444u, (byte)c.V0); // sb v0, 13444(at)
    c.RA = 0x80116D6Cu;
    func_8011203C(c, m);
    if (c.V0 != 0u) { goto L_StartSmash; }
    goto L_Return;
L_CheckTransformCount:
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    // The counter at 0x80072F86 makes factory 0x20002C spawn once. It is created only while the
    // counter is zero, and the counter is bumped only if creation returned nonzero. A failed
    // creation returns without slowing down, so it is tried again on the next call.
    c.V0 = p.ReadU16(c.V0 + 12166u); // lhu v0, 12166(v0)
    c.A1 = 0x200000u; // lui a1, 0x20
    if (c.V0 != 0u) { goto L_SlowDown; }
    c.A0 = 0x80070000u; // (lui a0, 0x8007)
    c.A0 = p.ReadU32(c.A0 - 15432u); // lw a0, -15432(a0)
    c.A1 = c.A1 | 0x2Cu; // ori a1, a1, 44
    c.A2 = 0x0u; // ori a2, zero, 0
    c.RA = 0x80116DA4u;
    CreateEntFactoryFromEntity_dra(c, m);
    if (c.V0 == 0u) { goto L_Return; }
    c.RA = 0x80116DB4u;
    func_8010FAF4_dra(c, m);
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU16(c.V0 + 12166u); // lhu v0, 12166(v0)
    c.V0 = c.V0 + 1u;
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 12166u, (ushort)c.V0); // sh v0, 12166(at)
L_SlowDown:
    c.A0 = 0x480u; // ori a0, zero, 1152
    c.RA = 0x80116DD4u;
    DecelerateX_dra(c, m);
    c.A0 = 0x480u; // ori a0, zero, 1152
    c.RA = 0x80116DDCu;
    DecelerateY_dra(c, m);
    // Clamps vertical speed at 0x800733E4 to ±0x14000: above 0x14000 it stores 0x14000, below
    // -0x14000 it stores 0xFFFEC000 (-0x14000). Example: 0x20000 becomes 0x14000, while 0x10000 is
    // left alone.
    c.A0 = 0x10000u; // lui a0, 0x1
    c.V1 = 0x80070000u; // (lui v1, 0x8007)
    c.V1 = p.ReadU32(c.V1 + 13284u); // lw v1, 13284(v1)
    c.A0 = c.A0 | 0x4000u; // ori a0, a0, 16384
    c.V0 = c.V1;
    if ((int)c.V1 < 0) { c.V0 = 0u - c.V0; }
    c.V0 = (uint)(((int)c.A0 < (int)c.V0) ? 1 : 0); // slt v0, a0, v0
    if (c.V0 == 0u) { goto L_SetSmashAnim; }
    c.V0 = 0xFFFE0000u;
    if ((int)c.V1 <= 0) { goto L_ClampNegative; }
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU32(c.At + 13284u, c.A0); // sw a0, 13284(at)
    goto L_SetSmashAnim;
L_ClampNegative:
    c.V0 = c.V0 | 0xC000u; // ori v0, v0, 49152
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU32(c.At + 13284u, c.V0); // sw v0, 13284(at)
L_SetSmashAnim:
    c.A0 = 0xCAu; // ori a0, zero, 202
    c.RA = 0x80116E30u;
    SetPlayerAnim(c, m);
    c.V0 = 0x810Du;
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13294u, (ushort)c.V0); // sh v0, 13294(at)
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU16(c.V0 + 13358u); // lhu v0, 13358(v0)
    c.A0 = 0x800B0000u; // (lui a0, 0x800B)
    c.A0 = c.A0 - 602u;
    p.WriteU16(c.A0, (ushort)c.V0); // sh v0, 0(a0)
    c.V1 = 0x80070000u; // (lui v1, 0x8007)
    // A counter of 1 returns with V0 = 2 without starting. A counter of 2 resets the fields at
    // 0x8007342C, 0x80073432 and 0x800AFDA6 and returns. Any other value starts the smash.
    c.V1 = p.ReadU16(c.V1 + 12166u); // lhu v1, 12166(v1)
    c.V0 = 0x1u; // ori v0, zero, 1
    if (c.V1 == c.V0) { c.V0 = 0x2u; goto L_Return; }
    c.V0 = 0x2u; // ori v0, zero, 2
    if (c.V1 != c.V0) { goto L_StartSmash; }
    c.V0 = 0xDu; // ori v0, zero, 13
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13356u, (ushort)c.V0); // sh v0, 13356(at)
    c.V0 = 0x6u; // ori v0, zero, 6
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13362u, (ushort)0); // sh zero, 13362(at)
    p.WriteU16(c.A0, (ushort)c.V0); // sh v0, 0(a0)
    goto L_Return;
L_StartSmash:
    c.A0 = 0xC3u; // ori a0, zero, 195
    c.RA = 0x80116E94u;
    SetPlayerAnim(c, m);
    c.V0 = 0x1u; // ori v0, zero, 1
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13354u, (ushort)c.V0); // sh v0, 13354(at)
    c.V0 = 0x2u; // ori v0, zero, 2
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13352u, (ushort)c.V0); // sh v0, 13352(at)
    c.V0 = 0x8100u;
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13294u, (ushort)c.V0); // sh v0, 13294(at)
    c.RA = 0x80116EC0u;
    CheckMoveDirection_dra(c, m);
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU16(c.V0 + 13318u); // lhu v0, 13318(v0)
    c.V0 = c.V0 + 1u;
    goto L_StoreStep;
L_80116ED0:
    if (c.S0 == 0u) { goto L_Hover; }
    c.V0 = 0xC3u; // ori v0, zero, 195
    if (c.S1 != 0u) { goto L_Hover; }
    c.V1 = 0x80070000u; // (lui v1, 0x8007)
    c.V1 = p.ReadU8(c.V1 + 13444u); // lbu v1, 13444(v1)
    if (c.V1 != c.V0) { c.V1 = 0xAAAA0000u; goto L_AdvanceStep; }
    c.V1 = 0xAAAA0000u; // lui v1, 0xAAAA
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU16(c.V0 + 13352u); // lhu v0, 13352(v0)
    c.V1 = c.V1 | 0xAAABu; // ori v1, v1, 43691
    // Divides the halfword at 0x80073428 by 3 as a multiply by 0xAAAAAAAB, taking the high word
    // and shifting right 1. Example: 8 gives a high word of 5, and 5 >> 1 = 2, which is 8/3
    // truncated.
    ulong stepProduct = (ulong)c.V0 * (ulong)c.V1;
    c.LO = (uint)stepProduct;
    c.HI = (uint)(stepProduct >> 32);
    c.V0 = c.HI; // mfhi v0
    c.V0 = c.V0 >> 1; // srl v0, v0, 1
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13352u, (ushort)c.V0); // sh v0, 13352(at)
L_AdvanceStep:
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU16(c.V0 + 13318u); // lhu v0, 13318(v0)
    c.V0 = c.V0 + 1u;
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13318u, (ushort)c.V0); // sh v0, 13318(at)
    goto L_80116F54;
L_Hover:
    c.A0 = 0x0u; // ori a0, zero, 0
    c.RA = 0x80116F3Cu;
    func_8011690C_dra(c, m);
    c.A0 = 0x1200u; // ori a0, zero, 4608
    c.RA = 0x80116F44u;
    DecelerateX_dra(c, m);
    c.A0 = 0x1200u; // ori a0, zero, 4608
    c.RA = 0x80116F4Cu;
    DecelerateY_dra(c, m);
    goto L_Finish;
L_80116F54:
    c.V0 = 0x4000u; // ori v0, zero, 16384
    if (c.S1 != 0u) { c.S0 = 0u; }
    if (c.S0 == c.V0) { c.V0 = (uint)((c.S0 < 0x4001u) ? 1 : 0); goto L_Dir4000; }
    c.V0 = (uint)((c.S0 < 0x4001u) ? 1 : 0); // sltiu v0, s0, 16385
    if (c.V0 == 0u) { c.V0 = 0x1000u; goto L_DirAbove4000; }
    c.V0 = 0x1000u; // ori v0, zero, 4096
    if (c.S0 == c.V0) { c.V0 = (uint)((c.S0 < 0x1001u) ? 1 : 0); goto L_Dir1000; }
    c.V0 = (uint)((c.S0 < 0x1001u) ? 1 : 0); // sltiu v0, s0, 4097
    if (c.V0 != 0u) { c.V0 = 0x2000u; goto L_DirOther; }
    c.V0 = 0x2000u; // ori v0, zero, 8192
    if (c.S0 == c.V0) { c.V0 = 0x3000u; goto L_Dir2000; }
    c.V0 = 0x3000u; // ori v0, zero, 12288
    if (c.S0 == c.V0) { c.V0 = 0xC2u; goto L_Dir3000; }
    c.V0 = 0xC2u; // ori v0, zero, 194
    goto L_DirOther;
L_DirAbove4000:
    c.V0 = 0x8000u; // ori v0, zero, 32768
    if (c.S0 == c.V0) { c.V0 = (uint)((c.V0 < c.S0) ? 1 : 0); goto L_Dir8000; }
    c.V0 = (uint)((c.V0 < c.S0) ? 1 : 0);
    if (c.V0 != 0u) { c.V0 = 0x9000u; goto L_DirAbove8000; }
    c.V0 = 0x9000u; // ori v0, zero, 36864
    c.V0 = 0x6000u; // ori v0, zero, 24576
    if (c.S0 != c.V0) { goto L_DirOther; }
    goto L_Dir6000;
L_DirAbove8000:
    if (c.S0 == c.V0) { c.V0 = 0xC000u; goto L_Dir9000; }
    c.V0 = 0xC000u; // ori v0, zero, 49152
    if (c.S0 == c.V0) { goto L_DirC000; }
L_DirOther:
    c.A0 = 0xC3u; // ori a0, zero, 195
    c.RA = 0x80116FD8u;
    SetPlayerAnim(c, m);
    c.V0 = 0x1u; // ori v0, zero, 1
    goto L_StoreStep;
L_Dir1000:
    c.A0 = 0xFFFE0000u;
    c.A0 = c.A0 | 0xC000u;
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU32(c.V0 + 13284u); // lw v0, 13284(v0)
    c.V1 = 0xC2u; // ori v1, zero, 194
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU8(c.At + 13444u, (byte)c.V1); // sb v1, 13444(at)
    c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0); // slt v0, v0, a0
    if (c.V0 == 0u) { goto L_Dir1000Store; }
    c.A0 = 0x1200u; // ori a0, zero, 4608
    c.RA = 0x80117010u;
    DecelerateY_dra(c, m);
    c.A0 = 0xFFFFFF80u;
    goto L_ApplyDriftX;
L_Dir1000Store:
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU32(c.At + 13284u, c.A0); // sw a0, 13284(at)
    c.A0 = 0xFFFFFF80u;
    goto L_ApplyDriftX;
L_Dir4000:
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU32(c.V0 + 12064u); // lw v0, 12064(v0)
    c.V0 = c.V0 & 0x1u; // andi v0, v0, 1
    // Pad bit 0 picks animation byte 0xC4 when set and 0xC5 when clear.
    c.V0 = (c.V0 != 0u) ? 0xC4u : 0xC5u;
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU8(c.At + 13444u, (byte)c.V0); // sb v0, 13444(at)
    c.V1 = 0x10000u; // lui v1, 0x1
    c.A0 = 0x80070000u; // (lui a0, 0x8007)
    c.A0 = c.A0 + 13284u;
    c.V0 = p.ReadU32(c.A0); // lw v0, 0(a0)
    c.V1 = c.V1 | 0x4000u; // ori v1, v1, 16384
    c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0); // slt v0, v1, v0
    if (c.V0 == 0u) { goto L_Dir4000Store; }
    c.A0 = 0x1200u; // ori a0, zero, 4608
    c.RA = 0x80117074u;
    DecelerateY_dra(c, m);
    c.A0 = 0x0u; // ori a0, zero, 0
    goto L_ApplyDriftX;
L_Dir4000Store:
    p.WriteU32(c.A0, c.V1); // sw v1, 0(a0)
    c.A0 = 0x0u; // ori a0, zero, 0
L_ApplyDriftX:
    c.RA = 0x8011708Cu;
    func_8011690C_dra(c, m);
    c.A0 = 0x1200u; // ori a0, zero, 4608
    c.RA = 0x80117094u;
    DecelerateX_dra(c, m);
    goto L_Finish;
L_Dir2000:
    c.V0 = 0xC2u; // ori v0, zero, 194
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU8(c.At + 13444u, (byte)c.V0); // sb v0, 13444(at)
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13292u, (ushort)0); // sh zero, 13292(at)
    c.A0 = 0x180u; // ori a0, zero, 384
    c.RA = 0x801170B8u;
    func_8011690C_dra(c, m);
    c.V1 = 0x10000u; // lui v1, 0x1
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU32(c.V0 + 13280u); // lw v0, 13280(v0)
    c.V1 = c.V1 | 0x4000u; // ori v1, v1, 16384
    c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0); // slt v0, v1, v0
    if (c.V0 != 0u) { goto L_SlowX; }
    goto L_StoreSpeedX;
L_Dir8000:
    c.V0 = 0xC2u; // ori v0, zero, 194
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU8(c.At + 13444u, (byte)c.V0); // sb v0, 13444(at)
    c.V0 = 0x1u; // ori v0, zero, 1
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13292u, (ushort)c.V0); // sh v0, 13292(at)
    c.A0 = 0x180u; // ori a0, zero, 384
    c.RA = 0x801170FCu;
    func_8011690C_dra(c, m);
    c.V1 = 0xFFFE0000u;
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU32(c.V0 + 13280u); // lw v0, 13280(v0)
    c.V1 = c.V1 | 0xC000u; // ori v1, v1, 49152
    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0); // slt v0, v0, v1
    if (c.V0 == 0u) { goto L_StoreSpeedX; }
L_SlowX:
    c.A0 = 0x1200u; // ori a0, zero, 4608
    c.RA = 0x80117120u;
    DecelerateX_dra(c, m);
    goto L_SlowY;
L_StoreSpeedX:
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU32(c.At + 13280u, c.V1); // sw v1, 13280(at)
L_SlowY:
    c.A0 = 0x1200u; // ori a0, zero, 4608
    c.RA = 0x80117138u;
    DecelerateY_dra(c, m);
    c.V0 = 0x80140000u; // (lui v0, 0x8014)
    c.V0 = p.ReadU32(c.V0 - 32768u); // lw v0, -32768(v0)
    // S3 = 1 is stored into 0x80138000 at L_Finish. Sound 0x64E therefore plays only while that
    // word was still zero on entry, not on every call.
    c.S3 = 0x1u;
    if (c.V0 != 0u) { goto L_Finish; }
    c.A0 = 0x64Eu; // ori a0, zero, 1614
    c.RA = 0x80117154u;
    PlaySfx(c, m);
    goto L_Finish;
L_Dir3000:
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU8(c.At + 13444u, (byte)c.V0); // sb v0, 13444(at)
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13292u, (ushort)0); // sh zero, 13292(at)
    c.A0 = 0x80u; // ori a0, zero, 128
    c.RA = 0x80117174u;
    func_8011690C_dra(c, m);
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU32(c.V0 + 13280u); // lw v0, 13280(v0)
    // Diagonal branches cap horizontal speed at 0xE000 in magnitude (0xFFFF2000 is -0xE000). A
    // speed already past the cap decays by 0xC00 instead of being cut.
    c.V1 = 0xE000u; // ori v1, zero, 57344
    c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0); // slt v0, v1, v0
    if (c.V0 == 0u) { goto L_DiagStoreX; }
L_DiagSlowX:
    Poll(c, m);
    c.A0 = 0xC00u; // ori a0, zero, 3072
    c.RA = 0x80117194u;
    DecelerateX_dra(c, m);
    c.V1 = 0xFFFF0000u;
    goto L_DiagClampY;
L_DiagStoreX:
    Poll(c, m);
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU32(c.At + 13280u, c.V1); // sw v1, 13280(at)
    c.V1 = 0xFFFF0000u;
L_DiagClampY:
    c.A0 = 0x80070000u; // (lui a0, 0x8007)
    c.A0 = c.A0 + 13284u;
    c.V0 = p.ReadU32(c.A0); // lw v0, 0(a0)
    c.V1 = c.V1 | 0x2000u; // ori v1, v1, 8192
    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0); // slt v0, v0, v1
    if (c.V0 != 0u) { goto L_SlowYDiag; }
    p.WriteU32(c.A0, c.V1); // sw v1, 0(a0)
    goto L_Finish;
L_Dir9000:
    c.V0 = 0xC2u; // ori v0, zero, 194
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU8(c.At + 13444u, (byte)c.V0); // sb v0, 13444(at)
    c.V0 = 0x1u; // ori v0, zero, 1
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13292u, (ushort)c.V0); // sh v0, 13292(at)
    c.A0 = 0x80u; // ori a0, zero, 128
    c.RA = 0x801171ECu;
    func_8011690C_dra(c, m);
    c.V1 = 0xFFFF0000u;
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU32(c.V0 + 13280u); // lw v0, 13280(v0)
    c.V1 = c.V1 | 0x2000u; // ori v1, v1, 8192
    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0); // slt v0, v0, v1
    // With V1 = 0xFFFF2000, the shared L_DiagStoreX writes -0xE000 here, where L_Dir3000 writes
    // 0xE000.
    if (c.V0 != 0u) { goto L_DiagSlowX; }
    goto L_DiagStoreX;
L_Dir6000:
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU32(c.V0 + 12064u); // lw v0, 12064(v0)
    c.V0 = c.V0 & 0x1u; // andi v0, v0, 1
    c.V0 = (c.V0 != 0u) ? 0xC4u : 0xC5u;
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU8(c.At + 13444u, (byte)c.V0); // sb v0, 13444(at)
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13292u, (ushort)0); // sh zero, 13292(at)
    c.A0 = 0x0u; // ori a0, zero, 0
    c.RA = 0x80117244u;
    func_8011690C_dra(c, m);
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU32(c.V0 + 13280u); // lw v0, 13280(v0)
    c.V1 = 0xE000u; // ori v1, zero, 57344
    c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0); // slt v0, v1, v0
    if (c.V0 == 0u) { goto L_Dir6000StoreX; }
    c.A0 = 0xC00u; // ori a0, zero, 3072
    c.RA = 0x80117264u;
    DecelerateX_dra(c, m);
    c.V1 = 0x10000u; // lui v1, 0x1
    goto L_Dir6000ClampY;
L_Dir6000StoreX:
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU32(c.At + 13280u, c.V1); // sw v1, 13280(at)
    c.V1 = 0x10000u; // lui v1, 0x1
L_Dir6000ClampY:
    c.A0 = 0x80070000u; // (lui a0, 0x8007)
    c.A0 = c.A0 + 13284u;
    c.V0 = p.ReadU32(c.A0); // lw v0, 0(a0)
    // For 0x6000 and 0xC000 the vertical cap is 0x1C000, while 0x3000 and 0x9000 use -0xE000.
    c.V1 = c.V1 | 0xC000u; // ori v1, v1, 49152
    c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0); // slt v0, v1, v0
    if (c.V0 != 0u) { goto L_SlowYDiag; }
    p.WriteU32(c.A0, c.V1); // sw v1, 0(a0)
    goto L_Finish;
L_DirC000:
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU32(c.V0 + 12064u); // lw v0, 12064(v0)
    c.V0 = c.V0 & 0x1u; // andi v0, v0, 1
    c.V0 = (c.V0 != 0u) ? 0xC4u : 0xC5u;
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU8(c.At + 13444u, (byte)c.V0); // sb v0, 13444(at)
    c.V0 = 0x1u; // ori v0, zero, 1
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13292u, (ushort)c.V0); // sh v0, 13292(at)
    c.A0 = 0x0u; // ori a0, zero, 0
    c.RA = 0x801172D4u;
    func_8011690C_dra(c, m);
    c.V1 = 0xFFFF0000u;
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU32(c.V0 + 13280u); // lw v0, 13280(v0)
    c.V1 = c.V1 | 0x2000u; // ori v1, v1, 8192
    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0); // slt v0, v0, v1
    if (c.V0 == 0u) { goto L_DirC000StoreX; }
    c.A0 = 0xC00u; // ori a0, zero, 3072
    c.RA = 0x801172F8u;
    DecelerateX_dra(c, m);
    c.V1 = 0x10000u; // lui v1, 0x1
    goto L_DirC000ClampY;
L_DirC000StoreX:
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU32(c.At + 13280u, c.V1); // sw v1, 13280(at)
    c.V1 = 0x10000u; // lui v1, 0x1
L_DirC000ClampY:
    c.A0 = 0x80070000u; // (lui a0, 0x8007)
    c.A0 = c.A0 + 13284u;
    c.V0 = p.ReadU32(c.A0); // lw v0, 0(a0)
    c.V1 = c.V1 | 0xC000u; // ori v1, v1, 49152
    c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0); // slt v0, v1, v0
    if (c.V0 == 0u) { goto L_StoreSpeedY; }
L_SlowYDiag:
    c.A0 = 0xC00u; // ori a0, zero, 3072
    c.RA = 0x80117330u;
    DecelerateY_dra(c, m);
    goto L_Finish;
L_StoreSpeedY:
    p.WriteU32(c.A0, c.V1); // sw v1, 0(a0)
    goto L_Finish;
L_80117340:
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU16(c.V0 + 13292u); // lhu v0, 13292(v0)
    if (c.V0 != 0u) { goto L_CheckPadBit8; }
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU32(c.V0 + 12064u); // lw v0, 12064(v0)
    c.V0 = c.V0 & 0x4u; // andi v0, v0, 4
    if (c.V0 != 0u) { c.V0 = 0x8u; goto L_EndBatForm; }
    c.V0 = 0x8u; // ori v0, zero, 8
    goto L_CountDown;
L_CheckPadBit8:
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU32(c.V0 + 12064u); // lw v0, 12064(v0)
    c.V0 = c.V0 & 0x8u; // andi v0, v0, 8
    if (c.V0 == 0u) { c.V0 = 0x8u; goto L_CountDown; }
    c.V0 = 0x8u; // ori v0, zero, 8
L_EndBatForm:
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU32(c.At + 12012u, c.V0); // sw v0, 12012(at)
    c.RA = 0x8011739Cu;
    BatFormFinished_dra(c, m);
    c.A0 = 0x2u; // ori a0, zero, 2
    c.RA = 0x801173A4u;
    func_80102CD8(c, m);
    c.A0 = 0x644u; // ori a0, zero, 1604
    c.RA = 0x801173ACu;
    PlaySfx(c, m);
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU32(c.At + 13280u, 0u); // sw zero, 13280(at)
    c.V0 = 0x20u; // ori v0, zero, 32
    goto L_SetTimers;
L_CountDown:
    c.V0 = 0x80130000u; // (lui v0, 0x8013)
    // The word at 0x80137FFC drops by one on every call through here, and reaching zero ends the
    // form.
    c.V0 = p.ReadU32(c.V0 + 32764u); // lw v0, 32764(v0)
    c.V0 = c.V0 - 1u;
    c.At = 0x80130000u; // (lui at, 0x8013)
    p.WriteU32(c.At + 32764u, c.V0); // sw v0, 32764(at)
    // S1 is taken before the branch because L_Fly tests it.
    c.S1 = c.S0 & 0x1000u; // andi s1, s0, 4096
    if (c.V0 != 0u) { goto L_Fly; }
    c.V0 = 0x8u; // ori v0, zero, 8
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU32(c.At + 12012u, c.V0); // sw v0, 12012(at)
    c.RA = 0x801173F0u;
    BatFormFinished_dra(c, m);
    c.V0 = 0x20u; // ori v0, zero, 32
L_SetTimers:
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU32(c.At + 12028u, c.V0); // sw v0, 12028(at)
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU32(c.At + 12020u, 0u); // sw zero, 12020(at)
    goto L_Finish;
L_Fly:
    c.A0 = 0x80u; // ori a0, zero, 128
    // Bit 0x1000 of S0 lowers vertical speed by 0x2000 per call and bit 0x4000 raises it by the
    // same amount. With neither bit set, vertical speed decays by 0x2000.
    if (c.S1 == 0u) { goto L_CheckPadDown; }
    c.V1 = 0x80070000u; // (lui v1, 0x8007)
    c.V1 = c.V1 + 13284u;
    c.V0 = p.ReadU32(c.V1); // lw v0, 0(v1)
    c.V0 = c.V0 - 8192u;
    p.WriteU32(c.V1, c.V0); // sw v0, 0(v1)
    c.RA = 0x80117430u;
    func_8011690C_dra(c, m);
L_CheckPadDown:
    c.V0 = c.S0 & 0x4000u; // andi v0, s0, 16384
    if (c.V0 == 0u) { goto L_CheckVerticalPad; }
    c.V1 = 0x80070000u; // (lui v1, 0x8007)
    c.V1 = c.V1 + 13284u;
    c.V0 = p.ReadU32(c.V1); // lw v0, 0(v1)
    c.V0 = c.V0 + 8192u;
    p.WriteU32(c.V1, c.V0); // sw v0, 0(v1)
L_CheckVerticalPad:
    c.V0 = c.S0 & 0x5000u; // andi v0, s0, 20480
    if (c.S1 != 0u) { goto L_CheckDecelerateY; }
    c.A0 = 0x180u; // ori a0, zero, 384
    c.RA = 0x80117464u;
    func_8011690C_dra(c, m);
    c.V0 = c.S0 & 0x5000u; // andi v0, s0, 20480
L_CheckDecelerateY:
    if (c.V0 != 0u) { goto L_CheckPadFlags; }
    c.A0 = 0x2000u; // ori a0, zero, 8192
    c.RA = 0x80117478u;
    DecelerateY_dra(c, m);
L_CheckPadFlags:
    c.V1 = 0x80070000u; // (lui v1, 0x8007)
    c.V1 = p.ReadU32(c.V1 + 12064u); // lw v1, 12064(v1)
    // Bits 0x800 and 0x8000 of 0x80072F20 set vertical speed to 0x60000 and 0xFFFA0000 (-0x60000).
    // Each does so only when its partner bit (0x400 or 0x4000) disagrees with 0x800733EC: a zero
    // halfword needs the partner clear, a nonzero one needs it set.
    c.V0 = c.V1 & 0x800u; // andi v0, v1, 2048
    if (c.V0 == 0u) { c.V0 = c.V1 & 0x8000u; goto L_CheckPad8000; }
    c.V0 = c.V1 & 0x8000u; // andi v0, v1, 32768
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU16(c.V0 + 13292u); // lhu v0, 13292(v0)
    if (c.V0 != 0u) { goto L_Pad800Turned; }
    c.V0 = c.V1 & 0x400u; // andi v0, v1, 1024
    if (c.V0 != 0u) { c.V0 = 0x60000u; goto L_ReadPadAgain; }
    c.V0 = 0x60000u;
    goto L_StoreSpeedYMax;
L_Pad800Turned:
    c.V0 = c.V1 & 0x400u; // andi v0, v1, 1024
    if (c.V0 != 0u) { c.V0 = 0x60000u; goto L_StoreSpeedYMax; }
    c.V0 = 0x60000u;
    c.V0 = c.V1 & 0x8000u; // andi v0, v1, 32768
    goto L_CheckPad8000;
L_StoreSpeedYMax:
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU32(c.At + 13284u, c.V0); // sw v0, 13284(at)
L_ReadPadAgain:
    c.V1 = 0x80070000u; // (lui v1, 0x8007)
    c.V1 = p.ReadU32(c.V1 + 12064u); // lw v1, 12064(v1)
    c.V0 = c.V1 & 0x8000u; // andi v0, v1, 32768
L_CheckPad8000:
    if (c.V0 == 0u) { goto L_ClampSpeedY; }
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU16(c.V0 + 13292u); // lhu v0, 13292(v0)
    if (c.V0 != 0u) { goto L_Pad8000Turned; }
    c.V0 = c.V1 & 0x4000u; // andi v0, v1, 16384
    if (c.V0 != 0u) { c.V0 = 0xFFFA0000u; goto L_ClampSpeedY; }
    c.V0 = 0xFFFA0000u;
    goto L_StoreSpeedYMin;
L_Pad8000Turned:
    c.V0 = c.V1 & 0x4000u; // andi v0, v1, 16384
    if (c.V0 != 0u) { c.V0 = 0xFFFA0000u; goto L_StoreSpeedYMin; }
    c.V0 = 0xFFFA0000u;
    goto L_ClampSpeedY;
L_StoreSpeedYMin:
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU32(c.At + 13284u, c.V0); // sw v0, 13284(at)
L_ClampSpeedY:
    c.V1 = 0x80070000u; // (lui v1, 0x8007)
    c.V1 = c.V1 + 13284u;
    c.V0 = p.ReadU32(c.V1); // lw v0, 0(v1)
    c.A0 = 0xFFFA0000u;
    c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0); // slt v0, v0, a0
    if (c.V0 == 0u) { goto L_ClampSpeedYUpper; }
    p.WriteU32(c.V1, c.A0); // sw a0, 0(v1)
L_ClampSpeedYUpper:
    c.V0 = p.ReadU32(c.V1); // lw v0, 0(v1)
    c.A0 = 0x60000u; // lui a0, 0x6
    c.V0 = (uint)(((int)c.A0 < (int)c.V0) ? 1 : 0); // slt v0, a0, v0
    if (c.V0 == 0u) { c.V0 = 0xAAAA0000u; goto L_CheckFrameTrail; }
    c.V0 = 0xAAAA0000u; // lui v0, 0xAAAA
    p.WriteU32(c.V1, c.A0); // sw a0, 0(v1)
L_CheckFrameTrail:
    c.A0 = 0x80040000u; // (lui a0, 0x8004)
    // Trail factory 0x41 spawns only when the counter at 0x8003C8C4 is a multiple of 3, checked as
    // x - 3*(x/3) == 0. Example: 9 gives 3*3 = 9 and spawns, while 10 gives 3*3 = 9 ≠ 10 and
    // skips.
    c.A0 = p.ReadU32(c.A0 - 14140u); // lw a0, -14140(a0)
    c.V0 = c.V0 | 0xAAABu; // ori v0, v0, 43691
    ulong frameProduct = (ulong)c.A0 * (ulong)c.V0;
    c.LO = (uint)frameProduct;
    c.HI = (uint)(frameProduct >> 32);
    c.V1 = c.HI; // mfhi v1
    c.V1 = c.V1 >> 1; // srl v1, v1, 1
    c.V0 = c.V1 << 1; // sll v0, v1, 1
    c.V0 = c.V0 + c.V1;
    c.A1 = 0x41u; // ori a1, zero, 65
    if (c.A0 != c.V0) { goto L_Finish; }
    c.A0 = 0x80070000u; // (lui a0, 0x8007)
    c.A0 = p.ReadU32(c.A0 - 15432u); // lw a0, -15432(a0)
    c.A2 = 0x0u; // ori a2, zero, 0
    c.RA = 0x80117580u;
    CreateEntFactoryFromEntity_dra(c, m);
    c.S0 = 0x80070000u; // (lui s0, 0x8007)
    c.S0 = c.S0 + 12064u;
    c.V0 = p.ReadU32(c.S0); // lw v0, 0(s0)
    c.V0 = c.V0 & 0x1u; // andi v0, v0, 1
    c.A1 = 0x90000u; // lui a1, 0x9
    if (c.V0 == 0u) { goto L_CheckSecondTrail; }
    c.A0 = 0x80070000u; // (lui a0, 0x8007)
    c.A0 = p.ReadU32(c.A0 - 15432u); // lw a0, -15432(a0)
    c.A1 = c.A1 | 0x45u; // ori a1, a1, 69
    c.A2 = 0x0u; // ori a2, zero, 0
    c.RA = 0x801175B0u;
    CreateEntFactoryFromEntity_dra(c, m);
L_CheckSecondTrail:
    c.V0 = p.ReadU32(c.S0); // lw v0, 0(s0)
    c.V0 = c.V0 & 0x2u; // andi v0, v0, 2
    if (c.V0 == 0u) { goto L_Finish; }
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU16(c.V0 + 13292u); // lhu v0, 13292(v0)
    c.S0 = 0x3u;
    // The offset of 3 is negated when 0x800733EC is nonzero.
    if (c.V0 != 0u) { c.S0 = 0xFFFFFFFDu; }
    c.A1 = 0x10000u; // lui a1, 0x1
    c.A1 = c.A1 | 0x4u; // ori a1, a1, 4
    c.A0 = 0x80070000u; // (lui a0, 0x8007)
    c.A0 = p.ReadU32(c.A0 - 15432u); // lw a0, -15432(a0)
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU16(c.V0 + 13278u); // lhu v0, 13278(v0)
    c.V1 = 0x80070000u; // (lui v1, 0x8007)
    c.V1 = p.ReadU16(c.V1 + 13274u); // lhu v1, 13274(v1)
    // 0x800733DE (-8) and 0x800733DA (+S0) are shifted only around the factory call and shifted
    // back by the same amounts after it, so they end unchanged. Both writes must stay on their
    // side of the call.
    c.V0 = c.V0 - 8u;
    c.V1 = c.S0 + c.V1;
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13278u, (ushort)c.V0); // sh v0, 13278(at)
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13274u, (ushort)c.V1); // sh v1, 13274(at)
    c.A2 = 0x0u; // ori a2, zero, 0
    c.RA = 0x8011761Cu;
    CreateEntFactoryFromEntity_dra(c, m);
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU16(c.V0 + 13278u); // lhu v0, 13278(v0)
    c.V1 = 0x80070000u; // (lui v1, 0x8007)
    c.V1 = p.ReadU16(c.V1 + 13274u); // lhu v1, 13274(v1)
    c.V0 = c.V0 + 8u;
    c.V1 = c.V1 - c.S0;
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13278u, (ushort)c.V0); // sh v0, 13278(at)
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13274u, (ushort)c.V1); // sh v1, 13274(at)
    goto L_Finish;
L_8011764C:
    c.A0 = 0x1800u; // ori a0, zero, 6144
    c.RA = 0x80117654u;
    DecelerateX_dra(c, m);
    c.A0 = 0x3800u; // ori a0, zero, 14336
    c.RA = 0x8011765Cu;
    DecelerateY_dra(c, m);
    c.A0 = 0x180u; // ori a0, zero, 384
    c.RA = 0x80117664u;
    func_8011690C_dra(c, m);
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    // Signed read: only a negative value at 0x8007342A launches factory 0x51 and the speed set.
    c.V0 = (uint)(short)p.ReadU16(c.V0 + 13354u); // lh v0, 13354(v0)
    c.A1 = 0x51u; // ori a1, zero, 81
    if ((int)c.V0 >= 0) { goto L_Finish; }
    c.A0 = 0x80070000u; // (lui a0, 0x8007)
    c.A0 = p.ReadU32(c.A0 - 15432u); // lw a0, -15432(a0)
    c.A2 = 0x0u; // ori a2, zero, 0
    c.RA = 0x80117688u;
    CreateEntFactoryFromEntity_dra(c, m);
    c.A0 = 0xFFFE0000u;
    c.A0 = c.A0 | 0x8000u; // ori a0, a0, 32768
    c.RA = 0x80117694u;
    SetSpeedX_dra(c, m);
    c.A0 = 0x0u; // ori a0, zero, 0
    c.RA = 0x8011769Cu;
    func_8011690C_dra(c, m);
    c.A0 = 0xC3u; // ori a0, zero, 195
    c.RA = 0x801176A4u;
    SetPlayerAnim(c, m);
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU16(c.V0 + 13318u); // lhu v0, 13318(v0)
    c.V0 = c.V0 + 1u;
    goto L_StoreStep;
L_801176B4:
    c.A0 = 0x1800u; // ori a0, zero, 6144
    c.RA = 0x801176BCu;
    DecelerateX_dra(c, m);
    c.A0 = 0x3800u; // ori a0, zero, 14336
    c.RA = 0x801176C4u;
    DecelerateY_dra(c, m);
    c.A0 = 0x0u; // ori a0, zero, 0
    c.RA = 0x801176CCu;
    func_8011690C_dra(c, m);
    c.V1 = 0x80070000u; // (lui v1, 0x8007)
    c.V1 = p.ReadU8(c.V1 + 13444u); // lbu v1, 13444(v1)
    c.V0 = 0xC4u; // ori v0, zero, 196
    // The step drops back to 1 only when the animation byte is 0xC4 and 0x80073428 equals 8.
    if (c.V1 != c.V0) { c.V0 = 0x8u; goto L_Finish; }
    c.V0 = 0x8u; // ori v0, zero, 8
    c.V1 = 0x80070000u; // (lui v1, 0x8007)
    c.V1 = p.ReadU16(c.V1 + 13352u); // lhu v1, 13352(v1)
    if (c.V1 != c.V0) { c.V0 = 0x1u; goto L_Finish; }
    c.V0 = 0x1u; // ori v0, zero, 1
L_StoreStep:
    c.At = 0x80070000u; // (lui at, 0x8007)
    p.WriteU16(c.At + 13318u, (ushort)c.V0); // sh v0, 13318(at)
L_Finish:
    c.A0 = 0x80140000u; // (lui a0, 0x8014)
    // A nonzero word at 0x8013AECC zeroes any positive horizontal speed and moves one toward zero
    // per call. The halfword at offset 6 of the entity at 0x8006C3B8 gains 1 when the word was
    // positive and loses 1 when it was negative.
    c.A0 = p.ReadU32(c.A0 - 20788u); // lw a0, -20788(a0)
    if (c.A0 == 0u) { goto L_StoreS3; }
    c.V1 = 0x80070000u; // (lui v1, 0x8007)
    c.V1 = c.V1 + 13280u;
    c.V0 = p.ReadU32(c.V1); // lw v0, 0(v1)
    c.A1 = c.A0;
    if ((int)c.V0 > 0) { p.WriteU32(c.V1, 0u); }
    c.A0 = c.A0 + 1u;
    if ((int)c.A1 > 0) { goto L_CounterPositive; }
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU32(c.V0 - 15432u); // lw v0, -15432(v0)
    c.V1 = p.ReadU16(c.V0 + 6u); // lhu v1, 6(v0)
    c.At = 0x80140000u; // (lui at, 0x8014)
    p.WriteU32(c.At - 20788u, c.A0); // sw a0, -20788(at)
    c.V1 = c.V1 - 1u;
    goto L_StoreCounter;
L_CounterPositive:
    c.V0 = 0x80070000u; // (lui v0, 0x8007)
    c.V0 = p.ReadU32(c.V0 - 15432u); // lw v0, -15432(v0)
    c.V1 = p.ReadU16(c.V0 + 6u); // lhu v1, 6(v0)
    c.A0 = c.A1 - 1u;
    c.At = 0x80140000u; // (lui at, 0x8014)
    p.WriteU32(c.At - 20788u, c.A0); // sw a0, -20788(at)
    c.V1 = c.V1 + 1u;
L_StoreCounter:
    p.WriteU16(c.V0 + 6u, (ushort)c.V1); // sh v1, 6(v0)
L_StoreS3:
    c.At = 0x80140000u; // (lui at, 0x8014)
    // Reached by every path through L_Finish. Paths that jump to L_Return leave 0x80138000
    // untouched.
    p.WriteU32(c.At - 32768u, c.S3); // sw s3, -32768(at)
L_Return:
    c.RA = p.ReadU32(c.SP + 32);
    c.S3 = p.ReadU32(c.SP + 28);
    c.S2 = p.ReadU32(c.SP + 24);
    c.S1 = p.ReadU32(c.SP + 20);
    c.S0 = p.ReadU32(c.SP + 16);
    c.SP = unchecked(c.SP + 0x28);
    return;
;}
#endif
}
