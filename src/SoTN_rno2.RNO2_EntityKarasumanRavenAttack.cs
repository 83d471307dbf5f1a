/*
 * Runs two per-call entity update routines over a CpuContext register file and PSMemory. Each
 * takes the entity address in A0, picks a state from the entity's u16 at +44, and reads and writes
 * fields at fixed offsets from that address. Both keep the entity address in a callee-saved
 * register (S1 or S3) so it survives the helper calls in between. Before each helper call, RA is
 * loaded with a return address, and the helper's result is read back from V0. The first routine
 * spawns child entities with ids 2 and 55 and destroys itself in several states; the second decays
 * a velocity pair and then speeds up the +12 field.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno2 {
    /// <summary>
    /// Advances one entity (address in A0) by one call; S1 holds that address for the whole body.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_EntityKarasumanRavenAttack(CpuContext c, IMemory m) {
      PSMemory a = (PSMemory)m;
      
      // Opens a 40-byte frame saving S0–S3 and RA; the block at L9 restores them in the same
      // slots.
      c.SP = c.SP - 40;
      a.WriteU32(c.SP + 20, c.S1);
      c.S1 = c.A0;
      a.WriteU32(c.SP + 32, c.RA);
      a.WriteU32(c.SP + 28, c.S3);
      a.WriteU32(c.SP + 24, c.S2);
      a.WriteU32(c.SP + 16, c.S0);
      c.V1 = a.ReadU16(c.S1 + 44u);
      // Any state of 12 or more returns at once without touching the entity.
      c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
      if (c.V0 == 0) {
          c.V0 = c.V1 << 2;
          goto L9;
      } else {
          c.V0 = c.V1 << 2;
          // Each state value selects a 4-byte entry in a memory table, and the entry's address
          // value picks a label; an entry matching no case is handed to the dispatcher.
          c.At = 2149253120;
          c.At = c.At + c.V0;
          c.V0 = a.ReadU32(c.At + 7892);
          switch (c.V0) {
              case 2149344108: goto L0;
              case 2149344268: goto L1;
              case 2149344408: goto L2;
              case 2149344516: goto L3;
              case 2149344556: goto L4;
              case 2149344836: goto L7;
              case 2149344880: goto L9;
              case 2149347748: goto L10;
              case 2149347796: goto L11;
              case 2149347832: goto L12;
              case 2149348152: goto L13;
              case 2149348392: goto L14;
          }
          ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
          return;
      }
      L0:
      c.A0 = 2149056512;
      c.A0 = c.A0 + 2368;
      c.RA = 2149344124;
      RNO2_InitializeEntity(c, m);
      c.V0 = a.ReadU16(c.S1 + 48u);
      // A nonzero +48 clears +60, sets the state to 8 and returns without setting a velocity.
      if (c.V0 == 0) {
          c.V0 = 8;
      } else {
          c.V0 = 8;
          a.WriteU16(c.S1 + 60u, (ushort)0);
          a.WriteU16(c.S1 + 44u, (ushort)c.V0);
          goto L9;
      }
      // Sets the top bit of the u32 at +52 before the launch angle is built.
      c.V0 = a.ReadU32(c.S1 + 52u);
      c.V1 = 2147483648;
      c.V0 = c.V0 | c.V1;
      a.WriteU32(c.S1 + 52u, c.V0);
      c.RA = 2149344172;
      Random_rno2(c, m);
      // Angle base is 256 + 16·(random & 31), from 256 to 752; +30 gets its negation.
      c.V0 = c.V0 & 31;
      c.V0 = c.V0 << 4;
      c.A0 = c.V0 + 256;
      c.S2 = c.A0;
      c.V1 = a.ReadU16(c.S1 + 20u);
      c.V0 = 0u - c.A0;
      // With +20 equal to zero the angle is mirrored to 2048 − base, so base 256 gives 1792;
      // otherwise the base is used as is.
      if (c.V1 != 0) {
          a.WriteU16(c.S1 + 30u, (ushort)c.V0);
      } else {
          a.WriteU16(c.S1 + 30u, (ushort)c.V0);
          c.V0 = 2048;
          c.S2 = c.V0 - c.A0;
      }
      c.S0 = c.S2 << 16;
      c.S0 = (uint)((int)c.S0 >> 16);
      c.A0 = c.S0;
      c.RA = 2149344228;
      SoTN_main.rcos(c, m);
      c.A0 = c.S0;
      // The shifts multiply the cosine by 56 (8·7·V0) and store it in +8; the sine is scaled the
      // same way into +12.
      c.V1 = c.V0 << 3;
      c.V1 = c.V1 - c.V0;
      c.V1 = c.V1 << 3;
      a.WriteU32(c.S1 + 8u, c.V1);
      c.RA = 2149344252;
      SoTN_main.rsin(c, m);
      c.V1 = c.V0 << 3;
      c.V1 = c.V1 - c.V0;
      c.V1 = c.V1 << 3;
      a.WriteU32(c.S1 + 12u, c.V1);
      // Reached from the launch block by fall-through, so the first update runs on the launch call
      // itself.
      L1:
      c.RA = 2149344276;
      func_801BA4BC(c, m);
      c.A0 = 2149056512;
      c.A0 = c.A0 + 7564;
      c.A1 = c.S1;
      c.RA = 2149344292;
      RNO2_AnimateEntity(c, m);
      // If the global signed halfword is below the entity's +6, +12 is lowered by 2048.
      c.V0 = 2147942400;
      c.V0 = (uint)(short)a.ReadU16(c.V0 + 13278);
      c.V1 = (uint)(short)a.ReadU16(c.S1 + 6u);
      c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
      if (c.V0 != 0) {
          c.V0 = a.ReadU32(c.S1 + 12u);
          c.V0 = c.V0 - 2048;
          a.WriteU32(c.S1 + 12u, c.V0);
      }
      c.V0 = a.ReadU32(c.S1 + 52u);
      // Only when bit 0x100 of +52 is set does this state spawn and then end the entity.
      c.V0 = c.V0 & 256;
      if (c.V0 == 0) {
          goto L9;
      }
      c.A0 = 2148007936;
      c.A0 = c.A0 - 10152;
      c.A1 = c.A0 + 6016;
      c.RA = 2149344372;
      RNO2_AllocEntity(c, m);
      c.S3 = c.V0;
      // On failed allocation the entity is destroyed without spawning; the loaded 2 goes unused.
      if (c.S3 == 0) {
          c.A0 = 2;
          goto L8;
      }
      c.A0 = 2;
      c.A1 = c.S1;
      c.A2 = c.S3;
      c.RA = 2149344396;
      RNO2_CreateEntityFromEntity(c, m);
      // The child, created with id 2, gets +48 = 1 before this entity destroys itself.
      c.V0 = 1;
      a.WriteU16(c.S3 + 48u, (ushort)c.V0);
      goto L8;
      L2:
      c.V0 = 33119;
      a.WriteU16(c.S1 + 22u, (ushort)c.V0);
      c.V0 = 8;
      a.WriteU8(c.S1 + 25u, (byte)c.V0);
      c.V0 = 80;
      a.WriteU8(c.S1 + 108u, (byte)0);
      a.WriteU8(c.S1 + 24u, (byte)c.V0);
      c.RA = 2149344440;
      Random_rno2(c, m);
      // The low 12 bits of the random value, shifted left by 4 and sign-extended, give the angle;
      // bit 11 becomes its sign.
      c.S0 = c.V0 << 20;
      c.S0 = (uint)((int)c.S0 >> 16);
      c.A0 = c.S0;
      c.RA = 2149344456;
      SoTN_main.rcos(c, m);
      c.A0 = c.S0;
      // Multiplying the cosine by 128 and shifting right by 12 divides it by 32, so a full 4096
      // result moves +2 by 128.
      c.V0 = c.V0 << 7;
      c.V1 = a.ReadU16(c.S1 + 2u);
      c.V0 = (uint)((int)c.V0 >> 12);
      c.V1 = c.V1 + c.V0;
      a.WriteU16(c.S1 + 2u, (ushort)c.V1);
      c.RA = 2149344484;
      SoTN_main.rsin(c, m);
      c.V0 = c.V0 << 7;
      c.V0 = (uint)((int)c.V0 >> 12);
      c.A0 = a.ReadU16(c.S1 + 44u);
      c.V1 = a.ReadU16(c.S1 + 6u);
      c.A0 = c.A0 + 1;
      c.V1 = c.V1 + c.V0;
      a.WriteU16(c.S1 + 6u, (ushort)c.V1);
      a.WriteU16(c.S1 + 44u, (ushort)c.A0);
      // Raises the byte at +108 by 2 per call while it is below 32; starting from 0 that takes 16
      // calls, and the 17th advances the state.
      L3:
      c.V0 = a.ReadU8(c.S1 + 108u);
      c.V0 = (uint)(c.V0 < 32 ? 1 : 0);
      if (c.V0 == 0) {
          goto L6;
      }
      c.V0 = a.ReadU8(c.S1 + 108u);
      c.V0 = c.V0 + 2;
      a.WriteU8(c.S1 + 108u, (byte)c.V0);
      goto L9;
      L4:
      c.S3 = a.ReadU32(c.S1 + 156u);
      c.V1 = a.ReadU16(c.S3 + 38u);
      c.V0 = 47;
      if (c.V1 != c.V0) {
          c.A0 = c.S1;
          goto L8;
      }
      c.A0 = c.S1;
      c.A1 = c.S3;
      c.RA = 2149344588;
      RNO2_GetAngleBetweenEntities(c, m);
      c.A0 = 64;
      c.V0 = c.V0 << 16;
      c.A1 = (uint)(short)a.ReadU16(c.S1 + 160u);
      c.A2 = (uint)((int)c.V0 >> 16);
      c.RA = 2149344608;
      // Turns the heading at +160 toward the angle to S3 by at most 64 per call.
      RNO2_GetNormalizedAngle(c, m);
      c.S0 = c.V0;
      c.S2 = c.S0;
      c.S0 = c.S0 << 16;
      c.S0 = (uint)((int)c.S0 >> 16);
      c.A0 = c.S0;
      c.RA = 2149344632;
      SoTN_main.rcos(c, m);
      c.A0 = c.S0;
      // Speed is cosine and sine times 64; +20 becomes 1 when the new +8 is positive, else 0.
      c.V0 = c.V0 << 6;
      a.WriteU32(c.S1 + 8u, c.V0);
      c.RA = 2149344648;
      SoTN_main.rsin(c, m);
      c.V1 = a.ReadU32(c.S1 + 8u);
      c.V0 = c.V0 << 6;
      a.WriteU32(c.S1 + 12u, c.V0);
      if ((int)c.V1 <= 0) {
          a.WriteU16(c.S1 + 160u, (ushort)c.S2);
      } else {
          a.WriteU16(c.S1 + 160u, (ushort)c.S2);
          c.V0 = 1;
          a.WriteU16(c.S1 + 20u, (ushort)c.V0);
          goto L5;
      }
      a.WriteU16(c.S1 + 20u, (ushort)0);
      L5:
      c.RA = 2149344692;
      func_801BA4BC(c, m);
      c.A0 = 2149056512;
      c.A0 = c.A0 + 7564;
      c.A1 = c.S1;
      c.RA = 2149344708;
      RNO2_AnimateEntity(c, m);
      c.V0 = (uint)(short)a.ReadU16(c.S3 + 2u);
      c.V1 = (uint)(short)a.ReadU16(c.S1 + 2u);
      c.V0 = c.V0 - c.V1;
      // Squares dx and dy between S3 and this entity at +2 and +6; only the low words are summed
      // for the root.
      long RECOMP_temp1 = (long)(int)c.V0 * (long)(int)c.V0;
      c.LO = (uint)(RECOMP_temp1);
      c.HI = (uint)(RECOMP_temp1 >> 32);
      c.V0 = (uint)(short)a.ReadU16(c.S3 + 6u);
      c.V1 = (uint)(short)a.ReadU16(c.S1 + 6u);
      c.A1 = c.LO;
      c.V0 = c.V0 - c.V1;
      long RECOMP_temp2 = (long)(int)c.V0 * (long)(int)c.V0;
      c.LO = (uint)(RECOMP_temp2);
      c.HI = (uint)(RECOMP_temp2 >> 32);
      c.A0 = c.LO;
      c.A0 = c.A1 + c.A0;
      c.RA = 2149344764;
      SoTN_main.SquareRoot0(c, m);
      c.V1 = c.V0;
      // Negative results get a bias of 3 so the divide by 4 truncates toward zero; a distance of
      // 40 stores 10 in +108.
      if ((int)c.V1 >= 0) {
          c.V0 = (uint)((int)c.V0 >> 2);
      } else {
          c.V0 = (uint)((int)c.V0 >> 2);
          c.V0 = c.V1 + 3;
          c.V0 = (uint)((int)c.V0 >> 2);
      }
      a.WriteU8(c.S1 + 108u, (byte)c.V0);
      // Under 16 units away the entity is destroyed; otherwise it stays in this state while S3's
      // byte at +134 is nonzero.
      c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
      if (c.V0 != 0) {
          goto L8;
      }
      c.V0 = a.ReadU8(c.S3 + 134u);
      if (c.V0 != 0) {
          goto L9;
      }
      L6:
      c.V0 = a.ReadU16(c.S1 + 44u);
      c.V0 = c.V0 + 1;
      a.WriteU16(c.S1 + 44u, (ushort)c.V0);
      goto L9;
      L7:
      c.V0 = a.ReadU8(c.S1 + 108u);
      // Adding 248 to a byte is subtracting 8; from 32 it goes 24, 16, 8, 0, and the next call
      // wraps to 248 (at least 241) and destroys the entity.
      c.V0 = c.V0 + 248;
      a.WriteU8(c.S1 + 108u, (byte)c.V0);
      c.V0 = a.ReadU8(c.S1 + 108u);
      c.V0 = (uint)(c.V0 < 241 ? 1 : 0);
      if (c.V0 != 0) {
          goto L9;
      }
      L8:
      c.A0 = c.S1;
      c.RA = 2149344880;
      DestroyEntity_rno2(c, m);
      L9:
      c.RA = a.ReadU32(c.SP + 32u);
      c.S3 = a.ReadU32(c.SP + 28u);
      c.S2 = a.ReadU32(c.SP + 24u);
      c.S1 = a.ReadU32(c.SP + 20u);
      c.S0 = a.ReadU32(c.SP + 16u);
      c.SP = c.SP + 40;
      return;
      L10:
      c.A0 = 2149056512;
      c.A0 = c.A0 + 2416;
      c.RA = 2149347764;
      RNO2_InitializeEntity(c, m);
      c.A0 = 2;
      c.V0 = 1;
      a.WriteU16(c.S1 + 16u, (ushort)c.V0);
      c.V0 = 4;
      a.WriteU16(c.S1 + 18u, (ushort)c.V0);
      c.RA = 2149347788;
      func_801BAD48(c, m);
      // Paths from here on end by calling func_801C7828 instead of running the restore block at
      // L9.
      func_801C7828(c, m);
      return;
      L11:
      c.A0 = 2149056512;
      c.A0 = c.A0 + 7728;
      c.RA = 2149347812;
      RNO2_UnkCollisionFunc3(c, m);
      // Bit 0 of the collision helper's result jumps to L15, which calls func_801BAD48 with 1.
      c.V0 = c.V0 & 1;
      if (c.V0 != 0) {
          goto L15;
      }
      func_801C7828(c, m);
      return;
      L12:
      c.V0 = a.ReadU16(c.S1 + 46u);
      // On the first call (+46 still zero) the u16 timer at +128 is set to 128 and +46 is marked.
      if (c.V0 != 0) {
          c.V1 = 128;
      } else {
          c.V1 = 128;
          c.V0 = a.ReadU16(c.S1 + 46u);
          a.WriteU16(c.S1 + 128u, (ushort)c.V1);
          c.V0 = c.V0 + 1;
          a.WriteU16(c.S1 + 46u, (ushort)c.V0);
      }
      c.A0 = 2149056512;
      c.A0 = c.A0 + 7752;
      c.A1 = c.S1;
      c.RA = 2149347880;
      RNO2_AnimateEntity(c, m);
      c.A0 = 2149056512;
      c.A0 = c.A0 + 7744;
      c.RA = 2149347896;
      ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149296016);
      c.V0 = a.ReadU16(c.S1 + 20u);
      // +8 is 24576 when +20 is nonzero, else −24576.
      if (c.V0 != 0) {
          c.V0 = 24576;
      } else {
          c.V0 = 24576;
          c.V0 = 4294942720;
      }
      a.WriteU32(c.S1 + 8u, c.V0);
      c.V0 = a.ReadU16(c.S1 + 128u);
      // Each call lowers +128; when its low 16 bits reach zero it resets to 128 and +20 flips, so
      // direction changes every 128 calls.
      c.V0 = c.V0 - 1;
      a.WriteU16(c.S1 + 128u, (ushort)c.V0);
      c.V0 = c.V0 << 16;
      if (c.V0 != 0) {
          c.V1 = 128;
      } else {
          c.V1 = 128;
          c.V0 = a.ReadU16(c.S1 + 20u);
          a.WriteU16(c.S1 + 128u, (ushort)c.V1);
          c.V0 = c.V0 ^ 1;
          a.WriteU16(c.S1 + 20u, (ushort)c.V0);
      }
      c.RA = 2149347972;
      Random_rno2(c, m);
      // With random & 63 equal to zero, a child with id 55 is spawned 16 units ahead along +20 and
      // 12 down on +6.
      c.V0 = c.V0 & 63;
      if (c.V0 == 0) {
          c.A0 = 2148007936;
          c.A0 = c.A0 - 10152;
          c.A1 = c.A0 + 6016;
          c.RA = 2149348000;
          RNO2_AllocEntity(c, m);
          c.S0 = c.V0;
          if (c.S0 == 0) {
              c.A0 = 55;
          } else {
              c.A0 = 55;
              c.A1 = c.S1;
              c.A2 = c.S0;
              c.RA = 2149348024;
              RNO2_CreateEntityFromEntity(c, m);
              c.V0 = a.ReadU16(c.S1 + 20u);
              if (c.V0 != 0) {
                  c.V0 = a.ReadU16(c.S0 + 2u);
                  c.V0 = c.V0 + 16;
              } else {
                  c.V0 = a.ReadU16(c.S0 + 2u);
                  c.V0 = c.V0 - 16;
              }
              a.WriteU16(c.S0 + 2u, (ushort)c.V0);
              c.V0 = a.ReadU16(c.S0 + 6u);
              c.V0 = c.V0 + 12;
              a.WriteU16(c.S0 + 6u, (ushort)c.V0);
          }
      }
      c.RA = 2149348092;
      RNO2_GetSideToPlayer(c, m);
      c.V1 = 2147942400;
      c.V1 = a.ReadU16(c.V1 + 13292u);
      c.S0 = c.V0 & 1;
      // Only when bit 0 of the player-side result equals the global halfword, and the player is
      // under 128 away in X, does +20 take the inverted side and func_801BAD48 get 3.
      if (c.V1 != c.S0) {
          func_801C7828(c, m);
          return;
      }
      c.RA = 2149348120;
      RNO2_GetDistanceToPlayerX(c, m);
      c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
      if (c.V0 == 0) {
          c.V0 = c.S0 ^ 1;
          func_801C7828(c, m);
          return;
      }
      c.V0 = c.S0 ^ 1;
      a.WriteU16(c.S1 + 20u, (ushort)c.V0);
      c.A0 = 3;
      c.RA = 2149348144;
      func_801BAD48(c, m);
      func_801C7828(c, m);
      return;
      L13:
      c.A0 = 2149056512;
      c.A0 = c.A0 + 7896;
      c.A1 = c.S1;
      c.RA = 2149348168;
      RNO2_AnimateEntity(c, m);
      // A zero result from the animation call turns +20 to face the player.
      if (c.V0 == 0) {
          c.RA = 2149348184;
          RNO2_GetSideToPlayer(c, m);
          c.V0 = c.V0 & 1;
          c.V0 = c.V0 ^ 1;
          a.WriteU16(c.S1 + 20u, (ushort)c.V0);
      }
      c.A0 = 2149056512;
      c.A0 = c.A0 + 7744;
      c.RA = 2149348212;
      ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149296016);
      c.V0 = a.ReadU16(c.S1 + 20u);
      // +8 is 49152 when +20 is nonzero, else 0xFFFF4000, which is −49152.
      if (c.V0 != 0) {
          c.V0 = 49152;
      } else {
          c.V0 = 49152;
          c.V0 = 4294901760;
          c.V0 = c.V0 | 16384;
      }
      a.WriteU32(c.S1 + 8u, c.V0);
      c.RA = 2149348244;
      Random_rno2(c, m);
      c.V0 = c.V0 & 63;
      if (c.V0 == 0) {
          // Same 1-in-64 spawn as above, offset 18 instead of 16.
          c.A0 = 2148007936;
          c.A0 = c.A0 - 10152;
          c.A1 = c.A0 + 6016;
          c.RA = 2149348272;
          RNO2_AllocEntity(c, m);
          c.S0 = c.V0;
          if (c.S0 == 0) {
              c.A0 = 55;
          } else {
              c.A0 = 55;
              c.A1 = c.S1;
              c.A2 = c.S0;
              c.RA = 2149348296;
              RNO2_CreateEntityFromEntity(c, m);
              c.V0 = a.ReadU16(c.S1 + 20u);
              if (c.V0 != 0) {
                  c.V0 = a.ReadU16(c.S0 + 2u);
                  c.V0 = c.V0 + 18;
              } else {
                  c.V0 = a.ReadU16(c.S0 + 2u);
                  c.V0 = c.V0 - 18;
              }
              a.WriteU16(c.S0 + 2u, (ushort)c.V0);
              c.V0 = a.ReadU16(c.S0 + 6u);
              c.V0 = c.V0 + 12;
              a.WriteU16(c.S0 + 6u, (ushort)c.V0);
          }
      }
      c.RA = 2149348364;
      RNO2_GetDistanceToPlayerX(c, m);
      // Within 40 units of the player in X, func_801BAD48 is called with 4.
      c.V0 = (uint)((int)c.V0 < 40 ? 1 : 0);
      if (c.V0 == 0) {
          func_801C7828(c, m);
          return;
      }
      c.A0 = 4;
      c.RA = 2149348384;
      func_801BAD48(c, m);
      func_801C7828(c, m);
      return;
      L14:
      c.A0 = 2149056512;
      c.A0 = c.A0 + 7768;
      c.A1 = c.S1;
      c.RA = 2149348408;
      RNO2_AnimateEntity(c, m);
      c.S0 = c.V0;
      // Bit 0x80 of the animation result with +80 equal to 10 plays sound 1547.
      c.V0 = c.S0 & 128;
      if (c.V0 == 0) {
          c.V0 = 10;
      } else {
          c.V0 = 10;
          c.V1 = a.ReadU16(c.S1 + 80u);
          if (c.V1 == c.V0) {
              c.A0 = 1547;
              c.RA = 2149348448;
              RNO2_PlaySfxPositional(c, m);
          }
      }
      // A zero animation result falls into L15; any other value just ends the call.
      if (c.S0 != 0) {
          func_801C7828(c, m);
          return;
      }
      L15:
      c.A0 = 1;
      c.RA = 2149348464;
      func_801BAD48(c, m);
      func_801C7828(c, m);
    }

    /// <summary>
    /// Advances one entity (address in A0) by one call; S3 holds that address throughout.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_EntityKarasumanFeather(CpuContext c, IMemory m) {
      PSMemory a = (PSMemory)m;
      
      c.SP = c.SP - 40;
      a.WriteU32(c.SP + 28, c.S3);
      c.S3 = c.A0;
      a.WriteU32(c.SP + 32, c.RA);
      a.WriteU32(c.SP + 24, c.S2);
      a.WriteU32(c.SP + 20, c.S1);
      a.WriteU32(c.SP + 16, c.S0);
      c.V1 = a.ReadU16(c.S3 + 44u);
      c.V0 = 1;
      if (c.V1 != c.V0) {
          // State 0 runs setup and then the decay update, state 1 runs only the update, state 2
          // runs L0, and any other state does nothing.
          c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
          if (c.V0 != 0) {
              if (c.V1 != 0) {
                  goto L1;
              }
          } else {
              c.V0 = 2;
              if (c.V1 != c.V0) {
                  goto L1;
              }
              goto L0;
          }
          c.A0 = 2149056512;
          c.A0 = c.A0 + 2380;
          c.RA = 2149345020;
          RNO2_InitializeEntity(c, m);
          // Sets +86 to 63 and +25 to 4; +20 gets a random 0 or 1.
          c.V0 = 63;
          a.WriteU16(c.S3 + 86u, (ushort)c.V0);
          c.V0 = 4;
          a.WriteU8(c.S3 + 25u, (byte)c.V0);
          c.RA = 2149345040;
          Random_rno2(c, m);
          c.V0 = c.V0 & 1;
          a.WriteU16(c.S3 + 20u, (ushort)c.V0);
          c.RA = 2149345052;
          Random_rno2(c, m);
          // S2 is a speed from 16 to 47, and the angle S0 is random·6 + 2304, so a random value of
          // 10 gives 2364.
          c.S2 = c.V0 & 31;
          c.S2 = c.S2 + 16;
          c.RA = 2149345064;
          Random_rno2(c, m);
          c.S0 = c.V0 << 1;
          c.S0 = c.S0 + c.V0;
          c.S0 = c.S0 << 1;
          c.S0 = c.S0 + 2304;
          c.S1 = c.S0 << 16;
          c.S1 = (uint)((int)c.S1 >> 16);
          c.A0 = c.S1;
          c.RA = 2149345096;
          SoTN_main.rcos(c, m);
          // +8 and +12 get the cosine and sine times the speed, +30 gets the angle and +128 gets
          // 64.
          long RECOMP_temp1 = (long)(int)c.S2 * (long)(int)c.V0;
          c.LO = (uint)(RECOMP_temp1);
          c.HI = (uint)(RECOMP_temp1 >> 32);
          c.A0 = c.S1;
          c.V0 = c.LO;
          a.WriteU32(c.S3 + 8u, c.V0);
          c.RA = 2149345116;
          SoTN_main.rsin(c, m);
          long RECOMP_temp2 = (long)(int)c.S2 * (long)(int)c.V0;
          c.LO = (uint)(RECOMP_temp2);
          c.HI = (uint)(RECOMP_temp2 >> 32);
          c.V0 = 64;
          a.WriteU16(c.S3 + 128u, (ushort)c.V0);
          c.V0 = a.ReadU32(c.S3 + 8u);
          c.V1 = a.ReadU32(c.S3);
          a.WriteU16(c.S3 + 30u, (ushort)c.S0);
          // The u32s at +0 and +4 are moved by 16 times the new +8 and +12 at once.
          c.V0 = c.V0 << 4;
          c.V0 = c.V0 + c.V1;
          a.WriteU32(c.S3, c.V0);
          c.V0 = c.LO;
          a.WriteU32(c.S3 + 12u, c.V0);
          c.V0 = a.ReadU32(c.S3 + 12u);
          c.V1 = a.ReadU32(c.S3 + 4u);
          c.V0 = c.V0 << 4;
          c.V0 = c.V0 + c.V1;
          a.WriteU32(c.S3 + 4u, c.V0);
      }
      c.RA = 2149345188;
      func_801BA4BC(c, m);
      // Each velocity loses a sixteenth of itself, truncated toward zero through the +15 bias, so
      // 1000 becomes 938 and −1000 becomes −938.
      c.V1 = a.ReadU32(c.S3 + 8u);
      if ((int)c.V1 >= 0) {
          c.V0 = c.V1;
      } else {
          c.V0 = c.V1;
          c.V0 = c.V1 + 15;
      }
      c.V0 = (uint)((int)c.V0 >> 4);
      c.A0 = a.ReadU32(c.S3 + 12u);
      c.V0 = c.V1 - c.V0;
      a.WriteU32(c.S3 + 8u, c.V0);
      if ((int)c.A0 >= 0) {
          c.V0 = c.A0;
      } else {
          c.V0 = c.A0;
          c.V0 = c.A0 + 15;
      }
      c.V0 = (uint)((int)c.V0 >> 4);
      c.V0 = c.A0 - c.V0;
      a.WriteU32(c.S3 + 12u, c.V0);
      // +30 grows by 64 per call; after 64 calls +128 reaches zero, +8 is cleared and the state
      // advances to 2.
      c.V0 = a.ReadU16(c.S3 + 30u);
      c.V1 = a.ReadU16(c.S3 + 128u);
      c.V0 = c.V0 + 64;
      c.V1 = c.V1 - 1;
      a.WriteU16(c.S3 + 128u, (ushort)c.V1);
      c.V1 = c.V1 << 16;
      if (c.V1 != 0) {
          a.WriteU16(c.S3 + 30u, (ushort)c.V0);
          goto L1;
      }
      a.WriteU16(c.S3 + 30u, (ushort)c.V0);
      c.V0 = a.ReadU16(c.S3 + 44u);
      a.WriteU32(c.S3 + 8u, 0);
      c.V0 = c.V0 + 1;
      a.WriteU16(c.S3 + 44u, (ushort)c.V0);
      goto L1;
      L0:
      c.RA = 2149345308;
      func_801BA4BC(c, m);
      // The limit is 0x17FFF (98303); while +12 is at or below it, +12 grows by 2048, so from 0 it
      // stops after 48 calls at 98304.
      c.V1 = 65536;
      c.V1 = c.V1 | 32767;
      c.V0 = a.ReadU16(c.S3 + 30u);
      c.A0 = a.ReadU32(c.S3 + 12u);
      c.V0 = c.V0 + 32;
      c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
      if (c.V1 != 0) {
          a.WriteU16(c.S3 + 30u, (ushort)c.V0);
      } else {
          a.WriteU16(c.S3 + 30u, (ushort)c.V0);
          c.V0 = c.A0 + 2048;
          a.WriteU32(c.S3 + 12u, c.V0);
      }
      L1:
      c.RA = a.ReadU32(c.SP + 32u);
      c.S3 = a.ReadU32(c.SP + 28u);
      c.S2 = a.ReadU32(c.SP + 24u);
      c.S1 = a.ReadU32(c.SP + 20u);
      c.S0 = a.ReadU32(c.SP + 16u);
      c.SP = c.SP + 40;
    }
}
