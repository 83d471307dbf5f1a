/*
 * Runs collision checks between two fixed arrays of 188-byte records and then steps a linked list
 * of 52-byte-stride records. The first loop walks the 48 records of the first array. For each one
 * it writes a flag word into a table at one fixed base and a 16-byte box entry (X, X extent, Y, Y
 * extent) into a table 192 bytes above that base. The second loop runs CheckEntity for each
 * eligible record of the 128-record second array; CheckEntity tests those boxes through
 * CheckAttacks and an inline test against slot 0, and on a hit runs ApplyHit, which hands on to
 * ApplyDamage, NoDamage or KillEntity. The helpers pass nothing but the context: they share
 * registers S3–S7 and FP and the stack slots SP+16, +24, +32, +40 and +48 of the 96-byte frame
 * opened here, so they only work when called from inside its second loop.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rbo6
    {
        /// <summary>
        /// Opens a 96-byte frame and saves RA, FP and S0–S7 at SP+56..+92. The helpers then share
        /// SP+16..+48 as scratch and may change those registers freely until the restore at the
        /// end. Results of each hit reach the rest of the program only through the memory the
        /// helpers write, never through return values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_HitDetection_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
c.SP = c.SP - 96;
c.A2 = 528482304;
mem.WriteU32((uint)(c.SP+72), c.S4);
// S4 is the write cursor into the box table, 192 bytes past the flag table in A2. Each first-array
// record uses exactly 4 bytes of flags and 16 bytes of boxes, so flag n and box n always belong to
// the same slot. CheckAttacks relies on this pairing when it starts both tables at slot 1.
c.S4 = 528482304;
c.S4 = c.S4|192;
c.A3 = 2147942400;
c.A3 = c.A3+13272;
c.V0 = 1;
mem.WriteU32((uint)(c.SP+92), c.RA);
mem.WriteU32((uint)(c.SP+88), c.FP);
mem.WriteU32((uint)(c.SP+84), c.S7);
mem.WriteU32((uint)(c.SP+80), c.S6);
mem.WriteU32((uint)(c.SP+76), c.S5);
mem.WriteU32((uint)(c.SP+68), c.S3);
mem.WriteU32((uint)(c.SP+64), c.S2);
mem.WriteU32((uint)(c.SP+60), c.S1);
mem.WriteU32((uint)(c.SP+56), c.S0);
if (c.V0 == 0)
{
    mem.WriteU32((uint)(c.SP+40), c.A3);
}
else
{
    // SP+40 holds the current record's address through the loop, and A1 is that address plus 71.
    // So A1-11 is +60, A1-69 is +2, A1-51 is +20, A1-55 is +16, A1-65 is +6, A1-53 is +18, and
    // A1-1 and A1 are the bytes at +70 and +71.
    mem.WriteU32((uint)(c.SP+40), c.A3);
    c.A1 = c.A3+71;
    while (true)
    {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // The +60 halfword is written as the flag word even when it is zero, so CheckAttacks sees
        // zero and skips this slot. The box cursor still moves on by 16.
        c.V0 = mem.ReadU16((uint)(c.A1-11));
        bool stored = false;
        if (c.V0 == 0)
        {
            mem.WriteU32((uint)(c.A2), c.V0);
        }
        else
        {
            mem.WriteU32((uint)(c.A2), c.V0);
            // A record with bit 128 of +60 set keeps its nonzero flag word but gets no box.
            // CheckAttacks treats such a flag as a hit without reading the box entry.
            c.V0 = c.V0&128;
            if (c.V0 == 0)
            {
                // X is +2 shifted by the signed offset at +16: subtracted when the +20 halfword is
                // nonzero, added otherwise. For example, +2 = 100 and +16 = 12 gives 88 or 112.
                // The first write of +2 to the entry is overwritten by this final X.
                c.V1 = (uint)(short)mem.ReadU16((uint)(c.A1-69));
                mem.WriteU32((uint)(c.S4), c.V1);
                c.V0 = mem.ReadU16((uint)(c.A1-51));
                if (c.V0 != 0)
                {
                    c.V0 = (uint)(short)mem.ReadU16((uint)(c.A1-55));
                    c.V0 = c.V1-c.V0;
                }
                else
                {
                    c.V0 = (uint)(short)mem.ReadU16((uint)(c.A1-55));
                    c.V0 = c.V0+c.V1;
                }
                mem.WriteU32((uint)(c.S4), c.V0);
                c.A0 = (uint)(short)mem.ReadU16((uint)(c.A1-65));
                c.V1 = (uint)(short)mem.ReadU16((uint)(c.A1-53));
                c.V0 = mem.ReadU32((uint)(c.S4));
                c.V0 = c.V0+32;
                // An unsigned compare of X+32 against 321 accepts X from -32 to 288 in one test.
                // Anything below -32 wraps to a large unsigned value and fails.
                c.V0 = c.V0<321 ? 1u : 0u;
                bool hasHitbox = false;
                if (c.V0 == 0)
                {
                    c.S3 = c.A0+c.V1;
                }
                else
                {
                    c.S3 = c.A0+c.V1;
                    c.V0 = c.S3+32;
                    // The same trick applies to Y (+6 plus +18): Y+32 below 289 accepts -32..256.
                    c.V0 = c.V0<289 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        // Both extent bytes, at +70 and +71, must be nonzero. Otherwise hasHitbox
                        // stays false and the flag word is cleared, so this slot cannot hit
                        // anything this frame.
                        c.V1 = mem.ReadU8((uint)(c.A1-1));
                        if (c.V1 != 0)
                        {
                            c.V0 = mem.ReadU8((uint)(c.A1));
                            hasHitbox = c.V0 != 0;
                        }
                    }
                }
                if (hasHitbox)
                {
                    // Entry layout is +0 X, +4 the +70 byte, +8 Y and +12 the +71 byte. The cursor
                    // ends 16 bytes past the start, the same stride the unstored path adds.
                    c.S4 = c.S4+4;
                    mem.WriteU32((uint)(c.S4), c.V1);
                    c.S4 = c.S4+4;
                    mem.WriteU32((uint)(c.S4), c.S3);
                    c.V0 = mem.ReadU8((uint)(c.A1));
                    c.S4 = c.S4+4;
                    mem.WriteU32((uint)(c.S4), c.V0);
                    c.S4 = c.S4+4;
                    stored = true;
                }
                else
                {
                    mem.WriteU32((uint)(c.A2), 0);
                }
            }
        }
        // Every path moves S4 on by exactly 16, which keeps the box table indexed like the flag
        // table.
        if (!stored)
        {
            c.S4 = c.S4+16;
        }
        c.A2 = c.A2+4;
        c.A1 = c.A1+188;
        // The end bound is 22296-13272 = 9024 bytes past the start, which is 48 records at 188
        // bytes each.
        c.A3 = mem.ReadU32((uint)(c.SP+40));
        c.V0 = 2147942400;
        c.V0 = c.V0+22296;
        c.A3 = c.A3+188;
        c.V0 = c.A3<c.V0 ? 1u : 0u;
        if (c.V0 == 0)
        {
            break;
        }
        mem.WriteU32((uint)(c.SP+40), c.A3);
    }
    mem.WriteU32((uint)(c.SP+40), c.A3);
}
c.A3 = 2147942400;
c.A3 = c.A3+25304;
c.V0 = 1;
if (c.V0 == 0)
{
    mem.WriteU32((uint)(c.SP+40), c.A3);
}
else
{
    mem.WriteU32((uint)(c.SP+40), c.A3);
    // S7 points at offset +62 of the current second-array record, and the helpers address the
    // record relative to it. For example, S7-2 is +60, S7-10 is the +52 word, S7+2 is +64, S7+6 is
    // +68 and S7+8 and S7+9 are the extent bytes.
    c.S7 = c.A3+62;
    while (true)
    {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // S5 keeps the +60 halfword for the helpers. A zero there, a zero extent byte, or bit 256
        // of the +52 word skips the record.
        c.S5 = mem.ReadU16((uint)(c.S7-2));
        if (c.S5 != 0)
        {
            c.V0 = mem.ReadU8((uint)(c.S7+8));
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU8((uint)(c.S7+9));
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU32((uint)(c.S7-10));
                    c.V0 = c.V0&256;
                    if (c.V0 != 0)
                    {
                        c.S0 = 0;
                    }
                    else
                    {
                        // S0 must be zero on entry because CheckEntity uses it as the index of its
                        // counter loop.
                        c.S0 = 0;
                        HitDetection_CheckEntity(c, m, mem);
                    }
                }
            }
        }
        c.S7 = c.S7+188;
        c.A3 = mem.ReadU32((uint)(c.SP+40));
        c.V0 = 2148007936;
        c.V0 = c.V0-16168;
        c.A3 = c.A3+188;
        // The end bound is (2148007936-16168) minus (2147942400+25304) = 24064 bytes, which is 128
        // records.
        c.V0 = c.A3<c.V0 ? 1u : 0u;
        if (c.V0 == 0)
        {
            break;
        }
        mem.WriteU32((uint)(c.SP+40), c.A3);
    }
    mem.WriteU32((uint)(c.SP+40), c.A3);
}
// The list head is the word read here times 52 plus a fixed base. The shift-and-add sequence
// computes ((v*3)*4+v)*4 = 52v, so v = 2 starts at base+104.
c.V0 = 2148073472;
c.V0 = mem.ReadU32((uint)(c.V0+29688));
c.V1 = c.V0<<1;
c.V1 = c.V1+c.V0;
c.V1 = c.V1<<2;
c.V1 = c.V1+c.V0;
c.V1 = c.V1<<2;
c.V0 = 2148007936;
c.V0 = c.V0+28652;
c.S0 = c.V1+c.V0;
if (c.S0 == 0)
{
    c.A1 = 8;
}
else
{
    c.A1 = 8;
    do
    {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16((uint)(c.S0+50));
        // Records whose +50 halfword is 8 are idle and are left alone. All others advance the
        // frame index held in byte +19.
        if (c.V0 != c.A1)
        {
            c.A3 = mem.ReadU8((uint)(c.S0+19));
            // SP+48 serves here as a byte-sized scratch, so the index is truncated to a byte. The
            // hit byte stored there only matters inside the second loop, so this reuse does not
            // disturb it.
            mem.WriteU8((uint)(c.SP+48), (byte)c.A3);
            c.A0 = mem.ReadU8((uint)(c.SP+48));
            c.At = 2149056512;
            c.At = c.At+c.A0;
            // The index selects bytes from two tables 8 bytes apart. The first table feeds +12 and
            // +36 and, plus 32, +24 and +48. The second feeds +13 and +25 and, plus 32, +37 and
            // +49. Together these give the four corner pairs of a 32-wide square.
            c.V0 = mem.ReadU8((uint)(c.At+3220));
            c.V1 = c.V0+32;
            mem.WriteU8((uint)(c.S0+36), (byte)c.V0);
            mem.WriteU8((uint)(c.S0+12), (byte)c.V0);
            mem.WriteU8((uint)(c.S0+48), (byte)c.V1);
            mem.WriteU8((uint)(c.S0+24), (byte)c.V1);
            c.At = 2149056512;
            c.At = c.At+c.A0;
            c.V0 = mem.ReadU8((uint)(c.At+3228));
            c.A3 = c.A3+1;
            mem.WriteU8((uint)(c.SP+48), (byte)c.A3);
            c.V1 = c.V0+32;
            mem.WriteU8((uint)(c.S0+25), (byte)c.V0);
            mem.WriteU8((uint)(c.S0+13), (byte)c.V0);
            mem.WriteU8((uint)(c.S0+49), (byte)c.V1);
            mem.WriteU8((uint)(c.S0+37), (byte)c.V1);
            c.V0 = mem.ReadU8((uint)(c.SP+48));
            // Once the incremented index reaches 7, the record returns to state 8 and byte +19
            // keeps its old value. For example, index 6 draws from table slot 6, becomes 7, and
            // the record goes idle. ApplyDamage later resets +19 to 0 and +50 to 2.
            c.V0 = c.V0<7 ? 1u : 0u;
            if (c.V0 == 0)
            {
                mem.WriteU16((uint)(c.S0+50), (ushort)c.A1);
            }
            else
            {
                c.A3 = mem.ReadU8((uint)(c.SP+48));
                mem.WriteU8((uint)(c.S0+19), (byte)c.A3);
            }
        }
        // The next link is the word at +0, and a zero link ends the walk.
        c.S0 = mem.ReadU32((uint)(c.S0));
    } while (c.S0 != 0);
}
c.RA = mem.ReadU32((uint)(c.SP+92));
c.FP = mem.ReadU32((uint)(c.SP+88));
c.S7 = mem.ReadU32((uint)(c.SP+84));
c.S6 = mem.ReadU32((uint)(c.SP+80));
c.S5 = mem.ReadU32((uint)(c.SP+76));
c.S4 = mem.ReadU32((uint)(c.SP+72));
c.S3 = mem.ReadU32((uint)(c.SP+68));
c.S2 = mem.ReadU32((uint)(c.SP+64));
c.S1 = mem.ReadU32((uint)(c.SP+60));
c.S0 = mem.ReadU32((uint)(c.SP+56));
c.SP = c.SP + 96;
        }

        /// <summary>
        /// Handles one second-array record, with S7 at record+62, S5 its +60 halfword, SP+40 its
        /// address and S0 = 0. It first ages the record's counters, then puts its X in S6 and its Y
        /// in SP+16, and returns if either lies outside the accepted window. Otherwise it runs the
        /// hit tests. The outcome is the byte at SP+48, and ApplyHit only runs when that byte is
        /// nonzero.
        /// </summary>
        private static void HitDetection_CheckEntity(CpuContext c, IMemory m, PSMemory mem)
        {
do
{
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.A3 = mem.ReadU32((uint)(c.SP+40));
    // The counters are the 11 bytes at +109..+119. Each nonzero counter drops by 1 per pass and a
    // zero counter stays zero. A source slot can only hit this record while its counter, indexed
    // by the slot's +58 halfword, is zero.
    c.V0 = c.S0&65535;
    c.V1 = c.A3+c.V0;
    c.V0 = mem.ReadU8((uint)(c.V1+109));
    if (c.V0 == 0)
    {
        c.S0 = c.S0+1;
    }
    else
    {
        c.S0 = c.S0+1;
        c.V0 = mem.ReadU8((uint)(c.V1+109));
        c.V0 = c.V0-1;
        mem.WriteU8((uint)(c.V1+109), (byte)c.V0);
    }
    c.V0 = c.S0&65535;
    c.V0 = c.V0<11 ? 1u : 0u;
} while (c.V0 != 0);
c.V0 = mem.ReadU16((uint)(c.S7-42));
c.S6 = mem.ReadU16((uint)(c.S7-60));
if (c.V0 != 0)
{
    c.V0 = mem.ReadU16((uint)(c.S7-46));
    c.V0 = c.S6-c.V0;
}
else
{
    c.V0 = mem.ReadU16((uint)(c.S7-46));
    c.V0 = c.S6+c.V0;
}
c.S6 = c.V0;
// As 16-bit values, (S6+31) below 319 accepts X from -31 to 287, and (Y+31) below 287 accepts Y
// from -31 to 255.
c.V0 = c.S6+31;
c.V0 = c.V0&65535;
c.A0 = mem.ReadU16((uint)(c.S7-56));
c.V1 = mem.ReadU16((uint)(c.S7-44));
c.V0 = c.V0<319 ? 1u : 0u;
c.A0 = c.A0+c.V1;
if (c.V0 == 0)
{
    // Y is written to SP+16 on both paths, because ApplyDamage, the slot-0 test and CheckAttacks
    // read it from there.
    mem.WriteU16((uint)(c.SP+16), (ushort)c.A0);
    return;
}
mem.WriteU16((uint)(c.SP+16), (ushort)c.A0);
c.V0 = c.A0+31;
c.V0 = c.V0&65535;
c.V0 = c.V0<287 ? 1u : 0u;
if (c.V0 == 0)
{
    c.S2 = c.S5&62;
    return;
}
// S2 keeps bits 1..5 of the +60 halfword. CheckAttacks only tests slots whose flag word shares one
// of these bits.
c.S2 = c.S5&62;
// SP+48 starts at 0 and becomes nonzero only when a hit is found.
mem.WriteU8((uint)(c.SP+48), (byte)0);
c.V0 = mem.ReadU8((uint)(c.S7+9));
c.V1 = mem.ReadU8((uint)(c.S7+8));
// S3 and SP+32 hold the +71 and +70 extent bytes minus one. The overlap tests add them to the box
// entry's own extents.
c.S3 = c.V0-1;
c.V1 = c.V1-1;
if (c.S2 == 0)
{
    mem.WriteU32((uint)(c.SP+32), c.V1);
}
else
{
    mem.WriteU32((uint)(c.SP+32), c.V1);
    HitDetection_CheckAttacks(c, m, mem);
}
// Bit 0 enables a separate test against slot 0 of the first array (box entry 0, flag word 0),
// which CheckAttacks never visits. The test runs only if no hit was found yet.
c.V0 = c.S5&1;
if (c.V0 != 0)
{
    c.V0 = mem.ReadU8((uint)(c.SP+48));
    if (c.V0 != 0)
    {
        c.A2 = 528482304;
    }
    else
    {
        c.A2 = 528482304;
        c.FP = 2147942400;
        c.FP = c.FP+13272;
        c.V0 = 2147942400;
        // The record's counter indexed by slot 0's +58 halfword must be zero, and slot 0's flag
        // word must have bit 0 set.
        c.V0 = mem.ReadU16((uint)(c.V0+13330));
        c.A3 = mem.ReadU32((uint)(c.SP+40));
        c.S4 = 528482304;
        c.V0 = c.A3+c.V0;
        c.V0 = mem.ReadU8((uint)(c.V0+109));
        if (c.V0 != 0)
        {
            c.S4 = c.S4|192;
        }
        else
        {
            c.S4 = c.S4|192;
            c.V0 = mem.ReadU32((uint)(c.A2));
            c.V0 = c.V0&1;
            if (c.V0 != 0)
            {
                // This is the X overlap test. With w = entry extent + record extent and dx = entry
                // X - S6, the value dx+w truncated to 16 bits is at most 2w only when -w <= dx <=
                // w. For example, with w = 10, dx = -3 gives 7, a hit; dx = 15 gives 25 and dx =
                // -15 wraps to 65531, both misses.
                c.V0 = mem.ReadU16((uint)(c.S4));
                c.S4 = 528482304;
                c.V1 = 528482304;
                c.V1 = mem.ReadU32((uint)(c.V1+196));
                c.A3 = mem.ReadU32((uint)(c.SP+32));
                c.V1 = c.A3+c.V1;
                c.V0 = c.V0-c.S6;
                c.V0 = c.V0+c.V1;
                mem.WriteU16((uint)(c.SP+24), (ushort)c.V0);
                c.V0 = mem.ReadU16((uint)(c.SP+24));
                c.V1 = c.V1<<1;
                c.V0 = c.V1<c.V0 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.S4 = c.S4|200;
                }
                else
                {
                    c.S4 = c.S4|200;
                    // The same test is done on Y, using entry words +200 and +204 and the Y kept
                    // in SP+16.
                    c.V0 = mem.ReadU16((uint)(c.S4));
                    c.S4 = 528482304;
                    c.V1 = 528482304;
                    c.V1 = mem.ReadU32((uint)(c.V1+204));
                    c.A3 = mem.ReadU16((uint)(c.SP+16));
                    c.V1 = c.S3+c.V1;
                    c.V0 = c.V0-c.A3;
                    c.V0 = c.V0+c.V1;
                    mem.WriteU16((uint)(c.SP+24), (ushort)c.V0);
                    c.V0 = mem.ReadU16((uint)(c.SP+24));
                    c.V1 = c.V1<<1;
                    c.V0 = c.V1<c.V0 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.S4 = c.S4|208;
                    }
                    else
                    {
                        c.S4 = c.S4|208;
                        // This step runs when the record's signed +64 halfword is nonzero and
                        // greater than slot 0's +62. Slot 0 then gets the record's address at
                        // +184, byte +72 set to 1 (or 3 when bit 8 of S5 is set), and copies of
                        // the record's +66 and +64 into its own +68 and +62.
                        c.V1 = (uint)(short)mem.ReadU16((uint)(c.S7+2));
                        if (c.V1 != 0)
                        {
                            c.V0 = 2147942400;
                            c.V0 = (uint)(short)mem.ReadU16((uint)(c.V0+13334));
                            c.V0 = (int)c.V0<(int)c.V1 ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S5&8;
                            }
                            else
                            {
                                c.V0 = c.S5&8;
                                c.A3 = mem.ReadU32((uint)(c.SP+40));
                                c.At = 2147942400;
                                mem.WriteU32((uint)(c.At+13456), c.A3);
                                if (c.V0 == 0)
                                {
                                    c.A3 = 3;
                                    c.V0 = 1;
                                    c.At = 2147942400;
                                    mem.WriteU8((uint)(c.At+13344), (byte)c.V0);
                                }
                                else
                                {
                                    c.A3 = 3;
                                    c.At = 2147942400;
                                    mem.WriteU8((uint)(c.At+13344), (byte)c.A3);
                                }
                                c.V0 = mem.ReadU16((uint)(c.S7+4));
                                mem.WriteU16((uint)(c.FP+68), (ushort)c.V0);
                                c.V0 = mem.ReadU16((uint)(c.S7+2));
                                mem.WriteU16((uint)(c.FP+62), (ushort)c.V0);
                            }
                        }
                        // Any overlap with slot 0 counts as a hit. SP+48 becomes 255, the record's
                        // +72 byte becomes 128, and its +68 gets the low 7 bits of slot 0's +106.
                        // This is the same hit type ApplyHit derives from FP+106.
                        c.A3 = 255;
                        mem.WriteU8((uint)(c.SP+48), (byte)c.A3);
                        c.V1 = mem.ReadU16((uint)(c.FP+106));
                        c.V0 = 128;
                        mem.WriteU8((uint)(c.S7+10), (byte)c.V0);
                        c.V1 = c.V1&127;
                        mem.WriteU16((uint)(c.S7+6), (ushort)c.V1);
                    }
                }
            }
        }
    }
}
c.V0 = mem.ReadU8((uint)(c.SP+48));
if (c.V0 == 0)
{
    return;
}
// A nonzero word at +92 redirects the hit to that record: S3 becomes that record and receives the
// +68 halfword and +72 byte just set. Otherwise S3 is the record itself. From here on, S3 is the
// receiver whose +52..+72 fields the damage code changes.
c.A0 = mem.ReadU32((uint)(c.S7+30));
if (c.A0 == 0)
{
    c.S3 = c.A0;
    c.S3 = mem.ReadU32((uint)(c.SP+40));
}
else
{
    c.S3 = c.A0;
    c.V0 = mem.ReadU16((uint)(c.S7+6));
    mem.WriteU16((uint)(c.S3+68), (ushort)c.V0);
    c.V0 = mem.ReadU8((uint)(c.S7+10));
    mem.WriteU8((uint)(c.S3+72), (byte)c.V0);
}
// Bit 256 of the receiver's +52 word suppresses the hit.
c.V0 = mem.ReadU32((uint)(c.S3+52));
c.V0 = c.V0&256;
if (c.V0 == 0)
{
    c.V0 = mem.ReadU8((uint)(c.SP+48));
    if (c.V0 != 0)
    {
        HitDetection_ApplyHit(c, m, mem);
    }
}
        }

        /// <summary>
        /// Scans first-array slots 1..47. A2 steps through their flag words from flag table +4 and
        /// S4 through their box entries from +208, while FP sits on the slot and S1 on slot+72. A
        /// slot is tested only if its flag shares a bit with S2 and the record's counter for it is
        /// zero. The first hit returns with FP on that slot and SP+48 = 255; if nothing hits, SP+48
        /// stays 0.
        /// </summary>
        private static void HitDetection_CheckAttacks(CpuContext c, IMemory m, PSMemory mem)
        {
c.A2 = 528482304;
c.A2 = c.A2|4;
c.S4 = 528482304;
c.FP = 2147942400;
c.FP = c.FP+13460;
c.V0 = 1;
if (c.V0 == 0)
{
    c.S4 = c.S4|208;
    return;
}
c.S4 = c.S4|208;
c.S1 = c.FP+72;
while (true)
{
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.V1 = mem.ReadU32((uint)(c.A2));
    c.V0 = c.S2&65535;
    c.V0 = c.V0&c.V1;
    bool advanced = false;
    if (c.V0 != 0)
    {
        c.V0 = mem.ReadU16((uint)(c.S1-14));
        c.A3 = mem.ReadU32((uint)(c.SP+40));
        c.V0 = c.A3+c.V0;
        c.V0 = mem.ReadU8((uint)(c.V0+109));
        if (c.V0 != 0)
        {
            c.V0 = c.V1&128;
        }
        else
        {
            c.V0 = c.V1&128;
            // A flag with bit 128 set, meaning the slot got no box in the first loop, counts as a
            // hit without any overlap test.
            if (c.V0 != 0)
            {
                c.A3 = 255;
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16((uint)(c.FP+106));
                mem.WriteU8((uint)(c.SP+48), (byte)c.A3);
                c.V0 = c.V0&127;
                mem.WriteU16((uint)(c.S7+6), (ushort)c.V0);
                return;
            }
            c.A3 = 255;
            c.V0 = mem.ReadU16((uint)(c.S4));
            c.S4 = c.S4+4;
            c.V1 = mem.ReadU32((uint)(c.S4));
            c.A3 = mem.ReadU32((uint)(c.SP+32));
            c.V1 = c.A3+c.V1;
            c.V0 = c.V0-c.S6;
            c.V0 = c.V0+c.V1;
            mem.WriteU16((uint)(c.SP+24), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(c.SP+24));
            c.V1 = c.V1<<1;
            c.V0 = c.V1<c.V0 ? 1u : 0u;
            // On an X miss, S4 gains 16 in total and A2 gains 4, matching the untested path below.
            // The Y-miss branch adds up to the same amounts.
            if (c.V0 != 0)
            {
                c.S4 = c.S4+4;
                c.A2 = c.A2+4;
                c.S4 = c.S4+8;
            }
            else
            {
                c.S4 = c.S4+4;
                c.V0 = mem.ReadU16((uint)(c.S4));
                c.S4 = c.S4+4;
                c.V1 = mem.ReadU32((uint)(c.S4));
                c.A3 = mem.ReadU16((uint)(c.SP+16));
                c.V1 = c.S3+c.V1;
                c.V0 = c.V0-c.A3;
                c.V0 = c.V0+c.V1;
                mem.WriteU16((uint)(c.SP+24), (ushort)c.V0);
                c.V0 = mem.ReadU16((uint)(c.SP+24));
                c.V1 = c.V1<<1;
                c.V0 = c.V1<c.V0 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.S4 = c.S4+4;
                    c.A2 = c.A2+4;
                }
                else
                {
                    c.S4 = c.S4+4;
                    // On overlap, S0 takes the low 7 bits of the slot's +106 as the hit type. The
                    // slot's +184 and +72 are left alone when both its +52 word and the record's
                    // have bit 1048576 set.
                    c.A0 = mem.ReadU16((uint)(c.S1+34));
                    c.V0 = mem.ReadU32((uint)(c.S1-20));
                    c.V1 = mem.ReadU32((uint)(c.S7-10));
                    c.V0 = c.V0&c.V1;
                    c.V1 = 1048576;
                    c.V0 = c.V0&c.V1;
                    if (c.V0 != 0)
                    {
                        c.S0 = c.A0&127;
                    }
                    else
                    {
                        c.S0 = c.A0&127;
                        c.A3 = mem.ReadU32((uint)(c.SP+40));
                        c.V0 = c.S5&8;
                        // The slot's +184 gets the record's address and its +72 byte gets 1, or 3
                        // when bit 8 of S5 is set. For hit type 3 with record bit 32768, or type 4
                        // with bit 16384, the routine whose address is stored at a fixed word is
                        // called with 1553, and +72 becomes 2.
                        if (c.V0 == 0)
                        {
                            mem.WriteU32((uint)(c.S1+112), c.A3);
                            c.V0 = 1;
                            mem.WriteU8((uint)(c.S1), (byte)c.V0);
                        }
                        else
                        {
                            mem.WriteU32((uint)(c.S1+112), c.A3);
                            c.A3 = 3;
                            mem.WriteU8((uint)(c.S1), (byte)c.A3);
                        }
                        c.V0 = c.S0&65535;
                        c.A3 = 3;
                        if (c.V0 != c.A3)
                        {
                            c.V1 = c.S0&65535;
                        }
                        else
                        {
                            c.V1 = c.S0&65535;
                            c.V0 = mem.ReadU32((uint)(c.S7-10));
                            c.V0 = c.V0&32768;
                            if (c.V0 != 0)
                            {
                                c.V0 = 2147745792;
                                c.V0 = mem.ReadU32((uint)(c.V0-14372));
                                c.A0 = 1553;
                                c.RA = 2149211308;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = 2;
                                mem.WriteU8((uint)(c.S1), (byte)c.V0);
                                c.V1 = c.S0&65535;
                            }
                        }
                        c.V0 = 4;
                        c.A3 = 255;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = mem.ReadU32((uint)(c.S7-10));
                            c.V0 = c.V0&16384;
                            if (c.V0 != 0)
                            {
                                c.V0 = 2147745792;
                                c.V0 = mem.ReadU32((uint)(c.V0-14372));
                                c.A0 = 1553;
                                c.RA = 2149211372;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = 2;
                                mem.WriteU8((uint)(c.S1), (byte)c.V0);
                            }
                        }
                    }
                    c.A3 = 255;
                    // The hit type goes to the record's +68 and SP+48 becomes 255. S4 is left 16
                    // bytes past the start of this slot's entry, which ApplyDamage expects.
                    mem.WriteU16((uint)(c.S7+6), (ushort)c.S0);
                    mem.WriteU8((uint)(c.SP+48), (byte)c.A3);
                    return;
                }
            }
            advanced = true;
        }
    }
    if (!advanced)
    {
        c.A2 = c.A2+4;
        c.S4 = c.S4+16;
    }
    // The bound matches the first loop's, so the scan ends with the first array's last slot.
    c.FP = c.FP+188;
    c.V0 = 2147942400;
    c.V0 = c.V0+22296;
    c.V0 = c.FP<c.V0 ? 1u : 0u;
    if (c.V0 == 0)
    {
        break;
    }
    c.S1 = c.S1+188;
}
c.S1 = c.S1+188;
        }

        /// <summary>
        /// Applies an accepted hit, where FP is the hitting slot, S3 the receiver, S7 the tested
        /// record, and S6 and SP+16 its position. It may spawn an effect, set a bit for the
        /// receiver and show text once. It then hands over to ApplyDamage, or to KillEntity when
        /// the flags call for it or the receiver's +62 value is already zero.
        /// </summary>
        private static void HitDetection_ApplyHit(CpuContext c, IMemory m, PSMemory mem)
        {
// The hit type is kept at SP+24 for KillEntity. Type 2 always, and type 6 only with bit 32 of S5,
// allocates an entity and, if one is found, initialises it as kind 7 from the record at SP+40.
c.V0 = mem.ReadU16((uint)(c.FP+106));
c.V0 = c.V0&127;
mem.WriteU16((uint)(c.SP+24), (ushort)c.V0);
c.V1 = mem.ReadU16((uint)(c.SP+24));
c.V0 = 2;
bool spawnEffect;
if (c.V1 == c.V0)
{
    c.V0 = 6;
    spawnEffect = true;
}
else
{
    c.V0 = 6;
    if (c.V1 != c.V0)
    {
        c.V0 = c.S5&32;
        spawnEffect = false;
    }
    else
    {
        c.V0 = c.S5&32;
        spawnEffect = c.V0 != 0;
    }
}
if (spawnEffect)
{
    c.A0 = 2148007936;
    c.A0 = c.A0-22184;
    c.A1 = c.A0+6016;
    c.RA = 2149211960;
    RBO6_AllocEntity(c, m);
    c.S1 = c.V0;
    if (c.S1 == 0)
    {
        c.A0 = 7;
    }
    else
    {
        c.A0 = 7;
        c.A1 = mem.ReadU32((uint)(c.SP+40));
        c.A2 = c.S1;
        c.RA = 2149211984;
        RBO6_CreateEntityFromEntity(c, m);
    }
}
// The receiver's +58 halfword indexes a halfword table. A nonzero entry n sets bit (n-1)&7 of byte
// (n-1)>>3 in a bit array, so n = 10 sets bit 1 of byte 1. A zero entry sets nothing.
c.V0 = mem.ReadU16((uint)(c.S3+58));
c.V0 = c.V0<<1;
c.At = 2149056512;
c.At = c.At+c.V0;
c.S5 = mem.ReadU16((uint)(c.At+2416));
if (c.S5 == 0)
{
    c.V0 = 65535;
}
else
{
    c.V0 = 65535;
    c.V0 = c.S5+c.V0;
    c.A1 = c.V0&7;
    c.A0 = 1;
    c.V0 = c.V0&65535;
    c.V0 = c.V0>>3;
    c.At = 2147745792;
    c.At = c.At+c.V0;
    c.V1 = mem.ReadU8((uint)(c.At-16516));
    c.A0 = c.A0<<((int)c.A1&31);
    c.V1 = c.V1|c.A0;
    c.At = 2147745792;
    c.At = c.At+c.V0;
    mem.WriteU8((uint)(c.At-16516), (byte)c.V1);
}
c.V0 = 2148073472;
// This step runs when bit 2 of a global byte is set and bit 16777216 of the receiver's +52 is
// clear. A pending global word is first passed to a pointer call and cleared.
// RBO6_BottomCornerText then gets the first word of the receiver's 40-byte descriptor, and the bit
// is set so this happens once per receiver.
c.V0 = mem.ReadU8((uint)(c.V0+31091));
c.V0 = c.V0&2;
if (c.V0 == 0)
{
    c.S1 = 16777216;
}
else
{
    c.S1 = 16777216;
    c.V0 = mem.ReadU32((uint)(c.S3+52));
    c.V0 = c.V0&c.S1;
    if (c.V0 == 0)
    {
        c.S0 = 2148073472;
        c.S0 = c.S0+29712;
        c.V0 = mem.ReadU32((uint)(c.S0));
        if (c.V0 != 0)
        {
            c.A0 = 2148073472;
            c.A0 = mem.ReadU32((uint)(c.A0+29716));
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32((uint)(c.V0-14412));
            c.RA = 2149212168;
            Dispatcher.Call(c, m, c.V0);
            mem.WriteU32((uint)(c.S0), 0);
        }
        c.V1 = mem.ReadU16((uint)(c.S3+58));
        c.V0 = c.V1<<2;
        c.V0 = c.V0+c.V1;
        c.V1 = 2147745792;
        c.V1 = mem.ReadU32((uint)(c.V1-14328));
        c.V0 = c.V0<<3;
        c.V0 = c.V0+c.V1;
        c.A0 = mem.ReadU32((uint)(c.V0));
        c.A1 = 0;
        c.RA = 2149212216;
        RBO6_BottomCornerText(c, m);
        c.V0 = mem.ReadU32((uint)(c.S3+52));
        c.V0 = c.V0|c.S1;
        mem.WriteU32((uint)(c.S3+52), c.V0);
    }
}
// kill is true only when bit 8 of the record's +60 and bit 4 of the slot's +60 are both set.
// Either way SP+48 is reset to 0; it becomes the status byte later written to each record's +73.
c.V0 = mem.ReadU16((uint)(c.S7-2));
c.V0 = c.V0&8;
bool kill;
if (c.V0 == 0)
{
    mem.WriteU8((uint)(c.SP+48), (byte)0);
    kill = false;
}
else
{
    mem.WriteU8((uint)(c.SP+48), (byte)0);
    c.V0 = mem.ReadU16((uint)(c.FP+60));
    c.V0 = c.V0&4;
    kill = c.V0 != 0;
}
if (!kill)
{
    // A receiver whose signed +62 is already zero goes straight to KillEntity. Otherwise
    // ApplyDamage decides, and a false result ends the hit here.
    c.V0 = (uint)(short)mem.ReadU16((uint)(c.S3+62));
    if (c.V0 != 0 && !HitDetection_ApplyDamage(c, m, mem))
    {
        return;
    }
}
HitDetection_KillEntity(c, m, mem);
        }

        /// <summary>
        /// Computes the hit's effect on receiver S3 and returns true only when its signed +62 ends
        /// at zero or below, which the caller turns into a kill. It moves the hit point to the
        /// midpoint and claims one idle list record. It then gets a result word S5 from a pointer
        /// call, turns S5's high bits into a status byte, and subtracts or adds its low 14 bits.
        /// Finally it stamps counters on the receiver's +96 ring.
        /// </summary>
        private static bool HitDetection_ApplyDamage(CpuContext c, IMemory m, PSMemory mem)
        {
c.V0 = (uint)(short)mem.ReadU16((uint)(c.FP+64));
if (c.V0 == 0)
{
    c.S5 = 0;
}
else
{
    c.S5 = 0;
    c.V0 = mem.ReadU16((uint)(c.FP+60));
    c.V0 = c.V0&128;
    if (c.V0 == 0)
    {
        // Unless bit 128 of the slot's +60 is set, S6 and SP+16 become midpoints with the matched
        // box entry, which must start 16 bytes below S4. The 16-bit result rounds toward zero: a
        // sum of -5 becomes -4, whose low halfword after the shift is 0xFFFE, that is -2; a sum of
        // 7 gives 3.
        c.S4 = c.S4-16;
        c.V0 = mem.ReadU16((uint)(c.S4));
        c.S4 = c.S4+8;
        c.A3 = mem.ReadU16((uint)(c.SP+16));
        c.V0 = c.S6+c.V0;
        c.V0 = c.V0<<16;
        c.V1 = (uint)((int)c.V0>>16);
        c.V0 = c.V0>>31;
        c.V1 = c.V1+c.V0;
        c.V0 = mem.ReadU16((uint)(c.S4));
        c.S6 = c.V1>>1;
        c.V0 = c.A3+c.V0;
        c.V0 = c.V0<<16;
        c.V1 = (uint)((int)c.V0>>16);
        c.V0 = c.V0>>31;
        c.V1 = c.V1+c.V0;
        c.V1 = c.V1>>1;
        mem.WriteU16((uint)(c.SP+16), (ushort)c.V1);
    }
    c.V0 = 2148073472;
    c.V0 = mem.ReadU32((uint)(c.V0+29688));
    c.V1 = c.V0<<1;
    c.V1 = c.V1+c.V0;
    c.V1 = c.V1<<2;
    c.V1 = c.V1+c.V0;
    c.V1 = c.V1<<2;
    c.V0 = 2148007936;
    c.V0 = c.V0+28652;
    c.S0 = c.V1+c.V0;
    if (c.S0 != 0)
    {
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Claims the first list record in state 8. Its corners span -3 to +29 around S6 plus
            // (0..7 minus 13) and around Y plus (0..7 minus 10). Byte +19 is set to 0, +38 to one
            // more than the larger of the slot's and record's +36, and +50 to 2, so the main
            // method's last loop animates it.
            c.V1 = mem.ReadU16((uint)(c.S0+50));
            c.V0 = 8;
            if (c.V1 != c.V0)
            {
                c.V0 = 409;
            }
            else
            {
                c.V0 = 409;
                mem.WriteU16((uint)(c.S0+14), (ushort)c.V0);
                c.RA = 2149212472;
                Dispatcher.Call(c, m, 2149209276);
                c.V0 = c.V0&7;
                c.V0 = c.V0-13;
                c.V0 = c.S6+c.V0;
                c.V1 = c.V0-3;
                c.V0 = c.V0+29;
                mem.WriteU16((uint)(c.S0+32), (ushort)c.V1);
                mem.WriteU16((uint)(c.S0+8), (ushort)c.V1);
                mem.WriteU16((uint)(c.S0+44), (ushort)c.V0);
                mem.WriteU16((uint)(c.S0+20), (ushort)c.V0);
                c.RA = 2149212512;
                Dispatcher.Call(c, m, 2149209276);
                c.V0 = c.V0&7;
                c.A3 = mem.ReadU16((uint)(c.SP+16));
                c.V0 = c.V0-10;
                mem.WriteU8((uint)(c.S0+19), (byte)0);
                c.V0 = c.A3+c.V0;
                c.V1 = c.V0-3;
                c.V0 = c.V0+29;
                mem.WriteU16((uint)(c.S0+22), (ushort)c.V1);
                mem.WriteU16((uint)(c.S0+10), (ushort)c.V1);
                mem.WriteU16((uint)(c.S0+46), (ushort)c.V0);
                mem.WriteU16((uint)(c.S0+34), (ushort)c.V0);
                c.V1 = mem.ReadU16((uint)(c.FP+36));
                c.V0 = mem.ReadU16((uint)(c.S7-26));
                c.V0 = c.V0<c.V1 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16((uint)(c.FP+36));
                    c.V0 = c.V0+1;
                }
                else
                {
                    c.V0 = mem.ReadU16((uint)(c.S7-26));
                    c.V0 = c.V0+1;
                }
                mem.WriteU16((uint)(c.S0+38), (ushort)c.V0);
                c.V0 = 2;
                mem.WriteU16((uint)(c.S0+50), (ushort)c.V0);
                break;
            }
            c.S0 = mem.ReadU32((uint)(c.S0));
        } while (c.S0 != 0);
    }
    // S5 comes from a pointer call given the record and the slot. It stays 0 when the slot's +64
    // is zero or the receiver's +62 is 32767, and it is forced to 0 when the slot's +60 equals 4.
    c.V0 = (uint)(short)mem.ReadU16((uint)(c.FP+64));
    if (c.V0 == 0)
    {
        c.A3 = 32767;
        c.S5 = 0;
    }
    else
    {
        c.A3 = 32767;
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.S3+62));
        if (c.V0 == c.A3)
        {
            c.S5 = 0;
        }
        else
        {
            c.S5 = 0;
            c.A0 = mem.ReadU32((uint)(c.SP+40));
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32((uint)(c.V0-14296));
            c.A1 = c.FP;
            c.RA = 2149212692;
            Dispatcher.Call(c, m, c.V0);
            c.S5 = c.V0;
            c.V1 = mem.ReadU16((uint)(c.FP+60));
            c.V0 = 4;
            if (c.V1 == c.V0)
            {
                c.S5 = 0;
            }
            // This step runs when bit 2 of another global byte is set, bit 67108864 of the
            // receiver's +52 is clear and S5 is nonzero. An entity is allocated and, if found,
            // passed to DestroyEntity_rbo6. It then gets +38 = 4, a fixed address at +40, S6 and Y
            // at +2 and +6, and S5 at +48.
            c.V0 = 2148073472;
            c.V0 = mem.ReadU8((uint)(c.V0+31087));
            c.V0 = c.V0&2;
            if (c.V0 == 0)
            {
                c.V1 = 67108864;
            }
            else
            {
                c.V1 = 67108864;
                c.V0 = mem.ReadU32((uint)(c.S3+52));
                c.V0 = c.V0&c.V1;
                if (c.V0 != 0)
                {
                    c.V0 = c.S5&65535;
                }
                else
                {
                    c.V0 = c.S5&65535;
                    if (c.V0 == 0)
                    {
                        c.V1 = c.S5&65535;
                    }
                    else
                    {
                        c.V1 = c.S5&65535;
                        c.A0 = 2148007936;
                        c.A0 = c.A0-10152;
                        c.A1 = c.A0+6016;
                        c.RA = 2149212784;
                        RBO6_AllocEntity(c, m);
                        c.S1 = c.V0;
                        if (c.S1 == 0)
                        {
                            c.V1 = c.S5&65535;
                        }
                        else
                        {
                            c.V1 = c.S5&65535;
                            c.A0 = c.S1;
                            c.RA = 2149212804;
                            DestroyEntity_rbo6(c, m);
                            c.V0 = 4;
                            mem.WriteU16((uint)(c.S1+38), (ushort)c.V0);
                            c.V0 = 2149187584;
                            c.V0 = c.V0+27144;
                            mem.WriteU32((uint)(c.S1+40), c.V0);
                            mem.WriteU16((uint)(c.S1+2), (ushort)c.S6);
                            c.A3 = mem.ReadU16((uint)(c.SP+16));
                            mem.WriteU16((uint)(c.S1+48), (ushort)c.S5);
                            mem.WriteU16((uint)(c.S1+6), (ushort)c.A3);
                        }
                    }
                }
            }
        }
    }
}
// A low halfword of 49152 sets bit 32 of the receiver's +72 and zeroes S5, which leads to
// NoDamage. Otherwise bit 32768 gives status 9. Without that bit, any set bit of the slot's +66
// from bit 6 up is matched against ten halfword masks, and the first match i reads the status from
// a byte table at +3256+i.
c.V1 = c.S5&65535;
c.V0 = 49152;
if (c.V1 == c.V0)
{
    c.V0 = c.S5&32768;
    c.V0 = mem.ReadU8((uint)(c.S3+72));
    c.S5 = 0;
    c.V0 = c.V0|32;
    mem.WriteU8((uint)(c.S3+72), (byte)c.V0);
}
else
{
    c.V0 = c.S5&32768;
    if (c.V0 != 0)
    {
        c.A3 = 9;
        mem.WriteU8((uint)(c.SP+48), (byte)c.A3);
    }
    else
    {
        c.A3 = 9;
        c.S2 = mem.ReadU16((uint)(c.FP+66));
        c.V0 = c.S2&65472;
        if (c.V0 == 0)
        {
            c.S0 = 0;
        }
        else
        {
            c.S0 = 0;
            c.A0 = 2149056512;
            c.A0 = c.A0+3236;
            c.V1 = c.S0&65535;
            bool matched = false;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.V1<<1;
                c.V0 = c.V0+c.A0;
                c.V0 = mem.ReadU16((uint)(c.V0));
                c.V0 = c.S2&c.V0;
                if (c.V0 != 0)
                {
                    c.S0 = c.S0+1;
                    matched = true;
                    break;
                }
                c.S0 = c.S0+1;
                c.V0 = c.S0&65535;
                c.V0 = c.V0<10 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.S0&65535;
            }
            if (matched)
            {
                c.At = 2149056512;
                c.At = c.At+c.V1;
                c.V1 = mem.ReadU8((uint)(c.At+3256));
                mem.WriteU8((uint)(c.SP+48), (byte)c.V1);
            }
            else
            {
                c.V1 = c.S0&65535;
            }
        }
    }
}
// A zero low halfword means no damage: NoDamage stamps the ring and the caller sees false.
c.V0 = c.S5&65535;
if (c.V0 == 0)
{
    c.V0 = c.S5&32768;
    HitDetection_NoDamage(c, m, mem);
    return false;
}
// With bit 32768 clear, the low 14 bits are damage. When bit 16 of the receiver's +52 is set, the
// pointer call gets 1797 if a global word is nonzero, otherwise 1582 if bit 128 of the slot's +106
// is set, else 1656.
c.V0 = c.S5&32768;
if (c.V0 == 0)
{
    c.V0 = c.S5&16383;
    c.V0 = mem.ReadU32((uint)(c.S3+52));
    c.V0 = c.V0&16;
    if (c.V0 == 0)
    {
        c.S5 = c.S5&16383;
    }
    else
    {
        c.S5 = c.S5&16383;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32((uint)(c.V0-13920));
        if (c.V0 != 0)
        {
            c.A0 = 1797;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32((uint)(c.V0-14372));
        }
        else
        {
            c.A0 = 1797;
            c.V0 = mem.ReadU16((uint)(c.FP+106));
            c.V0 = c.V0&128;
            if (c.V0 != 0)
            {
                c.A0 = 1582;
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32((uint)(c.V0-14372));
            }
            else
            {
                c.A0 = 1582;
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32((uint)(c.V0-14372));
                c.A0 = 1656;
            }
        }
        c.RA = 2149213204;
        Dispatcher.Call(c, m, c.V0);
    }
    // A +62 value of 32766 is left unchanged. Otherwise the +72 byte gets 3 when the value is
    // below twice the damage, 2 when below four times, and 1 otherwise, and the damage is
    // subtracted. For a value of 50, damage 30 gives 3 and leaves 20, damage 15 gives 2, and
    // damage 10 gives 1.
    c.V1 = (uint)(short)mem.ReadU16((uint)(c.S3+62));
    c.V0 = 32766;
    if (c.V1 == c.V0)
    {
        c.A0 = c.S5&65535;
    }
    else
    {
        c.A0 = c.S5&65535;
        c.V0 = c.A0<<1;
        c.V0 = (int)c.V1<(int)c.V0 ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU8((uint)(c.S3+72));
            c.V0 = c.V0|3;
        }
        else
        {
            c.V0 = c.A0<<2;
            c.V0 = (int)c.V1<(int)c.V0 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU8((uint)(c.S3+72));
                c.V0 = c.V0|2;
            }
            else
            {
                c.V0 = mem.ReadU8((uint)(c.S3+72));
                c.V0 = c.V0|1;
            }
        }
        mem.WriteU8((uint)(c.S3+72), (byte)c.V0);
        c.V0 = mem.ReadU16((uint)(c.S3+62));
        c.V0 = c.V0-c.S5;
        mem.WriteU16((uint)(c.S3+62), (ushort)c.V0);
    }
    // Bit 64 of the slot's +66 together with bit 16 of the receiver's +60 spawns a kind-13 entity
    // at S6 and Y. It gets +36 = 192, and +48 = 1 when the record's X is less than S6.
    c.V0 = mem.ReadU16((uint)(c.FP+66));
    c.V0 = c.V0&64;
    if (c.V0 != 0)
    {
        c.V0 = mem.ReadU16((uint)(c.S3+60));
        c.V0 = c.V0&16;
        if (c.V0 != 0)
        {
            c.A0 = 2148007936;
            c.A0 = c.A0-22184;
            c.A1 = c.A0+6016;
            c.RA = 2149213364;
            RBO6_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0)
            {
                c.A0 = 13;
            }
            else
            {
                c.A0 = 13;
                c.A1 = mem.ReadU32((uint)(c.SP+40));
                c.A2 = c.S1;
                c.RA = 2149213388;
                RBO6_CreateEntityFromEntity(c, m);
                c.V0 = c.S6<<16;
                c.V1 = (uint)(short)mem.ReadU16((uint)(c.S7-60));
                c.V0 = (uint)((int)c.V0>>16);
                c.V1 = (int)c.V1<(int)c.V0 ? 1u : 0u;
                if (c.V1 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    mem.WriteU16((uint)(c.S1+48), (ushort)c.V0);
                }
                mem.WriteU16((uint)(c.S1+2), (ushort)c.S6);
                c.A3 = mem.ReadU16((uint)(c.SP+16));
                c.V0 = 192;
                mem.WriteU16((uint)(c.S1+6), (ushort)c.A3);
                mem.WriteU16((uint)(c.S1+36), (ushort)c.V0);
            }
        }
    }
}
else
{
    // With bit 32768 set, the low 14 bits are added to +62 instead, capped at the halfword at +4
    // of the receiver's 40-byte descriptor. For example, 90 plus 20 with a cap of 100 gives 100.
    c.V0 = c.S5&16383;
    c.V1 = mem.ReadU16((uint)(c.S3+62));
    c.A0 = mem.ReadU16((uint)(c.S3+58));
    c.V1 = c.V1+c.V0;
    c.V0 = c.A0<<2;
    c.V0 = c.V0+c.A0;
    c.V0 = c.V0<<3;
    mem.WriteU16((uint)(c.S3+62), (ushort)c.V1);
    c.A0 = 2147745792;
    c.A0 = mem.ReadU32((uint)(c.A0-14328));
    c.V1 = c.V1<<16;
    c.V0 = c.V0+c.A0;
    c.S2 = mem.ReadU16((uint)(c.V0+4));
    c.V1 = (uint)((int)c.V1>>16);
    c.V1 = (int)c.S2<(int)c.V1 ? 1u : 0u;
    if (c.V1 != 0)
    {
        mem.WriteU16((uint)(c.S3+62), (ushort)c.S2);
    }
}
// A result of zero or below returns true without stamping the ring, because KillEntity marks the
// ring itself.
c.V0 = (uint)(short)mem.ReadU16((uint)(c.S3+62));
if ((int)c.V0 <= 0)
{
    c.S1 = c.S3;
    return true;
}
c.S1 = c.S3;
// Walks the ring linked through +96, starting at the receiver. Each member's counter for this slot
// (byte +109 plus the slot's +58) gets the slot's +73 byte, plus one when the member lies at a
// higher address than the receiver.
c.A1 = mem.ReadU16((uint)(c.FP+58));
c.A2 = 4194304;
c.V1 = c.S1+c.A1;
while (true)
{
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.A0 = mem.ReadU8((uint)(c.FP+73));
    c.V0 = c.S3<c.S1 ? 1u : 0u;
    if (c.V0 == 0)
    {
        mem.WriteU8((uint)(c.V1+109), (byte)c.A0);
    }
    else
    {
        mem.WriteU8((uint)(c.V1+109), (byte)c.A0);
        c.V0 = c.A0+1;
        mem.WriteU8((uint)(c.V1+109), (byte)c.V0);
    }
    // Unless bit 4194304 of the record's +52 is set, the slot's +88 is copied to the member. A
    // zero +106 with a zero low nibble in +52 is filled from +22. Then +73 takes the status byte
    // and the low nibble of +52 becomes 15. A null link or a return to the receiver ends the walk
    // with false.
    c.V0 = mem.ReadU32((uint)(c.S7-10));
    c.V0 = c.V0&c.A2;
    if (c.V0 == 0)
    {
        c.V0 = mem.ReadU16((uint)(c.FP+88));
        mem.WriteU16((uint)(c.S1+88), (ushort)c.V0);
    }
    c.V0 = mem.ReadU16((uint)(c.S1+106));
    if (c.V0 == 0)
    {
        c.V0 = mem.ReadU32((uint)(c.S1+52));
        c.V0 = c.V0&15;
        if (c.V0 == 0)
        {
            c.V0 = mem.ReadU16((uint)(c.S1+22));
            mem.WriteU16((uint)(c.S1+106), (ushort)c.V0);
        }
    }
    c.V0 = mem.ReadU32((uint)(c.S1+52));
    c.A3 = mem.ReadU8((uint)(c.SP+48));
    c.V0 = c.V0|15;
    mem.WriteU8((uint)(c.S1+73), (byte)c.A3);
    mem.WriteU32((uint)(c.S1+52), c.V0);
    c.S1 = mem.ReadU32((uint)(c.S1+96));
    if (c.S1 == 0)
    {
        return false;
    }
    if (c.S1 == c.S3)
    {
        break;
    }
    c.V1 = c.S1+c.A1;
}
c.V1 = c.S1+c.A1;
return false;
        }

        /// <summary>
        /// Handles the receiver's removal. It calls RBO6_PreventEntityFromRespawning, then, unless
        /// bit 128 of the receiver's +72 is set, makes a descriptor-based pointer call and may bump
        /// a capped global count. It may also create one more entity chosen with SoTN_main.rand,
        /// and finally marks the receiver's whole +96 ring.
        /// </summary>
        private static void HitDetection_KillEntity(CpuContext c, IMemory m, PSMemory mem)
        {
c.A0 = c.S3;
c.RA = 2149213628;
RBO6_PreventEntityFromRespawning(c, m);
// S6 is the receiver's 40-byte descriptor: the +58 halfword times 40 plus a table pointer read
// from a fixed word. Its +22 and +24 halfwords are the arguments of the pointer call.
c.V0 = mem.ReadU16((uint)(c.S3+58));
c.A0 = 2147745792;
c.A0 = mem.ReadU32((uint)(c.A0-14328));
c.V1 = c.V0<<2;
c.V1 = c.V1+c.V0;
c.V1 = c.V1<<3;
c.V0 = mem.ReadU8((uint)(c.S3+72));
c.V0 = c.V0&128;
if (c.V0 != 0)
{
    c.S6 = c.V1+c.A0;
}
else
{
    c.S6 = c.V1+c.A0;
    c.A0 = mem.ReadU16((uint)(c.S6+24));
    c.A1 = mem.ReadU16((uint)(c.S6+22));
    c.V0 = 2147745792;
    c.V0 = mem.ReadU32((uint)(c.V0-14264));
    c.RA = 2149213700;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = mem.ReadU32((uint)(c.S3+52));
    c.V0 = c.V0&4096;
    if (c.V0 == 0)
    {
        c.V0 = 983040;
    }
    else
    {
        c.V0 = 983040;
        // The global count is incremented only while it is at most 999998 (983040|16958), so it
        // stops at 999999.
        c.A0 = 2148073472;
        c.A0 = c.A0+31732;
        c.V1 = mem.ReadU32((uint)(c.A0));
        c.V0 = c.V0|16958;
        c.V0 = (int)c.V0<(int)c.V1 ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = c.V1+1;
        }
        else
        {
            c.V0 = c.V1+1;
            mem.WriteU32((uint)(c.A0), c.V0);
        }
    }
}
// Bits 10 and 11 of +52 pick level 1..3. That level's byte goes through a pointer call, and the
// entity is created only when rand's low byte is below the returned value.
c.V0 = mem.ReadU16((uint)(c.S3+52));
c.S0 = c.V0&3072;
if (c.S0 == 0)
{
    c.S1 = c.S3;
}
else
{
    c.S1 = c.S3;
    c.RA = 2149213780;
    SoTN_main.rand(c, m);
    c.V1 = c.S0>>10;
    c.At = 2149056512;
    c.At = c.At+c.V1;
    c.A0 = mem.ReadU8((uint)(c.At+3216));
    c.V1 = 2147745792;
    c.V1 = mem.ReadU32((uint)(c.V1-14216));
    c.S0 = c.V0&255;
    c.RA = 2149213816;
    Dispatcher.Call(c, m, c.V1);
    c.S0 = (int)c.S0<(int)c.V0 ? 1u : 0u;
    if (c.S0 == 0)
    {
        c.S1 = c.S3;
    }
    else
    {
        c.S1 = c.S3;
        c.A0 = 2148007936;
        c.A0 = c.A0-22184;
        c.A1 = c.A0+6016;
        c.RA = 2149213844;
        RBO6_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0)
        {
            c.S5 = 0;
        }
        else
        {
            c.S5 = 0;
            // For hit type 5, a second rand value below 4096 scans halfword pairs and stops at the
            // first pair whose first value is not below the draw; its second value becomes S2. For
            // example, a draw of 1000 against (500,a),(1500,b) picks b. The scan has no length
            // limit, so the table must hold a first value of at least 4095.
            c.V1 = mem.ReadU16((uint)(c.SP+24));
            c.V0 = 5;
            if (c.V1 == c.V0)
            {
                c.S0 = 2149056512;
                c.S0 = c.S0+3332;
                c.RA = 2149213888;
                SoTN_main.rand(c, m);
                c.V1 = c.V0&4095;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16((uint)(c.S0));
                    c.V0 = c.V0<c.V1 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.S0 = c.S0+2;
                        break;
                    }
                    c.S0 = c.S0+2;
                    c.S0 = c.S0+2;
                }
                c.S2 = mem.ReadU16((uint)(c.S0));
                c.V0 = c.S2&65535;
            }
            else
            {
                // Otherwise a pointer call on the descriptor returns a selector. Bit 64 takes the
                // descriptor's +26 (371 becomes 362 when a global word is zero) and, unless it was
                // replaced, S5 comes from ApplyHit's index table. Bit 32 takes +28. With neither
                // bit set, the selector indexes a halfword table.
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32((uint)(c.V0-14212));
                c.A0 = c.S6;
                c.RA = 2149213940;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = c.V0;
                c.V0 = c.V1&64;
                if (c.V0 != 0)
                {
                    c.S2 = c.V1;
                    c.S2 = mem.ReadU16((uint)(c.S6+26));
                    c.V0 = 371;
                    c.V1 = c.S2&65535;
                    bool replaced = false;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32((uint)(c.V0-16928));
                        if (c.V0 == 0)
                        {
                            c.S2 = 362;
                            replaced = true;
                        }
                    }
                    if (!replaced)
                    {
                        c.V0 = mem.ReadU16((uint)(c.S3+58));
                        c.V0 = c.V0<<1;
                        c.At = 2149056512;
                        c.At = c.At+c.V0;
                        c.S5 = mem.ReadU16((uint)(c.At+2416));
                    }
                    c.V0 = c.S2&65535;
                }
                else
                {
                    c.S2 = c.V1;
                    c.V0 = c.V1&32;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S2&65535;
                        c.V0 = c.V0<<1;
                        c.At = 2149056512;
                        c.At = c.At+c.V0;
                        c.S2 = mem.ReadU16((uint)(c.At+3268));
                        c.V0 = c.S2&65535;
                    }
                    else
                    {
                        c.V0 = c.S2&65535;
                        c.S2 = mem.ReadU16((uint)(c.S6+28));
                        c.V0 = c.S2&65535;
                    }
                }
            }
            // An S2 of 128 or more is created as kind 10 with 128 subtracted, and a smaller one as
            // kind 3. The entity gets S5 at +148, S2 at +48 and the constant 4294705152|32768 at
            // +12.
            c.V0 = c.V0<128 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = 3;
            }
            else
            {
                c.A0 = 3;
                c.S2 = c.S2-128;
                c.A0 = 10;
            }
            c.A1 = mem.ReadU32((uint)(c.SP+40));
            c.A2 = c.S1;
            c.RA = 2149214128;
            RBO6_CreateEntityFromEntity(c, m);
            c.V1 = 4294705152;
            c.V1 = c.V1|32768;
            c.V0 = c.S5&65535;
            mem.WriteU32((uint)(c.S1+148), c.V0);
            mem.WriteU16((uint)(c.S1+48), (ushort)c.S2);
            mem.WriteU32((uint)(c.S1+12), c.V1);
        }
        c.S1 = c.S3;
    }
}
// Marks each ring member from the receiver on. +52 gains bits 1048576|49408 and loses bit 29
// through the mask 3758030848|65535. +106 is filled from +22 when it is zero, +73 takes the SP+48
// byte, and the low nibble of +52 becomes 15.
c.A1 = 1048576;
c.A1 = c.A1|49408;
c.A0 = 3758030848;
c.A0 = c.A0|65535;
do
{
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.V0 = mem.ReadU32((uint)(c.S1+52));
    c.V1 = mem.ReadU16((uint)(c.S1+106));
    c.V0 = c.V0|c.A1;
    c.V0 = c.V0&c.A0;
    if (c.V1 != 0)
    {
        mem.WriteU32((uint)(c.S1+52), c.V0);
    }
    else
    {
        mem.WriteU32((uint)(c.S1+52), c.V0);
        c.V0 = mem.ReadU16((uint)(c.S1+22));
        mem.WriteU16((uint)(c.S1+106), (ushort)c.V0);
    }
    c.V0 = mem.ReadU32((uint)(c.S1+52));
    c.A3 = mem.ReadU8((uint)(c.SP+48));
    c.V0 = c.V0|15;
    mem.WriteU8((uint)(c.S1+73), (byte)c.A3);
    mem.WriteU32((uint)(c.S1+52), c.V0);
    c.S1 = mem.ReadU32((uint)(c.S1+96));
} while (c.S1 != 0 && c.S1 != c.S3);
        }

        /// <summary>
        /// Runs when the result's low halfword is zero. It sets bit 16 of the receiver's +72 only
        /// if its low nibble is zero, and makes the pointer call with 1553 when bit 16 of the
        /// receiver's +52 and the slot's +64 are both set. It then stamps the +96 ring with the
        /// slot's +73 byte, adding one for members above the receiver.
        /// </summary>
        private static void HitDetection_NoDamage(CpuContext c, IMemory m, PSMemory mem)
        {
c.V1 = mem.ReadU8((uint)(c.S3+72));
c.V0 = c.V1&15;
if (c.V0 != 0)
{
    c.V0 = c.V1|16;
}
else
{
    c.V0 = c.V1|16;
    mem.WriteU8((uint)(c.S3+72), (byte)c.V0);
}
c.V0 = mem.ReadU32((uint)(c.S3+52));
c.V0 = c.V0&16;
if (c.V0 == 0)
{
    c.S1 = c.S3;
}
else
{
    c.S1 = c.S3;
    c.V0 = (uint)(short)mem.ReadU16((uint)(c.FP+64));
    if (c.V0 != 0)
    {
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32((uint)(c.V0-14372));
        c.A0 = 1553;
        c.RA = 2149214340;
        Dispatcher.Call(c, m, c.V0);
    }
}
c.A1 = mem.ReadU16((uint)(c.FP+58));
do
{
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    // S7 addresses the record's +62, so when that value is 32767, only ring members whose +62 is
    // also 32767 get their counter set.
    c.V1 = (uint)(short)mem.ReadU16((uint)(c.S7));
    c.A3 = 32767;
    bool skip = false;
    if (c.V1 == c.A3)
    {
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.S1+62));
        skip = c.V0 != c.V1;
    }
    if (!skip)
    {
        c.V1 = c.S1+c.A1;
        c.A0 = mem.ReadU8((uint)(c.FP+73));
        c.V0 = c.S3<c.S1 ? 1u : 0u;
        if (c.V0 == 0)
        {
            mem.WriteU8((uint)(c.V1+109), (byte)c.A0);
        }
        else
        {
            mem.WriteU8((uint)(c.V1+109), (byte)c.A0);
            c.V0 = c.A0+1;
            mem.WriteU8((uint)(c.V1+109), (byte)c.V0);
        }
    }
    c.S1 = mem.ReadU32((uint)(c.S1+96));
} while (c.S1 != 0 && c.S1 != c.S3);
        }
    }
}
