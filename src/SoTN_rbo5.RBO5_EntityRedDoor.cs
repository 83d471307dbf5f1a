/*
 * Runs one update of an entity whose record address arrives in A0 and stays in S1: a state value
 * at +44 picks a handler, then a shared tail repositions a linked chain of 52-byte node records
 * and writes four 16-bit values into a grid buffer. Each state value below 6 selects its handler
 * through a word table, and the handlers call InitializeEntity_rbo5, EntityIsNearPlayer_rbo5,
 * GetSideToPlayer_rbo5 and function pointers read from memory. The handlers exchange values with
 * other code through words at fixed addresses, such as the pair at 2147942400+12020 and +12028.
 * The chain's index, obtained once by the L0 handler, is kept at +100. Each later pass rebuilds
 * the head address from it and follows the next pointer at offset 0 until it reads zero. Bit 256
 * of the 16-bit field at +48 selects mirrored arithmetic throughout, and the signed 16-bit value
 * at +132 moves in steps of 32 toward 2048, 3072 or 4096 and is passed to rcos and rsin.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rbo5
    {
        /// <summary>
        /// NoInlining makes the JIT compile this large body as its own method instead of copying it
        /// into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO5_EntityRedDoor(CpuContext c, IMemory m)
        {
            // The cast requires m to be a PSMemory, and any other IMemory implementation throws
            // InvalidCastException here. Calls out of this method still receive the original m.
            PSMemory a = (PSMemory)m;

            // This reserves a 64-byte frame. S0–S7, FP and RA go to +24..+60, and the slot at +16
            // later holds a flag computed before the node loop.
            c.SP = c.SP - 64;
            a.WriteU32(c.SP + 28, c.S1);
            // S1 holds the entity pointer for the whole method, so every entity field offset below
            // is relative to it.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 60, c.RA);
            a.WriteU32(c.SP + 56, c.FP);
            a.WriteU32(c.SP + 52, c.S7);
            a.WriteU32(c.SP + 48, c.S6);
            a.WriteU32(c.SP + 44, c.S5);
            a.WriteU32(c.SP + 40, c.S4);
            a.WriteU32(c.SP + 36, c.S3);
            a.WriteU32(c.SP + 32, c.S2);
            a.WriteU32(c.SP + 24, c.S0);
            // Values 0..5 go through the table. Larger values skip every handler and reach the
            // tail with V1 still holding the state, so the state-equals-1 test there sees it.
            c.V1 = a.ReadU16(c.S1 + 44);
            c.V0 = c.V1 < 6 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The table entry is at 2149253120+11372+state×4. For example, state 2 reads
                // offset 11380.
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 11372);
                // Each known table value maps to one handler label. The table contents decide
                // which state reaches which label.
                switch (c.V0)
                {
                    case 2149286188u: goto L0;
                    case 2149287032u: goto L4;
                    case 2149287428u: goto L7;
                    case 2149287604u: goto L8;
                    case 2149287680u: goto L9;
                    case 2149287752u: goto L10;
                    // A table value not in the list is handed to Dispatcher.Call, and this method
                    // returns at once. Neither the tail nor the L23 exit runs.
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
                // L0 handler: sets up the entity, obtains a node chain and fills every node, then
                // branches on EntityIsNearPlayer_rbo5.
                L0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1036;
                c.RA = 2149286204u;
                InitializeEntity_rbo5(c, m);
                // The field at +86 is set to 1. The tail uses +86 to choose whether entries 0–3 or
                // entries 4–7 of a table row go into the grid.
                c.V0 = 7u;
                a.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU16(c.S1 + 86, (ushort)c.V0);
                // The field at +36 is set to a global 16-bit value minus 32, and each node's +38
                // later receives the same value.
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 13308);
                c.V1 = a.ReadU16(c.S1 + 48);
                a.WriteU16(c.S1 + 20, (ushort)0);
                c.V0 = c.V0 - 32;
                a.WriteU16(c.S1 + 36, (ushort)c.V0);
                // The field at +6 grows by 31. The node setup reads it back and uses it minus 31
                // and plus 31. For example, 100 becomes 131, giving corner values 100 and 162.
                c.V0 = a.ReadU16(c.S1 + 6);
                c.V1 = c.V1 & 256;
                c.V0 = c.V0 + 31;
                // Sets +134 to 4 when bit 256 is clear and to 0xFFFC (−4) when it is set.
                if (c.V1 == 0)
                {
                    a.WriteU16(c.S1 + 6, (ushort)c.V0);
                }
                else
                {
                    a.WriteU16(c.S1 + 6, (ushort)c.V0);
                    c.V0 = 4294967292u;
                    goto L1;
                }
                c.V0 = 4u;
                L1:
                a.WriteU16(c.S1 + 134, (ushort)c.V0);
                // Adds +134 to +2. For example, with +2 = 200 and the flag set, 200+0xFFFC
                // truncates to 196. The tail subtracts +134 again before placing nodes.
                c.V0 = a.ReadU16(c.S1 + 2);
                c.V1 = a.ReadU16(c.S1 + 134);
                c.A0 = 4u;
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S1 + 2, (ushort)c.V0);
                // Calls a function pointer read from the word at 2147745792−14408, with A0 = 4 and
                // A1 = 3. Its V0 result is the chain index.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408);
                c.A1 = 3u;
                c.RA = 2149286320u;
                Dispatcher.Call(c, m, c.V0);
                // Keeps only the low 16 bits, sign-extended, so a result of 0xFFFF becomes −1.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 4294967295u;
                if (c.V0 != c.V1)
                {
                    a.WriteU32(c.S1 + 100, c.V0);
                }
                else
                {
                    // The sign-extended result is stored at +100 even when it is −1. In that case
                    // the entity is destroyed and the method jumps to L23, skipping the tail.
                    a.WriteU32(c.S1 + 100, c.V0);
                    c.A0 = c.S1;
                    c.RA = 2149286348u;
                    DestroyEntity_rbo5(c, m);
                    goto L23;
                }
                // T0 walks a byte table at 2149056512+2856 that holds eight bytes per node.
                c.T0 = 2149056512u;
                c.T0 = c.T0 + 2856;
                c.S2 = 0u;
                c.V1 = a.ReadU32(c.S1 + 100);
                c.A0 = a.ReadU16(c.S1 + 6);
                // Computes the head address as index×52 past 2148007936+28652, using
                // ((v·2+v)·4+v)·4 = 52v. For example, index 3 gives 156 bytes past that base.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.S0 = c.V0 + c.V1;
                // Because +6 was already raised by 31, A3 is the field's earlier value and A2 is
                // that value plus 62.
                c.A3 = c.A0 - 31;
                // Sets bit 0x800000 in the 32-bit field at +52 whether or not the chain loop runs.
                c.V0 = a.ReadU32(c.S1 + 52);
                c.V1 = 8388608u;
                c.V0 = c.V0 | c.V1;
                // The loop is skipped only when the computed head address is zero.
                if (c.S0 == 0)
                {
                    a.WriteU32(c.S1 + 52, c.V0);
                }
                else
                {
                    a.WriteU32(c.S1 + 52, c.V0);
                    // A0 stays at T0+7 because both advance by 8 per node. The wrapped offsets
                    // from 4294967290 to 4294967295 (−6..−1) therefore read T0+1..T0+6.
                    c.A2 = c.A0 + 31;
                    c.A1 = 127u;
                    c.A0 = c.T0 + 7;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // The eight source bytes T0+0..T0+7 go to node offsets 12, 24, 36, 48, 13,
                        // 25, 37 and 49, in that order.
                        c.V0 = a.ReadU8(c.T0);
                        a.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = a.ReadU8(c.A0 + 4294967290);
                        a.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = a.ReadU8(c.A0 + 4294967291);
                        a.WriteU8(c.S0 + 36, (byte)c.V0);
                        c.V0 = a.ReadU8(c.A0 + 4294967292);
                        a.WriteU8(c.S0 + 48, (byte)c.V0);
                        c.V0 = a.ReadU8(c.A0 + 4294967293);
                        a.WriteU8(c.S0 + 13, (byte)c.V0);
                        c.V0 = a.ReadU8(c.A0 + 4294967294);
                        a.WriteU8(c.S0 + 25, (byte)c.V0);
                        c.V0 = a.ReadU8(c.A0 + 4294967295);
                        a.WriteU8(c.S0 + 37, (byte)c.V0);
                        c.V1 = a.ReadU8(c.A0);
                        c.V0 = 31u;
                        // Every node gets +26 = 31 and +14 = 408.
                        a.WriteU16(c.S0 + 26, (ushort)c.V0);
                        c.V0 = 408u;
                        a.WriteU16(c.S0 + 14, (ushort)c.V0);
                        a.WriteU8(c.S0 + 49, (byte)c.V1);
                        c.V0 = 2147942400u;
                        c.V0 = a.ReadU16(c.V0 + 13308);
                        a.WriteU16(c.S0 + 22, (ushort)c.A3);
                        a.WriteU16(c.S0 + 10, (ushort)c.A3);
                        a.WriteU16(c.S0 + 46, (ushort)c.A2);
                        a.WriteU16(c.S0 + 34, (ushort)c.A2);
                        c.V0 = c.V0 - 32;
                        // Both branches make the same position writes, so every node gets +10/+22
                        // = A3 and +34/+46 = A2 whatever its index.
                        if (c.S2 != 0)
                        {
                            a.WriteU16(c.S0 + 38, (ushort)c.V0);
                        }
                        else
                        {
                            a.WriteU16(c.S0 + 38, (ushort)c.V0);
                            a.WriteU16(c.S0 + 22, (ushort)c.A3);
                            a.WriteU16(c.S0 + 10, (ushort)c.A3);
                            a.WriteU16(c.S0 + 46, (ushort)c.A2);
                            a.WriteU16(c.S0 + 34, (ushort)c.A2);
                        }
                        // Resets +50 to 6 and sets all twelve bytes at +4..6, +16..18, +28..30 and
                        // +40..42 to 127.
                        c.V0 = 6u;
                        a.WriteU16(c.S0 + 50, (ushort)c.V0);
                        c.V0 = 2u;
                        a.WriteU8(c.S0 + 5, (byte)c.A1);
                        a.WriteU8(c.S0 + 6, (byte)c.A1);
                        a.WriteU8(c.S0 + 4, (byte)c.A1);
                        a.WriteU8(c.S0 + 17, (byte)c.A1);
                        a.WriteU8(c.S0 + 18, (byte)c.A1);
                        a.WriteU8(c.S0 + 16, (byte)c.A1);
                        a.WriteU8(c.S0 + 29, (byte)c.A1);
                        a.WriteU8(c.S0 + 30, (byte)c.A1);
                        a.WriteU8(c.S0 + 28, (byte)c.A1);
                        a.WriteU8(c.S0 + 41, (byte)c.A1);
                        a.WriteU8(c.S0 + 42, (byte)c.A1);
                        // Node index 2 gets bit 8 in +50 when the entity flag is clear, and node
                        // index 1 gets it when the flag is set. The tail loop skips nodes with bit
                        // 8 set.
                        if (c.S2 != c.V0)
                        {
                            a.WriteU8(c.S0 + 40, (byte)c.A1);
                        }
                        else
                        {
                            a.WriteU8(c.S0 + 40, (byte)c.A1);
                            c.V0 = a.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 256;
                            if (c.V0 != 0)
                            {
                                c.V0 = 1u;
                                goto L2;
                            }
                            c.V0 = 1u;
                            c.V0 = a.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 | 8;
                            a.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                        c.V0 = 1u;
                        L2:
                        if (c.S2 != c.V0)
                        {
                            c.A0 = c.A0 + 8;
                        }
                        else
                        {
                            c.A0 = c.A0 + 8;
                            c.V0 = a.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 256;
                            if (c.V0 != 0)
                            {
                                c.V0 = a.ReadU16(c.S0 + 50);
                                c.V0 = c.V0 | 8;
                                a.WriteU16(c.S0 + 50, (ushort)c.V0);
                            }
                        }
                        // S2 counts nodes from 0. The word at offset 0 is the next node's address,
                        // and zero ends the chain.
                        c.S2 = c.S2 + 1;
                        c.S0 = a.ReadU32(c.S0);
                        if (c.S0 == 0)
                        {
                            break;
                        }
                        c.T0 = c.T0 + 8;
                    }
                    c.T0 = c.T0 + 8;
                }
                // When EntityIsNearPlayer_rbo5 returns zero, +132 becomes 3072 and nodes 0–2 are
                // marked. Otherwise the code makes one or two function-pointer calls and sets the
                // state to 4.
                c.A0 = c.S1;
                c.RA = 2149286780u;
                EntityIsNearPlayer_rbo5(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = 3072u;
                }
                else
                {
                    c.V0 = 3072u;
                    // With the flag clear, this calls the function pointer at 2147745792−14248
                    // with A0 = 1602, A1 = 96 and A2 = −6.
                    c.V0 = a.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256;
                    if (c.V0 != 0)
                    {
                        c.A0 = 1602u;
                    }
                    else
                    {
                        c.A0 = 1602u;
                        c.A1 = 96u;
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14248);
                        c.A2 = 4294967290u;
                        c.RA = 2149286832u;
                        Dispatcher.Call(c, m, c.V0);
                        // The flag is read again after the call. If it is still clear, +132 =
                        // 4096. If it is now set, the A2 = 6 call also runs, and 2048 overwrites
                        // 4096.
                        c.V0 = a.ReadU16(c.S1 + 48);
                        c.V1 = 4096u;
                        c.V0 = c.V0 & 256;
                        if (c.V0 == 0)
                        {
                            a.WriteU16(c.S1 + 132, (ushort)c.V1);
                            goto L3;
                        }
                        a.WriteU16(c.S1 + 132, (ushort)c.V1);
                        c.A0 = 1602u;
                    }
                    // This is the flag-set variant: the same call with A2 = 6, followed by +132 =
                    // 2048.
                    c.A1 = 96u;
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14248);
                    c.A2 = 6u;
                    c.RA = 2149286880u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 2048u;
                    a.WriteU16(c.S1 + 132, (ushort)c.V0);
                    // Sets the state to 4 and clears +86. It also clears the global words at
                    // +13284 and +12020 and sets +12028 to 24.
                    L3:
                    c.V0 = 4u;
                    a.WriteU16(c.S1 + 44, (ushort)c.V0);
                    c.V0 = 24u;
                    a.WriteU16(c.S1 + 86, (ushort)0);
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 13284, 0u);
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 12020, 0u);
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 12028, c.V0);
                    goto L14;
                }
                // V0 still holds 3072 from the not-near branch, and that value is stored into
                // +132.
                c.V1 = a.ReadU32(c.S1 + 100);
                a.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.S0 = c.V0 + c.V1;
                if (c.S0 == 0)
                {
                    c.S2 = 0u;
                    goto L14;
                }
                c.S2 = 0u;
                c.V1 = 3u;
                // ORs bit 8 into the first three nodes' +50. The loop stops once S2 reaches 3, or
                // earlier at a null next pointer.
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S0 + 50);
                    c.S2 = c.S2 + 1;
                    c.V0 = c.V0 | 8;
                    if (c.S2 == c.V1)
                    {
                        a.WriteU16(c.S0 + 50, (ushort)c.V0);
                        goto L14;
                    }
                    a.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0);
                goto L14;
                // L4 handler: does nothing while the global 16-bit value at +13292 equals
                // GetSideToPlayer_rbo5's result in V0.
                L4:
                c.S0 = 2147942400u;
                c.S0 = a.ReadU16(c.S0 + 13292);
                c.RA = 2149287048u;
                GetSideToPlayer_rbo5(c, m);
                if (c.S0 == c.V0)
                {
                    c.V0 = 25u;
                    goto L14;
                }
                // Continues only when the global 16-bit value at +13316 is 1, or is 25 while the
                // word at 2147745792−13920 is nonzero. For example, 25 with a zero word reaches
                // the test against 1 and exits to L14.
                c.V0 = 25u;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 13316);
                if (c.V1 != c.V0)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 13920);
                    if (c.V0 != 0)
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
                // EntityIsNearPlayer_rbo5 must also return nonzero.
                L5:
                c.A0 = c.S1;
                c.RA = 2149287112u;
                EntityIsNearPlayer_rbo5(c, m);
                if (c.V0 == 0)
                {
                    goto L14;
                }
                // Uses the same call pattern as in L0, with A0 = 1602 and A2 = −6 or 6, including
                // the flag re-check after the first call. Nothing is written to +132 here.
                c.V0 = a.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256;
                if (c.V0 != 0)
                {
                    c.A0 = 1602u;
                }
                else
                {
                    c.A0 = 1602u;
                    c.A1 = 96u;
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14248);
                    c.A2 = 4294967290u;
                    c.RA = 2149287164u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256;
                    if (c.V0 == 0)
                    {
                        c.A0 = 1602u;
                        goto L6;
                    }
                    c.A0 = 1602u;
                }
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14248);
                c.A2 = 6u;
                c.RA = 2149287208u;
                Dispatcher.Call(c, m, c.V0);
                // Rebuilds the chain head from the index at +100.
                L6:
                c.V0 = a.ReadU32(c.S1 + 100);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652;
                c.S0 = c.V1 + c.V0;
                if (c.S0 == 0)
                {
                    c.S2 = 0u;
                }
                else
                {
                    // Clears bit 8 (mask 65527) on node 0 always, on node 1 when the flag is clear
                    // and on node 2 when the flag is set. In L0's initial pass, the other one of
                    // nodes 1 and 2 was the marked one.
                    c.S2 = 0u;
                    c.A0 = 1u;
                    c.V1 = 2u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        if (c.S2 == c.A0)
                        {
                            c.V0 = a.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 256;
                            if (c.V0 == 0)
                            {
                                c.V0 = a.ReadU16(c.S0 + 50);
                                c.V0 = c.V0 & 65527;
                                a.WriteU16(c.S0 + 50, (ushort)c.V0);
                            }
                        }
                        if (c.S2 == c.V1)
                        {
                            c.V0 = a.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 256;
                            if (c.V0 != 0)
                            {
                                c.V0 = a.ReadU16(c.S0 + 50);
                                c.V0 = c.V0 & 65527;
                                a.WriteU16(c.S0 + 50, (ushort)c.V0);
                            }
                        }
                        if (c.S2 == 0)
                        {
                            c.V0 = a.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 & 65527;
                            a.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                        c.S0 = a.ReadU32(c.S0);
                        if (c.S0 == 0)
                        {
                            break;
                        }
                        c.S2 = c.S2 + 1;
                    }
                    c.S2 = c.S2 + 1;
                }
                // Clears +86 and the word at +12020, sets +12028 to 2, and advances the state by
                // one through L13.
                c.V0 = 2u;
                a.WriteU16(c.S1 + 86, (ushort)0);
                c.At = 2147942400u;
                a.WriteU32(c.At + 12020, 0u);
                c.At = 2147942400u;
                a.WriteU32(c.At + 12028, c.V0);
                c.V0 = a.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                goto L13;
                // L7 handler: sets +12020 to 0 and +12028 to 24 on every call while it moves +132.
                L7:
                c.V0 = 24u;
                c.At = 2147942400u;
                a.WriteU32(c.At + 12020, 0u);
                c.At = 2147942400u;
                a.WriteU32(c.At + 12028, c.V0);
                c.V0 = a.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256;
                // With the flag clear, +132 rises by 32 per call and is capped at 4096 by a signed
                // compare. The state advances on the call that leaves it at exactly 4096. For
                // example, starting from 3072 this takes 32 calls.
                if (c.V0 == 0)
                {
                    c.V0 = a.ReadU16(c.S1 + 132);
                    c.V0 = c.V0 + 32;
                    a.WriteU16(c.S1 + 132, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < 4096 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 4096u;
                    }
                    else
                    {
                        c.V0 = 4096u;
                        a.WriteU16(c.S1 + 132, (ushort)c.V0);
                    }
                    c.V1 = (uint)(short)a.ReadU16(c.S1 + 132);
                    c.V0 = 4096u;
                    if (c.V1 != c.V0)
                    {
                        goto L14;
                    }
                    c.V0 = a.ReadU16(c.S1 + 44);
                    c.V0 = c.V0 + 1;
                    goto L13;
                }
                // With the flag set, +132 falls by 32 per call, with a floor of 2048. The state
                // advances when it equals 2048.
                c.V0 = a.ReadU16(c.S1 + 132);
                c.V0 = c.V0 - 32;
                a.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 2049 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 2048u;
                }
                else
                {
                    c.V0 = 2048u;
                    a.WriteU16(c.S1 + 132, (ushort)c.V0);
                }
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 132);
                c.V0 = 2048u;
                if (c.V1 != c.V0)
                {
                    goto L14;
                }
                c.V0 = a.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                goto L13;
                // L8 handler: if the signed word at +12028 is 4 or more, it jumps straight to L23.
                // That skips the tail, so nodes and grid are left untouched on that call.
                L8:
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12028);
                c.V0 = (int)c.V0 < 4 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    goto L23;
                }
                // Stores 8192 at +12020 when the flag is set and 32768 when it is clear, then sets
                // +12028 to 3. The state is not changed here.
                c.V0 = a.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256;
                if (c.V0 != 0)
                {
                    c.V0 = 8192u;
                }
                else
                {
                    c.V0 = 8192u;
                    c.V0 = 32768u;
                }
                c.At = 2147942400u;
                a.WriteU32(c.At + 12020, c.V0);
                c.V0 = 3u;
                c.At = 2147942400u;
                a.WriteU32(c.At + 12028, c.V0);
                goto L14;
                // L9 handler: stores the opposite pair from L8 (32768 when the flag is set, 8192
                // when clear) and sets +12028 to 4.
                L9:
                c.V0 = a.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256;
                if (c.V0 != 0)
                {
                    c.V0 = 32768u;
                }
                else
                {
                    c.V0 = 32768u;
                    c.V0 = 8192u;
                }
                c.At = 2147942400u;
                a.WriteU32(c.At + 12020, c.V0);
                c.V0 = 4u;
                c.At = 2147942400u;
                a.WriteU32(c.At + 12028, c.V0);
                // The state advances only once EntityIsNearPlayer_rbo5 returns zero.
                c.A0 = c.S1;
                c.RA = 2149287732u;
                EntityIsNearPlayer_rbo5(c, m);
                if (c.V0 != 0)
                {
                    goto L14;
                }
                c.V0 = a.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                goto L13;
                // L10 handler: sets +12020 to 0 and +12028 to 4 on each call.
                L10:
                c.V0 = 4u;
                c.At = 2147942400u;
                a.WriteU32(c.At + 12020, 0u);
                c.At = 2147942400u;
                a.WriteU32(c.At + 12028, c.V0);
                // Moves +132 by 32 toward 3072 from either side. With the flag clear it decreases
                // with a floor of 3072, and with the flag set it increases with a ceiling of 3072.
                // For example, starting from 4096 with the flag clear, it lands on 3072 after 32
                // calls.
                c.V0 = a.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256;
                if (c.V0 == 0)
                {
                    c.V0 = a.ReadU16(c.S1 + 132);
                    c.V0 = c.V0 - 32;
                    a.WriteU16(c.S1 + 132, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < 3073 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 3072u;
                        goto L11;
                    }
                    c.V0 = 3072u;
                }
                else
                {
                    c.V0 = a.ReadU16(c.S1 + 132);
                    c.V0 = c.V0 + 32;
                    a.WriteU16(c.S1 + 132, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < 3072 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 3072u;
                        goto L11;
                    }
                    c.V0 = 3072u;
                }
                a.WriteU16(c.S1 + 132, (ushort)c.V0);
                // Everything after this point runs only on the call where +132 is exactly 3072.
                L11:
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 132);
                c.V0 = 3072u;
                if (c.V1 != c.V0)
                {
                    goto L14;
                }
                // Sets bit 8 on every node in the chain.
                c.V0 = a.ReadU32(c.S1 + 100);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652;
                c.S0 = c.V1 + c.V0;
                if (c.S0 != 0)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 | 8;
                        a.WriteU16(c.S0 + 50, (ushort)c.V0);
                        c.S0 = a.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
                // Uses the same call pattern as before, with A0 = 1615 instead of 1602.
                c.V0 = a.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256;
                if (c.V0 != 0)
                {
                    c.A0 = 1615u;
                }
                else
                {
                    c.A0 = 1615u;
                    c.A1 = 96u;
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14248);
                    c.A2 = 4294967290u;
                    c.RA = 2149288016u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256;
                    if (c.V0 == 0)
                    {
                        c.A0 = 1615u;
                        goto L12;
                    }
                    c.A0 = 1615u;
                }
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14248);
                c.A2 = 6u;
                c.RA = 2149288060u;
                Dispatcher.Call(c, m, c.V0);
                // Sets +86 to 1 and the state to 1.
                L12:
                c.V0 = 1u;
                a.WriteU16(c.S1 + 86, (ushort)c.V0);
                // L13 is shared by every handler that advances or sets the state: V0 is the new
                // state.
                L13:
                a.WriteU16(c.S1 + 44, (ushort)c.V0);
                // L14 reloads the state so the tail can test it.
                L14:
                c.V1 = a.ReadU16(c.S1 + 44);
            }
            // The two function-pointer calls from the words at 2147745792−14304 and −14300 run for
            // every state except 1.
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.A0 = 1u;
            }
            else
            {
                c.A0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14304);
                c.A1 = 32u;
                c.RA = 2149288108u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14300);
                c.A1 = 1u;
                c.RA = 2149288132u;
                Dispatcher.Call(c, m, c.V0);
            }
            // S4 = +2 − +134, then +1 when the flag is clear or −1 when it is set. For example,
            // with the flag clear, +2 = 204 and +134 = 4, S4 = 201.
            c.A0 = a.ReadU16(c.S1 + 2);
            c.V1 = a.ReadU16(c.S1 + 134);
            c.V0 = a.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                c.A0 = c.A0 - c.V1;
            }
            else
            {
                c.A0 = c.A0 - c.V1;
                c.S4 = c.A0 - 1;
                goto L15;
            }
            c.S4 = c.A0 + 1;
            // Rebuilds the chain head from +100 and reads +132 for the node loop.
            L15:
            c.V0 = a.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            c.V1 = a.ReadU16(c.S1 + 132);
            if (c.S0 == 0)
            {
                c.S2 = 0u;
            }
            else
            {
                c.S2 = 0u;
                // S3 is +132 sign-extended. The result of S3 < 3585 has no free register, so it is
                // stored in frame slot +16 and reloaded inside the loop.
                c.V0 = c.V1 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.T1 = (int)c.S3 < 3585 ? 1u : 0u;
                a.WriteU32(c.SP + 16, c.T1);
                // FP = (+132 & 1023) >> 4, which lies in 0..63, and S5 = FP+63. For example, 2560
                // gives 512 >> 4 = 32, and 3072 gives 0.
                c.V0 = c.V1 & 1023;
                c.FP = c.V0 >> 4;
                c.S6 = c.FP;
                c.S5 = c.FP + 63;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Nodes with bit 8 in +50 are left as they are, but S2 still counts them. If
                    // node 0 is marked, no node computes S7 on that call.
                    c.V0 = a.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 & 8;
                    if (c.V0 == 0)
                    {
                        c.V0 = a.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 == 0)
                        {
                            // Flag clear: node 0 gets its position from rcos and rsin. Later nodes
                            // span from S4 to node 0's S7.
                            if (c.S2 != 0)
                            {
                                c.V0 = 4096u;
                            }
                            else
                            {
                                // S7 = S4 + ((rcos result >> 8) << 1). For example, a result of
                                // 4096 gives 16×2 = 32. S7 is written to +8 and +32.
                                c.V0 = 4096u;
                                c.A0 = c.S3;
                                c.RA = 2149288312u;
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                a.WriteU16(c.S0 + 32, (ushort)c.S7);
                                a.WriteU16(c.S0 + 8, (ushort)c.S7);
                                c.RA = 2149288344u;
                                SoTN_main.rsin(c, m);
                                // The sine term is ((rsin result >> 4) × 3) >> 7. For example,
                                // 4096 gives 256×3 = 768, and 768 >> 7 = 6. Here it is subtracted
                                // from +8 to give +20 and +44.
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = a.ReadU16(c.S0 + 8);
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.V0 = c.V0 - c.V1;
                                a.WriteU16(c.S0 + 44, (ushort)c.V0);
                                a.WriteU16(c.S0 + 20, (ushort)c.V0);
                                // When S3 is 3969 or more, +20 and +44 become +8 plus 1 instead.
                                c.V0 = (int)c.S3 < 3969 ? 1u : 0u;
                                if (c.V0 == 0)
                                {
                                    c.V0 = a.ReadU16(c.S0 + 8);
                                    c.V0 = c.V0 + 1;
                                    a.WriteU16(c.S0 + 44, (ushort)c.V0);
                                    a.WriteU16(c.S0 + 20, (ushort)c.V0);
                                }
                                // Bytes +12/+36 and +24/+48 get 177 and 183 when S3 < 3585, and
                                // 178 and 182 otherwise.
                                c.T1 = a.ReadU32(c.SP + 16);
                                if (c.T1 != 0)
                                {
                                    c.V0 = 178u;
                                }
                                else
                                {
                                    c.V0 = 178u;
                                    a.WriteU8(c.S0 + 36, (byte)c.V0);
                                    a.WriteU8(c.S0 + 12, (byte)c.V0);
                                    c.V0 = 182u;
                                    goto L16;
                                }
                                c.V0 = 177u;
                                a.WriteU8(c.S0 + 36, (byte)c.V0);
                                a.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 183u;
                                L16:
                                a.WriteU8(c.S0 + 48, (byte)c.V0);
                                a.WriteU8(c.S0 + 24, (byte)c.V0);
                                // Bytes +16..18 and +40..42 become 63 when S3 is exactly 4096, and
                                // 127 − FP otherwise.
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
                            // Later nodes with the flag clear: +8/+32 = S4 and +20/+44 = node 0's
                            // S7. Bytes +4..6 and +28..30 get FP, or 63 when S3 == 4096.
                            a.WriteU16(c.S0 + 32, (ushort)c.S4);
                            a.WriteU16(c.S0 + 8, (ushort)c.S4);
                            a.WriteU16(c.S0 + 44, (ushort)c.S7);
                            if (c.S3 != c.V0)
                            {
                                a.WriteU16(c.S0 + 20, (ushort)c.S7);
                            }
                            else
                            {
                                a.WriteU16(c.S0 + 20, (ushort)c.S7);
                                c.V0 = 63u;
                                goto L17;
                            }
                            a.WriteU8(c.S0 + 5, (byte)c.S6);
                            a.WriteU8(c.S0 + 6, (byte)c.S6);
                            a.WriteU8(c.S0 + 4, (byte)c.S6);
                            a.WriteU8(c.S0 + 29, (byte)c.S6);
                            a.WriteU8(c.S0 + 30, (byte)c.S6);
                            a.WriteU8(c.S0 + 28, (byte)c.S6);
                            goto L22;
                        }
                        // Later nodes with the flag set: +8/+32 = S7 − 1 and +20/+44 = S4, which
                        // mirrors the flag-clear layout.
                        if (c.S2 != 0)
                        {
                            c.V0 = c.S7 - 1;
                            goto L19;
                        }
                        c.V0 = c.S7 - 1;
                        // Flag-set node 0: the cosine-based S7 goes to +20/+44, and +8/+32 gets
                        // +20 plus the sine term instead of minus it.
                        c.A0 = c.S3;
                        c.RA = 2149288556u;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.S4 + c.V0;
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        a.WriteU16(c.S0 + 44, (ushort)c.S7);
                        a.WriteU16(c.S0 + 20, (ushort)c.S7);
                        c.RA = 2149288588u;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = a.ReadU16(c.S0 + 20);
                        c.V1 = (uint)((int)c.V1 >> 7);
                        c.V0 = c.V0 + c.V1;
                        a.WriteU16(c.S0 + 32, (ushort)c.V0);
                        a.WriteU16(c.S0 + 8, (ushort)c.V0);
                        // When S3 < 2176, +8 and +32 are pulled back to +20 minus 1.
                        c.V0 = (int)c.S3 < 2176 ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V0 = (int)c.S3 < 2560 ? 1u : 0u;
                        }
                        else
                        {
                            c.V0 = (int)c.S3 < 2560 ? 1u : 0u;
                            c.V0 = a.ReadU16(c.S0 + 20);
                            c.V0 = c.V0 - 1;
                            a.WriteU16(c.S0 + 32, (ushort)c.V0);
                            a.WriteU16(c.S0 + 8, (ushort)c.V0);
                            c.V0 = (int)c.S3 < 2560 ? 1u : 0u;
                        }
                        // The bytes get 178/182 when S3 < 2560 and 177/183 when S3 > 2560. At
                        // exactly 2560 neither write runs, so those four bytes keep their earlier
                        // values.
                        if (c.V0 == 0)
                        {
                            c.V0 = 178u;
                        }
                        else
                        {
                            c.V0 = 178u;
                            a.WriteU8(c.S0 + 36, (byte)c.V0);
                            a.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 182u;
                            a.WriteU8(c.S0 + 48, (byte)c.V0);
                            a.WriteU8(c.S0 + 24, (byte)c.V0);
                        }
                        c.V0 = (int)c.S3 < 2561 ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.V0 = 2048u;
                        }
                        else
                        {
                            c.V0 = 2048u;
                            c.V0 = 177u;
                            a.WriteU8(c.S0 + 36, (byte)c.V0);
                            a.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 183u;
                            a.WriteU8(c.S0 + 48, (byte)c.V0);
                            a.WriteU8(c.S0 + 24, (byte)c.V0);
                            c.V0 = 2048u;
                        }
                        // Bytes +4..6 and +28..30 get 127 when S3 is exactly 2048 (via L17), and
                        // S5 = FP+63 otherwise (via L18).
                        if (c.S3 != c.V0)
                        {
                            c.V0 = 127u;
                            goto L18;
                        }
                        c.V0 = 127u;
                        L17:
                        a.WriteU8(c.S0 + 5, (byte)c.V0);
                        a.WriteU8(c.S0 + 6, (byte)c.V0);
                        a.WriteU8(c.S0 + 4, (byte)c.V0);
                        a.WriteU8(c.S0 + 29, (byte)c.V0);
                        a.WriteU8(c.S0 + 30, (byte)c.V0);
                        a.WriteU8(c.S0 + 28, (byte)c.V0);
                        goto L22;
                        L18:
                        a.WriteU8(c.S0 + 5, (byte)c.S5);
                        a.WriteU8(c.S0 + 6, (byte)c.S5);
                        a.WriteU8(c.S0 + 4, (byte)c.S5);
                        a.WriteU8(c.S0 + 29, (byte)c.S5);
                        a.WriteU8(c.S0 + 30, (byte)c.S5);
                        a.WriteU8(c.S0 + 28, (byte)c.S5);
                        goto L22;
                        // L19 is reached only by flag-set nodes after node 0.
                        L19:
                        a.WriteU16(c.S0 + 32, (ushort)c.V0);
                        a.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = 2048u;
                        a.WriteU16(c.S0 + 44, (ushort)c.S4);
                        if (c.S3 != c.V0)
                        {
                            a.WriteU16(c.S0 + 20, (ushort)c.S4);
                        }
                        else
                        {
                            a.WriteU16(c.S0 + 20, (ushort)c.S4);
                            c.V0 = 63u;
                            goto L21;
                        }
                        c.V0 = 63u;
                        // L20 subtracts FP from 127 or 63. For example, FP = 32 gives 95 or 31.
                        L20:
                        c.V0 = c.V0 - c.FP;
                        L21:
                        a.WriteU8(c.S0 + 17, (byte)c.V0);
                        a.WriteU8(c.S0 + 18, (byte)c.V0);
                        a.WriteU8(c.S0 + 16, (byte)c.V0);
                        a.WriteU8(c.S0 + 41, (byte)c.V0);
                        a.WriteU8(c.S0 + 42, (byte)c.V0);
                        a.WriteU8(c.S0 + 40, (byte)c.V0);
                    }
                    // Follows the next pointer. S2 counts every node, including those skipped for
                    // bit 8.
                    L22:
                    c.S0 = a.ReadU32(c.S0);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
            // The signed value of +86 picks the half of the table row. A0 is the low byte of +48,
            // and it selects a 16-byte row at 2149056512+1200.
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 86);
            c.A0 = a.ReadU8(c.S1 + 48);
            if (c.V0 == 0)
            {
                c.S2 = 0u;
            }
            else
            {
                c.S2 = 0u;
                // A3 points at a global block at 2147942400+12430, from which offsets 0, 4 and 22
                // are read.
                c.A3 = 2147942400u;
                c.A3 = c.A3 + 12430;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 1200;
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                // A1 starts at −24 and grows by 16, so the four writes use rows for +6 − 24, −8,
                // +8 and +24.
                c.A1 = 4294967272u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // row = ((+6 + A1 + 16-bit value at A3+4) as signed 16 bits) >> 4. For
                    // example, 131 − 24 + 0 = 107, and 107 >> 4 = 6.
                    c.V0 = a.ReadU16(c.S1 + 6);
                    c.V1 = a.ReadU16(c.A3 + 4);
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    c.V1 = a.ReadU32(c.A3 + 22);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    // Forms the signed 64-bit product of the row and the word at A3+22. Only the
                    // low half (LO) is used below.
                    long tmpLong = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)tmpLong;
                    c.HI = (uint)(tmpLong >> 32);
                    c.A0 = a.ReadU16(c.A2);
                    c.A2 = c.A2 + 2;
                    c.S2 = c.S2 + 1;
                    // col = ((+2 + 16-bit value at A3) as signed 16 bits) >> 4. This reuses S4,
                    // whose earlier value is no longer needed.
                    c.S4 = a.ReadU16(c.S1 + 2);
                    c.V1 = a.ReadU16(c.A3);
                    c.V1 = c.S4 + c.V1;
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    // The cell address is the word at 2147942400+12420 plus 2 × (col + LO×16). For
                    // example, LO = 48 and col = 12 give 780, which is byte offset 1560.
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V1 + c.V0;
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU32(c.V1 + 12420);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.V0, (ushort)c.A0);
                    // S2 starts at 0 and the loop breaks after the fourth write, so exactly four
                    // cells are written.
                    c.V0 = (int)c.S2 < 4 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A1 = c.A1 + 16;
                }
                c.A1 = c.A1 + 16;
                goto L23;
            }
            // This loop matches the one above, except that it reads row entries 4–7 (A2+8).
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 12430;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 1200;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 4294967272u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S1 + 6);
                c.V1 = a.ReadU16(c.A3 + 4);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = a.ReadU32(c.A3 + 22);
                c.V0 = (uint)((int)c.V0 >> 20);
                long tmpLong = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)tmpLong;
                c.HI = (uint)(tmpLong >> 32);
                c.A0 = a.ReadU16(c.A2 + 8);
                c.A2 = c.A2 + 2;
                c.S2 = c.S2 + 1;
                c.S4 = a.ReadU16(c.S1 + 2);
                c.V1 = a.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU32(c.V1 + 12420);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (int)c.S2 < 4 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.A1 = c.A1 + 16;
            }
            c.A1 = c.A1 + 16;
            // L23 restores the saved registers and releases the 64-byte frame. The L0 destroy path
            // and the L8 early exit reach it directly.
            L23:
            c.RA = a.ReadU32(c.SP + 60);
            c.FP = a.ReadU32(c.SP + 56);
            c.S7 = a.ReadU32(c.SP + 52);
            c.S6 = a.ReadU32(c.SP + 48);
            c.S5 = a.ReadU32(c.SP + 44);
            c.S4 = a.ReadU32(c.SP + 40);
            c.S3 = a.ReadU32(c.SP + 36);
            c.S2 = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP = c.SP + 64;
        }
    }
}
