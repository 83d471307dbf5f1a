/*
 * Spawns a row of child entities and chooses the next step of an entity record passed in A0, all
 * through the emulated CPU context and memory. func_801CC5A4 asks the dispatched call at
 * 0x801C54D4 for up to a given number of children and places them in a row from the parent's
 * position. func_801CC820 picks a step with SetStep_no3 from a value compared against +0x14 and
 * from the value returned by 0x801C4F64. When the halfword countdown at +0x86 is zero,
 * func_801CC820 hands off to func_801CC6F8, which reloads the countdown to 0x100 and chooses step
 * 6, 9 or 12. func_801CC90C drains +0x86 by 1 or 2 per call.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no3
{
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void func_801CC5A4(CpuContext c, IMemory m)
  {
    var f = (PSMemory)m;
    // The 0x48-byte frame puts the caller's fifth, sixth and seventh argument slots at SP+0x58,
    // SP+0x5C and SP+0x60.
    c.SP -= 0x48u;
    // The fifth argument is added to the parent's halfword +0x06 to give every child's +0x06.
    c.V1 = f.ReadU32(c.SP + 0x58u);
    f.WriteU32(c.SP + 0x2Cu, (uint)c.S3);
    c.S3 = (uint)c.A0;
    f.WriteU32(c.SP + 0x24u, (uint)c.S1);
    c.S1 = 0x00000000u;
    f.WriteU32(c.SP + 0x30u, (uint)c.S4);
    c.S4 = (uint)c.A1;
    f.WriteU32(c.SP + 0x40u, (uint)c.FP);
    f.WriteU32(c.SP + 0x44u, (uint)c.RA);
    f.WriteU32(c.SP + 0x3Cu, (uint)c.S7);
    f.WriteU32(c.SP + 0x38u, (uint)c.S6);
    f.WriteU32(c.SP + 0x34u, (uint)c.S5);
    f.WriteU32(c.SP + 0x28u, (uint)c.S2);
    f.WriteU32(c.SP + 0x20u, (uint)c.S0);
    c.V0 = f.ReadU16(c.S3 + 0x00000006u);
    c.S7 = f.ReadU8(c.SP + 0x5Cu);
    c.V0 = c.V0 + c.V1;
    // The sum is parked in the outgoing-argument area at SP+0x10 so it survives the calls in the
    // loop.
    f.WriteU16(c.SP + 0x10u, (ushort)(c.V0));
    c.V0 = f.ReadU16(c.S3 + 0x00000002u);
    c.V1 = f.ReadU32(c.SP + 0x60u);
    // A3 plus the parent's +0x02 gives the first child's +0x02; each later child is offset by the
    // seventh argument.
    c.A0 = c.V0 + c.A3;
    c.V0 = c.S4 & 0xFFu;
    // The count is A1's low byte, so this signed test is true only for 0, which returns without
    // any attempt.
    if ((int)c.V0 <= 0) {
      c.FP = (uint)c.A2;
    }
    else {
      c.FP = (uint)c.A2;
      // S5 becomes 0x8007A958, and A1 in the loop becomes 0x8007C0D8; the same pair is passed on
      // every attempt.
      c.S5 = 0x80080000u;
      c.S5 = c.S5 - 0x56A8u;
      // This sign-extends the low 16 bits of the seventh argument, so 0xFFF0 moves each child 16
      // back.
      c.V0 = c.V1 << 16;
      c.S6 = (uint)((int)c.V0 >> 16);
      // S0 walks a byte table at 0x80182A48, one entry per attempt, whether or not the attempt
      // succeeded.
      c.S0 = 0x80180000u;
      c.S0 = c.S0 + 0x2A48u;
      c.S2 = (uint)c.A0;
      L_801CC638:
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.A0 = c.S5;
      c.A1 = c.S5 + 0x1780u;
      c.RA = 0x801CC630u;
      Dispatcher.Call(c, m, 0x801C54D4u);
      c.A0 = c.V0;
      // A zero result means nothing was allocated, but the attempt still counts, so the loop makes
      // exactly count attempts and never retries.
      if (c.A0 == 0x00000000u) {
        c.S1 = c.S1 + 0x00000001u;
        goto L_801CC7BC;
      }
      c.S1 = c.S1 + 0x00000001u;
      c.V0 = 0x00000014u;
      f.WriteU16(c.A0 + 0x00000026u, (ushort)(c.V0));
      // The child's +0x28 gets the fixed address 0x801C8E9C.
      c.V0 = 0x801D0000u;
      c.V0 = c.V0 - 0x7164u;
      f.WriteU32(c.A0 + 0x00000028u, (uint)c.V0);
      c.V0 = c.FP & 0xFFu;
      f.WriteU16(c.A0 + 0x00000030u, (ushort)(c.V0));
      f.WriteU16(c.A0 + 0x00000002u, (ushort)(c.S2));
      c.T0 = f.ReadU16(c.SP + 0x10u);
      f.WriteU16(c.A0 + 0x00000006u, (ushort)(c.T0));
      c.V0 = f.ReadU8(c.S0);
      f.WriteU8(c.A0 + 0x00000094u, (byte)(c.V0));
      // The table byte plus the sixth argument indexes a halfword table at 0x80182A38; byte 2 with
      // argument 1 reads 0x80182A3E, and the value is stored in both +0x1A and +0x1C.
      c.V0 = f.ReadU8(c.S0);
      c.V0 = c.S7 + c.V0;
      c.V0 = c.V0 << 1;
      c.At = 0x80180000u;
      c.At = c.At + c.V0;
      c.V1 = f.ReadU16(c.At + 0x00002A38u);
      c.V0 = 0x00000003u;
      f.WriteU8(c.A0 + 0x00000019u, (byte)(c.V0));
      f.WriteU16(c.A0 + 0x0000001Au, (ushort)(c.V1));
      f.WriteU16(c.A0 + 0x0000001Cu, (ushort)(c.V1));
      // Each child's +0x24 is one more than the parent's.
      c.V0 = f.ReadU16(c.S3 + 0x00000024u);
      c.V0 = c.V0 + 0x00000001u;
      f.WriteU16(c.A0 + 0x00000024u, (ushort)(c.V0));
      L_801CC7BC:
      c.S0 = c.S0 + 0x00000001u;
      c.V0 = c.S4 & 0xFFu;
      // With count 3, S1 reaches 1, 2 and 3, so the body runs three times.
      c.V0 = (uint)((int)c.S1 < (int)c.V0 ? 1 : 0);
      if (c.V0 != 0x00000000u) {
        c.S2 = c.S2 + c.S6;
        goto L_801CC638;
      }
      c.S2 = c.S2 + c.S6;
      c.RA = f.ReadU32(c.SP + 0x44u);
      c.FP = f.ReadU32(c.SP + 0x40u);
      c.S7 = f.ReadU32(c.SP + 0x3Cu);
      c.S6 = f.ReadU32(c.SP + 0x38u);
      c.S5 = f.ReadU32(c.SP + 0x34u);
      c.S4 = f.ReadU32(c.SP + 0x30u);
      c.S3 = f.ReadU32(c.SP + 0x2Cu);
      c.S2 = f.ReadU32(c.SP + 0x28u);
      c.S1 = f.ReadU32(c.SP + 0x24u);
      c.S0 = f.ReadU32(c.SP + 0x20u);
      c.SP = c.SP + 0x48u;
      return;
    }
    // A count of zero leaves through here and restores the same saved registers as the loop exit.
    c.RA = f.ReadU32(c.SP + 0x44u);
    c.FP = f.ReadU32(c.SP + 0x40u);
    c.S7 = f.ReadU32(c.SP + 0x3Cu);
    c.S6 = f.ReadU32(c.SP + 0x38u);
    c.S5 = f.ReadU32(c.SP + 0x34u);
    c.S4 = f.ReadU32(c.SP + 0x30u);
    c.S3 = f.ReadU32(c.SP + 0x2Cu);
    c.S2 = f.ReadU32(c.SP + 0x28u);
    c.S1 = f.ReadU32(c.SP + 0x24u);
    c.S0 = f.ReadU32(c.SP + 0x20u);
    c.SP = c.SP + 0x48u;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void func_801CC6F8(CpuContext c, IMemory m)
  {
    var f = (PSMemory)m;
    c.SP -= 0x20u;
    f.WriteU32(c.SP + 0x10u, (uint)c.S0);
    c.S0 = (uint)c.A0;
    f.WriteU32(c.SP + 0x18u, (uint)c.RA);
    f.WriteU32(c.SP + 0x14u, (uint)c.S1);
    c.RA = 0x801CC710u;
    // A0 keeps this result for the range test below, since it is read before any Random_no3 call.
    Dispatcher.Call(c, m, 0x801C4F64u);
    c.V1 = 0x00000100u;
    f.WriteU16(c.S0 + 0x00000086u, (ushort)(c.V1));
    c.V1 = f.ReadU16(c.S0 + 0x00000030u);
    c.A0 = c.V0;
    // A nonzero +0x30 skips the random choice and goes straight to step 12.
    if (c.V1 == 0x00000000u) 
      goto L_801CC764;
    f.WriteU32(c.S0 + 0x00000008u, 0x00000000u);
    c.A0 = 0x0000000Cu;
    c.RA = 0x801CC730u;
    SetStep_no3(c, m);
    goto L_801CC874;
    L_801CC764:
    c.V0 = f.ReadU16(c.S0 + 0x00000014u);
    f.WriteU32(c.S0 + 0x00000008u, 0x00000000u);
    // S1 rules out step 9 and forces step 6. When +0x14 is nonzero, S1 is set for a signed +0x02
    // of at least 0x71; otherwise it is set for +0x02 below 0x90.
    if (c.V0 == 0x00000000u) {
      c.S1 = 0x00000000u;
      goto L_801CC7D8;
    }
    c.S1 = 0x00000000u;
    c.V0 = (uint)(short)f.ReadU16(c.S0 + 0x00000002u);
    c.V0 = (uint)((int)c.V0 < (int)0x00000071u ? 1 : 0);
    c.S1 = c.V0 ^ 0x00000001u;
    goto L_801CC7C0;
    L_801CC7D8:
    c.V0 = (uint)(short)f.ReadU16(c.S0 + 0x00000002u);
    c.V0 = (uint)((int)c.V0 < (int)0x00000090u ? 1 : 0);
    if (c.V0 == 0x00000000u) {
      c.V0 = c.A0 & 0xFFFFu;
      goto L_801CC7E4;
    }
    c.V0 = c.A0 & 0xFFFFu;
    c.S1 = 0x00000001u;
    L_801CC7C0:
    c.V0 = c.A0 & 0xFFFFu;
    L_801CC7E4:
    c.V0 = (uint)(c.V0 < 0x00000070u ? 1 : 0);
    if (c.V0 == 0x00000000u) goto L_801CC82C;
    c.RA = 0x801CC78Cu;
    Random_no3(c, m);
    c.V0 = c.V0 & 0x00000003u;
    if (c.V0 != 0x00000000u || c.S1 != 0x00000000u) 
      goto L_801CC860;
    c.A0 = 0x00000009u;
    c.RA = 0x801CC7A8u;
    SetStep_no3(c, m);
    goto L_801CC874;
    L_801CC82C:
    c.RA = 0x801CC7B8u;
    Random_no3(c, m);
    // For 0x70 or more the test is reversed: nonzero low bits with S1 clear give step 9, and a
    // second roll with zero low bits clears +0x86.
    c.V0 = c.V0 & 0x00000003u;
    if (c.V0 == 0x00000000u || c.S1 != 0x00000000u) goto L_801CC860;
    c.A0 = 0x00000009u;
    c.RA = 0x801CC7D4u;
    SetStep_no3(c, m);
    c.RA = 0x801CC7DCu;
    Random_no3(c, m);
    c.V0 = c.V0 & 0x00000003u;
    if (c.V0 != 0x00000000u) 
      goto L_801CC874;
    f.WriteU16(c.S0 + 0x00000086u, (ushort)(0x00000000u));
    goto L_801CC874;
    L_801CC860:
    c.A0 = 0x00000006u;
    c.RA = 0x801CC7F8u;
    SetStep_no3(c, m);
    c.A0 = 0x00000783u;
    c.RA = 0x801CC800u;
    PlaySfxPositional_no3(c, m);
    c.V0 = 0x00000020u;
    f.WriteU16(c.S0 + 0x00000080u, (ushort)(c.V0));
    L_801CC874:
    c.RA = f.ReadU32(c.SP + 0x18u);
    c.S1 = f.ReadU32(c.SP + 0x14u);
    c.S0 = f.ReadU32(c.SP + 0x10u);
    c.SP = c.SP + 0x20u;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void func_801CC820(CpuContext c, IMemory m)
  {
    var f = (PSMemory)m;
    c.SP -= 0x20u;
    f.WriteU32(c.SP + 0x14u, (uint)c.S1);
    c.S1 = (uint)c.A0;
    f.WriteU32(c.SP + 0x18u, (uint)c.RA);
    f.WriteU32(c.SP + 0x10u, (uint)c.S0);
    // +0x14 is held in S0 to compare with the value returned by 0x801C4FD4; on a match the step is
    // 5 if +0x30 is zero, otherwise 4.
    c.S0 = f.ReadU16(c.S1 + 0x00000014u);
    c.RA = 0x801CC840u;
    Dispatcher.Call(c, m, 0x801C4FD4u);
    if (c.S0 != c.V0) goto L_801CC834;
    c.V0 = f.ReadU16(c.S1 + 0x00000030u);
    if (c.V0 != 0x00000000u) goto L_801CC8B0;
    c.A0 = 0x00000005u;
    c.RA = 0x801CC860u;
    SetStep_no3(c, m);
    goto L_801CC8FC;
    L_801CC834:
    c.V0 = (uint)(short)f.ReadU16(c.S1 + 0x00000086u);
    // A zero countdown hands off to func_801CC6F8, which reloads it.
    if (c.V0 != 0x00000000u) goto L_801CC884;
    c.A0 = c.S1;
    c.RA = 0x801CC880u;
    func_801CC6F8(c, m);
    goto L_801CC8FC;
    L_801CC884:
    c.RA = 0x801CC890u;
    Dispatcher.Call(c, m, 0x801C4F64u);
    c.S0 = c.V0;
    c.V0 = c.S0 & 0xFFFFu;
    // Step 4 is taken only when the result is below 0x48 and +0x2C is not already 4; otherwise the
    // step is 3.
    c.V0 = (uint)(c.V0 < 0x00000048u ? 1 : 0);
    if (c.V0 == 0x00000000u) {
      c.V0 = 0x00000004u;
      goto L_801CC8C0;
    }
    c.V0 = 0x00000004u;
    c.V1 = f.ReadU16(c.S1 + 0x0000002Cu);
    if (c.V1 == c.V0) goto L_801CC8C0;
    L_801CC8B0:
    c.A0 = 0x00000004u;
    c.RA = 0x801CC8BCu;
    SetStep_no3(c, m);
    goto L_801CC8FC;
    L_801CC8C0:
    c.A0 = 0x00000003u;
    c.RA = 0x801CC8CCu;
    SetStep_no3(c, m);
    // On the step-3 path, +0x7C records whether the result was below 0x60 (1) or not (0), and
    // +0x80 and +0x82 are reset.
    c.V0 = c.S0 & 0xFFFFu;
    c.V0 = (uint)(c.V0 < 0x00000060u ? 1 : 0);
    if (c.V0 != 0x00000000u) {
      c.V0 = 0x00000001u;
      f.WriteU8(c.S1 + 0x0000007Cu, (byte)(c.V0));
      goto L_801CC900;
    }
    c.V0 = 0x00000001u;
    f.WriteU8(c.S1 + 0x0000007Cu, (byte)(0x00000000u));
    L_801CC900:
    c.V0 = 0x00000020u;
    f.WriteU16(c.S1 + 0x00000080u, (ushort)(0x00000000u));
    f.WriteU16(c.S1 + 0x00000082u, (ushort)(c.V0));
    L_801CC8FC:
    c.RA = f.ReadU32(c.SP + 0x18u);
    c.S1 = f.ReadU32(c.SP + 0x14u);
    c.S0 = f.ReadU32(c.SP + 0x10u);
    c.SP = c.SP + 0x20u;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void func_801CC90C(CpuContext c, IMemory m)
  {
    var f = (PSMemory)m;
    c.SP -= 0x20u;
    f.WriteU32(c.SP + 0x18u, (uint)c.S0);
    f.WriteU32(c.SP + 0x1Cu, (uint)c.RA);
    c.S0 = (uint)c.A0;
    c.RA = 0x801CC920u;
    Dispatcher.Call(c, m, 0x801C4F64u);
    c.V1 = (uint)(short)f.ReadU16(c.S0 + 0x00000086u);
    // A zero countdown is left unchanged.
    if (c.V1 == 0x00000000u) {
      c.A0 = c.V1;
      goto L_801CC9B0;
    }
    c.A0 = c.V1;
    c.V0 = c.V0 & 0xFFFFu;
    // A result below 0x60 drains 2 per call; otherwise the countdown drains by 1.
    c.V0 = (uint)(c.V0 < 0x00000060u ? 1 : 0);
    if (c.V0 != 0x00000000u) goto L_801CC9A8;
    c.V0 = c.A0 - 0x00000002u;
    goto L_801CC9AC;
    L_801CC9A8:
    c.V0 = c.A0 - 0x00000002u;
    f.WriteU16(c.S0 + 0x00000086u, (ushort)(c.V0));
    // Shifting into the sign bit catches underflow: 1 minus 2 gives a negative value, so 0 is
    // stored.
    c.V0 = c.V0 << 16;
    if ((int)c.V0 >= 0) goto L_801CC9B0;
    f.WriteU16(c.S0 + 0x00000086u, (ushort)(0x00000000u));
    goto L_801CC9B0;
    L_801CC9AC:
    c.V0 = c.A0 - 0x00000001u;
    f.WriteU16(c.S0 + 0x00000086u, (ushort)(c.V0));
    L_801CC9B0:
    c.RA = f.ReadU32(c.SP + 0x1Cu);
    c.S0 = f.ReadU32(c.SP + 0x18u);
    c.SP = c.SP + 0x20u;
  }
}
