/*
 * Runs a particle-style entity and several shared entity helpers. On its first call the entity
 * routine reserves a block index through a function pointer and seeds 12 particle records in a
 * 52-byte-stride table. On later calls it counts down a lifetime, may move an entity by its
 * velocity, and steps every particle with fixed-point velocity integration; when the countdown
 * ends, TE4_DestroyEntity hands the block index back and clears the 188-byte entity. The other
 * routines clear runs of entity slots, set a bit in a respawn bit array, step byte-pair animation
 * tables, and compare the entity held in the pointer word at 0x8007_0000 - 15764 with the entity
 * in slot 0 of the table at 0x8007_0000 + 11912.
 */
namespace Recompiled;

using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using System.Numerics;
using System.Collections.Concurrent;

public static partial class SoTN_te4 {
/// <summary>
/// S1 holds the entity for the whole call, and the halfword step at +44 selects the work: 0 runs
/// setup, 1 runs the per-frame update, and any other value only restores the registers saved in the
/// 40-byte frame at bb4.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE4_EntityEnemyBlood(CpuContext c, IMemory m) {
  var mem = m as PSMemory;
  c.SP -= 40;
  mem.WriteU32(c.SP + 20, c.S1);
  c.S1 = c.A0;
  mem.WriteU32(c.SP + 36, c.RA);
  mem.WriteU32(c.SP + 32, c.S4);
  mem.WriteU32(c.SP + 28, c.S3);
  mem.WriteU32(c.SP + 24, c.S2);
  mem.WriteU32(c.SP + 16 + 0, c.S0);
    c.V1 = mem.ReadU16(c.S1+44);
    if (c.V1 == 0) {
      c.V0 = 1U;
    }
    else {
      c.V0 = 1U;
      if (c.V1 != c.V0) goto bb4;
      goto bb1;
    }
    // Setup calls the function pointer stored at 0x8004_0000 - 0x3924 with arguments 17 and 12 and
    // sign-extends the low 16 bits of its result into a block index; -1 sends the entity straight
    // to destruction at bb2.
    c.A0 = 17;
    c.V0 = (uint)0x8004_0000;
    c.V0 = mem.ReadU32(c.V0 - 0x3924);
    c.A1 = 0xc;
    c.RA = (uint)0x801c2364;
    Dispatcher.Call(c, m, c.V0);
    c.V0 <<= 16;
    c.S2 = (uint)((int)c.V0 >> 16);
    c.V0 = 0xffff_ffff;
    if (c.S2 == c.V0) goto bb2;
    c.A0 = (uint)0x8018_0000;
    c.A0 = (uint)((int)c.A0+2216);
    c.S3 = 0x300;
    c.RA = (uint)0x801c2388;
    SoTN_te4.TE4_InitializeEntity(c, m);
    // S2*3, <<2, +S2, <<2 computes S2*52, so S0 starts at the base plus 52 bytes per index; for
    // example, index 2 gives an offset of 104.
    c.A0 = (uint)0x8008_0000+27342;
    c.V0 = c.S2 << 1;
    c.V0 += c.S2;
    c.V0 <<= 2;
    c.V0 += c.S2;
    // The index kept at +100 is what TE4_DestroyEntity passes back and what the step-1 loop uses
    // to find the records again.
    mem.WriteU32(c.S1+100, c.S2);
    c.S2 = 0xc;
    c.V0 <<= 2;
    c.S0 = c.V0 + c.A0;
    // The halfword at +48 picks a direction: nonzero uses A0 = 3264 + S3 per record, and later
    // sets +8 to 0x14000 and +128 to -512; zero uses A0 = 2880 - S3 and sets +8 to -0x14000 and
    // +128 to +512.
    c.S4 = mem.ReadU16(c.S1+48);
    c.V0 = 1;
    // +60 = 1 enables the movement branch of step 1, and +124 = 48 is the lifetime countdown.
    // OR-ing 0x800000 into +52 is the flag that makes TE4_DestroyEntity return the block index.
    mem.WriteU16(c.S1+60, (ushort)c.V0);
    c.V0 = 0x30; //48
    mem.WriteU16(c.S1+124, (ushort)c.V0);
    c.V0 = 8;
    mem.WriteU8(c.S1+71, (byte)c.V0);
    c.V0 = 0xc0; //192
    mem.WriteU16(c.S1+36, (ushort)c.V0);
    c.V0 = mem.ReadU32(c.S1+52);
    c.V1 = 0x0080_0000;
    mem.WriteU16(c.S1+84, (ushort)0);
    mem.WriteU8(c.S1+70, (byte)0);
    c.V0 = c.V0 | c.V1;
    mem.WriteU32(c.S1+52, c.V0);
    while (true) {
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.RA = (uint)0x801c23f4;
      SoTN_te4.Random_te4(c, m);
      // Random & 7 minus 5 gives a jitter of -5..2 added to the entity's +2 halfword; for example,
      // 6 gives +1. The same is done for +6 into S0-40.
      c.V0 = c.V0 & 7;
      c.V1 = mem.ReadU16(c.S1+2);
      c.V0 = c.V0 - 5;
      c.V1 = c.V1 + c.V0;
      mem.WriteU16(c.S0-42, (ushort)c.V1);
      c.RA = (uint)0x801c240c;
      SoTN_te4.Random_te4(c, m);
      c.V1 = 4;
      c.V0 = c.V0 & 7;
      c.A0 = mem.ReadU16(c.S1+6);
      c.V0 = c.V0 - 5;
      // Zeroing the words at S0-34 and S0-30 clears the accumulators that the update loop adds
      // velocities into. Bytes S0-38 and S0-37 both start at 4.
      mem.WriteU32(c.S0-34, (uint)0);
      mem.WriteU32(c.S0-30, (uint)0);
      mem.WriteU8(c.S0-38, (byte)c.V1);
      mem.WriteU8(c.S0-37, (byte)c.V1);
      c.A0 = c.A0 + c.V0;
      if (c.S4 == 0) {
        mem.WriteU16(c.S0-40, (ushort)c.A0);
      }
      else {
        mem.WriteU16(c.S0-40, (ushort)c.A0);
        c.RA = (uint)0x801c2440;
        SoTN_te4.Random_te4(c, m);
        // S3 starts at 0x300 and drops by 64 per record, so the first record gets A0 = 4032 (or
        // 2112 on the zero path) and the twelfth gets 3328 (or 2816).
        c.A0 = c.S3 + 3264; //0xcc0
        goto bb3;
      }
      c.RA = (uint)0x801c2450;
      SoTN_te4.Random_te4(c, m);
      c.A0 = 2880; //0xb40;
      c.A0 -= c.S3;
      
      bb3:
      c.V0 = c.V0 & 0xf;
      c.V0 = c.V0 << 4;
      c.A1 = c.V0 + 384; //0x180;
      c.RA = (uint)0x801c2468;
      SoTN_te4.TE4_UnkEntityFunc0(c, m);
      c.V0 = mem.ReadU32(c.S1+8);
      mem.WriteU32(c.S0-26, c.V0);
      c.V0 = mem.ReadU32(c.S1+12);
      c.A0 = mem.ReadU32(c.S0-26);
      // Adding 63 before the arithmetic shift makes negative values truncate toward zero, so S0-10
      // = -(vx/64); for example, vx = -100 gives (-37)>>6 = -1 and stores 1.
      if ((int)c.A0 >= 0) {
        mem.WriteU32(c.S0-22, c.V0);
      }
      else {
        mem.WriteU32(c.S0-22, c.V0);
        c.A0 = c.A0 + 63; //0x3f;
      }
      // Taking the high word of the product with 0x2AAAAAAB, shifting it right by 3 and
      // subtracting the sign bit gives vy/48 truncated toward zero. S0-6 = 3072 - vy/48; for
      // example, vy = 4800 gives 800>>3 = 100, so 2972 is stored.
      c.V0 = 0x2aaa_0000;
      c.V1 = mem.ReadU32(c.S0-22);
      c.V0 = c.V0 | 0xaaab;
      //mult1
      long res = (long)(int)c.V1 * (int)c.V0;
      c.LO = (uint)res;
      c.HI = (uint)(res>>32);
      c.S3 = c.S3 - 64; //0x40;
      c.S2 = c.S2 - 1;
      c.V0 = (uint)((int)c.A0 >> 6);
      c.V0 = 0 - c.V0;
      c.V1 = (uint)((int)c.V1 >> 31);
      mem.WriteU32(c.S0-10, c.V0);
      c.V0 = c.HI;
      c.V0 = (uint)((int)c.V0 >> 3);
      c.V0 = c.V0 - c.V1;
      c.V0 = 0 - c.V0;
      c.V0 = c.V0 + 3072; //0xc00;
      mem.WriteU32(c.S0-6, c.V0);
      c.RA = (uint)0x801c24d0;
      SoTN_te4.Random_te4(c, m);
      c.V0 = c.V0 & 7;
      c.V0 = c.V0 + 7;
      // The timer at S0-18 and its reload value at S0-16 both get the same value in 7..14.
      mem.WriteU16(c.S0-16, (ushort)c.V0);
      mem.WriteU16(c.S0-18, (ushort)c.V0);
      c.V0 = 0x80;
      mem.WriteU8(c.S0-46, (byte)c.V0);
      c.V0 = 0x10;
      mem.WriteU8(c.S0-44, (byte)c.V0);
      mem.WriteU8(c.S0-45, (byte)0);
      c.V1 = mem.ReadU16(c.S1+36);
      c.V0 = 2;
      // The halfword 2 at S0+0 and the bytes at S0-46..-44 are set only here; the step-1 loop
      // below does not read them.
      mem.WriteU16(c.S0+0, (ushort)c.V0);
      // S2 counts down from 12, so exactly 12 records are seeded before the loop ends.
      if (c.S2 == 0) {
        mem.WriteU16(c.S0-12, (ushort)c.V1);
        break;
      }
      else {
        mem.WriteU16(c.S0-12, (ushort)c.V1);
        c.S0 = c.S0 + 52; //0x34;
      }
    }
    if (c.S4 == 0) {
      c.V0 = (uint)0x10000;
    }
    else {
      c.V0 = (uint)0x10000;
      c.V0 = c.V0 | 0x4000;
      mem.WriteU32(c.S1+8, c.V0);
      c.V0 = (uint)4294966784;
      goto bb10;
    }
    c.V0 = (uint)0xfffe0000;
    c.V0 = c.V0 | 0xc000;
    mem.WriteU32(c.S1+8, c.V0);
    c.V0 = 0x200;
    bb10:;
    // +128 has the opposite sign to +8, so each movement update shrinks +8 by 512 in magnitude.
    // Setup then returns without running the step-1 work.
    mem.WriteU32(c.S1+128, c.V0);
    mem.WriteU32(c.S1+12, 0);
    goto bb4;
    
    bb1:;
    // Step 1: the +124 countdown reaching 0 destroys the entity, which happens on the 48th update
    // after setup.
    c.V0 = mem.ReadU16(c.S1+124);
    c.V0 = c.V0 - 1;
    mem.WriteU16(c.S1+124, (ushort)c.V0);
    c.V0 = c.V0 & 0xffff;
    if (c.V0 != 0) goto bb5;
    
    bb2:;
    c.A0 = c.S1;
    c.RA = (uint)0x801c2568;
    SoTN_te4.TE4_DestroyEntity(c, m);
    goto bb4;
    
    bb5:;
    // Movement runs only while +60 is set and bit 0x2000000 of the word at 0x8007_0000 + 10720 is
    // set. A clear bit falls to bb6/bb8, which clears +60 so later updates skip this branch.
    c.V0 = mem.ReadU16(c.S1+60);
    if (c.V0 == 0) {
      c.V1 = 0x200_0000;
    }
    else {
      c.V1 = 0x200_0000;
      c.V0 = (uint)0x8007_0000;
      c.V0 = mem.ReadU32(c.V0+10720);
      c.V0 = c.V0 & c.V1;
      if (c.V0 == 0) {
        goto bb6;
      }
      else {
        c.A0 = c.S1;
        c.V0 = mem.ReadU32(c.S1+8);
        c.V1 = mem.ReadU32(c.S1+128);
        c.S0 = mem.ReadU16(c.S1+2);
        // For example, +8 = 0x14000 plus +128 = -512 gives 0x13E00.
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S1+8, c.V0);
        c.RA = (uint)0x801c25b0;
        // func_801C2B70 ignores A0 and moves the entity held in the pointer word at 0x8007_0000 -
        // 15764. S0 keeps this entity's +2 from before the call so that the absolute 16-bit change
        // across the call can be taken.
        SoTN_te4.func_801C2B70(c, m);
        c.V0 = mem.ReadU16(c.S1+2);
        c.V1 = c.S0 - c.V0;
        c.V0 = c.V1 << 16;
        if ((int)c.V0 >= 0) {
          c.S0 = c.V1;
        }
        else {
          c.S0 = c.V1;
          c.S0 = 0 - c.V1;
        }
        c.V0 = mem.ReadU16(c.S1+124);
        // While +124 is at least 17, the change accumulates into +126, and bytes +70 = +126/2 and
        // +71 = +126/4 + 8 (for example, 20 gives 10 and 13). Below 17, +60 is cleared instead.
        c.V0 = (c.V0 < 0x11) ? 1U : 0;
        if (c.V0 == 0) {
          c.V0 = mem.ReadU16(c.S1+126);
          c.V0 = c.S0 + c.V0;
          mem.WriteU16(c.S1+126, (ushort)c.V0);
          c.V0 = mem.ReadU16(c.S1+126);
          c.V1 = mem.ReadU16(c.S1+126);
          c.V0 = c.V0 >> 1;
          c.V1 = c.V1 >> 2;
          c.V1 = c.V1 + 8;
          mem.WriteU8(c.S1+70, (byte)c.V0);
          mem.WriteU8(c.S1+71, (byte)c.V1);
        }
        else {
          mem.WriteU16(c.S1+60, (ushort)0);
        }
        // When byte +72 is zero, the update skips straight to the particles without clearing +60.
        c.V0 = mem.ReadU8(c.S1+72);
        if (c.V0 == 0) goto bb9;
        c.V1 = 0x8007_0000;
        c.V1 = c.V1 + 10794;
        c.V0 = mem.ReadU16(c.V1);
        // The first time the halfword at 0x8007_0000 + 10794 is zero, it is set to 1 and +10796 is
        // set to 8. Then the function pointer at 0x8004_0000 - 14496 is called with 60 and 4, and
        // a nonzero result doubles +10796 to 16.
        if (c.V0 == 0) {
          c.A0 = 0x3c; //60
          c.V0 = 1;
          mem.WriteU16(c.V1, (ushort)c.V0);
          c.V1 = 0x8004_0000;
          c.V1 = mem.ReadU32(c.V1-14496);
          c.V0 = 8;
          c.At = 0x8007_0000;
          mem.WriteU16(c.At + 10796, (ushort)c.V0);
          c.A1 = 4;
          c.RA = (uint)0x801c2660;
          Dispatcher.Call(c, m, c.V1);
          if (c.V0 != 0) {
            c.V0 = 0x8007_0000;
            c.V0 = mem.ReadU16(c.V0+10796);
            c.V0 = c.V0 << 1;
            c.At = 0x8007_0000;
            mem.WriteU16(c.At + 10796, (ushort)c.V0);
          }
        }
        else {
          c.A0 = 0x3c; //60
        }
        c.V1 = 0x8007_0000;
        c.V1 = c.V1 + 10724;
        // The word at 0x8007_0000 + 10724 is incremented on every pass through this branch,
        // whether or not the call above was made.
        c.V0 = mem.ReadU32(c.V1+0);
        c.V0 = c.V0 + 1;
        mem.WriteU32(c.V1+0, c.V0);
        goto bb8;
      }
    }
    
    bb6:;
    c.A0 = c.S1;
    bb8:;
    mem.WriteU16(c.S1+60, (ushort)0);
    
    bb9:;
    // A2 = 0x8008_0000 + 27324 + 52*index, which is 18 bytes below setup's S0. So A2+0 is the
    // timer, A2-24/-22 are the coordinates, A2-8/-4 the velocities, A2+8/+12 the per-step velocity
    // changes, and A2+2 the reload value.
    c.A0 = 0x8008_0000;
    c.A0 = c.A0 + 27324;
    c.V1 = mem.ReadU32(c.S1+100);
    c.S2 = 0xc;
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.A2 = c.V0 + c.A0;
    while (true) {
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      // The halfwords at A2-14 and A2-10 sit two bytes into the words at A2-16 and A2-12. Writing
      // the coordinates there, adding the velocities to the words, then reading the halfwords back
      // moves the coordinates while the rest of each word carries the remainder. Each velocity
      // gets its change added before it is applied.
      c.V0 = mem.ReadU16(c.A2-24);
      c.V1 = mem.ReadU16(c.A2-22);
      c.A0 = mem.ReadU32(c.A2+8);
      c.A1 = mem.ReadU32(c.A2+12);
      mem.WriteU16(c.A2-14, (ushort)c.V0);
      c.V0 = mem.ReadU32(c.A2-8);
      mem.WriteU16(c.A2-10, (ushort)c.V1);
      c.V1 = mem.ReadU32(c.A2-4);
      c.V0 = c.V0 + c.A0;
      mem.WriteU32(c.A2-8, (uint)c.V0);
      c.V0 = mem.ReadU32(c.A2-16);
      c.A0 = mem.ReadU32(c.A2-8);
      c.V1 = c.V1 + c.A1;
      mem.WriteU32(c.A2-4, (uint)c.V1);
      c.V1 = mem.ReadU32(c.A2-12);
      c.A1 = mem.ReadU32(c.A2-4);
      c.V0 = c.V0 + c.A0;
      mem.WriteU32(c.A2-16, (uint)c.V0);
      c.A0 = mem.ReadU16(c.A2-14);
      c.V0 = mem.ReadU16(c.A2+0);
      c.V1 = c.V1 + c.A1;
      mem.WriteU32(c.A2-12, (uint)c.V1);
      c.V1 = mem.ReadU16(c.A2-10);
      // Only the low 16 bits of the decremented timer decide whether the record expires on this
      // update.
      c.V0 = c.V0 - 1;
      mem.WriteU16(c.A2+0, (ushort)c.V0);
      c.V0 = c.V0 << 16;
      mem.WriteU16(c.A2-24, (ushort)c.A0);
      if (c.V0 != 0) {
        mem.WriteU16(c.A2-22, (ushort)c.V1);
        c.S2 = c.S2 - 1;
        if (c.S2 != 0) {
          c.A2 = c.A2 + 52; //0x34;
          continue;
        }
        else {
 break;
        }
      }
      else {
        mem.WriteU16(c.A2-22, (ushort)c.V1);
        // On expiry with byte A2-20 nonzero, A2-20 and A2-19 each drop by 1, and both coordinates
        // grow by 1 whenever A2-20 becomes even; for example, starting from 4 they grow on
        // reaching 2 and 0. The timer then reloads from A2+2.
        c.V0 = mem.ReadU8(c.A2-20);
        if (c.V0 != 0) {
          c.V0 = mem.ReadU8(c.A2-19);
          c.V1 = mem.ReadU8(c.A2-20);
          c.V0 = c.V0 - 1;
          c.V1 = c.V1 + 255; //0xff;
          mem.WriteU8(c.A2-20, (byte)c.V1);
          c.V1 = c.V1 & 1;
          if (c.V1 != 0) {
            mem.WriteU8(c.A2-19, (byte)c.V0);
          }
          else {
            mem.WriteU8(c.A2-19, (byte)c.V0);
            c.V0 = mem.ReadU16(c.A2-24);
            c.V1 = mem.ReadU16(c.A2-22);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 + 1;
            mem.WriteU16(c.A2-24, (ushort)c.V0);
            mem.WriteU16(c.A2-22, (ushort)c.V1);
          }
          c.V0 = mem.ReadU16(c.A2+2);
          mem.WriteU16(c.A2+0, (ushort)c.V0);
        }
        c.S2 = c.S2 - 1;
        if (c.S2 != 0) {
          c.A2 = c.A2 + 52; //0x34;
          continue;
        }
        else {
 break;
        }
      }
    }
    c.A2 = c.A2 + 52; //0x34;
    bb4:;
    c.RA = mem.ReadU32(c.SP + 36);
    c.S4 = mem.ReadU32(c.SP + 32);
    c.S3 = mem.ReadU32(c.SP + 28);
    c.S2 = mem.ReadU32(c.SP + 24);
    c.S1 = mem.ReadU32(c.SP + 20);
    c.S0 = mem.ReadU32(c.SP + 16 + 0);
    c.SP += 40; //0x28;
}

/// <summary>
/// When +52 carries 0x800000, the +100 index is passed to the function pointer at 0x8004_0000 -
/// 14672. The loop then writes 47 zero words (V1 runs 0..46), clearing 188 bytes including that
/// flag and index.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE4_DestroyEntity(CpuContext c, IMemory m) {
  var mem = m as PSMemory;
  c.SP -= 24;
  mem.WriteU32(c.SP + 16 + 0, c.S0);
  c.S0 = c.A0;
  mem.WriteU32(c.SP + 20, c.RA);
    c.V0 = mem.ReadU32(c.S0+52);
    c.V1 = 8388608;
    c.V0 = c.V0 & c.V1;
    if (c.V0 != 0) {
      c.V0 = (uint)0x8004_0000;
      c.V0 = mem.ReadU32(c.V0 - 14672);
      c.A0 = mem.ReadU32(c.S0+100);
      c.RA = (uint)0x801c27f4;
      Dispatcher.Call(c, m, c.V0);
    }
    c.A0 = c.S0;
    c.A1 = 47;
    c.V1 = 0;
    while (true) {
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      mem.WriteU32(c.A0, (uint)0);
      c.V1 = c.V1 + 1;
      c.V0 = (c.V1 < c.A1) ? (uint)1 : (uint)0;
      if (c.V0 != 0) {
        c.A0 = c.A0 + 4; //0x4;
        continue;
      }
      else {
 break;
      }
    }
    c.A0 = c.A0 + 4; //0x4
  c.RA = mem.ReadU32(c.SP + 20);
  c.S0 = mem.ReadU32(c.SP + 16 + 0);
  c.SP += 24; //0x18;
}

/// <summary>
/// The index is sign-extended from 16 bits, and ((i*3)&lt;&lt;4 - i)&lt;&lt;2 = 188*i locates the
/// slot in the table at 0x8007_0000 + 11912; for example, i = 2 gives 376. Slots are cleared one by
/// one until the unsigned address reaches 0x8008_0000 - 5684, and a start at or past that end
/// clears nothing.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE4_DestroyEntitiesFromIndex(CpuContext c, IMemory m) {
  var mem = m as PSMemory;
  c.SP -= 32;
  c.A0 <<= 16;
  c.A0 = (uint)((int)c.A0>>16);
  c.V0 = c.A0 << 1;
  c.V0 += c.A0;
  c.V0 <<= 4;
  c.V0 -= c.A0;
  c.V0 <<= 2;
  c.V1 = 0x8007_0000;
  c.V1 = c.V1 + 11912;
  mem.WriteU32(c.SP + 16 + 0, c.S0);
  c.S0 = c.V0 + c.V1;
  c.V1 = 0x8008_0000;
  c.V1 = c.V1 - 5684;
  c.V0 = (c.S0 < c.V1) ? (uint)1 : (uint)0;
  mem.WriteU32(c.SP + 24, c.RA);
  if (c.V0 == 0) {
    mem.WriteU32(c.SP + 20, c.S1);
  }
  else {
    mem.WriteU32(c.SP + 20, c.S1);
    c.S1 = c.V1;
    do {
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.A0 = c.S0;
      c.RA = (uint)0x801c287c;
      SoTN_te4.TE4_DestroyEntity(c, m);
      c.S0 = c.S0 + 188; //0xbc;
      c.V0 = (c.S0 < c.S1) ? (uint)1 : (uint)0;
    } while (c.V0 != 0);
  }
  c.RA = mem.ReadU32(c.SP + 24);
  c.S1 = mem.ReadU32(c.SP + 20);
  c.S0 = mem.ReadU32(c.SP + 16 + 0);
  c.SP += 32; //0x20;
}

/// <summary>
/// The halfword at +50 is a 1-based bit number, and zero returns without a write. For example, 40
/// gives n = 39, which is word 39&gt;&gt;5 = 1 and bit 39&amp;31 = 7, so the word at 0x8009_0000 +
/// 28376 + 4 is OR-ed with 0x80.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE4_PreventEntityFromRespawning(CpuContext c, IMemory m) {
  var mem = m as PSMemory;
    c.A0 = mem.ReadU16(c.A0+50);
    if (c.A0 == 0) {
      c.A0 = c.A0 - 1;; //0xffff_ffff;
      return;
    }
    else {
      c.A0 = c.A0 - 1;
    }
    c.V1 = c.A0 >> 5;
    c.V1 = c.V1 & 0xffff;
    c.V0 = 0x8009_0000;
    c.V0 = c.V0 + 28376;
    c.V1 = c.V1 << 2;
    c.V1 = c.V1 + c.V0;
    c.A0 = c.A0 & 0x1f;
    c.V0 = 1;
    c.A1 = mem.ReadU32(c.V1);
    c.V0 = c.V0 << ((int)c.A0);
    c.V0 = c.V0 | c.A1;
    mem.WriteU32(c.V1, (uint)c.V0);
}

/// <summary>
/// A0 is a table of (duration, frame) byte pairs and A1 is the entity; +80 is the pair index, +82
/// the signed timer, and +86 the shown frame. V0 returns 1 while holding, 0x81 when a new pair
/// starts, 0 on the 255 terminator, and 0 when a zero duration wraps to pair 0.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE4_AnimateEntity(CpuContext c, IMemory m) {
  var mem = m as PSMemory;
    c.A3 = 0;
    c.V0 = mem.ReadU16(c.A1+80);
    c.V1 = (uint)(short)mem.ReadU16(c.A1+82);
    c.V0 = c.V0 << 1;
    c.V0 = c.V0 & 0xffff;
    // While the timer is nonzero, bb0 decrements it and re-reads the frame byte just before A0 +
    // 2*index, which is the current pair's frame.
    if (c.V1 != 0) {
      c.A2 = c.A0 + c.V0;
    }
    else {
      c.A2 = c.A0 + c.V0;
      c.V1 = mem.ReadU8(c.A2+0);
      // A duration of 0 restarts at pair 0 without decrementing, while 255 returns 0 and leaves
      // the state unchanged.
      if (c.V1 == 0) {
        c.V0 = 255; //255;
      }
      else {
        c.V0 = 255; //255;
        if (c.V1 != c.V0) {
          c.A3 = 128; //0x80;
        }
        else {
          c.A3 = 128; //0x80;
          c.V0 = 0;
          return;
        }
        // For example, pair [4,10] with timer 0 sets the timer to 4, the index to 1 and the frame
        // to 10, then bb0 leaves 3. The next three calls count down to 0 and return 1.
        c.V0 = mem.ReadU8(c.A2);
        c.A2 = c.A2 + 1;
        mem.WriteU16(c.A1+82, (ushort)c.V0);
        c.V1 = mem.ReadU8(c.A2);
        c.V0 = mem.ReadU16(c.A1+80);
        c.A2 = c.A2 + 1;
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.A1+80, (ushort)c.V0);
        mem.WriteU16(c.A1+86, (ushort)c.V1);
        goto bb0;
      }
      c.A2 = c.A0;
      mem.WriteU16(c.A1+80, (ushort)0);
      mem.WriteU16(c.A1+82, (ushort)0);
      c.V1 = mem.ReadU8(c.A2+0);
      c.V0 = 0;
      mem.WriteU16(c.A1+82, (ushort)c.V1);
      c.V1 = mem.ReadU16(c.A1+80);
      c.A0 = mem.ReadU8(c.A2+1);
      c.V1 = c.V1 + 1;
      mem.WriteU16(c.A1+80, (ushort)c.V1);
      mem.WriteU16(c.A1+86, (ushort)c.A0);
      return;
    }
    
    bb0:;
    c.V1 = mem.ReadU16(c.A1+82);
    c.V0 = c.A3 | 1;
    c.V1 = c.V1 - 1;
    mem.WriteU16(c.A1+82, (ushort)c.V1);
    c.V1 = mem.ReadU8(c.A2-1);
    c.V0 = c.V0 & 0xff;
    mem.WriteU16(c.A1+86, (ushort)c.V1);
}

/// <summary>
/// Works like TE4_AnimateEntity with A1 moved to S0, except that every duration gets byte +187
/// added and the sum is stored as a halfword.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE4_UnkAnimFunc(CpuContext c, IMemory m) {
  var mem = m as PSMemory;
  c.SP -= 32; //0x20
  mem.WriteU32(c.SP + 16 + 0, c.S0);
    c.S0 = c.A1;
    mem.WriteU32(c.SP + 28, c.RA);
    mem.WriteU32(c.SP + 24, c.S2);
    mem.WriteU32(c.SP + 20, c.S1);
    c.V0 = mem.ReadU16(c.S0+80);
    c.A1 = 0;
    c.V0 = c.V0 << 1;
    c.V0 = c.V0 & 0xffff;
    c.S1 = c.A0 + c.V0;
    c.V0 = (uint)(short)mem.ReadU16(c.S0+82);
    if (c.V0 != 0) {
      c.S2 = c.A2;
    }
    else {
      c.S2 = c.A2;
      c.V1 = mem.ReadU8(c.S1+0);
      if (c.V1 == 0) {
        c.V0 = 255; //255;
      }
      else {
        c.V0 = 255; //255;
        if (c.V1 != c.V0) {
          c.A1 = 128; //0x80;
        }
        else {
          c.A1 = 128; //0x80;
          c.V0 = 0;
          goto bb6;
        }
        c.V0 = mem.ReadU8(c.S1);
        c.S1 = c.S1 + 1;
        c.V1 = mem.ReadU8(c.S0+187);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S0+82, (ushort)c.V0);
        c.V1 = mem.ReadU8(c.S1);
        c.V0 = mem.ReadU16(c.S0+80);
        c.S1 = c.S1 + 1;
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0+80, (ushort)c.V0);
        mem.WriteU16(c.S0+86, (ushort)c.V1);
        goto bb0;
      }
      c.S1 = c.A0;
      mem.WriteU16(c.S0+80, (ushort)0);
      mem.WriteU16(c.S0+82, (ushort)0);
      c.RA = (uint)0x801c2a44;
      SoTN_te4.Random_te4(c, m);
      // On a wrap, +187 = ((A2 & 0xff) * Random) >> 8, kept as a byte. For example, A2 = 64 and a
      // random value of 100 give 25, so a first duration of 4 sets the timer to 29.
      c.V1 = c.S2 & 0xff;
      //mult1
      long res = (long)(int)c.V1 * (int)c.V0;
      c.LO = (uint)res;
      c.HI = (uint)(res>>32);
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0>>8);
      mem.WriteU8(c.S0+187, (byte)c.V0);
      c.V1 = mem.ReadU8(c.S1+0);
      c.A0 = mem.ReadU8(c.S0+187);
      c.V0 = 0;
      c.V1 = c.V1 + c.A0;
      mem.WriteU16(c.S0+82, (ushort)c.V1);
      c.V1 = mem.ReadU16(c.S0+80);
      c.A0 = mem.ReadU8(c.S1+1);
      c.V1 = c.V1 + 1;
      mem.WriteU16(c.S0+80, (ushort)c.V1);
      mem.WriteU16(c.S0+86, (ushort)c.A0);
      goto bb6;
    }
    
    bb0:;
    c.V1 = mem.ReadU16(c.S0+82);
    c.V0 = c.A1 | 1;
    c.V1 = c.V1 - 1;
    mem.WriteU16(c.S0+82, (ushort)c.V1);
    c.V1 = mem.ReadU8(c.S1-1);
    c.V0 = c.V0 & 0xff;
    mem.WriteU16(c.S0+86, (ushort)c.V1);
    
    bb6:;
    c.RA = mem.ReadU32(c.SP + 28);
    c.S2 = mem.ReadU32(c.SP + 24);
    c.S1 = mem.ReadU32(c.SP + 20);
    c.S0 = mem.ReadU32(c.SP + 16 + 0);
    c.SP += 32; //0x20;
}

/// <summary>
/// Takes the 16-bit difference between the +2 halfword of the entity in the pointer word and slot
/// 0's x at +11914, negates it when bit 15 is set, and returns it sign-extended in V0; for example,
/// 100 - 130 gives 30.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE4_GetDistanceToPlayerX(CpuContext c, IMemory m) {
  var mem = m as PSMemory;
    c.V0 = 0x8007_0000;
    c.V0 = mem.ReadU32(c.V0 - 15764);
    c.V1 = mem.ReadU16(c.V0+2);
    c.V0 = 0x8007_0000;
    c.V0 = mem.ReadU16(c.V0+11914);
    c.V1 = c.V1 - c.V0;
    c.V0 = c.V1 << 16;
    if ((int)c.V0 >= 0) {
      c.A0 = c.V1;
    }
    else {
      c.A0 = c.V1;
      c.A0 = 0 - c.V1;
    }
    c.V0 = c.A0 << 16;
    c.V0 = (uint)((int)c.V0>>16);
}

/// <summary>
/// Sign-extends both +6 halfwords before subtracting, so V0 is a full 32-bit absolute difference;
/// for example, 10 - 50 gives 40.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C2AF8(CpuContext c, IMemory m) {
  var mem = m as PSMemory;
    c.V0 = 0x8007_0000;
    c.V0 = mem.ReadU32(c.V0 - 15764);
    c.V1 = (uint)(short)mem.ReadU16(c.V0+6);
    c.V0 = 0x8007_0000;
    c.V0 = (uint)(short)mem.ReadU16(c.V0+11918);
    c.V0 = c.V1 - c.V0;
    if ((int)c.V0<0) {
      c.V0 = 0 - c.V0;
    }
}
    
/// <summary>
/// Bit 0 of V0 is set when slot 0's x is below the pointed entity's +2, and bit 2 is set when slot
/// 0's y is below its +6, both compared as signed values, giving a result of 0..3.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C2B2C_te4(CpuContext c, IMemory m) {
  var mem = m as PSMemory;
    c.A0 = 0x8007_0000;
    c.A0 = mem.ReadU32(c.A0 - 15764);
    c.V0 = 0x8007_0000;
    c.V0 = (uint)(short)mem.ReadU16(c.V0+11914);
    c.V1 = (uint)(short)mem.ReadU16(c.A0+2);
    c.A1 = ((int)c.V0 < (int)c.V1) ? (uint)1 : (uint)0;
    c.V1 = (uint)(short)mem.ReadU16(c.A0+6);
    c.V0 = 0x8007_0000;
    c.V0 = (uint)(short)mem.ReadU16(c.V0+11918);
    c.V0 = ((int)c.V0 < (int)c.V1) ? (uint)1 : (uint)0;
    if (c.V0 == 0) {
      c.A0 = c.A1;
    }
    else {
      c.A0 = c.A1;
      c.A0 = c.A1 | 2;
    }
    c.V0 = c.A0;
}
    
/// <summary>
/// Adds the +8 and +12 words of the entity in the pointer word into its +0 and +4 words, which
/// contain the +2 and +6 halfwords the other helpers read.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C2B70(CpuContext c, IMemory m) {
  var mem = m as PSMemory;
    c.V0 = 0x8007_0000;
    c.V0 = mem.ReadU32(c.V0 - 15764);
    c.V1 = mem.ReadU32(c.V0+0);
    c.A1 = mem.ReadU32(c.V0+8);
    c.A0 = mem.ReadU32(c.V0+4);
    c.A2 = mem.ReadU32(c.V0+12);
    c.V1 = c.V1 + c.A1;
    c.A0 = c.A0 + c.A2;
    mem.WriteU32(c.V0+0, (uint)c.V1);
    mem.WriteU32(c.V0+4, (uint)c.A0);
}
}
