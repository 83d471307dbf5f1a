/*
 * Two stage routines that work through the emulated register context c and memory m, passing
 * values in registers and stack slots the way the calling convention lays them out.
 * EntityBigRedFireball_st0 is a per-frame update of the record passed in A0. On its first pass it
 * sets the record up, derives a 12-bit angle and a speed from bytes +132 and +133, and turns them
 * into the words at +8 and +12 through rsin and rcos. Each frame it may scale those words, then
 * calls MoveEntity_st0 and AnimateEntity_st0. UnkRecursivePrimFunc1_st0 splits a four-corner quad
 * into four sub-quads using midpoint grids, projects each through RotTransPers4, and then either
 * recurses with a smaller depth or copies a 52-byte block into a linked chain of output buffers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

using MemoryT = ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled;
public static partial class SoTN_st0 {
  /// <summary>
  /// Keeps the record pointer from A0 in S1 for the whole call, because S1 is callee-saved and
  /// survives the nested calls; S0 carries the derived speed across rsin and rcos.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void EntityBigRedFireball_st0(CpuContext c, IMemory m) {
    MemoryT a = (MemoryT)m;
    // Reserves a 32-byte frame that holds RA, S1 and S0 until they are restored at the end.
    c.SP = c.SP - 32u;
    a.WriteU32(c.SP + 20, c.S1);
    c.S1 = c.A0;
    a.WriteU32(c.SP + 24, c.RA);
    a.WriteU32(c.SP + 16, c.S0);
    c.V0 = a.ReadU16(c.S1 + 44);
    // A zero halfword at +44 marks a record that is not set up yet; only then do the
    // initialization and the angle and speed derivation run.
    if (c.V0 == 0u) {
      // InitializeEntity_st0 receives 0x80180000 + 1420 in A0.
      c.A0 = 2149056512u; // 0x80180000
      c.A0 = c.A0 + 1420u;
      c.RA = 2149289268u; // 0x801B8D34
      InitializeEntity_st0(c, m);
      c.V1 = a.ReadU8(c.S1 + 24); // 0x00000018
      c.V0 = 2u;
      a.WriteU16(c.S1 + 84, (ushort)(c.V0)); // 0x00000054
      c.V0 = 33206u;
      a.WriteU16(c.S1 + 22, (ushort)(c.V0)); // 0x00000016
      c.V0 = 112u;
      a.WriteU8(c.S1 + 108, (byte)(c.V0)); // 0x0000006C
      c.V0 = 192u;
      a.WriteU16(c.S1 + 36, (ushort)(c.V0)); // 0x00000024
      c.V0 = a.ReadU8(c.S1 + 25); // 0x00000019
      // The flags are ORed in after the call, so bits that InitializeEntity_st0 left in bytes +24
      // and +25 are kept.
      c.V1 = c.V1 | 48u;
      a.WriteU8(c.S1 + 24, (byte)(c.V1)); // 0x00000018
      c.V1 = a.ReadU8(c.S1 + 132); // 0x00000084
      c.V0 = c.V0 | 12u;
      a.WriteU8(c.S1 + 25, (byte)(c.V0)); // 0x00000019
      c.V0 = 1u;
      // Byte +132 chooses the angle adjustment. 1 may turn the angle by half a turn, 2 adds a step
      // scaled by byte +133, and any other value leaves it unchanged.
      if (c.V1 == c.V0) {
        c.V0 = 2u;
      } else {
        c.V0 = 2u;
        if (c.V1 == c.V0) {
          // A0 gets the upper half of the multiplier on every path, because the shared tail at L1
          // only ORs in the low half.
          c.A0 = 715784192u; // 0x2AAA0000
          goto L0;
        }
        c.A0 = 715784192u; // 0x2AAA0000
        goto L1;
      }
      c.V0 = a.ReadU8(c.S1 + 133); // 0x00000085
      // In mode 1, a byte +133 below 4 is left alone. From 4 upward it drops by 3 (adding 253
      // wraps the byte) and the angle loses 2048. Example: byte 5 with angle 1000 gives byte 2 and
      // 1000 - 2048, which the 4095 mask below turns into 3048.
      c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
      if (c.V0 != 0u) {
        c.A0 = 715784192u; // 0x2AAA0000
        goto L1;
      }
      c.A0 = 715784192u; // 0x2AAA0000
      c.V0 = a.ReadU8(c.S1 + 133); // 0x00000085
      c.V1 = a.ReadU16(c.S1 + 128); // 0x00000080
      c.V0 = c.V0 + 253u;
      c.V1 = c.V1 - 2048u;
      a.WriteU8(c.S1 + 133, (byte)(c.V0)); // 0x00000085
      a.WriteU16(c.S1 + 128, (ushort)(c.V1)); // 0x00000080
      goto L1;
      // Mode 2 adds byte +133 times 192 (times 3, then shifted left by 6) to the angle; byte 4 on
      // angle 100 gives 868.
      L0:;
      c.V0 = a.ReadU8(c.S1 + 133); // 0x00000085
      c.V1 = c.V0 << 1;
      c.V1 = c.V1 + c.V0;
      c.V0 = a.ReadU16(c.S1 + 128); // 0x00000080
      c.V1 = c.V1 << 6;
      c.V0 = c.V0 + c.V1;
      a.WriteU16(c.S1 + 128, (ushort)(c.V0)); // 0x00000080
      L1:;
      c.V0 = a.ReadU8(c.S1 + 133); // 0x00000085
      // The speed is byte +133 times 320, divided by 24. The division is a signed multiply by
      // 0x2AAAAAAB, keeping HI shifted right by 2 and subtracting the sign bit so the result
      // truncates toward zero. Example: byte 3 gives 960, and 960 / 24 = 40.
      c.A0 = c.A0 | 43691u;
      c.V1 = c.V0 << 2;
      c.V1 = c.V1 + c.V0;
      c.V1 = c.V1 << 6;
      long t0 = (long)(int)c.V1 * (long)(int)c.A0;
      c.LO = (uint)(t0);
      c.HI = (uint)(t0 >> 32);
      c.V0 = a.ReadU16(c.S1 + 128); // 0x00000080
      // The angle is wrapped to 0..4095 and written both back to +128 and to +30, so the sign
      // extension of the rsin argument never sees a negative value.
      c.V0 = c.V0 & 4095u;
      a.WriteU16(c.S1 + 128, (ushort)(c.V0)); // 0x00000080
      c.A0 = (uint)((short)a.ReadU16(c.S1 + 128)); // 0x00000080
      // The product is at most 255 * 320, so this sign correction is always 0 here.
      c.V1 = (uint)((int)c.V1 >> 31);
      a.WriteU16(c.S1 + 30, (ushort)(c.V0)); // 0x0000001E
      c.S0 = c.HI;
      c.S0 = (uint)((int)c.S0 >> 2);
      c.S0 = c.S0 - c.V1;
      c.RA = 2149289504u; // 0x801B8E20
      SoTN_main.rsin(c, m);
      // The low word of the rsin result times the speed becomes the word at +8.
      long t1 = (long)(int)c.S0 * (long)(int)c.V0;
      c.LO = (uint)(t1);
      c.HI = (uint)(t1 >> 32);
      c.A0 = (uint)((short)a.ReadU16(c.S1 + 128)); // 0x00000080
      c.V0 = c.LO;
      a.WriteU32(c.S1 + 8, c.V0); // 0x00000008
      c.RA = 2149289524u; // 0x801B8E34
      SoTN_main.rcos(c, m);
      // The rcos product is negated before it is stored at +12, so a positive cosine gives a
      // negative value there.
      long t2 = (long)(int)c.S0 * (long)(int)c.V0;
      c.LO = (uint)(t2);
      c.HI = (uint)(t2 >> 32);
      c.V0 = c.LO;
      c.V0 = 0u - c.V0;
      a.WriteU32(c.S1 + 12, c.V0); // 0x0000000C
    }
    // From a halfword of 13 or more at +80, the words at +8 and +12 shrink to three quarters on
    // every such frame. Each is divided by 4, truncating toward zero (a bias of 3 is added to
    // negatives), then multiplied by 3. Example: -10 becomes -7 >> 2 = -2, then -6; 10 becomes 6.
    c.V0 = a.ReadU16(c.S1 + 80); // 0x00000050
    c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
    if (c.V0 == 0u) {
      c.V1 = a.ReadU32(c.S1 + 8); // 0x00000008
      if ((int)c.V1 < 0) {
        c.V1 = c.V1 + 3u;
      }
      c.V1 = (uint)((int)c.V1 >> 2);
      c.V0 = c.V1 << 1;
      c.A0 = a.ReadU32(c.S1 + 12); // 0x0000000C
      c.V0 = c.V0 + c.V1;
      if ((int)c.A0 >= 0) {
        a.WriteU32(c.S1 + 8, c.V0); // 0x00000008
      } else {
        a.WriteU32(c.S1 + 8, c.V0); // 0x00000008
        c.A0 = c.A0 + 3u;
      }
      c.V1 = (uint)((int)c.A0 >> 2);
      c.V0 = c.V1 << 1;
      c.V0 = c.V0 + c.V1;
      a.WriteU32(c.S1 + 12, c.V0); // 0x0000000C
    }
    c.RA = 2149289632u; // 0x801B8EA0
    SoTN_st0.MoveEntity_st0(c, m);
    // AnimateEntity_st0 gets 0x80180000 + 7588 in A0 and the record in A1. When it leaves V0 zero,
    // the record goes to DestroyEntity_st0.
    c.A0 = 2149056512u; // 0x80180000
    c.A0 = c.A0 + 7588u;
    c.A1 = c.S1;
    c.RA = 2149289648u; // 0x801B8EB0
    SoTN_st0.AnimateEntity_st0(c, m);
    if (c.V0 == 0u) {
      c.A0 = c.S1;
      c.RA = 2149289664u; // 0x801B8EC0
      DestroyEntity_st0(c, m);
    }
    // Restores RA, S1 and S0 and releases the 32-byte frame.
    c.RA = a.ReadU32(c.SP + 24);
    c.S1 = a.ReadU32(c.SP + 20);
    c.S0 = a.ReadU32(c.SP + 16);
    c.SP = c.SP + 32u;
  }
  /// <summary>
  /// A0 to A3 point to four 8-byte corner vectors. After the 128-byte frame, the caller's slots at
  /// SP+144, +148, +152 and +156 hold a 52-byte source block, a depth count, the current output
  /// buffer and a scratch area. V0 returns the output buffer to use next, or 0.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void UnkRecursivePrimFunc1_st0(CpuContext c, IMemory m) {
    MemoryT a = (MemoryT)m;
    c.SP = c.SP - 128u;
    c.T0 = c.A0;
    c.T3 = a.ReadU32(c.SP + 152);
    c.T4 = a.ReadU32(c.SP + 156);
    c.T5 = a.ReadU32(c.SP + 144);
    c.T1 = c.A1;
    a.WriteU32(c.SP + 124, c.RA);
    a.WriteU32(c.SP + 120, c.FP);
    a.WriteU32(c.SP + 116, c.S7);
    a.WriteU32(c.SP + 112, c.S6);
    a.WriteU32(c.SP + 108, c.S5);
    a.WriteU32(c.SP + 104, c.S4);
    a.WriteU32(c.SP + 100, c.S3);
    a.WriteU32(c.SP + 96, c.S2);
    a.WriteU32(c.SP + 92, c.S1);
    // With no output buffer, the call returns 0 through L1 and does nothing else.
    if (c.T3 == 0u) {
      a.WriteU32(c.SP + 88, c.S0);
      goto L1;
    }
    a.WriteU32(c.SP + 88, c.S0);
    // Scratch layout: T2 gets the 52-byte copy, S5 (scratch+52) holds a 3x3 grid of 8-byte
    // vectors, and S6 (S5+72) holds a 3x3 grid of byte pairs. T4 moves to scratch+144, which is
    // handed to the next recursion level.
    c.T2 = c.T4;
    c.T4 = c.T4 + 52u;
    c.S5 = c.T4;
    c.T4 = c.T4 + 72u;
    // Each left/right pair builds a 32-bit word from an address that need not be 4-byte aligned.
    // The corners land in grid entries 0, 2, 6 and 8 (offsets 0, 16, 48 and 64).
    c.V0 = a.ReadWordLeft(c.V0, c.T0 + 3);
    c.V0 = a.ReadWordRight(c.V0, c.T0);
    c.V1 = a.ReadWordLeft(c.V1, c.T0 + 7);
    c.V1 = a.ReadWordRight(c.V1, c.T0 + 4);
    a.WriteWordLeft(c.S5 + 3, c.V0);
    a.WriteWordRight(c.S5, c.V0);
    a.WriteWordLeft(c.S5 + 7, c.V1);
    a.WriteWordRight(c.S5 + 4, c.V1);
    c.V0 = a.ReadWordLeft(c.V0, c.T1 + 3);
    c.V0 = a.ReadWordRight(c.V0, c.T1);
    c.V1 = a.ReadWordLeft(c.V1, c.T1 + 7);
    c.V1 = a.ReadWordRight(c.V1, c.T1 + 4);
    a.WriteWordLeft(c.S5 + 19, c.V0);
    a.WriteWordRight(c.S5 + 16, c.V0);
    a.WriteWordLeft(c.S5 + 23, c.V1);
    a.WriteWordRight(c.S5 + 20, c.V1);
    c.V0 = a.ReadWordLeft(c.V0, c.A2 + 3);
    c.V0 = a.ReadWordRight(c.V0, c.A2);
    c.V1 = a.ReadWordLeft(c.V1, c.A2 + 7);
    c.V1 = a.ReadWordRight(c.V1, c.A2 + 4);
    a.WriteWordLeft(c.S5 + 51, c.V0);
    a.WriteWordRight(c.S5 + 48, c.V0);
    a.WriteWordLeft(c.S5 + 55, c.V1);
    a.WriteWordRight(c.S5 + 52, c.V1);
    c.V0 = a.ReadWordLeft(c.V0, c.A3 + 3);
    c.V0 = a.ReadWordRight(c.V0, c.A3);
    c.V1 = a.ReadWordLeft(c.V1, c.A3 + 7);
    c.V1 = a.ReadWordRight(c.V1, c.A3 + 4);
    a.WriteWordLeft(c.S5 + 67, c.V0);
    a.WriteWordRight(c.S5 + 64, c.V0);
    a.WriteWordLeft(c.S5 + 71, c.V1);
    a.WriteWordRight(c.S5 + 68, c.V1);
    c.S6 = c.T4;
    c.T4 = c.T4 + 20u;
    c.A3 = c.T2;
    c.A2 = c.T5;
    c.T0 = c.A2 + 48u;
    // Midpoints are (a + b + 1) >> 1 on signed halfwords, rounding halves upward. Entry 1 lies
    // between entries 0 and 2, 7 between 6 and 8, 3 between 0 and 6, 5 between 2 and 8, and centre
    // 4 between 3 and 5, so the centre must come last. Only the first three halfwords of each
    // entry are filled. Example: 10 and 15 give 13.
    c.V0 = (uint)((short)a.ReadU16(c.S5));
    c.V1 = (uint)((short)a.ReadU16(c.S5 + 16));
    c.A0 = (uint)((short)a.ReadU16(c.S5 + 18));
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1u;
    c.V1 = (uint)((short)a.ReadU16(c.S5 + 2));
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU16(c.S5 + 8, (ushort)(c.V0)); // 0x00000008
    c.V0 = (uint)((short)a.ReadU16(c.S5 + 4));
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = (uint)((short)a.ReadU16(c.S5 + 20));
    c.V1 = (uint)((int)c.V1 >> 1);
    a.WriteU16(c.S5 + 10, (ushort)(c.V1)); // 0x0000000A
    c.V1 = (uint)((short)a.ReadU16(c.S5 + 48));
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1u;
    c.A0 = (uint)((short)a.ReadU16(c.S5 + 64));
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU16(c.S5 + 12, (ushort)(c.V0)); // 0x0000000C
    c.V0 = (uint)((short)a.ReadU16(c.S5 + 50));
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = (uint)((short)a.ReadU16(c.S5 + 66));
    c.V1 = (uint)((int)c.V1 >> 1);
    a.WriteU16(c.S5 + 56, (ushort)(c.V1)); // 0x00000038
    c.V1 = (uint)((short)a.ReadU16(c.S5 + 52));
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1u;
    c.A0 = (uint)((short)a.ReadU16(c.S5 + 68));
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU16(c.S5 + 58, (ushort)(c.V0)); // 0x0000003A
    c.V0 = (uint)((short)a.ReadU16(c.S5));
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = (uint)((short)a.ReadU16(c.S5 + 48));
    c.V1 = (uint)((int)c.V1 >> 1);
    a.WriteU16(c.S5 + 60, (ushort)(c.V1)); // 0x0000003C
    c.V1 = (uint)((short)a.ReadU16(c.S5 + 2));
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1u;
    c.A0 = (uint)((short)a.ReadU16(c.S5 + 50));
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU16(c.S5 + 24, (ushort)(c.V0)); // 0x00000018
    c.V0 = (uint)((short)a.ReadU16(c.S5 + 4));
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = (uint)((short)a.ReadU16(c.S5 + 52));
    c.V1 = (uint)((int)c.V1 >> 1);
    a.WriteU16(c.S5 + 26, (ushort)(c.V1)); // 0x0000001A
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1u;
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU16(c.S5 + 28, (ushort)(c.V0)); // 0x0000001C
    c.V0 = (uint)((short)a.ReadU16(c.S5 + 16));
    c.V1 = (uint)((short)a.ReadU16(c.S5 + 64));
    c.A0 = (uint)((short)a.ReadU16(c.S5 + 66));
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1u;
    c.V1 = (uint)((short)a.ReadU16(c.S5 + 18));
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU16(c.S5 + 40, (ushort)(c.V0)); // 0x00000028
    c.V0 = (uint)((short)a.ReadU16(c.S5 + 20));
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = (uint)((short)a.ReadU16(c.S5 + 68));
    c.V1 = (uint)((int)c.V1 >> 1);
    a.WriteU16(c.S5 + 42, (ushort)(c.V1)); // 0x0000002A
    c.V1 = (uint)((short)a.ReadU16(c.S5 + 24));
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1u;
    c.A0 = (uint)((short)a.ReadU16(c.S5 + 40));
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU16(c.S5 + 44, (ushort)(c.V0)); // 0x0000002C
    c.V0 = (uint)((short)a.ReadU16(c.S5 + 42));
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = (uint)((short)a.ReadU16(c.S5 + 26));
    c.V1 = (uint)((int)c.V1 >> 1);
    a.WriteU16(c.S5 + 32, (ushort)(c.V1)); // 0x00000020
    c.V1 = (uint)((short)a.ReadU16(c.S5 + 44));
    c.A0 = c.A0 + c.V0;
    c.A0 = c.A0 + 1u;
    c.V0 = (uint)((short)a.ReadU16(c.S5 + 28));
    c.A0 = (uint)((int)c.A0 >> 1);
    a.WriteU16(c.S5 + 34, (ushort)(c.A0)); // 0x00000022
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1u;
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU16(c.S5 + 36, (ushort)(c.V0)); // 0x00000024
    // The byte pairs at +12, +24, +36 and +48 of the source block become byte-pair entries 0, 2, 6
    // and 8.
    c.V0 = (uint)((sbyte)a.ReadU8(c.T5 + 12));
    c.V1 = (uint)((sbyte)a.ReadU8(c.T5 + 13));
    a.WriteU8(c.S6, (byte)(c.V0));
    a.WriteU8(c.S6 + 1, (byte)(c.V1));
    c.V0 = (uint)((sbyte)a.ReadU8(c.T5 + 24));
    c.V1 = (uint)((sbyte)a.ReadU8(c.T5 + 25));
    a.WriteU8(c.S6 + 4, (byte)(c.V0));
    a.WriteU8(c.S6 + 5, (byte)(c.V1));
    c.V0 = (uint)((sbyte)a.ReadU8(c.T5 + 36));
    c.V1 = (uint)((sbyte)a.ReadU8(c.T5 + 37));
    a.WriteU8(c.S6 + 12, (byte)(c.V0));
    a.WriteU8(c.S6 + 13, (byte)(c.V1));
    c.V0 = (uint)((sbyte)a.ReadU8(c.T5 + 48));
    c.V1 = (uint)((sbyte)a.ReadU8(c.T5 + 49));
    a.WriteU8(c.S6 + 16, (byte)(c.V0));
    a.WriteU8(c.S6 + 17, (byte)(c.V1));
    // The same midpoint rule, applied to unsigned bytes in the same order; 200 and 255 give 456 >>
    // 1 = 228, which still fits a byte.
    c.V0 = a.ReadU8(c.S6);
    c.V1 = a.ReadU8(c.S6 + 4);
    c.A0 = a.ReadU8(c.S6 + 5);
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1u;
    c.V1 = a.ReadU8(c.S6 + 1);
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU8(c.S6 + 2, (byte)(c.V0));
    c.V0 = a.ReadU8(c.S6 + 12);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = a.ReadU8(c.S6 + 16);
    c.V1 = (uint)((int)c.V1 >> 1);
    a.WriteU8(c.S6 + 3, (byte)(c.V1));
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1u;
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU8(c.S6 + 14, (byte)(c.V0));
    c.V0 = a.ReadU8(c.S6 + 13);
    c.V1 = a.ReadU8(c.S6 + 17);
    c.A0 = a.ReadU8(c.S6 + 12);
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1u;
    c.V1 = a.ReadU8(c.S6);
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU8(c.S6 + 15, (byte)(c.V0));
    c.V0 = a.ReadU8(c.S6 + 1);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = a.ReadU8(c.S6 + 13);
    c.V1 = (uint)((int)c.V1 >> 1);
    a.WriteU8(c.S6 + 6, (byte)(c.V1));
    c.V1 = a.ReadU8(c.S6 + 4);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1u;
    c.A0 = a.ReadU8(c.S6 + 16);
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU8(c.S6 + 7, (byte)(c.V0));
    c.V0 = a.ReadU8(c.S6 + 5);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = a.ReadU8(c.S6 + 17);
    c.V1 = (uint)((int)c.V1 >> 1);
    a.WriteU8(c.S6 + 10, (byte)(c.V1));
    c.V1 = a.ReadU8(c.S6 + 6);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1u;
    c.A0 = a.ReadU8(c.S6 + 10);
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU8(c.S6 + 11, (byte)(c.V0));
    c.V0 = a.ReadU8(c.S6 + 7);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = a.ReadU8(c.S6 + 11);
    c.V1 = (uint)((int)c.V1 >> 1);
    a.WriteU8(c.S6 + 8, (byte)(c.V1));
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1u;
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU8(c.S6 + 9, (byte)(c.V0));
    // Copies the source block 16 bytes at a time until A2 reaches T5 + 48, then copies one more
    // word, for 52 bytes in all.
    while (true) {
      Interrupts.Poll(c, m);
      c.V0 = a.ReadU32(c.A2);
      c.V1 = a.ReadU32(c.A2 + 4);
      c.A0 = a.ReadU32(c.A2 + 8);
      c.A1 = a.ReadU32(c.A2 + 12);
      a.WriteU32(c.A3, c.V0);
      a.WriteU32(c.A3 + 4, c.V1);
      a.WriteU32(c.A3 + 8, c.A0);
      a.WriteU32(c.A3 + 12, c.A1);
      c.A2 = c.A2 + 16u;
      if (c.A2 == c.T0) {
        break;
      }
      c.A3 = c.A3 + 16u;
    }
    c.A3 = c.A3 + 16u;
    c.V0 = a.ReadU32(c.A2);
    a.WriteU32(c.A3, c.V0);
    // S4 walks a table at 0x80180000 + 7956 holding four signed halfword grid indices per
    // sub-quad. Nested calls save and restore S4, so it continues where it left off.
    c.S4 = 2149056512u; // 0x80180000
    c.S4 = c.S4 + 7956u;
    // SP+48 counts the four sub-quads from 0; SP+56 keeps the end address for the leaf copy loop.
    a.WriteU32(c.SP + 48, 0u);
    c.T6 = c.T2 + 48u;
    a.WriteU32(c.SP + 56, c.T6);
    L0:;
    Interrupts.Poll(c, m);
    c.S0 = (uint)((short)a.ReadU16(c.S4));
    c.S4 = c.S4 + 2u;
    c.S1 = (uint)((short)a.ReadU16(c.S4));
    c.S4 = c.S4 + 2u;
    c.S2 = (uint)((short)a.ReadU16(c.S4));
    c.S4 = c.S4 + 2u;
    c.S3 = (uint)((short)a.ReadU16(c.S4));
    c.S4 = c.S4 + 2u;
    // The stack argument slots receive RotTransPers4's output pointers: +8, +20, +32 and +44
    // inside the scratch copy, then the words at SP+40 and SP+44.
    c.V0 = c.T2 + 8u;
    a.WriteU32(c.SP + 16, c.V0);
    c.V0 = c.T2 + 20u;
    a.WriteU32(c.SP + 20, c.V0);
    c.V0 = c.T2 + 32u;
    a.WriteU32(c.SP + 24, c.V0);
    c.V0 = c.T2 + 44u;
    a.WriteU32(c.SP + 28, c.V0);
    c.V0 = c.SP + 40u;
    a.WriteU32(c.SP + 32, c.V0);
    c.V0 = c.SP + 44u;
    a.WriteU32(c.SP + 36, c.V0);
    // T0 to T4 are spilled to the stack because the call may overwrite temporaries.
    a.WriteU32(c.SP + 72, c.T2);
    a.WriteU32(c.SP + 76, c.T3);
    a.WriteU32(c.SP + 80, c.T4);
    // Each index times 8 selects a grid vector. The four addresses stay in T1, T0, FP and S7 so
    // they can be reused for recursion.
    c.V0 = c.S0 << 3;
    c.T1 = c.S5 + c.V0;
    c.A0 = c.T1;
    c.V0 = c.S1 << 3;
    c.T0 = c.S5 + c.V0;
    c.A1 = c.T0;
    c.V0 = c.S2 << 3;
    c.FP = c.S5 + c.V0;
    c.A2 = c.FP;
    c.V0 = c.S3 << 3;
    c.S7 = c.S5 + c.V0;
    c.A3 = c.S7;
    a.WriteU32(c.SP + 64, c.T0);
    a.WriteU32(c.SP + 68, c.T1);
    c.RA = 2149290812u; // 0x801B933C
    SoTN_main.RotTransPers4(c, m);
    // Each index times 2 selects a byte pair. It is copied to +12/13, +24/25, +36/37 and +48/49 of
    // the scratch copy, the same positions the corners came from.
    c.S0 = c.S0 << 1;
    c.S0 = c.S0 + c.S6;
    c.S1 = c.S1 << 1;
    c.S1 = c.S1 + c.S6;
    c.S2 = c.S2 << 1;
    c.S2 = c.S2 + c.S6;
    c.S3 = c.S3 << 1;
    c.T2 = a.ReadU32(c.SP + 72);
    c.S3 = c.S3 + c.S6;
    c.V1 = (uint)((sbyte)a.ReadU8(c.S0));
    c.A0 = (uint)((sbyte)a.ReadU8(c.S0 + 1));
    a.WriteU8(c.T2 + 12, (byte)(c.V1));
    a.WriteU8(c.T2 + 13, (byte)(c.A0));
    c.V1 = (uint)((sbyte)a.ReadU8(c.S1));
    c.A0 = (uint)((sbyte)a.ReadU8(c.S1 + 1));
    a.WriteU8(c.T2 + 24, (byte)(c.V1));
    a.WriteU8(c.T2 + 25, (byte)(c.A0));
    c.V1 = (uint)((sbyte)a.ReadU8(c.S2));
    c.A0 = (uint)((sbyte)a.ReadU8(c.S2 + 1));
    a.WriteU8(c.T2 + 36, (byte)(c.V1));
    a.WriteU8(c.T2 + 37, (byte)(c.A0));
    c.V1 = (uint)((sbyte)a.ReadU8(c.S3));
    c.A0 = (uint)((sbyte)a.ReadU8(c.S3 + 1));
    a.WriteU8(c.T2 + 48, (byte)(c.V1));
    a.WriteU8(c.T2 + 49, (byte)(c.A0));
    // V1 keeps the projection's return value. A depth other than 1 recurses; a depth of 1 emits.
    c.V1 = c.V0;
    c.V0 = 1u;
    c.T0 = a.ReadU32(c.SP + 64);
    c.T1 = a.ReadU32(c.SP + 68);
    c.T3 = a.ReadU32(c.SP + 76);
    c.T6 = a.ReadU32(c.SP + 148);
    c.T4 = a.ReadU32(c.SP + 80);
    if (c.T6 != c.V0) { c.A0 = c.T1; goto L2; }
    c.A0 = c.T1;
    // At depth 1, a sub-quad whose returned value is zero or negative uses no buffer.
    if ((int)c.V1 <= 0) { c.A3 = c.T3; goto L3; }
    c.A3 = c.T3;
    // The buffer's first word is read before the 52-byte copy overwrites it, restored afterwards,
    // and then taken as the next buffer, so the buffers form a chain through that word.
    c.T0 = a.ReadU32(c.T3);
    c.A2 = c.T2;
    while (true) {
      Interrupts.Poll(c, m);
      c.V0 = a.ReadU32(c.A2);
      c.V1 = a.ReadU32(c.A2 + 4);
      c.A0 = a.ReadU32(c.A2 + 8);
      c.A1 = a.ReadU32(c.A2 + 12);
      a.WriteU32(c.A3, c.V0);
      a.WriteU32(c.A3 + 4, c.V1);
      a.WriteU32(c.A3 + 8, c.A0);
      a.WriteU32(c.A3 + 12, c.A1);
      c.A2 = c.A2 + 16u;
      c.T6 = a.ReadU32(c.SP + 56);
      if (c.A2 == c.T6) {
        break;
      }
      c.A3 = c.A3 + 16u;
    }
    c.A3 = c.A3 + 16u;
    c.V0 = a.ReadU32(c.A2);
    a.WriteU32(c.A3, c.V0);
    a.WriteU32(c.T3, c.T0);
    c.T3 = c.T0;
    // A zero link means the chain is used up, and 0 is returned at once, skipping the remaining
    // sub-quads.
    if (c.T3 != 0u) {goto L3;}
    L1:;
    c.V0 = 0u;
    goto L4;
    L2:;
    // The recursive call gets the sub-quad corners, the filled scratch copy as its source block,
    // depth minus 1, the current buffer and scratch+144; its result replaces T3. Example: depth 2
    // runs 4 depth-1 calls of up to 4 emits each, so up to 16 buffers are filled.
    c.A1 = c.T0;
    c.A2 = c.FP;
    c.T6 = a.ReadU32(c.SP + 148);
    c.A3 = c.S7;
    a.WriteU32(c.SP + 16, c.T2);
    a.WriteU32(c.SP + 24, c.T3);
    a.WriteU32(c.SP + 28, c.T4);
    a.WriteU32(c.SP + 72, c.T2);
    a.WriteU32(c.SP + 80, c.T4);
    c.V0 = c.T6 - 1u;
    a.WriteU32(c.SP + 20, c.V0);
    c.RA = 2149291100u; // 0x801B945C
    SoTN_st0.UnkRecursivePrimFunc1_st0(c, m);
    c.T3 = c.V0;
    c.T4 = a.ReadU32(c.SP + 80);
    c.T2 = a.ReadU32(c.SP + 72);
    L3:;
    // After a nested call returns 0, later sub-quads still loop here, but each nested call returns
    // 0 at its entry check.
    c.T6 = a.ReadU32(c.SP + 48);
    c.T6 = c.T6 + 1u;
    c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
    if (c.V0 != 0u) { a.WriteU32(c.SP + 48, c.T6); goto L0; }
    a.WriteU32(c.SP + 48, c.T6);
    // After the fourth sub-quad, the current output buffer is returned.
    c.V0 = c.T3;
    L4:;
    // Restoring every saved register keeps the calling level's S4 table position and grid pointers
    // intact.
    c.RA = a.ReadU32(c.SP + 124);
    c.FP = a.ReadU32(c.SP + 120);
    c.S7 = a.ReadU32(c.SP + 116);
    c.S6 = a.ReadU32(c.SP + 112);
    c.S5 = a.ReadU32(c.SP + 108);
    c.S4 = a.ReadU32(c.SP + 104);
    c.S3 = a.ReadU32(c.SP + 100);
    c.S2 = a.ReadU32(c.SP + 96);
    c.S1 = a.ReadU32(c.SP + 92);
    c.S0 = a.ReadU32(c.SP + 88);
    c.SP = c.SP + 128u;
  }
}
