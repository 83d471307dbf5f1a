/*
 * Runs one pass of box collision between two fixed entity tables, in three phases that share the
 * scratchpad at 0x1F800000 and a 0x60-byte stack frame. First, each of 48 entities from 0x800733D8
 * writes its +0x3C flags to a 4-byte slot and, if its box is in range, a 16-byte box record.
 * Second, each of 128 entities from 0x800762D8 counts down its cooldown bytes and is tested
 * against those slots and records. The first hit updates both sides, may create entities, may
 * change +0x3E and, at zero or below, runs the removal path. Third, claimed spark list nodes
 * advance one frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo8
{
    /// <summary>
    /// The method takes no arguments beyond the register state in c and the memory in m. Every
    /// table, the scratchpad and every global is reached through a fixed address, and every result
    /// is a memory write.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_HitDetection_Impl(CpuContext c, IMemory m)
    {
        // The explicit cast throws InvalidCastException if m is some other IMemory implementation.
        // Every load and store below goes through mem.
        var mem = (PSMemory)m;
        // Frame layout: 0x10 holds the enemy box's y as a halfword. 0x18 is a halfword scratch
        // that truncates sums to 16 bits and later holds the attacker's hit kind. 0x20 holds the
        // enemy's x half-extent minus one, 0x28 holds the current entity pointer across calls,
        // 0x30 is the hit-result byte, and 0x38 to 0x5C hold the saved registers.
        c.SP -= 0x60; // 96 bytes for stack frame
        // A2 walks the flag-word slots from the scratchpad base, one 4-byte slot per entity of the
        // first table, in the same order as the entities.
        c.A2 = 0x1F800000;
        // S4 is saved before the other registers because the next line overwrites it. The epilogue
        // reloads all ten saved registers from these same offsets.
        mem.WriteU32((c.SP + 0x48), c.S4);
        // S4 becomes 0x1F8000C0, the first 16-byte box record. It sits right after the 48
        // four-byte slots (48 × 4 = 0xC0), so the slot array and the record array never overlap.
        c.S4 = 0x1F800000;
        c.S4 = (c.S4 | 0xC0);
        // A3 = 0x800733D8, the first of 48 entities of 0xBC bytes each. The loop stops once the
        // pointer reaches 0x80075718, and (0x80075718 - 0x800733D8) / 0xBC = 0x2340 / 0xBC = 48.
        c.A3 = 0x80070000;
        c.A3 = c.A3 + 0x33D8;
        c.V0 = 0x1;
        mem.WriteU32((c.SP + 0x5C), c.RA);
        mem.WriteU32((c.SP + 0x58), c.FP);
        mem.WriteU32((c.SP + 0x54), c.S7);
        mem.WriteU32((c.SP + 0x50), c.S6);
        mem.WriteU32((c.SP + 0x4C), c.S5);
        mem.WriteU32((c.SP + 0x44), c.S3);
        mem.WriteU32((c.SP + 0x40), c.S2);
        mem.WriteU32((c.SP + 0x3C), c.S1);
        mem.WriteU32((c.SP + 0x38), c.S0);

        // Collect the hitboxes of the player's attack entities into the scratchpad
        if (c.V0 == 0u)
        {
            mem.WriteU32((c.SP + 0x28), c.A3);
        }
        else
        {
            // The entity pointer lives in the stack slot at SP+0x28 and is reloaded every pass. A1
            // runs 0x47 bytes ahead of it, so each A1-relative offset below is a field offset
            // minus 0x47: A1 - 0xB is +0x3C, A1 - 0x45 is +0x2, and A1 itself is +0x47.
            mem.WriteU32((c.SP + 0x28), c.A3);
            c.A1 = c.A3 + 0x47;
            while (true)
            {
                // Each loop iteration in this method starts with Interrupts.Poll, including the
                // inner loops, so no loop here runs without that call.
                Interrupts.Poll(c, m);
                // The 16-bit flag word at +0x3C is copied into this entity's slot on both
                // branches. A zero flag word therefore leaves a zero slot, which matches no mask
                // in the second phase.
                c.V0 = mem.ReadU16(c.A1 - 0xB);
                if (c.V0 == 0u)
                {
                    mem.WriteU32(c.A2, c.V0);
                }
                else
                {
                    mem.WriteU32(c.A2, c.V0);
                    // With bit 0x80 set, no box record is built. The slot keeps the raw flags and
                    // S4 skips the record, so the second phase handles this entity through
                    // L_GuardHit and runs no overlap test for it.
                    c.V0 = (c.V0 & 0x80);
                    if (c.V0 == 0u)
                    {
                        // Field +0x2 is sign-extended, so a negative position keeps its sign in
                        // the 32-bit register that the range test below compares unsigned.
                        c.V1 = (uint)(short)mem.ReadU16(c.A1 - 0x45); // sign-extended
                        mem.WriteU32(c.S4, c.V1);
                        // A nonzero halfword at +0x14 subtracts the offset at +0x10 from the
                        // position, and zero adds it. With position 100 and offset 12, the box x
                        // is 88 or 112. Only x is mirrored this way.
                        c.V0 = mem.ReadU16(c.A1 - 0x33);
                        if (c.V0 != 0u)
                        {
                            c.V0 = (uint)(short)mem.ReadU16(c.A1 - 0x37);
                            c.V0 = (c.V1 - c.V0);
                        }
                        else
                        {
                            c.V0 = (uint)(short)mem.ReadU16(c.A1 - 0x37);
                            c.V0 = (c.V0 + c.V1);
                        }
                        mem.WriteU32(c.S4, c.V0);
                        // The box y is +0x6 plus the offset at +0x12, with no side flip. S3 gets
                        // this sum on both branches, so it is set even when the x test fails.
                        c.A0 = (uint)(short)mem.ReadU16(c.A1 - 0x41);
                        c.V1 = (uint)(short)mem.ReadU16(c.A1 - 0x35);
                        c.V0 = mem.ReadU32(c.S4);
                        // Adding 0x20 and comparing unsigned against 0x141 accepts x from -32 to
                        // 288 in a single test. x = -32 gives 0 and x = 288 gives 0x140, both
                        // accepted. x = -33 wraps to 0xFFFFFFFF and x = 289 gives 0x141, so both
                        // are rejected.
                        c.V0 = (c.V0 + 0x20);
                        c.V0 = (c.V0 < 0x141 ? 1u : 0u);
                        if (c.V0 == 0u)
                        {
                            c.S3 = (c.A0 + c.V1);
                        }
                        else
                        {
                            c.S3 = (c.A0 + c.V1);
                            // y gets the same trick: (y + 0x20) < 0x121 accepts -32 to 256. For
                            // example, 256 + 32 = 0x120 passes and 257 + 32 = 0x121 fails.
                            c.V0 = (c.S3 + 0x20);
                            c.V0 = (c.V0 < 0x121 ? 1u : 0u);
                            if (c.V0 != 0u)
                            {
                                // Bytes +0x46 and +0x47 act as the x and y half-extents in the
                                // overlap test of the second phase. A box that is zero on either
                                // axis gets no record.
                                c.V1 = mem.ReadU8(c.A1 - 1);
                                if (c.V1 != 0u)
                                {
                                    c.V0 = mem.ReadU8(c.A1);
                                    if (c.V0 != 0u) goto L_StoreHitbox;
                                }
                            }
                        }
                        // Boxes that are out of range or have zero size clear the slot to 0 even
                        // though the flags were nonzero. The second phase's mask test then rejects
                        // this entity.
                        mem.WriteU32(c.A2, 0u);
                        goto L_SkipHitbox;
                    L_StoreHitbox:
                        c.S4 = c.S4 + 4;
                        mem.WriteU32(c.S4, c.V1);
                        c.S4 = c.S4 + 4;
                        mem.WriteU32(c.S4, c.S3);
                        // The half-extent byte is read again here rather than reused from V0,
                        // because V0 was overwritten by the range comparisons.
                        c.V0 = mem.ReadU8(c.A1);
                        c.S4 = c.S4 + 4;
                        mem.WriteU32(c.S4, c.V0);
                        c.S4 = c.S4 + 4;
                        goto L_NextHitbox;
                    }
                }
            // The skip path leaves the record's four words as they were. Nothing in the second
            // phase reads them, because the slot is either zero or carries bit 0x80.
            L_SkipHitbox:
                c.S4 = c.S4 + 0x10; // next
            L_NextHitbox:
                c.A2 = c.A2 + 4; // next
                // A1 and the stack copy both advance by 0xBC per pass, so they stay 0x47 apart.
                // The exit test uses the stack copy.
                c.A1 = c.A1 + 0xBC; // next
                c.A3 = mem.ReadU32((c.SP + 0x28));
                c.V0 = 0x80070000;
                c.V0 = c.V0 + 0x5718;
                c.A3 = c.A3 + 0xBC;
                // This is an unsigned compare against 0x80075718. A3 is written back to SP+0x28
                // only when the loop continues, and the line after the loop stores the final
                // value.
                c.V0 = (c.A3 < c.V0 ? 1u : 0u);
                if (c.V0 == 0u) break;
                mem.WriteU32((c.SP + 0x28), c.A3);
            }
            mem.WriteU32((c.SP + 0x28), c.A3);
        }

        // Test every enemy entity against the collected hitboxes
        c.A3 = 0x80070000;
        // A3 = 0x800762D8, the first of 128 entities. The end bound at the loop's tail is
        // 0x8007C0D8, and (0xC0D8 - 0x62D8) / 0xBC = 0x5E00 / 0xBC = 128.
        c.A3 = c.A3 + 0x62D8;
        c.V0 = 0x1;
        if (c.V0 == 0u)
        {
            mem.WriteU32((c.SP + 0x28), c.A3);
        }
        else
        {
            mem.WriteU32((c.SP + 0x28), c.A3);
            // S7 runs 0x3E bytes ahead of the entity, so S7 - 0x2 is field +0x3C, S7 - 0xA is
            // +0x34, S7 + 0x8 is +0x46 and S7 + 0x6 is +0x44. SP+0x28 holds the entity base and is
            // reloaded wherever A3 has been reused.
            c.S7 = c.A3 + 0x3E;
            while (true)
            {
                Interrupts.Poll(c, m);
                // S5 takes this entity's 16-bit +0x3C word. Bits 0x3E pick the slots to test, bit
                // 0x1 enables the separate test against attacker 0, and bits 0x8 and 0x20 steer
                // later choices. A zero word skips the entity.
                c.S5 = mem.ReadU16(c.S7 - 0x2);
                if (c.S5 != 0u)
                {
                    // Both half-extent bytes must be nonzero for the entity to be tested at all.
                    c.V0 = mem.ReadU8(c.S7 + 0x8);
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU8(c.S7 + 0x9);
                        if (c.V0 != 0u)
                        {
                            // Bit 0x100 in the 32-bit flags at +0x34 takes the entity out of this
                            // pass entirely. The cooldown countdown below is skipped for it as
                            // well.
                            c.V0 = mem.ReadU32(c.S7 - 0xA);
                            c.V0 = (c.V0 & 0x100);
                            if (c.V0 != 0u)
                            {
                                c.S0 = 0x0;
                            }
                            else
                            {
                                c.S0 = 0x0;
                                // This loop counts down the 11 cooldown bytes at +0x6D to +0x77 by
                                // one each, and a byte that is already zero stays at zero. Later,
                                // an attacker whose +0x3A field indexes a nonzero byte is passed
                                // over.
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    c.A3 = mem.ReadU32((c.SP + 0x28));
                                    // S0 is masked to 16 bits on each use and runs from 0 to 10.
                                    // The loop exits when the masked value reaches 11.
                                    c.V0 = (c.S0 & 0xFFFF);
                                    c.V1 = (c.A3 + c.V0);
                                    c.V0 = mem.ReadU8(c.V1 + 0x6D);
                                    if (c.V0 == 0u)
                                    {
                                        c.S0 = c.S0 + 1; // next
                                    }
                                    else
                                    {
                                        c.S0 = c.S0 + 1; // next
                                        c.V0 = mem.ReadU8(c.V1 + 0x6D);
                                        c.V0 = c.V0 - 1;
                                        mem.WriteU8(c.V1 + 0x6D, (byte)c.V0);
                                    }
                                    c.V0 = (c.S0 & 0xFFFF);
                                    c.V0 = (c.V0 < 0xB ? 1u : 0u);
                                } while (c.V0 != 0u);
                                // This is the same mirrored-x computation as in the first phase,
                                // but the halfwords are read unsigned and the result ends in S6.
                                // The flag at +0x14 picks subtraction or addition.
                                c.V0 = mem.ReadU16(c.S7 - 0x2A);
                                c.S6 = mem.ReadU16(c.S7 - 0x3C);
                                if (c.V0 == 0u) goto L_AddOffsetX;
                                c.V0 = mem.ReadU16(c.S7 - 0x2E);
                                c.V0 = (c.S6 - c.V0);
                                goto L_CheckOnScreen;
                            // This path is reached when a matching attacker slot has bit 0x80,
                            // with no overlap test. The result byte becomes 0xFF (A3 was set just
                            // before the jump), and the low 7 bits of the attacker's +0x6A go into
                            // the enemy's +0x44.
                            L_GuardHit:
                                Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU16(c.FP + 0x6A);
                                mem.WriteU8(c.SP + 0x30, (byte)c.A3);
                                c.V0 = (c.V0 & 0x7F);
                                mem.WriteU16(c.S7 + 0x6, (ushort)c.V0);
                                goto L_AfterAttackers;
                            L_AddOffsetX:
                                c.V0 = mem.ReadU16(c.S7 - 0x2E);
                                c.V0 = (c.S6 + c.V0);
                            // The enemy's range tests are one unit tighter than the attacker's. (x
                            // + 31) & 0xFFFF < 0x13F accepts -31 to 287, and (y + 31) & 0xFFFF <
                            // 0x11F accepts -31 to 255. The 16-bit mask makes x = -32 wrap to
                            // 0xFFFF, so it fails.
                            L_CheckOnScreen:
                                c.S6 = c.V0;
                                c.V0 = (c.S6 + 0x1F);
                                c.V0 = c.V0 & 0xFFFF;
                                c.A0 = mem.ReadU16(c.S7 - 0x38);
                                c.V1 = mem.ReadU16(c.S7 - 0x2C);
                                c.V0 = (c.V0 < 0x13F ? 1u : 0u);
                                // The enemy's y is +0x6 plus +0x12, stored as a halfword at
                                // SP+0x10 on both exits. The overlap tests and the spark code read
                                // it from there.
                                c.A0 = (c.A0 + c.V1);
                                if (c.V0 == 0u)
                                {
                                    mem.WriteU16(c.SP + 0x10, (ushort)c.A0);
                                    goto L_NextEntity;
                                }
                                mem.WriteU16(c.SP + 0x10, (ushort)c.A0);
                                c.V0 = (c.A0 + 0x1F);
                                c.V0 = c.V0 & 0xFFFF;
                                c.V0 = (c.V0 < 0x11F ? 1u : 0u);
                                if (c.V0 == 0u)
                                {
                                    // S2 keeps only bits 1 to 5 of the enemy's flags. Only
                                    // attacker slots that share one of these bits are tested in
                                    // the loop below, so a zero S2 skips the loop.
                                    c.S2 = c.S5 & 0x3E;
                                    goto L_NextEntity;
                                }
                                c.S2 = c.S5 & 0x3E;
                                // SP+0x30 is the hit-result byte, and 0 means no hit so far. The
                                // three places that find a hit (L_GuardHit, L_StoreHitKind and the
                                // attacker-0 test) each set it to 0xFF.
                                mem.WriteU8(c.SP + 0x30, (byte)0);
                                c.V0 = mem.ReadU8(c.S7 + 0x9);
                                c.V1 = mem.ReadU8(c.S7 + 0x8);
                                // S3 and the word at SP+0x20 hold the enemy's y and x half-extents
                                // minus one. The test therefore needs |dx| ≤ enemy + attacker - 1,
                                // so boxes whose edges only touch count as apart.
                                c.S3 = (c.V0 - 1);
                                c.V1 = (c.V1 - 1);
                                if (c.S2 == 0u)
                                {
                                    mem.WriteU32(c.SP + 0x20, c.V1);
                                }
                                else
                                {
                                    mem.WriteU32(c.SP + 0x20, c.V1);
                                    // Attacker scanning starts at index 1 in all three parallel
                                    // sequences: slot 0x1F800004, record 0x1F8000D0 and entity
                                    // 0x80073494 (0x800733D8 + 0xBC). Index 0 is tested after this
                                    // loop, through bit 0x1.
                                    c.A2 = 0x1F800000;
                                    c.A2 = c.A2 | 0x4;
                                    c.S4 = 0x1F800000;
                                    c.FP = 0x80070000;
                                    c.FP = c.FP + 0x3494;
                                    c.V0 = 0x1;
                                    if (c.V0 == 0u)
                                    {
                                        c.S4 = (c.S4 | 0xD0);
                                    }
                                    else
                                    {
                                        c.S4 = (c.S4 | 0xD0);
                                        // S1 points 0x48 into the current attacker. S1 - 0xE is
                                        // its +0x3A cooldown index, S1 + 0x22 its +0x6A kind, S1 -
                                        // 0x14 its +0x34 flags, S1 + 0x70 its +0xB8 word, and S1
                                        // itself its +0x48 byte.
                                        c.S1 = c.FP + 0x48;
                                        while (true)
                                        {
                                            Interrupts.Poll(c, m);
                                            // A slot is tested only when it shares a bit with S2.
                                            // A zero slot, written for an attacker that is out of
                                            // range or has no box, never matches.
                                            c.V1 = mem.ReadU32(c.A2);
                                            c.V0 = (c.S2 & 0xFFFF);
                                            c.V0 = (c.V0 & c.V1);
                                            if (c.V0 != 0u)
                                            {
                                                // The attacker's +0x3A selects which of the enemy's
                                                // 11 cooldown bytes applies. A nonzero byte skips
                                                // this attacker, and S4 moves past the whole record
                                                // at the shared tail.
                                                c.V0 = mem.ReadU16(c.S1 - 0xE);
                                                c.A3 = mem.ReadU32(c.SP + 0x28);
                                                c.V0 = c.A3 + c.V0;
                                                c.V0 = mem.ReadU8(c.V0 + 0x6D);
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = (c.V1 & 0x80);
                                                }
                                                else
                                                {
                                                    // Bit 0x80 in the slot jumps to L_GuardHit before S4
                                                    // is moved, so S4 still points at the start of this
                                                    // attacker's record.
                                                    c.V0 = (c.V1 & 0x80);
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.A3 = 0xFF;
                                                        goto L_GuardHit;
                                                    }
                                                    c.A3 = 0xFF;
                                                    // x overlap test: with s = (enemy half-extent - 1) +
                                                    // attacker half-extent, a hit needs (ax - ex + s)
                                                    // truncated to 16 bits to be at most 2s. For ex =
                                                    // 110 and s = 14: ax = 100 gives 4 (overlap), ax =
                                                    // 130 gives 34 (miss), and ax = 90 gives -6, stored
                                                    // as 0xFFFA (miss).
                                                    c.V0 = mem.ReadU16(c.S4);
                                                    c.S4 = c.S4 + 4;
                                                    c.V1 = mem.ReadU32(c.S4);
                                                    c.A3 = mem.ReadU32(c.SP + 0x20);
                                                    c.V1 = c.A3 + c.V1;
                                                    c.V0 = c.V0 - c.S6;
                                                    c.V0 = c.V0 + c.V1;
                                                    // The round trip through the stack halfword is what
                                                    // truncates the sum to 16 bits. It turns a negative
                                                    // difference into a large unsigned value, so one
                                                    // compare checks both sides.
                                                    mem.WriteU16(c.SP + 0x18, (ushort)c.V0);
                                                    c.V0 = mem.ReadU16(c.SP + 0x18);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = (c.V1 < c.V0 ? 1u : 0u);
                                                    // On an x miss, S4 is 4 bytes into the record. The
                                                    // +4 here and the +8 at the shared tail bring it to
                                                    // the next record.
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.S4 = c.S4 + 4;
                                                    }
                                                    else
                                                    {
                                                        c.S4 = c.S4 + 4;
                                                        // The y test has the same form. It uses record +8
                                                        // and +0xC, the enemy's y from SP+0x10, and the
                                                        // enemy's y half-extent minus one in S3.
                                                        c.V0 = mem.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 4;
                                                        c.V1 = mem.ReadU32(c.S4);
                                                        c.A3 = mem.ReadU16(c.SP + 0x10);
                                                        c.V1 = c.S3 + c.V1;
                                                        c.V0 = c.V0 - c.A3;
                                                        c.V0 = c.V0 + c.V1;
                                                        mem.WriteU16(c.SP + 0x18, (ushort)c.V0);
                                                        c.V0 = mem.ReadU16(c.SP + 0x18);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = (c.V1 < c.V0 ? 1u : 0u);
                                                        // On a y miss, S4 is 12 bytes in, so one more +4
                                                        // reaches the next record before A2 steps.
                                                        if (c.V0 != 0u)
                                                        {
                                                            c.S4 = c.S4 + 4;
                                                        }
                                                        else
                                                        {
                                                            // Both axes overlap. S4 now points at the next
                                                            // record, and the spark code later steps back 0x10
                                                            // to reread this attacker's x and y.
                                                            c.S4 = c.S4 + 4;
                                                            // S0 takes the attacker's kind from the low 7 bits
                                                            // of +0x6A. When both entities carry bit 0x100000 at
                                                            // +0x34, the kind is still stored, but the
                                                            // attacker's +0x48 and +0xB8 are left untouched.
                                                            c.A0 = mem.ReadU16(c.S1 + 0x22);
                                                            c.V0 = mem.ReadU32(c.S1 - 0x14);
                                                            c.V1 = mem.ReadU32(c.S7 - 0xA);
                                                            c.V0 = (c.V0 & c.V1);
                                                            c.V1 = 0x100000;
                                                            c.V0 = (c.V0 & c.V1);
                                                            if (c.V0 != 0u)
                                                            {
                                                                c.S0 = (c.A0 & 0x7F);
                                                            }
                                                            else
                                                            {
                                                                c.S0 = (c.A0 & 0x7F);
                                                                // The attacker records the enemy's address at its
                                                                // +0xB8. Its +0x48 byte becomes 3 when enemy flag
                                                                // bit 0x8 is set, and 1 otherwise.
                                                                c.A3 = mem.ReadU32(c.SP + 0x28);
                                                                c.V0 = (c.S5 & 0x8);
                                                                if (c.V0 == 0u)
                                                                {
                                                                    mem.WriteU32(c.S1 + 0x70, c.A3);
                                                                }
                                                                else
                                                                {
                                                                    mem.WriteU32(c.S1 + 0x70, c.A3);
                                                                    c.A3 = 0x3;
                                                                    mem.WriteU8(c.S1, (byte)c.A3);
                                                                    goto L_HitKindSet;
                                                                }
                                                                c.V0 = 0x1;
                                                                mem.WriteU8(c.S1, (byte)c.V0);
                                                            L_HitKindSet:
                                                                c.V0 = (c.S0 & 0xFFFF);
                                                                c.A3 = 0x3;
                                                                if (c.V0 != c.A3)
                                                                {
                                                                    c.V1 = (c.S0 & 0xFFFF);
                                                                }
                                                                else
                                                                {
                                                                    c.V1 = (c.S0 & 0xFFFF);
                                                                    c.V0 = mem.ReadU32(c.S7 - 0xA);
                                                                    c.V0 = (c.V0 & 0x8000);
                                                                    if (c.V0 == 0u)
                                                                    {
                                                                        c.V0 = 0x4;
                                                                        goto L_CheckKind4;
                                                                    }
                                                                    c.V0 = 0x4;
                                                                    c.V0 = 0x80040000;
                                                                    c.V0 = mem.ReadU32(c.V0 - 0x3824);
                                                                    c.A0 = 0x611;
                                                                    // RA is loaded before each Dispatcher.Call, so the
                                                                    // routine entered through the address read into V0
                                                                    // sees a return-address register in the same way as
                                                                    // a direct call.
                                                                    c.RA = 0x8019A588;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 0x2;
                                                                    mem.WriteU8(c.S1, (byte)c.V0);
                                                                    c.V1 = (c.S0 & 0xFFFF);
                                                                }
                                                                c.V0 = 0x4;
                                                            L_CheckKind4:
                                                                if (c.V1 != c.V0)
                                                                {
                                                                    c.A3 = 0xFF;
                                                                    goto L_StoreHitKind;
                                                                }
                                                                c.A3 = 0xFF;
                                                                c.V0 = mem.ReadU32(c.S7 - 0xA);
                                                                c.V0 = c.V0 & 0x4000;
                                                                if (c.V0 == 0u) goto L_StoreHitKind;
                                                                c.V0 = 0x80040000;
                                                                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                                                                c.A0 = 0x611;
                                                                c.RA = 0x8019A5C8;
                                                                Dispatcher.Call(c, m, c.V0);
                                                                c.V0 = 0x2;
                                                                mem.WriteU8(c.S1, (byte)c.V0);
                                                            }
                                                            c.A3 = 0xFF;
                                                        L_StoreHitKind:
                                                            mem.WriteU16(c.S7 + 0x6, (ushort)c.S0);
                                                            mem.WriteU8(c.SP + 0x30, (byte)c.A3);
                                                            goto L_AfterAttackers;
                                                        }
                                                        c.A2 = c.A2 + 4; // next
                                                        goto L_NextAttacker;
                                                    }
                                                    // This tail is reached only from the x-miss branch.
                                                    // S4 is 8 bytes into the record there, so it needs
                                                    // +8.
                                                    c.A2 = c.A2 + 4; // next
                                                    c.S4 = c.S4 + 8;
                                                    goto L_NextAttacker;
                                                }
                                            }
                                            c.A2 = c.A2 + 4; // next
                                            c.S4 = c.S4 + 0x10; // next
                                        L_NextAttacker:
                                            c.FP = c.FP + 0xBC; // 188
                                            c.V0 = 0x80070000;
                                            c.V0 = c.V0 + 0x5718;
                                            c.V0 = (c.FP < c.V0 ? 1u : 0u);
                                            if (c.V0 == 0u) break;
                                            c.S1 = c.S1 + 0xBC; // next
                                        }
                                        c.S1 = c.S1 + 0xBC;
                                    }
                                }
                            // Attacker 0 is tested here only when the enemy's flags have bit 0x1
                            // and no earlier hit was found. It needs bit 0x1 in its own slot at
                            // 0x1F800000 instead of a mask match.
                            L_AfterAttackers:
                                c.V0 = c.S5 & 0x1;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = mem.ReadU8(c.SP + 0x30);
                                    if (c.V0 != 0u)
                                    {
                                        c.A2 = 0x1F800000;
                                        goto L_ResolveOwner;
                                    }
                                    c.A2 = 0x1F800000;
                                    c.FP = 0x80070000;
                                    c.FP = c.FP + 0x33D8;
                                    c.V0 = 0x80070000;
                                    // Attacker 0's cooldown index is read from the fixed address
                                    // 0x80073412, its +0x3A field. A nonzero cooldown byte skips
                                    // the test, leaving the result at 0.
                                    c.V0 = mem.ReadU16(c.V0 + 0x3412);
                                    c.A3 = mem.ReadU32(c.SP + 0x28);
                                    c.S4 = 0x1F800000;
                                    c.V0 = c.A3 + c.V0;
                                    c.V0 = mem.ReadU8(c.V0 + 0x6D);
                                    if (c.V0 != 0u)
                                    {
                                        c.S4 = c.S4 | 0xC0;
                                    }
                                    else
                                    {
                                        c.S4 = c.S4 | 0xC0;
                                        c.V0 = mem.ReadU32(c.A2);
                                        c.V0 = c.V0 & 0x1;
                                        if (c.V0 != 0u)
                                        {
                                            // This is the same overlap test as in the loop, on
                                            // record 0. The half-extents come from the fixed
                                            // addresses 0x1F8000C4 and 0x1F8000CC, and x and y
                                            // come through S4 at 0x1F8000C0 and 0x1F8000C8.
                                            c.V0 = mem.ReadU16(c.S4);
                                            c.S4 = 0x1F800000;
                                            c.V1 = 0x1F800000;
                                            c.V1 = mem.ReadU32(c.V1 + 0xC4);
                                            c.A3 = mem.ReadU32(c.SP + 0x20);
                                            c.V1 = c.A3 + c.V1;
                                            c.V0 = c.V0 - c.S6;
                                            c.V0 = c.V0 + c.V1;
                                            mem.WriteU16(c.SP + 0x18, (ushort)c.V0);
                                            c.V0 = mem.ReadU16(c.SP + 0x18);
                                            c.V1 = c.V1 << 1;
                                            c.V0 = (c.V1 < c.V0 ? 1u : 0u);
                                            if (c.V0 != 0u)
                                            {
                                                c.S4 = c.S4 | 0xC8;
                                            }
                                            else
                                            {
                                                c.S4 = c.S4 | 0xC8;
                                                c.V0 = mem.ReadU16(c.S4);
                                                c.S4 = 0x1F800000;
                                                c.V1 = 0x1F800000;
                                                c.V1 = mem.ReadU32(c.V1 + 0xCC);
                                                c.A3 = mem.ReadU16(c.SP + 0x10);
                                                c.V1 = c.S3 + c.V1;
                                                c.V0 = c.V0 - c.A3;
                                                c.V0 = c.V0 + c.V1;
                                                mem.WriteU16(c.SP + 0x18, (ushort)c.V0);
                                                c.V0 = mem.ReadU16(c.SP + 0x18);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = (c.V1 < c.V0 ? 1u : 0u);
                                                if (c.V0 != 0u)
                                                {
                                                    c.S4 = c.S4 | 0xD0;
                                                }
                                                else
                                                {
                                                    c.S4 = c.S4 | 0xD0;
                                                    // Suppose the enemy's +0x40 is nonzero and, compared
                                                    // signed, larger than attacker 0's +0x3E. Then
                                                    // attacker 0 stores this enemy at its +0xB8 and sets
                                                    // its +0x48 byte to 3 or 1 by enemy bit 0x8. It also
                                                    // copies the enemy's +0x42 and +0x40 into its own
                                                    // +0x44 and +0x3E.
                                                    c.V1 = (uint)(short)mem.ReadU16(c.S7 + 0x2);
                                                    if (c.V1 != 0u)
                                                    {
                                                        c.V0 = 0x80070000;
                                                        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x3416);
                                                        c.V0 = ((int)c.V0 < (int)c.V1 ? 1u : 0u);
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V0 = c.S5 & 0x8;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = c.S5 & 0x8;
                                                            c.A3 = mem.ReadU32(c.SP + 0x28);
                                                            c.At = 0x80070000;
                                                            mem.WriteU32(c.At + 0x3490, c.A3);
                                                            if (c.V0 == 0u)
                                                            {
                                                                c.A3 = 0x3;
                                                            }
                                                            else
                                                            {
                                                                c.A3 = 0x3;
                                                                c.At = 0x80070000;
                                                                mem.WriteU8(c.At + 0x3420, (byte)c.A3);
                                                                goto L_AfterHitFlag;
                                                            }
                                                            c.V0 = 0x1;
                                                            c.At = 0x80070000;
                                                            mem.WriteU8(c.At + 0x3420, (byte)c.V0);
                                                        L_AfterHitFlag:
                                                            c.V0 = mem.ReadU16(c.S7 + 0x4);
                                                            mem.WriteU16(c.FP + 0x44, (ushort)c.V0);
                                                            c.V0 = mem.ReadU16(c.S7 + 0x2);
                                                            mem.WriteU16(c.FP + 0x3E, (ushort)c.V0);
                                                        }
                                                    }
                                                    // A hit by attacker 0 sets the result to 0xFF,
                                                    // writes 0x80 into the enemy's +0x48 byte and stores
                                                    // attacker 0's kind in +0x44. This happens whether
                                                    // or not the copy above ran.
                                                    c.A3 = 0xFF;
                                                    mem.WriteU8(c.SP + 0x30, (byte)c.A3);
                                                    c.V1 = mem.ReadU16(c.FP + 0x6A);
                                                    c.V0 = 0x80;
                                                    mem.WriteU8(c.S7 + 0xA, (byte)c.V0);
                                                    c.V1 = c.V1 & 0x7F;
                                                    mem.WriteU16(c.S7 + 0x6, (ushort)c.V1);
                                                }
                                            }
                                        }
                                    }
                                }
                                // An enemy with no hit goes straight to L_NextEntity, and nothing
                                // below runs for it.
                                c.V0 = mem.ReadU8(c.SP + 0x30);
                                if (c.V0 == 0u) goto L_NextEntity;
                            // A nonzero pointer at +0x5C names another entity. That entity
                            // receives copies of the enemy's +0x44 and +0x48 and becomes S3 for
                            // the rest of this path; otherwise S3 is the enemy itself. S7 still
                            // refers to the enemy, so box and cooldown reads stay on the enemy.
                            L_ResolveOwner:
                                c.A0 = mem.ReadU32(c.S7 + 0x1E);
                                if (c.A0 == 0u)
                                {
                                    c.S3 = c.A0;
                                }
                                else
                                {
                                    c.S3 = c.A0;
                                    c.V0 = mem.ReadU16(c.S7 + 0x6);
                                    mem.WriteU16(c.S3 + 0x44, (ushort)c.V0);
                                    c.V0 = mem.ReadU8(c.S7 + 0xA);
                                    mem.WriteU8(c.S3 + 0x48, (byte)c.V0);
                                    goto L_OwnerResolved;
                                }
                                c.S3 = mem.ReadU32(c.SP + 0x28);
                            // If S3's +0x34 has bit 0x100, everything below is skipped, leaving
                            // only the writes already made.
                            L_OwnerResolved:
                                c.V0 = mem.ReadU32(c.S3 + 0x34);
                                c.V0 = c.V0 & 0x100;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = mem.ReadU8(c.SP + 0x30);
                                    if (c.V0 != 0u)
                                    {
                                        // The attacker's kind is saved at SP+0x18 for the choice
                                        // at L_SpawnDrop. Kind 2, or kind 6 when enemy flag bit
                                        // 0x20 is set, creates an entity through
                                        // RBO8_CreateEntityFromEntity with A0 = 7.
                                        c.V0 = mem.ReadU16(c.FP + 0x6A);
                                        c.V0 = c.V0 & 0x7F;
                                        mem.WriteU16(c.SP + 0x18, (ushort)c.V0);
                                        c.V1 = mem.ReadU16(c.SP + 0x18);
                                        c.V0 = 0x2;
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
                                                goto L_AfterHitEffect;
                                            }
                                            c.V0 = c.S5 & 0x20;
                                            if (c.V0 == 0u) goto L_AfterHitEffect;
                                        }
                                        // RBO8_AllocEntity searches 0x8007A958 up to 0x8007C0D8,
                                        // the last 32 entities of the table this loop walks
                                        // (0x1780 / 0xBC = 32). An entity created there may
                                        // therefore be reached later in this pass. A zero result
                                        // skips the creation.
                                        c.A0 = 0x80080000;
                                        c.A0 = c.A0 - 0x56A8;
                                        c.A1 = c.A0 + 0x1780;
                                        c.RA = 0x8019A814;
                                        RBO8_AllocEntity(c, m);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0u)
                                        {
                                            c.A0 = 0x7;
                                        }
                                        else
                                        {
                                            c.A0 = 0x7;
                                            c.A1 = mem.ReadU32(c.SP + 0x28);
                                            c.A2 = c.S1;
                                            c.RA = 0x8019A82C;
                                            RBO8_CreateEntityFromEntity(c, m);
                                        }
                                    L_AfterHitEffect:
                                        c.V0 = mem.ReadU16(c.S3 + 0x3A); // 58
                                        c.V0 = c.V0 << 1;
                                        c.At = 0x80180000;
                                        c.At = c.At + c.V0;
                                        c.S5 = mem.ReadU16(c.At + 0x1808);
                                        if (c.S5 == 0u)
                                        {
                                            c.V0 = 0xFFFF;
                                        }
                                        else
                                        {
                                            c.V0 = 0xFFFF;
                                            c.V0 = (c.S5 + c.V0);
                                            c.A1 = (c.V0 & 0x7);
                                            c.A0 = 0x1;
                                            c.V0 = (c.V0 & 0xFFFF);
                                            c.V0 = (c.V0 >> 3);
                                            c.At = 0x80040000;
                                            c.At = c.At + c.V0;
                                            c.V1 = mem.ReadU8(c.At - 0x4084);
                                            c.A0 = (c.A0 << (int)(c.A1 & 0x1F));
                                            c.V1 = (c.V1 | c.A0);
                                            c.At = 0x80040000;
                                            c.At = c.At + c.V0;
                                            mem.WriteU8(c.At - 0x4084, (byte)c.V1);
                                        }
                                        // This block runs when bit 0x2 of the byte at 0x80097973
                                        // is set and S3's +0x34 lacks bit 0x1000000. It ends by
                                        // setting that bit, so it runs at most once per entity.
                                        c.V0 = 0x80090000;
                                        c.V0 = mem.ReadU8(c.V0 + 0x7973);
                                        c.V0 = c.V0 & 0x2;
                                        if (c.V0 == 0u)
                                        {
                                            c.S1 = 0x1000000;
                                        }
                                        else
                                        {
                                            c.S1 = 0x1000000;
                                            c.V0 = mem.ReadU32(c.S3 + 0x34);
                                            c.V0 = c.V0 & c.S1;
                                            if (c.V0 == 0u)
                                            {
                                                // A nonzero word at 0x80097410 is cleared after the
                                                // word at 0x80097414 has been passed to the routine
                                                // read from 0x8003C7B4.
                                                c.S0 = 0x80090000;
                                                c.S0 = c.S0 + 0x7410;
                                                c.V0 = mem.ReadU32(c.S0);
                                                if (c.V0 != 0u)
                                                {
                                                    c.A0 = 0x80090000;
                                                    c.A0 = mem.ReadU32(c.A0 + 0x7414);
                                                    c.V0 = 0x80040000;
                                                    c.V0 = mem.ReadU32(c.V0 - 0x384C);
                                                    c.RA = 0x8019A8E4;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    mem.WriteU32(c.S0, 0u);
                                                }
                                                // The record address is index × 40 + the base
                                                // pointer at 0x8003C808, computed as ((i << 2) + i)
                                                // << 3. The record's first word goes to
                                                // RBO8_BottomCornerText with A1 = 0.
                                                c.V1 = mem.ReadU16(c.S3 + 0x3A); // 58
                                                c.V0 = c.V1 << 2;
                                                c.V0 = c.V0 + c.V1;
                                                c.V1 = 0x80040000;
                                                c.V1 = mem.ReadU32(c.V1 - 0x37F8);
                                                c.V0 = c.V0 << 3;
                                                c.V0 = c.V0 + c.V1;
                                                c.A0 = mem.ReadU32(c.V0);
                                                c.A1 = 0x0;
                                                c.RA = 0x8019A914;
                                                RBO8_BottomCornerText(c, m);
                                                c.V0 = mem.ReadU32(c.S3 + 0x34);
                                                c.V0 = c.V0 | c.S1;
                                                mem.WriteU32(c.S3 + 0x34, c.V0);
                                            }
                                        }
                                        // SP+0x30 is reset to 0 here and then serves as the byte
                                        // later written into +0x49 of the chained entities. Enemy
                                        // flag bit 0x8 together with bit 0x4 in the attacker's
                                        // +0x3C sends the hit straight to L_EntityKilled, skipping
                                        // the amount calculation.
                                        c.V0 = mem.ReadU16(c.S7 - 0x2);
                                        c.V0 = (c.V0 & 0x8);
                                        if (c.V0 == 0u)
                                        {
                                            mem.WriteU8(c.SP + 0x30, (byte)0);
                                        }
                                        else
                                        {
                                            mem.WriteU8(c.SP + 0x30, (byte)0);
                                            c.V0 = mem.ReadU16(c.FP + 0x3C);
                                            c.V0 = (c.V0 & 0x4);
                                            if (c.V0 != 0u) goto L_EntityKilled;
                                        }
                                        // A zero +0x3E on S3 skips the spark and the amount
                                        // calculation below.
                                        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x3E);
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = (uint)(short)mem.ReadU16(c.FP + 0x40);
                                            if (c.V0 == 0u)
                                            {
                                                c.S5 = 0x0;
                                            }
                                            else
                                            {
                                                c.S5 = 0x0;
                                                // Unless the attacker's +0x3C has bit 0x80, the
                                                // spark point becomes the midpoint of the enemy and
                                                // the attacker. S4 steps back 0x10, which after an
                                                // overlap test lands on the tested record.
                                                c.V0 = mem.ReadU16(c.FP + 0x3C);
                                                c.V0 = (c.V0 & 0x80);
                                                if (c.V0 == 0u)
                                                {
                                                    c.S4 = c.S4 - 0x10;
                                                    c.V0 = mem.ReadU16(c.S4);
                                                    c.S4 = c.S4 + 0x8;
                                                    c.A3 = mem.ReadU16(c.SP + 0x10);
                                                    // Each axis adds the enemy and attacker coordinates
                                                    // as a 16-bit signed value, adds the sign bit and
                                                    // shifts right by one, so the halving rounds toward
                                                    // zero. For 110 and 100 the result is 105. For -7
                                                    // and 0 it is -3, because -6 >> 1 keeps 0xFFFD in
                                                    // the low 16 bits.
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
                                                    mem.WriteU16(c.SP + 0x10, (ushort)c.V1);
                                                }
                                                // Spark nodes are 52 bytes each. The head index at
                                                // 0x800973F8 becomes the address 0x80086FEC + 52 ×
                                                // index through ((3v << 2) + v) << 2. Each node's
                                                // first word links to the next node, and zero ends
                                                // the list.
                                                c.V0 = 0x80090000;
                                                c.V0 = mem.ReadU32(c.V0 + 0x73F8);
                                                c.V1 = c.V0 << 1;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V0 = 0x80080000;
                                                c.V0 = c.V0 + 0x6FEC;
                                                c.S0 = c.V1 + c.V0;
                                                if (c.S0 != 0u)
                                                {
                                                    do
                                                    {
                                                        Interrupts.Poll(c, m);
                                                        // The first node whose +0x32 halfword is 8 is
                                                        // claimed, and the search stops there. If no node
                                                        // holds 8, no spark is made. The claimed node gets 2
                                                        // in +0x32 and restarts its frame byte +0x13 at 0.
                                                        c.V1 = mem.ReadU16(c.S0 + 0x32);
                                                        c.V0 = 0x8;
                                                        if (c.V1 != c.V0)
                                                        {
                                                            c.V0 = 0x199;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 0x199;
                                                            mem.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                                                            c.RA = 0x8019AA14;
                                                            // Four corner pairs are written around a point
                                                            // jittered by Random_rbo8's result masked to 0..7.
                                                            // With x0 = S6 + r - 13, left x0 - 3 goes to +0x8
                                                            // and +0x20 and right x0 + 29 to +0x14 and +0x2C.
                                                            // For S6 = 105 and r = 4, x0 = 96, giving 93 and
                                                            // 125.
                                                            Random_rbo8(c, m);
                                                            c.V0 = (c.V0 & 0x7);
                                                            c.V0 = (c.V0 - 0xD);
                                                            c.V0 = (c.S6 + c.V0);
                                                            c.V1 = (c.V0 - 0x3);
                                                            c.V0 = (c.V0 + 0x1D);
                                                            mem.WriteU16(c.S0 + 0x20, (ushort)c.V1);
                                                            mem.WriteU16(c.S0 + 0x8, (ushort)c.V1);
                                                            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                                                            mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                                                            c.RA = 0x8019AA3C;
                                                            Random_rbo8(c, m);
                                                            c.V0 = (c.V0 & 0x7);
                                                            c.A3 = mem.ReadU16(c.SP + 0x10);
                                                            // y uses the same scheme with r - 10: top y0 - 3
                                                            // goes to +0xA and +0x16, and bottom y0 + 29 to
                                                            // +0x22 and +0x2E.
                                                            c.V0 = (c.V0 - 0xA);
                                                            mem.WriteU8(c.S0 + 0x13, (byte)0);
                                                            c.V0 = (c.A3 + c.V0);
                                                            c.V1 = (c.V0 - 0x3);
                                                            c.V0 = (c.V0 + 0x1D);
                                                            mem.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                                                            mem.WriteU16(c.S0 + 0xA, (ushort)c.V1);
                                                            mem.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
                                                            mem.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                                                            // +0x26 gets one more than the larger of the
                                                            // attacker's and the enemy's +0x24 halfwords,
                                                            // compared unsigned. With 5 and 9 it gets 10.
                                                            c.V1 = mem.ReadU16(c.FP + 0x24); // 36
                                                            c.V0 = mem.ReadU16(c.S7 - 0x1A);
                                                            c.V0 = (c.V0 < c.V1 ? 1u : 0u);
                                                            if (c.V0 != 0u)
                                                            {
                                                                c.V0 = mem.ReadU16(c.FP + 0x24);
                                                                c.V0 = c.V0 + 0x1;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = mem.ReadU16(c.S7 - 0x1A);
                                                                c.V0 = c.V0 + 0x1;
                                                            }
                                                            mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                                                            c.V0 = 0x2;
                                                            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                                                            break;
                                                        }
                                                        c.S0 = mem.ReadU32(c.S0);
                                                    } while (c.S0 != 0u);
                                                }
                                                // S5 stays 0 when the attacker's +0x40 is zero or
                                                // S3's +0x3E is 0x7FFF. Otherwise S5 is the result
                                                // of the routine read from 0x8003C828, called with
                                                // the enemy in A0 and the attacker in A1. It is then
                                                // forced to 0 if the attacker's +0x3C is exactly 4.
                                                c.V0 = (uint)(short)mem.ReadU16(c.FP + 0x40);
                                                if (c.V0 == 0u)
                                                {
                                                    c.A3 = 0x7FFF;
                                                }
                                                else
                                                {
                                                    c.A3 = 0x7FFF;
                                                    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x3E);
                                                    if (c.V0 == c.A3)
                                                    {
                                                        c.S5 = 0x0;
                                                        goto L_DamageComputed;
                                                    }
                                                    c.S5 = 0x0;
                                                    c.A0 = mem.ReadU32(c.SP + 0x28);
                                                    c.V0 = 0x80040000;
                                                    c.V0 = mem.ReadU32(c.V0 - 0x37D8);
                                                    c.A1 = c.FP;
                                                    c.RA = 0x8019AAF0;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    c.S5 = c.V0;
                                                    c.V1 = mem.ReadU16(c.FP + 0x3C);
                                                    c.V0 = 0x4;
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S5 = 0x0;
                                                    }
                                                    // An entity is set up here when all three hold: bit
                                                    // 0x2 of the byte at 0x8009796F, no bit 0x4000000 in
                                                    // S3's +0x34, and a nonzero amount. It is taken from
                                                    // 0x8007D858 to 0x8007EFD8, 32 slots outside the
                                                    // scanned table, and passed to DestroyEntity_rbo8.
                                                    // Then it gets +0x26 = 4, +0x28 = 0x8019B2E4, +0x30
                                                    // = the amount, and S6 and SP+0x10 at +0x2 and +0x6.
                                                    c.V0 = 0x80090000;
                                                    c.V0 = mem.ReadU8(c.V0 + 0x796F);
                                                    c.V0 = c.V0 & 0x2;
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V1 = 0x4000000;
                                                        goto L_DamageComputed;
                                                    }
                                                    c.V1 = 0x4000000;
                                                    c.V0 = mem.ReadU32(c.S3 + 0x34);
                                                    c.V0 = (c.V0 & c.V1);
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = (c.S5 & 0xFFFF);
                                                        goto L_DamageComputed;
                                                    }
                                                    c.V0 = (c.S5 & 0xFFFF);
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V1 = (c.S5 & 0xFFFF);
                                                        goto L_CheckDamage;
                                                    }
                                                    c.V1 = (c.S5 & 0xFFFF);
                                                    c.A0 = 0x80080000;
                                                    c.A0 = c.A0 - 0x27A8;
                                                    c.A1 = c.A0 + 0x1780;
                                                    c.RA = 0x8019AB4C;
                                                    RBO8_AllocEntity(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0u)
                                                    {
                                                        c.V1 = (c.S5 & 0xFFFF);
                                                        goto L_CheckDamage;
                                                    }
                                                    c.V1 = (c.S5 & 0xFFFF);
                                                    c.A0 = c.S1;
                                                    c.RA = 0x8019AB60;
                                                    DestroyEntity_rbo8(c, m);
                                                    c.V0 = 0x4;
                                                    mem.WriteU16(c.S1 + 0x26, (ushort)c.V0);
                                                    c.V0 = 0x801A0000;
                                                    c.V0 = c.V0 - 0x4D1C;
                                                    mem.WriteU32(c.S1 + 0x28, c.V0);
                                                    mem.WriteU16(c.S1 + 0x2, (ushort)c.S6);
                                                    c.A3 = mem.ReadU16(c.SP + 0x10);
                                                    mem.WriteU16(c.S1 + 0x30, (ushort)c.S5);
                                                    mem.WriteU16(c.S1 + 0x6, (ushort)c.A3);
                                                    goto L_DamageComputed;
                                                }
                                                c.S5 = 0x0;
                                            }
                                        L_DamageComputed:
                                            c.V1 = (c.S5 & 0xFFFF);
                                        // The 16-bit amount is decoded here. Exactly 0xC000
                                        // becomes 0 and sets bit 0x20 in S3's +0x48. Any other
                                        // value with bit 0x8000 makes the result byte 9. Otherwise
                                        // the attacker's +0x42 is matched against the table at
                                        // 0x80181B3C.
                                        L_CheckDamage:
                                            c.V0 = 0xC000;
                                            if (c.V1 == c.V0)
                                            {
                                                c.V0 = c.S5 & 0x8000;
                                            }
                                            else
                                            {
                                                c.V0 = c.S5 & 0x8000;
                                                if (c.V0 == 0u)
                                                {
                                                    c.A3 = 0x9;
                                                }
                                                else
                                                {
                                                    c.A3 = 0x9;
                                                    mem.WriteU8(c.SP + 0x30, (byte)c.A3);
                                                    goto L_DamageReady;
                                                }
                                                // Only bits above 0x3F of the attacker's +0x42 take
                                                // part. The first of the 10 halfword entries sharing
                                                // a bit with them selects the byte at 0x80181B50
                                                // with the same index as the result. With no match
                                                // the result stays 0 and the amount goes on
                                                // unchanged.
                                                c.S2 = mem.ReadU16(c.FP + 0x42);
                                                c.V0 = c.S2 & 0xFFC0;
                                                if (c.V0 == 0u)
                                                {
                                                    c.S0 = 0x0;
                                                    goto L_DamageReady;
                                                }
                                                c.S0 = 0x0;
                                                c.A0 = 0x80180000;
                                                c.A0 = c.A0 + 0x1B3C;
                                                c.V1 = (c.S0 & 0xFFFF);
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.V0 = c.V1 << 1;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = mem.ReadU16(c.V0);
                                                    c.V0 = (c.S2 & c.V0);
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.S0 = c.S0 + 1; // next
                                                        goto L_ElementFound;
                                                    }
                                                    c.S0 = c.S0 + 1; // next
                                                    c.V0 = (c.S0 & 0xFFFF);
                                                    c.V0 = (c.V0 < 0xA ? 1u : 0u);
                                                    if (c.V0 == 0u) break;
                                                    c.V1 = (c.S0 & 0xFFFF);
                                                }
                                                c.V1 = (c.S0 & 0xFFFF);
                                                c.V0 = (c.S5 & 0xFFFF);
                                                goto L_ApplyDamage;
                                            L_ElementFound:
                                                c.At = 0x80180000;
                                                c.At = c.At + c.V1;
                                                c.V1 = mem.ReadU8(c.At + 0x1B50);
                                                mem.WriteU8(c.SP + 0x30, (byte)c.V1);
                                                goto L_DamageReady;
                                            }
                                            c.V0 = mem.ReadU8(c.S3 + 0x48);
                                            c.S5 = 0x0;
                                            c.V0 = c.V0 | 0x20;
                                            mem.WriteU8(c.S3 + 0x48, (byte)c.V0);
                                        L_DamageReady:
                                            c.V0 = (c.S5 & 0xFFFF);
                                        // A zero amount goes to L_NoDamage. With bit 0x8000, the
                                        // low 14 bits are added to S3's +0x3E instead, capped at
                                        // the halfword at +0x4 of its 40-byte record. From 10 with
                                        // 0x8005 and a cap of 12, the result is 12.
                                        L_ApplyDamage:
                                            if (c.V0 == 0u)
                                            {
                                                c.V0 = c.S5 & 0x8000;
                                                goto L_NoDamage;
                                            }
                                            c.V0 = c.S5 & 0x8000;
                                            if (c.V0 == 0u)
                                            {
                                                c.V0 = c.S5 & 0x3FFF;
                                            }
                                            else
                                            {
                                                c.V0 = c.S5 & 0x3FFF;
                                                c.V1 = mem.ReadU16(c.S3 + 0x3E);
                                                c.A0 = mem.ReadU16(c.S3 + 0x3A);
                                                c.V1 = c.V1 + c.V0;
                                                c.V0 = (c.A0 << 2);
                                                c.V0 = (c.V0 + c.A0);
                                                c.V0 = (c.V0 << 3);
                                                mem.WriteU16(c.S3 + 0x3E, (ushort)c.V1);
                                                c.A0 = 0x80040000;
                                                c.A0 = mem.ReadU32(c.A0 - 0x37F8);
                                                c.V1 = c.V1 << 16;
                                                c.V0 = c.V0 + c.A0;
                                                c.S2 = mem.ReadU16(c.V0 + 0x4);
                                                c.V1 = (uint)((int)c.V1 >> 16);
                                                c.V1 = ((int)c.S2 < (int)c.V1 ? 1u : 0u);
                                                if (c.V1 == 0u) goto L_CheckAlive;
                                                mem.WriteU16(c.S3 + 0x3E, (ushort)c.S2);
                                                goto L_CheckAlive;
                                            }
                                            // For an amount without bit 0x8000, S3's +0x34 bit
                                            // 0x10 triggers a call to the routine read from
                                            // 0x8003C7DC. A0 is 0x705 when the word at 0x8003C9A0
                                            // is nonzero, else 0x62E when the attacker's +0x6A has
                                            // bit 0x80, else 0x678.
                                            c.V0 = mem.ReadU32(c.S3 + 0x34);
                                            c.V0 = c.V0 & 0x10;
                                            if (c.V0 == 0u)
                                            {
                                                c.S5 = c.S5 & 0x3FFF;
                                            }
                                            else
                                            {
                                                c.S5 = c.S5 & 0x3FFF;
                                                c.V0 = 0x80040000;
                                                c.V0 = mem.ReadU32(c.V0 - 0x3660);
                                                if (c.V0 == 0u)
                                                {
                                                    c.A0 = 0x705;
                                                }
                                                else
                                                {
                                                    c.A0 = 0x705;
                                                    c.V0 = 0x80040000;
                                                    c.V0 = mem.ReadU32(c.V0 - 0x3824);
                                                    goto L_PlayHurtSound;
                                                }
                                                c.V0 = mem.ReadU16(c.FP + 0x6A);
                                                c.V0 = c.V0 & 0x80;
                                                if (c.V0 == 0u)
                                                {
                                                    c.A0 = 0x62E;
                                                }
                                                else
                                                {
                                                    c.A0 = 0x62E;
                                                    c.V0 = 0x80040000;
                                                    c.V0 = mem.ReadU32(c.V0 - 0x3824);
                                                    goto L_PlayHurtSound;
                                                }
                                                c.V0 = 0x80040000;
                                                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                                                c.A0 = 0x678;
                                            L_PlayHurtSound:
                                                c.RA = 0x8019ACF0;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                            // A +0x3E of exactly 0x7FFE is left as it is.
                                            // Otherwise S3's +0x48 gains 3 if the value is below
                                            // twice the amount, 2 if below four times, and 1
                                            // otherwise; then the amount is subtracted. From 30
                                            // with amount 10, 2 is ORed in and 20 remains.
                                            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0x3E);
                                            c.V0 = 0x7FFE;
                                            if (c.V1 == c.V0)
                                            {
                                                c.A0 = (c.S5 & 0xFFFF);
                                            }
                                            else
                                            {
                                                c.A0 = (c.S5 & 0xFFFF);
                                                c.V0 = c.A0 << 1;
                                                c.V0 = ((int)c.V1 < (int)c.V0 ? 1u : 0u);
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = mem.ReadU8(c.S3 + 0x48);
                                                    c.V0 = c.V0 | 0x3;
                                                }
                                                else
                                                {
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = ((int)c.V1 < (int)c.V0 ? 1u : 0u);
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = mem.ReadU8(c.S3 + 0x48);
                                                        c.V0 = c.V0 | 0x2;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = mem.ReadU8(c.S3 + 0x48);
                                                        c.V0 = c.V0 | 0x1;
                                                    }
                                                }
                                                mem.WriteU8(c.S3 + 0x48, (byte)c.V0);
                                                c.V0 = mem.ReadU16(c.S3 + 0x3E);
                                                c.V0 = c.V0 - c.S5;
                                                mem.WriteU16(c.S3 + 0x3E, (ushort)c.V0);
                                            }
                                            // Attacker +0x42 bit 0x40 together with S3's +0x3C bit
                                            // 0x10 creates an entity with A0 = 0xD. It is placed
                                            // at S6 and SP+0x10 with +0x24 = 0xC0, and its +0x30
                                            // becomes 1 when the enemy's signed +0x2 is less than
                                            // S6.
                                            c.V0 = mem.ReadU16(c.FP + 0x42);
                                            c.V0 = c.V0 & 0x40;
                                            if (c.V0 != 0u)
                                            {
                                                c.V0 = mem.ReadU16(c.S3 + 0x3C);
                                                c.V0 = c.V0 & 0x10;
                                                if (c.V0 != 0u)
                                                {
                                                    c.A0 = 0x80080000;
                                                    c.A0 = c.A0 - 0x56A8;
                                                    c.A1 = c.A0 + 0x1780;
                                                    c.RA = 0x8019AD90;
                                                    RBO8_AllocEntity(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0u)
                                                    {
                                                        c.A0 = 0xD;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 0xD;
                                                        c.A1 = mem.ReadU32(c.SP + 0x28);
                                                        c.A2 = c.S1;
                                                        c.RA = 0x8019ADA8;
                                                        RBO8_CreateEntityFromEntity(c, m);
                                                        c.V0 = c.S6 << 16;
                                                        c.V1 = (uint)(short)mem.ReadU16(c.S7 - 0x3C);
                                                        c.V0 = (uint)((int)c.V0 >> 16);
                                                        c.V1 = ((int)c.V1 < (int)c.V0 ? 1u : 0u);
                                                        if (c.V1 == 0u)
                                                        {
                                                            c.V0 = 0x1;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 0x1;
                                                            mem.WriteU16(c.S1 + 0x30, (ushort)c.V0);
                                                        }
                                                        mem.WriteU16(c.S1 + 0x2, (ushort)c.S6);
                                                        c.A3 = mem.ReadU16(c.SP + 0x10);
                                                        c.V0 = 0xC0;
                                                        mem.WriteU16(c.S1 + 0x6, (ushort)c.A3);
                                                        mem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                                                    }
                                                }
                                            }
                                        // A value at or below zero falls through to
                                        // L_EntityKilled. Otherwise every entity on the +0x60
                                        // chain starting at S3 is stamped. The chain ends at a
                                        // null link or on returning to S3.
                                        L_CheckAlive:
                                            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x3E);
                                            if ((int)c.V0 <= 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                // A1 is the attacker's cooldown index. Each chained
                                                // entity's cooldown byte gets the attacker's +0x49
                                                // value, plus one for entities at higher addresses
                                                // than S3. Those may still be reached later in this
                                                // pass, where the countdown subtracts one again.
                                                c.A1 = mem.ReadU16(c.FP + 0x3A);
                                                c.A2 = 0x400000;
                                                c.V1 = c.S1 + c.A1;
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.A0 = mem.ReadU8(c.FP + 0x49);
                                                    c.V0 = (c.S3 < c.S1 ? 1u : 0u);
                                                    if (c.V0 == 0u)
                                                    {
                                                        mem.WriteU8(c.V1 + 0x6D, (byte)c.A0);
                                                    }
                                                    else
                                                    {
                                                        mem.WriteU8(c.V1 + 0x6D, (byte)c.A0);
                                                        c.V0 = c.A0 + 1;
                                                        mem.WriteU8(c.V1 + 0x6D, (byte)c.V0);
                                                    }
                                                    // Unless the enemy's +0x34 has bit 0x400000, the
                                                    // attacker's +0x58 halfword is copied into each
                                                    // chained entity.
                                                    c.V0 = mem.ReadU32(c.S7 - 0xA);
                                                    c.V0 = (c.V0 & c.A2);
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V0 = mem.ReadU16(c.FP + 0x58);
                                                        mem.WriteU16(c.S1 + 0x58, (ushort)c.V0);
                                                    }
                                                    // +0x6A is filled from +0x16 only when +0x6A is zero
                                                    // and the low four bits of +0x34 are clear. Those
                                                    // four bits are then all set, and +0x49 receives the
                                                    // result byte from SP+0x30.
                                                    c.V0 = mem.ReadU16(c.S1 + 0x6A);
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V0 = mem.ReadU32(c.S1 + 0x34);
                                                        c.V0 = c.V0 & 0xF;
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V0 = mem.ReadU16(c.S1 + 0x16);
                                                            mem.WriteU16(c.S1 + 0x6A, (ushort)c.V0);
                                                        }
                                                    }
                                                    c.V0 = mem.ReadU32(c.S1 + 0x34);
                                                    c.A3 = mem.ReadU8(c.SP + 0x30);
                                                    c.V0 = c.V0 | 0xF;
                                                    mem.WriteU8(c.S1 + 0x49, (byte)c.A3);
                                                    mem.WriteU32(c.S1 + 0x34, c.V0);
                                                    c.S1 = mem.ReadU32(c.S1 + 0x60);
                                                    if (c.S1 == 0u) goto L_NextEntity;
                                                    if (c.S1 == c.S3) break;
                                                    c.V1 = c.S1 + c.A1;
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                // The chain returned to S3, so S7 is stepped here
                                                // and L_NextEntity is bypassed. A null link goes
                                                // through L_NextEntity instead, so either exit
                                                // advances S7 by exactly 0xBC.
                                                c.S7 = c.S7 + 0xBC; // next
                                                goto L_EntityDone;
                                            }
                                        }
                                    // S3 is passed to RBO8_PreventEntityFromRespawning first. Then
                                    // S6 is repointed at S3's 40-byte record (index at +0x3A), so
                                    // the spark x it held is gone from here on.
                                    L_EntityKilled:
                                        c.A0 = c.S3;
                                        c.RA = 0x8019AE98;
                                        RBO8_PreventEntityFromRespawning(c, m);
                                        c.V0 = mem.ReadU16(c.S3 + 0x3A);
                                        c.A0 = 0x80040000;
                                        c.A0 = mem.ReadU32(c.A0 - 0x37F8);
                                        c.V1 = c.V0 << 2;
                                        c.V1 = c.V1 + c.V0;
                                        c.V1 = c.V1 << 3;
                                        // Unless S3's +0x48 has bit 0x80, the routine read from
                                        // 0x8003C848 receives the record's +0x18 and +0x16
                                        // halfwords. With S3 flag 0x1000, the word at 0x80097BF4
                                        // is then incremented while it is at most 0xF423E
                                        // (999998), so it stops at 999999.
                                        c.V0 = mem.ReadU8(c.S3 + 0x48);
                                        c.V0 = c.V0 & 0x80;
                                        if (c.V0 != 0u)
                                        {
                                            c.S6 = c.V1 + c.A0;
                                        }
                                        else
                                        {
                                            c.S6 = c.V1 + c.A0;
                                            c.A0 = mem.ReadU16(c.S6 + 0x18);
                                            c.A1 = mem.ReadU16(c.S6 + 0x16);
                                            c.V0 = 0x80040000;
                                            c.V0 = mem.ReadU32(c.V0 - 0x37B8);
                                            c.RA = 0x8019AEE0;
                                            Dispatcher.Call(c, m, c.V0);
                                            c.V0 = mem.ReadU32(c.S3 + 0x34);
                                            c.V0 = c.V0 & 0x1000;
                                            if (c.V0 == 0u)
                                            {
                                                c.V0 = 0xF0000;
                                            }
                                            else
                                            {
                                                c.V0 = 0xF0000;
                                                c.A0 = 0x80090000;
                                                c.A0 = c.A0 + 0x7BF4;
                                                c.V1 = mem.ReadU32(c.A0);
                                                c.V0 = c.V0 | 0x423E;
                                                c.V0 = ((int)c.V0 < (int)c.V1 ? 1u : 0u);
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = c.V1 + 1;
                                                }
                                                else
                                                {
                                                    c.V0 = c.V1 + 1;
                                                    mem.WriteU32(c.A0, c.V0);
                                                }
                                            }
                                        }
                                        // Bits 0xC00 of S3's +0x34 low halfword pick a byte at
                                        // 0x80181B28 + (bits >> 10). The routine read from
                                        // 0x8003C878 turns that byte into a threshold. L_SpawnDrop
                                        // is reached only when rand() & 0xFF, taken before that
                                        // call, is below the threshold (signed).
                                        c.V0 = mem.ReadU16(c.S3 + 0x34);
                                        c.S0 = c.V0 & 0xC00;
                                        if (c.S0 == 0u)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.RA = 0x8019AF30;
                                            SoTN_main.rand(c, m);
                                            c.V1 = (c.S0 >> 10);
                                            c.At = 0x80180000;
                                            c.At = c.At + c.V1;
                                            c.A0 = mem.ReadU8(c.At + 0x1B28);
                                            c.V1 = 0x80040000;
                                            c.V1 = mem.ReadU32(c.V1 - 0x3788);
                                            c.S0 = (c.V0 & 0xFF);
                                            c.RA = 0x8019AF54;
                                            Dispatcher.Call(c, m, c.V1);
                                            c.S0 = ((int)c.S0 < (int)c.V0 ? 1u : 0u);
                                            if (c.S0 == 0u)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.A0 = 0x80080000;
                                                c.A0 = c.A0 - 0x56A8;
                                                c.A1 = c.A0 + 0x1780;
                                                c.RA = 0x8019AF70;
                                                RBO8_AllocEntity(c, m);
                                                c.S1 = c.V0;
                                                if (c.S1 == 0u)
                                                {
                                                    c.S5 = 0x0;
                                                }
                                                else
                                                {
                                                    c.S5 = 0x0;
                                                    // When the attacker's kind saved at SP+0x18 is 5, S2
                                                    // comes from the halfword pairs at 0x80181B9C. Pairs
                                                    // are skipped while their first halfword is below
                                                    // rand() & 0xFFF, and the second halfword of the
                                                    // first pair at or above it is used. For r = 300 and
                                                    // pairs (100, a), (500, b), S2 = b.
                                                    c.V1 = mem.ReadU16(c.SP + 0x18);
                                                    c.V0 = 0x5;
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S0 = 0x80180000;
                                                        c.S0 = c.S0 + 0x1B9C;
                                                        c.RA = 0x8019AF9C;
                                                        SoTN_main.rand(c, m);
                                                        c.V1 = c.V0 & 0xFFF;
                                                        while (true)
                                                        {
                                                            Interrupts.Poll(c, m);
                                                            c.V0 = mem.ReadU16(c.S0);
                                                            c.V0 = (c.V0 < c.V1 ? 1u : 0u);
                                                            if (c.V0 == 0u)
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
                                                        // Otherwise the routine read from 0x8003C87C is
                                                        // called with the record address. Bit 0x40 of its
                                                        // result takes S2 from record +0x1A, replaced by
                                                        // 0x16A when that is 0x173 and the word at
                                                        // 0x8003BDE0 is zero. Bit 0x20 takes record +0x1C.
                                                        c.V0 = 0x80040000;
                                                        c.V0 = mem.ReadU32(c.V0 - 0x3784);
                                                        c.A0 = c.S6;
                                                        c.RA = 0x8019AFD0;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.V1 = c.V0;
                                                        c.V0 = c.V1 & 0x40;
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.S2 = c.V1;
                                                        }
                                                        else
                                                        {
                                                            c.S2 = c.V1;
                                                            c.S2 = mem.ReadU16(c.S6 + 0x1A);
                                                            c.V0 = 0x173;
                                                            c.V1 = (c.S2 & 0xFFFF);
                                                            if (c.V1 == c.V0)
                                                            {
                                                                c.V0 = 0x80040000;
                                                                c.V0 = mem.ReadU32(c.V0 - 0x4220);
                                                                if (c.V0 == 0u)
                                                                {
                                                                    c.S2 = 0x16A;
                                                                    goto L_DropChosen;
                                                                }
                                                            }
                                                            // Outside the 0x16A case, the 0x40 path also loads
                                                            // S5 from the table at 0x80181808 by S3's +0x3A.
                                                            // That value ends in the new entity's +0x94; the
                                                            // other paths leave S5 at 0.
                                                            c.V0 = mem.ReadU16(c.S3 + 0x3A);
                                                            c.V0 = c.V0 << 1;
                                                            c.At = 0x80180000;
                                                            c.At = c.At + c.V0;
                                                            c.S5 = mem.ReadU16(c.At + 0x1808);
                                                            c.V0 = (c.S2 & 0xFFFF);
                                                            goto L_SpawnDrop;
                                                        }
                                                        c.V0 = c.V1 & 0x20;
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V0 = (c.S2 & 0xFFFF);
                                                            goto L_DropFromTable;
                                                        }
                                                        c.V0 = (c.S2 & 0xFFFF);
                                                        c.S2 = mem.ReadU16(c.S6 + 0x1C);
                                                        c.V0 = (c.S2 & 0xFFFF);
                                                        goto L_SpawnDrop;
                                                    }
                                                    c.S2 = mem.ReadU16(c.S0);
                                                    c.V0 = (c.S2 & 0xFFFF);
                                                    goto L_SpawnDrop;
                                                // With neither bit set, the routine's result indexes
                                                // the halfword table at 0x80181B5C to give S2.
                                                L_DropFromTable:
                                                    c.V0 = c.V0 << 1;
                                                    c.At = 0x80180000;
                                                    c.At = c.At + c.V0;
                                                    c.S2 = mem.ReadU16(c.At + 0x1B5C);
                                                L_DropChosen:
                                                    c.V0 = (c.S2 & 0xFFFF);
                                                // Values below 0x80 create the entity with A0 = 3
                                                // and keep S2. Values from 0x80 up use A0 = 0xA and
                                                // S2 - 0x80, so 0x85 gives 0xA and 5. The new entity
                                                // then gets S5 at +0x94, S2 at +0x30 and 0xFFFC8000
                                                // at +0xC.
                                                L_SpawnDrop:
                                                    c.V0 = (c.V0 < 0x80 ? 1u : 0u);
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.A0 = 0x3;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 0x3;
                                                        c.S2 = c.S2 - 0x80;
                                                        c.A0 = 0xA;
                                                    }
                                                    c.A1 = mem.ReadU32(c.SP + 0x28);
                                                    c.A2 = c.S1;
                                                    c.RA = 0x8019B08C;
                                                    RBO8_CreateEntityFromEntity(c, m);
                                                    c.V1 = 0xFFFC0000;
                                                    c.V1 = c.V1 | 0x8000;
                                                    c.V0 = (c.S5 & 0xFFFF);
                                                    mem.WriteU32(c.S1 + 0x94, c.V0);
                                                    mem.WriteU16(c.S1 + 0x30, (ushort)c.S2);
                                                    mem.WriteU32(c.S1 + 0xC, c.V1);
                                                }
                                                c.S1 = c.S3;
                                            }
                                        }
                                        // The removal loop ORs 0x10C100 into +0x34 of every entity
                                        // on the chain from S3 and clears bit 0x20000000 with mask
                                        // 0xDFFFFFFF. It fills a zero +0x6A from +0x16, then
                                        // writes the result byte to +0x49 and sets the low four
                                        // flag bits.
                                        c.A1 = 0x100000;
                                        c.A1 = c.A1 | 0xC100;
                                        c.A0 = 0xDFFF0000;
                                        c.A0 = c.A0 | 0xFFFF;
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V0 = mem.ReadU32(c.S1 + 0x34);
                                            c.V1 = mem.ReadU16(c.S1 + 0x6A);
                                            c.V0 = c.V0 | c.A1;
                                            c.V0 = c.V0 & c.A0;
                                            if (c.V1 != 0u)
                                            {
                                                mem.WriteU32(c.S1 + 0x34, c.V0);
                                            }
                                            else
                                            {
                                                mem.WriteU32(c.S1 + 0x34, c.V0);
                                                c.V0 = mem.ReadU16(c.S1 + 0x16);
                                                mem.WriteU16(c.S1 + 0x6A, (ushort)c.V0);
                                            }
                                            c.V0 = mem.ReadU32(c.S1 + 0x34);
                                            c.A3 = mem.ReadU8(c.SP + 0x30);
                                            c.V0 = c.V0 | 0xF;
                                            mem.WriteU8(c.S1 + 0x49, (byte)c.A3);
                                            mem.WriteU32(c.S1 + 0x34, c.V0);
                                            c.S1 = mem.ReadU32(c.S1 + 0x60);
                                            if (c.S1 == 0u) goto L_NextEntity;
                                        } while (c.S1 != c.S3);
                                        c.S7 = c.S7 + 0xBC; // next
                                        goto L_EntityDone;
                                    // With a zero amount, S3's +0x48 gains 0x10 only if its low
                                    // four bits are clear. If S3 also has flag 0x10 at +0x34 and
                                    // the attacker's +0x40 is nonzero, the routine from 0x8003C7DC
                                    // is called with 0x611.
                                    L_NoDamage:
                                        c.V1 = mem.ReadU8(c.S3 + 0x48);
                                        c.V0 = c.V1 & 0xF;
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = c.V1 | 0x10;
                                        }
                                        else
                                        {
                                            c.V0 = c.V1 | 0x10;
                                            mem.WriteU8(c.S3 + 0x48, (byte)c.V0);
                                        }
                                        c.V0 = mem.ReadU32(c.S3 + 0x34);
                                        c.V0 = c.V0 & 0x10;
                                        if (c.V0 == 0u)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.V0 = (uint)(short)mem.ReadU16(c.FP + 0x40);
                                            if (c.V0 != 0u)
                                            {
                                                c.V0 = 0x80040000;
                                                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                                                c.A0 = 0x611;
                                                c.RA = 0x8019B160;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                        }
                                        // Cooldowns are set along the chain as in the surviving
                                        // path. When the enemy's +0x3E is 0x7FFF, though, only
                                        // chained entities whose own +0x3E is 0x7FFF receive one.
                                        c.A1 = mem.ReadU16(c.FP + 0x3A);
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V1 = (uint)(short)mem.ReadU16(c.S7);
                                            c.A3 = 0x7FFF;
                                            if (c.V1 == c.A3)
                                            {
                                                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x3E);
                                                if (c.V0 != c.V1) goto L_NextLinked;
                                            }
                                            c.V1 = c.S1 + c.A1;
                                            c.A0 = mem.ReadU8(c.FP + 0x49);
                                            c.V0 = (c.S3 < c.S1 ? 1u : 0u);
                                            if (c.V0 == 0u)
                                            {
                                                mem.WriteU8(c.V1 + 0x6D, (byte)c.A0);
                                            }
                                            else
                                            {
                                                mem.WriteU8(c.V1 + 0x6D, (byte)c.A0);
                                                c.V0 = c.A0 + 1;
                                                mem.WriteU8(c.V1 + 0x6D, (byte)c.V0);
                                            }
                                        L_NextLinked:
                                            c.S1 = mem.ReadU32(c.S1 + 0x60);
                                        } while (c.S1 != 0u && c.S1 != c.S3);
                                    }
                                }
                            }
                        }
                    }
                }
            // S7 and the stack cursor both step by 0xBC. The loop ends once the cursor reaches
            // 0x8007C0D8.
            L_NextEntity:
                c.S7 = c.S7 + 0xBC; // next
            L_EntityDone:
                c.A3 = mem.ReadU32((c.SP + 0x28));
                c.V0 = 0x80080000;
                c.V0 = c.V0 - 0x3F28;
                c.A3 = c.A3 + 0xBC; // 188
                c.V0 = (c.A3 < c.V0 ? 1u : 0u);
                if (c.V0 == 0u) break;
                mem.WriteU32((c.SP + 0x28), c.A3);
            }
            mem.WriteU32((c.SP + 0x28), c.A3);
        }

        // Animate the hit-spark particles
        c.V0 = 0x80090000;
        // The same list head as in the spark claim is recomputed, so a node claimed earlier in
        // this call is advanced once before the method returns.
        c.V0 = mem.ReadU32(c.V0 + 0x73F8);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0u)
        {
            c.A1 = 0x8;
        }
        else
        {
            c.A1 = 0x8;
            do
            {
                Interrupts.Poll(c, m);
                // Nodes whose +0x32 is 8 are skipped. Any other node uses its frame byte +0x13 to
                // index the byte tables at 0x80181B2C and 0x80181B34. Each table value u fills two
                // near-edge bytes, and u + 0x20 fills two far-edge bytes.
                c.V0 = mem.ReadU16(c.S0 + 0x32);
                if (c.V0 != c.A1)
                {
                    c.A3 = mem.ReadU8(c.S0 + 0x13);
                    // The frame byte is routed through SP+0x30, overwriting the hit-result byte,
                    // which nothing reads after the enemy loop.
                    mem.WriteU8(c.SP + 0x30, (byte)c.A3);
                    c.A0 = mem.ReadU8(c.SP + 0x30);
                    c.At = 0x80180000;
                    c.At = c.At + c.A0;
                    c.V0 = mem.ReadU8(c.At + 0x1B2C);
                    c.V1 = (c.V0 + 0x20);
                    mem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0xC, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x30, (byte)c.V1); // 48
                    mem.WriteU8(c.S0 + 0x18, (byte)c.V1); // 24
                    c.At = 0x80180000;
                    c.At = c.At + c.A0;
                    c.V0 = mem.ReadU8(c.At + 0x1B34);
                    // The frame advances by one. Reaching 7 writes 8 into +0x32 instead of storing
                    // the frame, so a node shows frames 0 to 6 over seven calls and then matches
                    // the claim test again.
                    c.A3 = c.A3 + 1;
                    mem.WriteU8(c.SP + 0x30, (byte)c.A3);
                    c.V1 = (c.V0 + 0x20);
                    mem.WriteU8(c.S0 + 0x19, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0xD, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x31, (byte)c.V1); // 49
                    mem.WriteU8(c.S0 + 0x25, (byte)c.V1);
                    c.V0 = mem.ReadU8(c.SP + 0x30);
                    c.V0 = (c.V0 < 0x7 ? 1u : 0u);
                    if (c.V0 == 0u)
                    {
                        mem.WriteU16(c.S0 + 0x32, (ushort)c.A1);
                    }
                    else
                    {
                        c.A3 = mem.ReadU8(c.SP + 0x30);
                        mem.WriteU8(c.S0 + 0x13, (byte)c.A3);
                    }
                }
                // The walk follows each node's first word and stops at a zero link, the same
                // traversal the claim search uses.
                c.S0 = mem.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }

        // The registers saved in the prologue are reloaded before the frame is released, so the
        // caller gets S0 to S7, FP and RA back with their values on entry.
        c.RA = mem.ReadU32((c.SP + 0x5C));
        c.FP = mem.ReadU32((c.SP + 0x58));
        c.S7 = mem.ReadU32((c.SP + 0x54));
        c.S6 = mem.ReadU32((c.SP + 0x50));
        c.S5 = mem.ReadU32((c.SP + 0x4C));
        c.S4 = mem.ReadU32((c.SP + 0x48));
        c.S3 = mem.ReadU32((c.SP + 0x44));
        c.S2 = mem.ReadU32((c.SP + 0x40));
        c.S1 = mem.ReadU32((c.SP + 0x3C));
        c.S0 = mem.ReadU32((c.SP + 0x38));
        c.SP += 0x60;
    }
}
