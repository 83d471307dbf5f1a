/*
 * StCdInterrupt works only on CpuContext registers and on memory reached through PSMemory, inside
 * a 0x40-byte stack frame at SP that holds the saved RA and small scratch buffers. Unless the word
 * at 0x800730d4 is 1, it asks CdReady for a result. It then fills the 32-byte table entry picked
 * by the index at 0x80097954 with a header. If that header passes its checks, it moves a
 * 0x1f8-unit body into a slot computed from the index. Data comes through mem2mem, from blocks
 * 2048 bytes apart counted at 0x800978fc, when the word at 0x800987a8 is nonzero, and through
 * dma_execute otherwise. Most paths store an outcome code (1, or 3 to 10) in the word at
 * 0x80032eb0, and every path leaves through label L6.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
  public static partial class SoTN_main
  {
    /// <summary>
    /// NoInlining keeps the JIT from inlining this large method into its callers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void StCdInterrupt(CpuContext c, IMemory m)
    {
      // The cast throws InvalidCastException if m is some other IMemory. Reads and writes here go
      // through p, while the called methods receive the original m.
      PSMemory p = (PSMemory)m;
      // Adding 0xffffffc0 subtracts 0x40 in wrapping 32-bit arithmetic. In the frame, SP+0x38
      // keeps RA, SP+0x10..0x18 carry extra dma_execute arguments and SP+0x22..0x31 are scratch.
      c.SP = c.SP + 0xffffffc0;
      c.V0 = 0x80070000;
      // The word at 0x800730d4 gates the whole method: when it is 1, only RA is saved and
      // restored. It is set to 1 further down when the last entry of a run starts its body
      // transfer, so later calls do nothing until other code changes it.
      c.V0 = p.ReadU32((c.V0 + 0x30d4));
      c.A0 = 1;
      if (c.V0 == c.A0)
      {
        // RA is stored on both branches because the calls below overwrite it and the shared exit
        // at L6 reloads it.
        p.WriteU32((c.SP + 0x38), c.RA);
      }
      else
      {
        p.WriteU32((c.SP + 0x38), c.RA);
        c.V0 = 0x80040000;
        // Addresses wrap modulo 2^32: 0x80040000 + 0xffffc764 = 0x8003c764. The same rule gives
        // 0x800987a8 from 0x800a0000 + 0xffff87a8, and 0x8003b68c from 0x80040000 + 0xffffb68c.
        c.V0 = p.ReadU32((c.V0 + 0xffffc764));
        if (c.V0 != 0)
        {
          c.V0 = 0x80030000;
          // This loads a pointer from 0x80032e88 and tests bit 24 (0x1000000) of the word it
          // points to. When that bit is set, CdReady is skipped, 1 is stored at 0x8003c908 and
          // status 1 is recorded.
          c.V0 = p.ReadU32((c.V0 + 0x2e88));
          c.V0 = p.ReadU32((c.V0 + 0));
          c.V1 = 0x1000000;
          c.V0 = c.V0 & c.V1;
          if (c.V0 != 0)
          {
            c.V0 = 0x800a0000;
            c.V0 = p.ReadU32((c.V0 + 0xffff87a8));
            c.At = 0x80040000;
            p.WriteU32((c.At + 0xffffc908), c.A0);
            // When 0x800987a8 is nonzero, the block counter at 0x800978fc advances by one, so the
            // current 2048-byte block is passed over. Most reject paths below repeat this step.
            if (c.V0 != 0)
            {
              c.V0 = 0x80090000;
              c.V0 = p.ReadU32((c.V0 + 0x78fc));
              c.V0 = (uint)((int)c.V0 + 1);
              c.At = 0x80090000;
              p.WriteU32((c.At + 0x78fc), c.V0);
            }
            c.At = 0x80030000;
            p.WriteU32((c.At + 0x2eb0), c.A0);
            goto L6;
          }
        }
        // CdReady gets a pointer to the 2-byte buffer at SP+0x30 in A1. Its result comes back in
        // V0, and a value of 5 ends the method with no further state change.
        c.A1 = (uint)((int)(c.SP + 0x30));
        c.RA = 0x8001c7c4;
        CdReady(c, m);
        c.V1 = 5;
        if (c.V0 != c.V1)
        {
          // Both result bytes are widened into halfwords, but only the first is tested. If its bit
          // 2 (value 4) is set, status 3 is recorded and nothing else happens.
          c.V0 = p.ReadU8((c.SP + 0x30));
          c.V1 = p.ReadU8((c.SP + 0x31));
          p.WriteU16((c.SP + 0x22), (ushort)c.V0);
          p.WriteU16((c.SP + 0x24), (ushort)c.V1);
          c.V0 = p.ReadU16((c.SP + 0x22));
          c.V0 = c.V0 & 4;
          if (c.V0 == 0)
          {
            c.V0 = 3;
          }
          else
          {
            c.V0 = 3;
            c.At = 0x80030000;
            p.WriteU32((c.At + 0x2eb0), c.V0);
            goto L6;
          }
          // Entry address = base at 0x800987c8 + index at 0x80097954 × 32. It is cached at
          // 0x8003b68c for every later step. Example: base 0x80100000 and index 3 give 0x80100060.
          c.V0 = 0x80090000;
          c.V0 = p.ReadU32((c.V0 + 0x7954));
          c.V1 = 0x800a0000;
          c.V1 = p.ReadU32((c.V1 + 0xffff87c8));
          c.V0 = c.V0 << 5;
          c.V0 = (uint)((int)c.V0 + (int)c.V1);
          c.At = 0x80040000;
          p.WriteU32((c.At + 0xffffb68c), c.V0);
          // A nonzero first halfword in the entry leads to status 4, plus a counter advance in
          // mem2mem mode.
          c.V0 = p.ReadU16((c.V0 + 0));
          if (c.V0 != 0)
          {
            c.V0 = 0x800a0000;
            c.V0 = p.ReadU32((c.V0 + 0xffff87a8));
            if (c.V0 == 0)
            {
              c.V0 = 4;
            }
            else
            {
              c.V0 = 4;
              c.V0 = 0x80090000;
              c.V0 = p.ReadU32((c.V0 + 0x78fc));
              c.V0 = (uint)((int)c.V0 + 1);
              c.At = 0x80090000;
              p.WriteU32((c.At + 0x78fc), c.V0);
              c.V0 = 4;
            }
            c.At = 0x80030000;
            p.WriteU32((c.At + 0x2eb0), c.V0);
          }
          else
          {
            // These stores go through pointers held at 0x80032e68, 0x80032e74, 0x80032e78 and
            // 0x80032e7c, so the targets are whatever those words contain. The order is: zero,
            // zero, zero, 0x80, then the words 0x20943 and 0x1323.
            c.V0 = 0x80030000;
            c.V0 = p.ReadU32((c.V0 + 0x2e68));
            p.WriteU8(c.V0, (byte)(uint)0);
            c.V0 = 0x80030000;
            c.V0 = p.ReadU32((c.V0 + 0x2e74));
            p.WriteU8(c.V0, (byte)(uint)0);
            c.V0 = 0x80030000;
            c.V0 = p.ReadU32((c.V0 + 0x2e68));
            c.A0 = 0x20000;
            p.WriteU8(c.V0, (byte)0);
            c.V1 = 0x80030000;
            c.V1 = p.ReadU32((c.V1 + 0x2e74));
            c.V0 = 0x80;
            p.WriteU8(c.V1, (byte)c.V0);
            c.V0 = 0x80030000;
            c.V0 = p.ReadU32((c.V0 + 0x2e78));
            c.A0 = c.A0 | 0x943;
            p.WriteU32(c.V0, c.A0);
            c.V1 = 0x80030000;
            c.V1 = p.ReadU32((c.V1 + 0x2e7c));
            c.V0 = 0x1323;
            p.WriteU32(c.V1, c.V0);
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32((c.V0 + 0xffffc768));
            // This runs only when the word at 0x8003c768 is zero. Four bytes are read one at a
            // time from the address held at 0x80032e70 into SP+0x28..0x2b, and then eight more
            // reads from that address are discarded.
            if (c.V0 == 0)
            {
              c.V1 = (uint)((int)(c.SP + 0x28));
              c.A0 = (uint)((int)(c.SP + 0x2c));
              do
              {
                Interrupts.Poll(c, m);
                c.V0 = 0x80030000;
                c.V0 = p.ReadU32((c.V0 + 0x2e70));
                c.V0 = p.ReadU8(c.V0);
                p.WriteU8(c.V1, (byte)c.V0);
                c.V1 = (uint)((int)c.V1 + 1);
                c.V0 = (uint)(c.V1 < c.A0 ? 1 : 0);
              } while (c.V0 != 0);
              // V1 is reused here as a pass counter. Each byte lands in V0 but is overwritten by
              // the loop test, so only the reads themselves have an effect.
              c.V1 = 0;
              c.A0 = 0x80030000;
              c.A0 = p.ReadU32((c.A0 + 0x2e70));
              do
              {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU8(c.A0);
                c.V1 = (uint)((int)c.V1 + 1);
                c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
              } while (c.V0 != 0);
            }
            c.V0 = 0x800a0000;
            c.V0 = p.ReadU32((c.V0 + 0xffff87a8));
            // An 8-unit header is fetched into the entry. With 0x800987a8 zero, dma_execute gets
            // A0=3, A1=entry, A2=0, A3=8 and stack arguments 0x11000000, 0, 0. Otherwise mem2mem
            // copies from base + counter×2048 and leaves the counter unchanged, because the body
            // later comes from the same block.
            if (c.V0 == 0)
            {
              c.T0 = 0x11000000;
            }
            else
            {
              c.T0 = 0x11000000;
              c.A2 = 8;
              c.A3 = 0;
              c.A1 = 0x80090000;
              c.A1 = p.ReadU32((c.A1 + 0x78fc));
              c.A0 = 0x80040000;
              c.A0 = p.ReadU32((c.A0 + 0xffffb68c));
              // Shifting by 11 multiplies by 2048: counter 2 with base 0x80200000 gives source
              // 0x80201000.
              c.A1 = c.A1 << 11;
              c.A1 = (uint)((int)c.A1 + (int)c.V0);
              c.RA = 0x8001c974;
              mem2mem(c, m);
              goto L0;
            }
            c.A0 = 3;
            c.A2 = 0;
            c.A1 = 0x80040000;
            c.A1 = p.ReadU32((c.A1 + 0xffffb68c));
            c.A3 = 8;
            p.WriteU32((c.SP + 0x10), c.T0);
            p.WriteU32((c.SP + 0x14), 0);
            p.WriteU32((c.SP + 0x18), 0);
            c.RA = 0x8001c9a0;
            dma_execute(c, m);
L0:
            c.A0 = 0x80030000;
            // The method waits while bit 24 of the word at the address held in 0x80032e98 is set.
            // The loop ends only if that word changes between passes, and nothing in this method
            // changes it.
            c.A0 = p.ReadU32((c.A0 + 0x2e98));
            c.V0 = p.ReadU32(c.A0);
            c.V1 = 0x1000000;
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0)
            {
              c.V1 = c.A0;
            }
            else
            {
              c.V1 = c.A0;
              c.A0 = 0x1000000;
              do
              {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU32(c.V1);
                c.V0 = c.V0 & c.A0;
              } while (c.V0 != 0);
            }
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32((c.V0 + 0xffffb68c));
            c.V1 = 0x20000;
            // The left/right read pair covers bytes SP+0x28..0x2b, and the write pair stores them
            // at entry bytes 0x1c..0x1f. The bytes gathered by the polling loop therefore become
            // the last word of the 32-byte entry.
            c.A0 = p.ReadWordLeft(c.A0, (c.SP + 0x2b));
            c.A0 = p.ReadWordRight(c.A0, (c.SP + 0x28));
            p.WriteWordLeft((c.V0 + 0x1f), c.A0);
            p.WriteWordRight((c.V0 + 0x1c), c.A0);
            c.V0 = 0x80030000;
            c.V0 = p.ReadU32((c.V0 + 0x2e78));
            // After the header, 0x20843 and 0x1325 go through the same two pointers, in place of
            // the earlier 0x20943 and 0x1323.
            c.V1 = c.V1 | 0x843;
            p.WriteU32(c.V0, c.V1);
            c.V1 = 0x80030000;
            c.V1 = p.ReadU32((c.V1 + 0x2e7c));
            c.V0 = 0x1325;
            p.WriteU32(c.V1, c.V0);
            c.V1 = 0x800a0000;
            c.V1 = p.ReadU32((c.V1 + 0xffff87c0));
            c.V0 = 1;
            // When the flag at 0x800987c0 is 1 and the word at 0x8006baf4 is nonzero, that word
            // must equal the entry's halfword at +8. A mismatch frees the entry (first halfword
            // 0), advances the counter in mem2mem mode and exits without a status. A match clears
            // the flag.
            if (c.V1 == c.V0)
            {
              c.A0 = 0x80070000;
              c.A0 = p.ReadU32((c.A0 + 0xffffbaf4));
              if (c.A0 != 0)
              {
                c.V1 = 0x80040000;
                c.V1 = p.ReadU32((c.V1 + 0xffffb68c));
                c.V0 = p.ReadU16((c.V1 + 8));
                if (c.A0 != c.V0)
                {
                  p.WriteU16(c.V1, (ushort)0);
                  c.V0 = 0x800a0000;
                  c.V0 = p.ReadU32((c.V0 + 0xffff87a8));
                  if (c.V0 == 0)
                  {
                    goto L6;
                  }
                  c.V0 = 0x80090000;
                  c.V0 = p.ReadU32((c.V0 + 0x78fc));
                  c.V0 = (uint)((int)c.V0 + 1);
                  c.At = 0x80090000;
                  p.WriteU32((c.At + 0x78fc), c.V0);
                  goto L6;
                }
                c.At = 0x800a0000;
                p.WriteU32((c.At + 0xffff87c0), 0);
              }
            }
            c.A0 = 0x80040000;
            c.A0 = p.ReadU32((c.A0 + 0xffffb68c));
            // To be accepted, the first halfword must be 0x160, and bits 10..14 of the halfword at
            // +2 must equal the word at 0x80072bcc (example: 0x0c00 gives 3). A failure records
            // status 5 and frees the entry. In mem2mem mode it also resets the counter to 0
            // instead of advancing it.
            c.V0 = p.ReadU16(c.A0);
            c.V1 = 0x160;
            c.V0 = c.V0 & 0xffff;
            if (c.V0 == c.V1)
            {
              c.V0 = p.ReadU16((c.A0 + 2));
              c.V1 = 0x80070000;
              c.V1 = p.ReadU32((c.V1 + 0x2bcc));
              c.V0 = c.V0 >> 0xa;
              c.V0 = c.V0 & 0x1f;
              if (c.V0 == c.V1)
              {
                goto L1;
              }
            }
            c.V0 = 0x800a0000;
            c.V0 = p.ReadU32((c.V0 + 0xffff87a8));
            if (c.V0 != 0)
            {
              c.At = 0x80090000;
              p.WriteU32((c.At + 0x78fc), 0);
            }
            else
            {
              c.V0 = p.ReadU16(c.A0);
            }
            c.V1 = 0x80040000;
            c.V1 = p.ReadU32((c.V1 + 0xffffb68c));
            c.V0 = 5;
            c.At = 0x80030000;
            p.WriteU32((c.At + 0x2eb0), c.V0);
            p.WriteU16(c.V1, (ushort)0);
            goto L6;
L1:
            c.V1 = 0x80040000;
            // The expected value at 0x8003c75c is sign-extended but entry+4 is not. So an expected
            // value of 0x8000 or more (0x8000 becomes 0xffff8000) never matches. On a match, the
            // word at 0x8003c0fc must also be zero or equal entry+8 to reach L2.
            c.V1 = (uint)(short)p.ReadU16((c.V1 + 0xffffc75c));
            c.V0 = p.ReadU16((c.A0 + 4));
            if (c.V1 == c.V0)
            {
              c.V1 = 0x80040000;
              c.V1 = p.ReadU32((c.V1 + 0xffffc0fc));
              if (c.V1 == 0)
              {
                goto L2;
              }
              c.V0 = p.ReadU16((c.A0 + 8));
              if (c.V1 == c.V0)
              {
                goto L2;
              }
            }
            // On a mismatch, both expectations are cleared. init_ring_status gets A0 = word at
            // 0x80097958 and A1 = index minus that word. The index is then rewound to that word,
            // the entry is freed and status 6 is recorded. Example: 4 and index 7 give A1 = 3, and
            // the index becomes 4.
            c.A0 = 0x80090000;
            c.A0 = p.ReadU32((c.A0 + 0x7958));
            c.A1 = 0x80090000;
            c.A1 = p.ReadU32((c.A1 + 0x7954));
            c.At = 0x80040000;
            p.WriteU32((c.At + 0xffffc0fc), 0);
            c.At = 0x80040000;
            p.WriteU16((c.At + 0xffffc75c), (ushort)0);
            c.A1 = (uint)((int)c.A1 - (int)c.A0);
            c.RA = 0x8001cb84;
            init_ring_status(c, m);
            c.V0 = 0x80090000;
            c.V0 = p.ReadU32((c.V0 + 0x7958));
            c.V1 = 0x80040000;
            c.V1 = p.ReadU32((c.V1 + 0xffffb68c));
            c.At = 0x80090000;
            p.WriteU32((c.At + 0x7954), c.V0);
            p.WriteU16(c.V1, (ushort)0);
            c.V0 = 0x800a0000;
            c.V0 = p.ReadU32((c.V0 + 0xffff87a8));
            if (c.V0 == 0)
            {
              c.V0 = 6;
            }
            else
            {
              c.V0 = 6;
              c.V0 = 0x80090000;
              c.V0 = p.ReadU32((c.V0 + 0x78fc));
              c.V0 = (uint)((int)c.V0 + 1);
              c.At = 0x80090000;
              p.WriteU32((c.At + 0x78fc), c.V0);
              c.V0 = 6;
            }
            c.At = 0x80030000;
            p.WriteU32((c.At + 0x2eb0), c.V0);
            goto L6;
L2:
            c.V1 = 0x80040000;
            c.V1 = p.ReadU32((c.V1 + 0xffffb68c));
            // At L2, a nonzero entry+4 goes straight to status 10 (0xa). A zero entry+4 restarts
            // the counter at 0x8003c75c and stores entry+8 as the expectation at 0x8003c0fc.
            c.V0 = p.ReadU16((c.V1 + 4));
            if (c.V0 != 0)
            {
              c.V0 = 0xa;
            }
            else
            {
              c.V0 = 0xa;
              c.V0 = p.ReadU16((c.V1 + 8));
              c.V1 = 0x800a0000;
              c.V1 = p.ReadU32((c.V1 + 0xffff87b8));
              c.At = 0x80040000;
              p.WriteU16((c.At + 0xffffc75c), (ushort)0);
              c.V0 = c.V0 & 0xffff;
              c.At = 0x80040000;
              p.WriteU32((c.At + 0xffffc0fc), c.V0);
              // If the word at 0x800987b8 is nonzero and entry+8 is not below it (unsigned), the
              // run is rejected as in the mismatch case. In addition, 0x800987c0 is set to 1, the
              // address stored at 0x8003c8c0 is called through Dispatcher.Call if nonzero, and
              // status 7 is recorded.
              if (c.V1 == 0)
              {
                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
              }
              else
              {
                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                if (c.V0 == 0)
                {
                  c.A0 = 0x80090000;
                  c.A0 = p.ReadU32((c.A0 + 0x7958));
                  c.A1 = 0x80090000;
                  c.A1 = p.ReadU32((c.A1 + 0x7954));
                  c.At = 0x80040000;
                  p.WriteU32((c.At + 0xffffc0fc), 0);
                  c.At = 0x80040000;
                  p.WriteU16((c.At + 0xffffc75c), (ushort)0);
                  c.A1 = (uint)((int)c.A1 - (int)c.A0);
                  c.RA = 0x8001cc54;
                  init_ring_status(c, m);
                  c.V0 = 0x80090000;
                  c.V0 = p.ReadU32((c.V0 + 0x7958));
                  c.V1 = 0x80040000;
                  c.V1 = p.ReadU32((c.V1 + 0xffffb68c));
                  c.At = 0x80090000;
                  p.WriteU32((c.At + 0x7954), c.V0);
                  p.WriteU16(c.V1, (ushort)0);
                  c.V1 = 0x80040000;
                  c.V1 = p.ReadU32((c.V1 + 0xffffc8c0));
                  c.V0 = 1;
                  c.At = 0x800a0000;
                  p.WriteU32((c.At + 0xffff87c0), c.V0);
                  if (c.V1 != 0)
                  {
                    c.RA = 0x8001cc94;
                    Dispatcher.Call(c, m, c.V1);
                  }
                  c.V0 = 0x800a0000;
                  c.V0 = p.ReadU32((c.V0 + 0xffff87a8));
                  if (c.V0 == 0)
                  {
                    c.V0 = 7;
                  }
                  else
                  {
                    c.V0 = 7;
                    c.V0 = 0x80090000;
                    c.V0 = p.ReadU32((c.V0 + 0x78fc));
                    c.V0 = (uint)((int)c.V0 + 1);
                    c.At = 0x80090000;
                    p.WriteU32((c.At + 0x78fc), c.V0);
                    c.V0 = 7;
                  }
                  c.At = 0x80030000;
                  p.WriteU32((c.At + 0x2eb0), c.V0);
                  goto L6;
                }
              }
              // With N at 0x80098894 and index i, this branch is taken when N − i − 1 < entry+6
              // (unsigned). Example: N 16 and i 10 give 5, so entry+6 = 8 takes it. Because the
              // subtraction wraps, any i ≥ N yields a huge value and skips the branch.
              c.V0 = 0x800a0000;
              c.V0 = p.ReadU32((c.V0 + 0xffff8894));
              c.V1 = 0x80090000;
              c.V1 = p.ReadU32((c.V1 + 0x7954));
              c.A0 = 0x80040000;
              c.A0 = p.ReadU32((c.A0 + 0xffffb68c));
              c.V0 = (uint)((int)c.V0 - (int)c.V1);
              c.V1 = p.ReadU16((c.A0 + 6));
              c.V0 = (uint)((int)c.V0 - 1);
              c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
              if (c.V0 != 0)
              {
                c.V0 = 0x800a0000;
                c.V0 = p.ReadU32((c.V0 + 0xffff87b8));
                if (c.V0 != 0)
                {
                  c.V0 = 1;
                }
                else
                {
                  // With 0x800987b8 zero, the entry is marked 1 and 0x800987c0 is set. The
                  // 0x8003c8c0 callback runs if present, and status 8 is recorded.
                  c.V0 = 1;
                  p.WriteU16(c.A0, (ushort)c.V0);
                  c.V1 = 0x80040000;
                  c.V1 = p.ReadU32((c.V1 + 0xffffc8c0));
                  c.V0 = 1;
                  c.At = 0x800a0000;
                  p.WriteU32((c.At + 0xffff87c0), c.V0);
                  if (c.V1 != 0)
                  {
                    c.RA = 0x8001cd40;
                    Dispatcher.Call(c, m, c.V1);
                  }
                  c.V0 = 0x800a0000;
                  c.V0 = p.ReadU32((c.V0 + 0xffff87a8));
                  if (c.V0 == 0)
                  {
                    c.V0 = 8;
                  }
                  else
                  {
                    c.V0 = 8;
                    c.V0 = 0x80090000;
                    c.V0 = p.ReadU32((c.V0 + 0x78fc));
                    c.V0 = (uint)((int)c.V0 + 1);
                    c.At = 0x80090000;
                    p.WriteU32((c.At + 0x78fc), c.V0);
                    c.V0 = 8;
                  }
                  c.At = 0x80030000;
                  p.WriteU32((c.At + 0x2eb0), c.V0);
                  goto L6;
                }
                // Otherwise slot 0 of the table must be free, which is tested by reading its first
                // halfword sign-extended. If slot 0 is busy, this entry is freed and status 9 is
                // recorded.
                c.V0 = 0x800a0000;
                c.V0 = p.ReadU32((c.V0 + 0xffff87c8));
                c.V0 = (uint)(short)p.ReadU16(c.V0);
                if (c.V0 == 0)
                {
                  c.V0 = 1;
                }
                else
                {
                  c.V0 = 1;
                  p.WriteU16(c.A0, (ushort)0);
                  c.V0 = 0x800a0000;
                  c.V0 = p.ReadU32((c.V0 + 0xffff87a8));
                  if (c.V0 == 0)
                  {
                    c.V0 = 9;
                  }
                  else
                  {
                    c.V0 = 9;
                    c.V0 = 0x80090000;
                    c.V0 = p.ReadU32((c.V0 + 0x78fc));
                    c.V0 = (uint)((int)c.V0 + 1);
                    c.At = 0x80090000;
                    p.WriteU32((c.At + 0x78fc), c.V0);
                    c.V0 = 9;
                  }
                  c.At = 0x80030000;
                  p.WriteU32((c.At + 0x2eb0), c.V0);
                  goto L6;
                }
                // The entry moves to slot 0: its first halfword becomes 1 and its eight words are
                // copied to the base. The index at 0x80097954 becomes 0, and 0x8003b68c now points
                // at the base.
                p.WriteU16(c.A0, (ushort)c.V0);
                c.A1 = 0x800a0000;
                c.A1 = p.ReadU32((c.A1 + 0xffff87c8));
                c.A0 = 0x80040000;
                c.A0 = p.ReadU32((c.A0 + 0xffffb68c));
                c.V1 = 0;
                c.At = 0x80090000;
                p.WriteU32((c.At + 0x7954), 0);
                while (true)
                {
                  Interrupts.Poll(c, m);
                  c.V0 = p.ReadU32(c.A0);
                  c.A0 = (uint)((int)c.A0 + 4);
                  c.V1 = (uint)((int)c.V1 + 1);
                  p.WriteU32(c.A1, c.V0);
                  c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
                  if (c.V0 == 0)
                  {
                    break;
                  }
                  c.A1 = (uint)((int)c.A1 + 4);
                }
                c.A1 = (uint)((int)c.A1 + 4);
                c.V0 = 0x800a0000;
                c.V0 = p.ReadU32((c.V0 + 0xffff87c8));
                c.At = 0x80040000;
                p.WriteU32((c.At + 0xffffb68c), c.V0);
              }
              // Both paths store the current index at 0x80097958. That value is later used as A0
              // for init_ring_status and as the target when the index is rewound.
              c.V0 = 0x80090000;
              c.V0 = p.ReadU32((c.V0 + 0x7954));
              c.At = 0x80090000;
              p.WriteU32((c.At + 0x7958), c.V0);
              c.V0 = 0xa;
            }
            // Status 10 is recorded before the body moves, and the expected value at 0x8003c75c
            // advances by one for the next entry.
            c.At = 0x80030000;
            p.WriteU32((c.At + 0x2eb0), c.V0);
            c.V0 = 0x80040000;
            c.V0 = p.ReadU16((c.V0 + 0xffffc75c));
            c.V1 = 0x800a0000;
            c.V1 = p.ReadU32((c.V1 + 0xffff8894));
            c.A0 = 0x80090000;
            c.A0 = p.ReadU32((c.A0 + 0x7954));
            c.V0 = (uint)((int)c.V0 + 1);
            c.At = 0x80040000;
            p.WriteU16((c.At + 0xffffc75c), (ushort)c.V0);
            c.V0 = 0x800a0000;
            c.V0 = p.ReadU32((c.V0 + 0xffff87c8));
            c.V1 = c.V1 << 5;
            c.V1 = (uint)((int)c.V1 + (int)c.V0);
            // (i<<6 − i)<<5 is i×63×32 = i×2016, and 2016 is 4×0x1f8. The body destination base +
            // N×32 + i×2016 is stored at 0x800987c4. Example: base 0x80100000, N 16 and i 2 give
            // 0x80100000 + 0x200 + 0xfc0 = 0x801011c0.
            c.V0 = c.A0 << 6;
            c.V0 = (uint)((int)c.V0 - (int)c.A0);
            c.V0 = c.V0 << 5;
            c.A0 = 0x80040000;
            c.A0 = p.ReadU32((c.A0 + 0xffffc764));
            c.V1 = (uint)((int)c.V1 + (int)c.V0);
            c.At = 0x800a0000;
            p.WriteU32((c.At + 0xffff87c4), c.V1);
            // The word at 0x8003c764 picks the dma_execute stack argument T0. When it is nonzero,
            // T0 is 0x11000000 and 0x20943/0x1323 are written again. When it is zero, T0 is
            // 0x11400100 and 0x21020843 goes through 0x80032e78.
            if (c.A0 == 0)
            {
              c.T0 = 0x11000000;
            }
            else
            {
              c.T0 = 0x11000000;
              c.V1 = 0x20000;
              c.V0 = 0x80030000;
              c.V0 = p.ReadU32((c.V0 + 0x2e78));
              c.V1 = c.V1 | 0x943;
              p.WriteU32(c.V0, c.V1);
              c.V1 = 0x80030000;
              c.V1 = p.ReadU32((c.V1 + 0x2e7c));
              c.V0 = 0x1323;
              p.WriteU32(c.V1, c.V0);
              goto L3;
            }
            c.V1 = 0x21020000;
            c.V1 = c.V1 | 0x843;
            c.T0 = 0x11400000;
            c.V0 = 0x80030000;
            c.V0 = p.ReadU32((c.V0 + 0x2e78));
            c.T0 = c.T0 | 0x100;
            p.WriteU32(c.V0, c.V1);
L3:
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32((c.V0 + 0xffffb68c));
            // If entry+6 − 1 equals entry+4, this is the last entry of its run. The gate at
            // 0x800730d4 becomes 1 and the transfer passes 1 rather than 0 in A3 or the SP+0x14
            // argument. Afterwards both expectations are cleared, and 0x80072bcc takes the word at
            // 0x8006baf0.
            c.V1 = p.ReadU16((c.V0 + 6));
            c.V0 = p.ReadU16((c.V0 + 4));
            c.V1 = (uint)((int)c.V1 - 1);
            if (c.V1 != c.V0)
            {
              c.V1 = 1;
            }
            else
            {
              c.V1 = 1;
              c.V0 = 0x800a0000;
              c.V0 = p.ReadU32((c.V0 + 0xffff87a8));
              c.At = 0x80070000;
              p.WriteU32((c.At + 0x30d4), c.V1);
              if (c.V0 == 0)
              {
                c.A2 = 0x1f8;
              }
              else
              {
                c.A2 = 0x1f8;
                c.A3 = 1;
                c.A1 = 0x80090000;
                c.A1 = p.ReadU32((c.A1 + 0x78fc));
                c.A0 = 0x800a0000;
                c.A0 = p.ReadU32((c.A0 + 0xffff87c4));
                // The mem2mem source is base + counter×2048 + 0x20, in the same block that
                // supplied the header; note that 0x20 + 4×0x1f8 = 0x800. The counter then advances
                // to the next block.
                c.A1 = c.A1 << 11;
                c.A1 = (uint)((int)c.A1 + (int)c.V0);
                c.A1 = (uint)((int)c.A1 + 0x20);
                c.RA = 0x8001cf48;
                mem2mem(c, m);
                c.V0 = 0x80090000;
                c.V0 = p.ReadU32((c.V0 + 0x78fc));
                c.V0 = (uint)((int)c.V0 + 1);
                c.At = 0x80090000;
                p.WriteU32((c.At + 0x78fc), c.V0);
                goto L4;
              }
              c.A0 = 3;
              c.A2 = 0;
              c.A1 = 0x800a0000;
              c.A1 = p.ReadU32((c.A1 + 0xffff87c4));
              c.A3 = 0x1f8;
              p.WriteU32((c.SP + 0x10), c.T0);
              p.WriteU32((c.SP + 0x14), c.V1);
              p.WriteU32((c.SP + 0x18), 0);
              c.RA = 0x8001cf8c;
              dma_execute(c, m);
L4:
              c.V0 = 0x80070000;
              c.V0 = p.ReadU32((c.V0 + 0xffffbaf0));
              c.At = 0x80040000;
              p.WriteU16((c.At + 0xffffc75c), (ushort)0);
              c.At = 0x80040000;
              p.WriteU32((c.At + 0xffffc0fc), 0);
              c.At = 0x80070000;
              p.WriteU32((c.At + 0x2bcc), c.V0);
              goto L5;
            }
            // A non-last entry takes the same transfer, with 0 in A3 for mem2mem or in the SP+0x14
            // argument for dma_execute.
            c.V0 = 0x800a0000;
            c.V0 = p.ReadU32((c.V0 + 0xffff87a8));
            if (c.V0 == 0)
            {
              c.A2 = 0x1f8;
            }
            else
            {
              c.A2 = 0x1f8;
              c.A3 = 0;
              c.A1 = 0x80090000;
              c.A1 = p.ReadU32((c.A1 + 0x78fc));
              c.A0 = 0x800a0000;
              c.A0 = p.ReadU32((c.A0 + 0xffff87c4));
              c.A1 = c.A1 << 11;
              c.A1 = (uint)((int)c.A1 + (int)c.V0);
              c.A1 = (uint)((int)c.A1 + 0x20);
              c.RA = 0x8001cfec;
              mem2mem(c, m);
              c.V0 = 0x80090000;
              c.V0 = p.ReadU32((c.V0 + 0x78fc));
              c.V0 = (uint)((int)c.V0 + 1);
              c.At = 0x80090000;
              p.WriteU32((c.At + 0x78fc), c.V0);
              goto L5;
            }
            c.A0 = 3;
            c.A2 = 0;
            c.A1 = 0x800a0000;
            c.A1 = p.ReadU32((c.A1 + 0xffff87c4));
            c.A3 = 0x1f8;
            p.WriteU32((c.SP + 0x10), c.T0);
            p.WriteU32((c.SP + 0x14), 0);
            p.WriteU32((c.SP + 0x18), 0);
            c.RA = 0x8001d030;
            dma_execute(c, m);
L5:
            c.V1 = 0x80030000;
            // 0x1325 goes through 0x80032e7c, the entry's first halfword becomes 3 and the index
            // advances, so the next call builds the following entry. data_ready_callback runs only
            // in mem2mem mode, and only once a last entry has set the gate at 0x800730d4.
            c.V1 = p.ReadU32((c.V1 + 0x2e7c));
            c.V0 = 0x1325;
            p.WriteU32(c.V1, c.V0);
            c.V1 = 0x80040000;
            c.V1 = p.ReadU32((c.V1 + 0xffffb68c));
            c.V0 = 3;
            p.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = 0x80090000;
            c.V0 = p.ReadU32((c.V0 + 0x7954));
            c.V1 = 0x800a0000;
            c.V1 = p.ReadU32((c.V1 + 0xffff87a8));
            c.V0 = (uint)((int)c.V0 + 1);
            c.At = 0x80090000;
            p.WriteU32((c.At + 0x7954), c.V0);
            if (c.V1 == 0)
            {
              goto L6;
            }
            c.V0 = 0x80070000;
            c.V0 = p.ReadU32((c.V0 + 0x30d4));
            if (c.V0 == 0)
            {
              goto L6;
            }
            c.RA = 0x8001d090;
            data_ready_callback(c, m);
          }
        }
      }
L6:
      c.RA = p.ReadU32((c.SP + 0x38));
      c.SP = c.SP + 0x40;
    }
  }
}
