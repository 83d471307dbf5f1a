/*
 * Runs one frame of a door entity whose pointer arrives in A0 and stays in S1, using the halfword
 * at +44 as a step counter. Steps 0 to 5 are reached through a six-entry address table, and each
 * handler may change the globals at 2147942400+12020 and +12028, the halfword at +132 and the step
 * before falling into a shared tail. Unless a handler exits early, the tail poses a linked list of
 * 52-byte records (located from the index stored at +100) from rcos/rsin of +132. It then writes
 * four halfwords into a tile buffer whose base is read from a global. Bit 0x100 of the halfword at
 * +48 picks between mirrored variants of signs, limits and record choices throughout. Callee-saved
 * registers are spilled to a 64-byte stack frame on entry and restored at the end.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_no3 {
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void NO3_EntityRedDoor(CpuContext c, IMemory m) { PSMemory p = (PSMemory)m;
    // Opens a 64-byte frame: offsets 24 to 60 hold S0-S7, FP and RA for the restore at the end,
    // and offset 16 is a scratch slot used by the record loop in the tail.
    c.SP -= 64;
    p.WriteU32(c.SP + 28, c.S1);
    // S1 keeps the entity pointer for the whole call, because A0 is reused as an argument register
    // for every call below.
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
    // The step at +44 selects a handler. Values 6 and above skip every handler and go straight to
    // the tail with V1 holding the step.
    c.V1 = p.ReadU16(c.S1 + 44);
    c.V0 = (c.V1 < 6) ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = c.V1 << 2;
    } else {
        c.V0 = c.V1 << 2;
        // Each step owns one 32-bit entry (step*4) in a table at 2149253120+30072; for example,
        // step 2 reads the word 8 bytes into it. The switch turns the six known entry values into
        // local labels.
        c.At = 2149253120u;
        c.At = c.At + c.V0;
        c.V0 = p.ReadU32(c.At + 30072);
        switch (c.V0) {
            case 2149335176: goto L0;
            case 2149336020: goto L4;
            case 2149336416: goto L7;
            case 2149336592: goto L8;
            case 2149336668: goto L9;
            case 2149336740: goto L10;
        }
        // An entry value outside the six known targets is run through Dispatcher.Call, and the
        // method returns at once without running the tail.
        Dispatcher.Call(c, m, c.V0);
        return;
        L0:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2816;
        c.RA = 2149335192u;
        InitializeEntity_no3(c, m);
        c.V0 = 7;
        p.WriteU16(c.S1 + 84, (ushort)c.V0);
        c.V0 = 1;
        p.WriteU16(c.S1 + 86, (ushort)c.V0);
        c.V0 = 2147942400u;
        // +36 gets a global halfword minus 32, +20 is cleared, and +6 is moved by +31 before the
        // flag picks the sign of the offset at +134.
        c.V0 = p.ReadU16(c.V0 + 13308);
        c.V1 = p.ReadU16(c.S1 + 48);
        p.WriteU16(c.S1 + 20, (ushort)0);
        c.V0 = c.V0 - 32;
        p.WriteU16(c.S1 + 36, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S1 + 6);
        c.V1 = c.V1 & 256;
        c.V0 = c.V0 + 31;
        // The offset at +134 is 4 with the flag clear and -4 (stored as 0xFFFC) with it set. It is
        // added to +2 here, and the tail subtracts it again when it places the records.
        if (c.V1 == 0) {
            p.WriteU16(c.S1 + 6, (ushort)c.V0);
        } else {
            p.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.V0 = 4294967292u;
            goto L1;
        }
        c.V0 = 4u;
        L1:
        p.WriteU16(c.S1 + 134, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S1 + 2);
        c.V1 = p.ReadU16(c.S1 + 134);
        c.A0 = 4u;
        c.V0 = c.V0 + c.V1;
        p.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = 2147745792u;
        // Calls a function pointer from the global slot 2147745792-14408 with A0=4 and A1=3. The
        // result is sign-extended from 16 bits and saved at +100 as the record index.
        c.V0 = p.ReadU32(c.V0 - 14408);
        c.A1 = 3u;
        c.RA = 2149335308u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 4294967295u;
        // A result of -1 (0xFFFF before sign extension) destroys the entity and jumps straight to
        // the register restore, so no record or tile work happens.
        if (c.V0 != c.V1) {
            p.WriteU32(c.S1 + 100, c.V0);
        } else {
            p.WriteU32(c.S1 + 100, c.V0);
            c.A0 = c.S1;
            c.RA = 2149335336u;
            DestroyEntity_no3(c, m);
            goto L23;
        }
        c.T0 = 2149056512u;
        c.T0 = c.T0 + 8364;
        c.S2 = 0u;
        c.V1 = p.ReadU32(c.S1 + 100);
        c.A0 = p.ReadU16(c.S1 + 6);
        // Index times 52 via shifts, (((i*2+i)*4)+i)*4, so index 3 gives 156 bytes past the record
        // base at 2148007936+28652. The same computation recurs wherever S0 is reloaded from +100.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        // A3 and A2 are the +6 value (already moved by 31) minus and plus 31. They are written to
        // +10/+22 and +34/+46 of every record; for example, +6 = 131 gives 100 and 162.
        c.A3 = c.A0 - 31;
        c.V0 = p.ReadU32(c.S1 + 52);
        c.V1 = 8388608u;
        // Sets bit 0x800000 in the word at +52 before the records are filled. If S0 is 0, the fill
        // loop is skipped.
        c.V0 = c.V0 | c.V1;
        if (c.S0 == 0) {
            p.WriteU32(c.S1 + 52, c.V0);
        } else {
            p.WriteU32(c.S1 + 52, c.V0);
            c.A2 = c.A0 + 31;
            c.A1 = 127u;
            c.A0 = c.T0 + 7;
            // Walks the list through the link in each record's first word and fills record S2 from
            // the next 8 bytes of the table at T0 (2149056512+8364). T0 and A0 advance 8 bytes per
            // record.
            while (true) {
                Interrupts.Poll(c, m);
                // The 8 table bytes go to +12, +24, +36, +48, then +13, +25, +37, +49. A0 runs 7
                // bytes ahead of T0, so A0-6 through A0 reach T0+1 through T0+7.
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
                c.V0 = 2147942400u;
                c.V0 = p.ReadU16(c.V0 + 13308);
                p.WriteU16(c.S0 + 22, (ushort)c.A3);
                p.WriteU16(c.S0 + 10, (ushort)c.A3);
                p.WriteU16(c.S0 + 46, (ushort)c.A2);
                p.WriteU16(c.S0 + 34, (ushort)c.A2);
                c.V0 = c.V0 - 32;
                // The S2==0 branch repeats the same four halfword writes, so every record ends up
                // with identical values at these offsets.
                if (c.S2 != 0) {
                    p.WriteU16(c.S0 + 38, (ushort)c.V0);
                } else {
                    p.WriteU16(c.S0 + 38, (ushort)c.V0);
                    p.WriteU16(c.S0 + 22, (ushort)c.A3);
                    p.WriteU16(c.S0 + 10, (ushort)c.A3);
                    p.WriteU16(c.S0 + 46, (ushort)c.A2);
                    p.WriteU16(c.S0 + 34, (ushort)c.A2);
                }
                // Each record starts with +50 = 6, and the twelve bytes at +4..+6, +16..+18,
                // +28..+30 and +40..+42 are set to 127.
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
                // Bit 8 of +50 is set on record 2 when the flag at +48 is clear, or on record 1
                // when it is set. The tail skips any record with that bit.
                if (c.S2 != c.V0) {
                    p.WriteU8(c.S0 + 40, (byte)c.A1);
                } else {
                    p.WriteU8(c.S0 + 40, (byte)c.A1);
                    c.V0 = p.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256;
                    if (c.V0 != 0) {
                        c.V0 = 1;
                        goto L2;
                    }
                    c.V0 = 1;
                    c.V0 = p.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 | 8;
                    p.WriteU16(c.S0 + 50, (ushort)c.V0);
                }
                c.V0 = 1;
                L2:
                if (c.S2 != c.V0) {
                    c.A0 = c.A0 + 8;
                } else {
                    c.A0 = c.A0 + 8;
                    c.V0 = p.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256;
                    if (c.V0 != 0) {
                        c.V0 = p.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 | 8;
                        p.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                }
                c.S2 = c.S2 + 1;
                c.S0 = p.ReadU32(c.S0);
                if (c.S0 == 0) { break; }
                c.T0 = c.T0 + 8;
            }
            c.T0 = c.T0 + 8;
        }
        c.A0 = c.S1;
        c.RA = 2149335768u;
        // Calls the routine at 2149334964 with the entity. A zero result falls through to the
        // block that stores 3072 at +132.
        Dispatcher.Call(c, m, 2149334964);
        if (c.V0 == 0) {
            c.V0 = 3072;
        } else {
            c.V0 = 3072;
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            // On a nonzero result with the flag clear, the function at slot 2147745792-14248 is
            // called with 1602, 96 and -6, and +132 becomes 4096. With the flag set, the call gets
            // 6 and +132 becomes 2048. The flag is re-read after the first call.
            if (c.V0 != 0) {
                c.A0 = 1602;
            } else {
                c.A0 = 1602;
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = p.ReadU32(c.V0 - 14248);
                c.A2 = 4294967290u;
                c.RA = 2149335820u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = p.ReadU16(c.S1 + 48);
                c.V1 = 4096;
                c.V0 = c.V0 & 256;
                if (c.V0 == 0) {
                    p.WriteU16(c.S1 + 132, (ushort)c.V1);
                    goto L3;
                }
                p.WriteU16(c.S1 + 132, (ushort)c.V1);
                c.A0 = 1602;
            }
            c.A1 = 96u;
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14248);
            c.A2 = 6u;
            c.RA = 2149335868u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2048;
            p.WriteU16(c.S1 + 132, (ushort)c.V0);
            L3:
            c.V0 = 4;
            p.WriteU16(c.S1 + 44, (ushort)c.V0);
            c.V0 = 24;
            p.WriteU16(c.S1 + 86, (ushort)0);
            c.At = 2147942400u;
            p.WriteU32(c.At + 13284, 0);
            c.At = 2147942400u;
            p.WriteU32(c.At + 12020, 0);
            c.At = 2147942400u;
            p.WriteU32(c.At + 12028, c.V0);
            goto L14;
        }
        // On the zero-result path, 3072 is stored at +132, and bit 8 is set on at most the first
        // three records, stopping early if the list ends.
        c.V1 = p.ReadU32(c.S1 + 100);
        p.WriteU16(c.S1 + 132, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        if (c.S0 == 0) {
            c.S2 = 0u;
            goto L14;
        }
        c.S2 = 0u;
        c.V1 = 3u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU16(c.S0 + 50);
            c.S2 = c.S2 + 1;
            c.V0 = c.V0 | 8;
            // S2 counts records and the loop stops right after the third write, so a list of five
            // records leaves records 3 and 4 untouched.
            if (c.S2 == c.V1) {
                p.WriteU16(c.S0 + 50, (ushort)c.V0);
                goto L14;
            }
            p.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.S0 = p.ReadU32(c.S0);
        } while (c.S0 != 0);
        goto L14;
        L4:
        c.S0 = 2147942400u;
        c.S0 = p.ReadU16(c.S0 + 13292);
        c.RA = 2149336036u;
        Dispatcher.Call(c, m, 2149339092);
        if (c.S0 == c.V0) {
            c.V0 = 25;
            goto L14;
        }
        c.V0 = 25;
        c.V1 = 2147942400u;
        c.V1 = p.ReadU16(c.V1 + 13316);
        // Otherwise it continues only when the global halfword at +13316 is 1, or is 25 while the
        // global word at slot 2147745792-13920 is nonzero; any other value ends the handler.
        if (c.V1 != c.V0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 13920);
            if (c.V0 != 0) {
                c.V0 = 1;
                goto L5;
            }
            c.V0 = 1;
        }
        if (c.V1 != c.V0) { goto L14; }
        L5:
        c.A0 = c.S1;
        c.RA = 2149336100u;
        // A zero result from the routine at 2149334964 also stops here. A nonzero one triggers the
        // 1602 call, with -6 or 6 chosen by the flag, as in step setup.
        Dispatcher.Call(c, m, 2149334964);
        if (c.V0 == 0) { goto L14; }
        c.V0 = p.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0) {
            c.A0 = 1602;
        } else {
            c.A0 = 1602;
            c.A1 = 96u;
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14248);
            c.A2 = 4294967290u;
            c.RA = 2149336152u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                c.A0 = 1602;
                goto L6;
            }
            c.A0 = 1602;
        }
        c.A1 = 96u;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14248);
        c.A2 = 6u;
        c.RA = 2149336196u;
        Dispatcher.Call(c, m, c.V0);
        L6:
        c.V0 = p.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0) {
            c.S2 = 0u;
        } else {
            c.S2 = 0u;
            c.A0 = 1u;
            c.V1 = 2u;
            // Clears bit 8 (mask 65527) on record 0 always, on record 1 when the flag is clear,
            // and on record 2 when it is set, which reverses the bits chosen at setup.
            while (true) {
                Interrupts.Poll(c, m);
                if (c.S2 == c.A0) {
                    c.V0 = p.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256;
                    if (c.V0 == 0) {
                        c.V0 = p.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 & 65527;
                        p.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                }
                if (c.S2 == c.V1) {
                    c.V0 = p.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256;
                    if (c.V0 != 0) {
                        c.V0 = p.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 & 65527;
                        p.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                }
                if (c.S2 == 0) {
                    c.V0 = p.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 & 65527;
                    p.WriteU16(c.S0 + 50, (ushort)c.V0);
                }
                c.S0 = p.ReadU32(c.S0);
                if (c.S0 == 0) { break; }
                c.S2 = c.S2 + 1;
            }
            c.S2 = c.S2 + 1;
        }
        // Clears +86 and global +12020, sets global +12028 to 2, and advances the step by one.
        c.V0 = 2;
        p.WriteU16(c.S1 + 86, (ushort)0);
        c.At = 2147942400u;
        p.WriteU32(c.At + 12020, 0);
        c.At = 2147942400u;
        p.WriteU32(c.At + 12028, c.V0);
        c.V0 = p.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto L13;
        L7:
        c.V0 = 24;
        c.At = 2147942400u;
        p.WriteU32(c.At + 12020, 0);
        c.At = 2147942400u;
        p.WriteU32(c.At + 12028, c.V0);
        c.V0 = p.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0) {
            c.V0 = p.ReadU16(c.S1 + 132);
            c.V0 = c.V0 + 32;
            p.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The sum is compared as a signed 16-bit value. Starting at 3072, 32 frames of +32
            // reach 4096 exactly, and the step advances only on the frame that lands on the limit.
            c.V0 = ((int)c.V0 < 4096) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 4096;
            } else {
                c.V0 = 4096;
                p.WriteU16(c.S1 + 132, (ushort)c.V0);
            }
            c.V1 = (uint)(short)p.ReadU16(c.S1 + 132);
            c.V0 = 4096;
            if (c.V1 != c.V0) { goto L14; }
            c.V0 = p.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto L13;
        }
        c.V0 = p.ReadU16(c.S1 + 132);
        c.V0 = c.V0 - 32;
        p.WriteU16(c.S1 + 132, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 2049) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = 2048;
        } else {
            c.V0 = 2048;
            p.WriteU16(c.S1 + 132, (ushort)c.V0);
        }
        c.V1 = (uint)(short)p.ReadU16(c.S1 + 132);
        c.V0 = 2048;
        if (c.V1 != c.V0) { goto L14; }
        c.V0 = p.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto L13;
        L8:
        c.V0 = 2147942400u;
        c.V0 = p.ReadU32(c.V0 + 12028);
        c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
        if (c.V0 == 0) { goto L23; }
        c.V0 = p.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0) {
            c.V0 = 8192;
        } else {
            c.V0 = 8192;
            c.V0 = 32768;
        }
        c.At = 2147942400u;
        p.WriteU32(c.At + 12020, c.V0);
        c.V0 = 3;
        c.At = 2147942400u;
        p.WriteU32(c.At + 12028, c.V0);
        goto L14;
        L9:
        c.V0 = p.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0) {
            c.V0 = 32768;
        } else {
            c.V0 = 32768;
            c.V0 = 8192;
        }
        c.At = 2147942400u;
        p.WriteU32(c.At + 12020, c.V0);
        c.V0 = 4;
        c.At = 2147942400u;
        p.WriteU32(c.At + 12028, c.V0);
        c.A0 = c.S1;
        c.RA = 2149336720u;
        Dispatcher.Call(c, m, 2149334964);
        if (c.V0 != 0) { goto L14; }
        c.V0 = p.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto L13;
        L10:
        c.V0 = 4;
        c.At = 2147942400u;
        p.WriteU32(c.At + 12020, 0);
        c.At = 2147942400u;
        p.WriteU32(c.At + 12028, c.V0);
        c.V0 = p.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0) {
            c.V0 = p.ReadU16(c.S1 + 132);
            c.V0 = c.V0 - 32;
            p.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 3073) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 3072;
                goto L11;
            }
            c.V0 = 3072;
        } else {
            c.V0 = p.ReadU16(c.S1 + 132);
            c.V0 = c.V0 + 32;
            p.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 3072) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 3072;
                goto L11;
            }
            c.V0 = 3072;
        }
        p.WriteU16(c.S1 + 132, (ushort)c.V0);
        L11:
        c.V1 = (uint)(short)p.ReadU16(c.S1 + 132);
        c.V0 = 3072;
        if (c.V1 != c.V0) { goto L14; }
        c.V0 = p.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        if (c.S0 != 0) {
            do {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.S0 + 50);
                c.V0 = c.V0 | 8;
                p.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.S0 = p.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        c.V0 = p.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0) {
            c.A0 = 1615;
        } else {
            c.A0 = 1615;
            c.A1 = 96u;
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14248);
            c.A2 = 4294967290u;
            c.RA = 2149337004u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                c.A0 = 1615;
                goto L12;
            }
            c.A0 = 1615;
        }
        c.A1 = 96u;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14248);
        c.A2 = 6u;
        c.RA = 2149337048u;
        Dispatcher.Call(c, m, c.V0);
        L12:
        c.V0 = 1;
        p.WriteU16(c.S1 + 86, (ushort)c.V0);
        L13:
        p.WriteU16(c.S1 + 44, (ushort)c.V0);
        L14:
        c.V1 = p.ReadU16(c.S1 + 44);
    }
    c.V0 = 1;
    // Unless the step is 1, the functions at slots 2147745792-14304 and 2147745792-14300 are
    // called with (1, 32) and (1, 1).
    if (c.V1 == c.V0) {
        c.A0 = 1;
    } else {
        c.A0 = 1;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14304);
        c.A1 = 32u;
        c.RA = 2149337096u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 1;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14300);
        c.A1 = 1u;
        c.RA = 2149337120u;
        Dispatcher.Call(c, m, c.V0);
    }
    // S4 is the base coordinate for record placement: +2 minus the +134 offset, plus 1 with the
    // flag clear or minus 1 with it set. For example, +2 = 200 with offset 4 and the flag clear
    // gives 197.
    c.A0 = p.ReadU16(c.S1 + 2);
    c.V1 = p.ReadU16(c.S1 + 134);
    c.V0 = p.ReadU16(c.S1 + 48);
    c.V0 = c.V0 & 256;
    if (c.V0 == 0) {
        c.A0 = c.A0 - c.V1;
    } else {
        c.A0 = c.A0 - c.V1;
        c.S4 = c.A0 - 1;
        goto L15;
    }
    c.S4 = c.A0 + 1;
    L15:
    c.V0 = p.ReadU32(c.S1 + 100);
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V0 = 2148007936u;
    c.V0 = c.V0 + 28652;
    c.S0 = c.V1 + c.V0;
    // S3 is the signed value of +132. The stack slot at +16 keeps S3 < 3585 because T1 may be
    // changed by the rcos/rsin calls. FP = (+132 & 1023) >> 4 ranges 0..63; for example, 3584
    // gives 512 >> 4 = 32, so S6 = 32 and S5 = 95.
    c.V1 = p.ReadU16(c.S1 + 132);
    if (c.S0 == 0) {
        c.S2 = 0u;
    } else {
        c.S2 = 0u;
        c.V0 = c.V1 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        c.T1 = ((int)c.S3 < 3585) ? 1u : 0u;
        p.WriteU32(c.SP + 16, c.T1);
        c.V0 = c.V1 & 1023;
        c.FP = c.V0 >> 4;
        c.S6 = c.FP;
        c.S5 = c.FP + 63;
        while (true) {
            Interrupts.Poll(c, m);
            // Records with bit 8 of +50 set are left as they are. The rest are shaped by the flag
            // and by whether they are record 0.
            c.V0 = p.ReadU16(c.S0 + 50);
            c.V0 = c.V0 & 8;
            if (c.V0 == 0) {
                c.V0 = p.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256;
                if (c.V0 == 0) {
                    // For flag clear and record 0, S7 = S4 + 2*(rcos(S3) >> 8) is written to
                    // +8/+32, and +20/+44 get +8 minus (3*(rsin(S3) >> 4)) >> 7. For example, rcos
                    // = 2048 gives 32, so S4 = 197 makes S7 = 229, and rsin = 1024 gives 192 >> 7
                    // = 1.
                    if (c.S2 != 0) {
                        c.V0 = 4096;
                    } else {
                        c.V0 = 4096;
                        c.A0 = c.S3;
                        c.RA = 2149337300u;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.S4 + c.V0;
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        p.WriteU16(c.S0 + 32, (ushort)c.S7);
                        p.WriteU16(c.S0 + 8, (ushort)c.S7);
                        c.RA = 2149337332u;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = p.ReadU16(c.S0 + 8);
                        c.V1 = (uint)((int)c.V1 >> 7);
                        c.V0 = c.V0 - c.V1;
                        p.WriteU16(c.S0 + 44, (ushort)c.V0);
                        p.WriteU16(c.S0 + 20, (ushort)c.V0);
                        // At S3 >= 3969 the sine term is dropped, and +20/+44 become +8 + 1.
                        c.V0 = ((int)c.S3 < 3969) ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.V0 = p.ReadU16(c.S0 + 8);
                            c.V0 = c.V0 + 1;
                            p.WriteU16(c.S0 + 44, (ushort)c.V0);
                            p.WriteU16(c.S0 + 20, (ushort)c.V0);
                        }
                        // The stacked comparison picks the byte pairs 177/183 when S3 < 3585, and
                        // 178/182 otherwise, for +12/+36 and +24/+48.
                        c.T1 = p.ReadU32(c.SP + 16);
                        if (c.T1 != 0) {
                            c.V0 = 178;
                        } else {
                            c.V0 = 178;
                            p.WriteU8(c.S0 + 36, (byte)c.V0);
                            p.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 182;
                            goto L16;
                        }
                        c.V0 = 177;
                        p.WriteU8(c.S0 + 36, (byte)c.V0);
                        p.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 183;
                        L16:
                        p.WriteU8(c.S0 + 48, (byte)c.V0);
                        p.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = 4096;
                        // Bytes +16..+18 and +40..+42 become 63 when S3 is exactly 4096, and 127 -
                        // FP otherwise.
                        if (c.S3 != c.V0) {
                            c.V0 = 127;
                            goto L20;
                        }
                        c.V0 = 127;
                        c.V0 = 63;
                        goto L21;
                    }
                    // Later records with the flag clear reuse S7 from record 0 of this pass:
                    // +8/+32 = S4, +20/+44 = S7, and bytes +4..+6 and +28..+30 become 63 at S3 =
                    // 4096, or FP otherwise.
                    p.WriteU16(c.S0 + 32, (ushort)c.S4);
                    p.WriteU16(c.S0 + 8, (ushort)c.S4);
                    p.WriteU16(c.S0 + 44, (ushort)c.S7);
                    if (c.S3 != c.V0) {
                        p.WriteU16(c.S0 + 20, (ushort)c.S7);
                    } else {
                        p.WriteU16(c.S0 + 20, (ushort)c.S7);
                        c.V0 = 63;
                        goto L17;
                    }
                    p.WriteU8(c.S0 + 5, (byte)c.S6);
                    p.WriteU8(c.S0 + 6, (byte)c.S6);
                    p.WriteU8(c.S0 + 4, (byte)c.S6);
                    p.WriteU8(c.S0 + 29, (byte)c.S6);
                    p.WriteU8(c.S0 + 30, (byte)c.S6);
                    p.WriteU8(c.S0 + 28, (byte)c.S6);
                    goto L22;
                }
                // With the flag set, record 0 mirrors this: S7 goes to +20/+44, and +8/+32 = +20
                // plus the sine term, or +20 - 1 when S3 < 2176.
                if (c.S2 != 0) {
                    c.V0 = c.S7 - 1;
                    goto L19;
                }
                c.V0 = c.S7 - 1;
                c.A0 = c.S3;
                c.RA = 2149337544u;
                SoTN_main.rcos(c, m);
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V0 << 1;
                c.V0 = c.S4 + c.V0;
                c.S7 = c.V0;
                c.A0 = c.S3;
                p.WriteU16(c.S0 + 44, (ushort)c.S7);
                p.WriteU16(c.S0 + 20, (ushort)c.S7);
                c.RA = 2149337576u;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = p.ReadU16(c.S0 + 20);
                c.V1 = (uint)((int)c.V1 >> 7);
                c.V0 = c.V0 + c.V1;
                p.WriteU16(c.S0 + 32, (ushort)c.V0);
                p.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = ((int)c.S3 < 2176) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = ((int)c.S3 < 2560) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.S3 < 2560) ? 1u : 0u;
                    c.V0 = p.ReadU16(c.S0 + 20);
                    c.V0 = c.V0 - 1;
                    p.WriteU16(c.S0 + 32, (ushort)c.V0);
                    p.WriteU16(c.S0 + 8, (ushort)c.V0);
                    c.V0 = ((int)c.S3 < 2560) ? 1u : 0u;
                }
                // S3 < 2560 writes 178/182 and S3 > 2560 writes 177/183. At exactly 2560 neither
                // pair is written, so the bytes keep their previous values.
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
                c.V0 = ((int)c.S3 < 2561) ? 1u : 0u;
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
                // Bytes +4..+6 and +28..+30 become 127 when S3 is exactly 2048, and FP + 63 from
                // S5 otherwise.
                if (c.S3 != c.V0) {
                    c.V0 = 127;
                    goto L18;
                }
                c.V0 = 127;
                L17:
                p.WriteU8(c.S0 + 5, (byte)c.V0);
                p.WriteU8(c.S0 + 6, (byte)c.V0);
                p.WriteU8(c.S0 + 4, (byte)c.V0);
                p.WriteU8(c.S0 + 29, (byte)c.V0);
                p.WriteU8(c.S0 + 30, (byte)c.V0);
                p.WriteU8(c.S0 + 28, (byte)c.V0);
                goto L22;
                L18:
                p.WriteU8(c.S0 + 5, (byte)c.S5);
                p.WriteU8(c.S0 + 6, (byte)c.S5);
                p.WriteU8(c.S0 + 4, (byte)c.S5);
                p.WriteU8(c.S0 + 29, (byte)c.S5);
                p.WriteU8(c.S0 + 30, (byte)c.S5);
                p.WriteU8(c.S0 + 28, (byte)c.S5);
                goto L22;
                L19:
                p.WriteU16(c.S0 + 32, (ushort)c.V0);
                p.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = 2048;
                p.WriteU16(c.S0 + 44, (ushort)c.S4);
                if (c.S3 != c.V0) {
                    p.WriteU16(c.S0 + 20, (ushort)c.S4);
                } else {
                    p.WriteU16(c.S0 + 20, (ushort)c.S4);
                    c.V0 = 63;
                    goto L21;
                }
                c.V0 = 63;
                L20:
                c.V0 = c.V0 - c.FP;
                L21:
                p.WriteU8(c.S0 + 17, (byte)c.V0);
                p.WriteU8(c.S0 + 18, (byte)c.V0);
                p.WriteU8(c.S0 + 16, (byte)c.V0);
                p.WriteU8(c.S0 + 41, (byte)c.V0);
                p.WriteU8(c.S0 + 42, (byte)c.V0);
                p.WriteU8(c.S0 + 40, (byte)c.V0);
            }
            L22:
            c.S0 = p.ReadU32(c.S0);
            if (c.S0 == 0) { break; }
            c.S2 = c.S2 + 1;
        }
        c.S2 = c.S2 + 1;
    }
    // The tile pass reads four halfwords from a 16-byte row at 2149056512+3488, chosen by the low
    // byte of +48. A nonzero +86 uses the first 8 bytes of the row, and zero uses the last 8.
    c.V0 = (uint)(short)p.ReadU16(c.S1 + 86);
    c.A0 = p.ReadU8(c.S1 + 48);
    if (c.V0 == 0) {
        c.S2 = 0u;
    } else {
        c.S2 = 0u;
        c.A3 = 2147942400u;
        c.A3 = c.A3 + 12430;
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 3488;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        // A1 steps through -24, -8, 8 and 24 across the four entries, offsetting +6 before the row
        // is computed.
        c.A1 = 4294967272u;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU16(c.S1 + 6);
            c.V1 = p.ReadU16(c.A3 + 4);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            // Row = (+6 + A1 + the halfword at A3+4, sign-extended) >> 4, times the word at A3+22,
            // and column = (+2 + the halfword at A3) >> 4. The address is the base word at
            // 2147942400+12420 plus 2*(column + 16*LO); for example, a sum of 72 gives row 4.
            c.V0 = c.V0 << 16;
            c.V1 = p.ReadU32(c.A3 + 22);
            c.V0 = (uint)((int)c.V0 >> 20);
            {
                // Signed 32x32 product split into LO and HI; only LO is read afterwards.
                long _m = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)_m; c.HI = (uint)(_m >> 32);
            }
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
            c.V1 = 2147942400u;
            c.V1 = p.ReadU32(c.V1 + 12420);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            p.WriteU16(c.V0, (ushort)c.A0);
            // Stops after the fourth entry, since S2 counts 1 to 4.
            c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
            if (c.V0 == 0) { break; }
            c.A1 = c.A1 + 16;
        }
        c.A1 = c.A1 + 16;
        goto L23;
    }
    // Same tile write as the loop above, but reading the halfwords 8 bytes further into the row.
    c.A3 = 2147942400u;
    c.A3 = c.A3 + 12430;
    c.V1 = 2149056512u;
    c.V1 = c.V1 + 3488;
    c.V0 = c.A0 << 4;
    c.A2 = c.V0 + c.V1;
    c.A1 = 4294967272u;
    while (true) {
        Interrupts.Poll(c, m);
        c.V0 = p.ReadU16(c.S1 + 6);
        c.V1 = p.ReadU16(c.A3 + 4);
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 16;
        c.V1 = p.ReadU32(c.A3 + 22);
        c.V0 = (uint)((int)c.V0 >> 20);
        {
            long _m = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)_m; c.HI = (uint)(_m >> 32);
        }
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
        c.V1 = 2147942400u;
        c.V1 = p.ReadU32(c.V1 + 12420);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        p.WriteU16(c.V0, (ushort)c.A0);
        c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
        if (c.V0 == 0) { break; }
        c.A1 = c.A1 + 16;
    }
    c.A1 = c.A1 + 16;
    L23:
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
    c.SP += 64;
}
}
