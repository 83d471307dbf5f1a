/*
 * Collision and pickup routines for entities, working on a register context and an emulated
 * memory. Each method that calls others makes a frame below SP, stores RA and the S registers it
 * uses there, and restores them before returning. Several of them read an entity pointer from the
 * word at 0x80070000 - 15432 and change halfwords and words at fixed offsets inside that entity.
 * CheckFieldCollision_rnz0 and PrizeDropFall2_rnz0 test points through the function whose address
 * is stored at 0x80040000 - 14404; it fills a result block at SP + 16, and the caller then tests
 * its flag bits. PrizeDropFall2_rnz0 goes on to MoveEntity_rnz0 and then to either FallEntity_rnz0
 * or PrizeDropFall_rnz0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rnz0
{
        /// <summary>
        /// Walks a list of halfword offset pairs starting at A0, with the count in A1. For each
        /// pair it tests a point through the probe function and stops at the first hit that counts,
        /// moving the entity's halfword at +2 by a value from the probe result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckFieldCollision_rnz0(CpuContext c, IMemory m)
        {
// The count is copied to V0 first because A1 is about to be overwritten with the entity pointer.
c.V0 = c.A1;
              c.A1 = 0x80070000u;
              c.A1 = ((PSMemory)m).ReadU32(c.A1 - 15432);
              // An 88-byte frame: the probe result block sits at SP + 16, and RA and S0 to S5 are
              // saved from SP + 56 upward.
              c.SP = c.SP - 88;
              ((PSMemory)m).WriteU32(c.SP + 80, c.RA);
              ((PSMemory)m).WriteU32(c.SP + 76, c.S5);
              ((PSMemory)m).WriteU32(c.SP + 72, c.S4);
              ((PSMemory)m).WriteU32(c.SP + 68, c.S3);
              ((PSMemory)m).WriteU32(c.SP + 64, c.S2);
              ((PSMemory)m).WriteU32(c.SP + 60, c.S1);
              ((PSMemory)m).WriteU32(c.SP + 56, c.S0);
              // S3 is the entity word at +8. If it is zero, no probe runs. If it is negative,
              // offsets are added to X instead of subtracted.
              c.S3 = ((PSMemory)m).ReadU32(c.A1 + 8);
              if (c.S3 == 0u)
              {
                c.S0 = c.A0;
              }
              else
              {
                c.S0 = c.A0;
              // These two shifts keep only the low 16 bits of the count, read as signed. A count
              // of 0 or a negative count skips the loop.
              c.V0 = c.V0 << 16;
              c.V0 = (uint)((int)c.V0 >> 16);
              // S1 and S4 start from the entity halfwords at +2 and +6 and are the running probe
              // coordinates.
              c.S1 = ((PSMemory)m).ReadU16(c.A1 + 2);
              c.S4 = ((PSMemory)m).ReadU16(c.A1 + 6);
              if ((int)c.V0 <= 0) {
              c.S2 = 0u;
              } else {
              c.S2 = 0u;
              c.S5 = c.V0;
              do {
              // Runs once on each pass, before that pass's probe.
              Interrupts.Poll(c, m);
              // The X offset is added when the +8 word is negative and subtracted otherwise. With
              // X = 100 and an offset of 4, the probe X becomes 104 or 96.
              if ((int)c.S3 < 0) {
              c.V0 = ((PSMemory)m).ReadU16(c.S0);
              c.S0 = c.S0 + 2u;
              c.V0 = c.S1 + c.V0;
              } else {
              c.V0 = ((PSMemory)m).ReadU16(c.S0);
              c.S0 = c.S0 + 2u;
              c.V0 = c.S1 - c.V0;
              }
              // S1 keeps the updated X, so each pair is relative to the previous probe point, not
              // to the entity.
              c.S1 = c.V0;
              // Only the low 16 bits go to the probe, sign-extended.
              c.A0 = c.S1 << 16;
              c.A0 = (uint)((int)c.A0 >> 16);
              c.A2 = c.SP + 16;
              c.A3 = 0u;
              c.A1 = ((PSMemory)m).ReadU16(c.S0);
              c.V0 = 0x80040000u;
              c.V0 = ((PSMemory)m).ReadU32(c.V0 - 14404);
              // Y also accumulates in S4 across passes, like X.
              c.A1 = c.S4 + c.A1;
              c.S4 = c.A1;
              c.A1 = c.A1 << 16;
              c.A1 = (uint)((int)c.A1 >> 16);
              c.RA = 0x801B1028u;
              // Arguments for the probe are A0 = X, A1 = Y, A2 = the result block at SP + 16 and
              // A3 = 0. RA holds the address this call returns to.
              Dispatcher.Call(c, m, c.V0);
              // Bit value 2 of the first result word marks a hit. Without it, the loop only steps
              // S0 past the Y offset and moves on.
              c.V1 = ((PSMemory)m).ReadU32(c.SP + 16);
              c.V0 = c.V1 & 2u;
              if (c.V0 == 0u) {
              c.S0 = c.S0 + 2u;
              } else {
              c.S0 = c.S0 + 2u;
              // A hit that also has bit 0x8000 set is ignored on the first pass, when S2 is 0, and
              // counts on any later pass.
              c.V0 = c.V1 & 32768u;
              if (c.V0 == 0u) {
              c.V0 = c.S2 << 16;
              } else {
              c.V0 = c.S2 << 16;
              if (c.V0 == 0u) {
              c.V0 = c.S2 + 1;
              goto L0;
              }
              c.V0 = c.S2 + 1;
              }
              // The correction is the halfword at SP + 44 when X offsets were added and the one at
              // SP + 36 otherwise, which is buffer offset 28 or 20.
              if ((int)c.S3 < 0) {
              c.V0 = 0x80070000u;
              // The entity pointer is read again because V0 was reused for the probe address.
              c.V0 = ((PSMemory)m).ReadU32(c.V0 - 15432);
              c.A0 = ((PSMemory)m).ReadU16(c.SP + 44);
              } else {
              c.V0 = 0x80070000u;
              c.V0 = ((PSMemory)m).ReadU32(c.V0 - 15432);
              c.A0 = ((PSMemory)m).ReadU16(c.SP + 36);
              }
              // The correction is added to the entity's halfword at +2, and the 16-bit store drops
              // any carry.
              c.V1 = ((PSMemory)m).ReadU16(c.V0 + 2);
              c.V1 = c.V1 + c.A0;
              ((PSMemory)m).WriteU16(c.V0 + 2, (ushort)c.V1);
              // After the first correction no further pairs are tested.
              break;
              }
              c.V0 = c.S2 + 1;
        L0:
              c.S2 = c.V0;
              // The pass counter is compared as a signed 16-bit value against the count in S5.
              c.V0 = c.V0 << 16;
              c.V0 = (uint)((int)c.V0 >> 16);
              c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
              } while (c.V0 != 0u);
              }
              }
              // Callee-saved registers and RA come back from the frame. V0 is left as the last
              // scratch value.
              c.RA = ((PSMemory)m).ReadU32(c.SP + 80);
              c.S5 = ((PSMemory)m).ReadU32(c.SP + 76);
              c.S4 = ((PSMemory)m).ReadU32(c.SP + 72);
              c.S3 = ((PSMemory)m).ReadU32(c.SP + 68);
              c.S2 = ((PSMemory)m).ReadU32(c.SP + 64);
              c.S1 = ((PSMemory)m).ReadU32(c.SP + 60);
              c.S0 = ((PSMemory)m).ReadU32(c.SP + 56);
              c.SP = c.SP + 88;
              }

        /// <summary>
        /// Tests the entity at A0 against the block at 0x80070000 + 13272, called B here, using
        /// half-sizes built from A1 and A2 plus probe data, with option bits in A3. On overlap it
        /// pushes B out along one axis, mirrors the move into a halfword at 0x80090000 + 29834 or +
        /// 29838, and ORs a bit pattern into the word at 0x80070000 + 12064. It returns 1, 2, 4 or
        /// 0 in V0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetPlayerCollisionWith_rnz0(CpuContext c, IMemory m)
        {
c.SP = c.SP - 88;
              ((PSMemory)m).WriteU32(c.SP + 76, c.S5);
              // S5 and S3 keep A1 and A2, and later become the X and Y half-sizes.
              c.S5 = c.A1;
              ((PSMemory)m).WriteU32(c.SP + 68, c.S3);
              c.S3 = c.A2;
              ((PSMemory)m).WriteU32(c.SP + 64, c.S2);
              ((PSMemory)m).WriteU32(c.SP + 72, c.S4);
              c.S4 = 0x80070000u;
              // S4 points at block B. B + 2 and B + 6 are the halfwords that get pushed.
              c.S4 = c.S4 + 13272;
              ((PSMemory)m).WriteU32(c.SP + 84, c.RA);
              ((PSMemory)m).WriteU32(c.SP + 80, c.S6);
              ((PSMemory)m).WriteU32(c.SP + 60, c.S1);
              ((PSMemory)m).WriteU32(c.SP + 56, c.S0);
              c.S0 = ((PSMemory)m).ReadU16(c.A0 + 2);
              c.T0 = ((PSMemory)m).ReadU16(c.A0 + 6);
              c.S6 = 0x80070000u;
              // Only the low two bits of this word are used later, to choose between a nonzero
              // return value and 0 on the vertical pushes.
              c.S6 = ((PSMemory)m).ReadU32(c.S6 + 12076);
              // Adding 32 and comparing unsigned below 321 accepts entity X from -32 to 288 as a
              // 16-bit value. Anything else gives a result of 0.
              c.V0 = c.S0 + 32;
              c.V0 = c.V0 & 65535u;
              c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
              if (c.V0 == 0u) {
              c.S2 = c.A3;
              } else {
              c.S2 = c.A3;
              // In the same way, Y must lie in -384 to 384.
              c.V0 = c.T0 + 384;
              c.V0 = c.V0 & 65535u;
              c.V0 = (uint)(c.V0 < 769u ? 1 : 0);
              if (c.V0 == 0u) {
              c.V0 = 0u;
              goto L7;
              }
              c.V0 = 0u;
              c.V0 = 0x80070000u;
              // T0 becomes B's Y minus the entity Y, and A1 becomes B's X minus the entity X.
              c.V0 = ((PSMemory)m).ReadU16(c.V0 + 13278);
              c.V0 = c.V0 - c.T0;
              c.T0 = c.V0;
              c.V0 = 0x80070000u;
              c.V0 = ((PSMemory)m).ReadU16(c.V0 + 13274);
              c.V1 = ((PSMemory)m).ReadU16(c.A0 + 20);
              // The entity halfword at +20 picks the sign: when it is nonzero, the +16 value is
              // added to the X difference; when it is zero, it is subtracted.
              if (c.V1 == 0u) {
              c.A1 = c.V0 - c.S0;
              } else {
              c.A1 = c.V0 - c.S0;
              c.V0 = ((PSMemory)m).ReadU16(c.A0 + 16);
              c.S0 = c.V0 + c.A1;
              goto L0;
              }
              c.V0 = ((PSMemory)m).ReadU16(c.A0 + 16);
              c.S0 = c.A1 - c.V0;
              L0:
              c.V0 = ((PSMemory)m).ReadU16(c.A0 + 18);
              // S1 is the Y difference less the entity halfword at +18.
              c.S1 = c.T0 - c.V0;
              c.V0 = 0x80040000u;
              c.V0 = ((PSMemory)m).ReadU32(c.V0 - 14232);
              c.A0 = c.SP + 16;
              c.RA = 0x801B11A0u;
              // This call fills the block at SP + 16. The halfwords read back at SP + 36 and SP +
              // 40 are added to the half-sizes.
              Dispatcher.Call(c, m, c.V0);
              c.V0 = c.S0 << 16;
              // T2 records which side B is on, using the signs before the half-sizes are added:
              // bit 1 if dx > 0 and bit 2 if dy > 0.
              c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
              c.T2 = c.A0;
              c.V0 = ((PSMemory)m).ReadU16(c.SP + 36);
              c.V1 = ((PSMemory)m).ReadU16(c.SP + 40);
              c.A1 = c.S5 + c.V0;
              c.V0 = c.S1 << 16;
              if ((int)c.V0 <= 0) {
              c.A2 = c.S3 + c.V1;
              } else {
              c.A2 = c.S3 + c.V1;
              c.T2 = c.A0 | 2u;
              }
              // S0 and T0 become the differences plus the half-sizes, and S5 and S3 become the
              // full sizes.
              c.T1 = c.S0 + c.A1;
              c.S0 = c.T1;
              c.A3 = c.S1 + c.A2;
              c.T0 = c.A3;
              c.S5 = c.A1 << 1;
              c.V0 = c.S0 & 65535u;
              c.A0 = c.S5 & 65535u;
              // This is an unsigned range test on 0 to full size. With half-size 10, dx = -5 gives
              // 5, which is within 20, so the boxes overlap. Dx = -15 gives 0xFFFB, which is not,
              // so V0 is 0.
              c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
              if (c.V0 != 0u) {
              c.S3 = c.A2 << 1;
              } else {
              c.S3 = c.A2 << 1;
              c.V1 = c.T0 & 65535u;
              c.V0 = c.S3 & 65535u;
              c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
              if (c.V0 != 0u) {
              c.V0 = 0u;
              goto L7;
              }
              c.V0 = 0u;
              c.V0 = c.T1 << 16;
              c.V0 = (uint)((int)c.V0 >> 16);
              // The vertical-push test with option bit 4 runs only when the shifted X lies
              // strictly between 0 and the full width. The edges fall through to the bit 2 test.
              if (c.V0 != 0u) {
              if (c.V0 == c.A0) {
              c.V0 = c.S2 & 4u;
              } else {
              c.V0 = c.S2 & 4u;
              if (c.V0 == 0u) {
              c.V1 = c.T2 & 65535u;
              } else {
              c.V1 = c.T2 & 65535u;
              c.V0 = 2u;
              // A T2 of exactly 2, meaning dy > 0 and dx <= 0, skips this push.
              if (c.V1 == c.V0) {
              c.V0 = c.S2 & 2u;
              goto L1;
              }
              c.V0 = c.S2 & 2u;
              c.V0 = ((PSMemory)m).ReadU32(c.S4 + 12);
              // B is pushed only when B's word at +12 is not negative and the overlap in A3 is
              // under 8.
              if ((int)c.V0 < 0) {
              c.V0 = c.A3 << 16;
              } else {
              c.V0 = c.A3 << 16;
              c.V0 = (uint)((int)c.V0 >> 16);
              c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
              if (c.V0 == 0u) {
              c.V0 = c.S6 & 3u;
              } else {
              c.V0 = c.S6 & 3u;
              // The return value is 4 when the low two bits of S6 are 0, and 0 otherwise. The push
              // is applied in both cases.
              c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
              c.V0 = c.V0 << 2;
              c.A1 = 0x80090000u;
              c.A1 = c.A1 + 29838;
              c.V1 = ((PSMemory)m).ReadU16(c.S4 + 6);
              c.A2 = 0x80070000u;
              c.A2 = c.A2 + 12064;
              c.V1 = c.V1 - c.A3;
              ((PSMemory)m).WriteU16(c.S4 + 6, (ushort)c.V1);
              c.V1 = ((PSMemory)m).ReadU16(c.A1);
              c.A0 = ((PSMemory)m).ReadU32(c.A2);
              c.V1 = c.V1 - c.A3;
              // 65 is ORed into the word at A2. The shared tail at L5 stores it along with the
              // mirrored halfword.
              c.A0 = c.A0 | 65u;
              goto L5;
              }
              }
              }
              c.V0 = c.S2 & 2u;
              L1:
              if (c.V0 == 0u) {
              c.V0 = c.T2 & 2u;
              } else {
              c.V0 = c.T2 & 2u;
              if (c.V0 == 0u) {
              c.V0 = c.T0 << 16;
              goto L2;
              }
              c.V0 = c.T0 << 16;
              // When B's +12 word is positive, this push also needs option bit 16.
              c.V0 = ((PSMemory)m).ReadU32(c.S4 + 12);
              if ((int)c.V0 <= 0) {
              // A3 is the overlap from the other side, full height minus the shifted Y.
              c.A3 = c.S3 - c.T0;
              } else {
              c.A3 = c.S3 - c.T0;
              c.V0 = c.S2 & 16u;
              if (c.V0 == 0u) {
              c.V0 = c.T0 << 16;
              goto L2;
              }
              c.V0 = c.T0 << 16;
              }
              c.V0 = c.A3 << 16;
              c.V0 = (uint)((int)c.V0 >> 16);
              // Only an overlap under 16 is corrected, by adding it to B + 6. The return value is
              // 2 or 0, chosen in the same way as above.
              c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
              if (c.V0 == 0u) {
              c.T0 = c.A3;
              } else {
              c.T0 = c.A3;
              c.V0 = c.S6 & 3u;
              c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
              c.V0 = c.V0 << 1;
              c.A1 = 0x80090000u;
              c.A1 = c.A1 + 29838;
              c.V1 = ((PSMemory)m).ReadU16(c.S4 + 6);
              c.A2 = 0x80070000u;
              c.A2 = c.A2 + 12064;
              c.V1 = c.A3 + c.V1;
              ((PSMemory)m).WriteU16(c.S4 + 6, (ushort)c.V1);
              c.V1 = ((PSMemory)m).ReadU16(c.A1);
              c.A0 = ((PSMemory)m).ReadU32(c.A2);
              c.V1 = c.A3 + c.V1;
              c.A0 = c.A0 | 66u;
              goto L5;
              }
              }
              }
              }
              c.V0 = c.T0 << 16;
              L2:
              c.V1 = (uint)((int)c.V0 >> 16);
              if (c.V1 == 0u) {
              c.V0 = c.S3 & 65535u;
              goto L6;
              }
              c.V0 = c.S3 & 65535u;
              if (c.V1 == c.V0) {
              c.V0 = c.S2 & 1u;
              goto L6;
              }
              c.V0 = c.S2 & 1u;
              if (c.V0 == 0u) {
              c.V0 = c.T2 & 1u;
              goto L6;
              }
              c.V0 = c.T2 & 1u;
              if (c.V0 == 0u) {
              // When dx > 0, the push is full width minus the shifted X, added to B + 2 with
              // pattern 72. Otherwise the shifted X itself is subtracted, with pattern 68.
              c.A1 = c.S5 - c.S0;
              } else {
              c.A1 = c.S5 - c.S0;
              c.V0 = c.S2 & 8u;
              if (c.V0 == 0u) {
              c.S0 = c.A1;
              } else {
              c.S0 = c.A1;
              c.V0 = c.A1 << 16;
              c.V0 = (uint)((int)c.V0 >> 16);
              // With option bit 8 set, a push of 3 or more is cut to 2. A push below 3 is kept as
              // it is.
              c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
              if (c.V0 != 0u) {
              c.V0 = 1u;
              goto L3;
              }
              c.V0 = 1u;
              c.S0 = 2u;
              }
              // Every horizontal push returns 1.
              c.V0 = 1u;
              L3:
              c.A1 = 0x80090000u;
              c.A1 = c.A1 + 29834;
              c.V1 = ((PSMemory)m).ReadU16(c.S4 + 2);
              c.A2 = 0x80070000u;
              c.A2 = c.A2 + 12064;
              c.V1 = c.S0 + c.V1;
              ((PSMemory)m).WriteU16(c.S4 + 2, (ushort)c.V1);
              c.V1 = ((PSMemory)m).ReadU16(c.A1);
              c.A0 = ((PSMemory)m).ReadU32(c.A2);
              c.V1 = c.S0 + c.V1;
              c.A0 = c.A0 | 72u;
              goto L5;
              }
              c.V0 = c.S2 & 8u;
              if (c.V0 == 0u) {
              c.V0 = c.S0 << 16;
              } else {
              c.V0 = c.S0 << 16;
              c.V0 = (uint)((int)c.V0 >> 16);
              c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
              if (c.V0 != 0u) {
              c.V0 = 1u;
              goto L4;
              }
              c.V0 = 1u;
              c.S0 = 2u;
              }
              c.V0 = 1u;
              L4:
              c.A1 = 0x80090000u;
              c.A1 = c.A1 + 29834;
              c.V1 = ((PSMemory)m).ReadU16(c.S4 + 2);
              c.A2 = 0x80070000u;
              c.A2 = c.A2 + 12064;
              c.V1 = c.V1 - c.S0;
              ((PSMemory)m).WriteU16(c.S4 + 2, (ushort)c.V1);
              c.V1 = ((PSMemory)m).ReadU16(c.A1);
              c.A0 = ((PSMemory)m).ReadU32(c.A2);
              c.V1 = c.V1 - c.S0;
              c.A0 = c.A0 | 68u;
              // L5 is the single place where the mirrored halfword and the ORed word are written
              // for all four push kinds.
              L5:
              ((PSMemory)m).WriteU16(c.A1, (ushort)c.V1);
              ((PSMemory)m).WriteU32(c.A2, c.A0);
              goto L7;
              }
              }
              // Any path that reaches this point without a push returns 0.
              L6:
              c.V0 = 0u;
              L7:
              c.RA = ((PSMemory)m).ReadU32(c.SP + 84);
              c.S6 = ((PSMemory)m).ReadU32(c.SP + 80);
              c.S5 = ((PSMemory)m).ReadU32(c.SP + 76);
              c.S4 = ((PSMemory)m).ReadU32(c.SP + 72);
              c.S3 = ((PSMemory)m).ReadU32(c.SP + 68);
              c.S2 = ((PSMemory)m).ReadU32(c.SP + 64);
              c.S1 = ((PSMemory)m).ReadU32(c.SP + 60);
              c.S0 = ((PSMemory)m).ReadU32(c.SP + 56);
              c.SP = c.SP + 88;
              }

        /// <summary>
        /// Marks the entity in A0 as not respawning and then, depending on bit value 2 of the byte
        /// at 0x80090000 + 31086, either calls the routine at 0x801B001C with the entity or turns
        /// the entity in place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ReplaceBreakableWithItemDrop_rnz0(CpuContext c, IMemory m)
        {
c.SP = c.SP - 24;
              ((PSMemory)m).WriteU32(c.SP + 16, c.S0);
              ((PSMemory)m).WriteU32(c.SP + 20, c.RA);
              c.S0 = c.A0;
              c.RA = 0x801B1428u;
              PreventEntityFromRespawning_rnz0(c, m);
              c.V0 = 0x80090000u;
              // When the bit is clear, the turning below is skipped entirely.
              c.V0 = ((PSMemory)m).ReadU8(c.V0 + 31086);
              c.V0 = c.V0 & 2u;
              if (c.V0 == 0u) {
              c.A0 = c.S0;
              c.RA = 0x801B1448u;
              Dispatcher.Call(c, m, 0x801B001Cu);
              } else {
              c.V0 = ((PSMemory)m).ReadU16(c.S0 + 48);
              // Only the low 12 bits of the entity halfword at +48 are kept.
              c.A0 = c.V0 & 4095u;
              c.V0 = c.A0;
              c.V1 = c.V0;
              // A value under 128 stays as it is and selects 3 and the address 0x801B0000 + 6716
              // for +38 and +40, and +80 and +82 are cleared. From 128 up, 128 is subtracted and
              // the selection is 10 with 0x801B0000 + 9296. For example, 0x1085 masks to 133, is
              // stored as 5 and selects 10.
              c.V0 = (uint)(c.V1 < 128u ? 1 : 0);
              if (c.V0 == 0u) {
              ((PSMemory)m).WriteU16(c.S0 + 48, (ushort)c.V1);
              } else {
              ((PSMemory)m).WriteU16(c.S0 + 48, (ushort)c.V1);
              c.V0 = 3u;
              ((PSMemory)m).WriteU16(c.S0 + 38, (ushort)c.V0);
              c.V0 = 0x801B0000u;
              c.V0 = c.V0 + 6716;
              ((PSMemory)m).WriteU32(c.S0 + 40, c.V0);
              ((PSMemory)m).WriteU16(c.S0 + 82, (ushort)0);
              ((PSMemory)m).WriteU16(c.S0 + 80, (ushort)0);
              goto L0;
              }
              c.V1 = c.A0 - 128;
              c.V0 = 10u;
              ((PSMemory)m).WriteU16(c.S0 + 38, (ushort)c.V0);
              c.V0 = 0x801B0000u;
              c.V0 = c.V0 + 9296;
              ((PSMemory)m).WriteU32(c.S0 + 40, c.V0);
              // Both cases then write the final +48 value, set byte +109 to 16 and clear +44.
              L0:
              c.V0 = 16u;
              ((PSMemory)m).WriteU16(c.S0 + 48, (ushort)c.V1);
              ((PSMemory)m).WriteU8(c.S0 + 109, (byte)c.V0);
              ((PSMemory)m).WriteU16(c.S0 + 44, (ushort)0);
              }
              c.RA = ((PSMemory)m).ReadU32(c.SP + 20);
              c.S0 = ((PSMemory)m).ReadU32(c.SP + 16);
              c.SP = c.SP + 24;
              }

        /// <summary>
        /// Changes the motion fields of the entity at 0x80070000 - 15432. While the word at +12 is
        /// not negative, a value at +132 swings back and forth and is copied to +8. The word at +12
        /// then grows by 8192 per call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void PrizeDropFall_rnz0(CpuContext c, IMemory m)
        {
c.A0 = 0x80070000u;
              c.A0 = ((PSMemory)m).ReadU32(c.A0 - 15432);
              c.V0 = ((PSMemory)m).ReadU32(c.A0 + 12);
              if ((int)c.V0 >= 0) {
              // The signed step at +136 is added to +132. When the sum reaches exactly 0x10000 or
              // 0xFFFF0000, the step is negated. With +132 = 0xF000 and a step of 0x1000, the sum
              // hits 0x10000 and the step becomes -0x1000.
              c.V0 = (uint)(short)((PSMemory)m).ReadU16(c.A0 + 136);
              c.V1 = ((PSMemory)m).ReadU32(c.A0 + 132);
              c.V1 = c.V0 + c.V1;
              c.V0 = 0x10000u;
              ((PSMemory)m).WriteU32(c.A0 + 132, c.V1);
              if (c.V1 == c.V0) {
              ((PSMemory)m).WriteU32(c.A0 + 8, c.V1);
              } else {
              ((PSMemory)m).WriteU32(c.A0 + 8, c.V1);
              c.V0 = 4294901760u;
              if (c.V1 != c.V0) {
              goto L0;
              }
              }
              c.V0 = ((PSMemory)m).ReadU16(c.A0 + 136);
              c.V0 = 0u - c.V0;
              ((PSMemory)m).WriteU16(c.A0 + 136, (ushort)c.V0);
              L0:
              c.A0 = 0x80070000u;
              c.A0 = ((PSMemory)m).ReadU32(c.A0 - 15432);
              }
              c.V1 = ((PSMemory)m).ReadU32(c.A0 + 12);
              // Once +12 is 16384 or more it is left as it is. From 0 it goes 8192 and then 16384
              // and stops there.
              c.V0 = (uint)((int)c.V1 < 16384 ? 1 : 0);
              if (c.V0 == 0u) {
              c.V0 = c.V1 + 8192u;
              return;
              }
              c.V0 = c.V1 + 8192u;
              ((PSMemory)m).WriteU32(c.A0 + 12, c.V0);
              }

        /// <summary>
        /// Probes just above the entity when the word at +8 is negative, and always probes below
        /// it. Then it either lets the entity move and fall or stops it on what was hit. The low
        /// halfword of A0, kept in S0, picks FallEntity_rnz0 or PrizeDropFall_rnz0 as the fall
        /// routine.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void PrizeDropFall2_rnz0(CpuContext c, IMemory m)
        {
c.V1 = 0x80070000u;
              c.V1 = ((PSMemory)m).ReadU32(c.V1 - 15432);
              c.SP = c.SP - 64;
              ((PSMemory)m).WriteU32(c.SP + 60, c.RA);
              ((PSMemory)m).WriteU32(c.SP + 56, c.S0);
              c.V0 = ((PSMemory)m).ReadU32(c.V1 + 8);
              if ((int)c.V0 >= 0) {
              c.S0 = c.A0;
              } else {
              c.S0 = c.A0;
              c.A2 = c.SP + 16;
              c.A3 = 0u;
              c.A0 = (uint)(short)((PSMemory)m).ReadU16(c.V1 + 2);
              c.A1 = (uint)(short)((PSMemory)m).ReadU16(c.V1 + 6);
              c.V0 = 0x80040000u;
              c.V0 = ((PSMemory)m).ReadU32(c.V0 - 14404);
              // The upper probe is at Y - 7. A hit on result bit 1 or 4 clears the word at +12.
              c.A1 = c.A1 - 7;
              c.RA = 0x801B1598u;
              Dispatcher.Call(c, m, c.V0);
              c.V0 = ((PSMemory)m).ReadU32(c.SP + 16);
              c.V0 = c.V0 & 5u;
              if (c.V0 == 0u) {
              c.A2 = c.SP + 16;
              goto L0;
              }
              c.A2 = c.SP + 16;
              c.V0 = 0x80070000u;
              c.V0 = ((PSMemory)m).ReadU32(c.V0 - 15432);
              ((PSMemory)m).WriteU32(c.V0 + 12, 0u);
              }
              c.A2 = c.SP + 16;
              L0:
              c.V0 = 0x80070000u;
              // The entity pointer is read again, because V1 is not saved across the call above.
              c.V0 = ((PSMemory)m).ReadU32(c.V0 - 15432);
              c.A3 = 0u;
              c.A0 = (uint)(short)((PSMemory)m).ReadU16(c.V0 + 2);
              c.A1 = (uint)(short)((PSMemory)m).ReadU16(c.V0 + 6);
              c.V0 = 0x80040000u;
              c.V0 = ((PSMemory)m).ReadU32(c.V0 - 14404);
              // The lower probe is at Y + 7. Its result decides everything below.
              c.A1 = c.A1 + 7;
              c.RA = 0x801B15E8u;
              Dispatcher.Call(c, m, c.V0);
              c.V0 = c.S0 & 65535u;
              if (c.V0 != 0u) {
              c.V0 = ((PSMemory)m).ReadU32(c.SP + 16);
              c.V0 = c.V0 & 5u;
              if (c.V0 == 0u) {
              c.RA = 0x801B1610u;
              MoveEntity_rnz0(c, m);
              c.RA = 0x801B1618u;
              FallEntity_rnz0(c, m);
              } else {
              // On a hit, +8 and +12 are both cleared. Bit 4 adds 8192 to the word at +4.
              // Otherwise the result halfword at SP + 40 is added to the Y halfword at +6.
              c.A0 = 0x80070000u;
              c.A0 = ((PSMemory)m).ReadU32(c.A0 - 15432);
              ((PSMemory)m).WriteU32(c.A0 + 8, 0u);
              ((PSMemory)m).WriteU32(c.A0 + 12, 0u);
              c.V0 = ((PSMemory)m).ReadU32(c.SP + 16);
              c.V0 = c.V0 & 4u;
              if (c.V0 != 0u) {
              c.V0 = ((PSMemory)m).ReadU32(c.A0 + 4);
              c.V0 = c.V0 + 8192u;
              ((PSMemory)m).WriteU32(c.A0 + 4, c.V0);
              } else {
              c.V0 = ((PSMemory)m).ReadU16(c.A0 + 6);
              c.V1 = ((PSMemory)m).ReadU16(c.SP + 40);
              c.V0 = c.V0 + c.V1;
              ((PSMemory)m).WriteU16(c.A0 + 6, (ushort)c.V0);
              }
              }
              } else {
              // In this case a hit does nothing at all. Only a miss moves the entity and runs
              // PrizeDropFall_rnz0.
              c.V0 = ((PSMemory)m).ReadU32(c.SP + 16);
              c.V0 = c.V0 & 5u;
              if (c.V0 == 0u) {
              c.RA = 0x801B1690u;
              MoveEntity_rnz0(c, m);
              c.RA = 0x801B1698u;
              PrizeDropFall_rnz0(c, m);
              }
              }
              c.RA = ((PSMemory)m).ReadU32(c.SP + 60);
              c.S0 = ((PSMemory)m).ReadU32(c.SP + 56);
              c.SP = c.SP + 64;
              }

        /// <summary>
        /// Calls the function stored at 0x80040000 - 14372 with 1658, adds a signed byte from a
        /// table indexed by the low halfword of A0 to the word at 0x80090000 + 31656, and limits
        /// the sum to the word at 0x80090000 + 31660.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CollectHeart_rnz0(CpuContext c, IMemory m)
        {
c.SP = c.SP - 24;
              ((PSMemory)m).WriteU32(c.SP + 16, c.S0);
              c.S0 = c.A0;
              c.V0 = 0x80040000u;
              c.V0 = ((PSMemory)m).ReadU32(c.V0 - 14372);
              ((PSMemory)m).WriteU32(c.SP + 20, c.RA);
              c.A0 = 1658u;
              c.RA = 0x801B16CCu;
              Dispatcher.Call(c, m, c.V0);
              c.A1 = 0x80090000u;
              c.A1 = c.A1 + 31656;
              c.S0 = c.S0 & 65535u;
              c.At = 0x80180000u;
              c.At = c.At + c.S0;
              // The table byte is sign-extended, so a negative entry lowers the total.
              c.V0 = (uint)(sbyte)((PSMemory)m).ReadU8(c.At + 5616);
              c.V1 = ((PSMemory)m).ReadU32(c.A1);
              c.A0 = 0x80090000u;
              c.A0 = ((PSMemory)m).ReadU32(c.A0 + 31660);
              c.V0 = c.V0 + c.V1;
              ((PSMemory)m).WriteU32(c.A1, c.V0);
              // The limit is compared signed. With a total of 50, an entry of 5 and a limit of 52,
              // the stored value becomes 52.
              c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
              if (c.V0 != 0u) {
              ((PSMemory)m).WriteU32(c.A1, c.A0);
              }
              c.A0 = 0x80070000u;
              c.A0 = ((PSMemory)m).ReadU32(c.A0 - 15432);
              c.RA = 0x801B1718u;
              // The entity is passed in A0 from 0x80070000 - 15432, not from the A0 this method
              // received.
              Dispatcher.Call(c, m, 0x801B001Cu);
              c.RA = ((PSMemory)m).ReadU32(c.SP + 20);
              c.S0 = ((PSMemory)m).ReadU32(c.SP + 16);
              c.SP = c.SP + 24;
              }

        /// <summary>
        /// Calls the function at 0x80040000 - 14372 with 1705, adds a table word to the total at
        /// 0x80090000 + 31728 with a limit, then passes a second table word for the same index to
        /// BottomCornerText_rnz0 with A1 = 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CollectGold_rnz0(CpuContext c, IMemory m)
        {
c.SP = c.SP - 32;
              ((PSMemory)m).WriteU32(c.SP + 16, c.S0);
              c.S0 = c.A0;
              c.V0 = 0x80040000u;
              c.V0 = ((PSMemory)m).ReadU32(c.V0 - 14372);
              c.A0 = 1705u;
              ((PSMemory)m).WriteU32(c.SP + 24, c.RA);
              ((PSMemory)m).WriteU32(c.SP + 20, c.S1);
              c.RA = 0x801B1750u;
              Dispatcher.Call(c, m, c.V0);
              // The index is A0 minus 2, kept to 16 bits and scaled by 4. A0 = 2 reads entry 0,
              // and A0 = 5 reads entry 3.
              c.S0 = c.S0 - 2;
              c.A1 = 983040u;
              c.A0 = 0x80090000u;
              c.A0 = c.A0 + 31728;
              c.S0 = c.S0 & 65535u;
              c.S1 = c.S0 << 2;
              c.V0 = ((PSMemory)m).ReadU32(c.A0);
              c.At = 0x80180000u;
              c.At = c.At + c.S1;
              c.V1 = ((PSMemory)m).ReadU32(c.At + 5472);
              // 983040 | 16959 = 999999, the highest total stored. The comparison is signed.
              c.A1 = c.A1 | 16959u;
              c.V0 = c.V0 + c.V1;
              ((PSMemory)m).WriteU32(c.A0, c.V0);
              c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
              if (c.V0 != 0u) {
              ((PSMemory)m).WriteU32(c.A0, c.A1);
              }
              c.S0 = 0x80090000u;
              c.S0 = c.S0 + 29712;
              c.V0 = ((PSMemory)m).ReadU32(c.S0);
              // When the word at 0x80090000 + 29712 is nonzero, the function at 0x80040000 - 14412
              // gets the word beside it, and the flag is then cleared so this runs only once per
              // set.
              if (c.V0 != 0u) {
              c.A0 = 0x80090000u;
              c.A0 = ((PSMemory)m).ReadU32(c.A0 + 29716);
              c.V0 = 0x80040000u;
              c.V0 = ((PSMemory)m).ReadU32(c.V0 - 14412);
              c.RA = 0x801B17C8u;
              Dispatcher.Call(c, m, c.V0);
              ((PSMemory)m).WriteU32(c.S0, 0u);
              }
              c.At = 0x80180000u;
              c.At = c.At + c.S1;
              // The text table at 0x80180000 + 5432 uses the same index in S1 as the amount table
              // at + 5472, so the two entries stay paired.
              c.A0 = ((PSMemory)m).ReadU32(c.At + 5432);
              c.A1 = 1u;
              c.RA = 0x801B17E0u;
              BottomCornerText_rnz0(c, m);
              c.A0 = 0x80070000u;
              c.A0 = ((PSMemory)m).ReadU32(c.A0 - 15432);
              c.RA = 0x801B17F0u;
              Dispatcher.Call(c, m, 0x801B001Cu);
              c.RA = ((PSMemory)m).ReadU32(c.SP + 24);
              c.S1 = ((PSMemory)m).ReadU32(c.SP + 20);
              c.S0 = ((PSMemory)m).ReadU32(c.SP + 16);
              c.SP = c.SP + 32;
              }
}
