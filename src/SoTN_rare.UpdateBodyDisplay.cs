using System;
using System.Buffers.Binary;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled
{
    public static partial class SoTN_rare {

    /// <summary>
    /// Draws one body part as a four-corner textured quad taken from the record at A0 * 12 past the
    /// table base (A0 = 3 gives offset 36). A1 picks the step: 0 builds the quad hidden, 1 pulses
    /// its brightness, 2 fades it out. Returns 1 in V0 only when step 2 finishes; every other step,
    /// including an unknown A1, returns 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdateBodyDisplay(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    var a = (PSMemory)m;
    c.SP = c.SP - 32U;
    c.V0 = c.A0 << 1;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V1 = 2149056512U;
    c.V1 = c.V1 + 6336U;
    a.WriteU32(c.SP + 20U, c.S1);
    c.S1 = c.V0 + c.V1;
    c.V1 = 2147942400U;
    c.V1 = a.ReadU32(c.V1 - 15432U);
    c.V0 = 1U;
    a.WriteU32(c.SP + 24U, c.RA);
    a.WriteU32(c.SP + 16U, c.S0);
    c.S0 = a.ReadU32(c.V1 + 144U);
    // A1 == 1 skips both tests below and reaches the brightness pulse after the step 0 block. A
    // negative A1 passes the "less than 2" test but is not 0, so it returns at once.
    if(c.A1 == c.V0){
    c.V0 = ((int)c.A1 < 2) ? 1U : 0U;
    }
    else {
        {
            c.V0 = ((int)c.A1 < 2) ? 1U : 0U;
            if(c.V0 != 0) {
                if(c.A1 == 0U){{ c.V0 = 0U; goto LAB_801B30DC; }}
                c.V0 = 0U;
                goto LAB_801B324C;
            }
        }
    c.V0 = 2U;
    if(c.A1 == c.V0){
    c.A0 = c.S0;
    goto LAB_801B31B4;
    }
    else {
    c.A0 = c.S0;
    c.V0 = 0U;
    goto LAB_801B324C;
    }
    LAB_801B30DC:
    c.V0 = a.ReadU8(c.S1);
    a.WriteU8(c.S0 + 36U, (byte)c.V0);
    a.WriteU8(c.S0 + 12U, (byte)c.V0);
    c.V0 = a.ReadU8(c.S1);
    c.V1 = a.ReadU8(c.S1 + 4U);
    c.V0 = c.V0 + c.V1;
    a.WriteU8(c.S0 + 48U, (byte)c.V0);
    a.WriteU8(c.S0 + 24U, (byte)c.V0);
    c.V0 = a.ReadU8(c.S1 + 2U);
    a.WriteU8(c.S0 + 25U, (byte)c.V0);
    a.WriteU8(c.S0 + 13U, (byte)c.V0);
    c.V0 = a.ReadU8(c.S1 + 2U);
    c.V1 = a.ReadU8(c.S1 + 6U);
    c.V0 = c.V0 + c.V1;
    a.WriteU8(c.S0 + 49U, (byte)c.V0);
    a.WriteU8(c.S0 + 37U, (byte)c.V0);
    c.V1 = 2147942400U;
    c.V1 = a.ReadU32(c.V1 - 15432U);
    c.V0 = a.ReadU16(c.V1 + 20U);
    // When the halfword at +20 is non-zero, the quad is mirrored. Its right edge sits at the
    // object's x minus the record offset, and its left edge is one width further left. Otherwise
    // the left edge sits at x plus the offset.
    if(c.V0 != 0U) {
    c.V0 = a.ReadU16(c.V1 + 2U);
    c.V1 = a.ReadU16(c.S1 + 8U);
    c.V0 = c.V0 - c.V1;
    c.V1 = c.V0;
    a.WriteU16(c.S0 + 32U, (ushort)(c.V1 & 0xFFFFU));
    a.WriteU16(c.S0 + 8U, (ushort)(c.V1 & 0xFFFFU));
    c.V1 = a.ReadU16(c.S1 + 4U);
    c.V0 = c.V0 - c.V1;
    }
    else {
        {
    c.V1 = a.ReadU16(c.V1 + 2U);
    c.V0 = a.ReadU16(c.S1 + 8U);
    c.V1 = c.V1 + c.V0;
    c.V0 = c.V1;
        }
    a.WriteU16(c.S0 + 32U, (ushort)(c.V0 & 0xFFFFU));
    a.WriteU16(c.S0 + 8U, (ushort)(c.V0 & 0xFFFFU));
    c.V0 = a.ReadU16(c.S1 + 4U);
    c.V0 = c.V0 + c.V1;
    }
    a.WriteU16(c.S0 + 44U, (ushort)(c.V0 & 0xFFFFU));
    a.WriteU16(c.S0 + 20U, (ushort)(c.V0 & 0xFFFFU));
    c.V0 = 2147942400U;
    c.V0 = a.ReadU32(c.V0 - 15432U);
    c.A2 = a.ReadU16(c.V0 + 6U);
    c.V0 = a.ReadU16(c.S1 + 10U);
    c.A2 = c.A2 + c.V0;
    c.V0 = c.A2;
    a.WriteU16(c.S0 + 22U, (ushort)(c.V0 & 0xFFFFU));
    a.WriteU16(c.S0 + 10U, (ushort)(c.V0 & 0xFFFFU));
    c.V0 = a.ReadU16(c.S1 + 6U);
    // The first corner's colour bytes are cleared, then the whole word is copied to the other
    // three corners, so the quad starts fully dark and evenly lit.
    a.WriteU8(c.S0 + 6U, (byte)0U);
    a.WriteU8(c.S0 + 5U, (byte)0U);
    a.WriteU8(c.S0 + 4U, (byte)0U);
    c.V1 = a.ReadU32(c.S0 + 4U);
    c.A0 = a.ReadU32(c.S0 + 4U);
    c.A1 = a.ReadU32(c.S0 + 4U);
    a.WriteU32(c.S0 + 16U, c.V1);
    a.WriteU32(c.S0 + 28U, c.A0);
    a.WriteU32(c.S0 + 40U, c.A1);
    c.A0 = 2147942400U;
    c.A0 = a.ReadU32(c.A0 - 15432U);
    c.V0 = c.V0 + c.A2;
    a.WriteU16(c.S0 + 46U, (ushort)(c.V0 & 0xFFFFU));
    a.WriteU16(c.S0 + 34U, (ushort)(c.V0 & 0xFFFFU));
    c.V0 = a.ReadU16(c.A0 + 36U);
    c.V1 = 55U;
    a.WriteU16(c.S0 + 50U, (ushort)(c.V1 & 0xFFFFU));
    c.V0 = c.V0 + 1U;
    a.WriteU16(c.S0 + 38U, (ushort)(c.V0 & 0xFFFFU));
    // Resets the brightness limit that step 1 raises, so each showing starts from black.
    a.WriteU8(c.A0 + 140U, (byte)0U);
    goto LAB_801B3290;
    }
    // Brightness is |rsin(angle)| * limit >> 12. With rsin's 4096 scale, the peak equals the
    // limit; a sine of 2048 with a limit of 128 gives 64. The angle advances 32 each call, so one
    // pulse of |sin| takes 64 calls.
    c.A0 = (uint)(short)(a.ReadU16(c.V1 + 130U));
    c.RA = 0x801B3264U;
    rsin(c, m);
    c.V1 = 2147942400U;
    c.V1 = a.ReadU32(c.V1 - 15432U);
    c.V1 = a.ReadU8(c.V1 + 140U);
    {
    // The value is made non-negative before the product, because the product is then shifted
    // without sign and a negative sine would become a huge value.
    if((int)(c.V0) < 0) {
        c.V0 = 0U - c.V0;
    }
    }
    {
        var tmp = (ulong)(int)c.V1 * (ulong)(int)c.V0;
        c.LO = (uint)tmp;
        c.HI = (uint)(tmp >> 32);
    }
    c.V0 = c.LO;
    c.V0 = c.V0 >> 12;
    a.WriteU8(c.S0 + 6U, (byte)c.V0);
    a.WriteU8(c.S0 + 5U, (byte)c.V0);
    a.WriteU8(c.S0 + 4U, (byte)c.V0);
    c.V0 = a.ReadU32(c.S0 + 4U);
    c.V1 = a.ReadU32(c.S0 + 4U);
    c.A0 = a.ReadU32(c.S0 + 4U);
    a.WriteU32(c.S0 + 16U, c.V0);
    a.WriteU32(c.S0 + 28U, c.V1);
    a.WriteU32(c.S0 + 40U, c.A0);
    c.V1 = 2147942400U;
    c.V1 = a.ReadU32(c.V1 - 15432U);
    c.V0 = a.ReadU16(c.V1 + 20U);
    // The corner positions are rebuilt every call, so the quad follows the object while it pulses.
    if(c.V0 != 0U) {
    c.V0 = a.ReadU16(c.V1 + 2U);
    c.V1 = a.ReadU16(c.S1 + 8U);
    c.V0 = c.V0 - c.V1;
    c.V1 = c.V0;
    a.WriteU16(c.S0 + 32U, (ushort)(c.V1 & 0xFFFFU));
    a.WriteU16(c.S0 + 8U, (ushort)(c.V1 & 0xFFFFU));
    c.V1 = a.ReadU16(c.S1 + 4U);
    c.V0 = c.V0 - c.V1;
    }
    else {
        {
    c.V1 = a.ReadU16(c.V1 + 2U);
    c.V0 = a.ReadU16(c.S1 + 8U);
    c.V1 = c.V1 + c.V0;
    c.V0 = c.V1;
        }
    a.WriteU16(c.S0 + 32U, (ushort)(c.V0 & 0xFFFFU));
    a.WriteU16(c.S0 + 8U, (ushort)(c.V0 & 0xFFFFU));
    c.V0 = a.ReadU16(c.S1 + 4U);
    c.V0 = c.V0 + c.V1;
    }
    a.WriteU16(c.S0 + 44U, (ushort)(c.V0 & 0xFFFFU));
    a.WriteU16(c.S0 + 20U, (ushort)(c.V0 & 0xFFFFU));
    c.A0 = 2147942400U;
    c.A0 = a.ReadU32(c.A0 - 15432U);
    c.V0 = a.ReadU16(c.S1 + 10U);
    c.V1 = a.ReadU16(c.A0 + 6U);
    c.V1 = c.V1 + c.V0;
    c.V0 = c.V1;
    a.WriteU16(c.S0 + 22U, (ushort)(c.V0 & 0xFFFFU));
    a.WriteU16(c.S0 + 10U, (ushort)(c.V0 & 0xFFFFU));
    c.V0 = a.ReadU16(c.S1 + 6U);
    c.V0 = c.V0 + c.V1;
    a.WriteU16(c.S0 + 46U, (ushort)(c.V0 & 0xFFFFU));
    a.WriteU16(c.S0 + 34U, (ushort)(c.V0 & 0xFFFFU));
    c.V0 = a.ReadU8(c.A0 + 140U);
    // The limit rises by 8 per call only while it is below 128, so from 0 it stops exactly at 128
    // after 16 calls.
    c.V0 = (c.V0 < (uint)(128)) ? 1U : 0U;
    if(c.V0 != 0U) {
    c.V0 = a.ReadU8(c.A0 + 140U);
    c.V0 = c.V0 + 8U;
    a.WriteU8(c.A0 + 140U, (byte)c.V0);
    }
    c.V0 = 2147942400U;
    c.V0 = a.ReadU32(c.V0 - 15432U);
    c.A0 = 2147745792U;
    c.A0 = a.ReadU32(c.A0 - 13928U);
    c.V1 = a.ReadU16(c.V0 + 130U);
    c.A0 = c.A0 & 2U;
    c.V1 = c.V1 + 32U;
    // Bit 1 of the global word chooses between 529 and 530 for the halfword at +14. The angle is
    // advanced on both paths.
    if(c.A0 == 0U){
    a.WriteU16(c.V0 + 130U, (ushort)(c.V1 & 0xFFFFU));
    }
    else {
    a.WriteU16(c.V0 + 130U, (ushort)(c.V1 & 0xFFFFU));
    c.V0 = 529U;
    a.WriteU16(c.S0 + 14U, (ushort)(c.V0 & 0xFFFFU));
    goto LAB_801B3290;
    }
    c.V0 = 530U;
    a.WriteU16(c.S0 + 14U, (ushort)(c.V0 & 0xFFFFU));
    goto LAB_801B3290;
    LAB_801B31B4:
    c.A1 = 7U;
    c.RA = 0x801B33C4U;
    PrimDecreaseBrightness_rare(c, m);
    // Step 2 ends only when the fade call returns 0. In that case +50 is set to 8 and the method
    // returns 1; otherwise it returns 0 and the fade continues on the next call.
    if(c.V0 != 0U) {
    c.V0 = 8U;
    } else {
    c.V0 = 8U;
    a.WriteU16(c.S0 + 50U, (ushort)(c.V0 & 0xFFFFU));
    c.V0 = 1U;
    goto LAB_801B324C;
    }
    LAB_801B3290:
    c.V0 = 0U;
    LAB_801B324C:
    c.RA = a.ReadU32(c.SP + 24U);
    c.S1 = a.ReadU32(c.SP + 20U);
    c.S0 = a.ReadU32(c.SP + 16U);
    c.SP = c.SP + 32U;
    }

#if false // Left out of the build (see README): needs func_us_801B2C40, which nothing defines
    /// <summary>
    /// Projects two quads and one point of a shape rotated by the object's angles, with the screen
    /// centre at the object's position. It then spawns six effects along the line to that point and
    /// styles the strip of quads that follows.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801B33F4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    var a = (PSMemory)m;
    c.V0 = 2147942400U;
    c.V0 = a.ReadU32(c.V0 - 15432U);
    c.SP = c.SP - 176U;
    a.WriteU32(c.SP + 172U, c.RA);
    a.WriteU32(c.SP + 168U, c.FP);
    a.WriteU32(c.SP + 164U, c.S7);
    a.WriteU32(c.SP + 160U, c.S6);
    a.WriteU32(c.SP + 156U, c.S5);
    a.WriteU32(c.SP + 152U, c.S4);
    a.WriteU32(c.SP + 148U, c.S3);
    a.WriteU32(c.SP + 144U, c.S2);
    a.WriteU32(c.SP + 140U, c.S1);
    a.WriteU32(c.SP + 136U, c.S0);
    // The object's screen x and y are kept at SP+104 and SP+112 as the projection centre; every
    // later offset is added back to them.
    c.T0 = (uint)(short)(a.ReadU16(c.V0 + 2U));
    a.WriteU32(c.SP + 104U, c.T0);
    c.V0 = (uint)(short)(a.ReadU16(c.V0 + 6U));
    c.A0 = 256U;
    a.WriteU32(c.SP + 112U, c.V0);
    c.RA = 0x801B3444U;
    SetGeomScreen(c, m);
    c.A0 = a.ReadU32(c.SP + 104U);
    c.A1 = a.ReadU32(c.SP + 112U);
    c.RA = 0x801B3454U;
    SetGeomOffset(c, m);
    c.V1 = 2147942400U;
    c.V1 = a.ReadU32(c.V1 - 15432U);
    c.V0 = a.ReadU16(c.V1 + 156U);
    c.A0 = c.SP + 40U;
    a.WriteU16(c.SP + 40U, (ushort)(c.V0 & 0xFFFFU));
    c.V0 = a.ReadU16(c.V1 + 158U);
    c.S0 = c.SP + 64U;
    a.WriteU16(c.SP + 42U, (ushort)(c.V0 & 0xFFFFU));
    c.V0 = a.ReadU16(c.V1 + 160U);
    c.A1 = c.S0;
    a.WriteU16(c.SP + 44U, (ushort)(c.V0 & 0xFFFFU));
    c.RA = 0x801B3488U;
    RotMatrix(c, m);
    c.V0 = 2147942400U;
    c.V0 = a.ReadU32(c.V0 - 15432U);
    c.V0 = a.ReadU16(c.V0 + 20U);
    // A non-zero facing flag adds a half turn (2048) about Y, so the shape mirrors with the body.
    if(c.V0 == 0U){
    c.S6 = 2U;
    } else {
        {
    c.S6 = 2U;
        }
    c.A0 = 2048U;
    c.A1 = c.S0;
    c.RA = 0x801B34B0U;
    RotMatrixY(c, m);
    }
    c.A0 = c.S0;
    c.A1 = c.SP + 48U;
    c.V0 = 256U;
    a.WriteU32(c.SP + 48U, 0U);
    a.WriteU32(c.SP + 52U, 0U);
    a.WriteU32(c.SP + 56U, c.V0);
    c.RA = 0x801B34CCU;
    TransMatrix(c, m);
    c.A0 = c.S0;
    c.RA = 0x801B34D4U;
    SetRotMatrix(c, m);
    c.A0 = c.S0;
    c.RA = 0x801B34DCU;
    SetTransMatrix(c, m);
    c.S3 = 2149056512U;
    c.S3 = c.S3 + 6384U;
    c.A0 = c.S3;
    c.S0 = 2149056512U;
    c.S0 = c.S0 + 6392U;
    c.A1 = c.S0;
    c.S1 = 2149056512U;
    c.S1 = c.S1 + 6400U;
    c.A2 = c.S1;
    c.S2 = 2149056512U;
    c.S2 = c.S2 + 6408U;
    c.A3 = c.S2;
    c.V0 = 2147942400U;
    c.V0 = a.ReadU32(c.V0 - 15432U);
    c.S7 = a.ReadU32(c.V0 + 124U);
    c.T0 = c.SP + 96U;
    c.V0 = c.S7 + 8U;
    a.WriteU16(c.S7 + 50U, (ushort)(c.S6 & 0xFFFFU));
    a.WriteU32(c.SP + 16U, c.V0);
    c.V0 = c.S7 + 20U;
    a.WriteU32(c.SP + 20U, c.V0);
    c.V0 = c.S7 + 32U;
    a.WriteU32(c.SP + 24U, c.V0);
    c.V0 = c.S7 + 44U;
    a.WriteU32(c.SP + 120U, c.T0);
    a.WriteU32(c.SP + 32U, c.T0);
    c.T0 = c.SP + 100U;
    a.WriteU32(c.SP + 28U, c.V0);
    a.WriteU32(c.SP + 128U, c.T0);
    a.WriteU32(c.SP + 36U, c.T0);
    c.RA = 0x801B355CU;
    RotTransPers4(c, m);
    c.A0 = c.S3;
    c.A1 = c.S0;
    c.A2 = c.S1;
    c.A3 = c.S2;
    c.V0 = 2147942400U;
    c.V0 = a.ReadU32(c.V0 - 15432U);
    c.S5 = 3U;
    c.FP = a.ReadU32(c.V0 + 148U);
    c.T0 = 528482304U;
    a.WriteU32(c.SP + 16U, c.S7);
    a.WriteU32(c.SP + 20U, c.S5);
    a.WriteU32(c.SP + 28U, c.T0);
    a.WriteU32(c.SP + 24U, c.FP);
    c.RA = 0x801B3594U;
    func_us_801B2C40(c, m);
    c.FP = c.V0;
    c.S3 = 2149056512U;
    c.S3 = c.S3 + 6416U;
    c.A0 = c.S3;
    c.S2 = 2149056512U;
    c.S2 = c.S2 + 6424U;
    c.A1 = c.S2;
    c.S1 = 2149056512U;
    c.S1 = c.S1 + 6432U;
    c.A2 = c.S1;
    c.S4 = 8U;
    c.S0 = 2149056512U;
    c.S0 = c.S0 + 6440U;
    a.WriteU16(c.S7 + 50U, (ushort)(c.S4 & 0xFFFFU));
    c.S7 = a.ReadU32(c.S7);
    c.A3 = c.S0;
    a.WriteU16(c.S7 + 50U, (ushort)(c.S6 & 0xFFFFU));
    c.T0 = a.ReadU32(c.SP + 120U);
    c.V0 = c.S7 + 8U;
    a.WriteU32(c.SP + 16U, c.V0);
    c.V0 = c.S7 + 20U;
    a.WriteU32(c.SP + 20U, c.V0);
    c.V0 = c.S7 + 32U;
    a.WriteU32(c.SP + 24U, c.V0);
    a.WriteU32(c.SP + 32U, c.T0);
    c.T0 = a.ReadU32(c.SP + 128U);
    c.V0 = c.S7 + 44U;
    a.WriteU32(c.SP + 28U, c.V0);
    a.WriteU32(c.SP + 36U, c.T0);
    c.RA = 0x801B360CU;
    RotTransPers4(c, m);
    c.A0 = c.S3;
    c.A1 = c.S2;
    c.A2 = c.S1;
    c.A3 = c.S0;
    c.T0 = 528482304U;
    a.WriteU32(c.SP + 16U, c.S7);
    a.WriteU32(c.SP + 20U, c.S5);
    a.WriteU32(c.SP + 24U, c.FP);
    a.WriteU32(c.SP + 28U, c.T0);
    c.RA = 0x801B3634U;
    func_us_801B2C40(c, m);
    c.V1 = 2147942400U;
    c.V1 = a.ReadU32(c.V1 - 15432U);
    a.WriteU16(c.S7 + 50U, (ushort)(c.S4 & 0xFFFFU));
    // When bit 0x100 of the word at +52 is set, every quad from the returned list is given 8 at
    // +50. The method then returns without spawning or printing.
    c.V1 = a.ReadU32(c.V1 + 52U);
    c.V1 = c.V1 & 256U;
    if(c.V1 == 0U){
    c.FP = c.V0;
    } else {
        {
    c.FP = c.V0;
        }
    if(c.FP == 0U){{ c.V0 = 8U; goto LAB_801B3B14; }}
    c.V0 = 8U;
    a.WriteU16(c.FP + 50U, (ushort)(c.V0 & 0xFFFFU));
    while(true) {
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.FP = a.ReadU32(c.FP);
    if(c.FP == 0U){{ c.V0 = 8U; goto LAB_801B3B14; }}
    a.WriteU16(c.FP + 50U, (ushort)(c.V0 & 0xFFFFU));
    };
    }
    c.A0 = 2149056512U;
    c.A0 = c.A0 + 6448U;
    c.A2 = a.ReadU32(c.SP + 120U);
    c.A3 = a.ReadU32(c.SP + 128U);
    c.A1 = 528482304U;
    c.RA = 0x801B3690U;
    RotTransPers(c, m);
    c.S4 = 528482304U;
    c.S4 = (uint)(short)(a.ReadU16(c.S4));
    c.S5 = 528482304U;
    c.S5 = (uint)(short)(a.ReadU16(c.S5 + 2U));
    c.T0 = a.ReadU32(c.SP + 104U);
    c.V1 = 2147942400U;
    c.V1 = a.ReadU32(c.V1 - 15432U);
    c.S4 = c.S4 - c.T0;
    c.T0 = a.ReadU32(c.SP + 112U);
    c.A0 = c.S4;
    // Negative values get 7 added before the arithmetic shift by 3, so the division rounds toward
    // zero: -9 gives -1, not -2.
    if((int)(c.S4) >= 0) {
    c.S5 = c.S5 - c.T0;
    }
    else {
        {
    c.S5 = c.S5 - c.T0;
        }
    c.A0 = c.S4 + 7U;
    }
    c.V0 = a.ReadU16(c.V1 + 20U);
    c.A0 = (uint)((int)c.A0 >> 3);
    // With the facing flag set, the x stored at +16 is negated.
    if(c.V0 == 0U){
    a.WriteU16(c.V1 + 16U, (ushort)(c.A0 & 0xFFFFU));
    }
    else {
    a.WriteU16(c.V1 + 16U, (ushort)(c.A0 & 0xFFFFU));
    c.V0 = 0U - c.A0;
    a.WriteU16(c.V1 + 16U, (ushort)(c.V0 & 0xFFFFU));
    }
    c.V1 = 2147942400U;
    c.V1 = a.ReadU32(c.V1 - 15432U);
    if((int)(c.S5) >= 0) {
    c.V0 = c.S5;
    }
    else {
        {
    c.V0 = c.S5;
        }
    c.V0 = c.S5 + 7U;
    }
    c.V0 = (uint)((int)c.V0 >> 3);
    a.WriteU16(c.V1 + 18U, (ushort)(c.V0 & 0xFFFFU));
    c.S1 = 2U;
    c.S6 = 2148007936U;
    c.S6 = c.S6 - 22184U;
    c.S3 = c.S5 << 1;
    c.S2 = c.S4 << 1;
    // The six spawns run k = 2 to 7 and sit at k/8 of the way from the centre to the projected
    // point. For example, dx 80 puts them at 20, 30 … 70. When no slot is free, the entity is
    // skipped but the sums still advance.
    while(true) {
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.A0 = c.S6;
    c.A1 = c.S6 + 6016U;
    c.RA = 0x801B3718U;
    AllocEntity_rare(c, m);
    c.S0 = c.V0;
    if(c.S0 == 0U){
    c.A0 = 33U;
    } else {
        {
    c.A0 = 33U;
        }
    c.A1 = c.S0;
    c.RA = 0x801B372CU;
    CreateEntityFromCurrentEntity_rare(c, m);
    if((int)(c.S2) >= 0) {
    c.V0 = c.S2;
    }
    else {
        {
    c.V0 = c.S2;
        }
    c.V0 = c.S2 + 7U;
    }
    c.T0 = a.ReadU32(c.SP + 104U);
    c.V0 = (uint)((int)c.V0 >> 3);
    c.V0 = c.T0 + c.V0;
    a.WriteU16(c.S0 + 2U, (ushort)(c.V0 & 0xFFFFU));
    if((int)(c.S3) >= 0) {
    c.V0 = c.S3;
    }
    else {
        {
    c.V0 = c.S3;
        }
    c.V0 = c.S3 + 7U;
    }
    c.T0 = a.ReadU32(c.SP + 112U);
    c.V0 = (uint)((int)c.V0 >> 3);
    c.V0 = c.T0 + c.V0;
    a.WriteU16(c.S0 + 6U, (ushort)(c.V0 & 0xFFFFU));
    }
    c.S3 = c.S3 + c.S5;
    c.S1 = c.S1 + 1U;
    c.V0 = ((int)c.S1 < 8) ? 1U : 0U;
    if(c.V0 == 0U) {
    break;
    }
    c.S2 = c.S2 + c.S4;
    }
    c.S2 = c.S2 + c.S4;
    c.S7 = c.FP;
    c.S1 = 0U;
    c.A3 = 3U;
    c.A2 = 51U;
    // This walk follows link words with no null test, so the list from the second call must hold
    // at least seven quads. Quad i gets shade 16*i on its first two corners and 16*(i+1) on its
    // last two, and takes all four positions from the next quad.
    while(true) {
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.V0 = c.S1 << 4;
    c.FP = a.ReadU32(c.S7);
    c.A0 = c.S1 + 1U;
    a.WriteU8(c.S7 + 7U, (byte)c.A3);
    a.WriteU8(c.S7 + 4U, (byte)c.V0);
    a.WriteU8(c.S7 + 5U, (byte)c.V0);
    a.WriteU8(c.S7 + 6U, (byte)c.V0);
    c.V0 = a.ReadU32(c.S7 + 4U);
    c.A1 = c.A0 << 4;
    a.WriteU8(c.S7 + 28U, (byte)c.A1);
    a.WriteU8(c.S7 + 29U, (byte)c.A1);
    a.WriteU8(c.S7 + 30U, (byte)c.A1);
    c.V1 = a.ReadU32(c.S7 + 28U);
    a.WriteU32(c.S7 + 16U, c.V0);
    a.WriteU32(c.S7 + 40U, c.V1);
    c.V0 = a.ReadU32(c.FP + 8U);
    a.WriteU32(c.S7 + 8U, c.V0);
    c.V0 = a.ReadU32(c.FP + 20U);
    a.WriteU32(c.S7 + 20U, c.V0);
    c.V0 = a.ReadU32(c.FP + 32U);
    a.WriteU32(c.S7 + 32U, c.V0);
    c.V0 = a.ReadU32(c.FP + 44U);
    c.S1 = c.A0;
    a.WriteU16(c.S7 + 50U, (ushort)(c.A2 & 0xFFFFU));
    a.WriteU32(c.S7 + 44U, c.V0);
    c.V0 = ((int)c.S1 < 6) ? 1U : 0U;
    if(c.V0 == 0U) {
    break;
    }
    c.S7 = c.FP;
    }
    // The seventh quad keeps its own last two corners as its first two. Its far corners end at 1/4
    // and 7/8 of the vector, each rounded toward zero, and its shade runs from 96 to 112.
    c.S7 = c.FP;
    c.V0 = 3U;
    a.WriteU8(c.S7 + 7U, (byte)c.V0);
    c.V0 = c.S1 + 1U;
    c.V0 = c.V0 << 4;
    a.WriteU8(c.S7 + 4U, (byte)c.A1);
    a.WriteU8(c.S7 + 5U, (byte)c.A1);
    a.WriteU8(c.S7 + 6U, (byte)c.A1);
    a.WriteU8(c.S7 + 28U, (byte)c.V0);
    a.WriteU8(c.S7 + 29U, (byte)c.V0);
    a.WriteU8(c.S7 + 30U, (byte)c.V0);
    c.V0 = a.ReadU32(c.S7 + 4U);
    c.V1 = a.ReadU32(c.S7 + 28U);
    c.A0 = a.ReadU32(c.S7 + 32U);
    c.A1 = a.ReadU32(c.S7 + 44U);
    c.A2 = c.S4;
    a.WriteU32(c.S7 + 16U, c.V0);
    a.WriteU32(c.S7 + 40U, c.V1);
    a.WriteU32(c.S7 + 8U, c.A0);
    if((int)(c.S4) >= 0) {
    a.WriteU32(c.S7 + 20U, c.A1);
    }
    else {
        {
    a.WriteU32(c.S7 + 20U, c.A1);
        }
    c.A2 = c.S4 + 3U;
    }
    c.T0 = a.ReadU32(c.SP + 104U);
    c.V0 = (uint)((int)c.A2 >> 2);
    c.V0 = c.T0 + c.V0;
    a.WriteU16(c.S7 + 32U, (ushort)(c.V0 & 0xFFFFU));
    if((int)(c.S5) >= 0) {
    c.V0 = c.S5;
    }
    else {
        {
    c.V0 = c.S5;
        }
    c.V0 = c.S5 + 3U;
    }
    c.T0 = a.ReadU32(c.SP + 112U);
    c.V0 = (uint)((int)c.V0 >> 2);
    c.V0 = c.T0 + c.V0;
    a.WriteU16(c.S7 + 34U, (ushort)(c.V0 & 0xFFFFU));
    c.T0 = a.ReadU32(c.SP + 104U);
    c.V0 = c.S4;
    if((int)(c.S4) >= 0) {
    c.A0 = c.T0 + c.S4;
    }
    else {
        {
    c.A0 = c.T0 + c.S4;
        }
    c.V0 = c.S4 + 7U;
    }
    c.V0 = (uint)((int)c.V0 >> 3);
    c.V0 = c.A0 - c.V0;
    a.WriteU16(c.S7 + 44U, (ushort)(c.V0 & 0xFFFFU));
    c.T0 = a.ReadU32(c.SP + 112U);
    c.V0 = c.S5;
    if((int)(c.V0) >= 0) {
    c.A1 = c.T0 + c.V0;
    }
    else {
        {
    c.A1 = c.T0 + c.V0;
        }
    c.V0 = c.V0 + 7U;
    }
    c.V0 = (uint)((int)c.V0 >> 3);
    c.V0 = c.A1 - c.V0;
    a.WriteU16(c.S7 + 46U, (ushort)(c.V0 & 0xFFFFU));
    c.V0 = 51U;
    a.WriteU16(c.S7 + 50U, (ushort)(c.V0 & 0xFFFFU));
    c.S7 = a.ReadU32(c.S7);
    if(c.S7 == 0U){
    c.S4 = 0U;
    goto LAB_801B3B18;
    }
    // Every quad after the seventh gets 8 at +50. The number of them is printed as text.
    c.S4 = 0U;
    c.V0 = 8U;
    while(true) {
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    a.WriteU16(c.S7 + 50U, (ushort)(c.V0 & 0xFFFFU));
    c.S7 = a.ReadU32(c.S7);
    if(c.S7 == 0U){
    break;
    }
    c.S4 = c.S4 + 1U;
    };
    c.S4 = c.S4 + 1U;
    goto LAB_801B3B18;
    LAB_801B3B18:
    c.A0 = 2149187584U;
    c.A0 = c.A0 + 21524U;
    c.A1 = c.S4;
    c.RA = 0x801B3904U;
    FntPrint(c, m);
    LAB_801B3B14:
    c.RA = a.ReadU32(c.SP + 172U);
    c.FP = a.ReadU32(c.SP + 168U);
    c.S7 = a.ReadU32(c.SP + 164U);
    c.S6 = a.ReadU32(c.SP + 160U);
    c.S5 = a.ReadU32(c.SP + 156U);
    c.S4 = a.ReadU32(c.SP + 152U);
    c.S3 = a.ReadU32(c.SP + 148U);
    c.S2 = a.ReadU32(c.SP + 144U);
    c.S1 = a.ReadU32(c.SP + 140U);
    c.S0 = a.ReadU32(c.SP + 136U);
    c.SP = c.SP + 176U;
    }
#endif

    /// <summary>
    /// A0 points to three halfwords, the target x, y and z. The differences from the current values
    /// at +156..160 go to +164..168, and the current values are saved at +172..176 as the start.
    /// For example, target 100 from 40 stores 60. The differences wrap at 16 bits.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitPositionLerp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    var a = (PSMemory)m;
    c.V1 = 2147942400U;
    c.V1 = a.ReadU32(c.V1 - 15432U);
    c.V0 = a.ReadU16(c.A0);
    c.A1 = a.ReadU16(c.V1 + 156U);
    c.A2 = a.ReadU16(c.V1 + 156U);
    c.V0 = c.V0 - c.A1;
    a.WriteU16(c.V1 + 164U, (ushort)(c.V0 & 0xFFFFU));
    c.V0 = a.ReadU16(c.A0 + 2U);
    c.A1 = a.ReadU16(c.V1 + 158U);
    c.A3 = a.ReadU16(c.V1 + 160U);
    c.V0 = c.V0 - c.A1;
    a.WriteU16(c.V1 + 166U, (ushort)(c.V0 & 0xFFFFU));
    c.V0 = a.ReadU16(c.A0 + 4U);
    c.A0 = a.ReadU16(c.V1 + 158U);
    c.A1 = a.ReadU16(c.V1 + 160U);
    a.WriteU16(c.V1 + 172U, (ushort)(c.A2 & 0xFFFFU));
    c.V0 = c.V0 - c.A3;
    a.WriteU16(c.V1 + 174U, (ushort)(c.A0 & 0xFFFFU));
    a.WriteU16(c.V1 + 176U, (ushort)(c.A1 & 0xFFFFU));
    a.WriteU16(c.V1 + 168U, (ushort)(c.V0 & 0xFFFFU));
    }
    }
}
