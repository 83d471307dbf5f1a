/*
 * Builds blended palettes row by row and uploads them. Makes an indirect call whose level and side
 * values shrink and shift with an object's distance from a centre point. Advances a swaying and
 * falling motion, and handles pickups that raise bounded counters before releasing the object.
 * Nine of the ten routines reach their object through the same pointer word read at a fixed
 * address, and that pointer is what they pass to DestroyEntity_cat. Routines that call others
 * lower SP for a frame, save RA and the S registers they use, and restore them before leaving.
 * PrizeDropFall2_cat picks MoveEntity_cat plus FallEntity_cat or PrizeDropFall_cat from a flag
 * argument and probe results.
 */
using global::System;
using global::ZalriVel.Runtime;
using global::ZalriVel.Runtime.Context;
using global::ZalriVel.Runtime.Memory;
using global::ZalriVel.Runtime.Dispatch;
using global::System.Numerics;

namespace Recompiled {
  public static partial class SoTN_cat {
    /// <summary>
    /// Produces A3 palettes of 16 colours, each a weighted blend of two 16-entry source palettes
    /// chosen by A1 and A2. Each row is uploaded as a 16x1 image at the x halfword found at A0 and
    /// at y equal to the halfword at A0+2 plus the row number. The value GetClut returns for that
    /// position is stored into a halfword table. A count of zero or less only restores registers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ClutLerp_cat(CpuContext c, IMemory m) {
      var _m = (PSMemory)m;
      c.SP = c.SP - 96u;
      _m.WriteU32(c.SP + 84u, c.S5);
      // The fifth argument sits in the caller's argument area, 16 bytes above the entry SP, which
      // is SP+112 once the 96-byte frame is taken.
      c.S5 = _m.ReadU16(c.SP + 112u);
      _m.WriteU32(c.SP + 72u, c.S2);
      c.S2 = c.A0;
      _m.WriteU32(c.SP + 64u, c.S0);
      c.S0 = 0u;
      _m.WriteU32(c.SP + 92u, c.RA);
      _m.WriteU32(c.SP + 88u, c.S6);
      _m.WriteU32(c.SP + 80u, c.S4);
      _m.WriteU32(c.SP + 76u, c.S3);
      _m.WriteU32(c.SP + 68u, c.S1);
      c.V1 = _m.ReadU16(c.S2);
      // SP+48..55 is the upload rectangle: x at +48, y at +50 (set per row), width 16 at +52 and
      // height 1 at +54.
      c.V0 = 16u;
      _m.WriteU16(c.SP + 52u, (ushort)(c.V0));
      c.V0 = 1u;
      c.S1 = c.A3;
      // Each source palette is 16 halfwords, so the masked index shifted left by 5 is its byte
      // offset from the fixed base; index 3 starts 96 bytes in.
      c.A1 = c.A1 & 65535u;
      c.A1 = c.A1 << 5;
      _m.WriteU16(c.SP + 54u, (ushort)(c.V0));
      c.V0 = 2147942400u;
      c.V0 = c.V0 - 13364u;
      c.S4 = c.A1 + c.V0;
      c.A2 = c.A2 & 65535u;
      c.A2 = c.A2 << 5;
      c.S3 = c.A2 + c.V0;
      if ((int)(c.S1) <= 0) { _m.WriteU16(c.SP + 48u, (ushort)(c.V1)); goto L_80019CC8; }
      _m.WriteU16(c.SP + 48u, (ushort)(c.V1));
      c.S6 = 4096u;
      // Row weights: T5 = row*4096/count is the second palette's share and T6 = 4096 - T5 the
      // first's. Row 0 copies the first palette exactly, and the last row stops one step short of
      // the second. With count 4, row 1 gives T5 = 1024 and T6 = 3072.
      c.V0 = c.S0 << 12;
      L_80019BBC:
      Interrupts.Poll(c, m);
      // LO receives the signed quotient. A zero divisor skips the division and reaches Bios.Break,
      // and 0x80000000 divided by -1 sets LO to 0x80000000 and also reaches Bios.Break.
      if (c.S1 != 0) {
        if (c.V0 == 2147483648 && c.S1 == 4294967295) {
          c.LO = 2147483648;
          c.HI = 0;
        } else {
          c.LO = (uint)((int)(c.V0) / (int)(c.S1));
          c.HI = (uint)((int)(c.V0) % (int)(c.S1));
        }
      }
      if (c.S1 == 0) { Bios.Break(c, m); }
      c.At = 4294967295u;
      if (c.S1 != c.At) { c.At = 2147483648u; goto L_80019BF8; }
      c.At = 2147483648u;
      if (c.V0 != c.At) { goto L_80019BF8; }
      Bios.Break(c, m);
      L_80019BF8:
      c.T5 = c.LO;
      c.T4 = 0u;
      c.T3 = c.S3;
      c.T2 = c.S4;
      c.T6 = c.S6 - c.T5;
      L_80019C10:
      Interrupts.Poll(c, m);
      // Each colour splits into three 5-bit fields (bits 0-4, 5-9, 10-14), each blended as (a*T6 +
      // b*T5) >> 12. Since T5 + T6 = 4096 the result stays within 0..31; for example a = 31, b =
      // 0, T6 = 3072 gives 95232 >> 12 = 23.
      c.A1 = (uint)(_m.ReadU16(c.T2));
      c.V0 = c.A1 & 31u;
      unchecked { { var __mul_result = (ulong)(int)c.V0 * (ulong)(int)c.T6; c.LO = (uint)(__mul_result); c.HI = (uint)(__mul_result >> 32); c.LO = (uint)(__mul_result); } }
      c.T0 = (uint)(_m.ReadU16(c.T3));
      c.A3 = c.LO;
      c.V0 = c.T0 & 31u;
      unchecked { { var __mul_result = (ulong)(int)c.V0 * (ulong)(int)c.T5; c.LO = (uint)(__mul_result); c.HI = (uint)(__mul_result >> 32); c.LO = (uint)(__mul_result); } }
      c.A0 = (uint)(_m.ReadU16(c.T2));
      c.T1 = c.LO;
      c.V0 = (uint)((int)c.A0) >> 5;
      c.V0 = c.V0 & 31u;
      unchecked { { var __mul_result = (ulong)(int)c.V0 * (ulong)(int)c.T6; c.LO = (uint)(__mul_result); c.HI = (uint)(__mul_result >> 32); c.LO = (uint)(__mul_result); } }
      c.V1 = (uint)(_m.ReadU16(c.T3));
      c.A2 = c.LO;
      c.V0 = (uint)((int)c.V1) >> 5;
      c.V0 = c.V0 & 31u;
      unchecked { { var __mul_result = (ulong)(int)c.V0 * (ulong)(int)c.T5; c.LO = (uint)(__mul_result); c.HI = (uint)(__mul_result >> 32); c.LO = (uint)(__mul_result); } }
      c.V0 = c.LO;
      c.A0 = (uint)((int)c.A0) >> 10;
      c.A0 = c.A0 & 31u;
      unchecked { { var __mul_result = (ulong)(int)c.A0 * (ulong)(int)c.T6; c.LO = (uint)(__mul_result); c.HI = (uint)(__mul_result >> 32); c.LO = (uint)(__mul_result); } }
      c.T3 = c.T3 + 2u;
      c.T2 = c.T2 + 2u;
      // Bit 15 of the output is set when either source entry has it, rather than being blended.
      c.A1 = c.A1 & 32768u;
      c.T0 = c.T0 & 32768u;
      c.A1 = c.A1 | c.T0;
      c.A0 = c.LO;
      c.V1 = (uint)((int)c.V1) >> 10;
      c.V1 = c.V1 & 31u;
      unchecked { { var __mul_result = (ulong)(int)c.V1 * (ulong)(int)c.T5; c.LO = (uint)(__mul_result); c.HI = (uint)(__mul_result >> 32); c.LO = (uint)(__mul_result); } }
      c.T0 = c.SP + 16u;
      c.A3 = c.A3 + c.T1;
      c.A3 = (uint)((int)c.A3) >> 12;
      c.A1 = c.A1 | c.A3;
      c.A2 = c.A2 + c.V0;
      c.A2 = (uint)((int)c.A2) >> 12;
      c.A2 = c.A2 << 5;
      c.A1 = c.A1 | c.A2;
      // The slot is SP+16 + 2*index, taken before the index increments, so entries 0..15 fill a
      // 32-byte buffer and the loop exits after exactly 16.
      c.V1 = (uint)((int)c.T4) << 1;
      c.T4 = c.T4 + 1u;
      c.V1 = c.V1 + c.T0;
      c.V0 = c.LO;
      c.A0 = c.A0 + c.V0;
      c.A0 = (uint)((int)c.A0) >> 12;
      c.A0 = c.A0 << 10;
      c.A1 = c.A1 | c.A0;
      c.V0 = (uint)((int)(c.T4) < (int)(16u) ? 1 : 0);
      if (c.V0 == 0) { goto L_80019D08; }
      _m.WriteU16(c.V1, (ushort)(c.A1));
      goto L_80019C10;
      L_80019D08:
      _m.WriteU16(c.V1, (ushort)(c.A1));
      // Only now is the buffer complete; the row's y is written into the rectangle, then LoadImage
      // gets the rectangle in A0 and the buffer in A1.
      c.A0 = c.SP + 48u;
      c.V0 = _m.ReadU16(c.S2 + 2u);
      c.A1 = c.T0;
      c.V0 = c.V0 + c.S0;
      _m.WriteU16(c.SP + 50u, (ushort)(c.V0));
      c.RA = 2149327280u;
      global::Recompiled.SoTN_main.LoadImage(c, m);
      // GetClut receives the sign-extended x and y of the same rectangle, and its V0 result goes
      // into the table.
      c.A0 = (uint)((short)_m.ReadU16(c.SP + 48u));
      c.A1 = (uint)((short)_m.ReadU16(c.SP + 50u));
      c.RA = 2149327296u;
      global::Recompiled.SoTN_main.GetClut(c, m);
      // The table slot is (fifth argument + row) * 2 bytes from a fixed base; S0 is incremented
      // for the loop test only after the slot is computed.
      c.V1 = c.S5 + c.S0;
      c.S0 = c.S0 + 1u;
      c.V1 = c.V1 << 1;
      c.At = 2147745792u;
      c.At = c.At + c.V1;
      _m.WriteU16(c.At - 16124u, (ushort)(c.V0));
      c.V0 = (uint)((int)(c.S0) < (int)(c.S1) ? 1 : 0);
      if (c.V0 == 0) { goto L_80019D58; }
      c.V0 = c.S0 << 12;
      goto L_80019BBC;
      L_80019D58:
      c.V0 = c.S0 << 12;
      L_80019CC8:
      c.RA = _m.ReadU32(c.SP + 92u);
      c.S6 = _m.ReadU32(c.SP + 88u);
      c.S5 = _m.ReadU32(c.SP + 84u);
      c.S4 = _m.ReadU32(c.SP + 80u);
      c.S3 = _m.ReadU32(c.SP + 76u);
      c.S2 = _m.ReadU32(c.SP + 72u);
      c.S1 = _m.ReadU32(c.SP + 68u);
      c.S0 = _m.ReadU32(c.SP + 64u);
      c.SP = c.SP + 96u;
    }
    /// <summary>
    /// Measures the object's x and y halfwords (+2, +6) from 128 and makes an indirect call through
    /// a pointer at a fixed address. It passes A0 as the low 16 bits of the caller's A0, A1 as a
    /// level of 127 minus a distance penalty, and A2 as a signed side value. A level of 0 or below
    /// skips the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PlaySfxPositional_cat(CpuContext c, IMemory m) {
      var _m = (PSMemory)m;
      c.V0 = 2147942400u;
      c.V0 = _m.ReadU32(c.V0 - 15432u);
      c.SP = c.SP - 24u;
      _m.WriteU32(c.SP + 16u, c.RA);
      c.V0 = (uint)((short)_m.ReadU16(c.V0 + 2u));
      // Side value is (|x - 128| - 32) >> 5, clamped to 0..8 and given the sign of x - 128. For x
      // = 320 it is (192 - 32) >> 5 = 5; for x = 144 it is (16 - 32) >> 5 = -1, which clamps to 0.
      c.A1 = c.V0 - 128u;
      c.V0 = c.A1;
      if ((int)(c.A1) >= 0) { goto L_800757A8; }
      c.V0 = 0 - c.V0;
      L_800757A8:
      c.V0 = c.V0 - 32u;
      c.V0 = (uint)((int)c.V0 >> 5);
      c.A2 = c.V0;
      c.V0 = c.V0 << 16;
      c.V1 = (uint)((int)c.V0 >> 16);
      // The clamp reads the value as a signed halfword: 9 or more becomes 8, and negative becomes
      // 0.
      c.V0 = (uint)((int)(c.V1) < (int)(9u) ? 1 : 0);
      if (c.V0 != 0) { goto L_800757F4; }
      c.A2 = 8u;
      goto L_800757FC;
      L_800757F4:
      c.V0 = (uint)((int)c.V1) >> 31;
      if (c.V0 == 0) { goto L_800757FC; }
      c.A2 = 0u;
      L_800757FC:
      if ((int)(c.A1) >= 0) { goto L_80075820; }
      c.A2 = 0 - c.A2;
      L_80075820:
      c.V0 = c.A1;
      if ((int)(c.A1) >= 0) { goto L_8007582C; }
      c.V0 = 0 - c.V0;
      L_8007582C:
      c.V1 = 2147942400u;
      c.V1 = _m.ReadU32(c.V1 - 15432u);
      c.A1 = c.V0 - 96u;
      c.V0 = (uint)((short)_m.ReadU16(c.V1 + 6u));
      c.V0 = c.V0 - 128u;
      if ((int)(c.V0) >= 0) { goto L_80075860; }
      c.V0 = 0 - c.V0;
      L_80075860:
      c.V0 = c.V0 - 112u;
      if ((int)(c.V0) > 0) { goto L_80075874; }
      c.V1 = c.A1;
      goto L_80075888;
      L_80075874:
      c.V1 = c.A1;
      c.V1 = c.A1 + c.V0;
      L_80075888:
      c.V0 = c.V1 << 16;
      if ((int)(c.V0) >= 0) { goto L_80075898; }
      c.V0 = (uint)((int)c.V0 >> 17);
      c.V1 = 0u;
      c.V0 = c.V1 << 16;
      c.V0 = (uint)((int)c.V0 >> 17);
      goto L_800758A8;
      L_80075898:
      c.V0 = (uint)((int)c.V0 >> 17);
      L_800758A8:
      c.V1 = 127u;
      c.A1 = c.V1 - c.V0;
      c.A0 = c.A0 << 16;
      // When the halved penalty reaches 127, for example |x - 128| = 350 with y near 128, the
      // level is 0 and no call is made.
      if ((int)(c.A1) <= 0) { goto L_800758EC; }
      c.A2 = c.A2 << 16;
      c.V0 = 2147745792u;
      c.V0 = _m.ReadU32(c.V0 - 14248u);
      c.A0 = (uint)((int)c.A0 >> 16);
      c.A2 = (uint)((int)c.A2 >> 16);
      c.RA = 2149327608u;
      Dispatcher.Call(c, m, c.V0);
      L_800758EC:
      c.RA = _m.ReadU32(c.SP + 16u);
      c.SP = c.SP + 24u;
    }
    /// <summary>
    /// While the word at object +12 is non-negative, adds the signed halfword step at +136 to the
    /// word at +132 and copies the sum to +8. It negates the step when the sum lands exactly on
    /// 65536 or -65536, so +8 swings between those bounds. Then, if +12 is below 16384 as a signed
    /// word, it gains 8192; from 0 it stops at 16384 after two calls.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PrizeDropFall_cat(CpuContext c, IMemory m) {
      var _m = (PSMemory)m;
      c.A0 = 2147942400u;
      c.A0 = _m.ReadU32(c.A0 - 15432u);
      c.V0 = _m.ReadU32(c.A0 + 12u);
      if ((int)(c.V0) < 0) { goto L_800A6098; }
      c.V0 = (uint)((short)_m.ReadU16(c.A0 + 136u));
      c.V1 = _m.ReadU32(c.A0 + 132u);
      c.V1 = c.V0 + c.V1;
      c.V0 = 65536u;
      _m.WriteU32(c.A0 + 132u, c.V1);
      // Reversal needs an exact match: with step 8192 from 0, eight calls reach 65536 and the
      // ninth moves back to 57344.
      if (c.V1 == c.V0) { _m.WriteU32(c.A0 + 8u, c.V1); goto L_800A60C0; }
      _m.WriteU32(c.A0 + 8u, c.V1);
      c.V0 = 4294901760u;
      if (c.V1 != c.V0) { goto L_800A60DC; }
      L_800A60C0:
      c.V0 = _m.ReadU16(c.A0 + 136u);
      c.V0 = 0 - c.V0;
      _m.WriteU16(c.A0 + 136u, (ushort)(c.V0));
      L_800A60DC:
      c.A0 = 2147942400u;
      c.A0 = _m.ReadU32(c.A0 - 15432u);
      L_800A6098:
      c.V1 = _m.ReadU32(c.A0 + 12u);
      c.V0 = (uint)((int)(c.V1) < (int)(16384u) ? 1 : 0);
      if (c.V0 != 0) { goto L_800A60F0; }
      c.V0 = c.V1 + 8192u;
      return;
      L_800A60F0:
      c.V0 = c.V1 + 8192u;
      _m.WriteU32(c.A0 + 12u, c.V0);
    }
    /// <summary>
    /// Probes through a function pointer at a fixed address, passing the object's x and y (+2, +6)
    /// with y shifted by 7, a result buffer at SP+16 and 0 in A3. It then chooses movement from
    /// bits 0 and 2 of the buffer's first word and from the low halfword of A0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PrizeDropFall2_cat(CpuContext c, IMemory m) {
      var _m = (PSMemory)m;
      c.V1 = 2147942400u;
      c.V1 = _m.ReadU32(c.V1 - 15432u);
      c.SP = c.SP - 64u;
      _m.WriteU32(c.SP + 60u, c.RA);
      _m.WriteU32(c.SP + 56u, c.S0);
      c.V0 = _m.ReadU32(c.V1 + 8u);
      // The probe at y - 7 runs only while the word at +8 is negative; if its result has bit 0 or
      // 2 set, +12 is cleared.
      if ((int)(c.V0) < 0) { goto L_800A61C0; }
      c.S0 = c.A0;
      goto L_800A62C8;
      L_800A61C0:
      c.S0 = c.A0;
      c.A2 = c.SP + 16u;
      c.A3 = 0u;
      c.A0 = (uint)((short)_m.ReadU16(c.V1 + 2u));
      c.A1 = (uint)((short)_m.ReadU16(c.V1 + 6u));
      c.V0 = 2147745792u;
      c.V0 = _m.ReadU32(c.V0 - 14404u);
      c.A1 = c.A1 - 7u;
      c.RA = 2149327828u;
      Dispatcher.Call(c, m, c.V0);
      c.V0 = _m.ReadU32(c.SP + 16u);
      c.V0 = c.V0 & 5u;
      if (c.V0 != 0) { goto L_800A6250; }
      c.A2 = c.SP + 16u;
      c.V0 = 2147942400u;
      c.V0 = _m.ReadU32(c.V0 - 15432u);
      goto L_800A6284;
      L_800A6250:
      c.A2 = c.SP + 16u;
      c.V0 = 2147942400u;
      c.V0 = _m.ReadU32(c.V0 - 15432u);
      _m.WriteU32(c.V0 + 12u, 0u);
      L_800A6284:
      L_800A62C8:
      c.A2 = c.SP + 16u;
      c.V0 = 2147942400u;
      c.V0 = _m.ReadU32(c.V0 - 15432u);
      c.A3 = 0u;
      c.A0 = (uint)((short)_m.ReadU16(c.V0 + 2u));
      c.A1 = (uint)((short)_m.ReadU16(c.V0 + 6u));
      c.V0 = 2147745792u;
      c.V0 = _m.ReadU32(c.V0 - 14404u);
      c.A1 = c.A1 + 7u;
      c.RA = 2149327908u;
      Dispatcher.Call(c, m, c.V0);
      // With a zero flag, a clear result leads to MoveEntity_cat then PrizeDropFall_cat, and a set
      // result to no movement. With a non-zero flag, a clear result leads to MoveEntity_cat then
      // FallEntity_cat.
      c.V0 = c.S0 & 65535u;
      if (c.V0 == 0) { goto L_800A64A0; }
      c.V0 = _m.ReadU32(c.SP + 16u);
      c.V0 = c.V0 & 5u;
      if (c.V0 != 0) { goto L_800A63D4; }
      c.RA = 2149327948u;
      global::Recompiled.SoTN_cat.MoveEntity_cat(c, m);
      c.RA = 2149327956u;
      global::Recompiled.SoTN_cat.FallEntity_cat(c, m);
      goto L_800A6528;
      // A set result with a non-zero flag stops motion by zeroing +8 and +12. Bit 2 then adds 8192
      // to the word at +4; otherwise the halfword at +6 is moved by the halfword at buffer offset
      // 24 (SP+40).
      L_800A63D4:
      c.A0 = 2147942400u;
      c.A0 = _m.ReadU32(c.A0 - 15432u);
      _m.WriteU32(c.A0 + 8u, 0u);
      _m.WriteU32(c.A0 + 12u, 0u);
      c.V0 = _m.ReadU32(c.SP + 16u);
      c.V0 = c.V0 & 4u;
      if (c.V0 == 0) { goto L_800A6490; }
      c.V0 = _m.ReadU32(c.A0 + 4u);
      c.V0 = c.V0 + 8192u;
      _m.WriteU32(c.A0 + 4u, c.V0);
      goto L_800A6528;
      L_800A6490:
      c.V0 = _m.ReadU16(c.A0 + 6u);
      c.V1 = _m.ReadU16(c.SP + 40u);
      c.V0 = c.V0 + c.V1;
      _m.WriteU16(c.A0 + 6u, (ushort)(c.V0));
      goto L_800A6528;
      L_800A64A0:
      c.V0 = _m.ReadU32(c.SP + 16u);
      c.V0 = c.V0 & 5u;
      if (c.V0 != 0) { goto L_800A6528; }
      c.RA = 2149328076u;
      global::Recompiled.SoTN_cat.MoveEntity_cat(c, m);
      c.RA = 2149328084u;
      global::Recompiled.SoTN_cat.PrizeDropFall_cat(c, m);
      L_800A6528:
      c.RA = _m.ReadU32(c.SP + 60u);
      c.S0 = _m.ReadU32(c.SP + 56u);
      c.SP = c.SP + 64u;
    }
    /// <summary>
    /// Makes the indirect call with 1658, then adds a signed byte from a table indexed by A0's low
    /// halfword to a counter word. The result is clamped to the limit word 4 bytes after the
    /// counter, and the object is released.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CollectHeart_cat(CpuContext c, IMemory m) {
      var _m = (PSMemory)m;
      c.SP = c.SP - 24u;
      _m.WriteU32(c.SP + 16u, c.S0);
      c.S0 = c.A0;
      c.V0 = 2147745792u;
      c.V0 = _m.ReadU32(c.V0 - 14372u);
      _m.WriteU32(c.SP + 20u, c.RA);
      c.A0 = 1658u;
      c.RA = 2149328136u;
      Dispatcher.Call(c, m, c.V0);
      c.A1 = 2148073472u;
      c.A1 = c.A1 + 31656u;
      c.S0 = c.S0 & 65535u;
      c.At = 2149056512u;
      c.At = c.At + c.S0;
      c.V0 = (uint)((sbyte)_m.ReadU8(c.At + 8316u));
      c.V1 = _m.ReadU32(c.A1);
      c.A0 = 2148073472u;
      c.A0 = _m.ReadU32(c.A0 + 31660u);
      c.V0 = c.V0 + c.V1;
      _m.WriteU32(c.A1, c.V0);
      // The signed compare cuts back only an overshoot: counter 95, limit 99 and byte 10 give 105,
      // stored as 99.
      c.V0 = (uint)((int)(c.A0) < (int)(c.V0) ? 1 : 0);
      if (c.V0 == 0) { goto L_80188740; }
      _m.WriteU32(c.A1, c.A0);
      L_80188740:
      c.A0 = 2147942400u;
      c.A0 = _m.ReadU32(c.A0 - 15432u);
      c.RA = 2149328212u;
      global::Recompiled.SoTN_cat.DestroyEntity_cat(c, m);
      c.RA = _m.ReadU32(c.SP + 20u);
      c.S0 = _m.ReadU32(c.SP + 16u);
      c.SP = c.SP + 24u;
    }
    /// <summary>
    /// Makes the indirect call with 1705, then indexes two word tables with A0 - 2. One gives an
    /// amount added to a counter clamped at 983040 | 16959 = 999999; the other gives the value
    /// passed to BottomCornerText_cat with A1 = 1. The object is released last.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CollectGold_cat(CpuContext c, IMemory m) {
      var _m = (PSMemory)m;
      c.SP = c.SP - 32u;
      _m.WriteU32(c.SP + 16u, c.S0);
      c.S0 = c.A0;
      c.V0 = 2147745792u;
      c.V0 = _m.ReadU32(c.V0 - 14372u);
      c.A0 = 1705u;
      _m.WriteU32(c.SP + 24u, c.RA);
      _m.WriteU32(c.SP + 20u, c.S1);
      c.RA = 2149328268u;
      Dispatcher.Call(c, m, c.V0);
      // Subtracting before masking means A0 = 2 selects entry 0 and A0 = 1 wraps to entry 65535;
      // S1 keeps the byte offset index*4 for both tables.
      c.S0 = c.S0 - 2u;
      c.A1 = 983040u;
      c.A0 = 2148073472u;
      c.A0 = c.A0 + 31728u;
      c.S0 = c.S0 & 65535u;
      c.S1 = c.S0 << 2;
      c.V0 = _m.ReadU32(c.A0);
      c.At = 2149056512u;
      c.At = c.At + c.S1;
      c.V1 = _m.ReadU32(c.At + 8172u);
      c.A1 = c.A1 | 16959u;
      c.V0 = c.V0 + c.V1;
      _m.WriteU32(c.A0, c.V0);
      c.V0 = (uint)((int)(c.A1) < (int)(c.V0) ? 1 : 0);
      if (c.V0 == 0) { goto L_801EF118; }
      _m.WriteU32(c.A0, c.A1);
      L_801EF118:
      c.S0 = 2148073472u;
      c.S0 = c.S0 + 29712u;
      // A non-zero flag word here causes the word after it to go through a second indirect call,
      // after which the flag is cleared, so the call repeats only if the flag is set again.
      c.V0 = _m.ReadU32(c.S0);
      if (c.V0 == 0) { goto L_801EF1A0; }
      c.A0 = 2148073472u;
      c.A0 = _m.ReadU32(c.A0 + 29716u);
      c.V0 = 2147745792u;
      c.V0 = _m.ReadU32(c.V0 - 14412u);
      c.RA = 2149328388u;
      Dispatcher.Call(c, m, c.V0);
      _m.WriteU32(c.S0, 0u);
      L_801EF1A0:
      c.At = 2149056512u;
      c.At = c.At + c.S1;
      c.A0 = _m.ReadU32(c.At + 8132u);
      c.A1 = 1u;
      c.RA = 2149328412u;
      global::Recompiled.SoTN_cat.BottomCornerText_cat(c, m);
      c.A0 = 2147942400u;
      c.A0 = _m.ReadU32(c.A0 - 15432u);
      c.RA = 2149328428u;
      global::Recompiled.SoTN_cat.DestroyEntity_cat(c, m);
      c.RA = _m.ReadU32(c.SP + 24u);
      c.S1 = _m.ReadU32(c.SP + 20u);
      c.S0 = _m.ReadU32(c.SP + 16u);
      c.SP = c.SP + 32u;
    }
    /// <summary>
    /// Makes the indirect call with 1660 and replaces a stored halfword with the table entry for
    /// A0. Depending on the old value, it either releases the object or restarts it at step 7 with
    /// a new +48 value and fresh motion fields.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CollectSubweapon_cat(CpuContext c, IMemory m) {
      var _m = (PSMemory)m;
      c.SP = c.SP - 24u;
      _m.WriteU32(c.SP + 16u, c.S0);
      c.S0 = c.A0;
      c.V0 = 2147745792u;
      c.V0 = _m.ReadU32(c.V0 - 14372u);
      _m.WriteU32(c.SP + 20u, c.RA);
      c.A0 = 1660u;
      c.RA = 2149328484u;
      Dispatcher.Call(c, m, c.V0);
      c.V1 = 2148073472u;
      c.V1 = c.V1 + 31740u;
      c.S0 = c.S0 & 65535u;
      c.S0 = c.S0 << 1;
      c.A0 = (uint)(_m.ReadU16(c.V1));
      c.At = 2149056512u;
      c.At = c.At + c.S0;
      c.V0 = (uint)(_m.ReadU16(c.At + 8064u));
      c.S0 = 2147942400u;
      c.S0 = c.S0 + 13272u;
      // The new value is written as a 32-bit word, although it was read as a halfword.
      _m.WriteU32(c.V1, c.V0);
      c.V1 = c.A0 & 65535u;
      // If old equals new, the object gets 1 at +48 and 16 at byte +109. Otherwise +48 comes from
      // a second table indexed by the old value and +109 gets 96, and a zero from that table
      // releases the object instead.
      if (c.V1 != c.V0) { goto L_801E3578; }
      c.V0 = c.V1 << 1;
      c.A0 = 1u;
      c.V1 = 2147942400u;
      c.V1 = _m.ReadU32(c.V1 - 15432u);
      c.V0 = 16u;
      goto L_801E3580;
      L_801E3578:
      c.V0 = c.V1 << 1;
      c.At = 2149056512u;
      c.At = c.At + c.V0;
      c.A0 = (uint)(_m.ReadU16(c.At + 8112u));
      c.V1 = 2147942400u;
      c.V1 = _m.ReadU32(c.V1 - 15432u);
      c.V0 = 96u;
      L_801E3580:
      _m.WriteU8(c.V1 + 109u, (byte)(c.V0));
      if (c.A0 == 0) { goto L_801E3598; }
      c.V1 = 2147942400u;
      c.V1 = _m.ReadU32(c.V1 - 15432u);
      _m.WriteU16(c.V1 + 48u, (ushort)(c.A0));
      // y becomes the halfword at +6 of another fixed structure plus 12, and SetStep_cat gets 7
      // before the motion fields are set.
      c.V0 = (uint)(_m.ReadU16(c.S0 + 6u));
      c.A0 = 7u;
      c.V0 = c.V0 + 12u;
      _m.WriteU16(c.V1 + 6u, (ushort)(c.V0));
      c.RA = 2149328628u;
      global::Recompiled.SoTN_cat.SetStep_cat(c, m);
      c.V0 = 4294770688u;
      c.A0 = 2147942400u;
      c.A0 = _m.ReadU32(c.A0 - 15432u);
      c.V0 = c.V0 | 32768u;
      // Motion: +12 gets -0x30000 | 0x8000 = -163840, +86 is cleared and +138 gets 5. +8 gets
      // 131072 if the fixed structure's halfword at +20 is 1, otherwise -131072.
      _m.WriteU32(c.A0 + 12u, c.V0);
      c.V0 = 5u;
      _m.WriteU16(c.A0 + 86u, (ushort)(0));
      _m.WriteU16(c.A0 + 138u, (ushort)(c.V0));
      c.V1 = (uint)(_m.ReadU16(c.S0 + 20u));
      c.V0 = 1u;
      if (c.V1 == c.V0) { goto L_801E3688; }
      c.V0 = 4294836224u;
      _m.WriteU32(c.A0 + 8u, c.V0);
      goto L_801E368C;
      L_801E3688:
      c.V0 = 131072u;
      _m.WriteU32(c.A0 + 8u, c.V0);
      goto L_801E368C;
      L_801E3598:
      c.A0 = 2147942400u;
      c.A0 = _m.ReadU32(c.A0 - 15432u);
      c.RA = 2149328712u;
      global::Recompiled.SoTN_cat.DestroyEntity_cat(c, m);
      L_801E368C:
      c.RA = _m.ReadU32(c.SP + 20u);
      c.S0 = _m.ReadU32(c.SP + 16u);
      c.SP = c.SP + 24u;
    }
    /// <summary>
    /// A non-zero word at a fixed address adds 30 to the counter CollectHeart_cat raises, clamped
    /// to its limit. A zero word instead calls a second function pointer with 5 and 16384. Both
    /// paths start with the indirect call with 1658 and end by releasing the object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CollectHeartVessel_cat(CpuContext c, IMemory m) {
      var _m = (PSMemory)m;
      c.V0 = 2147745792u;
      c.V0 = _m.ReadU32(c.V0 - 13920u);
      c.SP = c.SP - 24u;
      _m.WriteU32(c.SP + 16u, c.RA);
      if (c.V0 == 0) { goto L_801F9EE0; }
      c.V0 = 2147745792u;
      c.V0 = _m.ReadU32(c.V0 - 14372u);
      c.A0 = 1658u;
      c.RA = 2149328772u;
      Dispatcher.Call(c, m, c.V0);
      c.V1 = 2148073472u;
      c.V1 = c.V1 + 31656u;
      c.V0 = _m.ReadU32(c.V1);
      c.A0 = 2148073472u;
      c.A0 = _m.ReadU32(c.A0 + 31660u);
      c.V0 = c.V0 + 30u;
      _m.WriteU32(c.V1, c.V0);
      c.V0 = (uint)((int)(c.A0) < (int)(c.V0) ? 1 : 0);
      if (c.V0 == 0) { goto L_801F9F0C; }
      _m.WriteU32(c.V1, c.A0);
      goto L_801F9F0C;
      L_801F9EE0:
      c.V0 = 2147745792u;
      c.V0 = _m.ReadU32(c.V0 - 14372u);
      c.A0 = 1658u;
      c.RA = 2149328840u;
      Dispatcher.Call(c, m, c.V0);
      c.A0 = 5u;
      c.V0 = 2147745792u;
      c.V0 = _m.ReadU32(c.V0 - 14264u);
      c.A1 = 16384u;
      c.RA = 2149328864u;
      Dispatcher.Call(c, m, c.V0);
      L_801F9F0C:
      c.A0 = 2147942400u;
      c.A0 = _m.ReadU32(c.A0 - 15432u);
      c.RA = 2149328880u;
      global::Recompiled.SoTN_cat.DestroyEntity_cat(c, m);
      c.RA = _m.ReadU32(c.SP + 16u);
      c.SP = c.SP + 24u;
    }
    /// <summary>
    /// Makes the indirect call with 1658, calls the second function pointer with 5 and 32768, then
    /// releases the object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CollectLifeVessel_cat(CpuContext c, IMemory m) {
      var _m = (PSMemory)m;
      c.SP = c.SP - 24u;
      c.V0 = 2147745792u;
      c.V0 = _m.ReadU32(c.V0 - 14372u);
      _m.WriteU32(c.SP + 16u, c.RA);
      c.A0 = 1658u;
      c.RA = 2149328920u;
      Dispatcher.Call(c, m, c.V0);
      c.A0 = 5u;
      c.V0 = 2147745792u;
      c.V0 = _m.ReadU32(c.V0 - 14264u);
      c.A1 = 32768u;
      c.RA = 2149328944u;
      Dispatcher.Call(c, m, c.V0);
      c.A0 = 2147942400u;
      c.A0 = _m.ReadU32(c.A0 - 15432u);
      c.RA = 2149328960u;
      global::Recompiled.SoTN_cat.DestroyEntity_cat(c, m);
      c.RA = _m.ReadU32(c.SP + 16u);
      c.SP = c.SP + 24u;
    }
    /// <summary>
    /// Only releases the object through DestroyEntity_cat.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CollectDummy_cat(CpuContext c, IMemory m) {
      var _m = (PSMemory)m;
      c.A0 = 2147942400u;
      c.A0 = _m.ReadU32(c.A0 - 15432u);
      c.SP = c.SP - 24u;
      _m.WriteU32(c.SP + 16u, c.RA);
      c.RA = 2149329000u;
      global::Recompiled.SoTN_cat.DestroyEntity_cat(c, m);
      c.RA = _m.ReadU32(c.SP + 16u);
      c.SP = c.SP + 24u;
    }
  }
}
