/*
 * Four routines read a 16-bit value at offset 86 of a record, or of a record the current one
 * tracks, turn it into a row index and copy fields from a fixed table into offsets 16, 18, 70 and
 * 71. func_801CCC84 and func_801CDCB4 share one body; the first also calls SetStep_no3 with 3.
 * Both act on the record in S2 and end by unwinding a 120-byte frame they never allocate, so they
 * must be entered with S2 set and that frame already on the stack. EntityUnkId30 and EntityUnkId31
 * take their record in A0 and set it up once, when offset 44 is zero. They then follow a record
 * 188 or 376 bytes earlier, copying its position halfwords. EntityUnkId31 can instead spawn
 * records through CreateEntityFromCurrentEntity_no3 and destroy itself along with its companion.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using Recompiled;

namespace Recompiled
{
    public static partial class SoTN_no3
    {
        /// <summary>
        /// Maps S2+86 to a row of the 16-byte-record table at 0x80482A4C and copies that row into
        /// S2+16, S2+18, S2+70 and S2+71. S2 must already hold the record, and the stack must hold
        /// the 120-byte frame unwound at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CCC84(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // SetStep_no3 gets 3 in A0 and runs even when the +86 value is zero.
            c.A0 = 3;
            c.RA = 0x8048CC8CU;
            SetStep_no3(c, m);
            c.S5 = a.ReadU16(c.S2 + 86);
            c.V1 = (c.S5 & 0xFFFFU);
            // A zero value chooses no row and leaves the four destination fields unchanged.
            if (c.V1 != 0)
            {
                c.V0 = a.ReadU16(c.S2 + 48);
                // The index depends on S2+48. With it clear, values below 96 drop by 1 and larger
                // ones by 48, so 100 gives row 52. With it set, 57 is subtracted and values under
                // 57 are forced to row 13: 60 gives row 3 and 50 gives row 13.
                if (c.V0 == 0)
                {
                    c.V0 = (c.V1 < 86) ? 1u : 0u;
                    c.V0 = (c.V1 < 96) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.S5 = c.S5 - 48;
                    }
                    else
                    {
                        c.S5 = c.S5 - 1;
                    }
                }
                else
                {
                    c.V0 = (c.V1 < 86) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.S5 = c.S5 - 57;
                    }
                    else
                    {
                        c.S5 = c.S5 - 57;
                        c.V0 = (c.V1 < 57) ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.S5 = 13;
                        }
                    }
                }
                // Rows are 16 bytes, so row 52 starts at 0x80482A4C + 832 = 0x80482D8C. The mask
                // keeps only the low 16 bits of the adjusted index.
                c.V0 = (c.S5 & 0xFFFFU);
                c.V0 = c.V0 << 4;
                c.V1 = 0x80480000U;
                c.V1 = c.V1 + 10828;
                c.V0 = c.V0 + c.V1;
                // The row supplies halfwords at offsets 0 and 2, then bytes at offsets 4 and 6;
                // bytes 5 and 7 are not read.
                c.V1 = a.ReadU16(c.V0);
                c.V0 = c.V0 + 2;
                a.WriteU16(c.S2 + 16, (ushort)(c.V1));
                c.V1 = a.ReadU16(c.V0);
                c.V0 = c.V0 + 2;
                a.WriteU16(c.S2 + 18, (ushort)(c.V1));
                c.V1 = a.ReadU8(c.V0);
                a.WriteU8(c.S2 + 70, (byte)c.V1);
                c.V0 = a.ReadU8(c.V0 + 2);
                a.WriteU8(c.S2 + 71, (byte)c.V0);
            }
            // Reloads RA and S0 to S5 from SP+88 to SP+112 and pops 120 bytes. Registers return to
            // the values saved in the frame set up before entry.
            c.RA = a.ReadU32(c.SP + 112);
            c.S5 = a.ReadU32(c.SP + 108);
            c.S4 = a.ReadU32(c.SP + 104);
            c.S3 = a.ReadU32(c.SP + 100);
            c.S2 = a.ReadU32(c.SP + 96);
            c.S1 = a.ReadU32(c.SP + 92);
            c.S0 = a.ReadU32(c.SP + 88);
            c.SP = (uint)(c.SP + 120);
            return;
        }


        /// <summary>
        /// Does the same lookup and frame unwinding as func_801CCC84 without the SetStep_no3 call.
        /// The same preconditions on S2 and the 120-byte frame apply.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDCB4(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.S5 = a.ReadU16(c.S2 + 86);
            c.V1 = (c.S5 & 0xFFFFU);
            // Zero skips the lookup. Nonzero values get the same minus 1, minus 48 or minus 57
            // adjustments and the same row 13 fallback.
            if (c.V1 != 0)
            {
                c.V0 = a.ReadU16(c.S2 + 48);
                if (c.V0 == 0)
                {
                    c.V0 = (c.V1 < 86) ? 1u : 0u;
                    c.V0 = (c.V1 < 96) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.S5 = c.S5 - 48;
                    }
                    else
                    {
                        c.S5 = c.S5 - 1;
                    }
                }
                else
                {
                    c.V0 = (c.V1 < 86) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.S5 = c.S5 - 57;
                    }
                    else
                    {
                        c.S5 = c.S5 - 57;
                        c.V0 = (c.V1 < 57) ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.S5 = 13;
                        }
                    }
                }
                // The row address is 0x80482A4C plus 16 times the masked index.
                c.V0 = (c.S5 & 0xFFFFU);
                c.V0 = c.V0 << 4;
                c.V1 = 0x80480000U;
                c.V1 = c.V1 + 10828;
                c.V0 = c.V0 + c.V1;
                c.V1 = a.ReadU16(c.V0);
                c.V0 = c.V0 + 2;
                a.WriteU16(c.S2 + 16, (ushort)(c.V1));
                c.V1 = a.ReadU16(c.V0);
                c.V0 = c.V0 + 2;
                a.WriteU16(c.S2 + 18, (ushort)(c.V1));
                c.V1 = a.ReadU8(c.V0);
                a.WriteU8(c.S2 + 70, (byte)c.V1);
                c.V0 = a.ReadU8(c.V0 + 2);
                a.WriteU8(c.S2 + 71, (byte)c.V0);
            }
            c.RA = a.ReadU32(c.SP + 112);
            c.S5 = a.ReadU32(c.SP + 108);
            c.S4 = a.ReadU32(c.SP + 104);
            c.S3 = a.ReadU32(c.SP + 100);
            c.S2 = a.ReadU32(c.SP + 96);
            c.S1 = a.ReadU32(c.SP + 92);
            c.S0 = a.ReadU32(c.SP + 88);
            c.SP = (uint)(c.SP + 120);
            return;
        }


        /// <summary>
        /// Takes its record in A0 and tracks the record 188 bytes before it. On every call it
        /// copies that record's +2, +6 and +20 and picks a table row from its +86 value. It keeps
        /// S0, S1 and RA in a 32-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityUnkId30(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = (uint)(c.SP - 32);
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 20, c.S1);
            c.V0 = a.ReadU16(c.S0 + 44);
            // A nonzero +44 skips setup; zero runs one-time setup through InitializeEntity_no3.
            if (c.V0 != 0)
            {
                c.S1 = c.S0 - 188;
            }
            else
            {
                c.S1 = c.S0 - 188;
                c.V0 = a.ReadU16(c.S0 + 48);
                // If this record's +48 is set, setup uses 0x80480B30 and clears +60. Otherwise the
                // tracked record's +48 decides, read at S0-140, which is S1+48: 0x80480B30 if set,
                // 0x80480B24 if clear.
                if (c.V0 != 0)
                {
                    c.A0 = 0x80480000U;
                    c.A0 = c.A0 + 2864;
                    c.RA = 0x8048DDC4U;
                    InitializeEntity_no3(c, m);
                    a.WriteU16(c.S0 + 60, (ushort)0);
                }
                else
                {
                    c.V0 = a.ReadU16(c.S0 - 140);
                    c.A0 = 0x80480000U;
                    c.A0 = c.A0 + 2852;
                    if (c.V0 != 0)
                    {
                        c.A0 = 0x80480000U;
                        c.A0 = c.A0 + 2864;
                    }
                    c.RA = 0x8048DDF0U;
                    InitializeEntity_no3(c, m);
                }
                // Both setup paths end by clearing +86 and writing 32767 to +62.
                c.V0 = 32767;
                a.WriteU16(c.S0 + 86, (ushort)0);
                a.WriteU16(c.S0 + 62, (ushort)(c.V0));
            }
            // These copies run on every call, so this record follows the tracked one's +2, +6 and
            // +20 values.
            c.V0 = a.ReadU16(c.S1 + 2);
            a.WriteU16(c.S0 + 2, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S1 + 6);
            a.WriteU16(c.S0 + 6, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S1 + 20);
            a.WriteU16(c.S0 + 20, (ushort)(c.V0));
            c.V1 = a.ReadU16(c.S1 + 86);
            c.A0 = (c.V1 & 0xFFFFU);
            // A zero +86 in the tracked record leaves +16, +18, +70 and +71 untouched.
            if (c.A0 != 0)
            {
                c.V0 = a.ReadU16(c.S0 + 48);
                // With this record's +48 clear, the tracked record's +48 selects the func_801CCC84
                // mapping into the table at 0x80482A4C: minus 1 below 96, minus 48 above, or minus
                // 57 with row 13 under 57.
                if (c.V0 == 0)
                {
                    c.V0 = (c.A0 < 63) ? 1u : 0u;
                    c.V0 = a.ReadU16(c.S1 + 48);
                    if (c.V0 == 0)
                    {
                        c.V0 = (c.A0 < 86) ? 1u : 0u;
                        c.V0 = (c.A0 < 96) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V1 = c.V1 - 48;
                        }
                        else
                        {
                            c.V1 = c.V1 - 1;
                        }
                    }
                    else
                    {
                        c.V0 = (c.A0 < 86) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V1 = c.V1 - 57;
                        }
                        else
                        {
                            c.V1 = c.V1 - 57;
                            c.V0 = (c.A0 < 57) ? 1u : 0u;
                            if (c.V0 != 0)
                            {
                                c.V1 = 13;
                            }
                        }
                    }
                    c.V0 = (c.V1 & 0xFFFFU);
                    c.V0 = c.V0 << 4;
                    c.V1 = 0x80480000U;
                    c.V1 = c.V1 + 10828;
                }
                else
                {
                    // With this record's +48 set, rows come from the table at 0x80482E1C. Values
                    // below 63 use row 0 and others subtract 56, so 70 gives row 14.
                    c.V0 = (c.A0 < 63) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V1 = c.V1 - 56;
                    }
                    else
                    {
                        c.V1 = c.V1 - 56;
                        c.V1 = 0;
                    }
                    c.V0 = (c.V1 & 0xFFFFU);
                    c.V1 = 0x80480000U;
                    c.V1 = c.V1 + 11804;
                    c.V0 = c.V0 << 4;
                }
                // Adding 8 reads the second half of the 16-byte row, at bytes 8, 10, 12 and 14.
                // Row 14 of the 0x80482E1C table is read from 0x80482E1C + 224 + 8.
                c.V1 = c.V0 + c.V1;
                c.V1 = c.V1 + 8;
                c.V0 = a.ReadU16(c.V1);
                c.V1 = c.V1 + 2;
                a.WriteU16(c.S0 + 16, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.V1);
                c.V1 = c.V1 + 2;
                a.WriteU16(c.S0 + 18, (ushort)(c.V0));
                c.V0 = a.ReadU8(c.V1);
                a.WriteU8(c.S0 + 70, (byte)c.V0);
                c.V0 = a.ReadU8(c.V1 + 2);
                a.WriteU8(c.S0 + 71, (byte)c.V0);
            }
            // Restores S0, S1 and RA and pops the 32-byte frame.
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 32);
            return;
        }


        /// <summary>
        /// Takes its record in A0, keeps it in S2 and tracks the record 376 bytes before it, which
        /// is kept in S1. If bit 0x100 of its +52 word is set, it spawns records and destroys
        /// itself. Otherwise it derives an index from the tracked +86 and loads a row into +16,
        /// +18, +70 and +71.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityUnkId31(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = (uint)(c.SP - 40);
            a.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 36, c.RA);
            a.WriteU32(c.SP + 32, c.S4);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 16, c.S0);
            c.V0 = a.ReadU16(c.S2 + 44);
            // When +44 is zero, setup calls InitializeEntity_no3 with 0x80480B24 and increments
            // +36. It then calls CreateEntityFromCurrentEntity_no3 with 48 and S2+188, and sets
            // that companion's +48 (S2+236) to 1.
            if (c.V0 != 0)
            {
                c.S1 = c.S2 - 376;
            }
            else
            {
                c.S1 = c.S2 - 376;
                c.A0 = 0x80480000U;
                c.A0 = c.A0 + 2852;
                c.RA = 0x8048DF50U;
                InitializeEntity_no3(c, m);
                c.A0 = 48;
                c.V0 = a.ReadU16(c.S2 + 36);
                c.A1 = c.S2 + 188;
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 36, (ushort)(c.V0));
                c.RA = 0x8048DF68U;
                CreateEntityFromCurrentEntity_no3(c, m);
                c.V0 = 1;
                a.WriteU16(c.S2 + 236, (ushort)(c.V0));
            }
            c.V0 = a.ReadU32(c.S2 + 124);
            // A nonzero +124 positions this record by an offset pair. If the tracked +46 (S2-330)
            // is 1, the table is at 0x80482FC8, otherwise at 0x80482FE8. Pairs are 4 bytes at (+80
            // − 1) × 4, so +80 of 3 selects the pair at byte 8.
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.S2 + 80);
                c.V1 = a.ReadU16(c.S2 - 330);
                c.V0 = c.V0 - 1;
                c.A0 = c.V0 << 1;
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    c.V0 = (c.A0 & 0xFFFFU);
                    c.V0 = c.V0 << 1;
                    c.V1 = 0x80480000U;
                    c.V1 = c.V1 + 12264;
                }
                else
                {
                    c.V0 = (c.A0 & 0xFFFFU);
                    c.V1 = 0x80480000U;
                    c.V1 = c.V1 + 12232;
                    c.V0 = c.V0 << 1;
                }
                c.S0 = c.V0 + c.V1;
                c.V0 = a.ReadU16(c.S2 + 20);
                // A nonzero +20 subtracts the horizontal offset instead of adding it; the vertical
                // offset is always added.
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU16(c.S1 + 2);
                    c.V1 = a.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.V0 - c.V1;
                }
                else
                {
                    c.V0 = a.ReadU16(c.S1 + 2);
                    c.V1 = a.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.V0 + c.V1;
                }
                a.WriteU16(c.S2 + 2, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.S1 + 6);
                c.V1 = a.ReadU16(c.S0);
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S2 + 6, (ushort)(c.V0));
            }
            else
            {
                // With +124 zero, copies the tracked +2 and +6 directly; S2-374 and S2-370 are
                // S1+2 and S1+6.
                c.V0 = a.ReadU16(c.S2 - 374);
                c.V1 = a.ReadU16(c.S2 - 370);
                a.WriteU16(c.S2 + 2, (ushort)(c.V0));
                a.WriteU16(c.S2 + 6, (ushort)(c.V1));
            }
            // +20 is copied only after the offsets are applied, so the mirroring above used the
            // value left by the previous call or by setup.
            c.V0 = a.ReadU16(c.S1 + 20);
            a.WriteU16(c.S2 + 20, (ushort)(c.V0));
            c.V0 = a.ReadU32(c.S2 + 52);
            c.A0 = a.ReadU16(c.S1 + 86);
            c.V0 = c.V0 & 256;
            // Bit 0x100 of +52 selects the spawning path. A0 already holds the tracked +86 for the
            // other branch.
            if (c.V0 != 0)
            {
                // S0 walks the pair table at 0x80482F9C. Its three pairs end at 0x80482FA8, where
                // the second loop's table starts.
                c.S0 = 0x80480000U;
                c.S0 = c.S0 + 12188;
                c.A0 = 1668;
                c.RA = 0x8048E04CU;
                PlaySfxPositional_no3(c, m);
                c.S3 = 0;
                c.S4 = 0x80080000U;
                c.S4 = c.S4 - 10152;
                c.A0 = c.S4;
                // Always runs 3 passes, with S3 from 0 to 2. Each pass calls 0x804854D4 with A0 =
                // 0x8007D858 and A1 = A0 + 6016 and treats V0 as a record address; zero skips the
                // pass.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A1 = c.S4 + 6016;
                    c.RA = 0x8048E064U;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x804854D4U);
                    c.S1 = c.V0;
                    if (c.S1 == 0)
                    {
                        c.V0 = c.S3 + 1;
                    }
                    else
                    {
                        c.V0 = c.S3 + 1;
                        c.A0 = 50;
                        c.A1 = c.S1;
                        c.RA = 0x8048E07CU;
                        // A returned record gets the next offset pair, the pass number in +48 and
                        // this record's +20. S0 advances only for returned records, so a skipped
                        // pass uses up no pair.
                        CreateEntityFromCurrentEntity_no3(c, m);
                        c.V0 = a.ReadU16(c.S2 + 20);
                        if (c.V0 != 0)
                        {
                            c.V0 = a.ReadU16(c.S1 + 2);
                            c.V1 = a.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.V0 - c.V1;
                        }
                        else
                        {
                            c.V0 = a.ReadU16(c.S1 + 2);
                            c.V1 = a.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.V0 + c.V1;
                        }
                        a.WriteU16(c.S1 + 2, (ushort)(c.V0));
                        c.V0 = a.ReadU16(c.S1 + 6);
                        c.V1 = a.ReadU16(c.S0);
                        a.WriteU16(c.S1 + 48, (ushort)(c.S3));
                        c.V0 = c.V0 + c.V1;
                        a.WriteU16(c.S1 + 6, (ushort)(c.V0));
                        c.V0 = a.ReadU16(c.S2 + 20);
                        c.S0 = c.S0 + 2;
                        a.WriteU16(c.S1 + 20, (ushort)(c.V0));
                        c.V0 = c.S3 + 1;
                    }
                    c.S3 = c.V0;
                    // The shift pair sign-extends the counter's low 16 bits before the signed
                    // compare.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 3) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A0 = c.S4;
                }
                c.A0 = c.S4;
                c.S0 = 0x80480000U;
                c.S0 = c.S0 + 12200;
                c.S3 = 0;
                c.S4 = 0x80080000U;
                c.S4 = c.S4 - 10152;
                // Runs up to 8 passes; a zero result ends the loop at once and leaves the
                // remaining pairs unused.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S4;
                    c.A1 = c.S4 + 6016;
                    c.RA = 0x8048E110U;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x804854D4U);
                    c.S1 = c.V0;
                    c.A0 = 2;
                    if (c.S1 == 0)
                    {
                        break;
                    }
                    c.A1 = c.S1;
                    c.RA = 0x8048E124U;
                    // New records are created with 2 in A0. Their +48 gets (+36 + 1) in the high
                    // byte and 1 in the low byte, so +36 of 1 gives 0x0201, which is 513.
                    CreateEntityFromCurrentEntity_no3(c, m);
                    c.V0 = a.ReadU16(c.S2 + 36);
                    c.V0 = c.V0 + 1;
                    c.V0 = c.V0 << 8;
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S1 + 48, (ushort)(c.V0));
                    c.V0 = a.ReadU16(c.S2 + 20);
                    if (c.V0 != 0)
                    {
                        c.V0 = a.ReadU16(c.S1 + 2);
                        c.V1 = a.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.V0 - c.V1;
                    }
                    else
                    {
                        c.V0 = a.ReadU16(c.S1 + 2);
                        c.V1 = a.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.V0 + c.V1;
                    }
                    a.WriteU16(c.S1 + 2, (ushort)(c.V0));
                    c.V0 = a.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V1 = c.S3 + 1;
                    c.S3 = c.V1;
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.A0 = a.ReadU16(c.S1 + 6);
                    c.V1 = ((int)c.V1 < 8) ? 1u : 0u;
                    c.A0 = c.A0 + c.V0;
                    a.WriteU16(c.S1 + 6, (ushort)(c.A0));
                    if (c.V1 == 0)
                    {
                        break;
                    }
                }
                // This record and its companion at S2+188 are destroyed however many records were
                // spawned.
                c.A0 = c.S2;
                c.RA = 0x8048E1A8U;
                DestroyEntity_no3(c, m);
                c.A0 = c.S2 + 188;
                c.RA = 0x8048E1B0U;
                DestroyEntity_no3(c, m);
            }
            else
            {
                c.V0 = a.ReadU32(c.S2 + 124);
                // A nonzero +124 keeps this record's own +86 and uses it as the lookup value.
                if (c.V0 != 0)
                {
                    c.V1 = (c.A0 & 0xFFFFU);
                    c.A0 = a.ReadU16(c.S2 + 86);
                }
                else
                {
                    // Otherwise the tracked value v maps to v−10 from 86 up, v−3 for 73 to 85, v−6
                    // for 57 to 72, and 49 below 57, including zero. So 90 gives 80 and 60 gives
                    // 54.
                    c.V1 = (c.A0 & 0xFFFFU);
                    c.V0 = (c.V1 < 86) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = (c.V1 < 73) ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.V0 = (c.V1 < 57) ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                c.A0 = c.A0 - 6;
                            }
                            else
                            {
                                c.A0 = c.A0 - 6;
                                c.A0 = 49;
                            }
                        }
                        else
                        {
                            c.V0 = (c.V1 < 57) ? 1u : 0u;
                            c.A0 = c.A0 - 3;
                        }
                    }
                    else
                    {
                        c.V0 = (c.V1 < 73) ? 1u : 0u;
                        c.A0 = c.A0 - 10;
                    }
                    c.V1 = (c.A0 & 0xFFFFU);
                    c.V0 = 78;
                    // A result of 78 is not stored in +86 but still drives the lookup. When the
                    // tracked +44 is 3 and its +124 byte is nonzero, +86 stores the value plus 58,
                    // while the lookup still uses the value without the 58.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3;
                    }
                    else
                    {
                        c.V0 = 3;
                        c.V1 = a.ReadU16(c.S1 + 44);
                        if (c.V1 == c.V0)
                        {
                            c.V0 = a.ReadU8(c.S1 + 124);
                            if (c.V0 == 0)
                            {
                                c.V0 = c.A0 + 58;
                                a.WriteU16(c.S2 + 86, (ushort)(c.A0));
                            }
                            else
                            {
                                c.V0 = c.A0 + 58;
                                a.WriteU16(c.S2 + 86, (ushort)(c.V0));
                            }
                        }
                        else
                        {
                            a.WriteU16(c.S2 + 86, (ushort)(c.A0));
                        }
                    }
                }
                // The row index is v−49 below 51, v−50 for 51 to 62, v−56 for 63 to 75, v−59 for
                // 76 to 81, and v−62 from 82 up. 80 gives row 21 at 0x80482E1C + 336, and 49 gives
                // row 0.
                c.V1 = (c.A0 & 0xFFFFU);
                c.V0 = (c.V1 < 82) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = (c.V1 < 76) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = (c.V1 < 63) ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.V0 = (c.V1 < 51) ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                c.A0 = c.A0 - 50;
                            }
                            else
                            {
                                c.A0 = c.A0 - 49;
                            }
                        }
                        else
                        {
                            c.V0 = (c.V1 < 51) ? 1u : 0u;
                            c.A0 = c.A0 - 56;
                        }
                    }
                    else
                    {
                        c.V0 = (c.V1 < 63) ? 1u : 0u;
                        c.A0 = c.A0 - 59;
                    }
                }
                else
                {
                    c.V0 = (c.V1 < 76) ? 1u : 0u;
                    c.A0 = c.A0 - 62;
                }
                c.V0 = (c.A0 & 0xFFFFU);
                c.V0 = c.V0 << 4;
                c.V1 = 0x80480000U;
                c.V1 = c.V1 + 11804;
                c.S0 = c.V0 + c.V1;
                // This reads the first half of the row (halfwords at 0 and 2, bytes at 4 and 6),
                // unlike the +8 offset in EntityUnkId30.
                c.V0 = a.ReadU16(c.S0);
                c.S0 = c.S0 + 2;
                a.WriteU16(c.S2 + 16, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.S0);
                c.S0 = c.S0 + 2;
                a.WriteU16(c.S2 + 18, (ushort)(c.V0));
                c.V0 = a.ReadU8(c.S0);
                a.WriteU8(c.S2 + 70, (byte)c.V0);
                c.V0 = a.ReadU8(c.S0 + 2);
                a.WriteU8(c.S2 + 71, (byte)c.V0);
            }
            // Restores S0 to S4 and RA and pops the 40-byte frame.
            c.RA = a.ReadU32(c.SP + 36);
            c.S4 = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 40);
            return;
        }

    }
}
