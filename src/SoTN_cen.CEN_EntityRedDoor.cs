/*
 * Runs one update of an entity whose base address arrives in A0. It saves the registers it uses on
 * the emulated stack and reads a step counter at offset 44; for steps 0 to 5 it jumps to one of
 * six blocks, chosen by a code address read from a table in memory. The blocks set up the entity
 * and a linked list of 52-byte nodes, move the rcos/rsin input at offset 132 toward 2048, 3072 or
 * 4096 in steps of 32, write shared words at fixed addresses, and advance or reset the step.
 * Unless a block leaves early, a common tail rebuilds coordinates and byte fields of every node
 * not marked with bit 8. It then stores four u16 values into a memory table around the entity's
 * position. Bit 256 of the u16 at offset 48 mirrors most choices: signs, targets, and which nodes
 * get hidden.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using global::System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_cen
{
    /// <summary>
    /// Takes all input from the registers and memory in c and m and returns nothing; its results
    /// are stores into memory and changes to c.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CEN_EntityRedDoor(CpuContext c, IMemory m)
    {
        // The IMemory is cast to PSMemory for the reads and writes here, and the cast throws if m
        // is some other implementation; callees still receive m itself.
        PSMemory mem = (PSMemory)m;
        // Reserves 64 bytes of emulated stack and stores S0–S7, FP and RA in it. The code after
        // L26 reloads them from the same slots and releases the frame, so any path reaching L26
        // leaves them as it found them. Slot SP + 16 is kept for a value spilled in the tail loop.
        c.SP = (uint)(c.SP - 64);
        mem.WriteU32((uint)(c.SP + 28), c.S1);
        // Every entity field below is an offset from S1.
        c.S1 = c.A0;
        mem.WriteU32((uint)(c.SP + 60), c.RA);
        mem.WriteU32((uint)(c.SP + 56), c.FP);
        mem.WriteU32((uint)(c.SP + 52), c.S7);
        mem.WriteU32((uint)(c.SP + 48), c.S6);
        mem.WriteU32((uint)(c.SP + 44), c.S5);
        mem.WriteU32((uint)(c.SP + 40), c.S4);
        mem.WriteU32((uint)(c.SP + 36), c.S3);
        mem.WriteU32((uint)(c.SP + 32), c.S2);
        mem.WriteU32((uint)(c.SP + 24), c.S0);
        // The u16 at offset 44 is the step. Values of 6 or more skip the dispatch and go straight
        // to the common tail, with V1 still holding the step.
        c.V1 = (mem.ReadU16(c.S1 + 44));
        c.V0 = (c.V1 < 6) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // Steps 0 to 5 select a 4-byte word at (2149122048 − 11048) + step × 4. Step 3, for
            // example, reads the word 12 bytes past the table start. That word is a code address.
            c.At = 2149122048;
            c.At = c.At + c.V0;
            c.V0 = (mem.ReadU32((uint)(c.At - 11048)));
            // The six known addresses are split around 2149137248 into two groups of three. A
            // match jumps to that address's block, L1 to L6.
            uint __target = c.V0;
            if (__target <= 2149137248)
            {
                if (__target == 2149136008) goto L1;
                if (__target == 2149136852) goto L2;
                if (__target == 2149137248) goto L3;
            }
            else
            {
                if (__target == 2149137424) goto L4;
                if (__target == 2149137500) goto L5;
                if (__target == 2149137572) goto L6;
            }
            // A table word that matches none of the six is run through Dispatcher.Call, and the
            // method returns straight away.
            Dispatcher.Call(c, m, c.V0);
            return;
// L1 block: initialises the entity, builds the node list and picks the first value for offset 132.
// It ends in one of three ways: DestroyEntity_cen; step 4 when EntityIsNearPlayer_cen returns
// nonzero; or the first three nodes hidden with the step unchanged.
L1:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1112;
            // RA is loaded with a fixed value before each call. The saved RA is reloaded at L26,
            // so these values never reach the caller through RA.
            c.RA = 2149136024;
            // InitializeEntity_cen gets 2149056512 + 1112 in A0. The field stores after it come
            // later, so they replace anything it put at those offsets.
            InitializeEntity_cen(c, m);
            c.V0 = 7;
            mem.WriteU16((uint)(c.S1 + 84), (ushort)(c.V0));
            c.V0 = 1;
            mem.WriteU16((uint)(c.S1 + 86), (ushort)(c.V0));
            // Offset 36 gets the u16 at 2147942400 + 13308 minus 32, and offset 20 is cleared. The
            // same global minus 32 later goes into each node's offset 38.
            c.V0 = 2147942400;
            c.V0 = (mem.ReadU16((uint)(c.V0 + 13308)));
            c.V1 = (mem.ReadU16((uint)(c.S1 + 48)));
            mem.WriteU16((uint)(c.S1 + 20), (ushort)(0));
            c.V0 = (uint)((c.V0 - 32) & 0xFFFFFFFF);
            mem.WriteU16((uint)(c.S1 + 36), (ushort)(c.V0));
            // Offset 6 is raised by 31; both branches store the same value.
            c.V0 = (mem.ReadU16((uint)(c.S1 + 6)));
            c.V1 = c.V1 & 256;
            c.V0 = (uint)((c.V0 + 31) & 0xFFFFFFFF);
            if (c.V1 == 0)
            {
            mem.WriteU16((uint)(c.S1 + 6), (ushort)(c.V0));
            }
            else
            {
            mem.WriteU16((uint)(c.S1 + 6), (ushort)(c.V0));
            // Offset 134 becomes −4 (0xFFFC as a u16) when the 256 flag is set and +4 otherwise,
            // and offset 2 is shifted by it. The tail subtracts it back out when it builds S4.
            c.V0 = 4294967292u;
            goto L7;
            }
            c.V0 = 4;
L7:
            mem.WriteU16((uint)(c.S1 + 134), (ushort)(c.V0));
            c.V0 = (mem.ReadU16((uint)(c.S1 + 2)));
            c.V1 = (mem.ReadU16((uint)(c.S1 + 134)));
            c.A0 = 4;
            c.V0 = (uint)((c.V0 + c.V1) & 0xFFFFFFFF);
            mem.WriteU16((uint)(c.S1 + 2), (ushort)(c.V0));
            // Calls the routine whose address is stored at 2147745792 − 14408, with A0 = 4 and A1
            // = 3. Its V0 is sign-extended from 16 bits and stored at offset 100 as the node-list
            // index.
            c.V0 = 2147745792;
            c.V0 = (mem.ReadU32((uint)(c.V0 - 14408)));
            c.A1 = 3;
            c.RA = 2149136140;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295u;
            if (c.V0 != c.V1)
            {
            mem.WriteU32((uint)(c.S1 + 100), c.V0);
            }
            else
            {
            // A result of −1 (0xFFFF before sign extension) gives no list. The entity goes to
            // DestroyEntity_cen and the method jumps to L26, skipping the tail.
            mem.WriteU32((uint)(c.S1 + 100), c.V0);
            c.A0 = c.S1;
            c.RA = 2149136168;
            DestroyEntity_cen(c, m);
            goto L26;
            }
            // T0 walks a byte table at 2149056512 + 2980, eight bytes per node.
            c.T0 = 2149056512;
            c.T0 = c.T0 + 2980;
            c.S2 = 0;
            c.V1 = (mem.ReadU32((uint)(c.S1 + 100)));
            c.A0 = (mem.ReadU16((uint)(c.S1 + 6)));
            // Computes index × 52 with shifts and adds; index 3 gives 3·2+3 = 9, ·4 = 36, +3 = 39,
            // ·4 = 156. S0 is then the first node. Each later node is reached through the u32 link
            // at its offset 0, and a zero link ends every list walk in this method.
            c.V0 = c.V1 << 1;
            c.V0 = (uint)((c.V0 + c.V1) & 0xFFFFFFFF);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)((c.V0 + c.V1) & 0xFFFFFFFF);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = (uint)((c.V0 + c.V1) & 0xFFFFFFFF);
            // A3 and A2 are the raised offset 6 minus and plus 31, that is the old value and the
            // old value + 62. Bit 0x800000 is set in the entity word at offset 52. A2, A3 and A1 =
            // 127 stay fixed through the loop.
            c.A3 = (uint)((c.A0 - 31) & 0xFFFFFFFF);
            c.V0 = (mem.ReadU32((uint)(c.S1 + 52)));
            c.V1 = 8388608;
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0)
            {
            mem.WriteU32((uint)(c.S1 + 52), c.V0);
            }
            else
            {
            mem.WriteU32((uint)(c.S1 + 52), c.V0);
            c.A2 = (uint)((c.A0 + 31) & 0xFFFFFFFF);
            c.A1 = 127;
            c.A0 = (uint)((c.T0 + 7) & 0xFFFFFFFF);
            do
            {
            // Every loop in this method calls Interrupts.Poll at the top of each pass.
            Interrupts.Poll(c, m);
            // The eight table bytes go, in order, to node offsets 12, 24, 36, 48, 13, 25, 37 and
            // 49. A0 is T0 + 7, so A0 − 6 to A0 address bytes two to eight.
            c.V0 = (mem.ReadU8((uint)(c.T0)));
            mem.WriteU8((uint)(c.S0 + 12), (byte)(c.V0));
            c.V0 = (mem.ReadU8((uint)(c.A0 - 6)));
            mem.WriteU8((uint)(c.S0 + 24), (byte)(c.V0));
            c.V0 = (mem.ReadU8((uint)(c.A0 - 5)));
            mem.WriteU8((uint)(c.S0 + 36), (byte)(c.V0));
            c.V0 = (mem.ReadU8((uint)(c.A0 - 4)));
            mem.WriteU8((uint)(c.S0 + 48), (byte)(c.V0));
            c.V0 = (mem.ReadU8((uint)(c.A0 - 3)));
            mem.WriteU8((uint)(c.S0 + 13), (byte)(c.V0));
            c.V0 = (mem.ReadU8((uint)(c.A0 - 2)));
            mem.WriteU8((uint)(c.S0 + 25), (byte)(c.V0));
            c.V0 = (mem.ReadU8((uint)(c.A0 - 1)));
            mem.WriteU8((uint)(c.S0 + 37), (byte)(c.V0));
            c.V1 = (mem.ReadU8((uint)(c.A0)));
            c.V0 = 31;
            // Fixed fields: offset 26 = 31, offset 14 = 408, offsets 22 and 10 = A3, offsets 46
            // and 34 = A2. Both arms of the S2 test store the same values.
            mem.WriteU16((uint)(c.S0 + 26), (ushort)(c.V0));
            c.V0 = 408;
            mem.WriteU16((uint)(c.S0 + 14), (ushort)(c.V0));
            mem.WriteU8((uint)(c.S0 + 49), (byte)(c.V1));
            c.V0 = 2147942400;
            c.V0 = (mem.ReadU16((uint)(c.V0 + 13308)));
            mem.WriteU16((uint)(c.S0 + 22), (ushort)(c.A3));
            mem.WriteU16((uint)(c.S0 + 10), (ushort)(c.A3));
            mem.WriteU16((uint)(c.S0 + 46), (ushort)(c.A2));
            mem.WriteU16((uint)(c.S0 + 34), (ushort)(c.A2));
            c.V0 = (uint)((c.V0 - 32) & 0xFFFFFFFF);
            if (c.S2 != 0)
            {
            mem.WriteU16((uint)(c.S0 + 38), (ushort)(c.V0));
            }
            else
            {
            mem.WriteU16((uint)(c.S0 + 38), (ushort)(c.V0));
            mem.WriteU16((uint)(c.S0 + 22), (ushort)(c.A3));
            mem.WriteU16((uint)(c.S0 + 10), (ushort)(c.A3));
            mem.WriteU16((uint)(c.S0 + 46), (ushort)(c.A2));
            mem.WriteU16((uint)(c.S0 + 34), (ushort)(c.A2));
            }
            // Offset 50 is reset to 6, which clears bit 8. The twelve bytes at 4–6, 16–18, 28–30
            // and 40–42 are all set to 127.
            c.V0 = 6;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)(c.V0));
            c.V0 = 2;
            mem.WriteU8((uint)(c.S0 + 5), (byte)(c.A1));
            mem.WriteU8((uint)(c.S0 + 6), (byte)(c.A1));
            mem.WriteU8((uint)(c.S0 + 4), (byte)(c.A1));
            mem.WriteU8((uint)(c.S0 + 17), (byte)(c.A1));
            mem.WriteU8((uint)(c.S0 + 18), (byte)(c.A1));
            mem.WriteU8((uint)(c.S0 + 16), (byte)(c.A1));
            mem.WriteU8((uint)(c.S0 + 29), (byte)(c.A1));
            mem.WriteU8((uint)(c.S0 + 30), (byte)(c.A1));
            mem.WriteU8((uint)(c.S0 + 28), (byte)(c.A1));
            mem.WriteU8((uint)(c.S0 + 41), (byte)(c.A1));
            mem.WriteU8((uint)(c.S0 + 42), (byte)(c.A1));
            // Hides one of nodes 1 and 2 by setting bit 8 at offset 50: node 2 when the 256 flag
            // is clear, node 1 when it is set. The tail loop skips nodes with that bit.
            if (c.S2 != c.V0)
            {
            mem.WriteU8((uint)(c.S0 + 40), (byte)(c.A1));
            }
            else
            {
            mem.WriteU8((uint)(c.S0 + 40), (byte)(c.A1));
            c.V0 = (mem.ReadU16((uint)(c.S1 + 48)));
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
            c.V0 = 1;
            goto L13;
            }
            c.V0 = 1;
            c.V0 = (mem.ReadU16((uint)(c.S0 + 50)));
            c.V0 = c.V0 | 8;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)(c.V0));
            }
            c.V0 = 1;
// The other half of that choice: node 1 gets bit 8 only when the flag is set. A0 advances 8 bytes
// in both arms, keeping pace with T0.
L13:
            if (c.S2 != c.V0)
            {
            c.A0 = (uint)((c.A0 + 8) & 0xFFFFFFFF);
            }
            else
            {
            c.A0 = (uint)((c.A0 + 8) & 0xFFFFFFFF);
            c.V0 = (mem.ReadU16((uint)(c.S1 + 48)));
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
            c.V0 = (mem.ReadU16((uint)(c.S0 + 50)));
            c.V0 = c.V0 | 8;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)(c.V0));
            }
            }
            // Next node: S2 rises and S0 follows the link. T0 moves to the next 8 table bytes only
            // while another node follows.
            c.S2 = (uint)((c.S2 + 1) & 0xFFFFFFFF);
            c.S0 = (mem.ReadU32((uint)(c.S0)));
            if (c.S0 == 0) break;
            c.T0 = (uint)((c.T0 + 8) & 0xFFFFFFFF);
            } while(true);
            c.T0 = (uint)((c.T0 + 8) & 0xFFFFFFFF);
            }
            // EntityIsNearPlayer_cen picks between the two endings of L1.
            c.A0 = c.S1;
            c.RA = 2149136600;
            EntityIsNearPlayer_cen(c, m);
            if (c.V0 == 0)
            {
            // Not near: V0 = 3072 is carried past the else block and stored at offset 132 further
            // down.
            c.V0 = 3072;
            }
            else
            {
            // Near: the routine at 2147745792 − 14248 is called with A0 = 1602 and A1 = 96. A2 is
            // −6 when the 256 flag is clear or 6 when it is set, and offset 132 becomes 4096 or
            // 2048 to match. The flag is read again after the −6 call; if it is set by then, the 6
            // call and 2048 follow as well.
            c.V0 = 3072;
            c.V0 = (mem.ReadU16((uint)(c.S1 + 48)));
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
            c.A0 = 1602;
            }
            else
            {
            c.A0 = 1602;
            c.A1 = 96;
            c.V0 = 2147745792;
            c.V0 = (mem.ReadU32((uint)(c.V0 - 14248)));
            c.A2 = 4294967290u;
            c.RA = 2149136652;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (mem.ReadU16((uint)(c.S1 + 48)));
            c.V1 = 4096;
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
            mem.WriteU16((uint)(c.S1 + 132), (ushort)(c.V1));
            goto L14;
            }
            mem.WriteU16((uint)(c.S1 + 132), (ushort)(c.V1));
            c.A0 = 1602;
            }
            c.A1 = 96;
            c.V0 = 2147745792;
            c.V0 = (mem.ReadU32((uint)(c.V0 - 14248)));
            c.A2 = 6;
            c.RA = 2149136700;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2048;
            mem.WriteU16((uint)(c.S1 + 132), (ushort)(c.V0));
// Step becomes 4 and offset 86 is cleared, so the tail uses the second table loop. The words at
// 2147942400 + 13284 and + 12020 are zeroed, and + 12028 gets 24.
L14:
            c.V0 = 4;
            mem.WriteU16((uint)(c.S1 + 44), (ushort)(c.V0));
            c.V0 = 24;
            mem.WriteU16((uint)(c.S1 + 86), (ushort)(0));
            c.At = 2147942400;
            mem.WriteU32((uint)(c.At + 13284), 0);
            c.At = 2147942400;
            mem.WriteU32((uint)(c.At + 12020), 0);
            c.At = 2147942400;
            mem.WriteU32((uint)(c.At + 12028), c.V0);
            goto L25;
            }
            // Not-near path: offset 132 = 3072, then bit 8 is set on nodes 0, 1 and 2, stopping
            // early if the list is shorter. S2 is raised before the test, so the third write exits
            // to L25.
            c.V1 = (mem.ReadU32((uint)(c.S1 + 100)));
            mem.WriteU16((uint)(c.S1 + 132), (ushort)(c.V0));
            c.V0 = c.V1 << 1;
            c.V0 = (uint)((c.V0 + c.V1) & 0xFFFFFFFF);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)((c.V0 + c.V1) & 0xFFFFFFFF);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = (uint)((c.V0 + c.V1) & 0xFFFFFFFF);
            if (c.S0 == 0)
            {
            c.S2 = 0;
            goto L25;
            }
            c.S2 = 0;
            c.V1 = 3;
            do
            {
            Interrupts.Poll(c, m);
            c.V0 = (mem.ReadU16((uint)(c.S0 + 50)));
            c.S2 = (uint)((c.S2 + 1) & 0xFFFFFFFF);
            c.V0 = c.V0 | 8;
            if (c.S2 == c.V1)
            {
            mem.WriteU16((uint)(c.S0 + 50), (ushort)(c.V0));
            goto L25;
            }
            mem.WriteU16((uint)(c.S0 + 50), (ushort)(c.V0));
            c.S0 = (mem.ReadU32((uint)(c.S0)));
            } while (c.S0 != 0);
            goto L25;
// L2 block: goes on only when GetSideToPlayer_cen returns something other than the u16 at
// 2147942400 + 13292.
L2:
            c.S0 = 2147942400;
            c.S0 = (mem.ReadU16((uint)(c.S0 + 13292)));
            c.RA = 2149136868;
            GetSideToPlayer_cen(c, m);
            if (c.S0 == c.V0)
            {
            c.V0 = 25;
            goto L25;
            }
            c.V0 = 25;
            // Goes on to L18 only when the u16 at 2147942400 + 13316 is 1, or when it is 25 and
            // the word at 2147745792 − 13920 is nonzero. Any other value ends this update at L25.
            c.V1 = 2147942400;
            c.V1 = (mem.ReadU16((uint)(c.V1 + 13316)));
            if (c.V1 != c.V0)
            {
            c.V0 = 1;
            }
            else
            {
            c.V0 = 1;
            c.V0 = 2147745792;
            c.V0 = (mem.ReadU32((uint)(c.V0 - 13920)));
            if (c.V0 != 0)
            {
            c.V0 = 1;
            goto L18;
            }
            c.V0 = 1;
            }
            if (c.V1 != c.V0)
            {
            goto L25;
            }
// Also needs EntityIsNearPlayer_cen to return nonzero. It then makes the same 1602 call as L1,
// with A2 = −6 or 6 by the 256 flag, but does not change offset 132.
L18:
            c.A0 = c.S1;
            c.RA = 2149136932;
            EntityIsNearPlayer_cen(c, m);
            if (c.V0 == 0)
            {
            goto L25;
            }
            c.V0 = (mem.ReadU16((uint)(c.S1 + 48)));
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
            c.A0 = 1602;
            }
            else
            {
            c.A0 = 1602;
            c.A1 = 96;
            c.V0 = 2147745792;
            c.V0 = (mem.ReadU32((uint)(c.V0 - 14248)));
            c.A2 = 4294967290u;
            c.RA = 2149136984;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (mem.ReadU16((uint)(c.S1 + 48)));
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
            c.A0 = 1602;
            goto L8;
            }
            c.A0 = 1602;
            }
            c.A1 = 96;
            c.V0 = 2147745792;
            c.V0 = (mem.ReadU32((uint)(c.V0 - 14248)));
            c.A2 = 6;
            c.RA = 2149137028;
            Dispatcher.Call(c, m, c.V0);
// Clears bit 8 on node 0, on node 1 only when the flag is clear, and on node 2 only when it is
// set; that is the one of the pair L1 left unmarked. Later nodes are walked but not changed.
L8:
            c.V0 = (mem.ReadU32((uint)(c.S1 + 100)));
            c.V1 = c.V0 << 1;
            c.V1 = (uint)((c.V1 + c.V0) & 0xFFFFFFFF);
            c.V1 = c.V1 << 2;
            c.V1 = (uint)((c.V1 + c.V0) & 0xFFFFFFFF);
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 28652;
            c.S0 = (uint)((c.V1 + c.V0) & 0xFFFFFFFF);
            if (c.S0 == 0)
            {
            c.S2 = 0;
            }
            else
            {
            c.S2 = 0;
            c.A0 = 1;
            c.V1 = 2;
            while (true)
            {
            Interrupts.Poll(c, m);
            if (c.S2 == c.A0)
            {
            c.V0 = (mem.ReadU16((uint)(c.S1 + 48)));
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
            c.V0 = (mem.ReadU16((uint)(c.S0 + 50)));
            c.V0 = (uint)((c.V0 & ~8) & 0xFFFF);
            mem.WriteU16((uint)(c.S0 + 50), (ushort)(c.V0));
            }
            }
            if (c.S2 == c.V1)
            {
            c.V0 = (mem.ReadU16((uint)(c.S1 + 48)));
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
            c.V0 = (mem.ReadU16((uint)(c.S0 + 50)));
            c.V0 = (uint)((c.V0 & ~8) & 0xFFFF);
            mem.WriteU16((uint)(c.S0 + 50), (ushort)(c.V0));
            }
            }
            if (c.S2 == 0)
            {
            c.V0 = (mem.ReadU16((uint)(c.S0 + 50)));
            c.V0 = (uint)((c.V0 & ~8) & 0xFFFF);
            mem.WriteU16((uint)(c.S0 + 50), (ushort)(c.V0));
            }
            c.S0 = (mem.ReadU32((uint)(c.S0)));
            if (c.S0 == 0) break;
            c.S2 = (uint)((c.S2 + 1) & 0xFFFFFFFF);
            }
            c.S2 = (uint)((c.S2 + 1) & 0xFFFFFFFF);
            }
            // Clears offset 86, zeroes the word at 2147942400 + 12020, stores 2 at + 12028, and
            // advances the step by one through L24.
            c.V0 = 2;
            mem.WriteU16((uint)(c.S1 + 86), (ushort)(0));
            c.At = 2147942400;
            mem.WriteU32((uint)(c.At + 12020), 0);
            c.At = 2147942400;
            mem.WriteU32((uint)(c.At + 12028), c.V0);
            c.V0 = (mem.ReadU16((uint)(c.S1 + 44)));
            c.V0 = (uint)((c.V0 + 1) & 0xFFFFFFFF);
            goto L24;
// L3 block: stores 0 at 2147942400 + 12020 and 24 at + 12028. It then moves offset 132 by 32 per
// update, up toward 4096 with the flag clear or down toward 2048 with it set. From 3072 that takes
// 32 updates (1024 / 32).
L3:
            c.V0 = 24;
            c.At = 2147942400;
            mem.WriteU32((uint)(c.At + 12020), 0);
            c.At = 2147942400;
            mem.WriteU32((uint)(c.At + 12028), c.V0);
            c.V0 = (mem.ReadU16((uint)(c.S1 + 48)));
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
            // The sum is compared as a signed 16-bit value and clamped to 4096. The step advances
            // only on the update where the stored value equals 4096.
            c.V0 = (mem.ReadU16((uint)(c.S1 + 132)));
            c.V0 = (uint)((c.V0 + 32) & 0xFFFFFFFF);
            mem.WriteU16((uint)(c.S1 + 132), (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 4096) ? 1u : 0u;
            if (c.V0 != 0)
            {
            c.V0 = 4096;
            }
            else
            {
            c.V0 = 4096;
            mem.WriteU16((uint)(c.S1 + 132), (ushort)(c.V0));
            }
            c.V1 = unchecked((uint)(short)(mem.ReadU16((uint)(c.S1 + 132))));
            c.V0 = 4096;
            if (c.V1 != c.V0)
            {
            goto L25;
            }
            c.V0 = (mem.ReadU16((uint)(c.S1 + 44)));
            c.V0 = (uint)((c.V0 + 1) & 0xFFFFFFFF);
            goto L24;
            }
            // Mirror case: minus 32, clamped so the stored value stays at or above 2048. The step
            // advances once it is exactly 2048.
            c.V0 = (mem.ReadU16((uint)(c.S1 + 132)));
            c.V0 = (uint)((c.V0 - 32) & 0xFFFFFFFF);
            mem.WriteU16((uint)(c.S1 + 132), (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 2049) ? 1u : 0u;
            if (c.V0 == 0)
            {
            c.V0 = 2048;
            }
            else
            {
            c.V0 = 2048;
            mem.WriteU16((uint)(c.S1 + 132), (ushort)(c.V0));
            }
            c.V1 = unchecked((uint)(short)(mem.ReadU16((uint)(c.S1 + 132))));
            c.V0 = 2048;
            if (c.V1 != c.V0)
            {
            goto L25;
            }
            c.V0 = (mem.ReadU16((uint)(c.S1 + 44)));
            c.V0 = (uint)((c.V0 + 1) & 0xFFFFFFFF);
            goto L24;
// L4 block: once the signed word at 2147942400 + 12028 is 4 or more, it jumps straight to L26 and
// this update skips the tail. Otherwise it stores 8192 (flag set) or 32768 (flag clear) at + 12020
// and 3 at + 12028; the step is not changed.
L4:
            c.V0 = 2147942400;
            c.V0 = (mem.ReadU32((uint)(c.V0 + 12028)));
            c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
            if (c.V0 == 0)
            {
            goto L26;
            }
            c.V0 = (mem.ReadU16((uint)(c.S1 + 48)));
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
            c.V0 = 8192;
            }
            else
            {
            c.V0 = 8192;
            c.V0 = 32768;
            }
            c.At = 2147942400;
            mem.WriteU32((uint)(c.At + 12020), c.V0);
            c.V0 = 3;
            c.At = 2147942400;
            mem.WriteU32((uint)(c.At + 12028), c.V0);
            goto L25;
// L5 block: stores the opposite pair to L4, 32768 with the flag set and 8192 with it clear, plus 4
// at + 12028. The step advances once EntityIsNearPlayer_cen returns zero.
L5:
            c.V0 = (mem.ReadU16((uint)(c.S1 + 48)));
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
            c.V0 = 32768;
            }
            else
            {
            c.V0 = 32768;
            c.V0 = 8192;
            }
            c.At = 2147942400;
            mem.WriteU32((uint)(c.At + 12020), c.V0);
            c.V0 = 4;
            c.At = 2147942400;
            mem.WriteU32((uint)(c.At + 12028), c.V0);
            c.A0 = c.S1;
            c.RA = 2149137552;
            EntityIsNearPlayer_cen(c, m);
            if (c.V0 != 0)
            {
            goto L25;
            }
            c.V0 = (mem.ReadU16((uint)(c.S1 + 44)));
            c.V0 = (uint)((c.V0 + 1) & 0xFFFFFFFF);
            goto L24;
// L6 block: zeroes + 12020 and stores 4 at + 12028. It moves offset 132 by 32 per update back
// toward 3072, down with the flag clear and up with it set, clamping at 3072.
L6:
            c.V0 = 4;
            c.At = 2147942400;
            mem.WriteU32((uint)(c.At + 12020), 0);
            c.At = 2147942400;
            mem.WriteU32((uint)(c.At + 12028), c.V0);
            c.V0 = (mem.ReadU16((uint)(c.S1 + 48)));
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
            // Flag clear: a signed result of 3073 or more is kept; anything lower is replaced by
            // 3072. For example, 3104 − 32 = 3072 is stored, and the finishing steps below run in
            // the same update.
            c.V0 = (mem.ReadU16((uint)(c.S1 + 132)));
            c.V0 = (uint)((c.V0 - 32) & 0xFFFFFFFF);
            mem.WriteU16((uint)(c.S1 + 132), (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 3073) ? 1u : 0u;
            if (c.V0 == 0)
            {
            c.V0 = 3072;
            goto L15;
            }
            c.V0 = 3072;
            }
            else
            {
            c.V0 = (mem.ReadU16((uint)(c.S1 + 132)));
            c.V0 = (uint)((c.V0 + 32) & 0xFFFFFFFF);
            mem.WriteU16((uint)(c.S1 + 132), (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 3072) ? 1u : 0u;
            if (c.V0 != 0)
            {
            c.V0 = 3072;
            goto L15;
            }
            c.V0 = 3072;
            }
            mem.WriteU16((uint)(c.S1 + 132), (ushort)(c.V0));
// At exactly 3072, bit 8 is set on every node and the 1602-style call is made with A0 = 1615.
// Offset 86 then becomes 1, and through L24 the step becomes 1.
L15:
            c.V1 = unchecked((uint)(short)(mem.ReadU16((uint)(c.S1 + 132))));
            c.V0 = 3072;
            if (c.V1 != c.V0)
            {
            goto L25;
            }
            c.V0 = (mem.ReadU32((uint)(c.S1 + 100)));
            c.V1 = c.V0 << 1;
            c.V1 = (uint)((c.V1 + c.V0) & 0xFFFFFFFF);
            c.V1 = c.V1 << 2;
            c.V1 = (uint)((c.V1 + c.V0) & 0xFFFFFFFF);
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 28652;
            c.S0 = (uint)((c.V1 + c.V0) & 0xFFFFFFFF);
            if (c.S0 != 0)
            {
            do
            {
            Interrupts.Poll(c, m);
            c.V0 = (mem.ReadU16((uint)(c.S0 + 50)));
            c.V0 = c.V0 | 8;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)(c.V0));
            c.S0 = (mem.ReadU32((uint)(c.S0)));
            } while (c.S0 != 0);
            }
            c.V0 = (mem.ReadU16((uint)(c.S1 + 48)));
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
            c.A0 = 1615;
            }
            else
            {
            c.A0 = 1615;
            c.A1 = 96;
            c.V0 = 2147745792;
            c.V0 = (mem.ReadU32((uint)(c.V0 - 14248)));
            c.A2 = 4294967290u;
            c.RA = 2149137836;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (mem.ReadU16((uint)(c.S1 + 48)));
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
            c.A0 = 1615;
            goto L9;
            }
            c.A0 = 1615;
            }
            c.A1 = 96;
            c.V0 = 2147745792;
            c.V0 = (mem.ReadU32((uint)(c.V0 - 14248)));
            c.A2 = 6;
            c.RA = 2149137880;
            Dispatcher.Call(c, m, c.V0);
// V0 = 1 is both the value for offset 86 and the new step stored at L24.
L9:
            c.V0 = 1;
            mem.WriteU16((uint)(c.S1 + 86), (ushort)(c.V0));
// L24 stores the new step from V0. L25 reloads the step into V1 for the tail's test.
L24:
            mem.WriteU16((uint)(c.S1 + 44), (ushort)(c.V0));
L25:
            c.V1 = (mem.ReadU16((uint)(c.S1 + 44)));
        }
        // Common tail. Unless the step is 1, it calls the routine at 2147745792 − 14304 with A0 =
        // 1 and A1 = 32, then the one at − 14300 with A0 = 1 and A1 = 1.
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.A0 = 1;
        }
        else
        {
            c.A0 = 1;
            c.V0 = 2147745792;
            c.V0 = (mem.ReadU32((uint)(c.V0 - 14304)));
            c.A1 = 32;
            c.RA = 2149137928;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1;
            c.V0 = 2147745792;
            c.V0 = (mem.ReadU32((uint)(c.V0 - 14300)));
            c.A1 = 1;
            c.RA = 2149137952;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 = offset 2 − offset 134, plus 1 with the flag clear or minus 1 with it set. After
        // L1's +4 with the flag clear, an offset 2 of 104 gives 104 − 4 + 1 = 101.
        c.A0 = (mem.ReadU16((uint)(c.S1 + 2)));
        c.V1 = (mem.ReadU16((uint)(c.S1 + 134)));
        c.V0 = (mem.ReadU16((uint)(c.S1 + 48)));
        c.V0 = c.V0 & 256;
        if (c.V0 == 0)
        {
            c.A0 = (uint)((c.A0 - c.V1) & 0xFFFFFFFF);
        }
        else
        {
            c.A0 = (uint)((c.A0 - c.V1) & 0xFFFFFFFF);
            c.S4 = (uint)((c.A0 - 1) & 0xFFFFFFFF);
            goto L19;
        }
        c.S4 = (uint)((c.A0 + 1) & 0xFFFFFFFF);
L19:
        c.V0 = (mem.ReadU32((uint)(c.S1 + 100)));
        c.V1 = c.V0 << 1;
        c.V1 = (uint)((c.V1 + c.V0) & 0xFFFFFFFF);
        c.V1 = c.V1 << 2;
        c.V1 = (uint)((c.V1 + c.V0) & 0xFFFFFFFF);
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936;
        c.V0 = c.V0 + 28652;
        c.S0 = (uint)((c.V1 + c.V0) & 0xFFFFFFFF);
        c.V1 = (mem.ReadU16((uint)(c.S1 + 132)));
        if (c.S0 == 0)
        {
            c.S2 = 0;
        }
        else
        {
            c.S2 = 0;
            // S3 is offset 132 sign-extended. T1 = (S3 < 3585) is spilled to SP + 16 and reloaded
            // after the rcos and rsin calls. FP = (S3 & 1023) >> 4, in 0..63, and S5 = FP + 63. So
            // 2560 gives 512 >> 4 = 32 and S5 = 95, while 2048, 3072 and 4096 give 0 and 63.
            c.V0 = c.V1 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.T1 = ((int)c.S3 < 3585) ? 1u : 0u;
            mem.WriteU32((uint)(c.SP + 16), c.T1);
            c.V0 = c.V1 & 1023;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = (uint)((c.FP + 63) & 0xFFFFFFFF);
            while (true)
            {
            Interrupts.Poll(c, m);
            // Nodes with bit 8 at offset 50 are left untouched.
            c.V0 = (mem.ReadU16((uint)(c.S0 + 50)));
            c.V0 = c.V0 & 8;
            if (c.V0 == 0)
            {
            c.V0 = (mem.ReadU16((uint)(c.S1 + 48)));
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
            // Flag clear, nodes after the first: offsets 32 and 8 get S4, and offsets 44 and 20
            // get S7 as computed for the first node. Bytes 4–6 and 28–30 get FP, or 63 when S3 is
            // exactly 4096.
            if (c.S2 != 0)
            {
            c.V0 = 4096;
            }
            else
            {
            // First node, flag clear: S7 = S4 + (rcos(S3) >> 8) × 2, so an rcos result of 4096
            // would add 32. S7 goes to offsets 32 and 8 and is kept for the later nodes.
            c.V0 = 4096;
            c.A0 = c.S3;
            c.RA = 2149138132;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 << 1;
            c.V0 = (uint)((c.S4 + c.V0) & 0xFFFFFFFF);
            c.S7 = c.V0;
            c.A0 = c.S3;
            mem.WriteU16((uint)(c.S0 + 32), (ushort)(c.S7));
            mem.WriteU16((uint)(c.S0 + 8), (ushort)(c.S7));
            c.RA = 2149138164;
            // The rsin result is shifted right by 4, tripled, shifted right by 7, and subtracted
            // from offset 8 to give offsets 44 and 20; 4096 gives 256 → 768 → 6. From S3 = 3969
            // upward, those two offsets are offset 8 + 1 instead.
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.V0 << 1;
            c.V1 = (uint)((c.V1 + c.V0) & 0xFFFFFFFF);
            c.V0 = (mem.ReadU16((uint)(c.S0 + 8)));
            c.V1 = (uint)((int)c.V1 >> 7);
            c.V0 = (uint)((c.V0 - c.V1) & 0xFFFFFFFF);
            mem.WriteU16((uint)(c.S0 + 44), (ushort)(c.V0));
            mem.WriteU16((uint)(c.S0 + 20), (ushort)(c.V0));
            c.V0 = ((int)c.S3 < 3969) ? 1u : 0u;
            if (c.V0 == 0)
            {
            c.V0 = (mem.ReadU16((uint)(c.S0 + 8)));
            c.V0 = (uint)((c.V0 + 1) & 0xFFFFFFFF);
            mem.WriteU16((uint)(c.S0 + 44), (ushort)(c.V0));
            mem.WriteU16((uint)(c.S0 + 20), (ushort)(c.V0));
            }
            // Byte pairs at offsets 36/12 and 48/24: 177 and 183 when S3 < 3585 (T1 set),
            // otherwise 178 and 182.
            c.T1 = (mem.ReadU32((uint)(c.SP + 16)));
            if (c.T1 != 0)
            {
            c.V0 = 178;
            }
            else
            {
            c.V0 = 178;
            mem.WriteU8((uint)(c.S0 + 36), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 12), (byte)(c.V0));
            c.V0 = 182;
            goto L27;
            }
            c.V0 = 177;
            mem.WriteU8((uint)(c.S0 + 36), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 12), (byte)(c.V0));
            c.V0 = 183;
L27:
            mem.WriteU8((uint)(c.S0 + 48), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 24), (byte)(c.V0));
            // Bytes 16–18 and 40–42 get 127 − FP, or 63 when S3 is exactly 4096.
            c.V0 = 4096;
            if (c.S3 != c.V0)
            {
            c.V0 = 127;
            goto L34;
            }
            c.V0 = 127;
            c.V0 = 63;
            goto L32;
            }
            mem.WriteU16((uint)(c.S0 + 32), (ushort)(c.S4));
            mem.WriteU16((uint)(c.S0 + 8), (ushort)(c.S4));
            mem.WriteU16((uint)(c.S0 + 44), (ushort)(c.S7));
            if (c.S3 != c.V0)
            {
            mem.WriteU16((uint)(c.S0 + 20), (ushort)(c.S7));
            }
            else
            {
            mem.WriteU16((uint)(c.S0 + 20), (ushort)(c.S7));
            c.V0 = 63;
            goto L30;
            }
            mem.WriteU8((uint)(c.S0 + 5), (byte)(c.S6));
            mem.WriteU8((uint)(c.S0 + 6), (byte)(c.S6));
            mem.WriteU8((uint)(c.S0 + 4), (byte)(c.S6));
            mem.WriteU8((uint)(c.S0 + 29), (byte)(c.S6));
            mem.WriteU8((uint)(c.S0 + 30), (byte)(c.S6));
            mem.WriteU8((uint)(c.S0 + 28), (byte)(c.S6));
            goto L28;
            }
            // Flag set, nodes after the first: offsets 32 and 8 get S7 − 1 and offsets 44 and 20
            // get S4. Bytes 16–18 and 40–42 get 63 − FP, or 63 when S3 is 2048.
            if (c.S2 != 0)
            {
            c.V0 = (uint)((c.S7 - 1) & 0xFFFFFFFF);
            goto L29;
            }
            c.V0 = (uint)((c.S7 - 1) & 0xFFFFFFFF);
            // First node, flag set: the roles swap. S7 from rcos goes to offsets 44 and 20, and
            // offsets 32 and 8 become offset 20 plus the scaled rsin value. Below S3 = 2176 they
            // become offset 20 − 1 instead.
            c.A0 = c.S3;
            c.RA = 2149138376;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 << 1;
            c.V0 = (uint)((c.S4 + c.V0) & 0xFFFFFFFF);
            c.S7 = c.V0;
            c.A0 = c.S3;
            mem.WriteU16((uint)(c.S0 + 44), (ushort)(c.S7));
            mem.WriteU16((uint)(c.S0 + 20), (ushort)(c.S7));
            c.RA = 2149138408;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.V0 << 1;
            c.V1 = (uint)((c.V1 + c.V0) & 0xFFFFFFFF);
            c.V0 = (mem.ReadU16((uint)(c.S0 + 20)));
            c.V1 = (uint)((int)c.V1 >> 7);
            c.V0 = (uint)((c.V0 + c.V1) & 0xFFFFFFFF);
            mem.WriteU16((uint)(c.S0 + 32), (ushort)(c.V0));
            mem.WriteU16((uint)(c.S0 + 8), (ushort)(c.V0));
            c.V0 = ((int)c.S3 < 2176) ? 1u : 0u;
            if (c.V0 == 0)
            {
            c.V0 = ((int)c.S3 < 2560) ? 1u : 0u;
            }
            else
            {
            c.V0 = ((int)c.S3 < 2560) ? 1u : 0u;
            c.V0 = (mem.ReadU16((uint)(c.S0 + 20)));
            c.V0 = (uint)((c.V0 - 1) & 0xFFFFFFFF);
            mem.WriteU16((uint)(c.S0 + 32), (ushort)(c.V0));
            mem.WriteU16((uint)(c.S0 + 8), (ushort)(c.V0));
            c.V0 = ((int)c.S3 < 2560) ? 1u : 0u;
            }
            // Byte pairs: 178/182 when S3 < 2560, and 177/183 when S3 > 2560.
            if (c.V0 == 0)
            {
            c.V0 = 178;
            }
            else
            {
            c.V0 = 178;
            mem.WriteU8((uint)(c.S0 + 36), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 12), (byte)(c.V0));
            c.V0 = 182;
            mem.WriteU8((uint)(c.S0 + 48), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 24), (byte)(c.V0));
            }
            c.V0 = ((int)c.S3 < 2561) ? 1u : 0u;
            if (c.V0 != 0)
            {
            c.V0 = 2048;
            }
            else
            {
            c.V0 = 2048;
            c.V0 = 177;
            mem.WriteU8((uint)(c.S0 + 36), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 12), (byte)(c.V0));
            c.V0 = 183;
            mem.WriteU8((uint)(c.S0 + 48), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 24), (byte)(c.V0));
            c.V0 = 2048;
            }
            // Bytes 4–6 and 28–30 get S5 (FP + 63), or 127 when S3 is exactly 2048.
            if (c.S3 != c.V0)
            {
            c.V0 = 127;
            goto L31;
            }
            c.V0 = 127;
L30:
            mem.WriteU8((uint)(c.S0 + 5), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 6), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 4), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 29), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 30), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 28), (byte)(c.V0));
            goto L28;
L31:
            mem.WriteU8((uint)(c.S0 + 5), (byte)(c.S5));
            mem.WriteU8((uint)(c.S0 + 6), (byte)(c.S5));
            mem.WriteU8((uint)(c.S0 + 4), (byte)(c.S5));
            mem.WriteU8((uint)(c.S0 + 29), (byte)(c.S5));
            mem.WriteU8((uint)(c.S0 + 30), (byte)(c.S5));
            mem.WriteU8((uint)(c.S0 + 28), (byte)(c.S5));
            goto L28;
L29:
            mem.WriteU16((uint)(c.S0 + 32), (ushort)(c.V0));
            mem.WriteU16((uint)(c.S0 + 8), (ushort)(c.V0));
            c.V0 = 2048;
            mem.WriteU16((uint)(c.S0 + 44), (ushort)(c.S4));
            if (c.S3 != c.V0)
            {
            mem.WriteU16((uint)(c.S0 + 20), (ushort)(c.S4));
            }
            else
            {
            mem.WriteU16((uint)(c.S0 + 20), (ushort)(c.S4));
            c.V0 = 63;
            goto L32;
            }
            c.V0 = 63;
// L34 turns the 127 or 63 in V0 into V0 − FP. L32 stores V0 as it stands into bytes 16–18 and
// 40–42.
L34:
            c.V0 = (uint)((c.V0 - c.FP) & 0xFFFFFFFF);
L32:
            mem.WriteU8((uint)(c.S0 + 17), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 18), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 16), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 41), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 42), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 40), (byte)(c.V0));
            }
// Moves to the linked node; S2 rises only while another node follows.
L28:
            c.S0 = (mem.ReadU32((uint)(c.S0)));
            if (c.S0 == 0) break;
            c.S2 = (uint)((c.S2 + 1) & 0xFFFFFFFF);
            }
            c.S2 = (uint)((c.S2 + 1) & 0xFFFFFFFF);
        }
        // Offset 86 (signed) picks which half of a 16-byte row is copied below: nonzero uses the
        // first four u16 values, zero the next four (A2 + 8). The row sits at 2149056512 + 1188 +
        // 16 × the low byte of offset 48.
        c.V0 = unchecked((uint)(short)(mem.ReadU16((uint)(c.S1 + 86))));
        c.A0 = (mem.ReadU8((uint)(c.S1 + 48)));
        if (c.V0 == 0)
        {
            c.S2 = 0;
        }
        else
        {
            c.S2 = 0;
            // A3 points at a block at 2147942400 + 12430. Its u16 values at +0 and +4 are added to
            // entity offsets 2 and 6, and its u32 at +22 is the row width. A1 starts at −24 and
            // grows by 16, so the four stores use offsets −24, −8, 8 and 24 from offset 6.
            c.A3 = 2147942400;
            c.A3 = c.A3 + 12430;
            c.V1 = 2149056512;
            c.V1 = c.V1 + 1188;
            c.V0 = c.A0 << 4;
            c.A2 = (uint)((c.V0 + c.V1) & 0xFFFFFFFF);
            c.A1 = 4294967272u;
            while (true)
            {
            Interrupts.Poll(c, m);
            // Row: offset 6 + A1 + that u16, sign-extended from 16 bits and shifted right by 4
            // (arithmetic), then multiplied by the width. The low half of the 64-bit product lands
            // in LO.
            c.V0 = (mem.ReadU16((uint)(c.S1 + 6)));
            c.V1 = (mem.ReadU16((uint)(c.A3 + 4)));
            c.V0 = (uint)((c.V0 + c.A1) & 0xFFFFFFFF);
            c.V0 = (uint)((c.V0 + c.V1) & 0xFFFFFFFF);
            c.V0 = c.V0 << 16;
            c.V1 = (mem.ReadU32((uint)(c.A3 + 22)));
            c.V0 = (uint)((int)c.V0 >> 20);
{
long __p = unchecked((long)(int)c.V0 * (long)(int)c.V1);
c.LO = (uint)__p;
c.HI = (uint)(__p >> 32);
}
            // Column: offset 2 + the u16 at A3 + 0, reduced the same way. The target is the u32
            // base at 2147942400 + 12420 plus 2 × (row × width × 16 + column). Example: offset 6 =
            // 256 and A1 = −24 give 232 >> 4 = 14; width 5 gives 70; offset 2 = 160 gives column
            // 10; 70 × 16 + 10 = 1130, so the store is at base + 2260.
            c.A0 = (mem.ReadU16((uint)(c.A2)));
            c.A2 = (uint)((c.A2 + 2) & 0xFFFFFFFF);
            c.S2 = (uint)((c.S2 + 1) & 0xFFFFFFFF);
            c.S4 = (mem.ReadU16((uint)(c.S1 + 2)));
            c.V1 = (mem.ReadU16((uint)(c.A3)));
            c.V1 = (uint)((c.S4 + c.V1) & 0xFFFFFFFF);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = (uint)((c.V1 + c.V0) & 0xFFFFFFFF);
            c.V1 = 2147942400;
            c.V1 = (mem.ReadU32((uint)(c.V1 + 12420)));
            c.V0 = c.V0 << 1;
            c.V0 = (uint)((c.V0 + c.V1) & 0xFFFFFFFF);
            mem.WriteU16((uint)(c.V0), (ushort)(c.A0));
            // S2 counts from 1 to 4, and the loop ends after the fourth store.
            c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
            if (c.V0 == 0) break;
            c.A1 = (uint)((c.A1 + 16) & 0xFFFFFFFF);
            }
            c.A1 = (uint)((c.A1 + 16) & 0xFFFFFFFF);
            // Skips the second loop, so only one set of four values is written per update.
            goto L26;
        }
        // The same four stores as above, reading the u16 values from A2 + 8 onward.
        c.A3 = 2147942400;
        c.A3 = c.A3 + 12430;
        c.V1 = 2149056512;
        c.V1 = c.V1 + 1188;
        c.V0 = c.A0 << 4;
        c.A2 = (uint)((c.V0 + c.V1) & 0xFFFFFFFF);
        c.A1 = 4294967272u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = (mem.ReadU16((uint)(c.S1 + 6)));
            c.V1 = (mem.ReadU16((uint)(c.A3 + 4)));
            c.V0 = (uint)((c.V0 + c.A1) & 0xFFFFFFFF);
            c.V0 = (uint)((c.V0 + c.V1) & 0xFFFFFFFF);
            c.V0 = c.V0 << 16;
            c.V1 = (mem.ReadU32((uint)(c.A3 + 22)));
            c.V0 = (uint)((int)c.V0 >> 20);
{
long __p = unchecked((long)(int)c.V0 * (long)(int)c.V1);
c.LO = (uint)__p;
c.HI = (uint)(__p >> 32);
}
            c.A0 = (mem.ReadU16((uint)(c.A2 + 8)));
            c.A2 = (uint)((c.A2 + 2) & 0xFFFFFFFF);
            c.S2 = (uint)((c.S2 + 1) & 0xFFFFFFFF);
            c.S4 = (mem.ReadU16((uint)(c.S1 + 2)));
            c.V1 = (mem.ReadU16((uint)(c.A3)));
            c.V1 = (uint)((c.S4 + c.V1) & 0xFFFFFFFF);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = (uint)((c.V1 + c.V0) & 0xFFFFFFFF);
            c.V1 = 2147942400;
            c.V1 = (mem.ReadU32((uint)(c.V1 + 12420)));
            c.V0 = c.V0 << 1;
            c.V0 = (uint)((c.V0 + c.V1) & 0xFFFFFFFF);
            mem.WriteU16((uint)(c.V0), (ushort)(c.A0));
            c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
            if (c.V0 == 0) break;
            c.A1 = (uint)((c.A1 + 16) & 0xFFFFFFFF);
        }
        c.A1 = (uint)((c.A1 + 16) & 0xFFFFFFFF);
// Reloads every saved register and releases the 64-byte frame. L1's DestroyEntity_cen path and
// L4's early exit arrive here directly, without the tail.
L26:
        c.RA = (mem.ReadU32((uint)(c.SP + 60)));
        c.FP = (mem.ReadU32((uint)(c.SP + 56)));
        c.S7 = (mem.ReadU32((uint)(c.SP + 52)));
        c.S6 = (mem.ReadU32((uint)(c.SP + 48)));
        c.S5 = (mem.ReadU32((uint)(c.SP + 44)));
        c.S4 = (mem.ReadU32((uint)(c.SP + 40)));
        c.S3 = (mem.ReadU32((uint)(c.SP + 36)));
        c.S2 = (mem.ReadU32((uint)(c.SP + 32)));
        c.S1 = (mem.ReadU32((uint)(c.SP + 28)));
        c.S0 = (mem.ReadU32((uint)(c.SP + 24)));
        c.SP = (uint)((c.SP + 64) & 0xFFFFFFFF);
    }
}
