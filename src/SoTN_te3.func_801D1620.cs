using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
using static SoTN_main;

public static partial class SoTN_te3
{
#if false // Left out of the build (see README): needs TE3_CreateEntityFromCurrentEntity, which nothing defines
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void func_801D1620(CpuContext c, IMemory m)
  {
    var a = (PSMemory)m;
    c.SP -= 48;
    a.WriteU32(c.SP + 28, c.S1);
    // S1 holds the entity pointer for the whole function. Every field offset below is relative to
    // it.
    c.S1 = c.A0;
    a.WriteU32(c.SP + 44, c.RA);
    a.WriteU32(c.SP + 40, c.S4);
    a.WriteU32(c.SP + 36, c.S3);
    a.WriteU32(c.SP + 32, c.S2);
    a.WriteU32(c.SP + 24, c.S0);
    c.V0 = a.ReadU16(c.S1 + 44);
    c.V0 &= 1;
    // func_801BEB38 is called with 12 only when bit 0 of +44 and the low two bits of byte +72 are
    // both set.
    if (c.V0 != 0)
    {
      c.V0 = a.ReadU8(c.S1 + 72);
      c.V0 &= 3;
      if (c.V0 != 0)
      {
        c.A0 = 12;
        c.RA = 0x801D1670;
        func_801BEB38(c, m);
      }
    }
    c.V0 = a.ReadU32(c.S1 + 52);
    c.V0 &= 256;
    // When bit 0x100 of +52 is set, the step is forced to 14 unless it is already 14. The call
    // with 0x7FC therefore happens once.
    if (c.V0 == 0)
    {
      c.V0 = 14;
    }
    else
    {
      c.V0 = 14;
      c.V1 = a.ReadU16(c.S1 + 44);
      if (c.V1 == c.V0)
      {
        c.V0 = 7;
        goto L0;
      }
      c.V0 = 7;
      c.A0 = 0x7FC;
      c.RA = 0x801D169C;
      Dispatcher.Call(c, m, 0x801C3A04);
      c.A0 = 14;
      c.RA = 0x801D16A4;
      func_801BEB38(c, m);
    }
    // The step at +44 is read again here so the dispatch below sees the value left by the call to
    // func_801BEB38(14).
    c.V1 = a.ReadU16(c.S1 + 44);
    c.V0 = 7;
    // Dispatch on the step at +44: 0 to L1, 2 to L2, 4 to L5, 5 to L3, 7 to L22, 11 to L7, 12 to
    // L11, 14 to L14, 255 to L17. Any other value goes straight to L18.
    L0:
    if (c.V1 == c.V0)
    {
      c.V0 = c.V1 < 8 ? 1u : 0;
      goto L22;
    }
    c.V0 = c.V1 < 8 ? 1u : 0;
    if (c.V0 == 0)
    {
      c.A0 = 2;
      goto L19;
    }
    // L5 tests sub-step 2 against A0, so A0 must still hold 2 when that branch is taken.
    c.A0 = 2;
    if (c.V1 == c.A0)
    {
      c.V0 = c.V1 < 3 ? 1u : 0;
      goto L2;
    }
    c.V0 = c.V1 < 3 ? 1u : 0;
    if (c.V0 != 0)
    {
      if (c.V1 != 0) goto L18;
      goto L1;
    }
    c.V0 = 4;
    if (c.V1 == c.V0)
    {
      c.V0 = 5;
      goto L5;
    }
    c.V0 = 5;
    if (c.V1 != c.V0) goto L18;
    goto L3;
    L19:
    c.V0 = 12;
    if (c.V1 == c.V0)
    {
      c.V0 = c.V1 < 13 ? 1u : 0;
      goto L11;
    }
    c.V0 = c.V1 < 13 ? 1u : 0;
    if (c.V0 == 0)
    {
      c.V0 = 11;
    }
    else
    {
      c.V0 = 11;
      if (c.V1 == c.V0)
      {
        // L7 compares the sub-step at +46 against V0, so V0 must hold 1 when it is entered.
        c.V0 = 1;
        goto L7;
      }
      c.V0 = 1;
      goto L18;
    }
    c.V0 = 14;
    if (c.V1 == c.V0)
    {
      c.V0 = 255;
      goto L14;
    }
    c.V0 = 255;
    if (c.V1 != c.V0) goto L18;
    goto L17;
    L1:
    c.A0 = 0x80180000;
    c.A0 += 0xA7C; // 2684
    c.RA = 0x801D1748;
    TE3_InitializeEntity(c, m);
    c.A0 = 0x42;
    c.A1 = c.S1 + 0xBC; // 188
    c.V0 = 0x9C; // 156
    a.WriteU16(c.S1 + 36, (ushort)c.V0);
    c.V0 = 0x80; // 128
    // +138 counts down only in step 5. It starts at 0x80.
    a.WriteU16(c.S1 + 138, (ushort)c.V0);
    c.RA = 0x801D1764;
    TE3_CreateEntityFromCurrentEntity(c, m);
    c.A0 = 2;
    c.RA = 0x801D176C;
    func_801BEB38(c, m); goto L18;
    L2:
    c.RA = 0x801D177C;
    TE3_GetSideToPlayer(c, m);
    c.A0 = 0x80180000;
    c.A0 = unchecked(c.A0 + 0x23F0); // 9200
    c.A1 = c.S1;
    // Facing at +20 is 1 when the low bit from TE3_GetSideToPlayer is 0.
    c.V0 &= 1;
    c.V0 ^= 1;
    a.WriteU16(c.S1 + 20, (ushort)c.V0);
    c.RA = 0x801D1798;
    TE3_AnimateEntity(c, m);
    c.V1 = a.ReadU32(c.S1 + 80);
    c.V0 = 1;
    if (c.V1 == c.V0)
    {
      c.A0 = 0x601;
      c.RA = 0x801D17B0;
      Dispatcher.Call(c, m, 0x801C3A04);
    }
    c.RA = 0x801D17B8;
    func_801BE058(c, m);
    c.V0 = a.ReadU16(c.S1 + 130);
    c.V0 += 0x20; // 32
    // Angles run 0 to 4095 for a full turn, so adding 32 per frame completes a turn every 128
    // frames. The unmasked value is stored, but 65536 is a multiple of 4096, so the angle is
    // unchanged.
    c.S0 = c.V0 & 0xFFF; // 4095
    c.A0 = c.S0;
    a.WriteU16(c.S1 + 130, (ushort)c.V0);
    c.RA = 0x801D17D4;
    rcos(c, m);
    c.A0 = c.S0;
    c.V0 = c.V0 << 1;
    a.WriteU32(c.S1 + 8, c.V0);
    c.RA = 0x801D17E4;
    rsin(c, m);
    c.V0 = c.V0 << 3;
    a.WriteU32(c.S1 + 12, c.V0);
    c.RA = 0x801D17F0;
    TE3_GetDistanceToPlayerX(c, m);
    // Step 4 is taken only when both distance tests pass.
    c.V0 = (int)c.V0 < 112 ? 1u : 0;
    if (c.V0 == 0) goto L18;
    c.RA = 0x801D1804;
    func_801BDFE0(c, m);
    c.V0 = (int)c.V0 < 64 ? 1u : 0;
    if (c.V0 == 0) goto L18;
    c.A0 = 4;
    c.RA = 0x801D1818;
    func_801BEB38(c, m); goto L18;
    L3:
    c.V0 = a.ReadU16(c.S1 + 46);
    if (c.V0 == 0)
    {
      c.V0 = a.ReadU16(c.S1 + 46);
      // The first frame of step 5 zeroes the speed and the timer, so a new angle is chosen in this
      // same frame.
      a.WriteU32(c.S1 + 140, 0);
      a.WriteU16(c.S1 + 128, 0);
      c.V0 += 1;
      a.WriteU16(c.S1 + 46, (ushort)c.V0);
    }
    c.RA = 0x801D184C;
    TE3_GetSideToPlayer(c, m);
    c.A0 = 0x80180000;
    c.A0 = unchecked(c.A0 + 0x23D8); // 9176
    c.A1 = c.S1;
    c.V0 &= 1;
    c.V0 ^= 1;
    a.WriteU16(c.S1 + 20, (ushort)c.V0);
    c.RA = 0x801D1868;
    TE3_AnimateEntity(c, m);
    c.V1 = a.ReadU32(c.S1 + 80);
    c.V0 = 1;
    if (c.V1 == c.V0)
    {
      c.A0 = 0x601;
      c.RA = 0x801D1880;
      Dispatcher.Call(c, m, 0x801C3A04);
    }
    c.RA = 0x801D1888;
    func_801BE058(c, m);
    c.V0 = unchecked((uint)(short)a.ReadU16(c.S1 + 128));
    if (c.V0 != 0)
    {
      c.V1 = c.V0;
    }
    else
    {
      c.V1 = c.V0;
      c.V0 = 0x40;
      a.WriteU16(c.S1 + 128, (ushort)c.V0);
      a.WriteU32(c.S1 + 140, 0);
      c.RA = 0x801D18A8;
      Random_te3(c, m);
      c.V0 &= 0x3F; // 63
      // (rand & 63) << 4 gives 0 to 1008 in steps of 16. Adding 512 at the next stage makes it 512
      // to 1520.
      c.V0 = c.V0 << 4;
      a.WriteU16(c.S1 + 136, (ushort)c.V0);
      goto L4;
    }
    c.V0 = c.V1 - 1;
    a.WriteU16(c.S1 + 128, (ushort)c.V0);
    L4:
    c.V1 = 0x80070000;
    c.V1 = unchecked((uint)(short)a.ReadU16(c.V1 + 0x2E8A)); // 11914
    c.V0 = unchecked((uint)(short)a.ReadU16(c.S1 + 2));
    c.S0 = a.ReadU16(c.S1 + 136);
    c.S3 = unchecked(c.V1 - c.V0);
    c.S0 = unchecked(c.S0 + 0x200); // 512
    c.S0 = c.S0 << 16;
    c.S0 = unchecked((uint)((int)c.S0 >> 16));
    c.A0 = c.S0;
    c.RA = 0x801D18E8;
    rcos(c, m);
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 5;
    // Multiplying by 3 and shifting left by 5 gives 96 times cos, then shifting right by 12 scales
    // it down. At cos 4096 this is a 96-unit offset from the halfword at 0x80072E8A.
    c.V1 = unchecked((uint)((int)c.V1 >> 12));
    c.S3 = c.S3 + c.V1;
    c.V1 = 0x80070000;
    c.V1 = unchecked((uint)(short)a.ReadU16(c.V1 + 0x2E8E)); // 11918
    c.V0 = unchecked((uint)(short)a.ReadU16(c.S1 + 6));
    c.A0 = c.S0;
    c.S2 = c.V1 - c.V0;
    c.RA = 0x801D1914;
    rsin(c, m);
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 5;
    c.V1 = unchecked((uint)((int)c.V1 >> 12));
    if ((int)c.S3 >= 0)
    {
      c.V0 = c.S3;
    }
    else
    {
      c.V0 = c.S3;
      c.V0 = unchecked(0 - c.V0);
    }
    c.V0 = (int)c.V0 < 6 ? 1u : 0;
    if (c.V0 == 0)
    {
      c.S2 = c.S2 - c.V1;
    }
    else
    {
      c.S2 = c.S2 - c.V1;
      // With |dx| below 6, the timer is cleared, so next frame picks a new angle and restarts the
      // speed from 0.
      a.WriteU16(c.S1 + 128, (ushort)0);
    }
    c.A0 = c.S2;
    c.A1 = c.S3;
    c.RA = 0x801D194C;
    ratan2(c, m);
    c.S0 = c.V0 << 16;
    c.S0 = unchecked((uint)((int)c.S0 >> 16));
    c.S2 = a.ReadU32(c.S1 + 140);
    c.A0 = c.S0;
    c.RA = 0x801D1960;
    rcos(c, m);
    {
      // Velocity is speed times cos, shifted right by 12. At speed 0x14000 with cos 4096, the
      // result is 0x14000. Only LO is used.
      var temp = (long)(int)c.S2 * (long)(int)c.V0;
      c.LO = (uint)temp;
      c.HI = (uint)(temp >> 32);
    }
    c.A0 = c.S0;
    c.V0 = c.LO;
    c.V0 = unchecked((uint)((int)c.V0 >> 12));
    a.WriteU32(c.S1 + 8, c.V0);
    c.RA = 0x801D1978;
    rsin(c, m);
    {
      var temp = (long)(int)c.S2 * (long)(int)c.V0;
      c.LO = (uint)temp;
      c.HI = (uint)(temp >> 32);
    }
    c.V0 = a.ReadU16(c.S1 + 130);
    c.S2 += 0xC00; // 3072
    c.V0 += 0x20; // 32
    c.A0 = c.V0 << 16;
    c.A0 = unchecked((uint)((int)c.A0 >> 16));
    a.WriteU16(c.S1 + 130, (ushort)c.V0);
    c.V0 = c.LO;
    c.V0 = unchecked((uint)((int)c.V0 >> 12));
    a.WriteU32(c.S1 + 12, c.V0);
    c.RA = 0x801D19A4;
    rsin(c, m);
    c.V1 = 0x10000;
    c.V1 |= 0x4000; // 16384
    c.V0 = c.V0 << 3;
    c.A0 = a.ReadU32(c.S1 + 12);
    // The speed grows by 0xC00 per frame and is clamped to 0x14000. After 26 frames it is 0x13800;
    // the 27th frame would give 0x14400, so it is clamped instead.
    c.V1 = (uint)((int)c.V1 < (int)c.S2 ? 1 : 0);
    c.V0 += c.A0;
    if (c.V1 == 0)
    {
      a.WriteU32(c.S1 + 12, c.V0);
    }
    else
    {
      a.WriteU32(c.S1 + 12, c.V0);
      c.S2 = 0x10000;
      c.S2 |= 0x4000; // 16384
    }
    c.V0 = a.ReadU16(c.S1 + 138);
    a.WriteU32(c.S1 + 140, c.S2);
    c.V0 -= 1;
    a.WriteU16(c.S1 + 138, (ushort)c.V0);
    // Only the low 16 bits are tested. If +138 is already 0 on entry, it wraps to 0xFFFF and does
    // not fire again for 65535 frames.
    c.V0 = c.V0 << 16;
    if (c.V0 != 0) goto L18;
    c.RA = 0x801D19F0;
    Random_te3(c, m);
    c.V0 &= 3;
    c.V0 = c.V0 << 1;
    c.At = 0x80180000;
    c.At += c.V0;
    // This is a 4-entry table of halfwords at 0x8018247C, indexed by rand & 3.
    c.V0 = a.ReadU16(c.At + 0x247C); // 9340
    a.WriteU16(c.S1 + 138, (ushort)c.V0);
    c.RA = 0x801D1A0C;
    TE3_GetDistanceToPlayerX(c, m);
    c.S3 = c.V0;
    c.RA = 0x801D1A14;
    func_801BDFE0(c, m);
    // The step becomes 11 when the X distance is less than func_801BDFE0's result; otherwise it
    // becomes 7.
    c.V0 = (int)c.S3 < (int)c.V0 ? 1u : 0;
    if (c.V0 != 0)
    {
      c.A0 = 11;
      c.RA = 0x801D1A28;
      func_801BEB38(c, m); goto L18;
    }
    c.A0 = 7;
    c.RA = 0x801D1A38;
    func_801BEB38(c, m); goto L18;
    L5:
    c.V1 = a.ReadU16(c.S1 + 46);
    c.S0 = 1;
    if (c.V1 == c.S0)
    {
      c.V0 = c.V1 < 2 ? 1u : 0;
      goto L20;
    }
    c.V0 = c.V1 < 2 ? 1u : 0;
    if (c.V0 != 0)
    {
      if (c.V1 != 0) goto L18;
    }
    else
    {
      if (c.V1 != c.A0) goto L18;
      goto L6;
    }
    c.A0 = 0x80180000;
    c.A0 = unchecked(c.A0 + 0x23FC); // 9212
    c.A1 = c.S1;
    c.RA = 0x801D1A88;
    TE3_AnimateEntity(c, m);
    if (c.V0 != 0)
    {
      c.V0 = 8;
    }
    else
    {
      c.V0 = 8;
      c.V1 = a.ReadU16(c.S1 + 46);
      a.WriteU16(c.S1 + 86, (ushort)c.V0);
      c.V0 = 4;
      a.WriteU8(c.S1 + 25, (byte)c.V0);
      a.WriteU16(c.S1 + 30, 0);
      c.V1 += 1;
      a.WriteU16(c.S1 + 46, (ushort)c.V1);
    }
    c.V0 = a.ReadU32(c.S1 + 80);
    if (c.V0 != c.S0) goto L18;
    c.A0 = 0x601;
    c.RA = 0x801D1AC4;
    Dispatcher.Call(c, m, 0x801C3A04); goto L18;
    L20:
    c.V0 = a.ReadU16(c.S1 + 30);
    c.V0 += 0x100; // 256
    a.WriteU16(c.S1 + 30, (ushort)c.V0);
    c.V0 = c.V0 << 16;
    c.V0 = unchecked((uint)((int)c.V0 >> 16));
    // +30 starts at 0 and gains 256 per frame. The value 16 × 256 = 4096 still passes this test,
    // so the branch fires on the 17th frame.
    c.V0 = (int)c.V0 < 4097 ? 1u : 0;
    if (c.V0 != 0)
    {
      c.A0 = 2;
      goto L18;
    }
    c.A0 = 2;
    c.V0 = 10;
    a.WriteU8(c.S1 + 25, (byte)0);
    a.WriteU16(c.S1 + 86, (ushort)c.V0);
    c.RA = 0x801D1B00;
    Dispatcher.Call(c, m, 0x801BEB58); goto L18;
    L6:
    c.A0 = 0x80180000;
    c.A0 = unchecked(c.A0 + 0x2410); // 9232
    c.A1 = c.S1;
    c.RA = 0x801D1B18;
    TE3_AnimateEntity(c, m);
    if (c.V0 == 0)
    {
      c.A0 = 5;
      c.RA = 0x801D1B28;
      func_801BEB38(c, m);
    }
    c.V1 = a.ReadU32(c.S1 + 80);
    c.V0 = 3;
    if (c.V1 != c.V0) goto L18;
    c.A0 = 0x6A2;
    c.RA = 0x801D1B40;
    Dispatcher.Call(c, m, 0x801C3A04);
    c.A0 = 0x80080000;
    c.A0 = unchecked(c.A0 - 0x5BF8); // 23544
    c.A1 = c.A0 + 0x1780; // 6016
    c.RA = 0x801D1B50;
    Dispatcher.Call(c, m, 0x801BE768);
    c.S0 = c.V0;
    if (c.S0 == 0)
    {
      c.A0 = 0x40;
      goto L18;
    }
    c.A0 = 0x40;
    c.A1 = c.S1;
    c.A2 = c.S0;
    c.RA = 0x801D1B68;
    TE3_CreateEntityFromEntity(c, m);
    c.V0 = a.ReadU16(c.S1 + 20);
    if (c.V0 != 0)
    {
      c.V0 = a.ReadU16(c.S0 + 2);
      c.V0 += 0x10; // 16
    }
    else
    {
      c.V0 = a.ReadU16(c.S0 + 2);
      c.V0 -= 16;
    }
    a.WriteU16(c.S0 + 2, (ushort)c.V0);
    c.V0 = a.ReadU16(c.S0 + 6);
    c.V0 += 0x20; // 32
    a.WriteU16(c.S0 + 6, (ushort)c.V0);
    c.V0 = a.ReadU16(c.S1 + 20);
    a.WriteU16(c.S0 + 20, (ushort)c.V0);
    c.V1 = 0x80070000;
    c.V1 = unchecked((uint)(short)a.ReadU16(c.V1 + 0x2E8A)); // 11914
    c.V0 = unchecked((uint)(short)a.ReadU16(c.S0 + 2));
    c.A0 = 0x80070000;
    c.A0 = unchecked((uint)(short)a.ReadU16(c.A0 + 0x2E8E)); // 11918
    c.S3 = unchecked(c.V1 - c.V0);
    c.V0 = unchecked((uint)(short)a.ReadU16(c.S0 + 6));
    c.V1 = a.ReadU16(c.S1 + 20);
    if (c.V1 != 0)
    {
      c.S2 = unchecked(c.A0 - c.V0);
    }
    else
    {
      c.S2 = unchecked(c.A0 - c.V0);
      // When facing is 0, dx is negated so the aim angle is mirrored for that side.
      c.S3 = unchecked(0 - c.S3);
    }
    c.A0 = unchecked(0 - c.S2);
    c.A1 = c.S3;
    c.RA = 0x801D1BEC;
    ratan2(c, m);
    c.V1 = c.V0;
    c.V0 = c.V0 << 16;
    c.V0 = unchecked((uint)((int)c.V0 >> 16));
    // The aim angle is clamped to the range -768 to 256, which is -67.5 to 22.5 degrees at 4096
    // units per turn.
    c.V0 = unchecked((uint)((int)c.V0 < 257 ? 1 : 0));
    if (c.V0 != 0)
    {
      c.V0 = c.V1 << 16;
    }
    else
    {
      c.V0 = c.V1 << 16;
      c.V1 = 0x100; // 256
      c.V0 = c.V1 << 16;
    }
    c.V0 = unchecked((uint)((int)c.V0 >> 16));
    c.V0 = unchecked((uint)((int)c.V0 < -768 ? 1 : 0));
    if (c.V0 != 0)
    {
      c.V1 = 0xFFFFFD00; // 4294966528
    }
    a.WriteU16(c.S0 + 30, (ushort)c.V1);
    c.V0 = a.ReadU16(c.S1 + 36);
    a.WriteU16(c.S0 + 36, (ushort)c.V0);
    goto L18;
    L7:
    c.V1 = a.ReadU16(c.S1 + 46);
    if (c.V1 == c.V0)
    {
      c.V0 = c.V1 < 2 ? 1u : 0;
      goto L21;
    }
    c.V0 = c.V1 < 2 ? 1u : 0;
    if (c.V0 != 0)
    {
      if (c.V1 != 0) goto L18;
    }
    else
    {
      c.V0 = 2;
      if (c.V1 != c.V0) goto L18;
      goto L9;
    }
    c.RA = 0x801D1C74;
    TE3_GetSideToPlayer(c, m);
    c.V0 &= 1;
    c.V1 = a.ReadU16(c.S1 + 46);
    c.V0 ^= 1;
    a.WriteU16(c.S1 + 20, (ushort)c.V0);
    a.WriteU8(c.S1 + 132, (byte)0);
    c.V1 += 1;
    a.WriteU16(c.S1 + 46, (ushort)c.V1);
    L21:
    c.V0 = a.ReadU16(c.S1 + 20);
    if (c.V0 == 0)
    {
      // +8 is set to 0x14000 when facing is 0, and to 0xFFFEC000 (-0x14000) otherwise.
      c.V0 = 0xFFFE0000; // 4294836224
    }
    else
    {
      c.V0 = 0xFFFE0000; // 4294836224
      c.V0 |= 0xC000; // 49152
      goto L8;
    }
    c.V0 = 0x10000;
    c.V0 |= 0x4000; // 16384
    L8:
    a.WriteU32(c.S1 + 8, c.V0);
    c.RA = 0x801D1CB8;
    func_801BE058(c, m);
    c.V1 = a.ReadU32(c.S1 + 80);
    c.V0 = 1;
    if (c.V1 == c.V0)
    {
      c.A0 = 0x601;
      c.RA = 0x801D1CD0;
      Dispatcher.Call(c, m, 0x801C3A04);
    }
    c.A0 = 0x80180000;
    c.A0 = unchecked(c.A0 + 0x23E4); // 9188
    c.A1 = c.S1;
    c.RA = 0x801D1CE0;
    TE3_AnimateEntity(c, m);
    if (c.V0 == 0)
    {
      c.V0 = a.ReadU8(c.S1 + 132);
      c.V0 += 1;
      a.WriteU8(c.S1 + 132, (byte)c.V0);
    }
    c.V0 = a.ReadU8(c.S1 + 132);
    // Sub-step 2 starts once TE3_AnimateEntity has returned 0 three times.
    c.V0 = c.V0 < 3 ? 1u : 0;
    if (c.V0 != 0)
    {
      goto L18;
    }
    c.V0 = a.ReadU16(c.S1 + 46);
    c.V0 += 1;
    a.WriteU16(c.S1 + 46, (ushort)c.V0);
    goto L18;
    L9:
    c.A0 = 0x685;
    c.RA = 0x801D1D28;
    Dispatcher.Call(c, m, 0x801C3A04);
    c.S2 = 0;
    c.S3 = 0x80080000;
    c.S3 = unchecked(c.S3 - 0x5BF8); // 23544
    c.S4 = 0xFFFF;
    c.A0 = c.S3;
    while (true)
    {
      Interrupts.Poll(c, m);
      c.A1 = c.S3 + 0x1780; // 6016
      c.RA = 0x801D1D44;
      Dispatcher.Call(c, m, 0x801BE768);
      c.S0 = c.V0;
      if (c.S0 == 0)
      {
        c.A0 = 0x41;
      }
      else
      {
        c.A0 = 0x41;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801D1D5C;
        TE3_CreateEntityFromEntity(c, m);
        a.WriteU16(c.S0 + 48, (ushort)c.S2);
        c.V0 = a.ReadU16(c.S1 + 36);
        // Adding 0xFFFF wraps in 16 bits, so each child gets the parent's +36 minus 1.
        c.V0 = unchecked(c.V0 + c.S4);
        a.WriteU16(c.S0 + 36, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 20);
        a.WriteU16(c.S0 + 20, (ushort)c.V0);
      }
      c.S2 += 1;
      // The loop runs exactly three times, with +48 set to 0, 1 and 2. A failed allocation skips
      // that child but still uses up its index.
      c.V0 = (int)c.S2 < 3 ? 1u : 0;
      if (c.V0 == 0) break;
      c.A0 = c.S3;
    }
    c.A0 = c.S3;
    goto L13;
    L22:
    c.V1 = a.ReadU16(c.S1 + 46);
    c.V0 = 1;
    if (c.V1 == c.V0)
    {
      c.V0 = c.V1 < 2 ? 1u : 0;
      goto L23;
    }
    c.V0 = c.V1 < 2 ? 1u : 0;
    if (c.V0 != 0)
    {
      if (c.V1 != 0) goto L18;
    }
    else
    {
      c.V0 = 2;
      if (c.V1 != c.V0) goto L18;
      goto L10;
    }
    c.RA = 0x801D1DD8;
    TE3_GetSideToPlayer(c, m);
    c.V0 &= 1;
    c.V0 ^= 1;
    a.WriteU16(c.S1 + 20, (ushort)c.V0);
    c.S3 = 0x80070000;
    c.S3 = (uint)(short)a.ReadU16(c.S3 + 0x2E8A); // 11914
    c.V0 = a.ReadU16(c.S1 + 20);
    c.S2 = 0x80070000;
    c.S2 = (uint)(short)a.ReadU16(c.S2 + 0x2E8E); // 11918
    if (c.V0 != 0)
    {
      c.S3 -= 32;
    }
    else
    {
      c.S3 += 0x20; // 32
    }
    c.A0 = (uint)(short)a.ReadU16(c.S1 + 6);
    c.V0 = 0x80070000;
    c.V0 = a.ReadU16(c.V0 + 0x2B3E); // 11070
    c.A1 = (uint)(short)a.ReadU16(c.S1 + 2);
    c.A0 = unchecked(c.S2 - c.A0);
    c.V0 = unchecked(c.S3 + c.V0);
    // The target is stored with the halfword at 0x80072B3E added. L23 subtracts that halfword's
    // current value, so the target stays put even if the halfword changes between frames.
    a.WriteU16(c.S1 + 144, (ushort)c.V0);
    c.V0 = 0x80070000;
    c.V0 = a.ReadU16(c.V0 + 0x2B42); // 11074
    c.A1 = unchecked(c.S3 - c.A1);
    c.V0 = unchecked(c.S2 + c.V0);
    a.WriteU16(c.S1 + 146, (ushort)c.V0);
    c.RA = 0x801D1E40;
    ratan2(c, m);
    c.S0 = c.V0 << 16;
    c.S0 = unchecked((uint)((int)c.S0 >> 16));
    c.A0 = c.S0;
    c.RA = 0x801D1E50;
    rcos(c, m);
    c.A0 = c.S0;
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 16;
    // Multiplying by 3, shifting left by 16, then shifting right by 12 gives 48 times cos. At cos
    // 4096 this is 0x30000.
    c.V1 = unchecked((uint)((int)c.V1 >> 12));
    a.WriteU32(c.S1 + 8, c.V1);
    c.RA = 0x801D1E6C;
    rsin(c, m);
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 16;
    c.V0 = a.ReadU16(c.S1 + 46);
    c.V1 = unchecked((uint)((int)c.V1 >> 12));
    a.WriteU32(c.S1 + 12, c.V1);
    c.V1 = 1;
    a.WriteU16(c.S1 + 86, (ushort)c.V1);
    c.V0 = c.V0 + 1;
    a.WriteU16(c.S1 + 46, (ushort)c.V0);
    L23:
    c.RA = 0x801D1E9C;
    func_801BE058(c, m);
    c.A1 = unchecked((uint)(short)a.ReadU16(c.S1 + 144));
    c.V1 = 0x80070000;
    c.V1 = unchecked((uint)(short)a.ReadU16(c.V1 + 0x2B3E)); // 11070
    c.A0 = unchecked((uint)(short)a.ReadU16(c.S1 + 146));
    c.V0 = 0x80070000;
    c.V0 = unchecked((uint)(short)a.ReadU16(c.V0 + 0x2B42)); // 11074
    c.S3 = unchecked(c.A1 - c.V1);
    c.S2 = unchecked(c.A0 - c.V0);
    c.V0 = unchecked((uint)(short)a.ReadU16(c.S1 + 2));
    c.V1 = unchecked((uint)(short)a.ReadU16(c.S1 + 6));
    c.S3 = c.S3 - c.V0;
    if ((int)c.S3 >= 0)
    {
      c.V0 = c.S3;
    }
    else
    {
      c.V0 = c.S3;
      c.V0 = unchecked(0 - c.V0);
    }
    // Both |dx| and |dy| must be below 24 before 0x801BEB58 is called with 2.
    c.V0 = (int)c.V0 < 24 ? 1u : 0;
    if (c.V0 == 0)
    {
      c.S2 = c.S2 - c.V1;
      goto L18;
    }
    c.S2 = c.S2 - c.V1;
    if ((int)c.S2 >= 0)
    {
      c.V0 = c.S2;
    }
    else
    {
      c.V0 = c.S2;
      c.V0 = unchecked(0 - c.V0);
    }
    c.V0 = (int)c.V0 < 24 ? 1u : 0;
    if (c.V0 == 0) goto L18;
    c.A0 = 2;
    c.RA = 0x801D1F00;
    Dispatcher.Call(c, m, 0x801BEB58); goto L18;
    L10:
    c.RA = 0x801D1F10;
    func_801BE058(c, m);
    c.V1 = a.ReadU32(c.S1 + 8);
    if ((int)c.V1 >= 0)
    {
      c.V0 = c.V1;
    }
    else
    {
      c.V0 = c.V1;
      // Adding 31 to a negative value makes the arithmetic shift truncate toward zero. For
      // example, -33 gives -1, so v - v/32 is -32 rather than -31. Any value between -31 and 31
      // never changes.
      c.V0 = c.V1 + 31;
    }
    c.V0 = unchecked((uint)((int)c.V0 >> 5));
    c.A0 = a.ReadU32(c.S1 + 12);
    c.V0 = c.V1 - c.V0;
    a.WriteU32(c.S1 + 8, c.V0);
    if ((int)c.A0 >= 0)
    {
      c.V0 = c.A0;
    }
    else
    {
      c.V0 = c.A0;
      c.V0 = c.A0 + 31;
    }
    c.V0 = unchecked((uint)((int)c.V0 >> 5));
    c.V1 = a.ReadU32(c.S1 + 80);
    c.V0 = c.A0 - c.V0;
    a.WriteU32(c.S1 + 12, c.V0);
    c.V0 = 3;
    if (c.V1 == c.V0)
    {
      c.A0 = 0x667;
      c.RA = 0x801D1F64;
      Dispatcher.Call(c, m, 0x801C3A04);
    }
    c.A0 = 0x80180000;
    c.A0 = unchecked(c.A0 + 0x241C); // 9244
    goto L12;
    L11:
    c.V0 = a.ReadU16(c.S1 + 46);
    if (c.V0 == 0)
    {
      c.RA = 0x801D1F8C;
      TE3_GetSideToPlayer(c, m);
      c.V0 &= 1;
      if (c.V0 == 0)
      {
        // +8 is set to 0x20000 when the low side bit is set, and to -0x20000 otherwise.
        c.V0 = 0xFFFE0000; // 4294836224
      }
      else
      {
        c.V0 = 0x20000;
      }
      a.WriteU32(c.S1 + 8, c.V0);
      c.A0 = 0x7FB;
      c.RA = 0x801D1FB0;
      Dispatcher.Call(c, m, 0x801C3A04);
      c.V0 = a.ReadU16(c.S1 + 46);
      c.V0 += 1;
      a.WriteU16(c.S1 + 46, (ushort)c.V0);
    }
    c.RA = 0x801D1FC8;
    func_801BE058(c, m);
    c.V1 = a.ReadU32(c.S1 + 8);
    if ((int)c.V1 >= 0)
    {
      c.V0 = c.V1;
    }
    else
    {
      c.V0 = c.V1;
      c.V0 = c.V1 + 31;
    }
    c.V0 = unchecked((uint)((int)c.V0 >> 5));
    c.A0 = a.ReadU32(c.S1 + 12);
    c.V0 = c.V1 - c.V0;
    a.WriteU32(c.S1 + 8, c.V0);
    if ((int)c.A0 >= 0)
    {
      c.V0 = c.A0;
    }
    else
    {
      c.V0 = c.A0;
      c.V0 = c.A0 + 31;
    }
    c.V0 = unchecked((uint)((int)c.V0 >> 5));
    c.V1 = a.ReadU16(c.S1 + 80);
    c.V0 = c.A0 - c.V0;
    c.V1 = c.V1 < 4 ? 1u : 0;
    if (c.V1 == 0)
    {
      a.WriteU32(c.S1 + 12, c.V0);
    }
    else
    {
      a.WriteU32(c.S1 + 12, c.V0);
      c.V0 = 0x80040000;
      c.V0 = a.ReadU32(c.V0 - 0x37AC); // 14252
      c.V0 &= 1;
      if (c.V0 != 0)
      {
        c.A0 = 0x80080000;
        c.A0 = unchecked(c.A0 - 0x2CF8); // 11512
        c.A1 = c.A0 + 0x1780; // 6016
        c.RA = 0x801D2038;
        Dispatcher.Call(c, m, 0x801BE768);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
          c.A0 = 0x43;
        }
        else
        {
          c.A0 = 0x43;
          c.A1 = c.S1;
          c.A2 = c.S0;
          c.RA = 0x801D2050;
          TE3_CreateEntityFromEntity(c, m);
          c.V0 = a.ReadU16(c.S1 + 20);
          if (c.V0 != 0)
          {
            c.V0 = a.ReadU16(c.S0 + 2);
            c.V0 -= 16;
          }
          else
          {
            c.V0 = a.ReadU16(c.S0 + 2);
            c.V0 += 0x10; // 16
          }
          a.WriteU16(c.S0 + 2, (ushort)c.V0);
          c.V0 = a.ReadU16(c.S0 + 6);
          c.V0 -= 8;
          a.WriteU16(c.S0 + 6, (ushort)c.V0);
          c.V0 = a.ReadU16(c.S1 + 36);
          c.V0 += 1;
          a.WriteU16(c.S0 + 36, (ushort)c.V0);
        }
      }
    }
    c.A0 = 0x80180000;
    c.A0 = unchecked(c.A0 + 0x2430); // 9264
    L12:
    c.A1 = c.S1;
    c.RA = 0x801D20AC;
    TE3_AnimateEntity(c, m);
    if (c.V0 != 0) goto L18;
    L13:
    c.A0 = 5;
    c.RA = 0x801D20BC;
    func_801BEB38(c, m); goto L18;
    L14:
    c.V1 = a.ReadU16(c.S1 + 46);
    c.V0 = 1;
    if (c.V1 == c.V0)
    {
      c.V0 = c.V1 < 2 ? 1u : 0;
      goto L24;
    }
    c.V0 = c.V1 < 2 ? 1u : 0;
    if (c.V0 != 0)
    {
      if (c.V1 == 0)
      {
        // A0 is set before the branch because L15 passes S1+0xBC to TE3_DestroyEntity. This is the
        // same address L1 passed as A1 when creating its entity.
        c.A0 = c.S1 + 0xBC; // 188
        goto L15;
      }
      c.A0 = c.S1 + 0xBC; // 188
      goto L18;
    }
    c.V0 = 2;
    if (c.V1 != c.V0) goto L18;
    goto L16;
    L15:
    a.WriteU8(c.S1 + 25, (byte)0);
    a.WriteU16(c.S1 + 60, (ushort)0);
    c.RA = 0x801D210C;
    TE3_DestroyEntity(c, m);
    c.V0 = 4;
    c.A0 = a.ReadU16(c.S1 + 46);
    // 0x8000 << 16 sets bit 31 of +52. L24 later sets bit 30 once the animation returns 0.
    c.V1 = 0x8000;
    c.V1 <<= 16;
    a.WriteU8(c.S1 + 25, (byte)c.V0);
    c.V0 = a.ReadU32(c.S1 + 52);
    c.A0 += 1;
    c.V0 = c.V0 | c.V1;
    a.WriteU32(c.S1 + 52, c.V0);
    a.WriteU16(c.S1 + 46, (ushort)c.A0);
    L24:
    c.A0 = 0x80180000;
    c.A0 = unchecked(c.A0 + 0x243C); // 9276
    c.A1 = c.S1;
    c.RA = 0x801D2140;
    TE3_AnimateEntity(c, m);
    if (c.V0 != 0)
    {
      c.A0 = 0x4000;
      c.A0 <<= 16;
    }
    else
    {
      c.A0 = 0x4000;
      c.A0 <<= 16;
      c.V0 = a.ReadU16(c.S1 + 46);
      c.V1 = a.ReadU32(c.S1 + 52);
      c.V0 += 1;
      c.V1 = c.V1 | c.A0;
      a.WriteU32(c.S1 + 52, c.V1);
      a.WriteU16(c.S1 + 46, (ushort)c.V0);
    }
    c.V0 = a.ReadU16(c.S1 + 30);
    c.V1 = 0x80040000;
    c.V1 = a.ReadU32(c.V1 - 0x37AC); // 14252
    c.V0 = c.V0 + 0x10; // 16
    c.V1 = c.V1 & 1;
    if (c.V1 == 0)
    {
      a.WriteU16(c.S1 + 30, (ushort)c.V0); goto L18;
    }
    a.WriteU16(c.S1 + 30, (ushort)c.V0);
    c.A0 = 0x80080000;
    c.A0 = unchecked(c.A0 - 0x2CF8); // 11512
    c.A1 = c.A0 + 0x1780; // 6016
    c.RA = 0x801D218C;
    Dispatcher.Call(c, m, 0x801BE768);
    c.S0 = c.V0;
    if (c.S0 == 0)
    {
      c.A0 = 0x43;
      goto L18;
    }
    c.A0 = 0x43;
    c.A1 = c.S1;
    c.A2 = c.S0;
    c.RA = 0x801D21A4;
    TE3_CreateEntityFromEntity(c, m);
    c.V0 = a.ReadU16(c.S1 + 36);
    c.V0 = c.V0 + 1;
    a.WriteU16(c.S0 + 36, (ushort)c.V0);
    goto L18;
    L16:
    c.RA = 0x801D21C0;
    func_801BE058(c, m);
    c.V0 = a.ReadU32(c.S1 + 12);
    c.V1 = 0x80040000;
    c.V1 = a.ReadU32(c.V1 - 0x37AC); // 14252
    // +12 grows by 0x1000 every frame in this sub-step.
    c.V0 = c.V0 + 0x1000; // 4096
    a.WriteU32(c.S1 + 12, c.V0);
    c.V0 = a.ReadU16(c.S1 + 30);
    c.V1 = c.V1 & 3;
    c.V0 += 0x20; // 32
    if (c.V1 != 0)
    {
      a.WriteU16(c.S1 + 30, (ushort)c.V0);
      goto L18;
    }
    a.WriteU16(c.S1 + 30, (ushort)c.V0);
    c.A0 = 0x80080000;
    c.A0 = unchecked(c.A0 - 0x2CF8); // 11512
    c.A1 = c.A0 + 0x1780; // 6016
    c.RA = 0x801D21F8;
    Dispatcher.Call(c, m, 0x801BE768);
    c.S0 = c.V0;
    if (c.S0 == 0)
    {
      c.A0 = 2;
      goto L18;
    }
    c.A0 = 2;
    c.A1 = c.S1;
    c.A2 = c.S0;
    c.RA = 0x801D2210;
    TE3_CreateEntityFromEntity(c, m);
    c.V0 = 1;
    a.WriteU16(c.S0 + 48, (ushort)c.V0);
    c.V0 = a.ReadU16(c.S1 + 36);
    c.V0 += 1;
    a.WriteU16(c.S0 + 36, (ushort)c.V0);
    c.RA = 0x801D222C;
    Random_te3(c, m);
    c.V1 = a.ReadU16(c.S0 + 2);
    // (rand & 31) - 16 places the child between -16 and 15 from the parent on this axis. The y
    // axis below uses the same rule.
    c.V0 &= 0x1F; // 31
    c.V1 = c.V1 - 16;
    c.V1 = c.V1 + c.V0;
    a.WriteU16(c.S0 + 2, (ushort)c.V1);
    c.RA = 0x801D2244;
    Random_te3(c, m);
    c.V1 = a.ReadU16(c.S0 + 6);
    c.V0 &= 0x1F; // 31
    c.V1 = c.V1 - 16;
    c.V1 = c.V1 + c.V0;
    a.WriteU16(c.S0 + 6, (ushort)c.V1); goto L18;
    L17:
    c.A1 = unchecked((uint)(short)a.ReadU16(c.S1 + 86));
    // FntPrint takes the format at this address and +86 as its argument.
    c.A0 = 0x801C0000;
    c.A0 = unchecked(c.A0 - 0x6C78); // 27768
    c.RA = 0x801D2270;
    FntPrint(c, m);
    c.V0 = 0x80090000;
    c.V0 = a.ReadU16(c.V0 + 0x6F48); // 28488
    c.V0 &= 128; // 128
    // Bit 0 of +48 acts as a latch. While bit 0x80 of the halfword at 0x80096F48 stays set, +86
    // rises by only 1, and the decrement test below is skipped.
    if (c.V0 != 0)
    {
      c.V0 = a.ReadU16(c.S1 + 48);
      if (c.V0 != 0) goto L18;
      c.V0 = a.ReadU16(c.S1 + 86);
      c.V1 = a.ReadU16(c.S1 + 48);
      c.V0 += 1;
      c.V1 |= 0x1;
      a.WriteU16(c.S1 + 86, (ushort)c.V0);
      a.WriteU16(c.S1 + 48, (ushort)c.V1);
    }
    else
    {
      a.WriteU16(c.S1 + 48, (ushort)0);
    }
    c.V0 = 0x80090000;
    c.V0 = a.ReadU16(c.V0 + 0x6F48); // 28488
    c.V0 &= 32; // 32
    // +46 acts as the same kind of latch for bit 0x20, which lowers +86 by 1 per press.
    if (c.V0 != 0)
    {
      c.V0 = a.ReadU16(c.S1 + 46);
      if (c.V0 == 0)
      {
        c.V0 = a.ReadU16(c.S1 + 86);
        c.V1 = a.ReadU16(c.S1 + 46);
        c.V0 = c.V0 - 1;
        c.V1 |= 0x1;
        a.WriteU16(c.S1 + 86, (ushort)c.V0);
        a.WriteU16(c.S1 + 46, (ushort)c.V1);
      }
    }
    else
    {
      a.WriteU16(c.S1 + 46, (ushort)0);
    }
    // Every path ends here. This restores RA and S0 to S4 and pops the 48-byte frame set up at
    // entry.
    L18:
    c.RA = a.ReadU32(c.SP + 44);
    c.S4 = a.ReadU32(c.SP + 40);
    c.S3 = a.ReadU32(c.SP + 36);
    c.S2 = a.ReadU32(c.SP + 32);
    c.S1 = a.ReadU32(c.SP + 28);
    c.S0 = a.ReadU32(c.SP + 24);
    c.SP += 48;
  }
#endif
}
