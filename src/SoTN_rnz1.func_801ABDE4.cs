/*
 * Runs one per-call update of a multi-part object whose record address arrives in A0 and stays in
 * S2, driven by a step halfword at +44 and a sub-step halfword at +46. After saving registers in a
 * 40-byte frame, it refills a two-slot table of part pointers and prints both counters with
 * FntPrint. It then reads a code address from a table indexed by the step and switches on it; any
 * address without a case here is called through Dispatcher.Call. Most part-related cases loop over
 * the two slots, storing each part in a shared current-part word before calling a helper, and end
 * in the local UpdateParts, which follows the record 188 bytes below S2 and sorts two four-record
 * chains by NormalClip sign. Other cases advance the steps of records held in S3 or S1 by spawning
 * records, polling function-pointer words at fixed addresses and writing a halfword grid. Handled
 * cases end by popping the stack through one of the RestoreFrame helpers.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_rnz1 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801ABDE4(CpuContext c, IMemory m) {
        // Every read and write below goes through PSMemory, so the m passed in must be one.
        var ps = (PSMemory)m;

        // Opens a 40-byte frame with S0 at +16, S1 at +20, S2 at +24, S3 at +28, S4 at +32 and RA
        // at +36. These are the slots RestoreFrame reads back before adding 40 to SP.
        c.SP -= 40;
        ps.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A0;
        ps.WriteU32(c.SP + 16, c.S0);
        // S0 points at a two-word part table below a fixed base. The lines below put the base
        // minus 4556 in its first word and the base minus 4504 in its second (at base minus 4448).
        // Both slots are therefore refilled on every call, before any loop reads them.
        c.S0 = 2149318656u;
        c.S0 -= 4452;
        c.V0 = 2149318656u;
        c.V0 -= 4556;
        ps.WriteU32(c.SP + 36, c.RA);
        ps.WriteU32(c.SP + 32, c.S4);
        ps.WriteU32(c.SP + 28, c.S3);
        ps.WriteU32(c.SP + 20, c.S1);
        ps.WriteU32(c.S0, c.V0);
        c.V0 = 2149318656u;
        c.V0 -= 4504;
        c.At = 2149318656u;
        ps.WriteU32(c.At - 4448, c.V0);
        // Prints the step (+44) and then the sub-step (+46) with FntPrint. Each call takes its own
        // fixed format-string address in A0 and the value in A1.
        c.A1 = ps.ReadU16(c.S2 + 44);
        c.A0 = 2149187584u;
        c.A0 += 24664;
        // Each RA load before a call sets the return-address register to the point after that call
        // site, so the callee sees a consistent link value.
        c.RA = 2149236284u;
        SoTN_main.FntPrint(c, m);
        c.A1 = ps.ReadU16(c.S2 + 46);
        c.A0 = 2149187584u;
        c.A0 += 24680;
        c.RA = 2149236304u;
        SoTN_main.FntPrint(c, m);
        // S2 minus 136 is offset +52 of the record 188 bytes below S2. Bit 0x100 there triggers
        // the part reset below, unless the step is already 5.
        c.V0 = ps.ReadU32(c.S2 - 136);
        c.V0 &= 0x100;
        if (c.V0 == 0x0) {
            c.V0 = 5;
        } else {
            c.V0 = 5;
            // With the bit set and a step other than 5, both parts get bytes +45 and +46 cleared,
            // and func_801B0EF8 is called with A0 = 5.
            c.V1 = ps.ReadU16(c.S2 + 44);
            if (c.V1 == c.V0) {
                c.V1 = c.S0;
            } else {
                c.V1 = c.S0;
                c.S1 = 0;
                // Runs twice (S1 = 0, then 1) while V1 walks the two table words. Each part is
                // stored in the current-part word at base minus 4444 and read back from it before
                // the second byte write.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU32(c.V1);
                    c.At = 2149318656u;
                    ps.WriteU32(c.At - 4444, c.V0);
                    ps.WriteU8(c.V0 + 45, 0);
                    c.V0 = 2149318656u;
                    c.V0 = ps.ReadU32(c.V0 - 4444);
                    c.S1 += 1;
                    ps.WriteU8(c.V0 + 46, 0);
                    c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                    if (c.V0 == 0x0) {
                        break;
                    }
                    c.V1 += 4;
                }
                c.V1 += 4;
                c.A0 = 5;
                c.RA = 2149236396u;
                func_801B0EF8(c, m);
            }
        }
        // Reloads the step after the reset path. A step of 6 or more skips the table and only runs
        // UpdateParts.
        c.V1 = ps.ReadU16(c.S2 + 44);
        c.V0 = (c.V1 < 6u) ? 1u : 0u;
        if (c.V0 == 0x0) {
            c.V0 = c.V1 << 2;
            UpdateParts();
            return;
        }
        // The step indexes a table of 4-byte code addresses at a fixed address plus 24696; step 3,
        // for example, reads the word 12 bytes in. The switch compares that address with the
        // locations handled inline below.
        c.V0 = c.V1 << 2;
        c.At = 2149187584u;
        c.At += c.V0;
        c.V0 = ps.ReadU32(c.At + 24696);
        switch (c.V0) {
            // Initializes the record from the data at a fixed address plus 3012. It then calls the
            // function pointer stored at a fixed word minus 14408 with A0 = 4 and A1 = 10 to get
            // an index.
            case 2149236440u:
                c.A0 = 2149056512u;
                c.A0 += 3012;
                c.RA = 2149236456u;
                RNZ1_InitializeEntity(c, m);
                c.A0 = 4;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14408);
                c.A1 = 10;
                c.RA = 2149236480u;
                Dispatcher.Call(c, m, c.V0);
                // Sign-extends the low 16 bits of the returned index. A result of -1 (0xFFFF)
                // sends the record to DestroySelf instead of building its chains.
                c.V0 <<= 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    DestroySelf();
                    return;
                }
                // Multiplies the index by 52 with shifts and adds: 2x + x = 3x, shifted to 12x,
                // plus x = 13x, shifted to 52x. Index 10 gives 520 bytes past the array base, so
                // S0 addresses record 10 of an array of 52-byte records.
                c.V0 = c.A0 << 1;
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V1 = 2148007936u;
                c.V1 += 28652;
                c.S0 = c.V0 + c.V1;
                c.S1 = 0;
                c.T3 = 0x13;
                c.A1 = 0x80;
                c.A2 = 0xF0;
                c.T2 = 0x48;
                c.T1 = 0x20;
                c.T0 = 0x10;
                c.A3 = 0x4;
                c.V0 = ps.ReadU32(c.S2 + 52);
                c.V1 = 0x800000;
                // Keeps the index at +100, from which UpdateParts recomputes the chain head, and
                // the head address at +124. It also sets bit 0x800000 in the word at +52.
                ps.WriteU32(c.S2 + 100, c.A0);
                ps.WriteU32(c.S2 + 124, c.S0);
                c.V0 |= c.V1;
                ps.WriteU32(c.S2 + 52, c.V0);
                c.V0 = 0x200;
                // Fills four records, following the next pointer held in each record's first word.
                // Even and odd records get different bytes at +13/+37 and +25/+49. The halfword
                // 0x13 at +26 and the bytes at +12/+24 and +36/+48 are the same for all four.
                while (true) {
                    Interrupts.Poll(c, m);
                    ps.WriteU16(c.S0 + 14, (ushort)c.V0);
                    c.V0 = c.S1 & 1;
                    if (c.V0 == 0x0) {
                        ps.WriteU16(c.S0 + 26, (ushort)c.T3);
                        ps.WriteU8(c.S0 + 12, (byte)c.A1);
                        ps.WriteU8(c.S0 + 24, (byte)c.A1);
                        ps.WriteU8(c.S0 + 36, (byte)c.A2);
                        ps.WriteU8(c.S0 + 48, (byte)c.A2);
                        ps.WriteU8(c.S0 + 25, (byte)c.T1);
                        ps.WriteU8(c.S0 + 49, (byte)c.T0);
                        ps.WriteU8(c.S0 + 13, (byte)c.A3);
                        ps.WriteU8(c.S0 + 37, (byte)c.A3);
                    } else {
                        ps.WriteU16(c.S0 + 26, (ushort)c.T3);
                        ps.WriteU8(c.S0 + 12, (byte)c.A1);
                        ps.WriteU8(c.S0 + 24, (byte)c.A1);
                        ps.WriteU8(c.S0 + 36, (byte)c.A2);
                        ps.WriteU8(c.S0 + 48, (byte)c.A2);
                        ps.WriteU8(c.S0 + 25, (byte)c.T2);
                        ps.WriteU8(c.S0 + 49, (byte)c.T2);
                        ps.WriteU8(c.S0 + 13, (byte)c.T1);
                        ps.WriteU8(c.S0 + 37, (byte)c.T0);
                    }
                    // Sets bytes +4 through +6 to 0x80. It then copies the whole word at +4 into
                    // +16, +28 and +40, so those four words end up equal.
                    ps.WriteU8(c.S0 + 6, (byte)c.A1);
                    ps.WriteU8(c.S0 + 5, (byte)c.A1);
                    ps.WriteU8(c.S0 + 4, (byte)c.A1);
                    c.V0 = ps.ReadU32(c.S0 + 4);
                    c.V1 = ps.ReadU32(c.S0 + 4);
                    c.A0 = ps.ReadU32(c.S0 + 4);
                    c.S1 += 1;
                    ps.WriteU32(c.S0 + 16, c.V0);
                    ps.WriteU32(c.S0 + 28, c.V1);
                    ps.WriteU32(c.S0 + 40, c.A0);
                    // +38 gets the halfword at S2+36 and +50 gets 2. The loop stops once S1
                    // reaches 4, leaving S0 on the fifth record.
                    c.V1 = ps.ReadU16(c.S2 + 36);
                    c.V0 = 2;
                    ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.V0 = ((int)c.S1 < 4) ? 1u : 0u;
                    ps.WriteU16(c.S0 + 38, (ushort)c.V1);
                    c.S0 = ps.ReadU32(c.S0);
                    if (c.V0 == 0x0) {
                        break;
                    }
                    c.V0 = 0x200;
                }
                c.V0 = 0x200;
                // The fifth record heads the second chain, and its address goes to +128.
                // UpdateParts pairs this chain record by record with the chain at +124.
                ps.WriteU32(c.S2 + 128, c.S0);
                c.S1 = 0;
                c.T3 = 0x12;
                c.A2 = 0x80;
                c.A1 = 0xF0;
                c.T2 = 0x24;
                c.T1 = 0x34;
                c.T0 = 0x44;
                c.A3 = 0x40;
                // Same fill for the second chain with its own constants: 0x12 at +26, 0x40 in
                // bytes +4 through +6, and zeros at +25/+49 on odd records.
                while (true) {
                    Interrupts.Poll(c, m);
                    ps.WriteU16(c.S0 + 14, (ushort)c.V0);
                    c.V0 = c.S1 & 1;
                    if (c.V0 == 0x0) {
                        ps.WriteU16(c.S0 + 26, (ushort)c.T3);
                        ps.WriteU8(c.S0 + 12, (byte)c.A2);
                        ps.WriteU8(c.S0 + 24, (byte)c.A2);
                        ps.WriteU8(c.S0 + 36, (byte)c.A1);
                        ps.WriteU8(c.S0 + 48, (byte)c.A1);
                        ps.WriteU8(c.S0 + 25, (byte)c.T2);
                        ps.WriteU8(c.S0 + 49, (byte)c.T1);
                        ps.WriteU8(c.S0 + 13, (byte)c.T0);
                        ps.WriteU8(c.S0 + 37, (byte)c.T0);
                    } else {
                        ps.WriteU16(c.S0 + 26, (ushort)c.T3);
                        ps.WriteU8(c.S0 + 12, (byte)c.A2);
                        ps.WriteU8(c.S0 + 24, (byte)c.A2);
                        ps.WriteU8(c.S0 + 36, (byte)c.A1);
                        ps.WriteU8(c.S0 + 48, (byte)c.A1);
                        ps.WriteU8(c.S0 + 25, (byte)0);
                        ps.WriteU8(c.S0 + 49, (byte)0);
                        ps.WriteU8(c.S0 + 13, (byte)c.T2);
                        ps.WriteU8(c.S0 + 37, (byte)c.T1);
                    }
                    ps.WriteU8(c.S0 + 6, (byte)c.A3);
                    ps.WriteU8(c.S0 + 5, (byte)c.A3);
                    ps.WriteU8(c.S0 + 4, (byte)c.A3);
                    c.V0 = ps.ReadU32(c.S0 + 4);
                    c.V1 = ps.ReadU32(c.S0 + 4);
                    c.A0 = ps.ReadU32(c.S0 + 4);
                    c.S1 += 1;
                    ps.WriteU32(c.S0 + 16, c.V0);
                    ps.WriteU32(c.S0 + 28, c.V1);
                    ps.WriteU32(c.S0 + 40, c.A0);
                    c.V1 = ps.ReadU16(c.S2 + 36);
                    c.V0 = 2;
                    ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.V0 = ((int)c.S1 < 4) ? 1u : 0u;
                    ps.WriteU16(c.S0 + 38, (ushort)c.V1);
                    c.S0 = ps.ReadU32(c.S0);
                    if (c.V0 == 0x0) {
                        break;
                    }
                    c.V0 = 0x200;
                }
                c.V0 = 0x200;
                // Clears +80 and +82 before the shared tail in FinishSetup.
                ps.WriteU16(c.S2 + 80, 0);
                ps.WriteU16(c.S2 + 82, 0);
                FinishSetup();
                return;
            // Skips the chain construction and runs only the shared setup tail.
            case 2149236944u:
                FinishSetup();
                return;
            // Calls the routine at a fixed address through Dispatcher.Call for each part, with the
            // part in the current-part word. S0 walks the table by 4 each pass.
            case 2149237064u:
                c.S1 = 0;
                c.S0 = 2149318656u;
                c.S0 -= 4452;
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = ps.ReadU32(c.S0);
                    c.S0 += 4;
                    c.At = 2149318656u;
                    ps.WriteU32(c.At - 4444, c.A0);
                    c.S1 += 1;
                    c.RA = 2149237100u;
                    Dispatcher.Call(c, m, 2149234536u);
                    c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                } while (c.V0 != 0x0);
                // S2 minus 55 is byte +133 of the record below. When it is zero the case only
                // refreshes. When it is set, both parts get bytes +45/+46 cleared and
                // func_801B0EF8 is called with 3.
                c.V0 = ps.ReadU8(c.S2 - 55);
                if (c.V0 == 0x0) {
                    c.S1 = 0;
                    UpdateParts();
                    return;
                }
                c.S1 = 0;
                c.V1 = 2149318656u;
                c.V1 -= 4452;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU32(c.V1);
                    c.At = 2149318656u;
                    ps.WriteU32(c.At - 4444, c.V0);
                    ps.WriteU8(c.V0 + 45, 0);
                    c.V0 = 2149318656u;
                    c.V0 = ps.ReadU32(c.V0 - 4444);
                    c.S1 += 1;
                    ps.WriteU8(c.V0 + 46, 0);
                    c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                    if (c.V0 == 0x0) {
                        break;
                    }
                    c.V1 += 4;
                }
                c.V1 += 4;
                ReleaseParts();
                return;
            // At sub-step 0, loads the countdown at +156 with 0x38 (56). It moves to sub-step 1
            // only if byte +133 of the record below is zero; while that byte is set, each call
            // reloads 56 and stays at 0. Sub-step 1 runs CountDown on every call, and higher
            // sub-steps only refresh.
            case 2149237188u:
                c.V1 = ps.ReadU16(c.S2 + 46);
                if (c.V1 == 0x0) {
                    c.V0 = 0x1;
                } else {
                    c.V0 = 0x1;
                    if (c.V1 == c.V0) {
                        c.S1 = 0;
                        CountDown();
                        return;
                    }
                    c.S1 = 0;
                    UpdateParts();
                    return;
                }
                c.V1 = ps.ReadU8(c.S2 - 55);
                c.V0 = 0x38;
                if (c.V1 != 0x0) {
                    ps.WriteU16(c.S2 + 156, (ushort)c.V0);
                } else {
                    ps.WriteU16(c.S2 + 156, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S2 + 46);
                    c.V0 += 1;
                    ps.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                c.S1 = 0;
                CountDown();
                return;
            // Calls func_801ABB58 for both parts. Then, when byte +134 of the record below (S2-54)
            // is zero, the parts' bytes +45/+46 are cleared and func_801B0EF8 is called with 3;
            // otherwise only UpdateParts runs.
            case 2149237476u:
                c.S1 = 0;
                c.S0 = 2149318656u;
                c.S0 -= 4452;
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = ps.ReadU32(c.S0);
                    c.S0 += 4;
                    c.At = 2149318656u;
                    ps.WriteU32(c.At - 4444, c.A0);
                    c.S1 += 1;
                    c.RA = 2149237512u;
                    func_801ABB58(c, m);
                    c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                } while (c.V0 != 0x0);
                c.V0 = ps.ReadU8(c.S2 - 54);
                if (c.V0 != 0x0) {
                    c.S1 = 0;
                    UpdateParts();
                    return;
                }
                c.S1 = 0;
                c.V1 = 2149318656u;
                c.V1 -= 4452;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU32(c.V1);
                    c.At = 2149318656u;
                    ps.WriteU32(c.At - 4444, c.V0);
                    ps.WriteU8(c.V0 + 45, 0);
                    c.V0 = 2149318656u;
                    c.V0 = ps.ReadU32(c.V0 - 4444);
                    c.S1 += 1;
                    ps.WriteU8(c.V0 + 46, 0);
                    c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                    if (c.V0 == 0x0) {
                        break;
                    }
                    c.V1 += 4;
                }
                c.V1 += 4;
                ReleaseParts();
                return;
            // Handles sub-steps in this order. Sub-step 0 clears +132 and two words of each part,
            // becomes 1, and falls straight into the sub-step 1 work in the same call. Sub-step 2
            // runs SettleParts with A2 starting at 1, and any value above 2 only refreshes.
            case 2149237608u:
                c.V1 = ps.ReadU16(c.S2 + 46);
                c.V0 = 0x1;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0x0) {
                        if (c.V1 != 0x0) {
                            UpdateParts();
                            return;
                        }
                    } else {
                        c.V0 = 0x2;
                        if (c.V1 == c.V0) {
                            c.A2 = 1;
                            SettleParts();
                            return;
                        }
                        c.A2 = 1;
                        UpdateParts();
                        return;
                    }
                    // The four fixed addresses are word +0 and word +20 of the part at base minus
                    // 4556 and of the part at base minus 4504 (4556 - 20 = 4536 and 4504 - 20 =
                    // 4484).
                    ps.WriteU16(c.S2 + 132, 0);
                    c.At = 2149318656u;
                    ps.WriteU32(c.At - 4556, 0);
                    c.At = 2149318656u;
                    ps.WriteU32(c.At - 4536, 0);
                    c.At = 2149318656u;
                    ps.WriteU32(c.At - 4504, 0);
                    c.At = 2149318656u;
                    ps.WriteU32(c.At - 4484, 0);
                    c.V0 = ps.ReadU16(c.S2 + 46);
                    c.V0 += 1;
                    ps.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                // Calls func_801ABDC8 for each part, with the part in the current-part word.
                c.S1 = 0;
                c.S0 = 2149318656u;
                c.S0 -= 4452;
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = ps.ReadU32(c.S0);
                    c.S0 += 4;
                    c.At = 2149318656u;
                    ps.WriteU32(c.At - 4444, c.A0);
                    c.S1 += 1;
                    c.RA = 2149237756u;
                    func_801ABDC8(c, m);
                    c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                } while (c.V0 != 0x0);
                // Leaves sub-step 1 once the signed halfword at S2-182 (+6 of the record below)
                // reaches 177 or more. It then clears the same four part words, moves to sub-step
                // 2 and calls RNZ1_PlaySfxPositional with A0 = 0x820.
                c.V0 = (uint)(short)ps.ReadU16(c.S2 - 182);
                c.V0 = ((int)c.V0 < 177) ? 1u : 0u;
                if (c.V0 != 0x0) {
                    c.A0 = 0x820;
                    UpdateParts();
                    return;
                }
                c.A0 = 0x820;
                c.At = 2149318656u;
                ps.WriteU32(c.At - 4556, 0);
                c.At = 2149318656u;
                ps.WriteU32(c.At - 4536, 0);
                c.At = 2149318656u;
                ps.WriteU32(c.At - 4504, 0);
                c.At = 2149318656u;
                ps.WriteU32(c.At - 4484, 0);
                c.V0 = ps.ReadU16(c.S2 + 46);
                c.V0 += 1;
                ps.WriteU16(c.S2 + 46, (ushort)c.V0);
                c.RA = 2149237840u;
                RNZ1_PlaySfxPositional(c, m);
                UpdateParts();
                return;
            // Works on the record in S3: it initializes the record from the data at a fixed
            // address plus 2880, then calls the function pointer at minus 14272 with A0 = 0x14 and
            // A1 = 0. A nonzero result writes 0xB to +38, a fixed address to +40, 0x10 to byte
            // +109, 0x1C to +48, and zeros to +80, +82 and the step, then returns.
            case 2149238804u:
                c.A0 = 2149056512u;
                c.A0 += 2880;
                c.RA = 2149238820u;
                RNZ1_InitializeEntity(c, m);
                c.A0 = 0x14;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14272);
                c.A1 = 0;
                c.RA = 2149238844u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0x0) {
                    c.V0 = 0xB;
                } else {
                    c.V0 = 0xB;
                    ps.WriteU16(c.S3 + 38, (ushort)c.V0);
                    c.V0 = 2149253120u;
                    c.V0 += 12164;
                    ps.WriteU32(c.S3 + 40, c.V0);
                    c.V0 = 0x10;
                    ps.WriteU8(c.S3 + 109, (byte)c.V0);
                    c.V0 = 0x1C;
                    ps.WriteU16(c.S3 + 82, 0);
                    ps.WriteU16(c.S3 + 80, 0);
                    ps.WriteU16(c.S3 + 48, (ushort)c.V0);
                    ps.WriteU16(c.S3 + 44, 0);
                    RestoreFrameS3();
                    return;
                }
                // A zero result spawns two records with RNZ1_CreateEntityFromCurrentEntity: type
                // 0x2F at a fixed address and type 0x2E 188 bytes after it. Each gets +2 = 0x80
                // minus the halfword at +12430 and +6 = 0x78 minus the halfword at +12434 of one
                // fixed block. If +12430 holds 0x20, for example, +2 becomes 0x60.
                c.S0 = 2147942400u;
                c.S0 += 28124;
                c.A0 = 0x2F;
                c.A1 = c.S0;
                c.RA = 2149238920u;
                RNZ1_CreateEntityFromCurrentEntity(c, m);
                c.A1 = c.S0 + 188;
                c.S2 = 2147942400u;
                c.S2 += 12430;
                c.V0 = ps.ReadU16(c.S2);
                c.S1 = 0x80;
                c.V0 = c.S1 - c.V0;
                c.At = 2147942400u;
                ps.WriteU16(c.At + 28126, (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = ps.ReadU16(c.V0 + 12434);
                c.S0 = 0x78;
                c.V0 = c.S0 - c.V0;
                c.At = 2147942400u;
                ps.WriteU16(c.At + 28130, (ushort)c.V0);
                c.A0 = 0x2E;
                c.RA = 2149238984u;
                RNZ1_CreateEntityFromCurrentEntity(c, m);
                c.V0 = ps.ReadU16(c.S2);
                c.V1 = 2147942400u;
                c.V1 = ps.ReadU16(c.V1 + 12434);
                c.S1 = c.S1 - c.V0;
                c.S0 = c.S0 - c.V1;
                c.At = 2147942400u;
                ps.WriteU16(c.At + 28314, (ushort)c.S1);
                c.At = 2147942400u;
                ps.WriteU16(c.At + 28318, (ushort)c.S0);
                CheckRange();
                return;
            // Only repeats the range test until it passes.
            case 2149239020u:
                CheckRange();
                return;
            // Spawns two type 0x34 records at S3+188 and S3+376. The first gets +2 = -8 minus the
            // halfword at +12430, +6 = 0x80 minus the one at +12434, and +48 cleared. The second
            // gets +2 = 0x108 minus the +12430 halfword, the same +6, and +48 = 1. The word at a
            // fixed address plus 4868 becomes 1.
            case 2149239104u:
                c.A0 = 0x34;
                c.A1 = c.S3 + 188;
                c.RA = 2149239116u;
                RNZ1_CreateEntityFromCurrentEntity(c, m);
                c.A0 = 0x34;
                c.S1 = 2147942400u;
                c.S1 += 12430;
                c.V0 = 0xFFFFFFF8;
                c.V1 = ps.ReadU16(c.S1);
                c.A1 = c.S3 + 376;
                c.V0 -= c.V1;
                ps.WriteU16(c.S3 + 190, (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = ps.ReadU16(c.V0 + 12434);
                c.S0 = 0x80;
                ps.WriteU16(c.S3 + 236, 0);
                c.V0 = c.S0 - c.V0;
                ps.WriteU16(c.S3 + 194, (ushort)c.V0);
                c.RA = 2149239176u;
                RNZ1_CreateEntityFromCurrentEntity(c, m);
                c.V0 = 1;
                c.At = 2149056512u;
                ps.WriteU32(c.At + 4868, c.V0);
                c.V0 = 0x108;
                // The step is advanced here and QueueCue advances it again, so this path moves it
                // by two in one call; from 2, for example, it ends at 4.
                c.A0 = ps.ReadU16(c.S3 + 44);
                c.V1 = ps.ReadU16(c.S1);
                c.A0 = c.A0 + 1;
                c.V0 -= c.V1;
                ps.WriteU16(c.S3 + 378, (ushort)c.V0);
                c.V1 = 2147942400u;
                c.V1 = ps.ReadU16(c.V1 + 12434);
                c.V0 = 1;
                ps.WriteU16(c.S3 + 424, (ushort)c.V0);
                ps.WriteU16(c.S3 + 44, (ushort)c.A0);
                c.S0 -= c.V1;
                ps.WriteU16(c.S3 + 382, (ushort)c.S0);
                QueueCue();
                return;
            case 2149239240u:
                QueueCue();
                return;
            // Calls the function pointer at minus 14344. On a zero result it passes the word
            // stored at +30992 of another fixed block to the function pointer at minus 14372,
            // clears the word at +31016, and advances the step. WaitSecondFlag runs either way.
            case 2149239324u:
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14344);
                c.RA = 2149239344u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0x0) {
                    c.A0 = 2148073472u;
                    c.A0 = ps.ReadU32(c.A0 + 30992);
                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32(c.V0 - 14372);
                    c.At = 2148073472u;
                    ps.WriteU32(c.At + 31016, 0);
                    c.RA = 2149239384u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps.ReadU16(c.S3 + 44);
                    c.V0 += 1;
                    ps.WriteU16(c.S3 + 44, (ushort)c.V0);
                }
                WaitSecondFlag();
                return;
            case 2149239400u:
                WaitSecondFlag();
                return;
            // Waits for bit 2 of the flags word at plus 4872. Once the bit is set, it allocates a
            // record through RNZ1_AllocEntity with A1 = A0 + 6016, builds it as type 0x35 from S3,
            // and writes 0x80 to +2, 0x80 to +6 and 0x14 to +48. A failed allocation (zero) just
            // retries on the next call.
            case 2149239488u:
                c.V0 = 2149056512u;
                c.V0 = ps.ReadU32(c.V0 + 4872);
                c.V0 &= 0x4;
                if (c.V0 == 0x0) {
                    RestoreFrameS3();
                    return;
                }
                c.A0 = 2148007936u;
                c.A0 -= 22184;
                c.A1 = c.A0 + 6016;
                c.RA = 2149239528u;
                RNZ1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0x0) {
                    c.A0 = 0x35;
                    RestoreFrameS3();
                    return;
                }
                c.A0 = 0x35;
                c.A1 = c.S3;
                c.A2 = c.S0;
                c.RA = 2149239552u;
                RNZ1_CreateEntityFromEntity(c, m);
                c.V0 = 0x80;
                ps.WriteU16(c.S0 + 2, (ushort)c.V0);
                ps.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = 0x14;
                ps.WriteU16(c.S0 + 48, (ushort)c.V0);
                c.V0 = 1;
                // Sets the word at +31016 to 1, clears the word at plus 4868, stores 0x338 at
                // +30992, and advances the S3 step.
                c.At = 2148073472u;
                ps.WriteU32(c.At + 31016, c.V0);
                c.V0 = ps.ReadU16(c.S3 + 44);
                c.V1 = 0x338;
                c.At = 2149056512u;
                ps.WriteU32(c.At + 4868, 0);
                c.At = 2148073472u;
                ps.WriteU32(c.At + 30992, c.V1);
                c.V0 += 1;
                StoreStep();
                return;
            // Waits until the function pointer at minus 14344 returns zero. It then hands the
            // value stored at +30992 to the function pointer at minus 14372, clears the word at
            // +31016, and advances the step.
            case 2149239616u:
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14344);
                c.RA = 2149239636u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0x0) {
                    RestoreFrameS3();
                    return;
                }
                c.A0 = 2148073472u;
                c.A0 = ps.ReadU32(c.A0 + 30992);
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14372);
                c.At = 2148073472u;
                ps.WriteU32(c.At + 31016, 0);
                c.RA = 2149239676u;
                Dispatcher.Call(c, m, c.V0);
                NextStep();
                return;
            // Works on the record in S1: it initializes the record from the data at plus 2976 and
            // sets +86 to 7 and +36 to 0x78.
            case 2149239788u:
                c.A0 = 2149056512u;
                c.A0 += 2976;
                c.RA = 2149239804u;
                RNZ1_InitializeEntity(c, m);
                c.V0 = 7;
                ps.WriteU16(c.S1 + 86, (ushort)c.V0);
                c.V0 = 0x78;
                ps.WriteU16(c.S1 + 36, (ushort)c.V0);
                RestoreFrameShort();
                return;
            // Waits for the word at plus 4868 to become nonzero. The 0x34 spawn case sets that
            // word and the 0x35 spawn case clears it. PlayCue then advances the S1 record.
            case 2149239824u:
                c.V0 = 2149056512u;
                c.V0 = ps.ReadU32(c.V0 + 4868);
                if (c.V0 != 0x0) {
                    PlayCue();
                    return;
                }
                RestoreFrameShort();
                return;
            // Runs a RNZ1_GetPlayerCollisionWith check with A1 = 8, A2 = 0x20 and A3 = 5. Word +8
            // gets -0x8000 (0xFFFF8000) when +48 is nonzero and +0x8000 when it is zero, before
            // func_801B066C is called.
            case 2149239852u:
                c.A0 = c.S1;
                c.A1 = 8;
                c.A2 = 0x20;
                c.A3 = 5;
                c.RA = 2149239872u;
                RNZ1_GetPlayerCollisionWith(c, m);
                c.V0 = ps.ReadU16(c.S1 + 48);
                if (c.V0 != 0x0) {
                    c.V0 = 0xFFFF8000;
                } else {
                    c.V0 = 0xFFFF8000;
                    c.V0 = 0x8000;
                }
                ps.WriteU32(c.S1 + 8, c.V0);
                c.RA = 2149239900u;
                func_801B066C(c, m);
                c.A0 = 2148007936u;
                c.A0 -= 10152;
                // When allocation in that range succeeds, a type 6 record is built from S1. Its
                // +48 is set to 0x10, its +6 is raised by 32, and its +2 is lowered by 0 to 7,
                // taken from the low three bits of Random_rnz1.
                c.A1 = c.A0 + 6016;
                c.RA = 2149239916u;
                RNZ1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0x0) {
                    c.A0 = 6;
                } else {
                    c.A0 = 6;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149239940u;
                    RNZ1_CreateEntityFromEntity(c, m);
                    c.V0 = ps.ReadU16(c.S0 + 6);
                    c.V1 = 0x10;
                    ps.WriteU16(c.S0 + 48, (ushort)c.V1);
                    c.V0 += 32;
                    ps.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.RA = 2149239964u;
                    Random_rnz1(c, m);
                    c.V1 = ps.ReadU16(c.S0 + 2);
                    c.V0 &= 0x7;
                    c.V1 -= c.V0;
                    ps.WriteU16(c.S0 + 2, (ushort)c.V1);
                }
                // The sum of S1's signed +2 and the signed halfword at +12430 decides when the
                // step advances. With +48 nonzero it advances once the sum drops below 0xEE (238);
                // with +48 zero it advances once the sum reaches 0x13 (19). A sum of 240 with +48
                // nonzero, for example, keeps the current step.
                c.V0 = (uint)(short)ps.ReadU16(c.S1 + 2);
                c.V1 = 2147942400u;
                c.V1 = (uint)(short)ps.ReadU16(c.V1 + 12430);
                c.A0 = ps.ReadU16(c.S1 + 48);
                if (c.A0 == 0x0) {
                    c.V0 += c.V1;
                } else {
                    c.V0 += c.V1;
                    c.V0 = ((int)c.V0 < 0xEE) ? 1u : 0u;
                    if (c.V0 != 0x0) {
                        NextStepS1();
                        return;
                    }
                    RestoreFrameShort();
                    return;
                }
                c.V0 = ((int)c.V0 < 0x13) ? 1u : 0u;
                if (c.V0 != 0x0) {
                    RestoreFrameShort();
                    return;
                }
                NextStepS1();
                return;
            // Writes four halfwords from a table at plus 4876 into the halfword array whose
            // address is held at +12420. With +48 zero, the table is read from 8 bytes further in.
            // The target indices are 0x9E, 0x8E, 0x7E, 0x6E or 0x91, 0x81, 0x71, 0x61, each 16
            // below the last, and each byte offset is the index times 2.
            case 2149240048u:
                c.V0 = ps.ReadU16(c.S1 + 48);
                c.A3 = 2149056512u;
                c.A3 += 4876;
                if (c.V0 != 0x0) {
                    c.A1 = 0x9E;
                } else {
                    c.A1 = 0x91;
                    c.A3 += 8;
                }
                c.A2 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A2 += 1;
                    c.A0 = ps.ReadU16(c.A3);
                    c.A3 += 2;
                    c.V0 = c.A1 << 1;
                    c.V1 = 2147942400u;
                    c.V1 = ps.ReadU32(c.V1 + 12420);
                    c.V0 += c.V1;
                    ps.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = ((int)c.A2 < 4) ? 1u : 0u;
                    if (c.V0 == 0x0) {
                        break;
                    }
                    c.A1 = c.A1 - 16;
                }
                c.A1 = c.A1 - 16;
                // Advances the S1 step and falls straight into ClearTiles in the same call.
                c.V0 = ps.ReadU16(c.S1 + 44);
                c.V0 += 1;
                ps.WriteU16(c.S1 + 44, (ushort)c.V0);
                ClearTiles();
                return;
            case 2149240152u:
                ClearTiles();
                return;
            // Word +8 gets 0xC000 when +48 is nonzero and 0xFFFF4000 (-0xC000) otherwise. The same
            // func_801B066C call and type 6 spawn as the earlier moving case follow.
            case 2149240288u:
                c.V0 = ps.ReadU16(c.S1 + 48);
                if (c.V0 != 0x0) {
                    c.V0 = 0xC000;
                } else {
                    c.V0 = 0xC000;
                    c.V0 = 0xFFFF0000;
                    c.V0 |= 0x4000;
                }
                ps.WriteU32(c.S1 + 8, c.V0);
                c.RA = 2149240320u;
                func_801B066C(c, m);
                c.A0 = 2148007936u;
                c.A0 -= 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149240336u;
                RNZ1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0x0) {
                    c.A0 = 6;
                } else {
                    c.A0 = 6;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149240360u;
                    RNZ1_CreateEntityFromEntity(c, m);
                    c.V0 = ps.ReadU16(c.S0 + 6);
                    c.V1 = 0x10;
                    ps.WriteU16(c.S0 + 48, (ushort)c.V1);
                    c.V0 += 32;
                    ps.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.RA = 2149240384u;
                    Random_rnz1(c, m);
                    c.V1 = ps.ReadU16(c.S0 + 2);
                    c.V0 &= 0x7;
                    c.V1 -= c.V0;
                    ps.WriteU16(c.S0 + 2, (ushort)c.V1);
                }
                // The record is destroyed once its +2 plus the signed +12430 halfword reaches 8
                // (when +48 is zero) or 0x109 (265, when +48 is nonzero). The frame is still
                // restored afterwards.
                c.V0 = (uint)(short)ps.ReadU16(c.S1 + 2);
                c.V1 = 2147942400u;
                c.V1 = (uint)(short)ps.ReadU16(c.V1 + 12430);
                c.A0 = ps.ReadU16(c.S1 + 48);
                if (c.A0 == 0x0) {
                    c.V0 += c.V1;
                    c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
                } else {
                    c.V0 += c.V1;
                    c.V0 = ((int)c.V0 < 0x109) ? 1u : 0u;
                }
                if (c.V0 == 0x0) {
                    c.A0 = c.S1;
                    c.RA = 2149240456u;
                    DestroyEntity_rnz1(c, m);
                }
                RestoreFrameShort();
                return;
        }
        // A table address with no inline case is called directly through Dispatcher.Call.
        Dispatcher.Call(c, m, c.V0);
        return;

        // Shared setup tail. It writes -256 to +132, 0x400 to +134, 0 to +136 and 0x260 to +138,
        // and runs func_801AB148 on each part with the part in the current-part word.
        void FinishSetup() {
            c.S1 = 0;
            c.S3 = 0xFFFFFF80;
            c.S0 = 2149318656u;
            c.S0 -= 4452;
            c.V0 = 0xFFFFFF00;
            ps.WriteU16(c.S2 + 132, (ushort)c.V0);
            c.V0 = 0x400;
            ps.WriteU16(c.S2 + 134, (ushort)c.V0);
            c.V0 = 0x260;
            ps.WriteU16(c.S2 + 136, 0);
            ps.WriteU16(c.S2 + 138, (ushort)c.V0);
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = ps.ReadU32(c.S0);
                c.At = 2149318656u;
                ps.WriteU32(c.At - 4444, c.A0);
                c.S0 += 4;
                // After func_801AB148 returns, the part is reread from the current-part word and
                // numbered 0 or 1 in byte +44, and word +36 gets -128 (0xFFFFFF80).
                c.RA = 2149237008u;
                func_801AB148(c, m);
                c.V0 = 2149318656u;
                c.V0 = ps.ReadU32(c.V0 - 4444);
                ps.WriteU8(c.V0 + 44, (byte)c.S1);
                c.S1 += 1;
                ps.WriteU32(c.V0 + 36, c.S3);
                c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                if (c.V0 == 0x0) {
                    break;
                }
                c.V0 = 0x200;
            }
            c.V0 = 0x200;
            // Ends with +140 = 0x200, sub-step 0 and step 3, then refreshes.
            ps.WriteU16(c.S2 + 140, (ushort)c.V0);
            c.V0 = 3;
            ps.WriteU16(c.S2 + 46, 0);
            ps.WriteU16(c.S2 + 44, (ushort)c.V0);
            UpdateParts();
        }

        // Calls the routine at a fixed address on both parts. S1 continues from its caller, and
        // every caller sets it to 0.
        void CountDown() {
            c.S0 = 2149318656u;
            c.S0 -= 4452;
            do {
                Interrupts.Poll(c, m);
                c.A0 = ps.ReadU32(c.S0);
                c.S0 += 4;
                c.At = 2149318656u;
                ps.WriteU32(c.At - 4444, c.A0);
                c.S1 += 1;
                c.RA = 2149237288u;
                Dispatcher.Call(c, m, 2149235256u);
                c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
            } while (c.V0 != 0x0);
            // Decrements the countdown at +156 and tests only its low 16 bits by shifting them to
            // the top. Starting from the 56 loaded in sub-step 0, the 56th call brings it to zero;
            // both parts then get bytes +45/+46 cleared and func_801B0EF8 is called with 2.
            c.V0 = ps.ReadU16(c.S2 + 156);
            c.V0 -= 1;
            ps.WriteU16(c.S2 + 156, (ushort)c.V0);
            c.V0 <<= 16;
            if (c.V0 == 0x0) {
                c.S1 = 0;
                c.V1 = 2149318656u;
                c.V1 -= 4452;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU32(c.V1);
                    c.At = 2149318656u;
                    ps.WriteU32(c.At - 4444, c.V0);
                    ps.WriteU8(c.V0 + 45, 0);
                    c.V0 = 2149318656u;
                    c.V0 = ps.ReadU32(c.V0 - 4444);
                    c.S1 += 1;
                    ps.WriteU8(c.V0 + 46, 0);
                    c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                    if (c.V0 == 0x0) {
                        break;
                    }
                    c.V1 += 4;
                }
                c.V1 += 4;
                c.A0 = 2;
                c.RA = 2149237392u;
                func_801B0EF8(c, m);
            }
            // A nonzero byte +134 of the record below (S2-54) clears both parts' bytes +45/+46
            // again and calls func_801B0EF8 with 4.
            c.V0 = ps.ReadU8(c.S2 - 54);
            if (c.V0 == 0x0) {
                c.S1 = 0;
                UpdateParts();
                return;
            }
            c.S1 = 0;
            c.V1 = 2149318656u;
            c.V1 -= 4452;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU32(c.V1);
                c.At = 2149318656u;
                ps.WriteU32(c.At - 4444, c.V0);
                ps.WriteU8(c.V0 + 45, 0);
                c.V0 = 2149318656u;
                c.V0 = ps.ReadU32(c.V0 - 4444);
                c.S1 += 1;
                ps.WriteU8(c.V0 + 46, 0);
                c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                if (c.V0 == 0x0) {
                    break;
                }
                c.V1 += 4;
            }
            c.V1 += 4;
            c.A0 = 4;
            c.RA = 2149237468u;
            func_801B0EF8(c, m);
            UpdateParts();
        }

        // Calls func_801B0EF8 with 3 and refreshes. Every caller clears both parts' bytes +45/+46
        // first.
        void ReleaseParts() {
            c.A0 = 3;
            c.RA = 2149237600u;
            func_801B0EF8(c, m);
            UpdateParts();
        }

        // Adds 64 to words +0 and +20 of each part, reading word +16 before the add. A part whose
        // +16 is positive has +0 and +16 zeroed, while its +20 keeps the added 64.
        void SettleParts() {
            c.S1 = 0;
            c.A1 = 2149318656u;
            c.A1 -= 4452;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = ps.ReadU32(c.A1);
                c.V0 = ps.ReadU32(c.A0);
                c.V1 = ps.ReadU32(c.A0 + 16);
                c.V0 += 64;
                ps.WriteU32(c.A0, c.V0);
                c.V0 = ps.ReadU32(c.A0 + 20);
                c.At = 2149318656u;
                ps.WriteU32(c.At - 4444, c.A0);
                c.V0 += 64;
                if ((int)c.V1 <= 0) {
                    ps.WriteU32(c.A0 + 20, c.V0);
                    c.A2 = 0;
                } else {
                    ps.WriteU32(c.A0 + 20, c.V0);
                    ps.WriteU32(c.A0 + 16, 0);
                    ps.WriteU32(c.A0, 0);
                }
                c.V1 = 2149318656u;
                c.V1 = ps.ReadU32(c.V1 - 4444);
                c.V0 = ps.ReadU32(c.V1 + 40);
                // A part whose word +40 is positive has +40 and +20 zeroed. Failing this test or
                // the +16 test clears A2, so the record destroys itself only when both parts pass
                // both tests in the same call; otherwise it refreshes.
                if ((int)c.V0 > 0) {
                    ps.WriteU32(c.V1 + 40, 0);
                    ps.WriteU32(c.V1 + 20, 0);
                }
                else {
                    c.A2 = 0;
                }
                c.S1 += 1;
                c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                if (c.V0 == 0x0) {
                    break;
                }
                c.A1 += 4;
            }
            c.A1 += 4;
            if (c.A2 == 0x0) {
                UpdateParts();
                return;
            }
            DestroySelf();
        }

        // Destroys the record at S2, then pops the 40-byte frame.
        void DestroySelf() {
            c.A0 = c.S2;
            c.RA = 2149238000u;
            DestroyEntity_rnz1(c, m);
            RestoreFrame();
        }

        // Copies +20, +2 and +6 from the record 188 bytes below S2 (at S2-168, S2-186 and S2-182)
        // to the same offsets of S2. If byte +135 of that record is set, S2 is animated with the
        // data at plus 4856; otherwise +86 is cleared.
        void UpdateParts() {
            c.V0 = ps.ReadU16(c.S2 - 168);
            c.V1 = ps.ReadU16(c.S2 - 186);
            c.A0 = ps.ReadU16(c.S2 - 182);
            ps.WriteU16(c.S2 + 20, (ushort)c.V0);
            c.V0 = ps.ReadU8(c.S2 - 53);
            c.S0 = c.S2 - 188;
            ps.WriteU16(c.S2 + 2, (ushort)c.V1);
            if (c.V0 == 0x0) {
                ps.WriteU16(c.S2 + 6, (ushort)c.A0);
                ps.WriteU16(c.S2 + 86, 0);
            } else {
                ps.WriteU16(c.S2 + 6, (ushort)c.A0);
                c.A0 = 2149056512u;
                c.A0 += 4856;
                c.A1 = c.S2;
                c.RA = 2149238060u;
                RNZ1_AnimateEntity(c, m);
            }
            // Byte +132 of the record below picks the mode. When it is zero, +50 is set to 8 on
            // each record of the first chain, following next pointers until a zero link. When it
            // is nonzero, the parts are placed and the two chains are sorted.
            c.V0 = ps.ReadU8(c.S0 + 132);
            if (c.V0 == 0x0) {
                c.V0 = ps.ReadU32(c.S2 + 100);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 += c.V0;
                c.V1 <<= 2;
                // Recomputes the first chain head as the index at +100 times 52 plus the array
                // base, as in setup.
                c.V0 = 2148007936u;
                c.V0 += 28652;
                c.S0 = c.V1 + c.V0;
                if (c.S0 == 0x0) {
                    c.V0 = 8;
                } else {
                    c.V0 = 8;
                    ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.S0 = ps.ReadU32(c.S0);
                        if (c.S0 == 0x0) {
                            break;
                        }
                        ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                }
            } else {
                // Copies the signed value at +30 of the record below into +136 and uses it as the
                // rcos/rsin angle. When the angle is nonzero, +2 moves by (rcos × 24) >> 12: added
                // when +20 of the record below is nonzero, subtracted otherwise. +6 drops by (rsin
                // × 24) >> 12.
                c.V0 = ps.ReadU16(c.S0 + 30);
                ps.WriteU16(c.S2 + 136, (ushort)c.V0);
                c.A0 = (uint)(short)ps.ReadU16(c.S0 + 30);
                if (c.A0 != 0x0) {
                    c.V0 = ps.ReadU16(c.S0 + 20);
                    if (c.V0 != 0x0) {
                        c.RA = 2149238216u;
                        SoTN_main.rcos(c, m);
                        // V1 = 3 × cos, then × 8 = 24 × cos. The arithmetic shift by 12 removes
                        // the 4096 fixed-point scale, so an rcos of 2048 gives 49152 >> 12 = 12.
                        c.V1 = c.V0 << 1;
                        c.V1 += c.V0;
                        c.V1 <<= 3;
                        c.V0 = ps.ReadU16(c.S2 + 2);
                        c.V1 = (uint)((int)c.V1 >> 12);
                        c.V0 += c.V1;
                    } else {
                        c.RA = 2149238252u;
                        SoTN_main.rcos(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 += c.V0;
                        c.V1 <<= 3;
                        c.V0 = ps.ReadU16(c.S2 + 2);
                        c.V1 = (uint)((int)c.V1 >> 12);
                        c.V0 -= c.V1;
                    }
                    ps.WriteU16(c.S2 + 2, (ushort)c.V0);
                    c.A0 = (uint)(short)ps.ReadU16(c.S0 + 30);
                    c.S1 = 0;
                    c.RA = 2149238292u;
                    SoTN_main.rsin(c, m);
                    c.V1 = c.V0 << 1;
                    c.V1 += c.V0;
                    c.V1 <<= 3;
                    c.V0 = ps.ReadU16(c.S2 + 6);
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.V0 -= c.V1;
                    ps.WriteU16(c.S2 + 6, (ushort)c.V0);
                } else {
                    // At angle zero the move is a fixed 24, the same as 24 × rcos(0) >> 12 with
                    // rcos(0) = 4096.
                    c.V0 = ps.ReadU16(c.S0 + 20);
                    if (c.V0 != 0x0) {
                        c.V0 = ps.ReadU16(c.S2 + 2);
                        c.V0 += 24;
                    } else {
                        c.V0 = ps.ReadU16(c.S2 + 2);
                        c.V0 -= 24;
                    }
                    ps.WriteU16(c.S2 + 2, (ushort)c.V0);
                    c.S1 = 0;
                }
                // Copies the final +2 and +6 into halfwords +48 and +50 of both parts, then calls
                // func_801AB198 on each part with the part in the current-part word.
                c.S0 = 2149318656u;
                c.S0 -= 4452;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = ps.ReadU32(c.S0);
                    c.V0 = ps.ReadU16(c.S2 + 2);
                    c.S0 += 4;
                    ps.WriteU16(c.A0 + 48, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S2 + 6);
                    c.S1 += 1;
                    c.At = 2149318656u;
                    ps.WriteU32(c.At - 4444, c.A0);
                    ps.WriteU16(c.A0 + 50, (ushort)c.V0);
                    c.RA = 2149238420u;
                    func_801AB198(c, m);
                    c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                    if (c.V0 == 0x0) {
                        break;
                    }
                    c.S4 = 8;
                }
                // Calls func_801AB380 twice. The first call gets the first part, the first chain
                // head and the table at plus 4704. The second gets the second part, the first
                // call's V0 result and the table at plus 4792.
                c.S4 = 8;
                c.A2 = 2149056512u;
                c.A2 += 4704;
                c.S1 = 0;
                c.S3 = 2;
                c.S0 = ps.ReadU32(c.S2 + 124);
                c.A0 = 2149318656u;
                c.A0 = ps.ReadU32(c.A0 - 4452);
                c.At = 2149318656u;
                ps.WriteU32(c.At - 4444, c.A0);
                c.A1 = c.S0;
                c.RA = 2149238476u;
                func_801AB380(c, m);
                c.A0 = 2149318656u;
                c.A0 = ps.ReadU32(c.A0 - 4448);
                c.A2 = 2149056512u;
                c.A2 += 4792;
                c.At = 2149318656u;
                ps.WriteU32(c.At - 4444, c.A0);
                c.A1 = c.V0;
                c.RA = 2149238508u;
                func_801AB380(c, m);
                // Walks both chains together, four records each. S2 now holds the second chain,
                // and RestoreFrame reloads it afterwards. NormalClip takes the words at +8, +20
                // and either +32 (even records) or +44 (odd records), and its sign is flipped for
                // the third and fourth records.
                c.S0 = ps.ReadU32(c.S2 + 124);
                c.S2 = ps.ReadU32(c.S2 + 128);
                c.V0 = c.S1 & 1;
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.V0 == 0x0) {
                        c.A0 = ps.ReadU32(c.S0 + 8);
                        c.A1 = ps.ReadU32(c.S0 + 20);
                        c.A2 = ps.ReadU32(c.S0 + 32);
                    } else {
                        c.A0 = ps.ReadU32(c.S0 + 8);
                        c.A1 = ps.ReadU32(c.S0 + 20);
                        c.A2 = ps.ReadU32(c.S0 + 44);
                    }
                    c.RA = 2149238568u;
                    SoTN_main.NormalClip(c, m);
                    c.V1 = c.V0;
                    c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                    if (c.V0 == 0x0) {
                        c.V1 = 0u - c.V1;
                    }
                    // A positive result gives the first-chain record 8 and the second-chain record
                    // 2 at +50. It also copies words +8, +20, +32, +44 and halfword +38 into the
                    // second-chain record. Otherwise the two values at +50 are swapped and nothing
                    // is copied.
                    if ((int)c.V1 > 0) {
                        ps.WriteU16(c.S0 + 50, (ushort)c.S4);
                        ps.WriteU16(c.S2 + 50, (ushort)c.S3);
                        c.V0 = ps.ReadU32(c.S0 + 8);
                        ps.WriteU32(c.S2 + 8, c.V0);
                        c.V0 = ps.ReadU32(c.S0 + 20);
                        ps.WriteU32(c.S2 + 20, c.V0);
                        c.V0 = ps.ReadU32(c.S0 + 32);
                        ps.WriteU32(c.S2 + 32, c.V0);
                        c.V0 = ps.ReadU32(c.S0 + 44);
                        ps.WriteU32(c.S2 + 44, c.V0);
                        c.V0 = ps.ReadU16(c.S0 + 38);
                        ps.WriteU16(c.S2 + 38, (ushort)c.V0);
                    } else {
                        ps.WriteU16(c.S0 + 50, (ushort)c.S3);
                        ps.WriteU16(c.S2 + 50, (ushort)c.S4);
                    }
                    c.S1 += 1;
                    c.V0 = ((int)c.S1 < 4) ? 1u : 0u;
                    c.S0 = ps.ReadU32(c.S0);
                    c.S2 = ps.ReadU32(c.S2);
                    if (c.V0 == 0x0) {
                        break;
                    }
                    c.V0 = c.S1 & 1;
                }
                c.V0 = c.S1 & 1;
            }
            RestoreFrame();
        }

        // Reloads RA and S4 through S0 from the slots written at entry and pops the 40-byte frame.
        void RestoreFrame() {
            c.RA = ps.ReadU32(c.SP + 36);
            c.S4 = ps.ReadU32(c.SP + 32);
            c.S3 = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 40;
        }

        // Adds the signed halfwords at +13274 and +12430 and accepts sums from 49 to 207 with one
        // unsigned compare. Subtracting 0x31 makes lower sums wrap, so 48 becomes 0xFFFFFFFF and
        // fails, while 207 gives 158 < 159 and passes.
        void CheckRange() {
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 13274);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 12430);
            c.V0 += c.V1;
            c.V0 -= 0x31;
            c.V0 = (c.V0 < 0x9Fu) ? 1u : 0u;
            if (c.V0 == 0x0) {
                c.A0 = 0x14;
                RestoreFrameS3();
                return;
            }
            // On success, sets bit 0 of the flags word at plus 4872, calls the function pointer at
            // minus 14272 with 0x14 and 2, and advances the S3 step.
            c.A0 = 0x14;
            c.V0 = 2149056512u;
            c.V0 = ps.ReadU32(c.V0 + 4872);
            c.V1 = 2147745792u;
            c.V1 = ps.ReadU32(c.V1 - 14272);
            c.V0 |= 0x1;
            c.At = 2149056512u;
            ps.WriteU32(c.At + 4872, c.V0);
            c.A1 = 2;
            c.RA = 2149239096u;
            Dispatcher.Call(c, m, c.V1);
            NextStep();
        }

        // Calls the function pointer at minus 14344; a nonzero result also calls the pointer at
        // minus 14372 with 0x90. In both cases the word at +31016 becomes 1, 0x31D is stored at
        // +30992 for a later handoff, and the S3 step advances.
        void QueueCue() {
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14344);
            c.RA = 2149239260u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0x0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14372);
                c.A0 = 0x90;
                c.RA = 2149239288u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 1;
            }
            c.At = 2148073472u;
            ps.WriteU32(c.At + 31016, c.V0);
            c.V0 = ps.ReadU16(c.S3 + 44);
            c.V1 = 0x31D;
            c.At = 2148073472u;
            ps.WriteU32(c.At + 30992, c.V1);
            c.V0 += 1;
            StoreStep();
        }

        // Holds until bit 1 of the flags word at plus 4872 is set. It then calls the pointer at
        // minus 14272 with 0x14 and 1 and the pointer at minus 14372 with 0x90, stores 0x338 at
        // +30992, and advances the S3 step. It leaves the word at +31016 as it is.
        void WaitSecondFlag() {
            c.V0 = 2149056512u;
            c.V0 = ps.ReadU32(c.V0 + 4872);
            c.V0 &= 0x2;
            if (c.V0 == 0x0) {
                c.A0 = 0x14;
                RestoreFrameS3();
                return;
            }
            c.A0 = 0x14;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14272);
            c.A1 = 1;
            c.RA = 2149239444u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14372);
            c.A0 = 0x90;
            c.RA = 2149239464u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU16(c.S3 + 44);
            c.V1 = 0x338;
            c.At = 2148073472u;
            ps.WriteU32(c.At + 30992, c.V1);
            c.V0 += 1;
            StoreStep();
        }

        // Advances the S3 step by one.
        void NextStep() {
            c.V0 = ps.ReadU16(c.S3 + 44);
            c.V0 += 1;
            StoreStep();
        }

        // Stores V0 as the S3 step and pops the frame. Every caller sets V0 to the current step
        // plus one.
        void StoreStep() {
            ps.WriteU16(c.S3 + 44, (ushort)c.V0);
            RestoreFrameS3();
        }

        // Reloads RA from +32 and S3 through S0 from +28 down to +16, then adds 40 to SP.
        void RestoreFrameS3() {
            c.RA = ps.ReadU32(c.SP + 32);
            c.S3 = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 40;
        }

        // Runs the same RNZ1_GetPlayerCollisionWith check, then stops here while the word at plus
        // 4868 is nonzero. Otherwise it zeroes the four grid cells the fill case writes: 0x9E
        // downward when +48 is nonzero, 0x91 downward when it is zero. PlayCue runs afterwards.
        void ClearTiles() {
            c.A0 = c.S1;
            c.A1 = 8;
            c.A2 = 0x20;
            c.A3 = 5;
            c.RA = 2149240172u;
            RNZ1_GetPlayerCollisionWith(c, m);
            c.V0 = 2149056512u;
            c.V0 = ps.ReadU32(c.V0 + 4868);
            if (c.V0 != 0x0) {
                RestoreFrameShort();
                return;
            }
            c.V0 = ps.ReadU16(c.S1 + 48);
            if (c.V0 == 0x0) {
                c.A1 = 0x91;
            } else {
                c.A1 = 0x91;
                c.A1 = 0x9E;
            }
            c.A2 = 3;
            // A2 counts 2, 1 and 0 for three writes inside the loop, and the fourth cell is
            // written after the loop exits at -1. Each cell address is formed before A1 drops by
            // 16.
            while (true) {
                Interrupts.Poll(c, m);
                c.A2 -= 1;
                c.V0 = c.A1 << 1;
                c.V1 = 2147942400u;
                c.V1 = ps.ReadU32(c.V1 + 12420);
                c.A1 -= 16;
                c.V0 += c.V1;
                if ((int)c.A2 < 0) {
                    break;
                }
                ps.WriteU16(c.V0, (ushort)0);
            }
            ps.WriteU16(c.V0, (ushort)0);
            PlayCue();
        }

        // Calls the function pointer at minus 14372 with 0x608, then advances the S1 step.
        void PlayCue() {
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14372);
            c.A0 = 0x608;
            c.RA = 2149240268u;
            Dispatcher.Call(c, m, c.V0);
            NextStepS1();
        }

        // Advances the step halfword at S1+44 and pops the short frame.
        void NextStepS1() {
            c.V0 = ps.ReadU16(c.S1 + 44);
            c.V0 += 1;
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            RestoreFrameShort();
        }

        // Reloads RA from +24 and S1 and S0 from +20 and +16, then adds 32 to SP.
        void RestoreFrameShort() {
            c.RA = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 32;
        }
    }
}
