/*
 * Both methods update a record held in memory. The record's address arrives in c.A0, and the
 * working values live in the register fields of CpuContext. TE5_EntityUnkId30 reads the record
 * 0xBC bytes below its own. It copies that record's halfwords at 0x2, 0x6 and 0x14. It then turns
 * that record's value at 0x56 into an index into one of two tables of 16-byte entries, and fills
 * offsets 0x10, 0x12, 0x46 and 0x47 from the entry. func_801D619C follows a record 0x178 bytes
 * below it in the same way, and during setup it creates a further record 0xBC bytes above itself.
 * When bit 0x100 of its word at 0x34 is set, it spawns up to eleven records instead of doing the
 * table step. Each method spills the registers it changes to a stack frame and reads them back at
 * its single exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te5
    {
        /// <summary>
        /// Works on the record at c.A0 using the record 0xBC bytes below it, called the neighbour
        /// here. A setup block runs only while the halfword at 0x2C is zero. After the copies, a
        /// nonzero neighbour value at 0x56 picks a table entry. A zero value leaves 0x10, 0x12,
        /// 0x46 and 0x47 as they were.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_EntityUnkId30(CpuContext c, IMemory m)
        {
            // Every read and write goes through this cast, so an IMemory of any other type throws
            // InvalidCastException here.
            PSMemory a = (PSMemory)m;
            // Reserves 0x20 bytes and spills S0, S1 and RA at 0x10, 0x14 and 0x18; the restore
            // block at the end reads the same offsets.
            c.SP = c.SP - 0x20;
            a.WriteU32(c.SP + 0x10, c.S0);
            // S0 keeps the record address for the whole method because c.A0 is reused as the
            // argument to TE5_InitializeEntity.
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x18, c.RA);
            a.WriteU32(c.SP + 0x14, c.S1);
            c.V0 = a.ReadU16(c.S0 + 0x2C);
            if (c.V0 != 0x0)
            {
                c.S1 = c.S0 - 0xBC;
            }
            else
            {
                c.S1 = c.S0 - 0xBC;
                c.V0 = a.ReadU16(c.S0 + 0x30);
                // The setup address passed to TE5_InitializeEntity is the +2288 one when this
                // record's 0x30 is nonzero. Otherwise the neighbour's 0x30 decides, read at S0 -
                // 0x8C because 0xBC - 0x30 = 0x8C: nonzero gives +2288, zero gives +2276.
                if (c.V0 != 0x0)
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2288u;
                    c.RA = 2149408848u;
                    TE5_InitializeEntity(c, m);
                    // Only the path where this record's own 0x30 is nonzero clears the halfword at
                    // 0x3C; both paths then clear 0x56 and set 0x3E to 0x7FFF.
                    a.WriteU16(c.S0 + 0x3C, (ushort)0u);
                }
                else
                {
                    c.V0 = a.ReadU16(c.S0 - 0x8C);
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2276u;
                    if (c.V0 != 0x0)
                    {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2288u;
                    }
                    c.RA = 2149408892u;
                    TE5_InitializeEntity(c, m);
                }
                c.V0 = 0x7FFF;
                a.WriteU16(c.S0 + 0x56, (ushort)0u);
                a.WriteU16(c.S0 + 0x3E, (ushort)c.V0);
            }
            // These three copies run on every call, after any setup, so 0x2, 0x6 and 0x14 always
            // end up equal to the neighbour's.
            c.V0 = a.ReadU16(c.S1 + 0x2);
            a.WriteU16(c.S0 + 0x2, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 0x6);
            a.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 0x14);
            a.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            // V1 keeps the raw neighbour value for the subtractions, while A0 holds its low 16
            // bits for the range tests.
            c.V1 = a.ReadU16(c.S1 + 0x56);
            c.A0 = c.V1 & 0xFFFF;
            if (c.A0 != 0x0)
            {
                // With this record's 0x30 nonzero, the table is at 2149056512 + 9048; values below
                // 0x3F give index 0, others value - 0x38. For example, 0x40 gives index 8, byte
                // offset 0x80.
                c.V0 = a.ReadU16(c.S0 + 0x30);
                if (c.V0 == 0x0)
                {
                    c.V0 = c.A0 < 0x3F ? 1u : 0u;
                }
                else
                {
                    c.V0 = c.A0 < 0x3F ? 1u : 0u;
                    if (c.V0 == 0x0)
                    {
                        c.V1 = c.V1 - 0x38;
                    }
                    else
                    {
                        c.V1 = c.V1 - 0x38;
                        c.V1 = 0x0;
                    }
                    c.V0 = c.V1 & 0xFFFF;
                    c.V1 = 2149056512u;
                    c.V1 = c.V1 + 9048u;
                    c.V0 = c.V0 << 4;
                    goto L3;
                }
                // With this record's 0x30 zero, the table is at 2149056512 + 8072 and the
                // neighbour's 0x30 decides the mapping. If it is nonzero, values below 0x39 give
                // 0xD and others value - 0x39. If it is zero, values below 0x60 give value - 1 and
                // others value - 0x30.
                c.V0 = a.ReadU16(c.S1 + 0x30);
                if (c.V0 == 0x0)
                {
                    c.V0 = c.A0 < 0x56 ? 1u : 0u;
                }
                else
                {
                    c.V0 = c.A0 < 0x56 ? 1u : 0u;
                    if (c.V0 == 0x0)
                    {
                        c.V1 = c.V1 - 0x39;
                    }
                    else
                    {
                        c.V1 = c.V1 - 0x39;
                        c.V0 = c.A0 < 0x39 ? 1u : 0u;
                        if (c.V0 != 0x0)
                        {
                            goto L0;
                        }
                    }
                    c.V0 = c.V1 & 0xFFFF;
                    goto L2;
                    // Reached only for neighbour values below 0x39 when the neighbour's 0x30 is
                    // nonzero; the fixed index 0xD joins the masking at L1.
                    L0:
                    c.V1 = 0xD;
                    goto L1;
                }
                // Example: a neighbour value of 0x5A with both 0x30 halfwords zero gives index
                // 0x59, byte offset 0x590.
                c.V0 = c.A0 < 0x60 ? 1u : 0u;
                if (c.V0 == 0x0)
                {
                    c.V1 = c.V1 - 0x30;
                }
                else
                {
                    c.V1 = c.V1 - 0x1;
                }
                L1:
                c.V0 = c.V1 & 0xFFFF;
                // Entries are 16 bytes, hence the shift by 4.
                L2:
                c.V0 = c.V0 << 4;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 8072u;
                // The +8 moves to the second half of the entry: halfwords at entry bytes 8 and 10
                // go to 0x10 and 0x12, and bytes 12 and 14 go to 0x46 and 0x47.
                L3:
                c.V1 = c.V0 + c.V1;
                c.V1 = c.V1 + 8u;
                c.V0 = a.ReadU16(c.V1);
                c.V1 = c.V1 + 2u;
                a.WriteU16(c.S0 + 0x10, (ushort)c.V0);
                c.V0 = a.ReadU16(c.V1);
                c.V1 = c.V1 + 2u;
                a.WriteU16(c.S0 + 0x12, (ushort)c.V0);
                c.V0 = a.ReadU8(c.V1);
                a.WriteU8(c.S0 + 0x46, (byte)c.V0);
                c.V0 = a.ReadU8(c.V1 + 2u);
                a.WriteU8(c.S0 + 0x47, (byte)c.V0);
            }
            // Mirrors the prologue offsets exactly, then releases the frame.
            c.RA = a.ReadU32(c.SP + 0x18);
            c.S1 = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }

        /// <summary>
        /// Works on the record at c.A0 using the record 0x178 bytes below it, kept in S1. During
        /// setup it also creates a record at offset 0xBC. It then either spawns records and exits,
        /// or derives a value at 0x56 and fills 0x10, 0x12, 0x46 and 0x47 from the first half of a
        /// 16-byte table entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D619C(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The 0x28-byte frame holds S0-S4 and RA; S2 carries the record address because c.A0
            // is reused for call arguments.
            c.SP = c.SP - 0x28;
            a.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 0x24, c.RA);
            a.WriteU32(c.SP + 0x20, c.S4);
            a.WriteU32(c.SP + 0x1C, c.S3);
            a.WriteU32(c.SP + 0x14, c.S1);
            a.WriteU32(c.SP + 0x10, c.S0);
            c.V0 = a.ReadU16(c.S2 + 0x2C);
            if (c.V0 != 0x0)
            {
                c.S1 = c.S2 - 0x178;
            }
            else
            {
                // Setup runs while 0x2C is zero. It initialises with the +2276 address, increments
                // the halfword at 0x24, then calls TE5_CreateEntityFromCurrentEntity with 0x36 and
                // S2 + 0xBC.
                c.S1 = c.S2 - 0x178;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2276u;
                c.RA = 2149409244u;
                TE5_InitializeEntity(c, m);
                c.A0 = (uint)0x36u;
                c.V0 = a.ReadU16(c.S2 + 0x24);
                c.A1 = c.S2 + 0xBC;
                c.V0 = c.V0 + 0x1;
                a.WriteU16(c.S2 + 0x24, (ushort)c.V0);
                c.RA = 2149409268u;
                TE5_CreateEntityFromCurrentEntity(c, m);
                c.V0 = (uint)0x1u;
                // S2 + 0xEC is offset 0x30 of the record at S2 + 0xBC, so that record starts with
                // a nonzero 0x30.
                a.WriteU16(c.S2 + 0xEC, (ushort)c.V0);
            }
            // With the word at 0x7C nonzero, 0x2 and 0x6 become the neighbour's values plus a pair
            // of table halfwords chosen by 0x50. Otherwise they are copied unchanged.
            c.V0 = a.ReadU32(c.S2 + 0x7C);
            if (c.V0 != 0x0)
            {
                c.V0 = a.ReadU16(c.S2 + 0x50);
                // S2 - 0x14A is the neighbour's 0x2E, since 0x178 - 0x2E = 0x14A. A value of 1
                // selects the pairs at 2149056512 + 9476; anything else selects those at + 9508.
                c.V1 = a.ReadU16(c.S2 - 0x14A);
                c.V0 = c.V0 - 0x1;
                // Pairs are 4 bytes, so the offset is (0x50 - 1) * 4, built as a doubling masked
                // to 16 bits and another doubling. For example, 3 gives offset 8, and 0 wraps to
                // 0x1FFFC.
                c.A0 = c.V0 << 1;
                c.V0 = (uint)0x1u;
                if (c.V1 != c.V0)
                {
                    c.V0 = c.A0 & 0xFFFF;
                }
                else
                {
                    c.V0 = c.A0 & 0xFFFF;
                    c.V1 = 2149056512u;
                    c.V1 = c.V1 + 9476u;
                    c.V0 = c.V0 << 1;
                    goto L0;
                }
                c.V0 = c.V0 << 1;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 9508u;
                L0:
                c.S0 = c.V0 + c.V1;
                c.V0 = a.ReadU16(c.S2 + 0x14);
                // This record's own 0x14 chooses the sign of the first halfword: nonzero
                // subtracts, zero adds. The value tested is the one held before the refresh from
                // the neighbour below. The second halfword is always added to 0x6.
                if (c.V0 != 0x0)
                {
                    c.V0 = a.ReadU16(c.S1 + 0x2);
                    c.V1 = a.ReadU16(c.S0);
                    c.S0 = c.S0 + 0x2;
                    c.V0 = c.V0 - c.V1;
                }
                else
                {
                    c.V0 = a.ReadU16(c.S1 + 0x2);
                    c.V1 = a.ReadU16(c.S0);
                    c.S0 = c.S0 + 0x2;
                    c.V0 = c.V0 + c.V1;
                }
                a.WriteU16(c.S2 + 0x2, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x6);
                c.V1 = a.ReadU16(c.S0);
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S2 + 0x6, (ushort)c.V0);
            }
            else
            {
                // S2 - 0x176 and S2 - 0x172 are the neighbour's 0x2 and 0x6.
                c.V0 = a.ReadU16(c.S2 - 0x176);
                c.V1 = a.ReadU16(c.S2 - 0x172);
                a.WriteU16(c.S2 + 0x2, (ushort)c.V0);
                a.WriteU16(c.S2 + 0x6, (ushort)c.V1);
            }
            c.V0 = a.ReadU16(c.S1 + 0x14);
            a.WriteU16(c.S2 + 0x14, (ushort)c.V0);
            // A0 takes the neighbour's 0x56 before the branch; only the non-spawning path uses it.
            c.V0 = a.ReadU32(c.S2 + 0x34);
            c.A0 = a.ReadU16(c.S1 + 0x56);
            c.V0 = c.V0 & 0x100;
            // Bit 0x100 of the word at 0x34 selects the spawning path, which ends at L5 and skips
            // the 0x56 and table steps.
            if (c.V0 == 0x0)
            {
                c.S3 = 0u;
            }
            else
            {
                c.S3 = 0u;
                c.S0 = 2149056512u;
                c.S0 = c.S0 + 9432u;
                // S4 and S4 + 0x1780 go to TE5_AllocEntity in c.A0 and c.A1, and a zero result
                // means nothing was allocated.
                c.S4 = 2148007936u;
                c.S4 = c.S4 - 0x2D08;
                c.A0 = c.S4;
                // Runs three times, with S3 counted from 0 and compared as a signed 16-bit value.
                // Each allocated record is created with 0x38 and shifted by the next pair from
                // 2149056512 + 9432. It also receives its loop index at 0x30 and this record's
                // 0x14. A failed allocation still counts but leaves S0 unadvanced, so the next
                // record takes the unused pair.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A1 = c.S4 + 0x1780;
                    c.RA = 2149409508u;
                    TE5_AllocEntity(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0x0)
                    {
                        c.V0 = c.S3 + 0x1;
                    }
                    else
                    {
                        c.V0 = c.S3 + 0x1;
                        c.A0 = (uint)0x38u;
                        c.A1 = c.S1;
                        c.RA = 2149409532u;
                        TE5_CreateEntityFromCurrentEntity(c, m);
                        c.V0 = a.ReadU16(c.S2 + 0x14);
                        if (c.V0 != 0x0)
                        {
                            c.V0 = a.ReadU16(c.S1 + 0x2);
                            c.V1 = a.ReadU16(c.S0);
                            c.S0 = c.S0 + 0x2;
                            c.V0 = c.V0 - c.V1;
                        }
                        else
                        {
                            c.V0 = a.ReadU16(c.S1 + 0x2);
                            c.V1 = a.ReadU16(c.S0);
                            c.S0 = c.S0 + 0x2;
                            c.V0 = c.V0 + c.V1;
                        }
                        a.WriteU16(c.S1 + 0x2, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 0x6);
                        c.V1 = a.ReadU16(c.S0);
                        a.WriteU16(c.S1 + 0x30, (ushort)c.S3);
                        c.V0 = c.V0 + c.V1;
                        a.WriteU16(c.S1 + 0x6, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S2 + 0x14);
                        c.S0 = c.S0 + 0x2;
                        a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                        c.V0 = c.S3 + 0x1;
                    }
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 0x3) ? 1u : 0u;
                    if (c.V0 == 0x0)
                    {
                        break;
                    }
                    c.A0 = c.S4;
                }
                c.A0 = c.S4;
                // The three 4-byte pairs of the first loop end at +9444, where the eight pairs
                // used by the second loop begin.
                c.S0 = 2149056512u;
                c.S0 = c.S0 + 9444u;
                c.S3 = 0u;
                c.S4 = 2148007936u;
                c.S4 = c.S4 - 0x2D08;
                // Runs eight times, creating records with 0x2. A failed allocation here jumps to
                // L1 and ends spawning.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S4;
                    c.A1 = c.S4 + 0x1780;
                    c.RA = 2149409680u;
                    TE5_AllocEntity(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0x0)
                    {
                        c.A0 = (uint)0x2u;
                        goto L1;
                    }
                    c.A0 = (uint)0x2u;
                    c.A1 = c.S1;
                    c.RA = 2149409700u;
                    TE5_CreateEntityFromCurrentEntity(c, m);
                    c.V0 = a.ReadU16(c.S2 + 0x24);
                    c.V0 = c.V0 + 0x1;
                    // The new record's 0x30 becomes ((0x24 + 1) << 8) + 1; for example, 0x24 = 1
                    // gives 0x201.
                    c.V0 = c.V0 << 8;
                    c.V0 = c.V0 + 0x1;
                    a.WriteU16(c.S1 + 0x30, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 0x14);
                    if (c.V0 != 0x0)
                    {
                        c.V0 = a.ReadU16(c.S1 + 0x2);
                        c.V1 = a.ReadU16(c.S0);
                        c.S0 = c.S0 + 0x2;
                        c.V0 = c.V0 - c.V1;
                    }
                    else
                    {
                        c.V0 = a.ReadU16(c.S1 + 0x2);
                        c.V1 = a.ReadU16(c.S0);
                        c.S0 = c.S0 + 0x2;
                        c.V0 = c.V0 + c.V1;
                    }
                    a.WriteU16(c.S1 + 0x2, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0);
                    c.S0 = c.S0 + 0x2;
                    c.V1 = c.S3 + 0x1;
                    c.S3 = c.V1;
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.A0 = a.ReadU16(c.S1 + 0x6);
                    c.V1 = ((int)c.V1 < 0x8) ? 1u : 0u;
                    c.A0 = c.A0 + c.V0;
                    // The new 0x6 is summed before the exit test; the write inside the loop serves
                    // the first seven records and the write after it serves the eighth.
                    if (c.V1 == 0x0)
                    {
                        break;
                    }
                    a.WriteU16(c.S1 + 0x6, (ushort)c.A0);
                }
                a.WriteU16(c.S1 + 0x6, (ushort)c.A0);
                L1:
                c.A0 = c.S2;
                c.RA = 2149409832u;
                Dispatcher.Call(c, m, 2149324528u);
                c.A0 = c.S2 + 0xBC;
                c.RA = 2149409840u;
                Dispatcher.Call(c, m, 2149324528u);
                goto L5;
            }
            // On the non-spawning path, a nonzero 0x7C keeps this record's stored 0x56, loaded
            // just before L3; otherwise 0x56 is rebuilt from the neighbour's value in A0.
            c.V0 = a.ReadU32(c.S2 + 0x7C);
            if (c.V0 != 0x0)
            {
                c.V1 = c.A0 & 0xFFFF;
            }
            else
            {
                // Mapping: 0x56 and above subtract 0xA, 0x49-0x55 subtract 3, 0x39-0x48 subtract
                // 6, and below 0x39 becomes 0x31. For example, 0x5A gives 0x50.
                c.V1 = c.A0 & 0xFFFF;
                c.V0 = c.V1 < 0x56 ? 1u : 0u;
                if (c.V0 != 0x0)
                {
                    c.V0 = c.V1 < 0x49 ? 1u : 0u;
                }
                else
                {
                    c.V0 = c.V1 < 0x49 ? 1u : 0u;
                    c.A0 = c.A0 - 0xA;
                    goto L2;
                }
                if (c.V0 != 0x0)
                {
                    c.V0 = c.V1 < 0x39 ? 1u : 0u;
                }
                else
                {
                    c.V0 = c.V1 < 0x39 ? 1u : 0u;
                    c.A0 = c.A0 - 0x3;
                    goto L2;
                }
                if (c.V0 == 0x0)
                {
                    c.A0 = c.A0 - 0x6;
                }
                else
                {
                    c.A0 = c.A0 - 0x6;
                    c.A0 = (uint)0x31u;
                }
                L2:
                c.V1 = a.ReadU16(c.S1 + 0x2C);
                c.V0 = 0x3;
                if (c.V1 == c.V0)
                {
                    c.V0 = a.ReadU8(c.S1 + 0x7C);
                    if (c.V0 == 0x0)
                    {
                        c.V0 = c.A0 + 0x3A;
                    }
                    else
                    {
                        c.V0 = c.A0 + 0x3A;
                        a.WriteU16(c.S2 + 0x56, (ushort)c.V0);
                        goto L3;
                    }
                }
                a.WriteU16(c.S2 + 0x56, (ushort)c.A0);
                goto L3;
            }
            c.A0 = a.ReadU16(c.S2 + 0x56);
            // Index mapping: 0x52 and above subtract 0x3E, 0x4C-0x51 subtract 0x3B, 0x3F-0x4B
            // subtract 0x38, 0x33-0x3E subtract 0x32, and below 0x33 subtract 0x31. For example,
            // 0x50 gives 0x15 and 0x31 gives 0.
            L3:
            c.V1 = c.A0 & 0xFFFF;
            c.V0 = c.V1 < 0x52 ? 1u : 0u;
            if (c.V0 != 0x0)
            {
                c.V0 = c.V1 < 0x4C ? 1u : 0u;
            }
            else
            {
                c.V0 = c.V1 < 0x4C ? 1u : 0u;
                c.A0 = c.A0 - 0x3E;
                goto L4;
            }
            if (c.V0 != 0x0)
            {
                c.V0 = c.V1 < 0x3F ? 1u : 0u;
            }
            else
            {
                c.V0 = c.V1 < 0x3F ? 1u : 0u;
                c.A0 = c.A0 - 0x3B;
                goto L4;
            }
            if (c.V0 != 0x0)
            {
                c.V0 = c.V1 < 0x33 ? 1u : 0u;
            }
            else
            {
                c.V0 = c.V1 < 0x33 ? 1u : 0u;
                c.A0 = c.A0 - 0x38;
                goto L4;
            }
            if (c.V0 == 0x0)
            {
                c.A0 = c.A0 - 0x32;
            }
            else
            {
                c.A0 = c.A0 - 0x31;
            }
            // This is the same 2149056512 + 9048 table of 16-byte entries that TE5_EntityUnkId30
            // uses in one case, but here entry bytes 0, 2, 4 and 6 are read instead of 8 to 14.
            // For example, index 0x15 reads from offset 0x150.
            L4:
            c.V0 = c.A0 & 0xFFFF;
            c.V0 = c.V0 << 4;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 9048u;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU16(c.S0);
            c.S0 = c.S0 + 0x2;
            a.WriteU16(c.S2 + 0x10, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0);
            c.S0 = c.S0 + 0x2;
            a.WriteU16(c.S2 + 0x12, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S0);
            a.WriteU8(c.S2 + 0x46, (byte)c.V0);
            c.V0 = a.ReadU8(c.S0 + 0x2);
            a.WriteU8(c.S2 + 0x47, (byte)c.V0);
            // Shared exit for both paths, reading every spilled register back from the 0x28-byte
            // frame.
            L5:
            c.RA = a.ReadU32(c.SP + 0x24);
            c.S4 = a.ReadU32(c.SP + 0x20);
            c.S3 = a.ReadU32(c.SP + 0x1C);
            c.S2 = a.ReadU32(c.SP + 0x18);
            c.S1 = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x28;
        }
    }
}
