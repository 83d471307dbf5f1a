/*
 * Advances one entity through a numbered sequence of steps each time it is called. The entity
 * address arrives in A0 and is kept in S1; several blocks use S2 instead. The halfword at offset
 * 44 picks one of 17 words from a table, and each known word leads to a labelled block below. The
 * blocks set the entity up through BO7_InitializeEntity, write halfwords into a grid whose base
 * pointer is stored at 2147942400+12420, and claim chains of 52-byte records through the function
 * pointer at 2147745792-14408. They also spawn children with BO7_AllocEntity and the CreateEntity
 * helpers. Progress is kept by rewriting offset 44, so a later call resumes from the step left
 * there; some blocks run on into the next block's code.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo7
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_EntityDemonSwitchWall(CpuContext c, IMemory m)
        {
            // The cast requires the IMemory argument to be a PSMemory; any other implementation
            // makes it throw InvalidCastException.
            PSMemory memory = (PSMemory)m;
            // Opens a 48-byte stack frame and saves S1, RA, S3, S2 and S0 at offsets 28, 40, 36,
            // 32 and 24 so the blocks below can reuse those registers.
            c.SP = c.SP - 48u;
            memory.WriteU32(c.SP + 28u, c.S1);
            // A0 is overwritten by every call that follows, so the entity address is kept in S1
            // for the step blocks inside the else branch.
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 40u, c.RA);
            memory.WriteU32(c.SP + 36u, c.S3);
            memory.WriteU32(c.SP + 32u, c.S2);
            memory.WriteU32(c.SP + 24u, c.S0);
            // The step number is zero-extended from 16 bits. Only steps 0 to 16 have table
            // entries, so step 17 or higher fails this test and goes straight to the restore at
            // L_8019B9DC without doing anything.
            c.V1 = (uint)memory.ReadU16(c.S1 + 44u);
            c.V0 = (c.V1 < 17u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // Each table entry is one 4-byte word, so the step is scaled by 4. For example,
                // step 3 reads the word at 2149122048+11696+12.
                c.V0 = c.V1 << 2;
                c.At = 2149122048u;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At + 11696u);
                uint ttarget = c.V0;
                // The nested comparisons narrow the value by range before testing equality, so
                // every known word reaches its label in a few tests. The order of the tests never
                // changes which label is chosen.
                if (ttarget <= 2149140080u)
                {
                    if (ttarget <= 2149137984u)
                    {
                        if (ttarget <= 2149137300u)
                        {
                            if (ttarget == 2149137144u)
                            {
                                goto L_80199B18;
                            }
                            if (ttarget == 2149137300u)
                            {
                                goto L_80199BD4;
                            }
                        }
                        else
                        {
                            if (ttarget == 2149137328u)
                            {
                                goto L_80199BF0;
                            }
                            if (ttarget == 2149137472u)
                            {
                                goto L_80199CA4;
                            }
                            if (ttarget == 2149137984u)
                            {
                                goto L_80199EE8;
                            }
                        }
                    }
                    else if (ttarget <= 2149138928u)
                    {
                        if (ttarget == 2149138128u)
                        {
                            goto L_8019B9DC;
                        }
                        if (ttarget == 2149138928u)
                        {
                            goto L_8019A2C4;
                        }
                    }
                    else
                    {
                        if (ttarget == 2149139580u)
                        {
                            goto L_8019A504;
                        }
                        if (ttarget == 2149140048u)
                        {
                            goto L_8019AAA0;
                        }
                        if (ttarget == 2149140080u)
                        {
                            goto L_8019AE3C;
                        }
                    }
                }
                else if (ttarget <= 2149140916u)
                {
                    if (ttarget <= 2149140276u)
                    {
                        if (ttarget == 2149140216u)
                        {
                            goto L_8019ADEC;
                        }
                        if (ttarget == 2149140276u)
                        {
                            goto L_8019B120;
                        }
                    }
                    else
                    {
                        if (ttarget == 2149140308u)
                        {
                            goto L_8019A9E0;
                        }
                        if (ttarget == 2149140412u)
                        {
                            goto L_8019B444;
                        }
                        if (ttarget == 2149140916u)
                        {
                            goto L_8019B9A0;
                        }
                    }
                }
                else if (ttarget <= 2149141236u)
                {
                    if (ttarget == 2149140948u)
                    {
                        goto L_8019B9BC;
                    }
                    if (ttarget == 2149141236u)
                    {
                        goto L_8019BACC;
                    }
                }
                else
                {
                    if (ttarget == 2149141304u)
                    {
                        goto L_8019BC24;
                    }
                    if (ttarget == 2149141336u)
                    {
                        goto L_8019BC54;
                    }
                    if (ttarget == 2149141564u)
                    {
                        goto L_8019BDAC;
                    }
                }
                // A table word that matches none of the constants above is handed to
                // Dispatcher.Call as a code address, and the method returns straight after that
                // call.
                Dispatcher.Call(c, m, c.V0);
                return;
L_80199B18:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1108u;
                // RA is loaded with a return address before every call in this method; callees
                // that read RA from the context see that value.
                c.RA = 2149137160u;
                BO7_InitializeEntity(c, m);
                c.V0 = 1u;
                memory.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.V0 = 2147745792u;
                // The byte at 2147745792-16836 is a flag for this block and for L_80199BD4. When
                // it is nonzero, the grid copy reads a source block 24 bytes further on, which is
                // exactly one 3×4 block of halfwords, and the step jumps to 16.
                c.V0 = (uint)memory.ReadU8(c.V0 - 16836u);
                c.A2 = 2149056512u;
                c.A2 = c.A2 + 1520u;
                if (c.V0 == 0u)
                {
                    c.T0 = 109u;
                }
                else
                {
                    c.T0 = 109u;
                    c.A2 = c.A2 + 24u;
                }
                c.A3 = 0u;
                // The nested loops copy a 3-column by 4-row block of halfwords from the source
                // table into the grid at columns 109 to 111. Each destination is the base plus
                // column×2 plus row×32, so rows are 16 halfwords apart. A2 advances 2 bytes per
                // value, so 12 values are consumed in column order.
                do
                {
                    Interrupts.Poll(c, m);
                    c.A1 = 0u;
                    c.T1 = c.T0 << 1;
                    do
                    {
                        Interrupts.Poll(c, m);
                        // The grid base is reread for every value. A1 runs from 0 to 3, and the
                        // loop exits when A1 reaches 4 after the fourth address has been computed.
                        // The write after the loop stores that last value, so every column gets
                        // exactly four writes. For example, column 109 at row 2 lands at base +
                        // 218 + 64.
                        c.V1 = c.A1 << 5;
                        c.A1 = c.A1 + 1u;
                        c.V0 = 2147942400u;
                        c.V0 = memory.ReadU32(c.V0 + 12420u);
                        c.A0 = (uint)memory.ReadU16(c.A2);
                        c.A2 = c.A2 + 2u;
                        c.V0 = c.T1 + c.V0;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = ((int)c.A1 < 4) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        memory.WriteU16(c.V1, (ushort)c.A0);
                    } while (true);
                    memory.WriteU16(c.V1, (ushort)c.A0);
                    // The outer loop stops after 3 columns. T0 moves to the next column only when
                    // another column follows, and the increment after the loop is a final step
                    // that nothing here reads.
                    c.A3 = c.A3 + 1u;
                    c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.T0 = c.T0 + 1u;
                } while (true);
                c.T0 = c.T0 + 1u;
                c.V0 = 2147745792u;
                c.V0 = (uint)memory.ReadU8(c.V0 - 16836u);
                if (c.V0 == 0u)
                {
                    // With the flag clear, nothing more is written here and the step number stays
                    // as it is.
                    c.V0 = 16u;
                    goto L_8019B9DC;
                }
                c.V0 = 16u;
                // With the flag set, +86 is cleared again and the step jumps directly to 16,
                // skipping the steps in between.
                memory.WriteU16(c.S1 + 86u, (ushort)0);
                memory.WriteU16(c.S1 + 44u, (ushort)c.V0);
                goto L_8019B9DC;
L_80199BD4:
                c.V0 = 2147745792u;
                c.V0 = (uint)memory.ReadU8(c.V0 - 16836u);
                if (c.V0 != 0u)
                {
                    goto L_8019B288;
                }
                goto L_8019B9DC;
L_80199BF0:
                c.A0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = memory.ReadU32(c.V0 - 14408u);
                c.A1 = 16u;
                c.RA = 2149137352u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    // When no chain is obtained, the entity removes itself through
                    // DestroyEntity_bo7 at L_80199F1C.
                    goto L_80199F1C;
                }
                // Turns the returned index into an address in an array of 52-byte records. The
                // shifts and adds compute ((3×i)×4 + i)×4 = 52×i, so index 2 lands 104 bytes past
                // 2148007936+28652.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                c.V0 = memory.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                // +100 keeps the index and +124 keeps the head record, and bit 0x800000 is set in
                // the +52 flags word. Later steps reach the chain again through +124.
                memory.WriteU32(c.S1 + 100u, c.A0);
                memory.WriteU32(c.S1 + 124u, c.S0);
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0u)
                {
                    memory.WriteU32(c.S1 + 52u, c.V0);
                }
                else
                {
                    memory.WriteU32(c.S1 + 52u, c.V0);
                    // The records are linked through their first word, and the chain ends at a
                    // zero link. The walk writes 8 into the +50 halfword of every record on it.
                    c.V0 = 8u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        memory.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        c.S0 = memory.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
L_8019B288:
                c.V0 = (uint)memory.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                memory.WriteU16(c.S1 + 44u, (ushort)c.V0);
                goto L_8019B9DC;
L_80199CA4:
                c.V0 = memory.ReadU32(c.S1 + 128u);
                c.V0 = c.V0 + 1u;
                memory.WriteU32(c.S1 + 128u, c.V0);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    c.V0 = (uint)memory.ReadU16(c.S1 + 6u);
                    c.V0 = c.V0 + 1u;
                }
                else
                {
                    c.V0 = (uint)memory.ReadU16(c.S1 + 6u);
                    c.V0 = c.V0 - 1u;
                }
                memory.WriteU16(c.S1 + 6u, (ushort)c.V0);
                c.V0 = memory.ReadU32(c.S1 + 128u);
                c.V0 = c.V0 & 7u;
                if (c.V0 == 0u)
                {
                    c.V0 = 2147745792u;
                    c.V0 = memory.ReadU32(c.V0 - 14372u);
                    c.A0 = 1604u;
                    c.RA = 2149137568u;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.RA = 2149137576u;
                // func_80199E14 runs with S1 still holding the entity, before the +8 word is
                // advanced.
                func_80199E14(c, m);
                c.V1 = memory.ReadU32(c.S1 + 8u);
                // The +8 word grows by 512 only while it is below 16384 as a signed value. From
                // 16384 upward the sum is computed but not stored, so the value stops at the first
                // result of 16384 or more. For example, 16000 becomes 16512 and then stays there.
                c.V0 = ((int)c.V1 < 16384) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 + 512u;
                }
                else
                {
                    c.V0 = c.V1 + 512u;
                    memory.WriteU32(c.S1 + 8u, c.V0);
                }
                c.A0 = memory.ReadU32(c.S1 + 124u);
                c.RA = 2149137612u;
                // The routine at 2149194748 is given the chain head from +124 in A0 and returns a
                // record address in V0, or 0 when none is returned.
                Dispatcher.Call(c, m, 2149194748u);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    // A returned record is marked active by setting its +43 byte to 1. Its +8 is
                    // set to +2 plus a random 0 to 63 minus 24, or minus 40 if that result is 257
                    // or more; its +10 is set to +6 minus 32. For example, +2 = 250 with random 40
                    // gives 266, which is too large, so 250 is used.
                    memory.WriteU8(c.S0 + 43u, (byte)c.V0);
                    c.RA = 2149137632u;
                    Random_bo7(c, m);
                    // Only the low 6 bits of Random_bo7's result are kept, which gives an offset
                    // from 0 to 63 before the subtraction.
                    c.V1 = (uint)(short)memory.ReadU16(c.S1 + 2u);
                    c.V0 = c.V0 & 63u;
                    c.V1 = c.V1 + c.V0;
                    c.S2 = c.V1 - 24u;
                    c.V0 = ((int)c.S2 < 257) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.S2 = c.V1 - 40u;
                    }
                    c.V0 = (uint)(short)memory.ReadU16(c.S1 + 6u);
                    memory.WriteU16(c.S0 + 8u, (ushort)c.S2);
                    c.S3 = c.V0 - 32u;
                    memory.WriteU16(c.S0 + 10u, (ushort)c.S3);
                }
                // Walks the chain from +124 and calls BO7_UpdateFallingPebble with A0 set to each
                // record whose +43 byte is nonzero. Unmarked records are passed over.
                c.S0 = memory.ReadU32(c.S1 + 124u);
                if (c.S0 != 0u)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)memory.ReadU8(c.S0 + 43u);
                        if (c.V0 != 0u)
                        {
                            c.A0 = c.S0;
                            c.RA = 2149137720u;
                            BO7_UpdateFallingPebble(c, m);
                        }
                        c.S0 = memory.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
                // BO7_AllocEntity is called with A0 = 2148007936-10152 and A1 = A0+6016, and
                // returns an entity address or 0. The spawn position is captured in S2 and S3
                // first, because the calls overwrite the argument registers.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 2u);
                c.V1 = (uint)(short)memory.ReadU16(c.S1 + 6u);
                c.S2 = c.V0 - 24u;
                c.S3 = c.V1 + 32u;
                c.RA = 2149137768u;
                BO7_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 21u;
                }
                else
                {
                    // A spawned entity becomes kind 21 through BO7_CreateEntityFromCurrentEntity.
                    // Its +2 is the parent's +2 minus 24 plus a random 0 to 31, its +6 is the
                    // parent's +6 plus 32, its +48 gets a random 0 to 3, and its +36 gets 160. If
                    // allocation fails, none of this runs.
                    c.A0 = 21u;
                    c.A1 = c.S0;
                    c.RA = 2149137788u;
                    BO7_CreateEntityFromCurrentEntity(c, m);
                    c.RA = 2149137796u;
                    Random_bo7(c, m);
                    c.V0 = c.V0 & 31u;
                    c.V0 = c.S2 + c.V0;
                    memory.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    memory.WriteU16(c.S0 + 6u, (ushort)c.S3);
                    c.RA = 2149137816u;
                    Random_bo7(c, m);
                    c.V0 = c.V0 & 3u;
                    memory.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    c.V0 = 160u;
                    memory.WriteU16(c.S0 + 36u, (ushort)c.V0);
                }
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 2u);
                // The number of grid columns to copy comes from +2: (+2 - 232) shifted
                // arithmetically right by 4, capped at 3. For example, +2 = 260 gives 28 >> 4 = 1
                // column, and 300 gives 4, which is capped to 3. Below 248 the count is 0 or
                // negative, and the copy is skipped.
                c.T1 = c.V0 - 232u;
                c.T1 = (uint)((int)c.T1 >> 4);
                c.V0 = ((int)c.T1 < 4) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.T0 = 109u;
                }
                else
                {
                    c.T0 = 109u;
                    c.T1 = 3u;
                }
                // This is the same 4-row copy as the setup step, starting at column 109, but it
                // reads from 2149056512+1544 and runs for T1 columns instead of three.
                c.A2 = 2149056512u;
                c.A2 = c.A2 + 1544u;
                if ((int)c.T1 <= 0)
                {
                    c.A3 = 0u;
                }
                else
                {
                    c.A3 = 0u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.A1 = 0u;
                        c.T2 = c.T0 << 1;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V1 = c.A1 << 5;
                            c.A1 = c.A1 + 1u;
                            c.V0 = 2147942400u;
                            c.V0 = memory.ReadU32(c.V0 + 12420u);
                            c.A0 = (uint)memory.ReadU16(c.A2);
                            c.A2 = c.A2 + 2u;
                            c.V0 = c.T2 + c.V0;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = ((int)c.A1 < 4) ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                break;
                            }
                            memory.WriteU16(c.V1, (ushort)c.A0);
                        } while (true);
                        memory.WriteU16(c.V1, (ushort)c.A0);
                        c.A3 = c.A3 + 1u;
                        c.V0 = ((int)c.A3 < (int)c.T1) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.T0 = c.T0 + 1u;
                    } while (true);
                    c.T0 = c.T0 + 1u;
                }
                // Once +2 reaches 297, the entity destroys itself; below that the call simply
                // returns.
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 2u);
                c.V0 = ((int)c.V0 < 297) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    goto L_8019B9DC;
                }
L_80199F1C:
                c.A0 = c.S1;
                c.RA = 2149137976u;
                DestroyEntity_bo7(c, m);
                goto L_8019B9DC;
L_80199EE8:
                c.V0 = 2148073472u;
                c.V0 = (uint)memory.ReadU16(c.V0 + 29848u);
                c.V0 = c.V0 & 128u;
                if (c.V0 != 0u)
                {
                    c.V0 = (uint)memory.ReadU16(c.S1 + 48u);
                    if (c.V0 != 0u)
                    {
                        goto L_8019B9DC;
                    }
                    c.V0 = (uint)memory.ReadU16(c.S1 + 86u);
                    c.V1 = (uint)memory.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 | 1u;
                    memory.WriteU16(c.S1 + 86u, (ushort)c.V0);
                    memory.WriteU16(c.S1 + 48u, (ushort)c.V1);
                }
                else
                {
                    // A clear bit resets its latch, so the next time the bit is set it counts
                    // again.
                    memory.WriteU16(c.S1 + 48u, (ushort)0);
                }
                c.V0 = 2148073472u;
                c.V0 = (uint)memory.ReadU16(c.V0 + 29848u);
                c.V0 = c.V0 & 32u;
                if (c.V0 != 0u)
                {
                    c.V0 = (uint)memory.ReadU16(c.S1 + 46u);
                    if (c.V0 == 0u)
                    {
                        // Bit 32 lowers +86 by one where bit 128 raises it; no bound is applied to
                        // +86 in either direction.
                        c.V0 = (uint)memory.ReadU16(c.S1 + 86u);
                        c.V1 = (uint)memory.ReadU16(c.S1 + 46u);
                        c.V0 = c.V0 - 1u;
                        c.V1 = c.V1 | 1u;
                        memory.WriteU16(c.S1 + 86u, (ushort)c.V0);
                        memory.WriteU16(c.S1 + 46u, (ushort)c.V1);
                    }
                }
                else
                {
                    memory.WriteU16(c.S1 + 46u, (ushort)0);
                }
            }
L_8019B9DC:
            c.RA = memory.ReadU32(c.SP + 40u);
            c.S3 = memory.ReadU32(c.SP + 36u);
            c.S2 = memory.ReadU32(c.SP + 32u);
            c.S1 = memory.ReadU32(c.SP + 28u);
            c.S0 = memory.ReadU32(c.SP + 24u);
            c.SP = c.SP + 48u;
            return;
L_8019A2C4:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1108u;
            c.RA = 2149138944u;
            BO7_InitializeEntity(c, m);
            // Sets the initial fields: +62 = 32, byte +70 = 24, byte +71 = 32, +60 = 2, +86
            // cleared, and bit 0x400000 set in the +52 flags word.
            c.V0 = 32u;
            memory.WriteU16(c.S2 + 62u, (ushort)c.V0);
            c.V0 = 24u;
            memory.WriteU8(c.S2 + 70u, (byte)c.V0);
            c.V0 = 32u;
            memory.WriteU8(c.S2 + 71u, (byte)c.V0);
            c.V0 = 2u;
            memory.WriteU16(c.S2 + 60u, (ushort)c.V0);
            c.V0 = memory.ReadU32(c.S2 + 52u);
            c.V1 = 4194304u;
            memory.WriteU16(c.S2 + 86u, (ushort)0);
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S2 + 52u, c.V0);
            c.V0 = 2147745792u;
            // The byte at 2147745792-16835 does here what 2147745792-16836 does above. When it is
            // set, the 3×4 copy into grid columns 352 to 354 uses the source block 24 bytes
            // further on, and the entity then destroys itself instead of building records and
            // children. L_8019ADEC is what sets this byte to 1.
            c.V0 = (uint)memory.ReadU8(c.V0 - 16835u);
            c.S0 = 2149056512u;
            c.S0 = c.S0 + 1568u;
            if (c.V0 == 0u)
            {
                c.A2 = 352u;
            }
            else
            {
                c.A2 = 352u;
                c.S0 = c.S0 + 24u;
            }
            c.S4 = 0u;
            do
            {
                // The loop body matches the copy in the S1 setup step. S0 is the source pointer
                // here and S4 counts the three columns.
                Interrupts.Poll(c, m);
                c.A1 = 0u;
                c.A3 = c.A2 << 1;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = c.A1 << 5;
                    c.A1 = c.A1 + 1u;
                    c.V0 = 2147942400u;
                    c.V0 = memory.ReadU32(c.V0 + 12420u);
                    c.A0 = (uint)memory.ReadU16(c.S0);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.A3 + c.V0;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = ((int)c.A1 < 4) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    memory.WriteU16(c.V1, (ushort)c.A0);
                } while (true);
                memory.WriteU16(c.V1, (ushort)c.A0);
                c.S4 = c.S4 + 1u;
                c.V0 = ((int)c.S4 < 3) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A2 = c.A2 + 1u;
            } while (true);
            c.A2 = c.A2 + 1u;
            c.V0 = 2147745792u;
            c.V0 = (uint)memory.ReadU8(c.V0 - 16835u);
            if (c.V0 != 0u)
            {
                c.A0 = 4u;
                goto L_8019B2B4;
            }
            c.A0 = 4u;
            c.V0 = 2147745792u;
            // Requests a record chain with A0 = 4 and A1 = 2. A -1 result also sends the entity to
            // self-destruction at L_8019B2B4.
            c.V0 = memory.ReadU32(c.V0 - 14408u);
            c.A1 = 2u;
            c.RA = 2149139136u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L_8019B2B4;
            }
            // Uses the same 52×index arithmetic as L_80199BF0, so T4 points at the head record.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.T4 = c.V0 + c.V1;
            // Fills the head record and the record linked after it with fixed values and values
            // derived from +2 and +6. Most fields are written twice, at paired offsets 12 or 24
            // bytes apart, so both copies match. The head record spans +2-23 to +2+9, and the
            // second spans +2+9 to +2+25. Both span +6-31 to +6+33.
            c.S0 = 2149056512u;
            c.S0 = c.S0 + 1616u;
            c.S1 = c.S2 + 188u;
            c.S4 = 0u;
            c.S3 = c.S2 + 218u;
            // T3, A1, V1 and T2 hold constants that are written to both records, so they are
            // loaded once here.
            c.V1 = 8388608u;
            c.T3 = 15u;
            c.A2 = (uint)(short)memory.ReadU16(c.S2 + 2u);
            c.A1 = 132u;
            memory.WriteU32(c.S2 + 100u, c.A0);
            c.A0 = (uint)(short)memory.ReadU16(c.S2 + 6u);
            c.V0 = memory.ReadU32(c.S2 + 52u);
            c.T2 = 106u;
            memory.WriteU32(c.S2 + 124u, c.T4);
            c.T1 = c.A2 - 23u;
            c.A3 = c.A2 + 9u;
            c.T0 = c.A0 - 31u;
            c.A0 = c.A0 + 33u;
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S2 + 52u, c.V0);
            c.V0 = 7u;
            memory.WriteU16(c.T4 + 14u, (ushort)c.V0);
            c.V0 = 148u;
            memory.WriteU8(c.T4 + 36u, (byte)c.V0);
            memory.WriteU8(c.T4 + 12u, (byte)c.V0);
            c.V0 = 180u;
            c.V1 = 196u;
            memory.WriteU16(c.T4 + 32u, (ushort)c.T1);
            memory.WriteU16(c.T4 + 8u, (ushort)c.T1);
            c.T1 = 2u;
            c.A2 = c.A2 + 25u;
            memory.WriteU16(c.T4 + 26u, (ushort)c.T3);
            memory.WriteU8(c.T4 + 48u, (byte)c.V0);
            memory.WriteU8(c.T4 + 24u, (byte)c.V0);
            memory.WriteU8(c.T4 + 25u, (byte)c.A1);
            memory.WriteU8(c.T4 + 13u, (byte)c.A1);
            memory.WriteU8(c.T4 + 49u, (byte)c.V1);
            memory.WriteU8(c.T4 + 37u, (byte)c.V1);
            memory.WriteU16(c.T4 + 44u, (ushort)c.A3);
            memory.WriteU16(c.T4 + 20u, (ushort)c.A3);
            memory.WriteU16(c.T4 + 22u, (ushort)c.T0);
            memory.WriteU16(c.T4 + 10u, (ushort)c.T0);
            memory.WriteU16(c.T4 + 46u, (ushort)c.A0);
            memory.WriteU16(c.T4 + 34u, (ushort)c.A0);
            memory.WriteU16(c.T4 + 38u, (ushort)c.T2);
            memory.WriteU16(c.T4 + 50u, (ushort)c.T1);
            // The second record is reached through the head's link word, so this block requires
            // the chain to hold at least two records.
            c.T4 = memory.ReadU32(c.T4);
            c.V0 = 8u;
            memory.WriteU16(c.T4 + 14u, (ushort)c.V0);
            c.V0 = 188u;
            memory.WriteU8(c.T4 + 36u, (byte)c.V0);
            memory.WriteU8(c.T4 + 12u, (byte)c.V0);
            c.V0 = 204u;
            memory.WriteU16(c.T4 + 26u, (ushort)c.T3);
            memory.WriteU8(c.T4 + 48u, (byte)c.V0);
            memory.WriteU8(c.T4 + 24u, (byte)c.V0);
            memory.WriteU8(c.T4 + 25u, (byte)c.A1);
            memory.WriteU8(c.T4 + 13u, (byte)c.A1);
            memory.WriteU8(c.T4 + 49u, (byte)c.V1);
            memory.WriteU8(c.T4 + 37u, (byte)c.V1);
            memory.WriteU16(c.T4 + 32u, (ushort)c.A3);
            memory.WriteU16(c.T4 + 8u, (ushort)c.A3);
            memory.WriteU16(c.T4 + 44u, (ushort)c.A2);
            memory.WriteU16(c.T4 + 20u, (ushort)c.A2);
            memory.WriteU16(c.T4 + 22u, (ushort)c.T0);
            memory.WriteU16(c.T4 + 10u, (ushort)c.T0);
            memory.WriteU16(c.T4 + 46u, (ushort)c.A0);
            memory.WriteU16(c.T4 + 34u, (ushort)c.A0);
            memory.WriteU16(c.T4 + 38u, (ushort)c.T2);
            memory.WriteU16(c.T4 + 50u, (ushort)c.T1);
            // Rebuilds the fifteen entities that follow S2 in 188-byte slots. Each slot is
            // destroyed and then recreated as kind 25 from S2 through BO7_CreateEntityFromEntity.
            // Four halfwords from 2149056512+1616 are then applied: +48 is set to the first, +2
            // and +6 get the next two added, and +30 is set to the fourth. S3 starts 30 bytes into
            // the first slot (S2+218), so S3+18, S3-28 and S3-24 address +48, +2 and +6; 60
            // halfwords are consumed in all.
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S1;
                c.RA = 2149139472u;
                DestroyEntity_bo7(c, m);
                c.A0 = 25u;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 2149139488u;
                BO7_CreateEntityFromEntity(c, m);
                c.V0 = (uint)memory.ReadU16(c.S0);
                c.S0 = c.S0 + 2u;
                c.S4 = c.S4 + 1u;
                c.S1 = c.S1 + 188u;
                memory.WriteU16(c.S3 + 18u, (ushort)c.V0);
                c.V0 = (uint)memory.ReadU16(c.S3 - 28u);
                c.V1 = (uint)memory.ReadU16(c.S0);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 + c.V1;
                memory.WriteU16(c.S3 - 28u, (ushort)c.V0);
                c.V0 = (uint)memory.ReadU16(c.S3 - 24u);
                c.V1 = (uint)memory.ReadU16(c.S0);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 + c.V1;
                memory.WriteU16(c.S3 - 24u, (ushort)c.V0);
                c.V0 = (uint)memory.ReadU16(c.S0);
                c.S0 = c.S0 + 2u;
                memory.WriteU16(c.S3, (ushort)c.V0);
                c.V0 = ((int)c.S4 < 15) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S3 = c.S3 + 188u;
            } while (true);
            c.S3 = c.S3 + 188u;
            goto L_8019A9E0;
L_8019A504:
            c.V0 = memory.ReadU32(c.S2 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u)
            {
                goto L_8019A9E0;
            }
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14372u);
            c.S0 = 2149056512u;
            c.S0 = c.S0 + 1568u;
            c.A0 = 1604u;
            c.RA = 2149139624u;
            Dispatcher.Call(c, m, c.V0);
            c.A1 = 0u;
            c.V1 = 32u;
            // The +132 halfword counts passes.
            c.V0 = (uint)memory.ReadU16(c.S2 + 132u);
            // 4294967039 has every bit set except 0x100, so the AND clears just that bit.
            c.A0 = 4294967039u;
            memory.WriteU16(c.S2 + 62u, (ushort)c.V1);
            c.V1 = (uint)memory.ReadU8(c.S2 + 70u);
            c.V0 = c.V0 + 1u;
            memory.WriteU16(c.S2 + 132u, (ushort)c.V0);
            c.V0 = memory.ReadU32(c.S2 + 52u);
            // Adding 248 to the +70 byte wraps within 8 bits, so it lowers that byte by 8. The +16
            // halfword also drops by 8 below.
            c.V1 = c.V1 + 248u;
            memory.WriteU8(c.S2 + 70u, (byte)c.V1);
            c.V0 = c.V0 & c.A0;
            memory.WriteU32(c.S2 + 52u, c.V0);
            // Chooses a 4-value source column at 2149056512+1568 and a grid column, and both move
            // back with every pass. The source offset is (24 - 4×count)×2 bytes and the column is
            // 355 - count. For example, count 1 sends values 20 to 23 of the table to column 354,
            // and count 2 sends values 16 to 19 to column 353.
            c.V0 = (uint)memory.ReadU16(c.S2 + 16u);
            c.A0 = (uint)(short)memory.ReadU16(c.S2 + 132u);
            c.V0 = c.V0 - 8u;
            c.V1 = c.A0 << 2;
            memory.WriteU16(c.S2 + 16u, (ushort)c.V0);
            c.V0 = 24u;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 1;
            c.S0 = c.V0 + c.S0;
            c.V0 = 355u;
            c.A2 = c.V0 - c.A0;
            c.A2 = c.A2 << 1;
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = c.A1 << 5;
                c.A1 = c.A1 + 1u;
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU32(c.V0 + 12420u);
                c.A0 = (uint)memory.ReadU16(c.S0);
                c.S0 = c.S0 + 2u;
                c.V0 = c.A2 + c.V0;
                c.V1 = c.V1 + c.V0;
                c.V0 = ((int)c.A1 < 4) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                memory.WriteU16(c.V1, (ushort)c.A0);
            } while (true);
            memory.WriteU16(c.V1, (ushort)c.A0);
            // Advances the +44 step of five consecutive 188-byte entities. The shift and subtract
            // sequence computes 940×(count-1), which is 5×188×(count-1), and +232 is 188+44. For
            // example, count 2 starts at S2+1172, which is the +44 field of the sixth slot after
            // S2.
            c.V1 = (uint)(short)memory.ReadU16(c.S2 + 132u);
            c.S4 = 0u;
            c.V1 = c.V1 - 1u;
            c.V0 = c.V1 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.S1 = c.S2 + c.V0;
            c.A0 = c.S1 + 232u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)memory.ReadU16(c.A0);
                c.S4 = c.S4 + 1u;
                c.V0 = c.V0 + 1u;
                memory.WriteU16(c.A0, (ushort)c.V0);
                c.V0 = ((int)c.S4 < 5) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A0 = c.A0 + 188u;
            } while (true);
            c.A0 = c.A0 + 188u;
            // The spawn base is S0 = +2 + 32 - 12×count, where the shifts compute 3×count×4. For
            // example, +2 = 100 with count 2 gives 108.
            c.S5 = 2148007936u;
            c.S5 = c.S5 - 10152u;
            c.A0 = c.S5;
            c.A1 = c.S5 + 6016u;
            c.V0 = (uint)(short)memory.ReadU16(c.S2 + 2u);
            c.V1 = (uint)(short)memory.ReadU16(c.S2 + 132u);
            c.S3 = (uint)(short)memory.ReadU16(c.S2 + 6u);
            c.S0 = c.V0 + 32u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.S0 - c.V0;
            c.RA = 2149139896u;
            BO7_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0u)
            {
                c.S4 = 0u;
            }
            else
            {
                // A kind 2 child is placed at S0 with +6 plus 16, and its +48 is set to 49171.
                c.S4 = 0u;
                c.A0 = 2u;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 2149139924u;
                BO7_CreateEntityFromEntity(c, m);
                c.V0 = c.S3 + 16u;
                memory.WriteU16(c.S1 + 6u, (ushort)c.V0);
                c.V0 = 49171u;
                memory.WriteU16(c.S1 + 2u, (ushort)c.S0);
                memory.WriteU16(c.S1 + 48u, (ushort)c.V0);
            }
            c.A0 = c.S5;
            // Makes three attempts at kind 6 children. S4 counts attempts, not successes, so a
            // failed allocation still uses up a try. Each child is placed at S0, at +6 plus 32
            // minus 0, 8, 16 or 24, with +48 = 49168.
            do
            {
                Interrupts.Poll(c, m);
                c.A1 = c.S5 + 6016u;
                c.RA = 2149139956u;
                BO7_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0u)
                {
                    c.S4 = c.S4 + 1u;
                }
                else
                {
                    c.S4 = c.S4 + 1u;
                    c.A0 = 6u;
                    c.A1 = c.S2;
                    c.A2 = c.S1;
                    c.RA = 2149139984u;
                    BO7_CreateEntityFromEntity(c, m);
                    memory.WriteU16(c.S1 + 2u, (ushort)c.S0);
                    c.RA = 2149139992u;
                    Random_bo7(c, m);
                    c.V0 = c.V0 & 3u;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 - 32u;
                    c.V0 = c.S3 - c.V0;
                    memory.WriteU16(c.S1 + 6u, (ushort)c.V0);
                    c.V0 = 49168u;
                    memory.WriteU16(c.S1 + 48u, (ushort)c.V0);
                }
                c.V0 = ((int)c.S4 < 3) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A0 = c.S5;
            } while (true);
            c.A0 = c.S5;
            // The step advances by the pass count, so new +44 = old +44 + count. For example, on
            // the second pass the step moves forward by two. The write happens at LuiAddiuFused.
            c.V0 = (uint)memory.ReadU16(c.S2 + 44u);
            c.V1 = (uint)memory.ReadU16(c.S2 + 132u);
            c.V0 = c.V0 + c.V1;
            goto LuiAddiuFused;
L_8019AAA0:
            c.T4 = memory.ReadU32(c.S2 + 124u);
            c.V1 = 8u;
            c.T4 = memory.ReadU32(c.T4);
            c.V0 = 20u;
            memory.WriteU16(c.T4 + 50u, (ushort)c.V1);
            memory.WriteU16(c.S2 + 148u, (ushort)c.V0);
            memory.WriteU16(c.S2 + 44u, (ushort)c.V1);
            goto L_8019A9E0;
L_8019AE3C:
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 22184u;
            c.T4 = memory.ReadU32(c.S2 + 124u);
            c.A1 = c.A0 + 6016u;
            c.V0 = (uint)memory.ReadU8(c.T4 + 48u);
            c.V1 = (uint)memory.ReadU16(c.T4 + 44u);
            c.V0 = c.V0 - 16u;
            c.V1 = c.V1 - 16u;
            memory.WriteU8(c.T4 + 48u, (byte)c.V0);
            memory.WriteU8(c.T4 + 24u, (byte)c.V0);
            memory.WriteU16(c.T4 + 44u, (ushort)c.V1);
            memory.WriteU16(c.T4 + 20u, (ushort)c.V1);
            c.RA = 2149140132u;
            BO7_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0u)
            {
                c.A0 = 12u;
            }
            else
            {
                c.A0 = 12u;
                c.A1 = c.S1;
                c.RA = 2149140152u;
                BO7_CreateEntityFromCurrentEntity(c, m);
                // The kind 12 child gets +2 = 32 and +6 = 392, each minus a halfword at
                // 2147942400+12430 or +12434, and +48 = 3.
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU16(c.V1 + 12430u);
                c.V0 = 32u;
                c.V0 = c.V0 - c.V1;
                memory.WriteU16(c.S1 + 2u, (ushort)c.V0);
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU16(c.V1 + 12434u);
                c.V0 = 3u;
                memory.WriteU16(c.S1 + 48u, (ushort)c.V0);
                c.V0 = 392u;
                c.V0 = c.V0 - c.V1;
                memory.WriteU16(c.S1 + 6u, (ushort)c.V0);
            }
            // As in L_8019AAA0, the +148 countdown is set to 20 and the step is set to 8.
            c.V0 = 20u;
            memory.WriteU16(c.S2 + 148u, (ushort)c.V0);
            c.V0 = 8u;
            goto LuiAddiuFused;
L_8019ADEC:
            c.T4 = memory.ReadU32(c.S2 + 124u);
            c.V0 = 8u;
            memory.WriteU16(c.T4 + 50u, (ushort)c.V0);
            memory.WriteU16(c.S2 + 60u, (ushort)0);
            c.V1 = 2147745792u;
            c.V1 = memory.ReadU32(c.V1 - 14228u);
            c.V0 = 1u;
            c.At = 2147745792u;
            memory.WriteU8(c.At - 16835u, (byte)c.V0);
            c.A0 = 81u;
            c.RA = 2149140260u;
            Dispatcher.Call(c, m, c.V1);
L_8019B2B4:
            c.A0 = c.S2;
            c.RA = 2149140268u;
            DestroyEntity_bo7(c, m);
            goto L_8019A9E0;
L_8019B120:
            c.V0 = (uint)memory.ReadU16(c.S2 + 148u);
            c.V0 = c.V0 - 1u;
            memory.WriteU16(c.S2 + 148u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                c.V0 = 1u;
                goto L_8019A9E0;
            }
            c.V0 = 1u;
LuiAddiuFused:
            memory.WriteU16(c.S2 + 44u, (ushort)c.V0);
L_8019A9E0:
            c.RA = memory.ReadU32(c.SP + 40u);
            c.S5 = memory.ReadU32(c.SP + 36u);
            c.S4 = memory.ReadU32(c.SP + 32u);
            c.S3 = memory.ReadU32(c.SP + 28u);
            c.S2 = memory.ReadU32(c.SP + 24u);
            c.S1 = memory.ReadU32(c.SP + 20u);
            c.S0 = memory.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
            return;
L_8019B444:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1108u;
            c.RA = 2149140428u;
            BO7_InitializeEntity(c, m);
            c.V1 = (uint)memory.ReadU16(c.S1 + 48u);
            c.V0 = 106u;
            if (c.V1 == 0u)
            {
                memory.WriteU16(c.S1 + 36u, (ushort)c.V0);
            }
            else
            {
                memory.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.A1 = 223u;
                c.V0 = 6u;
                memory.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU16(c.V1 + 12430u);
                c.V0 = 506u;
                goto LuiAddiuFused2;
            }
            c.A1 = 192u;
            c.V0 = 5u;
            memory.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V1 = 2147942400u;
            c.V1 = memory.ReadU16(c.V1 + 12430u);
            c.V0 = 6u;
LuiAddiuFused2:
            c.V0 = c.V0 - c.V1;
            memory.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.A2 = 814u;
            c.A0 = 3u;
            // Writes 814 at four grid indices: A1, A1+32, A1+64 and A1+96. A0 counts down from 3
            // and the loop breaks at -1 after the fourth address is computed; the write after the
            // loop covers that last one.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = c.A1 << 1;
                c.A1 = c.A1 + 32u;
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU32(c.V1 + 12420u);
                c.A0 = c.A0 - 1u;
                c.V0 = c.V0 + c.V1;
                if ((int)c.A0 < 0)
                {
                    break;
                }
                memory.WriteU16(c.V0, (ushort)c.A2);
            } while (true);
            memory.WriteU16(c.V0, (ushort)c.A2);
            // Requests a record chain with A0 = 4 and A1 = 16. On -1 the step is reset to 0 and
            // the call returns through L_8019BDC8.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14408u);
            c.A1 = 16u;
            c.RA = 2149140568u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                memory.WriteU16(c.S1 + 44u, (ushort)0);
                goto L_8019BDC8;
            }
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = memory.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            memory.WriteU32(c.S1 + 100u, c.A0);
            memory.WriteU32(c.S1 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S1 + 52u, c.V0);
            // Fills the head record: +26 = 15 and +14 = 27. Then come byte pairs chosen by +48
            // (227 and 211 when nonzero, 212 and 228 when zero), followed by fixed bytes and
            // halfwords.
            c.V0 = 15u;
            memory.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 27u;
            memory.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = (uint)memory.ReadU16(c.S1 + 48u);
            if (c.V0 == 0u)
            {
                c.V0 = 227u;
            }
            else
            {
                c.V0 = 227u;
                memory.WriteU8(c.S0 + 36u, (byte)c.V0);
                memory.WriteU8(c.S0 + 12u, (byte)c.V0);
                c.V0 = 211u;
                goto LuiAddiuFused3;
            }
            c.V0 = 212u;
            memory.WriteU8(c.S0 + 36u, (byte)c.V0);
            memory.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.V0 = 228u;
LuiAddiuFused3:
            memory.WriteU8(c.S0 + 48u, (byte)c.V0);
            memory.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 156u;
            memory.WriteU8(c.S0 + 25u, (byte)c.V0);
            memory.WriteU8(c.S0 + 13u, (byte)c.V0);
            c.V0 = 220u;
            memory.WriteU8(c.S0 + 49u, (byte)c.V0);
            memory.WriteU8(c.S0 + 37u, (byte)c.V0);
            c.V0 = (uint)memory.ReadU16(c.S1 + 48u);
            c.A0 = 2147942400u;
            c.A0 = (uint)memory.ReadU16(c.A0 + 12430u);
            c.V1 = 28u;
            memory.WriteU16(c.S0 + 22u, (ushort)c.V1);
            memory.WriteU16(c.S0 + 10u, (ushort)c.V1);
            c.V1 = 92u;
            memory.WriteU16(c.S0 + 46u, (ushort)c.V1);
            memory.WriteU16(c.S0 + 34u, (ushort)c.V1);
            c.V1 = 107u;
            memory.WriteU16(c.S0 + 38u, (ushort)c.V1);
            c.V1 = 2u;
            memory.WriteU16(c.S0 + 50u, (ushort)c.V1);
            // A branch-free choice. (0 < +48) gives 1 or 0, negating gives all ones or 0, and
            // masking with 496 leaves 496 or 0. Subtracting the halfword at 2147942400+12430 gives
            // the first value, and the second is 16 more. For example, +48 = 1 with a halfword of
            // 100 gives 396 and 412.
            c.V0 = (uint)(0u < c.V0 ? 1 : 0);
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 & 496u;
            c.V0 = c.V0 - c.A0;
            c.A2 = c.V0;
            c.V0 = c.V0 + 16u;
            memory.WriteU16(c.S0 + 32u, (ushort)c.A2);
            memory.WriteU16(c.S0 + 8u, (ushort)c.A2);
            memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
            memory.WriteU16(c.S0 + 20u, (ushort)c.V0);
            // Every record after the head gets the same values: +7, +12 and +13 = 1; +4 = 32, +5 =
            // 64, +6 = 32; +38 = 108; +50 = 8. The walk stops at a zero link.
            c.S0 = memory.ReadU32(c.S0);
            if (c.S0 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.V1 = 32u;
                c.A2 = 64u;
                c.A1 = 108u;
                c.A0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    memory.WriteU8(c.S0 + 7u, (byte)c.V0);
                    memory.WriteU8(c.S0 + 13u, (byte)c.V0);
                    memory.WriteU8(c.S0 + 12u, (byte)c.V0);
                    memory.WriteU8(c.S0 + 4u, (byte)c.V1);
                    memory.WriteU8(c.S0 + 5u, (byte)c.A2);
                    memory.WriteU8(c.S0 + 6u, (byte)c.V1);
                    memory.WriteU16(c.S0 + 38u, (ushort)c.A1);
                    memory.WriteU16(c.S0 + 50u, (ushort)c.A0);
                    c.S0 = memory.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
L_8019B9A0:
            c.V0 = 2149056512u;
            c.V0 = memory.ReadU32(c.V0 + 2120u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                goto L_8019BAD0;
            }
            goto L_8019BDC8;
L_8019B9BC:
            c.V0 = memory.ReadU32(c.S1 + 4u);
            c.V1 = memory.ReadU32(c.S1 + 12u);
            c.A2 = (uint)memory.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 + c.V1;
            c.V1 = memory.ReadU32(c.S1 + 12u);
            c.A0 = 32768u;
            memory.WriteU32(c.S1 + 4u, c.V0);
            c.V0 = (uint)memory.ReadU16(c.S1 + 6u);
            c.V1 = c.V1 + c.A0;
            c.A1 = c.V0 + 34u;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 97) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                memory.WriteU32(c.S1 + 12u, c.V1);
                goto L_8019BDC8;
            }
            memory.WriteU32(c.S1 + 12u, c.V1);
            // Calls the function at 2147745792-14404 with A0 = +2 and A1 = +6 + 34, both
            // sign-extended from 16 bits. A2 points to a buffer at SP+16 and A3 = 0. A zero first
            // word in that buffer ends the call here.
            c.A0 = c.A2 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.SP + 16u;
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14404u);
            c.A3 = 0u;
            c.RA = 2149141048u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 16u);
            if (c.V0 == 0u)
            {
                goto L_8019BDC8;
            }
            // When the buffer's first word is nonzero, +6 moves by the halfword at SP+40, which is
            // 24 bytes into the buffer. The +12 speed is negated and divided by 4, rounding toward
            // zero, because 3 is added to negative values before the arithmetic shift. For
            // example, 10 becomes -10, then -7 >> 2 = -2; 196608 becomes -49152.
            c.V0 = memory.ReadU32(c.S1 + 12u);
            c.V1 = (uint)memory.ReadU16(c.S1 + 6u);
            c.A0 = (uint)memory.ReadU16(c.SP + 40u);
            c.V0 = 0u - c.V0;
            c.V1 = c.V1 + c.A0;
            memory.WriteU16(c.S1 + 6u, (ushort)c.V1);
            if ((int)c.V0 >= 0)
            {
                memory.WriteU32(c.S1 + 12u, c.V0);
            }
            else
            {
                memory.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = c.V0 + 3u;
            }
            c.V0 = (uint)((int)c.V0 >> 2);
            memory.WriteU32(c.S1 + 12u, c.V0);
            // Calls BO7_PlaySfxPositional with 1621, then spawns one kind 6 child at +2 - 8 +
            // 2×(random 0 to 7) and +6 + 32, with +48 = 16.
            c.A0 = 1621u;
            c.RA = 2149141116u;
            BO7_PlaySfxPositional(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149141132u;
            BO7_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 6u;
            }
            else
            {
                c.A0 = 6u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149141156u;
                BO7_CreateEntityFromEntity(c, m);
                c.RA = 2149141164u;
                Random_bo7(c, m);
                c.V1 = 16u;
                c.V0 = c.V0 & 7u;
                c.A0 = (uint)memory.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 << 1;
                memory.WriteU16(c.S0 + 48u, (ushort)c.V1);
                c.V1 = (uint)memory.ReadU16(c.S0 + 6u);
                c.A0 = c.A0 - 8u;
                c.A0 = c.A0 + c.V0;
                c.V1 = c.V1 + 32u;
                memory.WriteU16(c.S0 + 2u, (ushort)c.A0);
                memory.WriteU16(c.S0 + 6u, (ushort)c.V1);
            }
            // While the new +12 is below -8191, the call returns and the motion repeats on later
            // calls. Once it is -8191 or above, the step advances. For example, -49152 keeps the
            // step, and a later, smaller value ends it.
            c.V0 = memory.ReadU32(c.S1 + 12u);
            c.V0 = ((int)c.V0 < -8191) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                goto L_8019BDC8;
            }
            goto L_8019BAD0;
L_8019BACC:
            c.V0 = (uint)memory.ReadU16(c.S1 + 48u);
            if (c.V0 == 0u)
            {
                c.A1 = 192u;
            }
            else
            {
                c.A1 = 192u;
                c.A1 = 223u;
            }
            c.A2 = 929u;
            c.A0 = 3u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = c.A1 << 1;
                c.A1 = c.A1 + 32u;
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU32(c.V1 + 12420u);
                c.A0 = c.A0 - 1u;
                c.V0 = c.V0 + c.V1;
                if ((int)c.A0 < 0)
                {
                    break;
                }
                memory.WriteU16(c.V0, (ushort)c.A2);
            } while (true);
            memory.WriteU16(c.V0, (ushort)c.A2);
            goto L_8019BAD0;
L_8019BC24:
            c.V0 = 2149056512u;
            c.V0 = memory.ReadU32(c.V0 + 2120u);
            c.V0 = c.V0 & 16u;
            if (c.V0 != 0u)
            {
                goto L_8019BAD0;
            }
            goto L_8019BDC8;
L_8019BC54:
            c.V0 = memory.ReadU32(c.S1 + 4u);
            c.V1 = 2147745792u;
            c.V1 = memory.ReadU32(c.V1 - 13928u);
            c.V0 = c.V0 - 16384u;
            c.V1 = c.V1 & 1u;
            if (c.V1 == 0u)
            {
                memory.WriteU32(c.S1 + 4u, c.V0);
            }
            else
            {
                memory.WriteU32(c.S1 + 4u, c.V0);
                c.S0 = memory.ReadU32(c.S1 + 124u);
                c.A0 = memory.ReadU32(c.S0);
                c.RA = 2149141384u;
                Dispatcher.Call(c, m, 2149194748u);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    memory.WriteU8(c.S0 + 43u, (byte)c.V0);
                    c.RA = 2149141404u;
                    Random_bo7(c, m);
                    c.A0 = (uint)memory.ReadU16(c.S1 + 2u);
                    c.V1 = 92u;
                    memory.WriteU16(c.S0 + 10u, (ushort)c.V1);
                    c.V1 = 2u;
                    c.V0 = c.V0 & 15u;
                    memory.WriteU16(c.S0 + 50u, (ushort)c.V1);
                    c.A0 = c.A0 + c.V0;
                    c.A2 = c.A0 - 8u;
                    memory.WriteU16(c.S0 + 8u, (ushort)c.A2);
                }
            }
            // Writes 814 into (122 - +6) >> 4 grid indices, starting at 288 (or 319 when +48 is
            // nonzero) and moving back by 32 each time. For example, +6 = 90 gives 2 writes, at
            // 288 and 256. From +6 = 107 upward the count is 0 and nothing is written.
            c.A1 = 288u;
            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 6u);
            c.V1 = 122u;
            c.V1 = c.V1 - c.V0;
            c.V0 = (uint)memory.ReadU16(c.S1 + 48u);
            if (c.V0 == 0u)
            {
                c.V1 = (uint)((int)c.V1 >> 4);
            }
            else
            {
                c.V1 = (uint)((int)c.V1 >> 4);
                c.A1 = 319u;
            }
            if ((int)c.V1 <= 0)
            {
                c.A0 = 0u;
            }
            else
            {
                c.A0 = 0u;
                c.A3 = 814u;
                c.A2 = c.V1;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = c.A1 << 1;
                    c.V1 = 2147942400u;
                    c.V1 = memory.ReadU32(c.V1 + 12420u);
                    c.A0 = c.A0 + 1u;
                    c.V0 = c.V0 + c.V1;
                    memory.WriteU16(c.V0, (ushort)c.A3);
                    c.V0 = ((int)c.A0 < (int)c.A2) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A1 = c.A1 - 32u;
                } while (true);
                c.A1 = c.A1 - 32u;
            }
            // +128 is set to 32 on every pass. The step also advances, once +6 is below 58.
            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 6u);
            c.V1 = 32u;
            c.V0 = ((int)c.V0 < 58) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                memory.WriteU16(c.S1 + 128u, (ushort)c.V1);
            }
            else
            {
                memory.WriteU16(c.S1 + 128u, (ushort)c.V1);
                c.V0 = (uint)memory.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                memory.WriteU16(c.S1 + 44u, (ushort)c.V0);
            }
L_8019BDAC:
            c.S0 = memory.ReadU32(c.S1 + 124u);
            if (c.S0 != 0u)
            {
                c.V1 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)memory.ReadU8(c.S0 + 43u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = (uint)memory.ReadU16(c.S0 + 10u);
                        c.V0 = c.V0 + 2u;
                        memory.WriteU16(c.S0 + 10u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        // The comparison is signed on the low 16 bits, so 160 keeps moving and 161
                        // stops.
                        c.V0 = ((int)c.V0 < 161) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            memory.WriteU16(c.S0 + 50u, (ushort)c.V1);
                            memory.WriteU8(c.S0 + 43u, (byte)0);
                        }
                    }
                    c.S0 = memory.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // Countdown at +128, tested on its low 16 bits. When it reaches 0 the step advances at
            // L_8019BAD0; otherwise the call returns. Right after L_8019BC54 sets it to 32, this
            // drops it to 31.
            c.V0 = (uint)memory.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            memory.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                goto L_8019BDC8;
            }
L_8019BAD0:
            c.V0 = (uint)memory.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            memory.WriteU16(c.S1 + 44u, (ushort)c.V0);
L_8019BDC8:
            c.RA = memory.ReadU32(c.SP + 72u);
            c.S1 = memory.ReadU32(c.SP + 68u);
            c.S0 = memory.ReadU32(c.SP + 64u);
            c.SP = c.SP + 80u;
        }
    }
}
