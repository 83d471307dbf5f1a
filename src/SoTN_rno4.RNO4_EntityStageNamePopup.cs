/*
 * Runs one frame of an entity that builds a popup box from a chain of 87 linked 52-byte nodes,
 * with the step in the halfword at entity offset 44 and the substep at offset 46 choosing what
 * each call does. Step 0 allocates and lays out the nodes and then falls into the same substep
 * table that step 1 uses, which collapses and regrows the box, fades one band up and back down,
 * and brings four other nodes in. Step 2 waits on a countdown. Step 3 fades nodes, hands the
 * strips to RNO4_StageNamePopupDissolver and closes the box until the entity destroys itself. The
 * handlers share state kept in the entity: node pointers at 124, 132, 136 and 140, a countdown
 * word at 128, and two levels at 144 and 146 that are written into node colour bytes. Every call
 * that does not destroy the entity ends by passing the step and the substep to FntPrint.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rno4
{
    /// <summary>
    /// Takes the entity pointer in A0 and keeps it in S2 for the whole call. Each handler below
    /// reads and writes that entity's fields, then jumps to L15 to print or to L14 to destroy.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO4_EntityStageNamePopup(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Reserves a 168-byte frame and saves S0 to S4 and RA at offsets 144 to 164. The exits
        // that go through L16 restore them from the same slots.
        c.SP = c.SP - 168;
        a.WriteU32(c.SP + 152, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 164, c.RA);
        a.WriteU32(c.SP + 160, c.S4);
        a.WriteU32(c.SP + 156, c.S3);
        a.WriteU32(c.SP + 148, c.S1);
        a.WriteU32(c.SP + 144, c.S0);
        c.A0 = a.ReadU16(c.S2 + 44);
        c.A2 = 1;
        // Step 1 skips the setup block and goes straight to the substep table after it.
        if (c.A0 == c.A2)
        {
            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
        }
        else
        {
            // The step is an unsigned halfword, so the only value below 2 other than 1 is 0, which
            // goes to setup at L0. Step 2 goes to L7 and step 3 to L8. Any larger step only
            // prints.
            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A1 = 2;
            }
            else
            {
                c.A1 = 2;
                if (c.A0 != 0)
                {
                    goto L15;
                }
                goto L0;
            }
            if (c.A0 == c.A1)
            {
                c.V0 = 3;
                goto L7;
            }
            c.V0 = 3;
            if (c.A0 != c.V0)
            {
                goto L15;
            }
            goto L8;
        L0:
            c.V0 = 2148073472;
            c.V0 = a.ReadU32(c.V0 + 30996);
            if (c.V0 != 0)
            {
                goto L14;
            }
            // This is the same byte that L6 sets to 1. Once any popup has reached L6, later popups
            // destroy themselves at this check.
            c.V0 = 2147745792;
            c.V0 = a.ReadU8(c.V0 - 16914);
            if (c.V0 != 0)
            {
                goto L14;
            }
            // Fills in the entity from a descriptor at a fixed address before any of its fields
            // are written here.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2828;
            c.RA = 2149389956;
            RNO4_InitializeEntity(c, m);
            // Calls the function pointer stored at a fixed address with 4 and 87. The count 87
            // equals the nodes the setup below fills: 4 + 2 + 1 + 40 + 40.
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = 87;
            c.RA = 2149389980;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extends the low 16 bits of the result. A result of 0xFFFF becomes -1, and the
            // entity then destroys itself.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L14;
            }
            // Computes index*52 with shifts and adds, as ((a*2+a)*4+a)*4. For index 3 that gives
            // 156, which is added to a fixed base to get the first node.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S2 + 52);
            c.V1 = 8388608;
            // Stores the index at 100, the first node at 124, and sets bit 0x800000 in the flags
            // word at 52.
            a.WriteU32(c.S2 + 100, c.A0);
            a.WriteU32(c.S2 + 124, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0)
            {
                a.WriteU32(c.S2 + 52, c.V0);
            }
            else
            {
                // Follows the next pointer at node offset 0 and sets the halfword at 50 to 8 on
                // every node. The walk stops at a zero link.
                a.WriteU32(c.S2 + 52, c.V0);
                c.V0 = 8;
                do
                {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // Each pass of the next loop fills two nodes. The left one spans x 12 to 128 and the
            // right one x 128 to 244, both over y 157 to 197. Their horizontal texture bytes run 4
            // to 120 and 8 to 124.
            c.S0 = a.ReadU32(c.S2 + 124);
            c.S1 = 0;
            c.S3 = 17;
            c.T7 = 415;
            c.T2 = 4;
            c.T1 = 120;
            c.T0 = 40;
            c.A3 = 12;
            c.A2 = 157;
            c.A1 = 128;
            c.A0 = 197;
            c.V1 = 8;
            c.V0 = 192;
            while (true)
            {
                Interrupts.Poll(c, m);
                // V0 is reset to 192 at the end of each pass. The halfword at 38 therefore gets
                // 192 on the first pass and 191 on the second.
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                c.T4 = 124;
                c.T6 = 64;
                c.T3 = 104;
                a.WriteU16(c.S0 + 26, (ushort)c.S3);
                a.WriteU16(c.S0 + 14, (ushort)c.T7);
                a.WriteU8(c.S0 + 36, (byte)c.T2);
                a.WriteU8(c.S0 + 12, (byte)c.T2);
                a.WriteU8(c.S0 + 48, (byte)c.T1);
                a.WriteU8(c.S0 + 24, (byte)c.T1);
                a.WriteU8(c.S0 + 25, (byte)0);
                a.WriteU8(c.S0 + 13, (byte)0);
                a.WriteU8(c.S0 + 49, (byte)c.T0);
                a.WriteU8(c.S0 + 37, (byte)c.T0);
                a.WriteU16(c.S0 + 8, (ushort)c.A3);
                a.WriteU16(c.S0 + 32, (ushort)c.A3);
                a.WriteU16(c.S0 + 10, (ushort)c.A2);
                a.WriteU16(c.S0 + 22, (ushort)c.A2);
                a.WriteU16(c.S0 + 20, (ushort)c.A1);
                a.WriteU16(c.S0 + 44, (ushort)c.A1);
                a.WriteU16(c.S0 + 34, (ushort)c.A0);
                a.WriteU16(c.S0 + 46, (ushort)c.A0);
                a.WriteU16(c.S0 + 38, (ushort)c.V0);
                a.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.S0 = a.ReadU32(c.S0);
                c.T5 = 244;
                a.WriteU16(c.S0 + 26, (ushort)c.S3);
                a.WriteU16(c.S0 + 14, (ushort)c.T7);
                a.WriteU8(c.S0 + 36, (byte)c.V1);
                a.WriteU8(c.S0 + 12, (byte)c.V1);
                a.WriteU8(c.S0 + 48, (byte)c.T4);
                a.WriteU8(c.S0 + 24, (byte)c.T4);
                a.WriteU8(c.S0 + 25, (byte)c.T6);
                a.WriteU8(c.S0 + 13, (byte)c.T6);
                a.WriteU8(c.S0 + 49, (byte)c.T3);
                a.WriteU8(c.S0 + 37, (byte)c.T3);
                a.WriteU16(c.S0 + 8, (ushort)c.A1);
                a.WriteU16(c.S0 + 32, (ushort)c.A1);
                a.WriteU16(c.S0 + 10, (ushort)c.A2);
                a.WriteU16(c.S0 + 38, (ushort)c.V0);
                // S1 is tested after it is incremented, so the loop runs exactly two passes and
                // fills four nodes.
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                a.WriteU16(c.S0 + 22, (ushort)c.A2);
                a.WriteU16(c.S0 + 20, (ushort)c.T5);
                a.WriteU16(c.S0 + 44, (ushort)c.T5);
                a.WriteU16(c.S0 + 34, (ushort)c.A0);
                a.WriteU16(c.S0 + 46, (ushort)c.A0);
                a.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = 192;
            }
            c.V0 = 192;
            c.S1 = 0;
            c.T8 = 17;
            c.S4 = 415;
            c.T2 = 17;
            c.A2 = 413;
            c.V0 = 4;
            // S0 now points at the fifth node. It is stored at 136 as the two-node band that L3
            // and L4 fade. Both nodes repeat the same halves, with 191 at 38 and 413 at 14.
            a.WriteU32(c.S2 + 136, c.S0);
            a.WriteU8(c.S0 + 36, (byte)c.V0);
            a.WriteU8(c.S0 + 12, (byte)c.V0);
            c.V0 = 120;
            c.T1 = 40;
            c.A1 = 12;
            c.A0 = 157;
            a.WriteU8(c.S0 + 48, (byte)c.V0);
            a.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 128;
            c.V1 = 197;
            c.T0 = 191;
            c.A3 = 8;
            a.WriteU16(c.S0 + 26, (ushort)c.T2);
            a.WriteU16(c.S0 + 14, (ushort)c.A2);
            a.WriteU8(c.S0 + 25, (byte)0);
            a.WriteU8(c.S0 + 13, (byte)0);
            a.WriteU8(c.S0 + 49, (byte)c.T1);
            a.WriteU8(c.S0 + 37, (byte)c.T1);
            a.WriteU16(c.S0 + 8, (ushort)c.A1);
            a.WriteU16(c.S0 + 32, (ushort)c.A1);
            a.WriteU16(c.S0 + 10, (ushort)c.A0);
            a.WriteU16(c.S0 + 22, (ushort)c.A0);
            a.WriteU16(c.S0 + 20, (ushort)c.V0);
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            a.WriteU16(c.S0 + 34, (ushort)c.V1);
            a.WriteU16(c.S0 + 46, (ushort)c.V1);
            a.WriteU16(c.S0 + 38, (ushort)c.T0);
            a.WriteU16(c.S0 + 50, (ushort)c.A3);
            c.S0 = a.ReadU32(c.S0);
            // T4, T6, T3 and T5 still hold 124, 64, 104 and 244 from the first loop, and the sixth
            // node reuses them.
            c.T7 = 12;
            a.WriteU16(c.S0 + 14, (ushort)c.A2);
            c.A2 = 8;
            a.WriteU16(c.S0 + 26, (ushort)c.T2);
            a.WriteU8(c.S0 + 36, (byte)c.A2);
            a.WriteU8(c.S0 + 12, (byte)c.A2);
            a.WriteU8(c.S0 + 48, (byte)c.T4);
            a.WriteU8(c.S0 + 24, (byte)c.T4);
            a.WriteU8(c.S0 + 25, (byte)c.T6);
            a.WriteU8(c.S0 + 13, (byte)c.T6);
            a.WriteU8(c.S0 + 49, (byte)c.T3);
            a.WriteU8(c.S0 + 37, (byte)c.T3);
            a.WriteU16(c.S0 + 8, (ushort)c.V0);
            a.WriteU16(c.S0 + 32, (ushort)c.V0);
            a.WriteU16(c.S0 + 10, (ushort)c.A0);
            a.WriteU16(c.S0 + 22, (ushort)c.A0);
            a.WriteU16(c.S0 + 20, (ushort)c.T5);
            a.WriteU16(c.S0 + 44, (ushort)c.T5);
            a.WriteU16(c.S0 + 34, (ushort)c.V1);
            a.WriteU16(c.S0 + 46, (ushort)c.V1);
            a.WriteU16(c.S0 + 38, (ushort)c.T0);
            a.WriteU16(c.S0 + 50, (ushort)c.A3);
            c.S0 = a.ReadU32(c.S0);
            // The seventh node is stored at 132 and is the single box that L1, L2 and L13 reshape.
            // It starts at x 12 to 244 and y 155 to 199, with 3 in the byte at 7.
            c.S3 = 128;
            a.WriteU32(c.S2 + 132, c.S0);
            a.WriteU8(c.S0 + 12, (byte)0);
            c.V1 = a.ReadU8(c.S0 + 12);
            c.A3 = 4;
            a.WriteU8(c.S0 + 24, (byte)c.T6);
            c.A0 = a.ReadU8(c.S0 + 24);
            c.V0 = 3;
            a.WriteU8(c.S0 + 7, (byte)c.V0);
            c.V0 = 26;
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = 351;
            a.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = 192;
            a.WriteU8(c.S0 + 13, (byte)c.V0);
            a.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 255;
            a.WriteU8(c.S0 + 37, (byte)c.V0);
            a.WriteU8(c.S0 + 49, (byte)c.V0);
            c.V0 = 155;
            a.WriteU16(c.S0 + 10, (ushort)c.V0);
            a.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 199;
            a.WriteU16(c.S0 + 34, (ushort)c.V0);
            a.WriteU16(c.S0 + 46, (ushort)c.V0);
            c.V0 = 16;
            a.WriteU16(c.S0 + 8, (ushort)c.A1);
            a.WriteU16(c.S0 + 32, (ushort)c.A1);
            a.WriteU16(c.S0 + 20, (ushort)c.T5);
            a.WriteU16(c.S0 + 44, (ushort)c.T5);
            a.WriteU8(c.S0 + 4, (byte)c.V0);
            a.WriteU8(c.S0 + 5, (byte)c.T1);
            a.WriteU8(c.S0 + 36, (byte)c.V1);
            a.WriteU8(c.S0 + 48, (byte)c.A0);
            a.WriteU8(c.S0 + 6, (byte)0);
            // Copies the four bytes at 4 to 16 and the four at 28 to 40. This makes corner colours
            // pairwise equal: 16, 40, 0 and 8, 0, 56.
            c.V1 = a.ReadU32(c.S0 + 4);
            c.V0 = 56;
            a.WriteU8(c.S0 + 28, (byte)c.A2);
            a.WriteU8(c.S0 + 29, (byte)0);
            a.WriteU8(c.S0 + 30, (byte)c.V0);
            c.A0 = a.ReadU32(c.S0 + 28);
            c.V0 = 176;
            a.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = 29;
            a.WriteU16(c.S0 + 50, (ushort)c.V0);
            a.WriteU32(c.S0 + 16, c.V1);
            a.WriteU32(c.S0 + 40, c.A0);
            c.S0 = a.ReadU32(c.S0);
            c.A2 = 120;
            // From the eighth node, stored at 140, two loops of 40 passes each fill one strip per
            // pass. Each strip is one pixel tall: row S1 spans y 157+S1 to 158+S1. For example, S1
            // = 5 gives y 162 to 163.
            a.WriteU32(c.S2 + 140, c.S0);
            c.V1 = c.S1 + 157;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158;
                c.A1 = c.S1;
                c.V0 = c.S1 + 1;
                c.S1 = c.V0;
                c.V0 = c.S1;
                // The first loop covers the left half with vertical texture bytes S1 to S1+1. The
                // second loop covers the right half with 64+S1 to 65+S1.
                a.WriteU8(c.S0 + 49, (byte)c.V0);
                a.WriteU8(c.S0 + 37, (byte)c.V0);
                c.V0 = 168;
                a.WriteU16(c.S0 + 10, (ushort)c.V1);
                a.WriteU16(c.S0 + 22, (ushort)c.V1);
                // Sets the three colour bytes to 120, 120 and 168, then copies the word at 4 to
                // 16, 28 and 40 so all four corners match.
                a.WriteU8(c.S0 + 4, (byte)c.A2);
                a.WriteU8(c.S0 + 5, (byte)c.A2);
                a.WriteU8(c.S0 + 6, (byte)c.V0);
                c.V1 = a.ReadU32(c.S0 + 4);
                a.WriteU16(c.S0 + 34, (ushort)c.A0);
                a.WriteU16(c.S0 + 46, (ushort)c.A0);
                c.A0 = a.ReadU32(c.S0 + 4);
                a.WriteU8(c.S0 + 25, (byte)c.A1);
                a.WriteU8(c.S0 + 13, (byte)c.A1);
                c.A1 = a.ReadU32(c.S0 + 4);
                c.V0 = 192;
                a.WriteU16(c.S0 + 38, (ushort)c.V0);
                // Stops after the 40th strip, leaving S0 on the first node of the second run of
                // 40.
                c.V0 = (uint)((int)c.S1 < 40 ? 1 : 0);
                a.WriteU16(c.S0 + 26, (ushort)c.T8);
                a.WriteU16(c.S0 + 14, (ushort)c.S4);
                a.WriteU16(c.S0 + 8, (ushort)c.T7);
                a.WriteU16(c.S0 + 32, (ushort)c.T7);
                a.WriteU16(c.S0 + 20, (ushort)c.S3);
                a.WriteU16(c.S0 + 44, (ushort)c.S3);
                a.WriteU8(c.S0 + 12, (byte)c.A3);
                a.WriteU8(c.S0 + 36, (byte)c.A3);
                a.WriteU8(c.S0 + 48, (byte)c.A2);
                a.WriteU8(c.S0 + 24, (byte)c.A2);
                a.WriteU16(c.S0 + 50, (ushort)c.T7);
                a.WriteU32(c.S0 + 16, c.V1);
                a.WriteU32(c.S0 + 28, c.A0);
                a.WriteU32(c.S0 + 40, c.A1);
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.S1 + 157;
            }
            c.V1 = c.S1 + 157;
            c.S1 = 0;
            c.T4 = 17;
            c.T3 = 128;
            c.T2 = 244;
            c.T1 = 8;
            c.T0 = 124;
            c.A3 = 120;
            c.V1 = c.S1 + 157;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158;
                c.A1 = c.S1 + 64;
                c.V0 = 415;
                a.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = 168;
                a.WriteU16(c.S0 + 10, (ushort)c.V1);
                a.WriteU16(c.S0 + 22, (ushort)c.V1);
                a.WriteU8(c.S0 + 4, (byte)c.A3);
                a.WriteU8(c.S0 + 5, (byte)c.A3);
                a.WriteU8(c.S0 + 6, (byte)c.V0);
                c.V1 = a.ReadU32(c.S0 + 4);
                c.A2 = c.S1 + 65;
                a.WriteU16(c.S0 + 34, (ushort)c.A0);
                a.WriteU16(c.S0 + 46, (ushort)c.A0);
                c.A0 = a.ReadU32(c.S0 + 4);
                c.S1 = c.S1 + 1;
                a.WriteU8(c.S0 + 25, (byte)c.A1);
                a.WriteU8(c.S0 + 13, (byte)c.A1);
                c.A1 = a.ReadU32(c.S0 + 4);
                c.V0 = 192;
                a.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 12;
                a.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = (uint)((int)c.S1 < 40 ? 1 : 0);
                a.WriteU16(c.S0 + 26, (ushort)c.T4);
                a.WriteU16(c.S0 + 8, (ushort)c.T3);
                a.WriteU16(c.S0 + 32, (ushort)c.T3);
                a.WriteU16(c.S0 + 20, (ushort)c.T2);
                a.WriteU16(c.S0 + 44, (ushort)c.T2);
                a.WriteU8(c.S0 + 12, (byte)c.T1);
                a.WriteU8(c.S0 + 36, (byte)c.T1);
                a.WriteU8(c.S0 + 48, (byte)c.T0);
                a.WriteU8(c.S0 + 24, (byte)c.T0);
                a.WriteU8(c.S0 + 49, (byte)c.A2);
                a.WriteU8(c.S0 + 37, (byte)c.A2);
                a.WriteU32(c.S0 + 16, c.V1);
                a.WriteU32(c.S0 + 28, c.A0);
                a.WriteU32(c.S0 + 40, c.A1);
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.S1 + 157;
            }
            c.V1 = c.S1 + 157;
            c.V0 = 32;
            // Starts the countdown at 128 at 32, for the handler at L1.
            a.WriteU32(c.S2 + 128, c.V0);
        }
        // Substeps 5 and above skip the table and only print. Otherwise the word at a fixed table
        // plus substep*4 is compared with five fixed values, each of which selects one handler
        // below.
        c.V1 = a.ReadU16(c.S2 + 46);
        c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L15;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149318656;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU32(c.At + 17912);
        uint b = c.V0;
        if (b <= 2149391264)
        {
            if (b == 2149391184)
            {
                goto L1;
            }
            if (b == 2149391264)
            {
                goto L2;
            }
        }
        else
        {
            if (b == 2149391416)
            {
                goto L3;
            }
            if (b == 2149391560)
            {
                goto L4;
            }
            if (b == 2149391936)
            {
                goto L6;
            }
        }
        // A table word that matches none of the five values is called through Dispatcher.Call, and
        // the method returns right after.
        Dispatcher.Call(c, m, c.V0);
        return;
    L1:
        c.V0 = a.ReadU32(c.S2 + 128);
        if (c.V0 == 0)
        {
            c.V0 = c.V0 - 1;
        }
        else
        {
            c.V0 = c.V0 - 1;
            a.WriteU32(c.S2 + 128, c.V0);
            goto L15;
        }
        // Collapses node 132 to the single point (128, 177), sets its halfword at 50 to 21, and
        // advances the substep through L11.
        c.S0 = a.ReadU32(c.S2 + 132);
        c.V0 = 128;
        a.WriteU16(c.S0 + 32, (ushort)c.V0);
        a.WriteU16(c.S0 + 8, (ushort)c.V0);
        a.WriteU16(c.S0 + 44, (ushort)c.V0);
        a.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = 177;
        a.WriteU16(c.S0 + 22, (ushort)c.V0);
        a.WriteU16(c.S0 + 10, (ushort)c.V0);
        a.WriteU16(c.S0 + 46, (ushort)c.V0);
        a.WriteU16(c.S0 + 34, (ushort)c.V0);
        c.V0 = 21;
        a.WriteU16(c.S0 + 50, (ushort)c.V0);
        goto L11;
    L2:
        c.S0 = a.ReadU32(c.S2 + 132);
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 10);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < 156 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = 0;
        }
        else
        {
            c.A0 = 0;
            c.A0 = 1;
            c.V0 = a.ReadU16(c.S0 + 34);
            c.V1 = c.V1 - 4;
            a.WriteU16(c.S0 + 10, (ushort)c.V1);
            a.WriteU16(c.S0 + 22, (ushort)c.V1);
            c.V0 = c.V0 + 4;
            a.WriteU16(c.S0 + 34, (ushort)c.V0);
            a.WriteU16(c.S0 + 46, (ushort)c.V0);
        }
        // While the left x is at least 13, the left edge moves left 8 and the right edge right 8.
        // From (128, 177), 6 steps end at y 153 to 201 and 15 steps end at x 8 to 248.
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 8);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < 13 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = c.A0 & 255;
        }
        else
        {
            c.V0 = c.A0 & 255;
            c.A0 = c.A0 | 1;
            c.V0 = a.ReadU16(c.S0 + 20);
            c.V1 = c.V1 - 8;
            a.WriteU16(c.S0 + 8, (ushort)c.V1);
            a.WriteU16(c.S0 + 32, (ushort)c.V1);
            c.V0 = c.V0 + 8;
            a.WriteU16(c.S0 + 20, (ushort)c.V0);
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            c.V0 = c.A0 & 255;
        }
        // Only a call in which neither edge moved clears the countdown and both levels, and then
        // advances the substep.
        if (c.V0 != 0)
        {
            goto L15;
        }
        c.V0 = a.ReadU16(c.S2 + 46);
        a.WriteU32(c.S2 + 128, 0);
        a.WriteU16(c.S2 + 144, 0);
        a.WriteU16(c.S2 + 146, 0);
        goto L12;
    L3:
        c.V0 = a.ReadU16(c.S2 + 144);
        c.V0 = c.V0 + 3;
        a.WriteU16(c.S2 + 144, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.S1 = 0;
        }
        else
        {
            c.S1 = 0;
            c.V0 = a.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S2 + 46, (ushort)c.V0);
        }
        // Writes the low byte of the level into all twelve colour bytes of both band nodes at 136,
        // and sets their halfword at 50 to 117.
        c.S0 = a.ReadU32(c.S2 + 136);
        c.V1 = 117;
        a.WriteU16(c.S0 + 50, (ushort)c.V1);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU8(c.S2 + 144);
            c.S1 = c.S1 + 1;
            a.WriteU8(c.S0 + 42, (byte)c.V0);
            a.WriteU8(c.S0 + 41, (byte)c.V0);
            a.WriteU8(c.S0 + 40, (byte)c.V0);
            a.WriteU8(c.S0 + 30, (byte)c.V0);
            a.WriteU8(c.S0 + 29, (byte)c.V0);
            a.WriteU8(c.S0 + 28, (byte)c.V0);
            a.WriteU8(c.S0 + 18, (byte)c.V0);
            a.WriteU8(c.S0 + 17, (byte)c.V0);
            a.WriteU8(c.S0 + 16, (byte)c.V0);
            a.WriteU8(c.S0 + 6, (byte)c.V0);
            a.WriteU8(c.S0 + 5, (byte)c.V0);
            a.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                goto L15;
            }
            a.WriteU16(c.S0 + 50, (ushort)c.V1);
        }
    L4:
        c.V0 = a.ReadU16(c.S2 + 144);
        c.V0 = c.V0 - 2;
        a.WriteU16(c.S2 + 144, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            c.S1 = 0;
        }
        else
        {
            c.S1 = 0;
            a.WriteU16(c.S2 + 144, 0);
        }
        c.S0 = a.ReadU32(c.S2 + 136);
        c.V1 = 53;
        do
        {
            Interrupts.Poll(c, m);
            a.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.V0 = a.ReadU8(c.S2 + 144);
            c.S1 = c.S1 + 1;
            a.WriteU8(c.S0 + 42, (byte)c.V0);
            a.WriteU8(c.S0 + 41, (byte)c.V0);
            a.WriteU8(c.S0 + 40, (byte)c.V0);
            a.WriteU8(c.S0 + 30, (byte)c.V0);
            a.WriteU8(c.S0 + 29, (byte)c.V0);
            a.WriteU8(c.S0 + 28, (byte)c.V0);
            a.WriteU8(c.S0 + 18, (byte)c.V0);
            a.WriteU8(c.S0 + 17, (byte)c.V0);
            a.WriteU8(c.S0 + 16, (byte)c.V0);
            a.WriteU8(c.S0 + 6, (byte)c.V0);
            a.WriteU8(c.S0 + 5, (byte)c.V0);
            a.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            c.S0 = a.ReadU32(c.S0);
        } while (c.V0 != 0);
        // Ties the level at 146 to 144: it is 128 minus 144 while 144 is nonzero, and otherwise it
        // grows by 4. From 129, 144 steps down 127, 125 and so on to 1 while 146 steps up 1 to
        // 127. Then 144 clamps to 0, 146 becomes 131, it is capped at 128, and the substep
        // advances.
        c.V0 = (uint)(short)a.ReadU16(c.S2 + 144);
        if (c.V0 == 0)
        {
            c.V1 = c.V0;
        }
        else
        {
            c.V1 = c.V0;
            c.V0 = 128;
            c.V0 = c.V0 - c.V1;
            goto L5;
        }
        c.V0 = a.ReadU16(c.S2 + 146);
        c.V0 = c.V0 + 4;
    L5:
        a.WriteU16(c.S2 + 146, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S2 + 146);
        c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.S1 = 0;
        }
        else
        {
            c.S1 = 0;
            c.V0 = a.ReadU16(c.S2 + 46);
            c.V1 = 128;
            a.WriteU16(c.S2 + 146, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S2 + 46, (ushort)c.V0);
        }
        // The first two nodes at 124 get 53 at offset 50, and the two after them get 21. All four
        // take level 146 as their colour.
        c.S0 = a.ReadU32(c.S2 + 124);
        c.V1 = 53;
        do
        {
            Interrupts.Poll(c, m);
            a.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.V0 = a.ReadU8(c.S2 + 146);
            c.S1 = c.S1 + 1;
            a.WriteU8(c.S0 + 42, (byte)c.V0);
            a.WriteU8(c.S0 + 41, (byte)c.V0);
            a.WriteU8(c.S0 + 40, (byte)c.V0);
            a.WriteU8(c.S0 + 30, (byte)c.V0);
            a.WriteU8(c.S0 + 29, (byte)c.V0);
            a.WriteU8(c.S0 + 28, (byte)c.V0);
            a.WriteU8(c.S0 + 18, (byte)c.V0);
            a.WriteU8(c.S0 + 17, (byte)c.V0);
            a.WriteU8(c.S0 + 16, (byte)c.V0);
            a.WriteU8(c.S0 + 6, (byte)c.V0);
            a.WriteU8(c.S0 + 5, (byte)c.V0);
            a.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            c.S0 = a.ReadU32(c.S0);
        } while (c.V0 != 0);
        c.S1 = 0;
        c.V1 = 21;
        a.WriteU16(c.S0 + 50, (ushort)c.V1);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU8(c.S2 + 146);
            c.S1 = c.S1 + 1;
            a.WriteU8(c.S0 + 42, (byte)c.V0);
            a.WriteU8(c.S0 + 41, (byte)c.V0);
            a.WriteU8(c.S0 + 40, (byte)c.V0);
            a.WriteU8(c.S0 + 30, (byte)c.V0);
            a.WriteU8(c.S0 + 29, (byte)c.V0);
            a.WriteU8(c.S0 + 28, (byte)c.V0);
            a.WriteU8(c.S0 + 18, (byte)c.V0);
            a.WriteU8(c.S0 + 17, (byte)c.V0);
            a.WriteU8(c.S0 + 16, (byte)c.V0);
            a.WriteU8(c.S0 + 6, (byte)c.V0);
            a.WriteU8(c.S0 + 5, (byte)c.V0);
            a.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                goto L15;
            }
            a.WriteU16(c.S0 + 50, (ushort)c.V1);
        }
    L6:
        c.S0 = a.ReadU32(c.S2 + 136);
        c.V0 = 8;
        a.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = 64;
        a.WriteU32(c.S2 + 128, c.V0);
        c.V0 = 2;
        a.WriteU16(c.S2 + 44, (ushort)c.V0);
        c.V0 = 1;
        a.WriteU16(c.S2 + 46, 0);
        c.At = 2147745792;
        a.WriteU8(c.At - 16914, (byte)c.V0);
        goto L15;
    L7:
        c.V0 = a.ReadU32(c.S2 + 128);
        c.V0 = c.V0 - 1;
        if (c.V0 != 0)
        {
            a.WriteU32(c.S2 + 128, c.V0);
            goto L15;
        }
        a.WriteU32(c.S2 + 128, c.V0);
        c.V0 = 3;
        a.WriteU16(c.S2 + 46, 0);
        a.WriteU16(c.S2 + 44, (ushort)c.V0);
        goto L15;
    L8:
        c.V1 = a.ReadU16(c.S2 + 46);
        if (c.V1 == c.A2)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.S1 = 0;
                    goto L9;
                }
                c.S1 = 0;
                goto L15;
            }
            if (c.V1 == c.A1)
            {
                goto L10;
            }
            if (c.V1 != c.A0)
            {
                goto L15;
            }
            goto L13;
        L9:
            c.S0 = a.ReadU32(c.S2 + 124);
            c.S0 = a.ReadU32(c.S0);
            c.V1 = 21;
            c.S0 = a.ReadU32(c.S0);
            do
            {
                Interrupts.Poll(c, m);
                a.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = a.ReadU8(c.S2 + 146);
                c.S1 = c.S1 + 1;
                a.WriteU8(c.S0 + 42, (byte)c.V0);
                a.WriteU8(c.S0 + 41, (byte)c.V0);
                a.WriteU8(c.S0 + 40, (byte)c.V0);
                a.WriteU8(c.S0 + 30, (byte)c.V0);
                a.WriteU8(c.S0 + 29, (byte)c.V0);
                a.WriteU8(c.S0 + 28, (byte)c.V0);
                a.WriteU8(c.S0 + 18, (byte)c.V0);
                a.WriteU8(c.S0 + 17, (byte)c.V0);
                a.WriteU8(c.S0 + 16, (byte)c.V0);
                a.WriteU8(c.S0 + 6, (byte)c.V0);
                a.WriteU8(c.S0 + 5, (byte)c.V0);
                a.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                c.S0 = a.ReadU32(c.S0);
            } while (c.V0 != 0);
            c.V0 = a.ReadU16(c.S2 + 146);
            c.V0 = c.V0 - 4;
            a.WriteU16(c.S2 + 146, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                goto L15;
            }
            c.V0 = a.ReadU16(c.S2 + 46);
            a.WriteU16(c.S2 + 146, 0);
            goto L12;
        }
        // Substep 1 sets 8 at offset 50 on the first four nodes at 124. The counter starts at 1
        // and the body runs while it goes 1 to 4.
        c.S0 = a.ReadU32(c.S2 + 124);
        c.S1 = 0;
        c.V1 = 8;
        c.S1 = c.S1 + 1;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
            a.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                break;
            }
            c.S1 = c.S1 + 1;
        }
        c.S1 = c.S1 + 1;
        // Then fills the 80 strips from 140 in four runs of 20. Each strip gets colour 128 in all
        // corners, 53 at offset 50, 0 at byte 43, and Random_rno4 masked to 0 to 3 at byte 31.
        // These byte writes come after the colour-word copies, so they replace the fourth byte of
        // each copied word.
        c.S0 = a.ReadU32(c.S2 + 140);
        c.S1 = 0;
        c.S3 = 128;
        c.S4 = 53;
        c.A1 = c.S1 << 2;
        while (true)
        {
            Interrupts.Poll(c, m);
            a.WriteU8(c.S0 + 4, (byte)c.S3);
            a.WriteU8(c.S0 + 5, (byte)c.S3);
            a.WriteU8(c.S0 + 6, (byte)c.S3);
            c.V0 = a.ReadU32(c.S0 + 4);
            c.V1 = a.ReadU32(c.S0 + 4);
            c.A0 = a.ReadU32(c.S0 + 4);
            c.S1 = c.S1 + 1;
            a.WriteU32(c.S0 + 16, c.V0);
            a.WriteU32(c.S0 + 28, c.V1);
            a.WriteU32(c.S0 + 40, c.A0);
            // In the first and third runs, byte 19 gets 4 times S1, which covers 0 to 76.
            a.WriteU8(c.S0 + 19, (byte)c.A1);
            c.RA = 2149392332;
            Random_rno4(c, m);
            c.V0 = c.V0 & 3;
            a.WriteU8(c.S0 + 31, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
            a.WriteU8(c.S0 + 43, (byte)0);
            a.WriteU16(c.S0 + 50, (ushort)c.S4);
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                break;
            }
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
        c.S1 = 0;
        c.S3 = 128;
        c.V0 = 20;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1;
            c.V0 = c.V0 << 2;
            a.WriteU8(c.S0 + 4, (byte)c.S3);
            a.WriteU8(c.S0 + 5, (byte)c.S3);
            a.WriteU8(c.S0 + 6, (byte)c.S3);
            c.V1 = a.ReadU32(c.S0 + 4);
            c.A0 = a.ReadU32(c.S0 + 4);
            c.A1 = a.ReadU32(c.S0 + 4);
            c.V0 = 0 - c.V0;
            a.WriteU32(c.S0 + 16, c.V1);
            a.WriteU32(c.S0 + 28, c.A0);
            a.WriteU32(c.S0 + 40, c.A1);
            // In the second and fourth runs, byte 19 gets the negative of 4 times (20 minus S1).
            // Its low byte runs from 176 for S1 = 0 up to 252 for S1 = 19.
            a.WriteU8(c.S0 + 19, (byte)c.V0);
            c.RA = 2149392436;
            Random_rno4(c, m);
            c.V0 = c.V0 & 3;
            a.WriteU8(c.S0 + 31, (byte)c.V0);
            c.V0 = 53;
            a.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
            a.WriteU8(c.S0 + 43, (byte)0);
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = 20;
        }
        c.V0 = 20;
        c.S1 = 0;
        c.S3 = 128;
        c.S4 = 53;
        c.A1 = c.S1 << 2;
        while (true)
        {
            Interrupts.Poll(c, m);
            a.WriteU8(c.S0 + 4, (byte)c.S3);
            a.WriteU8(c.S0 + 5, (byte)c.S3);
            a.WriteU8(c.S0 + 6, (byte)c.S3);
            c.V0 = a.ReadU32(c.S0 + 4);
            c.V1 = a.ReadU32(c.S0 + 4);
            c.A0 = a.ReadU32(c.S0 + 4);
            c.S1 = c.S1 + 1;
            a.WriteU32(c.S0 + 16, c.V0);
            a.WriteU32(c.S0 + 28, c.V1);
            a.WriteU32(c.S0 + 40, c.A0);
            a.WriteU8(c.S0 + 19, (byte)c.A1);
            c.RA = 2149392536;
            Random_rno4(c, m);
            c.V0 = c.V0 & 3;
            a.WriteU8(c.S0 + 31, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
            a.WriteU8(c.S0 + 43, (byte)0);
            a.WriteU16(c.S0 + 50, (ushort)c.S4);
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                break;
            }
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
        c.S1 = 0;
        c.S3 = 128;
        c.V0 = 20;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1;
            c.V0 = c.V0 << 2;
            a.WriteU8(c.S0 + 4, (byte)c.S3);
            a.WriteU8(c.S0 + 5, (byte)c.S3);
            a.WriteU8(c.S0 + 6, (byte)c.S3);
            c.V1 = a.ReadU32(c.S0 + 4);
            c.A0 = a.ReadU32(c.S0 + 4);
            c.A1 = a.ReadU32(c.S0 + 4);
            c.V0 = 0 - c.V0;
            a.WriteU32(c.S0 + 16, c.V1);
            a.WriteU32(c.S0 + 28, c.A0);
            a.WriteU32(c.S0 + 40, c.A1);
            a.WriteU8(c.S0 + 19, (byte)c.V0);
            c.RA = 2149392640;
            Random_rno4(c, m);
            c.V0 = c.V0 & 3;
            a.WriteU8(c.S0 + 31, (byte)c.V0);
            c.V0 = 53;
            a.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
            a.WriteU8(c.S0 + 43, (byte)0);
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = 20;
        }
        c.V0 = 20;
        // Starts a 112-call countdown for substep 2, then advances the substep.
        c.V0 = a.ReadU16(c.S2 + 46);
        c.V1 = 112;
        a.WriteU32(c.S2 + 128, c.V1);
        goto L12;
    L10:
        c.S0 = a.ReadU32(c.S2 + 140);
        if (c.S0 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149392716;
                RNO4_StageNamePopupDissolver(c, m);
                c.S0 = a.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        c.V0 = a.ReadU32(c.S2 + 128);
        c.V0 = c.V0 - 1;
        if (c.V0 != 0)
        {
            a.WriteU32(c.S2 + 128, c.V0);
            goto L15;
        }
        a.WriteU32(c.S2 + 128, c.V0);
    // L11 reloads the substep into V0. L12 increments whatever V0 holds, so any path that jumps
    // straight to L12 must load the substep into V0 first.
    L11:
        c.V0 = a.ReadU16(c.S2 + 46);
    L12:
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S2 + 46, (ushort)c.V0);
        goto L15;
    L13:
        c.S0 = a.ReadU32(c.S2 + 140);
        if (c.S0 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149392796;
                RNO4_StageNamePopupDissolver(c, m);
                c.S0 = a.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        c.S0 = a.ReadU32(c.S2 + 132);
        c.V0 = a.ReadU16(c.S0 + 10);
        c.V1 = a.ReadU16(c.S0 + 8);
        c.V0 = c.V0 + 2;
        a.WriteU16(c.S0 + 10, (ushort)c.V0);
        a.WriteU16(c.S0 + 22, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 34);
        c.V1 = c.V1 - 2;
        a.WriteU16(c.S0 + 8, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S0 + 32);
        c.A0 = (uint)(short)a.ReadU16(c.S0 + 10);
        c.V0 = c.V0 - 2;
        a.WriteU16(c.S0 + 34, (ushort)c.V0);
        a.WriteU16(c.S0 + 46, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 20);
        c.V1 = c.V1 - 2;
        a.WriteU16(c.S0 + 32, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 34);
        c.V0 = c.V0 + 2;
        a.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 44);
        // Destroys the entity once the bottom y at 34 is above the top y at 10. From 153 and 201,
        // the two meet at 177 after 12 calls and cross on the 13th.
        c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        c.V0 = c.V0 + 2;
        if (c.V1 == 0)
        {
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L15;
        }
        a.WriteU16(c.S0 + 44, (ushort)c.V0);
    L14:
        c.A0 = c.S2;
        c.RA = 2149392924;
        DestroyEntity_rno4(c, m);
        goto L16;
    L15:
        c.A1 = a.ReadU16(c.S2 + 44);
        c.A0 = 2149318656;
        c.A0 = c.A0 + 17880;
        c.RA = 2149392952;
        SoTN_main.FntPrint(c, m);
        c.A1 = a.ReadU16(c.S2 + 46);
        c.A0 = 2149318656;
        c.A0 = c.A0 + 17896;
        c.RA = 2149392972;
        SoTN_main.FntPrint(c, m);
    L16:
        c.RA = a.ReadU32(c.SP + 164);
        c.S4 = a.ReadU32(c.SP + 160);
        c.S3 = a.ReadU32(c.SP + 156);
        c.S2 = a.ReadU32(c.SP + 152);
        c.S1 = a.ReadU32(c.SP + 148);
        c.S0 = a.ReadU32(c.SP + 144);
        c.SP = c.SP + 168;
    }
}
