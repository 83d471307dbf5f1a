using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_np3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityFallingRock2_np3(CpuContext c, IMemory m)
        {
var memory = (PSMemory)m;
// The registers this routine changes are saved here and restored at the shared exit. Every branch
// must fall through to that exit.
c.SP = c.SP - 72;
memory.WriteU32(c.SP + 56, c.S0);
c.S0 = c.A0;
memory.WriteU32(c.SP + 68, c.RA);
memory.WriteU32(c.SP + 64, c.S2);
memory.WriteU32(c.SP + 60, c.S1);
c.V0 = memory.ReadU16(c.S0 + 48);
c.V1 = memory.ReadU16(c.S0 + 44);
if (c.V1 == 0)
{
    c.S2 = c.V0 & 15;
    c.A0 = 2149056512;
    c.A0 = c.A0 + 2728;
    c.RA = 2149275228;
    InitializeEntity_np3(c, m);
    c.V0 = c.S2 + 31;
    memory.WriteU16(c.S0 + 86, (ushort)c.V0);
    c.V0 = memory.ReadU8(c.S0 + 25);
    c.V1 = 159;
    memory.WriteU16(c.S0 + 36, (ushort)c.V1);
    c.V0 = c.V0 | 4;
    memory.WriteU8(c.S0 + 25, (byte)c.V0);
}
else
{
    c.S2 = c.V0 & 15;
    c.V0 = 1;
    if (c.V1 == c.V0)
    {
    c.RA = 2149275268;
    MoveEntity_np3(c, m);
    c.A2 = c.SP + 16;
    c.A3 = (uint)(short)memory.ReadU16(c.S0 + 6);
    c.V0 = memory.ReadU32(c.S0 + 12);
    c.V1 = memory.ReadU16(c.S0 + 30);
    c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2);
    // This adds 0x4000 to the 32-bit Y velocity every frame. +30 also drops by 32 each frame.
    c.V0 = c.V0 + 16384;
    c.V1 = c.V1 - 32;
    memory.WriteU32(c.S0 + 12, c.V0);
    c.V0 = c.S2 << 1;
    memory.WriteU16(c.S0 + 30, (ushort)c.V1);
    c.At = 2149056512;
    c.At = c.At + c.V0;
    // The halfword table is indexed by the low 4 bits of +48 and gives this rock's Y offset for
    // the probe.
    c.A1 = memory.ReadU16(c.At + 4612);
    c.V0 = 2147745792;
    c.V0 = memory.ReadU32(c.V0 - 14404);
    c.A1 = c.A3 + c.A1;
    c.A3 = 0;
    c.RA = 2149275340;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = memory.ReadU32(c.SP + 16);
    c.V0 = c.V0 & 1;
    if (c.V0 == 0)
    {
        c.V0 = 262144;
    }
    else
    {
        c.V0 = 262144;
        c.V1 = memory.ReadU32(c.S0 + 12);
        // This is a signed test against 0x40000, and only a speed strictly greater breaks the
        // rock. A rock landing at exactly 0x40000 or slower bounces instead.
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0)
        {
        c.A0 = 2148007936;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 2149275396;
        AllocEntity_np3(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0)
        {
    c.A0 = 2;
        }
        else
        {
    c.A0 = 2;
    c.A1 = c.S0;
    c.A2 = c.S1;
    c.RA = 2149275420;
    CreateEntityFromEntity_np3(c, m);
    c.V0 = 17;
    if (c.S2 != 0)
    {
        memory.WriteU16(c.S1 + 48, (ushort)c.V0);
    }
    else
    {
        // When the low 4 bits are zero, 17 is overwritten, so the child ends with 19. Otherwise
        // the child keeps 17.
        memory.WriteU16(c.S1 + 48, (ushort)c.V0);
        c.V0 = 19;
        memory.WriteU16(c.S1 + 48, (ushort)c.V0);
    }
        }
        c.A0 = c.S0;
        c.RA = 2149275448;
        DestroyEntity_np3(c, m);
        }
        else
        {
        c.V0 = memory.ReadU32(c.S0 + 12);
        // SP+40 is offset 24 of the result buffer filled at SP+16. Its halfword is added to Y so
        // the rock sits at the reported surface before it rebounds.
        c.V1 = memory.ReadU16(c.SP + 40);
        c.A0 = 0 - c.V0;
        c.V0 = memory.ReadU16(c.S0 + 6);
        c.A1 = c.A0;
        memory.WriteU32(c.S0 + 12, c.A0);
        c.V0 = c.V0 + c.V1;
        if ((int)c.A0 >= 0)
        {
            memory.WriteU16(c.S0 + 6, (ushort)c.V0);
        }
        else
        {
            memory.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.A1 = c.A0 + 7;
        }
        // Keeps 7/8 of the rebound speed. The +7 makes the shift round toward zero for negative
        // values. Example: a landing speed of 0x30000 becomes -0x30000, and -0x30000 - (-0x6000) =
        // -0x2A000.
        c.V0 = (uint)((int)c.A1 >> 3);
        c.V0 = c.A0 - c.V0;
        memory.WriteU32(c.S0 + 12, c.V0);
        }
    }
    }
}
c.RA = memory.ReadU32(c.SP + 68);
c.S2 = memory.ReadU32(c.SP + 64);
c.S1 = memory.ReadU32(c.SP + 60);
c.S0 = memory.ReadU32(c.SP + 56);
c.SP = c.SP + 72;
        }

#if false // Left out of the build (see README): needs EntityStairwayPiece_np3, itself left out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityStairwayPiece_np3(CpuContext c, IMemory m)
        {
        RandoPatch.EntityStairwayPiece_np3(c, m);

        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityFallingRock_np3(CpuContext c, IMemory m)
        {
var memory = (PSMemory)m;
c.SP = c.SP - 72;
memory.WriteU32(c.SP + 64, c.S2);
c.S2 = c.A0;
memory.WriteU32(c.SP + 68, c.RA);
memory.WriteU32(c.SP + 60, c.S1);
memory.WriteU32(c.SP + 56, c.S0);
c.V0 = memory.ReadU16(c.S2 + 48);
c.V1 = memory.ReadU16(c.S2 + 44);
if (c.V1 == 0)
{
    c.S1 = c.V0 & 15;
    c.A0 = 2149056512;
    c.A0 = c.A0 + 2728;
    c.RA = 2149276844;
    InitializeEntity_np3(c, m);
    c.V0 = c.S1 + 31;
    memory.WriteU16(c.S2 + 86, (ushort)c.V0);
    c.V0 = memory.ReadU8(c.S2 + 25);
    c.V1 = 96;
    memory.WriteU16(c.S2 + 28, (ushort)c.V1);
    memory.WriteU16(c.S2 + 26, (ushort)c.V1);
    c.V0 = c.V0 | 7;
    memory.WriteU8(c.S2 + 25, (byte)c.V0);
    c.RA = 2149276880;
    Dispatcher.Call(c, m, 2149290172);
    // The speed is always between 16 and 47.
    c.S1 = c.V0 & 31;
    c.S1 = c.S1 + 16;
    c.RA = 2149276892;
    Dispatcher.Call(c, m, 2149290172);
    c.S0 = c.V0 << 1;
    c.S0 = c.S0 + c.V0;
    c.S0 = c.S0 << 1;
    c.S0 = c.S0 + 2304;
    c.S0 = c.S0 << 16;
    // Only the low 16 bits of the angle count, taken as a signed value, before they go to rcos and
    // rsin.
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 2149276924;
    Recompiled.SoTN_main.rcos(c, m);
    // Only the low 32 bits of the product are used as velocity. HI is set but never read here.
    long sotn_np3_v5 = (long)(int)c.S1 * (long)(int)c.V0;
    c.LO = (uint)sotn_np3_v5;
    c.HI = (uint)(sotn_np3_v5 >> 32);
    c.A0 = c.S0;
    c.V0 = c.LO;
    memory.WriteU32(c.S2 + 8, c.V0);
    c.RA = 2149276944;
    Recompiled.SoTN_main.rsin(c, m);
    long sotn_np3_v9 = (long)(int)c.S1 * (long)(int)c.V0;
    c.LO = (uint)sotn_np3_v9;
    c.HI = (uint)(sotn_np3_v9 >> 32);
    c.V1 = memory.ReadU32(c.S2 + 8);
    c.V0 = c.LO;
    // Only a positive X velocity sets +20 to 1. A zero or negative one leaves +20 as
    // InitializeEntity left it.
    if ((int)c.V1 <= 0)
    {
        memory.WriteU32(c.S2 + 12, c.V0);
    }
    else
    {
        memory.WriteU32(c.S2 + 12, c.V0);
        c.V0 = 1;
        memory.WriteU16(c.S2 + 20, (ushort)c.V0);
    }
}
else
{
    c.S1 = c.V0 & 15;
    c.V0 = 1;
    if (c.V1 == c.V0)
    {
    c.RA = 2149276984;
    MoveEntity_np3(c, m);
    c.A2 = c.SP + 16;
    c.A3 = 0;
    c.A1 = (uint)(short)memory.ReadU16(c.S2 + 6);
    c.A0 = (uint)(short)memory.ReadU16(c.S2 + 2);
    c.V0 = memory.ReadU32(c.S2 + 12);
    c.V1 = memory.ReadU16(c.S2 + 30);
    // The per-frame gravity is 0x2000, half of what EntityFallingRock2 uses.
    c.V0 = c.V0 + 8192;
    c.V1 = c.V1 - 32;
    memory.WriteU32(c.S2 + 12, c.V0);
    memory.WriteU16(c.S2 + 30, (ushort)c.V1);
    c.V0 = 2147745792;
    c.V0 = memory.ReadU32(c.V0 - 14404);
    // The probe point is 8 pixels below the entity's Y.
    c.A1 = c.A1 + 8;
    c.RA = 2149277044;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = memory.ReadU32(c.SP + 16);
    c.V0 = c.V0 & 1;
    // Any contact destroys this rock. Unlike EntityFallingRock2, it has no speed test and no
    // bounce.
    if (c.V0 != 0)
    {
        c.A0 = 2148007936;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 2149277080;
        AllocEntity_np3(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
    c.A0 = 6;
        }
        else
        {
    c.A0 = 6;
    c.A1 = c.S2;
    c.A2 = c.S0;
    c.RA = 2149277104;
    CreateEntityFromEntity_np3(c, m);
    c.V0 = 16;
    if (c.S1 != 0)
    {
        memory.WriteU16(c.S0 + 48, (ushort)c.V0);
    }
    else
    {
        memory.WriteU16(c.S0 + 48, (ushort)c.V0);
        c.V0 = 19;
        memory.WriteU16(c.S0 + 48, (ushort)c.V0);
    }
        }
        c.A0 = c.S2;
        c.RA = 2149277132;
        DestroyEntity_np3(c, m);
    }
    }
}
c.RA = memory.ReadU32(c.SP + 68);
c.S2 = memory.ReadU32(c.SP + 64);
c.S1 = memory.ReadU32(c.SP + 60);
c.S0 = memory.ReadU32(c.SP + 56);
c.SP = c.SP + 72;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityLightningThunder_np3(CpuContext c, IMemory m)
        {
var memory = (PSMemory)m;
c.SP = c.SP - 24;
memory.WriteU32(c.SP + 16, c.S0);
c.S0 = c.A0;
memory.WriteU32(c.SP + 20, c.RA);
c.V0 = memory.ReadU16(c.S0 + 44);
if (c.V0 == 0)
{
    c.A0 = 2149056512;
    c.A0 = c.A0 + 2728;
    c.RA = 2149277208;
    InitializeEntity_np3(c, m);
    // The mask is 0xF7FFFFFF, which clears only bit 27 of +52.
    c.A0 = 4160684032;
    c.A0 = c.A0 | 65535;
    c.V0 = memory.ReadU32(c.S0 + 52);
    c.V1 = 42;
    memory.WriteU16(c.S0 + 36, (ushort)c.V1);
    c.V0 = c.V0 & c.A0;
    memory.WriteU32(c.S0 + 52, c.V0);
    c.RA = 2149277240;
    Dispatcher.Call(c, m, 2149290172);
    c.A0 = 1637;
    c.A1 = 64;
    c.A2 = memory.ReadU16(c.S0 + 2);
    c.V0 = c.V0 & 1;
    memory.WriteU16(c.S0 + 20, (ushort)c.V0);
    c.V0 = 2147745792;
    c.V0 = memory.ReadU32(c.V0 - 14248);
    c.A2 = c.A2 << 16;
    // This is X shifted arithmetically by 4, minus 8. Example: X = 128 gives 0.
    c.A2 = (uint)((int)c.A2 >> 20);
    c.A2 = c.A2 - 8;
    c.RA = 2149277284;
    Dispatcher.Call(c, m, c.V0);
}
c.A0 = 2149056512;
c.A0 = c.A0 + 4628;
c.A1 = c.S0;
c.RA = 2149277300;
AnimateEntity_np3(c, m);
// The entity lives until AnimateEntity_np3 returns 0 for the table at +4628.
if (c.V0 == 0)
{
    c.A0 = c.S0;
    c.RA = 2149277316;
    DestroyEntity_np3(c, m);
}
c.RA = memory.ReadU32(c.SP + 20);
c.S0 = memory.ReadU32(c.SP + 16);
c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityLightningCloud_np3(CpuContext c, IMemory m)
        {
var memory = (PSMemory)m;
c.SP = c.SP - 24;
memory.WriteU32(c.SP + 16, c.S0);
c.S0 = c.A0;
memory.WriteU32(c.SP + 20, c.RA);
c.V0 = memory.ReadU16(c.S0 + 44);
if (c.V0 == 0)
{
    c.A0 = 2149056512;
    c.A0 = c.A0 + 2728;
    c.RA = 2149277384;
    InitializeEntity_np3(c, m);
    c.A0 = 4160684032;
    c.A0 = c.A0 | 65535;
    c.V0 = memory.ReadU32(c.S0 + 52);
    c.V1 = 41;
    memory.WriteU16(c.S0 + 36, (ushort)c.V1);
    c.V1 = memory.ReadU16(c.S0 + 48);
    c.V0 = c.V0 & c.A0;
    memory.WriteU32(c.S0 + 52, c.V0);
    c.V0 = memory.ReadU16(c.S0 + 48);
    c.V1 = c.V1 << 2;
    c.V0 = c.V0 + 34;
    memory.WriteU16(c.S0 + 86, (ushort)c.V0);
    c.V0 = memory.ReadU16(c.S0 + 48);
    c.At = 2149056512;
    c.At = c.At + c.V1;
    // Each entry holds 4 bytes, with X at +0 and Y at +2, indexed by +48.
    c.V1 = memory.ReadU16(c.At + 4640);
    c.V0 = c.V0 << 2;
    memory.WriteU16(c.S0 + 2, (ushort)c.V1);
    c.At = 2149056512;
    c.At = c.At + c.V0;
    c.V1 = memory.ReadU16(c.At + 4642);
    c.V0 = 5;
    memory.WriteU16(c.S0 + 128, (ushort)c.V0);
    memory.WriteU16(c.S0 + 6, (ushort)c.V1);
}
c.V0 = memory.ReadU16(c.S0 + 128);
c.V0 = c.V0 - 1;
memory.WriteU16(c.S0 + 128, (ushort)c.V0);
// The timer is set to 5 and counted down on the init frame too, so the entity is destroyed on its
// fifth call. Only the low 16 bits are tested.
c.V0 = c.V0 << 16;
if (c.V0 == 0)
{
    c.A0 = c.S0;
    c.RA = 2149277516;
    DestroyEntity_np3(c, m);
}
c.RA = memory.ReadU32(c.SP + 20);
c.S0 = memory.ReadU32(c.SP + 16);
c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHeartRoomSwitch_np3(CpuContext c, IMemory m)
        {
var memory = (PSMemory)m;
c.SP = c.SP - 32;
memory.WriteU32(c.SP + 24, c.S0);
c.S0 = c.A0;
c.A1 = 8;
c.A2 = 4;
memory.WriteU32(c.SP + 28, c.RA);
c.A3 = 4;
c.RA = 2149277568;
// The value returned here is held until step 1, where a nonzero result means the switch is pressed
// this frame.
Dispatcher.Call(c, m, 2149307784);
c.V1 = memory.ReadU16(c.S0 + 44);
if (c.V1 == 0)
{
    c.A0 = c.V0;
    c.A0 = 2149056512;
    c.A0 = c.A0 + 2728;
    c.RA = 2149277620;
    InitializeEntity_np3(c, m);
    c.V0 = 9;
    memory.WriteU16(c.S0 + 86, (ushort)c.V0);
    c.V0 = 94;
    memory.WriteU16(c.S0 + 36, (ushort)c.V0);
    c.V0 = 2147745792;
    // If the saved byte is already set, the switch starts at step 2, 4 pixels lower. Step 1 is
    // skipped, so it can never be pressed again.
    c.V0 = memory.ReadU8(c.V0 - 16866);
    if (c.V0 == 0)
    {
        c.V1 = 2;
    }
    else
    {
        c.V1 = 2;
        c.V0 = memory.ReadU16(c.S0 + 6);
        memory.WriteU16(c.S0 + 44, (ushort)c.V1);
        c.V0 = c.V0 + 4;
        memory.WriteU16(c.S0 + 6, (ushort)c.V0);
    }
}
else
{
    c.A0 = c.V0;
    c.V0 = 1;
    if (c.V1 == c.V0)
    {
    if (c.A0 != 0)
    {
        c.V0 = 2147942400;
        c.V0 = memory.ReadU16(c.V0 + 13278);
        // This global halfword is incremented once for every frame the switch is pressed.
        c.V0 = c.V0 + 1;
        c.At = 2147942400;
        memory.WriteU16(c.At + 13278, (ushort)c.V0);
        c.V0 = memory.ReadU32(c.S0 + 4);
        // This adds 0x4000 to the 32-bit Y at +4, so the Y pixel at +6 drops one pixel every 4
        // pressed frames.
        c.V0 = c.V0 + 16384;
        memory.WriteU32(c.S0 + 4, c.V0);
        c.V0 = 2147942400;
        c.V0 = (uint)(short)memory.ReadU16(c.V0 + 12434);
        c.V1 = (uint)(short)memory.ReadU16(c.S0 + 6);
        c.A1 = c.V0;
        c.V0 = c.V0 + c.V1;
        // This is a signed test of camera Y plus own Y. Once the sum reaches 194, Y is pinned so
        // the sum is 193, and the switch stops sinking.
        c.V0 = (uint)((int)c.V0 < 194 ? 1 : 0);
        if (c.V0 != 0)
        {
        c.V0 = 193;
        }
        else
        {
        c.V0 = 193;
        c.V0 = c.V0 - c.A1;
        memory.WriteU16(c.S0 + 6, (ushort)c.V0);
        c.V1 = 2147745792;
        c.V1 = memory.ReadU32(c.V1 - 14372);
        c.V0 = 1;
        c.At = 2147745792;
        // The saved byte is written here and step 2 is entered on the same frame. Later frames
        // never reach this branch again.
        memory.WriteU8(c.At - 16866, (byte)c.V0);
        c.A0 = 1654;
        c.RA = 2149277792;
        Dispatcher.Call(c, m, c.V1);
        c.V0 = memory.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S0 + 44, (ushort)c.V0);
        }
    }
    }
}
c.RA = memory.ReadU32(c.SP + 28);
c.S0 = memory.ReadU32(c.SP + 24);
c.SP = c.SP + 32;
        }
    }
}
