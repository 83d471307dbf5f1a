/*
 * Runs one frame of a byte-script interpreter that shows text for the object whose address arrives
 * in A0. It works only on the emulated MIPS registers in CpuContext and on guest memory through
 * PSMemory. A step halfword at object+44 selects a handler through an eight-entry table of code
 * addresses. One handler sets up base registers and enters a loop that fetches script bytes: bytes
 * below 25 run through a second table, and any other byte is drawn as a character with MoveImage.
 * Handlers share globals near 0x801B0000: the script pointer, a delay byte, a text cursor, a
 * timer, a 32-bit flag word that scripts set, clear and wait on, and a skip flag that makes most
 * opcodes consume their arguments without effect. Further handlers, placed after the main
 * epilogue, advance another object by a position held in S1 and signal through the same flag word.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo2
{
    /// <summary>
    /// Frame handler for one object, called with the object address in A0; it returns after one
    /// step, rewind or delay tick, so the caller must invoke it again each frame to make progress.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A062C_Impl(CpuContext c, IMemory m)
    {
        // m must really be a PSMemory, otherwise this cast throws InvalidCastException before any
        // state is touched.
        var p = (PSMemory)m;
        // Reserves a 72-byte stack frame and stores RA and S0 to S4 in its top 24 bytes;
        // L_801A16E0 reloads them from the same offsets and pops the frame, so every path that
        // ends a frame normally must reach that label.
        c.SP = (uint)(c.SP - 72);
        p.WriteU32((uint)(c.SP + 56), c.S2);
        // S2 keeps the object address for the whole method: +44 is the step, +46 the sub-step, +52
        // a flag word and +100 a word handed to the function pointer at 0x80040000-14412.
        c.S2 = c.A0;
        p.WriteU32((uint)(c.SP + 68), c.RA);
        p.WriteU32((uint)(c.SP + 64), c.S4);
        p.WriteU32((uint)(c.SP + 60), c.S3);
        p.WriteU32((uint)(c.SP + 52), c.S1);
        p.WriteU32((uint)(c.SP + 48), c.S0);
        // The skip check and the RBO2_CutsceneRun call run only while the step is nonzero.
        c.V0 = p.ReadU16((uint)(c.S2 + 44));
        if (c.V0 != 0)
        {
            // The skip check needs the word at 0x801B0000-5884 to be nonzero and the skip flag
            // word at 0x801B0000-6064 to be zero; if the flag is already set, nothing happens
            // here.
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32((uint)(c.V0 - 5884));
            if (c.V0 != 0)
            {
                c.V0 = 0x801B0000;
                c.V0 = p.ReadU32((uint)(c.V0 - 6064));
                if (c.V0 != 0)
                {
                    c.V1 = 262144;
                }
                else
                {
                    // Goes on to the halfword test if bit 0x40000 of the word at 0x80040000-13564
                    // is set or the word at 0x80040000-16928 is nonzero; if both are clear it
                    // jumps straight to L_CheckCutsceneRun. L_801A16AC sets that same bit.
                    c.V1 = 262144;
                    c.V0 = 0x80040000;
                    c.V0 = p.ReadU32((uint)(c.V0 - 13564));
                    c.V0 = (uint)(c.V0 & c.V1);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x80040000;
                        c.V0 = p.ReadU32((uint)(c.V0 - 16928));
                        if (c.V0 == 0)
                        {
                            goto L_CheckCutsceneRun;
                        }
                    }
                    c.V0 = 0x80090000;
                    // Only bit 0x800 of the halfword at 0x80090000+29844 starts the skip sequence
                    // below.
                    c.V0 = p.ReadU16((uint)(c.V0 + 29844));
                    c.V0 = (uint)(c.V0 & 2048);
                    if (c.V0 == 0)
                    {
                        c.V0 = 1;
                    }
                    else
                    {
                        // Skip sequence: sets the skip flag to 1, passes the word at object+100 to
                        // the pointer at 0x80040000-14412 and flips bit 0x800000 of the object
                        // flags, which the L_801A07B8 handler sets with OR.
                        c.V0 = 1;
                        c.S0 = 0x80040000;
                        c.S0 = (uint)(c.S0 - 14412);
                        c.A0 = p.ReadU32((uint)(c.S2 + 100));
                        c.V1 = p.ReadU32((uint)c.S0);
                        c.At = 0x801B0000;
                        p.WriteU32((uint)(c.At - 6064), c.V0);
                        // S1 holds 0xFFFFFFFF as an empty marker: the slots at 0x801B0000-6008 and
                        // -6012 receive -1 after being passed to the same pointer elsewhere, so
                        // the two calls below run only for slots that still hold a value.
                        c.S1 = 0xFFFFFFFF;
                        c.RA = 0x801A06E8;
                        Dispatcher.Call(c, m, c.V1);
                        c.V0 = p.ReadU32((uint)(c.S2 + 52));
                        c.V1 = 8388608;
                        c.V0 = (uint)(c.V0 ^ c.V1);
                        p.WriteU32((uint)(c.S2 + 52), c.V0);
                        c.A0 = 0x801B0000;
                        c.A0 = p.ReadU32((uint)(c.A0 - 6008));
                        if (c.A0 != c.S1)
                        {
                            c.V0 = p.ReadU32((uint)c.S0);
                            c.RA = 0x801A071C;
                            Dispatcher.Call(c, m, c.V0);
                        }
                        c.A0 = 0x801B0000;
                        c.A0 = p.ReadU32((uint)(c.A0 - 6012));
                        if (c.A0 != c.S1)
                        {
                            c.V0 = p.ReadU32((uint)c.S0);
                            c.RA = 0x801A0740;
                            Dispatcher.Call(c, m, c.V0);
                        }
                        c.V0 = 0x80040000;
                        c.V0 = p.ReadU32((uint)(c.V0 - 14372));
                        // The pointer at 0x80040000-14372 is also called by L_801A0FB8 with an
                        // argument built from the script.
                        c.A0 = 10;
                        c.RA = 0x801A0754;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = 1;
                        // Step 1 with sub-step 0 is where the next frame resumes.
                        p.WriteU16((uint)(c.S2 + 44), (ushort)c.V0);
                        p.WriteU16((uint)(c.S2 + 46), 0);
                    }
                }
            }
        // RBO2_CutsceneRun is called only while the step is nonzero and the halfword at
        // 0x801B0000-6000 is nonzero; script opcode L_801A0EE8 clears that halfword.
        L_CheckCutsceneRun:
            c.V0 = p.ReadU16((uint)(c.S2 + 44));
            if (c.V0 != 0)
            {
                c.V0 = 0x801B0000;
                c.V0 = p.ReadU16((uint)(c.V0 - 6000));
                if (c.V0 != 0)
                {
                    c.RA = 0x801A078C;
                    RBO2_CutsceneRun(c, m);
                }
            }
        }
        // Steps 0 to 7 index a table of 4-byte addresses at 0x801A0000-20964 (step 3 reads the
        // entry at -20952); a step of 8 or more skips every handler and goes straight to the
        // epilogue.
        c.V1 = p.ReadU16((uint)(c.S2 + 44));
        c.V0 = c.V1 < 8u ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32((uint)(c.At - 20964));
            // Each table entry is matched to the label with the same address.
            switch (c.V0)
            {
                case 2149189560: goto L_801A07B8;
                case 2149189728: goto L_801A0860;
                case 2149189748: goto L_801A0874;
                case 2149189848: goto L_801A08D8;
                case 2149189860: goto L_801A08E4;
                case 2149190032: goto L_801A0990;
                case 2149190076: goto L_801A09BC;
                case 2149190124: goto L_801A09EC;
                case 2149190188: goto L_801A0A2C;
                case 2149190500: goto L_801A0B64;
                case 2149190620: goto L_801A0BDC;
                case 2149190768: goto L_801A0C70;
                case 2149190808: goto L_801A0C98;
                case 2149190848: goto L_801A0CC0;
                case 2149190904: goto L_801A0CF8;
                case 2149190976: goto L_801A0D40;
                case 2149191068: goto L_801A0D9C;
                case 2149191176: goto L_801A0E08;
                case 2149191272: goto L_801A0E68;
                case 2149191348: goto L_801A0EB4;
                case 2149191400: goto L_801A0EE8;
                case 2149191416: goto L_801A0EF8;
                case 2149191608: goto L_801A0FB8;
                case 2149191668: goto L_801A0FF4;
                case 2149191700: goto L_801A1014;
                case 2149191760: goto L_801A1050;
                case 2149192020: goto L_801A1154;
                case 2149192072: goto L_801A1188;
                case 2149192268: goto L_801A124C;
                case 2149192420: goto L_801A12E4;
                case 2149193172: goto L_801A15D4;
                case 2149193388: goto L_801A16AC;
                case 2149193440: goto L_801A16E0;
                case 2149193760: goto L_801A1820;
                case 2149193784: goto L_801A1838;
                case 2149193912: goto L_801A18B8;
                case 2149194036: goto L_801A1934;
                case 2149194160: goto L_801A19B0;
                case 2149194264: goto L_801A1A18;
                case 2149194304: goto L_801A1A40;
            }
            // A table entry not matched above is called as an address through Dispatcher.Call, and
            // the method returns without running the epilogue.
            Dispatcher.Call(c, m, c.V0);
            return;
        // The object is handed to L_EndCutscene at once if the byte at 0x80040000-16696, the word
        // at 0x80040000-13920 or the word at 0x80090000+30996 is nonzero. L_801A16AC sets that
        // byte to 1, so after it has run this handler ends any later object straight away.
        L_801A07B8:
            c.V0 = 0x80040000;
            c.V0 = p.ReadU8((uint)(c.V0 - 16696));
            if (c.V0 != 0)
            {
                goto L_EndCutscene;
            }
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32((uint)(c.V0 - 13920));
            if (c.V0 != 0)
            {
                goto L_EndCutscene;
            }
            c.V0 = 0x80090000;
            c.V0 = p.ReadU32((uint)(c.V0 + 30996));
            if (c.V0 != 0)
            {
                goto L_EndCutscene;
            }
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 6264);
            c.RA = 0x801A0804;
            // Only the low byte of the result from 0x8019FDC4 counts; if it is zero the frame ends
            // with the step unchanged, so the same call repeats on the next frame.
            Dispatcher.Call(c, m, 0x8019FDC4);
            c.V0 = (uint)(c.V0 & 255);
            if (c.V0 == 0)
            {
                c.A0 = 8388608;
                goto L_801A16E0;
            }
            // On success: sets the word at 0x80040000-14588 to 1 (L_801A16AC resets it), clears
            // the script flag word at -5888, the word at -5884 and the skip flag, ORs 0x802000
            // into the object flags, copies the word at 0x801B0000-6004 into object+100 and
            // advances the step.
            c.A0 = 8388608;
            c.V1 = p.ReadU32((uint)(c.S2 + 52));
            c.V0 = 1;
            c.At = 0x80040000;
            p.WriteU32((uint)(c.At - 14588), c.V0);
            c.V0 = p.ReadU16((uint)(c.S2 + 44));
            c.A0 = (uint)(c.A0 | 8192);
            c.At = 0x801B0000;
            p.WriteU32((uint)(c.At - 5888), 0);
            c.At = 0x801B0000;
            p.WriteU32((uint)(c.At - 5884), 0);
            c.At = 0x801B0000;
            p.WriteU32((uint)(c.At - 6064), 0);
            c.V1 = (uint)(c.V1 | c.A0);
            p.WriteU32((uint)(c.S2 + 52), c.V1);
            c.V1 = 0x801B0000;
            c.V1 = p.ReadU32((uint)(c.V1 - 6004));
            c.V0 = (uint)(c.V0 + 1);
            p.WriteU16((uint)(c.S2 + 44), (ushort)c.V0);
            p.WriteU32((uint)(c.S2 + 100), c.V1);
            goto L_801A16E0;
        // Sets the base registers every opcode handler relies on, with B = 0x801B0000-6038: S4 = B
        // (delay byte), S1 = B-22 (script pointer word), S0 = B-12 (text cursor x, followed by
        // start x, line index and flags) and S3 = B-18. Offsets from these reach the other
        // globals, for example S1+23 = B+1, and S1+44 and S3+40 both give B+22, the word at -6016.
        L_801A0860:
            c.S4 = 0x801B0000;
            c.S4 = (uint)(c.S4 - 6038);
            c.S1 = (uint)(c.S4 - 22);
            c.S0 = (uint)(c.S4 - 12);
            c.S3 = (uint)(c.S4 - 18);
        // Interpreter loop: each pass handles one opcode or character, and handlers that do not
        // end the frame jump back here. A nonzero delay byte ends the frame after one decrement,
        // so a delay of n holds the script for n frames, but while the skip flag is set the delay
        // is ignored and execution continues.
        L_801A0874:
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU8((uint)c.S4);
            if (c.V0 != 0)
            {
                c.V0 = 0x801B0000;
                c.V0 = p.ReadU32((uint)(c.V0 - 6064));
                if (c.V0 == 0)
                {
                    goto L_DecrementDelay;
                }
            }
            // Fetches the byte at the script pointer and moves the pointer past it; byte values 0
            // to 24 are opcodes, and 25 and above go to L_DrawCharacter.
            c.V0 = p.ReadU32((uint)c.S1);
            c.V1 = (uint)(c.V0 + 1);
            p.WriteU32((uint)c.S1, c.V1);
            c.A2 = p.ReadU8((uint)c.V0);
            c.V1 = c.A2 & 65535u;
            c.V0 = c.V1 < 25u ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L_DrawCharacter;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            // The opcode table has 25 entries of 4 bytes at 0x801A0000-20932; opcode 6, for
            // example, reads the entry at -20908.
            c.V0 = p.ReadU32((uint)(c.At - 20932));
            switch (c.V0)
            {
                case 2149189748: goto L_801A0874;
                case 2149189848: goto L_801A08D8;
                case 2149189860: goto L_801A08E4;
                case 2149190032: goto L_801A0990;
                case 2149190076: goto L_801A09BC;
                case 2149190124: goto L_801A09EC;
                case 2149190188: goto L_801A0A2C;
                case 2149190500: goto L_801A0B64;
                case 2149190620: goto L_801A0BDC;
                case 2149190768: goto L_801A0C70;
                case 2149190808: goto L_801A0C98;
                case 2149190848: goto L_801A0CC0;
                case 2149190904: goto L_801A0CF8;
                case 2149190976: goto L_801A0D40;
                case 2149191068: goto L_801A0D9C;
                case 2149191176: goto L_801A0E08;
                case 2149191272: goto L_801A0E68;
                case 2149191348: goto L_801A0EB4;
                case 2149191400: goto L_801A0EE8;
                case 2149191416: goto L_801A0EF8;
                case 2149191608: goto L_801A0FB8;
                case 2149191668: goto L_801A0FF4;
                case 2149191700: goto L_801A1014;
                case 2149191760: goto L_801A1050;
                case 2149193440: goto L_801A16E0;
                case 2149193760: goto L_801A1820;
                case 2149193784: goto L_801A1838;
                case 2149193912: goto L_801A18B8;
                case 2149194036: goto L_801A1934;
                case 2149194160: goto L_801A19B0;
                case 2149194264: goto L_801A1A18;
                case 2149194304: goto L_801A1A40;
            }
            // As in the step dispatch, an unmatched entry is called by address and the method
            // returns without the epilogue.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Sets step 7 and ends the frame.
        L_801A08D8:
            c.V0 = 7;
            p.WriteU16((uint)(c.S2 + 44), (ushort)c.V0);
            goto L_801A16E0;
        // Line break, ignored while skipping: resets the cursor x from the start x at S0+2 and,
        // unless bit 0 of the flags at S0+8 is set, adds 12 to the halfword at S0-4.
        L_801A08E4:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32((uint)(c.V0 - 6064));
            if (c.V0 != 0)
            {
                goto L_801A0874;
            }
            c.V0 = p.ReadU16((uint)(c.S0 + 8));
            c.V1 = p.ReadU16((uint)(c.S0 + 2));
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 != 0)
            {
                p.WriteU16((uint)c.S0, (ushort)c.V1);
            }
            else
            {
                p.WriteU16((uint)c.S0, (ushort)c.V1);
                c.V0 = p.ReadU16((uint)(c.S0 - 4));
                c.V0 = (uint)(c.V0 + 12);
                p.WriteU16((uint)(c.S0 - 4), (ushort)c.V0);
            }
            c.V0 = p.ReadU16((uint)(c.S0 + 4));
            c.V0 = (uint)(c.V0 + 1);
            p.WriteU16((uint)(c.S0 + 4), (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            // The line index at S0+4 runs from 0 to 4 and wraps: an index of 4 becomes 5, fails
            // the < 5 test and is stored as 0.
            c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
            if (c.V0 == 0)
            {
                p.WriteU16((uint)(c.S0 + 4), 0);
            }
            c.RA = 0x801A094C;
            RBO2_CutsceneUnk4(c, m);
            c.V1 = p.ReadU16((uint)(c.S0 + 8));
            c.V0 = (uint)(c.V1 & 1);
            // If bit 0 is still clear after RBO2_CutsceneUnk4 and the line index is below 4,
            // reading continues in the same frame. Otherwise bit 0 is set, S0+6 and the sub-step
            // are cleared and the step advances.
            if (c.V0 == 0)
            {
                c.V0 = (uint)(short)p.ReadU16((uint)(c.S0 + 4));
                c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)(c.V1 | 1);
                    goto L_801A0874;
                }
                c.V0 = (uint)(c.V1 | 1);
                p.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
            }
            p.WriteU16((uint)(c.S0 + 6), 0);
            c.V0 = p.ReadU16((uint)(c.S2 + 44));
            p.WriteU16((uint)(c.S2 + 46), 0);
            c.V0 = (uint)(c.V0 + 1);
            p.WriteU16((uint)(c.S2 + 44), (ushort)c.V0);
            goto L_801A16E0;
        // Stores one argument byte at B+1; L_DrawCharacter copies it into the delay byte after
        // each character, so it sets the number of frames each character waits.
        L_801A0990:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32((uint)(c.V0 - 6060));
            c.V1 = (uint)(c.V0 + 1);
            c.At = 0x801B0000;
            p.WriteU32((uint)(c.At - 6060), c.V1);
            c.V0 = p.ReadU8((uint)c.V0);
            c.At = 0x801B0000;
            p.WriteU8((uint)(c.At - 6037), (byte)c.V0);
            goto L_801A0874;
        // Stores one argument byte directly in the delay byte and ends the frame, unless skipping,
        // in which case the delay is ignored anyway.
        L_801A09BC:
            c.V1 = p.ReadU32((uint)(c.S4 - 22));
            c.V0 = (uint)(c.V1 + 1);
            p.WriteU32((uint)(c.S4 - 22), c.V0);
            c.V0 = p.ReadU8((uint)c.V1);
            c.V1 = 0x801B0000;
            c.V1 = p.ReadU32((uint)(c.V1 - 6064));
            if (c.V1 != 0)
            {
                p.WriteU8((uint)c.S4, (byte)c.V0);
                goto L_801A0874;
            }
            p.WriteU8((uint)c.S4, (byte)c.V0);
            goto L_801A16E0;
        // Writes 8 to the halfword at +50 of five consecutive nodes of the list whose head is the
        // word at 0x801B0000-6036, with each node's first word pointing to the next. S0 counts 1
        // to 5 and the < 5 test fails on the fifth node, so the list needs at least five linked
        // nodes.
        L_801A09EC:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32((uint)(c.V0 - 6064));
            if (c.V0 != 0)
            {
                c.V1 = 8;
                goto L_801A0874;
            }
            c.V1 = 8;
            c.S1 = 0x801B0000;
            c.S1 = p.ReadU32((uint)(c.S1 - 6036));
            c.S0 = 0;
            c.S0 = (uint)(c.S0 + 1);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                p.WriteU16((uint)(c.S1 + 50), (ushort)c.V1);
                c.S1 = p.ReadU32((uint)c.S1);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S0 = (uint)(c.S0 + 1);
            }
            c.S0 = (uint)(c.S0 + 1);
            goto L_801A16E0;
        // Two arguments: b0 is an index and b1 holds flags. Bit 0 of b1 selects bytes from tables
        // at 0x80180B60 and 0x80180B64, b0 selects halfwords at 0x80180B68+2*b0 and
        // 0x80180B70+2*b0, and the node written is the one at the word at 0x801B0000-6016.
        L_801A0A2C:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32((uint)(c.V0 - 6064));
            if (c.V0 != 0)
            {
                goto L_SkipTwoBytes;
            }
            c.V1 = p.ReadU32((uint)c.S1);
            c.V0 = (uint)(c.V1 + 1);
            p.WriteU32((uint)c.S1, c.V0);
            c.S0 = p.ReadU8((uint)c.V1);
            c.V0 = (uint)(c.V1 + 2);
            p.WriteU32((uint)c.S1, c.V0);
            c.T2 = p.ReadU8((uint)(c.V1 + 1));
            c.S1 = p.ReadU32((uint)(c.S1 + 44));
            c.V0 = (uint)(c.T2 & 1);
            c.V1 = c.S0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A0 = p.ReadU8((uint)(c.At + 2912));
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A1 = p.ReadU8((uint)(c.At + 2916));
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V1 = p.ReadU16((uint)(c.At + 2920));
            c.V0 = 144;
            p.WriteU16((uint)(c.S1 + 26), (ushort)c.V0);
            // Bit 7 of b1 swaps the pair: when clear, bytes +12 and +36 take A0 and +24 and +48
            // take A0+47; when set, the values trade places, so with A0 = 0 the bytes become 47
            // and 0 instead of 0 and 47.
            c.V0 = c.T2 & 128;
            if (c.V0 == 0)
            {
                p.WriteU16((uint)(c.S1 + 14), (ushort)c.V1);
            }
            else
            {
                p.WriteU16((uint)(c.S1 + 14), (ushort)c.V1);
                c.V1 = c.A0;
                c.V0 = c.V1 + 47;
                goto L_SetGlyphCoords;
            }
            c.V0 = c.A0;
            c.V1 = (uint)(c.V0 + 47);
        L_SetGlyphCoords:
            p.WriteU8((uint)(c.S1 + 36), (byte)c.V0);
            p.WriteU8((uint)(c.S1 + 12), (byte)c.V0);
            p.WriteU8((uint)(c.S1 + 48), (byte)c.V1);
            p.WriteU8((uint)(c.S1 + 24), (byte)c.V1);
            // Bytes +13 and +25 take A1, and +37 and +49 take A1+72.
            c.V0 = c.A1;
            c.V1 = (uint)(c.V0 + 72);
            p.WriteU8((uint)(c.S1 + 25), (byte)c.V0);
            p.WriteU8((uint)(c.S1 + 13), (byte)c.V0);
            p.WriteU8((uint)(c.S1 + 49), (byte)c.V1);
            p.WriteU8((uint)(c.S1 + 37), (byte)c.V1);
            // Halfwords +8, +20, +32 and +44 become the halfword at S3 minus 30, and +10, +22, +34
            // and +46 become the halfword at S3+4 plus 36; L_801A0BDC stores both of these
            // halfwords, and a value of 100 at S3 gives 70.
            c.V0 = p.ReadU16((uint)c.S3);
            c.V0 = (uint)(c.V0 - 30);
            p.WriteU16((uint)(c.S1 + 44), (ushort)c.V0);
            p.WriteU16((uint)(c.S1 + 32), (ushort)c.V0);
            p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
            p.WriteU16((uint)(c.S1 + 8), (ushort)c.V0);
            c.V0 = p.ReadU16((uint)(c.S3 + 4));
            c.V0 = (uint)(c.V0 + 36);
            p.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
            p.WriteU16((uint)(c.S1 + 34), (ushort)c.V0);
            p.WriteU16((uint)(c.S1 + 22), (ushort)c.V0);
            p.WriteU16((uint)(c.S1 + 10), (ushort)c.V0);
            c.V0 = c.S0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16((uint)(c.At + 2928));
            p.WriteU16((uint)(c.S3 + 16), (ushort)c.V0);
            c.RA = 0x801A0B30;
            RBO2_CutsceneUnk1(c, m);
            c.RA = 0x801A0B38;
            RBO2_CutsceneUnk4(c, m);
            // Passes b0 and the object to RBO2_DrawCutsceneActorName, then sets the timer at S3+12
            // (0x801B0000-6044) to 6 and the step to 3; the resize handlers count this timer down
            // by one per frame.
            c.A0 = (uint)(c.S0 & 65535u);
            c.A1 = c.S2;
            c.V0 = 510;
            p.WriteU16((uint)(c.S1 + 38), (ushort)c.V0);
            p.WriteU16((uint)(c.S1 + 50), 0);
            c.RA = 0x801A0B50;
            RBO2_DrawCutsceneActorName(c, m);
            c.V0 = 6;
            p.WriteU16((uint)(c.S3 + 12), (ushort)c.V0);
            c.V0 = 3;
            p.WriteU16((uint)(c.S2 + 44), (ushort)c.V0);
            goto L_801A16E0;
        // Runs the same five-node write as L_801A09EC, then passes the slot at 0x801B0000-6008 to
        // the pointer at 0x80040000-14412, stores -1 in the slot, sets the timer to 6 and the step
        // to 4.
        L_801A0B64:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32((uint)(c.V0 - 6064));
            if (c.V0 != 0)
            {
                c.V1 = 8;
                goto L_801A0874;
            }
            c.V1 = 8;
            c.S1 = 0x801B0000;
            c.S1 = p.ReadU32((uint)(c.S1 - 6036));
            c.S0 = 0;
            c.S0 = (uint)(c.S0 + 1);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                p.WriteU16((uint)(c.S1 + 50), (ushort)c.V1);
                c.S1 = p.ReadU32((uint)c.S1);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S0 = (uint)(c.S0 + 1);
            }
            c.S0 = (uint)(c.S0 + 1);
            c.S0 = 0x801B0000;
            c.S0 = (uint)(c.S0 - 6008);
            c.A0 = p.ReadU32((uint)c.S0);
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32((uint)(c.V0 - 14412));
            c.RA = 0x801A0BBC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0xFFFFFFFF;
            p.WriteU32((uint)c.S0, c.V0);
            c.V0 = 6;
            c.At = 0x801B0000;
            p.WriteU16((uint)(c.At - 6044), (ushort)c.V0);
            c.V0 = 4;
            p.WriteU16((uint)(c.S2 + 44), (ushort)c.V0);
            goto L_801A16E0;
        // Two arguments stored as halfwords at S3 and S3+4, which L_801A0A2C, L_801A124C and
        // L_InitNamePrims read later. It also writes b1 to +10 and +22 and b1+72 to +34 and +46 of
        // the first node after the one at -6016, writes b1-1 to +10 and 246 to byte +12 of the
        // second node, and sets the timer to 24, the step to 5 and the sub-step to 0.
        L_801A0BDC:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32((uint)(c.V0 - 6064));
            if (c.V0 != 0)
            {
                goto L_SkipTwoBytes;
            }
            c.V1 = p.ReadU32((uint)(c.S3 - 4));
            c.S1 = p.ReadU32((uint)(c.S3 + 40));
            c.V0 = (uint)(c.V1 + 1);
            p.WriteU32((uint)(c.S3 - 4), c.V0);
            c.A0 = p.ReadU8((uint)c.V1);
            c.V0 = (uint)(c.V1 + 2);
            p.WriteU32((uint)(c.S3 - 4), c.V0);
            p.WriteU16((uint)c.S3, (ushort)c.A0);
            c.V0 = p.ReadU8((uint)(c.V1 + 1));
            p.WriteU16((uint)(c.S3 + 4), (ushort)c.V0);
            c.S1 = p.ReadU32((uint)c.S1);
            p.WriteU16((uint)(c.S1 + 22), (ushort)c.V0);
            p.WriteU16((uint)(c.S1 + 10), (ushort)c.V0);
            c.V0 = p.ReadU16((uint)(c.S3 + 4));
            c.V0 = (uint)(c.V0 + 72);
            p.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
            p.WriteU16((uint)(c.S1 + 34), (ushort)c.V0);
            c.V0 = p.ReadU16((uint)(c.S3 + 4));
            c.S1 = p.ReadU32((uint)c.S1);
            c.V0 = (uint)(c.V0 - 1);
            p.WriteU16((uint)(c.S1 + 10), (ushort)c.V0);
            c.V0 = 246;
            p.WriteU8((uint)(c.S1 + 12), (byte)c.V0);
            c.V0 = 24;
            p.WriteU16((uint)(c.S3 + 12), (ushort)c.V0);
            c.V0 = 5;
            p.WriteU16((uint)(c.S2 + 44), (ushort)c.V0);
            p.WriteU16((uint)(c.S2 + 46), 0);
            goto L_801A16E0;
        // Sets the timer to 24 and the step to 6 and ends the frame; it does nothing while
        // skipping.
        L_801A0C70:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32((uint)(c.V0 - 6064));
            if (c.V0 != 0)
            {
                c.V0 = 24;
                goto L_801A0874;
            }
            c.V0 = 24;
            c.At = 0x801B0000;
            p.WriteU16((uint)(c.At - 6044), (ushort)c.V0);
            c.V0 = 6;
            p.WriteU16((uint)(c.S2 + 44), (ushort)c.V0);
            goto L_801A16E0;
        // When not skipping, runs the L_801A0FB8 body; while skipping, consumes its two argument
        // bytes.
        L_801A0C98:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32((uint)(c.V0 - 6064));
            if (c.V0 == 0)
            {
                goto L_801A0FB8;
            }
        // Shared by handlers that take two arguments: moves the script pointer past them without
        // reading.
        L_SkipTwoBytes:
            c.V0 = p.ReadU32((uint)c.S1);
            c.V0 = (uint)(c.V0 + 2);
            p.WriteU32((uint)c.S1, c.V0);
            goto L_801A0874;
        // Wait opcode: calls the pointer at 0x80040000-14344 and continues on a nonzero result. On
        // zero, L_RewindScript moves back onto this opcode, so the call repeats every frame until
        // it succeeds.
        L_801A0CC0:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32((uint)(c.V0 - 6064));
            if (c.V0 != 0)
            {
                goto L_801A0874;
            }
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32((uint)(c.V0 - 14344));
            c.RA = 0x801A0CE8;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0)
            {
                goto L_801A0874;
            }
            goto L_RewindScript;
        // Same wait, but only an exact result of 1 continues; 2, for example, also waits.
        L_801A0CF8:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32((uint)(c.V0 - 6064));
            if (c.V0 != 0)
            {
                goto L_801A0874;
            }
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32((uint)(c.V0 - 14344));
            c.RA = 0x801A0D20;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 1;
            if (c.V0 != c.V1)
            {
                goto L_801A0874;
            }
        // Steps the script pointer back one byte, so this rewind is valid only for opcodes that
        // consumed no arguments.
        L_RewindScript:
            c.V0 = p.ReadU32((uint)c.S1);
            c.V0 = (uint)(c.V0 - 1);
            p.WriteU32((uint)c.S1, c.V0);
            goto L_801A16E0;
        // Packs four argument bytes as ((b0<<4|b1)<<4|b2)<<4|b3, so bytes 1, 2, 3, 4 give 0x1234,
        // and passes the result to func_801A0220 in A0.
        L_801A0D40:
            c.V1 = p.ReadU32((uint)c.S1);
            c.V0 = (uint)(c.V1 + 1);
            p.WriteU32((uint)c.S1, c.V0);
            c.T1 = p.ReadU8((uint)c.V1);
            c.V0 = (uint)(c.V1 + 2);
            p.WriteU32((uint)c.S1, c.V0);
            c.A1 = p.ReadU8((uint)(c.V1 + 1));
            c.V0 = (uint)(c.V1 + 3);
            p.WriteU32((uint)c.S1, c.V0);
            c.A0 = p.ReadU8((uint)(c.V1 + 2));
            c.V0 = (uint)(c.V1 + 4);
            p.WriteU32((uint)c.S1, c.V0);
            c.T1 = c.T1 << 4;
            c.T1 = (uint)(c.T1 | c.A1);
            c.T1 = c.T1 << 4;
            c.T1 = (uint)(c.T1 | c.A0);
            c.A0 = p.ReadU8((uint)(c.V1 + 3));
            c.T1 = c.T1 << 4;
            c.A0 = (uint)(c.T1 | c.A0);
            c.RA = 0x801A0D94;
            func_801A0220(c, m);
            goto L_801A0874;
        // Table jump: the four packed bytes plus 0x100000 give an address whose byte selects an
        // entry. Entries are 4 bytes each and start right after the operand (A1), so a selector of
        // 2 reads the entry at operand+4+8, and L_ReadScriptPointer loads it.
        L_801A0D9C:
            c.V1 = p.ReadU32((uint)c.S1);
            c.V0 = (uint)(c.V1 + 1);
            p.WriteU32((uint)c.S1, c.V0);
            c.T1 = p.ReadU8((uint)c.V1);
            c.V0 = (uint)(c.V1 + 2);
            p.WriteU32((uint)c.S1, c.V0);
            c.A0 = p.ReadU8((uint)(c.V1 + 1));
            c.V0 = (uint)(c.V1 + 3);
            p.WriteU32((uint)c.S1, c.V0);
            c.V0 = p.ReadU8((uint)(c.V1 + 2));
            c.A1 = (uint)(c.V1 + 4);
            p.WriteU32((uint)c.S1, c.A1);
            c.T1 = c.T1 << 4;
            c.T1 = (uint)(c.T1 | c.A0);
            c.T1 = c.T1 << 4;
            c.T1 = (uint)(c.T1 | c.V0);
            c.V0 = p.ReadU8((uint)(c.V1 + 3));
            c.T1 = c.T1 << 4;
            c.T1 = (uint)(c.T1 | c.V0);
            c.At = 0x00100000;
            c.At = (uint)(c.T1 + c.At);
            c.V1 = p.ReadU8((uint)c.At);
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.A1;
            goto L_ReadScriptPointer;
        // Jump: the four packed bytes plus 0x100000 become the new script pointer, so bytes 1, 2,
        // 3, 4 give 0x101234. The fourth byte is read through the pointer word, which already
        // points at it after the third increment.
        L_801A0E08:
            c.V1 = p.ReadU32((uint)c.S1);
        L_ReadScriptPointer:
            c.V0 = (uint)(c.V1 + 1);
            p.WriteU32((uint)c.S1, c.V0);
            c.T1 = p.ReadU8((uint)c.V1);
            c.V0 = (uint)(c.V1 + 2);
            p.WriteU32((uint)c.S1, c.V0);
            c.A0 = p.ReadU8((uint)(c.V1 + 1));
            c.V0 = (uint)(c.V1 + 3);
            p.WriteU32((uint)c.S1, c.V0);
            c.V0 = p.ReadU8((uint)(c.V1 + 2));
            c.V1 = 0x801B0000;
            c.V1 = p.ReadU32((uint)(c.V1 - 6060));
            c.T1 = c.T1 << 4;
            c.T1 = (uint)(c.T1 | c.A0);
            c.T1 = c.T1 << 4;
            c.T1 = (uint)(c.T1 | c.V0);
            c.V0 = p.ReadU8((uint)c.V1);
            c.T1 = c.T1 << 4;
            c.T1 = (uint)(c.T1 | c.V0);
            c.V0 = 0x00100000;
            c.V0 = (uint)(c.T1 + c.V0);
            p.WriteU32((uint)c.S1, c.V0);
            goto L_801A0874;
        // Wait and clear: the argument byte, still unconsumed, is a bit index into the flag word
        // at 0x801B0000-5888, masked to 0 to 31 (index 3 tests mask 8). While the bit is clear,
        // L_UndoScriptRead moves the pointer back onto this opcode; once it is set, the bit is
        // cleared, the argument is consumed and execution continues.
        L_801A0E68:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32((uint)(c.V0 - 6060));
            c.A0 = 0x801B0000;
            c.A0 = p.ReadU32((uint)(c.A0 - 5888));
            c.V1 = p.ReadU8((uint)c.V0);
            c.V0 = c.A0 >> ((int)c.V1 & 31);
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 == 0)
            {
                c.V0 = 1;
                goto L_UndoScriptRead;
            }
            c.V0 = 1;
            c.V0 = c.V0 << ((int)c.V1 & 31);
            c.V0 = (uint)~(0u | c.V0);
            c.V1 = p.ReadU32((uint)c.S1);
            c.V0 = (uint)(c.V0 & c.A0);
            c.At = 0x801B0000;
            p.WriteU32((uint)(c.At - 5888), c.V0);
            c.V1 = (uint)(c.V1 + 1);
            p.WriteU32((uint)c.S1, c.V1);
            goto L_801A0874;
        // Sets the flag-word bit named by the argument byte.
        L_801A0EB4:
            c.V1 = p.ReadU32((uint)c.S1);
            c.A0 = 0x801B0000;
            c.A0 = p.ReadU32((uint)(c.A0 - 5888));
            c.V0 = (uint)(c.V1 + 1);
            p.WriteU32((uint)c.S1, c.V0);
            c.V1 = p.ReadU8((uint)c.V1);
            c.V0 = 1;
            c.V0 = c.V0 << ((int)c.V1 & 31);
            c.V0 = (uint)(c.V0 | c.A0);
            c.At = 0x801B0000;
            p.WriteU32((uint)(c.At - 5888), c.V0);
            goto L_801A0874;
        // Clears the halfword that allows the RBO2_CutsceneRun call at the top of the method.
        L_801A0EE8:
            c.At = 0x801B0000;
            p.WriteU16((uint)(c.At - 6000), 0);
            goto L_801A0874;
        // Five arguments, all skipped while skipping. A0 is the packed address plus 0x100000, A1 =
        // 1, A2 = 0, A3 is the halfword at 0x80180B6C+2*b4, and 256, 48 and 72 go into the stack
        // argument slots at SP+16 to SP+24 before LoadTPage is called.
        L_801A0EF8:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32((uint)(c.V0 - 6064));
            if (c.V0 == 0)
            {
                c.A1 = 1;
            }
            else
            {
                c.A1 = 1;
                c.V0 = p.ReadU32((uint)c.S1);
                c.V0 = (uint)(c.V0 + 5);
                p.WriteU32((uint)c.S1, c.V0);
                goto L_801A0874;
            }
            c.V1 = p.ReadU32((uint)c.S1);
            c.A2 = 0;
            c.V0 = (uint)(c.V1 + 1);
            p.WriteU32((uint)c.S1, c.V0);
            c.T1 = p.ReadU8((uint)c.V1);
            c.V0 = (uint)(c.V1 + 2);
            p.WriteU32((uint)c.S1, c.V0);
            c.T0 = p.ReadU8((uint)(c.V1 + 1));
            c.V0 = (uint)(c.V1 + 3);
            p.WriteU32((uint)c.S1, c.V0);
            c.A3 = p.ReadU8((uint)(c.V1 + 2));
            c.V0 = (uint)(c.V1 + 4);
            p.WriteU32((uint)c.S1, c.V0);
            c.A0 = p.ReadU8((uint)(c.V1 + 3));
            c.V0 = (uint)(c.V1 + 5);
            p.WriteU32((uint)c.S1, c.V0);
            c.T2 = p.ReadU8((uint)(c.V1 + 4));
            c.T1 = c.T1 << 4;
            c.T1 = (uint)(c.T1 | c.T0);
            c.T1 = c.T1 << 4;
            c.T1 = (uint)(c.T1 | c.A3);
            c.T1 = c.T1 << 4;
            c.T1 = (uint)(c.T1 | c.A0);
            c.A0 = 0x00100000;
            c.A0 = (uint)(c.T1 + c.A0);
            c.V0 = c.T2 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A3 = p.ReadU16((uint)(c.At + 2924));
            c.V0 = 256;
            p.WriteU32((uint)(c.SP + 16), c.V0);
            c.V0 = 48;
            p.WriteU32((uint)(c.SP + 20), c.V0);
            c.V0 = 72;
            p.WriteU32((uint)(c.SP + 24), c.V0);
            c.RA = 0x801A0FB0;
            SoTN_main.LoadTPage(c, m);
            goto L_801A0874;
        // Two arguments combined as (b0<<4)|b1, so 3 and 5 give 0x35, passed to the pointer at
        // 0x80040000-14372, the one the skip sequence calls with 10.
        L_801A0FB8:
            c.V1 = p.ReadU32((uint)c.S1);
            c.V0 = (uint)(c.V1 + 1);
            p.WriteU32((uint)c.S1, c.V0);
            c.A2 = p.ReadU8((uint)c.V1);
            c.V0 = (uint)(c.V1 + 2);
            p.WriteU32((uint)c.S1, c.V0);
            c.A0 = p.ReadU8((uint)(c.V1 + 1));
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32((uint)(c.V0 - 14372));
            c.A1 = c.A2 << 4;
            c.A0 = (uint)(c.A0 | c.A1);
            c.RA = 0x801A0FEC;
            Dispatcher.Call(c, m, c.V0);
            goto L_801A0874;
        // Clears the flag word, the skip flag and the word at -5884, so a script can leave skip
        // mode for the opcodes that follow.
        L_801A0FF4:
            c.At = 0x801B0000;
            p.WriteU32((uint)(c.At - 5888), 0);
            c.At = 0x801B0000;
            p.WriteU32((uint)(c.At - 6064), 0);
            c.At = 0x801B0000;
            p.WriteU32((uint)(c.At - 5884), 0);
            goto L_801A0874;
        // Clears the flag-word bit named by the argument byte.
        L_801A1014:
            c.V1 = p.ReadU32((uint)c.S1);
            c.V0 = (uint)(c.V1 + 1);
            p.WriteU32((uint)c.S1, c.V0);
            c.V1 = p.ReadU8((uint)c.V1);
            c.V0 = 1;
            c.V0 = c.V0 << ((int)c.V1 & 31);
            c.V1 = 0x801B0000;
            c.V1 = p.ReadU32((uint)(c.V1 - 5888));
            c.V0 = (uint)~(0u | c.V0);
            c.V0 = (uint)(c.V0 & c.V1);
            c.At = 0x801B0000;
            p.WriteU32((uint)(c.At - 5888), c.V0);
            goto L_801A0874;
        // Waits for the named bit without clearing it; L_UndoScriptRead rewinds while the bit is
        // clear.
        L_801A1050:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32((uint)(c.V0 - 6060));
            c.V1 = p.ReadU8((uint)c.V0);
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32((uint)(c.V0 - 5888));
            c.V0 = c.V0 >> ((int)c.V1 & 31);
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 == 0)
            {
                goto L_UndoScriptRead;
            }
            c.V0 = p.ReadU32((uint)c.S1);
            c.V0 = (uint)(c.V0 + 1);
            p.WriteU32((uint)c.S1, c.V0);
            goto L_801A0874;
        // Characters are dropped entirely while skipping. Otherwise the delay byte is reloaded
        // from B+1, and a space (32) only moves the cursor 2 to the right without copying
        // anything.
        L_DrawCharacter:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32((uint)(c.V0 - 6064));
            if (c.V0 != 0)
            {
                goto L_801A0874;
            }
            c.V0 = p.ReadU8((uint)(c.S1 + 23));
            p.WriteU8((uint)(c.S1 + 22), (byte)c.V0);
            c.V0 = 32;
            if (c.V1 != c.V0)
            {
                c.A0 = (uint)(c.SP + 32);
            }
            else
            {
                c.A0 = (uint)(c.SP + 32);
                c.V1 = 0x801B0000;
                c.V1 = (uint)(c.V1 - 6050);
                c.V0 = p.ReadU16((uint)c.V1);
                c.V0 = (uint)(c.V0 + 2);
                p.WriteU16((uint)c.V1, (ushort)c.V0);
                goto L_801A16E0;
            }
            c.V0 = c.A2 & 15;
            c.V0 = c.V0 << 1;
            c.V0 = (uint)(c.V0 + 896);
            p.WriteU16((uint)(c.SP + 32), (ushort)c.V0);
            c.V0 = c.A2 & 240;
            c.V0 = c.V0 >> 1;
            c.A1 = 0x801B0000;
            c.A1 = (uint)(short)p.ReadU16((uint)(c.A1 - 6050));
            c.V1 = 0x801B0000;
            c.V1 = (uint)(short)p.ReadU16((uint)(c.V1 - 6046));
            c.V0 = (uint)(c.V0 + 240);
            p.WriteU16((uint)(c.SP + 34), (ushort)c.V0);
            c.V0 = 2;
            p.WriteU16((uint)(c.SP + 36), (ushort)c.V0);
            c.V0 = 8;
            p.WriteU16((uint)(c.SP + 38), (ushort)c.V0);
            c.A2 = c.V1 << 1;
            c.A2 = (uint)(c.A2 + c.V1);
            c.A2 = c.A2 << 2;
            c.A2 = (uint)(c.A2 + 384);
            c.A2 = c.A2 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x801A1134;
            SoTN_main.MoveImage(c, m);
            // The cursor advances by the glyph width of 2, so consecutive characters land side by
            // side.
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU16((uint)(c.V0 - 6050));
            c.V0 = (uint)(c.V0 + 2);
            c.At = 0x801B0000;
            p.WriteU16((uint)(c.At - 6050), (ushort)c.V0);
            goto L_801A16E0;
        // Calls RBO2_ScaleCutsceneAvatar with 2 each frame; while the signed timer is below 6 the
        // frame ends, and once it is 6 or more the step is decremented.
        L_801A1154:
            c.A0 = 2;
            c.RA = 0x801A115C;
            RBO2_ScaleCutsceneAvatar(c, m);
            c.V0 = 0x801B0000;
            c.V0 = (uint)(short)p.ReadU16((uint)(c.V0 - 6044));
            c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L_801A16E0;
            }
            c.V0 = p.ReadU16((uint)(c.S2 + 44));
            c.V0 = (uint)(c.V0 - 1);
            p.WriteU16((uint)(c.S2 + 44), (ushort)c.V0);
            goto L_801A16E0;
        // Grows the node at -6016: halfwords +8 and +32 drop by 4, +20 and +44 rise by 4, +10 and
        // +22 drop by 6, and +34 and +46 rise by 6. With the timer at 6, each pair spreads 48 and
        // 72 units further apart.
        L_801A1188:
            c.S1 = 0x801B0000;
            c.S1 = p.ReadU32((uint)(c.S1 - 6016));
            c.V0 = p.ReadU16((uint)(c.S1 + 32));
            c.A0 = p.ReadU16((uint)(c.S1 + 44));
            c.V1 = p.ReadU16((uint)(c.S1 + 22));
            c.A1 = p.ReadU16((uint)(c.S1 + 46));
            c.V0 = (uint)(c.V0 - 4);
            c.A0 = (uint)(c.A0 + 4);
            c.V1 = (uint)(c.V1 - 6);
            c.A1 = (uint)(c.A1 + 6);
            p.WriteU16((uint)(c.S1 + 32), (ushort)c.V0);
            p.WriteU16((uint)(c.S1 + 8), (ushort)c.V0);
            p.WriteU16((uint)(c.S1 + 44), (ushort)c.A0);
            p.WriteU16((uint)(c.S1 + 20), (ushort)c.A0);
            p.WriteU16((uint)(c.S1 + 22), (ushort)c.V1);
            p.WriteU16((uint)(c.S1 + 10), (ushort)c.V1);
            p.WriteU16((uint)(c.S1 + 46), (ushort)c.A1);
            p.WriteU16((uint)(c.S1 + 34), (ushort)c.A1);
            // When the decremented timer reaches 0 the step returns to 1 and every node in the
            // chain for slot -6008 gets 0 at +50.
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU16((uint)(c.V0 - 6044));
            c.V0 = (uint)(c.V0 - 1);
            c.At = 0x801B0000;
            p.WriteU16((uint)(c.At - 6044), (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            if (c.V0 != 0)
            {
                c.V0 = 1;
                goto L_801A16E0;
            }
            c.V0 = 1;
            p.WriteU16((uint)(c.S2 + 44), (ushort)c.V0);
            // The chain head is 0x80086FEC + index*52, built by shifts as ((index*3)<<2 +
            // index)<<2; index 2 gives +104. Only the head address is tested for zero before the
            // walk.
            c.V1 = 0x801B0000;
            c.V1 = p.ReadU32((uint)(c.V1 - 6008));
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = (uint)(c.V1 + 28652);
            c.S1 = (uint)(c.V0 + c.V1);
            if (c.S1 == 0)
            {
                goto L_801A16E0;
            }
            p.WriteU16((uint)(c.S1 + 50), 0);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S1 = p.ReadU32((uint)c.S1);
                if (c.S1 == 0)
                {
                    goto L_801A16E0;
                }
                p.WriteU16((uint)(c.S1 + 50), 0);
            }
        // Reverse of L_801A1188, moving each pair toward the other, then clamps: if signed +20 is
        // at least the halfword at 0x801B0000-6056 minus 2, +20 and +44 are set to that halfword
        // minus 3, so with 100, a value of 99 becomes 97.
        L_801A124C:
            c.S1 = 0x801B0000;
            c.S1 = p.ReadU32((uint)(c.S1 - 6016));
            c.V0 = p.ReadU16((uint)(c.S1 + 32));
            c.A0 = p.ReadU16((uint)(c.S1 + 44));
            c.V1 = p.ReadU16((uint)(c.S1 + 22));
            c.A1 = p.ReadU16((uint)(c.S1 + 46));
            c.V0 = (uint)(c.V0 + 4);
            c.A0 = (uint)(c.A0 - 4);
            c.V1 = (uint)(c.V1 + 6);
            c.A1 = (uint)(c.A1 - 6);
            p.WriteU16((uint)(c.S1 + 32), (ushort)c.V0);
            p.WriteU16((uint)(c.S1 + 8), (ushort)c.V0);
            p.WriteU16((uint)(c.S1 + 44), (ushort)c.A0);
            p.WriteU16((uint)(c.S1 + 20), (ushort)c.A0);
            p.WriteU16((uint)(c.S1 + 22), (ushort)c.V1);
            p.WriteU16((uint)(c.S1 + 10), (ushort)c.V1);
            p.WriteU16((uint)(c.S1 + 46), (ushort)c.A1);
            p.WriteU16((uint)(c.S1 + 34), (ushort)c.A1);
            c.V1 = 0x801B0000;
            c.V1 = (uint)(short)p.ReadU16((uint)(c.V1 - 6056));
            c.V0 = (uint)(short)p.ReadU16((uint)(c.S1 + 20));
            c.A0 = c.V1;
            c.V1 = (uint)(c.V1 - 2);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)(c.A0 - 3);
                p.WriteU16((uint)(c.S1 + 44), (ushort)c.V0);
                p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
            }
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU16((uint)(c.V0 - 6044));
            c.V0 = (uint)(c.V0 - 1);
            c.At = 0x801B0000;
            p.WriteU16((uint)(c.At - 6044), (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            goto L_CheckStepDone;
        // Three-phase handler on the sub-step at object+46: 0 opens, 1 slides, 2 fades; any other
        // value just ends the frame.
        L_801A12E4:
            c.V1 = p.ReadU16((uint)(c.S2 + 46));
            c.A2 = 1;
            if (c.V1 == c.A2)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L_SlideNamePrims;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.A0 = 2;
                    goto L_OpenNameWindow;
                }
                c.A0 = 2;
                goto L_801A16E0;
            }
            c.V0 = 2;
            if (c.V1 != c.V0)
            {
                goto L_801A16E0;
            }
            goto L_FadeNamePrims;
        // Sets the word at -5884 to 1 and calls the pointer at 0x80040000-14408 with A0 = 2 and A1
        // = 72. The low 16 bits of the result, sign-extended, are a chain index; -1 hands the
        // object to L_EndCutscene.
        L_OpenNameWindow:
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32((uint)(c.V0 - 14408));
            c.At = 0x801B0000;
            p.WriteU32((uint)(c.At - 5884), c.A2);
            c.A1 = 72;
            c.RA = 0x801A1338;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.V1 != c.V0)
            {
                c.V0 = c.V1 << 1;
                goto L_InitNamePrims;
            }
            c.V0 = c.V1 << 1;
        // Hands the object in A0 to 0x801A4E98; the L_801A07B8 checks and L_801A16AC reach the
        // same call.
        L_EndCutscene:
            c.A0 = c.S2;
            c.RA = 0x801A1354;
            Dispatcher.Call(c, m, 0x801A4E98);
            goto L_801A16E0;
        // Stores the index in slot -6012 for the later release, then walks the chain at 0x80086FEC
        // + index*52 exactly as L_801A1188 does.
        L_InitNamePrims:
            c.A2 = 0x801B0000;
            c.A2 = (uint)(c.A2 - 6012);
            p.WriteU32((uint)c.A2, c.V1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = (uint)(c.V1 + 28652);
            c.S1 = (uint)(c.V0 + c.V1);
            if (c.S1 == 0)
            {
                c.A0 = 0;
                goto L_AdvanceSubState;
            }
            // For node i: bytes +4 and +16 = 127, +5, +6, +17 and +18 = 0, halfwords +8 and +20 =
            // 247, +10 and +22 = i plus the halfword at -6052, +38 = 510, +50 = 0, +44 = 3952
            // (247*16) and +32 = the halfword at 0x80180B78+2*i.
            c.A0 = 0;
            c.A1 = 127;
            c.V1 = 247;
            c.T1 = (uint)(c.A2 - 40);
            c.T0 = 510;
            c.A3 = 0x80180000;
            c.A3 = (uint)(c.A3 + 2936);
            c.A2 = 3952;
            while (true)
            {
                Interrupts.Poll(c, m);
                p.WriteU8((uint)(c.S1 + 16), (byte)c.A1);
                p.WriteU8((uint)(c.S1 + 4), (byte)c.A1);
                p.WriteU8((uint)(c.S1 + 17), (byte)0);
                p.WriteU8((uint)(c.S1 + 5), (byte)0);
                p.WriteU8((uint)(c.S1 + 18), (byte)0);
                p.WriteU8((uint)(c.S1 + 6), (byte)0);
                p.WriteU16((uint)(c.S1 + 20), (ushort)c.V1);
                p.WriteU16((uint)(c.S1 + 8), (ushort)c.V1);
                c.V0 = p.ReadU16((uint)c.T1);
                p.WriteU16((uint)(c.S1 + 38), (ushort)c.T0);
                p.WriteU16((uint)(c.S1 + 50), 0);
                c.V0 = (uint)(c.A0 + c.V0);
                p.WriteU16((uint)(c.S1 + 22), (ushort)c.V0);
                p.WriteU16((uint)(c.S1 + 10), (ushort)c.V0);
                // Shifting left by 16 and then right by 15 turns the 16-bit index into a
                // sign-extended byte offset of 2*i.
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = (uint)(c.V0 + c.A3);
                c.V0 = p.ReadU16((uint)c.V0);
                p.WriteU16((uint)(c.S1 + 44), (ushort)c.A2);
                p.WriteU16((uint)(c.S1 + 32), (ushort)c.V0);
                c.S1 = p.ReadU32((uint)c.S1);
                if (c.S1 == 0)
                {
                    break;
                }
                c.A0 = (uint)(c.A0 + 1);
            }
            c.A0 = (uint)(c.A0 + 1);
            goto L_AdvanceSubState;
        // +44 is the position times 16. Each frame it loses the speed at +32, the speed grows by
        // 2, and +8 receives +44/16 rounded toward zero (15 is added before >>4 when negative, so
        // -17 gives -1). Starting from 3952 with speed 10, +8 reads 246 and then 245.
        L_SlideNamePrims:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32((uint)(c.V0 - 6012));
            c.V1 = c.V0 << 1;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = (uint)(c.V0 + 28652);
            c.S1 = (uint)(c.V1 + c.V0);
            if (c.S1 == 0)
            {
                c.A0 = 0;
            }
            else
            {
                c.A0 = 0;
                c.A1 = 4;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU16((uint)(c.S1 + 44));
                    c.V1 = p.ReadU16((uint)(c.S1 + 32));
                    c.V0 = (uint)(c.V0 - c.V1);
                    p.WriteU16((uint)(c.S1 + 44), (ushort)c.V0);
                    c.V0 = p.ReadU16((uint)(c.S1 + 32));
                    c.V1 = (uint)(short)p.ReadU16((uint)(c.S1 + 44));
                    c.V0 = (uint)(c.V0 + 2);
                    if ((int)c.V1 >= 0)
                    {
                        p.WriteU16((uint)(c.S1 + 32), (ushort)c.V0);
                    }
                    else
                    {
                        p.WriteU16((uint)(c.S1 + 32), (ushort)c.V0);
                        c.V1 = (uint)(c.V1 + 15);
                    }
                    c.V0 = (uint)((int)c.V1 >> 4);
                    p.WriteU16((uint)(c.S1 + 8), (ushort)c.V0);
                    // A node whose value falls below 5 is pinned at 4; any node still at 5 or more
                    // sets A0, which keeps the sub-step in place for another frame.
                    c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        p.WriteU16((uint)(c.S1 + 8), (ushort)c.A1);
                    }
                    else
                    {
                        c.A0 = 1;
                    }
                    c.S1 = p.ReadU32((uint)c.S1);
                } while (c.S1 != 0);
            }
            c.V0 = c.A0 << 16;
            if (c.V0 != 0)
            {
                goto L_801A16E0;
            }
            // Once every node is pinned, slot -6012 is passed to the pointer at -14412 and set to
            // -1, the two nodes after the one at -6016 get 17 and 81 at +50, and the sub-step
            // moves on.
            c.S0 = 0x801B0000;
            c.S0 = (uint)(c.S0 - 6012);
            c.A0 = p.ReadU32((uint)c.S0);
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32((uint)(c.V0 - 14412));
            c.RA = 0x801A14D0;
            Dispatcher.Call(c, m, c.V0);
            c.S1 = 0x801B0000;
            c.S1 = p.ReadU32((uint)(c.S1 - 6016));
            c.V0 = 0xFFFFFFFF;
            p.WriteU32((uint)c.S0, c.V0);
            c.S1 = p.ReadU32((uint)c.S1);
            c.V0 = 17;
            p.WriteU16((uint)(c.S1 + 50), (ushort)c.V0);
            c.S1 = p.ReadU32((uint)c.S1);
            c.V0 = 81;
            p.WriteU16((uint)(c.S1 + 50), (ushort)c.V0);
        L_AdvanceSubState:
            c.V0 = p.ReadU16((uint)(c.S2 + 46));
            c.V0 = (uint)(c.V0 + 1);
            p.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
            goto L_801A16E0;
        // Fades the node after the one at -6016: bytes +4, +16, +28 and +40 drop by 16, falling to
        // 0 once below 16 (40 becomes 24, then 8, then 0), while +6 and +18 rise by 8 until 127 or
        // more, then stay at 127.
        L_FadeNamePrims:
            c.S1 = 0x801B0000;
            c.S1 = p.ReadU32((uint)(c.S1 - 6016));
            c.S1 = p.ReadU32((uint)c.S1);
            c.V0 = p.ReadU8((uint)(c.S1 + 4));
            c.V0 = c.V0 < 16u ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.A0 = 0;
            }
            else
            {
                c.A0 = 0;
                p.WriteU8((uint)(c.S1 + 40), (byte)0);
                p.WriteU8((uint)(c.S1 + 28), (byte)0);
                p.WriteU8((uint)(c.S1 + 16), (byte)0);
                p.WriteU8((uint)(c.S1 + 4), (byte)0);
                goto L_FadeSecondChannel;
            }
            c.V0 = p.ReadU8((uint)(c.S1 + 40));
            c.A0 = 1;
            c.V0 = (uint)(c.V0 - 16);
            p.WriteU8((uint)(c.S1 + 40), (byte)c.V0);
            p.WriteU8((uint)(c.S1 + 28), (byte)c.V0);
            p.WriteU8((uint)(c.S1 + 16), (byte)c.V0);
            p.WriteU8((uint)(c.S1 + 4), (byte)c.V0);
        L_FadeSecondChannel:
            c.V0 = p.ReadU8((uint)(c.S1 + 6));
            c.V0 = c.V0 < 127u ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 127;
            }
            else
            {
                c.V0 = 127;
                c.V0 = p.ReadU8((uint)(c.S1 + 18));
                c.A0 = 1;
                c.V0 = (uint)(c.V0 + 8);
            }
            p.WriteU8((uint)(c.S1 + 18), (byte)c.V0);
            p.WriteU8((uint)(c.S1 + 6), (byte)c.V0);
            c.S1 = p.ReadU32((uint)c.S1);
            // The next node's bytes +4, +5 and +6 become 16 once +4 is below 16, or +6 minus 15
            // otherwise. A0 is set whenever a value is still changing, and L_CheckStepDone returns
            // the step to 1 only when nothing changed.
            c.V0 = p.ReadU8((uint)(c.S1 + 4));
            c.V0 = c.V0 < 16u ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 16;
            }
            else
            {
                c.V0 = 16;
                c.V0 = p.ReadU8((uint)(c.S1 + 6));
                c.A0 = 1;
                c.V0 = (uint)(c.V0 - 15);
            }
            p.WriteU8((uint)(c.S1 + 6), (byte)c.V0);
            p.WriteU8((uint)(c.S1 + 5), (byte)c.V0);
            p.WriteU8((uint)(c.S1 + 4), (byte)c.V0);
            c.V0 = c.A0 << 16;
        // Shared end test: V0 holds the timer from L_801A124C or the A0 change flag from the fade,
        // shifted into the upper 16 bits; zero returns the step to 1.
        L_CheckStepDone:
            if (c.V0 != 0)
            {
                c.V0 = 1;
                goto L_801A16E0;
            }
            c.V0 = 1;
            p.WriteU16((uint)(c.S2 + 44), (ushort)c.V0);
            goto L_801A16E0;
        // The timer is decremented before the test. From the 24 set by L_801A0BDC, counts 23 to 12
        // subtract 21 on odd counts and 20 on even counts (adding 236 wraps to -20) from byte +12
        // of the second node; six of each remove exactly 246, the value that opcode stored,
        // leaving 0.
        L_801A15D4:
            c.S1 = 0x801B0000;
            c.S1 = p.ReadU32((uint)(c.S1 - 6016));
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU16((uint)(c.V0 - 6044));
            c.S1 = p.ReadU32((uint)c.S1);
            c.V0 = (uint)(c.V0 - 1);
            c.At = 0x801B0000;
            p.WriteU16((uint)(c.At - 6044), (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.S1 = p.ReadU32((uint)c.S1);
                c.V1 = p.ReadU8((uint)(c.S1 + 12));
                c.V0 = (uint)(c.V1 + 236);
                p.WriteU8((uint)(c.S1 + 12), (byte)c.V0);
                c.V0 = 0x801B0000;
                c.V0 = p.ReadU16((uint)(c.V0 - 6044));
                c.V0 = (uint)(c.V0 & 1);
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(c.V1 - 21);
                    goto L_801A16E0;
                }
                c.V0 = (uint)(c.V1 - 21);
                p.WriteU8((uint)(c.S1 + 12), (byte)c.V0);
                goto L_801A16E0;
            }
            // Counts 11 to 1 move halfwords +34 and +46 of the first node down by 6 and set the
            // next node's +50 to 8; at 0 the first node's +50 is also set to 8 and the step
            // returns to 1.
            if (c.V1 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                p.WriteU16((uint)(c.S2 + 44), (ushort)c.V0);
                c.V0 = 8;
                p.WriteU16((uint)(c.S1 + 50), (ushort)c.V0);
                goto L_SetNextPrimMode;
            }
            c.V0 = p.ReadU16((uint)(c.S1 + 46));
            c.V0 = (uint)(c.V0 - 6);
            p.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
            p.WriteU16((uint)(c.S1 + 34), (ushort)c.V0);
        L_SetNextPrimMode:
            c.S1 = p.ReadU32((uint)c.S1);
            c.V0 = 8;
            p.WriteU16((uint)(c.S1 + 50), (ushort)c.V0);
            goto L_801A16E0;
        // Spends one frame of the delay and ends the frame without fetching a byte.
        L_DecrementDelay:
            c.V0 = p.ReadU8((uint)c.S4);
            c.V0 = (uint)(c.V0 - 1);
            p.WriteU8((uint)c.S4, (byte)c.V0);
            goto L_801A16E0;
        // The word at 0x801B0000-6060 is the script pointer S1 points at; stepping it back one
        // lands on the wait opcode, so it is fetched again on the next frame.
        L_UndoScriptRead:
            c.V1 = 0x801B0000;
            c.V1 = (uint)(c.V1 - 6060);
            c.V0 = p.ReadU32((uint)c.V1);
            c.V0 = (uint)(c.V0 - 1);
            p.WriteU32((uint)c.V1, c.V0);
            goto L_801A16E0;
        // Ends the sequence: hands the object to 0x801A4E98, sets the byte at -16696 that makes
        // the L_801A07B8 handler quit, clears the word at -14588 that that handler set, and ORs
        // bit 0x40000 into the word at 0x80040000-13564, the bit read at the top of this method.
        L_801A16AC:
            c.A0 = c.S2;
            c.RA = 0x801A16B4;
            Dispatcher.Call(c, m, 0x801A4E98);
            c.V0 = 1;
            c.A0 = 0x80040000;
            c.A0 = (uint)(c.A0 - 13564);
            c.At = 0x80040000;
            p.WriteU8((uint)(c.At - 16696), (byte)c.V0);
            c.V0 = p.ReadU32((uint)c.A0);
            c.V1 = 262144;
            c.At = 0x80040000;
            p.WriteU32((uint)(c.At - 14588), 0);
            c.V0 = (uint)(c.V0 | c.V1);
            p.WriteU32((uint)c.A0, c.V0);
        }
    // Common exit for the 72-byte frame: reloads RA and S0 to S4 from the offsets the prologue
    // used, then releases the frame.
    L_801A16E0:
        c.RA = p.ReadU32((uint)(c.SP + 68));
        c.S4 = p.ReadU32((uint)(c.SP + 64));
        c.S3 = p.ReadU32((uint)(c.SP + 60));
        c.S2 = p.ReadU32((uint)(c.SP + 56));
        c.S1 = p.ReadU32((uint)(c.SP + 52));
        c.S0 = p.ReadU32((uint)(c.SP + 48));
        c.SP = (uint)(c.SP + 72);
        return;
    // The handlers from here on are reached only by goto from the two dispatch switches. They
    // treat S0 as the object whose step at +44 they advance and S1 as a signed 16-bit position,
    // and they leave through L_EntityReturn, which reloads from a 32-byte layout.
    L_801A1820:
        c.A0 = 0x80180000;
        c.A0 = (uint)(c.A0 + 1112);
        c.RA = 0x801A1830;
        RBO2_InitializeEntity(c, m);
        goto L_EntityReturn;
    // (S1-65) & 0xFFFF < 383 accepts positions 65 to 447; 64 wraps to 0xFFFF and 448 gives 383, so
    // both return with no change.
    L_801A1838:
        c.V0 = (uint)(c.S1 - 65);
        c.V0 = c.V0 & 65535u;
        c.V0 = c.V0 < 383u ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = 1;
            goto L_EntityReturn;
        }
        // Sets the word at 0x80090000+29696 and the word at 0x80070000+12028 to 1, clears the byte
        // at 0x80070000+13584 and the word at 0x80040000-14152, advances the step and calls
        // func_801A1760; a nonzero result returns immediately.
        c.V0 = 1;
        c.At = 0x80090000;
        p.WriteU32((uint)(c.At + 29696), c.V0);
        c.At = 0x80070000;
        p.WriteU8((uint)(c.At + 13584), (byte)0);
        c.At = 0x80070000;
        p.WriteU32((uint)(c.At + 12028), c.V0);
        c.V0 = p.ReadU16((uint)(c.S0 + 44));
        c.At = 0x80040000;
        p.WriteU32((uint)(c.At - 14152), 0);
        c.V0 = (uint)(c.V0 + 1);
        p.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
        c.RA = 0x801A187C;
        func_801A1760(c, m);
        if (c.V0 != 0)
        {
            c.V0 = c.S1 << 16;
            goto L_EntityReturn;
        }
        // A signed position below 256 stores 8192 in the word at 0x80070000+12020; otherwise 32768
        // is stored and the step advances once more.
        c.V0 = c.S1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 8192;
        }
        else
        {
            c.V0 = 8192;
            c.At = 0x80070000;
            p.WriteU32((uint)(c.At + 12020), c.V0);
            goto L_EntityReturn;
        }
        c.V0 = 32768;
        c.At = 0x80070000;
        p.WriteU32((uint)(c.At + 12020), c.V0);
        goto L_NextEntityStep;
    // Clears the word at 0x80070000+12020; a nonzero result from func_801A1760 only stores 1 in
    // the word at +12028. Below 128, 8192 is stored; otherwise bit 0 of the script flag word is
    // set, the bit that the wait opcodes test with argument 0.
    L_801A18B8:
        c.S2 = 0x80070000;
        c.S2 = (uint)(c.S2 + 12020);
        p.WriteU32((uint)c.S2, 0);
        c.RA = 0x801A18C8;
        func_801A1760(c, m);
        if (c.V0 != 0)
        {
            c.V0 = 1;
            goto L_StoreUpdateFlag;
        }
        c.V0 = 1;
        c.V0 = c.S1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 8192;
        }
        else
        {
            c.V0 = 8192;
            p.WriteU32((uint)c.S2, c.V0);
            goto L_MoveLeftAvatar;
        }
        c.V0 = 0x801B0000;
        c.V0 = p.ReadU32((uint)(c.V0 - 5888));
        c.V0 = (uint)(c.V0 | 1);
        c.At = 0x801B0000;
        p.WriteU32((uint)(c.At - 5888), c.V0);
    // Calls 0x801A1704 with 64; the step advances by 2 only once the word at 0x80090000+29708
    // reads back as 64.
    L_MoveLeftAvatar:
        c.A0 = 64;
        c.RA = 0x801A190C;
        Dispatcher.Call(c, m, 0x801A1704);
        c.V1 = 0x80090000;
        c.V1 = p.ReadU32((uint)(c.V1 + 29708));
        c.V0 = 64;
        if (c.V1 != c.V0)
        {
            c.V0 = 1;
            goto L_StoreUpdateFlag;
        }
        c.V0 = 1;
        c.V0 = p.ReadU16((uint)(c.S0 + 44));
        c.V0 = (uint)(c.V0 + 2);
        p.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
        goto L_SetUpdateFlag;
    // Mirror of L_801A18B8: a position of 385 or more stores 32768, a lower one sets flag bit 0,
    // and the target passed to 0x801A1704 is 192 with a single step advance.
    L_801A1934:
        c.S2 = 0x80070000;
        c.S2 = (uint)(c.S2 + 12020);
        p.WriteU32((uint)c.S2, 0);
        c.RA = 0x801A1944;
        func_801A1760(c, m);
        if (c.V0 != 0)
        {
            c.V0 = 1;
            goto L_StoreUpdateFlag;
        }
        c.V0 = 1;
        c.V0 = c.S1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 385 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 32768;
        }
        else
        {
            c.V0 = 32768;
            p.WriteU32((uint)c.S2, c.V0);
            goto L_MoveRightAvatar;
        }
        c.V0 = 0x801B0000;
        c.V0 = p.ReadU32((uint)(c.V0 - 5888));
        c.V0 = (uint)(c.V0 | 1);
        c.At = 0x801B0000;
        p.WriteU32((uint)(c.At - 5888), c.V0);
    L_MoveRightAvatar:
        c.A0 = 192;
        c.RA = 0x801A1988;
        Dispatcher.Call(c, m, 0x801A1704);
        c.V1 = 0x80090000;
        c.V1 = p.ReadU32((uint)(c.V1 + 29708));
        c.V0 = 192;
        if (c.V1 != c.V0)
        {
            c.V0 = 1;
            goto L_StoreUpdateFlag;
        }
        c.V0 = 1;
        c.V0 = p.ReadU16((uint)(c.S0 + 44));
        c.V0 = (uint)(c.V0 + 1);
        p.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
        goto L_SetUpdateFlag;
    // Waits for bit 1 of the script flag word, which the set-bit opcode sets for argument 1. Until
    // then it stores only the value 1; afterwards it clears the word at 0x80090000+29696 if set,
    // sets the byte at 0x80070000+13584, advances the step and calls 0x801A1704 with 128.
    L_801A19B0:
        c.V0 = 0x801B0000;
        c.V0 = p.ReadU32((uint)(c.V0 - 5888));
        c.V0 = (uint)(c.V0 & 2);
        if (c.V0 == 0)
        {
            c.V0 = 1;
            goto L_StoreUpdateFlag;
        }
        c.V0 = 1;
        c.V1 = 0x80090000;
        c.V1 = (uint)(c.V1 + 29696);
        c.V0 = p.ReadU32((uint)c.V1);
        if (c.V0 == 0)
        {
            c.A0 = 128;
        }
        else
        {
            c.A0 = 128;
            p.WriteU32((uint)c.V1, 0);
        }
        c.V0 = 1;
        c.At = 0x80070000;
        p.WriteU8((uint)(c.At + 13584), (byte)c.V0);
        c.V0 = p.ReadU16((uint)(c.S0 + 44));
        c.V0 = (uint)(c.V0 + 1);
        p.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
        c.RA = 0x801A1A04;
        Dispatcher.Call(c, m, 0x801A1704);
    // Every branch that reaches L_StoreUpdateFlag carries V0 = 1, so the word at 0x80070000+12028
    // always receives 1 here.
    L_SetUpdateFlag:
        c.V0 = 1;
    L_StoreUpdateFlag:
        c.At = 0x80070000;
        p.WriteU32((uint)(c.At + 12028), c.V0);
        goto L_EntityReturn;
    // Sets the word at 0x80040000-14152 to 1, calls 0x801A1704 with 128 and advances the step,
    // with no read-back check.
    L_801A1A18:
        c.V0 = 1;
        c.At = 0x80040000;
        p.WriteU32((uint)(c.At - 14152), c.V0);
        c.A0 = 128;
        c.RA = 0x801A1A2C;
        Dispatcher.Call(c, m, 0x801A1704);
    L_NextEntityStep:
        c.V0 = p.ReadU16((uint)(c.S0 + 44));
        c.V0 = (uint)(c.V0 + 1);
        p.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
        goto L_EntityReturn;
    // Calls 0x801A1704 with 128 and, once the word at 0x80090000+29708 equals 128, hands S0 to
    // 0x801A4E98.
    L_801A1A40:
        c.A0 = 128;
        c.RA = 0x801A1A48;
        Dispatcher.Call(c, m, 0x801A1704);
        c.V1 = 0x80090000;
        c.V1 = p.ReadU32((uint)(c.V1 + 29708));
        c.V0 = 128;
        if (c.V1 == c.V0)
        {
            c.A0 = c.S0;
            c.RA = 0x801A1A64;
            Dispatcher.Call(c, m, 0x801A4E98);
        }
    // Reloads RA, S2, S1 and S0 from SP+28 down to SP+16 and releases 32 bytes.
    L_EntityReturn:
        c.RA = p.ReadU32((uint)(c.SP + 28));
        c.S2 = p.ReadU32((uint)(c.SP + 24));
        c.S1 = p.ReadU32((uint)(c.SP + 20));
        c.S0 = p.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)(c.SP + 32);
    }
}
