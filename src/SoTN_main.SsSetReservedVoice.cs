/*
 * Keeps up to sixteen slots in tables in the memory image: a per-slot state byte at
 * 0x80090000+30952 (0 free, 1 claimed or finished, 2 header parsed with body pending), an
 * open-slot counter at 0x800A0000-30708, and per-slot words for SPU address, body size and several
 * header pointers. SsVabOpenHeadWithMode claims a slot, parses the header and fixes an SPU
 * address. SsVabTransBody, SsVabTransBodyPartly or SsVabFakeBody then move that slot from state 2
 * to 1, and SsVabClose frees a state-1 slot. Arguments arrive in A0–A3 and results leave in V0,
 * and each method restores the RA and S registers it spills.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled {
    public static partial class SoTN_main {
        /// <summary>
        /// Accepts only values 1..24 in the low byte of A0. Zero and 25..255 return 0xFF and store
        /// nothing. A valid byte is stored at 0x80080000+28648 and read back as the result, so A0 =
        /// 0x110 passes its low byte 0x10 and returns 0x10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsSetReservedVoice(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V1 = (c.A0) & (0xFF);
            c.V0 = ((c.V1) < (25)) ? 1u : 0;
            // V0 is 0 for a low byte of 25 or more, so this one test rejects both the too-large
            // case and the zero case.
            if (((c.V0) == (0)) || ((c.V1) == (0)))
            {
                c.V0 = 0xFF;
                return;
            }
            c.At = 0x80080000;
            a.WriteU8((c.At + 28648), (byte)(c.A0));
            c.V0 = 0x80080000;
            c.V0 = (a.ReadU8(c.V0 + 28648));
        }

        /// <summary>
        /// Closes the slot in A0 only if its unsigned 16-bit id is below 16 and its state byte is
        /// 1. The slot's stored SPU address goes to SpuFree, the state byte returns to 0 and the
        /// open-slot counter drops by one. Any other id or state, including 2, leaves every table
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsVabClose(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = ((c.SP) - 0x18);
            c.V0 = (c.A0) & (0xFFFF);
            // Unsigned 16-bit compare: ids 0..15 pass, and anything else, 0xFFFF included, goes
            // straight to the epilogue.
            c.V0 = ((c.V0) < (0x10)) ? 1u : 0;
            a.WriteU32((c.SP + 0x14), c.RA);
            if ((c.V0) == (0))
            {
                a.WriteU32((c.SP + 0x10), c.S0);
            } else
            {
                a.WriteU32((c.SP + 0x10), c.S0);
                c.V0 = ((c.A0) << (0x10));
                // Sign-extends the low 16 bits of the id, which then indexes the per-slot state
                // byte table.
                c.S0 = (uint)((int)(c.V0) >> 0x10);
                c.At = 0x80090000;
                c.At = ((c.At) + (c.S0));
                c.V1 = (a.ReadU8(c.At + 30952));
                c.V0 = 0x1;
                if ((c.V1) != (c.V0))
                {
                    c.V0 = ((c.S0) << (0x2));
                } else
                {
                    c.V0 = ((c.S0) << (0x2));
                    c.At = 0x800A0000;
                    c.At = ((c.At) + (c.V0));
                    // Slot times four selects the slot's word in the SPU-address table that
                    // SsVabOpenHeadWithMode fills at StoreAddresses.
                    c.A0 = (a.ReadU32(c.At - 30704));
                    c.RA = 0x8002121C;
                    SpuFree(c, m);
                    c.At = 0x80090000;
                    c.At = ((c.At) + (c.S0));
                    // The slot is marked free only after SpuFree returns. The counter then undoes
                    // the increment made when the slot was claimed.
                    a.WriteU8((c.At + 30952), (byte)(0));
                    c.V0 = 0x800A0000;
                    c.V0 = (a.ReadU16(c.V0 - 30708));
                    c.V0 = ((c.V0) - (0x1));
                    c.At = 0x800A0000;
                    a.WriteU16((c.At - 30708), (ushort)(c.V0));
                }
            }
            c.RA = (a.ReadU32(c.SP + 0x14));
            c.S0 = (a.ReadU32(c.SP + 0x10));
            c.SP = ((c.SP) + (0x18));
        }

        /// <summary>
        /// Opens a header and its body from one buffer. A0 goes to SsVabOpenHead with A1 = -1, so
        /// any free slot is taken, and -1 from that call is returned as is. Otherwise the body
        /// address is read from the per-slot table at 0x800A0000-30636, which header parsing sets
        /// to the byte after the size table. SsVabTransBody then sends that body, and its slot id
        /// or -1 is returned sign-extended from 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsVabOpen(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = ((c.SP) - (0x18));
            a.WriteU32((c.SP + 0x10), c.RA);
            c.A1 = 0xFFFFFFFF;
            c.RA = 0x80021264;
            SsVabOpenHead(c, m);
            c.V1 = c.V0;
            c.V0 = ((c.V1) << (0x10));
            // Sign-extension makes a 0xFFFF result compare equal to the -1 constant below.
            c.A1 = (uint)((int)(c.V0) >> 0x10);
            c.V0 = 0xFFFFFFFF;
            if ((c.A1) == (c.V0))
            {
                c.V0 = ((c.A1) << (0x2));
            } else
            {
                c.V0 = ((c.A1) << (0x2));
                c.At = 0x800A0000;
                c.At = ((c.At) + (c.V0));
                c.A0 = (a.ReadU32(c.At - 30636));
                c.RA = 0x80021290;
                SsVabTransBody(c, m);
                c.V1 = c.V0;
            }
            // V1 holds either the -1 from SsVabOpenHead or the SsVabTransBody result. Both are
            // narrowed to 16 bits and sign-extended.
            c.V0 = ((c.V1) << (0x10));
            c.V0 = (uint)((int)(c.V0) >> 0x10);
            c.RA = (a.ReadU32(c.SP + 0x10));
            c.SP = ((c.SP) + (0x18));
        }

        /// <summary>
        /// Completes a slot without moving any data. If the 16-bit id in A0 is below 17 and the
        /// slot is in state 2, the transfer flag is cleared with _spu_setInTransfer(0), the state
        /// becomes 1 and the id is returned. Otherwise V0 is -1 and no flag or table is touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsVabFakeBody(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = ((c.SP) - (0x18));
            c.V0 = (c.A0) & (0xFFFF);
            // The bound here is 17, not 16 as in SsVabClose, so id 16 also reaches the state
            // check.
            c.V0 = ((c.V0) < (0x11)) ? 1u : 0;
            a.WriteU32((c.SP + 0x14), c.RA);
            if ((c.V0) == (0))
            {
                a.WriteU32((c.SP + 0x10), c.S0);
            } else
            {
                a.WriteU32((c.SP + 0x10), c.S0);
                c.V0 = ((c.A0) << (0x10));
                c.S0 = (uint)((int)(c.V0) >> 0x10);
                c.At = 0x80090000;
                c.At = ((c.At) + (c.S0));
                c.V1 = (a.ReadU8(c.At + 30952));
                c.V0 = 0x2;
                if ((c.V1) == (c.V0))
                {
                    c.A0 = 0;
                    c.RA = 0x800212EC;
                    _spu_setInTransfer(c, m);
                    c.V0 = 0x1;
                    c.At = 0x80090000;
                    c.At = ((c.At) + (c.S0));
                    a.WriteU8((c.At + 30952), (byte)(c.V0));
                    c.V0 = c.S0;
                    // Jumps over the default -1 so the slot id remains the result.
                    goto Exit;
                }
            }
            c.V0 = 0xFFFFFFFF;
            Exit:
            c.RA = (a.ReadU32(c.SP + 0x14));
            c.S0 = (a.ReadU32(c.SP + 0x10));
            c.SP = ((c.SP) + (0x18));
        }

        /// <summary>
        /// Opens a header in mode 0. A0, the header address, passes through. A1 is narrowed to a
        /// signed 16-bit slot id, where -1 asks for any free slot. A2 = A3 = 0, so
        /// SsVabOpenHeadWithMode obtains the SPU area itself through SpuMalloc. The slot id or -1
        /// comes back sign-extended from 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsVabOpenHead(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = ((c.SP) - (0x18));
            a.WriteU32((c.SP + 0x10), c.RA);
            c.A1 = ((c.A1) << (0x10));
            c.A1 = (uint)((int)(c.A1) >> 0x10);
            c.A2 = 0;
            c.A3 = 0;
            c.RA = 0x80021338;
            SsVabOpenHeadWithMode(c, m);
            c.V0 = ((c.V0) << (0x10));
            c.V0 = (uint)((int)(c.V0) >> 0x10);
            c.RA = (a.ReadU32(c.SP + 0x10));
            c.SP = ((c.SP) + (0x18));
        }

        /// <summary>
        /// Like SsVabOpenHead but in mode 1. The caller's A2 moves to A3 and is used directly as
        /// the SPU address with no SpuMalloc call. It must still fit under the 0x80000 limit
        /// together with the body size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsVabOpenHeadSticky(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = ((c.SP) - (0x18));
            a.WriteU32((c.SP + 0x10), c.RA);
            // A2 is copied to A3 before A2 is overwritten with the mode value. Swapping these two
            // lines would lose the caller's address.
            c.A3 = c.A2;
            c.A1 = ((c.A1) << (0x10));
            c.A1 = (uint)((int)(c.A1) >> 0x10);
            c.A2 = 0x1;
            c.RA = 0x8002136C;
            SsVabOpenHeadWithMode(c, m);
            c.V0 = ((c.V0) << (0x10));
            c.V0 = (uint)((int)(c.V0) >> 0x10);
            c.RA = (a.ReadU32(c.SP + 0x10));
            c.SP = ((c.SP) + (0x18));
        }

        /// <summary>
        /// Passes the same arguments to SsVabOpenHeadWithMode as SsVabOpenHeadSticky: mode 1, with
        /// the caller's A2 as the SPU address. It returns the sign-extended slot id or -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsVabFakeHead(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = ((c.SP) - (0x18));
            a.WriteU32((c.SP + 0x10), c.RA);
            c.A3 = c.A2;
            c.A1 = ((c.A1) << (0x10));
            c.A1 = (uint)((int)(c.A1) >> 0x10);
            c.A2 = 0x1;
            c.RA = 0x800213A0;
            SsVabOpenHeadWithMode(c, m);
            c.V0 = ((c.V0) << (0x10));
            c.V0 = (uint)((int)(c.V0) >> 0x10);
            c.RA = (a.ReadU32(c.SP + 0x10));
            c.SP = ((c.SP) + (0x18));
        }

        /// <summary>
        /// Claims a slot and parses the header at A0. A1 is the wanted id, or -1 for any free slot.
        /// A2 is the mode: 0 allocates with SpuMalloc, and nonzero uses A3 as the SPU address. On
        /// success the slot is in state 2, its header, record-area, second-area and body pointers,
        /// SPU address and body size are stored, and the id is returned with the transfer flag left
        /// at 1. Every failure returns -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsVabOpenHeadWithMode(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // The frame reserves 0x400 bytes at SP+0x10 for a local table of 256 size words, with
            // save slots for S0–S6 and RA above it.
            c.SP = ((c.SP) - (0x438));
            a.WriteU32((c.SP + 0x424), c.S3);
            c.S3 = c.A0;
            a.WriteU32((c.SP + 0x418), c.S0);
            c.S0 = c.A1;
            a.WriteU32((c.SP + 0x420), c.S2);
            // S2 starts at 16, one past the last slot. If no slot gets claimed it stays 16, and
            // CheckSlot sends control to failure.
            c.S2 = 0x10;
            a.WriteU32((c.SP + 0x430), c.S6);
            c.S6 = c.A3;
            a.WriteU32((c.SP + 0x42C), c.S5);
            c.S5 = c.A2;
            a.WriteU32((c.SP + 0x434), c.RA);
            a.WriteU32((c.SP + 0x428), c.S4);
            a.WriteU32((c.SP + 0x41C), c.S1);
            c.RA = 0x800213F4;
            _spu_getInTransfer(c, m);
            c.V1 = 0x1;
            // If a transfer is already flagged, -1 is returned at once without touching the flag
            // or any slot.
            if ((c.V0) != (c.V1))
            {
                c.S1 = c.S0;
            } else
            {
                c.S1 = c.S0;
                c.V0 = 0xFFFFFFFF;
                goto Exit;
            }
            c.A0 = 0x1;
            c.RA = 0x80021410;
            _spu_setInTransfer(c, m);
            c.V0 = ((c.S0) << (0x10));
            c.V1 = (uint)((int)(c.V0) >> 0x10);
            // Signed test: an id of 16 or more skips to the code after this block. That code
            // clears the flag and returns -1 without claiming a slot or changing the counter.
            c.V0 = ((int)(c.V1) < (0x10)) ? 1u : 0;
            if ((c.V0) == (0))
            {
                c.V0 = 0xFFFFFFFF;
            } else
            {
                c.V0 = 0xFFFFFFFF;
                // -1 means pick any slot. Any other id below 16 is claimed only if its state byte
                // is 0.
                if ((c.V1) != (c.V0))
                {
                    c.A1 = 0;
                } else
                {
                    c.A1 = 0;
                    // Scans from slot 0 for the first state byte equal to 0. With slots 0 and 1 in
                    // use and slot 2 free, A1 stops at 2 and that slot is marked 1.
                    while (true)
                    {
                        Poll(c, m);
                        c.At = 0x80090000;
                        c.At = ((c.At) + (c.A1));
                        c.V0 = (a.ReadU8(c.At + 30952));
                        if ((c.V0) == (0))
                        {
                            c.V0 = 0x1;
                            goto ClaimFreeSlot;
                        }
                        c.V0 = 0x1;
                        c.A1 = ((c.A1) + (0x1));
                        c.V0 = ((int)(c.A1) < (0x10)) ? 1u : 0;
                        if ((c.V0) == (0))
                        {
                            break;
                        }
                        c.V0 = ((c.S2) << (0x10));
                    }
                    // The scan found nothing, so S2 is still 16 and CheckSlot rejects it.
                    c.V0 = ((c.S2) << (0x10));
                    goto CheckSlot;
                    ClaimFreeSlot:
                    c.At = 0x80090000;
                    c.At = ((c.At) + (c.A1));
                    // Marks the slot as claimed before parsing so later scans skip it. Every later
                    // failure resets it to 0.
                    a.WriteU8((c.At + 30952), (byte)(c.V0));
                    c.V0 = 0x800A0000;
                    c.V0 = (a.ReadU16(c.V0 - 30708));
                    c.S2 = c.A1;
                    goto CountOpened;
                }
                c.At = 0x80090000;
                c.At = ((c.At) + (c.V1));
                c.V0 = (a.ReadU8(c.At + 30952));
                // A requested slot that is already in use leaves S2 at 16, so the request fails
                // like a full table.
                if ((c.V0) != (0))
                {
                    c.V0 = ((c.S2) << (0x10));
                    goto CheckSlot;
                }
                c.V0 = ((c.S2) << (0x10));
                c.V0 = 0x1;
                c.At = 0x80090000;
                c.At = ((c.At) + (c.V1));
                a.WriteU8((c.At + 30952), (byte)(c.V0));
                c.V0 = 0x800A0000;
                c.V0 = (a.ReadU16(c.V0 - 30708));
                c.S2 = c.S1;
                CountOpened:
                c.V0 = ((c.V0) + (0x1));
                c.At = 0x800A0000;
                a.WriteU16((c.At - 30708), (ushort)(c.V0));
                c.V0 = ((c.S2) << (0x10));
                CheckSlot:
                c.A3 = (uint)((int)(c.V0) >> 0x10);
                c.V0 = ((int)(c.A3) < (0x10)) ? 1u : 0;
                if ((c.V0) != (0))
                {
                    c.A2 = c.S3;
                    goto ReadHeader;
                }
                c.A2 = c.S3;
            }
            c.A0 = 0;
            c.RA = 0x800214D4;
            _spu_setInTransfer(c, m);
            c.V0 = 0xFFFFFFFF;
            goto Exit;
            ReadHeader:
            c.V0 = ((c.A3) << (0x2));
            c.At = 0x80040000;
            c.At = ((c.At) + (c.V0));
            // Records the raw header address for this slot in the table at 0x80040000-14060.
            a.WriteU32((c.At - 14060), (c.A2));
            c.V1 = 0x560000;
            c.A0 = c.S3;
            c.A1 = (a.ReadU32(c.A0));
            c.V1 = ((c.V1) | (0x4142));
            c.V0 = ((c.A1) >> (0x8));
            // The upper three bytes of the first header word must equal the constant assembled in
            // V1. Any other value frees the slot and fails.
            if ((c.V0) == (c.V1))
            {
                // A2 now points 0x20 bytes in, past the fixed header, where the 16-byte records
                // begin.
                c.A2 = ((c.A2) + (0x20));
            } else
            {
                c.A2 = ((c.A2) + (0x20));
                c.At = 0x80090000;
                c.At = ((c.At) + (c.A3));
                a.WriteU8((c.At + 30952), (byte)(0));
                c.A0 = 0;
                goto Fail;
            }
            c.V1 = ((c.A1) & (0xFF));
            c.V0 = (uint)(0x70);
            // The record limit is 0x80 only when the first word's low byte is 0x70 and the signed
            // word at offset 4 is at least 5. Every other header gets 0x40. The limit is stored as
            // 16 bits at 0x80070000-15468.
            if ((c.V1) != (c.V0))
            {
                c.V0 = (uint)(0x40);
            } else
            {
                c.V0 = (uint)(0x40);
                c.V0 = (a.ReadU32(c.A0 + 4));
                c.V0 = ((int)(c.V0) < (0x5)) ? 1u : 0;
                if ((c.V0) != (0))
                {
                    c.V0 = (uint)(0x40);
                } else
                {
                    c.V0 = (uint)(0x40);
                    c.V0 = (uint)(0x80);
                }
            }
            c.At = 0x80070000;
            a.WriteU16((c.At - 15468), (ushort)(c.V0));
            c.V0 = (a.ReadU16(c.A0 + 18));
            c.V1 = 0x80070000;
            c.V1 = (uint)((short)(a.ReadU16(c.V1 - 15468)));
            c.V0 = ((int)(c.V1) < (int)(c.V0)) ? 1u : 0;
            // If the 16-bit count at header offset 18 is above the limit, parsing stops and
            // control drops to the code that frees the slot and fails.
            if ((c.V0) != (0))
            {
                c.S3 = c.A2;
            } else
            {
                c.S3 = c.A2;
                c.V0 = ((c.S2) << (0x10));
                c.V0 = (uint)((int)(c.V0) >> 0xE);
                c.At = 0x80040000;
                c.At = ((c.At) + (c.V0));
                // Stores the record-area start, header+0x20, for this slot. Shifting slot<<16 then
                // >>14 gives the sign-extended id times four, one word per slot.
                a.WriteU32((c.At - 14136), (c.A2));
                c.V0 = ((c.V1) << (0x4));
                // The record area spans the full limit, not the count at offset 18. With limit
                // 0x40 the next area starts at header+0x20+0x400.
                c.A2 = ((c.S3) + (c.V0));
                c.A1 = 0;
                if ((int)(c.V1) <= (int)(0))
                {
                    c.S0 = 0;
                } else
                {
                    c.S0 = 0;
                    c.A3 = (c.V1);
                    c.V1 = c.S3;
                    // Visits all limit records and writes into each record's word at +8 how many
                    // earlier records had a nonzero first byte. First bytes 5, 0, 3 give 0, 1, 1.
                    while (true)
                    {
                        Poll(c, m);
                        c.V0 = (a.ReadU8(c.V1));
                        if ((c.V0) == (0))
                        {
                            a.WriteU32((c.V1 + 8), (c.S0));
                        } else
                        {
                            a.WriteU32((c.V1 + 8), (c.S0));
                            c.S0 = ((c.S0) + (0x1));
                        }
                        c.A1 = ((c.A1) + (0x1));
                        c.V0 = ((int)(c.A1) < (int)(c.A3)) ? 1u : 0;
                        if ((c.V0) == (0))
                        {
                            break;
                        }
                        c.V1 = ((c.V1) + (0x10));
                    }
                    c.V1 = ((c.V1) + (0x10));
                }
                c.S0 = 0;
                c.A1 = ((c.SP) + (0x10));
                c.V0 = ((c.S2) << (0x10));
                c.V0 = (uint)((int)(c.V0) >> 0xE);
                c.T0 = ((c.SP) + (0x410));
                c.At = 0x80040000;
                c.At = ((c.At) + (c.V0));
                // Stores the start of the area that follows the records for this slot.
                a.WriteU32((c.At - 13992), (c.A2));
                c.V0 = (a.ReadU16(c.A0 + 18));
                c.S4 = (a.ReadU8(c.A0 + 22));
                // Skips 512 bytes per counted entry (offset 18) to reach a table of 16-bit values.
                // S4 is the byte at header offset 22.
                c.V0 = ((c.V0) << (0x9));
                c.A2 = ((c.A2) + (c.V0));
                c.V0 = ((c.S4) << (0x2));
                c.A3 = ((c.V0) + (c.A1));
                // Runs 256 times over the local table but fills only entries 0..S4 inclusive. Each
                // is the next 16-bit value times 4, or times 8 when the word at offset 4 is 5 or
                // more, and S0 sums them. A2 still advances 2 bytes every pass, so it ends 512
                // bytes past the table start.
                while (true)
                {
                    Poll(c, m);
                    c.V0 = ((int)(c.A3) < (int)(c.A1)) ? 1u : 0;
                    if ((c.V0) == (0))
                    {
                        c.V0 = (a.ReadU32(c.A0 + 4));
                        c.V1 = (a.ReadU16(c.A2));
                        c.V0 = ((int)(c.V0) < (0x5)) ? 1u : 0;
                        if ((c.V0) != (0))
                        {
                            c.V0 = ((c.V1) << (0x2));
                        } else
                        {
                            c.V0 = ((c.V1) << (0x2));
                            c.V0 = ((c.V1) << (0x3));
                        }
                        a.WriteU32((c.A1), (c.V0));
                        c.V0 = (a.ReadU32(c.A1));
                        c.S0 = ((c.S0) + (c.V0));
                    }
                    c.A1 = ((c.A1) + (0x4));
                    c.V0 = ((int)(c.A1) < (int)(c.T0)) ? 1u : 0;
                    if ((c.V0) == (0))
                    {
                        break;
                    }
                    c.A2 = ((c.A2) + (0x2));
                }
                c.A2 = ((c.A2) + (0x2));
                c.V0 = ((c.S2) << (0x10));
                c.S1 = (uint)((int)(c.V0) >> 0x10);
                c.V0 = ((c.S1) << (0x2));
                c.At = 0x800A0000;
                c.At = ((c.At) + (c.V0));
                // The address 512 bytes past the 16-bit table becomes this slot's body pointer,
                // which SsVabOpen hands to SsVabTransBody.
                a.WriteU32((c.At - 30636), (c.A2));
                c.V0 = ((c.S5) << (0x10));
                // A nonzero low half of the mode uses the caller's address in S6. Mode 0 asks
                // SpuMalloc for S0 bytes, and a -1 reply frees the slot and fails.
                if ((c.V0) != (0))
                {
                    c.A3 = c.S6;
                } else
                {
                    c.A3 = c.S6;
                    c.A0 = (c.S0);
                    c.RA = 0x80021664;
                    SpuMalloc(c, m);
                    c.A3 = c.V0;
                    c.V0 = 0xFFFFFFFF;
                    if ((c.A3) != (c.V0))
                    {
                        c.V1 = ((c.A3) + (c.S0));
                        goto CheckSize;
                    }
                    c.V1 = ((c.A3) + (c.S0));
                    c.At = 0x80090000;
                    c.At = ((c.At) + (c.S1));
                    a.WriteU8((c.At + 30952), (byte)(0));
                    c.A0 = 0;
                    goto Fail;
                }
                c.V1 = ((c.A3) + (c.S0));
                CheckSize:
                c.V0 = 0x80000;
                c.V0 = ((c.V0) < (c.V1)) ? 1u : 0;
                if ((c.V0) == (0))
                {
                    c.S0 = 0;
                    goto StoreAddresses;
                }
                c.S0 = 0;
            }
            // Failure after a slot was claimed resets its state byte to 0. A0 = 0 becomes the
            // argument that clears the flag at Fail.
            c.A0 = 0;
            c.V0 = ((c.S2) << (0x10));
            c.V0 = (uint)((int)(c.V0) >> 0x10);
            c.At = 0x80090000;
            c.At = ((c.At) + (c.V0));
            a.WriteU8((c.At + 30952), (byte)(0));
            // Clears the transfer flag and undoes the counter increment made when the slot was
            // claimed.
            Fail:
            c.RA = 0x800216BC;
            _spu_setInTransfer(c, m);
            c.V1 = 0x800A0000;
            c.V1 = (a.ReadU16(c.V1 - 30708));
            c.V1 = ((c.V1) - (0x1));
            c.At = 0x800A0000;
            a.WriteU16((c.At - 30708), (ushort)(c.V1));
            c.V0 = 0xFFFFFFFF;
            goto Exit;
            StoreAddresses:
            c.V0 = ((c.S2) << (0x10));
            c.V0 = (uint)((int)(c.V0) >> 0xE);
            c.At = 0x800A0000;
            c.At = ((c.At) + (c.V0));
            // Records the SPU address, allocated or given, for this slot. SsVabClose frees it and
            // the body senders start writing there.
            a.WriteU32((c.At - 30704), (c.A3));
            c.V1 = ((c.S4) & (0xFF));
            c.V0 = ((int)(c.V1) < (0x0)) ? 1u : 0;
            if ((c.V0) != (0))
            {
                c.A1 = 0;
            } else
            {
                c.A1 = 0;
                c.A2 = (c.V1);
                c.A0 = ((c.SP) + (0x10));
                // For i = 0..S4, the running sum of sizes 0..i is added to the SPU address,
                // divided by 8 and written as 16 bits into the records at S3: even i at record i/2
                // offset 12, odd i at offset 14. Address 0x1010 with sizes 0, 0x100, 0x200 writes
                // 0x202, 0x222 and 0x262 at S3+12, S3+14 and S3+28.
                while (true)
                {
                    Poll(c, m);
                    c.V0 = (a.ReadU32(c.A0));
                    c.S0 = ((c.S0) + (c.V0));
                    c.V0 = ((c.A1) & (0x1));
                    if ((c.V0) != (0))
                    {
                        c.V1 = ((c.A1) >> (0x1F));
                    } else
                    {
                        c.V1 = ((c.A1) >> (0x1F));
                        c.V1 = ((c.A1) + (c.V1));
                        c.V1 = (uint)((int)(c.V1) >> 0x1);
                        c.V1 = ((c.V1) << (0x4));
                        c.V1 = ((c.V1) + (c.S3));
                        c.V0 = ((c.A3) + (c.S0));
                        c.V0 = ((c.V0) >> (0x3));
                        a.WriteU16((c.V1 + 12), (ushort)(c.V0));
                        goto NextEntry;
                    }
                    c.V1 = ((c.A1) + (c.V1));
                    c.V1 = (uint)((int)(c.V1) >> 0x1);
                    c.V1 = ((c.V1) << (0x4));
                    c.V1 = ((c.V1) + (c.S3));
                    c.V0 = ((c.A3) + (c.S0));
                    c.V0 = ((c.V0) >> (0x3));
                    a.WriteU16((c.V1 + 14), (ushort)(c.V0));
                    NextEntry:
                    c.A1 = ((c.A1) + (0x1));
                    c.V0 = ((int)(c.A2) < (int)(c.A1)) ? 1u : 0;
                    if ((c.V0) != (0))
                    {
                        break;
                    }
                    c.A0 = ((c.A0) + (0x4));
                }
                c.A0 = ((c.A0) + (0x4));
            }
            c.V0 = ((c.S2) << (0x10));
            c.V0 = (uint)((int)(c.V0) >> 0x10);
            c.V1 = ((c.V0) << (0x2));
            c.At = 0x800A0000;
            c.At = ((c.At) + (c.V1));
            // S0 now equals the total of sizes 0..S4. It is stored as the body length that
            // SsVabTransBody and SsVabTransBodyPartly send.
            a.WriteU32((c.At - 30772), (c.S0));
            c.V1 = (uint)(0x2);
            c.At = 0x80090000;
            c.At = ((c.At) + (c.V0));
            // State 2 marks the header as parsed with the body still pending. V0 keeps the
            // sign-extended slot id as the result.
            a.WriteU8((c.At + 30952), (byte)(c.V1));
            Exit:
            c.RA = (a.ReadU32(c.SP + 0x434));
            c.S6 = (a.ReadU32(c.SP + 0x430));
            c.S5 = (a.ReadU32(c.SP + 0x42C));
            c.S4 = (a.ReadU32(c.SP + 0x428));
            c.S3 = (a.ReadU32(c.SP + 0x424));
            c.S2 = (a.ReadU32(c.SP + 0x420));
            c.S1 = (a.ReadU32(c.SP + 0x41C));
            c.S0 = (a.ReadU32(c.SP + 0x418));
            c.SP = ((c.SP) + (0x438));
        }

        /// <summary>
        /// Sends a whole body in one call. A0 is the source address and A1 the slot id, which must
        /// be below 17 as a 16-bit value and in state 2. After SpuSetTransferMode(0) and
        /// SpuSetTransferStartAddr with the slot's SPU address, SpuWrite copies the stored body
        /// size from A0. The state then becomes 1 and the id is returned. A bad id or state clears
        /// the transfer flag and returns -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsVabTransBody(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = ((c.SP) - (0x28));
            a.WriteU32((c.SP + 0x1C), c.S3);
            c.S3 = c.A0;
            c.V0 = (c.A1) & (0xFFFF);
            c.V0 = ((c.V0) < (0x11)) ? 1u : 0;
            a.WriteU32((c.SP + 0x20), c.RA);
            a.WriteU32((c.SP + 0x18), c.S2);
            a.WriteU32((c.SP + 0x14), c.S1);
            if ((c.V0) == (0))
            {
                a.WriteU32((c.SP + 0x10), c.S0);
            } else
            {
                a.WriteU32((c.SP + 0x10), c.S0);
                c.V0 = ((c.A1) << (0x10));
                c.S2 = (uint)((int)(c.V0) >> 0x10);
                c.At = 0x80090000;
                c.At = ((c.At) + (c.S2));
                c.V1 = (a.ReadU8(c.At + 30952));
                c.V0 = 0x2;
                if ((c.V1) != (c.V0))
                {
                    c.S1 = ((c.S2) << (0x2));
                } else
                {
                    c.S1 = ((c.S2) << (0x2));
                    c.At = 0x800A0000;
                    c.At = ((c.At) + (c.S1));
                    c.S0 = (a.ReadU32(c.At - 30704));
                    c.A0 = 0;
                    c.RA = 0x8002181C;
                    SpuSetTransferMode(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x80021824;
                    SpuSetTransferStartAddr(c, m);
                    c.At = 0x800A0000;
                    c.At = ((c.At) + (c.S1));
                    // The length comes from the total computed while parsing the header, not from
                    // the caller.
                    c.A1 = (a.ReadU32(c.At - 30772));
                    c.A0 = c.S3;
                    c.RA = 0x80021838;
                    SpuWrite(c, m);
                    c.V0 = c.S2;
                    c.V1 = 0x1;
                    c.At = 0x80090000;
                    c.At = ((c.At) + (c.V0));
                    a.WriteU8((c.At + 30952), (byte)(c.V1));
                    goto Exit;
                }
            }
            c.A0 = 0;
            c.RA = 0x8002185C;
            _spu_setInTransfer(c, m);
            c.V0 = 0xFFFFFFFF;
            Exit:
            c.RA = (a.ReadU32(c.SP + 0x20));
            c.S3 = (a.ReadU32(c.SP + 0x1C));
            c.S2 = (a.ReadU32(c.SP + 0x18));
            c.S1 = (a.ReadU32(c.SP + 0x14));
            c.S0 = (a.ReadU32(c.SP + 0x10));
            c.SP = ((c.SP) + (0x28));
        }

        /// <summary>
        /// Sends a body in chunks across calls. A0 is the chunk source, A1 its length and A2 the
        /// slot id, which must be below 17 and in state 2. Progress lives in two globals: bytes
        /// still to send at 0x80030000+12040 and the current slot at 0x80030000+12044. The call
        /// returns -2 while bytes remain and the id after the last chunk. It returns -1, clearing
        /// the flag, on a bad id or state or when another slot's transfer is in progress.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsVabTransBodyPartly(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = ((c.SP) - (0x28));
            a.WriteU32((c.SP + 0x20), c.S4);
            c.S4 = c.A0;
            a.WriteU32((c.SP + 0x1C), c.S3);
            c.S3 = c.A1;
            // A1 is overwritten with the slot id here, so the chunk length survives only in S3.
            c.A1 = c.A2;
            c.V0 = (c.A1) & (0xFFFF);
            c.V0 = ((c.V0) < (0x11)) ? 1u : 0;
            a.WriteU32((c.SP + 0x24), c.RA);
            a.WriteU32((c.SP + 0x18), c.S2);
            a.WriteU32((c.SP + 0x14), c.S1);
            if ((c.V0) == (0))
            {
                a.WriteU32((c.SP + 0x10), c.S0);
            } else
            {
                a.WriteU32((c.SP + 0x10), c.S0);
                c.V0 = ((c.A2) << (0x10));
                c.S1 = (uint)((int)(c.V0) >> 0x10);
                c.At = 0x80090000;
                c.At = ((c.At) + (c.S1));
                c.V1 = (a.ReadU8(c.At + 30952));
                c.V0 = 0x2;
                if ((c.V1) == (c.V0))
                {
                    c.V0 = 0x80030000;
                    c.V0 = (a.ReadU32(c.V0 + 12040));
                    // A new transfer starts only when no bytes remain. The count is loaded with
                    // the slot's body size, the slot is recorded as current, and the SPU mode and
                    // start address are set. Later calls skip this and continue where the last
                    // chunk ended.
                    if ((c.V0) != (0))
                    {
                        c.S0 = ((c.S1) << (0x2));
                    } else
                    {
                        c.S0 = ((c.S1) << (0x2));
                        c.At = 0x800A0000;
                        c.At = ((c.At) + (c.S0));
                        c.V0 = (a.ReadU32(c.At - 30772));
                        c.At = 0x80030000;
                        a.WriteU16((c.At + 12044), (ushort)(c.A1));
                        c.At = 0x80030000;
                        a.WriteU32((c.At + 12040), (c.V0));
                        c.A0 = 0;
                        c.RA = 0x8002190C;
                        SpuSetTransferMode(c, m);
                        c.At = 0x800A0000;
                        c.At = ((c.At) + (c.S0));
                        c.A0 = (a.ReadU32(c.At - 30704));
                        c.RA = 0x80021920;
                        SpuSetTransferStartAddr(c, m);
                    }
                    c.S2 = 0x80030000;
                    c.S2 = (uint)((short)(a.ReadU16(c.S2 + 12044)));
                    // A call naming a different slot from the recorded one fails and leaves the
                    // other transfer's remaining count untouched.
                    if ((c.S2) == (c.S1))
                    {
                        c.S0 = c.S3;
                        goto Transfer;
                    }
                    c.S0 = c.S3;
                }
            }
            c.A0 = 0;
            c.RA = 0x8002193C;
            _spu_setInTransfer(c, m);
            c.V0 = 0xFFFFFFFF;
            goto Exit;
            Transfer:
            c.V1 = 0x80030000;
            c.V1 = (a.ReadU32(c.V1 + 12040));
            // A chunk longer than what remains is cut down. With 0x3000 total and 0x2000 chunks,
            // the first call sends 0x2000 and returns -2, and the second sends only 0x1000 and
            // returns the id.
            c.V0 = ((c.V1) < (c.S0)) ? 1u : 0;
            if ((c.V0) != (0))
            {
                c.S0 = c.V1;
            }
            c.A0 = 0x1;
            c.RA = 0x80021968;
            // The flag is set before every chunk, not only the first.
            _spu_setInTransfer(c, m);
            c.A0 = c.S4;
            c.A1 = c.S0;
            c.RA = 0x80021974;
            SpuWritePartly(c, m);
            c.V0 = 0x80030000;
            c.V0 = (a.ReadU32(c.V0 + 12040));
            c.V0 = ((c.V0) - (c.S0));
            c.At = 0x80030000;
            a.WriteU32((c.At + 12040), (c.V0));
            // At zero the current-slot global becomes 0xFFFF, read back as -1, the count is
            // zeroed, and the slot enters state 1, which SsVabClose requires.
            if ((c.V0) != (0))
            {
                c.V0 = 0xFFFFFFFE;
            } else
            {
                c.V0 = 0xFFFFFFFE;
                c.V0 = (c.S2);
                c.V1 = 0xFFFFFFFF;
                c.At = 0x80030000;
                a.WriteU16((c.At + 12044), (ushort)(c.V1));
                c.V1 = 0x1;
                c.At = 0x80030000;
                a.WriteU32((c.At + 12040), (uint)(0));
                c.At = 0x80090000;
                c.At = ((c.At) + (c.V0));
                a.WriteU8((c.At + 30952), (byte)(c.V1));
            }
            Exit:
            c.RA = (a.ReadU32(c.SP + 0x24));
            c.S4 = (a.ReadU32(c.SP + 0x20));
            c.S3 = (a.ReadU32(c.SP + 0x1C));
            c.S2 = (a.ReadU32(c.SP + 0x18));
            c.S1 = (a.ReadU32(c.SP + 0x14));
            c.S0 = (a.ReadU32(c.SP + 0x10));
            c.SP = ((c.SP) + (0x28));
        }

        /// <summary>
        /// Narrows A0 to a signed 16-bit value, passes it to SpuIsTransferCompleted and returns
        /// that result sign-extended from 16 bits. No slot table is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsVabTransCompleted(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = ((c.SP) - (0x18));
            a.WriteU32((c.SP + 0x10), c.RA);
            c.A0 = ((c.A0) << (0x10));
            c.A0 = (uint)((int)(c.A0) >> 0x10);
            c.RA = 0x800219EC;
            SpuIsTransferCompleted(c, m);
            c.V0 = ((c.V0) << (0x10));
            c.V0 = (uint)((int)(c.V0) >> 0x10);
            c.RA = (a.ReadU32(c.SP + 0x10));
            c.SP = ((c.SP) + (0x18));
        }

        /// <summary>
        /// Writes 0 to the 16-bit value at 0x80040000-13996, the same location SpuVmDamperOn sets.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuVmDamperOff(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.At = 0x80040000;
            a.WriteU16((c.At - 13996), (ushort)(0));
        }

        /// <summary>
        /// Writes 2 to the 16-bit value at 0x80040000-13996 that SpuVmDamperOff clears to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuVmDamperOn(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 0x2;
            c.At = 0x80040000;
            a.WriteU16((c.At - 13996), (ushort)(c.V0));
        }
    }
}
