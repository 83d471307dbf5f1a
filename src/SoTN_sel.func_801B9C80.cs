/*
 * Plays a stream read from CD. It seeks, retries reads up to a limit, then decodes one frame per
 * VSync through DecDCTin and DecDCTout while flipping between two display rectangles, and a pad
 * press fades the serial audio out and ends playback. If reads give up or StreamDiskIsReady
 * returns nonzero, it switches to a wait screen: this keeps re-showing a saved copy of the last
 * frame, polls the drive through a small state machine, and restarts from the top when a button is
 * pressed once that state is 2 or more. The state shared between steps lives in fixed RAM words: a
 * mode word, a read-retry counter, a drive state, the shown-buffer index, and a stream block at
 * 2149384192 + 27212 that holds buffer pointers, sizes, rectangles and the display and draw
 * environments. The DecDCT helpers copy decoder tables between a caller buffer and fixed tables,
 * send them with MDEC_in, and reset the decoder.
 */
namespace Recompiled {
    public static partial class SoTN_sel {
        /// <summary>
        /// Saves S0–S6 and RA in a 64-byte frame. It returns in only two cases: when the mode word
        /// is zero at entry, or when a fully faded run ends while StreamDiskIsReady returns zero.
        /// Every other path ends in the endless wait-screen loop, which leaves only by jumping back
        /// to L0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B9C80(ZalriVel.Runtime.Context.CpuContext ctx, ZalriVel.Runtime.Memory.IMemory mem) {
            ZalriVel.Runtime.Memory.PSMemory r = (ZalriVel.Runtime.Memory.PSMemory)mem;
            // The word at 2147745792 − 14552 is a mode word, and zero turns the whole call into a
            // no-op. This routine later writes 3 to it when reads give up, 0 after a finished
            // fade, and 1 before a retry.
            ctx.V0 = 2147745792u;
            ctx.V0 = r.ReadU32(ctx.V0 - 14552u);
            ctx.SP = ctx.SP - 64u;
            r.WriteU32(ctx.SP + 56u, ctx.S6);
            // S6 is the fade request. It stays 0 until PadRead in the playback loop reports a bit
            // in mask 2112, and once set it is never cleared during this call.
            ctx.S6 = 0u;
            r.WriteU32(ctx.SP + 60u, ctx.RA);
            r.WriteU32(ctx.SP + 52u, ctx.S5);
            r.WriteU32(ctx.SP + 48u, ctx.S4);
            r.WriteU32(ctx.SP + 44u, ctx.S3);
            r.WriteU32(ctx.SP + 40u, ctx.S2);
            r.WriteU32(ctx.SP + 36u, ctx.S1);
            // S0 is saved in both branches, so the store happens on either path. With a zero mode
            // word, control falls straight through to the epilogue at L9.
            if (ctx.V0 == 0u) {
                r.WriteU32(ctx.SP + 32u, ctx.S0);
            } else {
                r.WriteU32(ctx.SP + 32u, ctx.S0);
L0:
                ZalriVel.Runtime.Interrupts.Poll(ctx, mem);
                // S2 is the serial volume level. It is reset to 127 on every pass through L0,
                // including retries entered from L2.
                ctx.S2 = 127u;
                ctx.RA = 2149293244u;
                SoTN_main.GsClearVcount(ctx, mem);
                ctx.A0 = 2149384192u;
                ctx.A0 = ctx.A0 + 27212u;
                ctx.A1 = 0u;
                ctx.A2 = 0u;
                ctx.V0 = 2147745792u;
                // The word at 2147745792 − 16128 is an index, scaled by 4 to pick a pointer from
                // the table at 2149122048 − 19732. S0 then points at an entry: word 0 goes to
                // CdIntToPos, and the halfwords at +4 and +6 are copied out below.
                ctx.V0 = r.ReadU32(ctx.V0 - 16128u);
                ctx.V0 = ctx.V0 << 2;
                ctx.At = 2149122048u;
                ctx.At = ctx.At + ctx.V0;
                ctx.S0 = r.ReadU32(ctx.At - 19732u);
                ctx.V0 = (uint)((int)(short)r.ReadU16(ctx.S0 + 4u));
                ctx.S1 = 2149318656u;
                ctx.S1 = ctx.S1 - 12236u;
                // Three consecutive words at 2149318656 − 12236, −12232 and −12228 receive the
                // entry's +4 halfword, its +6 halfword, and the +6 value with bit 1 set. The third
                // is the mode passed to DecDCTin every frame, and the second is compared with 1 to
                // choose the width scaling.
                r.WriteU32(ctx.S1, ctx.V0);
                ctx.V0 = (uint)((int)(short)r.ReadU16(ctx.S0 + 6u));
                ctx.V1 = 256u;
                // 256 goes in the stack argument slot at SP+16 for func_801B9B7C. Its register
                // arguments are the stream block address followed by three zeros.
                r.WriteU32(ctx.SP + 16u, ctx.V1);
                ctx.At = 2149318656u;
                r.WriteU32(ctx.At - 12232u, ctx.V0);
                ctx.V0 = ctx.V0 | 2u;
                ctx.At = 2149318656u;
                r.WriteU32(ctx.At - 12228u, ctx.V0);
                ctx.A3 = 0u;
                ctx.RA = 2149293348u;
                func_801B9B7C(ctx, mem);
                // S1 moves 12 bytes past the three words, so CdIntToPos writes the converted
                // position there. The same S1 is passed to the dispatched call and to CdControlF
                // below.
                ctx.S1 = ctx.S1 + 12u;
                ctx.A0 = r.ReadU32(ctx.S0);
                ctx.A1 = ctx.S1;
                ctx.RA = 2149293364u;
                SoTN_main.CdIntToPos(ctx, mem);
                ctx.A0 = 0u;
                ctx.A1 = 127u;
                ctx.A2 = 127u;
                ctx.RA = 2149293380u;
                // Serial volume 127 on both sides and serial attribute 1 are set before reading
                // starts. The fade later lowers this volume in steps of 32.
                SoTN_main.SsSetSerialVol(ctx, mem);
                ctx.A0 = 0u;
                ctx.A1 = 0u;
                ctx.A2 = 1u;
                ctx.RA = 2149293396u;
                SoTN_main.SsSetSerialAttr(ctx, mem);
                ctx.RA = 2149293404u;
                func_801B9924(ctx, mem);
                ctx.A0 = 0u;
                ctx.RA = 2149293412u;
                SoTN_main.DrawSync(ctx, mem);
                ctx.A1 = 2149318656u;
                ctx.A1 = ctx.A1 - 26140u;
                ctx.A0 = ctx.S1;
                ctx.RA = 2149293428u;
                // This indirect call goes through the dispatcher to a fixed address, with the CD
                // position in A0 and the address 2149318656 − 26140 in A1.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, 2149293080u);
                ctx.A0 = 21u;
                ctx.At = 2149318656u;
                // The word at −15552 and the read-retry counter at −15544 are cleared before the
                // first seek. The counter must start at 0 for the attempt limit at L1 to hold.
                r.WriteU32(ctx.At - 15552u, 0u);
                ctx.At = 2149318656u;
                r.WriteU32(ctx.At - 15544u, 0u);
                ctx.A1 = ctx.S1;
                ctx.RA = 2149293456u;
                // CdControlF with command 21 targets the converted position. After one VSync, a
                // nonzero StreamDiskIsReady skips all reading and goes to the wait screen at L4.
                SoTN_main.CdControlF(ctx, mem);
                ctx.A0 = 0u;
                ctx.RA = 2149293464u;
                SoTN_main.VSync(ctx, mem);
                ctx.RA = 2149293472u;
                StreamDiskIsReady(ctx, mem);
                if (ctx.V0 != 0u) goto L4;
L1:
                ZalriVel.Runtime.Interrupts.Poll(ctx, mem);
                ctx.A0 = 2u;
                // CdControl with command 2 and the buffer at 2149318656 − 12224 is reissued until
                // it returns nonzero. This loop has no bound.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(ctx, mem);
                    ctx.A1 = 2149318656u;
                    ctx.A1 = ctx.A1 - 12224u;
                    ctx.A2 = 0u;
                    ctx.RA = 2149293500u;
                    SoTN_main.CdControl(ctx, mem);
                    if (ctx.V0 != 0u) break;
                    ctx.A0 = 2u;
                }
                ctx.A0 = 2u;
                ctx.RA = 2149293516u;
                StreamDiskIsReady(ctx, mem);
                if (ctx.V0 != 0u) goto L4;
                // Each pass through L1 adds 1 to the retry counter. Values 1 to 32 go on to
                // CdRead2 at L3, and a zero result there loops back here. At 33 the mode word
                // becomes 3 and the wait screen starts, so CdRead2 runs at most 32 times per
                // start.
                ctx.V0 = 2149318656u;
                ctx.V0 = r.ReadU32(ctx.V0 - 15544u);
                ctx.V0 = ctx.V0 + 1u;
                ctx.At = 2149318656u;
                r.WriteU32(ctx.At - 15544u, ctx.V0);
                ctx.V0 = (int)ctx.V0 < 33u ? 1u : 0u;
                if (ctx.V0 != 0u) {
                    ctx.V0 = 3u;
                    goto L3;
                }
                ctx.V0 = 3u;
                ctx.At = 2147745792u;
                r.WriteU32(ctx.At - 14552u, ctx.V0);
                goto L4;
L2:
                ZalriVel.Runtime.Interrupts.Poll(ctx, mem);
                ctx.RA = 2149293584u;
                func_801B9924(ctx, mem);
                ctx.V0 = 1u;
                ctx.At = 2147745792u;
                r.WriteU32(ctx.At - 14552u, ctx.V0);
                goto L0;
L3:
                ctx.A0 = 448u;
                ctx.RA = 2149293612u;
                SoTN_main.CdRead2(ctx, mem);
                if (ctx.V0 == 0u) {
                    goto L1;
                }
                ctx.S0 = 2149384192u;
                ctx.S0 = ctx.S0 + 27212u;
                ctx.A0 = ctx.S0;
                ctx.RA = 2149293636u;
                // The first StreamNextVlc prepares the stream block before the loop. Inside the
                // loop it is called again after each DecDCTout.
                StreamNextVlc(ctx, mem);
                // S4 stays 1 and is used only for comparisons and stores. S3 points at the
                // shown-buffer index word at −12216. S1 and S5 are the display and draw
                // environments at +56 and +76 inside the stream block.
                ctx.S4 = 1u;
                ctx.S3 = 2149318656u;
                ctx.S3 = ctx.S3 - 12216u;
                ctx.S1 = ctx.S0 + 56u;
                ctx.S5 = ctx.S0 + 76u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(ctx, mem);
                    ctx.RA = 2149293664u;
                    SoTN_main.GsClearVcount(ctx, mem);
                    ctx.V0 = 2149384192u;
                    // The word at block+8 is an index into the block's own word array (block +
                    // 4·index). That array supplies the DecDCTin source, and the mode comes from
                    // −12228.
                    ctx.V0 = r.ReadU32(ctx.V0 + 27220u);
                    ctx.A1 = 2149318656u;
                    ctx.A1 = r.ReadU32(ctx.A1 - 12228u);
                    ctx.V0 = ctx.V0 << 2;
                    ctx.V0 = ctx.V0 + ctx.S0;
                    ctx.A0 = r.ReadU32(ctx.V0);
                    ctx.RA = 2149293700u;
                    DecDCTin(ctx, mem);
                    // Width and height come from the signed halfwords at block+48 and +50. Only
                    // the low word of the 64-bit product is used.
                    ctx.V1 = (uint)((int)(short)r.ReadU16(ctx.S0 + 48u));
                    ctx.V0 = (uint)((int)(short)r.ReadU16(ctx.S0 + 50u));
                    {
                        long _r = (long)(int)ctx.V1 * (long)(int)ctx.V0;
                        ctx.LO = (uint)_r;
                        ctx.HI = (uint)(_r >> 32);
                    }
                    ctx.V0 = 2149384192u;
                    // The output pointer is read from block + 12 + 4·(word at block+20).
                    ctx.V0 = r.ReadU32(ctx.V0 + 27232u);
                    ctx.V0 = ctx.V0 << 2;
                    ctx.V0 = ctx.S0 + ctx.V0;
                    ctx.A0 = r.ReadU32(ctx.V0 + 12u);
                    ctx.A1 = ctx.LO;
                    // Adding the sign bit before the arithmetic shift halves the count rounding
                    // toward zero. For example, 320×240 = 76800 gives 38400, and −5 gives
                    // (−5+1)>>1 = −2.
                    ctx.V0 = ctx.A1 >> 31;
                    ctx.A1 = ctx.A1 + ctx.V0;
                    ctx.A1 = (uint)((int)ctx.A1 >> 1);
                    ctx.RA = 2149293760u;
                    DecDCTout(ctx, mem);
                    ctx.A0 = ctx.S0;
                    ctx.RA = 2149293768u;
                    StreamNextVlc(ctx, mem);
                    ctx.A0 = ctx.S0;
                    ctx.A1 = 0u;
                    ctx.RA = 2149293780u;
                    // func_801B994C receives the block and 0. The VSync that follows paces the
                    // loop at one frame per iteration.
                    func_801B994C(ctx, mem);
                    ctx.A0 = 0u;
                    ctx.RA = 2149293788u;
                    SoTN_main.VSync(ctx, mem);
                    // The fade runs only once S6 is set. Each frame lowers S2 by 32 and tests its
                    // low 16 bits as signed: 127 becomes 95, 63 and 31, and each is applied as
                    // volume. The next step gives −1, so S2 becomes 0, volume and attribute are
                    // cleared, and 1 is stored at −12220, which ends the loop after this frame is
                    // shown.
                    if (ctx.S6 == 0u) {
                        ctx.V0 = ctx.S2 - 32u;
                    } else {
                        ctx.V0 = ctx.S2 - 32u;
                        ctx.S2 = ctx.V0;
                        ctx.V0 = ctx.V0 << 16;
                        if ((int)ctx.V0 > 0) {
                            ctx.A0 = 0u;
                        } else {
                            ctx.A0 = 0u;
                            ctx.S2 = 0u;
                            ctx.A1 = 0u;
                            ctx.A2 = 0u;
                            ctx.RA = 2149293828u;
                            SoTN_main.SsSetSerialVol(ctx, mem);
                            ctx.A0 = 0u;
                            ctx.A1 = 0u;
                            ctx.A2 = 0u;
                            ctx.RA = 2149293844u;
                            SoTN_main.SsSetSerialAttr(ctx, mem);
                            ctx.At = 2149318656u;
                            r.WriteU32(ctx.At - 12220u, ctx.S4);
                            ctx.A0 = 0u;
                        }
                        // The low 16 bits of S2 are sign-extended and used for both sides. In the
                        // muting branch this is a third call with 0.
                        ctx.A1 = ctx.S2 << 16;
                        ctx.A1 = (uint)((int)ctx.A1 >> 16);
                        ctx.A2 = ctx.A1;
                        ctx.RA = 2149293872u;
                        SoTN_main.SsSetSerialVol(ctx, mem);
                    }
                    // The next index is 1 when the word at block+40 is 0, otherwise 0. It is
                    // stored at −12216 so the wait screen knows which rectangle was shown last.
                    ctx.V0 = 2149384192u;
                    ctx.V0 = r.ReadU32(ctx.V0 + 27252u);
                    ctx.V0 = ctx.V0 < 1u ? 1u : 0u;
                    r.WriteU32(ctx.S3, ctx.V0);
                    // The index times 8 selects a rectangle of four signed halfwords (x, y, w, h)
                    // from the table at block+24, with h passed in the stack slot. Here the
                    // display and draw environments get the same rectangle.
                    ctx.V0 = ctx.V0 << 3;
                    ctx.At = 2149384192u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.A1 = (uint)((int)(short)r.ReadU16(ctx.At + 27236u));
                    ctx.At = 2149384192u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.A2 = (uint)((int)(short)r.ReadU16(ctx.At + 27238u));
                    ctx.At = 2149384192u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.A3 = (uint)((int)(short)r.ReadU16(ctx.At + 27240u));
                    ctx.At = 2149384192u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.V0 = (uint)((int)(short)r.ReadU16(ctx.At + 27242u));
                    ctx.A0 = ctx.S1;
                    r.WriteU32(ctx.SP + 16u, ctx.V0);
                    ctx.RA = 2149293956u;
                    SoTN_main.SetDefDispEnv(ctx, mem);
                    ctx.V0 = r.ReadU32(ctx.S3);
                    ctx.V0 = ctx.V0 << 3;
                    ctx.At = 2149384192u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.A1 = (uint)((int)(short)r.ReadU16(ctx.At + 27236u));
                    ctx.At = 2149384192u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.A2 = (uint)((int)(short)r.ReadU16(ctx.At + 27238u));
                    ctx.At = 2149384192u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.A3 = (uint)((int)(short)r.ReadU16(ctx.At + 27240u));
                    ctx.At = 2149384192u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.V0 = (uint)((int)(short)r.ReadU16(ctx.At + 27242u));
                    ctx.A0 = ctx.S5;
                    r.WriteU32(ctx.SP + 16u, ctx.V0);
                    ctx.RA = 2149294028u;
                    SoTN_main.SetDefDrawEnv(ctx, mem);
                    // S3 − 16 is −12232, the entry's +6 halfword. When it equals 1, the display
                    // width at S1+4 becomes two thirds: it is doubled, multiplied by 1431655766,
                    // the high word is taken, and the sign is subtracted to round toward zero. For
                    // example, 480 → 960 → 320. The byte at block+73 is also set to 1.
                    ctx.V0 = r.ReadU32(ctx.S3 - 16u);
                    if (ctx.V0 != ctx.S4) {
                        ctx.V0 = 1431633920u;
                    } else {
                        ctx.V0 = 1431633920u;
                        ctx.V1 = (uint)((int)(short)r.ReadU16(ctx.S1 + 4u));
                        ctx.V0 = ctx.V0 | 21846u;
                        ctx.V1 = ctx.V1 << 1;
                        {
                            long _r = (long)(int)ctx.V1 * (long)(int)ctx.V0;
                            ctx.LO = (uint)_r;
                            ctx.HI = (uint)(_r >> 32);
                        }
                        ctx.At = 2149384192u;
                        r.WriteU8(ctx.At + 27285u, (byte)ctx.S4);
                        ctx.V1 = (uint)((int)ctx.V1 >> 31);
                        ctx.V0 = ctx.HI;
                        ctx.V0 = ctx.V0 - ctx.V1;
                        r.WriteU16(ctx.S1 + 4u, (ushort)ctx.V0);
                    }
                    ctx.A0 = ctx.S1;
                    ctx.RA = 2149294092u;
                    SoTN_main.PutDispEnv(ctx, mem);
                    ctx.A0 = ctx.S5;
                    ctx.RA = 2149294100u;
                    SoTN_main.PutDrawEnv(ctx, mem);
                    ctx.A0 = 1u;
                    ctx.RA = 2149294108u;
                    SoTN_main.SetDispMask(ctx, mem);
                    ctx.RA = 2149294116u;
                    // The drive is checked after every displayed frame, and a nonzero result
                    // abandons playback for the wait screen.
                    StreamDiskIsReady(ctx, mem);
                    if (ctx.V0 != 0u) goto L4;
                    // The word at S3 − 4 (−12220) is set only by the completed fade, so the loop
                    // ends after the muted frame is shown. Otherwise, pad bits in mask 2112
                    // request the fade, which starts on the next iteration.
                    ctx.V0 = r.ReadU32(ctx.S3 - 4u);
                    if (ctx.V0 == ctx.S4) break;
                    ctx.A0 = 1u;
                    ctx.RA = 2149294148u;
                    SoTN_main.PadRead(ctx, mem);
                    ctx.V0 = ctx.V0 & 2112u;
                    if (ctx.V0 != 0u) {
                        ctx.S6 = 1u;
                    }
                }
                // After a complete fade the mode word is cleared. If the drive reports nonzero,
                // byte 1 is written at 2147942400 − 15484 and the wait screen follows. Otherwise
                // the code issues CdControlF 9, clears the retry counter, removes the callback,
                // resets the stream and ring, clears the back buffer, and calls func_801B19F4. It
                // then re-applies the environments found through the pointer at 2147942400 − 15492
                // (+96 display, +4 draw) and waits two VSyncs before returning.
                ctx.At = 2147745792u;
                r.WriteU32(ctx.At - 14552u, 0u);
                ctx.RA = 2149294184u;
                StreamDiskIsReady(ctx, mem);
                if (ctx.V0 != 0u) {
                    ctx.V0 = 1u;
                } else {
                    ctx.V0 = 1u;
                    ctx.A0 = 9u;
                    ctx.A1 = 0u;
                    ctx.RA = 2149294204u;
                    SoTN_main.CdControlF(ctx, mem);
                    ctx.At = 2149318656u;
                    r.WriteU32(ctx.At - 15544u, 0u);
                    ctx.A0 = 0u;
                    ctx.RA = 2149294220u;
                    DecDCToutCallback(ctx, mem);
                    ctx.A0 = 1u;
                    ctx.A1 = uint.MaxValue;
                    ctx.A2 = uint.MaxValue;
                    ctx.A3 = 0u;
                    r.WriteU32(ctx.SP + 16u, 0u);
                    ctx.RA = 2149294244u;
                    SoTN_main.StSetStream(ctx, mem);
                    ctx.RA = 2149294252u;
                    SoTN_main.StUnSetRing(ctx, mem);
                    ctx.RA = 2149294260u;
                    SEL_ClearBackbuffer(ctx, mem);
                    ctx.A0 = 0u;
                    ctx.RA = 2149294268u;
                    SoTN_main.DrawSync(ctx, mem);
                    ctx.RA = 2149294276u;
                    func_801B19F4(ctx, mem);
                    ctx.A0 = 2147942400u;
                    ctx.A0 = r.ReadU32(ctx.A0 - 15492u);
                    ctx.A0 = ctx.A0 + 96u;
                    ctx.RA = 2149294292u;
                    SoTN_main.PutDispEnv(ctx, mem);
                    ctx.A0 = 2147942400u;
                    ctx.A0 = r.ReadU32(ctx.A0 - 15492u);
                    ctx.A0 = ctx.A0 + 4u;
                    ctx.RA = 2149294308u;
                    SoTN_main.PutDrawEnv(ctx, mem);
                    ctx.A0 = 0u;
                    ctx.RA = 2149294316u;
                    SoTN_main.VSync(ctx, mem);
                    ctx.A0 = 0u;
                    ctx.RA = 2149294324u;
                    SoTN_main.VSync(ctx, mem);
                    goto L9;
                }
                ctx.At = 2147942400u;
                r.WriteU8(ctx.At - 15484u, (byte)ctx.V0);
L4:
                ctx.A0 = 0u;
                ctx.RA = 2149294348u;
                DecDCToutCallback(ctx, mem);
                ctx.A0 = 1u;
                ctx.A1 = uint.MaxValue;
                ctx.A2 = uint.MaxValue;
                ctx.A3 = 0u;
                r.WriteU32(ctx.SP + 16u, 0u);
                ctx.RA = 2149294372u;
                SoTN_main.StSetStream(ctx, mem);
                ctx.RA = 2149294380u;
                SoTN_main.StClearRing(ctx, mem);
                ctx.RA = 2149294388u;
                SoTN_main.StUnSetRing(ctx, mem);
                // The rectangle at block+168 is set to x 480, y 0, w 480, h 240 (halfwords +0, +2,
                // +4, +6). MoveImage then copies the last shown rectangle (table at block+24,
                // indexed by −12216) to x 480, y 0, saving the last frame there, and DrawSync
                // waits for the copy to finish.
                ctx.A1 = 480u;
                ctx.A2 = 0u;
                ctx.S0 = 2149384192u;
                ctx.S0 = ctx.S0 + 27380u;
                ctx.V0 = 480u;
                ctx.S1 = 2149318656u;
                ctx.S1 = ctx.S1 - 12216u;
                r.WriteU16(ctx.S0, (ushort)ctx.V0);
                ctx.At = 2149384192u;
                r.WriteU16(ctx.At + 27384u, (ushort)ctx.V0);
                ctx.V0 = 240u;
                ctx.At = 2149384192u;
                r.WriteU16(ctx.At + 27382u, (ushort)0);
                ctx.V1 = r.ReadU32(ctx.S1);
                ctx.A0 = ctx.S0 - 144u;
                ctx.At = 2149318656u;
                // The drive state at −15540 starts at 0. It is set to 3 when reads gave up (mode
                // word 3), and any state of 3 or more skips all drive polling.
                r.WriteU32(ctx.At - 15540u, 0u);
                ctx.At = 2149384192u;
                r.WriteU16(ctx.At + 27386u, (ushort)ctx.V0);
                ctx.V1 = ctx.V1 << 3;
                ctx.A0 = ctx.V1 + ctx.A0;
                ctx.RA = 2149294476u;
                SoTN_main.MoveImage(ctx, mem);
                ctx.A0 = 0u;
                ctx.RA = 2149294484u;
                SoTN_main.DrawSync(ctx, mem);
                ctx.V1 = 2147745792u;
                ctx.V1 = r.ReadU32(ctx.V1 - 14552u);
                ctx.V0 = 3u;
                if (ctx.V1 != ctx.V0) {
                    ctx.S3 = 1u;
                } else {
                    ctx.S3 = 1u;
                    ctx.At = 2149318656u;
                    r.WriteU32(ctx.At - 15540u, ctx.V1);
                }
                // S2 points at the shown-buffer index, S1 at the display environment (block+56)
                // and S0 at the draw environment (block+76). S3 stays 1 for comparisons.
                ctx.S2 = ctx.S1;
                ctx.S1 = ctx.S0 - 112u;
                ctx.S0 = ctx.S0 - 92u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(ctx, mem);
                    // The word at block+176 is incremented on every iteration, whatever the drive
                    // state.
                    ctx.V1 = 2149384192u;
                    ctx.V1 = ctx.V1 + 27388u;
                    ctx.V0 = r.ReadU32(ctx.V1);
                    ctx.A0 = 2149318656u;
                    ctx.A0 = r.ReadU32(ctx.A0 - 15540u);
                    ctx.V0 = ctx.V0 + 1u;
                    // In state 1, CdSync(1) fills the result at SP+24. A return of 2 advances the
                    // state to 2, but the state is reset to 0 if result bit 2 is clear or bit 16
                    // is set.
                    if (ctx.A0 == ctx.S3) {
                        r.WriteU32(ctx.V1, ctx.V0);
                    } else {
                        r.WriteU32(ctx.V1, ctx.V0);
                        // State 0 jumps to L5 and state 2 to L6. Negative states and states of 3
                        // or more go straight to L8 without touching the drive.
                        ctx.V0 = (int)ctx.A0 < 2u ? 1u : 0u;
                        if (ctx.V0 != 0u) {
                            if (ctx.A0 == 0u) {
                                ctx.A0 = 1u;
                                goto L5;
                            }
                            ctx.A0 = 1u;
                            goto L8;
                        }
                        ctx.V0 = 2u;
                        if (ctx.A0 == ctx.V0) {
                            ctx.A0 = 1u;
                            goto L6;
                        }
                        ctx.A0 = 1u;
                        goto L8;
L5:
                        ctx.A1 = 0u;
                        ctx.A2 = ctx.SP + 24u;
                        ctx.RA = 2149294616u;
                        SoTN_main.CdControl(ctx, mem);
                        ctx.V0 = r.ReadU8(ctx.SP + 24u);
                        ctx.V0 = ctx.V0 & 16u;
                        if (ctx.V0 != 0u) {
                            ctx.A0 = 19u;
                            goto L8;
                        }
                        ctx.A0 = 19u;
                        ctx.A1 = 0u;
                        ctx.RA = 2149294644u;
                        SoTN_main.CdControlF(ctx, mem);
                        ctx.V0 = 2149318656u;
                        ctx.V0 = r.ReadU32(ctx.V0 - 15540u);
                        ctx.V0 = ctx.V0 + 1u;
                        ctx.At = 2149318656u;
                        r.WriteU32(ctx.At - 15540u, ctx.V0);
                        goto L8;
                    }
                    ctx.A0 = 1u;
                    ctx.A1 = ctx.SP + 24u;
                    ctx.RA = 2149294688u;
                    SoTN_main.CdSync(ctx, mem);
                    ctx.V0 = ctx.V0 ^ 2u;
                    if (ctx.V0 == 0u) {
                        ctx.V0 = 2149318656u;
                        ctx.V0 = r.ReadU32(ctx.V0 - 15540u);
                        ctx.V0 = ctx.V0 + 1u;
                        ctx.At = 2149318656u;
                        r.WriteU32(ctx.At - 15540u, ctx.V0);
                    }
                    ctx.V1 = r.ReadU8(ctx.SP + 24u);
                    ctx.V0 = ctx.V1 & 2u;
                    if (ctx.V0 != 0u) {
                        ctx.V0 = ctx.V1 & 16u;
                        goto L7;
                    }
                    ctx.V0 = ctx.V1 & 16u;
                    ctx.At = 2149318656u;
                    r.WriteU32(ctx.At - 15540u, 0u);
                    goto L7;
L6:
                    ctx.A1 = 0u;
                    ctx.A2 = ctx.SP + 24u;
                    ctx.RA = 2149294772u;
                    SoTN_main.CdControl(ctx, mem);
                    ctx.V0 = r.ReadU8(ctx.SP + 24u);
                    ctx.V0 = ctx.V0 & 16u;
L7:
                    if (ctx.V0 != 0u) {
                        ctx.At = 2149318656u;
                        r.WriteU32(ctx.At - 15540u, 0u);
                    }
L8:
                    ctx.A0 = 0u;
                    ctx.RA = 2149294808u;
                    SoTN_main.VSync(ctx, mem);
                    // Pad mask 2048 triggers a retry through L2, but only when the drive state is
                    // 2 or more, which includes the give-up state 3.
                    ctx.A0 = 1u;
                    ctx.RA = 2149294816u;
                    SoTN_main.PadRead(ctx, mem);
                    ctx.V0 = ctx.V0 & 2048u;
                    if (ctx.V0 != 0u) {
                        ctx.V0 = 2149318656u;
                        ctx.V0 = r.ReadU32(ctx.V0 - 15540u);
                        ctx.V0 = (int)ctx.V0 < 2u ? 1u : 0u;
                        if (ctx.V0 == 0u) {
                            goto L2;
                        }
                    }
                    // The shown index toggles and is stored. The display uses table[index] and the
                    // draw environment uses table[index ^ 1], computed again as (index+1)&1
                    // without storing. For example, stored 0 becomes 1: rectangle 1 is shown and
                    // rectangle 0 is drawn.
                    ctx.V0 = r.ReadU32(ctx.S2);
                    ctx.V0 = ctx.V0 + 1u;
                    ctx.V0 = ctx.V0 & 1u;
                    r.WriteU32(ctx.S2, ctx.V0);
                    ctx.V0 = ctx.V0 << 3;
                    ctx.At = 2149384192u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.A1 = (uint)((int)(short)r.ReadU16(ctx.At + 27236u));
                    ctx.At = 2149384192u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.A2 = (uint)((int)(short)r.ReadU16(ctx.At + 27238u));
                    ctx.At = 2149384192u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.A3 = (uint)((int)(short)r.ReadU16(ctx.At + 27240u));
                    ctx.At = 2149384192u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.V0 = (uint)((int)(short)r.ReadU16(ctx.At + 27242u));
                    ctx.A0 = ctx.S1;
                    r.WriteU32(ctx.SP + 16u, ctx.V0);
                    ctx.RA = 2149294936u;
                    SoTN_main.SetDefDispEnv(ctx, mem);
                    ctx.V0 = r.ReadU32(ctx.S2);
                    ctx.V0 = ctx.V0 + 1u;
                    ctx.V0 = ctx.V0 & 1u;
                    ctx.V0 = ctx.V0 << 3;
                    ctx.At = 2149384192u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.A1 = (uint)((int)(short)r.ReadU16(ctx.At + 27236u));
                    ctx.At = 2149384192u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.A2 = (uint)((int)(short)r.ReadU16(ctx.At + 27238u));
                    ctx.At = 2149384192u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.A3 = (uint)((int)(short)r.ReadU16(ctx.At + 27240u));
                    ctx.At = 2149384192u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.V0 = (uint)((int)(short)r.ReadU16(ctx.At + 27242u));
                    ctx.A0 = ctx.S0;
                    r.WriteU32(ctx.SP + 16u, ctx.V0);
                    ctx.RA = 2149295016u;
                    SoTN_main.SetDefDrawEnv(ctx, mem);
                    // This applies the same two-thirds width rule as playback, based on the
                    // entry's +6 halfword.
                    ctx.V0 = r.ReadU32(ctx.S2 - 16u);
                    if (ctx.V0 != ctx.S3) {
                        ctx.V0 = 1431633920u;
                    } else {
                        ctx.V0 = 1431633920u;
                        ctx.V1 = (uint)((int)(short)r.ReadU16(ctx.S1 + 4u));
                        ctx.V0 = ctx.V0 | 21846u;
                        ctx.V1 = ctx.V1 << 1;
                        {
                            long _r = (long)(int)ctx.V1 * (long)(int)ctx.V0;
                            ctx.LO = (uint)_r;
                            ctx.HI = (uint)(_r >> 32);
                        }
                        ctx.At = 2149384192u;
                        r.WriteU8(ctx.At + 27285u, (byte)ctx.S3);
                        ctx.V1 = (uint)((int)ctx.V1 >> 31);
                        ctx.V0 = ctx.HI;
                        ctx.V0 = ctx.V0 - ctx.V1;
                        r.WriteU16(ctx.S1 + 4u, (ushort)ctx.V0);
                    }
                    ctx.A0 = ctx.S1;
                    ctx.RA = 2149295080u;
                    SoTN_main.PutDispEnv(ctx, mem);
                    ctx.A0 = ctx.S0;
                    ctx.RA = 2149295088u;
                    SoTN_main.PutDrawEnv(ctx, mem);
                    ctx.A0 = 1u;
                    ctx.RA = 2149295096u;
                    SoTN_main.SetDispMask(ctx, mem);
                    // The saved rectangle at block+168 (S1+112) is copied to the hidden
                    // rectangle's x and y, so every flip shows the saved last frame again.
                    ctx.V0 = r.ReadU32(ctx.S2);
                    ctx.V0 = ctx.V0 + 1u;
                    ctx.V0 = ctx.V0 & 1u;
                    ctx.V0 = ctx.V0 << 3;
                    ctx.At = 2149384192u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.A1 = (uint)((int)(short)r.ReadU16(ctx.At + 27236u));
                    ctx.At = 2149384192u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.A2 = (uint)((int)(short)r.ReadU16(ctx.At + 27238u));
                    ctx.A0 = ctx.S1 + 112u;
                    ctx.RA = 2149295148u;
                    SoTN_main.MoveImage(ctx, mem);
                }
            }
// The epilogue restores RA and S0–S6 from the 64-byte frame.
L9:
            ctx.RA = r.ReadU32(ctx.SP + 60u);
            ctx.S6 = r.ReadU32(ctx.SP + 56u);
            ctx.S5 = r.ReadU32(ctx.SP + 52u);
            ctx.S4 = r.ReadU32(ctx.SP + 48u);
            ctx.S3 = r.ReadU32(ctx.SP + 44u);
            ctx.S2 = r.ReadU32(ctx.SP + 40u);
            ctx.S1 = r.ReadU32(ctx.SP + 36u);
            ctx.S0 = r.ReadU32(ctx.SP + 32u);
            ctx.SP = ctx.SP + 64u;
        }

        /// <summary>
        /// Calls ResetCallback first only when A0 is zero, then calls MDEC_reset with the same A0.
        /// S0 keeps the argument across the first call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DecDCTReset(ZalriVel.Runtime.Context.CpuContext ctx, ZalriVel.Runtime.Memory.IMemory mem) {
            ZalriVel.Runtime.Memory.PSMemory r = (ZalriVel.Runtime.Memory.PSMemory)mem;
            ctx.SP = ctx.SP - 24u;
            r.WriteU32(ctx.SP + 16u, ctx.S0);
            ctx.S0 = ctx.A0;
            if (ctx.S0 != 0u) {
                r.WriteU32(ctx.SP + 20u, ctx.RA);
            } else {
                r.WriteU32(ctx.SP + 20u, ctx.RA);
                ctx.RA = 2149295228u;
                SoTN_main.ResetCallback(ctx, mem);
            }
            ctx.A0 = ctx.S0;
            ctx.RA = 2149295236u;
            MDEC_reset(ctx, mem);
            ctx.RA = r.ReadU32(ctx.SP + 20u);
            ctx.S0 = r.ReadU32(ctx.SP + 16u);
            ctx.SP = ctx.SP + 24u;
        }

        /// <summary>
        /// Copies 256 bytes into the buffer at A0: 16 words from 2149122048+25336 to offset 0, 16
        /// words from +25400 to offset 64, and 32 words from +25468 to offset 128. Each loop counts
        /// V1 down and stops when it wraps to uint.MaxValue, so a start of 15 gives 16 copies and
        /// 31 gives 32. Returns A0 in V0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DecDCTGetEnv(ZalriVel.Runtime.Context.CpuContext ctx, ZalriVel.Runtime.Memory.IMemory mem) {
            ZalriVel.Runtime.Memory.PSMemory r = (ZalriVel.Runtime.Memory.PSMemory)mem;
            ctx.A2 = ctx.A0;
            ctx.A1 = 2149122048u;
            ctx.A1 = ctx.A1 + 25336u;
            ctx.V1 = 15u;
            ctx.A3 = uint.MaxValue;
L0:
            ZalriVel.Runtime.Interrupts.Poll(ctx, mem);
            ctx.V0 = r.ReadU32(ctx.A1);
            ctx.A1 = ctx.A1 + 4u;
            ctx.V1 = ctx.V1 - 1u;
            r.WriteU32(ctx.A2, ctx.V0);
            if (ctx.V1 != ctx.A3) {
                ctx.A2 = ctx.A2 + 4u;
                goto L0;
            }
            ctx.A2 = ctx.A2 + 4u;
            // The increment just before this line is discarded, because the destination is reset
            // to A0+64 for the second table.
            ctx.A2 = ctx.A0 + 64u;
            ctx.A1 = 2149122048u;
            ctx.A1 = ctx.A1 + 25400u;
            ctx.V1 = 15u;
            ctx.A3 = uint.MaxValue;
L1:
            ZalriVel.Runtime.Interrupts.Poll(ctx, mem);
            ctx.V0 = r.ReadU32(ctx.A1);
            ctx.A1 = ctx.A1 + 4u;
            ctx.V1 = ctx.V1 - 1u;
            r.WriteU32(ctx.A2, ctx.V0);
            if (ctx.V1 != ctx.A3) {
                ctx.A2 = ctx.A2 + 4u;
                goto L1;
            }
            ctx.A2 = ctx.A2 + 4u;
            ctx.A2 = ctx.A0 + 128u;
            ctx.A1 = 2149122048u;
            ctx.A1 = ctx.A1 + 25468u;
            ctx.V1 = 31u;
            ctx.A3 = uint.MaxValue;
L2:
            ZalriVel.Runtime.Interrupts.Poll(ctx, mem);
            ctx.V0 = r.ReadU32(ctx.A1);
            ctx.A1 = ctx.A1 + 4u;
            ctx.V1 = ctx.V1 - 1u;
            r.WriteU32(ctx.A2, ctx.V0);
            if (ctx.V1 != ctx.A3) {
                ctx.A2 = ctx.A2 + 4u;
                goto L2;
            }
            ctx.A2 = ctx.A2 + 4u;
            ctx.V0 = ctx.A0;
        }

        /// <summary>
        /// Copies env bytes 0–63 into the table at 2149122048+25336 and bytes 64–127 into +25400;
        /// the block at env+128 is not copied. It then calls MDEC_in twice with 32: once from
        /// +25332, 4 bytes before the first table, and once from +25464. S0 keeps the env pointer,
        /// which is returned in V0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DecDCTPutEnv(ZalriVel.Runtime.Context.CpuContext ctx, ZalriVel.Runtime.Memory.IMemory mem) {
            ZalriVel.Runtime.Memory.PSMemory r = (ZalriVel.Runtime.Memory.PSMemory)mem;
            ctx.SP = ctx.SP - 24u;
            r.WriteU32(ctx.SP + 16u, ctx.S0);
            ctx.S0 = ctx.A0;
            ctx.A1 = 2149122048u;
            ctx.A1 = ctx.A1 + 25336u;
            ctx.V1 = 15u;
            ctx.A2 = uint.MaxValue;
            r.WriteU32(ctx.SP + 20u, ctx.RA);
L0:
            ZalriVel.Runtime.Interrupts.Poll(ctx, mem);
            ctx.V0 = r.ReadU32(ctx.A0);
            ctx.A0 = ctx.A0 + 4u;
            ctx.V1 = ctx.V1 - 1u;
            r.WriteU32(ctx.A1, ctx.V0);
            if (ctx.V1 != ctx.A2) {
                ctx.A1 = ctx.A1 + 4u;
                goto L0;
            }
            ctx.A1 = ctx.A1 + 4u;
            ctx.A1 = 2149122048u;
            ctx.A1 = ctx.A1 + 25400u;
            ctx.A0 = ctx.S0 + 64u;
            ctx.V1 = 15u;
            ctx.A2 = uint.MaxValue;
L1:
            ZalriVel.Runtime.Interrupts.Poll(ctx, mem);
            ctx.V0 = r.ReadU32(ctx.A0);
            ctx.A0 = ctx.A0 + 4u;
            ctx.V1 = ctx.V1 - 1u;
            r.WriteU32(ctx.A1, ctx.V0);
            if (ctx.V1 != ctx.A2) {
                ctx.A1 = ctx.A1 + 4u;
                goto L1;
            }
            ctx.A1 = ctx.A1 + 4u;
            ctx.A0 = 2149122048u;
            ctx.A0 = ctx.A0 + 25332u;
            ctx.A1 = 32u;
            ctx.RA = 2149295512u;
            MDEC_in(ctx, mem);
            ctx.A0 = 2149122048u;
            ctx.A0 = ctx.A0 + 25464u;
            ctx.A1 = 32u;
            ctx.RA = 2149295528u;
            MDEC_in(ctx, mem);
            ctx.V0 = ctx.S0;
            ctx.RA = r.ReadU32(ctx.SP + 20u);
            ctx.S0 = r.ReadU32(ctx.SP + 16u);
            ctx.SP = ctx.SP + 24u;
        }

        /// <summary>
        /// Returns in V0 the zero-extended first halfword at A0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DecDCTBufSize(ZalriVel.Runtime.Context.CpuContext ctx, ZalriVel.Runtime.Memory.IMemory mem) {
            ZalriVel.Runtime.Memory.PSMemory r = (ZalriVel.Runtime.Memory.PSMemory)mem;
            ctx.V0 = r.ReadU16(ctx.A0);
        }


    }
}
