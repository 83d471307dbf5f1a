/*
 * Drives a block of 16-bit slots and several 32-bit words, all reached through pointers kept at
 * fixed offsets from the base 2147680256: the slot block is at the pointer in +13572, a control
 * word is at the pointer in +13592, and three target words are at the pointers in +13576, +13580
 * and +13584. _spu_t does the core work. Mode 2 stores a value at +13568 and in slot +422. Modes 0
 * and 1 wait for that slot to match the stored value and then set bits of slot +426. Mode 3
 * programs the control and target words. _spu_read and _spu_write call those modes in that order,
 * and the flag word at +13648, set by mode 0 and _spu_r_ and cleared by mode 1, decides which bit
 * patterns mode 3 and func_80028004 write. A shift count at +13608 converts values between caller
 * units and slot units in the set and get helpers and in SpuInitMalloc, and SpuQuit's teardown is
 * guarded by the word at +13560.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_main
    {
        /// <summary>
        /// Takes A0 as a word to store, A1 as a 16-bit slot value and A2 as a count for the upper
        /// half of a word. It writes A1 to slot +422 and runs four polling loops of 240 passes
        /// each, setting bits 4 and 5 of slot +426 between the second and third. It then programs
        /// the control word and the three target words the way mode 3 of _spu_t does when the flag
        /// is 1, and sets that flag to 1.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _spu_r_(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.V0 = 2147680256u;
            c.V0 = psmem.ReadU32(c.V0 + 13572u);
            // Reserves two stack words: SP holds the loop counter and SP+4 a running product, and
            // both are re-read from memory on every pass.
            c.SP = c.SP - 8u;
            psmem.WriteU16(c.V0 + 422u, (ushort)c.A1);
            c.V0 = 13u;
            // Each loop starts the product at 13 and the counter at 0, then triples the product
            // 240 times. The product wraps in 32 bits and is not read after the loop, so only the
            // pass count, each pass with an interrupt poll, has an effect.
            psmem.WriteU32(c.SP + 4u, c.V0);
            psmem.WriteU32(c.SP, 0u);
            c.V0 = psmem.ReadU32(c.SP);
            c.V0 = ((int)c.V0 < (int)240u) ? 1u : 0u;
            c.A3 = c.A0;
            while (c.V0 != 0) {
                Interrupts.Poll(c, m);
                c.V1 = psmem.ReadU32(c.SP + 4u);
                // V1*2 + V1 triples the product, so 13 becomes 39 and then 117.
                c.V0 = (uint)((int)c.V1 << 1);
                c.V0 = c.V0 + c.V1;
                psmem.WriteU32(c.SP + 4u, c.V0);
                c.V0 = psmem.ReadU32(c.SP);
                c.V0 = c.V0 + 1u;
                psmem.WriteU32(c.SP, c.V0);
                c.V0 = psmem.ReadU32(c.SP);
                c.V0 = psmem.ReadU32(c.SP);
                c.V0 = ((int)c.V0 < (int)240u) ? 1u : 0u;
            }

            c.V0 = 13u;
            psmem.WriteU32(c.SP + 4u, c.V0);
            psmem.WriteU32(c.SP, 0u);
            while (true) {
                c.V0 = psmem.ReadU32(c.SP);
                c.V0 = ((int)c.V0 < (int)240u) ? 1u : 0u;
                if (c.V0 == 0) break;
                Interrupts.Poll(c, m);
                c.V1 = psmem.ReadU32(c.SP + 4u);
                c.V0 = (uint)((int)c.V1 << 1);
                c.V0 = c.V0 + c.V1;
                psmem.WriteU32(c.SP + 4u, c.V0);
                c.V0 = psmem.ReadU32(c.SP);
                c.V0 = c.V0 + 1u;
                psmem.WriteU32(c.SP, c.V0);
                c.V0 = psmem.ReadU32(c.SP);
            }
            c.V1 = 2147680256u;
            c.V1 = psmem.ReadU32(c.V1 + 13572u);
            // ORing 48 sets bits 4 and 5 of slot +426 and keeps every other bit.
            c.V0 = psmem.ReadU16(c.V1 + 426u);
            c.V0 = c.V0 | 48u;
            psmem.WriteU16(c.V1 + 426u, (ushort)c.V0);

            c.V0 = 13u;
            psmem.WriteU32(c.SP + 4u, c.V0);
            psmem.WriteU32(c.SP, 0u);
            while (true) {
                c.V0 = psmem.ReadU32(c.SP);
                c.V0 = ((int)c.V0 < (int)240u) ? 1u : 0u;
                if (c.V0 == 0) break;
                c.V0 = 13u;
                Interrupts.Poll(c, m);
                c.V1 = psmem.ReadU32(c.SP + 4u);
                c.V0 = (uint)((int)c.V1 << 1);
                c.V0 = c.V0 + c.V1;
                psmem.WriteU32(c.SP + 4u, c.V0);
                c.V0 = psmem.ReadU32(c.SP);
                c.V0 = c.V0 + 1u;
                psmem.WriteU32(c.SP, c.V0);
                c.V0 = psmem.ReadU32(c.SP);
            }
            c.V0 = 13u;
            psmem.WriteU32(c.SP + 4u, c.V0);
            psmem.WriteU32(c.SP, 0u);
            while (true) {
                c.V0 = psmem.ReadU32(c.SP);
                c.V0 = ((int)c.V0 < (int)240u) ? 1u : 0u;
                if (c.V0 == 0) break;
                c.V1 = 4043243520u;
                Interrupts.Poll(c, m);
                c.V1 = psmem.ReadU32(c.SP + 4u);
                c.V0 = (uint)((int)c.V1 << 1);
                c.V0 = c.V0 + c.V1;
                psmem.WriteU32(c.SP + 4u, c.V0);
                c.V0 = psmem.ReadU32(c.SP);
                c.V0 = c.V0 + 1u;
                psmem.WriteU32(c.SP, c.V0);
                c.V0 = psmem.ReadU32(c.SP);
            }
            // 4043243520|65535 keeps every bit of the control word except bits 24–27, and
            // 570425344 then sets bits 25 and 29, the same pattern mode 3 uses when the flag is 1.
            c.V1 = 4043243520u;
            c.A0 = 2147680256u;
            c.A0 = psmem.ReadU32(c.A0 + 13592u);
            c.V1 = c.V1 | 65535u;
            c.V0 = psmem.ReadU32(c.A0);
            c.A1 = 16777216u;
            c.V0 = c.V0 & c.V1;
            c.V1 = 570425344u;
            c.V0 = c.V0 | c.V1;
            psmem.WriteU32(c.A0, c.V0);
            c.V0 = 2147680256u;
            c.V0 = psmem.ReadU32(c.V0 + 13576u);
            c.A1 = c.A1 | 512u;
            // A3 holds the caller's A0, copied at the top because A0 is reused here for the
            // control-word pointer.
            psmem.WriteU32(c.V0, c.A3);
            // This target word has A2 in its upper 16 bits and 16 in its low bits, so A2 = 4 gives
            // 262160.
            c.V0 = (uint)((int)c.A2 << 16);
            c.V1 = 2147680256u;
            c.V1 = psmem.ReadU32(c.V1 + 13580u);
            c.V0 = c.V0 | 16u;
            psmem.WriteU32(c.V1, c.V0);
            c.V1 = 2147680256u;
            c.V1 = psmem.ReadU32(c.V1 + 13584u);
            c.V0 = 1u;
            // Flag 1 is the value mode 0 of _spu_t records, so a later mode 3 call chooses the
            // 570425344 and 16777728 patterns.
            c.At = 2147680256u;
            psmem.WriteU32(c.At + 13648u, c.V0);
            // 16777728 is 16777216|512, written last as in mode 3. V0 is left at 1.
            psmem.WriteU32(c.V1, c.A1);
            c.SP = c.SP + 8u;
        }

        /// <summary>
        /// A0 selects the mode, A1 and A2 carry data, and V0 returns 0, or 4294967294 (-2) when a
        /// wait times out. Mode 2 stores a scaled A1. Modes 1 and 0 wait for slot +422 to match the
        /// stored value, then leave bit 5 alone or bits 4 and 5 set in slot +426 and record 0 or 1
        /// as the flag. Mode 3 waits for those bits and programs the control and target words. A0
        /// values above 3 or below 0 return 0 at once.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _spu_t(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            // save args onto the spill slot
            psmem.WriteU32(c.SP + 8u, c.A2);
            // A2 now points at the saved A1, with the saved A2 one word above it. Mode 3 reads
            // both through this pointer after the registers have been reused.
            c.A2 = c.SP + 4u;
            psmem.WriteU32(c.SP + 12u, c.A3);
            // A3 = 1 is both the value tested for mode 1 and the flag value that mode 0 stores.
            c.A3 = 1u;
            psmem.WriteU32(c.SP, c.A0);
            psmem.WriteU32(c.SP + 4u, c.A1);
            psmem.WriteU32(c.SP, c.A0);
            if (c.A0 == c.A3) {
                c.A1 = 2147680256u;
                c.A1 = psmem.ReadU32(c.A1 + 13572u);
                c.A0 = 2147680256u;
                // The wait target is the 16-bit value that mode 2 last stored at +13568.
                c.A0 = psmem.ReadU16(c.A0 + 13568u);
                c.V0 = psmem.ReadU16(c.A1 + 422u);
                c.At = 2147680256u;
                // Mode 1 records 0 in the flag, so a later mode 3 waits for pattern 32 and writes
                // 536870912 and 16777729.
                psmem.WriteU32(c.At + 13648u, 0u);
                c.V0 = c.V0 & 65535u;
                c.V1 = 0u;
                // Polls slot +422 until it equals the target. V1 counts tries from 1, and when it
                // reaches 3841 the method returns -2, so there are at most 3840 re-reads after the
                // first check.
                if (c.V0 != c.A0) {
                    c.V1 = c.V1 + 1u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = ((int)c.V1 < (int)3841u) ? 1u : 0u;
                        // On timeout this turns the false comparison into 4294967294, which the
                        // return leaves in V0.
                        c.V0 = (c.V0 == 0) ? 4294967294u : c.V0;
                        if (c.V0 == 4294967294u) {
                            return;
                        }
                        c.V0 = 4294967294u;
                        c.V0 = psmem.ReadU16(c.A1 + 422u);
                        if (c.V0 == c.A0) break;
                        c.V1 = c.V1 + 1u;
                    }
                    c.V1 = c.V1 + 1u;
                }
                c.V1 = 2147680256u;
                c.V1 = psmem.ReadU32(c.V1 + 13572u);
                c.A0 = psmem.ReadU16(c.V1 + 426u);
                // 65487 clears bits 4 and 5 and 32 then sets bit 5 alone, the state mode 3 waits
                // for when the flag is 0.
                c.V0 = c.A0 & 65487u;
                c.A0 = c.V0 | 32u;
                psmem.WriteU16(c.V1 + 426u, (ushort)c.A0);
                c.V0 = 0u;
                return;
            }

            // Mode 1 has already returned, so A0 below 2 here means zero or negative, and any
            // nonzero value returns 0 with no effect.
            c.V0 = ((int)c.A0 < (int)2u) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 0u;
                if (c.A0 != 0) {
                    return;
                }
                c.A1 = 2147680256u;
                c.A1 = psmem.ReadU32(c.A1 + 13572u);
                c.A0 = 2147680256u;
                c.A0 = psmem.ReadU16(c.A0 + 13568u);
                c.V0 = psmem.ReadU16(c.A1 + 422u);
                c.At = 2147680256u;
                // Mode 0 stores A3 = 1 as the flag. Its wait loop matches mode 1's, with the same
                // 3841 limit and -2 result.
                psmem.WriteU32(c.At + 13648u, c.A3);
                c.V0 = c.V0 & 65535u;
                c.V1 = 0u;
                if (c.V0 != c.A0) {
                    c.V1 = c.V1 + 1u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = ((int)c.V1 < (int)3841u) ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.V0 = 4294967294u;
                            return;
                        }
                        c.V0 = 4294967294u;
                        c.V0 = psmem.ReadU16(c.A1 + 422u);
                        if (c.V0 == c.A0) break;
                        c.V1 = c.V1 + 1u;
                    }
                    c.V1 = c.V1 + 1u;
                }
                c.V0 = 2147680256u;
                c.V0 = psmem.ReadU32(c.V0 + 13572u);
                c.A0 = psmem.ReadU16(c.V0 + 426u);
                // ORing 48 sets bits 4 and 5, the state mode 3 expects when the flag is 1.
                c.A0 = c.A0 | 48u;
                psmem.WriteU16(c.V0 + 426u, (ushort)c.A0);
                c.V0 = 0u;
                return;
            }

            c.V0 = 2u;
            // Mode 2 shifts A1 right by the count at +13608 (logical shift, low 5 bits of the
            // count used) and keeps the low 16 bits, so with count 3, 4096 becomes 512.
            if (c.A0 == c.V0) {
                c.V0 = 3u;
                c.A0 = psmem.ReadU32(c.SP + 4u);
                c.V0 = 2147680256u;
                c.V0 = psmem.ReadU32(c.V0 + 13608u);
                c.V1 = 2147680256u;
                c.V1 = psmem.ReadU32(c.V1 + 13572u);
                c.V0 = c.A0 >> ((int)(c.V0 & 31));
                c.At = 2147680256u;
                // The same value goes to +13568, which modes 0 and 1 compare against, and to slot
                // +422.
                psmem.WriteU16(c.At + 13568u, (ushort)c.V0);
                psmem.WriteU16(c.V1 + 422u, (ushort)c.V0);
                c.V0 = 0u;
                return;
            }

            c.V0 = 3u;
            // Modes above 3 return 0 without touching memory.
            if (c.A0 != c.V0) {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            c.V0 = 2147680256u;
            c.V0 = psmem.ReadU32(c.V0 + 13648u);
            // The target comes from the flag left by the last mode 0 or 1: 48 if it is 1,
            // otherwise 32. Only bits 4 and 5 of slot +426 are compared.
            c.A0 = 32u;
            if (c.V0 == c.A3) {
                c.A0 = 48u;
            }
            c.A1 = 2147680256u;
            c.A1 = psmem.ReadU32(c.A1 + 13572u);
            c.V1 = 0u;
            c.V0 = psmem.ReadU16(c.A1 + 426u);
            c.A0 = c.A0 & 65535u;
            c.V0 = c.V0 & 48u;
            c.V1 = c.V1 + 1u;
            // This is the same bounded wait as in modes 0 and 1: it returns -2 after 3840 re-reads
            // if the bits never match.
            if (c.V0 != c.A0) {
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ((int)c.V1 < (int)3841u) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = 4294967294u;
                        return;
                    }
                    c.V0 = 4294967294u;
                    c.V0 = psmem.ReadU16(c.A1 + 426u);
                    c.V0 = c.V0 & 48u;
                    if (c.V0 == c.A0) break;
                    c.V1 = c.V1 + 1u;
                }
                c.V1 = c.V1 + 1u;
            }
            c.V1 = 2147680256u;
            c.V1 = psmem.ReadU32(c.V1 + 13648u);
            c.V0 = 1u;
            // Both branches keep the control word except bits 24–27. Flag 1 adds 570425344 (bits
            // 25 and 29), and any other value adds 536870912 (bit 29 only).
            if (c.V1 != c.V0) {
                c.V1 = 4043243520u;
                c.A0 = 2147680256u;
                c.A0 = psmem.ReadU32(c.A0 + 13592u);
                c.V0 = psmem.ReadU32(c.A0);
                c.V1 = c.V1 | 65535u;
                c.V0 = c.V0 & c.V1;
                c.V1 = 536870912u;
            } else {
                c.V1 = 4043243520u;
                c.A0 = 2147680256u;
                c.A0 = psmem.ReadU32(c.A0 + 13592u);
                c.V0 = psmem.ReadU32(c.A0);
                c.V1 = c.V1 | 65535u;
                c.V0 = c.V0 & c.V1;
                c.V1 = 570425344u;
            }
            c.V0 = c.V0 | c.V1;
            psmem.WriteU32(c.A0, c.V0);
            // Stepping A2 makes the first read return the saved A1 and the next return the saved
            // A2.
            c.A2 = c.A2 + 4u;
            c.A0 = psmem.ReadU32(c.A2 - 4u);
            c.A1 = 2147680256u;
            c.A1 = psmem.ReadU32(c.A1 + 13576u);
            c.At = 2147680256u;
            // The saved A1 is kept at +13652 and then written through the pointer at +13576.
            psmem.WriteU32(c.At + 13652u, c.A0);
            c.A0 = psmem.ReadU32(c.A2);
            c.A2 = 16777216u;
            // Rounds the length up to 64-unit blocks: 100 gives 1 + 1 = 2, 128 gives 2 + 0 = 2,
            // and 0 gives 0.
            c.V1 = c.A0 >> 6;
            c.V0 = c.A0 & 63u;
            c.V0 = (0u < c.V0) ? 1u : 0u;
            c.A0 = 2147680256u;
            c.A0 = psmem.ReadU32(c.A0 + 13652u);
            c.V1 = c.V1 + c.V0;
            c.At = 2147680256u;
            psmem.WriteU32(c.At + 13656u, c.V1);
            psmem.WriteU32(c.A1, c.A0);
            c.V0 = 2147680256u;
            c.V0 = psmem.ReadU32(c.V0 + 13656u);
            c.V1 = 2147680256u;
            c.V1 = psmem.ReadU32(c.V1 + 13580u);
            // The block count goes in the upper 16 bits with 16 in the low bits, so 2 blocks give
            // 131088.
            c.V0 = (uint)((int)c.V0 << 16);
            c.V0 = c.V0 | 16u;
            psmem.WriteU32(c.V1, c.V0);
            c.V1 = 2147680256u;
            c.V1 = psmem.ReadU32(c.V1 + 13648u);
            c.V0 = 1u;
            // The last word, written after the others, is 16777729 for any flag value other than 1
            // and 16777728 for flag 1.
            if (c.V1 != c.V0) {
                c.A2 = c.A2 | 513u;
            } else {
                c.A2 = c.A2 | 513u;
                c.A2 = 16777216u;
                c.A2 = c.A2 | 512u;
            }
            c.V0 = 2147680256u;
            c.V0 = psmem.ReadU32(c.V0 + 13584u);
            psmem.WriteU32(c.V0, c.A2);
            c.V0 = 0u;
        }

        /// <summary>
        /// Runs the tail of mode 3 of _spu_t without its wait. V1 must already hold the value
        /// compared with 1 (mode 3 loads it from +13648), and A2 must point at two words: one to
        /// store, and a length rounded up to 64-unit blocks. The final word's choice rereads the
        /// flag at +13648 itself. V0 ends at 0.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_80028004(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                c.V1 = 4043243520u;
                c.A0 = 2147680256u;
                c.A0 = psmem.ReadU32(c.A0 + 13592u);
                c.V0 = psmem.ReadU32(c.A0);
                c.V1 = c.V1 | 65535u;
                c.V0 = c.V0 & c.V1;
                c.V1 = 536870912u;
            } else {
                c.V1 = 4043243520u;
                c.A0 = 2147680256u;
                c.A0 = psmem.ReadU32(c.A0 + 13592u);
                c.V0 = psmem.ReadU32(c.A0);
                c.V1 = c.V1 | 65535u;
                c.V0 = c.V0 & c.V1;
                c.V1 = 570425344u;
            }
            c.V0 = c.V0 | c.V1;
            psmem.WriteU32(c.A0, c.V0);
            c.A2 = c.A2 + 4u;
            c.A0 = psmem.ReadU32(c.A2 - 4u);
            c.A1 = 2147680256u;
            c.A1 = psmem.ReadU32(c.A1 + 13576u);
            c.At = 2147680256u;
            psmem.WriteU32(c.At + 13652u, c.A0);
            c.A0 = psmem.ReadU32(c.A2);
            c.A2 = 16777216u;
            // The rounding matches _spu_t: a length of 65 gives 1 + 1 = 2 blocks.
            c.V1 = c.A0 >> 6;
            c.V0 = c.A0 & 63u;
            c.V0 = (0u < c.V0) ? 1u : 0u;
            c.A0 = 2147680256u;
            c.A0 = psmem.ReadU32(c.A0 + 13652u);
            c.V1 = c.V1 + c.V0;
            c.At = 2147680256u;
            psmem.WriteU32(c.At + 13656u, c.V1);
            psmem.WriteU32(c.A1, c.A0);
            c.V0 = 2147680256u;
            c.V0 = psmem.ReadU32(c.V0 + 13656u);
            c.V1 = 2147680256u;
            c.V1 = psmem.ReadU32(c.V1 + 13580u);
            c.V0 = (uint)((int)c.V0 << 16);
            c.V0 = c.V0 | 16u;
            psmem.WriteU32(c.V1, c.V0);
            c.V1 = 2147680256u;
            c.V1 = psmem.ReadU32(c.V1 + 13648u);
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                c.A2 = c.A2 | 513u;
            } else {
                c.A2 = c.A2 | 513u;
                c.A2 = 16777216u;
                c.A2 = c.A2 | 512u;
            }
            c.V0 = 2147680256u;
            c.V0 = psmem.ReadU32(c.V0 + 13584u);
            psmem.WriteU32(c.V0, c.A2);
            c.V0 = 0u;
        }

        /// <summary>
        /// Takes A0 as the word to store and A1 as the length. A nonzero word at +13596 sends both
        /// to _spu_writeByIO. Otherwise it runs _spu_t mode 2, then mode 1, then mode 3 with A0 and
        /// A1. V0 is set to the length after the calls, which replaces any -2 from _spu_t.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _spu_write(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.V0 = 2147680256u;
            c.V0 = psmem.ReadU32(c.V0 + 13596u);
            // S0 and S1 keep A1 and A0 across the calls. They and RA are saved at SP+16..SP+24 and
            // restored at the end, which leaves SP..SP+12 for _spu_t's spill.
            c.SP = c.SP - 32u;
            psmem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            psmem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A1;
            psmem.WriteU32(c.SP + 24u, c.RA);
            if (c.V0 != 0) {
                c.A0 = c.S1;
                c.A1 = c.S0;
                c.RA = 2147647832u;
                _spu_writeByIO(c, m);
                c.V0 = c.S0;
            } else {
                c.V0 = 2147680256u;
                c.V0 = psmem.ReadU16(c.V0 + 13568u);
                c.A1 = 2147680256u;
                c.A1 = psmem.ReadU32(c.A1 + 13608u);
                c.A0 = 2u;
                // Shifting the stored value left by the same count undoes mode 2's right shift, so
                // slot +422 is rewritten with the value that modes 0 and 1 wait for. With count 3,
                // 512 becomes 4096 and then 512 again.
                c.A1 = (uint)((int)c.V0 << ((int)(c.A1 & 31)));
                c.RA = 2147647788u;
                _spu_t(c, m);
                // Mode 1 must come after mode 2 so its wait sees the rewritten slot, and before
                // mode 3, which reads the flag value 0 it sets.
                c.A0 = 1u;
                c.RA = 2147647796u;
                _spu_t(c, m);
                c.A0 = 3u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2147647812u;
                _spu_t(c, m);
                c.V0 = c.S0;
            }
            c.RA = psmem.ReadU32(c.SP + 24u);
            c.S1 = psmem.ReadU32(c.SP + 20u);
            c.S0 = psmem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Follows the same path as _spu_write's non-IO branch but calls mode 0, so the flag
        /// becomes 1 and mode 3 uses 570425344 and 16777728. A0 is the word to store and A1 the
        /// length, and V0 returns the length.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _spu_read(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.SP = c.SP - 32u;
            psmem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            psmem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A1;
            c.V0 = 2147680256u;
            c.V0 = psmem.ReadU16(c.V0 + 13568u);
            c.A1 = 2147680256u;
            c.A1 = psmem.ReadU32(c.A1 + 13608u);
            c.A0 = 2u;
            psmem.WriteU32(c.SP + 24u, c.RA);
            c.A1 = (uint)((int)c.V0 << ((int)(c.A1 & 31)));
            c.RA = 2147647912u;
            _spu_t(c, m);
            c.A0 = 0u;
            c.RA = 2147647920u;
            _spu_t(c, m);
            c.A0 = 3u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2147647936u;
            _spu_t(c, m);
            c.V0 = c.S0;
            c.RA = psmem.ReadU32(c.SP + 24u);
            c.S1 = psmem.ReadU32(c.SP + 20u);
            c.S0 = psmem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Stores the low 16 bits of A1 in slot A0 at byte offset A0*2, so slot 3 is at +6. A
        /// nonzero A2 first shifts A1 right by the count at +13608, and A2 = 0 stores it unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _spu_FsetRXX(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            if (c.A2 != 0) {
                c.V0 = (uint)((int)c.A0 << 1);
            } else {
                c.V0 = (uint)((int)c.A0 << 1);
                c.V1 = 2147680256u;
                c.V1 = psmem.ReadU32(c.V1 + 13572u);
                c.V0 = c.V0 + c.V1;
                psmem.WriteU16(c.V0, (ushort)c.A1);
                return;
            }
            c.A0 = 2147680256u;
            c.A0 = psmem.ReadU32(c.A0 + 13572u);
            c.V1 = 2147680256u;
            c.V1 = psmem.ReadU32(c.V1 + 13608u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.A1 >> ((int)(c.V1 & 31));
            psmem.WriteU16(c.V0, (ushort)c.V1);
        }

        /// <summary>
        /// A0 chooses what happens to the adjusted A1: -2 (4294967294) returns it, -1 returns it
        /// shifted right by the count at +13608 and cut to 16 bits, and any other A0 writes that
        /// shifted value to slot A0 and returns the adjusted A1.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _spu_FsetRXXa(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.V0 = 2147680256u;
            c.V0 = psmem.ReadU32(c.V0 + 13604u);
            c.A2 = c.A0;
            // When the word at +13604 is nonzero and A1 leaves a remainder by the divisor at
            // +13612, A1 plus the divisor is masked with the complement of the word at +13616.
            // With divisor 8 and mask 7, 13 becomes 21 & ~7 = 16, while 24 stays 24.
            if (c.V0 != 0) {
                c.A0 = 2147680256u;
                c.A0 = psmem.ReadU32(c.A0 + 13612u);
                if (c.A0 != 0) {
                    c.LO = c.A1 / c.A0;
                    c.HI = c.A1 % c.A0;
                }
                // A zero divisor skips the division and calls Bios.Break.
                if (c.A0 == 0) {
                    Bios.Break(c, m);
                }
                c.V0 = c.HI;
                if (c.V0 != 0) {
                    c.V0 = 2147680256u;
                    c.V0 = psmem.ReadU32(c.V0 + 13616u);
                    c.A1 = c.A1 + c.A0;
                    c.V0 = ~(0u | c.V0);
                    c.A1 = c.A1 & c.V0;
                }
            }
            c.V0 = 2147680256u;
            c.V0 = psmem.ReadU32(c.V0 + 13608u);
            // A shift count of 3 turns 16 into 2, the value written to the slot or returned for A0
            // = -1.
            c.A3 = c.A1 >> ((int)(c.V0 & 31));
            c.V0 = 4294967294u;
            if (c.A2 == c.V0) {
                c.V0 = uint.MaxValue;
                c.V0 = c.A1;
                return;
            }
            c.V0 = uint.MaxValue;
            if (c.A2 == c.V0) {
                c.V0 = c.A1;
                c.V0 = c.A3 & 65535u;
                return;
            }
            c.V0 = c.A1;
            c.A0 = 2147680256u;
            c.A0 = psmem.ReadU32(c.A0 + 13572u);
            c.V1 = (uint)((int)c.A2 << 1);
            c.V1 = c.V1 + c.A0;
            psmem.WriteU16(c.V1, (ushort)c.A3);
        }

        /// <summary>
        /// Reads 16-bit slot A0 at byte offset A0*2 and returns it in V0. Unless A1 is -1
        /// (uint.MaxValue), the value is shifted left by the count at +13608, so with count 3 a
        /// slot value of 512 returns 4096.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _spu_FgetRXXa(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.V0 = 2147680256u;
            c.V0 = psmem.ReadU32(c.V0 + 13572u);
            c.A0 = (uint)((int)c.A0 << 1);
            c.A0 = c.A0 + c.V0;
            c.V0 = uint.MaxValue;
            c.A0 = psmem.ReadU16(c.A0);
            if (c.A1 != c.V0) {
                c.V0 = 2147680256u;
                c.V0 = psmem.ReadU32(c.V0 + 13608u);
                c.V0 = (uint)((int)c.A0 << ((int)(c.V0 & 31)));
                return;
            }
            c.V0 = c.A0;
        }

        /// <summary>
        /// Calls DMACallback with 4 as the first argument and the caller's A0 as the second. RA is
        /// saved around the call because the call overwrites it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _SpuDataCallback(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.SP = c.SP - 24u;
            psmem.WriteU32(c.SP + 16u, c.RA);
            c.A1 = c.A0;
            c.A0 = 4u;
            c.RA = 2147648280u;
            DMACallback(c, m);
            c.RA = psmem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Acts only when the word at +13560 equals 1. It then zeroes the words at +13624 and
        /// +13628 inside a critical section, passes 0 to _SpuDataCallback, and hands the word at
        /// +12528 to CloseEvent and then DisableEvent. Any other value makes the call return with
        /// no effect.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SpuQuit(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.V1 = 2147680256u;
            c.V1 = psmem.ReadU32(c.V1 + 13560u);
            c.V0 = 1u;
            psmem.WriteU32(c.SP + 16u, c.RA);
            if (c.V1 == c.V0) {
                c.At = 2147680256u;
                // The guard is cleared before the critical section is entered, so a second call
                // returns at once.
                psmem.WriteU32(c.At + 13560u, 0u);
                c.RA = 2147648336u;
                EnterCriticalSection(c, m);
                c.A0 = 0u;
                c.At = 2147680256u;
                psmem.WriteU32(c.At + 13624u, 0u);
                c.At = 2147680256u;
                psmem.WriteU32(c.At + 13628u, 0u);
                c.RA = 2147648364u;
                _SpuDataCallback(c, m);
                c.A0 = 2147680256u;
                c.A0 = psmem.ReadU32(c.A0 + 12528u);
                c.RA = 2147648380u;
                CloseEvent(c, m);
                c.A0 = 2147680256u;
                c.A0 = psmem.ReadU32(c.A0 + 12528u);
                c.RA = 2147648396u;
                DisableEvent(c, m);
                c.RA = 2147648404u;
                ExitCriticalSection(c, m);
            }
            c.RA = psmem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Loads T2 with 176 and T1 with 9 and passes control to Dispatcher.Call with T2. A0 is
        /// left as the caller set it, and SpuQuit fills it from +12528.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CloseEvent(CpuContext c, IMemory m) {
            c.T2 = 176u;
            c.T1 = 9u;
            Dispatcher.Call(c, m, c.T2);
            return;
        }

        /// <summary>
        /// Performs the same dispatch as CloseEvent, differing only in the 13 placed in T1.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DisableEvent(CpuContext c, IMemory m) {
            c.T2 = 176u;
            c.T1 = 13u;
            Dispatcher.Call(c, m, c.T2);
            return;
        }

        /// <summary>
        /// Returns 0 and writes nothing when A0 is zero or negative (signed). Otherwise it writes
        /// 1073745936 (1073741824|4112) to the word at A1 and 65536, shifted left by the count at
        /// +13608, minus 4112 to the word after it. It then keeps A1, a zero and A0 at +13668,
        /// +13664 and +13660 and returns A0 in V0.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SpuInitMalloc(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.V0 = c.A0;
            if ((int)c.V0 > 0) {
                c.V1 = 1073741824u;
            } else {
                c.V1 = 1073741824u;
                c.V0 = 0u;
                return;
            }
            c.A0 = 2147680256u;
            c.A0 = psmem.ReadU32(c.A0 + 13608u);
            c.V1 = c.V1 | 4112u;
            psmem.WriteU32(c.A1, c.V1);
            c.V1 = 65536u;
            c.At = 2147680256u;
            psmem.WriteU32(c.At + 13668u, c.A1);
            c.At = 2147680256u;
            psmem.WriteU32(c.At + 13664u, 0u);
            c.At = 2147680256u;
            psmem.WriteU32(c.At + 13660u, c.V0);
            // With shift count 3, 65536 << 3 is 524288, so the second word is 524288 - 4112 =
            // 520176.
            c.V1 = (uint)((int)c.V1 << ((int)(c.A0 & 31)));
            c.V1 = c.V1 - 4112u;
            psmem.WriteU32(c.A1 + 4u, c.V1);
        }
    }
}
