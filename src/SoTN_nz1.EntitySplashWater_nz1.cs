/*
 * Runs one frame of an entity whose address arrives in A0. What it does depends on a step halfword
 * at entity+0x2C and on a parameter halfword at entity+0x30 that is split into four bit fields.
 * Step 0 gets a record index from a routine reached through a pointer table and fills a linked
 * chain of 52-byte records from the entity's position and the parameter fields. It then calls two
 * more routines and may create a child entity. Step 1 adds entity+0x7C to entity+0xC until the sum
 * passes 0x28000. Step 2 destroys the entity once byte +0x4 of the first record drops below 9.
 * Unless the entity is destroyed, every call then walks the chain again, shifting two halfwords
 * per record and stepping down two byte groups. All saved registers live in a 0x38-byte stack
 * frame and are restored before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_nz1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySplashWater_nz1(CpuContext c, IMemory m)
    {
        // The IMemory argument must really be a PSMemory; otherwise this cast throws
        // InvalidCastException before any register or memory is touched.
        PSMemory mem = (PSMemory)m;
        // Both removal paths set this flag: a -1 from the step-0 table call, or the step-2 check
        // on record byte +0x4. DestroyEntity and the per-record update below are therefore
        // mutually exclusive within one call.
        bool destroy = false;

        // The frame is 0x38 bytes. S0 to S6 and RA sit at offsets 0x18 to 0x34, and the epilogue
        // must read the very same offsets back before SP is raised again.
        c.SP -= 0x38;
        mem.WriteU32(c.SP + 0x1C, c.S1);
        // S1 is saved first and only then overwritten with the entity address. It stays the base
        // for every entity field read or written in the rest of the method.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x34, c.RA);
        mem.WriteU32(c.SP + 0x30, c.S6);
        mem.WriteU32(c.SP + 0x2C, c.S5);
        mem.WriteU32(c.SP + 0x28, c.S4);
        mem.WriteU32(c.SP + 0x24, c.S3);
        mem.WriteU32(c.SP + 0x20, c.S2);
        mem.WriteU32(c.SP + 0x18, c.S0);
        // The parameter halfword is split into four fields: S2 = bits 11 to 15 (0 to 31), S5 =
        // bits 8 to 10, S4 = bits 5 to 7, and S3 = bits 0 to 3. For example, 0x1A35 gives S2 = 3,
        // S5 = 2, S4 = 1 and S3 = 5.
        c.S3 = mem.ReadU16(c.S1 + 0x30);
        // S6 holds the fixed address 0x80073084. Only its halfword at +0xE is read: once when step
        // 0 takes the snapshot into entity+0x82, and once per call when the update works out how
        // far things moved since then.
        c.S6 = 0x80070000;
        c.S6 = c.S6 + 0x3084;
        c.V0 = c.S3 & 0xFFFF;
        c.S2 = c.V0 >> 11;
        c.V1 = c.V0 >> 8;
        c.S5 = c.V1 & 0x7;
        c.V0 = c.V0 >> 5;
        c.S4 = c.V0 & 0x7;
        // V1 holds the step counter at entity+0x2C. It is compared against 1 first; the other
        // values are split further in the else branch.
        c.V1 = mem.ReadU16(c.S1 + 0x2C);
        c.V0 = 1;
        c.S3 = c.S3 & 0xF;
        // Step 1 lets MoveEntity_nz1 run on the entity first, then accumulates entity+0x7C into
        // the 32-bit word at entity+0xC.
        if (c.V1 == c.V0)
        {
            c.A0 = c.S1;
            c.RA = 0x801B8B34;
            MoveEntity_nz1(c, m);
            // The threshold is 0x20000 | 0x8000 = 0x28000, compared as signed ints. For example,
            // 0x27000 + 0x2000 = 0x29000 exceeds it and the step moves to 2, while a sum of
            // exactly 0x28000 does not.
            c.V0 = 0x20000;
            c.V1 = mem.ReadU32(c.S1 + 0xC);
            c.A0 = mem.ReadU32(c.S1 + 0x7C);
            c.V0 = c.V0 | 0x8000;
            c.V1 = c.V1 + c.A0;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            mem.WriteU32(c.S1 + 0xC, c.V1);
            // Writing the step back as a 16-bit value is the only place this method moves an
            // entity from step 1 to step 2.
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            }
        }
        else
        {
            // The step was read as an unsigned halfword, so the signed test below 2 can only pass
            // for 0 here (1 was handled above). Steps 2 and up go to the else branch further down.
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    // InitializeEntity_nz1 receives 0x80180B7C in A0. It runs before the
                    // pointer-table call so that call sees the entity after that routine has run.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0xB7C;
                    c.RA = 0x801B84B0;
                    InitializeEntity_nz1(c, m);
                    // V1 = S4 is only used in the choice just below. A0 = 4 is the first argument
                    // for the routine whose address is read from 0x8003C7B8.
                    c.V1 = c.S4 & 0xFFFF;
                    c.A0 = 0x4;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3848);
                    // A1 becomes 4 when the top field S2 is nonzero and S4 is not 7, and 2
                    // otherwise. For example, S2 = 3 and S4 = 1 give 4, S2 = 0 gives 2, and S2 = 3
                    // with S4 = 7 also gives 2.
                    if (c.S2 != 0u && c.V1 != 0x7u)
                    {
                        c.A1 = 0x4;
                    }
                    else
                    {
                        c.A1 = 0x2;
                    }
                    c.RA = 0x801B84EC;
                    // The routine is reached through the address just loaded. Its result comes
                    // back in V0, and only the low 16 bits are used.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // The shift left then arithmetic right by 16 sign-extends the low halfword. A
                    // return of 0xFFFF becomes -1, marks the entity for removal and leaves
                    // entity+0x64 unwritten.
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFFu;
                    if (c.A0 == c.V0)
                    {
                        c.V0 = c.A0 << 1;
                        destroy = true;
                    }
                    else
                    {
                        // Computes A3 = 0x80086FEC + index * 52 using shifts and adds: A+2A = 3A,
                        // <<2 = 12A, +A = 13A, <<2 = 52A. For example, index 3 gives 156 = 0x9C
                        // and A3 = 0x80087088. The same multiply is repeated for step 2 and for
                        // the update, so those must stay in step with this.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 0x6FEC;
                        c.A3 = c.V0 + c.V1;
                        c.V1 = 0x800000;
                        // T3 keeps the entity's halfword at +0x6 for the whole record loop. T3
                        // seeds the +0x22 and +0x2E halfwords of even records.
                        c.T3 = mem.ReadU16(c.S1 + 0x6);
                        c.V0 = mem.ReadU32(c.S1 + 0x34);
                        c.T0 = 0u;
                        // The record index is stored at entity+0x64. Step 2 and the per-call
                        // update rebuild the chain's first address from it.
                        mem.WriteU32(c.S1 + 0x64, c.A0);
                        // ORs bit 0x800000 into the word at entity+0x34 and leaves all its other
                        // bits as they were.
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.S1 + 0x34, c.V0);
                        c.V0 = mem.ReadU16(c.S6 + 0xE);
                        c.T8 = mem.ReadU16(c.S1 + 0x2);
                        c.V0 = c.T3 + c.V0;
                        // entity+0x82 snapshots entity+0x6 plus the halfword at 0x80073092. The
                        // update later subtracts the current sum of both from this snapshot to get
                        // the drift T3.
                        mem.WriteU16(c.S1 + 0x82, (ushort)c.V0);
                        if (c.A3 != 0u)
                        {
                            // Finds T4 = (T7 * 32) / 28 by multiplying by 0x92492493, keeping HI,
                            // adding the dividend back, and shifting right by 4. For example, T7 =
                            // 3 gives 96: HI = -42, +96 = 54, >>4 = 3. T7 = 7 gives 224, which
                            // yields 8. Subtracting the sign bit would round negative dividends
                            // toward zero; since T7 is at most 31, the dividend is never negative
                            // here.
                            c.V0 = 0x92490000;
                            c.V0 = c.V0 | 0x2493;
                            c.T7 = c.S2 & 0xFFFF;
                            c.V1 = c.T7 << 5;
                            long l0 = (long)(int)c.V1 * (long)(int)c.V0;
                            c.LO = (uint)l0;
                            c.HI = (uint)(l0 >> 32);
                            // Constants for the loop. T2 = 0x60. T6 and V1 mark a span 28 wide
                            // centred on entity+0x2; entity+0x2 = 0x80, for example, gives 0x72
                            // and 0x8E. T9 is a halfword table at 0x80181E34, indexed by S4 and
                            // S5. T5 is 1 when T7 < 15. T1 is entity+0x2 sign-extended.
                            c.T2 = 0x60u;
                            c.T6 = c.T8 - 0xE;
                            c.T9 = 0x80180000;
                            c.T9 = c.T9 + 0x1E34;
                            c.T5 = (uint)(c.T7 < 15u ? 1 : 0);
                            c.V0 = c.T8 << 16;
                            c.T1 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.HI;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = (uint)((int)c.V1 >> 31);
                            c.T4 = c.V0 - c.V1;
                            // Walks the chain: A3 is the current record, S0 the one before it, and
                            // T0 the record's position. The first word of each record links to the
                            // next, and a zero link ends the loop. Record 0 takes the even path
                            // with T0 < 2, which never reads S0, so S0 is always set before it is
                            // used.
                            while (true)
                            {
                                // Gives the runtime a chance to handle pending interrupts on each
                                // pass, however long the chain is.
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                // Odd positions (1, 3, ...) take their values from the previous
                                // even record. Each value read is written to two offsets of the
                                // current record.
                                c.V0 = c.T0 & 0x1u;
                                c.V1 = c.T8 + 0xE;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = mem.ReadU8(c.S0 + 0xC);
                                    mem.WriteU8(c.A3 + 0x24, (byte)c.V0);
                                    mem.WriteU8(c.A3 + 0xC, (byte)c.V0);
                                    c.V0 = mem.ReadU8(c.S0 + 0x18);
                                    mem.WriteU8(c.A3 + 0x30, (byte)c.V0);
                                    mem.WriteU8(c.A3 + 0x18, (byte)c.V0);
                                    c.V0 = mem.ReadU8(c.S0 + 0xD);
                                    mem.WriteU8(c.A3 + 0x19, (byte)c.V0);
                                    mem.WriteU8(c.A3 + 0xD, (byte)c.V0);
                                    c.V0 = mem.ReadU8(c.S0 + 0x25);
                                    mem.WriteU8(c.A3 + 0x31, (byte)c.V0);
                                    mem.WriteU8(c.A3 + 0x25, (byte)c.V0);
                                    c.V0 = mem.ReadU16(c.S0 + 0x22);
                                    mem.WriteU16(c.A3 + 0x22, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.S0 + 0x2E);
                                    mem.WriteU16(c.A3 + 0x2E, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.S0 + 0x8);
                                    mem.WriteU16(c.A3 + 0x8, (ushort)c.V0);
                                    mem.WriteU16(c.A3 + 0x20, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.S0 + 0x14);
                                    mem.WriteU16(c.A3 + 0x14, (ushort)c.V0);
                                    mem.WriteU16(c.A3 + 0x2C, (ushort)c.V0);
                                }
                                else
                                {
                                    // Even records start from fixed bytes and from T3, T6 and the
                                    // span end in V1. Records from position 2 on then link their
                                    // span to the previous record.
                                    c.V0 = 0x20u;
                                    mem.WriteU8(c.A3 + 0x30, (byte)c.V0);
                                    mem.WriteU8(c.A3 + 0x18, (byte)c.V0);
                                    c.V0 = 0x7Cu;
                                    mem.WriteU8(c.A3 + 0x31, (byte)c.V0);
                                    mem.WriteU8(c.A3 + 0x25, (byte)c.V0);
                                    c.V0 = (uint)((int)c.T0 < 2 ? 1 : 0);
                                    mem.WriteU8(c.A3 + 0x24, 0x0);
                                    mem.WriteU8(c.A3 + 0xC, 0x0);
                                    mem.WriteU8(c.A3 + 0x19, (byte)c.T2);
                                    mem.WriteU8(c.A3 + 0xD, (byte)c.T2);
                                    mem.WriteU16(c.A3 + 0x2E, (ushort)c.T3);
                                    mem.WriteU16(c.A3 + 0x22, (ushort)c.T3);
                                    mem.WriteU16(c.A3 + 0x8, (ushort)c.T6);
                                    mem.WriteU16(c.A3 + 0x20, (ushort)c.T6);
                                    mem.WriteU16(c.A3 + 0x14, (ushort)c.V1);
                                    mem.WriteU16(c.A3 + 0x2C, (ushort)c.V1);
                                    // Only even records at position 2 or later reach this branch.
                                    // They use table entry T9[S4], sign-extended, as a divisor
                                    // below, where a zero entry skips the division.
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = c.S4 << 1;
                                        c.V0 = c.V0 + c.T9;
                                        c.A2 = mem.ReadU16(c.V0);
                                        // T5 = 0 (top field 15 or more) links the low end to the
                                        // previous record's +0x14 and changes +0x2E. Otherwise the
                                        // high end links to the previous record's +0x8 and +0x22
                                        // changes.
                                        if (c.T5 == 0u)
                                        {
                                            c.V0 = mem.ReadU8(c.S0 + 0x18);
                                            mem.WriteU8(c.A3 + 0x24, (byte)c.V0);
                                            mem.WriteU8(c.A3 + 0xC, (byte)c.V0);
                                            c.V0 = mem.ReadU16(c.S0 + 0x14);
                                            mem.WriteU16(c.A3 + 0x20, (ushort)c.V0);
                                            mem.WriteU16(c.A3 + 0x8, (ushort)c.V0);
                                            c.V0 = c.A2 << 16;
                                            c.A1 = mem.ReadU16(c.S0 + 0x2E);
                                            c.A0 = (uint)((int)c.V0 >> 16);
                                            mem.WriteU16(c.A3 + 0x22, (ushort)c.A1);
                                            // The span width is (+0x14 - +0x8) as signed
                                            // halfwords, divided by the table entry. For example,
                                            // 0x8E - 0x72 = 28 with an entry of 4 gives 7, so
                                            // +0x2E becomes the previous +0x2E minus 7.
                                            if (c.A0 != 0u)
                                            {
                                                c.V0 = (uint)(short)mem.ReadU16(c.A3 + 0x14);
                                                c.V1 = (uint)(short)mem.ReadU16(c.A3 + 0x8);
                                                c.V0 = c.V0 - c.V1;
                                                // This divide puts the truncated quotient in LO and
                                                // the remainder in HI. 0x80000000 / -1 is forced to
                                                // LO = 0x80000000 and HI = 0 instead of letting .NET
                                                // throw OverflowException. A zero divisor leaves LO
                                                // and HI as they were.
                                                if (c.A0 != 0u) {
                                                    if (c.V0 == 0x80000000u && c.A0 == 0xFFFFFFFFu) {
                                                        c.LO = 0x80000000u;
                                                        c.HI = 0u;
                                                    } else {
                                                        c.LO = (uint)((int)c.V0 / (int)c.A0);
                                                        c.HI = (uint)((int)c.V0 % (int)c.A0);
                                                    }
                                                }
                                                // The two checks below call Bios.Break for a zero
                                                // divisor and for 0x80000000 / -1. c.At ends as
                                                // 0x80000000 on every path.
                                                if (c.A0 == 0u) {
                                                    Bios.Break(c, m);
                                                }
                                                c.At = 0xFFFFFFFFu;
                                                if (c.A0 != c.At) {
                                                    c.At = 0x80000000u;
                                                } else {
                                                    c.At = 0x80000000u;
                                                    if (c.V0 == c.At) {
                                                        Bios.Break(c, m);
                                                    }
                                                }
                                                // The quotient is read back from LO only after the
                                                // checks. It is written as a 16-bit value, so
                                                // results wrap modulo 0x10000.
                                                c.V0 = c.LO;
                                                c.V0 = c.A1 - c.V0;
                                                mem.WriteU16(c.A3 + 0x2E, (ushort)c.V0);
                                            }
                                            else
                                            {
                                                mem.WriteU16(c.A3 + 0x2E, (ushort)c.A1);
                                            }
                                        }
                                        else
                                        {
                                            // The mirror of the branch above: byte and low end
                                            // come from the previous record's +0xC and +0x8, and
                                            // the quotient is added to the previous +0x22 instead
                                            // of subtracted from +0x2E.
                                            c.V0 = mem.ReadU8(c.S0 + 0xC);
                                            mem.WriteU8(c.A3 + 0x30, (byte)c.V0);
                                            mem.WriteU8(c.A3 + 0x18, (byte)c.V0);
                                            c.V0 = mem.ReadU16(c.S0 + 0x8);
                                            mem.WriteU16(c.A3 + 0x2C, (ushort)c.V0);
                                            mem.WriteU16(c.A3 + 0x14, (ushort)c.V0);
                                            c.V0 = c.A2 << 16;
                                            c.A1 = mem.ReadU16(c.S0 + 0x22);
                                            c.A0 = (uint)((int)c.V0 >> 16);
                                            mem.WriteU16(c.A3 + 0x2E, (ushort)c.A1);
                                            if (c.A0 != 0u)
                                            {
                                                c.V0 = (uint)(short)mem.ReadU16(c.A3 + 0x14);
                                                c.V1 = (uint)(short)mem.ReadU16(c.A3 + 0x8);
                                                c.V0 = c.V0 - c.V1;
                                                if (c.A0 != 0u) {
                                                    if (c.V0 == 0x80000000u && c.A0 == 0xFFFFFFFFu) {
                                                        c.LO = 0x80000000u;
                                                        c.HI = 0u;
                                                    } else {
                                                        c.LO = (uint)((int)c.V0 / (int)c.A0);
                                                        c.HI = (uint)((int)c.V0 % (int)c.A0);
                                                    }
                                                }
                                                if (c.A0 == 0u) {
                                                    Bios.Break(c, m);
                                                }
                                                c.At = 0xFFFFFFFFu;
                                                if (c.A0 != c.At) {
                                                    c.At = 0x80000000u;
                                                } else {
                                                    c.At = 0x80000000u;
                                                    if (c.V0 == c.At) {
                                                        Bios.Break(c, m);
                                                    }
                                                }
                                                c.V0 = c.LO;
                                                c.V0 = c.A1 + c.V0;
                                                mem.WriteU16(c.A3 + 0x22, (ushort)c.V0);
                                            }
                                            else
                                            {
                                                mem.WriteU16(c.A3 + 0x22, (ushort)c.A1);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Record 0 path. Its span is first stretched by the top
                                        // field, then tilted by table entry T9[S5].
                                        c.V0 = c.S5 & 0xFFFF;
                                        // A nonzero top field moves one span end by S2 and one
                                        // byte by T4. With T7 of 15 or more this is the high end
                                        // (+0x14/+0x2C and +0x18/+0x30); otherwise it is the low
                                        // end (+0x8/+0x20 and +0xC/+0x24). For example, S2 = 20
                                        // gives T4 = 640 / 28 = 22 and a high end of T6 + 20.
                                        if (c.T7 != 0u)
                                        {
                                            if (c.T5 == 0u)
                                            {
                                                c.V0 = mem.ReadU8(c.A3 + 0xC);
                                                c.V1 = mem.ReadU16(c.A3 + 0x8);
                                                c.V0 = c.V0 + c.T4;
                                                c.V1 = c.S2 + c.V1;
                                                mem.WriteU8(c.A3 + 0x30, (byte)c.V0);
                                                mem.WriteU8(c.A3 + 0x18, (byte)c.V0);
                                                mem.WriteU16(c.A3 + 0x2C, (ushort)c.V1);
                                                mem.WriteU16(c.A3 + 0x14, (ushort)c.V1);
                                            }
                                            else
                                            {
                                                c.V0 = mem.ReadU8(c.A3 + 0x24);
                                                c.V1 = mem.ReadU16(c.A3 + 0x20);
                                                c.V0 = c.V0 + c.T4;
                                                c.V1 = c.S2 + c.V1;
                                                mem.WriteU8(c.A3 + 0x24, (byte)c.V0);
                                                mem.WriteU8(c.A3 + 0xC, (byte)c.V0);
                                                mem.WriteU16(c.A3 + 0x20, (ushort)c.V1);
                                                mem.WriteU16(c.A3 + 0x8, (ushort)c.V1);
                                            }
                                            c.V0 = c.S5 & 0xFFFF;
                                        }
                                        // When S5 = 0 no table entry is read, and record 0 keeps
                                        // +0x22 and +0x2E at the value of entity+0x6.
                                        if (c.V0 == 0u)
                                        {
                                            c.V0 = c.V0 << 1;
                                        }
                                        else
                                        {
                                            c.V0 = c.V0 << 1;
                                            c.V0 = c.V0 + c.T9;
                                            // The entry's sign picks the branch. Each branch then
                                            // splits the span at T1 (entity+0x2), so +0x22 takes
                                            // the part left of T1 and +0x2E takes the part right
                                            // of it.
                                            c.A0 = (uint)(short)mem.ReadU16(c.V0);
                                            if ((int)c.A0 < 0)
                                            {
                                                c.V1 = (uint)(short)mem.ReadU16(c.A3 + 0x14);
                                                c.V0 = (uint)((int)c.T1 < (int)c.V1 ? 1 : 0);
                                                // T1 at or past the high end means the whole span
                                                // lies left of T1, so the full width divided by the
                                                // negative entry is added to +0x22.
                                                if (c.V0 == 0u)
                                                {
                                                    c.V0 = (uint)(short)mem.ReadU16(c.A3 + 0x8);
                                                    c.V0 = c.V1 - c.V0;
                                                    if (c.A0 != 0u) {
                                                        if (c.V0 == 0x80000000u && c.A0 == 0xFFFFFFFFu) {
                                                            c.LO = 0x80000000u;
                                                            c.HI = 0u;
                                                        } else {
                                                            c.LO = (uint)((int)c.V0 / (int)c.A0);
                                                            c.HI = (uint)((int)c.V0 % (int)c.A0);
                                                        }
                                                    }
                                                    if (c.A0 == 0u) {
                                                        Bios.Break(c, m);
                                                    }
                                                    c.At = 0xFFFFFFFFu;
                                                    if (c.A0 != c.At) {
                                                        c.At = 0x80000000u;
                                                    } else {
                                                        c.At = 0x80000000u;
                                                        if (c.V0 == c.At) {
                                                            Bios.Break(c, m);
                                                        }
                                                    }
                                                    c.V0 = c.LO;
                                                    c.V1 = mem.ReadU16(c.A3 + 0x22);
                                                    c.V1 = c.V1 + c.V0;
                                                    mem.WriteU16(c.A3 + 0x22, (ushort)c.V1);
                                                }
                                                else
                                                {
                                                    // T1 lies inside the span. For example, span 0x72 to
                                                    // 0x8E, T1 = 0x80 and entry -2: the left part gives
                                                    // 14 / -2 = -7, so +0x22 drops by 7. The right part
                                                    // gives -7 too, so +0x2E rises by 7.
                                                    c.A1 = (uint)(short)mem.ReadU16(c.A3 + 0x8);
                                                    c.A1 = c.T1 - c.A1;
                                                    if (c.A0 != 0u) {
                                                        if (c.A1 == 0x80000000u && c.A0 == 0xFFFFFFFFu) {
                                                            c.LO = 0x80000000u;
                                                            c.HI = 0u;
                                                        } else {
                                                            c.LO = (uint)((int)c.A1 / (int)c.A0);
                                                            c.HI = (uint)((int)c.A1 % (int)c.A0);
                                                        }
                                                    }
                                                    if (c.A0 == 0u) {
                                                        Bios.Break(c, m);
                                                    }
                                                    c.At = 0xFFFFFFFFu;
                                                    if (c.A0 != c.At) {
                                                        c.At = 0x80000000u;
                                                    } else {
                                                        c.At = 0x80000000u;
                                                        if (c.A1 == c.At) {
                                                            Bios.Break(c, m);
                                                        }
                                                    }
                                                    c.A1 = c.LO;
                                                    c.V1 = c.V1 - c.T1;
                                                    if (c.A0 != 0u) {
                                                        if (c.V1 == 0x80000000u && c.A0 == 0xFFFFFFFFu) {
                                                            c.LO = 0x80000000u;
                                                            c.HI = 0u;
                                                        } else {
                                                            c.LO = (uint)((int)c.V1 / (int)c.A0);
                                                            c.HI = (uint)((int)c.V1 % (int)c.A0);
                                                        }
                                                    }
                                                    if (c.A0 == 0u) {
                                                        Bios.Break(c, m);
                                                    }
                                                    c.At = 0xFFFFFFFFu;
                                                    if (c.A0 != c.At) {
                                                        c.At = 0x80000000u;
                                                    } else {
                                                        c.At = 0x80000000u;
                                                        if (c.V1 == c.At) {
                                                            Bios.Break(c, m);
                                                        }
                                                    }
                                                    c.V1 = c.LO;
                                                    c.V0 = mem.ReadU16(c.A3 + 0x22);
                                                    c.A0 = mem.ReadU16(c.A3 + 0x2E);
                                                    c.V0 = c.V0 + c.A1;
                                                    c.A0 = c.A0 - c.V1;
                                                    mem.WriteU16(c.A3 + 0x22, (ushort)c.V0);
                                                    mem.WriteU16(c.A3 + 0x2E, (ushort)c.A0);
                                                }
                                            }
                                            else
                                            {
                                                // Positive entry: if the low end +0x8 is at or past
                                                // T1, the whole span lies right of T1 and only +0x2E
                                                // changes.
                                                c.V1 = (uint)(short)mem.ReadU16(c.A3 + 0x8);
                                                c.V0 = (uint)((int)c.V1 < (int)c.T1 ? 1 : 0);
                                                c.A1 = c.T1 - c.V1;
                                                if (c.V0 == 0u)
                                                {
                                                    c.V0 = (uint)(short)mem.ReadU16(c.A3 + 0x14);
                                                    c.V0 = c.V0 - c.V1;
                                                    if (c.A0 != 0u) {
                                                        if (c.V0 == 0x80000000u && c.A0 == 0xFFFFFFFFu) {
                                                            c.LO = 0x80000000u;
                                                            c.HI = 0u;
                                                        } else {
                                                            c.LO = (uint)((int)c.V0 / (int)c.A0);
                                                            c.HI = (uint)((int)c.V0 % (int)c.A0);
                                                        }
                                                    }
                                                    if (c.A0 == 0u) {
                                                        Bios.Break(c, m);
                                                    }
                                                    c.At = 0xFFFFFFFFu;
                                                    if (c.A0 != c.At) {
                                                        c.At = 0x80000000u;
                                                    } else {
                                                        c.At = 0x80000000u;
                                                        if (c.V0 == c.At) {
                                                            Bios.Break(c, m);
                                                        }
                                                    }
                                                    c.V0 = c.LO;
                                                    c.V1 = mem.ReadU16(c.A3 + 0x2E);
                                                    c.V1 = c.V1 - c.V0;
                                                    mem.WriteU16(c.A3 + 0x2E, (ushort)c.V1);
                                                }
                                                else
                                                {
                                                    // Split case for a positive entry. With the same
                                                    // span, T1 = 0x80 and entry 2, +0x22 gains 7 and
                                                    // +0x2E loses 7.
                                                    if (c.A0 != 0u) {
                                                        if (c.A1 == 0x80000000u && c.A0 == 0xFFFFFFFFu) {
                                                            c.LO = 0x80000000u;
                                                            c.HI = 0u;
                                                        } else {
                                                            c.LO = (uint)((int)c.A1 / (int)c.A0);
                                                            c.HI = (uint)((int)c.A1 % (int)c.A0);
                                                        }
                                                    }
                                                    if (c.A0 == 0u) {
                                                        Bios.Break(c, m);
                                                    }
                                                    c.At = 0xFFFFFFFFu;
                                                    if (c.A0 != c.At) {
                                                        c.At = 0x80000000u;
                                                    } else {
                                                        c.At = 0x80000000u;
                                                        if (c.A1 == c.At) {
                                                            Bios.Break(c, m);
                                                        }
                                                    }
                                                    c.A1 = c.LO;
                                                    c.V1 = (uint)(short)mem.ReadU16(c.A3 + 0x14);
                                                    c.V1 = c.V1 - c.T1;
                                                    if (c.A0 != 0u) {
                                                        if (c.V1 == 0x80000000u && c.A0 == 0xFFFFFFFFu) {
                                                            c.LO = 0x80000000u;
                                                            c.HI = 0u;
                                                        } else {
                                                            c.LO = (uint)((int)c.V1 / (int)c.A0);
                                                            c.HI = (uint)((int)c.V1 % (int)c.A0);
                                                        }
                                                    }
                                                    if (c.A0 == 0u) {
                                                        Bios.Break(c, m);
                                                    }
                                                    c.At = 0xFFFFFFFFu;
                                                    if (c.A0 != c.At) {
                                                        c.At = 0x80000000u;
                                                    } else {
                                                        c.At = 0x80000000u;
                                                        if (c.V1 == c.At) {
                                                            Bios.Break(c, m);
                                                        }
                                                    }
                                                    c.V1 = c.LO;
                                                    c.V0 = mem.ReadU16(c.A3 + 0x22);
                                                    c.A0 = mem.ReadU16(c.A3 + 0x2E);
                                                    c.V0 = c.V0 + c.A1;
                                                    mem.WriteU16(c.A3 + 0x22, (ushort)c.V0);
                                                    c.A0 = c.A0 - c.V1;
                                                    mem.WriteU16(c.A3 + 0x2E, (ushort)c.A0);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Every record gets these fields. The 0xFF group includes +0x12
                                // and +0x4, and the 0x80 group includes +0x2A. These are the bytes
                                // the update loop steps down later. +0x26 becomes entity+0x24 + 2.
                                c.V0 = 0xFF;
                                mem.WriteU8(c.A3 + 0x12, (byte)c.V0);
                                mem.WriteU8(c.A3 + 0x11, (byte)c.V0);
                                mem.WriteU8(c.A3 + 0x10, (byte)c.V0);
                                mem.WriteU8(c.A3 + 0x6, (byte)c.V0);
                                mem.WriteU8(c.A3 + 0x5, (byte)c.V0);
                                mem.WriteU8(c.A3 + 0x4, (byte)c.V0);
                                c.V0 = 0x80u;
                                mem.WriteU8(c.A3 + 0x2A, (byte)c.V0);
                                mem.WriteU8(c.A3 + 0x29, (byte)c.V0);
                                mem.WriteU8(c.A3 + 0x28, (byte)c.V0);
                                mem.WriteU8(c.A3 + 0x1E, (byte)c.V0);
                                mem.WriteU8(c.A3 + 0x1D, (byte)c.V0);
                                mem.WriteU8(c.A3 + 0x1C, (byte)c.V0);
                                c.V0 = 0x162;
                                mem.WriteU16(c.A3 + 0xE, (ushort)c.V0);
                                c.V0 = 0x1A;
                                mem.WriteU16(c.A3 + 0x1A, (ushort)c.V0);
                                c.V1 = mem.ReadU16(c.S1 + 0x24);
                                c.V0 = 0x77;
                                mem.WriteU16(c.A3 + 0x32, (ushort)c.V0);
                                c.V0 = c.T0 & 0x1u;
                                c.V1 = c.V1 + 0x2;
                                mem.WriteU16(c.A3 + 0x26, (ushort)c.V1);
                                // Odd records override the shared values: the 0xFF group becomes
                                // 0, the 0x80 group becomes 0x60, +0xE becomes 0x15F, +0x32
                                // becomes 0x37, and +0x26 becomes entity+0x24 + 4.
                                if (c.V0 != 0u)
                                {
                                    c.V1 = mem.ReadU16(c.A3 + 0x26);
                                    c.V0 = 0x15F;
                                    mem.WriteU16(c.A3 + 0xE, (ushort)c.V0);
                                    c.V0 = 0x37;
                                    mem.WriteU8(c.A3 + 0x12, 0x0);
                                    mem.WriteU8(c.A3 + 0x11, 0x0);
                                    mem.WriteU8(c.A3 + 0x10, 0x0);
                                    mem.WriteU8(c.A3 + 0x6, 0x0);
                                    mem.WriteU8(c.A3 + 0x5, 0x0);
                                    mem.WriteU8(c.A3 + 0x4, 0x0);
                                    mem.WriteU8(c.A3 + 0x2A, (byte)c.T2);
                                    mem.WriteU8(c.A3 + 0x29, (byte)c.T2);
                                    mem.WriteU8(c.A3 + 0x28, (byte)c.T2);
                                    mem.WriteU8(c.A3 + 0x1E, (byte)c.T2);
                                    mem.WriteU8(c.A3 + 0x1D, (byte)c.T2);
                                    mem.WriteU8(c.A3 + 0x1C, (byte)c.T2);
                                    mem.WriteU16(c.A3 + 0x32, (ushort)c.V0);
                                    c.V1 = c.V1 + 0x2;
                                    mem.WriteU16(c.A3 + 0x26, (ushort)c.V1);
                                }
                                // The current record becomes the previous one before following the
                                // link, so the next odd record copies from this one.
                                c.S0 = c.A3;
                                c.A3 = mem.ReadU32(c.A3);
                                if (c.A3 == 0u) break;
                                c.T0 = c.T0 + 1u;
                            }
                            c.T0 = c.T0 + 1u;
                        }
                        // Computes (entity+0x2 - 0x78) >> 4 as a signed value, then clamps it to
                        // -8 to 8. For example, entity+0x2 = 0x40 gives -56 >> 4 = -4. A value of
                        // 0 gives -8, since the arithmetic shift floors -7.5. A value of 0x100
                        // gives 136 >> 4 = 8.
                        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x2);
                        c.V0 = c.V0 - 0x78;
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.A2 = c.V0;
                        c.V0 = (uint)((int)c.V0 < -8 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.A2 = 0xFFFFFFF8;
                        }
                        // The upper clamp tests the sign-extended low halfword. Any value of 9 or
                        // more becomes 8, and the result is passed on in A2 sign-extended.
                        c.V0 = c.A2 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                        c.A1 = 0x7F;
                        if (c.V0 == 0u)
                        {
                            c.A2 = 0x8;
                        }
                        c.A2 = c.A2 << 16;
                        // A second routine is reached through the address read from 0x8003C858.
                        // Its arguments are A0 = the halfword at 0x801810CC, A1 = 0x7F, and A2 =
                        // the clamped value.
                        c.A0 = 0x80180000;
                        c.A0 = mem.ReadU16(c.A0 + 0x10CC);
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                        c.A2 = (uint)((int)c.A2 >> 16);
                        c.RA = 0x801B8AD8;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // The low field S3 selects an 8-byte pair from 0x80181E54. Its first word
                        // goes to entity+0xC and its second to entity+0x7C, the value and
                        // increment that step 1 accumulates. For example, S3 = 5 reads 0x80181E7C
                        // and 0x80181E80.
                        c.V1 = c.S3 << 3;
                        c.At = 0x80180000;
                        c.At = c.At + c.V1;
                        c.V0 = mem.ReadU32(c.At + 0x1E54);
                        c.A0 = 0x80080000;
                        c.A0 = c.A0 - 0x27A8;
                        mem.WriteU32(c.S1 + 0xC, c.V0);
                        c.At = 0x80180000;
                        c.At = c.At + c.V1;
                        c.V0 = mem.ReadU32(c.At + 0x1E58);
                        // The routine at 0x801B038C is called with A0 = 0x8007D858 and A1 =
                        // 0x8007EFD8. Its V0 result is kept in S0 so that it survives the next
                        // call.
                        c.A1 = c.A0 + 0x1780;
                        mem.WriteU32(c.S1 + 0x7C, c.V0);
                        c.RA = 0x801B8B0C;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
                        c.S0 = c.V0;
                        c.A0 = 0x2D;
                        // A child is created only when that result is nonzero. A0 = 0x2D and A1 =
                        // the result are its arguments. The child's +0xC then gets the parent's
                        // +0xC just loaded from the table, so both start equal.
                        if (c.S0 != 0u)
                        {
                            c.A1 = c.S0;
                            c.RA = 0x801B8B20;
                            CreateEntityFromCurrentEntity_nz1(c, m);
                            c.V0 = mem.ReadU32(c.S1 + 0xC);
                            mem.WriteU32(c.S0 + 0xC, c.V0);
                        }
                    }
                }
            }
            else
            {
                // Steps above 2 do nothing special here and fall straight to the per-call update.
                c.V0 = 0x2;
                if (c.V1 == c.V0)
                {
                    c.A0 = c.S1;
                    c.RA = 0x801B8B70;
                    MoveEntity_nz1(c, m);
                    // Rebuilds the chain's first address from entity+0x64 (index * 52) and reads
                    // byte +0x4 of record 0, at 0x80086FEC + 4. For record 0 that byte copies
                    // +0x12, which starts at 0xFF and drops by 8 down to 7, so destruction comes
                    // once it reaches 7.
                    c.V0 = mem.ReadU32(c.S1 + 0x64);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.At = 0x80080000;
                    c.At = c.At + c.V1;
                    c.V0 = mem.ReadU8(c.At + 0x6FF0);
                    c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
                    destroy = c.V0 != 0u;
                }
            }
        }

        // Destruction skips the record update, so no record is written during a call that removes
        // the entity.
        if (destroy)
        {
            c.A0 = c.S1;
            c.RA = 0x801B8BB0;
            DestroyEntity_nz1(c, m);
        }
        else
        {
            // T3 = entity+0x82 - entity+0x6 - the halfword at 0x80073092. For example, a snapshot
            // of 0x40 + 0x10 = 0x50 and current values 0x44 and 0x10 give T3 = -4, so the display
            // halfwords come out 4 above the stored ones. In the step-0 call T3 is 0 unless the
            // calls in between changed either value.
            c.V0 = mem.ReadU16(c.S1 + 0x82);
            c.V1 = mem.ReadU16(c.S1 + 0x6);
            c.A0 = mem.ReadU16(c.S6 + 0xE);
            c.V0 = c.V0 - c.V1;
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            c.T3 = c.V0 - c.A0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A3 = c.V0 + c.V1;
            c.T0 = 0u;
            // This needs step 0 to have filled entity+0x64 and entity+0x82. Every step reaches
            // this update, including a first step-0 call that was not destroyed.
            if (c.A3 != 0u)
            {
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The stored +0x22 and +0x2E halfwords stay as the base. Only the copies at
                    // +0xA and +0x16 are moved by T3, so the drift is never added twice.
                    c.V0 = mem.ReadU16(c.A3 + 0x22);
                    c.V1 = mem.ReadU16(c.A3 + 0x2E);
                    c.V0 = c.V0 - c.T3;
                    c.V1 = c.V1 - c.T3;
                    mem.WriteU16(c.A3 + 0xA, (ushort)c.V0);
                    c.V0 = c.T0 & 0x1u;
                    mem.WriteU16(c.A3 + 0x16, (ushort)c.V1);
                    // Odd records step +0x2A down by 4 while it is 4 or more, and the byte write
                    // wraps 0x80 + 0xFC to 0x7C. Starting at 0x60, it reaches 0 after 24 calls and
                    // stays there.
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU8(c.A3 + 0x2A);
                        c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU8(c.A3 + 0x2A);
                            c.V0 = c.V0 + 0xFC;
                            mem.WriteU8(c.A3 + 0x2A, (byte)c.V0);
                        }
                        c.V0 = mem.ReadU8(c.A3 + 0x2A);
                        mem.WriteU8(c.A3 + 0x29, (byte)c.V0);
                        mem.WriteU8(c.A3 + 0x28, (byte)c.V0);
                        mem.WriteU8(c.A3 + 0x1E, (byte)c.V0);
                        mem.WriteU8(c.A3 + 0x1D, (byte)c.V0);
                        mem.WriteU8(c.A3 + 0x1C, (byte)c.V0);
                    }
                    else
                    {
                        // Even records step +0x2A down by 4 only while it is 8 or more. From 0x80
                        // it passes 8, drops to 4 and then stops, because 4 is below 8.
                        c.V0 = mem.ReadU8(c.A3 + 0x2A);
                        c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU8(c.A3 + 0x2A);
                            c.V0 = c.V0 + 0xFC;
                            mem.WriteU8(c.A3 + 0x2A, (byte)c.V0);
                        }
                        c.V1 = mem.ReadU8(c.A3 + 0x2A);
                        c.V0 = mem.ReadU8(c.A3 + 0x2A);
                        c.V1 = (uint)(c.V1 < 9u ? 1 : 0);
                        mem.WriteU8(c.A3 + 0x29, (byte)c.V0);
                        mem.WriteU8(c.A3 + 0x28, (byte)c.V0);
                        mem.WriteU8(c.A3 + 0x1E, (byte)c.V0);
                        mem.WriteU8(c.A3 + 0x1D, (byte)c.V0);
                        mem.WriteU8(c.A3 + 0x1C, (byte)c.V0);
                        // The test uses +0x2A after this call's decrement. Once it is below 9,
                        // +0x12 steps down by 8 while it is 8 or more, going from 255 to 7, and
                        // its copies include +0x4, the byte that step 2 checks.
                        if (c.V1 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.A3 + 0x12);
                            c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                c.V0 = mem.ReadU8(c.A3 + 0x12);
                                c.V0 = c.V0 + 0xF8;
                                mem.WriteU8(c.A3 + 0x12, (byte)c.V0);
                            }
                            c.V0 = mem.ReadU8(c.A3 + 0x12);
                            mem.WriteU8(c.A3 + 0x11, (byte)c.V0);
                            mem.WriteU8(c.A3 + 0x10, (byte)c.V0);
                            mem.WriteU8(c.A3 + 0x6, (byte)c.V0);
                            mem.WriteU8(c.A3 + 0x5, (byte)c.V0);
                            mem.WriteU8(c.A3 + 0x4, (byte)c.V0);
                        }
                    }
                    // Follows the record's link word, and a zero link ends the update.
                    c.A3 = mem.ReadU32(c.A3);
                    if (c.A3 == 0u) break;
                    c.T0 = c.T0 + 1u;
                }
                c.T0 = c.T0 + 1u;
            }
        }

        // Restores RA and S0 to S6 from the offsets used in the prologue. SP is raised last, since
        // every read here is relative to it.
        c.RA = mem.ReadU32(c.SP + 0x34);
        c.S6 = mem.ReadU32(c.SP + 0x30);
        c.S5 = mem.ReadU32(c.SP + 0x2C);
        c.S4 = mem.ReadU32(c.SP + 0x28);
        c.S3 = mem.ReadU32(c.SP + 0x24);
        c.S2 = mem.ReadU32(c.SP + 0x20);
        c.S1 = mem.ReadU32(c.SP + 0x1C);
        c.S0 = mem.ReadU32(c.SP + 0x18);
        c.SP += 0x38;
    }
}
