/*
 * Runs one frame of a step-driven sequence. The word at 0x80070000 + 12384 holds the step number,
 * and for steps below 20 a jump-table entry picks one of the nested step functions, which share
 * this call's CpuContext and memory. The steps build linked lists of 52-byte entries in a pool at
 * 0x80080000 + 28652, then move, fade and brighten fields of those entries over many frames.
 * Halfwords just below 0x801c0000 - 4590 serve as counters and as saved list indices. A step that
 * finishes stores the next step number, and a step that has not finished leaves it alone so it
 * runs again next frame; the scroll, fade and wait steps can also jump to step 16 through
 * IsSkipRequested. The method keeps a 24-byte guest stack frame around the dispatch so the steps'
 * calls can overwrite RA.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled {
    public static partial class SoTN_st0 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrologueScroll(CpuContext c, IMemory m) {
            // The memory interface is cast to PSMemory for the typed ReadU32/WriteU16/WriteU8
            // accessors. Every nested step below captures c and ps, so steps pass data to each
            // other only through the register fields of c and through guest memory, never through
            // C# locals.
            PSMemory ps = (PSMemory)m;

            // V1 gets the current step number, the word at 0x80070000 + 12384. The step functions
            // rewrite this word through StoreState, AdvanceState and CheckSkip.
            c.V1 = 2147942400u;  // lui $v1, 0x8007
            c.V1 = ps.ReadU32(c.V1 + 12384u);
            // Builds a 24-byte frame and saves the caller's S0 at +16 and RA at +20 before this
            // method overwrites S0 and the steps overwrite RA; both are restored from the same
            // slots after the switch.
            c.SP -= 24u;
            ps.WriteU32(c.SP + 16u, c.S0);
            // S0 becomes 0x80070000 + 25304 for the rest of the call. HideUpperLines and
            // ScrollText pass it as A0, both to DestroyEntity_st0 and to the routine at
            // 2149257880.
            c.S0 = 2147942400u;  // lui $s0, 0x8007
            c.S0 = c.S0 + 25304u;
            // Only step numbers 0 to 19 are dispatched. A value of 20 or more skips the table and
            // only unwinds the frame, so nothing changes this frame.
            c.V0 = c.V1 < 20u ? 1u : 0u;
            if (c.V0 == 0u) {
                ps.WriteU32(c.SP + 20u, c.RA);
            } else {
                ps.WriteU32(c.SP + 20u, c.RA);
                // The jump table is an array of 32-bit target addresses at 0x801a0000 + 31772,
                // indexed by step times 4. For step 3 the entry is read from 0x801a0000 + 12 +
                // 31772.
                c.V0 = c.V1 << 2;  // sll $v0, $v1, 2
                c.At = 2149187584u;  // lui $at, 0x801a
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At + 31772u);
                // Each known target address maps to one nested step function below, and target
                // 2149257224 does nothing this frame. Any other value is called through
                // Dispatcher.Call with the table value as target, after which this method returns
                // at once, without the register restore below.
                switch (c.V0) {
                    case 2149254308u: SetupPrims(); break;
                    case 2149255132u: HideUpperLines(); break;
                    case 2149255332u: FadeOutBackground(); break;
                    case 2149255452u: LoadNextFile(); break;
                    case 2149255496u: WaitForLoad(); break;
                    case 2149255532u: ScrollText(); break;
                    case 2149255904u: FadeInText(); break;
                    case 2149256100u: FadeOutText(); break;
                    case 2149256348u: WaitBeforeEnd(); break;
                    case 2149256468u: SetupEnding(); break;
                    case 2149256744u: BrightenEnding(); break;
                    case 2149256984u: ReleasePrims(); break;
                    case 2149257056u: ExitStage(); break;
                    case 2149257224u: break;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Restores RA and S0 from the frame and pops the 24 bytes, undoing the prologue. Steps
            // run before this, which lets them overwrite RA freely for their own calls.
            c.RA = ps.ReadU32(20u + (uint)c.SP);
            c.S0 = ps.ReadU32(16u + (uint)c.SP);
            c.SP = c.SP + 24u;

            // Stores V0 as the new step number, so callers must load V0 first. The new value takes
            // effect on the next frame's dispatch.
            void StoreState() {
                c.At = 2147942400u;  // lui $at, 0x8007
                ps.WriteU32(c.At + 12384u, c.V0);
            }

            // Re-reads the step word from memory rather than trusting a register, adds one and
            // stores it, so the next frame runs the following table slot.
            void AdvanceState() {
                c.V0 = 2147942400u;  // lui $v0, 0x8007
                c.V0 = ps.ReadU32(c.V0 + 12384u);
                c.V0 = c.V0 + 1u;
                StoreState();
            }

            // Calls the routine whose address the caller left in V0, with A0 already set by the
            // caller. It then advances the step whatever that routine returns.
            void CallAndAdvance() {
                c.RA = 2149257184u;
                Dispatcher.Call(c, m, c.V0);
                AdvanceState();
            }

            // Calls IsSkipRequested. On a zero result nothing is stored and the current step
            // repeats next frame; otherwise the step word becomes 16. V0 ends as 16 on both paths,
            // so callers must not read V0 as a result afterwards.
            void CheckSkip() {
                c.RA = 2149256404u;
                IsSkipRequested(c, m);
                if (c.V0 == 0u) {
                    c.V0 = 16u;
                    return;
                }
                c.V0 = 16u;
                StoreState();
            }

            // Zeroes the shared timer halfword at 0x801c0000 - 4608 and stores step + 1. It then
            // still runs CheckSkip, so a skip seen on the same frame replaces the advance with
            // step 16.
            void ResetTimerAndAdvance() {
                c.V0 = 2147942400u;  // lui $v0, 0x8007
                c.V0 = ps.ReadU32(c.V0 + 12384u);
                c.At = 2149318656u;  // lui $at, 0x801c
                ps.WriteU16(c.At - 4608u, (ushort)0);
                c.V0 = c.V0 + 1u;
                StoreState();
                CheckSkip();
            }

            // Expects V0 to hold the caller's "timer still below limit" flag. A nonzero flag keeps
            // the step and only checks for a skip; zero means the limit was reached, so the timer
            // is reset and the step advances.
            void CheckTimer() {
                if (c.V0 != 0u) {
                    CheckSkip();
                    return;
                }
                ResetTimerAndAdvance();
            }

            // If the word at 0x80090000 + 30892 is zero, setup proceeds directly. Otherwise it
            // proceeds only when the word at 0x80070000 - 15440 is zero, after first storing 1 and
            // 6 into two other words. A nonzero word returns with the step unchanged, so the check
            // reruns every frame until it clears.
            void SetupPrims() {
                c.V0 = 2148073472u;  // lui $v0, 0x8009
                c.V0 = ps.ReadU32(c.V0 + 30892u);
                if (c.V0 == 0u) {
                    c.A0 = 6u;
                } else {
                    c.A0 = 6u;
                    c.V0 = 2147942400u;  // lui $v0, 0x8007
                    c.V0 = ps.ReadU32(c.V0 - 15440u);
                    if (c.V0 != 0u) {
                        c.V0 = 1u;
                        return;
                    }
                    c.V0 = 1u;
                    c.At = 2147942400u;  // lui $at, 0x8007
                    ps.WriteU32(c.At - 15464u, c.V0);
                    c.V0 = 6u;
                    c.At = 2147942400u;  // lui $at, 0x8007
                    ps.WriteU32(c.At - 17668u, c.V0);
                }
                // Calls the routine whose address is stored at 0x80040000 - 14408, with A0 = 6 and
                // A1 = 16. Its result is treated as an index into the 52-byte entry pool, and the
                // three loops below fill 2 + 10 + 4 = 16 entries by following next pointers from
                // that index.
                c.V0 = 2147745792u;  // lui $v0, 0x8004
                c.V0 = ps.ReadU32(c.V0 - 14408u);
                c.A1 = 16u;
                // Every outgoing call in this method is preceded by an RA write like this one. The
                // caller's own RA is not lost, because the prologue saved it at SP + 20.
                c.RA = 2149254388u;
                Dispatcher.Call(c, m, c.V0);
                // Sign-extends the low 16 bits of the returned index (0xFFFF becomes -1), then
                // multiplies by 52 with shifts and adds: n + 2n = 3n, shifted left by 2 = 12n, + n
                // = 13n, shifted left by 2 = 52n. Index 5 gives 260 bytes past the pool base
                // 0x80080000 + 28652.
                c.A0 = c.V0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V1 = c.A0 << 1;
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 << 2;
                c.A0 = 2148007936u;  // lui $a0, 0x8008
                c.A0 = c.A0 + 28652u;
                c.A1 = c.V1 + c.A0;
                c.A0 = 0u;
                c.T3 = 21u;
                c.T2 = 80u;
                c.T1 = 32u;
                c.A2 = 176u;
                c.T0 = 528u;
                c.A3 = 8u;
                c.V1 = 80u;
                c.At = 2149318656u;  // lui $at, 0x801c
                // Saves the index as a halfword at 0x801c0000 - 4600. Later steps re-read it
                // sign-extended and repeat the times-52 arithmetic to find the head of this list
                // again.
                ps.WriteU16(c.At - 4600u, (ushort)c.V0);
                // The first group is two entries. Offset +8 gets 80 and then 256 (V1 grows by
                // 176), +10 gets 21, +12 gets 32 for the first entry and 80 for the second, +26
                // gets 141 plus the loop count, and +24/+25 get 176, +14 gets 528 and +50 gets 8.
                while (true) {
                    // Each loop pass in this method begins with Poll from the Interrupts runtime,
                    // before any memory is touched.
                    Poll(c, m);
                    ps.WriteU16(8u + (uint)c.A1, (ushort)c.V1);
                    if (c.A0 == 0u) {
                        ps.WriteU16(10u + (uint)c.A1, (ushort)c.T3);
                        ps.WriteU8(12u + (uint)c.A1, (byte)c.T1);
                    } else {
                        ps.WriteU16(10u + (uint)c.A1, (ushort)c.T3);
                        ps.WriteU8(12u + (uint)c.A1, (byte)c.T2);
                    }
                    c.V0 = c.A0 + 141u;
                    c.A0 = c.A0 + 1u;
                    ps.WriteU16(26u + (uint)c.A1, (ushort)c.V0);
                    c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
                    ps.WriteU8(13u + (uint)c.A1, (byte)0);
                    ps.WriteU8(24u + (uint)c.A1, (byte)c.A2);
                    ps.WriteU8(25u + (uint)c.A1, (byte)c.A2);
                    ps.WriteU16(14u + (uint)c.A1, (ushort)c.T0);
                    ps.WriteU16(38u + (uint)c.A1, (ushort)0);
                    ps.WriteU16(50u + (uint)c.A1, (ushort)c.A3);
                    // Moves to the next entry through the address word at offset 0. Here the loop
                    // count ends the loop, not a zero next pointer, so the list must hold at least
                    // as many entries as the loops consume.
                    c.A1 = ps.ReadU32(0u + (uint)c.A1);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.V1 = c.V1 + 176u;
                }
                c.V1 = c.V1 + 176u;
                // The second group is ten entries copied from 10-byte records at 0x80180000 +
                // 5480. Record bytes 0 to 3 go to entry bytes +12, +13, +24 and +25, and record
                // halfwords 4, 6 and 8 go to +8, +10 and +26. Offsets +14, +38 and +50 get the
                // constants 512, 1 and 8.
                c.A2 = 2149056512u;  // lui $a2, 0x8018
                c.A2 = c.A2 + 5480u;
                c.A0 = 0u;
                c.T1 = 512u;
                c.T0 = 1u;
                c.A3 = 8u;
                // V1 runs 8 bytes ahead of A2, so V1 - 7 through V1 - 4, V1 - 2 and V1 + 0 address
                // bytes 1 to 3 and halfwords 4, 6 and 8 of the same record. Both pointers step by
                // 10 per record.
                c.V1 = c.A2 + 8u;
                while (true) {
                    Poll(c, m);
                    c.V0 = ps.ReadU8((uint)c.A2 + 0u);
                    ps.WriteU8(12u + (uint)c.A1, (byte)c.V0);
                    c.V0 = ps.ReadU8((uint)c.V1 - 7u);
                    ps.WriteU8(13u + (uint)c.A1, (byte)c.V0);
                    c.V0 = ps.ReadU8((uint)c.V1 - 6u);
                    ps.WriteU8(24u + (uint)c.A1, (byte)c.V0);
                    c.V0 = ps.ReadU8((uint)c.V1 - 5u);
                    ps.WriteU8(25u + (uint)c.A1, (byte)c.V0);
                    c.V0 = ps.ReadU16((uint)c.V1 - 4u);
                    c.A2 = c.A2 + 10u;
                    ps.WriteU16(8u + (uint)c.A1, (ushort)c.V0);
                    c.V0 = ps.ReadU16((uint)c.V1 - 2u);
                    c.A0 = c.A0 + 1u;
                    ps.WriteU16(10u + (uint)c.A1, (ushort)c.V0);
                    c.V0 = ps.ReadU16((uint)c.V1 + 0u);
                    ps.WriteU16(14u + (uint)c.A1, (ushort)c.T1);
                    ps.WriteU16(38u + (uint)c.A1, (ushort)c.T0);
                    ps.WriteU16(50u + (uint)c.A1, (ushort)c.A3);
                    ps.WriteU16(26u + (uint)c.A1, (ushort)c.V0);
                    c.V0 = (uint)((int)c.A0 < 10 ? 1 : 0);
                    c.A1 = ps.ReadU32(0u + (uint)c.A1);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.V1 = c.V1 + 10u;
                }
                c.V1 = c.V1 + 10u;
                // The third group is four entries, with A0 = 0 to 3. Each entry gets four halfword
                // pairs at +8/+10, +20/+22, +32/+34 and +44/+46, and four byte pairs at +12/+13,
                // +24/+25, +36/+37 and +48/+49. The byte triples at +4, +16, +28 and +40 are
                // zeroed, and the byte at +7 is set to 4.
                c.A0 = 0u;
                c.T4 = 128u;
                c.T3 = 3u;
                c.T2 = 64u;
                c.T1 = 104u;
                c.T0 = 136u;
                c.A3 = 160u;
                c.A2 = 32u;
                c.V1 = 32u;
                while (true) {
                    Poll(c, m);
                    c.V0 = 4u;
                    ps.WriteU8(7u + (uint)c.A1, (byte)c.V0);
                    ps.WriteU8(36u + (uint)c.A1, (byte)0);
                    ps.WriteU8(12u + (uint)c.A1, (byte)0);
                    ps.WriteU8(48u + (uint)c.A1, (byte)c.T4);
                    // For the last entry (A0 == 3), the bytes at +24 and +48 get 64 instead of
                    // 128.
                    if (c.A0 != c.T3) {
                        ps.WriteU8(24u + (uint)c.A1, (byte)c.T4);
                    } else {
                        ps.WriteU8(24u + (uint)c.A1, (byte)c.T4);
                        ps.WriteU8(48u + (uint)c.A1, (byte)c.T2);
                        ps.WriteU8(24u + (uint)c.A1, (byte)c.T2);
                    }
                    // In each entry, +13 and +25 get A0 * 32 (0, 32, 64, 96), and +37 and +49 get
                    // V1 (32, 64, 96, 128).
                    c.V0 = c.A0 << 5;
                    ps.WriteU8(25u + (uint)c.A1, (byte)c.V0);
                    ps.WriteU8(13u + (uint)c.A1, (byte)c.V0);
                    c.V0 = c.V1;
                    ps.WriteU8(49u + (uint)c.A1, (byte)c.V0);
                    ps.WriteU8(37u + (uint)c.A1, (byte)c.V0);
                    // Offsets +8 and +32 take A2 (32, 160, 288, 416). Offsets +20 and +44 take A3,
                    // which is 128 more (160, 288, 416, 544). The last entry instead uses its +8
                    // value plus 64, giving 416 and 480.
                    c.V0 = c.A2;
                    ps.WriteU16(32u + (uint)c.A1, (ushort)c.V0);
                    ps.WriteU16(8u + (uint)c.A1, (ushort)c.V0);
                    c.V0 = c.A3;
                    ps.WriteU16(44u + (uint)c.A1, (ushort)c.V0);
                    if (c.A0 != c.T3) {
                        ps.WriteU16(20u + (uint)c.A1, (ushort)c.V0);
                    } else {
                        ps.WriteU16(20u + (uint)c.A1, (ushort)c.V0);
                        c.V0 = ps.ReadU16(8u + (uint)c.A1);
                        c.V0 = c.V0 + 64u;
                        ps.WriteU16(44u + (uint)c.A1, (ushort)c.V0);
                        ps.WriteU16(20u + (uint)c.A1, (ushort)c.V0);
                    }
                    c.A3 = c.A3 + 128u;
                    c.A2 = c.A2 + 128u;
                    c.A0 = c.A0 + 1u;
                    c.V0 = 11u;
                    ps.WriteU16(26u + (uint)c.A1, (ushort)c.V0);
                    c.V0 = 544u;
                    ps.WriteU16(14u + (uint)c.A1, (ushort)c.V0);
                    c.V0 = 2u;
                    ps.WriteU16(38u + (uint)c.A1, (ushort)c.V0);
                    c.V0 = 8u;
                    ps.WriteU16(50u + (uint)c.A1, (ushort)c.V0);
                    c.V0 = (uint)((int)c.A0 < 4 ? 1 : 0);
                    // In all four entries, +10 and +22 are 104 and +34 and +46 are 136, a span of
                    // 32 between the pairs.
                    ps.WriteU16(22u + (uint)c.A1, (ushort)c.T1);
                    ps.WriteU16(10u + (uint)c.A1, (ushort)c.T1);
                    ps.WriteU16(46u + (uint)c.A1, (ushort)c.T0);
                    ps.WriteU16(34u + (uint)c.A1, (ushort)c.T0);
                    // FadeInText and FadeOutText later step these zeroed byte triples up and down.
                    ps.WriteU8(40u + (uint)c.A1, (byte)0);
                    ps.WriteU8(28u + (uint)c.A1, (byte)0);
                    ps.WriteU8(16u + (uint)c.A1, (byte)0);
                    ps.WriteU8(4u + (uint)c.A1, (byte)0);
                    ps.WriteU8(41u + (uint)c.A1, (byte)0);
                    ps.WriteU8(29u + (uint)c.A1, (byte)0);
                    ps.WriteU8(17u + (uint)c.A1, (byte)0);
                    ps.WriteU8(5u + (uint)c.A1, (byte)0);
                    ps.WriteU8(42u + (uint)c.A1, (byte)0);
                    ps.WriteU8(30u + (uint)c.A1, (byte)0);
                    ps.WriteU8(18u + (uint)c.A1, (byte)0);
                    ps.WriteU8(6u + (uint)c.A1, (byte)0);
                    c.A1 = ps.ReadU32(0u + (uint)c.A1);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.V1 = c.V1 + 32u;
                }
                c.V1 = c.V1 + 32u;
                // A second list comes from the same routine, with A0 = 1 and A1 = 3. Its index is
                // converted with the same times-52 arithmetic and saved at 0x801c0000 - 4596 for
                // FadeOutBackground.
                c.A0 = 1u;
                c.V0 = 2147745792u;  // lui $v0, 0x8004
                c.V0 = ps.ReadU32(c.V0 - 14408u);
                c.A1 = 3u;
                c.RA = 2149254972u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.V0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V1 = c.A0 << 1;
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 << 2;
                c.A0 = 2148007936u;  // lui $a0, 0x8008
                c.A0 = c.A0 + 28652u;
                c.A1 = c.V1 + c.A0;
                c.At = 2149318656u;  // lui $at, 0x801c
                ps.WriteU16(c.At - 4596u, (ushort)c.V0);
                // A zero entry address skips the fill and only advances the step.
                if (c.A1 == 0u) {
                    c.A0 = 0u;
                    AdvanceState();
                    return;
                }
                // Fills entries until a next pointer of 0 is reached. Offset +8 gets 0, 192 and
                // 384, and +10 is 0. Offset +12 is 192 except for the third entry (A0 == 2), which
                // gets 128. Bytes +4 to +6 start at 252, which FadeOutBackground lowers by 4 per
                // frame, +38 is 4 and +50 is 53.
                c.A0 = 0u;
                c.T3 = 192u;
                c.T2 = 2u;
                c.T1 = 128u;
                c.T0 = 255u;
                c.V1 = 252u;
                c.A3 = 4u;
                c.A2 = 53u;
                c.V0 = 0u;
                while (true) {
                    Poll(c, m);
                    ps.WriteU16(8u + (uint)c.A1, (ushort)c.V0);
                    ps.WriteU16(10u + (uint)c.A1, (ushort)0);
                    if (c.A0 != c.T2) {
                        ps.WriteU8(12u + (uint)c.A1, (byte)c.T3);
                    } else {
                        ps.WriteU8(12u + (uint)c.A1, (byte)c.T3);
                        ps.WriteU8(12u + (uint)c.A1, (byte)c.T1);
                    }
                    c.V0 = c.V0 + 192u;
                    ps.WriteU8(13u + (uint)c.A1, (byte)c.T0);
                    ps.WriteU8(5u + (uint)c.A1, (byte)c.V1);
                    ps.WriteU8(6u + (uint)c.A1, (byte)c.V1);
                    ps.WriteU8(4u + (uint)c.A1, (byte)c.V1);
                    ps.WriteU16(38u + (uint)c.A1, (ushort)c.A3);
                    ps.WriteU16(50u + (uint)c.A1, (ushort)c.A2);
                    c.A1 = ps.ReadU32(0u + (uint)c.A1);
                    if (c.A1 == 0u) {
                        break;
                    }
                    c.A0 = c.A0 + 1u;
                }
                c.A0 = c.A0 + 1u;
                AdvanceState();
            }

            // Calls the fixed routine at 2149253924, then walks the first 12 entries of the list
            // saved at -4600, which are the two- and ten-entry groups. It zeroes +50 in each entry
            // whose +10 lies between -16 and 239: adding 16 and masking to 16 bits maps that range
            // to 0 to 255. For example, +10 = 21 gives 37 and is cleared, while +10 = 240 gives
            // 256 and is kept.
            void HideUpperLines() {
                c.RA = 2149255140u;
                Dispatcher.Call(c, m, 2149253924u);
                c.V0 = 2149318656u;  // lui $v0, 0x801c
                c.V0 = (uint)(short)ps.ReadU16(c.V0 - 4600u);
                c.A0 = 0u;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;  // lui $v0, 0x8008
                c.V0 = c.V0 + 28652u;
                c.A1 = c.V1 + c.V0;
                do {
                    Poll(c, m);
                    c.V0 = ps.ReadU16(10u + (uint)c.A1);
                    c.V0 = c.V0 + 16u;
                    c.V0 = c.V0 & 65535u;
                    c.V0 = c.V0 < 256u ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.A0 = c.A0 + 1u;
                    } else {
                        c.A0 = c.A0 + 1u;
                        ps.WriteU16(50u + (uint)c.A1, (ushort)0);
                    }
                    c.A1 = ps.ReadU32(0u + (uint)c.A1);
                    c.V0 = (uint)((int)c.A0 < 12 ? 1 : 0);
                } while (c.V0 != 0u);
                c.A0 = c.S0;
                c.RA = 2149255240u;
                // Destroys the entity at S0, then zeroes the halfwords -4604, -4608 and -4612 that
                // later steps use as counters. It also writes 0, 0 and 24 into two three-byte
                // groups at 0x80040000 - 13531 and 0x80050000 + 17177, which BrightenEnding later
                // zeroes. V0 still holds the step read before these writes, so the store below
                // saves step + 1.
                DestroyEntity_st0(c, m);
                c.V0 = 2147942400u;  // lui $v0, 0x8007
                c.V0 = ps.ReadU32(c.V0 + 12384u);
                c.V1 = 24u;
                c.At = 2149318656u;  // lui $at, 0x801c
                ps.WriteU16(c.At - 4604u, (ushort)0);
                c.At = 2149318656u;  // lui $at, 0x801c
                ps.WriteU16(c.At - 4608u, (ushort)0);
                c.At = 2149318656u;  // lui $at, 0x801c
                ps.WriteU16(c.At - 4612u, (ushort)0);
                c.At = 2147745792u;  // lui $at, 0x8004
                ps.WriteU8(c.At - 13531u, (byte)0);
                c.At = 2147745792u;  // lui $at, 0x8004
                ps.WriteU8(c.At - 13530u, (byte)0);
                c.At = 2147745792u;  // lui $at, 0x8004
                ps.WriteU8(c.At - 13529u, (byte)c.V1);
                c.At = 2147811328u;  // lui $at, 0x8005
                ps.WriteU8(c.At + 17177u, (byte)0);
                c.At = 2147811328u;  // lui $at, 0x8005
                ps.WriteU8(c.At + 17178u, (byte)0);
                c.At = 2147811328u;  // lui $at, 0x8005
                ps.WriteU8(c.At + 17179u, (byte)c.V1);
                c.V0 = c.V0 + 1u;
                StoreState();
            }

            // Fades the three-entry list saved at -4596. Each frame, bytes +4, +5 and +6 of every
            // entry become byte +5 minus 4, so from 252 they reach 0 after 63 frames.
            void FadeOutBackground() {
                c.V0 = 2149318656u;  // lui $v0, 0x801c
                c.V0 = (uint)(short)ps.ReadU16(c.V0 - 4596u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;  // lui $v0, 0x8008
                c.V0 = c.V0 + 28652u;
                c.A1 = c.V1 + c.V0;
                // A zero head address returns with the step unchanged.
                if (c.A1 == 0u) {
                    c.A0 = 0u;
                    return;
                }
                c.A0 = 0u;
                while (true) {
                    Poll(c, m);
                    c.V0 = ps.ReadU8(5u + (uint)c.A1);
                    c.V0 = c.V0 - 4u;
                    ps.WriteU8(5u + (uint)c.A1, (byte)c.V0);
                    ps.WriteU8(6u + (uint)c.A1, (byte)c.V0);
                    // Only the first entry (A0 == 0) is tested. Once its +4 byte is 0, the routine
                    // at 0x80040000 - 14412 is called with this list's index as A0 and the step
                    // advances. The method returns right there, so later entries are not lowered
                    // on that frame.
                    if (c.A0 != 0u) {
                        ps.WriteU8(4u + (uint)c.A1, (byte)c.V0);
                    } else {
                        ps.WriteU8(4u + (uint)c.A1, (byte)c.V0);
                        c.V0 = ps.ReadU8(4u + (uint)c.A1);
                        if (c.V0 == 0u) {
                            c.A0 = 2149318656u;  // lui $a0, 0x801c
                            c.A0 = (uint)(short)ps.ReadU16(c.A0 - 4596u);
                            c.V0 = 2147745792u;  // lui $v0, 0x8004
                            c.V0 = ps.ReadU32(c.V0 - 14412u);
                            CallAndAdvance();
                            return;
                        }
                    }
                    c.A1 = ps.ReadU32(0u + (uint)c.A1);
                    if (c.A1 == 0u) {
                        break;
                    }
                    c.A0 = c.A0 + 1u;
                }
                c.A0 = c.A0 + 1u;
            }

            // Calls the routine at 0x80040000 - 14344. A nonzero result returns and the step
            // retries next frame. A zero result calls the routine at 0x80040000 - 14372 with A0 =
            // 832 and advances the step.
            void LoadNextFile() {
                c.V0 = 2147745792u;  // lui $v0, 0x8004
                c.V0 = ps.ReadU32(c.V0 - 14344u);
                c.RA = 2149255472u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0u) {
                    c.A0 = 832u;
                    return;
                }
                c.A0 = 832u;
                c.V0 = 2147745792u;  // lui $v0, 0x8004
                c.V0 = ps.ReadU32(c.V0 - 14372u);
                CallAndAdvance();
            }

            // Calls the same routine at -14344 and advances only when it returns nonzero, the
            // opposite condition from LoadNextFile.
            void WaitForLoad() {
                c.V0 = 2147745792u;  // lui $v0, 0x8004
                c.V0 = ps.ReadU32(c.V0 - 14344u);
                c.RA = 2149255516u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0u) {
                    AdvanceState();
                }
            }

            // On each call, runs the routine at 2149257880 with A0 = S0. It then adds one to
            // halfword -4612, which counts calls since the last move, and to halfword -4604, which
            // counts calls made in this step since HideUpperLines zeroed it.
            void ScrollText() {
                c.A0 = c.S0;
                c.RA = 2149255540u;
                Dispatcher.Call(c, m, 2149257880u);
                c.V0 = 2149318656u;  // lui $v0, 0x801c
                c.V0 = ps.ReadU16(c.V0 - 4612u);
                c.V1 = 2149318656u;  // lui $v1, 0x801c
                c.V1 = ps.ReadU16(c.V1 - 4604u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 + 1u;
                c.At = 2149318656u;  // lui $at, 0x801c
                ps.WriteU16(c.At - 4612u, (ushort)c.V0);
                c.At = 2149318656u;  // lui $at, 0x801c
                ps.WriteU16(c.At - 4604u, (ushort)c.V1);
                c.V1 = 2149318656u;  // lui $v1, 0x801c
                c.V1 = ps.ReadU16(c.V1 - 4612u);
                c.V0 = 11u;
                // When -4612 reaches 11 and the move counter -4608 is below 448, -4612 resets to
                // 0, -4608 gains one and the list moves; this happens every 11th call. After 448
                // moves, nothing resets -4612 any more, so it counts on past 11.
                if (c.V1 == c.V0) {
                    c.V1 = 2149318656u;  // lui $v1, 0x801c
                    c.V1 = ps.ReadU16(c.V1 - 4608u);
                    c.V0 = c.V1 < 448u ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.V0 = c.V1 + 1u;
                    } else {
                        c.V0 = c.V1 + 1u;
                        c.A0 = 0u;
                        c.V1 = 2149318656u;  // lui $v1, 0x801c
                        c.V1 = (uint)(short)ps.ReadU16(c.V1 - 4600u);
                        c.A2 = 8u;
                        c.At = 2149318656u;  // lui $at, 0x801c
                        ps.WriteU16(c.At - 4612u, (ushort)0);
                        c.At = 2149318656u;  // lui $at, 0x801c
                        ps.WriteU16(c.At - 4608u, (ushort)c.V0);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;  // lui $v1, 0x8008
                        c.V1 = c.V1 + 28652u;
                        c.A1 = c.V0 + c.V1;
                        // Entries from index 2 onward move by one unit at +10, while the first two
                        // stay in place. Each of the 12 entries then gets +50 = 0 if its +10 lies
                        // between -144 and 240, meaning +10 + 144 masked to 16 bits is below 385,
                        // and 8 otherwise. For example, +10 = 250 gives 394, so +50 becomes 8.
                        c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
                        while (true) {
                            Poll(c, m);
                            if (c.V0 == 0u) {
                                c.V0 = ps.ReadU16(10u + (uint)c.A1);
                                c.V0 = c.V0 + 1u;
                                ps.WriteU16(10u + (uint)c.A1, (ushort)c.V0);
                            }
                            c.V0 = ps.ReadU16(10u + (uint)c.A1);
                            c.V0 = c.V0 + 144u;
                            c.V0 = c.V0 & 65535u;
                            c.V0 = c.V0 < 385u ? 1u : 0u;
                            if (c.V0 == 0u) {
                                ps.WriteU16(50u + (uint)c.A1, (ushort)c.A2);
                            } else {
                                ps.WriteU16(50u + (uint)c.A1, (ushort)0);
                            }
                            c.A1 = ps.ReadU32(0u + (uint)c.A1);
                            c.A0 = c.A0 + 1u;
                            c.V0 = (uint)((int)c.A0 < 12 ? 1 : 0);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
                        }
                        c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
                    }
                }
                c.V0 = 2149318656u;  // lui $v0, 0x801c
                c.V0 = ps.ReadU16(c.V0 - 4604u);
                // Until -4604 reaches 5297, the step repeats and only checks for a skip. After
                // that, the code hops past the first 12 entries (the do-while counts A0 from 11
                // down to 0), sets +50 = 53 on every entry after them, destroys the S0 entity, and
                // advances with the timer reset.
                c.V0 = c.V0 < 5297u ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.A0 = 11u;
                    CheckSkip();
                    return;
                }
                c.A0 = 11u;
                c.V0 = 2149318656u;  // lui $v0, 0x801c
                c.V0 = (uint)(short)ps.ReadU16(c.V0 - 4600u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;  // lui $v0, 0x8008
                c.V0 = c.V0 + 28652u;
                c.A1 = c.V1 + c.V0;
                do {
                    Poll(c, m);
                    c.A1 = ps.ReadU32((uint)c.A1 + 0u);
                    c.A0 = c.A0 - 1u;
                } while ((int)c.A0 >= 0);
                if (c.A1 == 0u) {
                    c.V0 = 53u;
                } else {
                    c.V0 = 53u;
                    do {
                        Poll(c, m);
                        ps.WriteU16(50u + (uint)c.A1, (ushort)c.V0);
                        c.A1 = ps.ReadU32(0u + (uint)c.A1);
                    } while (c.A1 != 0u);
                }
                c.A0 = c.S0;
                c.RA = 2149255896u;
                DestroyEntity_st0(c, m);
                ResetTimerAndAdvance();
            }

            // Hops 12 entries as ScrollText does, landing on the four-entry group. On each frame
            // the +40 to +42 triple rises by one, and the triples at +4, +16 and +28 take the
            // value it had before the rise. Starting from the zeroes written by SetupPrims, after
            // call n the +40 triple holds n and the others hold n - 1.
            void FadeInText() {
                c.V0 = 2149318656u;  // lui $v0, 0x801c
                c.V0 = (uint)(short)ps.ReadU16(c.V0 - 4600u);
                c.A0 = 11u;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;  // lui $v0, 0x8008
                c.V0 = c.V0 + 28652u;
                c.A1 = c.V1 + c.V0;
                do {
                    Poll(c, m);
                    c.A1 = ps.ReadU32((uint)c.A1 + 0u);
                    c.A0 = c.A0 - 1u;
                } while ((int)c.A0 >= 0);
                if (c.A1 != 0u) {
                    do {
                        Poll(c, m);
                        c.V1 = ps.ReadU8(40u + (uint)c.A1);
                        c.A0 = ps.ReadU8(42u + (uint)c.A1);
                        c.V0 = c.V1 + 1u;
                        ps.WriteU8(28u + (uint)c.A1, (byte)c.V1);
                        ps.WriteU8(16u + (uint)c.A1, (byte)c.V1);
                        ps.WriteU8(4u + (uint)c.A1, (byte)c.V1);
                        c.V1 = ps.ReadU8(41u + (uint)c.A1);
                        ps.WriteU8(40u + (uint)c.A1, (byte)c.V0);
                        ps.WriteU8(30u + (uint)c.A1, (byte)c.A0);
                        ps.WriteU8(18u + (uint)c.A1, (byte)c.A0);
                        ps.WriteU8(6u + (uint)c.A1, (byte)c.A0);
                        c.V0 = c.V1 + 1u;
                        ps.WriteU8(41u + (uint)c.A1, (byte)c.V0);
                        c.V0 = c.A0 + 1u;
                        ps.WriteU8(29u + (uint)c.A1, (byte)c.V1);
                        ps.WriteU8(17u + (uint)c.A1, (byte)c.V1);
                        ps.WriteU8(5u + (uint)c.A1, (byte)c.V1);
                        ps.WriteU8(42u + (uint)c.A1, (byte)c.V0);
                        c.A1 = ps.ReadU32(0u + (uint)c.A1);
                    } while (c.A1 != 0u);
                }
                // Timer -4608, zeroed by ResetTimerAndAdvance, goes up by one. The flag passed to
                // CheckTimer means "still below 193", so the step advances on the 193rd call with
                // the +40 triple at 193.
                c.V0 = 2149318656u;  // lui $v0, 0x801c
                c.V0 = ps.ReadU16(c.V0 - 4608u);
                c.V0 = c.V0 + 1u;
                c.At = 2149318656u;  // lui $at, 0x801c
                ps.WriteU16(c.At - 4608u, (ushort)c.V0);
                c.V0 = 2149318656u;  // lui $v0, 0x801c
                c.V0 = ps.ReadU16(c.V0 - 4608u);
                c.V0 = c.V0 < 193u ? 1u : 0u;
                CheckTimer();
            }

            // Works like FadeInText on the same four entries but counts down. The +40 triple drops
            // by one per frame (255 is added and only the low byte is kept), the other triples
            // take its previous value, and +50 is set to 4 in each entry.
            void FadeOutText() {
                c.V0 = 2149318656u;  // lui $v0, 0x801c
                c.V0 = (uint)(short)ps.ReadU16(c.V0 - 4600u);
                c.A0 = 11u;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;  // lui $v0, 0x8008
                c.V0 = c.V0 + 28652u;
                c.A1 = c.V1 + c.V0;
                do {
                    Poll(c, m);
                    c.A1 = ps.ReadU32((uint)c.A1 + 0u);
                    c.A0 = c.A0 - 1u;
                } while ((int)c.A0 >= 0);
                if (c.A1 != 0u) {
                    c.A2 = 4u;
                    do {
                        Poll(c, m);
                        c.V1 = ps.ReadU8(40u + (uint)c.A1);
                        c.A0 = ps.ReadU8(42u + (uint)c.A1);
                        c.V0 = c.V1 + 255u;
                        ps.WriteU8(28u + (uint)c.A1, (byte)c.V1);
                        ps.WriteU8(16u + (uint)c.A1, (byte)c.V1);
                        ps.WriteU8(4u + (uint)c.A1, (byte)c.V1);
                        c.V1 = ps.ReadU8(41u + (uint)c.A1);
                        ps.WriteU16(50u + (uint)c.A1, (ushort)c.A2);
                        ps.WriteU8(40u + (uint)c.A1, (byte)c.V0);
                        ps.WriteU8(30u + (uint)c.A1, (byte)c.A0);
                        ps.WriteU8(18u + (uint)c.A1, (byte)c.A0);
                        ps.WriteU8(6u + (uint)c.A1, (byte)c.A0);
                        c.V0 = c.V1 + 255u;
                        ps.WriteU8(41u + (uint)c.A1, (byte)c.V0);
                        c.V0 = c.A0 + 255u;
                        ps.WriteU8(29u + (uint)c.A1, (byte)c.V1);
                        ps.WriteU8(17u + (uint)c.A1, (byte)c.V1);
                        ps.WriteU8(5u + (uint)c.A1, (byte)c.V1);
                        ps.WriteU8(42u + (uint)c.A1, (byte)c.V0);
                        c.A1 = ps.ReadU32(0u + (uint)c.A1);
                    } while (c.A1 != 0u);
                }
                // The limit here is 65. When FadeInText ran to its limit, 65 calls take the +40
                // triple from 193 down to 128 before the step advances.
                c.V0 = 2149318656u;  // lui $v0, 0x801c
                c.V0 = ps.ReadU16(c.V0 - 4608u);
                c.V0 = c.V0 + 1u;
                c.At = 2149318656u;  // lui $at, 0x801c
                ps.WriteU16(c.At - 4608u, (ushort)c.V0);
                c.V0 = 2149318656u;  // lui $v0, 0x801c
                c.V0 = ps.ReadU16(c.V0 - 4608u);
                c.V0 = c.V0 < 65u ? 1u : 0u;
                CheckTimer();
            }

            // Counts -4608 up to 561 calls. Reaching that count, or a skip before it, sets the
            // step word to 16.
            void WaitBeforeEnd() {
                c.V0 = 2149318656u;  // lui $v0, 0x801c
                c.V0 = ps.ReadU16(c.V0 - 4608u);
                c.V0 = c.V0 + 1u;
                c.At = 2149318656u;  // lui $at, 0x801c
                ps.WriteU16(c.At - 4608u, (ushort)c.V0);
                c.V0 = 2149318656u;  // lui $v0, 0x801c
                c.V0 = ps.ReadU16(c.V0 - 4608u);
                c.V0 = c.V0 < 561u ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = 16u;
                    StoreState();
                    return;
                }
                c.V0 = 16u;
                CheckSkip();
            }

            // Calls the routine at -14372 with A0 = 130, then requests a three-entry list from the
            // -14408 routine with A0 = 1 and A1 = 3. The walk below finds the last entry of the
            // list saved at -4600, the one whose next word is 0. The new index is not saved
            // anywhere else, so later steps reach the new entries only through that list.
            void SetupEnding() {
                c.V0 = 2147745792u;  // lui $v0, 0x8004
                c.V0 = ps.ReadU32(c.V0 - 14372u);
                c.A0 = 130u;
                c.RA = 2149256488u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 1u;
                c.V0 = 2147745792u;  // lui $v0, 0x8004
                c.V0 = ps.ReadU32(c.V0 - 14408u);
                c.A1 = 3u;
                c.RA = 2149256512u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 2149318656u;  // lui $a0, 0x801c
                c.A0 = (uint)(short)ps.ReadU16(c.A0 - 4600u);
                c.V0 = c.V0 << 16;
                c.V1 = c.A0 << 1;
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 << 2;
                c.A0 = 2148007936u;  // lui $a0, 0x8008
                c.A0 = c.A0 + 28652u;
                c.A1 = c.V1 + c.A0;
                if (c.A1 == 0u) {
                    c.A0 = (uint)((int)c.V0 >> 16);
                } else {
                    c.A0 = (uint)((int)c.V0 >> 16);
                    while (true) {
                        Poll(c, m);
                        c.V0 = ps.ReadU32(0u + (uint)c.A1);
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.A1 = c.V0;
                    }
                    Poll(c, m);
                    // Computes the new index times 52 plus the pool base, the same entry address
                    // the fill below starts from. Writing it into the last entry's offset-0 word
                    // links the new list on without changing anything else in that entry.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;  // lui $v1, 0x8008
                    c.V1 = c.V1 + 28652u;
                    c.V0 = c.V0 + c.V1;
                    ps.WriteU32(0u + (uint)c.A1, c.V0);
                }
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;  // lui $v1, 0x8008
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                // Uses the same fill as SetupPrims' three-entry list, except that bytes +4 to +6
                // start at 0 and +50 is 85.
                if (c.A1 == 0u) {
                    c.A0 = 0u;
                } else {
                    c.A0 = 0u;
                    c.T2 = 192u;
                    c.T1 = 2u;
                    c.T0 = 128u;
                    c.A3 = 255u;
                    c.A2 = 4u;
                    c.V1 = 85u;
                    c.V0 = 0u;
                    while (true) {
                        Poll(c, m);
                        ps.WriteU16(8u + (uint)c.A1, (ushort)c.V0);
                        ps.WriteU16(10u + (uint)c.A1, (ushort)0);
                        if (c.A0 != c.T1) {
                            ps.WriteU8(12u + (uint)c.A1, (byte)c.T2);
                        } else {
                            ps.WriteU8(12u + (uint)c.A1, (byte)c.T2);
                            ps.WriteU8(12u + (uint)c.A1, (byte)c.T0);
                        }
                        c.V0 = c.V0 + 192u;
                        ps.WriteU8(13u + (uint)c.A1, (byte)c.A3);
                        ps.WriteU8(5u + (uint)c.A1, (byte)0);
                        ps.WriteU8(6u + (uint)c.A1, (byte)0);
                        ps.WriteU8(4u + (uint)c.A1, (byte)0);
                        ps.WriteU16(38u + (uint)c.A1, (ushort)c.A2);
                        ps.WriteU16(50u + (uint)c.A1, (ushort)c.V1);
                        c.A1 = ps.ReadU32(0u + (uint)c.A1);
                        if (c.A1 == 0u) {
                            break;
                        }
                        c.A0 = c.A0 + 1u;
                    }
                    c.A0 = c.A0 + 1u;
                }
                // Zeroes the timer and advances the step. Unlike ResetTimerAndAdvance, no skip
                // check follows.
                c.V0 = 2147942400u;  // lui $v0, 0x8007
                c.V0 = ps.ReadU32(c.V0 + 12384u);
                c.At = 2149318656u;  // lui $at, 0x801c
                ps.WriteU16(c.At - 4608u, (ushort)0);
                c.V0 = c.V0 + 1u;
                StoreState();
            }

            // Hops 16 entries (A0 counts from 15 down to 0), the 16 built by SetupPrims, to land
            // on the three appended entries. Each entry whose +4 byte is below 248 gets +4 to +6
            // raised by 8, so from 0 they reach 248 after 31 frames and then hold.
            void BrightenEnding() {
                c.V0 = 2149318656u;  // lui $v0, 0x801c
                c.V0 = (uint)(short)ps.ReadU16(c.V0 - 4600u);
                c.A0 = 15u;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;  // lui $v0, 0x8008
                c.V0 = c.V0 + 28652u;
                c.A1 = c.V1 + c.V0;
                do {
                    Poll(c, m);
                    c.A1 = ps.ReadU32((uint)c.A1 + 0u);
                    c.A0 = c.A0 - 1u;
                } while ((int)c.A0 >= 0);
                if (c.A1 != 0u) {
                    do {
                        Poll(c, m);
                        c.V0 = ps.ReadU8(4u + (uint)c.A1);
                        c.V0 = c.V0 < 248u ? 1u : 0u;
                        if (c.V0 != 0u) {
                            c.V0 = ps.ReadU8(5u + (uint)c.A1);
                            c.V0 = c.V0 + 8u;
                            ps.WriteU8(5u + (uint)c.A1, (byte)c.V0);
                            ps.WriteU8(6u + (uint)c.A1, (byte)c.V0);
                            ps.WriteU8(4u + (uint)c.A1, (byte)c.V0);
                        }
                        c.A1 = ps.ReadU32(0u + (uint)c.A1);
                    } while (c.A1 != 0u);
                }
                // The step ends on the 33rd call: the six bytes that HideUpperLines set to 0, 0
                // and 24 are all zeroed and the step advances. Before that call the method returns
                // with the step unchanged.
                c.V0 = 2149318656u;  // lui $v0, 0x801c
                c.V0 = ps.ReadU16(c.V0 - 4608u);
                c.V0 = c.V0 + 1u;
                c.At = 2149318656u;  // lui $at, 0x801c
                ps.WriteU16(c.At - 4608u, (ushort)c.V0);
                c.V0 = 2149318656u;  // lui $v0, 0x801c
                c.V0 = ps.ReadU16(c.V0 - 4608u);
                c.V0 = c.V0 < 33u ? 1u : 0u;
                if (c.V0 != 0u) {
                    return;
                }
                c.V0 = 2147942400u;  // lui $v0, 0x8007
                c.V0 = ps.ReadU32(c.V0 + 12384u);
                c.At = 2147745792u;  // lui $at, 0x8004
                ps.WriteU8(c.At - 13531u, (byte)0);
                c.At = 2147745792u;  // lui $at, 0x8004
                ps.WriteU8(c.At - 13530u, (byte)0);
                c.At = 2147745792u;  // lui $at, 0x8004
                ps.WriteU8(c.At - 13529u, (byte)0);
                c.At = 2147811328u;  // lui $at, 0x8005
                ps.WriteU8(c.At + 17177u, (byte)0);
                c.At = 2147811328u;  // lui $at, 0x8005
                ps.WriteU8(c.At + 17178u, (byte)0);
                c.At = 2147811328u;  // lui $at, 0x8005
                ps.WriteU8(c.At + 17179u, (byte)0);
                c.V0 = c.V0 + 1u;
                StoreState();
            }

            // Sets bit 1 (value 2) of the word at 0x80040000 - 13564, keeping its other bits, and
            // runs InitClutIndices. It then passes the first list's index, whose list now also
            // reaches the appended entries, to the -14412 routine that FadeOutBackground used for
            // the second list. Last it calls DestroyEntitiesFromIndex_st0 with A0 = 0 before
            // advancing.
            void ReleasePrims() {
                c.V1 = 2147745792u;  // lui $v1, 0x8004
                c.V1 = c.V1 - 13564u;
                c.V0 = ps.ReadU32(c.V1 + 0u);
                c.V0 = c.V0 | 2u;
                ps.WriteU32(c.V1 + 0u, c.V0);
                c.RA = 2149257012u;
                InitClutIndices(c, m);
                c.A0 = 2149318656u;  // lui $a0, 0x801c
                c.A0 = (uint)(short)ps.ReadU16(c.A0 - 4600u);
                c.V0 = 2147745792u;  // lui $v0, 0x8004
                c.V0 = ps.ReadU32(c.V0 - 14412u);
                c.RA = 2149257040u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0u;
                c.RA = 2149257048u;
                DestroyEntitiesFromIndex_st0(c, m);
                AdvanceState();
            }

            // Waits for the -14344 routine to return 0, then runs SetStageDisplayBuffer_st0 and
            // ClearScreen. If the word at 0x80090000 + 29856 is not 31, SetGameState_st0 gets A0 =
            // 1 and the step word is left as it is.
            void ExitStage() {
                c.V0 = 2147745792u;  // lui $v0, 0x8004
                c.V0 = ps.ReadU32(c.V0 - 14344u);
                c.RA = 2149257076u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0u) {
                    return;
                }
                c.RA = 2149257092u;
                SetStageDisplayBuffer_st0(c, m);
                c.RA = 2149257100u;
                ClearScreen(c, m);
                c.V1 = 2148073472u;  // lui $v1, 0x8009
                c.V1 = ps.ReadU32(c.V1 + 29856u);
                c.V0 = 31u;
                if (c.V1 != c.V0) {
                    c.V0 = 65u;
                    c.A0 = 1u;
                    c.RA = 2149257224u;
                    SetGameState_st0(c, m);
                    return;
                }
                // When that word is 31, it is replaced by 65, SetGameState_st0 gets A0 = 4, and
                // the step word is set to 2.
                c.V0 = 65u;
                c.At = 2148073472u;  // lui $at, 0x8009
                ps.WriteU32(c.At + 29856u, c.V0);
                c.A0 = 4u;
                c.RA = 2149257136u;
                SetGameState_st0(c, m);
                c.V0 = 2u;
                c.At = 2147942400u;  // lui $at, 0x8007
                ps.WriteU32(c.At + 12384u, c.V0);
            }
        }
    }
}
