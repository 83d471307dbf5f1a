/*
 * Steps an entity, passed in A0, through a popup life cycle held in two halfwords of the entity: a
 * step at 0x2c and a sub-step at 0x2e. Step 0 calls InitStageNamePopup, which claims a chain of
 * nodes linked through their first word and fills 87 of them. Step 1, and step 0 after a
 * successful init, run UpdateStageNamePopup. Step 2 waits on a countdown, and step 3 runs
 * CloseStageNamePopup, whose result decides whether the entity goes to the routine at 0x801a9f58.
 * Every helper reaches the entity through S2 and shares the countdown at 0x80, the levels at 0x90
 * and 0x92 and the node pointers at 0x7c, 0x84, 0x88 and 0x8c; some also read register values left
 * by their caller, so call order and register setup must be kept.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rare
{
    /// <summary>
    /// Handles one call for the entity in A0. It uses a 0xa8-byte stack frame holding RA and S0–S4,
    /// so that S2 can hold the entity pointer across every helper call. When no destroy is
    /// requested, it prints the step and the sub-step through FntPrint.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityStageNamePopup_rare(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The saves below land at SP+0x90..0xa4, and the same slots are read back at the end
        // before SP is raised again.
        c.SP -= 0xa8;
        mem.WriteU32(c.SP + 0x98, c.S2);
        // S2's old value is saved just above, so S2 can now carry the entity pointer for the whole
        // call; every helper below reads the entity through S2, so S2 must not change before they
        // run.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 0xa4, c.RA);
        mem.WriteU32(c.SP + 0xa0, c.S4);
        mem.WriteU32(c.SP + 0x9c, c.S3);
        mem.WriteU32(c.SP + 0x94, c.S1);
        mem.WriteU32(c.SP + 0x90, c.S0);
        // A0 now holds the step and A2 holds 1. CloseStageNamePopup compares the sub-step against
        // A2, A1 (2) and A0 (3) exactly as they are set in this method, so these loads must stay
        // ahead of that call.
        c.A0 = mem.ReadU16(c.S2 + 0x2c);
        c.A2 = 1;
        bool destroy = false;
        bool runSubStep = false;
        if (c.A0 == c.A2)
        {
            c.V0 = ((int)c.A0 < 2) ? 1u : 0;
            runSubStep = true;
        }
        else
        {
            c.V0 = ((int)c.A0 < 2) ? 1u : 0;
            // A1 = 2 is both the step-2 test just below and one of the comparison values
            // CloseStageNamePopup reads.
            c.A1 = 2;
            if (c.V0 != 0)
            {
                // Step 0: the init either fails, which requests destroy, or succeeds, in which
                // case the sub-step update runs within this same call.
                if (c.A0 == 0)
                {
                    destroy = InitStageNamePopup(c, m, mem);
                    runSubStep = !destroy;
                }
            }
            else if (c.A0 == c.A1)
            {
                c.V0 = 3;
                // Step 2 counts down the word at 0x80, which UpdateStageNamePopup sets to 64 when
                // it moves the entity here. When the count reaches 0, the sub-step is cleared and
                // the step becomes 3. Example: starting from 64, the 64th call writes 0 and
                // switches to step 3.
                c.V0 = mem.ReadU32(c.S2 + 0x80);
                c.V0 = c.V0 - 1;
                if (c.V0 != 0)
                {
                    mem.WriteU32(c.S2 + 0x80, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S2 + 0x80, c.V0);
                    c.V0 = 3;
                    mem.WriteU16(c.S2 + 0x2e, (ushort)0);
                    mem.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
                }
            }
            else
            {
                // Step 3: A0 still holds 3 here, and CloseStageNamePopup relies on that when it
                // compares the sub-step with A0. Steps above 3 match no branch, so they only
                // print.
                c.V0 = 3;
                if (c.A0 == c.V0)
                {
                    destroy = CloseStageNamePopup(c, m, mem);
                }
            }
        }

        // A false result comes only from the update's default path, after that path hands control
        // to an address taken from its table. In that case this method returns at once, skipping
        // the print or destroy step and the restore of RA, S0–S4 and SP below.
        if (runSubStep && !UpdateStageNamePopup(c, m, mem))
        {
            return;
        }

        if (destroy)
        {
            // The entity pointer goes in A0 for the routine at 0x801a9f58, the same way it is
            // passed to every routine this file calls.
            c.A0 = c.S2;
            c.RA = 0x801b0f14;
            Dispatcher.Call(c, m, 0x801a9f58);
        }
        else
        {
            // Prints the step first, then the sub-step. Each value is passed in A1, with A0
            // pointing to a format at 0x801a53ac or 0x801a53bc; A0 is built from a high half plus
            // an offset.
            c.A1 = mem.ReadU16(c.S2 + 0x2c);
            c.A0 = 0x801a0000;
            c.A0 = c.A0 + 0x53ac;
            c.RA = 0x801b0f30;
            SoTN_main.FntPrint(c, m);
            c.A1 = mem.ReadU16(c.S2 + 0x2e);
            c.A0 = 0x801a0000;
            c.A0 = c.A0 + 0x53bc;
            c.RA = 0x801b0f44;
            SoTN_main.FntPrint(c, m);
        }
        // Restores the registers saved on entry from their same slots, then frees the 0xa8-byte
        // frame.
        c.RA = mem.ReadU32(c.SP + 0xa4);
        c.S4 = mem.ReadU32(c.SP + 0xa0);
        c.S3 = mem.ReadU32(c.SP + 0x9c);
        c.S2 = mem.ReadU32(c.SP + 0x98);
        c.S1 = mem.ReadU32(c.SP + 0x94);
        c.S0 = mem.ReadU32(c.SP + 0x90);
        c.SP = c.SP + 0xa8;
    }

    /// <summary>
    /// Writes V0 + 1 as the new sub-step without reading 0x2e itself. Each caller loads V0 from
    /// 0x2e first, and a stale V0 would set the wrong sub-step. Example: V0 = 2 makes the sub-step
    /// 3.
    /// </summary>
    private static void AdvanceSubStep(CpuContext c, PSMemory mem)
    {
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 0x2e, (ushort)c.V0);
    }

    /// <summary>
    /// Builds the popup at step 0 and returns true when the caller should destroy the entity
    /// instead. On success, it links the node chain to the entity, fills 87 nodes in chain order
    /// and starts the countdown at 0x80 at 32.
    /// </summary>
    private static bool InitStageNamePopup(CpuContext c, IMemory m, PSMemory mem)
    {
        // A nonzero word at 0x80097914 or byte at 0x8003bdee stops the init before anything is
        // written. The byte is the one UpdateStageNamePopup sets to 1 when the opening finishes,
        // so while that byte stays set, a new popup entity is destroyed at init.
        c.V0 = mem.ReadU32(0x80097914);
        if (c.V0 != 0)
        {
            return true;
        }
        c.V0 = mem.ReadU8(0x8003bdee);
        if (c.V0 != 0)
        {
            return true;
        }
        c.A0 = 0x8018073c;
        c.RA = 0x801b037c;
        InitializeEntity_rare(c, m);
        // Calls the routine whose address is stored at 0x8003c7b8, with A0 = 4 and A1 = 87; the 87
        // matches the number of nodes filled below. The result in V0 is cut to its low 16 bits and
        // sign-extended, so 0xFFFF, or any value ending in it, becomes -1 and ends the init with
        // true.
        c.A0 = 0x4;
        c.V0 = mem.ReadU32(0x8003c7b8);
        c.A1 = 87;
        c.RA = 0x801b0394;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            return true;
        }
        // Turns the returned index i into a node address: ((i*3)*4 + i)*4 = 52*i bytes past
        // 0x80086fec. Example: i = 2 gives 104, so the first node is at 0x80087054.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80086fec;
        c.S0 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S2 + 0x34);
        c.V1 = 0x800000;
        // The index is kept at 0x64 and the first node at 0x7c, the head that every later walk of
        // the chain starts from. Bit 0x800000 is OR-ed into the word at 0x34, and its other bits
        // are kept.
        mem.WriteU32(c.S2 + 0x64, c.A0);
        mem.WriteU32(c.S2 + 0x7c, c.S0);
        c.V0 = c.V0 | c.V1;
        if (c.S0 == 0)
        {
            mem.WriteU32(c.S2 + 0x34, c.V0);
        }
        else
        {
            mem.WriteU32(c.S2 + 0x34, c.V0);
            c.V0 = 8;

            // Writes 8 to the halfword at 0x32 of each node in the chain until a node's first
            // word, its link to the next node, is 0. Each loop pass in this file calls
            // Interrupts.Poll before its memory writes.
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.S0 = mem.ReadU32(c.S0);

                if (c.S0 == 0)
                    break;
            }
        }
        // Fills nodes 1–4 from the head, two per pass over two passes. In each node the halfwords
        // at 0x8/0x20, 0x14/0x2c, 0xa/0x16 and 0x22/0x2e share a value pairwise: here 12 or 128
        // for the first pair, 128 or 244 for the second, and 157 and 197 for the last two.
        c.S0 = mem.ReadU32(c.S2 + 0x7c);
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
            // V0 is 192 minus the pass number and is reset to 192 at the end of each pass. Pass 0
            // stores 192 at 0x26 of nodes 1 and 2; pass 1 stores 191 in nodes 3 and 4.
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1;
            // T4, T6, T3 and T5 are set inside the loop but are read again after it, when nodes 5
            // and 6 are filled, so they must keep these values.
            c.T4 = 124;
            c.T6 = 64;
            c.T3 = 104;
            mem.WriteU16(c.S0 + 0x1a, (ushort)c.S3);
            mem.WriteU16(c.S0 + 0xe, (ushort)c.T7);
            mem.WriteU8(c.S0 + 0x24, (byte)c.T2);
            mem.WriteU8(c.S0 + 0xc, (byte)c.T2);
            mem.WriteU8(c.S0 + 0x30, (byte)c.T1);
            mem.WriteU8(c.S0 + 0x18, (byte)c.T1);
            mem.WriteU8(c.S0 + 0x19, (byte)0);
            mem.WriteU8(c.S0 + 0xd, (byte)0);
            mem.WriteU8(c.S0 + 0x31, (byte)c.T0);
            mem.WriteU8(c.S0 + 0x25, (byte)c.T0);
            mem.WriteU16(c.S0 + 0x8, (ushort)c.A3);
            mem.WriteU16(c.S0 + 0x20, (ushort)c.A3);
            mem.WriteU16(c.S0 + 0xa, (ushort)c.A2);
            mem.WriteU16(c.S0 + 0x16, (ushort)c.A2);
            mem.WriteU16(c.S0 + 0x14, (ushort)c.A1);
            mem.WriteU16(c.S0 + 0x2c, (ushort)c.A1);
            mem.WriteU16(c.S0 + 0x22, (ushort)c.A0);
            mem.WriteU16(c.S0 + 0x2e, (ushort)c.A0);
            mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.S0 = mem.ReadU32(c.S0);
            c.T5 = 244;
            mem.WriteU16(c.S0 + 0x1a, (ushort)c.S3);
            mem.WriteU16(c.S0 + 0xe, (ushort)c.T7);
            mem.WriteU8(c.S0 + 0x24, (byte)c.V1);
            mem.WriteU8(c.S0 + 0xc, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x30, (byte)c.T4);
            mem.WriteU8(c.S0 + 0x18, (byte)c.T4);
            mem.WriteU8(c.S0 + 0x19, (byte)c.T6);
            mem.WriteU8(c.S0 + 0xd, (byte)c.T6);
            mem.WriteU8(c.S0 + 0x31, (byte)c.T3);
            mem.WriteU8(c.S0 + 0x25, (byte)c.T3);
            mem.WriteU16(c.S0 + 0x8, (ushort)c.A1);
            mem.WriteU16(c.S0 + 0x20, (ushort)c.A1);
            mem.WriteU16(c.S0 + 0xa, (ushort)c.A2);
            mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            // V0 becomes the loop test only after its last use as the value for 0x26.
            c.V0 = ((int)c.S1 < 2) ? 1u : 0;
            mem.WriteU16(c.S0 + 0x16, (ushort)c.A2);
            mem.WriteU16(c.S0 + 0x14, (ushort)c.T5);
            mem.WriteU16(c.S0 + 0x2c, (ushort)c.T5);
            mem.WriteU16(c.S0 + 0x22, (ushort)c.A0);
            mem.WriteU16(c.S0 + 0x2e, (ushort)c.A0);
            mem.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.S0 = mem.ReadU32(c.S0);

            if (c.V0 == 0)
                break;

            c.V0 = 192;
        }
        c.V0 = 192;
        c.S1 = 0;
        c.T8 = 17;
        c.S4 = 415;
        c.T2 = 17;
        c.A2 = 413;
        c.V0 = 4;
        // Node 5 becomes the pointer at 0x88. It and node 6 get the same layout as nodes 1–4, but
        // with 413 at 0xe and 191 at 0x26; UpdateStageNamePopup later sets levels on exactly these
        // two nodes.
        mem.WriteU32(c.S2 + 0x88, c.S0);
        mem.WriteU8(c.S0 + 0x24, (byte)c.V0);
        mem.WriteU8(c.S0 + 0xc, (byte)c.V0);
        c.V0 = 120;
        c.T1 = 40;
        c.A1 = 12;
        c.A0 = 157;
        mem.WriteU8(c.S0 + 0x30, (byte)c.V0);
        mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
        c.V0 = 128;
        c.V1 = 197;
        c.T0 = 191;
        c.A3 = 8;
        mem.WriteU16(c.S0 + 0x1a, (ushort)c.T2);
        mem.WriteU16(c.S0 + 0xe, (ushort)c.A2);
        mem.WriteU8(c.S0 + 0x19, (byte)0);
        mem.WriteU8(c.S0 + 0xd, (byte)0);
        mem.WriteU8(c.S0 + 0x31, (byte)c.T1);
        mem.WriteU8(c.S0 + 0x25, (byte)c.T1);
        mem.WriteU16(c.S0 + 0x8, (ushort)c.A1);
        mem.WriteU16(c.S0 + 0x20, (ushort)c.A1);
        mem.WriteU16(c.S0 + 0xa, (ushort)c.A0);
        mem.WriteU16(c.S0 + 0x16, (ushort)c.A0);
        mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x22, (ushort)c.V1);
        mem.WriteU16(c.S0 + 0x2e, (ushort)c.V1);
        mem.WriteU16(c.S0 + 0x26, (ushort)c.T0);
        mem.WriteU16(c.S0 + 0x32, (ushort)c.A3);
        c.S0 = mem.ReadU32(c.S0);
        c.T7 = 12;
        mem.WriteU16(c.S0 + 0xe, (ushort)c.A2);
        c.A2 = 8;
        mem.WriteU16(c.S0 + 0x1a, (ushort)c.T2);
        mem.WriteU8(c.S0 + 0x24, (byte)c.A2);
        mem.WriteU8(c.S0 + 0xc, (byte)c.A2);
        mem.WriteU8(c.S0 + 0x30, (byte)c.T4);
        mem.WriteU8(c.S0 + 0x18, (byte)c.T4);
        mem.WriteU8(c.S0 + 0x19, (byte)c.T6);
        mem.WriteU8(c.S0 + 0xd, (byte)c.T6);
        mem.WriteU8(c.S0 + 0x31, (byte)c.T3);
        mem.WriteU8(c.S0 + 0x25, (byte)c.T3);
        mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0xa, (ushort)c.A0);
        mem.WriteU16(c.S0 + 0x16, (ushort)c.A0);
        mem.WriteU16(c.S0 + 0x14, (ushort)c.T5);
        mem.WriteU16(c.S0 + 0x2c, (ushort)c.T5);
        mem.WriteU16(c.S0 + 0x22, (ushort)c.V1);
        mem.WriteU16(c.S0 + 0x2e, (ushort)c.V1);
        mem.WriteU16(c.S0 + 0x26, (ushort)c.T0);
        mem.WriteU16(c.S0 + 0x32, (ushort)c.A3);
        c.S0 = mem.ReadU32(c.S0);
        c.S3 = 128;
        // Node 7 becomes the pointer at 0x84. It spans 12..244 by 155..199, has 29 at 0x32, and is
        // the node that the opening and closing sub-steps resize.
        mem.WriteU32(c.S2 + 0x84, c.S0);
        // The bytes at 0xc and 0x18 are written and read straight back into V1 and A0, which are
        // then stored at 0x24 and 0x30, so those pairs match at 0 and 64.
        mem.WriteU8(c.S0 + 0xc, (byte)0);
        c.V1 = mem.ReadU8(c.S0 + 0xc);
        c.A3 = 4;
        mem.WriteU8(c.S0 + 0x18, (byte)c.T6);
        c.A0 = mem.ReadU8(c.S0 + 0x18);
        c.V0 = 3;
        mem.WriteU8(c.S0 + 0x7, (byte)c.V0);
        c.V0 = 26;
        mem.WriteU16(c.S0 + 0x1a, (ushort)c.V0);
        c.V0 = 351;
        mem.WriteU16(c.S0 + 0xe, (ushort)c.V0);
        c.V0 = 192;
        mem.WriteU8(c.S0 + 0xd, (byte)c.V0);
        mem.WriteU8(c.S0 + 0x19, (byte)c.V0);
        c.V0 = 255;
        mem.WriteU8(c.S0 + 0x25, (byte)c.V0);
        mem.WriteU8(c.S0 + 0x31, (byte)c.V0);
        c.V0 = 155;
        mem.WriteU16(c.S0 + 0xa, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        c.V0 = 199;
        mem.WriteU16(c.S0 + 0x22, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
        c.V0 = 16;
        mem.WriteU16(c.S0 + 0x8, (ushort)c.A1);
        mem.WriteU16(c.S0 + 0x20, (ushort)c.A1);
        mem.WriteU16(c.S0 + 0x14, (ushort)c.T5);
        mem.WriteU16(c.S0 + 0x2c, (ushort)c.T5);
        // The bytes at 0x4..0x6 are set one by one, and then the whole word at 0x4 is copied to
        // 0x10, so the 3 written at 0x7 is carried into 0x13. Likewise, the word at 0x1c is copied
        // to 0x28 together with whatever 0x1f holds.
        mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
        mem.WriteU8(c.S0 + 0x5, (byte)c.T1);
        mem.WriteU8(c.S0 + 0x24, (byte)c.V1);
        mem.WriteU8(c.S0 + 0x30, (byte)c.A0);
        mem.WriteU8(c.S0 + 0x6, (byte)0);
        c.V1 = mem.ReadU32(c.S0 + 0x4);
        c.V0 = 56;
        mem.WriteU8(c.S0 + 0x1c, (byte)c.A2);
        mem.WriteU8(c.S0 + 0x1d, (byte)0);
        mem.WriteU8(c.S0 + 0x1e, (byte)c.V0);
        c.A0 = mem.ReadU32(c.S0 + 0x1c);
        c.V0 = 176;
        mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
        c.V0 = 29;
        mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        mem.WriteU32(c.S0 + 0x10, c.V1);
        mem.WriteU32(c.S0 + 0x28, c.A0);
        c.S0 = mem.ReadU32(c.S0);
        c.A2 = 120;
        // Node 8 becomes the pointer at 0x8c, the first of the 80 nodes filled next in two runs of
        // 40. CloseStageNamePopup walks from it to the end of the chain, and ScatterStageNamePopup
        // walks through 80 nodes.
        mem.WriteU32(c.S2 + 0x8c, c.S0);
        c.V1 = (uint)(c.S1 + 157);

        // Each pass fills one node spanning 12..128 with a one-unit band. Pass n sets 0xa/0x16 to
        // 157 + n and 0x22/0x2e to 158 + n, and sets the bytes at 0xd/0x19 to n and 0x25/0x31 to n
        // + 1. Example: pass 0 covers 157..158 and pass 39 covers 196..197, so the 40 bands tile
        // 157..197.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = (uint)(c.S1 + 158);
            c.A1 = c.S1;
            // S1 is raised before the loop test, so the loop stops after the pass in which S1
            // becomes 40.
            c.V0 = (uint)(c.S1 + 1);
            c.S1 = c.V0;
            c.V0 = c.S1;
            mem.WriteU8(c.S0 + 0x31, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x25, (byte)c.V0);
            c.V0 = 168;
            mem.WriteU16(c.S0 + 0xa, (ushort)c.V1);
            mem.WriteU16(c.S0 + 0x16, (ushort)c.V1);
            // The word at 0x4 is read only after its low three bytes are set, and it is copied to
            // 0x10, 0x1c and 0x28, so all four words match.
            mem.WriteU8(c.S0 + 0x4, (byte)c.A2);
            mem.WriteU8(c.S0 + 0x5, (byte)c.A2);
            mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
            c.V1 = mem.ReadU32(c.S0 + 0x4);
            mem.WriteU16(c.S0 + 0x22, (ushort)c.A0);
            mem.WriteU16(c.S0 + 0x2e, (ushort)c.A0);
            c.A0 = mem.ReadU32(c.S0 + 0x4);
            mem.WriteU8(c.S0 + 0x19, (byte)c.A1);
            mem.WriteU8(c.S0 + 0xd, (byte)c.A1);
            c.A1 = mem.ReadU32(c.S0 + 0x4);
            c.V0 = 192;
            mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.V0 = ((int)c.S1 < 40) ? 1u : 0;
            mem.WriteU16(c.S0 + 0x1a, (ushort)c.T8);
            mem.WriteU16(c.S0 + 0xe, (ushort)c.S4);
            mem.WriteU16(c.S0 + 0x8, (ushort)c.T7);
            mem.WriteU16(c.S0 + 0x20, (ushort)c.T7);
            mem.WriteU16(c.S0 + 0x14, (ushort)c.S3);
            mem.WriteU16(c.S0 + 0x2c, (ushort)c.S3);
            mem.WriteU8(c.S0 + 0xc, (byte)c.A3);
            mem.WriteU8(c.S0 + 0x24, (byte)c.A3);
            mem.WriteU8(c.S0 + 0x30, (byte)c.A2);
            mem.WriteU8(c.S0 + 0x18, (byte)c.A2);
            mem.WriteU16(c.S0 + 0x32, (ushort)c.T7);
            mem.WriteU32(c.S0 + 0x10, c.V1);
            mem.WriteU32(c.S0 + 0x1c, c.A0);
            mem.WriteU32(c.S0 + 0x28, c.A1);
            c.S0 = mem.ReadU32(c.S0);

            if (c.V0 == 0)
                break;

            c.V1 = (uint)(c.S1 + 157);
        }
        c.V1 = (uint)(c.S1 + 157);
        c.S1 = 0;
        c.T4 = 17;
        c.T3 = 128;
        c.T2 = 244;
        c.T1 = 8;
        c.T0 = 124;
        c.A3 = 120;
        c.V1 = (uint)(c.S1 + 157);

        // Uses the same band layout for the second run: 0x8/0x20 and 0x14/0x2c are 128 and 244,
        // the bytes at 0xc/0x24 and 0x18/0x30 are 8 and 124, and the band bytes at 0xd/0x19 and
        // 0x25/0x31 are 64 + n and 65 + n. Example: pass 0 uses 64 and 65; pass 39 uses 103 and
        // 104.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = (uint)(c.S1 + 158);
            c.A1 = (uint)(c.S1 + 64);
            c.V0 = 415;
            mem.WriteU16(c.S0 + 0xe, (ushort)c.V0);
            c.V0 = 168;
            mem.WriteU16(c.S0 + 0xa, (ushort)c.V1);
            mem.WriteU16(c.S0 + 0x16, (ushort)c.V1);
            mem.WriteU8(c.S0 + 0x4, (byte)c.A3);
            mem.WriteU8(c.S0 + 0x5, (byte)c.A3);
            mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
            c.V1 = mem.ReadU32(c.S0 + 0x4);
            c.A2 = (uint)(c.S1 + 65);
            mem.WriteU16(c.S0 + 0x22, (ushort)c.A0);
            mem.WriteU16(c.S0 + 0x2e, (ushort)c.A0);
            c.A0 = mem.ReadU32(c.S0 + 0x4);
            c.S1 = c.S1 + 1;
            mem.WriteU8(c.S0 + 0x19, (byte)c.A1);
            mem.WriteU8(c.S0 + 0xd, (byte)c.A1);
            c.A1 = mem.ReadU32(c.S0 + 0x4);
            c.V0 = 192;
            mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.V0 = 12;
            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = ((int)c.S1 < 40) ? 1u : 0;
            mem.WriteU16(c.S0 + 0x1a, (ushort)c.T4);
            mem.WriteU16(c.S0 + 0x8, (ushort)c.T3);
            mem.WriteU16(c.S0 + 0x20, (ushort)c.T3);
            mem.WriteU16(c.S0 + 0x14, (ushort)c.T2);
            mem.WriteU16(c.S0 + 0x2c, (ushort)c.T2);
            mem.WriteU8(c.S0 + 0xc, (byte)c.T1);
            mem.WriteU8(c.S0 + 0x24, (byte)c.T1);
            mem.WriteU8(c.S0 + 0x30, (byte)c.T0);
            mem.WriteU8(c.S0 + 0x18, (byte)c.T0);
            mem.WriteU8(c.S0 + 0x31, (byte)c.A2);
            mem.WriteU8(c.S0 + 0x25, (byte)c.A2);
            mem.WriteU32(c.S0 + 0x10, c.V1);
            mem.WriteU32(c.S0 + 0x1c, c.A0);
            mem.WriteU32(c.S0 + 0x28, c.A1);
            c.S0 = mem.ReadU32(c.S0);

            if (c.V0 == 0)
                break;

            c.V1 = (uint)(c.S1 + 157);
        }
        c.V1 = (uint)(c.S1 + 157);
        // Starts the countdown at 0x80 at 32 for the 0x801b0848 case of UpdateStageNamePopup,
        // which waits on it. Returning false lets the caller run that update within the same call.
        c.V0 = 32;
        mem.WriteU32(c.S2 + 0x80, c.V0);
        return false;
    }

    /// <summary>
    /// Runs one opening sub-step. The sub-step indexes a table of addresses at 0x801a53cc, and the
    /// address read is matched against five values whose handlers are written out below. Sub-steps
    /// of 5 or more do nothing and return true.
    /// </summary>
    private static bool UpdateStageNamePopup(CpuContext c, IMemory m, PSMemory mem)
    {
        c.V1 = mem.ReadU16(c.S2 + 0x2e);
        c.V0 = (c.V1 < 5) ? 1u : 0;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            return true;
        }
        // Example: sub-step 3 reads the word at 0x801a53cc + 12 = 0x801a53d8.
        c.V0 = c.V1 << 2;
        c.At = 0x801a0000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 0x53cc);
        switch (c.V0)
        {
            case 0x801b0848:
                // Waits while the countdown at 0x80 is nonzero, taking one off per call. Once it
                // is 0, node 7 gets all four pairs set to 128 and 177 and 21 at 0x32, and the
                // sub-step advances. Starting from Init's 32, this happens on the 33rd call.
                c.V0 = mem.ReadU32(c.S2 + 0x80);
                if (c.V0 != 0)
                {
                    c.V0 = c.V0 - 1;
                    mem.WriteU32(c.S2 + 0x80, c.V0);
                    break;
                }
                c.V0 = c.V0 - 1;
                c.S0 = mem.ReadU32(c.S2 + 0x84);
                c.V0 = 128;
                mem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                mem.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
                mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                c.V0 = 177;
                mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                mem.WriteU16(c.S0 + 0xa, (ushort)c.V0);
                mem.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
                mem.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                c.V0 = 21;
                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 0x2e);
                AdvanceSubStep(c, mem);
                break;

            case 0x801b0898:
                // Grows node 7 from those equal pairs. While the signed halfword at 0xa is at
                // least 156, 0xa/0x16 drop by 4 and 0x22/0x2e rise by 4. While 0x8 is at least 13,
                // 0x8/0x20 drop by 8 and 0x14/0x2c rise by 8. Example: 0xa goes 177, 173, …, 157,
                // 153 and then stops; 0x8 goes 128, 120, …, 16, 8, so the 16th call is the first
                // with no change.
                c.S0 = mem.ReadU32(c.S2 + 0x84);
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0xa);
                c.V1 = c.V0;
                c.V0 = ((int)c.V0 < 156) ? 1u : 0;
                c.A0 = 0;
                if (c.V0 == 0)
                {
                    c.A0 = 1;
                    c.V0 = mem.ReadU16(c.S0 + 0x22);
                    c.V1 = c.V1 - 4;
                    mem.WriteU16(c.S0 + 0xa, (ushort)c.V1);
                    mem.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                    c.V0 = c.V0 + 4;
                    mem.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
                }
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x8);
                c.V1 = c.V0;
                c.V0 = ((int)c.V0 < 13) ? 1u : 0;
                if (c.V0 == 0)
                {
                    c.A0 = c.A0 | 1;
                    c.V0 = mem.ReadU16(c.S0 + 0x14);
                    c.V1 = c.V1 - 8;
                    mem.WriteU16(c.S0 + 0x8, (ushort)c.V1);
                    mem.WriteU16(c.S0 + 0x20, (ushort)c.V1);
                    c.V0 = c.V0 + 8;
                    mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
                }
                // A0 is 1 if either pair moved. Only when neither moved are the countdown and both
                // levels at 0x90 and 0x92 cleared and the sub-step advanced, which gives the next
                // cases a start of 0.
                c.V0 = c.A0 & 0xff;
                if (c.V0 != 0)
                {
                    break;
                }
                c.V0 = mem.ReadU16(c.S2 + 0x2e);
                mem.WriteU32(c.S2 + 0x80, 0);
                mem.WriteU16(c.S2 + 0x90, (ushort)0);
                mem.WriteU16(c.S2 + 0x92, (ushort)0);
                AdvanceSubStep(c, mem);
                break;

            case 0x801b0930:
                // Raises the level at 0x90 by 3 per call and advances the sub-step once it reaches
                // 128 as a signed halfword; from 0, that is the 43rd call, at 129. Here the
                // sub-step is raised inline rather than through AdvanceSubStep.
                c.V0 = mem.ReadU16(c.S2 + 0x90);
                c.V0 = c.V0 + 3;
                mem.WriteU16(c.S2 + 0x90, (ushort)c.V0);
                c.V0 = (uint)((int)(c.V0 << 16) >> 16);
                c.V0 = ((int)c.V0 < 128) ? 1u : 0;
                c.S1 = 0;
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S2 + 0x2e);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S2 + 0x2e, (ushort)c.V0);
                }
                // Nodes 5 and 6 (from 0x88) get 117 at 0x32, and the low byte of the level is
                // copied into the three bytes at each of 0x4, 0x10, 0x1c and 0x28. The loop writes
                // 0x32 for the second node only after moving to it and only if it will run again,
                // so the node after 6 is left alone.
                c.S0 = mem.ReadU32(c.S2 + 0x88);
                c.V1 = 117;
                mem.WriteU16(c.S0 + 0x32, (ushort)c.V1);

                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.S2 + 0x90);
                    c.S1 = c.S1 + 1;
                    mem.WriteU8(c.S0 + 0x2a, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x29, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x28, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x1e, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x1d, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x1c, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x12, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x11, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x10, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
                    c.V0 = ((int)c.S1 < 2) ? 1u : 0;
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.V0 == 0)
                        break;
                    mem.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                }
                break;

            case 0x801b09c0:
                // Lowers the level at 0x90 by 2, clamps it to 0 once it goes below 0 as a signed
                // halfword, and writes it, with 53 at 0x32, into nodes 5 and 6.
                c.V0 = mem.ReadU16(c.S2 + 0x90);
                c.V0 = c.V0 - 2;
                mem.WriteU16(c.S2 + 0x90, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.S1 = 0;
                if ((int)c.V0 < 0)
                {
                    mem.WriteU16(c.S2 + 0x90, (ushort)0);
                }
                c.S0 = mem.ReadU32(c.S2 + 0x88);
                c.V1 = 53;

                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                    c.V0 = mem.ReadU8(c.S2 + 0x90);
                    c.S1 = c.S1 + 1;
                    mem.WriteU8(c.S0 + 0x2a, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x29, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x28, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x1e, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x1d, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x1c, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x12, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x11, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x10, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
                    c.V0 = ((int)c.S1 < 2) ? 1u : 0;
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.V0 != 0);
                // The level at 0x92 follows 128 minus 0x90 while 0x90 is above 0, then climbs 4
                // per call; once it reaches 128 it is held there and the sub-step advances.
                // Example from 129: 0x90 steps 127, 125, …, 1 while 0x92 steps 1, 3, …, 127. On
                // the next call 0x90 clamps to 0, 0x92 becomes 131 and is cut to 128, and the
                // sub-step moves on.
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x90);
                c.V1 = c.V0;
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S2 + 0x92);
                    c.V0 = c.V0 + 4;
                }
                else
                {
                    c.V0 = 128;
                    c.V0 = c.V0 - c.V1;
                }
                mem.WriteU16(c.S2 + 0x92, (ushort)c.V0);
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x92);
                c.V0 = ((int)c.V0 < 128) ? 1u : 0;
                c.S1 = 0;
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S2 + 0x2e);
                    c.V1 = 128;
                    mem.WriteU16(c.S2 + 0x92, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S2 + 0x2e, (ushort)c.V0);
                }
                // The level at 0x92 goes into the four nodes from the head: nodes 1 and 2 with 53
                // at 0x32, then nodes 3 and 4 with 21, because S0 carries on from the first loop
                // into the second.
                c.S0 = mem.ReadU32(c.S2 + 0x7c);
                c.V1 = 53;

                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                    c.V0 = mem.ReadU8(c.S2 + 0x92);
                    c.S1 = c.S1 + 1;
                    mem.WriteU8(c.S0 + 0x2a, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x29, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x28, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x1e, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x1d, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x1c, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x12, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x11, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x10, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
                    c.V0 = ((int)c.S1 < 2) ? 1u : 0;
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.V0 != 0);
                c.S1 = 0;
                c.V1 = 21;
                mem.WriteU16(c.S0 + 0x32, (ushort)c.V1);

                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.S2 + 0x92);
                    c.S1 = c.S1 + 1;
                    mem.WriteU8(c.S0 + 0x2a, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x29, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x28, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x1e, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x1d, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x1c, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x12, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x11, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x10, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
                    c.V0 = ((int)c.S1 < 2) ? 1u : 0;
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.V0 == 0)
                        break;
                    mem.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                }
                break;

            case 0x801b0b38:
                // Finishes the opening. Node 5 gets 8 at 0x32, the countdown at 0x80 becomes 64,
                // and the step becomes 2 with sub-step 0. The byte at 0x80040000 - 0x4212 =
                // 0x8003bdee is set to 1; this is the same byte InitStageNamePopup tests.
                c.S0 = mem.ReadU32(c.S2 + 0x88);
                c.V0 = 8;
                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.V0 = 64;
                mem.WriteU32(c.S2 + 0x80, c.V0);
                c.V0 = 2;
                mem.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
                c.V0 = 1;
                mem.WriteU16(c.S2 + 0x2e, (ushort)0);
                c.At = 0x80040000;
                mem.WriteU8(c.At - 0x4212, (byte)c.V0);
                break;

            default:
                // An address outside the five handled values is called through Dispatcher with the
                // current registers, and the false result makes EntityStageNamePopup_rare return
                // at once.
                Dispatcher.Call(c, m, c.V0);
                return false;
        }
        return true;
    }

    /// <summary>
    /// Runs one sub-step of step 3 and returns true only when the entity should be destroyed. It
    /// compares the sub-step with A2, A1 and A0 as the caller left them (1, 2 and 3), so it works
    /// only when called from step 3 of EntityStageNamePopup_rare with those registers intact.
    /// </summary>
    private static bool CloseStageNamePopup(CpuContext c, IMemory m, PSMemory mem)
    {
        c.V1 = mem.ReadU16(c.S2 + 0x2e);
        // Sub-step 1 scatters the band nodes and starts the countdown used by sub-step 2.
        if (c.V1 == c.A2)
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0;
            ScatterStageNamePopup(c, m, mem);
            return false;
        }
        c.V0 = ((int)c.V1 < 2) ? 1u : 0;
        if (c.V0 != 0)
        {
            // Sub-step 0 skips two nodes from the head and writes 21 at 0x32, plus the level at
            // 0x92, into the same twelve bytes of nodes 3 and 4 that the opening wrote.
            c.S1 = 0;
            if (c.V1 != 0)
            {
                return false;
            }
            c.S0 = mem.ReadU32(c.S2 + 0x7c);
            c.S0 = mem.ReadU32(c.S0);
            c.V1 = 21;
            c.S0 = mem.ReadU32(c.S0);

            do
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                c.V0 = mem.ReadU8(c.S2 + 0x92);
                c.S1 = c.S1 + 1;
                mem.WriteU8(c.S0 + 0x2a, (byte)c.V0);
                mem.WriteU8(c.S0 + 0x29, (byte)c.V0);
                mem.WriteU8(c.S0 + 0x28, (byte)c.V0);
                mem.WriteU8(c.S0 + 0x1e, (byte)c.V0);
                mem.WriteU8(c.S0 + 0x1d, (byte)c.V0);
                mem.WriteU8(c.S0 + 0x1c, (byte)c.V0);
                mem.WriteU8(c.S0 + 0x12, (byte)c.V0);
                mem.WriteU8(c.S0 + 0x11, (byte)c.V0);
                mem.WriteU8(c.S0 + 0x10, (byte)c.V0);
                mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
                c.V0 = ((int)c.S1 < 2) ? 1u : 0;
                c.S0 = mem.ReadU32(c.S0);
            } while (c.V0 != 0);
            // The level at 0x92 drops by 4 after it is written. Once it goes negative as a signed
            // halfword, it is clamped to 0 and the sub-step advances. Example from 128: successive
            // calls write 128, 124, …, 4, 0, and the 33rd call advances after writing 0.
            c.V0 = mem.ReadU16(c.S2 + 0x92);
            c.V0 = c.V0 - 4;
            mem.WriteU16(c.S2 + 0x92, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 < 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 0x2e);
                mem.WriteU16(c.S2 + 0x92, (ushort)0);
                AdvanceSubStep(c, mem);
            }
            return false;
        }
        if (c.V1 == c.A1)
        {
            // Sub-step 2 calls StageNamePopupDissolver_rare once for each node from the one at
            // 0x8c to the end of the chain, passing the node in A0. It then counts down 0x80 and
            // advances when the count reaches 0; from the 112 set by ScatterStageNamePopup, the
            // 112th call advances.
            c.S0 = mem.ReadU32(c.S2 + 0x8c);
            if (c.S0 != 0)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801b0e44;
                    StageNamePopupDissolver_rare(c, m);
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0);
            }

            c.V0 = mem.ReadU32(c.S2 + 0x80);
            c.V0 = c.V0 - 1;
            if (c.V0 != 0)
            {
                mem.WriteU32(c.S2 + 0x80, c.V0);
                return false;
            }

            mem.WriteU32(c.S2 + 0x80, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 0x2e);
            AdvanceSubStep(c, mem);
            return false;
        }
        // Sub-steps above 3 return false and stay as they are.
        if (c.V1 != c.A0)
        {
            return false;
        }
        // Sub-step 3 keeps calling the dissolver on the same nodes. It then raises node 7's
        // 0xa/0x16 by 2 and lowers 0x22/0x2e by 2, while 0x8/0x20 fall by 2 and 0x14/0x2c rise by
        // 2.
        c.S0 = mem.ReadU32(c.S2 + 0x8c);
        if (c.S0 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801b0e94;
                StageNamePopupDissolver_rare(c, m);
                c.S0 = mem.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        c.S0 = mem.ReadU32(c.S2 + 0x84);
        c.V0 = mem.ReadU16(c.S0 + 0xa);
        c.V1 = mem.ReadU16(c.S0 + 0x8);
        c.V0 = c.V0 + 2;
        mem.WriteU16(c.S0 + 0xa, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 0x22);
        c.V1 = c.V1 - 2;
        mem.WriteU16(c.S0 + 0x8, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S0 + 0x20);
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0xa);
        c.V0 = c.V0 - 2;
        mem.WriteU16(c.S0 + 0x22, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 0x14);
        c.V1 = c.V1 - 2;
        mem.WriteU16(c.S0 + 0x20, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x22);
        c.V0 = c.V0 + 2;
        mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 0x2c);
        // Destroy is requested once 0x22 falls below 0xa, both read as signed values after the
        // update. Example: if node 7 still holds 153 and 201 from the opening, after 12 calls both
        // are 177, which is not yet below; the 13th call gives 179 and 175 and returns true.
        c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0;
        c.V0 = c.V0 + 2;
        mem.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
        return c.V1 != 0;
    }

    /// <summary>
    /// Sets up sub-step 2. Nodes 1–4 get 8 at 0x32; then four runs of 20 nodes starting from 0x8c
    /// each get 128 in the bytes at 0x4..0x6, copied into 0x10, 0x1c and 0x28, along with a
    /// per-node byte at 0x13, a value from Random_rare at 0x1f, 0 at 0x2b and 53 at 0x32. It ends
    /// by setting the countdown at 0x80 to 112 and advancing the sub-step.
    /// </summary>
    private static void ScatterStageNamePopup(CpuContext c, IMemory m, PSMemory mem)
    {
        c.S0 = mem.ReadU32(c.S2 + 0x7c);
        c.S1 = 0;
        // S1 starts at 1 and the test S1 < 4 is made before each write, so exactly four nodes from
        // the head are written.
        c.V1 = 8;
        c.S1 = c.S1 + 1;

        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = ((int)c.S1 < 4) ? 1u : 0;
            mem.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.S0 = mem.ReadU32(c.S0);
            if (c.V0 == 0)
                break;
            c.S1 = c.S1 + 1;
        }
        c.S1 = c.S1 + 1;
        c.S0 = mem.ReadU32(c.S2 + 0x8c);
        c.S1 = 0;
        c.S3 = 128;
        c.S4 = 53;
        c.A1 = c.S1 << 2;

        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.S0 + 0x4, (byte)c.S3);
            mem.WriteU8(c.S0 + 0x5, (byte)c.S3);
            mem.WriteU8(c.S0 + 0x6, (byte)c.S3);
            // The word copies come before the byte writes at 0x13, 0x1f and 0x2b, which sit inside
            // the copied words and would otherwise be overwritten.
            c.V0 = mem.ReadU32(c.S0 + 0x4);
            c.V1 = mem.ReadU32(c.S0 + 0x4);
            c.A0 = mem.ReadU32(c.S0 + 0x4);
            c.S1 = c.S1 + 1;
            mem.WriteU32(c.S0 + 0x10, c.V0);
            mem.WriteU32(c.S0 + 0x1c, c.V1);
            mem.WriteU32(c.S0 + 0x28, c.A0);
            // In the first and third runs, 0x13 gets 4 times the node's index within the run: 0,
            // 4, …, 76.
            mem.WriteU8(c.S0 + 0x13, (byte)c.A1);
            c.RA = 0x801b0cc4;
            // Random_rare's result in V0 is masked to its low two bits, so 0x1f ends up between 0
            // and 3.
            Random_rare(c, m);
            c.V0 = c.V0 & 3;
            mem.WriteU8(c.S0 + 0x1f, (byte)c.V0);
            c.V0 = ((int)c.S1 < 20) ? 1u : 0;
            mem.WriteU8(c.S0 + 0x2b, (byte)0);
            mem.WriteU16(c.S0 + 0x32, (ushort)c.S4);
            c.S0 = mem.ReadU32(c.S0);
            if (c.V0 == 0)
                break;
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
        c.S1 = 0;
        c.S3 = 128;
        c.V0 = 20;

        while (true)
        {
            Interrupts.Poll(c, m);
            // In the second and fourth runs, 0x13 gets -(4 * (20 - n)) as a byte. Example: n = 0
            // gives -80, stored as 176; n = 19 gives -4, stored as 252.
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1;
            c.V0 = c.V0 << 2;
            mem.WriteU8(c.S0 + 0x4, (byte)c.S3);
            mem.WriteU8(c.S0 + 0x5, (byte)c.S3);
            mem.WriteU8(c.S0 + 0x6, (byte)c.S3);
            c.V1 = mem.ReadU32(c.S0 + 0x4);
            c.A0 = mem.ReadU32(c.S0 + 0x4);
            c.A1 = mem.ReadU32(c.S0 + 0x4);
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.S0 + 0x10, c.V1);
            mem.WriteU32(c.S0 + 0x1c, c.A0);
            mem.WriteU32(c.S0 + 0x28, c.A1);
            mem.WriteU8(c.S0 + 0x13, (byte)c.V0);
            c.RA = 0x801b0d2c;
            Random_rare(c, m);
            c.V0 = c.V0 & 3;
            mem.WriteU8(c.S0 + 0x1f, (byte)c.V0);
            c.V0 = 53;
            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = ((int)c.S1 < 20) ? 1u : 0;
            mem.WriteU8(c.S0 + 0x2b, (byte)0);
            c.S0 = mem.ReadU32(c.S0);
            if (c.V0 == 0)
                break;
            c.V0 = 20;
        }
        c.V0 = 20;
        c.S1 = 0;
        c.S3 = 128;
        c.S4 = 53;
        // The third and fourth runs repeat the first two on the next 40 nodes, so the four runs
        // cover the same 80 nodes that InitStageNamePopup filled from 0x8c.
        c.A1 = c.S1 << 2;

        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.S0 + 0x4, (byte)c.S3);
            mem.WriteU8(c.S0 + 0x5, (byte)c.S3);
            mem.WriteU8(c.S0 + 0x6, (byte)c.S3);
            c.V0 = mem.ReadU32(c.S0 + 0x4);
            c.V1 = mem.ReadU32(c.S0 + 0x4);
            c.A0 = mem.ReadU32(c.S0 + 0x4);
            c.S1 = c.S1 + 1;
            mem.WriteU32(c.S0 + 0x10, c.V0);
            mem.WriteU32(c.S0 + 0x1c, c.V1);
            mem.WriteU32(c.S0 + 0x28, c.A0);
            mem.WriteU8(c.S0 + 0x13, (byte)c.A1);
            c.RA = 0x801b0d90;
            Random_rare(c, m);
            c.V0 = c.V0 & 3;
            mem.WriteU8(c.S0 + 0x1f, (byte)c.V0);
            c.V0 = ((int)c.S1 < 20) ? 1u : 0;
            mem.WriteU8(c.S0 + 0x2b, (byte)0);
            mem.WriteU16(c.S0 + 0x32, (ushort)c.S4);
            c.S0 = mem.ReadU32(c.S0);
            if (c.V0 == 0)
                break;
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
            mem.WriteU8(c.S0 + 0x4, (byte)c.S3);
            mem.WriteU8(c.S0 + 0x5, (byte)c.S3);
            mem.WriteU8(c.S0 + 0x6, (byte)c.S3);
            c.V1 = mem.ReadU32(c.S0 + 0x4);
            c.A0 = mem.ReadU32(c.S0 + 0x4);
            c.A1 = mem.ReadU32(c.S0 + 0x4);
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.S0 + 0x10, c.V1);
            mem.WriteU32(c.S0 + 0x1c, c.A0);
            mem.WriteU32(c.S0 + 0x28, c.A1);
            mem.WriteU8(c.S0 + 0x13, (byte)c.V0);
            c.RA = 0x801b0df8;
            Random_rare(c, m);
            c.V0 = c.V0 & 3;
            mem.WriteU8(c.S0 + 0x1f, (byte)c.V0);
            c.V0 = 53;
            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = ((int)c.S1 < 20) ? 1u : 0;
            mem.WriteU8(c.S0 + 0x2b, (byte)0);
            c.S0 = mem.ReadU32(c.S0);
            if (c.V0 == 0)
                break;
            c.V0 = 20;
        }
        c.V0 = 20;
        // AdvanceSubStep needs the current sub-step in V0, so it is loaded here, after the
        // 112-call countdown is stored.
        c.V0 = mem.ReadU16(c.S2 + 0x2e);
        c.V1 = 112;
        mem.WriteU32(c.S2 + 0x80, c.V1);
        AdvanceSubStep(c, mem);
    }
}
