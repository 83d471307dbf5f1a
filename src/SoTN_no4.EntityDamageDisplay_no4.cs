/*
 * Shows a damage-style number as a chain of linked 52-byte records and creates entities from
 * layout records. EntityDamageDisplay_no4 runs once per call on an entity, as a small state
 * machine. It splits the entity's value into decimal digits and gets a record chain through a
 * function pointer. It then fills the records and animates them on a countdown, and destroys the
 * entity when the countdown ends. CreateEntityWhenInVerticalRange_no4_Impl checks a layout
 * record's Y against a window around a global value and its flag bits, then calls
 * CreateEntityFromLayout_no4 to fill the chosen entity slot. Registers live in CpuContext, and all
 * data is read and written through PSMemory.
 */
#pragma warning disable CS0164 // This label has not been referenced
#pragma warning disable CS0219 // The variable '...' is assigned but its value is never used
#pragma warning disable CS1002 // ; expected
#pragma warning disable CS1511 // Keyword 'case' is unreachable
#pragma warning disable CS8070 // Out of scope declarations are not supported.
#pragma warning disable CS8625 // Cannot convert null literal to non-nullable reference type.

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no4 {
    /// <summary>
    /// A0 holds the entity address, which stays in S0 for the whole call. The u16 at +44 is the
    /// state: 0 builds the display over one or more calls, 1 animates it, and any other value
    /// returns at once. The u16 at +46 is a step counter inside state 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDamageDisplay_no4(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        // Reserves a 32-byte frame and saves S0, S1, S2 and RA. Every path ends at L13, which
        // restores them in the same slots.
        c.SP = c.SP - 32U;
        a.WriteU32(c.SP + 16U, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 28U, c.RA);
        a.WriteU32(c.SP + 24U, c.S2);
        a.WriteU32(c.SP + 20U, c.S1);
        c.V0 = a.ReadU16(c.S0 + 136U);
        c.V1 = 4293918720U;
        // When the u16 at +136 is nonzero, the entity's first word is copied from a global. Its
        // second word is set to the next global word minus 0x100000, which is 16 in its upper
        // halfword.
        if (c.V0 == 0U) goto L0;
        c.V0 = 2147942400U;
        c.V0 = a.ReadU32(c.V0 + 13272U);
        a.WriteU32(c.S0, c.V0);
        c.V0 = 2147942400U;
        c.V0 = a.ReadU32(c.V0 + 13276U);
        c.V0 = c.V0 + c.V1;
        a.WriteU32(c.S0 + 4U, c.V0);
        L0:
        c.V1 = a.ReadU16(c.S0 + 44U);
        c.V0 = 1U;
        if (c.V1 == 0U) goto L1;
        if (c.V1 == c.V0) goto L6;
        c.V0 = 65535U;
        goto L13;
        L1:
        c.V1 = a.ReadU16(c.S0 + 46U);
        c.V0 = 9U;
        if (c.V1 == c.V0) goto L7;
        c.S1 = a.ReadU16(c.S0 + 48U);
        c.S2 = c.S0 + 126U;
        if (c.V1 != 0U) goto L2;
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 3052U; // Lo: 3052
        c.RA = 2149366740U;
        // InitializeEntity_no4 takes a fixed data address in A0, and S0 still points at the
        // entity. The state at +44 is rewritten to 0 after the call.
        InitializeEntity_no4(c, m);
        c.V1 = c.S1 & 65535U;
        c.V0 = 49152U;
        a.WriteU16(c.S0 + 44U, (ushort)0);
        // A value of exactly 0xC000 produces no digits and only bumps the counter at +124 once, at
        // L3.
        if (c.V1 == c.V0) goto L3;
        // Multiplying by 0x10624DD3, keeping HI and shifting right by 6 gives floor(A2/1000) for
        // A2 from 0 to 16383, the low 14 bits of the value. For example, 1205 gives 1.
        c.V0 = 274857984U;
        c.V0 = c.V0 | 19923U; // Lo: 19923
        c.A2 = c.S1 & 16383U;
        ulong b = (ulong)c.A2 * (ulong)c.V0;
        c.LO = (uint) b;
        c.HI = (uint) (b >> 32);
        c.V0 = c.HI;
        c.A0 = c.V0 >> 6;
        c.A1 = c.A0 & 65535U;
        c.V0 = c.A1 << 5;
        // The u16 counters at +124 and +126 are raised together for each digit that will be shown.
        // Only +126 decides whether leading zeros are suppressed.
        if (c.A1 == 0U) goto L4;
        c.V0 = a.ReadU16(c.S0 + 124U);
        c.V1 = a.ReadU16(c.S0 + 126U);
        c.V0 = c.V0 + 1U;
        c.V1 = c.V1 + 1U;
        a.WriteU16(c.S0 + 124U, (ushort)c.V0);
        a.WriteU16(c.S0 + 126U, (ushort)c.V1);
        c.V0 = c.A1 << 5;
        L4:
        c.V0 = c.V0 - c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 3;
        c.T0 = c.A2 - c.V0;
        // 0x51EB851F with HI shifted right by 5 is floor(T0/100), so 205 gives 2.
        c.V1 = 1374355456U; // Hi: 20971
        c.V1 = c.V1 | 34079U; // Lo: 34079
        c.V0 = c.T0 & 65535U;
        ulong e = (ulong)c.V0 * (ulong)c.V1;
        c.LO = (uint) e;
        c.HI = (uint) (e >> 32);
        a.WriteU8(c.S0 + 128U, (byte)c.A0);
        c.V0 = c.HI;
        c.A0 = c.V0 >> 5;
        c.V0 = c.A0 & 65535U;
        // A hundreds digit is counted if it is nonzero, or if +126 is already nonzero, meaning a
        // higher digit was counted. So 42 counts no thousands or hundreds digit, while 1005 counts
        // both zeros.
        if (c.V0 != 0U) goto L5;
        c.V0 = a.ReadU16(c.S0 + 126U);
        c.V1 = c.A0 & 65535U;
        if (c.V0 == 0U) goto L8;
        L5:
        c.V0 = a.ReadU16(c.S0 + 124U);
        c.V1 = a.ReadU16(c.S0 + 126U);
        c.V0 = c.V0 + 1U;
        c.V1 = c.V1 + 1U;
        a.WriteU16(c.S0 + 124U, (ushort)c.V0);
        a.WriteU16(c.S0 + 126U, (ushort)c.V1);
        c.V1 = c.A0 & 65535U;
        L8:
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.T0 = c.T0 - c.V0;
        // 0xCCCCCCCD with HI shifted right by 5 bits total gives floor(T0/10). The digits land at
        // +128 (thousands), +129 (hundreds), +130 (tens) and +131 (ones).
        c.V1 = 3435921408U; // Hi: 52428
        c.V1 = c.V1 | 52429U; // Lo: 52429
        c.V0 = c.T0 & 65535U;
        ulong f = (ulong)c.V0 * (ulong)c.V1;
        c.LO = (uint) f;
        c.HI = (uint) (f >> 32);
        a.WriteU8(c.S0 + 129U, (byte)c.A0);
        c.V0 = c.HI;
        c.A0 = c.V0 >> 3;
        c.V0 = c.A0 & 65535U;
        if (c.V0 != 0U) goto L9;
        c.V0 = a.ReadU16(c.S2);
        if (c.V0 == 0U) goto L10;
        L9:
        c.V0 = a.ReadU16(c.S0 + 124U);
        c.V0 = c.V0 + 1U;
        a.WriteU16(c.S0 + 124U, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2);
        c.V0 = c.V0 + 1U;
        a.WriteU16(c.S2, (ushort)c.V0);
        L10:
        c.V0 = a.ReadU16(c.S0 + 124U);
        c.V1 = c.A0 & 65535U;
        a.WriteU8(c.S0 + 130U, (byte)c.A0);
        c.V0 = c.V0 + 1U;
        a.WriteU16(c.S0 + 124U, (ushort)c.V0);
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1;
        c.T0 = c.T0 - c.V0;
        c.V1 = a.ReadU16(c.S2);
        c.V0 = c.S1 & 16384U;
        c.V1 = c.V1 + 1U;
        a.WriteU16(c.S2, (ushort)c.V1);
        a.WriteU8(c.S0 + 131U, (byte)c.T0);
        // When bit 14 of the value is set, +124 gets one extra count at L3, which +126 does not
        // receive.
        if (c.V0 == 0U) goto L2;
        L3:
        c.V0 = a.ReadU16(c.S0 + 124U);
        c.V0 = c.V0 + 1U;
        a.WriteU16(c.S0 + 124U, (ushort)c.V0);
        L2:
        c.V0 = 2147745792U;
        c.V0 = a.ReadU32(c.V0 - 14408U);
        c.A1 = a.ReadU16(c.S0 + 124U);
        c.A0 = 4U;
        c.RA = 2149367132U;
        Dispatcher.Call(c, m, c.V0);
        // The result is sign-extended from 16 bits. Zero skips to L11, which only advances the
        // step, so the next call retries the request without splitting the digits again.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int) c.V0 >> 16);
        c.V0 = c.A0 << 1;
        if (c.A0 == 0U) goto L11;
        // The result is multiplied by 52, as ((3*A0)*4 + A0)*4, and added to a table base to give
        // the first record.
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936U;
        c.V1 = c.V1 + 28652U;
        c.A3 = c.V0 + c.V1;
        c.T2 = 0U;
        c.V0 = a.ReadU32(c.S0 + 52U);
        c.V1 = 8388608U;
        // The record index is kept at +100 so state 1 can find the chain again. Bit 0x800000 is
        // also set in the flags word at +52.
        a.WriteU32(c.S0 + 100U, c.A0);
        c.A0 = 4U;
        c.V0 = c.V0 | c.V1;
        a.WriteU32(c.S0 + 52U, c.V0);
        c.V1 = a.ReadU16(c.S2);
        c.V0 = a.ReadU16(c.S2);
        // A0 is the first digit slot to show, 4 minus +126, and T0 is the starting X offset, -2
        // times +126. With 2 digits this gives slots +130 and +131 at offsets -4 and 0.
        c.A0 = c.A0 - c.V1;
        c.V0 = c.V0 << 1;
        c.T0 = 0U - c.V0;
        if (c.A3 == 0U) goto L12;
        c.T5 = c.S1 & 49152U;
        c.T1 = 74U;
        c.A2 = 82U;
        c.T3 = 5U;
        c.T4 = 4294967280U; // Hi: 65535, Lo: 65520
        c.V1 = c.S1 & 16384U;
        c.V0 = c.T2 & 65535U;
        // T2 counts the records handled so far. While it is still 0, the first record takes a
        // prefix layout chosen by bits 14 and 15 of the value.
        L14:
        Interrupts.Poll(c, m);
        if (c.V0 != 0U) goto L15;
        c.V0 = 49152U;
        c.T2 = c.T2 + 1U;
        if (c.T5 != c.V0) goto L16;
        c.V0 = 67U;
        a.WriteU8(c.A3 + 36U, (byte)c.V0);
        a.WriteU8(c.A3 + 12U, (byte)c.V0);
        c.V0 = 89U;
        a.WriteU8(c.A3 + 48U, (byte)c.V0);
        a.WriteU8(c.A3 + 24U, (byte)c.V0);
        c.V0 = 11U;
        a.WriteU8(c.A3 + 25U, (byte)c.T1);
        a.WriteU8(c.A3 + 13U, (byte)c.T1);
        a.WriteU8(c.A3 + 49U, (byte)c.A2);
        a.WriteU8(c.A3 + 37U, (byte)c.A2);
        a.WriteU16(c.A3 + 28U, (ushort)c.V0);
        a.WriteU16(c.A3 + 30U, (ushort)c.T3);
        a.WriteU16(c.A3 + 16U, (ushort)0);
        a.WriteU16(c.A3 + 18U, (ushort)c.T4);
        goto L17;
        L16:
        c.V0 = 32U;
        // Without bit 14, and not 0xC000, no prefix is written. The loop then repeats on the same
        // record with T2 now 1, so that record becomes the first digit.
        if (c.V1 == 0U) goto L18;
        a.WriteU8(c.A3 + 36U, (byte)c.V0);
        a.WriteU8(c.A3 + 12U, (byte)c.V0);
        c.V0 = 66U;
        a.WriteU8(c.A3 + 48U, (byte)c.V0);
        a.WriteU8(c.A3 + 24U, (byte)c.V0);
        c.V0 = 17U;
        a.WriteU16(c.A3 + 28U, (ushort)c.V0);
        c.V0 = 4294967272U;
        a.WriteU8(c.A3 + 25U, (byte)c.T1);
        a.WriteU8(c.A3 + 13U, (byte)c.T1);
        a.WriteU8(c.A3 + 49U, (byte)c.A2);
        a.WriteU8(c.A3 + 37U, (byte)c.A2);
        a.WriteU16(c.A3 + 30U, (ushort)c.T3);
        a.WriteU16(c.A3 + 16U, (ushort)0);
        a.WriteU16(c.A3 + 18U, (ushort)c.V0);
        goto L17;
        // Each digit record gets the X offset T0 and a Y offset of -16. Its half-sizes at +28 and
        // +30 are 3 and 5 with bit 14 set, or 23 and 0 without it.
        L15:
        c.V0 = 49152U;
        a.WriteU16(c.A3 + 16U, (ushort)c.T0);
        a.WriteU16(c.A3 + 18U, (ushort)c.T4);
        if (c.V1 == 0U) goto L19;
        c.V0 = 3U;
        a.WriteU16(c.A3 + 28U, (ushort)c.V0);
        a.WriteU16(c.A3 + 30U, (ushort)c.T3);
        goto L21;
        L19:
        c.V0 = 23U;
        a.WriteU16(c.A3 + 28U, (ushort)c.V0);
        a.WriteU16(c.A3 + 30U, (ushort)0);
        L21:
        c.V0 = c.A0 & 65535U;
        c.V0 = c.S0 + c.V0;
        c.V0 = a.ReadU8(c.V0 + 128U);
        if (c.V0 == 0U) goto L22;
        c.V0 = c.V0 << 3;
        c.A1 = c.V0 + 24U;
        c.V0 = c.V0 + 30U;
        a.WriteU8(c.A3 + 36U, (byte)c.A1);
        a.WriteU8(c.A3 + 12U, (byte)c.A1);
        goto L23;
        L22:
        c.V0 = 104U;
        a.WriteU8(c.A3 + 36U, (byte)c.V0);
        a.WriteU8(c.A3 + 12U, (byte)c.V0);
        c.V0 = 110U;
        L23:
        a.WriteU8(c.A3 + 48U, (byte)c.V0);
        a.WriteU8(c.A3 + 24U, (byte)c.V0);
        // Each digit record moves the X offset by 4 and the digit slot by 1.
        c.T0 = c.T0 + 4U;
        c.A0 = c.A0 + 1U;
        c.V0 = 64U;
        a.WriteU8(c.A3 + 25U, (byte)c.V0);
        a.WriteU8(c.A3 + 13U, (byte)c.V0);
        c.V0 = 73U;
        a.WriteU8(c.A3 + 49U, (byte)c.V0);
        a.WriteU8(c.A3 + 37U, (byte)c.V0);
        // Every written record gets the same values at +26, +38 and +50. The next record's address
        // is read from the current record's first word, and a zero address ends the loop.
        L17:
        c.V0 = 26U;
        a.WriteU16(c.A3 + 26U, (ushort)c.V0);
        c.V0 = 504U;
        a.WriteU16(c.A3 + 38U, (ushort)c.V0);
        c.V0 = 8U;
        a.WriteU16(c.A3 + 50U, (ushort)c.V0);
        c.A3 = a.ReadU32(c.A3);
        L18:
        c.V0 = c.T2 & 65535U;
        if (c.A3 != 0U) goto L14;
        L12:
        c.V0 = a.ReadU16(c.S0 + 44U);
        c.V1 = 64U;
        a.WriteU16(c.S0 + 46U, (ushort)0);
        a.WriteU16(c.S0 + 132U, (ushort)c.V1);
        c.V0 = c.V0 + 1U;
        a.WriteU16(c.S0 + 44U, (ushort)c.V0);
        L11:
        c.V0 = a.ReadU16(c.S0 + 46U);
        c.V0 = c.V0 + 1U;
        a.WriteU16(c.S0 + 46U, (ushort)c.V0);
        goto L13;
        L6:
        c.V0 = 65535U;
        c.V1 = a.ReadU16(c.S0 + 132U);
        c.A0 = c.V1 + c.V0;
        c.V0 = c.A0;
        a.WriteU16(c.S0 + 132U, (ushort)c.V0);
        c.V0 = c.V0 & 65535U;
        if (c.V0 != 0U) goto L24;
        L7:
        c.A0 = c.S0;
        c.RA = 2149367672U;
        DestroyEntity_no4(c, m);
        goto L13;
        L24:
        c.V1 = a.ReadU32(c.S0 + 100U);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936U;
        c.V1 = c.V1 + 28652U;
        c.A3 = c.V0 + c.V1;
        // Bits 14 and 15 of the value become 2 and 4, and are ORed with the countdown's low bit.
        // The result picks one of 8 halfwords in a table, so the value alternates every call. For
        // example, bit 14 set with an odd countdown picks entry 3.
        c.V1 = a.ReadU16(c.S0 + 48U);
        c.V0 = c.A0 & 1U;
        c.V1 = c.V1 >> 13;
        c.V1 = c.V1 & 6U;
        c.V0 = c.V1 | c.V0;
        c.V0 = c.V0 << 1;
        c.At = 2149056512U;
        c.At = c.At + c.V0;
        c.T0 = a.ReadU16(c.At + 7632U);
        c.V0 = 4U;
        // V1 of 0 or 4 means bit 14 is clear, which takes the narrowing path at L25. V1 of 2 or 6
        // means bit 14 is set, which pulses the records.
        if (c.V1 == 0U) goto L25;
        if (c.V1 == c.V0) goto L25;
        if (c.A3 == 0U) goto L26;
        c.T1 = 65535U;
        // Starting from 64, counts 63 to 60 grow both half-sizes by 1 and counts 59 to 56 shrink
        // them by 1, so they return to their first size. Below 56 they stay fixed.
        L27:
        Interrupts.Poll(c, m);
        c.V1 = a.ReadU16(c.S0 + 132U);
        c.V0 = (c.V1 < 60U) ? 1U : 0;
        if (c.V0 != 0U) goto L28;
        c.V0 = a.ReadU16(c.A3 + 28U);
        c.V1 = a.ReadU16(c.A3 + 30U);
        c.V0 = c.V0 + 1U;
        c.V1 = c.V1 + 1U;
        goto L29;
        L28:
        c.V0 = (c.V1 < 56U) ? 1U : 0;
        if (c.V0 != 0U) goto L30;
        c.V0 = a.ReadU16(c.A3 + 28U);
        c.V1 = a.ReadU16(c.A3 + 30U);
        c.V0 = c.V0 + c.T1;
        c.V1 = c.V1 + c.T1;
        L29:
        a.WriteU16(c.A3 + 28U, (ushort)c.V0);
        a.WriteU16(c.A3 + 30U, (ushort)c.V1);
        // Corners are placed around the entity position at +2 and +6 plus the record offset, at
        // plus or minus the half-sizes. The table value goes to +14.
        L30:
        c.V1 = a.ReadU16(c.S0 + 2U);
        c.A2 = a.ReadU16(c.S0 + 6U);
        c.V0 = a.ReadU16(c.A3 + 16U);
        c.A1 = a.ReadU16(c.A3 + 28U);
        c.A0 = a.ReadU16(c.A3 + 28U);
        c.V1 = c.V1 + c.V0;
        c.A1 = c.V1 - c.A1;
        c.A0 = c.A0 + c.V1;
        c.V0 = a.ReadU16(c.A3 + 18U);
        c.V1 = a.ReadU16(c.A3 + 30U);
        a.WriteU16(c.A3 + 14U, (ushort)c.T0);
        a.WriteU16(c.A3 + 32U, (ushort)c.A1);
        a.WriteU16(c.A3 + 8U, (ushort)c.A1);
        a.WriteU16(c.A3 + 44U, (ushort)c.A0);
        a.WriteU16(c.A3 + 20U, (ushort)c.A0);
        c.A2 = c.A2 + c.V0;
        c.V0 = a.ReadU16(c.A3 + 30U);
        c.V1 = c.V1 + c.A2;
        a.WriteU16(c.A3 + 46U, (ushort)c.V1);
        a.WriteU16(c.A3 + 34U, (ushort)c.V1);
        c.V0 = c.A2 - c.V0;
        a.WriteU16(c.A3 + 22U, (ushort)c.V0);
        a.WriteU16(c.A3 + 10U, (ushort)c.V0);
        // +50 becomes 19 once the countdown is below 6, and 2 before that.
        c.V0 = a.ReadU16(c.S0 + 132U);
        c.V0 = (c.V0 < 6U) ? 1U : 0;
        if (c.V0 != 0U) goto L31;
        c.V0 = 2U;
        goto L32;
        L31:
        c.V0 = 19U;
        L32:
        a.WriteU16(c.A3 + 50U, (ushort)c.V0);
        c.A3 = a.ReadU32(c.A3);
        if (c.A3 != 0U) goto L27;
        L26:
        c.V0 = a.ReadU16(c.S0 + 136U);
        if (c.V0 != 0U) goto L13;
        goto L33;
        L25:
        if (c.A3 == 0U) goto L33;
        // Without bit 14, each call shrinks +28 toward 3 and grows +30 up to 10. The top edge is
        // Y-h+5 and the bottom edge is Y+5.
        L34:
        Interrupts.Poll(c, m);
        c.V0 = a.ReadU16(c.A3 + 28U);
        c.V0 = (c.V0 < 4U) ? 1U : 0;
        if (c.V0 != 0U) goto L35;
        c.V0 = a.ReadU16(c.A3 + 28U);
        c.V0 = c.V0 - 1U;
        a.WriteU16(c.A3 + 28U, (ushort)c.V0);
        L35:
        c.V0 = a.ReadU16(c.A3 + 30U);
        c.V0 = (c.V0 < 10U) ? 1U : 0;
        if (c.V0 == 0U) goto L36;
        c.V0 = a.ReadU16(c.A3 + 30U);
        c.V0 = c.V0 + 1U;
        a.WriteU16(c.A3 + 30U, (ushort)c.V0);
        // The top corners use plus or minus +28, while the bottom corners are fixed at X-3 and
        // X+3.
        L36:
        c.A1 = a.ReadU16(c.S0 + 2U);
        c.A0 = a.ReadU16(c.S0 + 6U);
        c.V1 = a.ReadU16(c.A3 + 18U);
        c.V0 = a.ReadU16(c.A3 + 30U);
        c.A2 = a.ReadU16(c.A3 + 30U);
        a.WriteU16(c.A3 + 14U, (ushort)c.T0);
        c.A0 = c.A0 + c.V1;
        c.V0 = c.V0 - 5U;
        c.A0 = c.A0 - c.V0;
        c.A2 = c.A2 + c.A0;
        c.V0 = a.ReadU16(c.A3 + 16U);
        c.V1 = a.ReadU16(c.A3 + 28U);
        a.WriteU16(c.A3 + 22U, (ushort)c.A0);
        a.WriteU16(c.A3 + 10U, (ushort)c.A0);
        a.WriteU16(c.A3 + 46U, (ushort)c.A2);
        a.WriteU16(c.A3 + 34U, (ushort)c.A2);
        c.A1 = c.A1 + c.V0;
        c.V0 = a.ReadU16(c.A3 + 28U);
        c.V1 = c.A1 + c.V1;
        a.WriteU16(c.A3 + 20U, (ushort)c.V1);
        c.V0 = c.A1 - c.V0;
        a.WriteU16(c.A3 + 8U, (ushort)c.V0);
        c.V0 = c.A1 - 3U;
        c.A1 = c.A1 + 3U;
        a.WriteU16(c.A3 + 32U, (ushort)c.V0);
        a.WriteU16(c.A3 + 44U, (ushort)c.A1);
        c.V0 = a.ReadU16(c.S0 + 132U);
        c.V0 = (c.V0 < 6U) ? 1U : 0;
        if (c.V0 != 0U) goto L37;
        c.V0 = 2U;
        goto L38;
        L37:
        c.V0 = 19U;
        L38:
        a.WriteU16(c.A3 + 50U, (ushort)c.V0);
        c.A3 = a.ReadU32(c.A3);
        if (c.A3 != 0U) goto L34;
        L33:
        c.V0 = a.ReadU32(c.S0 + 4U);
        c.V1 = 4294934528U; // Hi: 65535, Lo: 32768
        c.V0 = c.V0 + c.V1;
        a.WriteU32(c.S0 + 4U, c.V0);
        L13:
        c.RA = a.ReadU32(c.SP + 28U);
        c.S2 = a.ReadU32(c.SP + 24U);
        c.S1 = a.ReadU32(c.SP + 20U);
        c.S0 = a.ReadU32(c.SP + 16U);
        c.SP = c.SP + 32U;
    }
    
    /// <summary>
    /// A0 is the entity and A1 is a layout record with halfwords at +0, +2, +4, +6 and +8.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromLayout_no4(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.SP = c.SP - 32U;
        a.WriteU32(c.SP + 16U, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20U, c.S1);
        a.WriteU32(c.SP + 24U, c.RA);
        c.S1 = c.A1;
        c.RA = 2149368316U;
        // DestroyEntity_no4 runs on the entity before any field below is written.
        DestroyEntity_no4(c, m);
        // The low 10 bits of layout+4 become the id at +38, and the id*4 entry of a word table
        // becomes +40.
        c.V0 = a.ReadU16(c.S1 + 4U);
        c.V0 = c.V0 & 1023U;
        a.WriteU16(c.S0 + 38U, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 38U);
        c.V0 = c.V0 << 2;
        c.At = 2149056512U;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU32(c.At + 2568U);
        a.WriteU32(c.S0 + 40U, c.V0);
        // X and Y are stored relative to the global halfwords at +12430 and +12434.
        c.V0 = a.ReadU16(c.S1 + 0U);
        c.V1 = 2147942400U;
        c.V1 = a.ReadU16(c.V1 + 12430U);
        c.V0 = c.V0 - c.V1;
        a.WriteU16(c.S0 + 2U, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 2U);
        c.V1 = 2147942400U;
        c.V1 = a.ReadU16(c.V1 + 12434U);
        c.V0 = c.V0 - c.V1;
        a.WriteU16(c.S0 + 6U, (ushort)c.V0);
        // +50 takes the high byte of layout+6, and +104 takes bits 10 to 12 of layout+4.
        c.V0 = a.ReadU16(c.S1 + 8U);
        a.WriteU16(c.S0 + 48U, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 6U);
        c.V0 = c.V0 >> 8;
        a.WriteU16(c.S0 + 50U, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 4U);
        c.V0 = c.V0 >> 10;
        c.V0 = c.V0 & 7U;
        a.WriteU16(c.S0 + 104U, (ushort)c.V0);
        c.RA = a.ReadU32(c.SP + 24U);
        c.S1 = a.ReadU32(c.SP + 20U);
        c.S0 = a.ReadU32(c.SP + 16U);
        c.SP = c.SP + 32U;
    }

    /// <summary>
    /// The _Impl method runs only when PreHook.Run returns true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_no4(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
        CreateEntityWhenInVerticalRange_no4_Impl(c, m);
    }
    
    /// <summary>
    /// A0 is a layout record. The global halfword at +12434, called G here, sets the accepted Y
    /// window, from G-64 clamped at 0 up to G+288.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_no4_Impl(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.SP = c.SP - 24U;
        c.V1 = 2147942400U;
        c.V1 = a.ReadU16(c.V1 + 12434U);
        c.A1 = c.A0;
        a.WriteU32(c.SP + 16U, c.RA);
        // For example, G=100 accepts Y from 36 to 388, while G=30 accepts 0 to 318 because -34 is
        // clamped.
        c.V0 = c.V1 - 64U;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        c.A2 = c.V1 + 288U;
        if ((int)c.V0 >= 0) goto L0;
        c.A0 = 0U;
        L0:
        c.V1 = (uint)(short) a.ReadU16(c.A1 + 2U);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int) c.V0 >> 16);
        c.V0 = ((int)c.V1 < (int)c.V0) ? 1U : 0;
        if (c.V0 != 0U) goto L1;
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int) c.V0 >> 16);
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0;
        if (c.V0 != 0U) goto L1;
        // The top 3 bits of layout+4 decide the outcome. 0 creates only into an empty slot, 0xA000
        // always creates, and 0x8000 and every other value skip.
        c.V0 = a.ReadU16(c.A1 + 4U);
        c.V1 = c.V0 & 57344U;
        c.V0 = 32768U;
        if (c.V1 == c.V0) goto L1;
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0;
        if (c.V0 != 0U) goto L6;
        if (c.V1 != 0U) goto L1;
        // The entity slot is the byte at layout+6 times 188, computed as ((3*n)*16 - n)*4, plus a
        // base. Slot 3 is 564 bytes in.
        c.V1 = a.ReadU8(c.A1 + 6U);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2147942400U;
        c.V1 = c.V1 + 25304U;
        c.A0 = c.V0 + c.V1;
        // A nonzero id at +38 marks the slot as in use, so the 0 class leaves it alone.
        c.V0 = a.ReadU16(c.A0 + 38U);
        if (c.V0 != 0U) goto L1;
        goto L7;
        L6:
        c.V0 = 40960U;
        if (c.V1 != c.V0) goto L1;
        c.V0 = a.ReadU8(c.A1 + 6U);
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 << 2;
        c.V0 = 2147942400U;
        c.V0 = c.V0 + 25304U;
        c.A0 = c.A0 + c.V0;
        L7:
        c.RA = 2149368748U;
        CreateEntityFromLayout_no4(c, m);
        L1:
        c.RA = a.ReadU32(c.SP + 16U);
        c.SP = c.SP + 24U;
    }

    /// <summary>
    /// The _Impl method runs only when PreHook.Run returns true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_no4(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) return;
        CreateEntityWhenInHorizontalRange_no4_Impl(c, m);
    }
}
