/*
 * Runs one frame of a popup entity's state machine, whose record arrives in A0 and stays in S2: a
 * 16-bit step at +44 and substep at +46 pick the work, +128 is a frame counter, and +124, +132,
 * +136 and +140 point into a chain of 52-byte records obtained during setup. Run does the work for
 * the current step and reports one of four exits. The outer method then bumps the substep,
 * destroys the entity, or prints step and substep with FntPrint, and restores the saved registers.
 * Step 0 fills 87 records, step 1 walks substeps 0-4 through an address table while moving
 * coordinates and ramping color bytes, step 2 is Countdown, and step 3 is Close, which ends in
 * destruction. A byte at 0x80040000-16862 is written to 1 when step 1 ends, and step-0 setup
 * checks it and destroys the entity if it is nonzero.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_np3 {
    /// <summary>
    /// Result of Run for the current frame. Print and Advance both end with the two FntPrint calls;
    /// Advance first stores substep+1, taking the old substep from V0. Destroy calls
    /// DestroyEntity_np3 and skips printing. Return leaves the method at once, without printing or
    /// reloading the saved registers.
    /// </summary>
    private enum PopupExit {
        Print,
        Destroy,
        Advance,
        Return
    }

    /// <summary>
    /// Entry point, called with the entity record address in A0. The 168-byte frame holds RA and
    /// S0-S4 at offsets 144..164, which are reloaded at the end, so Run and its helpers may
    /// overwrite S0, S1, S3 and S4 freely.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityStageNamePopup_np3(CpuContext c, IMemory m) {
        // The cast requires the PSMemory implementation; any other IMemory throws
        // InvalidCastException here.
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 168;
        mem.WriteU32(c.SP + 152, c.S2);
        // S2 holds the entity record for the whole call. Every +offset on S2 below is a field of
        // that record, and Run, Countdown and Close all rely on S2 staying unchanged.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 164, c.RA);
        mem.WriteU32(c.SP + 160, c.S4);
        mem.WriteU32(c.SP + 156, c.S3);
        mem.WriteU32(c.SP + 148, c.S1);
        mem.WriteU32(c.SP + 144, c.S0);

        // Run, Countdown and Close are local functions that capture c and mem, so they read and
        // change the same registers as the code here, including values left in A0-A2.
        PopupExit exit = Run();
        if (exit == PopupExit.Return) {
            return;
        }
        // Every site that returns Advance loads V0 with the substep at +46 just before returning,
        // so substep 1 becomes 2 here.
        if (exit == PopupExit.Advance) {
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)(c.V0));
        }
        // Destroy comes from setup being refused by either global check, from a -1 returned by the
        // allocation call, or from the step-3 shrink finishing.
        if (exit == PopupExit.Destroy) {
            c.A0 = c.S2;
            c.RA = 0x801c3490;
            DestroyEntity_np3(c, m);
        } else {
            // Prints the step at +44 using the format data at 0x801b0000+8172, then the substep at
            // +46 with 0x801b0000+8188. Both are re-read after any Advance write, so the new
            // substep is what gets printed.
            c.A1 = mem.ReadU16(c.S2 + 44);
            c.A0 = 0x801b0000u;
            c.A0 = c.A0 + 8172;
            c.RA = 0x801c34ac;
            SoTN_main.FntPrint(c, m);
            c.A1 = mem.ReadU16(c.S2 + 46);
            c.A0 = 0x801b0000u;
            c.A0 = c.A0 + 8188;
            c.RA = 0x801c34c0;
            SoTN_main.FntPrint(c, m);
        }
        // These reloads mirror the saves above and run on Print, Advance and Destroy alike.
        c.RA = mem.ReadU32(c.SP + 164);
        c.S4 = mem.ReadU32(c.SP + 160);
        c.S3 = mem.ReadU32(c.SP + 156);
        c.S2 = mem.ReadU32(c.SP + 152);
        c.S1 = mem.ReadU32(c.SP + 148);
        c.S0 = mem.ReadU32(c.SP + 144);
        c.SP = c.SP + 168;

        // Picks the work for this frame from the step at +44. A2 = 1 and A1 = 2 are set on the way
        // to Close and stay live there, and A0 keeps the step value for Close's last test.
        PopupExit Run() {
            // Step and substep are unsigned 16-bit fields, so the step is zero-extended into A0.
            c.A0 = mem.ReadU16(c.S2 + 44);
            c.A2 = 1;
            // Step 1 goes straight to the substep dispatch below. Step 0 also reaches that
            // dispatch in the same frame once setup is done.
            if (c.A0 == c.A2) {
                c.V0 = (c.A0 < 2u) ? 1u : 0u;
            } else {
                c.V0 = (c.A0 < 2u) ? 1u : 0u;
                // For steps 2 and above, step 2 runs Countdown, step 3 runs Close, and any larger
                // step only prints.
                if (c.V0 == 0) {
                    c.A1 = 2;
                    if (c.A0 == c.A1) {
                        c.V0 = 3;
                        return Countdown();
                    }
                    c.V0 = 3;
                    if (c.A0 != c.V0) {
                        return PopupExit.Print;
                    }
                    return Close();
                }
                c.A1 = 2;
                if (c.A0 != 0) {
                    return PopupExit.Print;
                }
                // Step 0 setup. A nonzero word at 0x80090000+30996 or a nonzero byte at
                // 0x80040000-16862 makes the entity destroy itself instead. That byte is the one
                // the substep-4 case writes to 1, so after one pass through step 1, any later
                // setup is refused while the byte stays set.
                c.V0 = 0x80090000u;
                c.V0 = mem.ReadU32(c.V0 + 30996);
                if (c.V0 != 0) {
                    return PopupExit.Destroy;
                }
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU8(c.V0 - 16862);
                if (c.V0 != 0) {
                    return PopupExit.Destroy;
                }
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 2668;
                c.RA = 0x801c28f8;
                InitializeEntity_np3(c, m);
                // Calls through the function pointer stored at 0x80040000-14408 with A0 = 4 and A1
                // = 87. The 87 matches the number of records filled below: 4 + 2 + 1 + 40 + 40 =
                // 87.
                c.A0 = 4;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14408);
                c.A1 = 87;
                c.RA = 0x801c2910;
                Dispatcher.Call(c, m, c.V0);
                // The result is cut to 16 bits and sign-extended, so a return of 0xFFFF becomes -1
                // and is treated as failure.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    return PopupExit.Destroy;
                }
                // Shift-and-add computes index*52 as 2a, 3a, 12a, 13a, 52a. For index 3 this gives
                // S0 = 0x80080000+28652+156, the address of 52-byte record 3 counted from that
                // base.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 28652;
                c.S0 = c.V0 + c.V1;
                // The index goes to +100 and the first record address to +124. Bit 0x800000 is set
                // in the word at +52 whether or not S0 is zero.
                c.V0 = mem.ReadU32(c.S2 + 52);
                c.V1 = 0x800000u;
                mem.WriteU32(c.S2 + 100, c.A0);
                mem.WriteU32(c.S2 + 124, c.S0);
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0) {
                    mem.WriteU32(c.S2 + 52, c.V0);
                } else {
                    mem.WriteU32(c.S2 + 52, c.V0);
                    c.V0 = 8;
                    // Follows the next pointer in each record's first word, setting the halfword
                    // at +50 to 8 on every record until a zero link. The chain must therefore be
                    // zero-terminated for this walk to stop.
                    do {
                        Interrupts.Poll(c, m);
                        mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                        c.S0 = mem.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
                // Restarts from the first record. Each fill below advances S0 by following the
                // link, so records are taken in chain order, and the pointers later stored at
                // +136, +132 and +140 name chain positions 4, 6 and 7.
                c.S0 = mem.ReadU32(c.S2 + 124);
                c.S1 = 0;
                // These are constants for the first fill. T3, T4, T5 and T6 are set inside the
                // loop and stay live after it: the fills of records 5 and 6 read them as 104, 124,
                // 244 and 64.
                c.S3 = 17;
                c.T7 = 415;
                c.T2 = 4;
                c.T1 = 120;
                c.T0 = 40;
                c.A3 = 12;
                c.A2 = 157;
                c.A1 = 128;
                c.A0 = 197;
                c.V1 = 8;
                c.V0 = 192;
                // Two passes, each filling two records, giving records 0-3. In each pair the first
                // record gets halfwords 8/32 = 12 and 20/44 = 128, and the second gets 8/32 = 128
                // and 20/44 = 244. Both get 10/22 = 157 and 34/46 = 197. The halfword at +38 is
                // 192 on pass one and 191 on pass two, computed as 192 minus the pass count.
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = c.V0 - c.S1;
                    c.S1 = c.S1 + 1;
                    c.T4 = 124;
                    c.T6 = 64;
                    c.T3 = 104;
                    mem.WriteU16(c.S0 + 26, (ushort)(c.S3));
                    mem.WriteU16(c.S0 + 14, (ushort)(c.T7));
                    mem.WriteU8(c.S0 + 36, (byte)(c.T2));
                    mem.WriteU8(c.S0 + 12, (byte)(c.T2));
                    mem.WriteU8(c.S0 + 48, (byte)(c.T1));
                    mem.WriteU8(c.S0 + 24, (byte)(c.T1));
                    mem.WriteU8(c.S0 + 25, (byte)(0));
                    mem.WriteU8(c.S0 + 13, (byte)(0));
                    mem.WriteU8(c.S0 + 49, (byte)(c.T0));
                    mem.WriteU8(c.S0 + 37, (byte)(c.T0));
                    mem.WriteU16(c.S0 + 8, (ushort)(c.A3));
                    mem.WriteU16(c.S0 + 32, (ushort)(c.A3));
                    mem.WriteU16(c.S0 + 10, (ushort)(c.A2));
                    mem.WriteU16(c.S0 + 22, (ushort)(c.A2));
                    mem.WriteU16(c.S0 + 20, (ushort)(c.A1));
                    mem.WriteU16(c.S0 + 44, (ushort)(c.A1));
                    mem.WriteU16(c.S0 + 34, (ushort)(c.A0));
                    mem.WriteU16(c.S0 + 46, (ushort)(c.A0));
                    mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                    c.S0 = mem.ReadU32(c.S0);
                    c.T5 = 244;
                    mem.WriteU16(c.S0 + 26, (ushort)(c.S3));
                    mem.WriteU16(c.S0 + 14, (ushort)(c.T7));
                    mem.WriteU8(c.S0 + 36, (byte)(c.V1));
                    mem.WriteU8(c.S0 + 12, (byte)(c.V1));
                    mem.WriteU8(c.S0 + 48, (byte)(c.T4));
                    mem.WriteU8(c.S0 + 24, (byte)(c.T4));
                    mem.WriteU8(c.S0 + 25, (byte)(c.T6));
                    mem.WriteU8(c.S0 + 13, (byte)(c.T6));
                    mem.WriteU8(c.S0 + 49, (byte)(c.T3));
                    mem.WriteU8(c.S0 + 37, (byte)(c.T3));
                    mem.WriteU16(c.S0 + 8, (ushort)(c.A1));
                    mem.WriteU16(c.S0 + 32, (ushort)(c.A1));
                    mem.WriteU16(c.S0 + 10, (ushort)(c.A2));
                    mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                    // This test runs before S0 moves on. After the second pass S1 is 2, the loop
                    // ends, and S0 is left on record 4.
                    c.V0 = (c.S1 < 2u) ? 1u : 0u;
                    mem.WriteU16(c.S0 + 22, (ushort)(c.A2));
                    mem.WriteU16(c.S0 + 20, (ushort)(c.T5));
                    mem.WriteU16(c.S0 + 44, (ushort)(c.T5));
                    mem.WriteU16(c.S0 + 34, (ushort)(c.A0));
                    mem.WriteU16(c.S0 + 46, (ushort)(c.A0));
                    mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = 192;
                } while (true);
                // Records 4 and 5 follow the same pair layout with +38 = 191 and +14 = 413. The
                // address of record 4 is saved at +136, and the fade substeps later rewrite the
                // color bytes of both records through it.
                c.V0 = 192;
                c.S1 = 0;
                c.T8 = 17;
                c.S4 = 415;
                c.T2 = 17;
                c.A2 = 413;
                c.V0 = 4;
                mem.WriteU32(c.S2 + 136, c.S0);
                mem.WriteU8(c.S0 + 36, (byte)(c.V0));
                mem.WriteU8(c.S0 + 12, (byte)(c.V0));
                c.V0 = 120;
                c.T1 = 40;
                c.A1 = 12;
                c.A0 = 157;
                mem.WriteU8(c.S0 + 48, (byte)(c.V0));
                mem.WriteU8(c.S0 + 24, (byte)(c.V0));
                c.V0 = 128;
                c.V1 = 197;
                c.T0 = 191;
                c.A3 = 8;
                mem.WriteU16(c.S0 + 26, (ushort)(c.T2));
                mem.WriteU16(c.S0 + 14, (ushort)(c.A2));
                mem.WriteU8(c.S0 + 25, (byte)(0));
                mem.WriteU8(c.S0 + 13, (byte)(0));
                mem.WriteU8(c.S0 + 49, (byte)(c.T1));
                mem.WriteU8(c.S0 + 37, (byte)(c.T1));
                mem.WriteU16(c.S0 + 8, (ushort)(c.A1));
                mem.WriteU16(c.S0 + 32, (ushort)(c.A1));
                mem.WriteU16(c.S0 + 10, (ushort)(c.A0));
                mem.WriteU16(c.S0 + 22, (ushort)(c.A0));
                mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 34, (ushort)(c.V1));
                mem.WriteU16(c.S0 + 46, (ushort)(c.V1));
                mem.WriteU16(c.S0 + 38, (ushort)(c.T0));
                mem.WriteU16(c.S0 + 50, (ushort)(c.A3));
                c.S0 = mem.ReadU32(c.S0);
                c.T7 = 12;
                mem.WriteU16(c.S0 + 14, (ushort)(c.A2));
                c.A2 = 8;
                mem.WriteU16(c.S0 + 26, (ushort)(c.T2));
                mem.WriteU8(c.S0 + 36, (byte)(c.A2));
                mem.WriteU8(c.S0 + 12, (byte)(c.A2));
                mem.WriteU8(c.S0 + 48, (byte)(c.T4));
                mem.WriteU8(c.S0 + 24, (byte)(c.T4));
                mem.WriteU8(c.S0 + 25, (byte)(c.T6));
                mem.WriteU8(c.S0 + 13, (byte)(c.T6));
                mem.WriteU8(c.S0 + 49, (byte)(c.T3));
                mem.WriteU8(c.S0 + 37, (byte)(c.T3));
                mem.WriteU16(c.S0 + 8, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 32, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 10, (ushort)(c.A0));
                mem.WriteU16(c.S0 + 22, (ushort)(c.A0));
                mem.WriteU16(c.S0 + 20, (ushort)(c.T5));
                mem.WriteU16(c.S0 + 44, (ushort)(c.T5));
                mem.WriteU16(c.S0 + 34, (ushort)(c.V1));
                mem.WriteU16(c.S0 + 46, (ushort)(c.V1));
                mem.WriteU16(c.S0 + 38, (ushort)(c.T0));
                mem.WriteU16(c.S0 + 50, (ushort)(c.A3));
                c.S0 = mem.ReadU32(c.S0);
                // Record 6, saved at +132, is the one whose coordinates step 1 widens and step 3
                // narrows. It gets +7 = 3, 8/32 = 12, 20/44 = 244, 10/22 = 155 and 34/46 = 199.
                c.S3 = 128;
                mem.WriteU32(c.S2 + 132, c.S0);
                mem.WriteU8(c.S0 + 12, (byte)(0));
                c.V1 = mem.ReadU8(c.S0 + 12);
                c.A3 = 4;
                mem.WriteU8(c.S0 + 24, (byte)(c.T6));
                c.A0 = mem.ReadU8(c.S0 + 24);
                c.V0 = 3;
                mem.WriteU8(c.S0 + 7, (byte)(c.V0));
                c.V0 = 26;
                mem.WriteU16(c.S0 + 26, (ushort)(c.V0));
                c.V0 = 351;
                mem.WriteU16(c.S0 + 14, (ushort)(c.V0));
                c.V0 = 192;
                mem.WriteU8(c.S0 + 13, (byte)(c.V0));
                mem.WriteU8(c.S0 + 25, (byte)(c.V0));
                c.V0 = 255;
                mem.WriteU8(c.S0 + 37, (byte)(c.V0));
                mem.WriteU8(c.S0 + 49, (byte)(c.V0));
                c.V0 = 155;
                mem.WriteU16(c.S0 + 10, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                c.V0 = 199;
                mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                c.V0 = 16;
                mem.WriteU16(c.S0 + 8, (ushort)(c.A1));
                mem.WriteU16(c.S0 + 32, (ushort)(c.A1));
                mem.WriteU16(c.S0 + 20, (ushort)(c.T5));
                mem.WriteU16(c.S0 + 44, (ushort)(c.T5));
                mem.WriteU8(c.S0 + 4, (byte)(c.V0));
                mem.WriteU8(c.S0 + 5, (byte)(c.T1));
                mem.WriteU8(c.S0 + 36, (byte)(c.V1));
                mem.WriteU8(c.S0 + 48, (byte)(c.A0));
                mem.WriteU8(c.S0 + 6, (byte)(0));
                // Reading the word at +4 picks up bytes 4..7 together, so +16 receives 16, 40, 0
                // and the +7 value 3. Likewise, +40 receives 8, 0, 56 plus whatever byte +31
                // holds.
                c.V1 = mem.ReadU32(c.S0 + 4);
                c.V0 = 56;
                mem.WriteU8(c.S0 + 28, (byte)(c.A2));
                mem.WriteU8(c.S0 + 29, (byte)(0));
                mem.WriteU8(c.S0 + 30, (byte)(c.V0));
                c.A0 = mem.ReadU32(c.S0 + 28);
                c.V0 = 176;
                mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                c.V0 = 29;
                mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                mem.WriteU32(c.S0 + 16, c.V1);
                mem.WriteU32(c.S0 + 40, c.A0);
                c.S0 = mem.ReadU32(c.S0);
                c.A2 = 120;
                // Record 7 onward, saved at +140, are the 80 records that Close later rewrites and
                // passes to the dissolver.
                mem.WriteU32(c.S2 + 140, c.S0);
                c.V1 = c.S1 + 157;
                // Forty records, k = 0..39. Record k gets 10/22 = 157+k, 34/46 = 158+k, byte pairs
                // 13/25 = k and 37/49 = k+1, with 8/32 = 12 and 20/44 = 128; for k = 5 that is
                // 162..163 and 5..6. The word at +4 (bytes 120, 120, 168) is copied to +16, +28
                // and +40, and +50 is 12.
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S1 + 158;
                    c.A1 = c.S1;
                    c.V0 = c.S1 + 1;
                    c.S1 = c.V0;
                    c.V0 = c.S1;
                    mem.WriteU8(c.S0 + 49, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 37, (byte)(c.V0));
                    c.V0 = 168;
                    mem.WriteU16(c.S0 + 10, (ushort)(c.V1));
                    mem.WriteU16(c.S0 + 22, (ushort)(c.V1));
                    mem.WriteU8(c.S0 + 4, (byte)(c.A2));
                    mem.WriteU8(c.S0 + 5, (byte)(c.A2));
                    mem.WriteU8(c.S0 + 6, (byte)(c.V0));
                    c.V1 = mem.ReadU32(c.S0 + 4);
                    mem.WriteU16(c.S0 + 34, (ushort)(c.A0));
                    mem.WriteU16(c.S0 + 46, (ushort)(c.A0));
                    c.A0 = mem.ReadU32(c.S0 + 4);
                    mem.WriteU8(c.S0 + 25, (byte)(c.A1));
                    mem.WriteU8(c.S0 + 13, (byte)(c.A1));
                    c.A1 = mem.ReadU32(c.S0 + 4);
                    c.V0 = 192;
                    mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                    // The test uses the incremented S1, so the loop stops after k = 39.
                    c.V0 = (c.S1 < 40u) ? 1u : 0u;
                    mem.WriteU16(c.S0 + 26, (ushort)(c.T8));
                    mem.WriteU16(c.S0 + 14, (ushort)(c.S4));
                    mem.WriteU16(c.S0 + 8, (ushort)(c.T7));
                    mem.WriteU16(c.S0 + 32, (ushort)(c.T7));
                    mem.WriteU16(c.S0 + 20, (ushort)(c.S3));
                    mem.WriteU16(c.S0 + 44, (ushort)(c.S3));
                    mem.WriteU8(c.S0 + 12, (byte)(c.A3));
                    mem.WriteU8(c.S0 + 36, (byte)(c.A3));
                    mem.WriteU8(c.S0 + 48, (byte)(c.A2));
                    mem.WriteU8(c.S0 + 24, (byte)(c.A2));
                    mem.WriteU16(c.S0 + 50, (ushort)(c.T7));
                    mem.WriteU32(c.S0 + 16, c.V1);
                    mem.WriteU32(c.S0 + 28, c.A0);
                    mem.WriteU32(c.S0 + 40, c.A1);
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V1 = c.S1 + 157;
                } while (true);
                c.V1 = c.S1 + 157;
                c.S1 = 0;
                c.T4 = 17;
                c.T3 = 128;
                c.T2 = 244;
                c.T1 = 8;
                c.T0 = 124;
                c.A3 = 120;
                c.V1 = c.S1 + 157;
                // The second forty records use the same rows, 157+k..158+k, but with 8/32 = 128,
                // 20/44 = 244, byte pairs 13/25 = 64+k and 37/49 = 65+k, and the byte pairs 12/36
                // = 8 and 24/48 = 124.
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S1 + 158;
                    c.A1 = c.S1 + 64;
                    c.V0 = 415;
                    mem.WriteU16(c.S0 + 14, (ushort)(c.V0));
                    c.V0 = 168;
                    mem.WriteU16(c.S0 + 10, (ushort)(c.V1));
                    mem.WriteU16(c.S0 + 22, (ushort)(c.V1));
                    mem.WriteU8(c.S0 + 4, (byte)(c.A3));
                    mem.WriteU8(c.S0 + 5, (byte)(c.A3));
                    mem.WriteU8(c.S0 + 6, (byte)(c.V0));
                    c.V1 = mem.ReadU32(c.S0 + 4);
                    c.A2 = c.S1 + 65;
                    mem.WriteU16(c.S0 + 34, (ushort)(c.A0));
                    mem.WriteU16(c.S0 + 46, (ushort)(c.A0));
                    c.A0 = mem.ReadU32(c.S0 + 4);
                    c.S1 = c.S1 + 1;
                    mem.WriteU8(c.S0 + 25, (byte)(c.A1));
                    mem.WriteU8(c.S0 + 13, (byte)(c.A1));
                    c.A1 = mem.ReadU32(c.S0 + 4);
                    c.V0 = 192;
                    mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                    c.V0 = 12;
                    mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                    c.V0 = (c.S1 < 40u) ? 1u : 0u;
                    mem.WriteU16(c.S0 + 26, (ushort)(c.T4));
                    mem.WriteU16(c.S0 + 8, (ushort)(c.T3));
                    mem.WriteU16(c.S0 + 32, (ushort)(c.T3));
                    mem.WriteU16(c.S0 + 20, (ushort)(c.T2));
                    mem.WriteU16(c.S0 + 44, (ushort)(c.T2));
                    mem.WriteU8(c.S0 + 12, (byte)(c.T1));
                    mem.WriteU8(c.S0 + 36, (byte)(c.T1));
                    mem.WriteU8(c.S0 + 48, (byte)(c.T0));
                    mem.WriteU8(c.S0 + 24, (byte)(c.T0));
                    mem.WriteU8(c.S0 + 49, (byte)(c.A2));
                    mem.WriteU8(c.S0 + 37, (byte)(c.A2));
                    mem.WriteU32(c.S0 + 16, c.V1);
                    mem.WriteU32(c.S0 + 28, c.A0);
                    mem.WriteU32(c.S0 + 40, c.A1);
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V1 = c.S1 + 157;
                } while (true);
                c.V1 = c.S1 + 157;
                // Counter for step 1 substep 0: that case proceeds after 32 decrements.
                c.V0 = 32;
                mem.WriteU32(c.S2 + 128, c.V0);
            }
            // Substep dispatch for step 1 and for the setup frame of step 0. Substeps 5 and above
            // only print. Smaller ones index a table of four-byte entries at 0x801b0000+8204, and
            // the loaded address selects a case.
            c.V1 = mem.ReadU16(c.S2 + 46);
            c.V0 = (c.V1 < 5u) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                return PopupExit.Print;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801b0000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 8204);
            switch (c.V0) {
                // Substep 0 counts +128 down and prints. Once +128 reads zero, record 6 is
                // collapsed to 128 on all four first coordinates and 177 on all four second ones,
                // with +50 = 21, and the substep advances.
                case 0x801c2dc4u:
                    c.V0 = mem.ReadU32(c.S2 + 128);
                    if (c.V0 != 0) {
                        c.V0 = c.V0 - 1u;
                        mem.WriteU32(c.S2 + 128, c.V0);
                        return PopupExit.Print;
                    }
                    c.V0 = c.V0 - 1u;
                    c.S0 = mem.ReadU32(c.S2 + 132);
                    c.V0 = 128;
                    mem.WriteU16(c.S0 + 32, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 8, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
                    c.V0 = 177;
                    mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 10, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
                    c.V0 = 21;
                    mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S2 + 46);
                    return PopupExit.Advance;
                // Substep 1 moves record 6's edges outward each frame: 10/22 down and 34/46 up by
                // 4 while +10 is at least 156, and 8/32 down and 20/44 up by 8 while +8 is at
                // least 13. From 177 the first edge moves six times, to 153/201; from 128 the
                // second moves fifteen times, to 8/248. On the frame when neither moves, +128,
                // +144 and +146 are cleared and the substep advances.
                case 0x801c2e14u:
                    c.S0 = mem.ReadU32(c.S2 + 132);
                    c.V0 = (ushort)(mem.ReadU16(c.S0 + 10));
                    c.V1 = c.V0;
                    // These are signed 16-bit comparisons, so a value that has gone negative also
                    // counts as done.
                    c.V0 = ((short)c.V0 < 156) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.A0 = 0;
                    } else {
                        c.A0 = 0;
                        c.A0 = 1;
                        c.V0 = mem.ReadU16(c.S0 + 34);
                        c.V1 = c.V1 - 4;
                        mem.WriteU16(c.S0 + 10, (ushort)(c.V1));
                        mem.WriteU16(c.S0 + 22, (ushort)(c.V1));
                        c.V0 = c.V0 + 4;
                        mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                    }
                    c.V0 = (ushort)(mem.ReadU16(c.S0 + 8));
                    c.V1 = c.V0;
                    c.V0 = ((short)c.V0 < 13) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = c.A0 & 255u;
                    } else {
                        c.V0 = c.A0 & 255u;
                        c.A0 = c.A0 | 1u;
                        c.V0 = mem.ReadU16(c.S0 + 20);
                        c.V1 = c.V1 - 8;
                        mem.WriteU16(c.S0 + 8, (ushort)(c.V1));
                        mem.WriteU16(c.S0 + 32, (ushort)(c.V1));
                        c.V0 = c.V0 + 8;
                        mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                        c.V0 = c.A0 & 255u;
                    }
                    // A0 is 1 when either edge moved this frame, which keeps the substep where it
                    // is.
                    if (c.V0 != 0) {
                        return PopupExit.Print;
                    }
                    c.V0 = mem.ReadU16(c.S2 + 46);
                    mem.WriteU32(c.S2 + 128, 0);
                    mem.WriteU16(c.S2 + 144, (ushort)(0));
                    mem.WriteU16(c.S2 + 146, (ushort)(0));
                    return PopupExit.Advance;
                // Substep 2 raises +144 by 3 per frame and writes its low byte into all twelve
                // color bytes of records 4 and 5, with +50 = 117. When the signed value reaches
                // 128 or more the substep advances. From 0 that takes 43 frames and leaves 129,
                // which is still written out on that frame.
                case 0x801c2eacu:
                    c.V0 = mem.ReadU16(c.S2 + 144);
                    c.V0 = c.V0 + 3;
                    mem.WriteU16(c.S2 + 144, (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < (int)128) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.S1 = 0;
                    } else {
                        c.S1 = 0;
                        c.V0 = mem.ReadU16(c.S2 + 46);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S2 + 46, (ushort)(c.V0));
                    }
                    // Only the first record's +50 is set before the loop; the second record's is
                    // set at the end of pass one, after S0 has moved.
                    c.S0 = mem.ReadU32(c.S2 + 136);
                    c.V1 = 117;
                    mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                    // Exactly two records are written: S1 counts them, and the loop returns Print
                    // after the second.
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU8(c.S2 + 144);
                        c.S1 = c.S1 + 1;
                        mem.WriteU8(c.S0 + 42, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 41, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 40, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 30, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 29, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 28, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 18, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 17, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 16, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 6, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 5, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 4, (byte)(c.V0));
                        c.V0 = (c.S1 < 2u) ? 1u : 0u;
                        c.S0 = mem.ReadU32(c.S0);
                        if (c.V0 == 0) {
                            return PopupExit.Print;
                        }
                        mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                    } while (true);
                // Substep 3 lowers +144 by 2 per frame and clamps it to 0 once it would go
                // negative; records 4 and 5 take it as their color with +50 = 53. Starting from
                // 129, it reaches 1 after 64 frames and is clamped on the 65th.
                case 0x801c2f3cu:
                    c.V0 = mem.ReadU16(c.S2 + 144);
                    c.V0 = c.V0 - 2;
                    mem.WriteU16(c.S2 + 144, (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 >= (int)0) {
                        c.S1 = 0;
                    } else {
                        c.S1 = 0;
                        mem.WriteU16(c.S2 + 144, (ushort)(0));
                    }
                    c.S0 = mem.ReadU32(c.S2 + 136);
                    c.V1 = 53;
                    do {
                        Interrupts.Poll(c, m);
                        mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                        c.V0 = mem.ReadU8(c.S2 + 144);
                        c.S1 = c.S1 + 1;
                        mem.WriteU8(c.S0 + 42, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 41, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 40, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 30, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 29, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 28, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 18, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 17, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 16, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 6, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 5, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 4, (byte)(c.V0));
                        c.V0 = (c.S1 < 2u) ? 1u : 0u;
                        c.S0 = mem.ReadU32(c.S0);
                    } while (c.V0 != 0);
                    // While +144 is nonzero, +146 mirrors it as 128 - +144, so 51 gives 77. Once
                    // +144 is zero, +146 climbs by 4 instead. When +146 reaches 128 or more it is
                    // pinned to 128 and the substep advances; from the last mirrored value 127
                    // this takes one frame.
                    c.V0 = (ushort)(mem.ReadU16(c.S2 + 144));
                    c.V1 = c.V0;
                    if (c.V0 != 0) {
                        c.V0 = 128;
                        c.V0 = c.V0 - c.V1;
                    } else {
                        c.V0 = mem.ReadU16(c.S2 + 146);
                        c.V0 = c.V0 + 4;
                    }
                    mem.WriteU16(c.S2 + 146, (ushort)(c.V0));
                    c.V0 = (ushort)(mem.ReadU16(c.S2 + 146));
                    c.V0 = ((short)c.V0 < 128) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.S1 = 0;
                    } else {
                        c.S1 = 0;
                        c.V0 = mem.ReadU16(c.S2 + 46);
                        c.V1 = 128;
                        mem.WriteU16(c.S2 + 146, (ushort)(c.V1));
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S2 + 46, (ushort)(c.V0));
                    }
                    // Records 0 and 1 get +50 = 53 and records 2 and 3 get +50 = 21, all four
                    // taking +146 as their color. The second loop continues from where S0 stopped,
                    // so no pointer reload is needed between the two loops.
                    c.S0 = mem.ReadU32(c.S2 + 124);
                    c.V1 = 53;
                    do {
                        Interrupts.Poll(c, m);
                        mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                        c.V0 = mem.ReadU8(c.S2 + 146);
                        c.S1 = c.S1 + 1;
                        mem.WriteU8(c.S0 + 42, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 41, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 40, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 30, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 29, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 28, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 18, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 17, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 16, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 6, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 5, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 4, (byte)(c.V0));
                        c.V0 = (c.S1 < 2u) ? 1u : 0u;
                        c.S0 = mem.ReadU32(c.S0);
                    } while (c.V0 != 0);
                    c.S1 = 0;
                    c.V1 = 21;
                    mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU8(c.S2 + 146);
                        c.S1 = c.S1 + 1;
                        mem.WriteU8(c.S0 + 42, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 41, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 40, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 30, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 29, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 28, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 18, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 17, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 16, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 6, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 5, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 4, (byte)(c.V0));
                        c.V0 = (c.S1 < 2u) ? 1u : 0u;
                        c.S0 = mem.ReadU32(c.S0);
                        if (c.V0 == 0) {
                            return PopupExit.Print;
                        }
                        mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                    } while (true);
                // Substep 4 sets record 4's +50 back to 8, loads 64 into +128 for Countdown, moves
                // to step 2 substep 0, and writes 1 to the byte that step-0 setup checks.
                case 0x801c30b4u:
                    c.S0 = mem.ReadU32(c.S2 + 136);
                    c.V0 = 8;
                    mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                    c.V0 = 64;
                    mem.WriteU32(c.S2 + 128, c.V0);
                    c.V0 = 2;
                    mem.WriteU16(c.S2 + 44, (ushort)(c.V0));
                    c.V0 = 1;
                    mem.WriteU16(c.S2 + 46, (ushort)(0));
                    c.At = 0x80040000u;
                    mem.WriteU8(c.At - 16862, (byte)(c.V0));
                    return PopupExit.Print;
                // Any other table entry is called through the dispatcher, and Return skips the
                // rest of the outer method.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return PopupExit.Return;
            }
        }

        // Step 2 decrements +128 each frame and stores it. On the frame it reaches zero, step 3
        // starts at substep 0. With the 64 loaded by substep 4, step 3 begins on the 64th frame.
        PopupExit Countdown() {
            c.V0 = mem.ReadU32(c.S2 + 128);
            c.V0 = c.V0 - 1u;
            if (c.V0 != 0) {
                mem.WriteU32(c.S2 + 128, c.V0);
                return PopupExit.Print;
            }
            mem.WriteU32(c.S2 + 128, c.V0);
            c.V0 = 3;
            mem.WriteU16(c.S2 + 46, (ushort)(0));
            mem.WriteU16(c.S2 + 44, (ushort)(c.V0));
            return PopupExit.Print;
        }

        // Step 3, selected by the substep in V1. It relies on values Run left in registers: A2 =
        // 1, A1 = 2 and A0 = 3, the step. The tests below therefore check for substeps 1, 2 and 3,
        // and substep 0 is handled in the first block.
        PopupExit Close() {
            c.V1 = mem.ReadU16(c.S2 + 46);
            c.V0 = (c.V1 < 2u) ? 1u : 0u;
            // Substep 0 writes +146 as the color of records 2 and 3, two links past +124, with +50
            // = 21, then lowers +146 by 4. From 128 it reaches 0 after 32 frames; on the 33rd it
            // goes to -4, is reset to 0, and the substep advances.
            if (c.V1 != c.A2 && c.V0 != 0) {
                c.S1 = 0;
                if (c.V1 != 0) {
                    return PopupExit.Print;
                }
                c.S0 = mem.ReadU32(c.S2 + 124);
                c.S0 = mem.ReadU32(c.S0);
                c.V1 = 21;
                c.S0 = mem.ReadU32(c.S0);
                do {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                    c.V0 = mem.ReadU8(c.S2 + 146);
                    c.S1 = c.S1 + 1;
                    mem.WriteU8(c.S0 + 42, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 41, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 40, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 30, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 29, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 28, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 18, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 17, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 16, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 6, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 5, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 4, (byte)(c.V0));
                    c.V0 = (c.S1 < 2u) ? 1u : 0u;
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.V0 != 0);
                c.V0 = mem.ReadU16(c.S2 + 146);
                c.V0 = c.V0 - 4;
                mem.WriteU16(c.S2 + 146, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                if ((int)c.V0 >= (int)0) {
                    return PopupExit.Print;
                }
                c.V0 = mem.ReadU16(c.S2 + 46);
                mem.WriteU16(c.S2 + 146, (ushort)(0));
                return PopupExit.Advance;
            }
            // Substep 1 sets +50 = 8 on records 0 through 3; S1 starts at 1, so the loop ends
            // after four writes. It then rewrites the 80 records from +140 in four runs of 20.
            if (c.V1 == c.A2) {
                c.S0 = mem.ReadU32(c.S2 + 124);
                c.S1 = 0;
                c.V1 = 8;
                c.S1 = c.S1 + 1;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = (c.S1 < 4u) ? 1u : 0u;
                    mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 1;
                } while (true);
                c.S1 = c.S1 + 1;
                c.S0 = mem.ReadU32(c.S2 + 140);
                c.S1 = 0;
                c.S3 = 128;
                c.S4 = 53;
                c.A1 = c.S1 << 2;
                // Each record gets bytes 4..6 = 128, with that word copied to +16, +28 and +40.
                // Then +19 is overwritten with 4k for k = 0..19, +31 with the low two bits of what
                // the routine at 0x801b90bc returns in V0, +43 with 0, and +50 with 53.
                do {
                    Interrupts.Poll(c, m);
                    mem.WriteU8(c.S0 + 4, (byte)(c.S3));
                    mem.WriteU8(c.S0 + 5, (byte)(c.S3));
                    mem.WriteU8(c.S0 + 6, (byte)(c.S3));
                    c.V0 = mem.ReadU32(c.S0 + 4);
                    c.V1 = mem.ReadU32(c.S0 + 4);
                    c.A0 = mem.ReadU32(c.S0 + 4);
                    c.S1 = c.S1 + 1;
                    mem.WriteU32(c.S0 + 16, c.V0);
                    mem.WriteU32(c.S0 + 28, c.V1);
                    mem.WriteU32(c.S0 + 40, c.A0);
                    mem.WriteU8(c.S0 + 19, (byte)(c.A1));
                    c.RA = 0x801c3240;
                    Dispatcher.Call(c, m, 0x801b90bcu);
                    c.V0 = c.V0 & 3u;
                    mem.WriteU8(c.S0 + 31, (byte)(c.V0));
                    c.V0 = (c.S1 < 20u) ? 1u : 0u;
                    mem.WriteU8(c.S0 + 43, (byte)(0));
                    mem.WriteU16(c.S0 + 50, (ushort)(c.S4));
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A1 = c.S1 << 2;
                } while (true);
                c.A1 = c.S1 << 2;
                c.S1 = 0;
                c.S3 = 128;
                c.V0 = 20;
                // Same rewrite, but +19 counts the other way: -(4*(20-k)) stored as a byte. So k =
                // 0 gives -80 (176) and k = 19 gives -4 (252).
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = c.V0 - c.S1;
                    c.S1 = c.S1 + 1;
                    c.V0 = c.V0 << 2;
                    mem.WriteU8(c.S0 + 4, (byte)(c.S3));
                    mem.WriteU8(c.S0 + 5, (byte)(c.S3));
                    mem.WriteU8(c.S0 + 6, (byte)(c.S3));
                    c.V1 = mem.ReadU32(c.S0 + 4);
                    c.A0 = mem.ReadU32(c.S0 + 4);
                    c.A1 = mem.ReadU32(c.S0 + 4);
                    c.V0 = 0 - c.V0;
                    mem.WriteU32(c.S0 + 16, c.V1);
                    mem.WriteU32(c.S0 + 28, c.A0);
                    mem.WriteU32(c.S0 + 40, c.A1);
                    mem.WriteU8(c.S0 + 19, (byte)(c.V0));
                    c.RA = 0x801c32a8;
                    Dispatcher.Call(c, m, 0x801b90bcu);
                    c.V0 = c.V0 & 3u;
                    mem.WriteU8(c.S0 + 31, (byte)(c.V0));
                    c.V0 = 53;
                    mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                    c.V0 = (c.S1 < 20u) ? 1u : 0u;
                    mem.WriteU8(c.S0 + 43, (byte)(0));
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = 20;
                } while (true);
                // The third and fourth runs repeat the first two on the next 40 records, so the
                // four runs cover records 7-26, 27-46, 47-66 and 67-86.
                c.V0 = 20;
                c.S1 = 0;
                c.S3 = 128;
                c.S4 = 53;
                c.A1 = c.S1 << 2;
                do {
                    Interrupts.Poll(c, m);
                    mem.WriteU8(c.S0 + 4, (byte)(c.S3));
                    mem.WriteU8(c.S0 + 5, (byte)(c.S3));
                    mem.WriteU8(c.S0 + 6, (byte)(c.S3));
                    c.V0 = mem.ReadU32(c.S0 + 4);
                    c.V1 = mem.ReadU32(c.S0 + 4);
                    c.A0 = mem.ReadU32(c.S0 + 4);
                    c.S1 = c.S1 + 1;
                    mem.WriteU32(c.S0 + 16, c.V0);
                    mem.WriteU32(c.S0 + 28, c.V1);
                    mem.WriteU32(c.S0 + 40, c.A0);
                    mem.WriteU8(c.S0 + 19, (byte)(c.A1));
                    c.RA = 0x801c330c;
                    Dispatcher.Call(c, m, 0x801b90bcu);
                    c.V0 = c.V0 & 3u;
                    mem.WriteU8(c.S0 + 31, (byte)(c.V0));
                    c.V0 = (c.S1 < 20u) ? 1u : 0u;
                    mem.WriteU8(c.S0 + 43, (byte)(0));
                    mem.WriteU16(c.S0 + 50, (ushort)(c.S4));
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A1 = c.S1 << 2;
                } while (true);
                c.A1 = c.S1 << 2;
                c.S1 = 0;
                c.S3 = 128;
                c.V0 = 20;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = c.V0 - c.S1;
                    c.S1 = c.S1 + 1;
                    c.V0 = c.V0 << 2;
                    mem.WriteU8(c.S0 + 4, (byte)(c.S3));
                    mem.WriteU8(c.S0 + 5, (byte)(c.S3));
                    mem.WriteU8(c.S0 + 6, (byte)(c.S3));
                    c.V1 = mem.ReadU32(c.S0 + 4);
                    c.A0 = mem.ReadU32(c.S0 + 4);
                    c.A1 = mem.ReadU32(c.S0 + 4);
                    c.V0 = 0 - c.V0;
                    mem.WriteU32(c.S0 + 16, c.V1);
                    mem.WriteU32(c.S0 + 28, c.A0);
                    mem.WriteU32(c.S0 + 40, c.A1);
                    mem.WriteU8(c.S0 + 19, (byte)(c.V0));
                    c.RA = 0x801c3374;
                    Dispatcher.Call(c, m, 0x801b90bcu);
                    c.V0 = c.V0 & 3u;
                    mem.WriteU8(c.S0 + 31, (byte)(c.V0));
                    c.V0 = 53;
                    mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                    c.V0 = (c.S1 < 20u) ? 1u : 0u;
                    mem.WriteU8(c.S0 + 43, (byte)(0));
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = 20;
                } while (true);
                // Counter for substep 2: 112 frames.
                c.V0 = 20;
                c.V0 = mem.ReadU16(c.S2 + 46);
                c.V1 = 112;
                mem.WriteU32(c.S2 + 128, c.V1);
                return PopupExit.Advance;
            }
            // Substep 2 passes every record from +140 to the end of the chain to
            // StageNamePopupDissolver_np3 each frame. After 112 decrements of +128 the substep
            // advances.
            if (c.V1 == c.A1) {
                c.S0 = mem.ReadU32(c.S2 + 140);
                if (c.S0 != 0) {
                    do {
                        Interrupts.Poll(c, m);
                        c.A0 = c.S0;
                        c.RA = 0x801c33c0;
                        StageNamePopupDissolver_np3(c, m);
                        c.S0 = mem.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
                c.V0 = mem.ReadU32(c.S2 + 128);
                c.V0 = c.V0 - 1u;
                if (c.V0 != 0) {
                    mem.WriteU32(c.S2 + 128, c.V0);
                    return PopupExit.Print;
                }
                mem.WriteU32(c.S2 + 128, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 46);
                return PopupExit.Advance;
            }
            // Substeps 4 and above only print.
            if (c.V1 != c.A0) {
                return PopupExit.Print;
            }
            // Substep 3 keeps calling the dissolver on every record from +140. It also moves
            // record 6's +10/+22 and +34/+46 toward each other by 2, while +8 and +32 drop by 2
            // and +20 and +44 rise by 2.
            c.S0 = mem.ReadU32(c.S2 + 140);
            if (c.S0 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801c3410;
                    StageNamePopupDissolver_np3(c, m);
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            c.S0 = mem.ReadU32(c.S2 + 132);
            c.V0 = mem.ReadU16(c.S0 + 10);
            c.V1 = mem.ReadU16(c.S0 + 8);
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S0 + 10, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 34);
            c.V1 = c.V1 - 2;
            mem.WriteU16(c.S0 + 8, (ushort)(c.V1));
            c.V1 = mem.ReadU16(c.S0 + 32);
            c.A0 = (ushort)(mem.ReadU16(c.S0 + 10));
            c.V0 = c.V0 - 2;
            mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 20);
            c.V1 = c.V1 - 2;
            mem.WriteU16(c.S0 + 32, (ushort)(c.V1));
            c.V1 = (ushort)(mem.ReadU16(c.S0 + 34));
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 44);
            // Signed comparison of the new +34 against the new +10: once +34 falls below +10, the
            // entity is destroyed. From the 153/201 left by step 1, this happens on the 13th
            // frame, at 175 against 179.
            c.V1 = ((short)c.V1 < (short)c.A0) ? 1u : 0u;
            c.V0 = c.V0 + 2;
            if (c.V1 == 0) {
                mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                return PopupExit.Print;
            }
            mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
            return PopupExit.Destroy;
        }
    }
}
