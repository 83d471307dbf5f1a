/*
 * Builds, animates and removes a row of decimal digits held in linked 52-byte records, and places
 * entities from layout records, working only on a CPU register context and its memory. Arguments
 * arrive in A0/A1, and each method saves the registers it reuses in a frame carved from SP and
 * restores them before returning. EntityDamageDisplay_rwrp advances one entity per call: step 0
 * splits its parameter into digits and fills the records, and step 1 counts a 64-call timer down
 * while reshaping them. The vertical check runs behind a widescreen pre-hook, filters a layout
 * record by y and mode bits, and passes it with a 188-byte slot to CreateEntityFromLayout_rwrp.
 */
using System;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rwrp
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityDamageDisplay_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Carves a 32-byte frame; S0, S1, S2 and RA sit at SP+16..28 and are reloaded from the
            // same slots at the shared exit L_0_1.
            c.SP=c.SP-32;
            a.WriteU32(c.SP + 16, c.S0);
            // S0 holds the entity address for the whole method, and every field offset below is
            // relative to it.
            c.S0=c.A0;
            a.WriteU32(c.SP + 28, c.RA);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 20, c.S1);
            // When the halfword at +136 is nonzero, the 32-bit values at +0 and +4 are overwritten
            // on every call from two globals. Adding 0xFFF00000 to the second subtracts 16 from
            // its upper halfword.
            c.V0 = a.ReadU16(c.S0 + (uint)136);
            if (c.V0 == 0) { goto L_1_1; }
            c.V1=4293918720;
            c.V0=2147942400;
            c.V0 = a.ReadU32(c.V0 + (uint)13272);
            a.WriteU32(c.S0, c.V0);
            c.V0=2147942400;
            c.V0 = a.ReadU32(c.V0 + (uint)13276);
            c.V0=c.V0+c.V1;
            a.WriteU32(c.S0+4, c.V0);
            goto L_15_1;
            L_1_1:
            c.V1=4293918720;
            L_15_1:
            c.V1 = a.ReadU16(c.S0 + (uint)44);
            if (c.V1 == 0) { goto L_3_1; }
            c.V0=1;
            // Step 1 enters L_37_1 with V0 = 65535, so adding it to the 16-bit timer acts as a
            // decrement by one.
            if (c.V1 == c.V0) { goto L_25_1; }
            c.V0=65535;
            goto L_0_1;
            L_25_1:
            c.V0=65535;
            goto L_37_1;
            L_3_1:
            c.V0=1;
            // +46 counts attempts within step 0. Reaching 9 destroys the entity, so a failing
            // allocation is tried at most nine times (counts 0 through 8).
            c.V1 = a.ReadU16(c.S0 + (uint)46);
            c.V0=9;
            if (c.V1 == c.V0) { goto L_4_1; }
            c.S1 = a.ReadU16(c.S0 + (uint)48);
            // Only the first attempt (+46 == 0) runs initialisation and the digit split. Retries
            // jump straight to the allocation, with S2 pointed at +126 again.
            if (c.V1 != 0) { goto L_20_1; }
            c.S2=c.S0+126;
            c.A0=2149056512;
            c.A0=c.A0+1184;
            c.RA=2149103436;
            InitializeEntity_rwrp(c, m);
            c.V1=c.S1&65535;
            c.V0=49152;
            // A parameter of exactly 0xC000 yields no digits: only one record is counted in +124,
            // and +126 is left as it is.
            if (c.V1 != c.V0) { goto L_6_1; }
            a.WriteU16(c.S0 + (uint)44, (ushort)(0));
            goto L_14_1;
            L_6_1:
            a.WriteU16(c.S0 + (uint)44, (ushort)(0));
            c.V0=274857984;
            c.V0=c.V0|19923;
            // The shown value is the low 14 bits of the parameter (0..16383). The top two bits are
            // flags that are tested again later.
            c.A2=c.S1&16383;
            // Multiplying by 0x10624DD3 and keeping HI>>6 divides by 1000 without a divide
            // instruction; for example, 2345 gives 2.
            ulong tmp0 = (ulong)c.A2 * (ulong)c.V0;
            c.LO = (uint)tmp0;
            c.HI = (uint)(tmp0 >> 32);
            c.V0=c.HI;
            c.A0=c.V0>>6;
            c.A1=c.A0&65535;
            // +124 counts records to request and +126 counts digits shown. A digit is counted once
            // it is nonzero or an earlier digit was counted, which suppresses leading zeros.
            if (c.A1 != 0) { goto L_7_1; }
            c.V0=c.A1<<5;
            goto L_8_1;
            L_7_1:
            c.V0=c.A1<<5;
            c.V0 = a.ReadU16(c.S0 + (uint)124);
            c.V1 = a.ReadU16(c.S0 + (uint)126);
            c.V0=c.V0+1;
            c.V1=c.V1+1;
            a.WriteU16(c.S0 + (uint)124, (ushort)(c.V0));
            a.WriteU16(c.S0 + (uint)126, (ushort)(c.V1));
            c.V0=c.A1<<5;
            L_8_1:
            c.V0=c.V0-c.A1;
            c.V0=c.V0<<2;
            c.V0=c.V0+c.A1;
            c.V0=c.V0<<3;
            c.T0=c.A2-c.V0;
            c.V1=1374355456;
            c.V1=c.V1|34079;
            c.V0=c.T0&65535;
            // 0x51EB851F with HI>>5 divides by 100, so 345 gives 3.
            ulong tmp1 = (ulong)c.V0 * (ulong)c.V1;
            c.LO = (uint)tmp1;
            c.HI = (uint)(tmp1 >> 32);
            a.WriteU8(c.S0 + (uint)128, (byte)(c.A0));
            c.V0=c.HI;
            c.A0=c.V0>>5;
            c.V0=c.A0&65535;
            if (c.V0 != 0) { goto L_9_1; }
            c.V0 = a.ReadU16(c.S0 + (uint)126);
            // A zero hundreds digit is counted only if +126 shows that an earlier digit was
            // already counted.
            if (c.V0 == 0) { goto L_10_1; }
            L_9_1:
            c.V0 = a.ReadU16(c.S0 + (uint)124);
            c.V1 = a.ReadU16(c.S0 + (uint)126);
            c.V0=c.V0+1;
            c.V1=c.V1+1;
            a.WriteU16(c.S0 + (uint)124, (ushort)(c.V0));
            a.WriteU16(c.S0 + (uint)126, (ushort)(c.V1));
            L_10_1:
            c.V1=c.A0&65535;
            // Computes 3*V1, then 25*V1, then 100*V1, leaving the remainder 345 - 300 = 45 in T0.
            c.V0=c.V1<<1;
            c.V0=c.V0+c.V1;
            c.V0=c.V0<<3;
            c.V0=c.V0+c.V1;
            c.V0=c.V0<<2;
            c.T0=c.T0-c.V0;
            c.V1=3435921408;
            c.V1=c.V1|52429;
            c.V0=c.T0&65535;
            // 0xCCCCCCCD with HI>>3 divides by 10, so 45 gives 4.
            ulong tmp2 = (ulong)c.V0 * (ulong)c.V1;
            c.LO = (uint)tmp2;
            c.HI = (uint)(tmp2 >> 32);
            a.WriteU8(c.S0 + (uint)129, (byte)(c.A0));
            c.V0=c.HI;
            c.A0=c.V0>>3;
            c.V0=c.A0&65535;
            if (c.V0 != 0) { goto L_11_1; }
            c.V0 = a.ReadU16(c.S2);
            if (c.V0 == 0) { goto L_12_1; }
            L_11_1:
            c.V0 = a.ReadU16(c.S0 + (uint)124);
            c.V0=c.V0+1;
            a.WriteU16(c.S0 + (uint)124, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S2);
            c.V0=c.V0+1;
            a.WriteU16(c.S2, (ushort)(c.V0));
            L_12_1:
            c.V0 = a.ReadU16(c.S0 + (uint)124);
            c.V1=c.A0&65535;
            a.WriteU8(c.S0 + (uint)130, (byte)(c.A0));
            c.V0=c.V0+1;
            a.WriteU16(c.S0 + (uint)124, (ushort)(c.V0));
            // Subtracts 10 times the tens digit, leaving the units digit in T0 (45 - 40 = 5),
            // which is stored at +131.
            c.V0=c.V1<<2;
            c.V0=c.V0+c.V1;
            c.V0=c.V0<<1;
            c.T0=c.T0-c.V0;
            c.V1 = a.ReadU16(c.S2);
            c.V0=c.S1&16384;
            c.V1=c.V1+1;
            a.WriteU16(c.S2, (ushort)(c.V1));
            // With flag 0x4000, one more record is counted in +124 but not in +126, for the extra
            // leading element filled on the loop's first pass.
            if (c.V0 != 0) { goto L_13_1; }
            a.WriteU8(c.S0 + (uint)131, (byte)(c.T0));
            goto L_5_1;
            L_13_1:
            a.WriteU8(c.S0 + (uint)131, (byte)(c.T0));
            L_14_1:
            c.V0 = a.ReadU16(c.S0 + (uint)124);
            c.V0=c.V0+1;
            a.WriteU16(c.S0 + (uint)124, (ushort)(c.V0));
            goto L_5_1;
            L_20_1:
            c.S2=c.S0+126;
            L_5_1:
            c.V0=2147745792;
            c.V0 = a.ReadU32(c.V0 - (uint)14408);
            c.A1 = a.ReadU16(c.S0 + (uint)124);
            c.A0=4;
            c.RA=2149103828;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0=c.V0<<16;
            c.A0=(uint)((int)c.V0>>16);
            // On 0 the method only bumps the attempt counter at +46 and returns, so the next call
            // retries from L_20_1.
            if (c.A0 != 0) { goto L_16_1; }
            c.V0=c.A0<<1;
            goto L_17_1;
            L_16_1:
            c.V0=c.A0<<1;
            c.V0=c.V0+c.A0;
            c.V0=c.V0<<2;
            c.V0=c.V0+c.A0;
            c.V0=c.V0<<2;
            c.V1=2148007936;
            c.V1=c.V1+28652;
            c.A3=c.V0+c.V1;
            c.T2=0;
            c.V0 = a.ReadU32(c.S0 + (uint)52);
            c.V1=8388608;
            a.WriteU32(c.S0 + (uint)100, c.A0);
            c.A0=4;
            // Sets bit 0x800000 in the 32-bit word at +52 before the records are filled.
            c.V0=c.V0|c.V1;
            a.WriteU32(c.S0 + (uint)52, c.V0);
            c.V1 = a.ReadU16(c.S2);
            c.V0 = a.ReadU16(c.S2);
            // A0 = 4 - digits is the index into +128..131 of the first shown digit. T0 = -2*digits
            // is that digit's x offset, which steps by 4 per digit. For 3 digits, filling starts
            // at byte +129 with offset -6.
            c.A0=c.A0-c.V1;
            c.V0=c.V0<<1;
            if (c.A3 != 0) { goto L_18_1; }
            c.T0=0-c.V0;
            goto L_23_1;
            L_18_1:
            c.T0=0-c.V0;
            // T5 holds both flag bits and V1 only 0x4000. T2 counts passes so that only the first
            // pass (V0 == 0) handles the leading element.
            c.T5=c.S1&49152;
            c.T1=74;
            c.A2=82;
            c.T3=5;
            c.T4=4294967280;
            c.V1=c.S1&16384;
            c.V0=c.T2&65535;
            while (true)
            {
              Interrupts.Poll(c, m);
              if (c.V0 != 0) { goto L_26_1; }
              c.V0=49152;
              // When both flag bits are set, the first pass fills the record with fixed byte
              // pairs, half sizes 11 by 5 and y offset -16, then moves on to the next record.
              if (c.T5 != c.V0) { goto L_27_1; }
              c.T2=c.T2+1;
              c.V0=67;
              a.WriteU8(c.A3 + (uint)36, (byte)(c.V0));
              a.WriteU8(c.A3 + (uint)12, (byte)(c.V0));
              c.V0=89;
              a.WriteU8(c.A3 + (uint)48, (byte)(c.V0));
              a.WriteU8(c.A3 + (uint)24, (byte)(c.V0));
              c.V0=11;
              a.WriteU8(c.A3 + (uint)25, (byte)(c.T1));
              a.WriteU8(c.A3 + (uint)13, (byte)(c.T1));
              a.WriteU8(c.A3 + (uint)49, (byte)(c.A2));
              a.WriteU8(c.A3 + (uint)37, (byte)(c.A2));
              a.WriteU16(c.A3 + (uint)28, (ushort)(c.V0));
              a.WriteU16(c.A3 + (uint)30, (ushort)(c.T3));
              a.WriteU16(c.A3 + (uint)16, (ushort)(0));
              a.WriteU16(c.A3 + (uint)18, (ushort)(c.T4));
              goto L_31_1;
              L_27_1:
              c.T2=c.T2+1;
              // Without the 0xC000 pattern or 0x4000, the first pass jumps to L_29_1 without
              // advancing A3. The same record is then reused for the first digit on the next pass.
              if (c.V1 != 0) { goto L_28_1; }
              c.V0=32;
              goto L_29_1;
              L_28_1:
              c.V0=32;
              a.WriteU8(c.A3 + (uint)36, (byte)(c.V0));
              a.WriteU8(c.A3 + (uint)12, (byte)(c.V0));
              c.V0=66;
              a.WriteU8(c.A3 + (uint)48, (byte)(c.V0));
              a.WriteU8(c.A3 + (uint)24, (byte)(c.V0));
              c.V0=17;
              a.WriteU16(c.A3 + (uint)28, (ushort)(c.V0));
              c.V0=4294967272;
              a.WriteU8(c.A3 + (uint)25, (byte)(c.T1));
              a.WriteU8(c.A3 + (uint)13, (byte)(c.T1));
              a.WriteU8(c.A3 + (uint)49, (byte)(c.A2));
              a.WriteU8(c.A3 + (uint)37, (byte)(c.A2));
              a.WriteU16(c.A3 + (uint)30, (ushort)(c.T3));
              a.WriteU16(c.A3 + (uint)16, (ushort)(0));
              a.WriteU16(c.A3 + (uint)18, (ushort)(c.V0));
              goto L_31_1;
              L_26_1:
              c.V0=49152;
              // Digit records get x offset T0 and y offset -16. Their half sizes at +28/+30 are 3
              // by 5 with flag 0x4000, or 23 by 0 without it; the latter changes later in step 1.
              a.WriteU16(c.A3 + (uint)16, (ushort)(c.T0));
              if (c.V1 != 0) { goto L_30_1; }
              a.WriteU16(c.A3 + (uint)18, (ushort)(c.T4));
              goto L_32_1;
              L_30_1:
              a.WriteU16(c.A3 + (uint)18, (ushort)(c.T4));
              c.V0=3;
              a.WriteU16(c.A3 + (uint)28, (ushort)(c.V0));
              a.WriteU16(c.A3 + (uint)30, (ushort)(c.T3));
              goto L_33_1;
              L_32_1:
              c.V0=23;
              a.WriteU16(c.A3 + (uint)28, (ushort)(c.V0));
              a.WriteU16(c.A3 + (uint)30, (ushort)(0));
              L_33_1:
              c.V0=c.A0&65535;
              c.V0=c.S0+c.V0;
              // A digit d maps to the byte pair 8d+24 and 8d+30, so 3 gives 48 and 54. Zero maps
              // to 104 and 110, the values a digit of 10 would get.
              c.V0 = a.ReadU8(c.V0 + (uint)128);
              if (c.V0 != 0) { goto L_34_1; }
              c.V0=c.V0<<3;
              goto L_35_1;
              L_34_1:
              c.V0=c.V0<<3;
              c.A1=c.V0+24;
              c.V0=c.V0+30;
              a.WriteU8(c.A3 + (uint)36, (byte)(c.A1));
              a.WriteU8(c.A3 + (uint)12, (byte)(c.A1));
              goto L_36_1;
              L_35_1:
              c.V0=104;
              a.WriteU8(c.A3 + (uint)36, (byte)(c.V0));
              a.WriteU8(c.A3 + (uint)12, (byte)(c.V0));
              c.V0=110;
              L_36_1:
              a.WriteU8(c.A3 + (uint)48, (byte)(c.V0));
              a.WriteU8(c.A3 + (uint)24, (byte)(c.V0));
              c.T0=c.T0+4;
              c.A0=c.A0+1;
              c.V0=64;
              a.WriteU8(c.A3 + (uint)25, (byte)(c.V0));
              a.WriteU8(c.A3 + (uint)13, (byte)(c.V0));
              c.V0=73;
              a.WriteU8(c.A3 + (uint)49, (byte)(c.V0));
              a.WriteU8(c.A3 + (uint)37, (byte)(c.V0));
              L_31_1:
              c.V0=26;
              // Every consumed record gets the same halfwords at +26, +38 and +50. The word at +0
              // links to the next record, and a zero link ends the loop.
              a.WriteU16(c.A3 + (uint)26, (ushort)(c.V0));
              c.V0=504;
              a.WriteU16(c.A3 + (uint)38, (ushort)(c.V0));
              c.V0=8;
              a.WriteU16(c.A3 + (uint)50, (ushort)(c.V0));
              c.A3 = a.ReadU32(c.A3);
              L_29_1:
              if (c.A3 == 0) { goto L_19_1; }
              c.V0=c.T2&65535;
            }
            L_19_1:
            c.V0=c.T2&65535;
            goto L_24_1;
            L_23_1:
            L_24_1:
            c.V0 = a.ReadU16(c.S0 + (uint)44);
            c.V1=64;
            a.WriteU16(c.S0 + (uint)46, (ushort)(0));
            a.WriteU16(c.S0 + (uint)132, (ushort)(c.V1));
            c.V0=c.V0+1;
            a.WriteU16(c.S0 + (uint)44, (ushort)(c.V0));
            L_17_1:
            c.V0 = a.ReadU16(c.S0 + (uint)46);
            c.V0=c.V0+1;
            a.WriteU16(c.S0 + (uint)46, (ushort)(c.V0));
            goto L_0_1;
            L_37_1:
            c.V1 = a.ReadU16(c.S0 + (uint)132);
            // A0 keeps the unmasked sum, whose low bit equals the new timer's parity. That bit is
            // used below to alternate table entries on each call.
            c.A0=c.V1+c.V0;
            c.V0=c.A0;
            a.WriteU16(c.S0 + (uint)132, (ushort)(c.V0));
            c.V0=c.V0&65535;
            // A timer that reaches 0 destroys the entity; starting from 64, this happens on the
            // 64th step-1 call.
            if (c.V0 != 0) { goto L_38_1; }
            L_4_1:
            c.A0=c.S0;
            c.RA=2149104368;
            DestroyEntity_rwrp(c, m);
            goto L_0_1;
            L_38_1:
            c.V1 = a.ReadU32(c.S0 + (uint)100);
            c.V0=c.V1<<1;
            c.V0=c.V0+c.V1;
            c.V0=c.V0<<2;
            c.V0=c.V0+c.V1;
            c.V0=c.V0<<2;
            c.V1=2148007936;
            c.V1=c.V1+28652;
            c.A3=c.V0+c.V1;
            c.V1 = a.ReadU16(c.S0 + (uint)48);
            c.V0=c.A0&1;
            // Bits 15 and 14 of the parameter become 0, 2, 4 or 6. Together with the parity bit
            // this indexes a halfword table, and the entry is written to +14 of every record.
            c.V1=c.V1>>13;
            c.V1=c.V1&6;
            c.V0=c.V1|c.V0;
            c.V0=c.V0<<1;
            c.At=2149056512;
            c.At=c.At+c.V0;
            c.T0 = a.ReadU16(c.At + (uint)2668);
            // Values 2 or 6 (flag 0x4000 set) take the bounce loop below, while 0 and 4 take the
            // shrink loop at L_40_1.
            if (c.V1 != 0) { goto L_39_1; }
            c.V0=4;
            goto L_40_1;
            L_39_1:
            c.V0=4;
            if (c.V1 == c.V0) { goto L_41_1; }
            if (c.A3 == 0) { goto L_42_1; }
            c.T1=65535;
            do
            {
                Interrupts.Poll(c, m);
                // Half sizes grow by 1 while the timer is 60 or more, shrink by 1 for 56..59, and
                // stay fixed below 56. Starting from 64, that is four grows (63..60) and then four
                // shrinks, ending at the starting size.
                c.V1 = a.ReadU16(c.S0 + (uint)132);
                c.V0=(uint)(((int)c.V1<(int)60)?1:0);
                if (c.V0 == 0) { goto L_46_1; }
                c.V0=(uint)(((int)c.V1<(int)56)?1:0);
                goto L_47_1;
                L_46_1:
                c.V0=(uint)(((int)c.V1<(int)56)?1:0);
                c.V0 = a.ReadU16(c.A3 + (uint)28);
                c.V1 = a.ReadU16(c.A3 + (uint)30);
                c.V0=c.V0+1;
                c.V1=c.V1+1;
                goto L_48_1;
                L_47_1:
                if (c.V0 != 0) { goto L_49_1; }
                c.V0 = a.ReadU16(c.A3 + (uint)28);
                c.V1 = a.ReadU16(c.A3 + (uint)30);
                c.V0=c.V0+c.T1;
                c.V1=c.V1+c.T1;
                L_48_1:
                a.WriteU16(c.A3 + (uint)28, (ushort)(c.V0));
                a.WriteU16(c.A3 + (uint)30, (ushort)(c.V1));
                L_49_1:
                c.V1 = a.ReadU16(c.S0 + (uint)2);
                c.A2 = a.ReadU16(c.S0 + (uint)6);
                c.V0 = a.ReadU16(c.A3 + (uint)16);
                c.A1 = a.ReadU16(c.A3 + (uint)28);
                c.A0 = a.ReadU16(c.A3 + (uint)28);
                c.V1=c.V1+c.V0;
                c.A1=c.V1-c.A1;
                c.A0=c.A0+c.V1;
                c.V0 = a.ReadU16(c.A3 + (uint)18);
                c.V1 = a.ReadU16(c.A3 + (uint)30);
                a.WriteU16(c.A3 + (uint)14, (ushort)(c.T0));
                a.WriteU16(c.A3 + (uint)32, (ushort)(c.A1));
                a.WriteU16(c.A3 + (uint)8, (ushort)(c.A1));
                a.WriteU16(c.A3 + (uint)44, (ushort)(c.A0));
                a.WriteU16(c.A3 + (uint)20, (ushort)(c.A0));
                c.A2=c.A2+c.V0;
                c.V0 = a.ReadU16(c.A3 + (uint)30);
                c.V1=c.V1+c.A2;
                a.WriteU16(c.A3 + (uint)46, (ushort)(c.V1));
                a.WriteU16(c.A3 + (uint)34, (ushort)(c.V1));
                c.V0=c.A2-c.V0;
                a.WriteU16(c.A3 + (uint)22, (ushort)(c.V0));
                a.WriteU16(c.A3 + (uint)10, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.S0 + (uint)132);
                // +50 becomes 19 while the timer is below 6, and 2 otherwise.
                c.V0=(uint)(((int)c.V0<(int)6)?1:0);
                if (c.V0 == 0) { goto L_50_1; }
                c.V0=19;
                goto L_51_1;
                L_50_1:
                c.V0=19;
                c.V0=2;
                L_51_1:
                a.WriteU16(c.A3 + (uint)50, (ushort)(c.V0));
                c.A3 = a.ReadU32(c.A3);
            } while (c.A3 != 0);
            L_42_1:
            c.V0 = a.ReadU16(c.S0 + (uint)136);
            if (c.V0 != 0) { goto L_0_1; }
            goto L_52_1;
            L_41_1:
            L_40_1:
            if (c.A3 == 0) { goto L_54_1; }
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.A3 + (uint)28);
                // +28 decreases while it is 4 or more, and +30 increases while it is below 10. A
                // digit starting at 23 by 0 reaches 3 after 20 calls and 10 after 10 calls.
                c.V0=(uint)(((int)c.V0<(int)4)?1:0);
                if (c.V0 != 0) { goto L_55_1; }
                c.V0 = a.ReadU16(c.A3 + (uint)28);
                c.V0=c.V0-1;
                a.WriteU16(c.A3 + (uint)28, (ushort)(c.V0));
                L_55_1:
                c.V0 = a.ReadU16(c.A3 + (uint)30);
                c.V0=(uint)(((int)c.V0<(int)10)?1:0);
                if (c.V0 == 0) { goto L_57_1; }
                c.V0 = a.ReadU16(c.A3 + (uint)30);
                c.V0=c.V0+1;
                a.WriteU16(c.A3 + (uint)30, (ushort)(c.V0));
                L_57_1:
                c.A1 = a.ReadU16(c.S0 + (uint)2);
                c.A0 = a.ReadU16(c.S0 + (uint)6);
                c.V1 = a.ReadU16(c.A3 + (uint)18);
                c.V0 = a.ReadU16(c.A3 + (uint)30);
                c.A2 = a.ReadU16(c.A3 + (uint)30);
                a.WriteU16(c.A3 + (uint)14, (ushort)(c.T0));
                c.A0=c.A0+c.V1;
                c.V0=c.V0-5;
                c.A0=c.A0-c.V0;
                c.A2=c.A2+c.A0;
                c.V0 = a.ReadU16(c.A3 + (uint)16);
                c.V1 = a.ReadU16(c.A3 + (uint)28);
                a.WriteU16(c.A3 + (uint)22, (ushort)(c.A0));
                a.WriteU16(c.A3 + (uint)10, (ushort)(c.A0));
                a.WriteU16(c.A3 + (uint)46, (ushort)(c.A2));
                a.WriteU16(c.A3 + (uint)34, (ushort)(c.A2));
                c.A1=c.A1+c.V0;
                c.V0 = a.ReadU16(c.A3 + (uint)28);
                c.V1=c.A1+c.V1;
                a.WriteU16(c.A3 + (uint)20, (ushort)(c.V1));
                c.V0=c.A1-c.V0;
                a.WriteU16(c.A3 + (uint)8, (ushort)(c.V0));
                c.V0=c.A1-3;
                c.A1=c.A1+3;
                a.WriteU16(c.A3 + (uint)32, (ushort)(c.V0));
                a.WriteU16(c.A3 + (uint)44, (ushort)(c.A1));
                c.V0 = a.ReadU16(c.S0 + (uint)132);
                c.V0=(uint)(((int)c.V0<(int)6)?1:0);
                if (c.V0 == 0) { goto L_58_1; }
                c.V0=19;
                goto L_59_1;
                L_58_1:
                c.V0=19;
                c.V0=2;
                L_59_1:
                a.WriteU16(c.A3 + (uint)50, (ushort)(c.V0));
                c.A3 = a.ReadU32(c.A3);
            } while (c.A3 != 0);
            L_54_1:
            L_52_1:
            c.V0 = a.ReadU32(c.S0 + (uint)4);
            c.V1=4294934528;
            c.V0=c.V0+c.V1;
            a.WriteU32(c.S0 + (uint)4, c.V0);
            L_0_1:
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP=c.SP+32;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityFromLayout_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP=c.SP-32;
            a.WriteU32(c.SP + 16, c.S0);
            // S0 is the target entity and S1 the layout record. DestroyEntity_rwrp runs first with
            // the entity still in A0, so every field written below comes after it.
            c.S0=c.A0;
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 24, c.RA);
            c.S1=c.A1;
            c.RA=2149105012;
            DestroyEntity_rwrp(c, m);
            // The low 10 bits of layout+4 are the id stored at +38. The id also indexes a table of
            // 4-byte entries, and the matching entry is copied to +40.
            c.V0 = a.ReadU16(c.S1 + (uint)4);
            c.V0=c.V0&1023;
            a.WriteU16(c.S0 + (uint)38, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S0 + (uint)38);
            c.V0=c.V0<<2;
            c.At=2149056512;
            c.At=c.At+c.V0;
            c.V0 = a.ReadU32(c.At + (uint)992);
            a.WriteU32(c.S0 + (uint)40, c.V0);
            // Layout x and y, minus the globals at 12430 and 12434, become the upper halfwords +2
            // and +6. The same 12434 global centres the vertical range check.
            c.V0 = a.ReadU16(c.S1);
            c.V1=2147942400;
            c.V1 = a.ReadU16(c.V1 + (uint)12430);
            c.V0=c.V0-c.V1;
            a.WriteU16(c.S0 + (uint)2, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S1 + (uint)2);
            c.V1=2147942400;
            c.V1 = a.ReadU16(c.V1 + (uint)12434);
            c.V0=c.V0-c.V1;
            a.WriteU16(c.S0 + (uint)6, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S1 + (uint)8);
            a.WriteU16(c.S0 + (uint)48, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S1 + (uint)6);
            // +50 takes the high byte of layout+6, whose low byte selects the slot in the range
            // check. +104 takes bits 10..12 of layout+4.
            c.V0=c.V0>>8;
            a.WriteU16(c.S0 + (uint)50, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S1 + (uint)4);
            c.V0=c.V0>>10;
            c.V0=c.V0&7;
            a.WriteU16(c.S0 + (uint)104, (ushort)(c.V0));
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP=c.SP+32;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // Runs the widescreen handler through PreHook.Run, and calls the plain check only when
            // Run returns true.
            if (ZalriVel.Runtime.Context.PreHook.Run((cc, mm) => WidescreenPatch.CreateEntityWhenInVerticalRangeWide((ZalriVel.Runtime.Context.CpuContext)cc, (ZalriVel.Runtime.Memory.IMemory)mm), c, m))
            {
                CreateEntityWhenInVerticalRange_rwrp_Impl(c, m);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_rwrp_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP=c.SP-24;
            // A1 keeps the layout record. The window is global-64 to global+288, with the lower
            // bound clamped to 0 when it is negative as a 16-bit value; for example, a global of
            // 32 gives 0..320.
            c.V1=2147942400;
            c.V1 = a.ReadU16(c.V1 + (uint)12434);
            c.A1=c.A0;
            a.WriteU32(c.SP + 16, c.RA);
            c.V0=c.V1-64;
            c.A0=c.V0;
            c.V0=c.V0<<16;
            if ((int)c.V0 < 0) { goto L_61_1; }
            c.A2=c.V1+288;
            goto L_62_1;
            L_61_1:
            c.A2=c.V1+288;
            c.A0=0;
            L_62_1:
            c.V1 = (uint)(short)a.ReadU16(c.A1 + (uint)2);
            c.V0=c.A0<<16;
            c.V0=(uint)((int)c.V0>>16);
            c.V0=(uint)(((int)c.V1<(int)c.V0)?1:0);
            if (c.V0 != 0) { goto L_1_1; }
            c.V0=c.A2<<16;
            c.V0=(uint)((int)c.V0>>16);
            c.V0=(uint)(((int)c.V0<(int)c.V1)?1:0);
            if (c.V0 != 0) { goto L_66_1; }
            // The top three bits of layout+4 select the mode. 0 creates only into a free slot,
            // 0xA000 always creates, and 0x8000 or any other value does nothing here.
            c.V0 = a.ReadU16(c.A1 + (uint)4);
            c.V1=c.V0&57344;
            c.V0=32768;
            if (c.V1 != c.V0) { goto L_63_1; }
            c.V0=(uint)(((int)c.V0<(int)c.V1)?1:0);
            goto L_66_1;
            L_63_1:
            c.V0=(uint)(((int)c.V0<(int)c.V1)?1:0);
            if (c.V0 == 0) { goto L_65_1; }
            c.V0=40960;
            if (c.V1 != c.V0) { goto L_66_1; }
            goto L_2_1;
            L_65_1:
            if (c.V1 != 0) { goto L_66_1; }
            // The slot address is base + index*188, computed as 3x, then 47x, then 188x; for
            // example, index 2 gives base+376.
            c.V1 = a.ReadU8(c.A1 + (uint)6);
            c.V0=c.V1<<1;
            c.V0=c.V0+c.V1;
            c.V0=c.V0<<4;
            c.V0=c.V0-c.V1;
            c.V0=c.V0<<2;
            c.V1=2147942400;
            c.V1=c.V1+25304;
            c.A0=c.V0+c.V1;
            // A nonzero id at +38 marks the slot as taken, so mode 0 leaves it alone.
            c.V0 = a.ReadU16(c.A0 + (uint)38);
            if (c.V0 != 0) { goto L_66_1; }
            goto L_64_1;
            L_2_1:
            c.V0 = a.ReadU8(c.A1 + (uint)6);
            c.A0=c.V0<<1;
            c.A0=c.A0+c.V0;
            c.A0=c.A0<<4;
            c.A0=c.A0-c.V0;
            c.A0=c.A0<<2;
            c.V0=2147942400;
            c.V0=c.V0+25304;
            c.A0=c.A0+c.V0;
            L_64_1:
            c.RA=2149105444;
            CreateEntityFromLayout_rwrp(c, m);
            goto L_66_1;
            L_1_1:
            c.V0=c.A2<<16;
            L_66_1:
            c.RA = a.ReadU32(c.SP + 16);
            c.SP=c.SP+24;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // Uses the same pre-hook gate as the vertical version, around the horizontal check.
            if (ZalriVel.Runtime.Context.PreHook.Run((cc, mm) => WidescreenPatch.CreateEntityWhenInHorizontalRangeWide((ZalriVel.Runtime.Context.CpuContext)cc, (ZalriVel.Runtime.Memory.IMemory)mm), c, m))
            {
                CreateEntityWhenInHorizontalRange_rwrp_Impl(c, m);
            }
        }
    }
}
