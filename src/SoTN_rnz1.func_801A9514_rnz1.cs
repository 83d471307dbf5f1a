/*
 * Reads cells from a halfword grid, whose base is the word at 2147942400+12420, and maps each cell
 * through a byte lookup reached via the word at +12424. The results decide which entities are
 * created with RNZ1_AllocEntity and the RNZ1_CreateEntity* helpers, and where they are placed.
 * func_801A9514_rnz1 scans a 3x3 neighbourhood and spawns four entities. RNZ1_EntitySpikes, after
 * its first step, scans three cells and for each one either calls RNZ1_SpikesApplyDamage or
 * rewrites the cell and dispatches onward. func_801A9914_rnz1 steps a halfword toward a target,
 * and func_801A9994 is a state routine driven by the halfword at +12160 that works on the four
 * words starting at +13272. The larger methods save S registers and RA below c.SP and restore them
 * before returning.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rnz1
    {

        /* Function 049 | 0x801a9514 | Addr: 0x1a9514 | Section: rnz1 */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801A9514_rnz1(CpuContext c, IMemory m)
        {
            // Takes a grid index in A0 whose low four bits pick a column in rows of 16 entries, so
            // the scan covers entries A0-17 through A0+17, from above-left to below-right. S0..S5
            // and RA are saved at c.SP+16..+40 and reloaded at the end.
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 48;
            // S4 becomes (A0&15)*16+8 and S5 becomes (A0&65528)|8. For A0=0x123 that gives 56 and
            // 296. The halfwords at +12430 and +12434 are subtracted from them later.
            c.V0 = c.A0 & 15;
            c.V0 = c.V0 << 4;
            a.WriteU32(c.SP + 32, c.S4);
            c.S4 = c.V0 | 8;
            c.V0 = c.A0 & 65528;
            a.WriteU32(c.SP + 36, c.S5);
            c.S5 = c.V0 | 8;
            c.A3 = 0;
            // The start entry is one row (16 entries) and one column before A0. It is doubled
            // because entries are halfwords, then added to the grid base word from +12420.
            c.A0 = c.A0 - 17;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = 0;
            c.T2 = 3;
            // T0 walks a nine-byte table in row-major order, three bytes per scanned row, so table
            // byte k pairs with the k-th scanned cell.
            c.T0 = 2149056512;
            c.T0 = c.T0 + 4256;
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 + 12420);
            c.V1 = 2147942400;
            c.V1 = a.ReadU32(c.V1 + 12424);
            c.A0 = c.A0 << 1;
            a.WriteU32(c.SP + 40, c.RA);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 16, c.S0);
            c.A0 = c.A0 + c.V0;
            // T1 is the lookup base: the word at offset 12 of the record that the word at +12424
            // points to.
            c.T1 = a.ReadU32(c.V1 + 12);
            // The outer loop runs S1 = 0, 1, 2. Each pass moves A0 on by 32 bytes (one 16-entry
            // row) and T0 on by 3 table bytes.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A2 = 0;
                c.A1 = c.T0;
                c.V1 = c.A0;
                // The inner loop visits three adjacent cells. V1 steps 2 bytes through the grid
                // and A1 steps 1 byte through the table; A1 is reset from T0 at every row.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.V1);
                    c.V0 = c.T1 + c.V0;
                    c.V0 = a.ReadU8(c.V0);
                    // Only cells whose lookup byte equals 3 count. Their table byte is ORed into
                    // A3, so A3 ends as the union of the bits for the matching positions, or 0 if
                    // none match.
                    if (c.V0 != c.T2)
                    {
                        c.V1 = c.V1 + 2;
                    }
                    else
                    {
                        c.V1 = c.V1 + 2;
                        c.V0 = a.ReadU8(c.A1);
                        c.V0 = c.A3 | c.V0;
                        c.A3 = c.V0;
                    }
                    c.A2 = c.A2 + 1;
                    c.V0 = ((int)c.A2 < (int)3) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A1 = c.A1 + 1;
                }
                c.A1 = c.A1 + 1;
                c.A0 = c.A0 + 32;
                c.S1 = c.S1 + 1;
                c.V0 = ((int)c.S1 < (int)3) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.T0 = c.T0 + 3;
            }
            c.T0 = c.T0 + 3;
            c.S1 = 1;
            // S3 starts the range passed to every RNZ1_AllocEntity call below; the range end is
            // always S3+6016.
            c.S3 = 2148007936;
            c.S3 = c.S3 - 10152;
            // S2 is the low byte of the mask plus 256; each loop pass adds another 256.
            c.V0 = c.A3 & 255;
            c.S2 = c.V0 + 256;
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 12430);
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0 + 12434);
            // Both base coordinates are reduced by the halfwords at +12430 and +12434 before they
            // are stored into entities.
            c.V1 = c.S4 - c.V1;
            c.S4 = c.V1;
            c.V0 = c.S5 - c.V0;
            c.S5 = c.V0;
            // Runs twice, with S1 = 1 and 2. If RNZ1_AllocEntity returns 0, that setup is skipped,
            // but S2 still advances, so the second slot always carries mask+512.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S3;
                c.A1 = c.S3 + 6016;
                c.RA = 2149226008;
                RNZ1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.S1 = c.S1 + 1;
                }
                else
                {
                    c.S1 = c.S1 + 1;
                    c.A0 = 43;
                    c.A1 = c.S0;
                    c.RA = 2149226032;
                    // A type-43 entity is created from the current entity into slot S0. Its
                    // halfwords +2 and +6 then get S4 and S5, and +48 gets S2.
                    RNZ1_CreateEntityFromCurrentEntity(c, m);
                    a.WriteU16(c.S0 + 2, (ushort)c.S4);
                    a.WriteU16(c.S0 + 6, (ushort)c.S5);
                    a.WriteU16(c.S0 + 48, (ushort)c.S2);
                }
                c.V0 = ((int)c.S1 < (int)3) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S2 = c.S2 + 256;
            }
            c.S2 = c.S2 + 256;
            c.A0 = c.S3;
            // S1 is reused to hold the range end for the two remaining allocations.
            c.S1 = c.A0 + 6016;
            c.A1 = c.S1;
            c.RA = 2149226072;
            RNZ1_AllocEntity(c, m);
            c.S0 = c.V0;
            // The third entity is type 6, with +48 fixed at 16.
            if (c.S0 == 0u)
            {
                c.A0 = 6;
            }
            else
            {
                c.A0 = 6;
                c.A1 = c.S0;
                c.RA = 2149226092;
                RNZ1_CreateEntityFromCurrentEntity(c, m);
                c.V0 = 16;
                a.WriteU16(c.S0 + 2, (ushort)c.S4);
                a.WriteU16(c.S0 + 6, (ushort)c.S5);
                a.WriteU16(c.S0 + 48, (ushort)c.V0);
            }
            c.A0 = c.S3;
            c.A1 = c.S1;
            c.RA = 2149226120;
            RNZ1_AllocEntity(c, m);
            c.S0 = c.V0;
            // The fourth entity is type 44 and receives only the two position halfwords; +48 is
            // not written here.
            if (c.S0 == 0u)
            {
                c.A0 = 44;
            }
            else
            {
                c.A0 = 44;
                c.A1 = c.S0;
                c.RA = 2149226140;
                RNZ1_CreateEntityFromCurrentEntity(c, m);
                a.WriteU16(c.S0 + 2, (ushort)c.S4);
                a.WriteU16(c.S0 + 6, (ushort)c.S5);
            }
            // Reloads the values saved in the prologue and releases the 48-byte area.
            c.RA = a.ReadU32(c.SP + 40);
            c.S5 = a.ReadU32(c.SP + 36);
            c.S4 = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 48;
        }

        /// <summary>
        /// Turns a grid index in A0 into two values: (A0&amp;15)*16+8 minus the halfword at
        /// 2147942400+12430, and (A0&gt;&gt;4)*16+8 minus the halfword at +12434. For A0=0x123
        /// these are 56 and 296 before the subtraction. They go into halfwords +190 and +194 of the
        /// record whose pointer is the word at 2147942400-15432. The method touches no stack and
        /// calls nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_SpikesApplyDamage(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)(object)m;
            c.V0 = c.A0 & 15;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 + 8;
            c.A0 = c.A0 >> 4;
            c.A0 = c.A0 << 4;
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 12430);
            c.A1 = 2147942400;
            c.A1 = a.ReadU32(c.A1 - 15432);
            c.V0 = c.V0 - c.V1;
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 12434);
            c.A0 = c.A0 + 8;
            a.WriteU16(c.A1 + 190, (ushort)c.V0);
            c.A0 = c.A0 - c.V1;
            a.WriteU16(c.A1 + 194, (ushort)c.A0);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_EntitySpikes(CpuContext c, IMemory m)
        {
            // Takes an entity pointer in A0 and branches on its halfword +44. Value 0 runs setup,
            // 1 runs the cell scan, and any other value only restores the saved registers.
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 40;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 32, c.RA);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 20, c.S1);
            c.V1 = a.ReadU16(c.S0 + 44);
            if (c.V1 == 0u)
            {
                c.V0 = 1;
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2868;
                // Step 0 calls RNZ1_InitializeEntity with the table at 2149056512+2868. It then
                // creates a type-45 entity at S0+188, so that record's +2 and +6 are this entity's
                // +190 and +194.
                c.RA = 2149226332;
                RNZ1_InitializeEntity(c, m);
                c.A0 = 45;
                c.A1 = c.S0 + 188;
                c.RA = 2149226344;
                RNZ1_CreateEntityFromCurrentEntity(c, m);
            }
            else
            {
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    // Stored as a halfword, 4294967280 is 0xFFF0, so both fields of the record at
                    // +188 become -16.
                    c.V0 = 4294967280;
                    a.WriteU16(c.S0 + 190, (ushort)c.V0);
                    a.WriteU16(c.S0 + 194, (ushort)c.V0);
                    // The row is the sum of the halfwords at +13278 and +12434, read as signed
                    // 16-bit and arithmetically shifted right 4 (divided by 16, rounding down). It
                    // is then multiplied by the word at +12452.
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU16(c.V0 + 13278);
                    c.V1 = 2147942400;
                    c.V1 = a.ReadU16(c.V1 + 12434);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    c.V1 = 2147942400;
                    c.V1 = a.ReadU32(c.V1 + 12452);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    long product = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.S2 = 0;
                    // The column comes from +13274 and +12430 the same way, and the start entry is
                    // column + product*16 - 16. With a column sum of 40, a row sum of 100 and a
                    // word of 16: 2 + 6*16*16 - 16 = 1522.
                    c.V1 = 2147942400;
                    c.V1 = a.ReadU16(c.V1 + 13274);
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU16(c.V0 + 12430);
                    c.S3 = 2147745792;
                    c.S3 = c.S3 - 14236;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.S0 = c.V1 + c.V0;
                    c.S0 = c.S0 - 16;
                    // Three passes, with S0 moving on 16 entries each time. S1 holds S0*2, the
                    // byte offset used both to read the cell and to rewrite it.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.S1 = c.S0 << 1;
                        c.V0 = 2147942400;
                        c.V0 = a.ReadU32(c.V0 + 12420);
                        c.V1 = 2147942400;
                        c.V1 = a.ReadU32(c.V1 + 12424);
                        c.V0 = c.S1 + c.V0;
                        c.A0 = a.ReadU16(c.V0);
                        c.V0 = a.ReadU32(c.V1 + 12);
                        c.V0 = c.V0 + c.A0;
                        c.V0 = a.ReadU8(c.V0);
                        // Adding 12 and masking to a byte sends only raw lookup values 244..247
                        // below 4, so only those cells are handled.
                        c.V0 = c.V0 + 12;
                        c.V0 = c.V0 & 255;
                        c.V0 = (c.V0 < 4u) ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            // Calls the function whose address is the word at S3, with A0=14 and
                            // A1=2. Its V0 chooses between the two outcomes.
                            c.A0 = 14;
                            c.V0 = a.ReadU32(c.S3);
                            c.A1 = 2;
                            c.RA = 2149226548;
                            Dispatcher.Call(c, m, c.V0);
                            if (c.V0 == 0u)
                            {
                                // A zero result passes this cell's index to
                                // RNZ1_SpikesApplyDamage.
                                c.A0 = c.S0;
                                c.RA = 2149226612;
                                RNZ1_SpikesApplyDamage(c, m);
                            }
                            else
                            {
                                // A non-zero result overwrites the cell with 1419 and dispatches
                                // 2149225748 (0x801A9514, the address in func_801A9514_rnz1's
                                // header) with the same index in A0. It then calls the word at
                                // S3-136 with A0=1618.
                                c.A0 = c.S0;
                                c.V0 = 2147942400;
                                c.V0 = a.ReadU32(c.V0 + 12420);
                                c.V1 = 1419;
                                c.V0 = c.S1 + c.V0;
                                a.WriteU16(c.V0, (ushort)c.V1);
                                c.RA = 2149226580;
                                Dispatcher.Call(c, m, 2149225748);
                                c.V0 = a.ReadU32(c.S3 - 136);
                                c.A0 = 1618;
                                c.RA = 2149226596;
                                Dispatcher.Call(c, m, c.V0);
                            }
                        }
                        c.S2 = c.S2 + 1;
                        c.V0 = ((int)c.S2 < (int)3) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.S0 = c.S0 + 16;
                    }
                    c.S0 = c.S0 + 16;
                }
                else
                {
                    c.V0 = 4294967280;
                }
            }
            // Reloads the saved registers and releases the 40-byte area.
            c.RA = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_EntitySpikesDamage(CpuContext c, IMemory m)
        {
            // Works only while halfword +44 is 0. It runs RNZ1_InitializeEntity with the table at
            // 2149056512+2880, then writes fixed halfwords at +60, +64, +66 and +82 and equal
            // bytes at +70 and +71. On later steps it only restores S0 and RA.
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44);
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2880;
                c.RA = 2149226708;
                RNZ1_InitializeEntity(c, m);
                c.V0 = 81;
                a.WriteU16(c.S0 + 66, (ushort)c.V0);
                c.V0 = 15;
                a.WriteU16(c.S0 + 64, (ushort)c.V0);
                c.V0 = 1;
                a.WriteU16(c.S0 + 60, (ushort)c.V0);
                c.V0 = 4;
                a.WriteU8(c.S0 + 70, (byte)c.V0);
                a.WriteU8(c.S0 + 71, (byte)c.V0);
                c.V0 = 4;
                a.WriteU16(c.S0 + 82, (ushort)c.V0);
            }
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /* Function 053 | 0x801a9914 | Addr: 0x1a9914 | Section: rnz1 */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801A9914_rnz1(CpuContext c, IMemory m)
        {
            // Moves the signed halfword at A0 toward the target A1 by the step A2, both read as
            // signed 16-bit. If the gap is strictly less than the step, it snaps to the target and
            // returns V0=1; otherwise it takes one step and returns 0. Example: value 100, target
            // 40, step 16 gives 84 and 0; value 45 gives 40 and 1.
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 16;
            c.A3 = (uint)(short)(a.ReadU16(c.A0));
            c.T1 = c.A1;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The absolute gap is never negative, so a step of 0 or below never snaps and never
            // reaches the target.
            c.V1 = c.A3 - c.A1;
            if ((int)c.V1 < 0)
            {
                c.V1 = 0u - c.V1;
            }
            c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            if (c.V1 == 0u)
            {
                // At most one adjustment takes effect: the gap is at least the step, so after a
                // down-step the value is still at or above the target and the up-step test fails.
                c.T0 = c.A3;
                c.V0 = ((int)c.A1 < (int)c.A3) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.T0 - c.A2;
                }
                else
                {
                    c.V0 = c.T0 - c.A2;
                    a.WriteU16(c.A0, (ushort)c.V0);
                }
                c.V0 = (uint)(short)(a.ReadU16(c.A0));
                c.V1 = c.V0;
                c.V0 = ((int)c.V0 < (int)c.A1) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.A2 + c.V1;
                }
                else
                {
                    c.V0 = c.A2 + c.V1;
                    a.WriteU16(c.A0, (ushort)c.V0);
                }
                c.V0 = 0;
            }
            else
            {
                c.T0 = c.A3;
                // The snap stores the caller's A1 as passed (kept in T1), truncated to 16 bits.
                a.WriteU16(c.A0, (ushort)c.T1);
                c.V0 = 1;
            }
            c.SP = c.SP + 16;
        }

        /* Function 054 | 0x801a9994 | Addr: 0x1a9994 | Section: rnz1 */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801A9994(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)(object)m;
            // A0 is kept in S3 as a flag that relaxes the spawn rule and enables the mode-0
            // handling. The spawn loop and FntPrint always run. V0 is 1 only from the mode-2
            // branch; mode 0 and other non-zero modes return 0.
            c.SP = c.SP - 40;
            a.WriteU32(c.SP + 28, c.S3);
            c.S3 = c.A0;
            a.WriteU32(c.SP + 24, c.S2);
            c.S2 = 0;
            a.WriteU32(c.SP + 32, c.S4);
            c.S4 = 2148007936;
            c.S4 = c.S4 - 10152;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = 0;
            a.WriteU32(c.SP + 36, c.RA);
            a.WriteU32(c.SP + 16, c.S0);
            // Sixteen passes with S1 = 0, 8, ..., 120. A pass spawns only when the low three bits
            // of Random_rnz1's result are 0. With a zero flag, the low three bits of the word at
            // 2147745792-13928 must also be 0.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.RA = 2149226956;
                Random_rnz1(c, m);
                c.V0 = c.V0 & 7;
                if (c.V0 == 0u)
                {
                    c.A0 = c.S4;
                    if (c.S3 == 0u)
                    {
                        c.V0 = 2147745792;
                        c.V0 = a.ReadU32(c.V0 - 13928);
                        c.V0 = c.V0 & 7;
                    }
                    if (c.V0 == 0u)
                    {
                        c.A1 = c.S4 + 6016;
                        c.RA = 2149227008;
                        RNZ1_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0u)
                        {
                            c.A0 = 49;
                        }
                        else
                        {
                            // Creates type 49 from the record whose pointer is the word at
                            // 2147942400-15432, called the source below.
                            c.A0 = 49;
                            c.A1 = 2147942400;
                            c.A1 = a.ReadU32(c.A1 - 15432);
                            c.A2 = c.S0;
                            c.RA = 2149227036;
                            RNZ1_CreateEntityFromEntity(c, m);
                            c.V0 = 2147942400;
                            c.V0 = a.ReadU32(c.V0 - 15432);
                            // Halfword +6 is fixed at 200. Halfword +2 shifts by S1: added when
                            // the source's halfword +20 is non-zero, subtracted when it is zero.
                            // The fourth pass (S1=24) moves it 24 either way.
                            c.V1 = 200;
                            a.WriteU16(c.S0 + 6, (ushort)c.V1);
                            c.V0 = a.ReadU16(c.V0 + 20);
                            if (c.V0 != 0u)
                            {
                                c.V0 = a.ReadU16(c.S0 + 2);
                                c.V0 = c.V0 + c.S1;
                            }
                            else
                            {
                                c.V0 = a.ReadU16(c.S0 + 2);
                                c.V0 = c.V0 - c.S1;
                            }
                            a.WriteU16(c.S0 + 2, (ushort)c.V0);
                            // Both +26 and +28 become 320-S1, from 320 on the first pass down to
                            // 200 on the last. +20 copies the source's +20.
                            c.V0 = 320;
                            c.V1 = 2147942400;
                            c.V1 = a.ReadU32(c.V1 - 15432);
                            c.V0 = c.V0 - c.S1;
                            a.WriteU16(c.S0 + 28, (ushort)c.V0);
                            a.WriteU16(c.S0 + 26, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.V1 + 20);
                            a.WriteU16(c.S0 + 20, (ushort)c.V0);
                        }
                    }
                }
                c.S2 = c.S2 + 1;
                c.V0 = ((int)c.S2 < (int)16) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S1 = c.S1 + 8;
            }
            c.S1 = c.S1 + 8;
            // FntPrint gets the format at 2149187584+24544, with the source's byte +139 as its
            // argument.
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 - 15432);
            c.A1 = a.ReadU8(c.V0 + 139);
            c.A0 = 2149187584;
            c.A0 = c.A0 + 24544;
            c.RA = 2149227180;
            SoTN_main.FntPrint(c, m);
            // The halfword at +12160 picks the branch: 2, any other non-zero value, or 0.
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 12160);
            c.V0 = 2;
            if (c.V1 == c.V0)
            {
                // In mode 2, the word at +13284 drops by 8192 on every call. The word at +13280
                // moves by 8192, up when the source's +20 is non-zero and down otherwise. S0 is
                // +13272, so these two words are its +12 and +8.
                c.V0 = 2147942400;
                c.V0 = a.ReadU32(c.V0 + 13284);
                c.V1 = 2147942400;
                c.V1 = a.ReadU32(c.V1 - 15432);
                c.V0 = c.V0 - 8192;
                c.At = 2147942400;
                a.WriteU32(c.At + 13284, c.V0);
                c.V0 = a.ReadU16(c.V1 + 20);
                c.S0 = 2147942400;
                c.S0 = c.S0 + 13272;
                if (c.V0 != 0u)
                {
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU32(c.V0 + 13280);
                    c.V0 = c.V0 + 8192;
                }
                else
                {
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU32(c.V0 + 13280);
                    c.V0 = c.V0 - 8192;
                }
                c.At = 2147942400;
                a.WriteU32(c.At + 13280, c.V0);
                // The words at +8 and +12 are added to +0 and +4 only when the word at +12064 has
                // no bit other than bit 0 set and the word at 2147745792-13920 is 0.
                c.V0 = 2147942400;
                c.V0 = a.ReadU32(c.V0 + 12064);
                c.V1 = 4294967294;
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0u)
                {
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 13920);
                    if (c.V0 == 0u)
                    {
                        c.V0 = a.ReadU32(c.S0);
                        c.A0 = a.ReadU32(c.S0 + 8);
                        c.V1 = a.ReadU32(c.S0 + 4);
                        c.A1 = a.ReadU32(c.S0 + 12);
                        c.V0 = c.V0 + c.A0;
                        c.V1 = c.V1 + c.A1;
                        a.WriteU32(c.S0, c.V0);
                        a.WriteU32(c.S0 + 4, c.V1);
                    }
                }
                // While +12 stays above -262144 (4294705152 read as signed), the branch only
                // returns 1. At or below it, the source's byte +139 becomes the divisor for three
                // divisions.
                c.V1 = a.ReadU32(c.S0 + 12);
                c.V0 = 4294705152;
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    c.A1 = 2147942400;
                    c.A1 = a.ReadU32(c.A1 - 15432);
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14328);
                    c.A0 = a.ReadU8(c.A1 + 139);
                    // Each division sets LO and HI only when the divisor is non-zero. Bios.Break
                    // is called for a zero divisor and for -2147483648 divided by -1.
                    c.V0 = (uint)(short)(a.ReadU16(c.V0 + 11006));
                    if (c.A0 != 0u)
                    {
                        if (c.V0 == 2147483648 && c.A0 == 4294967295)
                        {
                            c.LO = 2147483648;
                            c.HI = 0;
                        }
                        else
                        {
                            c.LO = (uint)((int)c.V0 / (int)c.A0);
                            c.HI = (uint)((int)c.V0 % (int)c.A0);
                        }
                    }
                    if (c.A0 == 0u)
                    {
                        Bios.Break(c, m);
                    }
                    c.At = 4294967295;
                    if (c.A0 != c.At)
                    {
                        c.At = 2147483648;
                    }
                    else
                    {
                        c.At = 2147483648;
                        if (c.V0 == c.At)
                        {
                            Bios.Break(c, m);
                        }
                    }
                    // The mode becomes 4, and +12164 receives the signed halfword at (word at
                    // 2147745792-14328)+11006 divided by the divisor. A divisor of 3 or more sets
                    // the mode to 0 instead.
                    c.V0 = c.LO;
                    c.V1 = 4;
                    c.At = 2147942400;
                    a.WriteU16(c.At + 12160, (ushort)c.V1);
                    c.At = 2147942400;
                    a.WriteU16(c.At + 12164, (ushort)c.V0);
                    c.V0 = ((int)c.A0 < (int)3) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.At = 2147942400;
                        a.WriteU16(c.At + 12160, (ushort)0);
                    }
                    // +8 becomes 655360 or -655360 (4294311936) divided by the divisor, positive
                    // when the source's +20 is non-zero. +12 becomes -196608 (4294770688) divided
                    // by it. With a divisor of 2 these are ±327680 and -98304.
                    c.V0 = a.ReadU16(c.A1 + 20);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 655360;
                    }
                    else
                    {
                        c.V0 = 655360;
                        c.V0 = 4294311936;
                    }
                    if (c.A0 != 0u)
                    {
                        if (c.V0 == 2147483648 && c.A0 == 4294967295)
                        {
                            c.LO = 2147483648;
                            c.HI = 0;
                        }
                        else
                        {
                            c.LO = (uint)((int)c.V0 / (int)c.A0);
                            c.HI = (uint)((int)c.V0 % (int)c.A0);
                        }
                    }
                    if (c.A0 == 0u)
                    {
                        Bios.Break(c, m);
                    }
                    c.At = 4294967295;
                    if (c.A0 != c.At)
                    {
                        c.At = 2147483648;
                    }
                    else
                    {
                        c.At = 2147483648;
                        if (c.V0 == c.At)
                        {
                            Bios.Break(c, m);
                        }
                    }
                    c.V0 = c.LO;
                    a.WriteU32(c.S0 + 8, c.V0);
                    c.V1 = 4294770688;
                    if (c.A0 != 0u)
                    {
                        if (c.V1 == 2147483648 && c.A0 == 4294967295)
                        {
                            c.LO = 2147483648;
                            c.HI = 0;
                        }
                        else
                        {
                            c.LO = (uint)((int)c.V1 / (int)c.A0);
                            c.HI = (uint)((int)c.V1 % (int)c.A0);
                        }
                    }
                    if (c.A0 == 0u)
                    {
                        Bios.Break(c, m);
                    }
                    c.At = 4294967295;
                    if (c.A0 != c.At)
                    {
                        c.At = 2147483648;
                    }
                    else
                    {
                        c.At = 2147483648;
                        if (c.V1 == c.At)
                        {
                            Bios.Break(c, m);
                        }
                    }
                    c.V1 = c.LO;
                    c.V0 = 1;
                    a.WriteU32(c.S0 + 12, c.V1);
                }
            }
            else if (c.V1 != 0u)
            {
                c.V0 = 0u;
            }
            else
            {
                c.V0 = 0u;
                // Mode 0 acts only when the flag in S3 is non-zero.
                if (c.S3 != 0u)
                {
                    // The gap is the source's signed +2 minus the signed halfword at +13274,
                    // negated when the source's +20 is non-zero. The unsigned compare with 129
                    // accepts only gaps 0..128, because negative gaps wrap to large values.
                    c.S0 = 2147942400;
                    c.S0 = c.S0 + 13272;
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU32(c.V0 - 15432);
                    c.V1 = 2147942400;
                    c.V1 = (uint)(short)(a.ReadU16(c.V1 + 13274));
                    c.A0 = (uint)(short)(a.ReadU16(c.V0 + 2));
                    c.A1 = a.ReadU16(c.V0 + 20);
                    if (c.A1 == 0u)
                    {
                        c.A0 = c.A0 - c.V1;
                    }
                    else
                    {
                        c.A0 = c.A0 - c.V1;
                        c.A0 = 0u - c.A0;
                    }
                    c.V0 = (c.A0 < 129u) ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        // The word at +13280 is sign-flipped by the same rule. If bit 67108864 of
                        // the word at +12076 is set and that flipped value is positive, +13272 is
                        // reduced by half the raw +13280; adding the sign bit before the shift
                        // rounds negatives toward zero.
                        c.A0 = 2147942400;
                        c.A0 = a.ReadU32(c.A0 + 13280);
                        if (c.A1 == 0u)
                        {
                            c.V1 = 67108864;
                        }
                        else
                        {
                            c.V1 = 67108864;
                            c.A0 = 0u - c.A0;
                        }
                        c.V0 = 2147942400;
                        c.V0 = a.ReadU32(c.V0 + 12076);
                        c.V0 = c.V0 & c.V1;
                        if (c.V0 != 0u && (int)c.A0 > 0)
                        {
                            c.V0 = 0u;
                            c.V1 = 2147942400;
                            c.V1 = a.ReadU32(c.V1 + 13280);
                            c.A0 = c.V1 >> 31;
                            c.V1 = c.V1 + c.A0;
                            c.A0 = a.ReadU32(c.S0);
                            c.V1 = (uint)((int)c.V1 >> 1);
                            c.A0 = c.A0 - c.V1;
                            a.WriteU32(c.S0, c.A0);
                        }
                        else
                        {
                            c.V0 = 0u;
                            // Otherwise the word at +12076 is tested against 17104896|418. If none
                            // of those bits are set, the mode becomes 1, +12164 and +12162 are
                            // cleared, and the source's byte +139 is recomputed.
                            c.V1 = 17104896;
                            c.V0 = 2147942400;
                            c.V0 = a.ReadU32(c.V0 + 12076);
                            c.V1 = c.V1 | 418;
                            c.V0 = c.V0 & c.V1;
                            if (c.V0 != 0u)
                            {
                                c.V0 = 0u;
                            }
                            else
                            {
                                c.V0 = 0u;
                                c.V0 = 1;
                                c.At = 2147942400;
                                a.WriteU16(c.At + 12160, (ushort)c.V0);
                                c.At = 2147942400;
                                a.WriteU16(c.At + 12164, (ushort)0);
                                c.At = 2147942400;
                                a.WriteU16(c.At + 12162, (ushort)0);
                                c.RA = 2149227860;
                                RNZ1_GetDistanceToPlayerX(c, m);
                                // 715784192|43691 is 715827883. Taking the high half of the
                                // product, shifting right 2 and subtracting the sign bit gives
                                // (distance-48)/24, truncated toward zero: a distance of 120 gives
                                // 3.
                                c.V1 = 715784192;
                                c.V1 = c.V1 | 43691;
                                c.V0 = c.V0 - 48;
                                long product = (long)(int)c.V0 * (long)(int)c.V1;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                c.V0 = (uint)((int)c.V0 >> 31);
                                c.V1 = c.HI;
                                c.V1 = (uint)((int)c.V1 >> 2);
                                c.A0 = c.V1 - c.V0;
                                // Results of 0 or less are stored as 1, so a distance of 60
                                // (quotient 0) stores 1.
                                if ((int)c.A0 > 0)
                                {
                                    c.V0 = 1;
                                }
                                else
                                {
                                    c.V0 = 1;
                                    c.A0 = 1;
                                }
                                c.V1 = 2147942400;
                                c.V1 = a.ReadU32(c.V1 - 15432);
                                a.WriteU8(c.V1 + 139, (byte)c.A0);
                            }
                        }
                    }
                    else
                    {
                        c.V0 = 0u;
                    }
                }
            }
            // Reloads the saved registers and releases the 40-byte area.
            c.RA = a.ReadU32(c.SP + 36);
            c.S4 = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }
    }
}
