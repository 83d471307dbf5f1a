/*
 * Runs one frame of an entity whose record address arrives in A0, using a step counter at +44 to
 * pick one of six phases through a jump table in memory. Step 0 gets a list index from a routine
 * reached through a global pointer and fills a linked list of 52-byte records. Steps 1 to 5 move
 * an angle at +132 from 3072 toward 4096 or 2048 and back, depending on bit 256 of +48, and write
 * the global words at 12020 and 12028. Except on the early exits, each frame then reshapes every
 * visible record from that angle using rcos and rsin. It then writes four 16-bit cells from a
 * table into a map. Entity fields, the record list found through +100, and the globals at
 * 2147942400 are the state shared between frames.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void NO0_EntityRedDoor(CpuContext c, IMemory m)
    {
        // The memory object has to be a PSMemory. Any other IMemory makes this cast throw
        // InvalidCastException.
        PSMemory mem = (PSMemory)m;
        // Reserves a 64-byte frame and saves S0 to S7, FP and RA at offsets 24 to 60. Offset 16 is
        // kept free as scratch for one flag in the record loop. Block_23 must undo exactly these
        // stores.
        c.SP = c.SP - 64u;
        mem.WriteU32(c.SP + 28u, c.S1);
        // S1 holds the entity base for the rest of the method, and every entity field offset below
        // is relative to it.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 60u, c.RA);
        mem.WriteU32(c.SP + 56u, c.FP);
        mem.WriteU32(c.SP + 52u, c.S7);
        mem.WriteU32(c.SP + 48u, c.S6);
        mem.WriteU32(c.SP + 44u, c.S5);
        mem.WriteU32(c.SP + 40u, c.S4);
        mem.WriteU32(c.SP + 36u, c.S3);
        mem.WriteU32(c.SP + 32u, c.S2);
        mem.WriteU32(c.SP + 24u, c.S0);
        // The step is read as an unsigned 16-bit value. Only steps 0 to 5 go through the jump
        // table. Larger values fall straight to the shared drawing part with V1 still holding the
        // step.
        c.V1 = mem.ReadU16(c.S1 + 44u);
        c.V0 = c.V1 < 6u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            // On this path the shifted value is never used. What matters is that V1 still holds
            // the step for the test after block_14.
            c.V0 = c.V1 << 2;
        }
        else
        {
            // Each table entry is 4 bytes, so the step is scaled by 4. Step 2, for example, reads
            // the word 8 bytes into the table at At+4988. The loaded word is then matched against
            // six known addresses.
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 4988u);
            switch (c.V0)
            {
                case 2149343172u: goto block_0;
                case 2149344016u: goto block_4;
                case 2149344412u: goto block_7;
                case 2149344588u: goto block_8;
                case 2149344664u: goto block_9;
                case 2149344736u: goto block_10;
            }
            // A table word that matches none of the six cases is called as a routine through
            // Dispatcher.Call, and the method returns right after that call.
            Dispatcher.Call(c, m, c.V0);
            return;
            block_0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2792u;
            c.RA = 2149343188u;
            InitializeEntity_no0(c, m);
            // Sets +84 to 7 and +86 to 1. +86 later chooses which half of a table row the tile
            // loop copies.
            c.V0 = 7u;
            mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V0 = 1u;
            mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
            // The global halfword at 2147942400+13308, minus 32, goes into +36. The record loop
            // stores the same expression into each record at +38.
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 13308u);
            c.V1 = mem.ReadU16(c.S1 + 48u);
            mem.WriteU16(c.S1 + 20u, (ushort)0);
            c.V0 = c.V0 - 32u;
            mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
            // +6 grows by 31. The loop below writes +6 minus 31 and +6 plus 31 as the record
            // edges, so the records span from the old +6 to the old +6 plus 62.
            c.V0 = mem.ReadU16(c.S1 + 6u);
            // Bit 256 of +48 picks the direction: set gives +134 = -4 (4294967292 truncated),
            // clear gives +134 = 4. For example, +2 = 200 with the bit set becomes 196.
            c.V1 = c.V1 & 256u;
            c.V0 = c.V0 + 31u;
            if (c.V1 == 0u)
            {
                mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
                c.V0 = 4294967292u;
                goto block_1;
            }
            c.V0 = 4u;
            block_1:
            mem.WriteU16(c.S1 + 134u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 2u);
            c.V1 = mem.ReadU16(c.S1 + 134u);
            c.A0 = 4u;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
            // Calls the routine whose address is stored at 2147745792-14408, with A0=4 and A1=3.
            // Its V0 result is sign-extended from 16 bits and stored at +100 as a list index.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149343304u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // A returned 0xFFFF sign-extends to 0xFFFFFFFF. That value frees the entity through
            // DestroyEntity_no0 and skips everything else.
            c.V1 = uint.MaxValue;
            if (c.V0 != c.V1)
            {
                mem.WriteU32(c.S1 + 100u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 100u, c.V0);
                c.A0 = c.S1;
                c.RA = 2149343332u;
                DestroyEntity_no0(c, m);
                goto block_23;
            }
            // T0 walks a byte table 8 bytes per record, and A0 below runs alongside it 7 bytes
            // ahead.
            c.T0 = 2149056512u;
            c.T0 = c.T0 + 5416u;
            c.S2 = 0u;
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.A0 = mem.ReadU16(c.S1 + 6u);
            // Multiplies the index by 52 with shifts and adds, then adds the list base. For index
            // 3 the steps give 6, 9, 36, 39 and 156, and 156 = 3*52.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.A3 = c.A0 - 31u;
            // Sets bit 8388608 (0x800000) in the 32-bit word at +52 on both paths.
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            c.V0 = c.V0 | c.V1;
            // The sum is zero only if base plus offset wraps around. In that case the list walk is
            // skipped.
            if (c.S0 == 0u)
            {
                mem.WriteU32(c.S1 + 52u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 52u, c.V0);
                // A3 and A2 are the low and high edges from the adjusted +6, and A1 = 127 is the
                // byte written to twelve record fields.
                c.A2 = c.A0 + 31u;
                c.A1 = 127u;
                c.A0 = c.T0 + 7u;
                // The first word of each record is the pointer to the next record, and a null
                // pointer ends the walk. S2 counts the records from 0.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Copies the 8 source bytes into the byte pairs at record offsets 12/13,
                    // 24/25, 36/37 and 48/49.
                    c.V0 = mem.ReadU8(c.T0);
                    mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 6u);
                    mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 5u);
                    mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 4u);
                    mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 3u);
                    mem.WriteU8(c.S0 + 13u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 2u);
                    mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 1u);
                    mem.WriteU8(c.S0 + 37u, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.A0);
                    c.V0 = 31u;
                    // Stores the fixed halfwords 31 at +26 and 408 at +14, and the edges at
                    // +10/+22 and +34/+46. Both branches of the S2 test below end with identical
                    // stores.
                    mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
                    c.V0 = 408u;
                    mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                    mem.WriteU8(c.S0 + 49u, (byte)c.V1);
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU16(c.V0 + 13308u);
                    mem.WriteU16(c.S0 + 22u, (ushort)c.A3);
                    mem.WriteU16(c.S0 + 10u, (ushort)c.A3);
                    mem.WriteU16(c.S0 + 46u, (ushort)c.A2);
                    mem.WriteU16(c.S0 + 34u, (ushort)c.A2);
                    c.V0 = c.V0 - 32u;
                    if (c.S2 != 0u)
                    {
                        mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 22u, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 10u, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 46u, (ushort)c.A2);
                        mem.WriteU16(c.S0 + 34u, (ushort)c.A2);
                    }
                    // +50 starts at 6. Bit 8 of +50, set below and in later steps, makes the
                    // drawing loop skip that record.
                    c.V0 = 6u;
                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.V0 = 2u;
                    // The byte 127 goes to offsets 4 to 6, 16 to 18, 28 to 30 and 40 to 42.
                    mem.WriteU8(c.S0 + 5u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 6u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 4u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 17u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 18u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 16u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 29u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 30u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 28u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 41u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 42u, (byte)c.A1);
                    // Record 2 gets bit 8 when the +48 flag is clear, and record 1 gets it when
                    // the flag is set. With the flag set, for example, records 0 and 2 stay drawn
                    // and record 1 is skipped.
                    if (c.S2 != c.V0)
                    {
                        mem.WriteU8(c.S0 + 40u, (byte)c.A1);
                    }
                    else
                    {
                        mem.WriteU8(c.S0 + 40u, (byte)c.A1);
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 1u;
                            goto block_2;
                        }
                        c.V0 = 1u;
                        c.V0 = mem.ReadU16(c.S0 + 50u);
                        c.V0 = c.V0 | 8u;
                        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    }
                    c.V0 = 1u;
                    block_2:
                    if (c.S2 != c.V0)
                    {
                        // A0 moves 8 bytes per record, in step with T0 at the loop bottom, so each
                        // record reads the next table row.
                        c.A0 = c.A0 + 8u;
                    }
                    else
                    {
                        c.A0 = c.A0 + 8u;
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 50u);
                            c.V0 = c.V0 | 8u;
                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        }
                    }
                    c.S2 = c.S2 + 1u;
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0u) break;
                    c.T0 = c.T0 + 8u;
                }
                c.T0 = c.T0 + 8u;
            }
            // With the list built, the result of EntityIsNearPlayer_no0 in V0 decides between the
            // two starts.
            c.A0 = c.S1;
            c.RA = 2149343764u;
            EntityIsNearPlayer_no0(c, m);
            if (c.V0 == 0u)
            {
                c.V0 = 3072u;
            }
            else
            {
                c.V0 = 3072u;
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                // When the near test passes, the routine at 2147745792-14248 is called with
                // A0=1602 and A1=96. A2 is -6 if the +48 flag is clear and 6 if it is set. The
                // flag is read again after the -6 call, and if it is now set, the 6 call also
                // runs.
                if (c.V0 != 0u)
                {
                    c.A0 = 1602u;
                }
                else
                {
                    c.A0 = 1602u;
                    c.A1 = 96u;
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14248u);
                    c.A2 = 4294967290u;
                    c.RA = 2149343816u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 48u);
                    c.V1 = 4096u;
                    c.V0 = c.V0 & 256u;
                    if (c.V0 == 0u)
                    {
                        // The angle at +132 ends at 4096 for the flag-clear path and 2048 for the
                        // flag-set path, which are the end values steps 2 and 5 work toward.
                        mem.WriteU16(c.S1 + 132u, (ushort)c.V1);
                        goto block_3;
                    }
                    mem.WriteU16(c.S1 + 132u, (ushort)c.V1);
                    c.A0 = 1602u;
                }
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14248u);
                c.A2 = 6u;
                c.RA = 2149343864u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2048u;
                mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                block_3:
                c.V0 = 4u;
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                c.V0 = 24u;
                mem.WriteU16(c.S1 + 86u, (ushort)0);
                c.At = 2147942400u;
                mem.WriteU32(c.At + 13284u, 0u);
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12020u, 0u);
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12028u, c.V0);
                goto block_14;
            }
            // When the near test fails, +132 becomes 3072 from the V0 set above, and the first
            // three records get bit 8. S2 reaches 3 after the third. The step itself is not
            // written here.
            c.V1 = mem.ReadU32(c.S1 + 100u);
            mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            if (c.S0 == 0u)
            {
                c.S2 = 0u;
                goto block_14;
            }
            c.S2 = 0u;
            c.V1 = 3u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 50u);
                c.S2 = c.S2 + 1u;
                c.V0 = c.V0 | 8u;
                if (c.S2 == c.V1)
                {
                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    goto block_14;
                }
                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.S0 = mem.ReadU32(c.S0);
            } while (c.S0 != 0u);
            goto block_14;
            block_4:
            c.S0 = 2147942400u;
            c.S0 = mem.ReadU16(c.S0 + 13292u);
            c.RA = 2149344032u;
            GetSideToPlayer_no0(c, m);
            if (c.S0 == c.V0)
            {
                c.V0 = 25u;
                goto block_14;
            }
            c.V0 = 25u;
            // Continues only if the global halfword at +13316 is 1, or if it is 25 and the word at
            // 2147745792-13920 is nonzero. Trace: 25 with a zero word leaves V0=1 and V1=25, so
            // the test at 352 exits.
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 13316u);
            if (c.V1 != c.V0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 13920u);
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                    goto block_5;
                }
                c.V0 = 1u;
            }
            if (c.V1 != c.V0) goto block_14;
            block_5:
            c.A0 = c.S1;
            c.RA = 2149344096u;
            // A failed near test leaves the step at 1.
            EntityIsNearPlayer_no0(c, m);
            if (c.V0 == 0u) goto block_14;
            // Makes the same paired call as step 0, with 1602 and A2 chosen by the +48 flag.
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                c.A0 = 1602u;
            }
            else
            {
                c.A0 = 1602u;
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14248u);
                c.A2 = 4294967290u;
                c.RA = 2149344148u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0u)
                {
                    c.A0 = 1602u;
                    goto block_6;
                }
                c.A0 = 1602u;
            }
            c.A1 = 96u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14248u);
            c.A2 = 6u;
            c.RA = 2149344192u;
            Dispatcher.Call(c, m, c.V0);
            block_6:
            c.V0 = mem.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0u)
            {
                c.S2 = 0u;
            }
            else
            {
                c.S2 = 0u;
                c.A0 = 1u;
                c.V1 = 2u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.S2 == c.A0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 50u);
                            c.V0 = c.V0 & 65527u;
                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == c.V1)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 50u);
                            c.V0 = c.V0 & 65527u;
                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == 0u)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 50u);
                        c.V0 = c.V0 & 65527u;
                        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    }
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0u) break;
                    c.S2 = c.S2 + 1u;
                }
                c.S2 = c.S2 + 1u;
            }
            // Clears +86 so the tile loop copies the second half of the row, sets global 12028 to
            // 2, and moves to step 2 through block_13.
            c.V0 = 2u;
            mem.WriteU16(c.S1 + 86u, (ushort)0);
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12020u, 0u);
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12028u, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto block_13;
            block_7:
            c.V0 = 24u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12020u, 0u);
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12028u, c.V0);
            // With the flag clear, +132 moves up by 32 per frame until it reaches 4096. From 3072
            // that takes 32 frames, and reaching the target moves on to step 3.
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16(c.S1 + 132u);
                c.V0 = c.V0 + 32u;
                mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                // The value is sign-extended before the compare, so a halfword above 32767 counts
                // as negative.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 4096 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 4096u;
                }
                else
                {
                    c.V0 = 4096u;
                    mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132u);
                c.V0 = 4096u;
                if (c.V1 != c.V0) goto block_14;
                c.V0 = mem.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                goto block_13;
            }
            // With the flag set, +132 moves down by 32 per frame and is clamped at 2048. Any value
            // below 2049 becomes exactly 2048, and equality then moves on to step 3.
            c.V0 = mem.ReadU16(c.S1 + 132u);
            c.V0 = c.V0 - 32u;
            mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 2048u;
            }
            else
            {
                c.V0 = 2048u;
                mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
            }
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132u);
            c.V0 = 2048u;
            if (c.V1 != c.V0) goto block_14;
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto block_13;
            block_8:
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12028u);
            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0u) goto block_23;
            // Otherwise global 12020 becomes 8192 with the flag set or 32768 with it clear, and
            // global 12028 becomes 3. The step is not advanced here.
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                c.V0 = 8192u;
            }
            else
            {
                c.V0 = 8192u;
                c.V0 = 32768u;
            }
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12020u, c.V0);
            c.V0 = 3u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12028u, c.V0);
            goto block_14;
            block_9:
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                c.V0 = 32768u;
            }
            else
            {
                c.V0 = 32768u;
                c.V0 = 8192u;
            }
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12020u, c.V0);
            c.V0 = 4u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12028u, c.V0);
            c.A0 = c.S1;
            c.RA = 2149344716u;
            EntityIsNearPlayer_no0(c, m);
            if (c.V0 != 0u) goto block_14;
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto block_13;
            block_10:
            c.V0 = 4u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12020u, 0u);
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12028u, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16(c.S1 + 132u);
                c.V0 = c.V0 - 32u;
                mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 3073 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 3072u;
                    goto block_11;
                }
                c.V0 = 3072u;
            }
            else
            {
                // The flag-set path raises +132 by 32 per frame. Values below 3072 skip the store,
                // and anything else is set to 3072.
                c.V0 = mem.ReadU16(c.S1 + 132u);
                c.V0 = c.V0 + 32u;
                mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 3072 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 3072u;
                    goto block_11;
                }
                c.V0 = 3072u;
            }
            mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
            block_11:
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132u);
            c.V0 = 3072u;
            if (c.V1 != c.V0) goto block_14;
            // Once +132 equals 3072, every record gets bit 8 and the 1615 call pair runs. Then +86
            // becomes 1, and block_13 writes the V0 of 1 into the step, which returns the entity
            // to step 1.
            c.V0 = mem.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            if (c.S0 != 0u)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 50u);
                    c.V0 = c.V0 | 8u;
                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                c.A0 = 1615u;
            }
            else
            {
                c.A0 = 1615u;
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14248u);
                c.A2 = 4294967290u;
                c.RA = 2149345000u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0u)
                {
                    c.A0 = 1615u;
                    goto block_12;
                }
                c.A0 = 1615u;
            }
            c.A1 = 96u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14248u);
            c.A2 = 6u;
            c.RA = 2149345044u;
            Dispatcher.Call(c, m, c.V0);
            block_12:
            c.V0 = 1u;
            mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
            // This is the single step store for every path that advances. V0 holds the new step.
            block_13:
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            // Each phase that does not return early arrives here, and V1 takes the current step
            // for the test below.
            block_14:
            c.V1 = mem.ReadU16(c.S1 + 44u);
        }
        c.V0 = 1u;
        // Outside step 1, two routines are called through the global words at 2147745792-14304
        // (A0=1, A1=32) and 2147745792-14300 (A0=1, A1=1).
        if (c.V1 == c.V0)
        {
            c.A0 = 1u;
        }
        else
        {
            c.A0 = 1u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14304u);
            c.A1 = 32u;
            c.RA = 2149345092u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14300u);
            c.A1 = 1u;
            c.RA = 2149345116u;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 = +2 - +134 and then 1 is subtracted if the flag is set or added if it is clear. For
        // an original +2 of 200, the flag-set path gives 196+4-1 = 199 and the flag-clear path
        // gives 204-4+1 = 201.
        c.A0 = mem.ReadU16(c.S1 + 2u);
        c.V1 = mem.ReadU16(c.S1 + 134u);
        c.V0 = mem.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u)
        {
            c.A0 = c.A0 - c.V1;
        }
        else
        {
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 1u;
            goto block_15;
        }
        c.S4 = c.A0 + 1u;
        block_15:
        c.V0 = mem.ReadU32(c.S1 + 100u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.S0 = c.V1 + c.V0;
        c.V1 = mem.ReadU16(c.S1 + 132u);
        if (c.S0 == 0u)
        {
            c.S2 = 0u;
        }
        else
        {
            c.S2 = 0u;
            c.V0 = c.V1 << 16;
            // S3 is the signed angle. The result of S3 < 3585 is kept at SP+16 because T1 is a
            // temporary register, and the rcos and rsin calls may overwrite it.
            c.S3 = (uint)((int)c.V0 >> 16);
            c.T1 = (uint)((int)c.S3 < 3585 ? 1 : 0);
            mem.WriteU32(c.SP + 16u, c.T1);
            // FP = (angle & 1023) >> 4, which lies in 0 to 63. S6 = FP and S5 = FP+63. For
            // example, an angle of 3584 gives 512 >> 4 = 32, so S5 = 95.
            c.V0 = c.V1 & 1023u;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = c.FP + 63u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 50u);
                c.V0 = c.V0 & 8u;
                // A record with bit 8 set in +50 gets no writes this frame.
                if (c.V0 == 0u)
                {
                    c.V0 = mem.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 == 0u)
                    {
                        if (c.S2 != 0u)
                        {
                            c.V0 = 4096u;
                        }
                        else
                        {
                            // Flag clear, first record: S7 = S4 + 2*(rcos(S3) >> 8). On rcos's
                            // scale of 4096 per turn, 3072 gives S7 = S4 and 4096 gives S4+32. S7
                            // goes to +8/+32.
                            c.V0 = 4096u;
                            c.A0 = c.S3;
                            c.RA = 2149345296u;
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            mem.WriteU16(c.S0 + 32u, (ushort)c.S7);
                            mem.WriteU16(c.S0 + 8u, (ushort)c.S7);
                            c.RA = 2149345328u;
                            SoTN_main.rsin(c, m);
                            // +20/+44 = +8 - ((rsin >> 4)*3 >> 7). At 3072, rsin is -4096, so the
                            // term is -256*3 >> 7 = -6 and the result is +8 plus 6. At 4096 the
                            // term is 0.
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = mem.ReadU16(c.S0 + 8u);
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                            // From angle 3969 upward, +20/+44 becomes +8 plus 1 instead.
                            c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                c.V0 = mem.ReadU16(c.S0 + 8u);
                                c.V0 = c.V0 + 1u;
                                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                            }
                            // The byte pairs 12/36 and 24/48 get 177 and 183 while the angle is
                            // below 3585, and 178 and 182 from 3585 on.
                            c.T1 = mem.ReadU32(c.SP + 16u);
                            if (c.T1 != 0u)
                            {
                                c.V0 = 178u;
                            }
                            else
                            {
                                c.V0 = 178u;
                                mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                                c.V0 = 182u;
                                goto block_16;
                            }
                            c.V0 = 177u;
                            mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                            c.V0 = 183u;
                            block_16:
                            mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                            c.V0 = 4096u;
                            // At exactly 4096, bytes 16 to 18 and 40 to 42 get 63. Otherwise they
                            // get 127 - FP through block_20.
                            if (c.S3 != c.V0)
                            {
                                c.V0 = 127u;
                                goto block_20;
                            }
                            c.V0 = 127u;
                            c.V0 = 63u;
                            goto block_21;
                        }
                        // Flag clear, later records: +8/+32 = S4 and +20/+44 = S7, the value
                        // computed at record 0 earlier in this pass. This is why the records must
                        // be visited in list order.
                        mem.WriteU16(c.S0 + 32u, (ushort)c.S4);
                        mem.WriteU16(c.S0 + 8u, (ushort)c.S4);
                        mem.WriteU16(c.S0 + 44u, (ushort)c.S7);
                        // V0 still holds 4096 here. At that angle bytes 4 to 6 and 28 to 30 get
                        // 63. Otherwise they get S6, which is FP.
                        if (c.S3 != c.V0)
                        {
                            mem.WriteU16(c.S0 + 20u, (ushort)c.S7);
                        }
                        else
                        {
                            mem.WriteU16(c.S0 + 20u, (ushort)c.S7);
                            c.V0 = 63u;
                            goto block_17;
                        }
                        mem.WriteU8(c.S0 + 5u, (byte)c.S6);
                        mem.WriteU8(c.S0 + 6u, (byte)c.S6);
                        mem.WriteU8(c.S0 + 4u, (byte)c.S6);
                        mem.WriteU8(c.S0 + 29u, (byte)c.S6);
                        mem.WriteU8(c.S0 + 30u, (byte)c.S6);
                        mem.WriteU8(c.S0 + 28u, (byte)c.S6);
                        goto block_22;
                    }
                    if (c.S2 != 0u)
                    {
                        // Flag set, later records take S7-1 at +8/+32 and S4 at +20/+44 in
                        // block_19.
                        c.V0 = c.S7 - 1u;
                        goto block_19;
                    }
                    // Flag set, first record: S7 = S4 + 2*(rcos >> 8) goes to +20/+44, and +8/+32
                    // = +20 + ((rsin >> 4)*3 >> 7). At 2048, rcos is -4096, so S7 = S4-32 and the
                    // sine term is 0.
                    c.V0 = c.S7 - 1u;
                    c.A0 = c.S3;
                    c.RA = 2149345540u;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    mem.WriteU16(c.S0 + 44u, (ushort)c.S7);
                    mem.WriteU16(c.S0 + 20u, (ushort)c.S7);
                    c.RA = 2149345572u;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = mem.ReadU16(c.S0 + 20u);
                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    // Below angle 2176, +8/+32 becomes +20 minus 1.
                    c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                        c.V0 = mem.ReadU16(c.S0 + 20u);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                    }
                    // Below 2560 the byte pairs get 178 and 182, and above 2560 they get 177 and
                    // 183. Exactly 2560 keeps 178 and 182.
                    if (c.V0 == 0u)
                    {
                        c.V0 = 178u;
                    }
                    else
                    {
                        c.V0 = 178u;
                        mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                        c.V0 = 182u;
                        mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                    }
                    c.V0 = (uint)((int)c.S3 < 2561 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 2048u;
                    }
                    else
                    {
                        c.V0 = 2048u;
                        c.V0 = 177u;
                        mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                        c.V0 = 183u;
                        mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                        c.V0 = 2048u;
                    }
                    // V0 holds 2048 here. At that angle bytes 4 to 6 and 28 to 30 get 127.
                    // Otherwise they get S5, which is FP+63.
                    if (c.S3 != c.V0)
                    {
                        c.V0 = 127u;
                        goto block_18;
                    }
                    c.V0 = 127u;
                    block_17:
                    mem.WriteU8(c.S0 + 5u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 6u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 4u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 29u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 30u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 28u, (byte)c.V0);
                    goto block_22;
                    block_18:
                    mem.WriteU8(c.S0 + 5u, (byte)c.S5);
                    mem.WriteU8(c.S0 + 6u, (byte)c.S5);
                    mem.WriteU8(c.S0 + 4u, (byte)c.S5);
                    mem.WriteU8(c.S0 + 29u, (byte)c.S5);
                    mem.WriteU8(c.S0 + 30u, (byte)c.S5);
                    mem.WriteU8(c.S0 + 28u, (byte)c.S5);
                    goto block_22;
                    block_19:
                    mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    c.V0 = 2048u;
                    mem.WriteU16(c.S0 + 44u, (ushort)c.S4);
                    // At 2048, bytes 16 to 18 and 40 to 42 get 63. Otherwise they get 63 - FP
                    // through block_20.
                    if (c.S3 != c.V0)
                    {
                        mem.WriteU16(c.S0 + 20u, (ushort)c.S4);
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 20u, (ushort)c.S4);
                        c.V0 = 63u;
                        goto block_21;
                    }
                    c.V0 = 63u;
                    block_20:
                    c.V0 = c.V0 - c.FP;
                    block_21:
                    mem.WriteU8(c.S0 + 17u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 18u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 16u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 41u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 42u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 40u, (byte)c.V0);
                }
                block_22:
                c.S0 = mem.ReadU32(c.S0);
                if (c.S0 == 0u) break;
                c.S2 = c.S2 + 1u;
            }
            c.S2 = c.S2 + 1u;
        }
        // +86 chooses the table half: nonzero copies halfwords 0 to 7 of the row, zero copies
        // halfwords 8 to 15. The low byte of +48 picks a 16-byte row of the table at
        // 2149056512+3164.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
        c.A0 = mem.ReadU8(c.S1 + 48u);
        if (c.V0 == 0u)
        {
            c.S2 = 0u;
        }
        else
        {
            c.S2 = 0u;
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 12430u;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 3164u;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            // A1 starts at -24 (4294967272) and grows by 16, giving the offsets -24, -8, 8 and 24
            // from +6, which are four cells stacked vertically.
            c.A1 = 4294967272u;
            while (true)
            {
                Interrupts.Poll(c, m);
                // row = (+6 + A1 + halfword at A3+4) sign-extended then >> 4, and the row is
                // multiplied by the word at A3+22. col = (+2 + halfword at A3) >> 4. Both are
                // sign-extended from 16 bits first.
                c.V0 = mem.ReadU16(c.S1 + 6u);
                c.V1 = mem.ReadU16(c.A3 + 4u);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = mem.ReadU32(c.A3 + 22u);
                c.V0 = (uint)((int)c.V0 >> 20);
                // The signed 64-bit product is split into HI and LO, and only LO is used.
                long product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = mem.ReadU16(c.A2);
                c.A2 = c.A2 + 2u;
                c.S2 = c.S2 + 1u;
                c.S4 = mem.ReadU16(c.S1 + 2u);
                c.V1 = mem.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(c.V1 + 12420u);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                // The cell address is word at 2147942400+12420 + 2*(col + 16*row*width). For
                // example, row 6, width 3 and col 5 give 5+288 = 293, which is byte offset 586.
                mem.WriteU16(c.V0, (ushort)c.A0);
                // S2 counts 1 to 4, so exactly four cells are written.
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                if (c.V0 == 0u) break;
                c.A1 = c.A1 + 16u;
            }
            c.A1 = c.A1 + 16u;
            goto block_23;
        }
        c.A3 = 2147942400u;
        c.A3 = c.A3 + 12430u;
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 3164u;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 4294967272u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S1 + 6u);
            c.V1 = mem.ReadU16(c.A3 + 4u);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = mem.ReadU32(c.A3 + 22u);
            c.V0 = (uint)((int)c.V0 >> 20);
            long product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            // Same walk as above, but each halfword comes from 8 bytes further into the row.
            c.A0 = mem.ReadU16(c.A2 + 8u);
            c.A2 = c.A2 + 2u;
            c.S2 = c.S2 + 1u;
            c.S4 = mem.ReadU16(c.S1 + 2u);
            c.V1 = mem.ReadU16(c.A3);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 + 12420u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            if (c.V0 == 0u) break;
            c.A1 = c.A1 + 16u;
        }
        c.A1 = c.A1 + 16u;
        block_23:
        c.RA = mem.ReadU32(c.SP + 60u);
        c.FP = mem.ReadU32(c.SP + 56u);
        c.S7 = mem.ReadU32(c.SP + 52u);
        c.S6 = mem.ReadU32(c.SP + 48u);
        c.S5 = mem.ReadU32(c.SP + 44u);
        c.S4 = mem.ReadU32(c.SP + 40u);
        c.S3 = mem.ReadU32(c.SP + 36u);
        c.S2 = mem.ReadU32(c.SP + 32u);
        c.S1 = mem.ReadU32(c.SP + 28u);
        c.S0 = mem.ReadU32(c.SP + 24u);
        c.SP = c.SP + 64u;
    }
}
