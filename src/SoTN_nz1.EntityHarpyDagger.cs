/*
 * Per-frame behaviour for several game entities, run against an emulated register context
 * (CpuContext) and memory. Each entity method saves the registers it uses on the emulated stack,
 * takes the entity's base address from A0 and addresses its fields by byte offset. The halfword at
 * +44 is a step counter that picks a setup, motion or ending phase. Helpers such as
 * InitializeEntity_nz1, MoveEntity_nz1, rcos, rsin and DestroyEntity_nz1 take arguments in A0–A2
 * and return results in V0. StepTowards_nz1 is a separate helper that moves a signed halfword
 * toward a target.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static Recompiled.SoTN_main;
namespace Recompiled {
    public static partial class SoTN_nz1 {
/// <summary>
/// If bit 256 of the flags at +52 is set and the step is not already 2, SetStep_nz1(2) is called.
/// Step 0 runs setup and then falls through to step 1's move in the same call. Step 1 moves the
/// entity and adds 128 to the angle at +30 each frame. Step 2 is a one-time bounce followed by
/// falling.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityHarpyDagger(CpuContext c, IMemory m) {
var a = (PSMemory)m;
c.SP=c.SP-32u;
a.WriteU32(c.SP+20u, c.S1);
c.S1=c.A0;
a.WriteU32(c.SP+24u, c.RA);
a.WriteU32(c.SP+16u, c.S0);
c.V0=a.ReadU32(c.S1+52u);
c.V0=c.V0&256u;
if(c.V0==0u) {
c.V0=2u;
} else {
c.V0=2u;
c.V1=a.ReadU16(c.S1+44u);
if(c.V1==c.V0) {
c.A0=1u;
goto L0;
}
c.A0=1u;
c.A0=2u;
c.RA=0x801BB668u;
SetStep_nz1(c, m);
}
c.V1=a.ReadU16(c.S1+44u);
c.A0=1u;
L0:
if(c.V1==c.A0) {
c.V0=(uint)((int)c.V1<2?1:0);
} else {
c.V0=(uint)((int)c.V1<2?1:0);
if(c.V0!=0u) {
if(c.V1!=0u) goto L4;
} else {
c.V0=2u;
if(c.V1!=c.V0) goto L4;
goto L2;
}
c.A0=2149056512u;
c.A0=c.A0+3012u;
c.RA=0x801BB6B4u;
InitializeEntity_nz1(c, m);
c.S0=a.ReadU16(c.S1+30u);
c.V1=a.ReadU16(c.S1+20u);
c.V0=18u;
a.WriteU16(c.S1+86u, (ushort)c.V0);
c.V0=4u;
// Angle example: if +30 is 256 and +20 is zero, the angle is 256+2048=2304. If +20 is nonzero, it
// is -256. Either result is truncated to a signed 16-bit value, and +20 is then cleared.
if(c.V1==0u) {
a.WriteU8(c.S1+25u, (byte)c.V0);
} else {
a.WriteU8(c.S1+25u, (byte)c.V0);
c.S0=0u-c.S0;
goto L1;
}
c.S0=c.S0+2048u;
L1:
c.S0=c.S0<<16;
c.S0=(uint)((int)c.S0>>16);
c.A0=c.S0;
a.WriteU16(c.S1+20u, (ushort)0);
c.RA=0x801BB6F0u;
rcos(c, m);
c.A0=c.S0;
// Velocity is (3·cos) sign-extended from 16 bits and then shifted left 4. For example, 4096
// becomes 12288, which is stored as 196608 at +8; sine is treated the same way for +12.
c.V1=c.V0<<1;
c.V1=c.V1+c.V0;
c.V1=c.V1<<16;
c.V1=(uint)((int)c.V1>>12);
a.WriteU32(c.S1+8u, c.V1);
c.RA=0x801BB70Cu;
rsin(c, m);
c.V1=c.V0<<1;
c.V1=c.V1+c.V0;
c.V1=c.V1<<16;
c.V1=(uint)((int)c.V1>>12);
a.WriteU32(c.S1+12u, c.V1);
}
c.RA=0x801BB728u;
MoveEntity_nz1(c, m);
c.V0=a.ReadU16(c.S1+30u);
c.V0=c.V0+128u;
a.WriteU16(c.S1+30u, (ushort)c.V0);
goto L4;
L2:
c.V0=a.ReadU16(c.S1+46u);
if(c.V0==0u) {
c.V1=1073741824u;
} else {
c.V1=1073741824u;
if(c.V0!=c.A0) goto L4;
goto L3;
}
// The signed value of this literal is -262144, written as the Y velocity. Negating +8 reverses
// horizontal motion, and bit 1073741824 is set in the flags.
c.V0=4294705152u;
a.WriteU32(c.S1+12u, c.V0);
c.V0=a.ReadU32(c.S1+8u);
c.A0=a.ReadU16(c.S1+46u);
c.V0=0u-c.V0;
a.WriteU32(c.S1+8u, c.V0);
c.V0=a.ReadU32(c.S1+52u);
c.A0=c.A0+1u;
a.WriteU16(c.S1+46u, (ushort)c.A0);
c.V0=c.V0|c.V1;
a.WriteU32(c.S1+52u, c.V0);
L3:
c.RA=0x801BB790u;
MoveEntity_nz1(c, m);
c.V0=a.ReadU32(c.S1+12u);
c.V1=a.ReadU16(c.S1+30u);
// Each frame adds 12288 to the Y velocity as gravity and turns the angle back by 192.
c.V0=c.V0+12288u;
c.V1=c.V1-192u;
a.WriteU32(c.S1+12u, c.V0);
a.WriteU16(c.S1+30u, (ushort)c.V1);
L4:
c.RA=a.ReadU32(c.SP+24u);
c.S1=a.ReadU32(c.SP+20u);
c.S0=a.ReadU32(c.SP+16u);
c.SP=c.SP+32u;
}
/// <summary>
/// Flame entity. When flag bit 256 is set, it tries to spawn a kind-2 entity with +48 cleared and
/// then destroys itself. Step 0 sets up, step 1 moves, animates and leaves a kind-56 trail entity
/// each frame, and step 2 fades out.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityHarpyFlame(CpuContext c, IMemory m) {
var a = (PSMemory)m;
c.SP=c.SP-32u;
a.WriteU32(c.SP+20u, c.S1);
c.S1=c.A0;
a.WriteU32(c.SP+24u, c.RA);
a.WriteU32(c.SP+16u, c.S0);
c.V0=a.ReadU32(c.S1+52u);
c.V0=c.V0&256u;
if(c.V0==0u) {
c.V0=1u;
} else {
c.V0=1u;
// The Dispatcher target gets a range from A0 to A0+6016 and returns an entity address or zero. The
// spawn is skipped on zero, but the flame is destroyed in both cases.
c.A0=2148007936u;
c.A0=c.A0-10152u;
c.A1=c.A0+6016u;
c.RA=0x801BB7F8u;
Dispatcher.Call(c, m, 2149254028u);
c.S0=c.V0;
if(c.S0==0u) {
c.A0=2u;
goto L2;
}
c.A0=2u;
c.A1=c.S1;
c.A2=c.S0;
c.RA=0x801BB810u;
CreateEntityFromEntity_nz1(c, m);
a.WriteU16(c.S0+48u, (ushort)0);
goto L2;
}
c.V1=a.ReadU16(c.S1+44u);
if(c.V1==c.V0) {
c.V0=(uint)((int)c.V1<2?1:0);
} else {
c.V0=(uint)((int)c.V1<2?1:0);
if(c.V0!=0u) {
if(c.V1!=0u) goto L3;
} else {
c.V0=2u;
if(c.V1!=c.V0) goto L3;
goto L1;
}
c.A0=2149056512u;
c.A0=c.A0+3024u;
c.RA=0x801BB864u;
InitializeEntity_nz1(c, m);
c.V0=7u;
a.WriteU8(c.S1+25u, (byte)c.V0);
c.V0=a.ReadU16(c.S1+48u);
c.V1=512u;
a.WriteU16(c.S1+28u, (ushort)c.V1);
// A nonzero high byte in +48 marks a trail piece. It goes directly to step 2 with +108 set to 64,
// and the high byte is stored in +86.
c.V0=c.V0&65280u;
if(c.V0==0u) {
a.WriteU16(c.S1+26u, (ushort)c.V1);
} else {
a.WriteU16(c.S1+26u, (ushort)c.V1);
c.V0=64u;
a.WriteU8(c.S1+108u, (byte)c.V0);
c.V0=2u;
a.WriteU16(c.S1+44u, (ushort)c.V0);
c.V0=48u;
a.WriteU8(c.S1+24u, (byte)c.V0);
c.V0=a.ReadU16(c.S1+48u);
c.V1=a.ReadU8(c.S1+25u);
a.WriteU16(c.S1+60u, (ushort)0);
c.V0=c.V0>>8;
c.V1=c.V1|8u;
a.WriteU16(c.S1+86u, (ushort)c.V0);
a.WriteU8(c.S1+25u, (byte)c.V1);
goto L3;
}
// With V1 = 384·(+48), facing zero gives V1+1664+2048 and nonzero gives -(V1-384)+2048. For
// example, +48=1 yields 4096 or 2048.
c.V0=a.ReadU16(c.S1+48u);
c.V1=c.V0<<1;
c.V1=c.V1+c.V0;
c.V1=c.V1<<7;
c.V0=a.ReadU16(c.S1+20u);
if(c.V0==0u) {
c.A0=c.V1-384u;
} else {
c.A0=c.V1-384u;
c.V0=0u-c.A0;
goto L0;
}
c.V0=c.V1+1664u;
L0:
c.V0=c.V0+2048u;
a.WriteU16(c.S1+30u, (ushort)c.V0);
a.WriteU16(c.S1+20u, (ushort)0);
}
// The angle less 2048, as signed 16-bit, feeds rcos and rsin.
c.S0=a.ReadU16(c.S1+30u);
c.S0=c.S0-2048u;
c.S0=c.S0<<16;
c.S0=(uint)((int)c.S0>>16);
c.A0=c.S0;
c.RA=0x801BB914u;
rcos(c, m);
c.A0=c.S0;
// Here the speed is (7·v) sign-extended from 17 bits and shifted left 3. For example, 4096 gives
// 28672, stored as 229376.
c.V1=c.V0<<3;
c.V1=c.V1-c.V0;
c.V1=c.V1<<15;
c.V1=(uint)((int)c.V1>>12);
a.WriteU32(c.S1+8u, c.V1);
c.RA=0x801BB930u;
rsin(c, m);
c.V1=c.V0<<3;
c.V1=c.V1-c.V0;
c.V1=c.V1<<15;
c.V1=(uint)((int)c.V1>>12);
a.WriteU32(c.S1+12u, c.V1);
c.RA=0x801BB948u;
MoveEntity_nz1(c, m);
c.A0=2149056512u;
c.A0=c.A0+8052u;
c.A1=c.S1;
c.RA=0x801BB958u;
AnimateEntity_nz1(c, m);
// The child gets +48 = (+86)<<8, so it takes the trail path, and it copies the angle and facing.
c.A0=2148007936u;
c.A0=c.A0-10152u;
c.A1=c.A0+6016u;
c.RA=0x801BB968u;
Dispatcher.Call(c, m, 2149254028u);
c.S0=c.V0;
if(c.S0==0u) {
c.A0=56u;
goto L3;
}
c.A0=56u;
c.A1=c.S1;
c.A2=c.S0;
c.RA=0x801BB980u;
CreateEntityFromEntity_nz1(c, m);
c.V0=a.ReadU16(c.S1+86u);
c.V0=c.V0<<8;
a.WriteU16(c.S0+48u, (ushort)c.V0);
c.V0=a.ReadU16(c.S1+30u);
a.WriteU16(c.S0+30u, (ushort)c.V0);
c.V0=a.ReadU16(c.S1+20u);
a.WriteU16(c.S0+20u, (ushort)c.V0);
goto L3;
L1:
c.V0=a.ReadU8(c.S1+108u);
c.V0=c.V0+248u;
a.WriteU8(c.S1+108u, (byte)c.V0);
c.V0=a.ReadU8(c.S1+108u);
if(c.V0!=0u) goto L3;
L2:
c.A0=c.S1;
c.RA=0x801BB9D0u;
DestroyEntity_nz1(c, m);
L3:
c.RA=a.ReadU32(c.SP+24u);
c.S1=a.ReadU32(c.SP+20u);
c.S0=a.ReadU32(c.SP+16u);
c.SP=c.SP+32u;
}
/// <summary>
/// Kick entity. Each frame it copies position and facing from the entity 188 bytes below its own
/// address, and it is destroyed when that entity's +38 halfword is not 54.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityHarpyKick(CpuContext c, IMemory m) {
var a = (PSMemory)m;
c.SP=c.SP-24u;
a.WriteU32(c.SP+16u, c.S0);
c.S0=c.A0;
a.WriteU32(c.SP+20u, c.RA);
c.V0=a.ReadU16(c.S0+44u);
if(c.V0==0u) {
c.A0=2149056512u;
c.A0=c.A0+3036u;
c.RA=0x801BBA18u;
InitializeEntity_nz1(c, m);
}
// Offsets -188, -184, -168, -150 and -102 are +0, +4, +20, +38 and +86 of the entity 188 bytes
// below.
c.V0=a.ReadU16(c.S0-168u);
c.A1=(uint)(short)a.ReadU16(c.S0-102u);
c.V1=a.ReadU32(c.S0-188u);
c.A0=a.ReadU32(c.S0-184u);
a.WriteU16(c.S0+20u, (ushort)c.V0);
// An index of 14 or more is replaced by 0.
c.V0=(uint)((int)c.A1<14?1:0);
a.WriteU32(c.S0+0u, c.V1);
if(c.V0!=0u) {
a.WriteU32(c.S0+4u, c.A0);
} else {
a.WriteU32(c.S0+4u, c.A0);
c.A1=0u;
}
c.At=2149056512u;
c.At=c.At+c.A1;
c.V0=a.ReadU8(c.At+8088u);
// The index selects byte k, and the 4-byte record at base+8064+4k supplies signed offsets for +16
// and +18, then bytes for +70 and +71.
c.V1=2149056512u;
c.V1=c.V1+8064u;
c.V0=c.V0<<2;
c.V1=c.V0+c.V1;
c.V0=a.ReadU8(c.V1);
c.V1=c.V1+1u;
c.V0=c.V0<<24;
c.V0=(uint)((int)c.V0>>24);
a.WriteU16(c.S0+16u, (ushort)c.V0);
c.V0=a.ReadU8(c.V1);
c.V1=c.V1+1u;
c.V0=c.V0<<24;
c.V0=(uint)((int)c.V0>>24);
a.WriteU16(c.S0+18u, (ushort)c.V0);
c.V0=a.ReadU8(c.V1);
a.WriteU8(c.S0+70u, (byte)c.V0);
c.V0=a.ReadU8(c.V1+1u);
c.V1=a.ReadU16(c.S0-150u);
a.WriteU8(c.S0+71u, (byte)c.V0);
c.V0=54u;
if(c.V1!=c.V0) {
c.A0=c.S0;
c.RA=0x801BBAB0u;
DestroyEntity_nz1(c, m);
}
c.RA=a.ReadU32(c.SP+20u);
c.S0=a.ReadU32(c.SP+16u);
c.SP=c.SP+24u;
}
/// <summary>
/// Feather entity. Setup picks a random-looking facing, speed and angle from three Dispatcher
/// results. After that, every frame moves it, turns it by 32 and adds 8192 of downward speed.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityHarpyFeather(CpuContext c, IMemory m) {
var a = (PSMemory)m;
c.SP=c.SP-32u;
a.WriteU32(c.SP+24u, c.S2);
c.S2=c.A0;
a.WriteU32(c.SP+28u, c.RA);
a.WriteU32(c.SP+20u, c.S1);
a.WriteU32(c.SP+16u, c.S0);
c.V0=a.ReadU16(c.S2+44u);
if(c.V0==0u) {
c.A0=2149056512u;
c.A0=c.A0+3048u;
c.RA=0x801BBAFCu;
InitializeEntity_nz1(c, m);
c.RA=0x801BBB04u;
Dispatcher.Call(c, m, 2149238496u);
c.V0=c.V0&1u;
a.WriteU16(c.S2+20u, (ushort)c.V0);
c.V0=4u;
a.WriteU8(c.S2+25u, (byte)c.V0);
c.RA=0x801BBB18u;
Dispatcher.Call(c, m, 2149238496u);
// The speed ranges from 16 to 47.
c.S1=c.V0&31u;
c.S1=c.S1+16u;
c.RA=0x801BBB24u;
Dispatcher.Call(c, m, 2149238496u);
// Angle = r·6+2304, truncated to signed 16-bit.
c.S0=c.V0<<1;
c.S0=c.S0+c.V0;
c.S0=c.S0<<1;
c.S0=c.S0+2304u;
c.S0=c.S0<<16;
c.S0=(uint)((int)c.S0>>16);
c.A0=c.S0;
c.RA=0x801BBB44u;
rcos(c, m);
{var a_=(long)(int)c.S1*(long)(int)c.V0;
c.LO=(uint)a_;
c.HI=(uint)(a_>>32);
}
c.A0=c.S0;
c.V0=c.LO;
a.WriteU32(c.S2+8u, c.V0);
c.RA=0x801BBB58u;
rsin(c, m);
{var a_=(long)(int)c.S1*(long)(int)c.V0;
c.LO=(uint)a_;
c.HI=(uint)(a_>>32);
}
c.V0=c.LO;
a.WriteU32(c.S2+12u, c.V0);
}
c.RA=0x801BBB6Cu;
MoveEntity_nz1(c, m);
c.V0=a.ReadU16(c.S2+30u);
c.V1=a.ReadU32(c.S2+12u);
c.V0=c.V0+32u;
c.V1=c.V1+8192u;
a.WriteU16(c.S2+30u, (ushort)c.V0);
a.WriteU32(c.S2+12u, c.V1);
c.RA=a.ReadU32(c.SP+28u);
c.S2=a.ReadU32(c.SP+24u);
c.S1=a.ReadU32(c.SP+20u);
c.S0=a.ReadU32(c.SP+16u);
c.SP=c.SP+32u;
}
/// <summary>
/// A0 points to a signed halfword, A1 is the target and A2 the step size. If the distance is below
/// the step, the halfword snaps to the target and 1 is returned. Otherwise it moves by one step and
/// 0 is returned. For example, current 100, target 40, step 16 becomes 84; current 45 snaps to 40.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void StepTowards_nz1(CpuContext c, IMemory m) {
var a = (PSMemory)m;
c.V1=(uint)(short)a.ReadU16(c.A0);
c.SP=c.SP-16u;
c.V0=c.V1-c.A1;
if((int)c.V0<0) {
c.V0=0u-c.V0;
}
c.V0=(uint)((int)c.V0<(int)c.A2?1:0);
if(c.V0==0u) {
c.A3=c.V1;
} else {
c.A3=c.V1;
a.WriteU16(c.A0, (ushort)c.A1);
c.V0=1u;
goto L0;
}
c.V0=(uint)((int)c.A1<(int)c.V1?1:0);
if(c.V0==0u) {
c.V0=c.A3-c.A2;
} else {
c.V0=c.A3-c.A2;
a.WriteU16(c.A0, (ushort)c.V0);
}
// The value is re-read after the downward step, so the upward adjustment applies only when the
// value starts below the target.
c.V0=(uint)(short)a.ReadU16(c.A0);
c.V1=c.V0;
c.V0=(uint)((int)c.V0<(int)c.A1?1:0);
if(c.V0==0u) {
c.V0=c.V1+c.A2;
} else {
c.V0=c.V1+c.A2;
a.WriteU16(c.A0, (ushort)c.V0);
}
c.V0=0u;
L0:
c.SP=c.SP+16u;
}
    }
}
