/*
 * Updates one entity per call, using the record whose address arrives in A0. A step number at +44
 * selects one of six handlers through a jump table. Those handlers swing a 16-bit angle at +132
 * between 3072 and either 4096 or 2048, with bit 256 of the word at +48 choosing which end. The
 * handlers share global words at 2147942400 + 12020, + 12028 and + 13284, and a chain of 52-byte
 * records reached from the index stored at +100; bit 8 of each record's +50 decides whether the
 * drawing pass touches it. On the normal path the code then positions and shades every visible
 * record from rcos and rsin of the angle and writes four 16-bit tile values into a map. The
 * handler at L_801ab415 fills +100, +134 and the records, which every later pass reads.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
public static partial class SoTN_nz0 {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void NZ0_EntityRedDoor(CpuContext c, IMemory m) {
        // The IMemory argument is cast to PSMemory for the typed reads and writes used throughout
        // the method.
        PSMemory p = (PSMemory)m;
        // Opens a 64-byte stack frame: the saved registers go to SP+24..60, and SP+16 holds a flag
        // computed for the drawing loop. L_801ab7ec restores the same slots, so any change to this
        // layout must be mirrored there.
        c.SP = c.SP - 64;
        p.WriteU32(c.SP + 28, c.S1);
        // S1 holds the entity record for the whole method; every +N offset in these comments is
        // relative to it unless a global base is named.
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
        // +44 is the step. Values 0..5 go through the jump table. A value of 6 or more skips every
        // handler and reaches the drawing code with V1 still holding the step.
        c.V1 = p.ReadU16(c.S1 + 44);
        c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // Each 4-byte table slot holds a code address, read at 2149253120 + 1832 + step*4; for
            // example, step 3 reads offset 1844. The address is then matched against the six local
            // handlers below.
            c.At = 2149253120;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 1832);
            switch (c.V0) {
            case 0x801bbd10:
                goto L_801ab415;
            case 0x801bc05c:
                goto L_801ab55c;
            case 0x801bc1e8:
                goto L_801ab698;
            case 0x801bc298:
                goto L_801ab734;
            case 0x801bc2e4:
                goto L_801ab7b8;
            case 0x801bc32c:
                goto L_801ab82c;
            // A table entry that matches none of the local labels is called through
            // Dispatcher.Call, and the method returns right after it, skipping the shared drawing
            // code.
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
            }
            // Handler at L_801ab415: runs InitializeEntity_nz0 on the data at 2149056512 + 3100,
            // then sets up the fields the other handlers and the drawing pass depend on.
            L_801ab415:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 3100;
            c.RA = 2149301536;
            InitializeEntity_nz0(c, m);
            // +84 becomes 7 and +86 becomes 1. A nonzero +86 makes the tile write at the end use
            // the first half of each table entry.
            c.V0 = 7;
            p.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V0 = 1;
            p.WriteU16(c.S1 + 86, (ushort)c.V0);
            // +36 gets a 16-bit global minus 32; each record's +38 gets the same value in the fill
            // loop.
            c.V0 = 2147942400;
            c.V0 = p.ReadU16(c.V0 + 13308);
            c.V1 = p.ReadU16(c.S1 + 48);
            p.WriteU16(c.S1 + 20, (ushort)0);
            c.V0 = c.V0 - 32;
            p.WriteU16(c.S1 + 36, (ushort)c.V0);
            // +6 is raised by 31 here, and A3 and A2 below are derived from the raised value.
            c.V0 = p.ReadU16(c.S1 + 6);
            c.V1 = (uint)(c.V1 & 256);
            c.V0 = c.V0 + 31;
            // Bit 256 of +48 fixes the direction for the whole entity: when set, +134 = -4 (stored
            // as 0xFFFC); when clear, +134 = 4. +2 is then moved by that amount, so +2 = 100
            // becomes 96 with the bit set or 104 with it clear.
            if (c.V1 == 0) {
                p.WriteU16(c.S1 + 6, (ushort)c.V0);
            } else {
                p.WriteU16(c.S1 + 6, (ushort)c.V0);
                c.V0 = 4294967292;
                goto L_801ab4a4;
            }
            c.V0 = 4;
            L_801ab4a4:
            p.WriteU16(c.S1 + 134, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 2);
            c.V1 = p.ReadU16(c.S1 + 134);
            c.A0 = 4;
            c.V0 = c.V0 + c.V1;
            p.WriteU16(c.S1 + 2, (ushort)c.V0);
            // Calls the routine whose address sits in a global pointer slot, passing A0 = 4 and A1
            // = 3. The result is sign-extended from 16 bits and stored at +100 as the index of the
            // first linked record.
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 14408);
            c.A1 = 3;
            c.RA = 2149301652;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // A result of -1 destroys the entity and jumps straight to the register restore, so
            // nothing is drawn on this call.
            c.V1 = 4294967295;
            if (c.V0 != c.V1) {
                p.WriteU32(c.S1 + 100, c.V0);
            } else {
                p.WriteU32(c.S1 + 100, c.V0);
                c.A0 = c.S1;
                c.RA = 2149301680;
                DestroyEntity_nz0(c, m);
                goto L_801ab7ec;
            }
            // T0 walks a table of 8-byte rows, one row per record, whose bytes are copied into
            // each record by the fill loop.
            c.T0 = 2149056512;
            c.T0 = c.T0 + 6496;
            c.S2 = 0;
            // The shift-add sequence computes index*52 (3x, 12x, 13x, then 52x), giving S0 =
            // 2148007936 + 28652 + index*52; index 2 lands at base + 104. Records link through the
            // word at their +0, and a zero link ends the chain. The same computation recurs in
            // every later handler that walks the chain.
            c.V1 = p.ReadU32(c.S1 + 100);
            c.A0 = p.ReadU16(c.S1 + 6);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            // A3 is the old +6 and A2 is the old +6 + 62. For example, with +6 starting at 100 it
            // is now 131, so A3 = 100 and A2 = 162.
            c.A3 = c.A0 - 31;
            c.V0 = p.ReadU32(c.S1 + 52);
            // Bit 0x800000 is set in the flag word at +52.
            c.V1 = 8388608;
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0) {
                p.WriteU32(c.S1 + 52, c.V0);
            } else {
                p.WriteU32(c.S1 + 52, c.V0);
                c.A2 = c.A0 + 31;
                // A1 = 127 is the value written into the twelve bytes at +4..6, +16..18, +28..30
                // and +40..42 of every record. A0 points at the last byte of the current 8-byte
                // row.
                c.A1 = 127;
                c.A0 = c.T0 + 7;
                // Fill loop, with S2 counting records from 0. Each pass copies one row into the
                // byte pairs +12/13, +24/25, +36/37 and +48/49. It also sets +14 = 408 and +26 =
                // 31, and writes A3 into +10/+22 and A2 into +34/+46.
                while (true) {
                    // Every loop in this method calls Interrupts.Poll at the start of each
                    // iteration.
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU8(c.T0);
                    p.WriteU8(c.S0 + 12, (byte)c.V0);
                    c.V0 = p.ReadU8(c.A0 - 6);
                    p.WriteU8(c.S0 + 24, (byte)c.V0);
                    c.V0 = p.ReadU8(c.A0 - 5);
                    p.WriteU8(c.S0 + 36, (byte)c.V0);
                    c.V0 = p.ReadU8(c.A0 - 4);
                    p.WriteU8(c.S0 + 48, (byte)c.V0);
                    c.V0 = p.ReadU8(c.A0 - 3);
                    p.WriteU8(c.S0 + 13, (byte)c.V0);
                    c.V0 = p.ReadU8(c.A0 - 2);
                    p.WriteU8(c.S0 + 25, (byte)c.V0);
                    c.V0 = p.ReadU8(c.A0 - 1);
                    p.WriteU8(c.S0 + 37, (byte)c.V0);
                    c.V1 = p.ReadU8(c.A0);
                    c.V0 = 31;
                    p.WriteU16(c.S0 + 26, (ushort)c.V0);
                    c.V0 = 408;
                    p.WriteU16(c.S0 + 14, (ushort)c.V0);
                    p.WriteU8(c.S0 + 49, (byte)c.V1);
                    c.V0 = 2147942400;
                    c.V0 = p.ReadU16(c.V0 + 13308);
                    p.WriteU16(c.S0 + 22, (ushort)c.A3);
                    p.WriteU16(c.S0 + 10, (ushort)c.A3);
                    p.WriteU16(c.S0 + 46, (ushort)c.A2);
                    p.WriteU16(c.S0 + 34, (ushort)c.A2);
                    c.V0 = c.V0 - 32;
                    if (c.S2 != 0) {
                        p.WriteU16(c.S0 + 38, (ushort)c.V0);
                    } else {
                        p.WriteU16(c.S0 + 38, (ushort)c.V0);
                        p.WriteU16(c.S0 + 22, (ushort)c.A3);
                        p.WriteU16(c.S0 + 10, (ushort)c.A3);
                        p.WriteU16(c.S0 + 46, (ushort)c.A2);
                        p.WriteU16(c.S0 + 34, (ushort)c.A2);
                    }
                    // +50 starts at 6 for every record. Setting bit 8 in it makes the drawing loop
                    // skip that record.
                    c.V0 = 6;
                    p.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.V0 = 2;
                    p.WriteU8(c.S0 + 5, (byte)c.A1);
                    p.WriteU8(c.S0 + 6, (byte)c.A1);
                    p.WriteU8(c.S0 + 4, (byte)c.A1);
                    p.WriteU8(c.S0 + 17, (byte)c.A1);
                    p.WriteU8(c.S0 + 18, (byte)c.A1);
                    p.WriteU8(c.S0 + 16, (byte)c.A1);
                    p.WriteU8(c.S0 + 29, (byte)c.A1);
                    p.WriteU8(c.S0 + 30, (byte)c.A1);
                    p.WriteU8(c.S0 + 28, (byte)c.A1);
                    p.WriteU8(c.S0 + 41, (byte)c.A1);
                    p.WriteU8(c.S0 + 42, (byte)c.A1);
                    // With bit 256 clear, record 2 is hidden; with it set, record 1 is hidden. The
                    // other records of the chain stay visible after setup.
                    if (c.S2 != c.V0) {
                        p.WriteU8(c.S0 + 40, (byte)c.A1);
                    } else {
                        p.WriteU8(c.S0 + 40, (byte)c.A1);
                        c.V0 = p.ReadU16(c.S1 + 48);
                        c.V0 = (uint)(c.V0 & 256);
                        if (c.V0 != 0) {
                            c.V0 = 1;
                            goto L_801aba58;
                        }
                        c.V0 = 1;
                        c.V0 = p.ReadU16(c.S0 + 50);
                        c.V0 = (uint)(c.V0 | 8);
                        p.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                    c.V0 = 1;
                    L_801aba58:
                    if (c.S2 != c.V0) {
                        c.A0 = c.A0 + 8;
                    } else {
                        c.A0 = c.A0 + 8;
                        c.V0 = p.ReadU16(c.S1 + 48);
                        c.V0 = (uint)(c.V0 & 256);
                        if (c.V0 != 0) {
                            c.V0 = p.ReadU16(c.S0 + 50);
                            c.V0 = (uint)(c.V0 | 8);
                            p.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }
                    // Moves to the linked record; T0 and A0 both step 8 bytes to the next row.
                    c.S2 = c.S2 + 1;
                    c.S0 = p.ReadU32(c.S0);
                    if (c.S0 == 0) {
                        break;
                    }
                    c.T0 = c.T0 + 8;
                }
                c.T0 = c.T0 + 8;
            }
            c.A0 = c.S1;
            c.RA = 2149302112;
            EntityIsNearPlayer_nz0(c, m);
            if (c.V0 == 0) {
                c.V0 = 3072;
            } else {
                c.V0 = 3072;
                c.V0 = p.ReadU16(c.S1 + 48);
                c.V0 = (uint)(c.V0 & 256);
                if (c.V0 != 0) {
                    // With bit 256 clear, the routine gets A2 = -6 and +132 becomes 4096. The bit
                    // is read again after that call; if it is now set, or was set from the start,
                    // a call with A2 = 6 follows and +132 becomes 2048 instead.
                    c.A0 = 1602;
                } else {
                    c.A0 = 1602;
                    c.A1 = 96;
                    c.V0 = 2147745792;
                    c.V0 = p.ReadU32(c.V0 - 14248);
                    c.A2 = 4294967290;
                    c.RA = 2149302164;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = p.ReadU16(c.S1 + 48);
                    c.V1 = 4096;
                    c.V0 = (uint)(c.V0 & 256);
                    if (c.V0 == 0) {
                        p.WriteU16(c.S1 + 132, (ushort)c.V1);
                        goto L_801abadc;
                    }
                    p.WriteU16(c.S1 + 132, (ushort)c.V1);
                    c.A0 = 1602;
                }
                c.A1 = 96;
                c.V0 = 2147745792;
                c.V0 = p.ReadU32(c.V0 - 14248);
                c.A2 = 6;
                c.RA = 2149302212;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2048;
                p.WriteU16(c.S1 + 132, (ushort)c.V0);
                // The step becomes 4 and +86 becomes 0, selecting the second half of the tile
                // entries. The globals at 2147942400 + 13284, + 12020 and + 12028 get 0, 0 and 24.
                L_801abadc:
                c.V0 = 4;
                p.WriteU16(c.S1 + 44, (ushort)c.V0);
                c.V0 = 24;
                p.WriteU16(c.S1 + 86, (ushort)0);
                c.At = 2147942400;
                p.WriteU32(c.At + 13284, 0);
                c.At = 2147942400;
                p.WriteU32(c.At + 12020, 0);
                c.At = 2147942400;
                p.WriteU32(c.At + 12028, c.V0);
                goto L_801abbe4;
            }
            // Not-near case: the angle rests at 3072, and bit 8 is set on the first three records.
            // S2 reaches 3 on the third record and the loop stops there; a shorter chain ends on
            // its zero link instead.
            c.V1 = p.ReadU32(c.S1 + 100);
            p.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            if (c.S0 == 0) {
                c.S2 = 0;
                goto L_801abbe4;
            }
            c.S2 = 0;
            c.V1 = 3;
            do {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.S0 + 50);
                c.S2 = c.S2 + 1;
                c.V0 = (uint)(c.V0 | 8);
                if (c.S2 == c.V1) {
                    p.WriteU16(c.S0 + 50, (ushort)c.V0);
                    goto L_801abbe4;
                }
                p.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.S0 = p.ReadU32(c.S0);
            } while (c.S0 != 0);
            goto L_801abbe4;
            // Handler at L_801ab55c: ends at once while the 16-bit global at 2147942400 + 13292
            // equals the side returned by GetSideToPlayer_nz0.
            L_801ab55c:
            c.S0 = 2147942400;
            c.S0 = p.ReadU16(c.S0 + 13292);
            c.RA = 2149302380;
            GetSideToPlayer_nz0(c, m);
            if (c.S0 == c.V0) {
                c.V0 = 25;
                goto L_801abbe4;
            }
            // Otherwise it goes on only when the global at 2147942400 + 13316 is 1, or when it is
            // 25 and the word at 2147745792 - 13920 is nonzero. Any other value ends the handler
            // for this call.
            c.V0 = 25;
            c.V1 = 2147942400;
            c.V1 = p.ReadU16(c.V1 + 13316);
            if (c.V1 != c.V0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.V0 = 2147745792;
                c.V0 = p.ReadU32(c.V0 - 13920);
                if (c.V0 != 0) {
                    c.V0 = 1;
                    goto L_801ab5c8;
                }
                c.V0 = 1;
            }
            if (c.V1 != c.V0) {
                goto L_801abbe4;
            }
            L_801ab5c8:
            c.A0 = c.S1;
            c.RA = 2149302444;
            // EntityIsNearPlayer_nz0 must also return nonzero before anything changes.
            EntityIsNearPlayer_nz0(c, m);
            if (c.V0 == 0) {
                goto L_801abbe4;
            }
            // The same call pattern as in setup, this time with A0 = 1602: A2 = -6 when bit 256 is
            // clear, followed by A2 = 6 if the bit is set after that call.
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V0 = (uint)(c.V0 & 256);
            if (c.V0 != 0) {
                c.A0 = 1602;
            } else {
                c.A0 = 1602;
                c.A1 = 96;
                c.V0 = 2147745792;
                c.V0 = p.ReadU32(c.V0 - 14248);
                c.A2 = 4294967290;
                c.RA = 2149302496;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = p.ReadU16(c.S1 + 48);
                c.V0 = (uint)(c.V0 & 256);
                if (c.V0 == 0) {
                    c.A0 = 1602;
                    goto L_801ab66c;
                }
                c.A0 = 1602;
            }
            c.A1 = 96;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 14248);
            c.A2 = 6;
            c.RA = 2149302540;
            Dispatcher.Call(c, m, c.V0);
            L_801ab66c:
            c.V0 = p.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                c.A0 = 1;
                c.V1 = 2;
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.S2 == c.A0) {
                        c.V0 = p.ReadU16(c.S1 + 48);
                        c.V0 = (uint)(c.V0 & 256);
                        if (c.V0 == 0) {
                            c.V0 = p.ReadU16(c.S0 + 50);
                            c.V0 = (uint)(c.V0 & 65527);
                            p.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == c.V1) {
                        c.V0 = p.ReadU16(c.S1 + 48);
                        c.V0 = (uint)(c.V0 & 256);
                        if (c.V0 != 0) {
                            c.V0 = p.ReadU16(c.S0 + 50);
                            c.V0 = (uint)(c.V0 & 65527);
                            p.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == 0) {
                        c.V0 = p.ReadU16(c.S0 + 50);
                        c.V0 = (uint)(c.V0 & 65527);
                        p.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                    c.S0 = p.ReadU32(c.S0);
                    if (c.S0 == 0) {
                        break;
                    }
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
            // Then +86 = 0, the global at + 12020 = 0, the global at + 12028 = 2, and the step
            // advances by one through L_801abbcc.
            c.V0 = 2;
            p.WriteU16(c.S1 + 86, (ushort)0);
            c.At = 2147942400;
            p.WriteU32(c.At + 12020, 0);
            c.At = 2147942400;
            p.WriteU32(c.At + 12028, c.V0);
            c.V0 = p.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto L_801abbcc;
            // Handler at L_801ab698: moves the angle 32 per call toward 4096 (bit 256 clear) or
            // 2048 (bit 256 set), clamping at that end. Starting from 3072, this takes 32 calls.
            // The step advances only on a call that leaves the angle exactly at the end value.
            L_801ab698:
            c.V0 = 24;
            c.At = 2147942400;
            p.WriteU32(c.At + 12020, 0);
            c.At = 2147942400;
            p.WriteU32(c.At + 12028, c.V0);
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V0 = (uint)(c.V0 & 256);
            if (c.V0 == 0) {
                c.V0 = p.ReadU16(c.S1 + 132);
                c.V0 = c.V0 + 32;
                p.WriteU16(c.S1 + 132, (ushort)c.V0);
                // The angle is compared as a signed value, so the halfword is sign-extended first.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 4096 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 4096;
                } else {
                    c.V0 = 4096;
                    p.WriteU16(c.S1 + 132, (ushort)c.V0);
                }
                c.V1 = (uint)(short)p.ReadU16(c.S1 + 132);
                c.V0 = 4096;
                if (c.V1 != c.V0) {
                    goto L_801abbe4;
                }
                c.V0 = p.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                goto L_801abbcc;
            }
            c.V0 = p.ReadU16(c.S1 + 132);
            c.V0 = c.V0 - 32;
            p.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 2048;
            } else {
                c.V0 = 2048;
                p.WriteU16(c.S1 + 132, (ushort)c.V0);
            }
            c.V1 = (uint)(short)p.ReadU16(c.S1 + 132);
            c.V0 = 2048;
            if (c.V1 != c.V0) {
                goto L_801abbe4;
            }
            c.V0 = p.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto L_801abbcc;
            // Handler at L_801ab734: when the signed global at 2147942400 + 12028 is 4 or more, it
            // jumps straight to the register restore and skips all drawing for this call.
            // Otherwise it sets + 12020 to 8192 (bit 256 set) or 32768 (bit clear) and + 12028 to
            // 3, and stays on this step.
            L_801ab734:
            c.V0 = 2147942400;
            c.V0 = p.ReadU32(c.V0 + 12028);
            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                goto L_801ab7ec;
            }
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
            goto L_801abbe4;
            // Handler at L_801ab7b8: writes the opposite pair, 32768 when bit 256 is set and 8192
            // when it is clear, with + 12028 = 4. The step advances once EntityIsNearPlayer_nz0
            // returns zero.
            L_801ab7b8:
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
            c.RA = 2149303064;
            EntityIsNearPlayer_nz0(c, m);
            if (c.V0 != 0) {
                goto L_801abbe4;
            }
            c.V0 = p.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto L_801abbcc;
            // Handler at L_801ab82c: moves the angle 32 per call back toward 3072 from either
            // side; from 4096 this takes 32 calls.
            L_801ab82c:
            c.V0 = 4;
            c.At = 2147942400;
            p.WriteU32(c.At + 12020, 0);
            c.At = 2147942400;
            p.WriteU32(c.At + 12028, c.V0);
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V0 = (uint)(c.V0 & 256);
            if (c.V0 == 0) {
                c.V0 = p.ReadU16(c.S1 + 132);
                c.V0 = c.V0 - 32;
                p.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // With the bit clear the angle decreases, so any value of 3072 or below is clamped
                // to 3072. With the bit set it increases, so any value of 3072 or above is
                // clamped.
                c.V0 = (uint)((int)c.V0 < 3073 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 3072;
                    goto L_801ab874;
                }
                c.V0 = 3072;
            } else {
                c.V0 = p.ReadU16(c.S1 + 132);
                c.V0 = c.V0 + 32;
                p.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 3072 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 3072;
                    goto L_801ab874;
                }
                c.V0 = 3072;
            }
            p.WriteU16(c.S1 + 132, (ushort)c.V0);
            L_801ab874:
            c.V1 = (uint)(short)p.ReadU16(c.S1 + 132);
            c.V0 = 3072;
            if (c.V1 != c.V0) {
                goto L_801abbe4;
            }
            // Once the angle sits at 3072, every record in the chain is hidden, and the routine is
            // called with A0 = 1615 and A1 = 96 using the same -6/6 pattern. +86 is then set to 1,
            // and the step becomes 1 because V0 is 1 on arrival at L_801abbcc.
            c.V0 = p.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            if (c.S0 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU16(c.S0 + 50);
                    c.V0 = (uint)(c.V0 | 8);
                    p.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.S0 = p.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V0 = (uint)(c.V0 & 256);
            if (c.V0 != 0) {
                c.A0 = 1615;
            } else {
                c.A0 = 1615;
                c.A1 = 96;
                c.V0 = 2147745792;
                c.V0 = p.ReadU32(c.V0 - 14248);
                c.A2 = 4294967290;
                c.RA = 2149303348;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = p.ReadU16(c.S1 + 48);
                c.V0 = (uint)(c.V0 & 256);
                if (c.V0 == 0) {
                    c.A0 = 1615;
                    goto L_801abb18;
                }
                c.A0 = 1615;
            }
            c.A1 = 96;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 14248);
            c.A2 = 6;
            c.RA = 2149303392;
            Dispatcher.Call(c, m, c.V0);
            L_801abb18:
            c.V0 = 1;
            p.WriteU16(c.S1 + 86, (ushort)c.V0);
            // Shared exit for the handlers that change the step: V0 holds the new step value.
            L_801abbcc:
            p.WriteU16(c.S1 + 44, (ushort)c.V0);
            // V1 reloads the step for the check below. A step of 6 or more arrives here with V1
            // already set.
            L_801abbe4:
            c.V1 = p.ReadU16(c.S1 + 44);
        }
        // Unless the step is 1, two routines are called through the pointer slots at 2147745792 -
        // 14304 and - 14300, with arguments (1, 32) and (1, 1).
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.A0 = 1;
        } else {
            c.A0 = 1;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 14304);
            c.A1 = 32;
            c.RA = 2149303440;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 14300);
            c.A1 = 1;
            c.RA = 2149303464;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 = +2 - +134, plus 1 when bit 256 is clear or minus 1 when it is set. With +2 starting
        // at 100, this gives 101 (bit clear) or 99 (bit set) in the low 16 bits.
        c.A0 = p.ReadU16(c.S1 + 2);
        c.V1 = p.ReadU16(c.S1 + 134);
        c.V0 = p.ReadU16(c.S1 + 48);
        c.V0 = (uint)(c.V0 & 256);
        if (c.V0 == 0) {
            c.A0 = c.A0 - c.V1;
        } else {
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 1;
            goto L_801abc24;
        }
        c.S4 = c.A0 + 1;
        L_801abc24:
        c.V0 = p.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936;
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        // S3 is the signed angle, and SP+16 keeps the result of S3 < 3585 across the rcos/rsin
        // calls. FP = (angle & 1023) >> 4 runs 0..63 within each 1024 band: 3584 gives 32, while
        // 2048, 3072 and 4096 give 0. S6 = FP and S5 = FP + 63 are shade values.
        c.V1 = p.ReadU16(c.S1 + 132);
        if (c.S0 == 0) {
            c.S2 = 0;
        } else {
            c.S2 = 0;
            c.V0 = c.V1 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.T1 = (uint)((int)c.S3 < 3585 ? 1 : 0);
            p.WriteU32(c.SP + 16, c.T1);
            c.V0 = (uint)(c.V1 & 1023);
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = c.FP + 63;
            // Drawing loop: records with bit 8 of +50 set are passed over. S2 numbers the records
            // from 0; record 0 computes S7, and the later records reuse that S7.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.S0 + 50);
                c.V0 = (uint)(c.V0 & 8);
                // Record 0 with bit 256 clear: +8/+32 = S7 = S4 + 2*(rcos(angle) >> 8), and
                // +20/+44 = +8 - ((3*(rsin >> 4)) >> 7). rcos and rsin treat 4096 as a full turn
                // and as 1.0. At 3072, rcos is 0 and rsin is -4096, so S7 = S4 and +20 = +8 + 6.
                // At 4096, S7 = S4 + 32.
                if (c.V0 == 0) {
                    c.V0 = p.ReadU16(c.S1 + 48);
                    c.V0 = (uint)(c.V0 & 256);
                    if (c.V0 == 0) {
                        if (c.S2 != 0) {
                            c.V0 = 4096;
                        } else {
                            c.V0 = 4096;
                            c.A0 = c.S3;
                            c.RA = 2149303644;
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            p.WriteU16(c.S0 + 32, (ushort)c.S7);
                            p.WriteU16(c.S0 + 8, (ushort)c.S7);
                            c.RA = 2149303676;
                            SoTN_main.rsin(c, m);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = p.ReadU16(c.S0 + 8);
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 = c.V0 - c.V1;
                            p.WriteU16(c.S0 + 44, (ushort)c.V0);
                            p.WriteU16(c.S0 + 20, (ushort)c.V0);
                            // From angle 3969 upward, +20/+44 is forced to +8 + 1 instead.
                            c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0);
                            if (c.V0 == 0) {
                                c.V0 = p.ReadU16(c.S0 + 8);
                                c.V0 = c.V0 + 1;
                                p.WriteU16(c.S0 + 44, (ushort)c.V0);
                                p.WriteU16(c.S0 + 20, (ushort)c.V0);
                            }
                            // Below angle 3585, bytes +12/+36 become 177 and +24/+48 become 183;
                            // otherwise they become 178 and 182.
                            c.T1 = p.ReadU32(c.SP + 16);
                            if (c.T1 != 0) {
                                c.V0 = 178;
                            } else {
                                c.V0 = 178;
                                p.WriteU8(c.S0 + 36, (byte)c.V0);
                                p.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 182;
                                goto L_801abd00;
                            }
                            c.V0 = 177;
                            p.WriteU8(c.S0 + 36, (byte)c.V0);
                            p.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 183;
                            L_801abd00:
                            p.WriteU8(c.S0 + 48, (byte)c.V0);
                            p.WriteU8(c.S0 + 24, (byte)c.V0);
                            // Shade bytes +16..18 and +40..42 become 63 at exactly 4096 and 127 -
                            // FP otherwise; at 3584 that is 95.
                            c.V0 = 4096;
                            if (c.S3 != c.V0) {
                                c.V0 = 127;
                                goto L_801abe30;
                            }
                            c.V0 = 127;
                            c.V0 = 63;
                            goto L_801abe38;
                        }
                        // Later records with bit 256 clear: +8/+32 = S4 and +20/+44 = S7. Shade
                        // bytes +4..6 and +28..30 become 63 at 4096 and FP otherwise.
                        p.WriteU16(c.S0 + 32, (ushort)c.S4);
                        p.WriteU16(c.S0 + 8, (ushort)c.S4);
                        p.WriteU16(c.S0 + 44, (ushort)c.S7);
                        if (c.S3 != c.V0) {
                            p.WriteU16(c.S0 + 20, (ushort)c.S7);
                        } else {
                            p.WriteU16(c.S0 + 20, (ushort)c.S7);
                            c.V0 = 63;
                            goto L_801abde6;
                        }
                        p.WriteU8(c.S0 + 5, (byte)c.S6);
                        p.WriteU8(c.S0 + 6, (byte)c.S6);
                        p.WriteU8(c.S0 + 4, (byte)c.S6);
                        p.WriteU8(c.S0 + 29, (byte)c.S6);
                        p.WriteU8(c.S0 + 30, (byte)c.S6);
                        p.WriteU8(c.S0 + 28, (byte)c.S6);
                        goto L_801abe88;
                    }
                    // With bit 256 set, the +8/+32 and +20/+44 pairs swap roles. Record 0 gets
                    // +20/+44 = S7 and +8/+32 = +20 + ((3*(rsin >> 4)) >> 7). At 2048, rcos is
                    // -4096, so S7 = S4 - 32.
                    if (c.S2 != 0) {
                        c.V0 = c.S7 - 1;
                        goto L_801abdf0;
                    }
                    c.V0 = c.S7 - 1;
                    c.A0 = c.S3;
                    c.RA = 2149303888;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    p.WriteU16(c.S0 + 44, (ushort)c.S7);
                    p.WriteU16(c.S0 + 20, (ushort)c.S7);
                    c.RA = 2149303920;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = p.ReadU16(c.S0 + 20);
                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.V0 = c.V0 + c.V1;
                    p.WriteU16(c.S0 + 32, (ushort)c.V0);
                    p.WriteU16(c.S0 + 8, (ushort)c.V0);
                    // Below angle 2176, +8/+32 is pinned to +20 - 1. The byte pairs become 178/182
                    // below 2560 and 177/183 above 2560; at exactly 2560 they stay 178/182.
                    c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                    } else {
                        c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                        c.V0 = p.ReadU16(c.S0 + 20);
                        c.V0 = c.V0 - 1;
                        p.WriteU16(c.S0 + 32, (ushort)c.V0);
                        p.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                    }
                    if (c.V0 == 0) {
                        c.V0 = 178;
                    } else {
                        c.V0 = 178;
                        p.WriteU8(c.S0 + 36, (byte)c.V0);
                        p.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 182;
                        p.WriteU8(c.S0 + 48, (byte)c.V0);
                        p.WriteU8(c.S0 + 24, (byte)c.V0);
                    }
                    c.V0 = (uint)((int)c.S3 < 2561 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 2048;
                    } else {
                        c.V0 = 2048;
                        c.V0 = 177;
                        p.WriteU8(c.S0 + 36, (byte)c.V0);
                        p.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 183;
                        p.WriteU8(c.S0 + 48, (byte)c.V0);
                        p.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = 2048;
                    }
                    // Record 0's shade bytes +4..6 and +28..30 become 127 at exactly 2048 and S5 =
                    // FP + 63 otherwise.
                    if (c.S3 != c.V0) {
                        c.V0 = 127;
                        goto L_801abde8;
                    }
                    c.V0 = 127;
                    L_801abde6:
                    p.WriteU8(c.S0 + 5, (byte)c.V0);
                    p.WriteU8(c.S0 + 6, (byte)c.V0);
                    p.WriteU8(c.S0 + 4, (byte)c.V0);
                    p.WriteU8(c.S0 + 29, (byte)c.V0);
                    p.WriteU8(c.S0 + 30, (byte)c.V0);
                    p.WriteU8(c.S0 + 28, (byte)c.V0);
                    goto L_801abe88;
                    L_801abde8:
                    p.WriteU8(c.S0 + 5, (byte)c.S5);
                    p.WriteU8(c.S0 + 6, (byte)c.S5);
                    p.WriteU8(c.S0 + 4, (byte)c.S5);
                    p.WriteU8(c.S0 + 29, (byte)c.S5);
                    p.WriteU8(c.S0 + 30, (byte)c.S5);
                    p.WriteU8(c.S0 + 28, (byte)c.S5);
                    goto L_801abe88;
                    // Later records with bit 256 set: +8/+32 = S7 - 1 and +20/+44 = S4. Shade
                    // bytes +16..18 and +40..42 become 63 at 2048 and 63 - FP otherwise.
                    L_801abdf0:
                    p.WriteU16(c.S0 + 32, (ushort)c.V0);
                    p.WriteU16(c.S0 + 8, (ushort)c.V0);
                    c.V0 = 2048;
                    p.WriteU16(c.S0 + 44, (ushort)c.S4);
                    if (c.S3 != c.V0) {
                        p.WriteU16(c.S0 + 20, (ushort)c.S4);
                    } else {
                        p.WriteU16(c.S0 + 20, (ushort)c.S4);
                        c.V0 = 63;
                        goto L_801abe38;
                    }
                    c.V0 = 63;
                    // Shared tail: V0 arrives as 127 or 63, and FP is subtracted from it.
                    L_801abe30:
                    c.V0 = c.V0 - c.FP;
                    L_801abe38:
                    p.WriteU8(c.S0 + 17, (byte)c.V0);
                    p.WriteU8(c.S0 + 18, (byte)c.V0);
                    p.WriteU8(c.S0 + 16, (byte)c.V0);
                    p.WriteU8(c.S0 + 41, (byte)c.V0);
                    p.WriteU8(c.S0 + 42, (byte)c.V0);
                    p.WriteU8(c.S0 + 40, (byte)c.V0);
                }
                // Follows the link to the next record; a zero link ends the drawing loop.
                L_801abe88:
                c.S0 = p.ReadU32(c.S0);
                if (c.S0 == 0) {
                    break;
                }
                c.S2 = c.S2 + 1;
            }
            c.S2 = c.S2 + 1;
        }
        // Tile write: four 16-bit values go into the map whose base pointer is the word at
        // 2147942400 + 12420. Each comes from the 16-byte entry at 2149056512 + 3468 + (byte at
        // +48)*16. The first 8 bytes are used when +86 is nonzero, the last 8 when it is zero.
        c.V0 = (uint)(short)p.ReadU16(c.S1 + 86);
        c.A0 = p.ReadU8(c.S1 + 48);
        if (c.V0 == 0) {
            c.S2 = 0;
        } else {
            c.S2 = 0;
            c.A3 = 2147942400;
            c.A3 = c.A3 + 12430;
            c.V1 = 2149056512;
            c.V1 = c.V1 + 3468;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            // A1 starts at -24 and grows by 16, giving four rows. With +6 = 128 and a zero
            // halfword at A3+4, the rows are (128-24)>>4 = 6, then 7, 8 and 9, all in one column.
            c.A1 = 4294967272;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.S1 + 6);
                c.V1 = p.ReadU16(c.A3 + 4);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                // Each position sum is sign-extended from 16 bits before the shift by 4, so a
                // negative position gives a negative row.
                c.V0 = c.V0 << 16;
                c.V1 = p.ReadU32(c.A3 + 22);
                c.V0 = (uint)((int)c.V0 >> 20);
                // Row times the word at A3+22 is taken from LO and multiplied by 16, then the
                // column (+2 + halfword at A3) >> 4 is added. The resulting halfword index is
                // doubled into a byte offset from the map base.
                var multRes = (long)((int)c.V0) * (long)((int)c.V1); c.LO = (uint)multRes; c.HI = (uint)(multRes >> 32);
                c.A0 = p.ReadU16(c.A2);
                c.A2 = c.A2 + 2;
                c.S2 = c.S2 + 1;
                c.S4 = p.ReadU16(c.S1 + 2);
                c.V1 = p.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 2147942400;
                c.V1 = p.ReadU32(c.V1 + 12420);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                p.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = c.A1 + 16;
            }
            c.A1 = c.A1 + 16;
            // The path for nonzero +86 skips the second loop and goes straight to the register
            // restore.
            goto L_801ab7ec;
        }
        c.A3 = 2147942400;
        c.A3 = c.A3 + 12430;
        c.V1 = 2149056512;
        c.V1 = c.V1 + 3468;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 4294967272;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU16(c.S1 + 6);
            c.V1 = p.ReadU16(c.A3 + 4);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = p.ReadU32(c.A3 + 22);
            c.V0 = (uint)((int)c.V0 >> 20);
            var multRes = (long)((int)c.V0) * (long)((int)c.V1); c.LO = (uint)multRes; c.HI = (uint)(multRes >> 32);
            // Same as the loop above, but it reads A2 + 8, the second half of the entry.
            c.A0 = p.ReadU16(c.A2 + 8);
            c.A2 = c.A2 + 2;
            c.S2 = c.S2 + 1;
            c.S4 = p.ReadU16(c.S1 + 2);
            c.V1 = p.ReadU16(c.A3);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 2147942400;
            c.V1 = p.ReadU32(c.V1 + 12420);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            p.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.A1 = c.A1 + 16;
        }
        c.A1 = c.A1 + 16;
        // Restores the saved registers and frees the 64-byte frame. The destroy path and the early
        // exit of L_801ab734 also land here.
        L_801ab7ec:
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
        c.SP = c.SP + 64;
    }
}
}
