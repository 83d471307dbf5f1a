/*
 * These are per-call step handlers. Each one reads and updates fixed global memory through
 * PSMemory, branching on the 16-bit step value at 0x80070000+25350 and on flags in the 0x801D0000
 * area. BO6_RicStepDead runs a sequence spread over several calls: setup on step 0, a mode choice
 * on step 1, a wait on step 2, an image capture on step 3 and a nibble-by-nibble image erase on
 * step 4, with a colour-byte fade after most calls. The other handlers watch counters or flags,
 * hand off through BO6_RicSetStand or BO6_RicSetStep, and clear the halfword at 0x801D0000+5726
 * when they do. Every handler reserves stack, saves RA and any S registers it uses, passes
 * arguments in A0–A2 and restores them before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
namespace Recompiled {
  public static partial class SoTN_bo6 {
    /// <summary>
    /// Dispatches on the step value. Steps 0 and 1 run one-shot setup, step 2 waits for the
    /// halfword at 0x80070000+25384 to read 4, and step 3 accumulates the word at 25316 until it
    /// passes 4096. Step 4 erases the stored image, and any larger value (step 4 ends by writing
    /// 128) only runs the fade. Step 0 stores A0 at 0x801D0000+2036 for step 1 to read and returns
    /// without fading; every other path reaches L_Fade.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicStepDead(CpuContext c, IMemory m) {
      PSMemory mem = (PSMemory)m;
      // The frame is 48 bytes. S0–S5 and RA are saved at offsets 16–40 and reloaded at L_Return,
      // so every exit must pass through that label.
      c.SP = c.SP - 48u;
      mem.WriteU32(c.SP + 28u, c.S3);
      c.S3 = c.A0;
      mem.WriteU32(c.SP + 36u, c.S5);
      mem.WriteU32(c.SP + 20u, c.S1);
      // S1 is the base of a byte block whose offsets 24–38 hold the fade values. S2 keeps the
      // address of the step halfword so it can be re-read after calls.
      c.S1 = 0x80090000u;
      c.S1 = c.S1 + 32348u;
      mem.WriteU32(c.SP + 24u, c.S2);
      c.S2 = 0x80070000u;
      c.S2 = c.S2 + 25350u;
      mem.WriteU32(c.SP + 40u, c.RA);
      mem.WriteU32(c.SP + 32u, c.S4);
      mem.WriteU32(c.SP + 16u, c.S0);
      c.S0 = mem.ReadU16(c.S2);
      c.S4 = 2u;
      // Step 2 skips the whole dispatch block and lands on the check of the halfword at
      // 0x80070000+25384 after it.
      if (c.S0 == c.S4) {
        c.S5 = 0u;
      } else {
        c.S5 = 0u;
        // Steps 0 and 1 go to L_Init and L_ChooseDeath, 4 goes to L_Dissolve, 3 goes to
        // L_FadeAccel, and anything above 4 goes straight to L_Fade.
        c.V0 = (uint)((int)c.S0 < 3 ? 1 : 0);
        if (c.V0 != 0u) {
          if (c.S0 == 0u) {
            c.V0 = 1u;
            goto L_Init;
          }
          c.V0 = 1u;
          if (c.S0 != c.V0)
            goto L_Fade;
          goto L_ChooseDeath;
        }
        c.V0 = 4u;
        if (c.S0 == c.V0) {
          c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
          goto L_Dissolve;
        }
        c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
        if (c.V0 != 0u)
          goto L_FadeAccel;
        goto L_Fade;
    // Step 0 runs the reset calls, then sets the word at 0x80070000+25316 to 0xFFFE6000, which is
    // -106496 as a signed value; step 3 later adds 2816 to it per call.
    L_Init: ;
        c.RA = 0x801B7F0Cu;
        BO6_RicResetPose(c, m);
        c.RA = 0x801B7F14u;
        func_us_801B77D8(c, m);
        c.A0 = 0xFFFF0000u;
        c.A0 = c.A0 | 16384u;
        c.RA = 0x801B7F20u;
        func_us_801B9ACC(c, m);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 8396u;
        c.RA = 0x801B7F30u;
        BO6_RicSetAnimation(c, m);
        c.V1 = 0xFFFE0000u;
        c.V1 = c.V1 | 24576u;
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.At = 0x80070000u;
        mem.WriteU32(c.At + 25316u, c.V1);
        c.A0 = 2110u;
        c.RA = 0x801B7F50u;
        // Indirect call through the function pointer stored at 0x80040000-14372, with 2110 as its
        // argument.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S2);
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU8(c.V1 - 16767u);
        c.At = 0x801D0000u;
        // Saves this handler's A0 argument for step 1, which tests its bits 0x8000, 0x4000 and
        // 0x2000.
        mem.WriteU32(c.At + 2036u, c.S3);
        c.V0 = c.V0 + 1u;
        // The step moves to 1 in both branches. The extra call and the two 0x80080000 writes
        // happen only when the byte at 0x80040000-16767 is zero and the word at 0x80090000+30996
        // is also zero.
        if (c.V1 != 0u) {
          mem.WriteU16(c.S2, (ushort)c.V0);
        } else {
          mem.WriteU16(c.S2, (ushort)c.V0);
          c.V0 = 0x80090000u;
          c.V0 = mem.ReadU32(c.V0 + 30996u);
          if (c.V0 != 0u) {
            c.V0 = 10u;
            goto L_SetTimer;
          }
          c.V0 = 10u;
          c.A0 = 23u;
          c.A1 = c.S2 + 25522u;
          c.RA = 0x801B7F90u;
          Dispatcher.Call(c, m, 0x801AC1CCu);
          c.V0 = 2u;
          c.At = 0x80080000u;
          mem.WriteU16(c.At - 14616u, (ushort)c.V0);
          c.V0 = 0x10000u;
          c.At = 0x80080000u;
          mem.WriteU32(c.At - 14612u, c.V0);
        }
        c.V0 = 10u;
    // Both branches meet here with 10 in V0, which goes to the word at 0x80180000+4728 while
    // 0x8220 goes to the halfword at 0x80070000+25326. This path then jumps over the fade to
    // L_Return.
    L_SetTimer: ;
        c.At = 0x80180000u;
        mem.WriteU32(c.At + 4728u, c.V0);
        c.V0 = 0x8220u;
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 25326u, (ushort)c.V0);
        goto L_Return;
    // Step 1 tests bits in priority order 0x8000, 0x4000, 0x2000, with no bit set as the last
    // case. Each case calls func_us_801BB314 with 0, 2, 3 or 1 and stores fade mode 1, 2, 3 or 0
    // in the word at 0x801D0000+2032. For example, a saved value of 0xC000 takes only the 0x8000
    // case and gives mode 1.
    L_ChooseDeath: ;
        c.V1 = 0x801D0000u;
        c.V1 = mem.ReadU32(c.V1 + 2036u);
        c.V0 = c.V1 & 32768u;
        if (c.V0 == 0u) {
          c.V0 = c.V1 & 16384u;
        } else {
          c.V0 = c.V1 & 16384u;
          c.A0 = 0u;
          c.RA = 0x801B7FE8u;
          func_us_801BB314(c, m);
          c.A1 = 0x480000u;
          c.A1 = c.A1 | 33u;
          c.A0 = 0x80070000u;
          c.A0 = mem.ReadU32(c.A0 - 15432u);
          c.A2 = 0u;
          c.RA = 0x801B8000u;
          // 0x801BBDC0 is called with the pointer word from 0x80070000-15432 in A0, a packed value
          // in A1 and 0 in A2; every case repeats this pattern.
          Dispatcher.Call(c, m, 0x801BBDC0u);
          c.A1 = 0x20000u;
          c.A1 = c.A1 | 53u;
          c.A0 = 0x80070000u;
          c.A0 = mem.ReadU32(c.A0 - 15432u);
          c.A2 = 0u;
          c.RA = 0x801B8018u;
          Dispatcher.Call(c, m, 0x801BBDC0u);
          c.At = 0x801D0000u;
          // Stores S0, the step value read at entry, which is 1 on this path; the next case stores
          // S4, which is 2.
          mem.WriteU32(c.At + 2032u, c.S0);
          c.V0 = 128u;
          goto L_SetColors;
        }
        if (c.V0 == 0u) {
          c.V0 = c.V1 & 8192u;
        } else {
          c.V0 = c.V1 & 8192u;
          c.A0 = 2u;
          c.RA = 0x801B8038u;
          func_us_801BB314(c, m);
          c.A1 = 0x4C0000u;
          c.A1 = c.A1 | 33u;
          c.A0 = 0x80070000u;
          c.A0 = mem.ReadU32(c.A0 - 15432u);
          c.A2 = 0u;
          c.RA = 0x801B8050u;
          Dispatcher.Call(c, m, 0x801BBDC0u);
          c.A1 = 0x10000u;
          c.A1 = c.A1 | 48u;
          c.A0 = 0x80070000u;
          c.A0 = mem.ReadU32(c.A0 - 15432u);
          c.A2 = 0u;
          c.RA = 0x801B8068u;
          Dispatcher.Call(c, m, 0x801BBDC0u);
          c.A1 = 0x20000u;
          c.A1 = c.A1 | 48u;
          c.A0 = 0x80070000u;
          c.A0 = mem.ReadU32(c.A0 - 15432u);
          c.A2 = 0u;
          c.RA = 0x801B8080u;
          Dispatcher.Call(c, m, 0x801BBDC0u);
          c.At = 0x801D0000u;
          mem.WriteU32(c.At + 2032u, c.S4);
          c.V0 = 128u;
          goto L_SetColors;
        }
        if (c.V0 != 0u) {
          c.A0 = 3u;
          c.RA = 0x801B80A0u;
          func_us_801BB314(c, m);
          c.A1 = 0x4D0000u;
          c.A1 = c.A1 | 33u;
          c.A0 = 0x80070000u;
          c.A0 = mem.ReadU32(c.A0 - 15432u);
          c.A2 = 0u;
          c.RA = 0x801B80B8u;
          Dispatcher.Call(c, m, 0x801BBDC0u);
          c.A1 = 47u;
          c.A0 = 0x80070000u;
          c.A0 = mem.ReadU32(c.A0 - 15432u);
          c.A2 = 0u;
          c.RA = 0x801B80CCu;
          Dispatcher.Call(c, m, 0x801BBDC0u);
          c.A1 = 0x10000u;
          c.A1 = c.A1 | 47u;
          c.A0 = 0x80070000u;
          c.A0 = mem.ReadU32(c.A0 - 15432u);
          c.A2 = 0u;
          c.RA = 0x801B80E4u;
          Dispatcher.Call(c, m, 0x801BBDC0u);
          c.V0 = 3u;
          c.At = 0x801D0000u;
          mem.WriteU32(c.At + 2032u, c.V0);
          c.V0 = 48u;
          c.At = 0x80070000u;
          // Only the 0x2000 case also writes 48 to the byte at 0x80070000+25328.
          mem.WriteU8(c.At + 25328u, (byte)c.V0);
          c.V0 = 128u;
        } else {
          c.A0 = 1u;
          c.RA = 0x801B810Cu;
          func_us_801BB314(c, m);
          c.A1 = 0x4A0000u;
          c.A1 = c.A1 | 33u;
          c.A0 = 0x80070000u;
          c.A0 = mem.ReadU32(c.A0 - 15432u);
          c.A2 = 0u;
          c.RA = 0x801B8124u;
          Dispatcher.Call(c, m, 0x801BBDC0u);
          c.A1 = 0x50000u;
          c.A1 = c.A1 | 11u;
          c.A0 = 0x80070000u;
          c.A0 = mem.ReadU32(c.A0 - 15432u);
          c.A2 = 0u;
          c.RA = 0x801B813Cu;
          Dispatcher.Call(c, m, 0x801BBDC0u);
          c.At = 0x801D0000u;
          mem.WriteU32(c.At + 2032u, 0u);
          c.V0 = 128u;
        }
    // Sets bytes 24–26, 28–30, 32–34 and 36–38 of the S1 block to 128 and byte 27 to 1, leaving 31
    // and 35 untouched. It then advances the step from 1 to 2 before fading with the chosen mode.
    L_SetColors: ;
        c.A0 = 0x80070000u;
        c.A0 = c.A0 + 25350u;
        mem.WriteU8(c.S1 + 37u, (byte)c.V0);
        mem.WriteU8(c.S1 + 38u, (byte)c.V0);
        mem.WriteU8(c.S1 + 36u, (byte)c.V0);
        mem.WriteU8(c.S1 + 33u, (byte)c.V0);
        mem.WriteU8(c.S1 + 34u, (byte)c.V0);
        mem.WriteU8(c.S1 + 32u, (byte)c.V0);
        mem.WriteU8(c.S1 + 29u, (byte)c.V0);
        mem.WriteU8(c.S1 + 30u, (byte)c.V0);
        mem.WriteU8(c.S1 + 28u, (byte)c.V0);
        mem.WriteU8(c.S1 + 25u, (byte)c.V0);
        mem.WriteU8(c.S1 + 26u, (byte)c.V0);
        mem.WriteU8(c.S1 + 24u, (byte)c.V0);
        c.V0 = mem.ReadU16(c.A0);
        c.V1 = 1u;
        mem.WriteU8(c.S1 + 27u, (byte)c.V1);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.A0, (ushort)c.V0);
        goto L_Fade;
      }
      // Reached only for step 2. The step moves to 3 once the halfword at 0x80070000+25384 equals
      // 4; until then only the fade runs.
      c.V1 = 0x80070000u;
      c.V1 = mem.ReadU16(c.V1 + 25384u);
      c.V0 = 4u;
      if (c.V1 != c.V0)
        goto L_Fade;
      c.V0 = mem.ReadU16(c.S2);
      c.V0 = c.V0 + 1u;
      goto L_NextStep;
  // Step 3 adds 2816 to the word at 25316 each call and only fades until the signed sum reaches
  // 4097. Then that word is divided by 4 and the word at 25312 by 8, both with arithmetic shifts;
  // for example 2000 + 2816 = 4816 becomes 1204.
  L_FadeAccel: ;
      c.V0 = 0x80070000u;
      c.V0 = mem.ReadU32(c.V0 + 25316u);
      c.V1 = c.V0 + 2816u;
      c.V0 = (uint)((int)c.V1 < 4097 ? 1 : 0);
      c.At = 0x80070000u;
      mem.WriteU32(c.At + 25316u, c.V1);
      if (c.V0 != 0u) {
        c.V1 = (uint)((int)c.V1 >> 2);
        goto L_Fade;
      }
      c.V1 = (uint)((int)c.V1 >> 2);
      c.A0 = 0x80180000u;
      c.A0 = c.A0 + 4732u;
      c.A1 = 0x801D0000u;
      c.A1 = c.A1 - 3096u;
      c.V0 = 0x80070000u;
      c.V0 = mem.ReadU32(c.V0 + 25312u);
      c.At = 0x80070000u;
      mem.WriteU32(c.At + 25316u, c.V1);
      c.V0 = (uint)((int)c.V0 >> 3);
      c.At = 0x80070000u;
      mem.WriteU32(c.At + 25312u, c.V0);
      c.RA = 0x801B8210u;
      // StoreImage receives the rectangle at 0x8018127C and the buffer at 0x801CF3E8. Step 4 edits
      // that buffer and passes the same pair to LoadImage.
      SoTN_main.StoreImage(c, m);
      c.V0 = mem.ReadU16(c.S2);
      c.V1 = 64u;
      c.At = 0x801D0000u;
      // Starts the erase cursor at 0 and the remaining-call counter at 64, both for step 4.
      mem.WriteU16(c.At + 2028u, (ushort)0);
      c.At = 0x801D0000u;
      mem.WriteU16(c.At + 2024u, (ushort)c.V1);
      c.V0 = c.V0 + 1u;
  L_NextStep: ;
      mem.WriteU16(c.S2, (ushort)c.V0);
      goto L_Fade;
  // Step 4 does nothing except fade when bit 0 of the word at 0x80040000-13928 is set.
  L_Dissolve: ;
      c.V0 = 0x80040000u;
      c.V0 = mem.ReadU32(c.V0 - 13928u);
      c.V0 = c.V0 & 1u;
      if (c.V0 == 0u) {
        c.V0 = 0x801D0000u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2024u);
        // While the signed counter at 2024 is above 16, the word at 25316 grows by 563 per
        // processed call. Once the counter is 16 or less, both 25312 and 25316 are zeroed instead.
        c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
        if (c.V0 != 0u) {
          c.A3 = 0u;
        } else {
          c.A3 = 0u;
          c.V0 = 0x80070000u;
          c.V0 = mem.ReadU32(c.V0 + 25316u);
          c.V0 = c.V0 + 563u;
          c.At = 0x80070000u;
          mem.WriteU32(c.At + 25316u, c.V0);
          goto L_DissolveRows;
        }
        c.At = 0x80070000u;
        mem.WriteU32(c.At + 25312u, 0u);
        c.At = 0x80070000u;
        mem.WriteU32(c.At + 25316u, 0u);
    L_DissolveRows: ;
        c.A1 = 0x801D0000u;
        c.A1 = c.A1 - 3096u;
        do {
          Interrupts.Poll(c, m);
          c.V1 = 0x801D0000u;
          c.V1 = mem.ReadU16(c.V1 + 2028u);
          c.A0 = 0u;
          c.V0 = c.V1 >> 1;
          c.V0 = c.V0 & 7u;
          c.A2 = c.V0 + c.A1;
          c.V1 = c.V1 << 2;
          c.V1 = c.V1 & 960u;
          c.A2 = c.A2 + c.V1;
          // Clears the chosen nibble in 40 bytes. The offset (i&7)*8 adds 0–56 within the line,
          // and (i>>3)*1024 picks one of five 1024-byte blocks. With v = 35, A2 is the buffer plus
          // 129 and low nibbles are cleared.
          do {
            Interrupts.Poll(c, m);
            c.V0 = 0x801D0000u;
            c.V0 = mem.ReadU16(c.V0 + 2028u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
              c.V0 = c.A0 & 7u;
            } else {
              c.V0 = c.A0 & 7u;
              c.V1 = (uint)((int)c.A0 >> 3);
              c.V1 = c.V1 << 10;
              c.V0 = c.V0 << 3;
              c.V0 = c.V0 + c.A2;
              c.V1 = c.V1 + c.V0;
              c.V0 = mem.ReadU8(c.V1);
              c.V0 = c.V0 & 240u;
              goto L_WritePixel;
            }
            c.V1 = (uint)((int)c.A0 >> 3);
            c.V1 = c.V1 << 10;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.A2;
            c.V1 = c.V1 + c.V0;
            c.V0 = mem.ReadU8(c.V1);
            c.V0 = c.V0 & 15u;
        L_WritePixel: ;
            mem.WriteU8(c.V1, (byte)c.V0);
            c.A0 = c.A0 + 1u;
            c.V0 = (uint)((int)c.A0 < 40 ? 1 : 0);
          } while (c.V0 != 0u);
          c.V0 = 0x801D0000u;
          c.V0 = mem.ReadU16(c.V0 + 2028u);
          c.A3 = c.A3 + 1u;
          // Steps the cursor by 35 modulo 256. Because 35 is odd, 256 steps visit every cursor
          // value once, so 64 processed calls starting from the 0 and 64 set in step 3 clear each
          // nibble of the 5120 bytes exactly once.
          c.V0 = c.V0 + 35u;
          c.V0 = c.V0 & 255u;
          c.At = 0x801D0000u;
          mem.WriteU16(c.At + 2028u, (ushort)c.V0);
          c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
        } while (c.V0 != 0u);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 4732u;
        c.RA = 0x801B8364u;
        SoTN_main.LoadImage(c, m);
        c.V0 = 0x801D0000u;
        c.V0 = mem.ReadU16(c.V0 + 2024u);
        // When the counter reaches 0, the word at 25316 and byte 27 of the S1 block are cleared
        // and the step is set to 128, after which this handler only fades.
        c.V0 = c.V0 - 1u;
        c.At = 0x801D0000u;
        mem.WriteU16(c.At + 2024u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
          c.V0 = 128u;
        } else {
          c.V0 = 128u;
          c.At = 0x80070000u;
          mem.WriteU32(c.At + 25316u, 0u);
          mem.WriteU8(c.S1 + 27u, (byte)0);
          c.At = 0x80070000u;
          mem.WriteU16(c.At + 25350u, (ushort)c.V0);
        }
      }
  // The fade depends on the mode in the word at 0x801D0000+2032. Mode 0 raises byte 24 by 2 up to
  // 248 and lowers byte 25 by 2 until it is below 9, copying 24 to bytes 28, 32 and 36 and 25 to
  // the rest; starting from 128, both stop after 60 calls. V0 ends as mode minus 1, so the
  // unsigned test below selects modes 1 and 2.
  L_Fade: ;
      if (c.S5 == 0u) {
        c.V0 = 0x801D0000u;
        c.V0 = mem.ReadU32(c.V0 + 2032u);
        if (c.V0 != 0u) {
          c.V0 = c.V0 - 1u;
        } else {
          c.V0 = c.V0 - 1u;
          c.V0 = mem.ReadU8(c.S1 + 24u);
          c.V0 = (uint)(c.V0 < 248u ? 1 : 0);
          if (c.V0 != 0u) {
            c.V0 = mem.ReadU8(c.S1 + 24u);
            c.V0 = c.V0 + 2u;
            mem.WriteU8(c.S1 + 24u, (byte)c.V0);
          }
          c.V0 = mem.ReadU8(c.S1 + 25u);
          c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
          if (c.V0 == 0u) {
            c.V0 = mem.ReadU8(c.S1 + 25u);
            // Adding 254 to a byte and truncating is a decrement by 2, and the check against 9
            // stops it once it falls below 9.
            c.V0 = c.V0 + 254u;
            mem.WriteU8(c.S1 + 25u, (byte)c.V0);
          }
          c.V1 = mem.ReadU8(c.S1 + 24u);
          c.V0 = mem.ReadU8(c.S1 + 25u);
          mem.WriteU8(c.S1 + 28u, (byte)c.V1);
          mem.WriteU8(c.S1 + 32u, (byte)c.V1);
          mem.WriteU8(c.S1 + 36u, (byte)c.V1);
          mem.WriteU8(c.S1 + 37u, (byte)c.V0);
          mem.WriteU8(c.S1 + 38u, (byte)c.V0);
          mem.WriteU8(c.S1 + 33u, (byte)c.V0);
          mem.WriteU8(c.S1 + 34u, (byte)c.V0);
          mem.WriteU8(c.S1 + 29u, (byte)c.V0);
          mem.WriteU8(c.S1 + 30u, (byte)c.V0);
          mem.WriteU8(c.S1 + 26u, (byte)c.V0);
          c.V0 = 0x801D0000u;
          c.V0 = mem.ReadU32(c.V0 + 2032u);
          c.V0 = c.V0 - 1u;
        }
        // Modes 1 and 2 lower byte 25 by 2 while it is 9 or more and copy it into all eleven other
        // fade bytes.
        c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
        if (c.V0 != 0u) {
          c.V0 = mem.ReadU8(c.S1 + 25u);
          c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
          if (c.V0 == 0u) {
            c.V0 = mem.ReadU8(c.S1 + 25u);
            c.V0 = c.V0 + 254u;
            mem.WriteU8(c.S1 + 25u, (byte)c.V0);
          }
          c.V0 = mem.ReadU8(c.S1 + 25u);
          mem.WriteU8(c.S1 + 37u, (byte)c.V0);
          mem.WriteU8(c.S1 + 38u, (byte)c.V0);
          mem.WriteU8(c.S1 + 33u, (byte)c.V0);
          mem.WriteU8(c.S1 + 34u, (byte)c.V0);
          mem.WriteU8(c.S1 + 29u, (byte)c.V0);
          mem.WriteU8(c.S1 + 30u, (byte)c.V0);
          mem.WriteU8(c.S1 + 26u, (byte)c.V0);
          mem.WriteU8(c.S1 + 24u, (byte)c.V0);
          mem.WriteU8(c.S1 + 28u, (byte)c.V0);
          mem.WriteU8(c.S1 + 32u, (byte)c.V0);
          mem.WriteU8(c.S1 + 36u, (byte)c.V0);
        }
        // Mode 3 lowers byte 24 by 1, only on calls where bit 0 of the word at 0x80040000-13928 is
        // set, until it drops below 9. It copies byte 24 to bytes 26, 28, 30, 32, 34, 36 and 38,
        // while bytes 25, 29, 33 and 37 keep their value.
        c.V1 = 0x801D0000u;
        c.V1 = mem.ReadU32(c.V1 + 2032u);
        c.V0 = 3u;
        if (c.V1 == c.V0) {
          c.V0 = mem.ReadU8(c.S1 + 24u);
          c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
          if (c.V0 == 0u) {
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 13928u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
              c.V0 = mem.ReadU8(c.S1 + 24u);
              c.V0 = c.V0 + 255u;
              mem.WriteU8(c.S1 + 24u, (byte)c.V0);
            }
          }
          c.V0 = mem.ReadU8(c.S1 + 24u);
          mem.WriteU8(c.S1 + 26u, (byte)c.V0);
          mem.WriteU8(c.S1 + 30u, (byte)c.V0);
          mem.WriteU8(c.S1 + 34u, (byte)c.V0);
          mem.WriteU8(c.S1 + 38u, (byte)c.V0);
          mem.WriteU8(c.S1 + 28u, (byte)c.V0);
          mem.WriteU8(c.S1 + 32u, (byte)c.V0);
          mem.WriteU8(c.S1 + 36u, (byte)c.V0);
        }
      }
  // All remaining paths rejoin here to restore the saved registers and release the 48-byte frame.
  L_Return: ;
      c.RA = mem.ReadU32(c.SP + 40u);
      c.S5 = mem.ReadU32(c.SP + 36u);
      c.S4 = mem.ReadU32(c.SP + 32u);
      c.S3 = mem.ReadU32(c.SP + 28u);
      c.S2 = mem.ReadU32(c.SP + 24u);
      c.S1 = mem.ReadU32(c.SP + 20u);
      c.S0 = mem.ReadU32(c.SP + 16u);
      c.SP = c.SP + 48u;
    }
    /// <summary>
    /// On step 0 it adds 14336 to the word at 0x80070000+25316 each call; once the sum is positive,
    /// the word is zeroed and the step set to 1. For example -30000 goes to -15664, then -1328,
    /// then 13008, so the third call advances, while a sum of exactly 0 stays in step 0. On later
    /// steps it waits for a nonzero halfword at 0x801D0000+5734, then clears 5726 and 5724, calls
    /// BO6_RicSetStep with 5 and sets the animation at 0x801820B0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicStepStandInAir(CpuContext c, IMemory m) {
      PSMemory mem = (PSMemory)m;
      c.SP = c.SP - 24u;
      c.V1 = 0x80070000u;
      c.V1 = c.V1 + 25350u;
      mem.WriteU32(c.SP + 16u, c.RA);
      c.V0 = mem.ReadU16(c.V1);
      if (c.V0 == 0u) {
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 + 25316u);
        c.V0 = c.V0 + 14336u;
        c.At = 0x80070000u;
        mem.WriteU32(c.At + 25316u, c.V0);
        if ((int)c.V0 <= 0) {
          c.V0 = 1u;
        } else {
          c.V0 = 1u;
          c.At = 0x80070000u;
          mem.WriteU32(c.At + 25316u, 0u);
          mem.WriteU16(c.V1, (ushort)c.V0);
        }
      } else {
        c.V0 = 0x801D0000u;
        c.V0 = mem.ReadU16(c.V0 + 5734u);
        if (c.V0 != 0u) {
          c.At = 0x801D0000u;
          mem.WriteU16(c.At + 5726u, (ushort)0);
          c.A0 = 5u;
          c.RA = 0x801B85B4u;
          BO6_RicSetStep(c, m);
          c.A0 = 0x80180000u;
          c.A0 = c.A0 + 8368u;
          c.RA = 0x801B85C4u;
          BO6_RicSetAnimation(c, m);
          c.At = 0x801D0000u;
          mem.WriteU16(c.At + 5724u, (ushort)0);
        }
      }
      c.RA = mem.ReadU32(c.SP + 16u);
      c.SP = c.SP + 24u;
    }
    /// <summary>
    /// When the signed halfword at 0x80070000+25390 reads 181 and the one at 25386 reads 1, it
    /// calls 0x801BBDC0 with A1 = 35, then the function pointer at 0x80040000-14372 with 1583.
    /// Separately, once 25386 is negative, it calls BO6_RicSetStand with 0, clears 0x801D0000+5726,
    /// calls 0x801BBDC0 with A1 = 0x450021 and writes 0x800 to the halfword at 0x801D0000+5624. The
    /// halfword at 25386 is re-read after the first calls, so a change they make is seen within the
    /// same call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicStepEnableFlameWhip(CpuContext c, IMemory m) {
      PSMemory mem = (PSMemory)m;
      c.SP = c.SP - 24u;
      c.V1 = 0x80070000u;
      c.V1 = (uint)(short)mem.ReadU16(c.V1 + 25390u);
      c.V0 = 181u;
      if (c.V1 != c.V0) {
        mem.WriteU32(c.SP + 16u, c.RA);
      } else {
        mem.WriteU32(c.SP + 16u, c.RA);
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 25386u);
        c.V0 = 1u;
        if (c.V1 != c.V0) {
          c.A1 = 35u;
        } else {
          c.A1 = 35u;
          c.A0 = 0x80070000u;
          c.A0 = mem.ReadU32(c.A0 - 15432u);
          c.A2 = 0u;
          c.RA = 0x801B8618u;
          Dispatcher.Call(c, m, 0x801BBDC0u);
          c.V0 = 0x80040000u;
          c.V0 = mem.ReadU32(c.V0 - 14372u);
          c.A0 = 1583u;
          c.RA = 0x801B862Cu;
          Dispatcher.Call(c, m, c.V0);
        }
      }
      c.V0 = 0x80070000u;
      c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25386u);
      if ((int)c.V0 < 0) {
        c.A0 = 0u;
        c.RA = 0x801B8648u;
        BO6_RicSetStand(c, m);
        c.A1 = 0x450000u;
        c.A1 = c.A1 | 33u;
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.At = 0x801D0000u;
        mem.WriteU16(c.At + 5726u, (ushort)0);
        c.A2 = 0u;
        c.RA = 0x801B8668u;
        Dispatcher.Call(c, m, 0x801BBDC0u);
        c.V0 = 0x800u;
        c.At = 0x801D0000u;
        mem.WriteU16(c.At + 5624u, (ushort)c.V0);
      }
      c.RA = mem.ReadU32(c.SP + 16u);
      c.SP = c.SP + 24u;
    }
    /// <summary>
    /// Calls BO6_RicSetStand with 0 and clears the halfword at 0x801D0000+5726 once the signed
    /// halfword at 0x80070000+25386 goes negative; otherwise it only builds and drops its frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicStepHydrostorm(CpuContext c, IMemory m) {
      PSMemory mem = (PSMemory)m;
      c.V0 = 0x80070000u;
      c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25386u);
      c.SP = c.SP - 24u;
      if ((int)c.V0 >= 0) {
        mem.WriteU32(c.SP + 16u, c.RA);
      } else {
        mem.WriteU32(c.SP + 16u, c.RA);
        c.A0 = 0u;
        c.RA = 0x801B86A0u;
        BO6_RicSetStand(c, m);
        c.At = 0x801D0000u;
        mem.WriteU16(c.At + 5726u, (ushort)0);
      }
      c.RA = mem.ReadU32(c.SP + 16u);
      c.SP = c.SP + 24u;
    }
    /// <summary>
    /// Takes the same exit as the handler above, but triggered by a nonzero halfword at
    /// 0x801D0000+5734.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicStepGenericSubwpnCrash(CpuContext c, IMemory m) {
      PSMemory mem = (PSMemory)m;
      c.V0 = 0x801D0000u;
      c.V0 = mem.ReadU16(c.V0 + 5734u);
      c.SP = c.SP - 24u;
      if (c.V0 == 0u) {
        mem.WriteU32(c.SP + 16u, c.RA);
      } else {
        mem.WriteU32(c.SP + 16u, c.RA);
        c.A0 = 0u;
        c.RA = 0x801B86D4u;
        BO6_RicSetStand(c, m);
        c.At = 0x801D0000u;
        mem.WriteU16(c.At + 5726u, (ushort)0);
      }
      c.RA = mem.ReadU32(c.SP + 16u);
      c.SP = c.SP + 24u;
    }
    /// <summary>
    /// On step 0 it loads a countdown of 512 into the word at 0x801D0000+2040, sets step 1 and
    /// skips BO6_RicCheckFacing for that call. Each later call checks facing and decrements the
    /// countdown. The 512th later call reaches 0, clears 5726, calls BO6_RicSetStand with 0 and
    /// sets the halfword at 5734 to 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicStepThrowDaggers(CpuContext c, IMemory m) {
      PSMemory mem = (PSMemory)m;
      c.SP = c.SP - 24u;
      c.A0 = 0x80070000u;
      c.A0 = c.A0 + 25350u;
      mem.WriteU32(c.SP + 16u, c.RA);
      c.V0 = mem.ReadU16(c.A0);
      if (c.V0 != 0u) {
        c.V1 = 512u;
      } else {
        c.V1 = 512u;
        c.V0 = mem.ReadU16(c.A0);
        c.At = 0x801D0000u;
        mem.WriteU32(c.At + 2040u, c.V1);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.A0, (ushort)c.V0);
        goto L_CheckHit;
      }
      c.RA = 0x801B872Cu;
      BO6_RicCheckFacing(c, m);
      c.V0 = 0x801D0000u;
      c.V0 = mem.ReadU32(c.V0 + 2040u);
      c.V0 = c.V0 - 1u;
      c.At = 0x801D0000u;
      mem.WriteU32(c.At + 2040u, c.V0);
      if (c.V0 == 0u) {
        c.At = 0x801D0000u;
        mem.WriteU16(c.At + 5726u, (ushort)0);
        c.A0 = 0u;
        c.RA = 0x801B875Cu;
        BO6_RicSetStand(c, m);
        c.V0 = 1u;
        c.At = 0x801D0000u;
        mem.WriteU16(c.At + 5734u, (ushort)c.V0);
      }
  // Checked on every call, including the first: if bit 0x40 of the word at 0x801D0000+5604 is set,
  // it calls func_us_801B9E70, clears 5726, sets 5734 to 1 and zeroes the countdown.
  L_CheckHit: ;
      c.V0 = 0x801D0000u;
      c.V0 = mem.ReadU32(c.V0 + 5604u);
      c.V0 = c.V0 & 64u;
      if (c.V0 != 0u) {
        c.RA = 0x801B8788u;
        func_us_801B9E70(c, m);
        c.V0 = 1u;
        c.At = 0x801D0000u;
        mem.WriteU16(c.At + 5726u, (ushort)0);
        c.At = 0x801D0000u;
        mem.WriteU16(c.At + 5734u, (ushort)c.V0);
        c.At = 0x801D0000u;
        mem.WriteU32(c.At + 2040u, 0u);
      }
      c.RA = mem.ReadU32(c.SP + 16u);
      c.SP = c.SP + 24u;
    }
  }
}
