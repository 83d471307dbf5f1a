/*
 * Runs one update of a record that S0 points to, with the work chosen by a step number in its
 * halfword at +44 and, in some steps, a sub-step at +46. The step indexes a ten-entry table of
 * target addresses, and the entry read is matched against the labels below. Depending on the
 * match, the code initializes the record and a node list it owns (head kept at +124), advances a
 * counter, or loads register pairs and stack halfwords and calls func_801B6520, moving the step on
 * when that call returns nonzero. Blocks up to L12, and steps of 10 or more, finish at L13, which
 * calls func_801B5E8C, rewrites fields on every list node and restores S0, RA and SP. Blocks from
 * L14 on end instead by calling func_801B75F0, func_801B757C, func_801B75EC or a dispatched
 * address. Several fields are read from or written to memory at negative offsets from S0, so the
 * code depends on what lies before the record.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo0 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B619C(CpuContext c, IMemory m) {
            // The typed ReadU16/WriteU32 helpers come from PSMemory, so m must be a PSMemory; the
            // cast throws for any other IMemory.
            var a = (PSMemory)m;
            // Opens a 32-byte frame; S0 and RA are saved in its upper two words so the tail after
            // L13 can put them back.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 24u, c.S0);
            // From here S0 holds the record pointer passed in A0, and every field offset below is
            // relative to it.
            c.S0 = c.A0;
            a.WriteU32(c.SP + 28u, c.RA);
            // The halfwords 732 and 730 bytes before the record are copied into +20 and +22 on
            // every call, before any step logic; the list walks in the tail read +22 again.
            c.V0 = a.ReadU16(c.S0 - 732u);
            c.V1 = a.ReadU16(c.S0 - 730u);
            // A0 is reused to read a global word. When it is nonzero, only +22 is copied. When it
            // is zero, the words 752 and 748 bytes before the record also go to +0 and +4, and the
            // halfword at +2 is adjusted.
            c.A0 = 2149384192u;
            c.A0 = a.ReadU32(c.A0 - 6736u);
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            if (c.A0 != 0u) {
                a.WriteU16(c.S0 + 22u, (ushort)c.V1);
            } else {
                a.WriteU16(c.S0 + 22u, (ushort)c.V1);
                c.V0 = a.ReadU32(c.S0 - 752u);
                c.V1 = a.ReadU32(c.S0 - 748u);
                // Reads back the +20 value just stored: zero adds 4 to the halfword at +2 and
                // anything else subtracts 4, so with +2 = 100 the result is 104 or 96.
                c.A0 = a.ReadU16(c.S0 + 20u);
                a.WriteU32(c.S0, c.V0);
                if (c.A0 != 0u) {
                    a.WriteU32(c.S0 + 4u, c.V1);
                } else {
                    a.WriteU32(c.S0 + 4u, c.V1);
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 + 4u;
                    goto L0;
                }
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 - 4u;
                L0:
                a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            }
            // Bit 256 of the flag word at +52 clears the halfword at +60 on every call; the start
            // steps set other bits in the same word.
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                a.WriteU16(c.S0 + 60u, (ushort)0);
            }
            // The step at +44 must be below 10 to select a table entry; at 10 or more, control
            // drops straight to the shared tail at L13.
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V1 < 10u ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // Table slots are 4 bytes wide, so step 3 reads the word at the table base + 12;
                // that word is a target address, not data.
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 27196u);
                // The target is compared with every address this method handles in place. The ten
                // cases up to L13 rejoin the shared tail, while those from L14 on finish through
                // their own end calls.
                switch (c.V0) {
                    case 2149278272u: goto L1;
                    case 2149278564u: goto L2;
                    case 2149278596u: goto L3;
                    case 2149278652u: goto L5;
                    case 2149278692u: goto L6;
                    case 2149278720u: goto L7;
                    case 2149278736u: goto L8;
                    case 2149278764u: goto L9;
                    case 2149278792u: goto L11;
                    case 2149278852u: goto L13;
                    case 2149281140u: goto L14;
                    case 2149281372u: goto L15;
                    case 2149281400u: goto L16;
                    case 2149281624u: goto L18;
                    case 2149281704u: goto L19;
                    case 2149281940u: goto L20;
                    case 2149281984u: goto L21;
                    case 2149282076u: goto L22;
                    case 2149282240u: goto L23;
                    case 2149282348u: goto L24;
                    case 2149282460u: goto L25;
                    case 2149282524u: goto L26;
                    case 2149282576u: goto L27;
                    case 2149282644u: goto L28;
                    case 2149282872u: goto L31;
                    case 2149282980u: goto L38;
                }
                // A target that is not listed is run through Dispatcher.Call, and the method
                // returns at once without the frame restore in the tail.
                Dispatcher.Call(c, m, c.V0);
                return;
            L1:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1800u;
                c.RA = 2149278288u;
                BO0_InitializeEntity(c, m);
                c.A0 = 4u;
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.V1 = 134217728u;
                a.WriteU16(c.S0 + 60u, (ushort)0);
                a.WriteU16(c.S0 + 86u, (ushort)0);
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S0 + 52u, c.V0);
                // Calls the function pointer held in a global word with A0 = 4 and A1 = 8; the
                // result is cut to a signed 16-bit index.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 8u;
                c.RA = 2149278336u;
                Dispatcher.Call(c, m, c.V0);
                // The shift pair sign-extends the low half, so a return of 0xFFFF becomes -1. That
                // value resets the step to 0 and skips the list setup.
                c.V0 = c.V0 << 16;
                c.A2 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.A2 != c.V0) {
                    c.V0 = c.A2 << 1;
                } else {
                    c.V0 = c.A2 << 1;
                    a.WriteU16(c.S0 + 44u, (ushort)0);
                    goto L13;
                }
                // Builds index × 52 from shifts and adds: ((2i + i) × 4 + i) × 4. For i = 3 that
                // is (9 × 4 + 3) × 4 = 156, so the list head sits at the base + 156.
                c.V0 = c.V0 + c.A2;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A2;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A0 = c.V0 + c.V1;
                c.A1 = 0u;
                c.T6 = 20u;
                c.T5 = 523u;
                c.T2 = 80u;
                c.T1 = 96u;
                c.T4 = 161u;
                c.T3 = 2u;
                // T0 starts at -117 and A3 at -128, and both climb by 11 per node, so node k gets
                // bytes -128 + 11k and -117 + 11k; every other field gets the same constant on
                // every node.
                c.T0 = 4294967179u;
                c.A3 = 4294967168u;
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                // The index is kept at +100 and the head at +124, and bit 8388608 is set in the
                // flags; the tail later walks the list from +124.
                a.WriteU32(c.S0 + 100u, c.A2);
                a.WriteU32(c.S0 + 124u, c.A0);
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S0 + 52u, c.V0);
                // Fills exactly eight nodes, following each node's first word to the next. A1 is
                // counted up before the test, so the loop exits after the write for A1 = 8.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V1 = c.T0;
                    c.T0 = c.T0 + 11u;
                    c.V0 = c.A3;
                    c.A1 = c.A1 + 1u;
                    a.WriteU8(c.A0 + 36u, (byte)c.V0);
                    a.WriteU8(c.A0 + 12u, (byte)c.V0);
                    c.V0 = (int)c.A1 < 8 ? 1u : 0u;
                    a.WriteU16(c.A0 + 26u, (ushort)c.T6);
                    a.WriteU16(c.A0 + 14u, (ushort)c.T5);
                    a.WriteU8(c.A0 + 48u, (byte)c.V1);
                    a.WriteU8(c.A0 + 24u, (byte)c.V1);
                    a.WriteU8(c.A0 + 25u, (byte)c.T2);
                    a.WriteU8(c.A0 + 13u, (byte)c.T2);
                    a.WriteU8(c.A0 + 49u, (byte)c.T1);
                    a.WriteU8(c.A0 + 37u, (byte)c.T1);
                    a.WriteU16(c.A0 + 38u, (ushort)c.T4);
                    a.WriteU16(c.A0 + 50u, (ushort)c.T3);
                    // Moves to the next node through its link word; the count, not a zero link,
                    // ends this loop.
                    c.A0 = a.ReadU32(c.A0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A3 = c.A3 + 11u;
                }
                c.A3 = c.A3 + 11u;
                // Writes -384 (0xFE80) into the eight halfwords at +136, +140 … +164; A1 runs from
                // 7 down to 0, and the loop stops when it goes negative.
                c.V0 = c.S0 + 136u;
                c.V1 = 4294966912u;
                c.A1 = 7u;
                while (true) {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.V0, (ushort)c.V1);
                    c.A1 = c.A1 - 1u;
                    if ((int)c.A1 < 0) {
                        break;
                    }
                    c.V0 = c.V0 + 4u;
                }
                c.V0 = c.V0 + 4u;
                // Clears +132, the counter that L3 raises, then falls into L2 so the step can
                // advance on this same call.
                a.WriteU16(c.S0 + 132u, (ushort)0);
            L2:
                c.V0 = 2149384192u;
                c.V0 = a.ReadU32(c.V0 - 6736u);
                if (c.V0 != 0u) {
                    goto L13;
                }
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                goto L4;
            L3:
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 132u);
                c.V1 = c.V0;
                c.V0 = (int)c.V0 < 4096 ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = c.V1 + 512u;
                } else {
                    c.V0 = c.V1 + 512u;
                    a.WriteU16(c.S0 + 132u, (ushort)c.V0);
                    goto L13;
                }
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V1 = 4096u;
                a.WriteU16(c.S0 + 132u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
            L4:
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L13;
            L5:
                c.V0 = a.ReadU8(c.S0 + 128u);
                c.A0 = c.S0 + 136u;
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A1 = a.ReadU32(c.At + 4816u);
                c.A2 = 32u;
                c.RA = 2149278684u;
                // The low byte of the dispatched routine's result decides at L12 whether +128 is
                // flipped.
                Dispatcher.Call(c, m, 2149277192u);
                c.V0 = c.V0 & 255u;
                goto L12;
            L6:
                c.A0 = c.S0 + 136u;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 4744u;
                c.A2 = 32u;
                c.RA = 2149278712u;
                Dispatcher.Call(c, m, 2149277192u);
                goto L13;
            L7:
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 4760u;
                c.A0 = c.S0 + 136u;
                goto L10;
            L8:
                c.A0 = c.S0 + 136u;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 4776u;
                c.A2 = 128u;
                c.RA = 2149278756u;
                Dispatcher.Call(c, m, 2149277192u);
                goto L13;
            L9:
                c.A0 = c.S0 + 136u;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 4792u;
            L10:
                c.A2 = 96u;
                c.RA = 2149278784u;
                Dispatcher.Call(c, m, 2149277192u);
                goto L13;
            L11:
                c.V0 = a.ReadU8(c.S0 + 128u);
                c.A0 = c.S0 + 136u;
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A1 = a.ReadU32(c.At + 4816u);
                c.A2 = 64u;
                c.RA = 2149278824u;
                func_801B5D6C(c, m);
                c.V0 = c.V0 & 255u;
            L12:
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU8(c.S0 + 128u);
                    c.V0 = c.V0 ^ 1u;
                    a.WriteU8(c.S0 + 128u, (byte)c.V0);
                }
            }
        L13:
            c.RA = 2149278860u;
            func_801B5E8C(c, m);
            // When bit 32768 of +22 is set, its low 12 bits are written into +14 of every node
            // from +124 until a zero link; for example, 0x8123 writes 0x123.
            c.V0 = a.ReadU16(c.S0 + 22u);
            c.V0 = c.V0 & 32768u;
            if (c.V0 != 0u) {
                c.A0 = a.ReadU32(c.S0 + 124u);
                if (c.A0 != 0u) {
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU16(c.S0 + 22u);
                        c.V0 = c.V0 & 4095u;
                        a.WriteU16(c.A0 + 14u, (ushort)c.V0);
                        c.A0 = a.ReadU32(c.A0);
                    } while (c.A0 != 0u);
                }
            }
            // A nonzero byte 597 bytes before the record then writes 21 to +26 and 537 to +14 on
            // every node, overwriting what the previous walk put in +14.
            c.V0 = a.ReadU8(c.S0 - 597u);
            if (c.V0 != 0u) {
                c.A0 = a.ReadU32(c.S0 + 124u);
                if (c.A0 == 0u) {
                    c.V1 = 21u;
                } else {
                    c.V1 = 21u;
                    c.V0 = 537u;
                    do {
                        Interrupts.Poll(c, m);
                        a.WriteU16(c.A0 + 26u, (ushort)c.V1);
                        a.WriteU16(c.A0 + 14u, (ushort)c.V0);
                        c.A0 = a.ReadU32(c.A0);
                    } while (c.A0 != 0u);
                }
            }
            // Restores the S0 and RA saved on entry and pops the frame for the paths that reach
            // L13.
            c.RA = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 32u;
            return;
        L14:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1800u;
            c.RA = 2149281156u;
            BO0_InitializeEntity(c, m);
            c.A0 = 4u;
            c.V0 = 12u;
            a.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.V0 = 8u;
            a.WriteU8(c.S0 + 71u, (byte)c.V0);
            c.V0 = 8u;
            a.WriteU16(c.S0 + 16u, (ushort)0);
            a.WriteU16(c.S0 + 18u, (ushort)c.V0);
            a.WriteU16(c.S0 + 86u, (ushort)0);
            // Calls the same global function pointer, now with A1 = 6; a -1 result resets the step
            // to 0 and ends through func_801B75F0 without building a list.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 6u;
            c.RA = 2149281212u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                a.WriteU16(c.S0 + 44u, (ushort)0);
                func_801B75F0(c, m);
                return;
            }
            // The head is base + 52 × index, as in the first start step, and every node reached
            // from it gets +50 = 8.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S0 + 100u, c.A0);
            a.WriteU32(c.S0 + 124u, c.A2);
            c.V0 = c.V0 | c.V1;
            // The flag word is written on both branches; the walk runs only when the computed head
            // is nonzero.
            if (c.A2 == 0u) {
                a.WriteU32(c.S0 + 52u, c.V0);
            } else {
                a.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.A2 + 50u, (ushort)c.V0);
                    c.A2 = a.ReadU32(c.A2);
                } while (c.A2 != 0u);
            }
            // Seeds halfwords +136 = 384, +140 = -384, +128 = 256 and +132 = -128, then the bytes
            // at +145, +144 and +148, and falls through into L15.
            c.V0 = 384u;
            a.WriteU16(c.S0 + 136u, (ushort)c.V0);
            c.V0 = 4294966912u;
            a.WriteU16(c.S0 + 140u, (ushort)c.V0);
            c.V0 = 256u;
            a.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = 4294967168u;
            a.WriteU16(c.S0 + 132u, (ushort)c.V0);
            c.V0 = 29u;
            a.WriteU8(c.S0 + 145u, (byte)c.V0);
            c.V0 = 33u;
            a.WriteU8(c.S0 + 144u, (byte)c.V0);
            a.WriteU8(c.S0 + 148u, (byte)0);
        L15:
            a.WriteU16(c.S0 + 46u, (ushort)0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14328u);
            c.V0 = a.ReadU16(c.V0 + 2206u);
            a.WriteU16(c.S0 + 440u, (ushort)c.V0);
            func_801B75F0(c, m);
            return;
        L16:
            c.V1 = a.ReadU16(c.S0 + 46u);
            if (c.V1 == 0u) {
                a.WriteU8(c.S0 + 148u, (byte)0);
            } else {
                a.WriteU8(c.S0 + 148u, (byte)0);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = 128u;
                    goto L17;
                }
                c.V0 = 128u;
                func_801B75F0(c, m);
                return;
            }
            // A0 to A3 each pack two 16-bit values as high << 16 | low, the form L28 builds
            // explicitly. Here 1048576 is 16 << 16, so A0 = 16:256, and A1's low half 64768 reads
            // as -768 when signed.
            c.A3 = 1048576u;
            c.A0 = c.A3 | 256u;
            c.A1 = c.A3 | 64768u;
            c.A2 = c.A3 | 65472u;
            c.A3 = c.A3 | 65024u;
            c.V0 = 29u;
            a.WriteU8(c.S0 + 145u, (byte)c.V0);
            c.V0 = 33u;
            a.WriteU8(c.S0 + 144u, (byte)c.V0);
            c.V0 = 4294967232u;
            c.V1 = 16u;
            // Four halfword pairs at SP+16/18, 24/26, 32/34 and 40/42 are also filled before
            // func_801B6520 is called; here they are (-64, 16), (-512, 16), (256, 16) and (-768,
            // 16).
            a.WriteU16(c.SP + 16u, (ushort)c.V0);
            c.V0 = 4294966784u;
            a.WriteU16(c.SP + 24u, (ushort)c.V0);
            c.V0 = 256u;
            a.WriteU16(c.SP + 32u, (ushort)c.V0);
            c.V0 = 4294966528u;
            a.WriteU16(c.SP + 18u, (ushort)c.V1);
            a.WriteU16(c.SP + 26u, (ushort)c.V1);
            a.WriteU16(c.SP + 34u, (ushort)c.V1);
            a.WriteU16(c.SP + 40u, (ushort)c.V0);
            a.WriteU16(c.SP + 42u, (ushort)c.V1);
            c.RA = 2149281528u;
            func_801B6520(c, m);
            // A zero result keeps sub-step 0, so the same call repeats on the next update; a
            // nonzero result moves to sub-step 1.
            if (c.V0 == 0u) {
                c.V0 = 1u;
                func_801B75F0(c, m);
                return;
            }
            c.V0 = 1u;
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);
            func_801B75F0(c, m);
            return;
        L17:
            c.A0 = 1048576u;
            c.A1 = c.A0 | 64896u;
            c.A2 = c.A0 | 128u;
            c.A3 = c.A0 | 64768u;
            c.V1 = 16u;
            a.WriteU16(c.SP + 16u, (ushort)c.V0);
            c.V0 = 4294966528u;
            a.WriteU16(c.SP + 24u, (ushort)c.V0);
            c.V0 = 4294966656u;
            a.WriteU16(c.SP + 18u, (ushort)c.V1);
            a.WriteU16(c.SP + 26u, (ushort)c.V1);
            a.WriteU16(c.SP + 32u, (ushort)0);
            a.WriteU16(c.SP + 34u, (ushort)c.V1);
            a.WriteU16(c.SP + 40u, (ushort)c.V0);
            a.WriteU16(c.SP + 42u, (ushort)c.V1);
            c.RA = 2149281608u;
            func_801B6520(c, m);
            if (c.V0 == 0u) {
                func_801B75F0(c, m);
                return;
            }
            a.WriteU16(c.S0 + 46u, (ushort)0);
            func_801B75F0(c, m);
            return;
        L18:
            c.A3 = 1048576u;
            c.A0 = c.A3 | 256u;
            c.A1 = c.A3 | 64896u;
            c.A2 = c.A3 | 256u;
            c.A3 = c.A3 | 64768u;
            c.V0 = 31u;
            a.WriteU8(c.S0 + 145u, (byte)c.V0);
            c.V0 = 32u;
            c.T0 = 256u;
            c.V1 = 16u;
            a.WriteU8(c.S0 + 144u, (byte)c.V0);
            c.V0 = 4294966528u;
            a.WriteU8(c.S0 + 148u, (byte)0);
            a.WriteU16(c.SP + 24u, (ushort)c.V0);
            c.V0 = 4294966656u;
            a.WriteU16(c.SP + 16u, (ushort)c.T0);
            a.WriteU16(c.SP + 18u, (ushort)c.V1);
            a.WriteU16(c.SP + 26u, (ushort)c.V1);
            a.WriteU16(c.SP + 32u, (ushort)c.T0);
            goto L35;
        L19:
            c.A3 = 6291456u;
            c.A0 = c.A3 | 512u;
            c.A1 = c.A3 | 64768u;
            c.A2 = c.A3 | 64960u;
            c.A3 = c.A3 | 64960u;
            c.V0 = 31u;
            a.WriteU8(c.S0 + 145u, (byte)c.V0);
            c.V0 = 32u;
            a.WriteU8(c.S0 + 144u, (byte)c.V0);
            c.V0 = 4294966720u;
            c.V1 = 96u;
            a.WriteU8(c.S0 + 148u, (byte)0);
            a.WriteU16(c.SP + 16u, (ushort)c.V0);
            a.WriteU16(c.SP + 24u, (ushort)c.V0);
            c.V0 = 512u;
            a.WriteU16(c.SP + 32u, (ushort)c.V0);
            c.V0 = 4294966528u;
            a.WriteU16(c.SP + 18u, (ushort)c.V1);
            a.WriteU16(c.SP + 26u, (ushort)c.V1);
            a.WriteU16(c.SP + 34u, (ushort)c.V1);
            a.WriteU16(c.SP + 40u, (ushort)c.V0);
            a.WriteU16(c.SP + 42u, (ushort)c.V1);
            c.RA = 2149281796u;
            func_801B6520(c, m);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 136u);
            c.V1 = (int)c.V1 < 128 ? 1u : 0u;
            if (c.V1 == 0u) {
                c.A0 = c.V0;
            } else {
                c.A0 = c.V0;
                a.WriteU8(c.S0 - 1179u, (byte)0);
            }
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 136u);
            c.V0 = (int)c.V0 < -128 ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = 3u;
            } else {
                c.V0 = 3u;
                a.WriteU8(c.S0 - 1179u, (byte)c.V0);
            }
            // +440 gets the field at +2286; if func_801B6520 returned zero, the step ends here.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14328u);
            c.V0 = a.ReadU16(c.V0 + 2286u);
            if (c.A0 == 0u) {
                a.WriteU16(c.S0 + 440u, (ushort)c.V0);
                func_801B75F0(c, m);
                return;
            }
            a.WriteU16(c.S0 + 440u, (ushort)c.V0);
            // Each nonzero result raises the signed byte at +147 by 16 while it is below 96. From
            // 0 it takes six calls to reach 96; the next call sets step 5, reloads +440 from +2206
            // and calls func_801C55AC with A0 = 1992.
            c.V0 = (uint)(sbyte)a.ReadU8(c.S0 + 147u);
            c.V1 = c.V0;
            c.V0 = (int)c.V0 < 96 ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 + 16u;
            } else {
                c.V0 = c.V1 + 16u;
                a.WriteU8(c.S0 + 147u, (byte)c.V0);
                func_801B75F0(c, m);
                return;
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14328u);
            c.A0 = 1992u;
            c.V1 = a.ReadU16(c.V0 + 2206u);
            c.V0 = 5u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            a.WriteU16(c.S0 + 440u, (ushort)c.V1);
            c.RA = 2149281932u;
            func_801C55AC(c, m);
            func_801B75F0(c, m);
            return;
        L20:
            c.V0 = (uint)(sbyte)a.ReadU8(c.S0 + 147u);
            a.WriteU8(c.S0 + 148u, (byte)0);
            if ((int)c.V0 <= 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 12u;
                a.WriteU8(c.S0 + 147u, (byte)c.V0);
                func_801B75F0(c, m);
                return;
            }
            c.V0 = 1u;
            a.WriteU8(c.S0 + 147u, (byte)0);
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            func_801B75F0(c, m);
            return;
        L21:
            c.A1 = 2097152u;
            c.A0 = c.A1 | 65024u;
            c.A1 = c.A1 | 64512u;
            c.A3 = 1572864u;
            c.A2 = c.A3 | 640u;
            c.A3 = c.A3 | 65024u;
            c.V0 = 1u;
            a.WriteU8(c.S0 + 148u, (byte)c.V0);
            c.V0 = 31u;
            a.WriteU8(c.S0 + 145u, (byte)c.V0);
            c.V0 = 32u;
            a.WriteU8(c.S0 + 144u, (byte)c.V0);
            c.V0 = 640u;
            c.V1 = 24u;
            a.WriteU16(c.SP + 16u, (ushort)c.V0);
            c.V0 = 4294966784u;
            a.WriteU16(c.SP + 18u, (ushort)c.V1);
            a.WriteU16(c.SP + 26u, (ushort)c.V1);
            c.V1 = 32u;
            a.WriteU16(c.SP + 24u, (ushort)c.V0);
            a.WriteU16(c.SP + 32u, (ushort)c.V0);
            c.V0 = 4294966272u;
            goto L35;
        L22:
            c.V1 = (uint)(sbyte)a.ReadU8(c.S0 + 147u);
            c.V0 = 1u;
            a.WriteU8(c.S0 + 148u, (byte)c.V0);
            c.V0 = 29u;
            a.WriteU8(c.S0 + 145u, (byte)c.V0);
            c.V0 = 33u;
            a.WriteU8(c.S0 + 144u, (byte)c.V0);
            c.V0 = c.V1;
            c.V1 = (int)c.V1 < 64 ? 1u : 0u;
            if (c.V1 == 0u) {
                c.A1 = 4194304u;
            } else {
                c.A1 = 4194304u;
                c.V0 = c.V0 + 8u;
                a.WriteU8(c.S0 + 147u, (byte)c.V0);
            }
            c.A0 = c.A1 | 384u;
            c.A1 = c.A1 | 65024u;
            c.A2 = 6291456u;
            c.A2 = c.A2 | 64256u;
            c.A3 = 7864320u;
            c.A3 = c.A3 | 63616u;
            c.V0 = 4294966016u;
            a.WriteU16(c.SP + 16u, (ushort)c.V0);
            c.V0 = 96u;
            a.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.V0 = 4294965376u;
            a.WriteU16(c.SP + 24u, (ushort)c.V0);
            c.V0 = 120u;
            a.WriteU16(c.SP + 26u, (ushort)c.V0);
            c.V0 = 384u;
            c.V1 = 64u;
            a.WriteU16(c.SP + 32u, (ushort)c.V0);
            c.V0 = 4294966784u;
            a.WriteU16(c.SP + 34u, (ushort)c.V1);
            a.WriteU16(c.SP + 40u, (ushort)c.V0);
            a.WriteU16(c.SP + 42u, (ushort)c.V1);
            // +440 takes the field at +2326 before L36 tests the func_801B6520 result, which is
            // still in V0.
            c.RA = 2149282216u;
            func_801B6520(c, m);
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 14328u);
            c.V1 = a.ReadU16(c.V1 + 2326u);
            a.WriteU16(c.S0 + 440u, (ushort)c.V1);
            goto L36;
        L23:
            c.V0 = a.ReadU8(c.S0 + 147u);
            c.V1 = 1u;
            a.WriteU8(c.S0 + 148u, (byte)c.V1);
            c.V0 = c.V0 - 12u;
            a.WriteU8(c.S0 + 147u, (byte)c.V0);
            c.V0 = c.V0 << 24;
            if ((int)c.V0 >= 0) {
                c.A0 = 4194304u;
            } else {
                c.A0 = 4194304u;
                a.WriteU8(c.S0 + 147u, (byte)0);
            }
            c.A1 = c.A0 | 65408u;
            c.A2 = c.A0 | 256u;
            c.A3 = 5242880u;
            c.A3 = c.A3 | 65024u;
            c.V0 = 31u;
            a.WriteU8(c.S0 + 145u, (byte)c.V0);
            c.V0 = 33u;
            a.WriteU8(c.S0 + 144u, (byte)c.V0);
            c.V0 = 256u;
            c.V1 = 64u;
            a.WriteU16(c.SP + 16u, (ushort)c.V0);
            c.V0 = 4294966784u;
            a.WriteU16(c.SP + 24u, (ushort)c.V0);
            c.V0 = 80u;
            a.WriteU16(c.SP + 26u, (ushort)c.V0);
            c.V0 = 4294967168u;
            a.WriteU16(c.SP + 18u, (ushort)c.V1);
            // Jumping to L34 clears SP+32 and stores V1 = 64 and V0 = -128 into SP+34, 40 and 42.
            goto L34;
        L24:
            c.V0 = 1u;
            a.WriteU8(c.S0 + 148u, (byte)c.V0);
            c.V0 = 31u;
            a.WriteU8(c.S0 + 145u, (byte)c.V0);
            c.V0 = a.ReadU8(c.S0 + 147u);
            c.V1 = 32u;
            a.WriteU8(c.S0 + 144u, (byte)c.V1);
            c.V0 = c.V0 - 12u;
            a.WriteU8(c.S0 + 147u, (byte)c.V0);
            c.V0 = c.V0 << 24;
            if ((int)c.V0 >= 0) {
                c.A3 = 2097152u;
            } else {
                c.A3 = 2097152u;
                a.WriteU8(c.S0 + 147u, (byte)0);
            }
            c.A0 = c.A3 | 256u;
            c.A1 = c.A3 | 64768u;
            c.A2 = c.A3 | 65408u;
            c.A3 = c.A3 | 65024u;
            c.V0 = 4294967168u;
            c.V1 = 32u;
            a.WriteU16(c.SP + 16u, (ushort)c.V0);
            c.V0 = 4294966784u;
            a.WriteU16(c.SP + 24u, (ushort)c.V0);
            c.V0 = 256u;
            a.WriteU16(c.SP + 32u, (ushort)c.V0);
            c.V0 = 4294966528u;
            a.WriteU16(c.SP + 18u, (ushort)c.V1);
            a.WriteU16(c.SP + 26u, (ushort)c.V1);
            goto L35;
        L25:
            c.A0 = 2097152u;
            c.A1 = c.A0 | 64640u;
            c.A2 = c.A0 | 128u;
            c.A3 = c.A0 | 64896u;
            c.V0 = 31u;
            a.WriteU8(c.S0 + 145u, (byte)c.V0);
            c.V0 = 32u;
            a.WriteU8(c.S0 + 144u, (byte)c.V0);
            c.V0 = 128u;
            c.V1 = 32u;
            a.WriteU8(c.S0 + 148u, (byte)0);
            a.WriteU16(c.SP + 16u, (ushort)c.V0);
            c.V0 = 4294966656u;
            a.WriteU16(c.SP + 24u, (ushort)c.V0);
            c.V0 = 4294966400u;
            goto L33;
        L26:
            c.A0 = 1048576u;
            c.A1 = c.A0 | 65024u;
            c.A2 = c.A0 | 256u;
            c.A3 = c.A0 | 65280u;
            c.V0 = 1u;
            a.WriteU8(c.S0 + 148u, (byte)c.V0);
            c.V0 = 29u;
            a.WriteU8(c.S0 + 145u, (byte)c.V0);
            c.V0 = 32u;
            a.WriteU8(c.S0 + 144u, (byte)c.V0);
            c.V0 = 256u;
            c.V1 = 16u;
            goto L32;
        L27:
            c.A0 = 2097152u;
            c.A1 = c.A0 | 65216u;
            c.A2 = c.A0 | 384u;
            c.A3 = c.A0 | 65280u;
            c.V0 = 1u;
            a.WriteU8(c.S0 + 148u, (byte)c.V0);
            c.V0 = 31u;
            a.WriteU8(c.S0 + 145u, (byte)c.V0);
            c.V0 = 33u;
            a.WriteU8(c.S0 + 144u, (byte)c.V0);
            c.V0 = 384u;
            c.V1 = 32u;
            a.WriteU16(c.SP + 16u, (ushort)c.V0);
            c.V0 = 4294967040u;
            a.WriteU16(c.SP + 24u, (ushort)c.V0);
            c.V0 = 4294966976u;
            goto L33;
        L28:
            c.V1 = a.ReadU8(c.S0 + 154u);
            c.V0 = 1u;
            a.WriteU8(c.S0 + 148u, (byte)c.V0);
            c.V0 = 32u;
            a.WriteU8(c.S0 + 144u, (byte)c.V0);
            c.V0 = 2u;
            if (c.V1 != c.V0) {
                c.V0 = 512u;
            } else {
                c.V0 = 512u;
                c.V1 = 24u;
                c.V0 = 4294967040u;
                a.WriteU16(c.SP + 32u, (ushort)0);
                goto L29;
            }
            c.V1 = 16u;
            a.WriteU16(c.SP + 32u, (ushort)c.V0);
            c.V0 = 4294967040u;
        L29:
            a.WriteU16(c.SP + 34u, (ushort)c.V1);
            a.WriteU16(c.SP + 40u, (ushort)c.V0);
            a.WriteU16(c.SP + 42u, (ushort)c.V1);
            c.V1 = a.ReadU8(c.S0 + 154u);
            c.V0 = 29u;
            a.WriteU8(c.S0 + 145u, (byte)c.V0);
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                c.V0 = 512u;
            } else {
                c.V0 = 512u;
                c.V1 = 24u;
                c.V0 = 4294967040u;
                a.WriteU16(c.SP + 16u, (ushort)0);
                goto L30;
            }
            c.V1 = 16u;
            a.WriteU16(c.SP + 16u, (ushort)c.V0);
            c.V0 = 4294967040u;
        L30:
            a.WriteU16(c.SP + 18u, (ushort)c.V1);
            a.WriteU16(c.SP + 24u, (ushort)c.V0);
            a.WriteU16(c.SP + 26u, (ushort)c.V1);
            // Here A0 to A3 are built from the stack pairs as low | high << 16: A0 from SP+32/34,
            // A1 from SP+40/42, A2 from SP+16/18 and A3 from SP+24/26. With +154 = 0, A0 = 16:512.
            c.V0 = a.ReadU16(c.SP + 32u);
            c.V1 = a.ReadU16(c.SP + 40u);
            c.T0 = a.ReadU16(c.SP + 16u);
            c.A0 = a.ReadU16(c.SP + 34u);
            c.T1 = a.ReadU16(c.SP + 24u);
            c.A1 = a.ReadU16(c.SP + 42u);
            c.A2 = a.ReadU16(c.SP + 18u);
            c.A3 = a.ReadU16(c.SP + 26u);
            c.A0 = c.A0 << 16;
            c.A0 = c.V0 | c.A0;
            c.A1 = c.A1 << 16;
            c.A1 = c.V1 | c.A1;
            c.A2 = c.A2 << 16;
            c.A2 = c.T0 | c.A2;
            c.A3 = c.A3 << 16;
            c.A3 = c.T1 | c.A3;
            c.RA = 2149282848u;
            func_801B6520(c, m);
            // After the call, +154 = 0 sets step 1 whatever the call returned; any other value
            // ends without changing the step.
            c.V0 = a.ReadU8(c.S0 + 154u);
            if (c.V0 != 0u) {
                c.V0 = 1u;
                func_801B75F0(c, m);
                return;
            }
            c.V0 = 1u;
            goto L37;
        L31:
            c.A0 = 2097152u;
            c.A1 = c.A0 | 65024u;
            c.A2 = c.A0 | 128u;
            c.A3 = c.A0 | 65280u;
            c.V0 = 1u;
            a.WriteU8(c.S0 + 148u, (byte)c.V0);
            c.V0 = 29u;
            a.WriteU8(c.S0 + 145u, (byte)c.V0);
            c.V0 = 32u;
            a.WriteU8(c.S0 + 144u, (byte)c.V0);
            c.V0 = 128u;
            c.V1 = 32u;
        L32:
            a.WriteU16(c.SP + 16u, (ushort)c.V0);
            c.V0 = 4294967040u;
            a.WriteU16(c.SP + 24u, (ushort)c.V0);
            c.V0 = 4294966784u;
        L33:
            a.WriteU16(c.SP + 18u, (ushort)c.V1);
            a.WriteU16(c.SP + 26u, (ushort)c.V1);
        L34:
            a.WriteU16(c.SP + 32u, (ushort)0);
        L35:
            a.WriteU16(c.SP + 34u, (ushort)c.V1);
            a.WriteU16(c.SP + 40u, (ushort)c.V0);
            a.WriteU16(c.SP + 42u, (ushort)c.V1);
            c.RA = 2149282964u;
            func_801B6520(c, m);
        L36:
            if (c.V0 == 0u) {
                c.V0 = 1u;
                func_801B75F0(c, m);
                return;
            }
            c.V0 = 1u;
        L37:
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            func_801B75F0(c, m);
            return;
        L38:
            c.V1 = a.ReadU16(c.S0 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = c.V1 < 2u ? 1u : 0u;
            } else {
                c.V0 = c.V1 < 2u ? 1u : 0u;
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.V0 = 2u;
                    } else {
                        c.V0 = 2u;
                        func_801B75F0(c, m);
                        return;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.A1 = 655360u;
                        func_801B757C(c, m);
                        return;
                    }
                    c.A1 = 655360u;
                    func_801B75F0(c, m);
                    return;
                }
                // With sub-step 0, the step ends unless that byte equals 2. When it does, V0 = +46
                // + 1 = 1, control passes to the dispatched address, and the method returns after
                // it.
                c.V1 = a.ReadU8(c.S0 - 1161u);
                if (c.V1 != c.V0) {
                    func_801B75F0(c, m);
                    return;
                }
                c.V0 = a.ReadU16(c.S0 + 46u);
                c.V0 = c.V0 + 1u;
                Dispatcher.Call(c, m, 2149283308u);
                return;
            }
            // Sub-step 1 sets the registers to 16:-256, 16:-1024, 16:-512 and 16:-768 and the
            // stack pairs to -512, -768, -256 and -1024, all with high half 16; a nonzero result
            // advances +46 to 2.
            c.A3 = 1048576u;
            c.A0 = c.A3 | 65280u;
            c.A1 = c.A3 | 64512u;
            c.A2 = c.A3 | 65024u;
            c.A3 = c.A3 | 64768u;
            c.V0 = 1u;
            a.WriteU8(c.S0 + 148u, (byte)c.V0);
            c.V0 = 29u;
            a.WriteU8(c.S0 + 145u, (byte)c.V0);
            c.V0 = 33u;
            a.WriteU8(c.S0 + 144u, (byte)c.V0);
            c.V0 = 4294966784u;
            c.V1 = 16u;
            a.WriteU16(c.SP + 16u, (ushort)c.V0);
            c.V0 = 4294966528u;
            a.WriteU16(c.SP + 24u, (ushort)c.V0);
            c.V0 = 4294967040u;
            a.WriteU16(c.SP + 32u, (ushort)c.V0);
            c.V0 = 4294966272u;
            a.WriteU16(c.SP + 18u, (ushort)c.V1);
            a.WriteU16(c.SP + 26u, (ushort)c.V1);
            a.WriteU16(c.SP + 34u, (ushort)c.V1);
            a.WriteU16(c.SP + 40u, (ushort)c.V0);
            a.WriteU16(c.SP + 42u, (ushort)c.V1);
            c.RA = 2149283168u;
            func_801B6520(c, m);
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S0 + 46u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 46u, (ushort)c.V0);
            }
            // Whatever the result, the byte 1161 bytes before the record is then checked: 3 hands
            // off to func_801B75EC, and any other value ends through func_801B75F0.
            c.V1 = a.ReadU8(c.S0 - 1161u);
            c.V0 = 3u;
            if (c.V1 != c.V0) {
                func_801B75F0(c, m);
                return;
            }
            func_801B75EC(c, m);
        }
    }
}
