/*
 * Loads blocks, each led by an 8-word header, and steps a status machine whose result code (5 to
 * 0xA) goes to the word at 0x80032EB0; below, H means the record whose address is the word at
 * 0x80040000-0x4974. When the word at 0x800A0000-0x7858 is zero, data arrives through dma_execute,
 * otherwise by mem2mem from that address plus 2048 bytes per step of the counter at 0x800978FC.
 * After reading the header the body checks its fields against shared globals, including the
 * sequence halfword at 0x80040000-0x38A4 and the indices at 0x80097954 and 0x80097958. Depending
 * on the result it rewinds, rejects or copies the header, or moves 0x1F8 more words to a
 * destination built from those indices. func_8001C8F0 runs the body and then performs the one
 * frame release for every exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_main
    {
        // @0x8001C8F0 — nonleaf
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8001C8F0(CpuContext c, IMemory m)
        {
            // The body has many early returns; placing the epilogue here lets every path share the
            // same RA restore and stack release.
            func_8001C8F0_body(c, m);
            PSMemory mem = (PSMemory)m;
            // The body never changes SP itself, so offset 0x38 and the 0x40 release refer to the
            // SP the caller passed in.
            c.RA = unchecked(mem.ReadU32(c.SP + 0x38u));
            c.SP = unchecked(c.SP + 0x40u);
        }

        /// <summary>
        /// Results go only to memory: most exits write a code to 0x80032EB0, but the H+8 mismatch
        /// exit returns without writing one.
        /// </summary>
        private static void func_8001C8F0_body(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Copies the byte at the address stored in 0x80032E70 into successive bytes from V1
            // upward until V1 reaches the caller's A0; being a do-while, it stores at least one
            // byte even when V1 already equals or exceeds A0.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = 0x80030000u;
                c.V0 = unchecked(mem.ReadU32(c.V0 + 0x2E70u));
                c.V0 = unchecked((uint)mem.ReadU8(c.V0));
                mem.WriteU8(c.V1, (byte)(c.V0));
                c.V1 = unchecked(c.V1 + 1u);
                c.V0 = unchecked((c.V1 < c.A0) ? 1u : 0u);
            } while (c.V0 != 0u);
            c.V1 = 0u;
            c.A0 = 0x80030000u;
            c.A0 = unchecked(mem.ReadU32(c.A0 + 0x2E70u));
            // Reads that same byte address eight more times and discards the values; V1 counts 1
            // to 8.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = unchecked((uint)mem.ReadU8(c.A0));
                c.V1 = unchecked(c.V1 + 1u);
                c.V0 = unchecked((c.V1 < 8u) ? 1u : 0u);
            } while (c.V0 != 0u);
            // A zero word at 0x800A0000-0x7858 selects dma_execute; any other value is the base
            // address that mem2mem reads from.
            c.V0 = 0x800A0000u;
            c.V0 = unchecked(mem.ReadU32(c.V0 - 0x7858u));
            if (c.V0 == 0u) {
                // dma_execute reads its fifth and sixth arguments at its own SP+0x48 and SP+0x4C,
                // which after its 0x38-byte frame are this SP+0x10 and SP+0x14, hence the three
                // stores.
                c.T0 = 0x11000000u;
                // Channel 3 into H; A2=0 and A3=8 give the block word (0<<16)|8 = 8, which is the
                // eight header words.
                c.A0 = 3u;
                c.A2 = 0u;
                c.A1 = 0x80040000u;
                c.A1 = unchecked(mem.ReadU32(c.A1 - 0x4974u));
                c.A3 = 8u;
                mem.WriteU32(c.SP + 0x10u, c.T0);
                mem.WriteU32(c.SP + 0x14u, 0u);
                mem.WriteU32(c.SP + 0x18u, 0u);
                c.RA = 0x8001C9A0u;
                dma_execute(c, m);
            }
            else {
                c.T0 = 0x11000000u;
                c.A2 = 8u;
                c.A3 = 0u;
                // Source is base + counter*2048 (counter<<11); with counter 3 that is base+0x1800.
                // The counter is not advanced here because the payload copy below reads the rest
                // of the same 2048-byte block.
                c.A1 = 0x80090000u;
                c.A1 = unchecked(mem.ReadU32(c.A1 + 0x78FCu));
                c.A0 = 0x80040000u;
                c.A0 = unchecked(mem.ReadU32(c.A0 - 0x4974u));
                c.A1 = unchecked(c.A1 << 11);
                c.A1 = unchecked(c.A1 + c.V0);
                c.RA = 0x8001C974u;
                mem2mem(c, m);
            }
            // Spins until bit 0x1000000 of the word addressed by 0x80032E98 reads clear; if it is
            // already clear, no poll loop runs.
            c.A0 = 0x80030000u;
            c.A0 = unchecked(mem.ReadU32(c.A0 + 0x2E98u));
            c.V0 = unchecked(mem.ReadU32(c.A0));
            c.V1 = 0x1000000u;
            c.V0 = unchecked(c.V0 & c.V1);
            if (c.V0 == 0u) {
                c.V1 = unchecked(c.A0);
            }
            else {
                c.V1 = unchecked(c.A0);
                c.A0 = 0x1000000u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = unchecked(mem.ReadU32(c.V1));
                    c.V0 = unchecked(c.V0 & c.A0);
                } while (c.V0 != 0u);
            }
            c.V0 = 0x80040000u;
            c.V0 = unchecked(mem.ReadU32(c.V0 - 0x4974u));
            c.V1 = 0x20000u;
            // The left/right pair moves the four bytes at SP+0x28..0x2B into H+0x1C..0x1F
            // regardless of alignment.
            c.A0 = unchecked(mem.ReadWordLeft(c.A0, c.SP + 0x2Bu));
            c.A0 = unchecked(mem.ReadWordRight(c.A0, c.SP + 0x28u));
            mem.WriteWordLeft(c.V0 + 0x1Fu, c.A0);
            mem.WriteWordRight(c.V0 + 0x1Cu, c.A0);
            c.V0 = 0x80030000u;
            // Writes 0x20843 to the word addressed by 0x80032E78 and 0x1325 to the word addressed
            // by 0x80032E7C; the same two targets are rewritten with other values before the
            // payload transfer.
            c.V0 = unchecked(mem.ReadU32(c.V0 + 0x2E78u));
            c.V1 = unchecked(c.V1 | 0x843u);
            mem.WriteU32(c.V0, c.V1);
            c.V1 = 0x80030000u;
            c.V1 = unchecked(mem.ReadU32(c.V1 + 0x2E7Cu));
            c.V0 = 0x1325u;
            mem.WriteU32(c.V1, c.V0);
            // Only when the flag at 0x800A0000-0x7840 equals exactly 1 and the word at
            // 0x80070000-0x450C is nonzero is H+8 checked against that word.
            c.V1 = 0x800A0000u;
            c.V1 = unchecked(mem.ReadU32(c.V1 - 0x7840u));
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.A0 = 0x80070000u;
                c.A0 = unchecked(mem.ReadU32(c.A0 - 0x450Cu));
                if (c.A0 != 0u) {
                    c.V1 = 0x80040000u;
                    c.V1 = unchecked(mem.ReadU32(c.V1 - 0x4974u));
                    c.V0 = unchecked((uint)mem.ReadU16(c.V1 + 8u));
                    // On a mismatch H+0 is zeroed and, in source mode, the counter skips this
                    // 2048-byte block; no status is stored.
                    if (c.A0 != c.V0) {
                        mem.WriteU16(c.V1, (ushort)0);
                        c.V0 = 0x800A0000u;
                        c.V0 = unchecked(mem.ReadU32(c.V0 - 0x7858u));
                        if (c.V0 != 0u) {
                            c.V0 = 0x80090000u;
                            c.V0 = unchecked(mem.ReadU32(c.V0 + 0x78FCu));
                            c.V0 = unchecked(c.V0 + 1u);
                            c.At = 0x80090000u;
                            mem.WriteU32(c.At + 0x78FCu, c.V0);
                        }
                        return;
                    }
                    // A match clears the flag so later calls skip this check.
                    c.At = 0x800A0000u;
                    mem.WriteU32(c.At - 0x7840u, 0u);
                }
            }
            // H+0 must equal 0x160 and bits 10 to 14 of H+2 must equal the word at 0x80072BCC; for
            // example H+2 = 0x0C00 gives (0x0C00>>10)&31 = 3.
            c.A0 = 0x80040000u;
            c.A0 = unchecked(mem.ReadU32(c.A0 - 0x4974u));
            c.V0 = unchecked((uint)mem.ReadU16(c.A0));
            c.V1 = 0x160u;
            c.V0 = unchecked(c.V0 & 65535u);
            bool sameFile = false;
            if (c.V0 == c.V1) {
                c.V0 = unchecked((uint)mem.ReadU16(c.A0 + 2u));
                c.V1 = 0x80070000u;
                c.V1 = unchecked(mem.ReadU32(c.V1 + 0x2BCCu));
                c.V0 = unchecked(c.V0 >> 10);
                c.V0 = unchecked(c.V0 & 31u);
                sameFile = c.V0 == c.V1;
            }
            // Header rejected: in source mode the counter restarts at 0, then status 5 is stored
            // and H+0 is zeroed.
            if (!sameFile) {
                c.V0 = 0x800A0000u;
                c.V0 = unchecked(mem.ReadU32(c.V0 - 0x7858u));
                if (c.V0 != 0u) {
                    c.At = 0x80090000u;
                    mem.WriteU32(c.At + 0x78FCu, 0u);
                }
                else {
                    c.V0 = unchecked((uint)mem.ReadU16(c.A0));
                }
                c.V1 = 0x80040000u;
                c.V1 = unchecked(mem.ReadU32(c.V1 - 0x4974u));
                c.V0 = 5u;
                c.At = 0x80030000u;
                mem.WriteU32(c.At + 0x2EB0u, c.V0);
                mem.WriteU16(c.V1, (ushort)0);
                return;
            }
            // The sequence halfword is sign-extended while H+4 is read unsigned, so once the
            // counter reaches 0x8000 or more (0xFFFF becomes 0xFFFFFFFF) it can never match.
            c.V1 = 0x80040000u;
            c.V1 = unchecked((uint)(short)mem.ReadU16(c.V1 - 0x38A4u));
            c.V0 = unchecked((uint)mem.ReadU16(c.A0 + 4u));
            bool inSequence = false;
            // In order means the counter equals H+4 and the word at 0x80040000-0x3F04 is either
            // zero or equal to H+8.
            if (c.V1 == c.V0) {
                c.V1 = 0x80040000u;
                c.V1 = unchecked(mem.ReadU32(c.V1 - 0x3F04u));
                if (c.V1 == 0u) {
                    inSequence = true;
                }
                else {
                    c.V0 = unchecked((uint)mem.ReadU16(c.A0 + 8u));
                    inSequence = c.V1 == c.V0;
                }
            }
            // Out of order: the sequence state is cleared and the index at 0x80097954 is rewound
            // to the saved one at 0x80097958.
            if (!inSequence) {
                c.A0 = 0x80090000u;
                c.A0 = unchecked(mem.ReadU32(c.A0 + 0x7958u));
                c.A1 = 0x80090000u;
                c.A1 = unchecked(mem.ReadU32(c.A1 + 0x7954u));
                c.At = 0x80040000u;
                mem.WriteU32(c.At - 0x3F04u, 0u);
                c.At = 0x80040000u;
                mem.WriteU16(c.At - 0x38A4u, (ushort)0);
                // init_ring_status receives the saved index in A0 and in A1 the number of entries
                // since it, computed as current minus saved.
                c.A1 = unchecked(c.A1 - c.A0);
                c.RA = 0x8001CB84u;
                init_ring_status(c, m);
                c.V0 = 0x80090000u;
                c.V0 = unchecked(mem.ReadU32(c.V0 + 0x7958u));
                c.V1 = 0x80040000u;
                c.V1 = unchecked(mem.ReadU32(c.V1 - 0x4974u));
                c.At = 0x80090000u;
                mem.WriteU32(c.At + 0x7954u, c.V0);
                mem.WriteU16(c.V1, (ushort)0);
                c.V0 = 0x800A0000u;
                c.V0 = unchecked(mem.ReadU32(c.V0 - 0x7858u));
                // Status 6 either way; source mode also advances the counter past this block.
                if (c.V0 == 0u) {
                    c.V0 = 6u;
                }
                else {
                    c.V0 = 6u;
                    c.V0 = 0x80090000u;
                    c.V0 = unchecked(mem.ReadU32(c.V0 + 0x78FCu));
                    c.V0 = unchecked(c.V0 + 1u);
                    c.At = 0x80090000u;
                    mem.WriteU32(c.At + 0x78FCu, c.V0);
                    c.V0 = 6u;
                }
                c.At = 0x80030000u;
                mem.WriteU32(c.At + 0x2EB0u, c.V0);
                return;
            }
            // A nonzero H+4 marks a continuation block, which goes straight to status 0xA with no
            // limit checks.
            c.V1 = 0x80040000u;
            c.V1 = unchecked(mem.ReadU32(c.V1 - 0x4974u));
            c.V0 = unchecked((uint)mem.ReadU16(c.V1 + 4u));
            if (c.V0 != 0u) {
                c.V0 = 0xAu;
            }
            else {
                // First block (H+4 == 0): the sequence counter is reset and H+8 is stored in
                // 0x80040000-0x3F04, so later blocks must carry the same H+8.
                c.V0 = 0xAu;
                c.V0 = unchecked((uint)mem.ReadU16(c.V1 + 8u));
                c.V1 = 0x800A0000u;
                c.V1 = unchecked(mem.ReadU32(c.V1 - 0x7848u));
                c.At = 0x80040000u;
                mem.WriteU16(c.At - 0x38A4u, (ushort)0);
                c.V0 = unchecked(c.V0 & 65535u);
                c.At = 0x80040000u;
                mem.WriteU32(c.At - 0x3F04u, c.V0);
                // A limit of zero at 0x800A0000-0x7848 disables the bound check, since nothing
                // unsigned is below zero.
                if (c.V1 == 0u) {
                    c.V0 = unchecked((c.V0 < c.V1) ? 1u : 0u);
                }
                else {
                    c.V0 = unchecked((c.V0 < c.V1) ? 1u : 0u);
                    // H+8 at or above a nonzero limit: same rewind as the out-of-order case, plus
                    // the flag at 0x800A0000-0x7840 is set to 1 and status 7 is stored.
                    if (c.V0 == 0u) {
                        c.A0 = 0x80090000u;
                        c.A0 = unchecked(mem.ReadU32(c.A0 + 0x7958u));
                        c.A1 = 0x80090000u;
                        c.A1 = unchecked(mem.ReadU32(c.A1 + 0x7954u));
                        c.At = 0x80040000u;
                        mem.WriteU32(c.At - 0x3F04u, 0u);
                        c.At = 0x80040000u;
                        mem.WriteU16(c.At - 0x38A4u, (ushort)0);
                        c.A1 = unchecked(c.A1 - c.A0);
                        c.RA = 0x8001CC54u;
                        init_ring_status(c, m);
                        c.V0 = 0x80090000u;
                        c.V0 = unchecked(mem.ReadU32(c.V0 + 0x7958u));
                        c.V1 = 0x80040000u;
                        c.V1 = unchecked(mem.ReadU32(c.V1 - 0x4974u));
                        c.At = 0x80090000u;
                        mem.WriteU32(c.At + 0x7954u, c.V0);
                        mem.WriteU16(c.V1, (ushort)0);
                        c.V1 = 0x80040000u;
                        c.V1 = unchecked(mem.ReadU32(c.V1 - 0x3740u));
                        c.V0 = 1u;
                        c.At = 0x800A0000u;
                        mem.WriteU32(c.At - 0x7840u, c.V0);
                        // The word at 0x80040000-0x3740 is called through Dispatcher only when
                        // nonzero; RA is set first so the callee returns to the expected address.
                        if (c.V1 != 0u) {
                            c.RA = 0x8001CC94u;
                            Dispatcher.Call(c, m, c.V1);
                        }
                        c.V0 = 0x800A0000u;
                        c.V0 = unchecked(mem.ReadU32(c.V0 - 0x7858u));
                        if (c.V0 == 0u) {
                            c.V0 = 7u;
                        }
                        else {
                            c.V0 = 7u;
                            c.V0 = 0x80090000u;
                            c.V0 = unchecked(mem.ReadU32(c.V0 + 0x78FCu));
                            c.V0 = unchecked(c.V0 + 1u);
                            c.At = 0x80090000u;
                            mem.WriteU32(c.At + 0x78FCu, c.V0);
                            c.V0 = 7u;
                        }
                        c.At = 0x80030000u;
                        mem.WriteU32(c.At + 0x2EB0u, c.V0);
                        return;
                    }
                }
                // Tests whether (word at 0x800A0000-0x776C) - index - 1 is below H+6, all
                // unsigned: with 10 and index 3 it gives 6, so H+6 = 8 passes. If the index is at
                // least that word the subtraction wraps to a huge value and the test fails.
                c.V0 = 0x800A0000u;
                c.V0 = unchecked(mem.ReadU32(c.V0 - 0x776Cu));
                c.V1 = 0x80090000u;
                c.V1 = unchecked(mem.ReadU32(c.V1 + 0x7954u));
                c.A0 = 0x80040000u;
                c.A0 = unchecked(mem.ReadU32(c.A0 - 0x4974u));
                c.V0 = unchecked(c.V0 - c.V1);
                c.V1 = unchecked((uint)mem.ReadU16(c.A0 + 6u));
                c.V0 = unchecked(c.V0 - 1u);
                c.V0 = unchecked((c.V0 < c.V1) ? 1u : 0u);
                if (c.V0 != 0u) {
                    c.V0 = 0x800A0000u;
                    c.V0 = unchecked(mem.ReadU32(c.V0 - 0x7848u));
                    // With no limit at 0x800A0000-0x7848, H+0 becomes 1, the flag is set, the
                    // callback runs if present, and status 8 is stored.
                    if (c.V0 != 0u) {
                        c.V0 = 1u;
                    }
                    else {
                        c.V0 = 1u;
                        mem.WriteU16(c.A0, (ushort)c.V0);
                        c.V1 = 0x80040000u;
                        c.V1 = unchecked(mem.ReadU32(c.V1 - 0x3740u));
                        c.V0 = 1u;
                        c.At = 0x800A0000u;
                        mem.WriteU32(c.At - 0x7840u, c.V0);
                        if (c.V1 != 0u) {
                            c.RA = 0x8001CD40u;
                            Dispatcher.Call(c, m, c.V1);
                        }
                        c.V0 = 0x800A0000u;
                        c.V0 = unchecked(mem.ReadU32(c.V0 - 0x7858u));
                        if (c.V0 == 0u) {
                            c.V0 = 8u;
                        }
                        else {
                            c.V0 = 8u;
                            c.V0 = 0x80090000u;
                            c.V0 = unchecked(mem.ReadU32(c.V0 + 0x78FCu));
                            c.V0 = unchecked(c.V0 + 1u);
                            c.At = 0x80090000u;
                            mem.WriteU32(c.At + 0x78FCu, c.V0);
                            c.V0 = 8u;
                        }
                        c.At = 0x80030000u;
                        mem.WriteU32(c.At + 0x2EB0u, c.V0);
                        return;
                    }
                    // If the halfword at the address stored in 0x800A0000-0x7838 is nonzero, H+0
                    // is zeroed and status 9 is stored.
                    c.V0 = 0x800A0000u;
                    c.V0 = unchecked(mem.ReadU32(c.V0 - 0x7838u));
                    c.V0 = unchecked((uint)(short)mem.ReadU16(c.V0));
                    if (c.V0 == 0u) {
                        c.V0 = 1u;
                    }
                    else {
                        c.V0 = 1u;
                        mem.WriteU16(c.A0, (ushort)0);
                        c.V0 = 0x800A0000u;
                        c.V0 = unchecked(mem.ReadU32(c.V0 - 0x7858u));
                        if (c.V0 == 0u) {
                            c.V0 = 9u;
                        }
                        else {
                            c.V0 = 9u;
                            c.V0 = 0x80090000u;
                            c.V0 = unchecked(mem.ReadU32(c.V0 + 0x78FCu));
                            c.V0 = unchecked(c.V0 + 1u);
                            c.At = 0x80090000u;
                            mem.WriteU32(c.At + 0x78FCu, c.V0);
                            c.V0 = 9u;
                        }
                        c.At = 0x80030000u;
                        mem.WriteU32(c.At + 0x2EB0u, c.V0);
                        return;
                    }
                    // Otherwise V0 is 1 here, so H+0 becomes 1 before the eight header words are
                    // copied to the buffer at 0x800A0000-0x7838. The index is reset to 0 and the
                    // header pointer is redirected to that copy.
                    mem.WriteU16(c.A0, (ushort)c.V0);
                    c.A1 = 0x800A0000u;
                    c.A1 = unchecked(mem.ReadU32(c.A1 - 0x7838u));
                    c.A0 = 0x80040000u;
                    c.A0 = unchecked(mem.ReadU32(c.A0 - 0x4974u));
                    c.V1 = 0u;
                    c.At = 0x80090000u;
                    mem.WriteU32(c.At + 0x7954u, 0u);
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = unchecked(mem.ReadU32(c.A0));
                        c.A0 = unchecked(c.A0 + 4u);
                        c.V1 = unchecked(c.V1 + 1u);
                        mem.WriteU32(c.A1, c.V0);
                        c.V0 = unchecked((c.V1 < 8u) ? 1u : 0u);
                        if (c.V0 == 0u) break;
                        c.A1 = unchecked(c.A1 + 4u);
                    } while (true);
                    // Leaves A1 one word past the last copied word, the same way mem2mem ends.
                    c.A1 = unchecked(c.A1 + 4u);
                    c.V0 = 0x800A0000u;
                    c.V0 = unchecked(mem.ReadU32(c.V0 - 0x7838u));
                    c.At = 0x80040000u;
                    mem.WriteU32(c.At - 0x4974u, c.V0);
                }
                // Saves the current index at 0x80097958; an out-of-order block later rewinds to
                // this value.
                c.V0 = 0x80090000u;
                c.V0 = unchecked(mem.ReadU32(c.V0 + 0x7954u));
                c.At = 0x80090000u;
                mem.WriteU32(c.At + 0x7958u, c.V0);
                c.V0 = 0xAu;
            }
            // V0 is 0xA on both paths that reach here, then the sequence halfword is incremented
            // for the next block.
            c.At = 0x80030000u;
            mem.WriteU32(c.At + 0x2EB0u, c.V0);
            c.V0 = 0x80040000u;
            c.V0 = unchecked((uint)mem.ReadU16(c.V0 - 0x38A4u));
            c.V1 = 0x800A0000u;
            c.V1 = unchecked(mem.ReadU32(c.V1 - 0x776Cu));
            c.A0 = 0x80090000u;
            c.A0 = unchecked(mem.ReadU32(c.A0 + 0x7954u));
            c.V0 = unchecked(c.V0 + 1u);
            c.At = 0x80040000u;
            mem.WriteU16(c.At - 0x38A4u, (ushort)c.V0);
            c.V0 = 0x800A0000u;
            c.V0 = unchecked(mem.ReadU32(c.V0 - 0x7838u));
            // Destination = (word at 0x800A0000-0x7838) + slot*32 + index*2016, since ((index<<6)
            // - index)<<5 is index*63*32; with index 2 that is +4032. The result is kept at
            // 0x800A0000-0x783C for both transfer paths.
            c.V1 = unchecked(c.V1 << 5);
            c.V1 = unchecked(c.V1 + c.V0);
            c.V0 = unchecked(c.A0 << 6);
            c.V0 = unchecked(c.V0 - c.A0);
            c.V0 = unchecked(c.V0 << 5);
            c.A0 = 0x80040000u;
            c.A0 = unchecked(mem.ReadU32(c.A0 - 0x389Cu));
            c.V1 = unchecked(c.V1 + c.V0);
            c.At = 0x800A0000u;
            mem.WriteU32(c.At - 0x783Cu, c.V1);
            // The word at 0x80040000-0x389C selects one of two settings for the words addressed by
            // 0x80032E78 and 0x80032E7C. When it is zero, T0 becomes 0x11400100 instead of
            // 0x11000000, and T0 is what reaches dma_execute as its fifth argument.
            if (c.A0 == 0u) {
                c.T0 = 0x11000000u;
                c.V1 = 0x21020000u;
                c.V1 = unchecked(c.V1 | 0x843u);
                c.T0 = 0x11400000u;
                c.V0 = 0x80030000u;
                c.V0 = unchecked(mem.ReadU32(c.V0 + 0x2E78u));
                c.T0 = unchecked(c.T0 | 0x100u);
                mem.WriteU32(c.V0, c.V1);
            }
            else {
                c.T0 = 0x11000000u;
                c.V1 = 0x20000u;
                c.V0 = 0x80030000u;
                c.V0 = unchecked(mem.ReadU32(c.V0 + 0x2E78u));
                c.V1 = unchecked(c.V1 | 0x943u);
                mem.WriteU32(c.V0, c.V1);
                c.V1 = 0x80030000u;
                c.V1 = unchecked(mem.ReadU32(c.V1 + 0x2E7Cu));
                c.V0 = 0x1323u;
                mem.WriteU32(c.V1, c.V0);
            }
            // This is the last block when H+6 - 1 equals H+4; with H+6 = 4 the block with H+4 = 3
            // is last.
            c.V0 = 0x80040000u;
            c.V0 = unchecked(mem.ReadU32(c.V0 - 0x4974u));
            c.V1 = unchecked((uint)mem.ReadU16(c.V0 + 6u));
            c.V0 = unchecked((uint)mem.ReadU16(c.V0 + 4u));
            c.V1 = unchecked(c.V1 - 1u);
            if (c.V1 != c.V0) {
                c.V1 = 1u;
                c.V0 = 0x800A0000u;
                c.V0 = unchecked(mem.ReadU32(c.V0 - 0x7858u));
                if (c.V0 == 0u) {
                    // A2 ends up 0 and A3 is 0x1F8, so dma_execute gets block word (0<<16)|0x1F8
                    // with a sixth argument of 0.
                    c.A2 = 0x1F8u;
                    c.A0 = 3u;
                    c.A2 = 0u;
                    c.A1 = 0x800A0000u;
                    c.A1 = unchecked(mem.ReadU32(c.A1 - 0x783Cu));
                    c.A3 = 0x1F8u;
                    mem.WriteU32(c.SP + 0x10u, c.T0);
                    mem.WriteU32(c.SP + 0x14u, 0u);
                    mem.WriteU32(c.SP + 0x18u, 0u);
                    c.RA = 0x8001D030u;
                    dma_execute(c, m);
                }
                else {
                    // The +0x20 skips the 8-word header already read; 0x20 + 0x1F8*4 = 0x800,
                    // exactly one 2048-byte step, after which the counter advances.
                    c.A2 = 0x1F8u;
                    c.A3 = 0u;
                    c.A1 = 0x80090000u;
                    c.A1 = unchecked(mem.ReadU32(c.A1 + 0x78FCu));
                    c.A0 = 0x800A0000u;
                    c.A0 = unchecked(mem.ReadU32(c.A0 - 0x783Cu));
                    c.A1 = unchecked(c.A1 << 11);
                    c.A1 = unchecked(c.A1 + c.V0);
                    c.A1 = unchecked(c.A1 + 0x20u);
                    c.RA = 0x8001CFECu;
                    mem2mem(c, m);
                    c.V0 = 0x80090000u;
                    c.V0 = unchecked(mem.ReadU32(c.V0 + 0x78FCu));
                    c.V0 = unchecked(c.V0 + 1u);
                    c.At = 0x80090000u;
                    mem.WriteU32(c.At + 0x78FCu, c.V0);
                }
            }
            else {
                // The last block sets the word at 0x80070000+0x30D4 to 1 and passes 1 as
                // dma_execute's sixth argument, which makes it set its channel bit rather than
                // clear it.
                c.V1 = 1u;
                c.V0 = 0x800A0000u;
                c.V0 = unchecked(mem.ReadU32(c.V0 - 0x7858u));
                c.At = 0x80070000u;
                mem.WriteU32(c.At + 0x30D4u, c.V1);
                if (c.V0 == 0u) {
                    c.A2 = 0x1F8u;
                    c.A0 = 3u;
                    c.A2 = 0u;
                    c.A1 = 0x800A0000u;
                    c.A1 = unchecked(mem.ReadU32(c.A1 - 0x783Cu));
                    c.A3 = 0x1F8u;
                    mem.WriteU32(c.SP + 0x10u, c.T0);
                    mem.WriteU32(c.SP + 0x14u, c.V1);
                    mem.WriteU32(c.SP + 0x18u, 0u);
                    c.RA = 0x8001CF8Cu;
                    dma_execute(c, m);
                }
                else {
                    c.A2 = 0x1F8u;
                    c.A3 = 1u;
                    c.A1 = 0x80090000u;
                    c.A1 = unchecked(mem.ReadU32(c.A1 + 0x78FCu));
                    c.A0 = 0x800A0000u;
                    c.A0 = unchecked(mem.ReadU32(c.A0 - 0x783Cu));
                    c.A1 = unchecked(c.A1 << 11);
                    c.A1 = unchecked(c.A1 + c.V0);
                    c.A1 = unchecked(c.A1 + 0x20u);
                    c.RA = 0x8001CF48u;
                    mem2mem(c, m);
                    c.V0 = 0x80090000u;
                    c.V0 = unchecked(mem.ReadU32(c.V0 + 0x78FCu));
                    c.V0 = unchecked(c.V0 + 1u);
                    c.At = 0x80090000u;
                    mem.WriteU32(c.At + 0x78FCu, c.V0);
                }
                // After the final block the word at 0x80070000-0x4510 becomes the value that the
                // H+2 check compares against, and the sequence state is cleared.
                c.V0 = 0x80070000u;
                c.V0 = unchecked(mem.ReadU32(c.V0 - 0x4510u));
                c.At = 0x80040000u;
                mem.WriteU16(c.At - 0x38A4u, (ushort)0);
                c.At = 0x80040000u;
                mem.WriteU32(c.At - 0x3F04u, 0u);
                c.At = 0x80070000u;
                mem.WriteU32(c.At + 0x2BCCu, c.V0);
            }
            // Every completed transfer restores 0x1325 at the word addressed by 0x80032E7C, sets
            // H+0 to 3 and advances the index by one.
            c.V1 = 0x80030000u;
            c.V1 = unchecked(mem.ReadU32(c.V1 + 0x2E7Cu));
            c.V0 = 0x1325u;
            mem.WriteU32(c.V1, c.V0);
            c.V1 = 0x80040000u;
            c.V1 = unchecked(mem.ReadU32(c.V1 - 0x4974u));
            c.V0 = 3u;
            mem.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = 0x80090000u;
            c.V0 = unchecked(mem.ReadU32(c.V0 + 0x7954u));
            c.V1 = 0x800A0000u;
            c.V1 = unchecked(mem.ReadU32(c.V1 - 0x7858u));
            c.V0 = unchecked(c.V0 + 1u);
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 0x7954u, c.V0);
            // data_ready_callback runs only in source mode and only while the word at
            // 0x80070000+0x30D4 is nonzero.
            if (c.V1 != 0u) {
                c.V0 = 0x80070000u;
                c.V0 = unchecked(mem.ReadU32(c.V0 + 0x30D4u));
                if (c.V0 != 0u) {
                    c.RA = 0x8001D090u;
                    data_ready_callback(c, m);
                }
            }
        }

        /// <summary>
        /// Copies A2 32-bit words from A1 to A0, advancing both by 4 each time; A2 = 0 copies
        /// nothing, otherwise both end at their start plus 4*A2. A3 is not read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void mem2mem(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = unchecked(c.SP - 8u);
            if (c.A2 == 0u) {
                c.V1 = 0u;
            }
            else {
                c.V1 = 0u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = unchecked(mem.ReadU32(c.A1));
                    c.A1 = unchecked(c.A1 + 4u);
                    c.V1 = unchecked(c.V1 + 1u);
                    mem.WriteU32(c.A0, c.V0);
                    c.V0 = unchecked((c.V1 < c.A2) ? 1u : 0u);
                    if (c.V0 == 0u) break;
                    c.A0 = unchecked(c.A0 + 4u);
                } while (true);
                c.A0 = unchecked(c.A0 + 4u);
            }
            c.SP = unchecked(c.SP + 8u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void dma_execute(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Saves S0 to S5 and RA in a 0x38-byte frame and keeps the arguments in S registers:
            // S0 channel, S2 address, S3 and S4 the two halves of the block word.
            c.SP = unchecked(c.SP - 0x38u);
            mem.WriteU32(c.SP + 0x18u, c.S0);
            c.S0 = unchecked(c.A0);
            mem.WriteU32(c.SP + 0x20u, c.S2);
            c.S2 = unchecked(c.A1);
            mem.WriteU32(c.SP + 0x24u, c.S3);
            c.S3 = unchecked(c.A2);
            mem.WriteU32(c.SP + 0x28u, c.S4);
            c.S4 = unchecked(c.A3);
            c.A0 = 0u;
            // Each channel owns a 16-byte group based at 0x1F801080 + channel*16, and +8 within it
            // is the word polled here.
            c.A1 = unchecked(c.S0 << 4);
            c.V0 = 0x1000000u;
            mem.WriteU32(c.SP + 0x30u, c.RA);
            mem.WriteU32(c.SP + 0x2Cu, c.S5);
            mem.WriteU32(c.SP + 0x1Cu, c.S1);
            c.At = 0x1F800000u;
            c.At = unchecked(c.A1 + c.At);
            c.V1 = unchecked(mem.ReadU32(c.At + 0x1088u));
            // The fifth and sixth arguments are the caller's stack slots SP+0x10 and SP+0x14,
            // reached through the frame just allocated.
            c.S5 = unchecked(mem.ReadU32(c.SP + 0x48u));
            c.S1 = unchecked((byte)mem.ReadU8(c.SP + 0x4Cu));
            c.V1 = unchecked(c.V1 & c.V0);
            // If bit 0x1000000 is set, it polls until the bit clears or 0x10000 checks pass; on
            // timeout, printf receives the pointer 0x800109E8 and the current word, and the
            // transfer still proceeds.
            if (c.V1 == 0u) {
                c.V0 = unchecked((uint)c.S1 & 255u);
            }
            else {
                c.V0 = unchecked((uint)c.S1 & 255u);
                c.A2 = 0x10000u;
                c.V1 = 0x1000000u;
                bool timedOut = false;
                do
                {
                    Interrupts.Poll(c, m);
                    if (c.A0 == c.A2) {
                        timedOut = true;
                        break;
                    }
                    c.At = 0x1F800000u;
                    c.At = unchecked(c.A1 + c.At);
                    c.V0 = unchecked(mem.ReadU32(c.At + 0x1088u));
                    c.V0 = unchecked(c.V0 & c.V1);
                    if (c.V0 == 0u) break;
                    c.A0 = unchecked(c.A0 + 1u);
                } while (true);
                if (timedOut) {
                    c.At = 0x1F800000u;
                    c.At = unchecked(c.A1 + c.At);
                    c.A1 = unchecked(mem.ReadU32(c.At + 0x1088u));
                    c.A0 = 0x80010000u;
                    c.A0 = unchecked(c.A0 + 0x9E8u);
                    c.RA = 0x8001D1A0u;
                    printf(c, m);
                    c.V0 = unchecked((uint)c.S1 & 255u);
                }
                else {
                    c.A0 = unchecked(c.A0 + 1u);
                    c.V0 = unchecked((uint)c.S1 & 255u);
                }
            }
            Interrupts.Poll(c, m);
            c.A1 = 1u;
            // A sixth argument of 1 sets bit (1<<channel) in byte +2 of the block addressed by
            // 0x80032E84; any other value clears it. Channel 3 uses mask 0x08.
            if (c.V0 != c.A1) {
                c.V0 = unchecked(c.A1 << (int)(c.S0 & 31));
                c.V1 = 0x80030000u;
                c.V1 = unchecked(mem.ReadU32(c.V1 + 0x2E84u));
                c.A0 = unchecked((uint)mem.ReadU8(c.V1 + 0x2u));
                c.V0 = unchecked(~c.V0);
                c.A0 = unchecked(c.A0 & c.V0);
            }
            else {
                c.V0 = unchecked(c.A1 << (int)(c.S0 & 31));
                c.V1 = 0x80030000u;
                c.V1 = unchecked(mem.ReadU32(c.V1 + 0x2E84u));
                c.A0 = unchecked((uint)mem.ReadU8(c.V1 + 0x2u));
                c.A0 = unchecked(c.A0 | c.V0);
            }
            mem.WriteU8(c.V1 + 0x2u, (byte)c.A0);
            // The word read here is only stored to the local slot SP+0x10.
            c.V0 = 0x80030000u;
            c.V0 = unchecked(mem.ReadU32(c.V0 + 0x2E84u));
            c.V0 = unchecked(mem.ReadU32(c.V0));
            mem.WriteU32(c.SP + 0x10u, c.V0);
            // Sets bit channel*4+3 in the word addressed by 0x80032E80; channel 3 gives bit 15,
            // mask 0x8000.
            c.A2 = unchecked(c.S0 << 2);
            c.A2 = unchecked(c.A2 + 3u);
            c.V1 = 1u;
            c.V1 = unchecked(c.V1 << (int)(c.A2 & 31));
            c.A1 = 0x1F800000u;
            c.A1 = unchecked(c.A1 | 0x1080u);
            c.V0 = unchecked(c.S0 << 4);
            c.A1 = unchecked(c.V0 + c.A1);
            c.A0 = 0x80030000u;
            c.A0 = unchecked(mem.ReadU32(c.A0 + 0x2E80u));
            c.V0 = unchecked(c.S3 << 16);
            c.A2 = unchecked(mem.ReadU32(c.A0));
            c.V0 = unchecked(c.V0 | c.S4);
            c.A2 = unchecked(c.A2 | c.V1);
            mem.WriteU32(c.A0, c.A2);
            // Order within the group: address at +0, block word (S3<<16)|S4 at +4, then the fifth
            // argument at +8 only after the wait below.
            mem.WriteU32(c.A1, c.S2);
            c.A1 = unchecked(c.A1 + 4u);
            mem.WriteU32(c.A1, c.V0);
            c.V1 = 0x80030000u;
            c.V1 = unchecked(mem.ReadU32(c.V1 + 0x2E68u));
            c.V0 = unchecked(mem.ReadU8(c.V1));
            c.V0 = unchecked(c.V0 & 64u);
            // Waits until bit 6 of the byte addressed by 0x80032E68 is set; both branches leave A1
            // at group +8.
            if (c.V0 != 0u) {
                c.A1 = unchecked(c.A1 + 4u);
            }
            else {
                c.A1 = unchecked(c.A1 + 4u);
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = unchecked((uint)mem.ReadU8(c.V1));
                    c.V0 = unchecked(c.V0 & 64u);
                } while (c.V0 == 0u);
            }
            // Stores the fifth argument at +8 and reads it back into the local slot.
            mem.WriteU32(c.A1, c.S5);
            c.V0 = unchecked(mem.ReadU32(c.A1));
            mem.WriteU32(c.SP + 0x10u, c.V0);
            // Restores every saved register in reverse and releases the frame, so the caller's S
            // registers survive the call.
            c.RA = unchecked(mem.ReadU32(c.SP + 0x30u));
            c.S5 = unchecked(mem.ReadU32(c.SP + 0x2Cu));
            c.S4 = unchecked(mem.ReadU32(c.SP + 0x28u));
            c.S3 = unchecked(mem.ReadU32(c.SP + 0x24u));
            c.S2 = unchecked(mem.ReadU32(c.SP + 0x20u));
            c.S1 = unchecked(mem.ReadU32(c.SP + 0x1Cu));
            c.S0 = unchecked(mem.ReadU32(c.SP + 0x18u));
            c.SP = unchecked(c.SP + 0x38u);
        }
    }
}
