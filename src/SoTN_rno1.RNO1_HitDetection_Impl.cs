/*
 * Runs one pass of overlap tests between two arrays of 188-byte records and applies each hit to
 * the record that was struck. A first loop scans 48 records and fills two tables at a fixed base
 * address: one flags word per record, and a 16-byte box (x, x extent, y, y extent) for records
 * whose flags are set, lack bit 128 and sit in range. A second loop walks 128 records, ticks down
 * eleven countdown bytes in each, and tests each live record's box against the table entries or,
 * for flags value 1, against record 0 of the first array. A hit can change a signed value at +62
 * of a target record, spawn entities through RNO1_AllocEntity and RNO1_CreateEntityFromEntity,
 * call routines through stored addresses, fill a node list and mark every record on the target's
 * ring. A final pass steps each in-use node of that list through two byte tables. The first loop
 * must finish before the second starts, since the second reads only the tables the first fills.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rno1
    {
        /// <summary>
        /// All inputs and outputs pass through the register file in c and the memory m. S0-S7, FP
        /// and RA are saved in a 96-byte stack frame and restored before returning, so callers get
        /// those registers back unchanged. The A, V and At registers are left holding whatever the
        /// last step put in them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_HitDetection_Impl(CpuContext c, IMemory m)
        {
            // m must be a PSMemory, or this cast throws InvalidCastException before any state is
            // touched.
            PSMemory p = (PSMemory)m;
            // Frame layout: offsets 56-92 hold the saved registers, and SP+40 holds the current
            // record pointer of whichever loop is running. SP+16 keeps the current record's 16-bit
            // y and SP+24 a 16-bit scratch value. SP+32 keeps the x extent minus one. The byte at
            // SP+48 holds the hit value.
            c.SP = c.SP - 96;
            // A2 walks the flags table, one word per first-array record from the base address. S4
            // walks the box table 192 bytes further on; 48 words take exactly 192 bytes, so the
            // two tables sit back to back.
            c.A2 = 528482304;
            // S4 must reach the frame before the next line reuses it as the box-table pointer.
            p.WriteU32(c.SP + 72, c.S4);
            c.S4 = 528482304;
            c.S4 = c.S4 | 192;
            // A3 starts at record 0 of the first array. The loop ends when the pointer reaches
            // offset 22296 from the same base, which gives (22296 - 13272) / 188 = 48 records.
            c.A3 = 2147942400;
            c.A3 = c.A3 + 13272;
            c.V0 = 1;
            p.WriteU32(c.SP + 92, c.RA);
            p.WriteU32(c.SP + 88, c.FP);
            p.WriteU32(c.SP + 84, c.S7);
            p.WriteU32(c.SP + 80, c.S6);
            p.WriteU32(c.SP + 76, c.S5);
            p.WriteU32(c.SP + 68, c.S3);
            p.WriteU32(c.SP + 64, c.S2);
            p.WriteU32(c.SP + 60, c.S1);
            p.WriteU32(c.SP + 56, c.S0);
            if (c.V0 == 0)
            {
               p.WriteU32(c.SP + 40, c.A3);
            }
            else
            {
               // SP+40 is the loop cursor, and A1 runs 71 bytes ahead of it. That makes A1-69,
               // A1-65, A1-55, A1-53, A1-51, A1-11, A1-1 and A1 reach record offsets 2, 6, 16, 18,
               // 20, 60, 70 and 71.
               p.WriteU32(c.SP + 40, c.A3);
               c.A1 = c.A3 + 71;
               while (true)
               {
                  // Every loop in this method starts its body with Interrupts.Poll, so the runtime
                  // gets a turn during these scans.
                  Interrupts.Poll(c, m);
                  // The halfword flags at +60 are copied into this record's flags-table word
                  // whatever their value. A zero word can never match in the second loop, because
                  // every test there ANDs a mask with this word.
                  c.V0 = p.ReadU16(c.A1 - 11);
                  if (c.V0 == 0)
                  {
                     p.WriteU32(c.A2, c.V0);
                  }
                  else
                  {
                     p.WriteU32(c.A2, c.V0);
                     // Records with bit 128 set get no box: their flags word stays as read and S4
                     // simply moves on a slot. The second loop counts bit 128 as a hit without any
                     // position test, so no box is needed.
                     c.V0 = c.V0 & 128;
                     if (c.V0 == 0)
                     {
                        // x is the signed halfword at +2, plus the signed offset at +16, or minus
                        // it when the halfword at +20 is nonzero. Example: +2 = 100 and +16 = 8
                        // give 108, or 92 when +20 is set. The value is first stored at the slot's
                        // start.
                        c.V1 = (uint)(short)p.ReadU16(c.A1 - 69);
                        p.WriteU32(c.S4, c.V1);
                        c.V0 = p.ReadU16(c.A1 - 51);
                        if (c.V0 != 0)
                        {
                           c.V0 = (uint)(short)p.ReadU16(c.A1 - 55);
                           c.V0 = c.V1 - c.V0;
                        }
                        else
                        {
                           c.V0 = (uint)(short)p.ReadU16(c.A1 - 55);
                           c.V0 = c.V0 + c.V1;
                        }
                        p.WriteU32(c.S4, c.V0);
                        // y is the signed sum of the halfwords at +6 and +18, kept in S3 for the
                        // slot's third word.
                        c.A0 = (uint)(short)p.ReadU16(c.A1 - 65);
                        c.V1 = (uint)(short)p.ReadU16(c.A1 - 53);
                        c.V0 = p.ReadU32(c.S4);
                        // Adding 32 and comparing unsigned keeps x only in -32..288. x = -33 wraps
                        // to a huge unsigned value and fails; x = 288 gives 320 and passes.
                        c.V0 = c.V0 + 32;
                        c.V0 = (uint)(c.V0 < 321 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                           c.S3 = c.A0 + c.V1;
                        }
                        else
                        {
                           c.S3 = c.A0 + c.V1;
                           // The same trick for y accepts -32..256.
                           c.V0 = c.S3 + 32;
                           c.V0 = (uint)(c.V0 < 289 ? 1 : 0);
                           if (c.V0 != 0)
                           {
                              // Both extent bytes at +70 and +71 must be nonzero; otherwise the
                              // record is handled like an out-of-range one.
                              c.V1 = p.ReadU8(c.A1 - 1);
                              if (c.V1 != 0)
                              {
                                 c.V0 = p.ReadU8(c.A1);
                                 if (c.V0 != 0) goto L0;
                              }
                           }
                        }
                        // A record that fails the range or extent checks gets its flags word
                        // cleared, so the second loop can't match it. Its slot holds only the x
                        // already written.
                        p.WriteU32(c.A2, 0);
                        goto L1;
                        // Completes the slot with the x extent at +4, y at +8 and the y extent at
                        // +12, each as a full word. S4 ends 16 bytes on, so L2 skips the add at
                        // L1.
                        L0:
                        c.S4 = c.S4 + 4;
                        p.WriteU32(c.S4, c.V1);
                        c.S4 = c.S4 + 4;
                        p.WriteU32(c.S4, c.S3);
                        c.V0 = p.ReadU8(c.A1);
                        c.S4 = c.S4 + 4;
                        p.WriteU32(c.S4, c.V0);
                        c.S4 = c.S4 + 4;
                        goto L2;
                     }
                  }
                  // Every record that didn't fill a slot still moves S4 by 16 here. This keeps
                  // slot n at base+192+16n in step with word n of the flags table.
                  L1:
                  c.S4 = c.S4 + 16;
                  L2:
                  c.A2 = c.A2 + 4;
                  // A1, A2 and the frame cursor advance together by one record. The cursor is
                  // reloaded from SP+40 each time, because the loop keeps it in the frame rather
                  // than in a register.
                  c.A1 = c.A1 + 188;
                  c.A3 = p.ReadU32(c.SP + 40);
                  c.V0 = 2147942400;
                  c.V0 = c.V0 + 22296;
                  c.A3 = c.A3 + 188;
                  c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                  if (c.V0 == 0) break;
                  p.WriteU32(c.SP + 40, c.A3);
               }
               p.WriteU32(c.SP + 40, c.A3);
            }
            // Second array: 128 records, from offset 25304 up to 65536 - 16168 = 49368 from the
            // same base, since (49368 - 25304) / 188 = 128.
            c.A3 = 2147942400;
            c.A3 = c.A3 + 25304;
            c.V0 = 1;
            if (c.V0 == 0)
            {
               p.WriteU32(c.SP + 40, c.A3);
            }
            else
            {
               p.WriteU32(c.SP + 40, c.A3);
               // S7 tracks record+62 for the rest of the loop. S7-2 reaches +60, S7+8 and S7+9 the
               // extent bytes, S7-10 the word at +52, S7+2 +64, S7+4 +66, S7+6 +68, S7+10 +72 and
               // S7+30 +92.
               c.S7 = c.A3 + 62;
               while (true)
               {
                  Interrupts.Poll(c, m);
                  // S5 keeps this record's flags at +60 for the whole iteration. Its bits 2-32
                  // (mask 62) choose which table flags may hit it, value 1 enables the test
                  // against record 0, and values 8 and 32 change what a hit does.
                  c.S5 = p.ReadU16(c.S7 - 2);
                  if (c.S5 != 0)
                  {
                     // Records with zero flags or a zero extent byte are skipped whole, including
                     // the countdown tick below.
                     c.V0 = p.ReadU8(c.S7 + 8);
                     if (c.V0 != 0)
                     {
                        c.V0 = p.ReadU8(c.S7 + 9);
                        if (c.V0 != 0)
                        {
                           // Bit 256 of the word at +52 likewise skips the record entirely.
                           c.V0 = p.ReadU32(c.S7 - 10);
                           c.V0 = c.V0 & 256;
                           if (c.V0 != 0)
                           {
                              c.S0 = 0;
                           }
                           else
                           {
                              // Eleven countdown bytes at +109..+119 each drop by one per pass
                              // until they reach zero. A nonzero byte at index k blocks hits from
                              // any first-array record whose +58 halfword is k. The ring walks
                              // further down reload these bytes after a hit.
                              c.S0 = 0;
                              do
                              {
                                 Interrupts.Poll(c, m);
                                 c.A3 = p.ReadU32(c.SP + 40);
                                 // S0 counts 0..10; the & 65535 keeps the index and the loop test
                                 // in 16 bits.
                                 c.V0 = c.S0 & 65535;
                                 c.V1 = c.A3 + c.V0;
                                 c.V0 = p.ReadU8(c.V1 + 109);
                                 if (c.V0 == 0)
                                 {
                                    c.S0 = c.S0 + 1;
                                 }
                                 else
                                 {
                                    c.S0 = c.S0 + 1;
                                    c.V0 = p.ReadU8(c.V1 + 109);
                                    c.V0 = c.V0 - 1;
                                    p.WriteU8(c.V1 + 109, (byte)c.V0);
                                 }
                                 c.V0 = c.S0 & 65535;
                                 c.V0 = (uint)(c.V0 < 11 ? 1 : 0);
                              } while (c.V0 != 0);
                              // x and y are rebuilt exactly as the first loop builds them, from
                              // this record's own +2, +16, +20, +6 and +18.
                              c.V0 = p.ReadU16(c.S7 - 42);
                              c.S6 = p.ReadU16(c.S7 - 60);
                              if (c.V0 == 0) goto L4;
                              c.V0 = p.ReadU16(c.S7 - 46);
                              c.V0 = c.S6 - c.V0;
                              goto L5;
                              // L3 is reached when a table record with flags bit 128 shares a mask
                              // bit and has no running countdown. With no position test, the hit
                              // byte becomes 255 (A3) and +68 gets the low 7 bits of that record's
                              // +106.
                              L3:
                              Interrupts.Poll(c, m);
                              c.V0 = p.ReadU16(c.FP + 106);
                              p.WriteU8(c.SP + 48, (byte)c.A3);
                              c.V0 = c.V0 & 127;
                              p.WriteU16(c.S7 + 6, (ushort)c.V0);
                              goto L10;
                              L4:
                              c.V0 = p.ReadU16(c.S7 - 46);
                              c.V0 = c.S6 + c.V0;
                              L5:
                              c.S6 = c.V0;
                              // This range check uses 31 with limits 319 and 287, so x must lie in
                              // -31..287 and y in -31..255. That is one unit narrower on the low
                              // side than the first loop's -32 bounds. A failure ends this
                              // record's pass.
                              c.V0 = c.S6 + 31;
                              c.V0 = c.V0 & 65535;
                              c.A0 = p.ReadU16(c.S7 - 56);
                              c.V1 = p.ReadU16(c.S7 - 44);
                              c.V0 = (uint)(c.V0 < 319 ? 1 : 0);
                              c.A0 = c.A0 + c.V1;
                              if (c.V0 == 0)
                              {
                                 // y is kept at SP+16 as a halfword for every later use, including
                                 // the midpoint step.
                                 p.WriteU16(c.SP + 16, (ushort)c.A0);
                                 goto L28;
                              }
                              p.WriteU16(c.SP + 16, (ushort)c.A0);
                              c.V0 = c.A0 + 31;
                              c.V0 = c.V0 & 65535;
                              c.V0 = (uint)(c.V0 < 287 ? 1 : 0);
                              if (c.V0 == 0)
                              {
                                 c.S2 = c.S5 & 62;
                                 goto L28;
                              }
                              // S2 holds the mask of table flag bits this record accepts, and the
                              // hit byte starts at zero.
                              c.S2 = c.S5 & 62;
                              p.WriteU8(c.SP + 48, (byte)0);
                              c.V0 = p.ReadU8(c.S7 + 9);
                              c.V1 = p.ReadU8(c.S7 + 8);
                              // S3 and SP+32 get the y and x extents minus one. The overlap tests
                              // below therefore accept boxes only when the centre distance is
                              // strictly less than the summed extents.
                              c.S3 = c.V0 - 1;
                              c.V1 = c.V1 - 1;
                              if (c.S2 == 0)
                              {
                                 p.WriteU32(c.SP + 32, c.V1);
                              }
                              else
                              {
                                 // The table scan starts at word 1, slot 1 and record 1, because
                                 // 13460 = 13272 + 188 and 208 = 192 + 16. Record 0 is never
                                 // tested here; it has its own test after L10.
                                 p.WriteU32(c.SP + 32, c.V1);
                                 c.A2 = 528482304;
                                 c.A2 = c.A2 | 4;
                                 c.S4 = 528482304;
                                 c.FP = 2147942400;
                                 c.FP = c.FP + 13460;
                                 c.V0 = 1;
                                 if (c.V0 == 0)
                                 {
                                    c.S4 = c.S4 | 208;
                                 }
                                 else
                                 {
                                    c.S4 = c.S4 | 208;
                                    // S1 = record + 72, so S1-14 reaches +58, S1-20 +52, S1+34
                                    // +106 and S1+112 +184 of the candidate in FP.
                                    c.S1 = c.FP + 72;
                                    while (true)
                                    {
                                       Interrupts.Poll(c, m);
                                       // A candidate qualifies only if its flags word shares a bit
                                       // with S2. The countdown byte this record keeps for the
                                       // candidate's +58 index must also be zero.
                                       c.V1 = p.ReadU32(c.A2);
                                       c.V0 = c.S2 & 65535;
                                       c.V0 = c.V0 & c.V1;
                                       if (c.V0 != 0)
                                       {
                                          c.V0 = p.ReadU16(c.S1 - 14);
                                          c.A3 = p.ReadU32(c.SP + 40);
                                          c.V0 = c.A3 + c.V0;
                                          c.V0 = p.ReadU8(c.V0 + 109);
                                          if (c.V0 != 0)
                                          {
                                             // While that countdown runs, the candidate is skipped
                                             // and A2 and S4 move a whole entry on.
                                             c.V0 = c.V1 & 128;
                                          }
                                          else
                                          {
                                             c.V0 = c.V1 & 128;
                                             if (c.V0 != 0)
                                             {
                                                c.A3 = 255;
                                                goto L3;
                                             }
                                             c.A3 = 255;
                                             // x overlap: let V1 be both x extents summed minus
                                             // one and d be the candidate x minus own x. The
                                             // halfword d + V1 is at most 2*V1 only when -V1 <= d
                                             // <= V1; a negative sum wraps to a large halfword and
                                             // fails. Example: extents 4 and 6 give V1 = 9, so d =
                                             // 9 passes (18 <= 18) but d = 10 or -10 fails.
                                             c.V0 = p.ReadU16(c.S4);
                                             c.S4 = c.S4 + 4;
                                             c.V1 = p.ReadU32(c.S4);
                                             c.A3 = p.ReadU32(c.SP + 32);
                                             c.V1 = c.A3 + c.V1;
                                             c.V0 = c.V0 - c.S6;
                                             c.V0 = c.V0 + c.V1;
                                             p.WriteU16(c.SP + 24, (ushort)c.V0);
                                             c.V0 = p.ReadU16(c.SP + 24);
                                             c.V1 = c.V1 << 1;
                                             c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                             if (c.V0 != 0)
                                             {
                                                // No x overlap: S4 has already passed the x and
                                                // x-extent words, so together with the +8 below it
                                                // lands on the next slot.
                                                c.S4 = c.S4 + 4;
                                             }
                                             else
                                             {
                                                c.S4 = c.S4 + 4;
                                                // The y test repeats the same arithmetic with the
                                                // slot's y pair, the y at SP+16 and the extent in
                                                // S3.
                                                c.V0 = p.ReadU16(c.S4);
                                                c.S4 = c.S4 + 4;
                                                c.V1 = p.ReadU32(c.S4);
                                                c.A3 = p.ReadU16(c.SP + 16);
                                                c.V1 = c.S3 + c.V1;
                                                c.V0 = c.V0 - c.A3;
                                                c.V0 = c.V0 + c.V1;
                                                p.WriteU16(c.SP + 24, (ushort)c.V0);
                                                c.V0 = p.ReadU16(c.SP + 24);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                if (c.V0 != 0)
                                                {
                                                   c.S4 = c.S4 + 4;
                                                }
                                                else
                                                {
                                                   c.S4 = c.S4 + 4;
                                                   // Both boxes overlap. S0 takes the low 7 bits of the
                                                   // candidate's +106 as this record's new +68 value.
                                                   // When both +52 words have bit 1048576, the hit is
                                                   // kept without touching the candidate.
                                                   c.A0 = p.ReadU16(c.S1 + 34);
                                                   c.V0 = p.ReadU32(c.S1 - 20);
                                                   c.V1 = p.ReadU32(c.S7 - 10);
                                                   c.V0 = c.V0 & c.V1;
                                                   c.V1 = 1048576;
                                                   c.V0 = c.V0 & c.V1;
                                                   if (c.V0 != 0)
                                                   {
                                                      c.S0 = c.A0 & 127;
                                                   }
                                                   else
                                                   {
                                                      c.S0 = c.A0 & 127;
                                                      // Otherwise the candidate's +184 gets this record's
                                                      // address, and its +72 byte becomes 3 when this
                                                      // record's flags have 8, else 1.
                                                      c.A3 = p.ReadU32(c.SP + 40);
                                                      c.V0 = c.S5 & 8;
                                                      if (c.V0 == 0)
                                                      {
                                                         p.WriteU32(c.S1 + 112, c.A3);
                                                      }
                                                      else
                                                      {
                                                         p.WriteU32(c.S1 + 112, c.A3);
                                                         c.A3 = 3;
                                                         p.WriteU8(c.S1, (byte)c.A3);
                                                         goto L6;
                                                      }
                                                      c.V0 = 1;
                                                      p.WriteU8(c.S1, (byte)c.V0);
                                                      L6:
                                                      c.V0 = c.S0 & 65535;
                                                      c.A3 = 3;
                                                      if (c.V0 != c.A3)
                                                      {
                                                         c.V1 = c.S0 & 65535;
                                                      }
                                                      else
                                                      {
                                                         c.V1 = c.S0 & 65535;
                                                         c.V0 = p.ReadU32(c.S7 - 10);
                                                         c.V0 = c.V0 & 32768;
                                                         if (c.V0 == 0)
                                                         {
                                                            c.V0 = 4;
                                                            goto L7;
                                                         }
                                                         c.V0 = 4;
                                                         c.V0 = 2147745792;
                                                         c.V0 = p.ReadU32(c.V0 - 14372);
                                                         c.A0 = 1553;
                                                         // RA is loaded with a return address before every
                                                         // call in this method, since the callee may read or
                                                         // save it.
                                                         c.RA = 2149229708;
                                                         Dispatcher.Call(c, m, c.V0);
                                                         c.V0 = 2;
                                                         p.WriteU8(c.S1, (byte)c.V0);
                                                         c.V1 = c.S0 & 65535;
                                                      }
                                                      c.V0 = 4;
                                                      L7:
                                                      if (c.V1 != c.V0)
                                                      {
                                                         c.A3 = 255;
                                                         goto L8;
                                                      }
                                                      c.A3 = 255;
                                                      c.V0 = p.ReadU32(c.S7 - 10);
                                                      c.V0 = c.V0 & 16384;
                                                      if (c.V0 == 0)
                                                      {
                                                         goto L8;
                                                      }
                                                      c.V0 = 2147745792;
                                                      c.V0 = p.ReadU32(c.V0 - 14372);
                                                      c.A0 = 1553;
                                                      c.RA = 2149229772;
                                                      Dispatcher.Call(c, m, c.V0);
                                                      c.V0 = 2;
                                                      p.WriteU8(c.S1, (byte)c.V0);
                                                   }
                                                   c.A3 = 255;
                                                   // Every box hit ends here: this record's +68 gets S0
                                                   // and the hit byte becomes 255. The scan stops at
                                                   // the first overlapping candidate, so later table
                                                   // records aren't tested in the same pass.
                                                   L8:
                                                   p.WriteU16(c.S7 + 6, (ushort)c.S0);
                                                   p.WriteU8(c.SP + 48, (byte)c.A3);
                                                   goto L10;
                                                }
                                                c.A2 = c.A2 + 4;
                                                goto L9;
                                             }
                                             c.A2 = c.A2 + 4;
                                             c.S4 = c.S4 + 8;
                                             goto L9;
                                          }
                                       }
                                       // The candidate shares no flags bit with the mask, so the
                                       // whole entry is skipped.
                                       c.A2 = c.A2 + 4;
                                       c.S4 = c.S4 + 16;
                                       L9:
                                       c.FP = c.FP + 188;
                                       c.V0 = 2147942400;
                                       c.V0 = c.V0 + 22296;
                                       // The scan covers records 1..47; FP stops at offset 22296,
                                       // the same end the first loop uses.
                                       c.V0 = (uint)(c.FP < c.V0 ? 1 : 0);
                                       if (c.V0 == 0) break;
                                       c.S1 = c.S1 + 188;
                                    }
                                    c.S1 = c.S1 + 188;
                                 }
                              }
                              // Flags value 1 asks for a second test, this time against record 0.
                              // It runs only when SP+48 is still zero; a hit already found jumps
                              // straight to L12.
                              L10:
                              c.V0 = c.S5 & 1;
                              if (c.V0 != 0)
                              {
                                 c.V0 = p.ReadU8(c.SP + 48);
                                 if (c.V0 != 0)
                                 {
                                    c.A2 = 528482304;
                                    goto L12;
                                 }
                                 c.A2 = 528482304;
                                 // FP is reset to record 0 at 13272, and its +58 index is read
                                 // from 13330 = 13272 + 58. The flags check uses value 1 of table
                                 // word 0 instead of the mask in S2. The box comes from slot 0 at
                                 // base+192.
                                 c.FP = 2147942400;
                                 c.FP = c.FP + 13272;
                                 c.V0 = 2147942400;
                                 c.V0 = p.ReadU16(c.V0 + 13330);
                                 c.A3 = p.ReadU32(c.SP + 40);
                                 c.S4 = 528482304;
                                 c.V0 = c.A3 + c.V0;
                                 c.V0 = p.ReadU8(c.V0 + 109);
                                 if (c.V0 != 0)
                                 {
                                    c.S4 = c.S4 | 192;
                                 }
                                 else
                                 {
                                    c.S4 = c.S4 | 192;
                                    c.V0 = p.ReadU32(c.A2);
                                    c.V0 = c.V0 & 1;
                                    if (c.V0 != 0)
                                    {
                                       c.V0 = p.ReadU16(c.S4);
                                       c.S4 = 528482304;
                                       c.V1 = 528482304;
                                       // The same overlap arithmetic, with slot 0's words at
                                       // base+192 through base+204.
                                       c.V1 = p.ReadU32(c.V1 + 196);
                                       c.A3 = p.ReadU32(c.SP + 32);
                                       c.V1 = c.A3 + c.V1;
                                       c.V0 = c.V0 - c.S6;
                                       c.V0 = c.V0 + c.V1;
                                       p.WriteU16(c.SP + 24, (ushort)c.V0);
                                       c.V0 = p.ReadU16(c.SP + 24);
                                       c.V1 = c.V1 << 1;
                                       c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                       if (c.V0 != 0)
                                       {
                                          c.S4 = c.S4 | 200;
                                       }
                                       else
                                       {
                                          c.S4 = c.S4 | 200;
                                          c.V0 = p.ReadU16(c.S4);
                                          c.S4 = 528482304;
                                          c.V1 = 528482304;
                                          c.V1 = p.ReadU32(c.V1 + 204);
                                          c.A3 = p.ReadU16(c.SP + 16);
                                          c.V1 = c.S3 + c.V1;
                                          c.V0 = c.V0 - c.A3;
                                          c.V0 = c.V0 + c.V1;
                                          p.WriteU16(c.SP + 24, (ushort)c.V0);
                                          c.V0 = p.ReadU16(c.SP + 24);
                                          c.V1 = c.V1 << 1;
                                          c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                          if (c.V0 != 0)
                                          {
                                             c.S4 = c.S4 | 208;
                                          }
                                          else
                                          {
                                             c.S4 = c.S4 | 208;
                                             // When this record's signed +64 is nonzero and
                                             // greater than record 0's signed +62, several fields
                                             // of record 0 change. Its +184 gets this record's
                                             // address, its +72 byte gets 3 or 1 as in the table
                                             // case, and it receives this record's +66 and +64 in
                                             // its +68 and +62.
                                             c.V1 = (uint)(short)p.ReadU16(c.S7 + 2);
                                             if (c.V1 != 0)
                                             {
                                                c.V0 = 2147942400;
                                                c.V0 = (uint)(short)p.ReadU16(c.V0 + 13334);
                                                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                if (c.V0 == 0)
                                                {
                                                   c.V0 = c.S5 & 8;
                                                }
                                                else
                                                {
                                                   c.V0 = c.S5 & 8;
                                                   c.A3 = p.ReadU32(c.SP + 40);
                                                   c.At = 2147942400;
                                                   p.WriteU32(c.At + 13456, c.A3);
                                                   if (c.V0 == 0)
                                                   {
                                                      c.A3 = 3;
                                                   }
                                                   else
                                                   {
                                                      c.A3 = 3;
                                                      c.At = 2147942400;
                                                      p.WriteU8(c.At + 13344, (byte)c.A3);
                                                      goto L11;
                                                   }
                                                   c.V0 = 1;
                                                   c.At = 2147942400;
                                                   p.WriteU8(c.At + 13344, (byte)c.V0);
                                                   L11:
                                                   c.V0 = p.ReadU16(c.S7 + 4);
                                                   p.WriteU16(c.FP + 68, (ushort)c.V0);
                                                   c.V0 = p.ReadU16(c.S7 + 2);
                                                   p.WriteU16(c.FP + 62, (ushort)c.V0);
                                                }
                                             }
                                             // Any overlap with record 0 counts as a hit. The hit
                                             // byte becomes 255, this record's +72 byte becomes
                                             // 128 and its +68 gets the low 7 bits of record 0's
                                             // +106.
                                             c.A3 = 255;
                                             p.WriteU8(c.SP + 48, (byte)c.A3);
                                             c.V1 = p.ReadU16(c.FP + 106);
                                             c.V0 = 128;
                                             p.WriteU8(c.S7 + 10, (byte)c.V0);
                                             c.V1 = c.V1 & 127;
                                             p.WriteU16(c.S7 + 6, (ushort)c.V1);
                                          }
                                       }
                                    }
                                 }
                              }
                              // Without a hit, the record is finished for this pass.
                              c.V0 = p.ReadU8(c.SP + 48);
                              if (c.V0 == 0) goto L28;
                              // The target S3 is the record whose address is stored at +92, or
                              // this record itself when +92 is zero. A separate target first
                              // receives this record's +68 halfword and +72 byte.
                              L12:
                              c.A0 = p.ReadU32(c.S7 + 30);
                              if (c.A0 == 0)
                              {
                                 c.S3 = c.A0;
                              }
                              else
                              {
                                 c.S3 = c.A0;
                                 c.V0 = p.ReadU16(c.S7 + 6);
                                 p.WriteU16(c.S3 + 68, (ushort)c.V0);
                                 c.V0 = p.ReadU8(c.S7 + 10);
                                 p.WriteU8(c.S3 + 72, (byte)c.V0);
                                 goto L13;
                              }
                              c.S3 = p.ReadU32(c.SP + 40);
                              L13:
                              c.V0 = p.ReadU32(c.S3 + 52);
                              c.V0 = c.V0 & 256;
                              if (c.V0 == 0)
                              {
                                 // SP+48 is nonzero on every path into L12, so this branch always
                                 // runs. SP+24 keeps the low 7 bits of the matched record's +106,
                                 // which a later step compares with 5.
                                 c.V0 = p.ReadU8(c.SP + 48);
                                 if (c.V0 != 0)
                                 {
                                    c.V0 = p.ReadU16(c.FP + 106);
                                    c.V0 = c.V0 & 127;
                                    p.WriteU16(c.SP + 24, (ushort)c.V0);
                                    c.V1 = p.ReadU16(c.SP + 24);
                                    c.V0 = 2;
                                    // Value 2, or value 6 when this record's flags have 32, spawns
                                    // an entity. RNO1_AllocEntity gets two addresses 6016 bytes
                                    // apart, and a non-null result goes to
                                    // RNO1_CreateEntityFromEntity with A0 = 7, A1 = this record
                                    // and A2 = the new entity.
                                    if (c.V1 == c.V0)
                                    {
                                       c.V0 = 6;
                                    }
                                    else
                                    {
                                       c.V0 = 6;
                                       if (c.V1 != c.V0)
                                       {
                                          c.V0 = c.S5 & 32;
                                          goto L14;
                                       }
                                       c.V0 = c.S5 & 32;
                                       if (c.V0 == 0) goto L14;
                                    }
                                    c.A0 = 2148007936;
                                    c.A0 = c.A0 - 22184;
                                    c.A1 = c.A0 + 6016;
                                    c.RA = 2149230360;
                                    RNO1_AllocEntity(c, m);
                                    c.S1 = c.V0;
                                    if (c.S1 == 0)
                                    {
                                       c.A0 = 7;
                                    }
                                    else
                                    {
                                       c.A0 = 7;
                                       c.A1 = p.ReadU32(c.SP + 40);
                                       c.A2 = c.S1;
                                       c.RA = 2149230384;
                                       RNO1_CreateEntityFromEntity(c, m);
                                    }
                                    // The target's +58 halfword indexes a halfword table. A
                                    // nonzero entry n sets bit (n-1) & 7 of byte (n-1) >> 3 in a
                                    // byte bitmap; for example, n = 10 sets bit 1 of byte 1. S5
                                    // keeps n afterwards.
                                    L14:
                                    c.V0 = p.ReadU16(c.S3 + 58);
                                    c.V0 = c.V0 << 1;
                                    c.At = 2149056512;
                                    c.At = c.At + c.V0;
                                    c.S5 = p.ReadU16(c.At + 3640);
                                    if (c.S5 == 0)
                                    {
                                       c.V0 = 65535;
                                    }
                                    else
                                    {
                                       c.V0 = 65535;
                                       c.V0 = c.S5 + c.V0;
                                       c.A1 = c.V0 & 7;
                                       c.A0 = 1;
                                       c.V0 = c.V0 & 65535;
                                       c.V0 = c.V0 >> 3;
                                       c.At = 2147745792;
                                       c.At = c.At + c.V0;
                                       c.V1 = p.ReadU8(c.At - 16516);
                                       c.A0 = c.A0 << (int)(c.A1 & 31);
                                       c.V1 = c.V1 | c.A0;
                                       c.At = 2147745792;
                                       c.At = c.At + c.V0;
                                       p.WriteU8(c.At - 16516, (byte)c.V1);
                                    }
                                    // This step runs when bit 2 of a global byte is set and the
                                    // target's +52 lacks bit 16777216. Setting that bit afterwards
                                    // makes the step run at most once per target.
                                    c.V0 = 2148073472;
                                    c.V0 = p.ReadU8(c.V0 + 31091);
                                    c.V0 = c.V0 & 2;
                                    if (c.V0 == 0)
                                    {
                                       c.S1 = 16777216;
                                    }
                                    else
                                    {
                                       c.S1 = 16777216;
                                       c.V0 = p.ReadU32(c.S3 + 52);
                                       c.V0 = c.V0 & c.S1;
                                       if (c.V0 == 0)
                                       {
                                          c.S0 = 2148073472;
                                          c.S0 = c.S0 + 29712;
                                          // A nonzero word at offset 29712 is first passed, via
                                          // the word that follows it, to a stored routine and then
                                          // cleared.
                                          c.V0 = p.ReadU32(c.S0);
                                          if (c.V0 != 0)
                                          {
                                             c.A0 = 2148073472;
                                             c.A0 = p.ReadU32(c.A0 + 29716);
                                             c.V0 = 2147745792;
                                             c.V0 = p.ReadU32(c.V0 - 14412);
                                             c.RA = 2149230568;
                                             Dispatcher.Call(c, m, c.V0);
                                             p.WriteU32(c.S0, 0);
                                          }
                                          // The target's 40-byte entry is found at n * 40 from a
                                          // table base read from memory: (n << 2) + n = 5n, then
                                          // << 3 gives 40n, so n = 3 lands at 120. The entry's
                                          // first word goes to RNO1_BottomCornerText with A1 = 0.
                                          c.V1 = p.ReadU16(c.S3 + 58);
                                          c.V0 = c.V1 << 2;
                                          c.V0 = c.V0 + c.V1;
                                          c.V1 = 2147745792;
                                          c.V1 = p.ReadU32(c.V1 - 14328);
                                          c.V0 = c.V0 << 3;
                                          c.V0 = c.V0 + c.V1;
                                          c.A0 = p.ReadU32(c.V0);
                                          c.A1 = 0;
                                          c.RA = 2149230616;
                                          RNO1_BottomCornerText(c, m);
                                          c.V0 = p.ReadU32(c.S3 + 52);
                                          c.V0 = c.V0 | c.S1;
                                          p.WriteU32(c.S3 + 52, c.V0);
                                       }
                                    }
                                    // The hit byte is reset to zero here; from now on it holds the
                                    // value written to +73 of each ring member. Flags value 8
                                    // together with bit 4 of the matched record's +60 jumps
                                    // straight to L22.
                                    c.V0 = p.ReadU16(c.S7 - 2);
                                    c.V0 = c.V0 & 8;
                                    if (c.V0 == 0)
                                    {
                                       p.WriteU8(c.SP + 48, (byte)0);
                                    }
                                    else
                                    {
                                       p.WriteU8(c.SP + 48, (byte)0);
                                       c.V0 = p.ReadU16(c.FP + 60);
                                       c.V0 = c.V0 & 4;
                                       if (c.V0 != 0) goto L22;
                                    }
                                    // The exchange below runs only when the target's signed +62
                                    // and the matched record's signed +64 are both nonzero.
                                    c.V0 = (uint)(short)p.ReadU16(c.S3 + 62);
                                    if (c.V0 != 0)
                                    {
                                       c.V0 = (uint)(short)p.ReadU16(c.FP + 64);
                                       if (c.V0 == 0)
                                       {
                                          c.S5 = 0;
                                       }
                                       else
                                       {
                                          c.S5 = 0;
                                          c.V0 = p.ReadU16(c.FP + 60);
                                          c.V0 = c.V0 & 128;
                                          // Unless the matched record has flags 128, and so no
                                          // box, the spawn point moves to the midpoint of both
                                          // boxes. S4 minus 16 reaches the matched slot's x, and 8
                                          // bytes further its y. Each sum is sign-extended from 16
                                          // bits, has its sign bit added and is halved, rounding
                                          // toward zero in the low 16 bits. Example: 100 + 107
                                          // gives 103, and -3 gives -1.
                                          if (c.V0 == 0)
                                          {
                                             c.S4 = c.S4 - 16;
                                             c.V0 = p.ReadU16(c.S4);
                                             c.S4 = c.S4 + 8;
                                             c.A3 = p.ReadU16(c.SP + 16);
                                             c.V0 = c.S6 + c.V0;
                                             c.V0 = c.V0 << 16;
                                             c.V1 = (uint)((int)c.V0 >> 16);
                                             c.V0 = c.V0 >> 31;
                                             c.V1 = c.V1 + c.V0;
                                             c.V0 = p.ReadU16(c.S4);
                                             c.S6 = c.V1 >> 1;
                                             c.V0 = c.A3 + c.V0;
                                             c.V0 = c.V0 << 16;
                                             c.V1 = (uint)((int)c.V0 >> 16);
                                             c.V0 = c.V0 >> 31;
                                             c.V1 = c.V1 + c.V0;
                                             c.V1 = c.V1 >> 1;
                                             p.WriteU16(c.SP + 16, (ushort)c.V1);
                                          }
                                          // The node list starts at node (word at 29688) of an
                                          // array of 52-byte nodes. The offset is computed as
                                          // ((n*2 + n) * 4 + n) * 4 = 52n, and each node's first
                                          // word links to the next node.
                                          c.V0 = 2148073472;
                                          c.V0 = p.ReadU32(c.V0 + 29688);
                                          c.V1 = c.V0 << 1;
                                          c.V1 = c.V1 + c.V0;
                                          c.V1 = c.V1 << 2;
                                          c.V1 = c.V1 + c.V0;
                                          c.V1 = c.V1 << 2;
                                          c.V0 = 2148007936;
                                          c.V0 = c.V0 + 28652;
                                          c.S0 = c.V1 + c.V0;
                                          if (c.S0 != 0)
                                          {
                                             do
                                             {
                                                Interrupts.Poll(c, m);
                                                c.V1 = p.ReadU16(c.S0 + 50);
                                                c.V0 = 8;
                                                // The first node whose +50 is 8 is claimed, and the
                                                // walk stops there.
                                                if (c.V1 != c.V0)
                                                {
                                                   c.V0 = 409;
                                                }
                                                else
                                                {
                                                   // The claimed node gets +14 = 409 and four corner
                                                   // pairs of a 32-unit square around a jittered point:
                                                   // x = S6 + (rand & 7) - 13, with corners at x-3 and
                                                   // x+29. Example: S6 = 100 and rand & 7 = 5 give x =
                                                   // 92, so the corners are 89 and 121. y uses -10
                                                   // instead of -13.
                                                   c.V0 = 409;
                                                   p.WriteU16(c.S0 + 14, (ushort)c.V0);
                                                   c.RA = 2149230872;
                                                   Random_rno1(c, m);
                                                   c.V0 = c.V0 & 7;
                                                   c.V0 = c.V0 - 13;
                                                   c.V0 = c.S6 + c.V0;
                                                   c.V1 = c.V0 - 3;
                                                   c.V0 = c.V0 + 29;
                                                   p.WriteU16(c.S0 + 32, (ushort)c.V1);
                                                   p.WriteU16(c.S0 + 8, (ushort)c.V1);
                                                   p.WriteU16(c.S0 + 44, (ushort)c.V0);
                                                   p.WriteU16(c.S0 + 20, (ushort)c.V0);
                                                   c.RA = 2149230912;
                                                   Random_rno1(c, m);
                                                   c.V0 = c.V0 & 7;
                                                   c.A3 = p.ReadU16(c.SP + 16);
                                                   c.V0 = c.V0 - 10;
                                                   // +19 is the step counter the final pass advances,
                                                   // starting from 0.
                                                   p.WriteU8(c.S0 + 19, (byte)0);
                                                   c.V0 = c.A3 + c.V0;
                                                   c.V1 = c.V0 - 3;
                                                   c.V0 = c.V0 + 29;
                                                   p.WriteU16(c.S0 + 22, (ushort)c.V1);
                                                   p.WriteU16(c.S0 + 10, (ushort)c.V1);
                                                   p.WriteU16(c.S0 + 46, (ushort)c.V0);
                                                   p.WriteU16(c.S0 + 34, (ushort)c.V0);
                                                   c.V1 = p.ReadU16(c.FP + 36);
                                                   c.V0 = p.ReadU16(c.S7 - 26);
                                                   // +38 gets one more than the larger of the matched
                                                   // record's +36 and this record's +36.
                                                   c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                   if (c.V0 != 0)
                                                   {
                                                      c.V0 = p.ReadU16(c.FP + 36);
                                                      c.V0 = c.V0 + 1;
                                                   }
                                                   else
                                                   {
                                                      c.V0 = p.ReadU16(c.S7 - 26);
                                                      c.V0 = c.V0 + 1;
                                                   }
                                                   p.WriteU16(c.S0 + 38, (ushort)c.V0);
                                                   c.V0 = 2;
                                                   // State 2 marks the node as in use, so the final
                                                   // pass steps it and later returns it to 8.
                                                   p.WriteU16(c.S0 + 50, (ushort)c.V0);
                                                   break;
                                                }
                                                c.S0 = p.ReadU32(c.S0);
                                             } while (c.S0 != 0);
                                          }
                                          c.V0 = (uint)(short)p.ReadU16(c.FP + 64);
                                          if (c.V0 == 0)
                                          {
                                             c.A3 = 32767;
                                          }
                                          else
                                          {
                                             c.A3 = 32767;
                                             c.V0 = (uint)(short)p.ReadU16(c.S3 + 62);
                                             // When the target's +62 is 32767, nothing is
                                             // exchanged and S5 becomes 0.
                                             if (c.V0 == c.A3)
                                             {
                                                c.S5 = 0;
                                                goto L15;
                                             }
                                             c.S5 = 0;
                                             c.A0 = p.ReadU32(c.SP + 40);
                                             c.V0 = 2147745792;
                                             // The routine stored at the fixed address gets A0 =
                                             // this record and A1 = the matched record, and its
                                             // result becomes S5. S5 is forced to 0 when the
                                             // matched record's +60 equals 4.
                                             c.V0 = p.ReadU32(c.V0 - 14296);
                                             c.A1 = c.FP;
                                             c.RA = 2149231092;
                                             Dispatcher.Call(c, m, c.V0);
                                             c.S5 = c.V0;
                                             c.V1 = p.ReadU16(c.FP + 60);
                                             c.V0 = 4;
                                             if (c.V1 == c.V0)
                                             {
                                                c.S5 = 0;
                                             }
                                             // The next spawn needs bit 2 of another global byte,
                                             // a target whose +52 lacks bit 67108864, and a
                                             // nonzero S5.
                                             c.V0 = 2148073472;
                                             c.V0 = p.ReadU8(c.V0 + 31087);
                                             c.V0 = c.V0 & 2;
                                             if (c.V0 == 0)
                                             {
                                                c.V1 = 67108864;
                                                goto L15;
                                             }
                                             c.V1 = 67108864;
                                             c.V0 = p.ReadU32(c.S3 + 52);
                                             c.V0 = c.V0 & c.V1;
                                             if (c.V0 != 0)
                                             {
                                                c.V0 = c.S5 & 65535;
                                                goto L15;
                                             }
                                             c.V0 = c.S5 & 65535;
                                             if (c.V0 == 0)
                                             {
                                                c.V1 = c.S5 & 65535;
                                                goto L16;
                                             }
                                             c.V1 = c.S5 & 65535;
                                             c.A0 = 2148007936;
                                             c.A0 = c.A0 - 10152;
                                             c.A1 = c.A0 + 6016;
                                             c.RA = 2149231184;
                                             RNO1_AllocEntity(c, m);
                                             c.S1 = c.V0;
                                             if (c.S1 == 0)
                                             {
                                                c.V1 = c.S5 & 65535;
                                                goto L16;
                                             }
                                             c.V1 = c.S5 & 65535;
                                             c.A0 = c.S1;
                                             c.RA = 2149231204;
                                             // The new entity is passed to DestroyEntity_rno1
                                             // first. Afterwards it gets +38 = 4, +40 = a fixed
                                             // address, +2 and +6 = the spawn point and +48 = S5.
                                             DestroyEntity_rno1(c, m);
                                             c.V0 = 4;
                                             p.WriteU16(c.S1 + 38, (ushort)c.V0);
                                             c.V0 = 2149253120;
                                             c.V0 = c.V0 - 19992;
                                             p.WriteU32(c.S1 + 40, c.V0);
                                             p.WriteU16(c.S1 + 2, (ushort)c.S6);
                                             c.A3 = p.ReadU16(c.SP + 16);
                                             p.WriteU16(c.S1 + 48, (ushort)c.S5);
                                             p.WriteU16(c.S1 + 6, (ushort)c.A3);
                                             goto L15;
                                          }
                                          c.S5 = 0;
                                       }
                                       // The top two bits of the 16-bit S5 steer what follows.
                                       // Exactly 49152 sets bit 32 of the target's +72 byte and
                                       // zeroes S5. Bit 32768 alone sets the hit byte to 9.
                                       L15:
                                       c.V1 = c.S5 & 65535;
                                       L16:
                                       c.V0 = 49152;
                                       if (c.V1 == c.V0)
                                       {
                                          c.V0 = c.S5 & 32768;
                                       }
                                       else
                                       {
                                          c.V0 = c.S5 & 32768;
                                          if (c.V0 == 0)
                                          {
                                             c.A3 = 9;
                                          }
                                          else
                                          {
                                             c.A3 = 9;
                                             p.WriteU8(c.SP + 48, (byte)c.A3);
                                             goto L18;
                                          }
                                          // Otherwise, when the matched record's +66 has any bit
                                          // worth 64 or more, the first of ten halfword table
                                          // entries sharing a bit with it picks byte i of a byte
                                          // table as the hit byte. With no match, the hit byte
                                          // stays zero.
                                          c.S2 = p.ReadU16(c.FP + 66);
                                          c.V0 = c.S2 & 65472;
                                          if (c.V0 == 0)
                                          {
                                             c.S0 = 0;
                                             goto L18;
                                          }
                                          c.S0 = 0;
                                          c.A0 = 2149056512;
                                          c.A0 = c.A0 + 4460;
                                          c.V1 = c.S0 & 65535;
                                          while (true)
                                          {
                                             Interrupts.Poll(c, m);
                                             c.V0 = c.V1 << 1;
                                             c.V0 = c.V0 + c.A0;
                                             c.V0 = p.ReadU16(c.V0);
                                             c.V0 = c.S2 & c.V0;
                                             if (c.V0 != 0)
                                             {
                                                c.S0 = c.S0 + 1;
                                                goto L17;
                                             }
                                             c.S0 = c.S0 + 1;
                                             c.V0 = c.S0 & 65535;
                                             c.V0 = (uint)(c.V0 < 10 ? 1 : 0);
                                             if (c.V0 == 0) break;
                                             c.V1 = c.S0 & 65535;
                                          }
                                          c.V1 = c.S0 & 65535;
                                          c.V0 = c.S5 & 65535;
                                          goto L19;
                                          L17:
                                          c.At = 2149056512;
                                          c.At = c.At + c.V1;
                                          c.V1 = p.ReadU8(c.At + 4480);
                                          p.WriteU8(c.SP + 48, (byte)c.V1);
                                          goto L18;
                                       }
                                       c.V0 = p.ReadU8(c.S3 + 72);
                                       c.S5 = 0;
                                       c.V0 = c.V0 | 32;
                                       p.WriteU8(c.S3 + 72, (byte)c.V0);
                                       L18:
                                       c.V0 = c.S5 & 65535;
                                       L19:
                                       if (c.V0 == 0)
                                       {
                                          c.V0 = c.S5 & 32768;
                                          goto L26;
                                       }
                                       // With bit 32768, the target's +62 rises by the low 14 bits
                                       // of S5 and is capped by the halfword at +4 of its 40-byte
                                       // entry. Example: +62 = 90, S5 = 32768 + 20 and a cap of
                                       // 100 give 100.
                                       c.V0 = c.S5 & 32768;
                                       if (c.V0 == 0)
                                       {
                                          c.V0 = c.S5 & 16383;
                                       }
                                       else
                                       {
                                          c.V0 = c.S5 & 16383;
                                          c.V1 = p.ReadU16(c.S3 + 62);
                                          c.A0 = p.ReadU16(c.S3 + 58);
                                          c.V1 = c.V1 + c.V0;
                                          c.V0 = c.A0 << 2;
                                          c.V0 = c.V0 + c.A0;
                                          c.V0 = c.V0 << 3;
                                          p.WriteU16(c.S3 + 62, (ushort)c.V1);
                                          c.A0 = 2147745792;
                                          c.A0 = p.ReadU32(c.A0 - 14328);
                                          c.V1 = c.V1 << 16;
                                          c.V0 = c.V0 + c.A0;
                                          c.S2 = p.ReadU16(c.V0 + 4);
                                          c.V1 = (uint)((int)c.V1 >> 16);
                                          c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                                          if (c.V1 == 0) goto L21;
                                          p.WriteU16(c.S3 + 62, (ushort)c.S2);
                                          goto L21;
                                       }
                                       // Otherwise S5 loses its top two bits. When the target's
                                       // +52 has 16, the stored routine gets one of 1797, 1582 or
                                       // 1656, chosen by a global word and then by bit 128 of the
                                       // matched record's +106.
                                       c.V0 = p.ReadU32(c.S3 + 52);
                                       c.V0 = c.V0 & 16;
                                       if (c.V0 == 0)
                                       {
                                          c.S5 = c.S5 & 16383;
                                       }
                                       else
                                       {
                                          c.S5 = c.S5 & 16383;
                                          c.V0 = 2147745792;
                                          c.V0 = p.ReadU32(c.V0 - 13920);
                                          if (c.V0 == 0)
                                          {
                                             c.A0 = 1797;
                                          }
                                          else
                                          {
                                             c.A0 = 1797;
                                             c.V0 = 2147745792;
                                             c.V0 = p.ReadU32(c.V0 - 14372);
                                             goto L20;
                                          }
                                          c.V0 = p.ReadU16(c.FP + 106);
                                          c.V0 = c.V0 & 128;
                                          if (c.V0 == 0)
                                          {
                                             c.A0 = 1582;
                                          }
                                          else
                                          {
                                             c.A0 = 1582;
                                             c.V0 = 2147745792;
                                             c.V0 = p.ReadU32(c.V0 - 14372);
                                             goto L20;
                                          }
                                          c.V0 = 2147745792;
                                          c.V0 = p.ReadU32(c.V0 - 14372);
                                          c.A0 = 1656;
                                          L20:
                                          c.RA = 2149231604;
                                          Dispatcher.Call(c, m, c.V0);
                                       }
                                       // Unless the target's +62 is 32766, the low bits of its +72
                                       // byte record how S5 compared with +62 before the
                                       // subtraction: 3 when +62 < 2*S5, 2 when +62 < 4*S5, else
                                       // 1. Example: +62 = 30 and S5 = 10 set 2 and leave 20.
                                       c.V1 = (uint)(short)p.ReadU16(c.S3 + 62);
                                       c.V0 = 32766;
                                       if (c.V1 == c.V0)
                                       {
                                          c.A0 = c.S5 & 65535;
                                       }
                                       else
                                       {
                                          c.A0 = c.S5 & 65535;
                                          c.V0 = c.A0 << 1;
                                          c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                          if (c.V0 != 0)
                                          {
                                             c.V0 = p.ReadU8(c.S3 + 72);
                                             c.V0 = c.V0 | 3;
                                          }
                                          else
                                          {
                                             c.V0 = c.A0 << 2;
                                             c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                             if (c.V0 != 0)
                                             {
                                                c.V0 = p.ReadU8(c.S3 + 72);
                                                c.V0 = c.V0 | 2;
                                             }
                                             else
                                             {
                                                c.V0 = p.ReadU8(c.S3 + 72);
                                                c.V0 = c.V0 | 1;
                                             }
                                          }
                                          p.WriteU8(c.S3 + 72, (byte)c.V0);
                                          c.V0 = p.ReadU16(c.S3 + 62);
                                          c.V0 = c.V0 - c.S5;
                                          p.WriteU16(c.S3 + 62, (ushort)c.V0);
                                       }
                                       // When the matched record's +66 has 64 and the target's +60
                                       // has 16, another entity is spawned from this record with
                                       // A0 = 13.
                                       c.V0 = p.ReadU16(c.FP + 66);
                                       c.V0 = c.V0 & 64;
                                       if (c.V0 != 0)
                                       {
                                          c.V0 = p.ReadU16(c.S3 + 60);
                                          c.V0 = c.V0 & 16;
                                          if (c.V0 != 0)
                                          {
                                             c.A0 = 2148007936;
                                             c.A0 = c.A0 - 22184;
                                             c.A1 = c.A0 + 6016;
                                             c.RA = 2149231764;
                                             RNO1_AllocEntity(c, m);
                                             c.S1 = c.V0;
                                             if (c.S1 == 0)
                                             {
                                                c.A0 = 13;
                                             }
                                             else
                                             {
                                                c.A0 = 13;
                                                c.A1 = p.ReadU32(c.SP + 40);
                                                c.A2 = c.S1;
                                                c.RA = 2149231788;
                                                RNO1_CreateEntityFromEntity(c, m);
                                                // The new entity's +48 becomes 1 when this record's
                                                // signed +2 is less than the spawn x. Its +2, +6 and
                                                // +36 get the spawn point and 192.
                                                c.V0 = c.S6 << 16;
                                                c.V1 = (uint)(short)p.ReadU16(c.S7 - 60);
                                                c.V0 = (uint)((int)c.V0 >> 16);
                                                c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                if (c.V1 == 0)
                                                {
                                                   c.V0 = 1;
                                                }
                                                else
                                                {
                                                   c.V0 = 1;
                                                   p.WriteU16(c.S1 + 48, (ushort)c.V0);
                                                }
                                                p.WriteU16(c.S1 + 2, (ushort)c.S6);
                                                c.A3 = p.ReadU16(c.SP + 16);
                                                c.V0 = 192;
                                                p.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                p.WriteU16(c.S1 + 36, (ushort)c.V0);
                                             }
                                          }
                                       }
                                       // A target whose signed +62 is still above zero has its
                                       // ring walked. Members are linked through +96, and the walk
                                       // stops at a null link or on returning to the target.
                                       L21:
                                       c.V0 = (uint)(short)p.ReadU16(c.S3 + 62);
                                       if ((int)c.V0 <= 0)
                                       {
                                          c.S1 = c.S3;
                                       }
                                       else
                                       {
                                          c.S1 = c.S3;
                                          c.A1 = p.ReadU16(c.FP + 58);
                                          c.A2 = 4194304;
                                          c.V1 = c.S1 + c.A1;
                                          while (true)
                                          {
                                             Interrupts.Poll(c, m);
                                             c.A0 = p.ReadU8(c.FP + 73);
                                             // Each member's countdown byte for the matched
                                             // record's +58 index gets the matched record's +73.
                                             // Members at higher addresses than the target get one
                                             // more than that.
                                             c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                             if (c.V0 == 0)
                                             {
                                                p.WriteU8(c.V1 + 109, (byte)c.A0);
                                             }
                                             else
                                             {
                                                p.WriteU8(c.V1 + 109, (byte)c.A0);
                                                c.V0 = c.A0 + 1;
                                                p.WriteU8(c.V1 + 109, (byte)c.V0);
                                             }
                                             // +88 is copied from the matched record unless this
                                             // record's +52 has bit 4194304.
                                             c.V0 = p.ReadU32(c.S7 - 10);
                                             c.V0 = c.V0 & c.A2;
                                             if (c.V0 == 0)
                                             {
                                                c.V0 = p.ReadU16(c.FP + 88);
                                                p.WriteU16(c.S1 + 88, (ushort)c.V0);
                                             }
                                             // A zero +106 is refilled from +22, but only while
                                             // the low four bits of +52 are clear. +73 then gets
                                             // the hit byte and those four bits are set.
                                             c.V0 = p.ReadU16(c.S1 + 106);
                                             if (c.V0 == 0)
                                             {
                                                c.V0 = p.ReadU32(c.S1 + 52);
                                                c.V0 = c.V0 & 15;
                                                if (c.V0 == 0)
                                                {
                                                   c.V0 = p.ReadU16(c.S1 + 22);
                                                   p.WriteU16(c.S1 + 106, (ushort)c.V0);
                                                }
                                             }
                                             c.V0 = p.ReadU32(c.S1 + 52);
                                             c.A3 = p.ReadU8(c.SP + 48);
                                             c.V0 = c.V0 | 15;
                                             p.WriteU8(c.S1 + 73, (byte)c.A3);
                                             p.WriteU32(c.S1 + 52, c.V0);
                                             c.S1 = p.ReadU32(c.S1 + 96);
                                             // A null link ends the walk at L28. Returning to the
                                             // target goes to L29, after advancing S7 here just as
                                             // L28 would.
                                             if (c.S1 == 0) goto L28;
                                             if (c.S1 == c.S3) break;
                                             c.V1 = c.S1 + c.A1;
                                          }
                                          c.V1 = c.S1 + c.A1;
                                          c.S7 = c.S7 + 188;
                                          goto L29;
                                       }
                                    }
                                    // L22 is reached when +62 has dropped to zero or below, or
                                    // directly from the flags-8 case above.
                                    // RNO1_PreventEntityFromRespawning gets the target, and S6 now
                                    // holds the target's 40-byte entry address instead of x.
                                    L22:
                                    c.A0 = c.S3;
                                    c.RA = 2149232028;
                                    RNO1_PreventEntityFromRespawning(c, m);
                                    c.V0 = p.ReadU16(c.S3 + 58);
                                    c.A0 = 2147745792;
                                    c.A0 = p.ReadU32(c.A0 - 14328);
                                    c.V1 = c.V0 << 2;
                                    c.V1 = c.V1 + c.V0;
                                    c.V1 = c.V1 << 3;
                                    c.V0 = p.ReadU8(c.S3 + 72);
                                    c.V0 = c.V0 & 128;
                                    // Unless bit 128 of the target's +72 byte is set, a stored
                                    // routine gets the entry's +24 and +22 halfwords.
                                    if (c.V0 != 0)
                                    {
                                       c.S6 = c.V1 + c.A0;
                                    }
                                    else
                                    {
                                       c.S6 = c.V1 + c.A0;
                                       c.A0 = p.ReadU16(c.S6 + 24);
                                       c.A1 = p.ReadU16(c.S6 + 22);
                                       c.V0 = 2147745792;
                                       c.V0 = p.ReadU32(c.V0 - 14264);
                                       c.RA = 2149232100;
                                       Dispatcher.Call(c, m, c.V0);
                                       c.V0 = p.ReadU32(c.S3 + 52);
                                       c.V0 = c.V0 & 4096;
                                       if (c.V0 == 0)
                                       {
                                          c.V0 = 983040;
                                       }
                                       else
                                       {
                                          // With bit 4096 in +52, a global counter is raised by
                                          // one only while it is at most 999998 (983040 | 16958),
                                          // so it never passes 999999.
                                          c.V0 = 983040;
                                          c.A0 = 2148073472;
                                          c.A0 = c.A0 + 31732;
                                          c.V1 = p.ReadU32(c.A0);
                                          c.V0 = c.V0 | 16958;
                                          c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                          if (c.V0 != 0)
                                          {
                                             c.V0 = c.V1 + 1;
                                          }
                                          else
                                          {
                                             c.V0 = c.V1 + 1;
                                             p.WriteU32(c.A0, c.V0);
                                          }
                                       }
                                    }
                                    // The bits worth 1024 and 2048 in the target's +52, shifted
                                    // down by 10, pick a byte from a small table, and a stored
                                    // routine turns that byte into a threshold. An entity is
                                    // spawned only when rand & 255 falls below the threshold; for
                                    // example, 64 lets 64 of the 256 values through.
                                    c.V0 = p.ReadU16(c.S3 + 52);
                                    c.S0 = c.V0 & 3072;
                                    if (c.S0 == 0)
                                    {
                                       c.S1 = c.S3;
                                    }
                                    else
                                    {
                                       c.S1 = c.S3;
                                       c.RA = 2149232180;
                                       SoTN_main.rand(c, m);
                                       c.V1 = c.S0 >> 10;
                                       c.At = 2149056512;
                                       c.At = c.At + c.V1;
                                       c.A0 = p.ReadU8(c.At + 4440);
                                       c.V1 = 2147745792;
                                       c.V1 = p.ReadU32(c.V1 - 14216);
                                       c.S0 = c.V0 & 255;
                                       c.RA = 2149232216;
                                       Dispatcher.Call(c, m, c.V1);
                                       c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                                       if (c.S0 == 0)
                                       {
                                          c.S1 = c.S3;
                                       }
                                       else
                                       {
                                          c.S1 = c.S3;
                                          c.A0 = 2148007936;
                                          c.A0 = c.A0 - 22184;
                                          c.A1 = c.A0 + 6016;
                                          c.RA = 2149232244;
                                          RNO1_AllocEntity(c, m);
                                          c.S1 = c.V0;
                                          if (c.S1 == 0)
                                          {
                                             c.S5 = 0;
                                          }
                                          else
                                          {
                                             c.S5 = 0;
                                             // When SP+24 holds 5, rand & 4095 picks from a table
                                             // of halfword pairs. The walk skips pairs whose first
                                             // halfword is below the draw and takes the second
                                             // halfword of the first pair at or above it. Example:
                                             // pairs (100, a) and (4095, b) with a draw of 150
                                             // give b.
                                             c.V1 = p.ReadU16(c.SP + 24);
                                             c.V0 = 5;
                                             if (c.V1 == c.V0)
                                             {
                                                c.S0 = 2149056512;
                                                c.S0 = c.S0 + 4556;
                                                c.RA = 2149232288;
                                                SoTN_main.rand(c, m);
                                                c.V1 = c.V0 & 4095;
                                                while (true)
                                                {
                                                   Interrupts.Poll(c, m);
                                                   c.V0 = p.ReadU16(c.S0);
                                                   c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                   if (c.V0 == 0)
                                                   {
                                                      c.S0 = c.S0 + 2;
                                                      break;
                                                   }
                                                   c.S0 = c.S0 + 2;
                                                   c.S0 = c.S0 + 2;
                                                }
                                             }
                                             else
                                             {
                                                // Otherwise the stored routine gets the entry, and
                                                // its result chooses S2. With 64 set, S2 is the
                                                // entry's +26 (371 becomes 362 while a global word
                                                // is zero) and S5 is reloaded from the +58 table.
                                                // With 32 set, S2 is the entry's +28. Otherwise the
                                                // result indexes another halfword table.
                                                c.V0 = 2147745792;
                                                c.V0 = p.ReadU32(c.V0 - 14212);
                                                c.A0 = c.S6;
                                                c.RA = 2149232340;
                                                Dispatcher.Call(c, m, c.V0);
                                                c.V1 = c.V0;
                                                c.V0 = c.V1 & 64;
                                                if (c.V0 == 0)
                                                {
                                                   c.S2 = c.V1;
                                                }
                                                else
                                                {
                                                   c.S2 = c.V1;
                                                   c.S2 = p.ReadU16(c.S6 + 26);
                                                   c.V0 = 371;
                                                   c.V1 = c.S2 & 65535;
                                                   if (c.V1 == c.V0)
                                                   {
                                                      c.V0 = 2147745792;
                                                      c.V0 = p.ReadU32(c.V0 - 16928);
                                                      if (c.V0 == 0)
                                                      {
                                                         c.S2 = 362;
                                                         goto L24;
                                                      }
                                                   }
                                                   c.V0 = p.ReadU16(c.S3 + 58);
                                                   c.V0 = c.V0 << 1;
                                                   c.At = 2149056512;
                                                   c.At = c.At + c.V0;
                                                   c.S5 = p.ReadU16(c.At + 3640);
                                                   c.V0 = c.S2 & 65535;
                                                   goto L25;
                                                }
                                                c.V0 = c.V1 & 32;
                                                if (c.V0 == 0)
                                                {
                                                   c.V0 = c.S2 & 65535;
                                                   goto L23;
                                                }
                                                c.V0 = c.S2 & 65535;
                                                c.S2 = p.ReadU16(c.S6 + 28);
                                                c.V0 = c.S2 & 65535;
                                                goto L25;
                                             }
                                             c.S2 = p.ReadU16(c.S0);
                                             c.V0 = c.S2 & 65535;
                                             goto L25;
                                             L23:
                                             c.V0 = c.V0 << 1;
                                             c.At = 2149056512;
                                             c.At = c.At + c.V0;
                                             c.S2 = p.ReadU16(c.At + 4492);
                                             L24:
                                             c.V0 = c.S2 & 65535;
                                             // An S2 below 128 spawns with A0 = 3; 128 or more
                                             // spawns with A0 = 10 and S2 reduced by 128, so 130
                                             // gives A0 = 10 and 2. The new entity's +148 gets S5,
                                             // +48 gets S2 and +12 a fixed word.
                                             L25:
                                             c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
                                             if (c.V0 != 0)
                                             {
                                                c.A0 = 3;
                                             }
                                             else
                                             {
                                                c.A0 = 3;
                                                c.S2 = c.S2 - 128;
                                                c.A0 = 10;
                                             }
                                             c.A1 = p.ReadU32(c.SP + 40);
                                             c.A2 = c.S1;
                                             c.RA = 2149232528;
                                             RNO1_CreateEntityFromEntity(c, m);
                                             c.V1 = 4294705152;
                                             c.V1 = c.V1 | 32768;
                                             c.V0 = c.S5 & 65535;
                                             p.WriteU32(c.S1 + 148, c.V0);
                                             p.WriteU16(c.S1 + 48, (ushort)c.S2);
                                             p.WriteU32(c.S1 + 12, c.V1);
                                          }
                                          c.S1 = c.S3;
                                       }
                                    }
                                    // Every ring member of the target gets the bits in A1 set and
                                    // the one bit A0 lacks cleared in its +52. Its +106 is
                                    // refilled from +22 when zero, its +73 gets the hit byte and
                                    // the low four bits of +52 are set.
                                    c.A1 = 1048576;
                                    c.A1 = c.A1 | 49408;
                                    c.A0 = 3758030848;
                                    c.A0 = c.A0 | 65535;
                                    do
                                    {
                                       Interrupts.Poll(c, m);
                                       c.V0 = p.ReadU32(c.S1 + 52);
                                       c.V1 = p.ReadU16(c.S1 + 106);
                                       c.V0 = c.V0 | c.A1;
                                       c.V0 = c.V0 & c.A0;
                                       if (c.V1 != 0)
                                       {
                                          p.WriteU32(c.S1 + 52, c.V0);
                                       }
                                       else
                                       {
                                          p.WriteU32(c.S1 + 52, c.V0);
                                          c.V0 = p.ReadU16(c.S1 + 22);
                                          p.WriteU16(c.S1 + 106, (ushort)c.V0);
                                       }
                                       c.V0 = p.ReadU32(c.S1 + 52);
                                       c.A3 = p.ReadU8(c.SP + 48);
                                       c.V0 = c.V0 | 15;
                                       p.WriteU8(c.S1 + 73, (byte)c.A3);
                                       p.WriteU32(c.S1 + 52, c.V0);
                                       c.S1 = p.ReadU32(c.S1 + 96);
                                       // The walk ends at a null link (L28) or back at the target,
                                       // where S7 is advanced before L29.
                                       if (c.S1 == 0) goto L28;
                                    } while (c.S1 != c.S3);
                                    c.S7 = c.S7 + 188;
                                    goto L29;
                                    // L26 handles the case where S5 is zero. The target's +72 byte
                                    // gains 16 only when its low four bits are all clear. With bit
                                    // 16 in +52 and a nonzero matched +64, the stored routine gets
                                    // 1553.
                                    L26:
                                    c.V1 = p.ReadU8(c.S3 + 72);
                                    c.V0 = c.V1 & 15;
                                    if (c.V0 != 0)
                                    {
                                       c.V0 = c.V1 | 16;
                                    }
                                    else
                                    {
                                       c.V0 = c.V1 | 16;
                                       p.WriteU8(c.S3 + 72, (byte)c.V0);
                                    }
                                    c.V0 = p.ReadU32(c.S3 + 52);
                                    c.V0 = c.V0 & 16;
                                    if (c.V0 == 0)
                                    {
                                       c.S1 = c.S3;
                                    }
                                    else
                                    {
                                       c.S1 = c.S3;
                                       c.V0 = (uint)(short)p.ReadU16(c.FP + 64);
                                       if (c.V0 != 0)
                                       {
                                          c.V0 = 2147745792;
                                          c.V0 = p.ReadU32(c.V0 - 14372);
                                          c.A0 = 1553;
                                          c.RA = 2149232740;
                                          Dispatcher.Call(c, m, c.V0);
                                       }
                                    }
                                    // This ring walk only sets countdown bytes. When this record's
                                    // +62 is 32767, members whose +62 isn't also 32767 are
                                    // skipped.
                                    c.A1 = p.ReadU16(c.FP + 58);
                                    do
                                    {
                                       Interrupts.Poll(c, m);
                                       c.V1 = (uint)(short)p.ReadU16(c.S7);
                                       c.A3 = 32767;
                                       if (c.V1 == c.A3)
                                       {
                                          c.V0 = (uint)(short)p.ReadU16(c.S1 + 62);
                                          if (c.V0 != c.V1)
                                          {
                                             goto L27;
                                          }
                                       }
                                       c.V1 = c.S1 + c.A1;
                                       c.A0 = p.ReadU8(c.FP + 73);
                                       c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                       if (c.V0 == 0)
                                       {
                                          p.WriteU8(c.V1 + 109, (byte)c.A0);
                                       }
                                       else
                                       {
                                          p.WriteU8(c.V1 + 109, (byte)c.A0);
                                          c.V0 = c.A0 + 1;
                                          p.WriteU8(c.V1 + 109, (byte)c.V0);
                                       }
                                       L27:
                                       c.S1 = p.ReadU32(c.S1 + 96);
                                    } while (c.S1 != 0 && c.S1 != c.S3);
                                 }
                              }
                           }
                        }
                     }
                  }
                  // S7 has to move in step with the cursor, so every exit of a record's pass
                  // advances it by one record before L29.
                  L28:
                  c.S7 = c.S7 + 188;
                  L29:
                  c.A3 = p.ReadU32(c.SP + 40);
                  c.V0 = 2148007936;
                  c.V0 = c.V0 - 16168;
                  c.A3 = c.A3 + 188;
                  c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                  // The loop ends once the cursor reaches the end of the 128-record array; the
                  // final cursor value is written back to SP+40.
                  if (c.V0 == 0) break;
                  p.WriteU32(c.SP + 40, c.A3);
               }
               p.WriteU32(c.SP + 40, c.A3);
            }
            // The final pass walks the same node list from the same start node. Each node whose
            // +50 isn't 8 takes its step k from +19 and writes four corner byte pairs from two
            // byte tables. Each corner pair gets the table byte or the byte plus 32.
            c.V0 = 2148073472;
            c.V0 = p.ReadU32(c.V0 + 29688);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0)
            {
               c.A1 = 8;
            }
            else
            {
               c.A1 = 8;
               do
               {
                  Interrupts.Poll(c, m);
                  c.V0 = p.ReadU16(c.S0 + 50);
                  if (c.V0 != c.A1)
                  {
                     // The step count passes through the SP+48 byte, reusing the hit-byte slot now
                     // that the record loop is over.
                     c.A3 = p.ReadU8(c.S0 + 19);
                     p.WriteU8(c.SP + 48, (byte)c.A3);
                     c.A0 = p.ReadU8(c.SP + 48);
                     c.At = 2149056512;
                     c.At = c.At + c.A0;
                     c.V0 = p.ReadU8(c.At + 4444);
                     c.V1 = c.V0 + 32;
                     p.WriteU8(c.S0 + 36, (byte)c.V0);
                     p.WriteU8(c.S0 + 12, (byte)c.V0);
                     p.WriteU8(c.S0 + 48, (byte)c.V1);
                     p.WriteU8(c.S0 + 24, (byte)c.V1);
                     c.At = 2149056512;
                     c.At = c.At + c.A0;
                     c.V0 = p.ReadU8(c.At + 4452);
                     c.A3 = c.A3 + 1;
                     p.WriteU8(c.SP + 48, (byte)c.A3);
                     c.V1 = c.V0 + 32;
                     p.WriteU8(c.S0 + 25, (byte)c.V0);
                     p.WriteU8(c.S0 + 13, (byte)c.V0);
                     p.WriteU8(c.S0 + 49, (byte)c.V1);
                     p.WriteU8(c.S0 + 37, (byte)c.V1);
                     c.V0 = p.ReadU8(c.SP + 48);
                     // Steps 0..6 are stored back; after step 6 the count reaches 7 and the node
                     // returns to state 8. A node claimed in this call is therefore advanced in
                     // seven passes before it is free again.
                     c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
                     if (c.V0 == 0)
                     {
                        p.WriteU16(c.S0 + 50, (ushort)c.A1);
                     }
                     else
                     {
                        c.A3 = p.ReadU8(c.SP + 48);
                        p.WriteU8(c.S0 + 19, (byte)c.A3);
                     }
                  }
                  // The link in the node's first word is followed until it is zero.
                  c.S0 = p.ReadU32(c.S0);
               } while (c.S0 != 0);
            }
            // The epilogue restores every register the prologue saved and releases the 96-byte
            // frame.
            c.RA = p.ReadU32(c.SP + 92);
            c.FP = p.ReadU32(c.SP + 88);
            c.S7 = p.ReadU32(c.SP + 84);
            c.S6 = p.ReadU32(c.SP + 80);
            c.S5 = p.ReadU32(c.SP + 76);
            c.S4 = p.ReadU32(c.SP + 72);
            c.S3 = p.ReadU32(c.SP + 68);
            c.S2 = p.ReadU32(c.SP + 64);
            c.S1 = p.ReadU32(c.SP + 60);
            c.S0 = p.ReadU32(c.SP + 56);
            c.SP = c.SP + 96;
        }
    }
}
