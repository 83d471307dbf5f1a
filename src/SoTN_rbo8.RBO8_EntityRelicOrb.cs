/*
 * Runs one frame of a per-entity state machine whose record address arrives in A0, working only
 * through the register fields of c and the PSMemory view of m. The u16 step at record+0x2C selects
 * a label through a table of code addresses read from memory, and most steps end in L_801A0740, a
 * shared tail that claims and ages extra primitives. Primitive records are 52 bytes each from
 * 0x80086FEC; the entity finds its own through the index stored at record+0x64 and walks them
 * through the link word at each record's offset 0. Text is drawn by repeated RBO8_BlitChar calls
 * into a byte buffer at 0x8007EFE4, which LoadTPage then uploads after ClearImage empties a
 * rectangle built at SP+0x20. Every loop body starts with Interrupts.Poll.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
  public static partial class SoTN_rbo8 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_EntityRelicOrb(CpuContext c, IMemory m) {
      PSMemory mem = (PSMemory)m;
      // Reserves a 0x50-byte frame. S0 to S5 and RA go to SP+0x30..SP+0x48, while SP+0x10..0x28
      // holds stack arguments, the clear rectangle and the u16 cursor that RBO8_BlitChar updates
      // through its address.
      c.SP = c.SP - 0x50U;
      mem.WriteU32(c.SP + 0x34, (uint)c.S1);
      // S1 holds the record address for every step from here through L_Return; their record+offset
      // accesses all go through it.
      c.S1 = c.A0;
      mem.WriteU32(c.SP + 0x48, (uint)c.RA);
      mem.WriteU32(c.SP + 0x44, (uint)c.S5);
      mem.WriteU32(c.SP + 0x40, (uint)c.S4);
      mem.WriteU32(c.SP + 0x3C, (uint)c.S3);
      mem.WriteU32(c.SP + 0x38, (uint)c.S2);
      mem.WriteU32(c.SP + 0x30, (uint)c.S0);
      // S4 keeps the u16 at record+0x30 with bit 15 cleared. Steps use it to index the flag bytes
      // at 0x80097964 and the 16-byte records of the table whose address is stored at 0x8003C850.
      c.V0 = mem.ReadU16(c.S1 + 0x30);
      c.V1 = mem.ReadU16(c.S1 + 0x2C);
      if (c.V1 == 0) {
        c.S4 = c.V0 & 0x7FFFU;
      } else {
        c.S4 = c.V0 & 0x7FFFU;
        // Steps 1 to 4 are forced to 5 when the byte at record+0x48 is non-zero, and step 0 and
        // steps 5 and up keep their value. For example, step 3 with that byte set rewrites +0x2C
        // to 5 and dispatches step 5.
        c.V0 = (c.V1 < 0x0005) ? 1U : 0U;
        if (c.V0 == 0) {
          c.V0 = (c.V1 < 0x000A) ? 1U : 0U;
          goto L_CheckState;
        }
        c.V0 = (c.V1 < 0x000A) ? 1U : 0U;
        c.V0 = mem.ReadU8(c.S1 + 0x48);
        if (c.V0 == 0) {
          c.V0 = 0x0005;
        } else {
          c.V0 = 0x0005;
          mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
          c.V1 = mem.ReadU16(c.S1 + 0x2C);
        }
      }
      // Only steps below 10 go through the table. Any larger step jumps straight to the shared
      // tail at L_801A0740.
      c.V0 = (c.V1 < 0x000A) ? 1U : 0U;
      L_CheckState:
      if (c.V0 == 0) {
        c.V0 = c.V1 << 2;
        goto L_801A0740;
      }
      // The table entry address is 0x801950F4 + step*4, so step 3 reads the word at 0x80195100.
      // That word is a code address, matched against the labels below.
      c.V0 = c.V1 << 2;
      c.At = 0x80190000U;
      c.At = c.At + c.V0;
      c.V0 = mem.ReadU32(c.At + 0x50F4);
      switch (c.V0) {
        case 0x8019FF00U: goto L_8019FF00;
        case 0x801A00D0U: goto L_801A00D0;
        case 0x801A0130U: goto L_801A0130;
        case 0x801A02F0U: goto L_801A02F0;
        case 0x801A03B8U: goto L_801A03B8;
        case 0x801A0468U: goto L_801A0468;
        case 0x801A05E0U: goto L_801A05E0;
        case 0x801A0740U: goto L_801A0740;
        case 0x801A0AB0U: goto L_801A0AB0;
        case 0x801A0B94U: goto L_801A0B94;
        case 0x801A0D70U: goto L_801A0D70;
        case 0x801A0E48U: goto L_801A0E48;
        case 0x801A0F4CU: goto L_801A0F4C;
        // A word that matches no label is handed to Dispatcher.Call, after which the method
        // returns.
        default:
        Dispatcher.Call(c, m, c.V0);
        return;
      }
      // If bit 0 of the flag byte at 0x80097964+S4 is set, the entity is destroyed at once.
      // Otherwise RBO8_InitializeEntity runs with the data at 0x80180A08 before a free slot is
      // searched for.
      L_8019FF00:
      c.V0 = c.S4 & 0xFFFFU;
      c.At = 0x80090000U;
      c.At = c.At + c.V0;
      c.V0 = mem.ReadU8(c.At + 0x7964);
      c.V0 = c.V0 & 0x0001U;
      if (c.V0 != 0) goto L_Destroy;
      c.A0 = 0x80180000U;
      c.A0 = c.A0 + 0x0A08;
      c.S0 = 0;
      c.RA = 0x8019FF30U;
      RBO8_InitializeEntity(c, m);
      // Linear search of the u16 slot array at 0x801A757C for the first zero entry. S0 is the
      // candidate, and the shift pair keeps it a sign-extended 16-bit value, so index i reads
      // 0x801A757C + 2*i; the search gives up after index 30.
      c.S5 = 0x801A0000U;
      c.S5 = c.S5 + 0x757C;
      c.V0 = c.S0 << 16;
      while (true) {
        Interrupts.Poll(c, m);
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V0 = c.V0 + c.S5;
        c.V0 = mem.ReadU16(c.V0);
        if (c.V0 == 0) {
          c.V0 = c.S0 + 0x0001;
          goto L_SlotFound;
        }
        c.V0 = c.S0 + 0x0001;
        c.S0 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 0x001F) ? 1U : 0U;
        if (c.V0 == 0) break;
        c.V0 = c.S0 << 16;
      }
      c.V0 = c.S0 << 16;
      L_SlotFound:
      c.V0 = c.S0 << 16;
      // S3 is the slot index as a signed 16-bit value; a value of 31 means every slot from 0 to 30
      // was non-zero.
      c.S3 = (uint)((int)c.V0 >> 16);
      c.V0 = ((int)c.S3 < 0x001F) ? 1U : 0U;
      // The step is reset to 0 and the method returns in two cases: when no slot is free, or when
      // the allocator whose address is stored at 0x8003C7B8 (called with A0 = 4, A1 = 7) returns
      // -1 after sign extension.
      if (c.V0 == 0) {
        c.A0 = 0x0004;
      } else {
        c.A0 = 0x0004;
        c.V0 = 0x80040000U;
        c.V0 = mem.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x0007;
        c.RA = 0x8019FF94U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFU;
        if (c.S2 != c.V0) {
          c.V1 = 0x00800000U;
          goto L_PrimAllocated;
        }
        c.V1 = 0x00800000U;
      }
      mem.WriteU16(c.S1 + 0x2C, (ushort)0);
      goto L_Return;
      // On success, the primitive index goes to record+0x64 and the slot to +0x8C, and bit
      // 0x00800000 is set in the flags word at +0x34. The slot entry is written 0x10, so later
      // searches see it as taken.
      L_PrimAllocated:
      c.V0 = mem.ReadU32(c.S1 + 0x34);
      mem.WriteU32(c.S1 + 0x64, (uint)c.S2);
      mem.WriteU16(c.S1 + 0x8C, (ushort)c.S0);
      c.V0 = c.V0 | c.V1;
      mem.WriteU32(c.S1 + 0x34, (uint)c.V0);
      c.V0 = c.S3 << 1;
      c.V0 = c.V0 + c.S5;
      c.V1 = 0x0010;
      mem.WriteU16(c.V0, (ushort)c.V1);
      // Reads record S4 (16 bytes each) of the table addressed from 0x8003C850. Its u16 fields at
      // +8 and +0xA, with the slot in A2, go to the routine whose address is held at 0x8003C82C.
      c.V1 = 0x80040000U;
      c.V1 = mem.ReadU32(c.V1 - 0x37B0);
      c.V0 = c.S4 << 4;
      c.V0 = c.V0 + c.V1;
      c.A0 = mem.ReadU16(c.V0 + 0x8);
      c.A1 = mem.ReadU16(c.V0 + 0xA);
      c.V0 = 0x80040000U;
      c.V0 = mem.ReadU32(c.V0 - 0x37D4);
      c.A2 = c.S3;
      c.RA = 0x801A0000U;
      Dispatcher.Call(c, m, c.V0);
      // The shifts and adds compute ((3*S2)*4 + S2)*4 = 52*S2. For example, index 3 gives
      // 0x80086FEC + 156 = 0x80087088.
      c.V0 = c.S2 << 1;
      c.V0 = c.V0 + c.S2;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.S2;
      c.V0 = c.V0 << 2;
      c.V1 = 0x80080000U;
      c.V1 = c.V1 + 0x6FEC;
      c.A2 = c.V0 + c.V1;
      if (c.A2 == 0) {
        c.A3 = 0;
      } else {
        c.A3 = 0;
        // Bytes derived from the slot: (slot&7)*16 or'd with 1 or 0xF, and (slot&0x18)*2 or'd with
        // 0x81 or 0x8F. For slot 9 this gives T0 = 0x11, A1 = 0x1F, A0 = 0x91, V1 = 0x9F and T1 =
        // 9 + 0x1D0 = 0x1D9.
        c.T3 = 0x0008;
        c.T2 = 0x001A;
        c.T1 = c.S0 + 0x01D0;
        c.V1 = c.S0;
        c.V0 = c.V1 & 0x0007U;
        c.V0 = c.V0 << 4;
        c.T0 = c.V0 | 0x0001U;
        c.A1 = c.V0 | 0x000FU;
        c.V1 = c.V1 & 0x0018U;
        c.V1 = c.V1 << 1;
        c.A0 = c.V1 | 0x0081U;
        c.V1 = c.V1 | 0x008FU;
        while (true) {
          Interrupts.Poll(c, m);
          // Only the first primitive in the chain gets these fields and +0x32 = 6. Every later one
          // gets +0x32 = 8, the value the shared tail looks for when it claims a primitive.
          if (c.A3 == 0) {
            c.V0 = 0x0006;
          } else {
            c.V0 = 0x0006;
            mem.WriteU16(c.A2 + 0x32, (ushort)c.T3);
            goto L_NextPrim;
          }
          mem.WriteU16(c.A2 + 0x1A, (ushort)c.T2);
          mem.WriteU16(c.A2 + 0xE, (ushort)c.T1);
          mem.WriteU8(c.A2 + 0x24, (byte)c.T0);
          mem.WriteU8(c.A2 + 0xC, (byte)c.T0);
          mem.WriteU8(c.A2 + 0x30, (byte)c.A1);
          mem.WriteU8(c.A2 + 0x18, (byte)c.A1);
          mem.WriteU8(c.A2 + 0x19, (byte)c.A0);
          mem.WriteU8(c.A2 + 0xD, (byte)c.A0);
          mem.WriteU8(c.A2 + 0x31, (byte)c.V1);
          mem.WriteU8(c.A2 + 0x25, (byte)c.V1);
          mem.WriteU16(c.A2 + 0x32, (ushort)c.V0);
          L_NextPrim:
          c.V0 = 0x007E;
          mem.WriteU16(c.A2 + 0x26, (ushort)c.V0);
          c.A2 = mem.ReadU32(c.A2);
          if (c.A2 == 0) break;
          c.A3 = c.A3 + 0x0001;
        }
        c.A3 = c.A3 + 0x0001;
      }
      // Seeds the fields used by L_801A00D0: u16 0x8000 at +0x4, 0x4000 at +0xC, a 64-frame
      // counter at +0x90 and a delta of -0x200 at +0x94. The step number is not changed here.
      c.V0 = 0xFFFF8000U;
      mem.WriteU16(c.S1 + 0x4, (ushort)c.V0);
      c.V0 = 0x4000;
      mem.WriteU32(c.S1 + 0xC, (uint)c.V0);
      c.V0 = 0x0040;
      mem.WriteU16(c.S1 + 0x90, (ushort)c.V0);
      c.V0 = 0xFFFFFE00U;
      mem.WriteU32(c.S1 + 0x94, (uint)c.V0);
      goto L_801A0740;
      L_801A00D0:
      c.V0 = mem.ReadU32(c.S1 + 0xC);
      c.V1 = mem.ReadU16(c.S1 + 0x90);
      c.A0 = mem.ReadU32(c.S1 + 0x94);
      c.V1 = c.V1 - 0x0001U;
      c.V0 = c.V0 + c.A0;
      mem.WriteU16(c.S1 + 0x90, (ushort)c.V1);
      c.V1 = c.V1 & 0xFFFFU;
      if (c.V1 != 0) {
        mem.WriteU32(c.S1 + 0xC, (uint)c.V0);
      } else {
        mem.WriteU32(c.S1 + 0xC, (uint)c.V0);
        c.V0 = mem.ReadU32(c.S1 + 0x94);
        c.V1 = 0x0040;
        mem.WriteU16(c.S1 + 0x90, (ushort)c.V1);
        c.V0 = 0 - c.V0;
        mem.WriteU32(c.S1 + 0x94, (uint)c.V0);
      }
      // After the routine at 0x8019D564 runs, the slot entry recorded at +0x8C (read
      // sign-extended) is written 0x10 again, keeping it marked as taken on every frame.
      c.RA = 0x801A0110U;
      Dispatcher.Call(c, m, 0x8019D564U);
      c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x8C);
      c.V1 = 0x0010;
      c.V0 = c.V0 << 1;
      c.At = 0x801A0000U;
      c.At = c.At + c.V0;
      mem.WriteU16(c.At + 0x757C, (ushort)c.V1);
      goto L_801A0740;
      L_801A0130:
      c.S0 = c.S4 & 0xFFFFU;
      c.A0 = c.S0;
      c.V0 = 0x80040000U;
      c.V0 = mem.ReadU32(c.V0 - 0x37B8);
      c.A1 = 0x2000;
      c.RA = 0x801A014CU;
      Dispatcher.Call(c, m, c.V0);
      c.V0 = (c.S0 < 0x0016) ? 1U : 0U;
      if (c.V0 != 0) {
        c.A0 = c.SP + 0x20U;
      } else {
        c.A0 = c.SP + 0x20U;
        c.V0 = (c.S0 < 0x0014) ? 1U : 0U;
        if (c.V0 == 0) {
          c.A1 = 0;
          goto L_ClearRect;
        }
        c.A1 = 0;
        c.At = 0x80090000U;
        c.At = c.At + c.S0;
        c.V0 = mem.ReadU8(c.At + 0x7964);
        c.V0 = c.V0 ^ 0x2U;
        c.At = 0x80090000U;
        c.At = c.At + c.S0;
        mem.WriteU8(c.At + 0x7964, (byte)c.V0);
      }
      c.A1 = 0;
      L_ClearRect:
      c.A2 = 0;
      c.A3 = 0;
      c.V0 = mem.ReadU32(c.S1 + 0x34);
      c.V1 = 0x00010000U;
      c.V0 = c.V0 | c.V1;
      mem.WriteU32(c.S1 + 0x34, (uint)c.V0);
      c.V0 = 0x0100;
      mem.WriteU16(c.SP + 0x22, (ushort)c.V0);
      c.V0 = 0x0040;
      mem.WriteU16(c.SP + 0x24, (ushort)c.V0);
      c.V0 = 0x0010;
      mem.WriteU16(c.SP + 0x20, (ushort)0);
      mem.WriteU16(c.SP + 0x26, (ushort)c.V0);
      c.RA = 0x801A01C0U;
      SoTN_main.ClearImage(c, m);
      // Rebuilds exactly three primitives, starting with the record itself. The first gets byte +7
      // = 6, fixed fields and +0x32 = 8. The second and third get byte +7 = 3, all four coordinate
      // pairs set to (0x80, 0xA7), zeroed byte triples and +0x32 = 0x11.
      c.A3 = 0;
      c.T0 = 0x0010;
      c.A0 = 0x0080;
      c.V1 = mem.ReadU32(c.S1 + 0x64);
      c.A1 = 0x00A7;
      c.V0 = c.V1 << 1;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V1 = 0x80080000U;
      c.V1 = c.V1 + 0x6FEC;
      c.A2 = c.V0 + c.V1;
      do {
        Interrupts.Poll(c, m);
        if (c.A3 != 0) {
          c.V0 = 0x0003;
        } else {
          c.V0 = 0x0003;
          c.V0 = 0x0006;
          mem.WriteU8(c.A2 + 0x7, (byte)c.V0);
          c.V0 = 0x00A0;
          mem.WriteU16(c.A2 + 0xA, (ushort)c.V0);
          c.V0 = 0x00F0;
          mem.WriteU8(c.A2 + 0x18, (byte)c.V0);
          c.V0 = 0x01A1;
          mem.WriteU16(c.A2 + 0xE, (ushort)c.V0);
          c.V0 = 0x01FE;
          mem.WriteU16(c.A2 + 0x26, (ushort)c.V0);
          c.V0 = 0x0008;
          mem.WriteU16(c.A2 + 0x1A, (ushort)c.T0);
          mem.WriteU16(c.A2 + 0x8, (ushort)c.T0);
          mem.WriteU8(c.A2 + 0xC, (byte)0);
          mem.WriteU8(c.A2 + 0xD, (byte)0);
          mem.WriteU8(c.A2 + 0x19, (byte)c.T0);
          goto L_PrimTypeSet;
        }
        mem.WriteU8(c.A2 + 0x7, (byte)c.V0);
        c.V0 = 0x0001;
        mem.WriteU16(c.A2 + 0x2C, (ushort)c.A0);
        mem.WriteU16(c.A2 + 0x20, (ushort)c.A0);
        mem.WriteU16(c.A2 + 0x14, (ushort)c.A0);
        mem.WriteU16(c.A2 + 0x8, (ushort)c.A0);
        mem.WriteU16(c.A2 + 0x2E, (ushort)c.A1);
        mem.WriteU16(c.A2 + 0x22, (ushort)c.A1);
        mem.WriteU16(c.A2 + 0x16, (ushort)c.A1);
        mem.WriteU16(c.A2 + 0xA, (ushort)c.A1);
        mem.WriteU8(c.A2 + 0x28, (byte)0);
        mem.WriteU8(c.A2 + 0x1C, (byte)0);
        mem.WriteU8(c.A2 + 0x10, (byte)0);
        mem.WriteU8(c.A2 + 0x4, (byte)0);
        mem.WriteU8(c.A2 + 0x29, (byte)0);
        mem.WriteU8(c.A2 + 0x1D, (byte)0);
        mem.WriteU8(c.A2 + 0x11, (byte)0);
        mem.WriteU8(c.A2 + 0x5, (byte)0);
        mem.WriteU8(c.A2 + 0x2A, (byte)0);
        mem.WriteU8(c.A2 + 0x1E, (byte)0);
        mem.WriteU8(c.A2 + 0x12, (byte)0);
        // The second primitive (A3 = 1) puts 0x80 in the third byte of each triple and the third
        // primitive in the second byte; that is the only difference between them.
        if (c.A3 != c.V0) {
          mem.WriteU8(c.A2 + 0x6, (byte)0);
        } else {
          mem.WriteU8(c.A2 + 0x6, (byte)0);
          mem.WriteU8(c.A2 + 0x2A, (byte)c.A0);
          mem.WriteU8(c.A2 + 0x1E, (byte)c.A0);
          mem.WriteU8(c.A2 + 0x12, (byte)c.A0);
          mem.WriteU8(c.A2 + 0x6, (byte)c.A0);
          goto L_PrimColorsSet;
        }
        mem.WriteU8(c.A2 + 0x29, (byte)c.A0);
        mem.WriteU8(c.A2 + 0x1D, (byte)c.A0);
        mem.WriteU8(c.A2 + 0x11, (byte)c.A0);
        mem.WriteU8(c.A2 + 0x5, (byte)c.A0);
        L_PrimColorsSet:
        c.V0 = 0x01FD;
        mem.WriteU16(c.A2 + 0x26, (ushort)c.V0);
        c.V0 = 0x0011;
        L_PrimTypeSet:
        mem.WriteU16(c.A2 + 0x32, (ushort)c.V0);
        c.A2 = mem.ReadU32(c.A2);
        c.A3 = c.A3 + 0x0001;
        c.V0 = ((int)c.A3 < 0x0003) ? 1U : 0U;
      } while (c.V0 != 0);
      // Advances the step by one through L_StoreStep.
      c.V0 = mem.ReadU16(c.S1 + 0x2C);
      c.V0 = c.V0 + 0x0001;
      goto L_StoreStep;
      L_801A02F0:
      c.S0 = 0;
      c.S3 = 0x80080000U;
      c.S3 = c.S3 - 0x101CU;
      c.V0 = c.S3;
      c.A0 = 0x80180000U;
      c.A0 = mem.ReadU32(c.A0 + 0x20D0);
      c.A3 = 0x0BFF;
      mem.WriteU16(c.SP + 0x28, (ushort)0);
      while (true) {
        Interrupts.Poll(c, m);
        mem.WriteU8(c.V0, (byte)0);
        c.A3 = c.A3 - 0x0001U;
        if ((int)c.A3 < 0) break;
        c.V0 = c.V0 + 0x0001;
      }
      c.V0 = c.V0 + 0x0001;
      mem.WriteU16(c.SP + 0x28, (ushort)0);
      // Renders two zero-terminated byte runs. The first is the one whose address is stored at
      // 0x801820D0; on reaching its terminator, the loop switches to the one addressed by the
      // first word of table record S4 (S2 = S4*16). A second terminator ends the loop.
      c.S2 = c.S4 << 4;
      while (true) {
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU8(c.A0);
        if (c.V0 != 0) {
          c.A1 = c.SP + 0x28U;
        } else {
          c.A1 = c.SP + 0x28U;
          if (c.S0 != 0) {
            c.S0 = 0x0001;
            break;
          }
          c.S0 = 0x0001;
          c.V0 = 0x80040000U;
          c.V0 = mem.ReadU32(c.V0 - 0x37B0);
          c.V0 = c.S2 + c.V0;
          c.A0 = mem.ReadU32(c.V0);
          continue;
        }
        // RBO8_BlitChar gets the current byte address, the cursor address SP+0x28, the buffer and
        // A3 = 0xC0, and returns the next byte address in V0.
        c.A2 = c.S3;
        c.A3 = 0x00C0;
        c.RA = 0x801A0368U;
        RBO8_BlitChar(c, m);
        c.A0 = c.V0;
      }
      // Uploads the buffer with LoadTPage, passing 0x100, 0x180 and 0x10 in the stack argument
      // slots SP+0x10..0x18.
      c.A0 = c.S3;
      c.A1 = 0;
      c.A2 = 0;
      c.A3 = 0;
      c.V0 = 0x0100;
      mem.WriteU32(c.SP + 0x10, (uint)c.V0);
      c.V0 = 0x0180;
      mem.WriteU32(c.SP + 0x14, (uint)c.V0);
      c.V0 = 0x0010;
      mem.WriteU32(c.SP + 0x18, (uint)c.V0);
      c.RA = 0x801A039CU;
      SoTN_main.LoadTPage(c, m);
      // Resets the frame counter at +0x7C and advances the step. The cursor left at SP+0x28 is
      // saved into +0x7E, where L_801A05E0 reads it.
      c.V0 = mem.ReadU16(c.S1 + 0x2C);
      mem.WriteU16(c.S1 + 0x7C, (ushort)0);
      c.V1 = mem.ReadU16(c.SP + 0x28);
      c.V0 = c.V0 + 0x0001;
      mem.WriteU16(c.S1 + 0x7E, (ushort)c.V1);
      mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
      goto L_801A0740;
      L_801A03B8:
      c.V1 = mem.ReadU32(c.S1 + 0x64);
      c.A3 = 0;
      c.V0 = c.V1 << 1;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.At = 0x80080000U;
      c.At = c.At + c.V0;
      c.A2 = mem.ReadU32(c.At + 0x6FEC);
      do {
        Interrupts.Poll(c, m);
        if (c.A3 == 0) {
          c.A0 = mem.ReadU16(c.A2 + 0x16);
          c.A1 = mem.ReadU16(c.A2 + 0x2E);
          c.V0 = mem.ReadU16(c.A2 + 0x20);
          c.V1 = mem.ReadU16(c.A2 + 0x2C);
          c.A0 = c.A0 - 0x0004U;
          c.A1 = c.A1 + 0x0002;
          c.V0 = c.V0 - 0x0003U;
          c.V1 = c.V1 + 0x0003;
          mem.WriteU16(c.A2 + 0x20, (ushort)c.V0);
          mem.WriteU16(c.A2 + 0x2C, (ushort)c.V1);
        } else {
          c.A0 = mem.ReadU16(c.A2 + 0x16);
          c.A1 = mem.ReadU16(c.A2 + 0x2E);
          c.V0 = mem.ReadU16(c.A2 + 0x8);
          c.V1 = mem.ReadU16(c.A2 + 0x14);
          c.A0 = c.A0 - 0x0002U;
          c.A1 = c.A1 + 0x0004;
          c.V0 = c.V0 - 0x0003U;
          c.V1 = c.V1 + 0x0003;
          mem.WriteU16(c.A2 + 0x8, (ushort)c.V0);
          mem.WriteU16(c.A2 + 0x14, (ushort)c.V1);
        }
        // Both copy +0x16 into +0xA and +0x2E into +0x22.
        mem.WriteU16(c.A2 + 0x16, (ushort)c.A0);
        mem.WriteU16(c.A2 + 0xA, (ushort)c.A0);
        mem.WriteU16(c.A2 + 0x2E, (ushort)c.A1);
        mem.WriteU16(c.A2 + 0x22, (ushort)c.A1);
        c.A2 = mem.ReadU32(c.A2);
        c.A3 = c.A3 + 0x0001;
        c.V0 = ((int)c.A3 < 0x0002) ? 1U : 0U;
      } while (c.V0 != 0);
      goto L_AdvanceTimer;
      L_801A0468:
      c.A3 = 0;
      c.A2 = 0x92490000U;
      c.A1 = mem.ReadU16(c.S1 + 0x7C);
      c.A2 = c.A2 | 0x2493U;
      c.V0 = c.A1 + 0x0001;
      c.V1 = c.V0 << 1;
      c.V1 = c.V1 + c.V0;
      c.V1 = c.V1 << 2;
      c.A0 = c.A1 << 4;
      c.A0 = c.A0 - c.A1;
      c.A0 = c.A0 << 3;
      // Divides A0 by 7 toward zero: multiply by 0x92492493, keep the high word, add the dividend,
      // shift right by 2 and subtract the sign bit. For t = 1, A0 = 120, the high word is -52, and
      // (-52 + 120) >> 2 = 17.
      long product = (long)(int)c.A0 * (long)(int)c.A2;
      c.LO = (uint)product;
      c.HI = (uint)(product >> 32);
      c.V0 = 0x0080;
      c.T1 = c.V0 - c.V1;
      c.T0 = c.V1 + 0x0080;
      c.V1 = mem.ReadU32(c.S1 + 0x64);
      c.A1 = c.A1 << 1;
      c.V0 = c.V1 << 1;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.At = 0x80080000U;
      c.At = c.At + c.V0;
      c.A2 = mem.ReadU32(c.At + 0x6FEC);
      c.V0 = c.HI;
      c.V0 = c.V0 + c.A0;
      c.V0 = (uint)((int)c.V0 >> 2);
      c.A0 = (uint)((int)c.A0 >> 31);
      c.A0 = c.V0 - c.A0;
      // Three primitives from the one after the first. The first places A0+0x68, 0x98-A0, T0 and
      // T1 in +0x20, +0x2C, +0x8 and +0x14; the other two swap which fields get each value.
      // Halfwords come from tables at 0x801820D4..0x80182104 indexed by 2*t, plus 0xA7.
      do {
        Interrupts.Poll(c, m);
        if (c.A3 != 0) {
          c.V0 = c.A0 + 0x0068;
        } else {
          c.V0 = c.A0 + 0x0068;
          mem.WriteU16(c.A2 + 0x20, (ushort)c.V0);
          c.V0 = 0x0098;
          c.V0 = c.V0 - c.A0;
          mem.WriteU16(c.A2 + 0x14, (ushort)c.T1);
          mem.WriteU16(c.A2 + 0x8, (ushort)c.T0);
          mem.WriteU16(c.A2 + 0x2C, (ushort)c.V0);
          c.At = 0x80180000U;
          c.At = c.At + c.A1;
          c.V0 = mem.ReadU16(c.At + 0x20E4);
          c.V0 = c.V0 + 0x00A7;
          mem.WriteU16(c.A2 + 0x16, (ushort)c.V0);
          mem.WriteU16(c.A2 + 0xA, (ushort)c.V0);
          c.V0 = mem.ReadU8(c.A2 + 0x2A);
          c.At = 0x80180000U;
          c.At = c.At + c.A1;
          c.V1 = mem.ReadU16(c.At + 0x20D4);
          // Each frame lowers one byte pair by 0x10 (+0x2A/+0x1E here, +0x11/+0x5 for the others),
          // so eight frames take it down by 0x80.
          c.V0 = c.V0 - 0x0010U;
          c.V1 = c.V1 + 0x00A7;
          mem.WriteU8(c.A2 + 0x2A, (byte)c.V0);
          mem.WriteU8(c.A2 + 0x1E, (byte)c.V0);
          goto L_PrimUvSet;
        }
        mem.WriteU16(c.A2 + 0x8, (ushort)c.V0);
        c.V0 = 0x0098;
        c.V0 = c.V0 - c.A0;
        mem.WriteU16(c.A2 + 0x14, (ushort)c.V0);
        mem.WriteU16(c.A2 + 0x2C, (ushort)c.T1);
        mem.WriteU16(c.A2 + 0x20, (ushort)c.T0);
        c.At = 0x80180000U;
        c.At = c.At + c.A1;
        c.V0 = mem.ReadU16(c.At + 0x20F4);
        c.V0 = c.V0 + 0x00A7;
        mem.WriteU16(c.A2 + 0x16, (ushort)c.V0);
        mem.WriteU16(c.A2 + 0xA, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.A2 + 0x11);
        c.At = 0x80180000U;
        c.At = c.At + c.A1;
        c.V1 = mem.ReadU16(c.At + 0x2104);
        c.V0 = c.V0 - 0x0010U;
        c.V1 = c.V1 + 0x00A7;
        mem.WriteU8(c.A2 + 0x11, (byte)c.V0);
        mem.WriteU8(c.A2 + 0x5, (byte)c.V0);
        L_PrimUvSet:
        mem.WriteU16(c.A2 + 0x2E, (ushort)c.V1);
        mem.WriteU16(c.A2 + 0x22, (ushort)c.V1);
        c.A2 = mem.ReadU32(c.A2);
        c.A3 = c.A3 + 0x0001;
        c.V0 = ((int)c.A3 < 0x0003) ? 1U : 0U;
      } while (c.V0 != 0);
      L_AdvanceTimer:
      c.V0 = mem.ReadU16(c.S1 + 0x7C);
      c.V1 = 0x0008;
      c.V0 = c.V0 + 0x0001;
      mem.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
      c.V0 = c.V0 & 0xFFFFU;
      if (c.V0 != c.V1) goto L_801A0740;
      c.V0 = mem.ReadU16(c.S1 + 0x2C);
      mem.WriteU16(c.S1 + 0x7C, (ushort)0);
      c.V0 = c.V0 + 0x0001;
      L_StoreStep:
      mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
      goto L_801A0740;
      L_801A05E0:
      c.V1 = mem.ReadU32(c.S1 + 0x64);
      c.V0 = c.V1 << 1;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V1 = 0x80080000U;
      c.V1 = c.V1 + 0x6FEC;
      c.A2 = c.V0 + c.V1;
      c.V1 = mem.ReadU16(c.S1 + 0x7E);
      c.V0 = 0x0080;
      mem.WriteU16(c.A2 + 0x32, (ushort)0);
      c.V0 = c.V0 - c.V1;
      mem.WriteU16(c.A2 + 0x8, (ushort)c.V0);
      c.V0 = mem.ReadU16(c.S1 + 0x7C);
      c.V0 = c.V0 + 0x0001;
      mem.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
      c.V0 = mem.ReadU16(c.S1 + 0x7C);
      c.V0 = (c.V0 < 0x0061) ? 1U : 0U;
      if (c.V0 != 0) goto L_801A0740;
      L_Destroy:
      c.A0 = c.S1;
      c.RA = 0x801A0648U;
      DestroyEntity_rbo8(c, m);
      goto L_Return;
      L_SparkleInit:
      Interrupts.Poll(c, m);
      c.V0 = 0x001A;
      mem.WriteU16(c.A2 + 0x1A, (ushort)c.V0);
      c.V0 = 0x01B1;
      mem.WriteU16(c.A2 + 0xE, (ushort)c.V0);
      c.V0 = 0x0010;
      mem.WriteU8(c.A2 + 0x30, (byte)c.V0);
      mem.WriteU8(c.A2 + 0x18, (byte)c.V0);
      c.V0 = 0x0050;
      mem.WriteU8(c.A2 + 0x19, (byte)c.V0);
      mem.WriteU8(c.A2 + 0xD, (byte)c.V0);
      c.V0 = 0x0060;
      mem.WriteU8(c.A2 + 0x24, (byte)0);
      mem.WriteU8(c.A2 + 0xC, (byte)0);
      mem.WriteU8(c.A2 + 0x31, (byte)c.V0);
      mem.WriteU8(c.A2 + 0x25, (byte)c.V0);
      c.V1 = mem.ReadU16(c.S1 + 0x82);
      c.S0 = mem.ReadU16(c.S1 + 0x2);
      c.V1 = c.V1 & 0x0007U;
      c.V1 = c.V1 << 1;
      c.At = 0x80180000U;
      c.At = c.At + c.V1;
      c.V0 = mem.ReadU16(c.At + 0x2114);
      // Coordinate fields are set 6 below and 6 above the record's +0x2 or +0x6 value plus the
      // table offset. Every triple byte is set to 0x80, the age byte +0x13 to 0 and +0x32 to 0x37.
      c.V0 = c.S0 + c.V0;
      c.A0 = c.V0 - 0x0006U;
      c.V0 = c.V0 + 0x0006;
      mem.WriteU16(c.A2 + 0x20, (ushort)c.A0);
      mem.WriteU16(c.A2 + 0x8, (ushort)c.A0);
      mem.WriteU16(c.A2 + 0x2C, (ushort)c.V0);
      mem.WriteU16(c.A2 + 0x14, (ushort)c.V0);
      c.S0 = mem.ReadU16(c.S1 + 0x6);
      c.At = 0x80180000U;
      c.At = c.At + c.V1;
      c.V1 = mem.ReadU16(c.At + 0x2124);
      c.V0 = 0x0080;
      mem.WriteU8(c.A2 + 0x28, (byte)c.V0);
      mem.WriteU8(c.A2 + 0x1C, (byte)c.V0);
      mem.WriteU8(c.A2 + 0x10, (byte)c.V0);
      mem.WriteU8(c.A2 + 0x4, (byte)c.V0);
      mem.WriteU8(c.A2 + 0x29, (byte)c.V0);
      mem.WriteU8(c.A2 + 0x1D, (byte)c.V0);
      mem.WriteU8(c.A2 + 0x11, (byte)c.V0);
      mem.WriteU8(c.A2 + 0x5, (byte)c.V0);
      mem.WriteU8(c.A2 + 0x2A, (byte)c.V0);
      mem.WriteU8(c.A2 + 0x1E, (byte)c.V0);
      c.V1 = c.S0 + c.V1;
      c.A0 = c.V1 - 0x0006U;
      c.V1 = c.V1 + 0x0006;
      mem.WriteU16(c.A2 + 0x16, (ushort)c.A0);
      mem.WriteU16(c.A2 + 0xA, (ushort)c.A0);
      mem.WriteU16(c.A2 + 0x2E, (ushort)c.V1);
      mem.WriteU16(c.A2 + 0x22, (ushort)c.V1);
      mem.WriteU8(c.A2 + 0x12, (byte)c.V0);
      mem.WriteU8(c.A2 + 0x6, (byte)c.V0);
      c.V0 = 0x007F;
      mem.WriteU16(c.A2 + 0x26, (ushort)c.V0);
      c.V0 = 0x0037;
      mem.WriteU8(c.A2 + 0x13, (byte)0);
      mem.WriteU16(c.A2 + 0x32, (ushort)c.V0);
      goto L_SparkleDelay;
      L_801A0740:
      c.V0 = mem.ReadU16(c.S1 + 0x2C);
      c.V0 = (c.V0 < 0x0002) ? 1U : 0U;
      if (c.V0 == 0) goto L_UpdateSparkles;
      c.A1 = 0x80040000U;
      c.A1 = mem.ReadU16(c.A1 - 0x3668);
      c.A0 = c.S1;
      c.RA = 0x801A0764U;
      Dispatcher.Call(c, m, 0x8019F540U);
      c.V0 = mem.ReadU32(c.S1 + 0x64);
      // Follows three links from the first primitive, so both the claim scan and the ageing pass
      // start at the fourth primitive.
      c.A3 = 0x0002;
      c.V1 = c.V0 << 1;
      c.V1 = c.V1 + c.V0;
      c.V1 = c.V1 << 2;
      c.V1 = c.V1 + c.V0;
      c.V1 = c.V1 << 2;
      c.V0 = 0x80080000U;
      c.V0 = c.V0 + 0x6FEC;
      c.A2 = c.V1 + c.V0;
      do {
        Interrupts.Poll(c, m);
        c.A2 = mem.ReadU32(c.A2);
        c.A3 = c.A3 - 0x0001U;
      } while ((int)c.A3 >= 0);
      // While +0x80 is non-zero it is counted down; at zero the scan runs and the delay reloads
      // with 4. A claim is therefore tried every fifth frame, for example frames 0, 5 and 10.
      c.V0 = mem.ReadU16(c.S1 + 0x80);
      if (c.V0 != 0) {
        c.A3 = 0;
        goto L_DecrementDelay;
      }
      c.A3 = 0;
      c.V1 = 0x0008;
      // Checks at most four primitives for one with +0x32 == 8. If none is found, the delay and
      // the counter still advance.
      do {
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.A2 + 0x32);
        if (c.V0 == c.V1) {
          c.A3 = c.A3 + 0x0001;
          goto L_SparkleInit;
        }
        c.A3 = c.A3 + 0x0001;
        c.A2 = mem.ReadU32(c.A2);
        c.V0 = ((int)c.A3 < 0x0004) ? 1U : 0U;
      } while (c.V0 != 0);
      L_SparkleDelay:
      c.V0 = mem.ReadU16(c.S1 + 0x82);
      c.V1 = 0x0004;
      mem.WriteU16(c.S1 + 0x80, (ushort)c.V1);
      c.V0 = c.V0 + 0x0001;
      mem.WriteU16(c.S1 + 0x82, (ushort)c.V0);
      goto L_UpdateSparkles;
      L_DecrementDelay:
      c.V0 = mem.ReadU16(c.S1 + 0x80);
      c.V0 = c.V0 - 0x0001U;
      mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
      L_UpdateSparkles:
      c.V0 = mem.ReadU32(c.S1 + 0x64);
      c.A3 = 0x0002;
      c.V1 = c.V0 << 1;
      c.V1 = c.V1 + c.V0;
      c.V1 = c.V1 << 2;
      c.V1 = c.V1 + c.V0;
      c.V1 = c.V1 << 2;
      c.V0 = 0x80080000U;
      c.V0 = c.V0 + 0x6FEC;
      c.A2 = c.V1 + c.V0;
      do {
        Interrupts.Poll(c, m);
        c.A2 = mem.ReadU32(c.A2);
        c.A3 = c.A3 - 0x0001U;
      } while ((int)c.A3 >= 0);
      if (c.A2 == 0) {
        c.A3 = 0x0008;
      } else {
        c.A3 = 0x0008;
        do {
          Interrupts.Poll(c, m);
          c.V0 = mem.ReadU16(c.A2 + 0x32);
          if (c.V0 != c.A3) {
            // When the low two bits of the age are non-zero, +0x16 and +0x2E drop by 1 and +0xA
            // and +0x22 take their old values. On ages 0, 4, 8, 12 and 16, +0x2E drops by 2, +0x20
            // rises by 1 and +0x2C drops by 1, with +0x8 and +0x14 taking the old values.
            c.V0 = mem.ReadU8(c.A2 + 0x13);
            c.V0 = c.V0 & 0x0003U;
            if (c.V0 != 0) {
              c.V1 = mem.ReadU16(c.A2 + 0x16);
              c.A0 = mem.ReadU16(c.A2 + 0x2E);
              c.V0 = c.V1 - 0x0001U;
              mem.WriteU16(c.A2 + 0x16, (ushort)c.V0);
              c.V0 = c.A0 - 0x0001U;
              mem.WriteU16(c.A2 + 0xA, (ushort)c.V1);
              mem.WriteU16(c.A2 + 0x2E, (ushort)c.V0);
              mem.WriteU16(c.A2 + 0x22, (ushort)c.A0);
            } else {
              c.V0 = mem.ReadU16(c.A2 + 0x2E);
              c.V1 = mem.ReadU16(c.A2 + 0x20);
              c.A0 = mem.ReadU16(c.A2 + 0x2C);
              c.V0 = c.V0 - 0x0002U;
              mem.WriteU16(c.A2 + 0x2E, (ushort)c.V0);
              mem.WriteU16(c.A2 + 0x22, (ushort)c.V0);
              c.V0 = c.V1 + 0x0001;
              mem.WriteU16(c.A2 + 0x20, (ushort)c.V0);
              c.V0 = c.A0 - 0x0001U;
              mem.WriteU16(c.A2 + 0x8, (ushort)c.V1);
              mem.WriteU16(c.A2 + 0x2C, (ushort)c.V0);
              mem.WriteU16(c.A2 + 0x14, (ushort)c.A0);
            }
            // Each update lowers all twelve triple bytes by 6 and raises the age. When the age
            // reaches 0x11, +0x32 is set back to 8, freeing the primitive; starting from 0x80,
            // that is 17 updates ending at 0x80 - 17*6 = 26.
            c.V1 = mem.ReadU8(c.A2 + 0x28);
            c.A0 = mem.ReadU8(c.A2 + 0x29);
            c.V0 = mem.ReadU8(c.A2 + 0x13);
            c.V1 = c.V1 - 0x0006U;
            c.V0 = c.V0 + 0x0001;
            mem.WriteU8(c.A2 + 0x13, (byte)c.V0);
            c.V0 = mem.ReadU8(c.A2 + 0x2A);
            c.A1 = mem.ReadU8(c.A2 + 0x13);
            c.A0 = c.A0 - 0x0006U;
            mem.WriteU8(c.A2 + 0x28, (byte)c.V1);
            mem.WriteU8(c.A2 + 0x1C, (byte)c.V1);
            mem.WriteU8(c.A2 + 0x10, (byte)c.V1);
            mem.WriteU8(c.A2 + 0x4, (byte)c.V1);
            mem.WriteU8(c.A2 + 0x29, (byte)c.A0);
            mem.WriteU8(c.A2 + 0x1D, (byte)c.A0);
            mem.WriteU8(c.A2 + 0x11, (byte)c.A0);
            mem.WriteU8(c.A2 + 0x5, (byte)c.A0);
            c.V0 = c.V0 - 0x0006U;
            c.A1 = (c.A1 < 0x0011) ? 1U : 0U;
            mem.WriteU8(c.A2 + 0x2A, (byte)c.V0);
            mem.WriteU8(c.A2 + 0x1E, (byte)c.V0);
            mem.WriteU8(c.A2 + 0x12, (byte)c.V0);
            if (c.A1 != 0) {
              mem.WriteU8(c.A2 + 0x6, (byte)c.V0);
            } else {
              mem.WriteU8(c.A2 + 0x6, (byte)c.V0);
              mem.WriteU16(c.A2 + 0x32, (ushort)c.A3);
            }
          }
          c.A2 = mem.ReadU32(c.A2);
        } while (c.A2 != 0);
      }
      L_Return:
      c.RA = mem.ReadU32(c.SP + 0x48);
      c.S5 = mem.ReadU32(c.SP + 0x44);
      c.S4 = mem.ReadU32(c.SP + 0x40);
      c.S3 = mem.ReadU32(c.SP + 0x3C);
      c.S2 = mem.ReadU32(c.SP + 0x38);
      c.S1 = mem.ReadU32(c.SP + 0x34);
      c.S0 = mem.ReadU32(c.SP + 0x30);
      c.SP = c.SP + 0x50U;
      return;
      L_801A0AB0:
      c.A0 = 0x80180000U;
      c.A0 = c.A0 + 0x0A08;
      c.RA = 0x801A0AC0U;
      RBO8_InitializeEntity(c, m);
      c.V1 = 0x00010000U;
      c.V0 = mem.ReadU32(c.S0 + 0x34);
      c.A0 = mem.ReadU16(c.S0 + 0x30);
      c.V0 = c.V0 | c.V1;
      c.V1 = 0x08000000U;
      c.V0 = c.V0 ^ c.V1;
      if (c.A0 != 0) {
        mem.WriteU32(c.S0 + 0x34, (uint)c.V0);
      } else {
        mem.WriteU32(c.S0 + 0x34, (uint)c.V0);
        c.V0 = 0x0060;
        mem.WriteU16(c.S0 + 0x30, (ushort)c.V0);
      }
      // Requests primitives from the allocator held at 0x8003C7B8 with A0 = 4, A1 = 3. A
      // sign-extended result of -1 resets the step to 0 and returns.
      c.A0 = 0x0004;
      c.V0 = 0x80040000U;
      c.V0 = mem.ReadU32(c.V0 - 0x3848);
      c.A1 = 0x0003;
      c.RA = 0x801A0B00U;
      Dispatcher.Call(c, m, c.V0);
      c.V0 = c.V0 << 16;
      c.A0 = (uint)((int)c.V0 >> 16);
      c.V0 = 0xFFFFFFFFU;
      if (c.A0 != c.V0) {
        c.V0 = c.A0 << 1;
      } else {
        c.V0 = c.A0 << 1;
        mem.WriteU16(c.S0 + 0x2C, (ushort)0);
        goto L_ReturnShared;
      }
      // Stores the index at +0x64, sets bit 0x00800000, and marks every primitive in the chain
      // with +0x32 = 8.
      c.V0 = c.V0 + c.A0;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.A0;
      c.V0 = c.V0 << 2;
      c.V1 = 0x80080000U;
      c.V1 = c.V1 + 0x6FEC;
      c.A1 = c.V0 + c.V1;
      c.V0 = mem.ReadU32(c.S0 + 0x34);
      c.V1 = 0x00800000U;
      mem.WriteU32(c.S0 + 0x64, (uint)c.A0);
      c.V0 = c.V0 | c.V1;
      if (c.A1 == 0) {
        mem.WriteU32(c.S0 + 0x34, (uint)c.V0);
      } else {
        mem.WriteU32(c.S0 + 0x34, (uint)c.V0);
        c.V0 = 0x0008;
        do {
          Interrupts.Poll(c, m);
          mem.WriteU16(c.A1 + 0x32, (ushort)c.V0);
          c.A1 = mem.ReadU32(c.A1);
        } while (c.A1 != 0);
      }
      // In these steps +0x7C holds a byte pointer. Its first two bytes become the u16 values at
      // +0x80 and +0x82, and the pointer moves past them for the loop at L_801A0D70.
      c.A0 = mem.ReadU32(c.S0 + 0x7C);
      c.V0 = mem.ReadU8(c.A0);
      mem.WriteU16(c.S0 + 0x80, (ushort)c.V0);
      c.V0 = mem.ReadU32(c.S0 + 0x7C);
      c.V1 = mem.ReadU8(c.A0 + 0x1);
      c.V0 = c.V0 + 0x0002;
      mem.WriteU32(c.S0 + 0x7C, (uint)c.V0);
      mem.WriteU16(c.S0 + 0x82, (ushort)c.V1);
      goto L_ReturnShared;
      L_801A0B94:
      c.A0 = c.SP + 0x20U;
      c.A1 = 0;
      c.A2 = 0;
      c.V0 = 0x0180;
      mem.WriteU16(c.SP + 0x22, (ushort)c.V0);
      c.V0 = 0x0040;
      mem.WriteU16(c.SP + 0x20, (ushort)0);
      mem.WriteU16(c.SP + 0x24, (ushort)c.V0);
      c.V0 = mem.ReadU16(c.S0 + 0x82);
      c.A3 = 0;
      mem.WriteU16(c.SP + 0x26, (ushort)c.V0);
      c.RA = 0x801A0BC4U;
      SoTN_main.ClearImage(c, m);
      c.V1 = mem.ReadU32(c.S0 + 0x64);
      c.V0 = c.V1 << 1;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V1 = 0x80080000U;
      c.V1 = c.V1 + 0x6FEC;
      c.A1 = c.V0 + c.V1;
      // First primitive: byte +7 = 6, +0x8 = x - (+0x80)/2 and +0xA = y - (+0x82)/2, where x and y
      // are the u16s at +0x2 and +0x6. The low bytes of +0x80/+0x82 go to +0x18/+0x19 and +0x32 =
      // 8. For example, x = 128 with +0x80 = 64 gives +0x8 = 96.
      if (c.A1 == 0) {
        c.A2 = 0;
      } else {
        c.A2 = 0;
        c.A0 = 0x0080;
        while (true) {
          Interrupts.Poll(c, m);
          if (c.A2 != 0) {
            c.V0 = 0x0003;
          } else {
            c.V0 = 0x0003;
            c.V0 = 0x0006;
            mem.WriteU8(c.A1 + 0x7, (byte)c.V0);
            c.V0 = 0x0010;
            mem.WriteU16(c.A1 + 0x1A, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x80);
            c.V1 = mem.ReadU16(c.S0 + 0x2);
            c.V0 = c.V0 >> 1;
            c.V1 = c.V1 - c.V0;
            mem.WriteU16(c.A1 + 0x8, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S0 + 0x82);
            c.V1 = mem.ReadU16(c.S0 + 0x6);
            mem.WriteU8(c.A1 + 0xC, (byte)0);
            mem.WriteU8(c.A1 + 0xD, (byte)c.A0);
            c.V0 = c.V0 >> 1;
            c.V1 = c.V1 - c.V0;
            mem.WriteU16(c.A1 + 0xA, (ushort)c.V1);
            c.V0 = mem.ReadU8(c.S0 + 0x80);
            mem.WriteU8(c.A1 + 0x18, (byte)c.V0);
            c.V1 = mem.ReadU8(c.S0 + 0x82);
            c.V0 = 0x01A1;
            mem.WriteU16(c.A1 + 0xE, (ushort)c.V0);
            c.V0 = 0x01FD;
            mem.WriteU16(c.A1 + 0x26, (ushort)c.V0);
            c.V0 = 0x0008;
            mem.WriteU16(c.A1 + 0x32, (ushort)c.V0);
            mem.WriteU8(c.A1 + 0x19, (byte)c.V1);
            goto L_NextBoxPrim;
          }
          mem.WriteU8(c.A1 + 0x7, (byte)c.V0);
          // Later primitives: +0x8/+0x20 = x - (+0x80)/2 - 4 and +0x14/+0x2C = x + (+0x80)/2 + 4,
          // so x = 128 with +0x80 = 64 spans 92 to 164. +0xA, +0x16, +0x22 and +0x2E share one
          // value: y - (+0x82)/2 - 4 for the second primitive, y + (+0x82)/2 + 4 for the rest.
          c.V1 = mem.ReadU16(c.S0 + 0x80);
          c.V0 = mem.ReadU16(c.S0 + 0x2);
          c.V1 = c.V1 >> 1;
          c.V0 = c.V0 - c.V1;
          c.V0 = c.V0 - 0x0004U;
          mem.WriteU16(c.A1 + 0x20, (ushort)c.V0);
          mem.WriteU16(c.A1 + 0x8, (ushort)c.V0);
          c.V1 = mem.ReadU16(c.S0 + 0x80);
          c.V0 = mem.ReadU16(c.S0 + 0x2);
          mem.WriteU8(c.A1 + 0x28, (byte)0);
          mem.WriteU8(c.A1 + 0x1C, (byte)0);
          mem.WriteU8(c.A1 + 0x10, (byte)0);
          mem.WriteU8(c.A1 + 0x4, (byte)0);
          mem.WriteU8(c.A1 + 0x29, (byte)0);
          mem.WriteU8(c.A1 + 0x1D, (byte)0);
          mem.WriteU8(c.A1 + 0x11, (byte)0);
          mem.WriteU8(c.A1 + 0x5, (byte)0);
          mem.WriteU8(c.A1 + 0x2A, (byte)0);
          mem.WriteU8(c.A1 + 0x1E, (byte)0);
          mem.WriteU8(c.A1 + 0x12, (byte)0);
          mem.WriteU8(c.A1 + 0x6, (byte)0);
          c.V1 = c.V1 >> 1;
          c.V0 = c.V0 + c.V1;
          c.V0 = c.V0 + 0x0004;
          mem.WriteU16(c.A1 + 0x2C, (ushort)c.V0);
          mem.WriteU16(c.A1 + 0x14, (ushort)c.V0);
          c.V0 = 0x0001;
          if (c.A2 == c.V0) {
            c.V1 = mem.ReadU16(c.S0 + 0x82);
            c.V0 = mem.ReadU16(c.S0 + 0x6);
            mem.WriteU8(c.A1 + 0x2A, (byte)c.A0);
            mem.WriteU8(c.A1 + 0x1E, (byte)c.A0);
            mem.WriteU8(c.A1 + 0x12, (byte)c.A0);
            mem.WriteU8(c.A1 + 0x6, (byte)c.A0);
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - 0x0004U;
          } else {
            c.V1 = mem.ReadU16(c.S0 + 0x82);
            c.V0 = mem.ReadU16(c.S0 + 0x6);
            mem.WriteU8(c.A1 + 0x29, (byte)c.A0);
            mem.WriteU8(c.A1 + 0x1D, (byte)c.A0);
            mem.WriteU8(c.A1 + 0x11, (byte)c.A0);
            mem.WriteU8(c.A1 + 0x5, (byte)c.A0);
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x0004;
          }
          mem.WriteU16(c.A1 + 0x2E, (ushort)c.V0);
          mem.WriteU16(c.A1 + 0x22, (ushort)c.V0);
          mem.WriteU16(c.A1 + 0x16, (ushort)c.V0);
          mem.WriteU16(c.A1 + 0xA, (ushort)c.V0);
          c.V0 = 0x01FC;
          mem.WriteU16(c.A1 + 0x26, (ushort)c.V0);
          c.V0 = 0x0011;
          mem.WriteU16(c.A1 + 0x32, (ushort)c.V0);
          L_NextBoxPrim:
          c.A1 = mem.ReadU32(c.A1);
          if (c.A1 == 0) break;
          c.A2 = c.A2 + 0x0001;
        }
        c.A2 = c.A2 + 0x0001;
      }
      c.V0 = mem.ReadU16(c.S0 + 0x2C);
      c.V0 = c.V0 + 0x0001;
      goto L_StoreBoxStep;
      L_801A0D70:
      c.V0 = mem.ReadU16(c.S0 + 0x80);
      c.V1 = mem.ReadU16(c.S0 + 0x82);
      c.V0 = c.V0 >> 1;
      long boxArea = (long)(int)c.V0 * (long)(int)c.V1;
      c.LO = (uint)boxArea;
      c.HI = (uint)(boxArea >> 32);
      c.S2 = 0x80080000U;
      c.S2 = c.S2 - 0x101CU;
      c.S1 = c.S2;
      c.A0 = mem.ReadU32(c.S0 + 0x7C);
      c.A2 = 0;
      c.V0 = c.LO;
      if ((int)c.V0 <= 0) {
        mem.WriteU16(c.SP + 0x28, (ushort)0);
      } else {
        mem.WriteU16(c.SP + 0x28, (ushort)0);
        while (true) {
          Interrupts.Poll(c, m);
          mem.WriteU8(c.S1, (byte)0);
          c.V0 = mem.ReadU16(c.S0 + 0x80);
          c.V1 = mem.ReadU16(c.S0 + 0x82);
          c.V0 = c.V0 >> 1;
          long rowArea = (long)(int)c.V0 * (long)(int)c.V1;
          c.LO = (uint)rowArea;
          c.HI = (uint)(rowArea >> 32);
          c.A2 = c.A2 + 0x0001;
          c.V0 = c.LO;
          c.V0 = ((int)c.A2 < (int)c.V0) ? 1U : 0U;
          if (c.V0 == 0) break;
          c.S1 = c.S1 + 0x0001;
        }
        c.S1 = c.S1 + 0x0001;
        c.S1 = c.S2;
      }
      c.S3 = 0x0001;
      // Walks the byte stream at +0x7C. A 0 ends it; a 1 is skipped, resets the cursor at SP+0x28
      // and sets the write address to buffer + (+0x80)*8. Any other byte goes to RBO8_BlitChar
      // with A3 = (+0x80)/2, which returns the next stream address.
      while (true) {
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU8(c.A0);
        if (c.V0 == 0) {
          c.A1 = 0;
          break;
        }
        c.A1 = 0;
        if (c.V0 != c.S3) {
          c.A1 = c.SP + 0x28U;
        } else {
          c.A1 = c.SP + 0x28U;
          c.V0 = mem.ReadU16(c.S0 + 0x80);
          c.A0 = c.A0 + 0x0001;
          mem.WriteU16(c.SP + 0x28, (ushort)0);
          c.V0 = c.V0 << 3;
          c.S1 = c.S2 + c.V0;
          continue;
        }
        c.A3 = mem.ReadU16(c.S0 + 0x80);
        c.A2 = c.S1;
        c.A3 = c.A3 >> 1;
        c.RA = 0x801A0E10U;
        RBO8_BlitChar(c, m);
        c.A0 = c.V0;
      }
      // LoadTPage receives the buffer with 0x180, +0x80 and +0x82 as its stack arguments.
      // L_FinishStep then resets +0x86 and advances the step.
      c.A0 = c.S2;
      c.V0 = 0x0180;
      mem.WriteU32(c.SP + 0x10, (uint)c.V0);
      c.V0 = mem.ReadU16(c.S0 + 0x80);
      c.A2 = 0;
      mem.WriteU32(c.SP + 0x14, (uint)c.V0);
      c.V0 = mem.ReadU16(c.S0 + 0x82);
      c.A3 = 0;
      mem.WriteU32(c.SP + 0x18, (uint)c.V0);
      c.RA = 0x801A0E40U;
      SoTN_main.LoadTPage(c, m);
      goto L_FinishStep;
      L_801A0E48:
      c.V0 = mem.ReadU16(c.S0 + 0x86);
      c.V1 = mem.ReadU32(c.S0 + 0x64);
      c.V0 = c.V0 + 0x0001;
      mem.WriteU16(c.S0 + 0x86, (ushort)c.V0);
      c.V0 = c.V1 << 1;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.At = 0x80080000U;
      c.At = c.At + c.V0;
      c.A1 = mem.ReadU32(c.At + 0x6FEC);
      if (c.A1 == 0) {
        c.A2 = 0;
      } else {
        c.A2 = 0;
        while (true) {
          Interrupts.Poll(c, m);
          // The first of these sets +0x2E/+0x22 to +0xA plus the offset, and the rest set
          // +0x16/+0xA to +0x22 minus it. Each also lowers one byte pair by 0x10.
          if (c.A2 == 0) {
            c.V0 = mem.ReadU16(c.S0 + 0x82);
            c.V1 = mem.ReadU16(c.S0 + 0x86);
            c.V0 = c.V0 + 0x0008;
            long growth = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)growth;
            c.HI = (uint)(growth >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0) {
              c.V0 = c.V0 + 0x0007;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V1 = mem.ReadU16(c.A1 + 0xA);
            c.A0 = mem.ReadU8(c.A1 + 0x12);
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 - 0x0010U;
            mem.WriteU16(c.A1 + 0x2E, (ushort)c.V1);
            mem.WriteU16(c.A1 + 0x22, (ushort)c.V1);
            mem.WriteU8(c.A1 + 0x12, (byte)c.A0);
            mem.WriteU8(c.A1 + 0x6, (byte)c.A0);
          } else {
            c.V0 = mem.ReadU16(c.S0 + 0x82);
            c.V1 = mem.ReadU16(c.S0 + 0x86);
            c.V0 = c.V0 + 0x0008;
            long growth = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)growth;
            c.HI = (uint)(growth >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0) {
              c.V0 = c.V0 + 0x0007;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V1 = mem.ReadU16(c.A1 + 0x22);
            c.A0 = mem.ReadU8(c.A1 + 0x29);
            c.V1 = c.V1 - c.V0;
            c.A0 = c.A0 - 0x0010U;
            mem.WriteU16(c.A1 + 0x16, (ushort)c.V1);
            mem.WriteU16(c.A1 + 0xA, (ushort)c.V1);
            mem.WriteU8(c.A1 + 0x29, (byte)c.A0);
            mem.WriteU8(c.A1 + 0x1D, (byte)c.A0);
          }
          c.A1 = mem.ReadU32(c.A1);
          if (c.A1 == 0) break;
          c.A2 = c.A2 + 0x0001;
        }
        c.A2 = c.A2 + 0x0001;
      }
      // When +0x86 reaches 8, the step advances through L_FinishStep; until then the frame ends
      // here.
      c.V1 = mem.ReadU16(c.S0 + 0x86);
      c.V0 = 0x0008;
      if (c.V1 != c.V0) goto L_ReturnShared;
      L_FinishStep:
      c.V0 = mem.ReadU16(c.S0 + 0x2C);
      mem.WriteU16(c.S0 + 0x86, (ushort)0);
      c.V0 = c.V0 + 0x0001;
      L_StoreBoxStep:
      mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
      goto L_ReturnShared;
      L_801A0F4C:
      c.V1 = mem.ReadU32(c.S0 + 0x64);
      c.V0 = c.V1 << 1;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.At = 0x80080000U;
      c.At = c.At + c.V0;
      mem.WriteU16(c.At + 0x701E, (ushort)0);
      c.V0 = mem.ReadU16(c.S0 + 0x86);
      c.V0 = c.V0 + 0x0001;
      mem.WriteU16(c.S0 + 0x86, (ushort)c.V0);
      c.V1 = mem.ReadU16(c.S0 + 0x86);
      c.V0 = mem.ReadU16(c.S0 + 0x30);
      c.V0 = (c.V0 < c.V1) ? 1U : 0U;
      if (c.V0 != 0) {
        c.A0 = c.S0;
        c.RA = 0x801A0FA4U;
        DestroyEntity_rbo8(c, m);
      }
      L_ReturnShared:
      c.RA = mem.ReadU32(c.SP + 0x48);
      c.S3 = mem.ReadU32(c.SP + 0x44);
      c.S2 = mem.ReadU32(c.SP + 0x40);
      c.S1 = mem.ReadU32(c.SP + 0x3C);
      c.S0 = mem.ReadU32(c.SP + 0x38);
      c.SP = c.SP + 0x50U;
    }
  }
}
