/*
 * Manages an allocation table for sound memory and sets voice and reverb bits in a memory-mapped
 * register block, all through an emulated CPU context. Arguments arrive in A0–A3, results leave in
 * V0, and the S registers and RA are saved on an emulated stack. The allocator's state is a table
 * of 8-byte entries reached through a pointer at offset 13668 from a fixed base. In each entry,
 * word 0 holds an address in its low 28 bits, bit 31 marks a free block and bit 30 marks the end
 * entry; word 1 holds a length. SpuMallocWithStartAddr either writes the first entries directly or
 * scans the table and passes a block to _SpuMallocSeparateTo3, and SpuFree flags an entry free;
 * both call _spu_gcSPU. The _SpuIsInAllocateArea variants report whether an in-use entry reaches
 * an address, which SpuSetReverb checks before setting its flag.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_main
    {
        /// <summary>
        /// Reserves a block of A1 bytes at or after start address A0 and returns its start in V0,
        /// or uint.MaxValue (-1) when it is rejected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuMallocWithStartAddr(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException if m is any other IMemory implementation.
            PSMemory mem = (PSMemory)m;
            // SpuMallocWithStartAddr
            c.SP = c.SP - 32;
            c.V0 = 2147680256;
            c.V0 = mem.ReadU32(c.V0 + 12452);
            c.T0 = c.A0;
            // S0, S1, S2 and RA are saved at SP+16..28 on both branches, so every exit through L7
            // can restore them.
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 28, c.RA);
            mem.WriteU32(c.SP + 24, c.S2);
            // S2 is the span held back below the upper limit: zero when the word at 12452 is zero,
            // otherwise (65536 minus the word at 12456) shifted by the word at 13608. Example:
            // 65280 with shift 3 gives 256 << 3 = 2048.
            if (c.V0 == 0) {
                /* Delay Slot */
                mem.WriteU32(c.SP + 16, c.S0);
                c.S2 = 0;
            }
            else {
                mem.WriteU32(c.SP + 16, c.S0);
                c.V0 = 65536;
                c.V1 = 2147680256;
                c.V1 = mem.ReadU32(c.V1 + 12456);
                c.A0 = 2147680256;
                c.A0 = mem.ReadU32(c.A0 + 13608);
                c.V0 = c.V0 - c.V1;
                c.S2 = c.V0 << (int)(c.A0 & 31);
            }
            c.A0 = 2147680256;
            c.A0 = mem.ReadU32(c.A0 + 13616);
            // A3 is the complement of the mask word at 13616, used to test for bits outside the
            // mask.
            c.A3 = ~(0 | c.A0);
            c.V0 = c.S1 & c.A3;
            // Rounds the length: if any bit outside the mask is set, the mask is added, then an
            // arithmetic shift right and left clears the low shift bits. Example with mask 7 and
            // shift 3: 20 becomes 27, then 24; 5 has no outside bits and becomes 0.
            if (c.V0 == 0) {
                /* Delay Slot */
                c.A2 = c.S1;
            }
            else {
                c.A2 = c.S1 + c.A0;
            }
            c.S0 = c.T0;
            c.V1 = 2147680256;
            c.V1 = mem.ReadU32(c.V1 + 13608);
            c.A1 = c.S0;
            // The start address in S0 is rounded by the same steps, keeping the shift amount in
            // V1.
            c.V0 = c.S0 & c.A3;
            c.S1 = (uint) ((int) c.A2 >> (int)(c.V1 & 31));
            if (c.V0 == 0) {
                /* Delay Slot */
                c.S1 = c.S1 << (int)(c.V1 & 31);
            }
            else {
                c.S1 = c.S1 << (int)(c.V1 & 31);
                c.A1 = c.S0 + c.A0;
            }
            c.S0 = (uint) ((int) c.A1 >> (int)(c.V1 & 31));
            c.S0 = c.S0 << (int)(c.V1 & 31);
            // Starts below 4112 return -1 before the table is read or _spu_gcSPU runs.
            c.V0 = (uint) ((int) c.S0 < 4112 ? 1 : 0);
            if (c.V0 != 0) {
                /* Delay Slot */
                c.V0 = uint.MaxValue;
            }
            else {
                c.V0 = uint.MaxValue;
                // A3 is the block's end. The limit is (65536 << shift) - S2, and an end above it
                // returns -1. Example: shift 3 and S2 = 2048 give 522240.
                c.A3 = c.S0 + c.S1;
                c.V0 = 65536;
                c.V0 = c.V0 << (int)(c.V1 & 31);
                c.V0 = c.V0 - c.S2;
                c.V0 = (uint) ((int) c.V0 < (int) c.A3 ? 1 : 0);
                if (c.V0 != 0) {
                    /* Delay Slot */
                    c.V0 = uint.MaxValue;
                }
                else {
                    c.V0 = uint.MaxValue;
                    c.A0 = 2147680256;
                    c.A0 = mem.ReadU32(c.A0 + 13668);
                    c.V0 = mem.ReadU32(c.A0 + 0);
                    c.T0 = 1073741824;
                    // If entry 0 already carries bit 30, the table holds only the end entry, so
                    // the new entries are written directly with no scan.
                    c.V0 = c.V0 & c.T0;
                    if (c.V0 == 0) {
                        c.A1 = c.S0 - 4112;
                        goto L3;
                    }
                    // A1 is the gap between 4112 and the start. A2 is the space left after the
                    // block: the end entry's length + 4112 - start - length.
                    c.A1 = c.S0 - 4112;
                    c.V0 = mem.ReadU32(c.A0 + 4);
                    c.V0 = c.V0 + 4112;
                    c.V0 = c.V0 - c.S0;
                    if ((int) c.A1 <= 0) {
                        /* Delay Slot */
                        c.A2 = c.V0 - c.S1;
                    }
                    else {
                        c.A2 = c.V0 - c.S1;
                        c.V0 = 2147680256;
                        c.V0 = mem.ReadU32(c.V0 + 13660);
                        c.V1 = 2147680256;
                        c.V1 = mem.ReadU32(c.V1 + 13664);
                        // A leading gap needs three entries. The call is rejected when the word at
                        // 13660 minus 2 is below the word at 13664; the no-gap path uses minus 1.
                        c.V0 = c.V0 - 2;
                        c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = uint.MaxValue;
                            goto L7;
                        }
                        c.V0 = uint.MaxValue;
                        // Writes entry 0 as a free block at 4112 spanning the gap, entry 1 as the
                        // new block, and entry 2 as the end entry, placed at the block's end with
                        // the remaining space.
                        c.V0 = 2147483648;
                        c.V0 = c.V0 | 4112;
                        mem.WriteU32(c.A0 + 0, c.V0);
                        c.V0 = c.A3 | c.T0;
                        mem.WriteU32(c.A0 + 16, c.V0);
                        c.V0 = 2;
                        mem.WriteU32(c.A0 + 4, c.A1);
                        mem.WriteU32(c.A0 + 8, c.S0);
                        mem.WriteU32(c.A0 + 12, c.S1);
                        mem.WriteU32(c.A0 + 20, c.A2);
                        goto L1;
                    }
                    c.V0 = 2147680256;
                    c.V0 = mem.ReadU32(c.V0 + 13660);
                    c.V1 = 2147680256;
                    c.V1 = mem.ReadU32(c.V1 + 13664);
                    c.V0 = c.V0 - 1;
                    c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
                    if (c.V0 != 0) {
                        /* Delay Slot */
                        c.V0 = uint.MaxValue;
                        goto L7;
                    }
                    c.V0 = uint.MaxValue;
                    // With no gap, entry 0 is the block and entry 1 is the end entry at the
                    // block's end.
                    c.V0 = c.A3 | c.T0;
                    mem.WriteU32(c.A0 + 8, c.V0);
                    c.V0 = 1;
                    mem.WriteU32(c.A0 + 0, c.S0);
                    mem.WriteU32(c.A0 + 4, c.S1);
                    mem.WriteU32(c.A0 + 12, c.A2);
                    L1:
                    c.At = 2147680256;
                    // Stores the index of the new end entry (1 or 2) at offset 13664.
                    mem.WriteU32(c.At + 13664, c.V0);
                    goto L6;
                    L2:
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = uint.MaxValue;
                    goto L7;
                    L3:
                    c.RA = 2147651288;
                    _spu_gcSPU(c, m);
                    c.A0 = 0;
                    // A3 becomes the 28-bit address mask and T0 the bit-30 end flag for the scan.
                    c.A3 = 268369920;
                    c.A3 = c.A3 | 65535;
                    c.T0 = 1073741824;
                    // Walks the entries by index A0, rereading the table pointer and polling
                    // interrupts on each pass. The loop leaves only at the end entry or through a
                    // jump to L5.
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = 2147680256;
                        c.V1 = mem.ReadU32(c.V1 + 13668);
                        c.V0 = c.A0 << 3;
                        c.V1 = c.V0 + c.V1;
                        c.A1 = mem.ReadU32(c.V1 + 0);
                        // With bit 31 clear, the entry is either in use (skip it) or the end entry
                        // (break at 208).
                        if ((int) c.A1 >= 0) {
                            c.V0 = c.A1 & c.T0;
                        }
                        else {
                            c.V0 = c.A1 & c.T0;
                            c.A1 = c.A1 & c.A3;
                            // For a free entry that starts above the requested start, the block is
                            // placed at that entry's own address if the entry's length is at least
                            // S1; otherwise the entry is skipped.
                            c.V0 = (uint) (c.S0 < c.A1 ? 1 : 0);
                            if (c.V0 == 0) {
                                // A start inside this free entry goes to the space check below. A
                                // start past it also reaches that check when the next entry is the
                                // end entry; there the difference is negative, so the entry is
                                // skipped.
                                c.V0 = mem.ReadU32(c.V1 + 4);
                                c.V0 = c.A1 + c.V0;
                                c.V0 = (uint) (c.S0 < c.V0 ? 1 : 0);
                                if (c.V0 == 0) {
                                    c.V0 = mem.ReadU32(c.V1 + 8);
                                    c.V0 = c.V0 & c.T0;
                                    if (c.V0 == 0) {
                                        goto L4;
                                    }
                                }
                                c.V0 = 2147680256;
                                c.V0 = mem.ReadU32(c.V0 + 13668);
                                c.V1 = c.A0 << 3;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = mem.ReadU32(c.V1 + 0);
                                c.V1 = mem.ReadU32(c.V1 + 4);
                                c.V0 = c.V0 & c.A3;
                                // A2 is the room from the start to the entry's end. Example: an
                                // entry at 8192 with length 4096 and a start of 10240 gives 2048,
                                // so any S1 up to 2048 is placed at 10240.
                                c.V0 = c.S0 - c.V0;
                                c.A2 = c.V1 - c.V0;
                                c.V0 = (uint) ((int) c.A2 < (int) c.S1 ? 1 : 0);
                                if (c.V0 != 0) {
                                    c.A1 = c.S0;
                                    goto L4;
                                }
                                c.A1 = c.S0;
                                goto L5;
                            }
                            c.A2 = mem.ReadU32(c.V1 + 4);
                            c.V0 = (uint) ((int) c.A2 < (int) c.S1 ? 1 : 0);
                            if (c.V0 == 0) {
                                goto L5;
                            }
                            c.A0 = c.A0 + 1;
                            continue;
                        }
                        if (c.V0 != 0) {
                            break;
                        }
                        L4:
                        c.A0 = c.A0 + 1;
                    }
                    // At the end entry, the usable room is its length minus S2. Too little returns
                    // -1; otherwise the block goes at the end entry's address, not at the
                    // requested start.
                    c.V0 = mem.ReadU32(c.V1 + 4);
                    c.A2 = c.V0 - c.S2;
                    c.V0 = (uint) ((int) c.A2 < (int) c.S1 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.A1 = c.A1 & c.A3;
                        goto L2;
                    }
                    c.A1 = c.A1 & c.A3;
                    L5:
                    c.A2 = c.S1;
                    c.RA = 2147651528;
                    _SpuMallocSeparateTo3(c, m);
                    c.S0 = c.V0;
                    L6:
                    c.RA = 2147651540;
                    _spu_gcSPU(c, m);
                    // V0 returns either the rounded start written by the direct path or the value
                    // from _SpuMallocSeparateTo3.
                    c.V0 = c.S0;
                }
            }
            L7:
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }
        
        /// <summary>
        /// Marks as free the entry whose word 0 equals A0 by setting bit 31, then calls _spu_gcSPU.
        /// The scan stops at a match, at the end entry, or after the number of entries given by the
        /// word at 13660.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuFree(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // SpuFree
            c.SP = c.SP - 32;
            c.V1 = 2147680256;
            c.V1 = mem.ReadU32(c.V1 + 13660);
            c.A2 = 0;
            // When that count is zero or negative, no entry is read, but _spu_gcSPU still runs.
            if ((int) c.V1 <= 0) {
                /* Delay Slot */
                mem.WriteU32(c.SP + 24, c.RA);
            }
            else {
                mem.WriteU32(c.SP + 24, c.RA);
                c.T1 = 1073741824;
                c.V0 = 2147483648;
                // T0 is precomputed as A0 with bit 31 set, ready to store on a match.
                c.T0 = c.A0 | c.V0;
                c.A3 = c.V1;
                c.A1 = 2147680256;
                c.A1 = mem.ReadU32(c.A1 + 13668);
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU32(c.A1 + 0);
                    c.V0 = c.V1 & c.T1;
                    if (c.V0 != 0) {
                        goto L0;
                    }
                    // The comparison is exact. An entry already freed carries bit 31 and no longer
                    // matches, so freeing the same address again changes nothing.
                    if (c.V1 != c.A0) {
                        /* Delay Slot */
                        c.A2 = c.A2 + 1;
                    }
                    else {
                        c.A2 = c.A2 + 1;
                        mem.WriteU32(c.A1 + 0, c.T0);
                        goto L0;
                    }
                    // A2 counts the entries checked, and the scan stops once it reaches the count
                    // from 13660.
                    c.V0 = (uint) ((int) c.A2 < (int) c.A3 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A1 = c.A1 + 8;
                }
                c.A1 = c.A1 + 8;
            }
            L0:
            c.RA = 2147651680;
            _spu_gcSPU(c, m);
            c.RA = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 32;
            return;
        }
        
        /// <summary>
        /// Passes the mode in A0 and the bit set in A1 straight to SpuSetAnyVoice with halfword
        /// indices 202 and 203, and returns its V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuSetNoiseVoice(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // SpuSetNoiseVoice
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.A2 = 202;
            c.A3 = 203;
            c.RA = 2147651716;
            SoTN_main.SpuSetAnyVoice(c, m);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }
        
        /// <summary>
        /// A2 and A3 are halfword indices into the register block whose pointer is at 13572,
        /// doubled into byte offsets (202 becomes 404). T0 is the current 24-bit mask: the low
        /// halfword ORed with the high halfword's low 8 bits shifted up 16.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuSetAnyVoice(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // SpuSetAnyVoice
            c.A3 = c.A3 << 1;
            c.V1 = 2147680256;
            c.V1 = mem.ReadU32(c.V1 + 13572);
            c.A2 = c.A2 << 1;
            c.A3 = c.A3 + c.V1;
            c.A2 = c.A2 + c.V1;
            c.V0 = mem.ReadU16(c.A3 + 0);
            c.V1 = mem.ReadU16(c.A2 + 0);
            c.V0 = c.V0 & 255;
            c.V0 = c.V0 << 16;
            // Mode 0 clears the bits in A1, mode 1 sets them, and any other mode writes nothing
            // and returns the mask as read.
            if (c.A0 == 0) {
                /* Delay Slot */
                c.T0 = c.V1 | c.V0;
            }
            else {
                c.T0 = c.V1 | c.V0;
                c.V0 = 1;
                if (c.A0 != c.V0) {
                    c.V1 = 16711680;
                    goto L1;
                }
                else {
                    c.V1 = 16711680;
                    c.V1 = c.V1 | 65535;
                    // Setting ORs A1's low 24 bits into T0, A1 into the low halfword (the ushort
                    // write keeps 16 bits), and bits 16–23 into the high halfword. Example: A1 =
                    // 65539 ORs 3 into the low halfword and 1 into the high one.
                    c.V1 = c.A1 & c.V1;
                    c.V0 = mem.ReadU16(c.A2 + 0);
                    c.T0 = c.T0 | c.V1;
                    c.V0 = c.V0 | c.A1;
                    mem.WriteU16(c.A2 + 0, (ushort)c.V0);
                    c.V0 = c.A1 >> 16;
                    c.V1 = mem.ReadU16(c.A3 + 0);
                    c.V0 = c.V0 & 255;
                    c.V1 = c.V1 | c.V0;
                    goto L0;
                }
            }
            // Clearing removes the same bits from T0 and from both halfwords.
            c.V0 = 16711680;
            c.V0 = c.V0 | 65535;
            c.V0 = c.A1 & c.V0;
            c.V0 = ~(0 | c.V0);
            c.T0 = c.T0 & c.V0;
            c.V0 = mem.ReadU16(c.A2 + 0);
            c.V1 = ~(0 | c.A1);
            c.V0 = c.V0 & c.V1;
            mem.WriteU16(c.A2 + 0, (ushort)c.V0);
            c.V0 = c.A1 >> 16;
            c.V0 = c.V0 & 255;
            c.V1 = mem.ReadU16(c.A3 + 0);
            c.V0 = ~(0 | c.V0);
            c.V1 = c.V1 & c.V0;
            L0:
            mem.WriteU16(c.A3 + 0, (ushort)c.V1);
            L1:
            c.V0 = 16711680;
            c.V0 = c.V0 | 65535;
            c.V0 = c.T0 & c.V0;
            return;
        }
        
        /// <summary>
        /// Mode 0 turns the flag off, mode 1 turns it on, and other values change nothing. V0
        /// returns the word at 12448 in every case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuSetReverb(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // SpuSetReverb
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            if (c.S0 == 0) {
                /* Delay Slot */
                mem.WriteU32(c.SP + 20, c.RA);
            }
            else {
                mem.WriteU32(c.SP + 20, c.RA);
                c.V0 = 1;
                if (c.S0 != c.V0) {
                    goto L2;
                }
                else {
                    goto L0;
                }
            }
            // Turning off stores 0 at 12448 and clears bit 128 of the halfword at 426 in the
            // register block, since 65407 is 65535 minus 128.
            c.V0 = 2147680256;
            c.V0 = mem.ReadU32(c.V0 + 13572);
            c.V1 = mem.ReadU16(c.V0 + 426);
            c.At = 2147680256;
            mem.WriteU32(c.At + 12448, 0);
            c.V1 = c.V1 & 65407;
            goto L1;
            L0:
            c.V0 = 2147680256;
            c.V0 = mem.ReadU32(c.V0 + 12452);
            // When the word at 12452 is not 1, the area starting at the word in 12456 is checked.
            // If any in-use entry reaches it, the flag is turned off instead of on.
            if (c.V0 != c.S0) {
                c.A0 = 2147680256;
                c.A0 = mem.ReadU32(c.A0 + 12456);
                c.RA = 2147652020;
                _SpuIsInAllocateArea_(c, m);
                if (c.V0 != 0) {
                    c.V0 = 2147680256;
                    c.V0 = mem.ReadU32(c.V0 + 13572);
                    c.V1 = mem.ReadU16(c.V0 + 426);
                    c.At = 2147680256;
                    mem.WriteU32(c.At + 12448, 0);
                    c.V1 = c.V1 & 65407;
                    goto L1;
                }
            }
            c.V0 = 2147680256;
            c.V0 = mem.ReadU32(c.V0 + 13572);
            c.V1 = mem.ReadU16(c.V0 + 426);
            c.At = 2147680256;
            // Turning on stores 1 at 12448 and sets bit 128 in the same halfword.
            mem.WriteU32(c.At + 12448, c.S0);
            c.V1 = c.V1 | 128;
            L1:
            mem.WriteU16(c.V0 + 426, (ushort)c.V1);
            L2:
            c.V0 = 2147680256;
            c.V0 = mem.ReadU32(c.V0 + 12448);
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }
        
        /// <summary>
        /// Returns 1 in V0 when an in-use entry starts at or above A0, or contains it (start ≤ A0
        /// &lt; start + length), and 0 on reaching the end entry. Free entries are skipped, and
        /// only the end entry bounds the walk. Example: an entry at 4112 with length 1024 gives 1
        /// for A0 = 5000 but moves on for 6000.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SpuIsInAllocateArea(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // _SpuIsInAllocateArea
            c.T0 = 2147483648;
            c.A3 = 1073741824;
            c.A2 = 268369920;
            c.A2 = c.A2 | 65535;
            c.A1 = 2147680256;
            c.A1 = mem.ReadU32(c.A1 + 13668);
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = mem.ReadU32(c.A1 + 0);
                c.V0 = c.V1 & c.T0;
                if (c.V0 != 0) {
                    /* Delay Slot */
                    c.V0 = c.V1 & c.A3;
                }
                else {
                    c.V0 = c.V1 & c.A3;
                    if (c.V0 != 0) {
                        /* Delay Slot */
                        c.V1 = c.V1 & c.A2;
                        break;
                    }
                    else {
                        c.V1 = c.V1 & c.A2;
                        // Both address comparisons are unsigned.
                        c.V0 = (uint) (c.V1 < c.A0 ? 1 : 0);
                        if (c.V0 == 0) {
                            /* Delay Slot */
                            c.V0 = 1;
                            return;
                        }
                        else {
                            c.V0 = 1;
                            c.V0 = mem.ReadU32(c.A1 + 4);
                            c.V0 = c.V1 + c.V0;
                            c.V0 = (uint) (c.A0 < c.V0 ? 1 : 0);
                            if (c.V0 != 0) {
                                /* Delay Slot */
                                c.V0 = 1;
                                return;
                            }
                            else {
                                /* Delay Slot */
                                c.V0 = 1;
                            }
                        }
                    }
                }
                c.A1 = c.A1 + 8;
            }
            c.V0 = 0;
        }
        
        /// <summary>
        /// Same test as _SpuIsInAllocateArea, except A0 is first shifted left by the word at 13608,
        /// so the caller passes the address in those units. Example: with shift 3, an A0 of 1024 is
        /// tested as 8192.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SpuIsInAllocateArea_(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // _SpuIsInAllocateArea_
            c.T0 = 2147483648;
            c.A3 = 1073741824;
            c.A2 = 268369920;
            c.A2 = c.A2 | 65535;
            c.V0 = 2147680256;
            c.V0 = mem.ReadU32(c.V0 + 13608);
            c.A1 = 2147680256;
            c.A1 = mem.ReadU32(c.A1 + 13668);
            c.A0 = c.A0 << (int)(c.V0 & 31);
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = mem.ReadU32(c.A1 + 0);
                c.V0 = c.V1 & c.T0;
                if (c.V0 != 0) {
                    /* Delay Slot */
                    c.V0 = c.V1 & c.A3;
                }
                else {
                    c.V0 = c.V1 & c.A3;
                    if (c.V0 != 0) {
                        /* Delay Slot */
                        c.V1 = c.V1 & c.A2;
                        break;
                    }
                    else {
                        c.V1 = c.V1 & c.A2;
                        c.V0 = (uint) (c.V1 < c.A0 ? 1 : 0);
                        if (c.V0 == 0) {
                            /* Delay Slot */
                            c.V0 = 1;
                            return;
                        }
                        else {
                            c.V0 = 1;
                            c.V0 = mem.ReadU32(c.A1 + 4);
                            c.V0 = c.V1 + c.V0;
                            c.V0 = (uint) (c.A0 < c.V0 ? 1 : 0);
                            if (c.V0 != 0) {
                                /* Delay Slot */
                                c.V0 = 1;
                                return;
                            }
                            else {
                                /* Delay Slot */
                                c.V0 = 1;
                            }
                        }
                    }
                }
                c.A1 = c.A1 + 8;
            }
            c.V0 = 0;
        }
    }
}
