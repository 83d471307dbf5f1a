using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_rno4 {
#if false // Left out of the build (see README): needs func_801D2ED0, which nothing defines
  /// <summary>
  /// Runs once per frame for the object at A0, which is kept in S3. It probes up to a counted run
  /// of points and spawns effect objects when a hit starts or ends. It may also shift the object at
  /// FP sideways. At the end it stores this frame's probe state in the object for the next call.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public static void func_801D3000(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    // The probe x is the halfword at FP+2 plus the halfword at 0x8007308E, cut to 16 bits at
    // SP+24. L14 subtracts the same offset back when placing an effect.
    c.V0 = 0x80070000 /* 2147942400 */;
    c.V0 = mem.ReadU16(c.V0 + 13274);
    c.V1 = 0x80070000 /* 2147942400 */;
    c.V1 = mem.ReadU16(c.V1 + 12430);
    // Frame layout: registers are saved at SP+120..156. SP+16/18 take the two halfwords written by
    // the probe, SP+24/32 the probe x and y, SP+40 the probe result, SP+48 the hit index times 8,
    // and SP+56 the vertical offset.
    c.SP = c.SP - 160;
    mem.WriteU32(c.SP + 144, c.S6);
    c.S6 = 0x80070000 /* 2147942400 */;
    c.S6 = mem.ReadU32(c.S6 + 12076);
    mem.WriteU32(c.SP + 132, c.S3);
    mem.WriteU32(c.SP + 152, c.FP);
    c.FP = 0x80070000 /* 2147942400 */;
    c.FP = c.FP + 13272;
    mem.WriteU32(c.SP + 156, c.RA);
    mem.WriteU32(c.SP + 148, c.S7);
    mem.WriteU32(c.SP + 140, c.S5);
    mem.WriteU32(c.SP + 136, c.S4);
    mem.WriteU32(c.SP + 128, c.S2);
    mem.WriteU32(c.SP + 124, c.S1);
    mem.WriteU32(c.SP + 120, c.S0);
    c.V0 = c.V0 + c.V1;
    mem.WriteU16(c.SP + 24, (ushort)c.V0);
    // Flag bits of the word at 0x80072F2C pick the vertical offset (SP+56) and the hit-value limit
    // S7. With no bit of 0x27 set they are -15 and 40. With bit 0x20 the offset is 25-S7: 15 with
    // S7=10 when bit 0x4 is also set, else 5 with S7=20. Bits 0x3 give -7 and 12, and bit 0x4
    // alone gives 5 and 20.
    c.V0 = c.S6 & 0x27;
    if (c.V0 == 0) { c.S3 = c.A0;
      goto L4; }
    c.S3 = c.A0;
    c.V0 = c.S6 & 0x20;
    if (c.V0 == 0) { c.V0 = c.S6 & 0x4;
      goto L1; }
    c.V0 = c.S6 & 0x4;
    if (c.V0 == 0) { c.S7 = 20;
      goto L0; }
    c.S7 = 20;
    // Both paths leave with S7 set to 20, and this path then replaces it with 10.
    c.S7 = 10;
    L0:
    c.V0 = 25;
    c.V0 = c.V0 - c.S7;
    mem.WriteU16(c.SP + 56, (ushort)c.V0);
    goto L6;
    L1:
    c.V0 = c.S6 & 0x3;
    if (c.V0 == 0) { c.T0 = 0xfff9;
      goto L2; }
    c.T0 = 0xfff9;
    c.S7 = 12;
    goto L5;
    L2:
    c.V0 = c.S6 & 0x4;
    if (c.V0 == 0) { c.T0 = 0x5;
      goto L6; }
    c.T0 = 0x5;
    c.S7 = 20;
    goto L5;
    L3:
    Interrupts.Poll(c, m);
    // The index is stored times 8. Doubling it later gives the 16-byte stride of the table at
    // 0x80180E60, whose halfwords at +0, +6, +8 and +10 are read below. Index 3 gives 24, which
    // becomes byte offset 48.
    c.S0 = c.S0 << 3;
    mem.WriteU16(c.SP + 48, (ushort)c.S0);
    goto L7;
    L4:
    c.S7 = 40;
    c.T0 = 0xfff1;
    L5:
    mem.WriteU16(c.SP + 56, (ushort)c.T0);
    L6:
    c.S2 = 0;
    c.V0 = mem.ReadU16(c.FP + 6);
    c.V1 = 0x80070000 /* 2147942400 */;
    c.V1 = mem.ReadU16(c.V1 + 12434);
    // The halfword at A0+48 packs a signed probe count in its high byte and the first index in its
    // low byte. For example, 0x0305 probes indices 5, 6 and 7. A count of zero or less skips
    // probing.
    c.S4 = mem.ReadU16(c.S3 + 48);
    c.T0 = mem.ReadU16(c.SP + 56);
    c.V0 = c.V0 + c.V1;
    c.V0 = c.T0 + c.V0;
    c.S1 = c.S4;
    mem.WriteU16(c.SP + 32, (ushort)c.V0);
    c.V0 = c.S1 << 16;
    c.V0 = (uint)((int)c.V0 >> 24);
    if ((int)c.V0 <= 0) { c.S4 = c.S4 & 0xff;
      goto L7; }
    c.S4 = c.S4 & 0xff;
    c.T0 = mem.ReadU16(c.SP + 24);
    c.S1 = c.V0;
    c.S5 = c.T0 << 16;
    // The first nonzero result from func_801D2ED0 ends the loop. With no hit, S4 ends as the first
    // index plus the count.
    do {
      Interrupts.Poll(c, m);
      c.V0 = c.S4 << 16;
      c.S0 = (uint)((int)c.V0 >> 16);
      c.A0 = c.S0;
      c.A1 = (uint)((int)c.S5 >> 16);
      c.T0 = mem.ReadU16(c.SP + 32);
      c.A3 = c.SP + 16;
      c.A2 = c.T0 << 16;
      c.A2 = (uint)((int)c.A2 >> 16);
      c.RA = 0x801D3130;
      func_801D2ED0(c, m);
      mem.WriteU16(c.SP + 40, (ushort)c.V0);
      c.V0 = mem.ReadU16(c.SP + 40);
      if (c.V0 != 0) { c.V0 = c.S2 + 1;
        goto L3; }
      c.V0 = c.S2 + 1;
      c.S2 = c.V0;
      c.V0 = c.V0 << 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      c.V0 = (uint)((int)c.V0 < (int)c.S1 ? 1 : 0);
      if (c.V0 == 0) { c.S4 = c.S4 + 1;
        goto L7; }
      c.S4 = c.S4 + 1;
    } while (true);
    L7:
    c.A1 = 0x80070000 /* 2147942400 */;
    c.A1 = mem.ReadU32(c.A1 + 12488);
    c.A0 = 0x801C0000 /* 2149318656 */;
    c.A0 = c.A0 + 17932;
    c.RA = 0x801D3174;
    SoTN_main.FntPrint(c, m);
    c.S0 = mem.ReadU16(c.SP + 40);
    c.A0 = 0x801C0000 /* 2149318656 */;
    c.A0 = c.A0 + 17944;
    c.A1 = c.S0;
    c.RA = 0x801D3188;
    SoTN_main.FntPrint(c, m);
    c.A1 = (uint)((short)mem.ReadU16(c.SP + 16));
    c.A2 = (uint)((short)mem.ReadU16(c.SP + 18));
    c.A0 = 0x801C0000 /* 2149318656 */;
    c.A0 = c.A0 + 17960;
    c.RA = 0x801D31A0;
    SoTN_main.FntPrint(c, m);
    c.T0 = mem.ReadU16(c.SP + 40);
    c.V0 = mem.ReadU16(c.S3 + 44);
    // From here on S4 is the probe result without bit 15, not the index. It is the hit value added
    // to effect heights and written to the globals at L37. When A0+44 is zero the object is only
    // initialized, but this frame's state is still saved.
    c.S1 = c.T0 & 0x7fff;
    if (c.V0 == 0) { c.S4 = c.S1;
      goto L40; }
    c.S4 = c.S1;
    // The signed halfword at FP+14 chooses the path. A value of zero, or any of bits 0x3 in the
    // flag word, goes to L25.
    c.V1 = (uint)((short)mem.ReadU16(c.FP + 14));
    if (c.V1 == 0) { c.V0 = c.S6 & 0x3;
      goto L25; }
    c.V0 = c.S6 & 0x3;
    if (c.V0 != 0) { goto L25; }
    if ((int)c.V1 <= 0) { goto L16; }
    // Positive case: effects spawn only when last frame hit (A0+124) with a value below 17 and
    // this frame did not.
    if (c.S0 != 0) { goto L36; }
    c.V0 = (uint)((short)mem.ReadU16(c.S3 + 124));
    if (c.V0 == 0) { c.S1 = c.V0;
      goto L36; }
    c.S1 = c.V0;
    c.V0 = c.S1 & 0x7fff;
    c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
    if (c.V0 == 0) { goto L36; }
    // Builds a packed code from last frame's stored probe. Bits 11 and up hold 14 minus the first
    // probe halfword, or the second one plus 14. Table field +0 goes to bit 8, and field +8 or +6
    // goes to bit 5.
    c.A0 = (uint)((short)mem.ReadU16(c.S3 + 140));
    c.S1 = mem.ReadU16(c.S3 + 136);
    c.V0 = (uint)((int)c.A0 < 14 ? 1 : 0);
    if (c.V0 == 0) { c.V1 = 14;
      goto L8; }
    c.V1 = 14;
    c.V1 = c.V1 - c.A0;
    c.V0 = c.S1 << 16;
    c.V0 = (uint)((int)c.V0 >> 15);
    c.V1 = c.V1 << 11;
    c.At = 0x80180000 /* 2149056512 */;
    c.At = c.At + c.V0;
    c.A0 = (uint)((short)mem.ReadU16(c.At + 3680));
    c.At = 0x80180000 /* 2149056512 */;
    c.At = c.At + c.V0;
    c.V0 = (uint)((short)mem.ReadU16(c.At + 3688));
    c.A0 = c.A0 << 8;
    c.V1 = c.V1 + c.A0;
    c.V0 = c.V0 << 5;
    c.S2 = c.V1 + c.V0;
    goto L10;
    L8:
    c.A0 = (uint)((short)mem.ReadU16(c.S3 + 142));
    c.V0 = (uint)((int)c.A0 < 14 ? 1 : 0);
    if (c.V0 == 0) { c.A0 = c.A0 + 14;
      goto L9; }
    c.A0 = c.A0 + 14;
    c.V0 = c.S1 << 16;
    c.V0 = (uint)((int)c.V0 >> 15);
    c.A0 = c.A0 << 11;
    c.At = 0x80180000 /* 2149056512 */;
    c.At = c.At + c.V0;
    c.V1 = (uint)((short)mem.ReadU16(c.At + 3680));
    c.At = 0x80180000 /* 2149056512 */;
    c.At = c.At + c.V0;
    c.V0 = (uint)((short)mem.ReadU16(c.At + 3686));
    c.V1 = c.V1 << 8;
    c.A0 = c.A0 + c.V1;
    c.V0 = c.V0 << 5;
    c.S2 = c.A0 + c.V0;
    goto L10;
    L9:
    c.V0 = c.S1 << 16;
    c.V0 = (uint)((int)c.V0 >> 15);
    c.At = 0x80180000 /* 2149056512 */;
    c.At = c.At + c.V0;
    c.V0 = (uint)((short)mem.ReadU16(c.At + 3680));
    c.S2 = c.V0 << 8;
    L10:
    c.V0 = c.S2 >> 8;
    c.V0 = c.V0 & 0x7;
    c.V1 = c.V0;
    if (c.V1 == 0) { c.S1 = c.V0;
      goto L11; }
    c.S1 = c.V0;
    c.V0 = 0x7;
    if (c.V1 != c.V0) { c.V0 = c.S1 << 16;
      goto L13; }
    c.V0 = c.S1 << 16;
    L11:
    c.V0 = c.S2 >> 5;
    c.V0 = c.V0 & 0x7;
    c.V1 = c.V0;
    if (c.V1 == 0) { c.S1 = c.V0;
      goto L12; }
    c.S1 = c.V0;
    c.V0 = 0x7;
    if (c.V1 != c.V0) { c.V0 = c.S1 << 16;
      goto L13; }
    c.V0 = c.S1 << 16;
    L12:
    c.S1 = 0;
    c.V0 = c.S1 << 16;
    L13:
    if (c.V0 == 0) { c.S6 = c.S1 << 4;
      goto L14; }
    c.S6 = c.S1 << 4;
    c.S2 = 0;
    c.S5 = 0x80080000 /* 2148007936 */;
    c.S5 = c.S5 - 10152;
    c.S7 = 0x80180000 /* 2149056512 */;
    c.S7 = c.S7 + 3690;
    c.T0 = mem.ReadU16(c.SP + 56);
    // On this path the probe result is zero, so the height added is only the vertical offset.
    c.S1 = c.T0 + c.S4;
    do {
      Interrupts.Poll(c, m);
      c.A0 = c.S5;
      c.A1 = c.S5 + 6016;
      c.RA = 0x801D3330;
      RNO4_AllocEntity(c, m);
      c.S0 = c.V0;
      if (c.S0 == 0) { c.A0 = 0x19;
        goto L36; }
      c.A0 = 0x19;
      c.A1 = c.FP;
      c.A2 = c.S0;
      c.RA = 0x801D3348;
      RNO4_CreateEntityFromEntity(c, m);
      c.V0 = mem.ReadU16(c.S3 + 136);
      c.V1 = mem.ReadU16(c.S0 + 6);
      c.V0 = c.V0 << 1;
      c.V0 = c.V0 + c.S7;
      c.V0 = mem.ReadU16(c.V0);
      c.V1 = c.V1 + c.S1;
      mem.WriteU16(c.S0 + 6, (ushort)c.V1);
      c.V0 = c.V0 + c.S6;
      c.V0 = c.S2 + c.V0;
      mem.WriteU16(c.S0 + 48, (ushort)c.V0);
      c.V0 = c.S2 + 1;
      c.S2 = c.V0;
      c.V0 = c.V0 << 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      c.V1 = mem.ReadU16(c.FP + 36);
      c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
      if (c.V0 == 0) { mem.WriteU16(c.S0 + 36, (ushort)c.V1);
        goto L36; }
      mem.WriteU16(c.S0 + 36, (ushort)c.V1);
    } while (true);
    // Type 0 spawns one 0x17 effect at last frame's stored position, with the offsets subtracted.
    // Last frame's hit value, without bit 15, is added to y.
    L14:
    c.A0 = 0x80080000 /* 2148007936 */;
    c.A0 = c.A0 - 10152;
    c.A1 = c.A0 + 6016;
    c.RA = 0x801D33A8;
    RNO4_AllocEntity(c, m);
    c.S0 = c.V0;
    if (c.S0 == 0) { c.A0 = 0x17;
      goto L36; }
    c.A0 = 0x17;
    c.A1 = c.FP;
    c.A2 = c.S0;
    c.RA = 0x801D33C0;
    RNO4_CreateEntityFromEntity(c, m);
    c.V0 = mem.ReadU16(c.S3 + 128);
    c.V1 = 0x80070000 /* 2147942400 */;
    c.V1 = mem.ReadU16(c.V1 + 12430);
    c.V0 = c.V0 - c.V1;
    mem.WriteU16(c.S0 + 2, (ushort)c.V0);
    c.V1 = mem.ReadU16(c.S3 + 124);
    c.V0 = mem.ReadU16(c.S3 + 130);
    c.A0 = 0x80070000 /* 2147942400 */;
    c.A0 = mem.ReadU16(c.A0 + 12434);
    c.V1 = c.V1 & 0x7fff;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 - c.A0;
    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.FP + 36);
    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
    // The word at FP+12 is compared signed with 0xFFFC0000, which is -4 in its upper half; a value
    // above it makes field +48 the packed code plus 1.
    c.V1 = mem.ReadU32(c.FP + 12);
    c.V0 = 0xFFFC0000;
    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
    if (c.V0 == 0) { c.V0 = c.S2 + 1;
      goto L15; }
    c.V0 = c.S2 + 1;
    mem.WriteU16(c.S0 + 48, (ushort)c.V0);
    goto L36;
    L15:
    mem.WriteU16(c.S0 + 48, (ushort)c.S2);
    goto L36;
    L16:
    if (c.S0 == 0) { c.V0 = (uint)((int)c.S1 < 9 ? 1 : 0);
      goto L36; }
    c.V0 = (uint)((int)c.S1 < 9 ? 1 : 0);
    if (c.V0 == 0) { goto L36; }
    c.V0 = mem.ReadU16(c.S3 + 124);
    if (c.V0 != 0) { goto L36; }
    c.A0 = (uint)((short)mem.ReadU16(c.SP + 16));
    c.V0 = (uint)((int)c.A0 < 14 ? 1 : 0);
    if (c.V0 == 0) { c.V1 = 14;
      goto L17; }
    c.V1 = 14;
    c.V1 = c.V1 - c.A0;
    c.V0 = mem.ReadU16(c.SP + 48);
    c.V1 = c.V1 << 11;
    c.V0 = c.V0 << 1;
    c.At = 0x80180000 /* 2149056512 */;
    c.At = c.At + c.V0;
    c.A0 = (uint)((short)mem.ReadU16(c.At + 3680));
    c.At = 0x80180000 /* 2149056512 */;
    c.At = c.At + c.V0;
    c.V0 = (uint)((short)mem.ReadU16(c.At + 3688));
    c.A0 = c.A0 << 8;
    c.V1 = c.V1 + c.A0;
    c.V0 = c.V0 << 5;
    c.S2 = c.V1 + c.V0;
    goto L19;
    L17:
    c.A0 = (uint)((short)mem.ReadU16(c.SP + 18));
    c.V0 = (uint)((int)c.A0 < 14 ? 1 : 0);
    if (c.V0 == 0) { c.A0 = c.A0 + 14;
      goto L18; }
    c.A0 = c.A0 + 14;
    c.V0 = mem.ReadU16(c.SP + 48);
    c.A0 = c.A0 << 11;
    c.V0 = c.V0 << 1;
    c.At = 0x80180000 /* 2149056512 */;
    c.At = c.At + c.V0;
    c.V1 = (uint)((short)mem.ReadU16(c.At + 3680));
    c.At = 0x80180000 /* 2149056512 */;
    c.At = c.At + c.V0;
    c.V0 = (uint)((short)mem.ReadU16(c.At + 3686));
    c.V1 = c.V1 << 8;
    c.A0 = c.A0 + c.V1;
    c.V0 = c.V0 << 5;
    c.S2 = c.A0 + c.V0;
    goto L19;
    L18:
    c.V0 = mem.ReadU16(c.SP + 48);
    c.V0 = c.V0 << 1;
    c.At = 0x80180000 /* 2149056512 */;
    c.At = c.At + c.V0;
    c.V0 = (uint)((short)mem.ReadU16(c.At + 3680));
    c.S2 = c.V0 << 8;
    L19:
    c.V0 = c.S2 >> 8;
    c.V0 = c.V0 & 0x7;
    c.V1 = c.V0;
    if (c.V1 == 0) { c.S1 = c.V0;
      goto L20; }
    c.S1 = c.V0;
    c.V0 = 0x7;
    if (c.V1 != c.V0) { c.V0 = c.S1 << 16;
      goto L22; }
    c.V0 = c.S1 << 16;
    L20:
    c.V0 = c.S2 >> 5;
    c.V0 = c.V0 & 0x7;
    c.V1 = c.V0;
    if (c.V1 == 0) { c.S1 = c.V0;
      goto L21; }
    c.S1 = c.V0;
    c.V0 = 0x7;
    if (c.V1 != c.V0) { c.V0 = c.S1 << 16;
      goto L22; }
    c.V0 = c.S1 << 16;
    L21:
    c.S1 = 0;
    c.V0 = c.S1 << 16;
    L22:
    if (c.V0 == 0) { goto L23; }
    // Eight 0x19 effects as above, each raised by the vertical offset plus the hit value.
    c.S2 = 0;
    c.S5 = 0x80080000 /* 2148007936 */;
    c.S5 = c.S5 - 10152;
    c.V0 = mem.ReadU16(c.SP + 48);
    c.V1 = 0x80180000 /* 2149056512 */;
    c.V1 = c.V1 + 3690;
    c.V0 = c.V0 << 1;
    c.S6 = c.V0 + c.V1;
    do {
      Interrupts.Poll(c, m);
      c.A0 = c.S5;
      c.A1 = c.S5 + 6016;
      c.RA = 0x801D3580;
      RNO4_AllocEntity(c, m);
      c.S0 = c.V0;
      if (c.S0 == 0) { c.A0 = 0x19;
        goto L36; }
      c.A0 = 0x19;
      c.A1 = c.FP;
      c.A2 = c.S0;
      c.RA = 0x801D3598;
      RNO4_CreateEntityFromEntity(c, m);
      c.V0 = mem.ReadU16(c.S6);
      c.V1 = c.S1 << 4;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.S2 + c.V0;
      mem.WriteU16(c.S0 + 48, (ushort)c.V0);
      c.T0 = mem.ReadU16(c.SP + 56);
      c.V0 = mem.ReadU16(c.S0 + 6);
      c.V1 = c.T0 + c.S4;
      c.V0 = c.V0 + c.V1;
      mem.WriteU16(c.S0 + 6, (ushort)c.V0);
      c.V0 = c.S2 + 1;
      c.S2 = c.V0;
      c.V0 = c.V0 << 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      c.V1 = mem.ReadU16(c.FP + 36);
      c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
      if (c.V0 == 0) { mem.WriteU16(c.S0 + 36, (ushort)c.V1);
        goto L36; }
      mem.WriteU16(c.S0 + 36, (ushort)c.V1);
    } while (true);
    L23:
    c.A0 = 0x80080000 /* 2148007936 */;
    c.A0 = c.A0 - 10152;
    c.A1 = c.A0 + 6016;
    c.RA = 0x801D35F8;
    RNO4_AllocEntity(c, m);
    c.S0 = c.V0;
    if (c.S0 == 0) { c.A0 = 0x17;
      goto L36; }
    c.A0 = 0x17;
    c.A1 = c.FP;
    c.A2 = c.S0;
    c.RA = 0x801D3610;
    RNO4_CreateEntityFromEntity(c, m);
    c.V0 = mem.ReadU32(c.FP + 12);
    c.V1 = 0xFFFC0000;
    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
    if (c.V0 != 0) { c.V0 = c.S2 + 1;
      goto L24; }
    c.V0 = c.S2 + 1;
    c.V0 = c.S2 + 2;
    L24:
    mem.WriteU16(c.S0 + 48, (ushort)c.V0);
    mem.WriteU16(c.S0 + 48, (ushort)c.S2);
    c.T0 = mem.ReadU16(c.SP + 56);
    c.V0 = mem.ReadU16(c.S0 + 6);
    c.V1 = c.T0 + c.S4;
    c.V0 = c.V0 + c.V1;
    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.FP + 36);
    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
    goto L36;
    L25:
    c.V0 = c.S6 & 0x2;
    if (c.V0 != 0) { goto L36; }
    c.V0 = mem.ReadU16(c.SP + 40);
    if (c.V0 == 0) { goto L36; }
    c.V0 = (uint)((short)mem.ReadU16(c.S3 + 126));
    if (c.V0 != 0) { goto L30; }
    c.S2 = 0x80180000 /* 2149056512 */;
    c.S2 = c.S2 + 3690;
    c.V0 = mem.ReadU16(c.SP + 48);
    c.T0 = mem.ReadU16(c.SP + 24);
    c.V1 = (uint)((short)mem.ReadU16(c.S3 + 128));
    c.S5 = c.V0 << 1;
    c.V0 = c.T0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.At = 0x80180000 /* 2149056512 */;
    c.At = c.At + c.S5;
    c.S1 = mem.ReadU16(c.At + 3690);
    // If the probe x equals last frame's, L28 is taken, which also needs table field +10 to be
    // nonzero. Both paths need a hit value no greater than S7 and both probe halfwords at least 6.
    if (c.V0 == c.V1) { c.V0 = c.S7 & 0xffff;
      goto L28; }
    c.V0 = c.S7 & 0xffff;
    c.S2 = c.S4 << 16;
    c.V1 = (uint)((int)c.S2 >> 16);
    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
    if (c.V0 != 0) { goto L30; }
    c.V0 = (uint)((short)mem.ReadU16(c.SP + 16));
    c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
    if (c.V0 != 0) { goto L30; }
    c.V0 = (uint)((short)mem.ReadU16(c.SP + 18));
    c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
    if (c.V0 != 0) { goto L30; }
    c.A0 = 0x80080000 /* 2148007936 */;
    c.A0 = c.A0 - 10152;
    c.A1 = c.A0 + 6016;
    c.RA = 0x801D36FC;
    RNO4_AllocEntity(c, m);
    c.S0 = c.V0;
    if (c.S0 == 0) { c.A0 = 0x18;
      goto L30; }
    c.A0 = 0x18;
    c.A1 = c.FP;
    c.A2 = c.S0;
    c.RA = 0x801D3714;
    RNO4_CreateEntityFromEntity(c, m);
    c.T0 = mem.ReadU16(c.SP + 56);
    c.V0 = mem.ReadU16(c.S0 + 6);
    c.V1 = c.T0 + c.S4;
    c.V0 = c.V0 + c.V1;
    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
    c.V0 = mem.ReadU32(c.FP + 8);
    if (c.V0 == 0) { goto L26; }
    // Field +48 is the hit value shifted right by 3 and capped at 4, or 0 when the word at FP+8 is
    // zero. For example, 20 gives 2, while 40 gives 5 and is capped to 4. Table field +0 is then
    // placed above it from bit 8.
    c.V0 = (uint)((int)c.S2 >> 19);
    mem.WriteU16(c.S0 + 48, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.S0 + 48);
    c.V0 = (uint)(c.V0 < 5 ? 1 : 0);
    if (c.V0 != 0) { goto L27; }
    c.V0 = 4;
    mem.WriteU16(c.S0 + 48, (ushort)c.V0);
    goto L27;
    L26:
    mem.WriteU16(c.S0 + 48, (ushort)0);
    L27:
    c.V0 = mem.ReadU16(c.SP + 48);
    c.T0 = mem.ReadU16(c.SP + 48);
    c.V0 = c.V0 << 1;
    c.At = 0x80180000 /* 2149056512 */;
    c.At = c.At + c.V0;
    c.V1 = mem.ReadU16(c.At + 3680);
    c.V0 = mem.ReadU16(c.S0 + 48);
    mem.WriteU16(c.S0 + 136, (ushort)c.T0);
    mem.WriteU16(c.S0 + 138, (ushort)c.S1);
    c.V1 = c.V1 << 8;
    c.V0 = c.V0 | c.V1;
    goto L29;
    L28:
    c.V0 = c.S1 << 16;
    if (c.V0 == 0) { c.V1 = c.S4 << 16;
      goto L30; }
    c.V1 = c.S4 << 16;
    c.V1 = (uint)((int)c.V1 >> 16);
    c.V0 = c.S7 & 0xffff;
    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
    if (c.V0 != 0) { goto L30; }
    c.V0 = (uint)((short)mem.ReadU16(c.SP + 16));
    c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
    if (c.V0 != 0) { goto L30; }
    c.V0 = (uint)((short)mem.ReadU16(c.SP + 18));
    c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
    if (c.V0 != 0) { goto L30; }
    c.A0 = 0x80080000 /* 2148007936 */;
    c.A0 = c.A0 - 10152;
    c.A1 = c.A0 + 6016;
    c.RA = 0x801D37EC;
    RNO4_AllocEntity(c, m);
    c.S0 = c.V0;
    if (c.S0 == 0) { c.A0 = 0x18;
      goto L30; }
    c.A0 = 0x18;
    c.A1 = c.FP;
    c.A2 = c.S0;
    c.RA = 0x801D3804;
    RNO4_CreateEntityFromEntity(c, m);
    c.T0 = mem.ReadU16(c.SP + 56);
    c.V0 = mem.ReadU16(c.S0 + 6);
    c.V1 = c.T0 + c.S4;
    c.V0 = c.V0 + c.V1;
    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
    c.V0 = c.S2 + c.S5;
    c.V0 = mem.ReadU16(c.V0 - 10);
    c.T0 = mem.ReadU16(c.SP + 48);
    mem.WriteU16(c.S0 + 138, (ushort)c.S1);
    c.V0 = c.V0 << 8;
    mem.WriteU16(c.S0 + 136, (ushort)c.T0);
    L29:
    mem.WriteU16(c.S0 + 48, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.FP + 36);
    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
    // The cooldown is decremented at L36 in this same frame, so the next 0x18 effect can come 8
    // calls later at the earliest.
    c.V0 = 0x8;
    mem.WriteU16(c.S3 + 126, (ushort)c.V0);
    L30:
    c.V0 = mem.ReadU16(c.SP + 40);
    if (c.V0 == 0) { goto L36; }
    c.V0 = mem.ReadU16(c.SP + 48);
    c.V0 = c.V0 << 1;
    c.At = 0x80180000 /* 2149056512 */;
    c.At = c.At + c.V0;
    c.S1 = mem.ReadU16(c.At + 3690);
    // A push happens only when table field +10, read as signed 16 bits, lies outside -4096..4096.
    // Adding 0x1000 maps that range to 0..0x2000. For example, 0x0800 becomes 0x1800 and does not
    // push, while 0x1800 becomes 0x2800 and does.
    c.V0 = c.S1 + 0x1000;
    c.V0 = c.V0 & 0xffff;
    c.V0 = (uint)(c.V0 < 0x2001 ? 1 : 0);
    if (c.V0 != 0) { c.V0 = c.S4 << 16;
      goto L36; }
    c.V0 = c.S4 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.V0 = c.S7 & 0xffff;
    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
    if (c.V0 != 0) { c.V0 = c.S1 << 16;
      goto L32; }
    c.V0 = c.S1 << 16;
    // With a hit value at least S7, the amount is three quarters of the field when bit 0x1 is set,
    // else half. Both round toward zero, with 3 added before the shift for negative values.
    c.V0 = c.S6 & 0x1;
    if (c.V0 == 0) { c.V0 = c.S1 << 16;
      goto L31; }
    c.V0 = c.S1 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    if ((int)c.V1 >= 0) { c.S1 = c.V1 >> 2;
      goto L33; }
    c.S1 = c.V1 >> 2;
    c.V1 = c.V1 + 3;
    c.S1 = c.V1 >> 2;
    goto L33;
    L31:
    c.V1 = (uint)((int)c.V0 >> 16);
    c.V0 = c.V0 >> 31;
    c.V1 = c.V1 + c.V0;
    c.S1 = c.V1 >> 1;
    goto L33;
    L32:
    c.V0 = (uint)((int)c.V0 >> 16);
    // With a hit value below S7, the amount is the field times the hit value divided by 80,
    // rounded toward zero. The high word times 0x66666667, shifted right by 5, does the division.
    // For example, 8192 and 10 give 1024.
    long product = (long)(int)c.V0 * (long)(int)c.V1;
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.V1 = c.LO;
    c.V0 = 0x66660000 /* 1717960704 */;
    c.V0 = c.V0 | 0x6667;
    long scaled = (long)(int)c.V1 * (long)(int)c.V0;
    c.LO = (uint)scaled;
    c.HI = (uint)(scaled >> 32);
    c.V1 = (uint)((int)c.V1 >> 31);
    c.V0 = c.HI;
    c.V0 = (uint)((int)c.V0 >> 5);
    c.S1 = c.V0 - c.V1;
    L33:
    c.V0 = c.S1 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    // Bit 0x4 of the word at 0x80072F20 blocks negative amounts and bit 0x8 blocks positive ones.
    // An amount of zero never pushes.
    if ((int)c.V1 >= 0) { goto L34; }
    c.V0 = 0x80070000 /* 2147942400 */;
    c.V0 = mem.ReadU32(c.V0 + 12064);
    c.V0 = c.V0 & 0x4;
    if (c.V0 == 0) { c.V0 = c.S1 << 16;
      goto L35; }
    c.V0 = c.S1 << 16;
    L34:
    if ((int)c.V1 <= 0) { goto L36; }
    c.V0 = 0x80070000 /* 2147942400 */;
    c.V0 = mem.ReadU32(c.V0 + 12064);
    c.V0 = c.V0 & 0x8;
    if (c.V0 != 0) { c.V0 = c.S1 << 16;
      goto L36; }
    c.V0 = c.S1 << 16;
    L35:
    c.V0 = (uint)((int)c.V0 >> 12);
    c.A0 = 0x80090000 /* 2148073472 */;
    c.A0 = c.A0 + 29834;
    c.V1 = mem.ReadU32(c.FP);
    c.S2 = mem.ReadU16(c.FP + 2);
    c.V1 = c.V1 - c.V0;
    mem.WriteU32(c.FP, c.V1);
    c.V0 = mem.ReadU16(c.FP + 2);
    c.V1 = mem.ReadU16(c.A0);
    c.V0 = c.V0 - c.S2;
    c.V1 = c.V1 + c.V0;
    mem.WriteU16(c.A0, (ushort)c.V1);
    L36:
    c.V0 = (uint)((short)mem.ReadU16(c.S3 + 126));
    if (c.V0 == 0) { c.V1 = c.V0;
      goto L37; }
    c.V1 = c.V0;
    c.V0 = c.V1 - 1;
    mem.WriteU16(c.S3 + 126, (ushort)c.V0);
    L37:
    c.V0 = c.S4 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.At = 0x80090000 /* 2148073472 */;
    mem.WriteU32(c.At + 29768, c.V1);
    c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
    if (c.V0 != 0) { c.V0 = c.V1 - 4;
      goto L38; }
    c.V0 = c.V1 - 4;
    c.At = 0x80090000 /* 2148073472 */;
    mem.WriteU32(c.At + 29772, c.V0);
    c.V0 = c.S4 << 16;
    goto L39;
    L38:
    c.At = 0x80090000 /* 2148073472 */;
    mem.WriteU32(c.At + 29772, 0);
    c.V0 = c.S4 << 16;
    L39:
    c.V0 = (uint)((int)c.V0 >> 16);
    c.At = 0x80090000 /* 2148073472 */;
    mem.WriteU32(c.At + 29776, c.V0);
    goto L41;
    L40:
    c.A0 = 0x80180000 /* 2149056512 */;
    c.A0 = c.A0 + 2816;
    c.RA = 0x801D39F0;
    RNO4_InitializeEntity(c, m);
    L41:
    c.T0 = mem.ReadU16(c.SP + 40);
    mem.WriteU16(c.S3 + 124, (ushort)c.T0);
    c.T0 = mem.ReadU16(c.SP + 24);
    mem.WriteU16(c.S3 + 128, (ushort)c.T0);
    c.T0 = mem.ReadU16(c.SP + 32);
    mem.WriteU16(c.S3 + 130, (ushort)c.T0);
    c.T0 = mem.ReadU16(c.SP + 48);
    mem.WriteU16(c.S3 + 136, (ushort)c.T0);
    c.V0 = mem.ReadU16(c.SP + 16);
    mem.WriteU16(c.S3 + 140, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.SP + 18);
    mem.WriteU16(c.S3 + 142, (ushort)c.V0);
    c.RA = mem.ReadU32(c.SP + 156);
    c.FP = mem.ReadU32(c.SP + 152);
    c.S7 = mem.ReadU32(c.SP + 148);
    c.S6 = mem.ReadU32(c.SP + 144);
    c.S5 = mem.ReadU32(c.SP + 140);
    c.S4 = mem.ReadU32(c.SP + 136);
    c.S3 = mem.ReadU32(c.SP + 132);
    c.S2 = mem.ReadU32(c.SP + 128);
    c.S1 = mem.ReadU32(c.SP + 124);
    c.S0 = mem.ReadU32(c.SP + 120);
    c.SP = c.SP + 160;
  }
#endif
}
