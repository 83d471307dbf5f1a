/*
 * Runs one pass of hit detection between two fixed arrays of 188-byte records, then steps a linked
 * list of nodes. The first loop goes over 48 records. For each it stores the flag halfword in a
 * word table at the fixed base 528482304. When the record is in range, it also stores a 16-byte
 * box entry in a second table 192 bytes above that base. The second loop goes over 128 records: it
 * counts down each record's eleven bytes at offsets 109 to 119, then tests the record's own box
 * against saved entries whose flags share bits with it. On a hit it changes a target record's
 * offset-62 value, may spawn records through RDAI_AllocEntity and RDAI_CreateEntityFromEntity, and
 * stamps countdown bytes along the target's chain. The tables hold only what the first loop wrote
 * in this call, so it must run before the second, and the closing loop steps list nodes that the
 * second loop may claim.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rdai
    {
        /// <summary>
        /// Main RDAI hit detection code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_HitDetection_Impl(CpuContext c, IMemory m)
        {
            // The cast needs the concrete PSMemory type, so any other IMemory passed in m makes it
            // throw InvalidCastException. All memory access below goes through mem; m itself is
            // only handed on to Poll, Dispatcher.Call and the called routines.
            PSMemory mem = (PSMemory)m;

            // Opens a 96-byte stack frame. Offsets 56 to 92 hold the ten saved registers that the
            // epilogue restores. The lower slots are working storage: 16 holds this record's y, 24
            // a scratch halfword, 32 this record's horizontal extent minus one, 40 the current
            // record pointer of whichever outer loop is running, and 48 a one-byte hit value.
            c.SP = c.SP - 96u;
            // A2 walks the word table at the fixed base 528482304, one word per first-group
            // record, starting at record 0.
            c.A2 = 528482304u;
            // S4 is stored before the next line reuses it, so the epilogue can give the caller its
            // value back.
            mem.WriteU32(c.SP + 72u, c.S4);
            // S4 walks the 16-byte entry table, which starts 192 bytes above the word table. The
            // 48 records times 4 bytes exactly fill those 192 bytes, so the two tables sit back to
            // back without overlapping.
            c.S4 = 528482304u;
            c.S4 = c.S4 | 192u;
            // A3 is the first record of the first group, 2147942400 + 13272. The loop keeps it in
            // the stack slot at offset 40 and reloads it from there on each pass.
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 13272u;
            c.V0 = 1u;
            mem.WriteU32(c.SP + 92u, c.RA);
            mem.WriteU32(c.SP + 88u, c.FP);
            mem.WriteU32(c.SP + 84u, c.S7);
            mem.WriteU32(c.SP + 80u, c.S6);
            mem.WriteU32(c.SP + 76u, c.S5);
            mem.WriteU32(c.SP + 68u, c.S3);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            mem.WriteU32(c.SP + 56u, c.S0);
            if (c.V0 == 0u)
            {
                mem.WriteU32(c.SP + 40u, c.A3);
            }
            else
            {
                mem.WriteU32(c.SP + 40u, c.A3);
                // A1 points 71 bytes into the record. So A1 - 11 is offset 60 (flags), A1 - 69
                // offset 2, A1 - 51 offset 20, A1 - 55 offset 16, A1 - 65 offset 6, A1 - 53 offset
                // 18, A1 - 1 offset 70, and A1 itself offset 71.
                c.A1 = c.A3 + 71u;
                while (true)
                {
                    // Every loop in this method calls Interrupts.Poll at the start of each pass,
                    // before any of its work.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The flag halfword at offset 60 goes into this record's table word unchanged.
                    // A zero means the record takes no part, and its table word stays zero.
                    c.V0 = mem.ReadU16(c.A1 - 11u);
                    if (c.V0 == 0u)
                    {
                        mem.WriteU32(c.A2, c.V0);
                    }
                    else
                    {
                        mem.WriteU32(c.A2, c.V0);
                        // With bit 128 set, no box entry is written, and the table word keeps the
                        // flags with bit 128 still in them. The second loop treats such a word as
                        // a hit without any box test.
                        c.V0 = c.V0 & 128u;
                        if (c.V0 == 0u)
                        {
                            // The entry's first word starts as the signed halfword at offset 2 and
                            // is then replaced by x. When the halfword at offset 20 is nonzero, x
                            // is offset 2 minus offset 16; otherwise it is offset 2 plus offset
                            // 16. Example: 100 at offset 2 and 12 at offset 16 give 88 with offset
                            // 20 nonzero, or 112 with it zero.
                            c.V1 = (uint)(short)mem.ReadU16(c.A1 - 69u);
                            mem.WriteU32(c.S4, c.V1);
                            c.V0 = mem.ReadU16(c.A1 - 51u);
                            if (c.V0 != 0u)
                            {
                                c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55u);
                                c.V0 = c.V1 - c.V0;
                            }
                            else
                            {
                                c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55u);
                                c.V0 = c.V0 + c.V1;
                            }

                            mem.WriteU32(c.S4, c.V0);
                            // The y position is offset 6 plus offset 18, both sign-extended.
                            c.A0 = (uint)(short)mem.ReadU16(c.A1 - 65u);
                            c.V1 = (uint)(short)mem.ReadU16(c.A1 - 53u);
                            c.V0 = mem.ReadU32(c.S4);
                            c.V0 = c.V0 + 32u;
                            // Adding 32 and comparing unsigned accepts x from -32 to 288 in a
                            // single test. -32 becomes 0 and 288 becomes 320, both below 321,
                            // while -33 wraps to 4294967295 and fails.
                            c.V0 = unchecked(c.V0 < 321u) ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                c.S3 = c.A0 + c.V1;
                            }
                            else
                            {
                                c.S3 = c.A0 + c.V1;
                                c.V0 = c.S3 + 32u;
                                // The same form for y with the bound 289 accepts -32 to 256.
                                c.V0 = unchecked(c.V0 < 289u) ? 1u : 0u;
                                if (c.V0 != 0u)
                                {
                                    // Both extent bytes, at offsets 70 and 71, must be nonzero. A
                                    // record failing any check here has its table word cleared, so
                                    // the scan in the second loop never matches it.
                                    c.V1 = mem.ReadU8(c.A1 - 1u);
                                    if (c.V1 != 0u)
                                    {
                                        c.V0 = mem.ReadU8(c.A1);
                                        if (c.V0 != 0u)
                                        {
                                            goto L0;
                                        }
                                    }
                                }
                            }

                            // For a failed record the table word is cleared, and S4 still moves 16
                            // bytes at L1. This keeps entry i at 192 + 16 * i above the base for
                            // every record.
                            mem.WriteU32(c.A2, 0u);
                            goto L1;
                        L0:
                            c.S4 = c.S4 + 4u;
                            mem.WriteU32(c.S4, c.V1);
                            c.S4 = c.S4 + 4u;
                            mem.WriteU32(c.S4, c.S3);
                            c.V0 = mem.ReadU8(c.A1);
                            c.S4 = c.S4 + 4u;
                            mem.WriteU32(c.S4, c.V0);
                            c.S4 = c.S4 + 4u;
                            goto L2;
                        }
                    }

                L1:
                    c.S4 = c.S4 + 16u;
                L2:
                    c.A2 = c.A2 + 4u;
                    // A1, A2 and A3 move together: one 188-byte record and one table word per
                    // pass. The bound 2147942400 + 22296 lies 9024 bytes past the start, which is
                    // exactly 48 records.
                    c.A1 = c.A1 + 188u;
                    c.A3 = mem.ReadU32(c.SP + 40u);
                    c.V0 = 2147942400u;
                    c.V0 = c.V0 + 22296u;
                    c.A3 = c.A3 + 188u;
                    c.V0 = unchecked(c.A3 < c.V0) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }

                    mem.WriteU32(c.SP + 40u, c.A3);
                }

                mem.WriteU32(c.SP + 40u, c.A3);
            }

            // The second group starts at 2147942400 + 25304 and ends before 2148007936 - 16168.
            // The span is 24064 bytes, so the loop visits 128 records of 188 bytes.
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 25304u;
            c.V0 = 1u;
            if (c.V0 == 0u)
            {
                mem.WriteU32(c.SP + 40u, c.A3);
            }
            else
            {
                mem.WriteU32(c.SP + 40u, c.A3);
                // S7 points 62 bytes into the current record. Offsets used through it are: S7 - 2
                // flags (60), S7 - 60 offset 2, S7 - 42 offset 20, S7 - 46 offset 16, S7 - 56
                // offset 6, S7 - 44 offset 18, S7 - 10 offset 52, S7 - 26 offset 36. Above it: S7
                // + 2 offset 64, S7 + 4 offset 66, S7 + 6 offset 68, S7 + 8 offset 70, S7 + 9
                // offset 71, S7 + 10 offset 72, and S7 + 30 offset 92.
                c.S7 = c.A3 + 62u;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // S5 keeps this record's flags for the tests below. A record is skipped to the
                    // next one, without even running the countdown, if it has zero flags, a zero
                    // byte at offset 70 or 71, or bit 256 set in its offset-52 word.
                    c.S5 = mem.ReadU16(c.S7 - 2u);
                    if (c.S5 != 0u)
                    {
                        c.V0 = mem.ReadU8(c.S7 + 8u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.S7 + 9u);
                            if (c.V0 != 0u)
                            {
                                c.V0 = mem.ReadU32(c.S7 - 10u);
                                c.V0 = c.V0 & 256u;
                                if (c.V0 != 0u)
                                {
                                    c.S0 = 0u;
                                }
                                else
                                {
                                    c.S0 = 0u;
                                    // Lowers each of the eleven bytes at offsets 109 to 119 by
                                    // one, stopping at zero. S0 runs from 0 to 10 and the loop
                                    // ends at 11. Example: a byte of 3 becomes 2, and a byte of 0
                                    // stays 0. The hit tests read these same bytes, indexed by the
                                    // other record's offset-58 halfword.
                                    do
                                    {
                                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                                        c.A3 = mem.ReadU32(c.SP + 40u);
                                        c.V0 = c.S0 & 65535u;
                                        c.V1 = c.A3 + c.V0;
                                        c.V0 = mem.ReadU8(c.V1 + 109u);
                                        if (c.V0 == 0u)
                                        {
                                            c.S0 = c.S0 + 1u;
                                        }
                                        else
                                        {
                                            c.S0 = c.S0 + 1u;
                                            c.V0 = mem.ReadU8(c.V1 + 109u);
                                            c.V0 = c.V0 - 1u;
                                            mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                                        }

                                        c.V0 = c.S0 & 65535u;
                                        c.V0 = unchecked(c.V0 < 11u) ? 1u : 0u;
                                    } while (c.V0 != 0u);
                                    // Rebuilds x from offsets 2, 16 and 20 the same way as the
                                    // first loop, but keeps it as a halfword in S6.
                                    c.V0 = mem.ReadU16(c.S7 - 42u);
                                    c.S6 = mem.ReadU16(c.S7 - 60u);
                                    if (c.V0 == 0u)
                                    {
                                        goto L4;
                                    }

                                    c.V0 = mem.ReadU16(c.S7 - 46u);
                                    c.V0 = c.S6 - c.V0;
                                    goto L5;
                                // L3 takes a hit without a box test. The other record's offset-106
                                // value, masked to 127, goes into this record's offset 68, and the
                                // hit byte becomes the 255 carried in A3.
                                L3:
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.V0 = mem.ReadU16(c.FP + 106u);
                                    mem.WriteU8(c.SP + 48u, (byte)c.A3);
                                    c.V0 = c.V0 & 127u;
                                    mem.WriteU16(c.S7 + 6u, (ushort)c.V0);
                                    goto L10;
                                L4:
                                    c.V0 = mem.ReadU16(c.S7 - 46u);
                                    c.V0 = c.S6 + c.V0;
                                L5:
                                    c.S6 = c.V0;
                                    // These range tests add 31 and mask to 16 bits. x must lie
                                    // from -31 to 287 (x + 31 < 319), and y from -31 to 255 (y +
                                    // 31 < 287), both taken modulo 65536. A record out of range
                                    // skips to the next through L28.
                                    c.V0 = c.S6 + 31u;
                                    c.V0 = c.V0 & 65535u;
                                    c.A0 = mem.ReadU16(c.S7 - 56u);
                                    c.V1 = mem.ReadU16(c.S7 - 44u);
                                    c.V0 = unchecked(c.V0 < 319u) ? 1u : 0u;
                                    c.A0 = c.A0 + c.V1;
                                    if (c.V0 == 0u)
                                    {
                                        // The y position is stored at stack offset 16 on both
                                        // paths, because everything after this reads y only from
                                        // that slot.
                                        mem.WriteU16(c.SP + 16u, (ushort)c.A0);
                                        goto L28;
                                    }

                                    mem.WriteU16(c.SP + 16u, (ushort)c.A0);
                                    c.V0 = c.A0 + 31u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = unchecked(c.V0 < 287u) ? 1u : 0u;
                                    if (c.V0 == 0u)
                                    {
                                        // S2 keeps flag bits 1 to 5 (mask 62). Only first-group
                                        // records whose table word shares one of these bits are
                                        // scanned. With none of them set, the scan is skipped and
                                        // control goes to L10.
                                        c.S2 = c.S5 & 62u;
                                        goto L28;
                                    }

                                    c.S2 = c.S5 & 62u;
                                    // The hit byte at stack offset 48 starts at 0 for this record,
                                    // and the scan sets it to 255 on its first hit.
                                    mem.WriteU8(c.SP + 48u, (byte)0);
                                    c.V0 = mem.ReadU8(c.S7 + 9u);
                                    c.V1 = mem.ReadU8(c.S7 + 8u);
                                    // S3 and the stack slot at 32 hold this record's extents from
                                    // offsets 71 and 70, each minus one. They are added to the
                                    // other record's extents in the overlap tests.
                                    c.S3 = c.V0 - 1u;
                                    c.V1 = c.V1 - 1u;
                                    if (c.S2 == 0u)
                                    {
                                        mem.WriteU32(c.SP + 32u, c.V1);
                                    }
                                    else
                                    {
                                        mem.WriteU32(c.SP + 32u, c.V1);
                                        // The scan starts at first-group record 1, not 0. A2
                                        // starts at table word 1 (base + 4), S4 at entry 1 (base +
                                        // 208), and FP at 2147942400 + 13460, which is record 0
                                        // plus 188. Record 0 is considered only after the scan,
                                        // under flag bit 1.
                                        c.A2 = 528482304u;
                                        c.A2 = c.A2 | 4u;
                                        c.S4 = 528482304u;
                                        c.FP = 2147942400u;
                                        c.FP = c.FP + 13460u;
                                        c.V0 = 1u;
                                        if (c.V0 == 0u)
                                        {
                                            c.S4 = c.S4 | 208u;
                                        }
                                        else
                                        {
                                            c.S4 = c.S4 | 208u;
                                            // S1 is FP + 72, so S1 - 14 is the other record's
                                            // offset 58, S1 - 20 its offset 52, S1 + 34 its offset
                                            // 106, and S1 + 112 its offset 184.
                                            c.S1 = c.FP + 72u;
                                            while (true)
                                            {
                                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                // The other record is passed over unless its table
                                                // word shares a bit with S2. A zero word, left by a
                                                // record that failed the first loop, can never
                                                // match.
                                                c.V1 = mem.ReadU32(c.A2);
                                                c.V0 = c.S2 & 65535u;
                                                c.V0 = c.V0 & c.V1;
                                                if (c.V0 != 0u)
                                                {
                                                    // Reads this record's byte at offset 109 plus the
                                                    // other record's offset-58 halfword. While that
                                                    // countdown byte is nonzero, this pairing is passed
                                                    // over even when the boxes overlap.
                                                    c.V0 = mem.ReadU16(c.S1 - 14u);
                                                    c.A3 = mem.ReadU32(c.SP + 40u);
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = mem.ReadU8(c.V0 + 109u);
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = c.V1 & 128u;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = c.V1 & 128u;
                                                        // A table word with bit 128 has no box entry, so the
                                                        // pairing counts as a hit at once. L3 is entered
                                                        // with A3 already 255.
                                                        if (c.V0 != 0u)
                                                        {
                                                            c.A3 = 255u;
                                                            goto L3;
                                                        }

                                                        c.A3 = 255u;
                                                        // Horizontal overlap test. Let d be the other x
                                                        // minus this x, and s the other extent plus this
                                                        // extent minus one. The boxes overlap when d + s,
                                                        // taken as a halfword, is at most 2s, which holds
                                                        // only for d from -s to s. Example with s = 20: d =
                                                        // -5 gives 15 (inside), d = 25 gives 45 > 40
                                                        // (outside), and d = -25 wraps to 65531 (outside).
                                                        c.V0 = mem.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 4u;
                                                        c.V1 = mem.ReadU32(c.S4);
                                                        c.A3 = mem.ReadU32(c.SP + 32u);
                                                        c.V1 = c.A3 + c.V1;
                                                        c.V0 = c.V0 - c.S6;
                                                        c.V0 = c.V0 + c.V1;
                                                        mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                        c.V0 = mem.ReadU16(c.SP + 24u);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = unchecked(c.V1 < c.V0) ? 1u : 0u;
                                                        if (c.V0 != 0u)
                                                        {
                                                            c.S4 = c.S4 + 4u;
                                                        }
                                                        else
                                                        {
                                                            c.S4 = c.S4 + 4u;
                                                            // Vertical overlap test in the same form. It uses
                                                            // the entry's y and extent, together with this
                                                            // record's y from stack offset 16 and the extent in
                                                            // S3.
                                                            c.V0 = mem.ReadU16(c.S4);
                                                            c.S4 = c.S4 + 4u;
                                                            c.V1 = mem.ReadU32(c.S4);
                                                            c.A3 = mem.ReadU16(c.SP + 16u);
                                                            c.V1 = c.S3 + c.V1;
                                                            c.V0 = c.V0 - c.A3;
                                                            c.V0 = c.V0 + c.V1;
                                                            mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                            c.V0 = mem.ReadU16(c.SP + 24u);
                                                            c.V1 = c.V1 << 1;
                                                            c.V0 = unchecked(c.V1 < c.V0) ? 1u : 0u;
                                                            if (c.V0 != 0u)
                                                            {
                                                                c.S4 = c.S4 + 4u;
                                                            }
                                                            else
                                                            {
                                                                c.S4 = c.S4 + 4u;
                                                                // Both boxes overlap. A0 takes the other record's
                                                                // offset-106 halfword. If the offset-52 words of
                                                                // both records have bit 1048576 set, only the value
                                                                // masked to 127 is kept, and nothing is written to
                                                                // the other record.
                                                                c.A0 = mem.ReadU16(c.S1 + 34u);
                                                                c.V0 = mem.ReadU32(c.S1 - 20u);
                                                                c.V1 = mem.ReadU32(c.S7 - 10u);
                                                                c.V0 = c.V0 & c.V1;
                                                                c.V1 = 1048576u;
                                                                c.V0 = c.V0 & c.V1;
                                                                if (c.V0 != 0u)
                                                                {
                                                                    c.S0 = c.A0 & 127u;
                                                                }
                                                                else
                                                                {
                                                                    c.S0 = c.A0 & 127u;
                                                                    // Otherwise the other record gets this record's
                                                                    // address at its offset 184, and a byte at its
                                                                    // offset 72: 3 when this record's flags have bit 8,
                                                                    // 1 when they do not.
                                                                    c.A3 = mem.ReadU32(c.SP + 40u);
                                                                    c.V0 = c.S5 & 8u;
                                                                    if (c.V0 == 0u)
                                                                    {
                                                                        mem.WriteU32(c.S1 + 112u, c.A3);
                                                                    }
                                                                    else
                                                                    {
                                                                        mem.WriteU32(c.S1 + 112u, c.A3);
                                                                        c.A3 = 3u;
                                                                        mem.WriteU8(c.S1, (byte)c.A3);
                                                                        goto L6;
                                                                    }

                                                                    c.V0 = 1u;
                                                                    mem.WriteU8(c.S1, (byte)c.V0);
                                                                L6:
                                                                    c.V0 = c.S0 & 65535u;
                                                                    c.A3 = 3u;
                                                                    if (c.V0 != c.A3)
                                                                    {
                                                                        c.V1 = c.S0 & 65535u;
                                                                    }
                                                                    else
                                                                    {
                                                                        c.V1 = c.S0 & 65535u;
                                                                        c.V0 = mem.ReadU32(c.S7 - 10u);
                                                                        c.V0 = c.V0 & 32768u;
                                                                        if (c.V0 == 0u)
                                                                        {
                                                                            c.V0 = 4u;
                                                                            goto L7;
                                                                        }

                                                                        c.V0 = 4u;
                                                                        c.V0 = 2147745792u;
                                                                        c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                                        c.A0 = 1553u;
                                                                        c.RA = 2149273116u;
                                                                        // The target address is a word read from memory at
                                                                        // run time, so the call goes through Dispatcher.Call
                                                                        // instead of a direct method call.
                                                                        Dispatcher.Call(c, m, c.V0);
                                                                        c.V0 = 2u;
                                                                        mem.WriteU8(c.S1, (byte)c.V0);
                                                                        c.V1 = c.S0 & 65535u;
                                                                    }

                                                                    c.V0 = 4u;
L7:
                                                                    if (c.V1 != c.V0)
                                                                    {
                                                                        c.A3 = 255u;
                                                                        goto L8;
                                                                    }

                                                                    c.A3 = 255u;
                                                                    c.V0 = mem.ReadU32(c.S7 - 10u);
                                                                    c.V0 = c.V0 & 16384u;
                                                                    if (c.V0 == 0u)
                                                                    {
                                                                        goto L8;
                                                                    }

                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                                    c.A0 = 1553u;
                                                                    c.RA = 2149273180u;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2u;
                                                                    mem.WriteU8(c.S1, (byte)c.V0);
                                                                }

                                                                c.A3 = 255u;
L8:
                                                                mem.WriteU16(c.S7 + 6u, (ushort)c.S0);
                                                                mem.WriteU8(c.SP + 48u, (byte)c.A3);
                                                                goto L10;
                                                            }

                                                            // Each miss path leaves S4 exactly 16 bytes past
                                                            // where it started for this pairing. That keeps S4
                                                            // in step with A2 and FP.
                                                            c.A2 = c.A2 + 4u;
                                                            goto L9;
                                                        }

                                                        c.A2 = c.A2 + 4u;
                                                        c.S4 = c.S4 + 8u;
                                                        goto L9;
                                                    }
                                                }

                                                c.A2 = c.A2 + 4u;
                                                c.S4 = c.S4 + 16u;
L9:
                                                c.FP = c.FP + 188u;
                                                c.V0 = 2147942400u;
                                                c.V0 = c.V0 + 22296u;
                                                c.V0 = unchecked(c.FP < c.V0) ? 1u : 0u;
                                                if (c.V0 == 0u)
                                                {
                                                    break;
                                                }

                                                c.S1 = c.S1 + 188u;
                                            }

                                            c.S1 = c.S1 + 188u;
                                        }
                                    }

L10:
                                    c.V0 = c.S5 & 1u;
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = mem.ReadU8(c.SP + 48u);
                                        if (c.V0 != 0u)
                                        {
                                            c.A2 = 528482304u;
                                            goto L12;
                                        }

                                        c.A2 = 528482304u;
                                        c.FP = 2147942400u;
                                        c.FP = c.FP + 13272u;
                                        c.V0 = 2147942400u;
                                        c.V0 = mem.ReadU16(c.V0 + 13330u);
                                        c.A3 = mem.ReadU32(c.SP + 40u);
                                        c.S4 = 528482304u;
                                        c.V0 = c.A3 + c.V0;
                                        c.V0 = mem.ReadU8(c.V0 + 109u);
                                        if (c.V0 != 0u)
                                        {
                                            c.S4 = c.S4 | 192u;
                                        }
                                        else
                                        {
                                            c.S4 = c.S4 | 192u;
                                            c.V0 = mem.ReadU32(c.A2);
                                            c.V0 = c.V0 & 1u;
                                            if (c.V0 != 0u)
                                            {
                                                // The same two halfword overlap tests as in the
                                                // scan, reading entry 0 directly at base + 192 to
                                                // base + 204.
                                                c.V0 = mem.ReadU16(c.S4);
                                                c.S4 = 528482304u;
                                                c.V1 = 528482304u;
                                                c.V1 = mem.ReadU32(c.V1 + 196u);
                                                c.A3 = mem.ReadU32(c.SP + 32u);
                                                c.V1 = c.A3 + c.V1;
                                                c.V0 = c.V0 - c.S6;
                                                c.V0 = c.V0 + c.V1;
                                                mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                c.V0 = mem.ReadU16(c.SP + 24u);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = unchecked(c.V1 < c.V0) ? 1u : 0u;
                                                if (c.V0 != 0u)
                                                {
                                                    c.S4 = c.S4 | 200u;
                                                }
                                                else
                                                {
                                                    c.S4 = c.S4 | 200u;
                                                    c.V0 = mem.ReadU16(c.S4);
                                                    c.S4 = 528482304u;
                                                    c.V1 = 528482304u;
                                                    c.V1 = mem.ReadU32(c.V1 + 204u);
                                                    c.A3 = mem.ReadU16(c.SP + 16u);
                                                    c.V1 = c.S3 + c.V1;
                                                    c.V0 = c.V0 - c.A3;
                                                    c.V0 = c.V0 + c.V1;
                                                    mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                    c.V0 = mem.ReadU16(c.SP + 24u);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = unchecked(c.V1 < c.V0) ? 1u : 0u;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.S4 = c.S4 | 208u;
                                                    }
                                                    else
                                                    {
                                                        c.S4 = c.S4 | 208u;
                                                        // If this record's signed offset-64 value is nonzero
                                                        // and greater than record 0's signed offset-62
                                                        // value, record 0 is updated. It gets this record's
                                                        // address at offset 184, a byte of 3 or 1 at offset
                                                        // 72 by flag bit 8, this record's offset 66 at its
                                                        // offset 68, and this record's offset 64 at its
                                                        // offset 62. Example: 5 against 3 copies the values;
                                                        // 3 against 3 does not.
                                                        c.V1 = (uint)(short)mem.ReadU16(c.S7 + 2u);
                                                        if (c.V1 != 0u)
                                                        {
                                                            c.V0 = 2147942400u;
                                                            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13334u);
                                                            c.V0 = unchecked((int)c.V0 < (int)c.V1) ? 1u : 0u;
                                                            if (c.V0 == 0u)
                                                            {
                                                                c.V0 = c.S5 & 8u;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = c.S5 & 8u;
                                                                c.A3 = mem.ReadU32(c.SP + 40u);
                                                                c.At = 2147942400u;
                                                                mem.WriteU32(c.At + 13456u, c.A3);
                                                                if (c.V0 == 0u)
                                                                {
                                                                    c.A3 = 3u;
                                                                }
                                                                else
                                                                {
                                                                    c.A3 = 3u;
                                                                    c.At = 2147942400u;
                                                                    mem.WriteU8(c.At + 13344u, (byte)c.A3);
                                                                    goto L11;
                                                                }

                                                                c.V0 = 1u;
                                                                c.At = 2147942400u;
                                                                mem.WriteU8(c.At + 13344u, (byte)c.V0);
L11:
                                                                c.V0 = mem.ReadU16(c.S7 + 4u);
                                                                mem.WriteU16(c.FP + 68u, (ushort)c.V0);
                                                                c.V0 = mem.ReadU16(c.S7 + 2u);
                                                                mem.WriteU16(c.FP + 62u, (ushort)c.V0);
                                                            }
                                                        }

                                                        // A box overlap with record 0 is a hit whatever that
                                                        // comparison gave. The hit byte becomes 255, this
                                                        // record's offset-72 byte becomes 128, and its
                                                        // offset 68 takes record 0's offset-106 value masked
                                                        // to 127.
                                                        c.A3 = 255u;
                                                        mem.WriteU8(c.SP + 48u, (byte)c.A3);
                                                        c.V1 = mem.ReadU16(c.FP + 106u);
                                                        c.V0 = 128u;
                                                        mem.WriteU8(c.S7 + 10u, (byte)c.V0);
                                                        c.V1 = c.V1 & 127u;
                                                        mem.WriteU16(c.S7 + 6u, (ushort)c.V1);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Only a record with a hit goes on from here; every path that
                                    // reaches this point without one moves to the next record.
                                    c.V0 = mem.ReadU8(c.SP + 48u);
                                    if (c.V0 == 0u)
                                    {
                                        goto L28;
                                    }

L12:
                                    c.A0 = mem.ReadU32(c.S7 + 30u);
                                    if (c.A0 == 0u)
                                    {
                                        c.S3 = c.A0;
                                    }
                                    else
                                    {
                                        c.S3 = c.A0;
                                        c.V0 = mem.ReadU16(c.S7 + 6u);
                                        mem.WriteU16(c.S3 + 68u, (ushort)c.V0);
                                        c.V0 = mem.ReadU8(c.S7 + 10u);
                                        mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                        goto L13;
                                    }

                                    c.S3 = mem.ReadU32(c.SP + 40u);
L13:
                                    c.V0 = mem.ReadU32(c.S3 + 52u);
                                    // A target whose offset-52 word has bit 256 is left untouched.
                                    c.V0 = c.V0 & 256u;
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = mem.ReadU8(c.SP + 48u);
                                        if (c.V0 != 0u)
                                        {
                                            // The other record's offset-106 value masked to 127 is
                                            // saved at stack offset 24, and is read again when a
                                            // record is spawned after L22. A value of 2, or 6 when
                                            // this record's flags have bit 32, spawns a record.
                                            c.V0 = mem.ReadU16(c.FP + 106u);
                                            c.V0 = c.V0 & 127u;
                                            mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                            c.V1 = mem.ReadU16(c.SP + 24u);
                                            c.V0 = 2u;
                                            if (c.V1 == c.V0)
                                            {
                                                c.V0 = 6u;
                                            }
                                            else
                                            {
                                                c.V0 = 6u;
                                                if (c.V1 != c.V0)
                                                {
                                                    c.V0 = c.S5 & 32u;
                                                    goto L14;
                                                }

                                                c.V0 = c.S5 & 32u;
                                                if (c.V0 == 0u)
                                                {
                                                    goto L14;
                                                }
                                            }

                                            // RDAI_AllocEntity is given A0 = 2148007936 - 22184
                                            // and A1 = A0 + 6016. That span covers 32 records of
                                            // 188 bytes and ends at the second loop's bound. A
                                            // zero result skips the setup; otherwise
                                            // RDAI_CreateEntityFromEntity runs with A0 = 7, this
                                            // record and the new one.
                                            c.A0 = 2148007936u;
                                            c.A0 = c.A0 - 22184u;
                                            c.A1 = c.A0 + 6016u;
                                            c.RA = 2149273768u;
                                            RDAI_AllocEntity(c, m);
                                            c.S1 = c.V0;
                                            if (c.S1 == 0u)
                                            {
                                                c.A0 = 7u;
                                            }
                                            else
                                            {
                                                c.A0 = 7u;
                                                c.A1 = mem.ReadU32(c.SP + 40u);
                                                c.A2 = c.S1;
                                                c.RA = 2149273792u;
                                                RDAI_CreateEntityFromEntity(c, m);
                                            }

L14:
                                            c.V0 = mem.ReadU16(c.S3 + 58u);
                                            c.V0 = c.V0 << 1;
                                            c.At = 2149056512u;
                                            c.At = c.At + c.V0;
                                            c.S5 = mem.ReadU16(c.At + 3524u);
                                            if (c.S5 == 0u)
                                            {
                                                c.V0 = 65535u;
                                            }
                                            else
                                            {
                                                c.V0 = 65535u;
                                                c.V0 = c.S5 + c.V0;
                                                c.A1 = c.V0 & 7u;
                                                c.A0 = 1u;
                                                c.V0 = c.V0 & 65535u;
                                                c.V0 = c.V0 >> 3;
                                                c.At = 2147745792u;
                                                c.At = c.At + c.V0;
                                                c.V1 = mem.ReadU8(c.At - 16516u);
                                                c.A0 = c.A0 << (int)(c.A1 & 31);
                                                c.V1 = c.V1 | c.A0;
                                                c.At = 2147745792u;
                                                c.At = c.At + c.V0;
                                                mem.WriteU8(c.At - 16516u, (byte)c.V1);
                                            }

                                            // This runs when the byte at 2148073472 + 31091 has
                                            // bit 2 and the target's offset-52 word lacks bit
                                            // 16777216. If the word at 2148073472 + 29712 is
                                            // nonzero, the routine at the address stored at
                                            // 2147745792 - 14412 is called first with the word at
                                            // +29716, and that word at +29712 is then cleared.
                                            c.V0 = 2148073472u;
                                            c.V0 = mem.ReadU8(c.V0 + 31091u);
                                            c.V0 = c.V0 & 2u;
                                            if (c.V0 == 0u)
                                            {
                                                c.S1 = 16777216u;
                                            }
                                            else
                                            {
                                                c.S1 = 16777216u;
                                                c.V0 = mem.ReadU32(c.S3 + 52u);
                                                c.V0 = c.V0 & c.S1;
                                                if (c.V0 == 0u)
                                                {
                                                    c.S0 = 2148073472u;
                                                    c.S0 = c.S0 + 29712u;
                                                    c.V0 = mem.ReadU32(c.S0);
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.A0 = 2148073472u;
                                                        c.A0 = mem.ReadU32(c.A0 + 29716u);
                                                        c.V0 = 2147745792u;
                                                        c.V0 = mem.ReadU32(c.V0 - 14412u);
                                                        c.RA = 2149273976u;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        mem.WriteU32(c.S0, 0u);
                                                    }

                                                    // The target's 40-byte entry lies in the table whose
                                                    // address is stored at 2147745792 - 14328, at 40
                                                    // times its offset-58 halfword. The shift by 2, the
                                                    // add and the shift by 3 compute n * 5 * 8; for
                                                    // example n = 3 gives 120.
                                                    c.V1 = mem.ReadU16(c.S3 + 58u);
                                                    c.V0 = c.V1 << 2;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.V1 = 2147745792u;
                                                    c.V1 = mem.ReadU32(c.V1 - 14328u);
                                                    c.V0 = c.V0 << 3;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.A0 = mem.ReadU32(c.V0);
                                                    c.A1 = 0u;
                                                    c.RA = 2149274024u;
                                                    // RDAI_BottomCornerText gets the entry's first word
                                                    // with A1 = 0. Setting bit 16777216 on the target
                                                    // right after makes this happen only once for that
                                                    // target.
                                                    RDAI_BottomCornerText(c, m);
                                                    c.V0 = mem.ReadU32(c.S3 + 52u);
                                                    c.V0 = c.V0 | c.S1;
                                                    mem.WriteU32(c.S3 + 52u, c.V0);
                                                }
                                            }

                                            // The hit byte is cleared here, and from now on it
                                            // holds the value to stamp onto the target's chain.
                                            // When this record's flags have bit 8 and the other
                                            // record's offset 60 has bit 4, control goes straight
                                            // to L22.
                                            c.V0 = mem.ReadU16(c.S7 - 2u);
                                            c.V0 = c.V0 & 8u;
                                            if (c.V0 == 0u)
                                            {
                                                mem.WriteU8(c.SP + 48u, (byte)0);
                                            }
                                            else
                                            {
                                                mem.WriteU8(c.SP + 48u, (byte)0);
                                                c.V0 = mem.ReadU16(c.FP + 60u);
                                                c.V0 = c.V0 & 4u;
                                                if (c.V0 != 0u)
                                                {
                                                    goto L22;
                                                }
                                            }

                                            // If the target's offset-62 value is already zero,
                                            // control goes to L22. Otherwise the code below works
                                            // out S5, the amount to apply to offset 62.
                                            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                            if (c.V0 != 0u)
                                            {
                                                c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
                                                // If the other record's signed offset-64 value is
                                                // zero, S5 is 0 and no amount is applied.
                                                if (c.V0 == 0u)
                                                {
                                                    c.S5 = 0u;
                                                }
                                                else
                                                {
                                                    c.S5 = 0u;
                                                    c.V0 = mem.ReadU16(c.FP + 60u);
                                                    c.V0 = c.V0 & 128u;
                                                    // Unless the other record's flags have bit 128 (no
                                                    // box entry), S6 and stack offset 16 become the
                                                    // midpoints of the two positions. S4 - 16 is the
                                                    // other record's entry, because S4 sits 16 bytes
                                                    // past it on every box-test hit. Halving adds the
                                                    // sign bit first, so it rounds toward zero as a
                                                    // halfword: 151 gives 75, and -3 gives -1.
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.S4 = c.S4 - 16u;
                                                        c.V0 = mem.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 8u;
                                                        c.A3 = mem.ReadU16(c.SP + 16u);
                                                        c.V0 = c.S6 + c.V0;
                                                        c.V0 = c.V0 << 16;
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V0 = mem.ReadU16(c.S4);
                                                        c.S6 = c.V1 >> 1;
                                                        c.V0 = c.A3 + c.V0;
                                                        c.V0 = c.V0 << 16;
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V1 = c.V1 >> 1;
                                                        mem.WriteU16(c.SP + 16u, (ushort)c.V1);
                                                    }

                                                    // The list head is at 2148007936 + 28652 plus 52
                                                    // times the word at 2148073472 + 29688. The shifts
                                                    // and adds compute 13n and then 52n; for example n =
                                                    // 2 gives 104. Nodes link through their first word,
                                                    // and a zero link ends the walk.
                                                    c.V0 = 2148073472u;
                                                    c.V0 = mem.ReadU32(c.V0 + 29688u);
                                                    c.V1 = c.V0 << 1;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 << 2;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 << 2;
                                                    c.V0 = 2148007936u;
                                                    c.V0 = c.V0 + 28652u;
                                                    c.S0 = c.V1 + c.V0;
                                                    if (c.S0 != 0u)
                                                    {
                                                        do
                                                        {
                                                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                            c.V1 = mem.ReadU16(c.S0 + 50u);
                                                            c.V0 = 8u;
                                                            // The first node whose offset-50 halfword is 8 is
                                                            // claimed, and the walk stops there. The closing
                                                            // loop of this method sets nodes back to 8, so 8 is
                                                            // what makes a node available to this search.
                                                            if (c.V1 != c.V0)
                                                            {
                                                                c.V0 = 409u;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = 409u;
                                                                mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                                                                c.RA = 2149274280u;
                                                                // Each Random_rdai result is masked to 0 to 7. For x
                                                                // the corner is S6 minus 13 plus that, so 13 to 6
                                                                // left of the midpoint; offsets 32 and 8 get corner
                                                                // minus 3, and 44 and 20 get corner plus 29.
                                                                // Example: S6 = 100 and a draw of 2 give 89, then 86
                                                                // and 118. For y the corner uses minus 10, with
                                                                // offsets 22, 10, 46 and 34.
                                                                Random_rdai(c, m);
                                                                c.V0 = c.V0 & 7u;
                                                                c.V0 = c.V0 - 13u;
                                                                c.V0 = c.S6 + c.V0;
                                                                c.V1 = c.V0 - 3u;
                                                                c.V0 = c.V0 + 29u;
                                                                mem.WriteU16(c.S0 + 32u, (ushort)c.V1);
                                                                mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
                                                                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                                                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                                                c.RA = 2149274320u;
                                                                Random_rdai(c, m);
                                                                c.V0 = c.V0 & 7u;
                                                                c.A3 = mem.ReadU16(c.SP + 16u);
                                                                c.V0 = c.V0 - 10u;
                                                                mem.WriteU8(c.S0 + 19u, (byte)0);
                                                                c.V0 = c.A3 + c.V0;
                                                                c.V1 = c.V0 - 3u;
                                                                c.V0 = c.V0 + 29u;
                                                                mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
                                                                mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
                                                                mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
                                                                mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
                                                                c.V1 = mem.ReadU16(c.FP + 36u);
                                                                c.V0 = mem.ReadU16(c.S7 - 26u);
                                                                // Offset 38 becomes one more than the larger of the
                                                                // two records' offset-36 halfwords. Offset 50
                                                                // becomes 2, and byte 19 was zeroed, which starts
                                                                // the step index used by the closing loop.
                                                                c.V0 = unchecked(c.V0 < c.V1) ? 1u : 0u;
                                                                if (c.V0 != 0u)
                                                                {
                                                                    c.V0 = mem.ReadU16(c.FP + 36u);
                                                                    c.V0 = c.V0 + 1u;
                                                                }
                                                                else
                                                                {
                                                                    c.V0 = mem.ReadU16(c.S7 - 26u);
                                                                    c.V0 = c.V0 + 1u;
                                                                }

                                                                mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                                                c.V0 = 2u;
                                                                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                                                break;
                                                            }

                                                            c.S0 = mem.ReadU32(c.S0);
                                                        } while (c.S0 != 0u);
                                                    }

                                                    // S5 stays 0 if the other record's offset-64 value
                                                    // is zero, or if the target's offset 62 holds 32767.
                                                    c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.A3 = 32767u;
                                                    }
                                                    else
                                                    {
                                                        c.A3 = 32767u;
                                                        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                                        if (c.V0 == c.A3)
                                                        {
                                                            c.S5 = 0u;
                                                            goto L15;
                                                        }

                                                        c.S5 = 0u;
                                                        // The routine at the address stored at 2147745792 -
                                                        // 14296 gets this record in A0 and the other record
                                                        // in A1, and its V0 becomes S5. If the other
                                                        // record's flags equal 4 exactly, S5 is forced back
                                                        // to 0.
                                                        c.A0 = mem.ReadU32(c.SP + 40u);
                                                        c.V0 = 2147745792u;
                                                        c.V0 = mem.ReadU32(c.V0 - 14296u);
                                                        c.A1 = c.FP;
                                                        c.RA = 2149274500u;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.S5 = c.V0;
                                                        c.V1 = mem.ReadU16(c.FP + 60u);
                                                        c.V0 = 4u;
                                                        if (c.V1 == c.V0)
                                                        {
                                                            c.S5 = 0u;
                                                        }

                                                        // A record is spawned when the byte at 2148073472 +
                                                        // 31087 has bit 2, the target's offset-52 word lacks
                                                        // bit 67108864, and S5 is nonzero in its low 16
                                                        // bits. Any failed check goes on to the S5 handling
                                                        // at L15 or L16 without spawning.
                                                        c.V0 = 2148073472u;
                                                        c.V0 = mem.ReadU8(c.V0 + 31087u);
                                                        c.V0 = c.V0 & 2u;
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V1 = 67108864u;
                                                            goto L15;
                                                        }

                                                        c.V1 = 67108864u;
                                                        c.V0 = mem.ReadU32(c.S3 + 52u);
                                                        c.V0 = c.V0 & c.V1;
                                                        if (c.V0 != 0u)
                                                        {
                                                            c.V0 = c.S5 & 65535u;
                                                            goto L15;
                                                        }

                                                        c.V0 = c.S5 & 65535u;
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V1 = c.S5 & 65535u;
                                                            goto L16;
                                                        }

                                                        c.V1 = c.S5 & 65535u;
                                                        c.A0 = 2148007936u;
                                                        c.A0 = c.A0 - 10152u;
                                                        c.A1 = c.A0 + 6016u;
                                                        c.RA = 2149274592u;
                                                        // RDAI_AllocEntity is given the 6016-byte span at
                                                        // 2148007936 - 10152. A nonzero result goes to
                                                        // DestroyEntity_rdai first and then gets direct
                                                        // writes: 4 at offset 38, the word 2149253120 +
                                                        // 23416 at 40, the current x and y at 2 and 6, and
                                                        // S5 at 48.
                                                        RDAI_AllocEntity(c, m);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0u)
                                                        {
                                                            c.V1 = c.S5 & 65535u;
                                                            goto L16;
                                                        }

                                                        c.V1 = c.S5 & 65535u;
                                                        c.A0 = c.S1;
                                                        c.RA = 2149274612u;
                                                        DestroyEntity_rdai(c, m);
                                                        c.V0 = 4u;
                                                        mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
                                                        c.V0 = 2149253120u;
                                                        c.V0 = c.V0 + 23416u;
                                                        mem.WriteU32(c.S1 + 40u, c.V0);
                                                        mem.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                        c.A3 = mem.ReadU16(c.SP + 16u);
                                                        mem.WriteU16(c.S1 + 48u, (ushort)c.S5);
                                                        mem.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                        goto L15;
                                                    }

                                                    c.S5 = 0u;
                                                }

L15:
                                                c.V1 = c.S5 & 65535u;
L16:
                                                c.V0 = 49152u;
                                                if (c.V1 == c.V0)
                                                {
                                                    c.V0 = c.S5 & 32768u;
                                                }
                                                else
                                                {
                                                    c.V0 = c.S5 & 32768u;
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.A3 = 9u;
                                                    }
                                                    else
                                                    {
                                                        c.A3 = 9u;
                                                        mem.WriteU8(c.SP + 48u, (byte)c.A3);
                                                        goto L18;
                                                    }

                                                    // The other record's offset-66 halfword is matched
                                                    // against the ten masks at 2149056512 + 4344. The
                                                    // first index whose mask shares a bit picks the hit
                                                    // byte from the byte table at 2149056512 + 4364. If
                                                    // only bits 0 to 5 are set (so mask 65472 finds
                                                    // nothing), or no mask matches, the hit byte stays
                                                    // 0.
                                                    c.S2 = mem.ReadU16(c.FP + 66u);
                                                    c.V0 = c.S2 & 65472u;
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.S0 = 0u;
                                                        goto L18;
                                                    }

                                                    c.S0 = 0u;
                                                    c.A0 = 2149056512u;
                                                    c.A0 = c.A0 + 4344u;
                                                    c.V1 = c.S0 & 65535u;
                                                    while (true)
                                                    {
                                                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                        c.V0 = c.V1 << 1;
                                                        c.V0 = c.V0 + c.A0;
                                                        c.V0 = mem.ReadU16(c.V0);
                                                        c.V0 = c.S2 & c.V0;
                                                        if (c.V0 != 0u)
                                                        {
                                                            c.S0 = c.S0 + 1u;
                                                            goto L17;
                                                        }
                                                        else
                                                        {
                                                            c.S0 = c.S0 + 1u;
                                                            c.V0 = c.S0 & 65535u;
                                                            c.V0 = unchecked(c.V0 < 10u) ? 1u : 0u;
                                                            if (c.V0 == 0u)
                                                            {
                                                                c.V1 = c.S0 & 65535u;
                                                                c.V0 = c.S5 & 65535u;
                                                                goto L19;
                                                            }
                                                            else
                                                            {
                                                                c.V1 = c.S0 & 65535u;
                                                                continue;
                                                            }
                                                        }
                                                    }

L17:
                                                    c.At = 2149056512u;
                                                    c.At = c.At + c.V1;
                                                    c.V1 = mem.ReadU8(c.At + 4364u);
                                                    mem.WriteU8(c.SP + 48u, (byte)c.V1);
                                                    goto L18;
                                                }

                                                c.V0 = mem.ReadU8(c.S3 + 72u);
                                                c.S5 = 0u;
                                                c.V0 = c.V0 | 32u;
                                                mem.WriteU8(c.S3 + 72u, (byte)c.V0);
L18:
                                                c.V0 = c.S5 & 65535u;
// A zero S5 goes to L26, which stamps the countdown bytes without changing offset 62.
L19:
                                                if (c.V0 == 0u)
                                                {
                                                    c.V0 = c.S5 & 32768u;
                                                    goto L26;
                                                }

                                                c.V0 = c.S5 & 32768u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.V0 = c.S5 & 16383u;
                                                }
                                                else
                                                {
                                                    // Increase: the low 14 bits of S5 are added to the
                                                    // target's offset 62. The sum is capped, comparing
                                                    // signed, at the halfword at offset 4 of the
                                                    // target's 40-byte entry. Example: 90 plus 20 with a
                                                    // cap of 100 stores 100.
                                                    c.V0 = c.S5 & 16383u;
                                                    c.V1 = mem.ReadU16(c.S3 + 62u);
                                                    c.A0 = mem.ReadU16(c.S3 + 58u);
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = c.V0 << 3;
                                                    mem.WriteU16(c.S3 + 62u, (ushort)c.V1);
                                                    c.A0 = 2147745792u;
                                                    c.A0 = mem.ReadU32(c.A0 - 14328u);
                                                    c.V1 = c.V1 << 16;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.S2 = mem.ReadU16(c.V0 + 4u);
                                                    c.V1 = (uint)((int)c.V1 >> 16);
                                                    c.V1 = unchecked((int)c.S2 < (int)c.V1) ? 1u : 0u;
                                                    if (c.V1 == 0u)
                                                    {
                                                        goto L21;
                                                    }

                                                    mem.WriteU16(c.S3 + 62u, (ushort)c.S2);
                                                    goto L21;
                                                }

                                                // Decrease: if the target's offset-52 word has bit
                                                // 16, the routine at the address stored at
                                                // 2147745792 - 14372 is called. Its A0 is 1797 if
                                                // the word at 2147745792 - 13920 is nonzero, else
                                                // 1582 if the other record's offset 106 has bit 128,
                                                // else 1656.
                                                c.V0 = mem.ReadU32(c.S3 + 52u);
                                                c.V0 = c.V0 & 16u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.S5 = c.S5 & 16383u;
                                                }
                                                else
                                                {
                                                    c.S5 = c.S5 & 16383u;
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32(c.V0 - 13920u);
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.A0 = 1797u;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 1797u;
                                                        c.V0 = 2147745792u;
                                                        c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                        goto L20;
                                                    }

                                                    c.V0 = mem.ReadU16(c.FP + 106u);
                                                    c.V0 = c.V0 & 128u;
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.A0 = 1582u;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 1582u;
                                                        c.V0 = 2147745792u;
                                                        c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                        goto L20;
                                                    }

                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                    c.A0 = 1656u;
L20:
                                                    c.RA = 2149275012u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                }

                                                // A target value of 32766 is left unchanged.
                                                // Otherwise the low bits of the offset-72 byte show
                                                // how large the amount is against what is left: 3 if
                                                // the value is below twice the amount, 2 if below
                                                // four times, 1 otherwise. The amount is then
                                                // subtracted. Example with amount 20: 30 sets 3 and
                                                // leaves 10, while 60 sets 2 and leaves 40.
                                                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                                c.V0 = 32766u;
                                                if (c.V1 == c.V0)
                                                {
                                                    c.A0 = c.S5 & 65535u;
                                                }
                                                else
                                                {
                                                    c.A0 = c.S5 & 65535u;
                                                    c.V0 = c.A0 << 1;
                                                    c.V0 = unchecked((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = mem.ReadU8(c.S3 + 72u);
                                                        c.V0 = c.V0 | 3u;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = c.A0 << 2;
                                                        c.V0 = unchecked((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                                        if (c.V0 != 0u)
                                                        {
                                                            c.V0 = mem.ReadU8(c.S3 + 72u);
                                                            c.V0 = c.V0 | 2u;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = mem.ReadU8(c.S3 + 72u);
                                                            c.V0 = c.V0 | 1u;
                                                        }
                                                    }

                                                    mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                                    c.V0 = mem.ReadU16(c.S3 + 62u);
                                                    c.V0 = c.V0 - c.S5;
                                                    mem.WriteU16(c.S3 + 62u, (ushort)c.V0);
                                                }

                                                // This spawn needs bit 64 on the other record's
                                                // offset 66 and bit 16 on the target's offset 60. It
                                                // uses the first 32-record span and
                                                // RDAI_CreateEntityFromEntity with A0 = 13 and this
                                                // record as source.
                                                c.V0 = mem.ReadU16(c.FP + 66u);
                                                c.V0 = c.V0 & 64u;
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = mem.ReadU16(c.S3 + 60u);
                                                    c.V0 = c.V0 & 16u;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.A0 = 2148007936u;
                                                        c.A0 = c.A0 - 22184u;
                                                        c.A1 = c.A0 + 6016u;
                                                        c.RA = 2149275172u;
                                                        RDAI_AllocEntity(c, m);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0u)
                                                        {
                                                            c.A0 = 13u;
                                                        }
                                                        else
                                                        {
                                                            c.A0 = 13u;
                                                            c.A1 = mem.ReadU32(c.SP + 40u);
                                                            c.A2 = c.S1;
                                                            c.RA = 2149275196u;
                                                            RDAI_CreateEntityFromEntity(c, m);
                                                            c.V0 = c.S6 << 16;
                                                            c.V1 = (uint)(short)mem.ReadU16(c.S7 - 60u);
                                                            c.V0 = (uint)((int)c.V0 >> 16);
                                                            // The new record's offset 48 becomes 1 when this
                                                            // record's signed offset-2 x is less than the x in
                                                            // S6. It also gets S6 and the y from stack offset 16
                                                            // at offsets 2 and 6, and 192 at offset 36.
                                                            c.V1 = unchecked((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                                            if (c.V1 == 0u)
                                                            {
                                                                c.V0 = 1u;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = 1u;
                                                                mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                                            }

                                                            mem.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                            c.A3 = mem.ReadU16(c.SP + 16u);
                                                            c.V0 = 192u;
                                                            mem.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                            mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
                                                        }
                                                    }
                                                }

L21:
                                                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                                if ((int)c.V0 <= 0)
                                                {
                                                    c.S1 = c.S3;
                                                }
                                                else
                                                {
                                                    c.S1 = c.S3;
                                                    c.A1 = mem.ReadU16(c.FP + 58u);
                                                    c.A2 = 4194304u;
                                                    c.V1 = c.S1 + c.A1;
                                                    while (true)
                                                    {
                                                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                        c.A0 = mem.ReadU8(c.FP + 73u);
                                                        // Chain members at a higher address than the target
                                                        // get one more. Example: a byte of 10 from the other
                                                        // record becomes 11 for such a member and stays 10
                                                        // for the target itself.
                                                        c.V0 = unchecked(c.S3 < c.S1) ? 1u : 0u;
                                                        if (c.V0 == 0u)
                                                        {
                                                            mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                        }
                                                        else
                                                        {
                                                            mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                            c.V0 = c.A0 + 1u;
                                                            mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                                                        }

                                                        // Unless this record's offset-52 word has bit
                                                        // 4194304, each chain member takes the other
                                                        // record's offset-88 halfword.
                                                        c.V0 = mem.ReadU32(c.S7 - 10u);
                                                        c.V0 = c.V0 & c.A2;
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V0 = mem.ReadU16(c.FP + 88u);
                                                            mem.WriteU16(c.S1 + 88u, (ushort)c.V0);
                                                        }

                                                        // A zero offset-106 halfword is filled from offset
                                                        // 22 only while the low four bits of offset 52 are
                                                        // clear. Those bits are set right after, so a second
                                                        // stamp in the same state skips the fill.
                                                        c.V0 = mem.ReadU16(c.S1 + 106u);
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V0 = mem.ReadU32(c.S1 + 52u);
                                                            c.V0 = c.V0 & 15u;
                                                            if (c.V0 == 0u)
                                                            {
                                                                c.V0 = mem.ReadU16(c.S1 + 22u);
                                                                mem.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                                            }
                                                        }

                                                        c.V0 = mem.ReadU32(c.S1 + 52u);
                                                        // Each chain member's offset-73 byte takes the hit
                                                        // byte from stack offset 48.
                                                        c.A3 = mem.ReadU8(c.SP + 48u);
                                                        c.V0 = c.V0 | 15u;
                                                        mem.WriteU8(c.S1 + 73u, (byte)c.A3);
                                                        mem.WriteU32(c.S1 + 52u, c.V0);
                                                        // A zero link ends the walk at L28, and returning to
                                                        // the target breaks out. Both end with S7 one record
                                                        // on and control at L29.
                                                        c.S1 = mem.ReadU32(c.S1 + 96u);
                                                        if (c.S1 == 0u)
                                                        {
                                                            goto L28;
                                                        }

                                                        if (c.S1 == c.S3)
                                                        {
                                                            break;
                                                        }

                                                        c.V1 = c.S1 + c.A1;
                                                    }

                                                    c.V1 = c.S1 + c.A1;
                                                    c.S7 = c.S7 + 188u;
                                                    goto L29;
                                                }
                                            }

L22:
                                            c.A0 = c.S3;
                                            c.RA = 2149275436u;
                                            Dispatcher.Call(c, m, 2149284652u);
                                            c.V0 = mem.ReadU16(c.S3 + 58u);
                                            c.A0 = 2147745792u;
                                            c.A0 = mem.ReadU32(c.A0 - 14328u);
                                            c.V1 = c.V0 << 2;
                                            c.V1 = c.V1 + c.V0;
                                            c.V1 = c.V1 << 3;
                                            c.V0 = mem.ReadU8(c.S3 + 72u);
                                            c.V0 = c.V0 & 128u;
                                            if (c.V0 != 0u)
                                            {
                                                // S6 is reused from here to hold the address of the
                                                // target's 40-byte entry.
                                                c.S6 = c.V1 + c.A0;
                                            }
                                            else
                                            {
                                                // Unless the target's offset-72 byte has bit 128,
                                                // the routine at the address stored at 2147745792 -
                                                // 14264 is called. It gets the entry's halfword at
                                                // offset 24 in A0 and the one at 22 in A1.
                                                c.S6 = c.V1 + c.A0;
                                                c.A0 = mem.ReadU16(c.S6 + 24u);
                                                c.A1 = mem.ReadU16(c.S6 + 22u);
                                                c.V0 = 2147745792u;
                                                c.V0 = mem.ReadU32(c.V0 - 14264u);
                                                c.RA = 2149275508u;
                                                Dispatcher.Call(c, m, c.V0);
                                                c.V0 = mem.ReadU32(c.S3 + 52u);
                                                c.V0 = c.V0 & 4096u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.V0 = 983040u;
                                                }
                                                else
                                                {
                                                    // With bit 4096 on the target, the counter word at
                                                    // 2148073472 + 31732 goes up by one, but only while
                                                    // it is not above 999998 (983040 | 16958). So 999998
                                                    // becomes 999999, and 999999 then stays.
                                                    c.V0 = 983040u;
                                                    c.A0 = 2148073472u;
                                                    c.A0 = c.A0 + 31732u;
                                                    c.V1 = mem.ReadU32(c.A0);
                                                    c.V0 = c.V0 | 16958u;
                                                    c.V0 = unchecked((int)c.V0 < (int)c.V1) ? 1u : 0u;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = c.V1 + 1u;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = c.V1 + 1u;
                                                        mem.WriteU32(c.A0, c.V0);
                                                    }
                                                }
                                            }

                                            // Bits 10 and 11 of the target's offset-52 halfword
                                            // give an index of 1 to 3 into the byte table at
                                            // 2149056512 + 4324. That byte is passed to the
                                            // routine at the address stored at 2147745792 - 14216.
                                            // A record is spawned only when rand() masked to 0 to
                                            // 255 is less than the routine's result, compared
                                            // signed. With both bits clear nothing is spawned.
                                            c.V0 = mem.ReadU16(c.S3 + 52u);
                                            c.S0 = c.V0 & 3072u;
                                            if (c.S0 == 0u)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.RA = 2149275588u;
                                                // rand() must come before the dispatched call,
                                                // because that call's result replaces V0. S0 keeps
                                                // the draw meanwhile.
                                                SoTN_main.rand(c, m);
                                                c.V1 = c.S0 >> 10;
                                                c.At = 2149056512u;
                                                c.At = c.At + c.V1;
                                                c.A0 = mem.ReadU8(c.At + 4324u);
                                                c.V1 = 2147745792u;
                                                c.V1 = mem.ReadU32(c.V1 - 14216u);
                                                c.S0 = c.V0 & 255u;
                                                c.RA = 2149275624u;
                                                Dispatcher.Call(c, m, c.V1);
                                                c.S0 = unchecked((int)c.S0 < (int)c.V0) ? 1u : 0u;
                                                if (c.S0 == 0u)
                                                {
                                                    c.S1 = c.S3;
                                                }
                                                else
                                                {
                                                    c.S1 = c.S3;
                                                    c.A0 = 2148007936u;
                                                    c.A0 = c.A0 - 22184u;
                                                    c.A1 = c.A0 + 6016u;
                                                    c.RA = 2149275652u;
                                                    RDAI_AllocEntity(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0u)
                                                    {
                                                        c.S5 = 0u;
                                                    }
                                                    else
                                                    {
                                                        c.S5 = 0u;
                                                        // If stack offset 24 holds 5, the spawned value is
                                                        // chosen with a second rand() masked to 0 to 4095.
                                                        // The table at 2149056512 + 4440 holds pairs of
                                                        // halfwords. The walk skips pairs whose first
                                                        // halfword is below the draw and takes the second
                                                        // halfword of the first pair that is not. Example:
                                                        // pairs (100, a) and (300, b) with a draw of 150
                                                        // give b.
                                                        c.V1 = mem.ReadU16(c.SP + 24u);
                                                        c.V0 = 5u;
                                                        if (c.V1 == c.V0)
                                                        {
                                                            c.S0 = 2149056512u;
                                                            c.S0 = c.S0 + 4440u;
                                                            c.RA = 2149275696u;
                                                            SoTN_main.rand(c, m);
                                                            c.V1 = c.V0 & 4095u;
                                                            while (true)
                                                            {
                                                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                                c.V0 = mem.ReadU16(c.S0);
                                                                c.V0 = unchecked(c.V0 < c.V1) ? 1u : 0u;
                                                                if (c.V0 == 0u)
                                                                {
                                                                    c.S0 = c.S0 + 2u;
                                                                    break;
                                                                }

                                                                c.S0 = c.S0 + 2u;
                                                                c.S0 = c.S0 + 2u;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Otherwise the routine at the address stored at
                                                            // 2147745792 - 14212 gets the target's entry, and
                                                            // its result decides the value. Bit 64 takes the
                                                            // entry's offset 26 and sets S5 from the offset-3524
                                                            // table. The exception is 371 while the word at
                                                            // 2147745792 - 16928 is zero: it becomes 362 and S5
                                                            // stays 0. Bit 32 takes the entry's offset 28. With
                                                            // neither bit, the value is looked up in the
                                                            // halfword table at 2149056512 + 4376, indexed by
                                                            // the result.
                                                            c.V0 = 2147745792u;
                                                            c.V0 = mem.ReadU32(c.V0 - 14212u);
                                                            c.A0 = c.S6;
                                                            c.RA = 2149275748u;
                                                            Dispatcher.Call(c, m, c.V0);
                                                            c.V1 = c.V0;
                                                            c.V0 = c.V1 & 64u;
                                                            if (c.V0 == 0u)
                                                            {
                                                                c.S2 = c.V1;
                                                            }
                                                            else
                                                            {
                                                                c.S2 = c.V1;
                                                                c.S2 = mem.ReadU16(c.S6 + 26u);
                                                                c.V0 = 371u;
                                                                c.V1 = c.S2 & 65535u;
                                                                if (c.V1 == c.V0)
                                                                {
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = mem.ReadU32(c.V0 - 16928u);
                                                                    if (c.V0 == 0u)
                                                                    {
                                                                        c.S2 = 362u;
                                                                        goto L24;
                                                                    }
                                                                }

                                                                c.V0 = mem.ReadU16(c.S3 + 58u);
                                                                c.V0 = c.V0 << 1;
                                                                c.At = 2149056512u;
                                                                c.At = c.At + c.V0;
                                                                c.S5 = mem.ReadU16(c.At + 3524u);
                                                                c.V0 = c.S2 & 65535u;
                                                                goto L25;
                                                            }

                                                            c.V0 = c.V1 & 32u;
                                                            if (c.V0 == 0u)
                                                            {
                                                                c.V0 = c.S2 & 65535u;
                                                                goto L23;
                                                            }

                                                            c.V0 = c.S2 & 65535u;
                                                            c.S2 = mem.ReadU16(c.S6 + 28u);
                                                            c.V0 = c.S2 & 65535u;
                                                            goto L25;
                                                        }

                                                        c.S2 = mem.ReadU16(c.S0);
                                                        c.V0 = c.S2 & 65535u;
                                                        goto L25;
L23:
                                                        c.V0 = c.V0 << 1;
                                                        c.At = 2149056512u;
                                                        c.At = c.At + c.V0;
                                                        c.S2 = mem.ReadU16(c.At + 4376u);
L24:
                                                        c.V0 = c.S2 & 65535u;
L25:
                                                        c.V0 = unchecked(c.V0 < 128u) ? 1u : 0u;
                                                        if (c.V0 != 0u)
                                                        {
                                                            c.A0 = 3u;
                                                        }
                                                        else
                                                        {
                                                            c.A0 = 3u;
                                                            c.S2 = c.S2 - 128u;
                                                            c.A0 = 10u;
                                                        }

                                                        c.A1 = mem.ReadU32(c.SP + 40u);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149275936u;
                                                        RDAI_CreateEntityFromEntity(c, m);
                                                        // After setup the new record gets S5 at offset 148,
                                                        // the chosen value at 48, and the constant
                                                        // 4294705152 | 32768 at 12.
                                                        c.V1 = 4294705152u;
                                                        c.V1 = c.V1 | 32768u;
                                                        c.V0 = c.S5 & 65535u;
                                                        mem.WriteU32(c.S1 + 148u, c.V0);
                                                        mem.WriteU16(c.S1 + 48u, (ushort)c.S2);
                                                        mem.WriteU32(c.S1 + 12u, c.V1);
                                                    }

                                                    c.S1 = c.S3;
                                                }
                                            }

                                            // Each member of the target's chain, linked through
                                            // offset 96, gets its offset-52 word updated: the bits
                                            // of 1097984 are set, and then only the bits of
                                            // 3758096383 are kept. It also gets the same
                                            // offset-106 fill as above, the low four bits set, and
                                            // the hit byte at offset 73. This path stamps no
                                            // countdown bytes.
                                            c.A1 = 1048576u;
                                            c.A1 = c.A1 | 49408u;
                                            c.A0 = 3758030848u;
                                            c.A0 = c.A0 | 65535u;
                                            do
                                            {
                                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                c.V0 = mem.ReadU32(c.S1 + 52u);
                                                c.V1 = mem.ReadU16(c.S1 + 106u);
                                                c.V0 = c.V0 | c.A1;
                                                c.V0 = c.V0 & c.A0;
                                                if (c.V1 != 0u)
                                                {
                                                    mem.WriteU32(c.S1 + 52u, c.V0);
                                                }
                                                else
                                                {
                                                    mem.WriteU32(c.S1 + 52u, c.V0);
                                                    c.V0 = mem.ReadU16(c.S1 + 22u);
                                                    mem.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                                }

                                                c.V0 = mem.ReadU32(c.S1 + 52u);
                                                c.A3 = mem.ReadU8(c.SP + 48u);
                                                c.V0 = c.V0 | 15u;
                                                mem.WriteU8(c.S1 + 73u, (byte)c.A3);
                                                mem.WriteU32(c.S1 + 52u, c.V0);
                                                c.S1 = mem.ReadU32(c.S1 + 96u);
                                                if (c.S1 == 0u)
                                                {
                                                    goto L28;
                                                }
                                            }
                                            while (c.S1 != c.S3);
                                            c.S7 = c.S7 + 188u;
                                            goto L29;

L26:
                                            c.V1 = mem.ReadU8(c.S3 + 72u);
                                            c.V0 = c.V1 & 15u;
                                            if (c.V0 != 0u)
                                            {
                                                c.V0 = c.V1 | 16u;
                                            }
                                            else
                                            {
                                                c.V0 = c.V1 | 16u;
                                                mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                            }

                                            c.V0 = mem.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & 16u;
                                            if (c.V0 == 0u)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                    c.A0 = 1553u;
                                                    c.RA = 2149276148u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                }
                                            }

                                            // Stamps the countdown bytes along the chain as on the
                                            // positive path. The difference: when this record's
                                            // offset 62 holds 32767, chain members whose own
                                            // offset 62 is not 32767 are passed over. The walk
                                            // ends on a zero link or on returning to the target.
                                            c.A1 = mem.ReadU16(c.FP + 58u);
                                            do
                                            {
                                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                c.V1 = (uint)(short)mem.ReadU16(c.S7);
                                                c.A3 = 32767u;
                                                if (c.V1 == c.A3)
                                                {
                                                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 62u);
                                                    if (c.V0 != c.V1)
                                                    {
                                                        goto L27;
                                                    }
                                                }

                                                c.V1 = c.S1 + c.A1;
                                                c.A0 = mem.ReadU8(c.FP + 73u);
                                                c.V0 = unchecked(c.S3 < c.S1) ? 1u : 0u;
                                                if (c.V0 == 0u)
                                                {
                                                    mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                }
                                                else
                                                {
                                                    mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                    c.V0 = c.A0 + 1u;
                                                    mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                                                }
L27:
                                                c.S1 = mem.ReadU32(c.S1 + 96u);
                                            } while (c.S1 != 0u && c.S1 != c.S3);
                                        }
                                    }
                                }
                            }
                        }
                    }

L28:
                    c.S7 = c.S7 + 188u;
L29:
                    c.A3 = mem.ReadU32(c.SP + 40u);
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 - 16168u;
                    c.A3 = c.A3 + 188u;
                    c.V0 = unchecked(c.A3 < c.V0) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }

                    mem.WriteU32(c.SP + 40u, c.A3);
                }

                mem.WriteU32(c.SP + 40u, c.A3);
            }

            c.V0 = 2148073472u;
            // Steps the same list the hit code claims nodes from, starting at the same computed
            // head. Nodes whose offset-50 halfword is 8 are skipped.
            c.V0 = mem.ReadU32(c.V0 + 29688u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0u)
            {
                c.A1 = 8u;
            }
            else
            {
                c.A1 = 8u;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 50u);
                    if (c.V0 != c.A1)
                    {
                        // Byte 19 holds a step index k. The bytes at 2149056512 + 4328 + k and
                        // 2149056512 + 4336 + k, and each of them plus 32, are written to two
                        // groups of four byte offsets. Then k goes up by one; when it reaches 7,
                        // offset 50 is set back to 8. So a node claimed with k = 0 is stepped
                        // through k = 0 to 6, seven calls, before it can be claimed again.
                        c.A3 = mem.ReadU8(c.S0 + 19u);
                        mem.WriteU8(c.SP + 48u, (byte)c.A3);
                        c.A0 = mem.ReadU8(c.SP + 48u);
                        c.At = 2149056512u;
                        c.At = c.At + c.A0;
                        c.V0 = mem.ReadU8(c.At + 4328u);
                        c.V1 = c.V0 + 32u;
                        mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 48u, (byte)c.V1);
                        mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                        c.At = 2149056512u;
                        c.At = c.At + c.A0;
                        c.V0 = mem.ReadU8(c.At + 4336u);
                        c.A3 = c.A3 + 1u;
                        mem.WriteU8(c.SP + 48u, (byte)c.A3);
                        c.V1 = c.V0 + 32u;
                        mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 13u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 49u, (byte)c.V1);
                        mem.WriteU8(c.S0 + 37u, (byte)c.V1);
                        c.V0 = mem.ReadU8(c.SP + 48u);
                        c.V0 = unchecked(c.V0 < 7u) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            mem.WriteU16(c.S0 + 50u, (ushort)c.A1);
                        }
                        else
                        {
                            c.A3 = mem.ReadU8(c.SP + 48u);
                            mem.WriteU8(c.S0 + 19u, (byte)c.A3);
                        }
                    }

                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }

            // Restores the ten saved registers and releases the 96-byte frame, leaving SP as it
            // was on entry.
            c.RA = mem.ReadU32(c.SP + 92u);
            c.FP = mem.ReadU32(c.SP + 88u);
            c.S7 = mem.ReadU32(c.SP + 84u);
            c.S6 = mem.ReadU32(c.SP + 80u);
            c.S5 = mem.ReadU32(c.SP + 76u);
            c.S4 = mem.ReadU32(c.SP + 72u);
            c.S3 = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 96u;
        }
    }
}
