using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// NoInlining keeps the JIT from folding this very large body into its callers, so it
        /// always runs as its own method frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HitDetection_bo6_Impl(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is any other IMemory implementation; every
            // access below goes through ps.
            PSMemory ps = (PSMemory)m;
            // Builds a 96-byte stack frame. SP+56..SP+92 hold the saved registers. SP+16 holds the
            // victim's Y point and SP+24 a 16-bit scratch that later keeps the hit kind. SP+32
            // holds the victim's half-width minus one, SP+40 the current record pointer of
            // whichever loop is running, and SP+48 the one-byte result code.
            c.SP = c.SP - 96u;
            // A2 is the cursor over the 48 flags words, one per first-table record, starting at
            // the buffer base.
            c.A2 = 528482304u;
            ps.WriteU32(c.SP + 72u, c.S4);
            // The flags words fill the first 192 bytes (48 × 4), so the 16-byte position records
            // begin at base|192; the OR works as an add because those low bits of the base are
            // zero.
            c.S4 = 528482304u;
            c.S4 |= 192u;
            // A3 is the first record of the first table; the loop bound further down is 22296, so
            // (22296 − 13272) / 188 = 48 records are visited.
            c.A3 = 2147942400u;
            c.A3 += 13272u;
            c.V0 = 1u;
            // The saved registers must be stored before the loops, because S4, S7, FP and S0–S6
            // are all reused as cursors and temporaries below.
            ps.WriteU32(c.SP + 92u, c.RA);
            ps.WriteU32(c.SP + 88u, c.FP);
            ps.WriteU32(c.SP + 84u, c.S7);
            ps.WriteU32(c.SP + 80u, c.S6);
            ps.WriteU32(c.SP + 76u, c.S5);
            ps.WriteU32(c.SP + 68u, c.S3);
            ps.WriteU32(c.SP + 64u, c.S2);
            ps.WriteU32(c.SP + 60u, c.S1);
            ps.WriteU32(c.SP + 56u, c.S0);
            if (c.V0 == 0u)
            {
                ps.WriteU32(c.SP + 40u, c.A3);
            }
            else
            {
                ps.WriteU32(c.SP + 40u, c.A3);
                // A1 is biased 71 bytes past the record start so each field is reached by a fixed
                // negative offset: A1−11 is +60, A1−69 is +2, A1−65 is +6, A1−55 is +16, A1−53 is
                // +18, A1−51 is +20, A1−1 is +70 and A1 itself is +71.
                c.A1 = c.A3 + 71u;
                while (true)
                {
                    // Called at the top of every loop iteration in this method, so the runtime's
                    // interrupt handling gets a chance to run while long scans are in progress.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The 16-bit flags at +60 decide whether the record takes part at all; a zero
                    // value is stored as a zero flags word and no position record is written.
                    c.V0 = ps.ReadU16(c.A1 - 11u);
                    if (c.V0 == 0u)
                    {
                        ps.WriteU32(c.A2, c.V0);
                    }
                    else
                    {
                        // The whole flags value is cached even when bit 128 is set. In that case
                        // the position record is left as it was, and the second loop's pair scan
                        // meets bit 128 before it reads any position.
                        ps.WriteU32(c.A2, c.V0);
                        c.V0 &= 128u;
                        if (c.V0 == 0u)
                        {
                            // Stores the signed X at +2 first, then overwrites it with the
                            // adjusted X below; only the second write is kept.
                            c.V1 = (uint)(short)ps.ReadU16(c.A1 - 69u);
                            ps.WriteU32(c.S4, c.V1);
                            c.V0 = ps.ReadU16(c.A1 - 51u);
                            // A nonzero +20 subtracts the signed offset at +16 from X, and zero
                            // adds it. For example X = 100 with offset 8 gives 92 when +20 is set
                            // and 108 when it is clear.
                            if (c.V0 != 0u)
                            {
                                c.V0 = (uint)(short)ps.ReadU16(c.A1 - 55u);
                                c.V0 = c.V1 - c.V0;
                            }
                            else
                            {
                                c.V0 = (uint)(short)ps.ReadU16(c.A1 - 55u);
                                c.V0 += c.V1;
                            }
                            ps.WriteU32(c.S4, c.V0);
                            c.A0 = (uint)(short)ps.ReadU16(c.A1 - 65u);
                            c.V1 = (uint)(short)ps.ReadU16(c.A1 - 53u);
                            c.V0 = ps.ReadU32(c.S4);
                            // Adding 32 and comparing unsigned against 321 accepts X from −32 to
                            // 288 in one test. X = −40 becomes 4294967288 and fails, while X = 288
                            // gives 320 and passes.
                            c.V0 += 32u;
                            c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                c.S3 = c.A0 + c.V1;
                            }
                            else
                            {
                                // Y is +6 plus +18 (both signed); the same trick with 289 accepts
                                // Y from −32 to 256.
                                c.S3 = c.A0 + c.V1;
                                c.V0 = c.S3 + 32u;
                                c.V0 = (uint)(c.V0 < 289u ? 1 : 0);
                                if (c.V0 != 0u)
                                {
                                    // Both extent bytes, +70 horizontally and +71 vertically, must
                                    // be nonzero, so a record with an empty box is never cached as
                                    // active.
                                    c.V1 = ps.ReadU8(c.A1 - 1u);
                                    if (c.V1 != 0u)
                                    {
                                        c.V0 = ps.ReadU8(c.A1);
                                        if (c.V0 != 0u)
                                        {
                                            goto L0;
                                        }
                                    }
                                }
                            }
                            // Any rejected record gets a zero flags word, which makes the second
                            // loop's mask test skip it; its 16-byte record is not rewritten.
                            ps.WriteU32(c.A2, 0u);
                            goto L1;
                        // The record layout is X at +0, the +70 extent at +4, Y at +8 and the +71
                        // extent at +12. The cursor was not advanced before the X write, so the
                        // four writes step it by 16 in total.
                        L0: 
                            c.S4 = c.S4 + 4u;
                            ps.WriteU32(c.S4, c.V1);
                            c.S4 = c.S4 + 4u;
                            ps.WriteU32(c.S4, c.S3);
                            c.V0 = ps.ReadU8(c.A1);
                            c.S4 = c.S4 + 4u;
                            ps.WriteU32(c.S4, c.V0);
                            c.S4 = c.S4 + 4u;
                            // The cursor is already 16 bytes on, so this path skips the +16 of L1.
                            goto L2;
                        }
                    }
                // Skipped entries still advance the record cursor by 16, keeping record n at
                // base+192+16n in step with flags word n at base+4n.
                L1: 
                    c.S4 = c.S4 + 16u;
                L2: 
                    c.A2 = c.A2 + 4u;
                    c.A1 = c.A1 + 188u;
                    // The record pointer lives in SP+40 rather than in a register; the second loop
                    // reads the same slot in its counter lookups.
                    c.A3 = ps.ReadU32(c.SP + 40u);
                    c.V0 = 2147942400u;
                    c.V0 += 22296u;
                    // Steps to the next 188-byte record and leaves the loop once the next start
                    // would reach 2147942400+22296, the first address past record 47.
                    c.A3 = c.A3 + 188u;
                    c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    ps.WriteU32(c.SP + 40u, c.A3);
                }
                // Leaves SP+40 holding the end address; the second loop overwrites it before any
                // use.
                ps.WriteU32(c.SP + 40u, c.A3);
            }
            // The second table starts at 2147942400+25304 and its loop ends at 2148007936−16168,
            // which is 2147942400+49368. That gives (49368 − 25304) / 188 = 128 records.
            c.A3 = 2147942400u;
            c.A3 += 25304u;
            c.V0 = 1u;
            if (c.V0 == 0u)
            {
                ps.WriteU32(c.SP + 40u, c.A3);
            }
            else
            {
                ps.WriteU32(c.SP + 40u, c.A3);
                // S7 is biased 62 bytes into the victim record. Its fields are then S7−60 = +2,
                // S7−56 = +6, S7−46 = +16, S7−44 = +18, S7−42 = +20, S7−26 = +36, S7−10 = +52,
                // S7−2 = +60, S7 = +62, S7+2 = +64, S7+4 = +66, S7+6 = +68, S7+8 = +70, S7+9 =
                // +71, S7+10 = +72 and S7+30 = +92.
                c.S7 = c.A3 + 62u;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S5 = ps.ReadU16(c.S7 - 2u);
                    if (c.S5 != 0u)
                    {
                        // As in the first loop, a victim with a zero flags word or an empty box is
                        // skipped with no other change.
                        c.V0 = ps.ReadU8(c.S7 + 8u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = ps.ReadU8(c.S7 + 9u);
                            if (c.V0 != 0u)
                            {
                                // Bit 256 of the victim's +52 skips the record entirely, including
                                // the counter tick-down below, so its counters stay frozen while
                                // that bit is set.
                                c.V0 = ps.ReadU32(c.S7 - 10u);
                                c.V0 &= 256u;
                                if (c.V0 != 0u)
                                {
                                    c.S0 = 0u;
                                }
                                else
                                {
                                    // Ticks down eleven counter bytes at +109..+119 by one each
                                    // pass. A counter already at zero stays zero, so it never
                                    // wraps to 255.
                                    c.S0 = 0u;
                                    do
                                    {
                                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                                        // A3 is reloaded from SP+40 each time because A3 is also
                                        // used as a temporary in the other paths.
                                        c.A3 = ps.ReadU32(c.SP + 40u);
                                        c.V0 = c.S0 & 65535u;
                                        c.V1 = c.A3 + c.V0;
                                        c.V0 = ps.ReadU8(c.V1 + 109u);
                                        if (c.V0 == 0u)
                                        {
                                            c.S0 += 1u;
                                        }
                                        else
                                        {
                                            c.S0 += 1u;
                                            c.V0 = ps.ReadU8(c.V1 + 109u);
                                            c.V0 -= 1u;
                                            ps.WriteU8(c.V1 + 109u, (byte)c.V0);
                                        }
                                        c.V0 = c.S0 & 65535u;
                                        c.V0 = (uint)(c.V0 < 11u ? 1 : 0);
                                    } while (c.V0 != 0u);
                                    // The victim's box X is computed as in the first loop but with
                                    // 16-bit unsigned reads. Only the low 16 bits matter later,
                                    // since S6 is masked or stored as a 16-bit value.
                                    c.V0 = ps.ReadU16(c.S7 - 42u);
                                    c.S6 = ps.ReadU16(c.S7 - 60u);
                                    if (c.V0 == 0u)
                                    {
                                        goto L4;
                                    }
                                    c.V0 = ps.ReadU16(c.S7 - 46u);
                                    c.V0 = c.S6 - c.V0;
                                    goto L5;
                                // Reached from the pair loop when a cached flags word has bit 128,
                                // with no box test. The result code becomes 255 (from A3), and the
                                // low 7 bits of the attacker's +106 are written as the kind at the
                                // victim's +68.
                                L3: 
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.V0 = ps.ReadU16(c.FP + 106u);
                                    ps.WriteU8(c.SP + 48u, (byte)c.A3);
                                    c.V0 &= 127u;
                                    ps.WriteU16(c.S7 + 6u, (ushort)c.V0);
                                    goto L10;
                                // Facing clear: the +16 offset is added instead of subtracted.
                                L4: 
                                    c.V0 = ps.ReadU16(c.S7 - 46u);
                                    c.V0 = c.S6 + c.V0;
                                L5: 
                                    c.S6 = c.V0;
                                    // The window test runs on 16 bits: (X + 31) & 65535 < 319
                                    // accepts X from −31 to 287. For example X = 65520 (−16) gives
                                    // 15 and passes, while X = 288 gives 319 and fails.
                                    c.V0 = c.S6 + 31u;
                                    c.V0 &= 65535u;
                                    c.A0 = ps.ReadU16(c.S7 - 56u);
                                    c.V1 = ps.ReadU16(c.S7 - 44u);
                                    c.V0 = (uint)(c.V0 < 319u ? 1 : 0);
                                    // The victim's Y (+6 plus +18) is written to SP+16 on both
                                    // outcomes, because later midpoint and spawn code reads it
                                    // from there.
                                    c.A0 += c.V1;
                                    if (c.V0 == 0u)
                                    {
                                        ps.WriteU16(c.SP + 16u, (ushort)c.A0);
                                        goto L28;
                                    }
                                    ps.WriteU16(c.SP + 16u, (ushort)c.A0);
                                    c.V0 = c.A0 + 31u;
                                    c.V0 &= 65535u;
                                    // Y must fall between −31 and 255 by the same masked
                                    // comparison, with a bound of 287.
                                    c.V0 = (uint)(c.V0 < 287u ? 1 : 0);
                                    if (c.V0 == 0u)
                                    {
                                        // S2 takes bits 1–5 of the victim flags as a mask. A
                                        // cached entry is considered only if its flags word shares
                                        // at least one of these bits, so a zero mask skips all of
                                        // entries 1–47.
                                        c.S2 = c.S5 & 62u;
                                        goto L28;
                                    }
                                    c.S2 = c.S5 & 62u;
                                    // The result code starts at zero; every later path that
                                    // registers a match writes a nonzero value here.
                                    ps.WriteU8(c.SP + 48u, (byte)0);
                                    c.V0 = ps.ReadU8(c.S7 + 9u);
                                    c.V1 = ps.ReadU8(c.S7 + 8u);
                                    // Both extents are reduced by one, so the overlap bound below
                                    // is w1 + w2 − 1. Boxes that merely touch at their edges
                                    // therefore still count as overlapping on that axis.
                                    c.S3 = c.V0 - 1u;
                                    c.V1 -= 1u;
                                    if (c.S2 == 0u)
                                    {
                                        ps.WriteU32(c.SP + 32u, c.V1);
                                    }
                                    else
                                    {
                                        ps.WriteU32(c.SP + 32u, c.V1);
                                        // The pair scan starts at entry 1 of the cache: flags word
                                        // at base+4, record at base+192+16 = base+208, first-table
                                        // record at 2147942400+13272+188. Entry 0 is tested
                                        // separately at L10.
                                        c.A2 = 528482304u;
                                        c.A2 |= 4u;
                                        c.S4 = 528482304u;
                                        c.FP = 2147942400u;
                                        c.FP += 13460u;
                                        c.V0 = 1u;
                                        if (c.V0 == 0u)
                                        {
                                            c.S4 |= 208u;
                                        }
                                        else
                                        {
                                            c.S4 |= 208u;
                                            // S1 is the attacker record plus 72, so S1−20 is +52,
                                            // S1−14 is +58, S1+34 is +106, S1+112 is +184 and S1
                                            // itself is the byte at +72.
                                            c.S1 = c.FP + 72u;
                                            while (true)
                                            {
                                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                // V1 keeps the whole cached flags word, because its
                                                // bit 128 is tested after the mask test.
                                                c.V1 = ps.ReadU32(c.A2);
                                                c.V0 = c.S2 & 65535u;
                                                c.V0 &= c.V1;
                                                if (c.V0 != 0u)
                                                {
                                                    // The attacker's +58 picks which of the victim's
                                                    // eleven counters applies. A nonzero counter means
                                                    // this pairing was struck recently, so the attacker
                                                    // is skipped until the counter ticks back to zero.
                                                    c.V0 = ps.ReadU16(c.S1 - 14u);
                                                    c.A3 = ps.ReadU32(c.SP + 40u);
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = ps.ReadU8(c.V0 + 109u);
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = c.V1 & 128u;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = c.V1 & 128u;
                                                        // Bit 128 in the cached flags skips the box test and
                                                        // goes straight to L3, ending the pair scan for this
                                                        // victim.
                                                        if (c.V0 != 0u)
                                                        {
                                                            c.A3 = 255u;
                                                            goto L3;
                                                        }
                                                        c.A3 = 255u;
                                                        // The X test folds |dx| <= w into one unsigned
                                                        // comparison: (dx + w) must not exceed 2w, where w
                                                        // is the sum of the attacker's cached half-width and
                                                        // the victim's half-width minus one. For example,
                                                        // attacker X 100 with width 8 and victim X 110 with
                                                        // width 6 give w = 13 and dx + w = 3, which is no
                                                        // more than 26, so they overlap. Attacker X 130
                                                        // gives 33, which is over 26.
                                                        c.V0 = ps.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 4u;
                                                        c.V1 = ps.ReadU32(c.S4);
                                                        c.A3 = ps.ReadU32(c.SP + 32u);
                                                        c.V1 = c.A3 + c.V1;
                                                        c.V0 = c.V0 - c.S6;
                                                        c.V0 += c.V1;
                                                        // The round trip through SP+24 cuts the sum to 16
                                                        // bits. A negative sum (dx < −w) wraps to a value of
                                                        // 32768 or more and fails the comparison, just as a
                                                        // large positive one does.
                                                        ps.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                        c.V0 = ps.ReadU16(c.SP + 24u);
                                                        c.V1 <<= 1;
                                                        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                        if (c.V0 != 0u)
                                                        {
                                                            c.S4 = c.S4 + 4u;
                                                        }
                                                        else
                                                        {
                                                            // The Y test uses the same fold with the attacker's
                                                            // cached Y and half-height, the victim's Y in SP+16
                                                            // and the victim's half-height minus one in S3.
                                                            c.S4 = c.S4 + 4u;
                                                            c.V0 = ps.ReadU16(c.S4);
                                                            c.S4 = c.S4 + 4u;
                                                            c.V1 = ps.ReadU32(c.S4);
                                                            c.A3 = ps.ReadU16(c.SP + 16u);
                                                            c.V1 = c.S3 + c.V1;
                                                            c.V0 = c.V0 - c.A3;
                                                            c.V0 += c.V1;
                                                            ps.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                            c.V0 = ps.ReadU16(c.SP + 24u);
                                                            c.V1 <<= 1;
                                                            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                            if (c.V0 != 0u)
                                                            {
                                                                c.S4 = c.S4 + 4u;
                                                            }
                                                            else
                                                            {
                                                                c.S4 = c.S4 + 4u;
                                                                // S0 will hold the kind, the low 7 bits of the
                                                                // attacker's +106.
                                                                c.A0 = ps.ReadU16(c.S1 + 34u);
                                                                // If both attacker and victim have bit 20 set in
                                                                // +52, only the kind is recorded. The attacker's
                                                                // +184 and +72 are left untouched.
                                                                c.V0 = ps.ReadU32(c.S1 - 20u);
                                                                c.V1 = ps.ReadU32(c.S7 - 10u);
                                                                c.V0 &= c.V1;
                                                                c.V1 = 1048576u;
                                                                c.V0 &= c.V1;
                                                                if (c.V0 != 0u)
                                                                {
                                                                    c.S0 = c.A0 & 127u;
                                                                }
                                                                else
                                                                {
                                                                    c.S0 = c.A0 & 127u;
                                                                    // Stores the victim's record address in the
                                                                    // attacker's +184. The attacker's +72 byte becomes 3
                                                                    // when the victim's flag bit 3 is set, otherwise 1.
                                                                    c.A3 = ps.ReadU32(c.SP + 40u);
                                                                    c.V0 = c.S5 & 8u;
                                                                    if (c.V0 == 0u)
                                                                    {
                                                                        ps.WriteU32(c.S1 + 112u, c.A3);
                                                                    }
                                                                    else
                                                                    {
                                                                        ps.WriteU32(c.S1 + 112u, c.A3);
                                                                        c.A3 = 3u;
                                                                        ps.WriteU8(c.S1, (byte)c.A3);
                                                                        goto L6;
                                                                    }
                                                                    c.V0 = 1u;
                                                                    ps.WriteU8(c.S1, (byte)c.V0);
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
                                                                        c.V0 = ps.ReadU32(c.S7 - 10u);
                                                                        c.V0 &= 32768u;
                                                                        if (c.V0 == 0u)
                                                                        {
                                                                            c.V0 = 4u;
                                                                            goto L7;
                                                                        }
                                                                        c.V0 = 4u;
                                                                        c.V0 = 2147745792u;
                                                                        c.V0 = ps.ReadU32(c.V0 - 14372u);
                                                                        c.A0 = 1553u;
                                                                        // RA is loaded with a fixed return-address value
                                                                        // before each call, so a callee that saves or reads
                                                                        // RA sees the value tied to this call site.
                                                                        c.RA = 2149229380u;
                                                                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                        c.V0 = 2u;
                                                                        ps.WriteU8(c.S1, (byte)c.V0);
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
                                                                    c.V0 = ps.ReadU32(c.S7 - 10u);
                                                                    c.V0 &= 16384u;
                                                                    if (c.V0 == 0u)
                                                                    {
                                                                        goto L8;
                                                                    }
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = ps.ReadU32(c.V0 - 14372u);
                                                                    c.A0 = 1553u;
                                                                    c.RA = 2149229444u;
                                                                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2u;
                                                                    ps.WriteU8(c.S1, (byte)c.V0);
                                                                }
                                                                c.A3 = 255u;
                                                            // A match writes the kind to the victim's +68 and
                                                            // result 255, and jumps out of the pair scan. Only
                                                            // the first matching attacker in entry order is used
                                                            // per victim per pass.
                                                            L8: 
                                                                ps.WriteU16(c.S7 + 6u, (ushort)c.S0);
                                                                ps.WriteU8(c.SP + 48u, (byte)c.A3);
                                                                goto L10;
                                                            }
                                                            // A miss on Y has already moved the cursor by 12 and
                                                            // needs 4 more to reach the next record.
                                                            c.A2 = c.A2 + 4u;
                                                            goto L9;
                                                        }
                                                        c.A2 = c.A2 + 4u;
                                                        c.S4 = c.S4 + 8u;
                                                        goto L9;
                                                    }
                                                }
                                                // Entries whose flags share no mask bit, or whose
                                                // counter is still running, skip the whole 16-byte
                                                // record.
                                                c.A2 = c.A2 + 4u;
                                                c.S4 = c.S4 + 16u;
                                            // FP walks the first-table records up to
                                            // 2147942400+22296, the same end as the first loop, so
                                            // entries 1 through 47 are visited.
                                            L9: 
                                                c.FP = c.FP + 188u;
                                                c.V0 = 2147942400u;
                                                c.V0 += 22296u;
                                                c.V0 = (uint)(c.FP < c.V0 ? 1 : 0);
                                                if (c.V0 == 0u)
                                                {
                                                    break;
                                                }
                                                c.S1 = c.S1 + 188u;
                                            }
                                            c.S1 = c.S1 + 188u;
                                        }
                                    }
                                // Victims with flag bit 0 are also tested against cache entry 0,
                                // which the pair scan never visits. This test is skipped if a
                                // result is already set.
                                L10: 
                                    c.V0 = c.S5 & 1u;
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = ps.ReadU8(c.SP + 48u);
                                        if (c.V0 != 0u)
                                        {
                                            c.A2 = 528482304u;
                                            goto L12;
                                        }
                                        c.A2 = 528482304u;
                                        c.FP = 2147942400u;
                                        c.FP += 13272u;
                                        c.V0 = 2147942400u;
                                        c.V0 = ps.ReadU16(c.V0 + 13330u);
                                        c.A3 = ps.ReadU32(c.SP + 40u);
                                        c.S4 = 528482304u;
                                        c.V0 = c.A3 + c.V0;
                                        c.V0 = ps.ReadU8(c.V0 + 109u);
                                        if (c.V0 != 0u)
                                        {
                                            c.S4 |= 192u;
                                        }
                                        else
                                        {
                                            c.S4 |= 192u;
                                            // Entry 0 also needs bit 0 in its own cached flags
                                            // word; its record sits at base+192 (X), +196, +200
                                            // (Y) and +204.
                                            c.V0 = ps.ReadU32(c.A2);
                                            c.V0 &= 1u;
                                            if (c.V0 != 0u)
                                            {
                                                c.V0 = ps.ReadU16(c.S4);
                                                c.S4 = 528482304u;
                                                c.V1 = 528482304u;
                                                c.V1 = ps.ReadU32(c.V1 + 196u);
                                                c.A3 = ps.ReadU32(c.SP + 32u);
                                                c.V1 = c.A3 + c.V1;
                                                c.V0 = c.V0 - c.S6;
                                                c.V0 += c.V1;
                                                ps.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                c.V0 = ps.ReadU16(c.SP + 24u);
                                                c.V1 <<= 1;
                                                c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                if (c.V0 != 0u)
                                                {
                                                    c.S4 |= 200u;
                                                }
                                                else
                                                {
                                                    c.S4 |= 200u;
                                                    // Same folded test on Y, against entry 0's cached Y
                                                    // and half-height.
                                                    c.V0 = ps.ReadU16(c.S4);
                                                    c.S4 = 528482304u;
                                                    c.V1 = 528482304u;
                                                    c.V1 = ps.ReadU32(c.V1 + 204u);
                                                    c.A3 = ps.ReadU16(c.SP + 16u);
                                                    c.V1 = c.S3 + c.V1;
                                                    c.V0 = c.V0 - c.A3;
                                                    c.V0 += c.V1;
                                                    ps.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                    c.V0 = ps.ReadU16(c.SP + 24u);
                                                    c.V1 <<= 1;
                                                    c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.S4 |= 208u;
                                                    }
                                                    else
                                                    {
                                                        c.S4 |= 208u;
                                                        // The victim's signed +64 must be nonzero, and entry
                                                        // 0's signed +62 (2147942400+13334) must be below
                                                        // it, before entry 0's fields are rewritten. The
                                                        // overlap still yields result 255 either way.
                                                        c.V1 = (uint)(short)ps.ReadU16(c.S7 + 2u);
                                                        if (c.V1 != 0u)
                                                        {
                                                            c.V0 = 2147942400u;
                                                            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 13334u);
                                                            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                            if (c.V0 == 0u)
                                                            {
                                                                c.V0 = c.S5 & 8u;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = c.S5 & 8u;
                                                                c.A3 = ps.ReadU32(c.SP + 40u);
                                                                c.At = 2147942400u;
                                                                // 2147942400+13456 is entry 0's +184 and receives
                                                                // the victim record's address, as the pair scan does
                                                                // for other attackers.
                                                                ps.WriteU32(c.At + 13456u, c.A3);
                                                                if (c.V0 == 0u)
                                                                {
                                                                    c.A3 = 3u;
                                                                }
                                                                else
                                                                {
                                                                    c.A3 = 3u;
                                                                    c.At = 2147942400u;
                                                                    // Entry 0's +72 byte (2147942400+13344) becomes 3 if
                                                                    // the victim's flag bit 3 is set, otherwise 1.
                                                                    ps.WriteU8(c.At + 13344u, (byte)c.A3);
                                                                    goto L11;
                                                                }
                                                                c.V0 = 1u;
                                                                c.At = 2147942400u;
                                                                ps.WriteU8(c.At + 13344u, (byte)c.V0);
                                                            L11: 
                                                                c.V0 = ps.ReadU16(c.S7 + 4u);
                                                                ps.WriteU16(c.FP + 68u, (ushort)c.V0);
                                                                c.V0 = ps.ReadU16(c.S7 + 2u);
                                                                ps.WriteU16(c.FP + 62u, (ushort)c.V0);
                                                            }
                                                        }
                                                        // Marks the hit: result 255, the victim's +72 set to
                                                        // 128 and the victim's +68 given the low 7 bits of
                                                        // entry 0's +106.
                                                        c.A3 = 255u;
                                                        ps.WriteU8(c.SP + 48u, (byte)c.A3);
                                                        c.V1 = ps.ReadU16(c.FP + 106u);
                                                        c.V0 = 128u;
                                                        ps.WriteU8(c.S7 + 10u, (byte)c.V0);
                                                        c.V1 &= 127u;
                                                        ps.WriteU16(c.S7 + 6u, (ushort)c.V1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // No result from either test leaves the victim unchanged apart
                                    // from its counter tick-down.
                                    c.V0 = ps.ReadU8(c.SP + 48u);
                                    if (c.V0 == 0u)
                                    {
                                        goto L28;
                                    }
                                L12: 
                                    c.A0 = ps.ReadU32(c.S7 + 30u);
                                    if (c.A0 == 0u)
                                    {
                                        c.S3 = c.A0;
                                    }
                                    else
                                    {
                                        c.S3 = c.A0;
                                        c.V0 = ps.ReadU16(c.S7 + 6u);
                                        ps.WriteU16(c.S3 + 68u, (ushort)c.V0);
                                        c.V0 = ps.ReadU8(c.S7 + 10u);
                                        ps.WriteU8(c.S3 + 72u, (byte)c.V0);
                                        goto L13;
                                    }
                                    c.S3 = ps.ReadU32(c.SP + 40u);
                                L13: 
                                    c.V0 = ps.ReadU32(c.S3 + 52u);
                                    c.V0 &= 256u;
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = ps.ReadU8(c.SP + 48u);
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = ps.ReadU16(c.FP + 106u);
                                            c.V0 &= 127u;
                                            ps.WriteU16(c.SP + 24u, (ushort)c.V0);
                                            c.V1 = ps.ReadU16(c.SP + 24u);
                                            c.V0 = 2u;
                                            // Kind 2, or kind 6 when the victim's flag bit 5 is
                                            // set, spawns a record of type 7 from the victim.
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
                                            // AllocEntity_bo6 is given the 6016-byte range from
                                            // 2148007936−22184, which is 32 records of 188 bytes.
                                            // A zero V0 is treated as no free record, and the
                                            // spawn is skipped.
                                            c.A0 = 2148007936u;
                                            c.A0 -= 22184u;
                                            c.A1 = c.A0 + 6016u;
                                            c.RA = 2149230032u;
                                            AllocEntity_bo6(c, m);
                                            c.S1 = c.V0;
                                            if (c.S1 == 0u)
                                            {
                                                c.A0 = 7u;
                                            }
                                            else
                                            {
                                                c.A0 = 7u;
                                                c.A1 = ps.ReadU32(c.SP + 40u);
                                                c.A2 = c.S1;
                                                c.RA = 2149230056u;
                                                // CreateEntityFromEntity_bo6 takes the type in A0,
                                                // the source (the original victim, not the +92
                                                // target) in A1 and the new record in A2.
                                                CreateEntityFromEntity_bo6(c, m);
                                            }
                                        L14: 
                                            c.V0 = ps.ReadU16(c.S3 + 58u);
                                            c.V0 <<= 1;
                                            c.At = 2149056512u;
                                            c.At = c.At + c.V0;
                                            c.S5 = ps.ReadU16(c.At + 1812u);
                                            if (c.S5 == 0u)
                                            {
                                                c.V0 = 65535u;
                                            }
                                            else
                                            {
                                                // A nonzero value n sets bit n−1 in the byte array
                                                // at 2147745792−16516. For example n = 10 gives 9,
                                                // which sets bit 1 of byte 1 (9 >> 3 = 1, 9 & 7 =
                                                // 1).
                                                c.V0 = 65535u;
                                                c.V0 = c.S5 + c.V0;
                                                c.A1 = c.V0 & 7u;
                                                c.A0 = 1u;
                                                c.V0 &= 65535u;
                                                c.V0 >>= 3;
                                                c.At = 2147745792u;
                                                c.At = c.At + c.V0;
                                                c.V1 = ps.ReadU8(c.At - 16516u);
                                                c.A0 = c.A0 << ((int)c.A1 & 31);
                                                c.V1 |= c.A0;
                                                c.At = 2147745792u;
                                                c.At = c.At + c.V0;
                                                ps.WriteU8(c.At - 16516u, (byte)c.V1);
                                            }
                                            c.V0 = 2148073472u;
                                            c.V0 = ps.ReadU8(c.V0 + 31091u);
                                            c.V0 &= 2u;
                                            if (c.V0 == 0u)
                                            {
                                                c.S1 = 16777216u;
                                            }
                                            else
                                            {
                                                c.S1 = 16777216u;
                                                c.V0 = ps.ReadU32(c.S3 + 52u);
                                                c.V0 &= c.S1;
                                                if (c.V0 == 0u)
                                                {
                                                    c.S0 = 2148073472u;
                                                    c.S0 += 29712u;
                                                    // A nonzero pending word at 2148073472+29712 is
                                                    // passed first through the routine stored at
                                                    // 2147745792−14412 (argument from +29716) and then
                                                    // cleared to zero.
                                                    c.V0 = ps.ReadU32(c.S0);
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.A0 = 2148073472u;
                                                        c.A0 = ps.ReadU32(c.A0 + 29716u);
                                                        c.V0 = 2147745792u;
                                                        c.V0 = ps.ReadU32(c.V0 - 14412u);
                                                        c.RA = 2149230240u;
                                                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                        ps.WriteU32(c.S0, 0u);
                                                    }
                                                    // The target's +58 selects a 40-byte record (+58 × 5
                                                    // × 8) in the table whose address is stored at
                                                    // 2147745792−14328. For example +58 = 3 gives offset
                                                    // 120, and that record's first word goes to
                                                    // BottomCornerText_bo6 with A1 = 0.
                                                    c.V1 = ps.ReadU16(c.S3 + 58u);
                                                    c.V0 = c.V1 << 2;
                                                    c.V0 += c.V1;
                                                    c.V1 = 2147745792u;
                                                    c.V1 = ps.ReadU32(c.V1 - 14328u);
                                                    c.V0 <<= 3;
                                                    c.V0 += c.V1;
                                                    c.A0 = ps.ReadU32(c.V0);
                                                    c.A1 = 0u;
                                                    c.RA = 2149230288u;
                                                    BottomCornerText_bo6(c, m);
                                                    c.V0 = ps.ReadU32(c.S3 + 52u);
                                                    c.V0 |= c.S1;
                                                    ps.WriteU32(c.S3 + 52u, c.V0);
                                                }
                                            }
                                            // When the victim's flag bit 3 and the attacker's +60
                                            // bit 2 are both set, the +62 logic is skipped and the
                                            // target goes straight to the L22 path.
                                            c.V0 = ps.ReadU16(c.S7 - 2u);
                                            c.V0 &= 8u;
                                            if (c.V0 == 0u)
                                            {
                                                // The result byte is cleared here and reused below
                                                // as the code written to +73 of each chained record.
                                                ps.WriteU8(c.SP + 48u, (byte)0);
                                            }
                                            else
                                            {
                                                ps.WriteU8(c.SP + 48u, (byte)0);
                                                c.V0 = ps.ReadU16(c.FP + 60u);
                                                c.V0 &= 4u;
                                                if (c.V0 != 0u)
                                                {
                                                    goto L22;
                                                }
                                            }
                                            // The amount logic runs only while the target's signed
                                            // +62 is nonzero and the attacker's signed +64 is
                                            // nonzero.
                                            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 62u);
                                            if (c.V0 != 0u)
                                            {
                                                c.V0 = (uint)(short)ps.ReadU16(c.FP + 64u);
                                                if (c.V0 == 0u)
                                                {
                                                    c.S5 = 0u;
                                                }
                                                else
                                                {
                                                    c.S5 = 0u;
                                                    c.V0 = ps.ReadU16(c.FP + 60u);
                                                    c.V0 &= 128u;
                                                    // Unless the attacker's +60 bit 7 is set, the hit
                                                    // point becomes the midpoint of victim and attacker.
                                                    // Each sum is sign-extended from 16 bits, the sign
                                                    // bit is added so the halving truncates toward zero,
                                                    // then it is shifted. Victim X 100 with attacker X
                                                    // 120 gives 110.
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.S4 -= 16u;
                                                        c.V0 = ps.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 8u;
                                                        c.A3 = ps.ReadU16(c.SP + 16u);
                                                        c.V0 = c.S6 + c.V0;
                                                        c.V0 <<= 16;
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V0 = ps.ReadU16(c.S4);
                                                        c.S6 = c.V1 >> 1;
                                                        c.V0 = c.A3 + c.V0;
                                                        c.V0 <<= 16;
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V1 = c.V1 >> 1;
                                                        ps.WriteU16(c.SP + 16u, (ushort)c.V1);
                                                    }
                                                    // Picks the list start as element index × 52 in the
                                                    // array at 2148007936+28652. The multiply is built
                                                    // as ((2i + i) × 4 + i) × 4; index 2 gives 104.
                                                    c.V0 = 2148073472u;
                                                    c.V0 = ps.ReadU32(c.V0 + 29688u);
                                                    c.V1 = c.V0 << 1;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 <<= 2;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 <<= 2;
                                                    c.V0 = 2148007936u;
                                                    c.V0 = c.V0 + 28652u;
                                                    c.S0 = c.V1 + c.V0;
                                                    if (c.S0 != 0u)
                                                    {
                                                        do
                                                        {
                                                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                            // Only the first node in state 8 is taken and armed,
                                                            // then the walk stops; if no node is in state 8,
                                                            // nothing is armed.
                                                            c.V1 = ps.ReadU16(c.S0 + 50u);
                                                            c.V0 = 8u;
                                                            if (c.V1 != c.V0)
                                                            {
                                                                c.V0 = 409u;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = 409u;
                                                                ps.WriteU16(c.S0 + 14u, (ushort)c.V0);
                                                                c.RA = 2149230544u;
                                                                // Calls the fixed routine at 2149227348 and keeps
                                                                // the low 3 bits of V0, so the X jitter offset
                                                                // ranges from −13 to −6.
                                                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149227348u);
                                                                c.V0 &= 7u;
                                                                c.V0 -= 13u;
                                                                c.V0 = c.S6 + c.V0;
                                                                // Writes two X values 32 apart into four coordinate
                                                                // slots. For example, hit X 110 with jitter 5 gives
                                                                // 102, so 99 goes to +32 and +8 and 131 to +44 and
                                                                // +20.
                                                                c.V1 = c.V0 - 3u;
                                                                c.V0 += 29u;
                                                                ps.WriteU16(c.S0 + 32u, (ushort)c.V1);
                                                                ps.WriteU16(c.S0 + 8u, (ushort)c.V1);
                                                                ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                                                ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                                                c.RA = 2149230584u;
                                                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149227348u);
                                                                c.V0 &= 7u;
                                                                // Y gets its own 0..7 jitter minus 10 and the same
                                                                // −3/+29 spread across +22/+10 and +46/+34. The step
                                                                // counter at +19 is reset to 0 for the final pass.
                                                                c.A3 = ps.ReadU16(c.SP + 16u);
                                                                c.V0 -= 10u;
                                                                ps.WriteU8(c.S0 + 19u, (byte)0);
                                                                c.V0 = c.A3 + c.V0;
                                                                c.V1 = c.V0 - 3u;
                                                                c.V0 += 29u;
                                                                ps.WriteU16(c.S0 + 22u, (ushort)c.V1);
                                                                ps.WriteU16(c.S0 + 10u, (ushort)c.V1);
                                                                ps.WriteU16(c.S0 + 46u, (ushort)c.V0);
                                                                ps.WriteU16(c.S0 + 34u, (ushort)c.V0);
                                                                // +38 gets one more than the larger of the
                                                                // attacker's and the victim's 16-bit +36 values.
                                                                c.V1 = ps.ReadU16(c.FP + 36u);
                                                                c.V0 = ps.ReadU16(c.S7 - 26u);
                                                                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                                if (c.V0 != 0u)
                                                                {
                                                                    c.V0 = ps.ReadU16(c.FP + 36u);
                                                                    c.V0 += 1u;
                                                                }
                                                                else
                                                                {
                                                                    c.V0 = ps.ReadU16(c.S7 - 26u);
                                                                    c.V0 += 1u;
                                                                }
                                                                ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                                                c.V0 = 2u;
                                                                // State 2 hands the node to the final list pass,
                                                                // which steps it through seven entries and then
                                                                // returns it to state 8.
                                                                ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                                                break;
                                                            }
                                                            c.S0 = ps.ReadU32(c.S0);
                                                        } while (c.S0 != 0u);
                                                    }
                                                    // A target whose +62 holds 32767 takes no amount.
                                                    // Otherwise the routine stored at 2147745792−14296
                                                    // gets the victim in A0 and the attacker in A1, and
                                                    // its V0 becomes the amount code S5.
                                                    c.V0 = (uint)(short)ps.ReadU16(c.FP + 64u);
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.A3 = 32767u;
                                                    }
                                                    else
                                                    {
                                                        c.A3 = 32767u;
                                                        c.V0 = (uint)(short)ps.ReadU16(c.S3 + 62u);
                                                        if (c.V0 == c.A3)
                                                        {
                                                            c.S5 = 0u;
                                                            goto L15;
                                                        }
                                                        c.S5 = 0u;
                                                        c.A0 = ps.ReadU32(c.SP + 40u);
                                                        c.V0 = 2147745792u;
                                                        c.V0 = ps.ReadU32(c.V0 - 14296u);
                                                        c.A1 = c.FP;
                                                        c.RA = 2149230764u;
                                                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                        c.S5 = c.V0;
                                                        c.V1 = ps.ReadU16(c.FP + 60u);
                                                        c.V0 = 4u;
                                                        // An attacker whose +60 equals 4 always yields a
                                                        // zero amount code.
                                                        if (c.V1 == c.V0)
                                                        {
                                                            c.S5 = 0u;
                                                        }
                                                        c.V0 = 2148073472u;
                                                        // If bit 1 of the byte at 2148073472+31087 is set,
                                                        // the target lacks bit 26 of +52 and the code is
                                                        // nonzero, a record is allocated from the 32-slot
                                                        // range at 2148007936−10152.
                                                        c.V0 = ps.ReadU8(c.V0 + 31087u);
                                                        c.V0 &= 2u;
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V1 = 67108864u;
                                                            goto L15;
                                                        }
                                                        c.V1 = 67108864u;
                                                        c.V0 = ps.ReadU32(c.S3 + 52u);
                                                        c.V0 &= c.V1;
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
                                                        c.A0 -= 10152u;
                                                        c.A1 = c.A0 + 6016u;
                                                        c.RA = 2149230856u;
                                                        AllocEntity_bo6(c, m);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0u)
                                                        {
                                                            c.V1 = c.S5 & 65535u;
                                                            goto L16;
                                                        }
                                                        c.V1 = c.S5 & 65535u;
                                                        c.A0 = c.S1;
                                                        c.RA = 2149230876u;
                                                        // The fresh record goes through DestroyEntity_bo6
                                                        // before its fields are written. It then gets 4 at
                                                        // +38, the address 2149253120−20320 at +40, the hit
                                                        // point at +2 and +6, and the amount code at +48.
                                                        DestroyEntity_bo6(c, m);
                                                        c.V0 = 4u;
                                                        ps.WriteU16(c.S1 + 38u, (ushort)c.V0);
                                                        c.V0 = 2149253120u;
                                                        c.V0 -= 20320u;
                                                        ps.WriteU32(c.S1 + 40u, c.V0);
                                                        ps.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                        c.A3 = ps.ReadU16(c.SP + 16u);
                                                        ps.WriteU16(c.S1 + 48u, (ushort)c.S5);
                                                        ps.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                        goto L15;
                                                    }
                                                    c.S5 = 0u;
                                                }
                                            L15: 
                                                c.V1 = c.S5 & 65535u;
                                            L16: 
                                                c.V0 = 49152u;
                                                // Code 49152 (bits 15 and 14 together) sets bit 5 of
                                                // the target's +72 and zeroes the amount, leading to
                                                // the L26 path.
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
                                                        // Bit 15 alone sets result code 9 and keeps the
                                                        // amount for the add path below.
                                                        c.A3 = 9u;
                                                        ps.WriteU8(c.SP + 48u, (byte)c.A3);
                                                        goto L18;
                                                    }
                                                    // Otherwise the attacker's +66 bits 6–15 are matched
                                                    // against the ten halfword masks at 2149056512+2632.
                                                    // The first index that matches picks a result code
                                                    // from the ten-byte table right after them at +2652.
                                                    c.S2 = ps.ReadU16(c.FP + 66u);
                                                    c.V0 = c.S2 & 65472u;
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.S0 = 0u;
                                                        goto L18;
                                                    }
                                                    c.S0 = 0u;
                                                    c.A0 = 2149056512u;
                                                    c.A0 = c.A0 + 2632u;
                                                    c.V1 = c.S0 & 65535u;
                                                    while (true)
                                                    {
                                                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                        c.V0 = c.V1 << 1;
                                                        c.V0 = c.V0 + c.A0;
                                                        c.V0 = ps.ReadU16(c.V0);
                                                        c.V0 = c.S2 & c.V0;
                                                        if (c.V0 != 0u)
                                                        {
                                                            c.S0 += 1u;
                                                            goto L17;
                                                        }
                                                        c.S0 += 1u;
                                                        c.V0 = c.S0 & 65535u;
                                                        c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                                                        if (c.V0 == 0u)
                                                        {
                                                            break;
                                                        }
                                                        c.V1 = c.S0 & 65535u;
                                                    }
                                                    // No mask matched: the result code stays 0, and V0
                                                    // carries the amount code straight to the L19 test.
                                                    c.V1 = c.S0 & 65535u;
                                                    c.V0 = c.S5 & 65535u;
                                                    goto L19;
                                                L17: 
                                                    c.At = 2149056512u;
                                                    c.At = c.At + c.V1;
                                                    c.V1 = ps.ReadU8(c.At + 2652u);
                                                    ps.WriteU8(c.SP + 48u, (byte)c.V1);
                                                    goto L18;
                                                }
                                                c.V0 = ps.ReadU8(c.S3 + 72u);
                                                c.S5 = 0u;
                                                c.V0 |= 32u;
                                                ps.WriteU8(c.S3 + 72u, (byte)c.V0);
                                            L18: 
                                                c.V0 = c.S5 & 65535u;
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
                                                    // Bit 15 adds the low 14 bits to the target's +62,
                                                    // capped at the 16-bit value at +4 of its 40-byte
                                                    // table record. For example +62 = 90, amount 20 and
                                                    // cap 100 give 100.
                                                    c.V0 = c.S5 & 16383u;
                                                    c.V1 = ps.ReadU16(c.S3 + 62u);
                                                    c.A0 = ps.ReadU16(c.S3 + 58u);
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 <<= 3;
                                                    ps.WriteU16(c.S3 + 62u, (ushort)c.V1);
                                                    c.A0 = 2147745792u;
                                                    c.A0 = ps.ReadU32(c.A0 - 14328u);
                                                    c.V1 <<= 16;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.S2 = ps.ReadU16(c.V0 + 4u);
                                                    c.V1 = (uint)((int)c.V1 >> 16);
                                                    c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                                                    if (c.V1 == 0u)
                                                    {
                                                        goto L21;
                                                    }
                                                    ps.WriteU16(c.S3 + 62u, (ushort)c.S2);
                                                    goto L21;
                                                }
                                                // A target with bit 4 of +52 triggers the routine
                                                // stored at 2147745792−14372 before the subtraction.
                                                // The argument is 1797 when the word at
                                                // 2147745792−13920 is nonzero, else 1582 if the
                                                // attacker's +106 bit 7 is set, else 1656.
                                                c.V0 = ps.ReadU32(c.S3 + 52u);
                                                c.V0 &= 16u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.S5 &= 16383u;
                                                }
                                                else
                                                {
                                                    c.S5 &= 16383u;
                                                    c.V0 = 2147745792u;
                                                    c.V0 = ps.ReadU32(c.V0 - 13920u);
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.A0 = 1797u;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 1797u;
                                                        c.V0 = 2147745792u;
                                                        c.V0 = ps.ReadU32(c.V0 - 14372u);
                                                        goto L20;
                                                    }
                                                    c.V0 = ps.ReadU16(c.FP + 106u);
                                                    c.V0 &= 128u;
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.A0 = 1582u;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 1582u;
                                                        c.V0 = 2147745792u;
                                                        c.V0 = ps.ReadU32(c.V0 - 14372u);
                                                        goto L20;
                                                    }
                                                    c.V0 = 2147745792u;
                                                    c.V0 = ps.ReadU32(c.V0 - 14372u);
                                                    c.A0 = 1656u;
                                                L20: 
                                                    c.RA = 2149231276u;
                                                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                }
                                                // The value 32766 at +62 is never reduced. Otherwise
                                                // +72 gets bits 0–1 set by how the current value
                                                // compares with the amount, and the amount is
                                                // subtracted.
                                                c.V1 = (uint)(short)ps.ReadU16(c.S3 + 62u);
                                                c.V0 = 32766u;
                                                if (c.V1 == c.V0)
                                                {
                                                    c.A0 = c.S5 & 65535u;
                                                }
                                                else
                                                {
                                                    c.A0 = c.S5 & 65535u;
                                                    // The bits are 3 when +62 is under twice the amount,
                                                    // 2 when under four times, else 1. For example,
                                                    // amount 10 with +62 = 15, 30 and 50 ORs in 3, 2 and
                                                    // 1, leaving 5, 20 and 40.
                                                    c.V0 = c.A0 << 1;
                                                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = ps.ReadU8(c.S3 + 72u);
                                                        c.V0 |= 3u;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = c.A0 << 2;
                                                        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                        if (c.V0 != 0u)
                                                        {
                                                            c.V0 = ps.ReadU8(c.S3 + 72u);
                                                            c.V0 |= 2u;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = ps.ReadU8(c.S3 + 72u);
                                                            c.V0 |= 1u;
                                                        }
                                                    }
                                                    ps.WriteU8(c.S3 + 72u, (byte)c.V0);
                                                    c.V0 = ps.ReadU16(c.S3 + 62u);
                                                    c.V0 -= c.S5;
                                                    ps.WriteU16(c.S3 + 62u, (ushort)c.V0);
                                                }
                                                // When the attacker's +66 bit 6 and the target's +60
                                                // bit 4 are both set, a type-13 record is spawned
                                                // from the victim at the hit point, with 192 at +36.
                                                c.V0 = ps.ReadU16(c.FP + 66u);
                                                c.V0 &= 64u;
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = ps.ReadU16(c.S3 + 60u);
                                                    c.V0 &= 16u;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.A0 = 2148007936u;
                                                        c.A0 -= 22184u;
                                                        c.A1 = c.A0 + 6016u;
                                                        c.RA = 2149231436u;
                                                        AllocEntity_bo6(c, m);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0u)
                                                        {
                                                            c.A0 = 13u;
                                                        }
                                                        else
                                                        {
                                                            c.A0 = 13u;
                                                            c.A1 = ps.ReadU32(c.SP + 40u);
                                                            c.A2 = c.S1;
                                                            c.RA = 2149231460u;
                                                            CreateEntityFromEntity_bo6(c, m);
                                                            // The spawned record's +48 is set to 1 only when the
                                                            // victim's raw X at +2 is less than the hit X as a
                                                            // signed value; otherwise +48 is not written here.
                                                            c.V0 = c.S6 << 16;
                                                            c.V1 = (uint)(short)ps.ReadU16(c.S7 - 60u);
                                                            c.V0 = (uint)((int)c.V0 >> 16);
                                                            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                            if (c.V1 == 0u)
                                                            {
                                                                c.V0 = 1u;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = 1u;
                                                                ps.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                                            }
                                                            ps.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                            c.A3 = ps.ReadU16(c.SP + 16u);
                                                            c.V0 = 192u;
                                                            ps.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                            ps.WriteU16(c.S1 + 36u, (ushort)c.V0);
                                                        }
                                                    }
                                                }
                                            L21: 
                                                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 62u);
                                                if ((int)c.V0 <= 0)
                                                {
                                                    c.S1 = c.S3;
                                                }
                                                else
                                                {
                                                    c.S1 = c.S3;
                                                    // For each record in the ring linked through +96,
                                                    // the counter selected by the attacker's +58 is set
                                                    // from the attacker's +73 byte. Records at higher
                                                    // addresses than the target get that value plus one.
                                                    c.A1 = ps.ReadU16(c.FP + 58u);
                                                    c.A2 = 4194304u;
                                                    c.V1 = c.S1 + c.A1;
                                                    while (true)
                                                    {
                                                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                        c.A0 = ps.ReadU8(c.FP + 73u);
                                                        c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                        if (c.V0 == 0u)
                                                        {
                                                            ps.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                        }
                                                        else
                                                        {
                                                            ps.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                            c.V0 = c.A0 + 1u;
                                                            ps.WriteU8(c.V1 + 109u, (byte)c.V0);
                                                        }
                                                        // Unless the victim's +52 has bit 22 set, the
                                                        // attacker's +88 is copied into each chained
                                                        // record's +88.
                                                        c.V0 = ps.ReadU32(c.S7 - 10u);
                                                        c.V0 &= c.A2;
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V0 = ps.ReadU16(c.FP + 88u);
                                                            ps.WriteU16(c.S1 + 88u, (ushort)c.V0);
                                                        }
                                                        // A zero +106 is filled from +22 only when the low
                                                        // four bits of +52 are also clear.
                                                        c.V0 = ps.ReadU16(c.S1 + 106u);
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V0 = ps.ReadU32(c.S1 + 52u);
                                                            c.V0 &= 15u;
                                                            if (c.V0 == 0u)
                                                            {
                                                                c.V0 = ps.ReadU16(c.S1 + 22u);
                                                                ps.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                                            }
                                                        }
                                                        // Every chained record gets the low four bits of +52
                                                        // set and the result code at +73.
                                                        c.V0 = ps.ReadU32(c.S1 + 52u);
                                                        c.A3 = ps.ReadU8(c.SP + 48u);
                                                        c.V0 |= 15u;
                                                        ps.WriteU8(c.S1 + 73u, (byte)c.A3);
                                                        ps.WriteU32(c.S1 + 52u, c.V0);
                                                        // The walk stops at a null link or on returning to
                                                        // the target; both paths continue with the next
                                                        // victim.
                                                        c.S1 = ps.ReadU32(c.S1 + 96u);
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
                                            c.RA = 2149231700u;
                                            PreventEntityFromRespawning_bo6(c, m);
                                            // S6 becomes the target's 40-byte table record (+58 ×
                                            // 40), which supplies the arguments and spawn values
                                            // below.
                                            c.V0 = ps.ReadU16(c.S3 + 58u);
                                            c.A0 = 2147745792u;
                                            c.A0 = ps.ReadU32(c.A0 - 14328u);
                                            c.V1 = c.V0 << 2;
                                            c.V1 = c.V1 + c.V0;
                                            c.V1 <<= 3;
                                            c.V0 = ps.ReadU8(c.S3 + 72u);
                                            c.V0 &= 128u;
                                            // Unless the target's +72 bit 7 is set, the routine
                                            // stored at 2147745792−14264 is called with the
                                            // record's +24 and +22. A target with bit 12 of +52
                                            // also bumps the counter at 2148073472+31732.
                                            if (c.V0 != 0u)
                                            {
                                                c.S6 = c.V1 + c.A0;
                                            }
                                            else
                                            {
                                                c.S6 = c.V1 + c.A0;
                                                c.A0 = ps.ReadU16(c.S6 + 24u);
                                                c.A1 = ps.ReadU16(c.S6 + 22u);
                                                c.V0 = 2147745792u;
                                                c.V0 = ps.ReadU32(c.V0 - 14264u);
                                                c.RA = 2149231772u;
                                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                c.V0 = ps.ReadU32(c.S3 + 52u);
                                                c.V0 &= 4096u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.V0 = 983040u;
                                                }
                                                else
                                                {
                                                    c.V0 = 983040u;
                                                    c.A0 = 2148073472u;
                                                    c.A0 = c.A0 + 31732u;
                                                    c.V1 = ps.ReadU32(c.A0);
                                                    c.V0 |= 16958u;
                                                    // The counter saturates at 999999 (983040 | 16958 =
                                                    // 999998 is the last value that still increments).
                                                    // 999998 becomes 999999, and 999999 stays.
                                                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = c.V1 + 1u;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = c.V1 + 1u;
                                                        ps.WriteU32(c.A0, c.V0);
                                                    }
                                                }
                                            }
                                            c.V0 = ps.ReadU16(c.S3 + 52u);
                                            // Bits 10–11 of the target's +52 choose a chance entry
                                            // 1–3 in the byte table at 2149056512+2612. The
                                            // routine stored at 2147745792−14216 turns that entry
                                            // into a threshold.
                                            c.S0 = c.V0 & 3072u;
                                            if (c.S0 == 0u)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.RA = 2149231852u;
                                                SoTN_main.rand(c, m);
                                                c.V1 = c.S0 >> 10;
                                                c.At = 2149056512u;
                                                c.At = c.At + c.V1;
                                                c.A0 = ps.ReadU8(c.At + 2612u);
                                                c.V1 = 2147745792u;
                                                c.V1 = ps.ReadU32(c.V1 - 14216u);
                                                c.S0 = c.V0 & 255u;
                                                c.RA = 2149231888u;
                                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                                                // A spawn happens when the random byte is below the
                                                // threshold. For example, a threshold of 64 passes
                                                // for 64 of the 256 byte values.
                                                c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                                                if (c.S0 == 0u)
                                                {
                                                    c.S1 = c.S3;
                                                }
                                                else
                                                {
                                                    c.S1 = c.S3;
                                                    c.A0 = 2148007936u;
                                                    c.A0 -= 22184u;
                                                    c.A1 = c.A0 + 6016u;
                                                    c.RA = 2149231916u;
                                                    AllocEntity_bo6(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0u)
                                                    {
                                                        c.S5 = 0u;
                                                    }
                                                    else
                                                    {
                                                        c.S5 = 0u;
                                                        c.V1 = ps.ReadU16(c.SP + 24u);
                                                        c.V0 = 5u;
                                                        // Kind 5 draws a 12-bit random value and walks
                                                        // halfword pairs (threshold, value) from
                                                        // 2149056512+2728. It takes the value of the first
                                                        // pair whose threshold is not below the draw; for
                                                        // example, draw 1000 against thresholds 800 and 1500
                                                        // stops at 1500.
                                                        if (c.V1 == c.V0)
                                                        {
                                                            c.S0 = 2149056512u;
                                                            c.S0 = c.S0 + 2728u;
                                                            c.RA = 2149231960u;
                                                            SoTN_main.rand(c, m);
                                                            c.V1 = c.V0 & 4095u;
                                                            while (true)
                                                            {
                                                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                                c.V0 = ps.ReadU16(c.S0);
                                                                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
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
                                                            // Other kinds call the routine stored at
                                                            // 2147745792−14212 with the table record. Result bit
                                                            // 6 uses the record's +26 and bit 5 its +28;
                                                            // otherwise the result indexes the halfword table at
                                                            // 2149056512+2664.
                                                            c.V0 = 2147745792u;
                                                            c.V0 = ps.ReadU32(c.V0 - 14212u);
                                                            c.A0 = c.S6;
                                                            c.RA = 2149232012u;
                                                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                            c.V1 = c.V0;
                                                            c.V0 = c.V1 & 64u;
                                                            if (c.V0 == 0u)
                                                            {
                                                                c.S2 = c.V1;
                                                            }
                                                            else
                                                            {
                                                                c.S2 = c.V1;
                                                                c.S2 = ps.ReadU16(c.S6 + 26u);
                                                                c.V0 = 371u;
                                                                c.V1 = c.S2 & 65535u;
                                                                // A +26 of 371 becomes 362 when the word at
                                                                // 2147745792−16928 is zero. In the other bit-6
                                                                // cases, S5 is refilled from the +58 table at
                                                                // 2149056512+1812.
                                                                if (c.V1 == c.V0)
                                                                {
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = ps.ReadU32(c.V0 - 16928u);
                                                                    if (c.V0 == 0u)
                                                                    {
                                                                        c.S2 = 362u;
                                                                        goto L24;
                                                                    }
                                                                }
                                                                c.V0 = ps.ReadU16(c.S3 + 58u);
                                                                c.V0 <<= 1;
                                                                c.At = 2149056512u;
                                                                c.At = c.At + c.V0;
                                                                c.S5 = ps.ReadU16(c.At + 1812u);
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
                                                            c.S2 = ps.ReadU16(c.S6 + 28u);
                                                            c.V0 = c.S2 & 65535u;
                                                            goto L25;
                                                        }
                                                        c.S2 = ps.ReadU16(c.S0);
                                                        c.V0 = c.S2 & 65535u;
                                                        goto L25;
                                                    L23: 
                                                        c.V0 <<= 1;
                                                        c.At = 2149056512u;
                                                        c.At = c.At + c.V0;
                                                        c.S2 = ps.ReadU16(c.At + 2664u);
                                                    L24: 
                                                        c.V0 = c.S2 & 65535u;
                                                    L25: 
                                                        c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                                                        if (c.V0 != 0u)
                                                        {
                                                            c.A0 = 3u;
                                                        }
                                                        else
                                                        {
                                                            c.A0 = 3u;
                                                            c.S2 -= 128u;
                                                            c.A0 = 10u;
                                                        }
                                                        c.A1 = ps.ReadU32(c.SP + 40u);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149232200u;
                                                        CreateEntityFromEntity_bo6(c, m);
                                                        // Besides type and value, the spawned record gets S5
                                                        // at +148 and the constant 4294705152 | 32768 at
                                                        // +12.
                                                        c.V1 = 4294705152u;
                                                        c.V1 |= 32768u;
                                                        c.V0 = c.S5 & 65535u;
                                                        ps.WriteU32(c.S1 + 148u, c.V0);
                                                        ps.WriteU16(c.S1 + 48u, (ushort)c.S2);
                                                        ps.WriteU32(c.S1 + 12u, c.V1);
                                                    }
                                                    c.S1 = c.S3;
                                                }
                                            }
                                            // For every record in the ring from the target, +52
                                            // gets bits 20, 15, 14 and 8 set and bit 29 cleared
                                            // (A0 is all ones except bit 29). A zero +106 is
                                            // filled from +22.
                                            c.A1 = 1048576u;
                                            c.A1 |= 49408u;
                                            c.A0 = 3758030848u;
                                            c.A0 |= 65535u;
                                            do
                                            {
                                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                c.V0 = ps.ReadU32(c.S1 + 52u);
                                                c.V1 = ps.ReadU16(c.S1 + 106u);
                                                c.V0 |= c.A1;
                                                c.V0 &= c.A0;
                                                if (c.V1 != 0u)
                                                {
                                                    ps.WriteU32(c.S1 + 52u, c.V0);
                                                }
                                                else
                                                {
                                                    ps.WriteU32(c.S1 + 52u, c.V0);
                                                    c.V0 = ps.ReadU16(c.S1 + 22u);
                                                    ps.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                                }
                                                c.V0 = ps.ReadU32(c.S1 + 52u);
                                                // The result code (possibly 0) is written to +73 of
                                                // each record, and the low four bits of +52 are set.
                                                c.A3 = ps.ReadU8(c.SP + 48u);
                                                c.V0 |= 15u;
                                                ps.WriteU8(c.S1 + 73u, (byte)c.A3);
                                                ps.WriteU32(c.S1 + 52u, c.V0);
                                                c.S1 = ps.ReadU32(c.S1 + 96u);
                                                if (c.S1 == 0u)
                                                {
                                                    goto L28;
                                                }
                                            } while (c.S1 != c.S3);
                                            c.S7 = c.S7 + 188u;
                                            goto L29;
                                        // With no amount, the target's +72 gets bit 4 when its low
                                        // four bits are all clear. Bit 4 of +52 plus a nonzero
                                        // attacker +64 triggers the call with 1553.
                                        L26: 
                                            c.V1 = ps.ReadU8(c.S3 + 72u);
                                            c.V0 = c.V1 & 15u;
                                            if (c.V0 != 0u)
                                            {
                                                c.V0 = c.V1 | 16u;
                                            }
                                            else
                                            {
                                                c.V0 = c.V1 | 16u;
                                                ps.WriteU8(c.S3 + 72u, (byte)c.V0);
                                            }
                                            c.V0 = ps.ReadU32(c.S3 + 52u);
                                            c.V0 &= 16u;
                                            if (c.V0 == 0u)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.V0 = (uint)(short)ps.ReadU16(c.FP + 64u);
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = 2147745792u;
                                                    c.V0 = ps.ReadU32(c.V0 - 14372u);
                                                    c.A0 = 1553u;
                                                    c.RA = 2149232412u;
                                                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                }
                                            }
                                            c.A1 = ps.ReadU16(c.FP + 58u);
                                            do
                                            {
                                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                c.V1 = (uint)(short)ps.ReadU16(c.S7);
                                                c.A3 = 32767u;
                                                if (c.V1 == c.A3)
                                                {
                                                    c.V0 = (uint)(short)ps.ReadU16(c.S1 + 62u);
                                                    if (c.V0 != c.V1)
                                                    {
                                                        goto L27;
                                                    }
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                c.A0 = ps.ReadU8(c.FP + 73u);
                                                c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                if (c.V0 == 0u)
                                                {
                                                    ps.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                }
                                                else
                                                {
                                                    ps.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                    c.V0 = c.A0 + 1u;
                                                    ps.WriteU8(c.V1 + 109u, (byte)c.V0);
                                                }
                                            L27: 
                                                c.S1 = ps.ReadU32(c.S1 + 96u);
                                            } while (c.S1 != 0u && c.S1 != c.S3);
                                        }
                                    }
                                }
                            }
                        }
                    }
                // Both exits advance S7 to the next victim. L29 is entered where S7 was already
                // advanced before the jump, and then the shared record pointer in SP+40 moves on
                // by 188 bytes.
                L28: 
                    c.S7 = c.S7 + 188u;
                L29: 
                    c.A3 = ps.ReadU32(c.SP + 40u);
                    // The end bound 2148007936−16168 equals 2147942400+49368, the first address
                    // past the 128th record.
                    c.V0 = 2148007936u;
                    c.V0 -= 16168u;
                    c.A3 += 188u;
                    c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    ps.WriteU32(c.SP + 40u, c.A3);
                }
                ps.WriteU32(c.SP + 40u, c.A3);
            }
            // The final pass starts at the same 52-byte list element chosen by the index at
            // 2148073472+29688 and follows the pointer at +0 until it is zero.
            c.V0 = 2148073472u;
            c.V0 = ps.ReadU32(c.V0 + 29688u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 <<= 2;
            c.V1 = c.V1 + c.V0;
            c.V1 <<= 2;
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
                    c.V0 = ps.ReadU16(c.S0 + 50u);
                    // Every node whose state is not 8 is stepped. The counter at +19 indexes two
                    // eight-byte tables at 2149056512+2616 and +2624, and each value v is written
                    // with v+32 into its byte slots.
                    if (c.V0 != c.A1)
                    {
                        c.A3 = ps.ReadU8(c.S0 + 19u);
                        ps.WriteU8(c.SP + 48u, (byte)c.A3);
                        c.A0 = ps.ReadU8(c.SP + 48u);
                        c.At = 2149056512u;
                        c.At = c.At + c.A0;
                        c.V0 = ps.ReadU8(c.At + 2616u);
                        c.V1 = c.V0 + 32u;
                        ps.WriteU8(c.S0 + 36u, (byte)c.V0);
                        ps.WriteU8(c.S0 + 12u, (byte)c.V0);
                        ps.WriteU8(c.S0 + 48u, (byte)c.V1);
                        ps.WriteU8(c.S0 + 24u, (byte)c.V1);
                        c.At = 2149056512u;
                        c.At = c.At + c.A0;
                        c.V0 = ps.ReadU8(c.At + 2624u);
                        c.A3 += 1u;
                        ps.WriteU8(c.SP + 48u, (byte)c.A3);
                        c.V1 = c.V0 + 32u;
                        ps.WriteU8(c.S0 + 25u, (byte)c.V0);
                        ps.WriteU8(c.S0 + 13u, (byte)c.V0);
                        ps.WriteU8(c.S0 + 49u, (byte)c.V1);
                        ps.WriteU8(c.S0 + 37u, (byte)c.V1);
                        // After writing step 6 the counter reaches 7, and the node is set back to
                        // state 8 rather than storing the counter. So a node armed at 0 runs
                        // exactly seven steps.
                        c.V0 = ps.ReadU8(c.SP + 48u);
                        c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            ps.WriteU16(c.S0 + 50u, (ushort)c.A1);
                        }
                        else
                        {
                            c.A3 = ps.ReadU8(c.SP + 48u);
                            ps.WriteU8(c.S0 + 19u, (byte)c.A3);
                        }
                    }
                    c.S0 = ps.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // Restores the saved registers from the frame in the reverse of the prologue's layout
            // and releases the 96 bytes, so callers see their S, FP, RA and SP values unchanged.
            c.RA = ps.ReadU32(c.SP + 92u);
            c.FP = ps.ReadU32(c.SP + 88u);
            c.S7 = ps.ReadU32(c.SP + 84u);
            c.S6 = ps.ReadU32(c.SP + 80u);
            c.S5 = ps.ReadU32(c.SP + 76u);
            c.S4 = ps.ReadU32(c.SP + 72u);
            c.S3 = ps.ReadU32(c.SP + 68u);
            c.S2 = ps.ReadU32(c.SP + 64u);
            c.S1 = ps.ReadU32(c.SP + 60u);
            c.S0 = ps.ReadU32(c.SP + 56u);
            c.SP = c.SP + 96u;
        }
    }
}
