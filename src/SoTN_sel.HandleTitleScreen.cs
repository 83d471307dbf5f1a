/*
 * Runs one step of a state machine on each call: it reads a state word at 0x80040000 - 0x365c and
 * jumps through a 7-entry table of handler addresses at 0x801a0000 + 0x7b98, and a handler that
 * finishes writes the new state back through L_StoreState. The handlers share a linked list of
 * records whose offset 0 holds the next record's address. The list head is rebuilt from an index
 * saved at 0x801c0000 - 0x4ff0, and a counter at 0x801c0000 - 0x4fec is stepped by 8 as the
 * records are shaded. One handler moves a 0/1 index at 0x800a0000 - 0x784c and copies a byte
 * chosen by it to 0x80090000 + 0x74a0, and another handler later reads that value to pick the
 * value passed to SetGameState_sel. The labels after L_Return are reached only through a second
 * jump table, indexed by a phase byte in a record. All registers live in CpuContext and all memory
 * goes through PSMemory, and routines are reached either directly or through Dispatcher.Call with
 * an address held in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
	public static partial class SoTN_sel {

		/// <summary>
		/// Each call performs one handler's work for the state stored at 0x80040000 - 0x365c. A
		/// state of 7 or more runs only func_801B1F34 and the register save and restore, then
		/// returns with the state unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void HandleTitleScreen(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException when m is not a PSMemory. Callees still receive
            // the untyped m.
            PSMemory mem = (PSMemory)m;
            // Reserves a 0x28-byte frame on the emulated stack and saves RA and S4..S0 at offsets
            // 0x24 down to 0x10. L_Return reloads them in the same layout, and the handlers below
            // use S0..S4 freely as loop state because of this save.
            c.SP = (c.SP-0x28);
            mem.WriteU32(c.SP + 0x24, c.RA);
            mem.WriteU32(c.SP + 0x20, c.S4);
            mem.WriteU32(c.SP + 0x1c, c.S3);
            mem.WriteU32(c.SP + 0x18, c.S2);
            mem.WriteU32(c.SP + 0x14, c.S1);
            mem.WriteU32(c.SP + 0x10, c.S0);
            // RA is loaded with the address a callee would return to, for any code that reads it.
            // The same pattern appears before every call below. func_801B1F34 runs on every call,
            // before the state is read.
            c.RA = 0x801b412c;
            func_801B1F34(c, m);
            // Loads the state word. The compare is unsigned, so a value that would be negative as
            // a signed int also counts as 7 or more and skips every handler.
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 0x365c);
            c.V0 = c.V1 < 7 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                // Scales the state by 4 to index the address table; for example, state 2 reads the
                // word at 0x801a0000 + 0x7b98 + 8 = 0x801a7ba0. Each known address jumps to its
                // label here. Any other address is run through Dispatcher.Call, and the method
                // returns straight after.
                c.V0 = c.V1 << 2;
                c.At = 0x801a0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 0x7b98);
                switch (c.V0) {
                    case 0x801b415c:
                        goto L_801b415c;
                    case 0x801b43dc:
                        goto L_801b43dc;
                    case 0x801b4524:
                        goto L_801b4524;
                    case 0x801b4830:
                        goto L_801b4830;
                    case 0x801b4838:
                        goto L_801b4838;
                    case 0x801b49b4:
                        goto L_801b49b4;
                    case 0x801b4a60:
                        goto L_801b4a60;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            // Lays out the record list: it optionally sets three globals, asks a routine for a
            // list index, writes fixed values into 17 records by following next pointers, clears
            // the counter and stores state + 1.
            L_801b415c:
                c.V0 = 0x80090000;
                // When the word at 0x80090000 + 0x78ac is nonzero, three globals are set to 1,
                // 0x8003 and 0xff. A0 = 6 is loaded on both paths for the call below.
                c.V0 = mem.ReadU32(c.V0 + 0x78ac);
                if (c.V0 == 0) {
                    c.A0 = 0x6;
                } else {
                    c.A0 = 0x6;
                    c.V0 = 0x1;
                    c.At = 0x80070000;
                    mem.WriteU32(c.At - 0x3c68, c.V0);
                    c.V0 = 0x8003;
                    c.At = 0x80070000;
                    mem.WriteU32(c.At - 0x4504, c.V0);
                    c.V0 = 0xff;
                    c.At = 0x80090000;
                    mem.WriteU32(c.At + 0x7918, c.V0);
                }
                // Calls the routine whose address is stored at 0x80040000 - 0x3848, with A0 = 6
                // and A1 = 0x11. Its V0 result becomes the list index, and S1 is cleared as the
                // loop position.
                c.A1 = 0x11;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                c.S1 = 0;
                c.RA = 0x801b41ac;
                Dispatcher.Call(c, m, c.V0);
                // Sign-extends the index to 16 bits and multiplies it by 0x34 using shifts and
                // adds: ((v*3)*4 + v)*4 = 52v. For example, index 5 gives 0x104, so S0 =
                // 0x80086fec + 0x104 = 0x800870f0.
                c.V0 = (uint)(short)c.V0;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.A0 = 0x80080000;
                c.A0 = c.A0 + 0x6fec;
                c.S0 = c.V1 + c.A0;
                // Constants for the first group. A0 starts at -0x50, so its low byte written at
                // +0xd runs 0xb0, 0xc0, 0xd0 across the three records, stepping by 0x10.
                c.T4 = 0xa8;
                c.A2 = 0x80;
                c.T3 = 0x2;
                c.T2 = 0x10;
                c.T1 = 0x18;
                c.A1 = 0x20;
                c.T0 = 0x1;
                c.A3 = 0x8;
                c.A0 = unchecked((uint)(-0x50));
                c.V1 = 0x70;
                c.At = 0x801c0000;
                // The index is saved at 0x801c0000 - 0x4ff0 so the later handlers can rebuild the
                // same list head with the same 52-byte arithmetic.
                mem.WriteU32(c.At - 0x4ff0, c.V0);
                // First group, positions S1 = 0..2. The halfword at +8 starts at 0x70 and grows by
                // 0x80 (0x70, 0xf0, 0x170), +0xa is 0xa8, and +0x19, +0x1a, +0xe, +0x26 and +0x32
                // get the shared constants 0x10, 0x18, 0x20, 1 and 8.
                while (true) {
                    // The runtime's interrupt hook is polled at the top of every list-walk
                    // iteration, here and in each walk below.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    mem.WriteU16(c.S0 + 0x8, (ushort)c.V1);
                    mem.WriteU16(c.S0 + 0xa, (ushort)c.T4);
                    mem.WriteU8(c.S0 + 0xc, (byte)c.A2);
                    mem.WriteU8(c.S0 + 0xd, (byte)c.A0);
                    // Byte +0x18 is 0x80 for each record except the third (S1 == T3 == 2), where
                    // the second write leaves 0x20.
                    if (c.S1 != c.T3) {
                        mem.WriteU8(c.S0 + 0x18, (byte)c.A2);
                    } else {
                        mem.WriteU8(c.S0 + 0x18, (byte)c.A2);
                        mem.WriteU8(c.S0 + 0x18, (byte)c.A1);
                    }
                    c.A0 = c.A0 + 0x10;
                    c.S1 = c.S1 + 0x1;
                    c.V0 = (int)c.S1 < 3 ? 1u : 0u;
                    mem.WriteU8(c.S0 + 0x19, (byte)c.T2);
                    mem.WriteU16(c.S0 + 0x1a, (ushort)c.T1);
                    mem.WriteU16(c.S0 + 0xe, (ushort)c.A1);
                    mem.WriteU16(c.S0 + 0x26, (ushort)c.T0);
                    mem.WriteU16(c.S0 + 0x32, (ushort)c.A3);
                    // Follows the next pointer at offset 0. These layout loops never test it for
                    // zero, so the list must hold at least the 17 records this handler writes.
                    c.S0 = mem.ReadU32(c.S0 + 0x0);
                    if (c.V0 == 0) break;
                    c.V1 = c.V1 + 0x80;
                }
                c.V1 = c.V1 + 0x80;
                // Second group of four (S1 = 0..3). +8 runs 0x0c, 0x8c, 0x10c, 0x18c, +0xa is
                // 0xd6, +0xd runs 0x90, 0x98, 0xa0, 0xa8, and the fourth record gets 0x64 at +0x18
                // instead of 0x80.
                c.S1 = 0;
                c.T4 = 0xd6;
                c.A2 = 0x80;
                c.T3 = 0x3;
                c.T2 = 0x64;
                c.T1 = 0x18;
                c.T0 = 0x21;
                c.A3 = 0x1;
                c.A1 = 0x8;
                c.A0 = unchecked((uint)(-0x70));
                c.V1 = 0xc;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    mem.WriteU16(c.S0 + 0x8, (ushort)c.V1);
                    mem.WriteU16(c.S0 + 0xa, (ushort)c.T4);
                    mem.WriteU8(c.S0 + 0xc, (byte)c.A2);
                    mem.WriteU8(c.S0 + 0xd, (byte)c.A0);
                    if (c.S1 != c.T3) {
                        mem.WriteU8(c.S0 + 0x18, (byte)c.A2);
                    } else {
                        mem.WriteU8(c.S0 + 0x18, (byte)c.A2);
                        mem.WriteU8(c.S0 + 0x18, (byte)c.T2);
                    }
                    c.A0 = c.A0 + 0x8;
                    c.S1 = c.S1 + 0x1;
                    c.V0 = (int)c.S1 < 4 ? 1u : 0u;
                    mem.WriteU8(c.S0 + 0x19, (byte)c.A1);
                    mem.WriteU16(c.S0 + 0x1a, (ushort)c.T1);
                    mem.WriteU16(c.S0 + 0xe, (ushort)c.T0);
                    mem.WriteU16(c.S0 + 0x26, (ushort)c.A3);
                    mem.WriteU16(c.S0 + 0x32, (ushort)c.A1);
                    c.S0 = mem.ReadU32(c.S0 + 0x0);
                    if (c.V0 == 0) break;
                    c.V1 = c.V1 + 0x80;
                }
                c.V1 = c.V1 + 0x80;
                // Third group of four. +8 is S1 * 0x80 (0, 0x80, 0x100, 0x180) and +0x1a counts
                // 0x88..0x8b. Offsets +0xa, +0xc, +0xd and +0x26 are not written in this group.
                c.S1 = 0;
                c.A3 = 0x80;
                c.A2 = 0xf0;
                c.A1 = 0x10;
                c.A0 = 0x8;
                c.V0 = c.S1 << 7;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = c.S1 + 0x88;
                    c.S1 = c.S1 + 0x1;
                    mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                    c.V0 = (int)c.S1 < 4 ? 1u : 0u;
                    mem.WriteU8(c.S0 + 0x18, (byte)c.A3);
                    mem.WriteU8(c.S0 + 0x19, (byte)c.A2);
                    mem.WriteU16(c.S0 + 0x1a, (ushort)c.V1);
                    mem.WriteU16(c.S0 + 0xe, (ushort)c.A1);
                    mem.WriteU16(c.S0 + 0x32, (ushort)c.A0);
                    c.S0 = mem.ReadU32(c.S0 + 0x0);
                    if (c.V0 == 0) break;
                    c.V0 = c.S1 << 7;
                }
                c.V0 = c.S1 << 7;
                // Fourth group of four with the same +8 spacing. +0x1a counts 0x8c..0x8f, +0xa is
                // 0x18 and +0x26 is 2. +0xe is not written in this group.
                c.S1 = 0;
                c.T0 = 0x80;
                c.A3 = 0x18;
                c.A2 = 0x88;
                c.A1 = 0x2;
                c.A0 = 0x8;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = c.S1 << 7;
                    c.V1 = c.S1 + 0x8c;
                    c.S1 = c.S1 + 0x1;
                    mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                    c.V0 = (int)c.S1 < 4 ? 1u : 0u;
                    mem.WriteU8(c.S0 + 0x18, (byte)c.T0);
                    mem.WriteU16(c.S0 + 0xa, (ushort)c.A3);
                    mem.WriteU8(c.S0 + 0x19, (byte)c.A2);
                    mem.WriteU16(c.S0 + 0x1a, (ushort)c.V1);
                    mem.WriteU16(c.S0 + 0x26, (ushort)c.A1);
                    mem.WriteU16(c.S0 + 0x32, (ushort)c.A0);
                    c.S0 = mem.ReadU32(c.S0 + 0x0);
                    if (c.V0 == 0) break;
                    c.V0 = 0x101;
                }
                // The 16th record gets +8 = 0x101, +0xa = 0x60, +0x18 = 0xff and +0x19 = 0x90.
                // Registers A2, A1, A0 and V1 carry 0x18, 0x22, 1 and 8 into +0x1a, +0xe, +0x26
                // and +0x32 for this record and the next.
                c.V0 = 0x101;
                mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                c.V0 = 0x60;
                mem.WriteU16(c.S0 + 0xa, (ushort)c.V0);
                c.V0 = 0xff;
                mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                c.V0 = 0x90;
                c.A2 = 0x18;
                c.A1 = 0x22;
                c.A0 = 0x1;
                c.V1 = 0x8;
                mem.WriteU8(c.S0 + 0x19, (byte)c.V0);
                mem.WriteU16(c.S0 + 0x1a, (ushort)c.A2);
                mem.WriteU16(c.S0 + 0xe, (ushort)c.A1);
                mem.WriteU16(c.S0 + 0x26, (ushort)c.A0);
                mem.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                c.S0 = mem.ReadU32(c.S0 + 0x0);
                // The 17th record reuses 0x90 from V0 for +0xd, then gets 0x78 at +0x18 and 0x40
                // at +0x19. Its +8 and +0xa are left as they were.
                mem.WriteU8(c.S0 + 0xd, (byte)c.V0);
                c.V0 = 0x78;
                mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                c.V0 = 0x40;
                mem.WriteU8(c.S0 + 0x19, (byte)c.V0);
                mem.WriteU16(c.S0 + 0x1a, (ushort)c.A2);
                mem.WriteU16(c.S0 + 0xe, (ushort)c.A1);
                mem.WriteU16(c.S0 + 0x26, (ushort)c.A0);
                mem.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                c.RA = 0x801b43c4;
                SEL_ClearBackbuffer(c, m);
                // Zeroes the counter at 0x801c0000 - 0x4fec that the next handlers step by 8, then
                // stores state + 1.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x365c);
                c.At = 0x801c0000;
                mem.WriteU32(c.At - 0x4fec, 0x0);
                c.V0 = c.V0 + 0x1;
                goto L_StoreState;
            // Raises the counter by 8 on each call and shades every record with it. When the
            // counter reads exactly 0x80 (16 calls starting from 0), it stores 0x800 at 0x80180000
            // + 0x4d0 and advances the state.
            L_801b43dc:
                c.S1 = 0;
                c.RA = 0x801b43e4;
                SetTitleDisplayBuffer_sel(c, m);
                c.V1 = 0x801c0000;
                c.V1 = mem.ReadU32(c.V1 - 0x4ff0);
                c.A0 = 0x80080000;
                c.A0 = c.A0 + 0x6fec;
                // Uses the same 52-byte stride as the layout handler, so S0 is the same list head.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x801c0000;
                c.V1 = mem.ReadU32(c.V1 - 0x4fec);
                c.S0 = c.V0 + c.A0;
                // The counter is raised and written back before the walk, so the first call after
                // the layout shades with 8.
                c.V1 = c.V1 + 0x8;
                c.At = 0x801c0000;
                mem.WriteU32(c.At - 0x4fec, c.V1);
                // A zero head skips the walk. Otherwise records are visited until a next pointer
                // of zero, with S1 as the 0-based position.
                if (c.S0 == 0) {
                    c.A0 = c.S0;
                } else {
                    c.A0 = c.S0;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A1 = 0x801c0000;
                        c.A1 = mem.ReadU32(c.A1 - 0x4fec);
                        // Each record gets 4 at +0x32, then SetPrimGrey is called with A0 = record
                        // and A1 = counter.
                        c.V0 = 0x4;
                        mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        c.RA = 0x801b443c;
                        SetPrimGrey(c, m);
                        // Unsigned S1 - 7 < 2 selects positions 7 and 8, and the second test
                        // selects 9 and 10. Only those four records get the three bytes below; the
                        // others jump to L_SkipShade with V0 = S1 - 15.
                        c.V0 = c.S1 - 0x7;
                        c.V0 = c.V0 < 2 ? 1u : 0u;
                        if (c.V0 != 0) {
                            c.V0 = c.S1 - 0x9;
                        } else {
                            c.V0 = c.S1 - 0x9;
                            c.V0 = c.V0 < 2 ? 1u : 0u;
                            if (c.V0 == 0) {
                                c.V0 = c.S1 - 0xf;
                                goto L_SkipShade;
                            }
                            c.V0 = c.S1 - 0xf;
                        }
                        // Bytes +4, +5 and +6 get 3/4, 7/8 and 3/4 of the counter. Adding 3 or 7
                        // before the arithmetic shift rounds negative values toward zero. For
                        // example, a counter of 0x40 gives 0x30, 0x38, 0x30.
                        c.V1 = 0x801c0000;
                        c.V1 = mem.ReadU32(c.V1 - 0x4fec);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 0x3;
                        }
                        c.V0 = (uint)((int)c.V0 >> 2);
                        mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
                        c.V1 = 0x801c0000;
                        c.V1 = mem.ReadU32(c.V1 - 0x4fec);
                        c.V0 = c.V1 << 3;
                        c.V0 = c.V0 - c.V1;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 0x7;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                        c.V1 = 0x801c0000;
                        c.V1 = mem.ReadU32(c.V1 - 0x4fec);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 0x3;
                        }
                        c.V0 = (uint)((int)c.V0 >> 2);
                        mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                        c.V0 = c.S1 - 0xf;
                    L_SkipShade:
                        c.V0 = c.V0 < 2 ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.S1 = c.S1 + 0x1;
                        } else {
                            c.S1 = c.S1 + 0x1;
                            c.V0 = 0x15;
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        }
                        c.S0 = mem.ReadU32(c.S0 + 0x0);
                        if (c.S0 == 0) break;
                        c.A0 = c.S0;
                    }
                    c.A0 = c.S0;
                }
                // Only an exact match with 0x80 advances. From 0 in steps of 8 this takes 16
                // calls; any other value returns with the state unchanged.
                c.V1 = 0x801c0000;
                c.V1 = mem.ReadU32(c.V1 - 0x4fec);
                c.V0 = 0x80;
                if (c.V1 != c.V0) {
                    c.V1 = 0x800;
                    goto L_Return;
                }
                c.V1 = 0x800;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x365c);
                c.At = 0x80180000;
                mem.WriteU32(c.At + 0x4d0, c.V1);
                c.V0 = c.V0 + 0x1;
                goto L_StoreState;
            // Runs while waiting for input bits. It sets +0x32 on the first three records, runs a
            // timed phase machine on the records at positions 15 and 16, and advances the state
            // when bit 0x800 of the halfword at 0x80090000 + 0x7494 is set.
            L_801b4524:
                c.V0 = 0x801c0000;
                c.V0 = mem.ReadU32(c.V0 - 0x4ff0);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6fec;
                c.S0 = c.V1 + c.V0;
                if (c.S0 == 0) {
                    c.S1 = 0;
                } else {
                    c.S1 = 0;
                    // S3 = 6 is the default timer reload, and S2 = 0x19 is a value that several
                    // phase handlers store at +0x1a.
                    c.S3 = 0x6;
                    c.S2 = 0x19;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // For positions 0..2, +0x32 becomes 8, or 0 when either of bits 0x30 in
                        // the word at 0x80040000 - 0x3668 is set.
                        c.V0 = (int)c.S1 < 3 ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.V0 = 0x8;
                        } else {
                            c.V0 = 0x8;
                            c.V1 = 0x80040000;
                            c.V1 = mem.ReadU32(c.V1 - 0x3668);
                            c.V1 = c.V1 & 0x30;
                            if (c.V1 == 0) {
                                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            } else {
                                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 0x32, (ushort)0);
                            }
                        }
                        // Only positions 15 and 16 run the phase machine. Position 15's record is
                        // kept in S4; because the walk visits it first, position 16 can read its
                        // phase and timer.
                        c.V0 = c.S1 - 0xf;
                        c.V0 = c.V0 < 2 ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.V0 = 0xf;
                        } else {
                            c.V0 = 0xf;
                            if (c.S1 == c.V0) {
                                c.S4 = c.S0;
                            }
                            // The phase byte at +0x13 indexes an 8-entry table at 0x801a0000 +
                            // 0x7bb8. A phase of 8 or more skips to the +0x18 update, and an
                            // address not listed is run through Dispatcher.Call before returning.
                            c.V1 = mem.ReadU8(c.S0 + 0x13);
                            c.V0 = c.V1 < 8 ? 1u : 0u;
                            if (c.V0 == 0) {
                                c.V0 = c.V1 << 2;
                            } else {
                                c.V0 = c.V1 << 2;
                                c.At = 0x801a0000;
                                c.At = c.At + c.V0;
                                c.V0 = mem.ReadU32(c.At + 0x7bb8);
                                switch (c.V0) {
                                    case 0x801b45d0:
                                        goto L_801b45d0;
                                    case 0x801b4658:
                                        goto L_801b4658;
                                    case 0x801b4680:
                                        goto L_801b4680;
                                    case 0x801b46bc:
                                        goto L_801b46bc;
                                    case 0x801b46e8:
                                        goto L_801b46e8;
                                    case 0x801b4718:
                                        goto L_801b4718;
                                    case 0x801b4750:
                                        goto L_801b4750;
                                    case 0x801b47a0:
                                        goto L_801b47a0;
                                    case 0x801b5608:
                                        goto L_801b5608;
                                    case 0x801b5654:
                                        goto L_801b5654;
                                    case 0x801b56a0:
                                        goto L_801b56a0;
                                    case 0x801b56f0:
                                        goto L_801b56f0;
                                    case 0x801b5734:
                                        goto L_801b5734;
                                    case 0x801b576c:
                                        goto L_801b576c;
                                    case 0x801b57b4:
                                        goto L_801b57b4;
                                    case 0x801b580c:
                                        goto L_801b580c;
                                    case 0x801b58a4:
                                        goto L_801b58a4;
                                    case 0x801b58dc:
                                        goto L_801b58dc;
                                    case 0x801b5910:
                                        goto L_801b5910;
                                    case 0x801b5958:
                                        goto L_801b5958;
                                    case 0x801b5984:
                                        goto L_801b5984;
                                    case 0x801b59bc:
                                        goto L_801b59bc;
                                    case 0x801b5a04:
                                        goto L_801b5a04;
                                    default:
                                        Dispatcher.Call(c, m, c.V0);
                                        return;
                                }
                            // At position 15 there is one chance in 128 (rand & 0x7f == 0) to
                            // start: the timer at +0x1f becomes 6, +0x1a becomes 0x19 and the
                            // phase steps by 1. Otherwise control goes to the +0x18 test.
                            L_801b45d0:
                                c.V0 = 0xf;
                                if (c.S1 == c.V0) {
                                    c.RA = 0x801b45e4;
                                    SoTN_main.rand(c, m);
                                    c.V0 = c.V0 & 0x7f;
                                    if (c.V0 != 0) {
                                        c.V0 = 0x10;
                                        goto L_CompareHighlight;
                                    }
                                    c.V0 = 0x10;
                                    c.V0 = mem.ReadU8(c.S0 + 0x13);
                                    mem.WriteU8(c.S0 + 0x1f, (byte)c.S3);
                                    mem.WriteU16(c.S0 + 0x1a, (ushort)c.S2);
                                    c.V0 = c.V0 + 0x1;
                                    mem.WriteU8(c.S0 + 0x13, (byte)c.V0);
                                    goto L_CheckHighlight;
                                }
                                // Position 16 waits while position 15's phase is 0, or is 1 with a
                                // timer of 3 or more. Otherwise it starts with timer 6 + (rand &
                                // 3), that is 6..9, sets +0x1a to 0x19 and steps its phase.
                                c.V1 = mem.ReadU8(c.S4 + 0x13);
                                c.V0 = c.V1 < 2 ? 1u : 0u;
                                if (c.V0 != 0) {
                                    if (c.V1 == 0) {
                                        c.V0 = 0x10;
                                        goto L_CompareHighlight;
                                    }
                                    c.V0 = 0x10;
                                    c.V0 = mem.ReadU8(c.S4 + 0x1f);
                                    c.V0 = c.V0 < 3 ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        c.V0 = 0x10;
                                        goto L_CompareHighlight;
                                    }
                                    c.V0 = 0x10;
                                }
                                c.RA = 0x801b4640;
                                SoTN_main.rand(c, m);
                                c.V0 = c.V0 & 0x3;
                                c.V1 = mem.ReadU8(c.S0 + 0x13);
                                c.V0 = c.V0 + 0x6;
                                mem.WriteU8(c.S0 + 0x1f, (byte)c.V0);
                                mem.WriteU16(c.S0 + 0x1a, (ushort)c.S2);
                                goto L_NextPhase;
                            // Counts the byte timer at +0x1f down. On reaching 0 it reloads 6
                            // through L_ResetTimer, sets +0x1a to 0x1a and moves to the next
                            // phase.
                            L_801b4658:
                                c.V0 = mem.ReadU8(c.S0 + 0x1f);
                                c.V0 = c.V0 - 0x1;
                                mem.WriteU8(c.S0 + 0x1f, (byte)c.V0);
                                // The timer is a byte, so masking with 0xff makes a decrement from
                                // 0 read as 255 rather than -1, and that case waits 255 more
                                // calls.
                                c.V0 = c.V0 & 0xff;
                                if (c.V0 != 0) {
                                    c.V0 = 0x10;
                                    goto L_CompareHighlight;
                                }
                                c.V0 = 0x10;
                                c.V1 = mem.ReadU8(c.S0 + 0x13);
                                c.V0 = 0x1a;
                                goto L_ResetTimer;
                            // While counting, this handler goes to L_CheckHighlight, which reaches
                            // the same test. On timeout it reloads the timer with 6 + (rand & 7),
                            // that is 6..13, sets +0x1a to 0x1b and steps the phase.
                            L_801b4680:
                                c.V0 = mem.ReadU8(c.S0 + 0x1f);
                                c.V0 = c.V0 - 0x1;
                                mem.WriteU8(c.S0 + 0x1f, (byte)c.V0);
                                c.V0 = c.V0 & 0xff;
                                if (c.V0 != 0) goto L_CheckHighlight;
                                c.RA = 0x801b46a4;
                                SoTN_main.rand(c, m);
                                c.V0 = c.V0 & 0x7;
                                c.V1 = mem.ReadU8(c.S0 + 0x13);
                                c.V0 = c.V0 + 0x6;
                                mem.WriteU8(c.S0 + 0x1f, (byte)c.V0);
                                c.V0 = 0x1b;
                                goto L_SetFrame;
                            // On timeout: timer 5, +0x1a = 0x1a, next phase.
                            L_801b46bc:
                                c.V0 = mem.ReadU8(c.S0 + 0x1f);
                                c.V0 = c.V0 - 0x1;
                                mem.WriteU8(c.S0 + 0x1f, (byte)c.V0);
                                c.V0 = c.V0 & 0xff;
                                if (c.V0 != 0) {
                                    c.V0 = 0x5;
                                    goto L_CheckHighlight;
                                }
                                c.V0 = 0x5;
                                c.V1 = mem.ReadU8(c.S0 + 0x13);
                                mem.WriteU8(c.S0 + 0x1f, (byte)c.V0);
                                c.V0 = 0x1a;
                                goto L_SetFrame;
                            // On timeout: timer 5, +0x1a = 0x19 taken from S2, next phase.
                            L_801b46e8:
                                c.V0 = mem.ReadU8(c.S0 + 0x1f);
                                c.V0 = c.V0 - 0x1;
                                mem.WriteU8(c.S0 + 0x1f, (byte)c.V0);
                                c.V0 = c.V0 & 0xff;
                                if (c.V0 != 0) {
                                    c.V0 = 0x10;
                                    goto L_CompareHighlight;
                                }
                                c.V0 = 0x10;
                                c.V1 = mem.ReadU8(c.S0 + 0x13);
                                c.V0 = 0x5;
                                mem.WriteU8(c.S0 + 0x1f, (byte)c.V0);
                                mem.WriteU16(c.S0 + 0x1a, (ushort)c.S2);
                                goto L_NextPhase;
                            // On timeout: timer 6, +0x1a = 0x18, next phase, through the shared
                            // tail below.
                            L_801b4718:
                                c.V0 = mem.ReadU8(c.S0 + 0x1f);
                                c.V0 = c.V0 - 0x1;
                                mem.WriteU8(c.S0 + 0x1f, (byte)c.V0);
                                c.V0 = c.V0 & 0xff;
                                if (c.V0 != 0) {
                                    c.V0 = 0x10;
                                    goto L_CompareHighlight;
                                }
                                c.V0 = 0x10;
                                c.V1 = mem.ReadU8(c.S0 + 0x13);
                                c.V0 = 0x18;
                            // Shared tail. L_ResetTimer stores S3 (6) as the timer, L_SetFrame
                            // stores V0 at +0x1a, and L_NextPhase stores V1 + 1 as the phase.
                            // Every jump here first loads V1 with the record's phase byte.
                            L_ResetTimer:
                                mem.WriteU8(c.S0 + 0x1f, (byte)c.S3);
                            L_SetFrame:
                                mem.WriteU16(c.S0 + 0x1a, (ushort)c.V0);
                            L_NextPhase:
                                c.V1 = c.V1 + 0x1;
                                mem.WriteU8(c.S0 + 0x13, (byte)c.V1);
                                goto L_CheckHighlight;
                            // On timeout, position 16 clears its phase to 0. Position 15 reloads
                            // timer 6 and steps its phase; then, with chance 3 in 4 (rand & 3
                            // nonzero), it sets phase 1 and +0x1a = 0x19 instead, so its sequence
                            // runs again.
                            L_801b4750:
                                c.V0 = mem.ReadU8(c.S0 + 0x1f);
                                c.V0 = c.V0 - 0x1;
                                mem.WriteU8(c.S0 + 0x1f, (byte)c.V0);
                                c.V0 = c.V0 & 0xff;
                                if (c.V0 != 0) {
                                    c.V0 = 0x10;
                                    goto L_CompareHighlight;
                                }
                                c.V0 = 0x10;
                                if (c.S1 == c.V0) goto L_ClearPhase;
                                c.V0 = mem.ReadU8(c.S0 + 0x13);
                                mem.WriteU8(c.S0 + 0x1f, (byte)c.S3);
                                c.V0 = c.V0 + 0x1;
                                mem.WriteU8(c.S0 + 0x13, (byte)c.V0);
                                c.RA = 0x801b4788;
                                SoTN_main.rand(c, m);
                                c.V0 = c.V0 & 0x3;
                                if (c.V0 == 0) {
                                    c.V0 = 0x1;
                                    goto L_CheckHighlight;
                                }
                                c.V0 = 0x1;
                                mem.WriteU8(c.S0 + 0x13, (byte)c.V0);
                                mem.WriteU16(c.S0 + 0x1a, (ushort)c.S2);
                                goto L_CheckHighlight;
                            // On timeout the phase is cleared to 0.
                            L_801b47a0:
                                c.V0 = mem.ReadU8(c.S0 + 0x1f);
                                c.V0 = c.V0 - 0x1;
                                mem.WriteU8(c.S0 + 0x1f, (byte)c.V0);
                                c.V0 = c.V0 & 0xff;
                                if (c.V0 != 0) {
                                    c.V0 = 0x10;
                                    goto L_CompareHighlight;
                                }
                                c.V0 = 0x10;
                            L_ClearPhase:
                                mem.WriteU8(c.S0 + 0x13, (byte)0);
                            }
                        // For position 16 only, byte +0x18 becomes 0x78 when +0x1a equals 0x18 and
                        // 0x70 otherwise. V0 holds 16 on every path into L_CompareHighlight.
                        L_CheckHighlight:
                            c.V0 = 0x10;
                        L_CompareHighlight:
                            if (c.S1 != c.V0) {
                                c.V0 = 0x18;
                            } else {
                                c.V0 = 0x18;
                                c.V1 = mem.ReadU16(c.S0 + 0x1a);
                                if (c.V1 != c.V0) {
                                    c.V0 = 0x70;
                                } else {
                                    c.V0 = 0x70;
                                    c.V0 = 0x78;
                                }
                                mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                            }
                        }
                        // Next record. A zero pointer ends the walk, and S1 steps only when the
                        // walk continues.
                        c.S0 = mem.ReadU32(c.S0 + 0x0);
                        if (c.S0 == 0) break;
                        c.S1 = c.S1 + 0x1;
                    }
                    c.S1 = c.S1 + 0x1;
                }
                // Bit 0x800 of the halfword at 0x80090000 + 0x7494 calls the routine stored at
                // 0x80040000 - 0x3824 with A0 = 0x63d, then stores state + 1. Without that bit the
                // state stays as it is.
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU16(c.V0 + 0x7494);
                c.V0 = c.V0 & 0x800;
                if (c.V0 == 0) goto L_Return;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x63d;
                c.RA = 0x801b4820;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x365c);
                c.V0 = c.V0 + 0x1;
                goto L_StoreState;
            // Sets the state to 6 directly, whatever the current value.
            L_801b4830:
                c.V0 = 0x6;
                goto L_StoreState;
            // Moves the index at 0x800a0000 - 0x784c within 0 and 1. Bits 0x6000 of the same
            // halfword step it up and bits 0x9000 step it down, and each step first calls the
            // routine at 0x80040000 - 0x3824 with A0 = 0x688.
            L_801b4838:
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU16(c.V0 + 0x7494);
                c.V0 = c.V0 & 0x6000;
                if (c.V0 != 0) {
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x688;
                    c.RA = 0x801b4864;
                    Dispatcher.Call(c, m, c.V0);
                    // A step up wraps: 1 becomes 2, which fails the signed < 2 test and is stored
                    // as 0.
                    c.V0 = 0x800a0000;
                    c.V0 = mem.ReadU32(c.V0 - 0x784c);
                    c.V0 = c.V0 + 0x1;
                    c.At = 0x800a0000;
                    mem.WriteU32(c.At - 0x784c, c.V0);
                    c.V0 = (int)c.V0 < 2 ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.At = 0x800a0000;
                        mem.WriteU32(c.At - 0x784c, 0x0);
                    }
                }
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU16(c.V0 + 0x7494);
                c.V0 = c.V0 & 0x9000;
                if (c.V0 != 0) {
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x688;
                    c.RA = 0x801b48bc;
                    Dispatcher.Call(c, m, c.V0);
                    // A step down wraps: 0 becomes -1, and a negative result is replaced by 1.
                    // When both bit groups are set in one call, the two steps cancel; for example,
                    // 1 goes to 0 and back to 1.
                    c.V0 = 0x800a0000;
                    c.V0 = mem.ReadU32(c.V0 - 0x784c);
                    c.V0 = c.V0 - 0x1;
                    c.At = 0x800a0000;
                    mem.WriteU32(c.At - 0x784c, c.V0);
                    if ((int)c.V0 >= 0) {
                        c.V0 = 0x1;
                    } else {
                        c.V0 = 0x1;
                        c.At = 0x800a0000;
                        mem.WriteU32(c.At - 0x784c, c.V0);
                    }
                }
                // The first record's +0x32 is 0 when any of bits 0x1c in the word at 0x80040000 -
                // 0x3668 is set, and 8 otherwise.
                c.V1 = 0x801c0000;
                c.V1 = mem.ReadU32(c.V1 - 0x4ff0);
                c.A0 = 0x80080000;
                c.A0 = c.A0 + 0x6fec;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32(c.V1 - 0x3668);
                c.V1 = c.V1 & 0x1c;
                if (c.V1 == 0) {
                    c.S0 = c.V0 + c.A0;
                } else {
                    c.S0 = c.V0 + c.A0;
                    mem.WriteU16(c.S0 + 0x32, (ushort)0);
                    goto L_ApplySelection;
                }
                c.V0 = 0x8;
                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            // The index picks a byte from 0x80180000 + 0x4d4, which is stored as a word at
            // 0x80090000 + 0x74a0. func_801B1F4C then runs with A0 = 1.
            L_ApplySelection:
                c.V0 = 0x800a0000;
                c.V0 = mem.ReadU32(c.V0 - 0x784c);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU8(c.At + 0x4d4);
                c.At = 0x80090000;
                mem.WriteU32(c.At + 0x74a0, c.V0);
                c.A0 = 0x1;
                c.RA = 0x801b4954;
                func_801B1F4C(c, m);
                // The index, scaled by 4, picks a word from 0x80180000 + 0x4d8 that is passed with
                // A1 = 1 to func_801B259C. For example, index 1 reads the byte at 0x801804d5 and
                // the word at 0x801804dc.
                c.V0 = 0x800a0000;
                c.V0 = mem.ReadU32(c.V0 - 0x784c);
                c.V0 = c.V0 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A0 = mem.ReadU32(c.At + 0x4d8);
                c.A1 = 0x1;
                c.RA = 0x801b4978;
                func_801B259C(c, m);
                // Either of bits 0x820 triggers the same call with A0 = 0x63d, then stores state +
                // 1.
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU16(c.V0 + 0x7494);
                c.V0 = c.V0 & 0x820;
                if (c.V0 == 0) goto L_Return;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x63d;
                c.RA = 0x801b49a4;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x365c);
                c.V0 = c.V0 + 0x1;
                goto L_StoreState;
            // Runs three setup calls, then calls the routine stored at 0x80040000 - 0x384c with
            // the saved list index in A0.
            L_801b49b4:
                c.RA = 0x801b49bc;
                SEL_ClearBackbuffer(c, m);
                c.RA = 0x801b49c4;
                func_801B19F4(c, m);
                c.RA = 0x801b49cc;
                SEL_InitClutIndices(c, m);
                c.A0 = 0x801c0000;
                c.A0 = mem.ReadU32(c.A0 - 0x4ff0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x384c);
                c.RA = 0x801b49e8;
                Dispatcher.Call(c, m, c.V0);
                // Copies two words from 0x801a0000 + 0x7b8c and + 0x7b90 to 0x80090000 + 0x7b90
                // and + 0x7b94.
                c.V0 = 0x801a0000;
                c.V0 = mem.ReadU32(c.V0 + 0x7b8c);
                c.V1 = 0x801a0000;
                c.V1 = mem.ReadU32(c.V1 + 0x7b90);
                c.At = 0x80090000;
                mem.WriteU32(c.At + 0x7b90, c.V0);
                c.At = 0x80090000;
                mem.WriteU32(c.At + 0x7b94, c.V1);
                // The value at 0x80090000 + 0x74a0 decides the call: 0x1f gives
                // SetGameState_sel(5), 0xff gives 8, and anything else gives 4 and writes 2 at
                // 0x80070000 + 0x3060. The state word is not changed here.
                c.V1 = 0x80090000;
                c.V1 = mem.ReadU32(c.V1 + 0x74a0);
                c.V0 = 0x1f;
                if (c.V1 != c.V0) {
                    c.V0 = 0xff;
                } else {
                    c.V0 = 0xff;
                    c.A0 = 0x5;
                    c.RA = 0x801b4a24;
                    SetGameState_sel(c, m);
                    goto L_Return;
                }
                if (c.V1 == c.V0) {
                    c.A0 = 0x8;
                    c.RA = 0x801b4a3c;
                    SetGameState_sel(c, m);
                    goto L_Return;
                }
                c.A0 = 0x4;
                c.RA = 0x801b4a4c;
                SetGameState_sel(c, m);
                c.V0 = 0x2;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x3060, c.V0);
                goto L_Return;
            // Lowers the counter by 8 before the walk and passes it to SetPrimGrey for every
            // record. As in the raising handler, +0x32 is 4, or 0x15 for positions 15 and 16, but
            // the bytes at +4..+6 are not touched.
            L_801b4a60:
                c.V1 = 0x801c0000;
                c.V1 = mem.ReadU32(c.V1 - 0x4ff0);
                c.A0 = 0x80080000;
                c.A0 = c.A0 + 0x6fec;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x801c0000;
                c.V1 = mem.ReadU32(c.V1 - 0x4fec);
                c.S0 = c.V0 + c.A0;
                c.V1 = c.V1 - 0x8;
                c.At = 0x801c0000;
                mem.WriteU32(c.At - 0x4fec, c.V1);
                if (c.S0 == 0) {
                    c.S1 = 0;
                } else {
                    c.S1 = 0;
                    c.S3 = 0x4;
                    c.S2 = 0x15;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A1 = 0x801c0000;
                        c.A1 = mem.ReadU32(c.A1 - 0x4fec);
                        c.A0 = c.S0;
                        mem.WriteU16(c.S0 + 0x32, (ushort)c.S3);
                        c.RA = 0x801b4ac0;
                        SetPrimGrey(c, m);
                        c.V0 = c.S1 - 0xf;
                        c.V0 = c.V0 < 2 ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.S1 = c.S1 + 0x1;
                        } else {
                            c.S1 = c.S1 + 0x1;
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.S2);
                        }
                        c.S0 = mem.ReadU32(c.S0 + 0x0);
                    } while (c.S0 != 0);
                }
                // Only an exact 0 ends this handler; from 0x80 that takes 16 calls. It then stores
                // 0xff at 0x80090000 + 0x74a0, which L_801b49b4 maps to SetGameState_sel(8), and
                // sets the state to 5.
                c.V0 = 0x801c0000;
                c.V0 = mem.ReadU32(c.V0 - 0x4fec);
                if (c.V0 != 0) {
                    c.V0 = 0xff;
                    goto L_Return;
                }
                c.V0 = 0xff;
                c.At = 0x80090000;
                mem.WriteU32(c.At + 0x74a0, c.V0);
                c.V0 = 0x5;
            // Every handler that changes the state ends here, with the new value in V0.
            L_StoreState:
                c.At = 0x80040000;
                mem.WriteU32(c.At - 0x365c, c.V0);
            }
        // Restores the registers saved at entry and pops the 0x28-byte frame.
        L_Return:
            c.RA = mem.ReadU32(c.SP + 0x24);
            c.S4 = mem.ReadU32(c.SP + 0x20);
            c.S3 = mem.ReadU32(c.SP + 0x1c);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x28;
            return;
        // The remaining labels are reached only through the phase table. They treat S0 as a record
        // with a step index at +0x2c, halfwords at +0x54, +0x56 and +0x5a, and a 32-bit value at
        // +0x80 that is read back as a signed halfword at +0x82. This one sets those fields, plus
        // +0x16 = 0x258, +0x14 = 1, +0x80 = 0x800000, +6 = 0xa0 and +0x24 = 0xc0, and steps +0x2c
        // by one.
        L_801b5608:
            c.V0 = 0xffff8003;
            mem.WriteU16(c.S0 + 0x54, (ushort)c.V0);
            c.V0 = 0xc;
            mem.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            c.V0 = 0x46;
            mem.WriteU16(c.S0 + 0x5a, (ushort)c.V0);
            c.V0 = 0x258;
            mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = 0x1;
            mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            c.V0 = 0x800000;
            mem.WriteU32(c.S0 + 0x80, c.V0);
            c.V0 = 0xa0;
            mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x2c);
            c.V1 = 0xc0;
            mem.WriteU16(c.S0 + 0x24, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            goto L_SetStepIndex;
        // Waits for bit 0x10 of the word at 0x801c0000 - 0x3c18. When set, it writes 0x8004, 0x48
        // and 0x2c to +0x54, +0x5a and +0x56, writes 0xffff4000 to the word at +8, and calls
        // SetStep_sel with A1 = 2. Both outcomes leave through L_Leave24.
        L_801b5654:
            c.V0 = 0x801c0000;
            c.V0 = mem.ReadU32(c.V0 - 0x3c18);
            c.V0 = c.V0 & 0x10;
            if (c.V0 == 0) {
                c.V1 = 0xffff0000;
                goto L_Leave24;
            }
            c.V1 = 0xffff0000;
            c.V1 = c.V1 | 0x4000;
            c.A0 = c.S0;
            c.A1 = 0x2;
            c.V0 = 0xffff8004;
            mem.WriteU16(c.A0 + 0x54, (ushort)c.V0);
            c.V0 = 0x48;
            mem.WriteU16(c.A0 + 0x5a, (ushort)c.V0);
            c.V0 = 0x2c;
            mem.WriteU16(c.A0 + 0x56, (ushort)c.V0);
            mem.WriteU32(c.A0 + 0x8, c.V1);
            c.RA = 0x801b5698;
            SetStep_sel(c, m);
            goto L_Leave24;
        // Adds 0xffff4000 (-0xc000) to the word at +0x80 before animating with the table at
        // 0x80180000 + 0x580; for example, 0x800000 becomes 0x7f4000. A zero low byte from
        // AnimateEntity_sel resets +0x54, +0x56 and +0x5a to 0x8003, 0xc and 0x46 and steps +0x2c.
        L_801b56a0:
            c.V0 = 0xffff0000;
            c.V0 = c.V0 | 0x4000;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x580;
            c.V1 = mem.ReadU32(c.S0 + 0x80);
            c.A1 = c.S0;
            c.V1 = c.V1 + c.V0;
            mem.WriteU32(c.S0 + 0x80, c.V1);
            c.RA = 0x801b56c4;
            AnimateEntity_sel(c, m);
            c.V0 = c.V0 & 0xff;
            if (c.V0 != 0) {
                c.V0 = 0xffff8003;
                goto L_Leave24;
            }
            c.V0 = 0xffff8003;
            mem.WriteU16(c.S0 + 0x54, (ushort)c.V0);
            c.V0 = 0xc;
            mem.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x2c);
            c.V1 = 0x46;
            mem.WriteU16(c.S0 + 0x5a, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            goto L_SetStepIndex;
        // Waits for bit 0x20 of the same word. When set, it writes 0x8004, 0x48 and 0x2c, clears
        // +0x14 and calls SetStep_sel with A1 = 4.
        L_801b56f0:
            c.V0 = 0x801c0000;
            c.V0 = mem.ReadU32(c.V0 - 0x3c18);
            c.V0 = c.V0 & 0x20;
            if (c.V0 == 0) {
                c.A0 = c.S0;
                goto L_Leave24;
            }
            c.A0 = c.S0;
            c.A1 = 0x4;
            c.V0 = 0xffff8004;
            mem.WriteU16(c.A0 + 0x54, (ushort)c.V0);
            c.V0 = 0x48;
            mem.WriteU16(c.A0 + 0x5a, (ushort)c.V0);
            c.V0 = 0x2c;
            mem.WriteU16(c.A0 + 0x56, (ushort)c.V0);
            mem.WriteU16(c.A0 + 0x14, (ushort)0);
            c.RA = 0x801b572c;
            SetStep_sel(c, m);
            goto L_Leave24;
        // Animates with the table at 0x80180000 + 0x578. A zero low byte sets 0x8003 and 0x46,
        // then goes through L_StoreStepArg with 0xc for +0x56 and A1 = 5.
        L_801b5734:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x578;
            c.A1 = c.S0;
            c.RA = 0x801b5744;
            AnimateEntity_sel(c, m);
            c.V0 = c.V0 & 0xff;
            if (c.V0 != 0) {
                c.A0 = c.S0;
                goto L_Leave24;
            }
            c.A0 = c.S0;
            c.A1 = 0x5;
            c.V0 = 0xffff8003;
            mem.WriteU16(c.A0 + 0x54, (ushort)c.V0);
            c.V0 = 0x46;
            mem.WriteU16(c.A0 + 0x5a, (ushort)c.V0);
            c.V0 = 0xc;
            goto L_StoreStepArg;
        // Waits for bit 0x40. When set, it writes 0x8004 and 0x48, sets +0x14 = 1 and goes through
        // L_StoreStepArg with 0x2c and A1 = 6.
        L_801b576c:
            c.V0 = 0x801c0000;
            c.V0 = mem.ReadU32(c.V0 - 0x3c18);
            c.V0 = c.V0 & 0x40;
            if (c.V0 == 0) {
                c.A0 = c.S0;
                goto L_Leave24;
            }
            c.A0 = c.S0;
            c.A1 = 0x6;
            c.V0 = 0xffff8004;
            mem.WriteU16(c.A0 + 0x54, (ushort)c.V0);
            c.V0 = 0x48;
            mem.WriteU16(c.A0 + 0x5a, (ushort)c.V0);
            c.V0 = 0x1;
            mem.WriteU16(c.A0 + 0x14, (ushort)c.V0);
            c.V0 = 0x2c;
        // Shared by the two handlers above: V0 goes to +0x56, then SetStep_sel runs with A0 and A1
        // as they already loaded them.
        L_StoreStepArg:
            mem.WriteU16(c.A0 + 0x56, (ushort)c.V0);
            c.RA = 0x801b57ac;
            SetStep_sel(c, m);
            goto L_Leave24;
        // Animates with the table at 0x80180000 + 0x578. A zero low byte sets 0x8003, 0x46 and
        // 0x20 and calls SetStep_sel with A1 = 7. On both paths +0x80 then moves by -0xc000.
        L_801b57b4:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x578;
            c.A1 = c.S0;
            c.RA = 0x801b57c4;
            AnimateEntity_sel(c, m);
            c.V0 = c.V0 & 0xff;
            if (c.V0 != 0) {
                c.V1 = 0xffff0000;
            } else {
                c.V1 = 0xffff0000;
                c.A0 = c.S0;
                c.A1 = 0x7;
                c.V0 = 0xffff8003;
                mem.WriteU16(c.S0 + 0x54, (ushort)c.V0);
                c.V0 = 0x46;
                mem.WriteU16(c.S0 + 0x5a, (ushort)c.V0);
                c.V0 = 0x20;
                mem.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                c.RA = 0x801b57f4;
                SetStep_sel(c, m);
                c.V1 = 0xffff0000;
            }
            c.V0 = mem.ReadU32(c.S0 + 0x80);
            c.V1 = c.V1 | 0x4000;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S0 + 0x80, c.V0);
            goto L_Leave24;
        // Animates with the table at 0x80180000 + 0x564 and adds 0xfffe8000 (-0x18000) to +0x80.
        // Once the signed halfword at +0x82 is below 0x20, the step index becomes 0xff; otherwise
        // it is left as it is.
        L_801b580c:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x564;
            c.A1 = c.S0;
            c.RA = 0x801b581c;
            AnimateEntity_sel(c, m);
            c.V1 = 0xfffe0000;
            c.V0 = mem.ReadU32(c.S0 + 0x80);
            c.V1 = c.V1 | 0x8000;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S0 + 0x80, c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x82);
            c.V0 = (int)c.V0 < 0x20 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 0xff;
                goto L_Leave24;
            }
            c.V0 = 0xff;
        // L_SetStepIndex stores V0 at +0x2c. L_Leave24 reloads RA and S0 from offsets 0x14 and
        // 0x10 and pops 0x18 bytes.
        L_SetStepIndex:
            mem.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
        L_Leave24:
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
            return;
        // Sets +0x54 = 1, +6 = 0x9f and +0x24 = 0xc0, clears +0x56, +0x5a and the word at +0x80,
        // puts 0x8100 at +0x16, and steps +0x2c through L_SetStepIndex2.
        L_801b58a4:
            c.V0 = 0x1;
            mem.WriteU16(c.S0 + 0x54, (ushort)c.V0);
            c.V0 = 0x9f;
            mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            c.V0 = 0xc0;
            mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x2c);
            c.V1 = 0x8100;
            mem.WriteU16(c.S0 + 0x56, (ushort)0);
            mem.WriteU16(c.S0 + 0x5a, (ushort)0);
            mem.WriteU32(c.S0 + 0x80, 0x0);
            mem.WriteU16(c.S0 + 0x16, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            goto L_SetStepIndex2;
        // Animates with the table at 0x80180000 + 0x504, and steps +0x2c only once bit 4 of the
        // word at 0x801c0000 - 0x3c18 is set.
        L_801b58dc:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x504;
            c.A1 = c.S0;
            c.RA = 0x801b58ec;
            AnimateEntity_sel(c, m);
            c.V0 = 0x801c0000;
            c.V0 = mem.ReadU32(c.V0 - 0x3c18);
            c.V0 = c.V0 & 0x4;
            if (c.V0 == 0) goto L_Leave32;
            c.V0 = mem.ReadU16(c.S0 + 0x2c);
            c.V0 = c.V0 + 0x1;
            goto L_SetStepIndex2;
        // Uses the same table and adds 0x18000 to +0x80. Once the signed halfword at +0x82 reaches
        // 0x49 or more, it calls SetStep_sel with A1 = 3.
        L_801b5910:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x504;
            c.A1 = c.S0;
            c.RA = 0x801b5920;
            AnimateEntity_sel(c, m);
            c.V1 = 0x10000;
            c.V0 = mem.ReadU32(c.S0 + 0x80);
            c.V1 = c.V1 | 0x8000;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S0 + 0x80, c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x82);
            c.V0 = (int)c.V0 < 0x49 ? 1u : 0u;
            if (c.V0 != 0) {
                c.A0 = c.S0;
                goto L_Leave32;
            }
            c.A0 = c.S0;
            c.A1 = 0x3;
            c.RA = 0x801b5950;
            SetStep_sel(c, m);
            goto L_Leave32;
        // Animates with the table at 0x80180000 + 0x538. When AnimateEntity_sel's low byte is 0,
        // it calls SetStep_sel with A1 = 4.
        L_801b5958:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x538;
            c.A1 = c.S0;
            c.RA = 0x801b5968;
            AnimateEntity_sel(c, m);
            c.V0 = c.V0 & 0xff;
            if (c.V0 != 0) {
                c.A0 = c.S0;
                goto L_Leave32;
            }
            c.A0 = c.S0;
            c.A1 = 0x4;
            c.RA = 0x801b597c;
            SetStep_sel(c, m);
            goto L_Leave32;
        // Animates with the table at 0x80180000 + 0x554, then waits for bit 8 of the word at
        // 0x801c0000 - 0x3c18 before calling SetStep_sel with A1 = 5.
        L_801b5984:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x554;
            c.A1 = c.S0;
            c.RA = 0x801b5994;
            AnimateEntity_sel(c, m);
            c.V0 = 0x801c0000;
            c.V0 = mem.ReadU32(c.V0 - 0x3c18);
            c.V0 = c.V0 & 0x8;
            if (c.V0 == 0) {
                c.A0 = c.S0;
                goto L_Leave32;
            }
            c.A0 = c.S0;
            c.A1 = 0x5;
            c.RA = 0x801b59b4;
            SetStep_sel(c, m);
            goto L_Leave32;
        // Sets +0x14 = 1 and animates with the table at 0x80180000 + 0x528. A zero low byte calls
        // SetStep_sel with A1 = 6, and on both paths +0x80 then moves by -0x18000.
        L_801b59bc:
            c.V0 = 0x1;
            mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x528;
            c.A1 = c.S0;
            c.RA = 0x801b59d4;
            AnimateEntity_sel(c, m);
            c.V0 = c.V0 & 0xff;
            if (c.V0 != 0) {
                c.V1 = 0xfffe0000;
            } else {
                c.V1 = 0xfffe0000;
                c.A0 = c.S0;
                c.A1 = 0x6;
                c.RA = 0x801b59ec;
                SetStep_sel(c, m);
                c.V1 = 0xfffe0000;
            }
            c.V0 = mem.ReadU32(c.S0 + 0x80);
            c.V1 = c.V1 | 0x8000;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S0 + 0x80, c.V0);
            goto L_Leave32;
        // Animates with the table at 0x80180000 + 0x504 and moves +0x80 by -0x18000. The low 16
        // bits of S1 pick the limit: when nonzero, the step index becomes 0xff once +0x82 is below
        // 0x20; when zero, only once it is below -0x10.
        L_801b5a04:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x504;
            c.A1 = c.S0;
            c.RA = 0x801b5a14;
            AnimateEntity_sel(c, m);
            c.V0 = 0xfffe0000;
            c.V1 = mem.ReadU32(c.S0 + 0x80);
            c.V0 = c.V0 | 0x8000;
            c.V1 = c.V1 + c.V0;
            c.V0 = c.S1 & 0xffff;
            if (c.V0 == 0) {
                mem.WriteU32(c.S0 + 0x80, c.V1);
            } else {
                mem.WriteU32(c.S0 + 0x80, c.V1);
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x82);
                c.V0 = (int)c.V0 < 0x20 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 0xff;
                    goto L_SetStepIndex2;
                }
                c.V0 = 0xff;
                goto L_Leave32;
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x82);
            c.V0 = (int)c.V0 < -0x10 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 0xff;
                goto L_Leave32;
            }
            c.V0 = 0xff;
        // L_SetStepIndex2 stores V0 at +0x2c. L_Leave32 reloads RA, S1 and S0 from offsets 0x18,
        // 0x14 and 0x10 and pops 0x20 bytes.
        L_SetStepIndex2:
            mem.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
        L_Leave32:
            c.RA = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }
    }
}
