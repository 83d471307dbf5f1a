/*
 * Advances one entity record, passed in A0 and kept in S1 throughout, through states 0 to 5 held
 * in its halfword at +44, then positions a chain of linked records and writes four halfwords into
 * an array reached through a global base pointer. Each call picks its state step through a jump
 * table. The steps do setup, wait on conditions, ramp the halfword at +132 by 32 per call toward
 * 2048, 3072 or 4096, or set a pair of global words. Every step except two early exits then falls
 * into a shared tail that places each record using rcos and rsin of +132. Bit 0x100 of +48 mirrors
 * most choices between two directions. Saved registers live in a 64-byte stack frame that the
 * epilogue restores.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;
public static partial class SoTN_nz1 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void NZ1_EntityRedDoor(CpuContext c, IMemory m) {
        // The memory is cast to PSMemory for typed reads and writes, so passing any other IMemory
        // implementation makes this cast throw InvalidCastException.
        PSMemory p = (PSMemory)m;
        // Reserves a 64-byte frame. Offset 16 holds a flag for the tail loop, and offsets 24
        // through 60 hold S0 to S7, FP and RA, which the epilogue reads back from the same slots.
        c.SP = (uint)(c.SP - 64);
        p.WriteU32(c.SP + 28, c.S1);
        // S1 keeps the entity pointer from A0 for the whole method, and every offset such as +44
        // or +132 below is relative to it.
        c.S1 = c.A0;
        p.WriteU32(c.SP + 60, c.RA);
        p.WriteU32(c.SP + 56, c.FP);
        p.WriteU32(c.SP + 52, c.S7);
        p.WriteU32(c.SP + 48, c.S6);
        p.WriteU32(c.SP + 44, c.S5);
        p.WriteU32(c.SP + 40, c.S4);
        p.WriteU32(c.SP + 36, c.S3);
        p.WriteU32(c.SP + 32, c.S2);
        p.WriteU32(c.SP + 24, c.S0);
        // The state is the unsigned halfword at +44. Values 0 to 5 index the jump table, while any
        // higher value skips every state step and goes straight to the shared tail with V1 still
        // holding the state.
        c.V1 = p.ReadU16(c.S1 + 44);
        c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
        if (c.V0 != 0u) {
            // Table entries are 4 bytes each, so state 3 reads the word 12 bytes past the table
            // start, and the value read is matched against six known targets.
            c.V0 = c.V1 << 2;
            c.At = 2149187584;
            c.At = (uint)(c.At + c.V0);
            c.V0 = p.ReadU32(c.At + 23056);
            switch (c.V0) {
                case 0x801AEF1C: goto l_0800BD3BC;
                case 0x801AF268: goto l_0800BD6E8;
                case 0x801AF418: goto l_0800BD718;
                case 0x801AF4C8: goto l_0800BD78C;
                case 0x801AF514: goto l_0800BD7FC;
                case 0x801AF55C: goto l_0800BD88C;
                // A table value outside the six targets is handed to Dispatcher.Call, and the
                // method returns immediately afterwards.
                default: Dispatcher.Call(c, m, c.V0); return;
            }
        }
        c.V0 = c.V1 << 2;
        goto l_0800BE844;
    // State 0, setup: InitializeEntity_nz1 runs with a fixed address in A0, then entity fields are
    // filled in before the record chain is built.
    l_0800BD3BC:
        c.A0 = 2149056512;
        c.A0 = (uint)(c.A0 + 2940);
        c.RA = 2149248812;
        InitializeEntity_nz1(c, m);
        // Sets +84 to 7 and +86 to 1, where +86 is the selector later read by the array write, and
        // zeroes +20.
        c.V0 = 7;
        p.WriteU16(c.S1 + 84, (ushort)(c.V0));
        c.V0 = 1;
        p.WriteU16(c.S1 + 86, (ushort)(c.V0));
        // +36 becomes a global halfword minus 32, the same value later copied to offset 38 of each
        // record.
        c.V0 = 2147942400;
        c.V0 = p.ReadU16(c.V0 + 13308);
        c.V1 = p.ReadU16(c.S1 + 48);
        p.WriteU16(c.S1 + 20, (ushort)(0));
        c.V0 = (uint)(c.V0 - 32);
        p.WriteU16(c.S1 + 36, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.S1 + 6);
        // Bit 0x100 of +48 picks a direction used throughout. When clear, +134 gets 4; when set,
        // it gets -4 (0xFFFC as a halfword). Either way +6 is raised by 31.
        c.V1 = (uint)(c.V1 & 256);
        c.V0 = (uint)(c.V0 + 31);
        if (c.V1 == 0) {
            p.WriteU16(c.S1 + 6, (ushort)(c.V0));
        } else {
            p.WriteU16(c.S1 + 6, (ushort)(c.V0));
            c.V0 = 0xFFFFFFFC;
            goto l_0800BD990;
        }
        c.V0 = 4;
    l_0800BD990:
        p.WriteU16(c.S1 + 134, (ushort)(c.V0));
        // +2 is shifted by +134 with 16-bit wraparound. With +2 = 100 and the bit set, 100 +
        // 0xFFFC truncates to 96, and the tail later subtracts +134 again to get back to 100.
        c.V0 = p.ReadU16(c.S1 + 2);
        c.V1 = p.ReadU16(c.S1 + 134);
        c.A0 = 4;
        c.V0 = (uint)(c.V0 + c.V1);
        p.WriteU16(c.S1 + 2, (ushort)(c.V0));
        c.V0 = 2147745792;
        // Calls a function pointer read from a global slot with arguments 4 and 3. Its result is
        // sign-extended from 16 bits and stored at +100 as the index of the first record.
        c.V0 = p.ReadU32(c.V0 + 0xFFFFC7B8);
        c.A1 = 3;
        c.RA = 2149248928;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)(c.V0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFF;
        // A result of -1 is still stored at +100, then the entity goes to DestroyEntity_nz1 and
        // the method leaves through the epilogue without running the tail.
        if (c.V0 != c.V1) {
            p.WriteU32(c.S1 + 100, c.V0);
        } else {
            p.WriteU32(c.S1 + 100, c.V0);
            c.A0 = c.S1;
            c.RA = 2149248956;
            DestroyEntity_nz1(c, m);
            goto l_0800BDFB4;
        }
        // T0 points at a source table of 8-byte rows, and one row is copied into each record in
        // turn.
        c.T0 = 2149056512;
        c.T0 = (uint)(c.T0 + 5892);
        c.S2 = 0;
        c.V1 = p.ReadU32(c.S1 + 100);
        c.A0 = p.ReadU16(c.S1 + 6);
        // The shift-and-add sequence multiplies the index by 52: ((3i)·4 + i)·4 = 52i, so index 2
        // gives 104 bytes past the record array base. The same computation recurs in state 1,
        // state 5 and the tail.
        c.V0 = (uint)(c.V1 << 1);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << 2);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << 2);
        c.V1 = 2148007936;
        c.V1 = (uint)(c.V1 + 28652);
        c.S0 = (uint)(c.V0 + c.V1);
        // Because +6 was just raised by 31, A3 equals the original +6 and A2 equals it plus 62.
        // With +6 originally 100 they are 100 and 162, the two values written into every record.
        c.A3 = (uint)(c.A0 - 31);
        c.V0 = p.ReadU32(c.S1 + 52);
        c.V1 = 8388608;
        // Sets bit 0x800000 in the word at +52 before the chain is walked.
        c.V0 = (uint)(c.V0 | c.V1);
        // The address is zero only if 52i plus the base wraps to 0, and in that case no record is
        // touched.
        if (c.S0 == 0) {
            p.WriteU32(c.S1 + 52, c.V0);
        } else {
            p.WriteU32(c.S1 + 52, c.V0);
            c.A2 = (uint)(c.A0 + 31);
            c.A1 = 127;
            c.A0 = (uint)(c.T0 + 7);
            // Walks the chain by following the link word at offset 0 of each record until it reads
            // 0, with S2 counting records from 0. T0 addresses the start of the source row and A0
            // its last byte, and both move 8 bytes per record.
            do {
            Interrupts.Poll(c, m);
            // The row's eight bytes go to offsets 12, 24, 36, 48, 13, 25, 37 and 49, in that
            // order.
            c.V0 = p.ReadU8(c.T0);
            p.WriteU8(c.S0 + 12, (byte)(c.V0));
            c.V0 = p.ReadU8(c.A0 - 6);
            p.WriteU8(c.S0 + 24, (byte)(c.V0));
            c.V0 = p.ReadU8(c.A0 - 5);
            p.WriteU8(c.S0 + 36, (byte)(c.V0));
            c.V0 = p.ReadU8(c.A0 - 4);
            p.WriteU8(c.S0 + 48, (byte)(c.V0));
            c.V0 = p.ReadU8(c.A0 - 3);
            p.WriteU8(c.S0 + 13, (byte)(c.V0));
            c.V0 = p.ReadU8(c.A0 - 2);
            p.WriteU8(c.S0 + 25, (byte)(c.V0));
            c.V0 = p.ReadU8(c.A0 - 1);
            p.WriteU8(c.S0 + 37, (byte)(c.V0));
            c.V1 = p.ReadU8(c.A0);
            c.V0 = 31;
            // Each record also gets 31 at offset 26 and 408 at offset 14. Offsets 22 and 10 take
            // A3, offsets 46 and 34 take A2, and offset 38 takes the global halfword minus 32.
            p.WriteU16(c.S0 + 26, (ushort)(c.V0));
            c.V0 = 408;
            p.WriteU16(c.S0 + 14, (ushort)(c.V0));
            p.WriteU8(c.S0 + 49, (byte)(c.V1));
            c.V0 = 2147942400;
            c.V0 = p.ReadU16(c.V0 + 13308);
            p.WriteU16(c.S0 + 22, (ushort)(c.A3));
            p.WriteU16(c.S0 + 10, (ushort)(c.A3));
            p.WriteU16(c.S0 + 46, (ushort)(c.A2));
            p.WriteU16(c.S0 + 34, (ushort)(c.A2));
            c.V0 = (uint)(c.V0 - 32);
            if (c.S2 != 0) {
                p.WriteU16(c.S0 + 38, (ushort)(c.V0));
            } else {
                p.WriteU16(c.S0 + 38, (ushort)(c.V0));
                p.WriteU16(c.S0 + 22, (ushort)(c.A3));
                p.WriteU16(c.S0 + 10, (ushort)(c.A3));
                p.WriteU16(c.S0 + 46, (ushort)(c.A2));
                p.WriteU16(c.S0 + 34, (ushort)(c.A2));
            }
            // Offset 50 is reset to 6, which clears bit 8, the bit the tail uses to skip a record.
            // Bytes 4 to 6, 16 to 18, 28 to 30 and 40 to 42 are all set to 127.
            c.V0 = 6;
            p.WriteU16(c.S0 + 50, (ushort)(c.V0));
            c.V0 = 2;
            p.WriteU8(c.S0 + 5, (byte)(c.A1));
            p.WriteU8(c.S0 + 6, (byte)(c.A1));
            p.WriteU8(c.S0 + 4, (byte)(c.A1));
            p.WriteU8(c.S0 + 17, (byte)(c.A1));
            p.WriteU8(c.S0 + 18, (byte)(c.A1));
            p.WriteU8(c.S0 + 16, (byte)(c.A1));
            p.WriteU8(c.S0 + 29, (byte)(c.A1));
            p.WriteU8(c.S0 + 30, (byte)(c.A1));
            p.WriteU8(c.S0 + 28, (byte)(c.A1));
            p.WriteU8(c.S0 + 41, (byte)(c.A1));
            p.WriteU8(c.S0 + 42, (byte)(c.A1));
            // One of the first three records gets bit 8 set again: record 2 when bit 0x100 of +48
            // is clear, record 1 when it is set.
            if (c.S2 != c.V0) {
                p.WriteU8(c.S0 + 40, (byte)(c.A1));
            } else {
                p.WriteU8(c.S0 + 40, (byte)(c.A1));
                c.V0 = p.ReadU16(c.S1 + 48);
                c.V0 = (uint)(c.V0 & 256);
                if (c.V0 != 0) {
                    c.V0 = 1;
                    goto l_0800BDB34;
                }
                c.V0 = 1;
                c.V0 = p.ReadU16(c.S0 + 50);
                c.V0 = (uint)(c.V0 | 8);
                p.WriteU16(c.S0 + 50, (ushort)(c.V0));
            }
            c.V0 = 1;
        l_0800BDB34:
            if (c.S2 != c.V0) {
                c.A0 = (uint)(c.A0 + 8);
            } else {
                c.A0 = (uint)(c.A0 + 8);
                c.V0 = p.ReadU16(c.S1 + 48);
                c.V0 = (uint)(c.V0 & 256);
                if (c.V0 != 0) {
                    c.V0 = p.ReadU16(c.S0 + 50);
                    c.V0 = (uint)(c.V0 | 8);
                    p.WriteU16(c.S0 + 50, (ushort)(c.V0));
                }
            }
            c.S2 = (uint)(c.S2 + 1);
            c.S0 = p.ReadU32(c.S0);
            if (c.S0 == 0) break;
            c.T0 = (uint)(c.T0 + 8);
            } while (true);
            c.T0 = (uint)(c.T0 + 8);
        }
        c.A0 = c.S1;
        c.RA = 2149249388;
        // A nonzero result from EntityIsNearPlayer_nz1 moves the entity to state 4. A zero result
        // stores 3072 in +132 and does not write +44 here.
        EntityIsNearPlayer_nz1(c, m);
        if (c.V0 == 0) {
            c.V0 = 3072;
        } else {
            c.V0 = 3072;
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V0 = (uint)(c.V0 & 256);
            // Both nonzero-result branches call a function pointer with 1602 and 96. Bit 0x100 of
            // +48 picks the third argument and the new +132: clear gives -6 and 4096, set gives 6
            // and 2048.
            if (c.V0 != 0) {
                c.A0 = 1602;
            } else {
                c.A0 = 1602;
                c.A1 = 96;
                c.V0 = 2147745792;
                c.V0 = p.ReadU32(c.V0 + 0xFFFFC858);
                c.A2 = 0xFFFFFFFA;
                c.RA = 2149249440;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = p.ReadU16(c.S1 + 48);
                c.V1 = 4096;
                c.V0 = (uint)(c.V0 & 256);
                if (c.V0 == 0) {
                    p.WriteU16(c.S1 + 132, (ushort)(c.V1));
                    goto l_0800BDB7C;
                }
                p.WriteU16(c.S1 + 132, (ushort)(c.V1));
                c.A0 = 1602;
            }
            c.A1 = 96;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 + 0xFFFFC858);
            c.A2 = 6;
            c.RA = 2149249488;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2048;
            p.WriteU16(c.S1 + 132, (ushort)(c.V0));
        // Sets the state to 4, clears +86 and one global word, and sets a pair of global words to
        // 0 and 24. Every later state rewrites this same pair.
        l_0800BDB7C:
            c.V0 = 4;
            p.WriteU16(c.S1 + 44, (ushort)(c.V0));
            c.V0 = 24;
            p.WriteU16(c.S1 + 86, (ushort)(0));
            c.At = 2147942400;
            p.WriteU32(c.At + 13284, 0);
            c.At = 2147942400;
            p.WriteU32(c.At + 12020, 0);
            c.At = 2147942400;
            p.WriteU32(c.At + 12028, c.V0);
            goto l_0800BE840;
        }
        // With a zero result, +132 starts at 3072, between the 2048 and 4096 end points the later
        // states ramp toward. Bit 8 is set on at most the first three records so the tail skips
        // them.
        c.V1 = p.ReadU32(c.S1 + 100);
        p.WriteU16(c.S1 + 132, (ushort)(c.V0));
        c.V0 = (uint)(c.V1 << 1);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << 2);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << 2);
        c.V1 = 2148007936;
        c.V1 = (uint)(c.V1 + 28652);
        c.S0 = (uint)(c.V0 + c.V1);
        if (c.S0 == 0) {
            c.S2 = 0;
            goto l_0800BE840;
        }
        c.S2 = 0;
        c.V1 = 3;
        do {
        Interrupts.Poll(c, m);
        c.V0 = p.ReadU16(c.S0 + 50);
        c.S2 = (uint)(c.S2 + 1);
        c.V0 = (uint)(c.V0 | 8);
        // S2 is incremented before the test, so the loop stops after the third record, while a
        // shorter chain ends at its null link.
        if (c.S2 == c.V1) {
            p.WriteU16(c.S0 + 50, (ushort)(c.V0));
            goto l_0800BE840;
        }
        p.WriteU16(c.S0 + 50, (ushort)(c.V0));
        c.S0 = p.ReadU32(c.S0);
        } while (c.S0 != 0);
        goto l_0800BE840;
    // State 1, waiting: if the whole halfword at +48 is zero and a global word is nonzero, nothing
    // happens on this call.
    l_0800BD6E8:
        c.V0 = p.ReadU16(c.S1 + 48);
        if (c.V0 == 0) {
            c.V0 = 2149056512;
            c.V0 = p.ReadU32(c.V0 + 4404);
            if (c.V0 != 0) {
                goto l_0800BE840;
            }
        }
        // A global halfword is compared with the result of a call to a fixed address, and if they
        // are equal the step ends.
        c.S0 = 2147942400;
        c.S0 = p.ReadU16(c.S0 + 13292);
        c.RA = 2149249692;
        Dispatcher.Call(c, m, 2149252748);
        if (c.S0 == c.V0) {
            c.V0 = 25;
            goto l_0800BE840;
        }
        c.V0 = 25;
        // To continue, a second global halfword must equal 1, or equal 25 while another global
        // word is nonzero. Any other value ends the step.
        c.V1 = 2147942400;
        c.V1 = p.ReadU16(c.V1 + 13316);
        if (c.V1 != c.V0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 + 0xFFFFC9A0);
            if (c.V0 != 0) {
                c.V0 = 1;
                goto l_0800BD710;
            }
            c.V0 = 1;
        }
        if (c.V1 != c.V0) {
            goto l_0800BE840;
        }
    // EntityIsNearPlayer_nz1 must also return nonzero before anything changes.
    l_0800BD710:
        c.A0 = c.S1;
        c.RA = 2149249756;
        EntityIsNearPlayer_nz1(c, m);
        if (c.V0 == 0) {
            goto l_0800BE840;
        }
        // Calls the function pointer used in state 0 with 1602 and 96, passing -6 as the third
        // argument when bit 0x100 is clear and 6 when it is set.
        c.V0 = p.ReadU16(c.S1 + 48);
        c.V0 = (uint)(c.V0 & 256);
        if (c.V0 != 0) {
            c.A0 = 1602;
        } else {
            c.A0 = 1602;
            c.A1 = 96;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 + 0xFFFFC858);
            c.A2 = 0xFFFFFFFA;
            c.RA = 2149249808;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V0 = (uint)(c.V0 & 256);
            if (c.V0 == 0) {
                c.A0 = 1602;
                goto l_0800BD7C0;
            }
            c.A0 = 1602;
        }
        c.A1 = 96;
        c.V0 = 2147745792;
        c.V0 = p.ReadU32(c.V0 + 0xFFFFC858);
        c.A2 = 6;
        c.RA = 2149249852;
        Dispatcher.Call(c, m, c.V0);
    // Clears bit 8 on record 0 every time, on record 1 when bit 0x100 of +48 is clear, and on
    // record 2 when it is set, so the tail places those records again. Records past the third are
    // left unchanged.
    l_0800BD7C0:
        c.V0 = p.ReadU32(c.S1 + 100);
        c.V1 = (uint)(c.V0 << 1);
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = (uint)(c.V1 << 2);
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = (uint)(c.V1 << 2);
        c.V0 = 2148007936;
        c.V0 = (uint)(c.V0 + 28652);
        c.S0 = (uint)(c.V1 + c.V0);
        if (c.S0 == 0) {
            c.S2 = 0;
        } else {
            c.S2 = 0;
            c.A0 = 1;
            c.V1 = 2;
            do {
            Interrupts.Poll(c, m);
            if (c.S2 == c.A0) {
                c.V0 = p.ReadU16(c.S1 + 48);
                c.V0 = (uint)(c.V0 & 256);
                if (c.V0 == 0) {
                    c.V0 = p.ReadU16(c.S0 + 50);
                    c.V0 = (uint)(c.V0 & 0xFFFFFFF7);
                    p.WriteU16(c.S0 + 50, (ushort)(c.V0));
                }
            }
            if (c.S2 == c.V1) {
                c.V0 = p.ReadU16(c.S1 + 48);
                c.V0 = (uint)(c.V0 & 256);
                if (c.V0 != 0) {
                    c.V0 = p.ReadU16(c.S0 + 50);
                    c.V0 = (uint)(c.V0 & 0xFFFFFFF7);
                    p.WriteU16(c.S0 + 50, (ushort)(c.V0));
                }
            }
            if (c.S2 == 0) {
                c.V0 = p.ReadU16(c.S0 + 50);
                c.V0 = (uint)(c.V0 & 0xFFFFFFF7);
                p.WriteU16(c.S0 + 50, (ushort)(c.V0));
            }
            c.S0 = p.ReadU32(c.S0);
            if (c.S0 == 0) break;
            c.S2 = (uint)(c.S2 + 1);
            } while (true);
            c.S2 = (uint)(c.S2 + 1);
        }
        // Clears +86, sets the global pair to 0 and 2, and advances the state to 2 through the
        // shared store at l_0800BE834.
        c.V0 = 2;
        p.WriteU16(c.S1 + 86, (ushort)(0));
        c.At = 2147942400;
        p.WriteU32(c.At + 12020, 0);
        c.At = 2147942400;
        p.WriteU32(c.At + 12028, c.V0);
        c.V0 = p.ReadU16(c.S1 + 44);
        c.V0 = (uint)(c.V0 + 1);
        goto l_0800BE834;
    // State 2 sets the global pair to 0 and 24 on each call. Meanwhile +132 moves 32 per call, up
    // toward 4096 when bit 0x100 of +48 is clear or down toward 2048 when it is set.
    l_0800BD718:
        c.V0 = 24;
        c.At = 2147942400;
        p.WriteU32(c.At + 12020, 0);
        c.At = 2147942400;
        p.WriteU32(c.At + 12028, c.V0);
        c.V0 = p.ReadU16(c.S1 + 48);
        c.V0 = (uint)(c.V0 & 256);
        if (c.V0 == 0) {
            c.V0 = p.ReadU16(c.S1 + 132);
            c.V0 = (uint)(c.V0 + 32);
            p.WriteU16(c.S1 + 132, (ushort)(c.V0));
            // The new value is compared as a signed 16-bit number and clamped at 4096. Starting
            // from 3072 it takes 32 calls to reach 4096, and the state advances to 3 only on that
            // call.
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 4096) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 4096;
            } else {
                c.V0 = 4096;
                p.WriteU16(c.S1 + 132, (ushort)(c.V0));
            }
            c.V1 = (uint)(short)p.ReadU16(c.S1 + 132);
            c.V0 = 4096;
            if (c.V1 != c.V0) {
                goto l_0800BE840;
            }
            c.V0 = p.ReadU16(c.S1 + 44);
            c.V0 = (uint)(c.V0 + 1);
            goto l_0800BE834;
        }
        // In the mirror ramp, values below 2049 clamp to 2048, and reaching exactly 2048 advances
        // the state.
        c.V0 = p.ReadU16(c.S1 + 132);
        c.V0 = (uint)(c.V0 - 32);
        p.WriteU16(c.S1 + 132, (ushort)(c.V0));
        c.V0 = (uint)(c.V0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V0 < 2049) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 2048;
        } else {
            c.V0 = 2048;
            p.WriteU16(c.S1 + 132, (ushort)(c.V0));
        }
        c.V1 = (uint)(short)p.ReadU16(c.S1 + 132);
        c.V0 = 2048;
        if (c.V1 != c.V0) {
            goto l_0800BE840;
        }
        c.V0 = p.ReadU16(c.S1 + 44);
        c.V0 = (uint)(c.V0 + 1);
        goto l_0800BE834;
    // State 3: if the second word of the global pair is 4 or more as a signed value, the method
    // leaves through the epilogue and skips the shared tail entirely.
    l_0800BD78C:
        c.V0 = 2147942400;
        c.V0 = p.ReadU32(c.V0 + 12028);
        c.V0 = (uint)(((int)c.V0 < 4) ? 1 : 0);
        if (c.V0 == 0) {
            goto l_0800BDFB4;
        }
        // Otherwise the pair becomes 8192 (bit set) or 32768 (bit clear) and 3. This step does not
        // write +44.
        c.V0 = p.ReadU16(c.S1 + 48);
        c.V0 = (uint)(c.V0 & 256);
        if (c.V0 != 0) {
            c.V0 = 8192;
        } else {
            c.V0 = 8192;
            c.V0 = 32768;
        }
        c.At = 2147942400;
        p.WriteU32(c.At + 12020, c.V0);
        c.V0 = 3;
        c.At = 2147942400;
        p.WriteU32(c.At + 12028, c.V0);
        goto l_0800BE840;
    // State 4 sets the pair to the opposite values from state 3 (32768 with the bit set, 8192 with
    // it clear) and 4. The state advances to 5 only on a call where EntityIsNearPlayer_nz1 returns
    // zero.
    l_0800BD7FC:
        c.V0 = p.ReadU16(c.S1 + 48);
        c.V0 = (uint)(c.V0 & 256);
        if (c.V0 != 0) {
            c.V0 = 32768;
        } else {
            c.V0 = 32768;
            c.V0 = 8192;
        }
        c.At = 2147942400;
        p.WriteU32(c.At + 12020, c.V0);
        c.V0 = 4;
        c.At = 2147942400;
        p.WriteU32(c.At + 12028, c.V0);
        c.A0 = c.S1;
        c.RA = 2149250376;
        EntityIsNearPlayer_nz1(c, m);
        if (c.V0 != 0) {
            goto l_0800BE840;
        }
        c.V0 = p.ReadU16(c.S1 + 44);
        c.V0 = (uint)(c.V0 + 1);
        goto l_0800BE834;
    // State 5 sets the pair to 0 and 4, and +132 moves 32 per call toward 3072 from either side,
    // down when bit 0x100 is clear and up when set.
    l_0800BD88C:
        c.V0 = 4;
        c.At = 2147942400;
        p.WriteU32(c.At + 12020, 0);
        c.At = 2147942400;
        p.WriteU32(c.At + 12028, c.V0);
        c.V0 = p.ReadU16(c.S1 + 48);
        c.V0 = (uint)(c.V0 & 256);
        if (c.V0 == 0) {
            c.V0 = p.ReadU16(c.S1 + 132);
            c.V0 = (uint)(c.V0 - 32);
            p.WriteU16(c.S1 + 132, (ushort)(c.V0));
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            // With the bit clear, a value above 3072 is kept and anything at or below it is forced
            // to 3072, so starting from 4096 it takes 32 calls.
            c.V0 = (uint)(((int)c.V0 < 3073) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 3072;
                goto l_0800BD8E0;
            }
            c.V0 = 3072;
        } else {
            c.V0 = p.ReadU16(c.S1 + 132);
            c.V0 = (uint)(c.V0 + 32);
            p.WriteU16(c.S1 + 132, (ushort)(c.V0));
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 3072) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 3072;
                goto l_0800BD8E0;
            }
            c.V0 = 3072;
        }
        p.WriteU16(c.S1 + 132, (ushort)(c.V0));
    // Until +132 equals 3072 the step ends here. On arrival, bit 8 is set on every record in the
    // chain, which removes all of them from the tail's placement.
    l_0800BD8E0:
        c.V1 = (uint)(short)p.ReadU16(c.S1 + 132);
        c.V0 = 3072;
        if (c.V1 != c.V0) {
            goto l_0800BE840;
        }
        c.V0 = p.ReadU32(c.S1 + 100);
        c.V1 = (uint)(c.V0 << 1);
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = (uint)(c.V1 << 2);
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = (uint)(c.V1 << 2);
        c.V0 = 2148007936;
        c.V0 = (uint)(c.V0 + 28652);
        c.S0 = (uint)(c.V1 + c.V0);
        if (c.S0 != 0) {
            do {
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU16(c.S0 + 50);
            c.V0 = (uint)(c.V0 | 8);
            p.WriteU16(c.S0 + 50, (ushort)(c.V0));
            c.S0 = p.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        // Calls the function pointer with 1615 and 96, passing -6 or 6 by bit 0x100. Then +86 is
        // set to 1 and the state to 1, returning the entity to the waiting step.
        c.V0 = p.ReadU16(c.S1 + 48);
        c.V0 = (uint)(c.V0 & 256);
        if (c.V0 != 0) {
            c.A0 = 1615;
        } else {
            c.A0 = 1615;
            c.A1 = 96;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 + 0xFFFFC858);
            c.A2 = 0xFFFFFFFA;
            c.RA = 2149250660;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V0 = (uint)(c.V0 & 256);
            if (c.V0 == 0) {
                c.A0 = 1615;
                goto l_0800BDA50;
            }
            c.A0 = 1615;
        }
        c.A1 = 96;
        c.V0 = 2147745792;
        c.V0 = p.ReadU32(c.V0 + 0xFFFFC858);
        c.A2 = 6;
        c.RA = 2149250704;
        Dispatcher.Call(c, m, c.V0);
    l_0800BDA50:
        c.V0 = 1;
        p.WriteU16(c.S1 + 86, (ushort)(c.V0));
    // Shared store of the next state from V0, reached by states 1, 2, 4 and 5.
    l_0800BE834:
        p.WriteU16(c.S1 + 44, (ushort)(c.V0));
    // Shared tail, reached by every path except state 0's destroy path, state 3's early exit and
    // the unmatched jump target.
    l_0800BE840:
        c.V1 = p.ReadU16(c.S1 + 44);
    l_0800BE844:
        c.V0 = 1;
        // When the state, as it stands after this call's step, is not 1, two function pointers
        // from adjacent global slots are called with (1, 32) and (1, 1).
        if (c.V1 == c.V0) {
            c.A0 = 1;
        } else {
            c.A0 = 1;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 + 0xFFFFC820);
            c.A1 = 32;
            c.RA = 2149250752;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 + 0xFFFFC824);
            c.A1 = 1;
            c.RA = 2149250776;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 is +2 minus +134, which undoes state 0's shift, moved one unit against the direction
        // bit. In state 0's example A0 comes back to 100, so S4 is 99 with bit 0x100 set.
        c.A0 = p.ReadU16(c.S1 + 2);
        c.V1 = p.ReadU16(c.S1 + 134);
        c.V0 = p.ReadU16(c.S1 + 48);
        c.V0 = (uint)(c.V0 & 256);
        if (c.V0 == 0) {
            c.A0 = (uint)(c.A0 - c.V1);
        } else {
            c.A0 = (uint)(c.A0 - c.V1);
            c.S4 = (uint)(c.A0 - 1);
            goto l_0800BDFD8;
        }
        c.S4 = (uint)(c.A0 + 1);
    l_0800BDFD8:
        c.V0 = p.ReadU32(c.S1 + 100);
        c.V1 = (uint)(c.V0 << 1);
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = (uint)(c.V1 << 2);
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = (uint)(c.V1 << 2);
        c.V0 = 2148007936;
        c.V0 = (uint)(c.V0 + 28652);
        c.S0 = (uint)(c.V1 + c.V0);
        // S3 is +132 sign-extended. T1 is not among the registers saved here, so whether S3 is
        // below 3585 is kept at frame offset 16 across the rcos and rsin calls.
        c.V1 = p.ReadU16(c.S1 + 132);
        if (c.S0 == 0) {
            c.S2 = 0;
            goto l_0800BE82C;
        }
        c.S2 = 0;
        c.V0 = (uint)(c.V1 << 16);
        c.S3 = (uint)((int)c.V0 >> 16);
        c.T1 = (uint)(((int)c.S3 < 3585) ? 1 : 0);
        p.WriteU32(c.SP + 16, c.T1);
        // FP = (+132 & 1023) >> 4 lies in 0 to 63, and S5 = FP + 63. For +132 = 3584, 3584 & 1023
        // = 512, so FP = 32 and S5 = 95, while 3072 gives 0 and 63.
        c.V0 = (uint)(c.V1 & 1023);
        c.FP = (uint)((int)c.V0 >> 4);
        c.S6 = c.FP;
        c.S5 = (uint)(c.FP + 63);
    // This pass skips records whose offset 50 has bit 8 set. S2 is the position in the chain. Only
    // record 0 uses rcos and rsin, and later records reuse S4 and S7 from it.
    l_0800BE054:
        Interrupts.Poll(c, m);
        c.V0 = p.ReadU16(c.S0 + 50);
        c.V0 = (uint)(c.V0 & 8);
        if (c.V0 == 0) {
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V0 = (uint)(c.V0 & 256);
            if (c.V0 == 0) {
                // With bit 0x100 clear, record 0 gets S7 = S4 + (rcos(S3) >> 8) * 2 at offsets 32
                // and 8, so a result of 4096 adds 32.
                if (c.S2 != 0) {
                    c.V0 = 4096;
                } else {
                    c.V0 = 4096;
                    c.A0 = c.S3;
                    c.RA = 2149250956;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = (uint)(c.V0 << 1);
                    c.V0 = (uint)(c.S4 + c.V0);
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    p.WriteU16(c.S0 + 32, (ushort)(c.S7));
                    p.WriteU16(c.S0 + 8, (ushort)(c.S7));
                    c.RA = 2149250988;
                    // Offsets 44 and 20 take offset 8 minus ((rsin(S3) >> 4) * 3) >> 7, so a
                    // result of 4096 subtracts 6. From S3 = 3969 upward they take offset 8 plus 1
                    // instead.
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = (uint)(c.V0 << 1);
                    c.V1 = (uint)(c.V1 + c.V0);
                    c.V0 = p.ReadU16(c.S0 + 8);
                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.V0 = (uint)(c.V0 - c.V1);
                    p.WriteU16(c.S0 + 44, (ushort)(c.V0));
                    p.WriteU16(c.S0 + 20, (ushort)(c.V0));
                    c.V0 = (uint)(((int)c.S3 < 3969) ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = p.ReadU16(c.S0 + 8);
                        c.V0 = (uint)(c.V0 + 1);
                        p.WriteU16(c.S0 + 44, (ushort)(c.V0));
                        p.WriteU16(c.S0 + 20, (ushort)(c.V0));
                    }
                    // Bytes 36 and 12 and bytes 48 and 24 become 177 and 183 while S3 is below
                    // 3585, using the flag cached in the frame, and 178 and 182 otherwise.
                    c.T1 = p.ReadU32(c.SP + 16);
                    if (c.T1 != 0) {
                        c.V0 = 178;
                    } else {
                        c.V0 = 178;
                        p.WriteU8(c.S0 + 36, (byte)(c.V0));
                        p.WriteU8(c.S0 + 12, (byte)(c.V0));
                        c.V0 = 182;
                        goto l_0800BE6C0;
                    }
                    c.V0 = 177;
                    p.WriteU8(c.S0 + 36, (byte)(c.V0));
                    p.WriteU8(c.S0 + 12, (byte)(c.V0));
                    c.V0 = 183;
                l_0800BE6C0:
                    p.WriteU8(c.S0 + 48, (byte)(c.V0));
                    p.WriteU8(c.S0 + 24, (byte)(c.V0));
                    // Bytes 16 to 18 and 40 to 42 get 127 - FP, or 63 when S3 is exactly 4096.
                    c.V0 = 4096;
                    if (c.S3 != c.V0) {
                        c.V0 = 127;
                        goto l_0800BE748;
                    }
                    c.V0 = 127;
                    c.V0 = 63;
                    goto l_0800BE754;
                }
                // Later records with the bit clear take S4 at offsets 32 and 8 and S7 at 44 and
                // 20. Bytes 4 to 6 and 28 to 30 get FP, or 63 when S3 is 4096.
                p.WriteU16(c.S0 + 32, (ushort)(c.S4));
                p.WriteU16(c.S0 + 8, (ushort)(c.S4));
                p.WriteU16(c.S0 + 44, (ushort)(c.S7));
                if (c.S3 != c.V0) {
                    p.WriteU16(c.S0 + 20, (ushort)(c.S7));
                } else {
                    p.WriteU16(c.S0 + 20, (ushort)(c.S7));
                    c.V0 = 63;
                    goto l_0800BE6F8;
                }
                p.WriteU8(c.S0 + 5, (byte)(c.S6));
                p.WriteU8(c.S0 + 6, (byte)(c.S6));
                p.WriteU8(c.S0 + 4, (byte)(c.S6));
                p.WriteU8(c.S0 + 29, (byte)(c.S6));
                p.WriteU8(c.S0 + 30, (byte)(c.S6));
                p.WriteU8(c.S0 + 28, (byte)(c.S6));
                goto l_0800BE75C;
            }
            // With bit 0x100 set, later records take S7 - 1 at offsets 32 and 8 and S4 at 44 and
            // 20, while record 0 computes the mirror image below.
            if (c.S2 != 0) {
                c.V0 = (uint)(c.S7 - 1);
                goto l_0800BE6B0;
            }
            // Record 0 with the bit set puts S7 = S4 + (rcos(S3) >> 8) * 2 at offsets 44 and 20.
            // Offsets 32 and 8 take offset 20 plus the scaled rsin term, or offset 20 minus 1 when
            // S3 is below 2176.
            c.V0 = (uint)(c.S7 - 1);
            c.A0 = c.S3;
            c.RA = 2149251200;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = (uint)(c.V0 << 1);
            c.V0 = (uint)(c.S4 + c.V0);
            c.S7 = c.V0;
            c.A0 = c.S3;
            p.WriteU16(c.S0 + 44, (ushort)(c.S7));
            p.WriteU16(c.S0 + 20, (ushort)(c.S7));
            c.RA = 2149251232;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = (uint)(c.V0 << 1);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V0 = p.ReadU16(c.S0 + 20);
            c.V1 = (uint)((int)c.V1 >> 7);
            c.V0 = (uint)(c.V0 + c.V1);
            p.WriteU16(c.S0 + 32, (ushort)(c.V0));
            p.WriteU16(c.S0 + 8, (ushort)(c.V0));
            c.V0 = (uint)(((int)c.S3 < 2176) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = (uint)(((int)c.S3 < 2560) ? 1 : 0);
            } else {
                c.V0 = (uint)(((int)c.S3 < 2560) ? 1 : 0);
                c.V0 = p.ReadU16(c.S0 + 20);
                c.V0 = (uint)(c.V0 - 1);
                p.WriteU16(c.S0 + 32, (ushort)(c.V0));
                p.WriteU16(c.S0 + 8, (ushort)(c.V0));
                c.V0 = (uint)(((int)c.S3 < 2560) ? 1 : 0);
            }
            // The byte pairs become 178 and 182 below 2560 and 177 and 183 above 2560. At exactly
            // 2560 neither write runs, and the bytes keep their earlier values.
            if (c.V0 == 0) {
                c.V0 = 178;
            } else {
                c.V0 = 178;
                p.WriteU8(c.S0 + 36, (byte)(c.V0));
                p.WriteU8(c.S0 + 12, (byte)(c.V0));
                c.V0 = 182;
                p.WriteU8(c.S0 + 48, (byte)(c.V0));
                p.WriteU8(c.S0 + 24, (byte)(c.V0));
            }
            c.V0 = (uint)(((int)c.S3 < 2561) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 2048;
            } else {
                c.V0 = 2048;
                c.V0 = 177;
                p.WriteU8(c.S0 + 36, (byte)(c.V0));
                p.WriteU8(c.S0 + 12, (byte)(c.V0));
                c.V0 = 183;
                p.WriteU8(c.S0 + 48, (byte)(c.V0));
                p.WriteU8(c.S0 + 24, (byte)(c.V0));
                c.V0 = 2048;
            }
            // Bytes 4 to 6 and 28 to 30 get S5 = FP + 63, or 127 when S3 is exactly 2048.
            if (c.S3 != c.V0) {
                c.V0 = 127;
                goto l_0800BE7A8;
            }
            c.V0 = 127;
        l_0800BE6F8:
            p.WriteU8(c.S0 + 5, (byte)(c.V0));
            p.WriteU8(c.S0 + 6, (byte)(c.V0));
            p.WriteU8(c.S0 + 4, (byte)(c.V0));
            p.WriteU8(c.S0 + 29, (byte)(c.V0));
            p.WriteU8(c.S0 + 30, (byte)(c.V0));
            p.WriteU8(c.S0 + 28, (byte)(c.V0));
            goto l_0800BE75C;
        l_0800BE7A8:
            p.WriteU8(c.S0 + 5, (byte)(c.S5));
            p.WriteU8(c.S0 + 6, (byte)(c.S5));
            p.WriteU8(c.S0 + 4, (byte)(c.S5));
            p.WriteU8(c.S0 + 29, (byte)(c.S5));
            p.WriteU8(c.S0 + 30, (byte)(c.S5));
            p.WriteU8(c.S0 + 28, (byte)(c.S5));
            goto l_0800BE75C;
        // For later records with the bit set, bytes 16 to 18 and 40 to 42 get 63 - FP, or 63 when
        // S3 is exactly 2048.
        l_0800BE6B0:
            p.WriteU16(c.S0 + 32, (ushort)(c.V0));
            p.WriteU16(c.S0 + 8, (ushort)(c.V0));
            c.V0 = 2048;
            p.WriteU16(c.S0 + 44, (ushort)(c.S4));
            if (c.S3 != c.V0) {
                p.WriteU16(c.S0 + 20, (ushort)(c.S4));
            } else {
                p.WriteU16(c.S0 + 20, (ushort)(c.S4));
                c.V0 = 63;
                goto l_0800BE754;
            }
            c.V0 = 63;
        l_0800BE748:
            c.V0 = (uint)(c.V0 - c.FP);
        l_0800BE754:
            p.WriteU8(c.S0 + 17, (byte)(c.V0));
            p.WriteU8(c.S0 + 18, (byte)(c.V0));
            p.WriteU8(c.S0 + 16, (byte)(c.V0));
            p.WriteU8(c.S0 + 41, (byte)(c.V0));
            p.WriteU8(c.S0 + 42, (byte)(c.V0));
            p.WriteU8(c.S0 + 40, (byte)(c.V0));
        }
    // Follows the link at offset 0, and a zero link ends the pass. S2 counts every record,
    // including skipped ones.
    l_0800BE75C:
        c.S0 = p.ReadU32(c.S0);
        if (c.S0 == 0) goto l_0800BE77C;
        c.S2 = (uint)(c.S2 + 1);
        goto l_0800BE054;
    l_0800BE77C:
        c.S2 = (uint)(c.S2 + 1);
    // The low byte of +48 selects a 16-byte row of halfwords in a fixed table. Nonzero +86 uses
    // the row's first four halfwords, and zero uses its last four.
    l_0800BE82C:
        c.V0 = (uint)(short)p.ReadU16(c.S1 + 86);
        c.A0 = p.ReadU8(c.S1 + 48);
        if (c.V0 == 0) {
            c.S2 = 0;
        } else {
            c.S2 = 0;
            c.A3 = 2147942400;
            c.A3 = (uint)(c.A3 + 12430);
            c.V1 = 2149056512;
            c.V1 = (uint)(c.V1 + 3456);
            c.V0 = (uint)(c.A0 << 4);
            c.A2 = (uint)(c.V0 + c.V1);
            c.A1 = 0xFFFFFFE8;
            // Runs four passes with A1 = -24, -8, 8 and 24. The +6 term is sign-extended (+6 + A1
            // + global[A3+4]) >> 4, and the +2 term is sign-extended (+2 + global[A3]) >> 4. With
            // +6 = 100, A1 = -24 and a zero global, 76 >> 4 gives 4.
            do {
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU16(c.S1 + 6);
            c.V1 = p.ReadU16(c.A3 + 4);
            c.V0 = (uint)(c.V0 + c.A1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 16);
            c.V1 = p.ReadU32(c.A3 + 22);
            c.V0 = (uint)((int)c.V0 >> 20);
            // The +6 term is multiplied by the word at A3+22, with the 64-bit product split into
            // LO and HI. The halfword index is the +2 term plus LO * 16, and the byte address is
            // twice that plus the base read from a global word.
            long tmp_0 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)tmp_0;
            c.HI = (uint)(tmp_0 >> 32);
            c.A0 = p.ReadU16(c.A2);
            c.A2 = (uint)(c.A2 + 2);
            c.S2 = (uint)(c.S2 + 1);
            c.S4 = p.ReadU16(c.S1 + 2);
            c.V1 = p.ReadU16(c.A3);
            c.V1 = (uint)(c.S4 + c.V1);
            c.V1 = (uint)(c.V1 << 16);
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = (uint)(c.V0 << 4);
            c.V0 = (uint)(c.V1 + c.V0);
            c.V1 = 2147942400;
            c.V1 = p.ReadU32(c.V1 + 12420);
            c.V0 = (uint)(c.V0 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            p.WriteU16(c.V0, (ushort)(c.A0));
            c.V0 = (uint)(((int)c.S2 < 4) ? 1 : 0);
            if (c.V0 == 0) break;
            c.A1 = (uint)(c.A1 + 16);
            } while (true);
            c.A1 = (uint)(c.A1 + 16);
            goto l_0800BDFB4;
        }
        // Does the same four writes when +86 is zero, but reads each halfword 8 bytes further into
        // the row.
        c.A3 = 2147942400;
        c.A3 = (uint)(c.A3 + 12430);
        c.V1 = 2149056512;
        c.V1 = (uint)(c.V1 + 3456);
        c.V0 = (uint)(c.A0 << 4);
        c.A2 = (uint)(c.V0 + c.V1);
        c.A1 = 0xFFFFFFE8;
        do {
        Interrupts.Poll(c, m);
        c.V0 = p.ReadU16(c.S1 + 6);
        c.V1 = p.ReadU16(c.A3 + 4);
        c.V0 = (uint)(c.V0 + c.A1);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << 16);
        c.V1 = p.ReadU32(c.A3 + 22);
        c.V0 = (uint)((int)c.V0 >> 20);
        long tmp_1 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)tmp_1;
        c.HI = (uint)(tmp_1 >> 32);
        c.A0 = p.ReadU16(c.A2 + 8);
        c.A2 = (uint)(c.A2 + 2);
        c.S2 = (uint)(c.S2 + 1);
        c.S4 = p.ReadU16(c.S1 + 2);
        c.V1 = p.ReadU16(c.A3);
        c.V1 = (uint)(c.S4 + c.V1);
        c.V1 = (uint)(c.V1 << 16);
        c.V1 = (uint)((int)c.V1 >> 20);
        c.V0 = c.LO;
        c.V0 = (uint)(c.V0 << 4);
        c.V0 = (uint)(c.V1 + c.V0);
        c.V1 = 2147942400;
        c.V1 = p.ReadU32(c.V1 + 12420);
        c.V0 = (uint)(c.V0 << 1);
        c.V0 = (uint)(c.V0 + c.V1);
        p.WriteU16(c.V0, (ushort)(c.A0));
        c.V0 = (uint)(((int)c.S2 < 4) ? 1 : 0);
        if (c.V0 == 0) break;
        c.A1 = (uint)(c.A1 + 16);
        } while (true);
        c.A1 = (uint)(c.A1 + 16);
    // The epilogue restores the saved registers from their frame slots and releases the 64 bytes.
    // State 0's destroy path and state 3's early exit jump here directly.
    l_0800BDFB4:
        c.RA = p.ReadU32(c.SP + 60);
        c.FP = p.ReadU32(c.SP + 56);
        c.S7 = p.ReadU32(c.SP + 52);
        c.S6 = p.ReadU32(c.SP + 48);
        c.S5 = p.ReadU32(c.SP + 44);
        c.S4 = p.ReadU32(c.SP + 40);
        c.S3 = p.ReadU32(c.SP + 36);
        c.S2 = p.ReadU32(c.SP + 32);
        c.S1 = p.ReadU32(c.SP + 28);
        c.S0 = p.ReadU32(c.SP + 24);
        c.SP = (uint)(c.SP + 64);
    }
}
