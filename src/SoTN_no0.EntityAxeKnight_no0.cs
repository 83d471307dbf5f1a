/*
 * Runs the per-call behaviour of an axe-knight entity and of the axes it throws, on emulated CPU
 * registers in CpuContext and on entity records in PSMemory addressed by the pointer passed in A0.
 * EntityAxeKnight_no0 reads a step halfword at offset 44 and looks up a case address in a table.
 * It runs that case: setup, waiting, two walking cases, three spawning variants or a countdown
 * case entered through flag bit 256. It then copies a 4-byte entry chosen through offset 86 into
 * the entity. Spawned axes carry a type at offset 48, which EntityAxeKnightThrowingAxe_no0 uses to
 * pick its starting velocities and flight branch. Its flight branches call
 * EntityAxeKnightRotateAxe_no0 each time.
 */
using System;using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
public static partial class SoTN_no0 {
[MethodImpl(MethodImplOptions.NoInlining)] public static void EntityAxeKnight_no0(CpuContext c, IMemory m) {PSMemory ps_m = (PSMemory)m;
// S1 holds the entity address for the whole method, S0 holds a routine result or a spawned child,
// and S2 holds the countdown. They and RA are saved in a 40-byte frame and restored at Label_L22.
c.SP = (uint)(c.SP - 40); ps_m.WriteU32((uint)(c.SP + 28), c.S1); c.S1 = c.A0; ps_m.WriteU32((uint)(c.SP + 36), c.RA); ps_m.WriteU32((uint)(c.SP + 32), c.S2); ps_m.WriteU32((uint)(c.SP + 24), c.S0); 
// Bit 256 of the word at offset 52 diverts the entity to step 8. This is tested on every call, but
// the setup below runs only while the step is not yet 8.
c.V0 = ps_m.ReadU32((uint)(c.S1 + 52)); 
c.V0 = (uint)(c.V0 & 256); 
if (c.V0 == 0) 
{ 
    c.V0 = 8; 
}
else {
c.V0 = 8; 
c.V1 = ps_m.ReadU16((uint)(c.S1 + 44)); 
if (c.V1 == c.V0) 
{ 
    c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
    goto Label_L0;
}
c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
// Step-8 setup: the routine at 2149369432 gets 1895 in A0 and an explosion puff is created. Offset
// 60 is cleared, the countdown at offset 128 starts at 65 and offset 36 drops by 16, all before
// SetStep(8).
c.A0 = 1895; 
c.RA = 2149430560;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149369432);
c.RA = 2149430568;
Recompiled.SoTN_no0.CreateExplosionPuff_no0(c,m);
c.A0 = 8; 
c.V0 = ps_m.ReadU16((uint)(c.S1 + 36)); 
c.V1 = 65; 
ps_m.WriteU16((uint)(c.S1 + 60), 0);
ps_m.WriteU16((uint)(c.S1 + 128), (ushort)c.V1);
c.V0 = (uint)(c.V0 - 16);
ps_m.WriteU16((uint)(c.S1 + 36), (ushort)c.V0);
c.RA = 2149430600;
Recompiled.SoTN_no0.SetStep_no0(c,m);
}
// The step is an unsigned halfword, so values of 9 and above skip every case and go straight to
// the Label_L21 update.
c.V1 = ps_m.ReadU16((uint)(c.S1 + 44)); 
c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
Label_L0:
if (c.V0 == 0) 
{ 
    c.V0 = (uint)(c.V1 << 2); 
}
else {
c.V0 = (uint)(c.V1 << 2); 
// The case address comes from a word table at 2149318656 + 6028, indexed by step * 4; step 3 reads
// the word at offset 6040.
c.At = 2149318656;
c.At = (uint)(c.At + c.V0); 
c.V0 = ps_m.ReadU32((uint)(c.At + 6028));
uint t = c.V0;
 // Each known case address jumps to its label here. An entry matching none is called through the
 // dispatcher, and the method returns right after it.
 if (false || t == 2149430644) 
{ 
    goto Label_L1;
}
else if (false || t == 2149430700) 
{ 
    goto Label_L2;
}
else if (false || t == 2149430764) 
{ 
    goto Label_L3;
}
else if (false || t == 2149431032) 
{ 
    goto Label_L6;
}
else if (false || t == 2149431360) 
{ 
    goto Label_L10;
}
else if (false || t == 2149431528) 
{ 
    goto Label_L13;
}
else if (false || t == 2149431704) 
{ 
    goto Label_L16;
}
else if (false || t == 2149431936) 
{ 
    goto Label_L20;
}
else if (false || t == 2149432164) 
{ 
    goto Label_L21;
}
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
return;
Label_L1:
c.A0 = 2149056512;
c.A0 = (uint)(c.A0 + 3068); 
c.RA = 2149430660;
Recompiled.SoTN_no0.InitializeEntity_no0(c,m);
c.RA = 2149430668;
Recompiled.SoTN_no0.GetSideToPlayer_no0(c,m);
c.V0 = (uint)(c.V0 & 1); 
c.V0 = (uint)(c.V0 ^ 1); 
ps_m.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
c.V0 = 10; 
ps_m.WriteU16((uint)(c.S1 + 18), (ushort)c.V0);
c.V0 = 512; 
ps_m.WriteU8((uint)(c.S1 + 125), 0);
ps_m.WriteU16((uint)(c.S1 + 130), (ushort)c.V0);
Label_L2:
c.A0 = 2149056512;
c.A0 = (uint)(c.A0 + 9344); 
c.RA = 2149430716;
Recompiled.SoTN_no0.UnkCollisionFunc3_no0(c,m);
c.V0 = (uint)(c.V0 & 1); 
if (c.V0 == 0) 
{ 
    goto Label_L21;
}
c.RA = 2149430736;
Recompiled.SoTN_no0.GetSideToPlayer_no0(c,m);
c.V0 = (uint)(c.V0 & 1); 
c.V0 = (uint)(c.V0 ^ 1); 
ps_m.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
c.A0 = 2; 
c.RA = 2149430756;
Recompiled.SoTN_no0.SetStep_no0(c,m);
goto Label_L21;
Label_L3:
c.V0 = ps_m.ReadU16((uint)(c.S1 + 46)); 
if (c.V0 == 0) 
{ 
    c.V0 = ps_m.ReadU16((uint)(c.S1 + 20)); 
    if (c.V0 != 0) 
{ 
    c.V0 = 12288; 
}
else {
c.V0 = 12288; 
c.V0 = 4294955008; 
 }
ps_m.WriteU32((uint)(c.S1 + 8), c.V0);
c.V0 = ps_m.ReadU16((uint)(c.S1 + 46)); 
c.V0 = (uint)(c.V0 + 1); 
ps_m.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
}
// The routine at 2149349680 takes a table address in A0 and the entity in A1. Its result is kept
// in S0 because the GetSideToPlayer call would overwrite V0.
c.A0 = 2149056512;
c.A0 = (uint)(c.A0 + 9480); 
c.A1 = c.S1; 
c.RA = 2149430836;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149349680);
// Facing is refreshed only while the signed halfword at offset 82 is zero.
c.V1 = (uint)(short)ps_m.ReadU16((uint)(c.S1 + 82)); 
if (c.V1 != 0) 
{ 
    c.S0 = c.V0; 
}
else {
c.S0 = c.V0; 
c.RA = 2149430860;
Recompiled.SoTN_no0.GetSideToPlayer_no0(c,m);
c.V0 = (uint)(c.V0 & 1); 
c.V0 = (uint)(c.V0 ^ 1); 
ps_m.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
}
c.V0 = (uint)(c.S0 & 255); 
// A zero low byte in that result resets the base velocity from facing. A player closer than 96 on
// x then switches to step 3 with byte 124 set to 1.
if (c.V0 == 0) 
{ 
    c.V0 = ps_m.ReadU16((uint)(c.S1 + 20)); 
    if (c.V0 != 0) 
{ 
    c.V0 = 12288; 
}
else {
c.V0 = 12288; 
c.V0 = 4294955008; 
 }
ps_m.WriteU32((uint)(c.S1 + 8), c.V0);
c.RA = 2149430912;
Recompiled.SoTN_no0.GetDistanceToPlayerX_no0(c,m);
c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
if (c.V0 != 0) 
{ 
    c.A0 = 3; 
    c.RA = 2149430932;
    Recompiled.SoTN_no0.SetStep_no0(c,m);
    c.V0 = 1; 
    ps_m.WriteU8((uint)(c.S1 + 124), (byte)c.V0);
}
}
// Every call nudges the velocity by 768. When offset 80 is 1 or 4 the nudge has the base
// velocity's sign, otherwise the opposite sign, so a base of 12288 becomes 13056 or 11520.
c.V1 = ps_m.ReadU16((uint)(c.S1 + 80)); 
c.V0 = 1; 
if (c.V1 == c.V0) 
{ 
    c.V0 = 4; 
}
else {
c.V0 = 4; 
if (c.V1 != c.V0) 
{ 
    goto Label_L4;
}
}c.V0 = ps_m.ReadU16((uint)(c.S1 + 20)); 
if (c.V0 != 0) 
{ 
    goto Label_L5;
}
c.V0 = ps_m.ReadU32((uint)(c.S1 + 8)); 
c.V0 = (uint)(c.V0 - 768); 
goto Label_L9;
Label_L4:
c.V0 = ps_m.ReadU16((uint)(c.S1 + 20)); 
if (c.V0 != 0) 
{ 
    c.V0 = ps_m.ReadU32((uint)(c.S1 + 8)); 
    c.V0 = (uint)(c.V0 - 768); 
    goto Label_L9;
}
Label_L5:
c.V0 = ps_m.ReadU32((uint)(c.S1 + 8)); 
c.V0 = (uint)(c.V0 + 768); 
goto Label_L9;
Label_L6:
c.V0 = ps_m.ReadU16((uint)(c.S1 + 46)); 
if (c.V0 == 0) 
{ 
    c.V0 = ps_m.ReadU16((uint)(c.S1 + 20)); 
    if (c.V0 != 0) 
{ 
    c.V0 = 4294955008; 
}
else {
c.V0 = 4294955008; 
c.V0 = 12288; 
 }
ps_m.WriteU32((uint)(c.S1 + 8), c.V0);
c.V0 = ps_m.ReadU16((uint)(c.S1 + 46)); 
c.V0 = (uint)(c.V0 + 1); 
ps_m.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
}
c.A0 = 2149056512;
c.A0 = (uint)(c.A0 + 9480); 
c.A1 = c.S1; 
c.RA = 2149431104;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149349680);
c.V1 = (uint)(short)ps_m.ReadU16((uint)(c.S1 + 82)); 
if (c.V1 != 0) 
{ 
    c.S0 = c.V0; 
}
else {
c.S0 = c.V0; 
c.RA = 2149431128;
Recompiled.SoTN_no0.GetSideToPlayer_no0(c,m);
c.V0 = (uint)(c.V0 & 1); 
c.V0 = (uint)(c.V0 ^ 1); 
ps_m.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
}
c.V0 = (uint)(c.S0 & 255); 
if (c.V0 == 0) 
{ 
    c.V0 = ps_m.ReadU16((uint)(c.S1 + 20)); 
    if (c.V0 != 0) 
{ 
    c.V0 = 4294955008; 
}
else {
c.V0 = 4294955008; 
c.V0 = 12288; 
 }
ps_m.WriteU32((uint)(c.S1 + 8), c.V0);
c.RA = 2149431180;
Recompiled.SoTN_no0.GetDistanceToPlayerX_no0(c,m);
c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
if (c.V0 == 0) 
{ 
    c.A0 = 2; 
    c.RA = 2149431200;
    Recompiled.SoTN_no0.SetStep_no0(c,m);
    ps_m.WriteU8((uint)(c.S1 + 124), 0);
}
}
// The same sign rule applies with a nudge of 512, so a base of -12288 becomes -12800 on values 1
// and 4 and -11776 otherwise.
c.V1 = ps_m.ReadU16((uint)(c.S1 + 80)); 
c.V0 = 1; 
if (c.V1 == c.V0) 
{ 
    c.V0 = 4; 
}
else {
c.V0 = 4; 
if (c.V1 != c.V0) 
{ 
    goto Label_L7;
}
}c.V0 = ps_m.ReadU16((uint)(c.S1 + 20)); 
if (c.V0 != 0) 
{ 
    goto Label_L8;
}
c.V0 = ps_m.ReadU32((uint)(c.S1 + 8)); 
c.V0 = (uint)(c.V0 + 512); 
goto Label_L9;
Label_L7:
c.V0 = ps_m.ReadU16((uint)(c.S1 + 20)); 
if (c.V0 != 0) 
{ 
    c.V0 = ps_m.ReadU32((uint)(c.S1 + 8)); 
    c.V0 = (uint)(c.V0 + 512); 
    goto Label_L9;
}
Label_L8:
c.V0 = ps_m.ReadU32((uint)(c.S1 + 8)); 
c.V0 = (uint)(c.V0 - 512); 
Label_L9:
c.A0 = 2149056512;
c.A0 = (uint)(c.A0 + 9336); 
ps_m.WriteU32((uint)(c.S1 + 8), c.V0);
c.RA = 2149431312;
Recompiled.SoTN_no0.UnkCollisionFunc2_no0(c,m);
// If bits 96 of the collision result are set, the velocity is subtracted from the word at offset 0
// and then zeroed. For example, 0x00500000 with velocity 13056 becomes 0x004FCD00.
c.V0 = (uint)(c.V0 & 96); 
if (c.V0 != 0) 
{ 
    c.V0 = ps_m.ReadU32((uint)(c.S1)); 
    c.V1 = ps_m.ReadU32((uint)(c.S1 + 8)); 
    ps_m.WriteU32((uint)(c.S1 + 8), 0);
    c.V0 = (uint)(c.V0 - c.V1); 
    ps_m.WriteU32((uint)(c.S1), c.V0);
}
c.RA = 2149431352;
Recompiled.SoTN_no0.func_801C4550_no0(c,m);
goto Label_L21;
Label_L10:
c.A0 = 2149056512;
c.A0 = (uint)(c.A0 + 9532); 
c.A1 = c.S1; 
c.RA = 2149431376;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149349680);
c.V1 = c.V0; 
c.V0 = (uint)(c.V1 & 255); 
if (c.V0 != 0) 
{ 
    c.V0 = (uint)(c.V1 & 128); 
    goto Label_L12;
}
c.V0 = (uint)(c.V1 & 128); 
Label_L11:
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.RA = 2149431400;
Recompiled.SoTN_no0.GetDistanceToPlayerX_no0(c,m);
c.V0 = (uint)((int)c.V0 < 89 ? 1 : 0);
if (c.V0 != 0) 
{ 
    goto Label_L18;
}
goto Label_L17;
Label_L12:
if (c.V0 == 0) 
{ 
    c.V0 = 7; 
    goto Label_L21;
}
c.V0 = 7; 
c.V1 = ps_m.ReadU16((uint)(c.S1 + 80)); 
if (c.V1 != c.V0) 
{ 
    goto Label_L21;
}
c.A0 = 1894; 
c.RA = 2149431452;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149369432);
// AllocEntity gets A0 = 2148007936 - 22184 and A1 = A0 + 6016. A zero result skips the spawn and
// goes to the update.
c.A0 = 2148007936;
c.A0 = (uint)(c.A0 - 22184); 
c.A1 = (uint)(c.A0 + 6016); 
c.RA = 2149431468;
Recompiled.SoTN_no0.AllocEntity_no0(c,m);
c.S0 = c.V0; 
if (c.S0 == 0) 
{ 
    c.A0 = 72; 
    goto Label_L21;
}
// The child is created with 72 in A0 and copies facing. Its offset 6 is lowered by 12, and offset
// 2 moves by 8: plus when facing is nonzero, minus otherwise.
c.A0 = 72; 
c.A1 = c.S0; 
c.RA = 2149431488;
Recompiled.SoTN_no0.CreateEntityFromCurrentEntity_no0(c,m);
c.V0 = ps_m.ReadU16((uint)(c.S1 + 20)); 
ps_m.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
c.V0 = ps_m.ReadU16((uint)(c.S0 + 6)); 
c.V1 = ps_m.ReadU16((uint)(c.S0 + 20)); 
c.V0 = (uint)(c.V0 - 12); 
if (c.V1 != 0) 
{ 
    ps_m.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
    goto Label_L14;
}
ps_m.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
goto Label_L15;
Label_L13:
c.A0 = 2149056512;
c.A0 = (uint)(c.A0 + 9496); 
c.A1 = c.S1; 
c.RA = 2149431544;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149349680);
c.V1 = c.V0; 
c.V0 = (uint)(c.V1 & 255); 
if (c.V0 == 0) 
{ 
    c.V0 = (uint)(c.V1 & 128); 
    goto Label_L11;
}
c.V0 = (uint)(c.V1 & 128); 
if (c.V0 == 0) 
{ 
    c.V0 = 6; 
    goto Label_L21;
}
c.V0 = 6; 
c.V1 = ps_m.ReadU16((uint)(c.S1 + 80)); 
if (c.V1 != c.V0) 
{ 
    goto Label_L21;
}
c.A0 = 1894; 
c.RA = 2149431592;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149369432);
c.A0 = 2148007936;
c.A0 = (uint)(c.A0 - 22184); 
c.A1 = (uint)(c.A0 + 6016); 
c.RA = 2149431608;
Recompiled.SoTN_no0.AllocEntity_no0(c,m);
c.S0 = c.V0; 
if (c.S0 == 0) 
{ 
    c.A0 = 72; 
    goto Label_L21;
}
c.A0 = 72; 
c.A1 = c.S0; 
c.RA = 2149431628;
Recompiled.SoTN_no0.CreateEntityFromCurrentEntity_no0(c,m);
c.V1 = ps_m.ReadU16((uint)(c.S1 + 20)); 
c.V0 = 1; 
ps_m.WriteU16((uint)(c.S0 + 48), (ushort)c.V0);
c.V0 = ps_m.ReadU16((uint)(c.S0 + 6)); 
ps_m.WriteU16((uint)(c.S0 + 20), (ushort)c.V1);
c.V1 = ps_m.ReadU16((uint)(c.S0 + 20)); 
c.V0 = (uint)(c.V0 + 12); 
if (c.V1 == 0) 
{ 
    ps_m.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
    goto Label_L15;
}
ps_m.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
Label_L14:
c.V0 = ps_m.ReadU16((uint)(c.S0 + 2)); 
c.V0 = (uint)(c.V0 + 8); 
ps_m.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
goto Label_L21;
Label_L15:
c.V0 = ps_m.ReadU16((uint)(c.S0 + 2)); 
c.V0 = (uint)(c.V0 - 8); 
ps_m.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
goto Label_L21;
Label_L16:
c.A0 = 2149056512;
c.A0 = (uint)(c.A0 + 9532); 
c.A1 = c.S1; 
c.RA = 2149431720;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149349680);
c.V1 = c.V0; 
c.V0 = (uint)(c.V1 & 255); 
if (c.V0 != 0) 
{ 
    c.V0 = (uint)(c.V1 & 128); 
    goto Label_L19;
}
c.V0 = (uint)(c.V1 & 128); 
c.RA = 2149431744;
Recompiled.SoTN_no0.GetDistanceToPlayerX_no0(c,m);
c.V0 = (uint)((int)c.V0 < 89 ? 1 : 0);
if (c.V0 != 0) 
{ 
    goto Label_L18;
}
Label_L17:
c.A0 = 2; 
c.RA = 2149431764;
Recompiled.SoTN_no0.SetStep_no0(c,m);
ps_m.WriteU8((uint)(c.S1 + 124), 0);
goto Label_L21;
Label_L18:
c.A0 = 3; 
c.RA = 2149431780;
Recompiled.SoTN_no0.SetStep_no0(c,m);
c.V0 = 1; 
ps_m.WriteU8((uint)(c.S1 + 124), (byte)c.V0);
goto Label_L21;
Label_L19:
if (c.V0 == 0) 
{ 
    c.V0 = 7; 
    goto Label_L21;
}
c.V0 = 7; 
c.V1 = ps_m.ReadU16((uint)(c.S1 + 80)); 
if (c.V1 != c.V0) 
{ 
    goto Label_L21;
}
c.A0 = 1894; 
c.RA = 2149431824;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149369432);
c.A0 = 2148007936;
c.A0 = (uint)(c.A0 - 22184); 
c.A1 = (uint)(c.A0 + 6016); 
c.RA = 2149431840;
Recompiled.SoTN_no0.AllocEntity_no0(c,m);
c.S0 = c.V0; 
if (c.S0 == 0) 
{ 
    c.A0 = 72; 
    goto Label_L21;
}
c.A0 = 72; 
c.A1 = c.S0; 
c.RA = 2149431860;
Recompiled.SoTN_no0.CreateEntityFromCurrentEntity_no0(c,m);
c.V1 = ps_m.ReadU16((uint)(c.S1 + 20)); 
c.V0 = 2; 
ps_m.WriteU16((uint)(c.S0 + 48), (ushort)c.V0);
c.V0 = ps_m.ReadU16((uint)(c.S0 + 6)); 
ps_m.WriteU16((uint)(c.S0 + 20), (ushort)c.V1);
c.V1 = ps_m.ReadU16((uint)(c.S0 + 20)); 
c.V0 = (uint)(c.V0 - 40); 
if (c.V1 == 0) 
{ 
    ps_m.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
}
else {
ps_m.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
c.V0 = ps_m.ReadU16((uint)(c.S0 + 2)); 
c.V0 = (uint)(c.V0 + 16); 
ps_m.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
goto Label_L21;
}
c.V0 = ps_m.ReadU16((uint)(c.S0 + 2)); 
c.V0 = (uint)(c.V0 - 16); 
ps_m.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
goto Label_L21;
Label_L20:
c.V0 = (uint)(short)ps_m.ReadU16((uint)(c.S1 + 128)); 
if (c.V0 == 0) 
{ 
    c.A0 = c.V0; 
}
else {
c.A0 = c.V0; 
c.S2 = (uint)(c.A0 - 1); 
c.V0 = (uint)(c.S2 & 7); 
if (c.V0 != 0) 
{ 
    ps_m.WriteU16((uint)(c.S1 + 128), (ushort)c.S2);
}
else {
ps_m.WriteU16((uint)(c.S1 + 128), (ushort)c.S2);
c.A0 = 2148007936;
c.A0 = (uint)(c.A0 - 10152); 
c.A1 = (uint)(c.A0 + 6016); 
c.RA = 2149431984;
Recompiled.SoTN_no0.AllocEntity_no0(c,m);
c.S0 = c.V0; 
if (c.S0 == 0) 
{ 
    c.A0 = 2; 
}
else {
c.A0 = 2; 
c.A1 = c.S1; 
c.A2 = c.S0; 
c.RA = 2149432008;
Recompiled.SoTN_no0.CreateEntityFromEntity_no0(c,m);
c.V0 = 2; 
// The offset pair is chosen by (signed 16-bit value >> 3) * 4. At 64 that gives byte 32, so the
// child's offsets 2 and 6 gain the halfwords at base+9392 and base+9394.
c.A0 = (uint)(c.S2 << 16); 
c.A0 = (uint)((int)c.A0 >> 19); 
c.A0 = (uint)(c.A0 << 2); 
ps_m.WriteU16((uint)(c.S0 + 48), (ushort)c.V0);
c.V0 = ps_m.ReadU16((uint)(c.S0 + 2)); 
c.At = 2149056512;
c.At = (uint)(c.At + c.A0); 
c.V1 = ps_m.ReadU16((uint)(c.At + 9360)); 
c.V0 = (uint)(c.V0 + c.V1); 
ps_m.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
c.V0 = ps_m.ReadU16((uint)(c.S0 + 6)); 
c.At = 2149056512;
c.At = (uint)(c.At + c.A0); 
c.V1 = ps_m.ReadU16((uint)(c.At + 9362)); 
c.V0 = (uint)(c.V0 + c.V1); 
ps_m.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
}
}
}
// Every step-8 call runs the routine at 2149349680 with table base+9568. Only a zero result calls
// func_801C4198, and a nonzero return from it destroys the entity and skips the Label_L21 update.
c.A0 = 2149056512;
c.A0 = (uint)(c.A0 + 9568); 
c.A1 = c.S1; 
c.RA = 2149432100;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149349680);
if (c.V0 == 0) 
{ 
    c.A0 = c.S1; 
    c.RA = 2149432116;
    Recompiled.SoTN_no0.func_801C4198_no0(c,m);
    if (c.V0 != 0) 
{ 
    c.A0 = c.S1; 
    c.RA = 2149432132;
    Recompiled.SoTN_no0.DestroyEntity_no0(c,m);
    goto Label_L22;
}
// While the sub-step at offset 46 is below 16, offset 86 is cleared, so the update reads its
// selector byte at base+9596 itself.
c.V0 = ps_m.ReadU16((uint)(c.S1 + 46)); 
c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
if (c.V0 != 0) 
{ 
    ps_m.WriteU16((uint)(c.S1 + 86), 0);
}
}
}
Label_L21:
c.V0 = (uint)(short)ps_m.ReadU16((uint)(c.S1 + 86)); 
c.At = 2149056512;
c.At = (uint)(c.At + c.V0); 
c.V0 = ps_m.ReadU8((uint)(c.At + 9596));
c.V1 = 2149056512;
c.V1 = (uint)(c.V1 + 9580); 
c.V0 = (uint)(c.V0 << 2); 
c.V1 = (uint)(c.V0 + c.V1); 
c.V0 = ps_m.ReadU8((uint)(c.V1));
c.V1 = (uint)(c.V1 + 1); 
c.V0 = (uint)(c.V0 << 24); 
c.V0 = (uint)((int)c.V0 >> 24); 
ps_m.WriteU16((uint)(c.S1 + 16), (ushort)c.V0);
c.V0 = ps_m.ReadU8((uint)(c.V1));
c.V1 = (uint)(c.V1 + 1); 
c.V0 = (uint)(c.V0 << 24); 
c.V0 = (uint)((int)c.V0 >> 24); 
ps_m.WriteU16((uint)(c.S1 + 18), (ushort)c.V0);
c.V0 = ps_m.ReadU8((uint)(c.V1)); 
ps_m.WriteU8((uint)(c.S1 + 70), (byte)c.V0);
c.V0 = ps_m.ReadU8((uint)(c.V1 + 1)); 
ps_m.WriteU8((uint)(c.S1 + 71), (byte)c.V0);
Label_L22:
c.RA = ps_m.ReadU32((uint)(c.SP + 36)); 
c.S2 = ps_m.ReadU32((uint)(c.SP + 32)); 
c.S1 = ps_m.ReadU32((uint)(c.SP + 28)); 
c.S0 = ps_m.ReadU32((uint)(c.SP + 24)); 
c.SP = (uint)(c.SP + 40); 
return;
} 
[MethodImpl(MethodImplOptions.NoInlining)] public static void EntityAxeKnightRotateAxe_no0(CpuContext c, IMemory m) {PSMemory ps_m = (PSMemory)m;
// This works on the entity whose address is stored at 2147942400 - 15432, not on an argument, and
// reloads that pointer before masking.
c.V1 = 2147942400;
c.V1 = ps_m.ReadU32((uint)(c.V1 - 15432));
c.V0 = ps_m.ReadU16((uint)(c.V1 + 48)); 
// A nonzero offset 48 turns the angle at offset 30 by +128 per call, otherwise by -128. The mask
// keeps it within 0..4095, so 4000 + 128 becomes 32 and 50 - 128 becomes 4018.
if (c.V0 != 0) 
{ 
    c.V0 = ps_m.ReadU16((uint)(c.V1 + 30)); 
    c.V0 = (uint)(c.V0 + 128); 
}
else {
c.V0 = ps_m.ReadU16((uint)(c.V1 + 30)); 
c.V0 = (uint)(c.V0 - 128); 
 }
ps_m.WriteU16((uint)(c.V1 + 30), (ushort)c.V0);
c.V1 = 2147942400;
c.V1 = ps_m.ReadU32((uint)(c.V1 - 15432));
c.V0 = ps_m.ReadU16((uint)(c.V1 + 30)); 
c.V0 = (uint)(c.V0 & 4095); 
ps_m.WriteU16((uint)(c.V1 + 30), (ushort)c.V0);
return;
} 
[MethodImpl(MethodImplOptions.NoInlining)] public static void EntityAxeKnightThrowingAxe_no0(CpuContext c, IMemory m) {PSMemory ps_m = (PSMemory)m;
// The axe entity stays in S0; S0 and RA are saved in a 24-byte frame.
c.SP = (uint)(c.SP - 24); ps_m.WriteU32((uint)(c.SP + 16), c.S0); c.S0 = c.A0; ps_m.WriteU32((uint)(c.SP + 20), c.RA); 
// With bit 256 of offset 52 set, the routine at 2149369432 gets 1643 and EntityExplosionSpawn runs
// with both arguments zero. The method then returns without moving the axe.
c.V0 = ps_m.ReadU32((uint)(c.S0 + 52)); 
c.V0 = (uint)(c.V0 & 256); 
if (c.V0 == 0) 
{ 
    c.V0 = 1; 
}
else {
c.V0 = 1; 
c.A0 = 1643; 
c.RA = 2149432420;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149369432);
c.A0 = 0; 
c.A1 = 0; 
c.RA = 2149432432;
Recompiled.SoTN_no0.EntityExplosionSpawn_no0(c,m);
goto Label_L2;
}
// Step 0 falls through to setup, step 1 runs the branch after setup, step 2 runs Label_L0, and
// higher steps return at once.
c.V1 = ps_m.ReadU16((uint)(c.S0 + 44)); 
if (c.V1 == c.V0) 
{ 
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
}
else {
c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
if (c.V0 != 0) 
{ 
    if (c.V1 != 0) 
{ 
    goto Label_L2;
}
}
else {
c.V0 = 2; 
if (c.V1 != c.V0) 
{ 
    goto Label_L2;
}
goto Label_L0;
}
// Type at offset 48 indexes two word tables: base+9664 gives the velocity at offset 12 and
// base+9652 the one at offset 8. The offset-8 value is negated when facing is zero.
c.A0 = 2149056512;
c.A0 = (uint)(c.A0 + 3080); 
c.RA = 2149432516;
Recompiled.SoTN_no0.InitializeEntity_no0(c,m);
c.V0 = ps_m.ReadU16((uint)(c.S0 + 48)); 
c.V1 = 4; 
ps_m.WriteU8((uint)(c.S0 + 25), (byte)c.V1);
c.V0 = (uint)(c.V0 << 2); 
c.At = 2149056512;
c.At = (uint)(c.At + c.V0); 
c.V1 = ps_m.ReadU32((uint)(c.At + 9664));
c.V0 = ps_m.ReadU16((uint)(c.S0 + 48)); 
c.V0 = (uint)(c.V0 << 2); 
ps_m.WriteU32((uint)(c.S0 + 12), c.V1);
c.V1 = ps_m.ReadU16((uint)(c.S0 + 20)); 
c.At = 2149056512;
c.At = (uint)(c.At + c.V0); 
c.V0 = ps_m.ReadU32((uint)(c.At + 9652));
if (c.V1 == 0) 
{ 
    c.V0 = (uint)(0 - c.V0); 
}
ps_m.WriteU32((uint)(c.S0 + 8), c.V0);
c.V1 = ps_m.ReadU16((uint)(c.S0 + 48)); 
// Offset 124 starts at 0xFFC0, which the step-1 branch compares as 65472 unsigned, so it takes 64
// calls to wrap to 0 before velocity changes begin.
c.V0 = 4294967232;
ps_m.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
// Only type 2 gets an extra increment of the step halfword at offset 44 here.
c.V0 = 2; 
if (c.V1 != c.V0) 
{ 
    goto Label_L2;
}
c.V0 = ps_m.ReadU16((uint)(c.S0 + 44)); 
c.V0 = (uint)(c.V0 + 1); 
ps_m.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
goto Label_L2;
}
// In step 1 the axe spins. While the counter is below 32, the offset-8 velocity changes by 8192
// per call, minus when facing is nonzero and plus otherwise, 262144 in total.
c.RA = 2149432644;
Recompiled.SoTN_no0.EntityAxeKnightRotateAxe_no0(c,m);
c.V0 = ps_m.ReadU16((uint)(c.S0 + 124)); 
c.V0 = (uint)(c.V0 < 32 ? 1 : 0);
if (c.V0 != 0) 
{ 
    c.V0 = ps_m.ReadU16((uint)(c.S0 + 20)); 
    if (c.V0 != 0) 
{ 
    c.V0 = ps_m.ReadU32((uint)(c.S0 + 8)); 
    c.V0 = (uint)(c.V0 - 8192); 
}
else {
c.V0 = ps_m.ReadU32((uint)(c.S0 + 8)); 
c.V0 = (uint)(c.V0 + 8192); 
 }
ps_m.WriteU32((uint)(c.S0 + 8), c.V0);
}
// The counter keeps rising past 32, so the velocity stays fixed until the 16-bit value wraps
// again.
c.V0 = ps_m.ReadU16((uint)(c.S0 + 124)); 
c.V0 = (uint)(c.V0 + 1); 
ps_m.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
goto Label_L1;
Label_L0:
c.RA = 2149432736;
Recompiled.SoTN_no0.EntityAxeKnightRotateAxe_no0(c,m);
c.V0 = ps_m.ReadU32((uint)(c.S0 + 12)); 
c.V0 = (uint)(c.V0 + 8192); 
ps_m.WriteU32((uint)(c.S0 + 12), c.V0);
Label_L1:
c.RA = 2149432760;
// Both flying branches call MoveEntity after that call's velocity change.
Recompiled.SoTN_no0.MoveEntity_no0(c,m);
Label_L2:
c.RA = ps_m.ReadU32((uint)(c.SP + 20)); 
c.S0 = ps_m.ReadU32((uint)(c.SP + 16)); 
c.SP = (uint)(c.SP + 24); 
return;
} 
}
}
