/*
 * Three per-frame handlers each take an entity pointer in A0 and branch on its halfword at +0x2C.
 * BO5_EntitySoulStealOrb and BO5_EntityEnemyBlood run setup for 0, their update for 1, and return
 * at once for any other value. Their setup gets an index from a function pointer read out of
 * memory, destroys the entity if the index is -1, and otherwise stores it at +0x64. Each later
 * frame rebuilds the address of that index's 52-byte records, based at 0x80086FEC, from +0x64 and
 * writes into them. BO5_EntityRoomForeground only tells zero from nonzero: on zero it copies a
 * 20-byte row chosen by +0x30 into the entity, and on every call it animates. Each handler saves
 * the S registers and RA it uses in a stack frame and restores them before returning.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
  public static partial class SoTN_bo5 {
    /// <summary>
    /// Setup reserves a record and gives the entity a randomised heading. The update counts frames,
    /// turns the heading at +0x7C toward the angle to the object at 0x800733D8, moves and animates
    /// the entity and writes its position into the record. A nonzero byte at +0x48 ends it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_EntitySoulStealOrb(CpuContext c, IMemory m) {
      PSMemory r = (PSMemory)m;
      c.SP = c.SP - 32u;
      r.WriteU32(c.SP + 0x14u, c.S1);
      c.S1 = c.A0;
      r.WriteU32(c.SP + 0x18u, c.RA);
      r.WriteU32(c.SP + 0x10u, c.S0);
      c.V1 = r.ReadU16(c.S1 + 0x2Cu);
      if (c.V1 == 0u) {
        c.V0 = 1u;
        goto lbl_801891F4;
      } else {
        c.V0 = 1u;
        if (c.V1 == c.V0) {
          c.V1 = 16u;
          goto lbl_80189278;
        }
        c.V1 = 16u;
        goto lbl_801892D4;
      }
lbl_801891F4:
      c.A0 = 0x04u;
      // Calls the pointer stored at 0x80040000 - 0x3848 with A0 = 4 and A1 = 1. Only the low 16
      // bits of the result are kept, sign-extended, so 0xFFFF becomes -1 and skips straight to
      // DestroyEntity_bo5.
      c.V0 = 0x8004u << 16;
      c.V0 = r.ReadU32(c.V0 - 0x3848u);
      c.A1 = 1u;
      c.RA = 0x801B101Cu;
      Dispatcher.Call(c, m, c.V0);
      c.V0 = c.V0 << 16;
      c.S0 = (uint)((int)c.V0 >> 16);
      c.V0 = 0xFFFFFFFFu;
      if (c.S0 == c.V0) {
        goto lbl_801894DC;
      }
      c.A0 = 0x80180000u;
      c.A0 = c.A0 + 0x460u;
      c.RA = 0x801B1040u;
      BO5_InitializeEntity(c, m);
      c.A0 = c.S1;
      c.A1 = 0x8007u << 16;
      c.A1 = c.A1 + 0x33D8u;
      // Computes S0 * 52 as ((S0*3)*4 + S0)*4, so index 2 gives 104. 0x8008701E is 0x32 past
      // 0x80086FEC, so this line writes 8 to that record's +0x32; the update later writes 0 there.
      c.V0 = c.S0 << 1;
      c.V0 = c.V0 + c.S0;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.S0;
      c.V0 = c.V0 << 2;
      c.V1 = 8u;
      c.At = 0x80080000u;
      c.At = c.At + c.V0;
      r.WriteU16(c.At + 0x701Eu, (ushort)c.V1);
      c.V0 = r.ReadU32(c.S1 + 0x34u);
      c.V1 = 0x00800000u;
      r.WriteU32(c.S1 + 0x64u, c.S0);
      r.WriteU16(c.S1 + 0x54u, 0);
      c.V0 = c.V0 | c.V1;
      r.WriteU32(c.S1 + 0x34u, c.V0);
      c.RA = 0x801B108Cu;
      BO5_GetAngleBetweenEntities(c, m);
      c.S0 = c.V0;
      c.V1 = (uint)(short)r.ReadU16(c.S1 + 0x06u);
      c.A0 = 0x8007u << 16;
      c.A0 = (uint)(short)r.ReadU16(c.A0 + 0x33DAu);
      // A2 is 1 when the signed +0x06 is below 0x71. V1 is 1 when the signed +0x02 is below the
      // halfword at 0x800733DA.
      c.A2 = ((int)c.V1 < 0x0071) ? 1u : 0u;
      c.V1 = (uint)(short)r.ReadU16(c.S1 + 0x02u);
      c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
      if (c.V1 != 0) {
        goto lbl_801893A4;
      }
      c.A1 = c.A2 ^ 1u;
      goto lbl_801893A8;
// The second assignment wins, so A1 = A2 when +0x02 is below that halfword and A2 ^ 1 otherwise. A
// nonzero A1 subtracts the random offset from the angle, and a zero A1 adds it.
lbl_801893A4:
      c.A1 = c.A2 ^ 1u;
      c.A1 = c.A2;
lbl_801893A8:
      c.V0 = c.A1 & 0xFFFFu;
      if (c.V0 == 0) {
        goto lbl_801893E0;
      }
      c.RA = 0x801B10CCu;
      Random_bo5(c, m);
      c.V0 = c.V0 & 7u;
      c.V0 = c.V0 << 1;
      c.At = 0x80180000u;
      c.At = c.At + c.V0;
      // The random value & 7, doubled, indexes eight halfwords at 0x80181770. For example, a
      // random 13 gives 5, which is byte offset 10.
      c.V0 = r.ReadU16(c.At + 0x1770u);
      c.V0 = c.S0 - c.V0;
      goto lbl_8018941C;
lbl_801893E0:
      c.RA = 0x801B10F0u;
      Random_bo5(c, m);
      c.V0 = c.V0 & 7u;
      c.V0 = c.V0 << 1;
      c.At = 0x80180000u;
      c.At = c.At + c.V0;
      c.V0 = r.ReadU16(c.At + 0x1770u);
      c.V0 = c.V0 + c.S0;
lbl_8018941C:
      r.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
      c.V0 = 0x400u;
      r.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
      r.WriteU16(c.S1 + 0x7Eu, 0);
      r.WriteU16(c.S1 + 0x3Cu, 0);
      goto lbl_801892D4;
// The update increments +0x82 on every frame. +0x3C becomes 1 only on the frame the sign-extended
// count equals 16.
lbl_80189278:
      c.V0 = r.ReadU16(c.S1 + 0x82u);
      c.V0 = c.V0 + 1u;
      r.WriteU16(c.S1 + 0x82u, (ushort)c.V0);
      c.V0 = c.V0 << 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      if (c.V0 == c.V1) {
        goto lbl_8018948C;
      }
      c.V0 = 1u;
      goto lbl_80189490;
lbl_8018948C:
      c.V0 = 1u;
      r.WriteU16(c.S1 + 0x3Cu, (ushort)c.V0);
// A nonzero byte at +0x48 ends the entity this frame. The halfword at 0x80072F76 is set to 1, with
// 8 written to 0x80072F78, only if it was still 0.
lbl_80189490:
      c.V0 = r.ReadU8(c.S1 + 0x48u);
      if (c.V0 == 0) {
        goto lbl_8018957C;
      }
      c.V1 = 0x8007u << 16;
      c.V1 = c.V1 + 0x2F76u;
      c.V0 = r.ReadU16(c.V1);
      if (c.V0 != 0) {
        c.V0 = 1u;
      } else {
        c.V0 = 1u;
        r.WriteU16(c.V1, (ushort)c.V0);
        c.V0 = 8u;
        c.At = 0x80070000u;
        r.WriteU16(c.At + 0x2F78u, (ushort)c.V0);
      }
// This exit is shared by a failed index and by +0x48. It destroys the entity and returns without
// running the rest of the update.
lbl_801894DC:
      c.A0 = c.S1;
      c.RA = 0x801B1188u;
      DestroyEntity_bo5(c, m);
      c.RA = r.ReadU32(c.SP + 0x18u);
      c.S1 = r.ReadU32(c.SP + 0x14u);
      c.S0 = r.ReadU32(c.SP + 0x10u);
      c.SP = c.SP + 32u;
      return;
// While the signed +0x1A is below 0x100, +0x1C gains 16 and the sum goes to both fields, so +0x1A
// follows +0x1C rather than its own value.
lbl_8018957C:
      c.V0 = (uint)(short)r.ReadU16(c.S1 + 0x1Au);
      c.V0 = ((int)c.V0 < 0x0100) ? 1u : 0u;
      if (c.V0 == 0) {
        goto lbl_801895B4;
      }
      c.V0 = r.ReadU16(c.S1 + 0x1Cu);
      c.V0 = c.V0 + 16u;
      r.WriteU16(c.S1 + 0x1Cu, (ushort)c.V0);
      r.WriteU16(c.S1 + 0x1Au, (ushort)c.V0);
// +0x7E climbs by 2 up to 0x200 and +0x80 by 4 up to 0x800. From setup's 0 and 0x400, each ramp
// takes 256 frames.
lbl_801895B4:
      c.V0 = r.ReadU16(c.S1 + 0x7Eu);
      c.V0 = ((int)c.V0 < 0x0200) ? 1u : 0u;
      if (c.V0 == 0) {
        goto lbl_801895EC;
      }
      c.V0 = r.ReadU16(c.S1 + 0x7Eu);
      c.V0 = c.V0 + 2u;
      r.WriteU16(c.S1 + 0x7Eu, (ushort)c.V0);
lbl_801895EC:
      c.V0 = r.ReadU16(c.S1 + 0x80u);
      c.V0 = ((int)(c.V0) < 0x0800) ? 1u : 0u;
      if (c.V0 == 0) {
        goto lbl_80189620;
      }
      c.V0 = r.ReadU16(c.S1 + 0x80u);
      c.V0 = c.V0 + 4u;
      r.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
lbl_80189620:
      c.A1 = 0x8007u << 16;
      c.A1 = c.A1 + 0x33D8u;
      c.A0 = c.S1;
      c.RA = 0x801B1210u;
      BO5_GetAngleBetweenEntities(c, m);
      c.A0 = r.ReadU16(c.S1 + 0x7Eu);
      c.A1 = r.ReadU16(c.S1 + 0x7Cu);
      c.A2 = c.V0 & 0xFFFFu;
      c.RA = 0x801B1220u;
      // The call gets +0x7E in A0, the current heading in A1 and the fresh target angle in A2. Its
      // result becomes the heading, which goes with +0x80 to BO5_UnkEntityFunc0.
      BO5_GetNormalizedAngle(c, m);
      c.A1 = r.ReadU16(c.S1 + 0x80u);
      c.A0 = c.V0 & 0xFFFFu;
      r.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
      c.RA = 0x801B1230u;
      BO5_UnkEntityFunc0(c, m);
      c.A0 = c.S1;
      c.RA = 0x801B1238u;
      func_801AA380(c, m);
      c.A0 = 0x80180000u;
      c.A0 = c.A0 + 0x17E0u;
      c.V1 = r.ReadU32(c.S1 + 0x64u);
      c.A1 = c.S1;
      c.V0 = c.V1 << 1;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V1 = 0x8008u << 16;
      c.V1 = c.V1 + 0x6FECu;
      // S0 points at the record for the index at +0x64, the same record whose +0x32 setup wrote.
      // It is filled after BO5_AnimateEntity runs with the table at 0x801817E0.
      c.S0 = c.V0 + c.V1;
      c.RA = 0x801B126Cu;
      BO5_AnimateEntity(c, m);
      c.V0 = 24u;
      r.WriteU16(c.S0 + 0x1Au, (ushort)c.V0);
      c.V0 = 404u;
      r.WriteU16(c.S0 + 0x0Eu, (ushort)c.V0);
      c.V0 = r.ReadU16(c.S1 + 0x56u);
      c.V1 = 0x80180000u;
      c.V1 = c.V1 + 0x1780u;
      // The row address is 0x80181780 + 16 * (+0x56 - 1), with rows of eight halfwords. For
      // example, +0x56 = 2 gives (16 - 8) * 2 = 16, which is 0x80181790.
      c.V0 = c.V0 << 3;
      c.V0 = c.V0 - 8u;
      c.V0 = c.V0 & 0xFFFFu;
      c.V0 = c.V0 << 1;
      c.V0 = c.V0 + c.V1;
      // Each sum goes to two record fields. Row[0] and row[1] offset the entity's +0x02 and +0x06
      // into +0x08/+0x20 and +0x0A/+0x16. Row[2] and row[3] are then added to those into
      // +0x14/+0x2C and +0x22/+0x2E.
      c.V1 = r.ReadU16(c.S1 + 0x02u);
      c.A0 = r.ReadU16(c.V0);
      c.V0 = c.V0 + 2u;
      c.V1 = c.V1 + c.A0;
      r.WriteU16(c.S0 + 0x20u, (ushort)c.V1);
      r.WriteU16(c.S0 + 0x08u, (ushort)c.V1);
      c.V1 = r.ReadU16(c.S1 + 0x06u);
      c.A0 = r.ReadU16(c.V0);
      c.V0 = c.V0 + 2u;
      c.V1 = c.V1 + c.A0;
      r.WriteU16(c.S0 + 0x16u, (ushort)c.V1);
      r.WriteU16(c.S0 + 0x0Au, (ushort)c.V1);
      c.V1 = r.ReadU16(c.S0 + 0x08u);
      c.A0 = r.ReadU16(c.V0);
      c.V0 = c.V0 + 2u;
      c.V1 = c.V1 + c.A0;
      r.WriteU16(c.S0 + 0x2Cu, (ushort)c.V1);
      r.WriteU16(c.S0 + 0x14u, (ushort)c.V1);
      c.V1 = r.ReadU16(c.S0 + 0x0Au);
      c.A0 = r.ReadU16(c.V0);
      c.V0 = c.V0 + 2u;
      c.V1 = c.V1 + c.A0;
      r.WriteU16(c.S0 + 0x2Eu, (ushort)c.V1);
      r.WriteU16(c.S0 + 0x22u, (ushort)c.V1);
      // Slots 4 to 7 are read as single bytes at each halfword slot's address. They are copied in
      // pairs to +0x0C/+0x24, +0x0D/+0x19, +0x18/+0x30 and +0x25/+0x31.
      c.V1 = r.ReadU8(c.V0);
      c.V0 = c.V0 + 2u;
      r.WriteU8(c.S0 + 0x24u, (byte)c.V1);
      r.WriteU8(c.S0 + 0x0Cu, (byte)c.V1);
      c.V1 = r.ReadU8(c.V0);
      c.V0 = c.V0 + 2u;
      r.WriteU8(c.S0 + 0x19u, (byte)c.V1);
      r.WriteU8(c.S0 + 0x0Du, (byte)c.V1);
      c.V1 = r.ReadU8(c.V0);
      r.WriteU8(c.S0 + 0x30u, (byte)c.V1);
      r.WriteU8(c.S0 + 0x18u, (byte)c.V1);
      c.V0 = r.ReadU8(c.V0 + 0x02u);
      r.WriteU8(c.S0 + 0x31u, (byte)c.V0);
      r.WriteU8(c.S0 + 0x25u, (byte)c.V0);
      c.V0 = r.ReadU16(c.S1 + 0x24u);
      r.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
      r.WriteU16(c.S0 + 0x32u, 0);
lbl_801892D4:
      c.RA = r.ReadU32(c.SP + 0x18u);
      c.S1 = r.ReadU32(c.SP + 0x14u);
      c.S0 = r.ReadU32(c.SP + 0x10u);
      c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Setup reserves twelve consecutive records, scatters them around the entity and launches each
    /// one, and sets a 48-frame life. Each update counts that life down, may move the entity while
    /// +0x3C is set, and steps all twelve records.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_EntityEnemyBlood(CpuContext c, IMemory m) {
      PSMemory r = (PSMemory)m;
      c.SP = c.SP - 40u;
      r.WriteU32(c.SP + 0x14u, c.S1);
      c.S1 = c.A0;
      r.WriteU32(c.SP + 0x24u, c.RA);
      r.WriteU32(c.SP + 0x20u, c.S4);
      r.WriteU32(c.SP + 0x1Cu, c.S3);
      r.WriteU32(c.SP + 0x18u, c.S2);
      r.WriteU32(c.SP + 0x10u, c.S0);
      c.V1 = r.ReadU16(c.S1 + 0x2Cu);
      if (c.V1 == 0u) {
        c.V0 = 1u;
        goto lbl_801894BC;
      } else {
        c.V0 = 1u;
        if (c.V1 != c.V0) {
          goto lbl_80189BB4;
        }
        goto lbl_80189880;
      }
// Calls the pointer at 0x80040000 - 0x3820 with A0 = 0x11 and A1 = 0x0C. The loop below fills 12
// consecutive records starting at the returned index.
lbl_801894BC:
      c.A0 = 0x11u;
      c.V0 = 0x8004u << 16;
      c.V0 = r.ReadU32(c.V0 - 0x3820u);
      c.A1 = 0x0Cu;
      c.RA = 0x801B13BCu;
      Dispatcher.Call(c, m, c.V0);
      c.V0 = c.V0 << 16;
      c.S2 = (uint)((int)c.V0 >> 16);
      c.V0 = 0xFFFFFFFFu;
      if (c.S2 == c.V0) {
        goto lbl_8018947C;
      }
      c.A0 = 0x80180000u;
      c.A0 = c.A0 + 0x460u;
      c.S3 = 0x300u;
      c.RA = 0x801B13E0u;
      BO5_InitializeEntity(c, m);
      c.A0 = 0x8008u << 16;
      c.A0 = c.A0 + 0x701Eu;
      // S0 points 0x32 into the first record. The loop reaches fields through negative offsets, so
      // S0 - 0x2A is record +0x08, and it advances S0 by 0x34 per record.
      c.V0 = c.S2 << 1;
      c.V0 = c.V0 + c.S2;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.S2;
      r.WriteU32(c.S1 + 0x64u, c.S2);
      c.S2 = 0x0Cu;
      c.V0 = c.V0 << 2;
      c.S0 = c.V0 + c.A0;
      // S4, taken from +0x30, picks the angle range and the final launch direction. S3 starts at
      // 0x300 and drops by 0x40 per record.
      c.S4 = r.ReadU16(c.S1 + 0x30u);
      c.V0 = 1u;
      r.WriteU16(c.S1 + 0x3Cu, (ushort)c.V0);
      c.V0 = 0x30u;
      r.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
      c.V0 = 8u;
      r.WriteU8(c.S1 + 0x47u, (byte)c.V0);
      c.V0 = 0xC0u;
      r.WriteU16(c.S1 + 0x24u, (ushort)c.V0);
      c.V0 = r.ReadU32(c.S1 + 0x34u);
      c.V1 = 0x00800000u;
      r.WriteU16(c.S1 + 0x54u, 0);
      r.WriteU8(c.S1 + 0x46u, 0);
      c.V0 = c.V0 | c.V1;
      r.WriteU32(c.S1 + 0x34u, c.V0);
lbl_801895CC:
      Interrupts.Poll(c, m);
      c.RA = 0x801B144Cu;
      Random_bo5(c, m);
      c.V0 = c.V0 & 0x7u;
      c.V1 = r.ReadU16(c.S1 + 0x2u);
      // (random & 7) - 5 gives -5..+2. The result is added to +0x02 for record +0x08 and, in the
      // same way, to +0x06 for record +0x0A.
      c.V0 = c.V0 - 5u;
      c.V1 = c.V1 + c.V0;
      r.WriteU16(c.S0 - 0x2Au, (ushort)c.V1);
      c.RA = 0x801B1464u;
      Random_bo5(c, m);
      c.V1 = 0x4u;
      c.V0 = c.V0 & 7u;
      c.A0 = r.ReadU16(c.S1 + 0x6u);
      c.V0 = c.V0 - 5u;
      r.WriteU32(c.S0 - 0x22u, 0);
      r.WriteU32(c.S0 - 0x1Eu, 0);
      r.WriteU8(c.S0 - 0x26u, (byte)c.V1);
      r.WriteU8(c.S0 - 0x25u, (byte)c.V1);
      c.A0 = c.A0 + c.V0;
      // With S4 nonzero, the angle is S3 + 0xCC0, which runs from 0xFC0 down to 0xD00. With S4
      // zero, it is 0xB40 - S3, which runs from 0x840 up to 0xB00.
      if (c.S4 == 0) {
        goto lbl_80189790;
      }
      r.WriteU16(c.S0 - 0x28u, (ushort)c.A0);
      c.RA = 0x801B1498u;
      Random_bo5(c, m);
      c.A0 = c.S3 + 0x0CC0u;
      goto lbl_8018979C;
lbl_80189790:
      r.WriteU16(c.S0 - 0x28u, (ushort)c.A0);
      c.RA = 0x801B14A8u;
      Random_bo5(c, m);
      c.A0 = 0x0B40u;
      c.A0 = c.A0 - c.S3;
// A1 uses the random value from the call just before the branch: (random & 0xF) * 16 + 0x180,
// giving 0x180..0x270.
lbl_8018979C:
      c.V0 = c.V0 & 0xFu;
      c.V0 = c.V0 << 4;
      c.A1 = c.V0 + 0x180u;
      c.RA = 0x801B14C0u;
      BO5_UnkEntityFunc0(c, m);
      // The entity words +0x08 and +0x0C, as left by BO5_UnkEntityFunc0, become record +0x18 and
      // +0x1C.
      c.V0 = r.ReadU32(c.S1 + 0x8u);
      r.WriteU32(c.S0 - 0x1Au, c.V0);
      c.V0 = r.ReadU32(c.S1 + 0xCu);
      c.A0 = r.ReadU32(c.S0 - 0x1Au);
      // Adding 0x3F before the arithmetic shift by 6 makes negative values divide by 64 toward
      // zero: -100 becomes -37 >> 6 = -1. The negated quotient goes to record +0x28.
      if ((int)c.A0 >= 0) {
        goto lbl_801897E0;
      }
      r.WriteU32(c.S0 - 0x16u, c.V0);
      c.A0 = c.A0 + 0x3Fu;
      goto lbl_801897E4;
lbl_801897E0:
      r.WriteU32(c.S0 - 0x16u, c.V0);
// Taking HI of a multiply by 0x2AAAAAAB, shifting it by 3 and subtracting the sign bit divides by
// 48 toward zero. For example, 0x3000 gives 256, so record +0x2C = 0xC00 - 256 = 0xB00.
lbl_801897E4:
      c.V0 = 0x2AAAu << 16;
      c.V1 = r.ReadU32(c.S0 - 0x16u);
      c.V0 = c.V0 | 0xAAABu;
      {
        var task0_hilo = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)task0_hilo;
        c.HI = (uint)(task0_hilo >> 32);
      }
      c.S3 = c.S3 - 0x40u;
      c.S2 = c.S2 - 1u;
      c.V0 = (uint)((int)c.A0 >> 6);
      c.V0 = 0u - c.V0;
      c.V1 = (uint)((int)c.V1 >> 31);
      r.WriteU32(c.S0 - 0x0Au, c.V0);
      c.V0 = c.HI;
      c.V0 = (uint)((int)c.V0 >> 3);
      c.V0 = c.V0 - c.V1;
      c.V0 = 0u - c.V0;
      c.V0 = c.V0 + 0xC00u;
      r.WriteU32(c.S0 - 6u, c.V0);
      c.RA = 0x801B1528u;
      Random_bo5(c, m);
      // (random & 7) + 7 gives 7..14. It is stored both as the countdown at record +0x20 and as
      // its reload at +0x22.
      c.V0 = c.V0 & 7u;
      c.V0 = c.V0 + 7u;
      r.WriteU16(c.S0 - 0x10u, (ushort)c.V0);
      r.WriteU16(c.S0 - 0x12u, (ushort)c.V0);
      c.V0 = 0x80u;
      r.WriteU8(c.S0 - 0x2Eu, (byte)c.V0);
      c.V0 = 0x10u;
      r.WriteU8(c.S0 - 0x2Cu, (byte)c.V0);
      r.WriteU8(c.S0 - 0x2Du, 0);
      c.V1 = r.ReadU16(c.S1 + 0x24u);
      c.V0 = 0x2u;
      r.WriteU16(c.S0 + 0x0u, (ushort)c.V0);
      if (c.S2 == 0) {
        goto lbl_80189870;
      }
      r.WriteU16(c.S0 - 0x0Cu, (ushort)c.V1);
      c.S0 = c.S0 + 0x34u;
      goto lbl_801895CC;
lbl_80189870:
      r.WriteU16(c.S0 - 0x0Cu, (ushort)c.V1);
      // After the loop, a nonzero S4 sets entity +0x08 to 0x14000 and +0x80 to -0x200. A zero S4
      // sets +0x08 to -0x14000 and +0x80 to 0x200.
      if (c.S4 == 0) {
        c.V0 = 0x10000u;
        goto lbl_80189850;
      }
      c.V0 = 0x10000u;
      c.V0 = c.V0 | 0x4000u;
      r.WriteU32(c.S1 + 0x8u, c.V0);
      c.V0 = 0xFFFFFE00u;
      goto lbl_80189860;
lbl_80189850:
      c.V0 = 0xFFFE0000u;
      c.V0 = c.V0 | 0xC000u;
      r.WriteU32(c.S1 + 0x8u, c.V0);
      c.V0 = 0x200u;
lbl_80189860:
      r.WriteU32(c.S1 + 0x80u, c.V0);
      r.WriteU32(c.S1 + 0xCu, 0);
      goto lbl_80189BB4;
// The update lowers +0x7C by one, starting from 48, and destroys the entity when it reaches 0.
lbl_80189880:
      c.V0 = r.ReadU16(c.S1 + 0x7Cu);
      c.V0 = c.V0 - 1u;
      r.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
      c.V0 = c.V0 & 0xFFFFu;
      if (c.V0 != 0) {
        goto lbl_801898E0;
      }
lbl_8018947C:
      c.A0 = c.S1;
      c.RA = 0x801B15C0u;
      DestroyEntity_bo5(c, m);
      c.RA = r.ReadU32(c.SP + 0x24u);
      c.S4 = r.ReadU32(c.SP + 0x20u);
      c.S3 = r.ReadU32(c.SP + 0x1Cu);
      c.S2 = r.ReadU32(c.SP + 0x18u);
      c.S1 = r.ReadU32(c.SP + 0x14u);
      c.S0 = r.ReadU32(c.SP + 0x10u);
      c.SP = c.SP + 40u;
      return;
// While +0x3C is set, bit 0x02000000 of the word at 0x80072F2C decides whether the entity moves.
// Without that bit, +0x3C is simply cleared.
lbl_801898E0:
      c.V0 = r.ReadU16(c.S1 + 0x3Cu);
      if (c.V0 == 0) {
        c.V1 = 0x02000000u;
        goto lbl_801899C4;
      }
      c.V1 = 0x02000000u;
      c.V0 = 0x8007u << 16;
      c.V0 = r.ReadU32(c.V0 + 0x2F2Cu);
      c.V0 = c.V0 & c.V1;
      if (c.V0 == 0) {
        c.A0 = c.S1;
        goto lbl_801899C0;
      }
      c.A0 = c.S1;
      c.V0 = r.ReadU32(c.S1 + 0x8u);
      c.V1 = r.ReadU32(c.S1 + 0x80u);
      c.S0 = r.ReadU16(c.S1 + 0x2u);
      c.V0 = c.V0 + c.V1;
      r.WriteU32(c.S1 + 0x8u, c.V0);
      c.RA = 0x801B1608u;
      func_801AA380(c, m);
      c.V0 = r.ReadU16(c.S1 + 0x2u);
      // S0 becomes |old +0x02 - new +0x02|. The sign of the difference's low 16 bits decides
      // whether it is negated.
      c.V1 = c.S0 - c.V0;
      c.V0 = c.V1 << 16;
      if ((int)c.V0 < 0) {
        goto lbl_80189934;
      }
      c.S0 = c.V1;
      goto lbl_80189938;
lbl_80189934:
      c.S0 = c.V1;
      c.S0 = 0u - c.V1;
lbl_80189938:
      c.V0 = r.ReadU16(c.S1 + 0x7Cu);
      // When 16 or fewer frames remain, +0x3C is cleared. Otherwise the distance accumulates in
      // +0x7E, and bytes +0x46 and +0x47 become +0x7E/2 and +0x7E/4 + 8, so 40 gives 20 and 18.
      c.V0 = ((int)c.V0 < 0x0011) ? 1u : 0u;
      if (c.V0 == 0) {
        goto lbl_80189964;
      }
      r.WriteU16(c.S1 + 0x3Cu, 0);
      goto lbl_80189958;
lbl_80189964:
      c.V0 = r.ReadU16(c.S1 + 0x7Eu);
      c.V0 = c.S0 + c.V0;
      r.WriteU16(c.S1 + 0x7Eu, (ushort)c.V0);
      c.V0 = r.ReadU16(c.S1 + 0x7Eu);
      c.V1 = r.ReadU16(c.S1 + 0x7Eu);
      c.V0 = c.V0 >> 1;
      c.V1 = c.V1 >> 2;
      c.V1 = c.V1 + 8u;
      r.WriteU8(c.S1 + 0x46u, (byte)c.V0);
      r.WriteU8(c.S1 + 0x47u, (byte)c.V1);
// When +0x48 is nonzero and 0x80072F76 is still 0, the halfword is set to 1 and 8 is written to
// 0x80072F78. The pointer at 0x80040000 - 0x379C is then called with A0 = 0x3C and A1 = 4, and a
// nonzero result doubles 0x80072F78.
lbl_80189958:
      c.V0 = r.ReadU8(c.S1 + 0x48u);
      if (c.V0 == 0) {
        goto lbl_801899C4;
      }
      c.V1 = 0x8007u << 16;
      c.V1 = c.V1 + 0x2F76u;
      c.V0 = r.ReadU16(c.V1);
      c.A0 = 0x3Cu;
      if (c.V0 != 0) {
        goto lbl_801899B8;
      }
      c.V0 = 1u;
      r.WriteU16(c.V1, (ushort)c.V0);
      c.V1 = 0x8004u << 16;
      c.V1 = r.ReadU32(c.V1 - 0x379Cu);
      c.V0 = 8u;
      c.At = 0x80070000u;
      r.WriteU16(c.At + 0x2F78u, (ushort)c.V0);
      c.A1 = 4u;
      c.RA = 0x801B16B8u;
      Dispatcher.Call(c, m, c.V1);
      if (c.V0 == 0) {
        goto lbl_801899B8;
      }
      c.V0 = 0x8007u << 16;
      c.V0 = r.ReadU16(c.V0 + 0x2F78u);
      c.V0 = c.V0 << 1;
      c.At = 0x80070000u;
      r.WriteU16(c.At + 0x2F78u, (ushort)c.V0);
lbl_801899B8:
      c.V1 = 0x80070000u;
      c.V1 = c.V1 + 0x2F30u;
      c.V0 = r.ReadU32(c.V1);
      // The counter at 0x80072F30 rises on every frame that reaches here with +0x48 nonzero.
      c.V0 = c.V0 + 1u;
      r.WriteU32(c.V1, c.V0);
lbl_801899C0:
      r.WriteU16(c.S1 + 0x3Cu, 0);
// A2 is record +0x20 of the first of the 12 records and moves 0x34 per record.
lbl_801899C4:
      c.A0 = 0x80080000u;
      c.A0 = c.A0 + 0x700Cu;
      c.V1 = r.ReadU32(c.S1 + 0x64u);
      c.S2 = 0x0Cu;
      c.V0 = c.V1 << 1;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.A2 = c.V0 + c.A0;
lbl_801899FC:
      Interrupts.Poll(c, m);
      // The halfwords at record +0x12 and +0x16 lie inside the words at +0x10 and +0x14. The
      // current +0x08 and +0x0A are written there, and +0x18/+0x1C grow by +0x28/+0x2C. The words
      // then grow by +0x18/+0x1C, and the halfwords are read back as the new +0x08 and +0x0A.
      c.V0 = r.ReadU16(c.A2 - 0x18u);
      c.V1 = r.ReadU16(c.A2 - 0x16u);
      c.A0 = r.ReadU32(c.A2 + 0x08u);
      c.A1 = r.ReadU32(c.A2 + 0x0Cu);
      r.WriteU16(c.A2 - 0x0Eu, (ushort)c.V0);
      c.V0 = r.ReadU32(c.A2 - 0x08u);
      r.WriteU16(c.A2 - 0x0Au, (ushort)c.V1);
      c.V1 = r.ReadU32(c.A2 - 0x04u);
      c.V0 = c.V0 + c.A0;
      r.WriteU32(c.A2 - 0x08u, c.V0);
      c.V0 = r.ReadU32(c.A2 - 0x10u);
      c.A0 = r.ReadU32(c.A2 - 0x08u);
      c.V1 = c.V1 + c.A1;
      r.WriteU32(c.A2 - 0x04u, c.V1);
      c.V1 = r.ReadU32(c.A2 - 0x0Cu);
      c.A1 = r.ReadU32(c.A2 - 0x04u);
      c.V0 = c.V0 + c.A0;
      r.WriteU32(c.A2 - 0x10u, c.V0);
      c.A0 = r.ReadU16(c.A2 - 0x0Eu);
      c.V0 = r.ReadU16(c.A2);
      c.V1 = c.V1 + c.A1;
      r.WriteU32(c.A2 - 0x0Cu, c.V1);
      c.V1 = r.ReadU16(c.A2 - 0x0Au);
      // When the countdown at +0x20 hits 0 and byte +0x0C is nonzero, +0x0C and +0x0D each drop by
      // one and the countdown reloads from +0x22.
      c.V0 = c.V0 - 1u;
      r.WriteU16(c.A2, (ushort)c.V0);
      c.V0 = c.V0 << 16;
      r.WriteU16(c.A2 - 0x18u, (ushort)c.A0);
      if (c.V0 == 0) {
        goto lbl_80189B98;
      }
      r.WriteU16(c.A2 - 0x16u, (ushort)c.V1);
      goto lbl_80189B9C;
lbl_80189B98:
      r.WriteU16(c.A2 - 0x16u, (ushort)c.V1);
      c.V0 = r.ReadU8(c.A2 - 0x14u);
      if (c.V0 == 0) {
        goto lbl_80189B9C;
      }
      c.V0 = r.ReadU8(c.A2 - 0x13u);
      c.V1 = r.ReadU8(c.A2 - 0x14u);
      c.V0 = c.V0 - 1u;
      // Adding 0xFF and testing bit 0 checks whether the decremented +0x0C is odd. From 4 it runs
      // 3, then 2 (even, so +0x08 and +0x0A each gain 1), then 1, then 0 (another gain).
      c.V1 = c.V1 + 0xFFu;
      r.WriteU8(c.A2 - 0x14u, (byte)c.V1);
      c.V1 = c.V1 & 1u;
      if (c.V1 == 0) {
        goto lbl_80189AF4;
      }
      r.WriteU8(c.A2 - 0x13u, (byte)c.V0);
      goto lbl_80189B0C;
lbl_80189AF4:
      r.WriteU8(c.A2 - 0x13u, (byte)c.V0);
      c.V0 = r.ReadU16(c.A2 - 0x18u);
      c.V1 = r.ReadU16(c.A2 - 0x16u);
      c.V0 = c.V0 + 1u;
      c.V1 = c.V1 + 1u;
      r.WriteU16(c.A2 - 0x18u, (ushort)c.V0);
      r.WriteU16(c.A2 - 0x16u, (ushort)c.V1);
lbl_80189B0C:
      c.V0 = r.ReadU16(c.A2 + 0x02u);
      r.WriteU16(c.A2, (ushort)c.V0);
lbl_80189B9C:
      c.S2 = c.S2 - 1u;
      if (c.S2 == 0) {
        goto lbl_80189BB0;
      }
      c.A2 = c.A2 + 0x34u;
      goto lbl_801899FC;
lbl_80189BB0:
      c.A2 = c.A2 + 0x34u;
lbl_80189BB4:
      c.RA = r.ReadU32(c.SP + 0x24u);
      c.S4 = r.ReadU32(c.SP + 0x20u);
      c.S3 = r.ReadU32(c.SP + 0x1Cu);
      c.S2 = r.ReadU32(c.SP + 0x18u);
      c.S1 = r.ReadU32(c.SP + 0x14u);
      c.S0 = r.ReadU32(c.SP + 0x10u);
      c.SP = c.SP + 40u;
    }

    /// <summary>
    /// Setup copies into the entity the 20-byte row that +0x30 selects. Every call, setup included,
    /// then animates the entity using the row's pointer at +0x10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_EntityRoomForeground(CpuContext c, IMemory m) {
      PSMemory r = (PSMemory)m;
      c.SP = c.SP - 32u;
      r.WriteU32(c.SP + 0x10u, c.S0);
      c.S0 = c.A0;
      r.WriteU32(c.SP + 0x18u, c.RA);
      r.WriteU32(c.SP + 0x14u, c.S1);
      c.V1 = r.ReadU16(c.S0 + 0x30u);
      c.A0 = r.ReadU16(c.S0 + 0x2Cu);
      // The row address is 0x80181804 + 20 * +0x30, so +0x30 = 3 gives 0x80181840. It is computed
      // before the +0x2C test because both paths use it.
      c.V0 = c.V1 << 2;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V1 = 0x8018u << 16;
      c.V1 = c.V1 + 0x1804u;
      if (c.A0 == 0) {
        goto lbl_80189C48;
      }
      c.S1 = c.V0 + c.V1;
      goto lbl_80189D10;
lbl_80189C48:
      c.S1 = c.V0 + c.V1;
      c.A0 = 0x8018u << 16;
      c.A0 = c.A0 + 0x04A8u;
      c.RA = 0x801B185Cu;
      BO5_InitializeEntity(c, m);
      // Halfwords at row offsets 0, 2, 4 and 6 go to +0x54, +0x24, +0x5A and +0x16. Bytes at
      // offsets 8 and 0x0A go to +0x19 and +0x18.
      c.V0 = r.ReadU16(c.S1 + 0x0u);
      r.WriteU16(c.S0 + 0x54u, (ushort)c.V0);
      c.V0 = r.ReadU16(c.S1 + 0x2u);
      r.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
      c.V0 = r.ReadU16(c.S1 + 0x4u);
      r.WriteU16(c.S0 + 0x5Au, (ushort)c.V0);
      c.V0 = r.ReadU16(c.S1 + 0x6u);
      r.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
      c.V0 = r.ReadU8(c.S1 + 0x8u);
      r.WriteU8(c.S0 + 0x19u, (byte)c.V0);
      c.V0 = r.ReadU8(c.S1 + 0xAu);
      r.WriteU8(c.S0 + 0x18u, (byte)c.V0);
      c.V0 = r.ReadU32(c.S1 + 0xCu);
      // A zero word at row +0x0C leaves +0x34 unchanged. A nonzero one replaces it outright.
      if (c.V0 == 0) {
        goto lbl_80189CC8;
      }
      r.WriteU32(c.S0 + 0x34u, c.V0);
lbl_80189CC8:
      c.V0 = r.ReadU16(c.S0 + 0x30u);
      // Rows with +0x30 of 5 or more also set +0x1E to 0x800 and bit 0x04 in byte +0x19.
      c.V0 = ((int)c.V0 < 0x0005) ? 1u : 0u;
      if (c.V0 == 0) {
        goto lbl_80189D0C;
      }
      c.V1 = 0x0800u;
      goto lbl_80189D10;
lbl_80189D0C:
      c.V1 = 0x0800u;
      c.V0 = r.ReadU8(c.S0 + 0x19u);
      r.WriteU16(c.S0 + 0x1Eu, (ushort)c.V1);
      c.V0 = c.V0 | 0x04u;
      r.WriteU8(c.S0 + 0x19u, (byte)c.V0);
// A nonzero +0x2C jumps straight here, so later calls only animate.
lbl_80189D10:
      c.A0 = r.ReadU32(c.S1 + 0x10u);
      c.A1 = c.S0;
      c.RA = 0x801B18E8u;
      BO5_AnimateEntity(c, m);
      c.RA = r.ReadU32(c.SP + 0x18u);
      c.S1 = r.ReadU32(c.SP + 0x14u);
      c.S0 = r.ReadU32(c.SP + 0x10u);
      c.SP = c.SP + 32u;
      return;
    }
  }
}
