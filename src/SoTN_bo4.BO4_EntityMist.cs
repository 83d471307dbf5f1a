/*
 * Runs one update of an entity whose base address arrives in c.A0, driving a step value at
 * entity+44 and a frame counter at entity+124 that is bumped before any step runs. A
 * 20-byte-stride array of 16 points at 2149384192+15776 is built, steered, or faded by a handler
 * picked from a jump table. After each such handler, an output pass turns those points into a
 * chain of 80 linked 52-byte records: 16 outline records, then 64 records in four bands around a
 * centre. The outline records get a byte of 255 minus a fade value kept at +16544. The band
 * records get four phase-varied levels scaled by that fade. The label block_52 saves the entity
 * position for the next call, and a second group of labels works a 6×6 grid of pieces through
 * c.S2, editing 4-bit values in an image buffer between StoreImage and LoadImage calls.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo4 {
  /// <summary>
  /// NoInlining keeps this method a distinct call frame, so it is always entered through a real
  /// call with its own prologue below.
  /// </summary>
  [MethodImplAttribute(MethodImplOptions.NoInlining)]
  public static void BO4_EntityMist(CpuContext c, IMemory m) {
    // The memory object must really be a PSMemory, or this cast throws InvalidCastException before
    // any state is touched.
    PSMemory mem = (PSMemory)m;
    // Holds the signed 64-bit result of each multiply, which is then split into the LO and HI
    // register pair.
    long product;
    // Unsigned counterpart of product, used only for the divisible-by-three test in the last
    // jump-table target.
    ulong uproduct;
    // Reserves 216 bytes: saved registers go at SP+176..SP+212, and the rest holds locals at
    // SP+16..SP+136 that live across the calls below.
    c.SP -= 216U;
    mem.WriteU32(c.SP + 208U, c.FP);
    // From here on c.FP is the entity base for the main steps, and the caller's FP is already
    // saved at SP+208.
    c.FP = c.A0;
    c.A0 = 2149384192U;
    // First phase input, a signed halfword; the four phases at +16096, +16100, +16104 and +16108
    // each feed one rsin call.
    c.A0 = (uint)(short)mem.ReadU16(c.A0 + 16096U);
    c.V0 = 2147942400U;
    c.V0 = mem.ReadU32(c.V0 + 25312U);
    c.V1 = 2147942400U;
    c.V1 = mem.ReadU32(c.V1 + 25316U);
    mem.WriteU32(c.SP + 212U, c.RA);
    mem.WriteU32(c.SP + 204U, c.S7);
    mem.WriteU32(c.SP + 200U, c.S6);
    mem.WriteU32(c.SP + 196U, c.S5);
    mem.WriteU32(c.SP + 192U, c.S4);
    mem.WriteU32(c.SP + 188U, c.S3);
    mem.WriteU32(c.SP + 184U, c.S2);
    mem.WriteU32(c.SP + 180U, c.S1);
    mem.WriteU32(c.SP + 176U, c.S0);
    // Both global words are halved by arithmetic shift, so -7 becomes -4 and 7 becomes 3, before
    // being parked at SP+112 and SP+120.
    c.V0 = (uint)((int)c.V0 >> 1);
    c.V1 = (uint)((int)c.V1 >> 1);
    mem.WriteU32(c.SP + 112U, c.V0);
    mem.WriteU32(c.SP + 120U, c.V1);
    // RA gets the return address the callee convention expects; rsin leaves its result in V0.
    c.RA = 2149379664U;
    SoTN_main.rsin(c, m);
    // The sine is shifted right 8 and added to the base level at +16112, giving level 1 at SP+64;
    // SP+72, SP+80 and SP+88 are built the same way from the next three phase/base pairs.
    c.V0 = (uint)((int)c.V0 >> 8);
    c.V1 = 2149384192U;
    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 16112U);
    c.A0 = 2149384192U;
    c.A0 = (uint)(short)mem.ReadU16(c.A0 + 16100U);
    c.V1 = c.V1 + c.V0;
    mem.WriteU32(c.SP + 64U, c.V1);
    c.RA = 2149379696U;
    SoTN_main.rsin(c, m);
    c.V0 = (uint)((int)c.V0 >> 8);
    c.V1 = 2149384192U;
    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 16116U);
    c.A0 = 2149384192U;
    c.A0 = (uint)(short)mem.ReadU16(c.A0 + 16104U);
    c.V1 = c.V1 + c.V0;
    mem.WriteU32(c.SP + 72U, c.V1);
    c.RA = 2149379728U;
    SoTN_main.rsin(c, m);
    c.V0 = (uint)((int)c.V0 >> 8);
    c.V1 = 2149384192U;
    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 16120U);
    c.A0 = 2149384192U;
    c.A0 = (uint)(short)mem.ReadU16(c.A0 + 16108U);
    c.V1 = c.V1 + c.V0;
    mem.WriteU32(c.SP + 80U, c.V1);
    c.RA = 2149379760U;
    SoTN_main.rsin(c, m);
    c.A1 = mem.ReadU16(c.FP + 124U);
    c.V1 = 2149384192U;
    c.V1 = mem.ReadU16(c.V1 + 16096U);
    c.A0 = 2149384192U;
    c.A0 = mem.ReadU16(c.A0 + 16104U);
    c.A1 = c.A1 + 1U;
    // The phases at +16096 and +16104 advance by 32 and those at +16100 and +16108 fall by 32 on
    // each call, wrapping within 16 bits.
    c.V1 = c.V1 + 32U;
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16096U, (ushort)c.V1);
    c.V1 = 2149384192U;
    c.V1 = mem.ReadU16(c.V1 + 16100U);
    c.A0 = c.A0 + 32U;
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16104U, (ushort)c.A0);
    mem.WriteU16(c.FP + 124U, (ushort)c.A1);
    c.V1 = c.V1 - 32U;
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16100U, (ushort)c.V1);
    c.V1 = 2149384192U;
    c.V1 = mem.ReadU16(c.V1 + 16108U);
    c.A0 = 2147942400U;
    c.A0 = mem.ReadU16(c.A0 + 25324U);
    c.V1 = c.V1 - 32U;
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16108U, (ushort)c.V1);
    c.V1 = 2149384192U;
    c.V1 = (uint)((short)mem.ReadU16(c.V1 + 16124U));
    c.V0 = (uint)((int)c.V0 >> 8);
    // Entity+20 is refreshed from global halfword +25324; it chooses which corner table the point
    // setup reads, and it is the fourth argument to BO4_func_80121F58.
    mem.WriteU16(c.FP + 20U, (ushort)c.A0);
    c.V1 = c.V1 + c.V0;
    mem.WriteU32(c.SP + 88U, c.V1);
    c.V1 = 2147942400U;
    // When global halfword +25388 equals 15, the value just copied into entity+20 is forced to 0.
    c.V1 = (uint)((short)mem.ReadU16(c.V1 + 25388U));
    c.V0 = 15U;
    {
      bool COND_0 = c.V1 == c.V0;
      if (COND_0) {
        do {
          mem.WriteU16(c.FP + 20U, (ushort)0);
        } while (false);
      }
    }
    // Only a step other than 0 shifts the existing points.
    c.V0 = mem.ReadU16(c.FP + 44U);
    {
      bool COND_1 = c.V0 != 0U;
      if (COND_1) {
        c.S3 = 0U;
        // The delta is the current signed x at entity+2 minus the x that block_52 saved at +16556
        // on the previous call; it overwrites SP+112.
        c.V1 = (uint)((short)mem.ReadU16(c.FP + 2U));
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 + 16556U);
        c.A0 = 2149384192U;
        c.A0 = c.A0 + 15778U;
        c.V1 = c.V1 - c.V0;
        mem.WriteU32(c.SP + 112U, c.V1);
        // Adds the delta to the halfword at +15778 of each of the 16 point records (stride 20), so
        // the ring follows the entity sideways: for a previous x of 100 and a current x of 104,
        // every point gains 4.
        do {
          // Interrupts.Poll runs on every loop pass so pending interrupt work is serviced during
          // long loops.
          Interrupts.Poll(c, m);
          c.V0 = mem.ReadU16(c.A0);
          c.T8 = mem.ReadU32(c.SP + 112U);
          c.S3 = c.S3 + 1U;
          c.V0 = c.V0 + c.T8;
          mem.WriteU16(c.A0, (ushort)c.V0);
          c.V0 = (uint)((int)c.S3 < 16 ? 1 : 0);
          c.A0 = c.A0 + 20U;
        } while (c.V0 != 0U);
      }
    }
    // The step is compared unsigned against 6; steps 6 and up skip the table and go straight to
    // the output pass at block_2.
    c.V1 = mem.ReadU16(c.FP + 44U);
    c.V0 = 6;
    c.V0 = ((uint)c.V1 < (uint)c.V0 ? 1U : 0U);
    {
      bool COND_2 = c.V0 == 0U;
      if (COND_2) {
        c.V0 = c.V1 << 2;
        goto block_2;
      }
    }
    // The table word sits at 2149253120+18408+4·step; for example, step 3 reads offset 18420.
    c.V0 = c.V1 << 2;
    c.At = 2149253120U;
    c.At = c.At + c.V0;
    c.V0 = mem.ReadU32(c.At + 18408U);
    // Each listed table value jumps to its matching label; any other value is called through
    // Dispatcher.Call, and the method returns at once without the epilogue at block_53.
    switch (c.V0) {
      case 2149380032U: goto L_0x801CEFC0;
      case 2149380932U: goto L_0x801CF344;
      case 2149381176U: goto L_0x801CF438;
      case 2149382272U: goto L_0x801CF880;
      case 2149383116U: goto L_0x801CFBCC;
      case 2149383628U: goto L_0x801CFDCC;
      case 2149385232U: goto L_0x801D0410;
      case 2149386032U: goto L_0x801D0730;
      case 2149386072U: goto L_0x801D0758;
      case 2149386128U: goto L_0x801D0790;
      case 2149386464U: goto L_0x801D08E0;
      default: Dispatcher.Call(c, m, c.V0); return;
    }
    // Step 0 starts here: it sets entity+48 to 0x5D00 and passes the entity to
    // EntityDopplegangerBlinkWhite_bo4.
    L_0x801CEFC0:
    c.A0 = c.FP;
    c.V0 = 0x5D00;
    mem.WriteU16(c.FP + 48U, (ushort)c.V0);
    c.RA = 2149380048U;
    EntityDopplegangerBlinkWhite_bo4(c, m);
    // Entity+100 holds a chain index; -1 means no chain, and then everything up to block_52 is
    // skipped.
    c.V1 = mem.ReadU32(c.FP + 100U);
    c.V0 = 0xFFFFFFFFU;
    {
      bool COND_3 = c.V1 == c.V0;
      if (COND_3) {
        c.V0 = c.V1 << 1;
        goto block_52;
      }
    }
    // The index is multiplied by 52 with shifts, 3i, 12i, 13i, 52i; for example, index 3 gives
    // 156, added to the table base 2148007936+28652.
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936U;
    c.V1 = c.V1 + 28652U;
    c.A2 = c.V0 + c.V1;
    // Copies 8 linked records of 52 bytes into the contiguous buffer at 2149384192+16128, which
    // the corner lookups below index.
    c.T1 = 2149384192U;
    c.T1 = c.T1 + 16128U;
    c.S3 = 0U;
    do {
      Interrupts.Poll(c, m);
      c.T0 = c.T1;
      c.A3 = c.A2;
      c.T2 = c.A2 + 48U;
      // The inner loop moves 48 bytes in groups of 16; the single word after it completes the 52,
      // and the link word at offset 0 is copied along.
      do {
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.A3);
        c.V1 = mem.ReadU32(c.A3 + 4U);
        c.A0 = mem.ReadU32(c.A3 + 8U);
        c.A1 = mem.ReadU32(c.A3 + 12U);
        mem.WriteU32(c.T0, c.V0);
        mem.WriteU32(c.T0 + 4U, c.V1);
        mem.WriteU32(c.T0 + 8U, c.A0);
        mem.WriteU32(c.T0 + 12U, c.A1);
        c.A3 = c.A3 + 16U;
        c.T0 = c.T0 + 16U;
      } while (c.A3 != c.T2);
      c.V0 = mem.ReadU32(c.A3);
      mem.WriteU32(c.T0, c.V0);
      // Reads the link at offset 0 of the source record to reach the next record of the chain,
      // while the destination simply advances by 52.
      c.A2 = mem.ReadU32(c.A2);
      c.S3 = c.S3 + 1U;
      c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
      c.T1 = c.T1 + 52U;
    } while (c.V0 != 0U);
    // Passes the old chain index to the routine whose address is stored at 2147745792-14412, after
    // its records were copied.
    c.A0 = mem.ReadU32(c.FP + 100U);
    c.V0 = 2147745792U;
    c.V0 = mem.ReadU32(c.V0 - 14412U);
    c.RA = 2149380216U;
    Dispatcher.Call(c, m, c.V0);
    // The step is reset to 0 before the routine at 2147745792-14408 is called with 4 and 80.
    c.A0 = 4U;
    mem.WriteU16(c.FP + 44U, (ushort)0);
    c.V0 = 2147745792U;
    c.V0 = mem.ReadU32(c.V0 - 14408U);
    c.A1 = 80U;
    c.RA = 2149380244U;
    Dispatcher.Call(c, m, c.V0);
    // Only the low 16 bits of the result are kept, sign-extended, as the new chain index; 80
    // matches the 16 outline records plus 16×4 band records written later.
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V1 = 0xFFFFFFFFU;
    {
      // A result of -1 is still stored, but the point setup and the output pass are skipped.
      bool COND_4 = c.V0 == c.V1;
      if (COND_4) {
        mem.WriteU32(c.FP + 100U, c.V0);
        goto block_52;
      }
    }
    mem.WriteU32(c.FP + 100U, c.V0);
    c.S3 = 0U;
    c.RA = 2149380272U;
    // Four random values seed the four phase halfwords, so each level starts at a different point
    // of its sine.
    SoTN_main.rand(c, m);
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16096U, (ushort)c.V0);
    c.RA = 2149380288U;
    SoTN_main.rand(c, m);
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16100U, (ushort)c.V0);
    c.RA = 2149380304U;
    SoTN_main.rand(c, m);
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16104U, (ushort)c.V0);
    c.RA = 2149380320U;
    SoTN_main.rand(c, m);
    c.S1 = 2149384192U;
    c.S1 = c.S1 + 16128U;
    c.S0 = 2149384192U;
    c.S0 = c.S0 + 15788U;
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16108U, (ushort)c.V0);
    // All four base levels start at 239, and step 1 later lowers them at different rates.
    c.V0 = 239U;
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16112U, (ushort)c.V0);
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16116U, (ushort)c.V0);
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16120U, (ushort)c.V0);
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16124U, (ushort)c.V0);
    // Builds 16 points, two per record pair: i>>1 indexes a word table (+8088 when entity+20 is
    // nonzero, +8120 when it is zero), and that word times 52 picks a record in the copied buffer.
    do {
      Interrupts.Poll(c, m);
      c.V0 = mem.ReadU16(c.FP + 20U);
      {
        bool COND_5 = c.V0 == 0U;
        if (COND_5) {
          c.V0 = (uint)((int)c.S3 >> 1);
        } else {
          c.V0 = (uint)((int)c.S3 >> 1);
          c.V0 = c.V0 << 2;
          c.At = 2149056512U;
          c.At = c.At + c.V0;
          c.V1 = mem.ReadU32(c.At + 8088U);
          c.V0 = c.V1 << 1;
          c.V0 = c.V0 + c.V1;
          c.V0 = c.V0 << 2;
          c.V0 = c.V0 + c.V1;
          c.V0 = c.V0 << 2;
          // With entity+20 nonzero, the corner comes from record halfwords +8/+10; otherwise from
          // +20/+22.
          c.T1 = c.V0 + c.S1;
          c.S7 = mem.ReadU16(c.T1 + 8U);
          c.S2 = mem.ReadU16(c.T1 + 10U);
          goto block_17;
        }
      }
      c.V0 = c.V0 << 2;
      c.At = 2149056512U;
      c.At = c.At + c.V0;
      c.V1 = mem.ReadU32(c.At + 8120U);
      c.V0 = c.V1 << 1;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.T1 = c.V0 + c.S1;
      c.S7 = mem.ReadU16(c.T1 + 20U);
      c.S2 = mem.ReadU16(c.T1 + 22U);
      block_17:
      c.A0 = (uint)(short)mem.ReadU16(c.T1 + 8U);
      c.V0 = (uint)(short)mem.ReadU16(c.T1 + 20U);
      c.V1 = (uint)(short)mem.ReadU16(c.T1 + 10U);
      c.A0 = c.A0 + c.V0;
      c.V0 = c.A0 >> 31;
      c.A0 = c.A0 + c.V0;
      c.V0 = (uint)(short)mem.ReadU16(c.T1 + 22U);
      c.A0 = c.A0 >> 1;
      c.V1 = c.V1 + c.V0;
      c.V0 = c.V1 >> 31;
      c.V1 = c.V1 + c.V0;
      // Even points take the chosen corner and odd points the midpoint, so 8 records give 16
      // points alternating corner and edge midpoint, stored at +2 and +6 of each point record.
      c.V0 = c.S3 & 1U;
      {
        bool COND_6 = c.V0 != 0U;
        if (COND_6) {
          c.A1 = c.V1 >> 1;
        } else {
          c.A1 = c.V1 >> 1;
          mem.WriteU16(c.S0 - 10U, (ushort)c.S7);
          mem.WriteU16(c.S0 - 6U, (ushort)c.S2);
          goto block_20;
        }
      }
      mem.WriteU16(c.S0 - 10U, (ushort)c.A0);
      mem.WriteU16(c.S0 - 6U, (ushort)c.A1);
      block_20:
      c.T8 = mem.ReadU16(c.T1 + 32U);
      mem.WriteU16(c.SP + 32U, (ushort)c.T8);
      c.V0 = mem.ReadU16(c.S0 - 10U);
      c.V0 = c.V0 - c.T8;
      c.V0 = c.V0 << 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      // The point's signed offsets from that reference are squared through the LO register and
      // summed.
      product = (long)(int)c.V0 * (long)(int)c.V0;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.T1 = mem.ReadU16(c.T1 + 34U);
      mem.WriteU16(c.SP + 40U, (ushort)c.T1);
      c.V0 = mem.ReadU16(c.S0 - 6U);
      c.V0 = c.V0 - c.T1;
      c.A0 = c.LO;
      c.V0 = c.V0 << 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      product = (long)(int)c.V0 * (long)(int)c.V0;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      // Point record +10 gets i<<9 and +8 gets i<<8; for i = 3 that is 1536 and 768.
      c.V1 = c.S3 << 9;
      mem.WriteU16(c.S0 - 2U, (ushort)c.V1);
      c.V0 = c.S3 << 8;
      c.S3 = c.S3 + 1U;
      mem.WriteU16(c.S0 - 4U, (ushort)c.V0);
      c.V0 = c.LO;
      c.A0 = c.A0 + c.V0;
      // The sum of squares shifted left 12 goes to SquareRoot12, and its result shifted right 12
      // is stored at point record +12, which the steering step treats as a radius that grows to
      // 40.
      c.A0 = c.A0 << 12;
      c.RA = 2149380696U;
      SoTN_main.SquareRoot12(c, m);
      c.V0 = (uint)((int)c.V0 >> 12);
      mem.WriteU16(c.S0, (ushort)c.V0);
      c.V0 = (uint)((int)c.S3 < 16 ? 1 : 0);
      c.S0 = c.S0 + 20U;
    } while (c.V0 != 0U);
    // The last reference pair becomes the centre at SP+96/SP+104 and also the entity's x and y at
    // +2 and +6.
    c.T8 = mem.ReadU16(c.SP + 32U);
    c.V0 = 2147942400U;
    c.V0 = mem.ReadU16(c.V0 + 25306U);
    c.S6 = 0U;
    mem.WriteU16(c.SP + 96U, (ushort)c.T8);
    c.T8 = mem.ReadU16(c.SP + 40U);
    c.A0 = 2148007936U;
    c.A0 = c.A0 + 28652U;
    mem.WriteU16(c.SP + 104U, (ushort)c.T8);
    c.T8 = mem.ReadU16(c.SP + 96U);
    c.V1 = mem.ReadU32(c.FP + 100U);
    // Entity+128/+130 store the centre minus the global point at +25306/+25310, so later steps can
    // rebuild the centre as global point plus offset.
    c.V0 = c.T8 - c.V0;
    mem.WriteU16(c.FP + 128U, (ushort)c.V0);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V1 = 2147942400U;
    c.V1 = mem.ReadU16(c.V1 + 25310U);
    c.V0 = c.V0 << 2;
    mem.WriteU16(c.FP + 2U, (ushort)c.T8);
    c.T8 = mem.ReadU16(c.SP + 104U);
    c.A2 = c.V0 + c.A0;
    c.V1 = c.T8 - c.V1;
    mem.WriteU16(c.FP + 6U, (ushort)c.T8);
    mem.WriteU16(c.FP + 130U, (ushort)c.V1);
    // Two passes of 16 calls to BO4_func_80121F58, with A0 = 0 and then 1, A1 the counter, A3 the
    // signed entity+20, and A2 seeded from chain record FP+100.
    c.A0 = 0U;
    do {
      Interrupts.Poll(c, m);
      c.A1 = c.S6;
      c.A3 = (uint)(short)mem.ReadU16(c.FP + 20U);
      c.S6 = c.S6 + 1U;
      c.RA = 2149380840U;
      BO4_func_80121F58(c, m);
      // Each return value becomes the next A2, so each call continues from the record the previous
      // call returned.
      c.A2 = c.V0;
      c.V0 = (uint)((int)c.S6 < 16 ? 1 : 0);
      c.A0 = 0U;
    } while (c.V0 != 0U);
    c.S6 = 0U;
    c.A0 = 1U;
    do {
      Interrupts.Poll(c, m);
      c.A1 = c.S6;
      c.A3 = (uint)(short)mem.ReadU16(c.FP + 20U);
      c.S6 = c.S6 + 1U;
      c.RA = 2149380880U;
      BO4_func_80121F58(c, m);
      c.A2 = c.V0;
      c.V0 = (uint)((int)c.S6 < 16 ? 1 : 0);
      c.A0 = 1U;
    } while (c.V0 != 0U);
    // Entity+52 is set to 0x18800000, the counter and the fade at +16544 are cleared, and the step
    // moves from 0 to 1.
    c.V1 = mem.ReadU16(c.FP + 44U);
    c.V0 = 0x18800000U;
    mem.WriteU32(c.FP + 52U, c.V0);
    mem.WriteU16(c.FP + 124U, (ushort)0);
    c.At = 2149384192U;
    mem.WriteU32(c.At + 16544U, 0U);
    c.V1 = c.V1 + 1U;
    mem.WriteU16(c.FP + 44U, (ushort)c.V1);
    goto block_2;
    // Step 1 lowers base levels 1 to 4 by 1, 2, 3 and 4 per call.
    L_0x801CF344:
    c.V0 = 2149384192U;
    c.V0 = mem.ReadU16(c.V0 + 16112U);
    c.V1 = 2149384192U;
    c.V1 = mem.ReadU16(c.V1 + 16116U);
    c.A0 = 2149384192U;
    c.A0 = mem.ReadU16(c.A0 + 16124U);
    c.V0 = c.V0 - 1U;
    c.A1 = c.V1 - 2U;
    c.A0 = c.A0 - 4U;
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16112U, (ushort)c.V0);
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V1 = 2149384192U;
    c.V1 = mem.ReadU16(c.V1 + 16120U);
    c.V0 = (uint)((int)c.V0 < 208 ? 1 : 0);
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16116U, (ushort)c.A1);
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16124U, (ushort)c.A0);
    c.V1 = c.V1 - 3U;
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16120U, (ushort)c.V1);
    {
      bool COND_7 = c.V0 == 0U;
      if (COND_7) {
        c.V0 = 208U;
        goto block_26;
      }
    }
    c.V0 = 208U;
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16112U, (ushort)c.V0);
    block_26:
    c.V0 = c.A1 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    // The test uses the computed value in A1 while the clamp writes memory, which matters because
    // A1 is what gets compared.
    c.V0 = (uint)((int)c.V0 < 160 ? 1 : 0);
    {
      bool COND_8 = c.V0 == 0U;
      if (COND_8) {
        c.V0 = 160U;
        goto block_28;
      }
    }
    c.V0 = 160U;
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16116U, (ushort)c.V0);
    block_28:
    c.V0 = c.V1 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 112 ? 1 : 0);
    {
      bool COND_9 = c.V0 == 0U;
      if (COND_9) {
        c.V0 = 112U;
        goto block_30;
      }
    }
    c.V0 = 112U;
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16120U, (ushort)c.V0);
    block_30:
    c.V0 = c.A0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
    {
      bool COND_10 = c.V0 == 0U;
      if (COND_10) {
        c.V0 = 48U;
        goto block_32;
      }
    }
    c.V0 = 48U;
    c.At = 2149384192U;
    mem.WriteU16(c.At + 16124U, (ushort)c.V0);
    block_32:
    c.V1 = (uint)(short)mem.ReadU16(c.FP + 124U);
    c.V0 = 79;
    {
      bool COND_11 = c.V1 != c.V0;
      if (COND_11) {
        goto block_33;
      }
    }
    c.V0 = mem.ReadU16(c.FP + 44U);
    c.V0 = c.V0 + 1U;
    mem.WriteU16(c.FP + 44U, (ushort)c.V0);
    c.V0 = 2147745792U;
    c.V0 = mem.ReadU32(c.V0 - 14364U);
    c.A0 = 5U;
    c.RA = 2149381176U;
    Dispatcher.Call(c, m, c.V0);
    L_0x801CF438:
    c.V1 = (uint)(short)mem.ReadU16(c.FP + 124U);
    block_33:
    c.S1 = 2147942400U;
    c.S1 = mem.ReadU16(c.S1 + 25306U);
    c.V0 = mem.ReadU16(c.FP + 128U);
    c.S0 = 2147942400U;
    c.S0 = mem.ReadU16(c.S0 + 25310U);
    c.S1 = c.S1 + c.V0;
    c.V0 = mem.ReadU16(c.FP + 130U);
    mem.WriteU16(c.SP + 96U, (ushort)c.S1);
    c.S0 = c.S0 + c.V0;
    c.V0 = mem.ReadU16(c.FP + 2U);
    // S6 is 1 while the counter is below 16, which selects the small wobble further down.
    c.S6 = (uint)((int)c.V1 < 16 ? 1 : 0);
    mem.WriteU16(c.SP + 104U, (ushort)c.S0);
    // dx and dy run from the entity toward the target; ratan2 gets -dy, so a target above the
    // entity gives a positive vertical argument.
    c.S1 = c.S1 - c.V0;
    c.S7 = c.S1;
    c.S1 = c.S1 << 16;
    c.S1 = (uint)((int)c.S1 >> 16);
    c.V0 = mem.ReadU16(c.FP + 6U);
    c.A1 = c.S1;
    c.S0 = c.S0 - c.V0;
    c.S2 = c.S0;
    c.S0 = c.S0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = 0U - c.S0;
    c.RA = 2149381276U;
    SoTN_main.ratan2(c, m);
    product = (long)(int)c.S1 * (long)(int)c.S1;
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.A0 = c.LO;
    product = (long)(int)c.S0 * (long)(int)c.S0;
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.S0 = c.V0;
    c.V1 = c.LO;
    c.A0 = c.A0 + c.V1;
    c.A0 = c.A0 << 12;
    c.RA = 2149381316U;
    SoTN_main.SquareRoot12(c, m);
    // Shifting left 4 then arithmetic right 16 keeps bits 12 and up of the root as a signed 16-bit
    // distance.
    c.V0 = c.V0 << 4;
    c.S3 = (uint)((int)c.V0 >> 16);
    // The entity moves only when it is at least 11 away: its 32-bit words at entity+0 and +4
    // (whose +2/+6 halfwords are x and y) gain cos·8 and lose sin·8.
    c.V0 = (uint)((int)c.S3 < 11 ? 1 : 0);
    {
      bool COND_12 = c.V0 != 0U;
      if (COND_12) {
        c.S5 = c.S0;
      } else {
        c.S5 = c.S0;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149381352U;
        SoTN_main.rcos(c, m);
        c.S4 = c.V0;
        c.S1 = c.S4 << 3;
        c.A0 = c.S0;
        c.RA = 2149381368U;
        SoTN_main.rsin(c, m);
        c.V1 = 0U - c.V0;
        // The step doubles to ×16 at a distance of 36 and doubles again to ×32 at 61; a distance
        // of 40, for example, uses ×16.
        c.V0 = (uint)((int)c.S3 < 36 ? 1 : 0);
        {
          bool COND_13 = c.V0 != 0U;
          if (COND_13) {
            c.A0 = c.V1 << 3;
          } else {
            c.A0 = c.V1 << 3;
            c.S1 = c.S4 << 4;
            c.A0 = c.V1 << 4;
          }
        }
        c.V0 = (uint)((int)c.S3 < 61 ? 1 : 0);
        {
          bool COND_14 = c.V0 == 0U;
          if (COND_14) {
            c.S1 = c.S1 << 1;
            c.A0 = c.A0 << 1;
          }
        }
        c.V0 = mem.ReadU32(c.FP);
        c.V1 = mem.ReadU32(c.FP + 4U);
        c.V0 = c.S1 + c.V0;
        c.V1 = c.A0 + c.V1;
        mem.WriteU32(c.FP, c.V0);
        mem.WriteU32(c.FP + 4U, c.V1);
      }
    }
    // Half of |dx| and half of |dy| go to SP+32/SP+40, rounding toward zero after the sign flip.
    c.V0 = c.S7 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    {
      bool COND_15 = (int)c.V0 < 0;
      if (COND_15) {
        c.V0 = 0U - c.V0;
      }
    }
    c.V1 = c.V0 >> 31;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 >> 1;
    mem.WriteU16(c.SP + 32U, (ushort)c.V0);
    c.V0 = c.S2 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    {
      bool COND_16 = (int)c.V0 < 0;
      if (COND_16) {
        c.V0 = 0U - c.V0;
      }
    }
    c.V1 = c.V0 >> 31;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 >> 1;
    c.S4 = 2149384192U;
    c.S4 = c.S4 + 15776U;
    // SP+136 holds the multiplier 0x66666667, used twice per point in the radius scaling below.
    c.T8 = 0x66660000U;
    c.T8 = c.T8 | 0x6667U;
    mem.WriteU32(c.SP + 136U, c.T8);
    c.T8 = mem.ReadU16(c.SP + 96U);
    c.S3 = 0U;
    // SP+16 keeps the angle to the target, and S4/S5 walk the 32-bit x and y words of the point
    // records.
    mem.WriteU16(c.SP + 16U, (ushort)c.S5);
    c.S5 = c.S4 + 4U;
    mem.WriteU16(c.SP + 40U, (ushort)c.V0);
    // The halfway points between entity and target on each axis are kept at SP+48/SP+56 as the
    // centre of the ellipse.
    c.V0 = (uint)(short)mem.ReadU16(c.FP + 2U);
    c.V1 = c.T8 << 16;
    c.V1 = (uint)((int)c.V1 >> 16);
    c.V0 = c.V0 + c.V1;
    c.V1 = c.V0 >> 31;
    c.V0 = c.V0 + c.V1;
    c.T8 = mem.ReadU16(c.SP + 104U);
    c.V0 = c.V0 >> 1;
    mem.WriteU16(c.SP + 48U, (ushort)c.V0);
    c.V0 = (uint)(short)mem.ReadU16(c.FP + 6U);
    c.V1 = c.T8 << 16;
    c.V1 = (uint)((int)c.V1 >> 16);
    c.V0 = c.V0 + c.V1;
    c.V1 = c.V0 >> 31;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 >> 1;
    mem.WriteU16(c.SP + 56U, (ushort)c.V0);
    do {
      Interrupts.Poll(c, m);
      // The radius at +12 grows by one only while it is below 40 and bit 0 of the word at
      // 2147745792-14140 is set.
      c.V0 = (uint)(short)mem.ReadU16(c.S5 + 8U);
      c.V1 = c.V0;
      c.V0 = (uint)((int)c.V0 < 40 ? 1 : 0);
      {
        bool COND_17 = c.V0 != 0U;
        if (COND_17) {
          c.V0 = 2147745792U;
          c.V0 = mem.ReadU32(c.V0 - 14140U);
          c.V0 = c.V0 & 1U;
          {
            bool COND_18 = c.V0 == 0U;
            if (COND_18) {
              c.V0 = c.V1 + 1U;
            } else {
              c.V0 = c.V1 + 1U;
              mem.WriteU16(c.S5 + 8U, (ushort)c.V0);
            }
          }
        }
      }
      c.S2 = mem.ReadU16(c.S5 + 4U);
      c.T8 = mem.ReadU16(c.SP + 16U);
      c.V1 = (uint)(short)mem.ReadU16(c.S5 + 8U);
      // The sector is ((angle - record+8) & 4095) >> 7, which gives 0..31; for an angle of 1000
      // and an offset of 768, 232>>7 = 1.
      c.A2 = c.T8 - c.S2;
      c.A2 = c.A2 & 4095U;
      c.A2 = c.A2 >> 7;
      c.A0 = c.A2 << 1;
      c.T8 = mem.ReadU16(c.SP + 32U);
      c.At = 2149056512U;
      c.At = c.At + c.A0;
      // The sector selects a signed halfword weight from the table at 2149056512+7960.
      c.A0 = (uint)(short)mem.ReadU16(c.At + 7960U);
      c.V0 = c.T8 << 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      // The x radius is (radius + |dx|/2) × weight, then multiplied by SP+136, keeping HI>>5 minus
      // the sign so the result rounds toward zero; the y radius uses |dy|/2 in the same way.
      c.V0 = c.V1 + c.V0;
      product = (long)(int)c.V0 * (long)(int)c.A0;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.A1 = c.LO;
      c.T8 = mem.ReadU32(c.SP + 136U);
      product = (long)(int)c.A1 * (long)(int)c.T8;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.T8 = mem.ReadU16(c.SP + 40U);
      c.V0 = c.T8 << 16;
      c.S1 = c.HI;
      c.V0 = (uint)((int)c.V0 >> 16);
      c.V1 = c.V1 + c.V0;
      product = (long)(int)c.V1 * (long)(int)c.A0;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.V0 = c.LO;
      c.T8 = mem.ReadU32(c.SP + 136U);
      product = (long)(int)c.V0 * (long)(int)c.T8;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.S2 = c.S2 << 16;
      c.S2 = (uint)((int)c.S2 >> 16);
      mem.WriteU16(c.SP + 24U, (ushort)c.A2);
      c.A1 = (uint)((int)c.A1 >> 31);
      c.A0 = c.S2;
      c.S1 = (uint)((int)c.S1 >> 5);
      c.S1 = c.S1 - c.A1;
      c.V0 = (uint)((int)c.V0 >> 31);
      c.S0 = c.HI;
      c.S0 = (uint)((int)c.S0 >> 5);
      c.S0 = c.S0 - c.V0;
      c.RA = 2149381832U;
      // The ellipse x is midX plus (rcos(record+8)>>4) × xr >> 8.
      SoTN_main.rcos(c, m);
      c.V0 = (uint)((int)c.V0 >> 4);
      c.S1 = c.S1 << 16;
      c.S1 = (uint)((int)c.S1 >> 16);
      product = (long)(int)c.V0 * (long)(int)c.S1;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.A0 = c.S2;
      c.T8 = mem.ReadU16(c.SP + 48U);
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0 >> 8);
      c.S1 = c.T8 + c.V0;
      c.RA = 2149381872U;
      // The ellipse y is midY minus (rsin(record+8)>>4) × yr >> 8, so larger sine values move
      // upward.
      SoTN_main.rsin(c, m);
      c.V0 = (uint)((int)c.V0 >> 4);
      c.S0 = c.S0 << 16;
      c.S0 = (uint)((int)c.S0 >> 16);
      product = (long)(int)c.V0 * (long)(int)c.S0;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      // Record +10 advances by 8 per call, and its new value drives the wobble.
      c.V0 = mem.ReadU16(c.S5 + 6U);
      c.S0 = c.V0 + 8U;
      mem.WriteU16(c.S5 + 6U, (ushort)c.S0);
      c.T8 = mem.ReadU16(c.SP + 56U);
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0 >> 8);
      {
        // While the counter is below 16 the wobble is rcos>>11, so 4096 gives 2; later it is
        // 3·(rcos>>4)>>7, so 4096 gives 256, then 768, then 6.
        bool COND_19 = c.S6 == 0U;
        if (COND_19) {
          c.S2 = c.T8 - c.V0;
        } else {
          c.S2 = c.T8 - c.V0;
          c.S0 = c.S0 << 16;
          c.S0 = (uint)((int)c.S0 >> 16);
          c.A0 = c.S0;
          c.RA = 2149381940U;
          SoTN_main.rcos(c, m);
          c.V0 = (uint)((int)c.V0 >> 11);
          c.S7 = c.S1 + c.V0;
          c.A0 = c.S0;
          c.RA = 2149381956U;
          SoTN_main.rsin(c, m);
          c.V0 = (uint)((int)c.V0 >> 11);
          c.S2 = c.S2 - c.V0;
          goto block_40;
        }
      }
      c.S0 = c.S0 << 16;
      c.S0 = (uint)((int)c.S0 >> 16);
      c.A0 = c.S0;
      c.RA = 2149381984U;
      SoTN_main.rcos(c, m);
      c.V0 = (uint)((int)c.V0 >> 4);
      c.V1 = c.V0 << 1;
      c.V1 = c.V1 + c.V0;
      c.V1 = (uint)((int)c.V1 >> 7);
      c.S7 = c.S1 + c.V1;
      c.A0 = c.S0;
      c.RA = 2149382012U;
      SoTN_main.rsin(c, m);
      c.V0 = (uint)((int)c.V0 >> 4);
      c.V1 = c.V0 << 1;
      c.V1 = c.V1 + c.V0;
      c.V1 = (uint)((int)c.V1 >> 7);
      c.S2 = c.S2 - c.V1;
      block_40:
      c.A0 = mem.ReadU16(c.S5 + 2U);
      c.A1 = mem.ReadU16(c.S5 - 2U);
      c.A0 = c.S2 - c.A0;
      c.A0 = c.A0 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      c.A0 = 0U - c.A0;
      c.A1 = c.S7 - c.A1;
      c.A1 = c.A1 << 16;
      c.A1 = (uint)((int)c.A1 >> 16);
      c.RA = 2149382072U;
      SoTN_main.ratan2(c, m);
      c.S0 = c.V0 & 4095U;
      c.A0 = c.S0;
      c.RA = 2149382084U;
      SoTN_main.rcos(c, m);
      c.A0 = c.S0;
      // The x word gains cos<<5 and the y word loses sin<<5, giving a fixed step per call along
      // the angle.
      c.V1 = mem.ReadU32(c.S4);
      c.V0 = c.V0 << 5;
      c.V0 = c.V0 + c.V1;
      mem.WriteU32(c.S4, c.V0);
      c.RA = 2149382108U;
      SoTN_main.rsin(c, m);
      c.V1 = mem.ReadU32(c.S5);
      c.V0 = c.V0 << 5;
      c.V1 = c.V1 - c.V0;
      mem.WriteU32(c.S5, c.V1);
      c.T8 = mem.ReadU16(c.SP + 24U);
      c.V0 = c.T8 << 1;
      c.At = 2149056512U;
      c.At = c.At + c.V0;
      // When the table at 2149056512+8024 holds -1 for this sector, the values at SP+112 and
      // SP+120 are also added to the point's x and y words.
      c.V1 = (uint)(short)mem.ReadU16(c.At + 8024U);
      c.V0 = 0xFFFFFFFFU;
      {
        bool COND_20 = c.V1 != c.V0;
        if (COND_20) {
          c.S3 = c.S3 + 1U;
        } else {
          c.S3 = c.S3 + 1U;
          c.V0 = mem.ReadU32(c.S4);
          c.T8 = mem.ReadU32(c.SP + 112U);
          c.V0 = c.T8 + c.V0;
          mem.WriteU32(c.S4, c.V0);
          c.V0 = mem.ReadU32(c.S5);
          c.T8 = mem.ReadU32(c.SP + 120U);
          c.V0 = c.T8 + c.V0;
          mem.WriteU32(c.S5, c.V0);
        }
      }
      c.S5 = c.S5 + 20U;
      c.V0 = (uint)((int)c.S3 < 16 ? 1 : 0);
      c.S4 = c.S4 + 20U;
    } while (c.V0 != 0U);
    // The fade rises by 8 per call and is capped at 255: 248 plus 8 gives 256, which is stored as
    // 255.
    c.V0 = 2149384192U;
    c.V0 = mem.ReadU32(c.V0 + 16544U);
    c.V0 = c.V0 + 8U;
    c.At = 2149384192U;
    mem.WriteU32(c.At + 16544U, c.V0);
    c.V0 = (uint)((int)c.V0 < 255 ? 1 : 0);
    {
      bool COND_21 = c.V0 != 0U;
      if (COND_21) {
        c.S6 = 0U;
        goto block_1;
      }
    }
    c.S6 = 0U;
    c.V0 = 255U;
    c.At = 2149384192U;
    mem.WriteU32(c.At + 16544U, c.V0);
    goto block_2;
    // Step 3 first passes the current chain index to the routine at 2147745792-14412.
    L_0x801CF880:
    c.A0 = mem.ReadU32(c.FP + 100U);
    c.V0 = 2147745792U;
    c.V0 = mem.ReadU32(c.V0 - 14412U);
    c.RA = 2149382296U;
    Dispatcher.Call(c, m, c.V0);
    c.A0 = c.FP;
    c.S7 = mem.ReadU16(c.FP + 128U);
    c.S2 = mem.ReadU16(c.FP + 130U);
    c.V0 = 0x5D00;
    mem.WriteU16(c.FP + 44U, (ushort)0);
    mem.WriteU16(c.FP + 48U, (ushort)c.V0);
    c.RA = 2149382324U;
    EntityDopplegangerBlinkWhite_bo4(c, m);
    // With no chain, entity+52 is cleared and block_37 calls the routine at 0x801B9DD4 with the
    // entity before ending through block_52.
    c.V1 = mem.ReadU32(c.FP + 100U);
    c.V0 = 0xFFFFFFFFU;
    {
      bool COND_22 = c.V1 != c.V0;
      if (COND_22) {
        c.V0 = c.V1 << 1;
        goto block_36;
      }
    }
    c.V0 = c.V1 << 1;
    mem.WriteU32(c.FP + 52U, 0U);
    goto block_37;
    block_36:
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936U;
    c.V1 = c.V1 + 28652U;
    c.A2 = c.V0 + c.V1;
    c.T1 = 2149384192U;
    c.T1 = c.T1 + 16128U;
    c.S3 = 0U;
    do {
      Interrupts.Poll(c, m);
      c.T0 = c.T1;
      c.A3 = c.A2;
      c.T2 = c.A2 + 48U;
      do {
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.A3);
        c.V1 = mem.ReadU32(c.A3 + 4U);
        c.A0 = mem.ReadU32(c.A3 + 8U);
        c.A1 = mem.ReadU32(c.A3 + 12U);
        mem.WriteU32(c.T0, c.V0);
        mem.WriteU32(c.T0 + 4U, c.V1);
        mem.WriteU32(c.T0 + 8U, c.A0);
        mem.WriteU32(c.T0 + 12U, c.A1);
        c.A3 = c.A3 + 16U;
        c.T0 = c.T0 + 16U;
      } while (c.A3 != c.T2);
      c.V0 = mem.ReadU32(c.A3);
      mem.WriteU32(c.T0, c.V0);
      c.A2 = mem.ReadU32(c.A2);
      c.S3 = c.S3 + 1U;
      c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
      c.T1 = c.T1 + 52U;
    } while (c.V0 != 0U);
    c.A0 = mem.ReadU32(c.FP + 100U);
    c.V0 = 2147745792U;
    c.V0 = mem.ReadU32(c.V0 - 14412U);
    c.RA = 2149382500U;
    Dispatcher.Call(c, m, c.V0);
    // The counter is cleared, the step is set to 4, and a fresh chain is requested with 4 and 80;
    // -1 leads to block_37.
    c.A0 = 4U;
    c.V0 = 4U;
    mem.WriteU16(c.FP + 128U, (ushort)c.S7);
    mem.WriteU16(c.FP + 130U, (ushort)c.S2);
    mem.WriteU16(c.FP + 124U, (ushort)0);
    mem.WriteU16(c.FP + 44U, (ushort)c.V0);
    c.V0 = 2147745792U;
    c.V0 = mem.ReadU32(c.V0 - 14408U);
    c.A1 = 80U;
    c.RA = 2149382544U;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V1 = 0xFFFFFFFFU;
    {
      bool COND_23 = c.V0 != c.V1;
      if (COND_23) {
        mem.WriteU32(c.FP + 100U, c.V0);
        goto block_44;
      }
    }
    mem.WriteU32(c.FP + 100U, c.V0);
    block_37:
    c.A0 = c.FP;
    c.RA = 2149382572U;
    Dispatcher.Call(c, m, 0x801B9DD4U);
    goto block_52;
    block_44:
    c.S3 = 0U;
    c.T3 = 2149056512U;
    c.T3 = c.T3 + 8088U;
    c.T0 = 2149384192U;
    c.T0 = c.T0 + 16128U;
    c.T2 = 2149056512U;
    c.T2 = c.T2 + 8120U;
    c.A3 = 2147942400U;
    c.A3 = c.A3 + 25306U;
    c.A2 = 2149384192U;
    c.A2 = c.A2 + 15792U;
    do {
      Interrupts.Poll(c, m);
      c.V0 = mem.ReadU16(c.FP + 20U);
      {
        bool COND_24 = c.V0 == 0U;
        if (COND_24) {
          c.V0 = (uint)((int)c.S3 >> 1);
        } else {
          c.V0 = (uint)((int)c.S3 >> 1);
          c.V0 = c.V0 << 2;
          c.V0 = c.V0 + c.T3;
          c.V1 = mem.ReadU32(c.V0);
          c.V0 = c.V1 << 1;
          c.V0 = c.V0 + c.V1;
          c.V0 = c.V0 << 2;
          c.V0 = c.V0 + c.V1;
          c.V0 = c.V0 << 2;
          c.T1 = c.V0 + c.T0;
          c.S7 = mem.ReadU16(c.T1 + 8U);
          c.S2 = mem.ReadU16(c.T1 + 10U);
          goto block_47;
        }
      }
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.T2;
      c.V1 = mem.ReadU32(c.V0);
      c.V0 = c.V1 << 1;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.T1 = c.V0 + c.T0;
      c.S7 = mem.ReadU16(c.T1 + 20U);
      c.S2 = mem.ReadU16(c.T1 + 22U);
      block_47:
      c.A0 = (uint)(short)mem.ReadU16(c.T1 + 8U);
      c.V0 = (uint)(short)mem.ReadU16(c.T1 + 20U);
      c.V1 = (uint)(short)mem.ReadU16(c.T1 + 10U);
      c.A0 = c.A0 + c.V0;
      c.V0 = c.A0 >> 31;
      c.A0 = c.A0 + c.V0;
      c.V0 = (uint)(short)mem.ReadU16(c.T1 + 22U);
      c.A0 = c.A0 >> 1;
      c.V1 = c.V1 + c.V0;
      c.V0 = c.V1 >> 31;
      c.V1 = c.V1 + c.V0;
      c.V0 = c.S3 & 1U;
      {
        bool COND_25 = c.V0 != 0U;
        if (COND_25) {
          c.A1 = c.V1 >> 1;
        } else {
          c.A1 = c.V1 >> 1;
          // The same corner/midpoint choice is stored at point fields +14/+16 ...
          mem.WriteU16(c.A2 - 2U, (ushort)c.S7);
          mem.WriteU16(c.A2, (ushort)c.S2);
          goto block_50;
        }
      }
      mem.WriteU16(c.A2 - 2U, (ushort)c.A0);
      mem.WriteU16(c.A2, (ushort)c.A1);
      block_50:
      c.V0 = mem.ReadU16(c.A2 - 2U);
      c.V1 = mem.ReadU16(c.A3);
      c.V0 = c.V0 - c.V1;
      mem.WriteU16(c.A2 - 2U, (ushort)c.V0);
      c.V0 = mem.ReadU16(c.A2);
      c.V1 = mem.ReadU16(c.A3 + 4U);
      c.S3 = c.S3 + 1U;
      c.V0 = c.V0 - c.V1;
      mem.WriteU16(c.A2, (ushort)c.V0);
      // The last record's +32/+34 halfwords are kept as the new centre in T8 and T1.
      c.T8 = mem.ReadU16(c.T1 + 32U);
      c.A2 = c.A2 + 20U;
      mem.WriteU16(c.SP + 32U, (ushort)c.T8);
      c.T1 = mem.ReadU16(c.T1 + 34U);
      c.V0 = (uint)((int)c.S3 < 16 ? 1 : 0);
      mem.WriteU16(c.SP + 40U, (ushort)c.T1);
    } while (c.V0 != 0U);
    c.S6 = 0U;
    c.A0 = 2148007936U;
    c.A0 = c.A0 + 28652U;
    c.V0 = 2147942400U;
    c.V0 = mem.ReadU16(c.V0 + 25306U);
    c.V1 = mem.ReadU32(c.FP + 100U);
    // Entity+132/+134 become the centre minus the global point, the goal that step 4 walks
    // entity+128/+130 toward.
    c.V0 = c.T8 - c.V0;
    mem.WriteU16(c.FP + 132U, (ushort)c.V0);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2147942400U;
    c.V1 = mem.ReadU16(c.V1 + 25310U);
    c.A2 = c.V0 + c.A0;
    c.V1 = c.T1 - c.V1;
    mem.WriteU16(c.FP + 134U, (ushort)c.V1);
    c.A0 = 0U;
    do {
      Interrupts.Poll(c, m);
      c.A1 = c.S6;
      c.A3 = (uint)(short)mem.ReadU16(c.FP + 20U);
      c.S6 = c.S6 + 1U;
      c.RA = 2149382980U;
      BO4_func_80121F58(c, m);
      c.A2 = c.V0;
      c.V0 = (uint)((int)c.S6 < 16 ? 1 : 0);
      c.A0 = 0U;
    } while (c.V0 != 0U);
    c.S6 = 0U;
    c.A0 = 1U;
    do {
      Interrupts.Poll(c, m);
      c.A1 = c.S6;
      c.A3 = (uint)(short)mem.ReadU16(c.FP + 20U);
      c.S6 = c.S6 + 1U;
      c.RA = 2149383020U;
      BO4_func_80121F58(c, m);
      c.A2 = c.V0;
      c.V0 = (uint)((int)c.S6 < 16 ? 1 : 0);
      c.A0 = 1U;
    } while (c.V0 != 0U);
    // The fade jumps straight to 255, the centre for output is the global point plus the current
    // offsets, and the entity is placed exactly on the global point.
    c.V0 = 0x18800000U;
    mem.WriteU32(c.FP + 52U, c.V0);
    c.A1 = 2147942400U;
    c.A1 = mem.ReadU16(c.A1 + 25306U);
    c.V1 = mem.ReadU16(c.FP + 128U);
    c.V0 = 255U;
    c.At = 2149384192U;
    mem.WriteU32(c.At + 16544U, c.V0);
    c.V0 = 2147942400U;
    c.V0 = mem.ReadU16(c.V0 + 25310U);
    c.A0 = mem.ReadU16(c.FP + 130U);
    c.V1 = c.A1 + c.V1;
    mem.WriteU16(c.SP + 96U, (ushort)c.V1);
    mem.WriteU16(c.FP + 2U, (ushort)c.A1);
    c.V1 = 2147942400U;
    c.V1 = mem.ReadU16(c.V1 + 25310U);
    c.V0 = c.V0 + c.A0;
    mem.WriteU16(c.SP + 104U, (ushort)c.V0);
    mem.WriteU16(c.FP + 6U, (ushort)c.V1);
    goto block_2;
    L_0x801CFBCC:
    c.V1 = (uint)(short)mem.ReadU16(c.FP + 124U);
    c.V0 = 12;
    {
      bool COND_26 = c.V1 == c.V0;
      if (COND_26) {
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14364U);
        c.A0 = 5U;
        c.RA = 2149383152U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14380U);
        c.A0 = 0x8802;
        c.RA = 2149383172U;
        Dispatcher.Call(c, m, c.V0);
      }
    }
    // Entity+128 moves one unit per call toward entity+132, and +130 toward +134, using signed
    // compares; a value of 10 with a goal of 13 becomes 11.
    c.V1 = (uint)(short)mem.ReadU16(c.FP + 128U);
    c.V0 = (uint)(short)mem.ReadU16(c.FP + 132U);
    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
    {
      bool COND_27 = c.V0 == 0U;
      if (COND_27) {
        c.A0 = c.V1;
        goto block_60;
      }
    }
    c.A0 = c.V1;
    c.V0 = c.A0 - 1U;
    mem.WriteU16(c.FP + 128U, (ushort)c.V0);
    block_60:
    c.V0 = (uint)(short)mem.ReadU16(c.FP + 128U);
    c.V1 = (uint)(short)mem.ReadU16(c.FP + 132U);
    c.A0 = c.V0;
    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
    {
      bool COND_28 = c.V0 == 0U;
      if (COND_28) {
        c.V0 = c.A0 + 1U;
        goto block_62;
      }
    }
    c.V0 = c.A0 + 1U;
    mem.WriteU16(c.FP + 128U, (ushort)c.V0);
    block_62:
    c.V1 = (uint)(short)mem.ReadU16(c.FP + 130U);
    c.V0 = (uint)(short)mem.ReadU16(c.FP + 134U);
    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
    {
      bool COND_29 = c.V0 == 0U;
      if (COND_29) {
        c.A0 = c.V1;
        goto block_64;
      }
    }
    c.A0 = c.V1;
    c.V0 = c.A0 - 1U;
    mem.WriteU16(c.FP + 130U, (ushort)c.V0);
    block_64:
    c.V0 = (uint)(short)mem.ReadU16(c.FP + 130U);
    c.V1 = (uint)(short)mem.ReadU16(c.FP + 134U);
    c.A0 = c.V0;
    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
    {
      bool COND_30 = c.V0 == 0U;
      if (COND_30) {
        c.S3 = 0U;
        goto block_66;
      }
    }
    c.S3 = 0U;
    c.V0 = c.A0 + 1U;
    mem.WriteU16(c.FP + 130U, (ushort)c.V0);
    block_66:
    c.S4 = 2149384192U;
    c.S4 = c.S4 + 15776U;
    c.V0 = 2147942400U;
    c.V0 = c.V0 + 25306U;
    // S2 addresses the global x; S2+4 is the global y, and S2+6/S2+10 are the two words halved at
    // the top, used here unhalved.
    c.S2 = c.V0;
    c.V1 = mem.ReadU16(c.S2);
    c.V0 = mem.ReadU16(c.FP + 128U);
    c.A0 = mem.ReadU16(c.FP + 130U);
    c.V1 = c.V1 + c.V0;
    c.V0 = 2147942400U;
    c.V0 = mem.ReadU16(c.V0 + 25310U);
    c.S1 = c.S4 + 4U;
    mem.WriteU16(c.SP + 96U, (ushort)c.V1);
    c.V0 = c.V0 + c.A0;
    mem.WriteU16(c.SP + 104U, (ushort)c.V0);
    do {
      Interrupts.Poll(c, m);
      // Each point's goal is the global point plus its field +14/+16 offset, and A1/A0 are the
      // gaps to that goal.
      c.V0 = mem.ReadU16(c.S1 + 10U);
      c.V1 = mem.ReadU16(c.S2);
      c.A0 = mem.ReadU16(c.S1 - 2U);
      c.V0 = c.V0 + c.V1;
      c.A1 = c.V0 - c.A0;
      c.V0 = mem.ReadU16(c.S1 + 12U);
      c.V1 = mem.ReadU16(c.S2 + 4U);
      c.A0 = mem.ReadU16(c.S1 + 2U);
      c.V0 = c.V0 + c.V1;
      c.A0 = c.V0 - c.A0;
      c.V0 = c.A1 | c.A0;
      // Shifting the OR left 16 tests only the low halves, so steering is skipped only when both
      // gaps are zero as 16-bit values.
      c.V0 = c.V0 << 16;
      {
        bool COND_31 = c.V0 == 0U;
        if (COND_31) {
          c.S3 = c.S3 + 1U;
        } else {
          c.S3 = c.S3 + 1U;
          c.A0 = c.A0 << 16;
          c.A0 = (uint)((int)c.A0 >> 16);
          c.A0 = 0U - c.A0;
          c.A1 = c.A1 << 16;
          c.A1 = (uint)((int)c.A1 >> 16);
          c.RA = 2149383436U;
          SoTN_main.ratan2(c, m);
          c.S0 = c.V0 << 16;
          c.S0 = (uint)((int)c.S0 >> 16);
          c.A0 = c.S0;
          c.RA = 2149383452U;
          SoTN_main.rcos(c, m);
          c.A0 = c.S0;
          c.V1 = mem.ReadU32(c.S4);
          c.V0 = c.V0 << 5;
          c.V0 = c.V0 + c.V1;
          mem.WriteU32(c.S4, c.V0);
          c.RA = 2149383476U;
          SoTN_main.rsin(c, m);
          c.V1 = mem.ReadU32(c.S1);
          c.V0 = c.V0 << 5;
          c.V1 = c.V1 - c.V0;
          mem.WriteU32(c.S1, c.V1);
        }
      }
      // The full words at +25312/+25316 are added to every point's x and y words, carrying the
      // points along whether they steered or not.
      c.V0 = mem.ReadU32(c.S4);
      c.V1 = mem.ReadU32(c.S2 + 6U);
      c.V0 = c.V0 + c.V1;
      mem.WriteU32(c.S4, c.V0);
      c.V0 = mem.ReadU32(c.S1);
      c.V1 = mem.ReadU32(c.S2 + 10U);
      c.S4 = c.S4 + 20U;
      c.V0 = c.V0 + c.V1;
      mem.WriteU32(c.S1, c.V0);
      c.V0 = (uint)((int)c.S3 < 16 ? 1 : 0);
      c.S1 = c.S1 + 20U;
    } while (c.V0 != 0U);
    // From counter value 25 on, the counter is set back to 16 and the step moves to 5.
    c.V0 = (uint)(short)mem.ReadU16(c.FP + 124U);
    c.V0 = (uint)((int)c.V0 < 25 ? 1 : 0);
    {
      bool COND_32 = c.V0 != 0U;
      if (COND_32) {
        c.V1 = 16U;
        goto block_72;
      }
    }
    c.V1 = 16U;
    c.V0 = mem.ReadU16(c.FP + 44U);
    mem.WriteU16(c.FP + 124U, (ushort)c.V1);
    c.V0 = c.V0 + 1U;
    mem.WriteU16(c.FP + 44U, (ushort)c.V0);
    block_72:
    c.V0 = 2149384192U;
    c.V0 = mem.ReadU32(c.V0 + 16544U);
    // The fade falls by 16 per call; 255 takes 16 calls to reach -1, which is clamped to 0, and
    // the output pass still runs on that last call.
    c.V0 = c.V0 - 16U;
    c.At = 2149384192U;
    mem.WriteU32(c.At + 16544U, c.V0);
    {
      bool COND_33 = (int)c.V0 > 0;
      if (COND_33) {
        c.S6 = 0U;
        goto block_1;
      }
    }
    c.S6 = 0U;
    c.At = 2149384192U;
    mem.WriteU32(c.At + 16544U, 0U);
    goto block_2;
    L_0x801CFDCC:
    c.V0 = (uint)((short)mem.ReadU16(c.FP + 124U));
    {
      bool COND_34 = (int)c.V0 > 0;
      if (COND_34) {
        goto block_53;
      }
    }
    // Otherwise it passes the entity to the routine at 0x801B9DD4 and returns.
    c.A0 = c.FP;
    c.RA = 2149383652U;
    Dispatcher.Call(c, m, 0x801B9DD4U);
    goto block_53;
    block_2:
    c.S6 = 0U;
    block_1:
    c.V1 = mem.ReadU32(c.FP + 100U);
    c.T0 = 2149384192U;
    c.T0 = c.T0 + 16548U;
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936U;
    c.V1 = c.V1 + 28652U;
    c.A2 = c.V0 + c.V1;
    c.V1 = 2149384192U;
    c.V1 = mem.ReadU32(c.V1 + 16544U);
    c.V0 = 255U;
    // +16548 gets 255 minus the fade, and its low byte fills the outline records.
    c.V0 = c.V0 - c.V1;
    c.At = 2149384192U;
    mem.WriteU32(c.At + 16548U, c.V0);
    // Each of the first 16 records joins point i to point (i+1) mod 16; the mod is A3 minus
    // (A3>>4)<<4, so i = 15 gives A3 = 16, which becomes 0.
    do {
      Interrupts.Poll(c, m);
      c.A3 = c.S6 + 1U;
      c.V0 = c.S6 << 2;
      c.V0 = c.V0 + c.S6;
      c.V0 = c.V0 << 2;
      c.At = 2149384192U;
      c.At = c.At + c.V0;
      c.A0 = mem.ReadU16(c.At + 15778U);
      c.At = 2149384192U;
      c.At = c.At + c.V0;
      c.A1 = mem.ReadU16(c.At + 15782U);
      {
        bool COND_35 = (int)c.A3 >= 0;
        if (COND_35) {
          c.V1 = c.A3;
          goto block_80;
        }
      }
      c.V1 = c.A3;
      c.V1 = c.S6 + 16U;
      block_80:
      c.V0 = (uint)((int)c.V1 >> 4);
      c.V0 = c.V0 << 4;
      c.V0 = c.A3 - c.V0;
      c.V1 = c.V0 << 2;
      c.V1 = c.V1 + c.V0;
      c.V1 = c.V1 << 2;
      c.At = 2149384192U;
      c.At = c.At + c.V1;
      c.T8 = mem.ReadU16(c.At + 15778U);
      mem.WriteU16(c.SP + 32U, (ushort)c.T8);
      c.At = 2149384192U;
      c.At = c.At + c.V1;
      c.V1 = mem.ReadU16(c.At + 15782U);
      mem.WriteU16(c.SP + 40U, (ushort)c.V1);
      // Point i goes to +8/+10, the centre to +32/+34 and +44/+46, and the next point to +20/+22.
      mem.WriteU16(c.A2 + 8U, (ushort)c.A0);
      mem.WriteU16(c.A2 + 10U, (ushort)c.A1);
      c.T8 = mem.ReadU16(c.SP + 96U);
      mem.WriteU16(c.A2 + 32U, (ushort)c.T8);
      mem.WriteU16(c.A2 + 44U, (ushort)c.T8);
      c.T8 = mem.ReadU16(c.SP + 104U);
      // Byte triples +4..+6 and +16..+18 are zeroed, and +28..+30 and +40..+42 take 255 minus the
      // fade.
      mem.WriteU8(c.A2 + 18U, 0);
      mem.WriteU8(c.A2 + 17U, 0);
      mem.WriteU8(c.A2 + 16U, 0);
      mem.WriteU8(c.A2 + 6U, 0);
      mem.WriteU8(c.A2 + 5U, 0);
      mem.WriteU8(c.A2 + 4U, 0);
      mem.WriteU16(c.A2 + 34U, (ushort)c.T8);
      mem.WriteU16(c.A2 + 46U, (ushort)c.T8);
      c.T8 = mem.ReadU16(c.SP + 32U);
      mem.WriteU16(c.A2 + 20U, (ushort)c.T8);
      mem.WriteU16(c.A2 + 22U, (ushort)c.V1);
      c.V0 = mem.ReadU8(c.T0);
      c.S6 = c.A3;
      mem.WriteU8(c.A2 + 42U, (byte)c.V0);
      mem.WriteU8(c.A2 + 41U, (byte)c.V0);
      mem.WriteU8(c.A2 + 40U, (byte)c.V0);
      mem.WriteU8(c.A2 + 30U, (byte)c.V0);
      mem.WriteU8(c.A2 + 29U, (byte)c.V0);
      mem.WriteU8(c.A2 + 28U, (byte)c.V0);
      c.V0 = (uint)((int)c.S6 < 16 ? 1 : 0);
      // Following the link leaves A2 on the 17th record, where the band loop starts; T6 = 0 starts
      // its byte offset into the point array.
      c.A2 = mem.ReadU32(c.A2);
      c.T6 = 0U;
    } while (c.V0 != 0U);
    // S0/T7 hold the signed centre x and y for all 64 band records.
    c.S6 = 0U;
    c.T8 = mem.ReadU16(c.SP + 96U);
    c.V0 = c.T8 << 16;
    c.T8 = mem.ReadU16(c.SP + 104U);
    c.S0 = (uint)((int)c.V0 >> 16);
    c.V0 = c.T8 << 16;
    c.T7 = (uint)((int)c.V0 >> 16);
    do {
      Interrupts.Poll(c, m);
      c.V1 = c.S6 + 1U;
      c.At = 2149384192U;
      c.At = c.At + c.T6;
      c.A0 = mem.ReadU16(c.At + 15778U);
      c.At = 2149384192U;
      c.At = c.At + c.T6;
      c.A1 = mem.ReadU16(c.At + 15782U);
      {
        bool COND_36 = (int)c.V1 >= 0;
        if (COND_36) {
          c.A3 = c.V1;
          goto block_98;
        }
      }
      c.A3 = c.V1;
      c.A3 = c.S6 + 16U;
      block_98:
      c.S3 = 0U;
      c.T3 = 0U;
      c.T2 = 0U;
      c.V0 = c.A1 << 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      c.T5 = c.V0 - c.T7;
      c.T1 = c.T5;
      c.V0 = c.A0 << 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      c.T4 = c.V0 - c.S0;
      c.V0 = (uint)((int)c.A3 >> 4);
      c.V0 = c.V0 << 4;
      c.V0 = c.V1 - c.V0;
      c.V1 = c.V0 << 2;
      c.V1 = c.V1 + c.V0;
      c.V1 = c.V1 << 2;
      c.At = 2149384192U;
      c.At = c.At + c.V1;
      c.T8 = mem.ReadU16(c.At + 15778U);
      c.T0 = c.T4;
      mem.WriteU16(c.SP + 32U, (ushort)c.T8);
      c.At = 2149384192U;
      c.At = c.At + c.V1;
      c.V1 = mem.ReadU16(c.At + 15782U);
      mem.WriteU16(c.SP + 40U, (ushort)c.V1);
      do {
        Interrupts.Poll(c, m);
        // A negative value gets 3 added before the shift right 2, so the quarter rounds toward
        // zero: -5 becomes -2, and 40 in band 1 gives 10 and 20.
        c.V0 = c.T0;
        {
          bool COND_37 = (int)c.T0 >= 0;
          if (COND_37) {
            c.A0 = c.S3 + 1U;
            goto block_109;
          }
        }
        c.A0 = c.S3 + 1U;
        c.V0 = c.T0 + 3U;
        block_109:
        c.V0 = (uint)((int)c.V0 >> 2);
        c.T8 = mem.ReadU16(c.SP + 96U);
        c.V1 = c.T1;
        c.V0 = c.T8 + c.V0;
        {
          bool COND_38 = (int)c.T1 >= 0;
          if (COND_38) {
            // +8/+10 and +20/+22 are the outer corners on the two spokes, and +32/+34 and +44/+46
            // the inner ones.
            mem.WriteU16(c.A2 + 8U, (ushort)c.V0);
            goto block_113;
          }
        }
        mem.WriteU16(c.A2 + 8U, (ushort)c.V0);
        c.V1 = c.T1 + 3U;
        block_113:
        c.T8 = mem.ReadU16(c.SP + 32U);
        c.V0 = c.T8 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.A3 = c.V0 - c.S0;
        product = (long)(int)c.A0 * (long)(int)c.A3;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.T8 = mem.ReadU16(c.SP + 104U);
        c.V0 = (uint)((int)c.V1 >> 2);
        c.V0 = c.T8 + c.V0;
        c.V1 = c.LO;
        {
          bool COND_39 = (int)c.V1 >= 0;
          if (COND_39) {
            mem.WriteU16(c.A2 + 10U, (ushort)c.V0);
            goto block_116;
          }
        }
        mem.WriteU16(c.A2 + 10U, (ushort)c.V0);
        c.V1 = c.V1 + 3U;
        block_116:
        c.T8 = mem.ReadU16(c.SP + 40U);
        c.V0 = c.T8 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.A1 = c.V0 - c.T7;
        product = (long)(int)c.A0 * (long)(int)c.A1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.T8 = mem.ReadU16(c.SP + 96U);
        c.V0 = (uint)((int)c.V1 >> 2);
        c.V0 = c.T8 + c.V0;
        mem.WriteU16(c.A2 + 20U, (ushort)c.V0);
        c.V0 = c.LO;
        {
          bool COND_40 = (int)c.V0 < 0;
          if (COND_40) {
            c.V0 = c.V0 + 3U;
          }
        }
        c.T8 = mem.ReadU16(c.SP + 104U);
        c.V0 = (uint)((int)c.V0 >> 2);
        c.V0 = c.T8 + c.V0;
        mem.WriteU16(c.A2 + 22U, (ushort)c.V0);
        {
          bool COND_41 = (int)c.T2 >= 0;
          if (COND_41) {
            c.V0 = c.T2;
            goto block_123;
          }
        }
        c.V0 = c.T2;
        c.V0 = c.T2 + 3U;
        block_123:
        c.T8 = mem.ReadU16(c.SP + 96U);
        c.V0 = (uint)((int)c.V0 >> 2);
        c.V0 = c.T8 + c.V0;
        mem.WriteU16(c.A2 + 32U, (ushort)c.V0);
        {
          bool COND_42 = (int)c.T3 >= 0;
          if (COND_42) {
            c.V0 = c.T3;
            goto block_124;
          }
        }
        c.V0 = c.T3;
        c.V0 = c.T3 + 3U;
        block_124:
        product = (long)(int)c.S3 * (long)(int)c.A3;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.T8 = mem.ReadU16(c.SP + 104U);
        c.V0 = (uint)((int)c.V0 >> 2);
        c.V0 = c.T8 + c.V0;
        mem.WriteU16(c.A2 + 34U, (ushort)c.V0);
        c.V0 = c.LO;
        {
          bool COND_43 = (int)c.V0 >= 0;
          if (COND_43) {
            product = (long)(int)c.S3 * (long)(int)c.A1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            goto block_128;
          }
        }
        product = (long)(int)c.S3 * (long)(int)c.A1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V0 = c.V0 + 3U;
        block_128:
        c.T8 = mem.ReadU16(c.SP + 96U);
        c.V0 = (uint)((int)c.V0 >> 2);
        c.V0 = c.T8 + c.V0;
        mem.WriteU16(c.A2 + 44U, (ushort)c.V0);
        c.V0 = c.LO;
        {
          bool COND_44 = (int)c.V0 < 0;
          if (COND_44) {
            c.V0 = c.V0 + 3U;
          }
        }
        c.T8 = mem.ReadU16(c.SP + 104U);
        c.V0 = (uint)((int)c.V0 >> 2);
        c.V0 = c.T8 + c.V0;
        mem.WriteU16(c.A2 + 46U, (ushort)c.V0);
        // Band s picks its byte values from the levels: s = 0 uses SP+72 for the outer pair and
        // SP+64 for the inner, s = 1 uses SP+80 and SP+72, s = 2 uses SP+88 and SP+80, and s = 3
        // uses 0 and SP+88.
        c.V0 = 1U;
        {
          bool COND_45 = c.S3 == c.V0;
          if (COND_45) {
            c.V0 = (uint)((int)c.S3 < 2 ? 1 : 0);
          } else {
            c.V0 = (uint)((int)c.S3 < 2 ? 1 : 0);
            {
              bool COND_46 = c.V0 != 0U;
              if (COND_46) {
                if (c.S3 != 0U) {
                  goto block_139;
                }
              } else {
                c.V0 = 2U;
                {
                  bool COND_47 = c.S3 == c.V0;
                  if (COND_47) {
                    c.V0 = 3U;
                    goto block_131;
                  }
                }
                c.V0 = 3U;
                if (c.S3 != c.V0) {
                  goto block_139;
                }
                goto block_132;
              }
              c.V0 = 2149384192U;
              c.V0 = mem.ReadU32(c.V0 + 16544U);
              c.T8 = mem.ReadU32(c.SP + 72U);
              // Each level is multiplied by the fade and divided by 256, rounding toward zero; a
              // level of 208 with a fade of 255 gives 53040>>8 = 207.
              product = (long)(int)c.T8 * (long)(int)c.V0;
              c.LO = (uint)product;
              c.HI = (uint)(product >> 32);
              c.V0 = c.LO;
              {
                bool COND_48 = (int)c.V0 < 0;
                if (COND_48) {
                  c.V0 = c.V0 + 0xffU;
                }
              }
              c.V0 = c.V0 >> 8;
              mem.WriteU8(c.A2 + 18U, (byte)c.V0);
              mem.WriteU8(c.A2 + 17U, (byte)c.V0);
              mem.WriteU8(c.A2 + 16U, (byte)c.V0);
              mem.WriteU8(c.A2 + 6U, (byte)c.V0);
              mem.WriteU8(c.A2 + 5U, (byte)c.V0);
              mem.WriteU8(c.A2 + 4U, (byte)c.V0);
              c.V0 = 2149384192U;
              c.V0 = mem.ReadU32(c.V0 + 16544U);
              c.T8 = mem.ReadU32(c.SP + 64U);
              product = (long)(int)c.T8 * (long)(int)c.V0;
              c.LO = (uint)product;
              c.HI = (uint)(product >> 32);
              goto block_138;
            }
          }
          c.V0 = 2149384192U;
          c.V0 = mem.ReadU32(c.V0 + 16544U);
          c.T8 = mem.ReadU32(c.SP + 80U);
          product = (long)(int)c.T8 * (long)(int)c.V0;
          c.LO = (uint)product;
          c.HI = (uint)(product >> 32);
          c.V0 = c.LO;
          {
            bool COND_49 = (int)c.V0 < 0;
            if (COND_49) {
              c.V0 = c.V0 + 0xffU;
            }
          }
          c.V0 = c.V0 >> 8;
          mem.WriteU8(c.A2 + 18U, (byte)c.V0);
          mem.WriteU8(c.A2 + 17U, (byte)c.V0);
          mem.WriteU8(c.A2 + 16U, (byte)c.V0);
          mem.WriteU8(c.A2 + 6U, (byte)c.V0);
          mem.WriteU8(c.A2 + 5U, (byte)c.V0);
          mem.WriteU8(c.A2 + 4U, (byte)c.V0);
          c.V0 = 2149384192U;
          c.V0 = mem.ReadU32(c.V0 + 16544U);
          c.T8 = mem.ReadU32(c.SP + 72U);
          product = (long)(int)c.T8 * (long)(int)c.V0;
          c.LO = (uint)product;
          c.HI = (uint)(product >> 32);
          goto block_138;
          // Band 2 writes level 4 to its outer byte triples and level 3 to its inner ones.
          block_131:
          c.V0 = 2149384192U;
          c.V0 = mem.ReadU32(c.V0 + 16544U);
          c.T8 = mem.ReadU32(c.SP + 88U);
          product = (long)(int)c.T8 * (long)(int)c.V0;
          c.LO = (uint)product;
          c.HI = (uint)(product >> 32);
          c.V0 = c.LO;
          {
            bool COND_50 = (int)c.V0 < 0;
            if (COND_50) {
              c.V0 = c.V0 + 0xffU;
            }
          }
          c.V0 = c.V0 >> 8;
          mem.WriteU8(c.A2 + 18U, (byte)c.V0);
          mem.WriteU8(c.A2 + 17U, (byte)c.V0);
          mem.WriteU8(c.A2 + 16U, (byte)c.V0);
          mem.WriteU8(c.A2 + 6U, (byte)c.V0);
          mem.WriteU8(c.A2 + 5U, (byte)c.V0);
          mem.WriteU8(c.A2 + 4U, (byte)c.V0);
          c.V0 = 2149384192U;
          c.V0 = mem.ReadU32(c.V0 + 16544U);
          c.T8 = mem.ReadU32(c.SP + 80U);
          product = (long)(int)c.T8 * (long)(int)c.V0;
          c.LO = (uint)product;
          c.HI = (uint)(product >> 32);
          goto block_138;
          // Band 3 zeroes its outer triples, so the outermost edge of each sector is 0.
          block_132:
          mem.WriteU8(c.A2 + 18U, 0);
          mem.WriteU8(c.A2 + 17U, 0);
          mem.WriteU8(c.A2 + 16U, 0);
          mem.WriteU8(c.A2 + 6U, 0);
          mem.WriteU8(c.A2 + 5U, 0);
          mem.WriteU8(c.A2 + 4U, 0);
          c.V0 = 2149384192U;
          c.V0 = mem.ReadU32(c.V0 + 16544U);
          c.T8 = mem.ReadU32(c.SP + 88U);
          product = (long)(int)c.T8 * (long)(int)c.V0;
          c.LO = (uint)product;
          c.HI = (uint)(product >> 32);
          // The shared tail writes the inner byte triples from the LO result each band left
          // behind.
          block_138:
          c.V0 = c.LO;
          {
            bool COND_51 = (int)c.V0 < 0;
            if (COND_51) {
              c.V0 = c.V0 + 0xffU;
            }
          }
          c.V0 = c.V0 >> 8;
          mem.WriteU8(c.A2 + 42U, (byte)c.V0);
          mem.WriteU8(c.A2 + 41U, (byte)c.V0);
          mem.WriteU8(c.A2 + 40U, (byte)c.V0);
          mem.WriteU8(c.A2 + 30U, (byte)c.V0);
          mem.WriteU8(c.A2 + 29U, (byte)c.V0);
          mem.WriteU8(c.A2 + 28U, (byte)c.V0);
        }
        block_139:
        c.A2 = mem.ReadU32(c.A2);
        c.T3 = c.T3 + c.T5;
        c.T2 = c.T2 + c.T4;
        c.T1 = c.T1 + c.T5;
        c.S3 = c.S3 + 1U;
        c.V0 = (uint)((int)c.S3 < 4 ? 1 : 0);
        c.T0 = c.T0 + c.T4;
      } while (c.V0 != 0U);
      c.S6 = c.S6 + 1U;
      c.V0 = (uint)((int)c.S6 < 16 ? 1 : 0);
      // T6 moves 20 bytes to the next point record for the next sector.
      c.T6 = c.T6 + 20U;
    } while (c.V0 != 0U);
    block_52:
    c.V0 = 2147942400U;
    c.V0 = mem.ReadU16(c.V0 + 25324U);
    c.V1 = mem.ReadU32(c.FP + 0U);
    c.A0 = (uint)(short)mem.ReadU16(c.FP + 2U);
    mem.WriteU16(c.FP + 20U, (ushort)c.V0);
    c.At = 2149384192U;
    mem.WriteU32(c.At + 16552U, c.V1);
    c.At = 2149384192U;
    mem.WriteU32(c.At + 16556U, c.A0);
    block_53:
    c.RA = mem.ReadU32(c.SP + 212U);
    c.FP = mem.ReadU32(c.SP + 208U);
    c.S7 = mem.ReadU32(c.SP + 204U);
    c.S6 = mem.ReadU32(c.SP + 200U);
    c.S5 = mem.ReadU32(c.SP + 196U);
    c.S4 = mem.ReadU32(c.SP + 192U);
    c.S3 = mem.ReadU32(c.SP + 188U);
    c.S2 = mem.ReadU32(c.SP + 184U);
    c.S1 = mem.ReadU32(c.SP + 180U);
    c.S0 = mem.ReadU32(c.SP + 176U);
    c.SP = c.SP + 216U;
    return;
    // This target works on the entity in c.S2 and calls the routine at 2147745792-14408 with 4 and
    // 36, one record per grid piece; -1 is stored and the code ends through block_167.
    L_0x801D0410:
    c.A0 = 4U;
    c.V0 = 2147745792U;
    c.V0 = mem.ReadU32(c.V0 - 14408U);
    c.A1 = 36U;
    c.RA = 2149385256U;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V1 = 0xFFFFFFFFU;
    {
      bool COND_52 = c.V0 == c.V1;
      if (COND_52) {
        mem.WriteU32(c.S2 + 100U, c.V0);
        goto block_167;
      }
    }
    mem.WriteU32(c.S2 + 100U, c.V0);
    c.V0 = 0x08800000U;
    mem.WriteU32(c.S2 + 52U, c.V0);
    mem.WriteU16(c.S2 + 124U, (ushort)0);
    // Entity+128 gets a random row from 0 to 7 of an 8-byte table at 2149056512+8168, and +126
    // gets the byte at that row and counter column.
    c.RA = 2149385292U;
    SoTN_main.rand(c, m);
    c.V0 = c.V0 & 7U;
    c.A0 = 2149056512U;
    c.A0 = c.A0 + 8168U;
    mem.WriteU16(c.S2 + 128U, (ushort)c.V0);
    c.V0 = c.V0 << 3;
    c.V1 = (uint)(short)mem.ReadU16(c.S2 + 124U);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + c.V1;
    c.V0 = mem.ReadU8(c.V0);
    mem.WriteU16(c.S2 + 126U, (ushort)c.V0);
    // The entity takes the global point as its position, and global halfword +25326... no: global
    // halfword +25324 is copied to entity+20 here, and it mirrors the grid below.
    c.A1 = 2147942400U;
    c.A1 = mem.ReadU16(c.A1 + 25306U);
    mem.WriteU16(c.S2 + 2U, (ushort)c.A1);
    c.T1 = 2147942400U;
    c.T1 = mem.ReadU16(c.T1 + 25310U);
    mem.WriteU16(c.S2 + 6U, (ushort)c.T1);
    c.V0 = 2147942400U;
    c.V0 = mem.ReadU16(c.V0 + 25324U);
    mem.WriteU16(c.S2 + 20U, (ushort)c.V0);
    // Two lookups: the low 15 bits of global +25390 index the pointer table at 2149253120+2680,
    // and the first halfword of that entry, masked the same way, indexes a table at
    // 2149056512+17244 to reach a byte record in A3.
    c.V0 = 2147942400U;
    c.V0 = mem.ReadU16(c.V0 + 25390U);
    c.V0 = c.V0 & 0x7fffU;
    c.V0 = c.V0 << 2;
    c.At = 2149253120U;
    c.At = c.At + c.V0;
    c.A2 = mem.ReadU32(c.At + 2680U);
    c.V0 = mem.ReadU16(c.A2);
    c.V0 = c.V0 & 0x7fffU;
    c.V0 = c.V0 << 2;
    c.At = 2149056512U;
    c.At = c.At + c.V0;
    c.A3 = mem.ReadU32(c.At + 17244U);
    // Adding 4 (and later 1), masking to a byte and subtracting again turns byte values 252..255
    // (and 255) negative; 254 becomes -2.
    c.A0 = 0x2AAA0000U;
    c.V1 = mem.ReadU8(c.A3 + 0U);
    c.A0 = c.A0 | 0xAAABU;
    c.V1 = c.V1 + 4U;
    c.V1 = c.V1 & 0xffU;
    c.V1 = c.V1 - 4U;
    // The high word of the product with 0x2AAAAAAB, minus the sign, gives one sixth with
    // truncation; for 60 this is 10.
    product = (long)(int)c.V1 * (long)(int)c.A0;
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.V0 = mem.ReadU8(c.A3 + 1U);
    c.V0 = c.V0 + 1U;
    // S5 becomes the column width; c.FP is reused to hold the row height, so it no longer points
    // at an entity here.
    c.T0 = c.HI;
    c.V0 = c.V0 & 0xffU;
    c.V0 = c.V0 - 1U;
    product = (long)(int)c.V0 * (long)(int)c.A0;
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.S4 = c.A1;
    c.A2 = c.A2 + 2U;
    c.A1 = mem.ReadU16(c.A2 + 2U);
    c.V1 = (uint)((int)c.V1 >> 31);
    c.S5 = c.T0 - c.V1;
    c.A0 = mem.ReadU8(c.A3 + 3U);
    c.V0 = (uint)((int)c.V0 >> 31);
    // The y offset is the halfword at entry+4 plus byte 3, and the x offset is the halfword at
    // entry+2 plus byte 2.
    c.A1 = c.A1 + c.A0;
    c.A0 = mem.ReadU8(c.A3 + 2U);
    c.V1 = c.HI;
    c.FP = c.V1 - c.V0;
    c.V0 = mem.ReadU16(c.A2);
    c.V1 = mem.ReadU16(c.S2 + 20U);
    {
      // When entity+20 is zero the x offset is added to the entity x; otherwise it is subtracted,
      // which mirrors the grid.
      bool COND_53 = c.V1 == 0U;
      if (COND_53) {
        c.A0 = c.A0 + c.V0;
        goto block_170;
      }
    }
    c.A0 = c.A0 + c.V0;
    c.S4 = c.S4 - c.A0;
    goto block_169;
    block_170:
    c.S4 = c.S4 + c.A0;
    block_169:
    c.V0 = c.T1 + c.A1;
    c.T1 = c.V0;
    c.S3 = 0U;
    c.V0 = c.S5 << 16;
    c.S7 = (uint)((int)c.V0 >> 16);
    c.S6 = 0x2AAA0000U;
    c.S6 = c.S6 | 0xAAABU;
    c.V0 = c.FP << 16;
    c.V1 = mem.ReadU32(c.S2 + 100U);
    c.V0 = (uint)((int)c.V0 >> 16);
    mem.WriteU32(c.SP + 32U, c.V0);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936U;
    c.V1 = c.V1 + 28652U;
    c.S1 = c.V0 + c.V1;
    // Lays out 36 pieces: column = s minus 6·(s/6), so s = 8 gives column 2, row 1.
    do {
      Interrupts.Poll(c, m);
      c.V0 = mem.ReadU16(c.S2 + 20U);
      {
        bool COND_54 = c.V0 == 0U;
        if (COND_54) {
          product = (long)(int)c.S3 * (long)(int)c.S6;
          c.LO = (uint)product;
          c.HI = (uint)(product >> 32);
          goto block_172;
        }
      }
      product = (long)(int)c.S3 * (long)(int)c.S6;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      // With entity+20 nonzero the left edge is x minus width·column plus 1 and the right edge is
      // left minus width, mirroring the non-mirrored case at block_172.
      c.V0 = (uint)((int)c.S3 >> 31);
      c.V1 = c.HI;
      c.V1 = c.V1 - c.V0;
      c.V0 = c.V1 << 1;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 1;
      c.V0 = c.S3 - c.V0;
      product = (long)(int)c.S7 * (long)(int)c.V0;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.V0 = c.LO;
      c.V0 = c.S4 - c.V0;
      c.V0 = c.V0 + 1U;
      c.V1 = c.V0 - c.S5;
      goto block_174;
      block_172:
      c.V0 = (uint)((int)c.S3 >> 31);
      c.V1 = c.HI;
      c.V1 = c.V1 - c.V0;
      c.V0 = c.V1 << 1;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 1;
      c.V0 = c.S3 - c.V0;
      product = (long)(int)c.S7 * (long)(int)c.V0;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.V0 = c.LO;
      c.V0 = c.S4 + c.V0;
      c.V1 = c.S5 + c.V0;
      block_174:
      mem.WriteU16(c.S1 + 32U, (ushort)c.V0);
      mem.WriteU16(c.S1 + 8U, (ushort)c.V0);
      mem.WriteU16(c.S1 + 44U, (ushort)c.V1);
      mem.WriteU16(c.S1 + 20U, (ushort)c.V1);
      // The top y is y plus height·row and the bottom is top plus height.
      product = (long)(int)c.S3 * (long)(int)c.S6;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.V1 = (uint)((int)c.S3 >> 31);
      c.V0 = c.HI;
      c.T2 = mem.ReadU32(c.SP + 32U);
      c.V0 = c.V0 - c.V1;
      product = (long)(int)c.T2 * (long)(int)c.V0;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.S0 = c.V0 << 1;
      c.V0 = c.S0 + c.V0;
      c.V0 = c.V0 << 1;
      c.V0 = c.S3 - c.V0;
      c.T2 = 1U;
      // Byte pairs at +13/+25 and +37/+49 follow the rows as 1 + height·row and that plus height.
      c.V1 = c.LO;
      c.A0 = c.T1 + c.V1;
      c.A1 = c.FP + c.A0;
      c.V1 = c.T2 + c.V1;
      product = (long)(int)c.S7 * (long)(int)c.V0;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.V0 = c.FP + c.V1;
      c.T2 = 4U;
      mem.WriteU16(c.S1 + 22U, (ushort)c.A0);
      mem.WriteU16(c.S1 + 10U, (ushort)c.A0);
      mem.WriteU16(c.S1 + 46U, (ushort)c.A1);
      mem.WriteU16(c.S1 + 34U, (ushort)c.A1);
      mem.WriteU8(c.S1 + 25U, (byte)c.V1);
      mem.WriteU8(c.S1 + 13U, (byte)c.V1);
      mem.WriteU8(c.S1 + 49U, (byte)c.V0);
      mem.WriteU8(c.S1 + 37U, (byte)c.V0);
      // Bytes at +12/+36 and +24/+48 follow the columns as 4 + width·column - 0x80 and that plus
      // width, wrapping within a byte.
      c.V0 = c.LO;
      c.V0 = c.T2 + c.V0;
      c.V0 = c.V0 - 0x80U;
      c.V1 = c.S5 + c.V0;
      mem.WriteU8(c.S1 + 36U, (byte)c.V0);
      mem.WriteU8(c.S1 + 12U, (byte)c.V0);
      mem.WriteU8(c.S1 + 48U, (byte)c.V1);
      mem.WriteU8(c.S1 + 24U, (byte)c.V1);
      // T1 is kept at SP+40 across rand and reloaded at the loop end.
      mem.WriteU32(c.SP + 40U, c.T1);
      c.RA = 2149385928U;
      SoTN_main.rand(c, m);
      // Each piece's delay at +5 is 2·row plus rand&3, so lower rows start later; row 5 gives 10
      // to 13.
      c.V0 = c.V0 & 3U;
      c.S0 = c.S0 + c.V0;
      c.V0 = 0x10;
      // +40 starts at 7·s, +50 at 10, +26 at 0x10, +14 at global +25326 low 15 bits, and +38 at
      // global +25340 plus 2.
      c.A0 = c.S3 << 3;
      c.A0 = c.A0 - c.S3;
      mem.WriteU8(c.S1 + 5U, (byte)c.S0);
      mem.WriteU16(c.S1 + 26U, (ushort)c.V0);
      c.V0 = 2147942400U;
      c.V0 = mem.ReadU16(c.V0 + 25326U);
      c.S3 = c.S3 + 1U;
      c.V0 = c.V0 & 0x7fffU;
      mem.WriteU16(c.S1 + 14U, (ushort)c.V0);
      c.V1 = 2147942400U;
      c.V1 = mem.ReadU16(c.V1 + 25340U);
      c.V0 = 10;
      mem.WriteU16(c.S1 + 50U, (ushort)c.V0);
      c.V0 = (uint)((int)c.S3 < 36 ? 1 : 0);
      mem.WriteU8(c.S1 + 40U, (byte)c.A0);
      c.V1 = c.V1 + 2U;
      mem.WriteU16(c.S1 + 38U, (ushort)c.V1);
      c.S1 = mem.ReadU32(c.S1);
      c.T1 = mem.ReadU32(c.SP + 40U);
    } while (c.V0 != 0U);
    goto block_175;
    L_0x801D0730:
    c.A0 = 2149056512U;
    c.A0 = c.A0 + 8152U;
    c.A1 = 2149384192U;
    c.A1 = c.A1 + 16924U;
    c.RA = 2149386056U;
    SoTN_main.StoreImage(c, m);
    c.V0 = mem.ReadU16(c.S2 + 44U);
    c.V0 = c.V0 + 1U;
    mem.WriteU16(c.S2 + 44U, (ushort)c.V0);
    L_0x801D0758:
    c.V0 = 2147942400U;
    c.V0 = c.V0 + 25390U;
    c.V1 = mem.ReadU16(c.V0);
    c.A0 = 2149384192U;
    c.A0 = mem.ReadU32(c.A0 + 19772U);
    c.V1 = c.V1 | 0x8000U;
    c.A0 = c.A0 & 0xf000U;
    {
      bool COND_55 = c.A0 == 0U;
      if (COND_55) {
        mem.WriteU16(c.V0, (ushort)c.V1);
        goto block_201;
      }
    }
    mem.WriteU16(c.V0, (ushort)c.V1);
    block_175:
    c.V0 = mem.ReadU16(c.S2 + 44U);
    c.V0 = c.V0 + 1U;
    mem.WriteU16(c.S2 + 44U, (ushort)c.V0);
    goto block_201;
    L_0x801D0790:
    c.V1 = 2147942400U;
    c.V1 = c.V1 + 25390U;
    c.S1 = 2149384192U;
    c.S1 = c.S1 + 16924U;
    c.V0 = mem.ReadU16(c.V1);
    c.A0 = 2149056512U;
    c.A0 = c.A0 + 8168U;
    c.V0 = c.V0 | 0x8000U;
    mem.WriteU16(c.V1, (ushort)c.V0);
    // The table byte for the current row and counter is decoded into a buffer position: (v>>1)&7
    // bytes across and (v>>4)·32 down, with v&1 choosing the nibble; v = 35 gives offset 65 and an
    // odd nibble.
    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 128U);
    c.V1 = (uint)(short)mem.ReadU16(c.S2 + 124U);
    c.V0 = c.V0 << 3;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + c.V1;
    c.V1 = mem.ReadU8(c.V0);
    c.S3 = 0U;
    c.V0 = c.V1 >> 1;
    c.V0 = c.V0 & 7U;
    c.S0 = c.V0 + c.S1;
    c.V0 = c.V1 >> 4;
    c.V0 = c.V0 << 5;
    c.S0 = c.S0 + c.V0;
    mem.WriteU16(c.S2 + 126U, (ushort)c.V1);
    // Visits a 4×4 block of bytes 8 apart across and 512 apart down; each byte is touched only
    // when rand&3 is nonzero, about three times in four.
    do {
      Interrupts.Poll(c, m);
      c.RA = 2149386228U;
      SoTN_main.rand(c, m);
      c.V0 = c.V0 & 3U;
      {
        bool COND_56 = c.V0 != 0U;
        if (COND_56) {
          c.V0 = mem.ReadU16(c.S2 + 126U);
          c.V0 = c.V0 & 1U;
          {
            bool COND_57 = c.V0 == 0U;
            if (COND_57) {
              c.V0 = c.S3 & 3U;
            } else {
              c.V0 = c.S3 & 3U;
              c.V1 = (uint)((int)c.S3 >> 2);
              c.V1 = c.V1 << 9;
              c.V0 = c.V0 << 3;
              c.V0 = c.V0 + c.S0;
              c.V1 = c.V1 + c.V0;
              // Zero bytes are left alone; nonzero bytes get the chosen nibble set to 1 while the
              // other nibble is kept.
              c.V0 = mem.ReadU8(c.V1);
              {
                bool COND_58 = c.V0 == 0U;
                if (COND_58) {
                  goto block_177;
                }
              }
              c.V0 = mem.ReadU8(c.V1);
              c.V0 = c.V0 & 0xf0U;
              c.V0 = c.V0 | 1U;
              goto block_176;
            }
          }
          c.V1 = (uint)((int)c.S3 >> 2);
          c.V1 = c.V1 << 9;
          c.V0 = c.V0 << 3;
          c.V0 = c.V0 + c.S0;
          c.V1 = c.V1 + c.V0;
          c.V0 = mem.ReadU8(c.V1);
          {
            bool COND_59 = c.V0 == 0U;
            if (COND_59) {
              goto block_177;
            }
          }
          c.V0 = mem.ReadU8(c.V1);
          c.V0 = c.V0 & 0xfU;
          c.V0 = c.V0 | 0x10U;
          block_176:
          mem.WriteU8(c.V1, (byte)c.V0);
        }
      }
      block_177:
      c.S3 = c.S3 + 1U;
      c.V0 = (uint)((int)c.S3 < 16 ? 1 : 0);
    } while (c.V0 != 0U);
    // LoadImage sends the edited buffer back to the same rectangle.
    c.A0 = 2149056512U;
    c.A0 = c.A0 + 8152U;
    c.A1 = c.S1;
    c.RA = 2149386404U;
    SoTN_main.LoadImage(c, m);
    // The counter advances; at 8 it is reset, the step becomes 2, and the row moves to (row+1)&7,
    // so 7 wraps to 0.
    c.V0 = mem.ReadU16(c.S2 + 124U);
    c.V1 = 8U;
    c.V0 = c.V0 + 1U;
    mem.WriteU16(c.S2 + 124U, (ushort)c.V0);
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    {
      bool COND_60 = c.V0 != c.V1;
      if (COND_60) {
        c.V1 = 2U;
        goto block_201;
      }
    }
    c.V1 = 2U;
    c.V0 = mem.ReadU16(c.S2 + 128U);
    mem.WriteU16(c.S2 + 124U, (ushort)0);
    mem.WriteU16(c.S2 + 44U, (ushort)c.V1);
    c.V0 = c.V0 + 1U;
    c.V0 = c.V0 & 7U;
    mem.WriteU16(c.S2 + 128U, (ushort)c.V0);
    goto block_201;
    L_0x801D08E0:
    c.V1 = 2147942400U;
    c.V1 = mem.ReadU16(c.V1 + 25348U);
    c.V0 = 17;
    {
      bool COND_61 = c.V1 != c.V0;
      if (COND_61) {
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU16(c.V0 + 19930U);
        {
          bool COND_62 = c.V0 != 0U;
          if (COND_62) {
            c.V0 = 0xAAAA0000U;
            goto block_180;
          }
        }
        c.V0 = 0xAAAA0000U;
      }
    }
    c.V0 = 2147745792U;
    c.V0 = mem.ReadU32(c.V0 - 13928U);
    c.V1 = 1U;
    c.At = 2149056512U;
    mem.WriteU32(c.At + 1444U, c.V1);
    c.V0 = c.V0 & 1U;
    {
      bool COND_63 = c.V0 == 0U;
      if (COND_63) {
        c.A0 = 0U;
        goto block_183;
      }
    }
    c.A0 = 0U;
    goto block_178;
    block_180:
    c.A0 = 2147745792U;
    c.A0 = mem.ReadU32(c.A0 - 13928U);
    c.V0 = c.V0 | 0xAAABU;
    // The unsigned high word shifted right 1 is floor(x/3), and three times it equals x only for
    // multiples of three; for 9 the test matches and the pass is skipped.
    uproduct = (ulong)c.A0 * (ulong)c.V0;
    c.LO = (uint)uproduct;
    c.HI = (uint)(uproduct >> 32);
    c.V1 = c.HI;
    c.V1 = c.V1 >> 1;
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    {
      bool COND_64 = c.A0 == c.V0;
      if (COND_64) {
        c.A0 = 0U;
        goto block_201;
      }
    }
    c.A0 = 0U;
    block_178:
    c.S1 = 2149384192U;
    c.S1 = c.S1 + 16924U;
    // Six passes each clear the nibble that L_0x801D0790 sets (the low nibble for odd values, the
    // high nibble for even ones) over a 4×4 block.
    do {
      Interrupts.Poll(c, m);
      c.V1 = mem.ReadU16(c.S2 + 126U);
      c.S3 = 0U;
      c.V0 = c.V1 >> 1;
      c.V0 = c.V0 & 7U;
      c.S0 = c.V0 + c.S1;
      c.V1 = c.V1 << 1;
      c.V1 = c.V1 & 0x1e0U;
      c.S0 = c.S0 + c.V1;
      do {
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S2 + 126U);
        c.V0 = c.V0 & 1U;
        {
          bool COND_65 = c.V0 == 0U;
          if (COND_65) {
            c.V0 = c.S3 & 3U;
          } else {
            c.V0 = c.S3 & 3U;
            c.V1 = (uint)((int)c.S3 >> 2);
            c.V1 = c.V1 << 9;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.S0;
            c.V1 = c.V1 + c.V0;
            c.V0 = mem.ReadU8(c.V1);
            c.V0 = c.V0 & 0xf0U;
            goto block_187;
          }
        }
        c.V1 = (uint)((int)c.S3 >> 2);
        c.V1 = c.V1 << 9;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.S0;
        c.V1 = c.V1 + c.V0;
        c.V0 = mem.ReadU8(c.V1);
        c.V0 = c.V0 & 0xfU;
        block_187:
        mem.WriteU8(c.V1, (byte)c.V0);
        c.S3 = c.S3 + 1U;
        c.V0 = (uint)((int)c.S3 < 16 ? 1 : 0);
      } while (c.V0 != 0U);
      // Each pass moves the index by 35 modulo 256, so 250 becomes 29.
      c.V0 = mem.ReadU16(c.S2 + 126U);
      c.A0 = c.A0 + 1U;
      c.V0 = c.V0 + 35U;
      c.V0 = c.V0 & 0xffU;
      mem.WriteU16(c.S2 + 126U, (ushort)c.V0);
      c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0);
    } while (c.V0 != 0U);
    // Sends the buffer to the rectangle at 2149056512+8160, then counts the counter down and keeps
    // moving pieces while it stays positive.
    c.A0 = 2149056512U;
    c.A0 = c.A0 + 8160U;
    c.A1 = c.S1;
    c.RA = 2149386776U;
    SoTN_main.LoadImage(c, m);
    c.V0 = mem.ReadU16(c.S2 + 124U);
    c.V0 = c.V0 - 1U;
    mem.WriteU16(c.S2 + 124U, (ushort)c.V0);
    c.V0 = c.V0 << 16;
    c.A0 = (uint)((int)c.V0 >> 16);
    {
      bool COND_66 = (int)c.A0 > 0;
      if (COND_66) {
        c.V0 = 17;
        goto block_183;
      }
    }
    c.V0 = 17;
    c.V1 = 2147942400U;
    c.V1 = mem.ReadU16(c.V1 + 25348U);
    {
      // Once the counter is not positive, the case with +25348 not 17 and +19930 nonzero ends at
      // once; otherwise it waits until the counter drops below -31, then sets +1444 to 2.
      bool COND_67 = c.V1 == c.V0;
      if (COND_67) {
        c.V0 = (uint)((int)c.A0 < -31 ? 1 : 0);
      } else {
        c.V0 = (uint)((int)c.A0 < -31 ? 1 : 0);
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU16(c.V0 + 19930U);
        {
          bool COND_68 = c.V0 != 0U;
          if (COND_68) {
            c.V0 = (uint)((int)c.A0 < -31 ? 1 : 0);
            goto block_181;
          }
        }
        c.V0 = (uint)((int)c.A0 < -31 ? 1 : 0);
      }
    }
    {
      bool COND_69 = c.V0 == 0U;
      if (COND_69) {
        c.V0 = 2;
        goto block_183;
      }
    }
    c.V0 = 2;
    c.At = 2149056512U;
    mem.WriteU32(c.At + 1444U, c.V0);
    block_181:
    c.A0 = c.S2;
    c.RA = 2149386872U;
    Dispatcher.Call(c, m, 0x801B9DD4U);
    goto block_167;
    block_183:
    c.V0 = mem.ReadU32(c.S2 + 100U);
    c.S3 = 0U;
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V0 = 2148007936U;
    c.V0 = c.V0 + 28652U;
    c.S1 = c.V1 + c.V0;
    do {
      Interrupts.Poll(c, m);
      // An inactive piece (+4 == 0) counts +5 down; at 0 it becomes active with +6 = (rand&3) - 8
      // as a byte (248..251) and +16 = 32 - 2·row, so row 5 gives 22.
      c.V0 = mem.ReadU8(c.S1 + 4U);
      {
        bool COND_70 = c.V0 != 0U;
        if (COND_70) {
          c.V0 = 17;
        } else {
          c.V0 = 17;
          c.V0 = mem.ReadU8(c.S1 + 5U);
          c.V0 = c.V0 - 1U;
          mem.WriteU8(c.S1 + 5U, (byte)c.V0);
          c.V0 = c.V0 & 0xffU;
          {
            bool COND_71 = c.V0 != 0U;
            if (COND_71) {
              goto block_192;
            }
          }
          c.V0 = mem.ReadU8(c.S1 + 4U);
          c.V0 = c.V0 + 1U;
          mem.WriteU8(c.S1 + 4U, (byte)c.V0);
          c.RA = 2149386984U;
          SoTN_main.rand(c, m);
          c.V1 = 0x2AAA0000U;
          c.V1 = c.V1 | 0xAAABU;
          product = (long)(int)c.S3 * (long)(int)c.V1;
          c.LO = (uint)product;
          c.HI = (uint)(product >> 32);
          c.V0 = c.V0 & 3U;
          c.V0 = c.V0 - 8U;
          mem.WriteU8(c.S1 + 6U, (byte)c.V0);
          c.V0 = (uint)((int)c.S3 >> 31);
          c.V1 = c.HI;
          c.V1 = c.V1 - c.V0;
          c.V1 = c.V1 << 1;
          c.V0 = 32U;
          c.V0 = c.V0 - c.V1;
          mem.WriteU8(c.S1 + 16U, (byte)c.V0);
          goto block_192;
        }
      }
      // Active pieces either drift under the velocity byte or home on the point at words
      // +19952/+19956, by the same +25348/+19930 test as above.
      c.V1 = 2147942400U;
      c.V1 = mem.ReadU16(c.V1 + 25348U);
      {
        bool COND_72 = c.V1 != c.V0;
        if (COND_72) {
          c.V0 = 2149384192U;
          c.V0 = mem.ReadU16(c.V0 + 19930U);
          {
            bool COND_73 = c.V0 != 0U;
            if (COND_73) {
              goto block_194;
            }
          }
        }
        // Uses the piece's centre from its corners; the arguments are centre y minus the word at
        // +19956, and the word at +19952 minus centre x.
        c.A0 = (uint)(short)mem.ReadU16(c.S1 + 10U);
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 34U);
        c.A1 = (uint)(short)mem.ReadU16(c.S1 + 8U);
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 20U);
        c.A0 = c.A0 + c.V0;
        c.V0 = c.A0 >> 31;
        c.A0 = c.A0 + c.V0;
        c.A0 = (uint)((int)c.A0 >> 1);
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 + 19956U);
        c.A1 = c.A1 + c.V1;
        c.A0 = c.A0 - c.V0;
        c.V0 = c.A1 >> 31;
        c.A1 = c.A1 + c.V0;
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 + 19952U);
        c.A1 = (uint)((int)c.A1 >> 1);
        c.A1 = c.V0 - c.A1;
        c.RA = 2149387156U;
        SoTN_main.ratan2(c, m);
        // The stored heading ×16 turns by 128 toward the target angle per call; a heading of 1000
        // with a target of 1200 becomes 1128.
        c.S0 = mem.ReadU8(c.S1 + 40U);
        c.V1 = c.V0;
        c.S0 = c.S0 << 4;
        c.V0 = c.S0 - c.V1;
        {
          bool COND_74 = (int)c.V0 < 0;
          if (COND_74) {
            c.S0 = c.S0 + 128U;
            c.V0 = c.S0 - c.V1;
          }
        }
        {
          bool COND_75 = (int)c.V0 > 0;
          if (COND_75) {
            c.S0 = c.S0 - 128U;
          }
        }
        c.S0 = c.S0 & 4095U;
        c.A0 = c.S0;
        c.RA = 2149387212U;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        // The cosine>>11 is added to all four x corners and the sine>>11 subtracted from all four
        // y corners; S2 is reused as scratch here.
        c.S2 = (uint)((int)c.V0 >> 11);
        c.RA = 2149387224U;
        SoTN_main.rsin(c, m);
        c.V1 = mem.ReadU16(c.S1 + 8U);
        c.A0 = mem.ReadU16(c.S1 + 20U);
        c.S0 = (uint)((int)c.S0 >> 4);
        mem.WriteU8(c.S1 + 40U, (byte)c.S0);
        c.A0 = c.A0 + c.S2;
        mem.WriteU16(c.S1 + 20U, (ushort)c.A0);
        c.A0 = mem.ReadU16(c.S1 + 44U);
        c.V1 = c.V1 + c.S2;
        mem.WriteU16(c.S1 + 8U, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S1 + 32U);
        c.A0 = c.A0 + c.S2;
        mem.WriteU16(c.S1 + 44U, (ushort)c.A0);
        c.A0 = (uint)((int)c.V0 >> 11);
        c.V0 = mem.ReadU16(c.S1 + 10U);
        c.V1 = c.V1 + c.S2;
        mem.WriteU16(c.S1 + 32U, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S1 + 22U);
        c.V0 = c.V0 - c.A0;
        mem.WriteU16(c.S1 + 10U, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 34U);
        c.V1 = c.V1 - c.A0;
        mem.WriteU16(c.S1 + 22U, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S1 + 46U);
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 - c.A0;
        goto block_200;
      }
      // +16 counts down, and once it is zero, +50 is set to 8.
      block_194:
      c.V0 = mem.ReadU8(c.S1 + 16U);
      {
        bool COND_76 = c.V0 == 0U;
        if (COND_76) {
          c.V0 = 8;
          goto block_196;
        }
      }
      c.V0 = 8;
      c.V0 = mem.ReadU8(c.S1 + 16U);
      c.V0 = c.V0 - 1U;
      mem.WriteU8(c.S1 + 16U, (byte)c.V0);
      goto block_195;
      block_196:
      mem.WriteU16(c.S1 + 50U, (ushort)c.V0);
      block_195:
      c.V1 = mem.ReadU8(c.S1 + 6U);
      c.V0 = c.V1 - 48U;
      c.V0 = c.V0 & 0xffU;
      c.V0 = (c.V0 < 161U ? 1U : 0U);
      {
        bool COND_77 = c.V0 != 0U;
        if (COND_77) {
          c.V0 = c.V1 + 2U;
          goto block_198;
        }
      }
      c.V0 = c.V1 + 2U;
      mem.WriteU8(c.S1 + 6U, (byte)c.V0);
      c.V1 = mem.ReadU8(c.S1 + 6U);
      block_198:
      c.V0 = mem.ReadU16(c.S1 + 10U);
      c.A0 = mem.ReadU16(c.S1 + 22U);
      // Tracing from 248: the top nibble is -1, values reach 0 after wrapping, then rise to 48,
      // where the nibble 3 holds; the piece moves up by 1, then down by up to 3.
      c.V1 = c.V1 << 24;
      c.V1 = (uint)((int)c.V1 >> 28);
      c.V0 = c.V1 + c.V0;
      mem.WriteU16(c.S1 + 10U, (ushort)c.V0);
      c.V0 = mem.ReadU16(c.S1 + 34U);
      c.A0 = c.V1 + c.A0;
      mem.WriteU16(c.S1 + 22U, (ushort)c.A0);
      c.A0 = mem.ReadU16(c.S1 + 46U);
      c.V0 = c.V1 + c.V0;
      c.V1 = c.V1 + c.A0;
      block_200:
      mem.WriteU16(c.S1 + 34U, (ushort)c.V0);
      mem.WriteU16(c.S1 + 46U, (ushort)c.V1);
      block_192:
      c.S1 = mem.ReadU32(c.S1);
      c.S3 = c.S3 + 1U;
      c.V0 = (uint)((int)c.S3 < 36 ? 1 : 0);
    } while (c.V0 != 0U);
    block_201:
    c.V1 = 2147942400U;
    c.V1 = mem.ReadU16(c.V1 + 25348U);
    c.V0 = 17;
    {
      bool COND_78 = c.V1 == c.V0;
      if (COND_78) {
        c.V0 = 1U;
        goto block_203;
      }
    }
    c.V0 = 1U;
    c.V0 = 2149384192U;
    c.V0 = mem.ReadU16(c.V0 + 19930U);
    {
      bool COND_79 = c.V0 != 0U;
      if (COND_79) {
        c.A0 = 1U;
        goto block_202;
      }
    }
    c.A0 = 1U;
    c.V0 = 1U;
    block_203:
    c.At = 2149056512U;
    mem.WriteU32(c.At + 1444U, c.V0);
    c.A0 = 1U;
    block_202:
    c.A1 = 1U;
    c.RA = 2149387544U;
    func_us_801C5354(c, m);
    block_167:
    c.RA = mem.ReadU32(c.SP + 84U);
    c.FP = mem.ReadU32(c.SP + 80U);
    c.S7 = mem.ReadU32(c.SP + 76U);
    c.S6 = mem.ReadU32(c.SP + 72U);
    c.S5 = mem.ReadU32(c.SP + 68U);
    c.S4 = mem.ReadU32(c.SP + 64U);
    c.S3 = mem.ReadU32(c.SP + 60U);
    c.S2 = mem.ReadU32(c.SP + 56U);
    c.S1 = mem.ReadU32(c.SP + 52U);
    c.S0 = mem.ReadU32(c.SP + 48U);
    c.SP = c.SP + 88U;
  }
}
