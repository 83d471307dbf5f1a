/*
 * Runs one update of a state machine kept in the entity whose address arrives in A0 (held in S2):
 * the 16-bit selector at offset 44, when below 10, indexes a table of code addresses that picks
 * one of ten branches, and every branch ends by restoring the saved registers. A set-up branch
 * gets an index from a function pointer, stores it at offset 100, and fills fields of a chain of
 * nodes. The chain starts at the 52-byte record chosen by that index and follows each node's first
 * word. The other branches recompute that chain head from offset 100, so set-up has to run first.
 * Two branches count the halfwords at 124 and 126 up or down while passing them to
 * func_us_801B245C, and another edits the values at 128, 130 and 132 from bits in two global
 * halfwords and checks their combination against a bit array. Branches pass numbers to SetStep_lib
 * and test and change bits 512 and 1024 of a global word.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_lib {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B6F30(CpuContext c, IMemory m) {
            // Every memory access below goes through this cast, so an IMemory that is not a
            // PSMemory makes it throw InvalidCastException.
            PSMemory mem = (PSMemory)m;
            // The 184-byte frame holds the saved registers at 144..183, an 8-byte copy at
            // 128..135, a running per-node value at 136, a 92-byte block at 32..123 built for
            // SetDrawEnv, and three outgoing stack arguments at 16, 20 and 24.
            c.SP = c.SP - 184u;
            mem.WriteU32(c.SP + 152u, c.S2);
            // S2 is saved just above before it is overwritten; from here on S2 is the entity for
            // every branch, and the epilogue restores the caller's value.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 180u, c.RA);
            mem.WriteU32(c.SP + 176u, c.FP);
            mem.WriteU32(c.SP + 172u, c.S7);
            mem.WriteU32(c.SP + 168u, c.S6);
            mem.WriteU32(c.SP + 164u, c.S5);
            mem.WriteU32(c.SP + 160u, c.S4);
            mem.WriteU32(c.SP + 156u, c.S3);
            mem.WriteU32(c.SP + 148u, c.S1);
            mem.WriteU32(c.SP + 144u, c.S0);
            // Copies 8 bytes from a fixed address to SP+128..135 with left/right word pairs, which
            // move a whole word whatever its 4-byte alignment. Only node 13 of the set-up loop
            // reads the copy back, as the first 8 bytes of the block at SP+32.
            c.A1 = 2149253120u;
            c.A1 = c.A1 - 12044u;
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3u);
            c.V0 = mem.ReadWordRight(c.V0, c.A1);
            c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7u);
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4u);
            mem.WriteWordLeft(c.SP + 131u, c.V0);
            mem.WriteWordRight(c.SP + 128u, c.V0);
            mem.WriteWordLeft(c.SP + 135u, c.V1);
            mem.WriteWordRight(c.SP + 132u, c.V1);
            // Selector values of 10 and above skip every branch and go straight to the register
            // restore, so the call has no effect.
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The table entry is read from a fixed base plus 4 × selector minus 11616; for
                // example, selector 3 reads the word 12 bytes after selector 0's. Each of the ten
                // known entries jumps to its label.
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 11616u);
                switch (c.V0) {
                    case 0x801B6FB4u:
                        goto L0;
                    case 0x801B73C8u:
                        goto L3;
                    case 0x801B740Cu:
                        goto L4;
                    case 0x801B74B8u:
                        goto L5;
                    case 0x801B78B0u:
                        goto L17;
                    case 0x801B79B8u:
                        goto L19;
                    case 0x801B7AD0u:
                        goto L20;
                    case 0x801B7B68u:
                        goto L21;
                    case 0x801B7C40u:
                        goto L22;
                    case 0x801B7C60u:
                        goto L23;
                    default:
                        // A table word that matches none of the ten addresses is run through
                        // Dispatcher.Call, and this method returns at once.
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            L0:
                c.A0 = 6u;
                c.S5 = 2147745792u;
                c.S5 = c.S5 - 14408u;
                c.V0 = mem.ReadU32(c.S5);
                c.A1 = 320u;
                c.RA = 0x801B6FD0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.S3 == c.V0) {
                    goto L23;
                }
                // S1, the node counter for the loop below, is cleared alongside the
                // InitializeEntity_lib call; that call receives only the fixed address in A0.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2132u;
                c.S1 = 0u;
                c.RA = 0x801B6FF4;
                InitializeEntity_lib(c, m);
                // Multiplies the index by 52 with shifts and adds: 3×i, then 12×i, then 13×i, then
                // 52×i. For example, index 2 gives 6, 24, 26 and finally 104, so the head node is
                // the fixed base plus 104.
                c.V0 = c.S3 << 1;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                // Stores the index at offset 100, where later branches read it to rebuild the same
                // head. Sets bit 0x800000 of the word at offset 52; the failure path near node 13
                // clears that bit again.
                c.V0 = mem.ReadU32(c.S2 + 52u);
                c.V1 = 8388608u;
                mem.WriteU32(c.S2 + 100u, c.S3);
                c.V0 = c.V0 | c.V1;
                // A head address of zero means there is no chain, so the loop is skipped, but the
                // three values at 128..132 are still cleared.
                if (c.S0 == 0u) {
                    mem.WriteU32(c.S2 + 52u, c.V0);
                } else {
                    mem.WriteU32(c.S2 + 52u, c.V0);
                    // S4 (8) ends up at offset 50 of most nodes and S3 (128) is a common fill
                    // value. T2 (kept at SP+136), FP, S5, S7 and S6 start negative and grow by 96,
                    // 96, 8, 116 and 116 per node, so node k gets its own values without a
                    // multiply.
                    c.S4 = 8u;
                    c.S3 = 128u;
                    c.T2 = 4294966268u;
                    mem.WriteU32(c.SP + 136u, c.T2);
                    c.FP = 4294966260u;
                    c.S5 = 4294967208u;
                    c.S7 = 4294966484u;
                    c.S6 = 4294966368u;
                    // Walks the chain with S1 as the node number, head being node 0, until a
                    // node's first word is 0. The S1 range decides which fields are written: 0-5,
                    // 6-7, 8-9, 10, 11-12, 13, and the rest.
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Nodes 0 to 5 get type byte 2 at offset 7, six colour-like bytes set to
                        // 128, and 506 at offset 38 through L1.
                        c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = 2u;
                        } else {
                            c.V0 = 2u;
                            mem.WriteU8(c.S0 + 7u, (byte)c.V0);
                            c.V0 = 506u;
                            mem.WriteU8(c.S0 + 16u, (byte)c.S3);
                            mem.WriteU8(c.S0 + 4u, (byte)c.S3);
                            mem.WriteU8(c.S0 + 17u, (byte)c.S3);
                            mem.WriteU8(c.S0 + 5u, (byte)c.S3);
                            mem.WriteU8(c.S0 + 18u, (byte)c.S3);
                            mem.WriteU8(c.S0 + 6u, (byte)c.S3);
                            goto L1;
                        }
                        // Nodes 6 and 7 get type byte 3, halfwords 22 at offsets 10 and 22, 122 at
                        // 34 and 46, 128 at 8, 20, 32 and 44, and 506 at offset 38.
                        c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = 3u;
                        } else {
                            c.V0 = 3u;
                            mem.WriteU8(c.S0 + 7u, (byte)c.V0);
                            c.V0 = 22u;
                            mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
                            c.V0 = 122u;
                            mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
                            c.V0 = 506u;
                            mem.WriteU16(c.S0 + 44u, (ushort)c.S3);
                            mem.WriteU16(c.S0 + 32u, (ushort)c.S3);
                            mem.WriteU16(c.S0 + 20u, (ushort)c.S3);
                            mem.WriteU16(c.S0 + 8u, (ushort)c.S3);
                            goto L1;
                        }
                        // Nodes 8 and 9 take the low bytes of S6 and S7. Node 8: S6 = -928 + 8×116
                        // = 0 and S7 = -812 + 928 = 116. Node 9 gets 116 and 232. Offset 38
                        // becomes 508.
                        c.V0 = (uint)((int)c.S1 < 10 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = 4u;
                        } else {
                            c.V0 = 4u;
                            mem.WriteU8(c.S0 + 7u, (byte)c.V0);
                            c.V0 = 276u;
                            mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
                            c.V0 = c.S6;
                            mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                            c.V0 = c.S7;
                            mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                            c.V0 = 13u;
                            mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 13u, (byte)c.V0);
                            c.V0 = 97u;
                            c.T2 = 30u;
                            mem.WriteU16(c.S0 + 22u, (ushort)c.T2);
                            mem.WriteU8(c.S0 + 49u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 37u, (byte)c.V0);
                            c.V0 = 114u;
                            mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
                            c.V0 = 508u;
                            mem.WriteU16(c.S0 + 44u, (ushort)c.S3);
                            mem.WriteU16(c.S0 + 32u, (ushort)c.S3);
                            mem.WriteU16(c.S0 + 20u, (ushort)c.S3);
                            mem.WriteU16(c.S0 + 8u, (ushort)c.S3);
                            mem.WriteU16(c.S0 + 10u, (ushort)c.T2);
                            goto L1;
                        }
                        // Only node 10 matches; it gets type byte 3, 43 and 55 as halfword pairs,
                        // bytes 32, 64 and 0 in four groups, and 507 at offset 38.
                        c.V0 = 10u;
                        if (c.S1 != c.V0) {
                            c.V0 = (uint)((int)c.S1 < 13 ? 1 : 0);
                        } else {
                            c.V0 = (uint)((int)c.S1 < 13 ? 1 : 0);
                            c.V0 = 3u;
                            mem.WriteU8(c.S0 + 7u, (byte)c.V0);
                            c.V0 = 43u;
                            mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
                            c.V0 = 55u;
                            mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
                            c.V0 = 32u;
                            mem.WriteU8(c.S0 + 41u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 29u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 17u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 5u, (byte)c.V0);
                            c.V0 = 64u;
                            mem.WriteU8(c.S0 + 42u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 30u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 18u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 6u, (byte)c.V0);
                            c.V0 = 507u;
                            mem.WriteU8(c.S0 + 40u, (byte)0);
                            mem.WriteU8(c.S0 + 28u, (byte)0);
                            mem.WriteU8(c.S0 + 16u, (byte)0);
                            mem.WriteU8(c.S0 + 4u, (byte)0);
                            goto L1;
                        }
                        // Nodes 11 and 12 jump straight to L2, so offset 38 (508) and offset 50
                        // (8) are written here. Node 11: S5 = -88 + 88 = 0, so the bytes become
                        // 112 and 120, FP is 20 and the word at SP+136 holds 28. Node 12 gets 120,
                        // 112, 116 and 124.
                        if (c.V0 == 0u) {
                            c.A0 = c.S5 + 112u;
                        } else {
                            c.A0 = c.S5 + 112u;
                            c.V1 = 120u;
                            c.V1 = c.V1 - c.S5;
                            c.V0 = 4u;
                            c.T2 = 30u;
                            mem.WriteU8(c.S0 + 7u, (byte)c.V0);
                            c.V0 = 383u;
                            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                            c.V0 = 88u;
                            mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                            c.V0 = 96u;
                            mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                            c.V0 = 124u;
                            mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                            c.V0 = 132u;
                            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                            c.V0 = c.FP;
                            mem.WriteU16(c.S0 + 26u, (ushort)c.T2);
                            mem.WriteU8(c.S0 + 25u, (byte)c.A0);
                            mem.WriteU8(c.S0 + 13u, (byte)c.A0);
                            mem.WriteU8(c.S0 + 49u, (byte)c.V1);
                            mem.WriteU8(c.S0 + 37u, (byte)c.V1);
                            mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.SP + 136u);
                            mem.WriteU16(c.S0 + 50u, (ushort)c.S4);
                            mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
                            c.V0 = 508u;
                            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                            goto L2;
                        }
                        // Node 13 is passed to the routine at the pointer stored at base - 14340.
                        // A nonzero result, kept in T1, becomes the first argument of SetDrawEnv.
                        // A zero result takes the failure path.
                        c.V0 = 13u;
                        if (c.S1 != c.V0) {
                            c.V0 = 406u;
                        } else {
                            c.V0 = 406u;
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14340u);
                            c.A0 = c.S0;
                            c.RA = 0x801B7250;
                            Dispatcher.Call(c, m, c.V0);
                            c.T1 = c.V0;
                            if (c.T1 == 0u) {
                                c.A3 = c.SP + 32u;
                            } else {
                                c.A3 = c.SP + 32u;
                                c.V0 = 7u;
                                mem.WriteU8(c.S0 + 7u, (byte)c.V0);
                                // Copies 92 bytes from the word at V1+4 onward into SP+32. Five
                                // 16-byte rounds run until A2 reaches V1+84, then 12 more bytes
                                // follow. A3 is advanced only when the loop continues, hence the
                                // extra 16 added after the break.
                                c.V1 = 2147942400u;
                                c.V1 = mem.ReadU32(c.V1 - 15492u);
                                c.V0 = 16u;
                                mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 50u, (ushort)0);
                                c.A2 = c.V1 + 4u;
                                c.T0 = c.V1 + 84u;
                                while (true) {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.V0 = mem.ReadU32(c.A2);
                                    c.V1 = mem.ReadU32(c.A2 + 4u);
                                    c.A0 = mem.ReadU32(c.A2 + 8u);
                                    c.A1 = mem.ReadU32(c.A2 + 12u);
                                    mem.WriteU32(c.A3, c.V0);
                                    mem.WriteU32(c.A3 + 4u, c.V1);
                                    mem.WriteU32(c.A3 + 8u, c.A0);
                                    mem.WriteU32(c.A3 + 12u, c.A1);
                                    c.A2 = c.A2 + 16u;
                                    if (c.A2 == c.T0) {
                                        break;
                                    }
                                    c.A3 = c.A3 + 16u;
                                }
                                c.A3 = c.A3 + 16u;
                                c.V0 = mem.ReadU32(c.A2);
                                c.V1 = mem.ReadU32(c.A2 + 4u);
                                c.A0 = mem.ReadU32(c.A2 + 8u);
                                mem.WriteU32(c.A3, c.V0);
                                mem.WriteU32(c.A3 + 4u, c.V1);
                                mem.WriteU32(c.A3 + 8u, c.A0);
                                // Patches the copied block before the call: byte 1 at SP+56, the 8
                                // bytes kept at SP+128 over SP+32..39, and 256 in both halfwords
                                // at SP+40 and SP+42. The patched block goes to SetDrawEnv
                                // together with T1.
                                c.V0 = 1u;
                                mem.WriteU8(c.SP + 56u, (byte)c.V0);
                                c.V0 = mem.ReadWordLeft(c.V0, c.SP + 131u);
                                c.V0 = mem.ReadWordRight(c.V0, c.SP + 128u);
                                c.V1 = mem.ReadWordLeft(c.V1, c.SP + 135u);
                                c.V1 = mem.ReadWordRight(c.V1, c.SP + 132u);
                                mem.WriteWordLeft(c.SP + 35u, c.V0);
                                mem.WriteWordRight(c.SP + 32u, c.V0);
                                mem.WriteWordLeft(c.SP + 39u, c.V1);
                                mem.WriteWordRight(c.SP + 36u, c.V1);
                                c.A0 = c.T1;
                                c.A1 = c.SP + 32u;
                                c.V0 = 256u;
                                mem.WriteU16(c.SP + 40u, (ushort)c.V0);
                                mem.WriteU16(c.SP + 42u, (ushort)c.V0);
                                c.RA = 0x801B7304;
                                SoTN_main.SetDrawEnv(c, m);
                                // Moves to node 14 and runs the same pointer call. On success,
                                // node 14 gets type 7, 19 at offset 38 and 2048 at offset 50, and
                                // the loop resumes at L2. From there S1 runs one behind, so node
                                // 15 is handled with S1 = 14.
                                c.S0 = mem.ReadU32(c.S0);
                                c.V0 = 2147745792u;
                                c.V0 = mem.ReadU32(c.V0 - 14340u);
                                c.A0 = c.S0;
                                c.RA = 0x801B731C;
                                Dispatcher.Call(c, m, c.V0);
                                if (c.V0 == 0u) {
                                    c.V0 = 7u;
                                } else {
                                    c.V0 = 7u;
                                    mem.WriteU8(c.S0 + 7u, (byte)c.V0);
                                    c.V0 = 19u;
                                    mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                    c.V0 = 2048u;
                                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                    goto L2;
                                }
                            }
                            // A zero from either pointer call ends set-up. The selector is reset
                            // to 0, the index at 100 is handed to the routine at base - 14412, and
                            // bit 0x800000 is cleared. Nodes already written keep their values,
                            // and 128..132 are left uncleared.
                            c.A0 = mem.ReadU32(c.S2 + 100u);
                            mem.WriteU16(c.S2 + 44u, (ushort)0);
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14412u);
                            c.RA = 0x801B7358;
                            Dispatcher.Call(c, m, c.V0);
                            // 4286513152 | 65535 is 0xFF7FFFFF, which keeps every bit of the word
                            // at offset 52 except bit 23, the 8388608 bit set during set-up.
                            c.V1 = 4286513152u;
                            c.V0 = mem.ReadU32(c.S2 + 52u);
                            c.V1 = c.V1 | 65535u;
                            c.V0 = c.V0 & c.V1;
                            mem.WriteU32(c.S2 + 52u, c.V0);
                            goto L23;
                        }
                        // Every node after node 14 gets 406 at offset 14, 30 at 26, bytes 8 at 24
                        // and 25, and then, through L1, 17 at offset 38 and 8 at offset 50.
                        c.T2 = 30u;
                        mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                        c.V0 = 17u;
                        mem.WriteU16(c.S0 + 26u, (ushort)c.T2);
                        mem.WriteU8(c.S0 + 25u, (byte)c.S4);
                        mem.WriteU8(c.S0 + 24u, (byte)c.S4);
                    // Common tail: offset 38 takes the value each case left in V0 (506, 507, 508
                    // or 17), and offset 50 takes 8.
                    L1:
                        mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 50u, (ushort)c.S4);
                    // Advances every running value for the next node, then reads the next-node
                    // pointer. The SP+136 value is updated on both the continue and the exit path,
                    // so the stored value always matches the rounds run.
                    L2:
                        c.FP = c.FP + 96u;
                        c.S5 = c.S5 + 8u;
                        c.S7 = c.S7 + 116u;
                        c.S6 = c.S6 + 116u;
                        c.S1 = c.S1 + 1u;
                        c.T2 = mem.ReadU32(c.SP + 136u);
                        c.S0 = mem.ReadU32(c.S0);
                        c.T2 = c.T2 + 96u;
                        if (c.S0 == 0u) {
                            break;
                        }
                        mem.WriteU32(c.SP + 136u, c.T2);
                    }
                    mem.WriteU32(c.SP + 136u, c.T2);
                }
                // After the chain is filled, the three values that L5 edits start at 0.
                mem.WriteU16(c.S2 + 128u, (ushort)0);
                mem.WriteU16(c.S2 + 130u, (ushort)0);
                mem.WriteU16(c.S2 + 132u, (ushort)0);
                goto L23;
            L3:
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 21124u);
                c.V0 = c.V0 & 1024u;
                if (c.V0 == 0u) {
                    goto L23;
                }
                c.A0 = 2u;
                c.RA = 0x801B73E8;
                SetStep_lib(c, m);
                c.V1 = 2147745792u;
                c.V1 = c.V1 - 16516u;
                mem.WriteU16(c.S2 + 124u, (ushort)0);
                mem.WriteU16(c.S2 + 126u, (ushort)0);
                c.V0 = mem.ReadU8(c.V1);
                c.V0 = c.V0 | 1u;
                mem.WriteU8(c.V1, (byte)c.V0);
                goto L23;
            L4:
                c.A3 = 124u;
                c.S1 = 14u;
                c.A1 = mem.ReadU16(c.S2 + 124u);
                c.V1 = mem.ReadU32(c.S2 + 100u);
                c.A1 = c.A1 + 1u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                c.V0 = mem.ReadU16(c.S2 + 126u);
                c.A0 = c.S0;
                mem.WriteU16(c.S2 + 124u, (ushort)c.A1);
                c.A2 = mem.ReadU16(c.S2 + 124u);
                c.V0 = c.V0 + 64u;
                mem.WriteU16(c.S2 + 126u, (ushort)c.V0);
                c.A1 = mem.ReadU16(c.S2 + 126u);
                c.V0 = 32u;
                mem.WriteU32(c.SP + 16u, c.V0);
                c.V0 = 7u;
                mem.WriteU32(c.SP + 20u, c.V0);
                c.V0 = 1u;
                c.A2 = c.A2 << 1;
                c.A2 = c.A2 & 65534u;
                mem.WriteU32(c.SP + 24u, c.V0);
                c.RA = 0x801B7480;
                func_us_801B245C(c, m);
                // The loop reads 15 links (S1 goes from 14 down to -1), so S0 ends at node 15,
                // which func_us_801B6E20 receives with the entity.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S0 = mem.ReadU32(c.S0);
                    c.S1 = c.S1 - 1u;
                    if ((int)c.S1 < 0) {
                        break;
                    }
                    c.A0 = c.S0;
                }
                c.A0 = c.S0;
                c.A1 = c.S2;
                c.RA = 0x801B7498;
                func_us_801B6E20(c, m);
                // Starting from the zeros L3 writes, 16 calls bring 124 to 16 and 126 to 16 × 64 =
                // 1024; only then is SetStep_lib(3) called.
                c.V1 = mem.ReadU16(c.S2 + 124u);
                c.V0 = 16u;
                if (c.V1 != c.V0) {
                    goto L23;
                }
                c.A0 = 3u;
                c.RA = 0x801B74B0;
                SetStep_lib(c, m);
                goto L23;
            L5:
                c.S0 = 2148073472u;
                c.S0 = mem.ReadU16(c.S0 + 29846u);
                c.V0 = c.S0 & 16384u;
                if (c.V0 == 0u) {
                    c.V0 = c.S0 & 4096u;
                } else {
                    c.V0 = c.S0 & 4096u;
                    // The 16384 case always jumps to L7, so when both bits are set only the
                    // increase happens. For example, 128 = 6 and 130 = 65 become 6 and 66, and a
                    // second call changes nothing.
                    c.V0 = mem.ReadU16(c.S2 + 128u);
                    c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14372u);
                        c.A0 = 1659u;
                        c.RA = 0x801B74F8;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 128u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
                        goto L7;
                    }
                    c.V0 = mem.ReadU16(c.S2 + 130u);
                    c.V0 = (uint)(c.V0 < 66u ? 1 : 0);
                    if (c.V0 == 0u) {
                        goto L7;
                    }
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                    c.A0 = 1659u;
                    c.RA = 0x801B7534;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 130u);
                    c.V0 = c.V0 + 1u;
                    goto L6;
                }
                if (c.V0 == 0u) {
                    c.V0 = c.S0 & 10u;
                    goto L8;
                }
                c.V0 = c.S0 & 10u;
                c.V0 = mem.ReadU16(c.S2 + 128u);
                if (c.V0 != 0u) {
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                    c.A0 = 1659u;
                    c.RA = 0x801B756C;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 128u);
                    c.V0 = c.V0 - 1u;
                    mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
                    goto L7;
                }
                c.V0 = mem.ReadU16(c.S2 + 130u);
                if (c.V0 == 0u) {
                    c.V0 = c.S0 & 10u;
                    goto L8;
                }
                c.V0 = c.S0 & 10u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 1659u;
                c.RA = 0x801B75A4;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 130u);
                c.V0 = c.V0 - 1u;
            L6:
                mem.WriteU16(c.S2 + 130u, (ushort)c.V0);
            L7:
                c.V0 = c.S0 & 10u;
            // Bits 10: 128 jumps to 6 if below it; otherwise 130 rises by 7 and is clamped to 66.
            // For example, 63 becomes 70 and is clamped to 66, while 59 becomes exactly 66 and is
            // kept.
            L8:
                if (c.V0 == 0u) {
                    c.V0 = c.S0 & 5u;
                } else {
                    c.V0 = c.S0 & 5u;
                    c.V0 = mem.ReadU16(c.S2 + 128u);
                    c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14372u);
                        c.A0 = 1659u;
                        c.RA = 0x801B75E8;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = 6u;
                        mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
                        goto L9;
                    }
                    c.V0 = mem.ReadU16(c.S2 + 130u);
                    c.V0 = (uint)(c.V0 < 66u ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = c.S0 & 40960u;
                        goto L10;
                    }
                    c.V0 = c.S0 & 40960u;
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                    c.A0 = 1659u;
                    c.RA = 0x801B761C;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 130u);
                    c.V0 = c.V0 + 7u;
                    mem.WriteU16(c.S2 + 130u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 130u);
                    c.V0 = (uint)(c.V0 < 67u ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = c.S0 & 40960u;
                        goto L10;
                    }
                    c.V0 = c.S0 & 40960u;
                    c.V0 = 66u;
                    mem.WriteU16(c.S2 + 130u, (ushort)c.V0);
                    goto L9;
                }
                // Bits 5: 128 drops to 0 if nonzero; otherwise 130 falls by 7, or goes to 0 when
                // below 8. For example, 20 becomes 13 and 5 becomes 0.
                if (c.V0 == 0u) {
                    c.V0 = c.S0 & 40960u;
                    goto L10;
                }
                c.V0 = c.S0 & 40960u;
                c.V0 = mem.ReadU16(c.S2 + 128u);
                if (c.V0 != 0u) {
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                    c.A0 = 1659u;
                    c.RA = 0x801B7678;
                    Dispatcher.Call(c, m, c.V0);
                    mem.WriteU16(c.S2 + 128u, (ushort)0);
                } else {
                    c.V0 = mem.ReadU16(c.S2 + 130u);
                    if (c.V0 == 0u) {
                        c.V0 = c.S0 & 40960u;
                        goto L10;
                    }
                    c.V0 = c.S0 & 40960u;
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                    c.A0 = 1659u;
                    c.RA = 0x801B76A4;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 130u);
                    c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = mem.ReadU16(c.S2 + 130u);
                        c.V0 = c.V0 - 7u;
                        mem.WriteU16(c.S2 + 130u, (ushort)c.V0);
                    } else {
                        mem.WriteU16(c.S2 + 130u, (ushort)0);
                    }
                }
            L9:
                c.V0 = c.S0 & 40960u;
            // Either bit of 40960 flips the value at 132 between 0 and 1 and calls the routine at
            // base - 14372 with 1659.
            L10:
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU16(c.S2 + 132u);
                    if (c.V0 == 0u) {
                        c.V0 = 1u;
                    } else {
                        c.V0 = 1u;
                        mem.WriteU16(c.S2 + 132u, (ushort)0);
                        goto L11;
                    }
                    mem.WriteU16(c.S2 + 132u, (ushort)c.V0);
                L11:
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                    c.A0 = 1659u;
                    c.RA = 0x801B770C;
                    Dispatcher.Call(c, m, c.V0);
                }
                // A second bit halfword at base + 29844: bit 64 checks the key described below,
                // bit 16 calls SetStep_lib(7), and neither bit leaves the selector alone.
                c.S0 = 2148073472u;
                c.S0 = mem.ReadU16(c.S0 + 29844u);
                c.V0 = c.S0 & 64u;
                if (c.V0 == 0u) {
                    c.V0 = c.S0 & 16u;
                } else {
                    c.V0 = c.S0 & 16u;
                    // Key = (130 + 128) × 2 + 132. Its signed 16-bit value shifted right by 3
                    // picks a byte at base - 16516, and key & 7 picks the bit. For example, 2, 5
                    // and 1 give 15, which is byte 1, bit 7. A set bit calls the routine with 1587
                    // and then SetStep_lib(4); a clear bit calls it with 1670 only.
                    c.V1 = mem.ReadU16(c.S2 + 130u);
                    c.V0 = mem.ReadU16(c.S2 + 128u);
                    c.V1 = c.V1 + c.V0;
                    c.V0 = mem.ReadU16(c.S2 + 132u);
                    c.V1 = c.V1 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = c.V1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 19);
                    c.At = 2147745792u;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU8(c.At - 16516u);
                    c.V1 = c.V1 & 7u;
                    c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u) {
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14372u);
                        c.A0 = 1587u;
                        c.RA = 0x801B777C;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = 4u;
                        goto L12;
                    }
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                    c.A0 = 1670u;
                    c.RA = 0x801B7798;
                    Dispatcher.Call(c, m, c.V0);
                    goto L13;
                }
                if (c.V0 == 0u) {
                    c.A0 = 7u;
                    goto L13;
                }
                c.A0 = 7u;
            L12:
                c.RA = 0x801B77B0;
                SetStep_lib(c, m);
            L13:
                c.V0 = mem.ReadU32(c.S2 + 100u);
                c.S1 = 9u;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652u;
                c.S0 = c.V1 + c.V0;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S0 = mem.ReadU32(c.S0);
                    c.S1 = c.S1 - 1u;
                } while ((int)c.S1 >= 0);
                c.V0 = mem.ReadU16(c.S2 + 132u);
                if (c.V0 != 0u) {
                    c.V0 = 9u;
                } else {
                    c.V0 = 9u;
                    mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    c.V0 = 128u;
                    goto L14;
                }
                c.V0 = 128u;
                mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                c.V0 = 247u;
            L14:
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                // Offset 50 of node 10 becomes 4. Its vertical pairs follow the value v at 128:
                // 12v + 31 at 10 and 22, and 12v + 43 at 34 and 46; v = 6 gives 103 and 115.
                c.V1 = mem.ReadU16(c.S2 + 128u);
                c.V0 = 4u;
                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = c.V0 + 31u;
                c.V0 = c.V0 + 43u;
                mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
                mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
                mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
                // Node 11 gets 8 at offset 50 only while 130 is 0, and node 12 gets 8 only while
                // 130 is at least 66; otherwise each gets 0.
                c.V0 = mem.ReadU16(c.S2 + 130u);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0u) {
                    c.V0 = 8u;
                } else {
                    c.V0 = 8u;
                    mem.WriteU16(c.S0 + 50u, (ushort)0);
                    goto L15;
                }
                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
            L15:
                c.V0 = mem.ReadU16(c.S2 + 130u);
                c.S0 = mem.ReadU32(c.S0);
                c.V0 = (uint)(c.V0 < 66u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 8u;
                } else {
                    c.V0 = 8u;
                    mem.WriteU16(c.S0 + 50u, (ushort)0);
                    goto L16;
                }
                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
            L16:
                c.S0 = mem.ReadU32(c.S0);
                c.S0 = mem.ReadU32(c.S0);
                c.A0 = mem.ReadU32(c.S0);
                c.A1 = c.S2;
                c.RA = 0x801B78A8;
                func_us_801B6E20(c, m);
                goto L23;
            L17:
                c.V1 = mem.ReadU16(c.S2 + 46u);
                if (c.V1 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    if (c.V1 != c.V0) {
                        goto L23;
                    }
                    goto L18;
                }
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14344u);
                c.RA = 0x801B78E4;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0u) {
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                    c.A0 = 10u;
                    c.RA = 0x801B7900;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.V0 = mem.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
                goto L23;
            L18:
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14344u);
                c.RA = 0x801B7928;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0u) {
                    goto L23;
                }
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 21124u);
                c.V0 = c.V0 & 512u;
                if (c.V0 != 0u) {
                    c.S1 = 9u;
                    goto L23;
                }
                c.S1 = 9u;
                c.V0 = mem.ReadU32(c.S2 + 100u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652u;
                c.S0 = c.V1 + c.V0;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S0 = mem.ReadU32(c.S0);
                    c.S1 = c.S1 - 1u;
                    if ((int)c.S1 < 0) {
                        break;
                    }
                    c.V0 = 8u;
                }
                c.V0 = 8u;
                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.S0 = mem.ReadU32(c.S0);
                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.S0 = mem.ReadU32(c.S0);
                c.A0 = 5u;
                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.V0 = 1024u;
                mem.WriteU16(c.S2 + 126u, (ushort)c.V0);
                c.V0 = 16u;
                mem.WriteU16(c.S2 + 124u, (ushort)c.V0);
                c.RA = 0x801B79B0;
                SetStep_lib(c, m);
                goto L23;
            L19:
                c.A3 = 116u;
                c.A1 = mem.ReadU16(c.S2 + 124u);
                c.V1 = mem.ReadU32(c.S2 + 100u);
                c.A1 = c.A1 - 1u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                c.V0 = mem.ReadU16(c.S2 + 126u);
                c.A0 = c.S0;
                mem.WriteU16(c.S2 + 124u, (ushort)c.A1);
                c.A2 = mem.ReadU16(c.S2 + 124u);
                c.V0 = c.V0 - 64u;
                mem.WriteU16(c.S2 + 126u, (ushort)c.V0);
                c.A1 = mem.ReadU16(c.S2 + 126u);
                c.V0 = 32u;
                mem.WriteU32(c.SP + 16u, c.V0);
                c.V0 = 7u;
                mem.WriteU32(c.SP + 20u, c.V0);
                c.V0 = 1u;
                mem.WriteU32(c.SP + 24u, c.V0);
                c.RA = 0x801B7A20;
                func_us_801B245C(c, m);
                // Once 124 reaches 0, offset 50 becomes 8 on nodes 0 to 5 (the write precedes the
                // test, so six nodes are written). Then 9 more links lead to node 15, and every
                // node from there to the chain end gets 8; nodes 6 to 14 keep their values.
                c.V0 = mem.ReadU16(c.S2 + 124u);
                if (c.V0 != 0u) {
                    c.S1 = 0u;
                    goto L23;
                }
                c.S1 = 0u;
                c.V1 = 8u;
                c.S1 = c.S1 + 1u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
                    mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = 8u;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S0 = mem.ReadU32(c.S0);
                    c.S1 = c.S1 - 1u;
                } while ((int)c.S1 >= 0);
                if (c.S0 == 0u) {
                    c.V0 = 8u;
                } else {
                    c.V0 = 8u;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        c.S0 = mem.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
                // Asks CreateEntityFromCurrentEntity_lib for type 47 at S2+188. The key from L5 is
                // then stored at S2+236, 48 bytes past that address.
                c.A0 = 47u;
                c.A1 = c.S2 + 188u;
                c.RA = 0x801B7A88;
                CreateEntityFromCurrentEntity_lib(c, m);
                c.V0 = mem.ReadU16(c.S2 + 130u);
                c.V1 = mem.ReadU16(c.S2 + 128u);
                c.V0 = c.V0 + c.V1;
                c.V1 = mem.ReadU16(c.S2 + 132u);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S2 + 236u, (ushort)c.V0);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 21124u);
                // 4294966271 has every bit set except 1024, so this clears the bit L3 waits for
                // before calling SetStep_lib(1).
                c.V1 = 4294966271u;
                c.V0 = c.V0 & c.V1;
                c.At = 2149384192u;
                mem.WriteU32(c.At + 21124u, c.V0);
                c.A0 = 1u;
                c.RA = 0x801B7AC8;
                SetStep_lib(c, m);
                goto L23;
            L20:
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 21124u);
                c.V0 = c.V0 & 512u;
                if (c.V0 != 0u) {
                    c.S1 = 9u;
                    goto L23;
                }
                c.S1 = 9u;
                c.V0 = mem.ReadU32(c.S2 + 100u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652u;
                c.S0 = c.V1 + c.V0;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S0 = mem.ReadU32(c.S0);
                    c.S1 = c.S1 - 1u;
                    if ((int)c.S1 < 0) {
                        break;
                    }
                    c.V1 = 8u;
                }
                c.V1 = 8u;
                mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.S0 = mem.ReadU32(c.S0);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 21124u);
                mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.S0 = mem.ReadU32(c.S0);
                c.V0 = c.V0 | 512u;
                c.At = 2149384192u;
                mem.WriteU32(c.At + 21124u, c.V0);
                c.V0 = 1024u;
                mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
                mem.WriteU16(c.S2 + 126u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 44u);
                c.V1 = 16u;
                mem.WriteU16(c.S2 + 124u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L23;
            L21:
                c.A3 = 116u;
                c.S0 = 2148007936u;
                c.S0 = c.S0 + 28652u;
                c.V1 = mem.ReadU16(c.S2 + 124u);
                c.V0 = mem.ReadU32(c.S2 + 100u);
                c.V1 = c.V1 - 1u;
                c.A0 = c.V0 << 1;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 2;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 2;
                c.V0 = mem.ReadU16(c.S2 + 126u);
                c.A0 = c.A0 + c.S0;
                mem.WriteU16(c.S2 + 124u, (ushort)c.V1);
                c.A2 = mem.ReadU16(c.S2 + 124u);
                c.V0 = c.V0 - 64u;
                mem.WriteU16(c.S2 + 126u, (ushort)c.V0);
                c.A1 = mem.ReadU16(c.S2 + 126u);
                c.V0 = 32u;
                mem.WriteU32(c.SP + 16u, c.V0);
                c.V0 = 7u;
                mem.WriteU32(c.SP + 20u, c.V0);
                c.V0 = 1u;
                c.A2 = c.A2 << 1;
                c.A2 = c.A2 & 65534u;
                mem.WriteU32(c.SP + 24u, c.V0);
                c.RA = 0x801B7BD4;
                func_us_801B245C(c, m);
                // At 0, the loop walks 15 links to node 15 and writes 8 at offset 50 of every node
                // from there to the chain end, then calls SetStep_lib(9).
                c.V0 = mem.ReadU16(c.S2 + 124u);
                if (c.V0 != 0u) {
                    c.S1 = 14u;
                    goto L23;
                }
                c.S1 = 14u;
                c.V1 = mem.ReadU32(c.S2 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.V0 + c.S0;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S0 = mem.ReadU32(c.S0);
                    c.S1 = c.S1 - 1u;
                } while ((int)c.S1 >= 0);
                if (c.S0 == 0u) {
                    c.V0 = 8u;
                } else {
                    c.V0 = 8u;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        c.S0 = mem.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
                c.A0 = 9u;
                c.RA = 0x801B7C38;
                SetStep_lib(c, m);
                goto L23;
            L22:
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 21124u);
                c.V1 = 4294966271u;
                c.V0 = c.V0 & c.V1;
                c.At = 2149384192u;
                mem.WriteU32(c.At + 21124u, c.V0);
                c.A0 = c.S2;
                c.RA = 0x801B7C60;
                DestroyEntity_lib(c, m);
            }
        L23:
            c.RA = mem.ReadU32(c.SP + 180u);
            c.FP = mem.ReadU32(c.SP + 176u);
            c.S7 = mem.ReadU32(c.SP + 172u);
            c.S6 = mem.ReadU32(c.SP + 168u);
            c.S5 = mem.ReadU32(c.SP + 164u);
            c.S4 = mem.ReadU32(c.SP + 160u);
            c.S3 = mem.ReadU32(c.SP + 156u);
            c.S2 = mem.ReadU32(c.SP + 152u);
            c.S1 = mem.ReadU32(c.SP + 148u);
            c.S0 = mem.ReadU32(c.SP + 144u);
            c.SP = c.SP + 184u;
        }
    }
}
