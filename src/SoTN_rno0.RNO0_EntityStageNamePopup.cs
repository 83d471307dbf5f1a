/*
 * Runs one call of a step machine kept in the record passed in A0, which is copied to S2. The u16
 * at +0x2c selects step 0 to 3, the u16 at +0x2e selects a substep, and each branch stores the
 * values the next call continues from. Step 0 checks two global values, takes an index from a
 * function pointer, fills 87 nodes of a linked chain with fixed data, then runs step 1 in the same
 * call. Step 1 uses an address table to pick one of five handlers that change the nodes kept at
 * +0x7c, +0x84 and +0x88, using a timer at +0x80 and two levels at +0x90 and +0x92. Step 2 counts
 * the timer down, and step 3 rewrites the nodes and passes the strip nodes at +0x8c to
 * RNO0_StageNamePopupDissolver until the +0x84 node's edges cross and DestroyEntity_rno0 removes
 * the record. Calls that reach the end without destroying the record print step and substep with
 * FntPrint.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rno0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_EntityStageNamePopup(CpuContext c, IMemory m) {
        var u4 = (PSMemory)(object)m;
        // Lowers SP by 0xa8 and stores RA, S4, S3, S2, S1 and S0 at SP+0xa4 down to SP+0x90. The
        // block at the end reloads them from the same offsets and raises SP again, so both places
        // must change together.
        c.SP = c.SP - 0xa8U;
        u4.WriteU32(c.SP + 0x98U, c.S2);
        // From here S2 holds the record passed in A0. Every offset below that is not added to S0
        // is relative to this record.
        c.S2 = c.A0;
        u4.WriteU32(c.SP + 0xa4U, c.RA);
        u4.WriteU32(c.SP + 0xa0U, c.S4);
        u4.WriteU32(c.SP + 0x9cU, c.S3);
        u4.WriteU32(c.SP + 0x94U, c.S1);
        u4.WriteU32(c.SP + 0x90U, c.S0);
        // Step number, a u16 at +0x2c. A2 = 1 set here, A1 = 2 set in the dispatch below, and A0 =
        // the step itself are compared against the substep again in step 3, so they must keep
        // these values until then.
        c.A0 = u4.ReadU16(c.S2 + 0x2cU);
        c.A2 = 0x1U;
        // At most one of the first four flags is set: step 0 sets init, 1 runSubstep, 2 countdown,
        // 3 dissolve. Any other step sets none and only reaches the printing at the end. Step 0
        // can also set runSubstep, and destroy is set only by step 0 or step 3.
        bool init = false;
        bool runSubstep = false;
        bool countdown = false;
        bool dissolve = false;
        bool destroy = false;
        if (c.A0 == c.A2) {
            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
            runSubstep = true;
        } else {
            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
            c.A1 = 0x2U;
            // The step is a u16, so a value below 2 that is not 1 can only be 0, and init is
            // always true on this path.
            if (c.V0 != 0U) {
                init = c.A0 == 0U;
            } else if (c.A0 == c.A1) {
                c.V0 = 0x3U;
                countdown = true;
            } else {
                c.V0 = 0x3U;
                // Step 3 sets dissolve. Steps 4 and up leave every flag false, so the record is
                // neither changed nor destroyed and only the print runs.
                dissolve = c.A0 == c.V0;
            }
        }

        if (init) {
            c.V0 = 0x80090000U;
            // Set-up is refused when the word at 0x80097914 is nonzero or, if it is zero, when the
            // byte at 0x8003BDEE (0x80040000 - 0x4212) is nonzero. Either case destroys the record
            // at once. That byte is the one the 0x801c53c0 handler below sets to 1.
            c.V0 = u4.ReadU32(c.V0 + 0x7914U);
            if (c.V0 == 0U) {
                c.V0 = 0x80040000U;
                c.V0 = u4.ReadU8(c.V0 - 0x4212U);
            }
            if (c.V0 != 0U) {
                destroy = true;
            } else {
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0xa68U;
                c.RA = 0x801c4c04U;
                // RNO0_InitializeEntity runs before any field of the record is written here, so
                // the writes that follow overwrite anything it may have left at +0x64, +0x7c,
                // +0x80, +0x84, +0x88 and +0x8c.
                RNO0_InitializeEntity(c, m);
                c.A0 = 0x4U;
                c.V0 = 0x80040000U;
                // Loads a function pointer from 0x8003C7B8 (0x80040000 - 0x3848) and calls it
                // through Dispatcher.Call with A0 = 4 and A1 = 0x57. Only the low 16 bits of the
                // result it leaves in V0 are used.
                c.V0 = u4.ReadU32(c.V0 - 0x3848U);
                c.A1 = 0x57U;
                c.RA = 0x801c4c1cU;
                Dispatcher.Call(c, m, c.V0);
                // Sign-extends the low 16 bits: a result of 0x0001FFFF becomes 0xFFFFFFFF, which
                // equals -1 and ends set-up by destroying the record. Any other value is used as
                // an index.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xffffffffU;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    destroy = true;
                } else {
                    // Multiplies the index by 52 with shifts and adds: ((i*2 + i) << 2 + i) << 2 =
                    // 13i * 4. For i = 3 that is 156, so S0 = 0x80086FEC + 0x9C = 0x80087088, the
                    // first node of the chain.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000U;
                    c.V1 = c.V1 + 0x6fecU;
                    c.S0 = c.V0 + c.V1;
                    c.V0 = u4.ReadU32(c.S2 + 0x34U);
                    c.V1 = 0x00800000U;
                    // Stores the index at +0x64 and the first node at +0x7c. It then sets bit
                    // 0x00800000 in the word at +0x34 with an OR, keeping its other bits.
                    u4.WriteU32(c.S2 + 0x64U, c.A0);
                    u4.WriteU32(c.S2 + 0x7cU, c.S0);
                    c.V0 = c.V0 | c.V1;
                    u4.WriteU32(c.S2 + 0x34U, c.V0);
                    // Walks the chain, in which each node's first word is the next node's address
                    // and 0 ends it. The u16 at +0x32 of every node is set to 8.
                    if (c.S0 != 0U) {
                        c.V0 = 0x8U;
                        do {
                            Interrupts.Poll(c, m);
                            u4.WriteU16(c.S0 + 0x32U, (ushort)c.V0);
                            c.S0 = u4.ReadU32(c.S0);
                        } while (c.S0 != 0U);
                    }
                    // Restarts at the first node. This loop makes two passes and fills two nodes
                    // per pass, four in all. The passes differ only in the u16 at +0x26, which is
                    // 0xc0 minus the pass number: 0xc0, then 0xbf, the same for both nodes of a
                    // pass.
                    c.S0 = u4.ReadU32(c.S2 + 0x7cU);
                    c.S1 = 0x0U;
                    c.S3 = 0x11U;
                    c.T7 = 0x19fU;
                    c.T2 = 0x4U;
                    c.T1 = 0x78U;
                    c.T0 = 0x28U;
                    c.A3 = 0xcU;
                    c.A2 = 0x9dU;
                    c.A1 = 0x80U;
                    c.A0 = 0xc5U;
                    c.V1 = 0x8U;
                    c.V0 = 0xc0U;
                    while (true) {
                        Interrupts.Poll(c, m);
                        // T4, T6, T3 and T5 are set inside the loop but are also read after it for
                        // the fifth and sixth nodes, so their values 0x7c, 0x40, 0x68 and 0xf4
                        // must survive the loop.
                        c.V0 = c.V0 - c.S1;
                        c.S1 = c.S1 + 1U;
                        c.T4 = 0x7cU;
                        c.T6 = 0x40U;
                        c.T3 = 0x68U;
                        // First node of the pair: the u16 pairs 0x08/0x0a, 0x14/0x16, 0x20/0x22
                        // and 0x2c/0x2e get 0x0c/0x9d, 0x80/0x9d, 0x0c/0xc5 and 0x80/0xc5. The
                        // byte pairs at 0x0c, 0x18, 0x24 and 0x30 get 4/0, 0x78/0, 4/0x28 and
                        // 0x78/0x28, with 0x1a = 0x11 and 0x0e = 0x19f.
                        u4.WriteU16(c.S0 + 0x1aU, (ushort)c.S3);
                        u4.WriteU16(c.S0 + 0x0eU, (ushort)c.T7);
                        u4.WriteU8(c.S0 + 0x24U, (byte)c.T2);
                        u4.WriteU8(c.S0 + 0x0cU, (byte)c.T2);
                        u4.WriteU8(c.S0 + 0x30U, (byte)c.T1);
                        u4.WriteU8(c.S0 + 0x18U, (byte)c.T1);
                        u4.WriteU8(c.S0 + 0x19U, (byte)0);
                        u4.WriteU8(c.S0 + 0x0dU, (byte)0);
                        u4.WriteU8(c.S0 + 0x31U, (byte)c.T0);
                        u4.WriteU8(c.S0 + 0x25U, (byte)c.T0);
                        u4.WriteU16(c.S0 + 0x08U, (ushort)c.A3);
                        u4.WriteU16(c.S0 + 0x20U, (ushort)c.A3);
                        u4.WriteU16(c.S0 + 0x0aU, (ushort)c.A2);
                        u4.WriteU16(c.S0 + 0x16U, (ushort)c.A2);
                        u4.WriteU16(c.S0 + 0x14U, (ushort)c.A1);
                        u4.WriteU16(c.S0 + 0x2cU, (ushort)c.A1);
                        u4.WriteU16(c.S0 + 0x22U, (ushort)c.A0);
                        u4.WriteU16(c.S0 + 0x2eU, (ushort)c.A0);
                        u4.WriteU16(c.S0 + 0x26U, (ushort)c.V0);
                        u4.WriteU16(c.S0 + 0x32U, (ushort)c.V1);
                        c.S0 = u4.ReadU32(c.S0);
                        c.T5 = 0xf4U;
                        // Second node of the pair: 0x0a/0x16 stay 0x9d and 0x22/0x2e stay 0xc5,
                        // while 0x08/0x20 become 0x80 and 0x14/0x2c become 0xf4. The byte pairs
                        // become 8/0x40, 0x7c/0x40, 8/0x68 and 0x7c/0x68.
                        u4.WriteU16(c.S0 + 0x1aU, (ushort)c.S3);
                        u4.WriteU16(c.S0 + 0x0eU, (ushort)c.T7);
                        u4.WriteU8(c.S0 + 0x24U, (byte)c.V1);
                        u4.WriteU8(c.S0 + 0x0cU, (byte)c.V1);
                        u4.WriteU8(c.S0 + 0x30U, (byte)c.T4);
                        u4.WriteU8(c.S0 + 0x18U, (byte)c.T4);
                        u4.WriteU8(c.S0 + 0x19U, (byte)c.T6);
                        u4.WriteU8(c.S0 + 0x0dU, (byte)c.T6);
                        u4.WriteU8(c.S0 + 0x31U, (byte)c.T3);
                        u4.WriteU8(c.S0 + 0x25U, (byte)c.T3);
                        u4.WriteU16(c.S0 + 0x08U, (ushort)c.A1);
                        u4.WriteU16(c.S0 + 0x20U, (ushort)c.A1);
                        u4.WriteU16(c.S0 + 0x0aU, (ushort)c.A2);
                        u4.WriteU16(c.S0 + 0x26U, (ushort)c.V0);
                        // The test uses the count already incremented, so the pass that leaves S1
                        // at 2 is the last. S0 has by then moved on to the fifth node.
                        c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                        u4.WriteU16(c.S0 + 0x16U, (ushort)c.A2);
                        u4.WriteU16(c.S0 + 0x14U, (ushort)c.T5);
                        u4.WriteU16(c.S0 + 0x2cU, (ushort)c.T5);
                        u4.WriteU16(c.S0 + 0x22U, (ushort)c.A0);
                        u4.WriteU16(c.S0 + 0x2eU, (ushort)c.A0);
                        u4.WriteU16(c.S0 + 0x32U, (ushort)c.V1);
                        c.S0 = u4.ReadU32(c.S0);
                        if (c.V0 == 0U) {
                            break;
                        }
                        c.V0 = 0xc0U;
                    }
                    // The fifth node, saved at +0x88, and the sixth node repeat the geometry of
                    // the first pair, but both get 0x0e = 0x19d, 0x26 = 0xbf and 0x32 = 8. The
                    // +0x88 handlers below change only these two nodes.
                    c.V0 = 0xc0U;
                    c.S1 = 0x0U;
                    c.T8 = 0x11U;
                    c.S4 = 0x19fU;
                    c.T2 = 0x11U;
                    c.A2 = 0x19dU;
                    c.V0 = 0x4U;
                    u4.WriteU32(c.S2 + 0x88U, c.S0);
                    u4.WriteU8(c.S0 + 0x24U, (byte)c.V0);
                    u4.WriteU8(c.S0 + 0x0cU, (byte)c.V0);
                    c.V0 = 0x78U;
                    c.T1 = 0x28U;
                    c.A1 = 0xcU;
                    c.A0 = 0x9dU;
                    u4.WriteU8(c.S0 + 0x30U, (byte)c.V0);
                    u4.WriteU8(c.S0 + 0x18U, (byte)c.V0);
                    c.V0 = 0x80U;
                    c.V1 = 0xc5U;
                    c.T0 = 0xbfU;
                    c.A3 = 0x8U;
                    u4.WriteU16(c.S0 + 0x1aU, (ushort)c.T2);
                    u4.WriteU16(c.S0 + 0x0eU, (ushort)c.A2);
                    u4.WriteU8(c.S0 + 0x19U, (byte)0);
                    u4.WriteU8(c.S0 + 0x0dU, (byte)0);
                    u4.WriteU8(c.S0 + 0x31U, (byte)c.T1);
                    u4.WriteU8(c.S0 + 0x25U, (byte)c.T1);
                    u4.WriteU16(c.S0 + 0x08U, (ushort)c.A1);
                    u4.WriteU16(c.S0 + 0x20U, (ushort)c.A1);
                    u4.WriteU16(c.S0 + 0x0aU, (ushort)c.A0);
                    u4.WriteU16(c.S0 + 0x16U, (ushort)c.A0);
                    u4.WriteU16(c.S0 + 0x14U, (ushort)c.V0);
                    u4.WriteU16(c.S0 + 0x2cU, (ushort)c.V0);
                    u4.WriteU16(c.S0 + 0x22U, (ushort)c.V1);
                    u4.WriteU16(c.S0 + 0x2eU, (ushort)c.V1);
                    u4.WriteU16(c.S0 + 0x26U, (ushort)c.T0);
                    u4.WriteU16(c.S0 + 0x32U, (ushort)c.A3);
                    c.S0 = u4.ReadU32(c.S0);
                    c.T7 = 0xcU;
                    u4.WriteU16(c.S0 + 0x0eU, (ushort)c.A2);
                    c.A2 = 0x8U;
                    u4.WriteU16(c.S0 + 0x1aU, (ushort)c.T2);
                    u4.WriteU8(c.S0 + 0x24U, (byte)c.A2);
                    u4.WriteU8(c.S0 + 0x0cU, (byte)c.A2);
                    u4.WriteU8(c.S0 + 0x30U, (byte)c.T4);
                    u4.WriteU8(c.S0 + 0x18U, (byte)c.T4);
                    u4.WriteU8(c.S0 + 0x19U, (byte)c.T6);
                    u4.WriteU8(c.S0 + 0x0dU, (byte)c.T6);
                    u4.WriteU8(c.S0 + 0x31U, (byte)c.T3);
                    u4.WriteU8(c.S0 + 0x25U, (byte)c.T3);
                    u4.WriteU16(c.S0 + 0x08U, (ushort)c.V0);
                    u4.WriteU16(c.S0 + 0x20U, (ushort)c.V0);
                    u4.WriteU16(c.S0 + 0x0aU, (ushort)c.A0);
                    u4.WriteU16(c.S0 + 0x16U, (ushort)c.A0);
                    u4.WriteU16(c.S0 + 0x14U, (ushort)c.T5);
                    u4.WriteU16(c.S0 + 0x2cU, (ushort)c.T5);
                    u4.WriteU16(c.S0 + 0x22U, (ushort)c.V1);
                    u4.WriteU16(c.S0 + 0x2eU, (ushort)c.V1);
                    u4.WriteU16(c.S0 + 0x26U, (ushort)c.T0);
                    u4.WriteU16(c.S0 + 0x32U, (ushort)c.A3);
                    c.S0 = u4.ReadU32(c.S0);
                    // The seventh node, saved at +0x84. Its 0x0c byte is written as 0 and read
                    // straight back, and its 0x18 byte as 0x40, so V1 and A0 carry those values to
                    // 0x24 and 0x30 further down.
                    c.S3 = 0x80U;
                    u4.WriteU32(c.S2 + 0x84U, c.S0);
                    u4.WriteU8(c.S0 + 0x0cU, (byte)0);
                    c.V1 = u4.ReadU8(c.S0 + 0x0cU);
                    c.A3 = 0x4U;
                    u4.WriteU8(c.S0 + 0x18U, (byte)c.T6);
                    c.A0 = u4.ReadU8(c.S0 + 0x18U);
                    c.V0 = 0x3U;
                    // Writes the byte at 0x07 as 3 and sets the u16 fields for this node: 0x1a =
                    // 0x1a and 0x0e = 0x15f. It also sets 0x0a/0x16 = 0x9b, 0x22/0x2e = 0xc7,
                    // 0x08/0x20 = 0x0c and 0x14/0x2c = 0xf4.
                    u4.WriteU8(c.S0 + 0x07U, (byte)c.V0);
                    c.V0 = 0x1aU;
                    u4.WriteU16(c.S0 + 0x1aU, (ushort)c.V0);
                    c.V0 = 0x15fU;
                    u4.WriteU16(c.S0 + 0x0eU, (ushort)c.V0);
                    c.V0 = 0xc0U;
                    u4.WriteU8(c.S0 + 0x0dU, (byte)c.V0);
                    u4.WriteU8(c.S0 + 0x19U, (byte)c.V0);
                    c.V0 = 0xffU;
                    u4.WriteU8(c.S0 + 0x25U, (byte)c.V0);
                    u4.WriteU8(c.S0 + 0x31U, (byte)c.V0);
                    c.V0 = 0x9bU;
                    u4.WriteU16(c.S0 + 0x0aU, (ushort)c.V0);
                    u4.WriteU16(c.S0 + 0x16U, (ushort)c.V0);
                    c.V0 = 0xc7U;
                    u4.WriteU16(c.S0 + 0x22U, (ushort)c.V0);
                    u4.WriteU16(c.S0 + 0x2eU, (ushort)c.V0);
                    c.V0 = 0x10U;
                    u4.WriteU16(c.S0 + 0x08U, (ushort)c.A1);
                    u4.WriteU16(c.S0 + 0x20U, (ushort)c.A1);
                    u4.WriteU16(c.S0 + 0x14U, (ushort)c.T5);
                    u4.WriteU16(c.S0 + 0x2cU, (ushort)c.T5);
                    // Bytes 0x04-0x06 become 0x10, 0x28, 0 and bytes 0x1c-0x1e become 8, 0, 0x38.
                    // Each group is then read as a whole word and copied to 0x10 and 0x28, so the
                    // reads must follow these byte writes. The 0x10 copy includes the 3 at 0x07.
                    u4.WriteU8(c.S0 + 0x04U, (byte)c.V0);
                    u4.WriteU8(c.S0 + 0x05U, (byte)c.T1);
                    u4.WriteU8(c.S0 + 0x24U, (byte)c.V1);
                    u4.WriteU8(c.S0 + 0x30U, (byte)c.A0);
                    u4.WriteU8(c.S0 + 0x06U, (byte)0);
                    c.V1 = u4.ReadU32(c.S0 + 0x04U);
                    c.V0 = 0x38U;
                    u4.WriteU8(c.S0 + 0x1cU, (byte)c.A2);
                    u4.WriteU8(c.S0 + 0x1dU, (byte)0);
                    u4.WriteU8(c.S0 + 0x1eU, (byte)c.V0);
                    c.A0 = u4.ReadU32(c.S0 + 0x1cU);
                    c.V0 = 0xb0U;
                    u4.WriteU16(c.S0 + 0x26U, (ushort)c.V0);
                    c.V0 = 0x1dU;
                    u4.WriteU16(c.S0 + 0x32U, (ushort)c.V0);
                    u4.WriteU32(c.S0 + 0x10U, c.V1);
                    u4.WriteU32(c.S0 + 0x28U, c.A0);
                    // The eighth node starts the strip nodes, saved at +0x8c. The two loops that
                    // follow fill 40 strips each, with S1 counting from 0.
                    c.S0 = u4.ReadU32(c.S0);
                    c.A2 = 0x78U;
                    u4.WriteU32(c.S2 + 0x8cU, c.S0);
                    c.V1 = c.S1 + 0x9dU;
                    // Each pass fills strip k, the value of S1 before its increment. It sets
                    // 0x0a/0x16 = 0x9d + k, 0x22/0x2e = 0x9e + k, 0x0d/0x19 = k and 0x25/0x31 = k
                    // + 1, so each strip spans one unit. For k = 39 that is 0xc4 to 0xc5, ending
                    // at the 0xc5 used by the first four nodes.
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.A0 = c.S1 + 0x9eU;
                        c.A1 = c.S1;
                        c.V0 = c.S1 + 1U;
                        c.S1 = c.V0;
                        c.V0 = c.S1;
                        u4.WriteU8(c.S0 + 0x31U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x25U, (byte)c.V0);
                        c.V0 = 0xa8U;
                        u4.WriteU16(c.S0 + 0x0aU, (ushort)c.V1);
                        u4.WriteU16(c.S0 + 0x16U, (ushort)c.V1);
                        // The bytes 0x78, 0x78, 0xa8 are written once at 0x04 and read back three
                        // times as a word for 0x10, 0x1c and 0x28.
                        u4.WriteU8(c.S0 + 0x04U, (byte)c.A2);
                        u4.WriteU8(c.S0 + 0x05U, (byte)c.A2);
                        u4.WriteU8(c.S0 + 0x06U, (byte)c.V0);
                        c.V1 = u4.ReadU32(c.S0 + 0x04U);
                        u4.WriteU16(c.S0 + 0x22U, (ushort)c.A0);
                        u4.WriteU16(c.S0 + 0x2eU, (ushort)c.A0);
                        c.A0 = u4.ReadU32(c.S0 + 0x04U);
                        u4.WriteU8(c.S0 + 0x19U, (byte)c.A1);
                        u4.WriteU8(c.S0 + 0x0dU, (byte)c.A1);
                        c.A1 = u4.ReadU32(c.S0 + 0x04U);
                        c.V0 = 0xc0U;
                        u4.WriteU16(c.S0 + 0x26U, (ushort)c.V0);
                        // The test uses the incremented S1, so strips k = 0 to 39 are filled and
                        // the loop stops after 40.
                        c.V0 = (uint)((int)c.S1 < 40 ? 1 : 0);
                        u4.WriteU16(c.S0 + 0x1aU, (ushort)c.T8);
                        u4.WriteU16(c.S0 + 0x0eU, (ushort)c.S4);
                        u4.WriteU16(c.S0 + 0x08U, (ushort)c.T7);
                        u4.WriteU16(c.S0 + 0x20U, (ushort)c.T7);
                        u4.WriteU16(c.S0 + 0x14U, (ushort)c.S3);
                        u4.WriteU16(c.S0 + 0x2cU, (ushort)c.S3);
                        u4.WriteU8(c.S0 + 0x0cU, (byte)c.A3);
                        u4.WriteU8(c.S0 + 0x24U, (byte)c.A3);
                        u4.WriteU8(c.S0 + 0x30U, (byte)c.A2);
                        u4.WriteU8(c.S0 + 0x18U, (byte)c.A2);
                        u4.WriteU16(c.S0 + 0x32U, (ushort)c.T7);
                        u4.WriteU32(c.S0 + 0x10U, c.V1);
                        u4.WriteU32(c.S0 + 0x1cU, c.A0);
                        u4.WriteU32(c.S0 + 0x28U, c.A1);
                        c.S0 = u4.ReadU32(c.S0);
                        if (c.V0 == 0U) {
                            break;
                        }
                        c.V1 = c.S1 + 0x9dU;
                    }
                    c.V1 = c.S1 + 0x9dU;
                    c.S1 = 0x0U;
                    c.T4 = 0x11U;
                    c.T3 = 0x80U;
                    c.T2 = 0xf4U;
                    c.T1 = 0x8U;
                    c.T0 = 0x7cU;
                    c.A3 = 0x78U;
                    c.V1 = c.S1 + 0x9dU;
                    // Second set of 40 strips on the same rows 0x9d + k to 0x9e + k. Here
                    // 0x08/0x20 = 0x80, 0x14/0x2c = 0xf4, the byte pairs start at 8 and 0x7c,
                    // 0x0d/0x19 = 0x40 + k and 0x25/0x31 = 0x41 + k. Both sets write 0x0e = 0x19f,
                    // 0x1a = 0x11 and 0x32 = 0x0c.
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.A0 = c.S1 + 0x9eU;
                        c.A1 = c.S1 + 0x40U;
                        c.V0 = 0x19fU;
                        u4.WriteU16(c.S0 + 0x0eU, (ushort)c.V0);
                        c.V0 = 0xa8U;
                        u4.WriteU16(c.S0 + 0x0aU, (ushort)c.V1);
                        u4.WriteU16(c.S0 + 0x16U, (ushort)c.V1);
                        u4.WriteU8(c.S0 + 0x04U, (byte)c.A3);
                        u4.WriteU8(c.S0 + 0x05U, (byte)c.A3);
                        u4.WriteU8(c.S0 + 0x06U, (byte)c.V0);
                        c.V1 = u4.ReadU32(c.S0 + 0x04U);
                        c.A2 = c.S1 + 0x41U;
                        u4.WriteU16(c.S0 + 0x22U, (ushort)c.A0);
                        u4.WriteU16(c.S0 + 0x2eU, (ushort)c.A0);
                        c.A0 = u4.ReadU32(c.S0 + 0x04U);
                        c.S1 = c.S1 + 1U;
                        u4.WriteU8(c.S0 + 0x19U, (byte)c.A1);
                        u4.WriteU8(c.S0 + 0x0dU, (byte)c.A1);
                        c.A1 = u4.ReadU32(c.S0 + 0x04U);
                        c.V0 = 0xc0U;
                        u4.WriteU16(c.S0 + 0x26U, (ushort)c.V0);
                        c.V0 = 0xcU;
                        u4.WriteU16(c.S0 + 0x32U, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S1 < 40 ? 1 : 0);
                        u4.WriteU16(c.S0 + 0x1aU, (ushort)c.T4);
                        u4.WriteU16(c.S0 + 0x08U, (ushort)c.T3);
                        u4.WriteU16(c.S0 + 0x20U, (ushort)c.T3);
                        u4.WriteU16(c.S0 + 0x14U, (ushort)c.T2);
                        u4.WriteU16(c.S0 + 0x2cU, (ushort)c.T2);
                        u4.WriteU8(c.S0 + 0x0cU, (byte)c.T1);
                        u4.WriteU8(c.S0 + 0x24U, (byte)c.T1);
                        u4.WriteU8(c.S0 + 0x30U, (byte)c.T0);
                        u4.WriteU8(c.S0 + 0x18U, (byte)c.T0);
                        u4.WriteU8(c.S0 + 0x31U, (byte)c.A2);
                        u4.WriteU8(c.S0 + 0x25U, (byte)c.A2);
                        u4.WriteU32(c.S0 + 0x10U, c.V1);
                        u4.WriteU32(c.S0 + 0x1cU, c.A0);
                        u4.WriteU32(c.S0 + 0x28U, c.A1);
                        c.S0 = u4.ReadU32(c.S0);
                        if (c.V0 == 0U) {
                            break;
                        }
                        c.V1 = c.S1 + 0x9dU;
                    }
                    c.V1 = c.S1 + 0x9dU;
                    // The timer at +0x80 starts at 32. Setting runSubstep makes the substep
                    // handler run in this same call; if the table then picks 0x801c50d0, that
                    // first pass already stores 31.
                    c.V0 = 0x20U;
                    u4.WriteU32(c.S2 + 0x80U, c.V0);
                    runSubstep = true;
                }
            }
        }

        if (runSubstep) {
            // The substep selects a word of the table at 0x801B5D08, at table + substep * 4;
            // substep 2 reads 0x801B5D10, for example. Substeps 5 and up do nothing. The word read
            // is compared with five known addresses, and each matching handler either advances the
            // substep by one or moves to step 2.
            c.V1 = u4.ReadU16(c.S2 + 0x2eU);
            c.V0 = (uint)(c.V1 < 5U ? 1 : 0);
            if (c.V0 == 0U) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x801b0000U;
                c.At = c.At + c.V0;
                c.V0 = u4.ReadU32(c.At + 0x5d08U);
                uint target = c.V0;
                if (target == 0x801c50d0U) {
                    // Timer handler. While +0x80 is nonzero it is decremented and stored. The call
                    // that finds it at 0 sets all four u16 pairs of the +0x84 node to 0x80/0xb1,
                    // sets 0x32 = 0x15 and advances the substep. Starting from 32, that is the
                    // 33rd call of this handler.
                    c.V0 = u4.ReadU32(c.S2 + 0x80U);
                    if (c.V0 == 0U) {
                        c.V0 = c.V0 - 1U;
                        c.S0 = u4.ReadU32(c.S2 + 0x84U);
                        c.V0 = 0x80U;
                        u4.WriteU16(c.S0 + 0x20U, (ushort)c.V0);
                        u4.WriteU16(c.S0 + 0x08U, (ushort)c.V0);
                        u4.WriteU16(c.S0 + 0x2cU, (ushort)c.V0);
                        u4.WriteU16(c.S0 + 0x14U, (ushort)c.V0);
                        c.V0 = 0xb1U;
                        u4.WriteU16(c.S0 + 0x16U, (ushort)c.V0);
                        u4.WriteU16(c.S0 + 0x0aU, (ushort)c.V0);
                        u4.WriteU16(c.S0 + 0x2eU, (ushort)c.V0);
                        u4.WriteU16(c.S0 + 0x22U, (ushort)c.V0);
                        c.V0 = 0x15U;
                        u4.WriteU16(c.S0 + 0x32U, (ushort)c.V0);
                        c.V0 = u4.ReadU16(c.S2 + 0x2eU);
                        c.V0 = c.V0 + 1U;
                        u4.WriteU16(c.S2 + 0x2eU, (ushort)c.V0);
                    } else {
                        c.V0 = c.V0 - 1U;
                        u4.WriteU32(c.S2 + 0x80U, c.V0);
                    }
                } else if (target == 0x801c5120U) {
                    // Opens the +0x84 node out from that point. While 0x0a is at least 156
                    // (signed), 0x0a/0x16 fall by 4 and 0x22/0x2e rise by 4. While 0x08 is at
                    // least 13, 0x08/0x20 fall by 8 and 0x14/0x2c rise by 8. A0 records whether
                    // either pair moved.
                    c.S0 = u4.ReadU32(c.S2 + 0x84U);
                    c.V0 = (uint)(short)u4.ReadU16(c.S0 + 0x0aU);
                    c.V1 = c.V0;
                    c.V0 = (uint)((int)c.V0 < 156 ? 1 : 0);
                    if (c.V0 != 0U) {
                        c.A0 = 0x0U;
                    } else {
                        c.A0 = 0x0U;
                        c.A0 = 0x1U;
                        c.V0 = u4.ReadU16(c.S0 + 0x22U);
                        c.V1 = c.V1 - 4U;
                        u4.WriteU16(c.S0 + 0x0aU, (ushort)c.V1);
                        u4.WriteU16(c.S0 + 0x16U, (ushort)c.V1);
                        c.V0 = c.V0 + 4U;
                        u4.WriteU16(c.S0 + 0x22U, (ushort)c.V0);
                        u4.WriteU16(c.S0 + 0x2eU, (ushort)c.V0);
                    }
                    c.V0 = (uint)(short)u4.ReadU16(c.S0 + 0x08U);
                    c.V1 = c.V0;
                    c.V0 = (uint)((int)c.V0 < 13 ? 1 : 0);
                    if (c.V0 != 0U) {
                        c.V0 = c.A0 & 0xffU;
                    } else {
                        c.V0 = c.A0 & 0xffU;
                        c.A0 = c.A0 | 0x1U;
                        c.V0 = u4.ReadU16(c.S0 + 0x14U);
                        c.V1 = c.V1 - 8U;
                        u4.WriteU16(c.S0 + 0x08U, (ushort)c.V1);
                        u4.WriteU16(c.S0 + 0x20U, (ushort)c.V1);
                        c.V0 = c.V0 + 8U;
                        u4.WriteU16(c.S0 + 0x14U, (ushort)c.V0);
                        u4.WriteU16(c.S0 + 0x2cU, (ushort)c.V0);
                        c.V0 = c.A0 & 0xffU;
                    }
                    // When neither pair moved, +0x80, +0x90 and +0x92 are cleared and the substep
                    // advances. From 0x80/0xb1, 0x0a needs 6 calls (177 down to 153) and 0x08
                    // needs 15 (128 down to 8), so the 16th call advances.
                    if (c.V0 == 0U) {
                        c.V0 = u4.ReadU16(c.S2 + 0x2eU);
                        u4.WriteU32(c.S2 + 0x80U, 0U);
                        u4.WriteU16(c.S2 + 0x90U, (ushort)0);
                        u4.WriteU16(c.S2 + 0x92U, (ushort)0);
                        c.V0 = c.V0 + 1U;
                        u4.WriteU16(c.S2 + 0x2eU, (ushort)c.V0);
                    }
                } else if (target == 0x801c51b8U) {
                    // +0x90 rises by 3 per call, and the substep advances once its signed value
                    // reaches 128. There is no clamp, so starting from 0 the 43rd call leaves 129.
                    // The low byte is then copied into bytes 0x04-0x06, 0x10-0x12, 0x1c-0x1e and
                    // 0x28-0x2a of the two nodes starting at +0x88.
                    c.V0 = u4.ReadU16(c.S2 + 0x90U);
                    c.V0 = c.V0 + 3U;
                    u4.WriteU16(c.S2 + 0x90U, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                    if (c.V0 != 0U) {
                        c.S1 = 0x0U;
                    } else {
                        c.S1 = 0x0U;
                        c.V0 = u4.ReadU16(c.S2 + 0x2eU);
                        c.V0 = c.V0 + 1U;
                        u4.WriteU16(c.S2 + 0x2eU, (ushort)c.V0);
                    }
                    c.S0 = u4.ReadU32(c.S2 + 0x88U);
                    c.V1 = 0x75U;
                    u4.WriteU16(c.S0 + 0x32U, (ushort)c.V1);
                    // Two passes. The first node's 0x32 is set to 0x75 before the loop and the
                    // second node's at the bottom of the first pass, so the node after them is
                    // never written.
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = u4.ReadU8(c.S2 + 0x90U);
                        c.S1 = c.S1 + 1U;
                        u4.WriteU8(c.S0 + 0x2aU, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x29U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x28U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x1eU, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x1dU, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x1cU, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x12U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x11U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x10U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x06U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x05U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x04U, (byte)c.V0);
                        c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                        c.S0 = u4.ReadU32(c.S0);
                        if (c.V0 == 0U) {
                            break;
                        }
                        u4.WriteU16(c.S0 + 0x32U, (ushort)c.V1);
                    }
                } else if (target == 0x801c5248U) {
                    // +0x90 falls by 2 and is clamped at 0, and the two +0x88 nodes get 0x32 =
                    // 0x35 and its low byte. +0x92 then becomes 0x80 - +0x90 while +0x90 is above
                    // 0, and rises by 4 once +0x90 is 0. When it reaches 128 or more it is clamped
                    // to 128 and the substep advances.
                    c.V0 = u4.ReadU16(c.S2 + 0x90U);
                    c.V0 = c.V0 - 2U;
                    u4.WriteU16(c.S2 + 0x90U, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 >= 0) {
                        c.S1 = 0x0U;
                    } else {
                        c.S1 = 0x0U;
                        u4.WriteU16(c.S2 + 0x90U, (ushort)0);
                    }
                    c.S0 = u4.ReadU32(c.S2 + 0x88U);
                    c.V1 = 0x35U;
                    do {
                        Interrupts.Poll(c, m);
                        u4.WriteU16(c.S0 + 0x32U, (ushort)c.V1);
                        c.V0 = u4.ReadU8(c.S2 + 0x90U);
                        c.S1 = c.S1 + 1U;
                        u4.WriteU8(c.S0 + 0x2aU, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x29U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x28U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x1eU, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x1dU, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x1cU, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x12U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x11U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x10U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x06U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x05U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x04U, (byte)c.V0);
                        c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                        c.S0 = u4.ReadU32(c.S0);
                    } while (c.V0 != 0U);
                    c.V0 = (uint)(short)u4.ReadU16(c.S2 + 0x90U);
                    // Worked from 129: +0x90 goes 127, 125 ... 1 while +0x92 goes 1, 3 ... 127.
                    // The next call clamps +0x90 to 0 and makes +0x92 equal 131, which is clamped
                    // to 128 and ends the substep.
                    if (c.V0 == 0U) {
                        c.V1 = c.V0;
                        c.V0 = u4.ReadU16(c.S2 + 0x92U);
                        c.V0 = c.V0 + 4U;
                    } else {
                        c.V1 = c.V0;
                        c.V0 = 0x80U;
                        c.V0 = c.V0 - c.V1;
                    }
                    u4.WriteU16(c.S2 + 0x92U, (ushort)c.V0);
                    c.V0 = (uint)(short)u4.ReadU16(c.S2 + 0x92U);
                    c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                    if (c.V0 != 0U) {
                        c.S1 = 0x0U;
                    } else {
                        c.S1 = 0x0U;
                        c.V0 = u4.ReadU16(c.S2 + 0x2eU);
                        c.V1 = 0x80U;
                        u4.WriteU16(c.S2 + 0x92U, (ushort)c.V1);
                        c.V0 = c.V0 + 1U;
                        u4.WriteU16(c.S2 + 0x2eU, (ushort)c.V0);
                    }
                    // The low byte of +0x92 goes into the first four nodes starting at +0x7c. The
                    // first two get 0x32 = 0x35 and the next two get 0x15, each set before that
                    // node's bytes are written.
                    c.S0 = u4.ReadU32(c.S2 + 0x7cU);
                    c.V1 = 0x35U;
                    do {
                        Interrupts.Poll(c, m);
                        u4.WriteU16(c.S0 + 0x32U, (ushort)c.V1);
                        c.V0 = u4.ReadU8(c.S2 + 0x92U);
                        c.S1 = c.S1 + 1U;
                        u4.WriteU8(c.S0 + 0x2aU, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x29U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x28U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x1eU, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x1dU, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x1cU, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x12U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x11U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x10U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x06U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x05U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x04U, (byte)c.V0);
                        c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                        c.S0 = u4.ReadU32(c.S0);
                    } while (c.V0 != 0U);
                    c.S1 = 0x0U;
                    c.V1 = 0x15U;
                    u4.WriteU16(c.S0 + 0x32U, (ushort)c.V1);
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = u4.ReadU8(c.S2 + 0x92U);
                        c.S1 = c.S1 + 1U;
                        u4.WriteU8(c.S0 + 0x2aU, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x29U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x28U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x1eU, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x1dU, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x1cU, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x12U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x11U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x10U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x06U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x05U, (byte)c.V0);
                        u4.WriteU8(c.S0 + 0x04U, (byte)c.V0);
                        c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                        c.S0 = u4.ReadU32(c.S0);
                        if (c.V0 == 0U) {
                            break;
                        }
                        u4.WriteU16(c.S0 + 0x32U, (ushort)c.V1);
                    }
                } else if (target == 0x801c53c0U) {
                    // Final step-1 handler. It sets 0x32 = 8 on the fifth node only, sets the
                    // timer to 64, step to 2 and substep to 0, and writes 1 to the byte at
                    // 0x8003BDEE. That is the byte that makes set-up destroy any record starting
                    // while it is nonzero.
                    c.S0 = u4.ReadU32(c.S2 + 0x88U);
                    c.V0 = 0x8U;
                    u4.WriteU16(c.S0 + 0x32U, (ushort)c.V0);
                    c.V0 = 0x40U;
                    u4.WriteU32(c.S2 + 0x80U, c.V0);
                    c.V0 = 0x2U;
                    u4.WriteU16(c.S2 + 0x2cU, (ushort)c.V0);
                    c.V0 = 0x1U;
                    u4.WriteU16(c.S2 + 0x2eU, (ushort)0);
                    c.At = 0x80040000U;
                    u4.WriteU8(c.At - 0x4212U, (byte)c.V0);
                } else {
                    // Any other table address is passed to Dispatcher.Call and the method returns
                    // at once, skipping both the printing and the reload of the saved values at
                    // the end.
                    Dispatcher.Call(c, m, c.V0);
                    return;
                }
            }
        }

        if (countdown) {
            // Step 2 decrements +0x80 on every call. The call that reaches 0 sets substep 0 and
            // step 3; starting from the 64 stored above, that is the 64th call.
            c.V0 = u4.ReadU32(c.S2 + 0x80U);
            c.V0 = c.V0 - 1U;
            if (c.V0 != 0U) {
                u4.WriteU32(c.S2 + 0x80U, c.V0);
            } else {
                u4.WriteU32(c.S2 + 0x80U, c.V0);
                c.V0 = 0x3U;
                u4.WriteU16(c.S2 + 0x2eU, (ushort)0);
                u4.WriteU16(c.S2 + 0x2cU, (ushort)c.V0);
            }
        }

        if (dissolve) {
            c.V1 = u4.ReadU16(c.S2 + 0x2eU);
            // Step 3 compares the substep with A2 = 1, A1 = 2 and A0 = 3, which still hold the
            // values set during dispatch. Substep 0 is the remaining case below 2.
            if (c.V1 == c.A2) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                // Substep 1 sets 0x32 = 8 on the first four nodes starting at +0x7c. S1 starts at
                // 1 and the test S1 < 4 is taken before the increment, so the fourth pass writes
                // and then breaks.
                c.S0 = u4.ReadU32(c.S2 + 0x7cU);
                c.S1 = 0x0U;
                c.V1 = 0x8U;
                c.S1 = c.S1 + 1U;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
                    u4.WriteU16(c.S0 + 0x32U, (ushort)c.V1);
                    c.S0 = u4.ReadU32(c.S0);
                    if (c.V0 == 0U) {
                        break;
                    }
                    c.S1 = c.S1 + 1U;
                }
                c.S1 = c.S1 + 1U;
                // Prepares the 80 strip nodes starting at +0x8c again, in four runs of 20. In each
                // strip, bytes 0x04-0x06 become 0x80 and that word is copied to 0x10, 0x1c and
                // 0x28. Only after these copies are bytes 0x13, 0x1f and 0x2b overwritten, since a
                // later word copy would replace them.
                c.S0 = u4.ReadU32(c.S2 + 0x8cU);
                c.S1 = 0x0U;
                c.S3 = 0x80U;
                c.S4 = 0x35U;
                c.A1 = c.S1 << 2;
                while (true) {
                    Interrupts.Poll(c, m);
                    u4.WriteU8(c.S0 + 0x04U, (byte)c.S3);
                    u4.WriteU8(c.S0 + 0x05U, (byte)c.S3);
                    u4.WriteU8(c.S0 + 0x06U, (byte)c.S3);
                    c.V0 = u4.ReadU32(c.S0 + 0x04U);
                    c.V1 = u4.ReadU32(c.S0 + 0x04U);
                    c.A0 = u4.ReadU32(c.S0 + 0x04U);
                    c.S1 = c.S1 + 1U;
                    u4.WriteU32(c.S0 + 0x10U, c.V0);
                    u4.WriteU32(c.S0 + 0x1cU, c.V1);
                    u4.WriteU32(c.S0 + 0x28U, c.A0);
                    // In the first and third runs, byte 0x13 is 4k for k = 0 to 19 (0, 4 ... 76).
                    // Byte 0x1f takes the low two bits of Random_rno0's result, 0x2b is 0 and 0x32
                    // becomes 0x35.
                    u4.WriteU8(c.S0 + 0x13U, (byte)c.A1);
                    c.RA = 0x801c554cU;
                    Random_rno0(c, m);
                    c.V0 = c.V0 & 0x3U;
                    u4.WriteU8(c.S0 + 0x1fU, (byte)c.V0);
                    c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
                    u4.WriteU8(c.S0 + 0x2bU, (byte)0);
                    u4.WriteU16(c.S0 + 0x32U, (ushort)c.S4);
                    c.S0 = u4.ReadU32(c.S0);
                    if (c.V0 == 0U) {
                        break;
                    }
                    c.A1 = c.S1 << 2;
                }
                c.A1 = c.S1 << 2;
                c.S1 = 0x0U;
                c.S3 = 0x80U;
                c.V0 = 0x14U;
                // In the second and fourth runs, byte 0x13 is -(20 - k) * 4 stored as a byte: k =
                // 0 gives -80, stored as 0xB0, and k = 19 gives -4, stored as 0xFC. V0 is reset to
                // 0x14 at each pass because it also receives Random_rno0's result.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = c.V0 - c.S1;
                    c.S1 = c.S1 + 1U;
                    c.V0 = c.V0 << 2;
                    u4.WriteU8(c.S0 + 0x04U, (byte)c.S3);
                    u4.WriteU8(c.S0 + 0x05U, (byte)c.S3);
                    u4.WriteU8(c.S0 + 0x06U, (byte)c.S3);
                    c.V1 = u4.ReadU32(c.S0 + 0x04U);
                    c.A0 = u4.ReadU32(c.S0 + 0x04U);
                    c.A1 = u4.ReadU32(c.S0 + 0x04U);
                    c.V0 = 0U - c.V0;
                    u4.WriteU32(c.S0 + 0x10U, c.V1);
                    u4.WriteU32(c.S0 + 0x1cU, c.A0);
                    u4.WriteU32(c.S0 + 0x28U, c.A1);
                    u4.WriteU8(c.S0 + 0x13U, (byte)c.V0);
                    c.RA = 0x801c55b4U;
                    Random_rno0(c, m);
                    c.V0 = c.V0 & 0x3U;
                    u4.WriteU8(c.S0 + 0x1fU, (byte)c.V0);
                    c.V0 = 0x35U;
                    u4.WriteU16(c.S0 + 0x32U, (ushort)c.V0);
                    c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
                    u4.WriteU8(c.S0 + 0x2bU, (byte)0);
                    c.S0 = u4.ReadU32(c.S0);
                    if (c.V0 == 0U) {
                        break;
                    }
                    c.V0 = 0x14U;
                }
                c.V0 = 0x14U;
                c.S1 = 0x0U;
                c.S3 = 0x80U;
                c.S4 = 0x35U;
                c.A1 = c.S1 << 2;
                while (true) {
                    Interrupts.Poll(c, m);
                    u4.WriteU8(c.S0 + 0x04U, (byte)c.S3);
                    u4.WriteU8(c.S0 + 0x05U, (byte)c.S3);
                    u4.WriteU8(c.S0 + 0x06U, (byte)c.S3);
                    c.V0 = u4.ReadU32(c.S0 + 0x04U);
                    c.V1 = u4.ReadU32(c.S0 + 0x04U);
                    c.A0 = u4.ReadU32(c.S0 + 0x04U);
                    c.S1 = c.S1 + 1U;
                    u4.WriteU32(c.S0 + 0x10U, c.V0);
                    u4.WriteU32(c.S0 + 0x1cU, c.V1);
                    u4.WriteU32(c.S0 + 0x28U, c.A0);
                    u4.WriteU8(c.S0 + 0x13U, (byte)c.A1);
                    c.RA = 0x801c5618U;
                    Random_rno0(c, m);
                    c.V0 = c.V0 & 0x3U;
                    u4.WriteU8(c.S0 + 0x1fU, (byte)c.V0);
                    c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
                    u4.WriteU8(c.S0 + 0x2bU, (byte)0);
                    u4.WriteU16(c.S0 + 0x32U, (ushort)c.S4);
                    c.S0 = u4.ReadU32(c.S0);
                    if (c.V0 == 0U) {
                        break;
                    }
                    c.A1 = c.S1 << 2;
                }
                c.A1 = c.S1 << 2;
                c.S1 = 0x0U;
                c.S3 = 0x80U;
                c.V0 = 0x14U;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = c.V0 - c.S1;
                    c.S1 = c.S1 + 1U;
                    c.V0 = c.V0 << 2;
                    u4.WriteU8(c.S0 + 0x04U, (byte)c.S3);
                    u4.WriteU8(c.S0 + 0x05U, (byte)c.S3);
                    u4.WriteU8(c.S0 + 0x06U, (byte)c.S3);
                    c.V1 = u4.ReadU32(c.S0 + 0x04U);
                    c.A0 = u4.ReadU32(c.S0 + 0x04U);
                    c.A1 = u4.ReadU32(c.S0 + 0x04U);
                    c.V0 = 0U - c.V0;
                    u4.WriteU32(c.S0 + 0x10U, c.V1);
                    u4.WriteU32(c.S0 + 0x1cU, c.A0);
                    u4.WriteU32(c.S0 + 0x28U, c.A1);
                    u4.WriteU8(c.S0 + 0x13U, (byte)c.V0);
                    c.RA = 0x801c5680U;
                    Random_rno0(c, m);
                    c.V0 = c.V0 & 0x3U;
                    u4.WriteU8(c.S0 + 0x1fU, (byte)c.V0);
                    c.V0 = 0x35U;
                    u4.WriteU16(c.S0 + 0x32U, (ushort)c.V0);
                    c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
                    u4.WriteU8(c.S0 + 0x2bU, (byte)0);
                    c.S0 = u4.ReadU32(c.S0);
                    if (c.V0 == 0U) {
                        break;
                    }
                    c.V0 = 0x14U;
                }
                c.V0 = 0x14U;
                // Sets the timer to 112 for substep 2, then advances the substep.
                c.V0 = u4.ReadU16(c.S2 + 0x2eU);
                c.V1 = 0x70U;
                u4.WriteU32(c.S2 + 0x80U, c.V1);
                c.V0 = c.V0 + 1U;
                u4.WriteU16(c.S2 + 0x2eU, (ushort)c.V0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0U) {
                    // Substep 0: the third and fourth nodes get 0x32 = 0x15 and the low byte of
                    // +0x92, which then falls by 4. The call that takes it below 0 clamps it to 0
                    // and advances the substep. From the 128 left by step 1, values 128 down to 0
                    // are written over 33 calls.
                    c.S1 = 0x0U;
                    if (c.V1 == 0U) {
                        c.S0 = u4.ReadU32(c.S2 + 0x7cU);
                        // Follows two links from the first node so that the writes start at the
                        // third node.
                        c.S0 = u4.ReadU32(c.S0);
                        c.V1 = 0x15U;
                        c.S0 = u4.ReadU32(c.S0);
                        do {
                            Interrupts.Poll(c, m);
                            u4.WriteU16(c.S0 + 0x32U, (ushort)c.V1);
                            c.V0 = u4.ReadU8(c.S2 + 0x92U);
                            c.S1 = c.S1 + 1U;
                            u4.WriteU8(c.S0 + 0x2aU, (byte)c.V0);
                            u4.WriteU8(c.S0 + 0x29U, (byte)c.V0);
                            u4.WriteU8(c.S0 + 0x28U, (byte)c.V0);
                            u4.WriteU8(c.S0 + 0x1eU, (byte)c.V0);
                            u4.WriteU8(c.S0 + 0x1dU, (byte)c.V0);
                            u4.WriteU8(c.S0 + 0x1cU, (byte)c.V0);
                            u4.WriteU8(c.S0 + 0x12U, (byte)c.V0);
                            u4.WriteU8(c.S0 + 0x11U, (byte)c.V0);
                            u4.WriteU8(c.S0 + 0x10U, (byte)c.V0);
                            u4.WriteU8(c.S0 + 0x06U, (byte)c.V0);
                            u4.WriteU8(c.S0 + 0x05U, (byte)c.V0);
                            u4.WriteU8(c.S0 + 0x04U, (byte)c.V0);
                            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                            c.S0 = u4.ReadU32(c.S0);
                        } while (c.V0 != 0U);
                        c.V0 = u4.ReadU16(c.S2 + 0x92U);
                        c.V0 = c.V0 - 4U;
                        u4.WriteU16(c.S2 + 0x92U, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if ((int)c.V0 < 0) {
                            c.V0 = u4.ReadU16(c.S2 + 0x2eU);
                            u4.WriteU16(c.S2 + 0x92U, (ushort)0);
                            c.V0 = c.V0 + 1U;
                            u4.WriteU16(c.S2 + 0x2eU, (ushort)c.V0);
                        }
                    }
                } else if (c.V1 == c.A1) {
                    // Substep 2 passes every strip node from +0x8c, up to the 0 link, to
                    // RNO0_StageNamePopupDissolver in A0. The timer then counts down, and the
                    // substep advances on the call that reaches 0, the 112th call after the value
                    // set in substep 1.
                    c.S0 = u4.ReadU32(c.S2 + 0x8cU);
                    if (c.S0 != 0U) {
                        do {
                            Interrupts.Poll(c, m);
                            c.A0 = c.S0;
                            c.RA = 0x801c56ccU;
                            RNO0_StageNamePopupDissolver(c, m);
                            c.S0 = u4.ReadU32(c.S0);
                        } while (c.S0 != 0U);
                    }
                    c.V0 = u4.ReadU32(c.S2 + 0x80U);
                    c.V0 = c.V0 - 1U;
                    if (c.V0 != 0U) {
                        u4.WriteU32(c.S2 + 0x80U, c.V0);
                    } else {
                        u4.WriteU32(c.S2 + 0x80U, c.V0);
                        c.V0 = u4.ReadU16(c.S2 + 0x2eU);
                        c.V0 = c.V0 + 1U;
                        u4.WriteU16(c.S2 + 0x2eU, (ushort)c.V0);
                    }
                } else if (c.V1 == c.A0) {
                    // Substep 3 makes the same strip pass. Then, in the +0x84 node, 0x0a/0x16 rise
                    // by 2 and 0x22/0x2e fall by 2, while 0x08 and 0x20 fall by 2 and 0x14 and
                    // 0x2c rise by 2.
                    c.S0 = u4.ReadU32(c.S2 + 0x8cU);
                    if (c.S0 != 0U) {
                        do {
                            Interrupts.Poll(c, m);
                            c.A0 = c.S0;
                            c.RA = 0x801c571cU;
                            RNO0_StageNamePopupDissolver(c, m);
                            c.S0 = u4.ReadU32(c.S0);
                        } while (c.S0 != 0U);
                    }
                    c.S0 = u4.ReadU32(c.S2 + 0x84U);
                    c.V0 = u4.ReadU16(c.S0 + 0x0aU);
                    c.V1 = u4.ReadU16(c.S0 + 0x08U);
                    c.V0 = c.V0 + 2U;
                    u4.WriteU16(c.S0 + 0x0aU, (ushort)c.V0);
                    u4.WriteU16(c.S0 + 0x16U, (ushort)c.V0);
                    c.V0 = u4.ReadU16(c.S0 + 0x22U);
                    c.V1 = c.V1 - 2U;
                    u4.WriteU16(c.S0 + 0x08U, (ushort)c.V1);
                    c.V1 = u4.ReadU16(c.S0 + 0x20U);
                    c.A0 = (uint)(short)u4.ReadU16(c.S0 + 0x0aU);
                    c.V0 = c.V0 - 2U;
                    u4.WriteU16(c.S0 + 0x22U, (ushort)c.V0);
                    u4.WriteU16(c.S0 + 0x2eU, (ushort)c.V0);
                    c.V0 = u4.ReadU16(c.S0 + 0x14U);
                    c.V1 = c.V1 - 2U;
                    u4.WriteU16(c.S0 + 0x20U, (ushort)c.V1);
                    c.V1 = (uint)(short)u4.ReadU16(c.S0 + 0x22U);
                    c.V0 = c.V0 + 2U;
                    u4.WriteU16(c.S0 + 0x14U, (ushort)c.V0);
                    c.V0 = u4.ReadU16(c.S0 + 0x2cU);
                    // The record is destroyed once 0x22 is below 0x0a, comparing signed values
                    // after the update. From the 153 and 201 left by step 1, the gap of 48 closes
                    // by 4 per call: after 12 calls both are 177, and the 13th makes them 179 and
                    // 175, which triggers the destroy.
                    c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
                    c.V0 = c.V0 + 2U;
                    u4.WriteU16(c.S0 + 0x2cU, (ushort)c.V0);
                    if (c.V1 != 0U) {
                        destroy = true;
                    }
                }
            }
        }

        if (destroy) {
            // The destroy path passes the S2 record to DestroyEntity_rno0 and skips the printing.
            c.A0 = c.S2;
            c.RA = 0x801c579cU;
            DestroyEntity_rno0(c, m);
        } else {
            // Prints the step and then the substep through FntPrint, with the format address
            // 0x801B5CE8 or 0x801B5CF8 in A0 and the value in A1. Both are read after this call's
            // updates, so they show where the next call will start.
            c.A1 = u4.ReadU16(c.S2 + 0x2cU);
            c.A0 = 0x801b0000U;
            c.A0 = c.A0 + 0x5ce8U;
            c.RA = 0x801c57b8U;
            SoTN_main.FntPrint(c, m);
            c.A1 = u4.ReadU16(c.S2 + 0x2eU);
            c.A0 = 0x801b0000U;
            c.A0 = c.A0 + 0x5cf8U;
            c.RA = 0x801c57ccU;
            SoTN_main.FntPrint(c, m);
        }
        // Reloads the six saved values from their SP offsets and raises SP by 0xa8 again. The
        // early return after Dispatcher.Call never reaches this point.
        c.RA = u4.ReadU32(c.SP + 0xa4U);
        c.S4 = u4.ReadU32(c.SP + 0xa0U);
        c.S3 = u4.ReadU32(c.SP + 0x9cU);
        c.S2 = u4.ReadU32(c.SP + 0x98U);
        c.S1 = u4.ReadU32(c.SP + 0x94U);
        c.S0 = u4.ReadU32(c.SP + 0x90U);
        c.SP = c.SP + 0xa8U;
    }
}
