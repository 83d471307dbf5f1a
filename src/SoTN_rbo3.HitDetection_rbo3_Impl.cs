/*
 * Runs one pass of hit testing between two fixed arrays of 188-byte records. The first loop goes
 * over 48 records at 2147942400+13272 and fills a table at 528482304: one flags word per record,
 * plus a 16-byte box for records whose +60 halfword is nonzero with bit 128 clear and whose centre
 * lies inside fixed windows. The second loop goes over 128 records at 2147942400+25304. It ticks
 * down each record's eleven countdown bytes, builds the record's own box, and tests it against the
 * other array's tables. On a hit it writes result codes, raises or lowers the receiver's halfword
 * at +62, spawns records and reloads countdowns along the chain linked through +96. A final walk
 * over a list of 52-byte nodes advances a seven-step counter on each node not in state 8. The
 * first loop must run before the second, which reads only the tables and the stack slots it fills.
 */
namespace Recompiled
{
public static partial class SoTN_rbo3 {
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public static void HitDetection_rbo3_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    // Memory helpers
    var ps = (ZalriVel.Runtime.Memory.PSMemory)m;



    // Reserves a 96-byte frame. Callee-saved registers go at +56..+92 and are restored before
    // return. The lower slots are scratch: +16 holds the y centre as a halfword; +24 is a halfword
    // temporary that later keeps the partner's code; +32 is the x extent minus one; +40 is the
    // address of the current record in both loops; +48 is the one-byte result code of the current
    // record.
    c.SP = c.SP - 96;
    // A2 walks the flags-word table at 528482304, one 4-byte word per record. S4 walks the box
    // table right after it at +192, 16 bytes per record. 48 records × 4 bytes = 192, so the two
    // tables sit back to back, and the second loop indexes both in step with the record array.
    c.A2 = 528482304;
    ps.WriteU32(c.SP + 72, c.S4);
    c.S4 = 528482304;
    c.S4 = c.S4 | 192;
    // First record of the 48-record array. The loop ends when the pointer reaches
    // 2147942400+22296, and (22296-13272)/188 = 48.
    c.A3 = 2147942400;
    c.A3 = c.A3 + 13272;
    c.V0 = 1;
    ps.WriteU32(c.SP + 92, c.RA);
    ps.WriteU32(c.SP + 88, c.FP);
    ps.WriteU32(c.SP + 84, c.S7);
    ps.WriteU32(c.SP + 80, c.S6);
    ps.WriteU32(c.SP + 76, c.S5);
    ps.WriteU32(c.SP + 68, c.S3);
    ps.WriteU32(c.SP + 64, c.S2);
    ps.WriteU32(c.SP + 60, c.S1);
    ps.WriteU32(c.SP + 56, c.S0);
    if (c.V0 == 0) {
      ps.WriteU32(c.SP + 40, c.A3);
    }
    else {
      ps.WriteU32(c.SP + 40, c.A3);
      // A1 sits at record+71. So A1-11 is +60, A1-69 is +2, A1-51 is +20, A1-55 is +16, A1-65 is
      // +6, A1-53 is +18, A1-1 is +70 and A1 itself is +71.
      c.A1 = c.A3 + 71;
      while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // The halfword at +60 is copied as is into the flags table, so later mask tests see the
        // same bits. A zero word gets no box. A word with bit 128 set keeps that bit in the table
        // but also gets no box, only the 16-byte skip.
        c.V0 = ps.ReadU16(c.A1 - 11);
        if (c.V0 == 0) {
          // Branch delay slot
          ps.WriteU32(c.A2, c.V0);
        }
        else {
          // Branch delay slot
          ps.WriteU32(c.A2, c.V0);
          c.V0 = c.V0 & 128;
          if (c.V0 == 0) {
            // X centre: start from the signed halfword at +2, then subtract the signed halfword at
            // +16 when the halfword at +20 is nonzero, or add it otherwise. Example: +2 = 100 and
            // +16 = 8 give 92 with +20 set and 108 with it clear. The second loop derives its own
            // x the same way.
            c.V1 = (uint)(short)ps.ReadU16(c.A1 - 69);
            ps.WriteU32(c.S4, c.V1);
            c.V0 = ps.ReadU16(c.A1 - 51);
            if (c.V0 != 0) {
              c.V0 = (uint)(short)ps.ReadU16(c.A1 - 55);
              c.V0 = c.V1 - c.V0;
            }
            else {
              c.V0 = (uint)(short)ps.ReadU16(c.A1 - 55);
              c.V0 = c.V0 + c.V1;
            }
            ps.WriteU32(c.S4, c.V0);
            c.A0 = (uint)(short)ps.ReadU16(c.A1 - 65);
            c.V1 = (uint)(short)ps.ReadU16(c.A1 - 53);
            c.V0 = ps.ReadU32(c.S4);
            // Adding 32 and comparing unsigned against 321 accepts x from -32 to 288 in one test.
            // -32 becomes 0 and 288 becomes 320, while anything below -32 wraps to a huge unsigned
            // value and fails.
            c.V0 = c.V0 + 32;
            c.V0 = (uint)(c.V0 < 321 ? 1 : 0);
            if (c.V0 == 0) {
              c.S3 = c.A0 + c.V1;
            }
            else {
              c.S3 = c.A0 + c.V1;
              // Same test for y = +6 plus +18. y+32 below 289 accepts -32 to 256.
              c.V0 = c.S3 + 32;
              c.V0 = (uint)(c.V0 < 289 ? 1 : 0);
              if (c.V0 != 0) {
                // The bytes at +70 and +71 act as the x and y extents. A record with either extent
                // zero, or outside either window, has its flags word overwritten with zero, so no
                // mask can ever match it.
                c.V1 = ps.ReadU8(c.A1 - 1);
                if (c.V1 != 0) {
                  c.V0 = ps.ReadU8(c.A1);
                  if (c.V0 != 0) {
                    goto L_L3a1dad8;
                  }
                }
              }
            }
            // Branch delay slot
            ps.WriteU32(c.A2, 0);
            // A rejected record's box slot is skipped by the +16 at the shared tail, which keeps
            // every entry at 192 + 16 × index.
            goto L_L3a1dd00;
            // Accepted box layout, each field a 32-bit word: S4+0 x centre, +4 x extent (byte
            // +70), +8 y centre, +12 y extent (byte +71). The second loop reads halfwords at the
            // centre offsets and full words at the extent offsets.
            L_L3a1dad8:
            c.S4 = c.S4 + 4;
            ps.WriteU32(c.S4, c.V1);
            c.S4 = c.S4 + 4;
            // Branch delay slot
            ps.WriteU32(c.S4, c.S3);
            c.V0 = ps.ReadU8(c.A1);
            c.S4 = c.S4 + 4;
            // Branch delay slot
            ps.WriteU32(c.S4, c.V0);
            c.S4 = c.S4 + 4;
            // These four 4-byte advances replace the +16 at the tail, so both paths leave S4 on
            // the next entry.
            goto L_L3a1dd04;
          }
        }
        L_L3a1dd00:
        // Branch delay slot
        c.S4 = c.S4 + 16;
        L_L3a1dd04:
        c.A2 = c.A2 + 4;
        // A1 and the record pointer both step by the 188-byte record size. The pointer is reloaded
        // from SP+40 and stored back there, so that slot carries the current record from one
        // iteration to the next.
        c.A1 = c.A1 + 188;
        c.A3 = ps.ReadU32(c.SP + 40);
        c.V0 = 2147942400;
        c.V0 = c.V0 + 22296;
        c.A3 = c.A3 + 188;
        c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
        if (c.V0 == 0) {
          break;
        }
        ps.WriteU32(c.SP + 40, c.A3);
      }
      // Branch delay slot
      ps.WriteU32(c.SP + 40, c.A3);
    }
    // Second array: 128 records of 188 bytes, from 2147942400+25304 up to 2148007936-16168. The
    // count is (65536-16168-25304)/188 = 128. Each record is tested against the tables built by
    // the first loop.
    c.A3 = 2147942400;
    c.A3 = c.A3 + 25304;
    c.V0 = 1;
    if (c.V0 == 0) {
      ps.WriteU32(c.SP + 40, c.A3);
    }
    else {
      ps.WriteU32(c.SP + 40, c.A3);
      // S7 points at record+62 and advances by 188 along with the record. So S7-2 is +60, S7+8 and
      // S7+9 are +70 and +71, S7-10 is +52, S7-60 is +2, S7-56 is +6, S7+2 is +64, S7+6 is +68,
      // S7+10 is +72 and S7+30 is +92.
      c.S7 = c.A3 + 62;
      while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // S5 is the record's +60 halfword; zero skips the record. Its bits later choose the
        // partner mask (bits 1-5), enable the test against the first array's record 0 (bit 0), and
        // pick codes written on a hit (bits 3 and 5). S5 is overwritten after the hit handling
        // starts.
        c.S5 = ps.ReadU16(c.S7 - 2);
        if (c.S5 != 0) {
          c.V0 = ps.ReadU8(c.S7 + 8);
          if (c.V0 != 0) {
            c.V0 = ps.ReadU8(c.S7 + 9);
            if (c.V0 != 0) {
              // Bit 256 of the word at +52 excludes the record for this pass, including the
              // countdown ticks below. A zero extent byte at +70 or +71 excludes it too.
              c.V0 = ps.ReadU32(c.S7 - 10);
              c.V0 = c.V0 & 256;
              if (c.V0 != 0) {
                // Branch delay slot
                c.S0 = 0;
              }
              else {
                // Branch delay slot
                c.S0 = 0;
                // Eleven countdown bytes at record+109..+119 are each lowered by one per pass and
                // stay at zero. A partner is tested only while the byte indexed by the partner's
                // +58 halfword is zero; the byte is reloaded after a hit. Example: a byte reloaded
                // to 3 blocks that partner in the next two passes and allows it in the third,
                // because the decrement comes before the test.
                do {
                  ZalriVel.Runtime.Interrupts.Poll(c, m);
                  c.A3 = ps.ReadU32(c.SP + 40);
                  c.V0 = c.S0 & 65535;
                  c.V1 = c.A3 + c.V0;
                  c.V0 = ps.ReadU8(c.V1 + 109);
                  if (c.V0 == 0) {
                    // Branch delay slot
                    c.S0 = c.S0 + 1;
                  }
                  else {
                    // Branch delay slot
                    c.S0 = c.S0 + 1;
                    c.V0 = ps.ReadU8(c.V1 + 109);
                    c.V0 = c.V0 - 1;
                    ps.WriteU8(c.V1 + 109, (byte)c.V0);
                  }
                  c.V0 = c.S0 & 65535;
                  c.V0 = (uint)(c.V0 < 11 ? 1 : 0);
                } while (c.V0 != 0);
                // Same x derivation as in the first loop, from +2, +16 and the flag at +20, here
                // kept in S6 as a 16-bit value.
                c.V0 = ps.ReadU16(c.S7 - 42);
                c.S6 = ps.ReadU16(c.S7 - 60);
                if (c.V0 == 0) {
                  goto L_L3a1de08;
                }
                c.V0 = ps.ReadU16(c.S7 - 46);
                c.V0 = c.S6 - c.V0;
                goto L_L3a1de0c;
                L_L3a1de04:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Entered from the scan for a matching partner whose flags word has bit 128. It
                // stores 255 as the result and the partner's code, U16(+106) & 127, at the
                // record's +68. Then it joins the post-hit handling, with FP still on that
                // partner.
                c.V0 = ps.ReadU16(c.FP + 106);
                ps.WriteU8(c.SP + 48, (byte)c.A3);
                c.V0 = c.V0 & 127;
                ps.WriteU16(c.S7 + 6, (ushort)c.V0);
                goto L_L3a1e014;
                L_L3a1de08:
                c.V0 = ps.ReadU16(c.S7 - 46);
                c.V0 = c.S6 + c.V0;
                L_L3a1de0c:
                c.S6 = c.V0;
                // Window test on the low 16 bits. x+31 below 319 keeps x from -31 to 287; y+31
                // below 287, a few lines down, keeps y from -31 to 255. A record outside either
                // window skips all tests this pass, though its countdowns have already ticked.
                c.V0 = c.S6 + 31;
                c.V0 = c.V0 & 65535;
                // y is +6 plus +18. It is kept as a halfword at SP+16 for the box tests and for
                // placing spawned records.
                c.A0 = ps.ReadU16(c.S7 - 56);
                c.V1 = ps.ReadU16(c.S7 - 44);
                c.V0 = (uint)(c.V0 < 319 ? 1 : 0);
                c.A0 = c.A0 + c.V1;
                if (c.V0 == 0) {
                  // Branch delay slot
                  ps.WriteU16(c.SP + 16, (ushort)c.A0);
                  goto L_L3a1e394;
                }
                // Branch delay slot
                ps.WriteU16(c.SP + 16, (ushort)c.A0);
                c.V0 = c.A0 + 31;
                c.V0 = c.V0 & 65535;
                c.V0 = (uint)(c.V0 < 287 ? 1 : 0);
                if (c.V0 == 0) {
                  // Branch delay slot
                  c.S2 = c.S5 & 62;
                  goto L_L3a1e394;
                }
                // Branch delay slot
                c.S2 = c.S5 & 62;
                // The result code starts at zero. The extents used in the test are this record's
                // +70 and +71 bytes minus one. As a result, two boxes whose centre distance equals
                // the sum of the raw extents do not count as overlapping.
                ps.WriteU8(c.SP + 48, (byte)0);
                c.V0 = ps.ReadU8(c.S7 + 9);
                c.V1 = ps.ReadU8(c.S7 + 8);
                c.S3 = c.V0 - 1;
                c.V1 = c.V1 - 1;
                // An empty mask (bits 1-5 of +60 all clear) skips the scan. Only the separate test
                // against record 0, driven by bit 0, can then produce a hit.
                if (c.S2 == 0) {
                  // Branch delay slot
                  ps.WriteU32(c.SP + 32, c.V1);
                }
                else {
                  // Branch delay slot
                  ps.WriteU32(c.SP + 32, c.V1);
                  // The scan starts at the second entry of each table: A2 at flags word 1, S4 at
                  // box entry 1 (192+16 = 208) and FP at record 1 (13272+188 = 13460). It runs
                  // while FP stays below 2147942400+22296, so it covers 47 partners. Record 0 is
                  // handled separately after the loop.
                  c.A2 = 528482304;
                  c.A2 = c.A2 | 4;
                  c.S4 = 528482304;
                  c.FP = 2147942400;
                  c.FP = c.FP + 13460;
                  c.V0 = 1;
                  if (c.V0 == 0) {
                    c.S4 = c.S4 | 208;
                  }
                  else {
                    c.S4 = c.S4 | 208;
                    // S1 is partner+72. So S1-14 is the partner's +58 (the countdown index), S1-20
                    // its +52, S1+34 its +106 and S1+112 its +184.
                    c.S1 = c.FP + 72;
                    while (true) {
                      ZalriVel.Runtime.Interrupts.Poll(c, m);
                      c.V1 = ps.ReadU32(c.A2);
                      c.V0 = c.S2 & 65535;
                      // Only partners whose flags word shares a bit with the mask are looked at.
                      // Any other partner, and any partner whose countdown byte is still nonzero,
                      // just moves A2 and S4 on by one entry.
                      c.V0 = c.V0 & c.V1;
                      if (c.V0 != 0) {
                        c.V0 = ps.ReadU16(c.S1 - 14);
                        c.A3 = ps.ReadU32(c.SP + 40);
                        c.V0 = c.A3 + c.V0;
                        c.V0 = ps.ReadU8(c.V0 + 109);
                        if (c.V0 != 0) {
                          // Branch delay slot
                          c.V0 = c.V1 & 128;
                        }
                        else {
                          // Branch delay slot
                          c.V0 = c.V1 & 128;
                          // A partner with bit 128 in its flags word was given no box. It counts
                          // as a hit without any overlap test, as long as its countdown byte is
                          // zero.
                          if (c.V0 != 0) {
                            c.A3 = 255;
                            goto L_L3a1de04;
                          }
                          // Branch delay slot
                          c.A3 = 255;
                          // Overlap test on x. Let r = partner extent + own extent - 1 and d =
                          // partner x - own x + r, cut to 16 bits through SP+24. The boxes overlap
                          // when d ≤ 2r, which is -r ≤ dx ≤ r. Example: partner x 100, extent 8,
                          // own x 90, own extent-1 of 4: r = 12, d = 22 ≤ 24, a hit. Own x 70
                          // gives d = 42, a miss. Own x 120 gives d = -8, read as 65528, also a
                          // miss.
                          c.V0 = ps.ReadU16(c.S4);
                          c.S4 = c.S4 + 4;
                          c.V1 = ps.ReadU32(c.S4);
                          c.A3 = ps.ReadU32(c.SP + 32);
                          c.V1 = c.A3 + c.V1;
                          c.V0 = c.V0 - c.S6;
                          c.V0 = c.V0 + c.V1;
                          ps.WriteU16(c.SP + 24, (ushort)c.V0);
                          c.V0 = ps.ReadU16(c.SP + 24);
                          c.V1 = c.V1 << 1;
                          c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                          if (c.V0 != 0) {
                            // Branch delay slot
                            c.S4 = c.S4 + 4;
                          }
                          else {
                            // Branch delay slot
                            c.S4 = c.S4 + 4;
                            // The y test has the same form, using the partner's y centre and y
                            // extent, the own y from SP+16 and the own y extent minus one in S3.
                            c.V0 = ps.ReadU16(c.S4);
                            c.S4 = c.S4 + 4;
                            c.V1 = ps.ReadU32(c.S4);
                            c.A3 = ps.ReadU16(c.SP + 16);
                            c.V1 = c.S3 + c.V1;
                            c.V0 = c.V0 - c.A3;
                            c.V0 = c.V0 + c.V1;
                            ps.WriteU16(c.SP + 24, (ushort)c.V0);
                            c.V0 = ps.ReadU16(c.SP + 24);
                            c.V1 = c.V1 << 1;
                            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                            if (c.V0 != 0) {
                              // Branch delay slot
                              c.S4 = c.S4 + 4;
                            }
                            else {
                              // Branch delay slot
                              c.S4 = c.S4 + 4;
                              // On overlap, the partner's code is U16(+106) & 127. If both the
                              // partner's +52 and the record's +52 have bit 1048576, only the code
                              // and result 255 are stored on the record, and the partner is left
                              // untouched.
                              c.A0 = ps.ReadU16(c.S1 + 34);
                              c.V0 = ps.ReadU32(c.S1 - 20);
                              c.V1 = ps.ReadU32(c.S7 - 10);
                              c.V0 = c.V0 & c.V1;
                              c.V1 = 1048576;
                              c.V0 = c.V0 & c.V1;
                              if (c.V0 != 0) {
                                // Branch delay slot
                                c.S0 = c.A0 & 127;
                              }
                              else {
                                // Branch delay slot
                                c.S0 = c.A0 & 127;
                                // Otherwise the partner receives the current record's address at
                                // its +184, and a byte at its +72: 3 when bit 3 of the record's
                                // +60 is set, else 1.
                                c.A3 = ps.ReadU32(c.SP + 40);
                                c.V0 = c.S5 & 8;
                                if (c.V0 == 0) {
                                  // Branch delay slot
                                  ps.WriteU32(c.S1 + 112, c.A3);
                                }
                                else {
                                  // Branch delay slot
                                  ps.WriteU32(c.S1 + 112, c.A3);
                                  c.A3 = 3;
                                  ps.WriteU8(c.S1, (byte)c.A3);
                                  goto L_L3a1dfc4;
                                }
                                c.V0 = 1;
                                ps.WriteU8(c.S1, (byte)c.V0);
                                L_L3a1dfc4:
                                c.V0 = c.S0 & 65535;
                                c.A3 = 3;
                                if (c.V0 != c.A3) {
                                  c.V1 = c.S0 & 65535;
                                }
                                else {
                                  c.V1 = c.S0 & 65535;
                                  c.V0 = ps.ReadU32(c.S7 - 10);
                                  c.V0 = c.V0 & 32768;
                                  if (c.V0 == 0) {
                                    c.V0 = 4;
                                    goto L_L3a1dfec;
                                  }
                                  c.V0 = 4;
                                  c.V0 = 2147745792;
                                  c.V0 = ps.ReadU32(c.V0 - 14372);
                                  c.A0 = 1553;
                                  // RA is loaded with the return address the called routine
                                  // receives. Every call in this method follows this pattern.
                                  c.RA = 2149136776;
                                  ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                  c.V0 = 2;
                                  ps.WriteU8(c.S1, (byte)c.V0);
                                  c.V1 = c.S0 & 65535;
                                }
                                c.V0 = 4;
                                L_L3a1dfec:
                                if (c.V1 != c.V0) {
                                  c.A3 = 255;
                                  goto L_L3a1e00c;
                                }
                                c.A3 = 255;
                                c.V0 = ps.ReadU32(c.S7 - 10);
                                c.V0 = c.V0 & 16384;
                                if (c.V0 == 0) {
                                  goto L_L3a1e00c;
                                }
                                c.V0 = 2147745792;
                                c.V0 = ps.ReadU32(c.V0 - 14372);
                                c.A0 = 1553;
                                c.RA = 2149136840;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                c.V0 = 2;
                                ps.WriteU8(c.S1, (byte)c.V0);
                              }
                              c.A3 = 255;
                              L_L3a1e00c:
                              ps.WriteU16(c.S7 + 6, (ushort)c.S0);
                              ps.WriteU8(c.SP + 48, (byte)c.A3);
                              goto L_L3a1e014;
                            }
                            // A y miss has already moved S4 onto the next entry, so only A2
                            // advances here.
                            c.A2 = c.A2 + 4;
                            goto L_L3a1e144;
                          }
                          // An x miss leaves S4 8 bytes into the entry, hence the extra +8.
                          c.A2 = c.A2 + 4;
                          c.S4 = c.S4 + 8;
                          goto L_L3a1e144;
                        }
                      }
                      c.A2 = c.A2 + 4;
                      c.S4 = c.S4 + 16;
                      L_L3a1e144:
                      // Branch delay slot
                      c.FP = c.FP + 188;
                      // Partner bound 2147942400+22296, the same end as the first loop.
                      c.V0 = 2147942400;
                      c.V0 = c.V0 + 22296;
                      c.V0 = (uint)(c.FP < c.V0 ? 1 : 0);
                      if (c.V0 == 0) {
                        break;
                      }
                      c.S1 = c.S1 + 188;
                    }
                    c.S1 = c.S1 + 188;
                  }
                }
                L_L3a1e014:
                // Branch delay slot
                c.V0 = c.S5 & 1;
                if (c.V0 != 0) {
                  c.V0 = ps.ReadU8(c.SP + 48);
                  if (c.V0 != 0) {
                    // Branch delay slot
                    c.A2 = 528482304;
                    goto L_L3a1e0f0;
                  }
                  // Branch delay slot
                  c.A2 = 528482304;
                  c.FP = 2147942400;
                  c.FP = c.FP + 13272;
                  c.V0 = 2147942400;
                  c.V0 = ps.ReadU16(c.V0 + 13330);
                  c.A3 = ps.ReadU32(c.SP + 40);
                  c.S4 = 528482304;
                  c.V0 = c.A3 + c.V0;
                  c.V0 = ps.ReadU8(c.V0 + 109);
                  if (c.V0 != 0) {
                    c.S4 = c.S4 | 192;
                  }
                  else {
                    c.S4 = c.S4 | 192;
                    c.V0 = ps.ReadU32(c.A2);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0) {
                      c.V0 = ps.ReadU16(c.S4);
                      // Same two-axis test as in the scan, reading entry 0 directly at 192, 196,
                      // 200 and 204. S4 ends at 528482304+208, so S4-16 again points at the
                      // matched box.
                      c.S4 = 528482304;
                      c.V1 = 528482304;
                      c.V1 = ps.ReadU32(c.V1 + 196);
                      c.A3 = ps.ReadU32(c.SP + 32);
                      c.V1 = c.A3 + c.V1;
                      c.V0 = c.V0 - c.S6;
                      c.V0 = c.V0 + c.V1;
                      ps.WriteU16(c.SP + 24, (ushort)c.V0);
                      c.V0 = ps.ReadU16(c.SP + 24);
                      c.V1 = c.V1 << 1;
                      c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                      if (c.V0 != 0) {
                        c.S4 = c.S4 | 200;
                      }
                      else {
                        c.S4 = c.S4 | 200;
                        c.V0 = ps.ReadU16(c.S4);
                        c.S4 = 528482304;
                        c.V1 = 528482304;
                        c.V1 = ps.ReadU32(c.V1 + 204);
                        c.A3 = ps.ReadU16(c.SP + 16);
                        c.V1 = c.S3 + c.V1;
                        c.V0 = c.V0 - c.A3;
                        c.V0 = c.V0 + c.V1;
                        ps.WriteU16(c.SP + 24, (ushort)c.V0);
                        c.V0 = ps.ReadU16(c.SP + 24);
                        c.V1 = c.V1 << 1;
                        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                        if (c.V0 != 0) {
                          c.S4 = c.S4 | 208;
                        }
                        else {
                          c.S4 = c.S4 | 208;
                          // On overlap, a nonzero signed halfword at the record's +64 is compared
                          // with record 0's +62 (2147942400+13334). If record 0's value is the
                          // smaller one, record 0 gets: this record's address at +184; 3 or 1 at
                          // +72, by bit 3 of +60; and this record's +66 and +64 copied to its +68
                          // and +62.
                          c.V1 = (uint)(short)ps.ReadU16(c.S7 + 2);
                          if (c.V1 != 0) {
                            c.V0 = 2147942400;
                            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 13334);
                            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                            if (c.V0 == 0) {
                              c.V0 = c.S5 & 8;
                            }
                            else {
                              c.V0 = c.S5 & 8;
                              c.A3 = ps.ReadU32(c.SP + 40);
                              c.At = 2147942400;
                              ps.WriteU32(c.At + 13456, c.A3);
                              if (c.V0 == 0) {
                                // Branch delay slot
                                c.A3 = 3;
                              }
                              else {
                                // Branch delay slot
                                c.A3 = 3;
                                c.At = 2147942400;
                                ps.WriteU8(c.At + 13344, (byte)c.A3);
                                goto L_L3a1e124;
                              }
                              c.V0 = 1;
                              c.At = 2147942400;
                              ps.WriteU8(c.At + 13344, (byte)c.V0);
                              L_L3a1e124:
                              c.V0 = ps.ReadU16(c.S7 + 4);
                              ps.WriteU16(c.FP + 68, (ushort)c.V0);
                              c.V0 = ps.ReadU16(c.S7 + 2);
                              ps.WriteU16(c.FP + 62, (ushort)c.V0);
                            }
                          }
                          // Any overlap with record 0 sets result 255, writes 128 to the record's
                          // +72, and writes record 0's code, U16(+106) & 127, to the record's +68.
                          c.A3 = 255;
                          ps.WriteU8(c.SP + 48, (byte)c.A3);
                          c.V1 = ps.ReadU16(c.FP + 106);
                          c.V0 = 128;
                          ps.WriteU8(c.S7 + 10, (byte)c.V0);
                          c.V1 = c.V1 & 127;
                          ps.WriteU16(c.S7 + 6, (ushort)c.V1);
                        }
                      }
                    }
                  }
                }
                // A zero result means no hit this pass, and the record is finished.
                c.V0 = ps.ReadU8(c.SP + 48);
                if (c.V0 == 0) {
                  goto L_L3a1e394;
                }
                L_L3a1e0f0:
                c.A0 = ps.ReadU32(c.S7 + 30);
                if (c.A0 == 0) {
                  // Branch delay slot
                  c.S3 = c.A0;
                }
                else {
                  // Branch delay slot
                  c.S3 = c.A0;
                  c.V0 = ps.ReadU16(c.S7 + 6);
                  ps.WriteU16(c.S3 + 68, (ushort)c.V0);
                  c.V0 = ps.ReadU8(c.S7 + 10);
                  ps.WriteU8(c.S3 + 72, (byte)c.V0);
                  goto L_L3a1e100;
                }
                c.S3 = ps.ReadU32(c.SP + 40);
                L_L3a1e100:
                c.V0 = ps.ReadU32(c.S3 + 52);
                c.V0 = c.V0 & 256;
                if (c.V0 == 0) {
                  c.V0 = ps.ReadU8(c.SP + 48);
                  if (c.V0 != 0) {
                    // The partner's code is kept at SP+24 for a later check against 5. Code 2, or
                    // code 6 with bit 5 of +60, asks AllocEntity_rbo3 for a slot between
                    // 2148007936-22184 and that plus 6016. If the returned slot is nonzero,
                    // CreateEntityFromEntity_rbo3 fills it, with 7, the current record as the
                    // source, and the slot.
                    c.V0 = ps.ReadU16(c.FP + 106);
                    c.V0 = c.V0 & 127;
                    ps.WriteU16(c.SP + 24, (ushort)c.V0);
                    c.V1 = ps.ReadU16(c.SP + 24);
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                      c.V0 = 6;
                    }
                    else {
                      c.V0 = 6;
                      if (c.V1 != c.V0) {
                        c.V0 = c.S5 & 32;
                        goto L_L3a1e13c;
                      }
                      c.V0 = c.S5 & 32;
                      if (c.V0 == 0) {
                        goto L_L3a1e13c;
                      }
                    }
                    c.A0 = 2148007936;
                    c.A0 = c.A0 - 22184;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149137428;
                    AllocEntity_rbo3(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0) {
                      c.A0 = 7;
                    }
                    else {
                      c.A0 = 7;
                      c.A1 = ps.ReadU32(c.SP + 40);
                      c.A2 = c.S1;
                      c.RA = 2149137452;
                      CreateEntityFromEntity_rbo3(c, m);
                    }
                    L_L3a1e13c:
                    c.V0 = ps.ReadU16(c.S3 + 58);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.S5 = ps.ReadU16(c.At + 1916);
                    if (c.S5 == 0) {
                      // Branch delay slot
                      c.V0 = 65535;
                    }
                    else {
                      // Branch delay slot
                      c.V0 = 65535;
                      c.V0 = c.S5 + c.V0;
                      c.A1 = c.V0 & 7;
                      c.A0 = 1;
                      c.V0 = c.V0 & 65535;
                      c.V0 = c.V0 >> 3;
                      c.At = 2147745792;
                      c.At = c.At + c.V0;
                      c.V1 = ps.ReadU8(c.At - 16516);
                      c.A0 = c.A0 << ((int)c.A1 & 31);
                      c.V1 = c.V1 | c.A0;
                      c.At = 2147745792;
                      c.At = c.At + c.V0;
                      ps.WriteU8(c.At - 16516, (byte)c.V1);
                    }
                    // This step runs when bit 1 of the byte at 2148073472+31091 is set and the
                    // receiver's +52 lacks bit 16777216. A nonzero word at 2148073472+29712 leads
                    // to a call of the function stored at 2147745792-14412, with the word at
                    // +29716 as argument, and the word is then cleared. BottomCornerText_rbo3
                    // follows. The bit is then set, so later hits skip this step while it stays
                    // set.
                    c.V0 = 2148073472;
                    c.V0 = ps.ReadU8(c.V0 + 31091);
                    c.V0 = c.V0 & 2;
                    if (c.V0 == 0) {
                      // Branch delay slot
                      c.S1 = 16777216;
                    }
                    else {
                      // Branch delay slot
                      c.S1 = 16777216;
                      c.V0 = ps.ReadU32(c.S3 + 52);
                      c.V0 = c.V0 & c.S1;
                      if (c.V0 == 0) {
                        c.S0 = 2148073472;
                        c.S0 = c.S0 + 29712;
                        c.V0 = ps.ReadU32(c.S0);
                        if (c.V0 != 0) {
                          c.A0 = 2148073472;
                          c.A0 = ps.ReadU32(c.A0 + 29716);
                          c.V0 = 2147745792;
                          c.V0 = ps.ReadU32(c.V0 - 14412);
                          c.RA = 2149137636;
                          ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                          ps.WriteU32(c.S0, 0);
                        }
                        // The receiver's entry in the table whose address is stored at
                        // 2147745792-14328 is base + index × 40. The product is built as ((i << 2)
                        // + i) << 3; example: index 3 gives 120. The entry's first word is passed
                        // to BottomCornerText_rbo3 with 0.
                        c.V1 = ps.ReadU16(c.S3 + 58);
                        c.V0 = c.V1 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V1 = 2147745792;
                        c.V1 = ps.ReadU32(c.V1 - 14328);
                        c.V0 = c.V0 << 3;
                        c.V0 = c.V0 + c.V1;
                        c.A0 = ps.ReadU32(c.V0);
                        c.A1 = 0;
                        c.RA = 2149137684;
                        BottomCornerText_rbo3(c, m);
                        c.V0 = ps.ReadU32(c.S3 + 52);
                        c.V0 = c.V0 | c.S1;
                        ps.WriteU32(c.S3 + 52, c.V0);
                      }
                    }
                    // From here the result slot is reset to zero. It can take code 9 or a table
                    // byte below, before being copied into each chain member's +73. If bit 3 of
                    // the record's +60 and bit 2 of the partner's +60 are both set, the amount
                    // handling is skipped and control goes to L_L3a1e610.
                    c.V0 = ps.ReadU16(c.S7 - 2);
                    c.V0 = c.V0 & 8;
                    if (c.V0 == 0) {
                      // Branch delay slot
                      ps.WriteU8(c.SP + 48, (byte)0);
                    }
                    else {
                      // Branch delay slot
                      ps.WriteU8(c.SP + 48, (byte)0);
                      c.V0 = ps.ReadU16(c.FP + 60);
                      c.V0 = c.V0 & 4;
                      if (c.V0 != 0) {
                        goto L_L3a1e610;
                      }
                    }
                    // A zero halfword at the receiver's +62 also goes straight to L_L3a1e610. A
                    // zero partner +64 leaves the amount S5 at zero.
                    c.V0 = (uint)(short)ps.ReadU16(c.S3 + 62);
                    if (c.V0 != 0) {
                      c.V0 = (uint)(short)ps.ReadU16(c.FP + 64);
                      if (c.V0 == 0) {
                        // Branch delay slot
                        c.S5 = 0;
                      }
                      else {
                        // Branch delay slot
                        c.S5 = 0;
                        // Unless the partner's +60 has bit 128, meaning it got no box, the hit
                        // point becomes the midpoint of the own centre and the partner's box
                        // centre. Each sum is sign-extended from 16 bits and rounded toward zero
                        // before halving. Examples: 100 and 51 give 75; -3 and 0 give (-3+1)>>1 =
                        // -1.
                        c.V0 = ps.ReadU16(c.FP + 60);
                        c.V0 = c.V0 & 128;
                        if (c.V0 == 0) {
                          c.S4 = c.S4 - 16;
                          c.V0 = ps.ReadU16(c.S4);
                          c.S4 = c.S4 + 8;
                          c.A3 = ps.ReadU16(c.SP + 16);
                          c.V0 = c.S6 + c.V0;
                          c.V0 = c.V0 << 16;
                          c.V1 = (uint)((int)c.V0 >> 16);
                          c.V0 >>= 31;
                          c.V1 = c.V1 + c.V0;
                          c.V0 = ps.ReadU16(c.S4);
                          c.S6 = c.V1 >> 1;
                          c.V0 = c.A3 + c.V0;
                          c.V0 = c.V0 << 16;
                          c.V1 = (uint)((int)c.V0 >> 16);
                          c.V0 >>= 31;
                          c.V1 = c.V1 + c.V0;
                          c.V1 = c.V1 >> 1;
                          ps.WriteU16(c.SP + 16, (ushort)c.V1);
                        }
                        // The head of a linked list of 52-byte nodes is 2148007936+28652 plus 52 ×
                        // the word at 2148073472+29688. The multiply is built as ((3n << 2) + n)
                        // << 2; example: 2 gives 104. Nodes link through their word at +0 until a
                        // null link.
                        c.V0 = 2148073472;
                        c.V0 = ps.ReadU32(c.V0 + 29688);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V0 = 2148007936;
                        c.V0 = c.V0 + 28652;
                        c.S0 = c.V1 + c.V0;
                        if (c.S0 != 0) {
                          // The first node whose +50 is 8 is claimed and set to 2, so a hit claims
                          // at most one node and does nothing if none is free. With x = midpoint +
                          // (Random&7) - 13 and y = midpoint + (Random&7) - 10, it gets a 32-unit
                          // square. The corners are (x-3, y-3) at +8/+10, (x+29, y-3) at +20/+22,
                          // (x-3, y+29) at +32/+34 and (x+29, y+29) at +44/+46. Its step byte at
                          // +19 is zeroed and +14 gets 409.
                          do {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V1 = ps.ReadU16(c.S0 + 50);
                            c.V0 = 8;
                            if (c.V1 != c.V0) {
                              // Branch delay slot
                              c.V0 = 409;
                            }
                            else {
                              // Branch delay slot
                              c.V0 = 409;
                              ps.WriteU16(c.S0 + 14, (ushort)c.V0);
                              c.RA = 2149137940;
                              Random_rbo3(c, m);
                              c.V0 = c.V0 & 7;
                              c.V0 = c.V0 - 13;
                              c.V0 = c.S6 + c.V0;
                              c.V1 = c.V0 - 3;
                              c.V0 = c.V0 + 29;
                              ps.WriteU16(c.S0 + 32, (ushort)c.V1);
                              ps.WriteU16(c.S0 + 8, (ushort)c.V1);
                              ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                              ps.WriteU16(c.S0 + 20, (ushort)c.V0);
                              c.RA = 2149137980;
                              Random_rbo3(c, m);
                              c.V0 = c.V0 & 7;
                              c.A3 = ps.ReadU16(c.SP + 16);
                              c.V0 = c.V0 - 10;
                              ps.WriteU8(c.S0 + 19, (byte)0);
                              c.V0 = c.A3 + c.V0;
                              c.V1 = c.V0 - 3;
                              c.V0 = c.V0 + 29;
                              ps.WriteU16(c.S0 + 22, (ushort)c.V1);
                              ps.WriteU16(c.S0 + 10, (ushort)c.V1);
                              ps.WriteU16(c.S0 + 46, (ushort)c.V0);
                              ps.WriteU16(c.S0 + 34, (ushort)c.V0);
                              // The node's +38 gets one more than the larger of the partner's and
                              // the current record's halfwords at +36.
                              c.V1 = ps.ReadU16(c.FP + 36);
                              c.V0 = ps.ReadU16(c.S7 - 26);
                              c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                              if (c.V0 != 0) {
                                c.V0 = ps.ReadU16(c.FP + 36);
                                c.V0 = c.V0 + 1;
                              }
                              else {
                                c.V0 = ps.ReadU16(c.S7 - 26);
                                c.V0 = c.V0 + 1;
                              }
                              ps.WriteU16(c.S0 + 38, (ushort)c.V0);
                              c.V0 = 2;
                              ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                              break;
                            }
                            c.S0 = ps.ReadU32(c.S0);
                          } while (c.S0 != 0);
                        }
                        // The amount S5 comes from the function whose address is at
                        // 2147745792-14296, called with the current record and the partner. It is
                        // not called when the partner's +64 is zero or the receiver's +62 is
                        // 32767. A partner whose +60 equals 4 forces the amount back to zero.
                        c.V0 = (uint)(short)ps.ReadU16(c.FP + 64);
                        if (c.V0 == 0) {
                          // Branch delay slot
                          c.A3 = 32767;
                        }
                        else {
                          // Branch delay slot
                          c.A3 = 32767;
                          c.V0 = (uint)(short)ps.ReadU16(c.S3 + 62);
                          if (c.V0 == c.A3) {
                            c.S5 = 0;
                            goto L_L3a1e540;
                          }
                          c.S5 = 0;
                          c.A0 = ps.ReadU32(c.SP + 40);
                          c.V0 = 2147745792;
                          c.V0 = ps.ReadU32(c.V0 - 14296);
                          c.A1 = c.FP;
                          c.RA = 2149138160;
                          ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                          c.S5 = c.V0;
                          c.V1 = ps.ReadU16(c.FP + 60);
                          c.V0 = 4;
                          if (c.V1 == c.V0) {
                            c.S5 = 0;
                          }
                          // This spawn needs bit 1 of the byte at 2148073472+31087, a receiver +52
                          // without bit 67108864, and a nonzero amount. A slot from the range at
                          // 2148007936-10152 is cleared by DestroyEntity_rbo3. It is then given 4
                          // at +38, a fixed word at +40, the hit point at +2 and +6, and the
                          // amount at +48.
                          c.V0 = 2148073472;
                          c.V0 = ps.ReadU8(c.V0 + 31087);
                          c.V0 = c.V0 & 2;
                          if (c.V0 == 0) {
                            // Branch delay slot
                            c.V1 = 67108864;
                            goto L_L3a1e540;
                          }
                          // Branch delay slot
                          c.V1 = 67108864;
                          c.V0 = ps.ReadU32(c.S3 + 52);
                          c.V0 = c.V0 & c.V1;
                          if (c.V0 != 0) {
                            c.V0 = c.S5 & 65535;
                            goto L_L3a1e540;
                          }
                          c.V0 = c.S5 & 65535;
                          if (c.V0 == 0) {
                            // Branch delay slot
                            c.V1 = c.S5 & 65535;
                            goto L_L3a1e550;
                          }
                          // Branch delay slot
                          c.V1 = c.S5 & 65535;
                          c.A0 = 2148007936;
                          c.A0 = c.A0 - 10152;
                          c.A1 = c.A0 + 6016;
                          c.RA = 2149138252;
                          AllocEntity_rbo3(c, m);
                          c.S1 = c.V0;
                          if (c.S1 == 0) {
                            // Branch delay slot
                            c.V1 = c.S5 & 65535;
                            goto L_L3a1e550;
                          }
                          // Branch delay slot
                          c.V1 = c.S5 & 65535;
                          c.A0 = c.S1;
                          c.RA = 2149138272;
                          DestroyEntity_rbo3(c, m);
                          c.V0 = 4;
                          ps.WriteU16(c.S1 + 38, (ushort)c.V0);
                          c.V0 = 2149122048;
                          c.V0 = c.V0 + 18148;
                          ps.WriteU32(c.S1 + 40, c.V0);
                          ps.WriteU16(c.S1 + 2, (ushort)c.S6);
                          c.A3 = ps.ReadU16(c.SP + 16);
                          ps.WriteU16(c.S1 + 48, (ushort)c.S5);
                          ps.WriteU16(c.S1 + 6, (ushort)c.A3);
                          goto L_L3a1e540;
                        }
                        c.S5 = 0;
                      }
                      L_L3a1e540:
                      c.V1 = c.S5 & 65535;
                      // S5 is decoded by its top bits. Exactly 49152 sets bit 5 of the receiver's
                      // +72 and zeroes S5, so it acts as no amount. Otherwise, bit 15 set means an
                      // increase and result code 9. Bit 15 clear means an amount to subtract, and
                      // the result code comes from the partner's +66.
                      L_L3a1e550:
                      c.V0 = 49152;
                      if (c.V1 == c.V0) {
                        // Branch delay slot
                        c.V0 = c.S5 & 32768;
                      }
                      else {
                        // Branch delay slot
                        c.V0 = c.S5 & 32768;
                        if (c.V0 == 0) {
                          // Branch delay slot
                          c.A3 = 9;
                        }
                        else {
                          // Branch delay slot
                          c.A3 = 9;
                          ps.WriteU8(c.SP + 48, (byte)c.A3);
                          goto L_L3a1e5f0;
                        }
                        // The partner's +66 bits above bit 5 (mask 65472) are tested against ten
                        // halfword masks at 2149056512+2736. The first index i with a common bit
                        // sets the result to byte i of 2149056512+2756. If no mask matches, or no
                        // such bits are set, the result stays 0.
                        c.S2 = ps.ReadU16(c.FP + 66);
                        c.V0 = c.S2 & 65472;
                        if (c.V0 == 0) {
                          // Branch delay slot
                          c.S0 = 0;
                          goto L_L3a1e5f0;
                        }
                        // Branch delay slot
                        c.S0 = 0;
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 2736;
                        c.V1 = c.S0 & 65535;
                        while (true) {
                          ZalriVel.Runtime.Interrupts.Poll(c, m);
                          c.V0 = c.V1 << 1;
                          c.V0 = c.V0 + c.A0;
                          c.V0 = ps.ReadU16(c.V0);
                          c.V0 = c.S2 & c.V0;
                          if (c.V0 != 0) {
                            // Branch delay slot
                            c.S0 = c.S0 + 1;
                            goto L_L3a1e5dc;
                          }
                          // Branch delay slot
                          c.S0 = c.S0 + 1;
                          c.V0 = c.S0 & 65535;
                          c.V0 = (uint)(c.V0 < 10 ? 1 : 0);
                          if (c.V0 == 0) {
                            break;
                          }
                          c.V1 = c.S0 & 65535;
                        }
                        c.V1 = c.S0 & 65535;
                        c.V0 = c.S5 & 65535;
                        goto L_L3a1e5f8;
                        L_L3a1e5dc:
                        c.At = 2149056512;
                        c.At = c.At + c.V1;
                        c.V1 = ps.ReadU8(c.At + 2756);
                        ps.WriteU8(c.SP + 48, (byte)c.V1);
                        goto L_L3a1e5f0;
                      }
                      c.V0 = ps.ReadU8(c.S3 + 72);
                      c.S5 = 0;
                      c.V0 = c.V0 | 32;
                      ps.WriteU8(c.S3 + 72, (byte)c.V0);
                      L_L3a1e5f0:
                      c.V0 = c.S5 & 65535;
                      L_L3a1e5f8:
                      if (c.V0 == 0) {
                        // Branch delay slot
                        c.V0 = c.S5 & 32768;
                        goto L_L3a1e6bc;
                      }
                      // Branch delay slot
                      c.V0 = c.S5 & 32768;
                      // Increase path: the low 14 bits of S5 are added to the receiver's +62. If
                      // the signed sum is greater than the halfword at +4 of the receiver's
                      // 40-byte table entry, it is clamped to that value. Example: 90 + 20 = 110
                      // with a limit of 100 stores 100. The positive +62 handling at L_L3a1e654
                      // follows.
                      if (c.V0 == 0) {
                        // Branch delay slot
                        c.V0 = c.S5 & 16383;
                      }
                      else {
                        // Branch delay slot
                        c.V0 = c.S5 & 16383;
                        c.V1 = ps.ReadU16(c.S3 + 62);
                        c.A0 = ps.ReadU16(c.S3 + 58);
                        c.V1 = c.V1 + c.V0;
                        c.V0 = c.A0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 3;
                        ps.WriteU16(c.S3 + 62, (ushort)c.V1);
                        c.A0 = 2147745792;
                        c.A0 = ps.ReadU32(c.A0 - 14328);
                        c.V1 = c.V1 << 16;
                        c.V0 = c.V0 + c.A0;
                        c.S2 = ps.ReadU16(c.V0 + 4);
                        c.V1 = (uint)((int)c.V1 >> 16);
                        c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                        if (c.V1 == 0) {
                          goto L_L3a1e654;
                        }
                        ps.WriteU16(c.S3 + 62, (ushort)c.S2);
                        goto L_L3a1e654;
                      }
                      // Decrease path: when the receiver's +52 has bit 4, the function at
                      // 2147745792-14372 is called with an argument. It is 1797 if the word at
                      // 2147745792-13920 is nonzero, else 1582 if the partner's +106 has bit 7,
                      // else 1656.
                      c.V0 = ps.ReadU32(c.S3 + 52);
                      c.V0 = c.V0 & 16;
                      if (c.V0 == 0) {
                        // Branch delay slot
                        c.S5 = c.S5 & 16383;
                      }
                      else {
                        // Branch delay slot
                        c.S5 = c.S5 & 16383;
                        c.V0 = 2147745792;
                        c.V0 = ps.ReadU32(c.V0 - 13920);
                        if (c.V0 == 0) {
                          // Branch delay slot
                          c.A0 = 1797;
                        }
                        else {
                          // Branch delay slot
                          c.A0 = 1797;
                          c.V0 = 2147745792;
                          c.V0 = ps.ReadU32(c.V0 - 14372);
                          goto L_L3a1e63c;
                        }
                        c.V0 = ps.ReadU16(c.FP + 106);
                        c.V0 = c.V0 & 128;
                        if (c.V0 == 0) {
                          // Branch delay slot
                          c.A0 = 1582;
                        }
                        else {
                          // Branch delay slot
                          c.A0 = 1582;
                          c.V0 = 2147745792;
                          c.V0 = ps.ReadU32(c.V0 - 14372);
                          goto L_L3a1e63c;
                        }
                        c.V0 = 2147745792;
                        c.V0 = ps.ReadU32(c.V0 - 14372);
                        c.A0 = 1656;
                        L_L3a1e63c:
                        c.RA = 2149138672;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                      }
                      // A receiver +62 of 32766 is never reduced. Otherwise, before subtracting, a
                      // value is ORed into the receiver's +72: 3 when +62 < 2 × amount, 2 when
                      // below 4 × amount, else 1. Then the amount is subtracted. Example with
                      // amount 20: 30 sets 3 and leaves 10, 70 sets 2, and 100 sets 1 and leaves
                      // 80.
                      c.V1 = (uint)(short)ps.ReadU16(c.S3 + 62);
                      c.V0 = 32766;
                      if (c.V1 == c.V0) {
                        // Branch delay slot
                        c.A0 = c.S5 & 65535;
                      }
                      else {
                        // Branch delay slot
                        c.A0 = c.S5 & 65535;
                        c.V0 = c.A0 << 1;
                        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                        if (c.V0 != 0) {
                          c.V0 = ps.ReadU8(c.S3 + 72);
                          c.V0 = c.V0 | 3;
                        }
                        else {
                          c.V0 = c.A0 << 2;
                          c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                          if (c.V0 != 0) {
                            c.V0 = ps.ReadU8(c.S3 + 72);
                            c.V0 = c.V0 | 2;
                          }
                          else {
                            c.V0 = ps.ReadU8(c.S3 + 72);
                            c.V0 = c.V0 | 1;
                          }
                        }
                        ps.WriteU8(c.S3 + 72, (byte)c.V0);
                        c.V0 = ps.ReadU16(c.S3 + 62);
                        c.V0 = c.V0 - c.S5;
                        ps.WriteU16(c.S3 + 62, (ushort)c.V0);
                      }
                      // If the partner's +66 has bit 6 and the receiver's +60 has bit 4, a slot
                      // from the 2148007936-22184 range goes through CreateEntityFromEntity_rbo3
                      // with 13. It is placed at the hit point and given 192 at +36. It also gets
                      // 1 at +48 when the record's own signed x at +2 is below the hit x.
                      c.V0 = ps.ReadU16(c.FP + 66);
                      c.V0 = c.V0 & 64;
                      if (c.V0 != 0) {
                        c.V0 = ps.ReadU16(c.S3 + 60);
                        c.V0 = c.V0 & 16;
                        if (c.V0 != 0) {
                          c.A0 = 2148007936;
                          c.A0 = c.A0 - 22184;
                          c.A1 = c.A0 + 6016;
                          c.RA = 2149138832;
                          AllocEntity_rbo3(c, m);
                          c.S1 = c.V0;
                          if (c.S1 == 0) {
                            c.A0 = 13;
                          }
                          else {
                            c.A0 = 13;
                            c.A1 = ps.ReadU32(c.SP + 40);
                            c.A2 = c.S1;
                            c.RA = 2149138856;
                            CreateEntityFromEntity_rbo3(c, m);
                            c.V0 = c.S6 << 16;
                            c.V1 = (uint)(short)ps.ReadU16(c.S7 - 60);
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                            if (c.V1 == 0) {
                              // Branch delay slot
                              c.V0 = 1;
                            }
                            else {
                              // Branch delay slot
                              c.V0 = 1;
                              ps.WriteU16(c.S1 + 48, (ushort)c.V0);
                            }
                            ps.WriteU16(c.S1 + 2, (ushort)c.S6);
                            c.A3 = ps.ReadU16(c.SP + 16);
                            c.V0 = 192;
                            ps.WriteU16(c.S1 + 6, (ushort)c.A3);
                            ps.WriteU16(c.S1 + 36, (ushort)c.V0);
                          }
                        }
                      }
                      L_L3a1e654:
                      c.V0 = (uint)(short)ps.ReadU16(c.S3 + 62);
                      // While the receiver's +62 stays positive, the ring linked through +96 is
                      // walked from the receiver until the link returns to it or is null. Each
                      // member gets: its countdown byte for this partner (+109 plus the partner's
                      // +58) reloaded; the partner's +88 copied, unless the record's +52 has bit
                      // 4194304; +106 refilled from +22 when both it and bits 0-3 of +52 are zero;
                      // bits 0-3 of +52 set; and the result code at +73.
                      if ((int)c.V0 <= 0) {
                        // Branch delay slot
                        c.S1 = c.S3;
                      }
                      else {
                        // Branch delay slot
                        c.S1 = c.S3;
                        c.A1 = ps.ReadU16(c.FP + 58);
                        c.A2 = 4194304;
                        c.V1 = c.S1 + c.A1;
                        while (true) {
                          ZalriVel.Runtime.Interrupts.Poll(c, m);
                          c.A0 = ps.ReadU8(c.FP + 73);
                          // Members at a higher address than the receiver get the partner's +73
                          // byte plus one. The receiver and lower members get the byte itself.
                          c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                          if (c.V0 == 0) {
                            // Branch delay slot
                            ps.WriteU8(c.V1 + 109, (byte)c.A0);
                          }
                          else {
                            // Branch delay slot
                            ps.WriteU8(c.V1 + 109, (byte)c.A0);
                            c.V0 = c.A0 + 1;
                            ps.WriteU8(c.V1 + 109, (byte)c.V0);
                          }
                          c.V0 = ps.ReadU32(c.S7 - 10);
                          c.V0 = c.V0 & c.A2;
                          if (c.V0 == 0) {
                            c.V0 = ps.ReadU16(c.FP + 88);
                            ps.WriteU16(c.S1 + 88, (ushort)c.V0);
                          }
                          c.V0 = ps.ReadU16(c.S1 + 106);
                          if (c.V0 == 0) {
                            c.V0 = ps.ReadU32(c.S1 + 52);
                            c.V0 = c.V0 & 15;
                            if (c.V0 == 0) {
                              c.V0 = ps.ReadU16(c.S1 + 22);
                              ps.WriteU16(c.S1 + 106, (ushort)c.V0);
                            }
                          }
                          c.V0 = ps.ReadU32(c.S1 + 52);
                          c.A3 = ps.ReadU8(c.SP + 48);
                          c.V0 = c.V0 | 15;
                          ps.WriteU8(c.S1 + 73, (byte)c.A3);
                          ps.WriteU32(c.S1 + 52, c.V0);
                          c.S1 = ps.ReadU32(c.S1 + 96);
                          if (c.S1 == 0) {
                            goto L_L3a1e394;
                          }
                          if (c.S1 == c.S3) {
                            break;
                          }
                          c.V1 = c.S1 + c.A1;
                        }
                        c.V1 = c.S1 + c.A1;
                        // A ring walk that returns to the receiver moves S7 here and jumps past
                        // the +188 at L_L3a1e394, so S7 advances exactly once per record.
                        c.S7 = c.S7 + 188;
                        goto L_L3a1e384;
                      }
                    }
                    // Reached when the receiver's +62 is not positive, or through the skips above.
                    // The routine at 2149148312 is called with the receiver. S6 is then reused for
                    // the receiver's 40-byte table entry, since the hit x is no longer needed.
                    L_L3a1e610:
                    c.A0 = c.S3;
                    c.RA = 2149139096;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149148312);
                    c.V0 = ps.ReadU16(c.S3 + 58);
                    c.A0 = 2147745792;
                    c.A0 = ps.ReadU32(c.A0 - 14328);
                    c.V1 = c.V0 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 3;
                    c.V0 = ps.ReadU8(c.S3 + 72);
                    c.V0 = c.V0 & 128;
                    // Unless bit 7 of the receiver's +72 is set, the function at 2147745792-14264
                    // gets the entry's halfwords at +24 and +22. If the receiver's +52 also has
                    // bit 4096, the counter at 2148073472+31732 is incremented. 983040 | 16958 =
                    // 999998 is the last value that still increments, so it stops at 999999.
                    if (c.V0 != 0) {
                      c.S6 = c.V1 + c.A0;
                    }
                    else {
                      c.S6 = c.V1 + c.A0;
                      c.A0 = ps.ReadU16(c.S6 + 24);
                      c.A1 = ps.ReadU16(c.S6 + 22);
                      c.V0 = 2147745792;
                      c.V0 = ps.ReadU32(c.V0 - 14264);
                      c.RA = 2149139168;
                      ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                      c.V0 = ps.ReadU32(c.S3 + 52);
                      c.V0 = c.V0 & 4096;
                      if (c.V0 == 0) {
                        // Branch delay slot
                        c.V0 = 983040;
                      }
                      else {
                        // Branch delay slot
                        c.V0 = 983040;
                        c.A0 = 2148073472;
                        c.A0 = c.A0 + 31732;
                        c.V1 = ps.ReadU32(c.A0);
                        c.V0 = c.V0 | 16958;
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 != 0) {
                          c.V0 = c.V1 + 1;
                        }
                        else {
                          c.V0 = c.V1 + 1;
                          ps.WriteU32(c.A0, c.V0);
                        }
                      }
                    }
                    // Bits 10-11 of the receiver's +52 give a value 1-3 that selects a byte at
                    // 2149056512+2716. The function at 2147745792-14216 turns that byte into a
                    // limit. A follow-up record is spawned only when rand() & 255 is below the
                    // limit, by signed compare. With both bits clear, nothing is drawn.
                    c.V0 = ps.ReadU16(c.S3 + 52);
                    c.S0 = c.V0 & 3072;
                    if (c.S0 == 0) {
                      // Branch delay slot
                      c.S1 = c.S3;
                    }
                    else {
                      // Branch delay slot
                      c.S1 = c.S3;
                      c.RA = 2149139248;
                      SoTN_main.rand(c, m);
                      c.V1 = c.S0 >> 10;
                      c.At = 2149056512;
                      c.At = c.At + c.V1;
                      c.A0 = ps.ReadU8(c.At + 2716);
                      c.V1 = 2147745792;
                      c.V1 = ps.ReadU32(c.V1 - 14216);
                      c.S0 = c.V0 & 255;
                      c.RA = 2149139284;
                      ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                      c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                      if (c.S0 == 0) {
                        // Branch delay slot
                        c.S1 = c.S3;
                      }
                      else {
                        // Branch delay slot
                        c.S1 = c.S3;
                        c.A0 = 2148007936;
                        c.A0 = c.A0 - 22184;
                        c.A1 = c.A0 + 6016;
                        c.RA = 2149139312;
                        AllocEntity_rbo3(c, m);
                        c.S1 = c.V0;
                        if (c.S1 == 0) {
                          c.S5 = 0;
                        }
                        else {
                          c.S5 = 0;
                          // The kind of follow-up depends on the partner's code saved at SP+24.
                          // Code 5 draws rand() & 4095 and walks (limit, value) halfword pairs at
                          // 2149056512+2832, stepping 4 bytes per pair, until a limit not below
                          // the draw. It takes that pair's value.
                          c.V1 = ps.ReadU16(c.SP + 24);
                          c.V0 = 5;
                          if (c.V1 == c.V0) {
                            c.S0 = 2149056512;
                            c.S0 = c.S0 + 2832;
                            c.RA = 2149139356;
                            SoTN_main.rand(c, m);
                            c.V1 = c.V0 & 4095;
                            while (true) {
                              ZalriVel.Runtime.Interrupts.Poll(c, m);
                              c.V0 = ps.ReadU16(c.S0);
                              c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                              if (c.V0 == 0) {
                                // Branch delay slot
                                c.S0 = c.S0 + 2;
                                break;
                              }
                              // Branch delay slot
                              c.S0 = c.S0 + 2;
                              c.S0 = c.S0 + 2;
                            }
                          }
                          else {
                            // Other codes pass the receiver's table entry to the function at
                            // 2147745792-14212. With bit 6 of its result, the value is the entry's
                            // +26: 371 becomes 362 while the word at 2147745792-16928 is zero;
                            // otherwise S5 takes the +58-indexed halfword from 2149056512+1916.
                            // With bit 5, the value is the entry's +28. Otherwise the result
                            // indexes halfwords at 2149056512+2768.
                            c.V0 = 2147745792;
                            c.V0 = ps.ReadU32(c.V0 - 14212);
                            c.A0 = c.S6;
                            c.RA = 2149139408;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.V1 = c.V0;
                            c.V0 = c.V1 & 64;
                            if (c.V0 == 0) {
                              // Branch delay slot
                              c.S2 = c.V1;
                            }
                            else {
                              // Branch delay slot
                              c.S2 = c.V1;
                              c.S2 = ps.ReadU16(c.S6 + 26);
                              c.V0 = 371;
                              c.V1 = c.S2 & 65535;
                              if (c.V1 == c.V0) {
                                c.V0 = 2147745792;
                                c.V0 = ps.ReadU32(c.V0 - 16928);
                                if (c.V0 == 0) {
                                  // Branch delay slot
                                  c.S2 = 362;
                                  goto L_L3a1e81c;
                                }
                              }
                              c.V0 = ps.ReadU16(c.S3 + 58);
                              c.V0 = c.V0 << 1;
                              c.At = 2149056512;
                              c.At = c.At + c.V0;
                              c.S5 = ps.ReadU16(c.At + 1916);
                              c.V0 = c.S2 & 65535;
                              goto L_L3a1e828;
                            }
                            c.V0 = c.V1 & 32;
                            if (c.V0 == 0) {
                              // Branch delay slot
                              c.V0 = c.S2 & 65535;
                              goto L_L3a1e818;
                            }
                            // Branch delay slot
                            c.V0 = c.S2 & 65535;
                            c.S2 = ps.ReadU16(c.S6 + 28);
                            c.V0 = c.S2 & 65535;
                            goto L_L3a1e828;
                          }
                          c.S2 = ps.ReadU16(c.S0);
                          c.V0 = c.S2 & 65535;
                          goto L_L3a1e828;
                          L_L3a1e818:
                          c.V0 = c.V0 << 1;
                          c.At = 2149056512;
                          c.At = c.At + c.V0;
                          c.S2 = ps.ReadU16(c.At + 2768);
                          L_L3a1e81c:
                          c.V0 = c.S2 & 65535;
                          // Values of 128 and up are reduced by 128 and create the record with 10
                          // instead of 3. Example: 130 becomes 2 with 10. The new record gets S5
                          // as a word at +148, the value at +48 and a fixed word at +12.
                          L_L3a1e828:
                          c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
                          if (c.V0 != 0) {
                            // Branch delay slot
                            c.A0 = 3;
                          }
                          else {
                            // Branch delay slot
                            c.A0 = 3;
                            c.S2 = c.S2 - 128;
                            c.A0 = 10;
                          }
                          c.A1 = ps.ReadU32(c.SP + 40);
                          c.A2 = c.S1;
                          c.RA = 2149139596;
                          CreateEntityFromEntity_rbo3(c, m);
                          c.V1 = 4294705152;
                          c.V1 = c.V1 | 32768;
                          c.V0 = c.S5 & 65535;
                          ps.WriteU32(c.S1 + 148, c.V0);
                          ps.WriteU16(c.S1 + 48, (ushort)c.S2);
                          ps.WriteU32(c.S1 + 12, c.V1);
                        }
                        c.S1 = c.S3;
                      }
                    }
                    // Ring walk for this branch. Each member's +52 gets the bits of 1048576 |
                    // 49408 set and bit 29 cleared by the mask 3758030848 | 65535. Its +106 is
                    // refilled from +22 when zero, bits 0-3 of +52 are set, and the result code
                    // goes to +73.
                    c.A1 = 1048576;
                    c.A1 = c.A1 | 49408;
                    c.A0 = 3758030848;
                    c.A0 = c.A0 | 65535;
                    do {
                      ZalriVel.Runtime.Interrupts.Poll(c, m);
                      c.V0 = ps.ReadU32(c.S1 + 52);
                      c.V1 = ps.ReadU16(c.S1 + 106);
                      c.V0 = c.V0 | c.A1;
                      c.V0 = c.V0 & c.A0;
                      if (c.V1 != 0) {
                        // Branch delay slot
                        ps.WriteU32(c.S1 + 52, c.V0);
                      }
                      else {
                        // Branch delay slot
                        ps.WriteU32(c.S1 + 52, c.V0);
                        c.V0 = ps.ReadU16(c.S1 + 22);
                        ps.WriteU16(c.S1 + 106, (ushort)c.V0);
                      }
                      c.V0 = ps.ReadU32(c.S1 + 52);
                      c.A3 = ps.ReadU8(c.SP + 48);
                      c.V0 = c.V0 | 15;
                      ps.WriteU8(c.S1 + 73, (byte)c.A3);
                      ps.WriteU32(c.S1 + 52, c.V0);
                      c.S1 = ps.ReadU32(c.S1 + 96);
                      if (c.S1 == 0) {
                        goto L_L3a1e394;
                      }
                    } while (c.S1 != c.S3);
                    c.S7 = c.S7 + 188;
                    goto L_L3a1e384;
                    // No amount: if the low nibble of the receiver's +72 is zero, bit 4 is set in
                    // it. If the receiver's +52 has bit 4 and the partner's +64 is nonzero, the
                    // function at 2147745792-14372 is called with 1553.
                    L_L3a1e6bc:
                    c.V1 = ps.ReadU8(c.S3 + 72);
                    c.V0 = c.V1 & 15;
                    if (c.V0 != 0) {
                      // Branch delay slot
                      c.V0 = c.V1 | 16;
                    }
                    else {
                      // Branch delay slot
                      c.V0 = c.V1 | 16;
                      ps.WriteU8(c.S3 + 72, (byte)c.V0);
                    }
                    c.V0 = ps.ReadU32(c.S3 + 52);
                    c.V0 = c.V0 & 16;
                    if (c.V0 == 0) {
                      // Branch delay slot
                      c.S1 = c.S3;
                    }
                    else {
                      // Branch delay slot
                      c.S1 = c.S3;
                      c.V0 = (uint)(short)ps.ReadU16(c.FP + 64);
                      if (c.V0 != 0) {
                        c.V0 = 2147745792;
                        c.V0 = ps.ReadU32(c.V0 - 14372);
                        c.A0 = 1553;
                        c.RA = 2149139808;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                      }
                    }
                    // This ring walk only reloads each member's countdown byte for this partner:
                    // the partner's +73, plus one above the receiver's address. When the current
                    // record's own +62 is 32767, members whose +62 differs from 32767 are skipped.
                    c.A1 = ps.ReadU16(c.FP + 58);
                    do {
                      ZalriVel.Runtime.Interrupts.Poll(c, m);
                      c.V1 = (uint)(short)ps.ReadU16(c.S7);
                      c.A3 = 32767;
                      if (c.V1 == c.A3) {
                        c.V0 = (uint)(short)ps.ReadU16(c.S1 + 62);
                        if (c.V0 != c.V1) {
                          goto L_L3a1e388;
                        }
                      }
                      c.V1 = c.S1 + c.A1;
                      c.A0 = ps.ReadU8(c.FP + 73);
                      c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                      if (c.V0 == 0) {
                        // Branch delay slot
                        ps.WriteU8(c.V1 + 109, (byte)c.A0);
                      }
                      else {
                        // Branch delay slot
                        ps.WriteU8(c.V1 + 109, (byte)c.A0);
                        c.V0 = c.A0 + 1;
                        ps.WriteU8(c.V1 + 109, (byte)c.V0);
                      }
                      L_L3a1e388:
                      c.S1 = ps.ReadU32(c.S1 + 96);
                    } while (c.S1 != 0 && c.S1 != c.S3);
                  }
                }
              }
            }
          }
        }
        // Shared tail where most paths move S7 along with the record. The two ring walks that
        // return to the receiver have already done this, and they enter at L_L3a1e384.
        L_L3a1e394:
        // Branch delay slot
        c.S7 = c.S7 + 188;
        L_L3a1e384:
        c.A3 = ps.ReadU32(c.SP + 40);
        // End bound 2148007936-16168, 128 records after the start.
        c.V0 = 2148007936;
        c.V0 = c.V0 - 16168;
        c.A3 = c.A3 + 188;
        c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
        if (c.V0 == 0) {
          break;
        }
        ps.WriteU32(c.SP + 40, c.A3);
      }
      // Branch delay slot
      ps.WriteU32(c.SP + 40, c.A3);
    }
    // Same list head as in the claiming step. Each node not in state 8 uses its step byte k at +19
    // to read bytes a = 2149056512+2720+k and b = 2149056512+2728+k. It writes the corner pairs
    // (a, b), (a+32, b), (a, b+32) and (a+32, b+32) to +12/+13, +24/+25, +36/+37 and +48/+49.
    c.V0 = 2148073472;
    c.V0 = ps.ReadU32(c.V0 + 29688);
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V0 = 2148007936;
    c.V0 = c.V0 + 28652;
    c.S0 = c.V1 + c.V0;
    if (c.S0 == 0) {
      // Branch delay slot
      c.A1 = 8;
    }
    else {
      // Branch delay slot
      c.A1 = 8;
      // The step byte is then incremented. When it reaches 7, the node goes back to state 8
      // instead of storing it, so a claimed node shows steps 0 to 6 over seven passes, the first
      // being the pass that claimed it.
      do {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = ps.ReadU16(c.S0 + 50);
        if (c.V0 != c.A1) {
          c.A3 = ps.ReadU8(c.S0 + 19);
          ps.WriteU8(c.SP + 48, (byte)c.A3);
          c.A0 = ps.ReadU8(c.SP + 48);
          c.At = 2149056512;
          c.At = c.At + c.A0;
          c.V0 = ps.ReadU8(c.At + 2720);
          c.V1 = c.V0 + 32;
          ps.WriteU8(c.S0 + 36, (byte)c.V0);
          ps.WriteU8(c.S0 + 12, (byte)c.V0);
          ps.WriteU8(c.S0 + 48, (byte)c.V1);
          ps.WriteU8(c.S0 + 24, (byte)c.V1);
          c.At = 2149056512;
          c.At = c.At + c.A0;
          c.V0 = ps.ReadU8(c.At + 2728);
          c.A3 = c.A3 + 1;
          ps.WriteU8(c.SP + 48, (byte)c.A3);
          c.V1 = c.V0 + 32;
          ps.WriteU8(c.S0 + 25, (byte)c.V0);
          ps.WriteU8(c.S0 + 13, (byte)c.V0);
          ps.WriteU8(c.S0 + 49, (byte)c.V1);
          ps.WriteU8(c.S0 + 37, (byte)c.V1);
          c.V0 = ps.ReadU8(c.SP + 48);
          c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
          if (c.V0 == 0) {
            ps.WriteU16(c.S0 + 50, (ushort)c.A1);
          }
          else {
            c.A3 = ps.ReadU8(c.SP + 48);
            ps.WriteU8(c.S0 + 19, (byte)c.A3);
          }
        }
        c.S0 = ps.ReadU32(c.S0);
      } while (c.S0 != 0);
    }
    // Restores the callee-saved registers saved at entry and pops the 96-byte frame.
    c.RA = ps.ReadU32(c.SP + 92);
    c.FP = ps.ReadU32(c.SP + 88);
    c.S7 = ps.ReadU32(c.SP + 84);
    c.S6 = ps.ReadU32(c.SP + 80);
    c.S5 = ps.ReadU32(c.SP + 76);
    c.S4 = ps.ReadU32(c.SP + 72);
    c.S3 = ps.ReadU32(c.SP + 68);
    c.S2 = ps.ReadU32(c.SP + 64);
    c.S1 = ps.ReadU32(c.SP + 60);
    c.S0 = ps.ReadU32(c.SP + 56);
    c.SP = c.SP + 96;
  }
}
}
