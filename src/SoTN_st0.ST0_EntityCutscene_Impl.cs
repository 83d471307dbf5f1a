/*
 * Runs one update of a script-driven entity whose address arrives in A0 and stays in S2; G below
 * means 2149318656, the base of the shared words. It first, while G+9600 is set and G+9416 clear,
 * may raise G+9416 and pass saved slot indices to a release handler. It then calls CutsceneRun_st0
 * when allowed and jumps through an eight-entry table on the step at entity+44. The main handlers
 * interpret a byte script at G+9420: codes below 21 are commands, and higher codes are copied as
 * 2×8 image blocks by SoTN_main.MoveImage. Other handlers reshape or fade linked node lists and
 * use the flag word G+9596 with the later walk, pose, spawn and fall handlers; all state crosses
 * calls only through memory.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_st0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ST0_EntityCutscene_Impl(CpuContext c, IMemory m) {
        // If a caller passes an IMemory that is not a PSMemory, this cast throws
        // InvalidCastException before any register is touched.
        var mem = (PSMemory)m;
        // G+9600 is read before the stack frame is built, and the value left in V0 is what the
        // first branch tests.
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU32(c.V0 + 9600u);
        // The 72-byte frame keeps S0–S4 and RA at SP+48..SP+68. SP+16..SP+24 carry LoadTPage's
        // stack arguments, and SP+32..SP+39 hold MoveImage's source rectangle.
        c.SP = c.SP - 72u;
        mem.WriteU32(c.SP + 56u, c.S2);
        // S2 keeps the entity for the whole call, so A0 is free to be reused as an argument
        // register from here on.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 68u, c.RA);
        mem.WriteU32(c.SP + 64u, c.S4);
        mem.WriteU32(c.SP + 60u, c.S3);
        mem.WriteU32(c.SP + 52u, c.S1);
        // S0 is saved on both paths. The setup below runs only when G+9600 is nonzero and G+9416
        // is still zero.
        if (c.V0 == 0u) {
            mem.WriteU32(c.SP + 48u, c.S0);
        } else {
            mem.WriteU32(c.SP + 48u, c.S0);
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 + 9416u);
            if (c.V0 == 0u) {
                // Entry needs either bit 0 of the word at 2147745792-13564, which L_801AA1CC sets,
                // or a nonzero word at 2147745792-16928. With both clear the step dispatch runs
                // unchanged.
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 13564u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 16928u);
                    if (c.V0 == 0u) goto CheckRunning;
                }
                // Setup runs only when the u16 at 2148073472+29844 equals exactly 2048. Any other
                // value leaves G+9600 set, so the test repeats on the next call.
                c.V1 = 2148073472u;
                c.V1 = mem.ReadU16(c.V1 + 29844u);
                c.V0 = 2048u;
                if (c.V1 != c.V0) {
                    c.V0 = 1u;
                } else {
                    // G+9416 is set to 1 first, so the test at the top fails on later calls until
                    // step 0 clears it. S1 keeps the address of the handler pointer so that the
                    // pointer can be re-read for each release.
                    c.V0 = 1u;
                    c.S1 = 2147745792u;
                    c.S1 = c.S1 - 14412u;
                    c.A0 = mem.ReadU32(c.S2 + 100u);
                    c.V1 = mem.ReadU32(c.S1);
                    c.At = 2149318656u;
                    mem.WriteU32(c.At + 9416u, c.V0);
                    // 0xFFFFFFFF in S0 is the empty-slot marker. L_801A9734 and the substep-1
                    // window code store it after freeing G+9472 and G+9468.
                    c.S0 = uint.MaxValue;
                    c.RA = 2149225136u;
                    // The release handler receives the value stored at entity+100 during step 0.
                    Dispatcher.Call(c, m, c.V1);
                    // Builds the mask 0xFF7FFFFF, which clears bit 23 (8388608) of entity+52, the
                    // bit that step 0 sets.
                    c.V1 = 4286513152u;
                    c.V0 = mem.ReadU32(c.S2 + 52u);
                    c.V1 = c.V1 | 65535u;
                    c.V0 = c.V0 & c.V1;
                    mem.WriteU32(c.S2 + 52u, c.V0);
                    c.A0 = 2149318656u;
                    c.A0 = mem.ReadU32(c.A0 + 9472u);
                    // Each saved index is passed to the release handler only when it is not the
                    // marker, so a slot already marked is not passed again.
                    if (c.A0 != c.S0) {
                        c.V0 = mem.ReadU32(c.S1);
                        c.RA = 2149225192u;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    c.A0 = 2149318656u;
                    c.A0 = mem.ReadU32(c.A0 + 9468u);
                    if (c.A0 != c.S0) {
                        c.V0 = mem.ReadU32(c.S1);
                        c.RA = 2149225228u;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    // After the releases, the handler at 2147745792-14372 receives 128. The entity
                    // is then set to step 1, substep 0, so the dispatch below runs step 1's
                    // handler on this same call.
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                    c.A0 = 128u;
                    c.RA = 2149225248u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 1u;
                    mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                    mem.WriteU16(c.S2 + 46u, (ushort)0);
                }
            }
        }
    // Reached on every call. CutsceneRun_st0 runs only once step 0 is past and while G+9480 is
    // nonzero; L_801A9AB0 clears G+9480.
    CheckRunning:
        c.V0 = mem.ReadU16(c.S2 + 44u);
        if (c.V0 != 0u) {
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU16(c.V0 + 9480u);
            if (c.V0 != 0u) {
                c.RA = 2149225304u;
                CutsceneRun_st0(c, m);
            }
        }
        // Steps 0 to 7 index four-byte entries of the table at 2149187584+31232. Any step of 8 or
        // more falls to the epilogue, and the entity does nothing this call.
        c.V1 = mem.ReadU16(c.S2 + 44u);
        c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 31232u);
            // Each table entry is a code address that the switch maps to a label below; for
            // example, step 3 reads the entry 12 bytes in.
            switch (c.V0) {
                case 0x801A9384u: goto L_801A9384;
                case 0x801A9430u: goto L_801A9430;
                case 0x801A9444u: goto L_801A9444;
                case 0x801A94A8u: goto L_801A94A8;
                case 0x801A94B4u: goto L_801A94B4;
                case 0x801A9560u: goto L_801A9560;
                case 0x801A958Cu: goto L_801A958C;
                case 0x801A95BCu: goto L_801A95BC;
                case 0x801A95FCu: goto L_801A95FC;
                case 0x801A9734u: goto L_801A9734;
                case 0x801A97ACu: goto L_801A97AC;
                case 0x801A9840u: goto L_801A9840;
                case 0x801A9868u: goto L_801A9868;
                case 0x801A9890u: goto L_801A9890;
                case 0x801A98C8u: goto L_801A98C8;
                case 0x801A9910u: goto L_801A9910;
                case 0x801A996Cu: goto L_801A996C;
                case 0x801A99D0u: goto L_801A99D0;
                case 0x801A9A30u: goto L_801A9A30;
                case 0x801A9A7Cu: goto L_801A9A7C;
                case 0x801A9AB0u: goto L_801A9AB0;
                case 0x801A9AC0u: goto L_801A9AC0;
                case 0x801A9B80u: goto L_801A9B80;
                case 0x801A9C80u: goto L_801A9C80;
                case 0x801A9CB4u: goto L_801A9CB4;
                case 0x801A9DA0u: goto L_801A9DA0;
                case 0x801A9E0Cu: goto L_801A9E0C;
                case 0x801AA0F4u: goto L_801AA0F4;
                case 0x801AA1CCu: goto L_801AA1CC;
                case 0x801AA34Cu: goto L_801AA34C;
                case 0x801AA370u: goto L_801AA370;
                case 0x801AA458u: goto L_801AA458;
                case 0x801AA50Cu: goto L_801AA50C;
                case 0x801AA584u: goto L_801AA584;
                case 0x801AA5D0u: goto L_801AA5D0;
                case 0x801AA618u: goto L_801AA618;
                case 0x801AA65Cu: goto L_801AA65C;
                case 0x801AA6A0u: goto L_801AA6A0;
                case 0x801AA6E4u: goto L_801AA6E4;
                case 0x801AA728u: goto L_801AA728;
                case 0x801AA76Cu: goto L_801AA76C;
                case 0x801AA7B0u: goto L_801AA7B0;
                case 0x801AA7F4u: goto L_801AA7F4;
                case 0x801AA840u: goto L_801AA840;
                case 0x801AA880u: goto L_801AA880;
                case 0x801AA91Cu: goto L_801AA91C;
                case 0x801AA9C0u: goto L_801AA9C0;
                case 0x801AAA40u: goto L_801AAA40;
                case 0x801AAA90u: goto L_801AAA90;
                case 0x801AAB8Cu: goto L_801AAB8C;
            }
            // A table value that matches no case is run through Dispatcher.Call, and the method
            // returns at once.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Step 0 hands the script at 2149056512+10712 to SetCutsceneScript_st0. A zero low byte in
        // its result means the script did not start, so the step retries on the next call.
        L_801A9384:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10712u;
            c.RA = 2149225364u;
            SetCutsceneScript_st0(c, m);
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0u) {
                c.A1 = 1u;
                goto Epilogue;
            }
            c.A1 = 1u;
            // On success it clears G+9596, G+9600 and G+9416, writes 1 at 2147745792-14588, which
            // L_801AA1CC writes 0, sets bit 23 of entity+52, and moves to step 1.
            c.V0 = mem.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            c.At = 2149318656u;
            mem.WriteU32(c.At + 9596u, 0u);
            c.At = 2149318656u;
            mem.WriteU32(c.At + 9600u, 0u);
            c.At = 2149318656u;
            mem.WriteU32(c.At + 9416u, 0u);
            c.At = 2147745792u;
            mem.WriteU32(c.At - 14588u, c.A1);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 52u, c.V0);
            c.A0 = 2149318656u;
            // G+9476 is stored at entity+100; this is the value the release handler later
            // receives.
            c.A0 = mem.ReadU32(c.A0 + 9476u);
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V1 = 2148073472u;
            c.V1 = mem.ReadU32(c.V1 + 30996u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            // When the word at 2148073472+30996 is nonzero, G+9416 and G+9600 are raised at once
            // and entity+100 is released immediately. Bit 23 is then cleared again, which repeats
            // the prologue's work on this call.
            if (c.V1 == 0u) {
                mem.WriteU32(c.S2 + 100u, c.A0);
                goto Epilogue;
            }
            mem.WriteU32(c.S2 + 100u, c.A0);
            c.A0 = mem.ReadU32(c.S2 + 100u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14412u);
            c.At = 2149318656u;
            mem.WriteU32(c.At + 9416u, c.A1);
            c.At = 2149318656u;
            mem.WriteU32(c.At + 9600u, c.A1);
            c.RA = 2149225496u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 4286513152u;
            c.V0 = mem.ReadU32(c.S2 + 52u);
            c.V1 = c.V1 | 65535u;
            c.V0 = c.V0 & c.V1;
            mem.WriteU32(c.S2 + 52u, c.V0);
            goto Epilogue;
        // Interpreter entry. S4 = G+9442 (the wait byte), S1 = G+9420 (the script pointer), S0 =
        // G+9430 (the draw column) and S3 = G+9424. Commands reach nearby words through these
        // bases; for example, S1+44 is G+9464.
        L_801A9430:
            c.S4 = 2149318656u;
            c.S4 = c.S4 + 9442u;
            c.S1 = c.S4 - 22u;
            c.S0 = c.S4 - 12u;
            c.S3 = c.S4 - 18u;
        // Loop head, re-entered after every command that does not end the call. A nonzero wait
        // byte is decremented and ends the call, but only while G+9416 is zero; with G+9416 set,
        // waits are ignored.
        L_801A9444:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.S4);
            if (c.V0 != 0u) {
                c.V0 = 2149318656u;
                c.V0 = mem.ReadU32(c.V0 + 9416u);
                if (c.V0 == 0u) goto DecrementWait;
            }
            // Fetches one byte and moves the pointer past it. Codes 0 to 20 select from the table
            // at 2149187584+31264, and codes of 21 or more go to DrawGlyph; for example, 65 is
            // drawn.
            c.V0 = mem.ReadU32(c.S1);
            c.V1 = c.V0 + 1u;
            mem.WriteU32(c.S1, c.V1);
            c.A2 = mem.ReadU8(c.V0);
            c.V1 = c.A2 & 65535u;
            c.V0 = (uint)(c.V1 < 21u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto DrawGlyph;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 31264u);
            switch (c.V0) {
                case 0x801A9444u: goto L_801A9444;
                case 0x801A94A8u: goto L_801A94A8;
                case 0x801A94B4u: goto L_801A94B4;
                case 0x801A9560u: goto L_801A9560;
                case 0x801A958Cu: goto L_801A958C;
                case 0x801A95BCu: goto L_801A95BC;
                case 0x801A95FCu: goto L_801A95FC;
                case 0x801A9734u: goto L_801A9734;
                case 0x801A97ACu: goto L_801A97AC;
                case 0x801A9840u: goto L_801A9840;
                case 0x801A9868u: goto L_801A9868;
                case 0x801A9890u: goto L_801A9890;
                case 0x801A98C8u: goto L_801A98C8;
                case 0x801A9910u: goto L_801A9910;
                case 0x801A996Cu: goto L_801A996C;
                case 0x801A99D0u: goto L_801A99D0;
                case 0x801A9A30u: goto L_801A9A30;
                case 0x801A9A7Cu: goto L_801A9A7C;
                case 0x801A9AB0u: goto L_801A9AB0;
                case 0x801A9AC0u: goto L_801A9AC0;
                case 0x801A9B80u: goto L_801A9B80;
                case 0x801AA34Cu: goto L_801AA34C;
                case 0x801AA370u: goto L_801AA370;
                case 0x801AA458u: goto L_801AA458;
                case 0x801AA50Cu: goto L_801AA50C;
                case 0x801AA584u: goto L_801AA584;
                case 0x801AA5D0u: goto L_801AA5D0;
                case 0x801AA618u: goto L_801AA618;
                case 0x801AA65Cu: goto L_801AA65C;
                case 0x801AA6A0u: goto L_801AA6A0;
                case 0x801AA6E4u: goto L_801AA6E4;
                case 0x801AA728u: goto L_801AA728;
                case 0x801AA76Cu: goto L_801AA76C;
                case 0x801AA7B0u: goto L_801AA7B0;
                case 0x801AA7F4u: goto L_801AA7F4;
                case 0x801AA840u: goto L_801AA840;
                case 0x801AA880u: goto L_801AA880;
                case 0x801AA91Cu: goto L_801AA91C;
                case 0x801AA9C0u: goto L_801AA9C0;
                case 0x801AAA40u: goto L_801AAA40;
                case 0x801AAA90u: goto L_801AAA90;
                case 0x801AAB8Cu: goto L_801AAB8C;
            }
            // Follows the same rule for unmatched targets as the step switch.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Sets step 7 and ends the call. The pointer already sits after this byte, so a later
        // return to the interpreter resumes past it.
        L_801A94A8:
            c.V0 = 7u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto Epilogue;
        // Line break, which has no effect while G+9416 is set. It resets the column G+9430 from
        // G+9432, adds 12 to G+9426 unless bit 0 of G+9438 is set, and advances the row G+9434.
        L_801A94B4:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 + 9416u);
            if (c.V0 != 0u) goto L_801A9444;
            c.V0 = mem.ReadU16(c.S0 + 8u);
            c.V1 = mem.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                mem.WriteU16(c.S0, (ushort)c.V1);
            } else {
                mem.WriteU16(c.S0, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S0 - 4u);
                c.V0 = c.V0 + 12u;
                mem.WriteU16(c.S0 - 4u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S0 + 4u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 4u, (ushort)c.V0);
            // Sign-extends the 16-bit row so the limit test is signed. A row of 4 becomes 5 and is
            // reset to 0, which keeps rows in 0 to 4.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
            if (c.V0 == 0u) {
                mem.WriteU16(c.S0 + 4u, (ushort)0);
            }
            c.RA = 2149225756u;
            CutsceneUnk4_st0(c, m);
            // With bit 0 of G+9438 clear and the row below 4, the script simply goes on. Otherwise
            // bit 0 ends up set, G+9436 and the substep are cleared, and the step advances, ending
            // the call.
            c.V1 = mem.ReadU16(c.S0 + 8u);
            c.V0 = c.V1 & 1u;
            if (c.V0 == 0u) {
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 4u);
                c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = c.V1 | 1u;
                    goto L_801A9444;
                }
                c.V0 = c.V1 | 1u;
                mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
            }
            mem.WriteU16(c.S0 + 6u, (ushort)0);
            c.V0 = mem.ReadU16(c.S2 + 44u);
            mem.WriteU16(c.S2 + 46u, (ushort)0);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto Epilogue;
        // The operand byte becomes G+9443, the delay that DrawGlyph copies into the wait byte
        // before each character it handles.
        L_801A9560:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 + 9420u);
            c.V1 = c.V0 + 1u;
            c.At = 2149318656u;
            mem.WriteU32(c.At + 9420u, c.V1);
            c.V0 = mem.ReadU8(c.V0);
            c.At = 2149318656u;
            mem.WriteU8(c.At + 9443u, (byte)c.V0);
            goto L_801A9444;
        // The operand byte goes straight into the wait byte. Unless G+9416 is set the call ends,
        // so the countdown starts on the next call.
        L_801A958C:
            c.V1 = mem.ReadU32(c.S4 - 22u);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S4 - 22u, c.V0);
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = 2149318656u;
            c.V1 = mem.ReadU32(c.V1 + 9416u);
            if (c.V1 != 0u) {
                mem.WriteU8(c.S4, (byte)c.V0);
                goto L_801A9444;
            }
            mem.WriteU8(c.S4, (byte)c.V0);
            goto Epilogue;
        // This command takes no operand. Unless G+9416 is set, it walks the list headed by the
        // pointer in G+9444 through each node's first word, writing 8 at +50, then ends the call.
        L_801A95BC:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 + 9416u);
            if (c.V0 != 0u) {
                c.V1 = 8u;
                goto L_801A9444;
            }
            c.V1 = 8u;
            c.S1 = 2149318656u;
            c.S1 = mem.ReadU32(c.S1 + 9444u);
            c.S0 = 0u;
            c.S0 = c.S0 + 1u;
            while (true) {
                Interrupts.Poll(c, m);
                // The counter runs from 1 to 5 and the test comes before the write, so exactly
                // five nodes receive the write.
                c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                mem.WriteU16(c.S1 + 50u, (ushort)c.V1);
                c.S1 = mem.ReadU32(c.S1);
                if (c.V0 == 0u) break;
                c.S0 = c.S0 + 1u;
            }
            c.S0 = c.S0 + 1u;
            goto Epilogue;
        // Two-operand command, skipped as a whole while G+9416 is set. Byte 1 indexes the u16
        // tables at 2149056512+1932 and +1940. Bit 0 of byte 2 picks entries in the byte tables at
        // +1924 and +1928, and bit 7 picks the mirrored order.
        L_801A95FC:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 + 9416u);
            if (c.V0 != 0u) goto SkipTwoBytes;
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.S0 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S1, c.V0);
            c.T2 = mem.ReadU8(c.V1 + 1u);
            // S1 still equals G+9420 here, so +44 reads the node pointer stored in G+9464.
            c.S1 = mem.ReadU32(c.S1 + 44u);
            c.V0 = c.T2 & 1u;
            c.V1 = c.S0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU8(c.At + 1924u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadU8(c.At + 1928u);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU16(c.At + 1932u);
            c.V0 = 144u;
            mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
            // Bit 7 of byte 2 swaps which slots get A0 and which get A0+47. With A0 = 10, normal
            // order puts 10 in +12/+36 and 57 in +24/+48; mirrored order reverses them.
            c.V0 = c.T2 & 128u;
            if (c.V0 == 0u) {
                mem.WriteU16(c.S1 + 14u, (ushort)c.V1);
            } else {
                mem.WriteU16(c.S1 + 14u, (ushort)c.V1);
                c.V1 = c.A0;
                c.V0 = c.V1 + 47u;
                goto StoreActorUv;
            }
            c.V0 = c.A0;
            c.V1 = c.V0 + 47u;
        StoreActorUv:
            mem.WriteU8(c.S1 + 36u, (byte)c.V0);
            mem.WriteU8(c.S1 + 12u, (byte)c.V0);
            mem.WriteU8(c.S1 + 48u, (byte)c.V1);
            mem.WriteU8(c.S1 + 24u, (byte)c.V1);
            // V bytes: +13/+25 get A1 and +37/+49 get A1+72, so the span is 72 units high.
            c.V0 = c.A1;
            c.V1 = c.V0 + 72u;
            mem.WriteU8(c.S1 + 25u, (byte)c.V0);
            mem.WriteU8(c.S1 + 13u, (byte)c.V0);
            mem.WriteU8(c.S1 + 49u, (byte)c.V1);
            mem.WriteU8(c.S1 + 37u, (byte)c.V1);
            // All four X slots (+8/+20/+32/+44) get G+9424-30, and all four Y slots get G+9428+36;
            // for example, G+9428 = 100 gives 136. The grow handler L_801A9CB4 later pulls these
            // equal corners apart.
            c.V0 = mem.ReadU16(c.S3);
            c.V0 = c.V0 - 30u;
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 8u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 4u);
            c.V0 = c.V0 + 36u;
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 34u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
            c.V0 = c.S0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 1940u);
            // G+9440 takes the u16 at index byte 1 in the +1940 table before CutsceneUnk1_st0 and
            // CutsceneUnk4_st0 run.
            mem.WriteU16(c.S3 + 16u, (ushort)c.V0);
            c.RA = 2149226240u;
            CutsceneUnk1_st0(c, m);
            c.RA = 2149226248u;
            CutsceneUnk4_st0(c, m);
            // DrawCutsceneActorName_st0 gets byte 1 in A0 and the entity in A1. Afterwards G+9436
            // = 6 and step 3 end the call.
            c.A0 = c.S0 & 65535u;
            c.A1 = c.S2;
            c.V0 = 510u;
            mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 50u, (ushort)0);
            c.RA = 2149226272u;
            DrawCutsceneActorName_st0(c, m);
            c.V0 = 6u;
            mem.WriteU16(c.S3 + 12u, (ushort)c.V0);
            c.V0 = 3u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto Epilogue;
        // Does the same five-node write as L_801A95BC. It then releases the slot in G+9472, stores
        // the marker there, sets G+9436 = 6 and moves to step 4.
        L_801A9734:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 + 9416u);
            if (c.V0 != 0u) {
                c.V1 = 8u;
                goto L_801A9444;
            }
            c.V1 = 8u;
            c.S1 = 2149318656u;
            c.S1 = mem.ReadU32(c.S1 + 9444u);
            c.S0 = 0u;
            c.S0 = c.S0 + 1u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                mem.WriteU16(c.S1 + 50u, (ushort)c.V1);
                c.S1 = mem.ReadU32(c.S1);
                if (c.V0 == 0u) break;
                c.S0 = c.S0 + 1u;
            }
            c.S0 = c.S0 + 1u;
            c.S0 = 2149318656u;
            c.S0 = c.S0 + 9472u;
            c.A0 = mem.ReadU32(c.S0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14412u);
            c.RA = 2149226380u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = uint.MaxValue;
            mem.WriteU32(c.S0, c.V0);
            c.V0 = 6u;
            c.At = 2149318656u;
            mem.WriteU16(c.At + 9436u, (ushort)c.V0);
            c.V0 = 4u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto Epilogue;
        // Two-operand command, skipped while G+9416 is set. The bytes become G+9424 and G+9428.
        // The node after the G+9464 head gets Y at +10/+22 and Y+72 at +34/+46, and the node after
        // that gets Y-1 at +10 and 246 at +12.
        L_801A97AC:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 + 9416u);
            if (c.V0 != 0u) goto SkipTwoBytes;
            c.V1 = mem.ReadU32(c.S3 - 4u);
            c.S1 = mem.ReadU32(c.S3 + 40u);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S3 - 4u, c.V0);
            c.A0 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S3 - 4u, c.V0);
            mem.WriteU16(c.S3, (ushort)c.A0);
            c.V0 = mem.ReadU8(c.V1 + 1u);
            mem.WriteU16(c.S3 + 4u, (ushort)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 4u);
            c.V0 = c.V0 + 72u;
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 34u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 4u);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
            c.V0 = 246u;
            mem.WriteU8(c.S1 + 12u, (byte)c.V0);
            c.V0 = 24u;
            // G+9436 = 24 with step 5 and substep 0, so the next handler starts from a fresh
            // countdown.
            mem.WriteU16(c.S3 + 12u, (ushort)c.V0);
            c.V0 = 5u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 46u, (ushort)0);
            goto Epilogue;
        // Unless G+9416 is set, this loads 24 into G+9436 and selects step 6, ending the call.
        L_801A9840:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 + 9416u);
            if (c.V0 != 0u) {
                c.V0 = 24u;
                goto L_801A9444;
            }
            c.V0 = 24u;
            c.At = 2149318656u;
            mem.WriteU16(c.At + 9436u, (ushort)c.V0);
            c.V0 = 6u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto Epilogue;
        // Runs the two-byte command at L_801A9B80 normally; while G+9416 is set it only steps over
        // the two operands.
        L_801A9868:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 + 9416u);
            if (c.V0 == 0u) goto L_801A9B80;
        // Moves the pointer past two operand bytes without reading them, then continues the loop.
        SkipTwoBytes:
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = c.V0 + 2u;
            mem.WriteU32(c.S1, c.V0);
            goto L_801A9444;
        // Wait command: it goes on when the handler at 2147745792-14344 returns nonzero. A zero
        // result moves the pointer back onto this byte so the command repeats on the next call.
        L_801A9890:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 + 9416u);
            if (c.V0 != 0u) goto L_801A9444;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14344u);
            c.RA = 2149226680u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0u) goto L_801A9444;
            goto RewindScript;
        // Goes on only when the handler returns exactly 1; a result of 0, 2 or any other value
        // rewinds the pointer and retries.
        L_801A98C8:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 + 9416u);
            if (c.V0 != 0u) goto L_801A9444;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14344u);
            c.RA = 2149226736u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 1u;
            if (c.V0 != c.V1) goto L_801A9444;
        // Steps back one byte onto the command just read and ends the call, so the next call
        // repeats that command.
        RewindScript:
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = c.V0 - 1u;
            mem.WriteU32(c.S1, c.V0);
            goto Epilogue;
        // Packs four operand bytes four bits apart, so bytes 1,2,3,4 give 0x1234. Bytes above 15
        // are ORed in without masking and overlap the next field. SetCutsceneEnd_st0 gets the
        // result.
        L_801A9910:
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S1, c.V0);
            c.A1 = mem.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 3u;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 2u);
            c.V0 = c.V1 + 4u;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A1;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.A0 = mem.ReadU8(c.V1 + 3u);
            c.T1 = c.T1 << 4;
            c.A0 = c.T1 | c.A0;
            c.RA = 2149226852u;
            SetCutsceneEnd_st0(c, m);
            goto L_801A9444;
        // The four packed bytes form an address whose u16 is a selector. With the pointer now four
        // bytes on, the selector picks a four-byte entry; selector 2 uses the entry 8 bytes
        // further on, and that entry is decoded at ReadJumpTarget.
        L_801A996C:
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 3u;
            mem.WriteU32(c.S1, c.V0);
            c.V0 = mem.ReadU8(c.V1 + 2u);
            c.A1 = c.V1 + 4u;
            mem.WriteU32(c.S1, c.A1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = mem.ReadU8(c.V1 + 3u);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V1 = mem.ReadU16(c.T1);
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.A1;
            goto ReadJumpTarget;
        // Jump: three bytes are read while advancing, and the fourth is read at the current
        // pointer. All four are packed by nibble, and 0x100000 is added. Bytes 0xA,0xB,0xC,0xD
        // give 0x10ABCD, which becomes the new pointer.
        L_801A99D0:
            c.V1 = mem.ReadU32(c.S1);
        ReadJumpTarget:
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 3u;
            mem.WriteU32(c.S1, c.V0);
            c.V0 = mem.ReadU8(c.V1 + 2u);
            c.V1 = 2149318656u;
            c.V1 = mem.ReadU32(c.V1 + 9420u);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = mem.ReadU8(c.V1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = 1048576u;
            c.V0 = c.T1 + c.V0;
            mem.WriteU32(c.S1, c.V0);
            goto L_801A9444;
        // Flag wait: the operand, taken mod 32 by the shift mask, names a bit of G+9596. While the
        // bit is clear the pointer goes back onto the command; once it is set, the bit is cleared
        // and the operand skipped. With operand 3 and the word 0b1000, the word becomes 0.
        L_801A9A30:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 + 9420u);
            c.A0 = 2149318656u;
            c.A0 = mem.ReadU32(c.A0 + 9596u);
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = c.A0 >> ((int)c.V1 & 31);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.V0 = 1u;
                goto RewindFlagWait;
            }
            c.V0 = 1u;
            c.V0 = c.V0 << ((int)c.V1 & 31);
            c.V0 = ~(0u | c.V0);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V0 & c.A0;
            c.At = 2149318656u;
            mem.WriteU32(c.At + 9596u, c.V0);
            c.V1 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V1);
            goto L_801A9444;
        // Set flag: ORs 1 shifted by the operand (mod 32) into G+9596. Operand 11 sets the 2048
        // bit that L_801AA618 waits for.
        L_801A9A7C:
            c.V1 = mem.ReadU32(c.S1);
            c.A0 = 2149318656u;
            c.A0 = mem.ReadU32(c.A0 + 9596u);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.V1 = mem.ReadU8(c.V1);
            c.V0 = 1u;
            c.V0 = c.V0 << ((int)c.V1 & 31);
            c.V0 = c.V0 | c.A0;
            c.At = 2149318656u;
            mem.WriteU32(c.At + 9596u, c.V0);
            goto L_801A9444;
        // Clearing G+9480 stops CheckRunning from calling CutsceneRun_st0 on later calls.
        L_801A9AB0:
            c.At = 2149318656u;
            mem.WriteU16(c.At + 9480u, (ushort)0);
            goto L_801A9444;
        // Five-operand command, skipped as a block while G+9416 is set. Four packed bytes plus
        // 0x100000 give A0, and byte 5 indexes the u16 table at 2149056512+1936 for A3. A1 = 1 and
        // A2 = 0 are set, and 256, 48 and 72 go in stack slots SP+16..SP+24.
        L_801A9AC0:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 + 9416u);
            if (c.V0 == 0u) {
                c.A1 = 1u;
            } else {
                c.A1 = 1u;
                c.V0 = mem.ReadU32(c.S1);
                c.V0 = c.V0 + 5u;
                mem.WriteU32(c.S1, c.V0);
                goto L_801A9444;
            }
            c.V1 = mem.ReadU32(c.S1);
            c.A2 = 0u;
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S1, c.V0);
            c.T0 = mem.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 3u;
            mem.WriteU32(c.S1, c.V0);
            c.A3 = mem.ReadU8(c.V1 + 2u);
            c.V0 = c.V1 + 4u;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 3u);
            c.V0 = c.V1 + 5u;
            mem.WriteU32(c.S1, c.V0);
            c.T2 = mem.ReadU8(c.V1 + 4u);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.T0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A3;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.A0 = 1048576u;
            c.A0 = c.T1 + c.A0;
            c.V0 = c.T2 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A3 = mem.ReadU16(c.At + 1936u);
            c.V0 = 256u;
            mem.WriteU32(c.SP + 16u, c.V0);
            c.V0 = 48u;
            mem.WriteU32(c.SP + 20u, c.V0);
            c.V0 = 72u;
            mem.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149227384u;
            SoTN_main.LoadTPage(c, m);
            goto L_801A9444;
        // A0 = (byte1 << 4) | byte2 is passed to the handler at 2147745792-14372, which also
        // receives 128, 1600, 1604 and 1618 elsewhere. Bytes 6 and 4 give 100.
        L_801A9B80:
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.A2 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 1u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A1 = c.A2 << 4;
            c.A0 = c.A0 | c.A1;
            c.RA = 2149227444u;
            Dispatcher.Call(c, m, c.V0);
            goto L_801A9444;
        // Handles codes 21 and above, drawing nothing while G+9416 is set. The delay G+9443 is
        // first copied into the wait byte G+9442, so the next character waits that many calls;
        // code 32 only moves the column by 2.
        DrawGlyph:
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 + 9416u);
            if (c.V0 != 0u) goto L_801A9444;
            c.V0 = mem.ReadU8(c.S1 + 23u);
            mem.WriteU8(c.S1 + 22u, (byte)c.V0);
            c.V0 = 32u;
            if (c.V1 != c.V0) {
                c.A0 = c.SP + 32u;
            } else {
                c.A0 = c.SP + 32u;
                c.V1 = 2149318656u;
                c.V1 = c.V1 + 9430u;
                c.V0 = mem.ReadU16(c.V1);
                c.V0 = c.V0 + 2u;
                mem.WriteU16(c.V1, (ushort)c.V0);
                goto Epilogue;
            }
            // Source rectangle: x = 896 + 2×low nibble, y = 240 + 8×high nibble, size 2×8. Code
            // 0x41 reads from 898,272. The destination is column G+9430 and y = 384 + 12×row; row
            // 2 gives 408.
            c.V0 = c.A2 & 15u;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + 896u;
            mem.WriteU16(c.SP + 32u, (ushort)c.V0);
            c.V0 = c.A2 & 240u;
            c.V0 = c.V0 >> 1;
            c.A1 = 2149318656u;
            c.A1 = (uint)(short)mem.ReadU16(c.A1 + 9430u);
            c.V1 = 2149318656u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 9434u);
            c.V0 = c.V0 + 240u;
            mem.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 2u;
            mem.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = 8u;
            mem.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.A2 = c.V1 << 1;
            c.A2 = c.A2 + c.V1;
            c.A2 = c.A2 << 2;
            c.A2 = c.A2 + 384u;
            c.A2 = c.A2 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2149227616u;
            SoTN_main.MoveImage(c, m);
            // The column advances by 2 and the call ends, so at most one character is drawn per
            // call.
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU16(c.V0 + 9430u);
            c.V0 = c.V0 + 2u;
            c.At = 2149318656u;
            mem.WriteU16(c.At + 9430u, (ushort)c.V0);
            goto Epilogue;
        // Calls ScaleCutsceneAvatar_st0 with 2 on every call. Once G+9436, read as signed, is 6 or
        // more, the step is decremented.
        L_801A9C80:
            c.A0 = 2u;
            c.RA = 2149227656u;
            ScaleCutsceneAvatar_st0(c, m);
            c.V0 = 2149318656u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 9436u);
            c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
            if (c.V0 != 0u) goto Epilogue;
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto Epilogue;
        // Grows the node at G+9464: left X (+8/+32) -4, right X (+20/+44) +4, top Y (+10/+22) -6,
        // bottom Y (+34/+46) +6. Right X is clamped to G+9424-3 once it reaches G+9424-2.
        L_801A9CB4:
            c.S1 = 2149318656u;
            c.S1 = mem.ReadU32(c.S1 + 9464u);
            c.V0 = mem.ReadU16(c.S1 + 32u);
            c.A0 = mem.ReadU16(c.S1 + 44u);
            c.V1 = mem.ReadU16(c.S1 + 22u);
            c.A1 = mem.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 - 4u;
            c.A0 = c.A0 + 4u;
            c.V1 = c.V1 - 6u;
            c.A1 = c.A1 + 6u;
            mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 8u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 44u, (ushort)c.A0);
            mem.WriteU16(c.S1 + 20u, (ushort)c.A0);
            mem.WriteU16(c.S1 + 22u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 10u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 46u, (ushort)c.A1);
            mem.WriteU16(c.S1 + 34u, (ushort)c.A1);
            c.V1 = 2149318656u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 9424u);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 20u);
            c.A0 = c.V1;
            c.V1 = c.V1 - 2u;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.A0 - 3u;
            } else {
                c.V0 = c.A0 - 3u;
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            // G+9436 counts calls. At 0 the step returns to 1, and +50 is cleared across slot
            // G+9472's list.
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU16(c.V0 + 9436u);
            c.V0 = c.V0 - 1u;
            c.At = 2149318656u;
            mem.WriteU16(c.At + 9436u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                c.V0 = 1u;
                goto Epilogue;
            }
            c.V0 = 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            // Slot records start at 2148007936+28652 and are 52 bytes each, since ((i×3)×4 + i)×4
            // = 52i. Slot 2 therefore starts 104 bytes in; the walk follows each record's first
            // word until 0.
            c.V1 = 2149318656u;
            c.V1 = mem.ReadU32(c.V1 + 9472u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            if (c.S1 == 0u) goto Epilogue;
            mem.WriteU16(c.S1 + 50u, (ushort)0);
            while (true) {
                Interrupts.Poll(c, m);
                c.S1 = mem.ReadU32(c.S1);
                if (c.S1 == 0u) goto Epilogue;
                mem.WriteU16(c.S1 + 50u, (ushort)0);
            }
        // Inverse of the grow handler: the edges move inward by 4 and 6 until G+9436 reaches 0.
        // Starting from 6, each side moves 24 or 36 in total before CheckStepDone selects step 1.
        L_801A9DA0:
            c.S1 = 2149318656u;
            c.S1 = mem.ReadU32(c.S1 + 9464u);
            c.V0 = mem.ReadU16(c.S1 + 32u);
            c.A0 = mem.ReadU16(c.S1 + 44u);
            c.V1 = mem.ReadU16(c.S1 + 22u);
            c.A1 = mem.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 + 4u;
            c.A0 = c.A0 - 4u;
            c.V1 = c.V1 + 6u;
            c.A1 = c.A1 - 6u;
            mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 8u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 44u, (ushort)c.A0);
            mem.WriteU16(c.S1 + 20u, (ushort)c.A0);
            mem.WriteU16(c.S1 + 22u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 10u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 46u, (ushort)c.A1);
            mem.WriteU16(c.S1 + 34u, (ushort)c.A1);
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU16(c.V0 + 9436u);
            c.V0 = c.V0 - 1u;
            c.At = 2149318656u;
            mem.WriteU16(c.At + 9436u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            goto CheckStepDone;
        // Substep switch on entity+46: 0 opens a slot group, 1 moves its records until they
        // settle, 2 fades two nodes, and any other value returns without doing anything.
        L_801A9E0C:
            c.V1 = mem.ReadU16(c.S2 + 46u);
            c.A2 = 1u;
            if (c.V1 == c.A2) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.A0 = 2u;
                        goto OpenPortraitWindow;
                    }
                    c.A0 = 2u;
                    goto Epilogue;
                }
                c.V0 = 2u;
                if (c.V1 != c.V0) goto Epilogue;
                goto FadePortrait;
            // Substep 0 raises G+9600 and asks the handler at 2147745792-14408 for a slot, with A0
            // = 2 and A1 = 72. A result of -1 after 16-bit sign extension destroys this entity
            // instead.
            OpenPortraitWindow:
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.At = 2149318656u;
                mem.WriteU32(c.At + 9600u, c.A2);
                c.A1 = 72u;
                c.RA = 2149228128u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.V1 != c.V0) {
                    c.V0 = c.V1 << 1;
                } else {
                    c.V0 = c.V1 << 1;
                    c.A0 = c.S2;
                    goto DestroySelf;
                }
                // The slot index is kept in G+9468. Record i gets Y = G+9428 + i at +10/+22; A2-40
                // equals G+9428.
                c.A2 = 2149318656u;
                c.A2 = c.A2 + 9468u;
                mem.WriteU32(c.A2, c.V1);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S1 = c.V0 + c.V1;
                if (c.S1 == 0u) {
                    c.A0 = 0u;
                    goto NextSubStep;
                }
                c.A0 = 0u;
                c.A1 = 127u;
                c.V1 = 247u;
                c.T1 = c.A2 - 40u;
                c.T0 = 510u;
                c.A3 = 2149056512u;
                c.A3 = c.A3 + 1944u;
                c.A2 = 3952u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Per record: bytes +4/+16 = 127, bytes +5/+6/+17/+18 = 0, X +8/+20 = 247, +38
                    // = 510, +50 = 0, +44 = 3952, and +32 from the u16 table at 2149056512+1944 at
                    // index i.
                    mem.WriteU8(c.S1 + 16u, (byte)c.A1);
                    mem.WriteU8(c.S1 + 4u, (byte)c.A1);
                    mem.WriteU8(c.S1 + 17u, (byte)0);
                    mem.WriteU8(c.S1 + 5u, (byte)0);
                    mem.WriteU8(c.S1 + 18u, (byte)0);
                    mem.WriteU8(c.S1 + 6u, (byte)0);
                    mem.WriteU16(c.S1 + 20u, (ushort)c.V1);
                    mem.WriteU16(c.S1 + 8u, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.T1);
                    mem.WriteU16(c.S1 + 38u, (ushort)c.T0);
                    mem.WriteU16(c.S1 + 50u, (ushort)0);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 15);
                    c.V0 = c.V0 + c.A3;
                    c.V0 = mem.ReadU16(c.V0);
                    mem.WriteU16(c.S1 + 44u, (ushort)c.A2);
                    mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
                    c.S1 = mem.ReadU32(c.S1);
                    if (c.S1 == 0u) break;
                    c.A0 = c.A0 + 1u;
                }
                c.A0 = c.A0 + 1u;
                goto NextSubStep;
            }
            // Substep 1: each record's +44 drops by its +32 step, which then grows by 2. +8
            // becomes +44/16 rounded toward zero; for example, 3952 and 100 give 3852 and 240.
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU32(c.V0 + 9468u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S1 = c.V1 + c.V0;
            if (c.S1 == 0u) {
                c.A0 = 0u;
            } else {
                c.A0 = 0u;
                c.A1 = 4u;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 44u);
                    c.V1 = mem.ReadU16(c.S1 + 32u);
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 32u);
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 44u);
                    c.V0 = c.V0 + 2u;
                    if ((int)c.V1 >= 0) {
                        mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
                    } else {
                        mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
                        // Adding 15 before the arithmetic shift makes negative values round toward
                        // zero like a division; -20 gives -1, not -2.
                        c.V1 = c.V1 + 15u;
                    }
                    c.V0 = (uint)((int)c.V1 >> 4);
                    mem.WriteU16(c.S1 + 8u, (ushort)c.V0);
                    // Values below 5 pin +8 at 4. Any record at 5 or more sets A0, which keeps the
                    // substep running.
                    c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                    if (c.V0 != 0u) {
                        mem.WriteU16(c.S1 + 8u, (ushort)c.A1);
                    } else {
                        c.A0 = 1u;
                    }
                    c.S1 = mem.ReadU32(c.S1);
                } while (c.S1 != 0u);
            }
            // When every record is pinned, slot G+9468 is released and marked empty. The two nodes
            // after the G+9464 head get +50 = 17 and 81, and the substep advances.
            c.V0 = c.A0 << 16;
            if (c.V0 != 0u) goto Epilogue;
            c.S0 = 2149318656u;
            c.S0 = c.S0 + 9468u;
            c.A0 = mem.ReadU32(c.S0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14412u);
            c.RA = 2149228528u;
            Dispatcher.Call(c, m, c.V0);
            c.S1 = 2149318656u;
            c.S1 = mem.ReadU32(c.S1 + 9464u);
            c.V0 = uint.MaxValue;
            mem.WriteU32(c.S0, c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 17u;
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 81u;
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
        NextSubStep:
            c.V0 = mem.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto Epilogue;
        // Substep 2, first node: bytes +4/+16/+28/+40 drop by 16 each call and are zeroed once +4
        // is below 16. A0 records whether anything is still changing.
        FadePortrait:
            c.S1 = 2149318656u;
            c.S1 = mem.ReadU32(c.S1 + 9464u);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU8(c.S1 + 4u);
            c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
            if (c.V0 == 0u) {
                c.A0 = 0u;
            } else {
                c.A0 = 0u;
                mem.WriteU8(c.S1 + 40u, (byte)0);
                mem.WriteU8(c.S1 + 28u, (byte)0);
                mem.WriteU8(c.S1 + 16u, (byte)0);
                mem.WriteU8(c.S1 + 4u, (byte)0);
                goto FadeSecondary;
            }
            c.V0 = mem.ReadU8(c.S1 + 40u);
            c.A0 = 1u;
            c.V0 = c.V0 - 16u;
            mem.WriteU8(c.S1 + 40u, (byte)c.V0);
            mem.WriteU8(c.S1 + 28u, (byte)c.V0);
            mem.WriteU8(c.S1 + 16u, (byte)c.V0);
            mem.WriteU8(c.S1 + 4u, (byte)c.V0);
        // +6/+18 take +18+8 while +6 is below 127, and 127 once it is not.
        FadeSecondary:
            c.V0 = mem.ReadU8(c.S1 + 6u);
            c.V0 = (uint)(c.V0 < 127u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 127u;
            } else {
                c.V0 = 127u;
                c.V0 = mem.ReadU8(c.S1 + 18u);
                c.A0 = 1u;
                c.V0 = c.V0 + 8u;
            }
            mem.WriteU8(c.S1 + 18u, (byte)c.V0);
            mem.WriteU8(c.S1 + 6u, (byte)c.V0);
            // In the next node, +4/+5/+6 take +6 minus 15 while +4 is 16 or more, and 16
            // otherwise.
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU8(c.S1 + 4u);
            c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 16u;
            } else {
                c.V0 = 16u;
                c.V0 = mem.ReadU8(c.S1 + 6u);
                c.A0 = 1u;
                c.V0 = c.V0 - 15u;
            }
            mem.WriteU8(c.S1 + 6u, (byte)c.V0);
            mem.WriteU8(c.S1 + 5u, (byte)c.V0);
            mem.WriteU8(c.S1 + 4u, (byte)c.V0);
            c.V0 = c.A0 << 16;
        // A nonzero V0 means something is still changing, so the step stays. Zero sets step 1.
        CheckStepDone:
            if (c.V0 != 0u) {
                c.V0 = 1u;
                goto Epilogue;
            }
            c.V0 = 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto Epilogue;
        // Counts G+9436 down. At 12 or more, the second node's byte +12 drops by 20, since adding
        // 236 wraps a byte, or by 21 when the new count is odd.
        L_801AA0F4:
            c.S1 = 2149318656u;
            c.S1 = mem.ReadU32(c.S1 + 9464u);
            c.V0 = 2149318656u;
            c.V0 = mem.ReadU16(c.V0 + 9436u);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = c.V0 - 1u;
            c.At = 2149318656u;
            mem.WriteU16(c.At + 9436u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
            if (c.V0 == 0u) {
                c.S1 = mem.ReadU32(c.S1);
                c.V1 = mem.ReadU8(c.S1 + 12u);
                c.V0 = c.V1 + 236u;
                mem.WriteU8(c.S1 + 12u, (byte)c.V0);
                c.V0 = 2149318656u;
                c.V0 = mem.ReadU16(c.V0 + 9436u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    c.V0 = c.V1 - 21u;
                    goto Epilogue;
                }
                c.V0 = c.V1 - 21u;
                mem.WriteU8(c.S1 + 12u, (byte)c.V0);
                goto Epilogue;
            }
            // Between 11 and 1 the first node's +34/+46 drop by 6 per call; at 0 step 1 is set
            // instead. Both paths write 8 at +50 of the next node.
            if (c.V1 != 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                c.V0 = 8u;
                mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                goto SetNextPrimFlags;
            }
            c.V0 = mem.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 - 6u;
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 34u, (ushort)c.V0);
        SetNextPrimFlags:
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 8u;
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
            goto Epilogue;
        // Counts the wait down by one per call without consuming a script byte.
        DecrementWait:
            c.V0 = mem.ReadU8(c.S4);
            c.V0 = c.V0 - 1u;
            mem.WriteU8(c.S4, (byte)c.V0);
            goto Epilogue;
        // Puts the pointer back onto the flag-wait command so it runs again on the next call.
        RewindFlagWait:
            c.V1 = 2149318656u;
            c.V1 = c.V1 + 9420u;
            c.V0 = mem.ReadU32(c.V1);
            c.V0 = c.V0 - 1u;
            mem.WriteU32(c.V1, c.V0);
            goto Epilogue;
        // End command: sets bit 0 of the word at 2147745792-13564, which the prologue tests,
        // zeroes the word that step 0 set to 1, and destroys this entity.
        L_801AA1CC:
            c.V1 = 2147745792u;
            c.V1 = c.V1 - 13564u;
            c.V0 = mem.ReadU32(c.V1);
            c.A0 = c.S2;
            c.At = 2147745792u;
            mem.WriteU32(c.At - 14588u, 0u);
            c.V0 = c.V0 | 1u;
            mem.WriteU32(c.V1, c.V0);
        DestroySelf:
            c.RA = 2149229044u;
            DestroyEntity_st0(c, m);
        }
    // Common exit for the script handlers: restores the saved registers and pops the 72-byte
    // frame.
    Epilogue:
        c.RA = mem.ReadU32(c.SP + 68u);
        c.S4 = mem.ReadU32(c.SP + 64u);
        c.S3 = mem.ReadU32(c.SP + 60u);
        c.S2 = mem.ReadU32(c.SP + 56u);
        c.S1 = mem.ReadU32(c.SP + 52u);
        c.S0 = mem.ReadU32(c.SP + 48u);
        c.SP = c.SP + 72u;
        return;
    // For these handlers, S0 is the object being updated, S1 a second entity and A0 a record read
    // at +10. This one initialises S0 from 2149056512+1432, then sets +90 = 70 and +22 = 288.
    L_801AA34C:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1432u;
        c.RA = 2149229404u;
        InitializeEntity_st0(c, m);
        c.V0 = 70u;
        mem.WriteU16(c.S0 + 90u, (ushort)c.V0);
        c.V0 = 288u;
        mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
        goto ActorEpilogue;
    // Substep 0 waits until signed S1+2 plus A0+10 is below 225, then zeroes the word at
    // 2147745792-14152 and advances the substep. Later substeps act only while S1+44 is 0, 1, 2 or
    // 25.
    L_801AA370:
        c.V0 = mem.ReadU16(c.S0 + 46u);
        if (c.V0 != 0u) {
            c.V1 = mem.ReadU16(c.S1 + 44u);
            c.V0 = (uint)(c.V1 < 3u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 25u;
            } else {
                c.V0 = 25u;
                if (c.V1 != c.V0) goto ActorEpilogue;
            }
            // The sum is taken as a u16, and values above 32768 are clamped to 0. Below 161 the
            // mode word at 2147942400+12020 gets 8192, otherwise 32768; for example, 100+40 = 140
            // gives 8192.
            c.V0 = mem.ReadU16(c.S1 + 2u);
            c.V1 = mem.ReadU16(c.A0 + 10u);
            c.V0 = c.V0 + c.V1;
            c.A0 = c.V0;
            c.V0 = c.A0 & 65535u;
            c.V1 = 32768u;
            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.A0 & 65535u;
            } else {
                c.V0 = c.A0 & 65535u;
                c.A0 = 0u;
                c.V0 = c.A0 & 65535u;
            }
            c.V0 = (uint)(c.V0 < 161u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 8192u;
            } else {
                c.V0 = 8192u;
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12020u, c.V1);
                c.A0 = c.A0 << 16;
                goto SetCameraFlags;
            }
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12020u, c.V0);
            c.A0 = c.A0 << 16;
        // Sets byte 2147942400+13584 to 1 and word +12028 to 255. The sign-extended sum goes to
        // func_801AA218, and SetStep_st0 receives 2.
        SetCameraFlags:
            c.V0 = 1u;
            c.At = 2147942400u;
            mem.WriteU8(c.At + 13584u, (byte)c.V0);
            c.V0 = 255u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12028u, c.V0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149229588u;
            func_801AA218(c, m);
            c.A0 = 2u;
            c.RA = 2149229596u;
            SetStep_st0(c, m);
            goto ActorEpilogue;
        }
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
        c.V1 = (uint)(short)mem.ReadU16(c.A0 + 10u);
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 < 225 ? 1 : 0);
        if (c.V0 == 0u) goto ActorEpilogue;
        c.V0 = mem.ReadU16(c.S0 + 46u);
        c.At = 2147745792u;
        mem.WriteU32(c.At - 14152u, 0u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
        goto ActorEpilogue;
    // In mode 32768 a sum below 161, or in mode 8192 a sum of 159 or more, starts the timed stage.
    // Every other case only passes the clamped sum to func_801AA218.
    L_801AA458:
        c.V0 = mem.ReadU16(c.S1 + 2u);
        c.V1 = mem.ReadU16(c.A0 + 10u);
        c.A1 = 32768u;
        c.V0 = c.V0 + c.V1;
        c.A0 = c.V0;
        c.V0 = c.A0 & 65535u;
        c.V0 = (uint)(c.A1 < c.V0 ? 1 : 0);
        if (c.V0 != 0u) {
            c.A0 = 0u;
        }
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 + 12020u);
        if (c.V1 != c.A1) {
            c.V0 = 8192u;
        } else {
            c.V0 = 8192u;
            c.V0 = c.A0 & 65535u;
            c.V0 = (uint)(c.V0 < 161u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 1u;
                goto StartAutoWalk;
            }
            c.V0 = 1u;
            c.V0 = 8192u;
        }
        if (c.V1 != c.V0) {
            c.V0 = c.A0 & 65535u;
            goto ApplyCameraMove;
        }
        c.V0 = c.A0 & 65535u;
        c.V0 = (uint)(c.V0 < 159u ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = 1u;
            goto ApplyCameraMove;
        }
        c.V0 = 1u;
    // Sets +12028 = 1 and the mode to 32768 and loads 24 into S0+124. It raises bit 0 of G+9596
    // for the script's flag wait and advances S0's step, then also calls func_801AA218.
    StartAutoWalk:
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        c.V0 = 32768u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12020u, c.V0);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = 24u;
        mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU32(c.V0 + 9596u);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 | 1u;
        c.At = 2149318656u;
        mem.WriteU32(c.At + 9596u, c.V0);
        mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
    ApplyCameraMove:
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149229828u;
        func_801AA218(c, m);
        goto ActorEpilogue;
    // Keeps passing the sum on with +12028 = 1 and the mode word at 0. When the S0+124 countdown
    // reaches 0, 24 calls after loading, SetStep_st0 receives 4.
    L_801AA50C:
        c.V0 = mem.ReadU16(c.S1 + 2u);
        c.V1 = mem.ReadU16(c.A0 + 10u);
        c.V0 = c.V0 + c.V1;
        c.A0 = c.V0;
        c.V1 = c.A0 & 65535u;
        c.V0 = 32768u;
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 != 0u) {
            c.A0 = 0u;
        }
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149229892u;
        func_801AA218(c, m);
        c.V0 = 1u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12020u, 0u);
        c.V0 = mem.ReadU16(c.S0 + 124u);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
        c.V0 = c.V0 & 65535u;
        if (c.V0 != 0u) goto ActorEpilogue;
        c.A0 = 4u;
        c.RA = 2149229948u;
        SetStep_st0(c, m);
        goto ActorEpilogue;
    // Animates S0 with 2149056512+2096. A zero result from AnimateEntity_st0 advances the step and
    // writes 256 at 2147942400+12488; S0+86 is copied to S1+86 on every call.
    L_801AA584:
        c.V0 = 1u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2096u;
        c.A1 = c.S0;
        c.RA = 2149229984u;
        AnimateEntity_st0(c, m);
        if (c.V0 == 0u) {
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            c.V0 = 256u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12488u, c.V0);
        }
        c.V0 = mem.ReadU16(c.S0 + 86u);
        mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
        goto ActorEpilogue;
    // Waits for bit 10 (1024) of G+9596. Then S1+86 ends at 0, S0+84 takes the low 16 bits of
    // 0xFFFF8005, S0+86 = 1, and SetStep_st0 receives 6.
    L_801AA5D0:
        c.V0 = 1u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU32(c.V0 + 9596u);
        c.V1 = mem.ReadU16(c.S0 + 86u);
        c.V0 = c.V0 & 1024u;
        if (c.V0 == 0u) {
            mem.WriteU16(c.S1 + 86u, (ushort)c.V1);
            goto ActorEpilogue;
        }
        mem.WriteU16(c.S1 + 86u, (ushort)c.V1);
        c.A0 = 6u;
        c.V0 = 4294934533u;
        mem.WriteU16(c.S1 + 86u, (ushort)0);
        mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
        c.V0 = 1u;
        mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
        c.RA = 2149230096u;
        SetStep_st0(c, m);
        goto ActorEpilogue;
    // Eight handlers share this pattern, using animations at 2149056512+2108 through +2188. A step
    // changes only when the animation returns 0 and the handler's G+9596 bit is set; bits 11 to 18
    // map to steps 7 to 14, and S1+86 is cleared either way.
    L_801AA618:
        c.V0 = 1u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2108u;
        c.A1 = c.S0;
        c.RA = 2149230132u;
        AnimateEntity_st0(c, m);
        if (c.V0 != 0u) goto ClearPoseTimer;
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU32(c.V0 + 9596u);
        c.V0 = c.V0 & 2048u;
        if (c.V0 == 0u) {
            c.A0 = 7u;
            goto ClearPoseTimer;
        }
        c.A0 = 7u;
        goto ChangeStep;
    L_801AA65C:
        c.V0 = 1u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2124u;
        c.A1 = c.S0;
        c.RA = 2149230200u;
        AnimateEntity_st0(c, m);
        if (c.V0 != 0u) goto ClearPoseTimer;
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU32(c.V0 + 9596u);
        c.V0 = c.V0 & 4096u;
        if (c.V0 == 0u) {
            c.A0 = 8u;
            goto ClearPoseTimer;
        }
        c.A0 = 8u;
        goto ChangeStep;
    L_801AA6A0:
        c.V0 = 1u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2140u;
        c.A1 = c.S0;
        c.RA = 2149230268u;
        AnimateEntity_st0(c, m);
        if (c.V0 != 0u) goto ClearPoseTimer;
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU32(c.V0 + 9596u);
        c.V0 = c.V0 & 8192u;
        if (c.V0 == 0u) {
            c.A0 = 9u;
            goto ClearPoseTimer;
        }
        c.A0 = 9u;
        goto ChangeStep;
    L_801AA6E4:
        c.V0 = 1u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2148u;
        c.A1 = c.S0;
        c.RA = 2149230336u;
        AnimateEntity_st0(c, m);
        if (c.V0 != 0u) goto ClearPoseTimer;
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU32(c.V0 + 9596u);
        c.V0 = c.V0 & 16384u;
        if (c.V0 == 0u) {
            c.A0 = 10u;
            goto ClearPoseTimer;
        }
        c.A0 = 10u;
        goto ChangeStep;
    L_801AA728:
        c.V0 = 1u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2156u;
        c.A1 = c.S0;
        c.RA = 2149230404u;
        AnimateEntity_st0(c, m);
        if (c.V0 != 0u) goto ClearPoseTimer;
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU32(c.V0 + 9596u);
        c.V0 = c.V0 & 32768u;
        if (c.V0 == 0u) {
            c.A0 = 11u;
            goto ClearPoseTimer;
        }
        c.A0 = 11u;
        goto ChangeStep;
    L_801AA76C:
        c.V0 = 1u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2172u;
        c.A1 = c.S0;
        c.RA = 2149230472u;
        AnimateEntity_st0(c, m);
        if (c.V0 != 0u) {
            c.V1 = 65536u;
            goto ClearPoseTimer;
        }
        c.V1 = 65536u;
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU32(c.V0 + 9596u);
        c.V0 = c.V0 & c.V1;
        if (c.V0 == 0u) {
            c.A0 = 12u;
            goto ClearPoseTimer;
        }
        c.A0 = 12u;
        goto ChangeStep;
    L_801AA7B0:
        c.V0 = 1u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2180u;
        c.A1 = c.S0;
        c.RA = 2149230540u;
        AnimateEntity_st0(c, m);
        if (c.V0 != 0u) {
            c.V1 = 131072u;
            goto ClearPoseTimer;
        }
        c.V1 = 131072u;
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU32(c.V0 + 9596u);
        c.V0 = c.V0 & c.V1;
        if (c.V0 == 0u) {
            c.A0 = 13u;
            goto ClearPoseTimer;
        }
        c.A0 = 13u;
        goto ChangeStep;
    L_801AA7F4:
        c.V0 = 1u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2188u;
        c.A1 = c.S0;
        c.RA = 2149230608u;
        AnimateEntity_st0(c, m);
        if (c.V0 != 0u) {
            c.V1 = 262144u;
            goto ClearPoseTimer;
        }
        c.V1 = 262144u;
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU32(c.V0 + 9596u);
        c.V0 = c.V0 & c.V1;
        if (c.V0 == 0u) {
            c.A0 = 14u;
            goto ClearPoseTimer;
        }
        c.A0 = 14u;
    // SetStep_st0 receives the step in A0, and ClearPoseTimer still runs afterwards.
    ChangeStep:
        c.RA = 2149230648u;
        SetStep_st0(c, m);
    ClearPoseTimer:
        mem.WriteU16(c.S1 + 86u, (ushort)0);
        goto ActorEpilogue;
    // S1+86 is cleared before animating with 2149056512+2196. When the animation returns 0, S0+86
    // = 0, S1+86 = 7, and the step becomes 15.
    L_801AA840:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2196u;
        c.A1 = c.S0;
        c.V0 = 1u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        mem.WriteU16(c.S1 + 86u, (ushort)0);
        c.RA = 2149230688u;
        AnimateEntity_st0(c, m);
        if (c.V0 != 0u) {
            c.A0 = 15u;
            goto ActorEpilogue;
        }
        c.A0 = 15u;
        c.V0 = 7u;
        mem.WriteU16(c.S0 + 86u, (ushort)0);
        mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
        c.RA = 2149230712u;
        SetStep_st0(c, m);
        goto ActorEpilogue;
    // Holds S1+86 at 7 until bit 2 (4) of G+9596 is set. Then the mode word returns to 32768, S0
    // is destroyed, and the word at 2147745792-14152 is set to 1.
    L_801AA880:
        c.S2 = 1u;
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU32(c.V0 + 9596u);
        c.V1 = 7u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.S2);
        c.V0 = c.V0 & 4u;
        if (c.V0 == 0u) {
            mem.WriteU16(c.S1 + 86u, (ushort)c.V1);
        } else {
            mem.WriteU16(c.S1 + 86u, (ushort)c.V1);
            c.V0 = 32768u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12020u, c.V0);
            c.A0 = c.S0;
            c.RA = 2149230776u;
            DestroyEntity_st0(c, m);
            c.At = 2147745792u;
            mem.WriteU32(c.At - 14152u, c.S2);
        }
    // Restores RA and S0–S2 from SP+16..SP+28 and pops 32 bytes.
    ActorEpilogue:
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    // Initialises S0 from 2149056512+1576 and sets +86 = 5, bytes +70/+71 = 6 and +60 = 2. A
    // nonzero parameter at +48 selects step 4 and adds 2 to +36.
    L_801AA91C:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1576u;
        c.RA = 2149230892u;
        InitializeEntity_st0(c, m);
        c.V1 = mem.ReadU16(c.S0 + 48u);
        c.V0 = 5u;
        mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
        c.V0 = 6u;
        mem.WriteU8(c.S0 + 70u, (byte)c.V0);
        mem.WriteU8(c.S0 + 71u, (byte)c.V0);
        c.V0 = 2u;
        if (c.V1 == 0u) {
            mem.WriteU16(c.S0 + 60u, (ushort)c.V0);
        } else {
            mem.WriteU16(c.S0 + 60u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 36u);
            c.V1 = 4u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
            c.V0 = c.V0 + 2u;
            mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
            goto L_801AAB8C;
        }
        // If the word at 2149056512+2204 is set, the object starts at step 3 with +86 = 4, +60 = 0
        // and +22 increased by 1, and the u16 at +904 of the record that 2147942400+12420 points
        // to is cleared. Otherwise that u16 becomes 815.
        c.V0 = 2149056512u;
        c.V0 = mem.ReadU32(c.V0 + 2204u);
        if (c.V0 == 0u) {
            c.V0 = 4u;
        } else {
            c.V0 = 4u;
            c.V1 = mem.ReadU16(c.S0 + 22u);
            mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 60u, (ushort)0);
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12420u);
            mem.WriteU16(c.V0 + 904u, (ushort)0);
            c.V0 = 3u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_801AAB8C;
        }
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 + 12420u);
        c.V0 = 815u;
        mem.WriteU16(c.V1 + 904u, (ushort)c.V0);
        goto L_801AAB8C;
    // Waits for byte +72, then clears the same +904 u16, sets +86 = 4 and passes 1604 to the
    // handler at 2147745792-14372. It then allocates a child with A0 = 2148007936-10152 and A1 =
    // A0+6016.
    L_801AA9C0:
        c.V0 = mem.ReadU8(c.S0 + 72u);
        if (c.V0 == 0u) goto L_801AAB8C;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 + 12420u);
        mem.WriteU16(c.V0 + 904u, (ushort)0);
        c.V0 = 4u;
        mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1604u;
        c.RA = 2149231100u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149231116u;
        AllocEntity_st0(c, m);
        c.S1 = c.V0;
        // When AllocEntity_st0 returns 0 nothing is spawned, but the step still advances.
        // Otherwise CreateEntityFromEntity_st0 receives 40, and the child's +48 is set to 1.
        if (c.S1 == 0u) {
            c.A0 = 40u;
        } else {
            c.A0 = 40u;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 2149231140u;
            CreateEntityFromEntity_st0(c, m);
            c.V0 = 1u;
            mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
        }
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto L_801AAB8C;
    // Also waits for byte +72. It then passes 1600 to the handler and sets the word at
    // 2149056512+2204 to 1, so a later initialisation takes the step-3 path. Finally it clears
    // +60, increases +22 by 1 and advances the step.
    L_801AAA40:
        c.V0 = mem.ReadU8(c.S0 + 72u);
        if (c.V0 == 0u) goto L_801AAB8C;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1600u;
        c.RA = 2149231204u;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        c.At = 2149056512u;
        mem.WriteU32(c.At + 2204u, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 22u);
        mem.WriteU16(c.S0 + 60u, (ushort)0);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
        goto L_801AAB8C;
    // Substep 0 sets byte +25 = 12 and byte +108 = 96 and zeroes words +8 and +12, then falls into
    // substep 1 on the same call. Substep 2 spawns a child and destroys S0.
    L_801AAA90:
        c.V1 = mem.ReadU16(c.S0 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.V0 = 12u;
                    goto StartFall;
                }
                c.V0 = 12u;
                goto L_801AAB8C;
            }
            c.V0 = 2u;
            if (c.V1 != c.V0) goto L_801AAB8C;
            goto SpawnAndDestroy;
        StartFall:
            c.V1 = mem.ReadU16(c.S0 + 46u);
            mem.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = 96u;
            mem.WriteU8(c.S0 + 108u, (byte)c.V0);
            mem.WriteU32(c.S0 + 8u, 0u);
            mem.WriteU32(c.S0 + 12u, 0u);
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
        }
        // Calls MoveEntity_st0, adds 64 to +30, then calls UnkCollisionFunc3_st0 with
        // 2149056512+2296. Bit 0 of its result ends the substep; otherwise word +12 drops by 8192
        // per call.
        c.RA = 2149231348u;
        MoveEntity_st0(c, m);
        c.V0 = mem.ReadU16(c.S0 + 30u);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2296u;
        c.V0 = c.V0 + 64u;
        mem.WriteU16(c.S0 + 30u, (ushort)c.V0);
        c.RA = 2149231372u;
        UnkCollisionFunc3_st0(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S0 + 46u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
            goto L_801AAB8C;
        }
        c.V0 = mem.ReadU32(c.S0 + 12u);
        c.V0 = c.V0 - 8192u;
        mem.WriteU32(c.S0 + 12u, c.V0);
        goto L_801AAB8C;
    // Passes 1618 to the handler, spawns a child with A0 = 2 and +48 = 17 when a slot is free, and
    // destroys S0 in either case.
    SpawnAndDestroy:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1618u;
        c.RA = 2149231444u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149231460u;
        AllocEntity_st0(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0u) {
            c.A0 = 2u;
        } else {
            c.A0 = 2u;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 2149231484u;
            CreateEntityFromEntity_st0(c, m);
            c.V0 = 17u;
            mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
        }
        c.A0 = c.S0;
        c.RA = 2149231500u;
        DestroyEntity_st0(c, m);
    // Restores RA, S1 and S0 from SP+16..SP+24 and pops 32 bytes.
    L_801AAB8C:
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
