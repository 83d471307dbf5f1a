/*
 * Fills 52-byte records that sit at 2148007936+28652 plus 52 times an index and are chained
 * through their first word, which holds the next record's address or 0. func_80102020 splits two
 * counters into four decimal digits each and writes one record per digit. InitFade_Impl gets two
 * indices from AllocPrimitives, fills their records with defaults, and stores the indices at
 * +31132 and +31136 from 2148728832. func_801025F4, SetFadeWidth_Impl and SetMapOpacity read those
 * stored indices back, so InitFade has to run before them. Each public wrapper first runs a
 * WidescreenPatch hook through PreHook.Run and calls the body only when the hook returns true.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled {
    public static partial class SoTN_dra {
        /// <summary>
        /// Walks eight linked records from S1 and writes four digits of an unsigned counter and
        /// then four digits of a signed counter into them. On entry S1 must address a word that
        /// holds the first record's address. An 80-byte frame must already hold the saved S0, S1,
        /// S2 and RA at SP+64..76, because the epilogue pops them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public void func_80102020(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            // S0 is how many leading records of the first group get 8 instead of 8192 at +50. T0
            // is the 6-unit step between left edges. S2 is the group's starting left value.
            c.S0 = (UInt32)1;
            c.T0 = (UInt32)6;
            c.S2 = (UInt32)0;
            // The constant is 274877907, which is 2^38/1000 rounded up. The top 32 bits of
            // x*274877907 shifted right by 6 give floor(x/1000) for any unsigned 32-bit x.
            c.V1 = (UInt32)274857984;
            c.T3 = (UInt32)2148728832;
            c.T3 = c.T3 + (UInt32)31084;
            // Each digit step reads the counter at T3 again instead of keeping it in a register.
            c.V0 = mem.ReadU32(c.T3);
            c.V1 = c.V1 | (UInt32)19923;
            {
                UInt64 dw = ((UInt64)c.V0) * ((UInt64)c.V1);
                c.LO = (UInt32)dw;
                c.HI = (UInt32)(dw >> 32);
            }
            // Every ReadU32(c.S1) loads the current record's first word, which is the link to the
            // next record, so the digits land in list order.
            c.S1 = mem.ReadU32(c.S1);
            c.V1 = c.S2 + (UInt32)8;
            c.V0 = c.S2;
            // The left value goes to +8 and +32 and left+8 goes to +20 and +44, so this record
            // spans 0..8.
            mem.WriteU16(c.S1 + (UInt32)32, (UInt16)c.V0);
            mem.WriteU16(c.S1 + (UInt32)8, (UInt16)c.V0);
            mem.WriteU16(c.S1 + (UInt32)44, (UInt16)c.V1);
            mem.WriteU16(c.S1 + (UInt32)20, (UInt16)c.V1);
            // Thousands digit is floor(x/1000) with no modulo, so counters of 10000 or more give a
            // value above 9. It becomes digit*8+32, so 4321 gives 4 and then 64.
            c.V0 = c.HI;
            c.V0 = c.V0 >> (Int32)6;
            c.V0 = c.V0 << (Int32)3;
            c.V0 = c.V0 + (UInt32)32;
            mem.WriteU8(c.S1 + (UInt32)12, (Byte)c.V0);
            // Reading the byte back yields the truncated 8-bit value, so +24 and +48 get (low byte
            // + 8) even when digit*8+32 passed 255.
            c.V1 = mem.ReadU8(c.S1 + (UInt32)12);
            c.T2 = (UInt32)8192;
            mem.WriteU16(c.S1 + (UInt32)50, (UInt16)c.T2);
            mem.WriteU8(c.S1 + (UInt32)36, (Byte)c.V0);
            c.V1 = c.V1 + (UInt32)8;
            mem.WriteU8(c.S1 + (UInt32)24, (Byte)c.V1);
            // Both branches write +48. The else branch also overwrites the 8192 at +50 with 8 and
            // counts S0 down, so with S0=1 only this first record gets 8.
            if (c.S0 == (UInt32)0) {
                mem.WriteU8(c.S1 + (UInt32)48, (Byte)c.V1);
            }
            else {
                mem.WriteU8(c.S1 + (UInt32)48, (Byte)c.V1);
                c.S0 = c.S0 - (UInt32)1;
                c.V0 = (UInt32)8;
                mem.WriteU16(c.S1 + (UInt32)50, (UInt16)c.V0);
            }
            // The constant is 1374389535, about 2^37/100, so HI>>5 gives floor(x/100).
            c.V1 = (UInt32)1374355456;
            c.V0 = mem.ReadU32(c.T3);
            c.V1 = c.V1 | (UInt32)34079;
            {
                UInt64 dw = ((UInt64)c.V0) * ((UInt64)c.V1);
                c.LO = (UInt32)dw;
                c.HI = (UInt32)(dw >> 32);
            }
            c.A3 = (UInt32)3435921408;
            c.A0 = c.HI;
            c.A3 = c.A3 | (UInt32)52429;
            c.A0 = c.A0 >> (Int32)5;
            {
                UInt64 dw = ((UInt64)c.A0) * ((UInt64)c.A3);
                c.LO = (UInt32)dw;
                c.HI = (UInt32)(dw >> 32);
            }
            // Second record spans S2+6 to S2+14.
            c.A1 = c.S2 + c.T0;
            c.A2 = c.A1 + (UInt32)8;
            c.S1 = mem.ReadU32(c.S1);
            c.V1 = c.HI;
            c.V1 = c.V1 >> (Int32)3;
            c.V0 = c.V1 << (Int32)2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << (Int32)1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << (Int32)3;
            c.A0 = c.A0 + (UInt32)32;
            mem.WriteU8(c.S1 + (UInt32)12, (Byte)c.A0);
            c.V0 = mem.ReadU8(c.S1 + (UInt32)12);
            mem.WriteU16(c.S1 + (UInt32)32, (UInt16)c.A1);
            mem.WriteU16(c.S1 + (UInt32)8, (UInt16)c.A1);
            mem.WriteU16(c.S1 + (UInt32)44, (UInt16)c.A2);
            mem.WriteU16(c.S1 + (UInt32)20, (UInt16)c.A2);
            mem.WriteU16(c.S1 + (UInt32)50, (UInt16)c.T2);
            mem.WriteU8(c.S1 + (UInt32)36, (Byte)c.A0);
            c.V0 = c.V0 + (UInt32)8;
            mem.WriteU8(c.S1 + (UInt32)24, (Byte)c.V0);
            if (c.S0 == (UInt32)0) {
                mem.WriteU8(c.S1 + (UInt32)48, (Byte)c.V0);
            }
            else {
                mem.WriteU8(c.S1 + (UInt32)48, (Byte)c.V0);
                c.S0 = c.S0 - (UInt32)1;
                c.V0 = (UInt32)8;
                mem.WriteU16(c.S1 + (UInt32)50, (UInt16)c.V0);
            }
            // Tens digit is (x/10)%10, and A3 is reused for both divisions. For 4321: 432 gives 2,
            // so the byte is 48.
            c.V0 = mem.ReadU32(c.T3);
            {
                UInt64 dw = ((UInt64)c.V0) * ((UInt64)c.A3);
                c.LO = (UInt32)dw;
                c.HI = (UInt32)(dw >> 32);
            }
            c.A0 = c.HI;
            c.A0 = c.A0 >> (Int32)3;
            {
                UInt64 dw = ((UInt64)c.A0) * ((UInt64)c.A3);
                c.LO = (UInt32)dw;
                c.HI = (UInt32)(dw >> 32);
            }
            // T1=12, so the third record spans 12..20.
            c.T1 = c.T0 << (Int32)1;
            c.A1 = c.S2 + c.T1;
            c.A2 = c.A1 + (UInt32)8;
            c.S1 = mem.ReadU32(c.S1);
            c.V1 = c.HI;
            c.V1 = c.V1 >> (Int32)3;
            c.V0 = c.V1 << (Int32)2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << (Int32)1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << (Int32)3;
            c.A0 = c.A0 + (UInt32)32;
            mem.WriteU8(c.S1 + (UInt32)12, (Byte)c.A0);
            c.V0 = mem.ReadU8(c.S1 + (UInt32)12);
            mem.WriteU16(c.S1 + (UInt32)32, (UInt16)c.A1);
            mem.WriteU16(c.S1 + (UInt32)8, (UInt16)c.A1);
            mem.WriteU16(c.S1 + (UInt32)44, (UInt16)c.A2);
            mem.WriteU16(c.S1 + (UInt32)20, (UInt16)c.A2);
            mem.WriteU16(c.S1 + (UInt32)50, (UInt16)c.T2);
            mem.WriteU8(c.S1 + (UInt32)36, (Byte)c.A0);
            c.V0 = c.V0 + (UInt32)8;
            mem.WriteU8(c.S1 + (UInt32)24, (Byte)c.V0);
            // This else branch does not decrement S0.
            if (c.S0 == (UInt32)0) {
                mem.WriteU8(c.S1 + (UInt32)48, (Byte)c.V0);
            }
            else {
                mem.WriteU8(c.S1 + (UInt32)48, (Byte)c.V0);
                c.V0 = (UInt32)8;
                mem.WriteU16(c.S1 + (UInt32)50, (UInt16)c.V0);
            }
            // Units digit is x%10, so 4321 gives 1 and the byte is 40. This record spans 18..26
            // and is given no +50 write.
            c.A1 = mem.ReadU32(c.T3);
            {
                UInt64 dw = ((UInt64)c.A1) * ((UInt64)c.A3);
                c.LO = (UInt32)dw;
                c.HI = (UInt32)(dw >> 32);
            }
            c.A0 = c.T1 + c.T0;
            c.A0 = c.S2 + c.A0;
            c.A2 = c.A0 + (UInt32)8;
            c.S1 = mem.ReadU32(c.S1);
            c.V1 = c.HI;
            c.V1 = c.V1 >> (Int32)3;
            c.V0 = c.V1 << (Int32)2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << (Int32)1;
            c.A1 = c.A1 - c.V0;
            c.A1 = c.A1 << (Int32)3;
            c.A1 = c.A1 + (UInt32)32;
            mem.WriteU8(c.S1 + (UInt32)12, (Byte)c.A1);
            c.V0 = mem.ReadU8(c.S1 + (UInt32)12);
            mem.WriteU16(c.S1 + (UInt32)32, (UInt16)c.A0);
            mem.WriteU16(c.S1 + (UInt32)8, (UInt16)c.A0);
            mem.WriteU16(c.S1 + (UInt32)44, (UInt16)c.A2);
            mem.WriteU16(c.S1 + (UInt32)20, (UInt16)c.A2);
            mem.WriteU8(c.S1 + (UInt32)36, (Byte)c.A1);
            c.V0 = c.V0 + (UInt32)8;
            mem.WriteU8(c.S1 + (UInt32)24, (Byte)c.V0);
            mem.WriteU8(c.S1 + (UInt32)48, (Byte)c.V0);
            // Second counter is read as signed from +31656. The comparisons pick S2 (left start)
            // and S0 (leading records given 8 at +50): ≥1000 gives 59 and 0, 100–999 gives 55 and
            // 1, 10–99 gives 51 and 2, and below 10, negatives included, gives 51 and 3. For
            // example, 250 gives S2=55 and S0=1.
            c.V1 = (UInt32)2148073472;
            c.V1 = mem.ReadU32(c.V1 + (UInt32)31656);
            c.V0 = (Int32)c.V1 < (Int32)1000 ? 1u : 0;
            if (c.V0 != 0) {
                c.V0 = (Int32)c.V1 < (Int32)100 ? 1u : 0;
            }
            else {
                c.V0 = (Int32)c.V1 < (Int32)100 ? 1u : 0;
                c.S0 = (UInt32)0;
                c.S2 = (UInt32)59;
                goto label_00b0;
            }
            if (c.V0 != 0) {
                c.S2 = (UInt32)51;
            }
            else {
                c.S2 = (UInt32)51;
                c.S0 = (UInt32)1;
                c.S2 = (UInt32)55;
                goto label_00b0;
            }
            c.V0 = (Int32)c.V1 < (Int32)10 ? 1u : 0;
            if (c.V0 != 0) {
                c.S0 = (UInt32)3;
            }
            else {
                c.S0 = (UInt32)3;
                c.S0 = (UInt32)2;
            }
            label_00b0:
            c.A0 = c.SP + (UInt32)32;
            c.A1 = (UInt32)0;
            c.A2 = (UInt32)0;
            c.RA = (UInt32)2148541060;
            func_800FE3C4(c,m);
            // T1 is 403 only when the call returned nonzero and bit value 2 of the word at
            // 2147745792-13928 is clear. Otherwise it is 406. T1 goes to +14 of each second-group
            // record.
            if (c.V0 != 0) {
                c.V0 = (UInt32)2147745792;
                c.V0 = mem.ReadU32(c.V0 - (UInt32)13928);
                c.V0 = c.V0 & (UInt32)2;
                if (c.V0 == 0) {
                    {c.T1 = (UInt32)403; goto label_0100;}
                }
                c.T1 = (UInt32)403;
            }
            c.T1 = (UInt32)406;
            label_0100:
            c.V0 = (UInt32)274857984;
            c.T3 = (UInt32)2148073472;
            c.T3 = c.T3 + (UInt32)31656;
            c.V1 = mem.ReadU32(c.T3);
            c.V0 = c.V0 | (UInt32)19923;
            {
                Int64 dw = ((Int64)(Int32)c.V1) * ((Int64)(Int32)c.V0);
                c.LO = (UInt32)dw;
                c.HI = (UInt32)(dw >> 32);
            }
            // Left values here step by 4 (S2, S2+4, S2+8, S2+12), each spanning 8 units.
            c.T0 = c.S2 + (UInt32)8;
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = c.S2;
            c.V1 = (UInt32)((Int32)c.V1 >> (Int32)31);
            mem.WriteU16(c.S1 + (UInt32)32, (UInt16)c.V0);
            mem.WriteU16(c.S1 + (UInt32)8, (UInt16)c.V0);
            c.V0 = c.HI;
            c.V0 = (UInt32)((Int32)c.V0 >> (Int32)6);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << (Int32)3;
            c.V0 = c.V0 + (UInt32)32;
            mem.WriteU8(c.S1 + (UInt32)12, (Byte)c.V0);
            c.V1 = mem.ReadU8(c.S1 + (UInt32)12);
            c.T2 = (UInt32)8192;
            mem.WriteU16(c.S1 + (UInt32)44, (UInt16)c.T0);
            mem.WriteU16(c.S1 + (UInt32)20, (UInt16)c.T0);
            mem.WriteU16(c.S1 + (UInt32)50, (UInt16)c.T2);
            mem.WriteU16(c.S1 + (UInt32)14, (UInt16)c.T1);
            mem.WriteU8(c.S1 + (UInt32)36, (Byte)c.V0);
            c.V1 = c.V1 + (UInt32)8;
            mem.WriteU8(c.S1 + (UInt32)24, (Byte)c.V1);
            if (c.S0 == (UInt32)0) {
                mem.WriteU8(c.S1 + (UInt32)48, (Byte)c.V1);
            }
            else {
                mem.WriteU8(c.S1 + (UInt32)48, (Byte)c.V1);
                c.S0 = c.S0 - (UInt32)1;
                c.V0 = (UInt32)8;
                mem.WriteU16(c.S1 + (UInt32)50, (UInt16)c.V0);
            }
            c.V1 = (UInt32)1374355456;
            c.V0 = mem.ReadU32(c.T3);
            c.V1 = c.V1 | (UInt32)34079;
            {
                Int64 dw = ((Int64)(Int32)c.V0) * ((Int64)(Int32)c.V1);
                c.LO = (UInt32)dw;
                c.HI = (UInt32)(dw >> 32);
            }
            // A3 is 1717986919, about 2^34/10, so the signed tens and units steps use HI>>2 with
            // the same sign correction.
            c.A3 = (UInt32)1717960704;
            c.A3 = c.A3 | (UInt32)26215;
            c.V0 = (UInt32)((Int32)c.V0 >> (Int32)31);
            c.A0 = c.HI;
            c.A0 = (UInt32)((Int32)c.A0 >> (Int32)5);
            c.A0 = c.A0 - c.V0;
            {
                Int64 dw = ((Int64)(Int32)c.A0) * ((Int64)(Int32)c.A3);
                c.LO = (UInt32)dw;
                c.HI = (UInt32)(dw >> 32);
            }
            // Second record spans S2+4 to S2+12.
            c.A1 = c.S2 + (UInt32)4;
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = (UInt32)((Int32)c.A0 >> (Int32)31);
            c.V1 = c.HI;
            c.V1 = (UInt32)((Int32)c.V1 >> (Int32)2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << (Int32)2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << (Int32)1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << (Int32)3;
            c.A0 = c.A0 + (UInt32)32;
            mem.WriteU8(c.S1 + (UInt32)12, (Byte)c.A0);
            c.V0 = mem.ReadU8(c.S1 + (UInt32)12);
            c.A2 = c.S2 + (UInt32)12;
            mem.WriteU16(c.S1 + (UInt32)32, (UInt16)c.A1);
            mem.WriteU16(c.S1 + (UInt32)8, (UInt16)c.A1);
            mem.WriteU16(c.S1 + (UInt32)44, (UInt16)c.A2);
            mem.WriteU16(c.S1 + (UInt32)20, (UInt16)c.A2);
            mem.WriteU16(c.S1 + (UInt32)50, (UInt16)c.T2);
            mem.WriteU16(c.S1 + (UInt32)14, (UInt16)c.T1);
            mem.WriteU8(c.S1 + (UInt32)36, (Byte)c.A0);
            c.V0 = c.V0 + (UInt32)8;
            mem.WriteU8(c.S1 + (UInt32)24, (Byte)c.V0);
            if (c.S0 == (UInt32)0) {
                mem.WriteU8(c.S1 + (UInt32)48, (Byte)c.V0);
            }
            else {
                mem.WriteU8(c.S1 + (UInt32)48, (Byte)c.V0);
                c.S0 = c.S0 - (UInt32)1;
                c.V0 = (UInt32)8;
                mem.WriteU16(c.S1 + (UInt32)50, (UInt16)c.V0);
            }
            c.V0 = mem.ReadU32(c.T3);
            {
                Int64 dw = ((Int64)(Int32)c.V0) * ((Int64)(Int32)c.A3);
                c.LO = (UInt32)dw;
                c.HI = (UInt32)(dw >> 32);
            }
            c.V0 = (UInt32)((Int32)c.V0 >> (Int32)31);
            c.A0 = c.HI;
            c.A0 = (UInt32)((Int32)c.A0 >> (Int32)2);
            c.A0 = c.A0 - c.V0;
            {
                Int64 dw = ((Int64)(Int32)c.A0) * ((Int64)(Int32)c.A3);
                c.LO = (UInt32)dw;
                c.HI = (UInt32)(dw >> 32);
            }
            // Third record reuses T0=S2+8 as its left value and S2+16 as its right.
            c.S1 = mem.ReadU32(c.S1);
            mem.WriteU16(c.S1 + (UInt32)32, (UInt16)c.T0);
            mem.WriteU16(c.S1 + (UInt32)8, (UInt16)c.T0);
            mem.WriteU16(c.S1 + (UInt32)50, (UInt16)c.T2);
            mem.WriteU16(c.S1 + (UInt32)14, (UInt16)c.T1);
            c.V0 = (UInt32)((Int32)c.A0 >> (Int32)31);
            c.V1 = c.HI;
            c.V1 = (UInt32)((Int32)c.V1 >> (Int32)2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << (Int32)2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << (Int32)1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << (Int32)3;
            c.A0 = c.A0 + (UInt32)32;
            mem.WriteU8(c.S1 + (UInt32)12, (Byte)c.A0);
            c.V0 = mem.ReadU8(c.S1 + (UInt32)12);
            c.V1 = c.S2 + (UInt32)16;
            mem.WriteU16(c.S1 + (UInt32)44, (UInt16)c.V1);
            mem.WriteU16(c.S1 + (UInt32)20, (UInt16)c.V1);
            mem.WriteU8(c.S1 + (UInt32)36, (Byte)c.A0);
            c.V0 = c.V0 + (UInt32)8;
            mem.WriteU8(c.S1 + (UInt32)24, (Byte)c.V0);
            if (c.S0 == (UInt32)0) {
                mem.WriteU8(c.S1 + (UInt32)48, (Byte)c.V0);
            }
            else {
                mem.WriteU8(c.S1 + (UInt32)48, (Byte)c.V0);
                c.V0 = (UInt32)8;
                mem.WriteU16(c.S1 + (UInt32)50, (UInt16)c.V0);
            }
            c.A0 = mem.ReadU32(c.T3);
            {
                Int64 dw = ((Int64)(Int32)c.A0) * ((Int64)(Int32)c.A3);
                c.LO = (UInt32)dw;
                c.HI = (UInt32)(dw >> 32);
            }
            // Fourth record spans S2+12 to S2+20, gets T1 at +14 and has no +50 write.
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = (UInt32)((Int32)c.A0 >> (Int32)31);
            mem.WriteU16(c.S1 + (UInt32)32, (UInt16)c.A2);
            mem.WriteU16(c.S1 + (UInt32)8, (UInt16)c.A2);
            mem.WriteU16(c.S1 + (UInt32)14, (UInt16)c.T1);
            c.V1 = c.HI;
            c.V1 = (UInt32)((Int32)c.V1 >> (Int32)2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << (Int32)2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << (Int32)1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << (Int32)3;
            c.A0 = c.A0 + (UInt32)32;
            mem.WriteU8(c.S1 + (UInt32)12, (Byte)c.A0);
            c.V0 = mem.ReadU8(c.S1 + (UInt32)12);
            c.V1 = c.S2 + (UInt32)20;
            mem.WriteU16(c.S1 + (UInt32)44, (UInt16)c.V1);
            mem.WriteU16(c.S1 + (UInt32)20, (UInt16)c.V1);
            mem.WriteU8(c.S1 + (UInt32)36, (Byte)c.A0);
            c.V0 = c.V0 + (UInt32)8;
            mem.WriteU8(c.S1 + (UInt32)24, (Byte)c.V0);
            mem.WriteU8(c.S1 + (UInt32)48, (Byte)c.V0);
            // Restores the saved registers and releases the 80-byte frame set up before entry.
            c.RA = mem.ReadU32(c.SP + (UInt32)76);
            c.S2 = mem.ReadU32(c.SP + (UInt32)72);
            c.S1 = mem.ReadU32(c.SP + (UInt32)68);
            c.S0 = mem.ReadU32(c.SP + (UInt32)64);
            c.SP = c.SP + (UInt32)80;
            return;
        }

        /// <summary>
        /// Gives WidescreenPatch.InitFadeWide the first turn. A false result from PreHook.Run skips
        /// InitFade_Impl entirely.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitFade(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.InitFadeWide, c, m)) return;
            InitFade_Impl(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitFade_Impl(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            // A 24-byte frame holds RA across the two AllocPrimitives calls.
            c.SP = c.SP - (UInt32)24;
            c.A0 = (UInt32)1;
            mem.WriteU32(c.SP + (UInt32)16, c.RA);
            c.A1 = (UInt32)4;
            c.RA = (UInt32)2148541680;
            // AllocPrimitives is called with A0=1 and A1=4 and returns an index in V0.
            AllocPrimitives(c,m);
            // These shifts and adds make 52*index: 2V, 3V, 12V, 13V, 52V. Index 3 gives 156, added
            // to the table base 2148007936+28652.
            c.V1 = c.V0 << (Int32)1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << (Int32)2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << (Int32)2;
            c.At = (UInt32)2148728832;
            // The index stored here is what func_801025F4 and SetFadeWidth_Impl read back.
            mem.WriteU32(c.At + (UInt32)31132, (UInt32)c.V0);
            c.V0 = (UInt32)2148007936;
            c.V0 = c.V0 + (UInt32)28652;
            c.V1 = c.V1 + c.V0;
            if (c.V1 == 0) {
                c.A0 = (UInt32)0;
            }
            else {
                c.A0 = (UInt32)0;
                c.T0 = (UInt32)128;
                c.A3 = (UInt32)240;
                c.A2 = (UInt32)509;
                c.A1 = (UInt32)8;
                // Visits every record in the chain until a link of 0 and calls Interrupts.Poll
                // once per record. +8 alternates 0,128,0,… by A0 parity, and +12=128, +13=240,
                // +38=509 and +50=8 are the same for all.
                do {
                    Interrupts.Poll(c, m);

                    c.V0 = c.A0 & (UInt32)1;
                    c.V0 = c.V0 << (Int32)7;
                    mem.WriteU16(c.V1 + (UInt32)8, (UInt16)c.V0);
                    mem.WriteU8(c.V1 + (UInt32)12, (Byte)c.T0);
                    mem.WriteU8(c.V1 + (UInt32)13, (Byte)c.A3);
                    mem.WriteU16(c.V1 + (UInt32)38, (UInt16)c.A2);
                    mem.WriteU16(c.V1 + (UInt32)50, (UInt16)c.A1);
                    c.V1 = mem.ReadU32(c.V1);
                    if (c.V1 == 0) break;
                    c.A0 = c.A0 + (UInt32)1;
                } while (true);

                c.A0 = c.A0 + (UInt32)1;
            }
            c.A0 = (UInt32)4;
            c.At = (UInt32)2148728832;
            // Zeroes the words at +31144 and +31140 before the second allocation.
            mem.WriteU32(c.At + (UInt32)31144, (UInt32)0);
            c.At = (UInt32)2148728832;
            mem.WriteU32(c.At + (UInt32)31140, (UInt32)0);
            c.A1 = (UInt32)1;
            c.RA = (UInt32)2148541816;
            // The second index, from AllocPrimitives(4,1), is stored at +31136 for SetMapOpacity.
            // Only that chain's head record is filled, with no walk.
            AllocPrimitives(c,m);
            c.V1 = c.V0 << (Int32)1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << (Int32)2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << (Int32)2;
            c.A0 = (UInt32)2148007936;
            c.A0 = c.A0 + (UInt32)28652;
            c.V1 = c.V1 + c.A0;
            c.At = (UInt32)2148728832;
            mem.WriteU32(c.At + (UInt32)31136, (UInt32)c.V0);
            c.V0 = (UInt32)255;
            // Bytes +24, +37, +48 and +49 get 255 and bytes +12, +13, +25 and +36 get 0. The
            // halfwords are +26=29, +14=448, +38=510 and +50=8.
            mem.WriteU8(c.V1 + (UInt32)24, (Byte)c.V0);
            mem.WriteU8(c.V1 + (UInt32)37, (Byte)c.V0);
            mem.WriteU8(c.V1 + (UInt32)48, (Byte)c.V0);
            mem.WriteU8(c.V1 + (UInt32)49, (Byte)c.V0);
            c.V0 = (UInt32)29;
            mem.WriteU16(c.V1 + (UInt32)26, (UInt16)c.V0);
            c.V0 = (UInt32)448;
            mem.WriteU16(c.V1 + (UInt32)14, (UInt16)c.V0);
            c.V0 = (UInt32)510;
            mem.WriteU16(c.V1 + (UInt32)38, (UInt16)c.V0);
            c.V0 = (UInt32)8;
            mem.WriteU8(c.V1 + (UInt32)12, (Byte)0x00);
            mem.WriteU8(c.V1 + (UInt32)13, (Byte)0x00);
            mem.WriteU8(c.V1 + (UInt32)25, (Byte)0x00);
            mem.WriteU8(c.V1 + (UInt32)36, (Byte)0x00);
            mem.WriteU16(c.V1 + (UInt32)50, (UInt16)c.V0);
            c.RA = mem.ReadU32(c.SP + (UInt32)16);
            c.SP = c.SP + (UInt32)24;
            return;
        }

        /// <summary>
        /// Returns in V0 the halfword at +14 of the first chain's head record, since 28666 is
        /// 28652+14. It reads only the head and relies on the index InitFade stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public void func_801025F4(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            c.V1 = (UInt32)2148728832;
            c.V1 = mem.ReadU32(c.V1 + (UInt32)31132);
            c.V0 = c.V1 << (Int32)1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << (Int32)2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << (Int32)2;
            c.At = (UInt32)2148007936;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + (UInt32)28666);

            return;
        }

        /// <summary>
        /// Runs WidescreenPatch.SetFadeWidthWide first and calls SetFadeWidth_Impl only when
        /// PreHook.Run returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetFadeWidth(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.SetFadeWidthWide, c, m)) return;
            SetFadeWidth_Impl(c, m);
        }

        /// <summary>
        /// Takes a width in A0 and rewrites every record of the first chain. +8 gets half*(record
        /// parity) and byte +12 gets half. Width 256 gives half 128, so +8 runs 0,128,0,… and +12
        /// is 128, matching InitFade's defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetFadeWidth_Impl(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            c.V0 = (UInt32)2148728832;
            c.V0 = mem.ReadU32(c.V0 + (UInt32)31132);
            c.V1 = c.V0 << (Int32)1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << (Int32)2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << (Int32)2;
            c.V0 = (UInt32)2148007936;
            c.V0 = c.V0 + (UInt32)28652;
            c.V1 = c.V1 + c.V0;
            if (c.V1 == 0) {
                c.A1 = (UInt32)0;
            }
            else {
                c.A1 = (UInt32)0;
                // Adding the sign bit before the arithmetic shift halves toward zero: 7 gives 3
                // and -7 gives -3.
                c.V0 = c.A0 >> (Int32)31;
                c.V0 = c.A0 + c.V0;
                c.A0 = (UInt32)((Int32)c.V0 >> (Int32)1);
                c.T0 = (UInt32)240;
                c.A3 = (UInt32)509;
                c.A2 = (UInt32)8;
                do {
                    Interrupts.Poll(c, m);

                    // LO is half for odd-numbered records and 0 for even ones. It is stored to +8
                    // later in the step, after the other fields.
                    c.V0 = c.A1 & (UInt32)1;
                    {
                        Int64 dw = ((Int64)(Int32)c.A0) * ((Int64)(Int32)c.V0);
                        c.LO = (UInt32)dw;
                        c.HI = (UInt32)(dw >> 32);
                    }
                    mem.WriteU16(c.V1 + (UInt32)10, (UInt16)0);
                    // The byte write keeps only the low 8 bits, so half values above 255 wrap.
                    mem.WriteU8(c.V1 + (UInt32)12, (Byte)c.A0);
                    mem.WriteU8(c.V1 + (UInt32)13, (Byte)c.T0);
                    mem.WriteU8(c.V1 + (UInt32)6, (Byte)0x00);
                    mem.WriteU8(c.V1 + (UInt32)5, (Byte)0x00);
                    mem.WriteU8(c.V1 + (UInt32)4, (Byte)0x00);
                    mem.WriteU16(c.V1 + (UInt32)38, (UInt16)c.A3);
                    mem.WriteU16(c.V1 + (UInt32)50, (UInt16)c.A2);
                    c.V0 = c.LO;
                    mem.WriteU16(c.V1 + (UInt32)8, (UInt16)c.V0);
                    c.V1 = mem.ReadU32(c.V1);
                    if (c.V1 == 0) break;
                    c.A1 = c.A1 + (UInt32)1;
                } while (true);

                c.A1 = c.A1 + (UInt32)1;
            }

            return;
        }

        /// <summary>
        /// Applies the level in A0 to the head record of the second chain from InitFade and saves
        /// S0, S1 and RA in a 40-byte frame. A0=0 only sets +50 to 8 and leaves everything else
        /// alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetMapOpacity(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            c.V0 = (UInt32)2148728832;
            c.V0 = mem.ReadU32(c.V0 + (UInt32)31136);
            c.SP = c.SP - (UInt32)40;
            mem.WriteU32(c.SP + (UInt32)28, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + (UInt32)32, c.RA);
            mem.WriteU32(c.SP + (UInt32)24, c.S0);
            c.V1 = c.V0 << (Int32)1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << (Int32)2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << (Int32)2;
            c.V0 = (UInt32)2148007936;
            c.V0 = c.V0 + (UInt32)28652;
            if (c.S1 != 0) {
                c.S0 = c.V1 + c.V0;
            }
            else {
                c.S0 = c.V1 + c.V0;
                {c.V0 = (UInt32)8; goto label_032C;}
            }
            // Bit value 32 of the word at +29856 chooses between writing the record's fields
            // directly and calling SetPrimRect_dra.
            c.V0 = (UInt32)2148073472;
            c.V0 = mem.ReadU32(c.V0 + (UInt32)29856);
            c.V0 = c.V0 & (UInt32)32;
            if (c.V0 != 0) {
                c.V0 = (UInt32)255;
            }
            else {
                c.V0 = (UInt32)255;
                c.V0 = (UInt32)255;
                // SetPrimRect_dra gets the record in A0 with A1=0, A2=1 and A3=255, plus a fifth
                // argument of 255 at SP+16.
                mem.WriteU32(c.SP + (UInt32)16, c.V0);
                c.A0 = c.S0;
                c.A1 = (UInt32)0;
                c.A2 = (UInt32)1;
                c.A3 = (UInt32)255;
                c.RA = (UInt32)2148542264;
                SetPrimRect_dra(c, m);
                c.A0 = c.S0;
                goto label_0314;
            }
            mem.WriteU16(c.S0 + (UInt32)32, (UInt16)c.V0);
            mem.WriteU16(c.S0 + (UInt32)8, (UInt16)c.V0);
            c.V0 = (UInt32)240;
            mem.WriteU16(c.S0 + (UInt32)22, (UInt16)c.V0);
            mem.WriteU16(c.S0 + (UInt32)10, (UInt16)c.V0);
            // 4294967281 truncates to the halfword 65521, which is -15 as a signed 16-bit value,
            // stored at +34 and +46.
            c.V0 = (UInt32)4294967281;
            mem.WriteU16(c.S0 + (UInt32)44, (UInt16)0x0000);
            mem.WriteU16(c.S0 + (UInt32)20, (UInt16)0x0000);
            mem.WriteU16(c.S0 + (UInt32)46, (UInt16)c.V0);
            mem.WriteU16(c.S0 + (UInt32)34, (UInt16)c.V0);
            c.A0 = c.S0;
            label_0314:
            c.A1 = c.S1 << (Int32)1;
            c.RA = (UInt32)2148542324;
            DRA_SetPrimGrey(c,m);
            // +50 becomes 0 when the level is exactly 64 and 53 for any other nonzero level.
            c.V0 = (UInt32)64;
            if (c.S1 != c.V0) {
                c.V0 = (UInt32)53;
            }
            else {
                c.V0 = (UInt32)53;
                mem.WriteU16(c.S0 + (UInt32)50, (UInt16)0x0000);
                goto label_034C;
            }
            label_032C:
            mem.WriteU16(c.S0 + (UInt32)50, (UInt16)c.V0);
            label_034C:
            c.RA = mem.ReadU32(c.SP + (UInt32)32);
            c.S1 = mem.ReadU32(c.SP + (UInt32)28);
            c.S0 = mem.ReadU32(c.SP + (UInt32)24);
            c.SP = c.SP + (UInt32)40;
            return;
        }

        /// <summary>
        /// Calls SetMapOpacity with 0, which only writes 8 to +50 of the second chain's head
        /// record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HideMap(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            c.SP = c.SP - (UInt32)24;
            mem.WriteU32(c.SP + (UInt32)16, c.RA);
            c.A0 = (UInt32)0;
            c.RA = (UInt32)2148542388;
            SetMapOpacity(c,m);
            c.RA = mem.ReadU32(c.SP + (UInt32)16);
            c.SP = c.SP + (UInt32)24;
            return;
        }

        /// <summary>
        /// Runs WidescreenPatch.RefreshFade first and calls SetFadeMode_Impl only when PreHook.Run
        /// returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetFadeMode(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.RefreshFade, c, m)) return;
            SetFadeMode_Impl(c, m);
        }
    }
}
