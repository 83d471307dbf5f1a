/*
 * Runs three routines on emulated CPU registers and memory: a per-frame update for an entity that
 * shows a number as a chain of records, a routine that fills an entity from a layout record, and a
 * range check that spawns such entities. The display routine keeps all its state in the entity's
 * own fields: a step at +0x2c, a sub-step at +0x2e, digits at +0x80..+0x83 and a timer at +0x84.
 * It therefore has to be called once per frame with the same entity in A0. On its first frame it
 * splits the value into digits, asks a function pointer for a record chain and fills the records;
 * later frames animate them until the timer runs out and the entity is destroyed. The two range
 * entry points first run a widescreen pre-hook, which can skip the original routine.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;


namespace Recompiled
{
    public static partial class SoTN_rbo4
        {
            /// <summary>
            /// A0 holds the entity pointer, which stays in S0 throughout. S1 holds the parameter
            /// halfword from +0x30 and S2 points at the digit counter at +0x7e. Bits 0x3fff of the
            /// parameter are the value to split into digits, and bits 0x4000 and 0x8000 pick the
            /// layout and the animation.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void RBO4_EntityDamageDisplay(CpuContext c, IMemory m)
            {
              // Prologue: reserves 0x20 bytes of emulated stack and saves S0, S1, S2 and RA, which
              // the shared epilogue at L13 restores on every exit path.
              PSMemory p = (PSMemory)m;
              c.SP = c.SP - 0x20;
              p.WriteU32(c.SP + 0x10, c.S0);
              c.S0 = c.A0;
              p.WriteU32(c.SP + 0x1c, c.RA);
              p.WriteU32(c.SP + 0x18, c.S2);
              p.WriteU32(c.SP + 0x14, c.S1);
              // When +0x88 is nonzero, the entity is pinned each frame to the 32-bit pair at
              // 0x800733d8/0x800733dc, with 0xfff00000 added to y. Because the routine reads +0x2
              // and +0x6 as the integer halves, this adds -16 to y's integer half.
              c.V0 = p.ReadU16(c.S0 + 0x88);
              if (c.V0 == 0) {
                c.V1 = 0xfff00000;
              }
              else {
                c.V1 = 0xfff00000;
                c.V0 = 0x80070000;
                c.V0 = p.ReadU32(c.V0 + 0x33d8);
                p.WriteU32(c.S0, c.V0);
                c.V0 = 0x80070000;
                c.V0 = p.ReadU32(c.V0 + 0x33dc);
                c.V0 = c.V0 + c.V1;
                p.WriteU32(c.S0 + 0x4, c.V0);
              }
              // Step dispatch on +0x2c: 0 runs the setup below, 1 jumps to the timer code at L7
              // with V0 = 0xffff acting as a 16-bit decrement, and any other step returns without
              // work.
              c.V1 = p.ReadU16(c.S0 + 0x2c);
              if (c.V1 == 0) {
                c.V0 = 0x1;
              }
              else {
                  c.V0 = 0x1;
                if (c.V1 == c.V0) {
                    c.V0 = 0xffff;
                  goto L7;
                }
                    c.V0 = 0xffff;
                goto L13;
              }
              // Sub-step +0x2e counts setup frames, and a value of 9 destroys the entity. A
              // nonzero sub-step means setup already ran but no record chain was obtained, so only
              // the request at L2 is repeated, giving eight retries after the first attempt.
              c.V1 = p.ReadU16(c.S0 + 0x2e);
              c.V0 = 0x9;
              if (c.V1 == c.V0) {
                goto L8;
              }
              c.S1 = p.ReadU16(c.S0 + 0x30);
              if (c.V1 != 0) {
                c.S2 = c.S0 + 0x7e;
              }
              else {
                c.S2 = c.S0 + 0x7e;
                // Setup: calls RBO4_InitializeEntity with 0x801804c0 in A0, then clears the step.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x4c0;
                c.RA = 0x8019a3f0;
                RBO4_InitializeEntity(c, m);
                c.V1 = c.S1 & 0xffff;
                // Parameter 0xc000 (both flag bits set, value 0) stores no digits; it counts one
                // record at +0x7c and goes straight to the request.
                c.V0 = 0xc000;
                if (c.V1 == c.V0) {
                  p.WriteU16(c.S0 + 0x2c, (ushort)0x0);
                }
                else {
                  p.WriteU16(c.S0 + 0x2c, (ushort)0x0);
                  // Splits the value (parameter & 0x3fff) into decimal digits by reciprocal
                  // multiplication. The high word of x*0x10624dd3 shifted right 6 is x/1000;
                  // later, x*0x51eb851f shifted right 37 gives /100 and x*0xcccccccd shifted right
                  // 35 gives /10.
                  c.V0 = 0x10620000;
                  c.V0 = c.V0 | 0x4dd3;
                  c.A2 = c.S1 & 0x3fff;
                  ulong mul0 = (ulong)c.A2 * (ulong)c.V0;
                  c.LO = (uint)mul0;
                  c.HI = (uint)(mul0 >> 32);
                  c.V0 = c.HI;
                  c.A0 = c.V0 >> 6;
                  c.A1 = c.A0 & 0xffff;
                  // +0x7c counts records to request and +0x7e counts digits shown, and each shown
                  // digit bumps both. A leading zero is skipped while +0x7e is still 0, so 205
                  // stores 0,2,0,5 at +0x80..+0x83 but counts only the last three (+0x7e = 3).
                  if (c.A1 == 0) {
                    c.V0 = c.A1 << 5;
                  }
                  else {
                    c.V0 = c.A1 << 5;
                    c.V0 = p.ReadU16(c.S0 + 0x7c);
                    c.V1 = p.ReadU16(c.S0 + 0x7e);
                    c.V0 = c.V0 + 0x1;
                    c.V1 = c.V1 + 0x1;
                    p.WriteU16(c.S0 + 0x7c, (ushort)c.V0);
                    p.WriteU16(c.S0 + 0x7e, (ushort)c.V1);
                    c.V0 = c.A1 << 5;
                  }
                  // ((A1*32 - A1)*4 + A1)*8 equals A1*1000, so T0 becomes the value mod 1000. The
                  // same shift-and-add pattern gives *100 at L0 and *10 after L1.
                  c.V0 = c.V0 - c.A1;
                  c.V0 = c.V0 << 2;
                  c.V0 = c.V0 + c.A1;
                  c.V0 = c.V0 << 3;
                  c.T0 = c.A2 - c.V0;
                  c.V1 = 0x51eb0000;
                  c.V1 = c.V1 | 0x851f;
                  c.V0 = c.T0 & 0xffff;
                  ulong mul1 = (ulong)c.V0 * (ulong)c.V1;
                  c.LO = (uint)mul1;
                  c.HI = (uint)(mul1 >> 32);
                  p.WriteU8(c.S0 + 0x80, (byte)c.A0);
                  c.V0 = c.HI;
                  c.A0 = c.V0 >> 5;
                  c.V0 = c.A0 & 0xffff;
                  if (c.V0 == 0) {
                    c.V0 = p.ReadU16(c.S0 + 0x7e);
                    if (c.V0 == 0) {
                      c.V1 = c.A0 & 0xffff;
                      goto L0;
                    }
                    c.V1 = c.A0 & 0xffff;
                  }
                  c.V0 = p.ReadU16(c.S0 + 0x7c);
                  c.V1 = p.ReadU16(c.S0 + 0x7e);
                  c.V0 = c.V0 + 0x1;
                  c.V1 = c.V1 + 0x1;
                  p.WriteU16(c.S0 + 0x7c, (ushort)c.V0);
                  p.WriteU16(c.S0 + 0x7e, (ushort)c.V1);
                  c.V1 = c.A0 & 0xffff;
L0:
                  c.V0 = c.V1 << 1;
                  c.V0 = c.V0 + c.V1;
                  c.V0 = c.V0 << 3;
                  c.V0 = c.V0 + c.V1;
                  c.V0 = c.V0 << 2;
                  c.T0 = c.T0 - c.V0;
                  c.V1 = 0xcccc0000;
                  c.V1 = c.V1 | 0xcccd;
                  c.V0 = c.T0 & 0xffff;
                  ulong mul2 = (ulong)c.V0 * (ulong)c.V1;
                  c.LO = (uint)mul2;
                  c.HI = (uint)(mul2 >> 32);
                  p.WriteU8(c.S0 + 0x81, (byte)c.A0);
                  c.V0 = c.HI;
                  c.A0 = c.V0 >> 3;
                  c.V0 = c.A0 & 0xffff;
                  if (c.V0 == 0) {
                    c.V0 = p.ReadU16(c.S2);
                    if (c.V0 == 0) {
                      goto L1;
                    }
                  }
                  c.V0 = p.ReadU16(c.S0 + 0x7c);
                  c.V0 = c.V0 + 0x1;
                  p.WriteU16(c.S0 + 0x7c, (ushort)c.V0);
                  c.V0 = p.ReadU16(c.S2);
                  c.V0 = c.V0 + 0x1;
                  p.WriteU16(c.S2, (ushort)c.V0);
// The ones digit is always counted, so a value of 0 still shows one digit.
L1:
                  c.V0 = p.ReadU16(c.S0 + 0x7c);
                  c.V1 = c.A0 & 0xffff;
                  p.WriteU8(c.S0 + 0x82, (byte)c.A0);
                  c.V0 = c.V0 + 0x1;
                  p.WriteU16(c.S0 + 0x7c, (ushort)c.V0);
                  c.V0 = c.V1 << 2;
                  c.V0 = c.V0 + c.V1;
                  c.V0 = c.V0 << 1;
                  c.T0 = c.T0 - c.V0;
                  c.V1 = p.ReadU16(c.S2);
                  // Bit 0x4000 adds one record beyond the digits (the increment after this block)
                  // for the extra first piece filled in the loop below.
                  c.V0 = c.S1 & 0x4000;
                  c.V1 = c.V1 + 0x1;
                  p.WriteU16(c.S2, (ushort)c.V1);
                  if (c.V0 == 0) {
                    p.WriteU8(c.S0 + 0x83, (byte)c.T0);
                    goto L2;
                  }
                  p.WriteU8(c.S0 + 0x83, (byte)c.T0);
                }
                c.V0 = p.ReadU16(c.S0 + 0x7c);
                c.V0 = c.V0 + 0x1;
                p.WriteU16(c.S0 + 0x7c, (ushort)c.V0);
              }
// Requests the record chain by calling the function pointer stored at 0x8003c7b8, with A0 = 4 and
// A1 = the count at +0x7c. The low 16 bits of V0, sign-extended, are a record index, and 0 means
// no chain was given.
L2:
              c.V0 = 0x80040000;
              c.V0 = p.ReadU32(c.V0 - 0x3848);
              c.A1 = p.ReadU16(c.S0 + 0x7c);
              c.A0 = 0x4;
              c.RA = 0x8019a578;
              Dispatcher.Call(c, m, c.V0);
              c.V0 = c.V0 << 16;
              c.A0 = (uint)((int)c.V0 >> 16);
              // A zero index skips to the sub-step increment so the request is retried. Otherwise
              // index*52 + 0x80086fec (((i*3)*4 + i)*4 = 52i) locates the first 0x34-byte record;
              // index 2 gives 0x80087054. Each record links to the next through its first word.
              if (c.A0 == 0) {
                c.V0 = c.A0 << 1;
              }
              else {
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6fec;
                c.A3 = c.V0 + c.V1;
                c.T2 = 0;
                // The index is kept at +0x64 for later frames, and bit 0x800000 is set in the word
                // at +0x34.
                c.V0 = p.ReadU32(c.S0 + 0x34);
                c.V1 = 0x800000;
                p.WriteU32(c.S0 + 0x64, c.A0);
                c.A0 = 0x4;
                c.V0 = c.V0 | c.V1;
                p.WriteU32(c.S0 + 0x34, c.V0);
                // A0 = 4 - digit count picks the first digit byte to draw (for 3 digits, +0x81).
                // T0 = -2*count is the first digit's x offset and grows by 4 per digit.
                c.V1 = p.ReadU16(c.S2);
                c.V0 = p.ReadU16(c.S2);
                c.A0 = c.A0 - c.V1;
                c.V0 = c.V0 << 1;
                if (c.A3 == 0) {
                  c.T0 = 0 - c.V0;
                }
                else {
                  c.T0 = 0 - c.V0;
                  c.T5 = c.S1 & 0xc000;
                  c.T1 = 0x4a;
                  c.A2 = 0x52;
                  c.T3 = 0x5;
                  c.T4 = 0xfffffff0;
                  c.V1 = c.S1 & 0x4000;
                  c.V0 = c.T2 & 0xffff;
                  // Fills the chain one record per pass, with T2 marking whether the first record
                  // is done. With bit 0x4000 the first record gets a fixed piece: 0x43/0x59 with
                  // half sizes 0xb by 5 for 0xc000, otherwise 0x20/0x42 with 0x11 and y offset
                  // -24. Without the bit, the pass jumps to L6 without advancing A3, so the same
                  // record is then filled as a digit.
                  while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.V0 != 0) {
                      c.V0 = 0xc000;
                    }
                    else {
                      c.V0 = 0xc000;
                      if (c.T5 != c.V0) {
                        c.T2 = c.T2 + 0x1;
                      }
                      else {
                        c.T2 = c.T2 + 0x1;
                        c.V0 = 0x43;
                        p.WriteU8(c.A3 + 0x24, (byte)c.V0);
                        p.WriteU8(c.A3 + 0xc, (byte)c.V0);
                        c.V0 = 0x59;
                        p.WriteU8(c.A3 + 0x30, (byte)c.V0);
                        p.WriteU8(c.A3 + 0x18, (byte)c.V0);
                        c.V0 = 0xb;
                        p.WriteU8(c.A3 + 0x19, (byte)c.T1);
                        p.WriteU8(c.A3 + 0xd, (byte)c.T1);
                        p.WriteU8(c.A3 + 0x31, (byte)c.A2);
                        p.WriteU8(c.A3 + 0x25, (byte)c.A2);
                        p.WriteU16(c.A3 + 0x1c, (ushort)c.V0);
                        p.WriteU16(c.A3 + 0x1e, (ushort)c.T3);
                        p.WriteU16(c.A3 + 0x10, (ushort)0);
                        p.WriteU16(c.A3 + 0x12, (ushort)c.T4);
                        goto L5;
                      }
                      if (c.V1 == 0) {
                        c.V0 = 0x20;
                        goto L6;
                      }
                      c.V0 = 0x20;
                      p.WriteU8(c.A3 + 0x24, (byte)c.V0);
                      p.WriteU8(c.A3 + 0xc, (byte)c.V0);
                      c.V0 = 0x42;
                      p.WriteU8(c.A3 + 0x30, (byte)c.V0);
                      p.WriteU8(c.A3 + 0x18, (byte)c.V0);
                      c.V0 = 0x11;
                      p.WriteU16(c.A3 + 0x1c, (ushort)c.V0);
                      c.V0 = 0xffffffe8;
                      p.WriteU8(c.A3 + 0x19, (byte)c.T1);
                      p.WriteU8(c.A3 + 0xd, (byte)c.T1);
                      p.WriteU8(c.A3 + 0x31, (byte)c.A2);
                      p.WriteU8(c.A3 + 0x25, (byte)c.A2);
                      p.WriteU16(c.A3 + 0x1e, (ushort)c.T3);
                      p.WriteU16(c.A3 + 0x10, (ushort)0);
                      p.WriteU16(c.A3 + 0x12, (ushort)c.V0);
                      goto L5;
                    }
                    // Digit records get x offset T0 at +0x10 and y offset -16 at +0x12. The half
                    // sizes at +0x1c/+0x1e start at 3 by 5 when bit 0x4000 is set and at 0x17 by 0
                    // when it is clear; later frames animate them.
                    p.WriteU16(c.A3 + 0x10, (ushort)c.T0);
                    if (c.V1 == 0) {
                      p.WriteU16(c.A3 + 0x12, (ushort)c.T4);
                    }
                    else {
                      p.WriteU16(c.A3 + 0x12, (ushort)c.T4);
                      c.V0 = 0x3;
                      p.WriteU16(c.A3 + 0x1c, (ushort)c.V0);
                      p.WriteU16(c.A3 + 0x1e, (ushort)c.T3);
                      goto L3;
                    }
                    c.V0 = 0x17;
                    p.WriteU16(c.A3 + 0x1c, (ushort)c.V0);
                    p.WriteU16(c.A3 + 0x1e, (ushort)0);
// The bytes at +0xc/+0x24 get digit*8 + 0x18 and those at +0x18/+0x30 get digit*8 + 0x1e; digit 5
// gives 0x40 and 0x46. Digit 0 is placed as if it were 10, giving 0x68 and 0x6e. The other bytes
// get 0x40 and 0x49.
L3:
                    c.V0 = c.A0 & 0xffff;
                    c.V0 = c.S0 + c.V0;
                    c.V0 = p.ReadU8(c.V0 + 0x80);
                    if (c.V0 == 0) {
                      c.V0 = c.V0 << 3;
                    }
                    else {
                      c.V0 = c.V0 << 3;
                      c.A1 = c.V0 + 0x18;
                      c.V0 = c.V0 + 0x1e;
                      p.WriteU8(c.A3 + 0x24, (byte)c.A1);
                      p.WriteU8(c.A3 + 0xc, (byte)c.A1);
                      goto L4;
                    }
                    c.V0 = 0x68;
                    p.WriteU8(c.A3 + 0x24, (byte)c.V0);
                    p.WriteU8(c.A3 + 0xc, (byte)c.V0);
                    c.V0 = 0x6e;
L4:
                    p.WriteU8(c.A3 + 0x30, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x18, (byte)c.V0);
                    c.T0 = c.T0 + 0x4;
                    c.A0 = c.A0 + 0x1;
                    c.V0 = 0x40;
                    p.WriteU8(c.A3 + 0x19, (byte)c.V0);
                    p.WriteU8(c.A3 + 0xd, (byte)c.V0);
                    c.V0 = 0x49;
                    p.WriteU8(c.A3 + 0x31, (byte)c.V0);
                    p.WriteU8(c.A3 + 0x25, (byte)c.V0);
// Every filled record gets 0x1a at +0x1a, 0x1f8 at +0x26 and 8 at +0x32. A3 then follows the link
// in the record's first word, and a zero link ends the loop.
L5:
                    c.V0 = 0x1a;
                    p.WriteU16(c.A3 + 0x1a, (ushort)c.V0);
                    c.V0 = 0x1f8;
                    p.WriteU16(c.A3 + 0x26, (ushort)c.V0);
                    c.V0 = 0x8;
                    p.WriteU16(c.A3 + 0x32, (ushort)c.V0);
                    c.A3 = p.ReadU32(c.A3);
L6:
                    if (c.A3 == 0) {
                      break;
                    }
                    c.V0 = c.T2 & 0xffff;
                  }
                  c.V0 = c.T2 & 0xffff;
                }
                // After filling: the step becomes 1, the timer at +0x84 starts at 0x40, and the
                // sub-step is cleared and then bumped to 1 below.
                c.V0 = p.ReadU16(c.S0 + 0x2c);
                c.V1 = 0x40;
                p.WriteU16(c.S0 + 0x2e, (ushort)0x0);
                p.WriteU16(c.S0 + 0x84, (ushort)c.V1);
                c.V0 = c.V0 + 0x1;
                p.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
              }
              // Sub-step increment, shared with the retry path.
              c.V0 = p.ReadU16(c.S0 + 0x2e);
              c.V0 = c.V0 + 0x1;
              p.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
              goto L13;
// Adds 0xffff to the timer at +0x84 (a 16-bit decrement); at 0 the entity is destroyed, otherwise
// the chain is redrawn. The first frame after setup sees 0x3f.
L7:
              c.V1 = p.ReadU16(c.S0 + 0x84);
              c.A0 = c.V1 + c.V0;
              c.V0 = c.A0;
              p.WriteU16(c.S0 + 0x84, (ushort)c.V0);
              c.V0 = c.V0 & 0xffff;
              if (c.V0 != 0) {
                goto L9;
              }
L8:
              c.A0 = c.S0;
              c.RA = 0x8019a794;
              DestroyEntity_rbo4(c, m);
              goto L13;
L9:
              c.V1 = p.ReadU32(c.S0 + 0x64);
              c.V0 = c.V1 << 1;
              c.V0 = c.V0 + c.V1;
              c.V0 = c.V0 << 2;
              c.V0 = c.V0 + c.V1;
              c.V0 = c.V0 << 2;
              c.V1 = 0x80080000;
              c.V1 = c.V1 + 0x6fec;
              c.A3 = c.V0 + c.V1;
              c.V1 = p.ReadU16(c.S0 + 0x30);
              c.V0 = c.A0 & 0x1;
              c.V1 = c.V1 >> 13;
              c.V1 = c.V1 & 0x6;
              c.V0 = c.V1 | c.V0;
              c.V0 = c.V0 << 1;
              c.At = 0x80180000;
              c.At = c.At + c.V0;
              c.T0 = p.ReadU16(c.At + 0xc38);
              // Flag values 2 and 6 (bit 0x4000 set) use the pulse loop below; 0 and 4 use the
              // shrink loop further down.
              if (c.V1 == 0) {
                c.V0 = 0x4;
              }
              else {
                c.V0 = 0x4;
                if (c.V1 != c.V0) {
                      if (c.A3 != 0) {
                      c.T1 = 0xffff;
                      // Pulse loop: on timer 0x3f to 0x3c both half sizes grow by 1, on 0x3b to
                      // 0x38 they shrink by 1 (adding 0xffff), and below 0x38 they hold. A 3 by 5
                      // digit thus goes to 7 by 9 and back.
                      do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = p.ReadU16(c.S0 + 0x84);
                        c.V0 = (uint)(c.V1 < 0x3c ? 1 : 0);
                        if (c.V0 != 0) {
                          c.V0 = (uint)(c.V1 < 0x38 ? 1 : 0);
                        }
                        else {
                          c.V0 = (uint)(c.V1 < 0x38 ? 1 : 0);
                          c.V0 = p.ReadU16(c.A3 + 0x1c);
                          c.V1 = p.ReadU16(c.A3 + 0x1e);
                          c.V0 = c.V0 + 0x1;
                          c.V1 = c.V1 + 0x1;
                          goto L10;
                        }
                        if (c.V0 != 0) {
                          goto L11;
                        }
                        c.V0 = p.ReadU16(c.A3 + 0x1c);
                        c.V1 = p.ReadU16(c.A3 + 0x1e);
                          c.V0 = c.V0 + c.T1;
                          c.V1 = c.V1 + c.T1;
L10:
                        p.WriteU16(c.A3 + 0x1c, (ushort)c.V0);
                        p.WriteU16(c.A3 + 0x1e, (ushort)c.V1);
// Each corner is the entity position (integer halves at +0x2 and +0x6) plus the record offsets at
// +0x10/+0x12, minus or plus the half sizes. Left goes to +0x8 and +0x20, right to +0x14 and
// +0x2c, top to +0xa and +0x16, bottom to +0x22 and +0x2e.
L11:
                        c.V1 = p.ReadU16(c.S0 + 0x2);
                        c.A2 = p.ReadU16(c.S0 + 0x6);
                        c.V0 = p.ReadU16(c.A3 + 0x10);
                          c.A1 = p.ReadU16(c.A3 + 0x1c);
                        c.A0 = p.ReadU16(c.A3 + 0x1c);
                        c.V1 = c.V1 + c.V0;
                        c.A1 = c.V1 - c.A1;
                        c.A0 = c.A0 + c.V1;
                        c.V0 = p.ReadU16(c.A3 + 0x12);
                        c.V1 = p.ReadU16(c.A3 + 0x1e);
                        p.WriteU16(c.A3 + 0xe, (ushort)c.T0);
                          p.WriteU16(c.A3 + 0x20, (ushort)c.A1);
                          p.WriteU16(c.A3 + 0x8, (ushort)c.A1);
                          p.WriteU16(c.A3 + 0x2c, (ushort)c.A0);
                          p.WriteU16(c.A3 + 0x14, (ushort)c.A0);
                        c.A2 = c.A2 + c.V0;
                        c.V0 = p.ReadU16(c.A3 + 0x1e);
                        c.V1 = c.V1 + c.A2;
                        p.WriteU16(c.A3 + 0x2e, (ushort)c.V1);
                        p.WriteU16(c.A3 + 0x22, (ushort)c.V1);
                        c.V0 = c.A2 - c.V0;
                        p.WriteU16(c.A3 + 0x16, (ushort)c.V0);
                        p.WriteU16(c.A3 + 0xa, (ushort)c.V0);
                        // +0x32 gets 0x13 in the last 5 frames of the timer (values below 6) and 2
                        // before that.
                        c.V0 = p.ReadU16(c.S0 + 0x84);
                        c.V0 = (uint)(c.V0 < 0x6 ? 1 : 0);
                        if (c.V0 != 0) {
                          c.V0 = 0x13;
                        }
                        else {
                          c.V0 = 0x13;
                          c.V0 = 0x2;
                        }
                        p.WriteU16(c.A3 + 0x32, (ushort)c.V0);
                        c.A3 = p.ReadU32(c.A3);
                      }
                      while (c.A3 != 0);
                    }
                    // For flag values 2 and 6, the y step at L12 is skipped while +0x88 pins the
                    // entity.
                    c.V0 = p.ReadU16(c.S0 + 0x88);
                    if (c.V0 != 0) {
                      goto L13;
                    }
                    goto L12;
                }
              }
              // Shrink loop: the horizontal half size drops by 1 per frame down to 3, and the
              // vertical size grows by 1 up to 10. A 0x17 by 0 digit reaches height 10 after 10
              // frames and width 3 after 20.
              if (c.A3 != 0) {
                do {
                  ZalriVel.Runtime.Interrupts.Poll(c, m);
                  c.V0 = p.ReadU16(c.A3 + 0x1c);
                  c.V0 = (uint)(c.V0 < 0x4 ? 1 : 0);
                  if (c.V0 == 0) {
                    c.V0 = p.ReadU16(c.A3 + 0x1c);
                    c.V0 = c.V0 - 1;
                    p.WriteU16(c.A3 + 0x1c, (ushort)c.V0);
                  }
                  c.V0 = p.ReadU16(c.A3 + 0x1e);
                  c.V0 = (uint)(c.V0 < 0xa ? 1 : 0);
                  if (c.V0 != 0) {
                    c.V0 = p.ReadU16(c.A3 + 0x1e);
                    c.V0 = c.V0 + 0x1;
                    p.WriteU16(c.A3 + 0x1e, (ushort)c.V0);
                  }
                    // The bottom edge stays at y + offset + 5 and the top edge is h above it, so h
                    // = 0 gives a flat line. Top corners are x ± the half width, while bottom
                    // corners are fixed at x ± 3.
                    c.A1 = p.ReadU16(c.S0 + 0x2);
                    c.A0 = p.ReadU16(c.S0 + 0x6);
                  c.V1 = p.ReadU16(c.A3 + 0x12);
                  c.V0 = p.ReadU16(c.A3 + 0x1e);
                  c.A2 = p.ReadU16(c.A3 + 0x1e);
                  p.WriteU16(c.A3 + 0xe, (ushort)c.T0);
                  c.A0 = c.A0 + c.V1;
                  c.V0 = c.V0 - 0x5;
                  c.A0 = c.A0 - c.V0;
                  c.A2 = c.A2 + c.A0;
                  c.V0 = p.ReadU16(c.A3 + 0x10);
                  c.V1 = p.ReadU16(c.A3 + 0x1c);
                  p.WriteU16(c.A3 + 0x16, (ushort)c.A0);
                  p.WriteU16(c.A3 + 0xa, (ushort)c.A0);
                  p.WriteU16(c.A3 + 0x2e, (ushort)c.A2);
                  p.WriteU16(c.A3 + 0x22, (ushort)c.A2);
                  c.A1 = c.A1 + c.V0;
                  c.V0 = p.ReadU16(c.A3 + 0x1c);
                  c.V1 = c.A1 + c.V1;
                  p.WriteU16(c.A3 + 0x14, (ushort)c.V1);
                  c.V0 = c.A1 - c.V0;
                  p.WriteU16(c.A3 + 0x8, (ushort)c.V0);
                    c.V0 = c.A1 - 0x3;
                    c.A1 = c.A1 + 0x3;
                    p.WriteU16(c.A3 + 0x20, (ushort)c.V0);
                    p.WriteU16(c.A3 + 0x2c, (ushort)c.A1);
                  c.V0 = p.ReadU16(c.S0 + 0x84);
                  c.V0 = (uint)(c.V0 < 0x6 ? 1 : 0);
                  if (c.V0 != 0) {
                    c.V0 = 0x13;
                  }
                  else {
                    c.V0 = 0x13;
                    c.V0 = 0x2;
                  }
                  p.WriteU16(c.A3 + 0x32, (ushort)c.V0);
                  c.A3 = p.ReadU32(c.A3);
                }
                while (c.A3 != 0);
              }
// Adds 0xffff8000 to y at +0x4, taking half a unit off y each frame.
L12:
              c.V0 = p.ReadU32(c.S0 + 0x4);
              c.V1 = 0xffff8000;
              c.V0 = c.V0 + c.V1;
              p.WriteU32(c.S0 + 0x4, c.V0);
// Epilogue restoring the saved registers and the stack pointer.
L13:
              c.RA = p.ReadU32(c.SP + 0x1c);
              c.S2 = p.ReadU32(c.SP + 0x18);
              c.S1 = p.ReadU32(c.SP + 0x14);
              c.S0 = p.ReadU32(c.SP + 0x10);
              c.SP = c.SP + 0x20;
            }
            
            /// <summary>
            /// Fills the entity in A0 from the layout record in A1 after calling DestroyEntity_rbo4
            /// on it. The halfword at layout+4 packs an id in bits 0-9 and a 3-bit value in bits
            /// 10-12, so 0x1c05 gives id 5 and 7. The id is stored at +0x26 and selects a word from
            /// the table at 0x801803ec for +0x28; the 3-bit value goes to +0x68.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void CreateEntityFromLayout_rbo4(CpuContext c, IMemory m)
            {
              PSMemory p = (PSMemory)m;
              c.SP = c.SP - 0x20;
              p.WriteU32(c.SP + 0x10, c.S0);
              c.S0 = c.A0;
              p.WriteU32(c.SP + 0x14, c.S1);
              p.WriteU32(c.SP + 0x18, c.RA);
              c.S1 = c.A1;
              c.RA = 0x8019aa18;
              DestroyEntity_rbo4(c, m);
              c.V0 = p.ReadU16(c.S1 + 0x4);
              c.V0 = c.V0 & 0x3ff;
              p.WriteU16(c.S0 + 0x26, (ushort)c.V0);
              c.V0 = p.ReadU16(c.S0 + 0x26);
              c.V0 = c.V0 << 2;
              c.At = 0x80180000;
              c.At = c.At + c.V0;
              c.V0 = p.ReadU32(c.At + 0x3ec);
              p.WriteU32(c.S0 + 0x28, c.V0);
              // Position is the layout x and y minus the halfwords at 0x8007308e and 0x80073092;
              // the latter is the same value the vertical range check reads. Layout+8 goes to
              // +0x30, and the high byte of layout+6 goes to +0x32.
              c.V0 = p.ReadU16(c.S1 + 0x0);
              c.V1 = 0x80070000;
              c.V1 = p.ReadU16(c.V1 + 0x308e);
              c.V0 = c.V0 - c.V1;
              p.WriteU16(c.S0 + 0x2, (ushort)c.V0);
              c.V0 = p.ReadU16(c.S1 + 0x2);
              c.V1 = 0x80070000;
              c.V1 = p.ReadU16(c.V1 + 0x3092);
              c.V0 = c.V0 - c.V1;
              p.WriteU16(c.S0 + 0x6, (ushort)c.V0);
              c.V0 = p.ReadU16(c.S1 + 0x8);
              p.WriteU16(c.S0 + 0x30, (ushort)c.V0);
              c.V0 = p.ReadU16(c.S1 + 0x6);
              c.V0 = c.V0 >> 8;
              p.WriteU16(c.S0 + 0x32, (ushort)c.V0);
              c.V0 = p.ReadU16(c.S1 + 0x4);
              c.V0 = c.V0 >> 10;
              c.V0 = c.V0 & 0x7;
              p.WriteU16(c.S0 + 0x68, (ushort)c.V0);
              c.RA = p.ReadU32(c.SP + 0x18);
              c.S1 = p.ReadU32(c.SP + 0x14);
              c.S0 = p.ReadU32(c.SP + 0x10);
              c.SP = c.SP + 0x20;
            }
            
            /// <summary>
            /// Runs the widescreen pre-hook first; when it returns false, the range check is
            /// skipped for this call.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void RBO4_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m)
            {
              if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m))
              {
                  return;
              }
              RBO4_CreateEntityWhenInVerticalRange_Impl(c, m);
            }

            /// <summary>
            /// A0 holds a layout record, which is spawned only when its signed y at +2 lies in an
            /// inclusive window. The window runs from the value at 0x80073092 minus 0x40 (floored
            /// at 0) to that value plus 0x120, so 0x30 gives 0 to 0x150.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void RBO4_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m)
            {
              PSMemory p = (PSMemory)m;
              c.SP = c.SP - 0x18;
              c.V1 = 0x80070000;
              c.V1 = p.ReadU16(c.V1 + 0x3092);
              c.A1 = c.A0;
              p.WriteU32(c.SP + 0x10, c.RA);
              c.V0 = c.V1 - 0x40;
              c.A0 = c.V0;
              c.V0 = c.V0 << 16;
              // 16-bit sign test: a window start below 0 is clamped to 0.
              if ((int)c.V0 >= 0) {
                c.A2 = c.V1 + 0x120;
              }
              else {
                c.A2 = c.V1 + 0x120;
                c.A0 = 0;
              }
              c.V1 = (uint)(short)p.ReadU16(c.A1 + 0x2);
              c.V0 = c.A0 << 16;
              c.V0 = (uint)((int)c.V0 >> 16);
              c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
              if (c.V0 != 0) {
                c.V0 = c.A2 << 16;
              }
              else {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0) {
                  // The top three bits of layout+4 select the spawn mode. Mode 0 spawns only if
                  // the chosen slot's +0x26 is zero, 0xa000 spawns without that check, and every
                  // other value, 0x8000 included, spawns nothing.
                  c.V0 = p.ReadU16(c.A1 + 0x4);
                  c.V1 = c.V0 & 0xe000;
                  c.V0 = 0x8000;
                  if (c.V1 == c.V0) {
                      c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                  }
                  else {
                      c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                      if (c.V0 == 0) {
                      if (c.V1 != 0) {
                              goto L2;
                      }
                        }
                      else {
                      c.V0 = 0xa000;
                      if (c.V1 != c.V0) {
                          goto L2;
                      }
                    goto L0;
                  }
                  // The slot is 0x800762d8 plus 188 times the byte at layout+6, computed as
                  // ((b*3)*16 - b)*4; byte 2 gives 0x80076450.
                  c.V1 = p.ReadU8(c.A1 + 0x6);
                  c.V0 = c.V1 << 1;
                  c.V0 = c.V0 + c.V1;
                  c.V0 = c.V0 << 4;
                  c.V0 = c.V0 - c.V1;
                  c.V0 = c.V0 << 2;
                  c.V1 = 0x80070000;
                  c.V1 = c.V1 + 0x62d8;
                  c.A0 = c.V0 + c.V1;
                  c.V0 = p.ReadU16(c.A0 + 0x26);
                  if (c.V0 != 0) {
                      goto L2;
                    }
                    goto L1;
L0:
                  c.V0 = p.ReadU8(c.A1 + 0x6);
                  c.A0 = c.V0 << 1;
                  c.A0 = c.A0 + c.V0;
                  c.A0 = c.A0 << 4;
                  c.A0 = c.A0 - c.V0;
                  c.A0 = c.A0 << 2;
                  c.V0 = 0x80070000;
                  c.V0 = c.V0 + 0x62d8;
                  c.A0 = c.A0 + c.V0;
// Calls the routine at 0x8019a9fc through the dispatcher, with A0 = the slot and A1 = the layout
// record, which has stayed in A1 since entry.
L1:
                  c.RA = 0x8019abc8;
                  Dispatcher.Call(c, m, 0x8019a9fc);
                  }
                }
              }
L2:
              c.RA = p.ReadU32(c.SP + 0x10);
              c.SP = c.SP + 0x18;
            }
            
            /// <summary>
            /// Same pre-hook pattern for the horizontal check, which continues in
            /// RBO4_CreateEntityWhenInHorizontalRange_Impl.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void RBO4_CreateEntityWhenInHorizontalRange(CpuContext c, IMemory m)
            {
              if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m))
              {
                  return;
              }
              RBO4_CreateEntityWhenInHorizontalRange_Impl(c, m);
            }
    }
}
