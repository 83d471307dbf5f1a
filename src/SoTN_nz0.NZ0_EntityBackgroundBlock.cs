/*
 * Per-frame handlers for stage entities that run on an emulated register set (CpuContext) and
 * memory (PSMemory). The entity handlers take an entity record address in A0, read its step
 * halfword at +44 and parameter halfword at +48, and on step 0 call InitializeEntity_nz0 with a
 * fixed init block before filling fields from tables at fixed addresses. Handlers that call other
 * routines spill their S registers and RA to the emulated stack at SP and reload them before
 * returning, because callees may overwrite them. Results come back in V0;
 * PlayerIsWithinHitbox_nz0, for example, returns 0 or 1. NZ0_EntityLockCamera keeps targets and a
 * countdown in its own record and eases four words of a shared global block toward them, while
 * EntityBreakableNZ0_nz0 claims a 52-byte record whose index it keeps at entity +100.
 */
namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

public static partial class SoTN_nz0
{
  [MethodImpl (MethodImplOptions.NoInlining)]
  public static void NZ0_EntityBackgroundBlock (CpuContext c, IMemory m)
  {
    var mem = (PSMemory) m;
    // Opens a 32-byte frame and spills S1, RA and S0 so they survive the calls below; the epilogue
    // reloads them from the same offsets.
    c.SP = c.SP - 32;
    mem.WriteU32 (c.SP + 20, c.S1);
    // S1 holds the entity address for the whole method because A0 is reused as a call argument.
    c.S1 = c.A0;
    mem.WriteU32 (c.SP + 24, c.RA);
    mem.WriteU32 (c.SP + 16, c.S0);
    c.V1 = mem.ReadU16 (c.S1 + 48);
    c.A0 = mem.ReadU16 (c.S1 + 44);
    // V0 becomes params * 20 by shifts and an add, ((p << 2) + p) << 2; for p = 3 that is 60, so
    // the 20-byte record starts 60 bytes past base +3428.
    c.V0 = c.V1 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2149056512;
    c.V1 = c.V1 + 3428;
    // S0 is set in both arms so the shared tail can read the record's word at +16 whatever the
    // step is.
    if (c.A0 != 0)
      {
        c.S0 = c.V0 + c.V1;
      }
    else
      {
        c.S0 = c.V0 + c.V1;
        c.A0 = 2149056512;
        c.A0 = c.A0 + 3100;
        c.RA = 2149255584;
        InitializeEntity_nz0 (c, m);
        // Copies the record into the entity: halfwords at 0, 2, 4 and 6 go to +84, +36, +90 and
        // +22, and bytes at 8 and 10 go to +25 and +24.
        c.V0 = mem.ReadU16 (c.S0);
        mem.WriteU16 (c.S1 + 84, (ushort) c.V0);
        c.V0 = mem.ReadU16 (c.S0 + 2);
        mem.WriteU16 (c.S1 + 36, (ushort) c.V0);
        c.V0 = mem.ReadU16 (c.S0 + 4);
        mem.WriteU16 (c.S1 + 90, (ushort) c.V0);
        c.V0 = mem.ReadU16 (c.S0 + 6);
        mem.WriteU16 (c.S1 + 22, (ushort) c.V0);
        c.V0 = mem.ReadU8 (c.S0 + 8);
        mem.WriteU8 (c.S1 + 25, (byte) c.V0);
        c.V0 = mem.ReadU8 (c.S0 + 10);
        mem.WriteU8 (c.S1 + 24, (byte) c.V0);
        c.V0 = mem.ReadU32 (c.S0 + 12);
        // A zero word at record +12 leaves entity +52 as InitializeEntity_nz0 set it; only a
        // nonzero value replaces it.
        if (c.V0 != 0)
          {
            mem.WriteU32 (c.S1 + 52, c.V0);
          }
      }
    // Runs on every call, the init frame included: AnimateEntity_nz0 gets the record's word at +16
    // in A0 and the entity in A1.
    c.A0 = mem.ReadU32 (c.S0 + 16);
    c.A1 = c.S1;
    c.RA = 2149255688;
    AnimateEntity_nz0 (c, m);
    c.RA = mem.ReadU32 (c.SP + 24);
    c.S1 = mem.ReadU32 (c.SP + 20);
    c.S0 = mem.ReadU32 (c.SP + 16);
    c.SP = c.SP + 32;
    return;
  }

  [MethodImpl (MethodImplOptions.NoInlining)]
  public static void PlayerIsWithinHitbox_nz0 (CpuContext c, IMemory m)
  {
    var mem = (PSMemory) m;
    // Horizontal test: the halfword at the fixed address +13274 minus entity +2, sign-extended
    // from 16 bits and then made absolute.
    c.V0 = 2147942400;
    c.V0 = mem.ReadU16 (c.V0 + 13274);
    c.V1 = mem.ReadU16 (c.A0 + 2);
    c.V0 = c.V0 - c.V1;
    c.V0 = c.V0 << 16;
    c.V0 = (uint) ((int) c.V0 >> 16);
    if ((int) c.V0 < 0)
      {
        c.V0 = 0 - c.V0;
      }
    c.V0 = c.V0 << 16;
    c.V1 = mem.ReadU8 (c.A0 + 70);
    c.V0 = (uint) ((int) c.V0 >> 16);
    // Returns 0 at once when the width byte at +70 is below |dx|; equality counts as inside.
    c.V1 = (uint) ((int) c.V1 < (int) c.V0 ? 1 : 0);
    if (c.V1 != 0) {
      c.V0 = 0;
      return;
    }
    // The vertical test mirrors the horizontal one, using the halfword at +13278, entity +6 and
    // the height byte at +71.
    c.V0 = 0;
    c.V1 = 2147942400;
    c.V1 = mem.ReadU16 (c.V1 + 13278);
    c.V0 = mem.ReadU16 (c.A0 + 6);
    c.V1 = c.V1 - c.V0;
    c.V1 = c.V1 << 16;
    c.V1 = (uint) ((int) c.V1 >> 16);
    if ((int) c.V1 < 0)
      {
        c.V1 = 0 - c.V1;
      }
    c.V1 = c.V1 << 16;
    c.V0 = mem.ReadU8 (c.A0 + 71);
    c.V1 = (uint) ((int) c.V1 >> 16);
    c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
    // The xor flips the less-than result, so V0 is 1 when |dy| <= height. Example: reference (100,
    // 50), entity (90, 70) and bytes 12 and 16 give |dx| 10, within 12, but |dy| 20, over 16, so
    // V0 = 0.
    c.V0 = c.V0 ^ 1;
    return;
  }

  [MethodImpl (MethodImplOptions.NoInlining)]
  public static void NZ0_EntityLockCamera (CpuContext c, IMemory m)
  {
    var mem = (PSMemory) m;
    c.SP = c.SP - 32;
    mem.WriteU32 (c.SP + 16, c.S0);
    c.S0 = c.A0;
    mem.WriteU32 (c.SP + 24, c.S2);
    // S2 points at a global block: the words at +60, +64, +68 and +72 are the four values this
    // entity sets and eases, and the halfwords at +10 and +14 give the current values compared
    // against the targets.
    c.S2 = 2147942400;
    c.S2 = c.S2 + 12420;
    mem.WriteU32 (c.SP + 28, c.RA);
    mem.WriteU32 (c.SP + 20, c.S1);
    c.V0 = mem.ReadU16 (c.S0 + 44);
    // The parameter halfword in S1 indexes the byte tables at base +3516 and +3520 and the
    // halfword table at +3524.
    c.S1 = mem.ReadU16 (c.S0 + 48);
    if (c.V0 == 0)
      {
        c.A0 = 2149056512;
        c.A0 = c.A0 + 3088;
        c.RA = 2149255908;
        InitializeEntity_nz0 (c, m);
        c.V0 = 1;
        c.V1 = c.S1 & 65535;
        // +60 is set to 1, and +124 takes the byte from the +3520 table, which selects the axis
        // handling below.
        mem.WriteU16 (c.S0 + 60, (ushort) c.V0);
        c.At = 2149056512;
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU8 (c.At + 3520);
        // The mode byte decides which of +70 and +71 is fixed at 20. When it is nonzero, +71 is 20
        // and +70 comes from the +3516 table; otherwise +70 is 20 and +71 comes from that table.
        if (c.V0 == 0)
          {
            mem.WriteU16 (c.S0 + 124, (ushort) c.V0);
          }
        else
          {
            mem.WriteU16 (c.S0 + 124, (ushort) c.V0);
            c.At = 2149056512;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU8 (c.At + 3516);
            c.V0 = 20;
            mem.WriteU8 (c.S0 + 71, (byte) c.V0);
            mem.WriteU8 (c.S0 + 70, (byte) c.V1);
            goto L0; }
        c.V0 = 20;
        mem.WriteU8 (c.S0 + 70, (byte) c.V0);
        c.At = 2149056512;
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU8 (c.At + 3516);
        mem.WriteU8 (c.S0 + 71, (byte) c.V0);
        L0: ;
        // +136 starts at 2, a value neither side code (0 or 4) can equal, so the first frame
        // inside the area always loads the targets.
        c.V0 = 2;
        mem.WriteU16 (c.S0 + 136, (ushort) c.V0);
      }
    c.A0 = c.S0;
    c.RA = 2149256016;
    // Calls the routine at this fixed address with the entity in A0. A zero V0 leads to the write
    // of 2 into +136 after the else block, which resets the side so that the next entry reloads
    // the targets.
    Dispatcher.Call (c, m, 2149255712);
    if (c.V0 == 0)
      {
        c.V0 = 2;
      }
    else
      {
        c.V0 = 2;
        c.RA = 2149256032;
        // GetSideToPlayer_nz0's result is reduced to a side code of 0 or 4: bit 1 shifted left
        // once when +124 is nonzero, otherwise bit 0 shifted left twice.
        GetSideToPlayer_nz0 (c, m);
        c.V1 = mem.ReadU16 (c.S0 + 124);
        if (c.V1 != 0)
          {
            c.V0 = c.V0 & 2;
            c.A0 = c.V0 << 1;
          }
        else
          {
            c.V0 = c.V0 & 1;
            c.A0 = c.V0 << 2;
          }
        c.V1 = mem.ReadU16 (c.S0 + 136);
        c.V0 = c.A0 & 65535;
        // When the side matches last frame's, nothing is reloaded and only the easing pass at L5
        // runs.
        if (c.V0 == c.V1)
          {
            c.V0 = c.S1 << 3;
            goto L5;
          }
        else
          {
            c.V0 = c.S1 << 3;
            // The table index is side + params * 8, and each entry is a halfword, so each
            // parameter owns eight entries: four for side 0 and four for side 4. Example: params 1
            // with side 4 gives index 12, byte offset 24, so the targets start at base +3548.
            c.S1 = c.A0 + c.V0;
            c.V0 = c.S1 & 65535;
            c.V0 = c.V0 << 1;
            c.V1 = 2149056512;
            c.V1 = c.V1 + 3524;
            c.V1 = c.V0 + c.V1;
            c.V0 = 16;
            // Records the new side, clears the pending flags at +126 and starts a 16-call
            // countdown at +138.
            mem.WriteU16 (c.S0 + 136, (ushort) c.A0);
            mem.WriteU16 (c.S0 + 126, (ushort) 0);
            mem.WriteU16 (c.S0 + 138, (ushort) c.V0);
            // First value: the current halfword at S2+10 is compared with target 0. If they differ
            // and +124 is nonzero, slot +60 keeps the current value and flag 1 is set for easing;
            // in every other case the target is written straight away.
            c.S1 = mem.ReadU16 (c.S2 + 10);
            c.V0 = mem.ReadU16 (c.V1);
            c.A0 = c.S1 & 65535;
            if (c.A0 != c.V0) {
              c.V0 = mem.ReadU16 (c.S0 + 124);
              if (c.V0 == 0)
                c.V0 = 1;
              else
                {
                    c.V0 = 1;
                    mem.WriteU16 (c.S0 + 126, (ushort) c.V0);
                    mem.WriteU32 (c.S2 + 60, c.A0);
                    goto L1; }
                c.V0 = mem.ReadU16 (c.V1); }
            mem.WriteU32 (c.S2 + 60, c.V0);
            L1: ;
            // +128 to +134 keep all four targets for the easing pass, including those already
            // written directly.
            c.V0 = mem.ReadU16 (c.V1);
            mem.WriteU16 (c.S0 + 128, (ushort) c.V0);
            // The second value is S2+14 minus 4, compared with target 1. It is eased with flag 2
            // only when +124 is zero, the opposite of the first; otherwise slot +64 gets the
            // target.
            c.V0 = mem.ReadU16 (c.S2 + 14);
            c.V1 = c.V1 + 2;
            c.A0 = c.V0 - 4;
            c.V0 = mem.ReadU16 (c.V1);
            c.A1 = c.A0 & 65535;
            if (c.A1 != c.V0) {
              c.V0 = mem.ReadU16 (c.S0 + 124);
              if (c.V0 == 0) {
                  c.V0 = mem.ReadU16 (c.S0 + 126);
                  c.V0 = c.V0 | 2;
                  mem.WriteU16 (c.S0 + 126, (ushort) c.V0);
                  mem.WriteU32 (c.S2 + 64, c.A1);
                  goto L2; }
                c.V0 = mem.ReadU16 (c.V1); }
            mem.WriteU32 (c.S2 + 64, c.V0);
            L2: ;
            c.V0 = mem.ReadU16 (c.V1);
            c.V1 = c.V1 + 2;
            // The third value is S2+10 plus 256, eased with flag 4 when +124 is nonzero, into slot
            // +68.
            c.S1 = c.S1 + 256;
            mem.WriteU16 (c.S0 + 130, (ushort) c.V0);
            c.V0 = mem.ReadU16 (c.V1);
            c.A1 = c.S1 & 65535;
            if (c.A1 != c.V0) {
              c.V0 = mem.ReadU16 (c.S0 + 124);
              if (c.V0 != 0) {
                  c.V0 = mem.ReadU16 (c.S0 + 126);
                  c.V0 = c.V0 | 4;
                  mem.WriteU16 (c.S0 + 126, (ushort) c.V0);
                  mem.WriteU32 (c.S2 + 68, c.A1);
                  goto L3; }
                c.V0 = mem.ReadU16 (c.V1); }
            mem.WriteU32 (c.S2 + 68, c.V0);
            L3: ;
            c.V0 = mem.ReadU16 (c.V1);
            c.V1 = c.V1 + 2;
            // The fourth value is S2+14 minus 4 plus 256, eased with flag 8 when +124 is zero,
            // into slot +72.
            c.A0 = c.A0 + 256;
            mem.WriteU16 (c.S0 + 132, (ushort) c.V0);
            c.V0 = mem.ReadU16 (c.V1);
            c.A0 = c.A0 & 65535;
            if (c.A0 != c.V0) {
              c.V0 = mem.ReadU16 (c.S0 + 124);
              if (c.V0 == 0) {
                  c.V0 = mem.ReadU16 (c.S0 + 126);
                  c.V0 = c.V0 | 8;
                  mem.WriteU16 (c.S0 + 126, (ushort) c.V0);
                  mem.WriteU32 (c.S2 + 72, c.A0);
                  goto L4; }
                c.V0 = mem.ReadU16 (c.V1); }
            mem.WriteU32 (c.S2 + 72, c.V0);
            L4: ;
            c.V0 = mem.ReadU16 (c.V1);
            mem.WriteU16 (c.S0 + 134, (ushort) c.V0);
            goto L5; }
      }
    // Reached only when the fixed-address call returned 0; V0 holds 2 here.
    mem.WriteU16 (c.S0 + 136, (ushort) c.V0);
    L5: ;
    // Easing runs only while some flag in +126 is set, and each such call counts +138 down by one.
    c.V0 = mem.ReadU16 (c.S0 + 126);
    if (c.V0 != 0)
      {
        c.V0 = mem.ReadU16 (c.S0 + 138);
        c.V0 = c.V0 - 1;
        mem.WriteU16 (c.S0 + 138, (ushort) c.V0);
        c.V0 = c.V0 & 65535;
        // When the countdown reaches zero, all four slots snap to their sign-extended targets and
        // every flag is cleared, so easing lasts at most 16 calls after a reload.
        if (c.V0 == 0) {
            c.V0 = (uint) (short) mem.ReadU16 (c.S0 + 128);
            mem.WriteU32 (c.S2 + 60, c.V0);
            c.V0 = (uint) (short) mem.ReadU16 (c.S0 + 130);
            mem.WriteU32 (c.S2 + 64, c.V0);
            c.V0 = (uint) (short) mem.ReadU16 (c.S0 + 132);
            mem.WriteU32 (c.S2 + 68, c.V0);
            c.V0 = (uint) (short) mem.ReadU16 (c.S0 + 134);
            mem.WriteU32 (c.S2 + 72, c.V0);
            mem.WriteU16 (c.S0 + 126, (ushort) 0); }
        else
          {
            // Per slot, diff = target - current; adding its sign bit and shifting makes V0 equal
            // diff/2, truncated toward zero, as a signed 16-bit value. A nonzero result moves the
            // slot 2 toward the target. Example: current 100 and target 110 give 5, so the slot
            // becomes 102.
            c.A1 = (uint) (short) mem.ReadU16 (c.S0 + 128);
            c.A0 = mem.ReadU32 (c.S2 + 60);
            c.V0 = c.A1 - c.A0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 15;
            c.V0 = (uint) ((int) c.V0 >> 16);
            if (c.V0 != 0)
              {
                  // On the negative path the current + 2 value is replaced by current - 2; only
                  // the positive path keeps + 2.
                  if ((int) c.V0 <= 0)
                    {
                      c.V0 = c.A0 + 2;
                    }
                  else
                    {
                      c.V0 = c.A0 + 2;
                        mem.WriteU32 (c.S2 + 60, c.V0);
                      goto L6; }
                  c.V0 = c.A0 - 2;
                mem.WriteU32 (c.S2 + 60, c.V0);
              }
            else
              {
                // A half-difference of zero (|diff| <= 1) stores the exact target, and mask 65534
                // clears flag 1; the other slots use 65533, 65531 and 65527 for flags 2, 4 and 8.
                mem.WriteU32 (c.S2 + 60, c.A1);
                c.V0 = mem.ReadU16 (c.S0 + 126);
                c.V0 = c.V0 & 65534;
                mem.WriteU16 (c.S0 + 126, (ushort) c.V0);
              }
            L6: ;
            // Slots +64, +68 and +72 repeat the same step with targets +130, +132 and +134.
            c.A1 = (uint) (short) mem.ReadU16 (c.S0 + 130);
            c.A0 = mem.ReadU32 (c.S2 + 64);
            c.V0 = c.A1 - c.A0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 15;
            c.V0 = (uint) ((int) c.V0 >> 16);
            if (c.V0 != 0)
              {
                  if ((int) c.V0 <= 0)
                    {
                      c.V0 = c.A0 + 2;
                    }
                  else
                    {
                      c.V0 = c.A0 + 2;
                        mem.WriteU32 (c.S2 + 64, c.V0);
                      goto L7; }
                  c.V0 = c.A0 - 2;
                mem.WriteU32 (c.S2 + 64, c.V0);
              }
            else
              {
                mem.WriteU32 (c.S2 + 64, c.A1);
                c.V0 = mem.ReadU16 (c.S0 + 126);
                c.V0 = c.V0 & 65533;
                mem.WriteU16 (c.S0 + 126, (ushort) c.V0);
              }
            L7: ;
            c.A1 = (uint) (short) mem.ReadU16 (c.S0 + 132);
            c.A0 = mem.ReadU32 (c.S2 + 68);
            c.V0 = c.A1 - c.A0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 15;
            c.V0 = (uint) ((int) c.V0 >> 16);
            if (c.V0 != 0)
              {
                  if ((int) c.V0 <= 0)
                    {
                      c.V0 = c.A0 + 2;
                    }
                  else
                    {
                      c.V0 = c.A0 + 2;
                        mem.WriteU32 (c.S2 + 68, c.V0);
                      goto L8; }
                  c.V0 = c.A0 - 2;
                mem.WriteU32 (c.S2 + 68, c.V0);
              }
            else
              {
                mem.WriteU32 (c.S2 + 68, c.A1);
                c.V0 = mem.ReadU16 (c.S0 + 126);
                c.V0 = c.V0 & 65531;
                mem.WriteU16 (c.S0 + 126, (ushort) c.V0);
              }
            L8: ;
            c.A1 = (uint) (short) mem.ReadU16 (c.S0 + 134);
            c.A0 = mem.ReadU32 (c.S2 + 72);
            c.V0 = c.A1 - c.A0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 15;
            c.V0 = (uint) ((int) c.V0 >> 16);
            if (c.V0 != 0)
              {
                  if ((int) c.V0 <= 0)
                    {
                      c.V0 = c.A0 + 2;
                    }
                  else
                    {
                      c.V0 = c.A0 + 2;
                        mem.WriteU32 (c.S2 + 72, c.V0);
                      goto L9; }
                  c.V0 = c.A0 - 2;
                mem.WriteU32 (c.S2 + 72, c.V0);
              }
            else
              {
                mem.WriteU32 (c.S2 + 72, c.A1);
                c.V0 = mem.ReadU16 (c.S0 + 126);
                c.V0 = c.V0 & 65527;
                mem.WriteU16 (c.S0 + 126, (ushort) c.V0);
              }
          }
      }
    L9: ;
    c.RA = mem.ReadU32 (c.SP + 28);
    c.S2 = mem.ReadU32 (c.SP + 24);
    c.S1 = mem.ReadU32 (c.SP + 20);
    c.S0 = mem.ReadU32 (c.SP + 16);
    c.SP = c.SP + 32;
    return;
  }

  [MethodImpl (MethodImplOptions.NoInlining)]
  public static void EntityBreakableNZ0_nz0 (CpuContext c, IMemory m)
  {
    var mem = (PSMemory) m;
    c.SP = c.SP - 32;
    mem.WriteU32 (c.SP + 20, c.S1);
    c.S1 = c.A0;
    mem.WriteU32 (c.SP + 28, c.RA);
    mem.WriteU32 (c.SP + 24, c.S2);
    mem.WriteU32 (c.SP + 16, c.S0);
    c.V0 = mem.ReadU16 (c.S1 + 48);
    c.V1 = mem.ReadU16 (c.S1 + 44);
    if (c.V1 == 0)
      {
        // The break type is the top four bits of the parameter (params >> 12); both arms compute
        // it so the init and live paths share it.
        c.S2 = c.V0 >> 12;
      }
    else
      {
        c.S2 = c.V0 >> 12;
        // Live path: the type indexes a word table at base +3588 that supplies AnimateEntity_nz0's
        // first argument.
        c.S0 = c.S2 & 65535;
        c.V0 = c.S0 << 2;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.A0 = mem.ReadU32 (c.At + 3588);
        c.A1 = c.S1;
        c.RA = 2149257012;
        AnimateEntity_nz0 (c, m);
        c.V0 = 2;
        if (c.S0 == c.V0)
          {
            // Type 2 only: the index kept at +100 selects a 52-byte record at the fixed base
            // +28652. The offset is built as ((i*3) << 2 + i) << 2, so index 2 gives 104. The
            // record's halfword +14 becomes 539 when bit 2 of the global word is set, else 540.
            c.V1 = mem.ReadU32 (c.S1 + 100);
            c.A0 = 2148007936;
            c.A0 = c.A0 + 28652;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2147745792;
            c.V1 = mem.ReadU32 (c.V1 - 13928);
            c.V1 = c.V1 & 2;
            if (c.V1 == 0)
              {
                c.A0 = c.V0 + c.A0;
              }
            else
              {
                c.A0 = c.V0 + c.A0;
                c.V0 = 539;
                goto L0; }
            c.V0 = 540;
            L0: ;
            mem.WriteU16 (c.A0 + 14, (ushort) c.V0);
          }
        // A zero halfword at +68 ends the frame here; while it is nonzero the break sequence below
        // runs on each call.
        c.V0 = mem.ReadU16 (c.S1 + 68);
        if (c.V0 == 0)
          {
            c.S2 = c.S2 & 65535;
            goto L1; }
        c.S2 = c.S2 & 65535;
        c.V0 = 2;
        if (c.S2 == c.V0)
          {
            // Type 2 passes its record index to the function pointer read from the global word,
            // then clears bit 8388608 of +52, the same bit set when the record was claimed at
            // init.
            c.A0 = mem.ReadU32 (c.S1 + 100);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32 (c.V0 - 14412);
            c.RA = 2149257148;
            Dispatcher.Call (c, m, c.V0);
            c.V1 = 4286513152;
            c.V0 = mem.ReadU32 (c.S1 + 52);
            c.V1 = c.V1 | 65535;
            c.V0 = c.V0 & c.V1;
            mem.WriteU32 (c.S1 + 52, c.V0);
          }
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32 (c.V0 - 14372);
        // Calls the function pointer held in another global word with the constant 1588 in A0.
        c.A0 = 1588;
        c.RA = 2149257188;
        Dispatcher.Call (c, m, c.V0);
        // AllocEntity_nz0 gets A0 and A0 + 6016 as its two arguments; a zero V0 skips creating the
        // child.
        c.A0 = 2148007936;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 2149257204;
        AllocEntity_nz0 (c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
          {
            c.A0 = 2;
          }
        else
          {
            c.A0 = 2;
            c.A1 = c.S0;
            c.RA = 2149257224;
            // The child is set up from this entity with 2 in A0, and its parameter at +48 comes
            // from the byte table at base +3628, indexed by break type.
            CreateEntityFromCurrentEntity_nz0 (c, m);
            c.At = 2149056512;
            c.At = c.At + c.S2;
            c.V0 = mem.ReadU8 (c.At + 3628);
            mem.WriteU16 (c.S0 + 48, (ushort) c.V0);
          }
        c.A0 = c.S1;
        c.RA = 2149257252;
        // ReplaceBreakableWithItemDrop_nz0 runs whether or not a child was allocated.
        ReplaceBreakableWithItemDrop_nz0 (c, m);
        goto L1; }
    c.A0 = 2149056512;
    c.A0 = c.A0 + 3016;
    c.RA = 2149257276;
    InitializeEntity_nz0 (c, m);
    // +36 is set 20 below the halfword at the fixed global address.
    c.V0 = 2148073472;
    c.V0 = mem.ReadU16 (c.V0 + 29704);
    c.V1 = c.S2 & 65535;
    c.V0 = c.V0 - 20;
    mem.WriteU16 (c.S1 + 36, (ushort) c.V0);
    // The break type indexes byte tables at +3652 and +3620 for +24 and +71, and a halfword table
    // at +3636 (index * 2) for +84.
    c.At = 2149056512;
    c.At = c.At + c.V1;
    c.V0 = mem.ReadU8 (c.At + 3652);
    mem.WriteU8 (c.S1 + 24, (byte) c.V0);
    c.At = 2149056512;
    c.At = c.At + c.V1;
    c.V0 = mem.ReadU8 (c.At + 3620);
    mem.WriteU8 (c.S1 + 71, (byte) c.V0);
    c.V0 = c.V1 << 1;
    c.At = 2149056512;
    c.At = c.At + c.V0;
    c.V0 = mem.ReadU16 (c.At + 3636);
    mem.WriteU16 (c.S1 + 84, (ushort) c.V0);
    c.V0 = 2;
    // Only type 2 claims a 52-byte record; other types finish after the table fills.
    if (c.V1 != c.V0)
      {
        c.A0 = 4;
      }
    else
      {
        c.A0 = 4;
        c.V0 = 75;
        mem.WriteU16 (c.S1 + 90, (ushort) c.V0);
        c.V0 = 537;
        mem.WriteU16 (c.S1 + 22, (ushort) c.V0);
        c.V0 = 2147745792;
        // The function pointer in the global word is called with 4 and 1. Its result is
        // sign-extended from 16 bits and stored at +100; a result of -1 makes the entity destroy
        // itself instead.
        c.V0 = mem.ReadU32 (c.V0 - 14408);
        c.A1 = 1;
        c.RA = 2149257408;
        Dispatcher.Call (c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint) ((int) c.V0 >> 16);
        c.V1 = 4294967295;
        if (c.V0 != c.V1)
          {
            mem.WriteU32 (c.S1 + 100, c.V0);
          }
        else
          {
            mem.WriteU32 (c.S1 + 100, c.V0);
            c.A0 = c.S1;
            c.RA = 2149257436;
            DestroyEntity_nz0 (c, m);
            goto L1; }
        // Recomputes the record address as base +28652 + index * 52, marks +52 with bit 8388608
        // and fills the record's fields.
        c.V1 = mem.ReadU32 (c.S1 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A0 = c.V0 + c.V1;
        c.V0 = mem.ReadU32 (c.S1 + 52);
        c.V1 = 8388608;
        c.V0 = c.V0 | c.V1;
        mem.WriteU32 (c.S1 + 52, c.V0);
        c.V0 = 18;
        mem.WriteU16 (c.A0 + 26, (ushort) c.V0);
        c.V0 = 200;
        mem.WriteU8 (c.A0 + 36, (byte) c.V0);
        mem.WriteU8 (c.A0 + 12, (byte) c.V0);
        c.V0 = 248;
        mem.WriteU8 (c.A0 + 48, (byte) c.V0);
        mem.WriteU8 (c.A0 + 24, (byte) c.V0);
        c.V0 = 128;
        mem.WriteU8 (c.A0 + 25, (byte) c.V0);
        mem.WriteU8 (c.A0 + 13, (byte) c.V0);
        c.V0 = 160;
        mem.WriteU8 (c.A0 + 49, (byte) c.V0);
        mem.WriteU8 (c.A0 + 37, (byte) c.V0);
        // Four coordinate pairs at +8/+10, +20/+22, +32/+34 and +44/+46 form a rectangle from
        // (x-23, y-23) to (x+25, y+9) around the entity. For an entity at (100, 80) the corners
        // span 77..125 by 57..89.
        c.V0 = mem.ReadU16 (c.S1 + 2);
        c.V1 = c.V0 - 23;
        c.V0 = c.V0 + 25;
        mem.WriteU16 (c.A0 + 32, (ushort) c.V1);
        mem.WriteU16 (c.A0 + 8, (ushort) c.V1);
        mem.WriteU16 (c.A0 + 44, (ushort) c.V0);
        mem.WriteU16 (c.A0 + 20, (ushort) c.V0);
        c.V0 = mem.ReadU16 (c.S1 + 6);
        c.V1 = c.V0 - 23;
        c.V0 = c.V0 + 9;
        mem.WriteU16 (c.A0 + 22, (ushort) c.V1);
        mem.WriteU16 (c.A0 + 10, (ushort) c.V1);
        mem.WriteU16 (c.A0 + 46, (ushort) c.V0);
        mem.WriteU16 (c.A0 + 34, (ushort) c.V0);
        // +38 copies the entity's +36 value, and +50 is set to 115.
        c.V1 = mem.ReadU16 (c.S1 + 36);
        c.V0 = 115;
        mem.WriteU16 (c.A0 + 50, (ushort) c.V0);
        mem.WriteU16 (c.A0 + 38, (ushort) c.V1);
      }
    L1: ;
    c.RA = mem.ReadU32 (c.SP + 28);
    c.S2 = mem.ReadU32 (c.SP + 24);
    c.S1 = mem.ReadU32 (c.SP + 20);
    c.S0 = mem.ReadU32 (c.SP + 16);
    c.SP = c.SP + 32;
    return;
  }

  [MethodImpl (MethodImplOptions.NoInlining)]
  public static void EntityRedEyeBust_nz0 (CpuContext c, IMemory m)
  {
    var mem = (PSMemory) m;
    c.SP = c.SP - 24;
    mem.WriteU32 (c.SP + 16, c.S0);
    c.S0 = c.A0;
    mem.WriteU32 (c.SP + 20, c.RA);
    c.V1 = mem.ReadU16 (c.S0 + 44);
    c.V0 = 1;
    // Step 1 and any step above 2 do nothing; step 0 initializes and step 2 runs the adjust logic.
    if (c.V1 == c.V0)
      {
        c.V0 = c.V1 < 2 ? 1 : (uint) 0;
      }
    else
      {
        c.V0 = c.V1 < 2 ? 1 : (uint) 0;
        if (c.V0 != 0)
          {
            if (c.V1 != 0) {
                goto L1; }
          }
        else
          {
            c.V0 = 2;
            if (c.V1 !=c.V0) {
                goto L1; }
            goto L0; }
        // Init calls InitializeEntity_nz0 with the block at base +3124, sets the counter at +86 to
        // 7 and sets +36 to 112.
        c.A0 = 2149056512;
        c.A0 = c.A0 + 3124;
        c.RA = 2149257756;
        InitializeEntity_nz0 (c, m);
        c.V0 = 7;
        mem.WriteU16 (c.S0 + 86, (ushort) c.V0);
        c.V0 = 112;
        mem.WriteU16 (c.S0 + 36, (ushort) c.V0);
        goto L1;
        L0: ;
        // Prints the format string at the fixed address with the sign-extended counter from +86 as
        // its argument.
        c.A1 = (uint) (short) mem.ReadU16 (c.S0 + 86);
        c.A0 = 2149253120;
        c.A0 = c.A0 + 1420;
        c.RA = 2149257796;
        SoTN_main.FntPrint (c, m);
        // Bit 128 of the global halfword raises the counter by one per press. +48 latches after
        // the first frame, so holding the bit does not repeat, and releasing it clears the latch.
        // Example: counter 7 with the bit held for three frames ends at 8.
        c.V0 = 2148073472;
        c.V0 = mem.ReadU16 (c.V0 + 29848);
        c.V0 = c.V0 & 128;
        if (c.V0 != 0)
          {
            c.V0 = mem.ReadU16 (c.S0 + 48);
            // While the latch is set and the bit is still held, the method returns here, so the
            // bit-32 check below is not reached that frame.
            if (c.V0 != 0)
              {
                goto L1; }
            c.V0 = mem.ReadU16 (c.S0 + 86);
            c.V1 = mem.ReadU16 (c.S0 + 48);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 | 1;
            mem.WriteU16 (c.S0 + 86, (ushort) c.V0);
            mem.WriteU16 (c.S0 + 48, (ushort) c.V1);
          }
        else
          {
            mem.WriteU16 (c.S0 + 48, (ushort) 0);
          }
        // Bit 32 lowers the counter in the same way, with its own latch at +46.
        c.V0 = 2148073472;
        c.V0 = mem.ReadU16 (c.V0 + 29848);
        c.V0 = c.V0 & 32;
        if (c.V0 != 0)
          {
            c.V0 = mem.ReadU16 (c.S0 + 46);
            if (c.V0 == 0)
              {
                c.V0 = mem.ReadU16 (c.S0 + 86);
                c.V1 = mem.ReadU16 (c.S0 + 46);
                c.V0 = c.V0 - 1;
                c.V1 = c.V1 | 1;
                mem.WriteU16 (c.S0 + 86, (ushort) c.V0);
                mem.WriteU16 (c.S0 + 46, (ushort) c.V1);
              }
          }
        else
          {
            mem.WriteU16 (c.S0 + 46, (ushort) 0);
          }
      }
    L1: ;
    c.RA = mem.ReadU32 (c.SP + 20);
    c.S0 = mem.ReadU32 (c.SP + 16);
    c.SP = c.SP + 24;
    return;
  }
}
