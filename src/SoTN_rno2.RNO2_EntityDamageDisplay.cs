/*
 * Builds and animates a floating number out of a chain of sprite entries, and copies layout
 * entries into fixed-size entity slots, all by reading and writing emulated memory through a CPU
 * register context. Each method saves the callee-saved registers and return address it uses in a
 * stack frame at SP and restores them before returning, so callers can rely on S0–S2 surviving.
 * RNO2_CreateEntityWhenInVerticalRange_Impl filters a layout entry by a window around a global Y
 * value and passes it to RNO2_CreateEntityFromLayout, which resets the slot and fills in the id,
 * position and parameters. RNO2_EntityDamageDisplay runs on each call as a small state machine
 * keyed by the halfwords at +44 and +46 of its entity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_rno2
{
    /// <summary>
    /// Drives the entity passed in A0 (kept in S0) through two steps stored at +44. Step 0 splits
    /// the value in +48 into digits, requests a chain of entries and fills them. Step 1 counts down
    /// the timer at +132, reshapes the entries and raises the entity, and destroys it when the
    /// timer runs out. Any other step value only restores registers. In step 0, +46 counts
    /// attempts: it is incremented after each try, and when it reads 9 the entity is destroyed, so
    /// at most nine requests (substeps 0 through 8) are made.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_EntityDamageDisplay(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP = c.SP - 32;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 28, c.RA);
        memory.WriteU32(c.SP + 24, c.S2);
        memory.WriteU32(c.SP + 20, c.S1);
        // When the halfword at +136 is nonzero, the entity is pinned on every call to the position
        // pair in two global words, with 0xFFF00000 added to the second. In the 16.16 form implied
        // by the half-pixel step below, that is 16 units higher. This runs before either step, so
        // it also overrides any rise applied on earlier calls.
        c.V0 = memory.ReadU16(c.S0 + 136);
        c.V1 = 0xFFF00000;
        if (c.V0 != 0)
        {
            c.V0 = 0x80070000;
            c.V0 = memory.ReadU32(c.V0 + 0x33D8);
            memory.WriteU32(c.S0, c.V0);
            c.V0 = 0x80070000;
            c.V0 = memory.ReadU32(c.V0 + 0x33DC);
            c.V0 = c.V0 + c.V1;
            memory.WriteU32(c.S0 + 4, c.V0);
        }
        c.V1 = memory.ReadU16(c.S0 + 44);
        c.V0 = 1;
        if (c.V1 == 0)
        {
            c.V1 = memory.ReadU16(c.S0 + 46);
            c.V0 = 9;
            // Step 0 can only reach substep 9 through repeated failed requests, because a
            // successful request moves the entity to step 1; the entity is destroyed instead of
            // trying again.
            if (c.V1 == c.V0)
            {
                c.A0 = c.S0;
                c.RA = 0x801B8678;
                DestroyEntity_rno2(c, m);
            }
            else
            {
                // S1 holds the parameter halfword: its low 14 bits are the value to show, and bits
                // 0x4000 and 0xC000 select a marker entry. S2 is the address of the digit counter
                // at +126, which is reused by several reads below.
                c.S1 = memory.ReadU16(c.S0 + 48);
                c.S2 = c.S0 + 126;
                // Only the first attempt (substep 0) initializes the entity and computes the
                // digits; retries skip straight to the request for entries.
                if (c.V1 == 0)
                {
                    c.A0 = 0x801808B0;
                    c.RA = 0x801B82D4;
                    RNO2_InitializeEntity(c, m);
                    // A parameter of exactly 0xC000 skips the digits entirely. V0 then still holds
                    // 0xC000, so the test after the block adds one entry for the marker alone.
                    c.V1 = c.S1 & 0xFFFF;
                    c.V0 = 0xC000;
                    memory.WriteU16(c.S0 + 44, 0);
                    if (c.V1 != c.V0)
                    {
                        // Decimal digits of the value, highest first, at +128..+131.
                        c.V0 = 0x10624DD3;
                        // Multiplying by 0x10624DD3 and shifting the high word right by 6 divides
                        // by 1000, and the subtraction that follows keeps the remainder; the same
                        // pattern with 0x51EB851F and a shift of 5 divides by 100, and with
                        // 0xCCCCCCCD and a shift of 3 divides by 10. For example, 1234 gives 1, 2,
                        // 3, 4.
                        c.A2 = c.S1 & 0x3FFF;
                        ulong thousands = (ulong)c.A2 * c.V0;
                        c.LO = (uint)thousands;
                        c.HI = (uint)(thousands >> 32);
                        c.V0 = c.HI;
                        c.A0 = c.V0 >> 6;
                        c.A1 = c.A0 & 0xFFFF;
                        // +126 counts the digits shown and +124 counts the entries to request,
                        // both starting from their values after RNO2_InitializeEntity. A digit
                        // bumps both counters only if it is nonzero or a higher digit was already
                        // counted, so leading zeros are dropped.
                        if (c.A1 != 0)
                        {
                            c.V0 = memory.ReadU16(c.S0 + 124);
                            c.V1 = memory.ReadU16(c.S0 + 126);
                            c.V0 = c.V0 + 1;
                            c.V1 = c.V1 + 1;
                            memory.WriteU16(c.S0 + 124, (ushort)c.V0);
                            memory.WriteU16(c.S0 + 126, (ushort)c.V1);
                        }
                        c.V0 = c.A1 * 1000;
                        c.T0 = c.A2 - c.V0;
                        c.V1 = 0x51EB851F;
                        c.V0 = c.T0 & 0xFFFF;
                        ulong hundreds = (ulong)c.V0 * c.V1;
                        c.LO = (uint)hundreds;
                        c.HI = (uint)(hundreds >> 32);
                        memory.WriteU8(c.S0 + 128, (byte)c.A0);
                        c.V0 = c.HI;
                        c.A0 = c.V0 >> 5;
                        c.V0 = c.A0 & 0xFFFF;
                        // When the hundreds digit is zero, the current +126 count decides instead,
                        // so a zero after a counted digit (as in 1034) is kept while a leading
                        // zero is not.
                        if (c.V0 == 0)
                        {
                            c.V0 = memory.ReadU16(c.S0 + 126);
                        }
                        if (c.V0 != 0)
                        {
                            c.V0 = memory.ReadU16(c.S0 + 124);
                            c.V1 = memory.ReadU16(c.S0 + 126);
                            c.V0 = c.V0 + 1;
                            c.V1 = c.V1 + 1;
                            memory.WriteU16(c.S0 + 124, (ushort)c.V0);
                            memory.WriteU16(c.S0 + 126, (ushort)c.V1);
                        }
                        c.V1 = c.A0 & 0xFFFF;
                        c.V0 = c.V1 * 100;
                        c.T0 = c.T0 - c.V0;
                        c.V1 = 0xCCCCCCCD;
                        c.V0 = c.T0 & 0xFFFF;
                        ulong tens = (ulong)c.V0 * c.V1;
                        c.LO = (uint)tens;
                        c.HI = (uint)(tens >> 32);
                        memory.WriteU8(c.S0 + 129, (byte)c.A0);
                        c.V0 = c.HI;
                        c.A0 = c.V0 >> 3;
                        c.V0 = c.A0 & 0xFFFF;
                        if (c.V0 == 0)
                        {
                            c.V0 = memory.ReadU16(c.S2);
                        }
                        if (c.V0 != 0)
                        {
                            c.V0 = memory.ReadU16(c.S0 + 124);
                            c.V0 = c.V0 + 1;
                            memory.WriteU16(c.S0 + 124, (ushort)c.V0);
                            c.V0 = memory.ReadU16(c.S2);
                            c.V0 = c.V0 + 1;
                            memory.WriteU16(c.S2, (ushort)c.V0);
                        }
                        // The units digit is always counted, so a value of 0 still shows one digit
                        // and both counters gain at least one.
                        c.V0 = memory.ReadU16(c.S0 + 124);
                        c.V1 = c.A0 & 0xFFFF;
                        memory.WriteU8(c.S0 + 130, (byte)c.A0);
                        c.V0 = c.V0 + 1;
                        memory.WriteU16(c.S0 + 124, (ushort)c.V0);
                        c.V0 = c.V1 * 10;
                        c.T0 = c.T0 - c.V0;
                        c.V1 = memory.ReadU16(c.S2);
                        // V0 now holds bit 0x4000 of the parameter; when set, it adds one more
                        // entry to +124 for the marker. For example, 0x4000 with value 250 stores
                        // 0, 2, 5, 0 at +128..+131, adds 3 to +126 and adds 4 to +124.
                        c.V0 = c.S1 & 0x4000;
                        c.V1 = c.V1 + 1;
                        memory.WriteU16(c.S2, (ushort)c.V1);
                        memory.WriteU8(c.S0 + 131, (byte)c.T0);
                    }
                    if (c.V0 != 0)
                    {
                        c.V0 = memory.ReadU16(c.S0 + 124);
                        c.V0 = c.V0 + 1;
                        memory.WriteU16(c.S0 + 124, (ushort)c.V0);
                    }
                }
                // Calls the routine whose address is stored in a global word, with A0 = 4 and A1 =
                // the entry count. A result of 0 means nothing was allocated, which leaves step 0
                // to retry on the next call.
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 0x3848);
                c.A1 = memory.ReadU16(c.S0 + 124);
                c.A0 = 4;
                c.RA = 0x801B845C;
                Dispatcher.Call(c, m, c.V0);
                // Shifting left 16 and then arithmetically right 16 keeps only the low halfword,
                // sign-extended.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = c.A0 << 1;
                if (c.A0 != 0)
                {
                    // The first entry's address is the index times 52 plus a table base. The index
                    // is kept at +100 so step 1 can find the same chain, and flag 0x800000 is set
                    // in +52.
                    c.V0 = c.A0 * 52;
                    c.V1 = 0x80086FEC;
                    c.A3 = c.V0 + c.V1;
                    c.T2 = 0;
                    c.V0 = memory.ReadU32(c.S0 + 52);
                    c.V1 = 0x800000;
                    memory.WriteU32(c.S0 + 100, c.A0);
                    c.A0 = 4;
                    c.V0 = c.V0 | c.V1;
                    memory.WriteU32(c.S0 + 52, c.V0);
                    c.V1 = memory.ReadU16(c.S2);
                    c.V0 = memory.ReadU16(c.S2);
                    // A0 = 4 minus the digit count is the first index into +128..+131 to draw,
                    // which skips the leading zeros. T0 = −2 × count is the first x offset. With
                    // three digits, A0 starts at 1 and T0 at −6, and T0 then moves to −2 and 2 as
                    // it grows by 4.
                    c.A0 = c.A0 - c.V1;
                    c.V0 = c.V0 << 1;
                    c.T0 = 0u - c.V0;
                    if (c.A3 != 0)
                    {
                        // T5 and V1 hold the marker bits. T1 and A2 give the v range 74 to 82, and
                        // T4 = −16 is the y offset shared by the first marker kind and every
                        // digit.
                        c.T5 = c.S1 & 0xC000;
                        c.T1 = 74;
                        c.A2 = 82;
                        c.T3 = 5;
                        c.T4 = 0xFFFFFFF0;
                        c.V1 = c.S1 & 0x4000;
                        c.V0 = c.T2 & 0xFFFF;
                        // Walks the chain through the next pointer held in the first word of each
                        // entry until that pointer is 0. T2 is 0 only on the first pass, which
                        // fills the marker when the parameter has one; every later pass takes a
                        // digit.
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            if (c.V0 == 0)
                            {
                                c.V0 = 0xC000;
                                c.T2 = c.T2 + 1;
                                // The two marker kinds differ in texture coordinates, in size at
                                // +28/+30 (11 by 5 versus 17 by 5) and in y offset (−16 versus
                                // −24).
                                if (c.T5 == c.V0)
                                {
                                    c.V0 = 67;
                                    memory.WriteU8(c.A3 + 36, (byte)c.V0);
                                    memory.WriteU8(c.A3 + 12, (byte)c.V0);
                                    c.V0 = 89;
                                    memory.WriteU8(c.A3 + 48, (byte)c.V0);
                                    memory.WriteU8(c.A3 + 24, (byte)c.V0);
                                    c.V0 = 11;
                                    memory.WriteU8(c.A3 + 25, (byte)c.T1);
                                    memory.WriteU8(c.A3 + 13, (byte)c.T1);
                                    memory.WriteU8(c.A3 + 49, (byte)c.A2);
                                    memory.WriteU8(c.A3 + 37, (byte)c.A2);
                                    memory.WriteU16(c.A3 + 28, (ushort)c.V0);
                                    memory.WriteU16(c.A3 + 30, (ushort)c.T3);
                                    memory.WriteU16(c.A3 + 16, 0);
                                    memory.WriteU16(c.A3 + 18, (ushort)c.T4);
                                }
                                else if (c.V1 != 0)
                                {
                                    c.V0 = 32;
                                    memory.WriteU8(c.A3 + 36, (byte)c.V0);
                                    memory.WriteU8(c.A3 + 12, (byte)c.V0);
                                    c.V0 = 66;
                                    memory.WriteU8(c.A3 + 48, (byte)c.V0);
                                    memory.WriteU8(c.A3 + 24, (byte)c.V0);
                                    c.V0 = 17;
                                    memory.WriteU16(c.A3 + 28, (ushort)c.V0);
                                    c.V0 = 0xFFFFFFE8;
                                    memory.WriteU8(c.A3 + 25, (byte)c.T1);
                                    memory.WriteU8(c.A3 + 13, (byte)c.T1);
                                    memory.WriteU8(c.A3 + 49, (byte)c.A2);
                                    memory.WriteU8(c.A3 + 37, (byte)c.A2);
                                    memory.WriteU16(c.A3 + 30, (ushort)c.T3);
                                    memory.WriteU16(c.A3 + 16, 0);
                                    memory.WriteU16(c.A3 + 18, (ushort)c.V0);
                                }
                                else
                                {
                                    // No marker: this primitive takes the first digit.
                                    c.V0 = c.T2 & 0xFFFF;
                                    // On the next pass A3 is unchanged and V0 is now 1, so the
                                    // same entry is filled by the digit branch after
                                    // Interrupts.Poll runs again.
                                    continue;
                                }
                            }
                            else
                            {
                                // Digits sit at x offset T0 and y offset −16. With bit 0x4000
                                // their size is 3 by 5; without it, it is 23 by 0, which step 1
                                // then reshapes.
                                memory.WriteU16(c.A3 + 16, (ushort)c.T0);
                                memory.WriteU16(c.A3 + 18, (ushort)c.T4);
                                if (c.V1 != 0)
                                {
                                    c.V0 = 3;
                                    memory.WriteU16(c.A3 + 28, (ushort)c.V0);
                                    memory.WriteU16(c.A3 + 30, (ushort)c.T3);
                                }
                                else
                                {
                                    c.V0 = 23;
                                    memory.WriteU16(c.A3 + 28, (ushort)c.V0);
                                    memory.WriteU16(c.A3 + 30, 0);
                                }
                                // The texture u range is 8 × digit + 24 to 8 × digit + 30, with
                                // zero placed at 104 to 110, after nine (96 to 102). For example,
                                // digit 3 spans u 48 to 54.
                                c.V0 = c.A0 & 0xFFFF;
                                c.V0 = c.S0 + c.V0;
                                c.V0 = memory.ReadU8(c.V0 + 128);
                                c.V0 = c.V0 << 3;
                                if (c.V0 != 0)
                                {
                                    c.A1 = c.V0 + 24;
                                    c.V0 = c.V0 + 30;
                                    memory.WriteU8(c.A3 + 36, (byte)c.A1);
                                    memory.WriteU8(c.A3 + 12, (byte)c.A1);
                                }
                                else
                                {
                                    c.V0 = 104;
                                    memory.WriteU8(c.A3 + 36, (byte)c.V0);
                                    memory.WriteU8(c.A3 + 12, (byte)c.V0);
                                    c.V0 = 110;
                                }
                                memory.WriteU8(c.A3 + 48, (byte)c.V0);
                                memory.WriteU8(c.A3 + 24, (byte)c.V0);
                                c.T0 = c.T0 + 4;
                                c.A0 = c.A0 + 1;
                                c.V0 = 64;
                                memory.WriteU8(c.A3 + 25, (byte)c.V0);
                                memory.WriteU8(c.A3 + 13, (byte)c.V0);
                                c.V0 = 73;
                                memory.WriteU8(c.A3 + 49, (byte)c.V0);
                                memory.WriteU8(c.A3 + 37, (byte)c.V0);
                            }
                            // These three halfwords are written for every entry; +50 is later
                            // replaced in step 1 by 19 or 2.
                            c.V0 = 26;
                            memory.WriteU16(c.A3 + 26, (ushort)c.V0);
                            c.V0 = 504;
                            memory.WriteU16(c.A3 + 38, (ushort)c.V0);
                            c.V0 = 8;
                            memory.WriteU16(c.A3 + 50, (ushort)c.V0);
                            c.A3 = memory.ReadU32(c.A3);
                            if (c.A3 == 0)
                            {
                                break;
                            }
                            c.V0 = c.T2 & 0xFFFF;
                        }
                        c.V0 = c.T2 & 0xFFFF;
                    }
                    // On success, +44 goes to 1 and +132 gets a 64-call timer. +46 is cleared here
                    // and then incremented below, so it ends at 1.
                    c.V0 = memory.ReadU16(c.S0 + 44);
                    c.V1 = 64;
                    memory.WriteU16(c.S0 + 46, 0);
                    memory.WriteU16(c.S0 + 132, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    memory.WriteU16(c.S0 + 44, (ushort)c.V0);
                }
                // Every pass through step 0 that does not destroy the entity increments +46, after
                // a failed request as well as after a successful one.
                c.V0 = memory.ReadU16(c.S0 + 46);
                c.V0 = c.V0 + 1;
                memory.WriteU16(c.S0 + 46, (ushort)c.V0);
            }
        }
        else if (c.V1 == c.V0)
        {
            // Adding 0xFFFF and masking to 16 bits subtracts 1. When the timer reaches 0 the
            // entity is destroyed, so a timer of 64 gives 63 drawing calls in step 1.
            c.V0 = 0xFFFF;
            c.V1 = memory.ReadU16(c.S0 + 132);
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            memory.WriteU16(c.S0 + 132, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801B8678;
                DestroyEntity_rno2(c, m);
            }
            else
            {
                c.V1 = memory.ReadU32(c.S0 + 100);
                c.V0 = c.V1 * 52;
                c.V1 = 0x80086FEC;
                c.A3 = c.V0 + c.V1;
                c.V1 = memory.ReadU16(c.S0 + 48);
                // Picks a halfword from a table using bits 14–15 of +48 (giving 0, 2, 4 or 6)
                // combined with the low bit of the new timer, so the value alternates between two
                // entries on successive calls. For example, +48 = 0x4000 and timer 63 give index
                // 3, byte offset 6. T0 is written to +14 of every entry.
                c.V0 = c.A0 & 1;
                c.V1 = (c.V1 >> 13) & 6;
                c.V0 = (c.V1 | c.V0) << 1;
                c.At = 0x80180000 + c.V0;
                c.T0 = memory.ReadU16(c.At + 0x1324);
                c.V0 = 4;
                bool rise = true;
                // When bit 0x4000 is set (values 2 or 6) the first loop runs; when it is clear (0
                // or 4) the second loop runs.
                if (c.V1 != 0 && c.V1 != c.V0)
                {
                    if (c.A3 != 0)
                    {
                        c.T1 = 0xFFFF;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V1 = memory.ReadU16(c.S0 + 132);
                            // +28 and +30 act as half extents around the point (x from +2 plus
                            // +16, y from +6 plus +18). They grow by 1 per call while the timer is
                            // 60 or more, hold between 56 and 59, and shrink by 1 below 56; adding
                            // T1 = 0xFFFF subtracts 1 in 16 bits.
                            if (c.V1 >= 60)
                            {
                                c.V0 = memory.ReadU16(c.A3 + 28);
                                c.V1 = memory.ReadU16(c.A3 + 30);
                                c.V0 = c.V0 + 1;
                                c.V1 = c.V1 + 1;
                                memory.WriteU16(c.A3 + 28, (ushort)c.V0);
                                memory.WriteU16(c.A3 + 30, (ushort)c.V1);
                            }
                            else if (c.V1 < 56)
                            {
                                c.V0 = memory.ReadU16(c.A3 + 28);
                                c.V1 = memory.ReadU16(c.A3 + 30);
                                c.V0 = c.V0 + c.T1;
                                c.V1 = c.V1 + c.T1;
                                memory.WriteU16(c.A3 + 28, (ushort)c.V0);
                                memory.WriteU16(c.A3 + 30, (ushort)c.V1);
                            }
                            // +8 and +32 take x minus the half width, and +20 and +44 take x plus
                            // it. +10 and +22 take y minus the half height, and +34 and +46 take y
                            // plus it.
                            c.V1 = memory.ReadU16(c.S0 + 2);
                            c.A2 = memory.ReadU16(c.S0 + 6);
                            c.V0 = memory.ReadU16(c.A3 + 16);
                            c.A1 = memory.ReadU16(c.A3 + 28);
                            c.A0 = memory.ReadU16(c.A3 + 28);
                            c.V1 = c.V1 + c.V0;
                            c.A1 = c.V1 - c.A1;
                            c.A0 = c.A0 + c.V1;
                            c.V0 = memory.ReadU16(c.A3 + 18);
                            c.V1 = memory.ReadU16(c.A3 + 30);
                            memory.WriteU16(c.A3 + 14, (ushort)c.T0);
                            memory.WriteU16(c.A3 + 32, (ushort)c.A1);
                            memory.WriteU16(c.A3 + 8, (ushort)c.A1);
                            memory.WriteU16(c.A3 + 44, (ushort)c.A0);
                            memory.WriteU16(c.A3 + 20, (ushort)c.A0);
                            c.A2 = c.A2 + c.V0;
                            c.V0 = memory.ReadU16(c.A3 + 30);
                            c.V1 = c.V1 + c.A2;
                            memory.WriteU16(c.A3 + 46, (ushort)c.V1);
                            memory.WriteU16(c.A3 + 34, (ushort)c.V1);
                            c.V0 = c.A2 - c.V0;
                            memory.WriteU16(c.A3 + 22, (ushort)c.V0);
                            memory.WriteU16(c.A3 + 10, (ushort)c.V0);
                            // +50 becomes 19 once the timer drops below 6 and is 2 otherwise, in
                            // both loops.
                            c.V0 = memory.ReadU16(c.S0 + 132) < 6 ? 19u : 2u;
                            memory.WriteU16(c.A3 + 50, (ushort)c.V0);
                            c.A3 = memory.ReadU32(c.A3);
                        } while (c.A3 != 0);
                    }
                    // In this branch the entity rises only when +136 is 0; the other branch always
                    // rises.
                    c.V0 = memory.ReadU16(c.S0 + 136);
                    rise = c.V0 == 0;
                }
                else if (c.A3 != 0)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        // Without bit 0x4000 the entries start with +28 = 23 and +30 = 0 from step
                        // 0. Here +28 shrinks by 1 per call down to 3 and +30 grows by 1 up to 10,
                        // taking 20 and 10 calls respectively.
                        if (memory.ReadU16(c.A3 + 28) >= 4)
                        {
                            c.V0 = memory.ReadU16(c.A3 + 28);
                            c.V0 = c.V0 - 1;
                            memory.WriteU16(c.A3 + 28, (ushort)c.V0);
                        }
                        if (memory.ReadU16(c.A3 + 30) < 10)
                        {
                            c.V0 = memory.ReadU16(c.A3 + 30);
                            c.V0 = c.V0 + 1;
                            memory.WriteU16(c.A3 + 30, (ushort)c.V0);
                        }
                        // The top edge (+8/+10 and +20/+22) spans x ± (+28) at y = base + 5 −
                        // (+30). The bottom edge (+32/+34 and +44/+46) spans x ± 3 at y = base +
                        // 5. The shape therefore grows upward from a fixed bottom and becomes a
                        // rectangle once +28 reaches 3.
                        c.A1 = memory.ReadU16(c.S0 + 2);
                        c.A0 = memory.ReadU16(c.S0 + 6);
                        c.V1 = memory.ReadU16(c.A3 + 18);
                        c.V0 = memory.ReadU16(c.A3 + 30);
                        c.A2 = memory.ReadU16(c.A3 + 30);
                        memory.WriteU16(c.A3 + 14, (ushort)c.T0);
                        c.V0 = c.V0 - 5;
                        c.A0 = c.A0 + c.V1 - c.V0;
                        c.A2 = c.A2 + c.A0;
                        c.V0 = memory.ReadU16(c.A3 + 16);
                        c.V1 = memory.ReadU16(c.A3 + 28);
                        memory.WriteU16(c.A3 + 22, (ushort)c.A0);
                        memory.WriteU16(c.A3 + 10, (ushort)c.A0);
                        memory.WriteU16(c.A3 + 46, (ushort)c.A2);
                        memory.WriteU16(c.A3 + 34, (ushort)c.A2);
                        c.A1 = c.A1 + c.V0;
                        c.V0 = memory.ReadU16(c.A3 + 28);
                        c.V1 = c.A1 + c.V1;
                        memory.WriteU16(c.A3 + 20, (ushort)c.V1);
                        c.V0 = c.A1 - c.V0;
                        memory.WriteU16(c.A3 + 8, (ushort)c.V0);
                        c.V0 = c.A1 - 3;
                        c.A1 = c.A1 + 3;
                        memory.WriteU16(c.A3 + 32, (ushort)c.V0);
                        memory.WriteU16(c.A3 + 44, (ushort)c.A1);
                        c.V0 = memory.ReadU16(c.S0 + 132) < 6 ? 19u : 2u;
                        memory.WriteU16(c.A3 + 50, (ushort)c.V0);
                        c.A3 = memory.ReadU32(c.A3);
                    } while (c.A3 != 0);
                }
                if (rise)
                {
                    // Move up half a pixel per frame.
                    c.V0 = memory.ReadU32(c.S0 + 4);
                    c.V1 = 0xFFFF8000;
                    c.V0 = c.V0 + c.V1;
                    memory.WriteU32(c.S0 + 4, c.V0);
                }
            }
        }
        else
        {
            // Any step other than 0 or 1 leaves the entity untouched.
            c.V0 = 0xFFFF;
        }
        c.RA = memory.ReadU32(c.SP + 28);
        c.S2 = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Fills the entity slot in A0 from the layout entry in A1. DestroyEntity_rno2 runs first while
    /// A0 is still the slot, so its work finishes before the fields below are set. A1 is kept in S1
    /// because the call may change it. The halfword at layout +4 packs the id in bits 0–9, a 3-bit
    /// value in bits 10–12 that is stored at +104, and the bits 13–15 that
    /// RNO2_CreateEntityWhenInVerticalRange_Impl tests.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_CreateEntityFromLayout(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP = c.SP - 32;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20, c.S1);
        memory.WriteU32(c.SP + 24, c.RA);
        c.S1 = c.A1;
        c.RA = 0x801B88FC;
        DestroyEntity_rno2(c, m);
        c.V0 = memory.ReadU16(c.S1 + 4) & 0x3FFu; // entity id
        memory.WriteU16(c.S0 + 38, (ushort)c.V0);
        // The id times 4 indexes a table of words; for example, id 5 reads offset 20.
        c.V0 = (uint)memory.ReadU16(c.S0 + 38) << 2;
        c.At = 0x80180000 + c.V0;
        c.V0 = memory.ReadU32(c.At + 0x750); // update function for the id
        memory.WriteU32(c.S0 + 40, c.V0);
        // Both positions are made relative by subtracting global halfwords, the second of which
        // the vertical check reads as camera Y. The results are stored as 16 bits and wrap.
        c.V0 = memory.ReadU16(c.S1);
        c.V1 = 0x80070000;
        c.V1 = memory.ReadU16(c.V1 + 0x308E);
        c.V0 = c.V0 - c.V1;
        memory.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S1 + 2);
        c.V1 = 0x80070000;
        c.V1 = memory.ReadU16(c.V1 + 0x3092);
        c.V0 = c.V0 - c.V1;
        memory.WriteU16(c.S0 + 6, (ushort)c.V0);
        // +48 takes the layout parameter halfword, which RNO2_EntityDamageDisplay reads, and +50
        // takes the high byte of layout +6. The low byte of +6 is the slot index the vertical
        // check uses.
        c.V0 = memory.ReadU16(c.S1 + 8);
        memory.WriteU16(c.S0 + 48, (ushort)c.V0);
        c.V0 = (uint)memory.ReadU16(c.S1 + 6) >> 8;
        memory.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = ((uint)memory.ReadU16(c.S1 + 4) >> 10) & 7;
        memory.WriteU16(c.S0 + 104, (ushort)c.V0);
        c.RA = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Runs WidescreenPatch.CreateEntityWhenInVerticalRangeWide through PreHook.Run first; when
    /// that returns false, RNO2_CreateEntityWhenInVerticalRange_Impl is not called.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(
            (System.Func<CpuContext, IMemory, bool>)WidescreenPatch.CreateEntityWhenInVerticalRangeWide,
            c, m
        )) return;
        RNO2_CreateEntityWhenInVerticalRange_Impl(c, m);
    }

    /// <summary>
    /// Creates the entity for the layout entry in A0 when its Y lies within camera Y − 64 (floored
    /// at 0) through camera Y + 288. Both ends are inclusive and compared as signed 16-bit values.
    /// For example, camera Y 32 gives 0 to 320, and camera Y 500 gives 436 to 788.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP = c.SP - 24;
        c.V1 = 0x80070000;
        c.V1 = memory.ReadU16(c.V1 + 0x3092); // camera Y
        c.A1 = c.A0; // layout entry
        memory.WriteU32(c.SP + 16, c.RA);
        c.V0 = c.V1 - 64;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        c.A2 = c.V1 + 288;
        // After the shift left by 16, a set sign bit means the 16-bit low bound is negative, and
        // that bound is clamped to 0.
        if ((int)c.V0 < 0)
        {
            c.A0 = 0;
        }
        c.V1 = (uint)(short)memory.ReadU16(c.A1 + 2); // entity layout Y
        c.V0 = (uint)((int)(c.A0 << 16) >> 16);
        if ((int)c.V1 >= (int)c.V0)
        {
            c.V0 = (uint)((int)(c.A2 << 16) >> 16);
            if ((int)c.V1 <= (int)c.V0)
            {
                c.V0 = memory.ReadU16(c.A1 + 4);
                c.V1 = c.V0 & 0xE000;
                // Bits 13–15 of layout +4 choose the mode: 0 creates only into a free slot, 0xA000
                // creates even over a used slot, and any other pattern creates nothing.
                if (c.V1 == 0)
                {
                    // Only when the slot is not in use yet.
                    c.V1 = memory.ReadU8(c.A1 + 6);
                    // The slot address is the index times 188 plus a table base; for example,
                    // index 2 is 376 bytes in. The halfword at +38 is the id that
                    // RNO2_CreateEntityFromLayout writes, so 0 marks a free slot.
                    c.V0 = c.V1 * 188;
                    c.V1 = 0x800762D8;
                    c.A0 = c.V0 + c.V1;
                    c.V0 = memory.ReadU16(c.A0 + 38);
                    if (c.V0 == 0)
                    {
                        c.RA = 0x801B8AAC;
                        RNO2_CreateEntityFromLayout(c, m);
                    }
                }
                else if (c.V1 == 0xA000)
                {
                    c.V0 = memory.ReadU8(c.A1 + 6);
                    c.A0 = c.V0 * 188;
                    c.V0 = 0x800762D8;
                    c.A0 = c.A0 + c.V0;
                    c.RA = 0x801B8AAC;
                    RNO2_CreateEntityFromLayout(c, m);
                }
            }
        }
        c.RA = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Same hook-then-body pattern as RNO2_CreateEntityWhenInVerticalRange, with
    /// WidescreenPatch.CreateEntityWhenInHorizontalRangeWide deciding whether
    /// RNO2_CreateEntityWhenInHorizontalRange_Impl runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_CreateEntityWhenInHorizontalRange(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(
            (System.Func<CpuContext, IMemory, bool>)WidescreenPatch.CreateEntityWhenInHorizontalRangeWide,
            c, m
        )) return;
        RNO2_CreateEntityWhenInHorizontalRange_Impl(c, m);
    }
}
