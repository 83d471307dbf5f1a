/*
 * Runs per-frame logic for three kinds of entities and a collision probe, each taking an entity or
 * data pointer in A0 of the shared CpuContext and reading and writing fields through PSMemory at
 * fixed byte offsets. Each routine saves the registers it uses in a frame carved from c.SP and
 * restores them at its epilogue. Each routine calls others either directly or through
 * Dispatcher.Call with an address taken from memory. In the three entity routines the halfword at
 * offset 44 acts as a state number that picks which body runs on each call. Global tables are
 * addressed as a base constant plus an offset: a bit array in the heart drop and an array of
 * 52-byte records in the message box.
 */
using System.Runtime.CompilerServices;

namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

public static partial class SoTN_top {
    /// <summary>
    /// Keeps the entity pointer from A0 in A2 for the whole routine. With state 0 it sets the
    /// entity up and may destroy it at once; with states 1 to 4 it may record the entity in a
    /// global bit array and move it to state 5. Every path that does not destroy the entity ends by
    /// calling the handler address stored at +184 with the entity in A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityHeartDrop_top(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        // Reserves a 24-byte frame; only the return address is saved, at SP+16, and it is restored
        // at L1.
        c.SP -= 24u;
        c.A2 = c.A0;
        p.WriteU32(c.SP + 16u, c.RA);
        c.V0 = p.ReadU16(c.A2 + 44u);
        // A zero state selects the one-time setup branch; any other state goes on to the block
        // after this if.
        if (c.V0 != 0u) {
            // V0 becomes 1 for states 1 to 4 and 0 for state 5 and above; that flag decides at the
            // second if whether the bit array is touched.
            c.V0 = c.V0 < 5u ? 1u : 0u;
        } else {
            c.V0 = c.V0 < 5u ? 1u : 0u;
            c.V0 = p.ReadU16(c.A2 + 48u);
            // The bit number is the halfword at +48 plus 224, stored at +180 so later calls find
            // the same bit; for example +48 = 3 gives bit 227.
            c.A0 = c.V0 + 224u;
            c.V0 = c.A0;
            p.WriteU16(c.A2 + 180u, (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            // Byte index is the bit number divided by 8 and the position is its low three bits:
            // bit 227 lives in byte 28 of the array, position 3.
            c.V0 = c.V0 >> 3;
            c.At = 2147745792u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU8(c.At - 16660u);
            c.V1 = c.A0 & 7u;
            c.V0 = (uint)((int)c.V0 >> (int)(c.V1 & 31));
            c.V0 = c.V0 & 1u;
            // A clear bit lets the entity go on to pick its handler; a set bit destroys it at
            // once.
            if (c.V0 == 0u) {
                // Takes the 224 back off so A0 again holds the +48 value, which indexes a halfword
                // table below.
                c.A0 = c.A0 - 224u;
            } else {
                c.A0 = c.A0 - 224u;
                c.A0 = c.A2;
                c.RA = 2149270084u;
                // A destroyed entity jumps straight to the epilogue, so no handler runs for it.
                DestroyEntity_top(c, m);
                goto L1;
            }
            c.V0 = c.A0 & 65535u;
            // The index is doubled because entries are halfwords; +48 = 3 reads the entry 6 bytes
            // past the table start.
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = p.ReadU16(c.At + 3344u);
            // Entries below 128 select one handler address; entries of 128 or more select the
            // other and keep only the amount above 128, so 130 becomes 2.
            c.V0 = c.A0 < 128u ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = 2149253120u;
                c.V0 = c.V0 + 9320u;
                p.WriteU32(c.A2 + 184u, c.V0);
            } else {
                c.V0 = 2149253120u;
                c.V0 = c.V0 + 11900u;
                p.WriteU32(c.A2 + 184u, c.V0);
                c.A0 = c.A0 - 128u;
            }
            // Writes the kept value plus 32768 back into +48 as a halfword, so an entry of 130
            // leaves 32770 there; the bit number survives only in +180.
            c.V0 = 32768u;
            c.V0 = c.A0 + c.V0;
            p.WriteU16(c.A2 + 48u, (ushort)c.V0);
            goto L0;
        }
        // Loads the bit number saved at setup; it is used only when the state is below 5.
        c.A0 = p.ReadU16(c.A2 + 180u);
        if (c.V0 != 0u) {
            // The bit is set and the state forced to 5 only when the byte at +72 is nonzero;
            // otherwise the entity just runs its handler.
            c.V0 = p.ReadU8(c.A2 + 72u);
            if (c.V0 == 0u) {
                c.A1 = c.A0 >> 3;
            } else {
                c.A1 = c.A0 >> 3;
                c.A0 = c.A0 & 7u;
                c.V0 = 1u;
                c.At = 2147745792u;
                c.At = c.At + c.A1;
                c.V1 = p.ReadU8(c.At - 16660u);
                // Sets bit (n & 7) of byte n >> 3 by read-modify-write, so other bits in the same
                // byte keep their values.
                c.V0 = c.V0 << (int)(c.A0 & 31);
                c.V1 = c.V1 | c.V0;
                c.V0 = 5u;
                c.At = 2147745792u;
                c.At = c.At + c.A1;
                p.WriteU8(c.At - 16660u, (byte)c.V1);
                // State 5 makes later calls skip this block, so the bit is written once.
                p.WriteU16(c.A2 + 44u, (ushort)c.V0);
            }
        }
    // Runs the handler chosen at setup on every call that reaches here, with the entity as its
    // argument.
    L0:
        c.V0 = p.ReadU32(c.A2 + 184u);
        c.A0 = c.A2;
        c.RA = 2149270268u;
        Dispatcher.Call(c, m, c.V0);
    L1:
        c.RA = p.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    /// <summary>
    /// Drives a message box entity held in S0 through bodies picked by the state at +44: setup that
    /// reads the text size, clearing an image area and positioning a list of nodes, rendering text
    /// into a buffer and uploading it, animating the nodes, and a final countdown to destruction.
    /// Width and height sit at +128 and +130, the record index at +100 and a per-body counter at
    /// +134.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMessageBox_top(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        // The 80-byte frame holds S0 to S3 and RA at 56 to 72, a rectangle at SP+32, a pen
        // position at SP+40 and outgoing stack arguments at SP+16 to SP+24.
        c.SP -= 80u;
        p.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 72u, c.RA);
        p.WriteU32(c.SP + 68u, c.S3);
        p.WriteU32(c.SP + 64u, c.S2);
        p.WriteU32(c.SP + 60u, c.S1);
        c.V1 = p.ReadU16(c.S0 + 44u);
        // States of 5 or more run no body and go straight to the epilogue.
        c.V0 = c.V1 < 5u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            // The state times 4 indexes a table of code addresses; known addresses branch to the
            // bodies below and any other is run through Dispatcher.Call.
            c.V0 = p.ReadU32(c.At - 29892u);
            uint sw = c.V0;
            if (sw <= 2149270584u) {
                if (sw == 2149270356u) goto L0;
                if (sw == 2149270584u) goto L1;
            } else {
                if (sw == 2149271060u) goto L3;
                if (sw == 2149271276u) goto L4;
                if (sw == 2149271536u) goto L7;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2464u;
            c.RA = 2149270372u;
            InitializeEntity_top(c, m);
            c.V1 = 65536u;
            c.V0 = p.ReadU32(c.S0 + 52u);
            c.A0 = p.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728u;
            c.V0 = c.V0 ^ c.V1;
            // A zero limit at +48 is replaced with 96, the value the final body compares its
            // counter against.
            if (c.A0 != 0u) {
                p.WriteU32(c.S0 + 52u, c.V0);
            } else {
                p.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 96u;
                p.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            // Calls the routine whose address is stored in global memory with arguments 4 and 3;
            // its result, taken as a signed 16-bit value, is used as a record index, with -1
            // handled separately.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149270436u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            // A result of -1 sets the state back to 0 and exits, so setup runs again on the next
            // call.
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                p.WriteU16(c.S0 + 44u, (ushort)0);
                goto L8;
            }
            // These shifts and adds compute index × 52 (2i, 3i, 12i, 13i, 52i); index 2 gives
            // offset 104 into the record array.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = p.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            // Saves the record index at +100; later bodies recompute the same record address from
            // it.
            p.WriteU32(c.S0 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0u) {
                p.WriteU32(c.S0 + 52u, c.V0);
            } else {
                p.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 8u;
                // Follows the list starting at the record itself, writing 8 into the halfword at
                // +50 of each node until a first word (next pointer) of zero.
                do {
                    Interrupts.Poll(c, m);
                    p.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    c.A1 = p.ReadU32(c.A1);
                } while (c.A1 != 0u);
            }
            // Copies two bytes from the text pointer at +124 into +128 and +130, which later
            // bodies use as width and height, and advances the pointer by 2 so the text loop
            // starts after them.
            c.A0 = p.ReadU32(c.S0 + 124u);
            c.V0 = p.ReadU8(c.A0);
            p.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = p.ReadU32(c.S0 + 124u);
            c.V1 = p.ReadU8(c.A0 + 1u);
            c.V0 = c.V0 + 2u;
            p.WriteU32(c.S0 + 124u, c.V0);
            p.WriteU16(c.S0 + 130u, (ushort)c.V1);
            goto L8;
        L1:
            c.A0 = c.SP + 32u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            p.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 64u;
            p.WriteU16(c.SP + 32u, (ushort)0);
            p.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            p.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 2149270632u;
            SoTN_main.ClearImage(c, m);
            // Recomputes the record address as base + index × 52 and walks its node list, counting
            // nodes in A2.
            c.V1 = p.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0u) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                c.A0 = 128u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // The first node (A2 = 0) gets the text area: top-left at the entity position
                    // minus half the text size, width and height bytes at +24 and +25, and fixed
                    // values at +7, +13, +14, +26, +38 and +50.
                    if (c.A2 != 0u) {
                        c.V0 = 3u;
                    } else {
                        c.V0 = 3u;
                        c.V0 = 6u;
                        p.WriteU8(c.A1 + 7u, (byte)c.V0);
                        c.V0 = 16u;
                        p.WriteU16(c.A1 + 26u, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S0 + 128u);
                        c.V1 = p.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        // With entity x 128 and width 100 the left edge is 128 − 50 = 78.
                        p.WriteU16(c.A1 + 8u, (ushort)c.V1);
                        c.V0 = p.ReadU16(c.S0 + 130u);
                        c.V1 = p.ReadU16(c.S0 + 6u);
                        p.WriteU8(c.A1 + 12u, (byte)0u);
                        p.WriteU8(c.A1 + 13u, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        p.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        c.V0 = p.ReadU8(c.S0 + 128u);
                        p.WriteU8(c.A1 + 24u, (byte)c.V0);
                        c.V1 = p.ReadU8(c.S0 + 130u);
                        c.V0 = 417u;
                        p.WriteU16(c.A1 + 14u, (ushort)c.V0);
                        c.V0 = 509u;
                        p.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.V0 = 8u;
                        p.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        p.WriteU8(c.A1 + 25u, (byte)c.V1);
                        goto L2;
                    }
                    // Each later node gets four coordinate pairs 12 bytes apart, x at
                    // +8/+20/+32/+44 and y at +10/+22/+34/+46, with the three bytes before each
                    // pair cleared.
                    p.WriteU8(c.A1 + 7u, (byte)c.V0);
                    c.V1 = p.ReadU16(c.S0 + 128u);
                    c.V0 = p.ReadU16(c.S0 + 2u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    // Left and right edges sit 4 units outside the text area: with x 128 and width
                    // 100 these nodes span 74 to 182.
                    c.V0 = c.V0 - 4u;
                    p.WriteU16(c.A1 + 32u, (ushort)c.V0);
                    p.WriteU16(c.A1 + 8u, (ushort)c.V0);
                    c.V1 = p.ReadU16(c.S0 + 128u);
                    c.V0 = p.ReadU16(c.S0 + 2u);
                    p.WriteU8(c.A1 + 40u, (byte)0u);
                    p.WriteU8(c.A1 + 28u, (byte)0u);
                    p.WriteU8(c.A1 + 16u, (byte)0u);
                    p.WriteU8(c.A1 + 4u, (byte)0u);
                    p.WriteU8(c.A1 + 41u, (byte)0u);
                    p.WriteU8(c.A1 + 29u, (byte)0u);
                    p.WriteU8(c.A1 + 17u, (byte)0u);
                    p.WriteU8(c.A1 + 5u, (byte)0u);
                    p.WriteU8(c.A1 + 42u, (byte)0u);
                    p.WriteU8(c.A1 + 30u, (byte)0u);
                    p.WriteU8(c.A1 + 18u, (byte)0u);
                    p.WriteU8(c.A1 + 6u, (byte)0u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                    p.WriteU16(c.A1 + 44u, (ushort)c.V0);
                    p.WriteU16(c.A1 + 20u, (ushort)c.V0);
                    c.V0 = 1u;
                    // Node 1 lies above the text (y minus half height minus 4) with the third byte
                    // of each group set to 128; nodes 2 and later lie below it (y plus half height
                    // plus 4) with the second byte set instead.
                    if (c.A2 == c.V0) {
                        c.V1 = p.ReadU16(c.S0 + 130u);
                        c.V0 = p.ReadU16(c.S0 + 6u);
                        p.WriteU8(c.A1 + 42u, (byte)c.A0);
                        p.WriteU8(c.A1 + 30u, (byte)c.A0);
                        p.WriteU8(c.A1 + 18u, (byte)c.A0);
                        p.WriteU8(c.A1 + 6u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                    } else {
                        c.V1 = p.ReadU16(c.S0 + 130u);
                        c.V0 = p.ReadU16(c.S0 + 6u);
                        p.WriteU8(c.A1 + 41u, (byte)c.A0);
                        p.WriteU8(c.A1 + 29u, (byte)c.A0);
                        p.WriteU8(c.A1 + 17u, (byte)c.A0);
                        p.WriteU8(c.A1 + 5u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                    }
                    p.WriteU16(c.A1 + 46u, (ushort)c.V0);
                    p.WriteU16(c.A1 + 34u, (ushort)c.V0);
                    p.WriteU16(c.A1 + 22u, (ushort)c.V0);
                    p.WriteU16(c.A1 + 10u, (ushort)c.V0);
                    c.V0 = 508u;
                    p.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 17u;
                    p.WriteU16(c.A1 + 50u, (ushort)c.V0);
                L2:
                    c.A1 = p.ReadU32(c.A1);
                    if (c.A1 == 0u) {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // Advances the state by one once every node is placed.
            c.V0 = p.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto L6;
        L3:
            c.V0 = p.ReadU16(c.S0 + 128u);
            c.V1 = p.ReadU16(c.S0 + 130u);
            c.V0 = c.V0 >> 1;
            long mlo = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mlo;
            c.HI = (uint)(mlo >> 32);
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 4124u;
            c.S1 = c.S2;
            c.A0 = p.ReadU32(c.S0 + 124u);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0) {
                p.WriteU16(c.SP + 40u, (ushort)0);
            } else {
                p.WriteU16(c.SP + 40u, (ushort)0);
                while (true) {
                    Interrupts.Poll(c, m);
                    p.WriteU8(c.S1, (byte)0u);
                    c.V0 = p.ReadU16(c.S0 + 128u);
                    c.V1 = p.ReadU16(c.S0 + 130u);
                    c.V0 = c.V0 >> 1;
                    long mlo2 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)mlo2;
                    c.HI = (uint)(mlo2 >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = (int)c.A2 < (int)c.V0 ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            // Walks the text: a 0 byte ends it, a 1 byte starts a new line, and any other byte
            // goes to BlitChar_top, whose V0 result becomes the next text pointer.
            c.S3 = 1u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU8(c.A0);
                if (c.V0 == 0u) {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3) {
                    c.A1 = c.SP + 40u;
                } else {
                    c.A1 = c.SP + 40u;
                    // A new line resets the pen at SP+40 to 0 and sets the destination to the
                    // buffer start plus width × 8; width 100 gives offset 800.
                    c.V0 = p.ReadU16(c.S0 + 128u);
                    c.A0 = c.A0 + 1u;
                    p.WriteU16(c.SP + 40u, (ushort)0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                // BlitChar_top gets the text pointer, the pen slot at SP+40, the destination and
                // half the width.
                c.A3 = p.ReadU16(c.S0 + 128u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 2149271220u;
                BlitChar_top(c, m);
                c.A0 = c.V0;
            }
            // Uploads the buffer with LoadTPage, passing A1 to A3 as zero (A1 from the text loop's
            // exit) and stack arguments 384, width and height; 384 is also the clearing
            // rectangle's y.
            c.A0 = c.S2;
            c.V0 = 384u;
            p.WriteU32(c.SP + 16u, c.V0);
            c.V0 = p.ReadU16(c.S0 + 128u);
            c.A2 = 0u;
            p.WriteU32(c.SP + 20u, c.V0);
            c.V0 = p.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            p.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149271268u;
            SoTN_main.LoadTPage(c, m);
            goto L5;
        L4:
            c.V0 = p.ReadU16(c.S0 + 134u);
            c.V1 = p.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A1 = p.ReadU32(c.At + 28652u);
            if (c.A1 == 0u) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.A2 == 0u) {
                        c.V0 = p.ReadU16(c.S0 + 130u);
                        // Offset = (height + 8) × counter / 8, rounded toward zero by adding 7
                        // before the arithmetic shift when negative; height 16 on the third call
                        // gives 24 × 3 / 8 = 9.
                        c.V1 = p.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        long mlo3 = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)mlo3;
                        c.HI = (uint)(mlo3 >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        // The first node's lower y pair is set to its top y plus the offset, and
                        // its byte at +18 (copied to +6) drops by 16, wrapping as an 8-bit value.
                        c.V1 = p.ReadU16(c.A1 + 10u);
                        c.A0 = p.ReadU8(c.A1 + 18u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16u;
                        p.WriteU16(c.A1 + 46u, (ushort)c.V1);
                        p.WriteU16(c.A1 + 34u, (ushort)c.V1);
                        p.WriteU8(c.A1 + 18u, (byte)c.A0);
                        p.WriteU8(c.A1 + 6u, (byte)c.A0);
                    } else {
                        c.V0 = p.ReadU16(c.S0 + 130u);
                        c.V1 = p.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        long mlo4 = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)mlo4;
                        c.HI = (uint)(mlo4 >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        // Later nodes set their upper y pair to the y at +34 minus the offset, and
                        // their byte at +41 (copied to +29) drops by 16.
                        c.V1 = p.ReadU16(c.A1 + 34u);
                        c.A0 = p.ReadU8(c.A1 + 41u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16u;
                        p.WriteU16(c.A1 + 22u, (ushort)c.V1);
                        p.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        p.WriteU8(c.A1 + 41u, (byte)c.A0);
                        p.WriteU8(c.A1 + 29u, (byte)c.A0);
                    }
                    c.A1 = p.ReadU32(c.A1);
                    if (c.A1 == 0u) {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // The state advances only when the counter equals exactly 8; L5 then resets the
            // counter.
            c.V1 = p.ReadU16(c.S0 + 134u);
            c.V0 = 8u;
            if (c.V1 != c.V0) {
                goto L8;
            }
        L5:
            c.V0 = p.ReadU16(c.S0 + 44u);
            p.WriteU16(c.S0 + 134u, (ushort)0);
            c.V0 = c.V0 + 1u;
        L6:
            p.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L8;
        L7:
            c.V1 = p.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            p.WriteU16(c.At + 28702u, (ushort)0);
            c.V0 = p.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V1 = p.ReadU16(c.S0 + 134u);
            c.V0 = p.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 < c.V1 ? 1u : 0u;
            if (c.V0 != 0u) {
                c.A0 = c.S0;
                c.RA = 2149271624u;
                DestroyEntity_top(c, m);
            }
        }
    L8:
        c.RA = p.ReadU32(c.SP + 72u);
        c.S3 = p.ReadU32(c.SP + 68u);
        c.S2 = p.ReadU32(c.SP + 64u);
        c.S1 = p.ReadU32(c.SP + 60u);
        c.S0 = p.ReadU32(c.SP + 56u);
        c.SP = c.SP + 80u;
    }

    /// <summary>
    /// Tests a list of offset pairs, read as halfwords from A0 until the value 255, against the
    /// position of the object whose pointer sits in global memory, and returns in V0 a mask with
    /// one bit per pair. A nonzero low byte of A1 adds each x offset to the position; zero
    /// subtracts it. Earlier pairs end up in higher bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckColliderOffsets_top(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.SP -= 88u;
        p.WriteU32(c.SP + 72u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 76u, c.S1);
        // S1 collects the result bits; S2 keeps the A1 flag across the calls.
        c.S1 = 0u;
        p.WriteU32(c.SP + 80u, c.S2);
        c.S2 = c.A1;
        c.V0 = 255u;
        p.WriteU32(c.SP + 84u, c.RA);
        // Tests for the terminator first, so a list starting with 255 returns 0.
        goto L2;
    L0:
        Interrupts.Poll(c, m);
        if (c.V0 == 0u) {
            // Shifts earlier results left so this pair's result lands in bit 0.
            c.S1 = c.S1 << 1;
        } else {
            c.S1 = c.S1 << 1;
            c.V0 = 2147942400u;
            c.V0 = p.ReadU32(c.V0 - 15432u);
            c.V0 = p.ReadU16(c.V0 + 2u);
            c.S0 = c.S0 + 2u;
            c.V0 = c.V0 + c.A0;
            goto L1;
        }
        c.V0 = 2147942400u;
        c.V0 = p.ReadU32(c.V0 - 15432u);
        c.V1 = p.ReadU16(c.S0);
        c.V0 = p.ReadU16(c.V0 + 2u);
        c.S0 = c.S0 + 2u;
        // Zero flag: x is position x minus the offset; position 100 with offset 8 gives 92.
        c.V0 = c.V0 - c.V1;
    L1:
        c.A0 = c.V0;
        // Both coordinates are cut to signed 16 bits before the probe call, so sums above 32767
        // wrap negative.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = 2147942400u;
        c.V0 = p.ReadU32(c.V0 - 15432u);
        c.A2 = c.SP + 16u;
        // y is the object's halfword at +6 plus the pair's second halfword; y is never mirrored.
        c.A1 = p.ReadU16(c.V0 + 6u);
        c.V0 = p.ReadU16(c.S0);
        c.A3 = 0u;
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14404u);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149271820u;
        // Calls the probe routine stored in global memory with x, y, an out buffer at SP+16 and 0;
        // bit 0 of the first word there sets this pair's bit.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            c.S0 = c.S0 + 2u;
        } else {
            c.S0 = c.S0 + 2u;
            c.S1 = c.S1 | 1u;
        }
        c.V0 = 255u;
    L2:
        c.V1 = (uint)(short)p.ReadU16(c.S0);
        c.A0 = p.ReadU16(c.S0);
        if (c.V1 != c.V0) {
            c.V0 = c.S2 & 255u;
            goto L0;
        }
        c.V0 = c.S2 & 255u;
        // Returns the low 8 bits of the mask: two pairs where only the first hits give binary 10,
        // that is 2; beyond eight pairs the earliest bits are lost.
        c.V0 = c.S1 & 255u;
        c.RA = p.ReadU32(c.SP + 84u);
        c.S2 = p.ReadU32(c.SP + 80u);
        c.S1 = p.ReadU32(c.SP + 76u);
        c.S0 = p.ReadU32(c.SP + 72u);
        c.SP += 88u;
    }

    /// <summary>
    /// Ties this entity to the one whose pointer is at +128: it copies that entity's position each
    /// call, spawns a new entity every sixth call, and destroys itself when that entity's halfword
    /// at +38 no longer matches the copy taken at setup.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityUnkId13_top(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.SP -= 32u;
        p.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 24u, c.RA);
        p.WriteU32(c.SP + 20u, c.S1);
        c.V1 = p.ReadU16(c.S0 + 44u);
        // State 0 runs setup and then falls into the state 1 body; states other than 0 and 1 do
        // nothing.
        if (c.V1 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto L1;
            }
            goto L0;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2512u;
        c.RA = 2149271964u;
        InitializeEntity_top(c, m);
        // Saves the linked entity's +38 halfword at +140 as the value compared on every later
        // call.
        c.V0 = p.ReadU32(c.S0 + 128u);
        c.V0 = p.ReadU16(c.V0 + 38u);
        p.WriteU16(c.S0 + 140u, (ushort)c.V0);
    L0:
        c.V0 = p.ReadU8(c.S0 + 124u);
        c.V1 = c.V0 + 1u;
        c.V0 = c.V0 < 5u ? 1u : 0u;
        if (c.V0 != 0u) {
            p.WriteU8(c.S0 + 124u, (byte)c.V1);
        } else {
            p.WriteU8(c.S0 + 124u, (byte)c.V1);
            // AllocEntity_top is passed two addresses 6016 bytes apart; its V0 result is checked
            // for zero before use.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149272024u;
            AllocEntity_top(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0u) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149272048u;
                // The new entity is built from this one with argument 2, then gets 2 at +38, a
                // fixed address at +40 and a copy of this entity's +48.
                CreateEntityFromEntity_top(c, m);
                c.V0 = 2u;
                p.WriteU16(c.S1 + 38u, (ushort)c.V0);
                c.V0 = 2149253120u;
                c.V0 = c.V0 + 11484u;
                p.WriteU32(c.S1 + 40u, c.V0);
                c.V0 = p.ReadU16(c.S0 + 48u);
                p.WriteU16(c.S1 + 48u, (ushort)c.V0);
            }
            // The counter resets even when no entity was allocated, so a failed spawn waits
            // another six calls.
            p.WriteU8(c.S0 + 124u, (byte)0u);
        }
        // Copies position halfwords +2 and +6 from the linked entity on every call, before the +38
        // check.
        c.V0 = p.ReadU32(c.S0 + 128u);
        c.V1 = p.ReadU32(c.S0 + 128u);
        c.V0 = p.ReadU16(c.V0 + 2u);
        p.WriteU16(c.S0 + 2u, (ushort)c.V0);
        c.V0 = p.ReadU16(c.V1 + 6u);
        c.V1 = p.ReadU32(c.S0 + 128u);
        p.WriteU16(c.S0 + 6u, (ushort)c.V0);
        c.V1 = p.ReadU16(c.V1 + 38u);
        c.V0 = p.ReadU16(c.S0 + 140u);
        // On a mismatch this entity is destroyed after its position has already been updated for
        // this call.
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 2149272144u;
            DestroyEntity_top(c, m);
        }
    L1:
        c.RA = p.ReadU32(c.SP + 24u);
        c.S1 = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
