/*
 * Runs one collision pass over two arrays of 0xBC-byte slots in PSMemory. The first loop scans 48
 * slots from 0x800733D8. For each one it stores the halfword at +0x3C as a word in a table at
 * 0x1F800000, and for slots that qualify it also stores a 16-byte box record (X, width, Y, height)
 * in a table at 0x1F8000C0, one entry per slot, so the two tables stay index-aligned. The second
 * loop scans 128 slots from 0x800762D8, decrements each slot's countdown bytes and builds its box.
 * It tests that box against the stored boxes of slots 1 to 47 whose table word shares bits with
 * it, then, if none matched, against slot 0; the first overlap adjusts the target's +0x3E value,
 * may obtain slots from RLIB_AllocEntity for the routine at 0x801A524C, and marks every part on
 * the target's +0x60 chain. A last pass steps the linked nodes reached from 0x80086FEC + 52 *
 * (word at 0x800973F8) through seven frames, while the frame slots at SP+0x10, +0x18, +0x20, +0x28
 * and +0x30 carry state between the labelled blocks.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled
{
    public static partial class SoTN_rlib
    {
        /// <summary>
        /// The JIT is told never to inline this method, so it keeps its own frame in .NET stack
        /// traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_HitDetection_Impl(CpuContext c, IMemory m)
        {
            // Every read and write below goes through this cast, so m must be a PSMemory or the
            // cast throws InvalidCastException; the plain IMemory is still what callees and
            // Interrupts.Poll receive.
            var ps = (PSMemory)m;
            // Reserves a 0x60-byte frame: the saved registers occupy +0x38 to +0x5C, and +0x10 to
            // +0x30 hold the locals that the labelled blocks share.
            c.SP -= 0x60;
            // A2 walks the word table at 0x1F800000 and S4 walks the 16-byte record table at
            // 0x1F8000C0; 48 words fill exactly 0xC0 bytes, so the record table starts right after
            // the word table.
            c.A2 = 0x1F800000;
            // S4 is spilled before the other registers because the very next step overwrites it
            // with the record table address.
            ps.WriteU32(c.SP + 0x48, c.S4);
            c.S4 = 0x1F800000;
            c.S4 |= 0xC0;
            // A3 is slot 0 at 0x800733D8; the loop keeps the current slot address at SP+0x28 and
            // reloads it from there each time it steps forward.
            c.A3 = 0x80070000;
            c.A3 += 0x33D8;
            c.V0 = 0x1;
            // RA, FP and S0 to S7 are all used as scratch below, so they are saved here and
            // restored from the same offsets before the method returns.
            ps.WriteU32(c.SP + 0x5C, c.RA);
            ps.WriteU32(c.SP + 0x58, c.FP);
            ps.WriteU32(c.SP + 0x54, c.S7);
            ps.WriteU32(c.SP + 0x50, c.S6);
            ps.WriteU32(c.SP + 0x4C, c.S5);
            ps.WriteU32(c.SP + 0x44, c.S3);
            ps.WriteU32(c.SP + 0x40, c.S2);
            ps.WriteU32(c.SP + 0x3C, c.S1);
            ps.WriteU32(c.SP + 0x38, c.S0);
            if (c.V0 == 0)
            {
                ps.WriteU32(c.SP + 0x28, c.A3);
            }
            else
            {
                ps.WriteU32(c.SP + 0x28, c.A3);
                // A1 points 0x47 into the slot, so A1-0xB is +0x3C, A1-0x45 is +0x02, A1-0x37 is
                // +0x10, A1-0x33 is +0x14, A1-0x41 is +0x06, A1-0x35 is +0x12, A1-1 is +0x46 and
                // A1 itself is +0x47.
                c.A1 = c.A3 + 0x47;
                while (true)
                {
                    // Interrupts.Poll is called at the top of every loop pass here and in each
                    // later loop, with the same context and memory the method received.
                    Interrupts.Poll(c, m);
                    // The halfword at +0x3C is stored as this slot's word in the table at
                    // 0x1F800000, zero included; the second loop ANDs it with its own bits and
                    // tests its bits 0x80 and 0x01.
                    c.V0 = ps.ReadU16(c.A1 - 0xB);
                    if (c.V0 == 0)
                    {
                        ps.WriteU32(c.A2, c.V0);
                    }
                    else
                    {
                        ps.WriteU32(c.A2, c.V0);
                        // A slot with bit 0x80 keeps its nonzero table word but gets no new
                        // record; control drops to SkipHitbox, so its record keeps whatever it
                        // held before.
                        c.V0 = c.V0 & 0x80;
                        if (c.V0 == 0)
                        {
                            // X starts as the signed halfword at +0x02 and is written to the
                            // record's first word now, then overwritten by the adjusted value
                            // below.
                            c.V1 = (uint)(short)ps.ReadU16(c.A1 - 0x45);
                            ps.WriteU32(c.S4, c.V1);
                            c.V0 = ps.ReadU16(c.A1 - 0x33);
                            // A nonzero halfword at +0x14 subtracts the signed offset at +0x10,
                            // zero adds it: with +0x02 = 100 and +0x10 = 8, X becomes 92 or 108.
                            if (c.V0 != 0)
                            {
                                c.V0 = (uint)(short)ps.ReadU16(c.A1 - 0x37);
                                c.V0 = c.V1 - c.V0;
                            }
                            else
                            {
                                c.V0 = (uint)(short)ps.ReadU16(c.A1 - 0x37);
                                c.V0 = c.V0 + c.V1;
                            }
                            ps.WriteU32(c.S4, c.V0);
                            c.A0 = (uint)(short)ps.ReadU16(c.A1 - 0x41);
                            c.V1 = (uint)(short)ps.ReadU16(c.A1 - 0x35);
                            // Adding 0x20 and comparing unsigned against 0x141 passes only X from
                            // -32 to 288: X = 108 gives 140 and passes, while X = -40 wraps to a
                            // huge value and fails.
                            c.V0 = ps.ReadU32(c.S4);
                            c.V0 += 0x20;
                            c.V0 = (c.V0 < 0x141) ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                // Y is the sum of the signed halfwords at +0x06 and +0x12; it is
                                // computed on both paths because a passing record stores it.
                                c.S3 = c.A0 + c.V1;
                            }
                            else
                            {
                                c.S3 = c.A0 + c.V1;
                                c.V0 = c.S3 + 0x20;
                                // Y must also lie in -32 to 256 by the same unsigned trick, and
                                // both bytes +0x46 and +0x47 must be nonzero; V1 keeps the +0x46
                                // byte for the record.
                                c.V0 = (c.V0 < 0x121) ? 1u : 0u;
                                if (c.V0 != 0)
                                {
                                    c.V1 = ps.ReadU8(c.A1 - 1);
                                    if (c.V1 != 0)
                                    {
                                        c.V0 = ps.ReadU8(c.A1);
                                        if (c.V0 != 0) goto StoreHitbox;
                                    }
                                }
                            }
                            // Any failed test clears this slot's table word to 0, so the second
                            // loop never tests this slot's record, since a zero word matches no
                            // bits.
                            ps.WriteU32(c.A2, 0x0);
                            goto SkipHitbox;
                        StoreHitbox:
                            c.S4 += 4;
                            ps.WriteU32(c.S4, c.V1);
                            c.S4 += 4;
                            ps.WriteU32(c.S4, c.S3);
                            // The +0x47 byte is read again because V0 was overwritten by the range
                            // tests.
                            c.V0 = ps.ReadU8(c.A1);
                            c.S4 += 4;
                            ps.WriteU32(c.S4, c.V0);
                            c.S4 += 4;
                            goto NextHitbox;
                        }
                    }
                SkipHitbox:
                    c.S4 += 16;
                NextHitbox:
                    c.A2 += 4;
                    c.A1 += 0xBC;
                    // A3 is reloaded from SP+0x28 and the next slot address is written back there
                    // only while the loop continues.
                    c.A3 = ps.ReadU32(c.SP + 0x28);
                    c.V0 = 0x80070000;
                    c.V0 += 0x5718;
                    c.A3 += 0xBC;
                    c.V0 = (c.A3 < c.V0) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    ps.WriteU32(c.SP + 0x28, c.A3);
                }
                // SP+0x28 is left at the end address here; the second loop overwrites it at once.
                ps.WriteU32(c.SP + 0x28, c.A3);
            }
            // The second loop runs from 0x800762D8 up to 0x8007C0D8 in 0xBC steps, which is 128
            // slots. SP+0x28 holds the current slot for every block below, because A3 is reused as
            // scratch.
            c.A3 = 0x80070000;
            c.A3 += 0x62D8;
            c.V0 = 0x1;
            if (c.V0 == 0)
            {
                ps.WriteU32(c.SP + 0x28, c.A3);
            }
            else
            {
                ps.WriteU32(c.SP + 0x28, c.A3);
                // S7 points 0x3E into the current slot: S7-0x3C is +0x02, S7-0x38 is +0x06,
                // S7-0x2E is +0x10, S7-0x2C is +0x12, S7-0x2A is +0x14, S7-0xA is +0x34, S7-0x2 is
                // +0x3C, S7+0x8 and S7+0x9 are +0x46 and +0x47, and S7+0x1E is +0x5C.
                c.S7 = c.A3 + 0x3E;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // S5 keeps the slot's halfword at +0x3C for the whole pass. A zero S5, or a
                    // zero byte at +0x46 or +0x47, sends the slot straight to NextEnemy.
                    c.S5 = ps.ReadU16(c.S7 - 0x2);
                    if (c.S5 != 0)
                    {
                        c.V0 = ps.ReadU8(c.S7 + 0x8);
                        if (c.V0 != 0)
                        {
                            c.V0 = ps.ReadU8(c.S7 + 0x9);
                            if (c.V0 != 0)
                            {
                                // Bit 0x100 of the word at +0x34 also skips the slot, and it does
                                // so before the countdown loop, so that slot's countdown bytes are
                                // not decremented this pass.
                                c.V0 = ps.ReadU32(c.S7 - 0xA);
                                c.V0 = c.V0 & 0x100;
                                if (c.V0 != 0)
                                {
                                    c.S0 = 0;
                                }
                                else
                                {
                                    // Eleven countdown bytes at +0x6D to +0x77 each drop by one
                                    // per pass and stop at zero. The attack scan ignores any slot
                                    // whose halfword at +0x3A selects one of these bytes while it
                                    // is nonzero.
                                    c.S0 = 0;
                                    do
                                    {
                                        Interrupts.Poll(c, m);
                                        c.A3 = ps.ReadU32(c.SP + 0x28);
                                        // S0 counts from 0 to 10 and is masked to 16 bits before
                                        // use, so the loop touches only bytes +0x6D through +0x77.
                                        c.V0 = c.S0 & 0xFFFF;
                                        c.V1 = c.A3 + c.V0;
                                        c.V0 = ps.ReadU8(c.V1 + 0x6D);
                                        if (c.V0 == 0)
                                        {
                                            c.S0 += 1;
                                        }
                                        else
                                        {
                                            c.S0 += 1;
                                            c.V0 = ps.ReadU8(c.V1 + 0x6D);
                                            c.V0 = c.V0 - 1;
                                            ps.WriteU8(c.V1 + 0x6D, (byte)c.V0);
                                        }
                                        c.V0 = c.S0 & 0xFFFF;
                                        c.V0 = (c.V0 < 0xB) ? 1u : 0u;
                                    } while (c.V0 != 0);
                                    // X is built as in the first loop from the halfwords at +0x02
                                    // and +0x10, with +0x14 choosing subtract or add; here the
                                    // parts are read unsigned, which gives the same low 16 bits.
                                    c.V0 = ps.ReadU16(c.S7 - 0x2A);
                                    // S6 holds X from here until the damage code replaces it with
                                    // the midpoint.
                                    c.S6 = ps.ReadU16(c.S7 - 0x3C);
                                    if (c.V0 == 0) goto FacingRight;
                                    c.V0 = ps.ReadU16(c.S7 - 0x2E);
                                    c.V0 = c.S6 - c.V0;
                                    goto HaveX;
                                // HitImmune is reached only by the goto inside the attack scan,
                                // for a matching slot whose table word has bit 0x80. No box test
                                // is made: A3 = 0xFF sets the hit byte at SP+0x30, and +0x44 gets
                                // that slot's +0x6A masked to its low 7 bits.
                                HitImmune:
                                    Interrupts.Poll(c, m);
                                    c.V0 = ps.ReadU16(c.FP + 0x6A);
                                    ps.WriteU8(c.SP + 0x30, (byte)c.A3);
                                    c.V0 = c.V0 & 0x7F;
                                    ps.WriteU16(c.S7 + 0x6, (ushort)c.V0);
                                    goto CheckPlayerBody;
                                FacingRight:
                                    c.V0 = ps.ReadU16(c.S7 - 0x2E);
                                    c.V0 = c.S6 + c.V0;
                                HaveX:
                                    c.S6 = c.V0;
                                    // Adding 0x1F and comparing the low 16 bits against 0x13F
                                    // passes X from -31 to 287: 287 gives 0x13E and passes, 288
                                    // gives 0x13F and fails. This window is one narrower at each
                                    // end than the first loop's.
                                    c.V0 = c.S6 + 0x1F;
                                    c.V0 = c.V0 & 0xFFFF;
                                    // Y adds the halfwords at +0x06 and +0x12 and is stored at
                                    // SP+0x10 on both paths.
                                    c.A0 = ps.ReadU16(c.S7 - 0x38);
                                    c.V1 = ps.ReadU16(c.S7 - 0x2C);
                                    c.V0 = (c.V0 < 0x13F) ? 1u : 0u;
                                    c.A0 = c.A0 + c.V1;
                                    if (c.V0 == 0)
                                    {
                                        // SP+0x10 keeps Y as 16 bits; every later overlap test and
                                        // position write reads it from there.
                                        ps.WriteU16(c.SP + 0x10, (ushort)c.A0);
                                        goto NextEnemy;
                                    }
                                    ps.WriteU16(c.SP + 0x10, (ushort)c.A0);
                                    c.V0 = c.A0 + 0x1F;
                                    c.V0 = c.V0 & 0xFFFF;
                                    // Y must lie in -31 to 255 by the same test. A slot outside
                                    // either window skips all tests this pass, although its
                                    // countdowns were already decremented.
                                    c.V0 = (c.V0 < 0x11F) ? 1u : 0u;
                                    if (c.V0 == 0)
                                    {
                                        // S2 keeps only bits 0x3E of S5. These are matched against
                                        // the other slots' table words, so bit 0x01 and bits 0x80
                                        // and above never select an attacker here.
                                        c.S2 = c.S5 & 0x3E;
                                        goto NextEnemy;
                                    }
                                    c.S2 = c.S5 & 0x3E;
                                    // SP+0x30 starts at 0, meaning no hit. It becomes 0xFF when a
                                    // hit is found, and the damage code later reuses it for the
                                    // byte copied to +0x49.
                                    ps.WriteU8(c.SP + 0x30, 0x0);
                                    c.V0 = ps.ReadU8(c.S7 + 0x9);
                                    c.V1 = ps.ReadU8(c.S7 + 0x8);
                                    // S3 and SP+0x20 hold the +0x47 and +0x46 sizes minus one; the
                                    // overlap tests add them to the other box's sizes.
                                    c.S3 = c.V0 - 1;
                                    c.V1 = c.V1 - 1;
                                    // With no bits in 0x3E the attack scan is skipped, and only
                                    // the slot-0 test under CheckPlayerBody can produce a hit.
                                    if (c.S2 == 0)
                                    {
                                        ps.WriteU32(c.SP + 0x20, c.V1);
                                    }
                                    else
                                    {
                                        ps.WriteU32(c.SP + 0x20, c.V1);
                                        // The scan starts one entry in, at table word 0x1F800004,
                                        // record 0x1F8000D0 and slot 0x80073494, so slot 0 is
                                        // never matched here; CheckPlayerBody tests it separately.
                                        c.A2 = 0x1F800000;
                                        c.A2 |= 0x4;
                                        c.S4 = 0x1F800000;
                                        c.FP = 0x80070000;
                                        c.FP += 0x3494;
                                        c.V0 = 0x1;
                                        if (c.V0 == 0)
                                        {
                                            c.S4 |= 0xD0;
                                        }
                                        else
                                        {
                                            c.S4 |= 0xD0;
                                            // S1 = FP + 0x48, so S1-0x14 is FP+0x34, S1-0xE is
                                            // FP+0x3A, S1+0x22 is FP+0x6A and S1+0x70 is FP+0xB8.
                                            c.S1 = c.FP + 0x48;
                                            while (true)
                                            {
                                                Interrupts.Poll(c, m);
                                                // A slot qualifies only if its table word shares a
                                                // bit with S2; otherwise control goes to the bottom
                                                // of the loop, where A2 and S4 each step one entry.
                                                c.V1 = ps.ReadU32(c.A2);
                                                c.V0 = c.S2 & 0xFFFF;
                                                c.V0 = c.V0 & c.V1;
                                                if (c.V0 != 0)
                                                {
                                                    // The other slot's halfword at +0x3A picks one of
                                                    // this slot's countdown bytes. While that byte is
                                                    // nonzero the other slot is passed over, so it
                                                    // cannot hit again until the byte has counted down
                                                    // to zero.
                                                    c.V0 = ps.ReadU16(c.S1 - 0xE);
                                                    c.A3 = ps.ReadU32(c.SP + 0x28);
                                                    c.V0 = c.A3 + c.V0;
                                                    // A3 is reloaded from SP+0x28 because inside this
                                                    // loop the same register also carries 0xFF and the
                                                    // SP+0x20 size.
                                                    c.V0 = ps.ReadU8(c.V0 + 0x6D);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = c.V1 & 0x80;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = c.V1 & 0x80;
                                                        if (c.V0 != 0)
                                                        {
                                                            // 0xFF in A3 is the byte that HitImmune and
                                                            // StoreHitType later write to SP+0x30.
                                                            c.A3 = 0xFF;
                                                            goto HitImmune;
                                                        }
                                                        c.A3 = 0xFF;
                                                        // For X, sum = record width + (own width - 1) and dx
                                                        // = record X - X. The test keeps the hit only if the
                                                        // 16-bit value dx + sum is at most 2 * sum, which
                                                        // means -sum <= dx <= sum. With sum 15, dx = -10
                                                        // gives 5, a hit; dx = 20 gives 35 > 30 and dx = -20
                                                        // wraps to 0xFFFB, both misses.
                                                        c.V0 = ps.ReadU16(c.S4);
                                                        c.S4 += 4;
                                                        c.V1 = ps.ReadU32(c.S4);
                                                        c.A3 = ps.ReadU32(c.SP + 0x20);
                                                        c.V1 = c.A3 + c.V1;
                                                        c.V0 = c.V0 - c.S6;
                                                        c.V0 = c.V0 + c.V1;
                                                        // Storing to SP+0x18 and reading it back as a
                                                        // halfword cuts the value to 16 bits, which makes a
                                                        // negative result wrap to a large unsigned value and
                                                        // fail.
                                                        ps.WriteU16(c.SP + 0x18, (ushort)c.V0);
                                                        c.V0 = ps.ReadU16(c.SP + 0x18);
                                                        // The doubled sum is the upper bound of the window,
                                                        // which accepts 2 * sum + 1 values of dx.
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                        if (c.V0 != 0)
                                                        {
                                                            // On an X miss S4 steps 4 here and 8 more below,
                                                            // which with the earlier 4 moves it the full 16
                                                            // bytes to the next record.
                                                            c.S4 += 4;
                                                        }
                                                        else
                                                        {
                                                            c.S4 += 4;
                                                            // The Y test mirrors the X test, using the record's
                                                            // Y and height words, the slot's Y from SP+0x10 and
                                                            // the height minus one in S3.
                                                            c.V0 = ps.ReadU16(c.S4);
                                                            c.S4 += 4;
                                                            c.V1 = ps.ReadU32(c.S4);
                                                            c.A3 = ps.ReadU16(c.SP + 0x10);
                                                            c.V1 = c.S3 + c.V1;
                                                            c.V0 = c.V0 - c.A3;
                                                            c.V0 = c.V0 + c.V1;
                                                            ps.WriteU16(c.SP + 0x18, (ushort)c.V0);
                                                            c.V0 = ps.ReadU16(c.SP + 0x18);
                                                            c.V1 = c.V1 << 1;
                                                            c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                            if (c.V0 != 0)
                                                            {
                                                                // A Y miss has now stepped S4 by 4 four times, 16 in
                                                                // all, so only A2 still needs its step.
                                                                c.S4 += 4;
                                                            }
                                                            else
                                                            {
                                                                // After a full overlap S4 sits on the next record;
                                                                // the damage code later moves it back 16 bytes to
                                                                // reread this record's X and Y.
                                                                c.S4 += 4;
                                                                // A0 takes the matched slot's halfword at +0x6A; its
                                                                // low 7 bits become the type stored at the current
                                                                // slot's +0x44.
                                                                c.A0 = ps.ReadU16(c.S1 + 0x22);
                                                                c.V0 = ps.ReadU32(c.S1 - 0x14);
                                                                c.V1 = ps.ReadU32(c.S7 - 0xA);
                                                                // If bit 0x100000 is set in both slots' +0x34 words,
                                                                // only the type and the hit byte are stored; the
                                                                // writes to the matched slot's +0x48 and +0xB8 and
                                                                // the calls below are skipped.
                                                                c.V0 = c.V0 & c.V1;
                                                                c.V1 = 0x100000;
                                                                c.V0 = c.V0 & c.V1;
                                                                if (c.V0 != 0)
                                                                {
                                                                    c.S0 = c.A0 & 0x7F;
                                                                }
                                                                else
                                                                {
                                                                    c.S0 = c.A0 & 0x7F;
                                                                    // The matched slot stores the current slot's address
                                                                    // at its +0xB8 and gets 3 at +0x48 when S5 has bit
                                                                    // 0x08, otherwise 1.
                                                                    c.A3 = ps.ReadU32(c.SP + 0x28);
                                                                    c.V0 = c.S5 & 0x8;
                                                                    if (c.V0 == 0)
                                                                    {
                                                                        ps.WriteU32(c.S1 + 0x70, c.A3);
                                                                    }
                                                                    else
                                                                    {
                                                                        ps.WriteU32(c.S1 + 0x70, c.A3);
                                                                        c.A3 = 0x3;
                                                                        ps.WriteU8(c.S1, (byte)c.A3);
                                                                        goto HitFlagSet;
                                                                    }
                                                                    c.V0 = 0x1;
                                                                    ps.WriteU8(c.S1, (byte)c.V0);
                                                                HitFlagSet:
                                                                    c.V0 = c.S0 & 0xFFFF;
                                                                    c.A3 = 0x3;
                                                                    if (c.V0 != c.A3)
                                                                    {
                                                                        c.V1 = c.S0 & 0xFFFF;
                                                                    }
                                                                    else
                                                                    {
                                                                        c.V1 = c.S0 & 0xFFFF;
                                                                        c.V0 = ps.ReadU32(c.S7 - 0xA);
                                                                        c.V0 = c.V0 & 0x8000;
                                                                        if (c.V0 == 0)
                                                                        {
                                                                            c.V0 = 0x4;
                                                                            goto CheckType4;
                                                                        }
                                                                        c.V0 = 0x4;
                                                                        c.V0 = 0x80040000;
                                                                        // The call target is read from the word at
                                                                        // 0x8003C7DC each time, so it is whatever that word
                                                                        // holds at the moment of the call.
                                                                        c.V0 = ps.ReadU32(c.V0 - 0x3824);
                                                                        c.A0 = 0x611;
                                                                        // Each call first loads RA with a return address,
                                                                        // the value a MIPS jal would leave there.
                                                                        c.RA = 0x801A3350;
                                                                        Dispatcher.Call(c, m, c.V0);
                                                                        c.V0 = 0x2;
                                                                        ps.WriteU8(c.S1, (byte)c.V0);
                                                                        c.V1 = c.S0 & 0xFFFF;
                                                                    }
                                                                    c.V0 = 0x4;
                                                                CheckType4:
                                                                    if (c.V1 != c.V0)
                                                                    {
                                                                        c.A3 = 0xFF;
                                                                        goto StoreHitType;
                                                                    }
                                                                    c.A3 = 0xFF;
                                                                    c.V0 = ps.ReadU32(c.S7 - 0xA);
                                                                    c.V0 = c.V0 & 0x4000;
                                                                    if (c.V0 == 0) goto StoreHitType;
                                                                    c.V0 = 0x80040000;
                                                                    c.V0 = ps.ReadU32(c.V0 - 0x3824);
                                                                    c.A0 = 0x611;
                                                                    c.RA = 0x801A3390;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 0x2;
                                                                    ps.WriteU8(c.S1, (byte)c.V0);
                                                                }
                                                                c.A3 = 0xFF;
                                                            StoreHitType:
                                                                ps.WriteU16(c.S7 + 0x6, (ushort)c.S0);
                                                                ps.WriteU8(c.SP + 0x30, (byte)c.A3);
                                                                goto CheckPlayerBody;
                                                            }
                                                            // A2 steps here after an X or Y miss; S4 has already
                                                            // been moved to the next record.
                                                            c.A2 += 4;
                                                            goto NextAttack;
                                                        }
                                                        c.A2 += 4;
                                                        c.S4 += 8;
                                                        goto NextAttack;
                                                    }
                                                }
                                                // Slots that share no bits with S2, or are blocked
                                                // by a nonzero countdown byte, skip both tests and
                                                // step A2 and S4 by a whole entry.
                                                c.A2 += 4;
                                                c.S4 += 16;
                                            NextAttack:
                                                c.FP += 0xBC;
                                                c.V0 = 0x80070000;
                                                c.V0 += 0x5718;
                                                c.V0 = (c.FP < c.V0) ? 1u : 0u;
                                                if (c.V0 == 0) break;
                                                c.S1 += 0xBC;
                                            }
                                            c.S1 += 0xBC;
                                        }
                                    }
                                CheckPlayerBody:
                                    c.V0 = c.S5 & 0x1;
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = ps.ReadU8(c.SP + 0x30);
                                        if (c.V0 != 0)
                                        {
                                            c.A2 = 0x1F800000;
                                            goto ApplyHit;
                                        }
                                        c.A2 = 0x1F800000;
                                        // FP is set to slot 0 at 0x800733D8, so after an overlap
                                        // the code under ApplyHit reads slot 0's fields just as it
                                        // reads a matched slot's.
                                        c.FP = 0x80070000;
                                        c.FP += 0x33D8;
                                        c.V0 = 0x80070000;
                                        // The halfword at 0x80073412 is slot 0's +0x3A. As in the
                                        // attack scan, it picks the countdown byte that must be
                                        // zero before slot 0 is tested.
                                        c.V0 = ps.ReadU16(c.V0 + 0x3412);
                                        c.A3 = ps.ReadU32(c.SP + 0x28);
                                        c.S4 = 0x1F800000;
                                        c.V0 = c.A3 + c.V0;
                                        c.V0 = ps.ReadU8(c.V0 + 0x6D);
                                        if (c.V0 != 0)
                                        {
                                            c.S4 |= 0xC0;
                                        }
                                        else
                                        {
                                            c.S4 |= 0xC0;
                                            // Slot 0 is tested only when its table word has bit
                                            // 0x01. The tests read its record directly at
                                            // 0x1F8000C0 to 0x1F8000CC.
                                            c.V0 = ps.ReadU32(c.A2);
                                            c.V0 = c.V0 & 0x1;
                                            if (c.V0 != 0)
                                            {
                                                // S4 is rebuilt from 0x1F800000 and ORed with 0xC0,
                                                // 0xC8 or 0xD0 rather than stepped, so after a full
                                                // overlap it is 0x1F8000D0.
                                                c.V0 = ps.ReadU16(c.S4);
                                                c.S4 = 0x1F800000;
                                                c.V1 = 0x1F800000;
                                                // The record's width word at 0x1F8000C4, and the
                                                // height word at 0x1F8000CC below, feed the same
                                                // window test as in the attack scan, with the slot's
                                                // own sizes minus one added.
                                                c.V1 = ps.ReadU32(c.V1 + 0xC4);
                                                c.A3 = ps.ReadU32(c.SP + 0x20);
                                                c.V1 = c.A3 + c.V1;
                                                c.V0 = c.V0 - c.S6;
                                                c.V0 = c.V0 + c.V1;
                                                ps.WriteU16(c.SP + 0x18, (ushort)c.V0);
                                                c.V0 = ps.ReadU16(c.SP + 0x18);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                if (c.V0 != 0)
                                                {
                                                    c.S4 |= 0xC8;
                                                }
                                                else
                                                {
                                                    c.S4 |= 0xC8;
                                                    c.V0 = ps.ReadU16(c.S4);
                                                    c.S4 = 0x1F800000;
                                                    c.V1 = 0x1F800000;
                                                    c.V1 = ps.ReadU32(c.V1 + 0xCC);
                                                    c.A3 = ps.ReadU16(c.SP + 0x10);
                                                    c.V1 = c.S3 + c.V1;
                                                    c.V0 = c.V0 - c.A3;
                                                    c.V0 = c.V0 + c.V1;
                                                    ps.WriteU16(c.SP + 0x18, (ushort)c.V0);
                                                    c.V0 = ps.ReadU16(c.SP + 0x18);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.S4 |= 0xD0;
                                                    }
                                                    else
                                                    {
                                                        c.S4 |= 0xD0;
                                                        // When the slot's signed +0x40 is nonzero and
                                                        // greater than slot 0's signed +0x3E at 0x80073416,
                                                        // slot 0 gets: this slot's address at +0xB8, 3 or 1
                                                        // at +0x48 by bit 0x08 of S5, and this slot's +0x42
                                                        // and +0x40 copied into its +0x44 and +0x3E.
                                                        c.V1 = (uint)(short)ps.ReadU16(c.S7 + 0x2);
                                                        if (c.V1 != 0)
                                                        {
                                                            c.V0 = 0x80070000;
                                                            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x3416);
                                                            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                                                            if (c.V0 == 0)
                                                            {
                                                                c.V0 = c.S5 & 0x8;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = c.S5 & 0x8;
                                                                c.A3 = ps.ReadU32(c.SP + 0x28);
                                                                c.At = 0x80070000;
                                                                ps.WriteU32(c.At + 0x3490, c.A3);
                                                                if (c.V0 == 0)
                                                                {
                                                                    c.A3 = 0x3;
                                                                }
                                                                else
                                                                {
                                                                    c.A3 = 0x3;
                                                                    c.At = 0x80070000;
                                                                    ps.WriteU8(c.At + 0x3420, (byte)c.A3);
                                                                    goto PlayerHitFlagSet;
                                                                }
                                                                c.V0 = 0x1;
                                                                c.At = 0x80070000;
                                                                ps.WriteU8(c.At + 0x3420, (byte)c.V0);
                                                            PlayerHitFlagSet:
                                                                c.V0 = ps.ReadU16(c.S7 + 0x4);
                                                                ps.WriteU16(c.FP + 0x44, (ushort)c.V0);
                                                                c.V0 = ps.ReadU16(c.S7 + 0x2);
                                                                ps.WriteU16(c.FP + 0x3E, (ushort)c.V0);
                                                            }
                                                        }
                                                        // Every overlap with slot 0, whatever the +0x40 test
                                                        // decided, sets the hit byte, writes 0x80 to this
                                                        // slot's +0x48 and sets its +0x44 to slot 0's +0x6A
                                                        // masked to 7 bits.
                                                        c.A3 = 0xFF;
                                                        ps.WriteU8(c.SP + 0x30, (byte)c.A3);
                                                        c.V1 = ps.ReadU16(c.FP + 0x6A);
                                                        c.V0 = 0x80;
                                                        ps.WriteU8(c.S7 + 0xA, (byte)c.V0);
                                                        c.V1 = c.V1 & 0x7F;
                                                        ps.WriteU16(c.S7 + 0x6, (ushort)c.V1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Slots without a hit from either test end here and go to
                                    // NextEnemy.
                                    c.V0 = ps.ReadU8(c.SP + 0x30);
                                    if (c.V0 == 0) goto NextEnemy;
                                ApplyHit:
                                    c.A0 = ps.ReadU32(c.S7 + 0x1E);
                                    if (c.A0 == 0)
                                    {
                                        c.S3 = c.A0;
                                    }
                                    else
                                    {
                                        c.S3 = c.A0;
                                        c.V0 = ps.ReadU16(c.S7 + 0x6);
                                        ps.WriteU16(c.S3 + 0x44, (ushort)c.V0);
                                        c.V0 = ps.ReadU8(c.S7 + 0xA);
                                        ps.WriteU8(c.S3 + 0x48, (byte)c.V0);
                                        goto HaveTarget;
                                    }
                                    c.S3 = ps.ReadU32(c.SP + 0x28);
                                HaveTarget:
                                    c.V0 = ps.ReadU32(c.S3 + 0x34);
                                    c.V0 = c.V0 & 0x100;
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = ps.ReadU8(c.SP + 0x30);
                                        if (c.V0 != 0)
                                        {
                                            // The hit type, FP's +0x6A masked to 7 bits, is kept
                                            // at SP+0x18 because the drop code after EnemyKilled
                                            // reads it back from there.
                                            c.V0 = ps.ReadU16(c.FP + 0x6A);
                                            c.V0 = c.V0 & 0x7F;
                                            ps.WriteU16(c.SP + 0x18, (ushort)c.V0);
                                            c.V1 = ps.ReadU16(c.SP + 0x18);
                                            c.V0 = 0x2;
                                            // Type 2, or type 6 when S5 has bit 0x20, obtains a
                                            // new slot. The new slot, kind 7 and the current slot
                                            // are passed to the routine at 0x801A524C.
                                            if (c.V1 == c.V0)
                                            {
                                                c.V0 = 0x6;
                                            }
                                            else
                                            {
                                                c.V0 = 0x6;
                                                if (c.V1 != c.V0)
                                                {
                                                    c.V0 = c.S5 & 0x20;
                                                    goto MarkBestiary;
                                                }
                                                c.V0 = c.S5 & 0x20;
                                                if (c.V0 == 0) goto MarkBestiary;
                                            }
                                            c.A0 = 0x80080000;
                                            c.A0 -= 0x56A8;
                                            // RLIB_AllocEntity gets the start in A0 and the end in
                                            // A1. 0x8007A958 to 0x8007C0D8 spans 0x1780 bytes, the
                                            // last 32 of the 128 slots this loop scans.
                                            c.A1 = c.A0 + 0x1780;
                                            c.RA = 0x801A35DC;
                                            RLIB_AllocEntity(c, m);
                                            c.S1 = c.V0;
                                            // A zero result means no slot was obtained, and the
                                            // call at 0x801A524C is skipped.
                                            if (c.S1 == 0)
                                            {
                                                c.A0 = 0x7;
                                            }
                                            else
                                            {
                                                c.A0 = 0x7;
                                                c.A1 = ps.ReadU32(c.SP + 0x28);
                                                c.A2 = c.S1;
                                                c.RA = 0x801A35F4;
                                                Dispatcher.Call(c, m, 0x801A524C);
                                            }
                                        MarkBestiary:
                                            c.V0 = ps.ReadU16(c.S3 + 0x3A);
                                            c.V0 = c.V0 << 1;
                                            c.At = 0x80180000;
                                            c.At += c.V0;
                                            c.S5 = ps.ReadU16(c.At + 0xC60);
                                            if (c.S5 == 0)
                                            {
                                                c.V0 = 0xFFFF;
                                            }
                                            else
                                            {
                                                c.V0 = 0xFFFF;
                                                // Adding 0xFFFF and then masking to 16 bits
                                                // subtracts one. The bit number is taken before the
                                                // mask, which gives the same low three bits.
                                                c.V0 = c.S5 + c.V0;
                                                c.A1 = c.V0 & 0x7;
                                                c.A0 = 0x1;
                                                c.V0 = c.V0 & 0xFFFF;
                                                c.V0 = c.V0 >> 3;
                                                c.At = 0x80040000;
                                                c.At += c.V0;
                                                c.V1 = ps.ReadU8(c.At - 0x4084);
                                                // The shift count is masked with 0x1F, as a MIPS
                                                // variable shift does; here it is at most 7.
                                                c.A0 = c.A0 << ((int)c.A1 & 0x1F);
                                                c.V1 = c.V1 | c.A0;
                                                c.At = 0x80040000;
                                                c.At += c.V0;
                                                ps.WriteU8(c.At - 0x4084, (byte)c.V1);
                                            }
                                            // If bit 0x02 of byte 0x80097973 is set and the target
                                            // lacks bit 0x1000000 at +0x34, the first word of the
                                            // target's 40-byte record goes to
                                            // RLIB_BottomCornerText. The bit is then set, so this
                                            // runs at most once per target while the bit stays
                                            // set.
                                            c.V0 = 0x80090000;
                                            c.V0 = ps.ReadU8(c.V0 + 0x7973);
                                            c.V0 = c.V0 & 0x2;
                                            if (c.V0 == 0)
                                            {
                                                c.S1 = 0x1000000;
                                            }
                                            else
                                            {
                                                c.S1 = 0x1000000;
                                                c.V0 = ps.ReadU32(c.S3 + 0x34);
                                                c.V0 = c.V0 & c.S1;
                                                if (c.V0 == 0)
                                                {
                                                    c.S0 = 0x80090000;
                                                    c.S0 += 0x7410;
                                                    // A nonzero word at 0x80097410 is handled first: the
                                                    // function pointer at 0x8003C7B4 is called with A0 =
                                                    // the word at 0x80097414, and 0x80097410 is then
                                                    // cleared.
                                                    c.V0 = ps.ReadU32(c.S0);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.A0 = 0x80090000;
                                                        c.A0 = ps.ReadU32(c.A0 + 0x7414);
                                                        c.V0 = 0x80040000;
                                                        c.V0 = ps.ReadU32(c.V0 - 0x384C);
                                                        c.RA = 0x801A36AC;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        ps.WriteU32(c.S0, 0x0);
                                                    }
                                                    // The record address is base + 40 * index, with the
                                                    // base word read from 0x8003C808 and the index taken
                                                    // from +0x3A, computed as ((i << 2) + i) << 3; index
                                                    // 3 gives offset 120.
                                                    c.V1 = ps.ReadU16(c.S3 + 0x3A);
                                                    c.V0 = c.V1 << 2;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.V1 = 0x80040000;
                                                    c.V1 = ps.ReadU32(c.V1 - 0x37F8);
                                                    c.V0 = c.V0 << 3;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.A0 = ps.ReadU32(c.V0);
                                                    c.A1 = 0x0;
                                                    c.RA = 0x801A36DC;
                                                    RLIB_BottomCornerText(c, m);
                                                    c.V0 = ps.ReadU32(c.S3 + 0x34);
                                                    c.V0 = c.V0 | c.S1;
                                                    ps.WriteU32(c.S3 + 0x34, c.V0);
                                                }
                                            }
                                            // SP+0x30 is cleared on both paths and from here holds
                                            // the byte later copied to each part's +0x49. Bit 0x08
                                            // of this slot's +0x3C together with bit 0x04 of FP's
                                            // +0x3C jumps straight to EnemyKilled, leaving +0x3E
                                            // unchanged.
                                            c.V0 = ps.ReadU16(c.S7 - 0x2);
                                            c.V0 = c.V0 & 0x8;
                                            if (c.V0 == 0)
                                            {
                                                ps.WriteU8(c.SP + 0x30, 0x0);
                                            }
                                            else
                                            {
                                                ps.WriteU8(c.SP + 0x30, 0x0);
                                                c.V0 = ps.ReadU16(c.FP + 0x3C);
                                                c.V0 = c.V0 & 0x4;
                                                if (c.V0 != 0) goto EnemyKilled;
                                            }
                                            // A target whose signed +0x3E is already zero also
                                            // goes straight to EnemyKilled.
                                            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x3E);
                                            if (c.V0 != 0)
                                            {
                                                // When FP's signed +0x40 is nonzero, a marker node
                                                // is placed. If FP's +0x3C lacks bit 0x80, the
                                                // position first becomes the midpoint between this
                                                // slot's box and FP's record.
                                                c.V0 = (uint)(short)ps.ReadU16(c.FP + 0x40);
                                                if (c.V0 == 0)
                                                {
                                                    c.S5 = 0;
                                                }
                                                else
                                                {
                                                    c.S5 = 0;
                                                    c.V0 = ps.ReadU16(c.FP + 0x3C);
                                                    c.V0 = c.V0 & 0x80;
                                                    if (c.V0 == 0)
                                                    {
                                                        // S4 moves back 16 bytes to the matched record's X;
                                                        // after the slot-0 test it was 0x1F8000D0, so it
                                                        // reaches 0x1F8000C0.
                                                        c.S4 -= 16;
                                                        c.V0 = ps.ReadU16(c.S4);
                                                        c.S4 += 8;
                                                        c.A3 = ps.ReadU16(c.SP + 0x10);
                                                        // The X sum is sign-extended from 16 bits and its
                                                        // sign bit added before the shift, so the low 16
                                                        // bits hold the half rounded toward zero: 100 and
                                                        // 111 give 105, and a sum of -5 gives -2.
                                                        c.V0 = c.S6 + c.V0;
                                                        c.V0 = c.V0 << 16;
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        // The Y midpoint uses the record's Y word 8 bytes on
                                                        // and the Y from SP+0x10, and it replaces SP+0x10,
                                                        // so every later Y write uses the midpoint.
                                                        c.V0 = ps.ReadU16(c.S4);
                                                        c.S6 = c.V1 >> 1;
                                                        c.V0 = c.A3 + c.V0;
                                                        c.V0 = c.V0 << 16;
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V1 = c.V1 >> 1;
                                                        ps.WriteU16(c.SP + 0x10, (ushort)c.V1);
                                                    }
                                                    // The list head is 0x80086FEC + 52 * w, with w the
                                                    // word at 0x800973F8: the shifts and adds compute
                                                    // ((w * 3) << 2 + w) << 2. For example w = 2 gives
                                                    // 0x80087054.
                                                    c.V0 = 0x80090000;
                                                    c.V0 = ps.ReadU32(c.V0 + 0x73F8);
                                                    c.V1 = c.V0 << 1;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 << 2;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 << 2;
                                                    c.V0 = 0x80080000;
                                                    c.V0 += 0x6FEC;
                                                    c.S0 = c.V1 + c.V0;
                                                    // The walk follows each node's first word. It stops
                                                    // at a zero link or at the first node whose +0x32 is
                                                    // 8, and only that node is set up.
                                                    if (c.S0 != 0)
                                                    {
                                                        do
                                                        {
                                                            Interrupts.Poll(c, m);
                                                            c.V1 = ps.ReadU16(c.S0 + 0x32);
                                                            c.V0 = 0x8;
                                                            if (c.V1 != c.V0)
                                                            {
                                                                c.V0 = 0x199;
                                                            }
                                                            else
                                                            {
                                                                // The node gets 0x199 at +0x0E. With x0 = X +
                                                                // (random & 7) - 13, x0 - 3 goes to +0x08 and +0x20
                                                                // and x0 + 29 to +0x14 and +0x2C; for example X =
                                                                // 100 and a random 5 give x0 = 92, so 89 and 121.
                                                                c.V0 = 0x199;
                                                                ps.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                                                                c.RA = 0x801A37DC;
                                                                // Random_rlib is called once per axis and only its
                                                                // low three bits are used, so each offset takes one
                                                                // of eight values.
                                                                Random_rlib(c, m);
                                                                c.V0 = c.V0 & 0x7;
                                                                c.V0 = c.V0 - 0xD;
                                                                c.V0 = c.S6 + c.V0;
                                                                c.V1 = c.V0 - 3;
                                                                c.V0 = c.V0 + 0x1D;
                                                                ps.WriteU16(c.S0 + 0x20, (ushort)c.V1);
                                                                ps.WriteU16(c.S0 + 0x8, (ushort)c.V1);
                                                                ps.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                                                                ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                                                                c.RA = 0x801A3804;
                                                                Random_rlib(c, m);
                                                                c.V0 = c.V0 & 0x7;
                                                                c.A3 = ps.ReadU16(c.SP + 0x10);
                                                                c.V0 = c.V0 - 0xA;
                                                                // With y0 = Y + (random & 7) - 10, y0 - 3 goes to
                                                                // +0x0A and +0x16 and y0 + 29 to +0x22 and +0x2E.
                                                                // The frame counter at +0x13 restarts at 0 for the
                                                                // final pass to advance.
                                                                ps.WriteU8(c.S0 + 0x13, 0x0);
                                                                c.V0 = c.A3 + c.V0;
                                                                c.V1 = c.V0 - 3;
                                                                c.V0 = c.V0 + 0x1D;
                                                                ps.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                                                                ps.WriteU16(c.S0 + 0xA, (ushort)c.V1);
                                                                ps.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
                                                                ps.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                                                                // The node's +0x26 gets one more than the larger of
                                                                // FP's +0x24 and this slot's +0x24. +0x32 becomes 2,
                                                                // a value other than 8, so the final pass advances
                                                                // the node.
                                                                c.V1 = ps.ReadU16(c.FP + 0x24);
                                                                c.V0 = ps.ReadU16(c.S7 - 0x1A);
                                                                c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                                                                if (c.V0 != 0)
                                                                {
                                                                    c.V0 = ps.ReadU16(c.FP + 0x24);
                                                                    c.V0 = c.V0 + 1;
                                                                }
                                                                else
                                                                {
                                                                    c.V0 = ps.ReadU16(c.S7 - 0x1A);
                                                                    c.V0 = c.V0 + 1;
                                                                }
                                                                ps.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                                                                c.V0 = 0x2;
                                                                ps.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                                                                break;
                                                            }
                                                            c.S0 = ps.ReadU32(c.S0);
                                                        } while (c.S0 != 0);
                                                    }
                                                    // The value change is skipped, with the amount S5
                                                    // kept at 0, when FP's +0x40 is zero or when the
                                                    // target's +0x3E equals 0x7FFF.
                                                    c.V0 = (uint)(short)ps.ReadU16(c.FP + 0x40);
                                                    if (c.V0 == 0)
                                                    {
                                                        c.A3 = 0x7FFF;
                                                    }
                                                    else
                                                    {
                                                        c.A3 = 0x7FFF;
                                                        c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x3E);
                                                        if (c.V0 == c.A3)
                                                        {
                                                            c.S5 = 0;
                                                            goto DamageDone;
                                                        }
                                                        c.S5 = 0;
                                                        // The function pointer at 0x8003C828 is called with
                                                        // the current slot and FP and returns the amount in
                                                        // S5; a value of 4 in FP's +0x3C forces the amount
                                                        // back to 0.
                                                        c.A0 = ps.ReadU32(c.SP + 0x28);
                                                        c.V0 = 0x80040000;
                                                        c.V0 = ps.ReadU32(c.V0 - 0x37D8);
                                                        c.A1 = c.FP;
                                                        c.RA = 0x801A38B8;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.S5 = c.V0;
                                                        c.V1 = ps.ReadU16(c.FP + 0x3C);
                                                        c.V0 = 0x4;
                                                        if (c.V1 == c.V0)
                                                        {
                                                            c.S5 = 0;
                                                        }
                                                        // A new slot is taken from 0x8007D858 to 0x8007EFD8
                                                        // only when bit 0x02 of byte 0x8009796F is set, the
                                                        // target lacks bit 0x4000000 and the amount is
                                                        // nonzero. The slot goes through DestroyEntity_rlib
                                                        // first, then gets 4 at +0x26, 0x801A40AC at +0x28,
                                                        // X, Y and the amount.
                                                        c.V0 = 0x80090000;
                                                        c.V0 = ps.ReadU8(c.V0 + 0x796F);
                                                        c.V0 = c.V0 & 0x2;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V1 = 0x4000000;
                                                            goto DamageDone;
                                                        }
                                                        c.V1 = 0x4000000;
                                                        c.V0 = ps.ReadU32(c.S3 + 0x34);
                                                        c.V0 = c.V0 & c.V1;
                                                        if (c.V0 != 0)
                                                        {
                                                            c.V0 = c.S5 & 0xFFFF;
                                                            goto DamageDone;
                                                        }
                                                        c.V0 = c.S5 & 0xFFFF;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V1 = c.S5 & 0xFFFF;
                                                            goto CheckDamage;
                                                        }
                                                        c.V1 = c.S5 & 0xFFFF;
                                                        c.A0 = 0x80080000;
                                                        c.A0 -= 0x27A8;
                                                        // As in the other allocations, A1 is A0 + 0x1780, a
                                                        // span of 32 slots.
                                                        c.A1 = c.A0 + 0x1780;
                                                        c.RA = 0x801A3914;
                                                        RLIB_AllocEntity(c, m);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0)
                                                        {
                                                            c.V1 = c.S5 & 0xFFFF;
                                                            goto CheckDamage;
                                                        }
                                                        c.V1 = c.S5 & 0xFFFF;
                                                        c.A0 = c.S1;
                                                        c.RA = 0x801A3928;
                                                        DestroyEntity_rlib(c, m);
                                                        c.V0 = 0x4;
                                                        ps.WriteU16(c.S1 + 0x26, (ushort)c.V0);
                                                        c.V0 = 0x801A0000;
                                                        c.V0 += 0x40AC;
                                                        ps.WriteU32(c.S1 + 0x28, c.V0);
                                                        ps.WriteU16(c.S1 + 0x2, (ushort)c.S6);
                                                        c.A3 = ps.ReadU16(c.SP + 0x10);
                                                        ps.WriteU16(c.S1 + 0x30, (ushort)c.S5);
                                                        ps.WriteU16(c.S1 + 0x6, (ushort)c.A3);
                                                        goto DamageDone;
                                                    }
                                                    c.S5 = 0;
                                                }
                                            DamageDone:
                                                c.V1 = c.S5 & 0xFFFF;
                                            CheckDamage:
                                                c.V0 = 0xC000;
                                                if (c.V1 == c.V0)
                                                {
                                                    c.V0 = c.S5 & 0x8000;
                                                }
                                                else
                                                {
                                                    c.V0 = c.S5 & 0x8000;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.A3 = 0x9;
                                                    }
                                                    else
                                                    {
                                                        c.A3 = 0x9;
                                                        ps.WriteU8(c.SP + 0x30, (byte)c.A3);
                                                        goto DamageReady;
                                                    }
                                                    // When FP's +0x42 has any bit in 0xFFC0, up to ten
                                                    // masks at 0x80180F94 are tried in order. The first
                                                    // one that shares a bit selects byte 0x80180FA8 +
                                                    // its index for SP+0x30; if none match, SP+0x30
                                                    // stays 0.
                                                    c.S2 = ps.ReadU16(c.FP + 0x42);
                                                    c.V0 = c.S2 & 0xFFC0;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.S0 = 0;
                                                        goto DamageReady;
                                                    }
                                                    c.S0 = 0;
                                                    c.A0 = 0x80180000;
                                                    c.A0 += 0xF94;
                                                    c.V1 = c.S0 & 0xFFFF;
                                                    while (true)
                                                    {
                                                        Interrupts.Poll(c, m);
                                                        c.V0 = c.V1 << 1;
                                                        c.V0 = c.V0 + c.A0;
                                                        c.V0 = ps.ReadU16(c.V0);
                                                        c.V0 = c.S2 & c.V0;
                                                        if (c.V0 != 0)
                                                        {
                                                            c.S0 += 1;
                                                            goto ElementFound;
                                                        }
                                                        c.S0 += 1;
                                                        // The loop ends after the tenth mask, index 9.
                                                        c.V0 = c.S0 & 0xFFFF;
                                                        c.V0 = (c.V0 < 0xA) ? 1u : 0u;
                                                        if (c.V0 == 0) break;
                                                        c.V1 = c.S0 & 0xFFFF;
                                                    }
                                                    c.V1 = c.S0 & 0xFFFF;
                                                    c.V0 = c.S5 & 0xFFFF;
                                                    goto HaveDamage;
                                                // V1 still holds the index from before S0 was
                                                // incremented, so a match on the third mask, index
                                                // 2, reads byte 0x80180FAA.
                                                ElementFound:
                                                    c.At = 0x80180000;
                                                    c.At += c.V1;
                                                    c.V1 = ps.ReadU8(c.At + 0xFA8);
                                                    ps.WriteU8(c.SP + 0x30, (byte)c.V1);
                                                    goto DamageReady;
                                                }
                                                // Reached only for the amount 0xC000. The target's
                                                // +0x48 gets bit 0x20 and the amount drops to zero,
                                                // which routes to NoDamage.
                                                c.V0 = ps.ReadU8(c.S3 + 0x48);
                                                c.S5 = 0;
                                                c.V0 = c.V0 | 0x20;
                                                ps.WriteU8(c.S3 + 0x48, (byte)c.V0);
                                            DamageReady:
                                                c.V0 = c.S5 & 0xFFFF;
                                            HaveDamage:
                                                if (c.V0 == 0)
                                                {
                                                    c.V0 = c.S5 & 0x8000;
                                                    goto NoDamage;
                                                }
                                                c.V0 = c.S5 & 0x8000;
                                                if (c.V0 == 0)
                                                {
                                                    c.V0 = c.S5 & 0x3FFF;
                                                }
                                                else
                                                {
                                                    c.V0 = c.S5 & 0x3FFF;
                                                    c.V1 = ps.ReadU16(c.S3 + 0x3E);
                                                    c.A0 = ps.ReadU16(c.S3 + 0x3A);
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = c.V0 << 3;
                                                    ps.WriteU16(c.S3 + 0x3E, (ushort)c.V1);
                                                    c.A0 = 0x80040000;
                                                    c.A0 = ps.ReadU32(c.A0 - 0x37F8);
                                                    // The new value is compared as a signed 16-bit
                                                    // number, so a sum past 0x7FFF reads as negative and
                                                    // stays below the cap.
                                                    c.V1 = c.V1 << 16;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.S2 = ps.ReadU16(c.V0 + 0x4);
                                                    c.V1 = (uint)((int)c.V1 >> 16);
                                                    c.V1 = ((int)c.S2 < (int)c.V1) ? 1u : 0u;
                                                    if (c.V1 == 0) goto PropagateHit;
                                                    ps.WriteU16(c.S3 + 0x3E, (ushort)c.S2);
                                                    goto PropagateHit;
                                                }
                                                // Other amounts keep their low 14 bits. If the
                                                // target's +0x34 has bit 0x10, the pointer at
                                                // 0x8003C7DC is called with 0x705 when the word at
                                                // 0x8003C9A0 is nonzero, else with 0x62E when FP's
                                                // +0x6A has bit 0x80, else with 0x678.
                                                c.V0 = ps.ReadU32(c.S3 + 0x34);
                                                c.V0 = c.V0 & 0x10;
                                                if (c.V0 == 0)
                                                {
                                                    c.S5 = c.S5 & 0x3FFF;
                                                }
                                                else
                                                {
                                                    c.S5 = c.S5 & 0x3FFF;
                                                    c.V0 = 0x80040000;
                                                    c.V0 = ps.ReadU32(c.V0 - 0x3660);
                                                    if (c.V0 == 0)
                                                    {
                                                        c.A0 = 0x705;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 0x705;
                                                        c.V0 = 0x80040000;
                                                        c.V0 = ps.ReadU32(c.V0 - 0x3824);
                                                        goto PlaySound;
                                                    }
                                                    c.V0 = ps.ReadU16(c.FP + 0x6A);
                                                    c.V0 = c.V0 & 0x80;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.A0 = 0x62E;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 0x62E;
                                                        c.V0 = 0x80040000;
                                                        c.V0 = ps.ReadU32(c.V0 - 0x3824);
                                                        goto PlaySound;
                                                    }
                                                    c.V0 = 0x80040000;
                                                    c.V0 = ps.ReadU32(c.V0 - 0x3824);
                                                    c.A0 = 0x678;
                                                PlaySound:
                                                    c.RA = 0x801A3AB8;
                                                    // All three cases call the same pointer at
                                                    // 0x8003C7DC; only A0 differs.
                                                    Dispatcher.Call(c, m, c.V0);
                                                }
                                                // A value of 0x7FFE at +0x3E is left unchanged.
                                                // Otherwise +0x48 gains 3 when the value is under
                                                // twice the amount, 2 when under four times, else 1,
                                                // and the amount is subtracted: 30 and 20 give 3 and
                                                // 10, while 100 and 20 give 1 and 80.
                                                c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0x3E);
                                                c.V0 = 0x7FFE;
                                                if (c.V1 == c.V0)
                                                {
                                                    c.A0 = c.S5 & 0xFFFF;
                                                }
                                                else
                                                {
                                                    c.A0 = c.S5 & 0xFFFF;
                                                    c.V0 = c.A0 << 1;
                                                    // The comparisons are signed, so a negative +0x3E is
                                                    // below every bound and gets 3.
                                                    c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = ps.ReadU8(c.S3 + 0x48);
                                                        c.V0 = c.V0 | 0x3;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = c.A0 << 2;
                                                        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                                        if (c.V0 != 0)
                                                        {
                                                            c.V0 = ps.ReadU8(c.S3 + 0x48);
                                                            c.V0 = c.V0 | 0x2;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = ps.ReadU8(c.S3 + 0x48);
                                                            c.V0 = c.V0 | 0x1;
                                                        }
                                                    }
                                                    ps.WriteU8(c.S3 + 0x48, (byte)c.V0);
                                                    // The difference is stored as 16 bits; PropagateHit
                                                    // then sends a result at or below zero to
                                                    // EnemyKilled.
                                                    c.V0 = ps.ReadU16(c.S3 + 0x3E);
                                                    c.V0 = c.V0 - c.S5;
                                                    ps.WriteU16(c.S3 + 0x3E, (ushort)c.V0);
                                                }
                                                // With bit 0x40 of FP's +0x42 and bit 0x10 of the
                                                // target's +0x3C, one more slot is taken from
                                                // 0x8007A958 to 0x8007C0D8 and passed with kind 0xD
                                                // to the routine at 0x801A524C. It is then placed at
                                                // X and Y with 0xC0 at +0x24.
                                                c.V0 = ps.ReadU16(c.FP + 0x42);
                                                c.V0 = c.V0 & 0x40;
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = ps.ReadU16(c.S3 + 0x3C);
                                                    c.V0 = c.V0 & 0x10;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.A0 = 0x80080000;
                                                        c.A0 -= 0x56A8;
                                                        c.A1 = c.A0 + 0x1780;
                                                        c.RA = 0x801A3B58;
                                                        RLIB_AllocEntity(c, m);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0)
                                                        {
                                                            c.A0 = 0xD;
                                                        }
                                                        else
                                                        {
                                                            c.A0 = 0xD;
                                                            c.A1 = ps.ReadU32(c.SP + 0x28);
                                                            c.A2 = c.S1;
                                                            c.RA = 0x801A3B70;
                                                            Dispatcher.Call(c, m, 0x801A524C);
                                                            // X is compared as a signed 16-bit value by shifting
                                                            // it up 16 bits and arithmetically back down; the
                                                            // new slot's +0x30 gets 1 only when this slot's
                                                            // +0x02 is less.
                                                            c.V0 = c.S6 << 16;
                                                            c.V1 = (uint)(short)ps.ReadU16(c.S7 - 0x3C);
                                                            c.V0 = (uint)((int)c.V0 >> 16);
                                                            c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                                            if (c.V1 == 0)
                                                            {
                                                                c.V0 = 0x1;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = 0x1;
                                                                ps.WriteU16(c.S1 + 0x30, (ushort)c.V0);
                                                            }
                                                            ps.WriteU16(c.S1 + 0x2, (ushort)c.S6);
                                                            c.A3 = ps.ReadU16(c.SP + 0x10);
                                                            c.V0 = 0xC0;
                                                            ps.WriteU16(c.S1 + 0x6, (ushort)c.A3);
                                                            ps.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                                                        }
                                                    }
                                                }
                                            PropagateHit:
                                                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x3E);
                                                if ((int)c.V0 <= 0)
                                                {
                                                    c.S1 = c.S3;
                                                }
                                                else
                                                {
                                                    c.S1 = c.S3;
                                                    // A1 is FP's +0x3A, the same index the attack scan
                                                    // uses to pick a countdown byte, so the byte set
                                                    // here keeps FP from hitting these parts again until
                                                    // it counts down.
                                                    c.A1 = ps.ReadU16(c.FP + 0x3A);
                                                    // A2 holds the 0x400000 mask for the whole walk.
                                                    c.A2 = 0x400000;
                                                    c.V1 = c.S1 + c.A1;
                                                    while (true)
                                                    {
                                                        Interrupts.Poll(c, m);
                                                        c.A0 = ps.ReadU8(c.FP + 0x49);
                                                        // Parts at higher addresses than the target get FP's
                                                        // +0x49 plus one. Their countdown loop may still run
                                                        // later in this same pass and decrement them once,
                                                        // and the extra one keeps their count level with the
                                                        // others.
                                                        c.V0 = (c.S3 < c.S1) ? 1u : 0u;
                                                        if (c.V0 == 0)
                                                        {
                                                            ps.WriteU8(c.V1 + 0x6D, (byte)c.A0);
                                                        }
                                                        else
                                                        {
                                                            ps.WriteU8(c.V1 + 0x6D, (byte)c.A0);
                                                            c.V0 = c.A0 + 1;
                                                            ps.WriteU8(c.V1 + 0x6D, (byte)c.V0);
                                                        }
                                                        // Unless this slot's +0x34 has bit 0x400000, each
                                                        // part copies FP's halfword at +0x58.
                                                        c.V0 = ps.ReadU32(c.S7 - 0xA);
                                                        c.V0 = c.V0 & c.A2;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = ps.ReadU16(c.FP + 0x58);
                                                            ps.WriteU16(c.S1 + 0x58, (ushort)c.V0);
                                                        }
                                                        // A part with zero at +0x6A and none of the low four
                                                        // bits of +0x34 gets its +0x16 copied into +0x6A.
                                                        // Those four bits are then all set, and +0x49
                                                        // receives the SP+0x30 byte.
                                                        c.V0 = ps.ReadU16(c.S1 + 0x6A);
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = ps.ReadU32(c.S1 + 0x34);
                                                            c.V0 = c.V0 & 0xF;
                                                            if (c.V0 == 0)
                                                            {
                                                                c.V0 = ps.ReadU16(c.S1 + 0x16);
                                                                ps.WriteU16(c.S1 + 0x6A, (ushort)c.V0);
                                                            }
                                                        }
                                                        c.V0 = ps.ReadU32(c.S1 + 0x34);
                                                        c.A3 = ps.ReadU8(c.SP + 0x30);
                                                        c.V0 = c.V0 | 0xF;
                                                        ps.WriteU8(c.S1 + 0x49, (byte)c.A3);
                                                        ps.WriteU32(c.S1 + 0x34, c.V0);
                                                        // A zero link ends the walk at NextEnemy. Coming
                                                        // back to the target ends it at AdvanceEnemy, with
                                                        // S7 stepped here first, so both exits reach the
                                                        // same state.
                                                        c.S1 = ps.ReadU32(c.S1 + 0x60);
                                                        if (c.S1 == 0) goto NextEnemy;
                                                        if (c.S1 == c.S3) break;
                                                        c.V1 = c.S1 + c.A1;
                                                    }
                                                    c.V1 = c.S1 + c.A1;
                                                    c.S7 += 0xBC;
                                                    goto AdvanceEnemy;
                                                }
                                            }
                                        EnemyKilled:
                                            c.A0 = c.S3;
                                            c.RA = 0x801A3C60;
                                            RLIB_PreventEntityFromRespawning(c, m);
                                            c.V0 = ps.ReadU16(c.S3 + 0x3A);
                                            c.A0 = 0x80040000;
                                            c.A0 = ps.ReadU32(c.A0 - 0x37F8);
                                            c.V1 = c.V0 << 2;
                                            c.V1 = c.V1 + c.V0;
                                            c.V1 = c.V1 << 3;
                                            // Only when the target's +0x48 lacks bit 0x80 is the
                                            // pointer at 0x8003C848 called with the record's
                                            // halfwords at +0x18 and +0x16, and the word at
                                            // 0x80097BF4 bumped for targets with bit 0x1000 at
                                            // +0x34.
                                            c.V0 = ps.ReadU8(c.S3 + 0x48);
                                            c.V0 = c.V0 & 0x80;
                                            if (c.V0 != 0)
                                            {
                                                c.S6 = c.V1 + c.A0;
                                            }
                                            else
                                            {
                                                c.S6 = c.V1 + c.A0;
                                                c.A0 = ps.ReadU16(c.S6 + 0x18);
                                                c.A1 = ps.ReadU16(c.S6 + 0x16);
                                                c.V0 = 0x80040000;
                                                c.V0 = ps.ReadU32(c.V0 - 0x37B8);
                                                c.RA = 0x801A3CA8;
                                                Dispatcher.Call(c, m, c.V0);
                                                c.V0 = ps.ReadU32(c.S3 + 0x34);
                                                c.V0 = c.V0 & 0x1000;
                                                if (c.V0 == 0)
                                                {
                                                    c.V0 = 0xF0000;
                                                }
                                                else
                                                {
                                                    // The counter grows only while it is no more than
                                                    // 0xF423E (signed), so it stops at 0xF423F: 0xF423E
                                                    // still becomes 0xF423F, after which the test fails.
                                                    c.V0 = 0xF0000;
                                                    c.A0 = 0x80090000;
                                                    c.A0 += 0x7BF4;
                                                    c.V1 = ps.ReadU32(c.A0);
                                                    c.V0 = c.V0 | 0x423E;
                                                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = c.V1 + 1;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = c.V1 + 1;
                                                        ps.WriteU32(c.A0, c.V0);
                                                    }
                                                }
                                            }
                                            // Bits 0xC00 of the target's +0x34 select a byte at
                                            // 0x80180F80 + (bits >> 10). That byte is passed to
                                            // the pointer at 0x8003C878, and a new slot is taken
                                            // only when the low byte of rand() is below the
                                            // result, compared signed.
                                            c.V0 = ps.ReadU16(c.S3 + 0x34);
                                            c.S0 = c.V0 & 0xC00;
                                            if (c.S0 == 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.RA = 0x801A3CF8;
                                                // SoTN_main.rand runs before the call through
                                                // 0x8003C878, and its low byte is kept in S0 so it
                                                // survives that call.
                                                SoTN_main.rand(c, m);
                                                c.V1 = c.S0 >> 10;
                                                c.At = 0x80180000;
                                                c.At += c.V1;
                                                c.A0 = ps.ReadU8(c.At + 0xF80);
                                                c.V1 = 0x80040000;
                                                c.V1 = ps.ReadU32(c.V1 - 0x3788);
                                                c.S0 = c.V0 & 0xFF;
                                                c.RA = 0x801A3D1C;
                                                Dispatcher.Call(c, m, c.V1);
                                                c.S0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                                                if (c.S0 == 0)
                                                {
                                                    c.S1 = c.S3;
                                                }
                                                else
                                                {
                                                    c.S1 = c.S3;
                                                    c.A0 = 0x80080000;
                                                    c.A0 -= 0x56A8;
                                                    c.A1 = c.A0 + 0x1780;
                                                    c.RA = 0x801A3D38;
                                                    // The drop slot comes from the same 32-slot range,
                                                    // 0x8007A958 to 0x8007C0D8; S5 defaults to 0.
                                                    RLIB_AllocEntity(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0)
                                                    {
                                                        // With no free slot nothing is passed on, and S1 is
                                                        // set back to the target for the chain walk that
                                                        // follows.
                                                        c.S5 = 0;
                                                    }
                                                    else
                                                    {
                                                        c.S5 = 0;
                                                        // Type 5, read back from SP+0x18, uses a table of
                                                        // halfword pairs at 0x80180FF4. A random 12-bit r
                                                        // skips every pair whose first halfword is below r
                                                        // and takes the second halfword of the first pair
                                                        // that is not; with pairs (0x100, a) and (0x900, b)
                                                        // and r = 0x300, the result is b.
                                                        c.V1 = ps.ReadU16(c.SP + 0x18);
                                                        c.V0 = 0x5;
                                                        if (c.V1 == c.V0)
                                                        {
                                                            c.S0 = 0x80180000;
                                                            c.S0 += 0xFF4;
                                                            c.RA = 0x801A3D64;
                                                            SoTN_main.rand(c, m);
                                                            // r is rand() & 0xFFF, so 0 to 4095.
                                                            c.V1 = c.V0 & 0xFFF;
                                                            while (true)
                                                            {
                                                                Interrupts.Poll(c, m);
                                                                c.V0 = ps.ReadU16(c.S0);
                                                                c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                                                                if (c.V0 == 0)
                                                                {
                                                                    // S0 ends 2 bytes into the chosen pair, on its
                                                                    // second halfword.
                                                                    c.S0 += 2;
                                                                    break;
                                                                }
                                                                c.S0 += 2;
                                                                c.S0 += 2;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Other types call the pointer at 0x8003C87C with
                                                            // the record. Bit 0x40 of the answer takes the
                                                            // record's +0x1A, where 0x173 becomes 0x16A with S5
                                                            // left 0 while the word at 0x8003BDE0 is zero, and
                                                            // S5 is otherwise loaded from the 0x80180C60 table.
                                                            // Bit 0x20 takes +0x1C. Otherwise the answer indexes
                                                            // the halfword table at 0x80180FB4.
                                                            c.V0 = 0x80040000;
                                                            c.V0 = ps.ReadU32(c.V0 - 0x3784);
                                                            c.A0 = c.S6;
                                                            c.RA = 0x801A3D98;
                                                            Dispatcher.Call(c, m, c.V0);
                                                            c.V1 = c.V0;
                                                            c.V0 = c.V1 & 0x40;
                                                            if (c.V0 == 0)
                                                            {
                                                                c.S2 = c.V1;
                                                            }
                                                            else
                                                            {
                                                                c.S2 = c.V1;
                                                                c.S2 = ps.ReadU16(c.S6 + 0x1A);
                                                                c.V0 = 0x173;
                                                                c.V1 = c.S2 & 0xFFFF;
                                                                if (c.V1 == c.V0)
                                                                {
                                                                    c.V0 = 0x80040000;
                                                                    c.V0 = ps.ReadU32(c.V0 - 0x4220);
                                                                    if (c.V0 == 0)
                                                                    {
                                                                        c.S2 = 0x16A;
                                                                        goto HaveDrop;
                                                                    }
                                                                }
                                                                c.V0 = ps.ReadU16(c.S3 + 0x3A);
                                                                c.V0 = c.V0 << 1;
                                                                c.At = 0x80180000;
                                                                c.At += c.V0;
                                                                c.S5 = ps.ReadU16(c.At + 0xC60);
                                                                c.V0 = c.S2 & 0xFFFF;
                                                                goto CheckDropKind;
                                                            }
                                                            c.V0 = c.V1 & 0x20;
                                                            if (c.V0 == 0)
                                                            {
                                                                c.V0 = c.S2 & 0xFFFF;
                                                                goto DropFromTable;
                                                            }
                                                            c.V0 = c.S2 & 0xFFFF;
                                                            c.S2 = ps.ReadU16(c.S6 + 0x1C);
                                                            c.V0 = c.S2 & 0xFFFF;
                                                            goto CheckDropKind;
                                                        }
                                                        c.S2 = ps.ReadU16(c.S0);
                                                        c.V0 = c.S2 & 0xFFFF;
                                                        goto CheckDropKind;
                                                    DropFromTable:
                                                        c.V0 = c.V0 << 1;
                                                        c.At = 0x80180000;
                                                        c.At += c.V0;
                                                        c.S2 = ps.ReadU16(c.At + 0xFB4);
                                                    HaveDrop:
                                                        c.V0 = c.S2 & 0xFFFF;
                                                    CheckDropKind:
                                                        c.V0 = (c.V0 < 0x80) ? 1u : 0u;
                                                        if (c.V0 != 0)
                                                        {
                                                            c.A0 = 0x3;
                                                        }
                                                        else
                                                        {
                                                            c.A0 = 0x3;
                                                            c.S2 = c.S2 - 0x80;
                                                            c.A0 = 0xA;
                                                        }
                                                        // The routine at 0x801A524C gets the kind in A0, the
                                                        // current slot in A1 and the new slot in A2, as in
                                                        // the other calls to it.
                                                        c.A1 = ps.ReadU32(c.SP + 0x28);
                                                        c.A2 = c.S1;
                                                        c.RA = 0x801A3E54;
                                                        Dispatcher.Call(c, m, 0x801A524C);
                                                        // The new slot then gets S5 at +0x94, the value at
                                                        // +0x30, and 0xFFFC8000 (-0x38000 as a signed word)
                                                        // at +0x0C.
                                                        c.V1 = 0xFFFC0000;
                                                        c.V1 |= 0x8000;
                                                        c.V0 = c.S5 & 0xFFFF;
                                                        ps.WriteU32(c.S1 + 0x94, c.V0);
                                                        ps.WriteU16(c.S1 + 0x30, (ushort)c.S2);
                                                        ps.WriteU32(c.S1 + 0xC, c.V1);
                                                    }
                                                    c.S1 = c.S3;
                                                }
                                            }
                                            // Every part on the target's +0x60 chain gets bits
                                            // 0x10C100 set and bit 0x20000000 cleared in +0x34,
                                            // through the mask 0xDFFFFFFF. A zero +0x6A is
                                            // refilled from +0x16, the low four bits of +0x34 are
                                            // set, and +0x49 takes the SP+0x30 byte.
                                            c.A1 = 0x100000;
                                            c.A1 |= 0xC100;
                                            c.A0 = 0xDFFF0000;
                                            c.A0 |= 0xFFFF;
                                            do
                                            {
                                                Interrupts.Poll(c, m);
                                                c.V0 = ps.ReadU32(c.S1 + 0x34);
                                                c.V1 = ps.ReadU16(c.S1 + 0x6A);
                                                c.V0 = c.V0 | c.A1;
                                                c.V0 = c.V0 & c.A0;
                                                if (c.V1 != 0)
                                                {
                                                    ps.WriteU32(c.S1 + 0x34, c.V0);
                                                }
                                                else
                                                {
                                                    ps.WriteU32(c.S1 + 0x34, c.V0);
                                                    c.V0 = ps.ReadU16(c.S1 + 0x16);
                                                    ps.WriteU16(c.S1 + 0x6A, (ushort)c.V0);
                                                }
                                                c.V0 = ps.ReadU32(c.S1 + 0x34);
                                                c.A3 = ps.ReadU8(c.SP + 0x30);
                                                c.V0 = c.V0 | 0xF;
                                                ps.WriteU8(c.S1 + 0x49, (byte)c.A3);
                                                ps.WriteU32(c.S1 + 0x34, c.V0);
                                                // The walk ends at a zero link, going to NextEnemy,
                                                // or when it comes back to the target.
                                                c.S1 = ps.ReadU32(c.S1 + 0x60);
                                                if (c.S1 == 0) goto NextEnemy;
                                            } while (c.S1 != c.S3);
                                            c.S7 += 0xBC;
                                            goto AdvanceEnemy;
                                        NoDamage:
                                            c.V1 = ps.ReadU8(c.S3 + 0x48);
                                            c.V0 = c.V1 & 0xF;
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = c.V1 | 0x10;
                                            }
                                            else
                                            {
                                                c.V0 = c.V1 | 0x10;
                                                ps.WriteU8(c.S3 + 0x48, (byte)c.V0);
                                            }
                                            // A target with bit 0x10 at +0x34 also triggers the
                                            // call through 0x8003C7DC with 0x611, but only when
                                            // FP's signed +0x40 is nonzero.
                                            c.V0 = ps.ReadU32(c.S3 + 0x34);
                                            c.V0 = c.V0 & 0x10;
                                            if (c.V0 == 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.V0 = (uint)(short)ps.ReadU16(c.FP + 0x40);
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = 0x80040000;
                                                    c.V0 = ps.ReadU32(c.V0 - 0x3824);
                                                    c.A0 = 0x611;
                                                    c.RA = 0x801A3F28;
                                                    Dispatcher.Call(c, m, c.V0);
                                                }
                                            }
                                            // As in the surviving case, A1 is FP's +0x3A, and each
                                            // part's countdown byte gets FP's +0x49, plus one for
                                            // parts above the target.
                                            c.A1 = ps.ReadU16(c.FP + 0x3A);
                                            do
                                            {
                                                Interrupts.Poll(c, m);
                                                // When this slot's own +0x3E is 0x7FFF, only parts
                                                // whose +0x3E is also 0x7FFF get the countdown byte,
                                                // and all other parts are passed over.
                                                c.V1 = (uint)(short)ps.ReadU16(c.S7);
                                                c.A3 = 0x7FFF;
                                                if (c.V1 == c.A3)
                                                {
                                                    c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x3E);
                                                    if (c.V0 != c.V1) goto NextPart;
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                c.A0 = ps.ReadU8(c.FP + 0x49);
                                                c.V0 = (c.S3 < c.S1) ? 1u : 0u;
                                                if (c.V0 == 0)
                                                {
                                                    ps.WriteU8(c.V1 + 0x6D, (byte)c.A0);
                                                }
                                                else
                                                {
                                                    ps.WriteU8(c.V1 + 0x6D, (byte)c.A0);
                                                    c.V0 = c.A0 + 1;
                                                    ps.WriteU8(c.V1 + 0x6D, (byte)c.V0);
                                                }
                                            NextPart:
                                                c.S1 = ps.ReadU32(c.S1 + 0x60);
                                            } while (c.S1 != 0 && c.S1 != c.S3);
                                        }
                                    }
                                }
                            }
                        }
                    }
                NextEnemy:
                    c.S7 += 0xBC;
                AdvanceEnemy:
                    c.A3 = ps.ReadU32(c.SP + 0x28);
                    c.V0 = 0x80080000;
                    c.V0 -= 0x3F28;
                    c.A3 += 0xBC;
                    c.V0 = (c.A3 < c.V0) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    ps.WriteU32(c.SP + 0x28, c.A3);
                }
                ps.WriteU32(c.SP + 0x28, c.A3);
            }
            // The final pass starts from the same list head as the marker code, 0x80086FEC + 52 *
            // (word at 0x800973F8), follows each node's first word, and updates every node whose
            // +0x32 is not 8.
            c.V0 = 0x80090000;
            c.V0 = ps.ReadU32(c.V0 + 0x73F8);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 += 0x6FEC;
            c.S0 = c.V1 + c.V0;
            // A zero head skips the pass. A1 holds 8, the +0x32 value that this pass leaves alone
            // and the marker code looks for.
            if (c.S0 == 0)
            {
                c.A1 = 0x8;
            }
            else
            {
                c.A1 = 0x8;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16(c.S0 + 0x32);
                    if (c.V0 != c.A1)
                    {
                        // The frame k at +0x13 picks bytes from 0x80180F84 + k and 0x80180F8C + k.
                        // The first byte goes to +0x0C and +0x24, and plus 0x20 to +0x18 and
                        // +0x30. The second goes to +0x0D and +0x19, and plus 0x20 to +0x25 and
                        // +0x31.
                        c.A3 = ps.ReadU8(c.S0 + 0x13);
                        ps.WriteU8(c.SP + 0x30, (byte)c.A3);
                        c.A0 = ps.ReadU8(c.SP + 0x30);
                        c.At = 0x80180000;
                        c.At += c.A0;
                        c.V0 = ps.ReadU8(c.At + 0xF84);
                        c.V1 = c.V0 + 0x20;
                        ps.WriteU8(c.S0 + 0x24, (byte)c.V0);
                        ps.WriteU8(c.S0 + 0xC, (byte)c.V0);
                        ps.WriteU8(c.S0 + 0x30, (byte)c.V1);
                        ps.WriteU8(c.S0 + 0x18, (byte)c.V1);
                        c.At = 0x80180000;
                        c.At += c.A0;
                        c.V0 = ps.ReadU8(c.At + 0xF8C);
                        c.A3 += 1;
                        ps.WriteU8(c.SP + 0x30, (byte)c.A3);
                        c.V1 = c.V0 + 0x20;
                        ps.WriteU8(c.S0 + 0x19, (byte)c.V0);
                        ps.WriteU8(c.S0 + 0xD, (byte)c.V0);
                        ps.WriteU8(c.S0 + 0x31, (byte)c.V1);
                        ps.WriteU8(c.S0 + 0x25, (byte)c.V1);
                        // When the next frame would be 7, +0x32 is set back to 8 instead of
                        // storing it, so a node armed with 2 by the marker code is updated seven
                        // times, frames 0 to 6.
                        c.V0 = ps.ReadU8(c.SP + 0x30);
                        c.V0 = (c.V0 < 0x7) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            ps.WriteU16(c.S0 + 0x32, (ushort)c.A1);
                        }
                        else
                        {
                            c.A3 = ps.ReadU8(c.SP + 0x30);
                            ps.WriteU8(c.S0 + 0x13, (byte)c.A3);
                        }
                    }
                    c.S0 = ps.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // The saved registers and RA are reloaded from the offsets they were spilled to and
            // the frame is released; the method's only results are its writes to memory and those
            // of its callees.
            c.RA = ps.ReadU32(c.SP + 0x5C);
            c.FP = ps.ReadU32(c.SP + 0x58);
            c.S7 = ps.ReadU32(c.SP + 0x54);
            c.S6 = ps.ReadU32(c.SP + 0x50);
            c.S5 = ps.ReadU32(c.SP + 0x4C);
            c.S4 = ps.ReadU32(c.SP + 0x48);
            c.S3 = ps.ReadU32(c.SP + 0x44);
            c.S2 = ps.ReadU32(c.SP + 0x40);
            c.S1 = ps.ReadU32(c.SP + 0x3C);
            c.S0 = ps.ReadU32(c.SP + 0x38);
            c.SP += 0x60;
        }
    }
}
