/*
 * Runs one update of a state machine for the object whose address arrives in A0, and keeps that
 * address in S1 for the whole call. Two flag checks come first and may call func_801BAD48. Then
 * the halfword at +0x2C picks a state block and the halfword at +0x2E picks a sub-block inside it.
 * Most blocks drive RNO2_AnimateEntity with a data address, move the words at +0x8 and +0xC, count
 * down the halfword at +0x80, and spawn child objects through RNO2_AllocEntity and
 * RNO2_CreateEntityFromEntity. The path that calls DestroyEntity_rno2 and the Dispatcher.Call
 * exits leave early; all other paths end at loc_UpdateHitbox, which uses +0x56 to copy a four-byte
 * record into +0x10, +0x12, +0x46 and +0x47.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static unsafe partial class SoTN_rno2
{
    /// <summary>
    /// NoInlining stops the JIT from inlining this large method into its callers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C4F8C(CpuContext c, IMemory m)
    {
        // The cast requires the IMemory passed in to be a PSMemory; any other implementation
        // throws InvalidCastException here.
        PSMemory mem = (PSMemory)m;

        // Reserves 0x28 bytes on the emulated stack and saves RA and S0–S3 at offsets 0x10–0x20;
        // loc_Return reads them back and pops the frame.
        c.SP -= 0x28;
        mem.WriteU32(c.SP + 0x14, c.S1);
        // S1 keeps the object address for the rest of the method, while A0 is overwritten with
        // each call's argument.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x20, c.RA);
        mem.WriteU32(c.SP + 0x1C, c.S3);
        mem.WriteU32(c.SP + 0x18, c.S2);
        mem.WriteU32(c.SP + 0x10, c.S0);
        // Both conditions must hold: nonzero low two bits in the byte at +0x48 and an odd state
        // value at +0x2C. Example: +0x48 = 0x02 with +0x2C = 5 passes 0xC to func_801BAD48, while
        // +0x2C = 4 skips the call.
        c.V0 = mem.ReadU8(c.S1 + 0x48);
        c.V0 = c.V0 & 3;
        if (c.V0 != 0)
        {
          c.V0 = mem.ReadU16(c.S1 + 0x2C);
          c.V0 = c.V0 & 1;
          if (c.V0 != 0)
          {
            c.A0 = 0xC;
            c.RA = 0x801C4FD8;
            func_801BAD48(c, m);
          }
        }
        // Bit 0x100 of the word at +0x34, together with a state below 0xE, passes 0xE to
        // func_801BAD48. The state is read again here, so any change the first call made is seen;
        // +0x2C = 0xE or 0xFF makes no call.
        c.V0 = mem.ReadU32(c.S1 + 0x34);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0)
        {
          c.V0 = mem.ReadU16(c.S1 + 0x2C);
          c.V0 = (uint)(c.V0 < 0xE ? 1 : 0);
          if (c.V0 != 0)
          {
            c.A0 = 0xE;
            c.RA = 0x801C5008;
            func_801BAD48(c, m);
          }
        }
        // A chain of comparisons splits first at 6, then at 2 and 4 below it, and at 10, 7/8, 14,
        // 12 and 0xFF above it. States 0–8, 10, 12, 14 and 0xFF reach a label; 9, 11, 13 and any
        // other value go straight to loc_UpdateHitbox.
        c.V1 = mem.ReadU16(c.S1 + 0x2C);
        c.V0 = 6;
        if (c.V1 == c.V0)
        {
          c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
          goto loc_Step6;
        }
        c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
        if (c.V0 == 0)
        {
          c.A0 = 0x2;
          goto loc_StepAbove6;
        }
        // State 4 later compares its sub-state against this A0 = 2 instead of loading its own
        // constant.
        c.A0 = 0x2;
        if (c.V1 == c.A0)
        {
          c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
          goto loc_Step2;
        }
        c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
        if (c.V0 != 0)
        {
          if (c.V1 == 0)
          {
            c.V0 = 0x1;
            goto loc_Step0;
          }
          c.V0 = 0x1;
          if (c.V1 != c.V0)
          {
            goto loc_UpdateHitbox;
          }
          goto loc_Step1;
        }
        c.V0 = 0x4;
        if (c.V1 == c.V0)
        {
          c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
          goto loc_Step4;
        }
        c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
        if (c.V0 != 0)
        {
          goto loc_Step3;
        }
        goto loc_Step5;
        loc_StepAbove6:
        c.V0 = 0xA;
        if (c.V1 == c.V0)
        {
          c.V0 = (uint)((int)c.V1 < 11 ? 1 : 0);
          goto loc_Step10;
        }
        c.V0 = (uint)((int)c.V1 < 11 ? 1 : 0);
        if (c.V0 == 0)
        {
          c.V0 = 0x7;
          goto loc_StepAbove10;
        }
        c.V0 = 0x7;
        if (c.V1 == c.V0)
        {
          c.V0 = 0x8;
          goto loc_Step7;
        }
        c.V0 = 0x8;
        if (c.V1 == c.V0)
        {
          // loc_Step8 compares its sub-state against V0, so it depends on this V0 = 1.
          c.V0 = 0x1;
          goto loc_Step8;
        }
        c.V0 = 0x1;
        goto loc_UpdateHitbox;
        loc_StepAbove10:
        c.V0 = 0xE;
        if (c.V1 == c.V0)
        {
          c.V0 = (uint)((int)c.V1 < 15 ? 1 : 0);
          goto loc_Step14;
        }
        c.V0 = (uint)((int)c.V1 < 15 ? 1 : 0);
        if (c.V0 == 0)
        {
          c.V0 = 0xC;
          goto loc_StepAbove14;
        }
        c.V0 = 0xC;
        if (c.V1 != c.V0)
        {
          goto loc_UpdateHitbox;
        }
        goto loc_Step12;
        loc_StepAbove14:
        c.V0 = 0xFF;
        if (c.V1 != c.V0)
        {
          goto loc_UpdateHitbox;
        }
        goto loc_Debug;
        // State 0 calls RNO2_InitializeEntity with data address 0x8018091C and sets +0x56 to 1. It
        // then falls through into state 1, so the first update also runs the state-1 check.
        loc_Step0:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x91C;
        c.RA = 0x801C50D8;
        RNO2_InitializeEntity(c, m);
        c.V0 = 0x1;
        mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
        // Bit 0 of RNO2_UnkCollisionFunc3's result, called with 0x80181C94, passes 2 to
        // func_801BAD48. State 7 sub 2 and state 14 sub 1 call it with the same data address.
        loc_Step1:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1C94;
        c.RA = 0x801C50F0;
        RNO2_UnkCollisionFunc3(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
          goto loc_UpdateHitbox;
        }
        c.A0 = 0x2;
        c.RA = 0x801C5104;
        func_801BAD48(c, m);
        goto loc_UpdateHitbox;
        // Sub 0 animates with 0x80181CAC and calls func_801BAD68 with 1 once
        // RNO2_GetDistanceToPlayerX returns a signed value below 0x50; 0x4F or any negative value
        // triggers, and 0x50 or more waits. Sub 1 animates with 0x80181CB4 and passes 5 to
        // func_801BAD48 when the animation call returns 0.
        loc_Step2:
        c.V1 = mem.ReadU16(c.S1 + 0x2E);
        if (c.V1 == 0)
        {
          c.V0 = 0x1;
        }
        else
        {
          c.V0 = 0x1;
          if (c.V1 != c.V0)
          {
            goto loc_UpdateHitbox;
          }
          goto loc_Step2Sub1;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1CAC;
        c.A1 = c.S1;
        c.RA = 0x801C513C;
        RNO2_AnimateEntity(c, m);
        c.RA = 0x801C5144;
        RNO2_GetDistanceToPlayerX(c, m);
        c.V0 = (uint)((int)c.V0 < 0x50 ? 1 : 0);
        if (c.V0 != 0)
        {
          goto loc_SetSubStep1;
        }
        goto loc_UpdateHitbox;
        loc_Step2Sub1:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1CB4;
        goto loc_AnimateThenStep5;
        // State 5 sub 0: when RNO2_AnimateEntity with 0x80181CCC returns 0, +0x8 is zeroed, +0xC
        // is set to 0xFFFC0000 (−0x40000) and func_801BAD68 gets 1. A nonzero return leaves
        // everything for a later update.
        loc_Step5:
        c.V1 = mem.ReadU16(c.S1 + 0x2E);
        if (c.V1 == 0)
        {
          c.V0 = 0x1;
        }
        else
        {
          c.V0 = 0x1;
          if (c.V1 != c.V0)
          {
            goto loc_UpdateHitbox;
          }
          goto loc_Step5Sub1;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1CCC;
        c.A1 = c.S1;
        c.RA = 0x801C5198;
        RNO2_AnimateEntity(c, m);
        if (c.V0 != 0)
        {
          c.A0 = 0x1;
          goto loc_UpdateHitbox;
        }
        c.A0 = 0x1;
        c.V0 = 0xFFFC0000;
        mem.WriteU32(c.S1 + 0x8, 0);
        mem.WriteU32(c.S1 + 0xC, c.V0);
        c.RA = 0x801C51B0;
        func_801BAD68(c, m);
        goto loc_UpdateHitbox;
        // Sub 1 calls func_801BA4BC, then adds 0x2000 to +0xC on each update, so −0x40000 reaches
        // 0 after 32 updates. When the animation ends it passes 3 to func_801BAD48 and, if byte
        // +0x86 is nonzero, then 0xA. State 8 sub 1 sets +0x86 and state 10 sub 0 clears it.
        loc_Step5Sub1:
        c.RA = 0x801C51C0;
        func_801BA4BC(c, m);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1CD8;
        c.V0 = mem.ReadU32(c.S1 + 0xC);
        c.A1 = c.S1;
        c.V0 = c.V0 + 0x2000;
        mem.WriteU32(c.S1 + 0xC, c.V0);
        c.RA = 0x801C51DC;
        RNO2_AnimateEntity(c, m);
        if (c.V0 != 0)
        {
          goto loc_UpdateHitbox;
        }
        c.A0 = 0x3;
        c.RA = 0x801C51EC;
        func_801BAD48(c, m);
        c.V0 = mem.ReadU8(c.S1 + 0x86);
        if (c.V0 == 0)
        {
          goto loc_UpdateHitbox;
        }
        c.A0 = 0xA;
        c.RA = 0x801C5204;
        func_801BAD48(c, m);
        goto loc_UpdateHitbox;
        // The setup here runs only on sub-state 0: countdown +0x80 becomes 0x80, +0xC is cleared
        // and the sub-state moves to 1, so later updates skip it. After that, every update
        // animates with 0x80181CE0.
        loc_Step3:
        c.V0 = mem.ReadU16(c.S1 + 0x2E);
        if (c.V0 != 0)
        {
          c.V0 = 0x80;
        }
        else
        {
          c.V0 = 0x80;
          c.V1 = mem.ReadU16(c.S1 + 0x2E);
          mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
          mem.WriteU32(c.S1 + 0xC, 0);
          c.V1 = c.V1 + 0x1;
          mem.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1CE0;
        c.A1 = c.S1;
        c.RA = 0x801C5240;
        RNO2_AnimateEntity(c, m);
        c.RA = 0x801C5248;
        // Bit 0 of RNO2_GetSideToPlayer picks the direction: when set, 0x400 is subtracted from
        // +0x8; when clear, 0x400 is added. V1 gets the limit (0xFFFF4000, i.e. −0xC000, or
        // 0xC000) and V0 the overshoot test, and loc_Step3ClampX uses both.
        RNO2_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
          c.V1 = 0xFFFF0000;
        }
        else
        {
          c.V1 = 0xFFFF0000;
          c.V0 = mem.ReadU32(c.S1 + 0x8);
          c.V1 = c.V1 | 0x4000;
          c.V0 = c.V0 - 0x400;
          mem.WriteU32(c.S1 + 0x8, c.V0);
          c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
          goto loc_Step3ClampX;
        }
        c.V0 = mem.ReadU32(c.S1 + 0x8);
        c.V1 = 0xC000;
        c.V0 = c.V0 + 0x400;
        mem.WriteU32(c.S1 + 0x8, c.V0);
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        // Clamps +0x8 to ±0xC000. Example: 0xBE00 with the bit clear becomes 0xC200 and is
        // replaced by 0xC000; −0xBF00 with the bit set becomes −0xC300 and is replaced by −0xC000.
        loc_Step3ClampX:
        if (c.V0 != 0)
        {
          mem.WriteU32(c.S1 + 0x8, c.V1);
        }
        // The sound with 0x722 plays only on updates where the word at +0x50 equals exactly 1.
        c.V1 = mem.ReadU32(c.S1 + 0x50);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
          c.A0 = 0x722;
          c.RA = 0x801C52A4;
          RNO2_PlaySfxPositional(c, m);
        }
        // Countdown pattern used throughout: the decrement is stored as a halfword, and the shift
        // by 16 tests only those 16 bits. From 0x80 the branch below runs on the 128th update; a
        // counter already at 0 wraps to 0xFFFF and needs 65536 updates.
        c.V0 = mem.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 - 0x1;
        mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
          goto loc_UpdateHitbox;
        }
        // When the countdown ends, byte +0x84 picks the argument: 0 passes 4, nonzero passes 6.
        // The XOR with 1 that follows makes successive countdowns alternate 4, 6, 4… while the
        // byte holds 0 or 1.
        c.V0 = mem.ReadU8(c.S1 + 0x84);
        if (c.V0 == 0)
        {
          c.A0 = 0x4;
        }
        else
        {
          c.A0 = 0x4;
          c.A0 = 0x6;
        }
        c.RA = 0x801C52DC;
        func_801BAD48(c, m);
        c.V0 = mem.ReadU8(c.S1 + 0x84);
        c.V0 = c.V0 ^ 0x1;
        mem.WriteU8(c.S1 + 0x84, (byte)c.V0);
        goto loc_UpdateHitbox;
        loc_Step4:
        c.V1 = mem.ReadU16(c.S1 + 0x2E);
        c.V0 = 0x1;
        if (c.V1 == c.V0)
        {
          c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
          goto loc_Step4Sub1;
        }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0)
        {
          if (c.V1 != c.A0)
          {
            goto loc_UpdateHitbox;
          }
          goto loc_Step4Sub2;
        }
        if (c.V1 != 0)
        {
          goto loc_UpdateHitbox;
        }
        // Sub 0: once the animation with 0x80181D04 finishes, +0x80 is set to 0x30 and
        // func_801BAD68 gets 1.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1D04;
        c.A1 = c.S1;
        c.RA = 0x801C5338;
        RNO2_AnimateEntity(c, m);
        if (c.V0 != 0)
        {
          c.V0 = 0x30;
          goto loc_UpdateHitbox;
        }
        c.V0 = 0x30;
        mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        goto loc_SetSubStep1;
        // Sub 1: when the low three bits of the word at 0x8003C998 are zero, a sound with 0x620
        // plays and a burst of children is attempted. S2 counts attempts, not successes, so
        // exactly 8 allocations are tried even when RNO2_AllocEntity returns 0.
        loc_Step4Sub1:
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3668);
        c.V0 = c.V0 & 7;
        if (c.V0 == 0)
        {
          c.A0 = 0x620;
          c.RA = 0x801C5368;
          RNO2_PlaySfxPositional(c, m);
          c.S2 = 0;
          // A0 = S3 = 0x8007A958 and A1 = 0x8007C0D8 are the two RNO2_AllocEntity arguments. S3 is
          // kept in a saved register so each pass can reload A0, because the calls overwrite it.
          c.S3 = 0x80080000;
          c.S3 = c.S3 - 0x56A8;
          c.A0 = c.S3;
          while (true)
          {
            Interrupts.Poll(c, m);
            c.A1 = c.S3 + 0x1780;
            c.RA = 0x801C5380;
            RNO2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
              c.S2 = c.S2 + 0x1;
            }
            else
            {
              c.S2 = c.S2 + 0x1;
              c.A0 = 0x30;
              c.A1 = c.S1;
              c.A2 = c.S0;
              c.RA = 0x801C539C;
              // Each created child gets 0x30 as the first argument, along with parent S1 and child
              // S0, and then has 0x1C subtracted from its halfword at +0x6.
              RNO2_CreateEntityFromEntity(c, m);
              c.V0 = mem.ReadU16(c.S0 + 0x6);
              c.V0 = c.V0 - 0x1C;
              mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            }
            c.V0 = (uint)((int)c.S2 < 0x8 ? 1 : 0);
            if (c.V0 == 0)
            {
              break;
            }
            c.A0 = c.S3;
          }
          c.A0 = c.S3;
        }
        // This countdown starts at 0x30 from sub 0, so sub 1 lasts 48 updates before the sub-state
        // becomes 2.
        c.V0 = mem.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 - 0x1;
        mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
          goto loc_UpdateHitbox;
        }
        goto loc_NextSubStep;
        // Sub 2: when the animation ends, 7 is passed to func_801BAD48 and 2 is stored at +0x2E.
        // The store comes after the call, so +0x2E is 2 on return.
        loc_Step4Sub2:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1D10;
        c.A1 = c.S1;
        c.RA = 0x801C53EC;
        RNO2_AnimateEntity(c, m);
        if (c.V0 != 0)
        {
          goto loc_UpdateHitbox;
        }
        c.A0 = 0x7;
        c.RA = 0x801C53FC;
        func_801BAD48(c, m);
        c.V0 = 0x2;
        mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        goto loc_UpdateHitbox;
        // State 7 sub 0 clears +0x8 and +0xC, moves to sub 1 and falls through into it in the same
        // update.
        loc_Step7:
        c.V1 = mem.ReadU16(c.S1 + 0x2E);
        c.V0 = 0x1;
        if (c.V1 == c.V0)
        {
          c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
          goto loc_Step7Sub1;
        }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0)
        {
          c.V0 = 0x2;
          if (c.V1 == c.V0)
          {
            c.V0 = 0x3;
            goto loc_Step7Sub2;
          }
          c.V0 = 0x3;
          if (c.V1 != c.V0)
          {
            goto loc_UpdateHitbox;
          }
          goto loc_Step7Sub3;
        }
        if (c.V1 != 0)
        {
          goto loc_UpdateHitbox;
        }
        c.V0 = mem.ReadU16(c.S1 + 0x2E);
        mem.WriteU32(c.S1 + 0x8, 0);
        mem.WriteU32(c.S1 + 0xC, 0);
        c.V0 = c.V0 + 0x1;
        mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        loc_Step7Sub1:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1CF0;
        c.A1 = c.S1;
        c.RA = 0x801C5470;
        RNO2_AnimateEntity(c, m);
        if (c.V0 != 0)
        {
          goto loc_UpdateHitbox;
        }
        c.A0 = 0x2;
        c.RA = 0x801C5480;
        func_801BAD68(c, m);
        goto loc_UpdateHitbox;
        // Sub 2 advances the sub-state when bit 0 of RNO2_UnkCollisionFunc3 is set. Otherwise it
        // subtracts 0x1800 from +0xC, e.g. 0 becomes 0xFFFFE800 after one update.
        loc_Step7Sub2:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1C94;
        c.RA = 0x801C5498;
        RNO2_UnkCollisionFunc3(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
        {
          goto loc_NextSubStep;
        }
        c.V0 = mem.ReadU32(c.S1 + 0xC);
        c.V0 = c.V0 - 0x1800;
        mem.WriteU32(c.S1 + 0xC, c.V0);
        goto loc_UpdateHitbox;
        // When the animation ends, func_801BAD48 is called twice, first with 5 and then with 8.
        loc_Step7Sub3:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1CF8;
        c.A1 = c.S1;
        c.RA = 0x801C54C8;
        RNO2_AnimateEntity(c, m);
        if (c.V0 != 0)
        {
          goto loc_UpdateHitbox;
        }
        c.A0 = 0x5;
        c.RA = 0x801C54D8;
        func_801BAD48(c, m);
        c.A0 = 0x8;
        c.RA = 0x801C54E0;
        func_801BAD48(c, m);
        goto loc_UpdateHitbox;
        // Sub-states 0–5 index four-byte entries at 0x801B1E84 (sub-state × 4); e.g. sub-state 3
        // reads 0x801B1E90. Sub-state 6 or higher goes to loc_UpdateHitbox.
        loc_Step6:
        c.V1 = mem.ReadU16(c.S1 + 0x2E);
        c.V0 = (uint)(c.V1 < 0x6 ? 1 : 0);
        if (c.V0 == 0)
        {
          c.V0 = c.V1 << 2;
          goto loc_UpdateHitbox;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801B0000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 0x1E84);
        // The switch maps the address read from the table to its label, and the case list also
        // holds the state-14 labels. An unlisted address is called through Dispatcher.Call, and
        // the method returns right after it.
        switch (c.V0)
        {
          case 0x801C5514: goto loc_Step6Sub0;
          case 0x801C5524: goto loc_Step6Sub1;
          case 0x801C5598: goto loc_Step6Sub2;
          case 0x801C5620: goto loc_Step6Sub3;
          case 0x801C5648: goto loc_Step6Sub4;
          case 0x801C56AC: goto loc_Step6Sub5;
          case 0x801C5B34: goto loc_Step14Sub0;
          case 0x801C5BC0: goto loc_Step14Sub1;
          case 0x801C5C08: goto loc_Step14Sub2;
          case 0x801C5C5C: goto loc_Step14Sub3;
          case 0x801C5D2C: goto loc_Step14Sub4;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        // Sub 0 clears byte +0x85 and shares loc_AnimateThenSubStep1 with state 8 sub 0, using
        // data address 0x80181D18.
        loc_Step6Sub0:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1D18;
        mem.WriteU8(c.S1 + 0x85, (byte)0);
        goto loc_AnimateThenSubStep1;
        // Sub 1 tries four children with argument 0x31, using the same AllocEntity arguments as
        // state 4. Each child gets its attempt index 0–3 at +0x30, the parent at +0x9C, and the
        // parent's +0x24 plus 1 at +0x24. Then sound 0x724 plays, the countdown is set to 0x80 and
        // sub 2 runs in the same update.
        loc_Step6Sub1:
        c.S2 = 0;
        c.S3 = 0x80080000;
        c.S3 = c.S3 - 0x56A8;
        c.A0 = c.S3;
        while (true)
        {
          Interrupts.Poll(c, m);
          c.A1 = c.S3 + 0x1780;
          c.RA = 0x801C553C;
          RNO2_AllocEntity(c, m);
          c.S0 = c.V0;
          if (c.S0 == 0)
          {
            c.A0 = 0x31;
          }
          else
          {
            c.A0 = 0x31;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801C5554;
            RNO2_CreateEntityFromEntity(c, m);
            mem.WriteU16(c.S0 + 0x30, (ushort)c.S2);
            mem.WriteU32(c.S0 + 0x9C, c.S1);
            c.V0 = mem.ReadU16(c.S1 + 0x24);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
          }
          c.S2 = c.S2 + 0x1;
          c.V0 = (uint)((int)c.S2 < 0x4 ? 1 : 0);
          if (c.V0 == 0)
          {
            break;
          }
          c.A0 = c.S3;
        }
        c.A0 = c.S3;
        c.A0 = 0x724;
        c.RA = 0x801C5584;
        RNO2_PlaySfxPositional(c, m);
        c.V0 = mem.ReadU16(c.S1 + 0x2E);
        c.V1 = 0x80;
        mem.WriteU16(c.S1 + 0x80, (ushort)c.V1);
        c.V0 = c.V0 + 0x1;
        mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        // Sub 2 plays 0x6DE when the countdown's low three bits are zero; from 0x80 that is 0x80,
        // 0x78, … 0x08, sixteen times. At zero it plays 0x635, sets +0x85 to 1, byte +0x19 to 3,
        // +0x1A and +0x1C to 0x100, +0xC to 0xFFFA0000 and +0x8 to 0, and passes 3 to
        // func_801BAD68.
        loc_Step6Sub2:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1D20;
        c.A1 = c.S1;
        c.RA = 0x801C55A8;
        RNO2_AnimateEntity(c, m);
        c.V0 = mem.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 & 7;
        if (c.V0 == 0)
        {
          c.A0 = 0x6DE;
          c.RA = 0x801C55C4;
          RNO2_PlaySfxPositional(c, m);
        }
        c.V0 = mem.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 - 0x1;
        mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
          goto loc_UpdateHitbox;
        }
        c.A0 = 0x635;
        c.RA = 0x801C55E8;
        RNO2_PlaySfxPositional(c, m);
        c.A0 = 0x3;
        c.V0 = 0x1;
        mem.WriteU8(c.S1 + 0x85, (byte)c.V0);
        c.V0 = 0x3;
        mem.WriteU8(c.S1 + 0x19, (byte)c.V0);
        c.V0 = 0x100;
        mem.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
        mem.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
        c.V0 = 0xFFFA0000;
        mem.WriteU32(c.S1 + 0xC, c.V0);
        mem.WriteU32(c.S1 + 0x8, 0);
        c.RA = 0x801C5618;
        func_801BAD68(c, m);
        goto loc_UpdateHitbox;
        // Sub 3 advances to sub 4 when the animation with 0x80181D28 ends, and falls into the
        // sub-4 code either way.
        loc_Step6Sub3:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1D28;
        c.A1 = c.S1;
        c.RA = 0x801C5630;
        RNO2_AnimateEntity(c, m);
        if (c.V0 == 0)
        {
          c.V0 = mem.ReadU16(c.S1 + 0x2E);
          c.V0 = c.V0 + 0x1;
          mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        }
        // Sub 3 and sub 4 both call func_801BA4BC, then reduce +0xC by one eighth of itself.
        // Adding 7 to a negative value before the shift rounds toward zero: −0x60000 loses −0xC000
        // and becomes −0x54000, and −5 loses 0 rather than −1.
        loc_Step6Sub4:
        c.RA = 0x801C5650;
        func_801BA4BC(c, m);
        c.A0 = mem.ReadU32(c.S1 + 0xC);
        if ((int)c.A0 >= 0)
        {
          c.V0 = c.A0;
        }
        else
        {
          c.V0 = c.A0;
          c.V0 = c.A0 + 0x7;
        }
        c.V0 = (uint)((int)c.V0 >> 3);
        // While the signed +0x1A is 0xE1 or more, +0x1C minus 4 is written to both +0x1C and
        // +0x1A; from 0x100 this takes eight updates to reach 0xE0. Only below 0xE1, and only in
        // sub 4, does the sub-state move to 5.
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x1A);
        c.V0 = c.A0 - c.V0;
        c.V1 = (uint)((int)c.V1 < 0xE1 ? 1 : 0);
        if (c.V1 != 0)
        {
          mem.WriteU32(c.S1 + 0xC, c.V0);
        }
        else
        {
          mem.WriteU32(c.S1 + 0xC, c.V0);
          c.V0 = mem.ReadU16(c.S1 + 0x1C);
          c.V0 = c.V0 - 0x4;
          mem.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
          mem.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
          goto loc_UpdateHitbox;
        }
        c.V1 = mem.ReadU16(c.S1 + 0x2E);
        c.V0 = 0x4;
        if (c.V1 != c.V0)
        {
          goto loc_UpdateHitbox;
        }
        goto loc_NextSubStep;
        // Sub 5 adds 8 to +0x1C, copies it to +0x1A and compares the sign-extended result with
        // 0x100. From 0xE0, the values 0xE8, 0xF0, 0xF8 and 0x100 continue; 0x108 on the fifth
        // update clears byte +0x19 and passes 7 to func_801BAD48.
        loc_Step6Sub5:
        c.V0 = mem.ReadU16(c.S1 + 0x1C);
        c.V0 = c.V0 + 0x8;
        c.V1 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 0x101 ? 1 : 0);
        mem.WriteU16(c.S1 + 0x1C, (ushort)c.V1);
        if (c.V0 != 0)
        {
          mem.WriteU16(c.S1 + 0x1A, (ushort)c.V1);
          goto loc_UpdateHitbox;
        }
        mem.WriteU16(c.S1 + 0x1A, (ushort)c.V1);
        mem.WriteU8(c.S1 + 0x19, (byte)0);
        goto loc_SetStep7;
        loc_Step8:
        c.V1 = mem.ReadU16(c.S1 + 0x2E);
        if (c.V1 == c.V0)
        {
          c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
          goto loc_Step8Sub1;
        }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0)
        {
          c.V0 = 0x2;
          if (c.V1 == c.V0)
          {
            c.V0 = 0x3;
            goto loc_Step8Sub2;
          }
          c.V0 = 0x3;
          if (c.V1 != c.V0)
          {
            goto loc_UpdateHitbox;
          }
          goto loc_Step8Sub3;
        }
        if (c.V1 != 0)
        {
          goto loc_UpdateHitbox;
        }
        // Sub 0 of state 8 animates with 0x80181D64 through the shared tail below.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1D64;
        // Shared tail: when RNO2_AnimateEntity returns zero, control falls into loc_SetSubStep1,
        // which passes 1 to func_801BAD68. State 6 sub 0 and state 8 sub 0 set A0 before entering
        // here; states 2 and 4 jump straight to loc_SetSubStep1.
        loc_AnimateThenSubStep1:
        c.A1 = c.S1;
        c.RA = 0x801C5730;
        RNO2_AnimateEntity(c, m);
        if (c.V0 != 0)
        {
          goto loc_UpdateHitbox;
        }
        loc_SetSubStep1:
        c.A0 = 0x1;
        c.RA = 0x801C5740;
        func_801BAD68(c, m);
        goto loc_UpdateHitbox;
        // Sub 1 sets the countdown to 0x80, sets byte +0x86 to 1 for state 5 sub 1 to read, and
        // falls into sub 2.
        loc_Step8Sub1:
        c.V0 = 0x80;
        mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x2E);
        c.V1 = 0x1;
        mem.WriteU8(c.S1 + 0x86, (byte)c.V1);
        c.V0 = c.V0 + 0x1;
        mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        // When the countdown's low two bits are zero, one child with argument 0x32 is tried using
        // 0x8007D858 and 0x8007EFD8, and gets the parent at +0x9C and 1 at +0x30.
        loc_Step8Sub2:
        c.V0 = mem.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 & 3;
        if (c.V0 == 0)
        {
          c.A0 = 0x80080000;
          c.A0 = c.A0 - 0x27A8;
          c.A1 = c.A0 + 0x1780;
          c.RA = 0x801C5788;
          RNO2_AllocEntity(c, m);
          c.S0 = c.V0;
          if (c.S0 == 0)
          {
            c.A0 = 0x32;
          }
          else
          {
            c.A0 = 0x32;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801C57A0;
            RNO2_CreateEntityFromEntity(c, m);
            c.V0 = 0x1;
            mem.WriteU32(c.S0 + 0x9C, c.S1);
            mem.WriteU16(c.S0 + 0x30, (ushort)c.V0);
          }
        }
        // When the low three bits are zero, the word at 0x8003C7DC is loaded fresh and run through
        // Dispatcher.Call with 0x68C in A0, so whatever address it holds then is the one called.
        c.V0 = mem.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 & 7;
        if (c.V0 == 0)
        {
          c.V0 = 0x80040000;
          c.V0 = mem.ReadU32(c.V0 - 0x3824);
          c.A0 = 0x68C;
          c.RA = 0x801C57D4;
          Dispatcher.Call(c, m, c.V0);
        }
        // At the end of the countdown it is reset to 0x40 and loc_IncrementSubStep adds 1 to the
        // +0x2E value already in V0 from the read just above.
        c.V0 = mem.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 - 0x1;
        mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
          c.V1 = 0x40;
          goto loc_UpdateHitbox;
        }
        c.V1 = 0x40;
        c.V0 = mem.ReadU16(c.S1 + 0x2E);
        mem.WriteU16(c.S1 + 0x80, (ushort)c.V1);
        goto loc_IncrementSubStep;
        // Sub 3 animates with 0x80181D70 and shares with state 2 sub 1 the tail that passes 5 to
        // func_801BAD48.
        loc_Step8Sub3:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1D70;
        loc_AnimateThenStep5:
        c.A1 = c.S1;
        c.RA = 0x801C580C;
        RNO2_AnimateEntity(c, m);
        if (c.V0 != 0)
        {
          goto loc_UpdateHitbox;
        }
        c.A0 = 0x5;
        c.RA = 0x801C581C;
        func_801BAD48(c, m);
        goto loc_UpdateHitbox;
        // State 10 sub 0 clears +0x86, stores the inverted bit 0 of RNO2_GetSideToPlayer at +0x14
        // and falls into sub 1.
        loc_Step10:
        c.V1 = mem.ReadU16(c.S1 + 0x2E);
        c.V0 = 0x1;
        if (c.V1 == c.V0)
        {
          c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
          goto loc_Step10Sub1;
        }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0)
        {
          c.V0 = 0x2;
          if (c.V1 == c.V0)
          {
            c.V0 = 0x3;
            goto loc_Step10Sub2;
          }
          c.V0 = 0x3;
          if (c.V1 != c.V0)
          {
            goto loc_UpdateHitbox;
          }
          goto loc_Step10Sub3;
        }
        if (c.V1 != 0)
        {
          goto loc_UpdateHitbox;
        }
        mem.WriteU8(c.S1 + 0x86, (byte)0);
        c.RA = 0x801C5870;
        RNO2_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1;
        c.V1 = mem.ReadU16(c.S1 + 0x2E);
        c.V0 = c.V0 ^ 0x1;
        mem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
        c.V1 = c.V1 + 0x1;
        mem.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
        // When the animation with 0x80181D78 finishes, the countdown is set to 0x60. +0x8 becomes
        // 0xFFFE0000 (−0x20000) if +0x14 is nonzero, or 0x20000 if it is zero, and +0xC becomes
        // −0x20000. The sub-state then advances using the V0 loaded at the label below.
        loc_Step10Sub1:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1D78;
        c.A1 = c.S1;
        c.RA = 0x801C5898;
        RNO2_AnimateEntity(c, m);
        if (c.V0 != 0)
        {
          c.V0 = 0x60;
          goto loc_UpdateHitbox;
        }
        c.V0 = 0x60;
        c.V1 = mem.ReadU16(c.S1 + 0x14);
        if (c.V1 == 0)
        {
          mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        }
        else
        {
          mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
          c.V0 = 0xFFFE0000;
          goto loc_Step10SetVelocity;
        }
        c.V0 = 0x20000;
        loc_Step10SetVelocity:
        mem.WriteU32(c.S1 + 0x8, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x2E);
        c.V1 = 0xFFFE0000;
        mem.WriteU32(c.S1 + 0xC, c.V1);
        goto loc_IncrementSubStep;
        // Sub 2 calls func_801BA4BC and reduces +0x8 and +0xC by one eighth (rounded toward zero)
        // only while the signed countdown is at least 0x49, i.e. for the first 24 of its 96
        // updates. Example: 0x20000 becomes 0x1C000.
        loc_Step10Sub2:
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x80);
        c.V0 = (uint)((int)c.V0 < 0x49 ? 1 : 0);
        if (c.V0 == 0)
        {
          c.RA = 0x801C58EC;
          func_801BA4BC(c, m);
          c.V1 = mem.ReadU32(c.S1 + 0x8);
          if ((int)c.V1 >= 0)
          {
            c.V0 = c.V1;
          }
          else
          {
            c.V0 = c.V1;
            c.V0 = c.V1 + 0x7;
          }
          c.V0 = (uint)((int)c.V0 >> 3);
          c.A0 = mem.ReadU32(c.S1 + 0xC);
          c.V0 = c.V1 - c.V0;
          mem.WriteU32(c.S1 + 0x8, c.V0);
          if ((int)c.A0 >= 0)
          {
            c.V0 = c.A0;
          }
          else
          {
            c.V0 = c.A0;
            c.V0 = c.A0 + 0x7;
          }
          c.V0 = (uint)((int)c.V0 >> 3);
          c.V0 = c.A0 - c.V0;
          mem.WriteU32(c.S1 + 0xC, c.V0);
        }
        // On countdown values with low three bits zero, it calls the function at word 0x8003C7DC
        // with 0x68C and tries one child with 0x32. The child gets the parent at +0x9C and the
        // parent's +0x14 at its own +0x14. When the countdown ends, func_801BAD68 gets 3.
        c.V0 = mem.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 & 7;
        if (c.V0 == 0)
        {
          c.V0 = 0x80040000;
          c.V0 = mem.ReadU32(c.V0 - 0x3824);
          c.A0 = 0x68C;
          c.RA = 0x801C5950;
          Dispatcher.Call(c, m, c.V0);
          c.A0 = 0x80080000;
          c.A0 = c.A0 - 0x56A8;
          c.A1 = c.A0 + 0x1780;
          c.RA = 0x801C5960;
          RNO2_AllocEntity(c, m);
          c.S0 = c.V0;
          if (c.S0 == 0)
          {
            c.A0 = 0x32;
          }
          else
          {
            c.A0 = 0x32;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801C5978;
            RNO2_CreateEntityFromEntity(c, m);
            c.V0 = mem.ReadU16(c.S1 + 0x14);
            mem.WriteU32(c.S0 + 0x9C, c.S1);
            mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
          }
        }
        c.V0 = mem.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 - 0x1;
        mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
          goto loc_UpdateHitbox;
        }
        c.A0 = 0x3;
        c.RA = 0x801C59A8;
        func_801BAD68(c, m);
        goto loc_UpdateHitbox;
        // Sub 3 passes 3 to func_801BAD48 once the animation with 0x80181D84 finishes.
        loc_Step10Sub3:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1D84;
        c.A1 = c.S1;
        c.RA = 0x801C59C0;
        RNO2_AnimateEntity(c, m);
        if (c.V0 != 0)
        {
          goto loc_UpdateHitbox;
        }
        c.A0 = 0x3;
        c.RA = 0x801C59D0;
        func_801BAD48(c, m);
        goto loc_UpdateHitbox;
        // One-time setup while the sub-state is 0: the inverted side bit goes to +0x14; +0x8 is
        // set to −0x40000 when that bit is nonzero or 0x40000 when zero; +0xC is set to −0x20000.
        // Then eight children with 0x33 are tried.
        loc_Step12:
        c.V0 = mem.ReadU16(c.S1 + 0x2E);
        if (c.V0 == 0)
        {
          c.RA = 0x801C59F0;
          RNO2_GetSideToPlayer(c, m);
          c.V0 = c.V0 & 1;
          c.V0 = c.V0 ^ 0x1;
          mem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
          c.V0 = mem.ReadU16(c.S1 + 0x14);
          if (c.V0 != 0)
          {
            c.V0 = 0xFFFC0000;
          }
          else
          {
            c.V0 = 0xFFFC0000;
            c.V0 = 0x40000;
          }
          mem.WriteU32(c.S1 + 0x8, c.V0);
          c.V0 = 0xFFFE0000;
          mem.WriteU32(c.S1 + 0xC, c.V0);
          c.S2 = 0;
          c.S3 = 0x80080000;
          c.S3 = c.S3 - 0x27A8;
          c.A0 = c.S3;
          while (true)
          {
            Interrupts.Poll(c, m);
            c.A1 = c.S3 + 0x1780;
            c.RA = 0x801C5A34;
            RNO2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
              c.A0 = 0x33;
            }
            else
            {
              c.A0 = 0x33;
              c.A1 = c.S1;
              c.A2 = c.S0;
              c.RA = 0x801C5A4C;
              RNO2_CreateEntityFromEntity(c, m);
              // Bit 0 of Random_rno2 decides whether the child's +0x24 is the parent's +0x24 plus
              // 1 or minus 1.
              c.RA = 0x801C5A54;
              Random_rno2(c, m);
              c.V0 = c.V0 & 1;
              if (c.V0 != 0)
              {
                c.V0 = mem.ReadU16(c.S1 + 0x24);
                c.V0 = c.V0 + 0x1;
              }
              else
              {
                c.V0 = mem.ReadU16(c.S1 + 0x24);
                c.V0 = c.V0 - 0x1;
              }
              mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            }
            c.S2 = c.S2 + 0x1;
            c.V0 = (uint)((int)c.S2 < 0x8 ? 1 : 0);
            if (c.V0 == 0)
            {
              break;
            }
            c.A0 = c.S3;
          }
          c.A0 = c.S3;
          c.V0 = mem.ReadU16(c.S1 + 0x2E);
          c.V0 = c.V0 + 0x1;
          mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        }
        // Every state-12 update calls func_801BA4BC and reduces +0x8 and +0xC by one sixteenth,
        // with the 0xF bias rounding negatives toward zero: 0x40000 becomes 0x3C000 and −0x20000
        // becomes −0x1E000. When the animation with 0x80181D9C ends, 7 goes to func_801BAD48.
        c.RA = 0x801C5AA4;
        func_801BA4BC(c, m);
        c.V1 = mem.ReadU32(c.S1 + 0x8);
        if ((int)c.V1 >= 0)
        {
          c.V0 = c.V1;
        }
        else
        {
          c.V0 = c.V1;
          c.V0 = c.V1 + 0xF;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        c.A0 = mem.ReadU32(c.S1 + 0xC);
        c.V0 = c.V1 - c.V0;
        mem.WriteU32(c.S1 + 0x8, c.V0);
        if ((int)c.A0 >= 0)
        {
          c.V0 = c.A0;
        }
        else
        {
          c.V0 = c.A0;
          c.V0 = c.A0 + 0xF;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.A0 - c.V0;
        mem.WriteU32(c.S1 + 0xC, c.V0);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1D9C;
        c.A1 = c.S1;
        c.RA = 0x801C5AF0;
        RNO2_AnimateEntity(c, m);
        if (c.V0 != 0)
        {
          goto loc_UpdateHitbox;
        }
        loc_SetStep7:
        c.A0 = 0x7;
        c.RA = 0x801C5B00;
        func_801BAD48(c, m);
        goto loc_UpdateHitbox;
        // Sub-states 0–4 select entries at 0x801B1E9C; higher sub-states go to loc_UpdateHitbox,
        // and an unlisted table address goes to Dispatcher.Call before returning.
        loc_Step14:
        c.V1 = mem.ReadU16(c.S1 + 0x2E);
        c.V0 = (uint)(c.V1 < 0x5 ? 1 : 0);
        if (c.V0 == 0)
        {
          c.V0 = c.V1 << 2;
          goto loc_UpdateHitbox;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801B0000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 0x1E9C);
        switch (c.V0)
        {
          case 0x801C5B34: goto loc_Step14Sub0;
          case 0x801C5BC0: goto loc_Step14Sub1;
          case 0x801C5C08: goto loc_Step14Sub2;
          case 0x801C5C5C: goto loc_Step14Sub3;
          case 0x801C5D2C: goto loc_Step14Sub4;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        // Sub 0 clears +0x3C and tries 32 children with 0x33, using A0 = 0x8007A958 and A1 =
        // 0x8007EFD8, with the same random ±1 on +0x24 as state 12. Then sound 0x723 plays and sub
        // 1 starts at once.
        loc_Step14Sub0:
        mem.WriteU16(c.S1 + 0x3C, (ushort)0);
        c.S2 = 0;
        c.S3 = 0x80080000;
        c.S3 = c.S3 - 0x56A8;
        c.A0 = c.S3;
        while (true)
        {
          Interrupts.Poll(c, m);
          c.A1 = c.S3 + 0x4680;
          c.RA = 0x801C5B50;
          RNO2_AllocEntity(c, m);
          c.S0 = c.V0;
          if (c.S0 == 0)
          {
            c.A0 = 0x33;
          }
          else
          {
            c.A0 = 0x33;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801C5B68;
            RNO2_CreateEntityFromEntity(c, m);
            c.RA = 0x801C5B70;
            Random_rno2(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
              c.V0 = mem.ReadU16(c.S1 + 0x24);
              c.V0 = c.V0 + 0x1;
            }
            else
            {
              c.V0 = mem.ReadU16(c.S1 + 0x24);
              c.V0 = c.V0 - 0x1;
            }
            mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
          }
          c.S2 = c.S2 + 0x1;
          c.V0 = (uint)((int)c.S2 < 0x20 ? 1 : 0);
          if (c.V0 == 0)
          {
            break;
          }
          c.A0 = c.S3;
        }
        c.A0 = c.S3;
        c.A0 = 0x723;
        c.RA = 0x801C5BB0;
        RNO2_PlaySfxPositional(c, m);
        c.V0 = mem.ReadU16(c.S1 + 0x2E);
        c.V0 = c.V0 + 0x1;
        mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        // Sub 1 advances only on an update where the animation with 0x80181DAC has finished and
        // bit 0 of RNO2_UnkCollisionFunc3 is set.
        loc_Step14Sub1:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1DAC;
        c.A1 = c.S1;
        c.RA = 0x801C5BD0;
        RNO2_AnimateEntity(c, m);
        if (c.V0 != 0)
        {
          goto loc_UpdateHitbox;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1C94;
        c.RA = 0x801C5BE8;
        RNO2_UnkCollisionFunc3(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
          goto loc_UpdateHitbox;
        }
        // loc_NextSubStep reloads +0x2E, while loc_IncrementSubStep expects V0 to hold it already;
        // both store it plus 1.
        loc_NextSubStep:
        c.V0 = mem.ReadU16(c.S1 + 0x2E);
        loc_IncrementSubStep:
        c.V0 = c.V0 + 0x1;
        mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        goto loc_UpdateHitbox;
        // Sub 2 tries one child with 0x34 (1 at +0x30, parent +0x24 plus 1 at +0x24), sets the
        // countdown to 0x40 and enters sub 3 in the same update.
        loc_Step14Sub2:
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x27A8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801C5C18;
        RNO2_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
          c.A0 = 0x34;
        }
        else
        {
          c.A0 = 0x34;
          c.A1 = c.S1;
          c.A2 = c.S0;
          c.RA = 0x801C5C30;
          RNO2_CreateEntityFromEntity(c, m);
          c.V0 = 0x1;
          mem.WriteU16(c.S0 + 0x30, (ushort)c.V0);
          c.V0 = mem.ReadU16(c.S1 + 0x24);
          c.V0 = c.V0 + 0x1;
          mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
        }
        c.V0 = mem.ReadU16(c.S1 + 0x2E);
        c.V1 = 0x40;
        mem.WriteU16(c.S1 + 0x80, (ushort)c.V1);
        c.V0 = c.V0 + 0x1;
        mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        // Sub 3 tries a child with 0x34 on odd countdown values, setting bit 0 of Random_rno2 at
        // +0x14, 0 at +0x30 and the parent's +0x24 plus 1. Sound 0x68C plays when the low four
        // bits are zero. From 0x40 that gives 32 attempts and 4 sounds.
        loc_Step14Sub3:
        c.V0 = mem.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
        {
          c.A0 = 0x80080000;
          c.A0 = c.A0 - 0x56A8;
          c.A1 = c.A0 + 0x4680;
          c.RA = 0x801C5C80;
          RNO2_AllocEntity(c, m);
          c.S0 = c.V0;
          if (c.S0 == 0)
          {
            c.A0 = 0x34;
          }
          else
          {
            c.A0 = 0x34;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801C5C98;
            RNO2_CreateEntityFromEntity(c, m);
            c.RA = 0x801C5CA0;
            Random_rno2(c, m);
            c.V0 = c.V0 & 1;
            mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x30, (ushort)0);
            c.V0 = mem.ReadU16(c.S1 + 0x24);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
          }
        }
        c.V0 = mem.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 & 15;
        if (c.V0 == 0)
        {
          c.A0 = 0x68C;
          c.RA = 0x801C5CD8;
          RNO2_PlaySfxPositional(c, m);
        }
        c.V0 = mem.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 - 0x1;
        mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
          c.V0 = 0x82E4;
          goto loc_UpdateHitbox;
        }
        // At the end of the countdown, 0x82E4 is written to +0x16, 0x30 to byte +0x18 and 0x80 to
        // byte +0x6C. The countdown is set to 0x20, bit 0x8 of byte +0x19 is set, and the
        // sub-state moves to 4.
        c.V0 = 0x82E4;
        c.V1 = mem.ReadU16(c.S1 + 0x2E);
        mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
        c.V0 = 0x30;
        mem.WriteU8(c.S1 + 0x18, (byte)c.V0);
        c.V0 = 0x80;
        mem.WriteU8(c.S1 + 0x6C, (byte)c.V0);
        c.V0 = 0x20;
        mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 0x19);
        c.V1 = c.V1 + 0x1;
        c.V0 = c.V0 | 0x8;
        mem.WriteU8(c.S1 + 0x19, (byte)c.V0);
        mem.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
        goto loc_UpdateHitbox;
        // Sub 4: when the low four bits of the word at 0x8003C998 are zero, sound 0x661 plays and
        // one child with argument 2 is tried. It gets a random bit at +0x14, 3 at +0x30, the
        // parent's +0x24 plus 1, and 0x20 added to its +0x6.
        loc_Step14Sub4:
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3668);
        c.V0 = c.V0 & 15;
        if (c.V0 == 0)
        {
          c.A0 = 0x661;
          c.RA = 0x801C5D4C;
          RNO2_PlaySfxPositional(c, m);
          c.A0 = 0x80080000;
          c.A0 = c.A0 - 0x56A8;
          c.A1 = c.A0 + 0x4680;
          c.RA = 0x801C5D5C;
          RNO2_AllocEntity(c, m);
          c.S0 = c.V0;
          if (c.S0 == 0)
          {
            c.A0 = 0x2;
          }
          else
          {
            c.A0 = 0x2;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801C5D74;
            RNO2_CreateEntityFromEntity(c, m);
            c.RA = 0x801C5D7C;
            Random_rno2(c, m);
            c.V0 = c.V0 & 1;
            mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S1 + 0x24);
            c.V0 = 0x3;
            mem.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x6);
            c.V1 = c.V1 + 0x1;
            c.V0 = c.V0 + 0x20;
            mem.WriteU16(c.S0 + 0x24, (ushort)c.V1);
            mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
          }
        }
        // Byte +0x6C drops by 3 per update while nonzero, because adding 0xFD wraps modulo 256.
        // From 0x80, over 32 updates it ends at 0x20, never reaching zero here.
        c.V0 = mem.ReadU8(c.S1 + 0x6C);
        if (c.V0 != 0)
        {
          c.V0 = mem.ReadU8(c.S1 + 0x6C);
          c.V0 = c.V0 + 0xFD;
          mem.WriteU8(c.S1 + 0x6C, (byte)c.V0);
        }
        c.V0 = mem.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 - 0x1;
        mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
          goto loc_UpdateHitbox;
        }
        // After 32 updates, DestroyEntity_rno2 receives the object and control jumps to
        // loc_Return, skipping loc_UpdateHitbox, so no record is copied into the destroyed object.
        c.A0 = c.S1;
        c.RA = 0x801C5DE8;
        DestroyEntity_rno2(c, m);
        goto loc_Return;
        // State 0xFF calls SoTN_main.FntPrint with A0 = 0x801B1E74 and the sign-extended +0x56 in
        // A1.
        loc_Debug:
        c.A1 = (uint)(short)mem.ReadU16(c.S1 + 0x56);
        c.A0 = 0x801B0000;
        c.A0 = c.A0 + 0x1E74;
        c.RA = 0x801C5E04;
        SoTN_main.FntPrint(c, m);
        // Bit 0x80 of the halfword at 0x80097498 raises +0x56 by one only while +0x30 is zero,
        // then sets bit 0 of +0x30. The bit clearing zeroes +0x30, so each set period counts once.
        // While the bit is set and the latch is already set, control jumps to loc_UpdateHitbox and
        // skips the 0x20 check.
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU16(c.V0 + 0x7498);
        c.V0 = c.V0 & 0x80;
        if (c.V0 != 0)
        {
          c.V0 = mem.ReadU16(c.S1 + 0x30);
          if (c.V0 != 0)
          {
            goto loc_UpdateHitbox;
          }
          c.V0 = mem.ReadU16(c.S1 + 0x56);
          c.V1 = mem.ReadU16(c.S1 + 0x30);
          c.V0 = c.V0 + 0x1;
          c.V1 = c.V1 | 0x1;
          mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
          mem.WriteU16(c.S1 + 0x30, (ushort)c.V1);
        }
        else
        {
          mem.WriteU16(c.S1 + 0x30, (ushort)0);
        }
        // Bit 0x20 works the same way in the other direction, using +0x2E as its latch and
        // lowering +0x56 by one.
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU16(c.V0 + 0x7498);
        c.V0 = c.V0 & 0x20;
        if (c.V0 != 0)
        {
          c.V0 = mem.ReadU16(c.S1 + 0x2E);
          if (c.V0 == 0)
          {
            c.V0 = mem.ReadU16(c.S1 + 0x56);
            c.V1 = mem.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 - 0x1;
            c.V1 = c.V1 | 0x1;
            mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
          }
        }
        else
        {
          mem.WriteU16(c.S1 + 0x2E, (ushort)0);
        }
        // The sign-extended +0x56 indexes a byte at 0x80181DF0, and that byte times 4 addresses a
        // four-byte record at 0x80181DB4. Example: +0x56 = 1 reads 0x80181DF1; if that byte is 3,
        // the record is at 0x80181DC0.
        loc_UpdateHitbox:
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x56);
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU8(c.At + 0x1DF0);
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0x1DB4;
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 + c.V1;
        // The first two record bytes are sign-extended before being stored as halfwords, so 0xF8
        // becomes 0xFFF8 (−8). The last two are copied unchanged to bytes +0x46 and +0x47.
        c.V0 = mem.ReadU8(c.V1);
        c.V1 = c.V1 + 0x1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16(c.S1 + 0x10, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.V1);
        c.V1 = c.V1 + 0x1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16(c.S1 + 0x12, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.V1);
        mem.WriteU8(c.S1 + 0x46, (byte)c.V0);
        c.V0 = mem.ReadU8(c.V1 + 0x1);
        mem.WriteU8(c.S1 + 0x47, (byte)c.V0);
        // Restores RA and S0–S3 from the frame and releases the 0x28 bytes reserved at entry.
        loc_Return:
        c.RA = mem.ReadU32(c.SP + 0x20);
        c.S3 = mem.ReadU32(c.SP + 0x1C);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x28;
        return;
    }
}
