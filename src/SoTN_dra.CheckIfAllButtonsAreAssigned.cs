/*
 * Computes stat and attack values in PSMemory through a CpuContext whose registers carry arguments
 * (A0, A1) and results (V0), with SP addressing a word stack. func_800F4994 clears four bonus
 * words and rebuilds them from five ids, several flags and IsAlucart, then writes clamped totals
 * starting at 0x80097BD8. CalcAttack reads the first of those totals and the same five ids, and
 * func_800F4F48 calls it once for each of two ids, passing the other as the second argument.
 * CheckIfAllButtonsAreAssigned separately completes and validates an eight-entry index list. Every
 * loop calls Interrupts.Poll once per pass.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static unsafe partial class SoTN_dra {
        // check if all buttons are assigned, if so return 1, else return 0
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]  
        public static void CheckIfAllButtonsAreAssigned(CpuContext c, IMemory m) {
            // Reserves 32 bytes of stack for eight word flags, one per index 0..7; SP is restored
            // before returning.
            PSMemory mem = (PSMemory) m;
            c.SP = c.SP - 32;
            // Clears the flags from SP+28 down to SP+0: V1 counts from 7 to -1, so exactly eight
            // words are written.
            c.V1 = 0x7;
            c.V0 = c.SP + 28;
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);    
                mem.WriteU32(c.V0, 0x00000000);
                c.V1 -= 0x1;
                if (((int)c.V1) < 0) break;
                c.V0 -= 4;
            }
            c.V0 -= 4;
            c.V1 = 0x0;
            c.A1 = 0x1;
            // Walks the seven words at 0x8003C9F8 and sets the flag at SP + 4*index to 1 for each;
            // a repeated index just sets the same flag again.
            c.A0 = 0x80040000;
            c.A0 = c.A0 - 0x3608;
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);    
                c.V0 = mem.ReadU32(c.A0);
                c.V1 += 0x1;
                c.V0 <<= 2;
                c.V0 += c.SP;
                mem.WriteU32(c.V0, c.A1);
                c.V0 = (uint)(((int)c.V1 < 7) ? 1 : 0);
                if ( c.V0 == 0) break;
                c.A0 += 4;
            }
            c.A0 += 4;
            c.V1 = 0x0;
            // A1 is 0x8003CA14, the word just after those seven entries. The scan stores there the
            // first index whose flag is still 0, which completes the list to eight; if all eight
            // flags are set, nothing is written. Example: entries 0,1,2,4,5,6,7 leave flag 3
            // clear, so 3 is stored.
            c.A1 = 0x80040000;
            c.A1 = c.A1 - 0x35EC;
            c.A0 = c.SP;
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);    
                c.V0 = mem.ReadU32(c.A0);
                if ( c.V0 == 0) {
                    mem.WriteU32(c.A1, c.V1);
                    break;
                }
                c.V1 += 0x1;
                c.V0 = (uint)(((int)c.V1 < 8) ? 1 : 0);
                if ( c.V0 == 0) break;
                c.A0 += 4;
            }
            c.A0 += 4;
            c.V1 = 0x0;
            // Maps each of the eight indices through the halfword table at 0x800A0160 (offset
            // index*2) and writes the results as eight halfwords starting at 0x8003CA18, right
            // after the list.
            c.A2 = 0x800A0000;
            c.A2 = c.A2 + 0x160;
            c.V0 = 0x80040000;
            c.V0 = c.V0 - 0x35E8;
            c.A0 = c.V0;
            c.A1 = c.A0 - 0x20;
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);    
                c.V0 = mem.ReadU32(c.A1);
                c.A1 += 0x4;
                c.V0 <<= 1;
                c.V0 += c.A2;
                c.V0 = mem.ReadU16(c.V0);
                c.V1 += 0x1;
                mem.WriteU16(c.A0, (ushort) c.V0);
                c.V0 = (uint)(((int)c.V1 < 8) ? 1 : 0);
                if ( c.V0 == 0) break;
                c.A0 += 0x2;
            }
            c.A0 += 0x2;
            // Builds a bitmask by ORing 1 << index for all eight entries; the last pass breaks
            // before its OR, so that OR is done after the loop.
            c.A1 = 0x0;
            c.A0 = 0x80040000;
            c.A0 = c.A0 - 0x3608;
            c.A2 = 0x1;
            c.V1 = 0x7;
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);    
                c.V0 = mem.ReadU32(c.A0);
                c.A0 += 0x4;
                c.V1 -= 0x1;
                c.V0 = c.A2 << ((int) c.V0);
                if ( ((int)c.V1 < 0) ) break;
                c.A1 |= c.V0;
            }
            c.A1 |= c.V0;
            // V0 becomes 1 only when the mask is exactly 0xFF, meaning the eight entries are
            // distinct values 0..7. Example: entries 0..6 plus a filled-in 7 give 0xFF and return
            // 1; two entries of 3 leave a bit clear and return 0.
            c.V0 = c.A1 ^ 0xFF;
            c.V0 = (uint)((c.V0 < 1) ? 1 : 0);
            c.SP += 32;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public static void IsAlucart(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            // RA is saved in the 0x18-byte frame because each nested call overwrites it; the saved
            // copy is what gets restored at the end.
            c.SP = c.SP - 0x18;
            mem.WriteU32(c.SP + 0x10, c.RA);
            // Returns 1 in V0 only if CheckEquipmentItemCount returns nonzero for all three (A0,
            // A1) pairs (0xA8, 0), (0xA7, 0) and (0x59, 2); the first zero result gives 0 and
            // skips the remaining calls.
            c.A0 = 0xA8;
            c.A1 = 0x0;
            c.RA = 0x800F4958;
            CheckEquipmentItemCount(c, m);

            if ( ((uint)c.V0 == 0) ) {
                c.A0 = 0xA7;
                c.V0 = 0x0;
            } else {
                c.A0 = 0xA7;
                c.A1 = 0x0;
                c.RA = 0x800F4968;
                CheckEquipmentItemCount(c, m);

                if ( ((uint)c.V0 == 0) ) {
                    c.A0 = 0x59;
                    c.V0 = 0x0;
                } else {
                    c.A0 = 0x59;
                    c.A1 = 0x2;
                    c.RA = 0x800F4978;
                    CheckEquipmentItemCount(c, m);

                    if ( ((uint)c.V0 != 0) ) {
                        c.V0 = 0x1;
                    } else {
                        c.V0 = 0x0;
                    }
                }
            }
            
            c.RA = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static void func_800F4994(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            // RA and S0 are saved because S0 holds a base address across the calls below.
            c.SP = c.SP - 0x18;
            // Zeroes the four bonus words 0x80097BC8..0x80097BD4; A2 counts from 3 to -1.
            c.A0 = 0x80090000;
            c.A0 = c.A0 + 0x7BC8;
            c.A2 = 0x3;
            mem.WriteU32(c.SP + 0x14, c.RA);
            mem.WriteU32(c.SP + 0x10, c.S0);
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);    
                mem.WriteU32(c.A0 + 0x00, 0x00000000);
                c.A2 -= 0x1;

                if ( ((int)c.A2 < 0) ) break;
                c.A0 += 0x4;

            }
            c.A0 += 0x4;
            c.A2 = 0x0;
            // For each of the five ids in the words from 0x80097C08, adds the first four bytes of
            // that id's 32-byte record at 0x800A7724 + id*32 into the four bonus words; A0
            // restarts at the first bonus word for every id.
            c.T2 = 0x800A0000;
            c.T2 = c.T2 + 0x7724;
            c.V0 = 0x80090000;
            c.V0 = c.V0 + 0x7BC8;
            c.T1 = c.V0;
            c.A3 = c.T1 + 0x40;
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);    
                c.A1 = 0x0;
                c.T0 = c.A3;
                c.A0 = c.T1;
                while(true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);    
                    c.V0 = mem.ReadU32(c.T0);
                    c.V0 <<= 5;
                    c.V0 += c.T2;
                    c.V0 += c.A1;
                    c.V1 = mem.ReadU8(c.V0);
                    // Bytes 129 to 255 become negative by subtracting 256, so 255 adds -1 and 200
                    // adds -56; 128 stays +128.
                    c.V0 = (uint)(((int)c.V1 < 129) ? 1 : 0);
                    if ( c.V0 != 0 ) {
                        c.A1 += 0x1;
                    } else {
                        c.A1 += 0x1;
                        c.V1 -= 0x100;
                    }
                    c.V0 = mem.ReadU32(c.A0);
                    c.V0 = c.V1 + c.V0;
                    mem.WriteU32(c.A0, c.V0);
                    c.V0 = (uint)((((int)c.A1 < 4)) ? 1 : 0);
                    if ( c.V0 == 0 ) break;
                    c.A0 += 0x4;
                }
                c.A0 += 0x4;
                c.A2 += 0x1;
                c.V0 = (uint)((((int)c.A2 < 5)) ? 1 : 0);
                if ( c.V0 == 0 ) break;
                c.A3 += 0x4;
            }
            c.A3 += 0x4;
            // Multiplying by 0x2AAAAAAB, shifting the high word right by 2 and subtracting the
            // sign bit divides the word at 0x80097C30 by 24, truncating toward zero; the remainder
            // is then value minus quotient*24.
            c.V0 = 0x2AAA0000;
            c.S0 = 0x80090000;
            c.S0 = c.S0 + 0x7C30;
            c.A0 = mem.ReadU32(c.S0);
            c.V0 = c.V0 | 0xAAAB;
            long b = (long)(int) c.A0 * (long)(int) c.V0;
            c.LO = (uint) b;
            c.HI = (uint)(b >> 32);
            c.V1 = (uint)((int)c.A0 >> 31);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.V1 = c.V0 - c.V1;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 3;
            c.V1 = c.A0 - c.V0;
            // Subtracting 6 and comparing unsigned tests for a remainder from 6 to 17. Example: 30
            // gives remainder 6 and takes the first branch; 50 gives 2 and takes the second; a
            // negative value gives a negative remainder, which wraps to a large unsigned number
            // and also takes the second.
            c.V0 = c.V1 - 6;
            c.V0 = (uint)((c.V0 < 12)? 1 : 0);
            if (c.V0 != 0) {
                // Both branches add five times the count returned by CheckEquipmentItemCount to
                // all four bonus words; only A0 differs, 0x3B here and 0x3A below.
                c.A0 = 0x3B;
                c.A1 = 0x4;
                c.RA = 0x800F4A90;
                CheckEquipmentItemCount(c, m);
                
                c.A0 = c.S0 - 0x68;
                c.A2 = 0x0;
                // V1 = count*4 + count; a count of 2 adds 10 to each bonus word.
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                while(true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);    
                    c.V0 = mem.ReadU32(c.A0);
                    c.A2 += 0x1;
                    c.V0 += c.V1;
                    mem.WriteU32(c.A0, c.V0);
                    c.V0 = (uint)((((int)c.A2 < 4)) ? 1 : 0);
                    if ( c.V0 == 0 ) break;
                    c.A0 += 0x4;
                }
                c.A0 += 0x4;
            } else {
                c.A0 = 0x3A;
                c.A1 = 0x4;
                c.RA = 0x800F4AD0;
                CheckEquipmentItemCount(c, m);
                
                c.A0 = c.S0 - 0x68;
                c.A2 = 0x0;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                while(true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);    
                    c.V0 = mem.ReadU32(c.A0);
                    c.A2 += 0x1;
                    c.V0 += c.V1;
                    mem.WriteU32(c.A0, c.V0);
                    c.V0 = (uint)((((int)c.A2 < 4)) ? 1 : 0);
                    if ( c.V0 == 0 ) break;
                    c.A0 += 0x4;
                }
                c.A0 += 0x4;
            }
            // Nonzero words at 0x80139838, 0x80139834 and 0x80139830 each add 20, to bonus words
            // 0, 2 and 3 respectively.
            c.V0 = 0x80140000;
            c.V0 = mem.ReadU32(c.V0 -0x67C8);
            if ( ((uint)c.V0 != 0) ) {
                c.V1 = 0x80090000;
                c.V1 = c.V1 + 0x7BC8;
                c.V0 = mem.ReadU32(c.V1);
                c.V0 += 0x14;
                mem.WriteU32(c.V1, c.V0);
            }
            c.V0 = 0x80140000;
            c.V0 = mem.ReadU32(c.V0 -0x67CC);
            if ( ((uint)c.V0 != 0) ) {
                c.V1 = 0x80090000;
                c.V1 = c.V1 + 0x7BD0;
                c.V0 = mem.ReadU32(c.V1);
                c.V0 += 0x14;
                mem.WriteU32(c.V1, c.V0);
            }
            c.V0 = 0x80140000;
            c.V0 = mem.ReadU32(c.V0 -0x67D0);
            if ( ((uint)c.V0 != 0) ) {
                c.V1 = 0x80090000;
                c.V1 = c.V1 + 0x7BD4;
                c.V0 = mem.ReadU32(c.V1);
                c.V0 += 0x14;
                mem.WriteU32(c.V1, c.V0);
            }
            // S0 keeps 0x8009797F for the addressing after these checks. Bit 1 of the bytes at
            // 0x797F, 0x7981, 0x797E and 0x7980 adds 10 to bonus words 1, 3, 0 and 2 respectively.
            c.S0 = 0x80090000;
            c.S0 = c.S0 + 0x797F;
            c.V0 = mem.ReadU8(c.S0);
            c.V0 = c.V0 & 0x2;
            if ( ((uint)c.V0 != 0) ) {
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU32(c.V0 + 0x7BCC);
                c.V0 += 0xA;
                c.At = 0x80090000;
                mem.WriteU32(c.At + 0x7BCC, c.V0);
            }
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU8(c.V0 + 0x7981);
            c.V0 = c.V0 & 0x2;
            if ( ((uint)c.V0 != 0) ) {
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU32(c.V0 + 0x7BD4);
                c.V0 += 0xA;
                c.At = 0x80090000;
                mem.WriteU32(c.At + 0x7BD4, c.V0);
            }
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU8(c.V0 + 0x797E);
            c.V0 = c.V0 & 0x2;
            if ( ((uint)c.V0 != 0) ) {
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU32(c.V0 + 0x7BC8);
                c.V0 += 0xA;
                c.At = 0x80090000;
                mem.WriteU32(c.At + 0x7BC8, c.V0);
            }
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU8(c.V0 + 0x7980);
            c.V0 = c.V0 & 0x2;
            if ( ((uint)c.V0 != 0) ) {
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU32(c.V0 + 0x7BD0);
                c.V0 += 0xA;
                c.At = 0x80090000;
                mem.WriteU32(c.At + 0x7BD0, c.V0);
            }
            // A nonzero IsAlucart result adds 30 to bonus word 3; A2 is reset to 0 on both paths
            // as the counter for the next loop.
            c.RA = 0x800F4C4C;
            IsAlucart(c, m);
            if ( ((uint)c.V0 == 0x0) ) {
                c.A2 = 0x0;
            } else {
                c.A2 = 0x0;
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU32(c.V0 + 0x7BD4);
                c.V0 += 0x1E;
                c.At = 0x80090000;
                mem.WriteU32(c.At + 0x7BD4, c.V0);
            }
            // Relative to S0, A0 is 0x80097BC8 (bonuses), A1 is 0x80097BB8 (base values) and A3 is
            // 0x80097BD8 (totals). Each bonus of 100 or more, compared as signed, is capped at 99
            // in place, then total = base + bonus.
            c.T0 = 0x63;
            c.A3 = c.S0 + 0x259;
            c.A0 = c.S0 + 0x249;
            c.A1 = c.S0 + 0x239;
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);    
                c.V0 = mem.ReadU32(c.A0);
                c.V0 = (uint)(((int)c.V0 < 100) ? 1 : 0);
                if ( c.V0 != 0 ) {
                    c.A2 += 0x1;
                } else {
                    c.A2 += 0x1;
                    mem.WriteU32(c.A0, c.T0);
                }
                c.V1 = mem.ReadU32(c.A0);
                c.A0 += 0x4;
                c.V0 = mem.ReadU32(c.A1);
                c.A1 += 0x4;
                c.V0 += c.V1;
                mem.WriteU32(c.A3, c.V0);
                c.V0 = (uint)(((int)c.A2 < 4) ? 1 : 0);
                if ( c.V0 == 0 ) break;
                c.A3 += 0x4;
            }
            c.A3 += 0x4;
            c.A2 = 0x0;
            // Totals 1 and 2 are then recomputed with weighted bonuses, replacing the loop's sums:
            // total1 = base1 + 8*bonus1 and total2 = base2 + 4*bonus2. Example: base 10 and bonus
            // 5 give 50 for total1 and 30 for total2.
            c.A0 = 0x80090000;
            c.A0 = c.A0 + 0x7BDC;
            c.A1 = c.A0 - 0x4;
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU32(c.V0 + 0x7BCC);
            c.V1 = 0x80090000;
            c.V1 = mem.ReadU32(c.V1 + 0x7BBC);
            c.V0 <<= 3;
            c.V0 += c.V1;
            mem.WriteU32(c.A0, c.V0);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU32(c.V0 + 0x7BD0);
            c.V1 = 0x80090000;
            c.V1 = mem.ReadU32(c.V1 + 0x7BC0);
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x7BE0, c.V0);
            // Any total that is negative as a signed word is set to 0; no upper limit is applied
            // to totals here.
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);    
                c.V0 = mem.ReadU32(c.A1);
                if ( ((int)c.V0 >= 0) ) {
                    c.A2 += 0x1;
                } else {
                    c.A2 += 0x1;
                    mem.WriteU32(c.A1, 0x00000000);
                }
                c.V0 = (uint)((((int)c.A2 < 4)) ? 1 : 0);
                if ( c.V0 == 0 ) break;
                c.A1 += 0x4;
            }
            c.A1 += 0x4;
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public static void CalcAttack(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            // S1 keeps the id from A0 and S2 the second id from A1; these, S0 and RA are saved
            // because the body uses them and makes a call.
            c.SP = c.SP - 0x28;
            mem.WriteU32(c.SP + 0x1C, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 0x20, c.S2);
            // Records are 52 bytes apart: S1*2+S1, shifted by 2, plus S1 gives 13*S1, and the next
            // shift gives 52*S1. The byte at offset 0x4B12 from 0x800A0000 plus that value is
            // tested below.
            c.V0 = c.S1 << 1;
            c.V0 = c.V0 + c.S1;
            c.V0 <<= 2;
            c.V0 = c.V0 + c.S1;
            c.A0 = c.V0 << 2;
            mem.WriteU32(c.SP + 0x24, c.RA);
            mem.WriteU32(c.SP + 0x18, c.S0);
            c.At = 0x800A0000;
            c.At = c.At + c.A0;
            c.V1 = mem.ReadU8(c.At + 0x4B12);
            c.V0 = 0x6;
            // The result is 0 without any sum when that byte is 6 or 10, when it is 9 and the
            // signed halfword at offset 0x4B0C of the record equals 1, or when the id is 0x10;
            // every other case sets calculate and clears the A2 accumulator.
            bool calculate = false;
            if ( c.V1 == c.V0 ) {
                c.S2 = c.A1;
            } else {
                c.S2 = c.A1;
                c.V0 = 0xA;
                if ( c.V1 == c.V0 ) {
                    c.V0 = 0x9;
                } else {
                    c.V0 = 0x9;
                    bool skip = false;
                    if ( c.V1 != c.V0 ) {
                        c.V0 = 0x10;
                    } else {
                        c.V0 = 0x10;
                        c.At = 0x800A0000;
                        c.At = c.At + c.A0;
                        c.V1 = (uint)(short) mem.ReadU16(c.At + 0x4B0C);
                        c.V0 = 0x1;
                        skip = c.V1 == c.V0;
                        c.V0 = 0x10;
                    }
                    if ( !skip ) {
                        calculate = c.S1 != c.V0;
                        c.A2 = 0x0;
                    }
                }
            }
            if ( !calculate ) {
                c.V0 = 0x0;
            } else {
                // Sums the unsigned halfwords at 0x800A7720 + id*32 for the five ids in the words
                // from 0x80097C08 into A2.
                c.A0 = 0x0;
                c.V1 = 0x80090000;
                c.V1 = c.V1 + 0x7C08;
                while(true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);    
                    c.V0 = mem.ReadU32(c.V1);
                    c.V0 <<= 5;
                    c.At = 0x800A0000;
                    c.At = c.At + c.V0;
                    c.V0 = (ushort) mem.ReadU16(c.At + 0x7720);
                    c.A0 += 0x1;
                    c.V0 = c.A2 + c.V0;
                    c.A2 = c.V0;
                    c.V0 = (uint)(((int)c.A0 < 5) ? 1 : 0);
                    if ( c.V0 == 0 ) break;
                    c.V1 += 0x4;
                }
                c.V1 += 0x4;
                // S0 starts as the signed halfword at offset 0x4B0C of this id's 52-byte record.
                c.V0 = c.S1 << 1;
                c.V0 = c.V0 + c.S1;
                c.V0 <<= 2;
                c.V0 = c.V0 + c.S1;
                c.V0 <<= 2;
                c.At = 0x800A0000;
                c.At = c.At + c.V0;
                c.V0 = (uint)(short) mem.ReadU16(c.At + 0x4B0C);
                // A1 is the low halfword of the first total at 0x80097BD8, and V1 is that halfword
                // sign-extended.
                c.A1 = 0x80090000;
                c.A1 = (ushort) mem.ReadU16(c.A1 + 0x7BD8);
                c.S0 = c.V0;
                c.A0 = c.A1 << 16;
                c.V1 = (uint)((int)c.A0 >> 16);
                // If that total is below the record value, half of it is added, rounded toward
                // zero by adding the sign bit before the arithmetic shift; otherwise the
                // zero-extended halfword is added whole. Example: record value 20 with total 10
                // gives 25; with total 30 it gives 50.
                c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
                if ( c.V0 != 0 ) {
                    c.V0 = (uint)c.A0 >> 31;
                    c.V0 = c.V1 + c.V0;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    c.S0 += c.V0;
                } else {
                    c.V0 = c.A0 >> 31;
                    c.V0 = c.S0 + c.A1;
                    c.S0 = c.V0;
                }
                // The five-id sum in A2 is added next; id 0x7D also adds the halfword at
                // 0x80097C30.
                c.V1 = c.S0 + c.A2;
                c.V0 = 0x7D;
                if ( c.S1 != c.V0 ) {
                    c.S0 = c.V1;
                } else {
                    c.S0 = c.V1;
                    c.V0 = ((0x80090000 + 0x7C30));
                    c.V0 = (ushort) mem.ReadU16(c.V0);
                    c.S0 = c.V0 + c.V1;
                }
                // Id 0x8D adds SoTN_main.SquareRoot0 of the word at 0x80097C40; V0 is set to 4
                // again afterwards because the call returns its result in V0 and the next test
                // compares S1 with V0.
                c.V0 = 0x8D;
                if ( c.S1 != c.V0 ) {
                    c.V0 = 0x4;
                } else {
                    c.V0 = 0x4;
                    c.A0 = ((0x80090000 + 0x7C40));
                    c.A0 = mem.ReadU32(c.A0);
                    c.RA = 0x800F4E88;
                    SoTN_main.SquareRoot0(c, m);

                    c.S0 += c.V0;
                    c.V0 = 0x4;
                }
                // Id 4 adds 5 when the byte at offset 0x4B12 of the record for S2, the second
                // argument, is 9.
                if ( c.S1 != c.V0 ) {
                    c.V0 = 0x7E;
                } else {
                    c.V0 = 0x7E;
                    c.V0 = c.S2 << 1;
                    c.V0 = c.V0 + c.S2;
                    c.V0 <<= 2;
                    c.V0 = c.V0 + c.S2;
                    c.V0 <<= 2;
                    c.At = 0x800A0000;
                    c.At = c.At + c.V0;
                    c.V1 = mem.ReadU8(c.At + 0x4B12);
                    c.V0 = 0x9;
                    if ( c.V1 != c.V0 ) {
                        c.V0 = 0x7E;
                    } else {
                        c.V0 = 0x7E;
                        c.S0 += 0x5;
                    }
                }
                // Id 0x7E adds the halfword at 0x80097C74.
                if ( c.S1 == c.V0 ) {
                    c.V0 = ((0x80090000 + 0x7C74));
                    c.V0 = (ushort) mem.ReadU16(c.V0);
                    c.V0 = c.S0 + c.V0;
                    c.S0 = c.V0;
                }
                // A nonzero word at 0x8013982C adds 20.
                c.V0 = 0x80140000;
                c.V0 = mem.ReadU32(c.V0 -0x67D4);
                if ( ((uint)c.V0 == 0) ) {
                    c.V0 = c.S0 << 16;
                } else {
                    c.V0 = c.S0 << 16;
                    c.S0 = c.S0 + 0x14;
                    c.V0 = (c.S0 << 16);
                }
                // Clamping uses the low 16 bits of S0 as a signed value: negative becomes 0 and
                // 1000 or more becomes 999, and V0 returns that value sign-extended. Example: 1200
                // returns 999; a low halfword of 0xFFF0, which is -16, returns 0.
                if ( ((int)c.V0 >= 0) ) {
                    c.V0 = (c.S0 << 16);
                } else {
                    c.S0 = 0x0;
                    c.V0 = (c.S0 << 16);
                }
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 1000) ? 1 : 0);
                if ( c.V0 != 0 ) {
                    c.V0 = (c.S0 << 16);
                } else {
                    c.V0 = (c.S0 << 16);
                    c.S0 = 0x3E7;
                    c.V0 = (c.S0 << 16);
                }
                c.V0 = (uint)((int)c.V0 >> 16);
            }
            c.RA = mem.ReadU32(c.SP + 0x24);
            c.S2 = mem.ReadU32(c.SP + 0x20);
            c.S1 = mem.ReadU32(c.SP + 0x1C);
            c.S0 = mem.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x28;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public static void func_800F4F48(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            // S0 to S4 and RA are saved because they carry loop state across the CalcAttack calls.
            c.SP = c.SP - 0x28;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = 0x0;
            mem.WriteU32(c.SP + 0x20, c.S4);
            c.S4 = 0x1;
            mem.WriteU32(c.SP + 0x1C, c.S3);
            // S3 is the two-word id list at 0x80097C00, S1 walks it, and S2 points at the output
            // words starting at 0x80097C1C.
            c.S3 = 0x80090000;
            c.S3 = c.S3 + 0x7C00;
            mem.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = c.S3 + 0x1C;
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.S3;
            mem.WriteU32(c.SP + 0x24, c.RA);
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);    
                c.A0 = mem.ReadU32(c.S1);
                c.S1 = c.S1 + 0x4;
                // (1 - S0)*4 picks the opposite entry as the second argument: pass 0 calls
                // CalcAttack(word 0, word 1) and pass 1 calls CalcAttack(word 1, word 0).
                c.V0 = c.S4 - c.S0;
                c.V0 <<= 2;
                c.V0 = c.V0 + c.S3;
                c.A1 = mem.ReadU32(c.V0);
                c.S0++;
                c.RA = 0x800F4F9C;
                CalcAttack(c, m);
                // The two results land at 0x80097C1C and 0x80097C20 in call order.
                mem.WriteU32(c.S2, c.V0);
                c.V0 = (uint)((((int)c.S0 < 2)) ? 1 : 0);
                if ( c.V0 == 0 ) break;
                c.S2 = c.S2 + 0x4;
            }
            c.S2 = c.S2 + 0x4;
            c.RA = mem.ReadU32(c.SP + 0x24);
            c.S4 = mem.ReadU32(c.SP + 0x20);
            c.S3 = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x28;
        }
    }
}
