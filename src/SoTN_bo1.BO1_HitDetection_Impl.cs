/*
 * Runs one pass of box-overlap hit handling over fixed memory tables, using the CpuContext
 * register fields as working state and a PSMemory view for all reads and writes. The first loop
 * goes through 48 records of 188 bytes that start 13272 bytes past 2147942400. For each record it
 * publishes a 32-bit word into a table at 528482304 and a 16-byte entry (X, X extent, Y, Y extent)
 * into a table at 528482304+192. The second loop goes through 128 records that start 25304 bytes
 * past the same base. For each one it ticks down 11 countdown bytes, tests its box against the
 * published entries, and on the first contact keeps that source record in FP while it applies
 * spawns, value changes, flag bits, defeat handling and countdown resets across a ring of linked
 * records. A last loop steps a linked list of 52-byte nodes that the contact path can start, and
 * the prologue and epilogue save and restore the callee-saved registers around all of it.
 */
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo1
    {
        /// <summary>
        /// NoInlining keeps this large method as its own call frame, so it is never folded into a
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_HitDetection_Impl(CpuContext c, IMemory m)
        {
            // The cast goes through object so PSMemory's typed accessors can be used. Any other
            // IMemory implementation makes the cast throw InvalidCastException before any register
            // is touched.
            PSMemory mem = (PSMemory)(object)m;
            // Reserves a 96-byte frame. Saved registers sit at SP+56 through SP+92. SP+16 (own Y),
            // SP+24 (16-bit scratch, later the source type), SP+32 (own X extent minus one), SP+40
            // (current record address) and SP+48 (hit result byte) carry values across register
            // reuse and calls.
            c.SP = c.SP - 96u;
            // A2 is the cursor into the table of 32-bit words at 528482304, one word per
            // first-range record, advanced by 4 on each pass.
            c.A2 = 528482304u;
            // The caller's S4 is saved before S4 becomes the cursor into the 16-byte box entries.
            mem.WriteU32(c.SP + 72u, c.S4);
            // The box entries start 192 bytes past the word table, so entry i lives at
            // 528482304+192+16·i while word i lives at 528482304+4·i.
            c.S4 = 528482304u;
            c.S4 = c.S4 | 192u;
            // A3 becomes the address of first-range record 0, at 2147942400+13272.
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 13272u;
            // RA is saved because this method makes calls that overwrite it; the epilogue reads it
            // back from SP+92.
            mem.WriteU32(c.SP + 92u, c.RA);
            mem.WriteU32(c.SP + 88u, c.FP);
            mem.WriteU32(c.SP + 84u, c.S7);
            mem.WriteU32(c.SP + 80u, c.S6);
            mem.WriteU32(c.SP + 76u, c.S5);
            mem.WriteU32(c.SP + 68u, c.S3);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            mem.WriteU32(c.SP + 56u, c.S0);
            // The current record address is kept in SP+40 rather than in a register, and is
            // reloaded from there each time it is needed.
            mem.WriteU32(c.SP + 40u, c.A3);
            // A1 points 71 bytes into the record. From it, A1-11 is +60, A1-69 is +2, A1-51 is
            // +20, A1-55 is +16, A1-65 is +6, A1-53 is +18, A1-1 is +70, and A1 itself is +71.
            c.A1 = c.A3 + 71u;
            while (true)
            {
                // Every loop in this method polls interrupts at the top of each pass, so pending
                // ones are serviced while these long walks run.
                Interrupts.Poll(c, m);
                // tracked becomes true only when the record passes every range and extent check
                // and its full box entry is written.
                bool tracked = false;
                c.V0 = mem.ReadU16(c.A1 - 11u);
                // The raw +60 value is published before any test. A record with bit 128 set in +60
                // therefore keeps a nonzero word but gets no box entry, and the second loop treats
                // that bit in the word as a separate contact case.
                mem.WriteU32(c.A2, c.V0);
                if (c.V0 != 0u)
                {
                    c.V0 = c.V0 & 128u;
                    if (c.V0 == 0u)
                    {
                        // The signed +2 value is written to the entry here and then overwritten
                        // with the adjusted X once the +16 offset is applied.
                        c.V1 = (uint)(short)mem.ReadU16(c.A1 - 69u);
                        mem.WriteU32(c.S4, c.V1);
                        c.V0 = mem.ReadU16(c.A1 - 51u);
                        // A nonzero +20 subtracts the signed +16 offset and zero adds it. For
                        // example, +2 = 100 and +16 = 8 give X = 92 or X = 108.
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
                        // The entry's X slot gets the final adjusted X, even if the record fails
                        // the range checks that follow.
                        mem.WriteU32(c.S4, c.V0);
                        c.A0 = (uint)(short)mem.ReadU16(c.A1 - 65u);
                        c.V1 = (uint)(short)mem.ReadU16(c.A1 - 53u);
                        // X is read back from the entry, so the range test uses the same value the
                        // second loop will later compare against.
                        c.V0 = mem.ReadU32(c.S4);
                        c.V0 = c.V0 + 32u;
                        // Adding 32 and comparing unsigned accepts X from -32 to 288. X = -32
                        // gives 0, X = 288 gives 320 and passes, X = 289 gives 321 and fails, and
                        // X = -33 wraps to 4294967295 and fails.
                        c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
                        // S3 is the record's Y: signed +6 plus signed +18.
                        c.S3 = c.A0 + c.V1;
                        if (c.V0 != 0u)
                        {
                            c.V0 = c.S3 + 32u;
                            // The same unsigned trick limits Y to -32 through 256.
                            c.V0 = (uint)(c.V0 < 289u ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                // The +70 and +71 bytes are the X and Y extents. A zero in either
                                // leaves the record untracked, even when it is in range.
                                c.V1 = mem.ReadU8(c.A1 - 1u);
                                if (c.V1 != 0u)
                                {
                                    c.V0 = mem.ReadU8(c.A1);
                                    tracked = c.V0 != 0u;
                                }
                            }
                        }
                        if (tracked)
                        {
                            // Entry layout: X at +0 (already stored), +70 extent at +4, Y at +8,
                            // +71 extent at +12. After the last step S4 points at the next 16-byte
                            // entry.
                            c.S4 = c.S4 + 4u;
                            mem.WriteU32(c.S4, c.V1);
                            c.S4 = c.S4 + 4u;
                            mem.WriteU32(c.S4, c.S3);
                            // The +71 byte is read again because V0 was reused for the range
                            // tests.
                            c.V0 = mem.ReadU8(c.A1);
                            c.S4 = c.S4 + 4u;
                            mem.WriteU32(c.S4, c.V0);
                            c.S4 = c.S4 + 4u;
                        }
                        else
                        {
                            // An out-of-range or zero-extent record has its word cleared, so the
                            // second loop's mask test can never match it, while its stale X stays
                            // in the entry.
                            mem.WriteU32(c.A2, 0u);
                        }
                    }
                }
                if (!tracked)
                {
                    // Untracked records still use up their 16-byte slot, which keeps entry i
                    // aligned with word i and record i.
                    c.S4 = c.S4 + 16u;
                }
                c.A2 = c.A2 + 4u;
                // The field pointer and the SP+40 record address both advance by one 188-byte
                // record.
                c.A1 = c.A1 + 188u;
                c.A3 = mem.ReadU32(c.SP + 40u);
                // The loop stops once the record address reaches 2147942400+22296, so
                // (22296-13272)/188 = 48 records are published.
                c.V0 = 2147942400u;
                c.V0 = c.V0 + 22296u;
                c.A3 = c.A3 + 188u;
                c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                mem.WriteU32(c.SP + 40u, c.A3);
                if (c.V0 == 0u)
                {
                    break;
                }
            }
            // The second range starts at 2147942400+25304, and its current record address lives in
            // SP+40 for the whole loop.
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 25304u;
            mem.WriteU32(c.SP + 40u, c.A3);
            // S7 points 62 bytes into the record. S7-2 is +60, S7-10 is +52, S7+8 and S7+9 are the
            // +70 and +71 extents, S7+6 is +68, S7+10 is +72, S7+30 is +92, and S7 itself is +62.
            c.S7 = c.A3 + 62u;
            while (true)
            {
                Interrupts.Poll(c, m);
                // S5 holds this record's +60 flags for the rest of the pass. Bits 1–5 form the
                // match mask, bit 0 enables the check against first-range record 0, bit 3 chooses
                // between the 1 and 3 markers, and bit 5 gates the type-6 spawn.
                c.S5 = mem.ReadU16(c.S7 - 2u);
                if (c.S5 != 0u)
                {
                    // Records with a zero +60, a zero extent, or bit 256 set in +52 skip all hit
                    // work, including the countdown ticks, and simply advance.
                    c.V0 = mem.ReadU8(c.S7 + 8u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU8(c.S7 + 9u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU32(c.S7 - 10u);
                            c.V0 = c.V0 & 256u;
                            // S0 counts the 11 countdown slots 0..10, which live at record
                            // +109..+119.
                            c.S0 = 0u;
                            if (c.V0 == 0u)
                            {
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    c.A3 = mem.ReadU32(c.SP + 40u);
                                    // Masking with 65535 keeps the index to 16 bits, matching how
                                    // the counter is compared below.
                                    c.V0 = c.S0 & 65535u;
                                    c.V1 = c.A3 + c.V0;
                                    c.V0 = mem.ReadU8(c.V1 + 109u);
                                    c.S0 = c.S0 + 1u;
                                    // Each nonzero countdown byte drops by one per pass and zero
                                    // stays zero, so a slot only stops blocking its source once it
                                    // has counted down to 0.
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = mem.ReadU8(c.V1 + 109u);
                                        c.V0 = c.V0 - 1u;
                                        mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                                    }
                                    c.V0 = c.S0 & 65535u;
                                    c.V0 = (uint)(c.V0 < 11u ? 1 : 0);
                                } while (c.V0 != 0u);
                                // Own X is built as in the first loop: +2 minus or plus +16,
                                // chosen by +20. S6 holds it from here on.
                                c.V0 = mem.ReadU16(c.S7 - 42u);
                                c.S6 = mem.ReadU16(c.S7 - 60u);
                                if (c.V0 != 0u)
                                {
                                    c.V0 = mem.ReadU16(c.S7 - 46u);
                                    c.V0 = c.S6 - c.V0;
                                }
                                else
                                {
                                    c.V0 = mem.ReadU16(c.S7 - 46u);
                                    c.V0 = c.S6 + c.V0;
                                }
                                c.S6 = c.V0;
                                // These bounds are one unit tighter than the first loop's.
                                // (X+31)&0xFFFF < 319 accepts -31 through 287, and the Y test
                                // below accepts -31 through 255. For example, X = -32 gives 65535
                                // and fails.
                                c.V0 = c.S6 + 31u;
                                c.V0 = c.V0 & 65535u;
                                c.A0 = mem.ReadU16(c.S7 - 56u);
                                c.V1 = mem.ReadU16(c.S7 - 44u);
                                c.V0 = (uint)(c.V0 < 319u ? 1 : 0);
                                // Own Y is +6 plus +18. It is parked in SP+16 because A0 is
                                // clobbered by the calls that follow.
                                c.A0 = c.A0 + c.V1;
                                mem.WriteU16(c.SP + 16u, (ushort)c.A0);
                                if (c.V0 != 0u)
                                {
                                    c.V0 = c.A0 + 31u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (uint)(c.V0 < 287u ? 1 : 0);
                                    // S2 keeps bits 1–5 of +60 as the mask matched against each
                                    // published word. When it is zero, the scan of records 1..47
                                    // is skipped entirely.
                                    c.S2 = c.S5 & 62u;
                                    if (c.V0 != 0u)
                                    {
                                        // SP+48 is the hit result byte. It starts at 0, becomes
                                        // 255 on a contact, and is later replaced by the outcome
                                        // code that gets copied to +73.
                                        mem.WriteU8(c.SP + 48u, (byte)0);
                                        c.V0 = mem.ReadU8(c.S7 + 9u);
                                        c.V1 = mem.ReadU8(c.S7 + 8u);
                                        // Each own extent is stored minus one: S3 for the +71 (Y)
                                        // extent and SP+32 for the +70 (X) extent. The overlap
                                        // sums below therefore use own-1 plus the other record's
                                        // extent.
                                        c.S3 = c.V0 - 1u;
                                        c.V1 = c.V1 - 1u;
                                        mem.WriteU32(c.SP + 32u, c.V1);
                                        if (c.S2 != 0u)
                                        {
                                            // The scan starts at word 1, at entry 1
                                            // (528482304+208), and at first-range record 1 (FP =
                                            // 2147942400+13460, which is record 0 plus 188).
                                            // Record 0 is only reached through the bit-0 check
                                            // further down.
                                            c.A2 = 528482304u;
                                            c.A2 = c.A2 | 4u;
                                            c.S4 = 528482304u;
                                            c.FP = 2147942400u;
                                            c.FP = c.FP + 13460u;
                                            c.S4 = c.S4 | 208u;
                                            // S1 is FP+72. From it, S1-14 is the source's +58,
                                            // S1+34 its +106, S1-20 its +52, and S1+112 its +184.
                                            c.S1 = c.FP + 72u;
                                            while (true)
                                            {
                                                Interrupts.Poll(c, m);
                                                c.V1 = mem.ReadU32(c.A2);
                                                c.V0 = c.S2 & 65535u;
                                                // A source can hit only if its published word shares
                                                // a bit with the mask. Cleared words never match.
                                                c.V0 = c.V0 & c.V1;
                                                if (c.V0 == 0u)
                                                {
                                                    c.A2 = c.A2 + 4u;
                                                    c.S4 = c.S4 + 16u;
                                                }
                                                else
                                                {
                                                    // The source's +58 value selects one of this
                                                    // record's countdown bytes. A nonzero byte means the
                                                    // source hit recently, and it is skipped along with
                                                    // its entry.
                                                    c.V0 = mem.ReadU16(c.S1 - 14u);
                                                    c.A3 = mem.ReadU32(c.SP + 40u);
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = mem.ReadU8(c.V0 + 109u);
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = c.V1 & 128u;
                                                        c.A2 = c.A2 + 4u;
                                                        c.S4 = c.S4 + 16u;
                                                    }
                                                    else
                                                    {
                                                        // A source whose word has bit 128 set has no box
                                                        // entry. It counts as a contact without any overlap
                                                        // test, and the low 7 bits of its +106 go into own
                                                        // +68.
                                                        c.V0 = c.V1 & 128u;
                                                        c.A3 = 255u;
                                                        if (c.V0 != 0u)
                                                        {
                                                            Interrupts.Poll(c, m);
                                                            c.V0 = mem.ReadU16(c.FP + 106u);
                                                            mem.WriteU8(c.SP + 48u, (byte)c.A3);
                                                            c.V0 = c.V0 & 127u;
                                                            mem.WriteU16(c.S7 + 6u, (ushort)c.V0);
                                                            break;
                                                        }
                                                        // X overlap test. With s = (own X extent − 1) +
                                                        // other X extent and d = otherX − ownX, the 16-bit
                                                        // value d+s exceeds 2s exactly when |d| > s. For
                                                        // example, s = 12: d = 10 gives 22 ≤ 24 (overlap), d
                                                        // = −12 gives 0 (overlap), and d = −13 gives 65535
                                                        // (miss).
                                                        c.V0 = mem.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 4u;
                                                        c.V1 = mem.ReadU32(c.S4);
                                                        c.A3 = mem.ReadU32(c.SP + 32u);
                                                        c.V1 = c.A3 + c.V1;
                                                        c.V0 = c.V0 - c.S6;
                                                        c.V0 = c.V0 + c.V1;
                                                        // Round-tripping through SP+24 truncates the sum to
                                                        // 16 bits, so negative sums become large and fail
                                                        // the comparison.
                                                        mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                        c.V0 = mem.ReadU16(c.SP + 24u);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                        // After the X part, S4 sits at the entry's +8. A
                                                        // miss adds 8 more to reach the next entry.
                                                        c.S4 = c.S4 + 4u;
                                                        if (c.V0 != 0u)
                                                        {
                                                            c.A2 = c.A2 + 4u;
                                                            c.S4 = c.S4 + 8u;
                                                        }
                                                        else
                                                        {
                                                            // The same test is run along Y, using own Y from
                                                            // SP+16 and the entry's +8 and +12 fields. After
                                                            // this part S4 is already at the next entry.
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
                                                            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                            c.S4 = c.S4 + 4u;
                                                            if (c.V0 != 0u)
                                                            {
                                                                c.A2 = c.A2 + 4u;
                                                            }
                                                            else
                                                            {
                                                                // On a contact, S0 takes the low 7 bits of the
                                                                // source's +106 as the hit type, which is later
                                                                // stored into own +68.
                                                                c.A0 = mem.ReadU16(c.S1 + 34u);
                                                                c.V0 = mem.ReadU32(c.S1 - 20u);
                                                                c.V1 = mem.ReadU32(c.S7 - 10u);
                                                                // When bit 20 (1048576) is set in both the source's
                                                                // +52 and own +52, the back-reference, the marker
                                                                // and the type-3/type-4 calls below are all skipped.
                                                                c.V0 = c.V0 & c.V1;
                                                                c.V1 = 1048576u;
                                                                c.V0 = c.V0 & c.V1;
                                                                c.S0 = c.A0 & 127u;
                                                                if (c.V0 == 0u)
                                                                {
                                                                    // The source's +184 receives this record's address,
                                                                    // and its +72 byte becomes 1, or 3 when own +60 bit
                                                                    // 3 is set.
                                                                    c.A3 = mem.ReadU32(c.SP + 40u);
                                                                    c.V0 = c.S5 & 8u;
                                                                    mem.WriteU32(c.S1 + 112u, c.A3);
                                                                    if (c.V0 == 0u)
                                                                    {
                                                                        c.V0 = 1u;
                                                                        mem.WriteU8(c.S1, (byte)c.V0);
                                                                    }
                                                                    else
                                                                    {
                                                                        c.A3 = 3u;
                                                                        mem.WriteU8(c.S1, (byte)c.A3);
                                                                    }
                                                                    c.V0 = c.S0 & 65535u;
                                                                    c.A3 = 3u;
                                                                    c.V1 = c.S0 & 65535u;
                                                                    // Type 3 with own +52 bit 15 (32768), or type 4 with
                                                                    // bit 14 (16384), calls the routine whose address is
                                                                    // stored at 2147745792−14372, with A0 = 1553, and
                                                                    // then changes the source's +72 marker to 2.
                                                                    if (c.V0 == c.A3)
                                                                    {
                                                                        c.V0 = mem.ReadU32(c.S7 - 10u);
                                                                        c.V0 = c.V0 & 32768u;
                                                                        if (c.V0 != 0u)
                                                                        {
                                                                            c.V0 = 2147745792u;
                                                                            c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                                            c.A0 = 1553u;
                                                                            // RA is loaded with the return address the callee
                                                                            // expects; every call in this method is preceded by
                                                                            // this step.
                                                                            c.RA = 2149211536u;
                                                                            Dispatcher.Call(c, m, c.V0);
                                                                            c.V0 = 2u;
                                                                            mem.WriteU8(c.S1, (byte)c.V0);
                                                                            // V1 is refreshed to the same type value, so the
                                                                            // type-4 test below works whether or not this branch
                                                                            // ran.
                                                                            c.V1 = c.S0 & 65535u;
                                                                        }
                                                                    }
                                                                    c.V0 = 4u;
                                                                    c.A3 = 255u;
                                                                    if (c.V1 == c.V0)
                                                                    {
                                                                        c.V0 = mem.ReadU32(c.S7 - 10u);
                                                                        c.V0 = c.V0 & 16384u;
                                                                        if (c.V0 != 0u)
                                                                        {
                                                                            c.V0 = 2147745792u;
                                                                            c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                                            c.A0 = 1553u;
                                                                            c.RA = 2149211600u;
                                                                            Dispatcher.Call(c, m, c.V0);
                                                                            c.V0 = 2u;
                                                                            mem.WriteU8(c.S1, (byte)c.V0);
                                                                        }
                                                                    }
                                                                }
                                                                // The first contact ends the scan, so FP stays on
                                                                // the hitting source for every later step. Without a
                                                                // contact, FP ends one record past the last one
                                                                // scanned.
                                                                c.A3 = 255u;
                                                                mem.WriteU16(c.S7 + 6u, (ushort)c.S0);
                                                                mem.WriteU8(c.SP + 48u, (byte)c.A3);
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                // FP and S1 advance together. The scan stops at
                                                // 2147942400+22296, after records 1..47.
                                                c.FP = c.FP + 188u;
                                                c.V0 = 2147942400u;
                                                c.V0 = c.V0 + 22296u;
                                                c.V0 = (uint)(c.FP < c.V0 ? 1 : 0);
                                                c.S1 = c.S1 + 188u;
                                                if (c.V0 == 0u)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        // If own +60 bit 0 is set and no contact was found,
                                        // first-range record 0 is tested. FP is reset to record 0
                                        // so the later steps read its fields.
                                        c.V0 = c.S5 & 1u;
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = mem.ReadU8(c.SP + 48u);
                                            c.A2 = 528482304u;
                                            if (c.V0 == 0u)
                                            {
                                                c.FP = 2147942400u;
                                                c.FP = c.FP + 13272u;
                                                c.V0 = 2147942400u;
                                                // Record 0's +58 (at 13272+58) selects this record's
                                                // countdown slot, as it does in the scan.
                                                c.V0 = mem.ReadU16(c.V0 + 13330u);
                                                c.A3 = mem.ReadU32(c.SP + 40u);
                                                c.S4 = 528482304u;
                                                c.V0 = c.A3 + c.V0;
                                                c.V0 = mem.ReadU8(c.V0 + 109u);
                                                c.S4 = c.S4 | 192u;
                                                if (c.V0 == 0u)
                                                {
                                                    // Only bit 0 of word 0 is tested here, not the bits
                                                    // 1–5 mask.
                                                    c.V0 = mem.ReadU32(c.A2);
                                                    c.V0 = c.V0 & 1u;
                                                    if (c.V0 != 0u)
                                                    {
                                                        // X part of the overlap test against box entry 0,
                                                        // using its X at 528482304+192 and its extent at
                                                        // +196.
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
                                                        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                        c.S4 = c.S4 | 200u;
                                                        if (c.V0 == 0u)
                                                        {
                                                            // Y part against entry 0's +200 and +204 fields. S4
                                                            // is left at entry 1, so S4−16 later addresses entry
                                                            // 0.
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
                                                            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                            c.S4 = c.S4 | 208u;
                                                            if (c.V0 == 0u)
                                                            {
                                                                // The values are compared as signed 16-bit. When own
                                                                // +64 is nonzero and exceeds record 0's +62, several
                                                                // writes follow: own address into record 0's +184,
                                                                // its +72 marker to 1 or 3 by own bit 3, own +66
                                                                // into record 0's +68, and own +64 into record 0's
                                                                // +62.
                                                                c.V1 = (uint)(short)mem.ReadU16(c.S7 + 2u);
                                                                if (c.V1 != 0u)
                                                                {
                                                                    c.V0 = 2147942400u;
                                                                    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13334u);
                                                                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                                    if (c.V0 != 0u)
                                                                    {
                                                                        c.V0 = c.S5 & 8u;
                                                                        c.A3 = mem.ReadU32(c.SP + 40u);
                                                                        c.At = 2147942400u;
                                                                        mem.WriteU32(c.At + 13456u, c.A3);
                                                                        c.A3 = 3u;
                                                                        c.At = 2147942400u;
                                                                        if (c.V0 == 0u)
                                                                        {
                                                                            c.V0 = 1u;
                                                                            mem.WriteU8(c.At + 13344u, (byte)c.V0);
                                                                        }
                                                                        else
                                                                        {
                                                                            mem.WriteU8(c.At + 13344u, (byte)c.A3);
                                                                        }
                                                                        c.V0 = mem.ReadU16(c.S7 + 4u);
                                                                        mem.WriteU16(c.FP + 68u, (ushort)c.V0);
                                                                        c.V0 = mem.ReadU16(c.S7 + 2u);
                                                                        mem.WriteU16(c.FP + 62u, (ushort)c.V0);
                                                                    }
                                                                }
                                                                // A contact with record 0 is recorded even when the
                                                                // +64 test fails: result 255, own +72 = 128, and own
                                                                // +68 = the low 7 bits of record 0's +106.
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
                                        }
                                        // Everything from here runs only after a contact, with FP
                                        // pointing at the source record.
                                        c.V0 = mem.ReadU8(c.SP + 48u);
                                        if (c.V0 != 0u)
                                        {
                                            // A nonzero pointer at own +92 redirects the effects
                                            // to that record (S3), and own +68 and +72 are copied
                                            // into it. Otherwise S3 is this record.
                                            c.A0 = mem.ReadU32(c.S7 + 30u);
                                            c.S3 = c.A0;
                                            if (c.A0 == 0u)
                                            {
                                                c.S3 = mem.ReadU32(c.SP + 40u);
                                            }
                                            else
                                            {
                                                c.V0 = mem.ReadU16(c.S7 + 6u);
                                                mem.WriteU16(c.S3 + 68u, (ushort)c.V0);
                                                c.V0 = mem.ReadU8(c.S7 + 10u);
                                                mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                            }
                                            c.V0 = mem.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & 256u;
                                            // A target with bit 256 set in +52 receives no
                                            // effects, although its countdowns were already ticked
                                            // and the contact markers already written.
                                            if (c.V0 == 0u)
                                            {
                                                c.V0 = mem.ReadU8(c.SP + 48u);
                                                if (c.V0 != 0u)
                                                {
                                                    // The source's type is kept in SP+24 because the
                                                    // drop step later compares it with 5, after many
                                                    // registers have been reused.
                                                    c.V0 = mem.ReadU16(c.FP + 106u);
                                                    c.V0 = c.V0 & 127u;
                                                    mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                    c.V1 = mem.ReadU16(c.SP + 24u);
                                                    c.V0 = 2u;
                                                    // A spawn is made for type 2, or for type 6 when own
                                                    // +60 bit 5 is set.
                                                    bool spawnSpark = c.V1 == c.V0;
                                                    c.V0 = 6u;
                                                    if (!spawnSpark)
                                                    {
                                                        spawnSpark = c.V1 == c.V0;
                                                        c.V0 = c.S5 & 32u;
                                                        spawnSpark = spawnSpark && c.V0 != 0u;
                                                    }
                                                    if (spawnSpark)
                                                    {
                                                        // BO1_AllocEntity is given a start at
                                                        // 2148007936−22184 and an end 6016 bytes later. A
                                                        // zero result means no record was found, and the
                                                        // setup call is skipped.
                                                        c.A0 = 2148007936u;
                                                        c.A0 = c.A0 - 22184u;
                                                        c.A1 = c.A0 + 6016u;
                                                        c.RA = 2149212188u;
                                                        BO1_AllocEntity(c, m);
                                                        c.S1 = c.V0;
                                                        c.A0 = 7u;
                                                        if (c.S1 != 0u)
                                                        {
                                                            c.A1 = mem.ReadU32(c.SP + 40u);
                                                            c.A2 = c.S1;
                                                            c.RA = 2149212212u;
                                                            // The new record is set up through a dispatched call
                                                            // with A0 = 7, A1 = this record and A2 = the new
                                                            // record.
                                                            Dispatcher.Call(c, m, 2149219468u);
                                                        }
                                                    }
                                                    // The target's +58 indexes a 16-bit table at
                                                    // 2149056512+4204. A nonzero value n sets bit
                                                    // (n−1)&7 of byte (n−1)>>3 in the bitmap at
                                                    // 2147745792−16516; for example, n = 10 sets bit 1
                                                    // of byte 1.
                                                    c.V0 = mem.ReadU16(c.S3 + 58u);
                                                    c.V0 = c.V0 << 1;
                                                    c.At = 2149056512u;
                                                    c.At = c.At + c.V0;
                                                    c.S5 = mem.ReadU16(c.At + 4204u);
                                                    c.V0 = 65535u;
                                                    if (c.S5 != 0u)
                                                    {
                                                        // Adding 65535 and masking to 16 bits computes n−1.
                                                        c.V0 = c.S5 + c.V0;
                                                        c.A1 = c.V0 & 7u;
                                                        c.A0 = 1u;
                                                        c.V0 = c.V0 & 65535u;
                                                        c.V0 = c.V0 >> 3;
                                                        c.At = 2147745792u;
                                                        c.At = c.At + c.V0;
                                                        c.V1 = mem.ReadU8(c.At - 16516u);
                                                        c.A0 = c.A0 << ((int)c.A1 & 31);
                                                        c.V1 = c.V1 | c.A0;
                                                        c.At = 2147745792u;
                                                        c.At = c.At + c.V0;
                                                        mem.WriteU8(c.At - 16516u, (byte)c.V1);
                                                    }
                                                    // Bit 1 of the byte at 2148073472+31091 enables a
                                                    // one-time step per target. It is guarded by bit 24
                                                    // (16777216) of +52, which is set once the step has
                                                    // run.
                                                    c.V0 = 2148073472u;
                                                    c.V0 = mem.ReadU8(c.V0 + 31091u);
                                                    c.V0 = c.V0 & 2u;
                                                    c.S1 = 16777216u;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = mem.ReadU32(c.S3 + 52u);
                                                        c.V0 = c.V0 & c.S1;
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.S0 = 2148073472u;
                                                            c.S0 = c.S0 + 29712u;
                                                            // If the word at 2148073472+29712 is nonzero, the
                                                            // routine stored at 2147745792−14412 is called with
                                                            // the word at +29716, and then the +29712 word is
                                                            // cleared.
                                                            c.V0 = mem.ReadU32(c.S0);
                                                            if (c.V0 != 0u)
                                                            {
                                                                c.A0 = 2148073472u;
                                                                c.A0 = mem.ReadU32(c.A0 + 29716u);
                                                                c.V0 = 2147745792u;
                                                                c.V0 = mem.ReadU32(c.V0 - 14412u);
                                                                c.RA = 2149212396u;
                                                                Dispatcher.Call(c, m, c.V0);
                                                                mem.WriteU32(c.S0, 0u);
                                                            }
                                                            // The +58 index is multiplied by 40 (4n+n, then
                                                            // shifted left by 3) into the table whose address is
                                                            // stored at 2147745792−14328. The entry's first word
                                                            // goes to BO1_BottomCornerText with A1 = 0.
                                                            c.V1 = mem.ReadU16(c.S3 + 58u);
                                                            c.V0 = c.V1 << 2;
                                                            c.V0 = c.V0 + c.V1;
                                                            c.V1 = 2147745792u;
                                                            c.V1 = mem.ReadU32(c.V1 - 14328u);
                                                            c.V0 = c.V0 << 3;
                                                            c.V0 = c.V0 + c.V1;
                                                            c.A0 = mem.ReadU32(c.V0);
                                                            c.A1 = 0u;
                                                            c.RA = 2149212444u;
                                                            BO1_BottomCornerText(c, m);
                                                            c.V0 = mem.ReadU32(c.S3 + 52u);
                                                            c.V0 = c.V0 | c.S1;
                                                            mem.WriteU32(c.S3 + 52u, c.V0);
                                                        }
                                                    }
                                                    // The result byte is cleared here. It is rebuilt
                                                    // from the outcome below, then copied into each ring
                                                    // member's +73.
                                                    c.V0 = mem.ReadU16(c.S7 - 2u);
                                                    c.V0 = c.V0 & 8u;
                                                    mem.WriteU8(c.SP + 48u, (byte)0);
                                                    // defeated is true when own +60 bit 3 and the
                                                    // source's +60 bit 2 are both set, or when the
                                                    // target's signed +62 is already 0.
                                                    bool defeated = false;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = mem.ReadU16(c.FP + 60u);
                                                        c.V0 = c.V0 & 4u;
                                                        defeated = c.V0 != 0u;
                                                    }
                                                    if (!defeated)
                                                    {
                                                        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                                        defeated = c.V0 == 0u;
                                                    }
                                                    if (!defeated)
                                                    {
                                                        // A source with a zero signed +64 skips the
                                                        // midpoint, the node setup and the S5 query, so S5
                                                        // stays 0.
                                                        c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
                                                        c.S5 = 0u;
                                                        if (c.V0 != 0u)
                                                        {
                                                            c.V0 = mem.ReadU16(c.FP + 60u);
                                                            c.V0 = c.V0 & 128u;
                                                            // Unless the source's +60 bit 7 is set, S6 and SP+16
                                                            // are replaced by midpoints between own coordinates
                                                            // and the matching entry's coordinates.
                                                            if (c.V0 == 0u)
                                                            {
                                                                // S4 rests one entry past the matching box entry, so
                                                                // subtracting 16 reaches its X and adding 8 then
                                                                // reaches its Y.
                                                                c.S4 = c.S4 - 16u;
                                                                c.V0 = mem.ReadU16(c.S4);
                                                                c.S4 = c.S4 + 8u;
                                                                c.A3 = mem.ReadU16(c.SP + 16u);
                                                                // The sum is sign-extended from 16 bits, and its
                                                                // sign bit is added before the shift, so halving
                                                                // rounds toward zero. For example, 10 + (−3) = 7
                                                                // gives 3, while −7 gives −3 in the low 16 bits.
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
                                                            // The list head is 2148007936+28652 + 52·v, where v
                                                            // is the word at 2148073472+29688; the shifts
                                                            // compute 3v, 12v, 13v and then 52v. Nodes are
                                                            // chained through their first word.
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
                                                                    Interrupts.Poll(c, m);
                                                                    c.V1 = mem.ReadU16(c.S0 + 50u);
                                                                    c.V0 = 8u;
                                                                    // A +50 value of 8 marks a free node. The first free
                                                                    // node found is set up, and the walk stops there.
                                                                    if (c.V1 == c.V0)
                                                                    {
                                                                        // The node gets +14 = 409. Its X centre is S6 +
                                                                        // (rand & 7) − 13, written as x−3 to +8 and +32 and
                                                                        // as x+29 to +20 and +44.
                                                                        c.V0 = 409u;
                                                                        mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                                                                        c.RA = 2149212700u;
                                                                        Random_bo1(c, m);
                                                                        c.V0 = c.V0 & 7u;
                                                                        c.V0 = c.V0 - 13u;
                                                                        c.V0 = c.S6 + c.V0;
                                                                        c.V1 = c.V0 - 3u;
                                                                        c.V0 = c.V0 + 29u;
                                                                        mem.WriteU16(c.S0 + 32u, (ushort)c.V1);
                                                                        mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
                                                                        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                                                        mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                                                        c.RA = 2149212740u;
                                                                        Random_bo1(c, m);
                                                                        c.V0 = c.V0 & 7u;
                                                                        // The Y centre is midpoint Y + (rand & 7) − 10,
                                                                        // written as y−3 to +10 and +22 and as y+29 to +34
                                                                        // and +46. Frame byte +19 restarts at 0.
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
                                                                        // +38 becomes one more than the larger of the
                                                                        // source's +36 and own +36 (S7−26); equal values
                                                                        // take own +36.
                                                                        c.V1 = mem.ReadU16(c.FP + 36u);
                                                                        c.V0 = mem.ReadU16(c.S7 - 26u);
                                                                        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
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
                                                                        // +50 = 2 marks the node active; the final loop then
                                                                        // steps its frames.
                                                                        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                                                        break;
                                                                    }
                                                                    // Advancing to the next node via its first word; a
                                                                    // zero link ends the search.
                                                                    c.S0 = mem.ReadU32(c.S0);
                                                                } while (c.S0 != 0u);
                                                            }
                                                            // If the source's +64 is nonzero and the target's
                                                            // +62 is not 32767, the routine stored at
                                                            // 2147745792−14296 is called with this record in A0
                                                            // and the source in A1, and its result becomes S5.
                                                            c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
                                                            c.A3 = 32767u;
                                                            if (c.V0 != 0u)
                                                            {
                                                                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                                                c.S5 = 0u;
                                                                if (c.V0 != c.A3)
                                                                {
                                                                    c.A0 = mem.ReadU32(c.SP + 40u);
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = mem.ReadU32(c.V0 - 14296u);
                                                                    c.A1 = c.FP;
                                                                    c.RA = 2149212920u;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.S5 = c.V0;
                                                                    c.V1 = mem.ReadU16(c.FP + 60u);
                                                                    c.V0 = 4u;
                                                                    // A source whose +60 equals exactly 4 forces S5 to
                                                                    // 0.
                                                                    if (c.V1 == c.V0)
                                                                    {
                                                                        c.S5 = 0u;
                                                                    }
                                                                    // A record is set up here only when bit 1 of the
                                                                    // byte at 2148073472+31087 is set, target +52 bit 26
                                                                    // (67108864) is clear, and S5 is nonzero.
                                                                    c.V0 = 2148073472u;
                                                                    c.V0 = mem.ReadU8(c.V0 + 31087u);
                                                                    c.V0 = c.V0 & 2u;
                                                                    c.V1 = 67108864u;
                                                                    if (c.V0 != 0u)
                                                                    {
                                                                        c.V0 = mem.ReadU32(c.S3 + 52u);
                                                                        c.V0 = c.V0 & c.V1;
                                                                        if (c.V0 != 0u)
                                                                        {
                                                                            c.V0 = c.S5 & 65535u;
                                                                        }
                                                                        else
                                                                        {
                                                                            c.V0 = c.S5 & 65535u;
                                                                            c.V1 = c.S5 & 65535u;
                                                                            if (c.V0 != 0u)
                                                                            {
                                                                                // A record is taken from the range starting at
                                                                                // 2148007936−10152 and passed to DestroyEntity_bo1.
                                                                                // Then it is filled: +38 = 4, +40 =
                                                                                // 2149187584+27372, +2 = S6, +6 = Y, +48 = S5.
                                                                                c.A0 = 2148007936u;
                                                                                c.A0 = c.A0 - 10152u;
                                                                                c.A1 = c.A0 + 6016u;
                                                                                c.RA = 2149213012u;
                                                                                BO1_AllocEntity(c, m);
                                                                                c.S1 = c.V0;
                                                                                c.V1 = c.S5 & 65535u;
                                                                                if (c.S1 != 0u)
                                                                                {
                                                                                    c.A0 = c.S1;
                                                                                    c.RA = 2149213032u;
                                                                                    DestroyEntity_bo1(c, m);
                                                                                    c.V0 = 4u;
                                                                                    mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
                                                                                    c.V0 = 2149187584u;
                                                                                    c.V0 = c.V0 + 27372u;
                                                                                    mem.WriteU32(c.S1 + 40u, c.V0);
                                                                                    mem.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                                                    c.A3 = mem.ReadU16(c.SP + 16u);
                                                                                    mem.WriteU16(c.S1 + 48u, (ushort)c.S5);
                                                                                    mem.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // The top bits of S5 choose the branch. Exactly
                                                        // 49152 sets bit 5 of target +72 and zeroes S5. Bit
                                                        // 15 alone sets result 9. Otherwise the source's +66
                                                        // bits 6–15 are matched against a mask table.
                                                        c.V1 = c.S5 & 65535u;
                                                        c.V0 = 49152u;
                                                        if (c.V1 == c.V0)
                                                        {
                                                            c.V0 = mem.ReadU8(c.S3 + 72u);
                                                            c.S5 = 0u;
                                                            c.V0 = c.V0 | 32u;
                                                            mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                                        }
                                                        else
                                                        {
                                                            c.V0 = c.S5 & 32768u;
                                                            c.A3 = 9u;
                                                            if (c.V0 != 0u)
                                                            {
                                                                mem.WriteU8(c.SP + 48u, (byte)c.A3);
                                                            }
                                                            else
                                                            {
                                                                c.S2 = mem.ReadU16(c.FP + 66u);
                                                                c.V0 = c.S2 & 65472u;
                                                                c.S0 = 0u;
                                                                // The masks are ten 16-bit values at
                                                                // 2149056512+5024. The first index i whose mask
                                                                // shares a bit with +66 stores byte 5044+i as the
                                                                // result; with no match, the result stays 0.
                                                                if (c.V0 != 0u)
                                                                {
                                                                    c.A0 = 2149056512u;
                                                                    c.A0 = c.A0 + 5024u;
                                                                    c.V1 = c.S0 & 65535u;
                                                                    while (true)
                                                                    {
                                                                        Interrupts.Poll(c, m);
                                                                        c.V0 = c.V1 << 1;
                                                                        c.V0 = c.V0 + c.A0;
                                                                        c.V0 = mem.ReadU16(c.V0);
                                                                        c.V0 = c.S2 & c.V0;
                                                                        c.S0 = c.S0 + 1u;
                                                                        if (c.V0 != 0u)
                                                                        {
                                                                            c.At = 2149056512u;
                                                                            c.At = c.At + c.V1;
                                                                            c.V1 = mem.ReadU8(c.At + 5044u);
                                                                            mem.WriteU8(c.SP + 48u, (byte)c.V1);
                                                                            break;
                                                                        }
                                                                        c.V0 = c.S0 & 65535u;
                                                                        c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                                                                        c.V1 = c.S0 & 65535u;
                                                                        if (c.V0 == 0u)
                                                                        {
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // A zero S5 changes no value. It only sets markers
                                                        // and refreshes countdowns across the ring.
                                                        c.V0 = c.S5 & 65535u;
                                                        if (c.V0 == 0u)
                                                        {
                                                            // Bit 4 of +72 is stored only when its low four bits
                                                            // are all zero; otherwise the computed value is
                                                            // dropped.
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
                                                            // When target +52 bit 4 is set and the source's +64
                                                            // is nonzero, the 14372 routine is called with A0 =
                                                            // 1553.
                                                            c.V0 = mem.ReadU32(c.S3 + 52u);
                                                            c.V0 = c.V0 & 16u;
                                                            c.S1 = c.S3;
                                                            if (c.V0 != 0u)
                                                            {
                                                                c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
                                                                if (c.V0 != 0u)
                                                                {
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                                    c.A0 = 1553u;
                                                                    c.RA = 2149214568u;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                }
                                                            }
                                                            // A1 = the source's +58, which selects the countdown
                                                            // slot written in each ring member.
                                                            c.A1 = mem.ReadU16(c.FP + 58u);
                                                            do
                                                            {
                                                                Interrupts.Poll(c, m);
                                                                // A member's slot is left alone when own +62 is
                                                                // 32767 and the member's +62 differs from it.
                                                                c.V1 = (uint)(short)mem.ReadU16(c.S7);
                                                                c.A3 = 32767u;
                                                                bool keepTimer = false;
                                                                if (c.V1 == c.A3)
                                                                {
                                                                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 62u);
                                                                    keepTimer = c.V0 != c.V1;
                                                                }
                                                                if (!keepTimer)
                                                                {
                                                                    // The slot gets the source's +73, plus one for
                                                                    // members at higher addresses than the target.
                                                                    c.V1 = c.S1 + c.A1;
                                                                    c.A0 = mem.ReadU8(c.FP + 73u);
                                                                    c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                                    mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                                    if (c.V0 != 0u)
                                                                    {
                                                                        c.V0 = c.A0 + 1u;
                                                                        mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                                                                    }
                                                                }
                                                                // Members link through +96. The walk stops at a null
                                                                // link or on returning to the target, and always
                                                                // visits the target first.
                                                                c.S1 = mem.ReadU32(c.S1 + 96u);
                                                            } while (c.S1 != 0u && c.S1 != c.S3);
                                                        }
                                                        else
                                                        {
                                                            c.V0 = c.S5 & 32768u;
                                                            if (c.V0 != 0u)
                                                            {
                                                                // Bit 15 set: the low 14 bits of S5 are added to
                                                                // +62, and the result is capped, by signed
                                                                // comparison, at the 16-bit value at +4 of the
                                                                // target's 40-byte table entry. For example, 90 + 20
                                                                // with a cap of 100 stores 100.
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
                                                                c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                                                                if (c.V1 != 0u)
                                                                {
                                                                    mem.WriteU16(c.S3 + 62u, (ushort)c.S2);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                c.V0 = mem.ReadU32(c.S3 + 52u);
                                                                c.V0 = c.V0 & 16u;
                                                                // Otherwise the low 14 bits of S5 are an amount to
                                                                // subtract from +62.
                                                                c.S5 = c.S5 & 16383u;
                                                                if (c.V0 != 0u)
                                                                {
                                                                    // With target +52 bit 4 set, the 14372 routine is
                                                                    // called with 1797 if the word at 2147745792−13920
                                                                    // is nonzero, otherwise with 1582 if source +106 bit
                                                                    // 7 is set, otherwise with 1656.
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = mem.ReadU32(c.V0 - 13920u);
                                                                    c.A0 = 1797u;
                                                                    if (c.V0 == 0u)
                                                                    {
                                                                        c.V0 = mem.ReadU16(c.FP + 106u);
                                                                        c.V0 = c.V0 & 128u;
                                                                        c.A0 = 1582u;
                                                                        if (c.V0 == 0u)
                                                                        {
                                                                            c.A0 = 1656u;
                                                                        }
                                                                    }
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                                    c.RA = 2149213432u;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                }
                                                                // A +62 of 32766 is never reduced. Otherwise +72
                                                                // gets bits 3 when +62 < 2·amount, bit 2 when +62 <
                                                                // 4·amount, else bit 1, and then the amount is
                                                                // subtracted. For example, 30 and 20 give bits 3 and
                                                                // 10 left; 100 and 20 give bit 1 and 80 left.
                                                                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                                                c.V0 = 32766u;
                                                                c.A0 = c.S5 & 65535u;
                                                                if (c.V1 != c.V0)
                                                                {
                                                                    c.V0 = c.A0 << 1;
                                                                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                                    if (c.V0 != 0u)
                                                                    {
                                                                        c.V0 = mem.ReadU8(c.S3 + 72u);
                                                                        c.V0 = c.V0 | 3u;
                                                                    }
                                                                    else
                                                                    {
                                                                        c.V0 = c.A0 << 2;
                                                                        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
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
                                                                // If source +66 bit 6 and target +60 bit 4 are both
                                                                // set, a record is dispatched with A0 = 13 and
                                                                // placed at the midpoint with +36 = 192. Its +48
                                                                // becomes 1 when own signed +2 is less than S6.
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
                                                                        c.RA = 2149213592u;
                                                                        BO1_AllocEntity(c, m);
                                                                        c.S1 = c.V0;
                                                                        c.A0 = 13u;
                                                                        if (c.S1 != 0u)
                                                                        {
                                                                            c.A1 = mem.ReadU32(c.SP + 40u);
                                                                            c.A2 = c.S1;
                                                                            c.RA = 2149213616u;
                                                                            Dispatcher.Call(c, m, 2149219468u);
                                                                            c.V0 = c.S6 << 16;
                                                                            c.V1 = (uint)(short)mem.ReadU16(c.S7 - 60u);
                                                                            c.V0 = (uint)((int)c.V0 >> 16);
                                                                            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                                            c.V0 = 1u;
                                                                            if (c.V1 != 0u)
                                                                            {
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
                                                            }
                                                            // A +62 of zero or below takes the defeated path;
                                                            // this is reached after both the add and the
                                                            // subtract branches.
                                                            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                                            c.S1 = c.S3;
                                                            if ((int)c.V0 <= 0)
                                                            {
                                                                defeated = true;
                                                            }
                                                            else
                                                            {
                                                                // Every ring member gets its countdown slot set as
                                                                // above, with no skip rule. It also gets +88 from
                                                                // the source unless own +52 bit 22 is set, +106
                                                                // restored from +22 when +106 is zero and the low
                                                                // bits of +52 are clear, +73 = result byte, and the
                                                                // low four bits of +52 set.
                                                                c.A1 = mem.ReadU16(c.FP + 58u);
                                                                c.A2 = 4194304u;
                                                                c.V1 = c.S1 + c.A1;
                                                                while (true)
                                                                {
                                                                    Interrupts.Poll(c, m);
                                                                    c.A0 = mem.ReadU8(c.FP + 73u);
                                                                    c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                                    mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                                    if (c.V0 != 0u)
                                                                    {
                                                                        c.V0 = c.A0 + 1u;
                                                                        mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                                                                    }
                                                                    c.V0 = mem.ReadU32(c.S7 - 10u);
                                                                    c.V0 = c.V0 & c.A2;
                                                                    if (c.V0 == 0u)
                                                                    {
                                                                        c.V0 = mem.ReadU16(c.FP + 88u);
                                                                        mem.WriteU16(c.S1 + 88u, (ushort)c.V0);
                                                                    }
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
                                                                    c.A3 = mem.ReadU8(c.SP + 48u);
                                                                    c.V0 = c.V0 | 15u;
                                                                    mem.WriteU8(c.S1 + 73u, (byte)c.A3);
                                                                    mem.WriteU32(c.S1 + 52u, c.V0);
                                                                    // The next link is read first, and V1 is recomputed
                                                                    // for it before the return-to-target check, so the
                                                                    // following pass writes the right slot.
                                                                    c.S1 = mem.ReadU32(c.S1 + 96u);
                                                                    if (c.S1 == 0u)
                                                                    {
                                                                        break;
                                                                    }
                                                                    c.V1 = c.S1 + c.A1;
                                                                    if (c.S1 == c.S3)
                                                                    {
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    if (defeated)
                                                    {
                                                        // On defeat, the target is handed to
                                                        // BO1_PreventEntityFromRespawning, and S6 then
                                                        // points at its 40-byte table entry.
                                                        c.A0 = c.S3;
                                                        c.RA = 2149213856u;
                                                        BO1_PreventEntityFromRespawning(c, m);
                                                        c.V0 = mem.ReadU16(c.S3 + 58u);
                                                        c.A0 = 2147745792u;
                                                        c.A0 = mem.ReadU32(c.A0 - 14328u);
                                                        c.V1 = c.V0 << 2;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V1 = c.V1 << 3;
                                                        c.V0 = mem.ReadU8(c.S3 + 72u);
                                                        c.V0 = c.V0 & 128u;
                                                        c.S6 = c.V1 + c.A0;
                                                        // Without +72 bit 7, the 14264 routine is called
                                                        // with the entry's +24 and +22 values. If +52 bit 12
                                                        // is also set, the counter at 2148073472+31732 is
                                                        // incremented.
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.A0 = mem.ReadU16(c.S6 + 24u);
                                                            c.A1 = mem.ReadU16(c.S6 + 22u);
                                                            c.V0 = 2147745792u;
                                                            c.V0 = mem.ReadU32(c.V0 - 14264u);
                                                            c.RA = 2149213928u;
                                                            Dispatcher.Call(c, m, c.V0);
                                                            c.V0 = mem.ReadU32(c.S3 + 52u);
                                                            c.V0 = c.V0 & 4096u;
                                                            bool countKill = c.V0 != 0u;
                                                            c.V0 = 983040u;
                                                            if (countKill)
                                                            {
                                                                c.A0 = 2148073472u;
                                                                c.A0 = c.A0 + 31732u;
                                                                c.V1 = mem.ReadU32(c.A0);
                                                                // 983040 | 16958 is 999998. The counter only
                                                                // increments while it is at most 999998, so it stops
                                                                // at 999999.
                                                                c.V0 = c.V0 | 16958u;
                                                                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                                bool atLimit = c.V0 != 0u;
                                                                c.V0 = c.V1 + 1u;
                                                                if (!atLimit)
                                                                {
                                                                    mem.WriteU32(c.A0, c.V0);
                                                                }
                                                            }
                                                        }
                                                        c.V0 = mem.ReadU16(c.S3 + 52u);
                                                        // Bits 10–11 of the 16-bit value at +52 give an
                                                        // index 1..3 into the byte table at 2149056512+5004.
                                                        // A zero pair skips the roll.
                                                        c.S0 = c.V0 & 3072u;
                                                        c.S1 = c.S3;
                                                        if (c.S0 != 0u)
                                                        {
                                                            c.RA = 2149214008u;
                                                            // The rand result masked to 0..255 is compared,
                                                            // signed, with the value the 14216 routine returns
                                                            // for the table byte. A record is made only when the
                                                            // roll is lower.
                                                            SoTN_main.rand(c, m);
                                                            c.V1 = c.S0 >> 10;
                                                            c.At = 2149056512u;
                                                            c.At = c.At + c.V1;
                                                            c.A0 = mem.ReadU8(c.At + 5004u);
                                                            c.V1 = 2147745792u;
                                                            c.V1 = mem.ReadU32(c.V1 - 14216u);
                                                            c.S0 = c.V0 & 255u;
                                                            c.RA = 2149214044u;
                                                            Dispatcher.Call(c, m, c.V1);
                                                            c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                                                            if (c.S0 != 0u)
                                                            {
                                                                c.A0 = 2148007936u;
                                                                c.A0 = c.A0 - 22184u;
                                                                c.A1 = c.A0 + 6016u;
                                                                c.RA = 2149214072u;
                                                                BO1_AllocEntity(c, m);
                                                                c.S1 = c.V0;
                                                                c.S5 = 0u;
                                                                if (c.S1 != 0u)
                                                                {
                                                                    // SP+24 still holds the source type. Type 5 picks
                                                                    // from (threshold, value) pairs at 2149056512+5120
                                                                    // using rand & 4095, taking the value of the first
                                                                    // pair whose threshold is not below the roll. For
                                                                    // example, a roll of 300 against (100, a), (500, b)
                                                                    // yields b.
                                                                    c.V1 = mem.ReadU16(c.SP + 24u);
                                                                    c.V0 = 5u;
                                                                    if (c.V1 == c.V0)
                                                                    {
                                                                        c.S0 = 2149056512u;
                                                                        c.S0 = c.S0 + 5120u;
                                                                        c.RA = 2149214116u;
                                                                        SoTN_main.rand(c, m);
                                                                        c.V1 = c.V0 & 4095u;
                                                                        while (true)
                                                                        {
                                                                            Interrupts.Poll(c, m);
                                                                            c.V0 = mem.ReadU16(c.S0);
                                                                            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                                            // S0 moves past the threshold before the check, so
                                                                            // on exit it points at the paired value.
                                                                            c.S0 = c.S0 + 2u;
                                                                            if (c.V0 == 0u)
                                                                            {
                                                                                break;
                                                                            }
                                                                            c.S0 = c.S0 + 2u;
                                                                        }
                                                                        c.S2 = mem.ReadU16(c.S0);
                                                                    }
                                                                    else
                                                                    {
                                                                        // Other types query the 14212 routine with the table
                                                                        // entry. Result bit 6 uses entry +26, replaced by
                                                                        // 362 when it is 371 and the word at
                                                                        // 2147745792−16928 is zero; only without that
                                                                        // replacement does S5 come from the 4204 table.
                                                                        c.V0 = 2147745792u;
                                                                        c.V0 = mem.ReadU32(c.V0 - 14212u);
                                                                        c.A0 = c.S6;
                                                                        c.RA = 2149214168u;
                                                                        Dispatcher.Call(c, m, c.V0);
                                                                        c.V1 = c.V0;
                                                                        c.V0 = c.V1 & 64u;
                                                                        c.S2 = c.V1;
                                                                        if (c.V0 != 0u)
                                                                        {
                                                                            c.S2 = mem.ReadU16(c.S6 + 26u);
                                                                            c.V0 = 371u;
                                                                            c.V1 = c.S2 & 65535u;
                                                                            bool substituted = false;
                                                                            if (c.V1 == c.V0)
                                                                            {
                                                                                c.V0 = 2147745792u;
                                                                                c.V0 = mem.ReadU32(c.V0 - 16928u);
                                                                                if (c.V0 == 0u)
                                                                                {
                                                                                    c.S2 = 362u;
                                                                                    substituted = true;
                                                                                }
                                                                            }
                                                                            if (!substituted)
                                                                            {
                                                                                c.V0 = mem.ReadU16(c.S3 + 58u);
                                                                                c.V0 = c.V0 << 1;
                                                                                c.At = 2149056512u;
                                                                                c.At = c.At + c.V0;
                                                                                c.S5 = mem.ReadU16(c.At + 4204u);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // Result bit 5 uses entry +28. With neither bit set,
                                                                            // the result indexes the 16-bit table at
                                                                            // 2149056512+5056.
                                                                            c.V0 = c.V1 & 32u;
                                                                            if (c.V0 == 0u)
                                                                            {
                                                                                c.V0 = c.S2 & 65535u;
                                                                                c.V0 = c.V0 << 1;
                                                                                c.At = 2149056512u;
                                                                                c.At = c.At + c.V0;
                                                                                c.S2 = mem.ReadU16(c.At + 5056u);
                                                                            }
                                                                            else
                                                                            {
                                                                                c.S2 = mem.ReadU16(c.S6 + 28u);
                                                                            }
                                                                        }
                                                                    }
                                                                    // Values of 128 or more are reduced by 128 and use
                                                                    // setup code 10 instead of 3.
                                                                    c.V0 = c.S2 & 65535u;
                                                                    c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                                                                    c.A0 = 3u;
                                                                    if (c.V0 == 0u)
                                                                    {
                                                                        c.S2 = c.S2 - 128u;
                                                                        c.A0 = 10u;
                                                                    }
                                                                    c.A1 = mem.ReadU32(c.SP + 40u);
                                                                    c.A2 = c.S1;
                                                                    c.RA = 2149214356u;
                                                                    Dispatcher.Call(c, m, 2149219468u);
                                                                    // After setup, the new record gets +148 = S5, +48 =
                                                                    // S2 and +12 = 0xFFFC8000.
                                                                    c.V1 = 4294705152u;
                                                                    c.V1 = c.V1 | 32768u;
                                                                    c.V0 = c.S5 & 65535u;
                                                                    mem.WriteU32(c.S1 + 148u, c.V0);
                                                                    mem.WriteU16(c.S1 + 48u, (ushort)c.S2);
                                                                    mem.WriteU32(c.S1 + 12u, c.V1);
                                                                }
                                                                // S1 is reset to the target so the ring walk below
                                                                // starts there.
                                                                c.S1 = c.S3;
                                                            }
                                                        }
                                                        // Each ring member's +52 gets bits 0x10C100 set and
                                                        // bit 29 cleared (mask 0xDFFFFFFF). It then receives
                                                        // the same +106, +73 and low-bit updates as in the
                                                        // damage path.
                                                        c.A1 = 1048576u;
                                                        c.A1 = c.A1 | 49408u;
                                                        c.A0 = 3758030848u;
                                                        c.A0 = c.A0 | 65535u;
                                                        do
                                                        {
                                                            Interrupts.Poll(c, m);
                                                            c.V0 = mem.ReadU32(c.S1 + 52u);
                                                            c.V1 = mem.ReadU16(c.S1 + 106u);
                                                            c.V0 = c.V0 | c.A1;
                                                            c.V0 = c.V0 & c.A0;
                                                            mem.WriteU32(c.S1 + 52u, c.V0);
                                                            if (c.V1 == 0u)
                                                            {
                                                                c.V0 = mem.ReadU16(c.S1 + 22u);
                                                                mem.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                                            }
                                                            c.V0 = mem.ReadU32(c.S1 + 52u);
                                                            c.A3 = mem.ReadU8(c.SP + 48u);
                                                            c.V0 = c.V0 | 15u;
                                                            mem.WriteU8(c.S1 + 73u, (byte)c.A3);
                                                            mem.WriteU32(c.S1 + 52u, c.V0);
                                                            c.S1 = mem.ReadU32(c.S1 + 96u);
                                                        } while (c.S1 != 0u && c.S1 != c.S3);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Advances to the next record. The loop ends at 2148007936−16168, covering
                // 24064/188 = 128 records.
                c.S7 = c.S7 + 188u;
                c.A3 = mem.ReadU32(c.SP + 40u);
                c.V0 = 2148007936u;
                c.V0 = c.V0 - 16168u;
                c.A3 = c.A3 + 188u;
                c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                mem.WriteU32(c.SP + 40u, c.A3);
                if (c.V0 == 0u)
                {
                    break;
                }
            }
            // A final pass over the same 52-byte node list, using the same head formula: every
            // node not marked 8 advances its frame at +19.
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
            c.A1 = 8u;
            if (c.S0 != 0u)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 50u);
                    if (c.V0 != c.A1)
                    {
                        // The frame indexes byte tables at 2149056512+5008 and +5016. The first
                        // value goes to +12 and +36, plus 32 to +24 and +48; the second goes to
                        // +13 and +25, plus 32 to +37 and +49.
                        c.A3 = mem.ReadU8(c.S0 + 19u);
                        mem.WriteU8(c.SP + 48u, (byte)c.A3);
                        c.A0 = mem.ReadU8(c.SP + 48u);
                        c.At = 2149056512u;
                        c.At = c.At + c.A0;
                        c.V0 = mem.ReadU8(c.At + 5008u);
                        c.V1 = c.V0 + 32u;
                        mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 48u, (byte)c.V1);
                        mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                        c.At = 2149056512u;
                        c.At = c.At + c.A0;
                        c.V0 = mem.ReadU8(c.At + 5016u);
                        c.A3 = c.A3 + 1u;
                        mem.WriteU8(c.SP + 48u, (byte)c.A3);
                        c.V1 = c.V0 + 32u;
                        mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 13u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 49u, (byte)c.V1);
                        mem.WriteU8(c.S0 + 37u, (byte)c.V1);
                        c.V0 = mem.ReadU8(c.SP + 48u);
                        // When the frame reaches 7 the node is set back to state 8 instead of
                        // storing the frame, so table indexes 0..6 are used across seven passes.
                        c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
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
            // Restores the saved registers in reverse of the prologue and releases the 96-byte
            // frame.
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
