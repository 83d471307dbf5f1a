/*
 * Runs one frame of a five-step state machine for the record passed in A0, with the step chosen by
 * the halfword at +0x2C; values 5 and up change nothing. Step 0 gets a list index through a
 * function pointer, fills twelve nodes of the list at 0x80086FEC + index*0x34 with fixed
 * rectangles, and keeps the rest of the list (the tail) at +0x90. Steps 1 and 2 animate and ramp
 * +0x1C, and step 2 advances once the +0x80 countdown ends. Step 3 narrows two tail nodes over 24
 * frames and seeds seven offsets at +0x94; step 4 advances them, places head nodes with rcos,
 * copies them clamped into the tail and finally destroys the record.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled;
public static partial class SoTN_bo0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AE858(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // The 0x108-byte frame holds, from the bottom: a 0x5C-byte copy made in steps 3 and 4 at
        // SP+0x10, two loop values kept across rcos at SP+0x70 and SP+0xA8, six registers spilled
        // around each rcos call at SP+0xC8..0xDC, and the callee-saved registers and RA that L_0x7
        // restores at SP+0xE0..0x104.
        c.SP -= 0x108;
        // S3 is saved before it is replaced by the record pointer. Every step then addresses the
        // record through S3, because A0 is reused for call arguments.
        mem.WriteU32(c.SP + 0xEC, c.S3);
        c.S3 = c.A0;
        mem.WriteU32(c.SP + 0x104, c.RA);
        mem.WriteU32(c.SP + 0x100, c.FP);
        mem.WriteU32(c.SP + 0xFC, c.S7);
        mem.WriteU32(c.SP + 0xF8, c.S6);
        mem.WriteU32(c.SP + 0xF4, c.S5);
        mem.WriteU32(c.SP + 0xF0, c.S4);
        mem.WriteU32(c.SP + 0xE8, c.S2);
        mem.WriteU32(c.SP + 0xE4, c.S1);
        mem.WriteU32(c.SP + 0xE0, c.S0);
        // +0x2C is the step index. S0 takes the pointer at +0xA4, whose byte at +0x86 gates step
        // 2; step 4 reuses S0 for the tail list.
        c.V1 = mem.ReadU16(c.S3 + 0x2C);
        c.S0 = mem.ReadU32(c.S3 + 0xA4);
        // The compare is unsigned, so only indices 0 to 4 reach the table. Any larger index falls
        // through to L_0x7 with the record untouched.
        c.V0 = (c.V1 < 0x5u) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The table base is 0x801B0000 - 0x6BCC = 0x801A9434, with one word per step; index 3
            // reads 0x801A9440. The five expected targets map in order to L_0x0..L_0x4, and any
            // other address goes to Dispatcher.Call.
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 0x6BCC);
            switch (c.V0)
            {
                case 0x801AE8B4:
                    goto L_0x0;
                case 0x801AEB90:
                    goto L_0x1;
                case 0x801AEBE0:
                    goto L_0x2;
                case 0x801AEC64:
                    goto L_0x3;
                case 0x801AEE48:
                    goto L_0x4;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }

            // Step 0 begins with BO0_InitializeEntity on 0x801806F0. Nothing on this path writes
            // +0x2C itself.
            L_0x0:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x6F0;
            c.RA = 0x801AE8C4;
            BO0_InitializeEntity(c, m);
            // These are fixed start values: byte +0x46 = 0x10, and halfword +0x1A = 0x100, which
            // step 4 lowers by 2 per frame. Byte +0x47 is cleared, and so is halfword +0x1C, which
            // steps 1 and 2 ramp.
            c.V0 = 0x10;
            mem.WriteU8(c.S3 + 0x46, (byte)c.V0);
            c.V0 = 0x100;
            mem.WriteU16(c.S3 + 0x1A, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S3 + 0x19);
            c.V1 = mem.ReadU16(c.S3 + 0x24);
            c.A0 = 0x4u;
            mem.WriteU8(c.S3 + 0x47, (byte)0);
            mem.WriteU16(c.S3 + 0x1C, (ushort)0);
            // Bits 0 and 1 of byte +0x19 are set, and +0x24 grows by 0xC. The node loops below set
            // each node's +0x26 relative to this adjusted +0x24.
            c.V0 = c.V0 | 0x3u;
            c.V1 = c.V1 + 0xC;
            mem.WriteU8(c.S3 + 0x19, (byte)c.V0);
            mem.WriteU16(c.S3 + 0x24, (ushort)c.V1);
            // Calls the function pointer stored at 0x8003C7B8 with A0 = 4 and A1 = 0x18. The low
            // 16 bits of its result, sign-extended, become the list index in A0.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x18u;
            c.RA = 0x801AE90C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 0x10;
            c.A0 = (uint)((int)c.V0 >> 0x10);
            c.V0 = 0xFFFFFFFFu;
            // A result of -1 sends the record straight to DestroyEntity_bo0 at L_0x6, skipping all
            // list setup.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L_0x6;
            }
            else
            {
                // Computes index * 52 by shifts and adds: a<<1 + a = 3a, <<2 = 12a, + a = 13a, <<2
                // = 52a. Index 2 gives 0x68, so S1 = 0x80086FEC + 0x68 = 0x80087054, the first
                // node.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S1 = c.V0 + c.V1;
                c.S4 = 0x0u;
                c.T3 = 0x13u;
                c.T2 = 0x214u;
                c.T0 = 0x40u;
                c.A3 = 0x5Eu;
                c.T1 = 0x33u;
                c.A2 = 0x17u;
                c.A1 = 0x0u;
                c.V0 = mem.ReadU32(c.S3 + 0x34);
                c.V1 = 0x800000u;
                // The index goes to +0x64 and the first node to +0x7C, which the mirror pass below
                // and step 4 reload. Bit 0x800000 is set in the word at +0x34.
                mem.WriteU32(c.S3 + 0x64, c.A0);
                mem.WriteU32(c.S3 + 0x7C, c.S1);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S3 + 0x34, c.V0);

                // First pass, over two nodes. Each node's word at offset 0 links to the next, and
                // S1 advances after the counter test is computed, so the loop leaves S1 on the
                // third node.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = c.A2;
                    c.A2 = c.A2 + 0x18;
                    c.V0 = c.A1;
                    // Values are written in pairs, so the four byte pairs at +0xC, +0x18, +0x24
                    // and +0x30 form a rectangle. The first bytes at +0xC/+0x24 share one edge and
                    // those at +0x18/+0x30 the other; the second bytes at +0xD/+0x19 and
                    // +0x25/+0x31 do the same. Node 0 spans 0x00..0x17 by 0x40..0x5E, and node 1
                    // spans 0x18..0x2F.
                    mem.WriteU16(c.S1 + 0x1A, (ushort)c.T3);
                    mem.WriteU16(c.S1 + 0xE, (ushort)c.T2);
                    mem.WriteU8(c.S1 + 0x24, (byte)c.V0);
                    mem.WriteU8(c.S1 + 0xC, (byte)c.V0);
                    mem.WriteU8(c.S1 + 0x30, (byte)c.V1);
                    mem.WriteU8(c.S1 + 0x18, (byte)c.V1);
                    mem.WriteU8(c.S1 + 0x19, (byte)c.T0);
                    mem.WriteU8(c.S1 + 0xD, (byte)c.T0);
                    mem.WriteU8(c.S1 + 0x31, (byte)c.A3);
                    mem.WriteU8(c.S1 + 0x25, (byte)c.A3);
                    c.V0 = mem.ReadU16(c.S3 + 0x24);
                    c.S4 = c.S4 + 0x1;
                    mem.WriteU16(c.S1 + 0x32, (ushort)c.T1);
                    c.V0 = c.V0 + 0xA;
                    mem.WriteU16(c.S1 + 0x26, (ushort)c.V0);
                    c.V0 = (c.S4 < 0x2) ? 1u : 0u;
                    c.S1 = mem.ReadU32(c.S1);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.A1 = c.A1 + 0x18;
                }

                c.A1 = c.A1 + 0x18;
                c.S4 = 0x0u;
                c.A3 = 0x12u;
                c.A2 = 0x214u;

                // Second pass, over eight nodes (S4 = 0..7) laid out two per row. S4 % 2 picks the
                // column and S4 / 2 picks the row.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // S4/2 is a signed divide that rounds toward zero: add the sign bit, then
                    // shift. Column c = S4 - 2*(S4/2) gives V1 = 24c, a first edge of 24c - 0x30
                    // and a second edge of 24c - 0x19. Row r gives a top of 31r - 0x80. For S4 =
                    // 3, r = 1 and c = 1, so the edges are 0xE8 and 0xFF and the top byte is 0x9F.
                    c.A0 = c.S4 >> 0x1F;
                    c.A0 = c.S4 + c.A0;
                    c.A0 = (uint)((int)c.A0 >> 0x1);
                    c.V0 = c.A0 << 1;
                    c.V0 = c.S4 - c.V0;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 3;
                    c.A1 = c.V1 - 0x30;
                    c.V1 = c.V1 - 0x19;
                    c.V0 = c.A0 << 5;
                    c.A0 = c.V0 - c.A0;
                    c.V0 = c.A0 - 0x80;
                    mem.WriteU8(c.S1 + 0x19, (byte)c.V0);
                    mem.WriteU8(c.S1 + 0xD, (byte)c.V0);
                    c.V0 = (c.S4 < 0x2) ? 1u : 0u;
                    mem.WriteU16(c.S1 + 0x1A, (ushort)c.A3);
                    mem.WriteU16(c.S1 + 0xE, (ushort)c.A2);
                    mem.WriteU8(c.S1 + 0x24, (byte)c.A1);
                    mem.WriteU8(c.S1 + 0xC, (byte)c.A1);
                    mem.WriteU8(c.S1 + 0x30, (byte)c.V1);
                    // In row 0 (S4 < 2), A0 = 0. So +0xD becomes 0 - 0x7F = 0x81 and +0x19 is
                    // bumped from 0x80 to 0x81, which makes both top bytes 0x81 instead of 0x80.
                    if (c.V0 == 0)
                    {
                        mem.WriteU8(c.S1 + 0x18, (byte)c.V1);
                    }
                    else
                    {
                        mem.WriteU8(c.S1 + 0x18, (byte)c.V1);
                        c.V1 = mem.ReadU8(c.S1 + 0x19);
                        c.V0 = c.A0 - 0x7F;
                        mem.WriteU8(c.S1 + 0xD, (byte)c.V0);
                        c.V1 = c.V1 + 0x1;
                        mem.WriteU8(c.S1 + 0x19, (byte)c.V1);
                    }

                    // The bottom bytes are the top byte +0xD, as adjusted above, plus 0x1F; for S4
                    // = 3 that is 0x9F + 0x1F = 0xBE. These eight nodes get +0x1A = 0x12, where
                    // the other passes use 0x13.
                    c.V0 = mem.ReadU8(c.S1 + 0xD);
                    c.S4 = c.S4 + 0x1;
                    c.V0 = c.V0 + 0x1F;
                    mem.WriteU8(c.S1 + 0x31, (byte)c.V0);
                    mem.WriteU8(c.S1 + 0x25, (byte)c.V0);
                    c.V1 = mem.ReadU16(c.S3 + 0x24);
                    c.V0 = 0x33u;
                    mem.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                    c.V0 = (c.S4 < 0x8) ? 1u : 0u;
                    c.V1 = c.V1 + 0xA;
                    mem.WriteU16(c.S1 + 0x26, (ushort)c.V1);
                    c.S1 = mem.ReadU32(c.S1);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.A1 = 0x17u;
                }

                // Third pass, over two nodes. It matches the first pass except that the
                // second-byte values are swapped: 0x5E at +0xD/+0x19 and 0x40 at +0x25/+0x31.
                c.A1 = 0x17u;
                c.S4 = 0x0u;
                c.T2 = 0x13u;
                c.T1 = 0x214u;
                c.A3 = 0x5Eu;
                c.A2 = 0x40u;
                c.T0 = 0x33u;
                c.A0 = 0x0u;

                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = c.A1;
                    c.A1 = c.A1 + 0x18;
                    c.V0 = c.A0;
                    mem.WriteU16(c.S1 + 0x1A, (ushort)c.T2);
                    mem.WriteU16(c.S1 + 0xE, (ushort)c.T1);
                    mem.WriteU8(c.S1 + 0x24, (byte)c.V0);
                    mem.WriteU8(c.S1 + 0xC, (byte)c.V0);
                    mem.WriteU8(c.S1 + 0x30, (byte)c.V1);
                    mem.WriteU8(c.S1 + 0x18, (byte)c.V1);
                    mem.WriteU8(c.S1 + 0x19, (byte)c.A3);
                    mem.WriteU8(c.S1 + 0xD, (byte)c.A3);
                    mem.WriteU8(c.S1 + 0x31, (byte)c.A2);
                    mem.WriteU8(c.S1 + 0x25, (byte)c.A2);
                    c.V0 = mem.ReadU16(c.S3 + 0x24);
                    c.S4 = c.S4 + 0x1;
                    mem.WriteU16(c.S1 + 0x32, (ushort)c.T0);
                    c.V0 = c.V0 + 0xA;
                    mem.WriteU16(c.S1 + 0x26, (ushort)c.V0);
                    c.V0 = (c.S4 < 0x2) ? 1u : 0u;
                    c.S1 = mem.ReadU32(c.S1);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.A0 = c.A0 + 0x18;
                }

                c.A0 = c.A0 + 0x18;
                // Mirror pass: rewinds to the first node and repeats six times. Each time it skips
                // one node, then in the next swaps the first bytes of +0xC with +0x18 and of +0x24
                // with +0x30. As a result, nodes 1, 3, 5, 7, 9 and 11 have their two edges
                // exchanged.
                c.S1 = mem.ReadU32(c.S3 + 0x7C);
                c.S4 = 0x0u;

                do
                {
                    Interrupts.Poll(c, m);
                    c.S1 = mem.ReadU32(c.S1);
                    c.S5 = mem.ReadU8(c.S1 + 0xC);
                    c.V1 = mem.ReadU8(c.S1 + 0x18);
                    c.V0 = mem.ReadU8(c.S1 + 0x30);
                    mem.WriteU8(c.S1 + 0x18, (byte)c.S5);
                    c.S5 = mem.ReadU8(c.S1 + 0x24);
                    c.S4 = c.S4 + 0x1;
                    mem.WriteU8(c.S1 + 0x24, (byte)c.V0);
                    c.V0 = (c.S4 < 0x6) ? 1u : 0u;
                    mem.WriteU8(c.S1 + 0xC, (byte)c.V1);
                    mem.WriteU8(c.S1 + 0x30, (byte)c.S5);
                    c.S1 = mem.ReadU32(c.S1);
                } while (c.V0 != 0);

                // S1 now sits just past the twelve nodes. That pointer, which is 0 if the list
                // ends there, is stored at +0x90 as the start of the tail used by steps 3 and 4.
                if (c.S1 == 0x0u)
                {
                    mem.WriteU32(c.S3 + 0x90, c.S1);
                }
                else
                {
                    mem.WriteU32(c.S3 + 0x90, c.S1);
                    c.V1 = 0x8u;

                    // Each tail node gets +0x32 = 8 and +0x26 = the record's +0x24 plus 8. The
                    // walk stops at a null link.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.S3 + 0x24);
                        mem.WriteU16(c.S1 + 0x32, (ushort)c.V1);
                        c.V0 = c.V0 + 0x8;
                        mem.WriteU16(c.S1 + 0x26, (ushort)c.V0);
                        c.S1 = mem.ReadU32(c.S1);
                    } while (c.S1 != 0x0u);
                }

                // The halfword table at 0x80180BF8, indexed by the halfword at +0x30 with two
                // bytes per entry, supplies the step 2 countdown stored in +0x80. +0x8C = 0x18 and
                // +0x8E = 0 prime the step 3 counters.
                c.V0 = mem.ReadU16(c.S3 + 0x30);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V1 = mem.ReadU16(c.At + 0xBF8);
                c.V0 = 0x18u;
                mem.WriteU16(c.S3 + 0x8C, (ushort)c.V0);
                mem.WriteU16(c.S3 + 0x8E, (ushort)0);
                mem.WriteU16(c.S3 + 0x80, (ushort)c.V1);
                goto L_0x7;
            }

            // Step 1 calls BO0_AnimateEntity with 0x80180D48 and the record. When it returns 0,
            // func_801C0134 is called with 2, and a Random_bo0 value masked to 0..7 is stored at
            // +0x50.
            L_0x1:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xD48;
            c.A1 = c.S3;
            c.RA = 0x801AEBA0;
            BO0_AnimateEntity(c, m);
            if (c.V0 == 0)
            {
                c.A0 = 0x2u;
                c.RA = 0x801AEBB0;
                func_801C0134(c, m);
                c.RA = 0x801AEBB8;
                Random_bo0(c, m);
                c.V0 = c.V0 & 0x7;
                mem.WriteU16(c.S3 + 0x50, (ushort)c.V0);
            }

            // Ramps +0x1C (signed) by 0x10 while it is below 0x100. Starting from 0 it reaches
            // 0x100 after 16 frames (0xF0 + 0x10); after that the test fails and the value holds.
            // Step 2 repeats the same ramp.
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x1C);
            c.V1 = c.V0;
            c.V0 = ((int)c.V1 < 0x100) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 + 0x10;
                goto L_0x7;
            }

            c.V0 = c.V1 + 0x10;
            mem.WriteU16(c.S3 + 0x1C, (ushort)c.V0);
            goto L_0x7;

            // Step 2 animates with 0x80180D50, the same argument step 4 uses.
            L_0x2:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xD50;
            c.A1 = c.S3;
            c.RA = 0x801AEBF0;
            BO0_AnimateEntity(c, m);
            // Counting happens only when the byte at +0x86 of the +0xA4 pointer is nonzero. While
            // +0x80 is nonzero it is decremented and the frame ends here, skipping the ramp and
            // the flag check. When +0x80 is zero, the step index advances to 3.
            c.V0 = mem.ReadU8(c.S0 + 0x86);
            if (c.V0 != 0)
            {
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x80);
                if (c.V0 == 0)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 0x1;
                    mem.WriteU16(c.S3 + 0x80, (ushort)c.V0);
                    goto L_0x7;
                }

                c.V0 = mem.ReadU16(c.S3 + 0x2C);
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.S3 + 0x2C, (ushort)c.V0);
            }

            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x1C);
            c.V1 = c.V0;
            c.V0 = ((int)c.V1 < 0x100) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 + 0x10;
            }
            else
            {
                c.V0 = c.V1 + 0x10;
                mem.WriteU16(c.S3 + 0x1C, (ushort)c.V0);
            }

            // A nonzero word at 0x80180BA8 destroys the record; otherwise the frame ends.
            c.V0 = 0x80180000;
            c.V0 = mem.ReadU32(c.V0 + 0xBA8);
            if (c.V0 != 0)
            {
                goto L_0x6;
            }

            goto L_0x7;

            // Step 3 copies 0x5C bytes to SP+0x10 from the block at the pointer stored at
            // 0x8006C37C, starting 4 bytes in. It makes five 16-byte moves while A2 runs from P+4
            // to P+0x54, then copies 12 more bytes from P+0x54.
            L_0x3:
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3C84);
            c.A3 = c.SP + 0x10;
            c.A2 = c.V0 + 0x4;
            c.T0 = c.V0 + 0x54;

            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A2);
                c.V1 = mem.ReadU32(c.A2 + 0x4);
                c.A0 = mem.ReadU32(c.A2 + 0x8);
                c.A1 = mem.ReadU32(c.A2 + 0xC);
                mem.WriteU32(c.A3, c.V0);
                mem.WriteU32(c.A3 + 0x4, c.V1);
                mem.WriteU32(c.A3 + 0x8, c.A0);
                mem.WriteU32(c.A3 + 0xC, c.A1);
                c.A2 = c.A2 + 0x10;
                if (c.A2 == c.T0)
                {
                    break;
                }

                c.A3 = c.A3 + 0x10;
            }

            c.A3 = c.A3 + 0x10;
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 0x4);
            c.A0 = mem.ReadU32(c.A2 + 0x8);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 0x4, c.V1);
            mem.WriteU32(c.A3 + 0x8, c.A0);
            // The copied halfword at SP+0x18 (block offset 0xC) picks the +0x1A value for the
            // nodes: 0x104 when it is nonzero, 0x100 when it is zero.
            c.V0 = (uint)(short)mem.ReadU16(c.SP + 0x18);
            if (c.V0 == 0)
            {
                c.T2 = 0x100u;
            }
            else
            {
                c.T2 = 0x100u;
                c.T2 = 0x104u;
            }

            // T1 is the record's +0x6, with any signed value above 0xF0 capped to 0xF0. A2 is the
            // unsigned halfword at +0x2.
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x6);
            c.S1 = mem.ReadU32(c.S3 + 0x90);
            c.A2 = mem.ReadU16(c.S3 + 0x2);
            c.T1 = c.V0;
            c.V0 = ((int)c.T1 < 0xF1) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.T1 = 0xF0u;
            }

            // Countdown: each frame +0x8C drops by 1 and +0x8E rises by 2, until +0x8C is 0. After
            // k frames from step 0's priming they are 0x18 - k and 2k.
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x8C);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = mem.ReadU16(c.S3 + 0x8E);
                c.V1 = c.V1 - 0x1;
                mem.WriteU16(c.S3 + 0x8C, (ushort)c.V1);
                c.V0 = c.V0 + 0x2;
                mem.WriteU16(c.S3 + 0x8E, (ushort)c.V0);
            }

            // First tail node. Its bytes span A2 - 0x18 .. A2 across and 0 .. T1 down. Its
            // halfword pairs put the shared edge at A2 and the outer edge at A2 minus +0x8C. The
            // second halfword is -(+0x8E) at +0xA/+0x16 and T1 at +0x22/+0x2E. With A2 = 0x80 and
            // k = 8, the node spans 0x70..0x80 with a top of -0x10.
            c.V1 = c.A2;
            c.V0 = c.V1 - 0x18;
            c.A0 = c.T1;
            mem.WriteU16(c.S1 + 0x1A, (ushort)c.T2);
            mem.WriteU8(c.S1 + 0x24, (byte)c.V0);
            mem.WriteU8(c.S1 + 0xC, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x30, (byte)c.V1);
            mem.WriteU8(c.S1 + 0x18, (byte)c.V1);
            mem.WriteU8(c.S1 + 0x19, (byte)0);
            mem.WriteU8(c.S1 + 0xD, (byte)0);
            mem.WriteU8(c.S1 + 0x31, (byte)c.A0);
            mem.WriteU8(c.S1 + 0x25, (byte)c.A0);
            c.V0 = mem.ReadU16(c.S3 + 0x8C);
            mem.WriteU16(c.S1 + 0x2C, (ushort)c.A2);
            mem.WriteU16(c.S1 + 0x14, (ushort)c.A2);
            c.V0 = c.A2 - c.V0;
            mem.WriteU16(c.S1 + 0x20, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x8, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 0x8E);
            c.A1 = 0x2u;
            mem.WriteU16(c.S1 + 0x2E, (ushort)c.T1);
            mem.WriteU16(c.S1 + 0x22, (ushort)c.T1);
            mem.WriteU16(c.S1 + 0x32, (ushort)c.A1);
            c.V0 = 0x0u - c.V0;
            mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0xA, (ushort)c.V0);
            // The second tail node mirrors the first about A2. Its bytes run A2 .. A2 + 0x18, its
            // first halfwords are A2 at +0x8/+0x20 and A2 plus +0x8C at +0x14/+0x2C, and it keeps
            // the same second halfwords and +0x32 = 2.
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 0x18;
            mem.WriteU16(c.S1 + 0x1A, (ushort)c.T2);
            mem.WriteU8(c.S1 + 0x24, (byte)c.V1);
            mem.WriteU8(c.S1 + 0xC, (byte)c.V1);
            mem.WriteU8(c.S1 + 0x30, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x18, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x19, (byte)0);
            mem.WriteU8(c.S1 + 0xD, (byte)0);
            mem.WriteU8(c.S1 + 0x31, (byte)c.A0);
            mem.WriteU8(c.S1 + 0x25, (byte)c.A0);
            mem.WriteU16(c.S1 + 0x20, (ushort)c.A2);
            mem.WriteU16(c.S1 + 0x8, (ushort)c.A2);
            c.V0 = mem.ReadU16(c.S3 + 0x8C);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 0x8E);
            mem.WriteU16(c.S1 + 0x2E, (ushort)c.T1);
            mem.WriteU16(c.S1 + 0x22, (ushort)c.T1);
            mem.WriteU16(c.S1 + 0x32, (ushort)c.A1);
            c.V0 = 0x0u - c.V0;
            mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0xA, (ushort)c.V0);
            // Once +0x8C reaches 0, the function pointer at 0x8003C7DC is called with 0x7CA. The
            // seven halfwords at +0x94..+0xA0 are then seeded with 0, -0x20, -0x40, -0x60, -0x80,
            // -0xA0 and -0xC0, and the step index moves to 4.
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x8C);
            if (c.V0 != 0)
            {
                goto L_0x7;
            }

            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x7CAu;
            c.RA = 0x801AEE04;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0xFFE0u;
            mem.WriteU16(c.S3 + 0x96, (ushort)c.V0);
            c.V0 = 0xFFC0u;
            mem.WriteU16(c.S3 + 0x98, (ushort)c.V0);
            c.V0 = 0xFFA0u;
            mem.WriteU16(c.S3 + 0x9A, (ushort)c.V0);
            c.V0 = 0xFF80u;
            mem.WriteU16(c.S3 + 0x9C, (ushort)c.V0);
            c.V0 = 0xFF60u;
            mem.WriteU16(c.S3 + 0x9E, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 0x2C);
            c.V1 = 0xFFFFFF40u;
            mem.WriteU16(c.S3 + 0x94, (ushort)0);
            mem.WriteU16(c.S3 + 0xA0, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S3 + 0x2C, (ushort)c.V0);
            goto L_0x7;

            // Step 4 calls BO0_AnimateEntity with 0x80180D50. Then each of the seven offsets
            // v0..v6 at +0x94..+0xA0 advances by 8, 7, 6, 5, 4, 3 and 2 respectively, so offsets
            // that start lower also climb more slowly.
            L_0x4:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xD50;
            c.A1 = c.S3;
            c.RA = 0x801AEE58;
            BO0_AnimateEntity(c, m);
            c.FP = c.S3 + 0x94;
            c.S4 = 0x0u;
            c.A0 = 0x280u;
            c.V0 = mem.ReadU16(c.S3 + 0x94);
            c.V1 = mem.ReadU16(c.S3 + 0x98);
            c.V0 = c.V0 + 0x8;
            mem.WriteU16(c.S3 + 0x94, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 0x96);
            c.V1 = c.V1 + 0x6;
            mem.WriteU16(c.S3 + 0x98, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S3 + 0x9C);
            c.V0 = c.V0 + 0x7;
            mem.WriteU16(c.S3 + 0x96, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 0x9A);
            c.V1 = c.V1 + 0x4;
            mem.WriteU16(c.S3 + 0x9C, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S3 + 0xA0);
            c.V0 = c.V0 + 0x5;
            mem.WriteU16(c.S3 + 0x9A, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 0x9E);
            c.V1 = c.V1 + 0x2;
            mem.WriteU16(c.S3 + 0xA0, (ushort)c.V1);
            c.V0 = c.V0 + 0x3;
            mem.WriteU16(c.S3 + 0x9E, (ushort)c.V0);

            // Caps each of the seven signed offsets at 0x280. FP walks them two bytes at a time
            // and is reset to +0x94 afterwards.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)(short)mem.ReadU16(c.FP);
                c.V0 = ((int)c.V0 < 0x281) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.S4 = c.S4 + 0x1;
                }
                else
                {
                    c.S4 = c.S4 + 0x1;
                    mem.WriteU16(c.FP, (ushort)c.A0);
                }

                c.V0 = (c.S4 < 0x7) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }

                c.FP = c.FP + 0x2;
            }

            c.FP = c.FP + 0x2;
            c.FP = c.S3 + 0x94;
            c.A3 = c.SP + 0x10;
            c.S1 = mem.ReadU32(c.S3 + 0x7C);
            // Makes the same 0x5C-byte copy and +0x1A choice (T2) as step 3. Here T1 is the
            // record's +0x6 without the 0xF0 cap.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3C84);
            c.T1 = mem.ReadU16(c.S3 + 0x6);
            c.A2 = c.V0 + 0x4;
            c.T0 = c.V0 + 0x54;

            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A2);
                c.V1 = mem.ReadU32(c.A2 + 0x4);
                c.A0 = mem.ReadU32(c.A2 + 0x8);
                c.A1 = mem.ReadU32(c.A2 + 0xC);
                mem.WriteU32(c.A3, c.V0);
                mem.WriteU32(c.A3 + 0x4, c.V1);
                mem.WriteU32(c.A3 + 0x8, c.A0);
                mem.WriteU32(c.A3 + 0xC, c.A1);
                c.A2 = c.A2 + 0x10;
                if (c.A2 == c.T0)
                {
                    break;
                }

                c.A3 = c.A3 + 0x10;
            }

            c.A3 = c.A3 + 0x10;
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 0x4);
            c.A0 = mem.ReadU32(c.A2 + 0x8);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 0x4, c.V1);
            mem.WriteU32(c.A3 + 0x8, c.A0);
            c.V0 = (uint)(short)mem.ReadU16(c.SP + 0x18);
            if (c.V0 == 0)
            {
                c.T2 = 0x100u;
            }
            else
            {
                c.T2 = 0x100u;
                c.T2 = 0x104u;
            }

            // S0 walks the tail from +0x90 while S1 walks the list from +0x7C. T0 = 0xF0 and A3 =
            // 0x100 are the clamp limits used below.
            c.S0 = mem.ReadU32(c.S3 + 0x90);
            c.S4 = 0x0u;
            c.T0 = 0xF0u;
            c.A3 = 0x100u;

            // Six bands, one for each adjacent offset pair (v_i, v_i+1). Each band places two
            // nodes of each list, so twelve nodes per list are placed in all.
            do
            {
                Interrupts.Poll(c, m);
                c.A1 = mem.ReadU16(c.FP);
                c.FP = c.FP + 0x2;
                c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0x6);
                // The upper edge is S7 = y - v_i, where y is +0x6, but it never goes above y. If
                // the 16-bit difference exceeds y (v_i negative), S7 becomes y. With y = 0xA0, v_i
                // = 0x30 gives 0x70 and v_i = -0x20 gives 0xA0.
                c.V0 = c.T1 - c.A1;
                c.S7 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V1 = c.A0;
                }
                else
                {
                    c.V1 = c.A0;
                    c.S7 = c.V1;
                }

                // The lower edge is S6 = y - v_i+1, with the same cap. v_i+1 is kept at SP+0x70
                // and sign-extended v_i at SP+0xA8, because T4 is reused inside the inner loop.
                c.T4 = mem.ReadU16(c.FP);
                c.V0 = c.T1 - c.T4;
                c.S6 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    mem.WriteU16(c.SP + 0x70, (ushort)c.T4);
                }
                else
                {
                    mem.WriteU16(c.SP + 0x70, (ushort)c.T4);
                    c.S6 = c.V1;
                }

                // Inner loop over two nodes (V1 = 0, 1). S2 = V1 << 11 adds 0x800 to each angle
                // for the second node. S5 starts at +0x2 minus 0x18 and grows by 0x30, so it is
                // +0x2 - 0x18 and then +0x2 + 0x18.
                c.V1 = 0x0u;
                c.V0 = c.A1 << 16;
                c.A2 = mem.ReadU16(c.S3 + 0x2);
                c.V0 = (uint)((int)c.V0 >> 16);
                mem.WriteU32(c.SP + 0xA8, c.V0);
                c.S5 = c.A2 - 0x18;

                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.T4 = mem.ReadU32(c.SP + 0xA8);
                    c.S2 = c.V1 << 11;
                    // Head node: the second halfwords take S7 at +0xA/+0x16 and S6 at +0x22/+0x2E.
                    // The first halfwords at +0x14/+0x2C stay fixed at A2.
                    mem.WriteU16(c.S1 + 0x16, (ushort)c.S7);
                    mem.WriteU16(c.S1 + 0xA, (ushort)c.S7);
                    mem.WriteU16(c.S1 + 0x2E, (ushort)c.S6);
                    mem.WriteU16(c.S1 + 0x22, (ushort)c.S6);
                    mem.WriteU16(c.S1 + 0x2C, (ushort)c.A2);
                    mem.WriteU16(c.S1 + 0x14, (ushort)c.A2);
                    // V1, A2, A3, T0, T1 and T2 are spilled to SP+0xC8..0xDC and reloaded after
                    // each rcos call. This way the loop's values do not depend on what rcos leaves
                    // in those registers.
                    mem.WriteU32(c.SP + 0xC8, c.V1);
                    mem.WriteU32(c.SP + 0xCC, c.A2);
                    mem.WriteU32(c.SP + 0xD0, c.A3);
                    mem.WriteU32(c.SP + 0xD4, c.T0);
                    mem.WriteU32(c.SP + 0xD8, c.T1);
                    mem.WriteU32(c.SP + 0xDC, c.T2);
                    // The angle is v_i * 24 (via <<1, +, <<3) plus S2. For v_i = 0x10 on the
                    // second node that is 0x180 + 0x800 = 0x980.
                    c.A0 = c.T4 << 1;
                    c.A0 = c.A0 + c.T4;
                    c.A0 = c.A0 << 3;
                    c.A0 = c.A0 + c.S2;
                    c.RA = 0x801AF01C;
                    SoTN_main.rcos(c, m);
                    c.V1 = mem.ReadU32(c.SP + 0xC8);
                    c.A2 = mem.ReadU32(c.SP + 0xCC);
                    c.A3 = mem.ReadU32(c.SP + 0xD0);
                    c.T0 = mem.ReadU32(c.SP + 0xD4);
                    c.T1 = mem.ReadU32(c.SP + 0xD8);
                    c.T2 = mem.ReadU32(c.SP + 0xDC);
                    // Divides the rcos result by 1024 (signed), rounding toward zero: adding 0x3FF
                    // to negative values before the shift turns -1 into 0 rather than -1. The
                    // quotient plus S5 becomes the first halfword at +0x8.
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 0x3FF;
                    }

                    c.V0 = (uint)((int)c.V0 >> 10);
                    c.V0 = c.S5 + c.V0;
                    mem.WriteU16(c.S1 + 0x8, (ushort)c.V0);
                    c.T4 = mem.ReadU16(c.SP + 0x70);
                    mem.WriteU32(c.SP + 0xC8, c.V1);
                    mem.WriteU32(c.SP + 0xCC, c.A2);
                    mem.WriteU32(c.SP + 0xD0, c.A3);
                    mem.WriteU32(c.SP + 0xD4, c.T0);
                    mem.WriteU32(c.SP + 0xD8, c.T1);
                    mem.WriteU32(c.SP + 0xDC, c.T2);
                    // The same calculation with v_i+1 gives the first halfword at +0x20, so +0x8
                    // and +0x20 can differ.
                    c.V0 = c.T4 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 3;
                    c.A0 = c.A0 + c.S2;
                    c.RA = 0x801AF084;
                    SoTN_main.rcos(c, m);
                    c.V1 = mem.ReadU32(c.SP + 0xC8);
                    c.A2 = mem.ReadU32(c.SP + 0xCC);
                    c.A3 = mem.ReadU32(c.SP + 0xD0);
                    c.T0 = mem.ReadU32(c.SP + 0xD4);
                    c.T1 = mem.ReadU32(c.SP + 0xD8);
                    c.T2 = mem.ReadU32(c.SP + 0xDC);
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 0x3FF;
                    }

                    c.V0 = (uint)((int)c.V0 >> 10);
                    c.V0 = c.S5 + c.V0;
                    mem.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                    // The tail node takes the head node's geometry as bytes: first bytes S5 and
                    // A2, second bytes S7 and S6, and +0x1A = T2. The four word copies that follow
                    // bring over each halfword pair at +0x8, +0x14, +0x20 and +0x2C.
                    c.V0 = c.S5;
                    mem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0xC, (byte)c.V0);
                    c.V0 = c.A2;
                    mem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                    c.V0 = c.S7;
                    mem.WriteU8(c.S0 + 0x19, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0xD, (byte)c.V0);
                    c.V0 = c.S6;
                    mem.WriteU16(c.S0 + 0x1A, (ushort)c.T2);
                    mem.WriteU8(c.S0 + 0x31, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x25, (byte)c.V0);
                    c.V0 = mem.ReadU32(c.S1 + 0x8);
                    mem.WriteU32(c.S0 + 0x8, c.V0);
                    c.V0 = mem.ReadU32(c.S1 + 0x14);
                    mem.WriteU32(c.S0 + 0x14, c.V0);
                    c.V0 = mem.ReadU32(c.S1 + 0x20);
                    mem.WriteU32(c.S0 + 0x20, c.V0);
                    c.V0 = mem.ReadU32(c.S1 + 0x2C);
                    mem.WriteU32(c.S0 + 0x2C, c.V0);
                    // Clamps the tail node. A negative S7 zeroes the second bytes at +0xD/+0x19
                    // and the halfwords at +0xA/+0x16. An S6 above 0xF0 sets the second bytes at
                    // +0x25/+0x31 and the halfwords at +0x22/+0x2E to 0xF0.
                    c.V0 = c.S7 << 16;
                    if ((int)c.V0 >= 0)
                    {
                        c.V0 = c.S6 << 16;
                    }
                    else
                    {
                        c.V0 = c.S6 << 16;
                        mem.WriteU8(c.S0 + 0x19, (byte)0);
                        mem.WriteU8(c.S0 + 0xD, (byte)0);
                        mem.WriteU16(c.S0 + 0x16, (ushort)0);
                        mem.WriteU16(c.S0 + 0xA, (ushort)0);
                    }

                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 0xF1) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        mem.WriteU8(c.S0 + 0x31, (byte)c.T0);
                        mem.WriteU8(c.S0 + 0x25, (byte)c.T0);
                        mem.WriteU16(c.S0 + 0x2E, (ushort)c.T0);
                        mem.WriteU16(c.S0 + 0x22, (ushort)c.T0);
                    }

                    // A first halfword above 0x100 at +0x8 or +0x14 is set to 0x100 together with
                    // its partner at +0x20 or +0x2C, and their bytes become 0xFF. A negative one
                    // is zeroed together with its partner and bytes. For example, +0x8 = 0x130
                    // becomes 0x100, with +0x20 = 0x100 and bytes +0xC/+0x24 = 0xFF.
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x8);
                    c.V0 = ((int)c.V0 < 0x101) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0xFFu;
                    }
                    else
                    {
                        c.V0 = 0xFFu;
                        mem.WriteU16(c.S0 + 0x20, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 0x8, (ushort)c.A3);
                        mem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0xC, (byte)c.V0);
                    }

                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x14);
                    c.V0 = ((int)c.V0 < 0x101) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0xFFu;
                    }
                    else
                    {
                        c.V0 = 0xFFu;
                        mem.WriteU16(c.S0 + 0x2C, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 0x14, (ushort)c.A3);
                        mem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                    }

                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x8);
                    if ((int)c.V0 < 0)
                    {
                        mem.WriteU16(c.S0 + 0x20, (ushort)0);
                        mem.WriteU16(c.S0 + 0x8, (ushort)0);
                        mem.WriteU8(c.S0 + 0x24, (byte)0);
                        mem.WriteU8(c.S0 + 0xC, (byte)0);
                    }

                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x14);
                    if ((int)c.V0 >= 0)
                    {
                        c.V0 = 0x5u;
                    }
                    else
                    {
                        c.V0 = 0x5u;
                        mem.WriteU16(c.S0 + 0x2C, (ushort)0);
                        mem.WriteU16(c.S0 + 0x14, (ushort)0);
                        mem.WriteU8(c.S0 + 0x30, (byte)0);
                        mem.WriteU8(c.S0 + 0x18, (byte)0);
                    }

                    // Only the last band (S4 = 5) gets +0x32 = 8 on its tail nodes; earlier bands
                    // get 0.
                    if (c.S4 != c.V0)
                    {
                        mem.WriteU16(c.S0 + 0x32, (ushort)0);
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 0x32, (ushort)0);
                        c.V0 = 0x8u;
                        mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    }

                    // Both lists advance together, one node per inner pass.
                    c.V1 = c.V1 + 0x1;
                    c.V0 = (c.V1 < 0x2) ? 1u : 0u;
                    c.S0 = mem.ReadU32(c.S0);
                    c.S1 = mem.ReadU32(c.S1);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.S5 = c.S5 + 0x30;
                }

                c.S5 = c.S5 + 0x30;
                c.S4 = c.S4 + 0x1;
                c.V0 = (c.S4 < 0x6) ? 1u : 0u;
            } while (c.V0 != 0);

            // Derives byte +0x47 from v1 (+0x96), v5 (+0x9E) and v6 (+0xA0), but only when v1 is
            // positive. T1 = v1 if v5 <= 0; otherwise T1 = v1 - v5, plus (v5 - v6)/2 when v6 is
            // positive. For example, v1 = 0x100, v5 = 0x80 and v6 = 0x40 give 0x80 + 0x20 = 0xA0.
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x96);
            if ((int)c.V0 <= 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0x9E);
                if ((int)c.A0 <= 0)
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.A1 = c.V1 - c.V0;
                    c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0xA0);
                    if ((int)c.V1 <= 0)
                    {
                        c.T1 = c.A1;
                        goto L_0x5;
                    }

                    c.T1 = c.A1;
                    c.V0 = c.A0 - c.V1;
                    c.V1 = c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    c.T1 = c.A1 + c.V0;
                    goto L_0x5;
                }

                c.T1 = c.V1;
            // T1 is then halved toward zero as a signed 16-bit value, and capped at 0xFF when
            // above 0x100; 0xA0 becomes 0x50.
            L_0x5:
                c.V1 = c.T1 << 16;
                c.V0 = (uint)((int)c.V1 >> 16);
                c.V1 = c.V1 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.T1 = c.V0;
                c.V0 = ((int)c.V0 < 0x101) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.T1 = 0xFFu;
                }

                // +0x47 keeps only the low byte of T1, and +0x12 becomes that byte minus v1: 0x50
                // - 0x100 = 0xFF50.
                c.V1 = mem.ReadU16(c.S3 + 0x96);
                mem.WriteU8(c.S3 + 0x47, (byte)c.T1);
                c.V0 = mem.ReadU8(c.S3 + 0x47);
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.S3 + 0x12, (ushort)c.V0);
            }

            // While v6 is positive, +0x1A drops by 2 per frame, stopping at 0. The record is
            // destroyed once v6 exceeds 0x200. Counting only the +2 added here from the seed of
            // -0xC0, that happens on the 353rd frame of step 4.
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0xA0);
            if ((int)c.V0 <= 0)
            {
                c.V0 = ((int)c.V0 < 0x201) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V0 < 0x201) ? 1u : 0u;
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x1A);
                if (c.V0 == 0)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 0x2;
                    mem.WriteU16(c.S3 + 0x1A, (ushort)c.V0);
                }

                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0xA0);
                c.V0 = ((int)c.V0 < 0x201) ? 1u : 0u;
            }

            if (c.V0 != 0)
            {
                goto L_0x7;
            }

            // DestroyEntity_bo0 receives the record. It is reached from step 0 on a -1 index, from
            // step 2 when the flag at 0x80180BA8 is set, and from step 4 once v6 passes 0x200.
            L_0x6:
            c.A0 = c.S3;
            c.RA = 0x801AF2E8;
            DestroyEntity_bo0(c, m);
        }

        // Common exit: restores RA, FP and S0..S7 from the frame and releases the 0x108 bytes.
        L_0x7:
        c.RA = mem.ReadU32(c.SP + 0x104);
        c.FP = mem.ReadU32(c.SP + 0x100);
        c.S7 = mem.ReadU32(c.SP + 0xFC);
        c.S6 = mem.ReadU32(c.SP + 0xF8);
        c.S5 = mem.ReadU32(c.SP + 0xF4);
        c.S4 = mem.ReadU32(c.SP + 0xF0);
        c.S3 = mem.ReadU32(c.SP + 0xEC);
        c.S2 = mem.ReadU32(c.SP + 0xE8);
        c.S1 = mem.ReadU32(c.SP + 0xE4);
        c.S0 = mem.ReadU32(c.SP + 0xE0);
        c.SP = c.SP + 0x108;
        return;
    }
}
