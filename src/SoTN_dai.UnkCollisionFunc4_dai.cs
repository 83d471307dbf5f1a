/*
 * Five recompiled routines that set up, update and spawn records in emulated memory, and test one
 * record against collision. Every method takes the register file c and the memory m and uses m
 * through the PSMemory view. Each method lowers SP to make a stack frame, saves RA and the S
 * registers it changes, and restores them before returning. Arguments arrive in A0–A2, and a
 * result, where there is one, is left in V0. Calls go either straight to sibling methods or
 * through Dispatcher.Call with a target address. Records are read and written at fixed byte
 * offsets, and one record's address is kept in a global word that several methods read.
 */
namespace Recompiled;

public static partial class SoTN_dai {
    /// <summary>
    /// Moves the record at the global pointer by 3 along one of two halfword fields, in the
    /// direction picked by A0's low two bits, then calls a probe routine. On a hit it applies the
    /// correction the probe returns and probes again 4 units further on. Depending on both probes
    /// it moves one velocity-like word into the other with its sign set, and returns a packed flag
    /// byte in V0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc4_dai(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        // The cast throws InvalidCastException if m is any other IMemory implementation.
        var b = (ZalriVel.Runtime.Memory.PSMemory) m;
        // The 88-byte frame holds saved registers at +56..+80. The probe routine fills a buffer
        // that starts at +16, and this method reads halfwords from it up to +48.
        c.SP -= 88;
        b.WriteU32(c.SP + 56, c.S0);
        // S0 keeps the argument so it survives the MoveEntity_dai call.
        c.S0 = c.A0;
        // RA is saved here because each call below overwrites it, and the value is restored at
        // exit.
        b.WriteU32(c.SP + 80, c.RA);
        b.WriteU32(c.SP + 76, c.S5);
        b.WriteU32(c.SP + 72, c.S4);
        b.WriteU32(c.SP + 68, c.S3);
        b.WriteU32(c.SP + 64, c.S2);
        b.WriteU32(c.SP + 60, c.S1);
        c.RA = 0x801CDB10;
        // MoveEntity_dai receives the same A0 that this method received.
        MoveEntity_dai(c, m);
        // S2, S4 and S5 start at zero, so each adds nothing to the result unless a branch sets it.
        c.S2 = 0;
        c.S4 = 0;
        c.S5 = 0;
        // Only values 0–3 remain. 0 goes to L0, 1 to the block after the if/else, 2 to L5 and 3 to
        // L6. S0 also becomes the low two bits of the result unless a later branch replaces it.
        c.S0 = c.S0 & 0x00000003;
        c.V1 = c.S0 & 0x000000FF;
        c.V0 = 0x00000001;
        if (c.V1 == c.V0) {
            // S1 holds the first probe's flag halfword. It stays 0 when the first probe finds
            // nothing, so L12 then sets no flags.
            c.S1 = 0;
        } else {
            c.S1 = 0;
            c.V0 = (uint)((int) c.V1 < (int) 0x00000002 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.A2 = c.SP + 16;
                    goto L0;
                }
                c.A2 = c.SP + 16;
                c.V0 = c.S1 & 0x00008000;
                goto L12;
            }
            c.V0 = 0x00000002;
            if (c.V1 == c.V0) {
                c.V0 = 0x00000003;
                goto L5;
            }
            c.V0 = 0x00000003;
            if (c.V1 == c.V0) {
                c.A2 = c.SP + 16;
                goto L6;
            }
            c.A2 = c.SP + 16;
            c.V0 = c.S1 & 0x00008000;
            goto L12;
        L0:
            c.A3 = 0;
            c.V0 = 0x80070000;
            // The record used is the one whose address sits in the global word, not the argument.
            // It is read again after every call.
            c.V0 = b.ReadU32(c.V0 - 0x3C48);
            c.S3 = 0x80040000;
            // S3 holds the address of the word that stores the probe routine's address. Being
            // callee-saved, it survives the calls.
            c.S3 = c.S3 - 0x3844;
            c.A1 = b.ReadU16(c.V0 + 0x00000006);
            c.A0 = (uint)((short) b.ReadU16(c.V0 + 0x00000002));
            c.A1 = c.A1 + 0x00000003;
            b.WriteU16(c.V0 + 0x00000006, (ushort) c.A1);
            // Shifting left 16 then arithmetic right 16 sign-extends the stored halfword. For
            // example, 0x7FFF + 3 gives 0x8002, which is passed as −32766.
            c.A1 = c.A1 << 16;
            c.V0 = b.ReadU32(c.S3);
            c.A1 = (uint)((int) c.A1 >> 16);
            c.RA = 0x801CDBA0;
            // The probe gets A0 and A1 as the two halfword values, A2 pointing at the frame
            // buffer, and A3 = 0. The word at SP+16 is then tested as its hit indicator.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = b.ReadU32(c.SP + 16);
            if (c.V0 == 0) {
                c.A2 = c.SP + 16;
            } else {
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.V0 = 0x80070000;
                c.V0 = b.ReadU32(c.V0 - 0x3C48);
                // On a hit, the halfword at SP+40 is added to +6 and stored. The second probe is
                // passed that value minus 4, which is not stored. Example: +6 = 100 becomes 103,
                // then with SP+40 = 0xFFFD (−3) it goes back to 100, and the probe runs at 96.
                c.S1 = b.ReadU16(c.SP + 16);
                c.V1 = b.ReadU16(c.SP + 40);
                c.A1 = b.ReadU16(c.V0 + 0x00000006);
                c.A0 = (uint)((short) b.ReadU16(c.V0 + 0x00000002));
                c.A1 = c.A1 + c.V1;
                b.WriteU16(c.V0 + 0x00000006, (ushort) c.A1);
                c.A1 = c.A1 - 0x00000004;
                c.A1 = c.A1 << 16;
                c.V0 = b.ReadU32(c.S3);
                c.A1 = (uint)((int) c.A1 >> 16);
                c.RA = 0x801CDBEC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = b.ReadU32(c.SP + 16);
                // Only bit 1 of the second probe's flags is checked. If it is clear, control goes
                // to L12 with S2 = 0 and S0 still equal to the input direction.
                c.V0 = c.V0 & 0x00000002;
                if (c.V0 == 0) {
                    c.V0 = c.S1 & 0x00008000;
                    goto L12;
                }
                c.V0 = c.S1 & 0x00008000;
                c.V1 = 0x80070000;
                c.V1 = b.ReadU32(c.V1 - 0x3C48);
                c.V0 = b.ReadU32(c.V1 + 0x00000008);
                // When bit 1 is set, S2 = 0x40. For either sign of word +8, the path ends with +8
                // = 0 and +C = −|old +8|. For example, old +8 = 5 gives S0 = 2 and +C = −5, while
                // old +8 = −5 gives S0 = 3 and +C = −5.
                if ((int) c.V0 <= 0) {
                    c.S2 = 0x00000040;
                } else {
                    c.S2 = 0x00000040;
                    c.S0 = 0x00000002;
                    goto L4;
                }
                c.S0 = 0x00000003;
                c.V0 = 0 - c.V0;
                b.WriteU32(c.V1 + 0x00000008, c.V0);
                goto L3;
            }
            // When the first probe misses, S2 = 0x80 and word +8 is subtracted from word +0, which
            // overlaps the halfword at +2. Through L1, +C becomes |old +8| and +8 becomes 0. S0 is
            // 3 if old +8 was positive and 2 otherwise.
            c.A0 = 0x80070000;
            c.A0 = b.ReadU32(c.A0 - 0x3C48);
            c.S2 = 0x00000080;
            c.V0 = b.ReadU32(c.A0);
            c.V1 = b.ReadU32(c.A0 + 0x00000008);
            c.A1 = b.ReadU32(c.A0 + 0x00000008);
            c.V0 = c.V0 - c.V1;
            if ((int) c.A1 <= 0) {
                b.WriteU32(c.A0, c.V0);
            } else {
                b.WriteU32(c.A0, c.V0);
                c.S0 = 0x00000003;
                goto L1;
            }
            c.S0 = 0x00000002;
            c.V0 = 0 - c.A1;
            b.WriteU32(c.A0 + 0x00000008, c.V0);
            goto L1;
        }
        // Case 1 moves +6 down by 3, and its second probe adds 4 instead of subtracting it. The
        // correction comes from SP+48.
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 0x80070000;
        c.V0 = b.ReadU32(c.V0 - 0x3C48);
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A1 = b.ReadU16(c.V0 + 0x00000006);
        c.A0 = (uint)((short) b.ReadU16(c.V0 + 0x00000002));
        c.A1 = c.A1 - 0x00000003;
        b.WriteU16(c.V0 + 0x00000006, (ushort) c.A1);
        c.A1 = c.A1 << 16;
        c.V0 = b.ReadU32(c.S3);
        c.A1 = (uint)((int) c.A1 >> 16);
        c.RA = 0x801CDCAC;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = b.ReadU32(c.SP + 16);
        // On a miss this case reaches L2/L3, which leave +C = −|old +8|. That is the opposite sign
        // from case 0's miss.
        if (c.V0 == 0) {
            c.A2 = c.SP + 16;
            goto L2;
        }
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 0x80070000;
        c.V0 = b.ReadU32(c.V0 - 0x3C48);
        c.S1 = b.ReadU16(c.SP + 16);
        c.V1 = b.ReadU16(c.SP + 48);
        c.A1 = b.ReadU16(c.V0 + 0x00000006);
        c.A0 = (uint)((short) b.ReadU16(c.V0 + 0x00000002));
        c.A1 = c.A1 + c.V1;
        b.WriteU16(c.V0 + 0x00000006, (ushort) c.A1);
        c.A1 = c.A1 + 0x00000004;
        c.A1 = c.A1 << 16;
        c.V0 = b.ReadU32(c.S3);
        c.A1 = (uint)((int) c.A1 >> 16);
        c.RA = 0x801CDCF8;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = b.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 0x00000002;
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x00008000;
            goto L12;
        }
        c.V0 = c.S1 & 0x00008000;
        c.V1 = 0x80070000;
        c.V1 = b.ReadU32(c.V1 - 0x3C48);
        c.V0 = b.ReadU32(c.V1 + 0x00000008);
        // On a case-1 hit, going through L1 leaves +C = |old +8|. S0 is 2 if old +8 was positive
        // and 3 otherwise.
        if ((int) c.V0 <= 0) {
            c.S2 = 0x00000040;
        } else {
            c.S2 = 0x00000040;
            c.S0 = 0x00000002;
            goto L1;
        }
        c.S0 = 0x00000003;
        c.V0 = 0 - c.V0;
        b.WriteU32(c.V1 + 0x00000008, c.V0);
        L1:
        c.V0 = 0x80070000;
        c.V0 = b.ReadU32(c.V0 - 0x3C48);
        c.V1 = b.ReadU32(c.V0 + 0x00000008);
        b.WriteU32(c.V0 + 0x00000008, 0);
        b.WriteU32(c.V0 + 0x0000000C, c.V1);
        goto L11;
        L2:
        c.A0 = 0x80070000;
        c.A0 = b.ReadU32(c.A0 - 0x3C48);
        c.S2 = 0x00000080;
        c.V0 = b.ReadU32(c.A0);
        c.V1 = b.ReadU32(c.A0 + 0x00000008);
        c.A1 = b.ReadU32(c.A0 + 0x00000008);
        c.V0 = c.V0 - c.V1;
        if ((int) c.A1 <= 0) {
            b.WriteU32(c.A0, c.V0);
        } else {
            b.WriteU32(c.A0, c.V0);
            c.S0 = 0x00000003;
            goto L3;
        }
        c.S0 = 0x00000002;
        c.V0 = 0 - c.A1;
        b.WriteU32(c.A0 + 0x00000008, c.V0);
        L3:
        c.V1 = 0x80070000;
        c.V1 = b.ReadU32(c.V1 - 0x3C48);
        c.V0 = b.ReadU32(c.V1 + 0x00000008);
        L4:
        b.WriteU32(c.V1 + 0x00000008, 0);
        c.V0 = 0 - c.V0;
        b.WriteU32(c.V1 + 0x0000000C, c.V0);
        goto L11;
        L5:
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 0x80070000;
        c.V0 = b.ReadU32(c.V0 - 0x3C48);
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A0 = b.ReadU16(c.V0 + 0x00000002);
        c.A1 = (uint)((short) b.ReadU16(c.V0 + 0x00000006));
        c.A0 = c.A0 + 0x00000003;
        b.WriteU16(c.V0 + 0x00000002, (ushort) c.A0);
        c.A0 = c.A0 << 16;
        c.V0 = b.ReadU32(c.S3);
        c.A0 = (uint)((int) c.A0 >> 16);
        c.RA = 0x801CDDEC;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = b.ReadU32(c.SP + 16);
        if (c.V0 == 0) {
            c.A2 = c.SP + 16;
        } else {
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = 0x80070000;
            c.V0 = b.ReadU32(c.V0 - 0x3C48);
            c.S1 = b.ReadU16(c.SP + 16);
            c.V1 = b.ReadU16(c.SP + 36);
            c.A0 = b.ReadU16(c.V0 + 0x00000002);
            c.A1 = (uint)((short) b.ReadU16(c.V0 + 0x00000006));
            c.A0 = c.A0 + c.V1;
            b.WriteU16(c.V0 + 0x00000002, (ushort) c.A0);
            c.A0 = c.A0 - 0x00000004;
            c.A0 = c.A0 << 16;
            c.V0 = b.ReadU32(c.S3);
            c.A0 = (uint)((int) c.A0 >> 16);
            c.RA = 0x801CDE38;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = b.ReadU32(c.SP + 16);
            // Cases 2 and 3 test bit 0 of the second probe's flags instead of bit 1.
            c.V0 = c.V0 & 0x00000001;
            if (c.V0 == 0) {
                c.V0 = c.S1 & 0x00008000;
                goto L12;
            }
            c.V0 = c.S1 & 0x00008000;
            c.V1 = 0x80070000;
            c.V1 = b.ReadU32(c.V1 - 0x3C48);
            c.V0 = b.ReadU32(c.V1 + 0x0000000C);
            // On a case-2 hit, L9/L10 leave +8 = −|old +C| and +C = 0. S0 is 0 if old +C was
            // positive and 1 otherwise.
            if ((int) c.V0 <= 0) {
                c.S2 = 0x00000040;
            } else {
                c.S2 = 0x00000040;
                c.S0 = 0x00000000;
                goto L10;
            }
            c.S0 = 0x00000001;
            c.V0 = 0 - c.V0;
            b.WriteU32(c.V1 + 0x0000000C, c.V0);
            goto L9;
        }
        // On a case-2 miss, word +C is subtracted from word +4, and L7 leaves +8 = |old +C|. S0 is
        // 1 for a positive value and 0 otherwise.
        c.A0 = 0x80070000;
        c.A0 = b.ReadU32(c.A0 - 0x3C48);
        c.S2 = 0x00000080;
        c.V0 = b.ReadU32(c.A0 + 0x00000004);
        c.V1 = b.ReadU32(c.A0 + 0x0000000C);
        c.A1 = b.ReadU32(c.A0 + 0x0000000C);
        c.V0 = c.V0 - c.V1;
        if ((int) c.A1 <= 0) {
            b.WriteU32(c.A0 + 0x00000004, c.V0);
        } else {
            b.WriteU32(c.A0 + 0x00000004, c.V0);
            c.S0 = 0x00000001;
            goto L7;
        }
        c.S0 = 0x00000000;
        c.V0 = 0 - c.A1;
        b.WriteU32(c.A0 + 0x0000000C, c.V0);
        goto L7;
        L6:
        c.A3 = 0;
        c.V0 = 0x80070000;
        c.V0 = b.ReadU32(c.V0 - 0x3C48);
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A0 = b.ReadU16(c.V0 + 0x00000002);
        c.A1 = (uint)((short) b.ReadU16(c.V0 + 0x00000006));
        c.A0 = c.A0 - 0x00000003;
        b.WriteU16(c.V0 + 0x00000002, (ushort) c.A0);
        c.A0 = c.A0 << 16;
        c.V0 = b.ReadU32(c.S3);
        c.A0 = (uint)((int) c.A0 >> 16);
        c.RA = 0x801CDEF4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = b.ReadU32(c.SP + 16);
        if (c.V0 == 0) {
            c.A2 = c.SP + 16;
            goto L8;
        }
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 0x80070000;
        c.V0 = b.ReadU32(c.V0 - 0x3C48);
        c.S1 = b.ReadU16(c.SP + 16);
        c.V1 = b.ReadU16(c.SP + 44);
        c.A0 = b.ReadU16(c.V0 + 0x00000002);
        c.A1 = (uint)((short) b.ReadU16(c.V0 + 0x00000006));
        c.A0 = c.A0 + c.V1;
        b.WriteU16(c.V0 + 0x00000002, (ushort) c.A0);
        c.A0 = c.A0 + 0x00000004;
        c.A0 = c.A0 << 16;
        c.V0 = b.ReadU32(c.S3);
        c.A0 = (uint)((int) c.A0 >> 16);
        c.RA = 0x801CDF40;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = b.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 0x00000001;
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x00008000;
            goto L12;
        }
        c.V0 = c.S1 & 0x00008000;
        c.V1 = 0x80070000;
        c.V1 = b.ReadU32(c.V1 - 0x3C48);
        c.V0 = b.ReadU32(c.V1 + 0x0000000C);
        if ((int) c.V0 <= 0) {
            c.S2 = 0x00000040;
        } else {
            c.S2 = 0x00000040;
            c.S0 = 0x00000000;
            goto L7;
        }
        c.S0 = 0x00000001;
        c.V0 = 0 - c.V0;
        b.WriteU32(c.V1 + 0x0000000C, c.V0);
        L7:
        c.V0 = 0x80070000;
        c.V0 = b.ReadU32(c.V0 - 0x3C48);
        c.V1 = b.ReadU32(c.V0 + 0x0000000C);
        b.WriteU32(c.V0 + 0x0000000C, 0);
        b.WriteU32(c.V0 + 0x00000008, c.V1);
        goto L11;
        L8:
        c.A0 = 0x80070000;
        c.A0 = b.ReadU32(c.A0 - 0x3C48);
        c.S2 = 0x00000080;
        c.V0 = b.ReadU32(c.A0 + 0x00000004);
        c.V1 = b.ReadU32(c.A0 + 0x0000000C);
        c.A1 = b.ReadU32(c.A0 + 0x0000000C);
        c.V0 = c.V0 - c.V1;
        if ((int) c.A1 <= 0) {
            b.WriteU32(c.A0 + 0x00000004, c.V0);
        } else {
            b.WriteU32(c.A0 + 0x00000004, c.V0);
            c.S0 = 0x00000001;
            goto L9;
        }
        c.S0 = 0x00000000;
        c.V0 = 0 - c.A1;
        b.WriteU32(c.A0 + 0x0000000C, c.V0);
        L9:
        c.V1 = 0x80070000;
        c.V1 = b.ReadU32(c.V1 - 0x3C48);
        c.V0 = b.ReadU32(c.V1 + 0x0000000C);
        L10:
        b.WriteU32(c.V1 + 0x0000000C, 0);
        c.V0 = 0 - c.V0;
        b.WriteU32(c.V1 + 0x00000008, c.V0);
        L11:
        c.V0 = c.S1 & 0x00008000;
        L12:
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x00001000;
        } else {
            c.V0 = c.S1 & 0x00001000;
            c.S4 = 0x00000004;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x00002000;
        } else {
            c.V0 = c.S1 & 0x00002000;
            c.S4 = 0x00000008;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x00000800;
        } else {
            c.V0 = c.S1 & 0x00000800;
            c.S4 = 0x0000000C;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x00004000;
        } else {
            c.V0 = c.S1 & 0x00004000;
            c.S5 = 0x00000020;
        }
        if (c.V0 == 0) {
            c.V0 = c.S0 + c.S2;
        } else {
            c.V0 = c.S0 + c.S2;
            c.S5 = 0x00000010;
        }
        // The parts sit in separate bits (S0 in 0–1, S4 in 2–3, S5 in 4–5, S2 in 6–7), so the sum
        // equals their OR. Example: S0 = 2, S2 = 0x40, S4 = 12, S5 = 0 returns 0x4E.
        c.V0 = c.S4 + c.V0;
        c.S0 = c.S5 + c.V0;
        c.V0 = c.S0 & 0x000000FF;
        // The register restores below do not touch V0, so the result is still there for the
        // caller.
        c.RA = b.ReadU32(c.SP + 80);
        c.S5 = b.ReadU32(c.SP + 76);
        c.S4 = b.ReadU32(c.SP + 72);
        c.S3 = b.ReadU32(c.SP + 68);
        c.S2 = b.ReadU32(c.SP + 64);
        c.S1 = b.ReadU32(c.SP + 60);
        c.S0 = b.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// On the first call, while the halfword at +0x2C is zero, it sets up the record passed in A0.
    /// On later calls it advances a counter, moves word +4 down, and hands the record to the
    /// routine at 0x801C93A0 once the counter is high enough.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityIntenseExplosion_dai(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var b = (ZalriVel.Runtime.Memory.PSMemory) m;
        c.SP -= 24;
        b.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        b.WriteU32(c.SP + 20, c.RA);
        c.V0 = b.ReadU16(c.S0 + 0x0000002C);
        if (c.V0 == 0) {
            // InitializeEntity_dai receives a table address in A0, while the record itself stays
            // in S0. This branch does not change +0x2C.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x00000950;
            c.RA = 0x801CE098;
            InitializeEntity_dai(c, m);
            c.V0 = 0x00008170;
            b.WriteU16(c.S0 + 0x00000016, (ushort) c.V0);
            c.V0 = 0x00000005;
            b.WriteU16(c.S0 + 0x00000054, (ushort) c.V0);
            c.V0 = 0x00000001;
            b.WriteU16(c.S0 + 0x00000056, (ushort) c.V0);
            c.V0 = b.ReadU16(c.S0 + 0x00000030);
            c.V1 = 0x00000030;
            c.V0 = c.V0 & 0x000000F0;
            // If any of bits 4–7 of +0x30 is set, the +0x16 and +0x18 values written just before
            // are replaced. Example: +0x30 = 0x0310 gives +0x16 = 0x8195 and +0x18 = 0x10.
            if (c.V0 == 0) {
                b.WriteU8(c.S0 + 0x00000018, (byte) c.V1);
            } else {
                b.WriteU8(c.S0 + 0x00000018, (byte) c.V1);
                c.V0 = 0x00008195;
                b.WriteU16(c.S0 + 0x00000016, (ushort) c.V0);
                c.V0 = 0x00000010;
                b.WriteU8(c.S0 + 0x00000018, (byte) c.V0);
            }
            c.V0 = b.ReadU16(c.S0 + 0x00000030);
            c.V0 = c.V0 & 0x0000FF00;
            // The high byte of +0x30 replaces +0x24 only when it is nonzero, and +0x24 then gains
            // 8 in all cases. Example: 0x0310 makes +0x24 = 3 + 8 = 11.
            if (c.V0 == 0) {
                c.V0 = c.V0 >> 8;
            } else {
                c.V0 = c.V0 >> 8;
                b.WriteU16(c.S0 + 0x00000024, (ushort) c.V0);
            }
            c.V0 = b.ReadU16(c.S0 + 0x00000024);
            c.V0 = c.V0 + 0x00000008;
            b.WriteU16(c.S0 + 0x00000024, (ushort) c.V0);
        } else {
            // The per-call counter is in +0x52.
            c.V0 = b.ReadU16(c.S0 + 0x00000052);
            c.V0 = c.V0 + 0x00000001;
            b.WriteU16(c.S0 + 0x00000052, (ushort) c.V0);
            c.V0 = b.ReadU32(c.S0 + 0x00000004);
            c.V1 = b.ReadU16(c.S0 + 0x00000052);
            // Word +4 goes down by 0x4000 on every update.
            c.V0 = c.V0 - 0x00004000;
            c.V1 = c.V1 & 0x00000001;
            // The halfword at +0x56 advances only when the new counter value is even, so once
            // every second update.
            if (c.V1 != 0) {
                b.WriteU32(c.S0 + 0x00000004, c.V0);
            } else {
                b.WriteU32(c.S0 + 0x00000004, c.V0);
                c.V0 = b.ReadU16(c.S0 + 0x00000056);
                c.V0 = c.V0 + 0x00000001;
                b.WriteU16(c.S0 + 0x00000056, (ushort) c.V0);
            }
            // The counter is compared as a signed halfword. Once it reaches 37 (0x25), the record
            // is passed to the routine at 0x801C93A0. Values of 0x8000 and above read as negative
            // and do not trigger that call.
            c.V0 = (uint)((short) b.ReadU16(c.S0 + 0x00000052));
            c.V0 = (uint)((int) c.V0 < (int) 0x00000025 ? 1 : 0);
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801CE154;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C93A0);
            }
        }
        c.RA = b.ReadU32(c.SP + 20);
        c.S0 = b.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Two-stage handler for the record in A0. The first call, with +0x2C zero, fills in fields and
    /// raises +0x2C. Each later call moves and animates the record, and passes it to the routine at
    /// 0x801C93A0 when the animation call returns zero.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitializeUnkEntity_dai(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var b = (ZalriVel.Runtime.Memory.PSMemory) m;
        c.SP -= 24;
        b.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        b.WriteU32(c.SP + 20, c.RA);
        c.V0 = b.ReadU16(c.S0 + 0x0000002C);
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x00000950;
            c.RA = 0x801CE198;
            InitializeEntity_dai(c, m);
            c.V0 = 0x000000F0;
            // Fixed values are written to byte +0x6C, both halfwords +0x1A and +0x1C, and +0x54
            // and +0x56.
            b.WriteU8(c.S0 + 0x0000006C, (byte) c.V0);
            c.V0 = 0x000001A0;
            b.WriteU16(c.S0 + 0x0000001A, (ushort) c.V0);
            b.WriteU16(c.S0 + 0x0000001C, (ushort) c.V0);
            c.V0 = 0x00000008;
            b.WriteU16(c.S0 + 0x00000054, (ushort) c.V0);
            c.V0 = 0x00000001;
            b.WriteU16(c.S0 + 0x00000056, (ushort) c.V0);
            // +0x24 gains 0x10. Then +0x16 takes the halfword at +0x30 if that is nonzero, or
            // 0x8160 otherwise.
            c.V0 = b.ReadU16(c.S0 + 0x00000024);
            c.V1 = b.ReadU16(c.S0 + 0x00000030);
            c.V0 = c.V0 + 0x00000010;
            if (c.V1 == 0) {
                b.WriteU16(c.S0 + 0x00000024, (ushort) c.V0);
            } else {
                b.WriteU16(c.S0 + 0x00000024, (ushort) c.V0);
                c.V0 = b.ReadU16(c.S0 + 0x00000030);
                b.WriteU16(c.S0 + 0x00000016, (ushort) c.V0);
                goto L0;
            }
            c.V0 = 0x00008160;
            b.WriteU16(c.S0 + 0x00000016, (ushort) c.V0);
        L0:
            c.V0 = b.ReadU16(c.S0 + 0x0000002C);
            c.V0 = c.V0 + 0x00000001;
            b.WriteU16(c.S0 + 0x0000002C, (ushort) c.V0);
        } else {
            c.RA = 0x801CE200;
            // A0 has not changed since entry, so MoveEntity_dai receives this record.
            MoveEntity_dai(c, m);
            c.A0 = 0x80180000;
            // AnimateEntity_dai gets a table address in A0 and the record in A1. Its V0 decides
            // whether the record is handed to the routine at 0x801C93A0.
            c.A0 = c.A0 + 0x00001A2C;
            c.A1 = c.S0;
            c.RA = 0x801CE210;
            AnimateEntity_dai(c, m);
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801CE220;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C93A0);
            }
        }
        c.RA = b.ReadU32(c.SP + 20);
        c.S0 = b.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Fills the record in A2 from the id in A0 and the record in A1. It first runs the routine at
    /// 0x801C93A0 on the destination, then writes the id, a table word and several copied fields.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MakeEntityFromId_dai(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var b = (ZalriVel.Runtime.Memory.PSMemory) m;
        c.SP -= 32;
        b.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        b.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A2;
        b.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        b.WriteU32(c.SP + 28, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801CE25C;
        // This call runs before any field is written, so the writes below are the values that
        // remain afterwards.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C93A0);
        // Only the low 16 bits of the id are stored.
        b.WriteU16(c.S1 + 0x00000026, (ushort) c.S0);
        // The id is masked to 16 bits and scaled by 4 to index a word table at 0x80180814.
        // Example: id 3 reads 0x80180820.
        c.S0 = c.S0 & 0x0000FFFF;
        c.S0 = c.S0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = b.ReadU32(c.At + 0x00000814);
        b.WriteU32(c.S1 + 0x00000028, c.V0);
        // Halfwords +2, +6, +0x5A, +0x24 and +0x54 are copied from source to destination at the
        // same offsets.
        c.V0 = b.ReadU16(c.S2 + 0x00000002);
        b.WriteU16(c.S1 + 0x00000002, (ushort) c.V0);
        c.V0 = b.ReadU16(c.S2 + 0x00000006);
        b.WriteU16(c.S1 + 0x00000006, (ushort) c.V0);
        c.V0 = b.ReadU16(c.S2 + 0x0000005A);
        b.WriteU16(c.S1 + 0x0000005A, (ushort) c.V0);
        c.V0 = b.ReadU16(c.S2 + 0x00000024);
        c.V1 = 0xCD000000;
        b.WriteU16(c.S1 + 0x00000024, (ushort) c.V0);
        c.V0 = b.ReadU16(c.S2 + 0x00000054);
        c.V1 = c.V1 | 0x00002000;
        // Word +0x34 of the destination always receives 0xCD002000.
        b.WriteU32(c.S1 + 0x00000034, c.V1);
        b.WriteU16(c.S1 + 0x00000054, (ushort) c.V0);
        c.V1 = b.ReadU16(c.S2 + 0x00000016);
        c.V0 = c.V1 & 0x00008000;
        // If bit 15 of the source's +0x16 is set, the destination's +0x16 comes from the source's
        // +0x6A. Otherwise it is the source's +0x16.
        if (c.V0 != 0) {
            c.V0 = b.ReadU16(c.S2 + 0x0000006A);
            b.WriteU16(c.S1 + 0x00000016, (ushort) c.V0);
        } else {
            b.WriteU16(c.S1 + 0x00000016, (ushort) c.V1);
        }
        c.RA = b.ReadU32(c.SP + 28);
        c.S2 = b.ReadU32(c.SP + 24);
        c.S1 = b.ReadU32(c.SP + 20);
        c.S0 = b.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Allocates up to six records from one pool, builds each from the global record, and tags them
    /// with two shared random values and a countdown byte.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MakeExplosions_dai(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var b = (ZalriVel.Runtime.Memory.PSMemory) m;
        c.SP -= 48;
        b.WriteU32(c.SP + 40, c.RA);
        b.WriteU32(c.SP + 36, c.S5);
        b.WriteU32(c.SP + 32, c.S4);
        b.WriteU32(c.SP + 28, c.S3);
        b.WriteU32(c.SP + 24, c.S2);
        b.WriteU32(c.SP + 20, c.S1);
        b.WriteU32(c.SP + 16, c.S0);
        c.RA = 0x801CE320;
        Random_dai(c, m);
        // Two random draws are taken once and shared by all six records. S4 is in 0–3.
        c.S4 = c.V0 & 3;
        c.RA = 0x801CE328;
        Random_dai(c, m);
        // S3 is ((r & 15) << 8) − 2048, which runs from −2048 to 1792 in steps of 256. Example: 15
        // gives 0x700, and 0 gives −2048, stored as halfword 0xF800.
        c.V0 = c.V0 & 15;
        c.V0 = c.V0 << 8;
        c.S3 = c.V0 - 2048;
        c.S1 = 0;
        // The base address is 0x8007D858. AllocEntity_dai receives it in A0 and base + 0x1780 in
        // A1.
        c.S2 = 0x80080000;
        c.S2 = c.S2 - 0x27A8;
        // S5 = 6 makes the byte at +0x85 count down 6, 5, 4, 3, 2, 1 over the passes.
        c.S5 = 6;
        c.A0 = c.S2;
        while (true) {
            // Pending interrupts are polled once per pass, before each allocation.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S2 + 0x00001780;
            c.RA = 0x801CE350;
            AllocEntity_dai(c, m);
            c.S0 = c.V0;
            // A zero from AllocEntity_dai skips setup, but S1 still advances. So +0x85 stays tied
            // to the pass number: pass 2 gets 4 even if pass 1 failed.
            if (c.S0 == 0) {
                c.A0 = 2;
            } else {
                c.A0 = 2;
                // CreateEntityFromEntity_dai receives 2 in A0, the record from the global word in
                // A1, and the new record in A2.
                c.A1 = 0x80070000;
                c.A1 = b.ReadU32(c.A1 - 0x3C48);
                c.A2 = c.S0;
                c.RA = 0x801CE36C;
                CreateEntityFromEntity_dai(c, m);
                c.V0 = c.S5 - c.S1;
                b.WriteU8(c.S0 + 0x00000085, (byte) c.V0);
                b.WriteU16(c.S0 + 0x00000080, (ushort) c.S3);
                b.WriteU8(c.S0 + 0x00000084, (byte) c.S4);
            }
            c.S1 = c.S1 + 1;
            c.V0 = (uint)((int) c.S1 < 6 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            // A0 is reloaded on every pass because the calls share the register context and may
            // leave A0 changed.
            c.A0 = c.S2;
        }
        c.A0 = c.S2;
        c.RA = b.ReadU32(c.SP + 40);
        c.S5 = b.ReadU32(c.SP + 36);
        c.S4 = b.ReadU32(c.SP + 32);
        c.S3 = b.ReadU32(c.SP + 28);
        c.S2 = b.ReadU32(c.SP + 24);
        c.S1 = b.ReadU32(c.SP + 20);
        c.S0 = b.ReadU32(c.SP + 16);
        c.SP = c.SP + 48;
    }
}
