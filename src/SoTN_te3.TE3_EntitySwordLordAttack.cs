/*
 * Four routines that work on an emulated CPU state. Arguments arrive in A0 to A2 and results leave
 * in V0. Each non-leaf routine saves S0 and RA in a 24-byte stack frame and restores them before
 * returning. TE3_EntitySwordLordAttack fills an entity's fields from a lookup table and from the
 * memory just below it, then destroys the entity unless a nearby field reads 40.
 * TE3_VandalSwordDrawAlastor and TE3_VandalSwordTriggerDeath both start from the entity pointer
 * stored at one fixed global address: the first places and animates the shape held at that
 * entity's offset 124 according to a mode, and the second periodically spawns entity type 43
 * beside it. TE3_ApproachTarget steps a signed 16-bit value toward a target.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled
{
  public static partial class SoTN_te3
  {
    /// <summary>
    /// Updates the entity whose address is in A0, kept in S0 for the whole call. It reads fields at
    /// negative offsets from S0, so it relies on the memory just before the entity holding related
    /// data.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_EntitySwordLordAttack(CpuContext c, IMemory m)
    {
      PSMemory a = (PSMemory)m;
      c.SP = c.SP - 24u;
      a.WriteU32(c.SP + 16u, c.S0);
      c.S0 = c.A0;
      a.WriteU32(c.SP + 20u, c.RA);
      // A zero halfword at offset 44 triggers one-time setup through TE3_InitializeEntity, with A0
      // pointing at a fixed data block; once that field is nonzero, later calls skip this step.
      c.V0 = a.ReadU16(c.S0 + 44u);
      if (c.V0 == 0u)
      {
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2408u;
        c.RA = 2149367796u;
        TE3_InitializeEntity(c, m);
      }
      // The signed halfword 102 bytes before the entity indexes a byte table. Values of 30 or more
      // fall back to index 0, while smaller values, including negative ones, are used as they are.
      c.V1 = (uint)(short)a.ReadU16(c.S0 - 102u);
      c.V0 = (uint)((int)c.V1 < 30 ? 1 : 0);
      if (c.V0 == 0u)
      {
        c.V1 = 0u;
      }
      c.At = 2149056512u;
      c.At = c.At + c.V1;
      c.V0 = a.ReadU8(c.At + 8148u);
      c.V1 = 2149056512u;
      c.V1 = c.V1 + 8064u;
      c.A0 = a.ReadU16(c.S0 - 168u);
      // The table byte selects a 4-byte record: a byte of 3, for example, selects the record at
      // base plus 8064 plus 12.
      c.V0 = c.V0 << 2;
      c.V1 = c.V0 + c.V1;
      c.V0 = a.ReadU8(c.V1);
      c.V1 = c.V1 + 1u;
      // Shifting left and then arithmetically right by 24 sign-extends the byte, so 240 is stored
      // as the halfword for -16 at offset 16; the next byte is handled the same way for offset 18.
      c.V0 = c.V0 << 24;
      c.V0 = (uint)((int)c.V0 >> 24);
      a.WriteU16(c.S0 + 16u, (ushort)c.V0);
      c.V0 = a.ReadU8(c.V1);
      c.V1 = c.V1 + 1u;
      c.V0 = c.V0 << 24;
      c.V0 = (uint)((int)c.V0 >> 24);
      a.WriteU16(c.S0 + 18u, (ushort)c.V0);
      // The third and fourth record bytes are copied unchanged to offsets 70 and 71; the fourth is
      // written in both branches below.
      c.V0 = a.ReadU8(c.V1);
      a.WriteU8(c.S0 + 70u, (byte)c.V0);
      c.A1 = a.ReadU8(c.V1 + 1u);
      c.V1 = a.ReadU16(c.S0 - 182u);
      c.V0 = a.ReadU16(c.S0 - 186u);
      a.WriteU16(c.S0 + 6u, (ushort)c.V1);
      c.V1 = a.ReadU16(c.S0 - 150u);
      a.WriteU16(c.S0 + 20u, (ushort)c.A0);
      a.WriteU16(c.S0 + 2u, (ushort)c.V0);
      c.V0 = 40u;
      // The entity survives this call only when the halfword 150 bytes before it equals 40; any
      // other value hands it to TE3_DestroyEntity after its fields have been filled in.
      if (c.V1 == c.V0)
      {
        a.WriteU8(c.S0 + 71u, (byte)c.A1);
      }
      else
      {
        a.WriteU8(c.S0 + 71u, (byte)c.A1);
        c.A0 = c.S0;
        c.RA = 2149367952u;
        TE3_DestroyEntity(c, m);
      }
      c.RA = a.ReadU32(c.SP + 20u);
      c.S0 = a.ReadU32(c.SP + 16u);
      c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Positions and animates the shape whose pointer sits at offset 124 of the global entity,
    /// using the 10-byte record chosen by A0 and the mode in A1. V0 returns 1 only in mode 2 when
    /// TE3_PrimDecreaseBrightness reports 0, and 0 in every other case.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_VandalSwordDrawAlastor(CpuContext c, IMemory m)
    {
      PSMemory a = (PSMemory)m;
      c.SP = c.SP - 24u;
      // (A0 << 2) + A0, shifted left once more, equals A0 times 10, so A0 = 3 selects the record
      // 30 bytes past base plus 8180.
      c.V0 = c.A0 << 2;
      c.V0 = c.V0 + c.A0;
      c.V0 = c.V0 << 1;
      c.V1 = 2149056512u;
      c.V1 = c.V1 + 8180u;
      c.A0 = 2147942400u;
      c.A0 = a.ReadU32(c.A0 - 15764u);
      c.A3 = c.V0 + c.V1;
      a.WriteU32(c.SP + 20u, c.RA);
      a.WriteU32(c.SP + 16u, c.S0);
      c.V0 = a.ReadU16(c.A0 + 20u);
      c.S0 = a.ReadU32(c.A0 + 124u);
      // A nonzero halfword at offset 20 of the entity mirrors the layout, so the record's offsets
      // are subtracted from the entity's X at offset 2 instead of added. The first result goes to
      // shape offsets 32 and 8, and the second to 44 and 20.
      if (c.V0 != 0u)
      {
        c.V0 = a.ReadU16(c.A0 + 2u);
        c.V1 = a.ReadU16(c.A3 + 6u);
        c.V0 = c.V0 - c.V1;
        c.V1 = c.V0;
        a.WriteU16(c.S0 + 32u, (ushort)c.V1);
        a.WriteU16(c.S0 + 8u, (ushort)c.V1);
        c.V1 = a.ReadU16(c.A3 + 2u);
        c.V0 = c.V0 - c.V1;
      }
      else
      {
        c.V1 = a.ReadU16(c.A0 + 2u);
        c.V0 = a.ReadU16(c.A3 + 6u);
        c.V1 = c.V1 + c.V0;
        c.V0 = c.V1;
        a.WriteU16(c.S0 + 32u, (ushort)c.V0);
        a.WriteU16(c.S0 + 8u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.A3 + 2u);
        c.V0 = c.V0 + c.V1;
      }
      a.WriteU16(c.S0 + 44u, (ushort)c.V0);
      a.WriteU16(c.S0 + 20u, (ushort)c.V0);
      c.A2 = 2147942400u;
      c.A2 = a.ReadU32(c.A2 - 15764u);
      // The vertical position is the entity's offset 6 plus the record's offset 8, written to 22
      // and 10; adding the record's offset 4 to it gives the value for 46 and 34.
      c.V0 = a.ReadU16(c.A3 + 8u);
      c.A0 = a.ReadU16(c.A2 + 6u);
      c.V1 = 2147745792u;
      c.V1 = a.ReadU32(c.V1 - 14252u);
      c.A0 = c.A0 + c.V0;
      c.V0 = c.A0;
      a.WriteU16(c.S0 + 22u, (ushort)c.V0);
      a.WriteU16(c.S0 + 10u, (ushort)c.V0);
      c.V0 = a.ReadU16(c.A3 + 4u);
      // The counter at entity offset 142 is stepped only when the low two bits of the global word
      // are 0.
      c.V1 = c.V1 & 3u;
      c.V0 = c.V0 + c.A0;
      a.WriteU16(c.S0 + 46u, (ushort)c.V0);
      if (c.V1 != 0u)
      {
        a.WriteU16(c.S0 + 34u, (ushort)c.V0);
      }
      else
      {
        a.WriteU16(c.S0 + 34u, (ushort)c.V0);
        c.V1 = a.ReadU16(c.A2 + 142u);
        // While bit 16384 is clear the counter counts up; on reaching 16 it is set to 16399 and
        // then counts down until it drops below 16384, when it resets to 0. Its low four bits
        // therefore run from 0 to 15 and back to 0.
        c.V0 = c.V1 & 16384u;
        if (c.V0 == 0u)
        {
          c.V0 = c.V1 - 1u;
        }
        else
        {
          c.V0 = c.V1 - 1u;
          a.WriteU16(c.A2 + 142u, (ushort)c.V0);
          c.V0 = a.ReadU16(c.A2 + 142u);
          c.V0 = (uint)(c.V0 < 16384u ? 1 : 0);
          if (c.V0 == 0u)
          {
            c.V0 = 1u;
            goto L0;
          }
          c.V0 = 1u;
          a.WriteU16(c.A2 + 142u, (ushort)0);
          goto L0;
        }
        c.V0 = c.V1 + 1u;
        a.WriteU16(c.A2 + 142u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.A2 + 142u);
        c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
        if (c.V0 != 0u)
        {
          c.V0 = 1u;
          goto L0;
        }
        c.V0 = 1u;
        c.V0 = 16399u;
        a.WriteU16(c.A2 + 142u, (ushort)c.V0);
      }
      // Every path into L0 carries V0 = 1, so the test below compares the mode in A1 with 1.
      c.V0 = 1u;
      L0:
      if (c.A1 == c.V0)
      {
        c.V0 = (uint)((int)c.A1 < 2 ? 1 : 0);
      }
      else
      {
        // Modes below 0 or above 2 return 0 without touching the shape. Mode 0 continues at L1
        // with V0 = 534, and mode 2 continues at L2.
        c.V0 = (uint)((int)c.A1 < 2 ? 1 : 0);
        if (c.V0 != 0u)
        {
          if (c.A1 == 0u)
          {
            c.V0 = 534u;
            goto L1;
          }
          c.V0 = 534u;
          c.V0 = 0u;
          goto L4;
        }
        c.V0 = 2u;
        if (c.A1 == c.V0)
        {
          c.A0 = c.S0;
          goto L2;
        }
        c.A0 = c.S0;
        c.V0 = 0u;
        goto L4;
        L1:
        a.WriteU16(c.S0 + 14u, (ushort)c.V0);
        c.V0 = a.ReadU8(c.A3);
        a.WriteU8(c.S0 + 36u, (byte)c.V0);
        a.WriteU8(c.S0 + 12u, (byte)c.V0);
        c.V0 = a.ReadU8(c.A3);
        c.V1 = a.ReadU8(c.A3 + 2u);
        c.V0 = c.V0 + c.V1;
        a.WriteU8(c.S0 + 48u, (byte)c.V0);
        a.WriteU8(c.S0 + 24u, (byte)c.V0);
        c.V0 = a.ReadU8(c.A3 + 1u);
        a.WriteU8(c.S0 + 25u, (byte)c.V0);
        a.WriteU8(c.S0 + 13u, (byte)c.V0);
        c.V0 = a.ReadU8(c.A3 + 1u);
        c.V1 = a.ReadU8(c.A3 + 4u);
        c.V0 = c.V0 + c.V1;
        a.WriteU8(c.S0 + 49u, (byte)c.V0);
        a.WriteU8(c.S0 + 37u, (byte)c.V0);
        // Mode 0 also sets the entity's byte at 132 to 128; mode 1 later scales by this byte.
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15764u);
        c.V0 = a.ReadU16(c.A0 + 36u);
        c.V1 = 10u;
        a.WriteU16(c.S0 + 50u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S0 + 38u, (ushort)c.V0);
        c.V0 = 128u;
        a.WriteU8(c.A0 + 132u, (byte)c.V0);
        goto L3;
      }
      // Mode 1 takes the absolute sine of the entity's angle at offset 130, multiplies it by the
      // entity's byte at 132, shifts right by 12, and writes the result to shape bytes 4 to 6.
      // With a sine of 2048 and a byte of 128 that is 262144 >> 12 = 64.
      c.V0 = 2147942400u;
      c.V0 = a.ReadU32(c.V0 - 15764u);
      c.A0 = (uint)(short)a.ReadU16(c.V0 + 130u);
      c.RA = 2149368480u;
      SoTN_main.rsin(c, m);
      c.A0 = 2147942400u;
      c.A0 = a.ReadU32(c.A0 - 15764u);
      c.V1 = a.ReadU8(c.A0 + 132u);
      if ((int)c.V0 < 0)
      {
        c.V0 = 0u - c.V0;
      }
      long b = (long)(int)c.V1 * (long)(int)c.V0;
      c.LO = (uint)b;
      c.HI = (uint)(b >> 32);
      c.V1 = a.ReadU16(c.A0 + 142u);
      c.V1 = c.V1 & 15u;
      c.V0 = c.LO;
      c.V0 = c.V0 >> 12;
      a.WriteU8(c.S0 + 6u, (byte)c.V0);
      a.WriteU8(c.S0 + 5u, (byte)c.V0);
      a.WriteU8(c.S0 + 4u, (byte)c.V0);
      // The word at offset 4, holding those three bytes plus byte 7 as it was, is copied to
      // offsets 16, 28 and 40.
      c.A0 = a.ReadU32(c.S0 + 4u);
      c.A1 = a.ReadU32(c.S0 + 4u);
      c.A2 = a.ReadU32(c.S0 + 4u);
      // The low four bits of the counter at offset 142 are added to 534, so this field cycles
      // through 534 to 549.
      c.V1 = c.V1 + 534u;
      a.WriteU16(c.S0 + 14u, (ushort)c.V1);
      a.WriteU32(c.S0 + 16u, c.A0);
      a.WriteU32(c.S0 + 28u, c.A1);
      a.WriteU32(c.S0 + 40u, c.A2);
      c.A0 = 2147942400u;
      c.A0 = a.ReadU32(c.A0 - 15764u);
      c.V0 = 55u;
      a.WriteU16(c.S0 + 50u, (ushort)c.V0);
      c.V0 = a.ReadU8(c.A0 + 132u);
      c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
      // The byte at 132 grows by 16 on each call while it is below 128; once it reaches 128 it
      // stays there.
      if (c.V0 != 0u)
      {
        c.V0 = a.ReadU8(c.A0 + 132u);
        c.V0 = c.V0 + 16u;
        a.WriteU8(c.A0 + 132u, (byte)c.V0);
      }
      c.V0 = 2147942400u;
      c.V0 = a.ReadU32(c.V0 - 15764u);
      c.A0 = (uint)(short)a.ReadU16(c.V0 + 130u);
      c.RA = 2149368652u;
      SoTN_main.rsin(c, m);
      // The sine times 4, shifted right by 12, is added to the vertical fields at 22 and 10. The
      // cosine times 2, shifted right by 12, is added to 32 and 8 and subtracted from 44 and 20.
      // Each trig call overwrites A0, so the entity pointer is reloaded from the global before
      // every call.
      c.V0 = c.V0 << 2;
      c.V0 = (uint)((int)c.V0 >> 12);
      c.V1 = a.ReadU16(c.S0 + 22u);
      c.A0 = 2147942400u;
      c.A0 = a.ReadU32(c.A0 - 15764u);
      c.V1 = c.V1 + c.V0;
      a.WriteU16(c.S0 + 22u, (ushort)c.V1);
      a.WriteU16(c.S0 + 10u, (ushort)c.V1);
      c.A0 = (uint)(short)a.ReadU16(c.A0 + 130u);
      c.RA = 2149368696u;
      SoTN_main.rcos(c, m);
      c.V0 = c.V0 << 1;
      c.V0 = (uint)((int)c.V0 >> 12);
      c.V1 = a.ReadU16(c.S0 + 32u);
      c.A0 = 2147942400u;
      c.A0 = a.ReadU32(c.A0 - 15764u);
      c.V1 = c.V1 + c.V0;
      a.WriteU16(c.S0 + 32u, (ushort)c.V1);
      a.WriteU16(c.S0 + 8u, (ushort)c.V1);
      c.A0 = (uint)(short)a.ReadU16(c.A0 + 130u);
      c.RA = 2149368740u;
      SoTN_main.rcos(c, m);
      c.V0 = c.V0 << 1;
      c.V1 = a.ReadU16(c.S0 + 44u);
      c.V0 = (uint)((int)c.V0 >> 12);
      c.V1 = c.V1 - c.V0;
      a.WriteU16(c.S0 + 44u, (ushort)c.V1);
      a.WriteU16(c.S0 + 20u, (ushort)c.V1);
      c.V1 = 2147942400u;
      c.V1 = a.ReadU32(c.V1 - 15764u);
      // The angle at 130 advances by 48 on each call, so the next call computes new offsets.
      c.V0 = a.ReadU16(c.V1 + 130u);
      c.V0 = c.V0 + 48u;
      a.WriteU16(c.V1 + 130u, (ushort)c.V0);
      goto L3;
      // Mode 2 calls TE3_PrimDecreaseBrightness with the shape in A0 and 7 in A1. When that call
      // returns 0, the shape's field at 50 is set to 8 and the routine returns 1.
      L2:
      c.A1 = 7u;
      c.RA = 2149368804u;
      TE3_PrimDecreaseBrightness(c, m);
      if (c.V0 != 0u)
      {
        c.V0 = 8u;
      }
      else
      {
        c.V0 = 8u;
        a.WriteU16(c.S0 + 50u, (ushort)c.V0);
        c.V0 = 1u;
        goto L4;
      }
      L3:
      c.V0 = 0u;
      L4:
      c.RA = a.ReadU32(c.SP + 20u);
      c.S0 = a.ReadU32(c.SP + 16u);
      c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Acts only when the low three bits of the same global word used by the drawing routine are
    /// all 0. It makes a dispatched call with A0 and A1 set to two addresses 6016 bytes apart, and
    /// a zero V0 means nothing is spawned. Otherwise the returned address is made entity type 43
    /// from the global entity, and it copies that entity's fields at offsets 30 and 20.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_VandalSwordTriggerDeath(CpuContext c, IMemory m)
    {
      PSMemory a = (PSMemory)m;
      c.V0 = 2147745792u;
      c.V0 = a.ReadU32(c.V0 - 14252u);
      c.SP = c.SP - 24u;
      a.WriteU32(c.SP + 20u, c.RA);
      c.V0 = c.V0 & 7u;
      if (c.V0 != 0u)
      {
        a.WriteU32(c.SP + 16u, c.S0);
      }
      else
      {
        a.WriteU32(c.SP + 16u, c.S0);
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 11512u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149368892u;
        Dispatcher.Call(c, m, 2149312360u);
        c.S0 = c.V0;
        if (c.S0 == 0u)
        {
          c.A0 = 43u;
        }
        else
        {
          c.A0 = 43u;
          c.A1 = 2147942400u;
          c.A1 = a.ReadU32(c.A1 - 15764u);
          c.A2 = c.S0;
          c.RA = 2149368920u;
          TE3_CreateEntityFromEntity(c, m);
          c.V0 = 2147942400u;
          c.V0 = a.ReadU32(c.V0 - 15764u);
          c.V1 = a.ReadU16(c.V0 + 30u);
          a.WriteU16(c.S0 + 30u, (ushort)c.V1);
          c.V0 = a.ReadU16(c.V0 + 20u);
          a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        }
      }
      c.RA = a.ReadU32(c.SP + 20u);
      c.S0 = a.ReadU32(c.SP + 16u);
      c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Moves the signed halfword at A0 toward the target in A1 by the step in A2, both read as
    /// signed 16-bit values. If the distance is below the step, it stores the target and returns 1;
    /// otherwise it moves by one step and returns 0. With value 100, target 90 and step 4 it stores
    /// 96, and with value 92 it stores 90 and returns 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_ApproachTarget(CpuContext c, IMemory m)
    {
      PSMemory a = (PSMemory)m;
      c.SP = c.SP - 16u;
      c.A3 = (uint)(short)a.ReadU16(c.A0);
      c.T1 = c.A1;
      c.A1 = c.A1 << 16;
      c.A1 = (uint)((int)c.A1 >> 16);
      c.V0 = c.A2 << 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      c.V1 = c.A3 - c.A1;
      if ((int)c.V1 < 0)
      {
        c.V1 = 0u - c.V1;
      }
      c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
      if (c.V1 == 0u)
      {
        c.T0 = c.A3;
      }
      else
      {
        c.T0 = c.A3;
        a.WriteU16(c.A0, (ushort)c.T1);
        c.V0 = 1u;
        goto L0;
      }
      // Only a value above the target is decreased here. The re-read below raises a value that is
      // below the target, and a value that was just decreased can no longer qualify, so at most
      // one step is applied.
      c.V0 = (uint)((int)c.A1 < (int)c.A3 ? 1 : 0);
      if (c.V0 == 0u)
      {
        c.V0 = c.T0 - c.A2;
      }
      else
      {
        c.V0 = c.T0 - c.A2;
        a.WriteU16(c.A0, (ushort)c.V0);
      }
      c.V0 = (uint)(short)a.ReadU16(c.A0);
      c.V1 = c.V0;
      c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
      if (c.V0 == 0u)
      {
        c.V0 = c.A2 + c.V1;
      }
      else
      {
        c.V0 = c.A2 + c.V1;
        a.WriteU16(c.A0, (ushort)c.V0);
      }
      c.V0 = 0u;
      L0:
      c.SP = c.SP + 16u;
    }
  }
}
