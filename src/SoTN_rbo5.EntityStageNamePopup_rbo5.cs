/*
 * Runs one frame of a popup entity as a state machine driven by two 16-bit fields of that entity:
 * a step at +44 and a substep at +46. EntityStageNamePopup_rbo5 saves registers, keeps the entity
 * pointer in S2 for every helper, and picks Open, Show, Hold or Close by step. Each helper yields
 * a PopupExit that decides whether the frame ends with two FntPrint lines or with
 * DestroyEntity_rbo5. Open takes a chain of records, linked through their first word, out of a
 * table of 52-byte entries, and stores four group heads at +124, +136, +132 and +140; the later
 * helpers only walk from those heads and rewrite record fields. State shared through the entity is
 * a frame timer at +128 and two level counters at +144 and +146.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;


namespace Recompiled;

public static partial class SoTN_rbo5
{
    /// <summary>
    /// How a frame ends once the step handler has run; the entry method acts on this value after
    /// the dispatch.
    /// </summary>
    private enum PopupExit
    {
        /// <summary>
        /// Normal end: both FntPrint lines run, then the saved registers are reloaded.
        /// </summary>
        Print,
        /// <summary>
        /// DestroyEntity_rbo5 is called on the entity in place of the prints.
        /// </summary>
        Destroy,
        /// <summary>
        /// Returns straight out of the entry method after an unknown jump-table target was called,
        /// skipping both the prints and the reload block.
        /// </summary>
        Abandon
    }

    /// <summary>
    /// Per-frame entry with the entity pointer in A0. Step 0 tries Open and runs Show in the same
    /// call only if Open succeeds; step 1 runs Show; step 2 runs Hold; step 3 runs Close; any other
    /// step only prints.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityStageNamePopup_rbo5(CpuContext c, IMemory m)
    {
        var raw = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Reserves a 168-byte frame; RA and S0 to S4 are saved at +144 to +164 and reloaded at the
        // bottom on every exit except Abandon.
        c.SP = c.SP - 168;
        raw.WriteU32((c.SP + 152), c.S2);
        // S2 keeps the entity pointer, and every helper below reaches entity fields through c.S2,
        // so it has to be set before any of them runs.
        c.S2 = c.A0;
        raw.WriteU32((c.SP + 164), c.RA);
        raw.WriteU32((c.SP + 160), c.S4);
        raw.WriteU32((c.SP + 156), c.S3);
        raw.WriteU32((c.SP + 148), c.S1);
        raw.WriteU32((c.SP + 144), c.S0);
        c.A0 = raw.ReadU16((c.S2 + 44));
        // A2=1 is also read by StageNamePopupClose as the substep value that selects Scatter.
        c.A2 = 1;
        PopupExit exit;
        if (c.A0 == c.A2) {
            c.V0 = (((int)c.A0 < 2) ? 1U : 0);
            exit = StageNamePopupShow(c, m, raw);
        }
        else {
            c.V0 = (((int)c.A0 < 2) ? 1U : 0);
            if (c.V0 == 0) {
                // A1=2 here, and A0 (which equals 3 when Close runs), stay live into
                // StageNamePopupClose, which compares the substep against them.
                c.A1 = 2;
                if (c.A0 == c.A1) {
                    c.V0 = 3;
                    StageNamePopupHold(c, raw);
                    exit = PopupExit.Print;
                }
                else {
                    c.V0 = 3;
                    // Any step above 3 only prints.
                    if (c.A0 != c.V0) {
                        exit = PopupExit.Print;
                    }
                    else {
                        exit = StageNamePopupClose(c, m, raw);
                    }
                }
            }
            else {
                c.A1 = 2;
                // The step is a U16 below 2 and not 1 here, so this path is taken only for step 0.
                if (c.A0 != 0) {
                    exit = PopupExit.Print;
                }
                else if (StageNamePopupOpen(c, m, raw)) {
                    exit = StageNamePopupShow(c, m, raw);
                }
                else {
                    exit = PopupExit.Destroy;
                }
            }
        }
        if (exit == PopupExit.Abandon) {
            return;
        }
        if (exit == PopupExit.Destroy) {
            // DestroyEntity_rbo5 receives the entity pointer in A0.
            c.A0 = c.S2;
            c.RA = 2149317816;
            DestroyEntity_rbo5(c, m);
        }
        else {
            // The first FntPrint gets the format at base+11608 and the step; the second gets
            // base+11624 and the substep.
            c.A1 = raw.ReadU16((c.S2 + 44));
            c.A0 = 2149253120;
            c.A0 = (c.A0 + 11608);
            c.RA = 2149317844;
            SoTN_main.FntPrint(c, m);
            c.A1 = raw.ReadU16((c.S2 + 46));
            c.A0 = 2149253120;
            c.A0 = (c.A0 + 11624);
            c.RA = 2149317864;
            SoTN_main.FntPrint(c, m);
        }
        // Reloads in the reverse order of the prologue and releases the 168-byte frame.
        c.RA = raw.ReadU32((c.SP + 164));
        c.S4 = raw.ReadU32((c.SP + 160));
        c.S3 = raw.ReadU32((c.SP + 156));
        c.S2 = raw.ReadU32((c.SP + 152));
        c.S1 = raw.ReadU32((c.SP + 148));
        c.S0 = raw.ReadU32((c.SP + 144));
        c.SP = (c.SP + 168);
    }

    /// <summary>
    /// Claims the popup's records and lays them out. It returns false before any setup if either
    /// global guard is nonzero, returns false after InitializeEntity_rbo5 if the allocator gives
    /// -1, and otherwise returns true with a start timer of 32 at +128.
    /// </summary>
    private static bool StageNamePopupOpen(CpuContext c, IMemory m, PSMemory raw)
    {
        // First guard: a 32-bit global must be zero.
        c.V0 = 2148073472;
        c.V0 = raw.ReadU32((c.V0 + 30996));
        if (c.V0 != 0) {
            return false;
        }
        // Second guard: the byte that StageNamePopupShown sets to 1, so Open fails while that byte
        // stays set.
        c.V0 = 2147745792;
        c.V0 = raw.ReadU8((c.V0 - 16914));
        if (c.V0 != 0) {
            return false;
        }
        // InitializeEntity_rbo5 runs with A0 set to a fixed address.
        c.A0 = 2149056512;
        c.A0 = (c.A0 + 1000);
        c.RA = 2149314848;
        InitializeEntity_rbo5(c, m);
        c.A0 = 4;
        // Calls through a function pointer held in a global with A0=4 and A1=87. The result is
        // sign-extended from 16 bits, so a return of 0xFFFF compares equal to -1.
        c.V0 = 2147745792;
        c.V0 = raw.ReadU32((c.V0 - 14408));
        c.A1 = 87;
        c.RA = 2149314872;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (c.V0 << 16);
        c.A0 = (uint)((int)(c.V0) >> 16);
        c.V0 = uint.MaxValue;
        // -1 means no records were obtained, and the caller then destroys the entity.
        if (c.A0 == c.V0) {
            c.V0 = (c.A0 << 1);
            return false;
        }
        // Index to address: ((2a+a)<<2 + a)<<2 = 52a, added to the table base; for index 3 the
        // head is base+156.
        c.V0 = (c.A0 << 1);
        c.V0 = (c.V0 + c.A0);
        c.V0 = (c.V0 << 2);
        c.V0 = (c.V0 + c.A0);
        c.V0 = (c.V0 << 2);
        c.V1 = 2148007936;
        c.V1 = (c.V1 + 28652);
        c.S0 = (c.V0 + c.V1);
        c.V0 = raw.ReadU32((c.S2 + 52));
        c.V1 = 8388608;
        // The index goes to +100, the head pointer to +124, and bit 0x800000 is ORed into the
        // flags word at +52.
        raw.WriteU32((c.S2 + 100), c.A0);
        raw.WriteU32((c.S2 + 124), c.S0);
        c.V0 = (c.V0 | c.V1);
        if (c.S0 == 0) {
            raw.WriteU32((c.S2 + 52), c.V0);
        }
        else {
            raw.WriteU32((c.S2 + 52), c.V0);
            c.V0 = 8;
            // Walks the chain from the head to a null next pointer at +0, writing 8 to +50 of
            // every record.
            do {
                Interrupts.Poll(c, m);
                raw.WriteU16((c.S0 + 50), (ushort)c.V0);
                c.S0 = raw.ReadU32((c.S0 + 0));
            } while (c.S0 != 0);
        }
        // From the head the layout is fixed by count: records 1-4 form the +124 group, 5-6 the
        // +136 group, 7 is the +132 record, and 8-87 are the +140 strips.
        c.S0 = raw.ReadU32((c.S2 + 124));
        c.S1 = 0;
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
        // Two iterations, two records each. Both records of a pair get +10/+22=157 and
        // +34/+46=197; the first spans +8/+32=12 to +20/+44=128, the second 128 to 244. +38 is 192
        // in the first pair and 191 in the second, because S1 is subtracted before it is
        // incremented.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = (c.V0 - c.S1);
            c.S1 = (c.S1 + 1);
            c.T4 = 124;
            c.T6 = 64;
            c.T3 = 104;
            raw.WriteU16((c.S0 + 26), (ushort)c.S3);
            raw.WriteU16((c.S0 + 14), (ushort)c.T7);
            raw.WriteU8((c.S0 + 36), (byte)c.T2);
            raw.WriteU8((c.S0 + 12), (byte)c.T2);
            raw.WriteU8((c.S0 + 48), (byte)c.T1);
            raw.WriteU8((c.S0 + 24), (byte)c.T1);
            raw.WriteU8((c.S0 + 25), (byte)0);
            raw.WriteU8((c.S0 + 13), (byte)0);
            raw.WriteU8((c.S0 + 49), (byte)c.T0);
            raw.WriteU8((c.S0 + 37), (byte)c.T0);
            raw.WriteU16((c.S0 + 8), (ushort)c.A3);
            raw.WriteU16((c.S0 + 32), (ushort)c.A3);
            raw.WriteU16((c.S0 + 10), (ushort)c.A2);
            raw.WriteU16((c.S0 + 22), (ushort)c.A2);
            raw.WriteU16((c.S0 + 20), (ushort)c.A1);
            raw.WriteU16((c.S0 + 44), (ushort)c.A1);
            raw.WriteU16((c.S0 + 34), (ushort)c.A0);
            raw.WriteU16((c.S0 + 46), (ushort)c.A0);
            raw.WriteU16((c.S0 + 38), (ushort)c.V0);
            raw.WriteU16((c.S0 + 50), (ushort)c.V1);
            c.S0 = raw.ReadU32((c.S0 + 0));
            c.T5 = 244;
            raw.WriteU16((c.S0 + 26), (ushort)c.S3);
            raw.WriteU16((c.S0 + 14), (ushort)c.T7);
            raw.WriteU8((c.S0 + 36), (byte)c.V1);
            raw.WriteU8((c.S0 + 12), (byte)c.V1);
            raw.WriteU8((c.S0 + 48), (byte)c.T4);
            raw.WriteU8((c.S0 + 24), (byte)c.T4);
            raw.WriteU8((c.S0 + 25), (byte)c.T6);
            raw.WriteU8((c.S0 + 13), (byte)c.T6);
            raw.WriteU8((c.S0 + 49), (byte)c.T3);
            raw.WriteU8((c.S0 + 37), (byte)c.T3);
            raw.WriteU16((c.S0 + 8), (ushort)c.A1);
            raw.WriteU16((c.S0 + 32), (ushort)c.A1);
            raw.WriteU16((c.S0 + 10), (ushort)c.A2);
            raw.WriteU16((c.S0 + 38), (ushort)c.V0);
            // S1<2 is tested after the writes, so the loop ends once S1 reaches 2, having filled
            // records 1-4.
            c.V0 = ((c.S1 < 2) ? 1U : 0);
            raw.WriteU16((c.S0 + 22), (ushort)c.A2);
            raw.WriteU16((c.S0 + 20), (ushort)c.T5);
            raw.WriteU16((c.S0 + 44), (ushort)c.T5);
            raw.WriteU16((c.S0 + 34), (ushort)c.A0);
            raw.WriteU16((c.S0 + 46), (ushort)c.A0);
            raw.WriteU16((c.S0 + 50), (ushort)c.V1);
            c.S0 = raw.ReadU32((c.S0 + 0));
            if (c.V0 == 0) {
                break;
            }
            c.V0 = 192;
        }
        c.V0 = 192;
        c.S1 = 0;
        c.T8 = 17;
        c.S4 = 415;
        c.T2 = 17;
        c.A2 = 413;
        c.V0 = 4;
        // Record 5 becomes the +136 head of the two-record group that FadeInBanner and FadeInText
        // raise and Shown marks.
        raw.WriteU32((c.S2 + 136), c.S0);
        raw.WriteU8((c.S0 + 36), (byte)c.V0);
        raw.WriteU8((c.S0 + 12), (byte)c.V0);
        c.V0 = 120;
        c.T1 = 40;
        c.A1 = 12;
        c.A0 = 157;
        raw.WriteU8((c.S0 + 48), (byte)c.V0);
        raw.WriteU8((c.S0 + 24), (byte)c.V0);
        c.V0 = 128;
        c.V1 = 197;
        c.T0 = 191;
        c.A3 = 8;
        raw.WriteU16((c.S0 + 26), (ushort)c.T2);
        raw.WriteU16((c.S0 + 14), (ushort)c.A2);
        raw.WriteU8((c.S0 + 25), (byte)0);
        raw.WriteU8((c.S0 + 13), (byte)0);
        raw.WriteU8((c.S0 + 49), (byte)c.T1);
        raw.WriteU8((c.S0 + 37), (byte)c.T1);
        raw.WriteU16((c.S0 + 8), (ushort)c.A1);
        raw.WriteU16((c.S0 + 32), (ushort)c.A1);
        raw.WriteU16((c.S0 + 10), (ushort)c.A0);
        raw.WriteU16((c.S0 + 22), (ushort)c.A0);
        raw.WriteU16((c.S0 + 20), (ushort)c.V0);
        raw.WriteU16((c.S0 + 44), (ushort)c.V0);
        raw.WriteU16((c.S0 + 34), (ushort)c.V1);
        raw.WriteU16((c.S0 + 46), (ushort)c.V1);
        raw.WriteU16((c.S0 + 38), (ushort)c.T0);
        raw.WriteU16((c.S0 + 50), (ushort)c.A3);
        // Record 6 takes the right-half values +8=128 and +20=244, with +14=413 and +50=8 as in
        // record 5.
        c.S0 = raw.ReadU32((c.S0 + 0));
        c.T7 = 12;
        raw.WriteU16((c.S0 + 14), (ushort)c.A2);
        c.A2 = 8;
        raw.WriteU16((c.S0 + 26), (ushort)c.T2);
        raw.WriteU8((c.S0 + 36), (byte)c.A2);
        raw.WriteU8((c.S0 + 12), (byte)c.A2);
        raw.WriteU8((c.S0 + 48), (byte)c.T4);
        raw.WriteU8((c.S0 + 24), (byte)c.T4);
        raw.WriteU8((c.S0 + 25), (byte)c.T6);
        raw.WriteU8((c.S0 + 13), (byte)c.T6);
        raw.WriteU8((c.S0 + 49), (byte)c.T3);
        raw.WriteU8((c.S0 + 37), (byte)c.T3);
        raw.WriteU16((c.S0 + 8), (ushort)c.V0);
        raw.WriteU16((c.S0 + 32), (ushort)c.V0);
        raw.WriteU16((c.S0 + 10), (ushort)c.A0);
        raw.WriteU16((c.S0 + 22), (ushort)c.A0);
        raw.WriteU16((c.S0 + 20), (ushort)c.T5);
        raw.WriteU16((c.S0 + 44), (ushort)c.T5);
        raw.WriteU16((c.S0 + 34), (ushort)c.V1);
        raw.WriteU16((c.S0 + 46), (ushort)c.V1);
        raw.WriteU16((c.S0 + 38), (ushort)c.T0);
        raw.WriteU16((c.S0 + 50), (ushort)c.A3);
        c.S0 = raw.ReadU32((c.S0 + 0));
        c.S3 = 128;
        // Record 7 is stored at +132; Wait, Unfold and Shrink resize it later. Its bytes at +4 and
        // +28 are filled first, and the words at those offsets are then copied to +16 and +40.
        raw.WriteU32((c.S2 + 132), c.S0);
        raw.WriteU8((c.S0 + 12), (byte)0);
        // +12 and +24 are written and read back into V1 and A0, which later land at +36 and +48,
        // so +36 matches +12 (0) and +48 matches +24 (64).
        c.V1 = raw.ReadU8((c.S0 + 12));
        c.A3 = 4;
        raw.WriteU8((c.S0 + 24), (byte)c.T6);
        c.A0 = raw.ReadU8((c.S0 + 24));
        c.V0 = 3;
        raw.WriteU8((c.S0 + 7), (byte)c.V0);
        c.V0 = 26;
        raw.WriteU16((c.S0 + 26), (ushort)c.V0);
        c.V0 = 351;
        raw.WriteU16((c.S0 + 14), (ushort)c.V0);
        c.V0 = 192;
        raw.WriteU8((c.S0 + 13), (byte)c.V0);
        raw.WriteU8((c.S0 + 25), (byte)c.V0);
        c.V0 = 255;
        raw.WriteU8((c.S0 + 37), (byte)c.V0);
        raw.WriteU8((c.S0 + 49), (byte)c.V0);
        c.V0 = 155;
        raw.WriteU16((c.S0 + 10), (ushort)c.V0);
        raw.WriteU16((c.S0 + 22), (ushort)c.V0);
        c.V0 = 199;
        raw.WriteU16((c.S0 + 34), (ushort)c.V0);
        raw.WriteU16((c.S0 + 46), (ushort)c.V0);
        c.V0 = 16;
        raw.WriteU16((c.S0 + 8), (ushort)c.A1);
        raw.WriteU16((c.S0 + 32), (ushort)c.A1);
        raw.WriteU16((c.S0 + 20), (ushort)c.T5);
        raw.WriteU16((c.S0 + 44), (ushort)c.T5);
        raw.WriteU8((c.S0 + 4), (byte)c.V0);
        raw.WriteU8((c.S0 + 5), (byte)c.T1);
        raw.WriteU8((c.S0 + 36), (byte)c.V1);
        raw.WriteU8((c.S0 + 48), (byte)c.A0);
        raw.WriteU8((c.S0 + 6), (byte)0);
        // The word read at +4 includes bytes 4-7 written above (16, 40, 0 and the 3 at +7).
        c.V1 = raw.ReadU32((c.S0 + 4));
        c.V0 = 56;
        raw.WriteU8((c.S0 + 28), (byte)c.A2);
        raw.WriteU8((c.S0 + 29), (byte)0);
        raw.WriteU8((c.S0 + 30), (byte)c.V0);
        c.A0 = raw.ReadU32((c.S0 + 28));
        c.V0 = 176;
        raw.WriteU16((c.S0 + 38), (ushort)c.V0);
        c.V0 = 29;
        raw.WriteU16((c.S0 + 50), (ushort)c.V0);
        raw.WriteU32((c.S0 + 16), c.V1);
        raw.WriteU32((c.S0 + 40), c.A0);
        c.S0 = raw.ReadU32((c.S0 + 0));
        c.A2 = 120;
        // Record 8 is stored at +140 as the head of the 80 strips that Scatter rewrites and that
        // Dissolve and Shrink pass to StageNamePopupDissolver_rbo5.
        raw.WriteU32((c.S2 + 140), c.S0);
        c.V1 = (c.S1 + 157);
        // First 40 strips. Record i gets +10/+22=157+i and +34/+46=158+i, a span of 1, with
        // +13/+25=i, +37/+49=i+1, x from 12 to 128, and bytes 120,120,168 at +4..+6 copied as a
        // word to +16, +28 and +40. For i=5 that gives 162 and 163.
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = (c.S1 + 158);
            c.A1 = c.S1;
            c.V0 = (c.S1 + 1);
            c.S1 = c.V0;
            c.V0 = c.S1;
            raw.WriteU8((c.S0 + 49), (byte)c.V0);
            raw.WriteU8((c.S0 + 37), (byte)c.V0);
            c.V0 = 168;
            raw.WriteU16((c.S0 + 10), (ushort)c.V1);
            raw.WriteU16((c.S0 + 22), (ushort)c.V1);
            raw.WriteU8((c.S0 + 4), (byte)c.A2);
            raw.WriteU8((c.S0 + 5), (byte)c.A2);
            raw.WriteU8((c.S0 + 6), (byte)c.V0);
            c.V1 = raw.ReadU32((c.S0 + 4));
            raw.WriteU16((c.S0 + 34), (ushort)c.A0);
            raw.WriteU16((c.S0 + 46), (ushort)c.A0);
            c.A0 = raw.ReadU32((c.S0 + 4));
            raw.WriteU8((c.S0 + 25), (byte)c.A1);
            raw.WriteU8((c.S0 + 13), (byte)c.A1);
            c.A1 = raw.ReadU32((c.S0 + 4));
            c.V0 = 192;
            raw.WriteU16((c.S0 + 38), (ushort)c.V0);
            // The test uses S1 after its increment, so exactly i=0..39 are written.
            c.V0 = ((c.S1 < 40) ? 1U : 0);
            raw.WriteU16((c.S0 + 26), (ushort)c.T8);
            raw.WriteU16((c.S0 + 14), (ushort)c.S4);
            raw.WriteU16((c.S0 + 8), (ushort)c.T7);
            raw.WriteU16((c.S0 + 32), (ushort)c.T7);
            raw.WriteU16((c.S0 + 20), (ushort)c.S3);
            raw.WriteU16((c.S0 + 44), (ushort)c.S3);
            raw.WriteU8((c.S0 + 12), (byte)c.A3);
            raw.WriteU8((c.S0 + 36), (byte)c.A3);
            raw.WriteU8((c.S0 + 48), (byte)c.A2);
            raw.WriteU8((c.S0 + 24), (byte)c.A2);
            raw.WriteU16((c.S0 + 50), (ushort)c.T7);
            raw.WriteU32((c.S0 + 16), c.V1);
            raw.WriteU32((c.S0 + 28), c.A0);
            raw.WriteU32((c.S0 + 40), c.A1);
            c.S0 = raw.ReadU32((c.S0 + 0));
            if (c.V0 == 0) {
                break;
            }
            c.V1 = (c.S1 + 157);
        }
        c.V1 = (c.S1 + 157);
        c.S1 = 0;
        c.T4 = 17;
        c.T3 = 128;
        c.T2 = 244;
        c.T1 = 8;
        c.T0 = 124;
        c.A3 = 120;
        c.V1 = (c.S1 + 157);
        // Second 40 strips: the same rows 157+i to 158+i, but x from 128 to 244, +13/+25=64+i,
        // +37/+49=65+i and +50=12.
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = (c.S1 + 158);
            c.A1 = (c.S1 + 64);
            c.V0 = 415;
            raw.WriteU16((c.S0 + 14), (ushort)c.V0);
            c.V0 = 168;
            raw.WriteU16((c.S0 + 10), (ushort)c.V1);
            raw.WriteU16((c.S0 + 22), (ushort)c.V1);
            raw.WriteU8((c.S0 + 4), (byte)c.A3);
            raw.WriteU8((c.S0 + 5), (byte)c.A3);
            raw.WriteU8((c.S0 + 6), (byte)c.V0);
            c.V1 = raw.ReadU32((c.S0 + 4));
            c.A2 = (c.S1 + 65);
            raw.WriteU16((c.S0 + 34), (ushort)c.A0);
            raw.WriteU16((c.S0 + 46), (ushort)c.A0);
            c.A0 = raw.ReadU32((c.S0 + 4));
            c.S1 = (c.S1 + 1);
            raw.WriteU8((c.S0 + 25), (byte)c.A1);
            raw.WriteU8((c.S0 + 13), (byte)c.A1);
            c.A1 = raw.ReadU32((c.S0 + 4));
            c.V0 = 192;
            raw.WriteU16((c.S0 + 38), (ushort)c.V0);
            c.V0 = 12;
            raw.WriteU16((c.S0 + 50), (ushort)c.V0);
            c.V0 = ((c.S1 < 40) ? 1U : 0);
            raw.WriteU16((c.S0 + 26), (ushort)c.T4);
            raw.WriteU16((c.S0 + 8), (ushort)c.T3);
            raw.WriteU16((c.S0 + 32), (ushort)c.T3);
            raw.WriteU16((c.S0 + 20), (ushort)c.T2);
            raw.WriteU16((c.S0 + 44), (ushort)c.T2);
            raw.WriteU8((c.S0 + 12), (byte)c.T1);
            raw.WriteU8((c.S0 + 36), (byte)c.T1);
            raw.WriteU8((c.S0 + 48), (byte)c.T0);
            raw.WriteU8((c.S0 + 24), (byte)c.T0);
            raw.WriteU8((c.S0 + 49), (byte)c.A2);
            raw.WriteU8((c.S0 + 37), (byte)c.A2);
            raw.WriteU32((c.S0 + 16), c.V1);
            raw.WriteU32((c.S0 + 28), c.A0);
            raw.WriteU32((c.S0 + 40), c.A1);
            c.S0 = raw.ReadU32((c.S0 + 0));
            if (c.V0 == 0) {
                break;
            }
            c.V1 = (c.S1 + 157);
        }
        c.V1 = (c.S1 + 157);
        c.V0 = 32;
        // A timer of 32 makes Wait idle for 32 calls before record 7 is placed.
        raw.WriteU32((c.S2 + 128), c.V0);
        return true;
    }

    /// <summary>
    /// Handles step 1. Substeps 0-4 index a table of five code addresses at base+11640 (substep
    /// times 4), and each known address maps to one handler; a substep of 5 or more only prints.
    /// </summary>
    private static PopupExit StageNamePopupShow(CpuContext c, IMemory m, PSMemory raw)
    {
        c.V1 = raw.ReadU16((c.S2 + 46));
        c.V0 = ((c.V1 < 5) ? 1U : 0);
        if (c.V0 == 0) {
            c.V0 = (c.V1 << 2);
            return PopupExit.Print;
        }
        c.V0 = (c.V1 << 2);
        c.At = 2149253120;
        c.At = (c.At + c.V0);
        c.V0 = raw.ReadU32((c.At + 11640));
        // Table entries are matched as raw addresses, not by position, so an entry pointing at any
        // of these five runs that handler.
        switch (c.V0) {
            case 2149316076U:
                StageNamePopupWait(c, raw);
                break;
            case 2149316156U:
                StageNamePopupUnfold(c, raw);
                break;
            case 2149316308U:
                StageNamePopupFadeInBanner(c, m, raw);
                break;
            case 2149316452U:
                StageNamePopupFadeInText(c, m, raw);
                break;
            case 2149316828U:
                StageNamePopupShown(c, raw);
                break;
            // Any other address is called through Dispatcher, and the frame is abandoned.
            default:
                // Unrecognized call target
                Dispatcher.Call(c, m, c.V0);
                return PopupExit.Abandon;
        }
        return PopupExit.Print;
    }

    /// <summary>
    /// Substep 0. Each call with a nonzero +128 decrements it and returns. A call that finds 0
    /// collapses record 7, setting the +8/+20/+32/+44 group to 128, the +10/+22/+34/+46 group to
    /// 177 and +50 to 21, then advances the substep.
    /// </summary>
    private static void StageNamePopupWait(CpuContext c, PSMemory raw)
    {
        c.V0 = raw.ReadU32((c.S2 + 128));
        if (c.V0 == 0) {
            c.V0 = (c.V0 - 1);
        }
        else {
            c.V0 = (c.V0 - 1);
            raw.WriteU32((c.S2 + 128), c.V0);
            return;
        }
        c.S0 = raw.ReadU32((c.S2 + 132));
        c.V0 = 128;
        raw.WriteU16((c.S0 + 32), (ushort)c.V0);
        raw.WriteU16((c.S0 + 8), (ushort)c.V0);
        raw.WriteU16((c.S0 + 44), (ushort)c.V0);
        raw.WriteU16((c.S0 + 20), (ushort)c.V0);
        c.V0 = 177;
        raw.WriteU16((c.S0 + 22), (ushort)c.V0);
        raw.WriteU16((c.S0 + 10), (ushort)c.V0);
        raw.WriteU16((c.S0 + 46), (ushort)c.V0);
        raw.WriteU16((c.S0 + 34), (ushort)c.V0);
        c.V0 = 21;
        raw.WriteU16((c.S0 + 50), (ushort)c.V0);
        c.V0 = raw.ReadU16((c.S2 + 46));
        c.V0 = (c.V0 + 1);
        raw.WriteU16((c.S2 + 46), (ushort)c.V0);
    }

    /// <summary>
    /// Substep 1: grows record 7 by one step per call. A0 is set whenever either group moved, and
    /// the substep advances only on a call where neither moved.
    /// </summary>
    private static void StageNamePopupUnfold(CpuContext c, PSMemory raw)
    {
        c.S0 = raw.ReadU32((c.S2 + 132));
        c.V0 = (uint)((short)raw.ReadU16((c.S0 + 10)));
        c.V1 = c.V0;
        // While signed +10 is at least 156, +10/+22 drop by 4 and +34/+46 rise by 4; from 177 this
        // runs 6 times and ends at 153 and 201.
        c.V0 = (((int)c.V0 < 156) ? 1U : 0);
        if (c.V0 != 0) {
            c.A0 = 0;
        }
        else {
            c.A0 = 0;
            c.A0 = 1;
            c.V0 = raw.ReadU16((c.S0 + 34));
            c.V1 = (c.V1 - 4);
            raw.WriteU16((c.S0 + 10), (ushort)c.V1);
            raw.WriteU16((c.S0 + 22), (ushort)c.V1);
            c.V0 = (c.V0 + 4);
            raw.WriteU16((c.S0 + 34), (ushort)c.V0);
            raw.WriteU16((c.S0 + 46), (ushort)c.V0);
        }
        c.V0 = (uint)((short)raw.ReadU16((c.S0 + 8)));
        c.V1 = c.V0;
        // While signed +8 is at least 13, +8/+32 drop by 8 and +20/+44 rise by 8; from 128 this
        // runs 15 times and ends at 8 and 248, so the 16th call is the first with no change.
        c.V0 = (((int)c.V0 < 13) ? 1U : 0);
        if (c.V0 != 0) {
            c.V0 = (c.A0 & 255);
        }
        else {
            c.V0 = (c.A0 & 255);
            c.A0 = (c.A0 | 1);
            c.V0 = raw.ReadU16((c.S0 + 20));
            c.V1 = (c.V1 - 8);
            raw.WriteU16((c.S0 + 8), (ushort)c.V1);
            raw.WriteU16((c.S0 + 32), (ushort)c.V1);
            c.V0 = (c.V0 + 8);
            raw.WriteU16((c.S0 + 20), (ushort)c.V0);
            raw.WriteU16((c.S0 + 44), (ushort)c.V0);
            c.V0 = (c.A0 & 255);
        }
        if (c.V0 != 0) {
            return;
        }
        // Clears timer +128 and both counters +144 and +146 so that FadeInBanner counts up from 0.
        c.V0 = raw.ReadU16((c.S2 + 46));
        raw.WriteU32((c.S2 + 128), 0);
        raw.WriteU16((c.S2 + 144), (ushort)0);
        raw.WriteU16((c.S2 + 146), (ushort)0);
        c.V0 = (c.V0 + 1);
        raw.WriteU16((c.S2 + 46), (ushort)c.V0);
    }

    /// <summary>
    /// Substep 2. Raises +144 by 3 per call and advances once its signed value reaches 128; from 0
    /// that happens on the 43rd call, at 129. The low byte of +144 is written to bytes 4-6, 16-18,
    /// 28-30 and 40-42 of both +136 records, and each also gets +50=117.
    /// </summary>
    private static void StageNamePopupFadeInBanner(CpuContext c, IMemory m, PSMemory raw)
    {
        c.V0 = raw.ReadU16((c.S2 + 144));
        c.V0 = (c.V0 + 3);
        raw.WriteU16((c.S2 + 144), (ushort)c.V0);
        c.V0 = (c.V0 << 16);
        c.V0 = (uint)((int)(c.V0) >> 16);
        c.V0 = (((int)c.V0 < 128) ? 1U : 0);
        if (c.V0 != 0) {
            c.S1 = 0;
        }
        else {
            c.S1 = 0;
            c.V0 = raw.ReadU16((c.S2 + 46));
            c.V0 = (c.V0 + 1);
            raw.WriteU16((c.S2 + 46), (ushort)c.V0);
        }
        c.S0 = raw.ReadU32((c.S2 + 136));
        c.V1 = 117;
        raw.WriteU16((c.S0 + 50), (ushort)c.V1);
        // Exactly two records are written; +50 of the second is set at the bottom before it is
        // filled, and the advanced S0 is not stored.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = raw.ReadU8((c.S2 + 144));
            c.S1 = (c.S1 + 1);
            raw.WriteU8((c.S0 + 42), (byte)c.V0);
            raw.WriteU8((c.S0 + 41), (byte)c.V0);
            raw.WriteU8((c.S0 + 40), (byte)c.V0);
            raw.WriteU8((c.S0 + 30), (byte)c.V0);
            raw.WriteU8((c.S0 + 29), (byte)c.V0);
            raw.WriteU8((c.S0 + 28), (byte)c.V0);
            raw.WriteU8((c.S0 + 18), (byte)c.V0);
            raw.WriteU8((c.S0 + 17), (byte)c.V0);
            raw.WriteU8((c.S0 + 16), (byte)c.V0);
            raw.WriteU8((c.S0 + 6), (byte)c.V0);
            raw.WriteU8((c.S0 + 5), (byte)c.V0);
            raw.WriteU8((c.S0 + 4), (byte)c.V0);
            c.V0 = ((c.S1 < 2) ? 1U : 0);
            c.S0 = raw.ReadU32((c.S0 + 0));
            if (c.V0 == 0) {
                break;
            }
            raw.WriteU16((c.S0 + 50), (ushort)c.V1);
        }
    }

    /// <summary>
    /// Substep 3. Lowers +144 by 2 per call (clamped at 0) and writes it to the +136 pair with
    /// +50=53. It then derives +146 and writes it to records 1-2 of the +124 group with +50=53 and
    /// to records 3-4 with +50=21.
    /// </summary>
    private static void StageNamePopupFadeInText(CpuContext c, IMemory m, PSMemory raw)
    {
        c.V0 = raw.ReadU16((c.S2 + 144));
        c.V0 = (c.V0 - 2);
        raw.WriteU16((c.S2 + 144), (ushort)c.V0);
        c.V0 = (c.V0 << 16);
        // Shifting left by 16 and testing the sign checks bit 15, so a 16-bit result below zero is
        // clamped to 0.
        if ((int)(c.V0) >= 0) {
            c.S1 = 0;
        }
        else {
            c.S1 = 0;
            raw.WriteU16((c.S2 + 144), (ushort)0);
        }
        c.S0 = raw.ReadU32((c.S2 + 136));
        c.V1 = 53;
        do {
            Interrupts.Poll(c, m);
            raw.WriteU16((c.S0 + 50), (ushort)c.V1);
            c.V0 = raw.ReadU8((c.S2 + 144));
            c.S1 = (c.S1 + 1);
            raw.WriteU8((c.S0 + 42), (byte)c.V0);
            raw.WriteU8((c.S0 + 41), (byte)c.V0);
            raw.WriteU8((c.S0 + 40), (byte)c.V0);
            raw.WriteU8((c.S0 + 30), (byte)c.V0);
            raw.WriteU8((c.S0 + 29), (byte)c.V0);
            raw.WriteU8((c.S0 + 28), (byte)c.V0);
            raw.WriteU8((c.S0 + 18), (byte)c.V0);
            raw.WriteU8((c.S0 + 17), (byte)c.V0);
            raw.WriteU8((c.S0 + 16), (byte)c.V0);
            raw.WriteU8((c.S0 + 6), (byte)c.V0);
            raw.WriteU8((c.S0 + 5), (byte)c.V0);
            raw.WriteU8((c.S0 + 4), (byte)c.V0);
            c.V0 = ((c.S1 < 2) ? 1U : 0);
            c.S0 = raw.ReadU32((c.S0 + 0));
        } while (c.V0 != 0);
        c.V0 = (uint)((short)raw.ReadU16((c.S2 + 144)));
        // While +144 is nonzero, +146 is 128 minus +144; once +144 is 0, +146 grows by 4. From
        // 129, 64 calls take +144 to 1 and +146 to 127; the 65th clamps +144 to 0 and gives 131.
        if (c.V0 == 0) {
            c.V1 = c.V0;
            c.V0 = raw.ReadU16((c.S2 + 146));
            c.V0 = (c.V0 + 4);
        }
        else {
            c.V1 = c.V0;
            c.V0 = 128;
            c.V0 = (c.V0 - c.V1);
        }
        raw.WriteU16((c.S2 + 146), (ushort)c.V0);
        c.V0 = (uint)((short)raw.ReadU16((c.S2 + 146)));
        // Reaching 128 clamps +146 to 128 and advances the substep, so in that trace the 65th call
        // is the last.
        c.V0 = (((int)c.V0 < 128) ? 1U : 0);
        if (c.V0 != 0) {
            c.S1 = 0;
        }
        else {
            c.S1 = 0;
            c.V0 = raw.ReadU16((c.S2 + 46));
            c.V1 = 128;
            raw.WriteU16((c.S2 + 146), (ushort)c.V1);
            c.V0 = (c.V0 + 1);
            raw.WriteU16((c.S2 + 46), (ushort)c.V0);
        }
        c.S0 = raw.ReadU32((c.S2 + 124));
        c.V1 = 53;
        do {
            Interrupts.Poll(c, m);
            raw.WriteU16((c.S0 + 50), (ushort)c.V1);
            c.V0 = raw.ReadU8((c.S2 + 146));
            c.S1 = (c.S1 + 1);
            raw.WriteU8((c.S0 + 42), (byte)c.V0);
            raw.WriteU8((c.S0 + 41), (byte)c.V0);
            raw.WriteU8((c.S0 + 40), (byte)c.V0);
            raw.WriteU8((c.S0 + 30), (byte)c.V0);
            raw.WriteU8((c.S0 + 29), (byte)c.V0);
            raw.WriteU8((c.S0 + 28), (byte)c.V0);
            raw.WriteU8((c.S0 + 18), (byte)c.V0);
            raw.WriteU8((c.S0 + 17), (byte)c.V0);
            raw.WriteU8((c.S0 + 16), (byte)c.V0);
            raw.WriteU8((c.S0 + 6), (byte)c.V0);
            raw.WriteU8((c.S0 + 5), (byte)c.V0);
            raw.WriteU8((c.S0 + 4), (byte)c.V0);
            c.V0 = ((c.S1 < 2) ? 1U : 0);
            c.S0 = raw.ReadU32((c.S0 + 0));
        } while (c.V0 != 0);
        // Continues from record 3 of the +124 group, where the second loop left S0.
        c.S1 = 0;
        c.V1 = 21;
        raw.WriteU16((c.S0 + 50), (ushort)c.V1);
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = raw.ReadU8((c.S2 + 146));
            c.S1 = (c.S1 + 1);
            raw.WriteU8((c.S0 + 42), (byte)c.V0);
            raw.WriteU8((c.S0 + 41), (byte)c.V0);
            raw.WriteU8((c.S0 + 40), (byte)c.V0);
            raw.WriteU8((c.S0 + 30), (byte)c.V0);
            raw.WriteU8((c.S0 + 29), (byte)c.V0);
            raw.WriteU8((c.S0 + 28), (byte)c.V0);
            raw.WriteU8((c.S0 + 18), (byte)c.V0);
            raw.WriteU8((c.S0 + 17), (byte)c.V0);
            raw.WriteU8((c.S0 + 16), (byte)c.V0);
            raw.WriteU8((c.S0 + 6), (byte)c.V0);
            raw.WriteU8((c.S0 + 5), (byte)c.V0);
            raw.WriteU8((c.S0 + 4), (byte)c.V0);
            c.V0 = ((c.S1 < 2) ? 1U : 0);
            c.S0 = raw.ReadU32((c.S0 + 0));
            if (c.V0 == 0) {
                break;
            }
            raw.WriteU16((c.S0 + 50), (ushort)c.V1);
        }
    }

    /// <summary>
    /// Substep 4. Sets +50 of the +136 head to 8, starts a 64-call timer, moves to step 2 with
    /// substep 0, and sets the global byte that Open's second guard tests.
    /// </summary>
    private static void StageNamePopupShown(CpuContext c, PSMemory raw)
    {
        c.S0 = raw.ReadU32((c.S2 + 136));
        c.V0 = 8;
        raw.WriteU16((c.S0 + 50), (ushort)c.V0);
        c.V0 = 64;
        raw.WriteU32((c.S2 + 128), c.V0);
        c.V0 = 2;
        raw.WriteU16((c.S2 + 44), (ushort)c.V0);
        c.V0 = 1;
        raw.WriteU16((c.S2 + 46), (ushort)0);
        c.At = 2147745792;
        raw.WriteU8((c.At - 16914), (byte)c.V0);
    }

    /// <summary>
    /// Step 2. Counts +128 down by one per call; the call that reaches 0 stores it and switches to
    /// step 3, substep 0, which from 64 is the 64th call. An entry value of 0 wraps to 0xFFFFFFFF
    /// and keeps counting.
    /// </summary>
    private static void StageNamePopupHold(CpuContext c, PSMemory raw)
    {
        c.V0 = raw.ReadU32((c.S2 + 128));
        c.V0 = (c.V0 - 1);
        if (c.V0 != 0) {
            raw.WriteU32((c.S2 + 128), c.V0);
            return;
        }
        raw.WriteU32((c.S2 + 128), c.V0);
        c.V0 = 3;
        raw.WriteU16((c.S2 + 46), (ushort)0);
        raw.WriteU16((c.S2 + 44), (ushort)c.V0);
    }

    /// <summary>
    /// Step 3. Picks by substep using the A2=1, A1=2 and A0=3 that the caller left in registers:
    /// substep 0 runs FadeOutText, 1 Scatter, 2 Dissolve, 3 Shrink, and any other value only
    /// prints. Calling it from anywhere else needs those three registers set the same way.
    /// </summary>
    private static PopupExit StageNamePopupClose(CpuContext c, IMemory m, PSMemory raw)
    {
        c.V1 = raw.ReadU16((c.S2 + 46));
        if (c.V1 == c.A2) {
            c.V0 = (((int)c.V1 < 2) ? 1U : 0);
            StageNamePopupScatter(c, m, raw);
            return PopupExit.Print;
        }
        c.V0 = (((int)c.V1 < 2) ? 1U : 0);
        // V1 is a U16, so below 2 and not 1 means 0; S1 is zeroed here as FadeOutText's loop
        // counter.
        if (c.V0 != 0) {
            c.S1 = 0;
            if (c.V1 == 0) {
                StageNamePopupFadeOutText(c, m, raw);
            }
            return PopupExit.Print;
        }
        if (c.V1 == c.A1) {
            StageNamePopupDissolve(c, m, raw);
            return PopupExit.Print;
        }
        if (c.V1 != c.A0) {
            return PopupExit.Print;
        }
        return StageNamePopupShrink(c, m, raw);
    }

    /// <summary>
    /// Substep 0 of closing. Skips records 1-2 of the +124 group and writes the low byte of +146
    /// with +50=21 into records 3 and 4, then lowers +146 by 4; the write uses the value from
    /// before the decrement. From 128 the 33rd call is the first to go negative, and it clamps +146
    /// to 0 and advances.
    /// </summary>
    private static void StageNamePopupFadeOutText(CpuContext c, IMemory m, PSMemory raw)
    {
        c.S0 = raw.ReadU32((c.S2 + 124));
        c.S0 = raw.ReadU32((c.S0 + 0));
        c.V1 = 21;
        c.S0 = raw.ReadU32((c.S0 + 0));
        do {
            Interrupts.Poll(c, m);
            raw.WriteU16((c.S0 + 50), (ushort)c.V1);
            c.V0 = raw.ReadU8((c.S2 + 146));
            c.S1 = (c.S1 + 1);
            raw.WriteU8((c.S0 + 42), (byte)c.V0);
            raw.WriteU8((c.S0 + 41), (byte)c.V0);
            raw.WriteU8((c.S0 + 40), (byte)c.V0);
            raw.WriteU8((c.S0 + 30), (byte)c.V0);
            raw.WriteU8((c.S0 + 29), (byte)c.V0);
            raw.WriteU8((c.S0 + 28), (byte)c.V0);
            raw.WriteU8((c.S0 + 18), (byte)c.V0);
            raw.WriteU8((c.S0 + 17), (byte)c.V0);
            raw.WriteU8((c.S0 + 16), (byte)c.V0);
            raw.WriteU8((c.S0 + 6), (byte)c.V0);
            raw.WriteU8((c.S0 + 5), (byte)c.V0);
            raw.WriteU8((c.S0 + 4), (byte)c.V0);
            c.V0 = (((int)c.S1 < 2) ? 1U : 0);
            c.S0 = raw.ReadU32((c.S0 + 0));
        } while (c.V0 != 0);
        c.V0 = raw.ReadU16((c.S2 + 146));
        c.V0 = (c.V0 - 4);
        raw.WriteU16((c.S2 + 146), (ushort)c.V0);
        c.V0 = (c.V0 << 16);
        if ((int)(c.V0) >= 0) {
            return;
        }
        c.V0 = raw.ReadU16((c.S2 + 46));
        raw.WriteU16((c.S2 + 146), (ushort)0);
        c.V0 = (c.V0 + 1);
        raw.WriteU16((c.S2 + 46), (ushort)c.V0);
    }

    /// <summary>
    /// Substep 1, which runs for one call only. Sets +50=8 on the first four +124 records, then
    /// makes four 20-record passes over the +140 strips (forward, backward, forward, backward) so
    /// that each of the 80 is rewritten once, and finally sets a 112-call timer and advances.
    /// </summary>
    private static void StageNamePopupScatter(CpuContext c, IMemory m, PSMemory raw)
    {
        c.S0 = raw.ReadU32((c.S2 + 124));
        c.S1 = 0;
        c.V1 = 8;
        // S1 starts at 1 and the test S1<4 comes before the write, so records are written for
        // S1=1..4.
        c.S1 = (c.S1 + 1);
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = (((int)c.S1 < 4) ? 1U : 0);
            raw.WriteU16((c.S0 + 50), (ushort)c.V1);
            c.S0 = raw.ReadU32((c.S0 + 0));
            if (c.V0 == 0) {
                break;
            }
            c.S1 = (c.S1 + 1);
        }
        c.S1 = (c.S1 + 1);
        c.S0 = raw.ReadU32((c.S2 + 140));
        // Each pass continues from the S0 the previous one left, and each passes its own value to
        // load into RA before Random_rbo5.
        StageNamePopupScatterForward(c, m, raw, 2149317224);
        StageNamePopupScatterBackward(c, m, raw, 2149317328);
        StageNamePopupScatterForward(c, m, raw, 2149317428);
        StageNamePopupScatterBackward(c, m, raw, 2149317532);
        c.V0 = raw.ReadU16((c.S2 + 46));
        c.V1 = 112;
        raw.WriteU32((c.S2 + 128), c.V1);
        c.V0 = (c.V0 + 1);
        raw.WriteU16((c.S2 + 46), (ushort)c.V0);
    }

    /// <summary>
    /// Rewrites 20 consecutive records from S0. It sets bytes 4-6 to 128, copies that word to +16,
    /// +28 and +40, then overwrites bytes +19 with 4i, +31 with Random_rbo5 &amp; 3 and +43 with 0,
    /// and sets +50=53. For i=5, +19 is 20; S0 ends one past the last record.
    /// </summary>
    private static void StageNamePopupScatterForward(CpuContext c, IMemory m, PSMemory raw, uint returnAddress)
    {
        c.S1 = 0;
        c.S3 = 128;
        c.S4 = 53;
        c.A1 = (c.S1 << 2);
        while (true) {
            Interrupts.Poll(c, m);
            raw.WriteU8((c.S0 + 4), (byte)c.S3);
            raw.WriteU8((c.S0 + 5), (byte)c.S3);
            raw.WriteU8((c.S0 + 6), (byte)c.S3);
            c.V0 = raw.ReadU32((c.S0 + 4));
            c.V1 = raw.ReadU32((c.S0 + 4));
            c.A0 = raw.ReadU32((c.S0 + 4));
            c.S1 = (c.S1 + 1);
            raw.WriteU32((c.S0 + 16), c.V0);
            raw.WriteU32((c.S0 + 28), c.V1);
            raw.WriteU32((c.S0 + 40), c.A0);
            raw.WriteU8((c.S0 + 19), (byte)c.A1);
            c.RA = returnAddress;
            Random_rbo5(c, m);
            c.V0 = (c.V0 & 3);
            raw.WriteU8((c.S0 + 31), (byte)c.V0);
            c.V0 = (((int)c.S1 < 20) ? 1U : 0);
            raw.WriteU8((c.S0 + 43), (byte)0);
            raw.WriteU16((c.S0 + 50), (ushort)c.S4);
            c.S0 = raw.ReadU32((c.S0 + 0));
            if (c.V0 == 0) {
                break;
            }
            c.A1 = (c.S1 << 2);
        }
        c.A1 = (c.S1 << 2);
    }

    /// <summary>
    /// Same as ScatterForward, except that +19 counts down: for record i it is -(20-i)*4 truncated
    /// to a byte, so i=0 gives -80, stored as 176, and i=19 gives -4, stored as 252.
    /// </summary>
    private static void StageNamePopupScatterBackward(CpuContext c, IMemory m, PSMemory raw, uint returnAddress)
    {
        c.S1 = 0;
        c.S3 = 128;
        c.V0 = 20;
        while (true) {
            Interrupts.Poll(c, m);
            // V0 is reset to 20 at the loop bottom, so this is 20 minus the index before its
            // increment.
            c.V0 = (c.V0 - c.S1);
            c.S1 = (c.S1 + 1);
            c.V0 = (c.V0 << 2);
            raw.WriteU8((c.S0 + 4), (byte)c.S3);
            raw.WriteU8((c.S0 + 5), (byte)c.S3);
            raw.WriteU8((c.S0 + 6), (byte)c.S3);
            c.V1 = raw.ReadU32((c.S0 + 4));
            c.A0 = raw.ReadU32((c.S0 + 4));
            c.A1 = raw.ReadU32((c.S0 + 4));
            c.V0 = (0 - c.V0);
            raw.WriteU32((c.S0 + 16), c.V1);
            raw.WriteU32((c.S0 + 28), c.A0);
            raw.WriteU32((c.S0 + 40), c.A1);
            raw.WriteU8((c.S0 + 19), (byte)c.V0);
            c.RA = returnAddress;
            Random_rbo5(c, m);
            c.V0 = (c.V0 & 3);
            raw.WriteU8((c.S0 + 31), (byte)c.V0);
            c.V0 = 53;
            raw.WriteU16((c.S0 + 50), (ushort)c.V0);
            c.V0 = (((int)c.S1 < 20) ? 1U : 0);
            raw.WriteU8((c.S0 + 43), (byte)0);
            c.S0 = raw.ReadU32((c.S0 + 0));
            if (c.V0 == 0) {
                break;
            }
            c.V0 = 20;
        }
        c.V0 = 20;
    }

    /// <summary>
    /// Substep 2. Calls StageNamePopupDissolver_rbo5 with A0 set to each record from the +140 head
    /// up to a null next pointer, so any records after the 80 strips are included. It then counts
    /// +128 down; from 112, the 112th call advances to substep 3.
    /// </summary>
    private static void StageNamePopupDissolve(CpuContext c, IMemory m, PSMemory raw)
    {
        c.S0 = raw.ReadU32((c.S2 + 140));
        if (c.S0 != 0) {
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149317608;
                StageNamePopupDissolver_rbo5(c, m);
                c.S0 = raw.ReadU32((c.S0 + 0));
            } while (c.S0 != 0);
        }
        c.V0 = raw.ReadU32((c.S2 + 128));
        c.V0 = (c.V0 - 1);
        if (c.V0 != 0) {
            raw.WriteU32((c.S2 + 128), c.V0);
            return;
        }
        raw.WriteU32((c.S2 + 128), c.V0);
        c.V0 = raw.ReadU16((c.S2 + 46));
        c.V0 = (c.V0 + 1);
        raw.WriteU16((c.S2 + 46), (ushort)c.V0);
    }

    /// <summary>
    /// Substep 3. Runs the same dissolver walk, then squeezes record 7: +10/+22 rise by 2 and
    /// +34/+46 fall by 2, while +8/+32 fall by 2 and +20/+44 rise by 2. From Unfold's 153 and 201
    /// the gap closes by 4 per call: after 12 calls both are 177, which still prints, and the 13th
    /// gives 179 against 175 and returns Destroy.
    /// </summary>
    private static PopupExit StageNamePopupShrink(CpuContext c, IMemory m, PSMemory raw)
    {
        c.S0 = raw.ReadU32((c.S2 + 140));
        if (c.S0 != 0) {
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149317688;
                StageNamePopupDissolver_rbo5(c, m);
                c.S0 = raw.ReadU32((c.S0 + 0));
            } while (c.S0 != 0);
        }
        c.S0 = raw.ReadU32((c.S2 + 132));
        c.V0 = raw.ReadU16((c.S0 + 10));
        c.V1 = raw.ReadU16((c.S0 + 8));
        c.V0 = (c.V0 + 2);
        raw.WriteU16((c.S0 + 10), (ushort)c.V0);
        raw.WriteU16((c.S0 + 22), (ushort)c.V0);
        c.V0 = raw.ReadU16((c.S0 + 34));
        c.V1 = (c.V1 - 2);
        raw.WriteU16((c.S0 + 8), (ushort)c.V1);
        c.V1 = raw.ReadU16((c.S0 + 32));
        // The comparison reads the values just written, so the destroy test applies to this call's
        // move.
        c.A0 = (uint)((short)raw.ReadU16((c.S0 + 10)));
        c.V0 = (c.V0 - 2);
        raw.WriteU16((c.S0 + 34), (ushort)c.V0);
        raw.WriteU16((c.S0 + 46), (ushort)c.V0);
        c.V0 = raw.ReadU16((c.S0 + 20));
        c.V1 = (c.V1 - 2);
        raw.WriteU16((c.S0 + 32), (ushort)c.V1);
        c.V1 = (uint)((short)raw.ReadU16((c.S0 + 34)));
        c.V0 = (c.V0 + 2);
        raw.WriteU16((c.S0 + 20), (ushort)c.V0);
        c.V0 = raw.ReadU16((c.S0 + 44));
        c.V1 = (((int)(c.V1) < (int)(c.A0)) ? 1U : 0);
        c.V0 = (c.V0 + 2);
        // +44 is written on both paths; only the returned exit differs.
        if (c.V1 == 0) {
            raw.WriteU16((c.S0 + 44), (ushort)c.V0);
            return PopupExit.Print;
        }
        raw.WriteU16((c.S0 + 44), (ushort)c.V0);
        return PopupExit.Destroy;
    }
}
