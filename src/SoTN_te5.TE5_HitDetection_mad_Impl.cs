/*
 * Runs one hit-detection pass in three phases over fixed arrays of 188-byte entities. Phase one
 * walks 48 entries from 0x80072E88, the attackers after the NextAttacker label. It copies each
 * one's 16-bit flags into a word table at 0x1F800000 and, when the entry is on screen with nonzero
 * size bytes, writes a 16-byte box into a table at 0x1F8000C0. Phase two walks 128 entries from
 * 0x80075D88, the defenders, ages their counters and tests each on-screen one against those boxes.
 * A hit applies damage, spawns entities and marks the struck entity's +96 chain. Phase three steps
 * a linked list of nodes through a seven-step table.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te5
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE5_HitDetection_mad_Impl(CpuContext c, IMemory m)
    {
        // m must be a PSMemory; if it is not, this cast throws InvalidCastException before any
        // register or memory is touched.
        var ps = (PSMemory)m;
        // Reserves the 96-byte frame. The saves below put the callee registers at +56 through +92,
        // and the reads at the end restore them from the same slots before SP is given back.
        c.SP = c.SP - 96;
        // A2 walks the flag-word table at 0x1F800000, one 32-bit word per attacker. S6 walks the
        // box table, which starts 192 bytes later (48 words × 4) at 0x1F8000C0 and has 16 bytes
        // per attacker, so index i in both tables always refers to attacker i.
        c.A2 = 0x1F800000;
        ps.WriteU32(c.SP + 80, c.S6);
        c.S6 = 0x1F800000;
        c.S6 = c.S6 | 192;
        // A3 is the first attacker at 0x80072E88; successive attackers are 188 bytes apart.
        c.A3 = 0x80070000;
        c.A3 = c.A3 + 11912;
        c.V0 = 1;
        ps.WriteU32(c.SP + 92, c.RA);
        ps.WriteU32(c.SP + 88, c.FP);
        ps.WriteU32(c.SP + 84, c.S7);
        ps.WriteU32(c.SP + 76, c.S5);
        ps.WriteU32(c.SP + 72, c.S4);
        ps.WriteU32(c.SP + 68, c.S3);
        ps.WriteU32(c.SP + 64, c.S2);
        ps.WriteU32(c.SP + 60, c.S1);
        ps.WriteU32(c.SP + 56, c.S0);
        if (c.V0 == 0)
        {
            ps.WriteU32(c.SP + 40, c.A3);
        }
        else
        {
            // The current attacker pointer lives at SP+40 because A3 is reused. A1 sits 71 bytes
            // into the entry, so A1-11 is field +60, A1-69 is +2, A1-51 is +20, A1-55 is +16,
            // A1-65 is +6, A1-53 is +18, A1-1 is +70 and A1 itself is +71.
            ps.WriteU32(c.SP + 40, c.A3);
            c.A1 = c.A3 + 71;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Field +60 is the attacker's flag half-word. It is stored into the flag table
                // before any test, so a zero flag leaves a zero word there and phase two never
                // pairs anything with that attacker.
                c.V0 = ps.ReadU16(c.A1 - 11);
                if (c.V0 == 0)
                {
                    ps.WriteU32(c.A2, c.V0);
                }
                else
                {
                    ps.WriteU32(c.A2, c.V0);
                    // An attacker with flag bit 128 keeps its nonzero flag word but gets no box.
                    // Phase two counts such an attacker as a hit without any overlap test.
                    c.V0 = c.V0 & 128;
                    if (c.V0 == 0)
                    {
                        // X comes from the signed half-word at +2. It is written to the box once
                        // here and overwritten at the next store with the offset applied.
                        c.V1 = (uint)(short)ps.ReadU16(c.A1 - 69);
                        ps.WriteU32(c.S6, c.V1);
                        // Field +20 chooses the direction of the signed offset at +16: nonzero
                        // subtracts it, zero adds it. With X = 100 and offset 12, the box X is 88
                        // or 112.
                        c.V0 = ps.ReadU16(c.A1 - 51);
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint)(short)ps.ReadU16(c.A1 - 55);
                            c.V0 = c.V1 - c.V0;
                        }
                        else
                        {
                            c.V0 = (uint)(short)ps.ReadU16(c.A1 - 55);
                            c.V0 = c.V0 + c.V1;
                        }
                        ps.WriteU32(c.S6, c.V0);
                        // Y is the sum of the signed fields +6 and +18. It is loaded now but only
                        // tested once the X range check passes.
                        c.A0 = (uint)(short)ps.ReadU16(c.A1 - 65);
                        c.V1 = (uint)(short)ps.ReadU16(c.A1 - 53);
                        c.V0 = ps.ReadU32(c.S6);
                        c.V0 = c.V0 + 32;
                        // Unsigned range check. X is sign-extended, so X + 32 < 321 accepts X from
                        // -32 to 288. For X = -40 the sum wraps to about 4.29 billion and fails;
                        // for X = 288 it is 320 and passes; for 289 it is 321 and fails.
                        c.V0 = c.V0 < 321 ? 1u : 0;
                        if (c.V0 == 0)
                        {
                            c.S3 = c.A0 + c.V1;
                        }
                        else
                        {
                            c.S3 = c.A0 + c.V1;
                            // The same wrap trick for Y: S3 + 32 < 289 accepts -32 through 256.
                            c.V0 = c.S3 + 32;
                            c.V0 = c.V0 < 289 ? 1u : 0;
                            if (c.V0 != 0)
                            {
                                // Both size bytes, +70 and +71, must be nonzero for a box to be
                                // written. V1 keeps the +70 byte for the box store.
                                c.V1 = ps.ReadU8(c.A1 - 1);
                                if (c.V1 != 0)
                                {
                                    c.V0 = ps.ReadU8(c.A1 + 0);
                                    if (c.V0 != 0)
                                    {
                                        goto StoreBox;
                                    }
                                }
                            }
                        }
                        // Any failed check clears this attacker's flag word, so phase two ignores
                        // it. The box record is not written.
                        ps.WriteU32(c.A2, 0);
                        goto SkipBox;
                    // Box record layout in 32-bit words: +0 X, +4 the size byte from +70, +8 Y,
                    // +12 the size byte from +71. S6 is bumped by 4 around each store and ends 16
                    // bytes on, at the next attacker's record.
                    StoreBox:
                        c.S6 = c.S6 + 4;
                        ps.WriteU32(c.S6, c.V1);
                        c.S6 = c.S6 + 4;
                        ps.WriteU32(c.S6, c.S3);
                        c.V0 = ps.ReadU8(c.A1 + 0);
                        c.S6 = c.S6 + 4;
                        ps.WriteU32(c.S6, c.V0);
                        c.S6 = c.S6 + 4;
                        goto NextAttacker;
                    }
                }
            // Paths that write no box still step S6 by 16. This keeps the box table, the flag
            // table and the attacker index in step.
            SkipBox:
                c.S6 = c.S6 + 16;
            NextAttacker:
                c.A2 = c.A2 + 4;
                c.A1 = c.A1 + 188;
                // Reloads the attacker pointer from SP+40 and stops once the next one would reach
                // 0x800751C8. (0x800751C8 − 0x80072E88) / 188 = 9024 / 188 = 48 attackers, which
                // matches the 192-byte flag table.
                c.A3 = ps.ReadU32(c.SP + 40);
                c.V0 = 0x80070000;
                c.V0 = c.V0 + 20936;
                c.A3 = c.A3 + 188;
                c.V0 = c.A3 < c.V0 ? 1u : 0;
                if (c.V0 == 0)
                {
                    break;
                }
                ps.WriteU32(c.SP + 40, c.A3);
            }
            // SP+40 ends holding the bound value. It is replaced next by the first defender.
            ps.WriteU32(c.SP + 40, c.A3);
        }
        // Phase two. Defenders start at 0x80075D88, and the loop test at AdvanceDefender stops at
        // 0x8007BB88, giving 24064 / 188 = 128 entries.
        c.A3 = 0x80070000;
        c.A3 = c.A3 + 23944;
        c.V0 = 1;
        if (c.V0 == 0)
        {
            ps.WriteU32(c.SP + 40, c.A3);
        }
        else
        {
            ps.WriteU32(c.SP + 40, c.A3);
            // S7 points 62 bytes into the defender and advances by 188 alongside SP+40. So S7-2 is
            // field +60, S7-10 is +52, S7+8 and S7+9 are the size bytes +70 and +71, S7+6 is +68
            // and S7+10 is +72.
            c.S7 = c.A3 + 62;
            while (true)
            {
                Interrupts.Poll(c, m);
                // A defender is processed only when its flag half-word +60 is nonzero, both size
                // bytes are nonzero and bit 256 of word +52 is clear. Otherwise control falls
                // through to NextDefender.
                c.S5 = ps.ReadU16(c.S7 - 2);
                if (c.S5 != 0)
                {
                    c.V0 = ps.ReadU8(c.S7 + 8);
                    if (c.V0 != 0)
                    {
                        c.V0 = ps.ReadU8(c.S7 + 9);
                        if (c.V0 != 0)
                        {
                            c.V0 = ps.ReadU32(c.S7 - 10);
                            c.V0 = c.V0 & 256;
                            if (c.V0 != 0)
                            {
                                c.S0 = 0;
                            }
                            else
                            {
                                // Counts down the eleven counter bytes at +109 to +119 of the
                                // defender, each stopping at zero; a byte holding 3 reaches zero
                                // after three passes. The pair tests below read the byte picked by
                                // the attacker's field +58, and a nonzero byte skips that
                                // attacker. Only slots 0 to 10 are counted down here.
                                c.S0 = 0;
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    c.A3 = ps.ReadU32(c.SP + 40);
                                    c.V0 = c.S0 & 65535;
                                    c.V1 = c.A3 + c.V0;
                                    c.V0 = ps.ReadU8(c.V1 + 109);
                                    if (c.V0 == 0)
                                    {
                                        c.S0 = c.S0 + 1;
                                    }
                                    else
                                    {
                                        c.S0 = c.S0 + 1;
                                        c.V0 = ps.ReadU8(c.V1 + 109);
                                        c.V0 = c.V0 - 1;
                                        ps.WriteU8(c.V1 + 109, (byte)c.V0);
                                    }
                                    c.V0 = c.S0 & 65535;
                                    c.V0 = c.V0 < 11 ? 1u : 0;
                                } while (c.V0 != 0);
                                // Defender X follows the same +2/+16/+20 rule as phase one, but in
                                // unsigned arithmetic whose low 16 bits are what the later tests
                                // use.
                                c.V0 = ps.ReadU16(c.S7 - 42);
                                c.S4 = ps.ReadU16(c.S7 - 60);
                                if (c.V0 == 0)
                                {
                                    goto AddOffsetX;
                                }
                                // Field +20 nonzero: X = +2 minus +16, for example 100 − 12 = 88.
                                c.V0 = ps.ReadU16(c.S7 - 46);
                                c.V0 = c.S4 - c.V0;
                                goto CheckOnScreen;
                            // Reached from the attacker loop when a qualifying attacker has flag
                            // bit 128, with A3 = 255 and FP at that attacker. It stores 255 as the
                            // hit result and copies the attacker's +106, masked to 7 bits, into
                            // the defender's +68 as the hit kind. No box test is done.
                            BlockedHit:
                                Interrupts.Poll(c, m);
                                c.V0 = ps.ReadU16(c.FP + 106);
                                ps.WriteU8(c.SP + 48, (byte)c.A3);
                                c.V0 = c.V0 & 127;
                                ps.WriteU16(c.S7 + 6, (ushort)c.V0);
                                goto CheckPlayerHit;
                            // Field +20 zero: X = +2 plus +16. The subtracting case jumps straight
                            // to CheckOnScreen.
                            AddOffsetX:
                                c.V0 = ps.ReadU16(c.S7 - 46);
                                c.V0 = c.S4 + c.V0;
                            CheckOnScreen:
                                c.S4 = c.V0;
                                // Masked 16-bit range check: (X + 31) & 0xFFFF < 319 accepts X
                                // from -31 to 287, one narrower at each end than phase one. X =
                                // -31 gives 0 and passes; X = 288 gives 319 and fails.
                                c.V0 = c.S4 + 31;
                                c.V0 = c.V0 & 65535;
                                c.A0 = ps.ReadU16(c.S7 - 56);
                                c.V1 = ps.ReadU16(c.S7 - 44);
                                c.V0 = c.V0 < 319 ? 1u : 0;
                                // A0 is defender Y, field +6 plus +18. It is saved to SP+16 on
                                // both branches because later code reads Y only from that slot.
                                c.A0 = c.A0 + c.V1;
                                if (c.V0 == 0)
                                {
                                    ps.WriteU16(c.SP + 16, (ushort)c.A0);
                                    goto NextDefender;
                                }
                                ps.WriteU16(c.SP + 16, (ushort)c.A0);
                                c.V0 = c.A0 + 31;
                                c.V0 = c.V0 & 65535;
                                // Y range -31 through 255, using the same 16-bit wrap.
                                c.V0 = c.V0 < 287 ? 1u : 0;
                                if (c.V0 == 0)
                                {
                                    // S2 keeps the defender's flag bits 1 to 5. An attacker takes
                                    // part only if its flag word shares one of these bits. If S2
                                    // is zero, the attacker loop is skipped and control reaches
                                    // the attacker-0 test directly.
                                    c.S2 = c.S5 & 62;
                                    goto NextDefender;
                                }
                                c.S2 = c.S5 & 62;
                                // The result slot is cleared, so a nonzero value later means that
                                // some attacker registered a hit on this defender.
                                ps.WriteU8(c.SP + 48, 0);
                                c.V0 = ps.ReadU8(c.S7 + 9);
                                c.V1 = ps.ReadU8(c.S7 + 8);
                                // Size bytes minus one. S3, from +71, pairs with the box's +12
                                // size in the Y test; SP+32, from +70, pairs with the box's +4
                                // size in the X test. A size of 1 contributes 0.
                                c.S3 = c.V0 - 1;
                                c.V1 = c.V1 - 1;
                                if (c.S2 == 0)
                                {
                                    ps.WriteU32(c.SP + 32, c.V1);
                                }
                                else
                                {
                                    ps.WriteU32(c.SP + 32, c.V1);
                                    // The loop starts at attacker index 1, not 0. A2 = 0x1F800004,
                                    // S6 = 0x1F8000D0 and FP = 0x80072F44 are each one step past
                                    // the start of their table. Attacker 0 is tested separately
                                    // under CheckPlayerHit. S1 = FP + 72, so S1 offsets are
                                    // attacker field offsets minus 72.
                                    c.A2 = 0x1F800000;
                                    c.A2 = c.A2 | 4;
                                    c.S6 = 0x1F800000;
                                    c.FP = 0x80070000;
                                    c.FP = c.FP + 12100;
                                    c.V0 = 1;
                                    if (c.V0 == 0)
                                    {
                                        c.S6 = c.S6 | 208;
                                    }
                                    else
                                    {
                                        c.S6 = c.S6 | 208;
                                        c.S1 = c.FP + 72;
                                        while (true)
                                        {
                                            Interrupts.Poll(c, m);
                                            // An attacker counts only if its flag word shares a
                                            // bit with S2. A zero flag word, left by phase one for
                                            // an attacker that failed its checks, never qualifies.
                                            c.V1 = ps.ReadU32(c.A2);
                                            c.V0 = c.S2 & 65535;
                                            c.V0 = c.V0 & c.V1;
                                            if (c.V0 != 0)
                                            {
                                                // The attacker's field +58 selects which of the
                                                // defender's counter bytes at +109 applies. A3 is
                                                // refetched from the frame because it doubles as a
                                                // temporary in this loop. A nonzero counter skips
                                                // this attacker.
                                                c.V0 = ps.ReadU16(c.S1 - 14);
                                                c.A3 = ps.ReadU32(c.SP + 40);
                                                c.V0 = c.A3 + c.V0;
                                                c.V0 = ps.ReadU8(c.V0 + 109);
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = c.V1 & 128;
                                                }
                                                else
                                                {
                                                    c.V0 = c.V1 & 128;
                                                    // Attackers with flag bit 128 have no box, so they
                                                    // register at once through BlockedHit.
                                                    if (c.V0 != 0)
                                                    {
                                                        c.A3 = 255;
                                                        goto BlockedHit;
                                                    }
                                                    c.A3 = 255;
                                                    // X overlap test. V1 = attacker size + defender size
                                                    // − 1, and V0 = attackerX − defenderX + V1, cut to
                                                    // 16 bits through SP+24. The pair overlaps when V0 ≤
                                                    // 2·V1, that is |dx| ≤ V1. With sizes 8 and 10, V1 =
                                                    // 17: dx = 5 gives 22 ≤ 34, a hit; dx = 18 gives 35,
                                                    // a miss; dx = −20 gives 0xFFFD, a miss.
                                                    c.V0 = ps.ReadU16(c.S6);
                                                    c.S6 = c.S6 + 4;
                                                    c.V1 = ps.ReadU32(c.S6);
                                                    c.A3 = ps.ReadU32(c.SP + 32);
                                                    c.V1 = c.A3 + c.V1;
                                                    c.V0 = c.V0 - c.S4;
                                                    c.V0 = c.V0 + c.V1;
                                                    ps.WriteU16(c.SP + 24, (ushort)c.V0);
                                                    c.V0 = ps.ReadU16(c.SP + 24);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = c.V1 < c.V0 ? 1u : 0;
                                                    if (c.V0 != 0)
                                                    {
                                                        // S6 bookkeeping: every exit from this pair lands
                                                        // exactly 16 bytes on, at the next attacker's box.
                                                        // An X miss moves 4 here and 8 at the skip below. A
                                                        // Y miss and a hit both step through the Y words 4
                                                        // bytes at a time.
                                                        c.S6 = c.S6 + 4;
                                                    }
                                                    else
                                                    {
                                                        c.S6 = c.S6 + 4;
                                                        // Y overlap, using the same rule with the box's Y
                                                        // and +12 size against the defender's Y at SP+16 and
                                                        // S3.
                                                        c.V0 = ps.ReadU16(c.S6);
                                                        c.S6 = c.S6 + 4;
                                                        c.V1 = ps.ReadU32(c.S6);
                                                        c.A3 = ps.ReadU16(c.SP + 16);
                                                        c.V1 = c.S3 + c.V1;
                                                        c.V0 = c.V0 - c.A3;
                                                        c.V0 = c.V0 + c.V1;
                                                        ps.WriteU16(c.SP + 24, (ushort)c.V0);
                                                        c.V0 = ps.ReadU16(c.SP + 24);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = c.V1 < c.V0 ? 1u : 0;
                                                        if (c.V0 != 0)
                                                        {
                                                            c.S6 = c.S6 + 4;
                                                        }
                                                        else
                                                        {
                                                            c.S6 = c.S6 + 4;
                                                            // A0 is the attacker's +106, and its low 7 bits
                                                            // become the hit kind S0. When the attacker's word
                                                            // +52 and the defender's word +52 both have bit
                                                            // 0x100000, only the kind is recorded and the rest
                                                            // of this block is skipped.
                                                            c.A0 = ps.ReadU16(c.S1 + 34);
                                                            c.V0 = ps.ReadU32(c.S1 - 20);
                                                            c.V1 = ps.ReadU32(c.S7 - 10);
                                                            c.V0 = c.V0 & c.V1;
                                                            c.V1 = 1048576;
                                                            c.V0 = c.V0 & c.V1;
                                                            if (c.V0 != 0)
                                                            {
                                                                c.S0 = c.A0 & 127;
                                                            }
                                                            else
                                                            {
                                                                c.S0 = c.A0 & 127;
                                                                c.A3 = ps.ReadU32(c.SP + 40);
                                                                c.V0 = c.S5 & 8;
                                                                if (c.V0 == 0)
                                                                {
                                                                    // Stores the defender pointer in the attacker's
                                                                    // field +184 (S1 + 112).
                                                                    ps.WriteU32(c.S1 + 112, c.A3);
                                                                }
                                                                else
                                                                {
                                                                    // The attacker's byte +72 becomes 3 when the
                                                                    // defender's flag has bit 8, and 1 otherwise. Kinds
                                                                    // 3 and 4 below may replace it with 2.
                                                                    ps.WriteU32(c.S1 + 112, c.A3);
                                                                    c.A3 = 3;
                                                                    ps.WriteU8(c.S1 + 0, (byte)c.A3);
                                                                    goto HitFlagSet;
                                                                }
                                                                c.V0 = 1;
                                                                ps.WriteU8(c.S1 + 0, (byte)c.V0);
                                                            HitFlagSet:
                                                                c.V0 = c.S0 & 65535;
                                                                c.A3 = 3;
                                                                // Kind 3 against a defender whose +52 has bit
                                                                // 0x8000, or kind 4 against bit 0x4000 at
                                                                // CheckElement4, calls the routine whose address is
                                                                // stored at 0x8003C6D8 with A0 = 1553, then sets the
                                                                // attacker's byte +72 to 2. Any other kind goes
                                                                // straight to StoreHitParams with A3 = 255.
                                                                if (c.V0 != c.A3)
                                                                {
                                                                    c.V1 = c.S0 & 65535;
                                                                }
                                                                else
                                                                {
                                                                    c.V1 = c.S0 & 65535;
                                                                    c.V0 = ps.ReadU32(c.S7 - 10);
                                                                    c.V0 = c.V0 & 32768;
                                                                    if (c.V0 == 0)
                                                                    {
                                                                        c.V0 = 4;
                                                                        goto CheckElement4;
                                                                    }
                                                                    c.V0 = 4;
                                                                    c.V0 = 2147745792;
                                                                    c.V0 = ps.ReadU32(c.V0 - 14632);
                                                                    c.A0 = 1553;
                                                                    // The call target is read from memory at each call.
                                                                    // RA is loaded with a return address, as a
                                                                    // jump-and-link would, before Dispatcher.Call runs
                                                                    // the target.
                                                                    c.RA = 2149310020;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2;
                                                                    ps.WriteU8(c.S1 + 0, (byte)c.V0);
                                                                    c.V1 = c.S0 & 65535;
                                                                }
                                                                c.V0 = 4;
                                                            CheckElement4:
                                                                if (c.V1 != c.V0)
                                                                {
                                                                    c.A3 = 255;
                                                                    goto StoreHitParams;
                                                                }
                                                                c.A3 = 255;
                                                                c.V0 = ps.ReadU32(c.S7 - 10);
                                                                c.V0 = c.V0 & 16384;
                                                                if (c.V0 == 0)
                                                                {
                                                                    goto StoreHitParams;
                                                                }
                                                                c.V0 = 2147745792;
                                                                c.V0 = ps.ReadU32(c.V0 - 14632);
                                                                c.A0 = 1553;
                                                                c.RA = 2149310084;
                                                                Dispatcher.Call(c, m, c.V0);
                                                                c.V0 = 2;
                                                                ps.WriteU8(c.S1 + 0, (byte)c.V0);
                                                            }
                                                            c.A3 = 255;
                                                        // The kind goes into the defender's +68 and 255 into
                                                        // the result slot. Jumping out here ends the
                                                        // attacker loop, so the first overlapping attacker
                                                        // in index order is the one that counts.
                                                        StoreHitParams:
                                                            ps.WriteU16(c.S7 + 6, (ushort)c.S0);
                                                            ps.WriteU8(c.SP + 48, (byte)c.A3);
                                                            goto CheckPlayerHit;
                                                        }
                                                        c.A2 = c.A2 + 4;
                                                        goto NextTarget;
                                                    }
                                                    c.A2 = c.A2 + 4;
                                                    c.S6 = c.S6 + 8;
                                                    goto NextTarget;
                                                }
                                            }
                                            // A skipped attacker, one with no shared flag bit or a
                                            // running counter, advances A2 by one word and S6 by
                                            // one whole record.
                                            c.A2 = c.A2 + 4;
                                            c.S6 = c.S6 + 16;
                                        // Stops once FP reaches 0x800751C8, so attackers 1 through
                                        // 47 are checked. S1, A2 and S6 are stepped together with
                                        // FP.
                                        NextTarget:
                                            c.FP = c.FP + 188;
                                            c.V0 = 0x80070000;
                                            c.V0 = c.V0 + 20936;
                                            c.V0 = c.FP < c.V0 ? 1u : 0;
                                            if (c.V0 == 0)
                                            {
                                                break;
                                            }
                                            c.S1 = c.S1 + 188;
                                        }
                                        c.S1 = c.S1 + 188;
                                    }
                                }
                            // Only defenders with flag bit 0 are tested against attacker 0. If a
                            // hit was already found, A2 is reset and control goes to ApplyHit with
                            // FP still pointing at that attacker. Otherwise FP becomes attacker 0
                            // at 0x80072E88.
                            CheckPlayerHit:
                                c.V0 = c.S5 & 1;
                                if (c.V0 != 0)
                                {
                                    c.V0 = ps.ReadU8(c.SP + 48);
                                    if (c.V0 != 0)
                                    {
                                        c.A2 = 0x1F800000;
                                        goto ApplyHit;
                                    }
                                    c.A2 = 0x1F800000;
                                    c.FP = 0x80070000;
                                    c.FP = c.FP + 11912;
                                    c.V0 = 0x80070000;
                                    // 0x80072EC2 is attacker 0's field +58, which selects the
                                    // defender's counter byte for this pair, read the same way as
                                    // in the loop.
                                    c.V0 = ps.ReadU16(c.V0 + 11970);
                                    c.A3 = ps.ReadU32(c.SP + 40);
                                    c.S6 = 0x1F800000;
                                    c.V0 = c.A3 + c.V0;
                                    c.V0 = ps.ReadU8(c.V0 + 109);
                                    if (c.V0 != 0)
                                    {
                                        c.S6 = c.S6 | 192;
                                    }
                                    else
                                    {
                                        c.S6 = c.S6 | 192;
                                        // Attacker 0 must have bit 0 set in its flag word at
                                        // 0x1F800000.
                                        c.V0 = ps.ReadU32(c.A2);
                                        c.V0 = c.V0 & 1;
                                        if (c.V0 != 0)
                                        {
                                            // Uses the same X and Y overlap arithmetic as the
                                            // loop, with attacker 0's box at fixed addresses: X at
                                            // 0x1F8000C0, size at 0x1F8000C4, Y at 0x1F8000C8 and
                                            // size at 0x1F8000CC. After an overlap S6 is
                                            // 0x1F8000D0, so stepping back 16 later finds attacker
                                            // 0's box.
                                            c.V0 = ps.ReadU16(c.S6);
                                            c.S6 = 0x1F800000;
                                            c.V1 = 0x1F800000;
                                            c.V1 = ps.ReadU32(c.V1 + 196);
                                            c.A3 = ps.ReadU32(c.SP + 32);
                                            c.V1 = c.A3 + c.V1;
                                            c.V0 = c.V0 - c.S4;
                                            c.V0 = c.V0 + c.V1;
                                            ps.WriteU16(c.SP + 24, (ushort)c.V0);
                                            c.V0 = ps.ReadU16(c.SP + 24);
                                            c.V1 = c.V1 << 1;
                                            c.V0 = c.V1 < c.V0 ? 1u : 0;
                                            if (c.V0 != 0)
                                            {
                                                c.S6 = c.S6 | 200;
                                            }
                                            else
                                            {
                                                c.S6 = c.S6 | 200;
                                                c.V0 = ps.ReadU16(c.S6);
                                                c.S6 = 0x1F800000;
                                                c.V1 = 0x1F800000;
                                                c.V1 = ps.ReadU32(c.V1 + 204);
                                                c.A3 = ps.ReadU16(c.SP + 16);
                                                c.V1 = c.S3 + c.V1;
                                                c.V0 = c.V0 - c.A3;
                                                c.V0 = c.V0 + c.V1;
                                                ps.WriteU16(c.SP + 24, (ushort)c.V0);
                                                c.V0 = ps.ReadU16(c.SP + 24);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = c.V1 < c.V0 ? 1u : 0;
                                                if (c.V0 != 0)
                                                {
                                                    c.S6 = c.S6 | 208;
                                                }
                                                else
                                                {
                                                    c.S6 = c.S6 | 208;
                                                    // Only when the defender's signed +64 is nonzero are
                                                    // attacker 0's fields filled. +184 (0x80072F40) gets
                                                    // the defender pointer, +72 (0x80072ED0) gets 3 or 1
                                                    // by flag bit 8, and the defender's +66 and +64 are
                                                    // copied to attacker 0's +68 and +62.
                                                    c.V0 = (uint)(short)ps.ReadU16(c.S7 + 2);
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V0 = c.S5 & 8;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = c.S5 & 8;
                                                        c.A3 = ps.ReadU32(c.SP + 40);
                                                        c.At = 0x80070000;
                                                        ps.WriteU32(c.At + 12096, c.A3);
                                                        if (c.V0 == 0)
                                                        {
                                                            c.A3 = 3;
                                                        }
                                                        else
                                                        {
                                                            c.A3 = 3;
                                                            c.At = 0x80070000;
                                                            ps.WriteU8(c.At + 11984, (byte)c.A3);
                                                            goto CopyPlayerDamage;
                                                        }
                                                        c.V0 = 1;
                                                        c.At = 0x80070000;
                                                        ps.WriteU8(c.At + 11984, (byte)c.V0);
                                                    CopyPlayerDamage:
                                                        c.V0 = ps.ReadU16(c.S7 + 4);
                                                        ps.WriteU16(c.FP + 68, (ushort)c.V0);
                                                        c.V0 = ps.ReadU16(c.S7 + 2);
                                                        ps.WriteU16(c.FP + 62, (ushort)c.V0);
                                                    }
                                                    // Any overlap with attacker 0 counts as a hit. The
                                                    // result slot is set to 255, the defender's byte +72
                                                    // to 128, and the defender's +68 to attacker 0's
                                                    // +106 masked to 7 bits.
                                                    c.A3 = 255;
                                                    ps.WriteU8(c.SP + 48, (byte)c.A3);
                                                    c.V1 = ps.ReadU16(c.FP + 106);
                                                    c.V0 = 128;
                                                    ps.WriteU8(c.S7 + 10, (byte)c.V0);
                                                    c.V1 = c.V1 & 127;
                                                    ps.WriteU16(c.S7 + 6, (ushort)c.V1);
                                                }
                                            }
                                        }
                                    }
                                }
                                // When neither source registered a hit, control moves on to the
                                // next defender.
                                c.V0 = ps.ReadU8(c.SP + 48);
                                if (c.V0 == 0)
                                {
                                    goto NextDefender;
                                }
                            // Word +92 of the defender, when nonzero, points at the entity that
                            // takes the hit (S3). The hit kind +68 and byte +72 are copied to that
                            // entity. With +92 zero, the defender itself is S3.
                            ApplyHit:
                                c.A0 = ps.ReadU32(c.S7 + 30);
                                if (c.A0 == 0)
                                {
                                    c.S3 = c.A0;
                                }
                                else
                                {
                                    c.S3 = c.A0;
                                    c.V0 = ps.ReadU16(c.S7 + 6);
                                    ps.WriteU16(c.S3 + 68, (ushort)c.V0);
                                    c.V0 = ps.ReadU8(c.S7 + 10);
                                    ps.WriteU8(c.S3 + 72, (byte)c.V0);
                                    goto HaveOwner;
                                }
                                c.S3 = ps.ReadU32(c.SP + 40);
                            // If S3's word +52 has bit 256 set, or the result slot is zero,
                            // nothing more is done for this defender.
                            HaveOwner:
                                c.V0 = ps.ReadU32(c.S3 + 52);
                                c.V0 = c.V0 & 256;
                                if (c.V0 == 0)
                                {
                                    c.V0 = ps.ReadU8(c.SP + 48);
                                    if (c.V0 != 0)
                                    {
                                        // Hit kind = the striking entity's +106 & 127, saved at
                                        // SP+24. The drop code compares it with 5 much later, and
                                        // nothing between here and there overwrites that slot. FP
                                        // is the striker here: the matched attacker, or attacker
                                        // 0.
                                        c.V0 = ps.ReadU16(c.FP + 106);
                                        c.V0 = c.V0 & 127;
                                        ps.WriteU16(c.SP + 24, (ushort)c.V0);
                                        c.V1 = ps.ReadU16(c.SP + 24);
                                        c.V0 = 2;
                                        // Kind 2, or kind 6 on a defender whose flag has bit 32,
                                        // creates an entity. The arguments are A0 = 0x8007A408 and
                                        // A1 = A0 + 6016 = 0x8007BB88, which bound the last 32
                                        // slots (32 × 188) of the defender array. If the new
                                        // entity lies ahead in that span, this loop can visit it
                                        // later in the same pass.
                                        if (c.V1 == c.V0)
                                        {
                                            c.V0 = 6;
                                        }
                                        else
                                        {
                                            c.V0 = 6;
                                            if (c.V1 != c.V0)
                                            {
                                                c.V0 = c.S5 & 32;
                                                goto AfterHitEffect;
                                            }
                                            c.V0 = c.S5 & 32;
                                            if (c.V0 == 0)
                                            {
                                                goto AfterHitEffect;
                                            }
                                        }
                                        c.A0 = 2148007936;
                                        c.A0 = c.A0 - 23544;
                                        c.A1 = c.A0 + 6016;
                                        c.RA = 2149310648;
                                        TE5_AllocEntity(c, m);
                                        c.S1 = c.V0;
                                        // A zero result means nothing was allocated, and the setup
                                        // call is skipped. Otherwise TE5_CreateEntityFromEntity
                                        // gets A0 = 7, A1 = the defender from SP+40 and A2 = the
                                        // new entity.
                                        if (c.S1 == 0)
                                        {
                                            c.A0 = 7;
                                        }
                                        else
                                        {
                                            c.A0 = 7;
                                            c.A1 = ps.ReadU32(c.SP + 40);
                                            c.A2 = c.S1;
                                            c.RA = 2149310672;
                                            TE5_CreateEntityFromEntity(c, m);
                                        }
                                    // S3's +58, doubled into a half-word offset, indexes a table
                                    // at 0x80180B8C. A nonzero entry n sets bit (n−1) & 7 of byte
                                    // (n−1) >> 3 in the byte array at 0x8003BF08; for n = 10, bit
                                    // 1 of the second byte is set. An entry of zero marks nothing.
                                    AfterHitEffect:
                                        c.V0 = ps.ReadU16(c.S3 + 58);
                                        c.V0 = c.V0 << 1;
                                        c.At = 2149056512;
                                        c.At = c.At + c.V0;
                                        c.S5 = ps.ReadU16(c.At + 2956);
                                        if (c.S5 == 0)
                                        {
                                            c.V0 = 65535;
                                        }
                                        else
                                        {
                                            c.V0 = 65535;
                                            c.V0 = c.S5 + c.V0;
                                            c.A1 = c.V0 & 7;
                                            c.A0 = 1;
                                            c.V0 = c.V0 & 65535;
                                            c.V0 = c.V0 >> 3;
                                            c.At = 2147745792;
                                            c.At = c.At + c.V0;
                                            c.V1 = ps.ReadU8(c.At - 16632);
                                            c.A0 = c.A0 << (int)(c.A1 & 31);
                                            c.V1 = c.V1 | c.A0;
                                            c.At = 2147745792;
                                            c.At = c.At + c.V0;
                                            ps.WriteU8(c.At - 16632, (byte)c.V1);
                                        }
                                        c.V0 = 2148073472;
                                        // Runs once per S3, guarded by S3's +52 bit 0x1000000, and
                                        // only while bit 2 of the byte at 0x8009741F is set. If
                                        // the word at 0x80096EC0 is nonzero, the routine stored at
                                        // 0x8003C6B0 is called with the word at 0x80096EC4, and
                                        // 0x80096EC0 is cleared afterwards.
                                        c.V0 = ps.ReadU8(c.V0 + 29727);
                                        c.V0 = c.V0 & 2;
                                        if (c.V0 == 0)
                                        {
                                            c.S1 = 16777216;
                                        }
                                        else
                                        {
                                            c.S1 = 16777216;
                                            c.V0 = ps.ReadU32(c.S3 + 52);
                                            c.V0 = c.V0 & c.S1;
                                            if (c.V0 == 0)
                                            {
                                                c.S0 = 2148073472;
                                                c.S0 = c.S0 + 28352;
                                                c.V0 = ps.ReadU32(c.S0);
                                                if (c.V0 != 0)
                                                {
                                                    c.A0 = 2148073472;
                                                    c.A0 = ps.ReadU32(c.A0 + 28356);
                                                    c.V0 = 2147745792;
                                                    c.V0 = ps.ReadU32(c.V0 - 14672);
                                                    c.RA = 2149310856;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    ps.WriteU32(c.S0, 0);
                                                }
                                                // Record address = 40 × S3's +58 plus the table
                                                // pointer stored at 0x8003C704; id 3 gives an offset
                                                // of 120. The record's first word is passed, with A1
                                                // = 0, to the routine at 2149321428, and then bit
                                                // 0x1000000 is set so this block is skipped on later
                                                // hits.
                                                c.V1 = ps.ReadU16(c.S3 + 58);
                                                c.V0 = c.V1 << 2;
                                                c.V0 = c.V0 + c.V1;
                                                c.V1 = 2147745792;
                                                c.V1 = ps.ReadU32(c.V1 - 14588);
                                                c.V0 = c.V0 << 3;
                                                c.V0 = c.V0 + c.V1;
                                                c.A0 = ps.ReadU32(c.V0 + 0);
                                                c.A1 = 0;
                                                c.RA = 2149310904;
                                                Dispatcher.Call(c, m, 2149321428);
                                                c.V0 = ps.ReadU32(c.S3 + 52);
                                                c.V0 = c.V0 | c.S1;
                                                ps.WriteU32(c.S3 + 52, c.V0);
                                            }
                                        }
                                        // The result slot is reset to zero here, so any value it
                                        // gets afterwards is what is copied into the chain
                                        // entities' +73. A defender with flag bit 8 hit by a
                                        // striker whose +60 has bit 4 goes straight to
                                        // DefeatEnemy, skipping damage.
                                        c.V0 = ps.ReadU16(c.S7 - 2);
                                        c.V0 = c.V0 & 8;
                                        if (c.V0 == 0)
                                        {
                                            ps.WriteU8(c.SP + 48, 0);
                                        }
                                        else
                                        {
                                            ps.WriteU8(c.SP + 48, 0);
                                            c.V0 = ps.ReadU16(c.FP + 60);
                                            c.V0 = c.V0 & 4;
                                            if (c.V0 != 0)
                                            {
                                                goto DefeatEnemy;
                                            }
                                        }
                                        // The effect and damage block below runs only while S3's
                                        // signed +62 is nonzero.
                                        c.V0 = (uint)(short)ps.ReadU16(c.S3 + 62);
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = (uint)(short)ps.ReadU16(c.FP + 64);
                                            if (c.V0 == 0)
                                            {
                                                c.S5 = 0;
                                            }
                                            else
                                            {
                                                c.S5 = 0;
                                                c.V0 = ps.ReadU16(c.FP + 60);
                                                c.V0 = c.V0 & 128;
                                                // Unless the striker's +60 has bit 128, S4 and the Y
                                                // at SP+16 become midpoints between the defender and
                                                // the striker's box. After an overlap hit, S6 sits
                                                // just past that box, so S6-16 is its X and S6-8 its
                                                // Y. Halving adds the sign bit first, so it rounds
                                                // toward zero in the low 16 bits: 97 gives 48, and
                                                // −5 gives −2.
                                                if (c.V0 == 0)
                                                {
                                                    c.S6 = c.S6 - 16;
                                                    c.V0 = ps.ReadU16(c.S6 + 0);
                                                    c.S6 = c.S6 + 8;
                                                    c.A3 = ps.ReadU16(c.SP + 16);
                                                    c.V0 = c.S4 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = ps.ReadU16(c.S6 + 0);
                                                    c.S4 = c.V1 >> 1;
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 >> 1;
                                                    ps.WriteU16(c.SP + 16, (ushort)c.V1);
                                                }
                                                // List head = 0x80086A9C + 52 × the word at
                                                // 0x80096EA8. The shifts build 13v and then 52v, so
                                                // index 2 gives +104. The list is linked through
                                                // each node's word +0 and ends at zero.
                                                c.V0 = 2148073472;
                                                c.V0 = ps.ReadU32(c.V0 + 28328);
                                                c.V1 = c.V0 << 1;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V0 = 2148007936;
                                                c.V0 = c.V0 + 27292;
                                                c.S0 = c.V1 + c.V0;
                                                if (c.S0 != 0)
                                                {
                                                    // Takes the first node whose +50 is 8 and places it
                                                    // near (S4, Y). It sets +14 = 409 and +19 = 0. X =
                                                    // S4 + (Random_te5 & 7) − 13 goes out as X−3 to
                                                    // +8/+32 and X+29 to +20/+44; Y is handled the same
                                                    // way with −10. With S4 = 100 and a random 5, X =
                                                    // 92, giving 89 and 121. If no node has +50 = 8,
                                                    // none is set up.
                                                    do
                                                    {
                                                        Interrupts.Poll(c, m);
                                                        c.V1 = ps.ReadU16(c.S0 + 50);
                                                        c.V0 = 8;
                                                        if (c.V1 != c.V0)
                                                        {
                                                            c.V0 = 409;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 409;
                                                            ps.WriteU16(c.S0 + 14, (ushort)c.V0);
                                                            c.RA = 2149311160;
                                                            Random_te5(c, m);
                                                            c.V0 = c.V0 & 7;
                                                            c.V0 = c.V0 - 13;
                                                            c.V0 = c.S4 + c.V0;
                                                            c.V1 = c.V0 - 3;
                                                            c.V0 = c.V0 + 29;
                                                            ps.WriteU16(c.S0 + 32, (ushort)c.V1);
                                                            ps.WriteU16(c.S0 + 8, (ushort)c.V1);
                                                            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                                                            ps.WriteU16(c.S0 + 20, (ushort)c.V0);
                                                            c.RA = 2149311200;
                                                            Random_te5(c, m);
                                                            c.V0 = c.V0 & 7;
                                                            c.A3 = ps.ReadU16(c.SP + 16);
                                                            c.V0 = c.V0 - 10;
                                                            ps.WriteU8(c.S0 + 19, (byte)0);
                                                            c.V0 = c.A3 + c.V0;
                                                            c.V1 = c.V0 - 3;
                                                            c.V0 = c.V0 + 29;
                                                            ps.WriteU16(c.S0 + 22, (ushort)c.V1);
                                                            ps.WriteU16(c.S0 + 10, (ushort)c.V1);
                                                            ps.WriteU16(c.S0 + 46, (ushort)c.V0);
                                                            ps.WriteU16(c.S0 + 34, (ushort)c.V0);
                                                            // Node +38 becomes the larger of the striker's +36
                                                            // and the defender's +36, plus one. +50 = 2 makes
                                                            // phase three step this node.
                                                            c.V1 = ps.ReadU16(c.FP + 36);
                                                            c.V0 = ps.ReadU16(c.S7 - 26);
                                                            c.V0 = c.V0 < c.V1 ? 1u : 0;
                                                            if (c.V0 != 0)
                                                            {
                                                                c.V0 = ps.ReadU16(c.FP + 36);
                                                                c.V0 = c.V0 + 1;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = ps.ReadU16(c.S7 - 26);
                                                                c.V0 = c.V0 + 1;
                                                            }
                                                            ps.WriteU16(c.S0 + 38, (ushort)c.V0);
                                                            c.V0 = 2;
                                                            ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                                                            break;
                                                        }
                                                        c.S0 = ps.ReadU32(c.S0);
                                                    } while (c.S0 != 0);
                                                }
                                                // Amount S5: it is 0 when the striker's signed +64
                                                // is zero or S3's +62 is 32767. Otherwise the
                                                // routine stored at 0x8003C724 is called with A0 =
                                                // defender and A1 = striker, and its V0 becomes S5.
                                                // A striker whose +60 equals 4 forces the amount
                                                // back to 0.
                                                c.V0 = (uint)(short)ps.ReadU16(c.FP + 64);
                                                if (c.V0 == 0)
                                                {
                                                    c.A3 = 32767;
                                                }
                                                else
                                                {
                                                    c.A3 = 32767;
                                                    c.V0 = (uint)(short)ps.ReadU16(c.S3 + 62);
                                                    if (c.V0 == c.A3)
                                                    {
                                                        c.S5 = 0;
                                                        goto ComputeDamageKind;
                                                    }
                                                    c.S5 = 0;
                                                    c.A0 = ps.ReadU32(c.SP + 40);
                                                    c.V0 = 2147745792;
                                                    c.V0 = ps.ReadU32(c.V0 - 14556);
                                                    c.A1 = c.FP;
                                                    c.RA = 2149311380;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    c.S5 = c.V0;
                                                    c.V1 = ps.ReadU16(c.FP + 60);
                                                    c.V0 = 4;
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S5 = 0;
                                                    }
                                                    c.V0 = 2148073472;
                                                    // When bit 2 of 0x8009741B is set, S3's +52 lacks
                                                    // bit 0x4000000 and the amount is nonzero, an entity
                                                    // is allocated with A0 = 0x8007D308 and A1 = A0 +
                                                    // 6016. It is passed to the routine at 2149324528
                                                    // and given +38 = 4, +40 = 2149313392, +2 = S4, +6 =
                                                    // Y and +48 = the amount.
                                                    c.V0 = ps.ReadU8(c.V0 + 29723);
                                                    c.V0 = c.V0 & 2;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V1 = 67108864;
                                                        goto ComputeDamageKind;
                                                    }
                                                    c.V1 = 67108864;
                                                    c.V0 = ps.ReadU32(c.S3 + 52);
                                                    c.V0 = c.V0 & c.V1;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = c.S5 & 65535;
                                                        goto ComputeDamageKind;
                                                    }
                                                    c.V0 = c.S5 & 65535;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V1 = c.S5 & 65535;
                                                        goto CheckGuardFlag;
                                                    }
                                                    c.V1 = c.S5 & 65535;
                                                    c.A0 = 2148007936;
                                                    c.A0 = c.A0 - 11512;
                                                    c.A1 = c.A0 + 6016;
                                                    c.RA = 2149311472;
                                                    TE5_AllocEntity(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0)
                                                    {
                                                        c.V1 = c.S5 & 65535;
                                                        goto CheckGuardFlag;
                                                    }
                                                    c.V1 = c.S5 & 65535;
                                                    c.A0 = c.S1;
                                                    c.RA = 2149311492;
                                                    Dispatcher.Call(c, m, 2149324528);
                                                    c.V0 = 4;
                                                    ps.WriteU16(c.S1 + 38, (ushort)c.V0);
                                                    c.V0 = 2149318656;
                                                    c.V0 = c.V0 - 5264;
                                                    ps.WriteU32(c.S1 + 40, c.V0);
                                                    ps.WriteU16(c.S1 + 2, (ushort)c.S4);
                                                    c.A3 = ps.ReadU16(c.SP + 16);
                                                    ps.WriteU16(c.S1 + 48, (ushort)c.S5);
                                                    ps.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                    goto ComputeDamageKind;
                                                }
                                                c.S5 = 0;
                                            }
                                        ComputeDamageKind:
                                            c.V1 = c.S5 & 65535;
                                        // S5 is a coded amount: the low 14 bits are the value and
                                        // 0x8000 is a flag. Exactly 0xC000 sets bit 32 of S3's
                                        // byte +72 and zeroes S5, which ends at NoDamage. Any
                                        // other value with 0x8000 set writes 9 to the result slot
                                        // and takes the adding path under TestDamage.
                                        CheckGuardFlag:
                                            c.V0 = 49152;
                                            if (c.V1 == c.V0)
                                            {
                                                c.V0 = c.S5 & 32768;
                                            }
                                            else
                                            {
                                                c.V0 = c.S5 & 32768;
                                                if (c.V0 == 0)
                                                {
                                                    c.A3 = 9;
                                                }
                                                else
                                                {
                                                    c.A3 = 9;
                                                    ps.WriteU8(c.SP + 48, (byte)c.A3);
                                                    goto CheckDamage;
                                                }
                                                // Without 0x8000, the striker's +66 bits above 0x3F
                                                // are matched against ten masks at 0x80180DF8. The
                                                // first index whose mask shares a bit picks the
                                                // result byte from 0x80180E0C + index. If no such
                                                // bits are set, or none match after all ten, the
                                                // result stays 0.
                                                c.S2 = ps.ReadU16(c.FP + 66);
                                                c.V0 = c.S2 & 65472;
                                                if (c.V0 == 0)
                                                {
                                                    c.S0 = 0;
                                                    goto CheckDamage;
                                                }
                                                c.S0 = 0;
                                                c.A0 = 2149056512;
                                                c.A0 = c.A0 + 3576;
                                                c.V1 = c.S0 & 65535;
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.V0 = c.V1 << 1;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = ps.ReadU16(c.V0 + 0);
                                                    c.V0 = c.S2 & c.V0;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.S0 = c.S0 + 1;
                                                        goto UseResistance;
                                                    }
                                                    c.S0 = c.S0 + 1;
                                                    c.V0 = c.S0 & 65535;
                                                    c.V0 = c.V0 < 10 ? 1u : 0;
                                                    if (c.V0 == 0)
                                                    {
                                                        break;
                                                    }
                                                    c.V1 = c.S0 & 65535;
                                                }
                                                c.V1 = c.S0 & 65535;
                                                c.V0 = c.S5 & 65535;
                                                goto TestDamage;
                                            UseResistance:
                                                c.At = 2149056512;
                                                c.At = c.At + c.V1;
                                                c.V1 = ps.ReadU8(c.At + 3596);
                                                ps.WriteU8(c.SP + 48, (byte)c.V1);
                                                goto CheckDamage;
                                            }
                                            c.V0 = ps.ReadU8(c.S3 + 72);
                                            c.S5 = 0;
                                            c.V0 = c.V0 | 32;
                                            ps.WriteU8(c.S3 + 72, (byte)c.V0);
                                        CheckDamage:
                                            c.V0 = c.S5 & 65535;
                                        // A zero amount goes to NoDamage. Otherwise the 0x8000 bit
                                        // chooses between adding and subtracting.
                                        TestDamage:
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = c.S5 & 32768;
                                                goto NoDamage;
                                            }
                                            // The 0x8000 path adds the low 14 bits to S3's +62 and
                                            // caps the result, by signed comparison, at half-word
                                            // +4 of S3's 40-byte record. 90 plus 20 with a cap of
                                            // 100 stores 100.
                                            c.V0 = c.S5 & 32768;
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = c.S5 & 16383;
                                            }
                                            else
                                            {
                                                c.V0 = c.S5 & 16383;
                                                c.V1 = ps.ReadU16(c.S3 + 62);
                                                c.A0 = ps.ReadU16(c.S3 + 58);
                                                c.V1 = c.V1 + c.V0;
                                                c.V0 = c.A0 << 2;
                                                c.V0 = c.V0 + c.A0;
                                                c.V0 = c.V0 << 3;
                                                ps.WriteU16(c.S3 + 62, (ushort)c.V1);
                                                c.A0 = 2147745792;
                                                c.A0 = ps.ReadU32(c.A0 - 14588);
                                                c.V1 = c.V1 << 16;
                                                c.V0 = c.V0 + c.A0;
                                                c.S2 = ps.ReadU16(c.V0 + 4);
                                                c.V1 = (uint)((int)c.V1 >> 16);
                                                c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                                                if (c.V1 == 0)
                                                {
                                                    goto CheckAlive;
                                                }
                                                ps.WriteU16(c.S3 + 62, (ushort)c.S2);
                                                goto CheckAlive;
                                            }
                                            // Subtract path. The amount loses its top two bits. If
                                            // S3's +52 has bit 16, the routine at 0x8003C6D8 is
                                            // called with A0 = 1584 when the striker's +106 has
                                            // bit 128, and with 1755 otherwise.
                                            c.V0 = ps.ReadU32(c.S3 + 52);
                                            c.V0 = c.V0 & 16;
                                            if (c.V0 == 0)
                                            {
                                                c.S5 = c.S5 & 16383;
                                            }
                                            else
                                            {
                                                c.S5 = c.S5 & 16383;
                                                c.V0 = ps.ReadU16(c.FP + 106);
                                                c.V0 = c.V0 & 128;
                                                if (c.V0 == 0)
                                                {
                                                    c.A0 = 1584;
                                                }
                                                else
                                                {
                                                    c.A0 = 1584;
                                                    c.V0 = 2147745792;
                                                    c.V0 = ps.ReadU32(c.V0 - 14632);
                                                    goto PlayHitSound;
                                                }
                                                c.V0 = 2147745792;
                                                c.V0 = ps.ReadU32(c.V0 - 14632);
                                                c.A0 = 1755;
                                            PlayHitSound:
                                                c.RA = 2149311856;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                            // A +62 of exactly 32766 is left untouched. Otherwise
                                            // byte +72 gains 3 if +62 < 2 × amount, 2 if +62 < 4 ×
                                            // amount, and 1 otherwise, and then +62 drops by the
                                            // amount. With an amount of 20: 30 gives 3, 70 gives
                                            // 2, 100 gives 1.
                                            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 62);
                                            c.V0 = 32766;
                                            if (c.V1 == c.V0)
                                            {
                                                c.A0 = c.S5 & 65535;
                                            }
                                            else
                                            {
                                                c.A0 = c.S5 & 65535;
                                                c.V0 = c.A0 << 1;
                                                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = ps.ReadU8(c.S3 + 72);
                                                    c.V0 = c.V0 | 3;
                                                }
                                                else
                                                {
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = ps.ReadU8(c.S3 + 72);
                                                        c.V0 = c.V0 | 2;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = ps.ReadU8(c.S3 + 72);
                                                        c.V0 = c.V0 | 1;
                                                    }
                                                }
                                                ps.WriteU8(c.S3 + 72, (byte)c.V0);
                                                c.V0 = ps.ReadU16(c.S3 + 62);
                                                c.V0 = c.V0 - c.S5;
                                                ps.WriteU16(c.S3 + 62, (ushort)c.V0);
                                            }
                                            // A striker with +66 bit 64 against an S3 whose +60
                                            // has bit 16 creates an entity from the same slot
                                            // range as the kind-2 case, with A0 = 13. The new
                                            // entity is placed at (S4, Y) with +36 = 192, and with
                                            // +48 = 1 when the defender's signed +2 is below S4.
                                            c.V0 = ps.ReadU16(c.FP + 66);
                                            c.V0 = c.V0 & 64;
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = ps.ReadU16(c.S3 + 60);
                                                c.V0 = c.V0 & 16;
                                                if (c.V0 != 0)
                                                {
                                                    c.A0 = 2148007936;
                                                    c.A0 = c.A0 - 23544;
                                                    c.A1 = c.A0 + 6016;
                                                    c.RA = 2149312016;
                                                    TE5_AllocEntity(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0)
                                                    {
                                                        c.A0 = 13;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 13;
                                                        c.A1 = ps.ReadU32(c.SP + 40);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149312040;
                                                        TE5_CreateEntityFromEntity(c, m);
                                                        c.V0 = c.S4 << 16;
                                                        c.V1 = (uint)(short)ps.ReadU16(c.S7 - 60);
                                                        c.V0 = (uint)((int)c.V0 >> 16);
                                                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                        if (c.V1 == 0)
                                                        {
                                                            c.V0 = 1;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 1;
                                                            ps.WriteU16(c.S1 + 48, (ushort)c.V0);
                                                        }
                                                        ps.WriteU16(c.S1 + 2, (ushort)c.S4);
                                                        c.A3 = ps.ReadU16(c.SP + 16);
                                                        c.V0 = 192;
                                                        ps.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                        ps.WriteU16(c.S1 + 36, (ushort)c.V0);
                                                    }
                                                }
                                            }
                                        // If S3's signed +62 is at or below zero, control goes to
                                        // DefeatEnemy. Otherwise each entity on S3's chain through
                                        // word +96 gets a value in its counter byte at +109 plus
                                        // the striker's +58. That value is the striker's +73, so
                                        // in the pair test a member skips this striker until the
                                        // byte counts down.
                                        CheckAlive:
                                            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 62);
                                            if ((int)c.V0 <= 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.A1 = ps.ReadU16(c.FP + 58);
                                                c.A2 = 4194304;
                                                c.V1 = c.S1 + c.A1;
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.A0 = ps.ReadU8(c.FP + 73);
                                                    // Addresses are compared unsigned. Members stored
                                                    // after S3 get one more than S3 and the earlier
                                                    // members: with +73 = 16, S3 gets 16 and a later
                                                    // member 17.
                                                    c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                    if (c.V0 == 0)
                                                    {
                                                        ps.WriteU8(c.V1 + 109, (byte)c.A0);
                                                    }
                                                    else
                                                    {
                                                        ps.WriteU8(c.V1 + 109, (byte)c.A0);
                                                        c.V0 = c.A0 + 1;
                                                        ps.WriteU8(c.V1 + 109, (byte)c.V0);
                                                    }
                                                    // The member's +88 takes the striker's +88 unless
                                                    // the defender's +52 has bit 0x400000.
                                                    c.V0 = ps.ReadU32(c.S7 - 10);
                                                    c.V0 = c.V0 & c.A2;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V0 = ps.ReadU16(c.FP + 88);
                                                        ps.WriteU16(c.S1 + 88, (ushort)c.V0);
                                                    }
                                                    // A zero +106 is filled from +22 only while the low
                                                    // four bits of the member's +52 are clear. The next
                                                    // lines set those bits, so later passes leave the
                                                    // value alone.
                                                    c.V0 = ps.ReadU16(c.S1 + 106);
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V0 = ps.ReadU32(c.S1 + 52);
                                                        c.V0 = c.V0 & 15;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = ps.ReadU16(c.S1 + 22);
                                                            ps.WriteU16(c.S1 + 106, (ushort)c.V0);
                                                        }
                                                    }
                                                    c.V0 = ps.ReadU32(c.S1 + 52);
                                                    c.A3 = ps.ReadU8(c.SP + 48);
                                                    c.V0 = c.V0 | 15;
                                                    ps.WriteU8(c.S1 + 73, (byte)c.A3);
                                                    ps.WriteU32(c.S1 + 52, c.V0);
                                                    // A null +96 ends at NextDefender, which adds 188 to
                                                    // S7. Returning to S3 adds the 188 here and jumps
                                                    // past that add, so S7 advances once either way.
                                                    c.S1 = ps.ReadU32(c.S1 + 96);
                                                    if (c.S1 == 0)
                                                    {
                                                        goto NextDefender;
                                                    }
                                                    if (c.S1 == c.S3)
                                                    {
                                                        break;
                                                    }
                                                    c.V1 = c.S1 + c.A1;
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                c.S7 = c.S7 + 188;
                                                goto AdvanceDefender;
                                            }
                                        }
                                    // TE5_PreventEntityFromRespawning gets S3. S4 is then reused
                                    // to hold S3's 40-byte record.
                                    DefeatEnemy:
                                        c.A0 = c.S3;
                                        c.RA = 2149312280;
                                        TE5_PreventEntityFromRespawning(c, m);
                                        // Unless S3's byte +72 has bit 128, the routine stored at
                                        // 0x8003C744 is called with the record's half-words +24
                                        // and +22.
                                        c.V0 = ps.ReadU16(c.S3 + 58);
                                        c.A0 = 2147745792;
                                        c.A0 = ps.ReadU32(c.A0 - 14588);
                                        c.V1 = c.V0 << 2;
                                        c.V1 = c.V1 + c.V0;
                                        c.V1 = c.V1 << 3;
                                        c.V0 = ps.ReadU8(c.S3 + 72);
                                        c.V0 = c.V0 & 128;
                                        if (c.V0 != 0)
                                        {
                                            c.S4 = c.V1 + c.A0;
                                        }
                                        else
                                        {
                                            c.S4 = c.V1 + c.A0;
                                            c.A0 = ps.ReadU16(c.S4 + 24);
                                            c.A1 = ps.ReadU16(c.S4 + 22);
                                            c.V0 = 2147745792;
                                            c.V0 = ps.ReadU32(c.V0 - 14524);
                                            c.RA = 2149312352;
                                            Dispatcher.Call(c, m, c.V0);
                                            // With S3's +52 bit 4096, the counter at 0x800976A0 is
                                            // incremented only while it is at most 999998 (0xF0000
                                            // | 0x423E, signed compare), so it stops at 999999.
                                            c.V0 = ps.ReadU32(c.S3 + 52);
                                            c.V0 = c.V0 & 4096;
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = 983040;
                                            }
                                            else
                                            {
                                                c.V0 = 983040;
                                                c.A0 = 2148073472;
                                                c.A0 = c.A0 + 30368;
                                                c.V1 = ps.ReadU32(c.A0 + 0);
                                                c.V0 = c.V0 | 16958;
                                                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = c.V1 + 1;
                                                }
                                                else
                                                {
                                                    c.V0 = c.V1 + 1;
                                                    ps.WriteU32(c.A0 + 0, c.V0);
                                                }
                                            }
                                        }
                                        // Bits 10 and 11 of S3's +52 pick a threshold byte at
                                        // 0x80180DE4 + (bits >> 10), where the index is 1, 2 or 3;
                                        // bits 0x800 give index 2. A drop is tried when rand's low
                                        // byte is below that threshold. Zero bits skip drops. A1 =
                                        // 0x100000 is the base for MarkDefeated, and the spawn
                                        // path sets it again before reaching there.
                                        c.V0 = ps.ReadU16(c.S3 + 52);
                                        c.S0 = c.V0 & 3072;
                                        if (c.S0 == 0)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.RA = 2149312432;
                                            SoTN_main.rand(c, m);
                                            c.V1 = c.S0 >> 10;
                                            c.At = 2149056512;
                                            c.At = c.At + c.V1;
                                            c.V1 = ps.ReadU8(c.At + 3556);
                                            c.V0 = c.V0 & 255;
                                            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                            if (c.V0 == 0)
                                            {
                                                c.A1 = 1048576;
                                                goto MarkDefeated;
                                            }
                                            c.A1 = 1048576;
                                            c.A0 = 2148007936;
                                            c.A0 = c.A0 - 23544;
                                            c.A1 = c.A0 + 6016;
                                            c.RA = 2149312480;
                                            TE5_AllocEntity(c, m);
                                            c.S1 = c.V0;
                                            if (c.S1 == 0)
                                            {
                                                c.V0 = 5;
                                            }
                                            else
                                            {
                                                c.V0 = 5;
                                                // When the hit kind saved at SP+24 is 5, r = rand &
                                                // 4095 is used with half-word pairs at 0x80180E58.
                                                // Pairs are skipped while their first half-word is
                                                // below r, and the second half-word of the first
                                                // other pair is used. With pairs (1000, a) and
                                                // (3000, b), r = 1500 yields b.
                                                c.V1 = ps.ReadU16(c.SP + 24);
                                                if (c.V1 == c.V0)
                                                {
                                                    c.S0 = 2149056512;
                                                    c.S0 = c.S0 + 3672;
                                                    c.RA = 2149312524;
                                                    SoTN_main.rand(c, m);
                                                    c.V1 = c.V0 & 4095;
                                                    while (true)
                                                    {
                                                        Interrupts.Poll(c, m);
                                                        c.V0 = ps.ReadU16(c.S0);
                                                        c.V0 = c.V0 < c.V1 ? 1u : 0;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.S0 = c.S0 + 2;
                                                            break;
                                                        }
                                                        c.S0 = c.S0 + 2;
                                                        c.S0 = c.S0 + 2;
                                                    }
                                                }
                                                else
                                                {
                                                    // Otherwise r = rand & 255 is compared with S3's
                                                    // record. r below +30 gives the record's +26 and
                                                    // marks bit n−1 of a second byte array at
                                                    // 0x8003BF28, with n taken from the same table as
                                                    // before.
                                                    c.RA = 2149312564;
                                                    SoTN_main.rand(c, m);
                                                    c.V1 = ps.ReadU16(c.S4 + 30);
                                                    c.A0 = c.V0 & 255;
                                                    c.V1 = c.A0 < c.V1 ? 1u : 0;
                                                    if (c.V1 != 0)
                                                    {
                                                        c.V0 = ps.ReadU16(c.S3 + 58);
                                                        c.V0 = c.V0 << 1;
                                                        c.At = 2149056512;
                                                        c.At = c.At + c.V0;
                                                        c.S5 = ps.ReadU16(c.At + 2956);
                                                        c.S2 = ps.ReadU16(c.S4 + 26);
                                                        if (c.S5 == 0)
                                                        {
                                                            c.V0 = 65535;
                                                            goto MaskDrop;
                                                        }
                                                        c.V0 = 65535;
                                                        c.V0 = c.S5 + c.V0;
                                                        c.A1 = c.V0 & 7;
                                                        c.A0 = 1;
                                                        c.V0 = c.V0 & 65535;
                                                        c.V0 = c.V0 >> 3;
                                                        c.At = 2147745792;
                                                        c.At = c.At + c.V0;
                                                        c.V1 = ps.ReadU8(c.At - 16600);
                                                        c.A0 = c.A0 << (int)(c.A1 & 31);
                                                        c.V1 = c.V1 | c.A0;
                                                        c.At = 2147745792;
                                                        c.At = c.At + c.V0;
                                                        ps.WriteU8(c.At - 16600, (byte)c.V1);
                                                        c.V0 = c.S2 & 65535;
                                                        goto SpawnDrop;
                                                    }
                                                    c.V0 = ps.ReadU16(c.S4 + 30);
                                                    c.V1 = ps.ReadU16(c.S4 + 32);
                                                    // r − (+30) below +32 gives the record's +28. With
                                                    // +30 = 10 and +32 = 20, r = 25 gives +28, and r =
                                                    // 40 falls to PickRandomDrop.
                                                    c.S2 = c.A0 - c.V0;
                                                    c.V0 = c.S2 & 65535;
                                                    c.V0 = c.V0 < c.V1 ? 1u : 0;
                                                    if (c.V0 == 0)
                                                    {
                                                        goto PickRandomDrop;
                                                    }
                                                    c.S2 = ps.ReadU16(c.S4 + 28);
                                                    c.V0 = c.S2 & 65535;
                                                    goto SpawnDrop;
                                                }
                                                c.S2 = ps.ReadU16(c.S0);
                                                c.V0 = c.S2 & 65535;
                                                goto SpawnDrop;
                                            // Picks one of 32 half-words at 0x80180E18; rand & 31
                                            // gives 0 to 31, doubled into a byte offset.
                                            PickRandomDrop:
                                                c.RA = 2149312740;
                                                SoTN_main.rand(c, m);
                                                c.V0 = c.V0 & 31;
                                                c.V0 = c.V0 << 1;
                                                c.At = 2149056512;
                                                c.At = c.At + c.V0;
                                                c.S2 = ps.ReadU16(c.At + 3608);
                                            MaskDrop:
                                                c.V0 = c.S2 & 65535;
                                            // Values below 128 are created with A0 = 3. Values of
                                            // 128 or more lose 128 and use A0 = 10, so 130 becomes
                                            // 2. The new entity gets the value at +48 and
                                            // 0xFFFC8000 at +12.
                                            SpawnDrop:
                                                c.V0 = c.V0 < 128 ? 1u : 0;
                                                if (c.V0 != 0)
                                                {
                                                    c.A0 = 3;
                                                }
                                                else
                                                {
                                                    c.A0 = 3;
                                                    c.S2 = c.S2 - 128;
                                                    c.A0 = 10;
                                                }
                                                c.A1 = ps.ReadU32(c.SP + 40);
                                                c.A2 = c.S1;
                                                c.RA = 2149312800;
                                                TE5_CreateEntityFromEntity(c, m);
                                                c.V0 = 4294705152;
                                                c.V0 = c.V0 | 32768;
                                                ps.WriteU16(c.S1 + 48, (ushort)c.S2);
                                                ps.WriteU32(c.S1 + 12, c.V0);
                                            }
                                            // S1 held the new entity, so it is pointed back at S3,
                                            // where the marking loop starts.
                                            c.S1 = c.S3;
                                        }
                                        c.A1 = 1048576;
                                    // Each chain member's +52 gets bits 0x10C100 set and is masked
                                    // with 0xDFFFFFFF, which clears bit 0x20000000. Its +106 is
                                    // filled from +22 if zero, the low four bits of +52 are set,
                                    // and +73 takes the result byte. The loop ends at a null link
                                    // (to NextDefender) or on returning to S3.
                                    MarkDefeated:
                                        c.A1 = c.A1 | 49408;
                                        c.A0 = 3758030848;
                                        c.A0 = c.A0 | 65535;
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V0 = ps.ReadU32(c.S1 + 52);
                                            c.V1 = ps.ReadU16(c.S1 + 106);
                                            c.V0 = c.V0 | c.A1;
                                            c.V0 = c.V0 & c.A0;
                                            if (c.V1 != 0)
                                            {
                                                ps.WriteU32(c.S1 + 52, c.V0);
                                            }
                                            else
                                            {
                                                ps.WriteU32(c.S1 + 52, c.V0);
                                                c.V0 = ps.ReadU16(c.S1 + 22);
                                                ps.WriteU16(c.S1 + 106, (ushort)c.V0);
                                            }
                                            c.V0 = ps.ReadU32(c.S1 + 52);
                                            c.A3 = ps.ReadU8(c.SP + 48);
                                            c.V0 = c.V0 | 15;
                                            ps.WriteU8(c.S1 + 73, (byte)c.A3);
                                            ps.WriteU32(c.S1 + 52, c.V0);
                                            c.S1 = ps.ReadU32(c.S1 + 96);
                                            if (c.S1 == 0)
                                            {
                                                goto NextDefender;
                                            }
                                        } while (c.S1 != c.S3);
                                        c.S7 = c.S7 + 188;
                                        goto AdvanceDefender;
                                    // S3's byte +72 gains bit 16 only when its low four bits are
                                    // clear. If S3's +52 has bit 16 and the striker's signed +64
                                    // is nonzero, the routine at 0x8003C6D8 is called with A0 =
                                    // 1553.
                                    NoDamage:
                                        c.V1 = ps.ReadU8(c.S3 + 72);
                                        c.V0 = c.V1 & 15;
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = c.V1 | 16;
                                        }
                                        else
                                        {
                                            c.V0 = c.V1 | 16;
                                            ps.WriteU8(c.S3 + 72, (byte)c.V0);
                                        }
                                        c.V0 = ps.ReadU32(c.S3 + 52);
                                        c.V0 = c.V0 & 16;
                                        if (c.V0 == 0)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.V0 = (uint)(short)ps.ReadU16(c.FP + 64);
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = 2147745792;
                                                c.V0 = ps.ReadU32(c.V0 - 14632);
                                                c.A0 = 1553;
                                                c.RA = 2149313004;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                        }
                                        // Loads counter slots along the chain as in the surviving
                                        // case. The exception is a defender whose +62 is 32767:
                                        // then only members whose +62 is also 32767 are loaded.
                                        c.A1 = ps.ReadU16(c.FP + 58);
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V1 = (uint)(short)ps.ReadU16(c.S7 + 0);
                                            c.A3 = 32767;
                                            if (c.V1 == c.A3)
                                            {
                                                c.V0 = (uint)(short)ps.ReadU16(c.S1 + 62);
                                                if (c.V0 != c.V1)
                                                {
                                                    goto NextLinked;
                                                }
                                            }
                                            c.V1 = c.S1 + c.A1;
                                            c.A0 = ps.ReadU8(c.FP + 73);
                                            c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                            if (c.V0 == 0)
                                            {
                                                ps.WriteU8(c.V1 + 109, (byte)c.A0);
                                            }
                                            else
                                            {
                                                ps.WriteU8(c.V1 + 109, (byte)c.A0);
                                                c.V0 = c.A0 + 1;
                                                ps.WriteU8(c.V1 + 109, (byte)c.V0);
                                            }
                                        NextLinked:
                                            c.S1 = ps.ReadU32(c.S1 + 96);
                                        } while (c.S1 != 0 && c.S1 != c.S3);
                                    }
                                }
                            }
                        }
                    }
                }
            // Keeps S7 at +62 of the next defender. Paths that already added 188 enter at
            // AdvanceDefender instead.
            NextDefender:
                c.S7 = c.S7 + 188;
            // Stops when the next defender would reach 0x8007BB88.
            AdvanceDefender:
                c.A3 = ps.ReadU32(c.SP + 40);
                c.V0 = 2148007936;
                c.V0 = c.V0 - 17528;
                c.A3 = c.A3 + 188;
                c.V0 = c.A3 < c.V0 ? 1u : 0;
                if (c.V0 == 0)
                {
                    break;
                }
                ps.WriteU32(c.SP + 40, c.A3);
            }
            ps.WriteU32(c.SP + 40, c.A3);
        }
        // Phase three uses the same list head as the hit code. Each node whose +50 is not 8 uses
        // byte +19 as step i. +12 and +36 get the byte at 0x80180DE8 + i, and +24 and +48 that
        // value plus 32. +13 and +25 get the byte at 0x80180DF0 + i, and +37 and +49 that value
        // plus 32.
        c.V0 = 2148073472;
        c.V0 = ps.ReadU32(c.V0 + 28328);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936;
        c.V0 = c.V0 + 27292;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0)
        {
            c.A1 = 8;
        }
        else
        {
            c.A1 = 8;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.S0 + 50);
                if (c.V0 != c.A1)
                {
                    // The result slot at SP+48 is reused here only as scratch for the step.
                    c.A3 = ps.ReadU8(c.S0 + 19);
                    ps.WriteU8(c.SP + 48, (byte)c.A3);
                    c.A0 = ps.ReadU8(c.SP + 48);
                    c.At = 2149056512;
                    c.At = c.At + c.A0;
                    c.V0 = ps.ReadU8(c.At + 3560);
                    c.V1 = c.V0 + 32;
                    ps.WriteU8(c.S0 + 36, (byte)c.V0);
                    ps.WriteU8(c.S0 + 12, (byte)c.V0);
                    ps.WriteU8(c.S0 + 48, (byte)c.V1);
                    ps.WriteU8(c.S0 + 24, (byte)c.V1);
                    c.At = 2149056512;
                    c.At = c.At + c.A0;
                    c.V0 = ps.ReadU8(c.At + 3568);
                    c.A3 = c.A3 + 1;
                    ps.WriteU8(c.SP + 48, (byte)c.A3);
                    c.V1 = c.V0 + 32;
                    ps.WriteU8(c.S0 + 25, (byte)c.V0);
                    ps.WriteU8(c.S0 + 13, (byte)c.V0);
                    ps.WriteU8(c.S0 + 49, (byte)c.V1);
                    ps.WriteU8(c.S0 + 37, (byte)c.V1);
                    c.V0 = ps.ReadU8(c.SP + 48);
                    // Steps 0 through 6 are shown once each. When i + 1 reaches 7, +50 is set to 8
                    // instead, which makes the node eligible again for the hit-time search, and
                    // +19 keeps its old value.
                    c.V0 = c.V0 < 7 ? 1u : 0;
                    if (c.V0 == 0)
                    {
                        ps.WriteU16(c.S0 + 50, (ushort)c.A1);
                    }
                    else
                    {
                        c.A3 = ps.ReadU8(c.SP + 48);
                        ps.WriteU8(c.S0 + 19, (byte)c.A3);
                    }
                }
                c.S0 = ps.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        // Restores the saved registers and releases the frame. Every effect of this routine is
        // left in memory.
        c.RA = ps.ReadU32(c.SP + 92);
        c.FP = ps.ReadU32(c.SP + 88);
        c.S7 = ps.ReadU32(c.SP + 84);
        c.S6 = ps.ReadU32(c.SP + 80);
        c.S5 = ps.ReadU32(c.SP + 76);
        c.S4 = ps.ReadU32(c.SP + 72);
        c.S3 = ps.ReadU32(c.SP + 68);
        c.S2 = ps.ReadU32(c.SP + 64);
        c.S1 = ps.ReadU32(c.SP + 60);
        c.S0 = ps.ReadU32(c.SP + 56);
        c.SP = c.SP + 96;
    }
}
