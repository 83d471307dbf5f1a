/*
 * Four per-frame entity routines, each taking an entity pointer in A0 that is kept in S0 until the
 * epilogue. Each one first checks its state halfword at +44: zero runs InitializeEntity_nz0 with a
 * per-routine table address, and later states move, animate or destroy the entity. The large
 * projectile spawns children through AllocEntity_nz0 and a dispatched call, and marks each child's
 * +48 so that child takes its alternate setup path. func_801B6DE4 reserves a record through a
 * function pointer and moves its own +6 coordinate between limits, depending on its +72 byte.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;
public static partial class SoTN_nz0 {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void EntityGaibonLeg_nz0(CpuContext c, IMemory m) {
  PSMemory a = (PSMemory)m;
  // Reserves 24 bytes of stack and saves S0 and RA there; the epilogue at Largethree restores
  // them, so every path must reach that label.
  c.SP = c.SP - 24u;
  a.WriteU32(c.SP + 16u, c.S0);
  c.S0 = c.A0;
  a.WriteU32(c.SP + 20u, c.RA);
  // Only a zero state at +44 runs initialization; any other value goes straight to copying fields.
  c.V0 = a.ReadU16(c.S0 + 44u);
  if (c.V0 != 0) {
    goto Largenine;
  }
  c.A0 = 2149056512u;
  c.A0 = c.A0 + 3376u;
  c.RA = 2149280280u;
  InitializeEntity_nz0(c, m);
  a.WriteU16(c.S0 + 60u, (ushort)(0));
  Largenine:
  c.V1 = a.ReadU16(c.S0 + 4294967130u);
  c.V0 = a.ReadU16(c.S0 + 4294967128u);
  c.A0 = a.ReadU16(c.S0 + 4294967110u);
  c.A1 = a.ReadU16(c.S0 + 4294967114u);
  a.WriteU16(c.S0 + 22u, (ushort)(c.V1));
  // Sign-extended, so negative values fail the unsigned range tests below.
  c.V1 = (uint)(short)a.ReadU16(c.S0 + 4294967194u);
  a.WriteU16(c.S0 + 86u, (ushort)(0));
  a.WriteU16(c.S0 + 2u, (ushort)(c.A0));
  c.A0 = c.S0 + 4294967108u;
  a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
  // Unsigned subtraction folds the range check into one compare: V1 = 33 gives 1 < 3 (true), while
  // V1 = 31 wraps to 4294967295 (false). Values 32..34 select 38.
  c.V0 = c.V1 - 32u;
  c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
  if (c.V0 == 0) {
    a.WriteU16(c.S0 + 6u, (ushort)(c.A1));
    goto Largethirty_eight;
  }
  a.WriteU16(c.S0 + 6u, (ushort)(c.A1));
    c.V0 = 38u;
  goto Largeone;
  Largethirty_eight:
  c.V0 = 35u;
  // Exactly 35 selects 39.
  if (c.V1 == c.V0) {
    goto Largethirty_nine;
  }
  c.V0 = c.V1 - 36u;
    goto Largefifty;
  Largethirty_nine:
  c.V0 = c.V1 - 36u;
  c.V0 = 39u;
  goto Largeone;
  Largefifty:
  c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
  if (c.V0 == 0) {
    c.V0 = 40u;
    goto Largetwo;
  }
  c.V0 = 40u;
  Largeone:
  a.WriteU16(c.S0 + 86u, (ushort)(c.V0));
  Largetwo:
  c.V1 = a.ReadU16(c.A0 + 38u);
  c.V0 = 67u;
  if (c.V1 == c.V0) {
    goto Largethree;
  }
  c.A0 = c.S0;
  c.RA = 2149280408u;
  DestroyEntity_nz0(c, m);
  Largethree:
  c.RA = a.ReadU32(c.SP + 20u);
  c.S0 = a.ReadU32(c.SP + 16u);
  c.SP = c.SP + 24u;
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void EntitySmallGaibonProjectile_nz0(CpuContext c, IMemory m) {
  PSMemory a = (PSMemory)m;
  c.SP = c.SP - 24u;
  a.WriteU32(c.SP + 16u, c.S0);
  c.S0 = c.A0;
  a.WriteU32(c.SP + 20u, c.RA);
  // When bit 256 of the flag word at +52 is set, the entity is reset to fixed values and nothing
  // else happens this frame.
  c.V0 = a.ReadU32(c.S0 + 52u);
  c.V0 = c.V0 & 256u;
  if (c.V0 == 0) {
    goto Largefour;
  }
  c.V0 = 2149318656u;
  c.V0 = c.V0 - 5248u;
  a.WriteU32(c.S0 + 40u, c.V0);
  c.V0 = 2u;
  a.WriteU8(c.S0 + 25u, (byte)(0));
  a.WriteU16(c.S0 + 44u, (ushort)(0));
  a.WriteU16(c.S0 + 38u, (ushort)(c.V0));
  a.WriteU16(c.S0 + 48u, (ushort)(0));
  goto Largefive;
  Largefour:
  c.V1 = a.ReadU16(c.S0 + 44u);
  if (c.V1 == 0) {
    c.V0 = 1u;
    goto Largesix;
  }
  c.V0 = 1u;
  if (c.V1 == c.V0) {
    goto Largeseven;
  }
  goto Largefive;
  Largesix:
  c.A0 = 2149056512u;
  c.A0 = c.A0 + 3388u;
  c.RA = 2149280548u;
  InitializeEntity_nz0(c, m);
  c.A0 = (uint)(short)a.ReadU16(c.S0 + 30u);
  c.V0 = 2u;
  a.WriteU16(c.S0 + 84u, (ushort)(c.V0));
  c.V0 = 1u;
  a.WriteU16(c.S0 + 86u, (ushort)(c.V0));
  c.V0 = 5u;
  a.WriteU8(c.S0 + 25u, (byte)(c.V0));
  c.V0 = 192u;
  a.WriteU16(c.S0 + 26u, (ushort)(c.V0));
  c.RA = 2149280588u;
  SoTN_main.rcos(c, m);
  // Scales the returned value by 40: (v*5 << 15) >> 12 equals v*5*8. A return of 4096 gives 20480,
  // then 671088640, then 163840, stored as the velocity at +8.
  c.V1 = c.V0 << 2;
  c.V1 = c.V1 + c.V0;
  c.V1 = c.V1 << 15;
  c.A0 = (uint)(short)a.ReadU16(c.S0 + 30u);
  c.V1 = (uint)((int)c.V1 >> 12);
  a.WriteU32(c.S0 + 8u, c.V1);
  c.RA = 2149280616u;
  SoTN_main.rsin(c, m);
  c.V1 = c.V0 << 2;
  c.V1 = c.V1 + c.V0;
  c.V1 = c.V1 << 15;
  c.V0 = a.ReadU16(c.S0 + 30u);
  c.V1 = (uint)((int)c.V1 >> 12);
  a.WriteU32(c.S0 + 12u, c.V1);
  c.V1 = 33206u;
  a.WriteU16(c.S0 + 22u, (ushort)(c.V1));
  // The angle is reduced by 1024 only after both velocities were computed from its old value.
  c.V0 = c.V0 - 1024u;
  a.WriteU16(c.S0 + 30u, (ushort)(c.V0));
  Largeseven:
  c.RA = 2149280664u;
  MoveEntity_nz0(c, m);
  c.A0 = 2149056512u;
  c.A0 = c.A0 + 4972u;
  c.A1 = c.S0;
  c.RA = 2149280680u;
  AnimateEntity_nz0(c, m);
  Largefive:
  c.RA = a.ReadU32(c.SP + 20u);
  c.S0 = a.ReadU32(c.SP + 16u);
  c.SP = c.SP + 24u;
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void EntityLargeGaibonProjectile_nz0(CpuContext c, IMemory m) {
  PSMemory a = (PSMemory)m;
  c.SP = c.SP - 32u;
  a.WriteU32(c.SP + 16u, c.S0);
  c.S0 = c.A0;
  a.WriteU32(c.SP + 24u, c.RA);
  a.WriteU32(c.SP + 20u, c.S1);
  // Same flag-triggered reset as the small projectile, except that +48 is set to 1.
  c.V0 = a.ReadU32(c.S0 + 52u);
  c.V0 = c.V0 & 256u;
  if (c.V0 == 0) {
    c.V0 = 1u;
    goto Largeeight;
  }
  c.V0 = 1u;
  c.V0 = 2149318656u;
  c.V0 = c.V0 - 5248u;
  a.WriteU32(c.S0 + 40u, c.V0);
  c.V0 = 2u;
  a.WriteU16(c.S0 + 38u, (ushort)(c.V0));
  c.V0 = 1u;
  a.WriteU8(c.S0 + 25u, (byte)(0));
  a.WriteU16(c.S0 + 44u, (ushort)(0));
  a.WriteU16(c.S0 + 48u, (ushort)(c.V0));
  goto Largenine;
  Largeeight:
  c.V1 = a.ReadU16(c.S0 + 44u);
  if (c.V1 == c.V0) {
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    goto Largeten;
  }
  c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
  if(c.V0 != 0) {
    goto Largeeleven;
  }
  c.V0 = 2u;
  if (c.V1 == c.V0) {
    c.A1 = c.S0;
    goto Largethirteen;
  }
  c.A1 = c.S0;
  goto Largenine;
  Largeeleven:
  if (c.V1 != 0) {
    goto Largenine;
  }
  c.A0 = 2149056512u;
  c.A0 = c.A0 + 3400u;
  c.RA = 2149280856u;
  InitializeEntity_nz0(c, m);
  c.V0 = a.ReadU16(c.S0 + 48u);
  // A nonzero +48, which the spawning code writes, selects the alternate setup at Largefourteen
  // instead of the velocity setup.
  if (c.V0 != 0) {
    c.V0 = 14u;
    goto Largefourteen;
  }
  c.V0 = 14u;
  c.A0 = (uint)(short)a.ReadU16(c.S0 + 30u);
  c.V0 = 2u;
  a.WriteU16(c.S0 + 84u, (ushort)(c.V0));
  c.V0 = 4u;
  a.WriteU8(c.S0 + 25u, (byte)(c.V0));
  c.RA = 2149280896u;
  SoTN_main.rcos(c, m);
  // Scales by 7 instead of 5: (v*7 << 15) >> 12 equals v*56, so 4096 gives 229376.
  c.V1 = c.V0 << 3;
  c.V1 = c.V1 - c.V0;
  c.V1 = c.V1 << 15;
  c.A0 = (uint)(short)a.ReadU16(c.S0 + 30u);
  c.V1 = (uint)((int)c.V1 >> 12);
  a.WriteU32(c.S0 + 8u, c.V1);
  c.RA = 2149280924u;
  SoTN_main.rsin(c, m);
  c.V1 = c.V0 << 3;
  c.V1 = c.V1 - c.V0;
  c.V1 = c.V1 << 15;
  c.V0 = a.ReadU16(c.S0 + 30u);
  c.V1 = (uint)((int)c.V1 >> 12);
  a.WriteU32(c.S0 + 12u, c.V1);
  c.V1 = 33206u;
  a.WriteU16(c.S0 + 22u, (ushort)(c.V1));
  c.V0 = c.V0 - 1024u;
  a.WriteU16(c.S0 + 30u, (ushort)(c.V0));
  goto Largenine;
  Largefourteen:
  c.V1 = a.ReadU32(c.S0 + 52u);
  a.WriteU16(c.S0 + 84u, (ushort)(c.V0));
  c.V0 = 121u;
  a.WriteU16(c.S0 + 90u, (ushort)(c.V0));
  c.V0 = 13u;
  a.WriteU8(c.S0 + 25u, (byte)(c.V0));
  c.V0 = 256u;
  a.WriteU16(c.S0 + 26u, (ushort)(c.V0));
  c.V0 = 128u;
  a.WriteU8(c.S0 + 108u, (byte)(c.V0));
  c.V0 = 33267u;
  a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
  c.V0 = 48u;
  a.WriteU8(c.S0 + 24u, (byte)(c.V0));
  c.V0 = 2u;
  a.WriteU16(c.S0 + 44u, (ushort)(c.V0));
  a.WriteU16(c.S0 + 60u, (ushort)(0));
  c.V1 = c.V1 | 8192u;
  a.WriteU32(c.S0 + 52u, c.V1);
  goto Largenine;
  Largeten:
  c.RA = 2149281056u;
  MoveEntity_nz0(c, m);
  c.A0 = 2149056512u;
  c.A0 = c.A0 + 4984u;
  c.A1 = c.S0;
  c.RA = 2149281072u;
  AnimateEntity_nz0(c, m);
  c.V0 = 2147745792u;
  c.V0 = a.ReadU32(c.V0 + 4294953368u);
  // A spawn is attempted only when the low two bits of the global word are zero, i.e. once per
  // four consecutive counter values.
  c.V0 = c.V0 & 3u;
  if (c.V0 != 0) {
    goto Largenine;
  }
  c.A0 = 2148007936u;
  c.A0 = c.A0 - 10152u;
  c.A1 = c.A0 + 6016u;
  c.RA = 2149281112u;
  AllocEntity_nz0(c, m);
  c.S1 = c.V0;
  // A zero return means no entity was allocated, and the spawn is skipped.
  if (c.S1 != 0) {
    goto Largefifteen;
  }
  c.A0 = 70u;
  goto Largenine;
  Largefifteen:
  c.A0 = 70u;
  c.A1 = c.S0;
  c.A2 = c.S1;
  c.RA = 2149281136u;
  // Passes 70, the parent and the child to the dispatched routine before the child's own fields
  // are set.
  Dispatcher.Call(c, m, 2149301184u);
  c.V0 = 1u;
  // The child gets +48 = 1, so its initialization takes the alternate path; it also copies the
  // angle and one more than the parent's +36.
  a.WriteU16(c.S1 + 48u, (ushort)(c.V0));
  c.V0 = a.ReadU16(c.S0 + 30u);
  a.WriteU16(c.S1 + 30u, (ushort)(c.V0));
  c.V0 = a.ReadU16(c.S0 + 36u);
  c.V0 = c.V0 + 1u;
  a.WriteU16(c.S1 + 36u, (ushort)(c.V0));
  goto Largenine;
  Largethirteen:
  c.A0 = 2149056512u;
  c.A0 = c.A0 + 5000u;
  c.V0 = a.ReadU8(c.S0 + 108u);
  c.V1 = a.ReadU16(c.S0 + 26u);
  // Adding 254 to a byte wraps to a decrease of 2, e.g. 128 becomes 126, while +26 shrinks by 4.
  c.V0 = c.V0 + 254u;
  c.V1 = c.V1 - 4u;
  a.WriteU8(c.S0 + 108u, (byte)(c.V0));
  a.WriteU16(c.S0 + 26u, (ushort)(c.V1));
  c.RA = 2149281212u;
  AnimateEntity_nz0(c, m);
  // When AnimateEntity_nz0 returns zero, the fading projectile is destroyed.
  if (c.V0 != 0) {
    goto Largenine;
  }
  c.A0 = c.S0;
  c.RA = 2149281228u;
  DestroyEntity_nz0(c, m);
  Largenine:
  c.RA = a.ReadU32(c.SP + 24u);
  c.S1 = a.ReadU32(c.SP + 20u);
  c.S0 = a.ReadU32(c.SP + 16u);
  c.SP = c.SP + 32u;
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_801B6DE4(CpuContext c, IMemory m) {
  PSMemory a = (PSMemory)m;
  // Reserves 48 bytes and saves RA, S0, S1 and S2, which are restored at Smalltwo.
  c.SP = c.SP - 48u;
  a.WriteU32(c.SP + 32u, c.S0);
  c.S0 = c.A0;
  c.V0 = 1u;
  a.WriteU32(c.SP + 44u, c.RA);
  a.WriteU32(c.SP + 40u, c.S2);
  a.WriteU32(c.SP + 36u, c.S1);
  c.V1 = a.ReadU16(c.S0 + 44u);
  // The +72 byte picks direction: state 1 moves only while it is nonzero, state 2 only while it is
  // zero.
  c.S1 = a.ReadU8(c.S0 + 72u);
  if (c.V1 == c.V0) {
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    goto Smallone;
  }
  c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
  if(c.V0 != 0) {
    goto Largeseventeen;
  }
  c.V0 = 2u;
  if (c.V1 == c.V0) {
    goto Largesixteen;
  }
  goto Largetwenty;
  Largeseventeen:
  if (c.V1 != 0) {
    goto Largetwenty;
  }
  c.A0 = 2149056512u;
  c.A0 = c.A0 + 3064u;
  c.S2 = 6u;
  c.RA = 2149281356u;
  InitializeEntity_nz0(c, m);
  c.A0 = 4u;
  c.A1 = 2147942400u;
  c.A1 = (uint)(short)a.ReadU16(c.A1 + 12434u);
  c.V0 = 8u;
  a.WriteU8(c.S0 + 71u, (byte)(c.V0));
  c.V0 = 4294967274u;
  a.WriteU16(c.S0 + 18u, (ushort)(c.V0));
  // The limit at +128 is the entity's signed +6 plus a global signed halfword.
  c.V0 = (uint)(short)a.ReadU16(c.S0 + 6u);
  c.V1 = 1u;
  a.WriteU8(c.S0 + 70u, (byte)(c.S2));
  a.WriteU16(c.S0 + 60u, (ushort)(c.V1));
  c.V0 = c.V0 + c.A1;
  a.WriteU32(c.S0 + 128u, c.V0);
  c.V0 = 2147745792u;
  c.V0 = a.ReadU32(c.V0 + 4294952888u);
  c.A1 = 1u;
  c.RA = 2149281428u;
  // Calls through a pointer loaded from a global with A0 = 4 and A1 = 1; the low 16 bits of the
  // result are taken as a signed index.
  Dispatcher.Call(c, m, c.V0);
  c.V0 = c.V0 << 16;
  c.A1 = (uint)((int)c.V0 >> 16);
  c.V0 = 4294967295u;
  // An index of -1 destroys the entity and skips to the epilogue, bypassing the record update at
  // Largetwenty.
  if (c.A1 != c.V0) {
    goto Largeeighteen0;
  }
  c.V0 = c.A1 << 1;
  c.A0 = c.S0;
  c.RA = 2149281456u;
  DestroyEntity_nz0(c, m);
  goto Smalltwo;
  Largeeighteen0:
  c.V0 = c.A1 << 1;
  c.V0 = c.V0 + c.A1;
  c.V0 = c.V0 << 2;
  c.V0 = c.V0 + c.A1;
  c.V0 = c.V0 << 2;
  c.V1 = 2148007936u;
  c.V1 = c.V1 + 28652u;
  c.A0 = c.V0 + c.V1;
  c.V0 = a.ReadU32(c.S0 + 52u);
  c.V1 = 8388608u;
  // Stores the index at +100 and the record pointer at +124, which Largetwenty writes through.
  a.WriteU32(c.S0 + 100u, c.A1);
  a.WriteU32(c.S0 + 124u, c.A0);
  c.V0 = c.V0 | c.V1;
  a.WriteU32(c.S0 + 52u, c.V0);
  c.V0 = 15u;
  a.WriteU16(c.A0 + 26u, (ushort)(c.V0));
  c.V0 = 9u;
  a.WriteU16(c.A0 + 14u, (ushort)(c.V0));
  c.V0 = 72u;
  a.WriteU8(c.A0 + 12u, (byte)(c.V0));
  c.V0 = 200u;
  a.WriteU8(c.A0 + 13u, (byte)(c.V0));
  c.V0 = 16u;
  a.WriteU8(c.A0 + 24u, (byte)(c.V0));
  a.WriteU8(c.A0 + 25u, (byte)(c.V0));
  c.V0 = 95u;
  a.WriteU16(c.A0 + 38u, (ushort)(c.V0));
  c.V0 = 2u;
  a.WriteU8(c.A0 + 7u, (byte)(c.S2));
  a.WriteU16(c.A0 + 50u, (ushort)(c.V0));
  // Initialization falls into this state 1 code in the same frame.
  Smallone:
  if (c.S1 != 0) {
    goto Largenineteen;
  }
  c.V1 = 65536u;
  goto Largetwenty;
  Largenineteen:
  c.V1 = 65536u;
  // Adds 1 to the upper 16 bits of the word at +4.
  c.V0 = a.ReadU32(c.S0 + 4u);
  c.V0 = c.V0 + c.V1;
  a.WriteU32(c.S0 + 4u, c.V0);
  c.V1 = 2147942400u;
  c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434u);
  c.V0 = (uint)(short)a.ReadU16(c.S0 + 6u);
  c.A0 = c.V1 + c.V0;
  c.V0 = a.ReadU32(c.S0 + 128u);
  c.V0 = c.V0 + 4u;
  // Stops once the global plus +6 exceeds the limit at +128 plus 4 (signed compare).
  c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
  if (c.V0 != 0) {
    goto Largetwentyone;
  }
  c.A0 = 1654u;
  goto Largetwenty;
  Largetwentyone:
  c.A0 = 1654u;
  // Clamps +6 to the limit minus (global - 4), moves to state 2, plays sound 1654 and writes +48
  // to a global word.
  c.V1 = c.V1 - 4u;
  c.A1 = a.ReadU16(c.S0 + 44u);
  c.V0 = a.ReadU16(c.S0 + 128u);
  c.A1 = c.A1 + 1u;
  c.V0 = c.V0 - c.V1;
  a.WriteU16(c.S0 + 6u, (ushort)(c.V0));
  a.WriteU16(c.S0 + 44u, (ushort)(c.A1));
  c.RA = 2149281680u;
  PlaySfxPositional_nz0(c, m);
  c.V0 = a.ReadU16(c.S0 + 48u);
  c.At = 2149056512u;
  a.WriteU32(c.At + 5028u, c.V0);
  goto Largetwenty;
  Largesixteen:
  if (c.S1 != 0) {
    goto Largetwentytwo;
  }
  c.V1 = 4294901760u;
  c.V0 = a.ReadU32(c.S0 + 4u);
  c.V0 = c.V0 + c.V1;
  a.WriteU32(c.S0 + 4u, c.V0);
  c.V1 = 2147942400u;
  c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434u);
  c.V0 = (uint)(short)a.ReadU16(c.S0 + 6u);
  c.A0 = c.V1 + c.V0;
  c.V0 = a.ReadU32(c.S0 + 128u);
  // Moving the other way, it returns to state 1 and clamps +6 to the limit minus the global once
  // the sum falls below +128.
  c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
  if (c.V0 != 0) {
    c.A1 = c.V1;
    goto Largetwentythree;
  }
  c.A1 = c.V1;
  goto Largetwenty;
  Largetwentytwo:
  c.V1 = 4294901760u;
  goto Largetwenty;
  Largetwentythree:
  c.V0 = a.ReadU16(c.S0 + 128u);
  c.V1 = 1u;
  a.WriteU16(c.S0 + 44u, (ushort)(c.V1));
  c.V0 = c.V0 - c.A1;
  a.WriteU16(c.S0 + 6u, (ushort)(c.V0));
  Largetwenty:
  c.V0 = a.ReadU16(c.S0 + 2u);
  c.A0 = a.ReadU32(c.S0 + 124u);
  c.V0 = c.V0 - 8u;
  a.WriteU16(c.A0 + 8u, (ushort)(c.V0));
  c.V0 = a.ReadU16(c.S0 + 6u);
  c.V0 = c.V0 - 8u;
  a.WriteU16(c.A0 + 10u, (ushort)(c.V0));
  Smalltwo:
  c.RA = a.ReadU32(c.SP + 44u);
  c.S2 = a.ReadU32(c.SP + 40u);
  c.S1 = a.ReadU32(c.SP + 36u);
  c.S0 = a.ReadU32(c.SP + 32u);
  c.SP = c.SP + 48u;
}

}
