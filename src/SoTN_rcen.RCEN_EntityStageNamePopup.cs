/*
 * Runs one frame of a state machine for the entity whose base address arrives in A0. The method
 * keeps that base in S2 and reads and writes emulated memory at fixed offsets from it through
 * PSMemory. The halfword at +44 selects the outer step, the halfword at +46 an inner step, the
 * word at +128 is a frame countdown, and the halfwords at +144 and +146 are levels copied into
 * record bytes. Step 0 obtains one chain of 52-byte records, fills it, and stores pointers into it
 * at +124, +132, +136 and +140; later steps animate those records, calling
 * RCEN_StageNamePopupDissolver and a fixed routine on each one. Every frame ends either in
 * DestroyEntity_rcen or in two SoTN_main.FntPrint calls, followed by restoring the saved
 * registers.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rcen
{
    /// <summary>
    /// NoInlining stops the JIT from folding this large method into its callers, so it always runs
    /// as its own call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_EntityStageNamePopup(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is not a PSMemory. Every memory access below
        // goes through mem, while m is only passed on to the calls.
        PSMemory mem = (PSMemory)m;

        // Reserves 168 bytes below SP and saves RA and S0 to S4 in the top 24 bytes (SP+144 to
        // SP+164). The epilogue reloads them from the same slots, so the offsets here and at the
        // end must stay matched.
        c.SP -= 168;
        mem.WriteU32(c.SP + 152, c.S2);
        // S2 holds the entity base for the rest of the method, so every "+offset" in these
        // comments is relative to it. A0 is free to be reused from here on.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 164, c.RA);
        mem.WriteU32(c.SP + 160, c.S4);
        mem.WriteU32(c.SP + 156, c.S3);
        mem.WriteU32(c.SP + 148, c.S1);
        mem.WriteU32(c.SP + 144, c.S0);
        // The halfword at +44 picks the path. 1 goes straight to the inner-step table, 0 runs
        // setup, 2 counts down and 3 runs the fade and dissolve inner steps. Any larger value
        // changes nothing and falls through to the printing at the end.
        c.A0 = mem.ReadU16(c.S2 + 44);
        c.A2 = 1;
        // runStep sends control to the jump-table section after the branches, and destroy sends it
        // to DestroyEntity_rcen instead of the printing. Both start false, so any path that sets
        // neither only prints.
        bool runStep = false;
        bool destroy = false;
        if (c.A0 == c.A2)
        {
            c.V0 = (((c.A0) < (2)) ? 1u : 0);
            runStep = true;
        }
        else
        {
            c.V0 = (((c.A0) < (2)) ? 1u : 0);
            if (c.V0 != 0)
            {
                c.A1 = 2;
                // A0 is unsigned, below 2 and not 1 on reaching this test, so it always holds
                // here. This is the step 0 setup path.
                if (c.A0 == 0)
                {
                    // Setup is abandoned and the entity destroyed whenever the word at this fixed
                    // address is nonzero.
                    c.V0 = 2148073472;
                    c.V0 = mem.ReadU32(c.V0 + 30996);
                    if (c.V0 != 0)
                    {
                        destroy = true;
                    }
                    else
                    {
                        c.V0 = 2147745792;
                        // This byte is the same one the last inner-step case sets to 1 (2147745792
                        // - 16914 in both places). Once that case has run, every later step 0
                        // destroys the entity before doing anything else.
                        c.V0 = mem.ReadU8(c.V0 - 16914);
                        if (c.V0 != 0)
                        {
                            destroy = true;
                        }
                        else
                        {
                            // Calls a fixed routine with A0 set to a fixed address plus 1320.
                            // Nothing it returns is read, because A0 and V0 are both reloaded
                            // right after.
                            c.A0 = 2149056512;
                            c.A0 = c.A0 + 1320;
                            // RA gets a fixed value before each call. RA was saved at SP+164 on
                            // entry and is reloaded at the end, so these writes last only until
                            // the epilogue.
                            c.RA = 2149227688;
                            Dispatcher.Call(c, m, 2149205396);
                            // Calls the routine whose address is stored at a fixed location, with
                            // A0 = 4 and A1 = 87. The 87 equals the number of records this setup
                            // then fills: 4 + 2 + 1 in the fixed part plus 2 × 40 strips.
                            c.A0 = 4;
                            c.V0 = 2147745792;
                            c.V0 = mem.ReadU32(c.V0 - 14408);
                            c.A1 = 87;
                            c.RA = 2149227712;
                            Dispatcher.Call(c, m, c.V0);
                            // Keeps only the low 16 bits of the result and sign-extends them, so a
                            // returned 0xFFFF compares equal to 4294967295 (-1) and leads to
                            // destroy rather than setup.
                            c.V0 = c.V0 << 16;
                            c.A0 = (uint)(((int)c.V0) >> 16);
                            c.V0 = 4294967295;
                            if (c.A0 == c.V0)
                            {
                                c.V0 = c.A0 << 1;
                                destroy = true;
                            }
                            else
                            {
                                // Builds 52 × index from shifts and adds: 2a + a = 3a, × 4 = 12a,
                                // + a = 13a, × 4 = 52a. With index 3 this is 156, so S0 lands 156
                                // bytes past the table base formed in V1, and records sit 52 bytes
                                // apart.
                                c.V0 = c.A0 << 1;
                                c.V0 = c.V0 + c.A0;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.A0;
                                c.V0 = c.V0 << 2;
                                c.V1 = 2148007936;
                                c.V1 = c.V1 + 28652;
                                c.S0 = c.V0 + c.V1;
                                // +100 keeps the returned index and +124 the first record. The
                                // word at +52 gets 8388608 (bit 23) ORed in, and both branches
                                // below store it.
                                c.V0 = mem.ReadU32(c.S2 + 52);
                                c.V1 = 8388608;
                                mem.WriteU32(c.S2 + 100, c.A0);
                                mem.WriteU32(c.S2 + 124, c.S0);
                                c.V0 = c.V0 | c.V1;
                                // A zero first address skips the walk. Otherwise each record
                                // reached by following first-word links, up to a zero link, gets 8
                                // in its halfword at +50.
                                if (c.S0 == 0)
                                {
                                    mem.WriteU32(c.S2 + 52, c.V0);
                                }
                                else
                                {
                                    mem.WriteU32(c.S2 + 52, c.V0);
                                    c.V0 = 8;
                                    do
                                    {
                                        // Every loop in this method calls
                                        // ZalriVel.Runtime.Interrupts.Poll at the top of each
                                        // pass, before touching records.
                                        ZalriVel.Runtime.Interrupts.Poll(c, m);

                                        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                                        c.S0 = mem.ReadU32(c.S0);
                                    } while (c.S0 != 0);
                                }
                                // Restarts from the head to fill records. T4, T6, T3 and T5 are
                                // set inside the next loop but read after it exits; that works
                                // only because the loop body always runs at least once.
                                c.S0 = mem.ReadU32(c.S2 + 124);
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

                                // Runs twice (S1 = 0, then 1) and fills two records per pass, four
                                // in all. V0 is reset to 192 before each repeat, so +38 gets 192 -
                                // S1: 192 on the first pass and 191 on the second.
                                while (true)
                                {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.V0 = c.V0 - c.S1;
                                    c.S1 = c.S1 + 1;
                                    c.T4 = 124;
                                    c.T6 = 64;
                                    c.T3 = 104;
                                    // Pairs (+8,+10), (+20,+22), (+32,+34) and (+44,+46) receive
                                    // (12,157), (128,157), (12,197) and (128,197), the corners of
                                    // a 116 × 40 box. The second record of the pass gets the box
                                    // from 128 to 244 across with the same rows.
                                    mem.WriteU16(c.S0 + 26, (ushort)c.S3);
                                    mem.WriteU16(c.S0 + 14, (ushort)c.T7);
                                    mem.WriteU8(c.S0 + 36, (byte)c.T2);
                                    mem.WriteU8(c.S0 + 12, (byte)c.T2);
                                    mem.WriteU8(c.S0 + 48, (byte)c.T1);
                                    mem.WriteU8(c.S0 + 24, (byte)c.T1);
                                    mem.WriteU8(c.S0 + 25, (byte)0);
                                    mem.WriteU8(c.S0 + 13, (byte)0);
                                    mem.WriteU8(c.S0 + 49, (byte)c.T0);
                                    mem.WriteU8(c.S0 + 37, (byte)c.T0);
                                    mem.WriteU16(c.S0 + 8, (ushort)c.A3);
                                    mem.WriteU16(c.S0 + 32, (ushort)c.A3);
                                    mem.WriteU16(c.S0 + 10, (ushort)c.A2);
                                    mem.WriteU16(c.S0 + 22, (ushort)c.A2);
                                    mem.WriteU16(c.S0 + 20, (ushort)c.A1);
                                    mem.WriteU16(c.S0 + 44, (ushort)c.A1);
                                    mem.WriteU16(c.S0 + 34, (ushort)c.A0);
                                    mem.WriteU16(c.S0 + 46, (ushort)c.A0);
                                    mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                                    mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                                    c.S0 = mem.ReadU32(c.S0);
                                    c.T5 = 244;
                                    // The second record reuses V0 (192 - S1) for +38 before the
                                    // loop test overwrites V0 a few lines down, so that write must
                                    // stay ahead of the comparison.
                                    mem.WriteU16(c.S0 + 26, (ushort)c.S3);
                                    mem.WriteU16(c.S0 + 14, (ushort)c.T7);
                                    mem.WriteU8(c.S0 + 36, (byte)c.V1);
                                    mem.WriteU8(c.S0 + 12, (byte)c.V1);
                                    mem.WriteU8(c.S0 + 48, (byte)c.T4);
                                    mem.WriteU8(c.S0 + 24, (byte)c.T4);
                                    mem.WriteU8(c.S0 + 25, (byte)c.T6);
                                    mem.WriteU8(c.S0 + 13, (byte)c.T6);
                                    mem.WriteU8(c.S0 + 49, (byte)c.T3);
                                    mem.WriteU8(c.S0 + 37, (byte)c.T3);
                                    mem.WriteU16(c.S0 + 8, (ushort)c.A1);
                                    mem.WriteU16(c.S0 + 32, (ushort)c.A1);
                                    mem.WriteU16(c.S0 + 10, (ushort)c.A2);
                                    mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                                    // The test uses the incremented S1: after pass 0 it is 1 and
                                    // the loop repeats; after pass 1 it is 2 and the loop stops.
                                    c.V0 = (((c.S1) < (2)) ? 1u : 0);
                                    mem.WriteU16(c.S0 + 22, (ushort)c.A2);
                                    mem.WriteU16(c.S0 + 20, (ushort)c.T5);
                                    mem.WriteU16(c.S0 + 44, (ushort)c.T5);
                                    mem.WriteU16(c.S0 + 34, (ushort)c.A0);
                                    mem.WriteU16(c.S0 + 46, (ushort)c.A0);
                                    mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                                    c.S0 = mem.ReadU32(c.S0);
                                    if (c.V0 == 0)
                                        break;
                                    c.V0 = 192;
                                }
                                // The fifth and sixth records follow the same left/right pattern
                                // (12–128 and 128–244 across, 157–197 down), but with 413 in +14
                                // and 191 in +38.
                                c.V0 = 192;
                                c.S1 = 0;
                                c.T8 = 17;
                                c.S4 = 415;
                                c.T2 = 17;
                                c.A2 = 413;
                                c.V0 = 4;
                                // +136 remembers the fifth record. The inner-step cases driven by
                                // +144 write into it and the record after it.
                                mem.WriteU32(c.S2 + 136, c.S0);
                                mem.WriteU8(c.S0 + 36, (byte)c.V0);
                                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 120;
                                c.T1 = 40;
                                c.A1 = 12;
                                c.A0 = 157;
                                mem.WriteU8(c.S0 + 48, (byte)c.V0);
                                mem.WriteU8(c.S0 + 24, (byte)c.V0);
                                c.V0 = 128;
                                c.V1 = 197;
                                c.T0 = 191;
                                c.A3 = 8;
                                mem.WriteU16(c.S0 + 26, (ushort)c.T2);
                                mem.WriteU16(c.S0 + 14, (ushort)c.A2);
                                mem.WriteU8(c.S0 + 25, (byte)0);
                                mem.WriteU8(c.S0 + 13, (byte)0);
                                mem.WriteU8(c.S0 + 49, (byte)c.T1);
                                mem.WriteU8(c.S0 + 37, (byte)c.T1);
                                mem.WriteU16(c.S0 + 8, (ushort)c.A1);
                                mem.WriteU16(c.S0 + 32, (ushort)c.A1);
                                mem.WriteU16(c.S0 + 10, (ushort)c.A0);
                                mem.WriteU16(c.S0 + 22, (ushort)c.A0);
                                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 34, (ushort)c.V1);
                                mem.WriteU16(c.S0 + 46, (ushort)c.V1);
                                mem.WriteU16(c.S0 + 38, (ushort)c.T0);
                                mem.WriteU16(c.S0 + 50, (ushort)c.A3);
                                c.S0 = mem.ReadU32(c.S0);
                                // T7 becomes 12 here and stays 12 through both strip loops, where
                                // it supplies +8/+32 in the first loop and +50 in the first loop.
                                c.T7 = 12;
                                mem.WriteU16(c.S0 + 14, (ushort)c.A2);
                                c.A2 = 8;
                                mem.WriteU16(c.S0 + 26, (ushort)c.T2);
                                mem.WriteU8(c.S0 + 36, (byte)c.A2);
                                mem.WriteU8(c.S0 + 12, (byte)c.A2);
                                mem.WriteU8(c.S0 + 48, (byte)c.T4);
                                mem.WriteU8(c.S0 + 24, (byte)c.T4);
                                mem.WriteU8(c.S0 + 25, (byte)c.T6);
                                mem.WriteU8(c.S0 + 13, (byte)c.T6);
                                mem.WriteU8(c.S0 + 49, (byte)c.T3);
                                mem.WriteU8(c.S0 + 37, (byte)c.T3);
                                mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 10, (ushort)c.A0);
                                mem.WriteU16(c.S0 + 22, (ushort)c.A0);
                                mem.WriteU16(c.S0 + 20, (ushort)c.T5);
                                mem.WriteU16(c.S0 + 44, (ushort)c.T5);
                                mem.WriteU16(c.S0 + 34, (ushort)c.V1);
                                mem.WriteU16(c.S0 + 46, (ushort)c.V1);
                                mem.WriteU16(c.S0 + 38, (ushort)c.T0);
                                mem.WriteU16(c.S0 + 50, (ushort)c.A3);
                                c.S0 = mem.ReadU32(c.S0);
                                // The seventh record, kept at +132, spans 12 to 244 across and 155
                                // to 199 down. The growth, collapse and shrink steps later move
                                // exactly these edge halfwords.
                                c.S3 = 128;
                                mem.WriteU32(c.S2 + 132, c.S0);
                                mem.WriteU8(c.S0 + 12, (byte)0);
                                // Bytes are written and then read back. +12 is zeroed and reread
                                // into V1 (0), and +24 is set to 64 and reread into A0, so +36
                                // ends as 0 and +48 as 64.
                                c.V1 = mem.ReadU8(c.S0 + 12);
                                c.A3 = 4;
                                mem.WriteU8(c.S0 + 24, (byte)c.T6);
                                c.A0 = mem.ReadU8(c.S0 + 24);
                                c.V0 = 3;
                                mem.WriteU8(c.S0 + 7, (byte)c.V0);
                                c.V0 = 26;
                                mem.WriteU16(c.S0 + 26, (ushort)c.V0);
                                c.V0 = 351;
                                mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                                c.V0 = 192;
                                mem.WriteU8(c.S0 + 13, (byte)c.V0);
                                mem.WriteU8(c.S0 + 25, (byte)c.V0);
                                c.V0 = 255;
                                mem.WriteU8(c.S0 + 37, (byte)c.V0);
                                mem.WriteU8(c.S0 + 49, (byte)c.V0);
                                c.V0 = 155;
                                mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                                c.V0 = 199;
                                mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                                c.V0 = 16;
                                mem.WriteU16(c.S0 + 8, (ushort)c.A1);
                                mem.WriteU16(c.S0 + 32, (ushort)c.A1);
                                mem.WriteU16(c.S0 + 20, (ushort)c.T5);
                                mem.WriteU16(c.S0 + 44, (ushort)c.T5);
                                // Bytes +4, +5 and +6 become 16, 40 and 0. The whole word at +4,
                                // including the 3 stored at +7, is then read into V1 and copied to
                                // +16. The word at +28 (8, 0, 56 in its low bytes) is copied to
                                // +40. The reads must come after the byte writes.
                                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                                mem.WriteU8(c.S0 + 5, (byte)c.T1);
                                mem.WriteU8(c.S0 + 36, (byte)c.V1);
                                mem.WriteU8(c.S0 + 48, (byte)c.A0);
                                mem.WriteU8(c.S0 + 6, (byte)0);
                                c.V1 = mem.ReadU32(c.S0 + 4);
                                c.V0 = 56;
                                mem.WriteU8(c.S0 + 28, (byte)c.A2);
                                mem.WriteU8(c.S0 + 29, (byte)0);
                                mem.WriteU8(c.S0 + 30, (byte)c.V0);
                                c.A0 = mem.ReadU32(c.S0 + 28);
                                c.V0 = 176;
                                mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                                c.V0 = 29;
                                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                                mem.WriteU32(c.S0 + 16, c.V1);
                                mem.WriteU32(c.S0 + 40, c.A0);
                                c.S0 = mem.ReadU32(c.S0);
                                c.A2 = 120;
                                // +140 points at the first of the 80 strip records that follow.
                                // The dissolve steps walk from here until a zero link.
                                mem.WriteU32(c.S2 + 140, c.S0);
                                c.V1 = c.S1 + 157;

                                // Forty one-row strips for the left half. Pass i (S1 before the
                                // increment) covers rows 157+i to 158+i in +10/+22 and +34/+46,
                                // and 12 to 128 across, with i in bytes +13/+25 and i+1 in
                                // +37/+49. Pass 0 covers rows 157–158; pass 39 covers rows
                                // 196–197.
                                while (true)
                                {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.A0 = c.S1 + 158;
                                    c.A1 = c.S1;
                                    c.V0 = c.S1 + 1;
                                    c.S1 = c.V0;
                                    c.V0 = c.S1;
                                    mem.WriteU8(c.S0 + 49, (byte)c.V0);
                                    mem.WriteU8(c.S0 + 37, (byte)c.V0);
                                    c.V0 = 168;
                                    mem.WriteU16(c.S0 + 10, (ushort)c.V1);
                                    mem.WriteU16(c.S0 + 22, (ushort)c.V1);
                                    // Bytes +4 and +5 become 120 and +6 becomes 168. The word at
                                    // +4 is read three times, and those copies are stored into the
                                    // words at +16, +28 and +40 at the end of the pass.
                                    mem.WriteU8(c.S0 + 4, (byte)c.A2);
                                    mem.WriteU8(c.S0 + 5, (byte)c.A2);
                                    mem.WriteU8(c.S0 + 6, (byte)c.V0);
                                    c.V1 = mem.ReadU32(c.S0 + 4);
                                    mem.WriteU16(c.S0 + 34, (ushort)c.A0);
                                    mem.WriteU16(c.S0 + 46, (ushort)c.A0);
                                    c.A0 = mem.ReadU32(c.S0 + 4);
                                    mem.WriteU8(c.S0 + 25, (byte)c.A1);
                                    mem.WriteU8(c.S0 + 13, (byte)c.A1);
                                    c.A1 = mem.ReadU32(c.S0 + 4);
                                    c.V0 = 192;
                                    mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                                    // The exit test uses the incremented S1, so the pass in which
                                    // S1 reaches 40 is the last one.
                                    c.V0 = (((c.S1) < (40)) ? 1u : 0);
                                    mem.WriteU16(c.S0 + 26, (ushort)c.T8);
                                    mem.WriteU16(c.S0 + 14, (ushort)c.S4);
                                    mem.WriteU16(c.S0 + 8, (ushort)c.T7);
                                    mem.WriteU16(c.S0 + 32, (ushort)c.T7);
                                    mem.WriteU16(c.S0 + 20, (ushort)c.S3);
                                    mem.WriteU16(c.S0 + 44, (ushort)c.S3);
                                    mem.WriteU8(c.S0 + 12, (byte)c.A3);
                                    mem.WriteU8(c.S0 + 36, (byte)c.A3);
                                    mem.WriteU8(c.S0 + 48, (byte)c.A2);
                                    mem.WriteU8(c.S0 + 24, (byte)c.A2);
                                    mem.WriteU16(c.S0 + 50, (ushort)c.T7);
                                    mem.WriteU32(c.S0 + 16, c.V1);
                                    mem.WriteU32(c.S0 + 28, c.A0);
                                    mem.WriteU32(c.S0 + 40, c.A1);
                                    c.S0 = mem.ReadU32(c.S0);
                                    if (c.V0 == 0)
                                        break;
                                    c.V1 = c.S1 + 157;
                                }
                                c.V1 = c.S1 + 157;
                                c.S1 = 0;
                                c.T4 = 17;
                                c.T3 = 128;
                                c.T2 = 244;
                                c.T1 = 8;
                                c.T0 = 124;
                                c.A3 = 120;
                                // S0 carries on down the same chain. Each pass writes 415 at +14
                                // itself, because S4 is not reloaded for this loop.
                                c.V1 = c.S1 + 157;

                                // Forty strips for the right half, 128 to 244 across. Pass i
                                // covers rows 157+i to 158+i, puts 64+i in +13/+25 and 65+i in
                                // +37/+49, 8 in +12/+36 and 124 in +24/+48, and 12 at +50.
                                while (true)
                                {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.A0 = c.S1 + 158;
                                    c.A1 = c.S1 + 64;
                                    c.V0 = 415;
                                    mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                                    c.V0 = 168;
                                    mem.WriteU16(c.S0 + 10, (ushort)c.V1);
                                    mem.WriteU16(c.S0 + 22, (ushort)c.V1);
                                    mem.WriteU8(c.S0 + 4, (byte)c.A3);
                                    mem.WriteU8(c.S0 + 5, (byte)c.A3);
                                    mem.WriteU8(c.S0 + 6, (byte)c.V0);
                                    c.V1 = mem.ReadU32(c.S0 + 4);
                                    c.A2 = c.S1 + 65;
                                    mem.WriteU16(c.S0 + 34, (ushort)c.A0);
                                    mem.WriteU16(c.S0 + 46, (ushort)c.A0);
                                    c.A0 = mem.ReadU32(c.S0 + 4);
                                    c.S1 = c.S1 + 1;
                                    mem.WriteU8(c.S0 + 25, (byte)c.A1);
                                    mem.WriteU8(c.S0 + 13, (byte)c.A1);
                                    c.A1 = mem.ReadU32(c.S0 + 4);
                                    c.V0 = 192;
                                    mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                                    c.V0 = 12;
                                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                                    c.V0 = (((c.S1) < (40)) ? 1u : 0);
                                    mem.WriteU16(c.S0 + 26, (ushort)c.T4);
                                    mem.WriteU16(c.S0 + 8, (ushort)c.T3);
                                    mem.WriteU16(c.S0 + 32, (ushort)c.T3);
                                    mem.WriteU16(c.S0 + 20, (ushort)c.T2);
                                    mem.WriteU16(c.S0 + 44, (ushort)c.T2);
                                    mem.WriteU8(c.S0 + 12, (byte)c.T1);
                                    mem.WriteU8(c.S0 + 36, (byte)c.T1);
                                    mem.WriteU8(c.S0 + 48, (byte)c.T0);
                                    mem.WriteU8(c.S0 + 24, (byte)c.T0);
                                    mem.WriteU8(c.S0 + 49, (byte)c.A2);
                                    mem.WriteU8(c.S0 + 37, (byte)c.A2);
                                    mem.WriteU32(c.S0 + 16, c.V1);
                                    mem.WriteU32(c.S0 + 28, c.A0);
                                    mem.WriteU32(c.S0 + 40, c.A1);
                                    c.S0 = mem.ReadU32(c.S0);
                                    if (c.V0 == 0)
                                        break;
                                    c.V1 = c.S1 + 157;
                                }
                                c.V1 = c.S1 + 157;
                                // Starts the countdown at +128 at 32 and runs the inner-step table
                                // in this same frame.
                                c.V0 = 32;
                                mem.WriteU32(c.S2 + 128, c.V0);
                                runStep = true;
                            }
                        }
                    }
                }
            }
            else
            {
                c.A1 = 2;
                // Step 2 lowers +128 by one each frame. In the frame it reaches zero, +46 is reset
                // to 0 and +44 becomes 3. With the 64 loaded by the last table case, the switch
                // happens on the 64th frame.
                if (c.A0 == c.A1)
                {
                    c.V0 = 3;
                    c.V0 = mem.ReadU32(c.S2 + 128);
                    c.V0 = c.V0 - 1;
                    if (c.V0 != 0)
                    {
                        mem.WriteU32(c.S2 + 128, c.V0);
                    }
                    else
                    {
                        mem.WriteU32(c.S2 + 128, c.V0);
                        c.V0 = 3;
                        mem.WriteU16(c.S2 + 46, (ushort)0);
                        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                    }
                }
                else
                {
                    c.V0 = 3;
                    if (c.A0 == c.V0)
                    {
                        // In step 3, the inner step at +46 selects the work: 1 prepares the
                        // strips, 0 fades two records, 2 and 3 run the dissolver, and any other
                        // value does nothing.
                        c.V1 = mem.ReadU16(c.S2 + 46);
                        if (c.V1 == c.A2)
                        {
                            // Inner step 1 first sets +50 to 8 on the four records from +124. S1
                            // starts at 1 and the exit test comes before the write, so the write
                            // happens for S1 = 1, 2, 3 and 4.
                            c.V0 = (((c.V1) < (2)) ? 1u : 0);
                            c.S0 = mem.ReadU32(c.S2 + 124);
                            c.S1 = 0;
                            c.V1 = 8;
                            c.S1 = c.S1 + 1;

                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = (((c.S1) < (4)) ? 1u : 0);
                                mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                                c.S0 = mem.ReadU32(c.S0);
                                if (c.V0 == 0)
                                    break;
                                c.S1 = c.S1 + 1;
                            }
                            c.S1 = c.S1 + 1;
                            // Then walks the 80 strips from +140 in four loops of 20. Each strip
                            // gets 128 in bytes +4 to +6 copied into the words at +16, +28 and
                            // +40, then a byte at +19, the fixed routine's result at +31, 0 at +43
                            // and 53 at +50.
                            c.S0 = mem.ReadU32(c.S2 + 140);
                            c.S1 = 0;
                            c.S3 = 128;
                            c.S4 = 53;
                            // In the first and third loops, byte +19 is four times the strip's
                            // place in that loop. A1 is computed before S1 is incremented, giving
                            // 0, 4, 8 and so on up to 76.
                            c.A1 = c.S1 << 2;

                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                mem.WriteU8(c.S0 + 4, (byte)c.S3);
                                mem.WriteU8(c.S0 + 5, (byte)c.S3);
                                mem.WriteU8(c.S0 + 6, (byte)c.S3);
                                c.V0 = mem.ReadU32(c.S0 + 4);
                                c.V1 = mem.ReadU32(c.S0 + 4);
                                c.A0 = mem.ReadU32(c.S0 + 4);
                                c.S1 = c.S1 + 1;
                                mem.WriteU32(c.S0 + 16, c.V0);
                                mem.WriteU32(c.S0 + 28, c.V1);
                                mem.WriteU32(c.S0 + 40, c.A0);
                                mem.WriteU8(c.S0 + 19, (byte)c.A1);
                                c.RA = 2149230064;
                                Dispatcher.Call(c, m, 2149188716);
                                // Masking with 3 keeps only the low two bits of the routine's
                                // result, so byte +31 is always 0 to 3.
                                c.V0 = c.V0 & 3u;
                                mem.WriteU8(c.S0 + 31, (byte)c.V0);
                                c.V0 = (((c.S1) < (20)) ? 1u : 0);
                                mem.WriteU8(c.S0 + 43, (byte)0);
                                mem.WriteU16(c.S0 + 50, (ushort)c.S4);
                                c.S0 = mem.ReadU32(c.S0);
                                if (c.V0 == 0)
                                    break;
                                c.A1 = c.S1 << 2;
                            }
                            c.A1 = c.S1 << 2;
                            c.S1 = 0;
                            c.S3 = 128;
                            c.V0 = 20;

                            // In the second and fourth loops, byte +19 is the low byte of -4 × (20
                            // - i). Pass 0 stores -80 (176 as a byte) and pass 19 stores -4 (252).
                            // V0 is reset to 20 before each repeat so the subtraction starts
                            // fresh.
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = c.V0 - c.S1;
                                c.S1 = c.S1 + 1;
                                c.V0 = c.V0 << 2;
                                mem.WriteU8(c.S0 + 4, (byte)c.S3);
                                mem.WriteU8(c.S0 + 5, (byte)c.S3);
                                mem.WriteU8(c.S0 + 6, (byte)c.S3);
                                c.V1 = mem.ReadU32(c.S0 + 4);
                                c.A0 = mem.ReadU32(c.S0 + 4);
                                c.A1 = mem.ReadU32(c.S0 + 4);
                                c.V0 = 0u - c.V0;
                                mem.WriteU32(c.S0 + 16, c.V1);
                                mem.WriteU32(c.S0 + 28, c.A0);
                                mem.WriteU32(c.S0 + 40, c.A1);
                                mem.WriteU8(c.S0 + 19, (byte)c.V0);
                                c.RA = 2149230168;
                                Dispatcher.Call(c, m, 2149188716);
                                c.V0 = c.V0 & 3u;
                                mem.WriteU8(c.S0 + 31, (byte)c.V0);
                                c.V0 = 53;
                                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                                c.V0 = (((c.S1) < (20)) ? 1u : 0);
                                mem.WriteU8(c.S0 + 43, (byte)0);
                                c.S0 = mem.ReadU32(c.S0);
                                if (c.V0 == 0)
                                    break;
                                c.V0 = 20;
                            }
                            c.V0 = 20;
                            c.S1 = 0;
                            c.S3 = 128;
                            c.S4 = 53;
                            c.A1 = c.S1 << 2;

                            // The third and fourth loops repeat the first two on the next 40
                            // strips, continuing from where S0 stopped.
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                mem.WriteU8(c.S0 + 4, (byte)c.S3);
                                mem.WriteU8(c.S0 + 5, (byte)c.S3);
                                mem.WriteU8(c.S0 + 6, (byte)c.S3);
                                c.V0 = mem.ReadU32(c.S0 + 4);
                                c.V1 = mem.ReadU32(c.S0 + 4);
                                c.A0 = mem.ReadU32(c.S0 + 4);
                                c.S1 = c.S1 + 1;
                                mem.WriteU32(c.S0 + 16, c.V0);
                                mem.WriteU32(c.S0 + 28, c.V1);
                                mem.WriteU32(c.S0 + 40, c.A0);
                                mem.WriteU8(c.S0 + 19, (byte)c.A1);
                                c.RA = 2149230268;
                                Dispatcher.Call(c, m, 2149188716);
                                c.V0 = c.V0 & 3u;
                                mem.WriteU8(c.S0 + 31, (byte)c.V0);
                                c.V0 = (((c.S1) < (20)) ? 1u : 0);
                                mem.WriteU8(c.S0 + 43, (byte)0);
                                mem.WriteU16(c.S0 + 50, (ushort)c.S4);
                                c.S0 = mem.ReadU32(c.S0);
                                if (c.V0 == 0)
                                    break;
                                c.A1 = c.S1 << 2;
                            }
                            c.A1 = c.S1 << 2;
                            c.S1 = 0;
                            c.S3 = 128;
                            c.V0 = 20;

                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = c.V0 - c.S1;
                                c.S1 = c.S1 + 1;
                                c.V0 = c.V0 << 2;
                                mem.WriteU8(c.S0 + 4, (byte)c.S3);
                                mem.WriteU8(c.S0 + 5, (byte)c.S3);
                                mem.WriteU8(c.S0 + 6, (byte)c.S3);
                                c.V1 = mem.ReadU32(c.S0 + 4);
                                c.A0 = mem.ReadU32(c.S0 + 4);
                                c.A1 = mem.ReadU32(c.S0 + 4);
                                c.V0 = 0u - c.V0;
                                mem.WriteU32(c.S0 + 16, c.V1);
                                mem.WriteU32(c.S0 + 28, c.A0);
                                mem.WriteU32(c.S0 + 40, c.A1);
                                mem.WriteU8(c.S0 + 19, (byte)c.V0);
                                c.RA = 2149230372;
                                Dispatcher.Call(c, m, 2149188716);
                                c.V0 = c.V0 & 3u;
                                mem.WriteU8(c.S0 + 31, (byte)c.V0);
                                c.V0 = 53;
                                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                                c.V0 = (((c.S1) < (20)) ? 1u : 0);
                                mem.WriteU8(c.S0 + 43, (byte)0);
                                c.S0 = mem.ReadU32(c.S0);
                                if (c.V0 == 0)
                                    break;
                                c.V0 = 20;
                            }
                            // Sets the countdown at +128 to 112 and moves +46 on to 2, so inner
                            // step 2 dissolves for 112 frames.
                            c.V0 = 20;
                            c.V0 = mem.ReadU16(c.S2 + 46);
                            c.V1 = 112;
                            mem.WriteU32(c.S2 + 128, c.V1);
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                        }
                        else
                        {
                            c.V0 = (((c.V1) < (2)) ? 1u : 0);
                            if (c.V0 != 0)
                            {
                                if (c.V1 == 0)
                                {
                                    // Inner step 0 follows two links past the head at +124. For
                                    // the third and fourth records, it writes 21 at +50 and the
                                    // low byte of +146 into the byte groups at +4, +16, +28 and
                                    // +40.
                                    c.S1 = 0;
                                    c.S0 = mem.ReadU32(c.S2 + 124);
                                    c.S0 = mem.ReadU32(c.S0);
                                    c.V1 = 21;
                                    c.S0 = mem.ReadU32(c.S0);

                                    do
                                    {
                                        ZalriVel.Runtime.Interrupts.Poll(c, m);

                                        mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                                        // +146 is read as a single byte on every pass, so only its
                                        // low 8 bits reach the records.
                                        c.V0 = mem.ReadU8(c.S2 + 146);
                                        c.S1 = c.S1 + 1;
                                        mem.WriteU8(c.S0 + 42, (byte)c.V0);
                                        mem.WriteU8(c.S0 + 41, (byte)c.V0);
                                        mem.WriteU8(c.S0 + 40, (byte)c.V0);
                                        mem.WriteU8(c.S0 + 30, (byte)c.V0);
                                        mem.WriteU8(c.S0 + 29, (byte)c.V0);
                                        mem.WriteU8(c.S0 + 28, (byte)c.V0);
                                        mem.WriteU8(c.S0 + 18, (byte)c.V0);
                                        mem.WriteU8(c.S0 + 17, (byte)c.V0);
                                        mem.WriteU8(c.S0 + 16, (byte)c.V0);
                                        mem.WriteU8(c.S0 + 6, (byte)c.V0);
                                        mem.WriteU8(c.S0 + 5, (byte)c.V0);
                                        mem.WriteU8(c.S0 + 4, (byte)c.V0);
                                        c.V0 = (((c.S1) < (2)) ? 1u : 0);
                                        c.S0 = mem.ReadU32(c.S0);
                                    } while (c.V0 != 0);

                                    // Lowers +146 by 4 each frame. Shifting the result to the top
                                    // bits makes the sign test act on the 16-bit value. Starting
                                    // from 128, frames 1 to 32 reach 0; frame 33 gives -4, which
                                    // is clamped to 0 and moves +46 to 1.
                                    c.V0 = mem.ReadU16(c.S2 + 146);
                                    c.V0 = c.V0 - 4;
                                    mem.WriteU16(c.S2 + 146, (ushort)c.V0);
                                    c.V0 = c.V0 << 16;
                                    if (((int)c.V0) < (0))
                                    {
                                        c.V0 = mem.ReadU16(c.S2 + 46);
                                        mem.WriteU16(c.S2 + 146, (ushort)0);
                                        c.V0 = c.V0 + 1;
                                        mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                                    }
                                }
                                else
                                {
                                    c.S1 = 0;
                                }
                            }
                            else if (c.V1 == c.A1)
                            {
                                // Inner step 2 passes each strip from +140 in A0 to
                                // RCEN_StageNamePopupDissolver until a zero link, then lowers
                                // +128. In the frame +128 reaches zero, +46 advances.
                                c.S0 = mem.ReadU32(c.S2 + 140);
                                if (c.S0 != 0)
                                {
                                    do
                                    {
                                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                                        c.A0 = c.S0;
                                        c.RA = 2149230448;
                                        RCEN_StageNamePopupDissolver(c, m);
                                        c.S0 = mem.ReadU32(c.S0);
                                    } while (c.S0 != 0);
                                }
                                c.V0 = mem.ReadU32(c.S2 + 128);
                                c.V0 = c.V0 - 1;
                                if (c.V0 != 0)
                                {
                                    mem.WriteU32(c.S2 + 128, c.V0);
                                }
                                else
                                {
                                    mem.WriteU32(c.S2 + 128, c.V0);
                                    c.V0 = mem.ReadU16(c.S2 + 46);
                                    c.V0 = c.V0 + 1;
                                    mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                                }
                            }
                            else if (c.V1 == c.A0)
                            {
                                // Inner step 3 keeps running the dissolver on every strip. It then
                                // narrows the +132 record vertically: +10/+22 grow by 2 and
                                // +34/+46 drop by 2. It also widens it: +8/+32 drop by 2 and
                                // +20/+44 grow by 2.
                                c.S0 = mem.ReadU32(c.S2 + 140);
                                if (c.S0 != 0)
                                {
                                    do
                                    {
                                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                                        c.A0 = c.S0;
                                        c.RA = 2149230528;
                                        RCEN_StageNamePopupDissolver(c, m);
                                        c.S0 = mem.ReadU32(c.S0);
                                    } while (c.S0 != 0);
                                }
                                c.S0 = mem.ReadU32(c.S2 + 132);
                                c.V0 = mem.ReadU16(c.S0 + 10);
                                c.V1 = mem.ReadU16(c.S0 + 8);
                                c.V0 = c.V0 + 2;
                                mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 34);
                                c.V1 = c.V1 - 2;
                                mem.WriteU16(c.S0 + 8, (ushort)c.V1);
                                c.V1 = mem.ReadU16(c.S0 + 32);
                                // The new +10 and +34 are reread as signed halfwords, and the
                                // entity is destroyed once +34 falls below +10. From the 153/201
                                // where the growth case stops, the gap closes by 4 a frame: after
                                // 12 frames both are 177, and on the 13th 179 and 175 trigger
                                // destroy.
                                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 10);
                                c.V0 = c.V0 - 2;
                                mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 20);
                                c.V1 = c.V1 - 2;
                                mem.WriteU16(c.S0 + 32, (ushort)c.V1);
                                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 34);
                                c.V0 = c.V0 + 2;
                                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 44);
                                c.V1 = (((int)c.V1) < ((int)c.A0) ? 1u : 0);
                                c.V0 = c.V0 + 2;
                                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                                if (c.V1 != 0)
                                    destroy = true;
                            }
                        }
                    }
                }
            }
        }

        // For inner steps 0 to 4, a word is read from a table at a fixed address; inner steps of 5
        // or more skip the table. The switch matches that word against known targets, so the table
        // contents and the case labels must stay in agreement.
        if (runStep)
        {
            c.V1 = mem.ReadU16(c.S2 + 46);
            c.V0 = (((c.V1) < (5)) ? 1u : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The entry address is the fixed base plus 4 × the inner step, minus 23920. Inner
                // step 2, for example, reads the word 8 bytes past entry 0.
                c.At = 2149187584;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 23920);

                switch (c.V0)
                {
                    // While +128 is nonzero, this case only decrements it. In the frame it reads
                    // zero, it collapses every corner pair of the +132 record to 128 across and
                    // 177 down, sets +50 to 21 and advances +46.
                    case 2149228916:
                        c.V0 = mem.ReadU32(c.S2 + 128);
                        if (c.V0 != 0)
                        {
                            c.V0 = c.V0 - 1;
                            mem.WriteU32(c.S2 + 128, c.V0);
                            break;
                        }
                        c.V0 = c.V0 - 1;
                        c.S0 = mem.ReadU32(c.S2 + 132);
                        c.V0 = 128;
                        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                        c.V0 = 177;
                        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                        c.V0 = 21;
                        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 46);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                        break;
                    // Grows the +132 record each frame. While the top at +10 is at least 156, it
                    // moves up 4 and the bottom moves down 4. While the left at +8 is at least 13,
                    // it moves left 8 and the right moves right 8. From 177 the top goes 173, …,
                    // 153 and stops; from 128 the left reaches 8 after 15 moves.
                    case 2149228996:
                        c.S0 = mem.ReadU32(c.S2 + 132);
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 10);
                        c.V1 = c.V0;
                        c.V0 = (((int)c.V0) < (156) ? 1u : 0);
                        if (c.V0 != 0)
                        {
                            c.A0 = 0;
                        }
                        else
                        {
                            c.A0 = 0;
                            c.A0 = 1;
                            c.V0 = mem.ReadU16(c.S0 + 34);
                            c.V1 = c.V1 - 4;
                            mem.WriteU16(c.S0 + 10, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 22, (ushort)c.V1);
                            c.V0 = c.V0 + 4;
                            mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                        }
                        // A0 carries whether the vertical edge moved, and the OR with 1 adds
                        // whether the horizontal edge moved. Its low byte is the value tested
                        // below.
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 8);
                        c.V1 = c.V0;
                        c.V0 = (((int)c.V0) < (13) ? 1u : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = c.A0 & 255u;
                        }
                        else
                        {
                            c.V0 = c.A0 & 255u;
                            c.A0 = c.A0 | 1u;
                            c.V0 = mem.ReadU16(c.S0 + 20);
                            c.V1 = c.V1 - 8;
                            mem.WriteU16(c.S0 + 8, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 32, (ushort)c.V1);
                            c.V0 = c.V0 + 8;
                            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                            c.V0 = c.A0 & 255u;
                        }
                        // When neither edge moved this frame, clears +128, +144 and +146 and
                        // advances +46.
                        if (c.V0 != 0)
                            break;
                        c.V0 = mem.ReadU16(c.S2 + 46);
                        mem.WriteU32(c.S2 + 128, 0);
                        mem.WriteU16(c.S2 + 144, (ushort)0);
                        mem.WriteU16(c.S2 + 146, (ushort)0);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                        break;
                    // Raises +144 by 3 and advances +46 once the signed value reaches 128, without
                    // clamping. Starting from 0, this takes 43 frames and leaves 129.
                    case 2149229148:
                        c.V0 = mem.ReadU16(c.S2 + 144);
                        c.V0 = c.V0 + 3;
                        mem.WriteU16(c.S2 + 144, (ushort)c.V0);
                        // Shifting left 16 and back arithmetically sign-extends the stored
                        // halfword before the signed comparison with 128.
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)(((int)c.V0) >> 16);
                        c.V0 = (((int)c.V0) < (128) ? 1u : 0);
                        if (c.V0 != 0)
                        {
                            c.S1 = 0;
                        }
                        else
                        {
                            c.S1 = 0;
                            c.V0 = mem.ReadU16(c.S2 + 46);
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                        }
                        c.S0 = mem.ReadU32(c.S2 + 136);
                        c.V1 = 117;
                        mem.WriteU16(c.S0 + 50, (ushort)c.V1);

                        // +50 is set to 117 on the first of the two +136 records before the loop,
                        // and on the second inside the loop. Both records get the low byte of +144
                        // in their byte groups; S1 stops the loop after two passes.
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU8(c.S2 + 144);
                            c.S1 = c.S1 + 1;
                            mem.WriteU8(c.S0 + 42, (byte)c.V0);
                            mem.WriteU8(c.S0 + 41, (byte)c.V0);
                            mem.WriteU8(c.S0 + 40, (byte)c.V0);
                            mem.WriteU8(c.S0 + 30, (byte)c.V0);
                            mem.WriteU8(c.S0 + 29, (byte)c.V0);
                            mem.WriteU8(c.S0 + 28, (byte)c.V0);
                            mem.WriteU8(c.S0 + 18, (byte)c.V0);
                            mem.WriteU8(c.S0 + 17, (byte)c.V0);
                            mem.WriteU8(c.S0 + 16, (byte)c.V0);
                            mem.WriteU8(c.S0 + 6, (byte)c.V0);
                            mem.WriteU8(c.S0 + 5, (byte)c.V0);
                            mem.WriteU8(c.S0 + 4, (byte)c.V0);
                            c.V0 = (((c.S1) < (2)) ? 1u : 0);
                            c.S0 = mem.ReadU32(c.S0);
                            if (c.V0 == 0)
                                break;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                        }
                        break;
                    // Lowers +144 by 2 and clamps it at 0, then writes it with 53 at +50 into the
                    // two records from +136. When +144 is 0 afterwards, +146 rises by 4; otherwise
                    // +146 becomes 128 - +144. For example, +144 = 41 gives 39, so +146 = 89.
                    case 2149229292:
                        c.V0 = mem.ReadU16(c.S2 + 144);
                        c.V0 = c.V0 - 2;
                        mem.WriteU16(c.S2 + 144, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (((int)c.V0) >= (0))
                        {
                            c.S1 = 0;
                        }
                        else
                        {
                            c.S1 = 0;
                            mem.WriteU16(c.S2 + 144, (ushort)0);
                        }
                        c.S0 = mem.ReadU32(c.S2 + 136);
                        c.V1 = 53;

                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);

                            mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                            c.V0 = mem.ReadU8(c.S2 + 144);
                            c.S1 = c.S1 + 1;
                            mem.WriteU8(c.S0 + 42, (byte)c.V0);
                            mem.WriteU8(c.S0 + 41, (byte)c.V0);
                            mem.WriteU8(c.S0 + 40, (byte)c.V0);
                            mem.WriteU8(c.S0 + 30, (byte)c.V0);
                            mem.WriteU8(c.S0 + 29, (byte)c.V0);
                            mem.WriteU8(c.S0 + 28, (byte)c.V0);
                            mem.WriteU8(c.S0 + 18, (byte)c.V0);
                            mem.WriteU8(c.S0 + 17, (byte)c.V0);
                            mem.WriteU8(c.S0 + 16, (byte)c.V0);
                            mem.WriteU8(c.S0 + 6, (byte)c.V0);
                            mem.WriteU8(c.S0 + 5, (byte)c.V0);
                            mem.WriteU8(c.S0 + 4, (byte)c.V0);
                            c.V0 = (((c.S1) < (2)) ? 1u : 0);
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.V0 != 0);

                        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 144);
                        if (c.V0 == 0)
                        {
                            c.V1 = c.V0;
                            c.V0 = mem.ReadU16(c.S2 + 146);
                            c.V0 = c.V0 + 4;
                        }
                        else
                        {
                            c.V1 = c.V0;
                            c.V0 = 128;
                            c.V0 = c.V0 - c.V1;
                        }
                        // Once +146 is 128 or more, it is pinned to 128 and +46 advances.
                        mem.WriteU16(c.S2 + 146, (ushort)c.V0);
                        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 146);
                        c.V0 = (((int)c.V0) < (128) ? 1u : 0);
                        if (c.V0 != 0)
                        {
                            c.S1 = 0;
                        }
                        else
                        {
                            c.S1 = 0;
                            c.V0 = mem.ReadU16(c.S2 + 46);
                            c.V1 = 128;
                            mem.WriteU16(c.S2 + 146, (ushort)c.V1);
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                        }
                        // +146 goes into the first four records from +124: the first two get 53 at
                        // +50, then the third and fourth, continuing from where the first loop
                        // stopped, get 21.
                        c.S0 = mem.ReadU32(c.S2 + 124);
                        c.V1 = 53;

                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);

                            mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                            c.V0 = mem.ReadU8(c.S2 + 146);
                            c.S1 = c.S1 + 1;
                            mem.WriteU8(c.S0 + 42, (byte)c.V0);
                            mem.WriteU8(c.S0 + 41, (byte)c.V0);
                            mem.WriteU8(c.S0 + 40, (byte)c.V0);
                            mem.WriteU8(c.S0 + 30, (byte)c.V0);
                            mem.WriteU8(c.S0 + 29, (byte)c.V0);
                            mem.WriteU8(c.S0 + 28, (byte)c.V0);
                            mem.WriteU8(c.S0 + 18, (byte)c.V0);
                            mem.WriteU8(c.S0 + 17, (byte)c.V0);
                            mem.WriteU8(c.S0 + 16, (byte)c.V0);
                            mem.WriteU8(c.S0 + 6, (byte)c.V0);
                            mem.WriteU8(c.S0 + 5, (byte)c.V0);
                            mem.WriteU8(c.S0 + 4, (byte)c.V0);
                            c.V0 = (((c.S1) < (2)) ? 1u : 0);
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.V0 != 0);

                        // S0 now points at the third record from +124, because the loop above
                        // followed two links.
                        c.S1 = 0;
                        c.V1 = 21;
                        mem.WriteU16(c.S0 + 50, (ushort)c.V1);

                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU8(c.S2 + 146);
                            c.S1 = c.S1 + 1;
                            mem.WriteU8(c.S0 + 42, (byte)c.V0);
                            mem.WriteU8(c.S0 + 41, (byte)c.V0);
                            mem.WriteU8(c.S0 + 40, (byte)c.V0);
                            mem.WriteU8(c.S0 + 30, (byte)c.V0);
                            mem.WriteU8(c.S0 + 29, (byte)c.V0);
                            mem.WriteU8(c.S0 + 28, (byte)c.V0);
                            mem.WriteU8(c.S0 + 18, (byte)c.V0);
                            mem.WriteU8(c.S0 + 17, (byte)c.V0);
                            mem.WriteU8(c.S0 + 16, (byte)c.V0);
                            mem.WriteU8(c.S0 + 6, (byte)c.V0);
                            mem.WriteU8(c.S0 + 5, (byte)c.V0);
                            mem.WriteU8(c.S0 + 4, (byte)c.V0);
                            c.V0 = (((c.S1) < (2)) ? 1u : 0);
                            c.S0 = mem.ReadU32(c.S0);
                            if (c.V0 == 0)
                                break;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                        }
                        break;
                    // The last case sets +50 of the +136 record to 8, loads 64 into +128, switches
                    // the entity to step 2 with inner step 0, and sets the fixed byte that step 0
                    // checks.
                    case 2149229668:
                        c.S0 = mem.ReadU32(c.S2 + 136);
                        c.V0 = 8;
                        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        c.V0 = 64;
                        mem.WriteU32(c.S2 + 128, c.V0);
                        c.V0 = 2;
                        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                        c.V0 = 1;
                        mem.WriteU16(c.S2 + 46, (ushort)0);
                        // This is the same fixed byte tested during setup; once it is 1, any later
                        // step 0 goes straight to destroy.
                        c.At = 2147745792;
                        mem.WriteU8(c.At - 16914, (byte)c.V0);
                        break;
                    default:
                        // Any table word not listed above is called as code through
                        // Dispatcher.Call, and the method returns straight away without reaching
                        // the destroy or print block.
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
        }

        // Passes the entity base in A0 to DestroyEntity_rcen. Nothing is printed in a frame that
        // destroys.
        if (destroy)
        {
            c.A0 = c.S2;
            c.RA = 2149230656;
            DestroyEntity_rcen(c, m);
        }
        else
        {
            // Otherwise calls SoTN_main.FntPrint twice. A0 points at two fixed addresses 16 bytes
            // apart, and A1 holds the step from +44 for the first call and the inner step from +46
            // for the second.
            c.A1 = mem.ReadU16(c.S2 + 44);
            c.A0 = 2149187584;
            c.A0 = c.A0 - 23952;
            c.RA = 2149230684;
            SoTN_main.FntPrint(c, m);
            c.A1 = mem.ReadU16(c.S2 + 46);
            c.A0 = 2149187584;
            c.A0 = c.A0 - 23936;
            c.RA = 2149230704;
            SoTN_main.FntPrint(c, m);
        }
        // Restores RA and S0 to S4 from the slots filled on entry and releases the 168-byte frame,
        // so every path that gets here hands the caller's registers back unchanged.
        c.RA = mem.ReadU32(c.SP + 164);
        c.S4 = mem.ReadU32(c.SP + 160);
        c.S3 = mem.ReadU32(c.SP + 156);
        c.S2 = mem.ReadU32(c.SP + 152);
        c.S1 = mem.ReadU32(c.SP + 148);
        c.S0 = mem.ReadU32(c.SP + 144);
        c.SP = c.SP + 168;
    }
}
