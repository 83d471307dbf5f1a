/*
 * Advances an entity record, whose address arrives in A0 and is kept in S1, by one step of a state
 * machine keyed by the halfword at offset 44. States 0 to 5 are reached through a six-entry table
 * of code addresses. Each state edits fields of the record, the shared words at 2147942400+12020
 * and +12028, and a linked list of 52-byte nodes located from the index in the record's word at
 * offset 100. After the state block, most paths fall into a common tail. The tail recomputes
 * positions and byte values of the unmarked nodes from the halfword at offset 132 using rcos and
 * rsin. It then stores four table halfwords into a grid buffer.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;
using static ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled;

public static partial class SoTN_bo2
{
    /// <summary>
    /// All inputs and outputs travel through the CpuContext registers and the PSMemory view of m.
    /// The caller must put the record address in A0 and leave at least 64 writable stack bytes
    /// below SP. On every path that reaches the epilogue, SP and the saved registers are restored.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO2_EntityRedDoor(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // The cast requires m to be a PSMemory; any other IMemory makes the language throw
        // InvalidCastException here.
        PSMemory rdram = (PSMemory)m;

        // Opens a 64-byte frame. Offsets 24 to 60 hold S0 to S7, FP and RA, and offset 16 is a
        // scratch word used later by the node walk.
        c.SP = c.SP - 64u;
        rdram.WriteU32(c.SP + 28u, c.S1);
        // S1 holds the record for the whole call because A0 is reused as an argument register by
        // every call below.
        c.S1 = c.A0;
        rdram.WriteU32(c.SP + 60u, c.RA);
        rdram.WriteU32(c.SP + 56u, c.FP);
        rdram.WriteU32(c.SP + 52u, c.S7);
        rdram.WriteU32(c.SP + 48u, c.S6);
        rdram.WriteU32(c.SP + 44u, c.S5);
        rdram.WriteU32(c.SP + 40u, c.S4);
        rdram.WriteU32(c.SP + 36u, c.S3);
        rdram.WriteU32(c.SP + 32u, c.S2);
        rdram.WriteU32(c.SP + 24u, c.S0);

        // V1 is the state index. Values of 6 or more skip the state block and reach the common
        // tail with V1 still holding the state.
        c.V1 = rdram.ReadU16(c.S1 + 44u);
        c.V0 = (uint)((c.V1 < 6u) ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            // A state's handler address is the word at 2149187584 + 8280 + 4*state; for example,
            // state 3 reads the word at offset 8292. The switch turns the six known addresses into
            // local labels.
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = rdram.ReadU32(c.At + 8280u);
            uint target = c.V0;
            switch (target)
            {
                case 2149228204u: goto L0;
                case 2149229048u: goto L4;
                case 2149229444u: goto L7;
                case 2149229620u: goto L8;
                case 2149229696u: goto L9;
                case 2149229768u: goto L10;

                // An address outside the six known targets is run through Dispatcher.Call with the
                // same context, and this method returns right after it.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        // State 0 setup. The RA value stored before each call is the return address the called
        // code expects; the C# call returns normally, so execution continues on the next line
        // either way.
        L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1292u;
            c.RA = 2149228220u;
            BO2_InitializeEntity(c, m);
            c.V0 = 7u;
            rdram.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V0 = 1u;
            rdram.WriteU16(c.S1 + 86u, (ushort)c.V0);
            // Offset 36 gets the shared halfword at 2147942400+13308 minus 32, offset 20 is
            // cleared, and offset 6 moves up by 31 (for example, 100 becomes 131).
            c.V0 = 2147942400u;
            c.V0 = rdram.ReadU16(c.V0 + 13308u);
            c.V1 = rdram.ReadU16(c.S1 + 48u);
            rdram.WriteU16(c.S1 + 20u, (ushort)0);
            c.V0 = c.V0 - 32u;
            rdram.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = rdram.ReadU16(c.S1 + 6u);
            // Bit 0x100 of the halfword at offset 48 selects a direction that is used throughout
            // the method. Here it stores −4 (written as 4294967292) when set and +4 when clear at
            // offset 134.
            c.V1 = c.V1 & 256u;
            c.V0 = c.V0 + 31u;
            if (c.V1 == 0u)
            {
                rdram.WriteU16(c.S1 + 6u, (ushort)c.V0);
            }
            else
            {
                rdram.WriteU16(c.S1 + 6u, (ushort)c.V0);
                c.V0 = 4294967292u;
                goto L1;
            }
            c.V0 = 4u;
        L1:
            rdram.WriteU16(c.S1 + 134u, (ushort)c.V0);
            // The offset-134 step is added to offset 2, so 200 becomes 196 when the bit is set and
            // 204 when it is clear.
            c.V0 = rdram.ReadU16(c.S1 + 2u);
            c.V1 = rdram.ReadU16(c.S1 + 134u);
            c.A0 = 4u;
            c.V0 = c.V0 + c.V1;
            rdram.WriteU16(c.S1 + 2u, (ushort)c.V0);
            // Calls through the function pointer at 2147745792−14408 with A0=4 and A1=3. The V0
            // result is sign-extended from 16 bits, so 0xFFFF compares equal to uint.MaxValue,
            // which is −1.
            c.V0 = 2147745792u;
            c.V0 = rdram.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149228336u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = uint.MaxValue;
            if (c.V0 != c.V1)
            {
                rdram.WriteU32(c.S1 + 100u, c.V0);
            }
            else
            {
                // On −1, the word at offset 100 is still written as 0xFFFFFFFF. The code at
                // 2149231240 then runs with the record, and the method jumps to the epilogue,
                // skipping the common tail.
                rdram.WriteU32(c.S1 + 100u, c.V0);
                c.A0 = c.S1;
                c.RA = 2149228364u;
                Dispatcher.Call(c, m, 2149231240u);
                goto L23;
            }
            // The node list starts at 2148007936+28652 + 52*index, where index is the word at
            // offset 100. The shifts and adds build 52*index; index 3 goes 6, 9, 36, 39, 156. Each
            // node's first word links to the next node, and a zero link ends every walk. T0 steps
            // through an 8-bytes-per-node table at 2149056512+4272.
            c.T0 = 2149056512u;
            c.T0 = c.T0 + 4272u;
            c.S2 = 0u;
            c.V1 = rdram.ReadU32(c.S1 + 100u);
            c.A0 = rdram.ReadU16(c.S1 + 6u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            // A3 and A2 are the updated offset-6 halfword minus and plus 31; 131 gives 100 and
            // 162. They fill halfwords 10/22 and 34/46 of every node.
            c.A3 = c.A0 - 31u;
            // Bit 0x800000 of the word at offset 52 is set before the walk, even when the list
            // pointer is zero.
            c.V0 = rdram.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0u)
            {
                rdram.WriteU32(c.S1 + 52u, c.V0);
            }
            else
            {
                rdram.WriteU32(c.S1 + 52u, c.V0);
                c.A2 = c.A0 + 31u;
                c.A1 = 127u;
                // A0 points at the last byte of the current 8-byte table row. A0−6 through A0
                // therefore reach row bytes 1 to 7, while T0 itself supplies byte 0.
                c.A0 = c.T0 + 7u;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = rdram.ReadU8(c.T0);
                    // The eight row bytes go to node bytes 12, 24, 36, 48, 13, 25, 37 and 49 in
                    // that order. The fixed halfwords 31 and 408 go to offsets 26 and 14.
                    rdram.WriteU8(c.S0 + 12u, (byte)c.V0);
                    c.V0 = rdram.ReadU8(c.A0 - 6u);
                    rdram.WriteU8(c.S0 + 24u, (byte)c.V0);
                    c.V0 = rdram.ReadU8(c.A0 - 5u);
                    rdram.WriteU8(c.S0 + 36u, (byte)c.V0);
                    c.V0 = rdram.ReadU8(c.A0 - 4u);
                    rdram.WriteU8(c.S0 + 48u, (byte)c.V0);
                    c.V0 = rdram.ReadU8(c.A0 - 3u);
                    rdram.WriteU8(c.S0 + 13u, (byte)c.V0);
                    c.V0 = rdram.ReadU8(c.A0 - 2u);
                    rdram.WriteU8(c.S0 + 25u, (byte)c.V0);
                    c.V0 = rdram.ReadU8(c.A0 - 1u);
                    rdram.WriteU8(c.S0 + 37u, (byte)c.V0);
                    c.V1 = rdram.ReadU8(c.A0);
                    c.V0 = 31u;
                    rdram.WriteU16(c.S0 + 26u, (ushort)c.V0);
                    c.V0 = 408u;
                    rdram.WriteU16(c.S0 + 14u, (ushort)c.V0);
                    rdram.WriteU8(c.S0 + 49u, (byte)c.V1);
                    // Offset 38 of each node gets the same shared-halfword-minus-32 value that the
                    // record received at offset 36.
                    c.V0 = 2147942400u;
                    c.V0 = rdram.ReadU16(c.V0 + 13308u);
                    rdram.WriteU16(c.S0 + 22u, (ushort)c.A3);
                    rdram.WriteU16(c.S0 + 10u, (ushort)c.A3);
                    rdram.WriteU16(c.S0 + 46u, (ushort)c.A2);
                    rdram.WriteU16(c.S0 + 34u, (ushort)c.A2);
                    c.V0 = c.V0 - 32u;
                    if (c.S2 != 0u)
                    {
                        rdram.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    }
                    else
                    {
                        rdram.WriteU16(c.S0 + 38u, (ushort)c.V0);
                        rdram.WriteU16(c.S0 + 22u, (ushort)c.A3);
                        rdram.WriteU16(c.S0 + 10u, (ushort)c.A3);
                        rdram.WriteU16(c.S0 + 46u, (ushort)c.A2);
                        rdram.WriteU16(c.S0 + 34u, (ushort)c.A2);
                    }
                    // Offset 50 is reset to 6 on every node, and twelve bytes at 4–6, 16–18, 28–30
                    // and 40–42 get 127 from A1.
                    c.V0 = 6u;
                    rdram.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.V0 = 2u;
                    rdram.WriteU8(c.S0 + 5u, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 6u, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 4u, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 17u, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 18u, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 16u, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 29u, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 30u, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 28u, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 41u, (byte)c.A1);
                    rdram.WriteU8(c.S0 + 42u, (byte)c.A1);
                    // Bit 8 of offset 50 is then set on node 2 when the record's 0x100 bit is
                    // clear, or on node 1 when it is set, if the list reaches that node. V0 is
                    // forced to 1 so the L2 test looks for node 1.
                    if (c.S2 != c.V0)
                    {
                        rdram.WriteU8(c.S0 + 40u, (byte)c.A1);
                    }
                    else
                    {
                        rdram.WriteU8(c.S0 + 40u, (byte)c.A1);
                        c.V0 = rdram.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 1u;
                            goto L2;
                        }
                        c.V0 = 1u;
                        c.V0 = rdram.ReadU16(c.S0 + 50u);
                        c.V0 = c.V0 | 8u;
                        rdram.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    }
                    c.V0 = 1u;
                L2:
                    if (c.S2 != c.V0)
                    {
                        c.A0 = c.A0 + 8u;
                    }
                    else
                    {
                        c.A0 = c.A0 + 8u;
                        c.V0 = rdram.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = rdram.ReadU16(c.S0 + 50u);
                            c.V0 = c.V0 | 8u;
                            rdram.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        }
                    }
                    // S2 is the node ordinal. The next pointer is read before T0 advances, so a
                    // list of n nodes consumes n table rows.
                    c.S2 = c.S2 + 1u;
                    c.S0 = rdram.ReadU32(c.S0);
                    if (c.S0 == 0u)
                    {
                        break;
                    }
                    c.T0 = c.T0 + 8u;
                }
                c.T0 = c.T0 + 8u;
            }
            // The code at 2149227992 is called with the record. A nonzero V0 moves the record
            // straight to state 4. A zero V0 leaves offset 132 at 3072 and marks the first three
            // nodes.
            c.A0 = c.S1;
            c.RA = 2149228796u;
            Dispatcher.Call(c, m, 2149227992u);
            if (c.V0 == 0u)
            {
                c.V0 = 3072u;
            }
            else
            {
                // The pointer calls at 2147745792−14248 take A0=1602, A1=96 and A2 of −6 (bit
                // clear) or +6 (bit set). The flag is re-read after the first call, so both calls
                // run only if it became set meanwhile. Offset 132 ends at 4096 when the flag is
                // clear and at 2048 when it is set.
                c.V0 = 3072u;
                c.V0 = rdram.ReadU16(c.S1 + 48u);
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
                    c.V0 = rdram.ReadU32(c.V0 - 14248u);
                    c.A2 = 4294967290u;
                    c.RA = 2149228848u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = rdram.ReadU16(c.S1 + 48u);
                    c.V1 = 4096u;
                    c.V0 = c.V0 & 256u;
                    if (c.V0 == 0u)
                    {
                        rdram.WriteU16(c.S1 + 132u, (ushort)c.V1);
                        goto L3;
                    }
                    rdram.WriteU16(c.S1 + 132u, (ushort)c.V1);
                    c.A0 = 1602u;
                }
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = rdram.ReadU32(c.V0 - 14248u);
                c.A2 = 6u;
                c.RA = 2149228896u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2048u;
                rdram.WriteU16(c.S1 + 132u, (ushort)c.V0);
            // Entering state 4 clears offset 86 and sets the shared words at 13284, 12020 and
            // 12028 to 0, 0 and 24.
            L3:
                c.V0 = 4u;
                rdram.WriteU16(c.S1 + 44u, (ushort)c.V0);
                c.V0 = 24u;
                rdram.WriteU16(c.S1 + 86u, (ushort)0);
                c.At = 2147942400u;
                rdram.WriteU32(c.At + 13284u, 0u);
                c.At = 2147942400u;
                rdram.WriteU32(c.At + 12020u, 0u);
                c.At = 2147942400u;
                rdram.WriteU32(c.At + 12028u, c.V0);
                goto L14;
            }
            // On a zero result, V0 still holds 3072 from the branch above, and that value goes to
            // offset 132. Bit 8 is then ORed into offset 50 of the first three nodes only. The
            // loop exits after the third write even if more nodes follow.
            c.V1 = rdram.ReadU32(c.S1 + 100u);
            rdram.WriteU16(c.S1 + 132u, (ushort)c.V0);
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
                goto L14;
            }
            c.S2 = 0u;
            c.V1 = 3u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = rdram.ReadU16(c.S0 + 50u);
                c.S2 = c.S2 + 1u;
                c.V0 = c.V0 | 8u;
                if (c.S2 == c.V1)
                {
                    rdram.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    goto L14;
                }
                rdram.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.S0 = rdram.ReadU32(c.S0);
            } while (c.S0 != 0u);
            goto L14;
        // State 1 does nothing while BO2_GetSideToPlayer returns the shared halfword at
        // 2147942400+13292. Otherwise it proceeds only when the shared halfword at 13316 is 1, or
        // is 25 while the word at 2147745792−13920 is nonzero. A value of 25 with that word zero
        // falls to the check against 1 and stops.
        L4:
            c.S0 = 2147942400u;
            c.S0 = rdram.ReadU16(c.S0 + 13292u);
            c.RA = 2149229064u;
            BO2_GetSideToPlayer(c, m);
            if (c.S0 == c.V0)
            {
                c.V0 = 25u;
                goto L14;
            }
            c.V0 = 25u;
            c.V1 = 2147942400u;
            c.V1 = rdram.ReadU16(c.V1 + 13316u);
            if (c.V1 != c.V0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = rdram.ReadU32(c.V0 - 13920u);
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                    goto L5;
                }
                c.V0 = 1u;
            }
            if (c.V1 != c.V0)
            {
                goto L14;
            }
        // The call at 2149227992 must also return nonzero. After that, the same pair of pointer
        // calls as in state 0 runs with A0=1602, but offset 132 is not written.
        L5:
            c.A0 = c.S1;
            c.RA = 2149229128u;
            Dispatcher.Call(c, m, 2149227992u);
            if (c.V0 == 0u)
            {
                goto L14;
            }
            c.V0 = rdram.ReadU16(c.S1 + 48u);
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
                c.V0 = rdram.ReadU32(c.V0 - 14248u);
                c.A2 = 4294967290u;
                c.RA = 2149229180u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = rdram.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0u)
                {
                    c.A0 = 1602u;
                    goto L6;
                }
                c.A0 = 1602u;
            }
            c.A1 = 96u;
            c.V0 = 2147745792u;
            c.V0 = rdram.ReadU32(c.V0 - 14248u);
            c.A2 = 6u;
            c.RA = 2149229224u;
            Dispatcher.Call(c, m, c.V0);
        // This walk clears bit 8 (mask 65527, which is 0xFFF7) on node 0. It also clears it on
        // node 1 when the offset-48 bit is clear, and on node 2 when that bit is set. The three
        // tests are independent, so each node matches at most one.
        L6:
            c.V0 = rdram.ReadU32(c.S1 + 100u);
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
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.S2 == c.A0)
                    {
                        c.V0 = rdram.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = rdram.ReadU16(c.S0 + 50u);
                            c.V0 = c.V0 & 65527u;
                            rdram.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == c.V1)
                    {
                        c.V0 = rdram.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = rdram.ReadU16(c.S0 + 50u);
                            c.V0 = c.V0 & 65527u;
                            rdram.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == 0u)
                    {
                        c.V0 = rdram.ReadU16(c.S0 + 50u);
                        c.V0 = c.V0 & 65527u;
                        rdram.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    }
                    c.S0 = rdram.ReadU32(c.S0);
                    if (c.S0 == 0u)
                    {
                        break;
                    }
                    c.S2 = c.S2 + 1u;
                }
                c.S2 = c.S2 + 1u;
            }
            // Offset 86 and the word at 12020 are cleared and 12028 becomes 2. The state then
            // advances by one, from 1 to 2, through the shared store at L13.
            c.V0 = 2u;
            rdram.WriteU16(c.S1 + 86u, (ushort)0);
            c.At = 2147942400u;
            rdram.WriteU32(c.At + 12020u, 0u);
            c.At = 2147942400u;
            rdram.WriteU32(c.At + 12028u, c.V0);
            c.V0 = rdram.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto L13;
        // State 2 resets 12020 to 0 and 12028 to 24 every call. It then moves offset 132 by 32
        // toward 4096 (bit clear) or 2048 (bit set), clamping at that bound. The state advances
        // once the bound is reached; starting from 3072, this takes 32 calls either way.
        L7:
            c.V0 = 24u;
            c.At = 2147942400u;
            rdram.WriteU32(c.At + 12020u, 0u);
            c.At = 2147942400u;
            rdram.WriteU32(c.At + 12028u, c.V0);
            c.V0 = rdram.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u)
            {
                c.V0 = rdram.ReadU16(c.S1 + 132u);
                c.V0 = c.V0 + 32u;
                rdram.WriteU16(c.S1 + 132u, (ushort)c.V0);
                // The moved value is compared as a signed 16-bit number, so a halfword above 32767
                // counts as negative and stays below the upper bound.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 4096) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 4096u;
                }
                else
                {
                    c.V0 = 4096u;
                    rdram.WriteU16(c.S1 + 132u, (ushort)c.V0);
                }
                c.V1 = (uint)(short)rdram.ReadU16(c.S1 + 132u);
                c.V0 = 4096u;
                if (c.V1 != c.V0)
                {
                    goto L14;
                }
                c.V0 = rdram.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                goto L13;
            }
            c.V0 = rdram.ReadU16(c.S1 + 132u);
            c.V0 = c.V0 - 32u;
            rdram.WriteU16(c.S1 + 132u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 2049) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 2048u;
            }
            else
            {
                c.V0 = 2048u;
                rdram.WriteU16(c.S1 + 132u, (ushort)c.V0);
            }
            c.V1 = (uint)(short)rdram.ReadU16(c.S1 + 132u);
            c.V0 = 2048u;
            if (c.V1 != c.V0)
            {
                goto L14;
            }
            c.V0 = rdram.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto L13;
        // State 3 goes straight to the epilogue, skipping the common tail, when the shared word at
        // 12028 is already 4 or more as a signed value. Otherwise it stores 8192 (bit set) or
        // 32768 (bit clear) at 12020 and 3 at 12028. Nothing here writes offset 44, so the state
        // stays 3.
        L8:
            c.V0 = 2147942400u;
            c.V0 = rdram.ReadU32(c.V0 + 12028u);
            c.V0 = (uint)(((int)c.V0 < 4) ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto L23;
            }
            c.V0 = rdram.ReadU16(c.S1 + 48u);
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
            rdram.WriteU32(c.At + 12020u, c.V0);
            c.V0 = 3u;
            c.At = 2147942400u;
            rdram.WriteU32(c.At + 12028u, c.V0);
            goto L14;
        // State 4 writes the swapped pair, 32768 when the bit is set and 8192 when clear, and 4 at
        // 12028. It advances to state 5 only when the call at 2149227992 returns zero.
        L9:
            c.V0 = rdram.ReadU16(c.S1 + 48u);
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
            rdram.WriteU32(c.At + 12020u, c.V0);
            c.V0 = 4u;
            c.At = 2147942400u;
            rdram.WriteU32(c.At + 12028u, c.V0);
            c.A0 = c.S1;
            c.RA = 2149229748u;
            Dispatcher.Call(c, m, 2149227992u);
            if (c.V0 != 0u)
            {
                goto L14;
            }
            c.V0 = rdram.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto L13;
        // State 5 moves offset 132 by 32 toward 3072, downward when the bit is clear and upward
        // when set, clamping at 3072. From 4096 this takes 32 calls, and from 2048 also 32.
        L10:
            c.V0 = 4u;
            c.At = 2147942400u;
            rdram.WriteU32(c.At + 12020u, 0u);
            c.At = 2147942400u;
            rdram.WriteU32(c.At + 12028u, c.V0);
            c.V0 = rdram.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u)
            {
                c.V0 = rdram.ReadU16(c.S1 + 132u);
                c.V0 = c.V0 - 32u;
                rdram.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 3073) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 3072u;
                    goto L11;
                }
                c.V0 = 3072u;
            }
            else
            {
                c.V0 = rdram.ReadU16(c.S1 + 132u);
                c.V0 = c.V0 + 32u;
                rdram.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 3072) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 3072u;
                    goto L11;
                }
                c.V0 = 3072u;
            }
            rdram.WriteU16(c.S1 + 132u, (ushort)c.V0);
        // Once offset 132 equals 3072, every node gets bit 8 in offset 50 and the pointer calls
        // run with A0=1615.
        L11:
            c.V1 = (uint)(short)rdram.ReadU16(c.S1 + 132u);
            c.V0 = 3072u;
            if (c.V1 != c.V0)
            {
                goto L14;
            }
            c.V0 = rdram.ReadU32(c.S1 + 100u);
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
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = rdram.ReadU16(c.S0 + 50u);
                    c.V0 = c.V0 | 8u;
                    rdram.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = rdram.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            c.V0 = rdram.ReadU16(c.S1 + 48u);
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
                c.V0 = rdram.ReadU32(c.V0 - 14248u);
                c.A2 = 4294967290u;
                c.RA = 2149230032u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = rdram.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0u)
                {
                    c.A0 = 1615u;
                    goto L12;
                }
                c.A0 = 1615u;
            }
            c.A1 = 96u;
            c.V0 = 2147745792u;
            c.V0 = rdram.ReadU32(c.V0 - 14248u);
            c.A2 = 6u;
            c.RA = 2149230076u;
            Dispatcher.Call(c, m, c.V0);
        // Offset 86 becomes 1, and V0 is still 1 when L13 stores it, so state 5 returns the record
        // to state 1.
        L12:
            c.V0 = 1u;
            rdram.WriteU16(c.S1 + 86u, (ushort)c.V0);
        L13:
            rdram.WriteU16(c.S1 + 44u, (ushort)c.V0);
        // Every state path that does not jump to the epilogue joins here, with V1 holding the
        // current state, possibly just updated.
        L14:
            c.V1 = rdram.ReadU16(c.S1 + 44u);
        }
        // Unless the state is 1, two more calls run: one through the pointer at 2147745792−14304
        // with A0=1 and A1=32, and one through −14300 with A0=1 and A1=1. States 6 and above also
        // take them.
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.A0 = 1u;
        }
        else
        {
            c.A0 = 1u;
            c.V0 = 2147745792u;
            c.V0 = rdram.ReadU32(c.V0 - 14304u);
            c.A1 = 32u;
            c.RA = 2149230124u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1u;
            c.V0 = 2147745792u;
            c.V0 = rdram.ReadU32(c.V0 - 14300u);
            c.A1 = 1u;
            c.RA = 2149230148u;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 is offset 2 minus the offset-134 step, moved one further against the step. With
        // offset 2 at 200, S4 is 197 for step +4 (bit clear) and 203 for step −4 (bit set).
        c.A0 = rdram.ReadU16(c.S1 + 2u);
        c.V1 = rdram.ReadU16(c.S1 + 134u);
        c.V0 = rdram.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u)
        {
            c.A0 = c.A0 - c.V1;
        }
        else
        {
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 1u;
            goto L15;
        }
        c.S4 = c.A0 + 1u;
    // This list walk starts from the same 52*index node address as before.
    L15:
        c.V0 = rdram.ReadU32(c.S1 + 100u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.S0 = c.V1 + c.V0;
        c.V1 = rdram.ReadU16(c.S1 + 132u);
        if (c.S0 == 0u)
        {
            c.S2 = 0u;
        }
        else
        {
            c.S2 = 0u;
            // S3 is offset 132 sign-extended, and the test S3 < 3585 is parked in the stack slot
            // at SP+16 because every callee-saved register is in use. FP is bits 4 to 9 of offset
            // 132, ranging 0 to 63, S6 is a copy of it, and S5 is FP+63. For example, 2560 gives
            // FP 32 and S5 95, while 4096 gives FP 0.
            c.V0 = c.V1 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.T1 = (uint)(((int)c.S3 < 3585) ? 1 : 0);
            rdram.WriteU32(c.SP + 16u, c.T1);
            c.V0 = c.V1 & 1023u;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = c.FP + 63u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Nodes with bit 8 set in offset 50 are left untouched. The marks set by the
                // states therefore decide which nodes this walk updates.
                c.V0 = rdram.ReadU16(c.S0 + 50u);
                c.V0 = c.V0 & 8u;
                if (c.V0 == 0u)
                {
                    c.V0 = rdram.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 == 0u)
                    {
                        // Bit clear, node 0: S7 = S4 + 2*(rcos(S3) >> 8), stored at offsets 8 and
                        // 32, so an rcos result of 2048 adds 16. Offsets 20 and 44 get offset 8
                        // minus (3*(rsin(S3) >> 4)) >> 7; a result of 4096 subtracts 6.
                        if (c.S2 != 0u)
                        {
                            c.V0 = 4096u;
                        }
                        else
                        {
                            c.V0 = 4096u;
                            c.A0 = c.S3;
                            c.RA = 2149230328u;
                            rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            rdram.WriteU16(c.S0 + 32u, (ushort)c.S7);
                            rdram.WriteU16(c.S0 + 8u, (ushort)c.S7);
                            c.RA = 2149230360u;
                            rsin(c, m);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = rdram.ReadU16(c.S0 + 8u);
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 = c.V0 - c.V1;
                            rdram.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            rdram.WriteU16(c.S0 + 20u, (ushort)c.V0);
                            // From S3 = 3969 upward, offsets 20 and 44 are instead forced to
                            // offset 8 plus 1.
                            c.V0 = (uint)(((int)c.S3 < 3969) ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                c.V0 = rdram.ReadU16(c.S0 + 8u);
                                c.V0 = c.V0 + 1u;
                                rdram.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                rdram.WriteU16(c.S0 + 20u, (ushort)c.V0);
                            }
                            // Bytes 12/36 and 24/48 become 177 and 183 while S3 < 3585, and 178
                            // and 182 otherwise. Bytes 16–18 and 40–42 then get 127 − FP, or 63
                            // when S3 is exactly 4096.
                            c.T1 = rdram.ReadU32(c.SP + 16u);
                            if (c.T1 != 0u)
                            {
                                c.V0 = 178u;
                            }
                            else
                            {
                                c.V0 = 178u;
                                rdram.WriteU8(c.S0 + 36u, (byte)c.V0);
                                rdram.WriteU8(c.S0 + 12u, (byte)c.V0);
                                c.V0 = 182u;
                                goto L16;
                            }
                            c.V0 = 177u;
                            rdram.WriteU8(c.S0 + 36u, (byte)c.V0);
                            rdram.WriteU8(c.S0 + 12u, (byte)c.V0);
                            c.V0 = 183u;
                        L16:
                            rdram.WriteU8(c.S0 + 48u, (byte)c.V0);
                            rdram.WriteU8(c.S0 + 24u, (byte)c.V0);
                            c.V0 = 4096u;
                            if (c.S3 != c.V0)
                            {
                                c.V0 = 127u;
                                goto L20;
                            }
                            c.V0 = 127u;
                            c.V0 = 63u;
                            goto L21;
                        }
                        // Bit clear, later nodes: offsets 8/32 take S4 and offsets 20/44 take the
                        // S7 computed at node 0. Bytes 4–6 and 28–30 get FP, or 63 when S3 is
                        // 4096; V0 still holds 4096 for that test.
                        rdram.WriteU16(c.S0 + 32u, (ushort)c.S4);
                        rdram.WriteU16(c.S0 + 8u, (ushort)c.S4);
                        rdram.WriteU16(c.S0 + 44u, (ushort)c.S7);
                        if (c.S3 != c.V0)
                        {
                            rdram.WriteU16(c.S0 + 20u, (ushort)c.S7);
                        }
                        else
                        {
                            rdram.WriteU16(c.S0 + 20u, (ushort)c.S7);
                            c.V0 = 63u;
                            goto L17;
                        }
                        rdram.WriteU8(c.S0 + 5u, (byte)c.S6);
                        rdram.WriteU8(c.S0 + 6u, (byte)c.S6);
                        rdram.WriteU8(c.S0 + 4u, (byte)c.S6);
                        rdram.WriteU8(c.S0 + 29u, (byte)c.S6);
                        rdram.WriteU8(c.S0 + 30u, (byte)c.S6);
                        rdram.WriteU8(c.S0 + 28u, (byte)c.S6);
                        goto L22;
                    }
                    // Bit set, later nodes jump to L19 with V0 = S7 − 1. There, offsets 8/32 get
                    // S7 − 1 and offsets 20/44 get S4.
                    if (c.S2 != 0u)
                    {
                        c.V0 = c.S7 - 1u;
                        goto L19;
                    }
                    // Bit set, node 0 swaps the roles of the clear case. S7 from rcos goes to
                    // offsets 20/44, and offsets 8/32 get offset 20 plus (3*(rsin >> 4)) >> 7.
                    // While S3 < 2176, offsets 8/32 get offset 20 − 1 instead.
                    c.V0 = c.S7 - 1u;
                    c.A0 = c.S3;
                    c.RA = 2149230572u;
                    rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    rdram.WriteU16(c.S0 + 44u, (ushort)c.S7);
                    rdram.WriteU16(c.S0 + 20u, (ushort)c.S7);
                    c.RA = 2149230604u;
                    rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = rdram.ReadU16(c.S0 + 20u);
                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.V0 = c.V0 + c.V1;
                    rdram.WriteU16(c.S0 + 32u, (ushort)c.V0);
                    rdram.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    c.V0 = (uint)(((int)c.S3 < 2176) ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = (uint)(((int)c.S3 < 2560) ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)(((int)c.S3 < 2560) ? 1 : 0);
                        c.V0 = rdram.ReadU16(c.S0 + 20u);
                        c.V0 = c.V0 - 1u;
                        rdram.WriteU16(c.S0 + 32u, (ushort)c.V0);
                        rdram.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        c.V0 = (uint)(((int)c.S3 < 2560) ? 1 : 0);
                    }
                    // Byte pairs 12/36 and 24/48 get 178/182 while S3 < 2560 and 177/183 from 2561
                    // up. At exactly 2560 neither branch writes them, so they keep their earlier
                    // values.
                    if (c.V0 == 0u)
                    {
                        c.V0 = 178u;
                    }
                    else
                    {
                        c.V0 = 178u;
                        rdram.WriteU8(c.S0 + 36u, (byte)c.V0);
                        rdram.WriteU8(c.S0 + 12u, (byte)c.V0);
                        c.V0 = 182u;
                        rdram.WriteU8(c.S0 + 48u, (byte)c.V0);
                        rdram.WriteU8(c.S0 + 24u, (byte)c.V0);
                    }
                    c.V0 = (uint)(((int)c.S3 < 2561) ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 2048u;
                    }
                    else
                    {
                        c.V0 = 2048u;
                        c.V0 = 177u;
                        rdram.WriteU8(c.S0 + 36u, (byte)c.V0);
                        rdram.WriteU8(c.S0 + 12u, (byte)c.V0);
                        c.V0 = 183u;
                        rdram.WriteU8(c.S0 + 48u, (byte)c.V0);
                        rdram.WriteU8(c.S0 + 24u, (byte)c.V0);
                        c.V0 = 2048u;
                    }
                    // Bytes 4–6 and 28–30 get S5 (FP + 63), unless S3 is exactly 2048, in which
                    // case they get 127 through L17.
                    if (c.S3 != c.V0)
                    {
                        c.V0 = 127u;
                        goto L18;
                    }
                    c.V0 = 127u;
                L17:
                    rdram.WriteU8(c.S0 + 5u, (byte)c.V0);
                    rdram.WriteU8(c.S0 + 6u, (byte)c.V0);
                    rdram.WriteU8(c.S0 + 4u, (byte)c.V0);
                    rdram.WriteU8(c.S0 + 29u, (byte)c.V0);
                    rdram.WriteU8(c.S0 + 30u, (byte)c.V0);
                    rdram.WriteU8(c.S0 + 28u, (byte)c.V0);
                    goto L22;
                L18:
                    rdram.WriteU8(c.S0 + 5u, (byte)c.S5);
                    rdram.WriteU8(c.S0 + 6u, (byte)c.S5);
                    rdram.WriteU8(c.S0 + 4u, (byte)c.S5);
                    rdram.WriteU8(c.S0 + 29u, (byte)c.S5);
                    rdram.WriteU8(c.S0 + 30u, (byte)c.S5);
                    rdram.WriteU8(c.S0 + 28u, (byte)c.S5);
                    goto L22;
                L19:
                    rdram.WriteU16(c.S0 + 32u, (ushort)c.V0);
                    rdram.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    c.V0 = 2048u;
                    rdram.WriteU16(c.S0 + 44u, (ushort)c.S4);
                    // Bytes 16–18 and 40–42 then get 63 − FP, or a plain 63 when S3 is exactly
                    // 2048.
                    if (c.S3 != c.V0)
                    {
                        rdram.WriteU16(c.S0 + 20u, (ushort)c.S4);
                    }
                    else
                    {
                        rdram.WriteU16(c.S0 + 20u, (ushort)c.S4);
                        c.V0 = 63u;
                        goto L21;
                    }
                    c.V0 = 63u;
                L20:
                    c.V0 = c.V0 - c.FP;
                L21:
                    rdram.WriteU8(c.S0 + 17u, (byte)c.V0);
                    rdram.WriteU8(c.S0 + 18u, (byte)c.V0);
                    rdram.WriteU8(c.S0 + 16u, (byte)c.V0);
                    rdram.WriteU8(c.S0 + 41u, (byte)c.V0);
                    rdram.WriteU8(c.S0 + 42u, (byte)c.V0);
                    rdram.WriteU8(c.S0 + 40u, (byte)c.V0);
                }
            // S2 counts every node, skipped or not, so the node-0 cases always refer to the list
            // head.
            L22:
                c.S0 = rdram.ReadU32(c.S0);
                if (c.S0 == 0u)
                {
                    break;
                }
                c.S2 = c.S2 + 1u;
            }
            c.S2 = c.S2 + 1u;
        }
        // The grid write stores four halfwords, one per row, into the buffer whose address is the
        // word at 2147942400+12420. The source is a 16-byte entry chosen by the low byte at offset
        // 48, in the table at 2149056512+1480. A nonzero offset 86 reads the entry's first four
        // halfwords.
        c.V0 = (uint)(short)rdram.ReadU16(c.S1 + 86u);
        c.A0 = rdram.ReadU8(c.S1 + 48u);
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
            c.V1 = c.V1 + 1480u;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            // A1 runs −24, −8, 8, 24. Each row is (offset 6 + A1 + halfword at 12430+4), taken as
            // signed 16 bits and shifted right by 4. Offset 6 at 100 with a zero base gives rows
            // 4, 5, 6, 7.
            c.A1 = 4294967272u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = rdram.ReadU16(c.S1 + 6u);
                c.V1 = rdram.ReadU16(c.A3 + 4u);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = rdram.ReadU32(c.A3 + 22u);
                c.V0 = (uint)((int)c.V0 >> 20);
                // The row is multiplied by the width word at 12430+22 as a signed 64-bit product
                // split into LO and HI. Only LO feeds the address.
                long product = unchecked((long)(int)c.V0 * (long)(int)c.V1);
                c.LO = unchecked((uint)product);
                c.HI = unchecked((uint)(product >> 32));
                c.A0 = rdram.ReadU16(c.A2);
                c.A2 = c.A2 + 2u;
                c.S2 = c.S2 + 1u;
                c.S4 = rdram.ReadU16(c.S1 + 2u);
                // The column is (offset 2 + halfword at 12430) >> 4 after sign extension. The
                // store lands at buffer + 2*(column + 16*LO).
                c.V1 = rdram.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 2147942400u;
                c.V1 = rdram.ReadU32(c.V1 + 12420u);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                rdram.WriteU16(c.V0, (ushort)c.A0);
                // The loop exits after the fourth store, because S2 is incremented before this
                // check.
                c.V0 = (uint)(((int)c.S2 < 4) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A1 = c.A1 + 16u;
            }
            c.A1 = c.A1 + 16u;
            goto L23;
        }
        // When offset 86 is zero, the same four stores read halfwords 4 to 7 of the entry at A2 +
        // 8.
        c.A3 = 2147942400u;
        c.A3 = c.A3 + 12430u;
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 1480u;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 4294967272u;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = rdram.ReadU16(c.S1 + 6u);
            c.V1 = rdram.ReadU16(c.A3 + 4u);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = rdram.ReadU32(c.A3 + 22u);
            c.V0 = (uint)((int)c.V0 >> 20);
            long product = unchecked((long)(int)c.V0 * (long)(int)c.V1);
            c.LO = unchecked((uint)product);
            c.HI = unchecked((uint)(product >> 32));
            c.A0 = rdram.ReadU16(c.A2 + 8u);
            c.A2 = c.A2 + 2u;
            c.S2 = c.S2 + 1u;
            c.S4 = rdram.ReadU16(c.S1 + 2u);
            c.V1 = rdram.ReadU16(c.A3);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 2147942400u;
            c.V1 = rdram.ReadU32(c.V1 + 12420u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            rdram.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (uint)(((int)c.S2 < 4) ? 1 : 0);
            if (c.V0 == 0u)
            {
                break;
            }
            c.A1 = c.A1 + 16u;
        }
        c.A1 = c.A1 + 16u;
    // The epilogue restores the registers from the slots used at entry and releases the 64-byte
    // frame. The early exits in state 0 and state 3 also land here.
    L23:
        c.RA = rdram.ReadU32(c.SP + 60u);
        c.FP = rdram.ReadU32(c.SP + 56u);
        c.S7 = rdram.ReadU32(c.SP + 52u);
        c.S6 = rdram.ReadU32(c.SP + 48u);
        c.S5 = rdram.ReadU32(c.SP + 44u);
        c.S4 = rdram.ReadU32(c.SP + 40u);
        c.S3 = rdram.ReadU32(c.SP + 36u);
        c.S2 = rdram.ReadU32(c.SP + 32u);
        c.S1 = rdram.ReadU32(c.SP + 28u);
        c.S0 = rdram.ReadU32(c.SP + 24u);
        c.SP = c.SP + 64u;
    }
}
