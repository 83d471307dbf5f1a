/*
 * Runs one update of a popup state machine stored in the entity record that A0 points to. The
 * halfword at +0x2c selects the state and the halfword at +0x2e the sub-step; the word at +0x80 is
 * a countdown and the halfwords at +0x90 and +0x92 are two brightness levels. State 0 requests a
 * linked node chain through an indirect call, fills 87 of its nodes and drops straight into the
 * state-1 sub-steps on the same call. State 1 counts down, grows a frame node, fades one node pair
 * in and cross-fades it into another, then switches to state 2, which waits on the timer; state 3
 * fades out, animates the strips and shrinks the frame until the entity is destroyed. Node
 * addresses saved at +0x7c, +0x84, +0x88 and +0x8c during setup are what the later steps read
 * back, so the setup fill order decides which nodes each step touches.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo0
{
    /// <summary>
    /// The entity record arrives in c.A0 and is held in S2 for the whole call. Results are writes
    /// to that record, to its node chain, and to one fixed byte that a later state-0 call also
    /// tests.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityStageNamePopup_rbo0(CpuContext c, IMemory m)
    {
        // m must be a PSMemory; any other IMemory makes this cast throw InvalidCastException
        // before any register changes.
        PSMemory psm = (PSMemory)m;
        // The prologue reserves 0xa8 bytes and saves S2, RA, S4, S3, S1 and S0 at SP+0x98, +0xa4,
        // +0xa0, +0x9c, +0x94 and +0x90, the same slots Return reloads. S2 has to be saved before
        // it is overwritten with the entity pointer on the next line.
        c.SP -= 0xa8;
        psm.WriteU32(c.SP + 152u, c.S2);
        c.S2 = c.A0;
        psm.WriteU32(c.SP + 164u, c.RA);
        psm.WriteU32(c.SP + 160u, c.S4);
        psm.WriteU32(c.SP + 156u, c.S3);
        psm.WriteU32(c.SP + 148u, c.S1);
        psm.WriteU32(c.SP + 144u, c.S0);
        // The state halfword is routed as follows: 1 goes to the sub-step dispatch after the large
        // block, 0 goes to Initialize, 2 to HoldTimer, 3 to Disappear, and any other value to
        // PrintState. A2 = 1, A1 = 2 and A0 = the state value stay in their registers and
        // Disappear reuses them for its sub-step tests, so these loads cannot be removed.
        c.A0 = psm.ReadU16(c.S2 + 0x2c);
        c.A2 = 0x1;
        if (c.A0 == c.A2)
        {
            c.V0 = (uint)((int)c.A0 < 0x2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.A0 < 0x2 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A1 = 0x2;
            }
            else
            {
                c.A1 = 0x2;
                if (c.A0 != 0)
                {
                    goto PrintState;
                }
                goto Initialize;
            }
            if (c.A0 == c.A1)
            {
                c.V0 = 0x3;
                goto HoldTimer;
            }
            c.V0 = 0x3;
            if (c.A0 != c.V0)
            {
                goto PrintState;
            }
            goto Disappear;
        // Two guards come before any setup: a nonzero word at 0x80097914 or a nonzero byte at
        // 0x8004bdee destroys the entity at once. FinishAppear sets that same byte to 1, so while
        // the byte stays set, a later instance that reaches this point destroys itself.
        Initialize:
            c.V0 = 0x80090000u;
            c.V0 = psm.ReadU32(c.V0 + 0x7914);
            if (c.V0 != 0)
            {
                goto Destroy;
            }
            c.V0 = 0x80050000u;
            c.V0 = psm.ReadU8(c.V0 - 0x4212);
            if (c.V0 != 0)
            {
                goto Destroy;
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x458u;
            c.RA = 0x801a3894u;
            InitializeEntity_rbo0(c, m);
            // Calls through the function pointer stored at 0x8004c7b8, with A0 = 4 and A1 = 0x57.
            // 0x57 is 87, the number of nodes that the fill code below uses: 4 + 2 + 1 + 40 + 40.
            c.A0 = 0x4;
            c.V0 = 0x80050000u;
            c.V0 = psm.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x57;
            c.RA = 0x801a38acu;
            Dispatcher.Call(c, m, c.V0);
            // The shift pair sign-extends the low 16 bits of the result. A returned 0xffff becomes
            // 0xffffffff and goes to Destroy; 0x0003 stays 3.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xffffffffu;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto Destroy;
            }
            // Multiplies the index by 52 with shifts and adds (2a, 3a, 12a, 13a, 52a) to find the
            // first node. For index 3 the offset is 156, so S0 = 0x80086fec + 0x9c = 0x80087088.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6fec;
            c.S0 = c.V0 + c.V1;
            // Stores the index at +0x64 and the first node's address at +0x7c. It also ORs bit
            // 0x800000 into the word at +0x34, which keeps the other bits of that word.
            c.V0 = psm.ReadU32(c.S2 + 0x34);
            c.V1 = 0x800000u;
            psm.WriteU32(c.S2 + 0x64, c.A0);
            psm.WriteU32(c.S2 + 0x7c, c.S0);
            c.V0 = c.V0 | c.V1;
            // The first word of each node is the link to the next one. This walk writes 8 to +0x32
            // of each node and stops after the first node whose link is zero. The fill loops that
            // follow advance a fixed number of times and never test the link, so the chain must
            // hold at least 87 nodes.
            if (c.S0 == 0)
            {
                psm.WriteU32(c.S2 + 0x34, c.V0);
            }
            else
            {
                psm.WriteU32(c.S2 + 0x34, c.V0);
                c.V0 = 0x8;
                do
                {
                    Interrupts.Poll(c, m);
                    psm.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    c.S0 = psm.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // S0 restarts at the first node. Each node receives one value in both +0x8 and +0x20,
            // another in both +0x14 and +0x2c, one in both +0xa and +0x16, and another in both
            // +0x22 and +0x2e. The byte pairs +0xc/+0x24, +0x18/+0x30, +0xd/+0x19 and +0x25/+0x31
            // are likewise written in matching pairs.
            c.S0 = psm.ReadU32(c.S2 + 0x7c);
            c.S1 = 0;
            c.S3 = 0x11;
            c.T7 = 0x19f;
            c.T2 = 0x4;
            c.T1 = 0x78;
            c.T0 = 0x28;
            c.A3 = 0xc;
            c.A2 = 0x9d;
            c.A1 = 0x80;
            c.A0 = 0xc5;
            c.V1 = 0x8;
            c.V0 = 0xc0;
            // Two iterations fill two nodes each, four nodes in all. The first node of a pair gets
            // 12/128 and 157/197, with bytes 4/120 and 0/40. The second gets 128/244, with bytes
            // 8/124 and 64/104. +0x26 is 0xc0 for the first pair and 0xbf for the second, because
            // V0 = 0xc0 − S1 uses S1 before it is incremented.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 0x1;
                // T4, T6, T3 and T5 are loaded inside the loop but are also read after it, by the
                // +0x88 pair and the +0x84 node, so they must keep these values when the loop
                // ends.
                c.T4 = 0x7c;
                c.T6 = 0x40;
                c.T3 = 0x68;
                psm.WriteU16(c.S0 + 0x1a, (ushort)c.S3);
                psm.WriteU16(c.S0 + 0xe, (ushort)c.T7);
                psm.WriteU8(c.S0 + 0x24, (byte)c.T2);
                psm.WriteU8(c.S0 + 0xc, (byte)c.T2);
                psm.WriteU8(c.S0 + 0x30, (byte)c.T1);
                psm.WriteU8(c.S0 + 0x18, (byte)c.T1);
                psm.WriteU8(c.S0 + 0x19, (byte)0);
                psm.WriteU8(c.S0 + 0xd, (byte)0);
                psm.WriteU8(c.S0 + 0x31, (byte)c.T0);
                psm.WriteU8(c.S0 + 0x25, (byte)c.T0);
                psm.WriteU16(c.S0 + 0x8, (ushort)c.A3);
                psm.WriteU16(c.S0 + 0x20, (ushort)c.A3);
                psm.WriteU16(c.S0 + 0xa, (ushort)c.A2);
                psm.WriteU16(c.S0 + 0x16, (ushort)c.A2);
                psm.WriteU16(c.S0 + 0x14, (ushort)c.A1);
                psm.WriteU16(c.S0 + 0x2c, (ushort)c.A1);
                psm.WriteU16(c.S0 + 0x22, (ushort)c.A0);
                psm.WriteU16(c.S0 + 0x2e, (ushort)c.A0);
                psm.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                psm.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                c.S0 = psm.ReadU32(c.S0);
                c.T5 = 0xf4;
                psm.WriteU16(c.S0 + 0x1a, (ushort)c.S3);
                psm.WriteU16(c.S0 + 0xe, (ushort)c.T7);
                psm.WriteU8(c.S0 + 0x24, (byte)c.V1);
                psm.WriteU8(c.S0 + 0xc, (byte)c.V1);
                psm.WriteU8(c.S0 + 0x30, (byte)c.T4);
                psm.WriteU8(c.S0 + 0x18, (byte)c.T4);
                psm.WriteU8(c.S0 + 0x19, (byte)c.T6);
                psm.WriteU8(c.S0 + 0xd, (byte)c.T6);
                psm.WriteU8(c.S0 + 0x31, (byte)c.T3);
                psm.WriteU8(c.S0 + 0x25, (byte)c.T3);
                psm.WriteU16(c.S0 + 0x8, (ushort)c.A1);
                psm.WriteU16(c.S0 + 0x20, (ushort)c.A1);
                psm.WriteU16(c.S0 + 0xa, (ushort)c.A2);
                psm.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = (uint)((int)c.S1 < 0x2 ? 1 : 0);
                psm.WriteU16(c.S0 + 0x16, (ushort)c.A2);
                psm.WriteU16(c.S0 + 0x14, (ushort)c.T5);
                psm.WriteU16(c.S0 + 0x2c, (ushort)c.T5);
                psm.WriteU16(c.S0 + 0x22, (ushort)c.A0);
                psm.WriteU16(c.S0 + 0x2e, (ushort)c.A0);
                psm.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                c.S0 = psm.ReadU32(c.S0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = 0xc0;
            }
            // The fifth and sixth nodes form the pair saved at +0x88. They use the same layout as
            // the loop's pairs, with +0xe = 0x19d, +0x26 = 0xbf and +0x32 = 8; FadeInName and
            // CrossFade later change their brightness.
            c.V0 = 0xc0;
            c.S1 = 0;
            c.T8 = 0x11;
            c.S4 = 0x19f;
            c.T2 = 0x11;
            c.A2 = 0x19d;
            c.V0 = 0x4;
            psm.WriteU32(c.S2 + 0x88, c.S0);
            psm.WriteU8(c.S0 + 0x24, (byte)c.V0);
            psm.WriteU8(c.S0 + 0xc, (byte)c.V0);
            c.V0 = 0x78;
            c.T1 = 0x28;
            c.A1 = 0xc;
            c.A0 = 0x9d;
            psm.WriteU8(c.S0 + 0x30, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x18, (byte)c.V0);
            c.V0 = 0x80;
            c.V1 = 0xc5;
            c.T0 = 0xbf;
            c.A3 = 0x8;
            psm.WriteU16(c.S0 + 0x1a, (ushort)c.T2);
            psm.WriteU16(c.S0 + 0xe, (ushort)c.A2);
            psm.WriteU8(c.S0 + 0x19, (byte)0);
            psm.WriteU8(c.S0 + 0xd, (byte)0);
            psm.WriteU8(c.S0 + 0x31, (byte)c.T1);
            psm.WriteU8(c.S0 + 0x25, (byte)c.T1);
            psm.WriteU16(c.S0 + 0x8, (ushort)c.A1);
            psm.WriteU16(c.S0 + 0x20, (ushort)c.A1);
            psm.WriteU16(c.S0 + 0xa, (ushort)c.A0);
            psm.WriteU16(c.S0 + 0x16, (ushort)c.A0);
            psm.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            psm.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
            psm.WriteU16(c.S0 + 0x22, (ushort)c.V1);
            psm.WriteU16(c.S0 + 0x2e, (ushort)c.V1);
            psm.WriteU16(c.S0 + 0x26, (ushort)c.T0);
            psm.WriteU16(c.S0 + 0x32, (ushort)c.A3);
            c.S0 = psm.ReadU32(c.S0);
            c.T7 = 0xc;
            // This write has to come before A2 is reused for 8, because it still needs the 0x19d
            // loaded above.
            psm.WriteU16(c.S0 + 0xe, (ushort)c.A2);
            c.A2 = 0x8;
            psm.WriteU16(c.S0 + 0x1a, (ushort)c.T2);
            psm.WriteU8(c.S0 + 0x24, (byte)c.A2);
            psm.WriteU8(c.S0 + 0xc, (byte)c.A2);
            psm.WriteU8(c.S0 + 0x30, (byte)c.T4);
            psm.WriteU8(c.S0 + 0x18, (byte)c.T4);
            psm.WriteU8(c.S0 + 0x19, (byte)c.T6);
            psm.WriteU8(c.S0 + 0xd, (byte)c.T6);
            psm.WriteU8(c.S0 + 0x31, (byte)c.T3);
            psm.WriteU8(c.S0 + 0x25, (byte)c.T3);
            psm.WriteU16(c.S0 + 0x8, (ushort)c.V0);
            psm.WriteU16(c.S0 + 0x20, (ushort)c.V0);
            psm.WriteU16(c.S0 + 0xa, (ushort)c.A0);
            psm.WriteU16(c.S0 + 0x16, (ushort)c.A0);
            psm.WriteU16(c.S0 + 0x14, (ushort)c.T5);
            psm.WriteU16(c.S0 + 0x2c, (ushort)c.T5);
            psm.WriteU16(c.S0 + 0x22, (ushort)c.V1);
            psm.WriteU16(c.S0 + 0x2e, (ushort)c.V1);
            psm.WriteU16(c.S0 + 0x26, (ushort)c.T0);
            psm.WriteU16(c.S0 + 0x32, (ushort)c.A3);
            c.S0 = psm.ReadU32(c.S0);
            c.S3 = 0x80;
            // The seventh node is saved at +0x84 and is the one that CountdownStart, OpenWindow
            // and CloseWindow resize. Here it spans 12/244 in the +0x8/+0x14 fields and 155/199 in
            // the +0xa/+0x22 fields, with +0x7 = 3, +0x26 = 0xb0 and +0x32 = 0x1d.
            psm.WriteU32(c.S2 + 0x84, c.S0);
            // The values 0 and 0x40 are written, read back into V1 and A0, and later copied to
            // +0x24 and +0x30. This keeps those bytes equal to +0xc and +0x18.
            psm.WriteU8(c.S0 + 0xc, (byte)0);
            c.V1 = psm.ReadU8(c.S0 + 0xc);
            c.A3 = 0x4;
            psm.WriteU8(c.S0 + 0x18, (byte)c.T6);
            c.A0 = psm.ReadU8(c.S0 + 0x18);
            c.V0 = 0x3;
            psm.WriteU8(c.S0 + 0x7, (byte)c.V0);
            c.V0 = 0x1a;
            psm.WriteU16(c.S0 + 0x1a, (ushort)c.V0);
            c.V0 = 0x15f;
            psm.WriteU16(c.S0 + 0xe, (ushort)c.V0);
            c.V0 = 0xc0;
            psm.WriteU8(c.S0 + 0xd, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x19, (byte)c.V0);
            c.V0 = 0xff;
            psm.WriteU8(c.S0 + 0x25, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x31, (byte)c.V0);
            c.V0 = 0x9b;
            psm.WriteU16(c.S0 + 0xa, (ushort)c.V0);
            psm.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = 0xc7;
            psm.WriteU16(c.S0 + 0x22, (ushort)c.V0);
            psm.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
            c.V0 = 0x10;
            psm.WriteU16(c.S0 + 0x8, (ushort)c.A1);
            psm.WriteU16(c.S0 + 0x20, (ushort)c.A1);
            psm.WriteU16(c.S0 + 0x14, (ushort)c.T5);
            psm.WriteU16(c.S0 + 0x2c, (ushort)c.T5);
            psm.WriteU8(c.S0 + 0x4, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x5, (byte)c.T1);
            psm.WriteU8(c.S0 + 0x24, (byte)c.V1);
            psm.WriteU8(c.S0 + 0x30, (byte)c.A0);
            psm.WriteU8(c.S0 + 0x6, (byte)0);
            // Reads the four bytes +4..+7 as one word (0x10, 0x28, 0, 3) and copies it to +0x10.
            // The +0x1c word is read only after bytes 8, 0 and 0x38 are written, and is then
            // copied to +0x28. This gives two matching colour groups.
            c.V1 = psm.ReadU32(c.S0 + 0x4);
            c.V0 = 0x38;
            psm.WriteU8(c.S0 + 0x1c, (byte)c.A2);
            psm.WriteU8(c.S0 + 0x1d, (byte)0);
            psm.WriteU8(c.S0 + 0x1e, (byte)c.V0);
            c.A0 = psm.ReadU32(c.S0 + 0x1c);
            c.V0 = 0xb0;
            psm.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.V0 = 0x1d;
            psm.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            psm.WriteU32(c.S0 + 0x10, c.V1);
            psm.WriteU32(c.S0 + 0x28, c.A0);
            c.S0 = psm.ReadU32(c.S0);
            c.A2 = 0x78;
            // The rest of the chain, starting at the eighth node, is saved at +0x8c and holds the
            // 80 strips filled below.
            psm.WriteU32(c.S2 + 0x8c, c.S0);
            c.V1 = c.S1 + 0x9d;
            // Forty iterations fill one node per row. Row i gets 157+i / 158+i in the +0xa and
            // +0x22 fields, bytes i and i+1 in +0xd and +0x25, and the 12/128 span with bytes
            // 4/120. For example, row 5 gets 162/163 and bytes 5/6.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 0x9e;
                c.A1 = c.S1;
                c.V0 = c.S1 + 0x1;
                c.S1 = c.V0;
                c.V0 = c.S1;
                psm.WriteU8(c.S0 + 0x31, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x25, (byte)c.V0);
                c.V0 = 0xa8;
                psm.WriteU16(c.S0 + 0xa, (ushort)c.V1);
                psm.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                // Bytes +4 and +5 are set to 0x78 and +6 to 0xa8. The word at +4 is then read
                // three times and copied to +0x10, +0x1c and +0x28, so all four groups match.
                // Nothing writes +4..+7 between the reads, so all three return the same word.
                psm.WriteU8(c.S0 + 0x4, (byte)c.A2);
                psm.WriteU8(c.S0 + 0x5, (byte)c.A2);
                psm.WriteU8(c.S0 + 0x6, (byte)c.V0);
                c.V1 = psm.ReadU32(c.S0 + 0x4);
                psm.WriteU16(c.S0 + 0x22, (ushort)c.A0);
                psm.WriteU16(c.S0 + 0x2e, (ushort)c.A0);
                c.A0 = psm.ReadU32(c.S0 + 0x4);
                psm.WriteU8(c.S0 + 0x19, (byte)c.A1);
                psm.WriteU8(c.S0 + 0xd, (byte)c.A1);
                c.A1 = psm.ReadU32(c.S0 + 0x4);
                c.V0 = 0xc0;
                psm.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = (uint)((int)c.S1 < 0x28 ? 1 : 0);
                psm.WriteU16(c.S0 + 0x1a, (ushort)c.T8);
                psm.WriteU16(c.S0 + 0xe, (ushort)c.S4);
                psm.WriteU16(c.S0 + 0x8, (ushort)c.T7);
                psm.WriteU16(c.S0 + 0x20, (ushort)c.T7);
                psm.WriteU16(c.S0 + 0x14, (ushort)c.S3);
                psm.WriteU16(c.S0 + 0x2c, (ushort)c.S3);
                psm.WriteU8(c.S0 + 0xc, (byte)c.A3);
                psm.WriteU8(c.S0 + 0x24, (byte)c.A3);
                psm.WriteU8(c.S0 + 0x30, (byte)c.A2);
                psm.WriteU8(c.S0 + 0x18, (byte)c.A2);
                psm.WriteU16(c.S0 + 0x32, (ushort)c.T7);
                psm.WriteU32(c.S0 + 0x10, c.V1);
                psm.WriteU32(c.S0 + 0x1c, c.A0);
                psm.WriteU32(c.S0 + 0x28, c.A1);
                c.S0 = psm.ReadU32(c.S0);
                if (c.V0 == 0)
                {
                    break;
                }
                // V1 was overwritten by the colour read in the middle of the iteration, so the row
                // value is recomputed here for the next pass.
                c.V1 = c.S1 + 0x9d;
            }
            c.V1 = c.S1 + 0x9d;
            c.S1 = 0;
            c.T4 = 0x11;
            c.T3 = 0x80;
            c.T2 = 0xf4;
            c.T1 = 0x8;
            c.T0 = 0x7c;
            c.A3 = 0x78;
            c.V1 = c.S1 + 0x9d;
            // Forty more rows use the 128/244 span with bytes 8/124. In these rows +0xd and +0x25
            // carry 64+i and 65+i, and +0x32 = 0xc. A2 is computed before S1 is incremented, so
            // row i gets 65+i.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 0x9e;
                c.A1 = c.S1 + 0x40;
                c.V0 = 0x19f;
                psm.WriteU16(c.S0 + 0xe, (ushort)c.V0);
                c.V0 = 0xa8;
                psm.WriteU16(c.S0 + 0xa, (ushort)c.V1);
                psm.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                psm.WriteU8(c.S0 + 0x4, (byte)c.A3);
                psm.WriteU8(c.S0 + 0x5, (byte)c.A3);
                psm.WriteU8(c.S0 + 0x6, (byte)c.V0);
                c.V1 = psm.ReadU32(c.S0 + 0x4);
                c.A2 = c.S1 + 0x41;
                psm.WriteU16(c.S0 + 0x22, (ushort)c.A0);
                psm.WriteU16(c.S0 + 0x2e, (ushort)c.A0);
                c.A0 = psm.ReadU32(c.S0 + 0x4);
                c.S1 = c.S1 + 0x1;
                psm.WriteU8(c.S0 + 0x19, (byte)c.A1);
                psm.WriteU8(c.S0 + 0xd, (byte)c.A1);
                c.A1 = psm.ReadU32(c.S0 + 0x4);
                c.V0 = 0xc0;
                psm.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = 0xc;
                psm.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.V0 = (uint)((int)c.S1 < 0x28 ? 1 : 0);
                psm.WriteU16(c.S0 + 0x1a, (ushort)c.T4);
                psm.WriteU16(c.S0 + 0x8, (ushort)c.T3);
                psm.WriteU16(c.S0 + 0x20, (ushort)c.T3);
                psm.WriteU16(c.S0 + 0x14, (ushort)c.T2);
                psm.WriteU16(c.S0 + 0x2c, (ushort)c.T2);
                psm.WriteU8(c.S0 + 0xc, (byte)c.T1);
                psm.WriteU8(c.S0 + 0x24, (byte)c.T1);
                psm.WriteU8(c.S0 + 0x30, (byte)c.T0);
                psm.WriteU8(c.S0 + 0x18, (byte)c.T0);
                psm.WriteU8(c.S0 + 0x31, (byte)c.A2);
                psm.WriteU8(c.S0 + 0x25, (byte)c.A2);
                psm.WriteU32(c.S0 + 0x10, c.V1);
                psm.WriteU32(c.S0 + 0x1c, c.A0);
                psm.WriteU32(c.S0 + 0x28, c.A1);
                c.S0 = psm.ReadU32(c.S0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.S1 + 0x9d;
            }
            c.V1 = c.S1 + 0x9d;
            // Loads the countdown that CountdownStart consumes. Control then falls into the
            // sub-step dispatch on this same call, without returning first.
            c.V0 = 0x20;
            psm.WriteU32(c.S2 + 0x80, c.V0);
        }
        // Sub-steps 5 and above go straight to PrintState. For n in 0–4 the code reads a word from
        // the table at 0x801937c4 + 4n; for example, sub-step 2 reads 0x801937cc. It then compares
        // that word with five known addresses and jumps to the matching label. A word that matches
        // none is passed to Dispatcher.Call, and the method returns immediately afterwards.
        c.V1 = psm.ReadU16(c.S2 + 0x2e);
        c.V0 = (uint)(c.V1 < 0x5u ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto PrintState;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x80190000u;
        c.At = c.At + c.V0;
        c.V0 = psm.ReadU32(c.At + 0x37c4);
        uint switchvar_0 = c.V0;
        if (switchvar_0 <= 0x801a3db0u)
        {
            if (switchvar_0 == 0x801a3d60u)
            {
                goto CountdownStart;
            }
            if (switchvar_0 == 0x801a3db0u)
            {
                goto OpenWindow;
            }
        }
        else
        {
            if (switchvar_0 == 0x801a3e48u)
            {
                goto FadeInName;
            }
            if (switchvar_0 == 0x801a3ed8u)
            {
                goto CrossFade;
            }
            if (switchvar_0 == 0x801a4050u)
            {
                goto FinishAppear;
            }
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    // While +0x80 is nonzero, the code stores it minus one and prints. Setup loads 32, so calls
    // 1–32 count it down to 0 and call 33 takes the path below. That path sets all four corner
    // fields of the +0x84 node to 128 (x) and 177 (y), sets +0x32 to 0x15, and advances the
    // sub-step.
    CountdownStart:
        c.V0 = psm.ReadU32(c.S2 + 0x80);
        if (c.V0 == 0)
        {
            c.V0 = c.V0 - 0x1;
        }
        else
        {
            c.V0 = c.V0 - 0x1;
            psm.WriteU32(c.S2 + 0x80, c.V0);
            goto PrintState;
        }
        c.S0 = psm.ReadU32(c.S2 + 0x84);
        c.V0 = 0x80;
        psm.WriteU16(c.S0 + 0x20, (ushort)c.V0);
        psm.WriteU16(c.S0 + 0x8, (ushort)c.V0);
        psm.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
        psm.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V0 = 0xb1;
        psm.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        psm.WriteU16(c.S0 + 0xa, (ushort)c.V0);
        psm.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
        psm.WriteU16(c.S0 + 0x22, (ushort)c.V0);
        c.V0 = 0x15;
        psm.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        goto NextStepReload;
    // On each call the code moves the +0xa/+0x16 pair up 4 and the +0x22/+0x2e pair down 4 while
    // the signed +0xa is at least 156. It also moves +0x8/+0x20 left 8 and +0x14/+0x2c right 8
    // while the signed +0x8 is at least 13. A0 records whether either axis moved, and only its low
    // byte is tested.
    OpenWindow:
        c.S0 = psm.ReadU32(c.S2 + 0x84);
        c.V0 = (uint)(short)psm.ReadU16(c.S0 + 0xa);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < 0x9c ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = 0;
        }
        else
        {
            c.A0 = 0;
            c.A0 = 0x1;
            c.V0 = psm.ReadU16(c.S0 + 0x22);
            c.V1 = c.V1 - 0x4;
            psm.WriteU16(c.S0 + 0xa, (ushort)c.V1);
            psm.WriteU16(c.S0 + 0x16, (ushort)c.V1);
            c.V0 = c.V0 + 0x4;
            psm.WriteU16(c.S0 + 0x22, (ushort)c.V0);
            psm.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
        }
        c.V0 = (uint)(short)psm.ReadU16(c.S0 + 0x8);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < 0xd ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = c.A0 & 255u;
        }
        else
        {
            c.V0 = c.A0 & 255u;
            c.A0 = c.A0 | 0x1;
            c.V0 = psm.ReadU16(c.S0 + 0x14);
            c.V1 = c.V1 - 0x8;
            psm.WriteU16(c.S0 + 0x8, (ushort)c.V1);
            psm.WriteU16(c.S0 + 0x20, (ushort)c.V1);
            c.V0 = c.V0 + 0x8;
            psm.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            psm.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
            c.V0 = c.A0 & 255u;
        }
        // Starting from 177/128, the vertical pair moves 6 times, to 153/201, and the horizontal
        // pair moves 15 times, to 8/248. On call 16 nothing moves, so A0 stays 0 and control
        // continues past this test.
        if (c.V0 != 0)
        {
            goto PrintState;
        }
        // Loads the sub-step for NextStep and clears the timer and both brightness levels, so
        // FadeInName starts from 0.
        c.V0 = psm.ReadU16(c.S2 + 0x2e);
        psm.WriteU32(c.S2 + 0x80, 0u);
        psm.WriteU16(c.S2 + 0x90, (ushort)0);
        psm.WriteU16(c.S2 + 0x92, (ushort)0);
        goto NextStep;
    // Adds 3 to +0x90 and compares it as a signed 16-bit value. Once it reaches 128 the sub-step
    // advances but the value is kept. Starting from 0, call 43 reaches 129 (0x81) and advances.
    FadeInName:
        c.V0 = psm.ReadU16(c.S2 + 0x90);
        c.V0 = c.V0 + 0x3;
        psm.WriteU16(c.S2 + 0x90, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 0x80 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.S1 = 0;
        }
        else
        {
            c.S1 = 0;
            c.V0 = psm.ReadU16(c.S2 + 0x2e);
            c.V0 = c.V0 + 0x1;
            psm.WriteU16(c.S2 + 0x2e, (ushort)c.V0);
        }
        // Both nodes of the +0x88 pair get +0x32 = 0x75, and all 12 colour bytes of each (+4..+6,
        // +0x10..+0x12, +0x1c..+0x1e, +0x28..+0x2a) get the low byte of +0x90. The first node's
        // +0x32 is written here; the second node's is written at the bottom of the first pass.
        // After the second node the code prints.
        c.S0 = psm.ReadU32(c.S2 + 0x88);
        c.V1 = 0x75;
        psm.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = psm.ReadU8(c.S2 + 0x90);
            c.S1 = c.S1 + 0x1;
            psm.WriteU8(c.S0 + 0x2a, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x29, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x28, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x1e, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x1d, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x1c, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x12, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x11, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x10, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x6, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x5, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x4, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 0x2 ? 1 : 0);
            c.S0 = psm.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                goto PrintState;
            }
            psm.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        }
    // Lowers +0x90 by 2 and clamps it at 0 once it goes negative as a 16-bit value. The +0x88 pair
    // then gets +0x32 = 0x35 and this new brightness.
    CrossFade:
        c.V0 = psm.ReadU16(c.S2 + 0x90);
        c.V0 = c.V0 - 0x2;
        psm.WriteU16(c.S2 + 0x90, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            c.S1 = 0;
        }
        else
        {
            c.S1 = 0;
            psm.WriteU16(c.S2 + 0x90, (ushort)0);
        }
        c.S0 = psm.ReadU32(c.S2 + 0x88);
        c.V1 = 0x35;
        do
        {
            Interrupts.Poll(c, m);
            psm.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.V0 = psm.ReadU8(c.S2 + 0x90);
            c.S1 = c.S1 + 0x1;
            psm.WriteU8(c.S0 + 0x2a, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x29, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x28, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x1e, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x1d, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x1c, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x12, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x11, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x10, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x6, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x5, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x4, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 0x2 ? 1 : 0);
            c.S0 = psm.ReadU32(c.S0);
        } while (c.V0 != 0);
        // While +0x90 is nonzero, +0x92 is set to 128 − +0x90; after +0x90 reaches 0, +0x92
        // instead rises by 4. Entering at 129, 64 calls bring the pair to 1/127. Call 65 clamps
        // +0x90 at 0 and lifts +0x92 to 131, which is then clamped to 128, and the sub-step
        // advances.
        c.V0 = (uint)(short)psm.ReadU16(c.S2 + 0x90);
        if (c.V0 == 0)
        {
            c.V1 = c.V0;
        }
        else
        {
            c.V1 = c.V0;
            c.V0 = 0x80;
            c.V0 = c.V0 - c.V1;
            goto StoreWindowFade;
        }
        c.V0 = psm.ReadU16(c.S2 + 0x92);
        c.V0 = c.V0 + 0x4;
    StoreWindowFade:
        psm.WriteU16(c.S2 + 0x92, (ushort)c.V0);
        c.V0 = (uint)(short)psm.ReadU16(c.S2 + 0x92);
        c.V0 = (uint)((int)c.V0 < 0x80 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.S1 = 0;
        }
        else
        {
            c.S1 = 0;
            c.V0 = psm.ReadU16(c.S2 + 0x2e);
            c.V1 = 0x80;
            psm.WriteU16(c.S2 + 0x92, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            psm.WriteU16(c.S2 + 0x2e, (ushort)c.V0);
        }
        // In the +0x7c chain, the first two nodes get +0x32 = 0x35 and the next two get 0x15; all
        // four receive +0x92 in their 12 colour bytes. The second loop continues from the S0 that
        // the first loop left behind.
        c.S0 = psm.ReadU32(c.S2 + 0x7c);
        c.V1 = 0x35;
        do
        {
            Interrupts.Poll(c, m);
            psm.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.V0 = psm.ReadU8(c.S2 + 0x92);
            c.S1 = c.S1 + 0x1;
            psm.WriteU8(c.S0 + 0x2a, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x29, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x28, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x1e, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x1d, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x1c, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x12, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x11, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x10, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x6, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x5, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x4, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 0x2 ? 1 : 0);
            c.S0 = psm.ReadU32(c.S0);
        } while (c.V0 != 0);
        c.S1 = 0;
        c.V1 = 0x15;
        psm.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = psm.ReadU8(c.S2 + 0x92);
            c.S1 = c.S1 + 0x1;
            psm.WriteU8(c.S0 + 0x2a, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x29, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x28, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x1e, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x1d, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x1c, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x12, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x11, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x10, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x6, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x5, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x4, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 0x2 ? 1 : 0);
            c.S0 = psm.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                goto PrintState;
            }
            psm.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        }
    // Sets +0x32 of the first +0x88 node to 8, loads a 64-call hold, switches to state 2 with
    // sub-step 0, and sets the byte at 0x8004bdee that Initialize tests.
    FinishAppear:
        c.S0 = psm.ReadU32(c.S2 + 0x88);
        c.V0 = 0x8;
        psm.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        c.V0 = 0x40;
        psm.WriteU32(c.S2 + 0x80, c.V0);
        c.V0 = 0x2;
        psm.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
        c.V0 = 0x1;
        psm.WriteU16(c.S2 + 0x2e, (ushort)0);
        c.At = 0x80050000u;
        psm.WriteU8(c.At - 0x4212, (byte)c.V0);
        goto PrintState;
    // The timer is decremented before it is tested, so a count of 64 lasts 64 calls. On the call
    // where it reaches 0, the state becomes 3 and the sub-step 0 in the same call.
    HoldTimer:
        c.V0 = psm.ReadU32(c.S2 + 0x80);
        c.V0 = c.V0 - 0x1;
        if (c.V0 != 0)
        {
            psm.WriteU32(c.S2 + 0x80, c.V0);
            goto PrintState;
        }
        psm.WriteU32(c.S2 + 0x80, c.V0);
        c.V0 = 0x3;
        psm.WriteU16(c.S2 + 0x2e, (ushort)0);
        psm.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
        goto PrintState;
    // The tests compare the sub-step with A2 = 1, A1 = 2 and A0 = 3, left over from the state
    // dispatch. Sub-step 0 goes to FadeOutWindow, 1 to the strip setup after this block, 2 to
    // ParticleTimer and 3 to CloseWindow; anything else goes to PrintState.
    Disappear:
        c.V1 = psm.ReadU16(c.S2 + 0x2e);
        if (c.V1 == c.A2)
        {
            c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.S1 = 0;
                    goto FadeOutWindow;
                }
                c.S1 = 0;
                goto PrintState;
            }
            if (c.V1 == c.A1)
            {
                goto ParticleTimer;
            }
            if (c.V1 != c.A0)
            {
                goto PrintState;
            }
            goto CloseWindow;
        // The two link reads skip the first two nodes of the +0x7c chain. Nodes 3 and 4 then get
        // +0x32 = 0x15 and the +0x92 brightness.
        FadeOutWindow:
            c.S0 = psm.ReadU32(c.S2 + 0x7c);
            c.S0 = psm.ReadU32(c.S0);
            c.V1 = 0x15;
            c.S0 = psm.ReadU32(c.S0);
            do
            {
                Interrupts.Poll(c, m);
                psm.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                c.V0 = psm.ReadU8(c.S2 + 0x92);
                c.S1 = c.S1 + 0x1;
                psm.WriteU8(c.S0 + 0x2a, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x29, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x28, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x1e, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x1d, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x1c, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x12, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x11, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x10, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x6, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x5, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x4, (byte)c.V0);
                c.V0 = (uint)((int)c.S1 < 0x2 ? 1 : 0);
                c.S0 = psm.ReadU32(c.S0);
            } while (c.V0 != 0);
            // +0x92 falls by 4 after being written out. Starting at 128, calls 1–33 write 128 down
            // to 0. On call 33 it reaches −4, is clamped to 0, and the sub-step advances.
            c.V0 = psm.ReadU16(c.S2 + 0x92);
            c.V0 = c.V0 - 0x4;
            psm.WriteU16(c.S2 + 0x92, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                goto PrintState;
            }
            c.V0 = psm.ReadU16(c.S2 + 0x2e);
            psm.WriteU16(c.S2 + 0x92, (ushort)0);
            goto NextStep;
        }
        // S1 starts at 1 and the exit test runs before the write, so the write still happens on
        // the pass that breaks. The first four nodes of the +0x7c chain therefore all get +0x32 =
        // 8.
        c.S0 = psm.ReadU32(c.S2 + 0x7c);
        c.S1 = 0;
        c.V1 = 0x8;
        c.S1 = c.S1 + 0x1;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.S1 < 0x4 ? 1 : 0);
            psm.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.S0 = psm.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                break;
            }
            c.S1 = c.S1 + 0x1;
        }
        c.S1 = c.S1 + 0x1;
        // Four loops of 20 rows each go over the 80 strips. Each row gets 0x80 in +4..+6, and that
        // word is copied to +0x10, +0x1c and +0x28 before +0x13, +0x1f and +0x2b are written. In
        // the other order, the word copies would overwrite those three bytes.
        c.S0 = psm.ReadU32(c.S2 + 0x8c);
        c.S1 = 0;
        c.S3 = 0x80;
        c.S4 = 0x35;
        c.A1 = c.S1 << 2;
        // The first and third loops set +0x13 to 4i for rows i = 0–19, which runs 0, 4, …, 76.
        while (true)
        {
            Interrupts.Poll(c, m);
            psm.WriteU8(c.S0 + 0x4, (byte)c.S3);
            psm.WriteU8(c.S0 + 0x5, (byte)c.S3);
            psm.WriteU8(c.S0 + 0x6, (byte)c.S3);
            c.V0 = psm.ReadU32(c.S0 + 0x4);
            c.V1 = psm.ReadU32(c.S0 + 0x4);
            c.A0 = psm.ReadU32(c.S0 + 0x4);
            c.S1 = c.S1 + 0x1;
            psm.WriteU32(c.S0 + 0x10, c.V0);
            psm.WriteU32(c.S0 + 0x1c, c.V1);
            psm.WriteU32(c.S0 + 0x28, c.A0);
            psm.WriteU8(c.S0 + 0x13, (byte)c.A1);
            c.RA = 0x801a41dcu;
            // Only the low two bits of Random_rbo0's V0 are kept, giving 0–3 at +0x1f. S0, S1, S3
            // and S4 carry the loop state across this call, so the callee must leave them
            // unchanged.
            Random_rbo0(c, m);
            c.V0 = c.V0 & 3;
            psm.WriteU8(c.S0 + 0x1f, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 0x14 ? 1 : 0);
            psm.WriteU8(c.S0 + 0x2b, (byte)0);
            psm.WriteU16(c.S0 + 0x32, (ushort)c.S4);
            c.S0 = psm.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                break;
            }
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
        c.S1 = 0;
        c.S3 = 0x80;
        c.V0 = 0x14;
        // The second and fourth loops set +0x13 to the low byte of −4(20−i). Row 0 gets −80 (0xb0)
        // and row 19 gets −4 (0xfc). V0 is the loop test as well, so it is reset to 20 at the end
        // of each pass.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 0x1;
            c.V0 = c.V0 << 2;
            psm.WriteU8(c.S0 + 0x4, (byte)c.S3);
            psm.WriteU8(c.S0 + 0x5, (byte)c.S3);
            psm.WriteU8(c.S0 + 0x6, (byte)c.S3);
            c.V1 = psm.ReadU32(c.S0 + 0x4);
            c.A0 = psm.ReadU32(c.S0 + 0x4);
            c.A1 = psm.ReadU32(c.S0 + 0x4);
            c.V0 = 0u - c.V0;
            psm.WriteU32(c.S0 + 0x10, c.V1);
            psm.WriteU32(c.S0 + 0x1c, c.A0);
            psm.WriteU32(c.S0 + 0x28, c.A1);
            psm.WriteU8(c.S0 + 0x13, (byte)c.V0);
            c.RA = 0x801a4244u;
            Random_rbo0(c, m);
            c.V0 = c.V0 & 3;
            psm.WriteU8(c.S0 + 0x1f, (byte)c.V0);
            c.V0 = 0x35;
            psm.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = (uint)((int)c.S1 < 0x14 ? 1 : 0);
            psm.WriteU8(c.S0 + 0x2b, (byte)0);
            c.S0 = psm.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = 0x14;
        }
        c.V0 = 0x14;
        c.S1 = 0;
        c.S3 = 0x80;
        c.S4 = 0x35;
        c.A1 = c.S1 << 2;
        while (true)
        {
            Interrupts.Poll(c, m);
            psm.WriteU8(c.S0 + 0x4, (byte)c.S3);
            psm.WriteU8(c.S0 + 0x5, (byte)c.S3);
            psm.WriteU8(c.S0 + 0x6, (byte)c.S3);
            c.V0 = psm.ReadU32(c.S0 + 0x4);
            c.V1 = psm.ReadU32(c.S0 + 0x4);
            c.A0 = psm.ReadU32(c.S0 + 0x4);
            c.S1 = c.S1 + 0x1;
            psm.WriteU32(c.S0 + 0x10, c.V0);
            psm.WriteU32(c.S0 + 0x1c, c.V1);
            psm.WriteU32(c.S0 + 0x28, c.A0);
            psm.WriteU8(c.S0 + 0x13, (byte)c.A1);
            c.RA = 0x801a42a8u;
            Random_rbo0(c, m);
            c.V0 = c.V0 & 3;
            psm.WriteU8(c.S0 + 0x1f, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 0x14 ? 1 : 0);
            psm.WriteU8(c.S0 + 0x2b, (byte)0);
            psm.WriteU16(c.S0 + 0x32, (ushort)c.S4);
            c.S0 = psm.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                break;
            }
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
        c.S1 = 0;
        c.S3 = 0x80;
        c.V0 = 0x14;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 0x1;
            c.V0 = c.V0 << 2;
            psm.WriteU8(c.S0 + 0x4, (byte)c.S3);
            psm.WriteU8(c.S0 + 0x5, (byte)c.S3);
            psm.WriteU8(c.S0 + 0x6, (byte)c.S3);
            c.V1 = psm.ReadU32(c.S0 + 0x4);
            c.A0 = psm.ReadU32(c.S0 + 0x4);
            c.A1 = psm.ReadU32(c.S0 + 0x4);
            c.V0 = 0u - c.V0;
            psm.WriteU32(c.S0 + 0x10, c.V1);
            psm.WriteU32(c.S0 + 0x1c, c.A0);
            psm.WriteU32(c.S0 + 0x28, c.A1);
            psm.WriteU8(c.S0 + 0x13, (byte)c.V0);
            c.RA = 0x801a4310u;
            Random_rbo0(c, m);
            c.V0 = c.V0 & 3;
            psm.WriteU8(c.S0 + 0x1f, (byte)c.V0);
            c.V0 = 0x35;
            psm.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = (uint)((int)c.S1 < 0x14 ? 1 : 0);
            psm.WriteU8(c.S0 + 0x2b, (byte)0);
            c.S0 = psm.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = 0x14;
        }
        c.V0 = 0x14;
        // Loads 112 calls for ParticleTimer and advances to sub-step 2.
        c.V0 = psm.ReadU16(c.S2 + 0x2e);
        c.V1 = 0x70;
        psm.WriteU32(c.S2 + 0x80, c.V1);
        goto NextStep;
    // Calls the routine at 0x801a362c once for each node of the +0x8c chain, passing the node in
    // A0, and stops after the first node with a zero link. The timer is then decremented, and 112
    // calls later control falls into NextStepReload, which advances to sub-step 3.
    ParticleTimer:
        c.S0 = psm.ReadU32(c.S2 + 0x8c);
        if (c.S0 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801a435cu;
                Dispatcher.Call(c, m, 0x801a362cu);
                c.S0 = psm.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        c.V0 = psm.ReadU32(c.S2 + 0x80);
        c.V0 = c.V0 - 0x1;
        if (c.V0 != 0)
        {
            psm.WriteU32(c.S2 + 0x80, c.V0);
            goto PrintState;
        }
        psm.WriteU32(c.S2 + 0x80, c.V0);
    // NextStepReload reads the sub-step itself. NextStep expects V0 to already hold it, as the
    // OpenWindow, FadeOutWindow and strip-setup paths arrange.
    NextStepReload:
        c.V0 = psm.ReadU16(c.S2 + 0x2e);
    NextStep:
        c.V0 = c.V0 + 0x1;
        psm.WriteU16(c.S2 + 0x2e, (ushort)c.V0);
        goto PrintState;
    // Each call runs the per-node routine over the strips again, then moves the +0x84 node's top
    // pair down 2 and its bottom pair up 2. It also lowers +0x8 and +0x20 by 2 and raises +0x14
    // and +0x2c by 2.
    CloseWindow:
        c.S0 = psm.ReadU32(c.S2 + 0x8c);
        if (c.S0 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801a43acu;
                Dispatcher.Call(c, m, 0x801a362cu);
                c.S0 = psm.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        c.S0 = psm.ReadU32(c.S2 + 0x84);
        c.V0 = psm.ReadU16(c.S0 + 0xa);
        c.V1 = psm.ReadU16(c.S0 + 0x8);
        c.V0 = c.V0 + 0x2;
        psm.WriteU16(c.S0 + 0xa, (ushort)c.V0);
        psm.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        c.V0 = psm.ReadU16(c.S0 + 0x22);
        c.V1 = c.V1 - 0x2;
        psm.WriteU16(c.S0 + 0x8, (ushort)c.V1);
        c.V1 = psm.ReadU16(c.S0 + 0x20);
        c.A0 = (uint)(short)psm.ReadU16(c.S0 + 0xa);
        c.V0 = c.V0 - 0x2;
        psm.WriteU16(c.S0 + 0x22, (ushort)c.V0);
        psm.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
        c.V0 = psm.ReadU16(c.S0 + 0x14);
        c.V1 = c.V1 - 0x2;
        psm.WriteU16(c.S0 + 0x20, (ushort)c.V1);
        c.V1 = (uint)(short)psm.ReadU16(c.S0 + 0x22);
        c.V0 = c.V0 + 0x2;
        psm.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V0 = psm.ReadU16(c.S0 + 0x2c);
        // This compares the signed bottom (+0x22) with the top (+0xa), both after the update.
        // Starting from 153/201, they meet at 177 after 12 calls. Call 13 gives top 179 and bottom
        // 175, and control falls into Destroy. +0x2c is stored on both paths.
        c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        c.V0 = c.V0 + 0x2;
        if (c.V1 == 0)
        {
            psm.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
            goto PrintState;
        }
        psm.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
    // Passes the entity to DestroyEntity_rbo0 and skips both FntPrint calls.
    Destroy:
        c.A0 = c.S2;
        c.RA = 0x801a442cu;
        DestroyEntity_rbo0(c, m);
        goto Return;
    // Calls FntPrint twice, with the addresses 0x801937a4 and 0x801937b4 in A0 and the state and
    // sub-step halfwords in A1. The values are read after this call's updates, so they show where
    // the next call will start.
    PrintState:
        c.A1 = psm.ReadU16(c.S2 + 0x2c);
        c.A0 = 0x80190000u;
        c.A0 = c.A0 + 0x37a4;
        c.RA = 0x801a4448u;
        SoTN_main.FntPrint(c, m);
        c.A1 = psm.ReadU16(c.S2 + 0x2e);
        c.A0 = 0x80190000u;
        c.A0 = c.A0 + 0x37b4;
        c.RA = 0x801a445cu;
        SoTN_main.FntPrint(c, m);
    // Reloads the six saved registers from the slots the prologue used and releases the 0xa8-byte
    // frame.
    Return:
        c.RA = psm.ReadU32(c.SP + 0xa4);
        c.S4 = psm.ReadU32(c.SP + 0xa0);
        c.S3 = psm.ReadU32(c.SP + 0x9c);
        c.S2 = psm.ReadU32(c.SP + 0x98);
        c.S1 = psm.ReadU32(c.SP + 0x94);
        c.S0 = psm.ReadU32(c.SP + 0x90);
        c.SP = c.SP + 0xa8;
    }
}
