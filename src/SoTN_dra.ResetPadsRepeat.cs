/*
 * Keeps controller input state and memory-card event and directory bookkeeping on an emulated MIPS
 * context: every method works through the registers in c and reads or writes guest memory through
 * PSMemory. InitializePads calls PadInit, zeroes two 8-byte pad records at 0x80097490 and resets
 * the repeat counters. ReadPads then refreshes both records from PadRead and calls
 * UpdatePadsRepeat, which turns held bits into auto-repeat bits. SetupEvents_dra opens and enables
 * eight events whose stored handles the peek, card and clear helpers pass to TestEvent.
 * MemcardInit_dra resets a state word that MemcardParse_dra advances over repeated calls, leaving
 * a per-slot file count and free-block count that GetMemcardFreeBlockCount_dra reads back.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;
using static Recompiled.SoTN_main;

namespace Recompiled {
  public static partial class SoTN_dra {
    /// <summary>
    /// Clears the repeat-bit halfword at offset 6 of pad record 0 and fills the 16 per-button
    /// countdown bytes at 0x80137460 with 0x10, the value UpdatePadsRepeat loads on a fresh press.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ResetPadsRepeat(CpuContext c, IMemory m) {
      var ps = (PSMemory)m;
      c.At = 0x80090000;
      ps.WriteU16(c.At + 0x7496, (ushort)(0x0000));
      c.V1 = 0x80130000;
      c.V1 += 0x7460;
      c.A0 = 0x00000010;
      // V0 runs from 15 down to -1, so the store executes 16 times, one counter byte per bit of a
      // 16-bit button mask.
      c.V0 = 0x0000000F;
      while (true) {
        Poll(c, m);
        ps.WriteU8(c.V1, (byte)(c.A0));
        c.V0 -= 0x00000001;
        if ((int)c.V0 < 0) break;
        c.V1 += 0x00000001;
      }
      c.V1 += 0x00000001;
    }

    /// <summary>
    /// Computes auto-repeat bits for pad record 0 and writes them to offset 6. Traced for one held
    /// button: the press frame reports the bit and sets its counter to 16. The next 16 calls count
    /// it down to 0. The 17th call wraps it to 0xFF, reports the bit and reloads 5. From then on
    /// the bit is reported every 6th call while the button stays held.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdatePadsRepeat(CpuContext c, IMemory m) {
      var ps = (PSMemory)m;
      c.A0 = 0x00000001;
      c.A1 = 0x00000000;
      c.V1 = 0x80130000;
      c.V1 += 0x7460;
      c.A2 = 0x00000000;
      c.T3 = 0x00000010;
      c.T2 = 0x000000FF;
      c.T1 = 0x00000005;
      c.T0 = 0x80090000;
      // T0 is the newly-pressed mask at offset 4 and A3 the held mask at offset 0, both written by
      // ReadPads just before it calls here.
      c.T0 = ps.ReadU16(c.T0 + 0x7494);
      c.A3 = 0x80090000;
      c.A3 = ps.ReadU16(c.A3 + 0x7490);
      while (true) {
        Poll(c, m);
        c.V0 = c.A3 & c.A0;
        // A button that is not held is skipped: its counter keeps its value and no bit is set (the
        // V0 computed here is not used).
        if (c.V0 == 0x00000000) {
          c.V0 = c.T0 & c.A0;
        } else {
          c.V0 = c.T0 & c.A0;
          // Fresh press: report the bit at once and restart the countdown at 16.
          if (c.V0 != 0x00000000) {
            c.V0 = c.A1 | c.A0;
            c.A1 = c.V0;
            ps.WriteU8(c.V1, (byte)(c.T3));
          } else {
            c.V0 = c.A1 | c.A0;
            // Held but not new: the counter byte is decremented in memory every call.
            c.V0 = ps.ReadU8(c.V1);
            c.V0 -= 0x00000001;
            ps.WriteU8(c.V1, (byte)(c.V0));
            c.V0 &= 0x000000FF;
            // Comparing the masked byte with 0xFF catches a counter that was 0 before the
            // decrement, i.e. the delay ran out.
            if (c.V0 != c.T2) {
              c.V0 = c.A1 | c.A0;
            } else {
              c.V0 = c.A1 | c.A0;
              c.A1 = c.V0;
              ps.WriteU8(c.V1, (byte)(c.T1));
            }
          }
        }
        c.A2 += 0x00000001;
        c.V1 += 0x00000001;
        c.V0 = 0x00000000;
        // Sixteen passes: A0 walks bits 0 to 15 while V1 walks the counter bytes in step.
        if ((int)c.A2 < 0x00000010) c.V0 = 1;
        if (c.V0 == 0x00000000) break;
        c.A0 <<= 0x1;
      }
      c.A0 <<= 0x1;
      c.At = 0x80090000;
      // A1 starts at 0 each call, so offset 6 holds only the bits that fire on this call, not a
      // running total.
      ps.WriteU16(c.At + 0x7496, (ushort)(c.A1));
    }

    /// <summary>
    /// Initialises pads: PadInit with A0 = 0, then zeroes offsets 0, 2 and 4 of both 8-byte
    /// records, then ResetPadsRepeat, which also clears offset 6 of record 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitializePads(CpuContext c, IMemory m) {
      var ps = (PSMemory)m;
      // RA is saved on the guest stack because the nested calls overwrite c.RA; it is restored
      // just before the frame is popped.
      c.SP -= 0x00000018;
      ps.WriteU32(c.SP + 0x00000010, c.RA);
      c.A0 = 0x00000000;
      c.RA = 0x800E8E00;
      PadInit(c, m);
      c.A0 = 0x80090000;
      c.A0 += 0x7490;
      c.A1 = 0x00000000;
      // V1 runs two bytes ahead of A0, so the stores at V1+2, V1 and A0 hit offsets 4, 2 and 0 of
      // the current record; offset 6 is never written here.
      c.V1 = c.A0 + 0x00000002;
      while (true) {
        Poll(c, m);
        c.A1 += 0x00000001;
        ps.WriteU16(c.V1 + 0x2, (ushort)(0x0000));
        ps.WriteU16(c.V1, (ushort)(0x0000));
        c.V1 += 0x00000008;
        ps.WriteU16(c.A0, (ushort)(0x0000));
        c.V0 = 0x00000000;
        // Two passes, one per record at 0x80097490 and 0x80097498.
        if ((int)c.A1 < 0x00000002) c.V0 = 1;
        if (c.V0 == 0x00000000) break;
        c.A0 += 0x00000008;
      }
      c.A0 = c.A0 + 0x00000008;
      c.RA = 0x800E8E38;
      ResetPadsRepeat(c, m);
      c.RA = ps.ReadU32(c.SP + 0x00000010);
      c.SP += 0x00000018;
    }

    /// <summary>
    /// Refreshes both pad records and then repeat state. Record layout: offset 0 current buttons, 2
    /// previous buttons, 4 newly pressed, and for record 0 offset 6 repeat bits.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ReadPads(CpuContext c, IMemory m) {
      var ps = (PSMemory)m;
      // S0 to S2 and RA are spilled because they carry the loop state across PadRead and must be
      // returned unchanged.
      c.SP -= 0x00000020;
      ps.WriteU32(c.SP + 0x00000010, c.S0);
      c.S0 = 0x80090000;
      c.S0 += 0x7490;
      ps.WriteU32(c.SP + 0x00000018, c.S2);
      c.S2 = 0x00000000;
      ps.WriteU32(c.SP + 0x00000014, c.S1);
      c.S1 = c.S0 + 0x00000004;
      ps.WriteU32(c.SP + 0x0000001C, c.RA);
      while (true) {
        Poll(c, m);
        c.V0 = ps.ReadU16(c.S0);
        // S2 >> 1 is 0 for both passes, so both records come from a PadRead call with the same
        // argument.
        c.A0 = (uint)((int)c.S2 >> 1);
        // The old current value is copied to offset 2 before PadRead's result replaces offset 0.
        ps.WriteU16(c.S1 - 0x00000002, (ushort)(c.V0));
        c.RA = 0x800E8E7C;
        PadRead(c, m);
        c.V1 = c.V0;
        c.V0 = c.S2 & 0x00000001;
        // Record 1 takes the high 16 bits of the PadRead result and record 0 the low 16 bits; the
        // V0 computed in the else branch goes unused.
        if (c.V0 != 0x00000000) {
          c.V0 = c.V1 >> 0x10;
          ps.WriteU16(c.S0, (ushort)(c.V0));
        } else {
          c.V0 = c.V1 >> 0x10;
          ps.WriteU16(c.S0, (ushort)(c.V1));
        }
        c.S2 = c.S2 + 0x00000001;
        c.V0 = ps.ReadU16(c.S0);
        c.V1 = ps.ReadU16(c.S1 - 0x00000002);
        c.S0 = c.S0 + 0x00000008;
        // Newly pressed = cur & (cur ^ prev): prev 0x0011, cur 0x0110 gives xor 0x0101 and 0x0100,
        // so only the bit that went from 0 to 1 survives.
        c.V1 = c.V0 ^ c.V1;
        c.V1 = c.V1 & c.V0;
        ps.WriteU16(c.S1, (ushort)(c.V1));
        c.V0 = 0x00000000;
        if ((int)c.S2 < 0x00000002) c.V0 = 1;
        if (c.V0 == 0x00000000) break;
        c.S1 = c.S1 + 0x00000008;
      }
      c.S1 = c.S1 + 0x00000008;
      c.RA = 0x800E8EC8;
      // Must follow the loop, since UpdatePadsRepeat reads offsets 0 and 4 of record 0 as just
      // written.
      UpdatePadsRepeat(c, m);
      c.RA = ps.ReadU32(c.SP + 0x0000001C);
      c.S2 = ps.ReadU32(c.SP + 0x00000018);
      c.S1 = ps.ReadU32(c.SP + 0x00000014);
      c.S0 = ps.ReadU32(c.SP + 0x00000010);
      c.SP += 0x00000020;
    }

    /// <summary>
    /// Opens eight events inside a critical section and enables them after leaving it. The first
    /// four use class 0xF4000001 and the last four 0xF0000011, each with specs 4, 0x8000, 0x100 and
    /// 0x2000 in that order and A2 = 0x2000, A3 = 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetupEvents_dra(CpuContext c, IMemory m) {
      var ps = (PSMemory)m;
      c.SP -= 0x00000018;
      ps.WriteU32(c.SP + 0x00000010, c.RA);
      c.RA = 0x800E8EF4;
      EnterCriticalSection(c, m);
      c.A0 = 0xF4000000;
      c.A0 |= 0x00000001;
      c.A1 = 0x00000004;
      c.A2 = 0x00002000;
      c.A3 = 0x00000000;
      c.RA = 0x800E8F0C;
      OpenEvent(c, m);
      c.A0 = 0xF4000000;
      c.A0 |= 0x00000001;
      c.A1 = 0x00008000;
      c.A2 = 0x00002000;
      c.At = 0x80070000;
      // V0 still holds the handle from the previous OpenEvent, so each store records the call
      // before it. The handles go to 0x80073068, 0x8007306C, 0x80073070, 0x80073078, then
      // 0x8007EFD8, 0x8007EFDC, 0x8007EFE0 and 0x80086FE4.
      ps.WriteU32(c.At + 0x3068, c.V0);
      c.A3 = 0x00000000;
      c.RA = 0x800E8F2C;
      OpenEvent(c, m);
      c.A0 = 0xF4000000;
      c.A0 |= 0x00000001;
      c.A1 = 0x00000100;
      c.A2 = 0x00002000;
      c.At = 0x80070000;
      ps.WriteU32(c.At + 0x306C, c.V0);
      c.A3 = 0x00000000;
      c.RA = 0x800E8F4C;
      OpenEvent(c, m);
      c.A0 = 0xF4000000;
      c.A0 |= 0x00000001;
      c.A1 = 0x00002000;
      c.A2 = 0x00002000;
      c.At = 0x80070000;
      ps.WriteU32(c.At + 0x3070, c.V0);
      c.A3 = 0x00000000;
      c.RA = 0x800E8F6C;
      OpenEvent(c, m);
      c.A0 = 0xF0000000;
      c.A0 |= 0x00000011;
      c.A1 = 0x00000004;
      c.A2 = 0x00002000;
      c.At = 0x80070000;
      ps.WriteU32(c.At + 0x3078, c.V0);
      c.A3 = 0x00000000;
      c.RA = 0x800E8F8C;
      OpenEvent(c, m);
      c.A0 = 0xF0000000;
      c.A0 |= 0x00000011;
      c.A1 = 0x00008000;
      c.A2 = 0x00002000;
      c.At = 0x80080000;
      ps.WriteU32(c.At - 0x1028, c.V0);
      c.A3 = 0x00000000;
      c.RA = 0x800E8FAC;
      OpenEvent(c, m);
      c.A0 = 0xF0000000;
      c.A0 |= 0x00000011;
      c.A1 = 0x00000100;
      c.A2 = 0x00002000;
      c.At = 0x80080000;
      ps.WriteU32(c.At - 0x1024, c.V0);
      c.A3 = 0x00000000;
      c.RA = 0x800E8FCC;
      OpenEvent(c, m);
      c.A0 = 0xF0000000;
      c.A0 |= 0x00000011;
      c.A1 = 0x00002000;
      c.A2 = 0x00002000;
      c.At = 0x80080000;
      ps.WriteU32(c.At - 0x1020, c.V0);
      c.A3 = 0x00000000;
      c.RA = 0x800E8FEC;
      OpenEvent(c, m);
      c.At = 0x80080000;
      // Stores the handle of the eighth OpenEvent, which has no following call to overlap with.
      ps.WriteU32(c.At + 0x6FE4, c.V0);
      c.RA = 0x800E8FFC;
      ExitCriticalSection(c, m);
      // Enables the eight handles in the same order they were stored.
      c.A0 = 0x80070000;
      c.A0 = ps.ReadU32(c.A0 + 0x3068);
      c.RA = 0x800E900C;
      EnableEvent(c, m);
      c.A0 = 0x80070000;
      c.A0 = ps.ReadU32(c.A0 + 0x306C);
      c.RA = 0x800E901C;
      EnableEvent(c, m);
      c.A0 = 0x80070000;
      c.A0 = ps.ReadU32(c.A0 + 0x3070);
      c.RA = 0x800E902C;
      EnableEvent(c, m);
      c.A0 = 0x80070000;
      c.A0 = ps.ReadU32(c.A0 + 0x3078);
      c.RA = 0x800E903C;
      EnableEvent(c, m);
      c.A0 = 0x80080000;
      c.A0 = ps.ReadU32(c.A0 - 0x1028);
      c.RA = 0x800E904C;
      EnableEvent(c, m);
      c.A0 = 0x80080000;
      c.A0 = ps.ReadU32(c.A0 - 0x1024);
      c.RA = 0x800E905C;
      EnableEvent(c, m);
      c.A0 = 0x80080000;
      c.A0 = ps.ReadU32(c.A0 - 0x1020);
      c.RA = 0x800E906C;
      EnableEvent(c, m);
      c.A0 = 0x80080000;
      c.A0 = ps.ReadU32(c.A0 + 0x6FE4);
      c.RA = 0x800E907C;
      EnableEvent(c, m);
      c.RA = ps.ReadU32(c.SP + 0x00000010);
      c.SP += 0x00000018;
    }

    /// <summary>
    /// Returns in V0 1 to 4 for the first of the four 0xF4000001 handles whose TestEvent returns 1;
    /// handles after a match are not tested.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void _peek_event_with_retry_dra(CpuContext c, IMemory m) {
      var ps = (PSMemory)m;
      c.A0 = 0x80070000;
      c.A0 = ps.ReadU32(c.A0 + 0x3068);
      c.SP -= 0x00000018;
      ps.WriteU32(c.SP + 0x00000014, c.RA);
      ps.WriteU32(c.SP + 0x00000010, c.S0);
      c.RA = 0x800E90A4;
      TestEvent(c, m);
      // S0 = 1 is the TestEvent result treated as fired; S0 is spilled and restored because it is
      // callee-saved.
      c.S0 = 0x00000001;
      if (c.V0 == c.S0) {
        c.V0 = 0x00000001;
      } else {
        c.V0 = 0x00000001;
        c.A0 = 0x80070000;
        c.A0 = ps.ReadU32(c.A0 + 0x306C);
        c.RA = 0x800E90C0;
        TestEvent(c, m);
        if (c.V0 == c.S0) {
          c.V0 = 0x00000002;
        } else {
          c.V0 = 0x00000002;
          c.A0 = 0x80070000;
          c.A0 = ps.ReadU32(c.A0 + 0x3070);
          c.RA = 0x800E90D8;
          TestEvent(c, m);
          if (c.V0 == c.S0) {
            c.V0 = 0x00000003;
          } else {
            c.V0 = 0x00000003;
            c.A0 = 0x80070000;
            c.A0 = ps.ReadU32(c.A0 + 0x3078);
            c.RA = 0x800E90F0;
            TestEvent(c, m);
            if (c.V0 == c.S0) {
              c.V0 = 0x00000004;
            } else {
              c.V0 = 0x00000004;
              // Nothing fired: the word at 0x80137470 is decremented, and the result is 2 if it
              // was already negative before the decrement, else 0. From 0, one call returns 0 and
              // stores -1; the next returns 2 and stores -2.
              c.V1 = 0x80130000;
              c.V1 = ps.ReadU32(c.V1 + 0x7470);
              c.V0 = (uint)((int)c.V1 >> 0x1F);
              c.V0 &= 0x00000002;
              c.V1 -= 0x00000001;
              c.At = 0x80130000;
              ps.WriteU32(c.At + 0x7470, c.V1);
            }
          }
        }
      }
      c.RA = ps.ReadU32(c.SP + 0x00000014);
      c.S0 = ps.ReadU32(c.SP + 0x00000010);
      c.SP += 0x00000018;
    }

    /// <summary>
    /// Same chain as _peek_event_with_retry_dra over the four 0xF4000001 handles, but returns 0
    /// when none fires and touches no counter.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void _peek_event_dra(CpuContext c, IMemory m) {
      var ps = (PSMemory)m;
      c.A0 = 0x80070000;
      c.A0 = ps.ReadU32(c.A0 + 0x3068);
      c.SP = c.SP - 0x18;
      ps.WriteU32(c.SP + 20, c.RA);
      ps.WriteU32(c.SP + 16, c.S0);
      c.RA = 0x800E9144;
      TestEvent(c, m);
      c.S0 = 0x00000001;
      if (c.V0 == c.S0) {
        c.V0 = 0x00000001;
      } else {
        c.V0 = 0x00000001;
        c.A0 = 0x80070000;
        c.A0 = ps.ReadU32(c.A0 + 0x306C);
        c.RA = 0x800E9160;
        TestEvent(c, m);
        if (c.V0 == c.S0) {
          c.V0 = 0x00000002;
        } else {
          c.V0 = 0x00000002;
          c.A0 = 0x80070000;
          c.A0 = ps.ReadU32(c.A0 + 0x3070);
          c.RA = 0x800E9178;
          TestEvent(c, m);
          if (c.V0 == c.S0) {
            c.V0 = 0x00000003;
          } else {
            c.V0 = 0x00000003;
            c.A0 = 0x80070000;
            c.A0 = ps.ReadU32(c.A0 + 0x3078);
            c.RA = 0x800E9190;
            TestEvent(c, m);
            // XOR with 1 then "< 1" is 1 only when TestEvent returned 1; shifting left by 2 turns
            // that into 4, otherwise 0.
            c.V0 ^= 0x00000001;
            c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
            c.V0 <<= 0x2;
          }
        }
      }
      c.RA = ps.ReadU32(c.SP + 0x00000014);
      c.S0 = ps.ReadU32(c.SP + 0x00000010);
      c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Calls TestEvent on all four 0xF4000001 handles in order, ignoring results, so each is tested
    /// even when an earlier one fired.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void _clear_event_dra(CpuContext c, IMemory m) {
      var ps = (PSMemory)m;
      c.A0 = 0x80070000;
      c.A0 = ps.ReadU32(c.A0 + 0x3068);
      c.SP -= 0x00000018;
      ps.WriteU32(c.SP + 0x00000010, c.RA);
      c.RA = 0x800E91C8;
      TestEvent(c, m);
      c.A0 = 0x80070000;
      c.A0 = ps.ReadU32(c.A0 + 0x306C);
      c.RA = 0x800E91D8;
      TestEvent(c, m);
      c.A0 = 0x80070000;
      c.A0 = ps.ReadU32(c.A0 + 0x3070);
      c.RA = 0x800E91E8;
      TestEvent(c, m);
      c.A0 = 0x80070000;
      c.A0 = ps.ReadU32(c.A0 + 0x3078);
      c.RA = 0x800E91F8;
      TestEvent(c, m);
      c.RA = ps.ReadU32(c.SP + 0x00000010);
      c.SP += 0x00000018;
    }

    /// <summary>
    /// Waits until one of the four 0xF0000011 handles tests as fired and returns its position 1 to
    /// 4 in V0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void _card_event_x_dra(CpuContext c, IMemory m) {
      var ps = (PSMemory)m;
      c.SP = c.SP - 0x18;
      ps.WriteU32(c.SP + 16, c.S0);
      c.S0 = 0x00000001;
      ps.WriteU32(c.SP + 20, c.RA);
      // The only exits are the matches; Poll runs once per full pass over the four handles.
      while (true) {
        Poll(c, m);
        c.A0 = 0x80080000;
        c.A0 = ps.ReadU32(c.A0 - 0x1028);
        c.RA = 0x800E9228;
        TestEvent(c, m);
        if (c.V0 == c.S0) {
          c.V0 = 0x00000001;
          break;
        }
        c.V0 = 0x00000001;
        c.A0 = 0x80080000;
        c.A0 = ps.ReadU32(c.A0 - 0x1024);
        c.RA = 0x800E9240;
        TestEvent(c, m);
        if (c.V0 == c.S0) {
          c.V0 = 0x00000002;
          break;
        }
        c.V0 = 0x00000002;
        c.A0 = 0x80080000;
        c.A0 = ps.ReadU32(c.A0 - 0x1020);
        c.RA = 0x800E9258;
        TestEvent(c, m);
        if (c.V0 == c.S0) {
          c.V0 = 0x00000003;
          break;
        }
        c.V0 = 0x00000003;
        c.A0 = 0x80080000;
        c.A0 = ps.ReadU32(c.A0 + 0x6FE4);
        c.RA = 0x800E9270;
        TestEvent(c, m);
        if (c.V0 == c.S0) {
          c.V0 = 0x00000004;
          break;
        }
        c.V0 = 0x00000004;
      }
      c.RA = ps.ReadU32(c.SP + 0x00000014);
      c.S0 = ps.ReadU32(c.SP + 0x00000010);
      c.SP += 0x00000018;
    }

    /// <summary>
    /// Calls TestEvent on all four 0xF0000011 handles in order and discards the results.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void _clear_event_x_dra(CpuContext c, IMemory m) {
      var ps = (PSMemory)m;
      c.A0 = 0x80080000;
      c.A0 = ps.ReadU32(c.A0 - 0x1028);
      c.SP -= 0x00000018;
      ps.WriteU32(c.SP + 0x00000010, c.RA);
      c.RA = 0x800E92A4;
      TestEvent(c, m);
      c.A0 = 0x80080000;
      c.A0 = ps.ReadU32(c.A0 - 0x1024);
      c.RA = 0x800E92B4;
      TestEvent(c, m);
      c.A0 = 0x80080000;
      c.A0 = ps.ReadU32(c.A0 - 0x1020);
      c.RA = 0x800E92C4;
      TestEvent(c, m);
      c.A0 = 0x80080000;
      c.A0 = ps.ReadU32(c.A0 + 0x6FE4);
      c.RA = 0x800E92D4;
      TestEvent(c, m);
      c.RA = ps.ReadU32(c.SP + 0x00000010);
      c.SP += 0x00000018;
    }

    /// <summary>
    /// Sets the MemcardParse_dra state word at 0x8013B660 to 0, so the next parse starts a new
    /// scan.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MemcardInit_dra(CpuContext c, IMemory m) {
      var ps = (PSMemory)m;
      c.At = 0x80140000;
      ps.WriteU32(c.At - 0x49A0, 0x00000000);
    }

    /// <summary>
    /// Zeroes the file-count word of slots 0 and 1; the two addresses are 632 bytes apart, the
    /// per-slot stride used by MemcardParse_dra.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MemcardInfoInit_dra(CpuContext c, IMemory m) {
      var ps = (PSMemory)m;
      c.At = 0x80140000;
      ps.WriteU32(c.At - 0x4EA8, 0x00000000);
      c.At = 0x80140000;
      ps.WriteU32(c.At - 0x4C30, 0x00000000);
    }

    /// <summary>
    /// Advances a directory scan for slot A0 by one step per call, returning -1 while unfinished.
    /// State 0 calls firstfile, state 1 calls nextfile, and any higher state stores the file count
    /// and free blocks and returns the free count. The state stays at 2 or above until
    /// MemcardInit_dra clears it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MemcardParse_dra(CpuContext c, IMemory m) {
      var ps = (PSMemory)m;
      c.SP = c.SP - 0x48;
      ps.WriteU32(c.SP + 60, c.S1);
      c.S1 = c.A0;
      c.V1 = 0x80140000;
      c.V1 = ps.ReadU32(c.V1 - 0x49A0);
      c.A3 = c.A1;
      ps.WriteU32(c.SP + 64, c.RA);
      ps.WriteU32(c.SP + 56, c.S0);
      if (c.V1 == 0x00000000) {
        // Formats a name into a stack buffer at SP+16 from the string at 0x800DBEE0 with the slot
        // number as argument; that buffer is firstfile's first argument.
        c.A0 = c.SP + 16;
        c.A1 = 0x800E0000;
        c.A1 = c.A1 - 0x4120;
        c.A2 = c.S1;
        c.RA = 0x800E9344;
        sprintf(c, m);
        // ((s*4 + s)*16 - s)*8 = 632*s, the slot stride; slot 1 gives 632, so its entries start at
        // 0x8013AEF8 + 632.
        c.V0 = c.S1 << 2;
        c.V0 = c.V0 + c.S1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.S1;
        c.V0 = c.V0 << 3;
        c.V1 = 0x80140000;
        c.V1 = c.V1 - 0x5108;
        c.S0 = c.V0 + c.V1;
        c.At = 0x80140000;
        ps.WriteU32(c.At - 0x4A10, 0x00000000);
        c.A0 = c.SP + 16;
        c.A1 = c.S0;
        c.RA = 0x800E9378;
        firstfile(c, m);
        // firstfile counts as success only when it returns the buffer pointer it was given;
        // otherwise the scan jumps to state 2 with a count of 0.
        if (c.V0 != c.S0) {
          c.V0 = 0x00000002;
          c.At = 0x80140000;
          ps.WriteU32(c.At - 0x49A0, c.V0);
          c.V0 = 0xFFFFFFFF;
        } else {
          c.V0 = 0x00000002;
          c.V1 = 0x80140000;
          c.V1 = ps.ReadU32(c.V1 - 0x4A10);
          c.A0 = 0x80140000;
          c.A0 = ps.ReadU32(c.A0 - 0x49A0);
          // Success stores count 1 and state 1.
          c.V1 = c.V1 + 0x00000001;
          c.A0 = c.A0 + 0x00000001;
          c.At = 0x80140000;
          ps.WriteU32(c.At - 0x4A10, c.V1);
          c.At = 0x80140000;
          ps.WriteU32(c.At - 0x49A0, c.A0);
          c.V0 = 0xFFFFFFFF;
        }
      } else {
        c.V0 = 0x00000001;
        if (c.V1 == c.V0) {
          // Entry address = slot base + count*40; slot 1 with count 3 gives 0x8013AEF8 + 632 +
          // 120.
          c.V0 = c.S1 << 2;
          c.V1 = c.S1 << 2;
          c.V1 = c.V1 + c.S1;
          c.V1 = c.V1 << 4;
          c.V1 = c.V1 - c.S1;
          c.A0 = 0x80140000;
          c.A0 = ps.ReadU32(c.A0 - 0x4A10);
          c.V1 = c.V1 << 3;
          c.V0 = c.A0 << 2;
          c.V0 = c.V0 + c.A0;
          c.V0 = c.V0 << 3;
          c.A0 = 0x80140000;
          c.A0 = c.A0 - 0x5108;
          c.V0 = c.V0 + c.A0;
          c.S0 = c.V1 + c.V0;
          c.A0 = c.S0;
          c.RA = 0x800E940C;
          nextfile(c, m);
          // A result other than the entry pointer ends the scan by moving the state on; a match
          // only bumps the count. Both paths return -1.
          if (c.V0 != c.S0) {
            c.V0 = 0xFFFFFFFF;
            c.V0 = 0x80140000;
            c.V0 = ps.ReadU32(c.V0 - 0x49A0);
            c.V0 = c.V0 + 0x00000001;
            c.At = 0x80140000;
            ps.WriteU32(c.At - 0x49A0, c.V0);
            c.V0 = 0xFFFFFFFF;
          } else {
            c.V0 = 0xFFFFFFFF;
            c.V1 = 0x80140000;
            c.V1 = ps.ReadU32(c.V1 - 0x4A10);
            c.V1 = c.V1 + 0x00000001;
            c.At = 0x80140000;
            ps.WriteU32(c.At - 0x4A10, c.V1);
          }
        } else {
          c.V0 = c.S1 << 2;
          c.V0 = c.V0 + c.S1;
          c.V0 = c.V0 << 4;
          c.V0 = c.V0 - c.S1;
          c.V0 = c.V0 << 3;
          c.V1 = 0x80140000;
          c.V1 = c.V1 - 0x5108;
          c.S0 = c.V0 + c.V1;
          c.A2 = 0x00000000;
          c.V1 = 0x80140000;
          c.V1 = ps.ReadU32(c.V1 - 0x4A10);
          c.At = 0x80140000;
          c.At = c.At + c.V0;
          // The count goes to 0x8013B158 + 632*slot, the word MemcardInfoInit_dra clears.
          ps.WriteU32(c.At - 0x4EA8, c.V1);
          c.A1 = 0x00000000;
          // With a count of 0 the loop is skipped, the total stays 0 and the free count comes out
          // as 15.
          if ((int)c.V1 > 0) {
            c.A0 = c.S0;
            while (true) {
              Poll(c, m);
              // Sums the word at offset 0x18 of each 40-byte entry.
              c.V0 = ps.ReadU32(c.A0 + 0x18);
              c.A2 = c.A2 + 0x00000001;
              c.A1 = c.A1 + c.V0;
              c.V0 = 0x00000000;
              if ((int)c.A2 < (int)c.V1) c.V0 = 1;
              if (c.V0 == 0x00000000) break;
              c.A0 = c.A0 + 0x28;
            }
            c.A0 = c.A0 + 0x28;
          }
          c.V0 = c.A1;
          // Signed division by 8192 rounding toward zero: adding 0x1FFF to a negative total before
          // the arithmetic shift; 24576 gives 3.
          if ((int)c.A1 < 0) c.V0 = c.A1 + 0x1FFF;
          c.A1 = (uint)((int)c.V0 >> 0xD);
          c.V0 = c.S1 << 2;
          c.V0 = c.V0 + c.S1;
          c.V0 = c.V0 << 4;
          c.V0 = c.V0 - c.S1;
          c.V0 = c.V0 << 3;
          c.V1 = 0x0000000F;
          // Free = 15 - blocks, stored 4 bytes after the count; a total of 32768 gives 4 blocks
          // and 11 free.
          c.V1 = c.V1 - c.A1;
          c.At = 0x80140000;
          c.At = c.At + c.V0;
          ps.WriteU32(c.At - 0x4EA4, c.V1);
          // The stored value may be negative but the returned one is clamped: 16 blocks stores -1
          // and returns 0.
          c.V0 = (uint)(0 < (int)c.V1 ? 1 : 0);
          c.V0 = 0x00000000 - c.V0;
          c.V0 = c.V1 & c.V0;
        }
      }
      c.RA = ps.ReadU32(c.SP + 64);
      c.S1 = ps.ReadU32(c.SP + 60);
      c.S0 = ps.ReadU32(c.SP + 56);
      c.SP = c.SP + 0x48;
    }

    /// <summary>
    /// Returns the unclamped free count stored for slot A0 (slot*632 past 0x8013B15C), which can be
    /// negative and changes only when MemcardParse_dra reaches its final state.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetMemcardFreeBlockCount_dra(CpuContext c, IMemory m) {
      var ps = (PSMemory)m;
      c.V0 = c.A0 << 2;
      c.V0 = c.V0 + c.A0;
      c.V0 = c.V0 << 4;
      c.V0 = c.V0 - c.A0;
      c.V0 = c.V0 << 3;
      c.At = 0x80140000;
      c.At = c.At + c.V0;
      c.V0 = ps.ReadU32(c.At - 0x4EA4);
    }
  }
}
