/*
 * Two per-frame entity update routines take an entity pointer in A0 and work only through the CPU
 * context's registers and memory. Each one branches on the halfword at entity offset 44: 0 runs
 * setup, and any other value runs the per-frame part, with state 1 adding an extra step. Setup
 * calls RNZ1_InitializeEntity, then makes an indirect call with A0 = 4. The signed 16-bit result
 * selects a chain of 52-byte records linked by the word at their offset 0. A result of -1 destroys
 * the entity; otherwise the index is kept at entity offset 100 for later calls. Each call rewrites
 * those records and calls DestroyEntity_rnz1 once a fading record byte runs out. Both routines
 * save RA and callee-saved registers on entry and restore them on every exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rnz1 {
  /// <summary>
  /// Records are updated in two linked passes, with S0 holding the entity across calls. Setup
  /// derives a clamped step from the halfword at offset 2. Each later call shifts and fades the
  /// records, and destroys the entity when a fade runs out or offset 2 crosses a bound whose side
  /// depends on the sign of word 8.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void func_801B90A8(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    // Opens a 56-byte frame. S0–S4 and RA are stored so the block at l5 can restore them after the
    // calls below overwrite them.
    c.SP = c.SP - 56;
    mem.WriteU32(c.SP + 32, c.S0);
    c.S0 = c.A0;
    mem.WriteU32(c.SP + 52, c.RA);
    mem.WriteU32(c.SP + 48, c.S4);
    mem.WriteU32(c.SP + 44, c.S3);
    mem.WriteU32(c.SP + 40, c.S2);
    mem.WriteU32(c.SP + 36, c.S1);
    // State 0 falls into setup, 1 jumps to l0, and anything else jumps to l1.
    c.V1 = mem.ReadU16(c.S0 + 44);
    c.S4 = 2147942400;
    c.S4 = c.S4 + 0x3084;
    if (c.V1 == 0) {
      c.V0 = 1;
    } else {
      c.V0 = 1;
      if (c.V1 != c.V0) goto l1;
      goto l0;
    }
    c.A0 = 2149056512;
    c.A0 = c.A0 + 0xB64;
    c.RA = 2149290236;
    RNZ1_InitializeEntity(c, m);
    // This is an indirect call through a pointer read from memory, with A0 = 4 and A1 = 2. The
    // result is sign-extended from 16 bits, and -1 goes to the destroy path at l2.
    c.A0 = 4;
    c.V0 = 2147745792;
    c.V0 = mem.ReadU32(c.V0 - 14408);
    c.A1 = 2;
    c.RA = 2149290260;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << (int)(16 % 32);
    c.S1 = (uint)(((int)c.V0) >> (int)(16 % 32));
    c.V0 = unchecked((uint)-1);
    if (c.S1 == c.V0) {
      c.A0 = 8388608;
      goto l2;
    }
    c.A0 = 8388608;
    // S2 = (signed offset 2 - 120) >> 4, using an arithmetic shift, and is then clamped to -8..8.
    // For example, 200 gives 5, 0 gives -8, and 400 gives 17, which becomes 8.
    c.V0 = (uint)((short)mem.ReadU16(c.S0 + 2));
    c.V1 = mem.ReadU32(c.S0 + 52);
    mem.WriteU32(c.S0 + 100, c.S1);
    c.V0 = c.V0 - 120;
    c.V0 = (uint)(((int)c.V0) >> (int)(4 % 32));
    c.S2 = c.V0;
    c.V1 = c.V1 | c.A0;
    c.V0 = (uint)(((int)c.V0) < -8 ? 1 : 0);
    if (c.V0 == 0) {
      mem.WriteU32(c.S0 + 52, c.V1);
    } else {
      mem.WriteU32(c.S0 + 52, c.V1);
      c.S2 = unchecked((uint)-8);
    }
    c.V0 = c.S2 << (int)(16 % 32);
    c.V0 = (uint)(((int)c.V0) >> (int)(16 % 32));
    c.V0 = (uint)(((int)c.V0) < 9 ? 1 : 0);
    if (c.V0 == 0) {
      c.S2 = 8;
    }
    // If bit 15 of the halfword at offset 48 is clear, an extra indirect call is made with A1 =
    // 127 and A2 = S2. Either way, S3 becomes bits 8–14 of that halfword.
    c.S3 = mem.ReadU16(c.S0 + 48);
    c.V0 = c.S3 & 32768;
    if (c.V0 != 0) {
      c.V0 = c.S3 >> (int)(8 % 32);
    } else {
      c.V0 = c.S3 >> (int)(8 % 32);
      c.A1 = 127;
      c.A2 = c.S2 << (int)(16 % 32);
      c.A0 = 2149056512;
      c.A0 = mem.ReadU16(c.A0 + 4190);
      c.V0 = 2147745792;
      c.V0 = mem.ReadU32(c.V0 - 14248);
      c.A2 = (uint)(((int)c.A2) >> (int)(16 % 32));
      c.RA = 2149290404;
      Dispatcher.Call(c, m, c.V0);
      c.V0 = c.S3 >> (int)(8 % 32);
    }
    c.S3 = c.V0 & 127;
    // The record address is index * 52 + table base, built as ((i*2 + i) << 2 + i) << 2. Index 3
    // gives 156.
    c.V0 = c.S1 << 1;
    c.V0 = c.V0 + c.S1;
    c.V0 = c.V0 << (int)(2 % 32);
    c.V0 = c.V0 + c.S1;
    c.V0 = c.V0 << (int)(2 % 32);
    c.V1 = 2148007936;
    c.V1 = c.V1 + 0x6FEC;
    c.A1 = c.V0 + c.V1;
    c.A3 = 0;
    c.S1 = 30;
    c.T7 = 96;
    c.T6 = 124;
    // T8 points at T4's 2-byte entry in a halfword table. T3 and A2 are offset 2 minus 9 and plus
    // 9.
    c.T4 = c.S3 & 65535;
    c.V1 = 2149056512;
    c.V1 = c.V1 + 0x1E68;
    c.V0 = c.T4 << 1;
    c.T8 = c.V0 + c.V1;
    c.T1 = 255;
    c.T0 = 128;
    c.T5 = 119;
    c.A2 = mem.ReadU16(c.S0 + 2);
    c.T2 = mem.ReadU16(c.S0 + 6);
    c.V0 = 2147942400;
    c.V0 = mem.ReadU16(c.V0 + 12434);
    c.T3 = c.A2 - 9;
    c.A2 = c.A2 + 9;
    c.V0 = c.T2 + c.V0;
    // Offset 130 stores offset 6 plus the halfword at S4+14, the reference that l4 compares
    // against.
    mem.WriteU16(c.S0 + 130, (ushort)c.V0);
    // The loop runs exactly two passes, with A3 at 0 and then 1, and follows each record's link
    // word at offset 0.
    do {
      Interrupts.Poll(c, m);
      mem.WriteU8(c.A1 + 36, (byte)(0));
      mem.WriteU8(c.A1 + 12, (byte)(0));
      mem.WriteU8(c.A1 + 48, (byte)(c.S1));
      mem.WriteU8(c.A1 + 24, (byte)(c.S1));
      mem.WriteU8(c.A1 + 25, (byte)(c.T7));
      mem.WriteU8(c.A1 + 13, (byte)(c.T7));
      mem.WriteU8(c.A1 + 49, (byte)(c.T6));
      mem.WriteU8(c.A1 + 37, (byte)(c.T6));
      mem.WriteU16(c.A1 + 46, (ushort)(c.T2));
      mem.WriteU16(c.A1 + 34, (ushort)(c.T2));
      mem.WriteU16(c.A1 + 8, (ushort)(c.T3));
      mem.WriteU16(c.A1 + 32, (ushort)(c.T3));
      mem.WriteU16(c.A1 + 20, (ushort)(c.A2));
      // When T4 is nonzero, 9 is divided by the signed table entry. A zero entry calls Bios.Break.
      // The quotient widens the pair at offsets 34/46: an entry of 3 adds 3 to offset 34 and takes
      // 3 from offset 46.
      if (c.T4 == 0) {
        mem.WriteU16(c.A1 + 44, (ushort)(c.A2));
      } else {
        mem.WriteU16(c.A1 + 44, (ushort)(c.A2));
        c.V0 = (uint)((short)mem.ReadU16(c.T8 + 0));
        c.A0 = 9;
        if (c.V0 != 0) {
          if (c.A0 == 2147483648 && c.V0 == unchecked((uint)-1)) {
            c.LO = 2147483648;
            c.HI = 0;
          } else {
            c.LO = (uint)(((int)c.A0) / ((int)c.V0));
            c.HI = (uint)(((int)c.A0) % ((int)c.V0));
          }
        }
        if (c.V0 == 0) {
          Bios.Break(c, m);
        }
        c.At = unchecked((uint)-1);
        if (c.V0 != c.At) {
          c.At = 2147483648;
        } else {
          c.At = 2147483648;
          if (c.A0 == c.At) {
            Bios.Break(c, m);
          }
        }
        c.A0 = c.LO;
        c.S2 = c.V0;
        c.V0 = mem.ReadU16(c.A1 + 34);
        c.V1 = mem.ReadU16(c.A1 + 46);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 - c.A0;
        mem.WriteU16(c.A1 + 34, (ushort)(c.V0));
        mem.WriteU16(c.A1 + 46, (ushort)(c.V1));
      }
      c.V0 = 354;
      mem.WriteU16(c.A1 + 14, (ushort)(c.V0));
      c.V0 = 26;
      mem.WriteU8(c.A1 + 18, (byte)(c.T1));
      mem.WriteU8(c.A1 + 17, (byte)(c.T1));
      mem.WriteU8(c.A1 + 16, (byte)(c.T1));
      mem.WriteU8(c.A1 + 6, (byte)(c.T1));
      mem.WriteU8(c.A1 + 5, (byte)(c.T1));
      mem.WriteU8(c.A1 + 4, (byte)(c.T1));
      mem.WriteU8(c.A1 + 42, (byte)(c.T0));
      mem.WriteU8(c.A1 + 41, (byte)(c.T0));
      mem.WriteU8(c.A1 + 40, (byte)(c.T0));
      mem.WriteU8(c.A1 + 30, (byte)(c.T0));
      mem.WriteU8(c.A1 + 29, (byte)(c.T0));
      mem.WriteU8(c.A1 + 28, (byte)(c.T0));
      mem.WriteU16(c.A1 + 26, (ushort)(c.V0));
      c.V0 = mem.ReadU16(c.S0 + 36);
      mem.WriteU16(c.A1 + 50, (ushort)(c.T5));
      c.V0 = c.V0 + 2;
      // The second pass writes 353 instead of 354 at offset 14, and entity offset 36 plus 4
      // instead of plus 2 at offset 38.
      if (c.A3 == 0) {
        mem.WriteU16(c.A1 + 38, (ushort)(c.V0));
      } else {
        mem.WriteU16(c.A1 + 38, (ushort)(c.V0));
        c.V0 = 353;
        mem.WriteU16(c.A1 + 14, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 36);
        mem.WriteU16(c.A1 + 50, (ushort)(c.T5));
        c.V0 = c.V0 + 4;
        mem.WriteU16(c.A1 + 38, (ushort)(c.V0));
      }
      c.A1 = mem.ReadU32(c.A1 + 0);
      c.A3 = c.A3 + 1;
      c.V0 = (uint)(((int)c.A3) < 2 ? 1 : 0);
    } while (c.V0 != 0);
    c.RA = 2149290800;
    SoTN_main.rand(c, m);
    // rand() & 1 adds 12 or 13 to a table halfword picked by the byte at offset 48. The negated
    // sum goes to offset 134.
    c.V0 = c.V0 & 1;
    c.V0 = c.V0 + 12;
    c.V1 = mem.ReadU8(c.S0 + 48);
    // Word 8 = -(signed offset 138) << 4, so a value of 10 gives -160.
    c.A0 = (uint)((short)mem.ReadU16(c.S0 + 138));
    c.V1 = c.V1 << 1;
    c.A0 = (uint)(0 - c.A0);
    c.At = 2149056512;
    c.At = c.At + c.V1;
    c.V1 = mem.ReadU16(c.At + 7848);
    c.A0 = c.A0 << (int)(4 % 32);
    mem.WriteU32(c.S0 + 8, c.A0);
    c.V1 = c.V1 + c.V0;
    c.V1 = (uint)(0 - c.V1);
    // Word 12 is set only when S3 is nonzero. It gets minus the absolute value of word 8 divided
    // by the entry. For example, 160 / 4 and -160 / 4 both store -40.
    if (c.S3 == 0) {
      mem.WriteU16(c.S0 + 134, (ushort)(c.V1));
      goto l1;
    }
    mem.WriteU16(c.S0 + 134, (ushort)(c.V1));
    c.V0 = c.S2 << (int)(16 % 32);
    c.V0 = (uint)(((int)c.V0) >> (int)(16 % 32));
    if (c.V0 != 0) {
      if (c.A0 == 2147483648 && c.V0 == unchecked((uint)-1)) {
        c.LO = 2147483648;
        c.HI = 0;
      } else {
        c.LO = (uint)(((int)c.A0) / ((int)c.V0));
        c.HI = (uint)(((int)c.A0) % ((int)c.V0));
      }
    }
    if (c.V0 == 0) {
      Bios.Break(c, m);
    }
    c.At = unchecked((uint)-1);
    if (c.V0 != c.At) {
      c.At = 2147483648;
    } else {
      c.At = 2147483648;
      if (c.A0 == c.At) {
        Bios.Break(c, m);
      }
    }
    c.A0 = c.LO;
    if ((int)c.A0 <= 0) {
      mem.WriteU32(c.S0 + 12, c.A0);
      goto l1;
    }
    mem.WriteU32(c.S0 + 12, c.A0);
    c.V0 = (uint)(0 - c.A0);
    mem.WriteU32(c.S0 + 12, c.V0);
    goto l1;
    l0:
    c.V0 = mem.ReadU32(c.S0 + 132);
    c.V0 = c.V0 + 16384;
    mem.WriteU32(c.S0 + 132, c.V0);
    l1:
    c.A0 = c.S0;
    c.RA = 2149290960;
    func_801B066C(c, m);
    c.A3 = mem.ReadU32(c.S0 + 8);
    if (c.A3 == 0) {
      goto l3;
    }
    // The halfword at offset 136 picks two adjacent table halfwords, A0 and A1, which are
    // subtracted from a fixed halfword.
    c.V0 = mem.ReadU16(c.S0 + 136);
    c.V1 = 2147942400;
    c.V1 = mem.ReadU16(c.V1 + 12488);
    c.V0 = c.V0 << 1;
    c.At = 2149056512;
    c.At = c.At + c.V0;
    c.A0 = mem.ReadU16(c.At + 4192);
    c.At = 2149056512;
    c.At = c.At + c.V0;
    c.A1 = mem.ReadU16(c.At + 4194);
    c.V1 = c.V1 - c.A0;
    // If word 8 is negative, the bound is fixed - A0 - A1 + 6 - S4+10, and offset 2 below it
    // destroys the entity. If word 8 is non-negative, the A1 terms cancel to give fixed - A0 -
    // S4+10 - 6, and the entity survives only while offset 2 is below it.
    if ((int)c.A3 >= 0) {
      c.V1 = c.V1 - c.A1;
    } else {
      c.V1 = c.V1 - c.A1;
      c.V0 = mem.ReadU16(c.S4 + 10);
      c.V1 = c.V1 + 6;
      c.V1 = c.V1 - c.V0;
      c.V1 = c.V1 << 16;
      c.V0 = (uint)((short)mem.ReadU16(c.S0 + 2));
      c.V1 = (uint)(((int)c.V1) >> 16);
      c.V0 = (uint)(((int)c.V0) < ((int)c.V1) ? 1 : 0);
      if (c.V0 == 0) {
        c.A3 = 0;
        goto l4;
      }
      c.A3 = 0;
      goto l2;
    }
    c.V0 = mem.ReadU16(c.S4 + 10);
    c.V0 = c.V0 + 6;
    c.V0 = c.A1 - c.V0;
    c.V0 = c.V1 + c.V0;
    c.V0 = c.V0 << 16;
    c.V1 = (uint)((short)mem.ReadU16(c.S0 + 2));
    c.V0 = (uint)(((int)c.V0) >> 16);
    c.V1 = (uint)(((int)c.V1) < ((int)c.V0) ? 1 : 0);
    if (c.V1 != 0) {
      c.A3 = 0;
      goto l4;
    }
    c.A3 = 0;
    l2:
    Interrupts.Poll(c, m);
    c.A0 = c.S0;
    c.RA = 2149291124;
    DestroyEntity_rnz1(c, m);
    goto l5;
    l3:
    c.A3 = 0;
    l4:
    c.V0 = mem.ReadU16(c.S0 + 130);
    c.V1 = mem.ReadU16(c.S0 + 6);
    c.A2 = mem.ReadU16(c.S0 + 2);
    c.A0 = mem.ReadU16(c.S4 + 14);
    c.V0 = c.V0 - c.V1;
    c.T2 = c.V0 - c.A0;
    c.T0 = c.A2 - 9;
    c.V1 = mem.ReadU32(c.S0 + 100);
    c.A2 = c.A2 + 9;
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << (int)(2 % 32);
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << (int)(2 % 32);
    c.V1 = 2148007936;
    c.V1 = c.V1 + 0x6FEC;
    c.A1 = c.V0 + c.V1;
    // Each of the two passes rebuilds offsets 10 and 22 as offsets 34 and 46 minus entity offset
    // 134. It also fades the record bytes, where adding 248 or 252 to a byte subtracts 8 or 4.
    do {
      Interrupts.Poll(c, m);
      c.V0 = mem.ReadU16(c.A1 + 34);
      c.V1 = mem.ReadU16(c.A1 + 46);
      c.V0 = c.V0 - c.T2;
      mem.WriteU16(c.A1 + 34, (ushort)(c.V0));
      c.V0 = mem.ReadU16(c.A1 + 34);
      c.V1 = c.V1 - c.T2;
      mem.WriteU16(c.A1 + 46, (ushort)(c.V1));
      c.V1 = mem.ReadU16(c.S0 + 134);
      c.V0 = c.V0 - c.V1;
      mem.WriteU16(c.A1 + 10, (ushort)(c.V0));
      c.A0 = mem.ReadU16(c.S0 + 134);
      c.V0 = mem.ReadU8(c.A1 + 18);
      c.V1 = mem.ReadU8(c.A1 + 42);
      mem.WriteU16(c.A1 + 8, (ushort)(c.T0));
      mem.WriteU16(c.A1 + 32, (ushort)(c.T0));
      mem.WriteU16(c.A1 + 20, (ushort)(c.A2));
      mem.WriteU16(c.A1 + 44, (ushort)(c.A2));
      c.V0 = c.V0 + 248;
      mem.WriteU8(c.A1 + 18, (byte)(c.V0));
      mem.WriteU8(c.A1 + 17, (byte)(c.V0));
      mem.WriteU8(c.A1 + 16, (byte)(c.V0));
      mem.WriteU8(c.A1 + 6, (byte)(c.V0));
      mem.WriteU8(c.A1 + 5, (byte)(c.V0));
      mem.WriteU8(c.A1 + 4, (byte)(c.V0));
      c.V0 = mem.ReadU16(c.A1 + 46);
      c.V1 = c.V1 + 252;
      mem.WriteU8(c.A1 + 42, (byte)(c.V1));
      mem.WriteU8(c.A1 + 41, (byte)(c.V1));
      mem.WriteU8(c.A1 + 40, (byte)(c.V1));
      mem.WriteU8(c.A1 + 30, (byte)(c.V1));
      mem.WriteU8(c.A1 + 29, (byte)(c.V1));
      mem.WriteU8(c.A1 + 28, (byte)(c.V1));
      // Byte 4 is tested after its decrement. Starting from 255 and falling 8 per call, it reaches
      // 7 after 31 calls, and the entity is then destroyed while the first record is being
      // processed.
      c.V1 = mem.ReadU8(c.A1 + 4);
      c.V0 = c.V0 - c.A0;
      c.V1 = (uint)(c.V1 < 9 ? 1 : 0);
      if (c.V1 != 0) {
        mem.WriteU16(c.A1 + 22, (ushort)(c.V0));
        goto l2;
      }
      mem.WriteU16(c.A1 + 22, (ushort)(c.V0));
      c.A1 = mem.ReadU32(c.A1 + 0);
      c.A3 = c.A3 + 1;
      c.V0 = (uint)(((int)c.A3) < 2 ? 1 : 0);
    } while (c.V0 != 0);
    // Refreshing offset 130 makes the next call's T2 relative to this call.
    c.V0 = mem.ReadU16(c.S0 + 6);
    c.V1 = mem.ReadU16(c.S4 + 14);
    c.V0 = c.V0 + c.V1;
    mem.WriteU16(c.S0 + 130, (ushort)(c.V0));
    l5:
    c.RA = mem.ReadU32(c.SP + 52);
    c.S4 = mem.ReadU32(c.SP + 48);
    c.S3 = mem.ReadU32(c.SP + 44);
    c.S2 = mem.ReadU32(c.SP + 40);
    c.S1 = mem.ReadU32(c.SP + 36);
    c.S0 = mem.ReadU32(c.SP + 32);
    c.SP = c.SP + 56;
  }

  /// <summary>
  /// Setup fills a record chain, then sets words 8 and 12 by rotating a word pair through an angle,
  /// both selected by offset 48. Each call resizes square boxes around offsets 2 and 6 while fading
  /// the records, and destroys the entity when byte 18 drops below 3.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void func_801B95A8(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    // Opens a 48-byte frame saving S0–S5 and RA, with S4 keeping the entity.
    c.SP = c.SP - 48;
    mem.WriteU32(c.SP + 32, c.S4);
    c.S4 = c.A0;
    mem.WriteU32(c.SP + 40, c.RA);
    mem.WriteU32(c.SP + 36, c.S5);
    mem.WriteU32(c.SP + 28, c.S3);
    mem.WriteU32(c.SP + 24, c.S2);
    mem.WriteU32(c.SP + 20, c.S1);
    mem.WriteU32(c.SP + 16, c.S0);
    // State 0 falls into setup, 1 jumps to l1, and other values jump to l2.
    c.V1 = mem.ReadU16(c.S4 + 44);
    if (c.V1 == 0) {
      c.V0 = 1;
    } else {
      c.V0 = 1;
      if (c.V1 != c.V0) goto l2;
      goto l1;
    }
    c.A0 = 2149056512;
    c.A0 = c.A0 + 0xB64;
    c.RA = 2149291516;
    RNZ1_InitializeEntity(c, m);
    // This is the same indirect lookup as the other routine but with A1 = 1. A result of -1 drops
    // out of the block into l0 and destroys the entity.
    c.A0 = 4;
    c.V0 = 2147745792;
    c.V0 = mem.ReadU32(c.V0 - 14408);
    c.A1 = 1;
    c.RA = 2149291540;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << (int)(16 % 32);
    c.A0 = (uint)(((int)c.V0) >> (int)(16 % 32));
    c.V0 = unchecked((uint)-1);
    if (c.A0 == c.V0) {
      c.V0 = c.A0 << 1;
    } else {
      c.V0 = c.A0 << 1;
      c.V0 = c.V0 + c.A0;
      c.V0 = c.V0 << (int)(2 % 32);
      c.V0 = c.V0 + c.A0;
      c.V0 = c.V0 << (int)(2 % 32);
      c.V1 = 2148007936;
      c.V1 = c.V1 + 0x6FEC;
      c.A3 = c.V0 + c.V1;
      c.V0 = mem.ReadU32(c.S4 + 52);
      c.V1 = 8388608;
      mem.WriteU32(c.S4 + 100, c.A0);
      c.V0 = c.V0 | c.V1;
      if (c.A3 == 0) {
        mem.WriteU32(c.S4 + 52, c.V0);
      } else {
        mem.WriteU32(c.S4 + 52, c.V0);
        c.T0 = 240;
        c.A2 = 255;
        c.A1 = 15;
        c.T2 = 353;
        c.T1 = 26;
        c.A0 = 128;
        // This loop follows the links until it reaches a zero link word, rather than running a
        // fixed number of passes. Byte 19 starts at 0 and later sets the box size.
        do {
          Interrupts.Poll(c, m);
          mem.WriteU8(c.A3 + 36, (byte)(c.T0));
          mem.WriteU8(c.A3 + 12, (byte)(c.T0));
          mem.WriteU8(c.A3 + 48, (byte)(c.A2));
          mem.WriteU8(c.A3 + 24, (byte)(c.A2));
          mem.WriteU8(c.A3 + 25, (byte)(0));
          mem.WriteU8(c.A3 + 13, (byte)(0));
          mem.WriteU8(c.A3 + 49, (byte)(c.A1));
          mem.WriteU8(c.A3 + 37, (byte)(c.A1));
          mem.WriteU16(c.A3 + 14, (ushort)(c.T2));
          mem.WriteU16(c.A3 + 26, (ushort)(c.T1));
          mem.WriteU8(c.A3 + 18, (byte)(c.A0));
          mem.WriteU8(c.A3 + 17, (byte)(c.A0));
          mem.WriteU8(c.A3 + 16, (byte)(c.A0));
          mem.WriteU8(c.A3 + 6, (byte)(c.A0));
          mem.WriteU8(c.A3 + 5, (byte)(c.A0));
          mem.WriteU8(c.A3 + 4, (byte)(c.A0));
          mem.WriteU8(c.A3 + 42, (byte)(c.A0));
          mem.WriteU8(c.A3 + 41, (byte)(c.A0));
          mem.WriteU8(c.A3 + 40, (byte)(c.A0));
          mem.WriteU8(c.A3 + 30, (byte)(c.A0));
          mem.WriteU8(c.A3 + 29, (byte)(c.A0));
          mem.WriteU8(c.A3 + 28, (byte)(c.A0));
          mem.WriteU8(c.A3 + 19, (byte)(0));
          c.V1 = mem.ReadU16(c.S4 + 36);
          c.V0 = 55;
          mem.WriteU16(c.A3 + 50, (ushort)(c.V0));
          c.V1 = c.V1 + 2;
          mem.WriteU16(c.A3 + 38, (ushort)(c.V1));
          c.A3 = mem.ReadU32(c.A3 + 0);
        } while (c.A3 != 0);
      }
      // S0 holds the low four bits of offset 48, and a value of zero adds an indirect call. (x >>
      // 3) & 30 doubles bits 4–7 to index an angle table. For 0x35, S0 = 5 and the angle comes
      // from entry 3.
      c.S5 = mem.ReadU16(c.S4 + 48);
      c.S0 = c.S5 & 15;
      if (c.S0 != 0) {
        c.V0 = c.S5 >> (int)(3 % 32);
      } else {
        c.V0 = c.S5 >> (int)(3 % 32);
        c.A0 = 2149056512;
        c.A0 = mem.ReadU16(c.A0 + 4188);
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        c.RA = 2149291812;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S5 >> (int)(3 % 32);
      }
      c.V0 = c.V0 & 30;
      // S0 * 8 + table base addresses a pair of 32-bit words.
      c.S0 = c.S0 << (int)(3 % 32);
      c.V1 = 2149056512;
      c.V1 = c.V1 + 0x1EB4;
      c.At = 2149056512;
      c.At = c.At + c.V0;
      c.S2 = (uint)((short)mem.ReadU16(c.At + 7924));
      c.S0 = c.S0 + c.V1;
      // With angle a and words w0 and w1, S1 = rcos(a)*w0 + rsin(a)*w1 and S3 = rsin(a+2048)*w0 +
      // rcos(a)*w1. Only the low 32 bits of each product are kept.
      c.A0 = c.S2;
      c.RA = 2149291856;
      SoTN_main.rcos(c, m);
      c.V1 = mem.ReadU32(c.S0 + 0);
      {
        long lohi = (long)(int)(c.V0) * (int)(c.V1);
        c.LO = (uint)lohi;
        c.HI = (uint)(lohi >> 32);
      };
      c.S1 = c.LO;
      c.A0 = c.S2 + 2048;
      c.RA = 2149291880;
      SoTN_main.rsin(c, m);
      c.V1 = mem.ReadU32(c.S0 + 0);
      {
        long lohi = (long)(int)(c.V0) * (int)(c.V1);
        c.LO = (uint)lohi;
        c.HI = (uint)(lohi >> 32);
      };
      c.S0 = c.S0 + 4;
      c.S3 = c.LO;
      c.A0 = c.S2;
      c.RA = 2149291908;
      SoTN_main.rsin(c, m);
      c.V1 = mem.ReadU32(c.S0 + 0);
      {
        long lohi = (long)(int)(c.V0) * (int)(c.V1);
        c.LO = (uint)lohi;
        c.HI = (uint)(lohi >> 32);
      };
      c.A0 = c.S2;
      c.V0 = c.LO;
      c.S1 = c.S1 + c.V0;
      c.RA = 2149291936;
      SoTN_main.rcos(c, m);
      c.V1 = mem.ReadU32(c.S0 + 0);
      {
        long lohi = (long)(int)(c.V0) * (int)(c.V1);
        c.LO = (uint)lohi;
        c.HI = (uint)(lohi >> 32);
      };
      // The high byte of offset 48, sign-extended and times 1024, is added to S1. A high byte of 2
      // adds 2048, and 0xFF subtracts 1024.
      c.V0 = c.S5 & 65280;
      c.V0 = c.V0 << 16;
      c.V0 = (uint)(((int)c.V0) >> (int)(14 % 32));
      c.S1 = c.S1 + c.V0;
      c.S1 = (uint)(0 - c.S1);
      c.V0 = 11264;
      // Both sums are negated into words 8 and 12. Word 124 gets 11264, which l1 subtracts from
      // word 12.
      mem.WriteU32(c.S4 + 8, c.S1);
      mem.WriteU32(c.S4 + 124, c.V0);
      c.V0 = c.LO;
      c.S3 = c.S3 + c.V0;
      c.S3 = (uint)(0 - c.S3);
      mem.WriteU32(c.S4 + 12, c.S3);
      goto l2;
    }
    l0:
    Interrupts.Poll(c, m);
    c.A0 = c.S4;
    c.RA = 2149292008;
    DestroyEntity_rnz1(c, m);
    goto l3;
    l1:
    c.A0 = c.S4;
    c.RA = 2149292024;
    func_801B066C(c, m);
    c.V0 = mem.ReadU32(c.S4 + 12);
    c.V1 = mem.ReadU32(c.S4 + 124);
    c.V0 = c.V0 - c.V1;
    mem.WriteU32(c.S4 + 12, c.V0);
    l2:
    c.V0 = mem.ReadU32(c.S4 + 100);
    c.T1 = mem.ReadU16(c.S4 + 2);
    c.T0 = mem.ReadU16(c.S4 + 6);
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << (int)(2 % 32);
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << (int)(2 % 32);
    c.V0 = 2148007936;
    c.V0 = c.V0 + 0x6FEC;
    c.A3 = c.V1 + c.V0;
    if (c.A3 != 0) {
      do {
        Interrupts.Poll(c, m);
        // With byte 19 = 10 and offset 2 = 100, the x edges are 100 - 5 - 4 = 91 and 100 + 5 + 4 =
        // 109. The y edges use offset 6 the same way.
        c.A1 = mem.ReadU8(c.A3 + 19);
        c.A0 = mem.ReadU8(c.A3 + 19);
        c.V1 = mem.ReadU8(c.A3 + 19);
        c.V0 = mem.ReadU8(c.A3 + 19);
        c.A2 = mem.ReadU8(c.A3 + 18);
        c.A1 = c.A1 >> 1;
        c.A1 = c.T1 - c.A1;
        c.A1 = c.A1 - 4;
        c.A0 = c.A0 >> 1;
        c.A0 = c.T1 + c.A0;
        c.A0 = c.A0 + 4;
        c.V1 = c.V1 >> 1;
        c.V1 = c.T0 - c.V1;
        c.V1 = c.V1 - 4;
        c.V0 = c.V0 >> 1;
        c.V0 = c.T0 + c.V0;
        c.V0 = c.V0 + 4;
        // Byte 18 is tested before its decrement. From 128, dropping 3 per call reaches 2 after 42
        // calls, and the next call destroys the entity.
        c.A2 = (uint)(c.A2 < 3 ? 1 : 0);
        mem.WriteU16(c.A3 + 32, (ushort)(c.A1));
        mem.WriteU16(c.A3 + 8, (ushort)(c.A1));
        mem.WriteU16(c.A3 + 44, (ushort)(c.A0));
        mem.WriteU16(c.A3 + 20, (ushort)(c.A0));
        mem.WriteU16(c.A3 + 22, (ushort)(c.V1));
        mem.WriteU16(c.A3 + 10, (ushort)(c.V1));
        mem.WriteU16(c.A3 + 46, (ushort)(c.V0));
        if (c.A2 != 0) {
          mem.WriteU16(c.A3 + 34, (ushort)(c.V0));
          goto l0;
        }
        mem.WriteU16(c.A3 + 34, (ushort)(c.V0));
        c.V0 = mem.ReadU8(c.A3 + 18);
        c.V1 = mem.ReadU8(c.A3 + 42);
        c.V0 = c.V0 + 253;
        mem.WriteU8(c.A3 + 18, (byte)(c.V0));
        c.V1 = (uint)(c.V1 < 4 ? 1 : 0);
        mem.WriteU8(c.A3 + 17, (byte)(c.V0));
        mem.WriteU8(c.A3 + 16, (byte)(c.V0));
        mem.WriteU8(c.A3 + 6, (byte)(c.V0));
        mem.WriteU8(c.A3 + 5, (byte)(c.V0));
        if (c.V1 != 0) {
          mem.WriteU8(c.A3 + 4, (byte)(c.V0));
        } else {
          // Byte 42 drops by 4 only while it is at least 4, so it stops below 4 instead of
          // wrapping.
          mem.WriteU8(c.A3 + 4, (byte)(c.V0));
          c.V0 = mem.ReadU8(c.A3 + 42);
          c.V0 = c.V0 + 252;
          mem.WriteU8(c.A3 + 42, (byte)(c.V0));
        }
        c.V1 = mem.ReadU8(c.A3 + 19);
        c.V0 = mem.ReadU8(c.A3 + 42);
        c.V1 = c.V1 + 1;
        mem.WriteU8(c.A3 + 41, (byte)(c.V0));
        mem.WriteU8(c.A3 + 40, (byte)(c.V0));
        mem.WriteU8(c.A3 + 30, (byte)(c.V0));
        mem.WriteU8(c.A3 + 29, (byte)(c.V0));
        mem.WriteU8(c.A3 + 28, (byte)(c.V0));
        // Byte 19 grows by one per call, so each box edge moves out by one every second call.
        mem.WriteU8(c.A3 + 19, (byte)(c.V1));
        c.A3 = mem.ReadU32(c.A3 + 0);
      } while (c.A3 != 0);
    }
    l3:
    c.RA = mem.ReadU32(c.SP + 40);
    c.S5 = mem.ReadU32(c.SP + 36);
    c.S4 = mem.ReadU32(c.SP + 32);
    c.S3 = mem.ReadU32(c.SP + 28);
    c.S2 = mem.ReadU32(c.SP + 24);
    c.S1 = mem.ReadU32(c.SP + 20);
    c.S0 = mem.ReadU32(c.SP + 16);
    c.SP = c.SP + 48;
  }
}
