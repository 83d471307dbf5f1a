/*
 * Implements spike tiles and three stage entities, each driven by the step halfword at entity
 * offset 44. Every method works on the registers in CpuContext and memory through PSMemory, and
 * saves RA and the S registers it uses in a stack frame taken from SP. EntitySpikes_cat turns
 * halfwords read from globals into a tile index and tests three indices 48 apart against a byte
 * table. For each match it either breaks the tile through SpikesBreak_cat or passes the index to
 * SpikesApplyDamage_cat, which turns it back into a position and spawns an entity there.
 * func_us_801B87E8 lays out a linked list of 52-byte records in an 8-column grid, and
 * func_us_801B8AD0 runs a table-dispatched sequence of calls keyed on a global flag byte.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled { public static partial class SoTN_cat {
/// <summary>
/// Turns the index in A0 into a position and spawns an entity there; the index moves to A2 because
/// A0 and A1 are reloaded as AllocEntity_cat's arguments.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SpikesApplyDamage_cat(CpuContext c, IMemory m) {
  var mem = (PSMemory)m;
  ulong tmp;
  c.A2 = c.A0;
  c.V0 = 0xAAAA0000;
  c.V0 = c.V0 | 43691;
  // Multiplying by 0xAAAAAAAB and shifting the upper word right by 5 gives the unsigned quotient
  // by 48: index 100 gives row 2 and column 100 - 96 = 4, and each becomes value*16 + 8, so 72 and
  // 40.
  tmp = (ulong)c.A2 * (ulong)c.V0;
  c.LO = (uint)tmp;
  c.HI = (uint)(tmp >> 32);
  c.A3 = 0x80070000;
  // A3 is the pointer held in the word at 0x80070000-15432; the results go to its offsets 190 and
  // 194, and A0 and A1 point at its offsets 188 and 752 for AllocEntity_cat.
  c.A3 = mem.ReadU32(c.A3 - 15432);
  c.SP = c.SP - 32;
  mem.WriteU32(c.SP + 28, c.RA);
  mem.WriteU32(c.SP + 24, c.S2);
  mem.WriteU32(c.SP + 20, c.S1);
  mem.WriteU32(c.SP + 16, c.S0);
  c.A0 = c.A3 + 188;
  c.A1 = c.A3 + 752;
  c.V1 = c.HI;
  c.V1 = c.V1 >> 5;
  c.V0 = c.V1 << 1;
  // (V1*3) << 4 is V1*48, so A2 minus it is the column.
  c.V0 = c.V0 + c.V1;
  c.V0 = c.V0 << 4;
  c.A2 = c.A2 - c.V0;
  c.A2 = c.A2 << 4;
  c.A2 = c.A2 + 8;
  c.V0 = 0x80070000;
  c.V0 = mem.ReadU16(c.V0 + 12430);
  c.V1 = c.V1 << 4;
  // Each coordinate has the halfword at 0x80070000+12430 or +12434 subtracted and is kept in
  // callee-saved S2 or S1 so it survives the calls below.
  c.S2 = c.A2 - c.V0;
  c.V0 = 0x80070000;
  c.V0 = mem.ReadU16(c.V0 + 12434);
  c.V1 = c.V1 + 8;
  mem.WriteU16(c.A3 + 190, (ushort)(c.S2));
  c.S1 = c.V1 - c.V0;
  mem.WriteU16(c.A3 + 194, (ushort)(c.S1));
  c.RA = 0x801B84F4;
  AllocEntity_cat(c, m);
  c.S0 = c.V0;
  // A null result from AllocEntity_cat skips the spawn; A0 = 32 is set on both paths but only used
  // by CreateEntityFromCurrentEntity_cat.
  if (c.S0 == 0) {
    c.A0 = 32;
  } else {
    c.A0 = 32;
    c.A1 = c.S0;
    c.RA = 0x801B8508;
    CreateEntityFromCurrentEntity_cat(c, m);
    // Written after the call, so these values replace anything the call stores at offsets 2 and 6
    // of the new entity.
    mem.WriteU16(c.S0 + 2, (ushort)(c.S2));
    mem.WriteU16(c.S0 + 6, (ushort)(c.S1));
  }
  c.RA = mem.ReadU32(c.SP + 28);
  c.S2 = mem.ReadU32(c.SP + 24);
  c.S1 = mem.ReadU32(c.SP + 20);
  c.S0 = mem.ReadU32(c.SP + 16);
  c.SP = c.SP + 32;
}
/// <summary>
/// Step 0 runs InitializeEntity_cat with 0x80180000+4416 and returns, step 1 runs the tile scan
/// below, and any other step returns at once.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntitySpikes_cat(CpuContext c, IMemory m) {
  var mem = (PSMemory)m;
  ulong tmp;
  c.SP = c.SP - 40;
  mem.WriteU32(c.SP + 32, c.RA);
  mem.WriteU32(c.SP + 28, c.S3);
  mem.WriteU32(c.SP + 24, c.S2);
  mem.WriteU32(c.SP + 20, c.S1);
  mem.WriteU32(c.SP + 16, c.S0);
  c.V1 = mem.ReadU16(c.A0 + 44);
  if (c.V1 == 0) {
    c.V0 = 1;
  } else {
    c.V0 = 1;
    if (c.V1 == c.V0) {
      c.V0 = 0xFFFFFFF0;
      goto L;
    }
    c.V0 = 0xFFFFFFF0;
    goto L2;
  }
  c.A0 = 0x80180000;
  c.A0 = c.A0 + 4416;
  c.RA = 0x801B8574;
  InitializeEntity_cat(c, m);
  goto L2;
L:
  mem.WriteU16(c.A0 + 190, (ushort)(c.V0));
  mem.WriteU16(c.A0 + 194, (ushort)(c.V0));
  c.V0 = 0x80070000;
  c.V0 = mem.ReadU16(c.V0 + 13278);
  c.V1 = 0x80070000;
  c.V1 = mem.ReadU16(c.V1 + 12434);
  c.V0 = c.V0 + c.V1;
  c.V0 = c.V0 << 16;
  c.V1 = 0x80070000;
  c.V1 = mem.ReadU32(c.V1 + 12452);
  // Shifting left 16 and then arithmetically right 20 sign-extends the 16-bit sum and divides it
  // by 16, rounding down; the result is then multiplied, signed, by the word at 0x80070000+12452.
  c.V0 = (uint)((int)c.V0 >> 20);
  tmp = (ulong)(((long)(int)c.V0) * ((long)(int)c.V1));
  c.LO = (uint)tmp;
  c.HI = (uint)(tmp >> 32);
  c.S2 = 0;
  c.V1 = 0x80070000;
  c.V1 = mem.ReadU16(c.V1 + 13274);
  c.V0 = 0x80070000;
  c.V0 = mem.ReadU16(c.V0 + 12430);
  c.S3 = 0x80040000;
  c.S3 = c.S3 - 14236;
  c.V1 = c.V1 + c.V0;
  c.V1 = c.V1 << 16;
  c.V1 = (uint)((int)c.V1 >> 20);
  c.V0 = c.LO;
  c.V0 = c.V0 << 4;
  // S0 = column + LO*16 - 48; since SpikesApplyDamage_cat splits indices by 48, starting 48 back
  // and stepping 48 visits three indices one row apart.
  c.S0 = c.V1 + c.V0;
  c.S0 = c.S0 - 48;
lB:
  ZalriVel.Runtime.Interrupts.Poll(c, m);
  // S1 is the byte offset of index S0's halfword entry in the table addressed by the word at
  // 0x80070000+12420; that entry indexes a byte table found through offset 12 of the structure
  // addressed by the word at +12424.
  c.S1 = c.S0 << 1;
  c.V0 = 0x80070000;
  c.V0 = mem.ReadU32(c.V0 + 12420);
  c.V1 = 0x80070000;
  c.V1 = mem.ReadU32(c.V1 + 12424);
  c.V0 = c.S1 + c.V0;
  c.A0 = mem.ReadU16(c.V0);
  c.V0 = mem.ReadU32(c.V1 + 12);
  c.V0 = c.V0 + c.A0;
  c.V0 = mem.ReadU8(c.V0);
  c.V0 = c.V0 + 12;
  c.V0 = c.V0 & 0xFF;
  // (b + 12) & 0xFF < 4 holds only for bytes 244 to 247: 246 gives 2 and passes, while 248 gives 4
  // and fails.
  c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
  if (c.V0 != 0) {
    c.A0 = 14;
    c.V0 = mem.ReadU32(c.S3);
    c.A1 = 2;
    c.RA = 0x801B8640;
    // Calls the function whose address is in the word at S3, with A0 = 14 and A1 = 2; its V0
    // chooses between breaking the tile and applying damage.
    Dispatcher.Call(c, m, c.V0);
    if (c.V0 == 0) {
      c.A0 = c.S0;
    } else {
      c.A0 = c.S0;
      c.V0 = 0x80070000;
      c.V0 = mem.ReadU32(c.V0 + 12420);
      c.V0 = c.S1 + c.V0;
      // The table entry is zeroed before SpikesBreak_cat, so later scans of this index read entry
      // 0 of the byte table.
      mem.WriteU16(c.V0, (ushort)(0));
      c.RA = 0x801B8660;
      SpikesBreak_cat(c, m);
      c.V0 = mem.ReadU32(c.S3 - 136);
      c.A0 = 1618;
      c.RA = 0x801B8670;
      Dispatcher.Call(c, m, c.V0);
      c.S2 = c.S2 + 1;
      goto next;
    }
    c.A0 = c.S0;
    c.RA = 0x801B8680;
    SpikesApplyDamage_cat(c, m);
  }
  // Both branches add exactly one to S2, so the loop runs three times whatever each index yields.
  c.S2 = c.S2 + 1;
next:
  c.V0 = (uint)((int)c.S2 < 3 ? 1 : 0);
  if (c.V0 == 0) {
    // S0 advances on the last pass too; that value is dropped when S0 is restored.
    c.S0 = c.S0 + 48;
    goto exit;
  }
  c.S0 = c.S0 + 48;
  goto lB;
exit:
L2:
  c.RA = mem.ReadU32(c.SP + 32);
  c.S3 = mem.ReadU32(c.SP + 28);
  c.S2 = mem.ReadU32(c.SP + 24);
  c.S1 = mem.ReadU32(c.SP + 20);
  c.S0 = mem.ReadU32(c.SP + 16);
  c.SP = c.SP + 40;
}
/// <summary>
/// Step 0 initialises with 0x80180000+4428 and fills fixed halfword and byte fields; any call with
/// a nonzero step destroys the entity instead.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntitySpikesDamage_cat(CpuContext c, IMemory m) {
  var mem = (PSMemory)m;
  c.SP = c.SP - 24;
  mem.WriteU32(c.SP + 16, c.S0);
  // The entity pointer moves to callee-saved S0 because A0 is reloaded for InitializeEntity_cat
  // and the fields are written after that call.
  c.S0 = c.A0;
  mem.WriteU32(c.SP + 20, c.RA);
  c.V0 = mem.ReadU16(c.S0 + 44);
  if (c.V0 == 0) {
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 4428;
    c.RA = 0x801B86E0;
    InitializeEntity_cat(c, m);
    c.V0 = 82;
    mem.WriteU16(c.S0 + 66, (ushort)(c.V0));
    c.V0 = 15;
    mem.WriteU16(c.S0 + 64, (ushort)(c.V0));
    c.V0 = 1;
    mem.WriteU16(c.S0 + 60, (ushort)(c.V0));
    c.V0 = 4;
    mem.WriteU8(c.S0 + 70, (byte)(c.V0));
    mem.WriteU8(c.S0 + 71, (byte)(c.V0));
    c.V0 = 4;
    mem.WriteU16(c.S0 + 82, (ushort)(c.V0));
  } else {
    c.A0 = c.S0;
    c.RA = 0x801B8718;
    DestroyEntity_cat(c, m);
  }
  c.RA = mem.ReadU32(c.SP + 20);
  c.S0 = mem.ReadU32(c.SP + 16);
  c.SP = c.SP + 24;
}
/// <summary>
/// Step 0 initialises with 0x80180000+4404 and returns, step 1 may spawn a child, and other steps
/// do nothing.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801B872C(CpuContext c, IMemory m) {
  var mem = (PSMemory)m;
  c.SP = c.SP - 32;
  mem.WriteU32(c.SP + 20, c.S1);
  c.S1 = c.A0;
  mem.WriteU32(c.SP + 24, c.RA);
  mem.WriteU32(c.SP + 16, c.S0);
  c.V1 = mem.ReadU16(c.S1 + 44);
  if (c.V1 == 0) {
    c.V0 = 1;
  } else {
    c.V0 = 1;
    if (c.V1 != c.V0) {
      goto L;
    }
    goto L2;
  }
  c.A0 = 0x80180000;
  c.A0 = c.A0 + 4404;
  c.RA = 0x801B8770;
  InitializeEntity_cat(c, m);
  goto L;
L2:
  c.RA = 0x801B8780;
  Random_cat(c, m);
  // Spawns only when the low three bits of Random_cat's result are zero.
  c.V0 = c.V0 & 7;
  if (c.V0 == 0) {
    c.A0 = 0x80070000;
    c.A0 = c.A0 + 25304;
    c.A1 = 0x80080000;
    c.A1 = c.A1 - 4136;
    c.RA = 0x801B87A4;
    AllocEntity_cat(c, m);
    c.S0 = c.V0;
    if (c.S0 == 0) {
      c.A0 = 2;
    } else {
      c.A0 = 2;
      c.A1 = c.S1;
      c.A2 = c.S0;
      c.RA = 0x801B87BC;
      // Calls the routine at 0x801BDD90 with A0 = 2, A1 = this entity and A2 = the new one.
      Dispatcher.Call(c, m, 0x801BDD90);
      c.RA = 0x801B87C4;
      Random_cat(c, m);
      c.V0 = c.V0 & 3;
      // -16384 as a halfword is 0xC000, so offset 48 of the new entity gets 0xC000 to 0xC003, for
      // example 0xC002 when Random_cat & 3 is 2.
      c.V0 = c.V0 - 16384;
      mem.WriteU16(c.S0 + 48, (ushort)(c.V0));
    }
  }
L:
  c.RA = mem.ReadU32(c.SP + 24);
  c.S1 = mem.ReadU32(c.SP + 20);
  c.S0 = mem.ReadU32(c.SP + 16);
  c.SP = c.SP + 32;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801B87E8(CpuContext c, IMemory m) {
  var mem = (PSMemory)m;
  c.V0 = 0x80070000;
  c.V0 = mem.ReadU16(c.V0 + 12430);
  c.SP = c.SP - 32;
  mem.WriteU32(c.SP + 16, c.S0);
  c.S0 = c.A0;
  mem.WriteU32(c.SP + 24, c.RA);
  mem.WriteU32(c.SP + 20, c.S1);
  c.V0 = 0 - c.V0;
lB:
  ZalriVel.Runtime.Interrupts.Poll(c, m);
  // S1 ends as the negated halfword at 0x80070000+12430 raised by 62 until it is no longer below
  // -62: 200 gives -200, -138, -76, then -14.
  c.S1 = c.V0;
  c.V0 = c.V0 << 16;
  c.V0 = (uint)((int)c.V0 >> 16);
  c.V0 = (uint)((int)c.V0 < -62 ? 1 : 0);
  if (c.V0 == 0) {
    c.V0 = c.S1 + 62;
    goto exit;
  }
  c.V0 = c.S1 + 62;
  goto lB;
exit:
  c.V0 = mem.ReadU16(c.S0 + 44);
  // A zero step runs the one-time setup and bumps the step; a nonzero step goes straight to the
  // per-pass update, with A0 left unused.
  if (c.V0 != 0) {
    c.A0 = 4;
  } else {
    c.A0 = 4;
    c.V0 = mem.ReadU16(c.S0 + 44);
    c.V0 = c.V0 + 1;
    mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
    c.V0 = 0x80040000;
    c.V0 = mem.ReadU32(c.V0 - 14408);
    c.A1 = 16;
    c.RA = 0x801B8854;
    // Calls the word at 0x80040000-14408 with A0 = 4 and A1 = 16; the result is sign-extended from
    // 16 bits and stored at offset 100 on both paths, and -1 destroys the entity and returns
    // before FntPrint.
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V1 = 0xFFFFFFFF;
    if (c.V0 != c.V1) {
      mem.WriteU32(c.S0 + 100, c.V0);
    } else {
      mem.WriteU32(c.S0 + 100, c.V0);
      c.A0 = c.S0;
      c.RA = 0x801B8870;
      DestroyEntity_cat(c, m);
      goto L;
    }
    c.V1 = mem.ReadU32(c.S0 + 100);
    c.V0 = 0x04800000;
    mem.WriteU32(c.S0 + 52, c.V0);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    // ((V1*3) << 2) + V1 = 13*V1, then << 2 gives 52*V1, so index 2 selects 0x80080000+28652+104.
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80080000;
    c.V1 = c.V1 + 28652;
    c.A2 = c.V0 + c.V1;
    if (c.A2 == 0) {
      c.A3 = 0;
      goto finish;
    }
    c.A3 = 0;
    c.T3 = 1;
    c.T2 = 129;
    c.T1 = 63;
    c.T0 = 222;
    c.V0 = c.A3 & 7;
lB2:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.V1 = c.V0 << 5;
    c.V1 = c.V1 - c.V0;
    c.V1 = c.V1 << 1;
    // A3 counts records, with column = A3 & 7 and row = A3 >> 3; x is S1 + column*62 and x + 62, y
    // is row*95 + 28 and y + 95, so A3 = 9 gives x of S1+62 and S1+124 and y of 123 and 218.
    c.V1 = c.S1 + c.V1;
    c.A1 = c.V1 + 62;
    c.A0 = (uint)((int)c.A3 >> 3);
    c.V0 = c.A0 << 1;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 5;
    c.V0 = c.V0 - c.A0;
    c.V0 = c.V0 + 28;
    mem.WriteU16(c.A2 + 32, (ushort)(c.V1));
    mem.WriteU16(c.A2 + 8, (ushort)(c.V1));
    mem.WriteU16(c.A2 + 10, (ushort)(c.V0));
    // Reading offset 10 back yields the top y as a 16-bit value, which plus 95 gives the bottom y
    // written at offsets 34 and 46.
    c.V1 = mem.ReadU16(c.A2 + 10);
    mem.WriteU16(c.A2 + 22, (ushort)(c.V0));
    c.V0 = 15;
    mem.WriteU16(c.A2 + 26, (ushort)(c.V0));
    c.V0 = 143;
    mem.WriteU16(c.A2 + 14, (ushort)(c.V0));
    c.V0 = 32;
    mem.WriteU16(c.A2 + 38, (ushort)(c.V0));
    c.V0 = 2;
    mem.WriteU16(c.A2 + 44, (ushort)(c.A1));
    mem.WriteU16(c.A2 + 20, (ushort)(c.A1));
    mem.WriteU8(c.A2 + 12, (byte)(c.T3));
    mem.WriteU8(c.A2 + 13, (byte)(c.T2));
    mem.WriteU8(c.A2 + 24, (byte)(c.T1));
    mem.WriteU8(c.A2 + 25, (byte)(c.T2));
    mem.WriteU8(c.A2 + 36, (byte)(c.T3));
    mem.WriteU8(c.A2 + 37, (byte)(c.T0));
    mem.WriteU8(c.A2 + 48, (byte)(c.T1));
    mem.WriteU8(c.A2 + 49, (byte)(c.T0));
    mem.WriteU16(c.A2 + 50, (ushort)(c.V0));
    c.V1 = c.V1 + 95;
    mem.WriteU16(c.A2 + 34, (ushort)(c.V1));
    mem.WriteU16(c.A2 + 46, (ushort)(c.V1));
    c.V0 = 0x80040000;
    c.V0 = mem.ReadU8(c.V0 - 16850);
    // Offset 50 keeps 2 while the flag byte at 0x80040000-16850 is nonzero, and gets 14 otherwise.
    if (c.V0 != 0) {
      c.A3 = c.A3 + 1;
    } else {
      c.A3 = c.A3 + 1;
      c.V0 = 14;
      mem.WriteU16(c.A2 + 50, (ushort)(c.V0));
    }
    // The word at offset 0 links to the next record, and a zero link ends the walk.
    c.A2 = mem.ReadU32(c.A2);
    if (c.A2 == 0) {
      goto exit_2;
    }
    c.V0 = c.A3 & 7;
    goto lB2;
exit_2:
    c.V0 = c.A3 & 7;
    goto finish;
  }
  c.A0 = 0x80040000;
  c.A0 = c.A0 - 16850;
  c.V1 = mem.ReadU8(c.S0 + 128);
  c.V0 = mem.ReadU8(c.A0);
  // A flag byte that differs from the copy saved at offset 128 sets offset 129, which starts the
  // stepping of byte 4 below.
  if (c.V1 == c.V0) {
    c.A3 = 0;
  } else {
    c.A3 = 0;
    c.V0 = 1;
    mem.WriteU8(c.S0 + 129, (byte)(c.V0));
  }
  c.V0 = mem.ReadU32(c.S0 + 100);
  c.V1 = c.V0 << 1;
  c.V1 = c.V1 + c.V0;
  c.V1 = c.V1 << 2;
  c.V1 = c.V1 + c.V0;
  c.V1 = c.V1 << 2;
  c.V0 = 0x80080000;
  c.V0 = c.V0 + 28652;
  c.A2 = c.V1 + c.V0;
  if (c.A2 != 0) {
    c.A1 = c.A0;
lB3:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.V0 = mem.ReadU8(c.A1);
    if (c.V0 != 0) {
      c.V0 = mem.ReadU16(c.A2 + 50);
      // 65527 clears bit 3 of offset 50 while the flag byte is nonzero.
      c.V0 = c.V0 & 65527;
      mem.WriteU16(c.A2 + 50, (ushort)(c.V0));
    }
    c.V0 = mem.ReadU8(c.S0 + 129);
    if (c.V0 == 0) {
      c.V0 = c.A3 & 7;
    } else {
      c.V0 = c.A3 & 7;
      c.V0 = mem.ReadU8(c.A2 + 4);
      // Below 128, byte 4 rises by 2 and is copied to bytes 5 and 6, and that word to offsets 16,
      // 28 and 40; 126 becomes 128, and the next test clears offset 129, leaving later records and
      // passes unchanged.
      c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
      if (c.V0 == 0) {
        mem.WriteU8(c.S0 + 129, (byte)(0));
      } else {
        c.V0 = mem.ReadU8(c.A2 + 4);
        c.V0 = c.V0 + 2;
        mem.WriteU8(c.A2 + 4, (byte)(c.V0));
        mem.WriteU8(c.A2 + 6, (byte)(c.V0));
        mem.WriteU8(c.A2 + 5, (byte)(c.V0));
        c.V0 = mem.ReadU32(c.A2 + 4);
        c.V1 = mem.ReadU32(c.A2 + 4);
        c.A0 = mem.ReadU32(c.A2 + 4);
        mem.WriteU32(c.A2 + 16, c.V0);
        mem.WriteU32(c.A2 + 28, c.V1);
        mem.WriteU32(c.A2 + 40, c.A0);
      }
      c.V0 = c.A3 & 7;
    }
    c.V1 = c.V0 << 5;
    c.V1 = c.V1 - c.V0;
    c.V1 = c.V1 << 1;
    // Each pass rewrites only x from the current S1, using the setup layout; y keeps its setup
    // values.
    c.V1 = c.S1 + c.V1;
    c.V0 = c.V1 + 62;
    mem.WriteU16(c.A2 + 32, (ushort)(c.V1));
    mem.WriteU16(c.A2 + 8, (ushort)(c.V1));
    mem.WriteU16(c.A2 + 44, (ushort)(c.V0));
    mem.WriteU16(c.A2 + 20, (ushort)(c.V0));
    c.A2 = mem.ReadU32(c.A2);
    if (c.A2 == 0) {
      goto exit_3;
    }
    c.A3 = c.A3 + 1;
    goto lB3;
exit_3:
    c.A3 = c.A3 + 1;
  }
finish:
  c.V0 = 0x80040000;
  c.V0 = mem.ReadU8(c.V0 - 16850);
  // Saving the flag byte at offset 128 lets the next pass detect a change.
  mem.WriteU8(c.S0 + 128, (byte)(c.V0));
  c.A0 = 0x801B0000;
  c.A0 = c.A0 + 26376;
  c.A1 = c.S1 << 16;
  c.A1 = (uint)((int)c.A1 >> 16);
  c.RA = 0x801B8AB8;
  SoTN_main.FntPrint(c, m);
L:
  c.RA = mem.ReadU32(c.SP + 24);
  c.S1 = mem.ReadU32(c.SP + 20);
  c.S0 = mem.ReadU32(c.SP + 16);
  c.SP = c.SP + 32;
}
/// <summary>
/// Prints the step at offset 44 via FntPrint; steps 0 to 4 jump through the word table at
/// 0x801B0000+26408 indexed by step*4, and larger steps only print.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801B8AD0(CpuContext c, IMemory m) {
  var mem = (PSMemory)m;
  uint target;
  c.SP = c.SP - 32;
  mem.WriteU32(c.SP + 20, c.S1);
  c.S1 = c.A0;
  mem.WriteU32(c.SP + 24, c.RA);
  mem.WriteU32(c.SP + 16, c.S0);
  c.A1 = mem.ReadU16(c.S1 + 44);
  c.A0 = 0x801B0000;
  c.A0 = c.A0 + 26392;
  c.RA = 0x801B8AF8;
  SoTN_main.FntPrint(c, m);
  c.V1 = mem.ReadU16(c.S1 + 44);
  c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
  if (c.V0 == 0) {
    c.V0 = c.V1 << 2;
    goto L;
  }
  c.V0 = c.V1 << 2;
  c.At = 0x801B0000;
  c.At = c.At + c.V0;
  c.V0 = mem.ReadU32(c.At + 26408);
  target = c.V0;
  // Known table targets branch to local labels; any other address is called through Dispatcher and
  // the method returns.
  if (target <= 0x801B8C2C) {
    if (target == 0x801B8B24) goto caseInit;
    if (target == 0x801B8C2C) goto caseSounds;
  } else {
    if (target == 0x801B8C50) goto caseWaitFlag;
    if (target == 0x801B8C80) goto caseSetup;
    if (target == 0x801B8CFC) goto caseSetFlag;
  }
  Dispatcher.Call(c, m, c.V0);
  return;
caseInit:
  c.A0 = 0x80180000;
  c.A0 = c.A0 + 4416;
  c.RA = 0x801B8B34;
  InitializeEntity_cat(c, m);
  // A nonzero halfword at offset 48 calls the pointer in the word at 0x80040000-14380 with 32779,
  // clears bit 7 of the word at 0x80070000+12448 and destroys the entity.
  c.V0 = mem.ReadU16(c.S1 + 48);
  if (c.V0 != 0) {
    c.V0 = 0x80040000;
    c.V0 = mem.ReadU32(c.V0 - 14380);
    c.A0 = 32779;
    c.RA = 0x801B8B58;
    Dispatcher.Call(c, m, c.V0);
    c.V1 = 0x80070000;
    c.V1 = c.V1 + 12448;
    c.V0 = mem.ReadU32(c.V1);
    c.A0 = c.S1;
    // 65407 is 0xFF7F, so the AND also clears bits 16 to 31 of that word.
    c.V0 = c.V0 & 65407;
    mem.WriteU32(c.V1, c.V0);
    c.RA = 0x801B8B74;
    DestroyEntity_cat(c, m);
    goto L;
  }
  c.V0 = 0x80040000;
  c.V0 = mem.ReadU8(c.V0 - 16850);
  if (c.V0 == 0) {
    c.A0 = 32772;
  } else {
    c.A0 = 32772;
    c.A1 = 0x80070000;
    c.A1 = c.A1 + 12448;
    c.S0 = 0x80040000;
    c.S0 = c.S0 - 14380;
    c.V0 = mem.ReadU32(c.A1);
    c.V1 = mem.ReadU32(c.S0);
    // With the flag byte set, bit 7 is set and the pointer, reread through callee-saved S0 before
    // each call, is called with 32772, 32774, 32775, 32776 and 32779; the step then becomes 4.
    c.V0 = c.V0 | 128;
    mem.WriteU32(c.A1, c.V0);
    c.RA = 0x801B8BB4;
    Dispatcher.Call(c, m, c.V1);
    c.V0 = mem.ReadU32(c.S0);
    c.A0 = 32774;
    c.RA = 0x801B8BC4;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = mem.ReadU32(c.S0);
    c.A0 = 32775;
    c.RA = 0x801B8BD4;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = mem.ReadU32(c.S0);
    c.A0 = 32776;
    c.RA = 0x801B8BE4;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = mem.ReadU32(c.S0);
    c.A0 = 32779;
    c.RA = 0x801B8BF4;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = 4;
    mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
    goto L;
  }
  // With the flag byte clear, bit 7 is cleared and the pointer is called once with 32778, with no
  // step change.
  c.A0 = 32778;
  c.V0 = 0x80070000;
  c.V0 = c.V0 + 12448;
  c.V1 = mem.ReadU32(c.V0);
  c.A1 = 0x80040000;
  c.A1 = mem.ReadU32(c.A1 - 14380);
  c.V1 = c.V1 & 65407;
  mem.WriteU32(c.V0, c.V1);
  c.RA = 0x801B8C24;
  Dispatcher.Call(c, m, c.A1);
  goto L;
caseSounds:
  c.S0 = 0x80040000;
  c.S0 = c.S0 - 14380;
  c.V0 = mem.ReadU32(c.S0);
  c.A0 = 40963;
  c.RA = 0x801B8C44;
  Dispatcher.Call(c, m, c.V0);
  c.V0 = mem.ReadU32(c.S0);
  c.A0 = 40965;
  goto callAndAdvance;
caseWaitFlag:
  c.V0 = 0x80040000;
  c.V0 = mem.ReadU8(c.V0 - 16850);
  if (c.V0 == 0) {
    goto L;
  }
  c.V0 = 0x80040000;
  c.V0 = mem.ReadU32(c.V0 - 14364);
  c.A0 = 3;
  c.RA = 0x801B8C78;
  Dispatcher.Call(c, m, c.V0);
  goto advance;
caseSetup:
  c.A0 = 32772;
  c.A1 = 0x80070000;
  c.A1 = c.A1 + 12448;
  c.S0 = 0x80040000;
  c.S0 = c.S0 - 14380;
  c.V0 = mem.ReadU32(c.A1);
  c.V1 = mem.ReadU32(c.S0);
  c.V0 = c.V0 | 128;
  mem.WriteU32(c.A1, c.V0);
  c.RA = 0x801B8CA8;
  Dispatcher.Call(c, m, c.V1);
  c.V0 = mem.ReadU32(c.S0);
  c.A0 = 32774;
  c.RA = 0x801B8CB8;
  Dispatcher.Call(c, m, c.V0);
  c.V0 = mem.ReadU32(c.S0);
  c.A0 = 32775;
  c.RA = 0x801B8CC8;
  Dispatcher.Call(c, m, c.V0);
  c.V0 = mem.ReadU32(c.S0);
  c.A0 = 32776;
  c.RA = 0x801B8CD8;
  Dispatcher.Call(c, m, c.V0);
  c.V0 = mem.ReadU32(c.S0);
  c.A0 = 32779;
callAndAdvance:
  c.RA = 0x801B8CE8;
  Dispatcher.Call(c, m, c.V0);
advance:
  c.V0 = mem.ReadU16(c.S1 + 44);
  c.V0 = c.V0 + 1;
  mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
  goto L;
caseSetFlag:
  c.V1 = 0x80070000;
  c.V1 = c.V1 + 12448;
  c.V0 = mem.ReadU32(c.V1);
  c.V0 = c.V0 | 128;
  mem.WriteU32(c.V1, c.V0);
L:
  c.RA = mem.ReadU32(c.SP + 24);
  c.S1 = mem.ReadU32(c.SP + 20);
  c.S0 = mem.ReadU32(c.SP + 16);
  c.SP = c.SP + 32;
}
} }
