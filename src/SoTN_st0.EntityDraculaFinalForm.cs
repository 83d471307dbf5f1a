/*
 * Runs one update of a state machine for the entity whose address arrives in A0 and stays in S3
 * throughout. The halfword at offset 44 picks the behaviour (0–8, 16 or 255), and the halfword at
 * offset 46 picks the stage within it. Each call saves S0–S5 and RA in a 112-byte stack frame,
 * applies a flag-driven switch to step 6 and a value at offset 22, runs the branch for the current
 * step, and on the normal exit restores the registers at L49. Branches move on through SetStep_st0
 * or SetSubStep_st0, by writing offset 46 directly, or when countdowns at offsets 128 and 130
 * expire, and they spawn entities through AllocEntity_st0 and the CreateEntity helpers. Step 0
 * with a zero parameter at offset 48 fills the three 188-byte slots right after this entity with
 * helpers numbered 1–3. Those helpers run step 16 and find this parent again by stepping back 188
 * bytes per parameter unit.
 */
namespace Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
public static partial class SoTN_st0 {
    /// <summary>
    /// Takes the entity address in A0 and returns nothing in registers; every result is written to
    /// memory through PSMemory, so m must be a PSMemory for the cast on entry.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityDraculaFinalForm(CpuContext c, IMemory m) {
        PSMemory psm = (PSMemory)m;
        // Opens a 112-byte frame whose slots 80–104 hold S0–S5 and RA for the restore at L49; S3
        // takes A0 so the entity address survives the many calls below.
        c.SP = c.SP - 112;
        psm.WriteU32(c.SP + 92, c.S3);
        c.S3 = c.A0;
        psm.WriteU32(c.SP + 104, c.RA);
        psm.WriteU32(c.SP + 100, c.S5);
        psm.WriteU32(c.SP + 96, c.S4);
        psm.WriteU32(c.SP + 88, c.S2);
        psm.WriteU32(c.SP + 84, c.S1);
        psm.WriteU32(c.SP + 80, c.S0);
        // Bit 256 of the flags word at offset 52 forces step 6 from any step below 6: offset 60 is
        // cleared either way, but only steps 0–5 also store 3 in the shared word at 2147745792 -
        // 14524 and call SetStep_st0(6).
        c.V0 = psm.ReadU32(c.S3 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0) {
            c.V0 = psm.ReadU16(c.S3 + 44);
            c.V0 = (uint) ((c.V0 < 6) ? 1 : 0);
            if (c.V0 == 0) {
                psm.WriteU16(c.S3 + 60, 0);
            }
            else {
                psm.WriteU16(c.S3 + 60, 0);
                c.V0 = 3;
                c.At = 2147745792;
                psm.WriteU32(c.At - 14524, c.V0);
                c.A0 = 6;
                c.RA = 2149244352;
                SetStep_st0(c, m);
            }
        }
        // With a zero parameter at offset 48, offset 22 is rewritten on every call from bit 0 of
        // the word at 2147745792 - 13928: a set bit gives 514, a clear bit 516, so the value
        // alternates as that bit changes.
        c.V0 = psm.ReadU16(c.S3 + 48);
        if (c.V0 == 0) {
            c.V0 = 2147745792;
            c.V0 = psm.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.V0 = 514;
            }
            else {
                c.V0 = 514;
                c.V0 = 516;
            }
            psm.WriteU16(c.S3 + 22, (ushort) c.V0);
        }
        // Step dispatch by comparisons: 0 goes to L0, 1 to L1, 2 to L2, 3 to L9, 4 to L11, 5 to
        // the table switch after this block, 6 to L36, 7 to L6, 8 to L14, 16 to L26 and 255 to
        // L48; every other value goes straight to L49.
        c.V1 = psm.ReadU16(c.S3 + 44);
        c.V0 = 5;
        if (c.V1 == c.V0) {
            c.V0 = (uint) (((int) c.V1 < 6) ? 1 : 0);
        }
        else {
            // S4 is 2 on every path out of here; step 0 stores it as the shared word and step 4
            // compares its sub-state against it.
            c.V0 = (uint) (((int) c.V1 < 6) ? 1 : 0);
            if (c.V0 == 0) {
                c.S4 = 2;
            }
            else {
                c.S4 = 2;
                if (c.V1 == c.S4) {
                    c.V0 = (uint) (((int) c.V1 < 3) ? 1 : 0);
                    goto L2;
                }
                c.V0 = (uint) (((int) c.V1 < 3) ? 1 : 0);
                if (c.V0 == 0) {
                    c.A0 = 3;
                }
                else {
                    c.A0 = 3;
                    if (c.V1 == 0) {
                        c.V0 = 1;
                        goto L0;
                    }
                    c.V0 = 1;
                    if (c.V1 != c.V0) {
                        goto L49;
                    }
                    goto L1;
                }
                if (c.V1 == c.A0) {
                    c.V0 = 4;
                    goto L9;
                }
                c.V0 = 4;
                if (c.V1 == c.V0) {
                    c.V0 = 1;
                    goto L11;
                }
                c.V0 = 1;
                goto L49;
            }
            c.V0 = 8;
            if (c.V1 == c.V0) {
                c.V0 = (uint) (((int) c.V1 < 9) ? 1 : 0);
                goto L14;
            }
            c.V0 = (uint) (((int) c.V1 < 9) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 6;
            }
            else {
                c.V0 = 6;
                if (c.V1 == c.V0) {
                    c.V0 = 7;
                    goto L36;
                }
                c.V0 = 7;
                if (c.V1 == c.V0) {
                    c.V0 = 1;
                    goto L6;
                }
                c.V0 = 1;
                goto L49;
            }
            c.V0 = 16;
            if (c.V1 == c.V0) {
                c.V0 = 255;
                goto L26;
            }
            c.V0 = 255;
            if (c.V1 != c.V0) {
                goto L49;
            }
            goto L48;
            L0:;
            // Step 0: InitializeEntity_st0 sets the entity up from the data at 2149056512 + 1540,
            // then offsets 70 and 71 get 16 and offsets 16 and 18 get -24 and -16 (stored as
            // halfwords 0xFFE8 and 0xFFF0).
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1540;
            c.RA = 2149244576;
            InitializeEntity_st0(c, m);
            c.V1 = psm.ReadU16(c.S3 + 48);
            c.V0 = 16;
            psm.WriteU8(c.S3 + 71, (byte) c.V0);
            psm.WriteU8(c.S3 + 70, (byte) c.V0);
            c.V0 = 4294967272;
            psm.WriteU16(c.S3 + 16, (ushort) c.V0);
            c.V0 = 4294967280;
            psm.WriteU16(c.S3 + 18, (ushort) c.V0);
            // A nonzero parameter marks one of the helpers spawned below; it skips the loop,
            // clears offset 86 and moves itself to step 16.
            if (c.V1 != 0) {
                psm.WriteU16(c.S3 + 60, 0);
            }
            else {
                psm.WriteU16(c.S3 + 60, 0);
                // Parent path: S2 walks the slots at +188, +376 and +564, S0 numbers them 1–3, and
                // S1 runs 62 bytes ahead of S2, so S1 - 14, S1 - 26, S1 + 30 and S1 + 34 reach the
                // new entity's offsets 48, 36, 92 and 96.
                c.S2 = c.S3 + 188;
                c.S0 = 1;
                c.S5 = 32766;
                c.S1 = c.S3 + 250;
                c.At = 2147745792;
                psm.WriteU32(c.At - 14524, c.S4);
                psm.WriteU16(c.S3 + 86, 0);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = 32;
                    c.A1 = c.S2;
                    c.RA = 2149244656;
                    // Creates entity type 32 in slot S2, reading this entity's offset 36 first so
                    // the new one can get that value plus 2.
                    CreateEntityFromCurrentEntity_st0(c, m);
                    c.V1 = psm.ReadU16(c.S3 + 36);
                    psm.WriteU16(c.S1 - 14, (ushort) c.S0);
                    c.S0 = c.S0 + 1;
                    // The previous slot (this entity on the first pass) is captured before S2
                    // advances and goes to the new entity's offset 96; its offset 92 gets this
                    // entity and its offset 62 gets 32766.
                    c.V0 = c.S2 - 188;
                    c.S2 = c.S2 + 188;
                    psm.WriteU32(c.S1 + 34, c.V0);
                    // S0 is tested after its increment, so the loop runs with S0 = 1, 2 and 3 and
                    // stops when it reaches 4.
                    c.V0 = (uint) (((int) c.S0 < 4) ? 1 : 0);
                    psm.WriteU32(c.S1 + 30, c.S3);
                    psm.WriteU16(c.S1 + 0, (ushort) c.S5);
                    c.V1 = c.V1 + 2;
                    psm.WriteU16(c.S1 - 26, (ushort) c.V1);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 188;
                }
                c.S1 = c.S1 + 188;
                // Offset 96 of this entity gets the last helper (+564) and offset 92 is cleared,
                // so following offset 96 from here visits +564, +376, +188 and then this entity.
                c.V0 = c.S3 + 564;
                psm.WriteU32(c.S3 + 92, 0);
                psm.WriteU32(c.S3 + 96, c.V0);
                goto L49;
            }
            psm.WriteU16(c.S3 + 86, 0);
            c.A0 = 16;
            c.RA = 2149244736;
            SetStep_st0(c, m);
            goto L49;
            L1:;
            // Step 1 waits on the word at 2149056512 + 2320. While that word is zero, offset 86 is
            // set to 1 only if the word at 2149318656 + 9592 is zero, and the call ends.
            c.V0 = 2149318656;
            c.V0 = psm.ReadU32(c.V0 + 9592);
            if (c.V0 != 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                psm.WriteU16(c.S3 + 86, (ushort) c.V0);
            }
            c.V0 = 2149056512;
            c.V0 = psm.ReadU32(c.V0 + 2320);
            if (c.V0 == 0) {
                c.A0 = 2;
                goto L49;
            }
            // Once the awaited word is nonzero, offsets 86, 60, 108 and 25 get 1, 3, 128 and 0,
            // and SetStep_st0(2) starts step 2.
            c.A0 = 2;
            c.V0 = 1;
            psm.WriteU16(c.S3 + 86, (ushort) c.V0);
            c.V0 = 3;
            psm.WriteU16(c.S3 + 60, (ushort) c.V0);
            c.V0 = 128;
            psm.WriteU8(c.S3 + 108, (byte) c.V0);
            psm.WriteU8(c.S3 + 25, (byte) 0);
            c.RA = 2149244820;
            SetStep_st0(c, m);
            goto L49;
            L2:;
            // Step 2 entry: on the first call (sub-state 0) the countdown at offset 128 is loaded
            // with 80 and the sub-state becomes 1, so the load happens once.
            c.V0 = psm.ReadU16(c.S3 + 46);
            if (c.V0 != 0) {
                c.V1 = 80;
            }
            else {
                c.V1 = 80;
                c.V0 = psm.ReadU16(c.S3 + 46);
                psm.WriteU16(c.S3 + 128, (ushort) c.V1);
                c.V0 = c.V0 + 1;
                psm.WriteU16(c.S3 + 46, (ushort) c.V0);
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2724;
            c.A1 = c.S3;
            c.RA = 2149244876;
            // AnimateEntity_st0 returns zero when its sequence ends; only then is bit 0 of
            // GetSideToPlayer_st0, inverted, compared with the facing value at offset 20, and a
            // mismatch switches to step 3.
            AnimateEntity_st0(c, m);
            if (c.V0 == 0) {
                c.RA = 2149244892;
                GetSideToPlayer_st0(c, m);
                c.V0 = c.V0 & 1;
                c.V1 = psm.ReadU16(c.S3 + 20);
                c.V0 = c.V0 ^ 1;
                if (c.V0 != c.V1) {
                    c.A0 = 3;
                    c.RA = 2149244920;
                    SetStep_st0(c, m);
                }
            }
            // Countdown: the shift by 16 keeps only the low halfword, and because the first call
            // both loads 80 and decrements, the count expires on the 80th call of this step.
            c.V0 = psm.ReadU16(c.S3 + 128);
            c.V0 = c.V0 - 1;
            psm.WriteU16(c.S3 + 128, (ushort) c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L49;
            }
            // On expiry SetStep_st0(5) runs first; one of steps 7, 8 or 4 is then chosen from the
            // signed X at offset 2, the facing at offset 20 and bit 0 of Random_st0, and
            // SetStep_st0 is called again with it.
            c.A0 = 5;
            c.RA = 2149244956;
            SetStep_st0(c, m);
            c.V0 = (uint) (short) psm.ReadU16(c.S3 + 2);
            // X below 152 while facing is 1 gives step 7 on an odd random and step 4 on an even
            // one; X = 100 with facing 1 is such a case.
            c.V0 = (uint) (((int) c.V0 < 152) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                c.V1 = psm.ReadU16(c.S3 + 20);
                if (c.V1 == c.V0) {
                    c.RA = 2149245000;
                    Random_st0(c, m);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0) {
                        goto L3;
                    }
                    goto L5;
                }
            }
            // Otherwise, X below 105 or a nonzero facing goes to L4 (odd gives 8, even gives 4).
            // Facing 0 with X of 105 or more picks 7 or 4 as above; for example, X = 200 with
            // facing 1 reaches L4.
            c.V0 = (uint) (short) psm.ReadU16(c.S3 + 2);
            c.V0 = (uint) (((int) c.V0 < 105) ? 1 : 0);
            if (c.V0 != 0) {
                goto L4;
            }
            c.V0 = psm.ReadU16(c.S3 + 20);
            if (c.V0 != 0) {
                goto L4;
            }
            c.RA = 2149245064;
            Random_st0(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                goto L5;
            }
            L3:;
            c.A0 = 7;
            c.RA = 2149245084;
            SetStep_st0(c, m);
            goto L49;
            L4:;
            c.RA = 2149245100;
            Random_st0(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.A0 = 8;
                c.RA = 2149245120;
                SetStep_st0(c, m);
                goto L49;
            }
            L5:;
            c.A0 = 4;
            c.RA = 2149245136;
            SetStep_st0(c, m);
            goto L49;
            L6:;
            // Step 7 sub-states: 0 clears the velocity pair at offsets 8 and 12 and falls into
            // sub-state 1's work, 1 runs the animation below, 2 goes to L7 and 3 to L8; any other
            // value does nothing.
            c.V1 = psm.ReadU16(c.S3 + 46);
            if (c.V1 == c.V0) {
                c.V0 = (uint) (((int) c.V1 < 2) ? 1 : 0);
            }
            else {
                c.V0 = (uint) (((int) c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L49;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        goto L7;
                    }
                    c.V0 = 3;
                    if (c.V1 != c.V0) {
                        goto L49;
                    }
                    goto L8;
                }
                c.V0 = psm.ReadU16(c.S3 + 46);
                psm.WriteU32(c.S3 + 8, 0);
                psm.WriteU32(c.S3 + 12, 0);
                c.V0 = c.V0 + 1;
                psm.WriteU16(c.S3 + 46, (ushort) c.V0);
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2736;
            c.A1 = c.S3;
            c.RA = 2149245248;
            // When the sequence at 2149056512 + 2736 ends, sub-state 2 is set for the next call.
            AnimateEntity_st0(c, m);
            if (c.V0 == 0) {
                c.A0 = 2;
                c.RA = 2149245264;
                SetSubStep_st0(c, m);
            }
            // The word at offset 80 equal to 5 starts the leap. Offset 8 gets +32768 for a nonzero
            // facing and -32768 (0xFFFF8000) for facing 0, and offset 12 gets -262144.
            c.V1 = psm.ReadU32(c.S3 + 80);
            c.V0 = 5;
            if (c.V1 == c.V0) {
                c.V0 = psm.ReadU16(c.S3 + 20);
                if (c.V0 != 0) {
                    c.V0 = 32768;
                }
                else {
                    c.V0 = 32768;
                    c.V0 = 4294934528;
                }
                psm.WriteU32(c.S3 + 8, c.V0);
                c.V0 = 4294705152;
                psm.WriteU32(c.S3 + 12, c.V0);
            }
            c.RA = 2149245320;
            // After MoveEntity_st0, offset 12 gains 5120 per call but is left alone while exactly
            // zero; from -262144 it reaches -1024 after 51 calls and 4096 on the next, so it
            // passes zero rather than stopping on it.
            MoveEntity_st0(c, m);
            c.V0 = psm.ReadU32(c.S3 + 12);
            if (c.V0 == 0) {
                c.V0 = c.V0 + 5120;
                goto L49;
            }
            c.V0 = c.V0 + 5120;
            psm.WriteU32(c.S3 + 12, c.V0);
            goto L49;
            L7:;
            // Sub-state 2 keeps moving with 5120 added to offset 12 per call; once that value is
            // no longer negative, it also plays the sequence at 2149056512 + 2760.
            c.RA = 2149245352;
            MoveEntity_st0(c, m);
            c.V0 = psm.ReadU32(c.S3 + 12);
            c.V0 = c.V0 + 5120;
            if ((int) c.V0 < 0) {
                psm.WriteU32(c.S3 + 12, c.V0);
            }
            else {
                psm.WriteU32(c.S3 + 12, c.V0);
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2760;
                c.A1 = c.S3;
                c.RA = 2149245388;
                AnimateEntity_st0(c, m);
            }
            c.A0 = 76;
            c.RA = 2149245396;
            // func_801ADAC8 is called with 76, and the call ends while it returns zero. A nonzero
            // result calls the function pointers stored at 2147745792 - 14372 (with 1597) and
            // 2147745792 - 14400 (with 1), then moves the sub-state on through L35.
            func_801ADAC8(c, m);
            if (c.V0 == 0) {
                goto L49;
            }
            c.V0 = 2147745792;
            c.V0 = psm.ReadU32(c.V0 - 14372);
            c.A0 = 1597;
            c.RA = 2149245424;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792;
            c.V0 = psm.ReadU32(c.V0 - 14400);
            c.A0 = 1;
            c.RA = 2149245444;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = psm.ReadU16(c.S3 + 46);
            c.V0 = c.V0 + 1;
            goto L35;
            L8:;
            // Sub-state 3 plays the sequence at 2149056512 + 2772 and returns to step 2 through
            // L24 and L25 once AnimateEntity_st0 reports zero.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2772;
            c.A1 = c.S3;
            c.RA = 2149245472;
            AnimateEntity_st0(c, m);
            goto L24;
            L9:;
            // Step 3 plays the sequence at 2149056512 + 2912. When it ends, the next step is
            // chosen much as in step 2, except that here an even random picks 7 and an odd one 4.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2912;
            c.A1 = c.S3;
            c.RA = 2149245496;
            AnimateEntity_st0(c, m);
            if (c.V0 == 0) {
                // X below 160 with facing 1 draws at random. Otherwise, X below 97 gives step 2,
                // facing 0 with X of 97 or more draws at random, and a nonzero facing with X of 97
                // or more also gives step 2.
                c.V0 = (uint) (short) psm.ReadU16(c.S3 + 2);
                c.V0 = (uint) (((int) c.V0 < 160) ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 1;
                }
                else {
                    c.V0 = 1;
                    c.V1 = psm.ReadU16(c.S3 + 20);
                    if (c.V1 == c.V0) {
                        c.RA = 2149245548;
                        Random_st0(c, m);
                        c.V0 = c.V0 & 1;
                        if (c.V0 == 0) {
                            c.A0 = 7;
                            goto L10;
                        }
                        c.A0 = 7;
                        c.A0 = 4;
                        goto L10;
                    }
                }
                c.V0 = (uint) (short) psm.ReadU16(c.S3 + 2);
                c.V0 = (uint) (((int) c.V0 < 97) ? 1 : 0);
                if (c.V0 != 0) {
                    c.A0 = 2;
                }
                else {
                    c.A0 = 2;
                    c.V0 = psm.ReadU16(c.S3 + 20);
                    if (c.V0 == 0) {
                        c.RA = 2149245612;
                        Random_st0(c, m);
                        c.V0 = c.V0 & 1;
                        if (c.V0 == 0) {
                            c.A0 = 7;
                        }
                        else {
                            c.A0 = 7;
                            c.A0 = 4;
                        }
                    }
                }
                L10:;
                c.RA = 2149245636;
                SetStep_st0(c, m);
            }
            // Whatever the animation returned, every call on which the word at offset 80 equals 2
            // flips the facing at offset 20 with XOR 1.
            c.V1 = psm.ReadU32(c.S3 + 80);
            c.V0 = 2;
            if (c.V1 != c.V0) {
                goto L49;
            }
            c.V0 = psm.ReadU16(c.S3 + 20);
            c.V0 = c.V0 ^ 1;
            psm.WriteU16(c.S3 + 20, (ushort) c.V0);
            goto L49;
            L11:;
            // Step 4 sub-states: 0 waits for the sequence at 2149056512 + 2888, 1 spawns once, 2
            // counts down, and 3 emits entries from a table. S4 (2) and A0 (3) hold the comparison
            // values.
            c.V1 = psm.ReadU16(c.S3 + 46);
            if (c.V1 == c.V0) {
                c.V0 = (uint) (((int) c.V1 < 2) ? 1 : 0);
            }
            else {
                c.V0 = (uint) (((int) c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L49;
                    }
                }
                else {
                    if (c.V1 == c.S4) {
                        goto L12;
                    }
                    if (c.V1 != c.A0) {
                        goto L49;
                    }
                    goto L13;
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2888;
                c.A1 = c.S3;
                c.RA = 2149245752;
                AnimateEntity_st0(c, m);
                if (c.V0 != 0) {
                    goto L49;
                }
                // At the end of the sub-state 0 sequence, the pointer at 2147745792 - 14372 is
                // called with 2150 and the sub-state advances.
                c.V0 = 2147745792;
                c.V0 = psm.ReadU32(c.V0 - 14372);
                c.A0 = 2150;
                c.RA = 2149245780;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = psm.ReadU16(c.S3 + 46);
                c.V0 = c.V0 + 1;
                goto L35;
            }
            // Sub-state 1: AllocEntity_st0 searches from 2148007936 - 10152 to an end 6016 bytes
            // later (32 × 188, the slot stride used here). A zero result means no entity: the
            // spawn is skipped, but the step still advances.
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149245808;
            AllocEntity_st0(c, m);
            c.S2 = c.V0;
            if (c.S2 == 0) {
                c.A0 = 33;
            }
            else {
                c.A0 = 33;
                c.A1 = c.S3;
                c.A2 = c.S2;
                c.RA = 2149245832;
                // The new type-33 entity gets parameter 1 and this entity's facing; its offsets 2
                // and 6 are read and written back unchanged.
                CreateEntityFromEntity_st0(c, m);
                c.V0 = psm.ReadU16(c.S2 + 2);
                c.V1 = psm.ReadU16(c.S2 + 6);
                psm.WriteU16(c.S2 + 2, (ushort) c.V0);
                psm.WriteU16(c.S2 + 6, (ushort) c.V1);
                c.V1 = psm.ReadU16(c.S3 + 20);
                c.V0 = 1;
                psm.WriteU16(c.S2 + 48, (ushort) c.V0);
                psm.WriteU16(c.S2 + 20, (ushort) c.V1);
            }
            // Offset 128 gets 32 for sub-state 2, which clears the table index at offset 132 when
            // that count expires.
            c.V0 = psm.ReadU16(c.S3 + 46);
            c.V1 = 32;
            psm.WriteU16(c.S3 + 128, (ushort) c.V1);
            goto L34;
            L12:;
            c.V0 = psm.ReadU16(c.S3 + 128);
            c.V0 = c.V0 - 1;
            psm.WriteU16(c.S3 + 128, (ushort) c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L49;
            }
            c.V0 = psm.ReadU16(c.S3 + 46);
            psm.WriteU16(c.S3 + 132, (ushort) 0);
            goto L34;
            L13:;
            // Sub-state 3 reads signed halfwords from 2149056512 + 4340 by the index at offset
            // 132. A nonzero countdown is only decremented; at zero an entry is used and the
            // countdown reset to 48, so entries go out 49 calls apart.
            c.V0 = (uint) (short) psm.ReadU16(c.S3 + 128);
            if (c.V0 == 0) {
                c.V1 = c.V0;
            }
            else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                psm.WriteU16(c.S3 + 128, (ushort) c.V0);
                goto L49;
            }
            c.S1 = 2149056512;
            c.S1 = c.S1 + 4340;
            c.V0 = (uint) (short) psm.ReadU16(c.S3 + 132);
            c.V1 = 48;
            psm.WriteU16(c.S3 + 128, (ushort) c.V1);
            c.V0 = c.V0 << 1;
            c.S1 = c.V0 + c.S1;
            c.V1 = (uint) (short) psm.ReadU16(c.S1);
            c.V0 = uint.MaxValue;
            // An entry of -1 ends the list and returns to step 2 through L25.
            if (c.V1 == c.V0) {
                goto L25;
            }
            // The spawn's X shift is -32 when facing is 0 and +32 otherwise.
            c.V0 = psm.ReadU16(c.S3 + 20);
            if (c.V0 == 0) {
                c.S0 = 4294967264;
            }
            else {
                c.S0 = 4294967264;
                c.S0 = 32;
            }
            c.A0 = 2148007936;
            c.A0 = c.A0 - 22184;
            c.A1 = c.A0 + 6016;
            c.RA = 2149246028;
            AllocEntity_st0(c, m);
            c.S2 = c.V0;
            // If allocation fails, the index still advances at L16, so that entry is skipped
            // rather than retried.
            if (c.S2 == 0) {
                goto L16;
            }
            c.V0 = 2147745792;
            c.V0 = psm.ReadU32(c.V0 - 14372);
            c.A0 = 1632;
            c.RA = 2149246060;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 33;
            c.A1 = c.S3;
            c.A2 = c.S2;
            c.RA = 2149246076;
            // The spawned type-33 entity is shifted by S0 in X and by -4 in Y, and takes the table
            // entry at offset 30. With a nonzero facing it takes 2048 minus the entry instead, so
            // 512 becomes 1536.
            CreateEntityFromEntity_st0(c, m);
            c.V0 = psm.ReadU16(c.S2 + 2);
            c.V1 = psm.ReadU16(c.S2 + 6);
            c.V0 = c.S0 + c.V0;
            c.V1 = c.V1 - 4;
            psm.WriteU16(c.S2 + 2, (ushort) c.V0);
            psm.WriteU16(c.S2 + 6, (ushort) c.V1);
            c.V1 = psm.ReadU16(c.S1);
            psm.WriteU16(c.S2 + 30, (ushort) c.V1);
            c.V0 = psm.ReadU16(c.S3 + 20);
            if (c.V0 == 0) {
                c.V0 = 2048;
                goto L16;
            }
            c.V0 = 2048;
            c.V0 = c.V0 - c.V1;
            psm.WriteU16(c.S2 + 30, (ushort) c.V0);
            goto L16;
            L14:;
            // Step 8 sub-states: 0 clears velocity, sets the countdown at 128 to 4 and the index
            // at 132 to 0, then falls into sub-state 1's work; 2 goes to L17 and 3 to L18.
            c.V1 = psm.ReadU16(c.S3 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint) (((int) c.V1 < 2) ? 1 : 0);
            }
            else {
                c.V0 = (uint) (((int) c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = 4;
                        goto L15;
                    }
                    c.V0 = 4;
                    goto L49;
                }
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    goto L17;
                }
                c.V0 = 3;
                if (c.V1 != c.V0) {
                    goto L49;
                }
                goto L18;
                L15:;
                c.V1 = psm.ReadU16(c.S3 + 46);
                psm.WriteU32(c.S3 + 8, 0);
                psm.WriteU32(c.S3 + 12, 0);
                psm.WriteU16(c.S3 + 128, (ushort) c.V0);
                psm.WriteU16(c.S3 + 132, (ushort) 0);
                c.V1 = c.V1 + 1;
                psm.WriteU16(c.S3 + 46, (ushort) c.V1);
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2944;
            c.A1 = c.S3;
            c.RA = 2149246252;
            // S0 holds -1, the end marker checked below; when the sequence at 2149056512 + 2944
            // ends, sub-state 2 is set.
            AnimateEntity_st0(c, m);
            if (c.V0 != 0) {
                c.S0 = uint.MaxValue;
            }
            else {
                c.S0 = uint.MaxValue;
                c.A0 = 2;
                c.RA = 2149246268;
                SetSubStep_st0(c, m);
            }
            // Offset 80 equal to 3 calls the pointer at 2147745792 - 14372 with 2150 and sets
            // offset 12 to -458752. After MoveEntity_st0, a nonzero offset 12 gains 6144 per call.
            c.V1 = psm.ReadU32(c.S3 + 80);
            c.V0 = 3;
            if (c.V1 == c.V0) {
                c.V0 = 2147745792;
                c.V0 = psm.ReadU32(c.V0 - 14372);
                c.A0 = 2150;
                c.RA = 2149246304;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 4294508544;
                psm.WriteU32(c.S3 + 12, c.V0);
            }
            c.RA = 2149246320;
            MoveEntity_st0(c, m);
            c.V0 = psm.ReadU32(c.S3 + 12);
            if (c.V0 == 0) {
                c.V0 = c.V0 + 6144;
            }
            else {
                c.V0 = c.V0 + 6144;
                psm.WriteU32(c.S3 + 12, c.V0);
            }
            // Each time the countdown at 128 expires, the next signed halfword at 2149056512 +
            // 4348 is read. A -1 parks the countdown at 32767 without moving the index, so nothing
            // more is spawned.
            c.V0 = psm.ReadU16(c.S3 + 128);
            c.V0 = c.V0 - 1;
            psm.WriteU16(c.S3 + 128, (ushort) c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L49;
            }
            c.V0 = (uint) (short) psm.ReadU16(c.S3 + 132);
            c.S1 = 2149056512;
            c.S1 = c.S1 + 4348;
            c.V0 = c.V0 << 1;
            c.S1 = c.V0 + c.S1;
            c.V0 = (uint) (short) psm.ReadU16(c.S1);
            if (c.V0 != c.S0) {
                c.V0 = 6;
            }
            else {
                c.V0 = 6;
                c.V0 = 32767;
                psm.WriteU16(c.S3 + 128, (ushort) c.V0);
                goto L49;
            }
            // Otherwise the countdown is reset to 6. If a slot is free, the pointer at 2147745792
            // - 14372 is called with 1633 and a type-34 entity is spawned with the entry added to
            // its X and its offset 36 one above this entity's.
            psm.WriteU16(c.S3 + 128, (ushort) c.V0);
            c.A0 = 2148007936;
            c.A0 = c.A0 - 22184;
            c.A1 = c.A0 + 6016;
            c.RA = 2149246436;
            AllocEntity_st0(c, m);
            c.S2 = c.V0;
            if (c.S2 != 0) {
                c.V0 = 2147745792;
                c.V0 = psm.ReadU32(c.V0 - 14372);
                c.A0 = 1633;
                c.RA = 2149246468;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 34;
                c.A1 = c.S3;
                c.A2 = c.S2;
                c.RA = 2149246484;
                CreateEntityFromEntity_st0(c, m);
                c.V0 = psm.ReadU16(c.S2 + 2);
                c.V1 = psm.ReadU16(c.S1);
                c.V0 = c.V0 + c.V1;
                psm.WriteU16(c.S2 + 2, (ushort) c.V0);
                c.V0 = psm.ReadU16(c.S3 + 36);
                c.V0 = c.V0 + 1;
                psm.WriteU16(c.S2 + 36, (ushort) c.V0);
            }
            L16:;
            // Shared by steps 4 and 8: the table index at offset 132 moves on after each entry,
            // whether or not a spawn happened.
            c.V0 = psm.ReadU16(c.S3 + 132);
            c.V0 = c.V0 + 1;
            psm.WriteU16(c.S3 + 132, (ushort) c.V0);
            goto L49;
            L17:;
            // Sub-state 2 of step 8 mirrors L7, with a larger rise of 8192 per call in offset 12.
            c.RA = 2149246548;
            MoveEntity_st0(c, m);
            c.V0 = psm.ReadU32(c.S3 + 12);
            c.V0 = c.V0 + 8192;
            if ((int) c.V0 < 0) {
                psm.WriteU32(c.S3 + 12, c.V0);
            }
            else {
                psm.WriteU32(c.S3 + 12, c.V0);
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2760;
                c.A1 = c.S3;
                c.RA = 2149246584;
                AnimateEntity_st0(c, m);
            }
            c.A0 = 76;
            c.RA = 2149246592;
            func_801ADAC8(c, m);
            if (c.V0 == 0) {
                goto L49;
            }
            c.V0 = 2147745792;
            c.V0 = psm.ReadU32(c.V0 - 14372);
            c.A0 = 1597;
            c.RA = 2149246620;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792;
            c.V0 = psm.ReadU32(c.V0 - 14400);
            c.A0 = 1;
            c.RA = 2149246640;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = psm.ReadU16(c.S3 + 46);
            c.V0 = c.V0 + 1;
            goto L35;
            L18:;
            // Sub-state 3 returns to step 2 once the sequence at 2149056512 + 2772 finishes.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2772;
            c.A1 = c.S3;
            c.RA = 2149246668;
            AnimateEntity_st0(c, m);
            goto L24;
        }
        // Step 5 jumps through a 5-entry table of code addresses at 2149187584 + 31628 + 4 ×
        // sub-state; sub-states 5 and above end the call, and an address not listed is called
        // through Dispatcher.Call.
        c.V1 = psm.ReadU16(c.S3 + 46);
        c.V0 = (uint) ((c.V1 < 5) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L49;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149187584;
        c.At = c.At + c.V0;
        c.V0 = psm.ReadU32(c.At + 31628);
        switch (c.V0) {
            case 2149246720:
                goto L19;
            case 2149246760:
                goto L20;
            case 2149246932:
                goto L21;
            case 2149246972:
                goto L22;
            case 2149246988:
                goto L23;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        L19:;
        // Sub-state 0 moves to sub-state 1 when the sequence at 2149056512 + 2796 ends.
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2796;
        c.A1 = c.S3;
        c.RA = 2149246736;
        AnimateEntity_st0(c, m);
        if (c.V0 != 0) {
            goto L49;
        }
        c.A0 = 1;
        c.RA = 2149246752;
        SetSubStep_st0(c, m);
        goto L49;
        L20:;
        // At the end of its sequence, sub-state 1 calls the pointer at 2147745792 - 14372 with
        // 2134 and spawns a type-46 entity. The new entity gets X +40 for a nonzero facing or -40
        // for facing 0, Y +16, and this entity's facing.
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2812;
        c.A1 = c.S3;
        c.RA = 2149246776;
        AnimateEntity_st0(c, m);
        if (c.V0 != 0) {
            goto L49;
        }
        c.V0 = 2147745792;
        c.V0 = psm.ReadU32(c.V0 - 14372);
        c.A0 = 2134;
        c.RA = 2149246804;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 2148007936;
        c.A0 = c.A0 - 22184;
        c.A1 = c.A0 + 6016;
        c.RA = 2149246820;
        AllocEntity_st0(c, m);
        c.S2 = c.V0;
        if (c.S2 == 0) {
            c.A0 = 46;
        }
        else {
            c.A0 = 46;
            c.A1 = c.S3;
            c.A2 = c.S2;
            c.RA = 2149246844;
            CreateEntityFromEntity_st0(c, m);
            c.V0 = psm.ReadU16(c.S3 + 20);
            if (c.V0 != 0) {
                c.V0 = psm.ReadU16(c.S2 + 2);
                c.V0 = c.V0 + 40;
            }
            else {
                c.V0 = psm.ReadU16(c.S2 + 2);
                c.V0 = c.V0 - 40;
            }
            psm.WriteU16(c.S2 + 2, (ushort) c.V0);
            c.V0 = psm.ReadU16(c.S2 + 6);
            c.V0 = c.V0 + 16;
            psm.WriteU16(c.S2 + 6, (ushort) c.V0);
            c.V0 = psm.ReadU16(c.S3 + 20);
            psm.WriteU16(c.S2 + 20, (ushort) c.V0);
        }
        // Sub-state 2 is set even when allocation failed, so the spawn is not retried.
        c.A0 = 2;
        c.RA = 2149246924;
        SetSubStep_st0(c, m);
        goto L49;
        L21:;
        // Sub-state 2 moves to 3 when the sequence at 2149056512 + 2848 ends.
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2848;
        c.A1 = c.S3;
        c.RA = 2149246948;
        AnimateEntity_st0(c, m);
        if (c.V0 != 0) {
            goto L49;
        }
        c.A0 = 3;
        c.RA = 2149246964;
        SetSubStep_st0(c, m);
        goto L49;
        L22:;
        // Sub-state 3 loads a 256-call countdown; sub-state 4 runs it down and returns to step 2
        // at zero.
        c.V0 = psm.ReadU16(c.S3 + 46);
        c.V1 = 256;
        psm.WriteU16(c.S3 + 128, (ushort) c.V1);
        goto L34;
        L23:;
        c.V0 = psm.ReadU16(c.S3 + 128);
        c.V0 = c.V0 - 1;
        psm.WriteU16(c.S3 + 128, (ushort) c.V0);
        c.V0 = c.V0 << 16;
        // Shared tail: a nonzero V0 (sequence still running or count left) ends the call, while
        // zero falls into L25 and step 2.
        L24:;
        if (c.V0 != 0) {
            goto L49;
        }
        L25:;
        c.A0 = 2;
        c.RA = 2149247024;
        SetStep_st0(c, m);
        goto L49;
        L26:;
        // Step 16, run by the helpers from step 0, multiplies the parameter p at offset 48 by 188
        // as ((3p << 4) - p) << 2. For p = 2 that is 376, so S2 points to the parent that many
        // bytes back.
        c.V1 = psm.ReadU16(c.S3 + 48);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.S2 = c.S3 - c.V0;
        // Facing, offset 60 and position are copied from the parent on every call, so the helper
        // follows it.
        c.V0 = psm.ReadU16(c.S2 + 20);
        c.V1 = psm.ReadU16(c.S3 + 48);
        psm.WriteU16(c.S3 + 20, (ushort) c.V0);
        c.V0 = psm.ReadU16(c.S2 + 60);
        psm.WriteU16(c.S3 + 60, (ushort) c.V0);
        c.V0 = psm.ReadU16(c.S2 + 2);
        // The row is picked at 24 bytes per (parent's signed offset 86 - 1) plus 8 bytes per
        // (parameter - 1); parent 86 = 2 and parameter 3 give 2149056512 + 3044 + 40. It supplies
        // halfwords for offsets 16 and 18 and bytes for 70 and 71.
        c.S1 = 2149056512;
        c.S1 = c.S1 + 3044;
        psm.WriteU16(c.S3 + 2, (ushort) c.V0);
        c.V0 = psm.ReadU16(c.S2 + 6);
        c.V1 = c.V1 - 1;
        psm.WriteU16(c.S3 + 6, (ushort) c.V0);
        c.V0 = (uint) (short) psm.ReadU16(c.S2 + 86);
        c.V1 = c.V1 << 3;
        c.S0 = c.V0 - 1;
        c.V0 = c.S0 << 1;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 3;
        c.S1 = c.V0 + c.S1;
        c.S1 = c.S1 + c.V1;
        c.V0 = psm.ReadU16(c.S1);
        c.V1 = psm.ReadU16(c.S3 + 48);
        c.S1 = c.S1 + 2;
        psm.WriteU16(c.S3 + 16, (ushort) c.V0);
        c.V0 = psm.ReadU16(c.S1);
        c.S1 = c.S1 + 2;
        psm.WriteU16(c.S3 + 18, (ushort) c.V0);
        c.V0 = psm.ReadU8(c.S1);
        psm.WriteU8(c.S3 + 70, (byte) c.V0);
        c.V0 = psm.ReadU8(c.S1 + 2);
        psm.WriteU8(c.S3 + 71, (byte) c.V0);
        // Only the helper with parameter 1 goes on to its own sub-states; parameters 2 and 3 stop
        // after the copy.
        c.V0 = 1;
        if (c.V1 != c.V0) {
            goto L49;
        }
        // Sub-states 0–5 index a table at 2149187584 + 31652; 6 and above end the call, which is
        // where this helper stays after sub-state 5 finishes.
        c.V1 = psm.ReadU16(c.S3 + 46);
        c.V0 = (uint) ((c.V1 < 6) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L49;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149187584;
        c.At = c.At + c.V0;
        c.V0 = psm.ReadU32(c.At + 31652);
        switch (c.V0) {
            case 2149247256:
                goto L27;
            case 2149247272:
                goto L28;
            case 2149247388:
                goto L29;
            case 2149247432:
                goto L30;
            case 2149247500:
                goto L31;
            case 2149247548:
                goto L32;
            case 2149247656:
                goto L37;
            case 2149247800:
                goto L38;
            case 2149247832:
                goto L39;
            case 2149247976:
                goto L40;
            case 2149248200:
                goto L41;
            case 2149248236:
                goto L42;
            case 2149248492:
                goto L43;
            case 2149248576:
                goto L47;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        L27:;
        // Sub-state 0 arms a 100-call countdown at offset 128.
        c.V0 = psm.ReadU16(c.S3 + 46);
        c.V1 = 100;
        psm.WriteU16(c.S3 + 128, (ushort) c.V1);
        goto L34;
        L28:;
        // When that count expires, offsets 86, 90, 22, 24, 25, 108 and 26/28 get 90, 94, 33119,
        // 48, 11, 16 and 1024. The pointer at 2147745792 - 14372 is then called with 2176, and
        // sub-state 2 begins.
        c.V0 = psm.ReadU16(c.S3 + 128);
        c.V0 = c.V0 - 1;
        psm.WriteU16(c.S3 + 128, (ushort) c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            c.V0 = 90;
            goto L49;
        }
        c.V0 = 90;
        psm.WriteU16(c.S3 + 86, (ushort) c.V0);
        c.V0 = 94;
        psm.WriteU16(c.S3 + 90, (ushort) c.V0);
        c.V0 = 33119;
        psm.WriteU16(c.S3 + 22, (ushort) c.V0);
        c.V0 = 48;
        psm.WriteU8(c.S3 + 24, (byte) c.V0);
        c.V0 = 11;
        psm.WriteU8(c.S3 + 25, (byte) c.V0);
        c.V0 = 16;
        psm.WriteU8(c.S3 + 108, (byte) c.V0);
        c.V0 = 1024;
        psm.WriteU16(c.S3 + 28, (ushort) c.V0);
        psm.WriteU16(c.S3 + 26, (ushort) c.V0);
        c.V0 = 2147745792;
        c.V0 = psm.ReadU32(c.V0 - 14372);
        c.A0 = 2176;
        c.RA = 2149247376;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = psm.ReadU16(c.S3 + 46);
        c.V0 = c.V0 + 1;
        goto L35;
        L29:;
        // Sub-state 2 lowers offsets 28 and 26 together by 24 per call until the signed value
        // drops below 256. Since 1024 - 24 × 32 is exactly 256, the 33rd call gives 232 and
        // finishes through L33.
        c.V1 = psm.ReadU16(c.S3 + 28);
        c.V1 = c.V1 - 24;
        psm.WriteU16(c.S3 + 28, (ushort) c.V1);
        c.V0 = (uint) (short) psm.ReadU16(c.S3 + 28);
        c.V0 = (uint) (((int) c.V0 < 256) ? 1 : 0);
        if (c.V0 == 0) {
            psm.WriteU16(c.S3 + 26, (ushort) c.V1);
            goto L49;
        }
        psm.WriteU16(c.S3 + 26, (ushort) c.V1);
        goto L33;
        L30:;
        // Sub-state 3 waits while the word at 2149318656 + 9592 is nonzero, then sets offsets 86,
        // 90, 22, 25, 108 and 24 to 1, 80, 33119, 8, 0 and 48.
        c.V0 = 2149318656;
        c.V0 = psm.ReadU32(c.V0 + 9592);
        if (c.V0 != 0) {
            c.V0 = 1;
            goto L49;
        }
        c.V0 = 1;
        psm.WriteU16(c.S3 + 86, (ushort) c.V0);
        c.V0 = 80;
        psm.WriteU16(c.S3 + 90, (ushort) c.V0);
        c.V0 = 33119;
        psm.WriteU16(c.S3 + 22, (ushort) c.V0);
        c.V0 = 8;
        psm.WriteU8(c.S3 + 25, (byte) c.V0);
        c.V0 = psm.ReadU16(c.S3 + 46);
        c.V1 = 48;
        psm.WriteU8(c.S3 + 108, (byte) 0);
        psm.WriteU8(c.S3 + 24, (byte) c.V1);
        goto L34;
        L31:;
        // Sub-state 4 raises the byte at offset 108 by 4 per call and copies the parent's offset
        // 86. From 0 it is still 96 after 24 calls, reaches 100 on the 25th and advances.
        c.V0 = psm.ReadU8(c.S3 + 108);
        c.V0 = c.V0 + 4;
        psm.WriteU8(c.S3 + 108, (byte) c.V0);
        c.V0 = psm.ReadU8(c.S3 + 108);
        c.V1 = psm.ReadU16(c.S2 + 86);
        c.V0 = (uint) ((c.V0 < 97) ? 1 : 0);
        if (c.V0 != 0) {
            psm.WriteU16(c.S3 + 86, (ushort) c.V1);
            goto L49;
        }
        psm.WriteU16(c.S3 + 86, (ushort) c.V1);
        c.V0 = psm.ReadU16(c.S3 + 46);
        c.V0 = c.V0 + 1;
        goto L35;
        L32:;
        // Sub-state 5 adds 252, which in a byte is minus 4, so 100 returns to exactly 0 after 25
        // calls. L33 then clears offsets 86, 24 and 25 and moves the sub-state to 6.
        c.V0 = psm.ReadU8(c.S3 + 108);
        c.V0 = c.V0 + 252;
        psm.WriteU8(c.S3 + 108, (byte) c.V0);
        c.V0 = psm.ReadU16(c.S2 + 86);
        c.V1 = psm.ReadU8(c.S3 + 108);
        if (c.V1 != 0) {
            psm.WriteU16(c.S3 + 86, (ushort) c.V0);
            goto L49;
        }
        psm.WriteU16(c.S3 + 86, (ushort) c.V0);
        L33:;
        c.V0 = psm.ReadU16(c.S3 + 46);
        psm.WriteU16(c.S3 + 86, (ushort) 0);
        psm.WriteU8(c.S3 + 24, (byte) 0);
        psm.WriteU8(c.S3 + 25, (byte) 0);
        // Shared advance: L34 expects V0 to hold the sub-state read just before the jump, while
        // L35 expects the new value already computed.
        L34:;
        c.V0 = c.V0 + 1;
        L35:;
        psm.WriteU16(c.S3 + 46, (ushort) c.V0);
        goto L49;
        L36:;
        // Step 6 jumps through an 8-entry table at 2149187584 + 31676. Sub-states of 8 and more go
        // straight to L47, so the periodic spawn there continues once the other work is done.
        c.V1 = psm.ReadU16(c.S3 + 46);
        c.V0 = (uint) ((c.V1 < 8) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L47;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149187584;
        c.At = c.At + c.V0;
        c.V0 = psm.ReadU32(c.At + 31676);
        switch (c.V0) {
            case 2149247656:
                goto L37;
            case 2149247800:
                goto L38;
            case 2149247832:
                goto L39;
            case 2149247976:
                goto L40;
            case 2149248200:
                goto L41;
            case 2149248236:
                goto L42;
            case 2149248492:
                goto L43;
            case 2149248576:
                goto L47;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        L37:;
        // Sub-state 0 calls the pointer at 2147745792 - 14372 with 2150, clears offset 60 and
        // destroys the slots at +188, +376 and +564 that step 0 filled.
        c.A0 = 2150;
        c.S2 = c.S3 + 188;
        c.V0 = 2147745792;
        c.V0 = psm.ReadU32(c.V0 - 14372);
        c.S0 = 0;
        c.RA = 2149247684;
        Dispatcher.Call(c, m, c.V0);
        psm.WriteU16(c.S3 + 60, 0);
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = c.S2;
            c.RA = 2149247696;
            DestroyEntity_st0(c, m);
            c.S0 = c.S0 + 1;
            c.V0 = (uint) (((int) c.S0 < 3) ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.S2 = c.S2 + 188;
        }
        c.S2 = c.S2 + 188;
        c.V0 = 2147745792;
        c.V0 = psm.ReadU32(c.V0 - 14372);
        // The same pointer is then called with 128, and the spawn countdown and index are set to 4
        // and 0. The pointer at 2147745792 - 14272 gets A0 = 0 and A1 = 1, the word at 2147745792
        // - 14152 is cleared, and the shared counter at 2149056512 + 4424 is set to 2048.
        c.A0 = 128;
        c.RA = 2149247732;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0;
        c.V0 = 4;
        psm.WriteU16(c.S3 + 128, (ushort) c.V0);
        psm.WriteU16(c.S3 + 132, (ushort) 0);
        c.V0 = 2147745792;
        c.V0 = psm.ReadU32(c.V0 - 14272);
        c.A1 = 1;
        c.RA = 2149247768;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = psm.ReadU16(c.S3 + 46);
        c.V1 = 2048;
        c.At = 2147745792;
        psm.WriteU32(c.At - 14152, 0);
        c.At = 2149056512;
        psm.WriteU32(c.At + 4424, c.V1);
        // The sub-state advances and control falls through L38 into L47 in this same call, so the
        // first spawn comes on the fourth call.
        c.V0 = c.V0 + 1;
        psm.WriteU16(c.S3 + 46, (ushort) c.V0);
        L38:;
        // Sub-state 1 advances once the sequence at 2149056512 + 2904 finishes.
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2904;
        c.A1 = c.S3;
        c.RA = 2149247816;
        AnimateEntity_st0(c, m);
        if (c.V0 != 0) {
            goto L47;
        }
        goto L44;
        L39:;
        // Sub-state 2 calls the pointer at 2147745792 - 14344. A result of 1 counts the 2048
        // counter down; each time it reaches zero it is reset and the pointer at 2147745792 -
        // 14372 is called with 128.
        c.V0 = 2147745792;
        c.V0 = psm.ReadU32(c.V0 - 14344);
        c.RA = 2149247852;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = 1;
        if (c.V0 == c.V1) {
            c.V0 = 2149056512;
            c.V0 = psm.ReadU32(c.V0 + 4424);
            c.V0 = c.V0 - 1;
            c.At = 2149056512;
            psm.WriteU32(c.At + 4424, c.V0);
            if (c.V0 != 0) {
                c.V0 = 2048;
                goto L47;
            }
            c.V0 = 2048;
            c.V1 = 2147745792;
            c.V1 = psm.ReadU32(c.V1 - 14372);
            c.At = 2149056512;
            psm.WriteU32(c.At + 4424, c.V0);
            c.A0 = 128;
            c.RA = 2149247920;
            Dispatcher.Call(c, m, c.V1);
            goto L47;
        }
        // Any other result calls that pointer with 862, snapshots the word at 2147745792 - 13928
        // into 2149056512 + 4428 and advances.
        c.V0 = 2147745792;
        c.V0 = psm.ReadU32(c.V0 - 14372);
        c.A0 = 862;
        c.RA = 2149247948;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = psm.ReadU16(c.S3 + 46);
        c.V1 = 2147745792;
        c.V1 = psm.ReadU32(c.V1 - 13928);
        c.At = 2149056512;
        psm.WriteU32(c.At + 4428, c.V1);
        c.V0 = c.V0 + 1;
        goto L46;
        L40:;
        // Sub-state 3: a nonzero result from the same pointer calls the pointer at 2147745792 -
        // 14372 with 1620, loads 128 into offset 130 and advances. A zero result compares the
        // signed difference between the word at 2147745792 - 13928 and the snapshot with 769; from
        // a snapshot of 1000, 1769 advances.
        c.V0 = 2147745792;
        c.V0 = psm.ReadU32(c.V0 - 14344);
        c.RA = 2149247996;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 == 0) {
            c.V0 = 2147745792;
            c.V0 = psm.ReadU32(c.V0 - 13928);
            c.V1 = 2149056512;
            c.V1 = psm.ReadU32(c.V1 + 4428);
            c.S0 = c.V0 - c.V1;
            c.V0 = (uint) (((int) c.S0 < 769) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 2147745792;
                c.V0 = psm.ReadU32(c.V0 - 14372);
                c.A0 = 1620;
                c.RA = 2149248060;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = psm.ReadU16(c.S3 + 46);
                c.V1 = 128;
                psm.WriteU16(c.S3 + 130, (ushort) c.V1);
                goto L45;
            }
            // Below 769, the pointer at 2147745792 - 14400 is called with 1 and the shared counter
            // is decremented; when it reaches zero it is reset to 2048 and the sub-state drops
            // back to 2.
            c.V0 = 2147745792;
            c.V0 = psm.ReadU32(c.V0 - 14400);
            c.A0 = 1;
            c.RA = 2149248096;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2149056512;
            c.V0 = psm.ReadU32(c.V0 + 4424);
            c.V0 = c.V0 - 1;
            c.At = 2149056512;
            psm.WriteU32(c.At + 4424, c.V0);
            if (c.V0 != 0) {
                c.V0 = 2048;
                goto L47;
            }
            c.V0 = 2048;
            c.V1 = 2147745792;
            c.V1 = psm.ReadU32(c.V1 - 14372);
            c.At = 2149056512;
            psm.WriteU32(c.At + 4424, c.V0);
            c.A0 = 128;
            c.RA = 2149248152;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = psm.ReadU16(c.S3 + 46);
            c.V0 = c.V0 - 1;
            goto L46;
        }
        c.V0 = 2147745792;
        c.V0 = psm.ReadU32(c.V0 - 14372);
        c.A0 = 1620;
        c.RA = 2149248184;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = psm.ReadU16(c.S3 + 46);
        c.V1 = 128;
        psm.WriteU16(c.S3 + 130, (ushort) c.V1);
        goto L45;
        L41:;
        // Sub-state 4 waits out the 128-call count at offset 130, which is separate from the spawn
        // countdown at offset 128.
        c.V0 = psm.ReadU16(c.S3 + 130);
        c.V0 = c.V0 - 1;
        psm.WriteU16(c.S3 + 130, (ushort) c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            goto L47;
        }
        goto L44;
        L42:;
        // Sub-state 5 creates entity type 44 in the slot at +188, advances the sub-state, and
        // calls the pointer at 2147745792 - 14408 with 3 and 1, keeping the result as a
        // sign-extended halfword.
        c.A0 = 44;
        c.A1 = c.S3 + 188;
        c.RA = 2149248248;
        CreateEntityFromCurrentEntity_st0(c, m);
        c.V0 = psm.ReadU16(c.S3 + 46);
        c.A0 = 3;
        c.V0 = c.V0 + 1;
        psm.WriteU16(c.S3 + 46, (ushort) c.V0);
        c.V0 = 2147745792;
        c.V0 = psm.ReadU32(c.V0 - 14408);
        c.A1 = 1;
        c.RA = 2149248284;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint) ((int) c.V0 >> 16);
        c.V0 = 4294967295;
        // A result of -1 sets the word at 2147745792 - 13916 to 10, clears the word at 2148073472
        // + 30968 and ends the call before L47.
        if (c.A0 != c.V0) {
            c.V0 = c.A0 << 1;
        }
        else {
            c.V0 = c.A0 << 1;
            c.V0 = 10;
            c.At = 2147745792;
            psm.WriteU32(c.At - 13916, c.V0);
            c.At = 2148073472;
            psm.WriteU32(c.At + 30968, 0);
            goto L49;
        }
        // Otherwise the result i selects a 52-byte record at 2148007936 + 28652, since ((3i << 2)
        // + i) << 2 is 52i (i = 2 gives +104). The index and record address go to offsets 100 and
        // 124, and bit 8388608 is set in the flags word at 52.
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        c.V0 = psm.ReadU32(c.S3 + 52);
        c.V1 = 8388608;
        psm.WriteU32(c.S3 + 100, c.A0);
        psm.WriteU32(c.S3 + 124, c.A2);
        c.V0 = c.V0 | c.V1;
        psm.WriteU32(c.S3 + 52, c.V0);
        // The record is reset: bytes 4–6 become 0 and the word at 4 is copied to 16, 28 and 40.
        // Halfwords 8, 10, 22 and 32 become 0, halfwords 20, 34, 44 and 46 become 256, 50 becomes
        // 49, and 38 gets this entity's offset 36 plus 16.
        psm.WriteU8(c.A2 + 6, (byte) 0);
        psm.WriteU8(c.A2 + 5, (byte) 0);
        psm.WriteU8(c.A2 + 4, (byte) 0);
        c.V1 = psm.ReadU32(c.A2 + 4);
        c.A0 = psm.ReadU32(c.A2 + 4);
        c.A1 = psm.ReadU32(c.A2 + 4);
        c.V0 = 256;
        psm.WriteU16(c.A2 + 32, (ushort) 0);
        psm.WriteU16(c.A2 + 8, (ushort) 0);
        psm.WriteU16(c.A2 + 44, (ushort) c.V0);
        psm.WriteU16(c.A2 + 20, (ushort) c.V0);
        psm.WriteU16(c.A2 + 22, (ushort) 0);
        psm.WriteU16(c.A2 + 10, (ushort) 0);
        psm.WriteU16(c.A2 + 46, (ushort) c.V0);
        psm.WriteU16(c.A2 + 34, (ushort) c.V0);
        psm.WriteU32(c.A2 + 16, c.V1);
        psm.WriteU32(c.A2 + 28, c.A0);
        psm.WriteU32(c.A2 + 40, c.A1);
        c.V0 = psm.ReadU16(c.S3 + 36);
        c.V1 = 49;
        psm.WriteU16(c.A2 + 50, (ushort) c.V1);
        c.V0 = c.V0 + 16;
        psm.WriteU16(c.A2 + 38, (ushort) c.V0);
        c.V0 = psm.ReadU16(c.S3 + 46);
        c.V0 = c.V0 + 1;
        psm.WriteU16(c.S3 + 46, (ushort) c.V0);
        L43:;
        // Sub-state 6, also reached on the same call as 5, raises record byte 4 by 24, copies it
        // to bytes 5 and 6, and repeats the word copy. At 129 or more (144, the sixth rise) the
        // sub-state advances.
        c.A2 = psm.ReadU32(c.S3 + 124);
        c.V0 = psm.ReadU8(c.A2 + 4);
        c.V0 = c.V0 + 24;
        psm.WriteU8(c.A2 + 4, (byte) c.V0);
        psm.WriteU8(c.A2 + 6, (byte) c.V0);
        psm.WriteU8(c.A2 + 5, (byte) c.V0);
        c.V1 = psm.ReadU32(c.A2 + 4);
        c.A0 = psm.ReadU32(c.A2 + 4);
        c.V0 = psm.ReadU8(c.A2 + 4);
        c.A1 = psm.ReadU32(c.A2 + 4);
        c.V0 = (uint) ((c.V0 < 129) ? 1 : 0);
        psm.WriteU32(c.A2 + 16, c.V1);
        psm.WriteU32(c.A2 + 28, c.A0);
        if (c.V0 != 0) {
            psm.WriteU32(c.A2 + 40, c.A1);
            goto L47;
        }
        psm.WriteU32(c.A2 + 40, c.A1);
        L44:;
        // L44 reads the sub-state, L45 adds 1, and L46 stores whatever V0 holds (L40 enters it
        // with the sub-state minus 1); all three continue into L47.
        c.V0 = psm.ReadU16(c.S3 + 46);
        L45:;
        c.V0 = c.V0 + 1;
        L46:;
        psm.WriteU16(c.S3 + 46, (ushort) c.V0);
        L47:;
        // Step 6 spawn tick: each time the countdown at 128 expires, the pointer at 2147745792 -
        // 14372 is called with 1621 and the countdown is reset to 8. A type-2 entity with
        // parameter 3 is then placed at this position plus the X/Y halfword pair at 2149056512 +
        // 4360 + 4 × index.
        c.V0 = psm.ReadU16(c.S3 + 128);
        c.V0 = c.V0 - 1;
        psm.WriteU16(c.S3 + 128, (ushort) c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            goto L49;
        }
        c.V0 = 2147745792;
        c.V0 = psm.ReadU32(c.V0 - 14372);
        c.A0 = 1621;
        c.RA = 2149248624;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 2148007936;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.V0 = 8;
        psm.WriteU16(c.S3 + 128, (ushort) c.V0);
        c.RA = 2149248648;
        AllocEntity_st0(c, m);
        c.S2 = c.V0;
        c.V1 = (uint) (short) psm.ReadU16(c.S3 + 132);
        c.V0 = 2149056512;
        c.V0 = c.V0 + 4360;
        c.V1 = c.V1 << 2;
        if (c.S2 == 0) {
            c.S1 = c.V1 + c.V0;
        }
        else {
            c.S1 = c.V1 + c.V0;
            c.A0 = 2;
            c.A1 = c.S3;
            c.A2 = c.S2;
            c.RA = 2149248692;
            CreateEntityFromEntity_st0(c, m);
            c.V0 = 3;
            psm.WriteU16(c.S2 + 48, (ushort) c.V0);
            // The spawned entity's offset 36 is one above this entity's.
            c.V0 = psm.ReadU16(c.S3 + 36);
            c.V0 = c.V0 + 1;
            psm.WriteU16(c.S2 + 36, (ushort) c.V0);
            c.V0 = psm.ReadU16(c.S2 + 2);
            c.V1 = psm.ReadU16(c.S1 + 0);
            c.V0 = c.V0 + c.V1;
            psm.WriteU16(c.S2 + 2, (ushort) c.V0);
            c.V0 = psm.ReadU16(c.S2 + 6);
            c.V1 = psm.ReadU16(c.S1 + 2);
            c.V0 = c.V0 + c.V1;
            psm.WriteU16(c.S2 + 6, (ushort) c.V0);
        }
        // The index at offset 132 cycles through 0–15 via the mask (15 + 1 = 16 becomes 0), and it
        // advances even when allocation failed.
        c.V0 = psm.ReadU16(c.S3 + 132);
        c.V0 = c.V0 + 1;
        c.V0 = c.V0 & 15;
        psm.WriteU16(c.S3 + 132, (ushort) c.V0);
        goto L49;
        L48:;
        // Step 255 prints the signed offset 86 through FntPrint with the format at 2149187584 +
        // 31612, then adjusts it from two bits of the halfword at 2148073472 + 29848.
        c.A1 = (uint) (short) psm.ReadU16(c.S3 + 86);
        c.A0 = 2149187584;
        c.A0 = c.A0 + 31612;
        c.RA = 2149248800;
        SoTN_main.FntPrint(c, m);
        c.V0 = 2148073472;
        c.V0 = psm.ReadU16(c.V0 + 29848);
        // Bit 128 raises offset 86 by 1 once each time the bit becomes set, using offset 48 as a
        // latch; a clear bit resets the latch. While the latch is already set, the call ends here
        // and the bit 32 check is not reached.
        c.V0 = c.V0 & 128;
        if (c.V0 != 0) {
            c.V0 = psm.ReadU16(c.S3 + 48);
            if (c.V0 != 0) {
                goto L49;
            }
            c.V0 = psm.ReadU16(c.S3 + 86);
            c.V1 = psm.ReadU16(c.S3 + 48);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 | 1;
            psm.WriteU16(c.S3 + 86, (ushort) c.V0);
            psm.WriteU16(c.S3 + 48, (ushort) c.V1);
        }
        else {
            psm.WriteU16(c.S3 + 48, (ushort) 0);
        }
        c.V0 = 2148073472;
        c.V0 = psm.ReadU16(c.V0 + 29848);
        // Bit 32 lowers offset 86 the same way, latched in offset 46.
        c.V0 = c.V0 & 32;
        if (c.V0 != 0) {
            c.V0 = psm.ReadU16(c.S3 + 46);
            if (c.V0 == 0) {
                c.V0 = psm.ReadU16(c.S3 + 86);
                c.V1 = psm.ReadU16(c.S3 + 46);
                c.V0 = c.V0 - 1;
                c.V1 = c.V1 | 1;
                psm.WriteU16(c.S3 + 86, (ushort) c.V0);
                psm.WriteU16(c.S3 + 46, (ushort) c.V1);
            }
        }
        else {
            psm.WriteU16(c.S3 + 46, (ushort) 0);
        }
        L49:;
        // Shared exit: restores RA and S0–S5 from the frame and releases its 112 bytes.
        c.RA = psm.ReadU32(c.SP + 104);
        c.S5 = psm.ReadU32(c.SP + 100);
        c.S4 = psm.ReadU32(c.SP + 96);
        c.S3 = psm.ReadU32(c.SP + 92);
        c.S2 = psm.ReadU32(c.SP + 88);
        c.S1 = psm.ReadU32(c.SP + 84);
        c.S0 = psm.ReadU32(c.SP + 80);
        c.SP = c.SP + 112;
    }
}
