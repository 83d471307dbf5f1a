/*
 * Runs one pass of overlap tests between two fixed arrays of 0xBC-byte records in emulated memory:
 * 48 records from 0x800733D8 and 128 records from 0x800762D8. A first loop copies each of the 48
 * records' flag word into a scratch table at 0x1F800000, plus a box of x, x extent, y and y extent
 * when the record lies inside a position window. The second loop checks each of the 128 records
 * against those entries and stops at the first overlap. That hit changes the signed counter at
 * +0x3E of the record or of the record named by its pointer at +0x5C, sets flags and countdown
 * bytes, may call AllocEntity_rare, and takes a drop-spawning path when the counter is zero or
 * reaches zero or below. A last walk over a linked node list steps the byte counters of nodes
 * started during the pass, and stack slots +16, +24, +32, +40 and +48 carry hit y, hit kind, x
 * extent minus one, the current record and a result byte across calls and jumps.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public  static partial class SoTN_rare 
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_rare_Impl(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Opens a 96-byte frame; callee-saved registers go to +56..+92 and are reloaded in the
        // epilogue before SP is restored, so any new spill must stay below +56.
        c.SP =  c.SP -  96;
      // A2 walks the 48 flag words at 0x1F800000 and S4 the 16-byte boxes that start right after
      // them at 0x1F8000C0 (48 × 4 = 0xC0), so slot i of both tables belongs to record i of the
      // first array.
      c.A2 =  0x1F800000;
      mem.WriteU32 (c.SP +  72,c.S4 );
      c.S4 =  0x1F800000;
      c.S4 = c.S4 |  0xC0;
      // The first array runs from 0x800733D8 up to 0x80075718 in 0xBC steps, which is 0x2340 /
      // 0xBC = 48 records.
      c.A3 =  0x80070000;
      c.A3 = c.A3 +  0x33D8;
      c.V0 =  1;
      mem.WriteU32 (c.SP +  92,c.RA );
      mem.WriteU32 (c.SP +  88,c.FP );
      mem.WriteU32 (c.SP +  84,c.S7 );
      mem.WriteU32 (c.SP +  80,c.S6 );
      mem.WriteU32 (c.SP +  76,c.S5 );
      mem.WriteU32 (c.SP +  68,c.S3 );
      mem.WriteU32 (c.SP +  64,c.S2 );
      mem.WriteU32 (c.SP +  60,c.S1 );
      mem.WriteU32 (c.SP +  56,c.S0 );
      if (c.V0 == 0) {
      mem.WriteU32 (c.SP +  40,c.A3 );
      } else {
      // SP+40 holds the current record pointer for the loop; A3 is reused inside, so it is
      // reloaded from this slot before each step.
      mem.WriteU32 (c.SP +  40,c.A3 );
      // A1 sits 0x47 into the record: A1 - 0xB is the flag word at +0x3C, A1 - 0x45 is +2, A1 -
      // 0x37 is +0x10, A1 - 0x33 is +0x14, A1 - 0x41 is +6, A1 - 0x35 is +0x12, and A1 - 1 and A1
      // are the size bytes at +0x46 and +0x47.
      c.A1 = c.A3 +  0x47;
      while (true)  {
      Interrupts.Poll (c ,m );
      c.V0 = mem.ReadU16 (c.A1 -  0xB );
      if (c.V0 == 0) {
      mem.WriteU32 (c.A2 ,c.V0 );
      } else {
      // The flag word is stored whatever its value, so a zero record leaves a zero slot that no
      // mask in the second loop can match.
      mem.WriteU32 (c.A2 ,c.V0 );
      c.V0 = c.V0 &  0x80;
      // Records with flag 0x80 keep their flags but get no box; the second loop sends such matches
      // to loc_flaggedHit without an overlap test.
      if (c.V0 == 0) {
      c.V1 = (uint)(short)mem.ReadU16 (c.A1 -  0x45 );
      mem.WriteU32 (c.S4 ,c.V1 );
      c.V0 = mem.ReadU16 (c.A1 -  0x33 );
      // x is +2 minus +0x10 when +0x14 is nonzero, else +2 plus +0x10; with +2 = 100 and +0x10 = 8
      // that gives 92 or 108.
      if (c.V0 != 0) {
      c.V0 = (uint)(short)mem.ReadU16 (c.A1 -  0x37 );
      c.V0 = c.V1 - c.V0;
      } else {
      c.V0 = (uint)(short)mem.ReadU16 (c.A1 -  0x37 );
      c.V0 = c.V0 + c.V1;
      }
      mem.WriteU32 (c.S4 ,c.V0 );
      c.A0 = (uint)(short)mem.ReadU16 (c.A1 -  0x41 );
      c.V1 = (uint)(short)mem.ReadU16 (c.A1 -  0x35 );
      c.V0 = mem.ReadU32 (c.S4 );
      c.V0 = c.V0 +  0x20;
      // Unsigned compare accepts x from -0x20 to 0x120: x = -0x10 becomes 0x10 and passes, while x
      // = -0x30 wraps to 0xFFFFFFF0 and fails.
      c.V0 = (uint)(c.V0 < 0x141 ? 1 :0);
      if (c.V0 == 0) {
      c.S3 = c.A0 + c.V1;
      } else {
      c.S3 = c.A0 + c.V1;
      c.V0 = c.S3 +  0x20;
      // Same trick for y = +6 plus +0x12, accepting -0x20 to 0x100; both size bytes must also be
      // nonzero for a box to be written.
      c.V0 = (uint)(c.V0 < 0x121 ? 1 :0);
      if (c.V0 != 0) {
      c.V1 = mem.ReadU8 (c.A1 -  0x1 );
      if (c.V1 != 0) {
      c.V0 = mem.ReadU8 (c.A1 );
      if (c.V0 != 0) {
      goto loc_801E38C8;
      }
      }
      }
      }
      // A record outside the window gets its flag slot cleared, so it can never match even though
      // its flags were nonzero.
      mem.WriteU32 (c.A2 ,0 );
      goto loc_801E3910;
    // Box layout is +0 x, +4 x extent, +8 y, +12 y extent; S4 ends 16 bytes past the box start on
    // this path too.
    loc_801E38C8:
      c.S4 = c.S4 +  4;
      mem.WriteU32 (c.S4 ,c.V1 );
      c.S4 = c.S4 +  4;
      mem.WriteU32 (c.S4 ,c.S3 );
      c.V0 = mem.ReadU8 (c.A1 );
      c.S4 = c.S4 +  4;
      mem.WriteU32 (c.S4 ,c.V0 );
      c.S4 = c.S4 +  4;
      goto loc_801E3918;
      }
      }
    loc_801E3910:
      c.S4 = c.S4 +  0x10;
    loc_801E3918:
      c.A2 = c.A2 +  4;
      c.A1 = c.A1 +  0xBC;
      c.A3 = mem.ReadU32 (c.SP +  40 );
      c.V0 = 0x80070000;
      c.V0 = c.V0 +  0x5718;
      c.A3 = c.A3 +  0xBC;
      c.V0 = (uint)(c.A3 < c.V0 ? 1 :0);
      if (c.V0 == 0) {break;
      }
      mem.WriteU32 (c.SP +  40,c.A3 );
      }
      mem.WriteU32 (c.SP +  40,c.A3 );
      }
      // The second array runs from 0x800762D8 up to 0x8007C0D8, 0x5E00 / 0xBC = 128 records; S7
      // points at +0x3E of the current one and advances with it exactly once per record.
      c.A3 = 0x80070000;
      c.A3 = c.A3 +  0x62D8;
      c.V0 = 1;
      if (c.V0 == 0) {
      mem.WriteU32 (c.SP +  40,c.A3 );
      } else {
      mem.WriteU32 (c.SP +  40,c.A3 );
      c.S7 = c.A3 +  0x3E;
      while (true)  {
      Interrupts.Poll (c ,m );
      // S5 is the record's flag word at +0x3C; zero flags, or a zero size byte at +0x46 or +0x47,
      // skip the record to loc_801E3B7C.
      c.S5 = mem.ReadU16 (c.S7 -  2 );
      if (c.S5 != 0) {
      c.V0 = mem.ReadU8 (c.S7 +  8 );
      if (c.V0 != 0) {
      c.V0 = mem.ReadU8 (c.S7 +  9 );
      if (c.V0 != 0) {
      c.V0 = mem.ReadU32 (c.S7 -  10 );
      c.V0 = c.V0 &  0x100;
      // Bit 0x100 of the word at +0x34 skips the record entirely, including the countdown tick
      // below.
      if (c.V0 != 0) {
      c.S0 = 0;
      } else {
      c.S0 = 0;
      // Ticks down the eleven bytes at +0x6D..+0x77, leaving zeros alone; this method indexes them
      // by a first-array record's +0x3A field and skips that record while its byte is nonzero.
      do {
      Interrupts.Poll (c ,m );
      c.A3 = mem.ReadU32 (c.SP +  40 );
      c.V0 = c.S0 &  0xFFFF;
      c.V1 = c.A3 + c.V0;
      c.V0 = mem.ReadU8 (c.V1 +  0x6D );
      if (c.V0 == 0) {
      c.S0 = c.S0 +  1;
      } else {
      c.S0 = c.S0 +  1;
      c.V0 = mem.ReadU8 (c.V1 +  0x6D );
      c.V0 = c.V0 -  1;
      mem.WriteU8 (c.V1 +  0x6D ,(byte)c.V0 );
      }
      c.V0 = c.S0 &  0xFFFF;
      c.V0 = (uint)(c.V0 < 0xB ? 1 :0);
      } while (c.V0 != 0);
      // Same mirrored x as the first loop, here kept in 16 bits in S6.
      c.V0 = mem.ReadU16 (c.S7 -  0x2A );
      c.S6 = mem.ReadU16 (c.S7 -  0x3C );
      if (c.V0 == 0) {
      goto loc_801E39E4;
      }
      c.V0 = mem.ReadU16 (c.S7 -  0x2E );
      c.V0 = c.S6 - c.V0;
      goto loc_801E39EC;
    loc_flaggedHit:
      Interrupts.Poll (c ,m );
      c.V0 = mem.ReadU16 (c.FP +  0x6A );
      mem.WriteU8 (c.SP +  48 ,(byte)c.A3 );
      c.V0 = c.V0 &  0x7F;
      mem.WriteU16 (c.S7 +  6 ,(ushort)c.V0 );
      goto loc_801E3A70;
    loc_801E39E4:
      c.V0 = mem.ReadU16 (c.S7 -  0x2E );
      c.V0 = c.S6 + c.V0;
    loc_801E39EC:
      c.S6 = c.V0;
      c.V0 = c.S6 +  0x1F;
      c.V0 = c.V0 &  0xFFFF;
      c.A0 = mem.ReadU16 (c.S7 -  0x38 );
      c.V1 = mem.ReadU16 (c.S7 -  0x2C );
      // 16-bit window checks: x from -0x1F to 0x11F and y from -0x1F to 0xFF; x = -5 plus 0x1F is
      // 0x1A and passes, x = -0x40 masks to 0xFFDF and fails.
      c.V0 = (uint)(c.V0 < 0x13F ? 1 :0);
      c.A0 = c.A0 + c.V1;
      if (c.V0 == 0) {
      // The y sum is kept at SP+16 because later midpoint, spawn and ring code reads it after
      // calls.
      mem.WriteU16 (c.SP +  16 ,(ushort)c.A0 );
      goto loc_801E3B7C;
      }
      mem.WriteU16 (c.SP +  16 ,(ushort)c.A0 );
      c.V0 = c.A0 +  0x1F;
      c.V0 = c.V0 &  0xFFFF;
      c.V0 = (uint)(c.V0 < 0x11F ? 1 :0);
      if (c.V0 == 0) {
      // Bits 1 to 5 of S5 form the mask matched against slots 1..47; bit 0 selects slot 0, which
      // loc_801E3A70 tests.
      c.S2 = c.S5 &  0x3E;
      goto loc_801E3B7C;
      }
      c.S2 = c.S5 &  0x3E;
      // SP+48 is the hit result byte: 0 means no hit yet, and later paths set 0xFF, 9 or a table
      // byte that is copied to +0x49 of each updated record.
      mem.WriteU8 (c.SP +  48 ,0 );
      c.V0 = mem.ReadU8 (c.S7 +  9 );
      c.V1 = mem.ReadU8 (c.S7 +  8 );
      // Extents minus one: the overlap sum adds these to the other box's extent, so two positions
      // exactly e1 + e2 apart do not count as touching.
      c.S3 = c.V0 -  1;
      c.V1 = c.V1 -  1;
      if (c.S2 == 0) {
      mem.WriteU32 (c.SP +  32 ,c.V1 );
      } else {
      mem.WriteU32 (c.SP +  32 ,c.V1 );
      // The inner loop starts at slot 1 (flag 0x1F800004, box 0x1F8000D0, record 0x80073494) and
      // covers 47 records.
      c.A2 = 0x1F800000;
      c.A2 = c.A2 |  4;
      c.S4 = 0x1F800000;
      c.FP = 0x80070000;
      c.FP = c.FP +  0x3494;
      c.V0 = 1;
      if (c.V0 == 0) {
      c.S4 = c.S4 |  0xD0;
      } else {
      c.S4 = c.S4 |  0xD0;
      // S1 = FP + 0x48, so S1 - 0xE is FP+0x3A, S1 - 0x14 is FP+0x34, S1 + 0x22 is FP+0x6A and S1
      // + 0x70 is FP+0xB8.
      c.S1 = c.FP +  0x48;
      while (true)  {
      Interrupts.Poll (c ,m );
      c.V1 = mem.ReadU32 (c.A2 );
      c.V0 = c.S2 &  0xFFFF;
      c.V0 = c.V0 & c.V1;
      if (c.V0 != 0) {
      // The record's countdown byte at +0x6D indexed by the other record's +0x3A must be zero
      // before a hit can count.
      c.V0 = mem.ReadU16 (c.S1 -  0xE );
      c.A3 = mem.ReadU32 (c.SP +  40 );
      c.V0 = c.A3 + c.V0;
      c.V0 = mem.ReadU8 (c.V0 +  0x6D );
      if (c.V0 != 0) {
      c.V0 = c.V1 &  0x80;
      } else {
      c.V0 = c.V1 &  0x80;
      // Flag 0x80 counts as a hit with no box test; A3 = 0xFF becomes the result byte in
      // loc_flaggedHit.
      if (c.V0 != 0) {
      c.A3 = 0xFF;
      goto loc_flaggedHit;
      }
      c.A3 = 0xFF;
      // Overlap on x: with W = box extent + (x extent - 1), the 16-bit value boxX - x + W must not
      // exceed 2W. Example: boxX 100, extent 8, x 105, own extent 4 gives W = 11 and 6 ≤ 22, a
      // hit; x = 130 gives -19, which reads back as 0xFFED and fails.
      c.V0 = mem.ReadU16 (c.S4 );
      c.S4 = c.S4 +  4;
      c.V1 = mem.ReadU32 (c.S4 );
      c.A3 = mem.ReadU32 (c.SP +  32 );
      c.V1 = c.A3 + c.V1;
      c.V0 = c.V0 - c.S6;
      c.V0 = c.V0 + c.V1;
      // Writing and rereading through SP+24 truncates the sum to 16 bits so negative differences
      // become large and fail the unsigned compare.
      mem.WriteU16 (c.SP +  24 ,(ushort)c.V0 );
      c.V0 = mem.ReadU16 (c.SP +  24 );
      c.V1 = c.V1 <<  1;
      c.V0 = (uint)(c.V1 < c.V0 ? 1 :0);
      if (c.V0 != 0) {
      c.S4 = c.S4 +  4;
      } else {
      c.S4 = c.S4 +  4;
      c.V0 = mem.ReadU16 (c.S4 );
      c.S4 = c.S4 +  4;
      c.V1 = mem.ReadU32 (c.S4 );
      // The same test on y with the y extent minus one in S3 and y from SP+16.
      c.A3 = mem.ReadU16 (c.SP +  16 );
      c.V1 = c.S3 + c.V1;
      c.V0 = c.V0 - c.A3;
      c.V0 = c.V0 + c.V1;
      mem.WriteU16 (c.SP +  24 ,(ushort)c.V0 );
      c.V0 = mem.ReadU16 (c.SP +  24 );
      c.V1 = c.V1 <<  1;
      c.V0 = (uint)(c.V1 < c.V0 ? 1 :0);
      if (c.V0 != 0) {
      // Each failing path bumps S4 so it ends 16 past this box's start, like a full pass through
      // the test.
      c.S4 = c.S4 +  4;
      } else {
      c.S4 = c.S4 +  4;
      // The hit kind is FP+0x6A & 0x7F; when both records carry bit 0x100000 in +0x34, the kind is
      // recorded but +0xB8 and +0x48 of the other record are left alone.
      c.A0 = mem.ReadU16 (c.S1 +  0x22 );
      c.V0 = mem.ReadU32 (c.S1 -  0x14 );
      c.V1 = mem.ReadU32 (c.S7 -  10 );
      c.V0 = c.V0 & c.V1;
      c.V1 = 0x100000;
      c.V0 = c.V0 & c.V1;
      if (c.V0 != 0) {
      c.S0 = c.A0 &  0x7F;
      } else {
      c.S0 = c.A0 &  0x7F;
      c.A3 = mem.ReadU32 (c.SP +  40 );
      c.V0 = c.S5 &  8;
      if (c.V0 == 0) {
      // The other record gets this record's pointer at +0xB8 and the byte +0x48 set to 3 when S5
      // bit 3 is set, else 1.
      mem.WriteU32 (c.S1 +  0x70 ,c.A3 );
      } else {
      mem.WriteU32 (c.S1 +  0x70 ,c.A3 );
      c.A3 = 3;
      mem.WriteU8 (c.S1 ,(byte)c.A3 );
      goto loc_801E3A18;
      }
      c.V0 = 1;
      mem.WriteU8 (c.S1 ,(byte)c.V0 );
    loc_801E3A18:
      c.V0 = c.S0 &  0xFFFF;
      c.A3 = 3;
      // Kind 3 with record flag 0x8000, or kind 4 with flag 0x4000, calls the routine whose
      // address is stored at 0x8003C7DC with A0 = 0x611 and then sets the other record's +0x48 to
      // 2.
      if (c.V0 != c.A3) {
      c.V1 = c.S0 &  0xFFFF;
      } else {
      c.V1 = c.S0 &  0xFFFF;
      c.V0 = mem.ReadU32 (c.S7 -  10 );
      c.V0 = c.V0 &  0x8000;
      if (c.V0 == 0) {
      c.V0 = 4;
      goto loc_801E3A48;
      }
      c.V0 = 4;
      c.V0 = 0x80040000;
      c.V0 = mem.ReadU32 (c.V0 -  0x3824 );
      c.A0 = 0x611;
      c.RA = 0x801A7330;
      Dispatcher.Call (c ,m ,c.V0 );
      c.V0 = 2;
      mem.WriteU8 (c.S1 ,(byte)c.V0 );
      c.V1 = c.S0 &  0xFFFF;
      }
      c.V0 = 4;
    loc_801E3A48:
      if (c.V1 != c.V0) {
      c.A3 = 0xFF;
      goto loc_801E3A64;
      }
      c.A3 = 0xFF;
      c.V0 = mem.ReadU32 (c.S7 -  10 );
      c.V0 = c.V0 &  0x4000 ;
      if (c.V0 == 0) {goto loc_801E3A64;
      }
      c.V0 = 0x80040000;
      c.V0 = mem.ReadU32 (c.V0 -  0x3824 );
      c.A0 = 0x611;
      c.RA = 0x801A7370;
      Dispatcher.Call (c ,m ,c.V0 );
      c.V0 = 2;
      mem.WriteU8 (c.S1 ,(byte)c.V0 );
      }
      c.A3 = 0xFF;
    loc_801E3A64:
      mem.WriteU16 (c.S7 +  6 ,(ushort)c.S0 );
      mem.WriteU8 (c.SP +  48 ,(byte)c.A3 );
      goto loc_801E3A70;
      }
      c.A2 = c.A2 +  4;
      goto loc_nextHitbox;
      }
      c.A2 = c.A2 +  4;
      c.S4 = c.S4 +  8;
      goto loc_nextHitbox;
      }
      }
      c.A2 = c.A2 +  4;
      c.S4 = c.S4 +  0x10;
    loc_nextHitbox:
      c.FP = c.FP +  0xBC;
      c.V0 = 0x80070000;
      c.V0 = c.V0 +  0x5718;
      c.V0 = (uint)(c.FP < c.V0 ? 1 :0);
      if (c.V0 == 0) {break;
      }
      c.S1 = c.S1 +  0xBC;
      }
      c.S1 = c.S1 +  0xBC;
      }
      }
    loc_801E3A70:
      c.V0 = c.S5 &  1;
      if (c.V0 != 0) {
      c.V0 = mem.ReadU8 (c.SP +  48 );
      if (c.V0 != 0) {
      c.A2 = 0x1F800000;
      goto loc_801E3BE8;
      }
      c.A2 = 0x1F800000;
      c.FP = 0x80070000;
      c.FP = c.FP +  0x33D8;
      c.V0 = 0x80070000;
      // 0x80073412 is +0x3A of record 0, used as the countdown index as in the inner loop.
      c.V0 = mem.ReadU16 (c.V0 +  0x3412 );
      c.A3 = mem.ReadU32 (c.SP +  40 );
      c.S4 = 0x1F800000;
      c.V0 = c.A3 + c.V0;
      c.V0 = mem.ReadU8 (c.V0 +  0x6D );
      if (c.V0 != 0) {
      c.S4 = c.S4 |  0xC0;
      } else {
      c.S4 = c.S4 |  0xC0;
      c.V0 = mem.ReadU32 (c.A2 );
      c.V0 = c.V0 &  1;
      if (c.V0 != 0) {
      c.V0 = mem.ReadU16 (c.S4 );
      c.S4 = 0x1F800000;
      c.V1 = 0x1F800000;
      // Record 0's box sits at 0x1F8000C0 with extents at +0xC4 and +0xCC; the test matches the
      // inner loop's.
      c.V1 = mem.ReadU32 (c.V1 +  0xC4 );
      c.A3 = mem.ReadU32 (c.SP +  32 );
      c.V1 = c.A3 + c.V1;
      c.V0 = c.V0 - c.S6;
      c.V0 = c.V0 + c.V1;
      mem.WriteU16 (c.SP +  24 ,(ushort)c.V0 );
      c.V0 = mem.ReadU16 (c.SP +  24 );
      c.V1 = c.V1 <<  1;
      c.V0 = (uint)(c.V1 < c.V0 ? 1 :0);
      if (c.V0 != 0) {
      c.S4 = c.S4 |  0xC8;
      } else {
      c.S4 = c.S4 |  0xC8;
      c.V0 = mem.ReadU16 (c.S4 );
      c.S4 = 0x1F800000;
      c.V1 = 0x1F800000;
      c.V1 = mem.ReadU32 (c.V1 +  0xCC );
      c.A3 = mem.ReadU16 (c.SP +  16 );
      c.V1 = c.S3 + c.V1;
      c.V0 = c.V0 - c.A3;
      c.V0 = c.V0 + c.V1;
      mem.WriteU16 (c.SP +  24 ,(ushort)c.V0 );
      c.V0 = mem.ReadU16 (c.SP +  24 );
      c.V1 = c.V1 <<  1;
      c.V0 = (uint)(c.V1 < c.V0 ? 1 :0);
      if (c.V0 != 0) {
      c.S4 = c.S4 |  0xD0;
      } else {
      c.S4 = c.S4 |  0xD0;
      // When record 0's signed +0x3E is below this record's +0x40, record 0 takes +0x40 into +0x3E
      // and +0x42 into +0x44, stores this record at +0xB8 and sets +0x48 to 3 or 1 by S5 bit 3.
      c.V1 = (uint)(short)mem.ReadU16 (c.S7 +  2 );
      if (c.V1 != 0) {
      c.V0 = 0x80070000;
      c.V0 = (uint)(short)mem.ReadU16 (c.V0 +  0x3416 );
      c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 :0);
      if (c.V0 == 0) {
      c.V0 = c.S5 &  8;
      } else {
      c.V0 = c.S5 &  8;
      c.A3 = mem.ReadU32 (c.SP +  40 );
      c.At = 0x80070000;
      mem.WriteU32 (c.At +  0x3490 ,c.A3 );
      if (c.V0 == 0) {
      c.A3 = 3;
      } else {
      c.A3 = 3;
      c.At = 0x80070000;
      mem.WriteU8 (c.At +  0x3420 ,(byte)c.A3 );
      goto loc_801E3B54;
      }
      c.V0 = 1;
      c.At = 0x80070000;
      mem.WriteU8 (c.At +  0x3420 ,(byte)c.V0 );
    loc_801E3B54:
      c.V0 = mem.ReadU16 (c.S7 +  4 );
      mem.WriteU16 (c.FP +  0x44 ,(ushort)c.V0 );
      c.V0 = mem.ReadU16 (c.S7 +  2 );
      mem.WriteU16 (c.FP +  0x3E ,(ushort)c.V0 );
      }
      }
      // Any slot 0 overlap marks a hit: result byte 0xFF, record +0x48 = 0x80 and +0x44 = record
      // 0's +0x6A & 0x7F.
      c.A3 = 0xFF;
      mem.WriteU8 (c.SP +  48 ,(byte)c.A3 );
      c.V1 = mem.ReadU16 (c.FP +  0x6A );
      c.V0 = 0x80;
      mem.WriteU8 (c.S7 +  0xA ,(byte)c.V0 );
      c.V1 = c.V1 &  0x7F;
      mem.WriteU16 (c.S7 +  6 ,(ushort)c.V1 );
      }
      }
      }
      }
      }
      // No hit from either slot test leaves the record untouched beyond its countdown tick.
      c.V0 = mem.ReadU8 (c.SP +  48 );
      if (c.V0 == 0) {
      goto loc_801E3B7C;
      }
    loc_801E3BE8:
      c.A0 = mem.ReadU32 (c.S7 +  0x1E );
      if (c.A0 == 0) {
      c.S3 = c.A0;
      } else {
      c.S3 = c.A0;
      c.V0 = mem.ReadU16 (c.S7 +  6 );
      mem.WriteU16 (c.S3 +  0x44 ,(ushort)c.V0 );
      c.V0 = mem.ReadU8 (c.S7 +  0xA );
      mem.WriteU8 (c.S3 +  0x48 ,(byte)c.V0 );
      goto loc_801E3C18;
      }
      c.S3 = mem.ReadU32 (c.SP +  40 );
    loc_801E3C18:
      c.V0 = mem.ReadU32 (c.S3 +  0x34 );
      c.V0 = c.V0 &  0x100;
      if (c.V0 == 0) {
      c.V0 = mem.ReadU8 (c.SP +  48 );
      if (c.V0 != 0) {
      // The kind is kept at SP+24; the drop path later checks it for 5.
      c.V0 = mem.ReadU16 (c.FP +  0x6A );
      c.V0 = c.V0 &  0x7F;
      mem.WriteU16 (c.SP +  24 ,(ushort)c.V0 );
      c.V1 = mem.ReadU16 (c.SP +  24 );
      c.V0 = 2;
      // Kind 2, or kind 6 with S5 bit 5, calls AllocEntity_rare and then 0x801A922C with A0 = 7.
      if (c.V1 == c.V0) {
      c.V0 = 6;
      } else {
      c.V0 = 6;
      if (c.V1 != c.V0) {
      c.V0 = c.S5 &  0x20;
      goto loc_801E3C70;
      }
      c.V0 = c.S5 &  0x20;
      if (c.V0 == 0) {
      goto loc_801E3C70;
      }
      }
      // AllocEntity_rare gets A0 = 0x8007A958 and A1 = 0x8007C0D8, the last 32 records of the
      // 128-record array (0x4680 / 0xBC = 96); its V0 is used as a record pointer, zero meaning
      // none.
      c.A0 = 0x80080000;
      c.A0 = c.A0 -  0x56A8 ;
      c.A1 = c.A0 +  0x1780;
      c.RA = 0x801A75BC;
      AllocEntity_rare (c ,m );
      c.S1 = c.V0;
      if (c.S1 == 0) {
      c.A0 = 7;
      } else {
      c.A0 = 7;
      c.A1 = mem.ReadU32 (c.SP +  40 );
      c.A2 = c.S1;
      c.RA = 0x801A75D4;
      Dispatcher.Call (c ,m ,0x801A922C );
      }
    loc_801E3C70:
      c.V0 = mem.ReadU16 (c.S3 +  0x3A );
      c.V0 = c.V0 <<  1;
      c.At = 0x80180000;
      c.At = c.At + c.V0;
      c.S5 = mem.ReadU16 (c.At +  0xB0C );
      if (c.S5 == 0) {
      c.V0 = 0xFFFF;
      } else {
      c.V0 = 0xFFFF;
      c.V0 = c.S5 + c.V0;
      c.A1 = c.V0 &  7;
      c.A0 = 1;
      c.V0 = c.V0 &  0xFFFF;
      c.V0 = c.V0 >>  3;
      c.At = 0x80040000;
      c.At = c.At + c.V0;
      c.V1 = mem.ReadU8 (c.At -  0x4084 );
      c.A0 = c.A0 <<  (int)(c.A1 &  0x1F );
      c.V1 = c.V1 | c.A0;
      c.At = 0x80040000;
      c.At = c.At + c.V0;
      mem.WriteU8 (c.At -  0x4084 ,(byte)c.V1 );
      }
      c.V0 = 0x80090000;
      c.V0 = mem.ReadU8 (c.V0 +  0x7973 );
      c.V0 = c.V0 &  2;
      // Runs at most once per target: bit 0x1000000 at S3+0x34 is set after BottomCornerText_rare,
      // and a pending call with 0x80097414 is made first when 0x80097410 is nonzero, then cleared.
      if (c.V0 == 0) {
      c.S1 = 0x1000000;
      } else {
      c.S1 = 0x1000000;
      c.V0 = mem.ReadU32 (c.S3 +  0x34 );
      c.V0 = c.V0 & c.S1;
      if (c.V0 == 0) {
      c.S0 = 0x80090000;
      c.S0 = c.S0 +  0x7410 ;
      c.V0 = mem.ReadU32 (c.S0 );
      if (c.V0 != 0) {
      c.A0 = 0x80090000;
      c.A0 = mem.ReadU32 (c.A0 +  0x7414 );
      c.V0 = 0x80040000;
      c.V0 = mem.ReadU32 (c.V0 -  0x384C );
      c.RA = 0x801A768C;
      Dispatcher.Call (c ,m ,c.V0 );
      mem.WriteU32 (c.S0 ,0 );
      }
      // Entries of the table pointed to by 0x8003C808 are 40 bytes (index × 5 × 8); index 3 gives
      // offset 120, and the entry's first word goes to BottomCornerText_rare in A0.
      c.V1 = mem.ReadU16 (c.S3 +  0x3A );
      c.V0 = c.V1 <<  2;
      c.V0 = c.V0 + c.V1;
      c.V1 = 0x80040000;
      c.V1 = mem.ReadU32 (c.V1 -  0x37F8 );
      c.V0 = c.V0 <<  3;
      c.V0 = c.V0 + c.V1;
      c.A0 = mem.ReadU32 (c.V0 );
      c.A1 = 0;
      c.RA = 0x801A76BC;
      BottomCornerText_rare (c ,m );
      c.V0 = mem.ReadU32 (c.S3 +  0x34 );
      c.V0 = c.V0 | c.S1;
      mem.WriteU32 (c.S3 +  0x34 ,c.V0 );
      }
      }
      c.V0 = mem.ReadU16 (c.S7 -  2 );
      c.V0 = c.V0 &  8;
      if (c.V0 == 0) {
      // The result byte is cleared so the damage paths below can set their own value.
      mem.WriteU8 (c.SP +  48 ,0 );
      } else {
      mem.WriteU8 (c.SP +  48 ,0 );
      c.V0 = mem.ReadU16 (c.FP +  0x3C );
      c.V0 = c.V0 &  4;
      // S5 bit 3 with the first-array record's +0x3C bit 2 goes straight to the zero-counter path.
      if (c.V0 != 0) {goto loc_801E3E5C;
      }
      }
      // A target whose signed +0x3E is already zero also goes to loc_801E3E5C; +0x40 of the
      // first-array record, when zero, means no change to it.
      c.V0 = (uint)(short)mem.ReadU16 (c.S3 +  0x3E );
      if (c.V0 != 0) {
      c.V0 = (uint)(short)mem.ReadU16 (c.FP +  0x40 );
      if (c.V0 == 0) {
      c.S5 = 0;
      } else {
      c.S5 = 0;
      c.V0 = mem.ReadU16 (c.FP +  0x3C );
      c.V0 = c.V0 &  0x80;
      if (c.V0 == 0) {
      // Unless the first-array record has flag 0x80 (records that never got a box), the hit point
      // becomes the midpoint of both boxes, rounded toward zero: x 10 and box x 21 give 15, and -7
      // gives -3 in the low 16 bits.
      c.S4 = c.S4 -  0x10;
      c.V0 = mem.ReadU16 (c.S4 );
      c.S4 = c.S4 +  8;
      c.A3 = mem.ReadU16 (c.SP +  16 );
      c.V0 = c.S6 + c.V0;
      c.V0 = c.V0 <<  16;
      c.V1 = (uint)((int)c.V0 >> 16);
      c.V0 = c.V0 >> 31;
      c.V1 = c.V1 + c.V0;
      c.V0 = mem.ReadU16 (c.S4 );
      c.S6 = c.V1 >> 1;
      c.V0 = c.A3 + c.V0;
      c.V0 = c.V0 <<  16;
      c.V1 = (uint)((int)c.V0 >> 16);
      c.V0 = c.V0 >> 31;
      c.V1 = c.V1 + c.V0;
      c.V1 = c.V1 >> 1;
      mem.WriteU16 (c.SP +  16 ,(ushort)c.V1 );
      }
      // List head is 0x80086FEC + 52 × (u32 at 0x800973F8); index 2 gives 0x80087054.
      c.V0 = 0x80090000;
      c.V0 = mem.ReadU32 (c.V0 +  0x73F8 );
      c.V1 = c.V0 <<  1;
      c.V1 = c.V1 + c.V0;
      c.V1 = c.V1 <<  2;
      c.V1 = c.V1 + c.V0;
      c.V1 = c.V1 <<  2;
      c.V0 = 0x80080000;
      c.V0 = c.V0 +  0x6FEC ;
      c.S0 = c.V1 + c.V0;
      if (c.S0 != 0) {
      // Takes the first node whose +0x32 is 8, places it near the hit point and sets +0x32 to 2 so
      // it is not picked again until the final loop returns it to 8.
      do {
      Interrupts.Poll (c ,m );
      c.V1 = mem.ReadU16 (c.S0 +  0x32 );
      c.V0 = 8;
      if (c.V1 != c.V0) {
      c.V0 = 0x199;
      } else {
      c.V0 = 0x199;
      mem.WriteU16 (c.S0 +  0xE ,(ushort)c.V0 );
      c.RA = 0x801A77BC;
      // Random x start is S6 - 13..S6 - 6 and y start y - 10..y - 3; each gets -3 and +0x1D
      // written to two fields, a 32-unit span.
      Random_rare (c ,m );
      c.V0 = c.V0 &  7;
      c.V0 = c.V0 - 0xD;
      c.V0 = c.S6 + c.V0;
      c.V1 = c.V0 -  3;
      c.V0 = c.V0 +  0x1D;
      mem.WriteU16 (c.S0 +  0x20 ,(ushort)c.V1 );
      mem.WriteU16 (c.S0 +  8 ,(ushort)c.V1 );
      mem.WriteU16 (c.S0 +  0x2C ,(ushort)c.V0 );
      mem.WriteU16 (c.S0 +  0x14 ,(ushort)c.V0 );
      c.RA = 0x801A77E4;
      Random_rare (c ,m );
      c.V0 = c.V0 &  7;
      c.A3 = mem.ReadU16 (c.SP +  16 );
      c.V0 = c.V0 - 0xA;
      mem.WriteU8 (c.S0 +  0x13 ,0 );
      c.V0 = c.A3 + c.V0;
      c.V1 = c.V0 -  3;
      c.V0 = c.V0 +  0x1D;
      mem.WriteU16 (c.S0 +  0x16 ,(ushort)c.V1 );
      mem.WriteU16 (c.S0 +  0xA ,(ushort)c.V1 );
      mem.WriteU16 (c.S0 +  0x2E ,(ushort)c.V0 );
      mem.WriteU16 (c.S0 +  0x22 ,(ushort)c.V0 );
      c.V1 = mem.ReadU16 (c.FP +  0x24 );
      // Node +0x26 is one more than the larger of the two records' +0x24.
      c.V0 = mem.ReadU16 (c.S7 -  0x1A );
      c.V0 = (uint)(c.V0 < c.V1 ? 1 :0);
      if (c.V0 != 0) {
      c.V0 = mem.ReadU16 (c.FP +  0x24 );
      c.V0 = c.V0 +  1;
      } else {
      c.V0 = mem.ReadU16 (c.S7 -  0x1A );
      c.V0 = c.V0 +  1;
      }
      mem.WriteU16 (c.S0 +  0x26 ,(ushort)c.V0 );
      c.V0 = 2;
      mem.WriteU16 (c.S0 +  0x32 ,(ushort)c.V0 );
      break;
      }
      c.S0 = mem.ReadU32 (c.S0 );
      } while (c.S0 != 0);
      }
      c.V0 = (uint)(short)mem.ReadU16 (c.FP +  0x40 );
      if (c.V0 == 0) {
      c.A3 = 0x7FFF;
      } else {
      c.A3 = 0x7FFF;
      c.V0 = (uint)(short)mem.ReadU16 (c.S3 +  0x3E );
      // A target at 0x7FFF is never changed: S5 = 0 takes the no-change path.
      if (c.V0 == c.A3) {
      c.S5 = 0;
      goto loc_801E3E6C;
      }
      c.S5 = 0;
      // The routine at 0x8003C828 gets this record and the first-array record; its V0 in S5
      // decides the change, forced to 0 when the latter's +0x3C equals 4.
      c.A0 = mem.ReadU32 (c.SP +  40 );
      c.V0 = 0x80040000;
      c.V0 = mem.ReadU32 (c.V0 -  0x37D8 );
      c.A1 = c.FP;
      c.RA = 0x801A7898;
      Dispatcher.Call (c ,m ,c.V0 );
      c.S5 = c.V0;
      c.V1 = mem.ReadU16 (c.FP +  0x3C );
      c.V0 = 4;
      if (c.V1 == c.V0) {
      c.S5 = 0;
      }
      c.V0 = 0x80090000;
      c.V0 = mem.ReadU8 (c.V0 +  0x796F );
      c.V0 = c.V0 &  2;
      if (c.V0 == 0) {
      c.V1 = 0x4000000;
      goto loc_801E3E6C;
      }
      c.V1 = 0x4000000;
      c.V0 = mem.ReadU32 (c.S3 +  0x34 );
      c.V0 = c.V0 & c.V1;
      if (c.V0 != 0) {
      c.V0 = c.S5 &  0xFFFF;
      goto loc_801E3E6C;
      }
      c.V0 = c.S5 &  0xFFFF;
      // With 0x8009796F bit 1 set, target bit 0x4000000 clear and a nonzero value, a record from
      // 0x8007D858..0x8007EFD8 gets the hit point, value, +0x26 = 4 and +0x28 = 0x801A808C.
      if (c.V0 == 0) {
      c.V1 = c.S5 &  0xFFFF;
      goto loc_801E3E6C0;
      }
      c.V1 = c.S5 &  0xFFFF;
      c.A0 = 0x80080000;
      c.A0 = c.A0 -  0x27A8;
      c.A1 = c.A0 +  0x1780;
      c.RA = 0x801A78F4;
      AllocEntity_rare (c ,m );
      c.S1 = c.V0;
      if (c.S1 == 0) {
      c.V1 = c.S5 &  0xFFFF;
      goto loc_801E3E6C0;
      }
      c.V1 = c.S5 &  0xFFFF;
      c.A0 = c.S1;
      c.RA = 0x801A7908;
      Dispatcher.Call (c ,m ,0x801A9F58 );
      c.V0 = 4;
      mem.WriteU16 (c.S1 +  0x26 ,(ushort)c.V0 );
      c.V0 = 0x801B0000;
      c.V0 = c.V0 -  0x7F74 ;
      mem.WriteU32 (c.S1 +  0x28 ,c.V0 );
      mem.WriteU16 (c.S1 +  2 ,(ushort)c.S6 );
      c.A3 = mem.ReadU16 (c.SP +  16 );
      mem.WriteU16 (c.S1 +  0x30 ,(ushort)c.S5 );
      mem.WriteU16 (c.S1 +  6 ,(ushort)c.A3 );
      goto loc_801E3E6C;
      }
      c.S5 = 0;
      }
    loc_801E3E6C:
      c.V1 = c.S5 &  0xFFFF;
    loc_801E3E6C0:
      c.V0 = 0xC000;
      // Value 0xC000 changes nothing but sets bit 0x20 of S3+0x48.
      if (c.V1 == c.V0) {
      c.V0 = c.S5 &  0x8000;
      } else {
      c.V0 = c.S5 &  0x8000;
      // Any other value with bit 15 sets the result byte to 9; without it, the first set bit of
      // +0x42 above 0x3F matched in the 10-entry table at 0x80180E40 picks a byte from 0x80180E54.
      if (c.V0 == 0) {
      c.A3 = 9;
      } else {
      c.A3 = 9;
      mem.WriteU8 (c.SP +  48 ,(byte)c.A3 );
      goto loc_801E3F14;
      }
      c.S2 = mem.ReadU16 (c.FP +  0x42 );
      c.V0 = c.S2 &  0xFFC0;
      if (c.V0 == 0) {
      c.S0 = 0;
      goto loc_801E3F14;
      }
      c.S0 = 0;
      c.A0 = 0x80180000;
      c.A0 = c.A0 +  0xE40;
      c.V1 = c.S0 &  0xFFFF;
      while (true)  {
      Interrupts.Poll (c ,m );
      c.V0 = c.V1 <<  1;
      c.V0 = c.V0 + c.A0;
      c.V0 = mem.ReadU16 (c.V0 );
      c.V0 = c.S2 & c.V0;
      if (c.V0 != 0) {
      c.S0 = c.S0 +  1;
      goto loc_801E3EF4;
      }
      c.S0 = c.S0 +  1;
      c.V0 = c.S0 &  0xFFFF;
      c.V0 = (uint)(c.V0 < 0xA ? 1 :0);
      if (c.V0 == 0) {break;
      }
      c.V1 = c.S0 &  0xFFFF;
      }
      c.V1 = c.S0 &  0xFFFF;
      c.V0 = c.S5 &  0xFFFF;
      goto loc_801E404C;
    loc_801E3EF4:
      c.At = 0x80180000;
      c.At = c.At + c.V1;
      c.V1 = mem.ReadU8 (c.At +  0xE54 );
      mem.WriteU8 (c.SP +  48 ,(byte)c.V1 );
      goto loc_801E3F14;
      }
      c.V0 = mem.ReadU8 (c.S3 +  0x48 );
      c.S5 = 0;
      c.V0 = c.V0 |  0x20;
      mem.WriteU8 (c.S3 +  0x48 ,(byte)c.V0 );
    loc_801E3F14:
      c.V0 = c.S5 &  0xFFFF;
    loc_801E404C:
      if (c.V0 == 0) {
      c.V0 = c.S5 &  0x8000;
      goto loc_801E4100;
      }
      c.V0 = c.S5 &  0x8000;
      // Bit 15 adds the low 14 bits to +0x3E, capped by the table entry's +4: 50 plus 0x8014 gives
      // 70, cut to 64 if the cap is 64.
      if (c.V0 == 0) {
      c.V0 = c.S5 &  0x3FFF;
      } else {
      c.V0 = c.S5 &  0x3FFF;
      c.V1 = mem.ReadU16 (c.S3 +  0x3E );
      c.A0 = mem.ReadU16 (c.S3 +  0x3A );
      c.V1 = c.V1 + c.V0;
      c.V0 = c.A0 <<  2;
      c.V0 = c.V0 + c.A0;
      c.V0 = c.V0 <<  3;
      mem.WriteU16 (c.S3 +  0x3E ,(ushort)c.V1 );
      c.A0 = 0x80040000;
      c.A0 = mem.ReadU32 (c.A0 -  0x37F8 );
      c.V1 = c.V1 <<  16;
      c.V0 = c.V0 + c.A0;
      c.S2 = mem.ReadU16 (c.V0 +  0x4 );
      c.V1 = (uint)((int)c.V1 >> 16);
      c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 :0);
      if (c.V1 == 0) {goto loc_801E40E4;
      }
      mem.WriteU16 (c.S3 +  0x3E ,(ushort)c.S2 );
      goto loc_801E40E4;
      }
      // Otherwise, if S3+0x34 bit 0x10 is set, the routine at 0x8003C7DC is called with 0x705 when
      // 0x8003C9A0 is nonzero, else 0x62E when +0x6A bit 0x80 is set, else 0x678.
      c.V0 = mem.ReadU32 (c.S3 +  0x34 );
      c.V0 = c.V0 &  0x10;
      if (c.V0 == 0) {
      c.S5 = c.S5 &  0x3FFF;
      } else {
      c.S5 = c.S5 &  0x3FFF;
      c.V0 = 0x80040000;
      c.V0 = mem.ReadU32 (c.V0 -  0x3660 );
      if (c.V0 == 0) {
      c.A0 = 0x705;
      } else {
      c.A0 = 0x705;
      c.V0 = 0x80040000;
      c.V0 = mem.ReadU32 (c.V0 -  0x3824 );
      goto loc_801E4094;
      }
      c.V0 = mem.ReadU16 (c.FP +  0x6A );
      c.V0 = c.V0 &  0x80;
      if (c.V0 == 0) {
      c.A0 = 0x62E;
      } else {
      c.A0 = 0x62E;
      c.V0 = 0x80040000;
      c.V0 = mem.ReadU32 (c.V0 -  0x3824 );
      goto loc_801E4094;
      }
      c.V0 = 0x80040000;
      c.V0 = mem.ReadU32 (c.V0 -  0x3824 );
      c.A0 = 0x678;
      loc_801E4094:
      c.RA = 0x801A7A98;
      Dispatcher.Call (c ,m ,c.V0 );
      }
      c.V1 = (uint)(short)mem.ReadU16 (c.S3 +  0x3E );
      c.V0 = 0x7FFE;
      // A target at 0x7FFE keeps its value; else +0x48 gets 3 when value < 2 × change, 2 when < 4
      // × change, else 1. Example: 30 and 12 give 2, leaving 18.
      if (c.V1 == c.V0) {
      c.A0 = c.S5 &  0xFFFF;
      } else {
      c.A0 = c.S5 &  0xFFFF;
      c.V0 = c.A0 <<  1;
      c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 :0);
      if (c.V0 != 0) {
      c.V0 = mem.ReadU8 (c.S3 +  0x48 );
      c.V0 = c.V0 |  3;
      } else {
      c.V0 = c.A0 <<  2;
      c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 :0);
      if (c.V0 != 0) {
      c.V0 = mem.ReadU8 (c.S3 +  0x48 );
      c.V0 = c.V0 |  2;
      } else {
      c.V0 = mem.ReadU8 (c.S3 +  0x48 );
      c.V0 = c.V0 |  1;
      }
      }
      mem.WriteU8 (c.S3 +  0x48 ,(byte)c.V0 );
      c.V0 = mem.ReadU16 (c.S3 +  0x3E );
      c.V0 = c.V0 - c.S5;
      mem.WriteU16 (c.S3 +  0x3E ,(ushort)c.V0 );
      }
      c.V0 = mem.ReadU16 (c.FP +  0x42 );
      c.V0 = c.V0 &  0x40;
      // First-array +0x42 bit 6 with target +0x3C bit 4 passes A0 = 0xD to 0x801A922C; +0x30 = 1
      // only when this record's x is left of the hit x.
      if (c.V0 != 0) {
      c.V0 = mem.ReadU16 (c.S3 +  0x3C );
      c.V0 = c.V0 &  0x10;
      if (c.V0 != 0) {
      c.A0 = 0x80080000;
      c.A0 = c.A0 -  0x56A8 ;
      c.A1 = c.A0 +  0x1780;
      c.RA = 0x801A7B38;
      AllocEntity_rare (c ,m );
      c.S1 = c.V0;
      if (c.S1 == 0) {
      c.A0 = 0xD;
      } else {
      c.A0 = 0xD;
      c.A1 = mem.ReadU32 (c.SP +  40 );
      c.A2 = c.S1;
      c.RA = 0x801A7B50;
      Dispatcher.Call (c ,m ,0x801A922C );
      c.V0 = c.S6 <<  16;
      c.V1 = (uint)(short)mem.ReadU16 (c.S7 -  0x3C );
      c.V0 = (uint)((int)c.V0 >> 16);
      c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 :0);
      if (c.V1 == 0) {
      c.V0 = 1;
      } else {
      c.V0 = 1;
      mem.WriteU16 (c.S1 +  0x30 ,(ushort)c.V0 );
      }
      mem.WriteU16 (c.S1 +  2 ,(ushort)c.S6 );
      c.A3 = mem.ReadU16 (c.SP +  16 );
      c.V0 = 0xC0;
      mem.WriteU16 (c.S1 +  6 ,(ushort)c.A3 );
      mem.WriteU16 (c.S1 +  0x24 ,(ushort)c.V0 );
      }
      }
      }
    loc_801E40E4:
      c.V0 = (uint)(short)mem.ReadU16 (c.S3 +  0x3E );
      // A result of zero or below takes the zero-counter path at loc_801E3E5C.
      if ((int)c.V0 <= 0) {
      c.S1 = c.S3;
      } else {
      c.S1 = c.S3;
      c.A1 = mem.ReadU16 (c.FP +  0x3A );
      c.A2 = 0x400000;
      c.V1 = c.S1 + c.A1;
      // Walks the ring linked through +0x60 from S3; each member's countdown at the first-array
      // +0x3A index gets its +0x49, one more for members above S3 in memory.
      while (true)  {
      Interrupts.Poll (c ,m );
      c.A0 = mem.ReadU8 (c.FP +  0x49 );
      c.V0 = (uint)(c.S3 < c.S1 ? 1 :0);
      if (c.V0 == 0) {
      mem.WriteU8 (c.V1 +  0x6D ,(byte)c.A0 );
      } else {
      mem.WriteU8 (c.V1 +  0x6D ,(byte)c.A0 );
      c.V0 = c.A0 +  1;
      mem.WriteU8 (c.V1 +  0x6D ,(byte)c.V0 );
      }
      c.V0 = mem.ReadU32 (c.S7 -  10 );
      c.V0 = c.V0 & c.A2;
      if (c.V0 == 0) {
      // +0x58 is copied from the first-array record unless this record's +0x34 has bit 0x400000.
      c.V0 = mem.ReadU16 (c.FP +  0x58 );
      mem.WriteU16 (c.S1 +  0x58 ,(ushort)c.V0 );
      }
      c.V0 = mem.ReadU16 (c.S1 +  0x6A );
      if (c.V0 == 0) {
      c.V0 = mem.ReadU32 (c.S1 +  0x34 );
      c.V0 = c.V0 &  0xF;
      if (c.V0 == 0) {
      c.V0 = mem.ReadU16 (c.S1 +  0x16 );
      mem.WriteU16 (c.S1 +  0x6A ,(ushort)c.V0 );
      }
      }
      c.V0 = mem.ReadU32 (c.S1 +  0x34 );
      c.A3 = mem.ReadU8 (c.SP +  48 );
      c.V0 = c.V0 |  0xF;
      mem.WriteU8 (c.S1 +  0x49 ,(byte)c.A3 );
      mem.WriteU32 (c.S1 +  0x34 ,c.V0 );
      c.S1 = mem.ReadU32 (c.S1 +  0x60 );
      // A null link ends the walk like a full loop; either way S7 advances once.
      if (c.S1 == 0) {goto loc_801E3B7C;
      }
      if (c.S1 == c.S3) {
      break;
      }
      c.V1 = c.S1 + c.A1;
      }
      c.V1 = c.S1 + c.A1;
      c.S7 = c.S7 +  0xBC;
      goto loc_nextEntity;
      }
      }
    // Zero-counter path: the target's 40-byte table entry is kept in S6 for the calls and drop
    // choice below.
    loc_801E3E5C:
      c.A0 = c.S3;
      c.RA = 0x801A7C40;
      PreventEntityFromRespawning_rare (c ,m );
      c.V0 = mem.ReadU16 (c.S3 +  0x3A );
      c.A0 = 0x80040000;
      c.A0 = mem.ReadU32 (c.A0 -  0x37F8 );
      c.V1 = c.V0 <<  2;
      c.V1 = c.V1 + c.V0;
      c.V1 = c.V1 <<  3;
      c.V0 = mem.ReadU8 (c.S3 +  0x48 );
      c.V0 = c.V0 &  0x80;
      if (c.V0 != 0) {
      c.S6 = c.V1 + c.A0;
      } else {
      c.S6 = c.V1 + c.A0;
      c.A0 = mem.ReadU16 (c.S6 +  0x18 );
      c.A1 = mem.ReadU16 (c.S6 +  0x16 );
      c.V0 = 0x80040000;
      c.V0 = mem.ReadU32 (c.V0 -  0x37B8 );
      c.RA = 0x801A7C88;
      // Unless target +0x48 bit 0x80 is set, the routine at 0x8003C848 gets the entry's +0x18 and
      // +0x16.
      Dispatcher.Call (c ,m ,c.V0 );
      c.V0 = mem.ReadU32 (c.S3 +  0x34 );
      c.V0 = c.V0 &  0x1000;
      if (c.V0 == 0) {
      c.V0 = 0xF0000;
      } else {
      c.V0 = 0xF0000;
      c.A0 = 0x80090000;
      c.A0 = c.A0 +  0x7BF4;
      // With bit 0x1000 set, the counter at 0x80097BF4 goes up by one until it passes 0xF423E, so
      // it stops at 0xF423F.
      c.V1 = mem.ReadU32 (c.A0 );
      c.V0 = c.V0 |  0x423E;
      c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 :0);
      if (c.V0 != 0) {
      c.V0 = c.V1 +  1;
      } else {
      c.V0 = c.V1 +  1;
      mem.WriteU32 (c.A0 ,c.V0 );
      }
      }
      }
      c.V0 = mem.ReadU16 (c.S3 +  0x34 );
      // Bits 0xC00 of +0x34 give index 1..3 into bytes at 0x80180E2C; that byte goes to the
      // routine at 0x8003C878, whose V0 is the threshold. rand & 0xFF in S0 must be below it: roll
      // 40 against 64 spawns.
      c.S0 = c.V0 &  0xC00;
      if (c.S0 == 0) {
      c.S1 = c.S3;
      } else {
      c.S1 = c.S3;
      c.RA = 0x801A7CD8;
      SoTN_main.rand (c ,m );
      c.V1 = c.S0 >>  10;
      c.At = 0x80180000;
      c.At = c.At + c.V1;
      c.A0 = mem.ReadU8 (c.At +  0xE2C );
      c.V1 = 0x80040000;
      c.V1 = mem.ReadU32 (c.V1 -  0x3788 );
      c.S0 = c.V0 &  0xFF;
      c.RA = 0x801A7CFC;
      Dispatcher.Call (c ,m ,c.V1 );
      c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 :0);
      if (c.S0 == 0) {
      c.S1 = c.S3;
      } else {
      c.S1 = c.S3;
      c.A0 = 0x80080000;
      c.A0 = c.A0 -  0x56A8 ;
      c.A1 = c.A0 +  0x1780;
      c.RA = 0x801A7D18;
      AllocEntity_rare (c ,m );
      c.S1 = c.V0;
      if (c.S1 == 0) {
      c.S5 = 0;
      } else {
      c.S5 = 0;
      c.V1 = mem.ReadU16 (c.SP +  24 );
      c.V0 = 5;
      // Kind 5 scans (threshold, value) pairs at 0x80180EA0 and takes the first value whose
      // threshold is not below rand & 0xFFF; with thresholds 0x100 and 0x400 and roll 0x300, the
      // second pair.
      if (c.V1 == c.V0) {
      c.S0 = 0x80180000;
      c.S0 = c.S0 +  0xEA0;
      c.RA = 0x801A7D44;
      SoTN_main.rand (c ,m );
      c.V1 = c.V0 &  0xFFF;
      while (true)  {
      Interrupts.Poll (c ,m );
      c.V0 = mem.ReadU16 (c.S0 );
      c.V0 = (uint)(c.V0 < c.V1 ? 1 :0);
      if (c.V0 == 0) {
      c.S0 = c.S0 +  2;
      break;
      }
      c.S0 = c.S0 +  2;
      c.S0 = c.S0 +  2;
      }
      } else {
      // Otherwise the routine at 0x8003C87C rates the entry: bit 0x40 picks +0x1A (0x173 becomes
      // 0x16A when 0x8003BDE0 is zero), bit 0x20 picks +0x1C, anything else indexes the table at
      // 0x80180E60.
      c.V0 = 0x80040000;
      c.V0 = mem.ReadU32 (c.V0 -  0x3784 );
      c.A0 = c.S6;
      c.RA = 0x801A7D78;
      Dispatcher.Call (c ,m ,c.V0 );
      c.V1 = c.V0;
      c.V0 = c.V1 &  0x40;
      if (c.V0 == 0) {
      c.S2 = c.V1;
      } else {
      c.S2 = c.V1;
      c.S2 = mem.ReadU16 (c.S6 +  0x1A );
      c.V0 = 0x173;
      c.V1 = c.S2 &  0xFFFF;
      if (c.V1 == c.V0) {
      c.V0 = 0x80040000;
      c.V0 = mem.ReadU32 (c.V0 -  0x4220 );
      if (c.V0 == 0) {
      c.S2 = 0x16A;
      goto loc_dropChosen;
      }
      }
      c.V0 = mem.ReadU16 (c.S3 +  0x3A );
      c.V0 = c.V0 <<  1;
      c.At = 0x80180000;
      c.At = c.At + c.V0;
      c.S5 = mem.ReadU16 (c.At +  0xB0C );
      c.V0 = c.S2 &  0xFFFF;
      goto loc_spawnDrop;
      }
      c.V0 = c.V1 &  0x20;
      if (c.V0 == 0) {
      c.V0 = c.S2 &  0xFFFF;
      goto loc_dropFromTable;
      }
      c.V0 = c.S2 &  0xFFFF;
      c.S2 = mem.ReadU16 (c.S6 +  0x1C );
      c.V0 = c.S2 &  0xFFFF;
      goto loc_spawnDrop;
      }
      c.S2 = mem.ReadU16 (c.S0 );
      c.V0 = c.S2 &  0xFFFF;
      goto loc_spawnDrop;
    loc_dropFromTable:
      c.V0 = c.V0 <<  1;
      c.At = 0x80180000;
      c.At = c.At + c.V0;
      c.S2 = mem.ReadU16 (c.At +  0xE60 );
    loc_dropChosen:
      c.V0 = c.S2 &  0xFFFF;
    loc_spawnDrop:
      c.V0 = (uint)(c.V0 < 0x80 ? 1 :0);
      if (c.V0 != 0) {
      c.A0 = 3;
      } else {
      c.A0 = 3;
      c.S2 = c.S2 -  0x80;
      c.A0 = 0xA;
      }
      c.A1 = mem.ReadU32 (c.SP +  40 );
      c.A2 = c.S1;
      c.RA = 0x801A7E34;
      Dispatcher.Call (c ,m ,0x801A922C );
      // The new record gets +0xC = 0xFFFC8000, +0x30 the value and +0x94 the bitmap number from
      // 0x80180B0C (0 unless +0x40 path).
      c.V1 = 0xFFFC0000;
      c.V1 = c.V1 |  0x8000;
      c.V0 = c.S5 &  0xFFFF;
      mem.WriteU32 (c.S1 +  0x94 ,c.V0 );
      mem.WriteU16 (c.S1 +  0x30 ,(ushort)c.S2 );
      mem.WriteU32 (c.S1 +  0xC ,c.V1 );
      }
      c.S1 = c.S3;
      }
      }
      // Every ring member gets bits 0x10C100 set and bit 0x20000000 cleared in +0x34, then the
      // same +0x6A, +0x49 and low-nibble updates as the damage path.
      c.A1 = 0x100000;
      c.A1 = c.A1 |  0xC100;
      c.A0 = 0xDFFF0000;
      c.A0 = c.A0 |  0xFFFF;
      do {
      Interrupts.Poll (c ,m );
      c.V0 = mem.ReadU32 (c.S1 +  0x34 );
      c.V1 = mem.ReadU16 (c.S1 +  0x6A );
      c.V0 = c.V0 | c.A1;
      c.V0 = c.V0 & c.A0;
      if (c.V1 != 0) {
      mem.WriteU32 (c.S1 +  0x34 ,c.V0 );
      } else {
      mem.WriteU32 (c.S1 +  0x34 ,c.V0 );
      c.V0 = mem.ReadU16 (c.S1 +  0x16 );
      mem.WriteU16 (c.S1 +  0x6A ,(ushort)c.V0 );
      }
      c.V0 = mem.ReadU32 (c.S1 +  0x34 );
      c.A3 = mem.ReadU8 (c.SP +  48 );
      c.V0 = c.V0 |  0xF;
      mem.WriteU8 (c.S1 +  0x49 ,(byte)c.A3 );
      mem.WriteU32 (c.S1 +  0x34 ,c.V0 );
      c.S1 = mem.ReadU32 (c.S1 +  0x60 );
      if (c.S1 == 0) {goto loc_801E3B7C;
      }
      } while (c.S1 != c.S3);
      c.S7 = c.S7 +  0xBC;
      goto loc_nextEntity;
    // Zero-change path: a zero low nibble of +0x48 gets 0x10, and the 0x611 call runs only with
    // target bit 0x10 and nonzero first-array +0x40.
    loc_801E4100:
      c.V1 = mem.ReadU8 (c.S3 +  0x48 );
      c.V0 = c.V1 &  0xF;
      if (c.V0 != 0) {
      c.V0 = c.V1 |  0x10;
      } else {
      c.V0 = c.V1 |  0x10;
      mem.WriteU8 (c.S3 +  0x48 ,(byte)c.V0 );
      }
      c.V0 = mem.ReadU32 (c.S3 +  0x34 );
      c.V0 = c.V0 &  0x10;
      if (c.V0 == 0) {
      c.S1 = c.S3;
      } else {
      c.S1 = c.S3;
      c.V0 = (uint)(short)mem.ReadU16 (c.FP +  0x40 );
      if (c.V0 != 0) {
      c.V0 = 0x80040000;
      c.V0 = mem.ReadU32 (c.V0 -  0x3824 );
      c.A0 = 0x611;
      c.RA = 0x801A7F08;
      Dispatcher.Call (c ,m ,c.V0 );
      }
      }
      c.A1 = mem.ReadU16 (c.FP +  0x3A );
      do {
      Interrupts.Poll (c ,m );
      // When this record's +0x3E is 0x7FFF, only ring members also at 0x7FFF get their countdown
      // set.
      c.V1 = (uint)(short)mem.ReadU16 (c.S7 );
      c.A3 = 0x7FFF;
      if (c.V1 == c.A3) {
      c.V0 = (uint)(short)mem.ReadU16 (c.S1 +  0x3E );
      if (c.V0 != c.V1) {
      goto loc_nextPart;
      }
      }
      c.V1 = c.S1 + c.A1;
      c.A0 = mem.ReadU8 (c.FP +  0x49 );
      c.V0 = (uint)(c.S3 < c.S1 ? 1 :0);
      if (c.V0 == 0) {
      mem.WriteU8 (c.V1 +  0x6D ,(byte)c.A0 );
      } else {
      mem.WriteU8 (c.V1 +  0x6D ,(byte)c.A0 );
      c.V0 = c.A0 +  1;
      mem.WriteU8 (c.V1 +  0x6D ,(byte)c.V0 );
      }
    loc_nextPart:
      c.S1 = mem.ReadU32 (c.S1 +  0x60 );
      } while (c.S1 != 0 && c.S1 != c.S3);
      }
      }
      }
      }
      }
      }
    loc_801E3B7C:
      c.S7 = c.S7 +  0xBC;
    loc_nextEntity:
      c.A3 = mem.ReadU32 (c.SP +  40 );
      c.V0 = 0x80080000;
      c.V0 = c.V0 -  0x3F28 ;
      c.A3 = c.A3 +  0xBC;
      c.V0 = (uint)(c.A3 < c.V0 ? 1 :0);
      if (c.V0 == 0) {break;
      }
      mem.WriteU32 (c.SP +  40,c.A3 );
      }
      mem.WriteU32 (c.SP +  40,c.A3 );
      }
      // Steps nodes of the same list whose +0x32 is not 8: the +0x13 counter indexes bytes at
      // 0x80180E30 and 0x80180E38, each written with a +0x20 partner; at count 7 the node goes
      // back to 8.
      c.V0 = 0x80090000;
      c.V0 = mem.ReadU32 (c.V0 +  0x73F8 );
      c.V1 = c.V0 <<  1;
      c.V1 = c.V1 + c.V0;
      c.V1 = c.V1 <<  2;
      c.V1 = c.V1 + c.V0;
      c.V1 = c.V1 <<  2;
      c.V0 = 0x80080000;
      c.V0 = c.V0 +  0x6FEC ;
      c.S0 = c.V1 + c.V0;
      if (c.S0 == 0) {
      c.A1 = 8;
      } else {
      c.A1 = 8;
      do {
      Interrupts.Poll (c ,m );
      c.V0 = mem.ReadU16 (c.S0 +  0x32 );
      if (c.V0 != c.A1) {
      c.A3 = mem.ReadU8 (c.S0 +  0x13 );
      mem.WriteU8 (c.SP +  48 ,(byte)c.A3 );
      c.A0 = mem.ReadU8 (c.SP +  48 );
      c.At = 0x80180000;
      c.At = c.At + c.A0;
      c.V0 = mem.ReadU8 (c.At +  0xE30 );
      c.V1 = c.V0 +  0x20;
      mem.WriteU8 (c.S0 +  0x24 ,(byte)c.V0 );
      mem.WriteU8 (c.S0 +  0xC ,(byte)c.V0 );
      mem.WriteU8 (c.S0 +  0x30 ,(byte)c.V1 );
      mem.WriteU8 (c.S0 +  0x18 ,(byte)c.V1 );
      c.At = 0x80180000;
      c.At = c.At + c.A0;
      c.V0 = mem.ReadU8 (c.At +  0xE38 );
      c.A3 = c.A3 +  1;
      mem.WriteU8 (c.SP +  48 ,(byte)c.A3 );
      c.V1 = c.V0 +  0x20;
      mem.WriteU8 (c.S0 +  0x19 ,(byte)c.V0 );
      mem.WriteU8 (c.S0 +  0xD ,(byte)c.V0 );
      mem.WriteU8 (c.S0 +  0x31 ,(byte)c.V1 );
      mem.WriteU8 (c.S0 +  0x25 ,(byte)c.V1 );
      c.V0 = mem.ReadU8 (c.SP +  48 );
      c.V0 = (uint)(c.V0 < 7 ? 1 :0);
      if (c.V0 == 0) {
      mem.WriteU16 (c.S0 +  0x32 ,(ushort)c.A1 );
      } else {
      c.A3 = mem.ReadU8 (c.SP +  48 );
      mem.WriteU8 (c.S0 +  0x13 ,(byte)c.A3 );
      }
      }
      c.S0 = mem.ReadU32 (c.S0 );
      } while (c.S0 != 0);
      }
      // The epilogue reloads the saved registers from the same slots and releases the 96-byte
      // frame.
      c.RA = mem.ReadU32 (c.SP +  92 );
      c.FP = mem.ReadU32 (c.SP +  88 );
      c.S7 = mem.ReadU32 (c.SP +  84 );
      c.S6 = mem.ReadU32 (c.SP +  80 );
      c.S5 = mem.ReadU32 (c.SP +  76 );
      c.S4 = mem.ReadU32 (c.SP +  72 );
      c.S3 = mem.ReadU32 (c.SP +  68 );
      c.S2 = mem.ReadU32 (c.SP +  64 );
      c.S1 = mem.ReadU32 (c.SP +  60 );
      c.S0 = mem.ReadU32 (c.SP +  56 );
      c.SP = c.SP +  96;
      return;
      }

}
