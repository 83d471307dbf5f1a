/*
 * Runs a number-display entity and spawns entities from layout records, all through CpuContext
 * registers and PSMemory reads and writes. EntityDamageDisplay_cen moves the entity at A0 forward
 * one step per call. In setup it splits the low 14 bits of its parameter into decimal digits, asks
 * a function pointer for a chain of 52-byte records and fills one record per digit. It then counts
 * a 64-call timer down, animating those records until DestroyEntity_cen runs.
 * CreateEntityWhenInVerticalRange_cen tests a layout record against a window around a global
 * halfword and, for some flag values, hands it to CreateEntityFromLayout_cen, which fills a
 * 188-byte slot. The hook wrappers run a WidescreenPatch routine first and skip the body when it
 * returns false.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_cen {
/// <summary>
/// The entity pointer arrives in A0 and is kept in S0. The u16 at +44 is the step: 0 for setup, 1
/// for countdown, and any other value returns at once. The u16 at +46 counts setup attempts.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityDamageDisplay_cen(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
    // Saves S0, S1, S2 and RA in the 32-byte frame. L_8004F388 restores them from the same slots,
    // so every path leaves through it.
    c.SP -= 32;
    a.WriteU32((c.SP + 16), c.S0);
    c.S0 = c.A0;
    a.WriteU32((c.SP + 28), c.RA);
    a.WriteU32((c.SP + 24), c.S2);
    a.WriteU32((c.SP + 20), c.S1);
    c.V0 = a.ReadU16((c.S0 + 136));
    // While +136 is nonzero, the words at +0 and +4 are reloaded from two globals on every call.
    // 0x100000 is subtracted from the second, so its upper half at +6 ends 16 units lower.
    if (c.V0 == 0) goto L_8004EDD4;
    c.V1 = 4293918720;
    c.V0 = 0x80070000;
    c.V0 = a.ReadU32((c.V0 + 13272));
    a.WriteU32((c.S0 + 0), c.V0);
    c.V0 = 0x80070000;
    c.V0 = a.ReadU32((c.V0 + 13276));
    c.V0 = c.V0 + c.V1;
    a.WriteU32((c.S0 + 4), c.V0);
L_8004EDD4:
    c.V1 = a.ReadU16((c.S0 + 44));
    c.V0 = 1;
    // Step 1 branches to L_8004EDE8 with V0 already 65535, the value that decrements the timer.
    if (c.V1 == 0) goto L_8004EE04;
    if (c.V1 == c.V0) {
        c.V0 = 65535;
        goto L_8004EDE8;
    }
    c.V0 = 65535;
    goto L_8004F388;
L_8004EE04:
    c.V1 = a.ReadU16((c.S0 + 46));
    c.V0 = 9;
    // Attempt count 9 destroys the entity. Each failed request bumps +46 at L_8004F220, so eight
    // retries follow the first attempt.
    if (c.V1 == c.V0) goto L_8004F23C;
    // S1 keeps the parameter: bits 0-13 are the number, and bits 14-15 pick the label and style.
    // S2 points at the digit count at +126.
    c.S1 = a.ReadU16((c.S0 + 48));
    c.S2 = c.S0 + 126;
    // Only the first attempt (+46 == 0) initialises and computes digits. Retries go straight to
    // the record request with the counts already stored.
    if (c.V1 != 0) goto L_8004EFE8;
    // InitializeEntity_cen gets a fixed address, not the entity. Step +44 is then forced back to 0
    // so setup continues.
    c.A0 = 2149056512 + 1124;
    c.RA = 0x80192430;
    InitializeEntity_cen(c, m);
    c.V1 = c.S1 & 0xFFFF;
    c.V0 = 49152;
    a.WriteU16((c.S0 + 44), (ushort)0);
    // A parameter of exactly 0xC000 shows no digits. It only adds one to +124 at L_8004EFD0, for
    // the label record.
    if (c.V1 == c.V0) goto L_8004EFD0;
    // Computes A2 / 1000 from the high word of A2 × 0x10624DD3, shifted right 6. For 1234 this
    // gives 1, stored at +128 as the thousands digit.
    c.V0 = 274857984;
    c.V0 = c.V0 | 19923;
    c.A2 = c.S1 & 16383;
    {
        ulong product = (ulong)c.A2 * (ulong)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
    }
    c.V0 = c.HI;
    c.A0 = c.V0 >> 6;
    c.A1 = c.A0 & 65535u;
    c.V0 = c.A1 << 5;
    // Leading zeros are suppressed. A digit bumps both +124 and +126 only if it is nonzero or +126
    // already counts an earlier digit.
    if (c.A1 == 0) goto L_8004EECC;
    c.V0 = a.ReadU16((c.S0 + 124));
    c.V1 = a.ReadU16((c.S0 + 126));
    c.V0 = c.V0 + 1u;
    c.V1 = c.V1 + 1u;
    a.WriteU16((c.S0 + 124), (ushort)c.V0);
    a.WriteU16((c.S0 + 126), (ushort)c.V1);
    c.V0 = c.A1 << 5;
L_8004EECC:
    c.V0 = c.V0 - c.A1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.A1;
    c.V0 = c.V0 << 3;
    c.T0 = c.A2 - c.V0;
    // Divides by 100 the same way, with 0x51EB851F and a shift of 5. From 234 this gives the
    // hundreds digit 2, stored at +129.
    c.V1 = 1374355456;
    c.V1 = c.V1 | 34079;
    c.V0 = c.T0 & 65535;
    {
        ulong product = (ulong)c.V0 * (ulong)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
    }
    a.WriteU8((c.S0 + 128), (byte)c.A0);
    c.V0 = c.HI;
    c.A0 = c.V0 >> 5;
    c.V0 = c.A0 & 65535u;
    if (c.V0 != 0) goto L_8004EF14;
    c.V0 = a.ReadU16((c.S0 + 126));
    c.V1 = c.A0 & 65535u;
    if (c.V0 == 0) goto L_8004EF3C;
L_8004EF14:
    c.V0 = a.ReadU16((c.S0 + 124));
    c.V1 = a.ReadU16((c.S0 + 126));
    c.V0 = c.V0 + 1;
    c.V1 = c.V1 + 1u;
    a.WriteU16((c.S0 + 124), (ushort)c.V0);
    a.WriteU16((c.S0 + 126), (ushort)c.V1);
    c.V1 = c.A0 & 65535u;
L_8004EF3C:
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 3;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.T0 = c.T0 - c.V0;
    // Divides by 10 with 0xCCCCCCCD and a shift of 3. From 34 this gives the tens digit 3 at +130,
    // and T0 becomes the ones digit 4 at +131.
    c.V1 = 3435921408;
    c.V1 = c.V1 | 52429;
    c.V0 = c.T0 & 65535;
    {
        ulong product = (ulong)c.V0 * (ulong)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
    }
    a.WriteU8((c.S0 + 129), (byte)c.A0);
    c.V0 = c.HI;
    c.A0 = c.V0 >> 3;
    c.V0 = c.A0 & 65535u;
    if (c.V0 != 0) goto L_8004EF80;
    c.V0 = a.ReadU16(c.S2);
    if (c.V0 == 0) goto L_8004EF9C;
L_8004EF80:
    c.V0 = a.ReadU16((c.S0 + 124));
    c.V0 = c.V0 + 1u;
    a.WriteU16((c.S0 + 124), (ushort)c.V0);
    c.V0 = a.ReadU16(c.S2);
    c.V0 = c.V0 + 1u;
    a.WriteU16(c.S2, (ushort)c.V0);
L_8004EF9C:
    c.V0 = a.ReadU16((c.S0 + 124));
    c.V1 = c.A0 & 65535u;
    a.WriteU8((c.S0 + 130), (byte)c.A0);
    c.V0 = c.V0 + 1u;
    a.WriteU16((c.S0 + 124), (ushort)c.V0);
    c.V0 = c.V1 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 1;
    c.T0 = c.T0 - c.V0;
    c.V1 = a.ReadU16(c.S2);
    c.V0 = c.S1 & 16384;
    c.V1 = c.V1 + 1u;
    a.WriteU16(c.S2, (ushort)c.V1);
    a.WriteU8((c.S0 + 131), (byte)c.T0);
    // Bit 14 set adds one more to +124 for the label record.
    if (c.V0 == 0) goto L_8004EFE8;
L_8004EFD0:
    c.V0 = a.ReadU16((c.S0 + 124));
    c.V0 = c.V0 + 1u;
    a.WriteU16((c.S0 + 124), (ushort)c.V0);
L_8004EFE8:
    c.V0 = 2147745792;
    c.V0 = a.ReadU32((c.V0 - 14408));
    c.A1 = a.ReadU16((c.S0 + 124));
    c.A0 = 4;
    c.RA = 0x801925B8;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.A0 = (uint)((int)c.V0 >> 16);
    // Index × 52 (3a, 13a, 52a) plus a fixed base gives the first record; index 3 is 156 bytes in.
    // The index is kept at +100 for the countdown.
    c.V0 = c.A0 << 1;
    if (c.A0 == 0) goto L_8004F220;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936 + 28652;
    c.A3 = c.V0 + c.V1;
    c.T2 = 0;
    c.V0 = a.ReadU32((c.S0 + 52));
    c.V1 = 8388608;
    a.WriteU32((c.S0 + 100), c.A0);
    c.A0 = 4;
    c.V0 = c.V0 | c.V1;
    a.WriteU32((c.S0 + 52), c.V0);
    c.V1 = a.ReadU16(c.S2);
    c.V0 = a.ReadU16(c.S2);
    // A0 = 4 − count is the first used digit slot at +128..+131. T0 = −2 × count is the first x
    // offset, advanced by 4 per digit. For two digits, slots 2 and 3 get offsets −4 and 0.
    c.A0 = c.A0 - c.V1;
    c.V0 = c.V0 << 1;
    c.T0 = 0u - c.V0;
    if (c.A3 == 0) goto L_8004F1F8;
    // T5 holds parameter bits 14-15, V1 holds bit 14, T4 holds the y offset −16, and T2 marks that
    // the label pass has run.
    c.T5 = c.S1 & 49152;
    c.T1 = 74;
    c.A2 = 82;
    c.T3 = 5;
    c.T4 = 4294967280;
    c.V1 = c.S1 & 16384;
    c.V0 = c.T2 & 65535;
// Records are linked through the word at offset 0. The walk stops at a zero link, even if digits
// remain.
L_8004F08C:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    // Only the first pass (T2 = 0) can become the label; every later record gets a digit.
    if (c.V0 != 0) {
        c.V0 = 49152;
        goto L_8004F100;
    }
    c.V0 = 49152;
    c.T2 = c.T2 + 1;
    // Flags 0xC000 write the first label variant: byte pairs 67/89 and 74/82, sizes 11 and 5, and
    // offset (0, −16).
    if (c.T5 != c.V0) goto L_8004F0DC;
    c.V0 = 67;
    a.WriteU8((c.A3 + 36), (byte)c.V0);
    a.WriteU8((c.A3 + 12), (byte)c.V0);
    c.V0 = 89;
    a.WriteU8((c.A3 + 48), (byte)c.V0);
    a.WriteU8((c.A3 + 24), (byte)c.V0);
    c.V0 = 11;
    a.WriteU8((c.A3 + 25), (byte)c.T1);
    a.WriteU8((c.A3 + 13), (byte)c.T1);
    a.WriteU8((c.A3 + 49), (byte)c.A2);
    a.WriteU8((c.A3 + 37), (byte)c.A2);
    a.WriteU16((c.A3 + 28), (ushort)c.V0);
    a.WriteU16((c.A3 + 30), (ushort)c.T3);
    a.WriteU16((c.A3 + 16), (ushort)0);
    a.WriteU16((c.A3 + 18), (ushort)c.T4);
    goto L_8004F1BC;
L_8004F0DC:
    c.V0 = 32;
    // Without bit 14, A3 is not advanced, so the same record is reused as the first digit.
    if (c.V1 == 0) goto L_8004F1D8;
    // Bit 14 alone writes the second label variant: 32/66, sizes 17 and 5, and y offset −24.
    a.WriteU8((c.A3 + 36), (byte)c.V0);
    a.WriteU8((c.A3 + 12), (byte)c.V0);
    c.V0 = 66;
    a.WriteU8((c.A3 + 48), (byte)c.V0);
    a.WriteU8((c.A3 + 24), (byte)c.V0);
    c.V0 = 17;
    a.WriteU16((c.A3 + 28), (ushort)c.V0);
    c.V0 = 4294967272;
    a.WriteU8((c.A3 + 25), (byte)c.T1);
    a.WriteU8((c.A3 + 13), (byte)c.T1);
    a.WriteU8((c.A3 + 49), (byte)c.A2);
    a.WriteU8((c.A3 + 37), (byte)c.A2);
    a.WriteU16((c.A3 + 30), (ushort)c.T3);
    a.WriteU16((c.A3 + 16), (ushort)0);
    a.WriteU16((c.A3 + 18), (ushort)c.V0);
    goto L_8004F1BC;
L_8004F100:
    a.WriteU16((c.A3 + 16), (ushort)c.T0);
    a.WriteU16((c.A3 + 18), (ushort)c.T4);
    if (c.V1 == 0) goto L_8004F160;
    c.V0 = 3;
    a.WriteU16((c.A3 + 28), (ushort)c.V0);
    a.WriteU16((c.A3 + 30), (ushort)c.T3);
    goto L_8004F170;
L_8004F160:
    c.V0 = 23;
    a.WriteU16((c.A3 + 28), (ushort)c.V0);
    a.WriteU16((c.A3 + 30), (ushort)0);
L_8004F170:
    c.V0 = c.A0 & 65535;
    c.V0 = c.S0 + c.V0;
    c.V0 = a.ReadU8((c.V0 + 128));
    if (c.V0 == 0) goto L_8004F1A8;
    c.V0 = c.V0 << 3;
    c.A1 = c.V0 + 24;
    c.V0 = c.V0 + 30;
    a.WriteU8((c.A3 + 36), (byte)c.A1);
    a.WriteU8((c.A3 + 12), (byte)c.A1);
    goto L_8004F1B0;
L_8004F1A8:
    c.V0 = 104;
    a.WriteU8((c.A3 + 36), (byte)c.V0);
    a.WriteU8((c.A3 + 12), (byte)c.V0);
    c.V0 = 110;
L_8004F1B0:
    a.WriteU8((c.A3 + 48), (byte)c.V0);
    a.WriteU8((c.A3 + 24), (byte)c.V0);
    c.T0 = c.T0 + 4;
    c.A0 = c.A0 + 1;
    c.V0 = 64;
    a.WriteU8((c.A3 + 25), (byte)c.V0);
    a.WriteU8((c.A3 + 13), (byte)c.V0);
    c.V0 = 73;
    a.WriteU8((c.A3 + 49), (byte)c.V0);
    a.WriteU8((c.A3 + 37), (byte)c.V0);
L_8004F1BC:
    c.V0 = 26;
    a.WriteU16((c.A3 + 26), (ushort)c.V0);
    c.V0 = 504;
    a.WriteU16((c.A3 + 38), (ushort)c.V0);
    c.V0 = 8;
    a.WriteU16((c.A3 + 50), (ushort)c.V0);
    c.A3 = a.ReadU32(c.A3);
L_8004F1D8:
    c.V0 = c.T2 & 65535;
    if (c.A3 != 0) goto L_8004F08C;
L_8004F1F8:
    c.V0 = a.ReadU16((c.S0 + 44));
    c.V1 = 64;
    a.WriteU16((c.S0 + 46), (ushort)0);
    a.WriteU16((c.S0 + 132), (ushort)c.V1);
    c.V0 = c.V0 + 1;
    a.WriteU16((c.S0 + 44), (ushort)c.V0);
L_8004F220:
    c.V0 = a.ReadU16((c.S0 + 46));
    c.V0 = c.V0 + 1;
    a.WriteU16((c.S0 + 46), (ushort)c.V0);
    goto L_8004F388;
L_8004EDE8:
    c.V1 = a.ReadU16((c.S0 + 132));
    c.A0 = c.V1 + c.V0;
    c.V0 = c.A0;
    a.WriteU16((c.S0 + 132), (ushort)c.V0);
    c.V0 = c.V0 & 0xFFFF;
    if (c.V0 != 0) goto L_8004EFAC;
L_8004F23C:
    c.A0 = c.S0;
    c.RA = 0x801927D4;
    DestroyEntity_cen(c, m);
    goto L_8004F388;
L_8004EFAC:
    c.V1 = a.ReadU32((c.S0 + 100));
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936 + 28652;
    c.A3 = c.V0 + c.V1;
    // The table index is (bits 14-15 as 0, 2, 4 or 6) | the new timer's low bit, times 2. T0
    // therefore alternates between two halfwords per call and is written to +14 of every record.
    c.V1 = a.ReadU16((c.S0 + 48));
    c.V0 = c.A0 & 1;
    c.V1 = c.V1 >> 13;
    c.V1 = c.V1 & 6;
    c.V0 = c.V1 | c.V0;
    c.V0 = c.V0 << 1;
    c.At = 2149056512 + c.V0;
    c.T0 = a.ReadU16((c.At + 2964));
    c.V0 = 4;
    // V1 of 0 or 4 (bit 14 clear) takes the narrowing loop; 2 or 6 takes the pulse loop.
    if (c.V1 == 0) goto L_8004F2F0;
    if (c.V1 == c.V0) goto L_8004F2F0;
    if (c.A3 == 0) goto L_8004F364;
    c.T1 = 65535;
L_8004F28C:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    // At timer 60-63 the sizes +28 and +30 grow by one; at 56-59 they shrink by one. The four
    // steps each way cancel.
    c.V1 = a.ReadU16((c.S0 + 132));
    c.V0 = (uint)(c.V1 < 60 ? 1 : 0);
    if (c.V0 != 0) goto L_8004F298;
    c.V0 = (uint)(c.V1 < 56 ? 1 : 0);
    c.V0 = a.ReadU16((c.A3 + 28));
    c.V1 = a.ReadU16((c.A3 + 30));
    c.V0 = c.V0 + 1;
    c.V1 = c.V1 + 1;
    goto L_8004F2E4;
L_8004F298:
    c.V0 = (uint)(c.V1 < 56 ? 1 : 0);
    if (c.V0 != 0) goto L_8004F2EC;
    c.V0 = a.ReadU16((c.A3 + 28));
    c.V1 = a.ReadU16((c.A3 + 30));
    c.V0 = c.V0 + c.T1;
    c.V1 = c.V1 + c.T1;
L_8004F2E4:
    a.WriteU16((c.A3 + 28), (ushort)c.V0);
    a.WriteU16((c.A3 + 30), (ushort)c.V1);
L_8004F2EC:
    c.V1 = a.ReadU16((c.S0 + 2));
    c.A2 = a.ReadU16((c.S0 + 6));
    c.V0 = a.ReadU16((c.A3 + 16));
    c.A1 = a.ReadU16((c.A3 + 28));
    c.A0 = a.ReadU16((c.A3 + 28));
    c.V1 = c.V1 + c.V0;
    c.A1 = c.V1 - c.A1;
    c.A0 = c.A0 + c.V1;
    c.V0 = a.ReadU16((c.A3 + 18));
    c.V1 = a.ReadU16((c.A3 + 30));
    a.WriteU16((c.A3 + 14), (ushort)c.T0);
    a.WriteU16((c.A3 + 32), (ushort)c.A1);
    a.WriteU16((c.A3 + 8), (ushort)c.A1);
    a.WriteU16((c.A3 + 44), (ushort)c.A0);
    a.WriteU16((c.A3 + 20), (ushort)c.A0);
    c.A2 = c.A2 + c.V0;
    c.V0 = a.ReadU16((c.A3 + 30));
    c.V1 = c.V1 + c.A2;
    a.WriteU16((c.A3 + 46), (ushort)c.V1);
    a.WriteU16((c.A3 + 34), (ushort)c.V1);
    c.V0 = c.A2 - c.V0;
    a.WriteU16((c.A3 + 22), (ushort)c.V0);
    a.WriteU16((c.A3 + 10), (ushort)c.V0);
    // When the timer is below 6, +50 gets 19; otherwise it gets 2.
    c.V0 = a.ReadU16((c.S0 + 132));
    c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
    if (c.V0 != 0) c.V0 = 19; else c.V0 = 2;
    a.WriteU16((c.A3 + 50), (ushort)c.V0);
    c.A3 = a.ReadU32(c.A3);
    if (c.A3 != 0) goto L_8004F28C;
L_8004F364:
    c.V0 = a.ReadU16((c.S0 + 136));
    if (c.V0 != 0) goto L_8004F388;
    goto L_8004F378;
L_8004F2F0:
    if (c.A3 == 0) goto L_8004F378;
L_8004F300:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    // The width drops by one per call down to 3, and the height rises to 10.
    c.V0 = a.ReadU16((c.A3 + 28));
    c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
    if (c.V0 != 0) goto L_8004F318;
    c.V0 = a.ReadU16((c.A3 + 28));
    c.V0 = c.V0 - 1;
    a.WriteU16((c.A3 + 28), (ushort)c.V0);
L_8004F318:
    c.V0 = a.ReadU16((c.A3 + 30));
    c.V0 = (uint)(c.V0 < 10 ? 1 : 0);
    if (c.V0 == 0) goto L_8004F330;
    c.V0 = a.ReadU16((c.A3 + 30));
    c.V0 = c.V0 + 1;
    a.WriteU16((c.A3 + 30), (ushort)c.V0);
L_8004F330:
    c.A1 = a.ReadU16((c.S0 + 2));
    c.A0 = a.ReadU16((c.S0 + 6));
    c.V1 = a.ReadU16((c.A3 + 18));
    c.V0 = a.ReadU16((c.A3 + 30));
    c.A2 = a.ReadU16((c.A3 + 30));
    a.WriteU16((c.A3 + 14), (ushort)c.T0);
    c.A0 = c.A0 + c.V1;
    c.V0 = c.V0 - 5;
    c.A0 = c.A0 - c.V0;
    c.A2 = c.A2 + c.A0;
    c.V0 = a.ReadU16((c.A3 + 16));
    c.V1 = a.ReadU16((c.A3 + 28));
    a.WriteU16((c.A3 + 22), (ushort)c.A0);
    a.WriteU16((c.A3 + 10), (ushort)c.A0);
    a.WriteU16((c.A3 + 46), (ushort)c.A2);
    a.WriteU16((c.A3 + 34), (ushort)c.A2);
    c.A1 = c.A1 + c.V0;
    c.V0 = a.ReadU16((c.A3 + 28));
    c.V1 = c.A1 + c.V1;
    a.WriteU16((c.A3 + 20), (ushort)c.V1);
    c.V0 = c.A1 - c.V0;
    a.WriteU16((c.A3 + 8), (ushort)c.V0);
    c.V0 = c.A1 - 3;
    c.A1 = c.A1 + 3;
    a.WriteU16((c.A3 + 32), (ushort)c.V0);
    a.WriteU16((c.A3 + 44), (ushort)c.A1);
    c.V0 = a.ReadU16((c.S0 + 132));
    c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
    if (c.V0 != 0) c.V0 = 19; else c.V0 = 2;
    a.WriteU16((c.A3 + 50), (ushort)c.V0);
    c.A3 = a.ReadU32(c.A3);
    if (c.A3 != 0) goto L_8004F300;
L_8004F378:
    c.V0 = a.ReadU32((c.S0 + 4));
    c.V1 = 4294934528;
    c.V0 = c.V0 + c.V1;
    a.WriteU32((c.S0 + 4), c.V0);
L_8004F388:
    c.RA = a.ReadU32((c.SP + 28));
    c.S2 = a.ReadU32((c.SP + 24));
    c.S1 = a.ReadU32((c.SP + 20));
    c.S0 = a.ReadU32((c.SP + 16));
    c.SP = c.SP + 32;
    return;
}
/// <summary>
/// Fills the entity at A0 from the layout record at A1. DestroyEntity_cen runs first, before any
/// field is written.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void CreateEntityFromLayout_cen(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
    c.SP -= 32;
    a.WriteU32((c.SP + 16), c.S0);
    c.S0 = c.A0;
    a.WriteU32((c.SP + 20), c.S1);
    a.WriteU32((c.SP + 24), c.RA);
    c.S1 = c.A1;
    c.RA = 0x80192A58;
    DestroyEntity_cen(c, m);
    c.V0 = a.ReadU16((c.S1 + 4));
    // The low 10 bits of record +4 become the id at +38, which selects a 4-byte global table entry
    // stored at +40.
    c.V0 = c.V0 & 1023;
    a.WriteU16((c.S0 + 38), (ushort)c.V0);
    c.V0 = a.ReadU16((c.S0 + 38));
    c.V0 = c.V0 << 2;
    c.At = 2149056512 + c.V0;
    c.V0 = a.ReadU32((c.At + 912));
    a.WriteU32((c.S0 + 40), c.V0);
    // Each coordinate is the record value minus a global halfword. The y global is the one that
    // the vertical window uses.
    c.V0 = a.ReadU16((c.S1 + 0));
    c.V1 = 2147942400;
    c.V1 = a.ReadU16(c.V1 + 12430);
    c.V0 = c.V0 - c.V1;
    a.WriteU16((c.S0 + 2), (ushort)c.V0);
    c.V0 = a.ReadU16((c.S1 + 2));
    c.V1 = 2147942400;
    c.V1 = a.ReadU16(c.V1 + 12434);
    c.V0 = c.V0 - c.V1;
    a.WriteU16((c.S0 + 6), (ushort)c.V0);
    // Sets +48 to record +8, +50 to the high byte of record +6, and +104 to bits 10-12 of record
    // +4.
    c.V0 = a.ReadU16((c.S1 + 8));
    a.WriteU16((c.S0 + 48), (ushort)c.V0);
    c.V0 = a.ReadU16((c.S1 + 6));
    c.V0 = c.V0 >> 8;
    a.WriteU16((c.S0 + 50), (ushort)c.V0);
    c.V0 = a.ReadU16((c.S1 + 4));
    c.V0 = c.V0 >> 10;
    c.V0 = c.V0 & 7;
    a.WriteU16((c.S0 + 104), (ushort)c.V0);
    c.RA = a.ReadU32((c.SP + 24));
    c.S1 = a.ReadU32((c.SP + 20));
    c.S0 = a.ReadU32((c.SP + 16));
    c.SP = c.SP + 32;
    return;
}
/// <summary>
/// A false result from the WidescreenPatch routine skips the body.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void CreateEntityWhenInVerticalRange_cen(CpuContext c, IMemory m) {
    if(!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
    CreateEntityWhenInVerticalRange_cen_Impl(c, m);
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void CreateEntityWhenInVerticalRange_cen_Impl(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
    c.SP -= 24;
    c.V1 = 2147942400;
    c.V1 = a.ReadU16(c.V1 + 12434);
    c.A1 = c.A0;
    a.WriteU32((c.SP + 16), c.RA);
    // The window is [global − 64, global + 288], with the low end clamped to 0. A global of 100
    // gives 36..388; a global of 30 gives 0..318.
    c.V0 = c.V1 - 64;
    c.A0 = c.V0;
    c.V0 = c.V0 << 16;
    c.A2 = c.V1 + 288;
    if ((int)c.V0 >= 0) goto L_8004FCE8;
    c.A0 = 0;
L_8004FCE8:
    c.V1 = (uint)(short)a.ReadU16((c.A1 + 2));
    c.V0 = c.A0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
    if (c.V0 != 0) {
        c.V0 = c.A2 << 16;
        goto L_8004FD3C;
    }
    c.V0 = c.A2 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
    if (c.V0 != 0) goto L_8004FD3C;
    // The top three bits of record +4 choose the rule: 0 creates only into an empty slot, 0xA000
    // always creates, and any other value returns.
    c.V0 = a.ReadU16((c.A1 + 4));
    c.V1 = c.V0 & 57344;
    c.V0 = 32768;
    if (c.V1 == c.V0) {
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        goto L_8004FD3C;
    }
    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
    if (c.V0 != 0) goto L_8004FD2C;
    if (c.V1 != 0) goto L_8004FD3C;
    // The slot address is base + byte +6 × 188 (3v, 48v, 47v, 188v), so slot 2 is 376 bytes in. A
    // nonzero id at +38 blocks creation.
    c.V1 = a.ReadU8((c.A1 + 6));
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 4;
    c.V0 = c.V0 - c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2147942400;
    c.V1 = c.V1 + 25304;
    c.A0 = c.V0 + c.V1;
    c.V0 = a.ReadU16((c.A0 + 38));
    if (c.V0 != 0) goto L_8004FD3C;
    goto L_8004FD64;
// 0xA000 computes the same slot and creates without checking +38.
L_8004FD2C:
    c.V0 = 40960;
    if (c.V1 != c.V0) goto L_8004FD3C;
    c.V0 = a.ReadU8((c.A1 + 6));
    c.A0 = c.V0 << 1;
    c.A0 = c.A0 + c.V0;
    c.A0 = c.A0 << 4;
    c.A0 = c.A0 - c.V0;
    c.A0 = c.A0 << 2;
    c.V0 = 2147942400;
    c.V0 = c.V0 + 25304;
    c.A0 = c.A0 + c.V0;
L_8004FD64:
    c.RA = 0x80192C08;
    CreateEntityFromLayout_cen(c, m);
L_8004FD3C:
    c.RA = a.ReadU32((c.SP + 16));
    c.SP = c.SP + 24;
    return;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void CreateEntityWhenInHorizontalRange_cen(CpuContext c, IMemory m) {
    if(!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) return;
    CreateEntityWhenInHorizontalRange_cen_Impl(c, m);
}
}
