/*
 * Update routines for two entities, plus two helpers that build and move point data.
 * EntityDraculaMegaFireball and EntityDraculaRainAttack take the entity pointer in A0 and read a
 * step halfword at offset 44 and a parameter at offset 48. Depending on those values they
 * initialize the entity, animate or move it, spawn child entities, or destroy it. func_801AF380
 * fills two linked chains of records with bytes looked up through index streams, then seeds an
 * array of 83 two-word entries that func_801AF6D0 shifts toward a second table by a fixed fraction
 * on each call. func_801AF774 lets PreHook.Run skip its implementation.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using Recompiled.Translation;

namespace Recompiled {
    public static partial class SoTN_st0 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityDraculaMegaFireball(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
    // Reserves 32 bytes of stack and saves S0, S1 and RA, which are restored at the end. S0 holds
    // the entity pointer from A0 for the whole method.
    c.SP = c.SP - 32;
    memory.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    memory.WriteU32(c.SP + 24, c.RA);
    memory.WriteU32(c.SP + 20, c.S1);
    // A zero step halfword at offset 44 takes the initialization path. Any other value goes
    // straight to the offset 48 check below.
    c.V0 = memory.ReadU16(c.S0 + 44);
    if (c.V0 == 0) {
      c.A0 = 2149056512;
      c.A0 = c.A0 + 1552;
      c.RA = 2149249036;
      InitializeEntity_st0(c, m);
      // ORs the top two bits (0xC0000000) into the word at offset 52. This happens after
      // InitializeEntity_st0, so that call cannot overwrite them.
      c.V0 = 3221225472;
      c.V1 = memory.ReadU32(c.S0 + 52);
      c.A0 = memory.ReadU16(c.S0 + 48);
      c.V1 = c.V1 | c.V0;
      memory.WriteU32(c.S0 + 52, c.V1);
      // A nonzero parameter at offset 48 skips the velocity setup and jumps to the
      // animate-or-destroy branch.
      if (c.A0 != 0) goto label_801B00B8;
      c.V0 = memory.ReadU8(c.S0 + 25);
      c.S1 = memory.ReadU16(c.S0 + 30);
      // The halfwords at 26 and 28 both start at 128. The offset 48 == 0 branch below raises them
      // by 16 on each call until offset 26 reaches 256.
      c.V1 = 128;
      memory.WriteU16(c.S0 + 28, (ushort)c.V1);
      memory.WriteU16(c.S0 + 26, (ushort)c.V1);
      c.V1 = memory.ReadU16(c.S0 + 20);
      c.V0 = c.V0 | 7;
      memory.WriteU8(c.S0 + 25, (byte)c.V0);
      // Offset 30 becomes 448 minus its old value, so 64 becomes 384. S1 keeps the old value, and
      // that old value is the argument passed to rcos and rsin.
      c.V0 = 448;
      c.V0 = c.V0 - c.S1;
      memory.WriteU16(c.S0 + 30, (ushort)c.V0);
      // The halfword at offset 20 picks the sign of the word stored at offset 8: nonzero keeps
      // rcos(S1) * 96, zero negates it.
      if (c.V1 != 0) {
        c.A0 = c.S1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149249120;
        SoTN_main.rcos(c, m);
        // Multiplies by 96 using shifts, as (v*2 + v) << 5. An rcos result of 100 gives 9600.
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
      } else {
        c.A0 = c.S1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149249148;
        SoTN_main.rcos(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
        c.V1 = 0 - c.V1;
      }
      memory.WriteU32(c.S0 + 8, c.V1);
      c.A0 = c.S1 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      c.RA = 2149249180;
      SoTN_main.rsin(c, m);
      // Offset 12 gets rsin(S1) * 96 through the same shift sequence and is never negated.
      c.V1 = c.V0 << 1;
      c.V1 = c.V1 + c.V0;
      c.V1 = c.V1 << 5;
      memory.WriteU32(c.S0 + 12, c.V1);
    }
      // Read again after initialization. On the init path this is still zero, so the same call
      // continues into the growth branch.
      c.V0 = memory.ReadU16(c.S0 + 48);
    if (c.V0 == 0) goto label_801B0144;
label_801B00B8:
      c.A0 = 2149056512;
      c.A0 = c.A0 + 2976;
      c.A1 = c.S0;
      c.RA = 2149249228;
      AnimateEntity_st0(c, m);
    if (c.V0 == 0) {
      c.A0 = c.S0;
      c.RA = 2149249244;
      DestroyEntity_st0(c, m);
    }
      // On this path, when bit 0 of the global word is set, the halfword at offset 86 is cleared.
      c.V0 = 2147745792;
      c.V0 = memory.ReadU32(c.V0 - 13928);
      c.V0 = c.V0 & 1;
    if (c.V0 == 0) goto label_801B0170;
      memory.WriteU16(c.S0 + 86, (ushort)0);
      goto label_801B0170;
label_801B0144:
      c.V0 = (uint)((short)memory.ReadU16(c.S0 + 26));
      c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
    if (c.V0 != 0) {
      c.V0 = memory.ReadU16(c.S0 + 28);
      c.V0 = c.V0 + 16;
      memory.WriteU16(c.S0 + 28, (ushort)c.V0);
      memory.WriteU16(c.S0 + 26, (ushort)c.V0);
    }
      // Animates with a different table (base + 3000) than the offset 48 != 0 path, then moves the
      // entity.
      c.A0 = 2149056512;
      c.A0 = c.A0 + 3000;
      c.A1 = c.S0;
      c.RA = 2149249332;
      AnimateEntity_st0(c, m);
      c.RA = 2149249340;
      MoveEntity_st0(c, m);
label_801B0170:
      c.RA = memory.ReadU32(c.SP + 24);
      c.S1 = memory.ReadU32(c.SP + 20);
      c.S0 = memory.ReadU32(c.SP + 16);
      c.SP = c.SP + 32;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityDraculaRainAttack(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
    // Reserves 40 bytes and saves RA and S0 to S4. S2 holds the entity pointer throughout.
    c.SP = c.SP - 40;
    memory.WriteU32(c.SP + 24, c.S2);
    c.S2 = c.A0;
    memory.WriteU32(c.SP + 36, c.RA);
    memory.WriteU32(c.SP + 32, c.S4);
    memory.WriteU32(c.SP + 28, c.S3);
    memory.WriteU32(c.SP + 20, c.S1);
    memory.WriteU32(c.SP + 16, c.S0);
    // When bit 8 (value 256) of offset 52 is set, the entity tries to spawn one child, passing 2
    // to CreateEntityFromEntity_st0 and writing 2 to the child's offset 48. It then destroys
    // itself whether or not the allocation succeeded.
    c.V0 = memory.ReadU32(c.S2 + 52);
    c.V0 = c.V0 & 256;
    if (c.V0 == 0) {
      c.V0 = 1;
    } else {
      c.V0 = 1;
      // AllocEntity_st0 gets a start and an end address 6016 bytes apart. A zero result skips the
      // child setup.
      c.A0 = 2148007936;
      c.A0 = c.A0 - 10152;
      c.A1 = c.A0 + 6016;
      c.RA = 2149249432;
      AllocEntity_st0(c, m);
      c.S0 = c.V0;
      if (c.S0 == 0) {
        c.A0 = 2;
        goto label_801B0200;
      }
      c.A0 = 2;
      c.A1 = c.S2;
      c.A2 = c.S0;
      c.RA = 2149249456;
      CreateEntityFromEntity_st0(c, m);
      c.V0 = 2;
      memory.WriteU16(c.S0 + 48, (ushort)c.V0);
      goto label_801B0200;
    }
    // Dispatches on the step halfword at offset 44. Step 1 runs the move/animate code below, step
    // 0 initializes, and steps 2 and 3 jump to their labels. Any value of 4 or more returns
    // without doing anything.
    c.V1 = memory.ReadU16(c.S2 + 44);
    if (c.V1 == c.V0) {
      c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    } else {
      c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
      if (c.V0 != 0) {
        if (c.V1 != 0) goto label_801B0320;
      } else {
        c.V0 = 2;
        if (c.V1 == c.V0) {
          c.V0 = 3;
          goto label_801B01CC;
        }
        c.V0 = 3;
        if (c.V1 != c.V0) goto label_801B0320;
        goto label_801B02B8;
      }
      c.A0 = 2149056512;
      c.A0 = c.A0 + 1564;
      c.RA = 2149249552;
      InitializeEntity_st0(c, m);
      // With a nonzero offset 48, the entity gets a random speed and angle and writes step 3
      // directly, bypassing SetStep_st0.
      c.V0 = memory.ReadU16(c.S2 + 48);
      if (c.V0 == 0) {
        c.V0 = 89;
      } else {
        c.V0 = 89;
        memory.WriteU16(c.S2 + 60, (ushort)0);
        memory.WriteU16(c.S2 + 86, (ushort)c.V0);
        c.RA = 2149249580;
        Random_st0(c, m);
        // The speed is (random & 31) + 16, so it lies in 16..47.
        c.S1 = c.V0 & 31;
        c.S1 = c.S1 + 16;
        c.RA = 2149249592;
        Random_st0(c, m);
        // The angle is random * 6 + 2304, sign-extended to 16 bits. A random value of 10 gives
        // 2364.
        c.S0 = c.V0 << 1;
        c.S0 = c.S0 + c.V0;
        c.S0 = c.S0 << 1;
        c.S0 = c.S0 + 2304;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149249624;
        SoTN_main.rcos(c, m);
        {
          // A signed 64-bit multiply of speed by rcos. Only the low 32 bits (LO) are stored at
          // offset 8; speed 20 with rcos 1000 gives 20000.
          long product = (long)(int)c.S1 * (long)(int)c.V0;
          c.LO = (uint)product;
          c.HI = (uint)(product >> 32);
        }
        c.A0 = c.S0;
        c.V0 = c.LO;
        memory.WriteU32(c.S2 + 8, c.V0);
        c.RA = 2149249644;
        SoTN_main.rsin(c, m);
        {
          // The same multiply with rsin. It is stored at offset 12 right after step 3 is written
          // to offset 44.
          long product = (long)(int)c.S1 * (long)(int)c.V0;
          c.LO = (uint)product;
          c.HI = (uint)(product >> 32);
        }
        c.V0 = 3;
        memory.WriteU16(c.S2 + 44, (ushort)c.V0);
        c.V0 = c.LO;
        memory.WriteU32(c.S2 + 12, c.V0);
        goto label_801B0320;
      }
      // With offset 48 zero, offset 12 starts at 262144, and the entity falls into the step 1 code
      // on the same call.
      c.V0 = 262144;
      memory.WriteU32(c.S2 + 12, c.V0);
    }
      // Step 1 moves the entity, animates it with table base + 3020, and switches to step 2 when
      // func_801ADAC8(20) returns nonzero.
      c.RA = 2149249684;
      MoveEntity_st0(c, m);
      c.A0 = 2149056512;
      c.A0 = c.A0 + 3020;
      c.A1 = c.S2;
      c.RA = 2149249700;
      AnimateEntity_st0(c, m);
      c.A0 = 20;
      c.RA = 2149249708;
      func_801ADAC8(c, m);
    if (c.V0 == 0) goto label_801B0320;
      c.A0 = 2;
      c.RA = 2149249724;
      SetStep_st0(c, m);
      goto label_801B0320;
label_801B01CC:
      c.A0 = 2149056512;
      c.A0 = c.A0 + 3036;
      c.A1 = c.S2;
      c.RA = 2149249748;
      AnimateEntity_st0(c, m);
    if (c.V0 != 0) {
      c.S1 = 0;
      goto label_801B0320;
    }
      c.S1 = 0;
      c.S3 = 2148007936;
      c.S3 = c.S3 - 10152;
      c.S4 = 1;
      c.A0 = c.S3;
    // S1 counts attempts, not successes. The loop always runs 4 times, so a failed allocation
    // leaves fewer than 4 children.
    while (true) {
      Interrupts.Poll(c, m);
      c.A1 = c.S3 + 6016;
      c.RA = 2149249780;
      AllocEntity_st0(c, m);
      c.S0 = c.V0;
      if (c.S0 == 0) {
        c.S1 = c.S1 + 1;
      } else {
        c.S1 = c.S1 + 1;
        // Each child is created with 34 as the first argument. It gets 1 at offset 48, and its
        // halfword at offset 6 is raised by 12.
        c.A0 = 34;
        c.A1 = c.S2;
        c.A2 = c.S0;
        c.RA = 2149249808;
        CreateEntityFromEntity_st0(c, m);
        c.V0 = memory.ReadU16(c.S0 + 6);
        memory.WriteU16(c.S0 + 48, (ushort)c.S4);
        c.V0 = c.V0 + 12;
        memory.WriteU16(c.S0 + 6, (ushort)c.V0);
      }
      c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
      if (c.V0 == 0) break;
      c.A0 = c.S3;
    }
      c.A0 = c.S3;
      goto label_801B0200;
label_801B02B8:
      c.RA = 2149249852;
      MoveEntity_st0(c, m);
      c.V0 = memory.ReadU32(c.S2 + 12);
      c.V1 = (uint)((short)memory.ReadU16(c.S2 + 6));
      c.V0 = c.V0 + 8192;
      c.V1 = (uint)((int)c.V1 < 241 ? 1 : 0);
    if (c.V1 != 0) {
      memory.WriteU32(c.S2 + 12, c.V0);
      goto label_801B0320;
    }
      memory.WriteU32(c.S2 + 12, c.V0);
label_801B0200:
      c.A0 = c.S2;
      c.RA = 2149249884;
      DestroyEntity_st0(c, m);
label_801B0320:
      c.RA = memory.ReadU32(c.SP + 36);
      c.S4 = memory.ReadU32(c.SP + 32);
      c.S3 = memory.ReadU32(c.SP + 28);
      c.S2 = memory.ReadU32(c.SP + 24);
      c.S1 = memory.ReadU32(c.SP + 20);
      c.S0 = memory.ReadU32(c.SP + 16);
      c.SP = c.SP + 40;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801AF380(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
    // T0 is a table of 4-byte entries whose bytes at +0 and +2 are read. A3 walks a byte stream of
    // indexes into that table.
    c.T0 = 2149056512;
    c.T0 = c.T0 + 4432;
    c.A3 = 2149056512;
    c.A3 = c.A3 + 5096;
    c.T2 = 0;
    c.T1 = 0;
    c.T3 = 0;
    // The chain starts at the pointer held at offset 124 of the structure the global word points
    // to. Each record links to the next through its first word.
    c.V0 = 2147942400;
    c.V0 = memory.ReadU32(c.V0 - 15432);
    c.T4 = 128;
    c.A2 = memory.ReadU32(c.V0 + 124);
    while (true) {
      Interrupts.Poll(c, m);
      // Each record gets 23 at offset 26 and 512 at offset 14. It then gets four byte pairs at
      // 12/13, 24/25, 36/37 and 48/49, each taken from the entry named by the next index byte,
      // plus T2 and T1 (both 0 in this loop).
      c.V0 = 23;
      memory.WriteU16(c.A2 + 26, (ushort)c.V0);
      c.V0 = 512;
      memory.WriteU16(c.A2 + 14, (ushort)c.V0);
      c.V0 = memory.ReadU8(c.A3);
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.T0;
      c.V0 = memory.ReadU8(c.V0);
      c.V0 = c.T2 + c.V0;
      memory.WriteU8(c.A2 + 12, (byte)c.V0);
      c.V0 = memory.ReadU8(c.A3);
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.T0;
      c.V0 = memory.ReadU8(c.V0 + 2);
      c.A3 = c.A3 + 1;
      c.V0 = c.T1 + c.V0;
      memory.WriteU8(c.A2 + 13, (byte)c.V0);
      c.V0 = memory.ReadU8(c.A3);
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.T0;
      c.V0 = memory.ReadU8(c.V0);
      c.V0 = c.T2 + c.V0;
      memory.WriteU8(c.A2 + 24, (byte)c.V0);
      c.V0 = memory.ReadU8(c.A3);
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.T0;
      c.V0 = memory.ReadU8(c.V0 + 2);
      c.A3 = c.A3 + 1;
      c.V0 = c.T1 + c.V0;
      memory.WriteU8(c.A2 + 25, (byte)c.V0);
      c.V0 = memory.ReadU8(c.A3);
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.T0;
      c.V0 = memory.ReadU8(c.V0);
      c.V0 = c.T2 + c.V0;
      memory.WriteU8(c.A2 + 36, (byte)c.V0);
      c.V0 = memory.ReadU8(c.A3);
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.T0;
      c.V0 = memory.ReadU8(c.V0 + 2);
      c.A3 = c.A3 + 1;
      c.V0 = c.T1 + c.V0;
      memory.WriteU8(c.A2 + 37, (byte)c.V0);
      c.V0 = memory.ReadU8(c.A3);
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.T0;
      c.V0 = memory.ReadU8(c.V0);
      c.V0 = c.T2 + c.V0;
      memory.WriteU8(c.A2 + 48, (byte)c.V0);
      c.V0 = memory.ReadU8(c.A3);
      // T3 counts records, and the loop stops after 47.
      c.T3 = c.T3 + 1;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.T0;
      c.V0 = memory.ReadU8(c.V0 + 2);
      // Bytes 4 to 6 are set to 128. The whole word at offset 4 is then copied to offsets 16, 28
      // and 40, so all four slots share it, including whatever byte 7 held.
      memory.WriteU8(c.A2 + 6, (byte)c.T4);
      memory.WriteU8(c.A2 + 5, (byte)c.T4);
      memory.WriteU8(c.A2 + 4, (byte)c.T4);
      c.V1 = memory.ReadU32(c.A2 + 4);
      c.A0 = memory.ReadU32(c.A2 + 4);
      c.A1 = memory.ReadU32(c.A2 + 4);
      c.V0 = c.T1 + c.V0;
      memory.WriteU8(c.A2 + 49, (byte)c.V0);
      c.V0 = 160;
      memory.WriteU32(c.A2 + 16, c.V1);
      memory.WriteU32(c.A2 + 28, c.A0);
      memory.WriteU32(c.A2 + 40, c.A1);
      memory.WriteU16(c.A2 + 38, (ushort)c.V0);
      c.V0 = 53;
      memory.WriteU16(c.A2 + 50, (ushort)c.V0);
      c.V0 = (uint)((int)c.T3 < 47 ? 1 : 0);
      // Advances to the next record. A3 moves 4 bytes per record, counting the increment at the
      // loop bottom or after the exit.
      c.A2 = memory.ReadU32(c.A2);
      if (c.V0 == 0) break;
      c.A3 = c.A3 + 1;
    }
      // The record reached after the first 47 is stored at offset 128 of the global structure as
      // the start of the second chain.
      c.A3 = c.A3 + 1;
      c.T0 = 2149056512;
      c.T0 = c.T0 + 4764;
      c.A3 = 2149056512;
      c.A3 = c.A3 + 5288;
      c.T2 = 0;
      // A second pass over 42 records, using the index stream at base + 5288 into the table at
      // base + 4764. It adds 128 to the second byte of each pair, writes 516 at offset 14 and
      // zeroes bytes 4 to 6.
      c.T1 = 128;
      c.V0 = 2147942400;
      c.V0 = memory.ReadU32(c.V0 - 15432);
      c.T3 = 0;
      memory.WriteU32(c.V0 + 128, c.A2);
    while (true) {
      Interrupts.Poll(c, m);
      c.V0 = 23;
      memory.WriteU16(c.A2 + 26, (ushort)c.V0);
      c.V0 = 516;
      memory.WriteU16(c.A2 + 14, (ushort)c.V0);
      c.V0 = memory.ReadU8(c.A3);
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.T0;
      c.V0 = memory.ReadU8(c.V0);
      c.V0 = c.T2 + c.V0;
      memory.WriteU8(c.A2 + 12, (byte)c.V0);
      c.V0 = memory.ReadU8(c.A3);
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.T0;
      c.V0 = memory.ReadU8(c.V0 + 2);
      c.A3 = c.A3 + 1;
      c.V0 = c.T1 + c.V0;
      memory.WriteU8(c.A2 + 13, (byte)c.V0);
      c.V0 = memory.ReadU8(c.A3);
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.T0;
      c.V0 = memory.ReadU8(c.V0);
      c.V0 = c.T2 + c.V0;
      memory.WriteU8(c.A2 + 24, (byte)c.V0);
      c.V0 = memory.ReadU8(c.A3);
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.T0;
      c.V0 = memory.ReadU8(c.V0 + 2);
      c.A3 = c.A3 + 1;
      c.V0 = c.T1 + c.V0;
      memory.WriteU8(c.A2 + 25, (byte)c.V0);
      c.V0 = memory.ReadU8(c.A3);
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.T0;
      c.V0 = memory.ReadU8(c.V0);
      c.V0 = c.T2 + c.V0;
      memory.WriteU8(c.A2 + 36, (byte)c.V0);
      c.V0 = memory.ReadU8(c.A3);
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.T0;
      c.V0 = memory.ReadU8(c.V0 + 2);
      c.A3 = c.A3 + 1;
      c.V0 = c.T1 + c.V0;
      memory.WriteU8(c.A2 + 37, (byte)c.V0);
      c.V0 = memory.ReadU8(c.A3);
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.T0;
      c.V0 = memory.ReadU8(c.V0);
      c.V0 = c.T2 + c.V0;
      memory.WriteU8(c.A2 + 48, (byte)c.V0);
      c.V0 = memory.ReadU8(c.A3);
      c.T3 = c.T3 + 1;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.T0;
      c.V0 = memory.ReadU8(c.V0 + 2);
      memory.WriteU8(c.A2 + 6, (byte)0);
      memory.WriteU8(c.A2 + 5, (byte)0);
      memory.WriteU8(c.A2 + 4, (byte)0);
      c.V1 = memory.ReadU32(c.A2 + 4);
      c.A0 = memory.ReadU32(c.A2 + 4);
      c.A1 = memory.ReadU32(c.A2 + 4);
      c.V0 = c.T1 + c.V0;
      memory.WriteU8(c.A2 + 49, (byte)c.V0);
      c.V0 = 160;
      memory.WriteU32(c.A2 + 16, c.V1);
      memory.WriteU32(c.A2 + 28, c.A0);
      memory.WriteU32(c.A2 + 40, c.A1);
      memory.WriteU16(c.A2 + 38, (ushort)c.V0);
      c.V0 = 53;
      memory.WriteU16(c.A2 + 50, (ushort)c.V0);
      c.V0 = (uint)((int)c.T3 < 42 ? 1 : 0);
      c.A2 = memory.ReadU32(c.A2);
      if (c.V0 == 0) break;
      c.A3 = c.A3 + 1;
    }
      c.A3 = c.A3 + 1;
      // Seeds 83 two-word entries (V1 steps from 0 to 656 by 8) from halfword pairs at base +
      // 4432. Each stores (first - 30) << 16 and (second - 83) << 16; a first halfword of 100
      // stores 70 << 16 = 4587520. The 83 four-byte pairs end at base + 4764, where the second
      // table begins.
      c.T0 = 2149056512;
      c.T0 = c.T0 + 4432;
      c.V1 = 0;
    while (true) {
      Interrupts.Poll(c, m);
      c.V0 = (uint)((short)memory.ReadU16(c.T0));
      c.T0 = c.T0 + 2;
      c.V0 = c.V0 - 30;
      c.V0 = c.V0 << 16;
      c.At = 2149318656;
      c.At = c.At + c.V1;
      memory.WriteU32(c.At - 5276, c.V0);
      c.V0 = (uint)((short)memory.ReadU16(c.T0));
      c.V0 = c.V0 - 83;
      c.V0 = c.V0 << 16;
      c.At = 2149318656;
      c.At = c.At + c.V1;
      memory.WriteU32(c.At - 5272, c.V0);
      c.V1 = c.V1 + 8;
      c.V0 = (uint)((int)c.V1 < 664 ? 1 : 0);
      if (c.V0 == 0) break;
      c.T0 = c.T0 + 2;
    }
      c.T0 = c.T0 + 2;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801AF6D0(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
    // Walks the same 83 entries as the last loop of func_801AF380, reading pairs from table A
    // (base + 4432) and table B (base + 4764). The constants are -30, -83, -56 and -117 as 32-bit
    // values.
    c.A1 = 2149056512;
    c.A1 = c.A1 + 4432;
    c.A0 = 2149056512;
    c.A0 = c.A0 + 4764;
    c.T4 = 4294967266;
    c.T3 = 4294967213;
    c.T2 = 4294967240;
    c.T1 = 4294967179;
    c.T0 = 0;
    c.A2 = 2149318656;
    c.A2 = c.A2 - 5272;
    c.A3 = c.A2 - 4;
    while (true) {
      Interrupts.Poll(c, m);
      // The first word of each entry gains ((B - 56) - (A - 30)) << 9, and the second gains ((B -
      // 117) - (A - 83)) << 9. Since 128 * 2^9 = 2^16, 128 calls move a seeded (A - 30) << 16 to
      // (B - 56) << 16. For example, A = 100 and B = 130 add 4 << 9 = 2048 per call.
      c.V1 = (uint)((short)memory.ReadU16(c.A1));
      c.A1 = c.A1 + 2;
      c.V0 = (uint)((short)memory.ReadU16(c.A0));
      c.A0 = c.A0 + 2;
      c.T0 = c.T0 + 1;
      c.V0 = c.T2 + c.V0;
      c.V1 = c.T4 + c.V1;
      c.V0 = c.V0 - c.V1;
      c.V1 = memory.ReadU32(c.A3);
      c.V0 = c.V0 << 9;
      c.V0 = c.V0 + c.V1;
      memory.WriteU32(c.A3, c.V0);
      c.V1 = (uint)((short)memory.ReadU16(c.A1));
      c.A1 = c.A1 + 2;
      c.V0 = (uint)((short)memory.ReadU16(c.A0));
      c.A0 = c.A0 + 2;
      c.A3 = c.A3 + 8;
      c.V0 = c.T1 + c.V0;
      c.V1 = c.T3 + c.V1;
      c.V0 = c.V0 - c.V1;
      c.V1 = memory.ReadU32(c.A2);
      c.V0 = c.V0 << 9;
      c.V0 = c.V0 + c.V1;
      memory.WriteU32(c.A2, c.V0);
      // T0 counts entries, and the loop ends after 83, matching 664 / 8 in the seeding loop.
      c.V0 = (uint)((int)c.T0 < 83 ? 1 : 0);
      if (c.V0 == 0) break;
      c.A2 = c.A2 + 8;
    }
      c.A2 = c.A2 + 8;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801AF774(CpuContext c, IMemory m) {
            // PreHook.Run is checked first. When it returns false, the implementation is skipped
            // entirely.
            if (!PreHook.Run(ScriptFunctions_st0.func_801AF774, c, m)) {
                return;
            }
            func_801AF774_Impl(c, m);
        }
    }
}
