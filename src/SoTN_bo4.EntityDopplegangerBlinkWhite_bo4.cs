/*
 * Advances a per-entity step machine and lays out eight linked 52-byte primitive records on each
 * call. The entity pointer arrives in A0 and stays in S1. Its halfword at +44 is the step index,
 * +128 a countdown, +144 a colour scale that steps raise and lower, +152/+156 an amplitude and
 * phase, +100 the index of the first primitive, and +20 a flag that mirrors every horizontal
 * offset. Each call copies shared halfwords into the entity, looks up frame data through two
 * tables, and moves the step through jump-table targets that are matched to labels. Drawing steps
 * then fall into a common pass that fills each primitive, hands it to a function pointer and
 * derives colour bytes from an eight-word angle array, which the pass also advances. Early exits
 * run a fixed helper through Dispatcher.Call instead of drawing.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo4 {
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void EntityDopplegangerBlinkWhite_bo4(CpuContext c, IMemory m) {
    // target holds a word read from a jump table so that it can be compared against the addresses
    // each label stands for.
    uint target;
    // product holds the full 64-bit signed multiply, which is then split into LO and HI the way
    // the later code reads it.
    long product;
    // Reserves a 224-byte frame. The callee-saved registers go to SP+184..+220, and Epilogue
    // restores them from the same slots.
    c.SP -= 224;
    m.WriteU32(c.SP + 188, c.S1);
    // S1 keeps the entity pointer for the whole call, because A0 is reused as an argument register
    // for every call below.
    c.S1 = c.A0;
    m.WriteU32(c.SP + 220, c.RA);
    m.WriteU32(c.SP + 216, c.FP);
    m.WriteU32(c.SP + 212, c.S7);
    m.WriteU32(c.SP + 208, c.S6);
    m.WriteU32(c.SP + 204, c.S5);
    m.WriteU32(c.SP + 200, c.S4);
    m.WriteU32(c.SP + 196, c.S3);
    m.WriteU32(c.SP + 192, c.S2);
    m.WriteU32(c.SP + 184, c.S0);
    // Bits 8..14 of the halfword at +48 form a 7-bit type. For example, 0x5D00 gives 0x5D (93),
    // whose low 6 bits are 29.
    c.V0 = m.ReadU16(c.S1 + 48);
    c.V1 = 29;
    c.V0 = c.V0 & 0x7F00;
    c.V0 = c.V0 >> 8;
    // SP+104 keeps all 7 bits. Bit 0x40 later picks the shaped layout and the colour mode, and the
    // low 6 bits pick the 20-byte record and the special cases 29, 32/33 and 0/7.
    m.WriteU16(c.SP + 104, (ushort)c.V0);
    c.V0 = c.V0 & 0x3F;
    // When the type is not 29 and bit 1 of the shared word at +19836 is set, the call clears the
    // shared word at 2149056512+7024 and leaves through the fixed helper, with A0 still holding
    // the entity.
    if (c.V0 != c.V1) {
      c.V0 = 2149384192;
      c.V0 = m.ReadU32(c.V0 + 19836);
      c.V0 = c.V0 & 2;
      if (c.V0 != 0) {
        c.At = 2149056512;
        m.WriteU32(c.At + 7024, 0);
        c.RA = 2149363956;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149293524);
        goto Epilogue;
      }
    }
    // The shared word at 2149056512+7024 is set to 1 by Step13Grow and Step15Grow and cleared by
    // Step14Shrink. While it is set, only types 32, 33 and 29 go on; the rest take ExitViaHelper.
    c.V0 = 2149056512;
    c.V0 = m.ReadU32(c.V0 + 7024);
    if (c.V0 == 0) {
      // Both branches load A2 with 4294934529, which is -32767 sign-extended, so A2 is defined for
      // the selector comparisons that follow.
      c.A2 = 4294934529;
    } else {
      c.A2 = 4294934529;
      c.T3 = m.ReadU16(c.SP + 104);
      c.V0 = c.T3 - 32;
      // Subtracting 32 and comparing unsigned below 2 catches exactly 32 and 33 in one test. A
      // type of 31 wraps to 0xFFFFFFFF and fails.
      c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
      if (c.V0 != 0) {
        c.V1 = c.T3 & 0x3F;
      } else {
        c.V1 = c.T3 & 0x3F;
        c.V0 = 29;
        if (c.V1 != c.V0) {
          goto ExitViaHelper;
        }
      }
    }
    // Three shared halfwords are recopied into entity +6, +2 and +20 on every pass. These seed the
    // working positions at SP+72 and SP+64 and the mirror flag.
    c.V0 = 2147942400;
    c.V0 = m.ReadU16(c.V0 + 25310);
    m.WriteU16(c.S1 + 6, (ushort)c.V0);
    c.V0 = 2147942400;
    c.V0 = m.ReadU16(c.V0 + 25306);
    m.WriteU16(c.S1 + 2, (ushort)c.V0);
    c.V0 = 2147942400;
    c.V0 = m.ReadU16(c.V0 + 25324);
    m.WriteU16(c.S1 + 20, (ushort)c.V0);
    c.A0 = 2147942400;
    // The selector is sign-extended so that it can equal -32767 (A2) or -32766 (A1). Each value
    // picks its own pointer table, indexed by the low 15 bits of the halfword at +25390 times 4;
    // an index of 3 reads offset 12.
    c.A0 = (uint)(short)m.ReadU16(c.A0 + 25388);
    if (c.A0 != c.A2) {
      c.A1 = 4294934530;
    } else {
      c.A1 = 4294934530;
      c.V0 = 2147942400;
      c.V0 = m.ReadU16(c.V0 + 25390);
      c.V0 = c.V0 & 0x7FFF;
      c.V0 = c.V0 << 2;
      c.At = 2149253120;
      c.At = c.At + c.V0;
      c.A3 = m.ReadU32(c.At + 2680);
    }
    if (c.A0 == c.A1) {
      c.V0 = 2147942400;
      c.V0 = m.ReadU16(c.V0 + 25390);
      c.V0 = c.V0 & 0x7FFF;
      c.V0 = c.V0 << 2;
      c.At = 2149253120;
      c.At = c.At + c.V0;
      c.A3 = m.ReadU32(c.At + 5532);
    }
    // A zero selector or a zero index skips the body, and the closing braces fall through to
    // ExitViaHelper.
    if (c.A0 != 0) {
      c.V0 = 2147942400;
      c.V0 = m.ReadU16(c.V0 + 25390);
      c.V0 = c.V0 & 0x7FFF;
      if (c.V0 != 0) {
        // The list head's low 15 bits become a second index. A3 then steps past the head to a pair
        // of halfword offsets.
        c.V0 = m.ReadU16(c.A3);
        c.T2 = m.ReadU16(c.S1 + 2);
        c.A3 = c.A3 + 2;
        m.WriteU16(c.SP + 64, (ushort)c.T2);
        c.T3 = m.ReadU16(c.S1 + 6);
        c.V1 = c.V0 & 0x7FFF;
        if (c.A0 != c.A2) {
          m.WriteU16(c.SP + 72, (ushort)c.T3);
        } else {
          m.WriteU16(c.SP + 72, (ushort)c.T3);
          // T1 is read from the table that belongs to the selector, at the second index. The
          // -32767 case uses one base and the -32766 case uses the other.
          c.V0 = c.V1 << 2;
          c.At = 2149056512;
          c.At = c.At + c.V0;
          c.T1 = m.ReadU32(c.At + 17244);
        }
        if (c.A0 != c.A1) {
          c.V0 = c.V1 << 2;
        } else {
          c.V0 = c.V1 << 2;
          c.At = 2149253120;
          c.At = c.At + c.V0;
          c.T1 = m.ReadU32(c.At - 21132);
        }
        // Four bytes at T1 and the two offset halfwords set up the layout. Byte 0 feeds SP+24 and
        // SP+32, byte 1 feeds SP+40, S2 becomes offset0 + byte 2, and S3 becomes offset1 + byte 3.
        c.V1 = m.ReadU8(c.T1);
        c.A0 = m.ReadU8(c.T1 + 1);
        c.A2 = m.ReadU16(c.A3);
        c.A1 = m.ReadU8(c.T1 + 2);
        c.T0 = m.ReadU16(c.A3 + 2);
        c.A3 = m.ReadU8(c.T1 + 3);
        c.V0 = 2147942400;
        c.V0 = m.ReadU16(c.V0 + 25334);
        // SP+24 holds byte 0 plus 4, and SP+32 rereads it as a byte minus 4. For byte 0 = 16 this
        // gives 20 and 16; if byte 0 + 4 passes 255, the byte wraps first.
        c.V1 = c.V1 + 4;
        c.A0 = c.A0 + 1;
        m.WriteU8(c.SP + 24, (byte)c.V1);
        // Shared halfwords are copied into the entity at +30, +26, +28, +34 and +32, and a shared
        // byte into +25, before any step runs.
        m.WriteU16(c.S1 + 30, (ushort)c.V0);
        c.V0 = 2147942400;
        c.V0 = m.ReadU8(c.V0 + 25329);
        // SP+40 is ((byte1 + 1) & 0xFF) - 1. That equals byte 1 for 0..254, while 255 becomes
        // 0xFFFF once stored as a halfword.
        c.A0 = c.A0 & 0xFF;
        m.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = m.ReadU8(c.SP + 24);
        c.V1 = 2147942400;
        c.V1 = m.ReadU16(c.V1 + 25330);
        c.V0 = c.V0 - 4;
        m.WriteU16(c.SP + 32, (ushort)c.V0);
        m.WriteU16(c.S1 + 26, (ushort)c.V1);
        c.V0 = 2147942400;
        c.V0 = m.ReadU16(c.V0 + 25332);
        c.A0 = c.A0 - 1;
        m.WriteU16(c.SP + 40, (ushort)c.A0);
        m.WriteU16(c.S1 + 28, (ushort)c.V0);
        c.V0 = 2147942400;
        c.V0 = m.ReadU16(c.V0 + 25338);
        c.S2 = c.A2 + c.A1;
        m.WriteU16(c.S1 + 34, (ushort)c.V0);
        c.V0 = 2147942400;
        c.V0 = m.ReadU16(c.V0 + 25336);
        m.WriteU16(c.S1 + 32, (ushort)c.V0);
        // The record pointer is base + 20 * (type & 0x3F), built as ((v<<2)+v)<<2. Type 29 gives
        // base + 580. Its fields +0..+18 are read by the steps, the init loop and the colour pass.
        c.T2 = m.ReadU16(c.SP + 104);
        c.A0 = m.ReadU16(c.S1 + 44);
        c.V1 = c.T2 & 0x3F;
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2149056512;
        c.V1 = c.V1 + 6304;
        c.V0 = c.V0 + c.V1;
        m.WriteU32(c.SP + 112, c.V0);
        // A step index of 12 or more skips all step logic, and the call only draws.
        c.V0 = (uint)(c.A0 < 12 ? 1 : 0);
        if (c.V0 == 0) {
          c.S3 = c.T0 + c.A3;
          goto SetDefaults;
        }
        c.S3 = c.T0 + c.A3;
        // step * 4 indexes a jump table. The comparison chain maps each stored address to its
        // label, and any address not listed goes to Dispatcher.Call, after which the method
        // returns straight away.
        c.V0 = c.A0 << 2;
        c.At = 2149253120;
        c.At = c.At + c.V0;
        c.V0 = m.ReadU32(c.At + 17824);
        target = c.V0;
        if (target <= 2149365468) {
          if (target <= 2149365064) {
            if (target <= 2149364940) {
              if (target == 2149364484) {
                goto Step0Init;
              }
              if (target == 2149364832) {
                goto Step1FadeIn;
              }
              if (target == 2149364940) {
                goto Step2Select;
              }
            } else {
              if (target == 2149365020) {
                goto Step3WaitFlag;
              }
              if (target == 2149365048) {
                goto Step4CheckState;
              }
              if (target == 2149365064) {
                goto Step5CheckByte;
              }
            }
          } else if (target <= 2149365152) {
            if (target == 2149365080) {
              goto Step6CheckFlags;
            }
            if (target == 2149365112) {
              goto Step7CheckWord;
            }
            if (target == 2149365152) {
              goto Step10Countdown;
            }
          } else if (target <= 2149365232) {
            if (target == 2149365188) {
              goto Step11FadeOut;
            }
            if (target == 2149365232) {
              goto Step13Grow;
            }
          } else {
            if (target == 2149365308) {
              goto Step14Shrink;
            }
            if (target == 2149365468) {
              goto Step15Grow;
            }
          }
        } else if (target <= 2149366388) {
          if (target <= 2149365952) {
            if (target == 2149365560) {
              goto SetDefaults;
            }
            if (target == 2149365852) {
              goto Prim0;
            }
            if (target == 2149365952) {
              goto Prim1;
            }
          } else {
            if (target == 2149366088) {
              goto Prim2;
            }
            if (target == 2149366236) {
              goto Prim3;
            }
            if (target == 2149366388) {
              goto Prim4;
            }
          }
        } else if (target <= 2149366704) {
          if (target == 2149366500) {
            goto Prim5;
          }
          if (target == 2149366604) {
            goto Prim6;
          }
          if (target == 2149366704) {
            goto Prim7;
          }
        } else if (target <= 2149370176) {
          if (target == 2149370136) {
            goto ModeA;
          }
          if (target == 2149370176) {
            goto ModeB;
          }
        } else {
          if (target == 2149370216) {
            goto ModeC;
          }
          if (target == 2149370256) {
            goto ModeD;
          }
        }
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
        // Step0Init: a nonzero result from func_8011BD48_bo4 ends the call through the helper.
        // Otherwise the function pointer at 2147745792-14408 is called with A0 = 4 and A1 = 8 to
        // get a primitive index.
        Step0Init: ;
        c.A0 = c.S1;
        c.RA = 2149364492;
        func_8011BD48_bo4(c, m);
        if (c.V0 != 0) {
          c.A0 = 4;
          goto ExitViaHelper;
        }
        c.A0 = 4;
        c.V0 = 2147745792;
        c.V0 = m.ReadU32(c.V0 - 14408);
        c.A1 = 8;
        c.RA = 2149364520;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // The result is sign-extended from 16 bits. A value of -1 is stored at +100 and the call
        // exits; any other value is kept at +100 as the first primitive's index.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = uint.MaxValue;
        if (c.V0 == c.V1) {
          m.WriteU32(c.S1 + 100, c.V0);
          goto ExitViaHelper;
        }
        m.WriteU32(c.S1 + 100, c.V0);
        c.A3 = 0x10;
        c.A0 = 0x80;
        c.A2 = 2147942400;
        c.A2 = c.A2 + 25340;
        c.A1 = 2149056512;
        c.A1 = c.A1 + 6240;
        m.WriteU32(c.SP + 80, 0);
        c.V1 = m.ReadU32(c.S1 + 100);
        c.V0 = 276824064;
        m.WriteU32(c.S1 + 52, c.V0);
        // S0 = table base + 52 * index, computed as ((v*2+v)*4+v)*4 = 52v. Index 5 gives base +
        // 260. This same sum appears wherever the first primitive is needed again.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        // Visits eight primitives by following the next pointer in word +0. Angle word i is seeded
        // with i<<9 (0, 512 ... 3584), and the three leading bytes of each 12-byte group are set
        // to 0x80.
        while (true) {
          // Gives the runtime's interrupt poll a turn on each pass; the other loops below do the
          // same.
          ZalriVel.Runtime.Interrupts.Poll(c, m);
          c.T3 = m.ReadU32(c.SP + 80);
          c.V0 = c.T3 << 9;
          m.WriteU32(c.A1, c.V0);
          m.WriteU16(c.S0 + 26, (ushort)c.A3);
          c.T2 = m.ReadU32(c.SP + 112);
          c.V0 = m.ReadU16(c.T2 + 6);
          m.WriteU8(c.S0 + 41, (byte)c.A0);
          m.WriteU8(c.S0 + 42, (byte)c.A0);
          m.WriteU8(c.S0 + 40, (byte)c.A0);
          m.WriteU8(c.S0 + 29, (byte)c.A0);
          m.WriteU8(c.S0 + 30, (byte)c.A0);
          m.WriteU8(c.S0 + 28, (byte)c.A0);
          m.WriteU8(c.S0 + 17, (byte)c.A0);
          m.WriteU8(c.S0 + 18, (byte)c.A0);
          m.WriteU8(c.S0 + 16, (byte)c.A0);
          m.WriteU8(c.S0 + 5, (byte)c.A0);
          m.WriteU8(c.S0 + 6, (byte)c.A0);
          m.WriteU8(c.S0 + 4, (byte)c.A0);
          // +14 takes the record's halfword at +6. +38 and +50 are derived values, with 2 added to
          // a shared halfword and 6 added to record +16.
          m.WriteU16(c.S0 + 14, (ushort)c.V0);
          c.V0 = m.ReadU16(c.A2);
          c.V0 = c.V0 + 2;
          m.WriteU16(c.S0 + 38, (ushort)c.V0);
          c.V0 = m.ReadU16(c.T2 + 16);
          c.T3 = c.T3 + 1;
          m.WriteU32(c.SP + 80, c.T3);
          c.V0 = c.V0 + 6;
          m.WriteU16(c.S0 + 50, (ushort)c.V0);
          c.V0 = (uint)((int)c.T3 < 8 ? 1 : 0);
          // The next pointer is read after the writes. The count in SP+80, not the pointer, ends
          // the loop after exactly eight passes.
          c.S0 = m.ReadU32(c.S0);
          if (c.V0 == 0) {
            break;
          }
          c.A1 = c.A1 + 4;
        }
        // After the loop, +144 and +152 are cleared, +154 is set to 256, +138 takes the record's
        // per-call phase step, and the step moves on by one.
        c.A1 = c.A1 + 4;
        c.A0 = m.ReadU16(c.T2 + 18);
        c.V1 = m.ReadU16(c.S1 + 44);
        c.V0 = 256;
        m.WriteU16(c.S1 + 144, (ushort)0);
        m.WriteU16(c.S1 + 152, (ushort)0);
        m.WriteU16(c.S1 + 154, (ushort)c.V0);
        c.V1 = c.V1 + 1;
        m.WriteU16(c.S1 + 138, (ushort)c.A0);
        m.WriteU16(c.S1 + 44, (ushort)c.V1);
        // Type 32 overwrites the step with 8 and type 33 with 10, so both skip the fade-in. Other
        // types keep the incremented step.
        c.T3 = m.ReadU16(c.SP + 104);
        c.V0 = 32;
        c.V1 = c.T3;
        if (c.V1 != c.V0) {
          c.V0 = 33;
        } else {
          c.V0 = 33;
          c.V0 = 8;
          m.WriteU16(c.S1 + 44, (ushort)c.V0);
          c.V0 = 33;
        }
        if (c.V1 != c.V0) {
          c.T2 = 3;
          goto BeginDraw;
        }
        c.T2 = 3;
        c.V0 = 10;
        goto StoreStep;
        Step1FadeIn: ;
        // Step1FadeIn raises +144 by 80 when record +14 is 28680, and by 10 otherwise. From 0 at
        // 10 per call, it passes 256 on the 26th call and is capped there.
        c.T2 = m.ReadU32(c.SP + 112);
        c.V1 = (uint)(short)m.ReadU16(c.T2 + 14);
        c.V0 = 28680;
        if (c.V1 == c.V0) {
          c.V0 = m.ReadU16(c.S1 + 144);
          c.V0 = c.V0 + 80;
        } else {
          c.V0 = m.ReadU16(c.S1 + 144);
          c.V0 = c.V0 + 10;
        }
        m.WriteU16(c.S1 + 144, (ushort)c.V0);
        c.V0 = (uint)(short)m.ReadU16(c.S1 + 144);
        c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
        if (c.V0 != 0) {
          c.T2 = 3;
          goto BeginDraw;
        }
        c.T2 = 3;
        c.V0 = 256;
        m.WriteU16(c.S1 + 144, (ushort)c.V0);
        // On reaching the cap, the step advances and +128 takes record +14 as the countdown used
        // by Step2Select.
        c.T3 = m.ReadU32(c.SP + 112);
        c.V0 = m.ReadU16(c.S1 + 44);
        c.V1 = m.ReadU16(c.T3 + 14);
        c.V0 = c.V0 + 1;
        m.WriteU16(c.S1 + 44, (ushort)c.V0);
        m.WriteU16(c.S1 + 128, (ushort)c.V1);
        goto BeginDraw;
        Step2Select: ;
        // Step2Select: a record +14 below 28672 just counts down. Otherwise the countdown is reset
        // to 8, and record +14 - 28672 indexes a second jump table; the unsigned test sends values
        // outside 0..9 to the countdown. For 28675 the call reads entry 3.
        c.T2 = m.ReadU32(c.SP + 112);
        c.V0 = (uint)(short)m.ReadU16(c.T2 + 14);
        c.V0 = (uint)((int)c.V0 < 28672 ? 1 : 0);
        if (c.V0 != 0) {
          c.V0 = 8;
          goto Step10Countdown;
        }
        c.V0 = 8;
        m.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = (uint)(short)m.ReadU16(c.T2 + 14);
        c.V1 = c.V0 - 28672;
        c.V0 = (uint)(c.V1 < 10 ? 1 : 0);
        if (c.V0 == 0) {
          c.V0 = c.V1 << 2;
          goto Step10Countdown;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149253120;
        c.At = c.At + c.V0;
        c.V0 = m.ReadU32(c.At + 17872);
        target = c.V0;
        if (target <= 2149366088) {
          if (target <= 2149365080) {
            if (target <= 2149365048) {
              if (target == 2149365020) {
                goto Step3WaitFlag;
              }
              if (target == 2149365048) {
                goto Step4CheckState;
              }
            } else {
              if (target == 2149365064) {
                goto Step5CheckByte;
              }
              if (target == 2149365080) {
                goto Step6CheckFlags;
              }
            }
          } else if (target <= 2149365152) {
            if (target == 2149365112) {
              goto Step7CheckWord;
            }
            if (target == 2149365152) {
              goto Step10Countdown;
            }
          } else {
            if (target == 2149365852) {
              goto Prim0;
            }
            if (target == 2149365952) {
              goto Prim1;
            }
            if (target == 2149366088) {
              goto Prim2;
            }
          }
        } else if (target <= 2149366604) {
          if (target <= 2149366388) {
            if (target == 2149366236) {
              goto Prim3;
            }
            if (target == 2149366388) {
              goto Prim4;
            }
          } else {
            if (target == 2149366500) {
              goto Prim5;
            }
            if (target == 2149366604) {
              goto Prim6;
            }
          }
        } else if (target <= 2149370136) {
          if (target == 2149366704) {
            goto Prim7;
          }
          if (target == 2149370136) {
            goto ModeA;
          }
        } else {
          if (target == 2149370176) {
            goto ModeB;
          }
          if (target == 2149370216) {
            goto ModeC;
          }
          if (target == 2149370256) {
            goto ModeD;
          }
        }
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
        // Steps 3 to 7 each test one shared value. A set flag or a matching value keeps the step
        // and counts down; otherwise AdvanceStep raises the step and still counts down.
        Step3WaitFlag: ;
        c.V0 = 2149384192;
        c.V0 = (uint)(short)m.ReadU16(c.V0 + 19794);
        if (c.V0 != 0) {
          goto Step10Countdown;
        }
        goto AdvanceStep;
        Step4CheckState: ;
        c.V1 = 2147942400;
        c.V1 = m.ReadU16(c.V1 + 25348);
        c.V0 = 11;
        goto CompareTarget;
        Step5CheckByte: ;
        c.V1 = 2147942400;
        c.V1 = m.ReadU8(c.V1 + 25476);
        c.V0 = 192;
        goto CompareTarget;
        Step6CheckFlags: ;
        c.V0 = 2149384192;
        c.V0 = m.ReadU32(c.V0 + 19836);
        // Step6 tests bit 0x400000 of the same shared word whose bit 1 is checked at entry.
        c.V1 = 4194304;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0) {
          goto Step10Countdown;
        }
        goto AdvanceStep;
        Step7CheckWord: ;
        // Step7 compares the full word at +25348 with 0x30006 (196608 | 6). Step4 compares only
        // its low halfword, with 11.
        c.V1 = 196608;
        c.V0 = 2147942400;
        c.V0 = m.ReadU32(c.V0 + 25348);
        c.V1 = c.V1 | 6;
        CompareTarget: ;
        if (c.V0 == c.V1) {
          goto Step10Countdown;
        }
        AdvanceStep: ;
        c.V0 = m.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        m.WriteU16(c.S1 + 44, (ushort)c.V0);
        // Decrements +128 and tests only its low 16 bits. A countdown of 8 draws on seven calls
        // and advances the step on the eighth.
        Step10Countdown: ;
        c.V0 = m.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        m.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
          c.T2 = 3;
          goto BeginDraw;
        }
        c.T2 = 3;
        goto IncrementStep;
        // Step11FadeOut lowers +144 by 10 until bit 15 sets. From 256 the value is 6 after 25
        // calls and -4 on the 26th, and that call falls through to ExitViaHelper.
        Step11FadeOut: ;
        c.V0 = m.ReadU16(c.S1 + 144);
        c.V0 = c.V0 - 10;
        m.WriteU16(c.S1 + 144, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) {
          c.T2 = 3;
          goto BeginDraw;
        }
        c.T2 = 3;
      }
    }
    // Reached from the entry checks, a failed allocation, a missing list index and the end of the
    // fade-out. It runs the fixed target with A0 = entity and draws nothing.
    ExitViaHelper: ;
    c.A0 = c.S1;
    c.RA = 2149365224;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149293524);
    goto Epilogue;
    // Step13Grow sets the shared word to 1, raises +152 by 8 and +156 by 256 per call. From 0 the
    // test fails on the 17th call (136), when +152 is clamped to 128, 2 is written to the shared
    // halfword +19926, and the step advances.
    Step13Grow: ;
    c.V0 = m.ReadU16(c.S1 + 152);
    c.V1 = 1;
    c.At = 2149056512;
    m.WriteU32(c.At + 7024, c.V1);
    c.V0 = c.V0 + 8;
    m.WriteU16(c.S1 + 152, (ushort)c.V0);
    c.V0 = m.ReadU16(c.S1 + 156);
    c.V1 = (uint)(short)m.ReadU16(c.S1 + 152);
    c.V0 = c.V0 + 256;
    c.V1 = (uint)((int)c.V1 < 129 ? 1 : 0);
    if (c.V1 != 0) {
      m.WriteU16(c.S1 + 156, (ushort)c.V0);
      goto SetDefaults;
    }
    m.WriteU16(c.S1 + 156, (ushort)c.V0);
    c.V0 = 128;
    m.WriteU16(c.S1 + 152, (ushort)c.V0);
    c.V0 = 2;
    c.At = 2149384192;
    m.WriteU16(c.At + 19926, (ushort)c.V0);
    goto IncrementStep;
    // Step14Shrink lowers +152 by 8 while still moving +156 on, and keeps drawing until +152 goes
    // negative.
    Step14Shrink: ;
    c.V0 = m.ReadU16(c.S1 + 152);
    c.V0 = c.V0 - 8;
    m.WriteU16(c.S1 + 152, (ushort)c.V0);
    c.V0 = m.ReadU16(c.S1 + 156);
    c.V1 = (uint)(short)m.ReadU16(c.S1 + 152);
    c.V0 = c.V0 + 256;
    if ((int)c.V1 >= 0) {
      m.WriteU16(c.S1 + 156, (ushort)c.V0);
      goto SetDefaults;
    }
    m.WriteU16(c.S1 + 156, (ushort)c.V0);
    // On finishing, it writes 3 to +19926 and sets +48 to 6912 (0x1B00), so the next call reads
    // type 27. It then resets the step to 1, sets +14 of all eight primitives to 351, clears the
    // shared word and returns without drawing.
    c.A0 = 351;
    c.V0 = 3;
    m.WriteU32(c.SP + 80, 0);
    c.At = 2149384192;
    m.WriteU16(c.At + 19926, (ushort)c.V0);
    c.V1 = m.ReadU32(c.S1 + 100);
    c.V0 = 6912;
    m.WriteU16(c.S1 + 48, (ushort)c.V0);
    c.V0 = 1;
    m.WriteU16(c.S1 + 44, (ushort)c.V0);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936;
    c.V1 = c.V1 + 28652;
    c.S0 = c.V0 + c.V1;
    do {
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.T3 = m.ReadU32(c.SP + 80);
      c.T3 = c.T3 + 1;
      c.V0 = (uint)((int)c.T3 < 8 ? 1 : 0);
      m.WriteU32(c.SP + 80, c.T3);
      m.WriteU16(c.S0 + 14, (ushort)c.A0);
      c.S0 = m.ReadU32(c.S0);
    } while (c.V0 != 0);
    c.At = 2149056512;
    m.WriteU32(c.At + 7024, 0);
    goto Epilogue;
    // Step15Grow grows exactly like Step13Grow but only advances once the shared halfword +19926
    // equals 1; until then it keeps drawing at the 128 cap.
    Step15Grow: ;
    c.V0 = m.ReadU16(c.S1 + 152);
    c.A0 = 1;
    c.At = 2149056512;
    m.WriteU32(c.At + 7024, c.A0);
    c.V0 = c.V0 + 8;
    m.WriteU16(c.S1 + 152, (ushort)c.V0);
    c.V0 = m.ReadU16(c.S1 + 156);
    c.V1 = (uint)(short)m.ReadU16(c.S1 + 152);
    c.V0 = c.V0 + 256;
    c.V1 = (uint)((int)c.V1 < 129 ? 1 : 0);
    if (c.V1 != 0) {
      m.WriteU16(c.S1 + 156, (ushort)c.V0);
    } else {
      m.WriteU16(c.S1 + 156, (ushort)c.V0);
      c.V0 = 128;
      m.WriteU16(c.S1 + 152, (ushort)c.V0);
    }
    c.V0 = 2149384192;
    c.V0 = m.ReadU16(c.V0 + 19926);
    if (c.V0 != c.A0) {
      c.T2 = 3;
      goto BeginDraw;
    }
    c.T2 = 3;
    // IncrementStep adds one to the step, StoreStep writes whatever V0 holds, and SetDefaults
    // loads the rcos multiplier 3 before drawing.
    IncrementStep: ;
    c.V0 = m.ReadU16(c.S1 + 44);
    c.V0 = c.V0 + 1;
    StoreStep: ;
    m.WriteU16(c.S1 + 44, (ushort)c.V0);
    SetDefaults: ;
    c.T2 = 3;
    BeginDraw: ;
    // SP+88 multiplies the rcos result and SP+96 (6) multiplies the rsin result in ApplyWave. A
    // record +14 of 28682 zeroes both, so that layout gets no wave offset.
    c.T3 = 6;
    m.WriteU32(c.SP + 88, c.T2);
    m.WriteU32(c.SP + 96, c.T3);
    c.T2 = m.ReadU16(c.S1 + 156);
    c.T3 = m.ReadU32(c.SP + 112);
    // SP+48 and SP+56 snapshot +156 and +152 for the sway applied to types 32 and 33 in PlainPrim.
    m.WriteU16(c.SP + 48, (ushort)c.T2);
    c.V0 = (uint)(short)m.ReadU16(c.T3 + 14);
    c.T2 = m.ReadU16(c.S1 + 152);
    c.V1 = 28682;
    if (c.V0 != c.V1) {
      m.WriteU16(c.SP + 56, (ushort)c.T2);
    } else {
      m.WriteU16(c.SP + 56, (ushort)c.T2);
      m.WriteU32(c.SP + 96, 0);
      m.WriteU32(c.SP + 88, 0);
    }
    // +130 advances by +138 on every drawing call and is the angle passed to rcos and rsin.
    c.V0 = m.ReadU16(c.S1 + 130);
    c.V1 = m.ReadU16(c.S1 + 138);
    c.A0 = m.ReadU16(c.S1 + 20);
    c.V0 = c.V0 + c.V1;
    // S2 is subtracted from the working position at SP+64 when +20 is nonzero and added otherwise.
    // S3 is always added to SP+72.
    if (c.A0 == 0) {
      m.WriteU16(c.S1 + 130, (ushort)c.V0);
    } else {
      m.WriteU16(c.S1 + 130, (ushort)c.V0);
      c.T3 = m.ReadU16(c.SP + 64);
      c.V0 = c.T3 - c.S2;
      goto StoreX;
    }
    c.T2 = m.ReadU16(c.SP + 64);
    c.V0 = c.T2 + c.S2;
    StoreX: ;
    m.WriteU16(c.SP + 64, (ushort)c.V0);
    c.T3 = m.ReadU16(c.SP + 72);
    c.T2 = m.ReadU16(c.SP + 32);
    m.WriteU32(c.SP + 80, 0);
    c.V0 = c.T3 + c.S3;
    // Halves SP+32 toward zero by adding the sign bit before the arithmetic shift: 15 gives 7, and
    // -15 gives -7.
    c.V1 = c.T2 << 16;
    m.WriteU16(c.SP + 72, (ushort)c.V0);
    c.V0 = (uint)((int)c.V1 >> 16);
    c.V1 = c.V1 >> 31;
    c.V0 = c.V0 + c.V1;
    c.V0 = (uint)((int)c.V0 >> 1);
    c.T3 = m.ReadU16(c.SP + 64);
    c.T2 = m.ReadU16(c.SP + 64);
    c.T3 = c.T3 - c.V0;
    c.T2 = c.T2 + c.V0;
    // SP+136 and SP+144 are SP+64 minus and plus that half. SP+152 is 4 + half, and its low byte
    // is kept in SP+160.
    m.WriteU32(c.SP + 136, c.T3);
    c.T3 = 4;
    m.WriteU32(c.SP + 144, c.T2);
    c.V1 = m.ReadU32(c.S1 + 100);
    c.T3 = c.T3 + c.V0;
    m.WriteU32(c.SP + 152, c.T3);
    c.T2 = m.ReadU8(c.SP + 152);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936;
    c.V1 = c.V1 + 28652;
    c.S0 = c.V0 + c.V1;
    m.WriteU8(c.SP + 160, (byte)c.T2);
    // Runs once per primitive, with SP+80 as the slice index 0..7 and S0 as the current primitive.
    PrimLoop: ;
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.T3 = m.ReadU16(c.SP + 104);
    c.V0 = c.T3 & 64;
    // Each primitive has four 12-byte groups, at +4, +16, +28 and +40. Each group holds three
    // bytes, a halfword pair at +4/+6 of the group and a byte pair at +8/+9. With bit 0x40 clear
    // the slice goes to PlainPrim; with it set, the slice index picks Prim0..Prim7 through a third
    // table.
    if (c.V0 == 0) {
      goto PlainPrim;
    }
    c.T2 = m.ReadU32(c.SP + 80);
    c.V0 = (uint)(c.T2 < 8u ? 1 : 0);
    if (c.V0 == 0) {
      c.V0 = c.T2 << 2;
      goto ApplyWave;
    }
    c.V0 = c.T2 << 2;
    c.At = 2149253120;
    c.At = c.At + c.V0;
    c.V0 = m.ReadU32(c.At + 17912);
    target = c.V0;
    if (target <= 2149366500) {
      if (target <= 2149366088) {
        if (target == 2149365852) {
          goto Prim0;
        }
        if (target == 2149365952) {
          goto Prim1;
        }
        if (target == 2149366088) {
          goto Prim2;
        }
      } else {
        if (target == 2149366236) {
          goto Prim3;
        }
        if (target == 2149366388) {
          goto Prim4;
        }
        if (target == 2149366500) {
          goto Prim5;
        }
      }
    } else if (target <= 2149370136) {
      if (target == 2149366604) {
        goto Prim6;
      }
      if (target == 2149366704) {
        goto Prim7;
      }
      if (target == 2149370136) {
        goto ModeA;
      }
    } else {
      if (target == 2149370176) {
        goto ModeB;
      }
      if (target == 2149370216) {
        goto ModeC;
      }
      if (target == 2149370256) {
        goto ModeD;
      }
    }
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    return;
    // Prim0..Prim7 fill groups 0 and 1 for one piece of the shaped layout. When +20 is nonzero,
    // SP+136 and SP+144 trade places and offsets by SP+32 are subtracted instead of added.
    Prim0: ;
    c.V0 = m.ReadU16(c.S1 + 20);
    if (c.V0 != 0) {
      c.T3 = m.ReadU16(c.SP + 136);
      m.WriteU16(c.S0 + 20, (ushort)c.T3);
    } else {
      c.T2 = m.ReadU16(c.SP + 144);
      m.WriteU16(c.S0 + 20, (ushort)c.T2);
    }
    c.T3 = m.ReadU16(c.SP + 64);
    c.T2 = 4;
    m.WriteU8(c.S0 + 12, (byte)c.T2);
    m.WriteU16(c.S0 + 8, (ushort)c.T3);
    c.T3 = m.ReadU8(c.SP + 152);
    m.WriteU8(c.S0 + 24, (byte)c.T3);
    c.T2 = m.ReadU16(c.SP + 72);
    c.T3 = 1;
    m.WriteU8(c.S0 + 25, (byte)c.T3);
    m.WriteU16(c.S0 + 22, (ushort)c.T2);
    m.WriteU16(c.S0 + 10, (ushort)c.T2);
    c.T2 = 1;
    m.WriteU8(c.S0 + 13, (byte)c.T2);
    goto ApplyWave;
    Prim1: ;
    c.V0 = m.ReadU16(c.S1 + 20);
    if (c.V0 != 0) {
      c.T3 = m.ReadU16(c.SP + 136);
      m.WriteU16(c.S0 + 8, (ushort)c.T3);
      c.T2 = m.ReadU16(c.SP + 64);
      c.T3 = m.ReadU16(c.SP + 32);
      c.V0 = c.T2 - c.T3;
    } else {
      c.T2 = m.ReadU16(c.SP + 144);
      m.WriteU16(c.S0 + 8, (ushort)c.T2);
      c.T3 = m.ReadU16(c.SP + 64);
      c.T2 = m.ReadU16(c.SP + 32);
      c.V0 = c.T3 + c.T2;
    }
    m.WriteU16(c.S0 + 20, (ushort)c.V0);
    c.T3 = m.ReadU8(c.SP + 152);
    m.WriteU8(c.S0 + 12, (byte)c.T3);
    c.T2 = m.ReadU16(c.SP + 32);
    c.V0 = c.T2 + 4;
    m.WriteU8(c.S0 + 24, (byte)c.V0);
    c.T3 = m.ReadU16(c.SP + 72);
    c.T2 = 1;
    m.WriteU8(c.S0 + 25, (byte)c.T2);
    m.WriteU16(c.S0 + 22, (ushort)c.T3);
    m.WriteU16(c.S0 + 10, (ushort)c.T3);
    c.T3 = 1;
    m.WriteU8(c.S0 + 13, (byte)c.T3);
    goto ApplyWave;
    Prim2: ;
    c.V0 = m.ReadU16(c.S1 + 20);
    if (c.V0 != 0) {
      c.T2 = m.ReadU16(c.SP + 64);
      c.T3 = m.ReadU16(c.SP + 32);
      c.V0 = c.T2 - c.T3;
    } else {
      c.T2 = m.ReadU16(c.SP + 64);
      c.T3 = m.ReadU16(c.SP + 32);
      c.V0 = c.T2 + c.T3;
    }
    m.WriteU16(c.S0 + 20, (ushort)c.V0);
    m.WriteU16(c.S0 + 8, (ushort)c.V0);
    c.T2 = m.ReadU16(c.SP + 32);
    c.V0 = c.T2 + 4;
    m.WriteU8(c.S0 + 24, (byte)c.V0);
    m.WriteU8(c.S0 + 12, (byte)c.V0);
    c.T3 = m.ReadU16(c.SP + 72);
    m.WriteU16(c.S0 + 10, (ushort)c.T3);
    c.T2 = m.ReadU16(c.SP + 40);
    c.V0 = c.T2 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.V0 = c.V0 >> 31;
    c.V1 = c.V1 + c.V0;
    // Halves SP+40 toward zero with the same sign-bit trick, giving one coordinate at the middle
    // of the slice height.
    c.V1 = (uint)((int)c.V1 >> 1);
    c.V0 = c.T3 + c.V1;
    c.T3 = 1;
    c.T2 = 1;
    c.V1 = c.T2 + c.V1;
    m.WriteU16(c.S0 + 22, (ushort)c.V0);
    m.WriteU8(c.S0 + 13, (byte)c.T3);
    m.WriteU8(c.S0 + 25, (byte)c.V1);
    goto ApplyWave;
    Prim3: ;
    c.V0 = m.ReadU16(c.S1 + 20);
    if (c.V0 != 0) {
      c.T3 = m.ReadU16(c.SP + 64);
      c.T2 = m.ReadU16(c.SP + 32);
      c.V0 = c.T3 - c.T2;
    } else {
      c.T3 = m.ReadU16(c.SP + 64);
      c.T2 = m.ReadU16(c.SP + 32);
      c.V0 = c.T3 + c.T2;
    }
    m.WriteU16(c.S0 + 20, (ushort)c.V0);
    m.WriteU16(c.S0 + 8, (ushort)c.V0);
    c.T3 = m.ReadU16(c.SP + 32);
    c.V0 = c.T3 + 4;
    m.WriteU8(c.S0 + 24, (byte)c.V0);
    m.WriteU8(c.S0 + 12, (byte)c.V0);
    c.T2 = m.ReadU16(c.SP + 40);
    c.T3 = m.ReadU16(c.SP + 72);
    c.V0 = c.T2 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.V0 = c.V0 >> 31;
    c.V1 = c.V1 + c.V0;
    c.V1 = (uint)((int)c.V1 >> 1);
    c.V0 = c.T3 + c.V1;
    m.WriteU16(c.S0 + 10, (ushort)c.V0);
    c.V0 = c.T3 + c.T2;
    c.T2 = 1;
    c.V1 = c.T2 + c.V1;
    m.WriteU16(c.S0 + 22, (ushort)c.V0);
    m.WriteU8(c.S0 + 13, (byte)c.V1);
    c.T3 = m.ReadU16(c.SP + 40);
    c.V0 = c.T3 + 1;
    m.WriteU8(c.S0 + 25, (byte)c.V0);
    goto ApplyWave;
    Prim4: ;
    c.V0 = m.ReadU16(c.S1 + 20);
    if (c.V0 != 0) {
      c.T2 = m.ReadU16(c.SP + 64);
      c.T3 = m.ReadU16(c.SP + 32);
      c.V0 = c.T2 - c.T3;
      m.WriteU16(c.S0 + 8, (ushort)c.V0);
      c.T2 = m.ReadU16(c.SP + 136);
      m.WriteU16(c.S0 + 20, (ushort)c.T2);
    } else {
      c.T3 = m.ReadU16(c.SP + 64);
      c.T2 = m.ReadU16(c.SP + 32);
      c.V0 = c.T3 + c.T2;
      m.WriteU16(c.S0 + 8, (ushort)c.V0);
      c.T3 = m.ReadU16(c.SP + 144);
      m.WriteU16(c.S0 + 20, (ushort)c.T3);
    }
    c.T2 = m.ReadU16(c.SP + 40);
    c.T3 = m.ReadU16(c.SP + 32);
    c.V1 = c.T2 + 1;
    c.V0 = c.T3 + 4;
    m.WriteU8(c.S0 + 12, (byte)c.V0);
    c.T2 = m.ReadU8(c.SP + 152);
    m.WriteU8(c.S0 + 24, (byte)c.T2);
    // Prim4 and Prim5 leave V1 = SP+40 + 1 for PrimFinish, which writes it to both byte +13 and
    // byte +25, and writes SP+72 + SP+40 to +10 and +22.
    goto PrimFinish;
    Prim5: ;
    c.V0 = m.ReadU16(c.S1 + 20);
    if (c.V0 != 0) {
      c.T3 = m.ReadU16(c.SP + 136);
      m.WriteU16(c.S0 + 8, (ushort)c.T3);
    } else {
      c.T2 = m.ReadU16(c.SP + 144);
      m.WriteU16(c.S0 + 8, (ushort)c.T2);
    }
    c.T3 = m.ReadU16(c.SP + 40);
    c.T2 = m.ReadU16(c.SP + 64);
    c.V1 = c.T3 + 1;
    m.WriteU16(c.S0 + 20, (ushort)c.T2);
    c.T3 = m.ReadU8(c.SP + 152);
    c.T2 = 4;
    m.WriteU8(c.S0 + 24, (byte)c.T2);
    m.WriteU8(c.S0 + 12, (byte)c.T3);
    PrimFinish: ;
    c.T3 = m.ReadU16(c.SP + 72);
    c.T2 = m.ReadU16(c.SP + 40);
    m.WriteU8(c.S0 + 25, (byte)c.V1);
    m.WriteU8(c.S0 + 13, (byte)c.V1);
    c.V0 = c.T3 + c.T2;
    m.WriteU16(c.S0 + 22, (ushort)c.V0);
    m.WriteU16(c.S0 + 10, (ushort)c.V0);
    goto ApplyWave;
    Prim6: ;
    c.T3 = m.ReadU16(c.SP + 64);
    c.T2 = 4;
    m.WriteU8(c.S0 + 24, (byte)c.T2);
    m.WriteU16(c.S0 + 20, (ushort)c.T3);
    m.WriteU16(c.S0 + 8, (ushort)c.T3);
    c.T3 = 4;
    m.WriteU8(c.S0 + 12, (byte)c.T3);
    c.T2 = m.ReadU16(c.SP + 72);
    c.T3 = m.ReadU16(c.SP + 40);
    c.V0 = c.T2 + c.T3;
    m.WriteU16(c.S0 + 10, (ushort)c.V0);
    c.V0 = c.T3 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.V0 = c.V0 >> 31;
    c.V1 = c.V1 + c.V0;
    c.V1 = (uint)((int)c.V1 >> 1);
    c.V0 = c.T2 + c.V1;
    m.WriteU16(c.S0 + 22, (ushort)c.V0);
    c.V0 = c.T3 + 1;
    c.T2 = 1;
    c.V1 = c.T2 + c.V1;
    m.WriteU8(c.S0 + 13, (byte)c.V0);
    m.WriteU8(c.S0 + 25, (byte)c.V1);
    goto ApplyWave;
    Prim7: ;
    c.T3 = m.ReadU16(c.SP + 64);
    c.T2 = 4;
    m.WriteU8(c.S0 + 24, (byte)c.T2);
    m.WriteU16(c.S0 + 20, (ushort)c.T3);
    m.WriteU16(c.S0 + 8, (ushort)c.T3);
    c.T3 = 4;
    m.WriteU8(c.S0 + 12, (byte)c.T3);
    c.T2 = m.ReadU16(c.SP + 40);
    c.T3 = m.ReadU16(c.SP + 72);
    c.V0 = c.T2 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.V0 = c.V0 >> 31;
    c.V1 = c.V1 + c.V0;
    c.V1 = (uint)((int)c.V1 >> 1);
    c.V0 = c.T3 + c.V1;
    c.T2 = 1;
    c.V1 = c.T2 + c.V1;
    m.WriteU16(c.S0 + 22, (ushort)c.T3);
    c.T3 = 1;
    m.WriteU16(c.S0 + 10, (ushort)c.V0);
    m.WriteU8(c.S0 + 13, (byte)c.V1);
    m.WriteU8(c.S0 + 25, (byte)c.T3);
    // ApplyWave fills groups 2 and 3. Their first halfword is an edge plus ((rcos(+130)>>4) *
    // SP+88)>>12, and their second is SP+72 + half of SP+40 - ((rsin(+130)>>4) * SP+96)>>8. For a
    // return of 4096 these offsets are 768>>12 = 0 and 1536>>8 = 6.
    ApplyWave: ;
    c.V0 = m.ReadU16(c.S1 + 20);
    // With +20 nonzero, the edge added to the cosine term is SP+136; otherwise it is SP+144.
    if (c.V0 != 0) {
      c.A0 = (uint)(short)m.ReadU16(c.S1 + 130);
      c.RA = 2149366820;
      SoTN_main.rcos(c, m);
      c.T2 = m.ReadU32(c.SP + 88);
      c.V0 = (uint)((int)c.V0 >> 4);
      c.T3 = m.ReadU32(c.SP + 136);
      product = (long)(int)c.V0 * (long)(int)c.T2;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
    } else {
      c.A0 = (uint)(short)m.ReadU16(c.S1 + 130);
      c.RA = 2149366852;
      SoTN_main.rcos(c, m);
      c.T2 = m.ReadU32(c.SP + 88);
      c.V0 = (uint)((int)c.V0 >> 4);
      product = (long)(int)c.V0 * (long)(int)c.T2;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.T3 = m.ReadU32(c.SP + 144);
    }
    c.V0 = c.LO;
    c.V0 = (uint)((int)c.V0 >> 12);
    c.V0 = c.T3 + c.V0;
    m.WriteU16(c.S0 + 44, (ushort)c.V0);
    m.WriteU16(c.S0 + 32, (ushort)c.V0);
    c.A0 = (uint)(short)m.ReadU16(c.S1 + 130);
    c.RA = 2149366900;
    SoTN_main.rsin(c, m);
    c.V0 = (uint)((int)c.V0 >> 4);
    c.T2 = m.ReadU32(c.SP + 96);
    c.T3 = m.ReadU16(c.SP + 40);
    product = (long)(int)c.V0 * (long)(int)c.T2;
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.V0 = c.T3 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.V0 = c.V0 >> 31;
    c.V1 = c.V1 + c.V0;
    c.V1 = (uint)((int)c.V1 >> 1);
    c.T2 = 1;
    // The byte pairs of groups 2 and 3 take SP+160 and 1 + half of SP+40.
    c.T3 = m.ReadU8(c.SP + 160);
    c.V0 = c.T2 + c.V1;
    m.WriteU8(c.S0 + 49, (byte)c.V0);
    m.WriteU8(c.S0 + 37, (byte)c.V0);
    m.WriteU8(c.S0 + 48, (byte)c.T3);
    m.WriteU8(c.S0 + 36, (byte)c.T3);
    c.T2 = m.ReadU16(c.SP + 72);
    c.V1 = c.T2 + c.V1;
    c.V0 = c.LO;
    c.V0 = (uint)((int)c.V0 >> 8);
    c.V1 = c.V1 - c.V0;
    m.WriteU16(c.S0 + 46, (ushort)c.V1);
    m.WriteU16(c.S0 + 34, (ushort)c.V1);
    goto SubmitPrim;
    // PlainPrim lays each primitive out as one horizontal slice SP+32 wide. With +20 nonzero the
    // span runs SP+64-SP+32+1 to SP+64+1; otherwise it runs SP+64 to SP+64+SP+32.
    PlainPrim: ;
    c.V0 = m.ReadU16(c.S1 + 20);
    if (c.V0 != 0) {
      c.T3 = m.ReadU16(c.SP + 64);
      c.T2 = m.ReadU16(c.SP + 32);
      c.V0 = c.T3 - c.T2;
      c.V0 = c.V0 + 1;
      c.V1 = c.T3 + 1;
      m.WriteU16(c.S0 + 32, (ushort)c.V0);
      m.WriteU16(c.S0 + 8, (ushort)c.V0);
      m.WriteU16(c.S0 + 44, (ushort)c.V1);
      m.WriteU16(c.S0 + 20, (ushort)c.V1);
    } else {
      c.T3 = m.ReadU16(c.SP + 64);
      m.WriteU16(c.S0 + 32, (ushort)c.T3);
      m.WriteU16(c.S0 + 8, (ushort)c.T3);
      c.T2 = m.ReadU16(c.SP + 32);
      c.V0 = c.T3 + c.T2;
      m.WriteU16(c.S0 + 44, (ushort)c.V0);
      m.WriteU16(c.S0 + 20, (ushort)c.V0);
    }
    // Types 32 and 33 add a sway: (rsin(SP+48)>>7) * (short)SP+56, divided by 256 toward zero (255
    // is added before the shift when negative). SP+48 moves on by 1536 between the top and bottom
    // pair, and it persists across slices, so adjacent slices share the same edge offset.
    c.T3 = m.ReadU16(c.SP + 104);
    c.V0 = c.T3 - 32;
    c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
    if (c.V0 != 0) {
      c.T2 = m.ReadU16(c.SP + 48);
      c.A0 = c.T2 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      c.RA = 2149367140;
      SoTN_main.rsin(c, m);
      c.T3 = m.ReadU16(c.SP + 56);
      c.V0 = (uint)((int)c.V0 >> 7);
      c.V1 = c.T3 << 16;
      c.S2 = (uint)((int)c.V1 >> 16);
      product = (long)(int)c.V0 * (long)(int)c.S2;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.V1 = c.LO;
      if ((int)c.V1 < 0) {
        c.V1 = c.V1 + 255;
      }
      c.T2 = m.ReadU16(c.SP + 48);
      c.V1 = (uint)((int)c.V1 >> 8);
      c.A0 = c.T2 + 1536;
      m.WriteU16(c.SP + 48, (ushort)c.A0);
      c.A0 = c.A0 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      c.V0 = m.ReadU16(c.S0 + 8);
      c.A1 = m.ReadU16(c.S0 + 20);
      c.V0 = c.V1 + c.V0;
      c.V1 = c.V1 + c.A1;
      m.WriteU16(c.S0 + 8, (ushort)c.V0);
      m.WriteU16(c.S0 + 20, (ushort)c.V1);
      c.RA = 2149367228;
      SoTN_main.rsin(c, m);
      c.V0 = (uint)((int)c.V0 >> 7);
      product = (long)(int)c.V0 * (long)(int)c.S2;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.V0 = c.LO;
      if ((int)c.V0 < 0) {
        c.V0 = c.V0 + 255;
      }
      c.V0 = (uint)((int)c.V0 >> 8);
      c.V1 = m.ReadU16(c.S0 + 32);
      c.A0 = m.ReadU16(c.S0 + 44);
      c.V1 = c.V0 + c.V1;
      c.V0 = c.V0 + c.A0;
      m.WriteU16(c.S0 + 32, (ushort)c.V1);
      m.WriteU16(c.S0 + 44, (ushort)c.V0);
    }
    // The slice rows are SP+72 + SP+40*i/8 and SP+72 + SP+40*(i+1)/8, rounded toward zero by
    // adding 7 when negative. For SP+40 = 40 and i = 3, that gives offsets 15 and 20.
    c.T3 = m.ReadU16(c.SP + 40);
    c.T2 = m.ReadU32(c.SP + 80);
    c.A0 = c.T3;
    product = (long)(int)c.A0 * (long)(int)c.T2;
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.V1 = c.LO;
    if ((int)c.V1 < 0) {
      c.V1 = c.V1 + 7;
    }
    c.T3 = m.ReadU32(c.SP + 80);
    c.V0 = c.T3 + 1;
    product = (long)(int)c.A0 * (long)(int)c.V0;
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.T2 = m.ReadU16(c.SP + 72);
    c.V0 = (uint)((int)c.V1 >> 3);
    c.V0 = c.T2 + c.V0;
    m.WriteU16(c.S0 + 22, (ushort)c.V0);
    m.WriteU16(c.S0 + 10, (ushort)c.V0);
    c.V0 = c.LO;
    if ((int)c.V0 < 0) {
      c.V0 = c.V0 + 7;
    }
    c.T3 = m.ReadU16(c.SP + 72);
    c.V0 = (uint)((int)c.V0 >> 3);
    c.V0 = c.T3 + c.V0;
    m.WriteU16(c.S0 + 46, (ushort)c.V0);
    m.WriteU16(c.S0 + 34, (ushort)c.V0);
    // Horizontal bytes are mirrored by +20. Nonzero writes SP+24-1 to +12/+36 and 3 to +24/+48;
    // zero writes 4 and SP+24. With SP+24 = 20 the two cases are 19..3 and 4..20.
    c.V0 = m.ReadU16(c.S1 + 20);
    if (c.V0 == 0) {
      c.T3 = 4;
    } else {
      c.T3 = 4;
      c.T2 = m.ReadU8(c.SP + 24);
      c.V1 = c.T3 - 1;
      m.WriteU8(c.S0 + 48, (byte)c.V1);
      m.WriteU8(c.S0 + 24, (byte)c.V1);
      c.V0 = c.T2 - 1;
      m.WriteU8(c.S0 + 36, (byte)c.V0);
      m.WriteU8(c.S0 + 12, (byte)c.V0);
      goto SetPrimV;
    }
    c.T2 = 4;
    c.T3 = 4;
    m.WriteU8(c.S0 + 36, (byte)c.T2);
    m.WriteU8(c.S0 + 12, (byte)c.T3);
    c.T2 = m.ReadU8(c.SP + 24);
    m.WriteU8(c.S0 + 48, (byte)c.T2);
    m.WriteU8(c.S0 + 24, (byte)c.T2);
    // The vertical bytes follow the row split: 1 + SP+40*i/8 on groups 0 and 1, and 1 +
    // SP+40*(i+1)/8 on groups 2 and 3.
    SetPrimV: ;
    c.T3 = m.ReadU16(c.SP + 40);
    c.T2 = m.ReadU32(c.SP + 80);
    c.A0 = c.T3;
    product = (long)(int)c.A0 * (long)(int)c.T2;
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.V1 = c.LO;
    if ((int)c.V1 >= 0) {
      c.T2 = 1;
    } else {
      c.T2 = 1;
      c.V1 = c.V1 + 7;
    }
    c.T3 = m.ReadU32(c.SP + 80);
    c.V0 = c.T3 + 1;
    product = (long)(int)c.A0 * (long)(int)c.V0;
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.V0 = (uint)((int)c.V1 >> 3);
    c.V0 = c.T2 + c.V0;
    m.WriteU8(c.S0 + 25, (byte)c.V0);
    m.WriteU8(c.S0 + 13, (byte)c.V0);
    c.V0 = c.LO;
    if ((int)c.V0 >= 0) {
      c.T3 = 1;
    } else {
      c.T3 = 1;
      c.V0 = c.V0 + 7;
    }
    c.V0 = (uint)((int)c.V0 >> 3);
    c.V0 = c.T3 + c.V0;
    m.WriteU8(c.S0 + 49, (byte)c.V0);
    m.WriteU8(c.S0 + 37, (byte)c.V0);
    // Calls the function pointer at 2147745792-14352 with A0 and A1 set to the sign-extended +2
    // and +6, A2 the entity and A3 byte +25. The stack slots SP+16 and SP+20 carry the primitive
    // and the +20 flag.
    SubmitPrim: ;
    c.A0 = (uint)(short)m.ReadU16(c.S1 + 2);
    c.A1 = (uint)(short)m.ReadU16(c.S1 + 6);
    c.A3 = m.ReadU8(c.S1 + 25);
    m.WriteU32(c.SP + 16, c.S0);
    c.V0 = m.ReadU16(c.S1 + 20);
    m.WriteU32(c.SP + 20, c.V0);
    c.V0 = 2147745792;
    c.V0 = m.ReadU32(c.V0 - 14352);
    c.A2 = c.S1;
    c.RA = 2149367608;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    // Types 32 and 33 skip colouring entirely. The others read the record: halfwords +0, +2 and +4
    // are offsets into the angle array, and +8, +10 and +12 are divisors.
    c.T2 = m.ReadU16(c.SP + 104);
    c.V0 = c.T2 - 32;
    c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
    if (c.V0 != 0) {
      c.V0 = c.T2 & 0x40;
    } else {
      c.V0 = c.T2 & 0x40;
      c.T3 = m.ReadU32(c.SP + 112);
      c.T2 = m.ReadU16(c.T3 + 2);
      c.V1 = m.ReadU16(c.T3);
      c.S3 = m.ReadU16(c.T3 + 4);
      m.WriteU16(c.SP + 120, (ushort)c.T2);
      c.S2 = m.ReadU16(c.T3 + 8);
      c.S6 = m.ReadU16(c.T3 + 12);
      c.T3 = m.ReadU16(c.T3 + 10);
      if (c.V0 == 0) {
        m.WriteU16(c.SP + 128, (ushort)c.T3);
      } else {
        // With bit 0x40 set, groups 0 and 1 get three colour bytes each, from angle entries
        // (i+offset)%8 and (i+offset+1)%8, and groups 2 and 3 are zeroed. Each byte is
        // ((rsin(angle)+0x1000)>>6) * (short)+144 / divisor; a zero rsin, +144 = 256 and divisor
        // 128 gives 64*256/128 = 128.
        m.WriteU16(c.SP + 128, (ushort)c.T3);
        c.V0 = c.V1 << 16;
        c.T2 = m.ReadU32(c.SP + 80);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.S5 = c.T2 + c.V0;
        if ((int)c.S5 >= 0) {
          c.V0 = c.S5;
        } else {
          c.V0 = c.S5;
          c.V0 = c.S5 + 7;
        }
        // Shifting right 3, shifting left 3 and subtracting gives a remainder that keeps the sign
        // of the sum: 10 gives 2, and -1 gives -1 (7 is added before the shift when negative).
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V0 = c.V0 << 3;
        c.V0 = c.S5 - c.V0;
        c.V0 = c.V0 << 2;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.A0 = (uint)(short)m.ReadU16(c.At + 6240);
        c.RA = 2149367740;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 + 0x1000;
        c.V1 = (uint)(short)m.ReadU16(c.S1 + 144);
        c.V0 = (uint)((int)c.V0 >> 6);
        product = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = c.LO;
        c.V0 = c.S2 << 16;
        c.FP = (uint)((int)c.V0 >> 16);
        // A zero divisor leaves LO and HI as they were, and -2^31 / -1 yields LO = 0x80000000.
        // Both cases then call Bios.Break. Only the low byte of the quotient is stored, so 300 is
        // written as 44.
        if (c.FP != 0) {
          if (c.V1 == 0x80000000 && c.FP == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.V1 / (int)c.FP); c.HI = (uint)((int)c.V1 % (int)c.FP); }
        }
        if (c.FP == 0) {
          Bios.Break(c, m);
        }
        c.At = 0xFFFFFFFF;
        if (c.FP != c.At) {
          c.At = 0x80000000;
        } else {
          c.At = 0x80000000;
          if (c.V1 == c.At) {
            Bios.Break(c, m);
          }
        }
        c.V1 = c.LO;
        c.S4 = 2149056512;
        c.S4 = c.S4 + 6240;
        c.T3 = m.ReadU32(c.SP + 80);
        c.V0 = c.S3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.S3 = c.T3 + c.V0;
        c.V0 = c.S3;
        if ((int)c.S3 >= 0) {
          m.WriteU8(c.S0 + 4, (byte)c.V1);
        } else {
          m.WriteU8(c.S0 + 4, (byte)c.V1);
          c.V0 = c.S3 + 7;
        }
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V0 = c.V0 << 3;
        c.V0 = c.S3 - c.V0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S4;
        c.A0 = (uint)(short)m.ReadU16(c.V0);
        c.RA = 2149367884;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 + 0x1000;
        c.V1 = (uint)(short)m.ReadU16(c.S1 + 144);
        c.V0 = (uint)((int)c.V0 >> 6);
        product = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = c.LO;
        c.V0 = c.S6 << 16;
        c.S7 = (uint)((int)c.V0 >> 16);
        if (c.S7 != 0) {
          if (c.V1 == 0x80000000 && c.S7 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.V1 / (int)c.S7); c.HI = (uint)((int)c.V1 % (int)c.S7); }
        }
        if (c.S7 == 0) {
          Bios.Break(c, m);
        }
        c.At = 0xFFFFFFFF;
        if (c.S7 != c.At) {
          c.At = 0x80000000;
        } else {
          c.At = 0x80000000;
          if (c.V1 == c.At) {
            Bios.Break(c, m);
          }
        }
        c.V1 = c.LO;
        c.T2 = m.ReadU16(c.SP + 120);
        c.T3 = m.ReadU32(c.SP + 80);
        c.V0 = c.T2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.S2 = c.T3 + c.V0;
        c.V0 = c.S2;
        if ((int)c.S2 >= 0) {
          m.WriteU8(c.S0 + 5, (byte)c.V1);
        } else {
          m.WriteU8(c.S0 + 5, (byte)c.V1);
          c.V0 = c.S2 + 7;
        }
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V0 = c.V0 << 3;
        c.V0 = c.S2 - c.V0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S4;
        c.A0 = (uint)(short)m.ReadU16(c.V0);
        c.RA = 2149368024;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 + 0x1000;
        c.V1 = (uint)(short)m.ReadU16(c.S1 + 144);
        c.V0 = (uint)((int)c.V0 >> 6);
        product = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.T2 = m.ReadU16(c.SP + 128);
        c.V1 = c.LO;
        c.V0 = c.T2 << 16;
        c.S6 = (uint)((int)c.V0 >> 16);
        if (c.S6 != 0) {
          if (c.V1 == 0x80000000 && c.S6 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.V1 / (int)c.S6); c.HI = (uint)((int)c.V1 % (int)c.S6); }
        }
        if (c.S6 == 0) {
          Bios.Break(c, m);
        }
        c.At = 0xFFFFFFFF;
        if (c.S6 != c.At) {
          c.At = 0x80000000;
        } else {
          c.At = 0x80000000;
          if (c.V1 == c.At) {
            Bios.Break(c, m);
          }
        }
        c.V1 = c.LO;
        c.A0 = c.S5 + 1;
        c.V0 = c.A0;
        if ((int)c.A0 >= 0) {
          m.WriteU8(c.S0 + 6, (byte)c.V1);
        } else {
          m.WriteU8(c.S0 + 6, (byte)c.V1);
          c.V0 = c.S5 + 8;
        }
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V0 = c.V0 << 3;
        c.V0 = c.A0 - c.V0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S4;
        c.A0 = (uint)(short)m.ReadU16(c.V0);
        c.RA = 2149368152;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 + 0x1000;
        c.V1 = (uint)(short)m.ReadU16(c.S1 + 144);
        c.V0 = (uint)((int)c.V0 >> 6);
        product = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V0 = c.LO;
        if (c.FP != 0) {
          if (c.V0 == 0x80000000 && c.FP == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.V0 / (int)c.FP); c.HI = (uint)((int)c.V0 % (int)c.FP); }
        }
        if (c.FP == 0) {
          Bios.Break(c, m);
        }
        c.At = 0xFFFFFFFF;
        if (c.FP != c.At) {
          c.At = 0x80000000;
        } else {
          c.At = 0x80000000;
          if (c.V0 == c.At) {
            Bios.Break(c, m);
          }
        }
        c.V0 = c.LO;
        c.V1 = c.S3 + 1;
        c.A0 = c.V1;
        if ((int)c.V1 >= 0) {
          m.WriteU8(c.S0 + 16, (byte)c.V0);
        } else {
          m.WriteU8(c.S0 + 16, (byte)c.V0);
          c.A0 = c.S3 + 8;
        }
        c.V0 = (uint)((int)c.A0 >> 3);
        c.V0 = c.V0 << 3;
        c.V0 = c.V1 - c.V0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S4;
        c.A0 = (uint)(short)m.ReadU16(c.V0);
        c.RA = 2149368276;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 + 0x1000;
        c.V1 = (uint)(short)m.ReadU16(c.S1 + 144);
        c.V0 = (uint)((int)c.V0 >> 6);
        product = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V0 = c.LO;
        if (c.S7 != 0) {
          if (c.V0 == 0x80000000 && c.S7 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.V0 / (int)c.S7); c.HI = (uint)((int)c.V0 % (int)c.S7); }
        }
        if (c.S7 == 0) {
          Bios.Break(c, m);
        }
        c.At = 0xFFFFFFFF;
        if (c.S7 != c.At) {
          c.At = 0x80000000;
        } else {
          c.At = 0x80000000;
          if (c.V0 == c.At) {
            Bios.Break(c, m);
          }
        }
        c.V0 = c.LO;
        c.V1 = c.S2 + 1;
        c.A0 = c.V1;
        if ((int)c.V1 >= 0) {
          m.WriteU8(c.S0 + 17, (byte)c.V0);
        } else {
          m.WriteU8(c.S0 + 17, (byte)c.V0);
          c.A0 = c.S2 + 8;
        }
        c.V0 = (uint)((int)c.A0 >> 3);
        c.V0 = c.V0 << 3;
        c.V0 = c.V1 - c.V0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S4;
        c.A0 = (uint)(short)m.ReadU16(c.V0);
        c.RA = 2149368400;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 + 0x1000;
        c.V1 = (uint)(short)m.ReadU16(c.S1 + 144);
        c.V0 = (uint)((int)c.V0 >> 6);
        product = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = c.LO;
        if (c.S6 != 0) {
          if (c.V1 == 0x80000000 && c.S6 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.V1 / (int)c.S6); c.HI = (uint)((int)c.V1 % (int)c.S6); }
        }
        if (c.S6 == 0) {
          Bios.Break(c, m);
        }
        c.At = 0xFFFFFFFF;
        if (c.S6 != c.At) {
          c.At = 0x80000000;
        } else {
          c.At = 0x80000000;
          if (c.V1 == c.At) {
            Bios.Break(c, m);
          }
        }
        c.V1 = c.LO;
        // In this mode groups 2 and 3 carry no colour, since their three bytes are written as
        // zero.
        m.WriteU8(c.S0 + 42, (byte)0);
        m.WriteU8(c.S0 + 41, (byte)0);
        m.WriteU8(c.S0 + 40, (byte)0);
        m.WriteU8(c.S0 + 30, (byte)0);
        m.WriteU8(c.S0 + 29, (byte)0);
        m.WriteU8(c.S0 + 28, (byte)0);
        m.WriteU8(c.S0 + 18, (byte)c.V1);
        c.T3 = m.ReadU32(c.SP + 80);
        // AccumulateAngle adds the sign-extended +138 to angle word i, so each slice's angle
        // advances per call by the same step as the +130 phase.
        c.V0 = (uint)(short)m.ReadU16(c.S1 + 138);
        c.A0 = c.T3 << 2;
        c.A0 = c.A0 + c.S4;
        goto AccumulateAngle;
      }
      // With bit 0x40 clear, groups 0 and 1 share colours from entries at i + offset, and groups 2
      // and 3 share colours from i + offset + 1. Each channel keeps its own divisor: +8 for the
      // first byte, +12 for the second and +10 for the third.
      c.V0 = c.V1 << 16;
      c.T2 = m.ReadU32(c.SP + 80);
      c.V0 = (uint)((int)c.V0 >> 16);
      c.S4 = c.T2 + c.V0;
      if ((int)c.S4 >= 0) {
        c.V0 = c.S4;
      } else {
        c.V0 = c.S4;
        c.V0 = c.S4 + 7;
      }
      c.V0 = (uint)((int)c.V0 >> 3);
      c.V0 = c.V0 << 3;
      c.V0 = c.S4 - c.V0;
      c.V0 = c.V0 << 2;
      c.At = 2149056512;
      c.At = c.At + c.V0;
      c.A0 = (uint)(short)m.ReadU16(c.At + 6240);
      c.RA = 2149368584;
      SoTN_main.rsin(c, m);
      c.V0 = c.V0 + 0x1000;
      c.V1 = (uint)(short)m.ReadU16(c.S1 + 144);
      c.V0 = (uint)((int)c.V0 >> 6);
      product = (long)(int)c.V0 * (long)(int)c.V1;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.V1 = c.LO;
      c.V0 = c.S2 << 16;
      c.FP = (uint)((int)c.V0 >> 16);
      if (c.FP != 0) {
        if (c.V1 == 0x80000000 && c.FP == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.V1 / (int)c.FP); c.HI = (uint)((int)c.V1 % (int)c.FP); }
      }
      if (c.FP == 0) {
        Bios.Break(c, m);
      }
      c.At = 0xFFFFFFFF;
      if (c.FP != c.At) {
        c.At = 0x80000000;
      } else {
        c.At = 0x80000000;
        if (c.V1 == c.At) {
          Bios.Break(c, m);
        }
      }
      c.V1 = c.LO;
      c.T3 = m.ReadU32(c.SP + 80);
      c.V0 = c.S3 << 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      c.S5 = c.T3 + c.V0;
      c.V0 = c.S5;
      c.S3 = 2149056512;
      c.S3 = c.S3 + 6240;
      m.WriteU8(c.S0 + 16, (byte)c.V1);
      if ((int)c.S5 >= 0) {
        m.WriteU8(c.S0 + 4, (byte)c.V1);
      } else {
        m.WriteU8(c.S0 + 4, (byte)c.V1);
        c.V0 = c.S5 + 7;
      }
      c.V0 = (uint)((int)c.V0 >> 3);
      c.V0 = c.V0 << 3;
      c.V0 = c.S5 - c.V0;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.S3;
      c.A0 = (uint)(short)m.ReadU16(c.V0);
      c.RA = 2149368732;
      SoTN_main.rsin(c, m);
      c.V0 = c.V0 + 0x1000;
      c.V1 = (uint)(short)m.ReadU16(c.S1 + 144);
      c.V0 = (uint)((int)c.V0 >> 6);
      product = (long)(int)c.V0 * (long)(int)c.V1;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.V1 = c.LO;
      c.V0 = c.S6 << 16;
      c.S7 = (uint)((int)c.V0 >> 16);
      if (c.S7 != 0) {
        if (c.V1 == 0x80000000 && c.S7 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.V1 / (int)c.S7); c.HI = (uint)((int)c.V1 % (int)c.S7); }
      }
      if (c.S7 == 0) {
        Bios.Break(c, m);
      }
      c.At = 0xFFFFFFFF;
      if (c.S7 != c.At) {
        c.At = 0x80000000;
      } else {
        c.At = 0x80000000;
        if (c.V1 == c.At) {
          Bios.Break(c, m);
        }
      }
      c.V1 = c.LO;
      c.T2 = m.ReadU16(c.SP + 120);
      c.T3 = m.ReadU32(c.SP + 80);
      c.V0 = c.T2 << 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      c.S2 = c.T3 + c.V0;
      c.V0 = c.S2;
      m.WriteU8(c.S0 + 17, (byte)c.V1);
      if ((int)c.S2 >= 0) {
        m.WriteU8(c.S0 + 5, (byte)c.V1);
      } else {
        m.WriteU8(c.S0 + 5, (byte)c.V1);
        c.V0 = c.S2 + 7;
      }
      c.V0 = (uint)((int)c.V0 >> 3);
      c.V0 = c.V0 << 3;
      c.V0 = c.S2 - c.V0;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.S3;
      c.A0 = (uint)(short)m.ReadU16(c.V0);
      c.RA = 2149368876;
      SoTN_main.rsin(c, m);
      c.V0 = c.V0 + 0x1000;
      c.V1 = (uint)(short)m.ReadU16(c.S1 + 144);
      c.V0 = (uint)((int)c.V0 >> 6);
      product = (long)(int)c.V0 * (long)(int)c.V1;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.T2 = m.ReadU16(c.SP + 128);
      c.V0 = c.LO;
      c.V1 = c.T2 << 16;
      c.S6 = (uint)((int)c.V1 >> 16);
      if (c.S6 != 0) {
        if (c.V0 == 0x80000000 && c.S6 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.V0 / (int)c.S6); c.HI = (uint)((int)c.V0 % (int)c.S6); }
      }
      if (c.S6 == 0) {
        Bios.Break(c, m);
      }
      c.At = 0xFFFFFFFF;
      if (c.S6 != c.At) {
        c.At = 0x80000000;
      } else {
        c.At = 0x80000000;
        if (c.V0 == c.At) {
          Bios.Break(c, m);
        }
      }
      c.V0 = c.LO;
      c.V1 = c.S4 + 1;
      c.A0 = c.V1;
      m.WriteU8(c.S0 + 18, (byte)c.V0);
      if ((int)c.V1 >= 0) {
        m.WriteU8(c.S0 + 6, (byte)c.V0);
      } else {
        m.WriteU8(c.S0 + 6, (byte)c.V0);
        c.A0 = c.S4 + 8;
      }
      c.V0 = (uint)((int)c.A0 >> 3);
      c.V0 = c.V0 << 3;
      c.V0 = c.V1 - c.V0;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.S3;
      c.A0 = (uint)(short)m.ReadU16(c.V0);
      c.RA = 2149369008;
      SoTN_main.rsin(c, m);
      c.V0 = c.V0 + 0x1000;
      c.V1 = (uint)(short)m.ReadU16(c.S1 + 144);
      c.V0 = (uint)((int)c.V0 >> 6);
      product = (long)(int)c.V0 * (long)(int)c.V1;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.V0 = c.LO;
      if (c.FP != 0) {
        if (c.V0 == 0x80000000 && c.FP == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.V0 / (int)c.FP); c.HI = (uint)((int)c.V0 % (int)c.FP); }
      }
      if (c.FP == 0) {
        Bios.Break(c, m);
      }
      c.At = 0xFFFFFFFF;
      if (c.FP != c.At) {
        c.At = 0x80000000;
      } else {
        c.At = 0x80000000;
        if (c.V0 == c.At) {
          Bios.Break(c, m);
        }
      }
      c.V0 = c.LO;
      c.V1 = c.S5 + 1;
      c.A0 = c.V1;
      m.WriteU8(c.S0 + 40, (byte)c.V0);
      if ((int)c.V1 >= 0) {
        m.WriteU8(c.S0 + 28, (byte)c.V0);
      } else {
        m.WriteU8(c.S0 + 28, (byte)c.V0);
        c.A0 = c.S5 + 8;
      }
      c.V0 = (uint)((int)c.A0 >> 3);
      c.V0 = c.V0 << 3;
      c.V0 = c.V1 - c.V0;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.S3;
      c.A0 = (uint)(short)m.ReadU16(c.V0);
      c.RA = 2149369136;
      SoTN_main.rsin(c, m);
      c.V0 = c.V0 + 0x1000;
      c.V1 = (uint)(short)m.ReadU16(c.S1 + 144);
      c.V0 = (uint)((int)c.V0 >> 6);
      product = (long)(int)c.V0 * (long)(int)c.V1;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.V0 = c.LO;
      if (c.S7 != 0) {
        if (c.V0 == 0x80000000 && c.S7 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.V0 / (int)c.S7); c.HI = (uint)((int)c.V0 % (int)c.S7); }
      }
      if (c.S7 == 0) {
        Bios.Break(c, m);
      }
      c.At = 0xFFFFFFFF;
      if (c.S7 != c.At) {
        c.At = 0x80000000;
      } else {
        c.At = 0x80000000;
        if (c.V0 == c.At) {
          Bios.Break(c, m);
        }
      }
      c.V0 = c.LO;
      c.V1 = c.S2 + 1;
      c.A0 = c.V1;
      m.WriteU8(c.S0 + 41, (byte)c.V0);
      if ((int)c.V1 >= 0) {
        m.WriteU8(c.S0 + 29, (byte)c.V0);
      } else {
        m.WriteU8(c.S0 + 29, (byte)c.V0);
        c.A0 = c.S2 + 8;
      }
      c.V0 = (uint)((int)c.A0 >> 3);
      c.V0 = c.V0 << 3;
      c.V0 = c.V1 - c.V0;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.S3;
      c.A0 = (uint)(short)m.ReadU16(c.V0);
      c.RA = 2149369264;
      SoTN_main.rsin(c, m);
      c.V0 = c.V0 + 0x1000;
      c.V1 = (uint)(short)m.ReadU16(c.S1 + 144);
      c.V0 = (uint)((int)c.V0 >> 6);
      product = (long)(int)c.V0 * (long)(int)c.V1;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.V0 = c.LO;
      if (c.S6 != 0) {
        if (c.V0 == 0x80000000 && c.S6 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c.LO = (uint)((int)c.V0 / (int)c.S6); c.HI = (uint)((int)c.V0 % (int)c.S6); }
      }
      if (c.S6 == 0) {
        Bios.Break(c, m);
      }
      c.At = 0xFFFFFFFF;
      if (c.S6 != c.At) {
        c.At = 0x80000000;
      } else {
        c.At = 0x80000000;
        if (c.V0 == c.At) {
          Bios.Break(c, m);
        }
      }
      c.V0 = c.LO;
      m.WriteU8(c.S0 + 42, (byte)c.V0);
      m.WriteU8(c.S0 + 30, (byte)c.V0);
      c.T3 = m.ReadU32(c.SP + 80);
      c.V0 = (uint)(short)m.ReadU16(c.S1 + 138);
      c.A0 = c.T3 << 2;
      c.A0 = c.A0 + c.S3;
      AccumulateAngle: ;
      c.V1 = m.ReadU32(c.A0);
      c.V0 = c.V0 + c.V1;
      m.WriteU32(c.A0, c.V0);
    }
    // Moves on to the next primitive through word +0 and loops until all eight slices are filled
    // and submitted.
    c.T2 = m.ReadU32(c.SP + 80);
    c.S0 = m.ReadU32(c.S0);
    c.T2 = c.T2 + 1;
    c.V0 = (uint)((int)c.T2 < 8 ? 1 : 0);
    if (c.V0 != 0) {
      m.WriteU32(c.SP + 80, c.T2);
      goto PrimLoop;
    }
    m.WriteU32(c.SP + 80, c.T2);
    // After all eight slices, func_us_801C5354 runs with A0 = A1 = 1. Types whose low 6 bits are 0
    // or 7 also call BO4_func_us_801C5430 with A0 = 1 and A1 = 10.
    c.A0 = 1;
    c.A1 = 1;
    c.RA = 2149369416;
    func_us_801C5354(c, m);
    c.T3 = m.ReadU16(c.SP + 104);
    c.V1 = c.T3 & 0x3F;
    if (c.V1 == 0) {
      c.A0 = 1;
    } else {
      c.A0 = 1;
      c.V0 = 7;
      if (c.V1 != c.V0) {
        goto Epilogue;
      }
    }
    c.A1 = 10;
    c.RA = 2149369456;
    BO4_func_us_801C5430(c, m);
    // Restores every register the prologue saved and releases the 224-byte frame.
    Epilogue: ;
    c.RA = m.ReadU32(c.SP + 220);
    c.FP = m.ReadU32(c.SP + 216);
    c.S7 = m.ReadU32(c.SP + 212);
    c.S6 = m.ReadU32(c.SP + 208);
    c.S5 = m.ReadU32(c.SP + 204);
    c.S4 = m.ReadU32(c.SP + 200);
    c.S3 = m.ReadU32(c.SP + 196);
    c.S2 = m.ReadU32(c.SP + 192);
    c.S1 = m.ReadU32(c.SP + 188);
    c.S0 = m.ReadU32(c.SP + 184);
    c.SP = c.SP + 224;
    return;
    // ModeA, ModeB, ModeC and ModeD set +144 to 128, 192, 256 and 128. ModeD also adds 96 to both
    // shared halfwords copied into +26 and +28.
    ModeA: ;
    c.V0 = 128;
    m.WriteU16(c.S1 + 144, (ushort)c.V0);
    c.V0 = 2147942400;
    c.V0 = m.ReadU16(c.V0 + 25330);
    m.WriteU16(c.S1 + 26, (ushort)c.V0);
    c.V0 = 2147942400;
    c.V0 = m.ReadU16(c.V0 + 25332);
    m.WriteU16(c.S1 + 28, (ushort)c.V0);
    goto ModeCommon;
    ModeB: ;
    c.V0 = 192;
    m.WriteU16(c.S1 + 144, (ushort)c.V0);
    c.V0 = 2147942400;
    c.V0 = m.ReadU16(c.V0 + 25330);
    m.WriteU16(c.S1 + 26, (ushort)c.V0);
    c.V0 = 2147942400;
    c.V0 = m.ReadU16(c.V0 + 25332);
    m.WriteU16(c.S1 + 28, (ushort)c.V0);
    goto ModeCommon;
    ModeC: ;
    c.V0 = 256;
    m.WriteU16(c.S1 + 144, (ushort)c.V0);
    c.V0 = 2147942400;
    c.V0 = m.ReadU16(c.V0 + 25330);
    m.WriteU16(c.S1 + 26, (ushort)c.V0);
    c.V0 = 2147942400;
    c.V0 = m.ReadU16(c.V0 + 25332);
    m.WriteU16(c.S1 + 28, (ushort)c.V0);
    goto ModeCommon;
    ModeD: ;
    c.V0 = 128;
    m.WriteU16(c.S1 + 144, (ushort)c.V0);
    c.V0 = 2147942400;
    c.V0 = m.ReadU16(c.V0 + 25330);
    c.V0 = c.V0 + 96;
    m.WriteU16(c.S1 + 26, (ushort)c.V0);
    c.V0 = 2147942400;
    c.V0 = m.ReadU16(c.V0 + 25332);
    c.V0 = c.V0 + 96;
    m.WriteU16(c.S1 + 28, (ushort)c.V0);
    // ModeCommon resets the countdown to 8 and advances the step, then fills primitives from S3,
    // S5, S6 and S7. The horizontal start is S3 - S6 when +20 is nonzero and S3 + S6 otherwise,
    // the span is SP+32 wide and the rows run from S7 to S7 + SP+40.
    ModeCommon: ;
    c.V0 = 2147942400;
    c.V0 = m.ReadU16(c.V0 + 25338);
    m.WriteU16(c.S1 + 34, (ushort)c.V0);
    c.V1 = 2147942400;
    c.V1 = m.ReadU16(c.V1 + 25336);
    c.V0 = 8;
    m.WriteU16(c.S1 + 128, (ushort)c.V0);
    m.WriteU16(c.S1 + 32, (ushort)c.V1);
    c.V0 = m.ReadU16(c.S1 + 44);
    c.V0 = c.V0 + 1;
    m.WriteU16(c.S1 + 44, (ushort)c.V0);
    c.V0 = m.ReadU16(c.S1 + 20);
    if (c.V0 != 0) {
      c.V0 = c.S3 - c.S6;
    } else {
      c.V0 = c.S3 - c.S6;
      c.V0 = c.S3 + c.S6;
    }
    c.S3 = c.V0;
    // S2 starts at 0 and is raised once per pass, and the loop breaks when it is above 0. The body
    // therefore fills and submits only the first primitive.
    c.S2 = 0;
    c.S6 = c.S3 + 1;
    c.T2 = m.ReadU16(c.SP + 24);
    c.V1 = m.ReadU32(c.S1 + 100);
    c.V0 = c.S7 + c.T2;
    c.T2 = m.ReadU16(c.SP + 32);
    c.S7 = c.V0;
    c.V0 = c.S3 + c.T2;
    c.S5 = c.V0;
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936;
    c.V1 = c.V1 + 28652;
    c.S0 = c.V0 + c.V1;
    while (true) {
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.V0 = m.ReadU16(c.S1 + 20);
      if (c.V0 != 0) {
        c.T2 = m.ReadU16(c.SP + 32);
        m.WriteU16(c.S0 + 44, (ushort)c.S6);
        m.WriteU16(c.S0 + 20, (ushort)c.S6);
        c.V0 = c.S3 - c.T2;
        c.V0 = c.V0 + 1;
        m.WriteU16(c.S0 + 32, (ushort)c.V0);
        m.WriteU16(c.S0 + 8, (ushort)c.V0);
      } else {
        m.WriteU16(c.S0 + 32, (ushort)c.S3);
        m.WriteU16(c.S0 + 8, (ushort)c.S3);
        m.WriteU16(c.S0 + 44, (ushort)c.S5);
        m.WriteU16(c.S0 + 20, (ushort)c.S5);
      }
      m.WriteU16(c.S0 + 22, (ushort)c.S7);
      m.WriteU16(c.S0 + 10, (ushort)c.S7);
      c.T2 = m.ReadU16(c.SP + 40);
      c.V0 = c.S7 + c.T2;
      m.WriteU16(c.S0 + 46, (ushort)c.V0);
      m.WriteU16(c.S0 + 34, (ushort)c.V0);
      c.V0 = m.ReadU16(c.S1 + 20);
      if (c.V0 == 0) {
        c.V0 = c.FP - 1;
      } else {
        c.V0 = c.FP - 1;
        c.T2 = 4;
        c.V1 = c.T2 - 1;
        m.WriteU8(c.S0 + 36, (byte)c.V0);
        m.WriteU8(c.S0 + 12, (byte)c.V0);
        m.WriteU8(c.S0 + 48, (byte)c.V1);
        m.WriteU8(c.S0 + 24, (byte)c.V1);
        goto ModeSetV;
      }
      c.T2 = 4;
      m.WriteU8(c.S0 + 36, (byte)c.T2);
      m.WriteU8(c.S0 + 12, (byte)c.T2);
      m.WriteU8(c.S0 + 48, (byte)c.FP);
      m.WriteU8(c.S0 + 24, (byte)c.FP);
      ModeSetV: ;
      c.T2 = m.ReadU16(c.SP + 40);
      c.V0 = c.T2 + 1;
      c.T2 = 1;
      m.WriteU8(c.S0 + 25, (byte)c.T2);
      m.WriteU8(c.S0 + 13, (byte)c.T2);
      m.WriteU8(c.S0 + 49, (byte)c.V0);
      m.WriteU8(c.S0 + 37, (byte)c.V0);
      c.A0 = (uint)(short)m.ReadU16(c.S1 + 2);
      c.A1 = (uint)(short)m.ReadU16(c.S1 + 6);
      c.A3 = m.ReadU8(c.S1 + 25);
      m.WriteU32(c.SP + 16, c.S0);
      c.V0 = m.ReadU16(c.S1 + 20);
      m.WriteU32(c.SP + 20, c.V0);
      c.V0 = 2147745792;
      c.V0 = m.ReadU32(c.V0 - 14352);
      c.A2 = c.S1;
      c.RA = 2149371032;
      // Submits through the same function pointer, with the same argument layout as SubmitPrim.
      ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
      // Each colour byte is (short)[S4+k] * (short)+144, divided by 256 toward zero, and is
      // written to all four groups. For example, 128 * 192 = 24576 gives 96.
      c.V1 = (uint)(short)m.ReadU16(c.S4);
      c.V0 = (uint)(short)m.ReadU16(c.S1 + 144);
      product = (long)(int)c.V1 * (long)(int)c.V0;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.V0 = c.LO;
      if ((int)c.V0 < 0) {
        c.V0 = c.V0 + 0xFF;
      }
      c.V0 = c.V0 >> 8;
      m.WriteU8(c.S0 + 40, (byte)c.V0);
      m.WriteU8(c.S0 + 28, (byte)c.V0);
      m.WriteU8(c.S0 + 16, (byte)c.V0);
      m.WriteU8(c.S0 + 4, (byte)c.V0);
      c.V1 = (uint)(short)m.ReadU16(c.S4 + 2);
      c.V0 = (uint)(short)m.ReadU16(c.S1 + 144);
      product = (long)(int)c.V1 * (long)(int)c.V0;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.V0 = c.LO;
      if ((int)c.V0 < 0) {
        c.V0 = c.V0 + 0xFF;
      }
      c.V0 = c.V0 >> 8;
      m.WriteU8(c.S0 + 41, (byte)c.V0);
      m.WriteU8(c.S0 + 29, (byte)c.V0);
      m.WriteU8(c.S0 + 17, (byte)c.V0);
      m.WriteU8(c.S0 + 5, (byte)c.V0);
      c.V1 = (uint)(short)m.ReadU16(c.S4 + 4);
      c.V0 = (uint)(short)m.ReadU16(c.S1 + 144);
      product = (long)(int)c.V1 * (long)(int)c.V0;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.V0 = c.LO;
      if ((int)c.V0 >= 0) {
        c.S2 = c.S2 + 1;
      } else {
        c.S2 = c.S2 + 1;
        c.V0 = c.V0 + 0xFF;
      }
      c.V0 = c.V0 >> 8;
      m.WriteU8(c.S0 + 42, (byte)c.V0);
      m.WriteU8(c.S0 + 30, (byte)c.V0);
      m.WriteU8(c.S0 + 18, (byte)c.V0);
      m.WriteU8(c.S0 + 6, (byte)c.V0);
      // +38 takes the shared halfword at +25340 plus 2, as in Step0Init's loop.
      c.V0 = 2147942400;
      c.V0 = m.ReadU16(c.V0 + 25340);
      c.V0 = c.V0 + 2;
      m.WriteU16(c.S0 + 38, (ushort)c.V0);
      c.S0 = m.ReadU32(c.S0);
      if ((int)c.S2 > 0) {
        break;
      }
      c.A0 = 1;
    }
    // Ends with the same func_us_801C5354 call (A0 = A1 = 1) that the main drawing pass makes.
    c.A0 = 1;
    c.A1 = 1;
    c.RA = 2149371228;
    func_us_801C5354(c, m);
    c.RA = m.ReadU32(c.SP + 84);
    c.FP = m.ReadU32(c.SP + 80);
    c.S7 = m.ReadU32(c.SP + 76);
    c.S6 = m.ReadU32(c.SP + 72);
    c.S5 = m.ReadU32(c.SP + 68);
    c.S4 = m.ReadU32(c.SP + 64);
    c.S3 = m.ReadU32(c.SP + 60);
    c.S2 = m.ReadU32(c.SP + 56);
    c.S1 = m.ReadU32(c.SP + 52);
    c.S0 = m.ReadU32(c.SP + 48);
    c.SP = c.SP + 88;
  }
}
