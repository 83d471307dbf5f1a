/*
 * Two per-frame entity routines take the entity address in A0 and drive it through a step counter
 * in the halfword at entity +44. Each one gets a 52-byte drawing record through a function pointer
 * and keeps the record's index at entity +100. It finds the record at index * 52 from the base
 * 0x80080000 + 28652. The orbiting routine places the entity on a rotated circle around a point
 * read from fixed addresses, and can later switch to straight-line motion. The trail routine sizes
 * its record around the entity, fades it by 8 per frame and then destroys itself. Each routine
 * saves its registers on the emulated stack and restores them on every exit path.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_ric
{
/// <summary>
/// Steps at +44 work as follows: 0 fills the record, 1 fades on a counter, 2 destroys the entity,
/// and any other value only rewrites the fade bytes. S0 keeps the entity address because A0 is
/// reused for call arguments.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RicEntitySubwpnBibleTrail(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
{
    PSMemory ps = (PSMemory)m;
    // S0 and RA are stored in the 24-byte frame because the calls below overwrite them.
    c.SP -= 24u;
    ps.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    ps.WriteU32(c.SP + 20u, c.RA);
    c.V1 = ps.ReadU16(c.S0 + 44u);
    c.V0 = 1u;
    // V1 comes from a 16-bit read, so it is never negative: 1 fades, 0 initialises, 2 destroys,
    // and larger values fall through to the byte update.
    if (c.V1 == c.V0) goto l_801c28bc;
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    if (c.V0 != 0u) goto l_801c28ac;
    c.V0 = 2u;
    if (c.V1 == c.V0) goto l_801c2958;
l_801c28a0:
    goto l_801c2968;
l_801c28ac:
    if (c.V1 == 0u) goto l_801c2910;
    goto l_801c28a0;
l_801c28bc:
    c.V0 = ps.ReadU16(c.S0 + 124u);
    c.V0 = c.V0 + 1u;
    ps.WriteU16(c.S0 + 124u, (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
    if (c.V0 != 0u) goto l_801c2904;
    c.V0 = ps.ReadU16(c.S0 + 44u);
    c.V0 = c.V0 + 1u;
    ps.WriteU16(c.S0 + 44u, (ushort)(c.V0));
l_801c2904:
    c.V0 = ps.ReadU16(c.S0 + 126u);
    c.V0 = c.V0 - 8u;
    ps.WriteU16(c.S0 + 126u, (ushort)(c.V0));
    goto l_801c2968;
l_801c2910:
    c.A0 = 4u;
    c.V0 = 2147745792u;
    c.V0 = ps.ReadU32(c.V0 - 14408u);
    c.A1 = 1u;
    c.RA = 0x80172B48;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V1 = 4294967295u;
    // On -1 the value is still stored at +100 before control falls into the destroy path.
    if (c.V0 == c.V1) goto l_801c2950;
    ps.WriteU32(c.S0 + 100u, c.V0);
    c.V1 = ps.ReadU32(c.S0 + 100u);
    c.V0 = 75628544u;
    ps.WriteU32(c.S0 + 52u, c.V0);
    // The shift-add chain gives 3i, 12i, 13i and then 52i; for index 3 the record sits 156 bytes
    // past the base.
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652u;
    c.A0 = c.V0 + c.V1;
    c.V0 = 28u;
    // Fixed values go to halfwords +26 and +14 and to the byte pairs +12/13, +24/25, +36/37 and
    // +48/49, which get (32,0), (48,0), (32,16) and (48,16).
    ps.WriteU16(c.A0 + 26u, (ushort)(c.V0));
    c.V0 = 413u;
    ps.WriteU16(c.A0 + 14u, (ushort)(c.V0));
    c.V0 = 32u;
    ps.WriteU8(c.A0 + 36u, (byte)(c.V0));
    ps.WriteU8(c.A0 + 12u, (byte)(c.V0));
    c.V0 = 48u;
    ps.WriteU8(c.A0 + 48u, (byte)(c.V0));
    ps.WriteU8(c.A0 + 24u, (byte)(c.V0));
    c.V0 = 16u;
    ps.WriteU8(c.A0 + 25u, 0);
    ps.WriteU8(c.A0 + 13u, 0);
    ps.WriteU8(c.A0 + 49u, (byte)(c.V0));
    ps.WriteU8(c.A0 + 37u, (byte)(c.V0));
    // The corners +8/10, +20/22, +32/34 and +44/46 become (x-8,y-8), (x+8,y-8), (x-8,y+8) and
    // (x+8,y+8), with x and y taken from entity halfwords +2 and +6.
    c.V0 = ps.ReadU16(c.S0 + 2u);
    c.V0 = c.V0 - 8u;
    ps.WriteU16(c.A0 + 32u, (ushort)(c.V0));
    ps.WriteU16(c.A0 + 8u, (ushort)(c.V0));
    c.V0 = ps.ReadU16(c.S0 + 2u);
    c.V0 = c.V0 + 8u;
    ps.WriteU16(c.A0 + 44u, (ushort)(c.V0));
    ps.WriteU16(c.A0 + 20u, (ushort)(c.V0));
    c.V0 = ps.ReadU16(c.S0 + 6u);
    c.V0 = c.V0 - 8u;
    ps.WriteU16(c.A0 + 22u, (ushort)(c.V0));
    ps.WriteU16(c.A0 + 10u, (ushort)(c.V0));
    c.V0 = ps.ReadU16(c.S0 + 6u);
    c.V0 = c.V0 + 8u;
    ps.WriteU16(c.A0 + 46u, (ushort)(c.V0));
    ps.WriteU16(c.A0 + 34u, (ushort)(c.V0));
    c.V1 = ps.ReadU16(c.S0 + 36u);
    c.V0 = 277u;
    ps.WriteU16(c.A0 + 50u, (ushort)(c.V0));
    ps.WriteU16(c.A0 + 38u, (ushort)(c.V1));
    // +126 starts at 96 and the step moves to 1. The shared byte writes then run, so 96 already
    // shows on this frame.
    c.V0 = ps.ReadU16(c.S0 + 44u);
    c.V1 = 96u;
    ps.WriteU16(c.S0 + 126u, (ushort)(c.V1));
    c.V0 = c.V0 + 1u;
    ps.WriteU16(c.S0 + 44u, (ushort)(c.V0));
    goto l_801c2968;
l_801c2950:
    ps.WriteU32(c.S0 + 100u, c.V0);
l_801c2958:
    c.A0 = c.S0;
    c.RA = 0x80172C8C;
    DestroyEntity_ric(c, m);
    goto l_801c2a00;
l_801c2968:
    c.V0 = ps.ReadU32(c.S0 + 100u);
    c.A0 = 2148007936u;
    c.A0 = c.A0 + 28652u;
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V1 = c.V1 + c.V0;
    c.V0 = c.V1 << 2;
    c.V1 = ps.ReadU8(c.S0 + 126u);
    c.A0 = c.V0 + c.A0;
    ps.WriteU8(c.A0 + 42u, (byte)(c.V1));
    ps.WriteU8(c.A0 + 30u, (byte)(c.V1));
    ps.WriteU8(c.A0 + 18u, (byte)(c.V1));
    ps.WriteU8(c.A0 + 6u, (byte)(c.V1));
    ps.WriteU8(c.A0 + 41u, (byte)(c.V1));
    ps.WriteU8(c.A0 + 29u, (byte)(c.V1));
    ps.WriteU8(c.A0 + 17u, (byte)(c.V1));
    ps.WriteU8(c.A0 + 5u, (byte)(c.V1));
    ps.WriteU8(c.A0 + 40u, (byte)(c.V1));
    ps.WriteU8(c.A0 + 28u, (byte)(c.V1));
    ps.WriteU8(c.A0 + 16u, (byte)(c.V1));
    ps.WriteU8(c.A0 + 4u, (byte)(c.V1));
l_801c2a00:
    c.RA = ps.ReadU32(c.SP + 20u);
    c.S0 = ps.ReadU32(c.SP + 16u);
    c.SP = c.SP + 24u;
}

/// <summary>
/// The main step (0 setup, 1 unlock, 2 radius growth, 3 timed release) runs first. A movement mode
/// at +134 (1 orbit, 2 linear) runs after it, and finally the record is redrawn and a factory
/// spawned unless the mode is 0. Steps above 3 go straight to the mode stage.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RicEntitySubwpnBible(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
{
    PSMemory ps = (PSMemory)m;
    // The 40-byte frame holds S1..S4, which carry values across the rsin and rcos calls.
    c.SP -= 40u;
    ps.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    ps.WriteU32(c.SP + 36u, c.RA);
    ps.WriteU32(c.SP + 32u, c.S4);
    ps.WriteU32(c.SP + 28u, c.S3);
    ps.WriteU32(c.SP + 24u, c.S2);
    ps.WriteU32(c.SP + 20u, c.S1);
    c.V1 = ps.ReadU16(c.S0 + 44u);
    c.V0 = 1u;
    if (c.V1 == c.V0) goto l_801c3148;
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    if (c.V0 != 0u) goto l_801c2f6c;
    c.V0 = 2u;
    if (c.V1 == c.V0) goto l_801c2f7c;
    c.V0 = 3u;
    if (c.V1 == c.V0) goto l_801c3ca0;
l_801c2f60:
    goto l_801c3630;
l_801c2f6c:
    if (c.V1 != 0u) goto l_801c2f60;
    // The record request is the same as in the trail routine; on -1 the entity is destroyed and
    // the mode stage is skipped.
    c.A0 = 4u;
    c.V0 = 2147745792u;
    c.V0 = ps.ReadU32(c.V0 - 14408u);
    c.A1 = 1u;
    c.RA = 0x80172D7C;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V1 = 4294967295u;
    if (c.V0 == c.V1) goto l_801c2fb0;
    ps.WriteU32(c.S0 + 100u, c.V0);
    goto l_801c304c;
l_801c2fb0:
    ps.WriteU32(c.S0 + 100u, c.V0);
    c.A0 = c.S0;
    c.RA = 0x80172D98;
    DestroyEntity_ric(c, m);
    goto l_801c3a60;
l_801c304c:
    c.V0 = ps.ReadU32(c.S0 + 100u);
    c.V1 = 75628544u;
    ps.WriteU32(c.S0 + 52u, c.V1);
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V1 = c.V1 + c.V0;
    c.V0 = c.V1 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652u;
    c.A3 = c.V0 + c.V1;
    c.V1 = 30u;
    ps.WriteU16(c.A3 + 26u, (ushort)(c.V1));
    c.V1 = 383u;
    ps.WriteU16(c.A3 + 14u, (ushort)(c.V1));
    c.V1 = 152u;
    ps.WriteU8(c.A3 + 36u, (byte)(c.V1));
    ps.WriteU8(c.A3 + 12u, (byte)(c.V1));
    c.V1 = 216u;
    ps.WriteU8(c.A3 + 25u, (byte)(c.V1));
    ps.WriteU8(c.A3 + 13u, (byte)(c.V1));
    c.V1 = 168u;
    ps.WriteU8(c.A3 + 48u, (byte)(c.V1));
    ps.WriteU8(c.A3 + 24u, (byte)(c.V1));
    c.V1 = 240u;
    ps.WriteU8(c.A3 + 49u, (byte)(c.V1));
    ps.WriteU8(c.A3 + 37u, (byte)(c.V1));
    // +38 gets the halfword at 0x80070000 + 13308 plus one. +50 gets 264, which has bit 3 set.
    c.V1 = 2147942400u;
    c.V0 = ps.ReadU16(c.V1 + 13308u);
    c.V1 = 264u;
    ps.WriteU16(c.A3 + 50u, (ushort)(c.V1));
    c.V0 = c.V0 + 1u;
    ps.WriteU16(c.A3 + 38u, (ushort)(c.V0));
    // +132 becomes 32 when entity +20 is nonzero and -32 otherwise.
    c.V0 = ps.ReadU16(c.S0 + 20u);
    if (c.V0 == 0u) goto l_801c3138;
    c.V1 = 32u;
    goto l_801c313c;
l_801c3138:
    c.V1 = 4294967264u;
l_801c313c:
    c.A0 = c.S0;
    c.V0 = 5u;
    ps.WriteU16(c.S0 + 132u, (ushort)(c.V1));
    ps.WriteU16(c.S0 + 176u, (ushort)(c.V0));
    c.RA = 0x80172E4C;
    RicSetSubweaponParams(c, m);
    c.V0 = ps.ReadU16(c.S0 + 44u);
    c.V1 = 6u;
    ps.WriteU8(c.S0 + 70u, (byte)(c.V1));
    ps.WriteU8(c.S0 + 71u, (byte)(c.V1));
    // V0 holds the step read before the byte stores, so the shared increment moves step 0 to 1 on
    // the same call.
    goto l_801c2fa4;
l_801c3148:
    c.V1 = ps.ReadU32(c.S0 + 100u);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652u;
    c.A3 = c.V0 + c.V1;
    c.V0 = ps.ReadU16(c.A3 + 50u);
    // Masking with 65527 clears bit 3: 264 becomes 256.
    c.V0 = c.V0 & 65527u;
    ps.WriteU16(c.A3 + 50u, (ushort)(c.V0));
    // Raising +134 picks the orbit branch when it was 0. Control then falls into step 2, so the
    // radius also grows this frame.
    c.V0 = ps.ReadU16(c.S0 + 134u);
    c.V1 = ps.ReadU16(c.S0 + 44u);
    c.V0 = c.V0 + 1u;
    c.V1 = c.V1 + 1u;
    ps.WriteU16(c.S0 + 134u, (ushort)(c.V0));
    ps.WriteU16(c.S0 + 44u, (ushort)(c.V1));
l_801c2f7c:
    c.V0 = ps.ReadU16(c.S0 + 124u);
    c.V1 = ps.ReadU16(c.S0 + 126u);
    c.V0 = c.V0 + 1u;
    c.V1 = c.V1 + 1u;
    ps.WriteU16(c.S0 + 126u, (ushort)(c.V1));
    c.V1 = c.V1 << 16;
    c.V1 = (uint)((int)c.V1 >> 16);
    c.V1 = (uint)((int)c.V1 < 48 ? 1 : 0);
    ps.WriteU16(c.S0 + 124u, (ushort)(c.V0));
    if (c.V1 != 0u) goto l_801c3630;
    c.V0 = ps.ReadU16(c.S0 + 44u);
l_801c2fa4:
    c.V0 = c.V0 + 1u;
    ps.WriteU16(c.S0 + 44u, (ushort)(c.V0));
    goto l_801c3630;
l_801c3ca0:
    c.V0 = ps.ReadU16(c.S0 + 124u);
    c.V0 = c.V0 + 1u;
    ps.WriteU16(c.S0 + 124u, (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 300 ? 1 : 0);
    if (c.V0 != 0u) goto l_801c3630;
    // 0xFBFF0000 | 0xFFFF clears bit 26 of the flag word at +52.
    c.V0 = 4227792896u;
    c.V0 = c.V0 | 65535u;
    c.A1 = 786432u;
    c.V1 = ps.ReadU32(c.S0 + 52u);
    // +12 becomes -786432, which is -(12<<16). +8 gets the same value when +20 is nonzero and
    // +786432 when +20 is zero.
    c.A0 = ps.ReadU16(c.S0 + 20u);
    c.V1 = c.V1 & c.V0;
    if (c.A0 != 0u) goto l_801c3ce4;
    ps.WriteU32(c.S0 + 52u, c.V1);
    c.V0 = 4294180864u;
    goto l_801c3ce8;
l_801c3ce4:
    ps.WriteU32(c.S0 + 52u, c.V1);
    c.A1 = 4294180864u;
    c.V0 = 4294180864u;
l_801c3ce8:
    ps.WriteU32(c.S0 + 8u, c.A1);
    ps.WriteU32(c.S0 + 12u, c.V0);
    // The call at 0x80040000 - 14372 takes 1714. Afterwards mode 1 becomes 2, and step 3 becomes
    // 4, which only runs the mode stage.
    c.V0 = 2147745792u;
    c.V0 = ps.ReadU32(c.V0 - 14372u);
    c.A0 = 1714u;
    c.RA = 0x80172F50;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    c.V0 = ps.ReadU16(c.S0 + 134u);
    c.V1 = ps.ReadU16(c.S0 + 44u);
    c.V0 = c.V0 + 1u;
    c.V1 = c.V1 + 1u;
    ps.WriteU16(c.S0 + 134u, (ushort)(c.V0));
    ps.WriteU16(c.S0 + 44u, (ushort)(c.V1));
l_801c3630:
    c.V1 = (uint)((short)ps.ReadU16(c.S0 + 134u));
    c.V0 = 1u;
    if (c.V1 == c.V0) goto l_801c3690;
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    if (c.V0 != 0u) goto l_801c3800;
    c.V0 = 2u;
    if (c.V1 == c.V0) goto l_801c37f8;
    goto l_801c3800;
l_801c3690:
    c.A0 = (uint)((short)ps.ReadU16(c.S0 + 128u));
    c.RA = 0x80172F9C;
    Recompiled.SoTN_main.rsin(c, m);
    c.A0 = (uint)((short)ps.ReadU16(c.S0 + 128u));
    c.S1 = c.V0;
    c.RA = 0x80172FA8;
    Recompiled.SoTN_main.rcos(c, m);
    c.V1 = (uint)((short)ps.ReadU16(c.S0 + 126u));
    long d = (long)(int)c.S1 * (long)(int)c.V1;
    c.LO = (uint)d; c.HI = (uint)(d >> 32);
    c.A0 = c.LO;
    c.A2 = c.V0;
    long d0 = (long)(int)c.A2 * (long)(int)c.V1;
    c.LO = (uint)d0; c.HI = (uint)(d0 >> 32);
    c.V0 = c.LO;
    c.S2 = (uint)((int)c.A0 >> 12);
    // The point is rotated by a again: S2 = (cos a·S2 + sin a·S3)>>12 and S3 = (cos a·S3 − sin
    // a·S2)>>12, using the low words.
    long d1 = (long)(int)c.A2 * (long)(int)c.S2;
    c.LO = (uint)d1; c.HI = (uint)(d1 >> 32);
    c.A1 = c.LO;
    c.S3 = (uint)((int)c.V0 >> 12);
    long d2 = (long)(int)c.S1 * (long)(int)c.S3;
    c.LO = (uint)d2; c.HI = (uint)(d2 >> 32);
    c.V0 = c.LO;
    long d3 = (long)(int)c.A2 * (long)(int)c.S3;
    c.LO = (uint)d3; c.HI = (uint)(d3 >> 32);
    c.V1 = c.LO;
    long d4 = (long)(int)c.S1 * (long)(int)c.S2;
    c.LO = (uint)d4; c.HI = (uint)(d4 >> 32);
    c.A0 = (uint)((short)ps.ReadU16(c.S0 + 130u));
    c.A1 = c.A1 + c.V0;
    c.S2 = (uint)((int)c.A1 >> 12);
    c.V0 = c.LO;
    c.V1 = c.V1 - c.V0;
    c.S3 = (uint)((int)c.V1 >> 12);
    c.RA = 0x80173020;
    Recompiled.SoTN_main.rsin(c, m);
    // Angle b at +130 then rotates S2 against a zero third coordinate, giving A1 = (cos b·S2)>>12.
    c.A0 = (uint)((short)ps.ReadU16(c.S0 + 130u));
    c.S1 = c.V0;
    c.RA = 0x8017302C;
    Recompiled.SoTN_main.rcos(c, m);
    c.A2 = c.V0;
    c.S4 = 0u;
    long d5 = (long)(int)c.A2 * (long)(int)c.S2;
    c.LO = (uint)d5; c.HI = (uint)(d5 >> 32);
    c.V0 = c.LO;
    long d6 = (long)(int)c.S1 * (long)(int)c.S4;
    c.LO = (uint)d6; c.HI = (uint)(d6 >> 32);
    c.A0 = c.LO;
    long d7 = (long)(int)c.A2 * (long)(int)c.S4;
    c.LO = (uint)d7; c.HI = (uint)(d7 >> 32);
    c.V1 = c.LO;
    long d8 = (long)(int)c.S1 * (long)(int)c.S2;
    c.LO = (uint)d8; c.HI = (uint)(d8 >> 32);
    c.V0 = c.V0 + c.A0;
    c.A1 = (uint)((int)c.V0 >> 12);
    c.V0 = c.LO;
    c.V1 = c.V1 - c.V0;
    // A3 combines cos b·((−sin b·S2)>>12) with sin b·S3. It adds them when +20 is nonzero and
    // subtracts otherwise.
    c.V0 = ps.ReadU16(c.S0 + 20u);
    if (c.V0 == 0u) goto l_801c378c;
    c.A3 = (uint)((int)c.V1 >> 12);
    long d10 = (long)(int)c.A2 * (long)(int)c.A3;
    c.LO = (uint)d10; c.HI = (uint)(d10 >> 32);
    c.V0 = c.LO;
    long d11 = (long)(int)c.S1 * (long)(int)c.S3;
    c.LO = (uint)d11; c.HI = (uint)(d11 >> 32);
    c.V1 = c.LO;
    c.V0 = c.V0 + c.V1;
    goto l_801c3798;
l_801c378c:
    c.A3 = (uint)((int)c.V1 >> 12);
    long d9 = (long)(int)c.A2 * (long)(int)c.A3;
    c.LO = (uint)d9; c.HI = (uint)(d9 >> 32);
    c.V0 = c.LO;
    long d12 = (long)(int)c.S1 * (long)(int)c.S3;
    c.LO = (uint)d12; c.HI = (uint)(d12 >> 32);
    c.V1 = c.LO;
    c.V0 = c.V0 - c.V1;
l_801c3798:
    c.A3 = (uint)((int)c.V0 >> 12);
    c.V0 = ps.ReadU16(c.S0 + 20u);
    // The mask keeps a in 0..4095; 4000 + 128 gives 32, so one turn takes 32 frames.
    c.V1 = (uint)((short)ps.ReadU16(c.S0 + 128u));
    if (c.V0 == 0u) goto l_801c37ac;
    c.V1 = c.V1 + 128u;
    goto l_801c37b0;
l_801c37ac:
    c.V1 = c.V1 - 128u;
l_801c37b0:
    c.V0 = ps.ReadU16(c.S0 + 130u);
    c.A0 = ps.ReadU16(c.S0 + 132u);
    c.V1 = c.V1 & 4095u;
    ps.WriteU16(c.S0 + 128u, (ushort)(c.V1));
    c.V0 = c.V0 + c.A0;
    ps.WriteU16(c.S0 + 130u, (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    if ((int)c.V0 >= 0) goto l_801c37d8;
    c.V0 = 0u - c.V0;
l_801c37d8:
    c.V0 = (uint)((int)c.V0 < 512 ? 1 : 0);
    if (c.V0 != 0u) goto l_801c37e8;
    c.V0 = (uint)((short)ps.ReadU16(c.S0 + 132u));
    c.V0 = 0u - c.V0;
    ps.WriteU16(c.S0 + 132u, (ushort)(c.V0));
l_801c37e8:
    c.V0 = 2147942400u;
    c.V0 = ps.ReadU16(c.V0 + 13274u);
    c.V0 = c.V0 + c.A1;
    ps.WriteU16(c.S0 + 2u, (ushort)(c.V0));
    c.V0 = 2147942400u;
    c.V0 = ps.ReadU16(c.V0 + 13278u);
    c.V0 = c.V0 + c.A3;
    ps.WriteU16(c.S0 + 6u, (ushort)(c.V0));
    c.V0 = 2147942400u;
    // +36 gets the halfword at 0x80070000 + 13308, plus 2 when S3 is negative and minus 2
    // otherwise.
    c.V0 = ps.ReadU16(c.V0 + 13308u);
    if ((int)c.S3 >= 0) goto l_801c37f0;
    c.V0 = c.V0 + 2u;
    goto l_801c37f4;
l_801c37f0:
    c.V0 = c.V0 - 2u;
l_801c37f4:
    ps.WriteU16(c.S0 + 36u, (ushort)(c.V0));
    goto l_801c3800;
l_801c37f8:
    c.V0 = ps.ReadU32(c.S0 + 0u);
    c.A0 = ps.ReadU32(c.S0 + 8u);
    c.V1 = ps.ReadU32(c.S0 + 4u);
    c.A1 = ps.ReadU32(c.S0 + 12u);
    c.V0 = c.V0 + c.A0;
    ps.WriteU32(c.S0 + 0u, c.V0);
    c.V0 = ps.ReadU32(c.S0 + 12u);
    c.V1 = c.V1 + c.A1;
    ps.WriteU32(c.S0 + 4u, c.V1);
    c.V1 = 4294836224u;
    c.V0 = c.V0 + c.V1;
    ps.WriteU32(c.S0 + 12u, c.V0);
l_801c3800:
    c.V0 = ps.ReadU16(c.S0 + 134u);
    c.V0 = (uint)((short)c.V0);
    if (c.V0 != 0u) goto l_801c3884;
    c.A0 = c.S0;
    goto l_801c3a60;
l_801c3884:
    c.A0 = c.S0;
    // The corners are rebuilt as x±8 and y±12, a 16 by 24 box, and +38 copies entity +36.
    c.V1 = ps.ReadU32(c.S0 + 100u);
    c.A1 = 2148007936u;
    c.A1 = c.A1 + 28652u;
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.A3 = c.V0 + c.A1;
    c.V1 = ps.ReadU16(c.A0 + 2u);
    c.V0 = ps.ReadU16(c.A0 + 6u);
    c.A1 = c.V1 - 8u;
    c.V1 = c.V1 + 8u;
    c.A2 = c.V0 - 12u;
    c.V0 = c.V0 + 12u;
    ps.WriteU16(c.A3 + 32u, (ushort)(c.A1));
    ps.WriteU16(c.A3 + 8u, (ushort)(c.A1));
    // A1 = 62 and A2 = 0 are the factory arguments, passed with the entity in A0.
    c.A1 = 62u;
    ps.WriteU16(c.A3 + 44u, (ushort)(c.V1));
    ps.WriteU16(c.A3 + 20u, (ushort)(c.V1));
    ps.WriteU16(c.A3 + 22u, (ushort)(c.A2));
    ps.WriteU16(c.A3 + 10u, (ushort)(c.A2));
    ps.WriteU16(c.A3 + 46u, (ushort)(c.V0));
    ps.WriteU16(c.A3 + 34u, (ushort)(c.V0));
    c.V0 = ps.ReadU16(c.A0 + 36u);
    c.A2 = 0u;
    ps.WriteU16(c.A3 + 38u, (ushort)(c.V0));
    c.RA = 0x80173224;
    RicCreateEntFactoryFromEntity(c, m);
    // Multiplying n by 0xCCCCCCCD and shifting HI right by 3 gives q = n/10. The call with 2243
    // happens only when q·10 equals n: 40 calls, while 37 (q = 3) does not.
    c.V0 = 3435921408u;
    c.A0 = 2147745792u;
    c.A0 = ps.ReadU32(c.A0 - 14140u);
    c.V0 = c.V0 | 52429u;
    ulong mu0 = (ulong)c.A0 * (ulong)c.V0;
    c.LO = (uint)mu0; c.HI = (uint)(mu0 >> 32);
    c.V1 = c.HI;
    c.V1 = c.V1 >> 3;
    c.V0 = c.V1 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 1;
    if (c.A0 != c.V0) goto l_801c3a60;
    c.V0 = 2147745792u;
    c.V0 = ps.ReadU32(c.V0 - 14372u);
    c.A0 = 2243u;
    c.RA = 0x80173268;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
l_801c3a60:
    c.RA = ps.ReadU32(c.SP + 36u);
    c.S4 = ps.ReadU32(c.SP + 32u);
    c.S3 = ps.ReadU32(c.SP + 28u);
    c.S2 = ps.ReadU32(c.SP + 24u);
    c.S1 = ps.ReadU32(c.SP + 20u);
    c.S0 = ps.ReadU32(c.SP + 16u);
    c.SP = c.SP + 40u;
}

}
