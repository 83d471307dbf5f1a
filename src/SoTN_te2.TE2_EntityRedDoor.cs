/*
 * Runs one call's update of the entity record passed in A0 (kept in S1) as a six-step state
 * machine keyed by the halfword at +44, then runs a shared tail that updates the entity's chain of
 * parts. Steps 0 to 5 build a linked chain of 52-byte part records, wait on globals and on
 * TE2_EntityIsNearPlayer, and step the signed angle at +132 by 32 per call between 2048, 3072 and
 * 4096. Bit 0x100 of the flag halfword at +48 mirrors nearly every direction-dependent value. The
 * handlers and the tail share data only through the entity's fields: +100 (part index), +132, +134
 * and +86, and bit 8 of each part's +50. The tail positions visible parts with SoTN_main.rcos and
 * rsin, fills their byte fields, and writes four halfwords from a table into a buffer reached
 * through a global pointer.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te2 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_EntityRedDoor(CpuContext c, IMemory m)
    {
        // The cast is unchecked, so m must be a PSMemory or the call throws before touching the
        // frame.
        var mm = (PSMemory)m;
        long product;
        // Reserves 64 bytes of stack and saves RA, FP and S0–S7 there for the restore at L22; S1
        // takes the entity pointer and is the base for every +offset field below.
        c.SP -= 64; mm.WriteU32(c.SP +  28, c.S1); c.S1 = c.A0; mm.WriteU32(c.SP +  60, c.RA); mm.WriteU32(c.SP +  56, c.FP); mm.WriteU32(c.SP +  52, c.S7);
        mm.WriteU32(c.SP +  48, c.S6); mm.WriteU32(c.SP +  44, c.S5); mm.WriteU32(c.SP +  40, c.S4); mm.WriteU32(c.SP +  36, c.S3); mm.WriteU32(c.SP +  32, c.S2);
        // Steps 6 and up skip all handlers and go straight to the tail at L1, with V1 still
        // holding the step.
        mm.WriteU32(c.SP +  24, c.S0); c.V1 = mm.ReadU16(c.S1 +  44); c.V0 = (uint)(c.V1 < 6 ? 1 : 0); if(c.V0 == 0) goto L1; c.V0 = c.V1 << 2;
        // Step n reads the 4-byte table entry at offset 4*n (step 2 reads offset 8); the switch
        // maps known entries to handlers and hands any other value to Dispatcher.Call, then
        // returns directly.
        c.At = 2149318656; c.At += c.V0; c.V0 = mm.ReadU32(c.At + 3560);
        switch(c.V0) {
            case 2149336244: goto L2;
            case 2149337088: goto L5;
            case 2149337456: goto L7;
            case 2149337632: goto L8;
            case 2149337708: goto L9;
            case 2149337780: goto L10;
            default: Dispatcher.Call(c, m, c.V0); return;
        }
    // Step 0 first initializes the entity, then sets +84 to 7 and +86 to 1, zeroes +20, sets +36
    // to a global halfword minus 32 and adds 31 to +6.
    L2: c.A0 = 2149056512; c.A0 += 2392; c.RA = 2149336260; TE2_InitializeEntity(c, m);
        c.V0 = 7; mm.WriteU16(c.S1 +  84, (ushort)c.V0); c.V0 = 1; mm.WriteU16(c.S1 +  86, (ushort)c.V0); c.V0 = 2147942400; c.V0 = mm.ReadU16(c.V0 + 11948); c.V1 = mm.ReadU16(c.S1 + 48); mm.WriteU16(c.S1 +  20, (ushort)(0));
        c.V0 = c.V0 - 32; mm.WriteU16(c.S1 +  36, (ushort)c.V0); c.V0 = mm.ReadU16(c.S1 + 6); c.V1 = c.V1 & 256; c.V0 = c.V0 + 31; mm.WriteU16(c.S1 +  6, (ushort)c.V0);
        // +134 becomes -4 when flag 0x100 is set and 4 otherwise and is added to +2 at once; the
        // tail subtracts it back, so with the flag clear and +2 = 100, +2 becomes 104 and the tail
        // uses 104 - 4 + 1 = 101.
        if(c.V1 == 0) goto L3; c.V0 = 0xfffffffc; goto L4;
    L3: c.V0 = 4;
    L4: mm.WriteU16(c.S1 +  134, (ushort)c.V0); c.V0 = mm.ReadU16(c.S1 + 2); c.V1 = mm.ReadU16(c.S1 + 134); c.A0 = 4; c.V0 = c.V0 + c.V1;
        // The sign-extended low halfword of the pointer call's result (A0 = 4, A1 = 3) is stored
        // at +100 as a part index; -1 destroys the entity and exits through L22 without the tail.
        mm.WriteU16(c.S1 +  2, (ushort)c.V0); c.V0 = 2147745792; c.V0 = mm.ReadU32(c.V0 - 14668); c.A1 = 3; c.RA = 2149336376; Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16; c.V0 = (uint)((int)c.V0 >> 16); c.V1 = 0xffffffff; mm.WriteU32(c.S1 +  100, c.V0); if(c.V0 != c.V1) goto L6;
        c.A0 = c.S1; c.RA = 2149336404; TE2_DestroyEntity(c, m); goto L22;
    // The chain head is 27292 past the base plus 52 bytes per index: V1*3, *4, +V1, *4 equals
    // 52*V1, so index 2 lands 104 bytes in. The same multiply recurs wherever +100 becomes a list
    // head.
    L6: c.T0 = 2149056512; c.T0 += 4240; c.S2 = 0; c.V1 = mm.ReadU32(c.S1 +  100); c.A0 = mm.ReadU16(c.S1 +  6); c.V0 = c.V1 << 1; c.V0 = c.V0 + c.V1;
        // A3 = +6 - 31 recovers +6 from before the +31 above; A2 = +6 + 31.
        c.V0 = c.V0 << 2; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V1 = 2148007936; c.V1 = c.V1 + 27292; c.S0 = c.V0 + c.V1; c.A3 = c.A0 - 31;
        // Sets bit 0x800000 of the word at +52; a zero head skips the part loop.
        c.V0 = mm.ReadU32(c.S1 +  52); c.V1 = 0x800000; c.V0 = c.V0 | c.V1; mm.WriteU32(c.S1 +  52, c.V0); if(c.S0 == 0) goto L12;
        c.A2 = c.A0 + 31; c.A1 = 127; c.A0 = c.T0 + 7;
    // Walks the chain through the next pointer at offset 0 with S2 counting parts; T0 and A0 (T0 +
    // 7) advance 8 per part, so part k copies table bytes 8k..8k+7 into its bytes 12, 24, 36, 48,
    // 13, 25, 37 and 49 in that order.
    L11: Interrupts.Poll(c, m); c.V0 = mm.ReadU8(c.T0); mm.WriteU8(c.S0 +  12, (byte)c.V0); c.V0 = mm.ReadU8(c.A0 + 0xfffffffa); mm.WriteU8(c.S0 +  24, (byte)c.V0);
        c.V0 = mm.ReadU8(c.A0 + 0xfffffffb); mm.WriteU8(c.S0 +  36, (byte)c.V0); c.V0 = mm.ReadU8(c.A0 + 0xfffffffc); mm.WriteU8(c.S0 +  48, (byte)c.V0); c.V0 = mm.ReadU8(c.A0 + 0xfffffffd);
        mm.WriteU8(c.S0 +  13, (byte)c.V0); c.V0 = mm.ReadU8(c.A0 + 0xfffffffe); mm.WriteU8(c.S0 +  25, (byte)c.V0); c.V0 = mm.ReadU8(c.A0 + 0xffffffff); mm.WriteU8(c.S0 +  37, (byte)c.V0); c.V1 = mm.ReadU8(c.A0 + 0);
        // Every part gets +26 = 31, +14 = 408, +38 equal to the entity's +36, +10/+22 = A3 and
        // +34/+46 = A2.
        c.V0 = 31; mm.WriteU16(c.S0 +  26, (ushort)c.V0); c.V0 = 408; mm.WriteU16(c.S0 +  14, (ushort)c.V0); mm.WriteU8(c.S0 +  49, (byte)c.V1); c.V0 = 2147942400; c.V0 = mm.ReadU16(c.V0 + 11948);
        mm.WriteU16(c.S0 +  22, (ushort)c.A3); mm.WriteU16(c.S0 +  10, (ushort)c.A3); mm.WriteU16(c.S0 +  46, (ushort)c.A2); mm.WriteU16(c.S0 +  34, (ushort)c.A2); c.V0 = c.V0 - 32;
        mm.WriteU16(c.S0 +  38, (ushort)c.V0); if(c.S2 != 0) goto L14; mm.WriteU16(c.S0 +  22, (ushort)c.A3); mm.WriteU16(c.S0 +  10, (ushort)c.A3); mm.WriteU16(c.S0 +  46, (ushort)c.A2);
        mm.WriteU16(c.S0 +  34, (ushort)c.A2);
    // +50 starts at 6 and the twelve bytes 4–6, 16–18, 28–30 and 40–42 are set to 127.
    L14: c.V0 = 6; mm.WriteU16(c.S0 +  50, (ushort)c.V0); c.V0 = 2; mm.WriteU8(c.S0 +  5, (byte)c.A1); mm.WriteU8(c.S0 +  6, (byte)c.A1); mm.WriteU8(c.S0 +  4, (byte)c.A1);
        mm.WriteU8(c.S0 +  17, (byte)c.A1); mm.WriteU8(c.S0 +  18, (byte)c.A1); mm.WriteU8(c.S0 +  16, (byte)c.A1); mm.WriteU8(c.S0 +  29, (byte)c.A1); mm.WriteU8(c.S0 +  30, (byte)c.A1);
        // Bit 8 of +50 hides a part from the tail loop: part 2 gets it when flag 0x100 is clear,
        // part 1 when it is set.
        mm.WriteU8(c.S0 +  28, (byte)c.A1); mm.WriteU8(c.S0 +  41, (byte)c.A1); mm.WriteU8(c.S0 +  42, (byte)c.A1); mm.WriteU8(c.S0 +  40, (byte)c.A1); if(c.S2 != c.V0) goto L15;
        c.V0 = mm.ReadU16(c.S1 + 48); c.V0 = c.V0 & 256; if(c.V0 != 0) goto L15; c.V0 = mm.ReadU16(c.S0 +  50); c.V0 = c.V0 | 8;
        mm.WriteU16(c.S0 +  50, (ushort)c.V0);
    L15: c.V0 = 1; c.A0 = c.A0 + 8; if(c.S2 != c.V0) goto L18;
        c.V0 = mm.ReadU16(c.S1 + 48); c.V0 = c.V0 & 256; if(c.V0 == 0) goto L18;
        c.V0 = mm.ReadU16(c.S0 +  50); c.V0 = c.V0 | 8; mm.WriteU16(c.S0 +  50, (ushort)c.V0);
    L18: c.S2 = c.S2 + 1; c.S0 = mm.ReadU32(c.S0); if(c.S0 == 0) goto L16; c.T0 = c.T0 + 8;
        goto L11;
    L16: c.T0 = c.T0 + 8;
    // When TE2_EntityIsNearPlayer is nonzero, calls the global pointer with 1600, 96 and -6 then
    // sets +132 to 4096; if the flag is set, or is set after that call, it also calls with 6 and
    // sets 2048.
    L12: c.A0 = c.S1; c.RA = 2149336836; TE2_EntityIsNearPlayer(c, m); if(c.V0 == 0) goto L19; c.A0 = 1600; c.V0 = mm.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256; if(c.V0 != 0) goto L23; c.A1 = 96; c.V0 = 2147745792; c.V0 = mm.ReadU32(c.V0 - 14508); c.A2 = 0xfffffffa;
        c.RA = 2149336888; Dispatcher.Call(c, m, c.V0); c.V0 = mm.ReadU16(c.S1 + 48); c.V1 = 4096; c.V0 = c.V0 & 256; mm.WriteU16(c.S1 +  132, (ushort)c.V1);
        if(c.V0 == 0) goto L27; c.A0 = 1600;
    L23: c.A1 = 96; c.V0 = 2147745792; c.V0 = mm.ReadU32(c.V0 - 14508); c.A2 = 6; c.RA = 2149336936; Dispatcher.Call(c, m, c.V0);
        c.V0 = 2048; mm.WriteU16(c.S1 +  132, (ushort)c.V0);
    // Sets the step to 4, clears +86, writes 0 to globals +11924 and +10664 and 24 to +10672.
    L27: c.V0 = 4; mm.WriteU16(c.S1 +  44, (ushort)c.V0); c.V0 = 24; mm.WriteU16(c.S1 +  86, (ushort)(0)); c.At = 2147942400; mm.WriteU32(c.At + 11924, 0);
        c.At = 2147942400; mm.WriteU32(c.At + 10664, 0); c.At = 2147942400; mm.WriteU32(c.At + 10672, c.V0); goto L13;
    // Not near: +132 becomes 3072 and the first three parts are hidden, the loop stopping when S2
    // reaches 3; the step is not written here.
    L19: c.V0 = 3072; c.V1 = mm.ReadU32(c.S1 +  100); mm.WriteU16(c.S1 +  132, (ushort)c.V0); c.V0 = c.V1 << 1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V1 = 2148007936; c.V1 = c.V1 + 27292; c.S0 = c.V0 + c.V1;
        c.S2 = 0; if(c.S0 == 0) goto L13; c.V1 = 3;
    L24: Interrupts.Poll(c, m); c.V0 = mm.ReadU16(c.S0 +  50); c.S2 = c.S2 + 1; c.V0 = c.V0 | 8; mm.WriteU16(c.S0 +  50, (ushort)c.V0); if(c.S2 == c.V1) goto L13;
        c.S0 = mm.ReadU32(c.S0); if(c.S0 != 0) goto L24; goto L13;
    // Step 1 acts only if global halfword +11956 is 1, global +11932 differs from
    // TE2_GetSideToPlayer's result and TE2_EntityIsNearPlayer is nonzero; otherwise only the tail
    // runs.
    L5: c.V1 = 2147942400; c.V1 = mm.ReadU16(c.V1 + 11956); c.V0 = 1; if(c.V1 != c.V0) goto L13;
        c.S0 = 2147942400; c.S0 = mm.ReadU16(c.S0 + 11932); c.RA = 2149337124; TE2_GetSideToPlayer(c, m); if(c.S0 == c.V0) goto L13;
        c.A0 = c.S1; c.RA = 2149337140; TE2_EntityIsNearPlayer(c, m); if(c.V0 == 0) goto L13;
        // Same 1600/96 call as step 0: -6 when flag 0x100 is clear, 6 when it is set at either
        // check.
        c.A0 = 1600; c.V0 = mm.ReadU16(c.S1 + 48); c.V0 = c.V0 & 256; if(c.V0 != 0) goto L40;
        c.A1 = 96; c.V0 = 2147745792; c.V0 = mm.ReadU32(c.V0 - 14508); c.A2 = 0xfffffffa; c.RA = 2149337192; Dispatcher.Call(c, m, c.V0);
        c.V0 = mm.ReadU16(c.S1 + 48); c.V0 = c.V0 & 256; c.A0 = 1600; if(c.V0 == 0) goto L42;
    L40: c.A1 = 96; c.V0 = 2147745792; c.V0 = mm.ReadU32(c.V0 - 14508); c.A2 = 6; c.RA = 2149337236; Dispatcher.Call(c, m, c.V0);
    L42: c.V0 = mm.ReadU32(c.S1 +  100); c.V1 = c.V0 << 1; c.V1 = c.V1 + c.V0; c.V1 = c.V1 << 2; c.V1 = c.V1 + c.V0; c.V1 = c.V1 << 2;
        c.V0 = 2148007936; c.V0 = c.V0 + 27292; c.S0 = c.V1 + c.V0; c.S2 = 0; if(c.S0 == 0) goto L44;
        c.A0 = 1; c.V1 = 2;
    // Unhides parts by clearing bit 8 of +50: part 0 always, part 1 when the flag is clear, part 2
    // when it is set.
    L43: Interrupts.Poll(c, m); if(c.S2 != c.A0) goto L45; c.V0 = mm.ReadU16(c.S1 + 48); c.V0 = c.V0 & 256; if(c.V0 != 0) goto L45;
        c.V0 = mm.ReadU16(c.S0 +  50); c.V0 = c.V0 & 0xfff7; mm.WriteU16(c.S0 +  50, (ushort)c.V0);
    L45: if(c.S2 != c.V1) goto L46; c.V0 = mm.ReadU16(c.S1 + 48); c.V0 = c.V0 & 256; if(c.V0 == 0) goto L46;
        c.V0 = mm.ReadU16(c.S0 +  50); c.V0 = c.V0 & 0xfff7; mm.WriteU16(c.S0 +  50, (ushort)c.V0);
    L46: if(c.S2 != 0) goto L47; c.V0 = mm.ReadU16(c.S0 +  50); c.V0 = c.V0 & 0xfff7; mm.WriteU16(c.S0 +  50, (ushort)c.V0);
    L47: c.S0 = mm.ReadU32(c.S0); if(c.S0 == 0) goto L48; c.S2 = c.S2 + 1; goto L43;
    L48: c.S2 = c.S2 + 1;
    // Clears +86, writes 0 to global +10664 and 2 to +10672, and advances to step 2.
    L44: c.V0 = 2; mm.WriteU16(c.S1 +  86, (ushort)(0)); c.At = 2147942400; mm.WriteU32(c.At + 10664, 0); c.At = 2147942400; mm.WriteU32(c.At + 10672, c.V0);
        c.V0 = mm.ReadU16(c.S1 +  44); c.V0 = c.V0 + 1; goto L172;
    // Step 2 turns +132 by 32 toward 4096 (flag clear) or 2048 (flag set), clamping there, and
    // advances only on the call that lands on the target; from 3072 with the flag clear that takes
    // 32 calls, 3072 + 32*32 = 4096.
    L7: c.V0 = 24; c.At = 2147942400; mm.WriteU32(c.At + 10664, 0); c.At = 2147942400; mm.WriteU32(c.At + 10672, c.V0); c.V0 = mm.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256; if(c.V0 != 0) goto L28; c.V0 = mm.ReadU16(c.S1 + 132); c.V0 = c.V0 + 32; mm.WriteU16(c.S1 +  132, (ushort)c.V0); c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16); c.V0 = (uint)((int)c.V0 < 4096 ? 1 : 0); if(c.V0 != 0) goto L171; c.V0 = 4096; mm.WriteU16(c.S1 +  132, (ushort)c.V0);
    L171: c.V1 = (uint)(short)mm.ReadU16(c.S1 +  132); c.V0 = 4096; if(c.V1 != c.V0) goto L13; c.V0 = mm.ReadU16(c.S1 +  44); c.V0 = c.V0 + 1; goto L172;
    L28: c.V0 = mm.ReadU16(c.S1 +  132); c.V0 = c.V0 - 32; mm.WriteU16(c.S1 +  132, (ushort)c.V0); c.V0 = c.V0 << 16; c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0); if(c.V0 == 0) goto L173; c.V0 = 2048; mm.WriteU16(c.S1 +  132, (ushort)c.V0);
    L173: c.V1 = (uint)(short)mm.ReadU16(c.S1 +  132); c.V0 = 2048; if(c.V1 != c.V0) goto L13; c.V0 = mm.ReadU16(c.S1 +  44); c.V0 = c.V0 + 1; goto L172;
    // Step 3, while global word +10672 is below 4 (signed), writes 0x8000 (flag clear) or 8192
    // (flag set) to +10664 and 3 to +10672; once it is 4 or more the call exits at L22 without the
    // tail. The step is not changed here.
    L8: c.V0 = 2147942400; c.V0 = mm.ReadU32(c.V0 + 10672); c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0); if(c.V0 == 0) goto L22; c.V0 = mm.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256; if(c.V0 != 0) goto L138; c.V0 = 0x8000; goto L139;
    L138: c.V0 = 8192;
    L139: c.At = 2147942400; mm.WriteU32(c.At + 10664, c.V0); c.V0 = 3; c.At = 2147942400; mm.WriteU32(c.At + 10672, c.V0); goto L13;
    // Step 4 writes the opposite pair, 8192 (flag clear) or 0x8000 (flag set), and 4 to +10672,
    // then advances to step 5 once TE2_EntityIsNearPlayer returns 0.
    L9: c.V0 = mm.ReadU16(c.S1 + 48); c.V0 = c.V0 & 256; if(c.V0 != 0) goto L140; c.V0 = 8192; goto L141;
    L140: c.V0 = 0x8000;
    L141: c.At = 2147942400; mm.WriteU32(c.At + 10664, c.V0); c.V0 = 4; c.At = 2147942400; mm.WriteU32(c.At + 10672, c.V0); c.A0 = c.S1;
        c.RA = 2149337760; TE2_EntityIsNearPlayer(c, m); if(c.V0 != 0) goto L13; c.V0 = mm.ReadU16(c.S1 +  44); c.V0 = c.V0 + 1; goto L172;
    // Step 5 turns +132 back toward 3072 by 32, down when the flag is clear and up when set,
    // clamping at 3072.
    L10: c.V0 = 4; c.At = 2147942400; mm.WriteU32(c.At + 10664, 0); c.At = 2147942400; mm.WriteU32(c.At + 10672, c.V0); c.V0 = mm.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256; if(c.V0 != 0) goto L26; c.V0 = mm.ReadU16(c.S1 + 132); c.V0 = c.V0 - 32; mm.WriteU16(c.S1 +  132, (ushort)c.V0); c.V0 = c.V0 << 16; c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 3073 ? 1 : 0); if(c.V0 == 0) goto L143; goto L142;
    L26: c.V0 = mm.ReadU16(c.S1 + 132); c.V0 = c.V0 + 32; mm.WriteU16(c.S1 +  132, (ushort)c.V0); c.V0 = c.V0 << 16; c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 3072 ? 1 : 0); if(c.V0 != 0) goto L143;
    L142: c.V0 = 3072; mm.WriteU16(c.S1 +  132, (ushort)c.V0);
    L143: c.V1 = (uint)(short)mm.ReadU16(c.S1 +  132); c.V0 = 3072; if(c.V1 != c.V0) goto L13;
        // On reaching 3072, hides every part, makes the 1613/96/±6 call and sets +86 to 1; V0 = 1
        // at L172 returns the entity to step 1.
        c.V0 = mm.ReadU32(c.S1 +  100); c.V1 = c.V0 << 1; c.V1 = c.V1 + c.V0; c.V1 = c.V1 << 2; c.V1 = c.V1 + c.V0; c.V1 = c.V1 << 2;
        c.V0 = 2148007936; c.V0 = c.V0 + 27292; c.S0 = c.V1 + c.V0; if(c.S0 == 0) goto L180;
    L181: Interrupts.Poll(c, m); c.V0 = mm.ReadU16(c.S0 +  50); c.V0 = c.V0 | 8; mm.WriteU16(c.S0 +  50, (ushort)c.V0); c.S0 = mm.ReadU32(c.S0); if(c.S0 != 0) goto L181;
    L180: c.A0 = 1613; c.V0 = mm.ReadU16(c.S1 + 48); c.V0 = c.V0 & 256; if(c.V0 != 0) goto L182;
        c.A1 = 96; c.V0 = 2147745792; c.V0 = mm.ReadU32(c.V0 - 14508); c.A2 = 0xfffffffa; c.RA = 2149338044; Dispatcher.Call(c, m, c.V0);
        c.V0 = mm.ReadU16(c.S1 + 48); c.V0 = c.V0 & 256; c.A0 = 1613; if(c.V0 == 0) goto L183;
    L182: c.A1 = 96; c.V0 = 2147745792; c.V0 = mm.ReadU32(c.V0 - 14508); c.A2 = 6; c.RA = 2149338088; Dispatcher.Call(c, m, c.V0);
    L183: c.V0 = 1; mm.WriteU16(c.S1 +  86, (ushort)c.V0);
    // Every handler that changes the step stores the new value from V0 here.
    L172: mm.WriteU16(c.S1 +  44, (ushort)c.V0);
    L13: c.V1 = mm.ReadU16(c.S1 + 44);
    // Tail: unless the step is 1, calls two global function pointers with (1, 32) and (1, 1).
    L1: c.V0 = 1; if(c.V1 == 1) goto L20; c.A0 = 1; c.V0 = 2147745792; c.V0 = mm.ReadU32(c.V0 - 14564); c.A1 = 32; c.RA = 2149338136;
        Dispatcher.Call(c, m, c.V0); c.A0 = 1; c.V0 = 2147745792; c.V0 = mm.ReadU32(c.V0 - 14560); c.A1 = 1; c.RA = 2149338160; Dispatcher.Call(c, m, c.V0);
    // S4 is +2 minus +134, plus 1 when the flag is clear or minus 1 when set; with +134 = ±4 this
    // is +2 - 3 or +2 + 3.
    L20: c.A0 = mm.ReadU16(c.S1 + 2); c.V1 = mm.ReadU16(c.S1 + 134); c.V0 = mm.ReadU16(c.S1 + 48); c.V0 = c.V0 & 256; if(c.V0 == 0) goto L21;
        c.A0 = c.A0 - c.V1; c.S4 = c.A0 - 1; goto L29;
    L21: c.A0 = c.A0 - c.V1; c.S4 = c.A0 + 1;
    L29: c.V0 = mm.ReadU32(c.S1 +  100); c.V1 = c.V0 << 1; c.V1 = c.V1 + c.V0; c.V1 = c.V1 << 2; c.V1 = c.V1 + c.V0; c.V1 = c.V1 << 2;
        c.V0 = 2148007936; c.V0 = c.V0 + 27292; c.S0 = c.V1 + c.V0; c.V1 = mm.ReadU16(c.S1 + 132); c.S2 = 0; if(c.S0 == 0) goto L36;
        // S3 is the signed angle; T1 (angle below 3585) is kept at SP+16 because rcos and rsin run
        // before it is read. FP is the low 10 bits over 16, 0–63 (3584 gives 512/16 = 32); S6
        // holds FP and S5 holds FP + 63.
        c.V0 = c.V1 << 16; c.S3 = (uint)((int)c.V0 >> 16); c.T1 = (uint)((int)c.S3 < 3585 ? 1 : 0); mm.WriteU32(c.SP +  16, c.T1); c.V0 = c.V1 & 1023;
        c.FP = c.V0 >> 4; c.S6 = c.FP; c.S5 = c.FP + 63;
    // Hidden parts are skipped. With the flag clear, part 0 puts S4 + 2*(rcos >> 8) at +8/+32 and
    // keeps it in S7, and puts that minus (3*(rsin >> 4)) >> 7 at +20/+44, or that plus 1 once the
    // angle is 3969 or more.
    L31: Interrupts.Poll(c, m); c.V0 = mm.ReadU16(c.S0 +  50); c.V0 = c.V0 & 8; if(c.V0 != 0) goto L32; c.V0 = mm.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256; if(c.V0 != 0) goto L145; c.V0 = 4096; if(c.S2 != 0) goto L146; c.A0 = c.S3; c.RA = 2149338340; SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.V0 << 1; c.V0 = c.S4 + c.V0; c.S7 = c.V0; c.A0 = c.S3; mm.WriteU16(c.S0 +  32, (ushort)c.S7);
        mm.WriteU16(c.S0 +  8, (ushort)c.S7); c.RA = 2149338372; SoTN_main.rsin(c, m); c.V0 = (uint)((int)c.V0 >> 4); c.V1 = c.V0 << 1; c.V1 = c.V1 + c.V0;
        c.V0 = mm.ReadU16(c.S0 +  8); c.V1 = (uint)((int)c.V1 >> 7); c.V0 = c.V0 - c.V1; mm.WriteU16(c.S0 +  44, (ushort)c.V0); mm.WriteU16(c.S0 +  20, (ushort)c.V0);
        c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0); if(c.V0 != 0) goto L148; c.V0 = mm.ReadU16(c.S0 +  8); c.V0 = c.V0 + 1; mm.WriteU16(c.S0 +  44, (ushort)c.V0);
        mm.WriteU16(c.S0 +  20, (ushort)c.V0);
    // Bytes 12/36 and 24/48 get 178 and 182 at angles of 3585 or more, 177 and 183 below.
    L148: c.T1 = mm.ReadU32(c.SP + 16); if(c.T1 != 0) goto L149; c.V0 = 178; mm.WriteU8(c.S0 +  36, (byte)c.V0); mm.WriteU8(c.S0 +  12, (byte)c.V0); c.V0 = 182; goto L150;
    L149: c.V0 = 177; mm.WriteU8(c.S0 +  36, (byte)c.V0); mm.WriteU8(c.S0 +  12, (byte)c.V0); c.V0 = 183;
    // Bytes 16–18 and 40–42 get 63 at angle 4096, otherwise 127 minus FP.
    L150: mm.WriteU8(c.S0 +  48, (byte)c.V0); mm.WriteU8(c.S0 +  24, (byte)c.V0); c.V0 = 4096; if(c.S3 == c.V0) goto L151; c.V0 = 127; goto L152;
    L151: c.V0 = 63; goto L153;
    // Later parts with the flag clear take S4 at +8/+32 and part 0's S7 at +20/+44; bytes 4–6 and
    // 28–30 get 63 at angle 4096, else FP.
    L146: mm.WriteU16(c.S0 +  32, (ushort)c.S4); mm.WriteU16(c.S0 +  8, (ushort)c.S4); mm.WriteU16(c.S0 +  44, (ushort)c.S7); mm.WriteU16(c.S0 +  20, (ushort)c.S7);
        if(c.S3 != c.V0) goto L157; c.V0 = 63; goto L163;
    L157: mm.WriteU8(c.S0 +  5, (byte)c.S6); mm.WriteU8(c.S0 +  6, (byte)c.S6); mm.WriteU8(c.S0 +  4, (byte)c.S6); mm.WriteU8(c.S0 +  29, (byte)c.S6);
        mm.WriteU8(c.S0 +  30, (byte)c.S6); mm.WriteU8(c.S0 +  28, (byte)c.S6); goto L32;
    // With the flag set, part 0 swaps the halfword pairs: S4 + 2*(rcos >> 8) goes to +20/+44, that
    // plus (3*(rsin >> 4)) >> 7 to +8/+32, or that minus 1 while the angle is below 2176.
    L145: c.V0 = c.S7 - 1; if(c.S2 != 0) goto L154; c.A0 = c.S3; c.RA = 2149338584; SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.V0 << 1; c.V0 = c.S4 + c.V0; c.S7 = c.V0; c.A0 = c.S3; mm.WriteU16(c.S0 +  44, (ushort)c.S7);
        mm.WriteU16(c.S0 +  20, (ushort)c.S7); c.RA = 2149338616; SoTN_main.rsin(c, m); c.V0 = (uint)((int)c.V0 >> 4); c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0; c.V0 = mm.ReadU16(c.S0 +  20); c.V1 = (uint)((int)c.V1 >> 7); c.V0 = c.V0 + c.V1; mm.WriteU16(c.S0 +  32, (ushort)c.V0);
        mm.WriteU16(c.S0 +  8, (ushort)c.V0); c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0); if(c.V0 == 0) goto L158;
        c.V0 = mm.ReadU16(c.S0 +  20); c.V0 = c.V0 - 1; mm.WriteU16(c.S0 +  32, (ushort)c.V0); mm.WriteU16(c.S0 +  8, (ushort)c.V0);
    // Below 2560 bytes 12/36 and 24/48 get 178/182, above it 177/183; at exactly 2560 neither pair
    // is written and the bytes keep their old values.
    L158: c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0); if(c.V0 == 0) goto L159; c.V0 = 178; mm.WriteU8(c.S0 +  36, (byte)c.V0); mm.WriteU8(c.S0 +  12, (byte)c.V0); c.V0 = 182; mm.WriteU8(c.S0 +  48, (byte)c.V0);
        mm.WriteU8(c.S0 +  24, (byte)c.V0);
    L159: c.V0 = (uint)((int)c.S3 < 2561 ? 1 : 0); if(c.V0 != 0) goto L160;
        c.V0 = 177; mm.WriteU8(c.S0 +  36, (byte)c.V0); mm.WriteU8(c.S0 +  12, (byte)c.V0); c.V0 = 183; mm.WriteU8(c.S0 +  48, (byte)c.V0);
        mm.WriteU8(c.S0 +  24, (byte)c.V0);
    // Bytes 4–6 and 28–30 get 127 at angle 2048, otherwise S5.
    L160: c.V0 = 2048; if(c.S3 != c.V0) goto L162; c.V0 = 127;
    L163: mm.WriteU8(c.S0 +  5, (byte)c.V0); mm.WriteU8(c.S0 +  6, (byte)c.V0); mm.WriteU8(c.S0 +  4, (byte)c.V0); mm.WriteU8(c.S0 +  29, (byte)c.V0);
        mm.WriteU8(c.S0 +  30, (byte)c.V0); mm.WriteU8(c.S0 +  28, (byte)c.V0); goto L32;
    L162: c.V0 = 127; mm.WriteU8(c.S0 +  5, (byte)c.S5); mm.WriteU8(c.S0 +  6, (byte)c.S5); mm.WriteU8(c.S0 +  4, (byte)c.S5); mm.WriteU8(c.S0 +  29, (byte)c.S5);
        mm.WriteU8(c.S0 +  30, (byte)c.S5); mm.WriteU8(c.S0 +  28, (byte)c.S5); goto L32;
    // Later parts with the flag set take S7 - 1 at +8/+32 and S4 at +20/+44; bytes 16–18 and 40–42
    // get 63 at angle 2048, else 63 minus FP.
    L154: mm.WriteU16(c.S0 +  32, (ushort)c.V0); mm.WriteU16(c.S0 +  8, (ushort)c.V0); c.V0 = 2048; mm.WriteU16(c.S0 +  44, (ushort)c.S4);
        mm.WriteU16(c.S0 +  20, (ushort)c.S4); if(c.S3 == c.V0) goto L167; c.V0 = 63; goto L152;
    L167: c.V0 = 63; goto L153;
    L152: c.V0 = c.V0 - c.FP;
    L153: mm.WriteU8(c.S0 +  17, (byte)c.V0); mm.WriteU8(c.S0 +  18, (byte)c.V0); mm.WriteU8(c.S0 +  16, (byte)c.V0); mm.WriteU8(c.S0 +  41, (byte)c.V0);
        mm.WriteU8(c.S0 +  42, (byte)c.V0); mm.WriteU8(c.S0 +  40, (byte)c.V0);
    // S2 counts parts whether or not they are hidden, so only the first part in the chain takes
    // the rcos/rsin path.
    L32: c.S0 = mm.ReadU32(c.S0); if(c.S0 == 0) goto L35; c.S2 = c.S2 + 1; goto L31;
    L35: c.S2 = c.S2 + 1;
    // The row for the flags' low byte sits at the table plus 16 times that byte; nonzero +86
    // writes its first four halfwords, zero its last four (offset 8).
    L36: c.V0 = (uint)(short)mm.ReadU16(c.S1 + 86); c.A0 = mm.ReadU8(c.S1 + 48); c.S2 = 0; if(c.V0 == 0) goto L37;
        c.A3 = 2147942400; c.A3 = c.A3 + 11070; c.V1 = 2149056512; c.V1 = c.V1 + 2896; c.V0 = c.A0 << 4; c.A2 = c.V0 + c.V1; c.A1 = 0xffffffe8;
    // A1 runs -24, -8, 8, 24. Each pass takes (+6 + A1 + the halfword at A3+4) and (+2 + the
    // halfword at A3+0), sign-extends each from 16 bits and shifts right 4; for +6 = 100, A1 = -24
    // and a zero halfword, 76 >> 4 = 4.
    L39: Interrupts.Poll(c, m); c.V0 = mm.ReadU16(c.S1 + 6); c.V1 = mm.ReadU16(c.A3 + 4); c.V0 = c.V0 + c.A1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 16;
        c.V1 = mm.ReadU32(c.A3 + 22); c.V0 = (uint)((int)c.V0 >> 20); product = (long)(int)c.V0 * (int)c.V1; c.LO = (uint)product; c.HI = (uint)(product >> 32); c.A0 = mm.ReadU16(c.A2 + 0); c.A2 = c.A2 + 2;
        c.S2 = c.S2 + 1; c.S4 = mm.ReadU16(c.S1 + 2); c.V1 = mm.ReadU16(c.A3 + 0); c.V1 = c.S4 + c.V1; c.V1 = c.V1 << 16;
        // The target is the pointer at global +11060 plus 2*(second value + 16 * first value * the
        // word at A3+22).
        c.V1 = (uint)((int)c.V1 >> 20); c.V0 = c.LO; c.V0 = c.V0 << 4; c.V0 = c.V1 + c.V0; c.V1 = 2147942400; c.V1 = mm.ReadU32(c.V1 + 11060);
        c.V0 = c.V0 << 1; c.V0 = c.V0 + c.V1; mm.WriteU16(c.V0, (ushort)c.A0); c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0); if(c.V0 == 0) goto L168;
        c.A1 = c.A1 + 16; goto L39;
    L168: c.A1 = c.A1 + 16; goto L22;
    L37: c.A3 = 2147942400; c.A3 = c.A3 + 11070; c.V1 = 2149056512; c.V1 = c.V1 + 2896; c.V0 = c.A0 << 4; c.A2 = c.V0 + c.V1; c.A1 = 0xffffffe8;
    L41: Interrupts.Poll(c, m); c.V0 = mm.ReadU16(c.S1 + 6); c.V1 = mm.ReadU16(c.A3 + 4); c.V0 = c.V0 + c.A1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 16;
        c.V1 = mm.ReadU32(c.A3 + 22); c.V0 = (uint)((int)c.V0 >> 20); product = (long)(int)c.V0 * (int)c.V1; c.LO = (uint)product; c.HI = (uint)(product >> 32); c.A0 = mm.ReadU16(c.A2 + 8); c.A2 = c.A2 + 2;
        c.S2 = c.S2 + 1; c.S4 = mm.ReadU16(c.S1 + 2); c.V1 = mm.ReadU16(c.A3 + 0); c.V1 = c.S4 + c.V1; c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 20); c.V0 = c.LO; c.V0 = c.V0 << 4; c.V0 = c.V1 + c.V0; c.V1 = 2147942400; c.V1 = mm.ReadU32(c.V1 + 11060);
        c.V0 = c.V0 << 1; c.V0 = c.V0 + c.V1; mm.WriteU16(c.V0, (ushort)c.A0); c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0); if(c.V0 == 0) goto L169;
        c.A1 = c.A1 + 16; goto L41;
    L169: c.A1 = c.A1 + 16;
    // Shared exit: restores the saved registers and releases the 64-byte frame.
    L22: c.RA = mm.ReadU32(c.SP + 60); c.FP = mm.ReadU32(c.SP + 56); c.S7 = mm.ReadU32(c.SP + 52); c.S6 = mm.ReadU32(c.SP + 48); c.S5 = mm.ReadU32(c.SP + 44);
        c.S4 = mm.ReadU32(c.SP + 40); c.S3 = mm.ReadU32(c.SP + 36); c.S2 = mm.ReadU32(c.SP + 32); c.S1 = mm.ReadU32(c.SP + 28); c.S0 = mm.ReadU32(c.SP + 24);
        c.SP += 64;
        return;
    }
}
