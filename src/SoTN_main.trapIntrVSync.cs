/*
 * Keeps two eight-word handler tables in emulated memory below 2147680256, one at offset -11436
 * and one at -11392, and runs their entries. setIntrVSync and setIntrDMA store entries.
 * trapIntrVSync bumps the counter word just past the first table, then calls every nonzero entry.
 * trapIntrDMA reads a 7-bit flag field from the register word reached through the pointer at
 * -11396 and calls the entry for each set bit. startIntrDMA empties the second table and zeroes
 * that register word, so any DMA handlers set before it runs are wiped. Arguments travel in
 * CpuContext registers (A0–A3 in, V0 out), and the remaining methods forward register-held
 * requests to LibGpu or Dispatcher.
 */
namespace Recompiled
{
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;
    using ZalriVel.Runtime.Sdk;

    public static partial class SoTN_main
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void trapIntrVSync(CpuContext c, IMemory m)
        {
            // The IMemory is cast to PSMemory for word access; any other implementation makes this
            // cast throw InvalidCastException.
            PSMemory p = (PSMemory)m;
            // The address is base-11404, the word directly after the table at base-11436
            // (11436-11404 = 32 bytes = 8 words); it is read, incremented and stored back before
            // the handlers run.
            c.V0 = 2147680256;
            c.V0 = (uint)((int)c.V0 - (int)11404);
            c.V0 = p.ReadU32((uint)((int)c.V0 + 0));
            // The 32-byte frame saves S0, S1 and RA, because the loop keeps its table pointer in
            // S0 and its count in S1 across handler calls.
            c.SP = c.SP - 32;
            p.WriteU32((uint)((int)c.SP + (int)20), c.S1);
            c.S1 = 0;
            p.WriteU32((uint)((int)c.SP + (int)16), c.S0);
            c.S0 = 2147680256;
            c.S0 = (uint)((int)c.S0 - (int)11436);
            p.WriteU32((uint)((int)c.SP + (int)24), c.RA);
            c.V0 = (uint)((uint)((int)c.V0 + 1) & 0xFFFFFFFF);
            c.At = 2147680256;
            p.WriteU32((uint)((int)c.At + (int)(-11404)), c.V0);
            c.V0 = 2147680256;
            c.V0 = (uint)((int)c.V0 - (int)11404);
            c.V0 = p.ReadU32((uint)((int)c.V0 + 0));
            // Walks all eight entries: S0 steps by 4 from base-11436 while S1 counts to 8, so the
            // last entry read is base-11408 no matter how many are zero.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU32((uint)((int)c.S0 + 0));
                c.S0 = (uint)((uint)((int)c.S0 + 4) & 0xFFFFFFFF);
                // Zero entries are skipped; nonzero ones are run as code addresses through
                // Dispatcher, with RA holding the return value the callee sees.
                if ((uint)c.V0 != 0)
                {
                    c.RA = (uint)(2147573012u);
                    Dispatcher.Call(c, m, c.V0); // JALR
                }
                c.S1 = (uint)((uint)((int)c.S1 + 1) & 0xFFFFFFFF);
                c.V0 = (uint)((int)c.S1 < (int)8 ? 1u : 0u);
            } while ((uint)c.V0 != 0);
            // Restores the caller's RA, S1 and S0 from the frame before releasing it.
            c.RA = p.ReadU32((uint)((int)c.SP + (int)24));
            c.S1 = p.ReadU32((uint)((int)c.SP + (int)20));
            c.S0 = p.ReadU32((uint)((int)c.SP + (int)16));
            c.SP = c.SP + 32;
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void setIntrVSync(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.V0 = 2147680256;
            c.V0 = (uint)((int)c.V0 - (int)11436);
            // A0 is an entry index scaled by 4 into the table at base-11436; index 2 gives
            // base-11428, and index 8 would land on the counter word at base-11404.
            c.A0 = (uint)((c.A0 << (int)2) & 0xFFFFFFFF);
            c.A0 = (uint)((uint)((int)c.A0 + (int)c.V0) & 0xFFFFFFFF);
            // V0 keeps the previous entry, so the caller gets the old handler either way; the
            // store happens only when A1 differs from it.
            c.V0 = p.ReadU32((uint)((int)c.A0 + 0));
            if ((uint)c.A1 != c.V0)
            {
                p.WriteU32((uint)((int)c.A0 + 0), c.A1);
            }
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void VSync_memclr(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // The 8-byte frame is reserved and released without being used.
            c.SP = c.SP - 8;
            // Zeroes A1 words starting at A0: V0 counts down from A1-1 and the loop ends when it
            // wraps to 4294967295, so A1=3 writes three words (V0 = 2, 1, 0), and A1=0 writes none
            // because of the check below.
            c.V0 = (uint)((int)c.A1 - (int)1);
            if ((uint)c.A1 != 0)
            {
                c.V1 = 4294967295;
                do
                {
                    Interrupts.Poll(c, m);
                    p.WriteU32((uint)((int)c.A0 + 0), 0u);
                    c.V0 = (uint)((int)c.V0 - (int)1);
                    c.A0 = (uint)((uint)((int)c.A0 + 4) & 0xFFFFFFFF);
                } while ((uint)c.V0 != c.V1);
            }
            c.SP = c.SP + 8;
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void startIntrDMA(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // The frame holds RA across the calls to DMA_memclr and InterruptCallback.
            c.SP = c.SP - 24;
            // Clears all eight words of the table at base-11392 through DMA_memclr, with A0 as the
            // table and A1=8 as the word count.
            c.A0 = 2147680256;
            c.A0 = (uint)((int)c.A0 - (int)11392);
            p.WriteU32((uint)((int)c.SP + (int)16), c.RA);
            c.A1 = 8;
            c.RA = (uint)(2147573164u);
            DMA_memclr(c, m); // JAL
            // A0=3 and A1=2147549184+24036 are set here as InterruptCallback's arguments; the
            // store in between touches neither register.
            c.A0 = 3;
            c.V0 = 2147680256;
            c.V0 = (uint)((int)c.V0 - (int)11396);
            // Loads the pointer kept at base-11396, the word just before the table, and zeroes the
            // word it points to; trapIntrDMA and setIntrDMA later read and rewrite that same word.
            c.V0 = p.ReadU32((uint)((int)c.V0 + 0));
            c.A1 = 2147549184;
            c.A1 = (uint)((int)c.A1 + (int)24036);
            p.WriteU32((uint)((int)c.V0 + 0), 0u);
            c.RA = (uint)(2147573196u);
            InterruptCallback(c, m); // JAL
            // V0 returns 2147549184+24424 to the caller once RA has been reloaded.
            c.V0 = 2147549184;
            c.V0 = (uint)((int)c.V0 + (int)24424);
            c.RA = p.ReadU32((uint)((int)c.SP + (int)16));
            c.SP = c.SP + 24;
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void trapIntrDMA(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.V0 = 2147680256;
            c.V0 = (uint)((int)c.V0 - (int)11396);
            c.V0 = p.ReadU32((uint)((int)c.V0 + 0));
            // The 48-byte frame saves RA and S0–S5, since the loops keep the mask, bit index,
            // entry pointer and constants in S registers while handlers run through Dispatcher.
            c.SP = c.SP - 48;
            p.WriteU32((uint)((int)c.SP + (int)40), c.RA);
            p.WriteU32((uint)((int)c.SP + (int)36), c.S5);
            p.WriteU32((uint)((int)c.SP + (int)32), c.S4);
            p.WriteU32((uint)((int)c.SP + (int)28), c.S3);
            p.WriteU32((uint)((int)c.SP + (int)24), c.S2);
            p.WriteU32((uint)((int)c.SP + (int)20), c.S1);
            p.WriteU32((uint)((int)c.SP + (int)16), c.S0);
            // Bits 24–30 of the register word become the pending mask S1. For a top byte of 133,
            // shifting right by 24 gives 133, and masking with 127 gives 5, so bits 0 and 2 are
            // pending and bit 31 is dropped.
            c.V0 = p.ReadU32((uint)((int)c.V0 + 0));
            c.V0 = (uint)((c.V0 >> (int)24) & 0xFFFFFFFF);
            c.S1 = c.V0 & 127u;
            if ((uint)c.S1 != 0)
            {
                // S4=1 is the shift base, S3 = 16711680|65535 = 16777215 is the low-24-bit mask,
                // and S5 points at the table at base-11392.
                c.S4 = 1;
                c.S3 = 16711680;
                c.S3 = c.S3 | 65535u;
                c.S5 = 2147680256;
                c.S5 = (uint)((int)c.S5 - (int)11392);
                // Repeats until a fresh read shows no pending bits, so flags raised while handlers
                // run are serviced in the same call.
                do
                {
                    Interrupts.Poll(c, m);
                    c.S0 = 0;
                    if ((uint)c.S1 != 0)
                    {
                        c.S2 = c.S5;
                        // Walks the bits from 0 upward: S2 steps one entry, S1 shifts right and S0
                        // counts, stopping once S1 is empty or S0 reaches 7. With mask 5 it
                        // handles 0, skips 1, handles 2 and stops.
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = (uint)((int)c.S0 < (int)7 ? 1u : 0u);
                            if ((uint)c.V0 == 0)
                            {
                                c.V0 = c.S1 & 1u;
                                break;
                            }
                            c.V0 = c.S1 & 1u;
                            if ((uint)c.V0 == 0)
                            {
                                c.V0 = (uint)((uint)((int)c.S0 + 24) & 0xFFFFFFFF);
                            }
                            else
                            {
                                // For a set bit, the register word is rewritten as word &
                                // (16777215 | 1<<(S0+24)). This keeps the low 24 bits and this bit
                                // at 24+S0, and writes zero to the rest of the top byte. For S0=2
                                // the mask is 16777215|67108864.
                                c.V0 = (uint)((uint)((int)c.S0 + 24) & 0xFFFFFFFF);
                                c.A0 = 2147680256;
                                c.A0 = (uint)((int)c.A0 - (int)11396);
                                c.A0 = p.ReadU32((uint)((int)c.A0 + 0));
                                c.V0 = (c.S4 << (int)(c.V0 & 31)) & 0xFFFFFFFF;
                                c.V1 = p.ReadU32((uint)((int)c.A0 + 0));
                                c.V0 = c.V0 | c.S3;
                                c.V0 = c.V0 & c.V1;
                                p.WriteU32((uint)((int)c.A0 + 0), c.V0);
                                // Calls the matching entry only if it is nonzero; a pending bit
                                // with an empty entry gets the register write alone.
                                c.V0 = p.ReadU32((uint)((int)c.S2 + 0));
                                if ((uint)c.V0 != 0)
                                {
                                    c.RA = (uint)(2147573388u);
                                    Dispatcher.Call(c, m, c.V0); // JALR
                                }
                            }
                            c.S2 = (uint)((uint)((int)c.S2 + 4) & 0xFFFFFFFF);
                            c.S1 = (uint)(c.S1 >> (int)1);
                            c.S0 = (uint)((uint)((int)c.S0 + 1) & 0xFFFFFFFF);
                            if ((uint)c.S1 == 0)
                            {
                                break;
                            }
                        }
                    }
                    // Reloads the pointer and register word, because the handlers may have changed
                    // it.
                    c.V0 = 2147680256;
                    c.V0 = (uint)((int)c.V0 - (int)11396);
                    c.V0 = p.ReadU32((uint)((int)c.V0 + 0));
                    c.V0 = p.ReadU32((uint)((int)c.V0 + 0));
                    c.V0 = (uint)((c.V0 >> (int)24) & 0xFFFFFFFF);
                    c.S1 = (c.V0 & 127u);
                } while ((uint)c.S1 != 0);
            }
            // Diagnostics print when the top byte is exactly 128: V0 then stays 2147483648, which
            // is nonzero. For any other top byte, V0 becomes the word's bit 15 (32768), and output
            // happens only if that bit is set.
            c.A1 = 2147680256;
            c.A1 = (uint)((int)c.A1 - (int)11396);
            c.A1 = p.ReadU32((uint)((int)c.A1 + 0));
            c.V0 = p.ReadU32((uint)((int)c.A1 + 0));
            c.V1 = 4278190080;
            c.V0 = c.V0 & c.V1;
            c.V1 = 2147483648;
            if ((uint)c.V0 != c.V1)
            {
                c.V0 = p.ReadU32((uint)((int)c.A1 + 0));
                c.V0 = c.V0 & 32768;
            }
            if ((uint)c.V0 != 0)
            {
                // printf gets the format at 2147549184+1088 and the register word, then seven
                // calls with the format at +1116, the index S0 = 0..6 and the word at (pointer at
                // base-11360) + S0*16.
                c.A0 = 2147549184;
                c.A0 = (uint)((int)c.A0 + (int)1088);
                c.A1 = p.ReadU32((uint)((int)c.A1 + 0));
                c.S0 = 0;
                c.RA = (uint)(2147573516u);
                printf(c, m); // JAL
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = 2147549184;
                    c.A0 = (uint)((int)c.A0 + (int)1116);
                    c.A1 = c.S0;
                    c.V0 = 2147680256;
                    c.V0 = (uint)((int)c.V0 - (int)11360);
                    c.V0 = p.ReadU32((uint)((int)c.V0 + 0));
                    c.V1 = (uint)((c.S0 << (int)4) & 0xFFFFFFFF);
                    c.V1 = (uint)((uint)((int)c.V1 + (int)c.V0) & 0xFFFFFFFF);
                    c.A2 = p.ReadU32((uint)((int)c.V1 + 0));
                    c.S0 = (uint)((uint)((int)c.S0 + 1) & 0xFFFFFFFF);
                    c.RA = (uint)(2147573556u);
                    printf(c, m); // JAL
                    c.V0 = (uint)((int)c.S0 < (int)7 ? 1u : 0u);
                } while ((uint)c.V0 != 0);
            }
            // Restores RA and S0–S5 in the reverse layout of the saves and drops the 48-byte
            // frame.
            c.RA = p.ReadU32((uint)((int)c.SP + (int)40));
            c.S5 = p.ReadU32((uint)((int)c.SP + (int)36));
            c.S4 = p.ReadU32((uint)((int)c.SP + (int)32));
            c.S3 = p.ReadU32((uint)((int)c.SP + (int)28));
            c.S2 = p.ReadU32((uint)((int)c.SP + (int)24));
            c.S1 = p.ReadU32((uint)((int)c.SP + (int)20));
            c.S0 = p.ReadU32((uint)((int)c.SP + (int)16));
            c.SP = c.SP + 48;
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void setIntrDMA(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // A2 keeps the index and A0 the new handler; V1 addresses entry base-11392 + 4*index,
            // and A3 holds the old entry, which is returned in V0.
            c.A2 = c.A0;
            c.V1 = 2147680256;
            c.V1 = (uint)((int)c.V1 - (int)11392);
            c.V0 = (uint)((c.A2 << (int)2) & 0xFFFFFFFF);
            c.V1 = (uint)((uint)((int)c.V0 + (int)c.V1) & 0xFFFFFFFF);
            c.A3 = p.ReadU32((uint)((int)c.V1 + 0));
            c.A0 = c.A1;
            // When the new value equals the old, neither the entry nor the register word is
            // written.
            if ((uint)c.A0 != c.A3)
            {
                // V0 becomes the 16777215 low-24-bit mask, and A1 the register word pointer read
                // from base-11396.
                c.V0 = 16711680;
                c.A1 = 2147680256;
                c.A1 = (uint)((int)c.A1 - (int)11396);
                c.A1 = p.ReadU32((uint)((int)c.A1 + 0));
                c.V0 = c.V0 | 65535u;
                // A nonzero handler is stored, and the register becomes (word & 16777215) |
                // 1<<(index+16) | 8388608, with zero written into the top byte; for index 3 that
                // sets 524288 and 8388608.
                if ((uint)c.A0 != 0)
                {
                    p.WriteU32((uint)((int)c.V1 + 0), c.A0);
                    c.A0 = p.ReadU32((uint)((int)c.A1 + 0));
                    c.V1 = (uint)((c.A2 + 16) & 0xFFFFFFFF);
                    c.A0 = c.A0 & c.V0;
                    c.V0 = 1;
                    c.V0 = (c.V0 << (int)(c.V1 & 31)) & 0xFFFFFFFF;
                    c.V1 = 8388608;
                    c.V0 = c.V0 | c.V1;
                    c.A0 = c.A0 | c.V0;
                    p.WriteU32((uint)((int)c.A1 + 0), c.A0);
                }
                else
                {
                    // A zero handler empties the entry, and the register becomes ((word &
                    // 16777215) | 8388608) & ~(1<<(index+16)), so bit 23 is still set while this
                    // index's bit is cleared.
                    p.WriteU32((uint)((int)c.V1 + 0), 0u);
                    c.V1 = p.ReadU32((uint)((int)c.A1 + 0));
                    c.A0 = (uint)((c.A2 + 16) & 0xFFFFFFFF);
                    c.V1 = c.V1 & c.V0;
                    c.V0 = 8388608;
                    c.V1 = c.V1 | c.V0;
                    c.V0 = 1;
                    c.V0 = (c.V0 << (int)(c.A0 & 31)) & 0xFFFFFFFF;
                    c.V0 = ~(0u | c.V0);
                    c.V1 = c.V1 & c.V0;
                    p.WriteU32((uint)((int)c.A1 + 0), c.V1);
                }
            }
            // Returns the entry as it was before the call, whether or not it was replaced.
            c.V0 = c.A3;
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DMA_memclr(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 8;
            // Same countdown as VSync_memclr: A1 words from A0 are zeroed, with A1=0 writing
            // nothing.
            c.V0 = (uint)((int)c.A1 - (int)1);
            if ((uint)c.A1 != 0)
            {
                c.V1 = 4294967295;
                do
                {
                    Interrupts.Poll(c, m);
                    p.WriteU32((uint)((int)c.A0 + 0), 0u);
                    c.V0 = (uint)((int)c.V0 - (int)1);
                    c.A0 = (uint)((uint)((int)c.A0 + 4) & 0xFFFFFFFF);
                } while ((uint)c.V0 != c.V1);
            }
            c.SP = c.SP + 8;
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetVideoMode(CpuContext c, IMemory m)
        {
            // Passes the context and memory unchanged to LibGpu.
            LibGpu.SetVideoMode(c, m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetVideoMode(CpuContext c, IMemory m)
        {
            // Passes the context and memory unchanged to LibGpu.
            LibGpu.GetVideoMode(c, m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void exit(CpuContext c, IMemory m)
        {
            // T2 is the dispatch target and T1 the entry number; Dispatcher.Call goes to the
            // address in T2, with A0–A3 still as the caller set them.
            c.T2 = 176;
            c.T1 = 56;
            Dispatcher.Call(c, m, c.T2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void puts(CpuContext c, IMemory m)
        {
            c.T2 = 176;
            // Entry 63 is shared with printf, which differs only in using target 160, so T2 is
            // what tells the two apart.
            c.T1 = 63;
            Dispatcher.Call(c, m, c.T2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void setjmp(CpuContext c, IMemory m)
        {
            // The methods using target 160 differ only in T1: 19, 21, 25, 27, 42, 43, 47, 48, 51,
            // 52 and 63.
            c.T2 = 160;
            c.T1 = 19;
            Dispatcher.Call(c, m, c.T2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void strcat(CpuContext c, IMemory m)
        {
            c.T2 = 160;
            c.T1 = 21;
            Dispatcher.Call(c, m, c.T2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void strcpy(CpuContext c, IMemory m)
        {
            c.T2 = 160;
            c.T1 = 25;
            Dispatcher.Call(c, m, c.T2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void strlen(CpuContext c, IMemory m)
        {
            c.T2 = 160;
            c.T1 = 27;
            Dispatcher.Call(c, m, c.T2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void memcpy(CpuContext c, IMemory m)
        {
            c.T2 = 160;
            c.T1 = 42;
            Dispatcher.Call(c, m, c.T2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void memset(CpuContext c, IMemory m)
        {
            c.T2 = 160;
            c.T1 = 43;
            Dispatcher.Call(c, m, c.T2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void rand(CpuContext c, IMemory m)
        {
            c.T2 = 160;
            c.T1 = 47;
            Dispatcher.Call(c, m, c.T2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void srand(CpuContext c, IMemory m)
        {
            c.T2 = 160;
            c.T1 = 48;
            Dispatcher.Call(c, m, c.T2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void malloc(CpuContext c, IMemory m)
        {
            c.T2 = 160;
            c.T1 = 51;
            Dispatcher.Call(c, m, c.T2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void free(CpuContext c, IMemory m)
        {
            c.T2 = 160;
            c.T1 = 52;
            Dispatcher.Call(c, m, c.T2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void printf(CpuContext c, IMemory m)
        {
            c.T2 = 160;
            c.T1 = 63;
            Dispatcher.Call(c, m, c.T2);
        }

    }
}
