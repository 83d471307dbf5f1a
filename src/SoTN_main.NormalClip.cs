/*
 * Runs geometry coprocessor work for callers that pass arguments in CpuContext registers and on
 * the guest stack. Most routines load vertex words from guest memory into Gte data registers, run
 * one or more Gte operations, and write results back through A3 and through pointers held in stack
 * slots from SP+16 upward. The RotAverage and Nclip routines share one sequence of transform,
 * optional face test and depth average, and return a Gte register in V0. RotMatrix and
 * RotMatrixYXZ use no Gte at all. They build nine 16-bit values from three angles, using a word
 * table in guest memory and products shifted right by 12 through LO.
 */
namespace Recompiled {
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Sdk;
public static partial class SoTN_main {

[MethodImpl(MethodImplOptions.NoInlining)]
public static void NormalClip(CpuContext c, IMemory m) {
  // Places the packed words from A0, A1 and A2 into registers 12, 13 and 14, where NormalClipS
  // expects them.
  Gte.Write(12, c.A0);
  Gte.Write(14, c.A2);
  Gte.Write(13, c.A1);
  // NormalClipS does all the work, so both entry points return the same V0.
  NormalClipS(c, m);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void NormalClipS(CpuContext c, IMemory m) {
  // Nothing is loaded here, so registers 12-14 must already hold the three points, whether from
  // NormalClip or from an earlier transform.
  Gte.Nclip();
  // V0 holds register 24 as a signed value packed in a uint. The Nclip variants below pass a face
  // only when this value is above zero.
  c.V0 = Gte.Read(24);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RotTransPers4(CpuContext c, IMemory m) {
  // Delegates entirely to the runtime's LibGte version, with the same context and memory.
  LibGte.RotTransPers4(c, m);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RotAverage3(CpuContext c, IMemory m) {
  PSMemory mem = (PSMemory)m;
  uint v0;
  uint v1;
  uint at;
  uint t9;

  // A0, A1 and A2 each point to two words per vertex. These are loaded into register pairs 0-1,
  // 2-3 and 4-5 before the three-point transform.
  v0 = mem.ReadU32(c.A0);
  Gte.Write(0, v0);
  v0 = mem.ReadU32(c.A0 + 4);
  Gte.Write(1, v0);
  v0 = mem.ReadU32(c.A1);
  Gte.Write(2, v0);
  v0 = mem.ReadU32(c.A1 + 4);
  Gte.Write(3, v0);
  v0 = mem.ReadU32(c.A2);
  Gte.Write(4, v0);
  v0 = mem.ReadU32(c.A2 + 4);
  Gte.Write(5, v0);
  Gte.Rtpt(12, false);
  // Under the MIPS O32 convention the fifth and later arguments start at SP+16, so these four
  // words are destination pointers.
  c.T0 = mem.ReadU32(c.SP + 16);
  c.T1 = mem.ReadU32(c.SP + 20);
  c.T2 = mem.ReadU32(c.SP + 24);
  c.T3 = mem.ReadU32(c.SP + 28);
  v0 = Gte.Read(12);
  mem.WriteU32(c.A3, v0);
  v1 = Gte.Read(13);
  mem.WriteU32(c.T0, v1);
  at = Gte.Read(14);
  mem.WriteU32(c.T1, at);
  // T0 can take the status word here because its pointer was already used by the store above.
  c.T0 = Gte.ReadControl(31);
  t9 = Gte.Read(8);
  mem.WriteU32(c.T2, t9);
  mem.WriteU32(c.T3, c.T0);
  // Averaging runs only after every result has been copied out, and its value returns in V0 from
  // register 7.
  Gte.Avsz3();
  c.V0 = Gte.Read(7);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RotAverage4(CpuContext c, IMemory m) {
  PSMemory mem = (PSMemory)m;
  uint v0;
  uint v1;
  uint at;
  uint t9;

  v0 = mem.ReadU32(c.A0);
  Gte.Write(0, v0);
  v0 = mem.ReadU32(c.A0 + 4);
  Gte.Write(1, v0);
  v0 = mem.ReadU32(c.A1);
  Gte.Write(2, v0);
  v0 = mem.ReadU32(c.A1 + 4);
  Gte.Write(3, v0);
  v0 = mem.ReadU32(c.A2);
  Gte.Write(4, v0);
  v0 = mem.ReadU32(c.A2 + 4);
  Gte.Write(5, v0);
  Gte.Rtpt(12, false);
  c.T0 = mem.ReadU32(c.SP + 16);
  c.T1 = mem.ReadU32(c.SP + 20);
  c.T2 = mem.ReadU32(c.SP + 24);
  v0 = Gte.Read(12);
  mem.WriteU32(c.T0, v0);
  v1 = Gte.Read(13);
  mem.WriteU32(c.T1, v1);
  at = Gte.Read(14);
  mem.WriteU32(c.T2, at);
  // The first status word is kept in V1, and the caller sees that register changed, so it can
  // later be merged with the fourth point's status.
  c.V1 = Gte.ReadControl(31);
  // The fourth vertex at A3 reuses registers 0 and 1. The first three screen results must be
  // stored before this, because Rtps delivers its point in register 14.
  v0 = mem.ReadU32(c.A3);
  Gte.Write(0, v0);
  v0 = mem.ReadU32(c.A3 + 4);
  Gte.Write(1, v0);
  Gte.Rtps(12, false);
  c.T0 = mem.ReadU32(c.SP + 28);
  c.T1 = mem.ReadU32(c.SP + 32);
  c.T2 = mem.ReadU32(c.SP + 36);
  at = Gte.Read(14);
  mem.WriteU32(c.T0, at);
  c.T0 = Gte.ReadControl(31);
  t9 = Gte.Read(8);
  mem.WriteU32(c.T1, t9);
  // OR keeps every status bit raised by either transform. For example, 0x1000 from the first and
  // 0x2 from the second give 0x1002.
  c.T0 = c.T0 | c.V1;
  mem.WriteU32(c.T2, c.T0);
  // Six stack arguments, SP+16 through SP+36, serve as destinations here. The average itself is
  // returned in V0.
  Gte.Avsz4();
  c.V0 = Gte.Read(7);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RotAverageNclip3(CpuContext c, IMemory m) {
  PSMemory mem = (PSMemory)m;
  uint v0;
  uint v1;
  uint at;
  uint t9;

  v0 = mem.ReadU32(c.A0);
  Gte.Write(0, v0);
  v0 = mem.ReadU32(c.A0 + 4);
  Gte.Write(1, v0);
  v0 = mem.ReadU32(c.A1);
  Gte.Write(2, v0);
  v0 = mem.ReadU32(c.A1 + 4);
  Gte.Write(3, v0);
  v0 = mem.ReadU32(c.A2);
  Gte.Write(4, v0);
  v0 = mem.ReadU32(c.A2 + 4);
  Gte.Write(5, v0);
  Gte.Rtpt(12, false);
  // The status word goes to the pointer at SP+32 before the face test, so it is written even when
  // the face is rejected.
  c.T0 = mem.ReadU32(c.SP + 32);
  c.T1 = Gte.ReadControl(31);
  mem.WriteU32(c.T0, c.T1);
  Gte.Nclip();
  c.T0 = mem.ReadU32(c.SP + 16);
  c.T1 = mem.ReadU32(c.SP + 20);
  c.T2 = mem.ReadU32(c.SP + 24);
  c.V0 = Gte.Read(24);
  // This is a signed test. Zero or any negative value skips every other store, leaving the
  // destinations at A3 and SP+16 to SP+28 unchanged, and V0 still returns the raw test value.
  if ((int)(c.V0) > 0) {
    v0 = Gte.Read(12);
    mem.WriteU32(c.A3, v0);
    v1 = Gte.Read(13);
    mem.WriteU32(c.T0, v1);
    at = Gte.Read(14);
    mem.WriteU32(c.T1, at);
    t9 = Gte.Read(8);
    mem.WriteU32(c.T2, t9);
    Gte.Avsz3();
    // The average goes through the pointer at SP+28, because V0 already carries the face test
    // result.
    c.T1 = mem.ReadU32(c.SP + 28);
    c.T0 = Gte.Read(7);
    mem.WriteU32(c.T1, c.T0);
  }
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RotAverageNclip4(CpuContext c, IMemory m) {
  PSMemory mem = (PSMemory)m;
  uint v0;
  uint v1;
  uint at;
  uint t9;

  v0 = mem.ReadU32(c.A0);
  Gte.Write(0, v0);
  v0 = mem.ReadU32(c.A0 + 4);
  Gte.Write(1, v0);
  v0 = mem.ReadU32(c.A1);
  Gte.Write(2, v0);
  v0 = mem.ReadU32(c.A1 + 4);
  Gte.Write(3, v0);
  v0 = mem.ReadU32(c.A2);
  Gte.Write(4, v0);
  v0 = mem.ReadU32(c.A2 + 4);
  Gte.Write(5, v0);
  Gte.Rtpt(12, false);
  // The status of the first three points is stored to the SP+40 destination at once, and is kept
  // in V1 for merging later.
  c.T0 = mem.ReadU32(c.SP + 40);
  c.V1 = Gte.ReadControl(31);
  mem.WriteU32(c.T0, c.V1);
  // Only the first three points are tested, so the fourth vertex is never transformed when the
  // test fails.
  Gte.Nclip();
  c.T0 = mem.ReadU32(c.SP + 16);
  c.T1 = mem.ReadU32(c.SP + 20);
  c.T2 = mem.ReadU32(c.SP + 24);
  c.V0 = Gte.Read(24);
  if ((int)(c.V0) > 0) {
    v0 = Gte.Read(12);
    mem.WriteU32(c.T0, v0);
    v1 = Gte.Read(13);
    mem.WriteU32(c.T1, v1);
    at = Gte.Read(14);
    mem.WriteU32(c.T2, at);
    v0 = mem.ReadU32(c.A3);
    Gte.Write(0, v0);
    v0 = mem.ReadU32(c.A3 + 4);
    Gte.Write(1, v0);
    Gte.Rtps(12, false);
    c.T0 = mem.ReadU32(c.SP + 28);
    c.T1 = mem.ReadU32(c.SP + 32);
    // The SP+40 destination is written a second time, now holding both statuses merged. This
    // replaces the value stored before the test.
    c.T2 = mem.ReadU32(c.SP + 40);
    at = Gte.Read(14);
    mem.WriteU32(c.T0, at);
    c.T3 = Gte.ReadControl(31);
    t9 = Gte.Read(8);
    mem.WriteU32(c.T1, t9);
    c.T3 = c.T3 | c.V1;
    mem.WriteU32(c.T2, c.T3);
    Gte.Avsz4();
    // The average goes through SP+36, while V0 keeps the test value.
    c.T1 = mem.ReadU32(c.SP + 36);
    c.T0 = Gte.Read(7);
    mem.WriteU32(c.T1, c.T0);
  }
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RotAverageNclipColorCol3(CpuContext c, IMemory m) {
  PSMemory mem = (PSMemory)m;
  uint v0;
  uint v1;
  uint at;
  uint t6;
  uint t7;
  uint t8;

  v0 = mem.ReadU32(c.A0);
  Gte.Write(0, v0);
  v0 = mem.ReadU32(c.A0 + 4);
  Gte.Write(1, v0);
  v0 = mem.ReadU32(c.A1);
  Gte.Write(2, v0);
  v0 = mem.ReadU32(c.A1 + 4);
  Gte.Write(3, v0);
  v0 = mem.ReadU32(c.A2);
  Gte.Write(4, v0);
  v0 = mem.ReadU32(c.A2 + 4);
  Gte.Write(5, v0);
  Gte.Rtpt(12, false);
  // Eleven stack arguments, SP+16 to SP+56, are read here, and the status pointer is the last of
  // them.
  c.T0 = mem.ReadU32(c.SP + 56);
  c.T1 = Gte.ReadControl(31);
  mem.WriteU32(c.T0, c.T1);
  Gte.Nclip();
  // These three stack arguments are input pointers, dereferenced only when the face passes.
  c.T0 = mem.ReadU32(c.SP + 16);
  c.T1 = mem.ReadU32(c.SP + 20);
  c.T2 = mem.ReadU32(c.SP + 24);
  c.V0 = Gte.Read(24);
  // On rejection, only the first word at A3 is loaded into register 0 before returning. No output
  // besides the status is written.
  if ((int)(c.V0) <= 0) {
    v0 = mem.ReadU32(c.A3);
    Gte.Write(0, v0);
    return;
  }
  // A3 and the three stack pointers supply seven words: pairs into registers 0-1, 2-3 and 4-5, and
  // one word into register 6. This overwrites the vertex words loaded at the start.
  v0 = mem.ReadU32(c.A3);
  Gte.Write(0, v0);
  v0 = mem.ReadU32(c.A3 + 4);
  Gte.Write(1, v0);
  v0 = mem.ReadU32(c.T0);
  Gte.Write(2, v0);
  v0 = mem.ReadU32(c.T0 + 4);
  Gte.Write(3, v0);
  v0 = mem.ReadU32(c.T1);
  Gte.Write(4, v0);
  v0 = mem.ReadU32(c.T1 + 4);
  Gte.Write(5, v0);
  v0 = mem.ReadU32(c.T2);
  Gte.Write(6, v0);
  Gte.NcctOp(12, true);
  // Six output pointers follow. Three receive the screen points from registers 12-14 and three
  // receive NcctOp's results from registers 20-22.
  c.T0 = mem.ReadU32(c.SP + 28);
  c.T1 = mem.ReadU32(c.SP + 32);
  c.T2 = mem.ReadU32(c.SP + 36);
  c.T3 = mem.ReadU32(c.SP + 40);
  c.T4 = mem.ReadU32(c.SP + 44);
  c.T5 = mem.ReadU32(c.SP + 48);
  v0 = Gte.Read(12);
  mem.WriteU32(c.T0, v0);
  v1 = Gte.Read(13);
  mem.WriteU32(c.T1, v1);
  at = Gte.Read(14);
  mem.WriteU32(c.T2, at);
  t6 = Gte.Read(20);
  mem.WriteU32(c.T3, t6);
  t7 = Gte.Read(21);
  mem.WriteU32(c.T4, t7);
  t8 = Gte.Read(22);
  mem.WriteU32(c.T5, t8);
  Gte.Avsz3();
  // The average goes through SP+52, while V0 still carries the face test.
  c.T1 = mem.ReadU32(c.SP + 52);
  c.T0 = Gte.Read(7);
  mem.WriteU32(c.T1, c.T0);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RotMatrix(CpuContext c, IMemory m) {
  PSMemory mem = (PSMemory)m;
  ulong mult_temp;

  // A0 points to three signed 16-bit angles at offsets 0, 2 and 4. Each angle, masked to 12 bits,
  // indexes a 4096-word table whose first entry lies 7664 bytes below 2147680256; for example,
  // 5000 wraps to entry 904.
  c.T7 = (uint)(short)mem.ReadU16(c.A0);
  // The output pointer A1 is returned in V0.
  c.V0 = c.A1;
  if ((int)(c.T7) >= 0) {
    c.T9 = c.T7 & 4095;
    c.T8 = c.T9 << 2;
    c.T9 = 2147680256;
    c.T9 = c.T9 + c.T8;
    // Each entry packs two signed 16-bit halves. The low half is sign-extended with a shift pair,
    // and the high half with one arithmetic shift.
    c.T9 = mem.ReadU32(c.T9 - 7664);
    c.T8 = c.T9 << 16;
    c.T3 = (uint)((int)c.T8 >> 16);
    c.T0 = (uint)((int)c.T9 >> 16);
  } else {
    // A negative angle reads the entry at its negation, so -1 reads entry 1. Only the low half's
    // sign is then flipped, which makes the low half odd and the high half even in the angle.
    c.T9 = c.T7 & 4095;
    c.T7 = 0U - c.T7;
    c.T7 = c.T7 & 4095;
    c.T8 = c.T7 << 2;
    c.T9 = 2147680256;
    c.T9 = c.T9 + c.T8;
    c.T9 = mem.ReadU32(c.T9 - 7664);
    c.T8 = c.T9 << 16;
    c.T8 = (uint)((int)c.T8 >> 16);
    c.T3 = 0U - c.T8;
    c.T0 = (uint)((int)c.T9 >> 16);
  }
  c.T7 = (uint)(short)mem.ReadU16(c.A0 + 2);
  // The second angle's low half is kept twice with opposite signs: T6 holds it as is and T4 holds
  // its negation, so later products need no extra negate.
  if ((int)(c.T7) >= 0) {
    c.T9 = c.T7 & 4095;
    c.T8 = c.T9 << 2;
    c.T9 = 2147680256;
    c.T9 = c.T9 + c.T8;
    c.T9 = mem.ReadU32(c.T9 - 7664);
    c.T6 = c.T9 << 16;
    c.T6 = (uint)((int)c.T6 >> 16);
    c.T4 = 0U - c.T6;
    c.T1 = (uint)((int)c.T9 >> 16);
  } else {
    c.T9 = c.T7 & 4095;
    c.T7 = 0U - c.T7;
    c.T7 = c.T7 & 4095;
    c.T8 = c.T7 << 2;
    c.T9 = 2147680256;
    c.T9 = c.T9 + c.T8;
    c.T9 = mem.ReadU32(c.T9 - 7664);
    c.T4 = c.T9 << 16;
    c.T4 = (uint)((int)c.T4 >> 16);
    c.T6 = 0U - c.T4;
    c.T1 = (uint)((int)c.T9 >> 16);
  }
  // The uint operands give an unsigned product, but its low 32 bits, kept in LO, equal those of
  // the signed product. The shift by 12 therefore yields a signed result while the product fits in
  // 32 bits; for example, 4096 times 4096 is 16777216, which shifts to 4096.
  mult_temp = (ulong)((ulong)c.T1 * c.T3);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  c.T7 = (uint)(short)mem.ReadU16(c.A0 + 4);
  // The second angle's low half is stored unscaled at offset 4.
  mem.WriteU16(c.A1 + 4, (ushort)(c.T6 & 0xFFFF));
  c.T8 = c.LO;
  // The value is negated before the shift, which rounds toward minus infinity. An LO of 5 gives -5
  // >> 12 = -1, not 0.
  c.T9 = 0U - c.T8;
  c.T6 = (uint)((int)c.T9 >> 12);
  mult_temp = (ulong)((ulong)c.T1 * c.T0);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  mem.WriteU16(c.A1 + 10, (ushort)(c.T6 & 0xFFFF));
  // The product for offset 16 was started above. Both branches pick it up from LO before the third
  // lookup reuses the temporaries.
  if ((int)(c.T7) >= 0) {
    c.T9 = c.T7 & 4095;
    c.T7 = c.LO;
    c.T6 = (uint)((int)c.T7 >> 12);
    mem.WriteU16(c.A1 + 16, (ushort)(c.T6 & 0xFFFF));
    c.T8 = c.T9 << 2;
    c.T9 = 2147680256;
    c.T9 = c.T9 + c.T8;
    c.T9 = mem.ReadU32(c.T9 - 7664);
    c.T8 = c.T9 << 16;
    c.T5 = (uint)((int)c.T8 >> 16);
    c.T2 = (uint)((int)c.T9 >> 16);
  } else {
    c.T9 = c.T7 & 4095;
    c.T8 = c.LO;
    c.T6 = (uint)((int)c.T8 >> 12);
    mem.WriteU16(c.A1 + 16, (ushort)(c.T6 & 0xFFFF));
    c.T7 = 0U - c.T7;
    c.T7 = c.T7 & 4095;
    c.T8 = c.T7 << 2;
    c.T9 = 2147680256;
    c.T9 = c.T9 + c.T8;
    c.T9 = mem.ReadU32(c.T9 - 7664);
    c.T8 = c.T9 << 16;
    c.T8 = (uint)((int)c.T8 >> 16);
    c.T5 = 0U - c.T8;
    c.T2 = (uint)((int)c.T9 >> 16);
  }
  // From here the remaining offsets are filled, nine stores in all from 0 to 16. Three-factor
  // terms scale a two-factor product by 12 bits and then multiply again, so each step truncates
  // separately.
  mult_temp = (ulong)((ulong)c.T2 * c.T1);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  c.T7 = c.LO;
  c.T6 = (uint)((int)c.T7 >> 12);
  mem.WriteU16(c.A1, (ushort)(c.T6 & 0xFFFF));
  mult_temp = (ulong)((ulong)c.T5 * c.T1);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  c.T7 = c.LO;
  c.T6 = 0U - c.T7;
  c.T7 = (uint)((int)c.T6 >> 12);
  mult_temp = (ulong)((ulong)c.T2 * c.T4);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  mem.WriteU16(c.A1 + 2, (ushort)(c.T7 & 0xFFFF));
  c.T7 = c.LO;
  c.T8 = (uint)((int)c.T7 >> 12);
  // T8 is the third angle's high half times the negated second-angle low half, and it is reused
  // for offsets 6 and 12.
  mult_temp = (ulong)((ulong)c.T8 * c.T3);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  c.T7 = c.LO;
  c.T6 = (uint)((int)c.T7 >> 12);
  mult_temp = (ulong)((ulong)c.T5 * c.T0);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  c.T7 = c.LO;
  c.T9 = (uint)((int)c.T7 >> 12);
  c.T7 = c.T9 - c.T6;
  mult_temp = (ulong)((ulong)c.T8 * c.T0);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  mem.WriteU16(c.A1 + 6, (ushort)(c.T7 & 0xFFFF));
  c.T6 = c.LO;
  c.T7 = (uint)((int)c.T6 >> 12);
  mult_temp = (ulong)((ulong)c.T5 * c.T3);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  c.T6 = c.LO;
  c.T9 = (uint)((int)c.T6 >> 12);
  c.T6 = c.T9 + c.T7;
  mult_temp = (ulong)((ulong)c.T5 * c.T4);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  mem.WriteU16(c.A1 + 12, (ushort)(c.T6 & 0xFFFF));
  c.T7 = c.LO;
  c.T8 = (uint)((int)c.T7 >> 12);
  // T8 is recomputed from the third angle's low half, this time for offsets 8 and 14.
  mult_temp = (ulong)((ulong)c.T8 * c.T3);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  c.T7 = c.LO;
  c.T6 = (uint)((int)c.T7 >> 12);
  mult_temp = (ulong)((ulong)c.T2 * c.T0);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  c.T7 = c.LO;
  c.T9 = (uint)((int)c.T7 >> 12);
  c.T7 = c.T9 + c.T6;
  mult_temp = (ulong)((ulong)c.T8 * c.T0);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  mem.WriteU16(c.A1 + 8, (ushort)(c.T7 & 0xFFFF));
  c.T6 = c.LO;
  c.T7 = (uint)((int)c.T6 >> 12);
  mult_temp = (ulong)((ulong)c.T2 * c.T3);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  c.T6 = c.LO;
  c.T9 = (uint)((int)c.T6 >> 12);
  c.T6 = c.T9 - c.T7;
  mem.WriteU16(c.A1 + 14, (ushort)(c.T6 & 0xFFFF));
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RotMatrixYXZ(CpuContext c, IMemory m) {
  PSMemory mem = (PSMemory)m;
  ulong mult_temp;

  // The angle layout and table lookup match RotMatrix. Here, though, the first angle's low half is
  // kept both as T3 and negated as T6.
  c.T7 = (uint)(short)mem.ReadU16(c.A0);
  c.V0 = c.A1;
  if ((int)(c.T7) >= 0) {
    c.T9 = c.T7 & 4095;
    c.T8 = c.T9 << 2;
    c.T9 = 2147680256;
    c.T9 = c.T9 + c.T8;
    c.T9 = mem.ReadU32(c.T9 - 7664);
    c.T8 = c.T9 << 16;
    c.T3 = (uint)((int)c.T8 >> 16);
    c.T6 = 0U - c.T3;
    c.T0 = (uint)((int)c.T9 >> 16);
  } else {
    c.T9 = c.T7 & 4095;
    c.T7 = 0U - c.T7;
    c.T7 = c.T7 & 4095;
    c.T8 = c.T7 << 2;
    c.T9 = 2147680256;
    c.T9 = c.T9 + c.T8;
    c.T9 = mem.ReadU32(c.T9 - 7664);
    c.T6 = c.T9 << 16;
    c.T6 = (uint)((int)c.T6 >> 16);
    c.T3 = 0U - c.T6;
    c.T0 = (uint)((int)c.T9 >> 16);
  }
  c.T7 = (uint)(short)mem.ReadU16(c.A0 + 2);
  if ((int)(c.T7) >= 0) {
    c.T9 = c.T7 & 4095;
    c.T8 = c.T9 << 2;
    c.T9 = 2147680256;
    c.T9 = c.T9 + c.T8;
    c.T9 = mem.ReadU32(c.T9 - 7664);
    c.T8 = c.T9 << 16;
    c.T4 = (uint)((int)c.T8 >> 16);
    c.T1 = (uint)((int)c.T9 >> 16);
  } else {
    c.T9 = c.T7 & 4095;
    c.T7 = 0U - c.T7;
    c.T7 = c.T7 & 4095;
    c.T8 = c.T7 << 2;
    c.T9 = 2147680256;
    c.T9 = c.T9 + c.T8;
    c.T9 = mem.ReadU32(c.T9 - 7664);
    c.T8 = c.T9 << 16;
    c.T8 = (uint)((int)c.T8 >> 16);
    c.T4 = 0U - c.T8;
    c.T1 = (uint)((int)c.T9 >> 16);
  }
  mult_temp = (ulong)((ulong)c.T4 * c.T0);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  c.T7 = (uint)(short)mem.ReadU16(c.A0 + 4);
  // Offset 10 receives the negated first-angle low half unscaled.
  mem.WriteU16(c.A1 + 10, (ushort)(c.T6 & 0xFFFF));
  c.T8 = c.LO;
  c.T6 = (uint)((int)c.T8 >> 12);
  mult_temp = (ulong)((ulong)c.T1 * c.T0);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  // Offsets 4, 16, 6 and 8 are each the first angle's high half times one half of the second or
  // third angle, shifted by 12.
  mem.WriteU16(c.A1 + 4, (ushort)(c.T6 & 0xFFFF));
  if ((int)(c.T7) >= 0) {
    c.T9 = c.T7 & 4095;
    c.T7 = c.LO;
    c.T6 = (uint)((int)c.T7 >> 12);
    mem.WriteU16(c.A1 + 16, (ushort)(c.T6 & 0xFFFF));
    c.T8 = c.T9 << 2;
    c.T9 = 2147680256;
    c.T9 = c.T9 + c.T8;
    c.T9 = mem.ReadU32(c.T9 - 7664);
    c.T8 = c.T9 << 16;
    c.T5 = (uint)((int)c.T8 >> 16);
    c.T2 = (uint)((int)c.T9 >> 16);
  } else {
    c.T9 = c.T7 & 4095;
    c.T8 = c.LO;
    c.T6 = (uint)((int)c.T8 >> 12);
    mem.WriteU16(c.A1 + 16, (ushort)(c.T6 & 0xFFFF));
    c.T7 = 0U - c.T7;
    c.T7 = c.T7 & 4095;
    c.T8 = c.T7 << 2;
    c.T9 = 2147680256;
    c.T9 = c.T9 + c.T8;
    c.T9 = mem.ReadU32(c.T9 - 7664);
    c.T8 = c.T9 << 16;
    c.T8 = (uint)((int)c.T8 >> 16);
    c.T5 = 0U - c.T8;
    c.T2 = (uint)((int)c.T9 >> 16);
  }
  mult_temp = (ulong)((ulong)c.T5 * c.T0);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  c.T7 = c.LO;
  c.T6 = (uint)((int)c.T7 >> 12);
  mem.WriteU16(c.A1 + 6, (ushort)(c.T6 & 0xFFFF));
  mult_temp = (ulong)((ulong)c.T2 * c.T0);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  c.T7 = c.LO;
  c.T6 = (uint)((int)c.T7 >> 12);
  mult_temp = (ulong)((ulong)c.T4 * c.T3);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  mem.WriteU16(c.A1 + 8, (ushort)(c.T6 & 0xFFFF));
  c.T7 = c.LO;
  // T8 is the product of the first two angles' low halves, and it serves as a scaled factor for
  // offsets 0 and 2.
  c.T8 = (uint)((int)c.T7 >> 12);
  mult_temp = (ulong)((ulong)c.T8 * c.T5);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  c.T7 = c.LO;
  c.T6 = (uint)((int)c.T7 >> 12);
  mult_temp = (ulong)((ulong)c.T1 * c.T2);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  c.T7 = c.LO;
  c.T9 = (uint)((int)c.T7 >> 12);
  c.T7 = c.T9 + c.T6;
  mult_temp = (ulong)((ulong)c.T1 * c.T5);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  mem.WriteU16(c.A1, (ushort)(c.T7 & 0xFFFF));
  c.T6 = c.LO;
  c.T9 = (uint)((int)c.T6 >> 12);
  // Unlike offset 10 in RotMatrix, the value is negated after the shift. A product of 5 therefore
  // gives 0 rather than -1.
  c.T7 = 0U - c.T9;
  mult_temp = (ulong)((ulong)c.T8 * c.T2);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  c.T6 = c.LO;
  c.T9 = (uint)((int)c.T6 >> 12);
  c.T6 = c.T7 + c.T9;
  mult_temp = (ulong)((ulong)c.T1 * c.T3);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  mem.WriteU16(c.A1 + 2, (ushort)(c.T6 & 0xFFFF));
  c.T7 = c.LO;
  // T8 becomes the second angle's high half times the first angle's low half, which feeds offsets
  // 14 and 12.
  c.T8 = (uint)((int)c.T7 >> 12);
  mult_temp = (ulong)((ulong)c.T8 * c.T2);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  c.T7 = c.LO;
  c.T6 = (uint)((int)c.T7 >> 12);
  mult_temp = (ulong)((ulong)c.T4 * c.T5);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  c.T7 = c.LO;
  c.T9 = (uint)((int)c.T7 >> 12);
  c.T7 = c.T9 + c.T6;
  mult_temp = (ulong)((ulong)c.T4 * c.T2);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  mem.WriteU16(c.A1 + 14, (ushort)(c.T7 & 0xFFFF));
  c.T6 = c.LO;
  c.T9 = (uint)((int)c.T6 >> 12);
  // Offset 12 is built like offset 2, with the negation applied after the shift.
  c.T7 = 0U - c.T9;
  mult_temp = (ulong)((ulong)c.T8 * c.T5);
  c.LO = (uint)mult_temp;
  c.HI = (uint)(mult_temp >> 32);
  c.T6 = c.LO;
  c.T9 = (uint)((int)c.T6 >> 12);
  c.T6 = c.T7 + c.T9;
  mem.WriteU16(c.A1 + 12, (ushort)(c.T6 & 0xFFFF));
}

}
}
