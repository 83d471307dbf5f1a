/*
 * Advances an entity record by one step of a two-level state machine; the record address arrives
 * in A0 and stays in S2 for the whole call. The halfword at +44 is the state and selects a handler
 * through a jump table, while the halfword at +46 is the sub-state and tracks progress inside that
 * handler. The record owns ten 188-byte slots that follow it (+188 through +1880), and handlers
 * steer them by writing each slot's own +44 and +46. Two nodes stored at +128 and +132 point at
 * each other through +24; byte +136 picks which one is active, and helpers move and test that
 * pair. Handlers end by bumping +46 (L64/L65), passing a number in A0 to func_801B1590, or falling
 * into L67/L68, which runs both nodes through func_801B2690 and func_801B30AC and then patches
 * every node on the list headed at +124 according to three flags.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Interrupts;
using static System.Runtime.CompilerServices.MethodImplOptions;

public static partial class SoTN_bo0 {
    /// <summary>
    /// Follows the MIPS register convention held in CpuContext: arguments travel in A0-A3, a fifth
    /// and sixth argument go in the stack slots at SP+16 and SP+20, results come back in V0, and
    /// S0-S4 survive calls. The caller must supply a PSMemory, because the cast on entry throws
    /// InvalidCastException for any other IMemory.
    /// </summary>
    [MethodImpl(NoInlining)]
    public static void func_801B365C(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Opens an 88-byte frame. RA and S0-S4 are saved at SP+64..SP+84 and restored at L69, and
        // the lower slots SP+16 and SP+20 carry the extra arguments for the two calls made through
        // the pointer at 2147745792-14352.
        c.SP = (uint)(c.SP - 88);
        a.WriteU32((uint)(c.SP + 72), c.S2);
        // S2 keeps the record pointer from here to the end, so A0 is free to carry arguments to
        // the calls that follow.
        c.S2 = c.A0;
        a.WriteU32((uint)(c.SP + 84), c.RA);
        a.WriteU32((uint)(c.SP + 80), c.S4);
        a.WriteU32((uint)(c.SP + 76), c.S3);
        a.WriteU32((uint)(c.SP + 68), c.S1);
        a.WriteU32((uint)(c.SP + 64), c.S0);
        // The state (+44) and sub-state (+46) are printed with FntPrint on every call, before any
        // state logic runs. A0 holds the address of the format argument and A1 holds the value.
        c.A1 = a.ReadU16((uint)(c.S2 + 44));
        c.A0 = (uint)(2149253120 - 27436);
        // Before each call RA is loaded with the address where execution resumes, as the MIPS call
        // convention expects, so callees that save RA in their own frame see a consistent value.
        c.RA = 2149267088;
        SoTN_main.FntPrint(c, m);
        c.A1 = a.ReadU16((uint)(c.S2 + 46));
        c.A0 = (uint)(2149253120 - 27424);
        c.RA = 2149267108;
        SoTN_main.FntPrint(c, m);
        // Derives the third printed value: the halfword global at 2147942400+12430 plus the
        // record's halfword at +2, replaced by 512 minus that sum when +20 is non-zero. With 100
        // and 150 the result is 250, or 262 when mirrored. The same computation recurs in many
        // handlers below and lands in A2 each time.
        c.V0 = 2147942400;
        c.V0 = a.ReadU16((uint)(c.V0 + 12430));
        c.V1 = a.ReadU16((uint)(c.S2 + 2));
        c.V1 = (uint)(c.V0 + c.V1);
        c.V0 = a.ReadU16((uint)(c.S2 + 20));
        if (c.V0 == 0) {
            c.A2 = c.V1;
        } else {
            c.A2 = c.V1;
            c.V0 = 512;
            c.A2 = (uint)(c.V0 - c.V1);
        }
        c.A0 = (uint)(2149253120 - 27412);
        // Shifting left and then arithmetically right by 16 sign-extends the low halfword, so 512
        // minus 600 prints as -88 rather than 65448.
        c.A1 = c.A2 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149267172;
        SoTN_main.FntPrint(c, m);
        // When +155 is clear and bit 256 of the flag word at +52 is set, +60 is cleared. If the
        // state is also below 16, func_801B1590 receives 16, so states 16 to 18 only get +60
        // cleared.
        c.V0 = a.ReadU8((uint)(c.S2 + 155));
        if (c.V0 == 0) {
            c.V0 = a.ReadU32((uint)(c.S2 + 52));
            c.V0 = (uint)(c.V0 & 256);
            if (c.V0 != 0) {
                c.V0 = a.ReadU16((uint)(c.S2 + 44));
                c.V0 = (uint)(c.V0 < 16 ? 1 : 0);
                if (c.V0 == 0) {
                    a.WriteU16((uint)(c.S2 + 60), (ushort)0);
                } else {
                    a.WriteU16((uint)(c.S2 + 60), (ushort)0);
                    c.A0 = 16;
                    c.RA = 2149267236;
                    func_801B1590(c, m);
                }
            }
        }
        // The state is bounds-checked against 19 before the table is indexed. A state of 19 or
        // more skips every handler and goes straight to the shared tail at L67.
        c.V1 = a.ReadU16((uint)(c.S2 + 44));
        c.V0 = (uint)(c.V1 < 19 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // Reads the handler address from the 4-byte table at 2149253120-27396, indexed by
            // state times 4; state 3, for example, reads from 2149253120-27384. Each known address
            // maps to a local label, and an address not listed is handed to Dispatcher.Call, after
            // which this method returns at once.
            c.At = 2149253120;
            c.At = (uint)(c.At + c.V0);
            c.V0 = a.ReadU32((uint)(c.At - 27396));
            switch (c.V0) {
                case 2149267280: goto L0;
                case 2149267864: goto L2;
                case 2149268140: goto L5;
                case 2149268192: goto L6;
                case 2149268636: goto L13;
                case 2149269108: goto L15;
                case 2149269560: goto L16;
                case 2149269976: goto L20;
                case 2149270296: goto L24;
                case 2149271280: goto L32;
                case 2149271740: goto L35;
                case 2149272004: goto L38;
                case 2149272308: goto L44;
                case 2149272620: goto L47;
                case 2149273028: goto L51;
                case 2149274460: goto L67;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
            // Initial state. BO0_InitializeEntity prepares the record, a few fields get fixed
            // values (+70=8, +71=16, +18=-8 because 4294967288 truncates to 0xFFF8, +86=11), and
            // then the routine at 2149312456 fills the following slots with a number in A0, this
            // record in A1 and the slot address in A2.
            L0: ;
            c.A0 = (uint)(2149056512 + 1800);
            c.RA = 2149267296;
            BO0_InitializeEntity(c, m);
            c.A0 = 52;
            c.A1 = c.S2;
            c.A2 = (uint)(c.S2 + 188);
            c.V0 = 8;
            a.WriteU8((uint)(c.S2 + 70), (byte)c.V0);
            c.V0 = 16;
            a.WriteU8((uint)(c.S2 + 71), (byte)c.V0);
            c.V0 = 4294967288;
            a.WriteU16((uint)(c.S2 + 18), (ushort)c.V0);
            // The word global at 2149384192-6804 is set to 160 and read back as a halfword into
            // +36. On this little-endian memory the halfword read returns the low 16 bits, so +36
            // becomes 160.
            c.V0 = 160;
            c.At = 2149384192;
            a.WriteU32((uint)(c.At - 6804), c.V0);
            c.V1 = 2149384192;
            c.V1 = a.ReadU16((uint)(c.V1 - 6804));
            c.V0 = 11;
            a.WriteU16((uint)(c.S2 + 86), (ushort)c.V0);
            a.WriteU16((uint)(c.S2 + 36), (ushort)c.V1);
            c.RA = 2149267368;
            // Slot addresses are multiples of 188: +188, +376, +564, +752, +1316, +1692 and +1504
            // are slots 1, 2, 3, 4, 7, 9 and 8. Slots 5 and 6 are filled later at L1, and slot 10
            // at +1880 only in the handler that first destroys it.
            Dispatcher.Call(c, m, 2149312456);
            c.A0 = 52;
            c.A1 = c.S2;
            c.A2 = (uint)(c.S2 + 376);
            c.RA = 2149267384;
            Dispatcher.Call(c, m, 2149312456);
            c.A0 = 53;
            c.A1 = c.S2;
            c.A2 = (uint)(c.S2 + 564);
            c.RA = 2149267400;
            Dispatcher.Call(c, m, 2149312456);
            c.A0 = 54;
            c.A1 = c.S2;
            c.A2 = (uint)(c.S2 + 752);
            c.RA = 2149267416;
            Dispatcher.Call(c, m, 2149312456);
            c.A0 = 55;
            c.A1 = c.S2;
            c.A2 = (uint)(c.S2 + 1316);
            c.RA = 2149267432;
            Dispatcher.Call(c, m, 2149312456);
            c.A0 = 56;
            c.A1 = c.S2;
            c.A2 = (uint)(c.S2 + 1692);
            c.RA = 2149267448;
            Dispatcher.Call(c, m, 2149312456);
            c.A0 = 56;
            c.A1 = c.S2;
            c.A2 = (uint)(c.S2 + 1504);
            // +1740 is slot 9's +48 halfword and is cleared between the slot-9 and slot-8 calls.
            // +1552 (slot 8's +48) is set to 1 only after slot 8 has been filled.
            a.WriteU16((uint)(c.S2 + 1740), (ushort)0);
            c.RA = 2149267468;
            Dispatcher.Call(c, m, 2149312456);
            c.A0 = 4;
            c.V0 = 1;
            a.WriteU16((uint)(c.S2 + 1552), (ushort)c.V0);
            // Calls through the function pointer stored at 2147745792-14368 with A0=4 and A1=17.
            // The result is sign-extended from 16 bits, and -1 is treated as failure.
            c.V0 = 2147745792;
            c.V0 = a.ReadU32((uint)(c.V0 - 14368));
            c.A1 = 17;
            c.RA = 2149267500;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            // When the result is -1, the else block is skipped, +44 is cleared below so the next
            // call restarts initialisation, and L69 is reached without the node processing at L68.
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                // Multiplies the index by 52 using shifts and adds: (2a+a)<<2 = 12a, plus a = 13a,
                // then <<2 = 52a. Index 3 gives 156, so S0 becomes 2148007936+28652+156, an entry
                // in a table of 52-byte nodes.
                c.V0 = c.A0 << 1;
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = c.V0 << 2;
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = (uint)(c.V1 + 28652);
                c.S0 = (uint)(c.V0 + c.V1);
                // Sets bit 0x800000 in the record's +52 flags and stores the node index at +100.
                c.V0 = a.ReadU32((uint)(c.S2 + 52));
                c.V1 = 8388608;
                a.WriteU32((uint)(c.S2 + 100), c.A0);
                c.V0 = (uint)(c.V0 | c.V1);
                c.V1 = 1;
                a.WriteU32((uint)(c.S2 + 52), c.V0);
                c.V0 = 8;
                // Walks the chain through the next pointer at node offset 0. The first node is
                // kept at +128 and at slot 1's +140 (+328); the second is kept at +132 and at slot
                // 2's +140 (+516). Both get byte +7 = 1 and halfword +50 = 8, and the third node
                // becomes the list head at +124.
                a.WriteU8((uint)(c.S0 + 7), (byte)c.V1);
                a.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
                a.WriteU32((uint)(c.S2 + 128), c.S0);
                a.WriteU32((uint)(c.S2 + 328), c.S0);
                c.S0 = a.ReadU32((uint)c.S0);
                c.S1 = 0;
                a.WriteU8((uint)(c.S0 + 7), (byte)c.V1);
                a.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
                a.WriteU32((uint)(c.S2 + 132), c.S0);
                a.WriteU32((uint)(c.S2 + 516), c.S0);
                c.S0 = a.ReadU32((uint)c.S0);
                c.V1 = 8;
                a.WriteU32((uint)(c.S2 + 124), c.S0);
                // S1 starts at 1 and the loop exits after the pass where S1 is 14, so 14 nodes
                // from the head onward get +50 = 8. The node reached after them is kept at +156
                // and also gets 8, which makes 17 nodes touched in all. The walk therefore assumes
                // at least 17 linked nodes, since no next pointer is checked for null.
                c.S1 = (uint)(c.S1 + 1);
                while (true) {
                    Poll(c, m);
                    c.V0 = (uint)((int)c.S1 < 14 ? 1 : 0);
                    a.WriteU16((uint)(c.S0 + 50), (ushort)c.V1);
                    c.S0 = a.ReadU32((uint)c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = (uint)(c.S1 + 1);
                }
                c.S1 = (uint)(c.S1 + 1);
                c.V0 = 8;
                a.WriteU32((uint)(c.S2 + 156), c.S0);
                a.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
                goto L1;
            }
            a.WriteU16((uint)(c.S2 + 44), (ushort)0);
            goto L69;
            L1: ;
            // L1 fills slots 5 (+940) and 6 (+1128) with number 59. Each of them also receives a
            // node pointer at its +140: +1080 gets the +128 node and +1268 gets the +132 node,
            // matching slots 1 and 2.
            c.A0 = 59;
            c.A1 = c.S2;
            c.A2 = (uint)(c.S2 + 940);
            c.RA = 2149267692;
            Dispatcher.Call(c, m, 2149312456);
            c.A0 = 59;
            c.A1 = c.S2;
            c.A2 = (uint)(c.S2 + 1128);
            // Links the record and slots 1-7 into a ring through +96 and points each member's +92
            // at slot 3 (+564). With S1 running from 1 to 7, the loop writes the record and slots
            // 1-6, and the lines after it close the ring from slot 7 back to the record.
            c.S3 = c.S2;
            c.V0 = a.ReadU32((uint)(c.S2 + 128));
            c.S1 = 0;
            a.WriteU32((uint)(c.S2 + 1080), c.V0);
            c.RA = 2149267724;
            Dispatcher.Call(c, m, 2149312456);
            c.V0 = a.ReadU32((uint)(c.S2 + 132));
            c.V1 = (uint)(c.S2 + 564);
            a.WriteU32((uint)(c.S2 + 1268), c.V0);
            c.S1 = (uint)(c.S1 + 1);
            while (true) {
                Poll(c, m);
                c.V0 = (uint)(c.S3 + 188);
                a.WriteU32((uint)(c.S3 + 96), c.V0);
                a.WriteU32((uint)(c.S3 + 92), c.V1);
                c.S3 = c.V0;
                c.V0 = (uint)((int)c.S1 < 7 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S1 = (uint)(c.S1 + 1);
            }
            // The increment and decrement cancel, so S1 ends unchanged.
            c.S1 = (uint)(c.S1 + 1);
            c.S1 = (uint)(c.S1 - 1);
            c.V0 = (uint)(c.S2 + 564);
            a.WriteU32((uint)(c.S3 + 96), c.S2);
            a.WriteU32((uint)(c.S3 + 92), c.V0);
            c.S0 = a.ReadU32((uint)(c.S2 + 128));
            c.V0 = a.ReadU32((uint)(c.S2 + 132));
            // Clears slot 3's own +92 (+656), so slot 3 is the one ring member whose +92 does not
            // point at slot 3.
            a.WriteU32((uint)(c.S2 + 656), 0);
            // Cross-links the two nodes through +24, each pointing at the other. Handlers later
            // read node+24 to reach the partner of whichever node +136 selects. The first node's
            // halfwords +12/+16 are set to -512/768 and the second node's to -896/256.
            a.WriteU32((uint)(c.S0 + 24), c.V0);
            c.V0 = 4294966784;
            a.WriteU16((uint)(c.S0 + 12), (ushort)c.V0);
            c.V0 = 768;
            a.WriteU16((uint)(c.S0 + 16), (ushort)c.V0);
            c.S0 = a.ReadU32((uint)(c.S2 + 132));
            c.V0 = a.ReadU32((uint)(c.S2 + 128));
            a.WriteU32((uint)(c.S0 + 24), c.V0);
            c.V0 = 4294966400;
            a.WriteU16((uint)(c.S0 + 12), (ushort)c.V0);
            c.V0 = 256;
            a.WriteU16((uint)(c.S0 + 16), (ushort)c.V0);
            // +136 = 1 makes the +132 node active (0 would select the +128 node). The state
            // becomes 1, and execution falls straight into that handler at L2 within the same
            // call.
            c.V0 = 1;
            a.WriteU8((uint)(c.S2 + 136), (byte)c.V0);
            c.V0 = 1;
            a.WriteU16((uint)(c.S2 + 44), (ushort)c.V0);
            // Branches on the sub-state: 0 goes to L3, 1 runs the block after this if, and 2 goes
            // to L4. Any other value does nothing this frame beyond the shared tail.
            L2: ;
            c.V1 = a.ReadU16((uint)(c.S2 + 46));
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = 208;
                        goto L3;
                    }
                    c.V0 = 208;
                    c.A2 = 0;
                    goto L68;
                }
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.A2 = 0;
                    goto L4;
                }
                c.A2 = 0;
                goto L68;
                // L3 sets the word global at 2149384192-6804 to 208, copies its low halfword into
                // +36, calls func_801B21F0 and advances the sub-state.
                L3: ;
                c.At = 2149384192;
                a.WriteU32((uint)(c.At - 6804), c.V0);
                c.V0 = 2149384192;
                c.V0 = a.ReadU16((uint)(c.V0 - 6804));
                a.WriteU16((uint)(c.S2 + 36), (ushort)c.V0);
                c.RA = 2149267948;
                func_801B21F0(c, m);
                goto L64;
            }
            // Sub-state 1 sets the same global to 160 and positions slot 2 (+376) from the global
            // pair at 2147942400+12430/12434. Slot 2's +2 becomes the negated first value and its
            // +6 becomes -32 minus the second; with 40 and 10 these are -40 and -42.
            c.V0 = 2147942400;
            c.V0 = a.ReadU16((uint)(c.V0 + 12430));
            c.V1 = 160;
            c.At = 2149384192;
            a.WriteU32((uint)(c.At - 6804), c.V1);
            c.V0 = (uint)(0 - c.V0);
            a.WriteU16((uint)(c.S2 + 378), (ushort)c.V0);
            c.V0 = 2149384192;
            c.V0 = a.ReadU16((uint)(c.V0 - 6804));
            c.V1 = 2147942400;
            c.V1 = a.ReadU16((uint)(c.V1 + 12434));
            a.WriteU16((uint)(c.S2 + 36), (ushort)c.V0);
            c.V0 = 4294967264;
            c.V0 = (uint)(c.V0 - c.V1);
            a.WriteU16((uint)(c.S2 + 382), (ushort)c.V0);
            c.RA = 2149268020;
            func_801B21F0(c, m);
            goto L64;
            // Sub-state 2 waits while the word at 2149384192-6736 is non-zero. Once it reads zero,
            // bit 0x8000000 is set on +52 of the record and the next seven slots (eight writes,
            // 188 bytes apart), +48 is copied to +20, slot 2 takes the record's +2 and +6, +148
            // becomes 32, and func_801B1590 receives 12.
            L4: ;
            c.V0 = 2149384192;
            c.V0 = a.ReadU32((uint)(c.V0 - 6736));
            if (c.V0 != 0) {
                goto L68;
            }
            c.S1 = 0;
            c.A0 = 134217728;
            c.V1 = (uint)(c.S2 + 52);
            while (true) {
                Poll(c, m);
                c.V0 = a.ReadU32((uint)c.V1);
                c.S1 = (uint)(c.S1 + 1);
                c.V0 = (uint)(c.V0 | c.A0);
                a.WriteU32((uint)c.V1, c.V0);
                c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.V1 = (uint)(c.V1 + 188);
            }
            c.V1 = (uint)(c.V1 + 188);
            c.V0 = a.ReadU16((uint)(c.S2 + 48));
            c.V1 = a.ReadU16((uint)(c.S2 + 2));
            c.A0 = a.ReadU16((uint)(c.S2 + 6));
            a.WriteU16((uint)(c.S2 + 20), (ushort)c.V0);
            a.WriteU16((uint)(c.S2 + 378), (ushort)c.V1);
            a.WriteU16((uint)(c.S2 + 382), (ushort)c.A0);
            c.RA = 2149268116;
            func_801B21F0(c, m);
            c.A0 = 12;
            c.V0 = 32;
            a.WriteU16((uint)(c.S2 + 148), (ushort)c.V0);
            c.RA = 2149268132;
            func_801B1590(c, m);
            c.A2 = 0;
            goto L68;
            // Counts +148 down by one per call and tests only the low 16 bits, so a start value of
            // 32 reaches zero on the 32nd call and func_801B1590 then receives 10. A start value
            // of 0 would wrap to 65535 instead. func_801B21F0 runs on every pass either way.
            L5: ;
            c.V0 = a.ReadU16((uint)(c.S2 + 148));
            c.V0 = (uint)(c.V0 - 1);
            a.WriteU16((uint)(c.S2 + 148), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0) {
                c.A0 = 10;
                c.RA = 2149268176;
                func_801B1590(c, m);
            }
            c.RA = 2149268184;
            func_801B21F0(c, m);
            c.A2 = 0;
            goto L68;
            // Chooses the next step from positions. T0 is the unmirrored sum and A2 the mirrored
            // distance as above; A0 is the sign-extended difference between +2 and the global at
            // 2147942400+13274; A1 is +6 minus the global at +13278; A3 is 1 when A0 is 0 or less.
            // The tests below pass one of 3, 4, 6, 8, 9, 13, 17 or 18 to func_801B1590.
            L6: ;
            c.RA = 2149268200;
            func_801B21F0(c, m);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16((uint)(c.V1 + 12430));
            c.V0 = a.ReadU16((uint)(c.S2 + 2));
            c.A0 = 2147942400;
            c.A0 = a.ReadU16((uint)(c.A0 + 13274));
            c.A1 = a.ReadU16((uint)(c.S2 + 6));
            c.T0 = (uint)(c.V1 + c.V0);
            c.A2 = c.T0;
            c.V0 = (uint)(c.V0 - c.A0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16((uint)(c.V1 + 13278));
            c.V0 = (uint)((int)c.A0 < 1 ? 1 : 0);
            c.A1 = (uint)(c.A1 - c.V1);
            c.V1 = c.V0;
            c.V0 = a.ReadU16((uint)(c.S2 + 20));
            // A2 is mirrored from T0, not from the A2 already assigned, so both branches leave A2
            // as T0 or 512 minus T0.
            if (c.V0 == 0) {
                c.A3 = c.V1;
            } else {
                c.A3 = c.V1;
                c.V0 = 512;
                c.A2 = (uint)(c.V0 - c.T0);
            }
            // Byte +152 alternates. When it is 0 it is set to 1 and the plain path after this
            // block runs; when it is non-zero it is cleared and the extra range tests run.
            // Consecutive entries into this handler therefore take the two paths in turn, provided
            // nothing else writes +152.
            c.V0 = a.ReadU8((uint)(c.S2 + 152));
            if (c.V0 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                // With the flag set and |A0| below 128, the mirrored distance alone decides: below
                // 384 gives 4, otherwise 3. For example, A0 = -50 with distance 300 gives 4.
                if ((int)c.A0 >= 0) {
                    c.V0 = c.A0;
                } else {
                    c.V0 = c.A0;
                    c.V0 = (uint)(0 - c.V0);
                }
                c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                if (c.V0 == 0) {
                    a.WriteU8((uint)(c.S2 + 152), (byte)0);
                } else {
                    a.WriteU8((uint)(c.S2 + 152), (byte)0);
                    c.V0 = c.A2 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 384 ? 1 : 0);
                    if (c.V0 != 0) {
                        goto L8;
                    }
                    goto L7;
                }
                // With |A0| of 128 or more: if +20 differs from A3, a distance below 256 gives 17
                // and otherwise 13; if they match, a distance below 209 gives 4 and otherwise 3.
                c.V0 = a.ReadU16((uint)(c.S2 + 20));
                if (c.V0 != c.V1) {
                    c.V0 = c.A2 << 16;
                    goto L9;
                }
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 209 ? 1 : 0);
                if (c.V0 != 0) {
                    goto L8;
                }
                L7: ;
                c.A0 = 3;
                c.RA = 2149268396;
                func_801B1590(c, m);
                c.A2 = 0;
                goto L68;
                L8: ;
                c.A0 = 4;
                c.RA = 2149268412;
                func_801B1590(c, m);
                c.A2 = 0;
                goto L68;
                L9: ;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
                if (c.V0 == 0) {
                    goto L10;
                }
                c.A0 = 17;
                c.RA = 2149268444;
                func_801B1590(c, m);
                c.A2 = 0;
                goto L68;
            }
            // On the plain path, a mismatch between +20 and A3 gives 13, and a match continues to
            // L11.
            c.V1 = a.ReadU16((uint)(c.S2 + 20));
            if (c.V1 == c.A3) {
                a.WriteU8((uint)(c.S2 + 152), (byte)c.V0);
                goto L11;
            }
            a.WriteU8((uint)(c.S2 + 152), (byte)c.V0);
            L10: ;
            c.A0 = 13;
            c.RA = 2149268476;
            func_801B1590(c, m);
            c.A2 = 0;
            goto L68;
            // L11 splits on |A0| against 96. Closer than 96: a positive sign-extended A1 gives 18,
            // otherwise a random bit picks 6 (odd) or 8 (even). At 96 or beyond: A1 of 65 or more
            // gives 9, and below 65 a random bit picks 9 (odd) or 8 (even).
            L11: ;
            if ((int)c.A0 >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = (uint)(0 - c.V0);
            }
            c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.A1 << 16;
            } else {
                c.V0 = c.A1 << 16;
                if ((int)c.V0 > 0) {
                    c.A0 = 18;
                    c.RA = 2149268524;
                    func_801B1590(c, m);
                    c.A2 = 0;
                    goto L68;
                }
                c.RA = 2149268540;
                Random_bo0(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    goto L12;
                }
                c.A0 = 6;
                c.RA = 2149268560;
                func_801B1590(c, m);
                c.A2 = 0;
                goto L68;
            }
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 65 ? 1 : 0);
            if (c.V0 != 0) {
                c.RA = 2149268592;
                Random_bo0(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    goto L12;
                }
            }
            c.A0 = 9;
            c.RA = 2149268612;
            func_801B1590(c, m);
            c.A2 = 0;
            goto L68;
            L12: ;
            c.A0 = 8;
            c.RA = 2149268628;
            func_801B1590(c, m);
            c.A2 = 0;
            goto L68;
            // In sub-state 0, a mirrored distance under 192 bails out to L48, which passes 10.
            // Otherwise it sets slot 7's state (+1360) to 2, slot 4's (+796) to 3 and slot 3's
            // (+608) to 1, clears the event counter +138 and advances. These +44 halfwords of the
            // slots are the same field this method dispatches on for the record itself.
            L13: ;
            c.V0 = a.ReadU16((uint)(c.S2 + 46));
            if (c.V0 == 0) {
                c.V0 = 2147942400;
                c.V0 = a.ReadU16((uint)(c.V0 + 12430));
                c.V1 = a.ReadU16((uint)(c.S2 + 2));
                c.V1 = (uint)(c.V0 + c.V1);
                c.V0 = a.ReadU16((uint)(c.S2 + 20));
                if (c.V0 == 0) {
                    c.A2 = c.V1;
                } else {
                    c.A2 = c.V1;
                    c.V0 = 512;
                    c.A2 = (uint)(c.V0 - c.V1);
                }
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 192 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 2;
                    goto L48;
                }
                c.V0 = 2;
                c.V1 = a.ReadU16((uint)(c.S2 + 46));
                a.WriteU16((uint)(c.S2 + 1360), (ushort)c.V0);
                c.V0 = 3;
                a.WriteU16((uint)(c.S2 + 796), (ushort)c.V0);
                c.V0 = 1;
                a.WriteU16((uint)(c.S2 + 608), (ushort)c.V0);
                a.WriteU8((uint)(c.S2 + 138), (byte)0);
                c.V1 = (uint)(c.V1 + 1);
                a.WriteU16((uint)(c.S2 + 46), (ushort)c.V1);
            }
            // On every pass, when the distance is under 384 and slot 3's byte +72 has (value & 3)
            // of 2 or more, func_801B1590 receives 14. A byte of 6, for example, gives 6 & 3 = 2
            // and triggers it.
            c.V0 = 2147942400;
            c.V0 = a.ReadU16((uint)(c.V0 + 12430));
            c.V1 = a.ReadU16((uint)(c.S2 + 2));
            c.V1 = (uint)(c.V0 + c.V1);
            c.V0 = a.ReadU16((uint)(c.S2 + 20));
            if (c.V0 == 0) {
                c.A2 = c.V1;
            } else {
                c.A2 = c.V1;
                c.V0 = 512;
                c.A2 = (uint)(c.V0 - c.V1);
            }
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 384 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = a.ReadU8((uint)(c.S2 + 636));
                c.V0 = (uint)(c.V0 & 3);
                c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                if (c.V0 == 0) {
                    c.A0 = 14;
                    c.RA = 2149268848;
                    func_801B1590(c, m);
                }
            }
            // The active node (chosen by +136) goes to func_801B1864. Its partner, read from
            // node+24, goes to func_801B17BC and then func_801B2178, whose result is kept in S1.
            // S4 becomes the partner's own +24, which is the active node again as long as the
            // cross-link set at L1 is in place.
            c.V0 = a.ReadU8((uint)(c.S2 + 136));
            if (c.V0 == 0) {
                c.S0 = a.ReadU32((uint)(c.S2 + 128));
            } else {
                c.S0 = a.ReadU32((uint)(c.S2 + 132));
            }
            c.A0 = c.S0;
            c.RA = 2149268888;
            func_801B1864(c, m);
            c.S0 = a.ReadU32((uint)(c.S0 + 24));
            c.A0 = c.S0;
            c.RA = 2149268900;
            func_801B17BC(c, m);
            c.RA = 2149268908;
            func_801B21F0(c, m);
            c.A0 = c.S0;
            c.RA = 2149268916;
            func_801B2178(c, m);
            c.S1 = c.V0;
            // Nothing more happens unless the partner's +38 is non-zero and the active node's +20
            // word is less than the partner's (signed compare). When both hold, the pointer at
            // 2147745792-14372 is called with 1607, +138 counts one more event, the partner's +34
            // grows by S1, and byte +36 is cleared on both nodes.
            c.V0 = a.ReadU16((uint)(c.S0 + 38));
            c.S4 = a.ReadU32((uint)(c.S0 + 24));
            if (c.V0 == 0) {
                c.A2 = 0;
                goto L68;
            }
            c.A2 = 0;
            c.V1 = a.ReadU32((uint)(c.S0 + 20));
            c.V0 = a.ReadU32((uint)(c.S4 + 20));
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                goto L68;
            }
            c.V0 = 2147745792;
            c.V0 = a.ReadU32((uint)(c.V0 - 14372));
            c.A0 = 1607;
            c.RA = 2149268980;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU8((uint)(c.S2 + 138));
            c.V0 = (uint)(c.V0 + 1);
            a.WriteU8((uint)(c.S2 + 138), (byte)c.V0);
            c.V0 = a.ReadU16((uint)(c.S0 + 34));
            a.WriteU8((uint)(c.S0 + 36), (byte)0);
            c.V0 = (uint)(c.S1 + c.V0);
            a.WriteU16((uint)(c.S0 + 34), (ushort)c.V0);
            a.WriteU8((uint)(c.S4 + 36), (byte)0);
            // After a counted event, a distance under 192 ends the sequence through L48. Otherwise
            // L14 flips the active node via L61 while fewer than two events have been counted.
            c.V1 = 2147942400;
            c.V1 = a.ReadU16((uint)(c.V1 + 12430));
            c.V0 = a.ReadU16((uint)(c.S2 + 2));
            c.V1 = (uint)(c.V1 + c.V0);
            c.V0 = a.ReadU16((uint)(c.S2 + 20));
            if (c.V0 == 0) {
                c.A2 = c.V1;
            } else {
                c.A2 = c.V1;
                c.V0 = 512;
                c.A2 = (uint)(c.V0 - c.V1);
            }
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 192 ? 1 : 0);
            if (c.V0 != 0) {
                goto L48;
            }
            // +138 is a byte counter cleared when the sequence starts. Below 2 the active node is
            // swapped via L61; at 2 or more, L48 passes 10 to func_801B1590.
            L14: ;
            Poll(c, m);
            c.V0 = a.ReadU8((uint)(c.S2 + 138));
            c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                goto L61;
            }
            goto L48;
            // Mirror of the previous handler. Sub-state 0 bails out when the distance is 385 or
            // more rather than under 192, the helpers are func_801B19FC and func_801B1950, the +20
            // comparison is reversed (the active node must be greater), and after an event the
            // sequence continues through L14 only while the distance stays under 385.
            L15: ;
            c.V0 = a.ReadU16((uint)(c.S2 + 46));
            if (c.V0 == 0) {
                c.V0 = 2147942400;
                c.V0 = a.ReadU16((uint)(c.V0 + 12430));
                c.V1 = a.ReadU16((uint)(c.S2 + 2));
                c.V1 = (uint)(c.V0 + c.V1);
                c.V0 = a.ReadU16((uint)(c.S2 + 20));
                if (c.V0 == 0) {
                    c.A2 = c.V1;
                } else {
                    c.A2 = c.V1;
                    c.V0 = 512;
                    c.A2 = (uint)(c.V0 - c.V1);
                }
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 385 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 2;
                    goto L48;
                }
                c.V0 = 2;
                c.V1 = a.ReadU16((uint)(c.S2 + 46));
                a.WriteU16((uint)(c.S2 + 1360), (ushort)c.V0);
                c.V0 = 3;
                a.WriteU16((uint)(c.S2 + 796), (ushort)c.V0);
                c.V0 = 1;
                a.WriteU16((uint)(c.S2 + 608), (ushort)c.V0);
                a.WriteU8((uint)(c.S2 + 138), (byte)0);
                c.V1 = (uint)(c.V1 + 1);
                a.WriteU16((uint)(c.S2 + 46), (ushort)c.V1);
            }
            c.V0 = 2147942400;
            c.V0 = a.ReadU16((uint)(c.V0 + 12430));
            c.V1 = a.ReadU16((uint)(c.S2 + 2));
            c.V1 = (uint)(c.V0 + c.V1);
            c.V0 = a.ReadU16((uint)(c.S2 + 20));
            if (c.V0 == 0) {
                c.A2 = c.V1;
            } else {
                c.A2 = c.V1;
                c.V0 = 512;
                c.A2 = (uint)(c.V0 - c.V1);
            }
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 384 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = a.ReadU8((uint)(c.S2 + 636));
                c.V0 = (uint)(c.V0 & 3);
                c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                if (c.V0 == 0) {
                    c.A0 = 14;
                    c.RA = 2149269320;
                    func_801B1590(c, m);
                }
            }
            c.V0 = a.ReadU8((uint)(c.S2 + 136));
            if (c.V0 == 0) {
                c.S0 = a.ReadU32((uint)(c.S2 + 128));
            } else {
                c.S0 = a.ReadU32((uint)(c.S2 + 132));
            }
            c.A0 = c.S0;
            c.RA = 2149269360;
            func_801B19FC(c, m);
            c.S0 = a.ReadU32((uint)(c.S0 + 24));
            c.A0 = c.S0;
            c.RA = 2149269372;
            func_801B1950(c, m);
            c.RA = 2149269380;
            func_801B21F0(c, m);
            c.A0 = c.S0;
            c.RA = 2149269388;
            func_801B2178(c, m);
            c.S1 = c.V0;
            c.V0 = a.ReadU16((uint)(c.S0 + 38));
            c.S4 = a.ReadU32((uint)(c.S0 + 24));
            if (c.V0 == 0) {
                c.A2 = 0;
                goto L68;
            }
            c.A2 = 0;
            c.V0 = a.ReadU32((uint)(c.S0 + 20));
            c.V1 = a.ReadU32((uint)(c.S4 + 20));
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                goto L68;
            }
            c.V0 = 2147745792;
            c.V0 = a.ReadU32((uint)(c.V0 - 14372));
            c.A0 = 1607;
            c.RA = 2149269452;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU8((uint)(c.S2 + 138));
            c.V0 = (uint)(c.V0 + 1);
            a.WriteU8((uint)(c.S2 + 138), (byte)c.V0);
            c.V0 = a.ReadU16((uint)(c.S0 + 34));
            a.WriteU8((uint)(c.S0 + 36), (byte)0);
            c.V0 = (uint)(c.S1 + c.V0);
            a.WriteU16((uint)(c.S0 + 34), (ushort)c.V0);
            a.WriteU8((uint)(c.S4 + 36), (byte)0);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16((uint)(c.V1 + 12430));
            c.V0 = a.ReadU16((uint)(c.S2 + 2));
            c.V1 = (uint)(c.V1 + c.V0);
            c.V0 = a.ReadU16((uint)(c.S2 + 20));
            if (c.V0 == 0) {
                c.A2 = c.V1;
            } else {
                c.A2 = c.V1;
                c.V0 = 512;
                c.A2 = (uint)(c.V0 - c.V1);
            }
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 385 ? 1 : 0);
            if (c.V0 != 0) {
                goto L14;
            }
            goto L48;
            // S0 is the active node and S4 its partner. Sub-state 0 (L18) re-selects the +128 node
            // and its partner, sets +136 to 1 unless the partner's +20 is below the node's, calls
            // func_801B21F0, advances, and then continues into the sub-state 1 code in the same
            // call.
            L16: ;
            c.V0 = a.ReadU8((uint)(c.S2 + 136));
            if (c.V0 != 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.S0 = a.ReadU32((uint)(c.S2 + 128));
                goto L17;
            }
            c.S0 = a.ReadU32((uint)(c.S2 + 132));
            L17: ;
            c.V1 = a.ReadU16((uint)(c.S2 + 46));
            c.S4 = a.ReadU32((uint)(c.S0 + 24));
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A2 = 0;
                        goto L18;
                    }
                    c.A2 = 0;
                    goto L68;
                }
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.A1 = 4294966528;
                    goto L19;
                }
                c.A1 = 4294966528;
                c.A2 = 0;
                goto L68;
                L18: ;
                c.S0 = a.ReadU32((uint)(c.S2 + 128));
                c.S4 = a.ReadU32((uint)(c.S0 + 24));
                c.V0 = a.ReadU32((uint)(c.S0 + 20));
                c.V1 = a.ReadU32((uint)(c.S4 + 20));
                c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                c.V0 = c.V1 ^ 1;
                a.WriteU8((uint)(c.S2 + 136), (byte)c.V0);
                c.RA = 2149269692;
                func_801B21F0(c, m);
                c.V0 = a.ReadU16((uint)(c.S2 + 46));
                c.V0 = (uint)(c.V0 + 1);
                a.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
            }
            // Sub-state 1 waits for func_801B1B30(S0) to return non-zero. It then clears +36 on
            // both nodes and sets the step words that L19 adds into +0 and +4: +8 = 262144 (or
            // -262144 when +20 is set) and +12 = -196608. Finally slot 4's state becomes 8 and the
            // sub-state advances.
            c.RA = 2149269716;
            func_801B21F0(c, m);
            c.A0 = c.S0;
            c.RA = 2149269724;
            func_801B1B30(c, m);
            if (c.V0 == 0) {
                c.V0 = 262144;
                goto L67;
            }
            c.V0 = 262144;
            a.WriteU8((uint)(c.S0 + 36), (byte)0);
            a.WriteU8((uint)(c.S4 + 36), (byte)0);
            c.V1 = a.ReadU16((uint)(c.S2 + 20));
            if (c.V1 == 0) {
                a.WriteU32((uint)(c.S2 + 8), c.V0);
            } else {
                a.WriteU32((uint)(c.S2 + 8), c.V0);
                c.V0 = 4294705152;
                a.WriteU32((uint)(c.S2 + 8), c.V0);
            }
            c.V0 = 4294770688;
            a.WriteU32((uint)(c.S2 + 12), c.V0);
            c.V0 = a.ReadU16((uint)(c.S2 + 46));
            c.V1 = 8;
            a.WriteU16((uint)(c.S2 + 796), (ushort)c.V1);
            goto L65;
            // Sub-state 2 integrates: +0 += +8, +4 += the old +12, then +12 += 10240. Starting
            // from -196608, +12 becomes non-negative on the 20th pass (-196608 + 20*10240 = 8192).
            // The routine at 2149259036 is then called for the partner with (-768, -384, 40) and
            // for the active node with (-640, 384, 40).
            L19: ;
            c.A0 = c.S4;
            c.A2 = 4294966912;
            c.A3 = 40;
            c.V0 = a.ReadU32((uint)(c.S2 + 0));
            c.V1 = a.ReadU32((uint)(c.S2 + 8));
            c.T0 = a.ReadU32((uint)(c.S2 + 12));
            c.V0 = (uint)(c.V0 + c.V1);
            a.WriteU32((uint)(c.S2 + 0), c.V0);
            c.V0 = a.ReadU32((uint)(c.S2 + 4));
            c.V1 = a.ReadU32((uint)(c.S2 + 12));
            c.V0 = (uint)(c.V0 + c.T0);
            c.V1 = (uint)(c.V1 + 10240);
            a.WriteU32((uint)(c.S2 + 4), c.V0);
            a.WriteU32((uint)(c.S2 + 12), c.V1);
            c.RA = 2149269848;
            Dispatcher.Call(c, m, 2149259036);
            c.A0 = c.S0;
            c.A1 = 4294966656;
            c.A2 = 384;
            c.A3 = 40;
            c.RA = 2149269868;
            Dispatcher.Call(c, m, 2149259036);
            // Until the active node's +38 is non-zero after func_801B24CC and func_801B2178, the
            // handler exits through L67. Once it is set, the pointer is called with 1597, the
            // node's +34 grows by the func_801B2178 result, slot 4's state becomes 3, the
            // sub-state advances and func_801B1590 receives 3.
            c.RA = 2149269876;
            func_801B24CC(c, m);
            c.A0 = c.S0;
            c.RA = 2149269884;
            func_801B2178(c, m);
            c.V1 = a.ReadU16((uint)(c.S0 + 38));
            if (c.V1 == 0) {
                c.S1 = c.V0;
                goto L67;
            }
            c.S1 = c.V0;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32((uint)(c.V0 - 14372));
            c.A0 = 1597;
            c.RA = 2149269920;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU16((uint)(c.S0 + 34));
            c.V0 = (uint)(c.S1 + c.V0);
            a.WriteU16((uint)(c.S0 + 34), (ushort)c.V0);
            c.RA = 2149269940;
            func_801B21F0(c, m);
            c.A0 = 3;
            c.V0 = a.ReadU16((uint)(c.S2 + 46));
            c.V1 = 3;
            a.WriteU16((uint)(c.S2 + 796), (ushort)c.V1);
            c.V0 = (uint)(c.V0 + 1);
            a.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
            c.RA = 2149269968;
            func_801B1590(c, m);
            c.A2 = 0;
            goto L68;
            // A non-zero byte +154 on slot 7 (+1470) aborts to L48. Sub-state 0 (L21) re-selects
            // the +128 node, sets slot 7's state to 3, +137 to 2 and slot 3's state to 6,
            // advances, and sets +136 to 1 when the partner's +20 is below the node's.
            L20: ;
            c.V0 = a.ReadU8((uint)(c.S2 + 136));
            if (c.V0 == 0) {
                c.S0 = a.ReadU32((uint)(c.S2 + 128));
            } else {
                c.S0 = a.ReadU32((uint)(c.S2 + 132));
            }
            c.S4 = a.ReadU32((uint)(c.S0 + 24));
            c.RA = 2149270024;
            func_801B21F0(c, m);
            c.V0 = a.ReadU8((uint)(c.S2 + 1470));
            if (c.V0 != 0) {
                c.S1 = 1;
                goto L48;
            }
            c.S1 = 1;
            c.V1 = a.ReadU16((uint)(c.S2 + 46));
            if (c.V1 == c.S1) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = 3;
                        goto L21;
                    }
                    c.V0 = 3;
                    c.A2 = 0;
                    goto L68;
                }
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    goto L22;
                }
                c.V0 = 3;
                if (c.V1 == c.V0) {
                    c.V0 = 2;
                    goto L23;
                }
                c.V0 = 2;
                c.A2 = 0;
                goto L68;
                L21: ;
                c.S0 = a.ReadU32((uint)(c.S2 + 128));
                c.A0 = a.ReadU16((uint)(c.S2 + 46));
                c.S4 = a.ReadU32((uint)(c.S0 + 24));
                c.A1 = a.ReadU32((uint)(c.S0 + 20));
                c.V1 = a.ReadU32((uint)(c.S4 + 20));
                c.A0 = (uint)(c.A0 + 1);
                a.WriteU16((uint)(c.S2 + 1360), (ushort)c.V0);
                c.V0 = 2;
                a.WriteU8((uint)(c.S2 + 137), (byte)c.V0);
                c.V0 = 6;
                a.WriteU16((uint)(c.S2 + 608), (ushort)c.V0);
                a.WriteU16((uint)(c.S2 + 46), (ushort)c.A0);
                c.V1 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                a.WriteU8((uint)(c.S2 + 136), (byte)c.V1);
                goto L67;
            }
            // Sub-state 1 waits for the routine at 2149260384 to return non-zero for the active
            // node and for slot 7's state to equal 1 (S1 holds 1). It then sets slot 7's state to
            // 4, clears +36 on both nodes and advances. Sub-state 2 (L22) follows the same steps
            // using func_801B1CE0.
            c.A0 = c.S0;
            c.RA = 2149270176;
            Dispatcher.Call(c, m, 2149260384);
            if (c.V0 == 0) {
                c.A2 = 0;
                goto L68;
            }
            c.A2 = 0;
            c.V0 = a.ReadU16((uint)(c.S2 + 1360));
            if (c.V0 != c.S1) {
                c.V0 = 4;
                goto L68;
            }
            c.V0 = 4;
            a.WriteU16((uint)(c.S2 + 1360), (ushort)c.V0);
            a.WriteU8((uint)(c.S0 + 36), (byte)0);
            a.WriteU8((uint)(c.S4 + 36), (byte)0);
            goto L64;
            L22: ;
            c.A0 = c.S0;
            c.RA = 2149270224;
            func_801B1CE0(c, m);
            if (c.V0 == 0) {
                c.A2 = 0;
                goto L68;
            }
            c.A2 = 0;
            c.V0 = a.ReadU16((uint)(c.S2 + 1360));
            if (c.V0 != c.S1) {
                c.V0 = 4;
                goto L68;
            }
            c.V0 = 4;
            a.WriteU16((uint)(c.S2 + 1360), (ushort)c.V0);
            a.WriteU8((uint)(c.S0 + 36), (byte)0);
            a.WriteU8((uint)(c.S4 + 36), (byte)0);
            goto L64;
            // Sub-state 3 gives slot 7 state 2 and slot 3 state 1, clears +137 and passes 10 to
            // func_801B1590.
            L23: ;
            c.A0 = 10;
            a.WriteU16((uint)(c.S2 + 1360), (ushort)c.V0);
            c.V0 = 1;
            a.WriteU16((uint)(c.S2 + 608), (ushort)c.V0);
            a.WriteU8((uint)(c.S2 + 137), (byte)0);
            c.RA = 2149270288;
            func_801B1590(c, m);
            c.A2 = 0;
            goto L68;
            // Uses a second jump table at 2149253120-27316, indexed by sub-state times 4;
            // sub-states of 7 or more go to L67. S3 is set to slot 7 (+1316) on both branches, so
            // every label below can rely on it.
            L24: ;
            c.V0 = a.ReadU8((uint)(c.S2 + 136));
            if (c.V0 == 0) {
                c.S0 = a.ReadU32((uint)(c.S2 + 128));
            } else {
                c.S0 = a.ReadU32((uint)(c.S2 + 132));
            }
            c.V1 = a.ReadU16((uint)(c.S2 + 46));
            c.S4 = a.ReadU32((uint)(c.S0 + 24));
            c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
            if (c.V0 == 0) {
                c.S3 = (uint)(c.S2 + 1316);
                goto L67;
            }
            c.S3 = (uint)(c.S2 + 1316);
            c.V0 = c.V1 << 2;
            c.At = 2149253120;
            c.At = (uint)(c.At + c.V0);
            c.V0 = a.ReadU32((uint)(c.At - 27316));
            switch (c.V0) {
                case 2149270376: goto L25;
                case 2149270448: goto L26;
                case 2149270528: goto L27;
                case 2149270720: goto L28;
                case 2149270904: goto L29;
                case 2149271160: goto L30;
                case 2149271244: goto L31;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
            // Sets +136 from the +128 node pair (1 unless the partner's +20 is below the node's),
            // gives slot 7 state 11, sets +137 to 2, gives slot 3 state 10 and advances.
            L25: ;
            c.S0 = a.ReadU32((uint)(c.S2 + 128));
            c.S4 = a.ReadU32((uint)(c.S0 + 24));
            c.V1 = a.ReadU32((uint)(c.S0 + 20));
            c.V0 = a.ReadU32((uint)(c.S4 + 20));
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            c.V0 = c.V0 ^ 1;
            a.WriteU8((uint)(c.S2 + 136), (byte)c.V0);
            c.RA = 2149270416;
            func_801B21F0(c, m);
            c.V0 = 11;
            a.WriteU16((uint)(c.S3 + 44), (ushort)c.V0);
            c.V0 = 2;
            a.WriteU8((uint)(c.S2 + 137), (byte)c.V0);
            c.V0 = a.ReadU16((uint)(c.S2 + 46));
            c.V1 = 10;
            a.WriteU16((uint)(c.S2 + 608), (ushort)c.V1);
            goto L65;
            // Waits for func_801B1DDC to succeed on the active node and for slot 7's state to read
            // 1. It then gives slot 7 state 12 and slot 4 state 6, clears +36 on both nodes and
            // advances. A non-zero +154 on slot 7 aborts to L48.
            L26: ;
            c.RA = 2149270456;
            func_801B21F0(c, m);
            c.V0 = a.ReadU8((uint)(c.S3 + 154));
            if (c.V0 != 0) {
                goto L48;
            }
            c.A0 = c.S0;
            c.RA = 2149270480;
            func_801B1DDC(c, m);
            if (c.V0 == 0) {
                c.V0 = 1;
                goto L67;
            }
            c.V0 = 1;
            c.V1 = a.ReadU16((uint)(c.S3 + 44));
            if (c.V1 != c.V0) {
                c.V0 = 12;
                goto L67;
            }
            c.V0 = 12;
            a.WriteU16((uint)(c.S3 + 44), (ushort)c.V0);
            c.V0 = 6;
            a.WriteU16((uint)(c.S2 + 796), (ushort)c.V0);
            a.WriteU8((uint)(c.S0 + 36), (byte)0);
            a.WriteU8((uint)(c.S4 + 36), (byte)0);
            goto L64;
            // Once func_801B1E5C succeeds, +137 becomes 3 and the step words are set: +8 = -65536
            // (65536 when +20 is set) and +12 = -393216. A distance under 256 then halves +8, and
            // under 192 zeroes it.
            L27: ;
            c.RA = 2149270536;
            func_801B21F0(c, m);
            c.V0 = a.ReadU8((uint)(c.S3 + 154));
            if (c.V0 != 0) {
                goto L48;
            }
            c.A0 = c.S0;
            c.RA = 2149270560;
            func_801B1E5C(c, m);
            if (c.V0 == 0) {
                c.V0 = 3;
                goto L67;
            }
            c.V0 = 3;
            a.WriteU8((uint)(c.S2 + 137), (byte)c.V0);
            a.WriteU8((uint)(c.S0 + 36), (byte)0);
            a.WriteU8((uint)(c.S4 + 36), (byte)0);
            c.V1 = a.ReadU16((uint)(c.S2 + 20));
            c.V0 = 4294901760;
            if (c.V1 == 0) {
                a.WriteU32((uint)(c.S2 + 8), c.V0);
            } else {
                a.WriteU32((uint)(c.S2 + 8), c.V0);
                c.V0 = 65536;
                a.WriteU32((uint)(c.S2 + 8), c.V0);
            }
            c.V0 = 2147942400;
            c.V0 = a.ReadU16((uint)(c.V0 + 12430));
            c.V1 = a.ReadU16((uint)(c.S2 + 2));
            c.V1 = (uint)(c.V0 + c.V1);
            c.V0 = a.ReadU16((uint)(c.S2 + 20));
            if (c.V0 == 0) {
                c.A2 = c.V1;
            } else {
                c.A2 = c.V1;
                c.V0 = 512;
                c.A2 = (uint)(c.V0 - c.V1);
            }
            c.V0 = c.A2 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.A0 < 256 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = (uint)((int)c.A0 < 192 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.A0 < 192 ? 1 : 0);
                c.V0 = a.ReadU32((uint)(c.S2 + 8));
                // Adding the sign bit before the arithmetic shift makes the halving round toward
                // zero, so -3 would become -1 rather than -2; -65536 becomes -32768 either way.
                c.V1 = c.V0 >> 31;
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU32((uint)(c.S2 + 8), c.V0);
                c.V0 = (uint)((int)c.A0 < 192 ? 1 : 0);
            }
            if (c.V0 == 0) {
                c.V1 = 4294574080;
            } else {
                c.V1 = 4294574080;
                a.WriteU32((uint)(c.S2 + 8), 0);
            }
            c.V0 = a.ReadU16((uint)(c.S2 + 46));
            a.WriteU32((uint)(c.S2 + 12), c.V1);
            goto L65;
            // Integrates as at L19, moves +144 toward -256 by 48 through func_801B163C, and calls
            // the routine at 2149259036 for both nodes. Once +12 exceeds -65536, slot 4 gets state
            // 6, +136 flips and the sub-state advances. Starting from -393216 this happens on the
            // 33rd pass (-393216 + 33*10240 = -55296).
            L28: ;
            c.V0 = a.ReadU32((uint)(c.S2 + 0));
            c.V1 = a.ReadU32((uint)(c.S2 + 8));
            c.A0 = a.ReadU32((uint)(c.S2 + 12));
            c.V0 = (uint)(c.V0 + c.V1);
            a.WriteU32((uint)(c.S2 + 0), c.V0);
            c.V0 = a.ReadU32((uint)(c.S2 + 4));
            c.V1 = a.ReadU32((uint)(c.S2 + 12));
            c.V0 = (uint)(c.V0 + c.A0);
            c.V1 = (uint)(c.V1 + 10240);
            a.WriteU32((uint)(c.S2 + 4), c.V0);
            a.WriteU32((uint)(c.S2 + 12), c.V1);
            c.RA = 2149270768;
            func_801B24CC(c, m);
            c.A0 = (uint)(c.S2 + 144);
            c.A1 = 4294967040;
            c.A2 = 48;
            c.RA = 2149270784;
            func_801B163C(c, m);
            c.A0 = c.S0;
            c.A1 = 4294967168;
            c.A2 = 256;
            c.A3 = 16;
            c.RA = 2149270804;
            Dispatcher.Call(c, m, 2149259036);
            c.A0 = c.S4;
            c.A1 = 4294966656;
            c.A2 = 640;
            c.A3 = 16;
            c.RA = 2149270824;
            Dispatcher.Call(c, m, 2149259036);
            c.V1 = a.ReadU32((uint)(c.S2 + 12));
            c.V0 = 4294901760;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 6;
            } else {
                c.V0 = 6;
                c.V1 = a.ReadU16((uint)(c.S2 + 46));
                a.WriteU16((uint)(c.S2 + 796), (ushort)c.V0);
                c.V0 = a.ReadU8((uint)(c.S2 + 136));
                c.V1 = (uint)(c.V1 + 1);
                c.V0 = c.V0 ^ 1;
                a.WriteU8((uint)(c.S2 + 136), (byte)c.V0);
                a.WriteU16((uint)(c.S2 + 46), (ushort)c.V1);
            }
            // Slot 3's signed +30 (+594) rises by 8 per pass while it is below 128, so from 0 it
            // stops at 128 after 16 passes.
            c.V0 = (uint)(short)a.ReadU16((uint)(c.S2 + 594));
            c.V1 = c.V0;
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = (uint)(c.V1 + 8);
                goto L67;
            }
            c.V0 = (uint)(c.V1 + 8);
            a.WriteU16((uint)(c.S2 + 594), (ushort)c.V0);
            goto L67;
            // Integrates again, moves +144 toward 256 by 32, and calls the routine at 2149259036
            // with (-384, -256, 24) for the active node and (-832, 704, 24) for the partner. Slot
            // 7's state is set to 13.
            L29: ;
            c.A0 = (uint)(c.S2 + 144);
            c.A1 = 256;
            c.A2 = 32;
            c.V0 = a.ReadU32((uint)(c.S2 + 0));
            c.V1 = a.ReadU32((uint)(c.S2 + 8));
            c.A3 = a.ReadU32((uint)(c.S2 + 12));
            c.V0 = (uint)(c.V0 + c.V1);
            a.WriteU32((uint)(c.S2 + 0), c.V0);
            c.V0 = a.ReadU32((uint)(c.S2 + 4));
            c.V1 = a.ReadU32((uint)(c.S2 + 12));
            c.V0 = (uint)(c.V0 + c.A3);
            c.V1 = (uint)(c.V1 + 10240);
            a.WriteU32((uint)(c.S2 + 4), c.V0);
            a.WriteU32((uint)(c.S2 + 12), c.V1);
            c.RA = 2149270964;
            func_801B163C(c, m);
            c.A0 = c.S0;
            c.A1 = 4294966912;
            c.A2 = 4294967040;
            c.A3 = 24;
            c.RA = 2149270984;
            Dispatcher.Call(c, m, 2149259036);
            c.A0 = c.S4;
            c.A1 = 4294966464;
            c.A2 = 704;
            c.A3 = 24;
            c.RA = 2149271004;
            Dispatcher.Call(c, m, 2149259036);
            c.V0 = 13;
            a.WriteU16((uint)(c.S3 + 44), (ushort)c.V0);
            c.RA = 2149271016;
            func_801B24CC(c, m);
            // When the active node's +38 becomes non-zero, the pointer at 2147745792-14400 is
            // called with 1 and the one at -14372 with 1597. Slot 7 then gets state 14, +34 grows
            // by the func_801B2178 result, +137 clears, slot 4 gets state 3 and the sub-state
            // advances.
            c.A0 = c.S0;
            c.RA = 2149271024;
            func_801B2178(c, m);
            c.V1 = a.ReadU16((uint)(c.S0 + 38));
            if (c.V1 == 0) {
                c.S1 = c.V0;
            } else {
                c.S1 = c.V0;
                c.V0 = 2147745792;
                c.V0 = a.ReadU32((uint)(c.V0 - 14400));
                c.A0 = 1;
                c.RA = 2149271060;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2147745792;
                c.V0 = a.ReadU32((uint)(c.V0 - 14372));
                c.A0 = 1597;
                c.RA = 2149271080;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 14;
                a.WriteU16((uint)(c.S3 + 44), (ushort)c.V0);
                c.V0 = a.ReadU16((uint)(c.S0 + 34));
                c.V0 = (uint)(c.S1 + c.V0);
                a.WriteU16((uint)(c.S0 + 34), (ushort)c.V0);
                c.V0 = a.ReadU16((uint)(c.S2 + 46));
                c.V1 = 3;
                a.WriteU8((uint)(c.S2 + 137), (byte)0);
                a.WriteU16((uint)(c.S2 + 796), (ushort)c.V1);
                c.V0 = (uint)(c.V0 + 1);
                a.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
            }
            // Slot 3's +30 then drops by 64 per pass until it is below -511. Starting from 128 it
            // stops at -512 after 10 passes.
            c.V0 = (uint)(short)a.ReadU16((uint)(c.S2 + 594));
            c.V1 = c.V0;
            c.V0 = (uint)((int)c.V0 < -511 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = (uint)(c.V1 - 64);
                goto L67;
            }
            c.V0 = (uint)(c.V1 - 64);
            a.WriteU16((uint)(c.S2 + 594), (ushort)c.V0);
            goto L67;
            // When func_801B1EDC reports non-zero, the +36 bytes clear and the sub-state advances.
            // Meanwhile slot 3's +30 falls by 256 per pass while positive and is pinned at 0
            // otherwise, so -512 snaps to 0 on the first pass.
            L30: ;
            c.A0 = c.S0;
            c.RA = 2149271168;
            func_801B1EDC(c, m);
            if (c.V0 != 0) {
                a.WriteU8((uint)(c.S0 + 36), (byte)0);
                a.WriteU8((uint)(c.S4 + 36), (byte)0);
                c.V0 = a.ReadU16((uint)(c.S2 + 46));
                c.V0 = (uint)(c.V0 + 1);
                a.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
            }
            c.RA = 2149271208;
            func_801B21F0(c, m);
            c.V0 = (uint)(short)a.ReadU16((uint)(c.S2 + 594));
            if ((int)c.V0 <= 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = (uint)(c.V1 - 256);
                a.WriteU16((uint)(c.S2 + 594), (ushort)c.V0);
                goto L67;
            }
            a.WriteU16((uint)(c.S2 + 594), (ushort)0);
            goto L67;
            // Ends the sequence: slot 7 gets state 2, slot 3 gets state 1, +137 clears, and
            // func_801B1590 receives 10.
            L31: ;
            c.A0 = 10;
            c.V0 = 2;
            a.WriteU16((uint)(c.S3 + 44), (ushort)c.V0);
            c.V0 = 1;
            a.WriteU8((uint)(c.S2 + 137), (byte)0);
            a.WriteU16((uint)(c.S2 + 608), (ushort)c.V0);
            c.RA = 2149271272;
            func_801B1590(c, m);
            c.A2 = 0;
            goto L68;
            // Sub-state 0 (L33) sets up a repeat limit. Sub-state 1 steps +144 toward a table
            // value, sub-state 2 (L34) steps toward the companion value and moves the index on,
            // and other values go to L39, where 3 ends the sequence via L43.
            L32: ;
            c.RA = 2149271288;
            func_801B21F0(c, m);
            c.V1 = a.ReadU16((uint)(c.S2 + 46));
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = 6;
                        goto L33;
                    }
                    c.V0 = 6;
                    c.A2 = 0;
                    goto L68;
                }
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.A0 = (uint)(c.S2 + 144);
                    goto L34;
                }
                c.A0 = (uint)(c.S2 + 144);
                c.V0 = 3;
                goto L39;
                L33: ;
                a.WriteU16((uint)(c.S2 + 1360), (ushort)c.V0);
                // The divisor is the signed halfword at +2244 of the structure pointed to by
                // 2147745792-14328, divided by 4 rounding toward zero (3 is added first when it is
                // negative), plus 1; slot 3's signed +62 (+626) is then divided by it. For
                // example, 10 gives 2, plus 1 = 3, and a +62 of 7 gives S1 = 2. Values from -4 to
                // -7 produce a divisor of 0, which calls Bios.Break.
                c.V0 = 2147745792;
                c.V0 = a.ReadU32((uint)(c.V0 - 14328));
                c.V0 = (uint)(short)a.ReadU16((uint)(c.V0 + 2244));
                c.V1 = (uint)(short)a.ReadU16((uint)(c.S2 + 626));
                if ((int)c.V0 >= 0) {
                    c.A2 = 0;
                } else {
                    c.A2 = 0;
                    c.V0 = (uint)(c.V0 + 3);
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = (uint)(c.V0 + 1);
                if (c.V0 != 0) {
                    // The int.MinValue divided by -1 case is handled before the division so C# int
                    // division cannot throw OverflowException. LO and HI keep their previous
                    // values when the divisor is zero.
                    if (c.V1 == 2147483648 && c.V0 == uint.MaxValue) {
                        c.LO = 2147483648;
                        c.HI = 0;
                    } else {
                        c.LO = (uint)((int)c.V1 / (int)c.V0);
                        c.HI = (uint)((int)c.V1 % (int)c.V0);
                    }
                }
                if (c.V0 == 0) {
                    Bios.Break(c, m);
                }
                c.At = 4294967295;
                if (c.V0 != c.At) {
                    c.At = 2147483648;
                } else {
                    c.At = 2147483648;
                    if (c.V1 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                // +170 = 3 - S1 is the limit for the index +168, which starts at 0 and is mirrored
                // into slot 3's +168 (+732). +169 is cleared so that sub-state 1 waits for it to
                // be set. With S1 = 2 the limit is 1; a quotient of 5 wraps the byte to 254.
                c.S1 = c.LO;
                c.V0 = 2;
                a.WriteU16((uint)(c.S2 + 608), (ushort)c.V0);
                c.V0 = a.ReadU16((uint)(c.S2 + 46));
                a.WriteU8((uint)(c.S2 + 168), (byte)0);
                c.V1 = a.ReadU8((uint)(c.S2 + 168));
                a.WriteU8((uint)(c.S2 + 169), (byte)0);
                c.V0 = (uint)(c.V0 + 1);
                a.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
                c.V0 = 3;
                a.WriteU8((uint)(c.S2 + 732), (byte)c.V1);
                c.V0 = (uint)(c.V0 - c.S1);
                a.WriteU8((uint)(c.S2 + 170), (byte)c.V0);
                goto L68;
            }
            // Sub-state 1: each 8-byte entry of the table at 2149056512+4556 holds two signed
            // halfwords; the first is used here and the second at L34. Index 2 reads from +4572.
            // func_801B163C moves +144 toward the value by 16, and the sub-state advances once
            // byte +169 is non-zero.
            c.V0 = a.ReadU8((uint)(c.S2 + 168));
            c.A0 = (uint)(c.S2 + 144);
            c.V0 = c.V0 << 3;
            c.At = 2149056512;
            c.At = (uint)(c.At + c.V0);
            c.A1 = (uint)(short)a.ReadU16((uint)(c.At + 4556));
            c.A2 = 16;
            c.RA = 2149271520;
            func_801B163C(c, m);
            c.V0 = a.ReadU8((uint)(c.S2 + 169));
            if (c.V0 != 0) {
                goto L64;
            }
            goto L67;
            // When +169 is set, +137 clears and the handler exits. Otherwise the index +168
            // increments, and if the new index is odd with a distance under 248 it jumps to 8. An
            // index above +170 advances to sub-state 3. Otherwise slot 3 gets state 2, its +169
            // (+733) is cleared, its +168 takes the index, and the sub-state steps back to 1 to
            // repeat the approach for the next entry.
            L34: ;
            c.V0 = a.ReadU8((uint)(c.S2 + 168));
            c.V0 = c.V0 << 3;
            c.At = 2149056512;
            c.At = (uint)(c.At + c.V0);
            // +4558 lies two bytes after +4556, so this reads the second halfword of the same
            // 8-byte entry used in sub-state 1.
            c.A1 = (uint)(short)a.ReadU16((uint)(c.At + 4558));
            c.A2 = 16;
            c.RA = 2149271576;
            func_801B163C(c, m);
            c.V0 = a.ReadU8((uint)(c.S2 + 169));
            if (c.V0 != 0) {
                a.WriteU8((uint)(c.S2 + 137), (byte)0);
                goto L67;
            }
            a.WriteU8((uint)(c.S2 + 137), (byte)0);
            c.V0 = a.ReadU8((uint)(c.S2 + 168));
            c.A0 = (uint)(c.V0 + 1);
            a.WriteU8((uint)(c.S2 + 168), (byte)c.A0);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16((uint)(c.V1 + 12430));
            c.V0 = a.ReadU16((uint)(c.S2 + 2));
            c.V1 = (uint)(c.V1 + c.V0);
            c.V0 = a.ReadU16((uint)(c.S2 + 20));
            if (c.V0 == 0) {
                c.A2 = c.V1;
            } else {
                c.A2 = c.V1;
                c.V0 = 512;
                c.A2 = (uint)(c.V0 - c.V1);
            }
            // Example: the index becomes 3 (odd) with a distance of 200, so it is forced to 8,
            // which exceeds a limit of 3 and ends the repetition.
            c.V0 = c.A0 & 1;
            if (c.V0 == 0) {
                c.V0 = c.A2 << 16;
            } else {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 248 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 8;
                } else {
                    c.V0 = 8;
                    a.WriteU8((uint)(c.S2 + 168), (byte)c.V0);
                }
            }
            c.V1 = a.ReadU8((uint)(c.S2 + 168));
            c.V0 = a.ReadU8((uint)(c.S2 + 170));
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 2;
                goto L64;
            }
            c.V0 = 2;
            a.WriteU16((uint)(c.S2 + 608), (ushort)c.V0);
            c.V0 = a.ReadU16((uint)(c.S2 + 46));
            c.V1 = a.ReadU8((uint)(c.S2 + 168));
            a.WriteU8((uint)(c.S2 + 733), (byte)0);
            c.V0 = (uint)(c.V0 - 1);
            a.WriteU8((uint)(c.S2 + 732), (byte)c.V1);
            a.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
            goto L67;
            // Uses the same divisor as L33 to set +173 = 3 minus the quotient, copied into slot
            // 3's +173 (+737). Sub-state 0 also clears +172 and slot 3's +172 (+736) and +46
            // (+610), and gives slot 7 state 6 and slot 3 state 4. Sub-state 1 advances once +172
            // becomes non-zero, sub-state 2 advances while +172 is zero, and sub-state 3 ends via
            // L43.
            L35: ;
            c.RA = 2149271748;
            func_801B21F0(c, m);
            c.V1 = a.ReadU16((uint)(c.S2 + 46));
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A2 = 0;
                        goto L36;
                    }
                    c.A2 = 0;
                    goto L68;
                }
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    goto L37;
                }
                c.V0 = 3;
                goto L39;
                L36: ;
                a.WriteU8((uint)(c.S2 + 172), (byte)0);
                c.V0 = 2147745792;
                c.V0 = a.ReadU32((uint)(c.V0 - 14328));
                c.V0 = (uint)(short)a.ReadU16((uint)(c.V0 + 2244));
                c.V1 = (uint)(short)a.ReadU16((uint)(c.S2 + 626));
                if ((int)c.V0 < 0) {
                    c.V0 = (uint)(c.V0 + 3);
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = (uint)(c.V0 + 1);
                if (c.V0 != 0) {
                    if (c.V1 == 2147483648 && c.V0 == uint.MaxValue) {
                        c.LO = 2147483648;
                        c.HI = 0;
                    } else {
                        c.LO = (uint)((int)c.V1 / (int)c.V0);
                        c.HI = (uint)((int)c.V1 % (int)c.V0);
                    }
                }
                if (c.V0 == 0) {
                    Bios.Break(c, m);
                }
                c.At = 4294967295;
                if (c.V0 != c.At) {
                    c.At = 2147483648;
                } else {
                    c.At = 2147483648;
                    if (c.V1 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                c.S1 = c.LO;
                c.V0 = 6;
                a.WriteU16((uint)(c.S2 + 1360), (ushort)c.V0);
                c.V0 = 4;
                a.WriteU16((uint)(c.S2 + 608), (ushort)c.V0);
                c.V0 = 3;
                a.WriteU16((uint)(c.S2 + 610), (ushort)0);
                a.WriteU8((uint)(c.S2 + 736), (byte)0);
                c.V0 = (uint)(c.V0 - c.S1);
                a.WriteU8((uint)(c.S2 + 173), (byte)c.V0);
                c.V0 = a.ReadU16((uint)(c.S2 + 46));
                c.V1 = a.ReadU8((uint)(c.S2 + 173));
                c.V0 = (uint)(c.V0 + 1);
                a.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
                a.WriteU8((uint)(c.S2 + 737), (byte)c.V1);
                goto L68;
            }
            c.V0 = a.ReadU8((uint)(c.S2 + 172));
            if (c.V0 != 0) {
                goto L64;
            }
            goto L67;
            L37: ;
            c.V0 = a.ReadU8((uint)(c.S2 + 172));
            if (c.V0 == 0) {
                goto L64;
            }
            c.A2 = 0;
            goto L68;
            // Sub-state 0 (L40) gives slot 7 state 7 and advances. Sub-state 1 (L41) runs
            // func_801B1F5C on the active node and func_801B2178 on its partner. Once the
            // partner's +38 is set, it calls the pointer with 1607, adds the result to the
            // partner's +34, clears +36 on both nodes, gives slot 3 state 5, sets +153 and
            // advances.
            L38: ;
            c.V0 = a.ReadU8((uint)(c.S2 + 136));
            if (c.V0 == 0) {
                c.S0 = a.ReadU32((uint)(c.S2 + 128));
            } else {
                c.S0 = a.ReadU32((uint)(c.S2 + 132));
            }
            c.S4 = a.ReadU32((uint)(c.S0 + 24));
            c.RA = 2149272052;
            func_801B21F0(c, m);
            c.V1 = a.ReadU16((uint)(c.S2 + 46));
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L41;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.V1 = 7;
                    goto L40;
                }
                c.V1 = 7;
                c.A2 = 0;
                goto L68;
            }
            c.V0 = 2;
            if (c.V1 == c.V0) {
                c.V0 = 3;
                goto L42;
            }
            c.V0 = 3;
            // Shared test for the last sub-state: V1 holds the sub-state and V0 holds 3, so only
            // sub-state 3 reaches L43 and any other value exits.
            L39: ;
            if (c.V1 == c.V0) {
                c.V0 = 1;
                goto L43;
            }
            c.V0 = 1;
            c.A2 = 0;
            goto L68;
            L40: ;
            c.V0 = a.ReadU16((uint)(c.S2 + 46));
            a.WriteU16((uint)(c.S2 + 1360), (ushort)c.V1);
            goto L65;
            L41: ;
            c.A0 = c.S0;
            c.RA = 2149272140;
            func_801B1F5C(c, m);
            c.RA = 2149272148;
            func_801B21F0(c, m);
            c.A0 = c.S4;
            c.RA = 2149272156;
            func_801B2178(c, m);
            c.V1 = a.ReadU16((uint)(c.S4 + 38));
            if (c.V1 == 0) {
                c.S1 = c.V0;
                goto L67;
            }
            c.S1 = c.V0;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32((uint)(c.V0 - 14372));
            c.A0 = 1607;
            c.RA = 2149272192;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU16((uint)(c.S4 + 34));
            c.V0 = (uint)(c.S1 + c.V0);
            a.WriteU16((uint)(c.S4 + 34), (ushort)c.V0);
            c.V0 = 5;
            a.WriteU8((uint)(c.S0 + 36), (byte)0);
            a.WriteU8((uint)(c.S4 + 36), (byte)0);
            a.WriteU16((uint)(c.S2 + 608), (ushort)c.V0);
            c.V0 = a.ReadU16((uint)(c.S2 + 46));
            c.V1 = 1;
            a.WriteU8((uint)(c.S2 + 153), (byte)c.V1);
            goto L65;
            // Sub-state 2 moves +144 toward -256 by 16 and advances only while +153 is 0, waiting
            // otherwise.
            L42: ;
            c.A0 = (uint)(c.S2 + 144);
            c.A1 = 4294967040;
            c.A2 = 16;
            c.RA = 2149272256;
            func_801B163C(c, m);
            c.V0 = a.ReadU8((uint)(c.S2 + 153));
            if (c.V0 == 0) {
                goto L64;
            }
            c.A2 = 0;
            goto L68;
            // Gives slot 3 state 1 (V0 arrives holding 1) and slot 7 state 2, then func_801B1590
            // receives 10.
            L43: ;
            c.A0 = 10;
            a.WriteU16((uint)(c.S2 + 608), (ushort)c.V0);
            c.V0 = 2;
            a.WriteU16((uint)(c.S2 + 1360), (ushort)c.V0);
            c.RA = 2149272300;
            func_801B1590(c, m);
            c.A2 = 0;
            goto L68;
            // Sub-state 0 (L45) gives slot 7 state 8 and slot 4 state 4. Sub-state 1 runs three
            // movers on every pass: func_801B163C on +144 toward -256 by 48, then the routine at
            // 2149259036 once for each node.
            L44: ;
            c.V0 = a.ReadU8((uint)(c.S2 + 136));
            if (c.V0 == 0) {
                c.S0 = a.ReadU32((uint)(c.S2 + 128));
            } else {
                c.S0 = a.ReadU32((uint)(c.S2 + 132));
            }
            c.S4 = a.ReadU32((uint)(c.S0 + 24));
            c.RA = 2149272356;
            func_801B21F0(c, m);
            c.V1 = a.ReadU16((uint)(c.S2 + 46));
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = 8;
                        goto L45;
                    }
                    c.V0 = 8;
                    c.A2 = 0;
                    goto L68;
                }
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 2;
                    goto L46;
                }
                c.V0 = 2;
                c.A2 = 0;
                goto L68;
                L45: ;
                a.WriteU16((uint)(c.S2 + 1360), (ushort)c.V0);
                c.V0 = a.ReadU16((uint)(c.S2 + 46));
                c.V1 = 4;
                a.WriteU16((uint)(c.S2 + 796), (ushort)c.V1);
                goto L65;
            }
            c.A0 = (uint)(c.S2 + 144);
            c.A1 = 4294967040;
            c.A2 = 48;
            c.RA = 2149272452;
            func_801B163C(c, m);
            c.S1 = c.V0;
            c.A0 = c.S0;
            c.A1 = 4294967232;
            c.A2 = 64;
            c.A3 = 32;
            c.RA = 2149272476;
            Dispatcher.Call(c, m, 2149259036);
            // The three return values are summed, and the sequence continues only when the total
            // is exactly 3.
            c.S1 = (uint)(c.S1 + c.V0);
            c.A0 = c.S4;
            c.A1 = 4294967040;
            c.A2 = 256;
            c.A3 = 32;
            c.RA = 2149272500;
            Dispatcher.Call(c, m, 2149259036);
            c.S1 = (uint)(c.S1 + c.V0);
            c.V0 = 3;
            if (c.S1 != c.V0) {
                c.A2 = 0;
                goto L68;
            }
            c.A2 = 0;
            // The active node's +30 then shifts by 48, down when +20 is set and up otherwise.
            // func_801B21F0 runs, +20 flips between 0 and 1, and the sub-state advances. Sub-state
            // 2 (L46) gives slot 7 state 2 and slot 4 state 3 and passes 3 to func_801B1590.
            c.V0 = a.ReadU16((uint)(c.S2 + 20));
            if (c.V0 != 0) {
                c.V0 = a.ReadU16((uint)(c.S0 + 30));
                c.V0 = (uint)(c.V0 - 48);
            } else {
                c.V0 = a.ReadU16((uint)(c.S0 + 30));
                c.V0 = (uint)(c.V0 + 48);
            }
            a.WriteU16((uint)(c.S0 + 30), (ushort)c.V0);
            c.RA = 2149272564;
            func_801B21F0(c, m);
            c.V1 = a.ReadU16((uint)(c.S2 + 46));
            c.V0 = a.ReadU16((uint)(c.S2 + 20));
            c.V1 = (uint)(c.V1 + 1);
            // XOR with 1 toggles only bit 0, so a +20 of 0 or 1 swaps. This is the flag that
            // selects the mirrored 512-minus distance elsewhere.
            c.V0 = c.V0 ^ 1;
            a.WriteU16((uint)(c.S2 + 20), (ushort)c.V0);
            a.WriteU16((uint)(c.S2 + 46), (ushort)c.V1);
            goto L67;
            L46: ;
            c.A0 = 3;
            a.WriteU16((uint)(c.S2 + 1360), (ushort)c.V0);
            c.V0 = 3;
            a.WriteU16((uint)(c.S2 + 796), (ushort)c.V0);
            c.RA = 2149272612;
            func_801B1590(c, m);
            c.A2 = 0;
            goto L68;
            // Sub-state 0 requires a distance under 385. It then gives slot 7 state 15, slot 4
            // state 9 and slot 3 state 7, clears +138, advances and falls into L50 in the same
            // call; otherwise L48 runs. L48 is the shared exit that passes 10 to func_801B1590.
            L47: ;
            c.V0 = a.ReadU16((uint)(c.S2 + 46));
            if (c.V0 != 0) {
                goto L50;
            }
            c.V0 = 2147942400;
            c.V0 = a.ReadU16((uint)(c.V0 + 12430));
            c.V1 = a.ReadU16((uint)(c.S2 + 2));
            c.V1 = (uint)(c.V0 + c.V1);
            c.V0 = a.ReadU16((uint)(c.S2 + 20));
            if (c.V0 == 0) {
                c.A2 = c.V1;
            } else {
                c.A2 = c.V1;
                c.V0 = 512;
                c.A2 = (uint)(c.V0 - c.V1);
            }
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 385 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 15;
                goto L49;
            }
            c.V0 = 15;
            L48: ;
            c.A0 = 10;
            c.RA = 2149272708;
            func_801B1590(c, m);
            c.A2 = 0;
            goto L68;
            L49: ;
            c.V1 = a.ReadU16((uint)(c.S2 + 46));
            a.WriteU16((uint)(c.S2 + 1360), (ushort)c.V0);
            c.V0 = 9;
            a.WriteU16((uint)(c.S2 + 796), (ushort)c.V0);
            c.V0 = 7;
            a.WriteU16((uint)(c.S2 + 608), (ushort)c.V0);
            a.WriteU8((uint)(c.S2 + 138), (byte)0);
            c.V1 = (uint)(c.V1 + 1);
            a.WriteU16((uint)(c.S2 + 46), (ushort)c.V1);
            // Runs the same event step as L15 using func_801B19FC and func_801B1950. After an
            // event, a distance under 385 with fewer than two events flips the active node.
            // Otherwise +138 clears, func_801B1590 receives 10 and slot 4's state becomes 3.
            L50: ;
            c.V0 = a.ReadU8((uint)(c.S2 + 136));
            if (c.V0 == 0) {
                c.S0 = a.ReadU32((uint)(c.S2 + 128));
            } else {
                c.S0 = a.ReadU32((uint)(c.S2 + 132));
            }
            c.A0 = c.S0;
            c.RA = 2149272792;
            func_801B19FC(c, m);
            c.S0 = a.ReadU32((uint)(c.S0 + 24));
            c.A0 = c.S0;
            c.RA = 2149272804;
            func_801B1950(c, m);
            c.RA = 2149272812;
            func_801B21F0(c, m);
            c.A0 = c.S0;
            c.RA = 2149272820;
            func_801B2178(c, m);
            c.S1 = c.V0;
            c.V0 = a.ReadU16((uint)(c.S0 + 38));
            c.S4 = a.ReadU32((uint)(c.S0 + 24));
            if (c.V0 == 0) {
                c.A2 = 0;
                goto L68;
            }
            c.A2 = 0;
            c.V0 = a.ReadU32((uint)(c.S0 + 20));
            c.V1 = a.ReadU32((uint)(c.S4 + 20));
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                goto L68;
            }
            c.V0 = 2147745792;
            c.V0 = a.ReadU32((uint)(c.V0 - 14372));
            c.A0 = 1607;
            c.RA = 2149272884;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU8((uint)(c.S2 + 138));
            c.V0 = (uint)(c.V0 + 1);
            a.WriteU8((uint)(c.S2 + 138), (byte)c.V0);
            c.V0 = a.ReadU16((uint)(c.S0 + 34));
            a.WriteU8((uint)(c.S0 + 36), (byte)0);
            c.V0 = (uint)(c.S1 + c.V0);
            a.WriteU16((uint)(c.S0 + 34), (ushort)c.V0);
            a.WriteU8((uint)(c.S4 + 36), (byte)0);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16((uint)(c.V1 + 12430));
            c.V0 = a.ReadU16((uint)(c.S2 + 2));
            c.V1 = (uint)(c.V1 + c.V0);
            c.V0 = a.ReadU16((uint)(c.S2 + 20));
            if (c.V0 == 0) {
                c.A2 = c.V1;
            } else {
                c.A2 = c.V1;
                c.V0 = 512;
                c.A2 = (uint)(c.V0 - c.V1);
            }
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 385 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = a.ReadU8((uint)(c.S2 + 138));
                c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    goto L61;
                }
            }
            c.A0 = 10;
            a.WriteU8((uint)(c.S2 + 138), (byte)0);
            c.RA = 2149273016;
            func_801B1590(c, m);
            c.V0 = 3;
            a.WriteU16((uint)(c.S2 + 796), (ushort)c.V0);
            goto L67;
            // Third jump table, at 2149253120-27284, for sub-states below 9; larger values go to
            // L67. S0 is the active node chosen by +136.
            L51: ;
            c.RA = 2149273036;
            func_801B21F0(c, m);
            c.V0 = a.ReadU8((uint)(c.S2 + 136));
            if (c.V0 == 0) {
                c.S0 = a.ReadU32((uint)(c.S2 + 128));
            } else {
                c.S0 = a.ReadU32((uint)(c.S2 + 132));
            }
            c.V1 = a.ReadU16((uint)(c.S2 + 46));
            c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L67;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149253120;
            c.At = (uint)(c.At + c.V0);
            c.V0 = a.ReadU32((uint)(c.At - 27284));
            switch (c.V0) {
                case 2149273112: goto L52;
                case 2149273280: goto L53;
                case 2149273364: goto L54;
                case 2149273668: goto L57;
                case 2149273828: goto L58;
                case 2149273892: goto L59;
                case 2149274060: goto L60;
                case 2149274292: goto L62;
                case 2149274420: goto L66;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
            // Sets bit 256 on +52 of slots 1 to 9, starting at +240 (slot 1's +52). S0 is then
            // reused to hold the address 2147745792-14372, and the pointer stored there is
            // reloaded before each call.
            L52: ;
            c.S1 = 0;
            c.V1 = (uint)(c.S2 + 240);
            while (true) {
                Poll(c, m);
                c.V0 = a.ReadU32((uint)c.V1);
                c.S1 = (uint)(c.S1 + 1);
                c.V0 = (uint)(c.V0 | 256);
                a.WriteU32((uint)c.V1, c.V0);
                c.V0 = (uint)((int)c.S1 < 9 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.V1 = (uint)(c.V1 + 188);
            }
            c.V1 = (uint)(c.V1 + 188);
            c.S0 = (uint)(2147745792 - 14372);
            c.V0 = a.ReadU32((uint)(c.S0 + 0));
            c.A0 = 146;
            c.RA = 2149273172;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32((uint)(c.S0 + 0));
            c.A0 = 2073;
            c.RA = 2149273188;
            Dispatcher.Call(c, m, c.V0);
            // Gives slot 3 state 5 and slot 4 state 9 with both +46 cleared, stores 791 in the
            // word at 2148073472+30992, and calls the pointer at -14272 with A0 = A1 = 1. It then
            // clears +155, sets the countdown +148 to 96, makes one more call with 1990 and
            // advances.
            c.A0 = 1;
            c.V0 = 5;
            a.WriteU16((uint)(c.S2 + 608), (ushort)c.V0);
            c.V0 = 9;
            a.WriteU16((uint)(c.S2 + 610), (ushort)0);
            a.WriteU16((uint)(c.S2 + 798), (ushort)0);
            a.WriteU16((uint)(c.S2 + 796), (ushort)c.V0);
            c.V1 = 2147745792;
            c.V1 = a.ReadU32((uint)(c.V1 - 14272));
            c.V0 = 791;
            c.At = 2148073472;
            a.WriteU32((uint)(c.At + 30992), c.V0);
            c.A1 = 1;
            c.RA = 2149273244;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = 96;
            a.WriteU8((uint)(c.S2 + 155), (byte)0);
            a.WriteU16((uint)(c.S2 + 148), (ushort)c.V0);
            c.V0 = a.ReadU32((uint)c.S0);
            c.A0 = 1990;
            c.RA = 2149273272;
            Dispatcher.Call(c, m, c.V0);
            goto L64;
            // Runs func_801B1F5C on the active node and func_801B2178 on its partner. When the
            // partner's +38 is set, its +34 grows by the result, +36 clears on both nodes and the
            // sub-state advances. Either way execution falls into L54 in the same call.
            L53: ;
            c.A0 = c.S0;
            c.RA = 2149273288;
            func_801B1F5C(c, m);
            c.RA = 2149273296;
            func_801B21F0(c, m);
            c.S4 = a.ReadU32((uint)(c.S0 + 24));
            c.A0 = c.S4;
            c.RA = 2149273308;
            func_801B2178(c, m);
            c.V1 = a.ReadU16((uint)(c.S4 + 38));
            if (c.V1 == 0) {
                c.S1 = c.V0;
            } else {
                c.S1 = c.V0;
                c.V0 = a.ReadU16((uint)(c.S4 + 34));
                c.V0 = (uint)(c.S1 + c.V0);
                a.WriteU16((uint)(c.S4 + 34), (ushort)c.V0);
                a.WriteU8((uint)(c.S0 + 36), (byte)0);
                a.WriteU8((uint)(c.S4 + 36), (byte)0);
                c.V0 = a.ReadU16((uint)(c.S2 + 46));
                c.V0 = (uint)(c.V0 + 1);
                a.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
            }
            // Counts +148 down by one per call while moving +144: odd counts aim 24 below its
            // current value and even counts 24 above. On even counts that are multiples of 8, the
            // pointer is also called with 1621, and the routine at 2149317988 is called with A0 =
            // 2148007936-10152 and A1 = A0+6016.
            L54: ;
            c.V1 = a.ReadU16((uint)(c.S2 + 148));
            c.V0 = (uint)(c.V1 & 1);
            if (c.V0 != 0) {
                c.A2 = 24;
            } else {
                c.A2 = 24;
                c.V0 = (uint)(c.V1 & 7);
                if (c.V0 == 0) {
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32((uint)(c.V0 - 14372));
                    c.A0 = 1621;
                    c.RA = 2149273416;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.A0 = (uint)(2148007936 - 10152);
                c.A1 = (uint)(c.A0 + 6016);
                c.RA = 2149273432;
                Dispatcher.Call(c, m, 2149317988);
                c.S3 = c.V0;
                if (c.S3 == 0) {
                    c.A0 = (uint)(c.S2 + 144);
                } else {
                    c.A0 = (uint)(c.S2 + 144);
                    // A random number of hops, 0 to 15 (Random_bo0 & 15), along the list from +124
                    // picks a node. Its halfwords +8 and +10 become S3's +2 and +6. The do-while
                    // runs V1 times, so V1 = 5 lands five links past the head. A second random bit
                    // picks 71 (odd) or 6 (even) for the routine at 2149312340, and with 71 S3's
                    // +48 is set to 1.
                    c.S0 = a.ReadU32((uint)(c.S2 + 124));
                    c.S1 = 0;
                    c.RA = 2149273456;
                    Random_bo0(c, m);
                    c.V0 = c.V0 & 15;
                    if ((int)c.V0 <= 0) {
                        c.V1 = c.V0;
                    } else {
                        c.V1 = c.V0;
                        do {
                            Poll(c, m);
                            c.S0 = a.ReadU32((uint)c.S0);
                            c.S1 = (uint)(c.S1 + 1);
                            c.V0 = (uint)((int)c.S1 < (int)c.V1 ? 1 : 0);
                        } while (c.V0 != 0);
                    }
                    c.S1 = a.ReadU16((uint)(c.S0 + 10));
                    c.S0 = a.ReadU16((uint)(c.S0 + 8));
                    c.RA = 2149273504;
                    Random_bo0(c, m);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0) {
                        c.A0 = 71;
                    } else {
                        c.A0 = 71;
                        c.A1 = c.S3;
                        c.RA = 2149273524;
                        Dispatcher.Call(c, m, 2149312340);
                        c.V0 = 1;
                        a.WriteU16((uint)(c.S3 + 48), (ushort)c.V0);
                        goto L55;
                    }
                    c.A0 = 6;
                    c.A1 = c.S3;
                    c.RA = 2149273548;
                    Dispatcher.Call(c, m, 2149312340);
                    L55: ;
                    // S3's +48 is then ORed with the low halfword of the global at
                    // 2149384192-6804, plus 16, shifted into the high byte. With 160 this ORs in
                    // 176<<8 = 45056.
                    c.V1 = 2149384192;
                    c.V1 = a.ReadU16((uint)(c.V1 - 6804));
                    c.V0 = a.ReadU16((uint)(c.S3 + 48));
                    a.WriteU16((uint)(c.S3 + 2), (ushort)c.S0);
                    a.WriteU16((uint)(c.S3 + 6), (ushort)c.S1);
                    c.V1 = (uint)(c.V1 + 16);
                    c.V1 = c.V1 << 8;
                    c.V0 = (uint)(c.V0 | c.V1);
                    a.WriteU16((uint)(c.S3 + 48), (ushort)c.V0);
                    c.A0 = (uint)(c.S2 + 144);
                }
                c.A1 = a.ReadU16((uint)(c.S2 + 144));
                c.A2 = 24;
                c.A1 = (uint)(c.A1 + 24);
                goto L56;
            }
            c.A0 = (uint)(c.S2 + 144);
            c.A1 = a.ReadU16((uint)(c.S2 + 144));
            c.A1 = (uint)(c.A1 - 24);
            L56: ;
            // BO0_ApproachTarget receives the sign-extended target in A1 and a step of 24 in A2.
            // The sub-state advances when the low 16 bits of +148 reach zero, which takes 96 calls
            // from 96.
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149273632;
            BO0_ApproachTarget(c, m);
            c.V0 = a.ReadU16((uint)(c.S2 + 148));
            c.V0 = (uint)(c.V0 - 1);
            a.WriteU16((uint)(c.S2 + 148), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0) {
                goto L64;
            }
            c.A2 = 0;
            goto L68;
            // Reconfigures the slots for the next phase: slot 3 gets state 8, slot 4 state 5, slot
            // 7 state 10, and slots 8 and 9 state 3, with +46 cleared on slots 3, 4, 7, 8 and 9.
            // Slot 10 (+1880) is destroyed and refilled with number 60, its +20 copies the
            // record's, and the node kept at +156 is passed to func_801B13A8.
            L57: ;
            c.S3 = (uint)(c.S2 + 1880);
            c.A0 = c.S3;
            c.V0 = 8;
            a.WriteU16((uint)(c.S2 + 608), (ushort)c.V0);
            c.V0 = 5;
            a.WriteU16((uint)(c.S2 + 796), (ushort)c.V0);
            c.V0 = 10;
            a.WriteU16((uint)(c.S2 + 1360), (ushort)c.V0);
            c.V0 = 3;
            a.WriteU16((uint)(c.S2 + 610), (ushort)0);
            a.WriteU16((uint)(c.S2 + 798), (ushort)0);
            a.WriteU16((uint)(c.S2 + 1362), (ushort)0);
            a.WriteU16((uint)(c.S2 + 1738), (ushort)0);
            a.WriteU16((uint)(c.S2 + 1736), (ushort)c.V0);
            a.WriteU16((uint)(c.S2 + 1550), (ushort)0);
            a.WriteU16((uint)(c.S2 + 1548), (ushort)c.V0);
            c.RA = 2149273736;
            DestroyEntity_bo0(c, m);
            c.A0 = 60;
            c.A1 = c.S2;
            c.A2 = c.S3;
            c.RA = 2149273752;
            Dispatcher.Call(c, m, 2149312456);
            c.S0 = a.ReadU32((uint)(c.S2 + 156));
            c.V0 = a.ReadU16((uint)(c.S2 + 20));
            c.A0 = c.S0;
            a.WriteU16((uint)(c.S2 + 1900), (ushort)c.V0);
            c.RA = 2149273772;
            func_801B13A8(c, m);
            // Calls the pointer at 2147745792-14352 with the signed +2 and +6, this record, and
            // byte +25 in A0-A3, plus two stack arguments: SP+16 holds the +156 node and SP+20
            // holds +20. The node's +26 then becomes 20, and L63 stores 523 in its +14.
            c.A0 = (uint)(short)a.ReadU16((uint)(c.S2 + 2));
            c.A1 = (uint)(short)a.ReadU16((uint)(c.S2 + 6));
            c.A3 = a.ReadU8((uint)(c.S2 + 25));
            a.WriteU32((uint)(c.SP + 16), c.S0);
            c.V0 = a.ReadU16((uint)(c.S2 + 20));
            c.V1 = 2147745792;
            c.V1 = a.ReadU32((uint)(c.V1 - 14352));
            c.A2 = c.S2;
            a.WriteU32((uint)(c.SP + 20), c.V0);
            c.RA = 2149273812;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = 20;
            a.WriteU16((uint)(c.S0 + 26), (ushort)c.V0);
            c.V0 = 523;
            goto L63;
            // Sets +22 to 537, +90 to 84, the +156 node's +50 to 8 and +155 to 1, calls the
            // pointer with 2071 and advances. While +155 is non-zero, the tail stamps every list
            // node with 21 and 537.
            L58: ;
            c.S0 = a.ReadU32((uint)(c.S2 + 156));
            c.V0 = 537;
            a.WriteU16((uint)(c.S2 + 22), (ushort)c.V0);
            c.V0 = 84;
            a.WriteU16((uint)(c.S2 + 90), (ushort)c.V0);
            c.V0 = 8;
            a.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            c.V0 = 1;
            a.WriteU8((uint)(c.S2 + 155), (byte)c.V0);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32((uint)(c.V0 - 14372));
            c.A0 = 2071;
            c.RA = 2149273884;
            Dispatcher.Call(c, m, c.V0);
            goto L64;
            // Keeps +22 and +90 set, and calls the pointer with 2071 when the low five bits of the
            // word at 2147745792-13928 are zero; the shift pair sign-extends those bits. It then
            // waits for +155 to equal 2.
            L59: ;
            c.V0 = 537;
            a.WriteU16((uint)(c.S2 + 22), (ushort)c.V0);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32((uint)(c.V0 - 13928));
            c.V1 = 84;
            c.V0 = c.V0 << 27;
            c.V0 = (uint)((int)c.V0 >> 27);
            if (c.V0 != 0) {
                a.WriteU16((uint)(c.S2 + 90), (ushort)c.V1);
            } else {
                a.WriteU16((uint)(c.S2 + 90), (ushort)c.V1);
                c.V0 = 2147745792;
                c.V0 = a.ReadU32((uint)(c.V0 - 14372));
                c.A0 = 2071;
                c.RA = 2149273944;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V1 = a.ReadU8((uint)(c.S2 + 155));
            c.V0 = 2;
            if (c.V1 != c.V0) {
                goto L67;
            }
            c.V0 = 2147942400;
            c.V0 = a.ReadU16((uint)(c.V0 + 12430));
            c.V1 = a.ReadU16((uint)(c.S2 + 2));
            c.V1 = (uint)(c.V0 + c.V1);
            c.V0 = a.ReadU16((uint)(c.S2 + 20));
            if (c.V0 == 0) {
                c.A2 = c.V1;
            } else {
                c.A2 = c.V1;
                c.V0 = 512;
                c.A2 = (uint)(c.V0 - c.V1);
            }
            // At a distance of 129 or more, slot 4 gets state 3, +138 clears and the sub-state
            // advances by one. A shorter distance writes sub-state 7 directly.
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 129 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 7;
            } else {
                c.V0 = 7;
                c.V1 = a.ReadU16((uint)(c.S2 + 46));
                c.V0 = 3;
                a.WriteU16((uint)(c.S2 + 796), (ushort)c.V0);
                a.WriteU8((uint)(c.S2 + 138), (byte)0);
                c.V1 = (uint)(c.V1 + 1);
                a.WriteU16((uint)(c.S2 + 46), (ushort)c.V1);
                goto L67;
            }
            a.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
            goto L67;
            // Moves slot 3's +30 toward -256 by 6, sets slot 3's +86 (+650) to 1, and moves +144
            // toward 384 by 8. It then runs func_801B20F4 on the active node and func_801B2044 on
            // its partner, followed by the same event test as L13.
            L60: ;
            c.A0 = (uint)(c.S2 + 594);
            c.A1 = 4294967040;
            c.A2 = 6;
            c.RA = 2149274076;
            BO0_ApproachTarget(c, m);
            c.A0 = (uint)(c.S2 + 144);
            c.A1 = 384;
            c.A2 = 8;
            c.V0 = 1;
            a.WriteU16((uint)(c.S2 + 650), (ushort)c.V0);
            c.RA = 2149274100;
            func_801B163C(c, m);
            c.A0 = c.S0;
            c.RA = 2149274108;
            func_801B20F4(c, m);
            c.S0 = a.ReadU32((uint)(c.S0 + 24));
            c.A0 = c.S0;
            c.RA = 2149274120;
            func_801B2044(c, m);
            c.RA = 2149274128;
            func_801B21F0(c, m);
            c.A0 = c.S0;
            c.RA = 2149274136;
            func_801B2178(c, m);
            c.S1 = c.V0;
            c.V0 = a.ReadU16((uint)(c.S0 + 38));
            c.S4 = a.ReadU32((uint)(c.S0 + 24));
            if (c.V0 == 0) {
                c.A2 = 0;
                goto L68;
            }
            c.A2 = 0;
            c.V1 = a.ReadU32((uint)(c.S0 + 20));
            c.V0 = a.ReadU32((uint)(c.S4 + 20));
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                goto L68;
            }
            c.V0 = 2147745792;
            c.V0 = a.ReadU32((uint)(c.V0 - 14372));
            c.A0 = 1607;
            c.RA = 2149274200;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU8((uint)(c.S2 + 138));
            c.V0 = (uint)(c.V0 + 1);
            a.WriteU8((uint)(c.S2 + 138), (byte)c.V0);
            c.V0 = a.ReadU16((uint)(c.S0 + 34));
            a.WriteU8((uint)(c.S0 + 36), (byte)0);
            c.V0 = (uint)(c.S1 + c.V0);
            a.WriteU16((uint)(c.S0 + 34), (ushort)c.V0);
            a.WriteU8((uint)(c.S4 + 36), (byte)0);
            // Fewer than two counted events flip the active node through L61. Two or more clear
            // slot 4's +46, give it state 5 and advance.
            c.V0 = a.ReadU8((uint)(c.S2 + 138));
            c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                c.V1 = 5;
            } else {
                c.V1 = 5;
                c.V0 = a.ReadU16((uint)(c.S2 + 46));
                a.WriteU16((uint)(c.S2 + 798), (ushort)0);
                a.WriteU16((uint)(c.S2 + 796), (ushort)c.V1);
                goto L65;
            }
            // Toggles +136 so the other node of the pair becomes active on the next call.
            L61: ;
            c.V0 = a.ReadU8((uint)(c.S2 + 136));
            c.V0 = (uint)(c.V0 ^ 1);
            a.WriteU8((uint)(c.S2 + 136), (byte)c.V0);
            goto L67;
            // Sets +155 to 3 and copies +2 and +6 into slot 10's +2 and +6 (+1882, +1886). It then
            // repeats the func_801B13A8 and pointer-call sequence of L57 for the +156 node,
            // setting that node's +26 to 21 and, through L63, its +14 to 537.
            L62: ;
            c.S0 = a.ReadU32((uint)(c.S2 + 156));
            c.V0 = 3;
            a.WriteU8((uint)(c.S2 + 155), (byte)c.V0);
            c.V0 = a.ReadU16((uint)(c.S2 + 2));
            c.V1 = a.ReadU16((uint)(c.S2 + 6));
            c.A0 = c.S0;
            a.WriteU16((uint)(c.S2 + 1882), (ushort)c.V0);
            a.WriteU16((uint)(c.S2 + 1886), (ushort)c.V1);
            c.RA = 2149274328;
            func_801B13A8(c, m);
            c.A0 = (uint)(short)a.ReadU16((uint)(c.S2 + 2));
            c.A1 = (uint)(short)a.ReadU16((uint)(c.S2 + 6));
            c.A3 = a.ReadU8((uint)(c.S2 + 25));
            a.WriteU32((uint)(c.SP + 16), c.S0);
            c.V0 = a.ReadU16((uint)(c.S2 + 20));
            c.V1 = 2147745792;
            c.V1 = a.ReadU32((uint)(c.V1 - 14352));
            c.A2 = c.S2;
            a.WriteU32((uint)(c.SP + 20), c.V0);
            c.RA = 2149274368;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = 21;
            a.WriteU16((uint)(c.S0 + 26), (ushort)c.V0);
            c.V0 = 537;
            // Shared finish for L57 and L62: the node's +14 takes V0 (523 or 537), +50 becomes 2
            // and +38 copies the record's +36, after which the sub-state advances.
            L63: ;
            a.WriteU16((uint)(c.S0 + 14), (ushort)c.V0);
            c.V1 = a.ReadU16((uint)(c.S2 + 36));
            c.V0 = 2;
            a.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            a.WriteU16((uint)(c.S0 + 38), (ushort)c.V1);
            // L64 reloads the sub-state. L65 expects it already in V0, and every jump to L65 loads
            // +46 just before. Either way +46 is incremented.
            L64: ;
            c.V0 = a.ReadU16((uint)(c.S2 + 46));
            L65: ;
            c.V0 = (uint)(c.V0 + 1);
            a.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
            goto L67;
            // Destroys the record and the nine slots after it (ten calls, 188 bytes apart) and
            // leaves through L69, so the tail that touches the node list does not run.
            L66: ;
            c.S3 = c.S2;
            c.S1 = 0;
            while (true) {
                Poll(c, m);
                c.A0 = c.S3;
                c.RA = 2149274436;
                DestroyEntity_bo0(c, m);
                c.S1 = (uint)(c.S1 + 1);
                c.V0 = (uint)((int)c.S1 < 10 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S3 = (uint)(c.S3 + 188);
            }
            c.S3 = (uint)(c.S3 + 188);
            goto L69;
        }
        // L67 zeroes A2, while L68 relies on A2 having been set before the jump. func_801B2690
        // runs first on the +128 node, reloaded here whichever node is active, with the list head
        // in A1 and 0 in A2. It then runs on that node's partner with the first result in A1 and 1
        // in A2, and the second result goes to func_801B30AC.
        L67: ;
        c.A2 = 0;
        L68: ;
        c.S0 = a.ReadU32((uint)(c.S2 + 128));
        c.A1 = a.ReadU32((uint)(c.S2 + 124));
        c.A0 = c.S0;
        c.RA = 2149274480;
        func_801B2690(c, m);
        c.A1 = c.V0;
        c.A0 = a.ReadU32((uint)(c.S0 + 24));
        c.A2 = 1;
        c.RA = 2149274496;
        func_801B2690(c, m);
        c.A0 = c.V0;
        c.RA = 2149274504;
        func_801B30AC(c, m);
        // While the word at 2149384192-6736 is non-zero, bit 2 (mask 65533) is cleared in +50 of
        // every node along the list from +124, stopping at a null next pointer.
        c.V0 = 2149384192;
        c.V0 = a.ReadU32((uint)(c.V0 - 6736));
        if (c.V0 != 0) {
            c.S0 = a.ReadU32((uint)(c.S2 + 124));
            if (c.S0 != 0) {
                do {
                    Poll(c, m);
                    c.V0 = a.ReadU16((uint)(c.S0 + 50));
                    c.V0 = (uint)(c.V0 & 65533);
                    a.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
                    c.S0 = a.ReadU32((uint)c.S0);
                } while (c.S0 != 0);
            }
        }
        // When bit 15 of +22 is set, the low 12 bits of +22 are copied into +14 of each list node;
        // a +22 of 33305 (32768 + 537) gives the nodes 537.
        c.V0 = a.ReadU16((uint)(c.S2 + 22));
        c.V0 = (uint)(c.V0 & 32768);
        if (c.V0 != 0) {
            c.S0 = a.ReadU32((uint)(c.S2 + 124));
            if (c.S0 != 0) {
                do {
                    Poll(c, m);
                    c.V0 = a.ReadU16((uint)(c.S2 + 22));
                    c.V0 = (uint)(c.V0 & 4095);
                    a.WriteU16((uint)(c.S0 + 14), (ushort)c.V0);
                    c.S0 = a.ReadU32((uint)c.S0);
                } while (c.S0 != 0);
            }
        }
        // A non-zero +155 stamps +26 = 21 and +14 = 537 on every list node. This runs after the
        // +22 loop, so it overrides +14 when both apply.
        c.V0 = a.ReadU8((uint)(c.S2 + 155));
        if (c.V0 != 0) {
            c.S0 = a.ReadU32((uint)(c.S2 + 124));
            if (c.S0 == 0) {
                c.V1 = 21;
            } else {
                c.V1 = 21;
                c.V0 = 537;
                do {
                    Poll(c, m);
                    a.WriteU16((uint)(c.S0 + 26), (ushort)c.V1);
                    a.WriteU16((uint)(c.S0 + 14), (ushort)c.V0);
                    c.S0 = a.ReadU32((uint)c.S0);
                } while (c.S0 != 0);
            }
        }
        // Restores RA and S0-S4 from the frame and releases its 88 bytes. L66 and the failed
        // initialisation also arrive here directly.
        L69: ;
        c.RA = a.ReadU32((uint)(c.SP + 84));
        c.S4 = a.ReadU32((uint)(c.SP + 80));
        c.S3 = a.ReadU32((uint)(c.SP + 76));
        c.S2 = a.ReadU32((uint)(c.SP + 72));
        c.S1 = a.ReadU32((uint)(c.SP + 68));
        c.S0 = a.ReadU32((uint)(c.SP + 64));
        c.SP = (uint)(c.SP + 88);
    }
}
