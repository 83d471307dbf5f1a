namespace Recompiled
{
   public static partial class SoTN_te3
    {
#if false // Left out of the build (see README): needs TE3_CreateEntityFromCurrentEntity, which nothing defines
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void /* 1C5C0C 801C5C0C */ func_801C5C0C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
 // This reserves a 40-byte frame and saves S1, RA and S0, which L34 restores. Handlers therefore
 // end by jumping to L33 or L34.
 c.SP = unchecked(c.SP + 4294967256u /* -0x28 */);
  a.WriteU32(unchecked(c.SP + 28u), c.S1);
 // S1 keeps the entity pointer for the whole method, because every call overwrites A0 with its
 // arguments.
 c.S1 = c.A0;
  a.WriteU32(unchecked(c.SP + 32u), c.RA);
  a.WriteU32(unchecked(c.SP + 24u), c.S0);
  c.V0 = a.ReadU16(unchecked(c.S1 + 44u));
  c.V0 = c.V0 & 1u;
  if (c.V0 != (uint)0)
  {
   c.V0 = a.ReadU8(unchecked(c.S1 + 72u));
   c.V0 = c.V0 & 3u;
   if (c.V0 != (uint)0)
   {
    c.A0 = 10u;
    c.RA = 2149342288u;
    func_801BEB38(c, m);
   }
  }
  c.V0 = a.ReadU32(unchecked(c.S1 + 52u));
  c.V0 = c.V0 & 256u;
  if (c.V0 != (uint)0)
  {
   c.V0 = a.ReadU16(unchecked(c.S1 + 44u));
   c.V0 = c.V0 < 16u ? 1u : 0u;
   if (c.V0 != (uint)0)
   {
    c.A0 = 16u;
    c.RA = 2149342336u;
    func_801BEB38(c, m);
   }
  }
  // The state is read again after the two calls above, so any change they make to +44 takes effect
  // in this same frame.
  c.V1 = a.ReadU16(unchecked(c.S1 + 44u));
  c.V0 = 7u;
  // This is a binary search over the state at +44. States 0, 3, 4, 5, 6, 7, 8, 10, 16, 32, 33 and
  // 255 have handlers, and any other value only gets the bounds check at L33. The compares are
  // signed, but a zero-extended halfword is never negative.
  if (c.V1 == c.V0)
  {
   c.V0 = ((int)c.V1 < (int)8u) ? 1u : 0u;
  }
  else
  {
   c.V0 = ((int)c.V1 < (int)8u) ? 1u : 0u;
   if (c.V0 == (uint)0)
   {
    c.V0 = 4u;
   }
   else
   {
    c.V0 = 4u;
    if (c.V1 == c.V0)
    {
      c.V0 = ((int)c.V1 < (int)5u) ? 1u : 0u;
    goto L4;
     }
    c.V0 = ((int)c.V1 < (int)5u) ? 1u : 0u;
     if (c.V0 == (uint)0)
     {
      // States 5 to 7 leave S0 at 5 here. The state 6 handler relies on that value at L13.
      c.S0 = 5u;
     }
     else
     {
      c.S0 = 5u;
      if (c.V1 == 0)
      {
       c.V0 = 3u;
       goto L0;
      }
      c.V0 = 3u;
      if (c.V1 != c.V0) goto L33;
     goto L1;
      }
     if (c.V1 == c.S0)
     {
      c.V0 = 6u;
      goto L2;
     }
     c.V0 = 6u;
     if (c.V1 != c.V0) goto L33;
    goto L11;
    }
   c.V0 = 16u;
   if (c.V1 == c.V0)
   {
      c.V0 = ((int)c.V1 < (int)17u) ? 1u : 0u;
   goto L24;
    }
   c.V0 = ((int)c.V1 < (int)17u) ? 1u : 0u;
    if (c.V0 == (uint)0)
    {
     c.V0 = 8u;
    }
    else
    {
     c.V0 = 8u;
     if (c.V1 == c.V0)
     {
       c.V0 = 10u;
      goto L14;
      }
     c.V0 = 10u;
     if (c.V1 != c.V0) goto L33;
    goto L21;
     }
    c.V0 = 33u;
    if (c.V1 == c.V0)
    {
      c.V0 = ((int)c.V1 < (int)34u) ? 1u : 0u;
    goto L30;
     }
    c.V0 = ((int)c.V1 < (int)34u) ? 1u : 0u;
     if (c.V0 == (uint)0)
     {
      c.V0 = 32u;
     }
     else
     {
      c.V0 = 32u;
     if (c.V1 != c.V0) goto L33;
    goto L29;
     }
    c.V0 = 255u;
    if (c.V1 != c.V0) goto L33;
   goto L32;
   L0: ;
  c.A0 = 2149056512u;
  c.A0 = unchecked(c.A0 + 2300u);
  c.RA = 2149342540u /* 801C5D4C */;
  TE3_InitializeEntity(c, m);
  c.A0 = 29u;
  c.A1 = unchecked(c.S1 + 188u);
  c.V0 = 10u;
   a.WriteU16(unchecked(c.S1 + 18u), (ushort)c.V0);
  c.RA = 2149342560u /* 801C5D60 */;
  TE3_CreateEntityFromCurrentEntity(c, m);
  c.V0 = a.ReadU16(unchecked(c.S1 + 36u));
  c.A0 = 3u;
  // +224 gets +36 minus one as 16 bits, so 0 becomes 65535.
  c.V0 = unchecked(c.V0 - 1u);
   a.WriteU16(unchecked(c.S1 + 224u), (ushort)c.V0);
  c.RA = 2149342580u /* 801C5D74 */;
  func_801BEB38(c, m);
   goto L33;
   L1: ;
  c.RA = 2149342596u /* 801C5D84 */;
  TE3_GetDistanceToPlayerX(c, m);
  // Both checks are signed. X distance must be under 160 and func_801BDFE0 must return under 128
  // before L23 is taken.
  c.V0 = ((int)c.V0 < (int)160u) ? 1u : 0u;
  if (c.V0 == (uint)0) goto L33;
  c.RA = 2149342616u /* 801C5D98 */;
  func_801BDFE0(c, m);
  c.V0 = ((int)c.V0 < (int)128u) ? 1u : 0u;
  if (c.V0 != (uint)0) goto L23;
   goto L33;
   L2: ;
  c.V0 = a.ReadU16(unchecked(c.S1 + 46u));
  if (c.V0 != (uint)0)
  {
   c.V1 = 1u;
  }
  else
  {
   // Step 0 clears both speeds and +135, sets +86 to 1, and advances +46 so it runs only once.
   c.V1 = 1u;
   c.V0 = a.ReadU16(unchecked(c.S1 + 46u));
   a.WriteU32(unchecked(c.S1 + 8u), (uint)0);
   a.WriteU32(unchecked(c.S1 + 12u), (uint)0);
   a.WriteU8(unchecked(c.S1 + 135u), (byte)0);
    a.WriteU16(unchecked(c.S1 + 86u), (ushort)c.V1);
   c.V0 = unchecked(c.V0 + 1u);
    a.WriteU16(unchecked(c.S1 + 46u), (ushort)c.V0);
  }
  c.RA = 2149342688u;
  func_801BE058(c, m);
  c.RA = 2149342696u;
  ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149342072u);
  c.V0 = a.ReadU16(unchecked(c.S1 + 130u));
  // +130 is a 16-bit phase that advances 32 per frame. Only its low 12 bits feed rcos and rsin, so
  // one turn takes 4096 / 32 = 128 frames. The stored sum is unmasked and wraps at 65536.
  c.V0 = unchecked(c.V0 + 32u);
  c.S0 = c.V0 & 4095u;
  c.A0 = c.S0;
   a.WriteU16(unchecked(c.S1 + 130u), (ushort)c.V0);
  c.RA = 2149342724u;
  SoTN_main.rcos(c, m);
  c.A0 = c.S0;
  // Speeds are the trig results shifted left by 3. With rcos(0) = 4096, X speed is 32768.
  c.V0 = c.V0 << 3;
   a.WriteU32(unchecked(c.S1 + 8u), c.V0);
  c.RA = 2149342740u;
  SoTN_main.rsin(c, m);
  c.V1 = a.ReadU8(unchecked(c.S1 + 135u));
  c.V0 = c.V0 << 3;
  if (c.V1 == (uint)0)
  {
    a.WriteU32(unchecked(c.S1 + 12u), c.V0);
  }
  else
  {
     a.WriteU32(unchecked(c.S1 + 12u), c.V0);
    // Byte +135 selects the vertical bias: nonzero adds 8192, zero subtracts it. The store above
    // is overwritten at L3.
    c.V0 = unchecked(c.V0 + 8192u);
  goto L3;
  }
  c.V0 = unchecked(c.V0 - 8192u);
   L3: ;
   a.WriteU32(unchecked(c.S1 + 12u), c.V0);
  c.V0 = a.ReadU16(unchecked(c.S1 + 130u));
  // This is true every 32 frames (1024 / 32), and the player checks below run only then.
  c.V0 = c.V0 & 1023u;
  if (c.V0 == (uint)0)
  {
   c.S0 = 2147942400u;
   // S0 is reused as a global base. S0 + 20 in the second check is the same halfword read at
   // +11932 in the first.
   c.S0 = unchecked(c.S0 + 11912u);
   c.RA = 2149342808u;
   TE3_GetDistanceToPlayerX(c, m);
   c.V0 = ((int)c.V0 < (int)104u) ? 1u : 0u;
   if (c.V0 != (uint)0)
   {
    c.V1 = 2147942400u;
     c.V1 = a.ReadU16(unchecked(c.V1 + 11932u));
     c.V0 = a.ReadU16(unchecked(c.S1 + 20u));
    if (c.V1 == c.V0)
    {
     c.V0 = 1u;
    }
    else
    {
     c.V0 = 1u;
      a.WriteU8(unchecked(c.S1 + 132u), (byte)c.V0);
      c.A0 = 7u;
     c.RA = 2149342856u;
     func_801BEB38(c, m);
    }
   }
   c.RA = 2149342864u;
   TE3_GetDistanceToPlayerX(c, m);
   c.V0 = ((int)c.V0 < (int)89u) ? 1u : 0u;
   if (c.V0 == (uint)0)
   {
     c.V1 = a.ReadU16(unchecked(c.S0 + 20u));
     c.V0 = a.ReadU16(unchecked(c.S1 + 20u));
    if (c.V1 == c.V0)
    {
      a.WriteU8(unchecked(c.S1 + 132u), (byte)0);
      c.A0 = 7u;
     c.RA = 2149342908u;
     func_801BEB38(c, m);
    }
   }
  }
  c.V0 = a.ReadU16(unchecked(c.S1 + 130u));
  c.V0 = c.V0 & 4095u;
  if (c.V0 != (uint)0) goto L8;
   // Once per full turn, the signed halfword at +6 sets byte +135: 1 if below 96, otherwise 0.
   c.V0 = (uint)(short)a.ReadU16(unchecked(c.S1 + 6u));
   c.V0 = ((int)c.V0 < (int)96u) ? 1u : 0u;
  if (c.V0 == (uint)0)
  {
   c.V0 = 1u;
  }
  else
  {
   c.V0 = 1u;
   a.WriteU8(unchecked(c.S1 + 135u), (byte)c.V0);
  goto L8;
  }
   a.WriteU8(unchecked(c.S1 + 135u), (byte)0);
  goto L8;
   L4: ;
  c.V0 = a.ReadU16(unchecked(c.S1 + 46u));
  // On the first frame, bit 0 of +20 is flipped once and the step advances.
  if (c.V0 == (uint)0)
  {
   c.V1 = a.ReadU16(unchecked(c.S1 + 46u));
     c.V0 = a.ReadU16(unchecked(c.S1 + 20u));
    c.V1 = unchecked(c.V1 + 1u);
    c.V0 = c.V0 ^ 1u;
     a.WriteU16(unchecked(c.S1 + 20u), (ushort)c.V0);
    a.WriteU16(unchecked(c.S1 + 46u), (ushort)c.V1);
  }
  c.RA = 2149343012u;
  func_801BE058(c, m);
  c.RA = 2149343020u;
  ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149342072u);
  c.V1 = a.ReadU32(unchecked(c.S1 + 8u));
  if ((int)c.V1 >= (int)0)
  {
   c.V0 = c.V1;
  }
  else
  {
   c.V0 = c.V1;
   // Adding 15 before the arithmetic shift makes v / 16 round toward zero, so both signs decay
   // evenly: -100 becomes -94, and 100 becomes 94.
   c.V0 = unchecked(c.V1 + 15u);
  }
  c.V0 = ((int)c.V0 >> (int)4);
  c.A0 = a.ReadU32(unchecked(c.S1 + 12u));
  c.V0 = unchecked(c.V1 - c.V0);
   a.WriteU32(unchecked(c.S1 + 8u), c.V0);
  if ((int)c.A0 >= (int)0)
  {
   c.V0 = c.A0;
  }
  else
  {
   c.V0 = c.A0;
   c.V0 = unchecked(c.A0 + 15u);
  }
  c.V0 = ((int)c.V0 >> (int)4);
  c.V0 = unchecked(c.A0 - c.V0);
   a.WriteU32(unchecked(c.S1 + 12u), c.V0);
  c.A0 = 2149056512u;
  c.A0 = unchecked(c.A0 + 6244u);
  c.A1 = c.S1;
  c.RA = 2149343096u;
  TE3_AnimateEntity(c, m);
  if (c.V0 != (uint)0) goto L33;
   goto L23;
  }
  c.V1 = a.ReadU16(unchecked(c.S1 + 46u));
  c.V0 = 1u;
  if (c.V1 == c.V0)
  {
   c.V0 = ((int)c.V1 < (int)2u) ? 1u : 0u;
  }
  else
  {
   c.V0 = ((int)c.V1 < (int)2u) ? 1u : 0u;
   if (c.V0 != (uint)0)
   {
    if (c.V1 != (uint)0) goto L33;
   }
   else
   {
    c.V0 = 2u;
    if (c.V1 == c.V0) goto L9;
    c.V0 = 3u;
    if (c.V1 != c.V0) goto L33;
    goto L10;
   }
   a.WriteU32(unchecked(c.S1 + 12u), (uint)0);
  c.RA = 2149343192u;
  Random_te3(c, m);
  // The countdown at +128 is set to 16 + (Random & 31), which gives 16 to 47 frames.
  c.V0 = c.V0 & 31u;
  c.V1 = a.ReadU16(unchecked(c.S1 + 46u));
  c.V0 = unchecked(c.V0 + 16u);
   a.WriteU16(unchecked(c.S1 + 128u), (ushort)c.V0);
  c.V1 = unchecked(c.V1 + 1u);
    a.WriteU16(unchecked(c.S1 + 46u), (ushort)c.V1);
  }
  c.RA = 2149343224u;
  func_801BE058(c, m);
  c.RA = 2149343232u;
  ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149342072u);
  c.V0 = a.ReadU8(unchecked(c.S1 + 133u));
  if (c.V0 == (uint)0)
  {
   c.S0 = 96u;
  }
  else
  {
   c.S0 = 96u;
   c.V0 = 2147942400u;
   // Byte +133 selects the target at +140 and the distance S0 used below. Nonzero uses the signed
   // global halfword at +11918 with 96; zero uses 80 with 64.
   c.V0 = (uint)(short)a.ReadU16(unchecked(c.V0 + 11918u));
    a.WriteU32(unchecked(c.S1 + 140u), c.V0);
  goto L5;
  }
  c.V0 = 80u;
   a.WriteU32(unchecked(c.S1 + 140u), c.V0);
  c.S0 = 64u;
   L5: ;
  c.V0 = (uint)(short)a.ReadU16(unchecked(c.S1 + 6u));
  c.V1 = a.ReadU32(unchecked(c.S1 + 140u));
  c.V0 = unchecked(c.V0 - c.V1);
  // Vertical speed is -32768 when +6 exceeds the target and +32768 otherwise, including when they
  // are equal.
  if ((int)c.V0 > (int)0)
  {
   c.V0 = 4294934528u;
  }
  else
  {
   c.V0 = 4294934528u;
   c.V0 = 32768u;
  }
   a.WriteU32(unchecked(c.S1 + 12u), c.V0);
  c.V0 = a.ReadU8(unchecked(c.S1 + 132u));
  if (c.V0 != (uint)0)
  {
   c.V0 = 5u;
  }
  else
  {
   c.V0 = 5u;
   c.V0 = 3u;
  }
   a.WriteU16(unchecked(c.S1 + 86u), (ushort)c.V0);
   c.V1 = a.ReadU16(unchecked(c.S1 + 20u));
  c.V0 = a.ReadU8(unchecked(c.S1 + 132u));
  if (c.V1 == c.V0)
  {
   c.V1 = 4294836224u;
  }
  else
  {
   c.V1 = 4294836224u;
     c.V0 = a.ReadU32(unchecked(c.S1 + 8u));
    // X speed drops 3072 per frame and is clamped at -81920.
    c.V1 = c.V1 | 49152u;
    c.V0 = unchecked(c.V0 - 3072u);
     a.WriteU32(unchecked(c.S1 + 8u), c.V0);
    c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
    if (c.V0 != (uint)0)
    {
     goto L6;
    }
     a.WriteU32(unchecked(c.S1 + 8u), c.V1);
  goto L6;
  }
  c.V1 = 65536u;
   c.V0 = a.ReadU32(unchecked(c.S1 + 8u));
  // X speed rises 3072 per frame, and any result of 81920 or more is clamped to 81920.
  c.V1 = c.V1 | 16383u;
  c.V0 = unchecked(c.V0 + 3072u);
  c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
  if (c.V1 == (uint)0)
  {
     a.WriteU32(unchecked(c.S1 + 8u), c.V0);
  }
  else
  {
     a.WriteU32(unchecked(c.S1 + 8u), c.V0);
    c.V0 = 65536u;
    c.V0 = c.V0 | 16384u;
     a.WriteU32(unchecked(c.S1 + 8u), c.V0);
  }
   L6: ;
  c.V0 = a.ReadU8(unchecked(c.S1 + 132u));
  if (c.V0 == (uint)0)
  {
   c.RA = 2149343452u;
   TE3_GetDistanceToPlayerX(c, m);
   c.V0 = ((int)c.V0 < (int)c.S0) ? 1u : 0u;
   if (c.V0 != (uint)0)
   {
    c.A0 = 2u;
    c.RA = 2149343472u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149313368u);
   }
   // Byte +132 is read again so a change made by the call above is seen. If it is now nonzero, the
   // far check also runs this frame.
   c.V0 = a.ReadU8(unchecked(c.S1 + 132u));
   if (c.V0 == (uint)0) goto L7;
  }
  c.RA = 2149343496u;
  TE3_GetDistanceToPlayerX(c, m);
  c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
  if (c.V0 != (uint)0)
  {
   c.A0 = 2u;
   c.RA = 2149343516u;
   ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149313368u);
  }
   L7: ;
  c.V0 = a.ReadU16(unchecked(c.S1 + 128u));
  c.V0 = unchecked(c.V0 - 1u);
   a.WriteU16(unchecked(c.S1 + 128u), (ushort)c.V0);
  // Shifting left by 16 tests only the stored 16 bits. A countdown that starts at 16 fires on the
  // 16th frame.
  c.V0 = c.V0 << 16;
  if (c.V0 == (uint)0)
  {
   c.A0 = 3u;
   c.RA = 2149343552u;
   ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149313368u);
  }
   L8: ;
  c.RA = 2149343560u;
  TE3_GetSideToPlayer(c, m);
   c.V1 = a.ReadU16(unchecked(c.S1 + 20u));
  c.V0 = c.V0 & 1u;
  if (c.V1 == c.V0) goto L33;
   c.A0 = 4u;
  c.RA = 2149343584u;
  func_801BEB38(c, m);
   goto L33;
   L9: ;
  c.RA = 2149343600u;
  func_801BE058(c, m);
  c.RA = 2149343608u;
  ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149342072u);
  c.V1 = a.ReadU32(unchecked(c.S1 + 8u));
  if ((int)c.V1 >= (int)0)
  {
   c.V0 = c.V1;
  }
  else
  {
   c.V0 = c.V1;
   c.V0 = unchecked(c.V1 + 15u);
  }
  c.V0 = ((int)c.V0 >> (int)4);
  c.V0 = unchecked(c.V1 - c.V0);
   a.WriteU32(unchecked(c.S1 + 8u), c.V0);
  c.V0 = a.ReadU32(unchecked(c.S1 + 8u));
  c.V1 = 4u;
  // When |X speed| drops below 8192, +132 is toggled and the call is made with A0 = 1. +86 is set
  // to 4 on both paths.
  if ((int)c.V0 < (int)0)
  {
   c.V0 = unchecked(0u - c.V0);
  }
  c.V0 = ((int)c.V0 < (int)8192) ? 1u : 0u;
  if (c.V0 == (uint)0)
  {
    a.WriteU16(unchecked(c.S1 + 86u), (ushort)c.V1);
   goto L33;
  }
   a.WriteU16(unchecked(c.S1 + 86u), (ushort)c.V1);
  c.V0 = a.ReadU8(unchecked(c.S1 + 132u));
  c.A0 = 1u;
  c.V0 = c.V0 ^ 1u;
   a.WriteU8(unchecked(c.S1 + 132u), (byte)c.V0);
  c.RA = 2149343692u;
  ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149313368u);
   goto L33;
   L10: ;
  c.RA = 2149343708u;
  func_801BE058(c, m);
  c.RA = 2149343716u;
  ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149342072u);
  c.V1 = a.ReadU32(unchecked(c.S1 + 8u));
  if ((int)c.V1 >= (int)0)
  {
   c.V0 = c.V1;
  }
  else
  {
   c.V0 = c.V1;
   c.V0 = unchecked(c.V1 + 15u);
  }
  c.V0 = ((int)c.V0 >> (int)4);
  c.V0 = unchecked(c.V1 - c.V0);
   a.WriteU32(unchecked(c.S1 + 8u), c.V0);
  c.V0 = a.ReadU32(unchecked(c.S1 + 8u));
  c.V1 = 4u;
  if ((int)c.V0 < (int)0)
  {
   c.V0 = unchecked(0u - c.V0);
  }
  c.V0 = ((int)c.V0 < (int)8192) ? 1u : 0u;
  if (c.V0 == (uint)0)
  {
    a.WriteU16(unchecked(c.S1 + 86u), (ushort)c.V1);
   goto L33;
  }
   a.WriteU16(unchecked(c.S1 + 86u), (ushort)c.V1);
  c.V0 = a.ReadU8(unchecked(c.S1 + 133u));
  // The next state is 6 if +133 is nonzero and 8 if it is zero. +133 is then toggled, so the
  // target chosen at L5 alternates between passes.
  if (c.V0 == (uint)0)
  {
   c.A0 = 8u;
  }
  else
  {
   c.A0 = 8u;
   c.A0 = 6u;
  }
  c.RA = 2149343808u;
  func_801BEB38(c, m);
  c.V0 = a.ReadU8(unchecked(c.S1 + 133u));
  c.V0 = c.V0 ^ 1u;
   a.WriteU8(unchecked(c.S1 + 133u), (byte)c.V0);
   goto L33;
   L11: ;
  c.V0 = a.ReadU16(unchecked(c.S1 + 128u));
  c.V1 = a.ReadU16(unchecked(c.S1 + 46u));
  // +128 counts up every frame in state 6. Steps 1 and 2 act when its low 4 bits are zero, once
  // every 16 frames.
  c.A0 = unchecked(c.V0 + 1u);
  c.V0 = 1u;
  if (c.V1 == c.V0)
  {
    a.WriteU16(unchecked(c.S1 + 128u), (ushort)c.A0);
  }
  else
  {
   a.WriteU16(unchecked(c.S1 + 128u), (ushort)c.A0);
  c.V0 = ((int)c.V1 < (int)2u) ? 1u : 0u;
  if (c.V0 != (uint)0)
  {
   if (c.V1 != (uint)0) goto L33;
  }
  else
  {
   c.V0 = 2u;
   if (c.V1 == c.V0)
   {
    c.V0 = 3u;
    goto L12;
   }
   c.V0 = 3u;
   if (c.V1 != c.V0) goto L33;
   goto L13;
  }
   c.A0 = 1965u;
  c.RA = 2149343916u /* 801C62AC */;
  ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333508u);
   c.V0 = a.ReadU16(unchecked(c.S1 + 46u));
  c.V0 = unchecked(c.V0 + 1u);
   a.WriteU16(unchecked(c.S1 + 46u), (ushort)c.V0);
  }
  c.V0 = a.ReadU16(unchecked(c.S1 + 128u));
  c.V0 = c.V0 & 15u;
  if (c.V0 == (uint)0)
  {
   c.A0 = 1574u;
   c.RA = 2149343960u;
   ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333508u);
  }
  c.A0 = 2149056512u;
  c.A0 = unchecked(c.A0 + 6276u);
  goto L17;
   L12: ;
  // A0 still holds the counter value just stored at +128.
  c.V0 = c.A0 & 15u;
  if (c.V0 == (uint)0)
  {
   c.A0 = 1544u;
   c.RA = 2149343996u;
   ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333508u);
  }
  c.A0 = 2149056512u;
  c.A0 = unchecked(c.A0 + 6344u);
  c.A1 = c.S1;
  c.RA = 2149344012u;
  TE3_AnimateEntity(c, m);
  if (c.V0 != (uint)0) goto L33;
  c.A0 = 3u;
  c.RA = 2149344028u;
  ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149313368u);
   goto L33;
   L13: ;
  c.A0 = 2149056512u;
  c.A0 = unchecked(c.A0 + 6396u);
  c.A1 = c.S1;
  c.RA = 2149344052u;
  TE3_AnimateEntity(c, m);
  if (c.V0 == (uint)0)
  {
   c.A0 = 5u;
   c.RA = 2149344068u;
   func_801BEB38(c, m);
  }
  c.V0 = a.ReadU32(unchecked(c.S1 + 80u));
  // S0 still holds 5 from the state dispatch, so this spawn runs only on a frame when the word at
  // +80 equals 5. That includes the frame where func_801BEB38(5) was just called.
  if (c.V0 != c.S0) goto L33;
  c.A0 = 1632u;
  c.RA = 2149344092u;
  ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333508u);
  c.A0 = 2148007936u;
  c.A0 = unchecked(c.A0 - 23544u);
  c.A1 = unchecked(c.A0 + 6016u);
  c.RA = 2149344108u;
  ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312360u);
  c.S0 = c.V0;
  // A zero result creates no entity.
  if (c.S0 == (uint)0)
  {
   c.A0 = 30u;
  goto L33;
  }
  c.A0 = 30u;
  c.A1 = c.S1;
  c.A2 = c.S0;
  c.RA = 2149344132u;
  TE3_CreateEntityFromEntity(c, m);
  c.V0 = a.ReadU16(unchecked(c.S1 + 20u));
  // The spawned entity is placed 24 away: minus 24 when +20 is nonzero, plus 24 otherwise. It
  // copies +20.
  if (c.V0 != (uint)0)
  {
   c.V0 = a.ReadU16(unchecked(c.S0 + 2u));
   c.V0 = unchecked(c.V0 - 24u);
  }
  else
  {
   c.V0 = a.ReadU16(unchecked(c.S0 + 2u));
   c.V0 = unchecked(c.V0 + 24u);
  }
   a.WriteU16(unchecked(c.S0 + 2u), (ushort)c.V0);
  c.V0 = a.ReadU16(unchecked(c.S1 + 20u));
   a.WriteU16(unchecked(c.S0 + 20u), (ushort)c.V0);
   goto L33;
   L14: ;
  c.V1 = a.ReadU16(unchecked(c.S1 + 46u));
  c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
  if (c.V0 == (uint)0)
  {
   c.V0 = c.V1 << 2;
   goto L33;
  }
   c.V0 = c.V1 << 2;
   // Steps 0 to 4 index a table of 4-byte code addresses. Step 5 or higher does nothing.
   c.At = 2149318656u;
   c.At = unchecked(c.At + c.V0);
   c.V0 = a.ReadU32(unchecked(c.At - 28268u));
   uint b = c.V0;
   if (b <= 2149344256u)
   {
      if (b == 2149344232u) { goto L15; }
      if (b == 2149344256u) { goto L16; }
      }
      else
      {
       if (b == 2149344296u) { goto L18; }
       if (b == 2149344380u) { goto L19; }
       if (b == 2149344416u) { goto L20; }
     }
   // If a table entry matches none of the five addresses above, the dispatcher is called with it
   // and the method returns without reaching the bounds check.
   ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
   return;
   L15: ;
   c.A0 = 1965u;
   c.RA = 2149344240u /* 801C63F0 */;
   ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333508u);
   c.V0 = a.ReadU16(unchecked(c.S1 + 46u));
   c.V0 = unchecked(c.V0 + 1u);
    a.WriteU16(unchecked(c.S1 + 46u), (ushort)c.V0);
   L16: ;
   c.A0 = 2149056512u;
   c.A0 = unchecked(c.A0 + 6416u);
   L17: ;
   c.A1 = c.S1;
   c.RA = 2149344272u /* 801C6410 */;
   TE3_AnimateEntity(c, m);
   if (c.V0 != (uint)0) goto L33;
   c.A0 = 2u;
   c.RA = 2149344288u /* 801C6420 */;
   ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149313368u);
   goto L33;
   L18: ;
   c.A0 = 2148007936u;
   c.A0 = unchecked(c.A0 - 23544u);
   c.A1 = unchecked(c.A0 + 6016u);
   c.RA = 2149344312u /* 801C6438 */;
   ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312360u);
   c.S0 = c.V0;
   // Even when nothing is returned, the countdown is set to 64 and the step advances.
   if (c.S0 == (uint)0)
   {
    c.A0 = 31u;
   }
   else
   {
   c.A0 = 31u;
   c.A1 = c.S1;
   c.A2 = c.S0;
   c.RA = 2149344336u /* 801C6450 */;
   TE3_CreateEntityFromEntity(c, m);
   c.V0 = a.ReadU16(unchecked(c.S1 + 36u));
   c.V1 = a.ReadU16(unchecked(c.S0 + 6u));
   // The spawned entity's +36 is one more than this entity's, and its +6 is lowered by 32.
   c.V0 = unchecked(c.V0 + 1u);
   c.V1 = unchecked(c.V1 - 32u);
    a.WriteU16(unchecked(c.S0 + 36u), (ushort)c.V0);
    a.WriteU16(unchecked(c.S0 + 6u), (ushort)c.V1);
   }
   c.V0 = a.ReadU16(unchecked(c.S1 + 46u));
   c.V1 = 64u;
    a.WriteU16(unchecked(c.S1 + 128u), (ushort)c.V1);
   c.V0 = unchecked(c.V0 + 1u);
    a.WriteU16(unchecked(c.S1 + 46u), (ushort)c.V0);
   L19: ;
   c.V0 = a.ReadU16(unchecked(c.S1 + 128u));
   c.V0 = c.V0 - 1u;
    a.WriteU16(unchecked(c.S1 + 128u), (ushort)c.V0);
   c.V0 = c.V0 << 16;
   if (c.V0 != (uint)0) goto L33;
   goto L27;
   L20: ;
   c.A0 = 2149056512u;
   c.A0 = unchecked(c.A0 + 6444u);
   c.A1 = c.S1;
   c.RA = 2149344432u;
   TE3_AnimateEntity(c, m);
   if (c.V0 != (uint)0) goto L33;
   goto L23;
   L21: ;
   c.V1 = a.ReadU16(unchecked(c.S1 + 46u));
   if (c.V1 == (uint)0)
  {
   c.V0 = 1u;
  }
  else
  {
   c.V0 = 1u;
    if (c.V1 != c.V0) goto L33;
   goto L22;
  }
   c.V0 = a.ReadU16(unchecked(c.S1 + 20u));
   // X speed starts at +65536 or -65536 depending on +20, with a 24-frame countdown.
   if (c.V0 != (uint)0)
   {
    c.V0 = 65536u;
  }
  else
  {
    c.V0 = 4294901760u;
  }
   a.WriteU32(unchecked(c.S1 + 8u), c.V0);
  c.A0 = 1966u;
   c.V0 = 24u;
    a.WriteU16(unchecked(c.S1 + 128u), (ushort)c.V0);
  c.V0 = 6u;
   a.WriteU32(unchecked(c.S1 + 12u), (uint)0);
    a.WriteU16(unchecked(c.S1 + 86u), (ushort)c.V0);
  c.RA = 2149344540u;
  ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333508u);
  c.V0 = a.ReadU16(unchecked(c.S1 + 46u));
  c.V0 = unchecked(c.V0 + 1u);
   a.WriteU16(unchecked(c.S1 + 46u), (ushort)c.V0);
   L22: ;
  c.RA = 2149344564u;
  func_801BE058(c, m);
  c.RA = 2149344572u;
  ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149342072u);
  c.V1 = a.ReadU32(unchecked(c.S1 + 8u));
  if ((int)c.V1 >= (int)0)
  {
   c.V0 = c.V1;
  }
  else
  {
   c.V0 = c.V1;
   // This is the same decay with 31 and a shift of 5, so each frame removes 1/32: 65536 becomes
   // 63488.
   c.V0 = unchecked(c.V1 + 31u);
  }
  c.V0 = ((int)c.V0 >> (int)5);
  c.A0 = a.ReadU32(unchecked(c.S1 + 12u));
  c.V0 = unchecked(c.V1 - c.V0);
   a.WriteU32(unchecked(c.S1 + 8u), c.V0);
  if ((int)c.A0 >= (int)0)
  {
   c.V0 = c.A0;
  }
  else
  {
   c.V0 = c.A0;
   c.V0 = unchecked(c.A0 + 31u);
  }
  c.V0 = ((int)c.V0 >> (int)5);
  c.V1 = a.ReadU16(unchecked(c.S1 + 128u));
  c.V0 = unchecked(c.A0 - c.V0);
   a.WriteU32(unchecked(c.S1 + 12u), c.V0);
  c.V1 = unchecked(c.V1 - 1u);
    a.WriteU16(unchecked(c.S1 + 128u), (ushort)c.V1);
  c.V1 = c.V1 << 16;
  if (c.V1 != (uint)0) goto L33;
   L23: ;
  c.A0 = 5u;
  c.RA = 2149344664u;
  func_801BEB38(c, m);
   goto L33;
   L24: ;
  c.V1 = a.ReadU16(unchecked(c.S1 + 46u));
  c.V0 = 1u;
  if (c.V1 != c.V0)
  {
   c.V0 = ((int)c.V1 < (int)2u) ? 1u : 0u;
   if (c.V0 != (uint)0)
   {
    if (c.V1 != (uint)0)
    {
         c.V0 = 16u;
      goto L33;
    }
    else
    {
      c.V0 = 16u;
    goto L25;
    }
   }
   c.V0 = 2u;
   if (c.V1 != c.V0) goto L33;
  goto L28;
   L25: ;
   c.V1 = a.ReadU16(unchecked(c.S1 + 20u));
    // V0 still holds 16, so +232 is set to 16.
    a.WriteU16(unchecked(c.S1 + 232u), (ushort)c.V0);
   if (c.V1 == (uint)0)
   {
    a.WriteU16(unchecked(c.S1 + 60u), (ushort)0);
   }
   else
   {
     a.WriteU16(unchecked(c.S1 + 60u), (ushort)0);
    c.V0 = 65536u;
    goto L26;
   }
   c.V0 = 4294901760u;
   L26: ;
    a.WriteU32(unchecked(c.S1 + 8u), c.V0);
   c.A0 = 1967u;
    c.V0 = 16u;
    a.WriteU16(unchecked(c.S1 + 128u), (ushort)c.V0);
   c.V0 = 6u;
    a.WriteU32(unchecked(c.S1 + 12u), (uint)0);
    a.WriteU16(unchecked(c.S1 + 86u), (ushort)c.V0);
   c.RA = 2149344796u;
   ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333508u);
   c.V0 = a.ReadU16(unchecked(c.S1 + 46u));
   c.V0 = unchecked(c.V0 + 1u);
    a.WriteU16(unchecked(c.S1 + 46u), (ushort)c.V0);
  }
  // Unlike the other moving states, this one makes no dispatcher call here, and only X speed
  // decays.
  c.RA = 2149344820u;
  func_801BE058(c, m);
  c.A0 = a.ReadU32(unchecked(c.S1 + 8u));
  if ((int)c.A0 >= (int)0)
  {
   c.V0 = c.A0;
  }
  else
  {
   c.V0 = c.A0;
   c.V0 = unchecked(c.A0 + 31u);
  }
  c.V0 = ((int)c.V0 >> (int)5);
  c.V1 = a.ReadU16(unchecked(c.S1 + 128u));
  c.V0 = unchecked(c.A0 - c.V0);
   a.WriteU32(unchecked(c.S1 + 8u), c.V0);
  c.V1 = unchecked(c.V1 - 1u);
    a.WriteU16(unchecked(c.S1 + 128u), (ushort)c.V1);
  c.V1 = c.V1 << 16;
  if (c.V1 != (uint)0) goto L33;
   L27: ;
  c.V0 = a.ReadU16(unchecked(c.S1 + 46u));
  c.V0 = unchecked(c.V0 + 1u);
   a.WriteU16(unchecked(c.S1 + 46u), (ushort)c.V0);
   goto L33;
   L28: ;
   c.A0 = 1623u;
   c.RA = 2149344904u;
   ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333508u);
   c.A0 = 2148007936u;
   c.A0 = unchecked(c.A0 - 11512u);
   c.A1 = unchecked(c.A0 + 6016u);
   c.RA = 2149344920u;
   ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312360u);
   c.S0 = c.V0;
   // The entity is destroyed at L31 whether or not the new entity was created.
   if (c.S0 == (uint)0)
   {
    c.A0 = 2u;
   goto L31;
   }
    c.A0 = 2u;
    c.A1 = c.S1;
    c.A2 = c.S0;
    c.RA = 2149344944u;
    TE3_CreateEntityFromEntity(c, m);
    c.V0 = 2u;
     a.WriteU16(unchecked(c.S0 + 48u), (ushort)c.V0);
   goto L31;
   L29: ;
   c.A0 = 2149056512u;
   c.A0 = unchecked(c.A0 + 2300u);
   c.RA = 2149344972u;
   TE3_InitializeEntity(c, m);
   c.V0 = 48u;
    a.WriteU8(unchecked(c.S1 + 24u), (byte)c.V0);
   c.V0 = 8u;
    a.WriteU8(unchecked(c.S1 + 25u), (byte)c.V0);
   c.V0 = 96u;
    a.WriteU8(unchecked(c.S1 + 108u), (byte)c.V0);
    c.V0 = a.ReadU32(unchecked(c.S1 + 52u));
    c.V1 = a.ReadU16(unchecked(c.S1 + 48u));
    a.WriteU16(unchecked(c.S1 + 60u), (ushort)0);
    c.V0 = c.V0 | 8192u;
    a.WriteU32(unchecked(c.S1 + 52u), c.V0);
    a.WriteU16(unchecked(c.S1 + 86u), (ushort)c.V1);
  L30: ;
   c.V0 = a.ReadU8(unchecked(c.S1 + 108u));
   // Adding 252 to a byte subtracts 4 modulo 256. From 96, it takes 17 frames to reach 28, the
   // first value below 32.
   c.V0 = unchecked(c.V0 + 252u);
    a.WriteU8(unchecked(c.S1 + 108u), (byte)c.V0);
   c.V0 = a.ReadU8(unchecked(c.S1 + 108u));
   c.V0 = (uint)(c.V0 < 32u ? 1 : 0);
   if (c.V0 == (uint)0)
   {
    goto L34;
   }
   L31: ;
   c.A0 = c.S1;
   c.RA = 2149345064u;
   TE3_DestroyEntity(c, m);
   // Both paths skip the bounds check, so a destroyed entity's fields are not written afterwards.
   goto L34;
   L32: ;
   c.A1 = (uint)(short)a.ReadU16(unchecked(c.S1 + 86u));
   c.A0 = 2149318656u;
   c.A0 = unchecked(c.A0 - 28284u);
   c.RA = 2149345092u;
   SoTN_main.FntPrint(c, m);
   c.V0 = 2148073472u;
   c.V0 = a.ReadU16(unchecked(c.V0 + 28488u));
   c.V0 = c.V0 & 128u;
  // Bit 128 of the global halfword at +28488 raises +86 once per press. +48 latches while the bit
  // is held and clears on release.
  if (c.V0 != (uint)0)
  {
    c.V0 = a.ReadU16(unchecked(c.S1 + 48u));
   if (c.V0 != (uint)0) goto L33;
     c.V0 = a.ReadU16(unchecked(c.S1 + 86u));
    c.V1 = a.ReadU16(unchecked(c.S1 + 48u));
    c.V0 = unchecked(c.V0 + 1u);
    c.V1 = c.V1 | 1u;
     a.WriteU16(unchecked(c.S1 + 86u), (ushort)c.V0);
     a.WriteU16(unchecked(c.S1 + 48u), (ushort)c.V1);
  }
  else
  {
     a.WriteU16(unchecked(c.S1 + 48u), (ushort)0);
  }
  c.V0 = 2148073472u;
  c.V0 = a.ReadU16(unchecked(c.V0 + 28488u));
  c.V0 = c.V0 & 32u;
  // Bit 32 lowers +86 in the same way, using +46 as its latch.
  if (c.V0 != (uint)0)
   {
    c.V0 = a.ReadU16(unchecked(c.S1 + 46u));
   if (c.V0 == (uint)0)
   {
     c.V0 = a.ReadU16(unchecked(c.S1 + 86u));
    c.V1 = a.ReadU16(unchecked(c.S1 + 46u));
    c.V0 = unchecked(c.V0 - 1u);
    c.V1 = c.V1 | 1u;
     a.WriteU16(unchecked(c.S1 + 86u), (ushort)c.V0);
     a.WriteU16(unchecked(c.S1 + 46u), (ushort)c.V1);
   }
  }
  else
  {
     a.WriteU16(unchecked(c.S1 + 46u), (ushort)0);
  }
   L33: ;
   c.V0 = (uint)(short)a.ReadU16(unchecked(c.S1 + 2u));
  c.V1 = 2147942400u;
  c.V1 = (uint)(short)a.ReadU16(unchecked(c.V1 + 11070u));
  // S0 is +2 plus the signed global offset at +11070. Only the limit in the direction of the X
  // speed is checked, and zero speed checks the lower limit at +11120.
  c.S0 = unchecked(c.V0 + c.V1);
   c.V0 = a.ReadU32(unchecked(c.S1 + 8u));
  if ((int)c.V0 > (int)0)
  {
   c.V0 = 2147942400u;
    c.V0 = a.ReadU32(unchecked(c.V0 + 11128u));
    c.V0 = ((int)c.V0 < (int)c.S0) ? 1u : 0u;
   if (c.V0 == (uint)0) goto L34;
    c.V0 = 2147942400u;
     c.V0 = a.ReadU16(unchecked(c.V0 + 11128u));
    // +2 is set so that +2 plus the offset equals the limit: 300 with offset 100 against limit 380
    // becomes 280.
    c.V0 = unchecked(c.V0 - c.V1);
  }
  else
  {
   c.V0 = 2147942400u;
    c.V0 = a.ReadU32(unchecked(c.V0 + 11120u));
    c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
   if (c.V0 == (uint)0) goto L34;
    c.V0 = 2147942400u;
     c.V0 = a.ReadU16(unchecked(c.V0 + 11120u));
    c.V0 = unchecked(c.V0 - c.V1);
  }
   a.WriteU16(unchecked(c.S1 + 2u), (ushort)c.V0);
   L34: ;
  c.RA = a.ReadU32(unchecked(c.SP + 32u));
  c.S1 = a.ReadU32(unchecked(c.SP + 28u));
  c.S0 = a.ReadU32(unchecked(c.SP + 24u));
  c.SP = unchecked(c.SP + 40u);
        }
#endif
    }
}
