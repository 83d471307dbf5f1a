/*
 * Runs one pass of box overlap tests and hit handling over two tables of 188-byte slots reached
 * through raw memory addresses. A first loop walks 48 slots starting at 2147942400+13272. For each
 * slot it copies the +60 half-word into a flag-word array at 528482304 and, for slots that are
 * on-window and sized, writes a 16-byte box record (X, X extent, Y, Y extent) just after the 48
 * flag words. A second loop walks 128 slots starting at base+25304 and tests each box against
 * first-table slots 1..47 by flag mask, and against slot 0 on its own. On a hit it updates
 * countdown bytes, spawns helper slots, and applies damage or healing to a target; when the
 * target's +62 value is zero or drops to zero or below, it runs the removal and drop code. A last
 * pass animates a linked list of 52-byte nodes, and the stack bytes at SP+16, +24, +32, +40 and
 * +48 carry values between these phases.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dai
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_dai_Impl(CpuContext c, IMemory m)
    {
        // The cast gives access to the byte, half-word and word accessors used throughout; as a
        // plain C# cast it throws InvalidCastException if m is any other IMemory type.
        var pm = (PSMemory)m;
        // Opens a 96-byte frame: words at +56..+92 keep S0..S7, FP and RA for the caller, while
        // SP+16 (box Y half-word), SP+24 (scratch half-word), SP+32 (X extent minus one), SP+40
        // (current slot address) and SP+48 (hit code byte) serve as locals.
        c.SP = c.SP - 96u;
        // A2 walks the flag-word array, one 32-bit word per first-table slot, and S4 starts 192
        // bytes later, exactly where the 48 flag words end, so box record i always sits at flag
        // base + 192 + 16*i.
        c.A2 = 528482304u;
        pm.WriteU32(c.SP + 72u, c.S4);
        c.S4 = 528482304u;
        c.S4 = c.S4 | 192u;
        // A3 is the address of first-table slot 0; a copy is kept at SP+40 because the loop tail
        // reloads it from there before stepping.
        c.A3 = 2147942400u;
        c.A3 = c.A3 + 13272u;
        c.V0 = 1u;
        pm.WriteU32(c.SP + 92u, c.RA);
        pm.WriteU32(c.SP + 88u, c.FP);
        pm.WriteU32(c.SP + 84u, c.S7);
        pm.WriteU32(c.SP + 80u, c.S6);
        pm.WriteU32(c.SP + 76u, c.S5);
        pm.WriteU32(c.SP + 68u, c.S3);
        pm.WriteU32(c.SP + 64u, c.S2);
        pm.WriteU32(c.SP + 60u, c.S1);
        pm.WriteU32(c.SP + 56u, c.S0);
        if (c.V0 == 0u)
        {
            pm.WriteU32(c.SP + 40u, c.A3);
        }
        else
        {
            pm.WriteU32(c.SP + 40u, c.A3);
            // A1 points 71 bytes into the slot, so A1-11 is +60, A1-69 is +2, A1-65 is +6, A1-55
            // is +16, A1-53 is +18, A1-51 is +20, A1-1 is +70 and A1 itself is +71.
            c.A1 = c.A3 + 71u;
            while (true)
            {
                // Interrupts.Poll is called on each pass of every loop in this method, including
                // the short inner loops.
                Interrupts.Poll(c, m);
                // The +60 half-word is stored unchanged as this slot's flag word; a zero value
                // leaves the word at 0, so the second loop can never match this slot, and its box
                // record is left untouched.
                c.V0 = pm.ReadU16(c.A1 - 11u);
                if (c.V0 == 0u)
                {
                    pm.WriteU32(c.A2, c.V0);
                }
                else
                {
                    pm.WriteU32(c.A2, c.V0);
                    // With bit 128 set, the nonzero flag word stays in place but no box record is
                    // written; the attacker scan later treats such a slot as hitting any matching
                    // defender without an overlap test.
                    c.V0 = c.V0 & 128u;
                    if (c.V0 == 0u)
                    {
                        // Box X starts from the s16 at +2. The s16 at +16 is then subtracted when
                        // the half-word at +20 is nonzero and added when it is zero. Example: +2 =
                        // 100 and +16 = 6 give 94 or 106.
                        c.V1 = (uint)(short)pm.ReadU16(c.A1 - 69u);
                        pm.WriteU32(c.S4, c.V1);
                        c.V0 = pm.ReadU16(c.A1 - 51u);
                        if (c.V0 != 0u) { c.V0 = (uint)(short)pm.ReadU16(c.A1 - 55u); c.V0 = c.V1 - c.V0; }
                        else { c.V0 = (uint)(short)pm.ReadU16(c.A1 - 55u); c.V0 = c.V0 + c.V1; }
                        pm.WriteU32(c.S4, c.V0);
                        c.A0 = (uint)(short)pm.ReadU16(c.A1 - 65u);
                        c.V1 = (uint)(short)pm.ReadU16(c.A1 - 53u);
                        c.V0 = pm.ReadU32(c.S4);
                        // Unsigned window test: X+32 < 321 holds only for X from -32 to 288,
                        // because any X below -32 wraps to a value near 2^32. Example: X = -40
                        // gives 4294967288 and fails, while X = 288 gives 320 and passes.
                        c.V0 = c.V0 + 32u;
                        c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.S3 = c.A0 + c.V1;
                        }
                        else
                        {
                            c.S3 = c.A0 + c.V1;
                            // Y is the s16 at +6 plus the s16 at +18, and the same wrap trick
                            // applies: Y+32 < 289 accepts Y from -32 to 256.
                            c.V0 = c.S3 + 32u;
                            c.V0 = (uint)(c.V0 < 289u ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                // The bytes at +70 and +71 are the X and Y extents later used by
                                // the overlap test; a zero in either one drops the box.
                                c.V1 = pm.ReadU8(c.A1 - 1u);
                                if (c.V1 != 0u)
                                {
                                    c.V0 = pm.ReadU8(c.A1);
                                    if (c.V0 != 0u) goto l_storeHitbox;
                                }
                            }
                        }
                        // Off-window or zero-extent slots get their flag word cleared to 0 so the
                        // second loop ignores them. Their 16-byte record is skipped, not cleared.
                        pm.WriteU32(c.A2, 0u);
                        goto l_skipHitbox;
                        l_storeHitbox:;
                        // The record is filled as four 32-bit words: +0 X, +4 X extent, +8 Y and
                        // +12 Y extent. S4 ends 16 bytes on, ready for the next slot.
                        c.S4 = c.S4 + 4u;
                        pm.WriteU32(c.S4, c.V1);
                        c.S4 = c.S4 + 4u;
                        pm.WriteU32(c.S4, c.S3);
                        c.V0 = pm.ReadU8(c.A1);
                        c.S4 = c.S4 + 4u;
                        pm.WriteU32(c.S4, c.V0);
                        c.S4 = c.S4 + 4u;
                        goto l_nextHitbox;
                    }
                }
                l_skipHitbox:;
                // Skipping by 16 keeps S4 in step with A2, so record positions stay tied to slot
                // indices whether or not a box was written.
                c.S4 = c.S4 + 16u;
                l_nextHitbox:;
                c.A2 = c.A2 + 4u;
                // The +71 pointer and the slot address saved at SP+40 both move by the 188-byte
                // slot size.
                c.A1 = c.A1 + 188u;
                c.A3 = pm.ReadU32(c.SP + 40u);
                c.V0 = 2147942400u;
                // The end bound base+22296 is 9024 bytes past slot 0, which is 48 slots of 188
                // bytes.
                c.V0 = c.V0 + 22296u;
                c.A3 = c.A3 + 188u;
                c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                if (c.V0 == 0u) break;
                pm.WriteU32(c.SP + 40u, c.A3);
            }
            pm.WriteU32(c.SP + 40u, c.A3);
        }
        // The second table starts at base+25304. Its loop stops at 2148007936-16168, which is
        // base+49368, so it covers 24064/188 = 128 slots.
        c.A3 = 2147942400u;
        c.A3 = c.A3 + 25304u;
        c.V0 = 1u;
        if (c.V0 == 0u)
        {
            pm.WriteU32(c.SP + 40u, c.A3);
        }
        else
        {
            pm.WriteU32(c.SP + 40u, c.A3);
            // S7 is the slot address plus 62: S7-2 is +60, S7-10 the +52 flag word, S7-60 +2,
            // S7-56 +6, S7-46 +16, S7-44 +18, S7-42 +20, S7-26 +36, S7+2 +64, S7+4 +66, S7+6 +68,
            // S7+8/+9 the extents at +70/+71, S7+10 +72 and S7+30 +92.
            c.S7 = c.A3 + 62u;
            while (true)
            {
                Interrupts.Poll(c, m);
                // S5 holds the defender's +60 flags for the rest of the body. Bits 1..5 select
                // which attackers may hit it, bit 0 enables the slot-0 test, bit 3 chooses code 3
                // over 1 for the attacker's +72 byte, and bit 5 gates the kind-6 spark.
                c.S5 = pm.ReadU16(c.S7 - 2u);
                if (c.S5 != 0u)
                {
                    c.V0 = pm.ReadU8(c.S7 + 8u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = pm.ReadU8(c.S7 + 9u);
                        if (c.V0 != 0u)
                        {
                            // A slot whose +52 word has bit 256 set is skipped for this pass, and
                            // its countdown bytes are not decremented either.
                            c.V0 = pm.ReadU32(c.S7 - 10u);
                            c.V0 = c.V0 & 256u;
                            if (c.V0 != 0u)
                            {
                                c.S0 = 0u;
                            }
                            else
                            {
                                c.S0 = 0u;
                                // Eleven countdown bytes at +109..+119 (indices 0..10) are each
                                // decremented once per pass until they reach zero. An attacker
                                // whose +58 index points at a nonzero byte is ignored, so these
                                // bytes block repeat hits from sources using that index.
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    // A3 is reloaded from SP+40 on each pass, and only the low 16
                                    // bits of the counter form the byte offset.
                                    c.A3 = pm.ReadU32(c.SP + 40u);
                                    c.V0 = c.S0 & 65535u;
                                    c.V1 = c.A3 + c.V0;
                                    c.V0 = pm.ReadU8(c.V1 + 109u);
                                    if (c.V0 == 0u)
                                    {
                                        c.S0 = c.S0 + 1u;
                                    }
                                    else
                                    {
                                        c.S0 = c.S0 + 1u;
                                        c.V0 = pm.ReadU8(c.V1 + 109u);
                                        c.V0 = c.V0 - 1u;
                                        pm.WriteU8(c.V1 + 109u, (byte)c.V0);
                                    }
                                    c.V0 = c.S0 & 65535u;
                                    c.V0 = (uint)(c.V0 < 11u ? 1 : 0);
                                } while (c.V0 != 0u);
                                // X is rebuilt the same way as in the first loop, here in 16-bit
                                // form: +2 minus +16 when +20 is nonzero, +2 plus +16 when it is
                                // zero.
                                c.V0 = pm.ReadU16(c.S7 - 42u);
                                c.S6 = pm.ReadU16(c.S7 - 60u);
                                if (c.V0 == 0u) goto l_addOffset;
                                c.V0 = pm.ReadU16(c.S7 - 46u);
                                c.V0 = c.S6 - c.V0;
                                goto l_haveX;
                                // Entered from the attacker scan when the attacker's flag word has
                                // bit 128. The hit is taken without any box test: SP+48 gets the
                                // 255 left in A3, and defender +68 receives the attacker's +106
                                // half-word with bit 7 cleared.
                                l_hitFlagged:;
                                Interrupts.Poll(c, m);
                                c.V0 = pm.ReadU16(c.FP + 106u);
                                pm.WriteU8(c.SP + 48u, (byte)c.A3);
                                c.V0 = c.V0 & 127u;
                                pm.WriteU16(c.S7 + 6u, (ushort)c.V0);
                                goto l_afterAttackers;
                                l_addOffset:;
                                c.V0 = pm.ReadU16(c.S7 - 46u);
                                c.V0 = c.S6 + c.V0;
                                l_haveX:;
                                c.S6 = c.V0;
                                // (X+31)&0xFFFF < 319 accepts a 16-bit X from -31 to 287. X = -31
                                // gives 0 and X = 288 gives 319, which fails. An off-window slot
                                // goes straight to the next slot with no further checks.
                                c.V0 = c.S6 + 31u;
                                c.V0 = c.V0 & 65535u;
                                c.A0 = pm.ReadU16(c.S7 - 56u);
                                c.V1 = pm.ReadU16(c.S7 - 44u);
                                c.V0 = (uint)(c.V0 < 319u ? 1 : 0);
                                c.A0 = c.A0 + c.V1;
                                if (c.V0 == 0u)
                                {
                                    pm.WriteU16(c.SP + 16u, (ushort)c.A0);
                                    goto l_nextEntity;
                                }
                                // SP+16 keeps box Y as a half-word for the overlap and midpoint
                                // code. Y+31 < 287 accepts Y from -31 to 255.
                                pm.WriteU16(c.SP + 16u, (ushort)c.A0);
                                c.V0 = c.A0 + 31u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 287u ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    c.S2 = c.S5 & 62u;
                                    goto l_nextEntity;
                                }
                                // S5 & 62 keeps bits 1..5, the mask compared with each attacker's
                                // flag word; if it is zero, the attacker scan is skipped entirely.
                                c.S2 = c.S5 & 62u;
                                // SP+48 holds this slot's hit code. Zero means no hit yet; later
                                // paths store 255, 9 or a byte taken from a table.
                                pm.WriteU8(c.SP + 48u, (byte)0);
                                c.V0 = pm.ReadU8(c.S7 + 9u);
                                c.V1 = pm.ReadU8(c.S7 + 8u);
                                // The extents are reduced by one: the Y value goes into S3 and the
                                // X value into the word at SP+32. Combined with the attacker's
                                // full extent, this makes the overlap test accept offsets of at
                                // most extent + extent - 1.
                                c.S3 = c.V0 - 1u;
                                c.V1 = c.V1 - 1u;
                                if (c.S2 == 0u)
                                {
                                    pm.WriteU32(c.SP + 32u, c.V1);
                                }
                                else
                                {
                                    pm.WriteU32(c.SP + 32u, c.V1);
                                    // The attacker scan starts at first-table slot 1: A2 is flag
                                    // word 1, S4 is record 1 (flag base + 208), FP is slot 1 and
                                    // S1 = FP+72, so S1+34 is +106 and S1-20 is +52. Slot 0 is
                                    // tested separately after this loop.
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
                                        c.S1 = c.FP + 72u;
                                        while (true)
                                        {
                                            Interrupts.Poll(c, m);
                                            // Only attackers whose flag word shares a bit with S2
                                            // are examined. For any other attacker, A2 moves one
                                            // word and S4 one 16-byte record.
                                            c.V1 = pm.ReadU32(c.A2);
                                            c.V0 = c.S2 & 65535u;
                                            c.V0 = c.V0 & c.V1;
                                            if (c.V0 != 0u)
                                            {
                                                // S1-14 is the attacker's +58 half-word, used as an
                                                // index into the defender's countdown bytes at +109.
                                                // While that byte is nonzero, this attacker is
                                                // passed over.
                                                c.V0 = pm.ReadU16(c.S1 - 14u);
                                                c.A3 = pm.ReadU32(c.SP + 40u);
                                                c.V0 = c.A3 + c.V0;
                                                c.V0 = pm.ReadU8(c.V0 + 109u);
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = c.V1 & 128u;
                                                }
                                                else
                                                {
                                                    c.V0 = c.V1 & 128u;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.A3 = 255u;
                                                        goto l_hitFlagged;
                                                    }
                                                    c.A3 = 255u;
                                                    // X overlap test. Let d = attacker X - defender X
                                                    // and s = defender extent-1 + attacker extent.
                                                    // Truncated to 16 bits, d+s becomes huge when
                                                    // negative, so d+s <= 2s exactly when -s <= d <= s.
                                                    // Example: defender X 100 with extent 8, attacker X
                                                    // 110 with extent 4: s = 11 and d+s = 21 <= 22, a
                                                    // hit. At attacker X 112, 23 > 22 misses.
                                                    c.V0 = pm.ReadU16(c.S4);
                                                    c.S4 = c.S4 + 4u;
                                                    c.V1 = pm.ReadU32(c.S4);
                                                    c.A3 = pm.ReadU32(c.SP + 32u);
                                                    c.V1 = c.A3 + c.V1;
                                                    c.V0 = c.V0 - c.S6;
                                                    c.V0 = c.V0 + c.V1;
                                                    // The store and reload through SP+24 truncate the
                                                    // sum to 16 bits, which is what makes negative
                                                    // offsets fail the unsigned compare.
                                                    pm.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                    c.V0 = pm.ReadU16(c.SP + 24u);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                    if (c.V0 != 0u)
                                                    {
                                                        // On an X miss S4 sits at record+8. The +8 added at
                                                        // the tail then lands it on the next record.
                                                        c.S4 = c.S4 + 4u;
                                                    }
                                                    else
                                                    {
                                                        c.S4 = c.S4 + 4u;
                                                        // The Y overlap test has the same form, with S3 as
                                                        // the defender's Y extent-1 and the half-word at
                                                        // SP+16 as defender Y.
                                                        c.V0 = pm.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 4u;
                                                        c.V1 = pm.ReadU32(c.S4);
                                                        c.A3 = pm.ReadU16(c.SP + 16u);
                                                        c.V1 = c.S3 + c.V1;
                                                        c.V0 = c.V0 - c.A3;
                                                        c.V0 = c.V0 + c.V1;
                                                        pm.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                        c.V0 = pm.ReadU16(c.SP + 24u);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                        if (c.V0 != 0u)
                                                        {
                                                            c.S4 = c.S4 + 4u;
                                                        }
                                                        else
                                                        {
                                                            c.S4 = c.S4 + 4u;
                                                            // The attacker's +106 half-word with bit 7 cleared
                                                            // becomes the hit kind S0. When the attacker's +52
                                                            // word and the defender's +52 word both have
                                                            // 0x100000, the hit is recorded without changing the
                                                            // attacker.
                                                            c.A0 = pm.ReadU16(c.S1 + 34u);
                                                            c.V0 = pm.ReadU32(c.S1 - 20u);
                                                            c.V1 = pm.ReadU32(c.S7 - 10u);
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
                                                                // The defender's slot address goes into the
                                                                // attacker's +184 word (S1+112). The attacker's +72
                                                                // byte becomes 3 when S5 bit 3 is set, and 1
                                                                // otherwise.
                                                                c.A3 = pm.ReadU32(c.SP + 40u);
                                                                c.V0 = c.S5 & 8u;
                                                                if (c.V0 == 0u)
                                                                {
                                                                    pm.WriteU32(c.S1 + 112u, c.A3);
                                                                }
                                                                else
                                                                {
                                                                    pm.WriteU32(c.S1 + 112u, c.A3);
                                                                    c.A3 = 3u;
                                                                    pm.WriteU8(c.S1, (byte)c.A3);
                                                                    goto l_afterHitType;
                                                                }
                                                                c.V0 = 1u;
                                                                pm.WriteU8(c.S1, (byte)c.V0);
                                                                l_afterHitType:;
                                                                // Kind 3 with defender +52 bit 0x8000, or kind 4
                                                                // with bit 0x4000, calls the routine stored at
                                                                // 2147745792-14372 with A0 = 1553. Afterwards it
                                                                // overwrites the attacker's +72 byte with 2. Any
                                                                // other kind, or a clear bit, goes straight to the
                                                                // store.
                                                                c.V0 = c.S0 & 65535u;
                                                                c.A3 = 3u;
                                                                if (c.V0 != c.A3)
                                                                {
                                                                    c.V1 = c.S0 & 65535u;
                                                                }
                                                                else
                                                                {
                                                                    c.V1 = c.S0 & 65535u;
                                                                    c.V0 = pm.ReadU32(c.S7 - 10u);
                                                                    c.V0 = c.V0 & 32768u;
                                                                    if (c.V0 == 0u)
                                                                    {
                                                                        c.V0 = 4u;
                                                                        goto l_checkFour;
                                                                    }
                                                                    c.V0 = 4u;
                                                                    // V0 is first given 4 and then replaced by the
                                                                    // routine address read from the table word; V1 still
                                                                    // holds the kind for the kind-4 test that follows
                                                                    // the call.
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = pm.ReadU32(c.V0 - 14372u);
                                                                    c.A0 = 1553u;
                                                                    c.RA = 2149345144u;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2u;
                                                                    pm.WriteU8(c.S1, (byte)c.V0);
                                                                    c.V1 = c.S0 & 65535u;
                                                                }
                                                                c.V0 = 4u;
                                                                l_checkFour:;
                                                                if (c.V1 != c.V0)
                                                                {
                                                                    c.A3 = 255u;
                                                                    goto l_storeHitResult;
                                                                }
                                                                c.A3 = 255u;
                                                                c.V0 = pm.ReadU32(c.S7 - 10u);
                                                                c.V0 = c.V0 & 16384u;
                                                                if (c.V0 == 0u) goto l_storeHitResult;
                                                                c.V0 = 2147745792u;
                                                                c.V0 = pm.ReadU32(c.V0 - 14372u);
                                                                c.A0 = 1553u;
                                                                c.RA = 2149345208u;
                                                                Dispatcher.Call(c, m, c.V0);
                                                                c.V0 = 2u;
                                                                pm.WriteU8(c.S1, (byte)c.V0);
                                                            }
                                                            c.A3 = 255u;
                                                            l_storeHitResult:;
                                                            // The hit kind goes to defender +68 and SP+48 is
                                                            // marked 255, then the scan is left. Only the first
                                                            // matching attacker, in slot order, is recorded.
                                                            pm.WriteU16(c.S7 + 6u, (ushort)c.S0);
                                                            pm.WriteU8(c.SP + 48u, (byte)c.A3);
                                                            goto l_afterAttackers;
                                                        }
                                                        // On a Y miss S4 is already 16 bytes past the
                                                        // record, so only the flag pointer needs to move.
                                                        c.A2 = c.A2 + 4u;
                                                        goto l_nextAttacker;
                                                    }
                                                    // On an X miss S4 sits at record+8, so 8 more
                                                    // reaches the next record.
                                                    c.A2 = c.A2 + 4u;
                                                    c.S4 = c.S4 + 8u;
                                                    goto l_nextAttacker;
                                                }
                                            }
                                            // Reached when the attacker's mask does not match or
                                            // its countdown byte is still running: both the flag
                                            // word and the whole record are skipped.
                                            c.A2 = c.A2 + 4u;
                                            c.S4 = c.S4 + 16u;
                                            l_nextAttacker:;
                                            // FP and S1 move one slot. The scan ends once FP
                                            // reaches base+22296, the end of the 48-slot table.
                                            c.FP = c.FP + 188u;
                                            c.V0 = 2147942400u;
                                            c.V0 = c.V0 + 22296u;
                                            c.V0 = (uint)(c.FP < c.V0 ? 1 : 0);
                                            if (c.V0 == 0u) break;
                                            c.S1 = c.S1 + 188u;
                                        }
                                        c.S1 = c.S1 + 188u;
                                    }
                                }
                                l_afterAttackers:;
                                // Bit 0 of S5 enables the separate test against first-table slot
                                // 0. If an attacker has already hit (SP+48 nonzero), that test is
                                // skipped and control jumps to the hit code.
                                c.V0 = c.S5 & 1u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = pm.ReadU8(c.SP + 48u);
                                    if (c.V0 != 0u)
                                    {
                                        c.A2 = 528482304u;
                                        goto l_applyHit;
                                    }
                                    c.A2 = 528482304u;
                                    // FP now points at first-table slot 0. Its +58 half-word, read
                                    // through base+13330, indexes the defender's countdown bytes
                                    // just as an attacker's +58 did.
                                    c.FP = 2147942400u;
                                    c.FP = c.FP + 13272u;
                                    c.V0 = 2147942400u;
                                    c.V0 = pm.ReadU16(c.V0 + 13330u);
                                    c.A3 = pm.ReadU32(c.SP + 40u);
                                    c.S4 = 528482304u;
                                    c.V0 = c.A3 + c.V0;
                                    c.V0 = pm.ReadU8(c.V0 + 109u);
                                    if (c.V0 != 0u)
                                    {
                                        c.S4 = c.S4 | 192u;
                                    }
                                    else
                                    {
                                        c.S4 = c.S4 | 192u;
                                        // Slot 0 takes part only when bit 0 of its flag word is
                                        // set. Its box is the first record: X at flag base+192, X
                                        // extent at +196, Y at +200 and Y extent at +204, so the
                                        // overlap checks match those in the attacker scan.
                                        c.V0 = pm.ReadU32(c.A2);
                                        c.V0 = c.V0 & 1u;
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = pm.ReadU16(c.S4);
                                            c.S4 = 528482304u;
                                            c.V1 = 528482304u;
                                            c.V1 = pm.ReadU32(c.V1 + 196u);
                                            c.A3 = pm.ReadU32(c.SP + 32u);
                                            c.V1 = c.A3 + c.V1;
                                            c.V0 = c.V0 - c.S6;
                                            c.V0 = c.V0 + c.V1;
                                            pm.WriteU16(c.SP + 24u, (ushort)c.V0);
                                            c.V0 = pm.ReadU16(c.SP + 24u);
                                            c.V1 = c.V1 << 1;
                                            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                            if (c.V0 != 0u)
                                            {
                                                c.S4 = c.S4 | 200u;
                                            }
                                            else
                                            {
                                                c.S4 = c.S4 | 200u;
                                                c.V0 = pm.ReadU16(c.S4);
                                                c.S4 = 528482304u;
                                                c.V1 = 528482304u;
                                                c.V1 = pm.ReadU32(c.V1 + 204u);
                                                c.A3 = pm.ReadU16(c.SP + 16u);
                                                c.V1 = c.S3 + c.V1;
                                                c.V0 = c.V0 - c.A3;
                                                c.V0 = c.V0 + c.V1;
                                                pm.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                c.V0 = pm.ReadU16(c.SP + 24u);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                if (c.V0 != 0u)
                                                {
                                                    c.S4 = c.S4 | 208u;
                                                }
                                                else
                                                {
                                                    c.S4 = c.S4 | 208u;
                                                    // When the defender's s16 at +64 is nonzero and
                                                    // greater than slot 0's s16 at +62, slot 0 receives
                                                    // the defender address at +184, a +72 byte of 3 or 1
                                                    // chosen by S5 bit 3, +68 from defender +66 and +62
                                                    // from defender +64.
                                                    c.V1 = (uint)(short)pm.ReadU16(c.S7 + 2u);
                                                    if (c.V1 != 0u)
                                                    {
                                                        c.V0 = 2147942400u;
                                                        c.V0 = (uint)(short)pm.ReadU16(c.V0 + 13334u);
                                                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V0 = c.S5 & 8u;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = c.S5 & 8u;
                                                            c.A3 = pm.ReadU32(c.SP + 40u);
                                                            c.At = 2147942400u;
                                                            pm.WriteU32(c.At + 13456u, c.A3);
                                                            if (c.V0 == 0u)
                                                            {
                                                                c.A3 = 3u;
                                                            }
                                                            else
                                                            {
                                                                c.A3 = 3u;
                                                                c.At = 2147942400u;
                                                                pm.WriteU8(c.At + 13344u, (byte)c.A3);
                                                                goto l_afterHitKind;
                                                            }
                                                            c.V0 = 1u;
                                                            c.At = 2147942400u;
                                                            pm.WriteU8(c.At + 13344u, (byte)c.V0);
                                                            l_afterHitKind:;
                                                            c.V0 = pm.ReadU16(c.S7 + 4u);
                                                            pm.WriteU16(c.FP + 68u, (ushort)c.V0);
                                                            c.V0 = pm.ReadU16(c.S7 + 2u);
                                                            pm.WriteU16(c.FP + 62u, (ushort)c.V0);
                                                        }
                                                    }
                                                    // Any slot-0 overlap, whether or not that copy ran,
                                                    // sets SP+48 to 255, the defender's +72 byte to 128
                                                    // and defender +68 to slot 0's +106 with bit 7
                                                    // cleared.
                                                    c.A3 = 255u;
                                                    pm.WriteU8(c.SP + 48u, (byte)c.A3);
                                                    c.V1 = pm.ReadU16(c.FP + 106u);
                                                    c.V0 = 128u;
                                                    pm.WriteU8(c.S7 + 10u, (byte)c.V0);
                                                    c.V1 = c.V1 & 127u;
                                                    pm.WriteU16(c.S7 + 6u, (ushort)c.V1);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Without a recorded hit, nothing more happens for this slot.
                                c.V0 = pm.ReadU8(c.SP + 48u);
                                if (c.V0 == 0u) goto l_nextEntity;
                                l_applyHit:;
                                // A nonzero defender +92 word names the slot that takes the hit,
                                // and the hit kind at +68 and the +72 byte are copied to it.
                                // Otherwise the defender itself is the target. S3 holds the target
                                // from here on, while SP+40 still holds the defender.
                                c.A0 = pm.ReadU32(c.S7 + 30u);
                                if (c.A0 == 0u)
                                {
                                    c.S3 = c.A0;
                                }
                                else
                                {
                                    c.S3 = c.A0;
                                    c.V0 = pm.ReadU16(c.S7 + 6u);
                                    pm.WriteU16(c.S3 + 68u, (ushort)c.V0);
                                    c.V0 = pm.ReadU8(c.S7 + 10u);
                                    pm.WriteU8(c.S3 + 72u, (byte)c.V0);
                                    goto l_haveTarget;
                                }
                                c.S3 = pm.ReadU32(c.SP + 40u);
                                l_haveTarget:;
                                // A target whose +52 word has bit 256 ignores the hit completely.
                                c.V0 = pm.ReadU32(c.S3 + 52u);
                                c.V0 = c.V0 & 256u;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = pm.ReadU8(c.SP + 48u);
                                    if (c.V0 != 0u)
                                    {
                                        // The attacker's +106 kind with bit 7 cleared is stored at
                                        // SP+24, where the drop code near the end reads it again.
                                        // Kind 2 always spawns an effect slot; kind 6 does so only
                                        // when S5 bit 5 is set.
                                        c.V0 = pm.ReadU16(c.FP + 106u);
                                        c.V0 = c.V0 & 127u;
                                        pm.WriteU16(c.SP + 24u, (ushort)c.V0);
                                        c.V1 = pm.ReadU16(c.SP + 24u);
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
                                                goto l_afterSpark;
                                            }
                                            c.V0 = c.S5 & 32u;
                                            if (c.V0 == 0u) goto l_afterSpark;
                                        }
                                        // A0 and A1 bracket base+43352 to base+49368, the last 32
                                        // slots of the 128-slot table. If AllocEntity_dai returns
                                        // a nonzero slot, CreateEntityFromEntity_dai fills it
                                        // using A0 = 7, the defender as A1 and the new slot as A2.
                                        c.A0 = 2148007936u;
                                        c.A0 = c.A0 - 22184u;
                                        c.A1 = c.A0 + 6016u;
                                        c.RA = 2149345796u;
                                        AllocEntity_dai(c, m);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0u)
                                        {
                                            c.A0 = 7u;
                                        }
                                        else
                                        {
                                            c.A0 = 7u;
                                            c.A1 = pm.ReadU32(c.SP + 40u);
                                            c.A2 = c.S1;
                                            c.RA = 2149345820u;
                                            CreateEntityFromEntity_dai(c, m);
                                        }
                                        l_afterSpark:;
                                        // The target's +58 half-word indexes a u16 table at
                                        // 2149056512+4252. A nonzero entry n sets bit (n-1) of a
                                        // bit array at 2147745792-16516. Example: n = 10 gives bit
                                        // index 9, so byte 1 of the array gets bit 1 set.
                                        c.V0 = pm.ReadU16(c.S3 + 58u);
                                        c.V0 = c.V0 << 1;
                                        c.At = 2149056512u;
                                        c.At = c.At + c.V0;
                                        c.S5 = pm.ReadU16(c.At + 4252u);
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
                                            c.V1 = pm.ReadU8(c.At - 16516u);
                                            c.A0 = c.A0 << ((int)c.A1 & 31);
                                            c.V1 = c.V1 | c.A0;
                                            c.At = 2147745792u;
                                            c.At = c.At + c.V0;
                                            pm.WriteU8(c.At - 16516u, (byte)c.V1);
                                        }
                                        // This block runs when bit 1 of the byte at
                                        // 2148073472+31091 is set and the target's +52 lacks
                                        // 0x1000000. A nonzero word at 2148073472+29712 is first
                                        // passed to the routine at 2147745792-14412, with the word
                                        // at +29716 as A0, and then cleared. BottomCornerText_dai
                                        // then gets the first word of the target's 40-byte record.
                                        // Setting 0x1000000 afterwards stops this from repeating
                                        // for the same target.
                                        c.V0 = 2148073472u;
                                        c.V0 = pm.ReadU8(c.V0 + 31091u);
                                        c.V0 = c.V0 & 2u;
                                        if (c.V0 == 0u)
                                        {
                                            c.S1 = 16777216u;
                                        }
                                        else
                                        {
                                            c.S1 = 16777216u;
                                            c.V0 = pm.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & c.S1;
                                            if (c.V0 == 0u)
                                            {
                                                c.S0 = 2148073472u;
                                                c.S0 = c.S0 + 29712u;
                                                c.V0 = pm.ReadU32(c.S0);
                                                if (c.V0 != 0u)
                                                {
                                                    c.A0 = 2148073472u;
                                                    c.A0 = pm.ReadU32(c.A0 + 29716u);
                                                    c.V0 = 2147745792u;
                                                    c.V0 = pm.ReadU32(c.V0 - 14412u);
                                                    c.RA = 2149346004u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    pm.WriteU32(c.S0, 0u);
                                                }
                                                c.V1 = pm.ReadU16(c.S3 + 58u);
                                                // The record address is the pointer stored at
                                                // 2147745792-14328 plus index*40, built as
                                                // ((i<<2)+i)<<3. Example: index 3 gives 120.
                                                c.V0 = c.V1 << 2;
                                                c.V0 = c.V0 + c.V1;
                                                c.V1 = 2147745792u;
                                                c.V1 = pm.ReadU32(c.V1 - 14328u);
                                                c.V0 = c.V0 << 3;
                                                c.V0 = c.V0 + c.V1;
                                                c.A0 = pm.ReadU32(c.V0);
                                                c.A1 = 0u;
                                                c.RA = 2149346052u;
                                                BottomCornerText_dai(c, m);
                                                c.V0 = pm.ReadU32(c.S3 + 52u);
                                                c.V0 = c.V0 | c.S1;
                                                pm.WriteU32(c.S3 + 52u, c.V0);
                                            }
                                        }
                                        // SP+48 is cleared on both paths. A defender with +60 bit
                                        // 3, hit by an attacker whose +60 has bit 2, jumps
                                        // straight to removal and skips the damage code.
                                        c.V0 = pm.ReadU16(c.S7 - 2u);
                                        c.V0 = c.V0 & 8u;
                                        if (c.V0 == 0u)
                                        {
                                            pm.WriteU8(c.SP + 48u, (byte)0);
                                        }
                                        else
                                        {
                                            pm.WriteU8(c.SP + 48u, (byte)0);
                                            c.V0 = pm.ReadU16(c.FP + 60u);
                                            c.V0 = c.V0 & 4u;
                                            if (c.V0 != 0u) goto l_killEntity;
                                        }
                                        // Damage runs only while the target's s16 at +62 is
                                        // nonzero; a zero value drops through to removal. An
                                        // attacker with a zero s16 at +64 leaves S5 at 0, so
                                        // nothing is added or subtracted.
                                        c.V0 = (uint)(short)pm.ReadU16(c.S3 + 62u);
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = (uint)(short)pm.ReadU16(c.FP + 64u);
                                            if (c.V0 == 0u)
                                            {
                                                c.S5 = 0u;
                                            }
                                            else
                                            {
                                                c.S5 = 0u;
                                                c.V0 = pm.ReadU16(c.FP + 60u);
                                                c.V0 = c.V0 & 128u;
                                                // Unless attacker +60 has bit 7, the hit point moves
                                                // to the midpoint of the two boxes. On the overlap
                                                // paths S4 is 16 bytes past the attacker's record,
                                                // so S4-16 is its X and S4-8 its Y. Each sum is
                                                // sign-extended from 16 bits and its sign bit added
                                                // before the shift, so halving rounds toward zero:
                                                // 100+121 gives 110, and a sum of -5 gives -2.
                                                if (c.V0 == 0u)
                                                {
                                                    c.S4 = c.S4 - 16u;
                                                    c.V0 = pm.ReadU16(c.S4);
                                                    c.S4 = c.S4 + 8u;
                                                    c.A3 = pm.ReadU16(c.SP + 16u);
                                                    c.V0 = c.S6 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = pm.ReadU16(c.S4);
                                                    c.S6 = c.V1 >> 1;
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 >> 1;
                                                    pm.WriteU16(c.SP + 16u, (ushort)c.V1);
                                                }
                                                // Selects the head of a list of 52-byte nodes: the
                                                // index in the word at 2148073472+29688 is
                                                // multiplied by 52, built as ((i*3)*4+i)*4, and
                                                // added to 2148007936+28652. The walk follows each
                                                // node's first word and claims only the first node
                                                // whose +50 half-word equals 8.
                                                c.V0 = 2148073472u;
                                                c.V0 = pm.ReadU32(c.V0 + 29688u);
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
                                                        c.V1 = pm.ReadU16(c.S0 + 50u);
                                                        c.V0 = 8u;
                                                        if (c.V1 != c.V0)
                                                        {
                                                            c.V0 = 409u;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 409u;
                                                            // The claimed node gets +14 = 409 and frame byte +19
                                                            // = 0. Its X edges are written at +8/+32 and
                                                            // +20/+44, Y edges at +10/+22 and +34/+46, each far
                                                            // edge 32 past the near one, around the hit point
                                                            // jittered by Random_dai. Example: S6 = 110 and a
                                                            // random 5 give X 102, edges 99 and 131.
                                                            pm.WriteU16(c.S0 + 14u, (ushort)c.V0);
                                                            c.RA = 2149346308u;
                                                            Random_dai(c, m);
                                                            c.V0 = c.V0 & 7u;
                                                            c.V0 = c.V0 - 13u;
                                                            c.V0 = c.S6 + c.V0;
                                                            c.V1 = c.V0 - 3u;
                                                            c.V0 = c.V0 + 29u;
                                                            pm.WriteU16(c.S0 + 32u, (ushort)c.V1);
                                                            pm.WriteU16(c.S0 + 8u, (ushort)c.V1);
                                                            pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                                            pm.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                                            c.RA = 2149346348u;
                                                            Random_dai(c, m);
                                                            c.V0 = c.V0 & 7u;
                                                            c.A3 = pm.ReadU16(c.SP + 16u);
                                                            c.V0 = c.V0 - 10u;
                                                            pm.WriteU8(c.S0 + 19u, (byte)0);
                                                            c.V0 = c.A3 + c.V0;
                                                            c.V1 = c.V0 - 3u;
                                                            c.V0 = c.V0 + 29u;
                                                            pm.WriteU16(c.S0 + 22u, (ushort)c.V1);
                                                            pm.WriteU16(c.S0 + 10u, (ushort)c.V1);
                                                            pm.WriteU16(c.S0 + 46u, (ushort)c.V0);
                                                            pm.WriteU16(c.S0 + 34u, (ushort)c.V0);
                                                            // +38 becomes one more than the larger of the
                                                            // attacker's and the defender's +36 half-words, and
                                                            // +50 = 2 hands the node to the animation pass at
                                                            // the end.
                                                            c.V1 = pm.ReadU16(c.FP + 36u);
                                                            c.V0 = pm.ReadU16(c.S7 - 26u);
                                                            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                            if (c.V0 != 0u)
                                                            {
                                                                c.V0 = pm.ReadU16(c.FP + 36u);
                                                                c.V0 = c.V0 + 1u;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = pm.ReadU16(c.S7 - 26u);
                                                                c.V0 = c.V0 + 1u;
                                                            }
                                                            pm.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                                            c.V0 = 2u;
                                                            pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                                            break;
                                                        }
                                                        c.S0 = pm.ReadU32(c.S0);
                                                    } while (c.S0 != 0u);
                                                }
                                                // A zero attacker +64, or a target s16 +62 of
                                                // exactly 32767, leaves S5 at 0. Otherwise the
                                                // routine at 2147745792-14296 gets the defender in
                                                // A0 and the attacker in A1, and its V0 becomes S5.
                                                // An attacker +60 of exactly 4 forces S5 back to 0.
                                                c.V0 = (uint)(short)pm.ReadU16(c.FP + 64u);
                                                if (c.V0 == 0u)
                                                {
                                                    c.A3 = 32767u;
                                                }
                                                else
                                                {
                                                    c.A3 = 32767u;
                                                    c.V0 = (uint)(short)pm.ReadU16(c.S3 + 62u);
                                                    if (c.V0 == c.A3)
                                                    {
                                                        c.S5 = 0u;
                                                        goto l_checkDamage;
                                                    }
                                                    c.S5 = 0u;
                                                    c.A0 = pm.ReadU32(c.SP + 40u);
                                                    c.V0 = 2147745792u;
                                                    c.V0 = pm.ReadU32(c.V0 - 14296u);
                                                    c.A1 = c.FP;
                                                    c.RA = 2149346528u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    c.S5 = c.V0;
                                                    c.V1 = pm.ReadU16(c.FP + 60u);
                                                    c.V0 = 4u;
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S5 = 0u;
                                                    }
                                                    // A display slot is spawned when all of these hold:
                                                    // bit 1 of the byte at 2148073472+31087 is set, the
                                                    // target's +52 lacks 0x4000000, and S5 is nonzero.
                                                    // The slot comes from the 32 slots after the
                                                    // 128-slot table, base+55384 up to base+61400. It is
                                                    // passed to the routine at 2149356448 and then given
                                                    // +38 = 4, a pointer at +40, the hit point at +2/+6
                                                    // and S5 at +48.
                                                    c.V0 = 2148073472u;
                                                    c.V0 = pm.ReadU8(c.V0 + 31087u);
                                                    c.V0 = c.V0 & 2u;
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V1 = 67108864u;
                                                        goto l_checkDamage;
                                                    }
                                                    c.V1 = 67108864u;
                                                    c.V0 = pm.ReadU32(c.S3 + 52u);
                                                    c.V0 = c.V0 & c.V1;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = c.S5 & 65535u;
                                                        goto l_checkDamage;
                                                    }
                                                    c.V0 = c.S5 & 65535u;
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V1 = c.S5 & 65535u;
                                                        goto l_checkDamageMasked;
                                                    }
                                                    c.V1 = c.S5 & 65535u;
                                                    c.A0 = 2148007936u;
                                                    c.A0 = c.A0 - 10152u;
                                                    c.A1 = c.A0 + 6016u;
                                                    c.RA = 2149346620u;
                                                    AllocEntity_dai(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0u)
                                                    {
                                                        c.V1 = c.S5 & 65535u;
                                                        goto l_checkDamageMasked;
                                                    }
                                                    c.V1 = c.S5 & 65535u;
                                                    c.A0 = c.S1;
                                                    c.RA = 2149346640u;
                                                    Dispatcher.Call(c, m, 2149356448u);
                                                    c.V0 = 4u;
                                                    pm.WriteU16(c.S1 + 38u, (ushort)c.V0);
                                                    c.V0 = 2149318656u;
                                                    c.V0 = c.V0 + 29908u;
                                                    pm.WriteU32(c.S1 + 40u, c.V0);
                                                    pm.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                    c.A3 = pm.ReadU16(c.SP + 16u);
                                                    pm.WriteU16(c.S1 + 48u, (ushort)c.S5);
                                                    pm.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                    goto l_checkDamage;
                                                }
                                                c.S5 = 0u;
                                            }
                                            // S5 encodes the result of the hit, and the blocks
                                            // below read it as follows.
                                            l_checkDamage:;
                                            c.V1 = c.S5 & 65535u;
                                            l_checkDamageMasked:;
                                            // Exactly 0xC000 ORs 32 into the target's +72 byte,
                                            // clears S5 and leads into the no-damage path.
                                            c.V0 = 49152u;
                                            if (c.V1 == c.V0)
                                            {
                                                c.V0 = c.S5 & 32768u;
                                            }
                                            else
                                            {
                                                // With bit 15 set (other than 0xC000), SP+48 becomes
                                                // 9 and the amount step treats the low 14 bits as
                                                // healing.
                                                c.V0 = c.S5 & 32768u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.A3 = 9u;
                                                }
                                                else
                                                {
                                                    c.A3 = 9u;
                                                    pm.WriteU8(c.SP + 48u, (byte)c.A3);
                                                    goto l_afterElement;
                                                }
                                                // Otherwise, if the attacker's +66 half-word has any
                                                // bit in 0xFFC0, the first of ten u16 masks at
                                                // 2149056512+5072 that overlaps it picks a byte at
                                                // +5092 as the new SP+48 hit code. Example: a match
                                                // at mask 2 reads the byte at +5094. With no match,
                                                // SP+48 keeps its 0.
                                                c.S2 = pm.ReadU16(c.FP + 66u);
                                                c.V0 = c.S2 & 65472u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.S0 = 0u;
                                                    goto l_afterElement;
                                                }
                                                c.S0 = 0u;
                                                c.A0 = 2149056512u;
                                                c.A0 = c.A0 + 5072u;
                                                c.V1 = c.S0 & 65535u;
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.V0 = c.V1 << 1;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = pm.ReadU16(c.V0);
                                                    c.V0 = c.S2 & c.V0;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.S0 = c.S0 + 1u;
                                                        goto l_foundElement;
                                                    }
                                                    c.S0 = c.S0 + 1u;
                                                    c.V0 = c.S0 & 65535u;
                                                    c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                                                    if (c.V0 == 0u) break;
                                                    c.V1 = c.S0 & 65535u;
                                                }
                                                c.V1 = c.S0 & 65535u;
                                                c.V0 = c.S5 & 65535u;
                                                goto l_checkDamageAmount;
                                                l_foundElement:;
                                                // V1 still holds the index of the matching mask,
                                                // because it was set before S0 was incremented.
                                                c.At = 2149056512u;
                                                c.At = c.At + c.V1;
                                                c.V1 = pm.ReadU8(c.At + 5092u);
                                                pm.WriteU8(c.SP + 48u, (byte)c.V1);
                                                goto l_afterElement;
                                            }
                                            c.V0 = pm.ReadU8(c.S3 + 72u);
                                            c.S5 = 0u;
                                            c.V0 = c.V0 | 32u;
                                            pm.WriteU8(c.S3 + 72u, (byte)c.V0);
                                            l_afterElement:;
                                            c.V0 = c.S5 & 65535u;
                                            l_checkDamageAmount:;
                                            // S5 of zero, or a 0xC000 value cleared above, goes to
                                            // the no-damage path.
                                            if (c.V0 == 0u)
                                            {
                                                c.V0 = c.S5 & 32768u;
                                                goto l_noDamage;
                                            }
                                            c.V0 = c.S5 & 32768u;
                                            if (c.V0 == 0u)
                                            {
                                                c.V0 = c.S5 & 16383u;
                                            }
                                            else
                                            {
                                                c.V0 = c.S5 & 16383u;
                                                // Healing: target +62 is increased by S5 & 0x3FFF
                                                // and then capped at the half-word at +4 of the
                                                // target's 40-byte record when that cap is lower
                                                // (signed compare). Example: value 30, heal 50, cap
                                                // 64 gives 80, then 64. Healing skips the sound,
                                                // level and extra spawn steps and goes to the alive
                                                // check.
                                                c.V1 = pm.ReadU16(c.S3 + 62u);
                                                c.A0 = pm.ReadU16(c.S3 + 58u);
                                                c.V1 = c.V1 + c.V0;
                                                c.V0 = c.A0 << 2;
                                                c.V0 = c.V0 + c.A0;
                                                c.V0 = c.V0 << 3;
                                                pm.WriteU16(c.S3 + 62u, (ushort)c.V1);
                                                c.A0 = 2147745792u;
                                                c.A0 = pm.ReadU32(c.A0 - 14328u);
                                                c.V1 = c.V1 << 16;
                                                c.V0 = c.V0 + c.A0;
                                                c.S2 = pm.ReadU16(c.V0 + 4u);
                                                c.V1 = (uint)((int)c.V1 >> 16);
                                                c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                                                if (c.V1 == 0u) goto l_checkAlive;
                                                pm.WriteU16(c.S3 + 62u, (ushort)c.S2);
                                                goto l_checkAlive;
                                            }
                                            // Damage: S5 keeps its low 14 bits. When the target's
                                            // +52 has bit 4, the routine at 2147745792-14372 is
                                            // called with A0 = 1797 if the word at
                                            // 2147745792-13920 is nonzero, otherwise 1582 if
                                            // attacker +106 bit 7 is set, and 1656 if not.
                                            c.V0 = pm.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & 16u;
                                            if (c.V0 == 0u)
                                            {
                                                c.S5 = c.S5 & 16383u;
                                            }
                                            else
                                            {
                                                c.S5 = c.S5 & 16383u;
                                                c.V0 = 2147745792u;
                                                c.V0 = pm.ReadU32(c.V0 - 13920u);
                                                if (c.V0 == 0u)
                                                {
                                                    c.A0 = 1797u;
                                                }
                                                else
                                                {
                                                    c.A0 = 1797u;
                                                    c.V0 = 2147745792u;
                                                    c.V0 = pm.ReadU32(c.V0 - 14372u);
                                                    goto l_playSound;
                                                }
                                                c.V0 = pm.ReadU16(c.FP + 106u);
                                                c.V0 = c.V0 & 128u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.A0 = 1582u;
                                                }
                                                else
                                                {
                                                    c.A0 = 1582u;
                                                    c.V0 = 2147745792u;
                                                    c.V0 = pm.ReadU32(c.V0 - 14372u);
                                                    goto l_playSound;
                                                }
                                                c.V0 = 2147745792u;
                                                c.V0 = pm.ReadU32(c.V0 - 14372u);
                                                c.A0 = 1656u;
                                                l_playSound:;
                                                c.RA = 2149347040u;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                            // A target value of exactly 32766 takes no damage.
                                            // Otherwise the +72 byte gets 3 ORed in when value <
                                            // 2*damage, 2 when value < 4*damage and 1 otherwise,
                                            // and then the damage is subtracted. Example: value
                                            // 30, damage 10: 30 < 20 fails and 30 < 40 holds, so 2
                                            // is ORed in and the value becomes 20.
                                            c.V1 = (uint)(short)pm.ReadU16(c.S3 + 62u);
                                            c.V0 = 32766u;
                                            if (c.V1 == c.V0)
                                            {
                                                c.A0 = c.S5 & 65535u;
                                            }
                                            else
                                            {
                                                c.A0 = c.S5 & 65535u;
                                                c.V0 = c.A0 << 1;
                                                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = pm.ReadU8(c.S3 + 72u);
                                                    c.V0 = c.V0 | 3u;
                                                }
                                                else
                                                {
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = pm.ReadU8(c.S3 + 72u);
                                                        c.V0 = c.V0 | 2u;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = pm.ReadU8(c.S3 + 72u);
                                                        c.V0 = c.V0 | 1u;
                                                    }
                                                }
                                                pm.WriteU8(c.S3 + 72u, (byte)c.V0);
                                                c.V0 = pm.ReadU16(c.S3 + 62u);
                                                c.V0 = c.V0 - c.S5;
                                                pm.WriteU16(c.S3 + 62u, (ushort)c.V0);
                                            }
                                            // When attacker +66 has bit 6 and target +60 has bit
                                            // 4, one more slot is taken from the last 32 of the
                                            // 128-slot table. It is created with A0 = 13 from the
                                            // defender, placed at the hit point with +36 = 192,
                                            // and gets +48 = 1 when the defender's s16 at +2 is
                                            // less than the hit X.
                                            c.V0 = pm.ReadU16(c.FP + 66u);
                                            c.V0 = c.V0 & 64u;
                                            if (c.V0 != 0u)
                                            {
                                                c.V0 = pm.ReadU16(c.S3 + 60u);
                                                c.V0 = c.V0 & 16u;
                                                if (c.V0 != 0u)
                                                {
                                                    c.A0 = 2148007936u;
                                                    c.A0 = c.A0 - 22184u;
                                                    c.A1 = c.A0 + 6016u;
                                                    c.RA = 2149347200u;
                                                    AllocEntity_dai(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0u)
                                                    {
                                                        c.A0 = 13u;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 13u;
                                                        c.A1 = pm.ReadU32(c.SP + 40u);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149347224u;
                                                        CreateEntityFromEntity_dai(c, m);
                                                        c.V0 = c.S6 << 16;
                                                        c.V1 = (uint)(short)pm.ReadU16(c.S7 - 60u);
                                                        c.V0 = (uint)((int)c.V0 >> 16);
                                                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                        if (c.V1 == 0u)
                                                        {
                                                            c.V0 = 1u;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 1u;
                                                            pm.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                                        }
                                                        pm.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                        c.A3 = pm.ReadU16(c.SP + 16u);
                                                        c.V0 = 192u;
                                                        pm.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                        pm.WriteU16(c.S1 + 36u, (ushort)c.V0);
                                                    }
                                                }
                                            }
                                            l_checkAlive:;
                                            // A target whose s16 at +62 is still positive
                                            // survives, and each part of its ring, starting at the
                                            // target and following +96 links, is refreshed. A
                                            // value of zero or below falls through to removal.
                                            c.V0 = (uint)(short)pm.ReadU16(c.S3 + 62u);
                                            if ((int)c.V0 <= 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                // A1 is the attacker's +58 index. Each part's
                                                // countdown byte at +109+A1 gets the attacker's +73
                                                // byte, plus one for parts at higher addresses than
                                                // the target; those slots may still receive this
                                                // pass's decrement when the ascending walk reaches
                                                // them.
                                                c.A1 = pm.ReadU16(c.FP + 58u);
                                                c.A2 = 4194304u;
                                                c.V1 = c.S1 + c.A1;
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.A0 = pm.ReadU8(c.FP + 73u);
                                                    c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                    if (c.V0 == 0u)
                                                    {
                                                        pm.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                    }
                                                    else
                                                    {
                                                        pm.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                        c.V0 = c.A0 + 1u;
                                                        pm.WriteU8(c.V1 + 109u, (byte)c.V0);
                                                    }
                                                    // Unless the defender's +52 word has 0x400000, each
                                                    // part also copies the attacker's +88 half-word.
                                                    c.V0 = pm.ReadU32(c.S7 - 10u);
                                                    c.V0 = c.V0 & c.A2;
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V0 = pm.ReadU16(c.FP + 88u);
                                                        pm.WriteU16(c.S1 + 88u, (ushort)c.V0);
                                                    }
                                                    // A part whose +106 is zero and whose +52 low nibble
                                                    // is clear gets +106 from its +22. Then the +52 low
                                                    // nibble is set to 15 and the +73 byte takes the
                                                    // SP+48 hit code.
                                                    c.V0 = pm.ReadU16(c.S1 + 106u);
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V0 = pm.ReadU32(c.S1 + 52u);
                                                        c.V0 = c.V0 & 15u;
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V0 = pm.ReadU16(c.S1 + 22u);
                                                            pm.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                                        }
                                                    }
                                                    c.V0 = pm.ReadU32(c.S1 + 52u);
                                                    c.A3 = pm.ReadU8(c.SP + 48u);
                                                    c.V0 = c.V0 | 15u;
                                                    pm.WriteU8(c.S1 + 73u, (byte)c.A3);
                                                    pm.WriteU32(c.S1 + 52u, c.V0);
                                                    // A zero link ends the walk at the next slot. A link
                                                    // back to the target closes the ring; S7 then
                                                    // advances here and control jumps to l_advance,
                                                    // bypassing the second 188 added at l_nextEntity.
                                                    c.S1 = pm.ReadU32(c.S1 + 96u);
                                                    if (c.S1 == 0u) goto l_nextEntity;
                                                    if (c.S1 == c.S3) break;
                                                    c.V1 = c.S1 + c.A1;
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                c.S7 = c.S7 + 188u;
                                                goto l_advance;
                                            }
                                        }
                                        // Removal: PreventEntityFromRespawning_dai receives the
                                        // target, and S6 becomes the target's 40-byte record.
                                        l_killEntity:;
                                        c.A0 = c.S3;
                                        c.RA = 2149347464u;
                                        PreventEntityFromRespawning_dai(c, m);
                                        c.V0 = pm.ReadU16(c.S3 + 58u);
                                        c.A0 = 2147745792u;
                                        c.A0 = pm.ReadU32(c.A0 - 14328u);
                                        c.V1 = c.V0 << 2;
                                        c.V1 = c.V1 + c.V0;
                                        c.V1 = c.V1 << 3;
                                        c.V0 = pm.ReadU8(c.S3 + 72u);
                                        c.V0 = c.V0 & 128u;
                                        // Unless the target's +72 byte has bit 7, the routine at
                                        // 2147745792-14264 is called with the record's +24 and +22
                                        // half-words. A target with +52 bit 0x1000 then increments
                                        // the word at 2148073472+31732 while that word is at most
                                        // 999998 (0xF0000 | 0x423E), so the count stops at 999999.
                                        if (c.V0 != 0u)
                                        {
                                            c.S6 = c.V1 + c.A0;
                                        }
                                        else
                                        {
                                            c.S6 = c.V1 + c.A0;
                                            c.A0 = pm.ReadU16(c.S6 + 24u);
                                            c.A1 = pm.ReadU16(c.S6 + 22u);
                                            c.V0 = 2147745792u;
                                            c.V0 = pm.ReadU32(c.V0 - 14264u);
                                            c.RA = 2149347536u;
                                            Dispatcher.Call(c, m, c.V0);
                                            c.V0 = pm.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & 4096u;
                                            if (c.V0 == 0u)
                                            {
                                                c.V0 = 983040u;
                                            }
                                            else
                                            {
                                                c.V0 = 983040u;
                                                c.A0 = 2148073472u;
                                                c.A0 = c.A0 + 31732u;
                                                c.V1 = pm.ReadU32(c.A0);
                                                c.V0 = c.V0 | 16958u;
                                                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = c.V1 + 1u;
                                                }
                                                else
                                                {
                                                    c.V0 = c.V1 + 1u;
                                                    pm.WriteU32(c.A0, c.V0);
                                                }
                                            }
                                        }
                                        // Bits 10..11 of the target's +52 half-word (mask 3072)
                                        // pick a table byte at 2149056512+5052+(bits>>10) for the
                                        // routine at 2147745792-14216. A drop is spawned when the
                                        // random byte from rand is below that routine's return
                                        // value in a signed compare.
                                        c.V0 = pm.ReadU16(c.S3 + 52u);
                                        c.S0 = c.V0 & 3072u;
                                        if (c.S0 == 0u)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.RA = 2149347616u;
                                            SoTN_main.rand(c, m);
                                            c.V1 = c.S0 >> 10;
                                            c.At = 2149056512u;
                                            c.At = c.At + c.V1;
                                            c.A0 = pm.ReadU8(c.At + 5052u);
                                            c.V1 = 2147745792u;
                                            c.V1 = pm.ReadU32(c.V1 - 14216u);
                                            c.S0 = c.V0 & 255u;
                                            c.RA = 2149347652u;
                                            Dispatcher.Call(c, m, c.V1);
                                            c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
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
                                                c.RA = 2149347680u;
                                                AllocEntity_dai(c, m);
                                                c.S1 = c.V0;
                                                if (c.S1 == 0u)
                                                {
                                                    c.S5 = 0u;
                                                }
                                                else
                                                {
                                                    c.S5 = 0u;
                                                    // SP+24 still holds the attacker kind stored before
                                                    // the spark step. Kind 5 scans u16 pairs at
                                                    // 2149056512+5168 until the first value that is not
                                                    // below rand & 4095, then takes the half-word after
                                                    // it. Example: pairs (1000, a) and (3000, b) with r
                                                    // = 2500 skip the first pair and take b.
                                                    c.V1 = pm.ReadU16(c.SP + 24u);
                                                    c.V0 = 5u;
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S0 = 2149056512u;
                                                        c.S0 = c.S0 + 5168u;
                                                        c.RA = 2149347724u;
                                                        SoTN_main.rand(c, m);
                                                        c.V1 = c.V0 & 4095u;
                                                        while (true)
                                                        {
                                                            Interrupts.Poll(c, m);
                                                            c.V0 = pm.ReadU16(c.S0);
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
                                                        // Other kinds pass the record to the routine at
                                                        // 2147745792-14212. Bit 6 of its result takes the
                                                        // drop from record +26, turning 371 into 362 while
                                                        // the word at 2147745792-16928 is zero, and loads S5
                                                        // from the +4252 table. Bit 5 takes record +28.
                                                        // Otherwise the result indexes a u16 table at
                                                        // 2149056512+5104.
                                                        c.V0 = 2147745792u;
                                                        c.V0 = pm.ReadU32(c.V0 - 14212u);
                                                        c.A0 = c.S6;
                                                        c.RA = 2149347776u;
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
                                                            c.S2 = pm.ReadU16(c.S6 + 26u);
                                                            c.V0 = 371u;
                                                            c.V1 = c.S2 & 65535u;
                                                            if (c.V1 == c.V0)
                                                            {
                                                                c.V0 = 2147745792u;
                                                                c.V0 = pm.ReadU32(c.V0 - 16928u);
                                                                if (c.V0 == 0u)
                                                                {
                                                                    c.S2 = 362u;
                                                                    goto l_haveDrop;
                                                                }
                                                            }
                                                            c.V0 = pm.ReadU16(c.S3 + 58u);
                                                            c.V0 = c.V0 << 1;
                                                            c.At = 2149056512u;
                                                            c.At = c.At + c.V0;
                                                            c.S5 = pm.ReadU16(c.At + 4252u);
                                                            c.V0 = c.S2 & 65535u;
                                                            goto l_checkDropKind;
                                                        }
                                                        c.V0 = c.V1 & 32u;
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V0 = c.S2 & 65535u;
                                                            goto l_lookupDrop;
                                                        }
                                                        c.V0 = c.S2 & 65535u;
                                                        c.S2 = pm.ReadU16(c.S6 + 28u);
                                                        c.V0 = c.S2 & 65535u;
                                                        goto l_checkDropKind;
                                                    }
                                                    c.S2 = pm.ReadU16(c.S0);
                                                    c.V0 = c.S2 & 65535u;
                                                    goto l_checkDropKind;
                                                    l_lookupDrop:;
                                                    c.V0 = c.V0 << 1;
                                                    c.At = 2149056512u;
                                                    c.At = c.At + c.V0;
                                                    c.S2 = pm.ReadU16(c.At + 5104u);
                                                    l_haveDrop:;
                                                    c.V0 = c.S2 & 65535u;
                                                    l_checkDropKind:;
                                                    // Drop values below 128 are created with A0 = 3.
                                                    // Values of 128 or more have 128 removed and use A0
                                                    // = 10. Example: 130 becomes 2 with A0 = 10.
                                                    c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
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
                                                    c.A1 = pm.ReadU32(c.SP + 40u);
                                                    c.A2 = c.S1;
                                                    c.RA = 2149347964u;
                                                    CreateEntityFromEntity_dai(c, m);
                                                    // The new slot receives S5 at +148 (0 unless the
                                                    // bit-6 path loaded it), the drop value at +48 and
                                                    // the constant 0xFFFC8000 at +12.
                                                    c.V1 = 4294705152u;
                                                    c.V1 = c.V1 | 32768u;
                                                    c.V0 = c.S5 & 65535u;
                                                    pm.WriteU32(c.S1 + 148u, c.V0);
                                                    pm.WriteU16(c.S1 + 48u, (ushort)c.S2);
                                                    pm.WriteU32(c.S1 + 12u, c.V1);
                                                }
                                                c.S1 = c.S3;
                                            }
                                        }
                                        // Every part of the target's +96 ring, starting at the
                                        // target, has its +52 word ORed with A1 and ANDed with A0.
                                        // It gets +106 from +22 when +106 is zero, its +52 low
                                        // nibble set to 15 and its +73 byte from SP+48. The walk
                                        // stops on a zero link or on returning to the target.
                                        c.A1 = 1048576u;
                                        c.A1 = c.A1 | 49408u;
                                        c.A0 = 3758030848u;
                                        c.A0 = c.A0 | 65535u;
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V0 = pm.ReadU32(c.S1 + 52u);
                                            c.V1 = pm.ReadU16(c.S1 + 106u);
                                            c.V0 = c.V0 | c.A1;
                                            c.V0 = c.V0 & c.A0;
                                            if (c.V1 != 0u)
                                            {
                                                pm.WriteU32(c.S1 + 52u, c.V0);
                                            }
                                            else
                                            {
                                                pm.WriteU32(c.S1 + 52u, c.V0);
                                                c.V0 = pm.ReadU16(c.S1 + 22u);
                                                pm.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                            }
                                            c.V0 = pm.ReadU32(c.S1 + 52u);
                                            c.A3 = pm.ReadU8(c.SP + 48u);
                                            c.V0 = c.V0 | 15u;
                                            pm.WriteU8(c.S1 + 73u, (byte)c.A3);
                                            pm.WriteU32(c.S1 + 52u, c.V0);
                                            c.S1 = pm.ReadU32(c.S1 + 96u);
                                            if (c.S1 == 0u) goto l_nextEntity;
                                        } while (c.S1 != c.S3);
                                        // Same S7 advance and jump to l_advance as in the survival
                                        // walk.
                                        c.S7 = c.S7 + 188u;
                                        goto l_advance;
                                        // No damage: the target's +72 byte gets 16 ORed in only
                                        // when none of its low four bits are set.
                                        l_noDamage:;
                                        c.V1 = pm.ReadU8(c.S3 + 72u);
                                        c.V0 = c.V1 & 15u;
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = c.V1 | 16u;
                                        }
                                        else
                                        {
                                            c.V0 = c.V1 | 16u;
                                            pm.WriteU8(c.S3 + 72u, (byte)c.V0);
                                        }
                                        // A target with +52 bit 4, hit by an attacker whose s16 at
                                        // +64 is nonzero, calls the routine at 2147745792-14372
                                        // with A0 = 1553.
                                        c.V0 = pm.ReadU32(c.S3 + 52u);
                                        c.V0 = c.V0 & 16u;
                                        if (c.V0 == 0u)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.V0 = (uint)(short)pm.ReadU16(c.FP + 64u);
                                            if (c.V0 != 0u)
                                            {
                                                c.V0 = 2147745792u;
                                                c.V0 = pm.ReadU32(c.V0 - 14372u);
                                                c.A0 = 1553u;
                                                c.RA = 2149348176u;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                        }
                                        // Every ring part then gets the attacker's countdown
                                        // value, one higher above the target as in the survival
                                        // walk. The exception: when the defender's own s16 at +62
                                        // is 32767, only parts whose +62 is also 32767 are
                                        // updated.
                                        c.A1 = pm.ReadU16(c.FP + 58u);
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V1 = (uint)(short)pm.ReadU16(c.S7);
                                            c.A3 = 32767u;
                                            if (c.V1 == c.A3)
                                            {
                                                c.V0 = (uint)(short)pm.ReadU16(c.S1 + 62u);
                                                if (c.V0 != c.V1) goto l_nextPart;
                                            }
                                            c.V1 = c.S1 + c.A1;
                                            c.A0 = pm.ReadU8(c.FP + 73u);
                                            c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                            if (c.V0 == 0u)
                                            {
                                                pm.WriteU8(c.V1 + 109u, (byte)c.A0);
                                            }
                                            else
                                            {
                                                pm.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                c.V0 = c.A0 + 1u;
                                                pm.WriteU8(c.V1 + 109u, (byte)c.V0);
                                            }
                                            l_nextPart:;
                                            c.S1 = pm.ReadU32(c.S1 + 96u);
                                        } while (c.S1 != 0u && c.S1 != c.S3);
                                    }
                                }
                            }
                        }
                    }
                }
                l_nextEntity:;
                // Normal step to the next second-table slot: S7 and the address at SP+40 both move
                // by 188. The survival and removal paths advance S7 themselves and enter at
                // l_advance.
                c.S7 = c.S7 + 188u;
                l_advance:;
                c.A3 = pm.ReadU32(c.SP + 40u);
                c.V0 = 2148007936u;
                c.V0 = c.V0 - 16168u;
                c.A3 = c.A3 + 188u;
                c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                if (c.V0 == 0u) break;
                pm.WriteU32(c.SP + 40u, c.A3);
            }
            pm.WriteU32(c.SP + 40u, c.A3);
        }
        // The final pass walks the same list of 52-byte nodes chosen from the word at
        // 2148073472+29688. Each node whose +50 is not 8 is drawn from its frame byte +19: the
        // byte at 2149056512+5056+frame goes to +12/+36 and plus 32 to +24/+48, and the byte at
        // +5064+frame goes to +13/+25 and plus 32 to +37/+49.
        c.V0 = 2148073472u;
        c.V0 = pm.ReadU32(c.V0 + 29688u);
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
                Interrupts.Poll(c, m);
                c.V0 = pm.ReadU16(c.S0 + 50u);
                if (c.V0 != c.A1)
                {
                    c.A3 = pm.ReadU8(c.S0 + 19u);
                    pm.WriteU8(c.SP + 48u, (byte)c.A3);
                    c.A0 = pm.ReadU8(c.SP + 48u);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V0 = pm.ReadU8(c.At + 5056u);
                    c.V1 = c.V0 + 32u;
                    pm.WriteU8(c.S0 + 36u, (byte)c.V0);
                    pm.WriteU8(c.S0 + 12u, (byte)c.V0);
                    pm.WriteU8(c.S0 + 48u, (byte)c.V1);
                    pm.WriteU8(c.S0 + 24u, (byte)c.V1);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V0 = pm.ReadU8(c.At + 5064u);
                    c.A3 = c.A3 + 1u;
                    pm.WriteU8(c.SP + 48u, (byte)c.A3);
                    c.V1 = c.V0 + 32u;
                    pm.WriteU8(c.S0 + 25u, (byte)c.V0);
                    pm.WriteU8(c.S0 + 13u, (byte)c.V0);
                    pm.WriteU8(c.S0 + 49u, (byte)c.V1);
                    pm.WriteU8(c.S0 + 37u, (byte)c.V1);
                    c.V0 = pm.ReadU8(c.SP + 48u);
                    // When the incremented frame reaches 7, the node's +50 is set to 8, where the
                    // hit-point code can claim it again; below 7 the new frame is written back.
                    // Example: frame 6 draws entries 6, then ends the node.
                    c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        pm.WriteU16(c.S0 + 50u, (ushort)c.A1);
                    }
                    else
                    {
                        c.A3 = pm.ReadU8(c.SP + 48u);
                        pm.WriteU8(c.S0 + 19u, (byte)c.A3);
                    }
                }
                c.S0 = pm.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        // Restores the caller's RA, FP and S0..S7 from the frame and releases its 96 bytes.
        c.RA = pm.ReadU32(c.SP + 92u);
        c.FP = pm.ReadU32(c.SP + 88u);
        c.S7 = pm.ReadU32(c.SP + 84u);
        c.S6 = pm.ReadU32(c.SP + 80u);
        c.S5 = pm.ReadU32(c.SP + 76u);
        c.S4 = pm.ReadU32(c.SP + 72u);
        c.S3 = pm.ReadU32(c.SP + 68u);
        c.S2 = pm.ReadU32(c.SP + 64u);
        c.S1 = pm.ReadU32(c.SP + 60u);
        c.S0 = pm.ReadU32(c.SP + 56u);
        c.SP = c.SP + 96u;
    }
}
