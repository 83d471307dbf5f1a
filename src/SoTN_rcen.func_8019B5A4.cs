/*
 * Two per-call state machines drive entities whose pointer arrives in A0. Each keeps its state
 * index as a halfword at +0x2C and returns after one step. Both use the flags word at 0x8018068C:
 * the first reacts to bits 2 and 3, and the second waits on bit 0 and sets bit 1 before destroying
 * itself. The first animates while copying coordinates from halfwords below its own struct. The
 * second steps toward a target point, snaps onto it, then counts a byte down until it is
 * destroyed.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_rcen {
/// <summary>
/// Keeps the entity in S0; the 24-byte frame saves S0 and RA, which are restored at the shared
/// exit.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_8019B5A4(CpuContext c, IMemory m) {var memory = (PSMemory)m;
c.V0 = 0x80180000u;
c.V0 = memory.ReadU32(c.V0 + 0x0000068C);
c.SP = c.SP - 24u;
memory.WriteU32(c.SP + 0x00000010u, c.S0);
c.S0 = c.A0;
// Bit 2 of the shared flags calls func_801A44C4 with 2, unless the state is already 2.
c.V0 = c.V0 & 1u << 2;
memory.WriteU32(c.SP + 0x00000014u, c.RA);
if (c.V0 == 0u) goto L_8019B618;
c.V1 = memory.ReadU16(c.S0 + 0x0000002C);
c.V0 = 0x00000002;
if (c.V1 == c.V0) goto L_8019B618;
c.V0 = 0x00000001;
c.A0 = 0x00000002;
c.RA = 0x8019B5DC;
func_801A44C4(c, m);
// State 1 animates, state 2 uses a second animation table, and state 0 runs setup and falls into
// the state-1 body in the same call. Any other state returns.
L_8019B618:
c.V1 = memory.ReadU16(c.S0 + 0x0000002C);
c.V0 = 0x00000001;
L_8019B628:
if (c.V1 == c.V0) goto L_8019B6B8;
c.V0 = (int)c.V1 < (int)0x00000002 ? 1u : 0u;
if (c.V0 != 0u) goto L_8019B644; 
c.V0 = 0x00000002;
if (c.V1 != c.V0) goto L_8019B7B8; 
goto L_8019B6B0;
L_8019B644:
if (c.V1 != 0u) goto L_8019B7B8; 
c.A0 = 0x80180000u;
c.A0 = c.A0 + 0x00000570;
c.RA = 0x8019B628;
Dispatcher.Call(c, m, 0x801A4594);
c.V0 = 0x00000030;
memory.WriteU8(c.S0 + 0x00000018, (byte)(c.V0 >> 0));
L_8019B6B8:
c.A0 = 0x80180000u;
c.A0 = c.A0 + 0x000007D0;
c.A1 = c.S0;
c.RA = 0x8019B640;
RCEN_AnimateEntity(c, m);
// Copies the halfwords 0xBA and 0xB6 bytes below the entity into its +2 and +6 fields.
c.V0 = memory.ReadU16(c.S0 + 0xFFFFFF46);
c.V1 = 0x80040000u;
c.V1 = memory.ReadU32(c.V1 + 0xFFFFC998);
c.A0 = memory.ReadU16(c.S0 + 0xFFFFFF4A);
// Sound 0x6E6 plays only when the low seven bits of the word at 0x8003C998 are zero, e.g. 0, 128
// or 256.
c.V1 = c.V1 & 0x7F;
memory.WriteU16(c.S0 + 0x00000002, (ushort)(c.V0 >> 0));
if (c.V1 == 0u) goto L_8019B6E4; 
memory.WriteU16(c.S0 + 0x00000006, (ushort)(c.A0 >> 0));
goto L_8019B7B8;
L_8019B6E4:
memory.WriteU16(c.S0 + 0x00000006, (ushort)(c.A0 >> 0));
c.A0 = 0x000006E6;
c.RA = 0x8019B668;
RCEN_PlaySfxPositional(c, m);
goto L_8019B7B8;
L_8019B6B0:
c.A0 = 0x80180000u;
c.A0 = c.A0 + 0x00000800;
c.A1 = c.S0;
c.RA = 0x8019B680;
RCEN_AnimateEntity(c, m);
c.V1 = memory.ReadU32(c.S0 + 0x00000050);
c.V0 = 0x0000000A;
if (c.V1 != c.V0) goto L_8019B7A4; 
c.A0 = 0x0000084D;
c.RA = 0x8019B698;
func_801A9948(c, m);
L_8019B7A4:
c.V0 = memory.ReadU16(c.S0 + 0xFFFFFF46);
c.V1 = 0x80180000u;
c.V1 = memory.ReadU32(c.V1 + 0x0000068C);
c.A0 = memory.ReadU16(c.S0 + 0xFFFFFF4A);
// After the same coordinate copy, bit 3 of the shared flags destroys the entity.
c.V1 = c.V1 & 1u << 3;
memory.WriteU16(c.S0 + 0x00000002, (ushort)(c.V0 >> 0));
if (c.V1 != 0u) goto L_8019B7F0; 
memory.WriteU16(c.S0 + 0x00000006, (ushort)(c.A0 >> 0));
goto L_8019B7B8;
L_8019B7F0:
memory.WriteU16(c.S0 + 0x00000006, (ushort)(c.A0 >> 0));
c.A0 = c.S0;
c.RA = 0x8019B6C0;
DestroyEntity_rcen(c, m);
L_8019B7B8:
c.RA = memory.ReadU32(c.SP + 0x00000014);
c.S0 = memory.ReadU32(c.SP + 0x00000010);
c.SP = c.SP + 24u;
}
/// <summary>
/// Keeps the entity in S3, with S0 to S2 as scratch, all saved in a 40-byte frame.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_8019B6D4(CpuContext c, IMemory m) {var memory = (PSMemory)m;
c.SP = c.SP - 40u;
memory.WriteU32(c.SP + 0x0000001C, c.S3);
c.S3 = c.A0;
memory.WriteU32(c.SP + 0x00000020, c.RA);
memory.WriteU32(c.SP + 0x00000018, c.S2);
memory.WriteU32(c.SP + 0x00000014, c.S1);
memory.WriteU32(c.SP + 0x00000010, c.S0);
c.V1 = memory.ReadU16(c.S3 + 0x0000002C);
// States 5 and above go straight to the exit. Lower states index a four-byte-per-entry address
// table at 0x80199FCC, and addresses not listed go through the dispatcher.
c.V0 = (int)c.V1 < 0x00000005 ? 1u : 0u;
if (c.V0 == 0u) { c.V0 = c.V1 << 2; goto L_8019B918; }
c.V0 = c.V1 << 2;
c.At = 0x801A0000u;
c.At = c.At + c.V0;
c.V0 = memory.ReadU32(c.At + 0xFFFF9FCC);
switch (c.V0) {
    case 0x8019B71C: goto L_8019B6DC;
    case 0x8019B74C: goto L_8019B77C;
    case 0x8019B778: goto L_8019B7F8;
    case 0x8019B7A0: goto L_8019B808;
    case 0x8019B848: goto L_8019B8DC;
    default:
        Dispatcher.Call(c, m, c.V0);
        return;
}
// Setup falls into state 1 in the same call; the 0x60 at +0x6C is state 4's countdown.
L_8019B6DC:
c.A0 = 0x80180000u;
c.A0 = c.A0 + 0x00000570;
c.RA = 0x8019B72C;
Dispatcher.Call(c, m, 0x801A4594);
c.V0 = 0x00000030;
memory.WriteU8(c.S3 + 0x00000018, (byte)(c.V0 >> 0));
c.V0 = 0x00000008;
memory.WriteU8(c.S3 + 0x00000019, (byte)(c.V0 >> 0));
c.V0 = 0x00000060;
memory.WriteU8(c.S3 + 0x0000006C, (byte)(c.V0 >> 0));
c.V0 = 0x00000023;
memory.WriteU16(c.S3 + 0x00000056, (ushort)(c.V0 >> 0));
L_8019B77C:
c.V0 = 0x80180000u;
c.V0 = memory.ReadU32(c.V0 + 0x0000068C);
c.V0 = c.V0 & 1u << 0;
if (c.V0 == 0u) goto L_8019B918; 
c.V0 = memory.ReadU16(c.S3 + 0x0000002C);
c.V0 = c.V0 + 0x00000001;
memory.WriteU16(c.S3 + 0x0000002C, (ushort)(c.V0 >> 0));
goto L_8019B918;
L_8019B7F8:
c.A0 = 0x80180000u;
c.A0 = c.A0 + 0x00000844;
c.A1 = c.S3;
c.RA = 0x8019B788;
RCEN_AnimateEntity(c, m);
// A zero result calls func_801A44C4 with 3; the state is left unchanged.
if (c.V0 != 0u) goto L_8019B918; 
c.A0 = 0x00000003;
c.RA = 0x8019B798;
func_801A44C4(c, m);
goto L_8019B918;
L_8019B808:
c.RA = 0x8019B7A8;
func_801A3C38(c, m);
// S2 and S1 hold signed differences between halfwords 0xA42 and 0xA46 bytes below the entity and
// its +6 and +2 fields.
c.S2 = (uint)(short)(memory.ReadU16(c.S3 + 0xFFFFF5BE));
c.V0 = (uint)(short)(memory.ReadU16(c.S3 + 0x00000006));
c.S1 = (uint)(short)(memory.ReadU16(c.S3 + 0xFFFFF5BA));
c.S2 = c.S2 - c.V0;
c.V0 = (uint)(short)(memory.ReadU16(c.S3 + 0x00000002));
c.A0 = c.S2;
c.S1 = c.S1 - c.V0;
c.A1 = c.S1;
c.RA = 0x8019B7CC;
SoTN_main.ratan2(c, m);
c.S0 = (uint)c.V0 << 16;
c.S0 = (uint)((int)c.S0 >> 16);
c.A0 = c.S0;
c.RA = 0x8019B7DC;
SoTN_main.rcos(c, m);
c.A0 = c.S0;
// Shifting left 16 then arithmetically right 12 sign-extends and multiplies by 16, so 4096 becomes
// 0x10000. The result is the +8 step, and rsin feeds +0xC the same way.
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 12);
memory.WriteU32(c.S3 + 0x00000008, c.V0);
c.RA = 0x8019B7F0;
SoTN_main.rsin(c, m);
long product = (long)(int)c.S1 * (int)c.S1;
c.LO = (uint)product;
c.HI = (uint)(product >> 32);
c.V1 = c.LO;
product = (long)(int)c.S2 * (int)c.S2;
c.LO = (uint)product;
c.HI = (uint)(product >> 32);
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 12);
memory.WriteU32(c.S3 + 0x0000000C, c.V0);
c.A0 = c.LO;
c.A0 = c.V1 + c.A0;
c.RA = 0x8019B81C;
SoTN_main.SquareRoot0(c, m);
// When the root of S1²+S2² is below 2, the entity snaps onto the target and moves to state 4.
c.V0 = (int)c.V0 < 0x00000002 ? 1u : 0u;
if (c.V0 == 0u) goto L_8019B918; 
c.V0 = memory.ReadU16(c.S3 + 0xFFFFF5BA);
c.V1 = memory.ReadU16(c.S3 + 0x0000002C);
c.A0 = memory.ReadU16(c.S3 + 0xFFFFF5BE);
c.V1 = c.V1 + 0x00000001;
memory.WriteU16(c.S3 + 0x00000002, (ushort)(c.V0 >> 0));
memory.WriteU16(c.S3 + 0x00000006, (ushort)(c.A0 >> 0));
memory.WriteU16(c.S3 + 0x0000002C, (ushort)(c.V1 >> 0));
goto L_8019B918;
L_8019B8DC:
c.V0 = memory.ReadU8(c.S3 + 0x0000006C);
c.V0 = c.V0 - 0x00000008;
if ((int)c.V0 >= 0) goto L_8019B910; 
c.V0 = 0x80180000u;
c.V0 = memory.ReadU32(c.V0 + 0x0000068C);
c.V0 = c.V0 | 1u << 1;
c.At = 0x80180000u;
memory.WriteU32(c.At + 0x0000068C, c.V0);
c.A0 = c.S3;
c.RA = 0x8019B87C;
DestroyEntity_rcen(c, m);
goto L_8019B918;
L_8019B910:
memory.WriteU8(c.S3 + 0x0000006C, (byte)(c.V0 >> 0));
L_8019B918:
c.RA = memory.ReadU32(c.SP + 0x00000020);
c.S3 = memory.ReadU32(c.SP + 0x0000001C);
c.S2 = memory.ReadU32(c.SP + 0x00000018);
c.S1 = memory.ReadU32(c.SP + 0x00000014);
c.S0 = memory.ReadU32(c.SP + 0x00000010);
c.SP = c.SP + 40u;
}
}
