/*
 * Dispatches interrupt sources to a handler table kept in a block at 0x8002C2B8 (B), whose first
 * halfword is the started flag. startIntr clears the block, arms a setjmp buffer at B+56 that
 * leads into trapIntr, hooks that buffer with HookEntryInt and sets the flag. stopIntr saves the
 * mask halfword and a control word into the block and unhooks; restartIntr puts both back and
 * hooks again. setIntr stores or removes one handler and keeps its bit in the enabled mask at B+48
 * in step. trapIntr services what is pending in the status, mask and enabled halfwords,
 * acknowledging each source before calling its handler, while func_80015810, func_80015880 and
 * func_800159BC resume parts of trapIntr or setIntr from registers and a frame already set up.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_main
    {
        /// <summary>
        /// Starts interrupt handling once. The halfword at 0x80030000-0x3D48 (0x8002C2B8) is the
        /// started flag. A nonzero flag returns 0 and changes nothing; otherwise the flag's block
        /// address is returned in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void startIntr(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The cast needs m to be a PSMemory; any other IMemory throws InvalidCastException
            // here, before any register or memory is touched.
            PSMemory mem=(PSMemory)m;
            // A 24-byte frame holds S0 at SP+16 and RA at SP+20, and both branches restore them
            // from the same slots.
            c.SP-=24;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0=0x80030000;
            c.S0-=0x3D48;
            mem.WriteU32(c.SP + 20u, c.RA);
            // Both branches leave the return value in V0, so the flag read here decides between 0
            // and the block base.
            c.V0=mem.ReadU16(c.S0);
            if (c.V0 != 0)
            {
                c.V0=0;
            }
            else
            {
                // V1 and V0 become the pointers stored at 0x80030000-0x2CBC (status) and
                // 0x80030000-0x2CB8 (mask); trapIntr, setIntr and stopIntr read these same two
                // pointers.
                c.V0=0;
                c.V1=0x80030000;
                c.V1=mem.ReadU32(c.V1 - 0x2CBC);
                c.V0=0x80030000;
                c.V0=mem.ReadU32(c.V0 - 0x2CB8);
                c.A1=0x33330000;
                // The halfword is cleared, then read back, and the value read is copied to the
                // halfword behind the pointer at 0x80030000-0x2CBC. The order of these three
                // accesses matters.
                mem.WriteU16(c.V0 + 0, 0000);
                c.V0=mem.ReadU16(c.V0);
                c.A1=c.A1 | 0x3333;
                mem.WriteU16(c.V1 + 0, (ushort)c.V0);
                c.V0=0x80030000;
                c.V0=mem.ReadU32(c.V0 - 0x2CB4);
                c.A0=c.S0;
                // The word behind the pointer at 0x80030000-0x2CB4 gets 0x33330000 | 0x3333 =
                // 0x33333333, built in two halves in A1; stopIntr later saves it to B+52 and ANDs
                // it with 0x77777777.
                mem.WriteU32(c.V0 + 0, c.A1);
                // memclr receives A0 = B and A1 = 0x41A words, so 1050 words or 4200 bytes from
                // 0x8002C2B8 are zeroed: the flag, the handler table at B+4, the halfwords at B+48
                // and B+50, the word at B+52 and the setjmp buffer at B+56 all start at 0.
                c.A1=0x41A;
                // RA is loaded before each call with the return address the callee would see; the
                // same pattern repeats before every call in this file.
                c.RA=0x800156F4;

                memclr(c,m);
                // The setjmp buffer is at B+56, the same address later given to HookEntryInt here
                // and in restartIntr. A direct return leaves V0 = 0; a nonzero V0 means control
                // came back through the buffer, and trapIntr runs.
                c.A0=c.S0 + 56;
                c.RA=0x800156FC;

                setjmp(c,m);
                if (c.V0 != 0)
                {
                    c.RA=0x8001570C;

                    trapIntr(c,m);
                }
                // S0 = 0x80030000 - 0x3D0C = B+60, the buffer's second word. It is set to S0 +
                // 4060 = B+4120, an address inside the 4200 bytes memclr just cleared, and A0 = S0
                // - 4 = B+56 is the buffer start handed to HookEntryInt.
                c.S0=0x80030000;
                c.S0-=0x3D0C;
                c.A0=c.S0 - 4;
                c.V0=c.S0 + 4060;
                mem.WriteU32(c.S0 + 0, c.V0);
                c.RA=0x80015724;

                HookEntryInt(c,m);
                // The flag at S0-60 = B is written only after HookEntryInt has run; from then on a
                // second startIntr returns 0 and setIntr accepts changes.
                c.V0=1;
                mem.WriteU16(c.S0 - 60, (ushort)c.V0);
                c.RA=0x80015730;

                startIntrVSync(c,m);
                c.V1=0x80030000;
                c.V1=mem.ReadU32(c.V1 - 0x2CC0);
                // startIntrVSync returns 0x80015D3C in V0, which is kept at offset 20 of the
                // structure behind the pointer at 0x80030000-0x2CC0. The DMA result goes to offset
                // 4.
                mem.WriteU32(c.V1 + 20, c.V0);
                c.RA=0x80015740;

                startIntrDMA(c,m);
                c.A0=0x80030000;
                c.A0=mem.ReadU32(c.A0 - 0x2CC0);
                mem.WriteU32(c.A0 + 4, c.V0);
                c.RA=0x80015750;

                _96_remove(c,m);
                // S0 steps back from B+60 to B (60 = 0x3C) before ExitCriticalSection, so it still
                // holds the base at the end.
                c.S0-=60;
                c.RA=0x80015758;

                ExitCriticalSection(c,m);
                // Returns the block base (0x8002C2B8), so a successful start is always nonzero.
                c.V0=c.S0;
            }
            c.RA=mem.ReadU32(c.SP + 20u);
            c.S0=mem.ReadU32(c.SP + 16u);
            c.SP+=24;
        }

        /// <summary>
        /// Services pending sources. It builds a 40-byte frame holding S0 at SP+16, S1 at +20, S2
        /// at +24, S3 at +28, S4 at +32 and RA at +36, the same offsets func_80015880 restores
        /// from.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void trapIntr(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory mem=(PSMemory)m;
            c.SP-=40;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1=0x80030000;
            c.S1-=0x3D48;
            mem.WriteU32(c.SP + 36u, c.RA);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 16u, c.S0);
            // With the started flag clear, printf gets the format at 0x80010408 and the status
            // halfword in A1, and then ReturnFromException is called.
            c.V0=mem.ReadU16(c.S1);
            if (c.V0 == 0)
            {
                c.V0=0x80030000;
                c.V0=mem.ReadU32(c.V0 - 0x2CBC);
                c.A1=mem.ReadU16(c.V0 + 0);
                c.A0=0x80010000;
                c.A0=c.A0 + 0x408;
                c.RA=0x800157C4;

                printf(c,m);
                c.RA=0x800157CC;

                ReturnFromException(c,m);
            }
            c.A0=0x80030000;
            c.A0=mem.ReadU32(c.A0 - 0x2CBC);
            // The halfword at 0x80030000-0x3D46 (B+2) is 1 while sources are being serviced; it is
            // cleared on every path just before the final ReturnFromException.
            c.V0=1;
            c.At=0x80030000;
            mem.WriteU16(c.At - 0x3D46, (ushort)c.V0);
            // The pending set is the AND of the enabled mask at B+48, the status halfword and the
            // mask halfword. Example: enabled 0x0011, status 0x0015, mask 0x0031 give 0x0011, so
            // sources 0 and 4.
            c.V0=0x80030000;
            c.V0=mem.ReadU16(c.V0 - 0x3D18);
            c.V1=0x80030000;
            c.V1=mem.ReadU32(c.V1 - 0x2CB8);
            c.A0=mem.ReadU16(c.A0 + 0);
            c.V1=mem.ReadU16(c.V1 + 0);
            c.V0&=c.A0;
            c.S0=c.V1 & c.V0;
            if (c.S0 != 0)
            {
                // S3 = 1 is the value shifted by the source index, and S4 = B+4 is the handler
                // table, one 4-byte entry per index.
                c.S3=0x1;
                c.S4=c.S1 + 4;
                // The outer loop re-reads the three halfwords after each pass and repeats until
                // nothing is pending, so sources that become pending while handlers run are
                // handled before returning.
                do
                {
                    Interrupts.Poll(c, m);
                    if (c.S0 == 0)
                    {
                        c.S1=0;
                    }
                    else
                    {
                        // S1 counts the source index from 0 and S2 walks the table in step with
                        // it, 4 bytes per index.
                        c.S1=0;
                        c.S2=c.S4;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            // Only indices 0 to 10 are serviced; at 11 the pass ends with any
                            // higher bits still in S0.
                            c.V0 = ((int)c.S1 < 11) ? 1U : 0U;
                            if (c.V0 == 0)
                            {
                                c.V0=c.S0 & 1;
                                break;
                            }
                            c.V0=c.S0 & 1;
                            if (c.V0 == 0)
                            {
                                c.V0=c.S3 << ((int)c.S1 & 0x1F);
                            }
                            else
                            {
                                // For a set bit, ~(1 << index) is written to the status halfword
                                // before the handler runs; index 2 writes 0xFFFB. The table entry
                                // is then called through Dispatcher only if it is nonzero, so a
                                // source with an empty slot is acknowledged but nothing runs.
                                c.V0=c.S3 << ((int)c.S1 & 0x1F);
                                c.V1=0x80030000;
                                c.V1=mem.ReadU32(c.V1 - 0x2CBC);
                                c.V0=~(0 | c.V0);
                                mem.WriteU16(c.V1 + 0, (ushort)c.V0);
                                c.V0=mem.ReadU32(c.S2 + 0);
                                if (c.V0 != 0)
                                {
                                    c.RA=0x80015858;

                                    Dispatcher.Call(c, m, c.V0);
                                }
                            }
                            c.S2+=4;
                            // S0 shifts right one bit per index and the pass stops once its low 16
                            // bits are empty. For pending 0x0005: index 0 is handled and S0
                            // becomes 2, index 1 is skipped and S0 becomes 1, index 2 is handled
                            // and S0 becomes 0, ending with S1 = 3.
                            c.S0>>=1;
                            c.V0=c.S0 & 0xFFFF;
                            if (c.V0 == 0)
                            {
                                c.S1+=1;
                                break;
                            }
                            c.S1+=1;
                        }
                    }
                    c.A0=0x80030000;
                    c.A0=mem.ReadU32(c.A0 - 0x2CBC);
                    c.V0=0x80030000;
                    c.V0=mem.ReadU16(c.V0 - 0x3D18);
                    c.V1=0x80030000;
                    c.V1=mem.ReadU32(c.V1 - 0x2CB8);
                    c.A0=mem.ReadU16(c.A0 + 0);
                    c.V1=mem.ReadU16(c.V1 + 0);
                    c.V0&=c.A0;
                    c.S0=c.V1 & c.V0;
                } while (c.S0 != 0);
            }
            // This check uses status and mask only, without the enabled mask. If they still share
            // a set bit, the counter word at 0x80030000-0x2CB0 is incremented; otherwise it is
            // reset to 0.
            c.A1=0x80030000;
            c.A1=mem.ReadU32(c.A1 - 0x2CBC);
            c.A2=0x80030000;
            c.A2=mem.ReadU32(c.A2 - 0x2CB8);
            c.V0=mem.ReadU16(c.A1 + 0);
            c.V1=mem.ReadU16(c.A2 + 0);
            c.V0&=c.V1;
            if (c.V0 != 0)
            {
                c.V0=0x80030000;
                c.V0=mem.ReadU32(c.V0 - 0x2CB0);
                c.V1=c.V0 + 1;
                // The test uses the value before the increment, signed, against 0x801. Counting
                // from 0, passes with old values 0 to 0x800 only increment; the 2050th pass in a
                // row (old value 0x801) prints the format at 0x80010424 with the status and mask,
                // zeroes the counter and writes 0 to the status halfword.
                c.V0 = ((int)(c.V0) < 0x801) ? 1U : 0U;
                c.At=0x80030000;
                mem.WriteU32(c.At - 0x2CB0, c.V1);
                if (c.V0 == 0)
                {
                    c.A0=0x80010000;
                    c.A0=c.A0 + 0x424;
                    c.A1=mem.ReadU16(c.A1 + 0);
                    c.A2=mem.ReadU16(c.A2 + 0);
                    c.RA=0x80015900;

                    printf(c,m);
                    c.V0=0x80030000;
                    c.V0=mem.ReadU32(c.V0 - 0x2CBC);
                    c.At=0x80030000;
                    mem.WriteU32(c.At - 0x2CB0, 0);
                    mem.WriteU16(c.V0 + 0, 0000);
                }
            }
            else
            {
                c.At=0x80030000;
                mem.WriteU32(c.At - 0x2CB0, 0);
            }
            c.At=0x80030000;
            mem.WriteU16(c.At - 0x3D46, 0000);
            c.RA=0x80015934;

            ReturnFromException(c,m);
            // Restores S0 to S4 and RA from the frame built at entry and pops its 40 bytes.
            c.RA=mem.ReadU32(c.SP + 36u);
            c.S4=mem.ReadU32(c.SP + 32u);
            c.S3=mem.ReadU32(c.SP + 28u);
            c.S2=mem.ReadU32(c.SP + 24u);
            c.S1=mem.ReadU32(c.SP + 20u);
            c.S0=mem.ReadU32(c.SP + 16u);
            c.SP+=40;
        }

        /// <summary>
        /// Runs one inner dispatch pass of trapIntr from live registers: S0 the pending bits, S3
        /// the value shifted by the index (trapIntr uses 1) and S4 the handler table. It then loads
        /// the status pointer, the enabled mask and V1 = 0x80030000 and hands off to func_80015880,
        /// which recomputes the pending set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80015810(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory mem=(PSMemory)m;
            if (c.S0 == 0)
            {
                c.S1=0;
            }
            else
            {
                c.S1=0;
                c.S2=c.S4;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ((int)c.S1 < 11) ? 1U : 0U;
                    if (c.V0 == 0)
                    {
                        c.V0=c.S0 & 1;
                        break;
                    }
                    c.V0=c.S0 & 1;
                    if (c.V0 == 0)
                    {
                        c.V0=c.S3 << ((int)c.S1 & 0x1F);
                    }
                    else
                    {
                        c.V0=c.S3 << ((int)c.S1 & 0x1F);
                        c.V1=0x80030000;
                        c.V1=mem.ReadU32(c.V1 - 0x2CBC);
                        c.V0=~(0 | c.V0);
                        mem.WriteU16(c.V1 + 0, (ushort)c.V0);
                        c.V0=mem.ReadU32(c.S2 + 0);
                        if (c.V0 != 0)
                        {
                            c.RA=0x80015858;

                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    c.S2+=4;
                    c.S0>>=1;
                    c.V0=c.S0 & 0xFFFF;
                    if (c.V0 == 0)
                    {
                        c.S1+=1;
                        break;
                    }
                    c.S1+=1;
                }
            }
            c.A0=0x80030000;
            c.A0=mem.ReadU32(c.A0 - 0x2CBC);
            c.V0=0x80030000;
            c.V0=mem.ReadU16(c.V0 - 0x3D18);
            c.V1=0x80030000;
            func_80015880(c,m);
        }

        /// <summary>
        /// Expects V0 = the enabled mask, A0 = the status pointer and V1 = 0x80030000. It calls
        /// func_80015810 again while sources are pending, so each extra pass nests one more call.
        /// The 40-byte frame it restores must be the one trapIntr built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80015880(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory mem=(PSMemory)m;
            // The same three-way AND as trapIntr's; a nonzero result goes back to func_80015810
            // and the return skips everything below, so only the innermost call reaches the
            // counter and the frame restore.
            c.V1=mem.ReadU32(c.V1 - 0x2CB8);
            c.A0=mem.ReadU16(c.A0 + 0);
            c.V1=mem.ReadU16(c.V1 + 0);
            c.V0&=c.A0;
            c.S0=c.V1 & c.V0;
            if (c.S0 != 0)
            {
                func_80015810(c,m);
                return;
            }
            c.A1=0x80030000;
            c.A1=mem.ReadU32(c.A1 - 0x2CBC);
            c.A2=0x80030000;
            c.A2=mem.ReadU32(c.A2 - 0x2CB8);
            c.V0=mem.ReadU16(c.A1 + 0);
            c.V1=mem.ReadU16(c.A2 + 0);
            c.V0&=c.V1;
            if (c.V0 != 0)
            {
                c.V0=0x80030000;
                c.V0=mem.ReadU32(c.V0 - 0x2CB0);
                c.V1=c.V0 + 1;
                c.V0 = ((int)(c.V0) < 0x801) ? 1U : 0U;
                c.At=0x80030000;
                mem.WriteU32(c.At - 0x2CB0, c.V1);
                if (c.V0 == 0)
                {
                    c.A0=0x80010000;
                    c.A0=c.A0 + 0x424;
                    c.A1=mem.ReadU16(c.A1 + 0);
                    c.A2=mem.ReadU16(c.A2 + 0);
                    c.RA=0x80015900;

                    printf(c,m);
                    c.V0=0x80030000;
                    c.V0=mem.ReadU32(c.V0 - 0x2CBC);
                    c.At=0x80030000;
                    mem.WriteU32(c.At - 0x2CB0, 0);
                    mem.WriteU16(c.V0 + 0, 0000);
                }
            }
            else
            {
                c.At=0x80030000;
                mem.WriteU32(c.At - 0x2CB0, 0);
            }
            c.At=0x80030000;
            mem.WriteU16(c.At - 0x3D46, 0000);
            c.RA=0x80015934;

            ReturnFromException(c,m);
            // Nested calls never move SP, so every level sees the same frame and only the
            // innermost one pops it.
            c.RA=mem.ReadU32(c.SP + 36u);
            c.S4=mem.ReadU32(c.SP + 32u);
            c.S3=mem.ReadU32(c.SP + 28u);
            c.S2=mem.ReadU32(c.SP + 24u);
            c.S1=mem.ReadU32(c.SP + 20u);
            c.S0=mem.ReadU32(c.SP + 16u);
            c.SP+=40;
        }

        /// <summary>
        /// Installs handler A1 for source index A0 and returns the previous handler in V0. The slot
        /// is B+4 + 4*index; for index 3 that is 0x8002C2BC + 12 = 0x8002C2C8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void setIntr(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory mem=(PSMemory)m;
            c.SP-=40;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1=c.A0;
            mem.WriteU32(c.SP + 24u, c.S2);
            c.S2=c.A1;
            c.A1=0x80030000;
            c.A1-=0x3D44;
            c.V0=c.S1 << 2;
            c.A0=c.V0 + c.A1;
            mem.WriteU32(c.SP + 36u, c.RA);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S4=mem.ReadU32(c.A0 + 0);
            // If the new handler equals the stored one, or the started flag at A1-4 = B is 0,
            // nothing is written and the old handler is returned.
            if (c.S2 == c.S4)
            {
                c.V0=c.S4;
            }
            else
            {
                c.V0=c.S4;
                c.V0=mem.ReadU16(c.A1 - 0x4);
                if (c.V0 == 0)
                {
                    c.V0=c.S4;
                }
                else
                {
                    // The mask halfword is read into V1 and cleared while the table changes; the
                    // saved value, with this source's bit adjusted in S3, is written back at the
                    // end. Removing index 2 from a saved 0x000D gives S3 = 0x000D & ~0x4 = 0x0009.
                    c.V0=c.S4;
                    c.V0=0x80030000;
                    c.V0=mem.ReadU32(c.V0 - 0x2CB8);
                    c.V1=mem.ReadU16(c.V0 + 0);
                    mem.WriteU16(c.V0 + 0, 0000);
                    // A null handler clears the slot and the index bit in both S3 and the enabled
                    // mask at B+48; a non-null one stores the handler and sets the bit in both.
                    // trapIntr's AND therefore includes a source only while a handler is
                    // installed.
                    if (c.S2 == 0)
                    {
                        c.S3=c.V1 & 0xFFFF;
                        c.V0=0x1;
                        c.V0=c.V0 << ((int)c.S1 & 0x1F);
                        c.V0=~(0 | c.V0);
                        mem.WriteU32(c.A0 + 0, 0);
                        c.V1=0x80030000;
                        c.V1=mem.ReadU16(c.V1 - 0x3D18);
                        c.S3&=c.V0;
                        c.V1&=c.V0;
                        c.At=0x80030000;
                        mem.WriteU16(c.At - 0x3D18, (ushort)c.V1);
                    }
                    else
                    {
                        c.S3=c.V1 & 0xFFFF;
                        c.V1=0x1;
                        c.V1=c.V1 << ((int)c.S1 & 0x1F);
                        mem.WriteU32(c.A0 + 0, c.S2);
                        c.V0=mem.ReadU16(c.A1 + 44);
                        c.S3|=c.V1;
                        c.V0|=c.V1;
                        mem.WriteU16(c.A1 + 44, (ushort)c.V0);
                    }

                    // Indices 0, 4, 5 and 6 also pass a flag that is 1 only for a null handler
                    // (unsigned S2 < 1). Index 0 calls ChangeClearPAD(flag) and ChangeClearRCnt(3,
                    // flag); indices 4, 5 and 6 call ChangeClearRCnt with 0, 1 and 2. V0 carries
                    // each compare constant, so at most one of these branches makes a call.
                    if (c.S1 != 0)
                    {
                        c.V0=4;
                    }
                    else
                    {
                        c.V0=4;
                        c.S0 = (c.S2 < 1) ? 1U : 0U;
                        c.A0=c.S0;
                        c.RA=0x80015A24;

                        ChangeClearPAD(c,m);
                        c.A0=3;
                        c.A1=c.S0;
                        c.RA=0x80015A30;

                        ChangeClearRCnt(c,m);
                        c.V0=4;
                    }

                    if (c.S1 != c.V0)
                    {
                        c.V0=5;
                    }
                    else
                    {
                        c.V0=5;
                        c.A0=0;
                        c.A1 = (c.S2 < 1) ? 1U : 0U;
                        c.RA=0x80015A48;

                        ChangeClearRCnt(c,m);
                        c.V0=5;
                    }

                    if (c.S1 != c.V0)
                    {
                        c.V0=6;
                    }
                    else
                    {
                        c.V0=6;
                        c.A0=0x1;
                        c.A1 = (c.S2 < 1) ? 1U : 0U;
                        c.RA=0x80015A60;

                        ChangeClearRCnt(c,m);
                        c.V0=6;
                    }

                    if (c.S1 != c.V0)
                    {
                        c.A0=0x2;
                    }
                    else
                    {
                        c.A0=0x2;
                        c.A1 = (c.S2 < 1) ? 1U : 0U;
                        c.RA=0x80015A74;

                        ChangeClearRCnt(c,m);
                    }

                    // The mask is rewritten from S3 only after any of those calls, and V0 returns
                    // the previous handler.
                    c.V0=0x80030000;
                    c.V0=mem.ReadU32(c.V0 - 0x2CB8);
                    mem.WriteU16(c.V0 + 0, (ushort)c.S3);
                    c.V0=c.S4;
                }
            }
            c.RA=mem.ReadU32(c.SP + 36u);
            c.S4=mem.ReadU32(c.SP + 32u);
            c.S3=mem.ReadU32(c.SP + 28u);
            c.S2=mem.ReadU32(c.SP + 24u);
            c.S1=mem.ReadU32(c.SP + 20u);
            c.S0=mem.ReadU32(c.SP + 16u);
            c.SP+=40;
        }

        /// <summary>
        /// Resumes setIntr where the mask halfword is cleared, relying on its registers: V0 the
        /// mask pointer, V1 the saved mask, A0 the table slot, A1 = B+4, S1 the index, S2 the new
        /// handler and S4 the old one. It finishes like setIntr and pops the 40-byte frame that
        /// setIntr built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800159BC(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory mem=(PSMemory)m;
            mem.WriteU16(c.V0 + 0, 0000);
            if (c.S2 == 0)
            {
                c.S3=c.V1 & 0xFFFF;
                c.V0=0x1;
                c.V0=c.V0 << ((int)c.S1 & 0x1F);
                c.V0=~(0 | c.V0);
                mem.WriteU32(c.A0 + 0, 0);
                c.V1=0x80030000;
                c.V1=mem.ReadU16(c.V1 - 0x3D18);
                c.S3&=c.V0;
                c.V1&=c.V0;
                c.At=0x80030000;
                mem.WriteU16(c.At - 0x3D18, (ushort)c.V1);
            }
            else
            {
                c.S3=c.V1 & 0xFFFF;
                c.V1=0x1;
                c.V1=c.V1 << ((int)c.S1 & 0x1F);
                mem.WriteU32(c.A0 + 0, c.S2);
                c.V0=mem.ReadU16(c.A1 + 44);
                c.S3|=c.V1;
                c.V0|=c.V1;
                mem.WriteU16(c.A1 + 44, (ushort)c.V0);
            }

            if (c.S1 != 0)
            {
                c.V0=4;
            }
            else
            {
                c.V0=4;
                c.S0 = (c.S2 < 1) ? 1U : 0U;
                c.A0=c.S0;
                c.RA=0x80015A24;

                ChangeClearPAD(c,m);
                c.A0=3;
                c.A1=c.S0;
                c.RA=0x80015A30;

                ChangeClearRCnt(c,m);
                c.V0=4;
            }

            if (c.S1 != c.V0)
            {
                c.V0=5;
            }
            else
            {
                c.V0=5;
                c.A0=0;
                c.A1 = (c.S2 < 1) ? 1U : 0U;
                c.RA=0x80015A48;

                ChangeClearRCnt(c,m);
                c.V0=5;
            }

            if (c.S1 != c.V0)
            {
                c.V0=6;
            }
            else
            {
                c.V0=6;
                c.A0=0x1;
                c.A1 = (c.S2 < 1) ? 1U : 0U;
                c.RA=0x80015A60;

                ChangeClearRCnt(c,m);
                c.V0=6;
            }

            if (c.S1 != c.V0)
            {
                c.A0=0x2;
            }
            else
            {
                c.A0=0x2;
                c.A1 = (c.S2 < 1) ? 1U : 0U;
                c.RA=0x80015A74;

                ChangeClearRCnt(c,m);
            }

            c.V0=0x80030000;
            c.V0=mem.ReadU32(c.V0 - 0x2CB8);
            mem.WriteU16(c.V0 + 0, (ushort)c.S3);
            c.V0=c.S4;
            c.RA=mem.ReadU32(c.SP + 36u);
            c.S4=mem.ReadU32(c.SP + 32u);
            c.S3=mem.ReadU32(c.SP + 28u);
            c.S2=mem.ReadU32(c.SP + 24u);
            c.S1=mem.ReadU32(c.SP + 20u);
            c.S0=mem.ReadU32(c.SP + 16u);
            c.SP+=40;
        }

        /// <summary>
        /// When started, it enters a critical section, saves the mask halfword to B+50 and the word
        /// behind the pointer at 0x80030000-0x2CB4 to B+52, clears the mask, ANDs that word with
        /// 0x77777777, calls ResetEntryInt and clears the flag. It returns B, or 0 when not
        /// started.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void stopIntr(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory mem=(PSMemory)m;
            c.SP-=24;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0=0x80030000;
            c.S0-=0x3D48;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V0=mem.ReadU16(c.S0);
            if (c.V0 == 0)
            {
                c.V0=0;
            }
            else
            {
                c.V0=0;
                c.RA=0x80015AD8;

                EnterCriticalSection(c,m);
                c.V0=0x80030000;
                c.V0=mem.ReadU32(c.V0 - 0x2CB8);
                c.A0=0x80030000;
                c.A0=mem.ReadU32(c.A0 - 0x2CB4);
                c.V1=mem.ReadU16(c.V0 + 0);
                c.At=0x80030000;
                mem.WriteU16(c.At - 0x3D16, (ushort)c.V1);
                c.V1=mem.ReadU32(c.A0 + 0);
                c.A0=0x80030000;
                c.A0=mem.ReadU32(c.A0 - 0x2CBC);
                c.At=0x80030000;
                mem.WriteU32(c.At - 0x3D14, c.V1);
                // The mask is cleared, read back, and the value read is written to the status
                // halfword, the same sequence startIntr uses.
                mem.WriteU16(c.V0 + 0, 0000);
                c.V0=mem.ReadU16(c.V0);
                mem.WriteU16(c.A0 + 0, (ushort)c.V0);
                c.A0=0x80030000;
                c.A0=mem.ReadU32(c.A0 - 0x2CB4);
                // 0x77777777 clears the top bit of every 4-bit group, so the 0x33333333 that
                // startIntr wrote stays 0x33333333.
                c.V1=0x77770000;
                c.V0=mem.ReadU32(c.A0 + 0);
                c.V1=c.V1 | 0x7777;
                c.V0&=c.V1;
                mem.WriteU32(c.A0 + 0, c.V0);
                c.RA=0x80015B3C;

                ResetEntryInt(c,m);
                // V0 is set to B after ResetEntryInt, so that call's own V0 is not returned.
                c.V0=c.S0;
                mem.WriteU16(c.V0 + 0, 0000);
            }
            c.RA=mem.ReadU32(c.SP + 20u);
            c.S0=mem.ReadU32(c.SP + 16u);
            c.SP+=24;
        }

        /// <summary>
        /// Undoes stopIntr: when the flag is clear it hooks the same buffer at B+56 again, sets the
        /// flag, restores the mask from B+50 and the word behind 0x80030000-0x2CB4 from B+52, exits
        /// the critical section and returns B. When already started it returns 0 and changes
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void restartIntr(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory mem=(PSMemory)m;
            c.SP-=24;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0=0x80030000;
            c.S0-=0x3D48;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V0=mem.ReadU16(c.S0);
            if (c.V0 == 0)
            {
                c.A0=c.S0 + 56;
                c.RA=0x80015B84;

                HookEntryInt(c,m);
                c.A0=0x80030000;
                c.A0=mem.ReadU32(c.A0 - 0x2CB8);
                c.V1=0x80030000;
                c.V1=mem.ReadU16(c.V1 - 0x3D16);
                c.V0=1;
                mem.WriteU16(c.S0 + 0, (ushort)c.V0);
                mem.WriteU16(c.A0 + 0, (ushort)c.V1);
                c.V1=0x80030000;
                c.V1=mem.ReadU32(c.V1 - 0x2CB4);
                c.V0=0x80030000;
                c.V0=mem.ReadU32(c.V0 - 0x3D14);
                mem.WriteU32(c.V1 + 0, c.V0);
                c.RA=0x80015BC0;

                ExitCriticalSection(c,m);
                c.V0=c.S0;
            }
            else
            {
                c.V0=0;
            }
            c.RA=mem.ReadU32(c.SP + 20u);
            c.S0=mem.ReadU32(c.SP + 16u);
            c.SP+=24;
        }

        /// <summary>
        /// Zeroes A1 consecutive 32-bit words from A0, and A1 = 0 writes nothing. V0 counts down
        /// from A1-1 and the loop stops when it wraps to 0xFFFFFFFF, so A1 = 2 writes at A0 and
        /// A0+4, leaving A0 at the start plus 8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void memclr(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory mem=(PSMemory)m;
            c.SP-=8;
            if (c.A1 == 0)
            {
                c.V0=c.A1 - 1;
            }
            else
            {
                c.V0=c.A1 - 1;
                c.V1=0xFFFFFFFF;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU32(c.A0 + 0, 0);
                    c.V0-=1;
                    if (c.V0 == c.V1)
                    {
                        break;
                    }
                    c.A0+=4;
                }
                c.A0+=4;
            }
            c.SP+=8;
        }

        /// <summary>
        /// Calls table address 0xA0 through Dispatcher, with 0x72 in T1 as the function number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _96_remove(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            c.T2=0xA0;
            c.T1=0x72;
            Dispatcher.Call(c, m, c.T2);

        }

        /// <summary>
        /// Calls table 0xB0 through Dispatcher with function number 0x17 in T1; ResetEntryInt and
        /// HookEntryInt below use 0x18 and 0x19 on the same table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReturnFromException(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            c.T2=0xB0;
            c.T1=0x17;
            Dispatcher.Call(c, m, c.T2);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResetEntryInt(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            c.T2=0xB0;
            c.T1=0x18;
            Dispatcher.Call(c, m, c.T2);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HookEntryInt(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            c.T2=0xB0;
            c.T1=0x19;
            Dispatcher.Call(c, m, c.T2);

        }

        /// <summary>
        /// Bios.Syscall picks its service from A0: 1 here and 2 in ExitCriticalSection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EnterCriticalSection(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            c.A0=0x1;
            Bios.Syscall(c, m);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExitCriticalSection(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            c.A0=0x2;
            Bios.Syscall(c, m);

        }

        /// <summary>
        /// Writes 0x107 to the word behind the pointer at 0x80030000-0x2C88 and zeroes the word at
        /// 0x80030000-0x2C8C. It then calls VSync_memclr with A0 = 0x8002D354 (0x80030000-0x2CAC)
        /// and A1 = 8, and InterruptCallback with A0 = 0 and A1 = 0x80015CC4. Only RA is saved, in
        /// a 24-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void startIntrVSync(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory mem=(PSMemory)m;
            c.SP-=24;
            c.A0=0x80030000;
            c.A0-=0x2CAC;
            c.V1=0x80030000;
            c.V1=mem.ReadU32(c.V1 - 0x2C88);
            c.V0=0x107;
            mem.WriteU32(c.SP + 16u, c.RA);
            mem.WriteU32(c.V1 + 0, c.V0);
            c.At=0x80030000;
            mem.WriteU32(c.At - 0x2C8C, 0);
            c.A1=0x8;
            c.RA=0x80015C9C;

            VSync_memclr(c,m);
            c.A1=0x80010000;
            c.A1=c.A1 + 0x5CC4;
            c.A0=0;
            c.RA=0x80015CAC;

            InterruptCallback(c,m);
            c.V0=0x80010000;
            c.V0=c.V0 + 0x5D3C;
            // V0 is loaded after the last call returns, so InterruptCallback's own V0 never
            // reaches the caller.
            c.RA=mem.ReadU32(c.SP + 16u);
            c.SP+=24;
        }
    }
}
